// GalleryToolItemGroupKeysCollectionEditorForm: the design-time dialog of GalleryToolItemGroupKeysCollectionUITypeEditor; it
// lists the item groups of the gallery and keeps the edited collection holding the checked ones (the editor restores the
// old keys when the dialog is cancelled). Written from its caller.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Shows a dialog with one checkbox per item group key of the collection's gallery tool,
	/// checked when the collection already holds that key. Each check or uncheck changes the
	/// collection at once through OnItemCheck, so edits happen live rather than on OK; the OK and
	/// Cancel buttons only set the dialog result. When the collection has no gallery tool, the list
	/// stays empty.
	/// </summary>
	internal class GalleryToolItemGroupKeysCollectionEditorForm : Form
	{
		private GalleryToolItemGroupKeysCollection collection;
		private CheckedListBox itemsList;

		internal GalleryToolItemGroupKeysCollectionEditorForm( GalleryToolItemGroupKeysCollection collection )
		{
			this.collection = collection;

			this.Text = SR.GetString( "GalleryToolItemGroupKeysCollectionEditorCaption" );
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size( 300, 320 );
			this.ShowInTaskbar = false;

			Button okButton = new Button();
			okButton.Text = SR.GetString( "OK" );
			okButton.DialogResult = DialogResult.OK;
			// Anchoring both buttons to the bottom-right keeps them in that corner when the
			// sizable window is resized.
			okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			okButton.SetBounds( 130, 288, 75, 23 );

			Button cancelButton = new Button();
			cancelButton.Text = SR.GetString( "Cancel" );
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelButton.SetBounds( 215, 288, 75, 23 );

			this.itemsList = new CheckedListBox();
			this.itemsList.CheckOnClick = true;
			this.itemsList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.itemsList.SetBounds( 8, 8, 284, 272 );

			PopupGalleryTool gallery = collection.GalleryTool;
			if ( null != gallery )
			{
				foreach ( GalleryToolItemGroup group in gallery.Groups )
					this.itemsList.Items.Add( group.Key, collection.Exists( group.Key ) );
			}

			// The handler is attached only after the list is filled, so it reacts just to the
			// user's changes.
			this.itemsList.ItemCheck += new ItemCheckEventHandler( this.OnItemCheck );

			this.Controls.AddRange( new Control[] { this.itemsList, okButton, cancelButton } );
			this.AcceptButton = okButton;
			this.CancelButton = cancelButton;
		}

		private void OnItemCheck( object sender, ItemCheckEventArgs e )
		{
			// Items are the group key strings added in the constructor, so this cast holds.
			string key = (string)this.itemsList.Items[e.Index];

			// ItemCheck is raised before the check state changes, so NewValue gives the state
			// being set. The Exists checks keep Add from duplicating a key and Remove from running
			// on a key that is absent.
			if ( e.NewValue == CheckState.Checked )
			{
				if ( !this.collection.Exists( key ) )
					this.collection.Add( key );
			}
			else if ( this.collection.Exists( key ) )
			{
				this.collection.Remove( key );
			}
		}
	}
}
