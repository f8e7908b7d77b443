/*
 * A borderless popup form lists a toolbars manager's option sets. It lets the user add a new set
 * by name with an allow-all-up flag, or remove the selected set after confirming. The constructor
 * fills the list from the manager's OptionSets collection and preselects the row whose key matches
 * the passed name, and SelectedOptionSet later reports the selected row's text. Adds and removes
 * change the manager's collection first and only then mirror the change in the list view, which
 * keeps the two in step. Releasing the left mouse button on the list closes the form, and so does
 * Enter when focus is outside the add-new controls.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Design;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class OptionSetTypeEditorForm : System.Windows.Forms.Form
	{
		#region Private Vars

		private System.Windows.Forms.Button cmdNew;
		private System.Windows.Forms.Button cmdClose;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.ColumnHeader name;
		private System.Windows.Forms.ColumnHeader AllowAllUp;
		private System.Windows.Forms.ListView lvOptionSets;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chAllowAllUp;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Panel  pnlAddNew;
		private System.Windows.Forms.Button cmdEnter;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem mnuRemoveOptionSet;
	
		/// <summary>
		/// Owns the OptionSets collection that this form reads, adds to and removes from.
		/// </summary>
		private UltraToolbarsManager ultraToolbarsManager;
		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// The resource texts are set after InitializeComponent because it assigns default texts.
		/// The manager must be stored before LoadOptionSets, which reads its collection.
		/// </summary>
		internal OptionSetTypeEditorForm(UltraToolbarsManager ultraToolbarsManager, string existingOptionSet)
		{
			this.InitializeComponent();
			
			// Load resources.
			this.cmdNew.Text = SR.GetString("OptionSetTypeEditFrmAddNew");
			this.cmdClose.Text = SR.GetString("OptionSetTypeEditFrmClose");
			this.name.Text = SR.GetString("OptionSetTypeEditFrmNameColHeader");
			this.AllowAllUp.Text = SR.GetString("OptionSetTypeEditFrmAllowAllUpNoSpace");
			this.chAllowAllUp.Text = SR.GetString("OptionSetTypeEditFrmAllowAllUp");
			this.label1.Text = SR.GetString("OptionSetTypeEditFrmName");
			this.cmdEnter.Text = SR.GetString("OptionSetTypeEditFrmEnter");
			this.ultraToolbarsManager = ultraToolbarsManager;

			// load the option sets 
			//
			this.LoadOptionSets(existingOptionSet);
		}
		#endregion Constructor

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
			    if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion Dispose 
		#region InitializeComponent

		private void InitializeComponent()
		{ 
			this.cmdNew = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.lvOptionSets = new System.Windows.Forms.ListView();
			this.name = new System.Windows.Forms.ColumnHeader();
			this.AllowAllUp = new System.Windows.Forms.ColumnHeader();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.mnuRemoveOptionSet = new System.Windows.Forms.MenuItem();
			this.chAllowAllUp = new System.Windows.Forms.CheckBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlAddNew = new System.Windows.Forms.Panel();
			this.cmdEnter = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.pnlAddNew.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdNew
			// 
			this.cmdNew.Enabled = false;
			this.cmdNew.Location = new System.Drawing.Point(8, 48);
			this.cmdNew.Name = "cmdNew";
			this.cmdNew.Size = new System.Drawing.Size(224, 24);
			this.cmdNew.TabIndex = 4;
			this.cmdNew.Text = "&Add New Option Set";
			this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdClose.Location = new System.Drawing.Point(128, 240);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(80, 24);
			this.cmdClose.TabIndex = 1;
			this.cmdClose.TabStop = false;
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// lvOptionSets
			// 
			this.lvOptionSets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.name,
																							this.AllowAllUp});
			this.lvOptionSets.ContextMenu = this.contextMenu1;
			this.lvOptionSets.FullRowSelect = true;
			this.lvOptionSets.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.lvOptionSets.HideSelection = false;
			this.lvOptionSets.Location = new System.Drawing.Point(8, 8);
			this.lvOptionSets.MultiSelect = false;
			this.lvOptionSets.Name = "lvOptionSets";
			this.lvOptionSets.Size = new System.Drawing.Size(240, 96);
			this.lvOptionSets.TabIndex = 0;
			this.lvOptionSets.View = System.Windows.Forms.View.Details;
			this.lvOptionSets.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvOptionSets_MouseUp);
			this.lvOptionSets.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvOptionSets_KeyUp);
			// 
			// name
			// 
			this.name.Text = "Name";
			this.name.Width = 115;
			// 
			// AllowAllUp
			// 
			this.AllowAllUp.Text = "AllowAllUp";
			this.AllowAllUp.Width = 120;
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnuRemoveOptionSet});
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// mnuRemoveOptionSet
			// 
			this.mnuRemoveOptionSet.Index = 0;
			this.mnuRemoveOptionSet.Text = "Remove OptionSet...";
			this.mnuRemoveOptionSet.Click += new System.EventHandler(this.mnuRemoveOptionSet_Click);
			// 
			// chAllowAllUp
			// 
			this.chAllowAllUp.Checked = true;
			this.chAllowAllUp.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chAllowAllUp.Enabled = false;
			this.chAllowAllUp.Location = new System.Drawing.Point(104, 21);
			this.chAllowAllUp.Name = "chAllowAllUp";
			this.chAllowAllUp.Size = new System.Drawing.Size(128, 16);
			this.chAllowAllUp.TabIndex = 3;
			this.chAllowAllUp.Text = "Allow All &Up";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(8, 19);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(88, 20);
			this.txtName.TabIndex = 2;
			this.txtName.Text = "";
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "&Name";
			// 
			// pnlAddNew
			// 
			this.pnlAddNew.BackColor = System.Drawing.SystemColors.Control;
			this.pnlAddNew.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.chAllowAllUp,
																					this.cmdNew,
																					this.txtName,
																					this.label1});
			this.pnlAddNew.Location = new System.Drawing.Point(8, 120);
			this.pnlAddNew.Name = "pnlAddNew";
			this.pnlAddNew.Size = new System.Drawing.Size(240, 80);
			this.pnlAddNew.TabIndex = 7;
			// 
			// cmdEnter
			// 
			this.cmdEnter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdEnter.Location = new System.Drawing.Point(16, 240);
			this.cmdEnter.Name = "cmdEnter";
			this.cmdEnter.Size = new System.Drawing.Size(88, 24);
			this.cmdEnter.TabIndex = 8;
			this.cmdEnter.TabStop = false;
			this.cmdEnter.Text = "Enter";
			this.cmdEnter.Click += new System.EventHandler(this.cmdEnter_Click);
			// 
			// label2
			// 
			this.label2.BorderStyle = BorderStyle.FixedSingle;
			this.label2.Location = new System.Drawing.Point(0, 112);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(247, 1);
			this.label2.TabIndex = 9;
			// 
			// OptionSetTypeEditorForm
			// 
			this.AcceptButton = this.cmdEnter;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(256, 208);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label2,
																		  this.cmdEnter,
																		  this.pnlAddNew,
																		  this.lvOptionSets,
																		  this.cmdClose});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximumSize = new System.Drawing.Size(256, 208);
			this.Name = "OptionSetTypeEditorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.OptionSetTypeEditorForm_Load);
			this.pnlAddNew.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion InitializeComponent 
		#region SelectedOptionSet
		
		/// <summary>
		/// Returns an empty string when no row is selected. MultiSelect is off, so index 0 is the
		/// only possible selection.
		/// </summary>
		internal string SelectedOptionSet
		{
			get
			{
				if (this.lvOptionSets.SelectedIndices.Count < 1)
					return string.Empty;
		  
				return this.lvOptionSets.Items[ this.lvOptionSets.SelectedIndices[0] ].Text;
			}
		}

		#endregion SelectedOptionSet
		#region AddOptionSet

		/// <summary>
		/// Checks run in order: empty name, then duplicate name, then the collection Add. Each
		/// failure shows a message, refocuses the name box and returns without touching the list.
		/// </summary>
		private void AddOptionSet()
		{
			// Don't modify the resource strings - this is bad form. Instead save them off
			// in a local variable.
			//
			string message;

			// Make sure the user provided a name.
			if ( ToolbarsManagerUtilities.IsNullOrEmpty(this.txtName.Text) )
			{
				message = SR.GetString("OptionSetEditorNameError");
				UltraMessageBoxManager.Show(this, message, SR.GetString("OptionSetEditorNameErrorTitle"),
					MessageBoxButtons.OK, MessageBoxIcon.Warning );
				ToolbarsManagerUtilities.FocusControl(this.txtName);
				
				return;
			}

			// See if the Name already exists
			if ( this.ultraToolbarsManager.OptionSets.Exists(this.txtName.Text) )
			{
				message = SR.GetString("OptionSetEditorNameExistsError", this.txtName.Text);
					
				UltraMessageBoxManager.Show(this, message, SR.GetString("OptionSetEditorNameExistsErrorTitle"),
								MessageBoxButtons.OK, MessageBoxIcon.Warning );
				ToolbarsManagerUtilities.FocusControl(this.txtName);
			
				return;
			}
			
			try
			{
				this.ultraToolbarsManager.OptionSets.Add(this.chAllowAllUp.Checked, this.txtName.Text);
			}
			catch 
			{
				message = SR.GetString("OptionSetEditorAddError");
				UltraMessageBoxManager.Show(this, message, SR.GetString("OptionSetEditorAddErrorTitle"),
							MessageBoxButtons.OK, MessageBoxIcon.Error );
				ToolbarsManagerUtilities.FocusControl(this.txtName);
				return;
			}

			// The row is added only after Add succeeds, so a throwing Add leaves no row behind.
			// Sorting is already set by LoadOptionSets, so the row is inserted in name order and
			// newItem.Index is its sorted position.
			ListViewItem newItem = this.lvOptionSets.Items.Add(txtName.Text);
			newItem.SubItems.Add(chAllowAllUp.Checked.ToString());
			newItem.Selected = true;
			this.lvOptionSets.EnsureVisible(newItem.Index);
			// Clearing the text fires txtName_TextChanged, which disables the add button and
			// checkbox again.
			this.txtName.Text = "";
		}

		#endregion AddOptionSet
		#region DarkenColor

		/// <summary>
		/// Subtracts amount from each of R, G and B, clamps at 0 and keeps alpha; for example,
		/// (200, 10, 128) with 20 gives (180, 0, 108).
		/// </summary>
		private static System.Drawing.Color DarkenColor(System.Drawing.Color color, int amount)
		{
			return System.Drawing.Color.FromArgb(
				(int)color.A,
				System.Math.Max( color.R - amount, 0 ), 
				System.Math.Max( color.G - amount, 0 ), 
				System.Math.Max( color.B - amount, 0 ) );
		}
		#endregion DarkenColor 
		#region LoadOptionSets

		/// <summary>
		/// BeginUpdate stops redraws while rows are added. An empty existingOptionSet selects
		/// nothing; otherwise a case-sensitive exact key match selects that row.
		/// </summary>
		private void LoadOptionSets(string existingOptionSet)
		{
			this.lvOptionSets.BeginUpdate();
			try
			{
				foreach(OptionSet opt in this.ultraToolbarsManager.OptionSets)
				{
					ListViewItem item = this.lvOptionSets.Items.Add(opt.Key);
            
					item.SubItems.Add(opt.AllowAllUp.ToString());
            
					if ( ToolbarsManagerUtilities.IsNullOrEmpty(existingOptionSet) == false &&
						 existingOptionSet == opt.Key )
					{
						item.Selected = true;
					}
				}

				// Sorting is applied after loading, and the selection stays with its item through
				// the sort.
				this.lvOptionSets.Sorting = SortOrder.Ascending;
				this.lvOptionSets.Sort();
			}
			finally
			{
				// In rare cases when control is being hosted (like in IE) the lv may already be disposed
				// off so catch the call and just ignore the exception.
				try
				{
					this.lvOptionSets.EndUpdate();
				}
				catch {}
			}
		}
		#endregion LoadOptionSets 
		#region RemoveOptionSet

		/// <summary>
		/// Acts only when exactly one row is selected. The row text is the option set key, so it is
		/// used to look up the collection entry to remove.
		/// </summary>
		private void RemoveOptionSet()
		{
			if ( this.lvOptionSets.SelectedItems.Count != 1 )
				return;

			string message = SR.GetString("OptionSetEditorConfirmDelete", this.lvOptionSets.SelectedItems[0].Text) ;
        
			DialogResult result = UltraMessageBoxManager.Show(this, message, SR.GetString("OptionSetEditorConfirmDeleteTitle"),
				MessageBoxButtons.OKCancel, MessageBoxIcon.Question );

			if (DialogResult.OK == result)
			{
				this.ultraToolbarsManager.OptionSets.Remove(this.ultraToolbarsManager.OptionSets[this.lvOptionSets.SelectedItems[0].Text] );
				// The index is captured before RemoveAt because removing the row clears the
				// selection. With 3 rows and index 1 removed, 2 rows remain and 1+1 <= 2, so the
				// new row 1 (formerly third) is selected. Removing index 2 selects the last row,
				// and removing the only row selects nothing.
				int selectedIndex = this.lvOptionSets.SelectedIndices[0];
				this.lvOptionSets.Items.RemoveAt( this.lvOptionSets.SelectedIndices[0] );

				// move the current select index to the next row in the list
				// or to the end of the list
				//
				if ( ( selectedIndex + 1 ) <= this.lvOptionSets.Items.Count )
				{
					this.lvOptionSets.Items[selectedIndex].Selected = true;

				}
				else
				{
					if ( this.lvOptionSets.Items.Count > 0 )
						this.lvOptionSets.Items[ this.lvOptionSets.Items.Count - 1].Selected = true;
				}
			}
		}
		#endregion RemoveOptionSet 
		#region cmdClose_Click

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion cmdClose_Click 
		#region OptionSetTypeEditorForm_Load

		private void OptionSetTypeEditorForm_Load(object sender, System.EventArgs e)
		{
			// The second column fills whatever client width the first leaves; a client width of
			// 236 gives 236 - 115 = 121.
			this.lvOptionSets.Columns[1].Width = this.lvOptionSets.ClientRectangle.Width - this.lvOptionSets.Columns[0].Width;

			// Shades the add-new panel 20 darker per channel to set it apart from the list.
			this.pnlAddNew.BackColor = DarkenColor(pnlAddNew.BackColor, 20);

			if ( this.lvOptionSets.Items.Count < 1 )
				ToolbarsManagerUtilities.FocusControl(this.txtName);

			this.mnuRemoveOptionSet.Text = SR.GetString("RemoveOptionSetContextMenuItem");
		}
		#endregion OptionSetTypeEditorForm_Load 

		#region cmdNew_Click

		private void cmdNew_Click(object sender, System.EventArgs e)
		{
			// Add a new optionset
			//
			this.AddOptionSet();
		}
		#endregion cmdNew_Click 

		#region lvOptionSets_MouseUp

		/// <summary>
		/// A left button release closes the form, so a click both selects a row and dismisses; the
		/// caller then reads SelectedOptionSet.
		/// </summary>
		private void lvOptionSets_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				this.cmdClose_Click(sender, EventArgs.Empty);
			}
		}
		#endregion lvOptionSets_MouseUp 

		#region cmdEnter_Click

		/// <summary>
		/// Enter is the AcceptButton. With focus in the add-new controls and a non-empty name it
		/// adds a set and stays open; otherwise it closes.
		/// </summary>
		private void cmdEnter_Click(object sender, System.EventArgs e)
		{
			if (this.txtName.Focused || this.chAllowAllUp.Focused || this.cmdNew.Focused)
			{
				if (txtName.Text.ToString().Length > 0) 
				{
					this.AddOptionSet();
					return;
				}
			}
			this.cmdClose_Click(sender, e);
		}
		#endregion cmdEnter_Click

		#region txtName_TextChanged

		private void txtName_TextChanged(object sender, System.EventArgs e)
		{
			// The add button and checkbox are usable only while a name is typed.
			this.cmdNew.Enabled =  this.chAllowAllUp.Enabled = ( this.txtName.Text.ToString().Length > 0 );
		}
		#endregion txtName_TextChanged

		#region contextMenu1_Popup

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			// Mirrors RemoveOptionSet's single-selection guard so the item is disabled when it
			// would do nothing.
			this.mnuRemoveOptionSet.Enabled = this.lvOptionSets.SelectedItems.Count == 1;
		}
		#endregion contextMenu1_Popup 

		#region mnuRemoveOptionSet_Click

		private void mnuRemoveOptionSet_Click(object sender, System.EventArgs e)
		{
			this.RemoveOptionSet();
		}
		#endregion mnuRemoveOptionSet_Click 
		#region lvOptionSets_KeyUp

		private void lvOptionSets_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Delete takes the same confirmed removal path as the context menu.
			if ( e.KeyCode == Keys.Delete )
				this.RemoveOptionSet();
		}
		#endregion lvOptionSets_KeyUp 
	}

}
