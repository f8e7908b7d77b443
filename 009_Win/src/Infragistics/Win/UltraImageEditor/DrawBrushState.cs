/*
 * Freehand brush state whose painting happens in ShowMousedOverPixel. Each call stamps a square or
 * circular brush, brushSize pixels wide and centered on the cursor, into the edit image. The left
 * button paints in the fore color and the right in the back color. With no button held the edit
 * image is reset first, so the stamp is only a hover preview in the fore color. Stamps accumulate
 * while a button is held, and the base MouseUp commits them on release unless Undo cancelled the
 * stroke.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraImageEditor
{
    internal class DrawBrushState : EditStateBase
    {
        #region Private Members/Constructor

        /// <summary>
        /// Width and height in virtual pixels. The stamp starts brushSize / 2 left of and above the
        /// cursor, so odd sizes center exactly on it.
        /// </summary>
        protected int brushSize = 5;
        protected BrushType brushType = BrushType.Circle;

        public DrawBrushState(UltraImageEditor owner) : base(owner) { }
        #endregion //Private Members/Constructor

        #region Protected Methods

        /// <summary>
        /// Virtual so derived states can map buttons differently. Any button other than exactly
        /// Left or Right gives None.
        /// </summary>
        protected virtual ImageEditColorType GetColorType(MouseButtons button)
        {
            if (button == MouseButtons.Left)
                return ImageEditColorType.ForeColor;
            else if (button == MouseButtons.Right)
                return ImageEditColorType.BackColor;
            else
                return ImageEditColorType.None;
        }

        #endregion //Protected Methods

        #region Base Class Method Overrides

        public override bool Undo()
        {
            if (!this.isCancelled)
            {
                // Only a stroke with a button still held can be cancelled; the dark outline is
                // cleared along with it.
                if (Control.MouseButtons != MouseButtons.None)
                {
                    this.owner.ResetEditImage();
                    this.owner.DarkRect = Rectangle.Empty;
                    this.isCancelled = true;

                    return true;
                }
            }

            return false;
        }

        public override void ShowMousedOverPixel(Point oldVirtualPosition, Point virtualPosition)
        {
            if (!this.isCancelled)
            {
                bool fireDuringImageEdit = false;
                // Defaults to Left so the hover preview uses the fore color.
                MouseButtons buttonUsed = MouseButtons.Left;

                if (Control.MouseButtons == MouseButtons.None)
                {
                    this.owner.ResetEditImage();
                }
                else
                {
                    buttonUsed = Control.MouseButtons;
                }

                this.owner.DarkRect = Rectangle.Empty;
                // With a button held, painting continues even off the blow-up; the hover preview
                // appears only over it.
                if (this.owner.IsMouseOverBlowUp || Control.MouseButtons != MouseButtons.None)
                {
                    fireDuringImageEdit = (Control.MouseButtons != MouseButtons.None);
                    // Top-left is the cursor minus half the size. Size 5 at (10, 10) gives (8, 8),
                    // covering 8 through 12.
                    this.owner.DrawBrushOnEditImage(this.GetColorType(buttonUsed), this.brushType,
                        new Point(virtualPosition.X - this.brushSize / 2, virtualPosition.Y - this.brushSize / 2), this.brushSize);

                    // Square brushes are also outlined with DarkRect; circles get no outline.
                    if (brushType == BrushType.Square)
                    {
                        this.owner.DarkRect = new Rectangle(virtualPosition.X - this.brushSize / 2, virtualPosition.Y - this.brushSize / 2,
                            this.brushSize, this.brushSize);
                    }
                }

                // Both the current and the previous footprint are repainted with one real pixel of
                // padding, so the old preview is erased on screen.
                RepaintVirtualRectangle(new Rectangle(virtualPosition.X - this.brushSize / 2, virtualPosition.Y - this.brushSize / 2,
                    this.brushSize, this.brushSize), true);

                RepaintVirtualRectangle(new Rectangle(oldVirtualPosition.X - this.brushSize / 2, oldVirtualPosition.Y - this.brushSize / 2,
                    this.brushSize, this.brushSize), true);

                if (fireDuringImageEdit)
                {
                    this.owner.FireDuringImageEdit();
                }
            }
        }

        public int BrushSize
        {
            get
            {
                return this.brushSize;
            }
            set
            {
                this.brushSize = value;
            }
        }

        public BrushType BrushType
        {
            get
            {
                return this.brushType;
            }
            set
            {
                this.brushType = value; 
            }
        }

        public override ImageEditMode EditMode
        {
            get { return ImageEditMode.DrawBrush; }
        }
        #endregion //Base Class Method Overrides
    }
}
