/*
 * Shows an image as a resizable preview of how the given stretch margins stretch it. The
 * constructor stores the image and margins, and the Load handler sizes the window and builds a
 * borderless progress bar that fills the form and paints the image as its background. SetMargins
 * pushes new margins onto that bar, so it works only after Load has run. Closing never destroys
 * the form; it hides it, either by unchecking an owner check box or directly.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Shared;



namespace Infragistics.Win
{
    /// <summary>
    /// Dialog that previews an image stretched using the given stretch margins.
    /// </summary>
    public class ImageBackgroundStretchMarginsPreviewForm : System.Windows.Forms.Form
    {
		#region Private Members
		/// <summary>
		/// Used only as a drawing surface for the background image; it stays null until the Load
		/// handler creates it.
		/// </summary>
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBar;
		#endregion //Private Members

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		#region Private Variables
		private Image						image;
        /// <summary>
        /// Kept from the constructor and applied when the bar is built in Load.
        /// </summary>
        private ImageBackgroundStretchMargins margins;
		#endregion //Private Variables

        #region Constructor

        /// <summary>
        /// Initializes a new ImageBackgroundStretchMarginsPreviewForm instance.
        /// </summary>
        public ImageBackgroundStretchMarginsPreviewForm(Image image, ImageBackgroundStretchMargins margins) : base()
        {
            // Required designer support
            this.InitializeComponent();

            // Runs after InitializeComponent so the localized title replaces the fixed designer
            // title.
            this.InitDialogStrings();
            
            // Misc.
			this.image		= image;
            this.margins = margins;
        }

        #endregion //Constructor

        #region Dispose Override
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion //Dispose Override

        #region Windows Designer Generated Code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(368, 118);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageBackgroundStretchMarginsPreviewForm";
            this.ShowInTaskbar = false;
            this.Text = "Resize this dialog to preview your stretched image.";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ImageBackgroundStretchMarginsPreviewForm_Closing);
            this.Load += new System.EventHandler(this.ImageBackgroundStretchMarginsPreviewForm_Load);
        }
        #endregion //Windows Designer Generated Code

		private void InitDialogStrings()
		{
			this.Text = Infragistics.Shared.SR.GetString("ImageBackgroundStretchMarginsPreview_DialogTitle");
		}

		#region ImageBackgroundStretchMarginsPreviewForm_Load
		private void ImageBackgroundStretchMarginsPreviewForm_Load(object sender, System.EventArgs e)
		{
			// Ensure no overflow off of the screen when the dialog comes up
			//
			this.ClientSize = new System.Drawing.Size( image.Size.Width * 2, image.Size.Height * 2 );
			// The client area is first set to double the image, e.g. a 200x150 image gives
			// 400x300, and is then clamped to the working area of the screen holding the form.
			Screen srn = Utilities.ScreenFromRectangle(this.Bounds);
			Rectangle rectWorkingArea = srn.WorkingArea;

			if (this.Size.Width > rectWorkingArea.Width)
			{
				// With BoundsSpecified.Width only the width changes and the zero arguments are
				// ignored; the left edge is then pulled back onto the screen if it went negative.
				this.SetBounds(
					0,
					0,
					rectWorkingArea.Width,
					0,
					BoundsSpecified.Width);

				if (this.Left < 0)
					this.Left = 0;
			}

			if (this.Size.Height > rectWorkingArea.Height)
			{
				this.SetBounds(
					0,
					0,
					0,
					rectWorkingArea.Height,
					BoundsSpecified.Height);

				if (this.Top < 0)
					this.Top = 0;
			}

			// Value 0 leaves the bar unfilled and the hidden text, themes and border leave the
			// stretched image as the only thing drawn.
			this.ultraProgressBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar( );
			this.ultraProgressBar.TextVisible				= false;
			this.ultraProgressBar.UseOsThemes				= DefaultableBoolean.False;
			this.ultraProgressBar.Value						= 0;
			this.ultraProgressBar.Appearance.ImageBackground = this.image;
			this.ultraProgressBar.Appearance.ImageBackgroundStretchMargins = this.margins;
			this.ultraProgressBar.BorderStyle				= UIElementBorderStyle.None;
			this.ultraProgressBar.Dock						= DockStyle.Fill;
			this.Controls.Add( this.ultraProgressBar );
		}
		#endregion ImageBackgroundStretchMarginsPreviewForm_Load

		#region SetMargins
        /// <summary>
        /// Requires Load to have run, because ultraProgressBar is created there.
        /// </summary>
        internal void SetMargins( ImageBackgroundStretchMargins margins )
        {
            this.ultraProgressBar.Appearance.ImageBackgroundStretchMargins = margins;

            // refresh ourselves.
            this.Invalidate( );
        }
		#endregion SetMargins

		#region ImageBackgroundStretchMarginsPreviewForm_Closing
		private void ImageBackgroundStretchMarginsPreviewForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling keeps the form alive so the same instance can be shown again with its bar
			// and margins intact.
			e.Cancel = true;

			// The editor form that owns the preview (design assembly) turns its
			// "chkPreview" check box off, which hides this form.
			CheckBox chkPreview = null;

			if ( null != this.Owner )
			{
				// Searches the owner's whole control tree by name and uses the first match only if
				// it is a CheckBox.
				Control[] found = this.Owner.Controls.Find( "chkPreview", true );

				if ( found.Length > 0 )
					chkPreview = found[0] as CheckBox;
			}

			// Without an owner or a matching check box the form hides itself.
			if ( null != chkPreview )
				chkPreview.Checked = false;
			else
				this.Hide();
		}
		#endregion ImageBackgroundStretchMarginsPreviewForm_Closing
	}
}
