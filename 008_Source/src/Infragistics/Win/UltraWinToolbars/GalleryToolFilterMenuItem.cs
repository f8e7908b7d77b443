/*
 * Represents one GalleryToolItemGroupFilter as an entry in a gallery tool's filter-list popup. The
 * item shows the filter's Text and is checked when the filter's IsSelected is true. It has no
 * image, editor, shortcut text or submenu. A private activated flag is set by Activate, cleared by
 * Deactivate and read by DrawAsActive to control highlighting. A click or the Enter key closes the
 * drop-down and makes the filter the gallery tool's SelectedGroupFilter. While the toolbars
 * manager is customizing, IsBeingCustomized ties the item to the customize dialog's selection. Two
 * items count as the same when they wrap the same filter reference.
 */
#region Using directives

using System;

using Infragistics.Win;
using System.Windows.Forms;
using System.Drawing;

#endregion // Using

namespace Infragistics.Win.UltraWinToolbars
{
    #region GalleryToolFilterMenuItem Class

    internal sealed class GalleryToolFilterMenuItem : MenuItemBase
    {
        #region Constructors

        /// <summary>
        /// Text, IsCheckedAsVisible, OnClick, IsSameMenuItem and the customize path all read this
        /// filter.
        /// </summary>
        internal GalleryToolFilterMenuItem(GalleryToolItemGroupFilter filter)
        {
            this.filter = filter;
        }

        #endregion // Constructors

        #region Base class overrides

        #region Activate

        protected internal override void Activate()
        {
            // The base handling runs first. Both Enabled and CanActivate return true in this
            // class, so every call sets the flag.
            base.Activate();

            if (this.Enabled && this.CanActivate)
            {
                this.activated = true;
            }
        }

        #endregion // Activate

        #region CanActivate

        /// <summary>
        /// Returns bool indicating whether the menu item can be activated.
        /// </summary>
        protected internal override bool CanActivate
        {
            get
            {
                return true;
            }
        }

        #endregion // CanActivate

        #region CloseAllMenusWhenClicked

        internal override bool CloseAllMenusWhenClicked
        {
            get { return false; }
        }

        #endregion // CloseAllMenusWhenClicked

        #region Deactivate

        protected internal override void Deactivate()
        {
            base.Deactivate();

            // Cleared whatever the state, so the highlight goes away as soon as the item is
            // deactivated.
            this.activated = false;
        }

        #endregion // Deactivate

        #region DisplayImage

        /// <summary>
        /// Returns a bool indicating whether an Image should be displayed
        /// for the menu item.
        /// </summary>
        protected internal override bool DisplayImage
        {
            get
            {
                return false;
            }
        }

        #endregion // DisplayImage

        #region DrawAsActive

        protected internal override bool DrawAsActive
        {
            get
            {
                // Highlighting follows the local flag that Activate and Deactivate maintain.
                return this.activated;
            }
        }

        #endregion // DrawAsActive

        #region DropDown

        protected internal override void DropDown(Control owningControl, Point point, Rectangle exclusionRect,
            DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown)
        {
            // There is no drop down, so do nothing
        }

        #endregion // DropDown

        #region Editor

        /// <summary>
        /// Returns the Editor associated with the button.
        /// </summary>
        protected internal override EmbeddableEditorBase Editor
        {
            get
            {
                return null;
            }
        }

        #endregion // Editor

        #region Enabled

        /// <summary>
        /// Returns a bool indicating whether a MenuItemButton is enabled.
        /// </summary>
        protected internal override bool Enabled
        {
            get
            {
                return true;
            }
        }

        #endregion // Enabled

        #region OnClick

        protected internal override void OnClick()
        {
            // The drop-down closes first, and then this filter becomes the owning gallery tool's
            // SelectedGroupFilter. The cast requires that the item is hosted by a
            // GalleryToolFilterListMenuAgent.
            this.MenuAgent.CloseDropDown(false);

            ((GalleryToolFilterListMenuAgent)this.MenuAgent).GalleryTool.SelectedGroupFilter = this.Filter;
        }

        #endregion // OnClick

        #region GetMenuUIElement

        protected override Infragistics.Win.UIElement GetMenuUIElement(Infragistics.Win.UIElement parentElement, Infragistics.Win.UIElement previousElement)
        {
            // With no earlier element a new one is created; otherwise the earlier one is
            // reinitialized for this item and parent and returned. The cast expects it to be the
            // type that GetMenuUIElementType reports.
            if (previousElement == null)
                return new GalleryToolFilterMenuItemUIElement(parentElement, this);

            ((GalleryToolFilterMenuItemUIElement)previousElement).InitializeElement(this, parentElement);
            return previousElement;
        }
        #endregion // GetMenuUIElement

        #region GetMenuUIElementType

        /// <summary>
        /// Returns the Type of element that the menu item uses.
        /// </summary>
        /// <returns>Type of the UIElement</returns>
        protected internal override Type GetMenuUIElementType()
        {
            return typeof(GalleryToolFilterMenuItemUIElement);
        }

        #endregion // GetMenuUIElementType

        #region GetTextSize

        protected internal override Size GetTextSize()
        {
            // Starts from empty appearance data, resolves the requested popup properties for this
            // item's role with no specific tool, and measures the text with the result.
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags requestedProps = (AppearancePropFlags)0x3E00008;
            this.ToolbarsManager.ResolvePopupAppearance(null, this.UIRole, ref appData, ref requestedProps);

            return this.GetTextSize(ref appData);
        }

        protected internal override Size GetTextSize(ref AppearanceData appearance)
        {
            // Only the filter text is measured; ShortcutText is always empty, so it adds nothing.
            return this.MeasureString(ref appearance, null, this.Text);
        }

        #endregion // GetTextSize

