using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Enumeration for specifying the way the data in a checked list box are checked.
	/// </summary>
	/// <remarks>
	/// <p class="body">This enum is used with the <see cref="EditorCheckedListSettings.CheckBoxStyle">EditorCheckedListSettings.CheckBoxStyle</see> property.</p>
	/// </remarks>
	/// <seealso cref="EditorCheckedListSettings.CheckBoxStyle"/>
	public enum CheckStyle
	{
		/// <summary>
		/// No selection support.
		/// </summary>
		None		= 0,
		
		/// <summary>
		/// Selection support in a check box with the Checked property.
		/// </summary>
		CheckBox	= 1,

		/// <summary>
		/// Selection support with a CheckBox with the Checked and Indeterminate properties.
		/// </summary>
		TriState	= 2,
	}
}
