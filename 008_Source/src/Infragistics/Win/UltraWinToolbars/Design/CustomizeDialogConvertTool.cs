/*
 * A design-time dialog that changes a toolbar tool to another registered tool type. On Load it
 * shows the tool's key and current type, fills the destination combo with every listed type except
 * the tool's own, and lists the tool's instances with their owner and index. Choosing a
 * destination type checks each listed instance against where the new type can be shown, marking
 * failures with an icon and an error provider message. OK passes the tool and chosen definition to
 * ConvertToolType, which rebuilds the tool under a temporary key, adds new instances beside the
 * old ones, removes the old root tool and then restores its key.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	internal class CustomizeDialogConvertTool : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtToolToConvertKey;
		private System.Windows.Forms.ComboBox cboToolToConvertType;
		private System.Windows.Forms.ComboBox cboDestinationType;
		private System.Windows.Forms.Label lblInstances;
		private System.Windows.Forms.Label lblToolKey;
		private System.Windows.Forms.Label lblCurrentToolType;
		private System.Windows.Forms.Label lblNewToolType;
		private System.Windows.Forms.ColumnHeader lvwColumnOwner;
        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ColumnHeader lvwColumnIndex;
        private System.Windows.Forms.ListView lvwToolInstances;
		private System.Windows.Forms.ImageList ilStateImages;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		/// <summary>
		/// Set once by the constructor and read by Load, the selection handler and the OK handler;
		/// the constructor's null check means it is never null after construction.
		/// </summary>
		private Infragistics.Win.UltraWinToolbars.ToolBase toolToConvert = null;
		private System.Windows.Forms.Label lblHorzLine;

		internal CustomizeDialogConvertTool(Infragistics.Win.UltraWinToolbars.ToolBase toolToConvert)
		{
			// Throws before InitializeComponent, so no controls are created for a null tool.
			if (toolToConvert == null)
				throw new ArgumentNullException();

			InitializeComponent();

			this.InitializeDialogStrings();

			this.toolToConvert = toolToConvert;

			// Form is no longer resizable
			//
			this.MaximizeBox = true; 
			this.MinimizeBox = true; 
			this.ControlBox  = true; 

			// These assignments come after the ones above and win, giving a fixed-size dialog with
			// no maximize or minimize box; ControlBox stays true, so the close box remains.
			this.FormBorderStyle	= System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox		= false;
			this.MinimizeBox		= false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
		{
			// The ImageList was built with the components container, so it is disposed here along
			// with it.
			if (disposing)
			{
				if (components != null) 
				{
                    components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CustomizeDialogConvertTool));
			this.txtToolToConvertKey = new System.Windows.Forms.TextBox();
			this.cboToolToConvertType = new System.Windows.Forms.ComboBox();
			this.cboDestinationType = new System.Windows.Forms.ComboBox();
			this.lvwToolInstances = new System.Windows.Forms.ListView();
			this.lvwColumnOwner = new System.Windows.Forms.ColumnHeader();
			this.lvwColumnIndex = new System.Windows.Forms.ColumnHeader();
			this.ilStateImages = new System.Windows.Forms.ImageList(this.components);
			this.lblInstances = new System.Windows.Forms.Label();
			this.lblToolKey = new System.Windows.Forms.Label();
			this.lblCurrentToolType = new System.Windows.Forms.Label();
			this.lblNewToolType = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.lblHorzLine = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtToolToConvertKey
			// 
			this.txtToolToConvertKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtToolToConvertKey.Location = new System.Drawing.Point(136, 48);
			this.txtToolToConvertKey.Name = "txtToolToConvertKey";
			this.txtToolToConvertKey.ReadOnly = true;
			this.txtToolToConvertKey.Size = new System.Drawing.Size(200, 21);
			this.txtToolToConvertKey.TabIndex = 4;
			this.txtToolToConvertKey.Text = "";
			// 
			// cboToolToConvertType
			// 
			this.cboToolToConvertType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cboToolToConvertType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboToolToConvertType.Enabled = false;
			this.cboToolToConvertType.Location = new System.Drawing.Point(136, 72);
			this.cboToolToConvertType.Name = "cboToolToConvertType";
			this.cboToolToConvertType.Size = new System.Drawing.Size(200, 21);
			this.cboToolToConvertType.TabIndex = 6;
			// 
			// cboDestinationType
			// 
			this.cboDestinationType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cboDestinationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.errorProvider1.SetIconAlignment(this.cboDestinationType, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
			this.cboDestinationType.Location = new System.Drawing.Point(136, 8);
			this.cboDestinationType.Name = "cboDestinationType";
			this.cboDestinationType.Size = new System.Drawing.Size(200, 21);
			this.cboDestinationType.TabIndex = 1;
			this.cboDestinationType.SelectedIndexChanged += new System.EventHandler(this.cboDestinationType_SelectedIndexChanged);
			// 
			// lvwToolInstances
			// 
			this.lvwToolInstances.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvwToolInstances.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								this.lvwColumnOwner,
																								this.lvwColumnIndex});
			this.lvwToolInstances.FullRowSelect = true;
			this.lvwToolInstances.GridLines = true;
			this.lvwToolInstances.Location = new System.Drawing.Point(8, 124);
			this.lvwToolInstances.Name = "lvwToolInstances";
			this.lvwToolInstances.Size = new System.Drawing.Size(328, 126);
			this.lvwToolInstances.SmallImageList = this.ilStateImages;
			this.lvwToolInstances.TabIndex = 8;
			this.lvwToolInstances.View = System.Windows.Forms.View.Details;
			// 
			// lvwColumnOwner
			// 
			this.lvwColumnOwner.Text = "Owner";
			this.lvwColumnOwner.Width = 200;
			// 
			// lvwColumnIndex
			// 
			this.lvwColumnIndex.Text = "Index";
			this.lvwColumnIndex.Width = 70;
			// 
			// ilStateImages
			// 
            this.ilStateImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ilStateImages.ImageSize = new System.Drawing.Size(16, 16);
            this.ilStateImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilStateImages.ImageStream")));
            this.ilStateImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblInstances
			// 
			this.lblInstances.AutoSize = true;
			this.lblInstances.Location = new System.Drawing.Point(8, 104);
			this.lblInstances.Name = "lblInstances";
			this.lblInstances.Size = new System.Drawing.Size(81, 14);
			this.lblInstances.TabIndex = 7;
			this.lblInstances.Text = "Tool Instances:";
			// 
			// lblToolKey
			// 
			this.lblToolKey.AutoSize = true;
			this.lblToolKey.Location = new System.Drawing.Point(8, 52);
			this.lblToolKey.Name = "lblToolKey";
			this.lblToolKey.Size = new System.Drawing.Size(26, 14);
			this.lblToolKey.TabIndex = 3;
			this.lblToolKey.Text = "Key:";
			// 
			// lblCurrentToolType
			// 
			this.lblCurrentToolType.AutoSize = true;
			this.lblCurrentToolType.Location = new System.Drawing.Point(8, 76);
			this.lblCurrentToolType.Name = "lblCurrentToolType";
			this.lblCurrentToolType.Size = new System.Drawing.Size(99, 14);
			this.lblCurrentToolType.TabIndex = 5;
			this.lblCurrentToolType.Text = "Current Tool Type:";
			// 
			// lblNewToolType
			// 
			this.lblNewToolType.AutoSize = true;
			this.lblNewToolType.Location = new System.Drawing.Point(8, 12);
			this.lblNewToolType.Name = "lblNewToolType";
			this.lblNewToolType.Size = new System.Drawing.Size(83, 14);
			this.lblNewToolType.TabIndex = 0;
			this.lblNewToolType.Text = "New Tool Type:";
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Enabled = false;
			this.btnOk.Location = new System.Drawing.Point(184, 258);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(72, 24);
			this.btnOk.TabIndex = 9;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(264, 258);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// errorProvider1
			// 
			this.errorProvider1.DataMember = null;
			this.errorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.Icon")));
			// 
			// lblHorzLine
			// 
			this.lblHorzLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblHorzLine.Location = new System.Drawing.Point(8, 36);
			this.lblHorzLine.Name = "lblHorzLine";
			this.lblHorzLine.Size = new System.Drawing.Size(328, 2);
			this.lblHorzLine.TabIndex = 2;
			// 
			// CustomizeDialogConvertTool
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(344, 288);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblHorzLine,
																		  this.btnOk,
																		  this.btnCancel,
																		  this.lblInstances,
																		  this.lblToolKey,
																		  this.lblCurrentToolType,
																		  this.lblNewToolType,
																		  this.lvwToolInstances,
																		  this.cboToolToConvertType,
																		  this.txtToolToConvertKey,
																		  this.cboDestinationType});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomizeDialogConvertTool";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Tool Type Conversion";
			this.Load += new System.EventHandler(this.CustomizeDialogConvertTool_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fills the controls once the form loads; this needs the tool, its manager and its shared
		/// instance list.
		/// </summary>
		private void CustomizeDialogConvertTool_Load(object sender, EventArgs e)
		{
			if (this.toolToConvert == null)
				return;

			this.txtToolToConvertKey.Text = this.toolToConvert.Key;
			// Applies only to the destination list, so the current-type combo can still show a
			// built-in type.
			bool excludeStockTypes = !this.toolToConvert.ToolbarsManager.ShowBuiltInToolTypesInCustomizer;

			// Initialize the tool types combos
			InitializeToolTypeList(this.cboToolToConvertType, null, this.toolToConvert, false);

			// The current-type combo gets the tool as its default so its own type is selected;
			// this combo excludes that type and has no default, so the first sorted entry is
			// selected.
			InitializeToolTypeList(this.cboDestinationType, this.toolToConvert, null, excludeStockTypes);

			// Initialize the tools list
			this.lvwToolInstances.Items.Clear();
			// Uses the same menu and bumped-toolbar filters as ConvertToolType, so the list shows
			// the instances that conversion recreates.
			foreach (ToolBase toolInstance in this.toolToConvert.SharedProps.ToolInstances)
			{
				// Skip the bumped tools toolbar and tools on non-root menu instances because they are not editable
				// by the developer and would confuse things if only some of the instances of a 
				// tool were converted
				if (toolInstance.OwnerIsMenuInternal && !toolInstance.OwningMenuInternal.IsRootTool)
					continue;
				if (toolInstance.OwnerIsToolbarInternal && toolInstance.OwningToolbarInternal.IsBumpedToolsToolbar)
					continue;

				ListViewItem lvi = new ListViewItem();

				// Instances with no owner are skipped, and owners that are neither menu nor
				// toolbar are shown by their runtime type name.
				if (toolInstance.OwnerIsMenuInternal)
					lvi.Text = string.Format(SR.GetString("ConvertToolDlg_OwnerDescriptionMenu"), toolInstance.OwningMenuInternal.Key);
				else if (toolInstance.OwnerIsToolbarInternal)
					lvi.Text = string.Format(SR.GetString("ConvertToolDlg_OwnerDescriptionToolbar"), toolInstance.OwningToolbarInternal.Key);
				else if (toolInstance.OwnerIsNull)
					continue;
				else
					lvi.Text = string.Format(SR.GetString("ConvertToolDlg_OwnerDescriptionOther"), toolInstance.OwnerInternal.GetType().Name);

				lvi.SubItems.Add(toolInstance.Index.ToString());
				// The selection handler reads the instance back from Tag to check its owner.
				lvi.Tag = toolInstance;

				this.lvwToolInstances.Items.Add(lvi);
			}			

			// With no destination types, SelectedItem would be null and conversion would do
			// nothing, so OK stays disabled.
			this.btnOk.Enabled = cboDestinationType.Items.Count > 0;
		}

		/// <summary>
		/// Fills a combo with ToolDefinition values from UltraToolbarsManager.ToolTypes, skipping
		/// other values, the task pane tool id, TaskPaneTool subclasses and, when excludeStockTypes
		/// is set, non-custom definitions. A definition matching toolToExclude is left out; one
		/// matching defaultTool is remembered for selection.
		/// </summary>
		private static void InitializeToolTypeList(ComboBox combo, ToolBase toolToExclude, ToolBase defaultTool, bool excludeStockTypes)
		{
			combo.Items.Clear();
			
			object itemToSelect = null;

			foreach (DictionaryEntry entry in UltraToolbarsManager.ToolTypes)
			{
				ToolDefinition toolDefinition = entry.Value as ToolDefinition;

				if ( null == toolDefinition || toolDefinition.ToolID == UltraToolbarsManager.TASKPANE_TOOLID )
					continue;

				if (DesignerUtilities.GetPlacementInfo(toolDefinition).ToolType.IsSubclassOf(typeof(TaskPaneTool)))
					continue;

				if ( excludeStockTypes && !toolDefinition.IsCustom )
					continue;

				ToolDefinition toolDef = entry.Value as ToolDefinition;
				
				if ( null == toolToExclude || !DesignerUtilities.IsSameToolType( toolToExclude, toolDef ) )
				{
					combo.Items.Add(toolDefinition);

					// Look for the default tool's type and select it.
					if ( null != defaultTool && DesignerUtilities.IsSameToolType(defaultTool, toolDef) )
						itemToSelect = toolDef;
				}
			}

			// Setting Sorted orders the items already added by their display text.
			if ( combo.Items.Count > 0 )
				combo.Sorted = true;

			// When no default matched, itemToSelect is null and nothing is selected, so the next
			// step falls back to index 0; an empty combo keeps -1.
			combo.SelectedItem = itemToSelect;

			if ( -1 == combo.SelectedIndex && combo.Items.Count > 0 )
				combo.SelectedIndex = 0;
		}


		/// <summary>
		/// The button's DialogResult is OK, so the form closes after this handler; a
		/// non-ToolDefinition selection becomes null and ConvertToolType returns without changes.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			ConvertToolType( this.toolToConvert, 
				this.cboDestinationType.SelectedItem as ToolDefinition );
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Static, so it needs only the tool and a target definition. The new root takes the old
		/// root's settings, each editable instance gets a new copy holding that instance's own
		/// settings, and the key swap happens last.
		/// </summary>
		public static void ConvertToolType( ToolBase toolToConvert, 
			ToolDefinition toolDefinition )
		{
			UltraToolbarsManager tbarMgr = toolToConvert.ToolbarsManager;
			ToolBase rootTool = toolToConvert.SharedProps.RootTool;

			if ( null == toolDefinition || null == rootTool )
				return;

			// The old root still holds oldKey while the new tool is added, so the new tool first
			// gets a unique GUID key.
			string tempKey = System.Guid.NewGuid( ).ToString( );
			string oldKey  = rootTool.Key;

			// Create the new tool instance.
			ToolBase newTool = toolDefinition.ToolProvider.CreateToolInstance( toolDefinition.ToolID, tempKey );

			// Block events that will trigger regenerations until we are done 
			// applying the properties/changing the key/removing the old tool.
			tbarMgr.BeginUpdate( );

			// The finally block pairs EndUpdate with the BeginUpdate above even if a step throws;
			// CreateToolInstance runs before BeginUpdate, so its failure needs no EndUpdate.
			try
			{
				// Add the new tool to the collection of tools.
				//
				tbarMgr.Tools.Add( newTool );
				
				// Copy all the settings.
				//
				newTool.CopyToolSettings( rootTool );			
			
				// Do not clear the old instances. Create new tools in place of the old ones. That
				// way we preserve which tools are visible on menus and so on.
				//
				foreach ( ToolBase inst in rootTool.SharedProps.ToolInstances )
				{
					// Skip root tools, tools on non-root menu instances and the bumped tools toolbar.
					//
					if ( inst.IsRootTool )
						continue;

					if ( inst.OwnerIsMenuInternal && !inst.OwningMenuInternal.IsRootTool )
						continue;

					if ( inst.OwnerIsToolbarInternal && inst.OwningToolbarInternal.IsBumpedToolsToolbar )
						continue;

					// Only instances in a ToolsCollection are recreated; others are left as they
					// are.
					if ( null != inst.ParentCollection )
					{
						ToolsCollection parentToolsCollection = 
							inst.ParentCollection as ToolsCollection;

						if ( parentToolsCollection != null )
						{
							// The copy goes directly after the old instance, e.g. an old instance
							// at index 2 gets its replacement at index 3.
							ToolBase newInst = parentToolsCollection.InsertTool( inst.Index + 1,
								newTool.Key );

							newInst.CopyToolSettings( inst );
						}
					}				
				}

				// Remove the old tool.
				//
				tbarMgr.Tools.Remove( rootTool );

				// Set the new tool's key to the old key. Do this after we have removed the old
				// tool so we don't end up with more than one tool with the same key.
				//
				newTool.Key = oldKey;
			}
			finally
			{
				tbarMgr.EndUpdate( );
			}
		}

		/// <summary>
		/// Decides whether instances must be checked: every check is skipped when the target type
		/// derives from the tool's type or has the same four placement flags, and is forced when
		/// either side is a task pane tool.
		/// </summary>
		private void cboDestinationType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ToolDefinition toolDef	= this.cboDestinationType.SelectedItem as ToolDefinition;

			ToolPlacementInfo placementInfo = DesignerUtilities.GetPlacementInfo(toolDef);

			bool isSourceOrDestTaskPaneTool = placementInfo.ToolId == UltraToolbarsManager.TASKPANE_TOOLID || this.toolToConvert is TaskPaneTool;

			bool bShowError = true;
			if (isSourceOrDestTaskPaneTool)
				bShowError = true;
			else if (placementInfo.ToolType.IsSubclassOf(this.toolToConvert.GetType()))  
				// If the new type derives from the converted tool's type, it supports all of its settings
				bShowError = false;
			else if (placementInfo.IsVisibleOnMenus == this.toolToConvert.IsVisibleOnMenus &&
				placementInfo.IsVisibleOnToolbars == this.toolToConvert.IsVisibleOnToolbars &&
				placementInfo.IsVisibleOnVerticalToolbars == this.toolToConvert.IsVisibleOnVerticalToolbars &&
				placementInfo.IsVisibleOnRibbonGroup == this.toolToConvert.IsVisibleOnRibbonGroup)
				bShowError = false;

			this.lvwToolInstances.BeginUpdate();

			bool bFoundErroneousTool = false;
			foreach (ListViewItem item in this.lvwToolInstances.Items)
			{
				bool bIsToolVisible = true;
				if (bShowError)
				{
					ToolBase tool = item.Tag as ToolBase;

					// Tested in order: menu or application menu area owners when the target shows
					// on menus, ribbon groups when it shows there, vertically arranged tools, then
					// toolbar owners; any other owner counts as not visible. E.g. a tool on a
					// horizontal toolbar with a target whose IsVisibleOnToolbars is false fails.
					if (placementInfo.IsVisibleOnMenus && (tool.OwnerIsMenuInternal || tool.OwnerIsApplicationMenuArea))
						bIsToolVisible = placementInfo.IsVisibleOnMenus;
					else if (tool.OwnerIsRibbonGroup && placementInfo.IsVisibleOnRibbonGroup)
						bIsToolVisible = true;
					else if (tool.IsArrangedVertically)
						bIsToolVisible = placementInfo.IsVisibleOnVerticalToolbars;
					else if (tool.OwnerIsToolbarInternal)
						bIsToolVisible = placementInfo.IsVisibleOnToolbars;
					else
						bIsToolVisible = false;

					if (!bIsToolVisible)
						bFoundErroneousTool = true;
				}
				// A failed instance shows the first image of ilStateImages, and others show none.
				item.ImageIndex = bIsToolVisible ? -1 : 0;
			}

			this.lvwToolInstances.EndUpdate();

			if (bFoundErroneousTool)
			{
				string errorMessage = null;

				// The message names the first placement flag that is false, checked in the order
				// menus, toolbars, vertical toolbars, ribbon group.
				if (!placementInfo.IsVisibleOnMenus)
					errorMessage = SR.GetString("ConvertToolDlg_NotVisibleOnMenus");
				else if (!placementInfo.IsVisibleOnToolbars)
					errorMessage = SR.GetString("ConvertToolDlg_NotVisibleOnToolbars");
				else if (!placementInfo.IsVisibleOnVerticalToolbars)
					errorMessage = SR.GetString("ConvertToolDlg_NotVisibleOnVertToolbars");
				else if (!placementInfo.IsVisibleOnRibbonGroup)
					errorMessage = SR.GetString("ConvertToolDlg_NotVisibleOnRibbonGroup");

				this.errorProvider1.SetError( this.cboDestinationType, errorMessage );
			}
			else
			{
				// Clears any message left from a previous selection.
				this.errorProvider1.SetError(this.cboDestinationType, null);
			}
		}

		/// <summary>
		/// Runs after InitializeComponent, so these resource strings replace the designer's literal
		/// texts.
		/// </summary>
		private void InitializeDialogStrings()
		{
			this.lblNewToolType.Text	= SR.GetString("ConvertToolDlg_NewToolType");
			this.lblCurrentToolType.Text = SR.GetString("ConvertToolDlg_CurrentToolType");
			this.lblToolKey.Text		= SR.GetString("ConvertToolDlg_ToolKey");
			this.lblInstances.Text		= SR.GetString("ConvertToolDlg_ToolInstances");
			this.lvwColumnOwner.Text	= SR.GetString("ConvertToolDlg_OwnerColumn");
			this.lvwColumnIndex.Text	= SR.GetString("ConvertToolDlg_IndexColumn");

			this.Text					= SR.GetString("ConvertToolDlg_Title");
			this.btnCancel.Text			= SR.GetString("ConvertToolDlg_Cancel");
			this.btnOk.Text				= SR.GetString("ConvertToolDlg_OK");
		}
	}
}
