/*
 * A modal form that loads or saves an UltraToolbarsManager's configuration from or to a file, in
 * binary or XML form. The constructor keeps the manager and fills in localized captions. The
 * Load/Save radio buttons and the filename box all call SetLoadSaveButtonEnabledStatus, so the
 * action button is usable only with a filename, and in Load mode only when that file exists. The
 * "..." button shows a save or open dialog that matches the chosen option and format, and copies
 * the chosen path into the box. The action button opens a FileStream, passes it to the manager's
 * save or load method, reports the outcome in a message box, and closes the form only on success.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#region Infragistics Reference

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Shared;
#endregion Infragistics Reference

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Summary description for CustomizeDialogLoadSave.
	/// </summary>
	internal class CustomizeDialogLoadSave : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds designer components; it stays null unless something assigns it, which is why
		/// Dispose checks for null.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button		cmdLoadSave;
		private System.Windows.Forms.Button		cmdClose;
		private System.Windows.Forms.RadioButton	opLoad;
		private System.Windows.Forms.RadioButton	opSave;
		private System.Windows.Forms.TextBox		txtFilename;
		private System.Windows.Forms.RadioButton	opXml;
		private System.Windows.Forms.RadioButton	opBinary;
		private System.Windows.Forms.Button		cmdGetFilename;
		private System.Windows.Forms.GroupBox	grpOption;
		private System.Windows.Forms.GroupBox	grpFormat;
		private System.Windows.Forms.Label		lblFilename;

		// This is the manager of interest
		private UltraToolbarsManager	toolbarsManager;

		//  ===========================================================================
		internal CustomizeDialogLoadSave( UltraToolbarsManager toolbarsManager ) 
		{
			// Must run first, because it creates the controls whose Text properties are set below.
			InitializeComponent();

			// -----------------------------------------------------------
			// Set all non-initialized objects
			// -----------------------------------------------------------
			this.toolbarsManager			= toolbarsManager;

			// ------------------------------------------------------------
			// Title and radio buttons
			// -----------------------------------------------------------
			this.Text						= Shared.SR.GetString("CustomizeLoadSaveTitle");
			this.grpOption.Text				= Shared.SR.GetString("CustomizeLoadSaveOptionLiteral");
			this.opLoad.Text				= Shared.SR.GetString("CustomizeLoadSaveOption_Load");
			this.opSave.Text				= Shared.SR.GetString("CustomizeLoadSaveOption_Save");
			this.grpFormat.Text				= Shared.SR.GetString("CustomizeLoadSaveFormatLiteral");
			this.opBinary.Text				= Shared.SR.GetString("CustomizeLoadSaveFormat_Binary");
			this.opXml.Text					= Shared.SR.GetString("CustomizeLoadSaveFormat_Xml");
			// The action button starts with the Load caption because the designer checks opLoad by
			// default.
			this.cmdLoadSave.Text			= Shared.SR.GetString("CustomizeLoadSaveOption_Load");
			this.cmdClose.Text				= Shared.SR.GetString("CustomizeLoadSaveCloseButton");
			this.lblFilename.Text			= Shared.SR.GetString("CustomizeLoadSaveFilenameLiteral");

			// The values that count are the last ones: ControlBox ends true (overriding the
			// designer's false), while MaximizeBox and MinimizeBox end false.
			this.MaximizeBox				= true;
			this.MinimizeBox				= true;
			this.ControlBox					= true;
			this.FormBorderStyle			= FormBorderStyle.FixedDialog;
			this.MaximizeBox				= false;
			this.MinimizeBox				= false;
		}

		//  ===========================================================================
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose call (disposing true) releases the managed components.
			if( disposing )
			{
				if (components != null) 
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
			this.cmdLoadSave = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.opLoad = new System.Windows.Forms.RadioButton();
			this.grpOption = new System.Windows.Forms.GroupBox();
			this.opSave = new System.Windows.Forms.RadioButton();
			this.lblFilename = new System.Windows.Forms.Label();
			this.txtFilename = new System.Windows.Forms.TextBox();
			this.grpFormat = new System.Windows.Forms.GroupBox();
			this.opXml = new System.Windows.Forms.RadioButton();
			this.opBinary = new System.Windows.Forms.RadioButton();
			this.cmdGetFilename = new System.Windows.Forms.Button();
			this.grpOption.SuspendLayout();
			this.grpFormat.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdLoadSave
			// 
			this.cmdLoadSave.Enabled = false;
			this.cmdLoadSave.Location = new System.Drawing.Point(288, 14);
			this.cmdLoadSave.Name = "cmdLoadSave";
			this.cmdLoadSave.Size = new System.Drawing.Size(72, 24);
			this.cmdLoadSave.TabIndex = 9;
			this.cmdLoadSave.Text = "Load";
			this.cmdLoadSave.Click += new System.EventHandler(this.cmdLoadSave_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(288, 46);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(72, 24);
			this.cmdClose.TabIndex = 10;
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// opLoad
			// 
			this.opLoad.Checked = true;
			this.opLoad.Location = new System.Drawing.Point(16, 24);
			this.opLoad.Name = "opLoad";
			this.opLoad.Size = new System.Drawing.Size(88, 16);
			this.opLoad.TabIndex = 1;
			this.opLoad.TabStop = true;
			this.opLoad.Text = "Load";
			this.opLoad.CheckedChanged += new System.EventHandler(this.opLoad_CheckedChanged);
			// 
			// grpOption
			// 
			this.grpOption.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.opSave,
																					this.opLoad});
			this.grpOption.Location = new System.Drawing.Point(11, 9);
			this.grpOption.Name = "grpOption";
			this.grpOption.Size = new System.Drawing.Size(120, 80);
			this.grpOption.TabIndex = 0;
			this.grpOption.TabStop = false;
			this.grpOption.Text = "Option";
			// 
			// opSave
			// 
			this.opSave.Location = new System.Drawing.Point(16, 51);
			this.opSave.Name = "opSave";
			this.opSave.Size = new System.Drawing.Size(88, 16);
			this.opSave.TabIndex = 2;
			this.opSave.Text = "Save";
			this.opSave.CheckedChanged += new System.EventHandler(this.opSave_CheckedChanged);
			// 
			// lblFilename
			// 
			this.lblFilename.Location = new System.Drawing.Point(11, 106);
			this.lblFilename.Name = "lblFilename";
			this.lblFilename.Size = new System.Drawing.Size(232, 16);
			this.lblFilename.TabIndex = 6;
			this.lblFilename.Text = "File";
			// 
			// txtFilename
			// 
			this.txtFilename.BackColor = System.Drawing.SystemColors.Control;
			this.txtFilename.Location = new System.Drawing.Point(11, 122);
			this.txtFilename.Name = "txtFilename";
			this.txtFilename.Size = new System.Drawing.Size(229, 21);
			this.txtFilename.TabIndex = 7;
			this.txtFilename.Text = "";
			this.txtFilename.TextChanged += new System.EventHandler(this.txtFilename_TextChanged);
			// 
			// grpFormat
			// 
			this.grpFormat.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.opXml,
																					this.opBinary});
			this.grpFormat.Location = new System.Drawing.Point(144, 9);
			this.grpFormat.Name = "grpFormat";
			this.grpFormat.Size = new System.Drawing.Size(120, 80);
			this.grpFormat.TabIndex = 3;
			this.grpFormat.TabStop = false;
			this.grpFormat.Text = "Format";
			// 
			// opXml
			// 
			this.opXml.Location = new System.Drawing.Point(16, 51);
			this.opXml.Name = "opXml";
			this.opXml.Size = new System.Drawing.Size(88, 16);
			this.opXml.TabIndex = 5;
			this.opXml.Text = "XML";
			// 
			// opBinary
			// 
			this.opBinary.Checked = true;
			this.opBinary.Location = new System.Drawing.Point(16, 24);
			this.opBinary.Name = "opBinary";
			this.opBinary.Size = new System.Drawing.Size(88, 16);
			this.opBinary.TabIndex = 4;
			this.opBinary.TabStop = true;
			this.opBinary.Text = "Binary";
			// 
			// cmdGetFilename
			// 
			this.cmdGetFilename.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdGetFilename.Location = new System.Drawing.Point(242, 122);
			this.cmdGetFilename.Name = "cmdGetFilename";
			this.cmdGetFilename.Size = new System.Drawing.Size(22, 20);
			this.cmdGetFilename.TabIndex = 8;
			this.cmdGetFilename.Text = "...";
			this.cmdGetFilename.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdGetFilename.Click += new System.EventHandler(this.cmdGetFilename_Click);
			// 
			// CustomizeDialogLoadSave
			// 
			this.AcceptButton = this.cmdLoadSave;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(371, 155);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdGetFilename,
																		  this.txtFilename,
																		  this.lblFilename,
																		  this.grpOption,
																		  this.cmdClose,
																		  this.cmdLoadSave,
																		  this.grpFormat});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomizeDialogLoadSave";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Load/Save Configuration";
			this.grpOption.ResumeLayout(false);
			this.grpFormat.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		//  ===========================================================================
		private void opLoad_CheckedChanged( object sender, System.EventArgs e )
		{
			// This runs whenever opLoad's checked state changes, in either direction; the enabled
			// state is rechecked because Load needs an existing file and Save does not.
			this.cmdLoadSave.Text		= Shared.SR.GetString("CustomizeLoadSaveOption_Load");
			SetLoadSaveButtonEnabledStatus();
		}

		//  ===========================================================================
		private void opSave_CheckedChanged( object sender, System.EventArgs e )
		{
			this.cmdLoadSave.Text		= Shared.SR.GetString("CustomizeLoadSaveOption_Save");
			SetLoadSaveButtonEnabledStatus();
		}

		//  ===========================================================================
		private void txtFilename_TextChanged( object sender, System.EventArgs e )
		{
			// Runs on every edit, so in Load mode File.Exists is called for each keystroke.
			SetLoadSaveButtonEnabledStatus();
		}

		//  ===========================================================================
		private void cmdGetFilename_Click( object sender, System.EventArgs e )
		{
			// -----------------------------------------------------------------------
			// Display the Save file common dialog
			// -----------------------------------------------------------------------
			SaveFileDialog saveDialog;
			// Only one of the two dialogs is created on each click, chosen by the Load/Save option
			// at that moment.
			OpenFileDialog openDialog;
			if ( this.opSave.Checked == true )
			{
				saveDialog		= new SaveFileDialog();
				saveDialog.Title			= Shared.SR.GetString("CustomizeLoadSave_SelectSaveFileDialogTitle");
				// The filter follows the format selected when the dialog opens; changing the
				// format afterwards does not change the path already in the box.
				if ( this.opBinary.Checked == true )
				{
					saveDialog.Filter		= Shared.SR.GetString("CustomizeLoadSave_BinaryFilter");
				}
				else
				{
					saveDialog.Filter			= Shared.SR.GetString("CustomizeLoadSave_XMLFilter");
				}
				// The overwrite prompt is what lets cmdLoadSave_Click open the file with
				// FileMode.Create without asking again.
				saveDialog.OverwritePrompt	= true;
				saveDialog.AddExtension		= true;
				// The default extension is the same for both the binary and the XML filter.
				saveDialog.DefaultExt		= ".dat";
				// The DialogResult is ignored; a fresh dialog's FileName is empty when the user
				// cancels, so the text box keeps its earlier value.
				saveDialog.ShowDialog( this );
				if ( ToolbarsManagerUtilities.IsNullOrEmpty(saveDialog.FileName) == false )
				{
					this.txtFilename.Text		= saveDialog.FileName;
				}				
				saveDialog.Dispose();
			}
			else
			{
				openDialog		= new OpenFileDialog();
				openDialog.Title			= Shared.SR.GetString("CustomizeLoadSave_SelectLoadFileDialogTitle");
				if ( this.opBinary.Checked == true )
				{
					openDialog.Filter		= Shared.SR.GetString("CustomizeLoadSave_BinaryFilter");
				}
				else
				{
					openDialog.Filter			= Shared.SR.GetString("CustomizeLoadSave_XMLFilter");
				}
				openDialog.AddExtension		= false;
				// Only existing files can be picked, which matches the File.Exists rule that
				// enables Load.
				openDialog.CheckFileExists	= true;
				// With RestoreDirectory false, the process's current directory may stay at the
				// folder the user browsed to.
				openDialog.RestoreDirectory = false;
				openDialog.ShowDialog( this );
				if ( ToolbarsManagerUtilities.IsNullOrEmpty(openDialog.FileName) == false )
				{
					this.txtFilename.Text		= openDialog.FileName;
				}				
				openDialog.Dispose();
			}
		}

		//  ===========================================================================
		private void cmdLoadSave_Click( object sender, System.EventArgs e )
		{
			// The operation follows the radio button at click time, not the button's caption.
			if ( this.opSave.Checked == true )
			{
				FileStream saveStorage;
				try
				{
					// FileMode.Create truncates an existing file or creates a new one; any failure
					// (empty or invalid path, denied access) leaves the stream null and leads to
					// the save error message.
					saveStorage = new FileStream( this.txtFilename.Text, FileMode.Create );
				}
				catch
				{
					saveStorage = null;
				}
				if ( saveStorage != null )
				{
					// There is no need to worry about an overwrite because they select the file flow
					// from the save dialog
					saveStorage.Seek( 0, SeekOrigin.Begin );
					// Each outcome closes the stream in its own branch; on success the message box
					// appears before the stream is closed.
					try
					{
						if ( this.opBinary.Checked == true )
						{
							this.toolbarsManager.SaveAsBinary( saveStorage, true );
						}
						else
						{
							this.toolbarsManager.SaveAsXml( saveStorage, true );
						}

                        UltraMessageBox.UltraMessageBoxManager.Show(this, Shared.SR.GetString("CustomizeLoadSave_SaveSuccessful"), Shared.SR.GetString("CustomizeLoadSave_SaveSuccessfulTitle"),						
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
						saveStorage.Close();
						// The form closes only after a successful save; after an error it stays
						// open so the user can change the path and try again.
						this.Close();
					}
					catch
					{
						UltraMessageBox.UltraMessageBoxManager.Show(this, Shared.SR.GetString("CustomizeLoadSave_SaveError"), Shared.SR.GetString("CustomizeLoadSave_SaveErrorTitle"),						
							MessageBoxButtons.OK, MessageBoxIcon.Exclamation );			
						saveStorage.Close();	
					}
				}
				else
				{
                    UltraMessageBox.UltraMessageBoxManager.Show(this, Shared.SR.GetString("CustomizeLoadSave_SaveError"), Shared.SR.GetString("CustomizeLoadSave_SaveErrorTitle"),						
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation );			
					// Ends the handler in the same way as falling through to the final return.
					return;
				}
			}
			else
			{
				FileStream openStorage;

				try
				{
					// Opening read-only lets files the user cannot write still be loaded.
					openStorage = new FileStream( this.txtFilename.Text, FileMode.Open, FileAccess.Read );
				}
				catch
				{
					openStorage = null;
				}
				if ( openStorage != null )
				{
					openStorage.Seek( 0, SeekOrigin.Begin );
					try
					{
						// The format radio button must match how the file was written; a mismatch
						// should surface as an exception and the load error message.
						if ( this.opBinary.Checked == true )
						{
							this.toolbarsManager.LoadFromBinary( openStorage );
						}
						else
						{
							this.toolbarsManager.LoadFromXml( openStorage );
						}
                        UltraMessageBox.UltraMessageBoxManager.Show(this, Shared.SR.GetString("CustomizeLoadSave_LoadSuccessful"), Shared.SR.GetString("CustomizeLoadSave_LoadSuccessfulTitle"),						
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
						openStorage.Close();
						// As with saving, a failed load leaves the dialog open.
						this.Close();
					}
					catch
					{
                        UltraMessageBox.UltraMessageBoxManager.Show(this, Shared.SR.GetString("CustomizeLoadSave_LoadError"), Shared.SR.GetString("CustomizeLoadSave_LoadErrorTitle"),						
							MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
						openStorage.Close();
					}
				}
				else
				{
                    UltraMessageBox.UltraMessageBoxManager.Show(this, Shared.SR.GetString("CustomizeLoadSave_LoadError"), Shared.SR.GetString("CustomizeLoadSave_LoadErrorTitle"),						
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				}
			}

			return;
		}

		//  ===========================================================================
		private void cmdClose_Click( object sender, System.EventArgs e )
		{
			// cmdClose also has DialogResult Cancel and is the CancelButton, so Escape or a click
			// ends a modal ShowDialog with Cancel.
			this.Close();
		}

		//  ===========================================================================
		private void SetLoadSaveButtonEnabledStatus()
		{
			// Initialize
			bool	enabledStatus = false;

			// Make sure we have an actual filename
			enabledStatus = !( ToolbarsManagerUtilities.IsNullOrEmpty(this.txtFilename.Text) );
			// Example: with "a.xml" typed, Save mode enables the button even if the file does not
			// exist, while Load mode enables it only if File.Exists returns true; an empty box
			// disables it in both modes.
			if ( enabledStatus == true )
			{
				if ( this.opLoad.Checked == true )
				{
					// Make sure we have an actual file for the Load option
					enabledStatus = File.Exists( this.txtFilename.Text );
				}
			}

			// show / hide the load/save button
			this.cmdLoadSave.Enabled = enabledStatus;
		}
	}
}
