/*
 * Drives the popup menu that lists a PopupGalleryTool's group filters. The agent keeps the gallery
 * tool it was built with and reports it as its PopupTool. When a popup is requested, it creates a
 * GalleryToolFilterListMenuControl sized by CalculateRequiredDropDownSize. Most overrides fix the
 * menu's behavior to constants: no resizing, no hiding of items that were not recently used, no
 * images, a check column shown and no extra drop shadows. The image list and appearance come from
 * the toolbars manager, and closing the popup clears the gallery tool's FilterListDropedDown flag
 * before the base close handling runs.
 */
#region Using directives

using System;
using System.Windows.Forms;

using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    #region GalleryToolFilterListMenuAgent

    internal sealed class GalleryToolFilterListMenuAgent : MenuItemMenuAgentBase
    {
        #region Member Variables

        /// <summary>
        /// Gallery tool whose filters this menu lists; it is returned by both PopupTool and
        /// GalleryTool.
        /// </summary>
        private PopupGalleryTool galleryTool;

        #endregion // Member Variables

        #region Constructor

        /// <summary>
        /// The gallery tool is stored as passed, and the base class receives the toolbars manager.
        /// </summary>
        public GalleryToolFilterListMenuAgent(PopupGalleryTool galleryTool, UltraToolbarsManager toolbarsManager)
            : base(toolbarsManager)
        {
            this.galleryTool = galleryTool;
        }

        #endregion // Constructor

        #region Base Class Overrides

        #region CanResize

        protected internal override bool CanResize
        {
            get
            {
                return false;
            }
        }

        #endregion // CanResize

        #region GetImageList

        protected internal override ImageList GetImageList(object context)
        {
            return this.ToolbarsManager.ImageListMenuResolved;
        }

        #endregion // GetImageList

        #region GetPopupControl

        protected internal override PopupControlBase GetPopupControl()
        {
            // A new control is built on each call, and it is sized here from the agent's own size
            // calculation.
            GalleryToolFilterListMenuControl popupControl = new GalleryToolFilterListMenuControl(this);
            popupControl.Size = this.CalculateRequiredDropDownSize();

            return popupControl;
        }

        #endregion // GetPopupControl

        #region HideNonRecentlyUsedItems

        /// <summary>
        /// Returning false means every filter item is listed, whatever its recently-used state.
        /// </summary>
        protected internal override bool HideNonRecentlyUsedItems
        {
            get
            {
                return false;
            }
        }

        #endregion // HideNonRecentlyUsedItems

        #region IsMenuAnimationActive

        protected internal override bool IsMenuAnimationActive
        {
            get
            {
                // The Office2000 style counts as animated even when MenuAnimationStyle is None;
                // every other style is animated unless MenuAnimationStyle is None.
                if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
                    return true;

                return this.ToolbarsManager.MenuAnimationStyle != MenuAnimationStyle.None;
            }
        }

        #endregion // IsMenuAnimationActive

        #region OkToDropDown

        protected internal override bool OkToDropDown
        {
            get
            {
                // Stops the drop-down when there is nothing to list: with 0 visible items this is
                // false and no popup opens.
                return this.VisibleMenuItemCount != 0;
            }
        }

        #endregion // OkToDropDown

        #region OnPopupClosed

        protected internal override void OnPopupClosed(object sender, EventArgs e)
        {
            // Marks the gallery tool's filter list as no longer dropped down, then lets the base
            // class finish closing.
            this.GalleryTool.FilterListDropedDown = false;

            base.OnPopupClosed(sender, e);
        }

        #endregion // OnPopupClosed

        #region PopupTool

        protected internal override PopupToolBase PopupTool
        {
            get
            {
                return this.galleryTool;
            }
        }

        #endregion // PopupTool

        #region ProcessNavigationKey

        protected internal override bool ProcessNavigationKey(Keys keyCode)
        {
            // Space acts as a click on the active item, which for a filter item closes the
            // drop-down and selects that filter. With no active item, Space goes to the base
            // navigation handling.
            if (keyCode == Keys.Space && this.ActiveMenuItem != null)
            {
                this.ActiveMenuItem.OnClick();
                return true;
            }

            return base.ProcessNavigationKey(keyCode);
        }

        #endregion // ProcessNavigationKey

        #region ResolveMenuAppearance

        protected internal override void ResolveMenuAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, object context)
        {
            // Passing a null tool resolves the appearance from the popup's UI role alone, not from
            // any particular tool.
            this.ToolbarsManager.ResolvePopupAppearance((ToolBase)null, this.UIRole, ref appearance, ref requestedProps);
        }

        #endregion // ResolveMenuAppearance

        #region ShouldShowAddRemoveCheckColumn

        /// <summary>
        /// Shows the check column, which filter items fill from their filter's IsSelected state.
        /// </summary>
        protected internal override bool ShouldShowAddRemoveCheckColumn(object context)
        {
            return true;
        }

        #endregion // ShouldShowAddRemoveCheckColumn

        #region ShouldShowImages

        protected internal override bool ShouldShowImages(object context)
        {
            return false;
        }

        #endregion // ShouldShowImages

        #region ShowSupplementalDropShadows

        protected override bool ShowSupplementalDropShadows
        {
            get
            {
                return false;
            }
        }

        #endregion // ShowSupplementalDropShadows

        #region UIRole

        internal override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // Without a manager there is no style role, so null is returned.
                UltraToolbarsManager manager = this.ToolbarsManager;

                if ( manager != null )
                {
                    return StyleUtils.GetRole( manager, StyleUtils.Role.PopupGalleryFilterListMenu );
                }

                return null;
            }
        }

        #endregion // UIRole

        #endregion // Base Class Overrides

        #region Properties

        internal PopupGalleryTool GalleryTool
        {
            get
            {
                return this.galleryTool;
            }
        }

        #endregion // Properties
    }

    #endregion // GalleryToolFilterListMenuAgent
}
