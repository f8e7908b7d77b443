using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win
{
	#region ThemedSpinButton Class

	/// <summary>
	/// A class which represents themed Spin Button and its methods for drawing its various parts.
	/// </summary>
	public class ThemedSpinButton : ThemeItemBase
	{
		internal ThemedSpinButton( ) : base( "SPIN" ) { }

		/// <summary>
		/// Returns false if themes are not supported or the item does not have any part in the theme
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This method will return false if XPThemes.AreThemesSupported returns false or the 
		/// theme does not define parts for this item.
		/// </para>
		/// </remarks>
		/// <param name="direction"></param>
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		/// <param name="buttonState"></param>
		public bool DrawSpinButton( ScrollButton direction,
			ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, ButtonState buttonState)
		{
            UIElementButtonState winButtonState = XPThemes.ElementButtonStateFromButtonState(buttonState);

            return this.DrawSpinButton(direction, ref drawParams, rect, clipRect, winButtonState);
		}

		/// <summary>
		/// Returns false if themes are not supported or the item does not have any part in the theme
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This method will return false if XPThemes.AreThemesSupported returns false or the 
		/// theme does not define parts for this item.
		/// </para>
		/// </remarks>
		/// <param name="direction"></param>
		/// <param name="drawParams"></param>
		/// <param name="rect"></param>
		/// <param name="clipRect"></param>
		/// <param name="buttonState"></param>
		public bool DrawSpinButton( ScrollButton direction,
			ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect,
			UIElementButtonState buttonState)
		{
			int partId = 0;
			int stateId;

			switch (direction)
			{
				case ScrollButton.Up:
					partId = 1; // SPNP_UP
					break;
				case ScrollButton.Down:
					partId = 2; // SPNP_DOWN
					break;
				case ScrollButton.Left:
					partId = 4; // SPNP_DOWNHORZ
					break;
				case ScrollButton.Right:
					partId = 3; // SPNP_UPHORZ
					break;
			}

			stateId = 0;

			if ((buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
				stateId = 4; // UPS_DISABLED
			else if ((buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
				stateId = 3; // UPS_PRESSED
			else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
				stateId = 2; // UPS_HOT
			else
				stateId = 1; // UPS_NORMAL

			return this.DrawThemeBackground(
				ref drawParams, partId, stateId, rect, clipRect);
		}
	}
	#endregion // ThemedSpinButton Class
}
