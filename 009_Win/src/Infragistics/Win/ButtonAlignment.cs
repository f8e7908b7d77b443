using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Enumeration used to specify where a popup element should be aligned on a button element
	/// </summary>
	public enum ButtonAlignment
	{
		/// <summary>
		/// Aligns the element to the right side of the button
		/// </summary>
		Right = 0,

		/// <summary>
		/// Aligns the element to the left side of the button
		/// </summary>
		Left = 1,

		/// <summary>
		/// The owner's default alignment: the element is aligned to the right side of the button
		/// </summary>
		Default = 2
	}
}
