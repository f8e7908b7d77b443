// QatContextMenuToolsDialog: the design-time dialog of the quick access toolbar's ContextMenuToolsEditor; it lists
// the root tools of the toolbars manager and keeps the quick access toolbar's ContextMenuTools holding the checked
// ones (the editor restores the old tools when the dialog is cancelled). Written from its caller.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A form whose check list edits the quick access toolbar's ContextMenuTools directly, one box
	/// at a time. The collection already holds the checked keys when OK or Cancel closes the form,
	/// and nothing more is applied on close.
	/// </summary>
	internal class QatContextMenuToolsDialog : Form
	{
		/// <summary>
		/// This is the live collection read in the constructor, not a copy. OnItemCheck adds to it
		/// and removes from it, so each edit takes effect at once.
		/// </summary>
		private ToolsCollection contextMenuTools;
		private CheckedListBox toolsList;

		internal QatContextMenuToolsDialog( UltraToolbarsManager manager )
		{
			this.contextMenuTools = manager.Ribbon.QuickAccessToolbar.ContextMenuTools;

			this.Text = SR.GetString( "QatContextMenuToolsDialogCaption" );
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size( 300, 320 );
			this.ShowInTaskbar = false;

			Button okButton = new Button();
			okButton.Text = SR.GetString( "OK" );
			okButton.DialogResult = DialogResult.OK;
			okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			okButton.SetBounds( 130, 288, 75, 23 );

			Button cancelButton = new Button();
			cancelButton.Text = SR.GetString( "Cancel" );
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelButton.SetBounds( 215, 288, 75, 23 );

			this.toolsList = new CheckedListBox();
			this.toolsList.CheckOnClick = true;
			this.toolsList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.toolsList.SetBounds( 8, 8, 284, 272 );

			// Each root tool key is listed once and starts checked if the collection already holds
			// that key.
			foreach ( ToolBase tool in manager.Tools )
				this.toolsList.Items.Add( tool.Key, this.contextMenuTools.Exists( tool.Key ) );

			// The handler is attached only after the list is filled, so setting the initial check
			// states does not call OnItemCheck.
			this.toolsList.ItemCheck += new ItemCheckEventHandler( this.OnItemCheck );

			// The buttons set DialogResult and are also the Accept and Cancel buttons. Enter,
			// Escape or a click therefore closes a dialog shown with ShowDialog.
			this.Controls.AddRange( new Control[] { this.toolsList, okButton, cancelButton } );
			this.AcceptButton = okButton;
			this.CancelButton = cancelButton;
		}

		/// <summary>
		/// ItemCheck is raised before the box changes, so the method goes by e.NewValue rather than
		/// the list's checked items. The Exists checks mean a key is never added twice and never
		/// removed when absent. For example, unchecking "Bold" removes the tool keyed "Bold" only
		/// if the collection holds it.
		/// </summary>
		private void OnItemCheck( object sender, ItemCheckEventArgs e )
		{
			// The cast holds because the constructor adds only tool keys, which are strings.
			string key = (string)this.toolsList.Items[e.Index];

			if ( e.NewValue == CheckState.Checked )
			{
				if ( !this.contextMenuTools.Exists( key ) )
					this.contextMenuTools.AddTool( key );
			}
			else if ( this.contextMenuTools.Exists( key ) )
			{
				// Remove takes the tool instance, so the tool is first looked up by its key.
				this.contextMenuTools.Remove( this.contextMenuTools[key] );
			}
		}
	}
}
