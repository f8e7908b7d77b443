/*
 * Drives the drop-down of a popup gallery tool as a menu. It sizes the drop-down, builds the popup
 * control, resets gallery state when the popup closes, and intercepts keyboard navigation.
 * ProcessNavigationKey stores the key as a NavigationAction and raises isInNavigation for the
 * length of the call. TryNavigate reads both values to move the active item inside the gallery's
 * item area. When the gallery cannot move, the base menu navigation handles the key instead. The
 * tool passed to the constructor supplies the sizing, preview, filter bar, active item and UI
 * role.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using Infragistics.Win.AppStyling;

    internal class PopupGalleryAgent : PopupMenuAgent
    {
        /// <summary>
        /// Set once in the constructor, which also hands the same tool to the base menu agent. Read
        /// through the PopupGalleryTool property and directly by UIRole.
        /// </summary>
        private PopupGalleryTool popupGalleryTool;

        /// <summary>
        /// True only while ProcessNavigationKey is running, and cleared in its finally block. A
        /// call to TryNavigate from anywhere else therefore returns false without moving anything.
        /// </summary>
        private bool isInNavigation = false;
        /// <summary>
        /// Set only by the arrow, Home, End, PageUp and PageDown cases, and never reset. Other keys
        /// leave the last value in place. TryNavigate passes it on to TryNavigateInDropDown.
        /// </summary>
        private NavigationAction currentNavigationAction;

        public PopupGalleryAgent( PopupGalleryTool popupGalleryTool )
            : base( popupGalleryTool )
        {
            this.popupGalleryTool = popupGalleryTool;
        }

        #region Base Class Overrides

            #region AllowResize

        protected internal override bool AllowResize
        {
            get
            {
                // Resizing of the drop-down follows the tool's own AllowResizeDropDown setting.
                return popupGalleryTool.AllowResizeDropDown;
            }
        }

            #endregion // AllowResize

            #region AllowTearaway

        protected internal override bool AllowTearaway
        {
            get
            {
                // PopupGallery's dropdown won't be teared away
                return false;
            }
        }

            #endregion // AllowTearaway

            #region CalculateRequiredDropDownSize

        /// <summary>
        /// Starts from the menu's base sizes and then adjusts only the heights, in two steps.
        /// Because the cap runs after the preview growth, the cap wins. For example, with a
        /// 900-pixel working area the cap is 600; a 700-pixel preview first raises every height to
        /// 700, and the cap then cuts them to 600.
        /// </summary>
        internal override void CalculateRequiredDropDownSize( out Size minSize, out Size preferredMinSize, out Size preferredSize, out Size maxSize )
        {
            base.CalculateRequiredDropDownSize( out minSize, out preferredMinSize, out preferredSize, out maxSize );

            // When the preview is visible, then make sure the size is at least tall enough to display
            // the whole preview.
            if ( ToolbarsManager.EnforceOffice2007Resolution && this.PopupGalleryTool.IsPreviewVisible )
            {
                UIElement previewElement = this.PopupGalleryTool.PreviewUIElement;
                if ( previewElement != null )
                {
                    // Uses the preview element's current laid-out height, so the result depends on
                    // that element having been arranged already.
                    int height = previewElement.Rect.Height;

                    minSize.Height = Math.Max( minSize.Height, height );
                    preferredMinSize.Height = Math.Max( preferredMinSize.Height, height );
                    preferredSize.Height = Math.Max( preferredSize.Height, height );
                    maxSize.Height = Math.Max( maxSize.Height, height );
                }
            }

            if ( ToolbarsManager.EnforceOffice2007Resolution && !IsParentLeftApplicationMenu )
            {
                // When the gallery is shown from a menu-area tool and the menu is not the application menu,
                // then limit the size to 2/3 of the screen height.
                int maxHeightHint = SystemInformation.WorkingArea.Height * 2 / 3;

                minSize.Height = Math.Min( minSize.Height, maxHeightHint );
                preferredMinSize.Height = Math.Min( preferredMinSize.Height, maxHeightHint );
                preferredSize.Height = Math.Min( preferredSize.Height, maxHeightHint );
                maxSize.Height = Math.Min( maxSize.Height, maxHeightHint );
            }
        }

            #endregion // CalculateRequiredDropDownSize
            
            #region GetPopupControl

        /// <summary>
        /// Creates the gallery control, then sizes it to the preferred size and records the minimum
        /// and maximum sizes as the bounds for the drop-down. These values come from the overridden
        /// CalculateRequiredDropDownSize, so the preview and height-cap rules apply here.
        /// </summary>
        protected internal override PopupControlBase GetPopupControl()
        {
            PopupMenuControl popupGalleryControl = PopupGalleryControl.Create( this );
            Size preferredSize, minSize, preferredMinSize, maxSize;
            this.CalculateRequiredDropDownSize( out minSize, out preferredMinSize, out preferredSize, out maxSize );

            popupGalleryControl.Size = preferredSize;
            popupGalleryControl.MinimumDropDownSize = minSize;
            popupGalleryControl.MaximumDropDownSize = maxSize;
            return popupGalleryControl;
        }

            #endregion // GetPopupControl

            #region OnPopupClosed

        protected internal override void OnPopupClosed( object sender, EventArgs e )
        {
            // Clears the drop-down's active item and the item-area menu item before base closing
            // runs. This way a reopened drop-down does not start with the old active item.
            this.PopupGalleryTool.ClearActiveItem( true, GalleryArea.DropDown );
            this.PopupGalleryTool.ItemAreaMenuItem = null;

            base.OnPopupClosed( sender, e );
        }

            #endregion // OnPopupClosed

            #region ProcessNavigationKey

        /// <summary>
        /// Return and Space either open the filter list or click the active item. The arrow keys
        /// only record their action. Home, End, PageUp and PageDown first try to activate the first
        /// menu item, and consume the key when that changes the activation. Any other key goes
        /// straight to the base. The recorded keys then try gallery navigation, and fall back to
        /// the base when it fails.
        /// </summary>
        protected internal override bool ProcessNavigationKey( Keys keyCode )
        {
            try
            {
                this.isInNavigation = true;

                switch ( keyCode )
                {
                    case Keys.Return:
                    case Keys.Space:
                        if ( this.PopupGalleryTool.IsFilterBarActive )
                        {
                            // The filter list popup is anchored at the filter bar element's
                            // rectangle inside this popup control.
                            this.PopupGalleryTool.ShowFilterListPopup( this.PopupControl, this.PopupGalleryTool.FilterBarUIElement.Rect, true );
                            return true;
                        }
                        else if ( this.PopupGalleryTool.ActiveItem != null )
                        {
                            // Clicks the active item in the drop-down area together with the group
                            // that holds it, and consumes the key.
                            this.PopupGalleryTool.ClickItem( this.PopupGalleryTool.ActiveItem, this.PopupGalleryTool.GroupWithActiveItem, GalleryArea.DropDown );
                            return true;
                        }

                        // With neither a filter bar nor an active item, the key falls through to
                        // gallery navigation and then to the base, carrying the previously stored
                        // action.
                        break;

                    case Keys.Up:
                        {
                            this.currentNavigationAction = NavigationAction.Up;
                        }
                        break;

                    case Keys.Down:
                        {
                            this.currentNavigationAction = NavigationAction.Down;
                        }
                        break;

                    case Keys.Left:
                        {
                            // Applies only when the gallery sits in a menu or in the application
                            // menu area.
                            if ( this.PopupGalleryTool.OwnerIsMenuInternal || this.PopupGalleryTool.OwnerIsApplicationMenuArea )
                            {
                                GalleryToolItemGroup activeGroup = this.PopupGalleryTool.GroupWithActiveItem;
                                if ( activeGroup != null )
                                {
                                    Point virtualLocation = activeGroup.GetVirtualLocation( this.PopupGalleryTool.ActiveItem );

                                    // If we are navigating left, and we are at the first item of the
                                    // of the active group, then let the default navigation handle this so that
                                    // the popup shifts
                                    if ( virtualLocation.X == 0 )
                                    {
                                        // If the base does not handle the key at column 0, Left is
                                        // still recorded and gallery navigation is tried.
                                        if ( base.ProcessNavigationKey( keyCode ) )
                                            return true;
                                    }
                                }
                            }

                            this.currentNavigationAction = NavigationAction.Left;
                        }
                        break;

                    case Keys.Right:
                        {
                            this.currentNavigationAction = NavigationAction.Right;
                        }
                        break;

                    case Keys.Home:
                        {
                            this.currentNavigationAction = NavigationAction.Home;

                            // If the first menu item was not active yet, activating it consumes
                            // the key, and the gallery moves on a later press.
                            if ( this.ActivateGallery() )
                                return true;
                        }
                        break;

                    case Keys.End:
                        {
                            this.currentNavigationAction = NavigationAction.End;

                            if ( this.ActivateGallery() )
                                return true;
                        }
                        break;

                    case Keys.PageUp:
                        {
                            this.currentNavigationAction = NavigationAction.PageUp;

                            if ( this.ActivateGallery() )
                                return true;
                        }
                        break;

                    case Keys.PageDown:
                        {
                            this.currentNavigationAction = NavigationAction.PageDown;

                            if ( this.ActivateGallery() )
                                return true;
                        }
                        break;

                    default:
                        {
                            return base.ProcessNavigationKey( keyCode );
                        }
                }

                // Gallery navigation is attempted only when the active menu item is a gallery menu
                // item. Otherwise the base handles the key directly.
                GalleryToolMenuItem galleryToolMenuItem = this.ActiveMenuItem as GalleryToolMenuItem;
                if ( galleryToolMenuItem != null )
                {
                    if ( this.TryNavigate() )
                    {
                        // On success the gallery menu item's element is repainted to show the new
                        // active item.
                        galleryToolMenuItem.UIElement.Invalidate();
                        return true;
                    }
                    else if ( this.currentNavigationAction == NavigationAction.Down &&
                        this.MenuItems.GetNextMenuItem( galleryToolMenuItem, true, this.HideNonRecentlyUsedItems, false ) == null )
                    {
                        // If we weren't able to navigate to a different item and there are no more items
                        // after the active item, the deactivate the active item. Otherwise, when we return
                        // false, the default navigation will activate the first tool after this gallery.
                        galleryToolMenuItem.Deactivate();
                    }
                    else if ( this.currentNavigationAction == NavigationAction.Up &&
                        this.MenuItems.GetPreviousMenuItem( galleryToolMenuItem, true, this.HideNonRecentlyUsedItems, false ) == null )
                    {
                        // If we weren't able to navigate to a different item and there are no more items
                        // before the active item, the deactivate the active item. Otherwise, when we return
                        // false, the default navigation will activate the last tool before this gallery.
                        galleryToolMenuItem.Deactivate();
                    }
                }

                // Reached when the gallery could not move, including after a deactivation, so the
                // base menu moves to a neighbouring tool or wraps.
                return base.ProcessNavigationKey( keyCode );
            }
            finally
            {
                // Runs on every return path and on exceptions, so TryNavigate is never left in
                // navigation mode.
                this.isInNavigation = false;
            }
        }

            #endregion // ProcessNavigationKey

        #endregion // Base Class Overrides

        #region Base Class Overrides Internal

            #region UIRole

        internal override UIRole UIRole
        {
            get
            {
                // Prefers the tool's menu role, then the manager's PopupGallery role, and
                // otherwise returns null.
                if ( this.popupGalleryTool != null )
                    return this.popupGalleryTool.MenuUIRole;

                UltraToolbarsManager manager = this.ToolbarsManager;
                if ( manager != null )
                    return StyleUtils.GetRole( manager, StyleUtils.Role.PopupGallery );

                return null;
            }
        }

            #endregion // UIRole

        #endregion // Base Class Overrides Internal



        #region Methods


        #region TryNavigate

        /// <summary>
        /// Returns true only when the result of TryNavigateInDropDown is the filter bar or an item
        /// location. A null result or any other type returns false, and so does a call made outside
        /// a navigation key or while another menu item is active.
        /// </summary>
        internal bool TryNavigate( )
        {
            // Only navigate if the ActiveMenuItem is the ItemAreaMenuItem
            if ( this.ActiveMenuItem != this.PopupGalleryTool.ItemAreaMenuItem )
                return false;

            if ( !this.isInNavigation )
                return false;

            // Describes the current position as the active item and its group in the drop-down
            // area, then asks the tool where the stored action leads.
            object result = this.PopupGalleryTool.TryNavigateInDropDown( new GalleryToolItem.ItemLocationInfo( this.PopupGalleryTool.ActiveItem, this.PopupGalleryTool, this.PopupGalleryTool.GroupWithActiveItem, GalleryArea.DropDown ), this.currentNavigationAction, true );

            if ( result == null )
                return false;

            if ( result is GalleryToolItemGroupFilter )
            {
                // Moving onto the filter bar activates the bar and leaves the active item
                // untouched.
                this.PopupGalleryTool.IsFilterBarActive = true;
                return true;
            }

            GalleryToolItem.ItemLocationInfo itemLocationInfo = result as GalleryToolItem.ItemLocationInfo;

            if ( itemLocationInfo != null )
            {
                // Activate the selected item
                itemLocationInfo.Group.SetActiveItem( itemLocationInfo.Item, itemLocationInfo.GalleryInstance, itemLocationInfo.ItemLocation );

                // Make the item visible if needed
                itemLocationInfo.Item.BringIntoView( itemLocationInfo.GalleryInstance, itemLocationInfo.Group, itemLocationInfo.ItemLocation );

                // Update the dropdown
                PopupGalleryGroupAreaUIElement groupAreaElement = ( PopupGalleryGroupAreaUIElement )this.PopupGalleryTool.DropDownItemAreaUIElement.GetDescendant( typeof( PopupGalleryGroupAreaUIElement ) );
                // Refreshes the group area after activation and BringIntoView. If the item area
                // has no such element, the refresh is skipped.
                if ( groupAreaElement != null )
                {
                    groupAreaElement.Update();
                }

                return true;
            }

            return false;
        }

        #endregion // TryNavigate

        #region Gallery Support

        /// <summary>
        /// Activates the first menu item when it exists and is not already active. Returns true
        /// only when the activation actually changed, so callers know whether the key was consumed.
        /// </summary>
        private bool ActivateGallery()
        {
            MenuItemBase firstMenuItem = this.MenuItems.GetFirstMenuItem( false, false );
            if ( firstMenuItem != null && this.ActiveMenuItem != firstMenuItem )
            {
                this.ActivateMenuItem( firstMenuItem );
                return true;
            }

            return false;
        }

        #endregion // Gallery Support

        #endregion // Methods


        #region Properties

        /// <summary>
        /// Exposes the tool given to the constructor.
        /// </summary>
        internal PopupGalleryTool PopupGalleryTool
        {
            get
            {
                return this.popupGalleryTool;
            }
        }

        #endregion // Properties
    }
}
