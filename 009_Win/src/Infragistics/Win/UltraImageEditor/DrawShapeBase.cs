/*
 * Shared drag-to-draw behavior for the rectangle and ellipse states. MouseDown records the anchor
 * and picks colors. MouseMove resets the edit image and calls the derived DrawShape for the
 * rectangle from the anchor to the cursor. MouseUp commits once all buttons are released.
 * shouldDrawShape marks a drag in progress, and isCancelled blocks further drawing after Undo or
 * an unexpected button until release. While idle, ShowMousedOverPixel draws a crosshair over the
 * hovered pixel, and pixelsWereReversed records that the crosshair is on screen so it can be
 * repainted away once a drag starts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraImageEditor
{
    internal abstract class DrawShapeBase : EditStateBase
    {
        #region Private Members

        /// <summary>
        /// True from an accepted press until release or Undo.
        /// </summary>
        private bool shouldDrawShape = false;
        private bool pixelsWereReversed = false;

        /// <summary>
        /// The latest position given to ShowMousedOverPixel. MouseMove repaints the box between the
        /// anchor and this point, so pixels left by a larger earlier shape are redrawn.
        /// </summary>
        private Point oldVirtualPosition;

        /// <summary>
        /// Primary color, used for outlines and single-color shapes. drawingColor2 is the other
        /// color, used as the fill by the fill-with-outline state.
        /// </summary>
        protected ImageEditColorType drawingColor;
        protected ImageEditColorType drawingColor2;

        #endregion //Private Members

        #region Constructor

        public DrawShapeBase(UltraImageEditor owner)
            : base(owner)
        {
        }

        #endregion //Constructor

        #region Protected Methods

        protected abstract void DrawShape(Point virtualPosition);

        #endregion //Protected Methods

        #region Base Class Method Overrides

        public override void MouseDown(Point virtualPosition)
        {
            if (this.owner.IsMouseOverBlowUp)
            {
                this.mouseDownPosition = virtualPosition;

                // Determine colors to use based on which mouse buttons are down
                if (Control.MouseButtons == MouseButtons.Left)
                {
                    // The left button draws in the fore color with the back color as second; the
                    // right button swaps them.
                    this.drawingColor = ImageEditColorType.ForeColor;
                    this.drawingColor2 = ImageEditColorType.BackColor;
                }
                else if (Control.MouseButtons == MouseButtons.Right)
                {
                    this.drawingColor = ImageEditColorType.BackColor;
                    this.drawingColor2 = ImageEditColorType.ForeColor;
                }
                else if (Control.MouseButtons != MouseButtons.None)
                {
                    // Any other mouse button presses should cancel operation
                    this.mouseDownPosition = Point.Empty;
                    this.isCancelled = true;

                    // Clear out edit image
                    this.owner.ResetEditImage();
                    this.owner.RepaintMagView();

                    return;
                }

                // Drawing at the press point shows a 1x1 shape right away.
                this.shouldDrawShape = true;
                this.DrawShape(virtualPosition);

                // Only the pressed pixel needs repainting, since the shape is 1x1.
                RepaintVirtualRectangle(new Rectangle(virtualPosition, new Size(1, 1)), false);
                this.owner.FireDuringImageEdit();
            }
        }

        public override void MouseMove(Point virtualPosition)
        {
            // If mouse moves after this has been cancelled, don't do anything!!
            if (!isCancelled)
            {
                if (this.shouldDrawShape)
                {
                    this.owner.ResetEditImage();
                    this.DrawShape(virtualPosition);

                    // Repaints the bounding box of the new shape and of the box at the stored
                    // previous position; the +1 makes right and bottom edges inclusive. Example:
                    // anchor (5, 8) and cursor (2, 10) give FromLTRB(2, 8, 6, 11).
                    RepaintVirtualRectangle(Rectangle.FromLTRB(Math.Min(this.mouseDownPosition.X, virtualPosition.X),
                                                                Math.Min(this.mouseDownPosition.Y, virtualPosition.Y),
                                                                Math.Max(this.mouseDownPosition.X + 1, virtualPosition.X + 1),
                                                                Math.Max(this.mouseDownPosition.Y + 1, virtualPosition.Y + 1)), false);

                    RepaintVirtualRectangle(Rectangle.FromLTRB(Math.Min(this.mouseDownPosition.X, this.oldVirtualPosition.X),
                                                                Math.Min(this.mouseDownPosition.Y, this.oldVirtualPosition.Y),
                                                                Math.Max(this.mouseDownPosition.X + 1, this.oldVirtualPosition.X + 1),
                                                                Math.Max(this.mouseDownPosition.Y + 1, this.oldVirtualPosition.Y + 1)), false);

                    this.owner.FireDuringImageEdit();
                }
            }
        }

        public override void MouseUp(Point virtualPosition)
        {
            // Nothing happens until all buttons are up.
            if (Control.MouseButtons == MouseButtons.None)
            {
                if (!isCancelled)
                {
                    if (this.shouldDrawShape)
                    {
                        // A press off the blow-up never sets shouldDrawShape, so no commit follows
                        // it.
                        this.owner.CommitChanges();
                    }
                }

                // Both flags are cleared on full release so the next press starts fresh.
                this.shouldDrawShape = false;
                this.isCancelled = false;
            }
        }

        public override bool Undo()
        {
            // Undo only works mid-drag, before release.
            if (!isCancelled)
            {
                if (this.shouldDrawShape)
                {
                    // Clear out edit image
                    this.owner.ResetEditImage();
                    this.shouldDrawShape = false;
                    this.isCancelled = true;
                    return true;
                }
            }

            return false;
        }

        public override void ShowMousedOverPixel(Point oldVirtualPosition, Point virtualPosition)
        {
            this.oldVirtualPosition = virtualPosition;
            // The crosshair is drawn only while idle.
            if (!isCancelled && Control.MouseButtons == MouseButtons.None)
            {
                ReversePixelsInLine(oldVirtualPosition, virtualPosition);
                this.pixelsWereReversed = true;
            }
            else if (this.pixelsWereReversed)
            {
                this.pixelsWereReversed = false;
                // Once, when a drag begins, repaints the full column and row through the last
                // position to remove the crosshair.
                RepaintVirtualRectangle(Rectangle.FromLTRB(oldVirtualPosition.X, 0, oldVirtualPosition.X + 1, this.owner.EditImage.GetLength(1)), false);
                RepaintVirtualRectangle(Rectangle.FromLTRB(0, oldVirtualPosition.Y, this.owner.EditImage.GetLength(0), oldVirtualPosition.Y + 1), false);
            }
        }

        #endregion //Base Class Method Overrides
    }
}
