/*
 * Lets the user create a new tool and add it to an UltraToolbarsManager's Tools collection. On
 * load the type combo is filled from the static ToolTypes registry, filtered by IncludeToolInList.
 * The category combo is filled from the categories of existing tools, and a free caption and key
 * are proposed. The key box copies the caption until the user types in it. Typing in either box
 * stops type changes from overwriting them. Add checks the key for duplicates, builds the tool
 * through the selected definition's provider, adds it, notifies the customizer, records the chosen
 * type in a static field shared by every instance, and resets the boxes for the next tool.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Text;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Summary description for CustomizeDialogNewTool.
	/// </summary>
	public class CustomizeDialogNewTool : System.Windows.Forms.Form
	{

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox coType;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtToolKey;
		/// <summary>
		/// These six flags go unchanged to DesignerUtilities.IsToolDefinitionValid to filter the
		/// offered tool types; they stay false when only the three-argument constructor runs.
		/// </summary>
		private bool ensureVisibleOnMenus;
		private bool ensureVisibleOnToolbars;
		private bool ensureVisibleOnVerticalToolbars;
		private bool ensureVisibleOnRibbonGroup;
		private bool ensureVisibleOnApplicationMenuArea;
		private bool ensureVisibleOnQat;
		private TaskPaneFilterMode taskPaneFilterMode;
		private UltraToolbarsManager toolbarsManager;
		/// <summary>
		/// On load this is matched case-insensitively against the category items; null or empty
		/// selects item 0 instead.
		/// </summary>
		private string defaultCategory = string.Empty;
		private System.Windows.Forms.ComboBox coCategory;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Receives OnNewToolAdded after each tool that is added without an exception.
		/// </summary>
		private Infragistics.Win.UltraWinToolbars.Design.IToolbarCustomizer customizeDialog;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtToolCaption;
		/// <summary>
		/// Set by any key press in the key box; from then on caption edits are no longer copied
		/// into the key, until a successful add clears it.
		/// </summary>
		private bool toolKeyChangedByUser;
		private bool toolCaptionChangedByUser;
		private System.Windows.Forms.TextBox txtToolCustomizerCaption;
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button cmdClose;
		/// <summary>
		/// Guid.Empty means no restriction; otherwise only types whose placement type is assignable
		/// to this type's placement type are listed, and this type is preselected.
		/// </summary>
		private Guid limitToToolTypeId = Guid.Empty;
		/// <summary>
		/// When true, the form closes itself after a successful add.
		/// </summary>
		private bool autoCloseDialog;

		#region Private/Internal Code
		/// <summary>
		/// InitializeComponent must run before InitializeDialogStrings, which writes to the
		/// controls it creates.
		/// </summary>
		internal CustomizeDialogNewTool ( UltraToolbarsManager toolbarsManager, Infragistics.Win.UltraWinToolbars.Design.IToolbarCustomizer customizeDialog, string defaultCategory )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent ();

			//
			// localize strings
			//
			InitializeDialogStrings();

			//
			// set toolbarsManager and customizeDialog
			//
			this.toolbarsManager = toolbarsManager;
			this.customizeDialog = customizeDialog;
			this.defaultCategory = defaultCategory;
			//
			// Out of the box still support max/min buttons. 
			//
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;

			// Because the later false assignments win, the net result is a fixed dialog border
			// with the control box turned back on (InitializeComponent turns it off) and no
			// maximize or minimize buttons.
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}

		/// <summary>
		/// Runs the base constructor first, then stores the visibility filters that
		/// IncludeToolInList reads.
		/// </summary>
		internal CustomizeDialogNewTool
				(
					UltraToolbarsManager toolbarsManager,
					Infragistics.Win.UltraWinToolbars.Design.IToolbarCustomizer customizeDialog,
					string defaultCategory, 
					bool ensureVisibleOnMenus, 
					bool ensureVisibleOnToolbars, 
					bool ensureVisibleOnVerticalToolbars, 
					bool ensureVisibleOnRibbonGroup, 
					bool ensureVisibleOnApplicationMenuArea, 
					bool ensureVisibleOnQat, 
					TaskPaneFilterMode taskPaneFilterMode 
				) : this( toolbarsManager, customizeDialog, defaultCategory)
		{
			this.ensureVisibleOnMenus = ensureVisibleOnMenus;
			this.ensureVisibleOnToolbars = ensureVisibleOnToolbars;
			this.ensureVisibleOnVerticalToolbars = ensureVisibleOnVerticalToolbars;
			this.ensureVisibleOnRibbonGroup = ensureVisibleOnRibbonGroup;
			this.ensureVisibleOnApplicationMenuArea = ensureVisibleOnApplicationMenuArea;
			this.ensureVisibleOnQat = ensureVisibleOnQat;

			this.taskPaneFilterMode = taskPaneFilterMode;
		}

		//  These params are used by the QuickCustomize Dialog so that it closes itself
		//  when a tool is added and the tool created is limited to one of a specifc type
		//  IE ComboBoxTool
		//
		internal CustomizeDialogNewTool(
												UltraToolbarsManager toolbarsManager,
												Infragistics.Win.UltraWinToolbars.Design.IToolbarCustomizer customizeDialog,
												string defaultCategory, 
												bool ensureVisibleOnMenus, 
												bool ensureVisibleOnToolbars, 
												bool ensureVisibleOnVerticalToolbars, 
												bool ensureVisibleOnRibbonGroup, 
												bool ensureVisibleOnApplicationMenuArea, 
												bool ensureVisibleOnQat, 
												Guid typeToCreate,
												bool autoCloseDialog
												) : this ( toolbarsManager, customizeDialog, defaultCategory, ensureVisibleOnMenus, ensureVisibleOnToolbars,
												ensureVisibleOnVerticalToolbars, ensureVisibleOnRibbonGroup, ensureVisibleOnApplicationMenuArea, ensureVisibleOnQat,
												TaskPaneFilterMode.IgnoreTaskPaneInfo )
		{
			// The chained constructor has already set the filter mode to IgnoreTaskPaneInfo; this
			// type id restricts both the list and the preselection.
			this.limitToToolTypeId = typeToCreate;
			this.autoCloseDialog = autoCloseDialog;
		}

		/// <summary>
		/// Replaces the designer texts with localized strings; the title is replaced again on Load
		/// with a different resource key.
		/// </summary>
		private void InitializeDialogStrings()
		{
			this.label1.Text = SR.GetString( "CustomizeDlgNewToolCaption" );
			this.cmdAdd.Text = SR.GetString( "CustomizeDlgNewToolAdd" );
			this.cmdClose.Text = SR.GetString( "CustomizeLoadSaveCloseButton" );
			this.label2.Text = SR.GetString( "CustomizeDlgNewToolType" );
			this.label3.Text = SR.GetString( "CustomizeDlgNewToolKey" );
			this.label5.Text = SR.GetString( "CustomizeDlgNewToolCategory" );
			this.label4.Text = SR.GetString( "CustomizeDlgNewToolCustomizerCaption" );
			this.Text = SR.GetString( "CustomizeDlgNewToolTitle" );
		}
		#endregion //Private/Internal Code
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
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
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.txtToolCaption = new System.Windows.Forms.TextBox();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.coType = new System.Windows.Forms.ComboBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.label3 = new System.Windows.Forms.Label();
			this.txtToolKey = new System.Windows.Forms.TextBox();
			this.coCategory = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtToolCustomizerCaption = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 53);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Ca&ption";
			// 
			// txtToolCaption
			// 
			this.txtToolCaption.Location = new System.Drawing.Point(8, 69);
			this.txtToolCaption.Name = "txtToolCaption";
			this.txtToolCaption.Size = new System.Drawing.Size(256, 21);
			this.txtToolCaption.TabIndex = 3;
			this.txtToolCaption.Text = "";
			this.txtToolCaption.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtToolCaption_KeyPress);
			this.txtToolCaption.TextChanged += new System.EventHandler(this.txtToolCaption_TextChanged);
			// 
			// cmdAdd
			// 
			this.cmdAdd.Enabled = false;
			this.cmdAdd.Location = new System.Drawing.Point(112, 213);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(71, 24);
			this.cmdAdd.TabIndex = 10;
			this.cmdAdd.Text = "Add";
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(192, 213);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(71, 24);
			this.cmdClose.TabIndex = 11;
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(7, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Tool &Type";
			// 
			// coType
			// 
			this.coType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coType.Location = new System.Drawing.Point(8, 24);
			this.coType.Name = "coType";
			this.coType.Size = new System.Drawing.Size(256, 21);
			this.coType.Sorted = true;
			this.coType.TabIndex = 1;
			this.coType.SelectedIndexChanged += new System.EventHandler(this.coType_SelectedIndexChanged);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 115);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "&Key";
			// 
			// txtToolKey
			// 
			this.txtToolKey.Location = new System.Drawing.Point(8, 131);
			this.txtToolKey.Name = "txtToolKey";
			this.txtToolKey.Size = new System.Drawing.Size(120, 21);
			this.txtToolKey.TabIndex = 5;
			this.txtToolKey.Text = "";
			this.txtToolKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtToolKey_KeyPress);
			this.txtToolKey.TextChanged += new System.EventHandler(this.txtToolKey_TextChanged);
			// 
			// coCategory
			// 
			this.coCategory.Location = new System.Drawing.Point(8, 179);
			this.coCategory.Name = "coCategory";
			this.coCategory.Size = new System.Drawing.Size(256, 21);
			this.coCategory.TabIndex = 9;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(7, 163);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(184, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "&Category";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(144, 115);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "C&ustomizer Caption";
			// 
			// txtToolCustomizerCaption
			// 
			this.txtToolCustomizerCaption.Location = new System.Drawing.Point(144, 131);
			this.txtToolCustomizerCaption.Name = "txtToolCustomizerCaption";
			this.txtToolCustomizerCaption.Size = new System.Drawing.Size(120, 21);
			this.txtToolCustomizerCaption.TabIndex = 7;
			this.txtToolCustomizerCaption.Text = "";
			// 
			// label6
			// 
			this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label6.Location = new System.Drawing.Point(8, 104);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(256, 2);
			this.label6.TabIndex = 12;
			// 
			// CustomizeDialogNewTool
			// 
			this.AcceptButton = this.cmdAdd;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(272, 245);
			this.ControlBox = false;
			this.Controls.Add(this.label6);
			this.Controls.Add(this.coCategory);
			this.Controls.Add(this.coType);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdAdd);
			this.Controls.Add(this.txtToolCaption);
			this.Controls.Add(this.txtToolKey);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtToolCustomizerCaption);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomizeDialogNewTool";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Tool";
			this.Load += new System.EventHandler(this.CustomizeDialogNewTool_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The order matters: InitToolTypeCombo must select a type before InitCaptionAndKey reads
		/// the selected definition. Setting SelectedIndex there already raises
		/// coType_SelectedIndexChanged, which fills the boxes once before the explicit call.
		/// </summary>
		private void CustomizeDialogNewTool_Load(object sender, System.EventArgs e)
		{	
			// initialize strings
			this.Text = SR.GetString( "CustomizeNewToolTitle" );
			
			// fill the tool list
			InitToolTypeCombo();

			//initialize category
			InitCategoryCombo();

			//initialize caption and type
			InitCaptionAndKey();
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			// On a duplicate key a warning is shown and nothing is created; the form stays open
			// with the boxes unchanged.
			if ( this.toolbarsManager.Tools.Exists( txtToolKey.Text ) )
			{
				string errMsg = SR.GetString( "CustomizeDuplicateToolMessage", txtToolKey.Text);
				UltraMessageBoxManager.Show( this, errMsg, 
					SR.GetString( "CustomizeDuplicateToolTitle"),
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning );
				return;

			}
			// create a new tool - pass in the key
			ToolBase toolNew = CreateTool();
			
			//set the new tool's props
			toolNew.SharedProps.Caption = txtToolCaption.Text;
			toolNew.SharedProps.CustomizerCaption = txtToolCustomizerCaption.Text;

			// Check for an empty category according to CustomizeEmptyCategoryLiteral
			if ( coCategory.Text != SR.GetString( "CustomizeEmptyCategoryLiteral" ) )
				toolNew.SharedProps.Category = coCategory.Text;

			//add the new tool to the toolbars manager
			try
			{
				// Any exception from Add, the notification or the resets below shows the add-tool
				// error and returns, so auto-close is skipped.
				toolbarsManager.Tools.Add( toolNew );

				// notify the ui
				customizeDialog.OnNewToolAdded( toolNew );

				// Remember the tool definition's tool id so the same type is selected
				// the next time the type combo is initialized.
				if ( this.coType.SelectedIndex > -1 )
				{
					// lastToolID is static, so the type chosen here becomes the preselection for
					// every dialog opened later in the process.
					ToolDefinition toolDefinition = this.coType.Items[ this.coType.SelectedIndex ] as ToolDefinition;

					if ( toolDefinition != null )
						CustomizeDialogNewTool.lastToolID = toolDefinition.ToolID;
				}

				// The flags are cleared first so that the refilled caption and key, and later type
				// changes, go back to automatic naming.
				this.ResetTextChangedFlags();
				this.InitCaptionAndKey();

				// set focus to the caption field
				ToolbarsManagerUtilities.FocusControl( txtToolCaption );

				txtToolCaption.SelectAll();
			}
			catch
			{
				string errMsg = SR.GetString( "CustomizeAddToolError", txtToolKey.Text);
				UltraMessageBoxManager.Show( this, errMsg, 
					SR.GetString( "CustomizeAddToolErrorTitle"),
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning );
				return;
			}

			// This is reached only when the try block finished without an exception.
			if(this.autoCloseDialog)
			{
				this.Close();
			}
		}

		private void txtToolKey_TextChanged(object sender, System.EventArgs e)
		{
			// Add is enabled only while the key is non-empty; the designer starts it disabled
			// until InitCaptionAndKey fills the key.
			this.cmdAdd.Enabled = ( this.txtToolKey.Text.Length > 0 );
		}

		private void txtToolKey_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			this.toolKeyChangedByUser = true;
		}

		private void txtToolCaption_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			this.toolCaptionChangedByUser = true;
		}

		private void txtToolCaption_TextChanged(object sender, System.EventArgs e)
		{
			// The key follows the caption with ampersands removed, for example caption "&Save"
			// gives key "Save". Programmatic caption changes flow through here too.
			if ( this.toolKeyChangedByUser == false )
				this.txtToolKey.Text = this.txtToolCaption.Text.Replace("&", string.Empty);
		}	

		#region Tool creation code

		private Infragistics.Win.UltraWinToolbars.ToolBase CreateTool()
		{
			// Returns null when no type is selected or the selected item is not a ToolDefinition.
			if ( coType.SelectedIndex > -1 )
			{
				ToolDefinition toolDefinition = this.coType.Items[ this.coType.SelectedIndex ] as ToolDefinition;

				if ( toolDefinition != null )
					return toolDefinition.ToolProvider.CreateToolInstance(toolDefinition.ToolID, this.txtToolKey.Text );
				else
					return null;
			}
			else
				return null;
		}

		private string GetDefaultToolName( string nameBase )
		{
			// Tries the suffixes 1 to 999 in order: with base "Tool", if "Tool1" and "Tool2" exist
			// it returns "Tool3". If all are taken, it warns and returns empty, and that empty key
			// disables Add.
			for ( int i = 1; i < 1000; i++ )
			{
				if ( this.toolbarsManager.Tools.Exists( nameBase + i.ToString() ) == false )
					return nameBase + i.ToString();
			}
			
			string errMsg = SR.GetString( "CustomizeCreateToolError" );
			UltraMessageBoxManager.Show( this, errMsg, 
				SR.GetString( "CustomizeCreateToolErrorTitle"),
				MessageBoxButtons.OK, 
				MessageBoxIcon.Warning );

			return string.Empty;
		}

		/// <summary>
		/// The method is static, so the dialog is passed explicitly; a null dialog excludes
		/// everything. The limit check excludes a type only when both placement types resolve and
		/// are not assignable. Otherwise it falls through to the general validity check.
		/// </summary>
		private static bool IncludeToolInList( ToolDefinition toolDefinition, CustomizeDialogNewTool dialog )
		{
			if ( dialog == null )
				return false;

			//  Qick CUstomize dialog only wants to create limited types of tools
			//  IE ComboBoxTool
			//
			if ( dialog.limitToToolTypeId != Guid.Empty )
			{
				// get the placement info of the limitToToolId type
				ToolDefinition limitTypeDef = UltraToolbarsManager.ToolTypes[ dialog.limitToToolTypeId ] as ToolDefinition;

				if ( limitTypeDef != null )
				{
					System.Type limitToolType = DesignerUtilities.GetPlacementInfo( limitTypeDef ).ToolType;

					// compute the type of the toolDef param
					System.Type currentType = DesignerUtilities.GetPlacementInfo( toolDefinition ).ToolType;

					if ( limitToolType != null && currentType != null )
					{
						// if the currentType is not assignable from limitToTool type
						// skip it
						if ( !limitToolType.IsAssignableFrom( currentType ) )
							return false;
					}
				}
			}

			// The argument before the filter mode is true when the manager does not support the
			// Office 2007 view style.
			return DesignerUtilities.IsToolDefinitionValid( toolDefinition, dialog.ensureVisibleOnMenus, dialog.ensureVisibleOnToolbars,
				dialog.ensureVisibleOnVerticalToolbars, dialog.ensureVisibleOnRibbonGroup, dialog.ensureVisibleOnApplicationMenuArea, dialog.ensureVisibleOnQat,
				!dialog.toolbarsManager.SupportsOffice2007ViewStyle,
				dialog.taskPaneFilterMode );
		}

		/// <summary>
		/// The process-wide default preselection starts at the button tool id and is overwritten
		/// after each successful add.
		/// </summary>
		private static Guid lastToolID = UltraToolbarsManager.BUTTON_TOOLID;

		private void InitCaptionAndKey()
		{
			// With no type selected, the caption and key keep their text; the customizer caption
			// is always cleared.
			if ( this.coType.SelectedIndex > -1 )
			{
				ToolDefinition toolDefinition = this.coType.Items[ this.coType.SelectedIndex ] as ToolDefinition;

				if ( toolDefinition != null )
					this.txtToolCaption.Text = this.txtToolKey.Text = this.GetDefaultToolName( toolDefinition.InstanceNameBase );
			}

			this.txtToolCustomizerCaption.Text = string.Empty;
		}

		private void InitCategoryCombo()
		{
			// The empty-category literal is always item 0, which is selected when no default
			// category is given.
			this.coCategory.Items.Add( SR.GetString( "CustomizeEmptyCategoryLiteral" ) );

			foreach ( ToolBase tool in this.toolbarsManager.Tools )
			{
				bool nameExists = false;
				if ( ToolbarsManagerUtilities.IsNullOrEmpty(tool.SharedProps.Category) == false)
				{
					// Matching is case-insensitive under the current culture, so "File" and "file"
					// produce one entry spelled as first seen; a category equal to the literal is
					// also skipped.
					foreach(object cat in coCategory.Items)
						if ( string.Compare( cat.ToString(), tool.SharedProps.Category, true, CultureInfo.CurrentCulture ) == 0  )
						{
							nameExists = true;
							break;
						}

					if ( nameExists == false )			
						this.coCategory.Items.Add( tool.SharedProps.Category );
				}
			}
			

			//  Select the default category
			//
			if ( !ToolbarsManagerUtilities.IsNullOrEmpty( this.defaultCategory ) )
			{
				// If nothing matches, no item is selected and the editable combo keeps its current
				// text.
				for ( int i = 0; i < this.coCategory.Items.Count; i++ )
				{
					if ( string.Compare( this.coCategory.Items[ i ].ToString(), this.defaultCategory, true, CultureInfo.CurrentCulture ) == 0 )
					{
						this.coCategory.SelectedIndex = i;
						break;
					}
				}
			}
			else
				this.coCategory.SelectedIndex = 0;
		}

		private void InitToolTypeCombo()
		{
			System.Collections.IDictionaryEnumerator dictionaryEnumerator = UltraToolbarsManager.ToolTypes.GetEnumerator();
			ToolDefinition toolDefinition;

			while ( dictionaryEnumerator.MoveNext() )
			{			
				toolDefinition = UltraToolbarsManager.ToolTypes[ dictionaryEnumerator.Key ] as ToolDefinition;

				//  If we are this dialog from the Quick Custom Dialog, we only want to limit the tools
				//  that we can create, so check the type of the tool def and make sure it is assignable
				//  from the specified type
				// 
				if ( toolDefinition != null )
				{
					// Custom types are always considered; built-in types are considered only when
					// the manager allows them in the customizer.
					if ( toolDefinition.IsCustom || this.toolbarsManager.ShowBuiltInToolTypesInCustomizer )
					{
						if ( IncludeToolInList( toolDefinition, this ) )
						{
							// add it to the combo 
							this.coType.Items.Add( toolDefinition );
						}
					}
				}
			}

			// A limit type takes precedence over the remembered last type for the preselection.
			Guid id = ( this.limitToToolTypeId == Guid.Empty ) ? lastToolID : this.limitToToolTypeId;

			for ( int i = 0; i < coType.Items.Count; i++ )
			{
				ToolDefinition definition = coType.Items[i] as ToolDefinition;

				if ( definition != null && definition.ToolID == id )
				{
					coType.SelectedIndex = i;
					break;
				}
			}

			//  If there is only one thing in the list, disable it
			if ( this.coType.Items.Count <= 1 )
				coType.Enabled = false;

			// This falls back to the first item when the preferred id is not listed; because the
			// combo is sorted, that is the alphabetically first definition by its ToString.
			if ( this.coType.SelectedIndex == -1 && this.coType.Items.Count > 0 )
				this.coType.SelectedIndex = 0;

		}
		
		#endregion //Tool creation code

		#region Text changed by user helper methods
		
		/// <summary>
		/// Called only after a successful add, so type changes resume refilling the caption and
		/// key.
		/// </summary>
		private void ResetTextChangedFlags()
		{
			this.toolKeyChangedByUser = false;
			this.toolCaptionChangedByUser = false;
		}

		/// <summary>
		/// True once the user has typed in either the key or the caption box.
		/// </summary>
		private bool TextChangedByUser
		{
			get
			{
				return this.toolKeyChangedByUser == true || this.toolCaptionChangedByUser == true;
			}
		}
		#endregion // Text changed by user helper methods

		/// <summary>
		/// A type change refills the caption and key only while neither box has been typed in, so
		/// user edits survive switching types.
		/// </summary>
		private void coType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( this.TextChangedByUser == false )
				this.InitCaptionAndKey();
		}

	}
}
