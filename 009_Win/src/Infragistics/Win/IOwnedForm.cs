using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// This interface is used by controls that are implemented by forms by calling ShowDialog such as the <see cref="UltraWinColorPickerEditor"/>.
	/// </summary>
	/// <seealso cref="UltraWinColorPickerEditor"/>
	public interface IOwnedForm
	{
		/// <summary>
		/// The control that owns the form.
		/// </summary>
		Control Owner { get; }
	}
}
