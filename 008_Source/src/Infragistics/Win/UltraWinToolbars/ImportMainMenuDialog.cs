/*
 * Shows the toolbars manager's Windows Forms MainMenu as a tree and, on Import, turns each menu
 * item into a tool registered with the manager and placed on a main menu bar toolbar. The
 * constructor builds the controls, applies localized strings and fills the preview tree from the
 * manager's FormMainMenu. The Import handler shows a progress bar, finds or creates the main menu
 * bar, and then walks the menu recursively to create tools. Separator items ("-") create no tool
 * but mark the next tool as the first in its group. After an import attempt the dialog closes,
 * whether it succeeded or failed.
 */
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class ImportMainMenuDialog : System.Windows.Forms.Form
	{
		#region Member Variables

		private System.Windows.Forms.Label label1;
    private System.ComponentModel.Container components;
		private UltraToolbarsManager toolbarsManager;
		private System.Windows.Forms.Button cmdImport;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.TreeView tvMenus;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtCategory;
		private System.Windows.Forms.Label lblImporting;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBar1;
		private System.Windows.Forms.GroupBox groupBox1;

		#endregion // Member Variables

		#region Construction/Destruction

		/// <summary>
		/// The manager must be stored before InitMenuTree runs, because that method reads
		/// FormMainMenu. The strings are set after InitializeComponent because the controls must
		/// exist first. The designer sets ControlBox to false, and the constructor turns it back on
		/// while the maximize and minimize boxes end up false.
		/// </summary>
		internal ImportMainMenuDialog( UltraToolbarsManager toolbarsManager )
		{
			this.InitializeComponent();

			this.InitializeDialogStrings();

			this.toolbarsManager = toolbarsManager;

			this.InitMenuTree();

			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}

		private void InitializeDialogStrings() 
		{
			this.label1.Text = Shared.SR.GetString( "ImportDlgMenuImport" );
			this.cmdImport.Text = Shared.SR.GetString( "ImportDlgImport" );
			this.cmdCancel.Text = Shared.SR.GetString( "ImportDlgCancel" );
			this.label3.Text = Shared.SR.GetString( "ImportDlgAssign" );
			this.txtCategory.Text = Shared.SR.GetString( "ImportDlgImported" );
			this.groupBox1.Text = Shared.SR.GetString( "ImportDlgOptions" );
			this.Text = Shared.SR.GetString( "ImportDlgImportMainMenu" );
			this.lblImporting.Text = Shared.SR.GetString( "ImportDlgImporting" );
		}

		#endregion // Construction/Destruction		
		
		#region Member Methods

		#region IDisposable Methods

		protected override void Dispose( bool disposing )
		{
			if( disposing && this.components != null )
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion // IDisposable Methods

		#region Common Methods

		private void InitializeComponent()
		{
			this.tvMenus = new System.Windows.Forms.TreeView();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdImport = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.txtCategory = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblImporting = new System.Windows.Forms.Label();
			this.ultraProgressBar1 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			this.tvMenus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.tvMenus.ImageIndex = -1;
			this.tvMenus.Location = new System.Drawing.Point(16, 136);
			this.tvMenus.Name = "tvMenus";
			this.tvMenus.SelectedImageIndex = -1;
			this.tvMenus.Size = new System.Drawing.Size(312, 176);
			this.tvMenus.TabIndex = 0;
			this.label1.Location = new System.Drawing.Point(16, 120);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(288, 16);
			this.label1.TabIndex = 23;
			this.label1.Text = "&The following menu structure will be imported:";
			this.cmdImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdImport.Location = new System.Drawing.Point(341, 18);
			this.cmdImport.Name = "cmdImport";
			this.cmdImport.Size = new System.Drawing.Size(88, 24);
			this.cmdImport.TabIndex = 45;
			this.cmdImport.Text = "&Import";
			this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(341, 50);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(88, 24);
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(16, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(280, 16);
			this.label3.TabIndex = 1;
			this.label3.Text = "&Assign the following Category to all imported tools";
			this.txtCategory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtCategory.Location = new System.Drawing.Point(16, 48);
			this.txtCategory.Name = "txtCategory";
			this.txtCategory.Size = new System.Drawing.Size(160, 21);
			this.txtCategory.TabIndex = 7;
			this.txtCategory.Text = "Imported";
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																																						this.label3,
																																						this.txtCategory});
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(16, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(312, 88);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Options";
			this.lblImporting.Location = new System.Drawing.Point(344, 104);
			this.lblImporting.Name = "lblImporting";
			this.lblImporting.Size = new System.Drawing.Size(88, 16);
			this.lblImporting.TabIndex = 51;
			this.lblImporting.Text = "Importing...";
			this.lblImporting.Visible = false;
			this.ultraProgressBar1.Location = new System.Drawing.Point(344, 120);
			this.ultraProgressBar1.Name = "ultraProgressBar1";
			this.ultraProgressBar1.Size = new System.Drawing.Size(80, 16);
			this.ultraProgressBar1.TabIndex = 52;
			this.ultraProgressBar1.Text = "[Formatted]";
			this.ultraProgressBar1.TextVisible = false;
			this.ultraProgressBar1.Visible = false;
			this.AcceptButton = this.cmdImport;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(442, 346);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.ultraProgressBar1,
																																	this.lblImporting,
																																	this.cmdCancel,
																																	this.cmdImport,
																																	this.groupBox1,
																																	this.label1,
																																	this.tvMenus});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(448, 352);
			this.Name = "ImportMainMenuDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import Main Menu";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion // Common Methods

		#region Custom Methods

		/// <summary>
		/// Leaves the tree empty when there is no main menu. Otherwise it adds a single root node
		/// that holds the top-level items and expands it.
		/// </summary>
		private void InitMenuTree()
		{
			this.tvMenus.Nodes.Clear();

			if ( this.toolbarsManager.FormMainMenu == null )
				return;

			System.Windows.Forms.TreeNode aMainMenuNode = 
				this.tvMenus.Nodes.Add( "Main Menu Bar" );
			this.ProcessMenuItemsAndLoadTree( this.toolbarsManager.FormMainMenu.MenuItems, aMainMenuNode, true );
			aMainMenuNode.Expand();
		}

		/// <summary>
		/// At the top level, isMainMenuCollection keeps only the items whose Parent is the main
		/// menu itself. Recursive calls pass false, so every child item is shown. Each node's Tag
		/// holds its MenuItem.
		/// </summary>
		private void ProcessMenuItemsAndLoadTree( System.Windows.Forms.Menu.MenuItemCollection menuItems, System.Windows.Forms.TreeNode parentNode, bool isMainMenuCollection )
		{
			System.Windows.Forms.MainMenu mainMenu = this.toolbarsManager.FormMainMenu;

			System.Windows.Forms.TreeNode theNode;

			foreach( System.Windows.Forms.MenuItem item in menuItems )
			{
				if ( isMainMenuCollection == false || item.Parent == mainMenu )
				{ 
					theNode = null;

					if ( parentNode != null )
					{
						theNode = parentNode.Nodes.Add( item.Text );
						theNode.Tag = item;
					}
					else
					{
						theNode = this.tvMenus.Nodes.Add( item.Text );
						theNode.Tag = item;
					}

					if ( item.IsParent && theNode != null )
					{
					
						this.ProcessMenuItemsAndLoadTree( item.MenuItems, theNode, false );

					}
				}
			}
		}

		/// <summary>
		/// Tools are created depth first, and each created tool is the owner for its children.
		/// needFirstInGroup is local to one collection, so a separator only affects the next item
		/// in that same menu level.
		/// </summary>
		private void ProcessMenuItemsAndCreateTools( System.Windows.Forms.Menu.MenuItemCollection menuItems, object toolsOwner, bool isMainMenuCollection  )
		{
			System.Windows.Forms.MainMenu mainMenu = this.toolbarsManager.FormMainMenu;

			bool needFirstInGroup = false;

			foreach( System.Windows.Forms.MenuItem item in menuItems )
			{
				if ( isMainMenuCollection == false || item.Parent == mainMenu )
				{
					if ( item.Text == "-" )
					{
						needFirstInGroup = true;
						continue;
					}
					ToolBase aTool = null;

					string name = string.Empty;
				
					// The item's site name is preferred and its Text is the fallback. Spaces are
					// stripped before the name is made unique, so "File Open" becomes "FileOpen",
					// or "FileOpen1" if that key already exists.
					if ( item.Site != null && false == ToolbarsManagerUtilities.IsNullOrEmpty(item.Site.Name) )
					{
						name = item.Site.Name;
					}
					else
					{
						name = item.Text;
					}

					string toolKey = this.GetUniqueToolName( name.Replace(" ","") );

					// Items with children, and items whose parent is exactly a MainMenu, become
					// popup menus. Among the remaining items, MdiList items become window lists
					// and everything else becomes a button.
					if ( item.IsParent || item.Parent.GetType() == typeof( System.Windows.Forms.MainMenu ) )
					{
						aTool = new PopupMenuTool( toolKey );
					}
					else if( item.MdiList )
					{
						aTool = new MdiWindowListTool( toolKey );
					}
					else
					{
						aTool = new ButtonTool( toolKey );
					}

					// Every imported tool gets the category typed in the options box.
					aTool.SharedProps.Category = this.txtCategory.Text;
					aTool.SharedProps.Caption = item.Text;
					aTool.SharedProps.Shortcut = item.Shortcut;
					aTool.SharedProps.Visible = item.Visible;
					aTool.SharedProps.Enabled = item.Enabled;
					aTool.SharedProps.MergeOrder = item.MergeOrder;
					aTool.SharedProps.MergeType = (MenuMergeType)item.MergeType;
				
					// The tool must be in the manager's Tools before it is added to an owner.
					// IsFirstInGroup is then set on the owner's instance, which is looked up by
					// key, rather than on the shared tool.
					this.toolbarsManager.Tools.Add( aTool );
					if ( toolsOwner is UltraToolbar )
					{
						(toolsOwner as UltraToolbar).Tools.Add( aTool );
						if( needFirstInGroup )
						{
							((UltraToolbar)(toolsOwner)).Tools[ aTool.Key ].InstanceProps.IsFirstInGroup = true;
							needFirstInGroup = false;
						}
					}
					else if( toolsOwner is ToolBase )
					{
						ToolBase toolBase = toolsOwner as ToolBase;
						if( toolBase != null )
						{
							if( toolBase.UnderlyingTool != null && toolBase.UnderlyingTool is PopupMenuTool )
							{
								(((PopupMenuTool)toolBase.UnderlyingTool)).Tools.Add( aTool );
								if( needFirstInGroup )
								{
									((PopupMenuTool)toolBase.UnderlyingTool).Tools[ aTool.Key ].InstanceProps.IsFirstInGroup = true;
									needFirstInGroup = false;
								}
							}
						}
					}

					// Steps once for every created tool, nested ones included, while
					// SetupProgressBar sets the maximum to the number of top-level items only.
					this.ultraProgressBar1.PerformStep();

					if( item.IsParent )
					{
						ProcessMenuItemsAndCreateTools( item.MenuItems, aTool, false );
					}
				}
			}
		}

		/// <summary>
		/// Returns baseName when it is non-empty and unused. Otherwise it appends 1 to 4999 and
		/// returns the first free name, so if "Edit" and "Edit1" are taken it returns "Edit2". An
		/// empty base gives "1", and an empty string comes back when all the candidates are taken.
		/// </summary>
		private string GetUniqueToolName( string baseName )
		{
			if ( false == ToolbarsManagerUtilities.IsNullOrEmpty(baseName) && false == this.toolbarsManager.Tools.Exists( baseName ) )
				return baseName;

			string retVal = baseName;

			int attempts = 1;
			while ( attempts < 5000 )
			{
				if ( false == this.toolbarsManager.Tools.Exists( retVal + attempts.ToString() ) )
				{
					retVal = retVal + attempts.ToString();
					return retVal;
				}

				attempts++;
			}

			return string.Empty;
		}

		/// <summary>
		/// Same scheme as GetUniqueToolName, but it checks the manager's Toolbars instead of its
		/// Tools.
		/// </summary>
		private string GetUniquToolbarName( string baseName )
		{
			if ( false == ToolbarsManagerUtilities.IsNullOrEmpty(baseName) && false == this.toolbarsManager.Toolbars.Exists( baseName ) )
			{
				return baseName;
			}

			string retVal = baseName;

			int attempts = 1;
			while ( attempts < 5000 )
			{
				if ( false == this.toolbarsManager.Toolbars.Exists( retVal + attempts.ToString() ))
				{
					retVal = retVal + attempts.ToString();
					return retVal;
				}

				attempts++;
			}

			return string.Empty;
		}

		/// <summary>
		/// Refresh paints the progress bar and label immediately, because the import loop then runs
		/// on the same thread inside the click handler.
		/// </summary>
		private void SetupProgressBar()
		{
			int controlCount = 0;

			System.Windows.Forms.MainMenu mainMenu = toolbarsManager.FormMainMenu;

			if ( mainMenu != null )
				controlCount = mainMenu.MenuItems.Count;

			this.ultraProgressBar1.Minimum = 0;
			this.ultraProgressBar1.Maximum = controlCount;
			this.ultraProgressBar1.Step = 1;
			this.ultraProgressBar1.Value = 0;
			this.ultraProgressBar1.Visible = true;
			this.ultraProgressBar1.Refresh();
			this.lblImporting.Visible = true;
			this.lblImporting.Refresh();
		}

		#endregion // Custom Methods

		#endregion // Member Methods

		#region Event Handlers
		
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();		
		}

		/// <summary>
		/// Does nothing when there is no main menu, and the dialog stays open in that case.
		/// </summary>
		private void cmdImport_Click(object sender, System.EventArgs e)
		{
		
			System.Windows.Forms.MainMenu mainMenu = this.toolbarsManager.FormMainMenu;

			if ( null == mainMenu )
				return;
		
			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				this.SetupProgressBar();

				// An existing main menu bar is reused. Otherwise a new one keyed
				// "ImportedMainMenuBar", or a numbered variant of it, is created, flagged as the
				// main menu bar and captioned with its key.
				UltraToolbar mainMenuBar = this.toolbarsManager.MainMenuBar;

				if ( mainMenuBar == null )
				{
					mainMenuBar = new UltraToolbar( this.GetUniquToolbarName( "ImportedMainMenuBar" ) );
					mainMenuBar.IsMainMenuBar = true; 
					mainMenuBar.Text = mainMenuBar.Key;
					this.toolbarsManager.Toolbars.Add( mainMenuBar );
				}

				this.ProcessMenuItemsAndCreateTools( mainMenu.MenuItems, mainMenuBar, true );

				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;

				Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( this, Shared.SR.GetString( "ImportMainMenuDlg_ImportSuccessful" ), Shared.SR.GetString( "ImportMainMenuDlg_ImportSuccessfulTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Information );

			}
			catch( Exception  )
			{
				// Any exception is reported as a warning. Tools added before the failure stay in
				// the manager.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;

				Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( this, Shared.SR.GetString( "ImportMainMenuDlg_ImportError" ), Shared.SR.GetString( "ImportMainMenuDlg_ImportErrorTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
			finally
			{
				// Runs on both success and failure: the progress UI is hidden and the dialog
				// closes.
				this.ultraProgressBar1.Visible = false;
				this.lblImporting.Visible = false;

				this.Close();		
			}
		}

		#endregion // Event Handlers
	}
}
