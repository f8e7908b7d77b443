namespace Infragistics.Win.UltraMessageBox
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
    using System.Media;
	using System.Windows.Forms;

	internal class MessageBoxDialog : Form
	{
		#region Constants

		private const uint SC_SIZE = 0xF000;
		private const uint SC_MINIMIZE = 0xF020;
		private const uint SC_MAXIMIZE = 0xF030;
		private const uint SC_RESTORE = 0xF120;
		private const uint MF_SEPARATOR = 0x0800;

		#endregion //Constants

		#region Private Members

        private MessageBoxControl messageBoxControl;
		private System.ComponentModel.IContainer components;

		#endregion //Private Members

		#region Constructor

		public MessageBoxDialog()
		{
			// Required for Windows Form Designer support
			this.InitializeComponent();
            
            // initialize our message dialog
            this.messageBoxControl = new MessageBoxControl();
            this.Controls.Add(this.messageBoxControl);
            this.messageBoxControl.Dock = DockStyle.Fill;
			this.ShowIcon = false;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;

			// Use the correct font
			this.Font = SystemFonts.MessageBoxFont;
		}

		#endregion //Constructor	
    
        #region Base class overrides

		/// <summary>
		/// Overridden. Called to notify that the window handle has been created.
		/// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
			base.OnHandleCreated(e);

			try
			{
                IntPtr hmenu = NativeWindowMethods.GetSystemMenuApi(this.Handle, false);

				NativeWindowMethods.RemoveMenuApi(hmenu, SC_SIZE, 0);
				NativeWindowMethods.RemoveMenuApi(hmenu, SC_MINIMIZE, 0);
				NativeWindowMethods.RemoveMenuApi(hmenu, SC_MAXIMIZE, 0);
				NativeWindowMethods.RemoveMenuApi(hmenu, SC_RESTORE, 0);
				NativeWindowMethods.RemoveMenuApi(hmenu, 0, MF_SEPARATOR);
			} 
			catch (System.Security.SecurityException)
			{
			}
			catch (TypeLoadException)
			{
				// no user32 (Mono): the system menu keeps its items
			}
        }

		/// <summary>
		/// Called when the <see cref="Form"/> is displayed for the first time.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

            UltraMessageBoxInfo msgBoxInfo = this.MessageBoxControl.MessageBoxInfo;

            this.MessageBoxControl.AllowClose =
                (msgBoxInfo.Buttons != MessageBoxButtons.AbortRetryIgnore) &&
                (msgBoxInfo.Buttons != MessageBoxButtons.YesNo);


            if (this.MessageBoxControl.MessageBoxInfo.EnableSoundsResolved == DefaultableBoolean.True)
                this.PlaySound();
		}

		#endregion //Base class overrides
        
		#region Properties

		// Provides the underlying message box control so access to the message box
		// settings can be given to the dialog's managers
		/// <summary>
		/// Returns the <see cref="MessageBoxControl"/> which provides the functionality associated with the message box prompt.
		/// </summary>
		internal MessageBoxControl MessageBoxControl
		{
            get { return this.messageBoxControl; }
		}

		#endregion //Properties
    
		#region Methods

		private void CenterToGivenScreen(Screen screen)
		{
			Rectangle workingArea = screen.WorkingArea;
		
			Size windowSize = this.ClientSize;

			int x = workingArea.X + (workingArea.Width - windowSize.Width) / 2;
			int y = workingArea.Y + (workingArea.Height - windowSize.Height) / 2 + SystemInformation.FrameBorderSize.Height;

			this.StartPosition = FormStartPosition.Manual;
			this.Location = new Point(x, y);
		}

        private void PlaySound()
        {
            if (Utilities.IsVista == false)
                System.Media.SystemSounds.Beep.Play();
            else
            {
				// We should be using the special sound events in System.Media because that is what the message 
				// boxes do in Windows Vista.
				SoundEvents soundType = SoundEvents.Question;

                switch (this.MessageBoxControl.MessageBoxInfo.Icon)
                {
                    case MessageBoxIcon.None:
                        soundType = SoundEvents.Question;
						break;

                    case MessageBoxIcon.Hand:
                        soundType = SoundEvents.Hand;
						break;

                    case MessageBoxIcon.Exclamation:
						soundType = SoundEvents.Exclamation;
						break;

                    case MessageBoxIcon.Asterisk:
						soundType = SoundEvents.Asterisk;
						break;

                    default:
                        return;
                }

				UltraControlBase.PlaySound(soundType);
            }
        }
        
        internal void InitializeDialog(UltraMessageBoxInfo messageBoxInfo)
        {

			this.MessageBoxControl.MessageBoxInfo = messageBoxInfo;

            this.Text = messageBoxInfo.Caption;
            this.Size = messageBoxInfo.Metrics.Dialog_Size;

            if (messageBoxInfo.HasManager)
            {
                UltraMessageBoxManager manager = messageBoxInfo.Manager;

                // inherit any manager settings that could possibly affect the appearance of the dialog
                this.MessageBoxControl.DrawFilter = manager.DrawFilter;
                this.MessageBoxControl.CreationFilter = manager.CreationFilter;
                this.MessageBoxControl.CursorFilter = manager.CursorFilter;
                this.MessageBoxControl.StyleLibraryName = manager.StyleLibraryName;
                this.MessageBoxControl.StyleSetName = manager.StyleSetName;
                this.MessageBoxControl.TextRenderingMode = manager.TextRenderingMode;
                this.MessageBoxControl.UseAppStyling = manager.UseAppStyling;
                this.MessageBoxControl.UseFlatMode = manager.UseFlatMode;
                this.MessageBoxControl.UseOsThemes = manager.UseOsThemes;
            }

            this.CenterToGivenScreen(messageBoxInfo.Metrics.DisplayScreen);
		}

		#endregion //Methods

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used. 
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MessageBoxDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 264);
			this.Name = "MessageBoxDialog";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
