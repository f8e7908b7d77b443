/*
 * Base class for the editor's mouse-driven tools. The owner forwards key and mouse events with
 * positions in virtual image pixels, and each state previews its work in the owner's edit image
 * and asks the owner to commit. isCancelled is the shared flag through which Escape or Undo
 * abandons a gesture. The default MouseUp commits on full release unless that flag is set, and
 * then clears it. The repaint helpers map virtual rectangles to real pixels in the magnified view
 * and force an immediate paint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.Win.UltraImageEditor
{
    internal abstract class EditStateBase
    {
        #region Instance Members

        /// <summary>
        /// Set when a gesture is abandoned; cleared on the release that ends it.
        /// </summary>
        protected bool isCancelled = false;
        /// <summary>
        /// Anchor of the current gesture, in virtual pixels.
        /// </summary>
        protected Point mouseDownPosition;
        protected UltraImageEditor owner;

        #endregion //Instance Members

        #region Public Constructor

        public EditStateBase(UltraImageEditor owner)
        {
            this.owner = owner;
        }

        #endregion //Public Constructor

        #region Virtual Methods

        public virtual void AfterEditInfoApplied(EditInfo ei)
        {
        }

        public virtual void BeforeEditInfoApplied()
        {
        }

        public virtual void KeyDown(KeyEventArgs e)
        {
            // The order is: reset the edit image, let the state cancel, then refresh the cursor.
            if (e.KeyData == Keys.Escape)
            {
                this.owner.ResetEditImage();
                this.EscapeKeyPressed();
                this.owner.UpdateCursor();
            }
        }

        public virtual void KeyUp(KeyEventArgs e)
        {
        }

        public virtual void MouseDown(Point virtualPosition)
        {
        }

        public virtual void MouseMove(Point virtualPosition)
        {
        }

        public virtual void MouseUp(Point virtualPosition)
        {
            // Runs only when all buttons are up.
            if (Control.MouseButtons == MouseButtons.None)
            {
                if (!isCancelled)
                {
                    this.owner.CommitChanges();
                }

                isCancelled = false;
            }
        }

        public virtual void PopulateEditInfo(EditInfo ei)
        {
            // The base version marks every record as changing state.
            ei.ChangeState = true;
        }

        public virtual void ShowMousedOverPixel(Point oldVirtualPosition, Point virtualPosition)
        {
        }

        #endregion //Virtual Methods

        #region Protected Methods

        protected virtual void EscapeKeyPressed()
        {
            // Escape cancels only mid-gesture, while a button is held.
            if (Control.MouseButtons != MouseButtons.None)
            {
                this.isCancelled = true;

                this.owner.ResetEditImage();
                this.owner.RepaintMagView();
                this.owner.FireDuringImageEdit();
            }
        }

        protected void RepaintRealRectangle(Rectangle r)
        {
            // Invalidate followed by Update paints right away instead of waiting for the next
            // paint message.
            this.owner.PMagView.Invalidate(r);
            this.owner.PMagView.Update();
        }

        protected void RepaintVirtualRectangle(Rectangle r, bool padEdges)
        {
            // Padding grows the real rectangle by one pixel on every side.
            int n = (padEdges == true) ? 1 : 0;

            RepaintRealRectangle(Rectangle.FromLTRB(this.owner.GetRealXPixel(r.Left) - n, this.owner.GetRealYPixel(r.Top) - n,
                                     this.owner.GetRealXPixel(r.Right) + n, this.owner.GetRealYPixel(r.Bottom) + n));
        }

        protected void RepaintVirtualRectangleOutline(Rectangle r)
        {
            // Four 1-pixel strips: the full left and right columns, then the top and bottom rows
            // without their corners. Example: r = (0, 0, 4, 3) gives columns x 0 and 3, plus rows
            // x 1 to 2 at y 0 and 2.
            RepaintVirtualRectangle(Rectangle.FromLTRB(r.Left, r.Top, r.Left + 1, r.Bottom), false);
            RepaintVirtualRectangle(Rectangle.FromLTRB(r.Right - 1, r.Top, r.Right, r.Bottom), false);
            RepaintVirtualRectangle(Rectangle.FromLTRB(r.Left + 1, r.Top, r.Right - 1, r.Top + 1), false);
            RepaintVirtualRectangle(Rectangle.FromLTRB(r.Left + 1, r.Bottom - 1, r.Right - 1, r.Bottom), false);
        }

        protected void ReversePixelsInLine(Point oldVirtualPosition, Point virtualPosition)
        {
            if (this.owner.IsMouseOverBlowUp)
            {
                for (int x = 0; x < this.owner.ReversePixel.GetLength(0); x++)
                {
                    for (int y = 0; y < this.owner.ReversePixel.GetLength(1); y++)
                    {
                        // XOR marks the row and column through the cursor but not the cursor pixel
                        // itself. At (3, 4), the pixels (3, 0) and (0, 4) are true and (3, 4) is
                        // false.
                        this.owner.ReversePixel[x, y] = ((x == virtualPosition.X) ^ (y == virtualPosition.Y));
                    }
                }
            }

            // Repaints the full-height column band between the old and new X and the full-width
            // row band between the old and new Y. This erases the old crosshair and shows the new
            // one.
            RepaintVirtualRectangle(Rectangle.FromLTRB(Math.Min(virtualPosition.X, oldVirtualPosition.X), 0,
                                         Math.Max(virtualPosition.X, oldVirtualPosition.X) + 1, this.owner.EditImage.GetLength(1)), false);
            RepaintVirtualRectangle(Rectangle.FromLTRB(0, Math.Min(virtualPosition.Y, oldVirtualPosition.Y),
                                         this.owner.EditImage.GetLength(0), Math.Max(virtualPosition.Y, oldVirtualPosition.Y) + 1), false);
        }

        #endregion //Protected Methods

        #region Public Methods/Properites

        /// <summary>
        /// Arrow unless a state overrides it.
        /// </summary>
        public virtual Cursor Cursor 
        {
            get
            {
                return Cursors.Arrow;
            }
        }

        public abstract ImageEditMode EditMode { get; }

        /// <summary>
        /// Returns true when an in-progress gesture was discarded.
        /// </summary>
        public abstract bool Undo();

        #endregion //Public Methods/Properites
    }
}
