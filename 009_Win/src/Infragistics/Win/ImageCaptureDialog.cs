/*
 * Runs an interactive screen grab in a small borderless, topmost form placed at the top-left of
 * the primary screen's working area. A left press on any of its three child controls starts a
 * ScreenSnapshot capture, and mouse moves update it. Releasing the button ends the capture with
 * DialogResult.OK, and Escape ends it with Cancel. A 250 ms timer also ends the capture if the
 * buttons are found released, and it keeps mouse capture on a child control. Before each frame is
 * drawn or an image is captured, the form moves itself out of the capture rectangle, and the
 * caller then reads the result from Image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public class ImageCaptureDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelDirections;
		private System.Windows.Forms.Timer captureTimer;
		private System.Windows.Forms.PictureBox screenPictureBox;
		private System.ComponentModel.IContainer components;
		private ImagePreview imagePreview1;
		private ScreenSnapshot snapShot;

		/// <summary>
		/// This runs after the parameterless constructor, which creates snapShot, so the size can
		/// be set here.
		/// </summary>
		public ImageCaptureDialog( Size imageSize ) : this()
		{
			this.snapShot.ImageSize = imageSize;
		}

		public ImageCaptureDialog( ) 
		{
			this.InitializeComponent();

			this.StartPosition		= FormStartPosition.Manual;
			System.Drawing.Rectangle r = Utilities.GetPrimaryScreen().WorkingArea;
			this.Location			= r.Location;
			this.TopMost			= true;
			this.ShowInTaskbar		= false;
			this.FormBorderStyle	= FormBorderStyle.None;
			this.Size				= new System.Drawing.Size(156, 188);

			this.snapShot				= new ScreenSnapshot();
			this.snapShot.BeforeDrawScreenFrame		+= new EventHandler(this.OnBeforeDrawScreenFrame);
			this.snapShot.ImageChanged		+= new EventHandler(this.OnCapturedImageChanged);
			this.snapShot.BeforeImageCapture += new BeforeImageCaptureEventHandler(this.OnBeforeImageCapture);
			this.labelDirections.Text		= Infragistics.Shared.SR.GetString("ImageCaptureDialogDirections");

			captureTimer					= Utilities.CreateTimer(this.components);
			// This polling lets a capture end even when the mouse-up never reaches one of this
			// form's controls.
			this.captureTimer.Interval		= 250;
			this.captureTimer.Tick			+=new System.EventHandler(this.captureTimer_Tick);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImageCaptureDialog));
			this.labelDirections = new System.Windows.Forms.Label();
			this.screenPictureBox = new System.Windows.Forms.PictureBox();
			this.imagePreview1 = new ImagePreview();
			((System.ComponentModel.ISupportInitialize)(this.imagePreview1)).BeginInit();
			this.SuspendLayout();
			// 
			// labelDirections
			// 
			this.labelDirections.Location = new System.Drawing.Point(28, 8);
			this.labelDirections.Name = "labelDirections";
			this.labelDirections.Size = new System.Drawing.Size(120, 28);
			this.labelDirections.TabIndex = 7;
			this.labelDirections.Text = "Click and drag to select image";
			this.labelDirections.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imagePreview_MouseUp);
			this.labelDirections.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imagePreview_MouseMove);
			this.labelDirections.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imagePreview_MouseDown);
			// 
			// screenPictureBox
			// 
			this.screenPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("screenPictureBox.Image")));
			this.screenPictureBox.Location = new System.Drawing.Point(8, 12);
			this.screenPictureBox.Name = "screenPictureBox";
			this.screenPictureBox.Size = new System.Drawing.Size(16, 16);
			this.screenPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.screenPictureBox.TabIndex = 6;
			this.screenPictureBox.TabStop = false;
			this.screenPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imagePreview_MouseUp);
			this.screenPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imagePreview_MouseMove);
			this.screenPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imagePreview_MouseDown);
			// 
			// imagePreview1
			// 
			this.imagePreview1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.imagePreview1.ForeColor = ((System.Drawing.Color)(resources.GetObject("imagePreview1.ForeColor")));
			this.imagePreview1.Image = ((System.Drawing.Bitmap)(resources.GetObject("imagePreview1.Image")));
			this.imagePreview1.ImageSize = new System.Drawing.Size(16, 16);
			this.imagePreview1.Location = new System.Drawing.Point(4, 40);
			this.imagePreview1.Name = "imagePreview1";
			this.imagePreview1.Size = new System.Drawing.Size(148, 148);
			this.imagePreview1.TabIndex = 8;
			this.imagePreview1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imagePreview_MouseUp);
			this.imagePreview1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imagePreview_MouseMove);
			this.imagePreview1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imagePreview_MouseDown);
			// 
			// ImageCaptureDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(156, 192);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.imagePreview1,
																		  this.labelDirections,
																		  this.screenPictureBox});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(1, 1);
			this.Name = "ImageCaptureDialog";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ImageCaptureDialog_KeyDown);
			this.Load += new System.EventHandler(this.ImageCaptureDialog_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ImageCaptureDialog_Paint);
			((System.ComponentModel.ISupportInitialize)(this.imagePreview1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Only the left button starts a capture.
		/// </summary>
		private void imagePreview_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// start the grab process
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// Position unambiguously at upper-left corner
				this.imagePreview1.Location = new System.Drawing.Point(5,5);
				this.imagePreview1.Image	= null;
				this.imagePreview1.ImageSize = this.snapShot.ImageSize;
				System.Drawing.Size imageSize = this.imagePreview1.Size;
					
				// hide the directions
				this.labelDirections.Visible = false;
				this.screenPictureBox.Visible = false;
				// The form shrinks to the preview plus a 5-pixel margin on each side, so a 148x148
				// preview gives a 158x158 form.
				this.Size = new System.Drawing.Size(imageSize.Width + 10, 
													imageSize.Height + 10);
				this.Invalidate();

				// Add a delay to make sure the background is done
				EnsureScreenUnderneathUpdated();

				this.snapShot.BeginCapture();
				// The timer runs only while a capture is in progress.
				this.captureTimer.Enabled = true;
			}
		}

		private void imagePreview_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// update the grab frame, if necessary
			if (this.snapShot.IsCapturing)
				this.snapShot.UpdateCapture();
		}

		private void imagePreview_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// stop the grab process
			if (this.snapShot.IsCapturing)
			{
				this.captureTimer.Enabled = false;
				this.snapShot.EndCapture();
				// An OK result tells a ShowDialog caller that Image now holds the grab.
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Close();
			}
		}
		/// <summary>
		/// Sleeps 50 ms and then pumps the message queue so that pending paints run.
		/// </summary>
		static private void EnsureScreenUnderneathUpdated()
		{
			System.Threading.Thread.Sleep(50);
			Application.DoEvents();
		}

		/// <summary>
		/// This is a local copy, and it is inflated by 2 so that a form merely touching the capture
		/// area still counts as overlapping.
		/// </summary>
		private void FindSafePosition( Rectangle captureRect )
		{
			Rectangle bounds = this.Bounds;
			captureRect.Inflate(2, 2);
			if (!bounds.IntersectsWith(captureRect))
				return;

			// inflate the capture rect by 2

			Rectangle workingArea = Utilities.GetPrimaryScreen().WorkingArea;

			// Tries the working-area corners in the order upper-left, lower-left, upper-right,
			// lower-right, and the first one clear of the capture rectangle wins. For example,
			// with a 1920x1040 working area and a 158x158 form, lower-left is (0, 882). If every
			// corner overlaps, the form stays where it is.
			for (int i=0; i<4; i ++)
			{
				switch (i)
				{
					case 0:
					{
						// Try upper-left corner
						bounds.Location = workingArea.Location;
						break;
					}

					case 1:
					{
						// lower-left corner
						bounds.Location = new Point(workingArea.X, workingArea.Bottom - bounds.Height);
						break;
					}

					case 2:
					{
						// upper-right corner
						bounds.Location = new Point(workingArea.Right - bounds.Width, workingArea.Y);
						break;
					}

					case 3:
					{
						// lower-right corner
						bounds.Location = new Point(workingArea.Right - bounds.Width, workingArea.Bottom - bounds.Height);
						break;
					}
				}

				if (!bounds.IntersectsWith(captureRect))
				{
					this.Location = bounds.Location;
					EnsureScreenUnderneathUpdated();
					return;
				}
			}

			// If we get here, then there were no good spots
		}

		private void ImageCaptureDialog_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				// Abort the capture
				if (this.snapShot.IsCapturing)
					this.snapShot.EndCapture();
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.Close();
			}
		}

		private void captureTimer_Tick(object sender, System.EventArgs e)
		{
			if (this.snapShot == null)
				return;

			if (!this.snapShot.IsCapturing)
				return;

			// No button is held, so the release happened outside this form's handlers and the
			// capture is finished here.
			if (Control.MouseButtons == System.Windows.Forms.MouseButtons.None)
			{
				this.snapShot.EndCapture();
				this.Close();
			}

			// When no child control holds mouse capture, it is given to screenPictureBox, whose
			// MouseMove and MouseUp handlers drive the capture.
			bool isCaptured = false;
			foreach (System.Windows.Forms.Control ctrl in this.Controls)
				if (ctrl.Capture)
					isCaptured = true;

			if (isCaptured)
				return;

			Utilities.SetControlCapture(this.screenPictureBox, true);
		}
		private void ImageCaptureDialog_Load(object sender, System.EventArgs e)
		{
			// Centers the preview horizontally, and vertically in the space below the label. At
			// the constructor's 156x188 size with the label bottom at 36, x = (156-148)/2 = 4 and
			// top = 36 + (151-148)/2 = 37.
			int width = this.Width - this.imagePreview1.Width;
			width /= 2;
			int height = this.Height - this.labelDirections.Bottom - 1;
			int top   = this.labelDirections.Bottom + (height - this.imagePreview1.Height)/2;
			this.imagePreview1.Location = new System.Drawing.Point( width, top );
		}

		private void OnBeforeDrawScreenFrame(object sender, System.EventArgs e)
		{
			// The form moves out of the last captured rectangle before the frame is drawn.
			this.FindSafePosition(this.snapShot.LastImageRect);
		}
		public System.Drawing.Bitmap Image
		{
			get
			{
				return this.snapShot.Image;
			}
		}

		private void OnCapturedImageChanged(object sender, System.EventArgs e)
		{
			this.imagePreview1.Image = this.snapShot.Image;
		}

		private void ImageCaptureDialog_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The form has no border style, so an outset border is painted to outline it.
			ControlPaint.DrawBorder(e.Graphics, 
									this.DisplayRectangle,
									this.BackColor,
									ButtonBorderStyle.Outset);
		}

		private void OnBeforeImageCapture(object sender, BeforeImageCaptureEventArgs e)
		{
            // The form is moved out of the area about to be grabbed.
            this.FindSafePosition( e.RectangleToCapture );
		}
	}
}
