/*
 * Resolves a toolbars manager's DockWithinContainer at design time when it cannot be set to the
 * form. On Load, the dialog localizes its text and lists the designer host's components that
 * UltraToolbarsManager.CanControlBeDockWithinContainer accepts. For an UltraPanel, its client area
 * is listed instead of the panel. OK stores the chosen control, removes the manager from the
 * designer container if the cancel option is checked, hides the form, and may record a suppression
 * flag under the current user's registry hive. SelectedDockWithinContainer stays null unless the
 * set option was checked with an item selected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;
using Infragistics.Win.Misc;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Dialog to resolve DockWithinContainer property at design time.
    /// </summary>
	public class ResolveDockWithinContainerDialog : System.Windows.Forms.Form
	{
        /// <summary>
        /// Creates the dialog for the specified toolbars manager.
        /// </summary>
        /// <param name="toolbarsManager"></param>
        internal ResolveDockWithinContainerDialog( UltraToolbarsManager toolbarsManager )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Stored after InitializeComponent; the Load handler reads the manager's DesignerHost
			// and its Site.Name, so it must be set before the form is shown.
			this.toolbarsManager = toolbarsManager;

			MaximizeBox = true;
			MinimizeBox = true;
			// Turns back on the control box that InitializeComponent disables; the maximize and
			// minimize boxes end up false after the last two assignments.
			this.ControlBox = true;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( this.components != null )
					this.components.Dispose();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ResolveDockWithinContainerDialog));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblHeading = new System.Windows.Forms.Label();
            this.lstEligibleControls = new System.Windows.Forms.ListBox();
            this.lblChoose = new System.Windows.Forms.Label();
            this.opSetProperty = new System.Windows.Forms.RadioButton();
            this.opDontSetProperty = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.opCancel = new System.Windows.Forms.RadioButton();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.chDontShowDialogAgain = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(16, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lblHeading
            // 
            this.lblHeading.Location = new System.Drawing.Point(64, 16);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(360, 64);
            this.lblHeading.TabIndex = 0;
            this.lblHeading.Text = "The DockWithinContainer property of the UltraToolbarsManager component cannot be set to the form because another UltraToolbarsManager component has already placed its docking areas on the form.";
            // 
            // lstEligibleControls
            // 
            this.lstEligibleControls.Enabled = false;
            this.lstEligibleControls.Location = new System.Drawing.Point(104, 168);
            this.lstEligibleControls.Name = "lstEligibleControls";
            this.lstEligibleControls.Size = new System.Drawing.Size(296, 69);
            this.lstEligibleControls.TabIndex = 4;
            // 
            // lblChoose
            // 
            this.lblChoose.Location = new System.Drawing.Point(64, 96);
            this.lblChoose.Name = "lblChoose";
            this.lblChoose.Size = new System.Drawing.Size(344, 32);
            this.lblChoose.TabIndex = 1;
            this.lblChoose.Text = "Choose an option for setting the DockWithinContainer property:";
            // 
            // opSetProperty
            // 
            this.opSetProperty.Location = new System.Drawing.Point(88, 152);
            this.opSetProperty.Name = "opSetProperty";
            this.opSetProperty.Size = new System.Drawing.Size(336, 16);
            this.opSetProperty.TabIndex = 3;
            this.opSetProperty.Text = "Set the DockWithinContainer property to the following control:";
            this.opSetProperty.CheckedChanged += new System.EventHandler(this.opSetProperty_CheckedChanged);
            // 
            // opDontSetProperty
            // 
            this.opDontSetProperty.Checked = true;
            this.opDontSetProperty.Location = new System.Drawing.Point(88, 120);
            this.opDontSetProperty.Name = "opDontSetProperty";
            this.opDontSetProperty.Size = new System.Drawing.Size(320, 16);
            this.opDontSetProperty.TabIndex = 2;
            this.opDontSetProperty.TabStop = true;
            this.opDontSetProperty.Text = "Continue without setting the DockWithinContainer property";
            // 
            // label5
            // 
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Location = new System.Drawing.Point(64, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(352, 2);
            this.label5.TabIndex = 8;
            // 
            // opCancel
            // 
            this.opCancel.Location = new System.Drawing.Point(88, 251);
            this.opCancel.Name = "opCancel";
            this.opCancel.Size = new System.Drawing.Size(328, 32);
            this.opCancel.TabIndex = 5;
            this.opCancel.Text = "Cancel the creation of \'{0}\'";
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(352, 292);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(80, 22);
            this.cmdOK.TabIndex = 7;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(480, 288);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(64, 24);
            this.cmdCancel.TabIndex = 11;
            this.cmdCancel.TabStop = false;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // chDontShowDialogAgain
            // 
            this.chDontShowDialogAgain.Location = new System.Drawing.Point(16, 296);
            this.chDontShowDialogAgain.Name = "chDontShowDialogAgain";
            this.chDontShowDialogAgain.Size = new System.Drawing.Size(216, 16);
            this.chDontShowDialogAgain.TabIndex = 6;
            this.chDontShowDialogAgain.Text = "Don\'t show me this dialog again";
            // 
            // ResolveDockWithinContainerDialog
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(442, 322);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.chDontShowDialogAgain,
                                                                          this.cmdCancel,
                                                                          this.cmdOK,
                                                                          this.opCancel,
                                                                          this.label5,
                                                                          this.opDontSetProperty,
                                                                          this.opSetProperty,
                                                                          this.lblChoose,
                                                                          this.lstEligibleControls,
                                                                          this.lblHeading,
                                                                          this.pictureBox1});
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResolveDockWithinContainerDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Resolve DockWithinContainer Property";
            this.Load += new System.EventHandler(this.ResolveDockWithinContainerDialog_Load);
            this.ResumeLayout(false);

		}

		#endregion

		#region -------------------------Private Methods ---------------------------
		private void ResolveDockWithinContainerDialog_Load(object sender, System.EventArgs e)
		{
			InitializeDialogStrings();

			// populate the list box with all eligible containers on the form
			IDesignerHost dHost = toolbarsManager.DesignerHost;
			// With no host, or while the designer is still loading, nothing is added, so the list
			// stays empty and the set option is disabled below.
			if ( dHost != null && !dHost.Loading )
			{
				if (dHost.Container != null)
				{
					for(int i=0; i<dHost.Container.Components.Count; i++)
					{
						Control control = dHost.Container.Components[i] as Control;

						// use the client area of an UltraPanel
						UltraPanel ultraPanel = control as UltraPanel;

						// The client area is tested and stored in place of the panel, so choosing
						// a panel makes its client area the container.
						if ( ultraPanel != null )
							control = ultraPanel.ClientArea;

						// The false argument is passed unchanged to the eligibility check; any
						// component that is not a Control arrives here as null.
						if (UltraToolbarsManager.CanControlBeDockWithinContainer(control, false))
							lstEligibleControls.Items.Add(new ControlWrapper(control));
					}
				}
			}
			// Preselecting the first item means that choosing the set option always has a
			// selection to read in cmdOK_Click.
			if (lstEligibleControls.Items.Count < 1)
			{
				this.opSetProperty.Enabled = false;
			}
			else
			{
				lstEligibleControls.SelectedIndex = 0;
			}

		}
		/// <summary>
		/// The selection is captured before a possible cancel, and the form is hidden before the
		/// registry write. Since cmdOK sets no DialogResult, the form closes through Hide.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// if selected property is to be set by the user
			if ( opSetProperty.Checked && lstEligibleControls.SelectedIndex > -1)
			{
				ControlWrapper wrapper = lstEligibleControls.Items[lstEligibleControls.SelectedIndex] as ControlWrapper;
				if ( wrapper!= null )
					this.selectedDockWithinContainer  = wrapper.Control;
			}
			if (opCancel.Checked)
			{
				ProcessCancelOption();
			}
			this.Hide();
			// Only a true value is ever written. OpenSubKey does not create the key, so nothing is
			// saved if it is missing, and any exception is swallowed so the dialog still closes.
			if ( this.chDontShowDialogAgain.Checked )
			{
				try
				{
                    // assert registry permission before writing the setting
					string registryPath = Microsoft.Win32.Registry.CurrentUser.Name;

					System.Security.Permissions.RegistryPermission perm = new System.Security.Permissions.RegistryPermission( System.Security.Permissions.RegistryPermissionAccess.AllAccess, registryPath );
					if ( Infragistics.Win.Utilities.CanAssert )
						perm.Assert();

					Microsoft.Win32.RegistryKey keyUserInfo = Microsoft.Win32.Registry.CurrentUser.OpenSubKey( @"Software\Infragistics\UltraWinToolbars", true );

					if ( keyUserInfo != null )
					{
						keyUserInfo.SetValue( "SuppressDockWithinContainerResolutionDialog", 
							this.chDontShowDialogAgain.Checked );
					}

				}
				catch ( Exception )
				{
				}
			}
		}
		/// <summary>
		/// This also runs when Escape is pressed, because cmdCancel is the form's CancelButton.
		/// Cancelling removes the manager, just as the cancel option does.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.ProcessCancelOption();
			this.Hide();
		}


		private void opSetProperty_CheckedChanged(object sender, System.EventArgs e)
		{
			// The list starts disabled because opDontSetProperty is checked by default. It is
			// enabled only while the set option is checked.
			this.lstEligibleControls.Enabled = this.opSetProperty.Checked;
		}
		private void InitializeDialogStrings()
		{
			//title
			Text = SR.GetString("ResolveDockWithinContainer_DialogTitle");
			//Heading
			lblHeading.Text = SR.GetString("ResolveDockWithinContainer_Heading");

			//Option dialog labels
			lblChoose.Text = SR.GetString("ResolveDockWithinContainer_Choose");
			opDontSetProperty.Text = SR.GetString("ResolveDockWithinContainer_DontSetProperty");
			opSetProperty.Text = SR.GetString("ResolveDockWithinContainer_SetProperty");
			// The manager's site name fills the {0} placeholder, so the manager must be sited.
			opCancel.Text = SR.GetString("ResolveDockWithinContainer_CancelCreation",toolbarsManager.Site.Name );
			// check box
			chDontShowDialogAgain.Text = SR.GetString("ResolveDockWithinContainer_DontShowDialogAgain");
			
		}
		/// <summary>
		/// Removes the toolbars manager from the designer container if the user cancels out of the dialog.
		/// </summary>
		private void ProcessCancelOption()
		{
			// enumerate and find the UltraToolbarsManager
			IDesignerHost dHost = toolbarsManager.DesignerHost;
			if ( dHost != null)
			{
				// The manager is removed only if it is still in the container, and the scan stops
				// at the first match.
				for ( int i=0; i< dHost.Container.Components.Count; i++)
				{
					if ( dHost.Container.Components[i] == toolbarsManager)
					{
						dHost.Container.Remove( toolbarsManager );
						return;
					}
				}
			}
		}
		#endregion

		#region ---------------------Private/ Internal Properties -------------------

		internal Control SelectedDockWithinContainer
		{
			get
			{
				return selectedDockWithinContainer;
			}
		}

		#endregion

		#region ---------------- private member wrapper --------------------
		/// <summary>
		/// A ListBox shows each item's ToString, so this wrapper gives a readable name while
		/// keeping the Control.
		/// </summary>
		private class ControlWrapper
		{
			private Control control;

			#region Constructor
			internal ControlWrapper(Control control)
			{
				this.control = control;
			}
			#endregion

			#region Public Methods
			public override string ToString()
			{
				string str = control.Site.Name;
				// prefix the name of the panel that owns the client area
				Misc.UltraPanelClientArea clientArea = this.control as Misc.UltraPanelClientArea;

				if ( clientArea != null )
				{
					// get the appropriate control from the PanelClientArea ....
					Control parent = Utilities.GetParent( clientArea );
					// A panel named "ultraPanel1" whose client area is sited as "X" is shown as
					// "ultraPanel1.X".
					if( parent != null )
						str = parent.Site.Name + "." + str;
				}

				return str;
			}
			#endregion

			#region Internal Properties
			internal Control Control
			{
				get
				{
					return control;
				}
			}
			#endregion
		}
		#endregion

		#region ----------------------------- Private Members -------------------------------
		private ImageList imageList1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ListBox lstEligibleControls;
		private System.Windows.Forms.RadioButton opSetProperty;
		private System.Windows.Forms.RadioButton opDontSetProperty;
		private System.Windows.Forms.RadioButton opCancel;
		private System.Windows.Forms.Button cmdOK;
		// the toolbarsManager that is being dragged
		private UltraToolbarsManager toolbarsManager;

		// selected control to be set as DockWithinContainer (if selected)
		System.Windows.Forms.Control selectedDockWithinContainer;

		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Label lblHeading;
		private System.Windows.Forms.Label lblChoose;
		private System.Windows.Forms.CheckBox chDontShowDialogAgain;
	
		#endregion
	}
}
