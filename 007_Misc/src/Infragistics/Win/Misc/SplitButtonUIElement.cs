using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	using System.Drawing.Text;
	using Infragistics.Win;

	/// <summary>
	/// An element that encapsulates the appearance of a button appearing on a <see cref="UltraDropDownButton"/>
	/// </summary>
	public class SplitButtonUIElement : ButtonUIElementBase
	{
		private ImageAndTextUIElementEx imageAndTextElement = null;
		private System.Windows.Forms.AccessibleObject accessibleObject;

		/// <summary>
		/// Initializes a new instance of the <see cref="SplitButtonUIElement"/> class.
		/// </summary>
		/// <param name="parent">Parent element this <see cref="UIElement"/> belongs to</param>
		public SplitButtonUIElement( DropDownButtonControlUIElement parent )
			: base( parent )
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

				if ( parentElement == null )
					return this.ButtonState;

				return parentElement.GetPrimaryButtonState(this.ButtonState);
			}
		}

		/// <summary>
		/// The element responsible for displaying the label text and image
		/// </summary>
		public ImageAndTextUIElementEx ImageAndTextElement
		{
			get
			{
				if ( null == this.imageAndTextElement )
					this.imageAndTextElement = new ImageAndTextUIElementEx( this );

				return this.imageAndTextElement;
			}
		}

		/// <summary>
		/// Indicates if this element should draw the outer focus rectangle or not.
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				UltraDropDownButton button = this.SplitButton;

				if ( button != null )
				{
					return button.Focused && button.ShowFocusRect;
				}

				return base.DrawsFocusRect;
			}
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
				return StyleUtils.GetRole(this.SplitButton, StyleUtils.Role.UltraDropDownButtonMainButton);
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
			if ( this.SplitButton.HasSplitDropDownButton )
				return XPThemes.ToolBar.DrawToolbarButton( true, false, this.ButtonDisplayState, ref drawParams,
				this.Rect, drawParams.InvalidRect );
			else
			{
				if (XPThemes.ToolBar.DrawToolbarButton( false, true, this.ButtonDisplayState, ref drawParams,
					this.Rect, drawParams.InvalidRect ))
				{
					DrawForeground(ref drawParams);
					return true;
				}
				else
					return false;
			}

		}

		/// <summary>
		/// Called after the state of the button has changed.
		/// </summary>
		protected override void OnButtonStateChange()
		{
			base.OnButtonStateChange();

			DropDownButtonControlUIElement parentElement = this.ControlElement as DropDownButtonControlUIElement;

			if ( parentElement != null )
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
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			bool retVal = base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			// The return value should be based on the base and not on whether
			// we processed the click.
			//

			if (this.SplitButton.HasSplitDropDownButton == false)
			{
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

		/// <summary>
		/// Called when child elements should be positioned or when <see cref="UIElement.DirtyChildElements()"/> is called.
		/// </summary>
		protected override void PositionChildElements()
		{
			// remove any left over child elements since we are using explicit children
			this.ChildElements.Clear();

			// get the split button
			UltraDropDownButton splitButton = this.SplitButton;

			if ( null == splitButton ) 
				return;

			ImageAndTextUIElementEx imageAndTextElement = this.ImageAndTextElement;
			imageAndTextElement.Text = splitButton.Text;
			imageAndTextElement.DrawsImageBackground = false;
			imageAndTextElement.DrawsBackColor = false;
			imageAndTextElement.HotkeyPrefix = splitButton.HotkeyStyle;
			imageAndTextElement.UseTextPlacement = false;
			imageAndTextElement.WrapText = splitButton.WrapText;
			imageAndTextElement.MultiLine = true;	//buttons resolve the wraptext from the main control and should always be true(see line above)
			imageAndTextElement.ReserveShadowSpace = splitButton.ReserveImageShadowSpace;
			imageAndTextElement.ShadowImage = imageAndTextElement.ReserveShadowSpace && (this.ButtonDisplayState & (UIElementButtonState.Selected | UIElementButtonState.Emphasized)) == UIElementButtonState.Selected;
			imageAndTextElement.Padding = splitButton.Padding;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;

			this.InitAppearance(ref appearance, ref requestedProps);

			imageAndTextElement.ImageElement.ColorMaps = splitButton.GetImageColorMapTable(appearance.Image);
			imageAndTextElement.ImageHAlign = appearance.ImageHAlign;
			imageAndTextElement.ImageVAlign = appearance.ImageVAlign;
			imageAndTextElement.TextHAlign = appearance.TextHAlign;
			imageAndTextElement.TextVAlign = appearance.TextVAlign;

			imageAndTextElement.Image = appearance.GetImage(splitButton.ImageList);

			imageAndTextElement.ScaledImageSize = splitButton.GetImageSize(ref appearance);
			imageAndTextElement.ScaleImage = ScaleImage.Never;

			// get the rect inside our borders
			System.Drawing.Rectangle rect = this.RectInsideButtonBorders;
			
			// shrink to account for focus rect if necessary
			if ( splitButton.AcceptsFocus && splitButton.ShowFocusRect )
				rect.Inflate(-2, -2);


			// only shrink to make room for the arrow if there is no split button
			if ( !splitButton.HasSplitDropDownButton )
			{
				rect.Width -= 13;
			}
			

			imageAndTextElement.Rect = rect;
			this.ChildElements.Add(imageAndTextElement);
		}

		/// <summary>
		/// Draws the focus indicator for the element.
		/// </summary>
		/// <param name="drawParams">Describes the current draw operation; see <see cref="UIElementDrawParams"/>.</param>
		protected override void DrawFocus(ref UIElementDrawParams drawParams)
		{
			//We will use this region if set 

			if (this.ImageRegion != null && this.ImageRegion.Region != null)
			{
				base.DrawFocus(ref drawParams);
			}
			else
			{
				System.Drawing.Rectangle rect = this.RectInsideButtonBorders;

				rect.Inflate(-1, -1);

				drawParams.DrawFocusRectangle(rect);
			}

		}

		/// <summary>
		/// Called when the MouseUp event occurs and the left MouseButton was released and the element's <see cref="ClickableUIElement.CanClick"/> property is true.
		/// </summary>
		/// <param name="e">Provides data for the MouseUp event</param>
		/// <returns>The base [ClickableUIElement] return value</returns>
		protected override bool OnMouseUp(MouseEventArgs e)
		{
			bool mouseDownButtonArea = this.IsMouseDownAndOver;
			bool enabled = this.Enabled;

			bool retVal = base.OnMouseUp(e);

			if (enabled)
			{
				if (mouseDownButtonArea)
				{
					if (this.SplitButton.HasSplitDropDownButton)
					{
						this.SplitButton.InvokeClick();
						return true;
					}
				}
			}

			// do this here as the DoAction may have changed it
			this.DirtyChildElements();

			if (!enabled)
			{
				return retVal;
			}

			return true;
		}

		/// <summary>
		/// Resets the state of the button.
		/// </summary>
		public void Reset()
		{
			// this resets the Hot and Selected states
			this.ResetButtonState();
		}

		/// <summary>
		/// Draws the arrow for the element.
		/// </summary>
		/// <param name="drawParams">Describes the current draw operation; see <see cref="UIElementDrawParams"/>.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			System.Drawing.Rectangle rect = this.RectInsideButtonBorders;
			UltraDropDownButton splitButton = this.SplitButton;

			if (splitButton == null)
				return;

			// draw an arrow on the main part of the button only if there is no dropdown
			if (splitButton.HasSplitDropDownButton)
				return;

			if (splitButton.AcceptsFocus)
				rect.Inflate(-2, -2);

			rect.X = rect.Right - 13;
			rect.Width = 13;

			Size offset = DrawCache.GetButtonImageOffset(this.ButtonDisplayState, this.ButtonStyle, this.ButtonType);
			bool mirrorArrow = false;
			bool rotateArrow = false;

			drawParams.DrawArrowIndicator(ScrollButton.Down, rect, rect.Size,
				offset, mirrorArrow, rotateArrow, false);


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
		/// The accesible object for a <see cref="SplitButtonUIElement"/>.
		/// </summary>
		public class SplitButtonUIElementAccessibleObject : UIElementAccessibleObject  
		{
			SplitButtonUIElement splitButtonUIElement;

			/// <summary>
			/// Initializes a new instance of the <see cref="SplitButtonUIElementAccessibleObject"/> class.
			/// </summary>
			/// <param name="splitButtonUIElement"></param>
			public SplitButtonUIElementAccessibleObject(SplitButtonUIElement splitButtonUIElement)
				: base(splitButtonUIElement, AccessibleRole.PushButton)
			{
				if(splitButtonUIElement == null)
					throw new ArgumentNullException("splitButtonUIElement");

				this.splitButtonUIElement = splitButtonUIElement;
			}

			/// <summary>
			/// Returns the name of the object
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;
					if(name != null && name.Length > 0)
						return name;

					UltraDropDownButton button =splitButtonUIElement.Control as UltraDropDownButton;
					return button != null ? button.Text : null;
				}
				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir"></param>
			/// <returns></returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				AccessibleNavigation result = navdir;

				//Change navigation direction to give us a "shortcut"
				if (navdir == AccessibleNavigation.Next)
				{
					result = AccessibleNavigation.Right;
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
					UltraDropDownButton button = this.splitButtonUIElement.Control as UltraDropDownButton;

					if(button == null)
						return returnState;

					if(!button.Enabled)
						returnState |= AccessibleStates.Unavailable;
					else if(!button.Visible)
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
