using System;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Menu item on toolbars collection which is used to launch the selected Toolbar cotextual picker ui.
	/// </summary>
    internal class AddRemoveButtonsMenuItem : MenuItemBase
    {
        private QuickCustomizeTool tool;
        private bool activated;

		internal AddRemoveButtonsMenuItem( QuickCustomizeTool tool )
		{
			this.tool = tool;
		}

		/// <summary>
		/// Activates the item.
		/// </summary>
		protected internal override void Activate()
		{
			if ( this.CanActivate )
			{
				base.Activate();

				if ( this.Enabled )
				{
					this.ToolbarsManager.InternalSetActiveTool( this.Tool, true, true );
					this.activated = true;
				}
			}
		}

		/// <summary>
		/// Gets value indicating the item can be activated.
		/// </summary>
		protected internal override bool CanActivate
		{
			get
			{
				// Dont allow an activation if there is a tool being edited.
				if ( null != this.ToolbarsManager && null != this.ToolbarsManager.ToolBeingEdited )
					return false;

				// Even if this is disabled we still want to allow the user to enter into the
				// delay drill down phase to prevent the problem where we will close the popup
				// if the user tries to mouse down at this item.
				return true;
			}
		}

		internal override bool CanSetToolWidth
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Closes the dropdown attached to the item.
		/// </summary>
		/// <param name="delay">Not used by this item.</param>
		protected internal override void CloseDropDown( bool delay )
		{
			QuickCustomizeAgent agent = this.MenuAgent as QuickCustomizeAgent;

			if ( null != agent )
				this.tool.CloseToolbarPickerMenu();
		}

		/// <summary>
		/// Creates the AccessibleObject instance.
		/// </summary>
		/// <returns>AccessibleObject instance for this tool.</returns>
		protected internal override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
		{
			return new AddRemoveButtonAccessibleObject( this.tool ).AccessibleObject;
		}

		/// <summary>
		/// Deactivates the tool.
		/// </summary>
		protected internal override void Deactivate()
		{
			base.Deactivate();
			this.activated = false;
		}

		/// <summary>
		/// Indicates whether the image should be drawn.
		/// </summary>
		protected internal override bool DisplayImage
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Returns true if the specified item should show as active.
		/// </summary>
		protected internal override bool DrawAsActive
		{
			get
			{
				if ( this.activated == true &&
					this.ToolbarsManager.ToolBeingEdited == null )
				{
					// When this is used for an inplace tool in ALC where this button
					// has focus we also want to show it as hot.
					if ( this.ToolbarsManager.ActiveTool == null || this.ToolbarsManager.ActiveTool == this.Tool )
					{
						return true;
					}
				}

				return this.IsOpen;
			}
		}

		/// <summary>
		/// Drops down any dropdowns with the specified item.
		/// </summary>
		protected internal override void DropDown(Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown)
		{
			this.ToolbarsManager.InternalSetActiveTool( null, false, true );

			if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
				this.tool.DropDownAddRemoveButtonsMenu( this.Toolbar, owningControl, point, exclusionRect, dropDownPosition, delay, closeIfAlreadyOpen, false, autocloseDropdown );
			else
				this.tool.DropDownToolbarPickerMenu( owningControl, point, exclusionRect, dropDownPosition, delay, closeIfAlreadyOpen, false, autocloseDropdown );
		}

		/// <summary>
		/// Indicates whether the item is enabled.
		/// </summary>
		protected internal override bool Enabled
		{
			get { return true; }
		}

		/// <summary>
		/// Performs click action when activated.
		/// </summary>
		protected internal override void OnClick()
		{
			this.ToolbarsManager.InternalSetActiveTool( null, false, true );
		}

		/// <summary>
		/// Returns UIElement used to position Tool and MenuItem elements.
		/// </summary>
		/// <param name="parentElement">The parent element to be set for the UIElement.</param>
		/// <param name="previousElement">The previous UIElement instance. If the UIElement already exists, we want to reuse it and not recreate it during redraws.</param>
		/// <returns>Returns the UIElement that will display the menu item.</returns>
		protected override UIElement GetMenuUIElement( UIElement parentElement, UIElement previousElement )
        {
            AddRemoveButtonsUIElement element = null;

			if ( previousElement != null && previousElement.GetType() == typeof( AddRemoveButtonsUIElement ) )
				element = previousElement as AddRemoveButtonsUIElement;

            if ( null == element )
				element = new AddRemoveButtonsUIElement( parentElement, this );

			element.InitializeElement( this, parentElement );

			return element;
		}

		/// <summary>
		/// Returns the type of the UIElement that will be created to display the menu item.
		/// </summary>
		/// <returns>The type of the menu item's UIElement.</returns>
		protected internal override Type GetMenuUIElementType()
		{
			return typeof( AddRemoveButtonsUIElement );
		}

		/// <summary>
		/// Gets the size of the item's text using the default appearance.
		/// </summary>
		/// <returns>Item text size.</returns>
		protected internal override Size GetTextSize()
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = (AppearancePropFlags)0x03E00008L;

			this.ResolveAppearance( ref appData, ref flags, this.DrawAsActive );

			// Give the item a chance to adjust based on the flags.
			return this.GetTextSize( ref appData );
		}
 
        /// <summary>
        /// Gets the size of the item's text using the specified appearance data.
        /// </summary>
        /// <param name="appearance">Item AppearanceData.</param>
        /// <returns>Item text size.</returns>
        protected internal override Size GetTextSize( ref AppearanceData appearance )
		{
			string text = this.Text;

			return MeasureString( ref appearance, null, text );
		}

		/// <summary>
		/// Returns null since the item displays no image.
		/// </summary>
		protected internal override ImageList ImageList
		{
			get
			{
				return null;
			}
		}

        /// <summary>
        /// Returns true if this menu item is the first in a group.
        /// </summary>
        protected internal override bool IsFirstInGroup
        {
            get { return true; }
        }

		/// <summary>
		/// Indicates whether any dropdown is being displayed by the item.
		/// </summary>
		protected internal override bool IsOpen
		{
			get 
			{
				if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
				{
					// If the tool doesn't know about the open dropdown, the item won't either.
					return this.tool.IsAddRemoveButtonsMenuOpen;
				}
				else
				{
					// If the tool doesn't know about the open dropdown, the item won't either.
					return this.tool.IsToolbarPickerMenuOpen;
				}
			}
		}

		/// <summary>
		/// Gets a boolean value indicating if an MenuItem will show a popup menu when hovered, true for button tools, popup tools, and dropdown MRUs
		/// </summary>
		protected internal override bool IsPopup
		{
			get
            {
                return true;
            }
		}

		/// <summary>
		/// Returns true if this is the same menu item as the one provided.
		/// </summary>
		/// <param name="menuItem">The object to determine if it represents this menu item.</param>
		/// <returns>Returns true if this object represents the same menu item.</returns>
		internal override bool IsSameMenuItem(MenuItemBase menuItem)
		{
			AddRemoveButtonsMenuItem customizeItem = menuItem as AddRemoveButtonsMenuItem;

			return customizeItem != null &&
				customizeItem.Tool == this.Tool;
		}

		/// <summary>
		/// Amount of space between item elements.
		/// </summary>
		protected internal override Size Padding
		{
			get 
			{ 
				if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
					return new Size(2, 1);

				return base.Padding; 
			}
		}

		/// <summary>
		/// Gets a boolean value indicating whether the element is for a recently used item.
		/// </summary>
		protected internal override bool RecentlyUsed
		{
			get { return true; }
		}
 
        /// <summary>
        /// Adjusts the location of any popups for which the item is the owner.
        /// </summary>
        /// <param name="newLocation">The new location for the associated popup. The adjustment is based on the actual location specified to the original call.</param>
        /// <param name="newExclusionRect">Updated exclusion rect of the dropdown.</param>
        protected internal override void RepositionDropDown(Point newLocation, Rectangle newExclusionRect)
        {
            // No-Op
        }

		/// <summary>
		/// Adjusts the appaearance for the menu item.
		/// </summary>
        /// <param name="appearance">Appearance with property values that should be adjusted.</param>
		/// <param name="requestedProps">Bit flags specifiying the properties that should be adjusted.</param>
		/// <param name="drawAsActive">If true the item will be drawn according to the style for an active item. e.g. NonOffice2000 style will result in the button having transparent back color</param>
		protected internal override void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive )
		{
			if ( drawAsActive &&
				this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 &&
				(requestedProps & AppearancePropFlags.ForeColor)!=0)
			{
				AppearancePropFlags sProp = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;
				this.ToolbarsManager.ResolvePopupItemAppearance(this.Tool != null ? this.Tool.PopupTool : null, 
                    this.UIRole, ref appearance, ref sProp, false, this);
				if (sProp == AppearancePropFlags.None)
					requestedProps &= ~(AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor);
			}

			if ( 0 != (requestedProps & AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = Infragistics.Win.HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			// If the style is XP and the item is open, we should
			// use the menu icon area color.
			//
			if ( 0 != (requestedProps & AppearancePropFlags.BackColor ) 
				&& this.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP
				&& this.IsOpen )
			{
				appearance.BackColor = XPItemColor.MenuIconArea;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((null != this.ToolbarsManager.MSColors))
            {
                if (this.IsOpen || drawAsActive)
                {
                    if (0 != (requestedProps & AppearancePropFlags.BackColor) &&
                        !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        if (this.IsOpen)
                            appearance.BackColor = this.ToolbarsManager.MSColors.AddRemoveOpenHighlight;
                        else if (drawAsActive)
                            appearance.BackColor = this.ToolbarsManager.MSColors.AddRemoveHighlight;

                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

					if ( this.ButtonStyle == UIElementButtonStyle.WindowsVistaToolbarButton && !this.IsOpen )
					{
						if ( drawAsActive )
						{
							if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) &&
								!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
							{
								appearance.BackColor2 = WindowsVistaColorTable.Colors.AddRemoveHighlight2;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}

                            if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle) &&
                                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                            {
								appearance.BackGradientStyle = GradientStyle.Vertical;
                                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                            }
						}
					}
                }
			}

			bool drawAsActiveForAppearance;

			// ScenicRibbon style does not set a BackColor2 for pressed item, so appearance needs to keep the gray color
			if ( this.ToolbarsManager.IsNonOffice2000Style &&
				this.IsOpen &&
				this.ToolbarsManager.StyleResolved != ToolbarStyle.ScenicRibbon )
				drawAsActiveForAppearance = false;
			else
				drawAsActiveForAppearance = drawAsActive;

			this.ToolbarsManager.ResolvePopupItemAppearance(this.Tool == null ? null : this.Tool.PopupTool, this.UIRole, ref appearance, ref requestedProps, drawAsActiveForAppearance, this );
		}

		/// <summary>
		/// Returns the shortcut text to be displayed for the menu item.
		/// </summary>
		protected internal override string ShortcutText
		{
			get 
			{ 
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns the text to be displayed for the menu item.
		/// </summary>
		protected internal override string Text
		{
			get { return UltraToolbarsManager.AddRemoveButtonsLiteral; }
		}

		/// <summary>
		/// Returns the tool owner of the element.
		/// </summary>
		protected internal override ToolBase Tool
		{
			get { return this.tool; }
		}

		internal UltraToolbarBase Toolbar
		{
			get { return tool.Toolbar; }
		}

		/// <summary>
		/// Gets the UIRole that specifies the appearance for the menu item.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if (null != manager)
					return StyleUtils.GetRole(manager, StyleUtils.Role.MenuItemAddRemoveToolPopup);

				return null;
			}
		}

#region AddRemoveButtonAccessibleObject Class

		class AddRemoveButtonAccessibleObject : AccessibleObjectWrapper
		{
			private QuickCustomizeTool tool;

			/// <summary>
			/// Initializes a new instance of the <see cref="AddRemoveButtonAccessibleObject"/> class.
			/// </summary>
			/// <param name="tool">Tool hosting this accessibility object.</param>
			public AddRemoveButtonAccessibleObject( QuickCustomizeTool tool )
			{
				this.tool = tool;
			}

			/// <summary>
			/// Gets the location and size of the accessible object.
			/// </summary>
			/// 
			/// <returns>
			/// A <see cref="T:System.Drawing.Rectangle"/> that represents the bounds of the accessible object, in screen coordinates.
			/// </returns>
			public override Rectangle Bounds
			{
				get 
				{
					UIElement element = this.tool.UIElement;

					if ( null == element )
						return Rectangle.Empty;

					
					try
					{
						// Transform bounds into screen coordinates.
						return element.Control.RectangleToScreen( element.Rect );
					}
					catch
					{
						return Rectangle.Empty;
					}
				}
			}

			/// <summary>
			/// Gets a string that describes the visual appearance of the specified object. Not all objects have a description.
			/// </summary>
			/// 
			/// <returns>
			/// A <see cref="T:System.String"/> that contains the description of a <see cref="T:System.Windows.Forms.AccessibleObject"/> or null if the description could not be found or the host window cannot be accessed.
			/// </returns>
			/// 
			/// <filterpriority>1</filterpriority>
			public override string Description
			{
				get 
				{
					return null;
				}
			}

			/// <summary>
			/// Gets the specified child.
			/// </summary>
			/// <param name="index">Index of the child to retrieve.</param>
			/// <returns>The specified child or null if the child could not be found.</returns>
			public override AccessibleObject GetChild(int index)
			{
				return null;
			}

			/// <summary>
			/// Gets the number of children belonging to an accessible object.
			/// </summary>
			/// <returns>The number of children belonging to an accessible object.</returns>
			public override int GetChildCount()
			{
				return 0;
			}

			/// <summary>
			/// Gets the currently focused child, if any. 
			/// </summary>
			/// <returns>
			/// An AccessibleObject that represents the currently focused child. 
			/// </returns>
			public override AccessibleObject GetFocused()
			{
				return null;
			}

			/// <summary>
			/// Retrieves the control through which interop marshaling should occur.
			/// </summary>
			/// <returns>A control that is not owned by the accessible object's control thread.</returns>
			protected override Control GetMarshallingControl()
			{
				// Use the control associated with the toolbars manager.
				UltraToolbarsManager manager = this.tool.ToolbarsManagerInControl;

				if ( null == manager )
					return null;

				return manager.DockWithinContainer;
			}

			/// <summary>
			/// Gets the selected child. 
			/// </summary>
			/// <returns>
			/// An AccessibleObject that represents the selected child. 
			/// </returns>
			public override AccessibleObject GetSelected()
			{
				return null;
			}

			/// <summary>
			/// Returns the child object at the specified screen coordinates.
			/// </summary>
			/// <param name="x">X coordinate.</param>
			/// <param name="y">Y coordinate.</param>
			/// <returns>Child object at the specified screen coordinates or null if not found.</returns>
			public override AccessibleObject HitTest(int x, int y)
			{
				return base.HitTest (x, y);
			}

			/// <summary>
			/// Gets the object shortcut key or access key for an accessible object.
			/// </summary>
			/// <returns>The object shortcut key or access key for an accessible object.</returns>
			public override string KeyboardShortcut
			{
				get
				{ 
					char ch = Utilities.GetFirstMnemonicChar( UltraToolbarsManager.AddRemoveButtonsLiteral );

					if ( System.Char.Equals( ch, '\0' ) )
						return null;

					return new string( ch, 1 );
				}
			}

			/// <summary>
			/// Gets or sets the object name.
			/// </summary>
			/// <returns>The object name.</returns>
			public override string Name
			{
				get { return base.Name != null && base.Name.Length > 0 ? base.Name : Utilities.StripMnemonics( UltraToolbarsManager.AddRemoveButtonsLiteral ); }
				set { base.Name = value; }
			}

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">One of the <see cref="T:System.Windows.Forms.AccessibleNavigation"/> values.</param>
			/// <returns>An <see cref="T:System.Windows.Forms.AccessibleObject"/> referencing the accessible object that is being navigated to.Value Description AccessibleObject A <see cref="T:System.Windows.Forms.Control.ControlAccessibleObject"/> with the specified relation found.  null No object is available in the specified direction.</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				return null;
			}

			/// <summary>
			/// Gets the parent of the tool.
			/// </summary>
			public override AccessibleObject Parent
			{
				get { return this.tool.AccessibilityObject; }
			}

			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			/// 
			/// <returns>
			/// One of the <see cref="T:System.Windows.Forms.AccessibleRole"/> values.
			/// </returns>
			/// 
			/// <filterpriority>1</filterpriority>
			public override AccessibleRole Role
			{
				get { return AccessibleRole.MenuItem;  }
			}

			/// <summary>
			/// Modifies the selection or moves the keyboard focus.
			/// </summary>
			/// <param name="flags">One of the <see cref="T:System.Windows.Forms.AccessibleSelection"/> values that specifies a selection flag.</param>
			public override void Select(AccessibleSelection flags)
			{
				// Tool doesnt support selection.
			}

			/// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			/// 
			/// <returns>
			/// One or more of the <see cref="T:System.Windows.Forms.AccessibleStates"/> values.
			/// </returns>
			/// 
			/// <filterpriority>1</filterpriority>
			public override AccessibleStates State
			{
				get
				{ 
					return AccessibleStates.Selectable;
				}
			}
		}

#endregion // AddRemoveButtonAccessibleObject Class

    }
}
