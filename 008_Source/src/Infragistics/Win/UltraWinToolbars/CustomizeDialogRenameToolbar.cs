/*
 * Shows a dialog where the user can change a toolbar's Text. The constructor loads localized
 * captions and accessible names. The Load handler fills the text box with the toolbar's current
 * Text, and the OK handler writes the edited text back. If that assignment throws, the dialog
 * stays open and shows an error box. The OK button is disabled while the text box is empty, and
 * the IOwnedForm owner is the manager's first dock area.
 */
using System;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Dialog used to rename a toolbar.
	/// </summary>
	public partial class CustomizeDialogRenameToolbar : Infragistics.Win.AppStyling.AppStyledDialogBase, Infragistics.Win.IOwnedForm
	{ 
		private UltraToolbarsManager toolbarsManager;
		private UltraToolbar toolbar;

		internal CustomizeDialogRenameToolbar( UltraToolbarsManager toolbarsManager, UltraToolbar toolbar )
		{
			InitializeComponent();
			this.InitializeDialogStrings();

			this.toolbarsManager = toolbarsManager;
			this.toolbar = toolbar;

			// These settings end with a fixed dialog border, a control box, and no maximize or
			// minimize buttons.
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}

		private void InitializeDialogStrings()
		{
			this.label1.Text = SR.GetString( "CustomDlgRenameToolBarTBName" );
			this.cmdOK.Text = SR.GetString( "CustomDlgNewToolBarTBOK" );
			this.cmdCancel.Text = SR.GetString( "CustomDlgNewToolBarCancel" );
			this.Text = SR.GetString( "CustomDlgRenameToolBarTitle" );

			this.AccessibleName = this.Text;
			this.AccessibleDescription = SR.GetString( "CustomDlgRenameToolBar_AccessibleDescription" );

			this.txtToolbarName.AccessibleName = this.label1.Text;
			this.cmdOK.AccessibleName = this.cmdOK.Text;
			this.cmdCancel.AccessibleName = this.cmdCancel.Text;
		}

		private void CustomizeDialogRenameToolbar_Load(object sender, System.EventArgs e)
		{
			// The title set in InitializeDialogStrings is replaced here with another resource
			// string, but AccessibleName keeps the earlier title.
			this.Text = SR.GetString( "CustomizeRenameToolbarTitle" );
			this.txtToolbarName.Text = toolbar.Text;
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// When setting Text throws, the dialog neither closes nor sets DialogResult, so the
			// user can edit the name and press OK again; any exception type is caught.
			try
			{
				toolbar.Text = txtToolbarName.Text;
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch
			{
				string msg = SR.GetString( "CustomizeRenameToolbarError", txtToolbarName.Text );
				UltraMessageBoxManager.Show( this, msg, SR.GetString( "CustomizeRenameToolbarErrorTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
			}
		}

		private void txtToolbarName_TextChanged(object sender, System.EventArgs e)
		{
			// An empty name disables OK, so the button cannot submit an empty string.
			this.cmdOK.Enabled = txtToolbarName.Text.Length > 0;
		}

		Control IOwnedForm.Owner 
		{
			get
			{
				// Returns null when there is no manager or it has no dock areas; otherwise it
				// returns the first dock area.
				if (this.toolbarsManager == null)
					return null;

				Control[] dockAreas = this.toolbarsManager.GetDockAreas();
				if (dockAreas.Length < 1)
					return null;

				return dockAreas[0];
			}
		}
	}
}
