using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using EmbeddableUIElementBase = Infragistics.Win.EmbeddableUIElementBase;
using UIElement = Infragistics.Win.UIElement;
using Infragistics.Win;







namespace Infragistics.Win
{
	/// <summary>
	/// UIElement that represents the dropdown button that will be displayed
	/// by some embeddable editors(<see cref="ComboBoxEditorBase"/>) that can have dropdown list or something similar associated with the editor.
	/// </summary>
	/// <seealso cref="ComboBoxEditorBase"/>
	public class DropDownButtonUIElement : ButtonUIElementBase
	{
		private UIRoleCache roleCache;

		/// <summary>
		/// Initializes a new <see cref="DropDownButtonUIElement"/>.
		/// </summary>
		/// <param name="parent">Parent element for this element.</param>
		/// <seealso cref="DropDownButtonUIElement"/>
		public DropDownButtonUIElement(UIElement parent)
			:
			base(parent) { }

		/// <summary>
		/// Simulate pressing the button.
		/// </summary>
		public void DrawPressedButton()
		{
			this.buttonStateValue = UIElementButtonState.MouseDownAndOver;
			this.DirtyChildElements(true);
			System.Threading.Thread.Sleep( 50 );
			this.ResetButtonState();
		}

		/// <summary>
		/// Draws the focus rectangle.
		/// </summary>
		/// <param name="drawParams">An object encpsulating information about how the element should be drawn.</param>
		protected override void DrawFocus(ref UIElementDrawParams drawParams)
		{
		}


		/// <summary>
		/// Called when the left mouse button is pressed and this element is under the mouse cursor.
		/// </summary>
		/// <param name="e">Mouse position and event data.</param>
		/// <param name="adjustableArea">Indicates whether the mouse click occurred over some area on the element where an adjust operation may be performed</param>
		/// <param name="captureMouseForElement">A UIElement can be returned to indicate which element should have mouse capture. This allows elements to intercept all mouse input until the mouse button is released or the control loses mouse capture for another reason.</param>
		/// <returns>A boolean value indicating whether the mouse event has been processed, if True is returned then no further processing will occur for the event</returns>
		protected internal override bool OnMouseDown ( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( false == this.CanClickButton )
				return false;

			if ( e.Button == MouseButtons.Left )
			{			
				ControlUIElementBase controlElement = this.ControlElement;

				if (controlElement == null || controlElement.Control == null)
					return false;

				// Tell the control that it the user has clicked on it and that it should take focus.
				if (controlElement.Control.CanSelect)
				{
					try
					{
						if ( DisposableObject.HasSamePublicKey(controlElement.Control.GetType()) )
						{
							Utilities.FocusControl(controlElement.Control);
						}
						else
						{
							try
							{
								controlElement.Control.Focus();
							}
							catch
							{
								// Ignore it
							}
						}
					}
					catch
					{
						// Ignore it
					}
				}

				this.FireClickEvent();

				return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
			}

			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}

		/// <summary>
		/// Draws all the content besides border and background.
		/// </summary>
		/// <param name="drawParams">An object encpsulating information about how the element should be drawn.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle buttonRect = this.Rect;

			drawParams.DrawArrowIndicator( ScrollButton.Down, buttonRect, buttonRect.Size, this.ButtonState, this.ButtonStyle, this.ButtonType, true, false);
		}

		/// <summary>
		/// Method that draws the element using the Themes API.
		/// </summary>
		/// <param name="drawParams">An object encpsulating information about how the element should be drawn.</param>
		/// <returns>True if the element was drawn; False if not.</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			return XPThemes.ComboBox.DrawComboButton(ref drawParams, this.Rect, drawParams.InvalidRect, this.ButtonState);
		}

		/// <summary>
		/// Returns the UIRole object associated with this element. May be null.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This property can be used to change the appearance of this element. The sub-class must override the CreateUIrole
		/// method to create an instance of a UIRole specific to this element.
		/// </para>
		/// </remarks>
		public override UIRole UIRole
		{
			get
			{
				if (this.roleCache.IsEmpty)
					this.roleCache = new UIRoleCache(this, "DropDownButton");

				return this.roleCache.Role;
			}
		}
	}
}
