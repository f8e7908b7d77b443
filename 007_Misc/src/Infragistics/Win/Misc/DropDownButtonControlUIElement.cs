using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	using System.Drawing.Text;
	using Infragistics.Win;

	/// <summary>
	/// A control element that embodies the appearance of a <see cref="UltraDropDownButton"/> control.
	/// </summary>
	public class DropDownButtonControlUIElement : ControlUIElementBase
	{
		private SplitButtonUIElement splitButtonElement = null;
		private SplitButtonDropDownUIElement dropDownElement = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="DropDownButtonControlUIElement"/> clas.
		/// </summary>
		/// <param name="splitButton">The <see cref="UltraDropDownButton"/> that is represented by the element.</param>
		public DropDownButtonControlUIElement( UltraDropDownButton splitButton )
			: base( splitButton, splitButton )
		{
		}

		/// <summary>
		/// Determines the border line style to use. This does not apply to classic borders.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// Check for an active theme and UseOsThemes
				//
				UltraDropDownButton button = this.Control as UltraDropDownButton;

				if (null != button)
					if (button.IsDefault && button.ShowOutline)
					{
						bool applyDefaultButtonStyling = !XPThemes.IsThemeActive || !button.UseOsThemesResolved;
						if (applyDefaultButtonStyling)
							return UIElementBorderStyle.Solid;
					}

				return UIElementBorderStyle.None;
			}
		}

		private SplitButtonUIElement SplitButtonElement
		{
			get
			{
				if ( null == this.splitButtonElement )
				{
					this.splitButtonElement = new SplitButtonUIElement( this );
				}

				return this.splitButtonElement;
			}
		}

		private SplitButtonDropDownUIElement DropDownElement
		{
			get
			{
				if ( null == this.dropDownElement )
				{
					this.dropDownElement = new SplitButtonDropDownUIElement( this );
				}

				return this.dropDownElement;
			}
		}

		private UltraDropDownButton SplitButton
		{
			get
			{
				return this.Control as UltraDropDownButton;
			}
		}

		/// <summary>
		/// Gets the associated <see cref="UIRole"/>.
		/// </summary>
		public override AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetMainRole(this.SplitButton);
			}
		}


		/// <summary>
		/// Called when child elements should be positioned or when <see cref="UIElement.DirtyChildElements()"/> is called.
		/// </summary>
		protected override void PositionChildElements()
		{
			// remove any left over child elements since we are using explicit children
			this.ChildElements.Clear();

			// get the rect inside our borders
			System.Drawing.Rectangle rect = this.RectInsideBorders;

			UltraDropDownButton splitButton = this.SplitButton;

			bool addDetailsButton = splitButton.HasSplitDropDownButton;

			if (addDetailsButton)
			{
				// the details button should always be 13 pixels
				int detailsButtonWidth = 13;

				// get the rect for the details button 
				System.Drawing.Rectangle detailsButtonRect = new System.Drawing.Rectangle(
					rect.Right - detailsButtonWidth,
					rect.Top,
					detailsButtonWidth,
					rect.Height );

				// shrink the button rect to the left of the details button rect
				rect.Width -= detailsButtonWidth;

				// create the split button dropdown element
				SplitButtonDropDownUIElement dropDownArrowButtonElement = this.DropDownElement;
				dropDownArrowButtonElement.Rect = detailsButtonRect;

				switch (splitButton.ButtonStyleResolved)
				{
					case UIElementButtonStyle.Button3D:
					case UIElementButtonStyle.ButtonSoft:
					case UIElementButtonStyle.WindowsXPCommandButton:
					case UIElementButtonStyle.Office2003ToolbarButton:
					case UIElementButtonStyle.Office2007RibbonButton:

						// Remove left border
						//
						dropDownArrowButtonElement.BorderSides = Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom | Border3DSide.Middle;

						break;

					default:

						dropDownArrowButtonElement.BorderSides = Border3DSide.All;
						break;
				}

				dropDownArrowButtonElement.HotTracking = splitButton.UseHotTrackingResolved;
				this.ChildElements.Add(dropDownArrowButtonElement);
			}

			SplitButtonUIElement splitButtonElement = this.SplitButtonElement;
			splitButtonElement.HotTracking = splitButton.UseHotTrackingResolved;
			splitButtonElement.DirtyChildElements(false);

			splitButtonElement.Rect = new Rectangle(
				rect.X,
				rect.Y,
				rect.Width,
				rect.Height );

			this.ChildElements.Add(splitButtonElement);
		}

		internal UIElementButtonState GetDropDownButtonState(UIElementButtonState baseState)
		{
			UIElementButtonState state = baseState;

			if (this.SplitButton.IsDesignMode)
			{
				state |= UIElementButtonState.Selected;
				state &= ~UIElementButtonState.Emphasized;
			}
			else if (this.SplitButton.IsDroppedDown)
			{
				state |= UIElementButtonState.Selected | UIElementButtonState.Emphasized;
			}
			else
			{
				UIElementButtonState primaryState = this.SplitButtonElement.ButtonState;

				// Track the hot tracking states of the primary button for the drop down button.
				//
				primaryState &= UIElementButtonState.Selected | UIElementButtonState.Emphasized;
				state |= primaryState;
			}

			return state;
		}

		internal UIElementButtonState GetPrimaryButtonState(UIElementButtonState baseState)
		{
			UIElementButtonState state = baseState;

			if (this.SplitButton.IsDesignMode)
			{
				state |= UIElementButtonState.Selected;
				state &= ~UIElementButtonState.Emphasized;
			}
			else
			{
				UltraDropDownButton splitButton = this.SplitButton;

				if (splitButton.IsDroppedDown)
				{
					if (splitButton.HasSplitDropDownButton == false)
						state |= UIElementButtonState.Selected | UIElementButtonState.Emphasized;
					else
					{
						state |= UIElementButtonState.Selected;
						state &= ~UIElementButtonState.Emphasized;
					}
				}
				else if (splitButton.HasSplitDropDownButton)
				{
					UIElementButtonState dropDownButtonElementState = this.DropDownElement.ButtonState;

					if ((dropDownButtonElementState & (UIElementButtonState.Selected | UIElementButtonState.Emphasized)) != 0)
					{
						state |= UIElementButtonState.Selected;
					}
				}
			}

			return state;
		}


		internal void NotifyButtonStateChanged(ButtonUIElementBase buttonElement)
		{
			this.DirtyChildElements(true);
		}

		/// <summary>
		/// Called when the MouseDown event occurred, but before the ClickableElement processes it.
		/// </summary>
		/// <param name="msgInfo">The mouse message</param>
		/// <returns>true if the element's MouseDown processesing should be canceled</returns>
		protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			UltraDropDownButton controlDropDownButton = this.Control as UltraDropDownButton;
			
			if (controlDropDownButton.IsDroppedDown)
			{
				controlDropDownButton.CloseUp();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Draws the background color of the element. Overrides UIElement.DrawBacColor because we do not want to draw backcolor.
		/// </summary>
		/// <param name="drawParams">ref, Describes the current draw operation; see <see cref="UIElementDrawParams"/>.
		/// May have the InvalidRect property reset by the method, if the method determines that it is drawing a larger area. E.g. if it is drawing a butting with a 3d border.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}		
	}


	/// <summary>
	/// A class that encapsulates the appearance of the drop-down button which appears on a split button.
	/// </summary>
	public class SplitButtonDropDownUIElement : ButtonUIElementBase
	{
		private System.Windows.Forms.AccessibleObject accessibleObject;
		private Border3DSide sides = Border3DSide.All;

		/// <summary>
		/// Initializes a new instance of the <see cref="SplitButtonDropDownUIElement"/> class.
		/// </summary>
		/// <param name="parent">Parent element this <see cref="UIElement"/> belongs to</param>
		public SplitButtonDropDownUIElement(DropDownButtonControlUIElement parent)
			: base(parent)
		{
		}

		/// <summary>
		/// Determines the appearance of the button.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.SplitButton.ButtonStyleResolved;
			}
		}

		private UltraDropDownButton SplitButton
		{
			get
			{
				return this.Control as UltraDropDownButton;
			}
		}

		private UIElementButtonState ButtonDisplayState
		{
			get
			{
				DropDownButtonControlUIElement parentElement = this.ControlElement as DropDownButtonControlUIElement;

				if (parentElement == null)
					return this.ButtonState;

				return parentElement.GetDropDownButtonState(this.ButtonState);
			}
		}

		/// <summary>
		/// Determines which borders to draw.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get { return this.sides; }
			set { this.sides = value; }
		}

		/// <summary>
		/// Specifies the default backgrounds color of the element based upon the group and subgroup the element is a part of
		/// </summary>
		protected override System.Drawing.Color DefaultBackColor
		{
			// this is meaningless for XP buttons so just return the control's fill color
			get
			{
				return this.SplitButton.BackColor;
			}
		}

		/// <summary>
		/// Specifies the default foreground color of the element based upon the group and subgroup the element is a part of
		/// </summary>
		protected override Color DefaultForeColor
		{
			get
			{
				return this.SplitButton.ForeColor;
			}
		}

		/// <summary>
		/// Gets the associated <see cref="UIRole"/>.
		/// </summary>
		public override AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole(this.SplitButton, StyleUtils.Role.UltraDropDownButtonSplitButton);
			}
		}

		/// <summary>
		/// Draws the border indicators for the element.
		/// </summary>
		/// <param name="drawParams">Describes the current draw operation; see <see cref="UIElementDrawParams"/>.</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			drawParams.DrawButtonBorders(
				this.ButtonStyle,
				this.ButtonDisplayState,
				this.BorderSides,
				this.Rect,
				drawParams.InvalidRect,
				base.IsDefaultButton);
		}

		/// <summary>
		/// Determines if the buttons background is drawn by the XPthemes manager or not.
		/// </summary>
		/// <param name="drawParams">Describes the current draw operation; see <see cref="UIElementDrawParams"/>.</param>
		/// <returns>Returns true if the theme element drew the background or false otherwise.</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			return XPThemes.ToolBar.DrawToolbarButton(true, true, this.ButtonDisplayState, ref drawParams,
				this.Rect, drawParams.InvalidRect);
		}

		/// <summary>
		/// Draws the arrow for the element.
		/// </summary>
		/// <param name="drawParams">Describes the current draw operation; see <see cref="UIElementDrawParams"/>.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Size offset = DrawCache.GetButtonImageOffset(this.ButtonDisplayState, this.ButtonStyle, this.ButtonType);
			bool mirrorArrow = false;
			bool rotateArrow = false;

			drawParams.DrawArrowIndicator(ScrollButton.Down, this.Rect, this.Rect.Size,
				offset, mirrorArrow, rotateArrow, false);

		}

		/// <summary>
		/// Called after the state of the button has changed.
		/// </summary>
		protected override void OnButtonStateChange()
		{
			base.OnButtonStateChange();

			DropDownButtonControlUIElement parentElement = this.ControlElement as DropDownButtonControlUIElement;

			if (parentElement != null)
				parentElement.NotifyButtonStateChanged(this);
		}

		/// <summary>
		/// Called when the associated control receives the focus.
		/// </summary>
		/// <param name="controlElement">Ref - The <see cref="ControlUIElementBase"/> that we be increased by one in size</param>
		protected override void OnControlFocus(ref ControlUIElementBase controlElement)
		{
		}

		/// <summary>
		/// Called when the MouseDown event occurs and the mouse is over the element, but before ClickableElement.OnMouseDown has been called.
		/// </summary>
		/// <param name="e">Provides data for the MouseDown event</param>
		/// <param name="adjustableArea">Specifies whether the mouse is over a UISplitter.</param>
		/// <param name="captureMouseForElement">Ref - If the element needs to perform mouse capturing this should be set to a <see cref="UIElement"/> to receive the captured events. Note: Only the main UIElement should be returned due to a bug in the .Net Framework.</param>
		/// <returns>The base [ClickableUIElement] return value</returns>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			bool retVal = base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			if (captureMouseForElement == this)
			{
				// we don't want to actually capture the mouse and support Keyboard selection so set this to null.
				captureMouseForElement = null;
			}

			if (this.CanClickButton && e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// This should raise an event.
				//
				this.SplitButton.DropDown();

				// make sure the button calls reset so that it'll stop drawing like its pressed.
				this.ResetButtonState();
			}

			return retVal;
		}

		/// <summary>
		/// Intializes an AppearanceData structure based upon the property settings of the UI element
		/// </summary>
		/// <param name="appearance">An AppearanceData struture that needs to be initialized</param>
		/// <param name="requestedProps">An AppearancePropFlags enum that indicates which structure members should be initialized</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UIElementButtonState saveState = this.buttonStateValue;

			try
			{
				this.buttonStateValue = this.ButtonDisplayState;

				this.SplitButton.ResolveAppearanceHelper(this.ButtonState, ref appearance, ref requestedProps, this.UIRole);

				base.InitAppearance(ref appearance, ref requestedProps);
			}
			finally
			{
				this.buttonStateValue = saveState;
			}
		}

		#region IAccessible Support

		/// <summary>
		/// Returns true since this element supports an accessibility object.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Creates a new instance of the <see cref="UIElementAccessibleObject"/>
		/// </summary>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				if (this.accessibleObject == null)
				{
					UltraDropDownButton button = this.Control as UltraDropDownButton;

					if (button != null)
						this.accessibleObject = button.CreateAccessibilityInstance(this);
				}

				return this.accessibleObject;
			}
		}



		/// <summary>
		/// The accessible object for a <see cref="SplitButtonDropDownUIElement"/>.
		/// </summary>
		public class SplitButtonDropDownUIElementAccessibleObject : UIElementAccessibleObject
		{
			SplitButtonDropDownUIElement splitButtonDropDownUIElement;

			/// <summary>
			/// Intializes an instance of the <see cref="SplitButtonDropDownUIElementAccessibleObject"/> class.
			/// </summary>
			/// <param name="splitButtonDropDownUIElement"></param>
			public SplitButtonDropDownUIElementAccessibleObject(SplitButtonDropDownUIElement splitButtonDropDownUIElement)
				: base(splitButtonDropDownUIElement, AccessibleRole.PushButton, "Drop down")
			{
				if (splitButtonDropDownUIElement == null)
					throw new ArgumentNullException("splitButtonDropDownUIElement");

				this.splitButtonDropDownUIElement = splitButtonDropDownUIElement;
			}

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir"></param>
			/// <returns></returns>
			public override System.Windows.Forms.AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
			{
				AccessibleNavigation result = navdir;

				//Change navigation direction to give us a "shortcut"
				if (navdir == AccessibleNavigation.Previous)
				{
					result = AccessibleNavigation.Left;
				}

				return base.Navigate(result);
			}

			/// <summary>
			/// Returns the state of the accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates returnState = AccessibleStates.None;
					UltraDropDownButton button = this.splitButtonDropDownUIElement.Control as UltraDropDownButton;

					if (button == null)
						return returnState;

					if (!button.Enabled)
						returnState |= AccessibleStates.Unavailable;
					else if (!button.Visible)
						returnState |= AccessibleStates.Invisible;

					if (this.Bounds.IsEmpty)
						returnState |= AccessibleStates.Offscreen;

					return returnState;
				}
			}
		}

		#endregion //IAccessible Support
	}
}
