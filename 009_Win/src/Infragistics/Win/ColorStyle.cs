using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Enumeration for specifying the aim of the ColorBox; editing the BackColor or the ForeColor of an element like Appearance.
	/// </summary>
	/// <remarks>
	/// <p class="body">The default value of <see cref="CustomColorBoxPopupSettings.ColorStyle">CustomColorBoxPopupSettings.ColorStyle</see> is <b>SystemColors.</b></p>
	/// </remarks>
	public enum ColorStyle
	{
		/// <summary>
		/// Color values are the Internet standard 140-color palette colors or the 216-safe palette colors. 
		/// </summary>
		WebColors = 1,

		/// <summary>
		/// Color values are system color literals.
		/// </summary>
		SystemColors = 2,
	}
}
