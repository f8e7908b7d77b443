/*
 * Draws and lays out the strip above the ribbon caption that hosts the quick access toolbar. In
 * every style except Scenic it gives the element a custom shape: GetBorderPath and GetCurvedRegion
 * trace the same outline from ToolbarAreaRect, with a wide left curve when the fluent application
 * menu is visible, a small chamfered corner when it is not, and a rounded right end. Region clips
 * to that outline plus thin strips above and below, and DrawBorders paints those strips as fading
 * highlight lines. Scenic style instead uses the base drawing and a translucent capsule overlay.
 * PositionChildElements keeps one ToolbarUIElement sized to RectInsideBorders.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// For internal use only.
    /// </summary>
    public class QatTopAreaUIElement : UIElement
    {
        #region Private Vars

        /// <summary>
        /// Horizontal inset reserved for the application menu's left curve; it also widens the back
        /// color area and the top highlight strip.
        /// </summary>
        private const int angleCurveLength = 12;
        private const int xIncrement = 1;

        /// <summary>
        /// Extra width added only to the one-pixel bottom strip in Region.
        /// </summary>
        private const int angleCurveGap = 5;

        /// <summary>
        /// Height of the strip above the element that Region adds so the two top highlight lines
        /// drawn by DrawBorders are not clipped.
        /// </summary>
        private const int angleCurveExtention = 2;

        private const int borderOffset = 2;

        /// <summary>
        /// Width of the rounded right end, trimmed from ToolbarAreaRect and added back when
        /// painting the background.
        /// </summary>
        private const int rightCurveWidth = 9;

        #endregion // Private Vars

        #region Constructor

        /// <summary>
        /// Created by the caption area element, which becomes this element's parent.
        /// </summary>
        internal QatTopAreaUIElement(RibbonCaptionAreaUIElement parent) : base(parent)
        {
        }

        #endregion Constructor

        #region Private Properties

        /// <summary>
        /// Looked up through the element context on every access; the cast yields null when no
        /// Ribbon is in the context.
        /// </summary>
        private Ribbon Ribbon
        {
            get
            {
                return this.GetContext(typeof(Ribbon)) as Ribbon;
            }
        }

        /// <summary>
        /// Rectangle used for the curved outline. Example: Rect (0,0,100,30) in Office2007 style
        /// with the application menu visible becomes width 91, then X 12 and width 79, then Y 2 and
        /// height 27, giving (12,2,79,27).
        /// </summary>
        private Rectangle ToolbarAreaRect
        {
            get
            {
                Rectangle rect = this.Rect;

                // This ensures that the toolbar area is only as wide as the caption.
                if (this.Ribbon.Style == RibbonStyle.Office2007)
                    rect.Width -= rightCurveWidth;

                // We have to inset the rect for the application menu.
                if (this.Ribbon.IsFluentApplicationMenuVisible)
                {
                    rect.X += angleCurveLength;
                    rect.Width -= angleCurveLength;
                }

                if (this.Ribbon.Style == RibbonStyle.Office2007)
                {
                    rect.Y += borderOffset;
                    rect.Height -= borderOffset + 1;
                }

                return rect;
            }
        }

        #endregion // Private Properties

        #region Private Methods

        /// <summary>
        /// Builds the open outline that DrawBorders strokes. Consecutive AddLine calls join into
        /// one figure in traversal order: the top edge right to left, the left side, the bottom
        /// edge left to right. The curve paths are appended as separate figures because connect is
        /// false.
        /// </summary>
        internal static System.Drawing.Drawing2D.GraphicsPath GetBorderPath(Rectangle rect, bool isApplicationMenuVisible)
        {
            GraphicsPath borderPath = new GraphicsPath();

            // Draw a line above caption area that extends to the width of the toolbar area.
            borderPath.AddLine(new Point(rect.Right, rect.Top), new Point(rect.Left, rect.Top));

            // If Application menu is visible, we should draw a single curve.
            if (isApplicationMenuVisible)
            {
                borderPath.AddPath(GetLeftCurvePath(rect, true), false);
            }
            // If application menu is not visible, we have to move upwards to draw the left side.
            else
            {
                // Without the application menu the left side is a one-pixel diagonal at each
                // corner joined by a vertical edge, matching the pixels GetCurvedRegion removes.
                borderPath.AddLine(new Point(rect.Left + 1, rect.Top + 1), new Point(rect.Left, rect.Top + 2));
                borderPath.AddLine(new Point(rect.Left, rect.Top + 1), new Point(rect.Left, rect.Bottom - 3));
                borderPath.AddLine(new Point(rect.Left, rect.Bottom - 3), new Point(rect.Left + 1, rect.Bottom - 2));
            }

            // Draw a line that extends to the width of the caption.
            borderPath.AddLine(new Point(rect.Left, rect.Bottom - 1), new Point(rect.Right, rect.Bottom - 1));

            // Draw the right curve.
            borderPath.AddPath(GetRightCurvePath(rect, true), false);

            return borderPath;
        }

        /// <summary>
        /// Fill counterpart of GetBorderPath, used by Region; the caller owns the returned Region.
        /// It starts from the whole rectangle, then adds or removes pixels at the left and always
        /// adds the right curve beyond rect.Right.
        /// </summary>
        internal static Region GetCurvedRegion(Rectangle rect, bool isApplicationMenuVisible)
        {
            Region region = new Region(rect);

            // If the application menu is visible, we use a path that represents just the left curve.
            if (isApplicationMenuVisible)
            {
                GraphicsPath path = GetLeftCurvePath(rect, false);
                region.Union(path);
                path.Dispose();
            }
            // If application menu is not visible, we use the region technique to cut out the left corner.
            else
            {
                // These four rectangles lie inside the region, so Xor removes them. Each left
                // corner loses a two-pixel run on the outer row and one pixel on the next row,
                // which gives a chamfer.
                region.Xor(new Rectangle(new Point(rect.Left, rect.Top), new Size(2, 1)));
                region.Xor(new Rectangle(new Point(rect.Left, rect.Top + 1), new Size(1, 1)));

                region.Xor(new Rectangle(new Point(rect.Left, rect.Bottom - 1), new Size(2, 1)));
                region.Xor(new Rectangle(new Point(rect.Left, rect.Bottom - 2), new Size(1, 1)));
            }

            // In both cases, we should draw the curved edge on the right.
            GraphicsPath rightPath = GetRightCurvePath(rect, false);
            region.Union(rightPath);
            rightPath.Dispose();

            return region;
        }

        /// <summary>
        /// Traces twelve points, one per pixel column from rect.Left - 11 to rect.Left, on a circle
        /// of radius 25 centred at (Left - 25, Top + 21). Example: at x = Left - 11 the horizontal
        /// distance is 14, sqrt(625 - 196) truncates to 20, so y = Top + 1. At x = Left the
        /// distance is 25, so y = Top + 21. The curve therefore falls from near the top to Top + 21
        /// where it meets the rectangle.
        /// </summary>
        private static GraphicsPath GetLeftCurvePath(Rectangle rect, bool isBorderPath)
        {
            int curveLength = 12;
            int curveHeight = 21;
            int curveRadius = 25;
            int curveRadius2 = (int)Math.Pow(curveRadius, 2);

            // Define centerPoint from which the radius is calculated.
            Point centerPoint = new Point(rect.Left - curveRadius, rect.Top + curveHeight);

            Point[] points = new Point[curveLength];
            byte[] pointsTypes = new byte[curveLength];

            // Set first point of curved region.
            int xStart = rect.Left + 1 - curveLength;
            for (int i = 0; i < points.Length; i++)
            {
                int x;
                if (i == 0)
                    x = xStart;
                else
                    x = 1 + points[i - 1].X;

                int y = centerPoint.Y - (int)Math.Sqrt(curveRadius2 - Math.Pow((x - centerPoint.X), 2));

                // Keeps the curve from rising above the rectangle's top edge.
                if (y < rect.Top)
                    y = rect.Top;

                points[i] = new Point(x, y);
                // Point type 0 starts the figure and 1 draws a line to the point, so the points
                // form one connected polyline.
                pointsTypes[i] = (i == 0 ? (byte)0 : (byte)1);
            }

            // For the filled region, columns whose y jumps by more than one pixel get extra points
            // at the same x. This keeps the fill from showing steep stair steps.
            if (!isBorderPath)
            {
                List<Point> finalPoints = new List<Point>();
                for (int i = 0; i < points.Length; i++)
                {
                    finalPoints.Add(points[i]);
                    if (i != points.Length - 1)
                    {
                        int gap = points[i + 1].Y - points[i].Y;
                        if (gap > 1)
                        {
                            // gap / 2 is integer division, so a gap of 9 gives 4 and adds points
                            // at +1 to +3. Gaps of 2 to 4 add only the point at +1.
                            int len = gap > 4 ? (int)Math.Round((double)(gap / 2)) : 2;
                            for (int j = 1; j < len; j++)
                                finalPoints.Add(new Point(points[i].X, points[i].Y + j));
                        }
                    }
                }

                byte[] pointTypes = new byte[finalPoints.Count];
                pointTypes[0] = 0;
                for (int i = 1; i < pointTypes.Length; i++)
                    pointTypes[i] = 1;

                points = finalPoints.ToArray();
                pointsTypes = pointTypes;
            }

            // Add the left edge of the rectangle to create a closed loop.
            Point[] rectPts = new Point[] { new Point(rect.Left, rect.Top),
                                            new Point(rect.Left - curveLength, rect.Top) };
            byte[] rectPtTypes = new byte[2];
            rectPtTypes[1] = 1;

            GraphicsPath leftCurvePath = new GraphicsPath(rectPts, rectPtTypes);
            leftCurvePath.AddPath(new GraphicsPath(points, pointsTypes), true);
            return leftCurvePath;
        }

        /// <summary>
        /// Traces the top quarter of a circle of radius 8 centred at (Right, Top + 8), one pixel
        /// column at a time. curveRadius holds the radius squared (64). With rounding, the nine
        /// points from Right to Right + 8 have y offsets 0,0,0,1,1,2,3,4,8. It then mirrors them to
        /// build the bottom corner.
        /// </summary>
        private static GraphicsPath GetRightCurvePath(Rectangle rect, bool isBorderPath)
        {
            int curveLength = 8;
            int curveRadius = (int)Math.Pow(curveLength, 2);
            Point centerPoint = new Point(rect.Right, rect.Top + curveLength);

            Point[] points = new Point[curveLength + 1];
            Point[] mirrorPoints = new Point[curveLength + 1];
            byte[] pointsTypes = new byte[curveLength + 1];

            points[0] = new Point(rect.Right, rect.Top);
            pointsTypes[0] = 0;
            for (int i = 1; i < points.Length; i++)
            {
                int x = 1 + points[i - 1].X;
                double result = Math.Pow((x - centerPoint.X), 2);

                int y;
                // Guards columns that would fall outside the circle by pinning x to the far edge
                // and stepping y down. With curveLength 8 the distance reaches at most 8, where
                // the squared distance equals 64 and is not greater, so the circle formula is
                // used.
                if (result > curveRadius)
                {
                    x = rect.Right + curveLength;
                    y = 1 + points[i - 1].Y;
                }
                else
                    y = (int)Math.Round(centerPoint.Y - Math.Sqrt(curveRadius - Math.Pow((x - centerPoint.X), 2)));

                points[i] = new Point(x, y);
                pointsTypes[i] = 1;
            }

            // Reflects each point across the rectangle's height. mirrorPoints[0] pairs with the
            // last top point and mirrorPoints[last] with (Right, Bottom), so the mirror runs from
            // the far right back to the edge. For the border path the extra pixel lifts the bottom
            // curve onto the bottom line drawn at rect.Bottom - 1.
            for (int i = points.Length - 1; i >= 0; i--)
            {
                int offset = points[i].Y - rect.Top;
                if (isBorderPath)
                    offset += 1;
                mirrorPoints[points.Length - (1 + i)] = new Point(points[i].X, rect.Bottom - offset);
            }

            // Pushes the interior top points one pixel right to fatten the filled shape. This runs
            // after mirroring, so the bottom points are not shifted.
            if (!isBorderPath)
            {
                for (int i = 1; i < points.Length - 1; i++)
                {
                    points[i].X += 1;
                }
            }

            GraphicsPath path = new GraphicsPath(points, pointsTypes);
            if (isBorderPath)
            {
                // For the outline, a line links the end of the top curve to just above the start
                // of the bottom curve. The bottom curve is then added as its own figure.
                path.AddLine(points[points.Length - 1], new Point(mirrorPoints[0].X, mirrorPoints[0].Y - 1));
                path.AddPath(new GraphicsPath(mirrorPoints, pointsTypes), false);
            }
            else
            {
                path.AddPath(new GraphicsPath(mirrorPoints, pointsTypes), true);
                // The fill closes the shape with a one-pixel-wide column at Right + 8. Example:
                // with Top 0 and Bottom 30 the last top point has y 8 and mirrorPoints[0] has y
                // 22, so the column starts at y 7 with height 16.
                Rectangle rectLine = new Rectangle(new Point(rect.Right + curveLength, points[points.Length - 1].Y - 1),
                    new Size(1, 2 + mirrorPoints[0].Y - points[points.Length - 1].Y));
                path.AddRectangle(rectLine);
            }
            return path;
        }

        #endregion // Private Methods

        #region Base class overrides

        #region ClipSelf

        /// <summary>
        /// For internal use only.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                // Scenic style has no custom Region, so there is no shape to clip to. Otherwise
                // clipping is requested only once the toolbar child exists.
                if (this.Ribbon.Style == RibbonStyle.Scenic)
                    return false;

                return this.ChildElements.Count > 0;
            }
        }

        #endregion ClipSelf

        #region DrawBackColor

        /// <summary>
        /// For internal use only.
        /// </summary>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // Scenic style paints the ordinary background and skips the widened area below.
            Ribbon ribbon = this.Ribbon;
            if (ribbon != null && ribbon.Style == RibbonStyle.Scenic)
            {
                base.DrawBackColor(ref drawParams);
                return;
            }

            Rectangle bounds = this.RectInsideBorders;
            // Widens the fill by 11 pixels to the left and 21 in total, so the background reaches
            // into the curved parts that lie outside RectInsideBorders.
            Rectangle backColorArea = new Rectangle(
                new Point(bounds.X - (angleCurveLength - xIncrement), bounds.Y),
                new Size(bounds.Width + angleCurveLength + rightCurveWidth, bounds.Height));

            drawParams.DrawBackColor(ref drawParams.AppearanceData, backColorArea, drawParams.InvalidRect, drawParams.Element.Enabled);
        }

        #endregion DrawBackColor

        #region DrawBorders

        /// <summary>
        /// For internal use only.
        /// </summary>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            Ribbon ribbon = this.Ribbon;
            if (ribbon != null && ribbon.Style == RibbonStyle.Scenic)
            {
                base.DrawBorders(ref drawParams);
                return;
            }

            // Get the rectangle of the QAT
            Rectangle toolbarAreaRect = this.ToolbarAreaRect;
            Point strightLineStart = new Point(this.Rect.Left, toolbarAreaRect.Bottom - 1);
            Point strightLineEnd = new Point((toolbarAreaRect.Right) + 2, toolbarAreaRect.Bottom - 1);

            // get pens needed
            Pen pen = drawParams.GetPen(DrawCache.PenType.Solid, drawParams.AppearanceData.BorderColor);
            Pen penInner = drawParams.GetPen(DrawCache.PenType.Solid2, drawParams.AppearanceData.BorderColor2);
            GraphicsPath path = GetBorderPath(toolbarAreaRect, ribbon != null ? ribbon.IsFluentApplicationMenuVisible : false);

            SmoothingMode prevSmoothingMode = drawParams.Graphics.SmoothingMode;
            // Antialiasing is switched on for the curved outline and restored before both exits of
            // this method.
            drawParams.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            drawParams.Graphics.DrawPath(pen, path);
            drawParams.Graphics.DrawLine(penInner, strightLineStart, strightLineEnd);

            // We draw a translucent effect over the left corner of the toolbar background.
            if ((ribbon != null && ribbon.ToolbarsManager != null && ribbon.ToolbarsManager.StyleResolved != ToolbarStyle.Office2007)
                || ribbon.IsOnGlassArea
                || Infragistics.Win.Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black
                || Utilities.IsHighContrast)
            {
                drawParams.Graphics.SmoothingMode = prevSmoothingMode;
                return;
            }

            int offset = 4;

            // An inactive caption lowers every highlight alpha by 50. For example, the Silver
            // major line goes from 150 to 100.
            int offsetEffect = ribbon.DrawCaptionAsActive ? 0 : 50;

            // Any scheme other than Silver or Blue keeps both colors transparent, so the lines
            // below paint nothing visible.
            Color majorColor = Color.Transparent;
            Color minorColor = Color.Transparent;

            if (Infragistics.Win.Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
            {
                majorColor = Color.FromArgb(150 - offsetEffect, Color.White);
                minorColor = Color.FromArgb(75 - offsetEffect, Color.White);
            }
            else if (Infragistics.Win.Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue)
            {
                majorColor = Color.FromArgb(225 - offsetEffect, drawParams.AppearanceData.BorderColor);
                minorColor = Color.FromArgb(125 - offsetEffect, drawParams.AppearanceData.BorderColor);
            }

            // The top highlight starts further left when the application menu's curve is present
            // (12 pixels) than for the chamfered corner (2 pixels).
            int curveAdjustment = ribbon.IsFluentApplicationMenuVisible ? angleCurveLength : borderOffset;

            Rectangle borderRect = this.RectInsideBorders;
            // The major top line sits one pixel above the inner rectangle and runs from left -
            // (adjustment + 1) to right + 4. Its middle, inset 4 and 5 pixels, is solid, and its
            // ends fade out. Example: inner rectangle 20 to 100 without the menu gives 17, 21, 99
            // and 104.
            Point majorStartPoint = new Point(borderRect.Left - (curveAdjustment + xIncrement), borderRect.Y - 1);
            Point majorEndPoint = new Point(borderRect.Right + 4, majorStartPoint.Y);
            Point majorStartPoint2 = new Point(majorStartPoint.X + offset, majorStartPoint.Y);
            Point majorEndPoint2 = new Point(majorEndPoint.X - (xIncrement + offset), majorEndPoint.Y);

            // The minor top line repeats the major line's x positions one pixel higher, using the
            // fainter color.
            Point minorStartPoint = new Point(majorStartPoint.X, majorStartPoint.Y - 1);
            Point minorEndPoint = new Point(majorEndPoint.X, majorEndPoint.Y - 1);
            Point minorStartPoint2 = new Point(majorStartPoint2.X, majorStartPoint2.Y - 1);
            Point minorEndPoint2 = new Point(majorEndPoint2.X, majorEndPoint2.Y - 1);

            // The bottom highlight lies just under the inner rectangle, from X - 2 to Right + 4,
            // with the same solid middle and fading ends.
            Point majorStartPoint3 = new Point(borderRect.X - 2, borderRect.Bottom);
            Point majorEndPoint3 = new Point(majorStartPoint3.X + offset, majorStartPoint3.Y);
            Point majorStartPoint4 = new Point(borderRect.Right + 4, borderRect.Bottom);
            Point majorEndPoint4 = new Point(majorStartPoint4.X - (xIncrement + offset), majorStartPoint4.Y);

            using (Pen majorUpperPen = new Pen(majorColor))
            {
                drawParams.Graphics.DrawLine(majorUpperPen, majorStartPoint2, majorEndPoint2);
                drawParams.Graphics.DrawLine(majorUpperPen, majorEndPoint3, majorEndPoint4);
            }

            // Each gradient brush runs from the solid color at the inner point to transparent at
            // the outer endpoint, so the line fades toward the element's edge.
            LinearGradientBrush theBrush = new LinearGradientBrush(majorStartPoint2, majorStartPoint, majorColor, Color.Transparent);
            using (Pen majorColorPen = new Pen(theBrush))
                drawParams.Graphics.DrawLine(majorColorPen, majorStartPoint, majorStartPoint2);

            LinearGradientBrush theBrush1 = new LinearGradientBrush(majorEndPoint2, majorEndPoint, majorColor, Color.Transparent);
            using (Pen majorColorPen1 = new Pen(theBrush1))
                drawParams.Graphics.DrawLine(majorColorPen1, majorEndPoint2, majorEndPoint);

            using (Pen minorUpperPen = new Pen(minorColor))
                drawParams.Graphics.DrawLine(minorUpperPen, minorStartPoint2, minorEndPoint2);

            LinearGradientBrush theBrush2 = new LinearGradientBrush(minorStartPoint2, minorStartPoint, minorColor, Color.Transparent);
            using (Pen minorColorPen = new Pen(theBrush2))
                drawParams.Graphics.DrawLine(minorColorPen, minorStartPoint, minorStartPoint2);

            LinearGradientBrush theBrush3 = new LinearGradientBrush(minorEndPoint2, minorEndPoint, minorColor, Color.Transparent);
            using (Pen minorColorPen1 = new Pen(theBrush3))
                drawParams.Graphics.DrawLine(minorColorPen1, minorEndPoint2, minorEndPoint);

            LinearGradientBrush theBrush4 = new LinearGradientBrush(majorEndPoint3, majorStartPoint3, majorColor, Color.Transparent);
            using (Pen majorColorPen5 = new Pen(theBrush4))
                drawParams.Graphics.DrawLine(majorColorPen5, majorStartPoint3, majorEndPoint3);

            LinearGradientBrush theBrush5 = new LinearGradientBrush(majorEndPoint4, majorStartPoint4, majorColor, Color.Transparent);
            using (Pen majorColorPen4 = new Pen(theBrush5))
                drawParams.Graphics.DrawLine(majorColorPen4, majorEndPoint4, majorStartPoint4);

            drawParams.Graphics.SmoothingMode = prevSmoothingMode;
        }

        #endregion DrawBorders

        #region DrawForeground

        /// <summary>
        /// For internal use only.
        /// </summary>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            Ribbon ribbon = this.Ribbon;
            // In Scenic style, except in high contrast, a soft white glow is laid over the element
            // before the base foreground draws.
            if (ribbon != null && ribbon.Style == RibbonStyle.Scenic && !Utilities.IsHighContrast)
            {
                using (GraphicsPath overlayPath = new GraphicsPath())
                {
                    overlayPath.StartFigure();

                    Rectangle rect = this.Rect;
                    // Builds a capsule shape: two half-ellipses of the element's height joined by
                    // straight edges. Example: a 200 by 24 rect gives roundWidth 12 and a
                    // 176-pixel middle.
                    int roundWidth = rect.Height / 2;

                    int middleWidth = rect.Width - (roundWidth * 2);

                    //top left and top right corners
                    overlayPath.AddLine(rect.X + roundWidth, rect.Y, rect.X + roundWidth + middleWidth, rect.Y);
                    // Starting at -90 and sweeping 180 degrees traces the right half from top to
                    // bottom. The later arc, starting at 90, traces the left half from bottom to
                    // top.
                    overlayPath.AddArc(rect.X + middleWidth, rect.Y, roundWidth * 2, rect.Height - 1, -90, 180);

                    overlayPath.AddLine(rect.X + roundWidth + middleWidth, rect.Y + rect.Height, rect.X + roundWidth, rect.Y + rect.Height);
                    overlayPath.AddArc(rect.X, rect.Y, roundWidth * 2, rect.Height - 1, 90, 180);

                    overlayPath.CloseFigure();

                    // The path gradient fades from 25 percent white at the center to transparent
                    // at the capsule edge. The brush colors only pixels inside the path, so
                    // filling the whole rect paints just the capsule.
                    using (PathGradientBrush pgbrush = new PathGradientBrush(overlayPath))
                    {
                        pgbrush.CenterColor = Color.FromArgb(64, Color.White);
                        // Focus scales widen the solid center to 90 percent of the width but only
                        // 30 percent of the height, giving a flat horizontal band of light.
                        pgbrush.FocusScales = new PointF(0.9f, 0.3f);

                        pgbrush.SurroundColors = new Color[] { Color.Transparent };
                        drawParams.Graphics.FillRectangle(pgbrush, rect);
                    }
                }
            }
            base.DrawForeground(ref drawParams);
        }

        #endregion DrawForeground

        #region InitAppearance

        /// <summary>
        /// For internal use only.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            Ribbon ribbon = this.Ribbon;

            // Ribbon-specific quick access toolbar appearance is resolved before the base class
            // fills in its defaults.
            if (ribbon != null)
                ribbon.ResolveQatTopAreaAppearance(ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        #endregion InitAppearance

        #region NonClientHitTestCode

        /// <summary>
        /// Returns the type of non-client hot tracking result that the mouse has hovered over.
        /// </summary>
        /// <param name="point">The point within the element.</param>
        /// <returns>An <b>HT</b> constant corresponding to the result at the point specified or <see cref="HT.NOWHERE"/> otherwise.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetNonClientHitTestCode(Point point)
        {
            // Every point reports the client area, whatever point is passed.
            return (int)NonClientArea.Client;
        }

        #endregion // NonClientHitTestCode

        #region PositionChildElements

        /// <summary>
        /// For internal use only.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The existing toolbar element is taken from the old children before the list is
            // cleared, so it can be reused across layouts instead of being rebuilt.
            ToolbarUIElement toolbarUIElement = UIElement.ExtractExistingElement(this.childElementsCollection,
                typeof(ToolbarUIElement), true) as ToolbarUIElement;

            this.ChildElements.Clear();

            Ribbon ribbon = this.Ribbon;
            // Without a ribbon container no child is added, which also turns ClipSelf off.
            if (ribbon != null && ribbon.RibbonContainer != null)
            {
                if (toolbarUIElement == null)
                    toolbarUIElement = new ToolbarUIElement(this, ribbon.QuickAccessToolbar, ribbon.RibbonContainer);
                else
                    toolbarUIElement.InitializeElement(ribbon.QuickAccessToolbar);

                // The toolbar width is adjusted before the child takes its bounds from
                // RectInsideBorders.
                ribbon.Metrics.AdjustQatWidthIfNecessary();
                toolbarUIElement.Rect = this.RectInsideBorders;
                this.ChildElements.Add(toolbarUIElement as UIElement);
            }
        }

        #endregion PositionChildElements

        #region Region

        /// <summary>
        /// Retrieves the region for this element.
        /// </summary>
        public override Region Region
        {
            get
            {
                // Scenic style returns null, so no custom shape is applied.
                if (this.Ribbon.Style == RibbonStyle.Scenic)
                    return null;

                Region curveRegion = GetCurvedRegion(this.ToolbarAreaRect, this.Ribbon.IsFluentApplicationMenuVisible);

                Rectangle bounds = this.RectInsideBorders;

                // The top strip covers the two rows above the inner rectangle where DrawBorders
                // draws the major and minor lines. Example: with the menu visible it spans from
                // Left - 13 to Right + 4, matching the line endpoints.
                Rectangle topRegion = new Rectangle(
                    new Point(bounds.Left - (angleCurveLength + 1), bounds.Y - angleCurveExtention),
                    new Size(bounds.Width + angleCurveLength + angleCurveExtention + (borderOffset + 1), angleCurveExtention));
                // The one-row bottom strip covers the bottom highlight drawn at bounds.Bottom,
                // from Left - 2 to Right + 5.
                Rectangle bottomRegion = new Rectangle(
                    new Point(bounds.Left - borderOffset, bounds.Bottom),
                    new Size(bounds.Width + borderOffset + angleCurveGap, 1));

                curveRegion.Union(topRegion);
                curveRegion.Union(bottomRegion);

                return curveRegion;
            }
        }

        #endregion Region

        #region RectInsideBorders

        /// <summary>
        /// Retrieves the rectangle for inside the borders.  That is the rectangle of the element minus the borders.
        /// </summary>
        public override Rectangle RectInsideBorders
        {
            get
            {
                Rectangle rect = this.Rect;

                // Applies the same application-menu inset as ToolbarAreaRect.
                if (this.Ribbon.IsFluentApplicationMenuVisible)
                {
                    rect.X += angleCurveLength;
                    rect.Width -= angleCurveLength;
                }

                // Office2007 style also trims a border on each side. Example: Rect (0,0,100,30)
                // with the menu visible gives X 14, width 100 - 12 - 11 = 77, Y 2 and height 27.
                if (this.Ribbon.Style == RibbonStyle.Office2007)
                {
                    rect.X += borderOffset;
                    rect.Width -= (angleCurveLength - xIncrement);

                    rect.Y += borderOffset;
                    rect.Height -= borderOffset + 1;
                }

                return rect;
            }
        }

        #endregion RectInsideBorders

        #region UIRole

        /// <summary>
        /// For internal use only.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                Ribbon ribbon = this.Ribbon;

                // With no ribbon there is no toolbars manager to resolve a role from, so no role
                // is returned.
                if (ribbon == null)
                    return null;

                return StyleUtils.GetRole(ribbon.ToolbarsManager, StyleUtils.Role.QuickAccessToolbarTop);
            }
        }

        #endregion // UIRole

        #endregion Base Class Methods
    }
}
