using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Interface implemented by the <see cref="UltraFormManager"/> designer.
	/// </summary>
	public interface IFormManagerDesigner
	{
		/// <summary>
		/// Displays a message box to the user indicating that a control needs to be nudged.
		/// </summary>
		/// <param name="containerControl">The control whose children should be checked to determine 
		/// which has its <see cref="Control.Dock"/> property set to <see cref="DockStyle.Fill"/></param>
		void CheckForFillControl( Control containerControl );
	}
}
