using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Enumeration for specifying how button images get disabled.
	/// </summary>
	public enum ButtonDrawMode
	{
		/// <summary>
		/// Uses the Standard draw mode to disable button's images
		/// </summary>
		Default = 0,

		/// <summary>
		/// The image is disabled by setting its contrast to 0% and its brightness to +50%
		/// </summary>
		Standard = 1,

		/// <summary>
		/// The image is disabled by drawing two copies of the image, one highlighted and one shadowed
		/// </summary>
		Office2003 = 2,
	}
}
