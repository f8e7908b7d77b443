using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.Layout;

namespace Infragistics.Win
{
	/// <summary>
	/// Button user interface element. The button element can contain embedded image and text elements
	/// and it will invoke the click event when clicked.
	/// </summary>
	public class ButtonUIElement : ButtonWithTextUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ButtonUIElement"/>
		/// </summary>
		/// <param name="parent">The parent ui element.</param>
		public ButtonUIElement(UIElement parent) : base (parent) {}

		#endregion Constructor

		#region base class overrides

		/// <summary>
		/// Determines whether any part of the button should be invalidated based on state changes.
		/// </summary>
		protected override void InvalidateBtnStateArea()
		{
			// Mark the child elements dirty to force the text rect to be recalculated.
			this.DirtyChildElements( true );
		}

		#endregion base class overrides		

		#region Base Class Overrides

		#region TextRect

		/// <summary>
		/// Calculates the rect available for the button text.
		/// </summary>
		public override System.Drawing.Rectangle TextRect
		{
			get
			{
				UIElementButtonStyle buttonStyle = DrawUtility.AdjustedButtonStyle( this.ButtonStyle, this );

				Size buttonAppearanceOffset = DrawCache.GetButtonTextOffset(this.ButtonState, buttonStyle, this.ButtonType);

				Rectangle returnVal = this.RectInsideButtonBorders;

				returnVal.Offset( buttonAppearanceOffset.Width, buttonAppearanceOffset.Height );

				return returnVal;
			}
		}
		#endregion TextRect

		#endregion Base Class Overrides
	}
}