        #region IncrementClickCount

        protected internal override int IncrementClickCount()
        {
            // Always reports 0 and keeps no click count.
            return 0;
        }

        #endregion // IncrementClickCount

        #region IsBeingCustomized

        protected internal override bool IsBeingCustomized
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                // The getter is false unless a manager exists, customization is on and a customize
                // dialog is open. In that case it is true only when the dialog's selected object
                // is this very item.
                if ( manager == null ||
                     manager.Customizing == false ||
                     manager.CustomizeDialog == null )
                    return false;

                return manager.CustomizeDialog.SelectedObject == this;
            }
            set
            {
                // The setter makes the same checks and returns without effect when any of them
                // fails.
                UltraToolbarsManager manager = this.ToolbarsManager;

                if ( manager == null || 
                     manager.Customizing == false ||
                     manager.CustomizeDialog == null )
                    return;

                // Tells the dialog which filter was picked, then repaints this item's control and,
                // when the drop-down's owning control is a PopupGalleryControl, that gallery too.
                manager.CustomizeDialog.OnGalleryFilterClicked( this.Filter );

                this.UIElement.ControlElement.Invalidate();

                PopupGalleryControl popupGalleryControl = 
                    this.MenuAgent.OwningControlForDropDown as PopupGalleryControl;

                if ( popupGalleryControl != null )
                    popupGalleryControl.ControlElement.Invalidate();
            }
        }

        #endregion // IsBeingCustomized

        #region IsCheckedAsVisible

        protected internal override bool IsCheckedAsVisible
        {
            get
            {
                // The check mark mirrors the filter's own selection state.
                return this.Filter.IsSelected;
            }
        }

        #endregion // IsCheckedAsVisible

        #region IsFirstInGroup

        /// <summary>
        /// Returns a bool indicating whether this MenuItemButton is the first in its group.
        /// </summary>
        protected internal override bool IsFirstInGroup
        {
            get
            {
                return false;
            }
        }

        #endregion // IsFirstInGroup

        #region IsOpen

        /// <summary>
        /// Returns a bool indicating whether a MenuItemButton is open.
        /// </summary>
        protected internal override bool IsOpen
        {
            get 
            {
                return false;
            }
        }

        #endregion // IsOpen

        #region IsPopup

        /// <summary>
        /// Returns a bool indicating whether a MenuItemButton is a popup.
        /// </summary>
        protected internal override bool IsPopup
        {
            get
            {
                return false;
            }
        }

        #endregion // IsPopup

        #region IsSameMenuItem

        internal override bool IsSameMenuItem(MenuItemBase menuItem)
        {
            GalleryToolFilterMenuItem galleryToolFilterMenuItem = menuItem as GalleryToolFilterMenuItem;

            // True only for another GalleryToolFilterMenuItem that wraps the same filter
            // reference. A null item, an item of another type or a different filter gives false.
            return galleryToolFilterMenuItem != null &&
                galleryToolFilterMenuItem.filter == this.filter;
        }

        #endregion // IsSameMenuItem

        #region ProcessEnterKey

        /// <summary>
        /// Causes the Return key to perform the same action as a mouse click with
        /// the left button while the item is active.
        /// </summary>
        protected internal override bool ProcessEnterKey()
        {
            // Deactivating first removes the highlight, then the click closes the menu and selects
            // the filter. Returning true marks the key as handled.
            this.Deactivate();
            this.OnClick();

            return true;
        }

        #endregion // ProcessEnterKey

        #region RecentlyUsed

        protected internal override bool RecentlyUsed
        {
            get
            {
                // Always reported as recently used, so no filter item is treated as rarely used.
                return true;
            }
        }

        #endregion // RecentlyUsed

        #region ResolveAppearance

        protected internal override void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive)
        {
            // The text is forced to left alignment, and the flag is cleared so the manager is not
            // asked for that property again.
            if ((requestedProps & AppearancePropFlags.TextHAlign) != 0)
            {
                appearance.TextHAlign = HAlign.Left;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }

            // The text is forced to middle vertical alignment in the same way. If only TextVAlign
            // and one other property were requested, only that other property reaches
            // ResolvePopupItemAppearance.
            if ((requestedProps & AppearancePropFlags.TextVAlign) != 0)
            {
                appearance.TextVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }

            // Any property still requested is resolved by the manager using this item's role, its
            // active state and the item itself.
            this.ToolbarsManager.ResolvePopupItemAppearance(null, this.UIRole, ref appearance, ref requestedProps, drawAsActive, this);
        }

        #endregion // ResolveAppearance

        #region ShortcutText

        protected internal override string ShortcutText
        {
            get
            {
                return String.Empty;
            }
        }

        #endregion // ShortcutText

        #region Text

        protected internal override string Text
        {
            get
            {
                return this.Filter.Text;
            }
        }

        #endregion // Text

        #region UIRole

        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                if ( manager != null )
                {
                    // Without a manager there is no style role, so null is returned.
                    return StyleUtils.GetRole( manager, StyleUtils.Role.MenuItemPopupGalleryFilterList );
                }

                return null;
            }
        }

        #endregion // UIRole

        #endregion // Base class overrides

        #region Properties

        internal GalleryToolItemGroupFilter Filter
        {
            get
            {
                return this.filter;
            }
        }

        #endregion // Properties

        #region Variables

        /// <summary>
        /// Set by Activate, cleared by Deactivate, read by DrawAsActive.
        /// </summary>
        private bool activated = false;
        /// <summary>
        /// Assigned only in the constructor; IsSameMenuItem compares it by reference.
        /// </summary>
        private GalleryToolItemGroupFilter filter = null;

        #endregion // Variables
    }

    #endregion // GalleryToolFilterMenuItem Class
}
