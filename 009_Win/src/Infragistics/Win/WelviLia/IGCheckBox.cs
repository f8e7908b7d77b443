/*
 * Toolbox-hidden CheckBox that ignores its mnemonic key while it cannot be selected.
 */
using System.Windows.Forms;
using System.Security.Permissions;
using System.ComponentModel;

namespace Infragistics.Win.WelviLia
{
    [ToolboxItem(false)]
    public class IGCheckBox : System.Windows.Forms.CheckBox
    {
		/// <summary>
		/// The link demand requires the immediate caller to hold UI permission over all windows.
		/// </summary>
		[UIPermission(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]
		protected override bool ProcessMnemonic(char ch)
		{
			if (this.CanSelect == false)
				return false;

			return base.ProcessMnemonic (ch); 
		}
	}
}
