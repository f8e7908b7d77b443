using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region ThemedComboBox class

	/// <summary>
	/// A class which represents themed COMBOBOX and its methods for drawing its various parts.
	/// </summary>
	public class ThemedComboBox : ThemeItemBase
	{
		internal ThemedComboBox( ) : base( "COMBOBOX" ) { }

		/// <summary>
		/// An area around the combo box field and the button. May or may not have any visual data.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		/// <param name="buttonState"></param>
		public bool DrawComboButton(ref UIElementDrawParams drawParams, 
			Rectangle rect, Rectangle clipRect, ButtonState buttonState)
		{
            UIElementButtonState winButtonState = XPThemes.ElementButtonStateFromButtonState(buttonState);

			return this.DrawComboButton(ref drawParams, 
				rect, clipRect, winButtonState);
		}

		/// <summary>
		/// An area around the combo box field and the button.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		/// <param name="buttonState"></param>
		public bool DrawComboButton(ref UIElementDrawParams drawParams, 
			Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState)
		{
			int partId = 1; // CP_DROPDOWNBUTTON
			int stateId = 0;

			if ((buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
				stateId = 4; // CBXS_DISABLED
			else if ((buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
				stateId = 3; // CBXS_PRESSED
			else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
				stateId = 2; // CBXS_HOT
			else
				stateId = 1; // CBXS_NORMAL

			return this.DrawThemeBackground(
				ref drawParams, partId, stateId, rect, clipRect);
		}

	}
	#endregion // ThemedComboBox class
}
