/*
 * Lets the user reorder, add, delete and regroup the tools inside the menus and toolbars of an
 * UltraToolbarsManager. On load, coMenubar is filled with the main menu bar's popup menus and
 * coToolbar with every visible toolbar and its popups, each entry a ToolsHolder labelled with a
 * caption path built on a StackEx. The radio buttons decide which combo is enabled, and only the
 * enabled combo's selection feeds LoadToolsList, which refills lstTools and then
 * SetButtonsEnabledStatus. Each button edits the selected ToolsCollection or a tool's
 * CustomizedIsFirstInGroup, then reloads the list and restores a selection. Modify Selection
 * reuses the parent CustomizeDialog's context menu and subscribes to its closed and clicked
 * events, which OnClosed removes again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Win.UltraMessageBox;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// CustomizeDialogRearrangeCommands.
	/// </summary>
	public class CustomizeDialogRearrangeCommands : Infragistics.Win.AppStyling.AppStyledDialogBase, IOwnedForm
	{
        #region Members
        // private fields
        private UltraLabel lblChoose;
		/// <summary>
		/// opMenuBar starts checked in the layout, which matches coMenubar starting enabled and
		/// coToolbar starting disabled.
		/// </summary>
		private Infragistics.Win.WelviLia.IGRadioButton opMenuBar;
		private Infragistics.Win.WelviLia.IGRadioButton opToolbar;
		private UltraButton cmdReset;
		private UltraButton cmdAdd;
		private UltraButton cmdDelete;
		private UltraButton cmdMoveUp;
		private UltraButton cmdMoveDown;
		private UltraButton cmdClose;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Which of these two combos is Enabled is how the rest of the class tells menu-bar mode
		/// from toolbar mode; CurrentSelectedToolsCollection and LoadToolsList test Enabled before
		/// SelectedIndex.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraComboEditor coMenubar;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor coToolbar;

		// private members
		private System.Windows.Forms.ListBox lstTools;
		private Infragistics.Win.Misc.UltraButton cmdModifySelection;
		private Infragistics.Win.Misc.UltraLabel lblCommands;

		/// <summary>
		/// Supplies the toolbars for both combos, is handed to the list's draw and measure helpers,
		/// and provides the dock areas used by IOwnedForm.Owner.
		/// </summary>
		private UltraToolbarsManager toolbarsManager;
		/// <summary>
		/// Supplies the context menu shown by Modify Selection and the events that tell this form
		/// when that menu closes or is clicked.
		/// </summary>
		private CustomizeDialog customizeDialog;
        /// <summary>
        /// Set when the handlers are added in cmdModifySelection_Click, so repeated clicks add them
        /// only once and OnClosed removes them only if they were added.
        /// </summary>
        private bool hookedCustomizeDialogContextMenuClosedOrClickedEvent;

        private Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;
		private Infragistics.Win.Misc.UltraGroupBox backgroundPanel;

        // misc
        private ToolBase modifySelectionTool;
		#endregion
        #region Constructor

        /// <summary>
        /// InitializeComponent must run first because InitializeDialogStrings sets Text on the
        /// controls it creates. The net effect of the settings that follow is a fixed dialog border
        /// with a control box but no maximize or minimize button, replacing the layout's ControlBox
        /// = false.
        /// </summary>
        public CustomizeDialogRearrangeCommands(UltraToolbarsManager toolbarsManager, CustomizeDialog customizeDialog)
		{
			InitializeComponent();

			this.toolbarsManager = toolbarsManager;
			this.customizeDialog = customizeDialog;

            InitializeDialogStrings();
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.ControlBox = true;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
		}
        #endregion //Constructor

        #region Overidden methods

  
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the component container is disposed here; the child controls in Controls are
			// disposed by the base Form.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Unsubscribing stops later context-menu events from customizeDialog from reloading this
        /// closed form's list. Clearing the flag lets a later Modify Selection subscribe again.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
	        base.OnClosed (e);
	        if (hookedCustomizeDialogContextMenuClosedOrClickedEvent)
	        {
		        customizeDialog.OnToolContextMenuClosed  -= OnToolContextMenuClosedOrClicked; 
		        customizeDialog.OnToolContextMenuClicked -= OnToolContextMenuClosedOrClicked;    
		        hookedCustomizeDialogContextMenuClosedOrClickedEvent = false;
	        }
        }


        /// <summary>
        /// The styler is configured from this dialog's styling properties before base.OnLoad raises
        /// Load, and the children are synchronized afterwards.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
		{
            this.inboxControlStyler1.ApplyAppStyling = (base.UseAppStyling ? Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.Always : Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.Never);
            this.inboxControlStyler1.DefaultStyleSetName = this.StyleSetName;
            this.inboxControlStyler1.DefaultStyleLibraryName = this.StyleLibraryName;

			base.OnLoad (e);

			StyleUtilities.SynchronizeComponentRoleSettingsOnChildren(this, base.UseAppStyling, base.StyleSetName, true, base.StyleLibraryName);
		}

        #endregion //Overidden methods

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizeDialogRearrangeCommands));
            this.lblChoose = new Infragistics.Win.Misc.UltraLabel();
            this.opMenuBar = new Infragistics.Win.WelviLia.IGRadioButton();
            this.opToolbar = new Infragistics.Win.WelviLia.IGRadioButton();
            this.coMenubar = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.coToolbar = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblCommands = new Infragistics.Win.Misc.UltraLabel();
            this.lstTools = new System.Windows.Forms.ListBox();
            this.cmdReset = new Infragistics.Win.Misc.UltraButton();
            this.cmdAdd = new Infragistics.Win.Misc.UltraButton();
            this.cmdDelete = new Infragistics.Win.Misc.UltraButton();
            this.cmdMoveUp = new Infragistics.Win.Misc.UltraButton();
            this.cmdMoveDown = new Infragistics.Win.Misc.UltraButton();
            this.cmdClose = new Infragistics.Win.Misc.UltraButton();
            this.cmdModifySelection = new Infragistics.Win.Misc.UltraButton();
            this.inboxControlStyler1 = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);
            this.backgroundPanel = new Infragistics.Win.Misc.UltraGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.coMenubar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coToolbar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundPanel)).BeginInit();
            this.backgroundPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblChoose
            // 
            appearance11.BackColor = System.Drawing.Color.Transparent;
            this.lblChoose.Appearance = appearance11;
            this.lblChoose.Location = new System.Drawing.Point(8, 8);
            this.lblChoose.Name = "lblChoose";
            this.lblChoose.Size = new System.Drawing.Size(304, 16);
            this.lblChoose.TabIndex = 0;
            this.lblChoose.Text = "Choose a menu or toolbar to rearrange:";
            // 
            // opMenuBar
            // 
            this.opMenuBar.BackColor = System.Drawing.Color.Transparent;
            this.opMenuBar.Checked = true;
            this.opMenuBar.Location = new System.Drawing.Point(12, 29);
            this.opMenuBar.Name = "opMenuBar";
            this.opMenuBar.Size = new System.Drawing.Size(112, 16);
            this.inboxControlStyler1.SetStyleSettings(this.opMenuBar, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.opMenuBar.TabIndex = 1;
            this.opMenuBar.TabStop = true;
            this.opMenuBar.Text = "Menu &Bar:";
            this.opMenuBar.UseVisualStyleBackColor = false;
            this.opMenuBar.CheckedChanged += new System.EventHandler(this.opMenuBar_CheckedChanged);
            // 
            // opToolbar
            // 
            this.opToolbar.BackColor = System.Drawing.Color.Transparent;
            this.opToolbar.Location = new System.Drawing.Point(12, 53);
            this.opToolbar.Name = "opToolbar";
            this.opToolbar.Size = new System.Drawing.Size(112, 16);
            this.inboxControlStyler1.SetStyleSettings(this.opToolbar, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.opToolbar.TabIndex = 1;
            this.opToolbar.Text = "&Toolbar:";
            this.opToolbar.UseVisualStyleBackColor = false;
            this.opToolbar.CheckedChanged += new System.EventHandler(this.opToolbar_CheckedChanged);
            // 
            // coMenubar
            // 
            this.coMenubar.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.VerticalResize;
            this.coMenubar.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.coMenubar.Location = new System.Drawing.Point(130, 25);
            this.coMenubar.Name = "coMenubar";
            this.coMenubar.Size = new System.Drawing.Size(242, 22);
            this.coMenubar.TabIndex = 2;
            this.coMenubar.SelectionChanged += new System.EventHandler(this.coMenubar_SelectionChanged);
            // 
            // coToolbar
            // 
            this.coToolbar.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.VerticalResize;
            this.coToolbar.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.coToolbar.Enabled = false;
            this.coToolbar.Location = new System.Drawing.Point(130, 48);
            this.coToolbar.Name = "coToolbar";
            this.coToolbar.Size = new System.Drawing.Size(242, 22);
            this.coToolbar.TabIndex = 2;
            this.coToolbar.SelectionChanged += new System.EventHandler(this.coToolbar_SelectionChanged);
            // 
            // lblCommands
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            this.lblCommands.Appearance = appearance13;
            this.lblCommands.Location = new System.Drawing.Point(8, 80);
            this.lblCommands.Name = "lblCommands";
            this.lblCommands.Size = new System.Drawing.Size(66, 16);
            this.lblCommands.TabIndex = 3;
            this.lblCommands.Text = "&Commands:";
            // 
            // lstTools
            // 
            this.lstTools.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lstTools.IntegralHeight = false;
            this.lstTools.Location = new System.Drawing.Point(13, 102);
            this.lstTools.Name = "lstTools";
            this.lstTools.Size = new System.Drawing.Size(211, 255);
            this.inboxControlStyler1.SetStyleSettings(this.lstTools, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.lstTools.TabIndex = 5;
            this.lstTools.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstTools_DrawItem);
            this.lstTools.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lstTools_MeasureItem);
            this.lstTools.SelectedIndexChanged += new System.EventHandler(this.lstTools_SelectedIndexChanged);
            // 
            // cmdReset
            // 
            this.cmdReset.Location = new System.Drawing.Point(12, 363);
            this.cmdReset.Name = "cmdReset";
            this.cmdReset.Size = new System.Drawing.Size(75, 23);
            this.cmdReset.TabIndex = 6;
            this.cmdReset.Text = "&Reset...";
            this.cmdReset.Click += new System.EventHandler(this.cmdReset_Click);
            // 
            // cmdAdd
            // 
            this.cmdAdd.Location = new System.Drawing.Point(260, 104);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(112, 23);
            this.cmdAdd.TabIndex = 6;
            this.cmdAdd.Text = "&Add...";
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(260, 136);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(112, 23);
            this.cmdDelete.TabIndex = 6;
            this.cmdDelete.Text = "&Delete";
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdMoveUp
            // 
            this.cmdMoveUp.Location = new System.Drawing.Point(260, 168);
            this.cmdMoveUp.Name = "cmdMoveUp";
            this.cmdMoveUp.Size = new System.Drawing.Size(112, 23);
            this.cmdMoveUp.TabIndex = 6;
            this.cmdMoveUp.Text = "Move &Up";
            this.cmdMoveUp.Click += new System.EventHandler(this.cmdMoveUp_Click);
            // 
            // cmdMoveDown
            // 
            this.cmdMoveDown.Location = new System.Drawing.Point(260, 200);
            this.cmdMoveDown.Name = "cmdMoveDown";
            this.cmdMoveDown.Size = new System.Drawing.Size(112, 23);
            this.cmdMoveDown.TabIndex = 6;
            this.cmdMoveDown.Text = "Move Dow&n";
            this.cmdMoveDown.Click += new System.EventHandler(this.cmdMoveDown_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Location = new System.Drawing.Point(297, 363);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 23);
            this.cmdClose.TabIndex = 6;
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdModifySelection
            // 
            this.cmdModifySelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance1.Image = resources.GetObject("appearance1.Image");
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Right;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance1.TextHAlignAsString = "Left";
            appearance1.TextVAlignAsString = "Bottom";
            this.cmdModifySelection.Appearance = appearance1;
            this.cmdModifySelection.Enabled = false;
            this.cmdModifySelection.Location = new System.Drawing.Point(260, 229);
            this.cmdModifySelection.Name = "cmdModifySelection";
            this.cmdModifySelection.Size = new System.Drawing.Size(112, 23);
            this.cmdModifySelection.TabIndex = 9;
            this.cmdModifySelection.Text = "Modify Selection";
            this.cmdModifySelection.Click += new System.EventHandler(this.cmdModifySelection_Click);
            // 
            // inboxControlStyler1
            // 
            this.inboxControlStyler1.ApplyAppStyling = Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.Never;
            // 
            // backgroundPanel
            // 
            this.backgroundPanel.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded;
            this.backgroundPanel.Controls.Add(this.cmdModifySelection);
            this.backgroundPanel.Controls.Add(this.lblChoose);
            this.backgroundPanel.Controls.Add(this.cmdMoveDown);
            this.backgroundPanel.Controls.Add(this.cmdMoveUp);
            this.backgroundPanel.Controls.Add(this.cmdDelete);
            this.backgroundPanel.Controls.Add(this.cmdAdd);
            this.backgroundPanel.Controls.Add(this.cmdReset);
            this.backgroundPanel.Controls.Add(this.opMenuBar);
            this.backgroundPanel.Controls.Add(this.lstTools);
            this.backgroundPanel.Controls.Add(this.opToolbar);
            this.backgroundPanel.Controls.Add(this.cmdClose);
            this.backgroundPanel.Controls.Add(this.lblCommands);
            this.backgroundPanel.Controls.Add(this.coMenubar);
            this.backgroundPanel.Controls.Add(this.coToolbar);
            this.backgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.Size = new System.Drawing.Size(384, 398);
            this.backgroundPanel.TabIndex = 10;
            // 
            // CustomizeDialogRearrangeCommands
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(384, 398);
            this.ControlBox = false;
            this.Controls.Add(this.backgroundPanel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizeDialogRearrangeCommands";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.inboxControlStyler1.SetStyleSettings(this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.Text = "Rearrange Commands";
            this.Load += new System.EventHandler(this.CustomizeDialogRearrangeCommands_Load);
            ((System.ComponentModel.ISupportInitialize)(this.coMenubar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coToolbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundPanel)).EndInit();
            this.backgroundPanel.ResumeLayout(false);
            this.backgroundPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion //#region Windows Form Designer generated code

        /// <summary>
        /// Replaces the literal texts set in the layout with values from SR.GetString. Each
        /// AccessibleName is copied from a Text assigned earlier in this method, so these
        /// assignments must stay after the Text assignments.
        /// </summary>
        private void InitializeDialogStrings()
        {
            this.Text = SR.GetString("CustomizeDlgRearrangeCommands_Title");
            this.lblChoose.Text = SR.GetString("CustomizeDlgRearrangeCommands_Choose");
            this.opMenuBar.Text = SR.GetString("CustomizeDlgRearrangeCommands_MenuBar");
            this.opToolbar.Text = SR.GetString("CustomizeDlgRearrangeCommands_Toolbar");
            this.lblCommands.Text = SR.GetString("CustomizeDlgRearrangeCommands_Commands");
            this.cmdAdd.Text = SR.GetString("CustomizeDlgRearrangeCommands_Add");
            this.cmdDelete.Text = SR.GetString("CustomizeDlgRearrangeCommands_Delete");
            this.cmdMoveUp.Text = SR.GetString("CustomizeDlgRearrangeCommands_MoveUp");
            this.cmdMoveDown.Text = SR.GetString("CustomizeDlgRearrangeCommands_MoveDown"); ;
            this.cmdModifySelection.Text = SR.GetString("CustomizeDlgRearrangeCommands_ModifySelection");
            this.cmdReset.Text = SR.GetString("CustomizeDlgRearrangeCommands_Reset");
            this.cmdClose.Text = SR.GetString("CustomizeDlgRearrangeCommands_Close");

            this.AccessibleName = this.Text;
            this.AccessibleDescription = SR.GetString("CustomizeDlgRearrangeCommands_Title_AccessibleDescription");

            this.opMenuBar.AccessibleName = this.opMenuBar.Text;
            this.opMenuBar.AccessibleDescription = SR.GetString("CustomizeDlgRearrangeCommands_MenuBar_AccessibleDescription");
            // The combos have no caption of their own, so they reuse the matching radio button's
            // text and description.
            this.coMenubar.AccessibleName = this.opMenuBar.Text;
            this.coMenubar.AccessibleDescription = SR.GetString("CustomizeDlgRearrangeCommands_MenuBar_AccessibleDescription");
            this.opToolbar.AccessibleName = this.opToolbar.Text;
            this.opToolbar.AccessibleDescription = SR.GetString("CustomizeDlgRearrangeCommands_Toolbar_AccessibleDescription");
            this.coToolbar.AccessibleName = this.opToolbar.Text;
            this.coToolbar.AccessibleDescription = SR.GetString("CustomizeDlgRearrangeCommands_Toolbar_AccessibleDescription");

            this.lblCommands.AccessibleName = this.lblCommands.Text;
            this.cmdAdd.AccessibleName = this.cmdAdd.Text;
            this.cmdAdd.AccessibleDescription = SR.GetString("CustomizeDlgRearrangeCommands_Add_AccessibleDescription");
            this.cmdDelete.AccessibleName = this.cmdDelete.Text;
            this.cmdDelete.AccessibleDescription = SR.GetString("CustomizeDlgRearrangeCommands_Delete_AccessibleDescription");
            this.cmdMoveUp.AccessibleName = this.cmdMoveUp.Text;
            this.cmdMoveUp.AccessibleDescription = SR.GetString("CustomizeDlgRearrangeCommands_MoveUp_AccessibleDescription");
            this.cmdMoveDown.AccessibleName = this.cmdMoveDown.Text;
            this.cmdMoveDown.AccessibleDescription = SR.GetString("CustomizeDlgRearrangeCommands_MoveDown_AccessibleDescription");
            this.cmdModifySelection.AccessibleName = this.cmdModifySelection.Text;
            this.cmdModifySelection.AccessibleDescription = SR.GetString("CustomizeDlgRearrangeCommands_ModifySelection_AccessibleDescription");
            this.cmdReset.AccessibleName = this.cmdReset.Text;
            this.cmdReset.AccessibleDescription = SR.GetString("CustomizeDlgRearrangeCommands_Reset_AccessibleDescription");
            this.cmdClose.AccessibleName = this.cmdClose.Text;
        }

		/// <summary>
		/// Only the popup menus under the main menu bar are added, recursively; the bar itself is
		/// never pushed onto the path, so paths start at a popup. For example, a File popup holding
		/// a Recent popup yields the entries "File" and "File | Recent". Toolbar visibility is not
		/// checked here.
		/// </summary>
		private void LoadMenubarCombo()
		{
			StackEx currentPath = new StackEx();

			foreach (UltraToolbar toolbar in this.toolbarsManager.Toolbars)
			{
				if (toolbar.IsMainMenuBar)
				{
					ProcessTools(toolbar.Tools, currentPath, this.coMenubar);
				}
			}
			if (this.coMenubar.Items.Count > 0)
				this.coMenubar.SelectedIndex = 0;
		}

		/// <summary>
		/// Adds every toolbar whose VisibleResolved is true, the main menu bar included, but walks
		/// popups only for other toolbars, because the main menu bar's popups are listed in
		/// coMenubar. A toolbar "Standard" holding popup "Insert" yields "Standard" and "Standard |
		/// Insert".
		/// </summary>
		private void LoadToolbarCombo()
		{
			StackEx currentPath = new StackEx();;

			foreach (UltraToolbar toolbar in this.toolbarsManager.Toolbars)
			{
				if (toolbar.VisibleResolved)
				{
					// The toolbar is pushed so that its caption heads the path of the toolbar
					// entry and of every popup found beneath it; the pop afterwards leaves the
					// stack empty for the next toolbar.
					currentPath.Push(toolbar);

					ToolsHolder holder = new ToolsHolder(toolbar, currentPath.ToStringArray());
					this.coToolbar.Items.Add(holder);
					if (toolbar.IsMainMenuBar == false)
					{
						ProcessTools(toolbar.Tools, currentPath, this.coToolbar);
					}
					currentPath.Pop();
				}
			}
			if (this.coToolbar.Items.Count > 0)
				this.coToolbar.SelectedIndex = 0;
		}

		/// <summary>
		/// Reloads from whichever combo is enabled and has a selection, with coMenubar checked
		/// first; when neither qualifies the list is left as it is. Edit handlers call this after
		/// changing a collection.
		/// </summary>
		private void LoadToolsList()
		{
			if (this.coMenubar.Enabled && this.coMenubar.SelectedIndex > -1)
			{
				LoadToolsList(this.coMenubar.Items[this.coMenubar.SelectedIndex].DataValue as ToolsHolder);
			}
			else if (this.coToolbar.Enabled && this.coToolbar.SelectedIndex > -1)
			{
				LoadToolsList(this.coToolbar.Items[this.coToolbar.SelectedIndex].DataValue as ToolsHolder);
			}
		}

		/// <summary>
		/// A null holder leaves the list untouched but still refreshes the buttons. A holder
		/// wrapping a popup menu is checked before one wrapping a toolbar, and the first row is
		/// selected after a reload.
		/// </summary>
		private void LoadToolsList(ToolsHolder toolsHolder)
		{	
			if (toolsHolder != null)
			{					
				// setup the tools list
				this.lstTools.BeginUpdate();

				this.lstTools.Items.Clear();

				CategoryWrapper category = new CategoryWrapper(SR.GetString("CustomizeCategoryAllCommands"), CategoryType.AllCommands);
				if (toolsHolder.PopupMenuTool != null)
				{
					DesignerUtilities.AddCollectionToolsToList(toolsHolder.PopupMenuTool.Tools, this.lstTools, category, false, true);
				}
				else if (toolsHolder.Toolbar != null)
				{
					DesignerUtilities.AddCollectionToolsToList(toolsHolder.Toolbar.Tools, this.lstTools, category, false, true);
				}
				if (this.lstTools.Items.Count > 0)
					this.lstTools.SelectedIndex = 0;
				this.lstTools.EndUpdate();
			}

			// set buttons enabled status
			SetButtonsEnabledStatus();
		}

		/// <summary>
		/// Walks tools depth first and adds only PopupMenuTools, each parent before its children.
		/// Every push is matched by a pop after recursion, so currentPath always mirrors the chain
		/// of menus above the tool being processed.
		/// </summary>
		private void ProcessTools(
			ToolsCollection tools,
			StackEx currentPath,
			UltraComboEditor combo)
		{
			foreach (ToolBase tool in tools)
			{
				PopupMenuTool popupMenu = tool as PopupMenuTool;
				if (popupMenu != null)
				{
					// Skip popups owned by a chain of menus that leads back to this tool, so we don't end up with an infinite loop.
					bool encounteredInfiniteLoop = false;
					// Walks up the owning-menu chain starting at this popup and stops when an
					// owner has the same Key as the tool. Example: popup "A" placed inside a menu
					// whose owner chain contains "A" is skipped, which keeps the recursion at the
					// call below from revisiting it without end.
					for (PopupMenuTool localPopupMenuTool = popupMenu; localPopupMenuTool != null && localPopupMenuTool.OwnerIsMenuInternal == true; localPopupMenuTool = localPopupMenuTool.OwningMenuInternal)
					{
						if (localPopupMenuTool.OwningMenuInternal.Key == tool.Key)
						{
							encounteredInfiniteLoop = true;
							break;
						}
					}

					if (encounteredInfiniteLoop == false)
					{
						// The push happens before ToStringArray so that the entry's path ends with
						// this popup's own caption.
						currentPath.Push(tool);
						ToolsHolder holder = new ToolsHolder(tool, currentPath.ToStringArray());
						combo.Items.Add(holder);

						ProcessTools(popupMenu.Tools, currentPath, combo);
						currentPath.Pop();
					}
				}
			}
		}

		/// <summary>
		/// Recomputes every button from the current combo and list selection; it runs after each
		/// reload and each selection change. Add is disabled only when the enabled combo has no
		/// selection.
		/// </summary>
		private void SetButtonsEnabledStatus()
		{
			// enable/disable buttons
			bool enableAdd = true;
			if (this.coMenubar.Enabled && this.coMenubar.SelectedIndex < 0 ||
				this.coToolbar.Enabled && this.coToolbar.SelectedIndex < 0
				)
			{
				enableAdd = false;
			}
			this.cmdAdd.Enabled = enableAdd;
			// Delete and Modify Selection both need a selected row; Modify Selection is recomputed
			// further down so that separators are excluded.
			this.cmdDelete.Enabled = this.cmdModifySelection.Enabled = this.lstTools.SelectedIndex > -1;
			// Move Up is off with no selection or on row 0. On row 1 it is off for a separator and
			// for a tool whose IsFirstInGroupResolved is true, and from row 2 onward it is on. For
			// example, row 1 holding an ungrouped tool enables it.
			if (this.lstTools.SelectedIndex < 1)
				this.cmdMoveUp.Enabled = false;
			else if (this.lstTools.SelectedIndex == 1 )
			{
				ToolWrapper wrapper = this.CurrentSelectedToolWrapper;
				if (wrapper != null)
				{	
					if (!wrapper.IsSeparator && wrapper.Tool.IsFirstInGroupResolved == true)
					{
						this.cmdMoveUp.Enabled = false;
					}
					else if (wrapper.IsSeparator)
					{
						this.cmdMoveUp.Enabled = false;
					}
					else
					{
						this.cmdMoveUp.Enabled = true;
					}
				}
				else
					this.cmdMoveUp.Enabled = false;
			}
			else
				this.cmdMoveUp.Enabled = true;

			// Move Down is off on the last row, and on the second-to-last row it is on only for a
			// non-separator. With no selection, an empty list gives -1 == Count - 1 and a one-row
			// list gives -1 == Count - 2 with a null wrapper, so both cases disable it.
			ToolWrapper toolWrapper = this.CurrentSelectedToolWrapper;
			if (this.lstTools.SelectedIndex == this.lstTools.Items.Count - 1)
				this.cmdMoveDown.Enabled = false;
			else if (this.lstTools.SelectedIndex == this.lstTools.Items.Count - 2)
			{
				if (toolWrapper != null)
				{
					if (toolWrapper.IsSeparator)
						this.cmdMoveDown.Enabled = false;
					else
						this.cmdMoveDown.Enabled = true;
				}
				else
					this.cmdMoveDown.Enabled = false;
			}
			else
				this.cmdMoveDown.Enabled = true;

			if (toolWrapper != null)
			{
				this.cmdModifySelection.Enabled = !toolWrapper.IsSeparator;
			}
			else
			{
				this.cmdModifySelection.Enabled = false;
			}

			// Reset depends on the checked radio button's combo having any entries; the combo's
			// Enabled state is not consulted.
			UltraComboEditor combo = (this.opMenuBar.Checked ? this.coMenubar : (this.opToolbar.Checked ? this.coToolbar : null));
			ValueListItemsCollection items = (combo != null ? combo.Items : null );
			this.cmdReset.Enabled = items != null && items.Count > 0;
		}
		#region CurrentSelectedToolsCollection
		/// <summary>
		/// Maps the enabled combo's selected ToolsHolder to the tools of its popup menu or toolbar.
		/// It returns null when the enabled combo has no selection or neither combo is enabled. The
		/// edit handlers change this collection directly.
		/// </summary>
		private ToolsCollection CurrentSelectedToolsCollection
		{
			get
			{
				ToolsHolder holder = null;
				if (this.coMenubar.Enabled)
				{
					if (this.coMenubar.SelectedIndex < 0)
						return null;
					holder = this.coMenubar.Items[this.coMenubar.SelectedIndex].DataValue as ToolsHolder;
				}
				else if (this.coToolbar.Enabled)
				{
					if (this.coToolbar.SelectedIndex < 0)
						return null;
					holder = this.coToolbar.Items[this.coToolbar.SelectedIndex].DataValue as ToolsHolder;
				}
				else
				{
					return null;
				}

				if (holder != null)
				{
					if (holder.PopupMenuTool != null)
						return holder.PopupMenuTool.Tools;
					else if (holder.Toolbar != null)
						return holder.Toolbar.Tools;
				}
				return null;
			}
		}
		#endregion //CurrentSelectedToolsCollection

		#region CurrentSelectedTool
		private ToolBase CurrentSelectedTool
		{
			get
			{
				ToolWrapper wrapper = this.CurrentSelectedToolWrapper;
				if (wrapper != null)
					return wrapper.Tool;
				else
					return null;
			}
		}
		#endregion //CurrentSelectedTool

		#region CurrentSelectedToolWrapper
		/// <summary>
		/// The as cast yields null for a row that is not a ToolWrapper, and every caller treats
		/// that the same as having no selection.
		/// </summary>
		private ToolWrapper CurrentSelectedToolWrapper
		{
			get
			{
				if (this.lstTools.SelectedIndex < 0)
					return null;
				else
					return this.lstTools.Items[this.lstTools.SelectedIndex] as ToolWrapper;
			}
		}
		#endregion //CurrentSelectedToolWrapper

		/// <summary>
		/// Fills both combos before the first button refresh, so that Reset sees the entry counts.
		/// </summary>
		private void CustomizeDialogRearrangeCommands_Load(object sender, System.EventArgs e)
		{
			LoadMenubarCombo();
			LoadToolbarCombo();
			SetButtonsEnabledStatus();
		}

		#region opMenuBar_CheckedChanged
		/// <summary>
		/// coToolbar is disabled before coMenubar is enabled because LoadToolsList and
		/// CurrentSelectedToolsCollection act on the first enabled combo. The selection handler is
		/// then called directly to reload the list from coMenubar's current entry.
		/// </summary>
		private void opMenuBar_CheckedChanged(object sender, System.EventArgs e)
		{
			this.coToolbar.Enabled = false;
			this.coMenubar.Enabled = true;
			coMenubar_SelectionChanged(this.coMenubar, EventArgs.Empty);
			SetButtonsEnabledStatus();
		}
		#endregion //opMenuBar_CheckedChanged

		#region opToolbar_CheckedChanged
		private void opToolbar_CheckedChanged(object sender, System.EventArgs e)
		{
			this.coMenubar.Enabled = false;
			this.coToolbar.Enabled = true;
			coToolbar_SelectionChanged(this.coToolbar, EventArgs.Empty);
			SetButtonsEnabledStatus();
		}
		#endregion //opToolbar_CheckedChanged

		#region coMenubar_SelectionChanged
		/// <summary>
		/// The Enabled guard keeps a selection change on the disabled combo, such as
		/// LoadToolbarCombo selecting its first entry while coToolbar is still disabled, from
		/// replacing the list.
		/// </summary>
		private void coMenubar_SelectionChanged(object sender, System.EventArgs e)
		{
			if (this.coMenubar.Enabled && this.coMenubar.SelectedIndex > -1)
			{
				this.LoadToolsList(this.coMenubar.Items[this.coMenubar.SelectedIndex].DataValue as ToolsHolder);
			}
		}
		#endregion //coMenubar_SelectionChanged

		#region coToolbar_SelectionChanged
		private void coToolbar_SelectionChanged(object sender, System.EventArgs e)
		{
			if (this.coToolbar.Enabled && this.coToolbar.SelectedIndex > -1)
			{
				this.LoadToolsList(this.coToolbar.Items[this.coToolbar.SelectedIndex].DataValue as ToolsHolder);
			}
		}
		#endregion //coToolbar_SelectionChanged

		/// <summary>
		/// lstTools uses OwnerDrawVariable, so both drawing and row heights are delegated to
		/// DesignerUtilities together with the manager.
		/// </summary>
		private void lstTools_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			DesignerUtilities.ProcessDrawItem(this.toolbarsManager, this, sender, e);
		}
		
		private void lstTools_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			DesignerUtilities.ProcessMeasureItem(this.toolbarsManager, this, sender, e);
		}

		/// <summary>
		/// cmdClose is also the form's CancelButton, so Esc closes the dialog as well.
		/// </summary>
		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void lstTools_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetButtonsEnabledStatus();
		}

		/// <summary>
		/// The new tool is inserted at the collection index of the selected tool, placing it in
		/// front of that tool; with no selection it goes to index 0. Example: the selected tool is
		/// at index 3, so the new tool takes index 3 and the old one moves to 4. If the selected
		/// tool is not in the collection, IndexOf gives -1 and nothing is inserted. After the
		/// reload the same row number is reselected, not the same tool.
		/// </summary>
		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			CustomizeDialogAddCommand dlgAddCommand = new CustomizeDialogAddCommand(this.toolbarsManager);
			dlgAddCommand.SetApplicationStylingProperties(this.StyleLibraryName, this.StyleSetName, this.UseAppStyling);
			dlgAddCommand.ShowDialog(this);
			if (dlgAddCommand.DialogResult == DialogResult.OK)
			{
				if (dlgAddCommand.SelectedTool == null)
					return;

				ToolsCollection toolsCollection = CurrentSelectedToolsCollection;
				if (toolsCollection != null)
				{
					ToolBase currentSelectedTool = this.CurrentSelectedTool;
					int insertIndex = currentSelectedTool != null ? toolsCollection.IndexOf(currentSelectedTool) : 0;
					if (insertIndex > -1)
					{
						try
						{
							int currentIndex = this.lstTools.SelectedIndex >= 0 ? this.lstTools.SelectedIndex : 0;
							toolsCollection.InternalInsertAt(dlgAddCommand.SelectedTool, insertIndex, false);
							LoadToolsList();
							this.lstTools.SelectedIndex = currentIndex;
						}
						catch (Exception ex) 
						{ 
							if (this == null) throw ex;
						}
					}
				}
			}
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed
			// explicitly here.
			dlgAddCommand.Dispose();
		}

		/// <summary>
		/// A separator row is deleted by clearing CustomizedIsFirstInGroup on the wrapper's tool;
		/// the collection itself is not changed in that case.
		/// </summary>
		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			// get the selected tool wrapper
			ToolWrapper toolWrapper = this.CurrentSelectedToolWrapper;
			if (toolWrapper == null)
				return;

			// get the tool
			ToolBase tool = this.CurrentSelectedTool;
			if (tool == null)
				return;

			if (toolWrapper.IsSeparator)
			{
				try
				{
					int lstIndex = this.lstTools.SelectedIndex;
					tool.CustomizedIsFirstInGroup = DefaultableBoolean.False;
					LoadToolsList();
					this.lstTools.SelectedIndex = lstIndex;
				}
				catch (Exception ex) 
				{ 
					if (this == null) throw ex;
				}

				return;
			}

			// get the collection
			ToolsCollection collection = CurrentSelectedToolsCollection;
			if (collection != null)
			{
				// After removal the same row number is kept, or the last row if the list has
				// shrunk below it. Example: deleting row 4 of 5 leaves 4 rows, so row 3 is
				// selected.
				int lstIndex = this.lstTools.SelectedIndex;
				collection.Remove(tool);
				LoadToolsList();
				if (lstIndex < this.lstTools.Items.Count)
					this.lstTools.SelectedIndex = lstIndex;
				else if (this.lstTools.Items.Count > 0)
					this.lstTools.SelectedIndex = this.lstTools.Items.Count - 1;
			}
		}

		/// <summary>
		/// BeginUpdate and EndUpdate bracket the helper, which may reload the list more than once,
		/// and the finally block still ends the update when the helper returns early or throws.
		/// </summary>
		private void cmdMoveUp_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.lstTools.BeginUpdate();
				this.cmdMoveUp_ClickHelper();
			}
			finally
			{
				this.lstTools.EndUpdate();
			}
		}

		/// <summary>
		/// A separator row moves the group boundary up one tool: its tool loses the flag and the
		/// tool before it in the collection gains it. The currentOrder &gt; 1 test keeps a
		/// separator from being moved in front of the first tool. Example: a separator before the
		/// tool at index 3 moves to sit before the tool at index 2, and the selection follows it
		/// one row up.
		/// </summary>
		private void cmdMoveUp_ClickHelper()
		{
			// get the selected tool wrapper
			ToolWrapper toolWrapper = this.CurrentSelectedToolWrapper;
			if (toolWrapper == null)
				return;

			// get the tool
			ToolBase tool = toolWrapper.Tool;
			if (tool == null)
				return;

			// get the collection
			ToolsCollection collection = CurrentSelectedToolsCollection;
			if (collection == null)
				return;

			// get the current order
			int currentOrder = collection.IndexOf(toolWrapper.Tool);

			if (toolWrapper.IsSeparator)
			{
				if (currentOrder > 1)
				{
					try
					{
						int lstIndex = this.lstTools.SelectedIndex;
						tool.CustomizedIsFirstInGroup = DefaultableBoolean.False;
						ToolBase prevTool = collection[currentOrder - 1];
						prevTool.CustomizedIsFirstInGroup = DefaultableBoolean.True;

						LoadToolsList();

						this.lstTools.SelectedIndex = lstIndex - 1;
					}
					catch (Exception e) 
					{ 
						if (this == null) throw e;
					}
				}
				return;
			}

			if (this.lstTools.SelectedIndex > 0)
			{	
				ToolWrapper prevToolWrapper = this.lstTools.Items[this.lstTools.SelectedIndex - 1] as ToolWrapper;
				ToolWrapper nextToolWrapper = (this.lstTools.Items.Count - 1 > this.lstTools.SelectedIndex ? this.lstTools.Items[this.lstTools.SelectedIndex + 1] as ToolWrapper : null);
				
				// handle cases involving other separators
				if (prevToolWrapper.IsSeparator)
				{
					tool.CustomizedIsFirstInGroup = DefaultableBoolean.False;
					if (nextToolWrapper != null && !nextToolWrapper.IsSeparator)
						nextToolWrapper.Tool.CustomizedIsFirstInGroup = DefaultableBoolean.True;

					LoadToolsList();
					this.lstTools.SelectedIndex = IndexOfTool(this.lstTools.Items, tool);

					return;
				}
				else if (this.lstTools.SelectedIndex > 1)
				{
					// When the separator sits two rows up, the group start passes from the
					// previous tool to this one before the swap below. Example: rows [sep, A, B]
					// with B selected become [sep, B, A], so the separator stays at the head of
					// the group.
					ToolWrapper beforePrevToolWrapper = this.lstTools.Items[this.lstTools.SelectedIndex - 2] as ToolWrapper;
					if (beforePrevToolWrapper.IsSeparator)
					{
						prevToolWrapper.Tool.CustomizedIsFirstInGroup = DefaultableBoolean.False;
						toolWrapper.Tool.CustomizedIsFirstInGroup = DefaultableBoolean.True;
					}
				}
			}

			// move the item up
			if (currentOrder > 0)
			{
				try
				{
					int lstIndex = this.lstTools.SelectedIndex;
					collection.ChangeIndexOf(tool, currentOrder - 1);

					LoadToolsList();
					this.lstTools.SelectedIndex = IndexOfTool(this.lstTools.Items, tool);
				}
				catch (Exception e) 
				{ 
					if (this == null) throw e;
				}
			}
		}

		/// <summary>
		/// Returns the first non-separator row whose Tool is the same instance, or -1. Separator
		/// rows also carry a tool, so they are skipped to land on the tool's own row.
		/// </summary>
		private static int IndexOfTool(System.Collections.IList list, ToolBase tool)
		{
			if (list != null && list.Count > 0)
			{
				for (int i = 0; i < list.Count; i++)
				{
					ToolWrapper cur = list[i] as ToolWrapper;
					if (cur != null)
					{
						if (cur.Tool != null && !cur.IsSeparator && object.ReferenceEquals(cur.Tool, tool))
							return i;
					}
				}
			}
			return -1;
		}

		private void cmdMoveDown_Click(object sender, System.EventArgs e)
		{
			// moves one item down
			try
			{
				this.lstTools.BeginUpdate();
				this.cmdMoveDown_ClickHelper();
			}
			finally
			{
				this.lstTools.EndUpdate();
			}
		}

		/// <summary>
		/// Mirrors the Move Up helper: a separator row hands its group start to
		/// collection[currentOrder + 1] unless its tool is last in the collection, and the
		/// selection moves down one row.
		/// </summary>
		private void cmdMoveDown_ClickHelper()
		{
			// get the selected tool wrapper
			ToolWrapper toolWrapper = this.CurrentSelectedToolWrapper;
			if (toolWrapper == null)
				return;

			// get the tool
			ToolBase tool = toolWrapper.Tool;
			if (tool == null)
				return;

			// get the collection
			ToolsCollection collection = CurrentSelectedToolsCollection;
			if (collection == null)
				return;

			// get the current order
			int currentOrder = collection.IndexOf(toolWrapper.Tool);

			if (toolWrapper.IsSeparator)
			{
				
				// is not the last item
				if (currentOrder < collection.Count - 1)
				{
					try
					{
						int lstIndex = this.lstTools.SelectedIndex;

                        tool.CustomizedIsFirstInGroup = DefaultableBoolean.False;
                        ToolBase prevTool = collection[currentOrder + 1];
                        prevTool.CustomizedIsFirstInGroup = DefaultableBoolean.True;

						LoadToolsList();

						this.lstTools.SelectedIndex = lstIndex + 1;
					}
					catch (Exception e) 
					{ 
						if (this == null) throw e;
					}
				}
				return;
			}

			if (this.lstTools.SelectedIndex < this.lstTools.Items.Count - 1)
			{
				ToolWrapper nextToolWrapper = this.lstTools.Items[this.lstTools.SelectedIndex + 1] as ToolWrapper;

				// handle cases involving other separators
				if (nextToolWrapper.IsSeparator)
				{
                    tool.CustomizedIsFirstInGroup = DefaultableBoolean.True;
					nextToolWrapper.Tool.CustomizedIsFirstInGroup = DefaultableBoolean.False;
					LoadToolsList();
					this.lstTools.SelectedIndex = IndexOfTool(this.lstTools.Items, tool);
					
					// return, no need to change baseToolsCollection order
					return;
				}
				else
				{
					// When the row above is a separator, the group start moves to the next tool
					// before the swap below. Example: rows [sep, A, B] with A selected become
					// [sep, B, A].
					if (this.lstTools.SelectedIndex > 0)
					{
						ToolWrapper prevToolWrapper = this.lstTools.Items[this.lstTools.SelectedIndex - 1] as ToolWrapper;
						if (prevToolWrapper.IsSeparator)
						{
							tool.CustomizedIsFirstInGroup = DefaultableBoolean.False;
							nextToolWrapper.Tool.CustomizedIsFirstInGroup = DefaultableBoolean.True;
							LoadToolsList();
							this.lstTools.SelectedIndex = IndexOfTool(this.lstTools.Items, tool);
						}
					}
				}
			}

			// A tool that is last in the collection is not moved; any other tool is swapped with
			// its successor and then reselected by reference.
			if (currentOrder < collection.Count - 1)
			{	
				try
				{
					// remember selected index
					int lstIndex = this.lstTools.SelectedIndex;

					collection.ChangeIndexOf(tool, currentOrder + 1);
					LoadToolsList();
					this.lstTools.SelectedIndex = IndexOfTool(this.lstTools.Items, tool);
				}
				catch (Exception e) 
				{ 
					if (this == null) throw e;
				}
			}
		}

		/// <summary>
		/// The menu is anchored at the button's bottom-left corner in screen coordinates, with the
		/// button's screen bounds as the exclusion rectangle. The tool is remembered so that
		/// OnToolContextMenuClosedOrClicked can select it again after the reload.
		/// </summary>
		private void cmdModifySelection_Click(object sender, System.EventArgs e)
		{
			ToolBase tool = this.CurrentSelectedTool;
			if (tool == null)
				return;

			Point popupPoint = this.cmdModifySelection.PointToScreen(new Point(0, this.cmdModifySelection.Height));
			Rectangle excludeRect = this.cmdModifySelection.RectangleToScreen(this.cmdModifySelection.ClientRectangle);
			this.modifySelectionTool = this.CurrentSelectedTool;
            if (hookedCustomizeDialogContextMenuClosedOrClickedEvent == false)
            {
				customizeDialog.OnToolContextMenuClosed  += OnToolContextMenuClosedOrClicked; 
				customizeDialog.OnToolContextMenuClicked += OnToolContextMenuClosedOrClicked;    
	            hookedCustomizeDialogContextMenuClosedOrClickedEvent = true;
            }
            // Show the menu under the bottom of the button, not just directly below the mouse.
            customizeDialog.DisplayToolContextMenu(tool, popupPoint, excludeRect, DropDownPosition.BelowExclusionRect);
		}

		/// <summary>
		/// Both branches reset the selected collection's customizations after a Yes/No prompt whose
		/// default is No; they differ only in the prompt texts. The previous row number is
		/// restored, clamped to the new last row. Example: row 7 selected and 5 rows after the
		/// reset selects row 4.
		/// </summary>
		private void cmdReset_Click(object sender, System.EventArgs e)
		{
			if (this.coMenubar.Enabled)
			{
				DialogResult result = UltraMessageBoxManager.Show(
					this,
					SR.GetString("CustomizeDlgRearrangeCommands_ResetMenuMessage", this.coMenubar.Text),
					SR.GetString("CustomizeDlgRearrangeCommands_ResetMenuTitle"),
					MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

				if (result == DialogResult.Yes)
				{
					int currentIndex = this.lstTools.SelectedIndex;
					ToolsCollection collection = CurrentSelectedToolsCollection;
					if (collection != null)
						collection.ResetCustomizations();
					LoadToolsList();
					if (currentIndex > -1 && this.lstTools.Items.Count > 0)
					{
						if (currentIndex < this.lstTools.Items.Count)
							this.lstTools.SelectedIndex = currentIndex;
						else
							this.lstTools.SelectedIndex = this.lstTools.Items.Count - 1;
					}
				}
			}
			else
			{
				DialogResult result = UltraMessageBoxManager.Show(
					this,
					SR.GetString("CustomizeDlgRearrangeCommands_ResetToolbarMessage", this.coToolbar.Text),
					SR.GetString("CustomizeDlgRearrangeCommands_ResetToolbarTitle"),
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

				if (result == DialogResult.Yes)
				{
					int currentIndex = this.lstTools.SelectedIndex;
					ToolsCollection collection = CurrentSelectedToolsCollection;
					if (collection != null)
						collection.ResetCustomizations();
					LoadToolsList();
					if (currentIndex > -1 && this.lstTools.Items.Count > 0)
					{
						if (currentIndex < this.lstTools.Items.Count)
							this.lstTools.SelectedIndex = currentIndex;
						else
							this.lstTools.SelectedIndex = this.lstTools.Items.Count - 1;
					}
				}
			}
		}

		
		/// <summary>
		/// Raised by customizeDialog when its context menu closes or is clicked; a menu command may
		/// have changed the tool, so the list is reloaded and the remembered tool's own row, not a
		/// separator carrying it, is selected. If the tool is no longer listed, the selection made
		/// by LoadToolsList stays.
		/// </summary>
		internal void OnToolContextMenuClosedOrClicked(object sender, EventArgs e)
		{
			this.LoadToolsList();

			if (this.modifySelectionTool != null)
			{
				for (int i = 0; i < this.lstTools.Items.Count; i++)
				{
					ToolWrapper toolWrapper = this.lstTools.Items[i] as ToolWrapper;
					if (toolWrapper != null)
					{
						if (object.ReferenceEquals(toolWrapper.Tool, this.modifySelectionTool) && !toolWrapper.IsSeparator)
						{
							this.lstTools.SelectedIndex = i;
							break;
						}
					}
				}
			}
		}

		#region IOwnedForm
		/// <summary>
		/// Reports the manager's first dock area as the owner, or null when there is no manager or
		/// it has no dock areas.
		/// </summary>
		System.Windows.Forms.Control IOwnedForm.Owner
		{
			get
			{
				if (this.toolbarsManager == null || this.toolbarsManager.GetDockAreas().Length < 1)
					return null;

				return this.toolbarsManager.GetDockAreas()[0];
			}
		}
		#endregion // IOwnedForm

		/// <summary>
		/// A combo entry wrapping either a PopupMenuTool or an UltraToolbar, together with its
		/// caption path. ToString joins the path with " | ", so {"Standard", "Insert"} gives
		/// "Standard | Insert" and an empty path gives an empty string.
		/// </summary>
		private class ToolsHolder
		{
			internal ToolsHolder(object toolsHolder, string[] toolsHolderPath)
			{
				this.toolsHolder = toolsHolder;
				this.toolsHolderPath = toolsHolderPath;
			}

			#region ToString
			public override string ToString()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder(200);

				foreach(string path in this.toolsHolderPath)
				{
					if (sb.Length > 0)
						sb.Append(" | ");

					sb.Append(path);
				}
				return sb.ToString(); 
			}
			#endregion //ToString

			#region Properties
			/// <summary>
			/// For entries built in this class exactly one of these two properties is non-null, and
			/// callers test PopupMenuTool first.
			/// </summary>
			internal PopupMenuTool PopupMenuTool
			{
				get { return this.toolsHolder as PopupMenuTool; }
			}

			internal UltraToolbar Toolbar
			{
				get { return this.toolsHolder as UltraToolbar; }
			}
			#endregion //Properties

			#region Members
			private object toolsHolder;
			private string[] toolsHolderPath;
			#endregion //Members
		}

		/// <summary>
		/// Holds the chain of toolbars and popup menus being walked. A Stack enumerates from the
		/// top, so ToStringArray reverses its result to put the root first. Example: pushing
		/// toolbar "&amp;Standard" and then popup "&amp;Insert" enumerates as Insert, Standard,
		/// which after removing "&amp;" and reversing becomes ["Standard", "Insert"]. Objects of
		/// any other type are left out of the array.
		/// </summary>
		private class StackEx : System.Collections.Stack
		{
			internal StackEx()
			{
			}

			#region ToStringArray
			internal string[] ToStringArray()
			{
				System.Collections.Generic.List<string> tmp = new System.Collections.Generic.List<string>(5);

				System.Collections.IEnumerator enumerator = this.GetEnumerator();
				while (enumerator.MoveNext())
				{
					if (enumerator.Current is UltraToolbar)
					{
						tmp.Add(((UltraToolbar)enumerator.Current).Text.Replace( "&", "") );
					}
					else if (enumerator.Current is PopupMenuTool)
					{
						tmp.Add(((PopupMenuTool)enumerator.Current).CustomizerCaptionResolved.Replace( "&", "") );
					}
				}

				tmp.TrimExcess();
				string[] retVal = tmp.ToArray();
				Array.Reverse(retVal);

				return retVal;
			}
			#endregion //ToStringArray
		}
	}
}
