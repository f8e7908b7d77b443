/*
 * A borderless picker form whose trackbar selects an alpha level from 0 to 255, with a small label
 * beside it that previews the level. Each trackbar move goes through ProcessValueChanged, which
 * raises OnAlphaLevelChanged with the new level and then repaints the label. The label's painting
 * uses the static PaintAlphaPreview, which draws a highlighted box showing the number into an
 * off-screen bitmap and alpha-blends it onto the target surface. Handlers must be attached before
 * the trackbar moves, or no notification is sent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;

namespace Infragistics.Win.Design
{
	/// <summary>
	/// Summary description for AlphaLevelEditorForm.
	/// </summary>
	internal class AlphaLevelEditorForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the handlers added through OnAlphaLevelChanged; it stays null until one is added.
		/// </summary>
		private OnAlphaLevelChangedEventHandler ae = null;

		private System.Windows.Forms.TrackBar trackBar1;
		private System.Windows.Forms.Label lblPreviewDest;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		internal AlphaLevelEditorForm( int alphaLevel )
		{
			InitializeComponent();
			// The value must lie within the trackbar's 0 to 255 range, or TrackBar throws. Setting
			// it here can raise ValueChanged before any handler is attached.
			trackBar1.Value = alphaLevel;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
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
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.lblPreviewDest = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// trackBar1
			// 
			this.trackBar1.LargeChange = 16;
			this.trackBar1.Location = new System.Drawing.Point(60, 0);
			this.trackBar1.Maximum = 255;
			this.trackBar1.Name = "trackBar1";
			this.trackBar1.Size = new System.Drawing.Size(208, 45);
			this.trackBar1.TabIndex = 0;
			this.trackBar1.TickFrequency = 16;
			this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
			this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
			// 
			// lblPreviewDest
			// 
			this.lblPreviewDest.Name = "lblPreviewDest";
			this.lblPreviewDest.Size = new System.Drawing.Size(60, 37);
			this.lblPreviewDest.TabIndex = 1;
			this.lblPreviewDest.Paint += new System.Windows.Forms.PaintEventHandler(this.lblPreviewDest_Paint);
			// 
			// AlphaLevelEditorForm
			// 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(272, 37);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblPreviewDest,
																		  this.trackBar1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximumSize = new System.Drawing.Size(272, 37);
			this.Name = "AlphaLevelEditorForm";
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void trackBar1_Scroll(object sender, System.EventArgs e)
		{
			// A user drag raises both Scroll and ValueChanged, so handlers can be called twice for
			// one change.
			this.ProcessValueChanged();
		}

		private void trackBar1_ValueChanged(object sender, System.EventArgs e)
		{
			this.ProcessValueChanged();	
		}

		private void lblPreviewDest_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The clip rectangle becomes the paint area, and the highlighted inner box is inset by
			// 10 pixels.
			PaintAlphaPreview((short)this.trackBar1.Value, e.Graphics, e.ClipRectangle, 10);
		}

		private void ProcessValueChanged()
		{
			Debug.Assert(null != this.ae);
			if (null != this.ae)
			{
				Debug.Assert(0 <= this.trackBar1.Value && 255 >= this.trackBar1.Value);
				// The cast to short loses nothing because the trackbar never leaves 0 to 255.
				AlphaLevelChangedEventArgs e = new AlphaLevelChangedEventArgs((short)this.trackBar1.Value);
				this.ae(this, e);

				// Refresh repaints at once, so the preview matches the value just sent.
				this.lblPreviewDest.Refresh();
			}
		}

		/// <summary>
		/// Draws the preview for alphaLevel within rectToPaint and always outlines the inner box,
		/// even when the native steps fail.
		/// </summary>
		internal static void PaintAlphaPreview( short alphaLevel, Graphics graphics, 
			Rectangle rectToPaint, int innerRectDelta )
		{
			IntPtr hDestSrc = IntPtr.Zero;
			IntPtr hScreen = IntPtr.Zero;
			Graphics graphicsBitmap = null;
			IntPtr hbmp = IntPtr.Zero;
			IntPtr hOrigBmp = IntPtr.Zero;
			Rectangle rectInner, rectOuter = rectToPaint;
			rectInner = rectOuter;
			// A negative inflate shrinks every side, so a 60x37 area at (0,0) with a delta of 10
			// gives a 40x17 box at (10,10).
			rectInner.Inflate(-innerRectDelta, -innerRectDelta);

			try
			{
				SecurityPermission p = new 
					SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				p.Assert();

				// paint a rectangle with the control color
				graphics.FillRectangle(SystemBrushes.Control, rectOuter);

				hScreen = graphics.GetHdc();
				hDestSrc = NativeWindowMethods.CreateCompatibleDC(IntPtr.Zero); // the screen
				if (IntPtr.Zero != hDestSrc)
				{
					// The bitmap is made compatible with the target DC, not the memory DC, so its
					// format suits the blend.
					hbmp = NativeWindowMethods.CreateCompatibleBitmap(hScreen, 
						rectOuter.Width, rectOuter.Height);
					if (IntPtr.Zero != hbmp)
					{
						hOrigBmp = NativeWindowMethods.SelectObject(hDestSrc, hbmp);
						graphicsBitmap = Graphics.FromHdcInternal(hDestSrc);
						if (null != graphicsBitmap)
						{
							// paint a rectangle with a control colored background
							graphicsBitmap.FillRectangle(SystemBrushes.Control, rectOuter);
							// paint the color over the background
							graphicsBitmap.FillRectangle(SystemBrushes.Highlight, rectInner);
							Font font = new Font("Tahoma", 10.0f, FontStyle.Bold);

							// measure without wrapping
							SizeF szF = DrawUtility.MeasureString(
								graphicsBitmap, alphaLevel.ToString(), font);
							Size sz = szF.ToSize();

							DrawUtility.DrawString(graphicsBitmap, alphaLevel.ToString(), 
								font, SystemBrushes.HighlightText as SolidBrush, 
								(rectOuter.Width - sz.Width) / 2, (rectOuter.Height - sz.Height) / 2);
							graphicsBitmap.Flush();
							font.Dispose();
						}
					}
				}

				// The level goes into the third byte, so 128 becomes 0x00800000, and a level of 0
				// is sent as 0x00FF0000, the same value as level 255.
				int rgbBlendConstant = 0 != alphaLevel ? alphaLevel * 0x00010000 : 0x00FF0000;
				NativeWindowMethods.AlphaBlend(hScreen, 
					rectOuter.Left, rectOuter.Top, rectOuter.Width, rectOuter.Height, 
					hDestSrc, rectOuter.Left, rectOuter.Top, rectOuter.Width, rectOuter.Height, 
					rgbBlendConstant);
				SecurityPermission.RevertAssert();
			}
			finally
			{
				// The HDC has to be released before DrawRectangle, because a Graphics cannot draw
				// while its HDC is held.
				if (IntPtr.Zero != hScreen)
					Utilities.ReleaseGraphicsHdc(graphics, hScreen);

				// always paint the border
				graphics.DrawRectangle(SystemPens.WindowFrame, rectInner);

				if (null != graphicsBitmap)
				{
					graphicsBitmap.Dispose();
					graphicsBitmap = null;
				}

				if (IntPtr.Zero != hDestSrc)
				{
					// The original bitmap is selected back first, so neither the DC nor hbmp is
					// deleted while hbmp is still selected.
					if (IntPtr.Zero != hOrigBmp)
						NativeWindowMethods.SelectObject(hDestSrc, hOrigBmp);
					NativeWindowMethods.DeleteDC(hDestSrc);
					hDestSrc = IntPtr.Zero;
				}
				if (IntPtr.Zero != hbmp)
				{
					NativeWindowMethods.DeleteObject(hbmp);
					hbmp = IntPtr.Zero;
				}
			}
		}

		internal event OnAlphaLevelChangedEventHandler OnAlphaLevelChanged
		{
			// Synchronized locks the accessor, so concurrent adds and removes cannot lose a
			// handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				ae = (OnAlphaLevelChangedEventHandler)Delegate.Combine(ae, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				ae = (OnAlphaLevelChangedEventHandler)Delegate.Remove(ae, value);
			}
		}
		
		internal delegate void OnAlphaLevelChangedEventHandler(object sender, AlphaLevelChangedEventArgs e);

		/// <summary>
		/// Carries the chosen level, from 0 to 255, as a read-only short.
		/// </summary>
		internal class AlphaLevelChangedEventArgs : EventArgs
		{
			private short alphaLevel;

			internal AlphaLevelChangedEventArgs( short alphaLevel )
			{
                this.alphaLevel = alphaLevel;
			}

			internal short AlphaLevel
			{ 
				get { return this.alphaLevel; }
			}
		}
	}
}
