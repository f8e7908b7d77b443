/*
 * Draws a cubic Bezier curve in three steps. First the user drags a straight line between the two
 * end points; after release, moving places the first control point and a click fixes it; then
 * moving places the second control point and the release commits. MouseUp advances currentStage
 * from NotStarted through DrawLine, PickBezierPoint1 and PickBezierPoint2, then back to
 * NotStarted, while MouseDown starts the first stage. On each mouse event, DrawArc redraws the
 * preview for the current stage from a reset edit image. The button that starts the line fixes the
 * color, and pressing the other button in a later stage cancels. Escape and Undo both return the
 * state to NotStarted.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraImageEditor
{
    internal class DrawArcState : EditStateBase
    {
        #region Private Members/Constructor

        private enum ArcStage
        {
            NotStarted,
            DrawLine,
            PickBezierPoint1,
            PickBezierPoint2
        }

        /// <summary>
        /// Set during DrawLine from the button held; later stages compare against it.
        /// </summary>
        private ImageEditColorType drawingColor;

        private ArcStage currentStage = ArcStage.NotStarted;

        /// <summary>
        /// The second end point, taken at the release that ends the line drag.
        /// </summary>
        private Point arcEndPoint;

        /// <summary>
        /// The control point fixed at the release that ends PickBezierPoint1.
        /// </summary>
        private Point bezierControlPointOne;


        public DrawArcState(UltraImageEditor owner)
            : base(owner)
        {
        }

        #endregion //Private Members/Constructor

        #region Private Methods

        private void DrawArc(Point currentMousePosition)
        {
            // Nothing is previewed before the first press.
            if (this.currentStage != ArcStage.NotStarted)
            {
                this.owner.ResetEditImage();

                if (this.currentStage == ArcStage.DrawLine)
                {
                    // When no button is held the color stays as it was.
                    if (Control.MouseButtons == MouseButtons.Left)
                    {
                        this.drawingColor = ImageEditColorType.ForeColor;
                    }
                    else if (Control.MouseButtons == MouseButtons.Right)
                    {
                        this.drawingColor = ImageEditColorType.BackColor;
                    }
                }
                else
                {
                    // In later stages the mouse usually has no button held, which passes both
                    // tests. Only the opposite button cancels.
                    if (Control.MouseButtons == MouseButtons.Left && this.drawingColor != ImageEditColorType.ForeColor)
                    {
                        this.isCancelled = true;
                        return;
                    }
                    else if (Control.MouseButtons == MouseButtons.Right && this.drawingColor != ImageEditColorType.BackColor)
                    {
                        this.isCancelled = true;
                        return;
                    }
                }

                if (this.currentStage == ArcStage.DrawLine)
                {
                    // A press without movement draws one pixel instead of a zero-length line.
                    if (this.mouseDownPosition == currentMousePosition)
                    {
                        // Just draw a pixel... can't draw 0 length line!!
                        this.owner.EditImage[currentMousePosition.X, currentMousePosition.Y] =
                            this.owner.DrawingForeColor.ToArgb();
                    }
                    else
                    {
                        this.owner.DrawLineOnEditImage(this.drawingColor, this.mouseDownPosition, currentMousePosition);
                    }
                }
                else if (this.currentStage == ArcStage.PickBezierPoint1)
                {
                    // Both control points follow the cursor until the first one is fixed.
                    this.owner.DrawBezierOnEditImage(this.drawingColor, this.mouseDownPosition,
                        currentMousePosition, currentMousePosition, this.arcEndPoint);
                }
                else
                {
                    // The first control point is fixed; the second follows the cursor.
                    this.owner.DrawBezierOnEditImage(this.drawingColor, this.mouseDownPosition,
                        this.bezierControlPointOne, currentMousePosition, this.arcEndPoint);
                }

                this.owner.RepaintMagView();
                this.owner.FireDuringImageEdit();
            }
        }

        #endregion //Private Methods

        #region Protected Methods

        /// <summary>
        /// The base version cancels only while a button is held. Here Escape cancels at any stage,
        /// because the later stages run with no button down, and it drops back to NotStarted.
        /// </summary>
        protected override void EscapeKeyPressed()
        {
            this.isCancelled = true;

            this.owner.ResetEditImage();
            this.owner.RepaintMagView();
            this.owner.FireDuringImageEdit();
            this.currentStage = ArcStage.NotStarted;
        }

        #endregion //Protected Methods

        #region Public Methods

        /// <summary>
        /// True from the first press until commit, Escape or Undo.
        /// </summary>
        public bool IsDrawing()
        {
            return (this.currentStage != ArcStage.NotStarted);
        }
        public void Reset()
        {
            this.currentStage = ArcStage.NotStarted;
        }
        #endregion //Public Methods

        #region Base Class Method Overrides

        public override void MouseDown(Point virtualPosition)
        {
            if (!this.isCancelled)
            {
                if (this.owner.IsMouseOverBlowUp)
                {
                    // Only the first press sets the start point. Presses in later stages only
                    // redraw and check the button.
                    if (this.currentStage == ArcStage.NotStarted)
                    {
                        this.mouseDownPosition = virtualPosition;
                        this.currentStage = ArcStage.DrawLine;
                    }

                    DrawArc(virtualPosition);
                }
            }
        }

        public override void MouseMove(Point virtualPosition)
        {
            if (!this.isCancelled)
            {
                DrawArc(virtualPosition);
            }
        }

        public override void MouseUp(Point virtualPosition)
        {
            // A cancelled gesture consumes one release, which clears the flag without advancing
            // the stage.
            if (!this.isCancelled)
            {
                switch (this.currentStage)
                {
                    case ArcStage.DrawLine:
                        // The following stages are driven by moves with no button held, so capture
                        // is set on the owner before the stage advances.
                        Utilities.SetControlCapture(this.owner, true);
                        this.arcEndPoint = virtualPosition;
                        this.currentStage = ArcStage.PickBezierPoint1;
                        break;
                    case ArcStage.PickBezierPoint1:
                        Utilities.SetControlCapture(this.owner, true);
                        this.bezierControlPointOne = virtualPosition;
                        this.currentStage = ArcStage.PickBezierPoint2;
                        break;
                    case ArcStage.PickBezierPoint2:
                        // Clears the points and returns to NotStarted before committing.
                        this.mouseDownPosition = this.arcEndPoint = this.bezierControlPointOne = Point.Empty;
                        this.currentStage = ArcStage.NotStarted;
                        this.owner.CommitChanges();
                        break;
                }
            }
            else
            {
                this.isCancelled = false;
            }
        }

        /// <summary>
        /// Discards an arc at any stage; returns false when none was started.
        /// </summary>
        public override bool Undo()
        {
            if (this.currentStage != ArcStage.NotStarted)
            {
                this.owner.ResetEditImage();
                this.currentStage = ArcStage.NotStarted;
                return true;
            }

            return false;
        }

        public override void ShowMousedOverPixel(Point oldVirtualPosition, Point virtualPosition)
        {
            // The crosshair shows only before the arc starts; after that the curve preview fills
            // the view.
            if (this.currentStage == ArcStage.NotStarted)
            {
                ReversePixelsInLine(oldVirtualPosition, virtualPosition);
            }
        }

        public override ImageEditMode EditMode
        {
            get { return ImageEditMode.DrawArc; }
        }

        #endregion //Base Class Method Overrides
    }
}
