/*
 * A modal dialog that lets the user give the tools of an UltraToolbarsManager keyboard shortcuts,
 * take them away, or reset them. When it loads, the shortcut combo is filled with every Shortcut
 * value and the category list is filled, and its first category is selected. Each selection then
 * cascades: a category loads its tools into the commands list, and a command puts its current
 * shortcut into the combo. A combo change shows which tool already holds the chosen shortcut.
 * Assign, Remove and Reset All write to the tools' SharedProps, search both Tools and MergedTools,
 * and then re-run the command-selection handler to refresh the fields.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Shared;

	/// <summary>
	/// Dialog that lets the user assign keyboard shortcuts to the tools of an UltraToolbarsManager.
	/// </summary>
	public class CustomizeDialogKeyboard : Infragistics.Win.AppStyling.AppStyledDialogBase, Infragistics.Win.IOwnedForm
	{
        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraButton cmdResetAll;
        private Infragistics.Win.Misc.UltraButton cmdClose;
        private System.Windows.Forms.ListBox lstCommands;
        private System.Windows.Forms.ListBox lstCategories;
        private Infragistics.Win.Misc.UltraButton cmdAssign;
        private Infragistics.Win.Misc.UltraButton cmdRemove;
        
        /// <summary>
        /// Filled with one ShortcutWrapper per Shortcut value in Enum.GetValues order, so index 0
        /// is Shortcut.None (value 0, the lowest). The handlers treat index 0 as "no shortcut".
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraComboEditor coShortcut;
        private Infragistics.Win.Misc.UltraLabel lblDescription;

		/// <summary>
		/// Supplies the categories, the tools and the MergedTools collection that every search and
		/// reset walks. It is also the source of the dock area returned as the owner.
		/// </summary>
		private UltraToolbarsManager toolbarsManager;

        /// <summary>
        /// The three group boxes are siblings of the other controls inside backgroundPanel, not
        /// their parents. OnLoad shrinks each one to its header height, so it only draws a section
        /// header bar.
        /// </summary>
        private Infragistics.Win.Misc.UltraGroupBox grpCommands;
        private Infragistics.Win.Misc.UltraGroupBox grpShortcut;
        private Infragistics.Win.Misc.UltraGroupBox grpDescription;
        private Infragistics.Win.Misc.UltraLabel lblCommands;
        private Infragistics.Win.Misc.UltraLabel lblCategories;
        private Infragistics.Win.Misc.UltraLabel lblAssignedTo;
		private Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;

		// We need to differenciate in design mode vs runtime mode.
		//
		private bool designMode = true;
		private Infragistics.Win.Misc.UltraGroupBox backgroundPanel;

        /// <summary>
        /// InitializeComponent has to run first, because it creates the controls whose texts
        /// InitializeDialogStrings sets.
        /// </summary>
        internal CustomizeDialogKeyboard(UltraToolbarsManager toolbarsManager, bool designMode)
		{
            InitializeComponent();
			InitializeDialogStrings();

			this.toolbarsManager = toolbarsManager;

			// We need to differenciate in design mode vs runtime mode.
			//
			this.designMode = designMode;
			this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.ControlBox = true;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;            
		}
		
		/// <summary>
		/// AccessibleName values are copied from the label and button texts after those are
		/// localized, so the lines below must stay after the Text assignments.
		/// </summary>
		private void InitializeDialogStrings()
		{
			this.cmdResetAll.Text = SR.GetString("CustomizeDlgKbdResetAll");
            this.grpCommands.Text = SR.GetString("CustomizeDlgKbdSpecCmd");
			this.cmdClose.Text = SR.GetString("CustomizeLoadSaveCloseButton");
            this.grpShortcut.Text = SR.GetString("CustomizeDlgKbdSpecShrtcut");
            this.lblCommands.Text = SR.GetString("CustomizeDlgKbdCmd");
			this.lblCategories.Text = SR.GetString("CustomizeDlgKbdCat");
            this.grpDescription.Text = SR.GetString("CustomizeDlgKbdDesc");
			this.cmdAssign.Text = SR.GetString("CustomizeDlgKbdAssign");
            this.cmdRemove.Text = SR.GetString("CustomizeDlgKbdRemove&Remove");
			this.Text = SR.GetString("CustomizeDlgKbdTitle");

			// Accessility
			// Not concatenating the string, because there are separate translations and we don't
			// know the context.
			this.AccessibleName = this.Text;
            this.AccessibleDescription = SR.GetString("CustomizeDlgKbd_AccessibleDescription");

            this.lstCategories.AccessibleName = this.lblCategories.Text;
			this.lstCommands.AccessibleName = this.lblCommands.Text;
            this.coShortcut.AccessibleName = this.grpShortcut.Text;
			this.cmdAssign.AccessibleName = this.cmdAssign.Text;
            this.cmdAssign.AccessibleDescription = SR.GetString("CustomizeDlgKbdAssign_AccessibleDescription");
			this.cmdRemove.AccessibleName = this.cmdRemove.Text;
            this.cmdRemove.AccessibleDescription = SR.GetString("CustomizeDlgKbdRemove&Remove_AccessibleDescription");
			this.cmdResetAll.AccessibleName = this.cmdResetAll.Text;
			this.cmdResetAll.AccessibleDescription = SR.GetString("CustomizeDlgKbdResetAll_AccessibleDescription");
			this.cmdClose.AccessibleName = this.cmdClose.Text;
        }
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The components container owns imageList1 and inboxControlStyler1, because both were
			// constructed with it.
			if(disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Overridden Methods

        /// <summary>
        /// Raises the Load event.
        /// </summary>
        /// <param name="e"><see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            // The styler is configured before base.OnLoad raises Load, whose handler fills the
            // lists.
            this.inboxControlStyler1.ApplyAppStyling = this.UseAppStyling ? Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.Always : Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.Never;
            this.inboxControlStyler1.DefaultStyleSetName = this.StyleSetName;
            this.inboxControlStyler1.DefaultStyleLibraryName = this.StyleLibraryName;
            base.OnLoad(e);
            Infragistics.Win.AppStyling.StyleUtilities.SynchronizeComponentRoleSettingsOnChildren(this, this.UseAppStyling, this.StyleSetName, true, this.StyleLibraryName);

            // Correctly set group box heights.
            Infragistics.Win.Misc.GroupBoxHeaderUIElement groupHeader = (this.grpCommands.UIElement.GetDescendant(typeof(Infragistics.Win.Misc.GroupBoxHeaderUIElement)) as Infragistics.Win.Misc.GroupBoxHeaderUIElement);
            // Each group box is set to the height of its header element, so only the header bar
            // shows. If no header element is found, the designer height stays.
            if( groupHeader != null )
                this.grpCommands.Height = groupHeader.Rect.Height;

            groupHeader = (this.grpDescription.UIElement.GetDescendant(typeof(Infragistics.Win.Misc.GroupBoxHeaderUIElement)) as Infragistics.Win.Misc.GroupBoxHeaderUIElement);
            if( groupHeader != null )
                this.grpDescription.Height = groupHeader.Rect.Height;

            groupHeader = (this.grpShortcut.UIElement.GetDescendant(typeof(Infragistics.Win.Misc.GroupBoxHeaderUIElement)) as Infragistics.Win.Misc.GroupBoxHeaderUIElement);
            if( groupHeader != null )
                this.grpShortcut.Height = groupHeader.Rect.Height;
        }


		#endregion
		
		#region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. The Close button is also the form's CancelButton, so Escape closes the
        /// dialog. Assign and Remove start disabled, and so does the shortcut combo.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.cmdResetAll = new Infragistics.Win.Misc.UltraButton();
            this.cmdClose = new Infragistics.Win.Misc.UltraButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lstCommands = new System.Windows.Forms.ListBox();
            this.lstCategories = new System.Windows.Forms.ListBox();
            this.coShortcut = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblDescription = new Infragistics.Win.Misc.UltraLabel();
            this.cmdAssign = new Infragistics.Win.Misc.UltraButton();
            this.cmdRemove = new Infragistics.Win.Misc.UltraButton();
            this.grpCommands = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblCategories = new Infragistics.Win.Misc.UltraLabel();
            this.lblCommands = new Infragistics.Win.Misc.UltraLabel();
            this.grpShortcut = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblAssignedTo = new Infragistics.Win.Misc.UltraLabel();
            this.grpDescription = new Infragistics.Win.Misc.UltraGroupBox();
            this.inboxControlStyler1 = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);
            this.backgroundPanel = new Infragistics.Win.Misc.UltraGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.coShortcut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCommands)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpShortcut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundPanel)).BeginInit();
            this.backgroundPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdResetAll
            // 
            this.cmdResetAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdResetAll.Location = new System.Drawing.Point(214, 381);
            this.cmdResetAll.Name = "cmdResetAll";
            this.cmdResetAll.Size = new System.Drawing.Size(100, 24);
            this.cmdResetAll.TabIndex = 10;
            this.cmdResetAll.Text = "Re&set All...";
            this.cmdResetAll.Click += new System.EventHandler(this.cmdResetAll_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Location = new System.Drawing.Point(320, 381);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(100, 24);
            this.cmdClose.TabIndex = 11;
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lstCommands
            // 
            this.lstCommands.Location = new System.Drawing.Point(192, 50);
            this.lstCommands.Name = "lstCommands";
            this.lstCommands.ScrollAlwaysVisible = true;
            this.lstCommands.Size = new System.Drawing.Size(188, 121);
            this.lstCommands.Sorted = true;
            this.inboxControlStyler1.SetStyleSettings(this.lstCommands, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.lstCommands.TabIndex = 3;
            this.lstCommands.SelectedIndexChanged += new System.EventHandler(this.lstCommands_SelectedIndexChanged);
            // 
            // lstCategories
            // 
            this.lstCategories.IntegralHeight = false;
            this.lstCategories.Location = new System.Drawing.Point(24, 50);
            this.lstCategories.Name = "lstCategories";
            this.lstCategories.Size = new System.Drawing.Size(150, 121);
            this.lstCategories.Sorted = true;
            this.inboxControlStyler1.SetStyleSettings(this.lstCategories, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.lstCategories.TabIndex = 1;
            this.lstCategories.SelectedIndexChanged += new System.EventHandler(this.lstCategories_SelectedIndexChanged);
            // 
            // coShortcut
            // 
            this.coShortcut.AlwaysInEditMode = true;
            this.coShortcut.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.DiagonalResize;
            this.coShortcut.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.coShortcut.Enabled = false;
            this.coShortcut.Location = new System.Drawing.Point(24, 224);
            this.coShortcut.Name = "coShortcut";
            this.coShortcut.Size = new System.Drawing.Size(245, 22);
            this.coShortcut.TabIndex = 0;
            this.coShortcut.SelectionChanged += new System.EventHandler(this.coShortcut_SelectionChanged);
            // 
            // lblDescription
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.Appearance = appearance5;
            this.lblDescription.Location = new System.Drawing.Point(15, 320);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(365, 48);
            this.lblDescription.TabIndex = 0;
            // 
            // cmdAssign
            // 
            this.cmdAssign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAssign.Enabled = false;
            this.cmdAssign.Location = new System.Drawing.Point(3, 381);
            this.cmdAssign.Name = "cmdAssign";
            this.cmdAssign.Size = new System.Drawing.Size(100, 24);
            this.cmdAssign.TabIndex = 8;
            this.cmdAssign.Text = "&Assign";
            this.cmdAssign.Click += new System.EventHandler(this.cmdAssign_Click);
            // 
            // cmdRemove
            // 
            this.cmdRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRemove.Enabled = false;
            this.cmdRemove.Location = new System.Drawing.Point(109, 381);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(100, 24);
            this.cmdRemove.TabIndex = 9;
            this.cmdRemove.Text = "&Remove";
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // grpCommands
            // 
            this.grpCommands.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderSolid;
            this.grpCommands.Location = new System.Drawing.Point(8, 8);
            this.grpCommands.Name = "grpCommands";
            this.grpCommands.Size = new System.Drawing.Size(376, 18);
            this.grpCommands.TabIndex = 0;
            this.grpCommands.Text = "Specify a Command";
            // 
            // lblCategories
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.TextVAlignAsString = "Bottom";
            this.lblCategories.Appearance = appearance2;
            this.lblCategories.Location = new System.Drawing.Point(24, 32);
            this.lblCategories.Name = "lblCategories";
            this.lblCategories.Size = new System.Drawing.Size(152, 16);
            this.lblCategories.TabIndex = 0;
            this.lblCategories.Text = "&Categories:";
            // 
            // lblCommands
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.TextVAlignAsString = "Bottom";
            this.lblCommands.Appearance = appearance1;
            this.lblCommands.Location = new System.Drawing.Point(192, 32);
            this.lblCommands.Name = "lblCommands";
            this.lblCommands.Size = new System.Drawing.Size(184, 16);
            this.lblCommands.TabIndex = 2;
            this.lblCommands.Text = "C&ommands:";
            // 
            // grpShortcut
            // 
            this.grpShortcut.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderSolid;
            this.grpShortcut.Location = new System.Drawing.Point(8, 200);
            this.grpShortcut.Name = "grpShortcut";
            this.grpShortcut.Size = new System.Drawing.Size(376, 21);
            this.grpShortcut.TabIndex = 1;
            this.grpShortcut.Text = "Specify a Shortcut";
            // 
            // lblAssignedTo
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.lblAssignedTo.Appearance = appearance3;
            this.lblAssignedTo.Location = new System.Drawing.Point(24, 256);
            this.lblAssignedTo.Name = "lblAssignedTo";
            this.lblAssignedTo.Size = new System.Drawing.Size(352, 32);
            this.lblAssignedTo.TabIndex = 1;
            this.lblAssignedTo.Text = "lblAssignedTo";
            // 
            // grpDescription
            // 
            this.grpDescription.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderSolid;
            this.grpDescription.Location = new System.Drawing.Point(8, 296);
            this.grpDescription.Name = "grpDescription";
            this.grpDescription.Size = new System.Drawing.Size(376, 21);
            this.grpDescription.TabIndex = 2;
            this.grpDescription.Text = "Description";
            this.grpDescription.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // inboxControlStyler1
            // 
            this.inboxControlStyler1.ApplyAppStyling = Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.Never;
            // 
            // backgroundPanel
            // 
            this.backgroundPanel.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.None;
            this.backgroundPanel.Controls.Add(this.lblDescription);
            this.backgroundPanel.Controls.Add(this.lblAssignedTo);
            this.backgroundPanel.Controls.Add(this.coShortcut);
            this.backgroundPanel.Controls.Add(this.lblCategories);
            this.backgroundPanel.Controls.Add(this.lstCategories);
            this.backgroundPanel.Controls.Add(this.cmdClose);
            this.backgroundPanel.Controls.Add(this.lblCommands);
            this.backgroundPanel.Controls.Add(this.grpDescription);
            this.backgroundPanel.Controls.Add(this.lstCommands);
            this.backgroundPanel.Controls.Add(this.cmdResetAll);
            this.backgroundPanel.Controls.Add(this.grpCommands);
            this.backgroundPanel.Controls.Add(this.cmdRemove);
            this.backgroundPanel.Controls.Add(this.cmdAssign);
            this.backgroundPanel.Controls.Add(this.grpShortcut);
            this.backgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.Size = new System.Drawing.Size(424, 414);
            this.backgroundPanel.TabIndex = 12;
            // 
            // CustomizeDialogKeyboard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(424, 414);
            this.Controls.Add(this.backgroundPanel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizeDialogKeyboard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.inboxControlStyler1.SetStyleSettings(this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.Text = "Customize Keyboard";
            this.Load += new System.EventHandler(this.CustomizeDialogKeyboard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.coShortcut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCommands)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpShortcut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundPanel)).EndInit();
            this.backgroundPanel.ResumeLayout(false);
            this.backgroundPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion



        private void CustomizeDialogKeyboard_Load(object sender, System.EventArgs e)
        {
            // This replaces the title set by InitializeDialogStrings; AccessibleName keeps the
            // earlier string.
            this.Text = SR.GetString("CustomizeKeyboardTitle");

            InitDialogFields();
		}

        private void cmdClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }	

		#region Dialog Events
		
		#region Category and Command Lists

		/// <summary>
		/// Setting SelectedIndex to 0 at the end raises lstCommands_SelectedIndexChanged, which
		/// fills in the shortcut fields. With an empty category, the fields stay reset and
		/// disabled.
		/// </summary>
		private void lstCategories_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( this.lstCategories.SelectedIndex < 0 )
				return;

			ResetDialogFieldsToDefaults();
			this.lstCommands.Items.Clear();
			CategoryWrapper category = this.lstCategories.Items[this.lstCategories.SelectedIndex] as CategoryWrapper;
			if (category == null)
				return;

			Design.DesignerUtilities.LoadToolsList(toolbarsManager, this.lstCommands, category, this.designMode);

			if( this.lstCommands.Items.Count > 0 )
				this.lstCommands.SelectedIndex = 0;
		}

		private void lstCommands_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Resetting first disables every editing control. A control is then re-enabled only
			// when a tool is actually selected.
			ResetDialogFieldsToDefaults();
			if ( this.lstCommands.SelectedIndex > -1 )
			{
                ToolWrapper command = this.lstCommands.Items[this.lstCommands.SelectedIndex] as ToolWrapper;
				if (command != null && command.Tool != null)
				{
					// Selecting the tool's own shortcut makes coShortcut_SelectionChanged return
					// at its equality check, so Assign stays disabled until a different shortcut
					// is picked. This call comes before the combo is enabled.
					SelectEntryInShortcutsList(command.Tool.ShortcutResolved);            
                    lblDescription.Text = command.Tool.CustomizerDescriptionResolved;
					coShortcut.Enabled = true;
					if ( command.Tool.ShortcutResolved != System.Windows.Forms.Shortcut.None )
						cmdRemove.Enabled = true;
				}
			}
		}

		#endregion

		private void coShortcut_SelectionChanged(object sender, System.EventArgs e)
		{
            // The label and Assign are cleared up front, so every early return below leaves them
            // in the "nothing to assign" state.
            lblAssignedTo.Text = string.Empty;
			cmdAssign.Enabled = false;

			if ( this.lstCommands.SelectedIndex < 0 )
				return;

			ToolWrapper buttonCommand = this.lstCommands.Items[this.lstCommands.SelectedIndex] as ToolWrapper;
			ShortcutWrapper shortcut = this.coShortcut.Items[this.coShortcut.SelectedIndex].DataValue as ShortcutWrapper;

			if ( buttonCommand == null || shortcut == null )
				return;

			// Index 0 is Shortcut.None and cannot be assigned. Choosing the shortcut the tool
			// already has is not a change either.
			if ( this.coShortcut.SelectedIndex == 0 || buttonCommand.Tool.ShortcutResolved == shortcut.Shortcut )
				return;

			cmdAssign.Enabled = true;

			if ( shortcut != null && buttonCommand != null )
			{
				// Find which other command uses this shortcut and display the caption so the user can see what he/she
				// will be revoking if they assign.
				//
				// Two levels of tools are searched (overlaying levels).
				//
				for ( int level = 0; level < 2; level++ )
				{
                    // Level 0 searches Tools, and level 1 searches MergedTools. The return inside
                    // the inner loop exits the whole method, so the first holder found is the one
                    // shown.
                    ToolsCollectionBase tools = level == 0 ? this.toolbarsManager.Tools : this.toolbarsManager.MergedTools;

				foreach ( ToolBase command in tools )
				{
                    // The comparison is made on UnderlyingTool, and tools where it is null are
                    // skipped.
                    ToolBase unResolvedCommand = command.UnderlyingTool;
                    if (unResolvedCommand != null)
                    {
                        if (unResolvedCommand.ShortcutResolved == shortcut.Shortcut)
                        {
                            lblAssignedTo.Text = SR.GetString("CustomizeKeyboardShortcutAssignedLiteral", unResolvedCommand.CustomizerCaptionResolved);
                            return;
                        }
                    }
				}
				}
			}

			// Reached only when no tool at either level holds the shortcut.
			lblAssignedTo.Text = SR.GetString("CustomizeKeyboardShortcutAssignedLiteral", SR.GetString("CustomizeKeyboardShortcutUnassignedLiteral"));
		}

		#region Command Buttons

		private void cmdRemove_Click(object sender, System.EventArgs e)
		{
			if ( this.lstCommands.SelectedIndex > -1 )
			{
				ToolWrapper command = this.lstCommands.Items[this.lstCommands.SelectedIndex] as ToolWrapper;
				if (command != null && command.Tool != null)
				{
					// Re-running the command handler afterwards disables Remove if the resolved
					// shortcut is now None.
					command.Tool.SharedProps.CustomizedShortcut = Shortcut.None;
					lstCommands_SelectedIndexChanged(this.lstCommands, new System.EventArgs());
				}
			}
		}

		private void cmdAssign_Click(object sender, System.EventArgs e)
		{
			if ( this.lstCommands.SelectedIndex > -1 && this.coShortcut.SelectedIndex > -1 )
			{
				ToolWrapper command = this.lstCommands.Items[this.lstCommands.SelectedIndex] as ToolWrapper;
				ShortcutWrapper shortcut = this.coShortcut.Items[this.coShortcut.SelectedIndex].DataValue as ShortcutWrapper;

				if (command != null && command.Tool != null && shortcut != null)
				{
					// Find which tool's (can be a button or a menu tool) shortcut we are going to take the 
					// shortcut from. Just search all the tools whether they are contained in menus or if
					// they are individual.
					// 
					// Two levels of tools are searched (overlaying levels).
					//
					for ( int level = 0; level < 2; level++ )
					{
						ToolsCollectionBase tools = level == 0 ? this.toolbarsManager.Tools : this.toolbarsManager.MergedTools;
					// The break only leaves this foreach, so each level revokes at most one
					// holder: the first match. A tool with a customized shortcut is reset; any
					// other tool has its customized shortcut set to None.
					foreach ( ToolBase commandWithShortcut in tools )
					{
						if ( commandWithShortcut.ShortcutResolved == shortcut.Shortcut )
						{
							if ( commandWithShortcut.SharedProps.IsShortcutCustomized )
							{
								commandWithShortcut.SharedProps.ResetCustomizedShortcut();
								break;
							}

							commandWithShortcut.SharedProps.CustomizedShortcut = Shortcut.None;
								break;
						}
					}
					}

					// Refreshing through the command handler selects the new shortcut in the
					// combo, which leaves Assign disabled and enables Remove.
					command.Tool.SharedProps.CustomizedShortcut = shortcut.Shortcut;

					lstCommands_SelectedIndexChanged(this.lstCommands, new System.EventArgs());
				}
			}
		}

		#endregion

		#region Reset Button

		private void cmdResetAll_Click(object sender, System.EventArgs e)
		{
			string confirmReset = SR.GetString("CustomizeConfirmShortcutRemoval");
			// Nothing changes unless the user confirms with OK.
			DialogResult dr = Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(this, confirmReset, SR.GetString("CustomizeConfirmShortcutRemovalTitle"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
			if ( dr == System.Windows.Forms.DialogResult.OK )
			{
				// Two levels of tools are reset (overlaying levels).
				//
				for ( int level = 0; level < 2; level++ )
				{
					ToolsCollectionBase tools = level == 0 ? this.toolbarsManager.Tools : this.toolbarsManager.MergedTools;
				foreach ( ToolBase command in tools )
				{
                    // Overlaid tools
                    ToolBase unResolvedCommand = command.UnderlyingTool;
                    // Both the underlying tool and the tool itself are reset, but only those with
                    // a customized shortcut, at both levels.
                    if (unResolvedCommand != null && unResolvedCommand.SharedProps.IsShortcutCustomized) 
                        unResolvedCommand.SharedProps.ResetCustomizedShortcut();
                    if (command.SharedProps.IsShortcutCustomized)
                        command.SharedProps.ResetCustomizedShortcut();
				}
				}

				// Call the lstCommands_SelectedIndexChanged instead too refresh the shortcut fields
				// instead of calling lstCategories_SelectedIndexChanged. The latter repopulates the
				// commands list (which can be slow) and causes the selection in the commands list to
				// be lost.
				//
				if ( this.lstCommands.SelectedIndex > -1 )
				{
					lstCommands_SelectedIndexChanged( this.lstCommands, new EventArgs( ) );
				}
			}
		}

			#endregion

		#endregion

		#region Private Methods

		/// <summary>
		/// The shortcut list must be filled before the categories. Selecting the first category
		/// cascades into ResetDialogFieldsToDefaults and SelectEntryInShortcutsList, and both index
		/// into the combo's entries.
		/// </summary>
		private void InitDialogFields()
		{
			InitShortcutsList();
			InitCategoriesAndCommandsLists();
		}

		private void InitCategoriesAndCommandsLists()
		{
			this.lstCategories.Items.Clear();
			this.lstCommands.Items.Clear();

			// The trailing SelectedIndex = 0 assumes at least one category was loaded. It raises
			// lstCategories_SelectedIndexChanged, which fills the commands list.
			Design.DesignerUtilities.LoadCategoriesIntoControl(toolbarsManager, this.lstCategories, false, true);
			this.lstCategories.SelectedIndex = 0;
		}

		private void InitShortcutsList()
		{
			// For example, Shortcut.None is listed first because GetValues orders values by
			// magnitude and None is 0.
			Array shortcutValues = System.Enum.GetValues(typeof(Shortcut));
			for (int i = 0;i<shortcutValues.GetLength(0);i++)
			{
				ShortcutWrapper command = new ShortcutWrapper((Shortcut)shortcutValues.GetValue(i));
				this.coShortcut.Items.Add(command);
			}
			this.coShortcut.SelectedIndex = 0;
		}

		private void ResetDialogFieldsToDefaults()
		{
			this.coShortcut.SelectedIndex = 0;
			lblAssignedTo.Text = string.Empty;
			lblDescription.Text = string.Empty;
			// The chained assignment disables the combo and both the Assign and Remove buttons in
			// one statement.
			this.coShortcut.Enabled = this.cmdAssign.Enabled = this.cmdRemove.Enabled = false;
		}

		private void SelectEntryInShortcutsList(Shortcut shortcut)
		{
			for ( int i = 0; i < this.coShortcut.Items.Count; i++ )
			{
                ShortcutWrapper cmd = this.coShortcut.Items[i].DataValue as ShortcutWrapper;

                if (cmd != null && cmd.Shortcut == shortcut)
				{
					// If the entry is already selected, setting SelectedIndex would raise no
					// SelectionChanged, so the handler is called directly to refresh the label and
					// Assign.
					if ( this.coShortcut.SelectedIndex == i )
						// Reset all the fields...
						this.coShortcut_SelectionChanged( this.coShortcut, new EventArgs() );
					else
						this.coShortcut.SelectedIndex = i;

					return;
				}
			}

			// A shortcut with no matching entry falls back to index 0, the None entry.
			this.coShortcut.SelectedIndex = 0;		
		}

		#endregion

		#region IOwnedForm Members

		Control IOwnedForm.Owner
		{
			get
			{
				// Returns the manager's first dock area. It returns null when there is no manager
				// or it has no dock areas.
				if ( this.toolbarsManager == null || this.toolbarsManager.GetDockAreas().Length < 1 )
					return null;
				else
					return this.toolbarsManager.GetDockAreas()[0];
			}
		}

		#endregion
	}
}
