/*
 * Shows a resizable dialog that builds a switch (C#) or Select Case (VB) skeleton on e.Tool.Key
 * for tools picked from the toolbars manager, colors its keywords and comments, and lets the user
 * copy it. On load, saved window, language and list options are read from a per-user registry key,
 * and then the category combo is filled. Picking a category fills the owner-drawn tool list, and
 * changes to the selection, the language or the comment option regenerate the text through
 * GenerateCodeForSelectedTools. The suppressCodeGeneration flag folds bulk selection changes into
 * one regeneration, and settings are written back to the same key when the form closes.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using WinForms = System.Windows.Forms;
using Microsoft.Win32;

using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Win;
using System.Drawing.Text;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	internal class CustomizeDialogGenerateCode : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.RadioButton opVB;
		private System.Windows.Forms.Button cmdCopyToClipboard;
		private System.Windows.Forms.Button cmdSelectAllCode;
		private System.Windows.Forms.Button cmdSelectAllTools;
		private System.Windows.Forms.Button cmdClearAllTools;
		private System.Windows.Forms.ComboBox coCategories;
		private System.Windows.Forms.ListBox lstTools;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ContextMenu contextMenuTools;
		private System.Windows.Forms.MenuItem mnuSortTools;
		private System.Windows.Forms.RichTextBox rtfGeneratedCode;
		private System.Windows.Forms.Splitter spMain;
		private RadioButton opCSharp;
        /// <summary>
        /// Source of the tools listed and of the images used when measuring and drawing list items.
        /// </summary>
        private UltraToolbarsManager toolbarsManager;
		private CheckBox chGenerateComments;
		private MenuItem mnuShowToolKeys;
		/// <summary>
		/// Hidden in the designer; GenerateCodeForSelectedTools lays it over the code box while the
		/// text is rebuilt and recolored through a series of selections, then hides it again.
		/// </summary>
		private System.Windows.Forms.PictureBox picCoverup;
        private Label lblViewGeneratedCode;
        private Label lblSelectTools;
        private Label lblSelectLanguageOptions;
		/// <summary>
		/// While true, GenerateCodeForSelectedTools returns at once, so the SelectedIndexChanged
		/// events raised per item during select all or clear all do not each rebuild the code.
		/// </summary>
		private bool suppressCodeGeneration;

		public CustomizeDialogGenerateCode( UltraToolbarsManager toolbarsManager )
		{
			// Required designer support
			InitializeComponent();
			// Must follow InitializeComponent, because it assigns text to the controls created
			// there.
			InitializeDialogStrings();

			this.toolbarsManager = toolbarsManager;

			// The later assignments win: the result is a sizable tool window with a control box
			// but no minimize or maximize buttons, overriding the designer's ControlBox = false.
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
            this.MinimizeBox = false;
		}

        private void InitializeDialogStrings()
        {
            // The Load handler replaces this title with a different resource string.
            this.Text = SR.GetString("CustomizeDlgGenerateCode_Title");
            this.lblSelectLanguageOptions.Text = SR.GetString("CustomizeDlgGenerateCode_SelectLanguageOptions");
            this.opCSharp.Text = SR.GetString("CustomizeDlgGenerateCode_CSharp");
            this.opVB.Text = SR.GetString("CustomizeDlgGenerateCode_VB");
            this.chGenerateComments.Text = SR.GetString("CustomizeDlgGenerateCode_GenerateComments");
            this.lblSelectTools.Text = SR.GetString("CustomizeDlgGenerateCode_SelectTools");
            this.cmdSelectAllTools.Text = SR.GetString("CustomizeDlgGenerateCode_SelectAllTools");
            this.cmdClearAllTools.Text = SR.GetString("CustomizeDlgGenerateCode_ClearAllTools");
            this.lblViewGeneratedCode.Text = SR.GetString("CustomizeDlgGenerateCode_ViewGeneratedCode");
            this.cmdSelectAllCode.Text = SR.GetString("CustomizeDlgGenerateCode_SelectAllCode");
            this.cmdCopyToClipboard.Text = SR.GetString("CustomizeDlgGenerateCode_CopyToClipboard");
            this.cmdClose.Text = SR.GetString("CustomizeDlgGenerateCode_Close");
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
            this.picCoverup = new System.Windows.Forms.PictureBox();
			this.cmdClose = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.rtfGeneratedCode = new System.Windows.Forms.RichTextBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.cmdCopyToClipboard = new System.Windows.Forms.Button();
			this.cmdSelectAllCode = new System.Windows.Forms.Button();
			this.lblViewGeneratedCode = new System.Windows.Forms.Label();
			this.panel6 = new System.Windows.Forms.Panel();
			this.chGenerateComments = new System.Windows.Forms.CheckBox();
			this.coCategories = new System.Windows.Forms.ComboBox();
			this.cmdClearAllTools = new System.Windows.Forms.Button();
			this.cmdSelectAllTools = new System.Windows.Forms.Button();
			this.lblSelectTools = new System.Windows.Forms.Label();
			this.opVB = new System.Windows.Forms.RadioButton();
			this.lstTools = new System.Windows.Forms.ListBox();
			this.contextMenuTools = new System.Windows.Forms.ContextMenu();
			this.mnuSortTools = new System.Windows.Forms.MenuItem();
			this.mnuShowToolKeys = new System.Windows.Forms.MenuItem();
			this.lblSelectLanguageOptions = new System.Windows.Forms.Label();
			this.opCSharp = new System.Windows.Forms.RadioButton();
			this.spMain = new System.Windows.Forms.Splitter();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel6.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.picCoverup,
																				 this.cmdClose});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 288);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(544, 40);
			this.panel1.TabIndex = 15;
			// 
			// picCoverup
			// 
			this.picCoverup.BackColor = System.Drawing.SystemColors.Window;
			this.picCoverup.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picCoverup.Location = new System.Drawing.Point(256, 8);
			this.picCoverup.Name = "picCoverup";
			this.picCoverup.Size = new System.Drawing.Size(72, 24);
			this.picCoverup.TabIndex = 14;
			this.picCoverup.TabStop = false;
			this.picCoverup.Visible = false;
			// 
			// cmdClose
			// 
			this.cmdClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(462, 8);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(72, 24);
			this.cmdClose.TabIndex = 13;
			this.cmdClose.Text = "Close";
			// 
			// panel2
			// 
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.panel3});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(215, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(329, 288);
			this.panel2.TabIndex = 17;
			// 
			// panel3
			// 
			this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.rtfGeneratedCode,
																				 this.panel4});
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(329, 288);
			this.panel3.TabIndex = 0;
			// 
			// rtfGeneratedCode
			// 
			this.rtfGeneratedCode.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.rtfGeneratedCode.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rtfGeneratedCode.HideSelection = false;
			this.rtfGeneratedCode.Location = new System.Drawing.Point(6, 65);
			this.rtfGeneratedCode.Name = "rtfGeneratedCode";
			this.rtfGeneratedCode.Size = new System.Drawing.Size(315, 222);
			this.rtfGeneratedCode.TabIndex = 12;
			this.rtfGeneratedCode.Text = "";
			this.rtfGeneratedCode.WordWrap = false;
			this.rtfGeneratedCode.TextChanged += new System.EventHandler(this.rtfGeneratedCode_TextChanged);
			this.rtfGeneratedCode.SelectionChanged += new System.EventHandler(this.rtfGeneratedCode_SelectionChanged);
			// 
			// panel4
			// 
			this.panel4.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.cmdCopyToClipboard,
																				 this.cmdSelectAllCode,
																				 this.lblViewGeneratedCode});
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(329, 64);
			this.panel4.TabIndex = 14;
			// 
			// cmdCopyToClipboard
			// 
			this.cmdCopyToClipboard.Enabled = false;
			this.cmdCopyToClipboard.Location = new System.Drawing.Point(142, 40);
			this.cmdCopyToClipboard.Name = "cmdCopyToClipboard";
			this.cmdCopyToClipboard.Size = new System.Drawing.Size(178, 24);
			this.cmdCopyToClipboard.TabIndex = 11;
			this.cmdCopyToClipboard.Text = "&Copy To Clipboard";
			this.cmdCopyToClipboard.Click += new System.EventHandler(this.cmdCopyToClipboard_Click);
			// 
			// cmdSelectAllCode
			// 
			this.cmdSelectAllCode.Enabled = false;
			this.cmdSelectAllCode.Location = new System.Drawing.Point(6, 40);
			this.cmdSelectAllCode.Name = "cmdSelectAllCode";
			this.cmdSelectAllCode.Size = new System.Drawing.Size(128, 24);
			this.cmdSelectAllCode.TabIndex = 10;
			this.cmdSelectAllCode.Text = "&Select All";
			this.cmdSelectAllCode.Click += new System.EventHandler(this.cmdSelectAllCode_Click);
			// 
			// lblViewGeneratedCode
			// 
			this.lblViewGeneratedCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblViewGeneratedCode.Location = new System.Drawing.Point(4, 16);
			this.lblViewGeneratedCode.Name = "lblViewGeneratedCode";
			this.lblViewGeneratedCode.Size = new System.Drawing.Size(308, 16);
			this.lblViewGeneratedCode.TabIndex = 9;
			this.lblViewGeneratedCode.Text = "3. &View Generated Code";
			// 
			// panel6
			// 
			this.panel6.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.chGenerateComments,
																				 this.coCategories,
																				 this.cmdClearAllTools,
																				 this.cmdSelectAllTools,
																				 this.lblSelectTools,
																				 this.opVB,
																				 this.lstTools,
																				 this.lblSelectLanguageOptions,
																				 this.opCSharp});
			this.panel6.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(215, 288);
			this.panel6.TabIndex = 16;
			// 
			// chGenerateComments
			// 
			this.chGenerateComments.Checked = true;
			this.chGenerateComments.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chGenerateComments.Location = new System.Drawing.Point(32, 60);
			this.chGenerateComments.Name = "chGenerateComments";
			this.chGenerateComments.Size = new System.Drawing.Size(176, 16);
			this.chGenerateComments.TabIndex = 3;
			this.chGenerateComments.Text = "&Generate comments";
			this.chGenerateComments.CheckedChanged += new System.EventHandler(this.chGenerateComments_CheckedChanged);
			// 
			// coCategories
			// 
			this.coCategories.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.coCategories.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coCategories.Location = new System.Drawing.Point(24, 104);
			this.coCategories.Name = "coCategories";
			this.coCategories.Size = new System.Drawing.Size(191, 21);
			this.coCategories.TabIndex = 5;
			this.coCategories.SelectedIndexChanged += new System.EventHandler(this.coCategories_SelectedIndexChanged);
			// 
			// cmdClearAllTools
			// 
			this.cmdClearAllTools.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.cmdClearAllTools.Location = new System.Drawing.Point(120, 264);
			this.cmdClearAllTools.Name = "cmdClearAllTools";
			this.cmdClearAllTools.Size = new System.Drawing.Size(88, 24);
			this.cmdClearAllTools.TabIndex = 8;
			this.cmdClearAllTools.Text = "Clear All";
			this.cmdClearAllTools.Click += new System.EventHandler(this.cmdClearAllTools_Click);
			// 
			// cmdSelectAllTools
			// 
			this.cmdSelectAllTools.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.cmdSelectAllTools.Location = new System.Drawing.Point(24, 264);
			this.cmdSelectAllTools.Name = "cmdSelectAllTools";
			this.cmdSelectAllTools.Size = new System.Drawing.Size(88, 24);
			this.cmdSelectAllTools.TabIndex = 7;
			this.cmdSelectAllTools.Text = "Select All";
			this.cmdSelectAllTools.Click += new System.EventHandler(this.cmdSelectAllTools_Click);
			// 
			// lblSelectTools
			// 
			this.lblSelectTools.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSelectTools.Location = new System.Drawing.Point(8, 88);
			this.lblSelectTools.Name = "lblSelectTools";
			this.lblSelectTools.Size = new System.Drawing.Size(200, 16);
			this.lblSelectTools.TabIndex = 4;
			this.lblSelectTools.Text = "2. Select &Tools";
			// 
			// opVB
			// 
			this.opVB.Location = new System.Drawing.Point(104, 35);
			this.opVB.Name = "opVB";
			this.opVB.Size = new System.Drawing.Size(72, 16);
			this.opVB.TabIndex = 2;
			this.opVB.Text = "&VB .NET";
			this.opVB.Click += new System.EventHandler(this.opVB_Click);
			// 
			// lstTools
			// 
			this.lstTools.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.lstTools.ContextMenu = this.contextMenuTools;
			this.lstTools.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lstTools.IntegralHeight = false;
			this.lstTools.Location = new System.Drawing.Point(24, 128);
			this.lstTools.Name = "lstTools";
			this.lstTools.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstTools.Size = new System.Drawing.Size(191, 128);
			this.lstTools.TabIndex = 6;
			this.lstTools.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lstTools_MeasureItem);
			this.lstTools.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstTools_DrawItem);
			this.lstTools.SelectedIndexChanged += new System.EventHandler(this.lstTools_SelectedIndexChanged);
			// 
			// contextMenuTools
			// 
			this.contextMenuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.mnuSortTools,
																							 this.mnuShowToolKeys});
			// 
			// mnuSortTools
			// 
			this.mnuSortTools.Index = 0;
			this.mnuSortTools.Text = "&Sort Tools Alphabetically";
			this.mnuSortTools.Click += new System.EventHandler(this.mnuSortTools_Click);
			// 
			// mnuShowToolKeys
			// 
			this.mnuShowToolKeys.Index = 1;
			this.mnuShowToolKeys.Text = "Show Tool &Keys";
			this.mnuShowToolKeys.Click += new System.EventHandler(this.mnuShowToolKeys_Click);
			// 
			// lblSelectLanguageOptions
			// 
			this.lblSelectLanguageOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSelectLanguageOptions.Location = new System.Drawing.Point(8, 16);
			this.lblSelectLanguageOptions.Name = "lblSelectLanguageOptions";
			this.lblSelectLanguageOptions.Size = new System.Drawing.Size(192, 16);
			this.lblSelectLanguageOptions.TabIndex = 0;
			this.lblSelectLanguageOptions.Text = "1. S&elect language  options";
			// 
			// opCSharp
			// 
			this.opCSharp.Checked = true;
			this.opCSharp.Location = new System.Drawing.Point(32, 35);
			this.opCSharp.Name = "opCSharp";
			this.opCSharp.Size = new System.Drawing.Size(64, 16);
			this.opCSharp.TabIndex = 1;
			this.opCSharp.TabStop = true;
			this.opCSharp.Text = "C&#";
			this.opCSharp.Click += new System.EventHandler(this.opCSharp_Click);
			// 
			// spMain
			// 
			this.spMain.Location = new System.Drawing.Point(215, 0);
			this.spMain.MinSize = 215;
			this.spMain.Name = "spMain";
			this.spMain.Size = new System.Drawing.Size(6, 288);
			this.spMain.TabIndex = 18;
			this.spMain.TabStop = false;
			// 
			// CustomizeDialogGenerateCode
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(544, 328);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.spMain,
																		  this.panel2,
																		  this.panel6,
																		  this.panel1});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(552, 336);
			this.Name = "CustomizeDialogGenerateCode";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Generate Tool Click Code";
			this.Load += new System.EventHandler(this.CustomizeDialogGenerateCode_Load);
			this.Closed += new System.EventHandler(this.CustomizeDialogGenerateCode_Closed);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void ApplySettingsFromRegistry()
		{
			try
			{
				string key = Registry.CurrentUser.Name;
				// Registry access is asserted only when the environment allows asserts; any
				// exception, including a denied permission, is swallowed, and the dialog keeps its
				// designer defaults.
				RegistryPermission permission = new RegistryPermission(RegistryPermissionAccess.AllAccess, key);

				if (Infragistics.Win.Utilities.CanAssert)
					permission.Assert();

				// CreateSubKey opens the key or creates it, so the key exists for
				// SaveSettingsToRegistry, which only opens it.
				Microsoft.Win32.RegistryKey ultraWinToolbarsKey =
					Registry.CurrentUser.CreateSubKey(@"Software\Infragistics\UltraWinToolbars\CustomizeDialog");

				if (ultraWinToolbarsKey != null)
				{
					// Each missing value falls back to a default: the current location,
					// MinimumSize for the size, and the current splitter position. A value that
					// fails to convert throws, which skips every setting after it.
					this.Location = new Point(Convert.ToInt32(ultraWinToolbarsKey.GetValue("GenerateCodeDialogX", this.Location.X)),
						Convert.ToInt32(ultraWinToolbarsKey.GetValue("GenerateCodeDialogY", this.Location.Y)));

					this.Size = new Size(Convert.ToInt32(ultraWinToolbarsKey.GetValue("GenerateCodeDialogWidth", this.MinimumSize.Width)),
						Convert.ToInt32(ultraWinToolbarsKey.GetValue("GenerateCodeDialogHeight", this.MinimumSize.Height)));

					this.spMain.SplitPosition = Convert.ToInt32( ultraWinToolbarsKey.GetValue("GenerateCodeSplitterPosition", this.spMain.SplitPosition) );

					string language = Convert.ToString(ultraWinToolbarsKey.GetValue("Language", "C#"));
					// Only the exact string "VB" selects VB; any other stored value selects C#.
					if ( language == "VB" )
						this.opVB.Checked = true;
					else
						this.opCSharp.Checked = true;

					this.chGenerateComments.Checked = Convert.ToBoolean(ultraWinToolbarsKey.GetValue("GenerateCodeComments", true));

					this.mnuSortTools.Checked = Convert.ToBoolean(ultraWinToolbarsKey.GetValue("SortTools", false));

					// Read before the tool list is built, so the first list already shows or hides
					// keys as saved.
					this.mnuShowToolKeys.Checked = Convert.ToBoolean(ultraWinToolbarsKey.GetValue("GenerateCodeShowKeys", false));
				}
			}
			catch (Exception)
			{
			}
		}

        private void InitCategoriesAndCommandsLists()
        {
            this.coCategories.Items.Clear();
			this.lstTools.Items.Clear();

			// Setting SelectedIndex below raises coCategories_SelectedIndexChanged, which fills
			// lstTools; no separate fill call is needed.
			DesignerUtilities.LoadCategoriesIntoControl( this.toolbarsManager, this.coCategories, false, true );

			int allCommandsIndex = DesignerUtilities.FindCategoryInListControl( CategoryType.AllCommands, string.Empty, this.coCategories );
			// Prefers the All Commands entry and otherwise falls back to the first entry.
			if ( allCommandsIndex > -1 )
				this.coCategories.SelectedIndex = allCommandsIndex;
			else
				this.coCategories.SelectedIndex = 0;
        }

		private void GenerateCodeForSelectedTools()
		{
			if ( this.suppressCodeGeneration )
				return;

			// Cleared before the selection check, so an empty selection leaves an empty box, which
			// also disables Select All through TextChanged.
			this.rtfGeneratedCode.Text = "";

			if ( this.lstTools.SelectedItems.Count < 1 )
				return;

			this.picCoverup.Parent = this.rtfGeneratedCode.Parent;
			this.picCoverup.Location = this.rtfGeneratedCode.Location;
			this.picCoverup.Size = this.rtfGeneratedCode.Size;
			this.picCoverup.BringToFront();
			this.picCoverup.Visible = true;

			Cursor.Current = Cursors.WaitCursor;

			System.Text.StringBuilder sb = new StringBuilder();

			// For one selected tool with key Save in C# with comments on, the output is: switch
			// (e.Tool.Key), {, then    case "Save":    // followed by the tool's type name, the
			// resource comment line,         break;, a blank line, and }. VB emits Select Case,
			// Case "Save" with a ' comment, no break, and End Select.
			if ( this.opVB.Checked )
				sb.Append( "Select Case e.Tool.Key" + "\r\n" );
			else
			{
				sb.Append( "switch (e.Tool.Key)" + "\r\n" );
				sb.Append( "{" + "\r\n" );
			}

			foreach ( ToolWrapper toolWrapper in this.lstTools.SelectedItems )
			{
				if ( toolWrapper != null )
				{
					if ( this.opVB.Checked )
					{
						sb.Append( "    Case \"" );
						// The key is copied as is between the quotes.
						sb.Append( toolWrapper.Tool.Key );
						sb.Append( "\"" );

						if ( this.chGenerateComments.Checked )
						{
							sb.Append( "    " + "' " );
							sb.Append( toolWrapper.Tool.GetType().Name );
						}
						
						sb.Append( "\r\n" );

						if ( this.chGenerateComments.Checked )
							sb.AppendFormat( "        {0}\r\n", SR.GetString("CustomizeDlgGenerateCode_PlaceCodeHereComment_VB") );

						sb.Append( "\r\n" );
					}
					else
					{
						sb.Append( "    case \"" );
						sb.Append( toolWrapper.Tool.Key );
						sb.Append( "\":" );

						if ( this.chGenerateComments.Checked )
						{
							sb.Append( "    " + "// " );
							sb.Append( toolWrapper.Tool.GetType().Name );
						}
						
						sb.Append( "\r\n" );

						if ( this.chGenerateComments.Checked )
							sb.AppendFormat( "        {0}\r\n", SR.GetString("CustomizeDlgGenerateCode_PlaceCodeHereComment_CSharp") );

						sb.Append( "        break;" + "\r\n" );
						sb.Append( "\r\n" );
					}
				}
			}

			if ( this.opVB.Checked )
			{
				sb.Append( "End Select" + "\r\n" );
			}
			else
			{
				sb.Append( "}" + "\r\n" );
			}

			// Assigning Text discards any earlier coloring, so the keyword and comment coloring
			// must run after it.
			this.rtfGeneratedCode.Text = sb.ToString();

			if ( this.opVB.Checked )
			{
				// Whole-word matching means "Case" also matches inside "Select Case", which is
				// colored again with the same color.
				this.SetTextColor( "Select Case", Color.Blue );
				this.SetTextColor( "Case", Color.Blue );
				this.SetTextColor( "End Select", Color.Blue );

				this.SetCommentColor( "'" );
			}
			else
			{
				this.SetTextColor( "switch", Color.Blue );
				this.SetTextColor( "case", Color.Blue );
				this.SetTextColor( "break", Color.Blue );

				this.SetCommentColor( "//" );
			}

			// The coloring passes leave the last match selected; clearing the selection keeps Copy
			// To Clipboard disabled through SelectionChanged.
			this.rtfGeneratedCode.SelectionLength = 0;

			this.picCoverup.Visible = false;
			Cursor.Current = Cursors.Arrow;

			// Lets the hidden cover and the cursor change paint before the code box is redrawn.
			Application.DoEvents();
			this.rtfGeneratedCode.Refresh();
		}

		private void SaveSettingsToRegistry()
		{
			try
			{
				string key = Registry.CurrentUser.Name;
				RegistryPermission permission = new RegistryPermission(RegistryPermissionAccess.AllAccess, key);

				if (Infragistics.Win.Utilities.CanAssert)
					permission.Assert();

				Microsoft.Win32.RegistryKey ultraWinToolbarsKey =
					Registry.CurrentUser.OpenSubKey(@"Software\Infragistics\UltraWinToolbars\CustomizeDialog", true);

				if (ultraWinToolbarsKey != null)
				{
					ultraWinToolbarsKey.SetValue("GenerateCodeDialogX", this.Location.X);
					ultraWinToolbarsKey.SetValue("GenerateCodeDialogY", this.Location.Y);
					
					ultraWinToolbarsKey.SetValue("GenerateCodeDialogWidth", this.Size.Width );
					ultraWinToolbarsKey.SetValue("GenerateCodeDialogHeight", this.Size.Height );

					ultraWinToolbarsKey.SetValue("GenerateCodeSplitterPosition", this.spMain.SplitPosition );

					// Stores "C#" or "VB", the two forms ApplySettingsFromRegistry recognizes.
					ultraWinToolbarsKey.SetValue("Language", (this.opCSharp.Checked) ? "C#" : "VB" );

					ultraWinToolbarsKey.SetValue("GenerateCodeComments", this.chGenerateComments.Checked );

					ultraWinToolbarsKey.SetValue("SortTools", this.mnuSortTools.Checked );

					ultraWinToolbarsKey.SetValue("GenerateCodeShowKeys", this.mnuShowToolKeys.Checked );
				}
			}
			catch (Exception)
			{
			}
		}


		/// <summary>
		/// Colors every comment green, from the marker to the end of its line.
		/// </summary>
		private void SetCommentColor( string commentCharacter )
		{
			int startIndex = 0;
			int foundIndex = -1;
			
			while ( true )
			{
				// The marker is matched case-sensitively as a whole word, and NoHighlight keeps
				// Find from selecting the match.
				foundIndex = this.rtfGeneratedCode.Find(commentCharacter, startIndex, 
										WinForms.RichTextBoxFinds.WholeWord | 
										WinForms.RichTextBoxFinds.MatchCase |
										WinForms.RichTextBoxFinds.NoHighlight );
				if ( foundIndex <= -1 )
					break;
				
				int line = this.rtfGeneratedCode.GetLineFromCharIndex(foundIndex);

				// Walks forward until the line number changes, then steps back one. Example:
				// marker at 20 with the next line starting at 35 stops at 35, end becomes 34,
				// indices 20 to 33 (14 characters) turn green, and the search resumes at 36.
				int end = foundIndex;
				for ( ; end < this.rtfGeneratedCode.Text.Length; end++ )
				{
					if ( this.rtfGeneratedCode.GetLineFromCharIndex(end) != line )
						break;
				}

				end = end - 1;

				// When the marker is the last character on its line or in the text, there is
				// nothing to color and the search only steps past the marker.
				if ( end > foundIndex )
				{
					this.rtfGeneratedCode.SelectionStart = foundIndex;
					this.rtfGeneratedCode.SelectionLength = end - foundIndex;
					this.rtfGeneratedCode.SelectionColor = System.Drawing.Color.Green;

					startIndex = end + "\r\n".Length;
				}
				else
				{
					// move on
					startIndex = foundIndex + commentCharacter.Length;
				}
			}
		}

		/// <summary>
		/// Colors each whole-word, case-sensitive match of the text by selecting it;
		/// GenerateCodeForSelectedTools clears the selection afterward.
		/// </summary>
		private void SetTextColor( string text, Color color )
		{
			int startIndex = 0;
			int foundIndex = -1;
			
			while ( true )
			{
				foundIndex = this.rtfGeneratedCode.Find(text, startIndex, 
										WinForms.RichTextBoxFinds.WholeWord | 
										WinForms.RichTextBoxFinds.MatchCase |
										WinForms.RichTextBoxFinds.NoHighlight );
				if ( foundIndex <= -1 )
					break;
				

				this.rtfGeneratedCode.SelectionStart = foundIndex;
				this.rtfGeneratedCode.SelectionLength = text.Length;
				this.rtfGeneratedCode.SelectionColor = color;

				// move on
				startIndex = foundIndex + text.Length;	
			}
		}

		private void CustomizeDialogGenerateCode_Load(object sender, System.EventArgs e)
		{
			this.Text = SR.GetString("CustomizeDialogGenerateToolClickCodeTitle");

			// Settings are applied first so the language, comment option and show-keys choice are
			// set before the first list fill and code generation.
			this.ApplySettingsFromRegistry();
			this.InitCategoriesAndCommandsLists();
		}

		private void coCategories_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( this.coCategories.SelectedIndex < 0 )
				return;

			// The list is rebuilt from scratch, so any earlier tool selection is lost.
			this.lstTools.Items.Clear();

			CategoryWrapper cw = this.coCategories.Items[this.coCategories.SelectedIndex] as CategoryWrapper;
			if ( cw == null )
				return;

			ToolWrapper tw = null;

			foreach ( ToolBase tool in this.toolbarsManager.Tools )
			{

				// Keeps every tool for All Commands, tools with no category for Unassigned, and
				// otherwise tools whose category equals the entry's text, ignoring case.
				if ( cw.Type == CategoryType.AllCommands ||
					(cw.Type == CategoryType.UnassignedCommands && ToolbarsManagerUtilities.IsNullOrEmpty(tool.SharedProps.Category)) ||
					(cw.Type == CategoryType.None && string.Compare( tool.SharedProps.Category, cw.ToString(), true, System.Globalization.CultureInfo.CurrentCulture ) == 0 ) )
				{
					// MDI-merge-hidden tools, merge tools without an underlying tool, and control
					// container tools are never listed.
					if ( tool.IsHiddenByMdiMerge )
						continue;

					if ( tool.IsMdiMergeTool && null == tool.UnderlyingTool )
						continue;

					if ( tool is ControlContainerTool )
						continue;

					tw = new ToolWrapper( tool );
					// The key display is fixed when each wrapper is built, which is why
					// mnuShowToolKeys_Click rebuilds the list.
					tw.IncludeKeyInToString = this.mnuShowToolKeys.Checked;
					this.lstTools.Items.Add( tw );


				}
			}

			// select the first tool in the list
			if ( this.lstTools.Items.Count > 0 )
				this.lstTools.SelectedIndex = 0;
		}

		/// <summary>
		/// Toggles alphabetical order of the tool list.
		/// </summary>
		private void mnuSortTools_Click(object sender, System.EventArgs e)
		{
			this.mnuSortTools.Checked = !this.mnuSortTools.Checked;
			this.lstTools.Sorted = this.mnuSortTools.Checked;
			
			// Turning Sorted off does not restore the original order of a ListBox, so the list is
			// rebuilt from the category, which also resets the selection to the first tool.
			if ( !this.mnuSortTools.Checked )
			{
				// refresh the list
				this.coCategories_SelectedIndexChanged( this.coCategories, EventArgs.Empty );
			}
		}

		/// <summary>
		/// Rebuilds the list so each new wrapper picks up the toggled key display; the selection
		/// resets to the first tool.
		/// </summary>
		private void mnuShowToolKeys_Click(object sender, System.EventArgs e)
		{
			this.mnuShowToolKeys.Checked = !this.mnuShowToolKeys.Checked;

			// refresh the list
			this.coCategories_SelectedIndexChanged( this.coCategories, EventArgs.Empty );
		}

		private void cmdSelectAllTools_Click(object sender, System.EventArgs e)
		{
			this.suppressCodeGeneration = true;
			this.lstTools.SuspendLayout();

			// Each SetSelected raises SelectedIndexChanged; the suppression flag makes those
			// events no-ops, and one generation follows the loop.
			for ( int i = 0; i < lstTools.Items.Count; i++ )
			{
				this.lstTools.SetSelected( i, true );
			}
			this.lstTools.ResumeLayout();
			this.suppressCodeGeneration = false;

			this.GenerateCodeForSelectedTools();   	
		}

		/// <summary>
		/// Same batching as select all; the final call finds no selection and leaves the code box
		/// empty.
		/// </summary>
		private void cmdClearAllTools_Click(object sender, System.EventArgs e)
		{
			this.suppressCodeGeneration = true;
			for ( int i = 0; i < lstTools.Items.Count; i++ )
			{
				this.lstTools.SetSelected( i, false );
			}
			this.suppressCodeGeneration = false;

			this.GenerateCodeForSelectedTools();  		
		}

		private void lstTools_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.GenerateCodeForSelectedTools();	
		}

		private void opCSharp_Click(object sender, System.EventArgs e)
		{
			this.GenerateCodeForSelectedTools();	
		}

		private void opVB_Click(object sender, System.EventArgs e)
		{
			this.GenerateCodeForSelectedTools();	
		}


		private void cmdSelectAllCode_Click(object sender, System.EventArgs e)
		{
			this.rtfGeneratedCode.SelectionStart = 0;
			this.rtfGeneratedCode.SelectionLength = this.rtfGeneratedCode.Text.Length;
		}

		/// <summary>
		/// Copies only the selected text, and the button is enabled only while a selection exists;
		/// false means the data is not kept on the clipboard after the application exits.
		/// </summary>
		private void cmdCopyToClipboard_Click(object sender, System.EventArgs e)
		{
			Clipboard.SetDataObject( this.rtfGeneratedCode.SelectedText, false );	
		}

		/// <summary>
		/// The list is OwnerDrawVariable, so item height and painting come from these shared
		/// designer helpers.
		/// </summary>
		private void lstTools_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			DesignerUtilities.ProcessMeasureItem( this.toolbarsManager, this, sender, e );
		}

		private void lstTools_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			DesignerUtilities.ProcessDrawItem( this.toolbarsManager, this, sender, e );
		}	
	
		private void rtfGeneratedCode_SelectionChanged(object sender, System.EventArgs e)
		{
			this.cmdCopyToClipboard.Enabled = this.rtfGeneratedCode.SelectionLength > 0;
		}

		private void rtfGeneratedCode_TextChanged(object sender, System.EventArgs e)
		{
			this.cmdSelectAllCode.Enabled = !ToolbarsManagerUtilities.IsNullOrEmpty( this.rtfGeneratedCode.Text );	
		}

		/// <summary>
		/// Saves settings on every close, including closing through Close or Escape, since cmdClose
		/// is the CancelButton.
		/// </summary>
		private void CustomizeDialogGenerateCode_Closed(object sender, System.EventArgs e)
		{
			this.SaveSettingsToRegistry();	
		}


		private void chGenerateComments_CheckedChanged(object sender, System.EventArgs e)
		{
			this.GenerateCodeForSelectedTools();	
		}
	}
}
