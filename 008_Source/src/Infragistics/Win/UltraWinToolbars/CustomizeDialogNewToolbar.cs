/*
 * Shows a modal dialog where the user names a new toolbar, picks a docked or floating location
 * and, in design mode, a toolbar type, then adds that toolbar to the manager's Toolbars
 * collection. The constructor builds and localizes the controls, hides the type panel outside
 * design mode and trims the client height to fit. The Load handler proposes a unique name, fills
 * both combos and picks a default type. The OK handler validates the choices, builds the toolbar
 * and adds it. After an OK result, the caller reads the added toolbar from NewToolbar.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraMessageBox;

using Microsoft.Win32;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.AppStyling;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Dialog used to create a new toolbar.
    /// </summary>
    public class CustomizeDialogNewToolbar : Infragistics.Win.AppStyling.AppStyledDialogBase, Infragistics.Win.IOwnedForm
    {
		#region private Members

        /// <summary>
        /// These are item indices into coToolbarType, matching the order in which the Load handler
        /// adds items; index 2 exists only when the manager has no main menu bar yet.
        /// </summary>
        private const int ToolbarTypeStandard = 0;
        private const int ToolbarTypeTaskPane = 1;
        private const int ToolbarTypeMenuBar  = 2;

		private Infragistics.Win.Misc.UltraLabel label1;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtToolbarName;
		private Infragistics.Win.Misc.UltraLabel label2;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor coLocation;
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.Misc.UltraButton cmdOK;
		private Infragistics.Win.Misc.UltraButton cmdCancel;

		/// <summary>
		/// Supplied by the constructor and used for name checks, the design-mode and Office2007
		/// flags, and as the target of the add.
		/// </summary>
		private UltraToolbarsManager    toolbarsManager;
		private System.Windows.Forms.Panel pnlToolbarType;
		private System.Windows.Forms.Panel pnlName;
		private System.Windows.Forms.Panel pnlLocation;
		private System.Windows.Forms.Panel pnlButtons;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor coToolbarType;
		private Infragistics.Win.Misc.UltraLabel lblToolbarType;
        private Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;
        private Infragistics.Win.Misc.UltraGroupBox backgroundPanel;

        /// <summary>
        /// Assigned only after the add succeeds in cmdOK_Click, so it stays null after Cancel or a
        /// failed add.
        /// </summary>
        private UltraToolbar newToolbar;
        #endregion Private Members

        #region FW 4.2 Migration

        /// <summary>
        /// Gets the IOwnedForm.Owner of this CustomizeDialogNewToolbar instance
        /// </summary>
        Control Infragistics.Win.IOwnedForm.Owner
        {
            get
            {
                // Returns the manager's first dock area, or null when there is no manager or it
                // has no dock areas.
                if (toolbarsManager == null || toolbarsManager.GetDockAreas().Length < 1)
                {
                    return null;
                }

                return toolbarsManager.GetDockAreas()[0];
            }
        }

        #endregion //FW 4.2 Migration

		#region Constructor

		internal CustomizeDialogNewToolbar(UltraToolbarsManager toolbarsManager)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent so the localized texts replace the designer's literal
			// texts; the localized default name set here is later extended with a numeric suffix
			// by the Load handler.
			InitializeDialogStrings();

			this.toolbarsManager = toolbarsManager;

			// Show a minimize and maximize box in the non-client area
			//
			this.MaximizeBox = true;
			this.MinimizeBox = true;

			// Cause the dialog to display a close box in the non-client
			// area on all operating systems. (e.g., Windows 95)
			//
			this.ControlBox = true;

			// Cause the user to be unable to resize the dialog at run time.
			//
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			// These final assignments leave both boxes off, overriding the true values set just
			// above.
			this.MaximizeBox = false;
			this.MinimizeBox = false;

			// Toolbar type panel that is visible only in design time
			//
			this.pnlToolbarType.Visible = toolbarsManager.IsDesignMode;

			// Layout is forced first so the top-docked panels have their final positions before
			// pnlButtons.Bottom is read. With the designer heights (52, 48, 48, 40) this gives
			// about 188 in design mode, or about 140 when the 48-pixel type panel is hidden.
			base.PerformLayout();
			this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, pnlButtons.Bottom);
		}

		/// <summary>
		/// Internal method to set the dialog strings based on culture
		/// </summary>
		private void InitializeDialogStrings()
		{
            // Set the label text
            this.label1.Text      = SR.GetString("CustomDlgNewToolBarTBName");
            this.cmdOK.Text       = SR.GetString("CustomDlgNewToolBarTBOK");
            this.cmdCancel.Text   = SR.GetString("CustomDlgNewToolBarCancel");
            this.label2.Text      = SR.GetString("CustomDlgNewToolBarLocation");
            this.Text             = SR.GetString("CustomizeNewToolbarTitle");
            this.txtToolbarName.Text  = SR.GetString("CustomDlgNewToolBarUTB");
            this.lblToolbarType.Text  = SR.GetString("CustomDlgNewToolBarTBType");
		}
		#endregion  //Constructor

		#region Cleanup

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns inboxControlStyler1, so disposing it releases the styler.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion //Cleanup

        #region OnLoad (override)

        /// <summary>
        /// Raises the <see cref="System.Windows.Forms.Form.Load"/> event.
        /// </summary>
        /// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
        protected override void OnLoad(System.EventArgs e)
        {
            // The styler is configured before base.OnLoad because that call raises Load and runs
            // CustomizeDialogNewToolbar_Load.
            this.inboxControlStyler1.ApplyAppStyling = this.UseAppStyling ? Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.UseControlSettingAndDefaultToEnabled :
                Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.Never;
            this.inboxControlStyler1.DefaultStyleSetName = this.StyleSetName;
            this.inboxControlStyler1.DefaultStyleLibraryName = this.StyleLibraryName;

            base.OnLoad(e);

            // Try to synchronize settings on children
            Infragistics.Win.AppStyling.StyleUtilities.SynchronizeComponentRoleSettingsOnChildren(this, this.UseAppStyling, this.StyleSetName, true, this.StyleLibraryName);
        }

        #endregion //OnLoad (override)	

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this.label1 = new Infragistics.Win.Misc.UltraLabel();
            this.txtToolbarName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.cmdOK = new Infragistics.Win.Misc.UltraButton();
            this.cmdCancel = new Infragistics.Win.Misc.UltraButton();
            this.label2 = new Infragistics.Win.Misc.UltraLabel();
            this.coLocation = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.pnlToolbarType = new System.Windows.Forms.Panel();
            this.coToolbarType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblToolbarType = new Infragistics.Win.Misc.UltraLabel();
            this.pnlName = new System.Windows.Forms.Panel();
            this.pnlLocation = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.inboxControlStyler1 = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);
            this.backgroundPanel = new Infragistics.Win.Misc.UltraGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtToolbarName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coLocation)).BeginInit();
            this.pnlToolbarType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.coToolbarType)).BeginInit();
            this.pnlName.SuspendLayout();
            this.pnlLocation.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundPanel)).BeginInit();
            this.backgroundPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.label1.Appearance = appearance3;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Toolbar name:";
            // 
            // txtToolbarName
            // 
            this.txtToolbarName.Location = new System.Drawing.Point(8, 28);
            this.txtToolbarName.Name = "txtToolbarName";
            this.txtToolbarName.Size = new System.Drawing.Size(253, 22);
            this.txtToolbarName.TabIndex = 1;
            this.txtToolbarName.TextChanged += new System.EventHandler(this.txtToolbarName_TextChanged);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdOK.Enabled = false;
            this.cmdOK.Location = new System.Drawing.Point(106, 6);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 24);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(187, 6);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 24);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // label2
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            this.label2.Appearance = appearance7;
            this.label2.Location = new System.Drawing.Point(8, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Location:";
            // 
            // coLocation
            // 
            this.coLocation.AlwaysInEditMode = true;
            this.coLocation.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.Default;
            this.coLocation.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.coLocation.Location = new System.Drawing.Point(8, 24);
            this.coLocation.Name = "coLocation";
            this.coLocation.Size = new System.Drawing.Size(253, 22);
            this.coLocation.TabIndex = 1;
            // 
            // pnlToolbarType
            // 
            this.pnlToolbarType.BackColor = System.Drawing.Color.Transparent;
            this.pnlToolbarType.Controls.Add(this.coToolbarType);
            this.pnlToolbarType.Controls.Add(this.lblToolbarType);
            this.pnlToolbarType.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlToolbarType.Location = new System.Drawing.Point(1, 52);
            this.pnlToolbarType.Name = "pnlToolbarType";
            this.pnlToolbarType.Size = new System.Drawing.Size(270, 48);
            this.inboxControlStyler1.SetStyleSettings(this.pnlToolbarType, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.pnlToolbarType.TabIndex = 1;
            // 
            // coToolbarType
            // 
            this.coToolbarType.AlwaysInEditMode = true;
            this.coToolbarType.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.Default;
            this.coToolbarType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.coToolbarType.Location = new System.Drawing.Point(8, 24);
            this.coToolbarType.Name = "coToolbarType";
            this.coToolbarType.Size = new System.Drawing.Size(253, 22);
            this.coToolbarType.TabIndex = 1;
            // 
            // lblToolbarType
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            this.lblToolbarType.Appearance = appearance6;
            this.lblToolbarType.Location = new System.Drawing.Point(8, 8);
            this.lblToolbarType.Name = "lblToolbarType";
            this.lblToolbarType.Size = new System.Drawing.Size(144, 16);
            this.lblToolbarType.TabIndex = 0;
            this.lblToolbarType.Text = "Toolbar Type:";
            // 
            // pnlName
            // 
            this.pnlName.BackColor = System.Drawing.Color.Transparent;
            this.pnlName.Controls.Add(this.txtToolbarName);
            this.pnlName.Controls.Add(this.label1);
            this.pnlName.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlName.Location = new System.Drawing.Point(1, 0);
            this.pnlName.Name = "pnlName";
            this.pnlName.Size = new System.Drawing.Size(270, 52);
            this.inboxControlStyler1.SetStyleSettings(this.pnlName, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.pnlName.TabIndex = 0;
            // 
            // pnlLocation
            // 
            this.pnlLocation.BackColor = System.Drawing.Color.Transparent;
            this.pnlLocation.Controls.Add(this.coLocation);
            this.pnlLocation.Controls.Add(this.label2);
            this.pnlLocation.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLocation.Location = new System.Drawing.Point(1, 100);
            this.pnlLocation.Name = "pnlLocation";
            this.pnlLocation.Size = new System.Drawing.Size(270, 48);
            this.inboxControlStyler1.SetStyleSettings(this.pnlLocation, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.pnlLocation.TabIndex = 2;
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtons.Controls.Add(this.cmdCancel);
            this.pnlButtons.Controls.Add(this.cmdOK);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtons.Location = new System.Drawing.Point(1, 148);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(270, 40);
            this.inboxControlStyler1.SetStyleSettings(this.pnlButtons, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.pnlButtons.TabIndex = 3;
            // 
            // inboxControlStyler1
            // 
            this.inboxControlStyler1.ApplyAppStyling = Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.Never;
            // 
            // backgroundPanel
            // 
            this.backgroundPanel.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.backgroundPanel.Controls.Add(this.pnlButtons);
            this.backgroundPanel.Controls.Add(this.pnlLocation);
            this.backgroundPanel.Controls.Add(this.pnlToolbarType);
            this.backgroundPanel.Controls.Add(this.pnlName);
            this.backgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.Size = new System.Drawing.Size(272, 192);
            this.backgroundPanel.TabIndex = 4;
            // 
            // CustomizeDialogNewToolbar
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(272, 192);
            this.Controls.Add(this.backgroundPanel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizeDialogNewToolbar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.inboxControlStyler1.SetStyleSettings(this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.Text = "New Toolbar";
            this.Load += new System.EventHandler(this.CustomizeDialogNewToolbar_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtToolbarName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coLocation)).EndInit();
            this.pnlToolbarType.ResumeLayout(false);
            this.pnlToolbarType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.coToolbarType)).EndInit();
            this.pnlName.ResumeLayout(false);
            this.pnlName.PerformLayout();
            this.pnlLocation.ResumeLayout(false);
            this.pnlLocation.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundPanel)).EndInit();
            this.backgroundPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
	

		#region Event Handlers

		private void CustomizeDialogNewToolbar_Load(object sender, System.EventArgs e)
		{
            this.Text = SR.GetString("CustomizeNewToolbarTitle");

            // Default the new toolbar name to "UltraToolbarX", if previous
            // toolbar names don't exist.
            // 
            if(this.txtToolbarName.Text == null || this.txtToolbarName.Text.Trim().Length == 0)
                this.txtToolbarName.Text = "UltraToolbar";

            // Appends the first suffix from 1 to 999 that yields an unused name. For example, if
            // "UltraToolbar1" and "UltraToolbar2" exist, the result is "UltraToolbar3". If every
            // suffix is taken, the text keeps no suffix and the OK handler's duplicate check
            // decides.
            for(int i=1; i<1000; i++)
            {
                if(!toolbarsManager.Toolbars.Exists(this.txtToolbarName.Text+i.ToString()))
                {
                    this.txtToolbarName.Text+= i.ToString();
                    break;
                }
            }
            
            // Add all available locations to the location list
            //
            this.coLocation.Items.Add(SR.GetString("CustomizeLocationDockedTop"));
            this.coLocation.Items.Add(SR.GetString("CustomizeLocationDockedBottom"));
            this.coLocation.Items.Add(SR.GetString("CustomizeLocationDockedLeft"));
            this.coLocation.Items.Add(SR.GetString("CustomizeLocationDockedRight"));
            this.coLocation.Items.Add(SR.GetString("CustomizeLocationFloating"));
            // Items are added in the order Top, Bottom, Left, Right, Floating so that an index can
            // be cast directly to DockedPosition, both here and in cmdOK_Click.
            this.coLocation.SelectedIndex = (int)DockedPosition.Top;

            this.coToolbarType.Items.Add(SR.GetString("CustomizeToolbarTypeStandard"));
            this.coToolbarType.Items.Add(SR.GetString("CustomizeToolbarTypeTaskPane"));
            // The menu bar choice is offered only while no existing toolbar is the main menu bar,
            // so index 2 is absent otherwise.
            if(!ContainsMainMenuBar(toolbarsManager))
                this.coToolbarType.Items.Add(SR.GetString("CustomizeToolbarTypeMenuBar"));

            // Select the default toolbar type.
            if(toolbarsManager.EnforceOffice2007Resolution == false)
            {
                this.coToolbarType.SelectedIndex = ToolbarTypeStandard;
            }
            else // Only task pane toolbars are allowed when Office2007 resolution is enforced
            {
                // This default still applies when the type panel is hidden at run time, so the OK
                // handler's Office2007 check passes there.
                this.coToolbarType.SelectedIndex = ToolbarTypeTaskPane;
            }

        }
		#endregion Event Handlers

        /// <summary>
        /// Scans every toolbar and stops at the first one flagged as the main menu bar.
        /// </summary>
        private static bool ContainsMainMenuBar( UltraToolbarsManager manager )
        {
            foreach ( UltraToolbar toolbar in manager.Toolbars )
            {
                if ( toolbar.IsMainMenuBar )
                    return true;
            }
            
            return false;           
        }

		#region Button Handling

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// The button's DialogResult is Cancel, so closing here returns Cancel to the caller.
			this.Close();
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// The comparison uses the exact text, including any spaces; on a duplicate the dialog
			// stays open so the user can edit the name.
			if (this.toolbarsManager.Toolbars.Exists(this.txtToolbarName.Text))
			{
					// Display duplicate name message and exit...
					string message = SR.GetString("CustomizeDuplicateToolbarMessage",
						this.txtToolbarName.Text);
					UltraMessageBoxManager.Show(
						this,
						message,
                        SR.GetString("CustomizeDuplicateToolbarTitle"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
					return;
			}

            // While Office2007 resolution is enforced, only the task pane type is accepted; any
            // other choice warns the user and keeps the dialog open.
            if (toolbarsManager.EnforceOffice2007Resolution && (coToolbarType.SelectedIndex != ToolbarTypeTaskPane))
            {
                string message = SR.GetString("CustomizeStandardToolbarNotAllowedMessage");
                UltraMessageBoxManager.Show(
                   this,
                    message,
                   SR.GetString("ErrorMessageCaption"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

		    UltraToolbar newToolbar = null;

            // Maps the selected type index to the toolbar class; the menu bar choice is a standard
            // toolbar flagged as the main menu bar.
            if (this.coToolbarType.SelectedIndex == ToolbarTypeStandard)
                newToolbar = new UltraToolbar(this.txtToolbarName.Text, toolbarsManager.IsDesignMode);
            else
            if (this.coToolbarType.SelectedIndex == ToolbarTypeTaskPane)
                newToolbar = new UltraTaskPaneToolbar(this.txtToolbarName.Text);
            else
            if (this.coToolbarType.SelectedIndex == ToolbarTypeMenuBar)
            {
                newToolbar = new UltraToolbar(this.txtToolbarName.Text, toolbarsManager.IsDesignMode);
                newToolbar.IsMainMenuBar = true;
            }

			// This relies on the item order set in the Load handler; the name is also copied to
			// Text, which becomes the visible caption.
			newToolbar.DockedPosition = (DockedPosition)this.coLocation.SelectedIndex;
			newToolbar.Text = this.txtToolbarName.Text;

			// Any exception from Add shows an error and keeps the dialog open; the field and the
			// OK result are set only after Add returns.
			try
			{
				toolbarsManager.Toolbars.Add(newToolbar);
				this.newToolbar = newToolbar;
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch
			{
				//
				// Can't add this toolbar.
				//
				string message = SR.GetString("CustomizeAddToolbarError", 
					this.txtToolbarName.Text);
				UltraMessageBoxManager.Show(
					this,
					message,
					SR.GetString("CustomizeAddToolbarErrorTitle"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Whitespace-only names still enable OK. Because the button starts disabled, setting the
		/// text in code also triggers this handler and enables it.
		/// </summary>
		private void txtToolbarName_TextChanged(object sender, System.EventArgs e)
		{
			// only allow inserting if the text is non-null
			//
			this.cmdOK.Enabled = this.txtToolbarName.Text.Length > 0;
		}

		#endregion

        #region Properties

        /// <summary>
        /// Returns null unless OK added a toolbar.
        /// </summary>
        internal UltraToolbar NewToolbar
        {
            get
            {
                return this.newToolbar;
            }
        }

        #endregion Properties
    }
}
