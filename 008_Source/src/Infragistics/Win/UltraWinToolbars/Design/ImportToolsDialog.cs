using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	internal class ImportToolsDialog : Form
	{
		#region Enumerations
		private enum WizardStep
		{
			ChooseLayout = 0,
			Toolbars,
			PopupMenus,
			Tools,
			Importing
		}
		#endregion // Enumerations

		#region Members
		private IContainer components;
		private Panel pnlPreviewManager;
		private System.Windows.Forms.Button cmdGetFilename;
		private System.Windows.Forms.TextBox txtFilename;
		private System.Windows.Forms.Label lblFilename;
		private System.Windows.Forms.OpenFileDialog ofdLayoutFile;
		private WizardStep currentStep;
		private ArrayList	tempSelectedToolsList;
		private UltraToolbarsManager previewManager;
		private System.Windows.Forms.Panel pnlBottomNavigation;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Button buttonBack;
		private System.Windows.Forms.Label lblHorzLine;
        private System.Windows.Forms.Panel pnlStepChooseLayoutFile;
		private System.Windows.Forms.Panel pnlStepToolsList;
		private System.Windows.Forms.Panel pnlStepToolbarsList;
		private System.Windows.Forms.Panel pnlStepPopupMenuList;
		private System.Windows.Forms.Panel pnlTopDescription;
		private System.Windows.Forms.Label lblChooseLayoutInstructions;
		private System.Windows.Forms.Panel pnlLeftSpacer;
        private System.Windows.Forms.Label lblHorzLineTop;
		private System.Windows.Forms.Label lblHeaderTitle;
		private System.Windows.Forms.Label lblHeaderSubtitle;
		private System.Windows.Forms.ListView lvwToolbars;
		private System.Windows.Forms.ColumnHeader lvwToolbarsColumnKey;
		private System.Windows.Forms.ColumnHeader lvwToolbarsColumnCaption;
		private System.Windows.Forms.ColumnHeader lvwToolbarsColumnType;
		private System.Windows.Forms.Label lblToolbarsPageOverview;
		private System.Windows.Forms.ListView lvwPopupMenus;
		private System.Windows.Forms.ColumnHeader lvwPopupMenusColumnKey;
		private System.Windows.Forms.ColumnHeader lvwPopupMenusColumnShortcut;
		private System.Windows.Forms.ColumnHeader lvwPopupMenusColumnCaption;
		private System.Windows.Forms.ColumnHeader lvwPopupMenusColumnCategory;
		private System.Windows.Forms.Label lblToolsPageOverview;
		private System.Windows.Forms.ListView lvwTools;
		private System.Windows.Forms.ColumnHeader lvwToolsColumnKey;
		private System.Windows.Forms.ColumnHeader lvwToolsColumnCaption;
		private System.Windows.Forms.ColumnHeader lvwToolsColumnCategory;
		private System.Windows.Forms.ColumnHeader lvwToolsColumnShortcut;
		private System.Windows.Forms.Label lblPopupMenusPageOverview;
		private System.Windows.Forms.ColumnHeader lvwToolsColumnToolType;
		private System.Windows.Forms.ImageList ilToolImages;
        private List<ItemCheckEventArgs> checkChangeToolbarList;
        private List<ItemCheckEventArgs> checkChangeMenuList;
		private System.Windows.Forms.Panel pnlStepImporting;
		private System.Windows.Forms.ProgressBar prgImport;
		private System.Windows.Forms.Label lblOverallProgress;
		private System.Windows.Forms.Label lblTaskProgress;
		private System.Windows.Forms.ProgressBar prgTask;
		private UltraToolbarsManager managerBeingUpdated;
		private ArrayList tempUncheckToolList;
		#endregion // Members

        #region InternalMethods
        internal ImportToolsDialog(UltraToolbarsManager manager)
        {
			// Required for Windows Form Designer support
			InitializeComponent();

			// Remember the manager that is being dragged and dropped
			managerBeingUpdated = manager;

			// Create the UltraToolbarsManager that will be serialized to and from
			previewManager = new UltraToolbarsManager();
			previewManager.DockWithinContainer = pnlPreviewManager;

			checkChangeMenuList = new List<ItemCheckEventArgs>(5);
			checkChangeToolbarList = new List<ItemCheckEventArgs>(5);

			// Initialize the strings used for the dialog
			this.InitializeDialogStrings();
        }
        #endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion // Dispose

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlPreviewManager = new System.Windows.Forms.Panel();
			this.cmdGetFilename = new System.Windows.Forms.Button();
			this.txtFilename = new System.Windows.Forms.TextBox();
			this.lblFilename = new System.Windows.Forms.Label();
			this.ofdLayoutFile = new System.Windows.Forms.OpenFileDialog();
			this.pnlBottomNavigation = new System.Windows.Forms.Panel();
			this.lblHorzLine = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.buttonBack = new System.Windows.Forms.Button();
			this.pnlStepChooseLayoutFile = new System.Windows.Forms.Panel();
			this.lblChooseLayoutInstructions = new System.Windows.Forms.Label();
			this.pnlStepToolsList = new System.Windows.Forms.Panel();
			this.lvwTools = new System.Windows.Forms.ListView();
			this.lvwToolsColumnKey = new System.Windows.Forms.ColumnHeader();
			this.lvwToolsColumnCaption = new System.Windows.Forms.ColumnHeader();
			this.lvwToolsColumnCategory = new System.Windows.Forms.ColumnHeader();
			this.lvwToolsColumnShortcut = new System.Windows.Forms.ColumnHeader();
			this.lvwToolsColumnToolType = new System.Windows.Forms.ColumnHeader();
			this.ilToolImages = new System.Windows.Forms.ImageList(this.components);
			this.lblToolsPageOverview = new System.Windows.Forms.Label();
			this.pnlStepToolbarsList = new System.Windows.Forms.Panel();
			this.lblToolbarsPageOverview = new System.Windows.Forms.Label();
			this.lvwToolbars = new System.Windows.Forms.ListView();
			this.lvwToolbarsColumnKey = new System.Windows.Forms.ColumnHeader();
			this.lvwToolbarsColumnCaption = new System.Windows.Forms.ColumnHeader();
			this.lvwToolbarsColumnType = new System.Windows.Forms.ColumnHeader();
			this.pnlStepPopupMenuList = new System.Windows.Forms.Panel();
			this.lblPopupMenusPageOverview = new System.Windows.Forms.Label();
			this.lvwPopupMenus = new System.Windows.Forms.ListView();
			this.lvwPopupMenusColumnKey = new System.Windows.Forms.ColumnHeader();
			this.lvwPopupMenusColumnCaption = new System.Windows.Forms.ColumnHeader();
			this.lvwPopupMenusColumnCategory = new System.Windows.Forms.ColumnHeader();
			this.lvwPopupMenusColumnShortcut = new System.Windows.Forms.ColumnHeader();
			this.pnlTopDescription = new System.Windows.Forms.Panel();
			this.lblHorzLineTop = new System.Windows.Forms.Label();
			this.lblHeaderSubtitle = new System.Windows.Forms.Label();
			this.lblHeaderTitle = new System.Windows.Forms.Label();
			this.pnlLeftSpacer = new System.Windows.Forms.Panel();
			this.pnlStepImporting = new System.Windows.Forms.Panel();
			this.lblOverallProgress = new System.Windows.Forms.Label();
			this.prgImport = new System.Windows.Forms.ProgressBar();
			this.lblTaskProgress = new System.Windows.Forms.Label();
			this.prgTask = new System.Windows.Forms.ProgressBar();
			this.pnlBottomNavigation.SuspendLayout();
			this.pnlStepChooseLayoutFile.SuspendLayout();
			this.pnlStepToolsList.SuspendLayout();
			this.pnlStepToolbarsList.SuspendLayout();
			this.pnlStepPopupMenuList.SuspendLayout();
			this.pnlTopDescription.SuspendLayout();
			this.pnlStepImporting.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlPreviewManager
			// 
			this.pnlPreviewManager.Location = new System.Drawing.Point(304, 144);
			this.pnlPreviewManager.Name = "pnlPreviewManager";
			this.pnlPreviewManager.Size = new System.Drawing.Size(32, 24);
			this.pnlPreviewManager.TabIndex = 1;
			this.pnlPreviewManager.Visible = false;
			// 
			// cmdGetFilename
			// 
			this.cmdGetFilename.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdGetFilename.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdGetFilename.Location = new System.Drawing.Point(442, 64);
			this.cmdGetFilename.Name = "cmdGetFilename";
			this.cmdGetFilename.Size = new System.Drawing.Size(22, 20);
			this.cmdGetFilename.TabIndex = 11;
			this.cmdGetFilename.Text = "...";
			this.cmdGetFilename.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdGetFilename.Click += new System.EventHandler(this.cmdGetFilename_Click);
			// 
			// txtFilename
			// 
			this.txtFilename.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.txtFilename.BackColor = System.Drawing.SystemColors.Control;
			this.txtFilename.Location = new System.Drawing.Point(8, 64);
			this.txtFilename.Name = "txtFilename";
			this.txtFilename.Size = new System.Drawing.Size(426, 21);
			this.txtFilename.TabIndex = 10;
			this.txtFilename.Text = "";
			// 
			// lblFilename
			// 
			this.lblFilename.AutoSize = true;
			this.lblFilename.Location = new System.Drawing.Point(8, 48);
			this.lblFilename.Name = "lblFilename";
			this.lblFilename.Size = new System.Drawing.Size(62, 14);
			this.lblFilename.TabIndex = 9;
			this.lblFilename.Text = "Layout File:";
			// 
			// pnlBottomNavigation
			// 
			this.pnlBottomNavigation.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.lblHorzLine,
																							 this.buttonCancel,
																							 this.buttonNext,
																							 this.buttonBack});
			this.pnlBottomNavigation.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottomNavigation.Location = new System.Drawing.Point(0, 296);
			this.pnlBottomNavigation.Name = "pnlBottomNavigation";
			this.pnlBottomNavigation.Size = new System.Drawing.Size(506, 48);
			this.pnlBottomNavigation.TabIndex = 13;
			// 
			// lblHorzLine
			// 
			this.lblHorzLine.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.lblHorzLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblHorzLine.Location = new System.Drawing.Point(4, 0);
			this.lblHorzLine.Name = "lblHorzLine";
			this.lblHorzLine.Size = new System.Drawing.Size(498, 3);
			this.lblHorzLine.TabIndex = 11;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(432, 16);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(64, 24);
			this.buttonCancel.TabIndex = 10;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonNext
			// 
			this.buttonNext.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonNext.Location = new System.Drawing.Point(352, 16);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(64, 24);
			this.buttonNext.TabIndex = 8;
			this.buttonNext.Text = "&Next >";
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// buttonBack
			// 
			this.buttonBack.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonBack.Enabled = false;
			this.buttonBack.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonBack.Location = new System.Drawing.Point(288, 16);
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.Size = new System.Drawing.Size(64, 24);
			this.buttonBack.TabIndex = 7;
			this.buttonBack.Text = "< &Back";
			this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
			// 
			// pnlStepChooseLayoutFile
			// 
			this.pnlStepChooseLayoutFile.Controls.AddRange(new System.Windows.Forms.Control[] {
																								 this.lblChooseLayoutInstructions,
																								 this.lblFilename,
																								 this.txtFilename,
																								 this.cmdGetFilename,
																								 this.pnlPreviewManager});
			this.pnlStepChooseLayoutFile.Location = new System.Drawing.Point(56, 96);
			this.pnlStepChooseLayoutFile.Name = "pnlStepChooseLayoutFile";
			this.pnlStepChooseLayoutFile.Size = new System.Drawing.Size(474, 224);
			this.pnlStepChooseLayoutFile.TabIndex = 15;
			// 
			// lblChooseLayoutInstructions
			// 
			this.lblChooseLayoutInstructions.Location = new System.Drawing.Point(0, 16);
			this.lblChooseLayoutInstructions.Name = "lblChooseLayoutInstructions";
			this.lblChooseLayoutInstructions.Size = new System.Drawing.Size(418, 32);
			this.lblChooseLayoutInstructions.TabIndex = 12;
			this.lblChooseLayoutInstructions.Text = "Choose the layout file from which the Tools and/or Toolbars will be loaded.";
			// 
			// pnlStepToolsList
			// 
			this.pnlStepToolsList.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.lvwTools,
																						  this.lblToolsPageOverview});
			this.pnlStepToolsList.Location = new System.Drawing.Point(8, 112);
			this.pnlStepToolsList.Name = "pnlStepToolsList";
			this.pnlStepToolsList.Size = new System.Drawing.Size(474, 224);
			this.pnlStepToolsList.TabIndex = 16;
			// 
			// lvwTools
			// 
			this.lvwTools.AllowColumnReorder = true;
			this.lvwTools.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.lvwTools.CheckBoxes = true;
			this.lvwTools.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.lvwToolsColumnKey,
																					   this.lvwToolsColumnCaption,
																					   this.lvwToolsColumnCategory,
																					   this.lvwToolsColumnShortcut,
																					   this.lvwToolsColumnToolType});
			this.lvwTools.FullRowSelect = true;
			this.lvwTools.GridLines = true;
			this.lvwTools.Location = new System.Drawing.Point(0, 64);
			this.lvwTools.Name = "lvwTools";
			this.lvwTools.Size = new System.Drawing.Size(456, 152);
			this.lvwTools.SmallImageList = this.ilToolImages;
			this.lvwTools.TabIndex = 4;
			this.lvwTools.View = System.Windows.Forms.View.Details;
			this.lvwTools.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvwTools_ItemCheck);
			// 
			// lvwToolsColumnKey
			// 
			this.lvwToolsColumnKey.Text = "Key";
			this.lvwToolsColumnKey.Width = 120;
			// 
			// lvwToolsColumnCaption
			// 
			this.lvwToolsColumnCaption.Text = "Caption";
			this.lvwToolsColumnCaption.Width = 108;
			// 
			// lvwToolsColumnCategory
			// 
			this.lvwToolsColumnCategory.Text = "Category";
			this.lvwToolsColumnCategory.Width = 120;
			// 
			// lvwToolsColumnShortcut
			// 
			this.lvwToolsColumnShortcut.Text = "Shortcut";
			this.lvwToolsColumnShortcut.Width = 80;
			// 
			// lvwToolsColumnToolType
			// 
			this.lvwToolsColumnToolType.Text = "Tool Type";
			// 
			// ilToolImages
			// 
			this.ilToolImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ilToolImages.ImageSize = new System.Drawing.Size(16, 16);
			this.ilToolImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblToolsPageOverview
			// 
			this.lblToolsPageOverview.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.lblToolsPageOverview.Location = new System.Drawing.Point(0, 8);
			this.lblToolsPageOverview.Name = "lblToolsPageOverview";
			this.lblToolsPageOverview.Size = new System.Drawing.Size(456, 56);
			this.lblToolsPageOverview.TabIndex = 5;
			this.lblToolsPageOverview.Text = "Select the tools that should be imported. By default, tools on the checked Toolbars and PopupMenuTools from the previous steps will be checked.";
			// 
			// pnlStepToolbarsList
			// 
			this.pnlStepToolbarsList.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.lblToolbarsPageOverview,
																							 this.lvwToolbars});
			this.pnlStepToolbarsList.Location = new System.Drawing.Point(24, 72);
			this.pnlStepToolbarsList.Name = "pnlStepToolbarsList";
			this.pnlStepToolbarsList.Size = new System.Drawing.Size(474, 224);
			this.pnlStepToolbarsList.TabIndex = 17;
			// 
			// lblToolbarsPageOverview
			// 
			this.lblToolbarsPageOverview.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.lblToolbarsPageOverview.Location = new System.Drawing.Point(0, 8);
			this.lblToolbarsPageOverview.Name = "lblToolbarsPageOverview";
			this.lblToolbarsPageOverview.Size = new System.Drawing.Size(456, 56);
			this.lblToolbarsPageOverview.TabIndex = 1;
			this.lblToolbarsPageOverview.Text = "Select the toolbars that should be imported. By default all of the tools on each selected toolbar will be imported as well. This includes the tools within PopupMenuTools that are located on the checked toolbars.";
			// 
			// lvwToolbars
			// 
			this.lvwToolbars.AllowColumnReorder = true;
			this.lvwToolbars.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.lvwToolbars.CheckBoxes = true;
			this.lvwToolbars.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.lvwToolbarsColumnKey,
																						  this.lvwToolbarsColumnCaption,
																						  this.lvwToolbarsColumnType});
			this.lvwToolbars.FullRowSelect = true;
			this.lvwToolbars.GridLines = true;
			this.lvwToolbars.Location = new System.Drawing.Point(0, 64);
			this.lvwToolbars.Name = "lvwToolbars";
			this.lvwToolbars.Size = new System.Drawing.Size(456, 152);
			this.lvwToolbars.TabIndex = 0;
			this.lvwToolbars.View = System.Windows.Forms.View.Details;
			this.lvwToolbars.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvwToolbars_ItemCheck);
			// 
			// lvwToolbarsColumnKey
			// 
			this.lvwToolbarsColumnKey.Text = "Key";
			this.lvwToolbarsColumnKey.Width = 146;
			// 
			// lvwToolbarsColumnCaption
			// 
			this.lvwToolbarsColumnCaption.Text = "Caption";
			this.lvwToolbarsColumnCaption.Width = 141;
			// 
			// lvwToolbarsColumnType
			// 
			this.lvwToolbarsColumnType.Text = "Type";
			this.lvwToolbarsColumnType.Width = 108;
			// 
			// pnlStepPopupMenuList
			// 
			this.pnlStepPopupMenuList.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.lblPopupMenusPageOverview,
																							  this.lvwPopupMenus});
			this.pnlStepPopupMenuList.Location = new System.Drawing.Point(24, 88);
			this.pnlStepPopupMenuList.Name = "pnlStepPopupMenuList";
			this.pnlStepPopupMenuList.Size = new System.Drawing.Size(474, 224);
			this.pnlStepPopupMenuList.TabIndex = 18;
			// 
			// lblPopupMenusPageOverview
			// 
			this.lblPopupMenusPageOverview.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.lblPopupMenusPageOverview.Location = new System.Drawing.Point(0, 8);
			this.lblPopupMenusPageOverview.Name = "lblPopupMenusPageOverview";
			this.lblPopupMenusPageOverview.Size = new System.Drawing.Size(456, 56);
			this.lblPopupMenusPageOverview.TabIndex = 3;
			this.lblPopupMenusPageOverview.Text = "Select the PopupMenuTools that should be imported. By default, all tools within the PopupMenuTool's Tools collection will be imported as well.";
			// 
			// lvwPopupMenus
			// 
			this.lvwPopupMenus.AllowColumnReorder = true;
			this.lvwPopupMenus.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.lvwPopupMenus.CheckBoxes = true;
			this.lvwPopupMenus.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.lvwPopupMenusColumnKey,
																							this.lvwPopupMenusColumnCaption,
																							this.lvwPopupMenusColumnCategory,
																							this.lvwPopupMenusColumnShortcut});
			this.lvwPopupMenus.FullRowSelect = true;
			this.lvwPopupMenus.GridLines = true;
			this.lvwPopupMenus.Location = new System.Drawing.Point(0, 64);
			this.lvwPopupMenus.Name = "lvwPopupMenus";
			this.lvwPopupMenus.Size = new System.Drawing.Size(456, 152);
			this.lvwPopupMenus.TabIndex = 2;
			this.lvwPopupMenus.View = System.Windows.Forms.View.Details;
			this.lvwPopupMenus.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvwPopupMenus_ItemCheck);
			// 
			// lvwPopupMenusColumnKey
			// 
			this.lvwPopupMenusColumnKey.Text = "Key";
			this.lvwPopupMenusColumnKey.Width = 120;
			// 
			// lvwPopupMenusColumnCaption
			// 
			this.lvwPopupMenusColumnCaption.Text = "Caption";
			this.lvwPopupMenusColumnCaption.Width = 108;
			// 
			// lvwPopupMenusColumnCategory
			// 
			this.lvwPopupMenusColumnCategory.Text = "Category";
			this.lvwPopupMenusColumnCategory.Width = 120;
			// 
			// lvwPopupMenusColumnShortcut
			// 
			this.lvwPopupMenusColumnShortcut.Text = "Shortcut";
			this.lvwPopupMenusColumnShortcut.Width = 80;
			// 
			// pnlTopDescription
			// 
			this.pnlTopDescription.BackColor = System.Drawing.Color.White;
			this.pnlTopDescription.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.lblHorzLineTop,
																						   this.lblHeaderSubtitle,
																						   this.lblHeaderTitle});
			this.pnlTopDescription.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTopDescription.Name = "pnlTopDescription";
			this.pnlTopDescription.Size = new System.Drawing.Size(506, 60);
			this.pnlTopDescription.TabIndex = 19;
			// 
			// lblHorzLineTop
			// 
			this.lblHorzLineTop.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.lblHorzLineTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblHorzLineTop.Location = new System.Drawing.Point(4, 69);
			this.lblHorzLineTop.Name = "lblHorzLineTop";
			this.lblHorzLineTop.Size = new System.Drawing.Size(498, 3);
			this.lblHorzLineTop.TabIndex = 12;
			// 
			// lblHeaderSubtitle
			// 
			this.lblHeaderSubtitle.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.lblHeaderSubtitle.Location = new System.Drawing.Point(40, 28);
			this.lblHeaderSubtitle.Name = "lblHeaderSubtitle";
			this.lblHeaderSubtitle.Size = new System.Drawing.Size(456, 28);
			this.lblHeaderSubtitle.TabIndex = 1;
			this.lblHeaderSubtitle.Text = "This will contain a brief description of the current page.";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.AutoSize = true;
			this.lblHeaderTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblHeaderTitle.Location = new System.Drawing.Point(16, 8);
			this.lblHeaderTitle.Name = "lblHeaderTitle";
			this.lblHeaderTitle.Size = new System.Drawing.Size(156, 14);
			this.lblHeaderTitle.TabIndex = 0;
			this.lblHeaderTitle.Text = "Import Tools And Toolbars";
			// 
			// pnlLeftSpacer
			// 
			this.pnlLeftSpacer.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeftSpacer.Location = new System.Drawing.Point(0, 60);
			this.pnlLeftSpacer.Name = "pnlLeftSpacer";
			this.pnlLeftSpacer.Size = new System.Drawing.Size(32, 236);
			this.pnlLeftSpacer.TabIndex = 20;
			// 
			// pnlStepImporting
			// 
			this.pnlStepImporting.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.lblOverallProgress,
																						  this.prgImport,
																						  this.lblTaskProgress,
																						  this.prgTask});
			this.pnlStepImporting.Location = new System.Drawing.Point(36, 64);
			this.pnlStepImporting.Name = "pnlStepImporting";
			this.pnlStepImporting.Size = new System.Drawing.Size(474, 224);
			this.pnlStepImporting.TabIndex = 21;
			// 
			// lblOverallProgress
			// 
			this.lblOverallProgress.AutoSize = true;
			this.lblOverallProgress.Location = new System.Drawing.Point(32, 20);
			this.lblOverallProgress.Name = "lblOverallProgress";
			this.lblOverallProgress.Size = new System.Drawing.Size(162, 14);
			this.lblOverallProgress.TabIndex = 1;
			this.lblOverallProgress.Text = "Importing Tools and Toolbars...";
			// 
			// prgImport
			// 
			this.prgImport.Location = new System.Drawing.Point(32, 40);
			this.prgImport.Name = "prgImport";
			this.prgImport.Size = new System.Drawing.Size(368, 20);
			this.prgImport.Step = 1;
			this.prgImport.TabIndex = 0;
			// 
			// lblTaskProgress
			// 
			this.lblTaskProgress.AutoSize = true;
			this.lblTaskProgress.Location = new System.Drawing.Point(32, 84);
			this.lblTaskProgress.Name = "lblTaskProgress";
			this.lblTaskProgress.Size = new System.Drawing.Size(21, 14);
			this.lblTaskProgress.TabIndex = 1;
			this.lblTaskProgress.Text = "{0}";
			// 
			// prgTask
			// 
			this.prgTask.Location = new System.Drawing.Point(32, 104);
			this.prgTask.Name = "prgTask";
			this.prgTask.Size = new System.Drawing.Size(368, 20);
			this.prgTask.Step = 1;
			this.prgTask.TabIndex = 0;
			// 
			// ImportToolsDialog
			// 
			this.AcceptButton = this.buttonNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(506, 344);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlStepImporting,
																		  this.pnlStepToolsList,
																		  this.pnlLeftSpacer,
																		  this.pnlBottomNavigation,
																		  this.pnlTopDescription,
																		  this.pnlStepChooseLayoutFile,
																		  this.pnlStepToolbarsList,
																		  this.pnlStepPopupMenuList});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportToolsDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import Tools And Toolbars Wizard";
			this.Load += new System.EventHandler(this.ImportToolsDialog_Load);
			this.pnlBottomNavigation.ResumeLayout(false);
			this.pnlStepChooseLayoutFile.ResumeLayout(false);
			this.pnlStepToolsList.ResumeLayout(false);
			this.pnlStepToolbarsList.ResumeLayout(false);
			this.pnlStepPopupMenuList.ResumeLayout(false);
			this.pnlTopDescription.ResumeLayout(false);
			this.pnlStepImporting.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion // Windows Form Designer generated code

        #region PrivateMethods

        #region AddToolsToList
        private void AddToolsToList(ListView list, bool includeMenuTools, bool includeNonMenuTools, bool addToolType)
        {
            ToolBase tool;
            ListViewItem listItem;
            AppearancePropFlags appFlagData = AppearancePropFlags.Image; 
            AppearanceData appData;
            bool menuOrAreaOwner, toolbarOwner;
            Image imageValue;

            // Disable updates to the list while they are added since it can cause flicker
            list.BeginUpdate();

            // Load each menu tool and add it to the list
            foreach (ToolBase tempTool in previewManager.Tools)
            {
                // Skip all MDi placeholder tools
                if (tempTool is MdiMergePlaceholderTool)
                    continue;

				// See if the tool from the layout file should be included in the list
				if (tempTool is PopupMenuTool && !includeMenuTools || 
					!(tempTool is PopupMenuTool) && !includeNonMenuTools)
					continue;

				// Get the tool we are going to add to the list
                tool = tempTool;

                // Crate the list view item and initialize the caption, key and color properties
                listItem = new ListViewItem();
				listItem.Text = tool.Key;
                listItem.SubItems.Add(tool.CaptionResolved);
                listItem.SubItems.Add(tool.CategoryResolved);
                listItem.SubItems.Add(tool.SharedProps.ShortcutString);

                if (addToolType)
                    listItem.SubItems.Add(tool.GetType().Name);

  				// make sure the tag is set before calling get image 
				// because the resolving of the image may need the 
				// tag info
				listItem.Tag = tool;

                // Get the image for the menu tool and resolve it to see if it is valid
                appData = new AppearanceData();

                // Initialize the resolve helper properties. Resolve against a small image so that it will
                // come from the small image list.
                menuOrAreaOwner = tool.OwnerIsMenu || tool.OwnerIsApplicationMenuArea;
                toolbarOwner = tool.OwnerIsToolbarInternal;

                tool.ResolveAppearanceHelper(menuOrAreaOwner, toolbarOwner, false, ref appData, ref appFlagData, false, false, false, null);

                // Add the small image if one was specified
                if (appData.Image != null)
                {
                    imageValue = appData.GetImage(managerBeingUpdated.ImageListSmall);
                    if (imageValue != null)
                    {
                        if (imageValue is Bitmap &&
                            ilToolImages.TransparentColor == Color.Transparent)
                            ilToolImages.TransparentColor = ((Bitmap)imageValue).GetPixel(0, imageValue.Height - 1);

                        ilToolImages.Images.Add(imageValue);
                        listItem.ImageIndex = ilToolImages.Images.Count - 1;
                    }
                }

                list.Items.Add(listItem);
            }

            list.Sort();

            // Resume updating of the list
            list.EndUpdate();
        }
        #endregion // AddToolsToList

        #region AutoSizeColumns
        private static void AutoSizeColumns(ListView list)
        {
            foreach (ColumnHeader column in list.Columns)
            {
                // -2 autos the column's width to that of the header or longest item
                column.Width = -2;
            }
        }
        #endregion // AutoSizeColumns

        #region ChangeToolCheckedState
        private void ChangeToolCheckedState(ToolBase tool, bool newState)
        {
			ListView list = tool is PopupMenuTool ? this.lvwPopupMenus : this.lvwTools;

            foreach (ListViewItem listItem in list.Items)
            {
				if (tool.IsSameLogicalTool(listItem.Tag as ToolBase))
                {
                    listItem.Checked = newState;
                    break;
                }
            }
        }
        #endregion // ChangeToolCheckedState

		#region EnsureToolsAreSelected
		private void EnsureToolsAreSelected(ToolsCollectionBase tools)
		{
			// Instantiate the list used to prevent recursively looping infinitely due to 
			// MdiFloating tools and the association of the MdiPlacholder/Regular tools
			if (tempSelectedToolsList == null)
				tempSelectedToolsList = new ArrayList(4);
			else
				tempSelectedToolsList.Clear();

			// Temporarily disable the events for checking/unchecking menus
			lvwPopupMenus.ItemCheck -= new ItemCheckEventHandler(this.lvwPopupMenus_ItemCheck);
			lvwToolbars.ItemCheck	-= new ItemCheckEventHandler(this.lvwToolbars_ItemCheck);
			lvwTools.ItemCheck		-= new ItemCheckEventHandler(this.lvwTools_ItemCheck);

			// Disable updates of the lists until all tools have been included
			lvwPopupMenus.BeginUpdate();
			lvwToolbars.BeginUpdate();
			lvwTools.BeginUpdate();

			// Call the method to recursively select our tools
			EnsureToolsAreSelectedHelper(tools);

			// Enable the redrawing of the lists
			lvwPopupMenus.EndUpdate();
			lvwToolbars.EndUpdate();
			lvwTools.EndUpdate();

			// Resume the checking/unchecking of menus
			lvwPopupMenus.ItemCheck += new ItemCheckEventHandler(this.lvwPopupMenus_ItemCheck);
			lvwToolbars.ItemCheck += new ItemCheckEventHandler(this.lvwToolbars_ItemCheck);
			lvwTools.ItemCheck += new ItemCheckEventHandler(this.lvwTools_ItemCheck);

			// Verify if the current buttons should be enable / disabled
			VerifyButtons();
		}

		private void EnsureToolsAreSelectedHelper(ToolsCollectionBase tools)
		{
			// Exit out of the recursive loop if this tool has already been selected (because of the MdiPlacholderTool)
			if (this.tempSelectedToolsList.Contains(tools.Owner))
				return;

			// Add this object to the list so the checking is not done twice due to recursion
			this.tempSelectedToolsList.Add(tools.Owner);

			// Iterate over each of the tools in the collection
			foreach (ToolBase tool in tools)
			{
				// Check here as well so a toolbars tools can be tested
				// Skip all MDi placeholder tools
				if (tool.IsMdiMergeTool)
					continue;

				// The tool was found, check list view item
				this.ChangeToolCheckedState(tool, true);

				// Recursively check all the menu item tools
				if (tool is PopupMenuTool)
					EnsureToolsAreSelectedHelper(((PopupMenuTool)tool.SharedProps.RootTool).Tools);
			}
		}
		#endregion // EnsureToolsAreSelected

		#region GetControl
		private Control GetControl(WizardStep step)
		{
			switch (step)
			{
				case WizardStep.ChooseLayout:
					return this.pnlStepChooseLayoutFile;
				case WizardStep.Toolbars:
					return this.pnlStepToolbarsList;
				case WizardStep.PopupMenus:
					return this.pnlStepPopupMenuList;
				case WizardStep.Tools:
					return this.pnlStepToolsList;
				case WizardStep.Importing:
					return this.pnlStepImporting;
			}

			return null;
		}
		#endregion // GetControl

		#region IncrementTask
		private void IncrementTask()
		{
			this.prgImport.PerformStep();
			this.prgTask.PerformStep();
		}
		#endregion // IncrementTask

		#region InitializeDialogStrings
		private void InitializeDialogStrings()
		{
			// Set the overall dialog's properties
			this.Text = SR.GetString("ImportToolsWizard_Title");

			// Initialize the text for the first page
			this.lblFilename.Text					= SR.GetString("ImportToolsWizard_FileNameTitle");
			this.buttonCancel.Text					= SR.GetString("ImportToolsWizard_Cancel");
			this.buttonNext.Text					= SR.GetString("ImportToolsWizard_Next");
			this.buttonBack.Text					= SR.GetString("ImportToolsWizard_Back");
			this.lblChooseLayoutInstructions.Text	= SR.GetString("ImportToolsWizard_ChooseLayoutOverview");
			this.ofdLayoutFile.Title				= SR.GetString("ImportToolsWizard_OpenLayoutTitle");
			this.ofdLayoutFile.Filter				= SR.GetString("ImportToolsWizard_OpenLayoutFilter");
			this.lvwToolsColumnKey.Text				= SR.GetString("ImportToolsWizard_Key");
			this.lvwToolsColumnCaption.Text			= SR.GetString("ImportToolsWizard_Caption");
			this.lvwToolsColumnCategory.Text		= SR.GetString("ImportToolsWizard_Category");
			this.lvwToolsColumnShortcut.Text		= SR.GetString("ImportToolsWizard_Shortcut");
			this.lvwToolsColumnToolType.Text		= SR.GetString("ImportToolsWizard_ToolType");
			this.lblToolsPageOverview.Text			= SR.GetString("ImportToolsWizard_SelectToolsOverview");

			// Initialize the text for the toolbars page
			this.lblToolbarsPageOverview.Text		= SR.GetString("ImportToolsWizard_SelectToolbarsOverview");
			this.lvwToolbarsColumnKey.Text			= SR.GetString("ImportToolsWizard_Key");
			this.lvwToolbarsColumnCaption.Text		= SR.GetString("ImportToolsWizard_Caption");
			this.lvwToolbarsColumnType.Text			= SR.GetString("ImportToolsWizard_ToolbarType");

			// Initialize the text for the popup menu page
			this.lblPopupMenusPageOverview.Text		= SR.GetString("ImportToolsWizard_SelectMenusOverview");
			this.lvwPopupMenusColumnKey.Text		= SR.GetString("ImportToolsWizard_Key");
			this.lvwPopupMenusColumnCaption.Text	= SR.GetString("ImportToolsWizard_Caption");
			this.lvwPopupMenusColumnCategory.Text	= SR.GetString("ImportToolsWizard_Category");
			this.lvwPopupMenusColumnShortcut.Text	= SR.GetString("ImportToolsWizard_Shortcut");

			// Initialize the text for the status page
			this.lblOverallProgress.Text = SR.GetString("ImportToolsWizard_OverallProgressLabel");
		}
		#endregion // InitializeDialogStrings

		#region IsObjectChecked
		private bool IsObjectChecked(object toolOwner)
		{
			// Get the list based on the type of object passed in
			ListView list;

			if (toolOwner is UltraToolbar)
                list = lvwToolbars;
			else if (toolOwner is PopupMenuTool)
                list = lvwPopupMenus;
			else if (toolOwner is ToolBase)
                list = lvwTools;
			else
				return false;

			// Find the list item with our object
			foreach (ListViewItem lvItem in list.Items)
			{
				if (IsSameObject(lvItem.Tag, toolOwner))
					return lvItem.Checked;
			}

			return false;
		}
		#endregion // IsObjectChecked

		#region IsSameObject
		private static bool IsSameObject(object toolOwner, object potentialOwner)
		{
			if (object.Equals(toolOwner, potentialOwner))
				return true;
			else if (toolOwner is ToolBase && potentialOwner is ToolBase)
				return ((ToolBase)toolOwner).IsSameLogicalTool((ToolBase)potentialOwner);

			return false;

		}
		#endregion // IsSameObject

		#region ItemCheckHelper
		private void ItemCheckHelper(ListView list, List<ItemCheckEventArgs> argList, ToolsCollectionBase tools, ItemCheckEventArgs e)
		{
			// If this is the only pending check event, perform it after this event 
			// has completed. Otherwise, add it to the list.
			if (argList.Count == 0)
			{
                argList.Add(e);
                this.BeginInvoke(new ProcessPendingItemCheckHandler(this.ProcessPendingListViewChecks), new object[] { list, argList, tools });
				return;
			}

			// Remove any of the pending ItemCheckEvents that refer to the same index in this event
			for (int i = argList.Count - 1; i >= 0; i--)
			{
				ItemCheckEventArgs args = argList[i];

				if (args.Index == e.Index)
					argList.RemoveAt(i);
			}

			// Add the new event to the list of pending events
			argList.Add(e);
		}
		#endregion // ItemCheckHelper

		#region LoadLayout
		private bool LoadLayout(string filename)
		{
			try
			{
				// Load the layout file
				this.previewManager.LoadFromBinary(filename);
				return true;
			}
			catch (Exception)
			{
			}

			try
			{
				this.previewManager.LoadFromXml(filename);
				return true;
			}
			catch (Exception)
			{
			}

			return false;
		}
		#endregion // LoadLayout

		#region LoadToolInformation
		private bool LoadToolInformation(string filename)
		{
			this.previewManager.Toolbars.Clear();
			this.previewManager.Tools.Clear();

			// Load the layout 
			if (!this.LoadLayout(filename))
				return false;

			this.previewManager.Visible = false;

            if (this.previewManager.ShouldSerializeImageTransparentColor())
                this.ilToolImages.TransparentColor = this.previewManager.ImageTransparentColor;

            // Add the tools from the layout to the tools list
            this.AddToolsToList(this.lvwTools, false, true, true);

            // Add the popup menus to the list
            this.AddToolsToList(this.lvwPopupMenus, true, false, false);

            // Add all the toolbars to the list
		    this.lvwToolbars.BeginUpdate();
		    this.lvwToolbars.Items.Clear();

		    // loop over each toolbar in the collection
		    foreach (UltraToolbar toolbar in this.previewManager.Toolbars)
		    {
			    ListViewItem listItem = new ListViewItem();

			    // Initialize the caption, key and color properties
			    listItem.Text = toolbar.Key;
			    listItem.SubItems.Add(toolbar.Text);
			    listItem.SubItems.Add(toolbar.IsMainMenuBar ? SR.GetString("ImportToolsWizard_ToolbarTypeMenubar") : SR.GetString("ImportToolsWizard_ToolbarTypeToolbar"));
			    listItem.Tag = toolbar;

                this.lvwToolbars.Items.Add(listItem);
		    }

            this.lvwToolbars.Sort();
            this.lvwToolbars.EndUpdate();

            // Auto-size the columns to their longest element
            AutoSizeColumns(this.lvwPopupMenus);
            AutoSizeColumns(this.lvwTools);
            AutoSizeColumns(this.lvwToolbars);

			return this.previewManager.Tools.Count > 0 || this.previewManager.Toolbars.Count > 0;
		}
		#endregion // LoadToolInformation		

		#region Navigate
		private void Navigate(bool forward, bool validateStep)
		{
			switch (this.CurrentStep)
			{
				// First step: choose the layout file
				case WizardStep.ChooseLayout:
					if (!forward)
						return;
					else
						this.Navigate(WizardStep.Toolbars);
					break;
				// Second step: select toolbars
				case WizardStep.Toolbars:
					this.Navigate(forward ? WizardStep.PopupMenus : WizardStep.ChooseLayout );
					break;

				// Third step: select menus
				case WizardStep.PopupMenus:
					this.Navigate(forward ? WizardStep.Tools : WizardStep.Toolbars );
					break;

				// Fourth step: select tools
				case WizardStep.Tools:
					if (forward)
					{
						// Perform the drag and drop
						this.PerformImport();

						this.DialogResult = DialogResult.OK;
						this.Close();
						return;
					}
					else
						this.Navigate(WizardStep.PopupMenus);
					break;

				// Fifth and last step
				case WizardStep.Importing:
					if (forward)
						return;
					else
						this.Navigate(WizardStep.Tools);
					break;
			}

		}

		private void Navigate(WizardStep step)
		{
			this.CurrentStep = step;
		}
		#endregion // Navigate

		#region PerformImport
		private void PerformImport()
		{
			UltraToolbarsManager dragTo = managerBeingUpdated;

			this.Navigate(WizardStep.Importing);

			Cursor.Current = Cursors.WaitCursor;

			bool origDesignChangeNotifcs = ((IUltraComponent)dragTo).DesignerChangeNotificationsEnabled;
			((IUltraComponent)dragTo).DesignerChangeNotificationsEnabled = false;

			// Temporarily disable updates to the previewManager and the manager being changed since they
			// appear one at a time instead
			this.previewManager.BeginUpdate();
			dragTo.BeginUpdate();

			// Hook up the dialog to the progress of the import process
			this.prgImport.Value = 0;
			this.prgImport.Maximum = this.lvwPopupMenus.CheckedIndices.Count + this.lvwToolbars.CheckedIndices.Count +
				this.lvwTools.CheckedIndices.Count + this.lvwPopupMenus.CheckedIndices.Count;

			this.prgTask.Value = 0;
			this.StartTask(this.lvwPopupMenus.CheckedIndices.Count + this.lvwTools.CheckedIndices.Count, SR.GetString("ImportToolsWizard_ImportTaskRootTools"));

			// Drag and drop the tools from the tools list
			foreach (ListViewItem lvItem in this.lvwTools.CheckedItems)
			{
				ToolBase tool = lvItem.Tag as ToolBase;

				if (!dragTo.Tools.Exists(tool.Key))
					dragTo.Tools.Add(tool.CloneTool());

                this.IncrementTask();
            }

			// Drag and drop the tools from the popup menu toolbars
			foreach (ListViewItem lvItem in this.lvwPopupMenus.CheckedItems)
			{
				PopupMenuTool popTool = lvItem.Tag as PopupMenuTool;

				if (!dragTo.Tools.Exists(popTool.Key))
                    dragTo.Tools.Add(popTool.CloneTool());

				this.IncrementTask();
			}

			// we need to manually create the tools first so we can get
			// the different tools added from the tools collection and also
			// from the PopupMenutool.Tools collection. This is why we
			// cannot simply call CloneTo on the tools collection

			// Drag and drop the tools of each popup menu toolbar that has 
			// been selected by the user
			this.StartTask(this.lvwPopupMenus.CheckedIndices.Count, SR.GetString("ImportToolsWizard_ImportTaskMenuTools"));

			foreach (ListViewItem lvItem in this.lvwPopupMenus.CheckedItems)
			{
				PopupMenuTool popTool = (PopupMenuTool)lvItem.Tag;

				// see if the dragTo has the tool defined. 
				if (dragTo.Tools[popTool.Key] is PopupMenuTool)
				{
					PopupMenuTool dragPopMenu = ((dragTo.Tools[popTool.Key]) as PopupMenuTool);

					// go thru each tool to see if it is checked and add it to the dragTo
					// popupmenus toolscollection if it is. 
                    foreach (ToolBase toolBase in popTool.Tools)
					{
						if (this.IsObjectChecked(toolBase))
						{
							// add the new tool to the collection and copy all its
							// tool settings from the source
							ToolBase newToolBase = dragPopMenu.Tools.AddTool(toolBase.Key);
							newToolBase.CopyToolSettings(toolBase);
						}
					}

					this.IncrementTask();
				}
			}

			// Drag and drop the toolbars that have been selected by the user
			this.StartTask(this.lvwToolbars.CheckedIndices.Count, SR.GetString("ImportToolsWizard_ImportTaskToolbars"));

			// Add all the checked toolbars
			foreach (ListViewItem lvItem in this.lvwToolbars.CheckedItems)
			{
				// Add the new toolbar if it does not already exist
				UltraToolbar origToolbar = (UltraToolbar)lvItem.Tag;
				UltraToolbar newToolbar;

				if (!dragTo.Toolbars.Exists(origToolbar.Key))
				{
					newToolbar = origToolbar.Clone() as UltraToolbar;

					// prevent 2 main menu bars 
					if (dragTo.MainMenuBar != null && newToolbar.IsMainMenuBar)
						newToolbar.IsMainMenuBar = false;

					dragTo.Toolbars.Add(newToolbar);
				}
				else
				{
					newToolbar = dragTo.Toolbars[origToolbar.Key];
				}

				// go thru each tool on the toolbar and add the ones
				// that checked and add it to the new/existing toolbar
				foreach (ToolBase toolBar in origToolbar.Tools)
				{
					if (this.IsObjectChecked(toolBar))
					{
						// add tool to the new/existing toolbar
						ToolBase newToolbarTool = newToolbar.Tools.AddTool(toolBar.Key);
						// copy the tool settings from the original
						newToolbarTool.CopyToolSettings(toolBar);
					}
				}

				this.IncrementTask();
			}

			// Enable drawing of the preview manager and the object that is being updated
			dragTo.EndUpdate();
			this.previewManager.EndUpdate();

			((IUltraComponent)dragTo).DesignerChangeNotificationsEnabled = origDesignChangeNotifcs;

            Cursor.Current = Cursors.Default;
		}
		#endregion // PerformImport

		#region ProcessPendingListViewChecks
		private void ProcessPendingListViewChecks(ListView list, List<ItemCheckEventArgs> argList, ToolsCollectionBase tools)
		{
			// Iterate over the pending events and perform each operation
			foreach (ItemCheckEventArgs args in argList)
			{
				if (args.NewValue == CheckState.Checked)
					this.EnsureToolsAreSelected(tools);

				else if (args.NewValue == CheckState.Unchecked)
					this.UncheckToolHelper(tools);
			}

			// Clear the contents of the list
			argList.Clear();
		}
		#endregion // ProcessPendingListViewChecks

		#region ShowControl

		private void ShowControl(WizardStep step)
		{
			this.SuspendLayout();

			// create an array of all the 'pages'
			Control[] controlArray = new Control[5] { this.pnlStepChooseLayoutFile, 
													  this.pnlStepPopupMenuList, 
													  this.pnlStepToolbarsList,
													  this.pnlStepToolsList,
													  this.pnlStepImporting
													};

			// obtain the one page we're working with
			Control displayedControl = GetControl(step);

			// iterate thru each page and make the current one visible and keep
			// all the others invisible. visibility is done thru a combination of
			// settings. based on using a 'wizard'-like method, we'd see the current
			// checked tools when going back to a page unless we set the dock to none
			// so it no longer shows up the 'fill' control.
			foreach (Control ctrl in controlArray)
			{
				// see if we're dealing with the current control
				if (displayedControl == ctrl)
				{
					// force this control to be visible
					ctrl.BringToFront();
					ctrl.Enabled = true;
					ctrl.Visible = true;
					ctrl.Dock = DockStyle.Fill;
                } 
				else
				{
					// hide all the other
					ctrl.SendToBack();
					ctrl.Enabled = false;
					ctrl.Visible = false;
					ctrl.Dock = DockStyle.None;
				}
			}

			this.ResumeLayout();
		} 

		#endregion //ShowControl

		#region StartTask
		private void StartTask(int maxValue, string taskDescription)
		{
			this.lblTaskProgress.Text = taskDescription;
			this.lblTaskProgress.Update();

			this.prgTask.Value = this.prgTask.Minimum;
			this.prgTask.Maximum = maxValue;
		}
		#endregion // StartTask

		#region UncheckToolHelper
		private void UncheckToolHelper(ToolsCollectionBase tools)
		{
			if (this.tempUncheckToolList == null)
				this.tempUncheckToolList = new ArrayList(3);

			this.tempUncheckToolList.Add(tools.Owner);

			// Create the list containing all the tools that should be unchecked
            List<ToolBase> uncheckList = new List<ToolBase>(5);

			// Iterate over each of the tools in the collection
			foreach (ToolBase tool in tools)
			{
				int sharedPropsCount = 0;

				// Iterate over each instance of the tool that shares its shared props
				foreach (ToolBase sharedProps in tool.SharedProps.ToolInstances)
				{
					// Verify that the tool is different than the original one 
					// since it won'tbe checkable anyway
					if (!IsSameObject(sharedProps.OwnerInternal, tools.Owner))
					{
						bool found = false;

						// Verify if the containing tool has been unchecked already
						foreach (object lvCheckItem in this.tempUncheckToolList)
						{
                            // Since the tools.Owner object may be a cloned tool, compare
                            // by logical tool rather than by reference.
                            if (IsSameObject(lvCheckItem, sharedProps.OwnerInternal))
							{
								found = true;
								break;
							}
						}

						// Count all the checked items contained in the sharedProps.OwnerInternal
						if (!sharedProps.IsRootTool && !found &&
							this.IsObjectChecked(sharedProps.OwnerInternal))	
						{
							sharedPropsCount++;
						}
					}
				}

				// This tool needs to be unchecked if it is not a member of any visible and checked toolbar/menus
				if (sharedPropsCount == 0)
					uncheckList.Add(tool);
			}

			// Once we have all the tools that should be unchecked iterate and uncheck them
			foreach (ToolBase tool in uncheckList)
			{
				ListView list = tool is PopupMenuTool ? this.lvwPopupMenus : this.lvwTools;

				for (int i = list.Items.Count - 1; i >= 0; i--)
				{
					ToolBase lvModelTool = list.Items[i].Tag as ToolBase;

					if (lvModelTool.IsSameLogicalTool(tool))
						list.Items[i].Checked = false;


				}
			}

			this.tempUncheckToolList.Remove(tools.Owner);
			this.VerifyButtons();
		}
		#endregion // UncheckToolHelper

		#region VerifyButtons
		private void VerifyButtons()
		{
			// Reset all the text values for the buttons
			this.buttonNext.Text = SR.GetString("ImportToolsWizard_Next");
			this.buttonCancel.Enabled = true;

			switch (CurrentStep)
			{
				case WizardStep.ChooseLayout:
					this.buttonBack.Enabled = false;
					this.buttonNext.Enabled = txtFilename.Text.Length > 0;
					break;
				case WizardStep.Toolbars:
					this.buttonBack.Enabled = true;
					this.buttonNext.Enabled = true;
					break;
				case WizardStep.PopupMenus:
					this.buttonBack.Enabled = true;
					this.buttonNext.Enabled = true;
					break;
				case WizardStep.Tools:
					this.buttonBack.Enabled = true;
					this.buttonNext.Enabled = 
						this.lvwPopupMenus.CheckedItems.Count > 0 ||
						this.lvwToolbars.CheckedItems.Count > 0 ||
						this.lvwTools.CheckedItems.Count > 0;
					this.buttonNext.Text = SR.GetString("ImportToolsWizard_Finish");
					break;
				case WizardStep.Importing:
					this.buttonBack.Enabled = false;
					this.buttonNext.Enabled = false;
					this.buttonCancel.Enabled = false;
					break;
			}
		}
		#endregion // VerifyButtons

		// Control events handling
		#region Control Event Handling

		#region buttonBack_Click
		private void buttonBack_Click(object sender, System.EventArgs e)
		{
			this.Navigate(false, false);
		}
		#endregion // buttonBack_Click
		#region buttonCancel_Click
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion // buttonCancel_Click
		#region buttonNext_Click
		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			this.Navigate(true, true);
		}
		#endregion // buttonNext_Click
        #region cmdGetFilename_Click
        private void cmdGetFilename_Click(object sender, System.EventArgs e)
        {
            // Set the appropriate filter values based on if the opening or saving of the layout file
            ofdLayoutFile.AddExtension = false;
            ofdLayoutFile.CheckFileExists = true;
            ofdLayoutFile.RestoreDirectory = false;

            if (ofdLayoutFile.ShowDialog(this) == DialogResult.OK)
            {
                // Clear all the tools that are in the list if a letout is being loaded
                this.lvwPopupMenus.Items.Clear();
                this.lvwToolbars.Items.Clear();
                this.lvwTools.Items.Clear();
                this.ilToolImages.Images.Clear();
                this.ilToolImages.TransparentColor = Color.Transparent;
                
                // Load the layout
                if (LoadToolInformation(ofdLayoutFile.FileName))
                    this.txtFilename.Text = ofdLayoutFile.FileName;
				else
					this.txtFilename.Text = string.Empty;
            }

            // Verify that the buttons are enabled/disabled properly
            this.VerifyButtons();
        }
        #endregion // cmdGetFilename_Click
		#region ImportToolsDialog_Load
		private void ImportToolsDialog_Load(object sender, System.EventArgs e)
		{
			this.Navigate(WizardStep.ChooseLayout);
		}
		#endregion // ImportToolsDialog_Load
		#region lvwPopupMenus_ItemCheck
		private void lvwPopupMenus_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			ListView tempList = sender as ListView;
			ListViewItem item = tempList.Items[e.Index];

            this.ItemCheckHelper(tempList, this.checkChangeMenuList, ((PopupMenuTool)item.Tag).Tools, e);
		}
		#endregion // lvwPopupMenus_ItemCheck
		#region lvwTools_ItemCheck
		private void lvwTools_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{	
			this.VerifyButtons();
		}
		#endregion // lvwTools_ItemCheck
		#region lvwToolbars_ItemCheck
		private void lvwToolbars_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			ListView tempList = sender as ListView;
			ListViewItem item = tempList.Items[e.Index];

			// Since any submenus of this toolbar that are checked will also cause the popup menu to be checked
			// We must also check and uncheck the other popup menus depending on if the toolbar was checked
			// or uncheck
			this.ItemCheckHelper(tempList, this.checkChangeToolbarList, ((UltraToolbar)item.Tag).Tools, e);
		}
		#endregion // lvwToolbars_ItemCheck
		#endregion //Control Event Handling

        #endregion // PrivateMethods

        #region ProcessPendingItemCheckHandler
        private delegate void ProcessPendingItemCheckHandler(ListView list, List<ItemCheckEventArgs> argList, ToolsCollectionBase tools);
        #endregion // ProcessPendingItemCheckHandler

        #region WizardStep
        private WizardStep CurrentStep
        {
            get
            {
                return currentStep;
            }
            set
            {
                this.ShowControl(value);
                currentStep = value;
                this.VerifyButtons();

                //Update the header text depending on the step
                switch (currentStep)
                {
                    case WizardStep.ChooseLayout:
                        this.lblHeaderTitle.Text = SR.GetString("ImportToolsWizard_ChooseLayoutTitle");
                        this.lblHeaderSubtitle.Text = SR.GetString("ImportToolsWizard_ChooseLayoutSubtitle");
                        break;

                    case WizardStep.Toolbars:
                        this.lblHeaderTitle.Text = SR.GetString("ImportToolsWizard_SelectToolbarsTitle");
                        this.lblHeaderSubtitle.Text = SR.GetString("ImportToolsWizard_SelectToolbarsSubtitle");
                        break;

                    case WizardStep.PopupMenus:
                        this.lblHeaderTitle.Text = SR.GetString("ImportToolsWizard_SelectMenusTitle");
                        this.lblHeaderSubtitle.Text = SR.GetString("ImportToolsWizard_SelectMenusSubtitle");
                        break;

                    case WizardStep.Tools:
                        this.lblHeaderTitle.Text = SR.GetString("ImportToolsWizard_SelectToolsTitle");
                        this.lblHeaderSubtitle.Text = SR.GetString("ImportToolsWizard_SelectToolsSubtitle");
                        break;
                    case WizardStep.Importing:
                        this.lblHeaderTitle.Text = SR.GetString("ImportToolsWizard_ImportingTitle");
                        this.lblHeaderSubtitle.Text = SR.GetString("ImportToolsWizard_ImportingSubtitle");
                        break;
                }
            }
        }
		#endregion // WizardStep
    }
}
