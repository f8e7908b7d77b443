using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Enumeration used to specify how a button is displayed within a container element
	/// </summary>
	/// <remarks>
	/// <p class="body">This enum is used with the <see cref="EditorButton.DisplayStyle">EditorButton.DisplayStyle</see> property.</p>
	/// </remarks>
	public enum ButtonDisplayStyle
	{
		/// <summary>
		/// Button is never displayed
		/// </summary>
		Never = 0,

		/// <summary>
		/// Button is always displayed
		/// </summary>
		Always = 1,

		/// <summary>
		/// Button is only displayed when the mouse is entered
		/// </summary>
		OnMouseEnter = 2,

		/// <summary>
		/// The owner's default for the button: a drop down button is always displayed, a spin button never
		/// </summary>
		Default = 3
	}
}
