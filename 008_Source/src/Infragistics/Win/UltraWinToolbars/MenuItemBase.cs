using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Design;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinToolbars
{
    #region MenuItemBase
    /// <summary>
    /// Represents an item which can be displayed on a menu.
    /// </summary>
    internal abstract class MenuItemBase : KeyedSubObjectBase, IProcessMnemonic
    {
        #region Constants
        internal const int PaddingAboveDescription = 8;

        // The appearance properties that decide how a menu item's text is measured and laid out.
        internal const AppearancePropFlags FontAndTextFlags = AppearancePropFlags.FontData |
            AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | AppearancePropFlags.TextTrimming;
        #endregion //Constants

        #region Private/Internal Vars

		private Infragistics.Win.UIElement uiElement;

        private AccessibleObject accessibleObject;

        private int cachedIndex;
        private Size cachedSize;
        private int lastWidthConstraint = -1;
        private int lastLayoutVersion = -1;
		#endregion // Private/Internal Vars

        #region Constructor

		internal MenuItemBase( )
		{
		}

		#endregion // Constructor

        #region Abstract members

        #region UIRole
        /// <summary>
        /// Returns the associated UIRole.
        /// </summary>
        public abstract UIRole UIRole { get; }
        #endregion //UIRole

        #region IsSameMenuItem

		internal abstract bool IsSameMenuItem(MenuItemBase menuItem);
		
        #endregion //IsSameMenuItem

        #region DropDown

		protected internal abstract void DropDown(Control owningControl, Point point, Rectangle exclusionRect,
                                                    DropDownPosition dropDownPosition, bool delay,
                                                    bool closeIfAlreadyOpen, bool alignRight,
                                                    bool autocloseDropdown);

        #endregion //DropDown

		#region GetMenuUIElement
		
		protected abstract UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement);
		#endregion //GetMenuUIElement

		#region GetMenuUIElementType
		/// <summary>
		/// Returns the type of <see cref="MenuUIElement"/>
		/// </summary>
		/// <returns>The type of element used to represent the menu item</returns>
		/// <remarks>
		/// <para class="body">
		/// The <see cref="GetMenuUIElementType"/> method is used to determine the type of element used to render a particular menu item. This
		/// typically returns the result of Tool.GetType() but in case of multiple elements which may be used to represent the same tool it
		/// can indicate what type of element will be returned by the call to <see cref="GetMenuUIElement"/>.
		/// </para>
		/// </remarks>
		protected internal abstract Type GetMenuUIElementType();
		#endregion //GetMenuUIElementType

		#region ResolveAppearance
		
		protected internal abstract void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			bool drawAsActive);
        #endregion //ResolveAppearance
		#endregion //Abstract members

        #region Virtual Methods

        #region Activate
        /// <summary>
        /// Makes the item active.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// <see cref="Activate"/> makes the menu item the active menu item in the specified <see cref="UltraToolbarsManager"/>. When
        /// a menu item is active, it is drawn with the appropriate active appearance if <see cref="DrawAsActive"/> returns true. In addition
        /// it will be the target of any accessibility related processing. Use <see cref="Deactivate"/> to deactivate the menu item.
        /// </para>
        /// </remarks>
        protected internal virtual void Activate()
        {
            if (this.MenuAgent != null)
                this.MenuAgent.OnMenuItemActivated(this);

			// dirty the element so it redraws
			UIElement uiElement = this.UIElement;
			if (uiElement != null)
				uiElement.DirtyChildElements();
        }
        #endregion //Activate

        #region CalculateMinimumMenuItemRect
        internal virtual void CalculateMinimumMenuItemRect(ref Rectangle rectWork, int itemTop, ref AppearanceData appearanceData)
        {
            rectWork.X = rectWork.X + this.Padding.Width;
			rectWork.Width = rectWork.Width - 2 * this.Padding.Width;

            rectWork.Y = itemTop + this.Padding.Height;
            rectWork.Height = this.MinimumSize.Height + 2 * this.Padding.Height;
        }
        #endregion //CalculateMinimumMenuItemRect

        #region CalculateMenuItemRect
        internal virtual void CalculateMenuItemRect(ref Rectangle rectWork, int itemTop, ref AppearanceData appearanceData)
        {
			rectWork.X = rectWork.X + this.Padding.Width;
			rectWork.Width = rectWork.Width - 2 * this.Padding.Width;

			rectWork.Y = itemTop + this.Padding.Height;
			rectWork.Height = this.CachedSize.Height + 2 * this.Padding.Height;
        }
		#endregion //CalculateMenuItemRect

        #region CanActivate
		/// <summary>
		/// Indicates if the menu item can be activated.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// If the <see cref="CanActivate"/> property is set to <b>false</b>, calls to <see cref="Activate"/> will have no affect; however
		/// <see cref="DefaultAction"/> or <see cref="OnClick"/> can be invoked by other means. In addition any item that needs to be drawn
		/// as active will not be drawn as active.
		/// </para>
		/// </remarks>
		protected internal virtual bool CanActivate
        {
            get { return true; }
        }
        #endregion //CanActivate

        #region CanDisplayToolTip
        /// <summary>
        /// Indicates if a standard menu item tooltip is supported.
        /// </summary>
        protected internal virtual bool CanDisplayToolTip
        {
			get { return false; }
        }
        #endregion //CanDisplayToolTip

        #region CloseDropDown
        /// <summary>
        /// Closes the dropdown assoicated with the item.
        /// </summary>
        /// <param name="delay">Indicates if a delay should be used before closing the dropdown.</param>
        protected internal virtual void CloseDropDown(bool delay)
        {
            PopupToolBase popupTool = null;
            if ( this.Tool != null )
                popupTool = this.Tool.PopupTool;
            if (popupTool != null && popupTool.IsMenuAgentCreated)
            {
                if (this.MenuAgent != popupTool.MenuAgent)
                    popupTool.MenuAgent.CloseDropDown(delay);

                UIElement uiElement = this.UIElement;

                if (uiElement != null)
                    uiElement.DirtyChildElements(true);
            }
        }
        #endregion CloseDropDown

        #region CreateAccessibilityInstance

        /// <summary>
        /// Creates the accessible object for the menu item. Derived classes can
        /// override this method to return their own instance of a class derived from 
        /// AccessibleObject.
        /// </summary>
        /// <returns>AccessibleObject for the menu item</returns>
        protected internal virtual AccessibleObject CreateAccessibilityInstance()
        {
            return new MenuItemAccessibleObject(this).AccessibleObject;
        }

        #region MenuItemAccessibleObject
        internal class MenuItemAccessibleObject : AccessibleObjectWrapper
        {
            #region Member Variables

            private MenuItemBase menuItem;

            #endregion // Member Variables

            #region Constructor
            public MenuItemAccessibleObject(MenuItemBase menuItem)
            {
                this.menuItem = menuItem;
            }
            #endregion // Constructor

            #region Bounds
            public override Rectangle Bounds
            {
                get
                {
                    return this.menuItem.Bounds;
                }
            }
            #endregion // Bounds

            #region DefaultAction
            public override string DefaultAction
            {
                get
                {
                    return this.menuItem.DefaultAction;
                }
            }
            #endregion // DefaultAction

            #region DoDefaultAction
            public override void DoDefaultAction()
            {
                this.menuItem.DoDefaultAction();
            }
            #endregion // DoDefaultAction

            #region Description
            public override string Description
            {
                get
                {
                    return null;
                }
            }
            #endregion // Description

            #region GetChild
            public override AccessibleObject GetChild(int index)
            {
                return null;
            }
            #endregion // GetChild

            #region GetChildCount
            public override int GetChildCount()
            {
                return 0;
            }
            #endregion // GetChildCount

            #region GetFocused
            public override AccessibleObject GetFocused()
            {
                return null;
            }
            #endregion // GetFocused

            #region GetMarshallingControl
            protected override Control GetMarshallingControl()
            {
                UltraToolbarsManager manager = this.menuItem.ToolbarsManager;

                if ( null == manager )
                    return null;
                return manager.DockWithinContainer;
            }
            #endregion // GetMarshallingControl

            #region GetSelected
            public override AccessibleObject GetSelected()
            {
                return null;
            }
            #endregion // GetSelected

            #region HitTest
            public override AccessibleObject HitTest(int x, int y)
            {
                return base.HitTest(x, y);
            }
            #endregion // HitTest

            #region KeyboardShortcut
            public override string KeyboardShortcut
            {
                get
                {
                    return this.menuItem.KeyboardShortcut;
                }
            }
            #endregion // KeyboardShortcut

            #region Name
            public override string Name
            {
                get
                {
                    string name = base.Name;

                    if (null != name && name.Length > 0)
                        return name;

                    return Utilities.StripMnemonics(this.menuItem.Text);
                }
                set
                {
                    base.Name = value;
                }
            }
            #endregion // Name

            #region Navigate
            public override AccessibleObject Navigate(AccessibleNavigation navdir) 
            { 
                return null;
            }
            #endregion // Navigate

            #region Parent
            public override AccessibleObject Parent
            {
                get
                {
                    // return the menu agent's popup-object's accessibility object
                    MenuAgentBase menuAgent = this.menuItem.MenuAgent;

                    if (null != menuAgent)
                    {
                        PopupToolBase popupTool = menuAgent.PopupTool;

                        if (null != popupTool)
                            return popupTool.AccessibilityObject;
                    }

                    return null;
                }
            }
            #endregion // Parent

            #region Role
            public override AccessibleRole Role
            {
                get
                {
                    return this.menuItem.AccessibleRole;
                }
            }
            #endregion // Role

            #region Select
            public override void Select(AccessibleSelection flags)
            {
            }
            #endregion // Select

            #region State
            public override AccessibleStates State
            {
                get
                {
                    return this.menuItem.AccessibleState;
                }
            }
            #endregion // State

            #region Value

            public override string Value
            {
                get
                {
                    return this.menuItem.AccessibleValue;
                }
                set
                {
                    this.menuItem.AccessibleValue = value;
                }
            }
            #endregion Value
        }
        #endregion // MenuItemAccessibleObject

        #endregion // CreateAccessibilityInstance

        #region Deactivate

        protected internal virtual void Deactivate()
        {
            if (this.MenuAgent != null)
                this.MenuAgent.OnMenuItemDeactivated(this);

            UIElement uiElement = this.UIElement;

            if (uiElement != null)
            {
                if (this.MenuAgent != null &&
                    this.MenuAgent.AreTransitionsEnabled)
                    uiElement.InitiateTransition(UltraToolbarsManager.DefaultTransitionSettings, UIElementTransitionType.HotTracking);

                uiElement.DirtyChildElements();
            }
        }

        #endregion //Flat Deactivate

        #region DisplayCustomizeContextMenu
        /// <summary>
        /// Invoked when a userdisplays a context menu for an item that is available for customization.
        /// </summary>
        /// <param name="location">The location of the mouse click in client coordinates of the control associated with the specified toolbars manager.</param>
        protected internal virtual void DisplayCustomizeContextMenu(Point location)
        {
        }
        #endregion //DisplayCustomizeContextMenu

        #region DisplayToolTip
        /// <summary>
        /// Invoked to display a tooltip for the item.
        /// </summary>
        protected internal virtual void DisplayToolTip()
        {
        }
        #endregion //DisplayToolTip

        #region DoDefaultAction
		
		internal virtual void DoDefaultAction()
        {
            if (!this.Enabled)
                return;
            this.OnClick();
        }
        #endregion //DoDefaultAction

        #region GetContext

        /// <summary>
        /// Returns a context object of the specified type which can be used by the ui element.
        /// </summary>
        /// <param name="type">The type of context.</param>
        /// <returns>An object which can be used for the given context or null if it could not be provided.</returns>
        protected internal virtual object GetContext(Type type)
        {
            ToolBase tool = this.Tool;

            if (null != type && null != tool)
			{
				// use a robust check in case the tool was derived from
                if (type.IsAssignableFrom(((object)tool).GetType()))
					return tool;
			}

            return null;
        }
        #endregion //GetContext

        #region HideToolTip
        /// <summary>
        /// Invoked to hide a tooltip for the item.
        /// </summary>
        protected internal virtual void HideToolTip()
        {
        }
        #endregion //HideToolTip

        #region IncrementClickCount

        /// <summary>
        /// Increments the ClickCount of the item.
        /// </summary>
        /// <returns>The number of visible menu items to insert into the recently click menu or 0 if the 
        /// if the insertion was not done.</returns>
		protected internal virtual int IncrementClickCount( )
        {
            return 0;
        }

        #endregion //IncrementClickCount

		#region IsMnemonic
		// Centralized the logic that checks to see on whether an item can be 
		// activated via a mnemonic key.
		//
		protected internal virtual bool IsMnemonic(char charCode)
		{
			if (this.Enabled == false ||
				this.CanActivate == false ||
				this.DisplayText == false)
				return false;

			return Control.IsMnemonic(charCode, this.Text);
		}
		#endregion //IsMnemonic

		#region OnClick
		/// <summary>
		/// Invoked when the item has been selected.
		/// </summary>
		/// <remarks>
		/// <b>OnClick</b> is invoked when the user chooses this menu
		/// item.
		/// </remarks>
		protected internal virtual void OnClick( )
		{
		}
		#endregion //OnClick

		#region OnMnemonicPressed
		/// <summary>
		/// Invoked to execute the item when the supporting mnemonic has been pressed.
		/// </summary>
		protected internal virtual void OnMnemonicPressed()
		{
			// ignore this by default and execute the item normally
			this.OnClick();
		}
		#endregion //OnMnemonicPressed

        #region GetRequiredHeight

        /// <summary>
        /// Returns the height required to display the item based on the specified constraint.
        /// </summary>
        /// <param name="itemWidth">Width constraint for the menu item.</param>
        /// <returns>the height required to display the item</returns>
        internal virtual int GetRequiredHeight( int itemWidth )
        {
            return this.CachedSize.Height;
        }

        #endregion //GetRequiredHeight

        #region GetDescriptionSize
        private Size GetDescriptionSize(int widthConstraint )
        {		
			Control owner = this.MenuAgent.PopupControl;
			if (owner == null)
				owner = this.MenuAgent.ToolbarsManager.GetValidDockArea(DockedPosition.Top);

			FormattedLinkLabel.ParsedFormattedTextValue label = this.FormattedDescriptionOnMenu;

			if (owner != null && label != null)
			{
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.ForeColor | AppearancePropFlags.FontData;
				this.ResolveAppearance(ref appearance, ref flags, this.DrawAsActive);

				Size size = label.CalcSize(owner, ref appearance, widthConstraint);
				size.Width = Math.Min(widthConstraint, size.Width);

				return size;
			}

			return Size.Empty;
        }

        #endregion //GetDescriptionSize

        #region GetNonTextAreaSize

        /// <summary>
        /// Returns the height of the portion of the item that is not used for the textarea (i.e. image, check area, etc).
        /// </summary>
		/// <returns>A size indicating the height of the non-text areas</returns>
        internal Size GetNonTextAreaSize()
        {
            Size totalNonText = new Size(0, 0);

            Size imageSize = this.MenuAgent.GetImageSize(this);

            totalNonText.Width = this.MenuAgent.Metrics.MenuitemTextPaddingLeft;

            bool isHeader = this.IsLabelHeader;

            if (!isHeader && this.MenuAgent.ShouldShowImages(this))
            {
                totalNonText.Width += imageSize.Width +
                    this.MenuAgent.Metrics.MenuitemImagePaddingLeft +
                    this.MenuAgent.Metrics.MenuitemImagePaddingRight;
            }
            else
                imageSize.Height = 0;

            // We should not draw the side strip if the
            // manager indicates that it is not visible.
            //
            if (this.MenuAgent.IsSideStripVisible)
                totalNonText.Width += this.MenuAgent.SideStripWidth;

            if (this.ToolbarsManager.IsNonOffice2000Style)
            {
                // In an XP style menu this is drawn within an outset control region.
                totalNonText.Width += 2;
            }
            else
            {
                UIElementBorderWidths borderWidths = this.ToolbarsManager.CalculateBorderWidths(UIElementBorderStyle.CaptionArea);
                totalNonText.Width += borderWidths.Left + borderWidths.Right;
            }

            Size checkMarkSize;
            
            if (!isHeader && this.MenuAgent.ShouldShowAddRemoveCheckColumn(this))
            {
                checkMarkSize = this.ToolbarsManager.CheckMarkElementSize;
                // We need to leave a little space around the check area.
                //
                totalNonText.Width += checkMarkSize.Width + 2;
            }
            else
                checkMarkSize = new Size(0, 0);

            totalNonText.Height += Math.Max(imageSize.Height + 2 * this.MenuAgent.Metrics.MenuitemPaddingTopBottom + 2 * this.MenuAgent.Metrics.MenuItemBorderThickness, checkMarkSize.Height);

            return totalNonText;
        }

        #endregion //GetNonTextAreaSize

        #region GetTextAreaSize
        /// <summary>
        /// Returns the size of the area that the menu item requires for the textarea.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// <b>Note:</b> This is the unscaled size; i.e. no scale factor is applied. To get the scaled
        /// size us <see cref="CachedSize"/>.
        /// </para>
        /// </remarks>
        /// <param name="widthConstraint">The maximum width available for the textarea.</param>
        /// <returns>A size indicating the textarea.</returns>
        protected internal virtual Size GetTextAreaSize(int widthConstraint)
        {
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.AllRender;

            this.ResolveAppearance(ref appearance, ref flags, this.DrawAsActive);

            Size textSize;

            if (this.CanSetToolWidth)
            {
                textSize = this.Tool.CalculateLogicalSizeOfToolInstance();

                if (this.Tool.InstanceProps != null)
                {
					textSize.Width = this.Tool.WidthResolved;
                    
                    if (this.Tool.InstanceProps.Width > 0 || this.Tool.SharedProps.Width > 0)
                        widthConstraint = Math.Min(widthConstraint, textSize.Width);
                }
            }
            else
                textSize = this.GetTextSize(ref appearance);

			// Shortcut text should be included within the width of the text area.
			//
			Size shortcutTextSize = Size.Empty;
			String shortcutText = this.ShortcutText;

			if (null == this.Editor && !ToolbarsManagerUtilities.IsNullOrEmpty(shortcutText))
			{
				shortcutTextSize = this.MeasureString(ref appearance, null, shortcutText);
			}
			if (shortcutTextSize.Width > 0)
			{
				textSize.Width += this.MenuAgent.Metrics.MenuitemTextToShortcutPadding + shortcutTextSize.Width;
			}

			int arrowAreaWidth = widthConstraint - this.MenuAgent.Metrics.MenuitemArrowAreaWidth;

			textSize.Width = Math.Min(textSize.Width, arrowAreaWidth);

			Size descriptionSize = this.GetDescriptionSize(arrowAreaWidth);

			if (textSize.Height > 0 && descriptionSize.Height > 0)
				textSize.Height += PaddingAboveDescription;

			textSize.Height += descriptionSize.Height;
			textSize.Width = Math.Max(textSize.Width, descriptionSize.Width);

			// Account for the arrow area after calculating the size of the text.
			//
			textSize.Width += this.MenuAgent.Metrics.MenuitemArrowAreaWidth;

			return textSize;
        }

        #endregion //GetTextAreaSize

        #region GetTextSize
        /// <summary>
        /// Returns the size of the text portion of the item.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// <b>Note:</b> This is the unscaled size; i.e. no scale factor is applied.
        /// </para>
        /// </remarks>
        /// <returns>the size of the text portion of the item</returns>
        protected internal virtual Size GetTextSize()
        {
            return Size.Empty;
        }
        #endregion // GetTextSize

		#region GetTextSize( ref AppearanceData )
		/// <summary>
		/// Returns the size of the text portion of the item.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>Note:</b> This is the unscaled size; i.e. no scale factor is applied.
		/// </para>
		/// </remarks>
		/// <param name="appearance">The appearance used when rendering the text</param>
		/// <returns>The size of the text portion of the item</returns>
		protected internal virtual Size GetTextSize(ref AppearanceData appearance)
		{
			return Size.Empty;
		}
		#endregion // GetTextSize( ref AppearanceData )

        #region IsOpen

        /// <summary>
        /// Indicates if the menu is open.
        /// </summary>
        protected internal virtual bool IsOpen
        {
            get { return false; }
        }

        #endregion //IsOpen

        #region IsPopup

        /// <summary>
        /// Indicates whether the item is a popup.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The <see cref="IsPopup"/> property indicates if the item supports drop down behavior. Popup menu items are
        /// drawn with a drop down arrow and will invoke the drop down behavior when clicked on, selected via the keyboard
        /// or when processing a mnemonic.
        /// </para>
        /// </remarks>
        protected internal virtual bool IsPopup
        {
            get { return false; }
        }

        #endregion //IsPopup

        #region ProcessEnterKey
        /// <summary>
        /// Invoked when the enter key was pressed.
        /// </summary>
        protected internal virtual bool ProcessEnterKey()
        {
            if (!this.IsPopup || 
                this.DropDownArrowStyle == DropDownArrowStyle.Segmented || 
                this.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton)
            {
                // make the item inactive
                this.Deactivate();

                // close any open popups
                this.ToolbarsManager.PopupManager.CloseAllPopups(true);
            }

            // Activate the item
            this.OnClick();

            return true;
        }
        #endregion //ProcessEnterKey

        #region RepositionDropDown

        /// <summary>
        /// Repositions the DropDown to the position specified.
        /// </summary>

        /// <param name="newLocation">New location for the drop down in screen coordinates</param>
        /// <param name="newExclusionRect">New exlusion rectangle that the may not be overlapped</param>
		protected internal virtual void RepositionDropDown(Point newLocation, Rectangle newExclusionRect)
        {
            if (!this.IsPopup || !this.IsOpen)
                return;

            PopupToolBase popupTool = null;
            if (this.Tool != null)
                popupTool = this.Tool.PopupTool;

            if (popupTool != null)
                popupTool.RepositionDropDown(newLocation, newExclusionRect );
        }

        #endregion //RepositionDropDown

        #endregion // Virtual Methods

        #region Properties

        #region AccessibleRole

        internal virtual AccessibleRole AccessibleRole
        {
            get { return AccessibleRole.MenuItem; }
        }

        #endregion // AccessibleRole

        #region AccessibleState

        internal virtual AccessibleStates AccessibleState
        {
            get
            {
                AccessibleStates state = AccessibleStates.None;

                if (!this.Enabled)
                {
                    state |= AccessibleStates.Unavailable;
                }
                else
                {
                    state |= AccessibleStates.Focusable;
                }
                if (this.IsCheckedAsVisible)
                {
                    state |= AccessibleStates.Checked;
                }
                if (this.MenuAgent != null && object.ReferenceEquals(this, this.MenuAgent.ActiveMenuItem))
                {
                    PopupControlBase popupControl = this.MenuAgent.PopupControl;

                    if (object.ReferenceEquals(popupControl, this.MenuAgent.ToolbarsManager.CurrentPopupControl))
                        state |= AccessibleStates.Focused;
                }

                return state;
            }
        }

        #endregion // AccessibleState

        #region AccessibleValue

        /// <summary>
        /// Accessibility value property allows accessibility object to get and set
        /// the current checkstate of the tab item
        /// </summary>
        /// <value></value>
        protected virtual string AccessibleValue
        {
            get { return null; }
            set { }
        }

        #endregion // AccessibleValue

        #region AllowResize
		protected internal virtual bool AllowResize
        {
            get { return false; }
        }
        #endregion //AllowResize

        #region Bounds

        internal virtual Rectangle Bounds
        {
            get
            {
                UIElement uiElement = this.UIElement;

                if ( null != uiElement )
                {
                    Control control = uiElement.Control;

                    if ( null != control && control.IsHandleCreated )
                    {
                        return control.RectangleToScreen( uiElement.Rect );
                    }
                }

                return Rectangle.Empty;
            }
        }

        #endregion //Bounds

        #region ButtonStyle
		// Centralized for all MenuItemBase derived classes.
		//
        internal virtual UIElementButtonStyle ButtonStyle
		{
			get
			{
				if (!this.DrawAsActive)
					return UIElementButtonStyle.Borderless;

				UltraToolbarsManager mgr = this.ToolbarsManager;

				if (null != mgr)
				{
					switch (mgr.StyleResolved)
					{
						case ToolbarStyle.Office2007:
							return UIElementButtonStyle.Office2007RibbonButton;
						case ToolbarStyle.WindowsVista:
							return UIElementButtonStyle.WindowsVistaButton;
						case ToolbarStyle.ScenicRibbon:
							return UIElementButtonStyle.ScenicRibbonButton;
					}
				}

				return UIElementButtonStyle.WindowsXPCommandButton;
			}
		}

		#endregion //ButtonStyle

		#region CachedSize
        internal Size CachedSize
		{
			get
			{
                int widthConstraint = this.MenuAgent.GetWidthConstraint(this);

                if (cachedSize.IsEmpty || widthConstraint < this.lastWidthConstraint ||
					this.lastLayoutVersion != this.ToolbarsManager.ToolLayoutVersion)
				{
					this.cachedSize = this.Size;

					if (this.Tool != null)
						this.Tool.AdjustMenuItemSize(ref this.cachedSize);

					this.lastWidthConstraint = this.cachedSize.Width;
					this.lastLayoutVersion = this.ToolbarsManager.ToolLayoutVersion;
				}


				return this.cachedSize;
			}
		}

		internal virtual void ResetCachedSize()
		{
			this.cachedSize = Size.Empty;
		}
		#endregion //CachedSize

		#region CanSetToolWidth
		internal virtual bool CanSetToolWidth
        {
            get 
			{
				return this.Tool != null && this.Tool.CanSetToolWidth;
			}
        }
        #endregion
              
		#region CloseAllMenusWhenClicked
		internal virtual bool CloseAllMenusWhenClicked
		{
			get { return true; }
        }
        #endregion //CloseAllMenusWhenClicked

        #region DefaultAction
		/// <summary>
		/// This is used in accessible object for <see cref="MenuItemBase"/> object.
		/// </summary> 
        internal virtual string DefaultAction
        {
            get
            {
                if (!this.Enabled)
                    return null;

                if (this.IsPopup)
                {
                    if (this.IsOpen)
                        return SR.GetString("DefaultAction_Popup_Opened");
                    else
                        return SR.GetString("DefaultAction_Popup_Closed");
                }
                else
                    return SR.GetString("DefaultAction_Item_On_Menu");
            }
        }
        #endregion //DefaultAction

        #region DisplayImage
        /// <summary>
        /// Indicates whether the menu item displays an image.
        /// </summary>
        protected internal virtual bool DisplayImage
        {
            get { return true; }
        }
        #endregion //DisplayImage

        #region DisplayText
        /// <summary>
        /// Indicates if the item displays the Text property.
        /// </summary>
        protected internal virtual bool DisplayText
        {
            get { return true; }
        }
        #endregion // DisplayText

        #region DrawAsActive

        /// <summary>
        /// Indicates whether the item is drawn as active..
        /// </summary>
		protected internal virtual bool DrawAsActive
        {
            get { return false; }
        }

        #endregion //DrawAsActive

        #region DrawAsPressed

        /// <summary>
        /// Indicates whether the item is drawn as active..
        /// </summary>
		protected internal virtual bool DrawAsPressed
        {
            get { return false; }
        }

        #endregion //DrawAsPressed

		#region DrawStateUsingCheckmark

        /// <summary>
        /// Indicates whether the item is drawn as checked ..
        /// </summary>
		protected internal virtual bool DrawStateUsingCheckmark
        {
            get { return false; }
        }

        #endregion //DrawStateUsingCheckmark

		#region DropDownArrowStyle

		/// <summary>
		/// Returns the style of dropdown arrow for popups.
		/// </summary>
		protected internal virtual DropDownArrowStyle DropDownArrowStyle
		{
			get{ return DropDownArrowStyle.None; }
		}
		#endregion //DropDownArrowStyle

		#region DropDownKeyTipProvider
		internal virtual IKeyTipProvider DropDownKeyTipProvider
		{
			get { return null; }
		}
		#endregion // DropDownKeyTipProvider
		
		#region Editor

		/// <summary>
		/// Returns the Editor associated with the item, or null if there is no associated editor.
		/// </summary>
		protected internal virtual EmbeddableEditorBase Editor
		{
			get { return null; }
		}

		#endregion //Editor

		#region Enabled

		/// <summary>
		/// Returns or sets whether a command item is enabled. (Accessibility)
		/// </summary>

		protected internal virtual bool Enabled
		{
			get { return true; }
		}

		#endregion //Enabled

        #region FormattedDescriptionOnMenu

        internal virtual FormattedLinkLabel.ParsedFormattedTextValue FormattedDescriptionOnMenu
        {
            get { return null; }
        }

        #endregion FormattedDescriptionOnMenu

		#region HotkeyPrefix

		/// <summary>
		/// Returns the character used to indicate mnemonics in the caption.
		/// </summary>
		protected internal virtual HotkeyPrefix HotkeyPrefix
		{
			get
			{
				ToolBase tool = this.Tool;
				if (null != tool)
					return tool.HotkeyPrefix;

				UltraToolbarsManager mgr = this.ToolbarsManager;

				if (null != mgr)
					return mgr.HotkeyPrefix;

				return HotkeyPrefix.Show;
			}
		}
		#endregion //HotkeyPrefix

		#region ImageList

		/// <summary>
		/// Returns the ImageList containing images associated with the item or null if there is no image list.
		/// </summary>
		protected internal virtual ImageList ImageList
		{
			get{ return null; }
		}
		#endregion //ImageList

		#region ImageVerticalAlignment

		protected internal virtual VAlign ImageVerticalAlignment
		{
			get{ return VAlign.Middle; }
		}
		#endregion //ImageVerticalAlignment

		#region IsActive
		/// <summary>
		/// Indicates if the item is active.
		/// </summary>
		internal virtual bool IsActive
		{
			get { return this.DrawAsActive; }
		}
		#endregion //IsActive

		#region IsBeingCustomized

		/// <summary>
		/// Indicates whether the item is being customized .
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never )]
		protected internal virtual bool IsBeingCustomized
		{
			get { return false; }
			set {}
		}
		#endregion //IsBeingCustomized

        #region IsCheckedAsVisible

        /// <summary>
        /// Indiciates whether the item should be drawn as checked.
        /// </summary>
		protected internal virtual bool IsCheckedAsVisible
        {
            get { return false; }
        }

        #endregion //IsCheckedAsVisible

        #region IsFirstInGroup

        /// <summary>
        /// Indicates whether the item should show a separator above it.
        /// </summary>
		protected internal virtual bool IsFirstInGroup
        {
            get 
            {
                if (this.IsLabelHeader)
                    return false;

                return true; 
            }
        }

        #endregion //IsFirstInGroup

		#region KeyboardShortcut

		internal virtual string KeyboardShortcut
		{
			get
			{
				if (false == this.Enabled)
					return null;

				int index = this.Text.IndexOf('&');

				if (-1 == index)
					return null;

				int textLength = this.Text.Length;

				while (-1 != index && index < textLength - 1)
				{
					char keyboardShortcutChar = this.Text[index + 1];

					if (char.IsLetterOrDigit(keyboardShortcutChar))
						return new String(keyboardShortcutChar, 1);

					int nextIndex = this.Text.IndexOf('&', index + 2);

					if (nextIndex <= index)
						break;

					index = nextIndex;
				}

				return null;
			} 
		}
		#endregion KeyboardShortcut

        #region MaximumSize

		protected internal virtual Size MaximumSize
        {
            get { return this.CachedSize; }
        }

        #endregion //MaxmimumSize

        #region MinimumSize

		protected internal virtual Size MinimumSize
        {
			get { return this.CachedSize; }
        }
        #endregion //MinimumSize

        #region Padding

		protected internal virtual Size Padding
        {
			get { return Size.Empty; }
        }

        #endregion //Padding

        #region PreferredMinimumSize

		protected internal virtual Size PreferredMinimumSize
        {
            get { return this.MinimumSize; }
        }

        #endregion //PreferredMinimumSize

        #region PreferredSize

		protected internal virtual Size PreferredSize
        {
            get { return this.CachedSize; }
        }

        #endregion //PreferredSize

		#region RecentlyUsed
	
		/// <summary>
		/// Indicates if the item has been used recently.
		/// </summary>
		protected internal virtual bool RecentlyUsed
        {
            get { return true; }
        }
        #endregion //RecentlyUsed

		#region ResizeWhenPartial
		internal virtual bool ResizeWhenPartial
		{
			get { return false; }
		}
		#endregion //ResizeWhenPartial

        #region ShortcutText

		protected internal virtual  string ShortcutText
        {
            get { return String.Empty; }
        }
        #endregion //ShortcutText

		#region ShowPartially
	
		internal virtual bool ShowPartially
        {
            get 
			{
				// In these styles, the partial item happens to be one implicit in the
				// layout of the menu but we don't want to extend the behavior of that
				// concept in other styles.
				//
				switch (this.MenuAgent.ToolbarsManager.StyleResolved)
				{
					case ToolbarStyle.Office2007:
					case ToolbarStyle.ScenicRibbon:
						return true;

					case ToolbarStyle.WindowsVista:
					default:
						return false;
				}
			}
        }

        #endregion //ShowPartially

        #region Size

		protected internal virtual Size Size
        {
            get
            {
                Size size = this.GetNonTextAreaSize();

                int widthConstraint = this.MenuAgent.GetWidthConstraint(this);

                Size textAreaSize = this.GetTextAreaSize(widthConstraint - size.Width);

                size.Height = Math.Max(textAreaSize.Height + 2 * this.MenuAgent.Metrics.MenuitemPaddingTopBottom + 2 * this.MenuAgent.Metrics.MenuItemBorderThickness, size.Height);

                size.Width += textAreaSize.Width;

                // make sure the size isn't wider than we want
                //
                if (size.Width > widthConstraint)
                    size.Width = widthConstraint;

                return size;
            }
        }

        #endregion //Size

        #region Text
        /// <summary>
        /// Returns the text associated with the item.
        /// </summary>
        protected internal virtual string Text
        {
            get { return String.Empty; }
        }
        #endregion //Text

		#region Tool
		protected internal virtual ToolBase Tool
		{
			get { return null; }
		}
		#endregion //Tool
		#region AccessibilityObject

		/// <summary>
		/// Gets the <see cref="AccessibleObject"/> of a particular display element.
		/// </summary>
		/// <returns><see cref="AccessibleObject"/> of this display element.</returns>
		internal AccessibleObject AccessibilityObject
		{
			get
			{
				if (null == this.accessibleObject) 
				{
					this.accessibleObject = this.CreateAccessibilityInstance();
				}

				return this.accessibleObject;
			}
		}

		#endregion AccessibilityObject

		#region Index
		internal int Index
		{
			get
			{
				MenuItemsCollection parentCollection = this.ParentCollection;

				if (null != parentCollection)
				{
					if (this.cachedIndex < 0 || this.cachedIndex >= parentCollection.Count || false == object.ReferenceEquals(parentCollection[this.cachedIndex], this))
						this.cachedIndex = parentCollection.IndexOf(this);

					return this.cachedIndex;
				}
				else
					return -1;
			}
		}

		#endregion //Index	

        #region IsInEditMode

        internal bool IsInEditMode
        {
            get
            {
                if (this.ToolbarsManager == null)
                    return false;

                if (this.Editor != null)
                {
                    if (this.Tool != null && this.Tool.IsToolInEditMode == false)
                        return false;

                    return this.Editor.IsInEditMode;
                }
                return false;
            }
            set
			{
				if (null == this.Editor || (null != this.Tool && !this.Tool.CanEnterEditMode))
					return;

				if (this.IsInEditMode != value)
				{
					if (value == true)
						this.Tool.EnterEditMode(EnterEditModeSource.Unspecified, false, true);
					else
					{
						if (this.Tool != null)
							this.Tool.ExitEditMode(false, true);
						else
							this.Editor.ExitEditMode(false, true);
					}
				}
			}
		}

		#endregion //IsInEditMode

        #region IsFirstInGroupResolved

        internal bool IsFirstInGroupResolved
        {
            get
            {
                int index = this.Index;

                // the first one is never the first in the group 
                if (index == 0)
                    return false;

                // if this one doesn't think its the first in the group then return false
                if (this.IsFirstInGroup == false)
                    return false;

                if (index > 0)
                {
                    MenuItemsCollection parentCollection = this.ParentCollection;

                    if (null != parentCollection)
                    {
                        MenuItemBase prevItem = parentCollection.GetPreviousMenuItem(this, false, this.MenuAgent.HideNonRecentlyUsedItems, false);

                        // We need to return false if this item does not support
                        // 'trailing' separators.
                        //
                        if (prevItem == null || prevItem == this || prevItem.SupportsTrailingSeparators == false)
                            return false;
                    }
                }

                return true;
            }
        }

        #endregion //IsFirstInGroupResolved

        #region IsLabelHeader
        internal virtual bool IsLabelHeader
        {
            get { return false; } 
        }
        #endregion //IsLabelHeader 

		#region MenuAgent
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal MenuAgentBase MenuAgent
		{
			get
			{
				return this.ParentCollection != null ? this.ParentCollection.MenuAgent : null;
			}
		}

		#endregion // MenuAgent

        #region ParentCollection

        internal MenuItemsCollection ParentCollection
        {
            get { return this.PrimaryCollection as MenuItemsCollection; }
        }

        #endregion //ParentCollection

        #region ToolbarsManager
        [ Browsable( false ) ]
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        internal virtual UltraToolbarsManager ToolbarsManager
        {
            get 
			{ 
				return this.MenuAgent != null ? this.MenuAgent.ToolbarsManager : null;
			}
        }
		#endregion //ToolbarsManager

        #region SupportsTrailingSeparators

		internal virtual bool SupportsTrailingSeparators
        {
            get 
			{ 
				return !this.IsLabelHeader;
			}
        }
        #endregion //SupportsTrailingSeparators

		#region UIElement
		internal Infragistics.Win.UIElement UIElement
		{
			get
			{
				if (this.uiElement != null && this.uiElement.Disposed)
					this.uiElement = null;

				return this.uiElement;
			}
		}
		#endregion //UIElement

		#endregion //Properties

        #region Methods

        #region DropDown
        internal void DropDown(bool delay, bool closeIfAlreadyOpen, bool autocloseDropdown)
        {
            if (this.ParentCollection == null)
                return;

            PopupControlBase popupControl = this.MenuAgent.PopupControl;
			if (popupControl == null || popupControl.IsDisposed || popupControl.Disposing)
				return;

            UIElement thisElement = this.UIElement;

            if (thisElement == null)
                return;

            Rectangle itemRect = thisElement.Rect;

			// If the element is hosted in a ControlArea within a PopupMenuControlUIElement
			// then we need to use that element rect rather than the actual element's rect
			// since a portion of the element may be offscreen.
			if (this.ToolbarsManager.IsNonOffice2000Style)
			{
				PopupMenuControlUIElement popupMenuControlUIElement = thisElement.GetAncestor(typeof(PopupMenuControlUIElement)) as PopupMenuControlUIElement;

				if (popupMenuControlUIElement != null)
				{
					itemRect = popupMenuControlUIElement.Rect;

					// We need to vertically scroll to this item's rect though
					Rectangle elementRectToBeUsed = thisElement.Rect;
					itemRect.Y = elementRectToBeUsed.Y;
					itemRect.Inflate( -1, -1 );
				}
			}

			Control menuOwningControl = thisElement.Control;

			if (menuOwningControl == null || menuOwningControl.IsDisposed || menuOwningControl.Disposing)
				return;

            Rectangle screenRectOfItem = menuOwningControl.RectangleToScreen( itemRect );
            Rectangle exclusionRect = screenRectOfItem;

			bool rightAligned = this.ToolbarsManager.RightAlignedMenusResolved;

            if (this.Tool != null && this.Tool.OwningApplicationMenuArea is ApplicationMenuLeftArea)
            {
                this.DropDown(popupControl, 
							   menuOwningControl.PointToScreen(this.ToolbarsManager.Ribbon.ApplicationMenu.LeftAreaOwnedMenuDropDownRect.Location),
                               exclusionRect,
                               rightAligned ? DropDownPosition.LeftOfExclusionRect : DropDownPosition.RightOfExclusionRect,
                               delay, closeIfAlreadyOpen, rightAligned, autocloseDropdown);
            }
            else
            {
                Point popupMenuPoint;

                if (rightAligned)
                    popupMenuPoint = new Point(screenRectOfItem.Left, screenRectOfItem.Top);
                else
                    popupMenuPoint = new Point(screenRectOfItem.Right, screenRectOfItem.Top);

                this.DropDown(popupControl,
                              popupMenuPoint,
                              exclusionRect,
                               rightAligned ? DropDownPosition.LeftOfExclusionRect : DropDownPosition.RightOfExclusionRect,
                              delay, closeIfAlreadyOpen, rightAligned, autocloseDropdown);
            }
				
        }

        #endregion //DropDown

        #region GetKeyTipProviders
        internal virtual IKeyTipProvider[] GetKeyTipProviders()
        {
            return new IKeyTipProvider[0];
        }
        #endregion // GetKeyTipProviders

        #region GetMenuItemUIElement
		/// <summary>
		/// Internal method that calls the protected GetMenuUIElement method.
		/// </summary>
		/// <param name="parentElement">The parent element</param>
		/// <param name="previousElement">The previous elemeent</param>
		/// <returns></returns>
		internal UIElement GetMenuItemUIElement(UIElement parentElement, UIElement previousElement)
		{
			this.uiElement = this.GetMenuUIElement(parentElement, previousElement);

			return this.uiElement;
		}
        #endregion //GetMenuItemUIElement

        #region MeasureString
        internal Size MeasureString(ref AppearanceData appearance, System.Drawing.Font font, string stringToMeasure)
        {
            return this.ToolbarsManager.MeasureString(ref appearance, font, stringToMeasure, false, this.HotkeyPrefix);
        }
        #endregion MeasureString

        #region SetSizeInternal
		/// <summary>
		/// Internal method that adjusts the size of a menu item
		/// </summary>
		/// <param name="newSize">New size for the cache</param>
		internal virtual void SetSizeInternal(Size newSize)
		{
			this.cachedSize = Size.Empty;

            // dirty the dropdown sizing so it gets recached
            this.MenuAgent.RecalculateDropdownSize(true);
		}
		#endregion //SetSizeInternal 

        #region GetImageRect
		internal Rectangle GetImageRect(UIElement element)
        {
            if (null == this.MenuAgent)
                return Rectangle.Empty;

            return this.MenuAgent.GetImageRect(element, this.DrawAsActive, this.ImageVerticalAlignment);
        }
        #endregion //GetImageRect 

        #region MenuItem IProcessMnemonic Members

        bool IProcessMnemonic.IsActive
        {
            get { return null != this.MenuAgent && this.MenuAgent.ActiveMenuItem == this; }
        }

        bool IProcessMnemonic.Activate()
        {
            MenuAgentBase menuAgent = this.MenuAgent;

            if (null == menuAgent)
                return false;

            // vivify the mnemonic as long as the target allows activation
            if (menuAgent.ActiveMenuItem != this)
            {
                if (null != menuAgent.ActiveMenuItem)
                    menuAgent.ActiveMenuItem.Deactivate();

                this.Activate();
            }

            return menuAgent.ActiveMenuItem == this;
        }

        bool IProcessMnemonic.ProcessMnemonic()
        {
            MenuAgentBase menuAgent = this.MenuAgent;

            if (null == menuAgent)
                return false;
            
            if (!((IProcessMnemonic)this).Activate())
                return false;

            return this.ProcessEnterKey();
        }
        #endregion //MenuItem IProcessMnemonic Members

        #endregion // Methods 
	}
    #endregion //MenuItemBase
}
