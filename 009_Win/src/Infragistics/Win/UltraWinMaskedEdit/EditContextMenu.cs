using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Context menu used when drawing masked edit box.
	/// </summary>
	internal class EditContextMenu : ContextMenu
	{
		#region Member vars
		private System.Windows.Forms.MenuItem cutMenuItem;
		private System.Windows.Forms.MenuItem copyMenuItem;
		private System.Windows.Forms.MenuItem pasteMenuItem;
		private System.Windows.Forms.MenuItem selectAllMenuItem;
		private EditorWithMask maskedEdit;

		#endregion Member vars

		#region Constructor
		/// <summary>
		/// Constructor for the menu.  Initialize menu items to perform various
		/// edit functions.
		/// </summary>
		///<param name="maskedEdit">Reference to the masked edit control</param>
		internal EditContextMenu( EditorWithMask maskedEdit )
		{
			this.maskedEdit = maskedEdit;

			// cut option
			this.MenuItems.Add(this.cutMenuItem = new MenuItem(SR.GetString("EditContextMenuCut"), new System.EventHandler(CutEventHandler )));

			// copy option
			this.MenuItems.Add(this.copyMenuItem = new MenuItem(SR.GetString("EditContextMenuCopy"), new System.EventHandler(CopyEventHandler)));

			// paste option
			this.MenuItems.Add(this.pasteMenuItem = new	MenuItem(SR.GetString("EditContextMenuPaste"), new System.EventHandler(PasteEventHandler)));

			// seperator line
			this.MenuItems.Add("-");

			// select all option
			this.MenuItems.Add(this.selectAllMenuItem = new MenuItem(SR.GetString("EditContextMenuSelectAll"), new System.EventHandler(SelectAllEventHandler)));
		}
		#endregion Constructor

		#region Event handlers
		/// <summary>
		/// Calls the cut method for the masked edit control.
		/// </summary>
		///<param name="sender">Object the caused the event</param>
		///<param name="e">EventArgs object</param>
		private void CutEventHandler( object sender, System.EventArgs e )
		{
			this.MaskedEdit.ContextMenu_CutEventHandler();
		}

		/// <summary>
		/// Calls the copy method for the masked edit control.
		/// </summary>
		///<param name="sender">Object that caused the event</param>
		///<param name="e">EventArgs Object</param>
		private void CopyEventHandler( object sender, System.EventArgs e )
		{
			this.MaskedEdit.ContextMenu_CopyEventHandler();
		}

		/// <summary>
		/// Calls the paste method for the masked edit control.
		/// </summary>
		///<param name="sender">Object that cause the event</param>
		///<param name="e">EventArgs object</param>
		private void PasteEventHandler( object sender, System.EventArgs e )
		{
			this.MaskedEdit.ContextMenu_PasteEventHandler();
		}

		/// <summary>
		/// Calls the select all method for the masked edit control.
		/// </summary>
		///<param name="sender">Object that caused the event</param>
		///<param name="e">EventArgs object</param>
		private void SelectAllEventHandler( object sender, System.EventArgs e )
		{
			this.MaskedEdit.ContextMenu_SelectAllEventHandler();
		}
		#endregion Event handlers

		#region Properties
		#region MaskedEdit
		/// <summary>
		/// Property to get a reference to the masked edit control.
		/// </summary>
		private EditorWithMask MaskedEdit
		{
			get
			{
				return this.maskedEdit;
			}
		}
		#endregion MaskedEdit
		#endregion Properties

		#region Base Class Overrides
		#region OnPopup
		/// <summary>
		/// Determines which items in the context menu should be enabled
		/// prior to the context menu being displayed.
		/// </summary>
		///<param name="e">EventArgs object</param>
		protected override void OnPopup( System.EventArgs e )
		{
			EditInfo editInfo = this.MaskedEdit.MaskedEditElementBeingEdited.EditInfo;

			#region Paste
			if ( null != this.pasteMenuItem )
			{
				try
				{
					this.pasteMenuItem.Enabled = null != Clipboard.GetDataObject()
						&& this.MaskedEdit.IsInEditMode
						&& null != editInfo
						&& ! editInfo.ReadOnly;
				}
				catch ( System.Exception )
				{
					this.pasteMenuItem.Enabled = false;
				}

				this.pasteMenuItem.Text = SR.GetString("EditContextMenuPaste");
			}
			#endregion Paste
			#region Copy
			if ( null != this.copyMenuItem )
			{
				try
				{
					this.copyMenuItem.Enabled = this.MaskedEdit.IsInEditMode 
						&& null != editInfo && editInfo.IsAnyTextSelected;
				}
				catch ( System.Exception ) 
				{
					this.copyMenuItem.Enabled = false;
				}

				this.copyMenuItem.Text = SR.GetString("EditContextMenuCopy");
			}
			#endregion Copy
			#region Cut
			if ( null != this.cutMenuItem )
			{
				try
				{
					this.cutMenuItem.Enabled = this.MaskedEdit.IsInEditMode 
						&& null != editInfo
						&& editInfo.IsAnyTextSelected
						&& ! editInfo.ReadOnly;
				}
				catch ( System.Exception ) 
				{
					this.cutMenuItem.Enabled = false;
				}

				this.cutMenuItem.Text = SR.GetString("EditContextMenuCut");
			}
			#endregion Cut
			#region SelectAll
			if ( null != this.selectAllMenuItem )
			{
				this.selectAllMenuItem.Enabled = this.MaskedEdit.IsInEditMode 
					&& null != editInfo
					&& editInfo.IsInitialized 
					&& ( 0 < editInfo.SelectionStart 
						|| editInfo.SelectionLength < editInfo.GetTotalNumberOfDisplayChars() );
				this.selectAllMenuItem.Text = SR.GetString("EditContextMenuSelectAll");
			}
			#endregion SelectAll

			base.OnPopup( e );
		}
		#endregion // OnPopup
		#endregion Base Class Overrides
	}
}
