/*
 * Spray-paint state that scatters pixels of one color inside an ellipse around the cursor.
 * MouseDown picks the spray color from the button pressed, and the painting itself happens in
 * ShowMousedOverPixel. With a button held, each call adds more random pixels to the edit image and
 * raises the during-edit event. With no button held, the edit image is reset and a one-frame
 * preview is drawn in the fore color. The base MouseUp commits on full release unless Undo or an
 * unexpected button cancelled the spray.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace Infragistics.Win.UltraImageEditor
{
    internal class DrawAirbrushState : EditStateBase
    {
        #region Private Members

        private Cursor airbrushCursor;
        /// <summary>
        /// Side length, in virtual pixels, of the square the spray ellipse fits into; set to 7 in
        /// the constructor.
        /// </summary>
        private int airbrushSize;
        /// <summary>
        /// ARGB value chosen at MouseDown, used only while a button is held.
        /// </summary>
        private int drawingColor;

        #endregion //Private Members

        #region Constructor

        public DrawAirbrushState(UltraImageEditor owner)
            : base(owner)
        {
            Type t = typeof(UltraControlBase);
            Stream s = t.Module.Assembly.GetManifestResourceStream(t, "UltraImageEditor.Cursors.Airbrush.cur");
            airbrushCursor = new Cursor(s);
            s.Close();

            airbrushSize = 7;
        }

        #endregion //Constructor

        #region Public Methods

        public void Dispose()
        {
            airbrushCursor.Dispose();
        }

        #endregion //Public Methods

        #region Private Methods

        private void DrawAirBrush(Point virtualPosition)
        {
            Random rand = new Random();

            // A square centered on the cursor. With size 7 at (10, 10) it is (7, 7, 7, 7),
            // covering x and y from 7 through 13.
            Rectangle r = new Rectangle(virtualPosition.X - this.airbrushSize / 2, virtualPosition.Y - this.airbrushSize / 2,
                                this.airbrushSize, this.airbrushSize);

            // Clips the loop to the image: GetLength(0) bounds x and GetLength(1) bounds y. The
            // loop starts clamp left and top at 0.
            int right = Math.Min(this.owner.EditImage.GetLength(0), r.Right);
            int bottom = Math.Min(this.owner.EditImage.GetLength(1), r.Bottom);

            // Squared semi-axes of the ellipse inscribed in r; for size 7 both are 3.5 squared,
            // which is 12.25, and the center is 10.5 at (10, 10).
            double fAHalf = Math.Pow(r.Width / 2.0, 2);
            double fBHalf = Math.Pow(r.Height / 2.0, 2);
            double fCenterX = r.X + r.Width / 2.0;
            double fCenterY = r.Y + r.Height / 2.0;
            double fFactor = 1;

            for (int x = Math.Max(0, r.Left); x < right; x++)
            {
                for (int y = Math.Max(0, r.Top); y < bottom; y++)
                {
                    int iPotential = 0;
                    // The four tests check each corner of the pixel against the ellipse equation.
                    // Example with size 7 centered at 10.5: pixel (8, 8) has corner (8, 8) at
                    // 1.02, which is outside, but its other three corners are inside, giving 3.
                    // Pixel (7, 7) gets 0.
                    if (Math.Pow(x - fCenterX, 2) / fAHalf + Math.Pow(y - fCenterY, 2) / fBHalf < fFactor) iPotential++;
                    if (Math.Pow(x + 1 - fCenterX, 2) / fAHalf + Math.Pow(y - fCenterY, 2) / fBHalf < fFactor) iPotential++;
                    if (Math.Pow(x - fCenterX, 2) / fAHalf + Math.Pow(y + 1 - fCenterY, 2) / fBHalf < fFactor) iPotential++;
                    if (Math.Pow(x + 1 - fCenterX, 2) / fAHalf + Math.Pow(y + 1 - fCenterY, 2) / fBHalf < fFactor) iPotential++;

                    // A pixel with at least two corners inside is a candidate, and each candidate
                    // is painted with a chance of roughly one in four, which gives the sparse
                    // spray.
                    if (iPotential > 1 && rand.Next(100) <= 25)
                    {
                        // The hover preview, with no button held, uses the current fore color
                        // rather than the color picked at the last press.
                        this.owner.EditImage[x, y] =
                            (Control.MouseButtons != MouseButtons.None) ?
                                    this.drawingColor : this.owner.DrawingForeColor.ToArgb();
                    }
                }
            }

            // Repaints only the square the spray could have touched.
            this.RepaintVirtualRectangle(r, false);
        }

        #endregion //Private Methods

        #region Base Class Method Overrides

        public override void MouseDown(Point virtualPosition)
        {
            // Presses off the blow-up are ignored, so no color is picked and the edit image is not
            // reset.
            if (this.owner.IsMouseOverBlowUp)
            {
                if (Control.MouseButtons == MouseButtons.Left)
                {
                    this.drawingColor = this.owner.DrawingForeColor.ToArgb();
                }
                else if (Control.MouseButtons == MouseButtons.Right)
                {
                    this.drawingColor = this.owner.DrawingBackColor.ToArgb();
                }
                else if (Control.MouseButtons != MouseButtons.None)
                {
                    // Any other button or combination cancels the spray before anything is
                    // painted.
                    this.isCancelled = true;
                    return;
                }

                // Starts the stroke from a reset edit image, which removes the hover preview.
                this.owner.ResetEditImage();
            }
        }

        public override void MouseMove(Point virtualPosition)
        {
            // If we're not supposed to cancel the operation and the mouse isn't down...
            if (!isCancelled && Control.MouseButtons == MouseButtons.None)
            {
                this.owner.ResetEditImage();
            }
        }

        public override bool Undo()
        {
            if (!isCancelled)
            {
                // Only a spray still in progress, with a button held, is discarded. Otherwise
                // there is nothing uncommitted and false is returned.
                if (Control.MouseButtons != MouseButtons.None)
                {
                    // Clear out edit image
                    this.owner.ResetEditImage();
                    this.isCancelled = true;
                    return true;
                }
            }

            return false;
        }

        public override void ShowMousedOverPixel(Point oldVirtualPosition, Point virtualPosition)
        {
            bool fireDuringImageEdit = false;

            if (!isCancelled)
            {
                // With no button held, the previous preview is cleared before the new one is
                // drawn, so previews do not pile up. With a button held the reset is skipped, so
                // spray accumulates.
                if (Control.MouseButtons == MouseButtons.None)
                {
                    this.owner.ResetEditImage();
                }

                // While a button is held, spraying continues even after the cursor leaves the
                // blow-up.
                if (Control.MouseButtons != MouseButtons.None || this.owner.IsMouseOverBlowUp)
                {
                    this.DrawAirBrush(virtualPosition);
                    fireDuringImageEdit = (Control.MouseButtons != MouseButtons.None);
                }
            }
            else
            {
                this.owner.ResetEditImage();
            }

            // Repaints the square at the previous position so the old preview is erased on screen.
            // DrawAirBrush already repainted the new square.
            this.RepaintVirtualRectangle(new Rectangle(oldVirtualPosition.X - this.airbrushSize / 2,
                            oldVirtualPosition.Y - this.airbrushSize / 2, this.airbrushSize, this.airbrushSize), false);

            if (fireDuringImageEdit)
            {
                this.owner.FireDuringImageEdit();
            }
        }

        public override Cursor Cursor
        {
            get
            {
                return airbrushCursor;
            }
        }

        public override ImageEditMode EditMode
        {
            get { return ImageEditMode.DrawAirbrush; }
        }
        #endregion //Base Class Method Overrides
    }
}
