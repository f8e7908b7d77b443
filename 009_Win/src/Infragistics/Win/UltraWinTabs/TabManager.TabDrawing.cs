/*
 * Paints the borders of single tabs in several looks: the inner and outer frame of a selected
 * Office 2007 ribbon tab, the outline of a selected hot-tracked ribbon tab, one side of a Visual
 * Studio 2005 tab, and the beveled 3D edge of a property-page style tab. Each routine takes the
 * Graphics, the invalid rectangle and cached pens from the UIElementDrawParams it is handed, then
 * picks a set of pixel-offset segments by TabOrientation, where the two values that share an edge
 * (such as TopLeft and TopRight) draw the same shape. The segments go to DrawLine helpers together
 * with the invalid rectangle; the integer version shown here skips lines that cannot touch it, so
 * a partial repaint draws only what it needs. Because Rectangle.Right and Bottom lie one past the
 * last pixel, offsets such as Right - 1 name the last column inside the tab.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.UltraWinTabs
{
    public partial class TabManager : Infragistics.Shared.SubObjectBase, IToolTipItem
    {
        /// <summary>
        /// Draws the two-tone frame of a selected ribbon tab: borderPen
        /// (AppearanceData.BorderColor2) traces the outer lines and innerBorderPen (the color
        /// table's light inner color) the lines just inside them. Short stubs reach one pixel past
        /// the rectangle on the open edge. For example, for a top tab at (10, 20, 40, 20) the inner
        /// stubs at x = 11 and x = 48 and the outer ones at x = 10 and x = 49 run from y = 39 to y
        /// = 40, where 40 is the first row below the tab.
        /// </summary>
        private static void DrawOffice2007RibbonSelectedInnerBorder(TabOrientation side, Rectangle rect, ref UIElementDrawParams drawParams)
        {
            // Get the pens with the desired transparency colors
            Pen borderPen = drawParams.GetPen(DrawCache.PenType.Solid, drawParams.AppearanceData.BorderColor2);
            Pen innerBorderPen = drawParams.GetPen(DrawCache.PenType.Solid2, Office2007ColorTable.Colors.TabSelectedInnerBorderColorLight);
            Graphics g = drawParams.Graphics;
            // Handed to every DrawLine call so that segments outside the area being repainted can
            // be skipped.
            Rectangle invalidRect = drawParams.InvalidRect;
            // Each group draws the same frame for its edge; top tabs share their section with
            // default, so any orientation value not listed is drawn as a top tab.
            switch (side)
            {
                case TabOrientation.TopLeft:
                case TabOrientation.TopRight:
                default:
                    #region Draw outer and inner border
                    // inner borders
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Left + 2, rect.Bottom - 2), new Point(rect.Left + 2, rect.Top + 2));
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Right - 3, rect.Top + 2), new Point(rect.Right - 3, rect.Bottom - 2));
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Left + 2, rect.Top + 2), new Point(rect.Right - 3, rect.Top + 2));
                    // Two-pixel stubs at the open edge: rect.Bottom is the first row below the
                    // rectangle, so these reach one pixel outside it.
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Left + 1, rect.Bottom - 1), new Point(rect.Left + 1, rect.Bottom));
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Right - 2, rect.Bottom), new Point(rect.Right - 2, rect.Bottom - 1));
                    // outer borders
                    DrawLine(g, invalidRect, borderPen, new Point(rect.Left + 1, rect.Bottom - 2), new Point(rect.Left + 1, rect.Top + 3));
                    DrawLine(g, invalidRect, borderPen, new Point(rect.Right - 2, rect.Top + 3), new Point(rect.Right - 2, rect.Bottom - 2));
                    DrawLine(g, invalidRect, borderPen, new Point(rect.Left, rect.Bottom), new Point(rect.Left, rect.Bottom - 1));
                    DrawLine(g, invalidRect, borderPen, new Point(rect.Right - 1, rect.Bottom - 1), new Point(rect.Right - 1, rect.Bottom));
                    // inner top border
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Left + 1, rect.Top + 2), new Point(rect.Right - 2, rect.Top + 2));
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Left + 2, rect.Top + 1), new Point(rect.Right - 3, rect.Top + 1));
                    #endregion Draw outer and inner border
                    break;
                // Bottom tabs flip the frame vertically, with the stubs at rect.Top - 1, one row
                // above the rectangle, and the closing lines near rect.Bottom.
                case TabOrientation.BottomLeft:
                case TabOrientation.BottomRight:
                    #region Draw outer and inner border
                    // inner borders
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Left + 2, rect.Bottom - 2), new Point(rect.Left + 2, rect.Top + 1));
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Right - 3, rect.Bottom - 2), new Point(rect.Right - 3, rect.Top + 1));
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Left + 2, rect.Bottom - 4), new Point(rect.Right - 3, rect.Bottom - 4));
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Left + 1, rect.Top - 1), new Point(rect.Left + 1, rect.Top));
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Right - 2, rect.Top), new Point(rect.Right - 2, rect.Top - 1));
                    // outer borders
                    DrawLine(g, invalidRect, borderPen, new Point(rect.Left + 1, rect.Bottom - 2), new Point(rect.Left + 1, rect.Top + 1));
                    DrawLine(g, invalidRect, borderPen, new Point(rect.Right - 2, rect.Bottom - 2), new Point(rect.Right - 2, rect.Top + 1));
                    DrawLine(g, invalidRect, borderPen, new Point(rect.Left, rect.Top), new Point(rect.Left, rect.Top - 1));
                    DrawLine(g, invalidRect, borderPen, new Point(rect.Right - 1, rect.Top - 1), new Point(rect.Right - 1, rect.Top));
                    // inner bottom border
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Left + 1, rect.Bottom - 3), new Point(rect.Right - 2, rect.Bottom - 3));
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Left + 2, rect.Bottom - 2), new Point(rect.Right - 3, rect.Bottom - 2));
                    #endregion Draw outer and inner border
                    break;
                // Left tabs turn the side lines horizontal, close the inner frame at x = Left + 3,
                // and put the stubs at Right - 1 to Right, one column past the rectangle.
                case TabOrientation.LeftTop:
                case TabOrientation.LeftBottom:
                    #region Draw outer and inner border
                    // inner borders
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Left + 3, rect.Bottom - 3), new Point(rect.Right - 2, rect.Bottom - 3));
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Left + 3, rect.Top + 2), new Point(rect.Right - 2, rect.Top + 2));
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Left + 3, rect.Top + 2), new Point(rect.Left + 3, rect.Bottom - 3));
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Right - 1, rect.Bottom - 2), new Point(rect.Right, rect.Bottom - 2));
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Right - 1, rect.Top + 1), new Point(rect.Right, rect.Top + 1));
                    // outer borders
                    DrawLine(g, invalidRect, borderPen, new Point(rect.Left + 3, rect.Bottom - 2), new Point(rect.Right - 2, rect.Bottom - 2));
                    DrawLine(g, invalidRect, borderPen, new Point(rect.Left + 3, rect.Top + 1), new Point(rect.Right - 2, rect.Top + 1));
                    DrawLine(g, invalidRect, borderPen, new Point(rect.Right - 1, rect.Bottom - 1), new Point(rect.Right, rect.Bottom - 1));
                    DrawLine(g, invalidRect, borderPen, new Point(rect.Right - 1, rect.Top), new Point(rect.Right, rect.Top));
                    // inner left-side border
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Left + 2, rect.Top + 1), new Point(rect.Left + 2, rect.Bottom - 2));
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Left + 1, rect.Top + 2), new Point(rect.Left + 1, rect.Bottom - 3));
                    #endregion Draw outer and inner border
                    break;
                // Right tabs close the inner frame at x = Right - 4 and put the stubs at Left to
                // Left + 1; the two outer stubs run vertically at Left, one reaching a row above
                // Top and the other ending on Bottom, the row below the rectangle.
                case TabOrientation.RightTop:
                case TabOrientation.RightBottom:
                    #region Draw outer and inner border
                    // inner borders
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Left + 1, rect.Top + 2), new Point(rect.Right - 4, rect.Top + 2));
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Left + 1, rect.Bottom - 3), new Point(rect.Right - 4, rect.Bottom - 3));
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Right - 4, rect.Top + 2), new Point(rect.Right - 4, rect.Bottom - 3));
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Left, rect.Top + 1), new Point(rect.Left + 1, rect.Top + 1));
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Left, rect.Bottom - 2), new Point(rect.Left + 1, rect.Bottom - 2));
                    // outer borders
                    DrawLine(g, invalidRect, borderPen, new Point(rect.Left + 1, rect.Top + 1), new Point(rect.Right - 4, rect.Top + 1));
                    DrawLine(g, invalidRect, borderPen, new Point(rect.Left + 1, rect.Bottom - 2), new Point(rect.Right - 4, rect.Bottom - 2));
                    DrawLine(g, invalidRect, borderPen, new Point(rect.Left, rect.Top), new Point(rect.Left, rect.Top - 1));
                    DrawLine(g, invalidRect, borderPen, new Point(rect.Left, rect.Bottom), new Point(rect.Left, rect.Bottom - 1));
                    // inner right-side border
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Right - 3, rect.Top + 1), new Point(rect.Right - 3, rect.Bottom - 2));
                    DrawLine(g, invalidRect, innerBorderPen, new Point(rect.Right - 2, rect.Top + 2), new Point(rect.Right - 2, rect.Bottom - 3));
                    #endregion Draw outer and inner border
                    break;
            }
        }
        /// <summary>
        /// Outlines a selected hot-tracked ribbon tab with three colored passes inside the edge
        /// (translucent white, a lightened BorderColor2, and a half-transparent blend of the two
        /// border colors), then the edge itself: straight sides with a pen built on a gradient
        /// brush, the far edge with a solid pen, and two antialiased diagonals that cut the
        /// corners.
        /// </summary>
        private static void DrawOffice2007RibbonSelectedHotTrackedTab(TabOrientation side, Rectangle rect, ref UIElementDrawParams drawParams, ITabItem tab)
        {
            Graphics g = drawParams.Graphics;
            Color borderColor = drawParams.AppearanceData.BorderColor;
            Color borderColor2 = drawParams.AppearanceData.BorderColor2;
            #region Create the top rc colors
            // build lighter color for rounded corner edge
            int newRed = borderColor2.R;
            // Each channel of BorderColor2 is doubled when below 128 and set to 255 otherwise, so
            // the result stays within 0 to 255 (127 doubles to 254); for example (100, 150, 60)
            // becomes (200, 255, 120).
            if (newRed < 128)
            {
                newRed = newRed * 2;
            }
            else
            {
                newRed = 255;
            }
            int newGreen = borderColor2.G;
            if (newGreen < 128)
            {
                newGreen = newGreen * 2;
            }
            else
            {
                newGreen = 255;
            }
            int newBlue = borderColor2.B;
            if (newBlue < 128)
            {
                newBlue = newBlue * 2;
            }
            else
            {
                newBlue = 255;
            }
            #endregion Create the top rc colors
            // rcColor2 is the lightened color for the second pass; rcColor1 is white at alpha 200
            // of 255, so the innermost pass lets some of the tab show through.
            Color rcColor2 = Color.FromArgb(newRed, newGreen, newBlue);
            Color rcColor1 = Color.FromArgb(200, Color.White);
            #region Create the tabPen colors
            // build middle color for anti aliased corners
            int newRed1 = (borderColor2.R + borderColor.R) / 2;
            // tabPenColor1 is the channel-wise integer average of both border colors, and
            // tabPenColor0 averages BorderColor2 with that, landing about three quarters of the
            // way to BorderColor2; for example BorderColor (0, 0, 0) and BorderColor2 (200, 100,
            // 40) give (100, 50, 20) and then (150, 75, 30).
            int newGreen1 = (borderColor2.G + borderColor.G) / 2;
            int newBlue1 = (borderColor2.B + borderColor.B) / 2;
            // build new  middle color based on current border colors
            int newRed2 = (borderColor2.R + newRed1) / 2;
            int newGreen2 = (borderColor2.G + newGreen1) / 2;
            int newBlue2 = (borderColor2.B + newBlue1) / 2;
            Color tabPenColor2 = borderColor2;
            Color tabPenColor1 = Color.FromArgb(newRed1, newGreen1, newBlue1);
            Color tabPenColor0 = Color.FromArgb(newRed2, newGreen2, newBlue2);
            // The same color at alpha 128, for the pass just inside the far edge.
            Color tabPenAntiColor = Color.FromArgb(128, tabPenColor0);
            #endregion Create the tabPen colors
            Rectangle invalidRect = drawParams.InvalidRect;
            #region Get the necessary pens and paint
            Pen rcPen;
            Pen tabPen;
            // Only the Pen built over the gradient brush is created with new in this method; the
            // other pens come from drawParams.GetPen, and gradientPen is disposed after the
            // switch.
            Pen gradientPen = null;
            LinearGradientBrush tabBrush = null;
            // No default section: an orientation outside these eight values draws nothing and
            // leaves gradientPen null.
            switch (side)
            {
                case TabOrientation.TopLeft:
                case TabOrientation.TopRight:
                    // paint outline
                    rcPen = drawParams.GetPen(DrawCache.PenType.Solid, rcColor1);
                    // First pass, translucent white, sits two pixels inside the left and right
                    // edges and along row Top + 2.
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Left + 2, rect.Bottom - 1), new Point(rect.Left + 2, rect.Top + 3));
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Right - 3, rect.Top + 3), new Point(rect.Right - 3, rect.Bottom));
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Left + 2, rect.Top + 2), new Point(rect.Right - 3, rect.Top + 2));
                    // Second pass with the lightened color, one pixel inside each side edge.
                    rcPen = drawParams.GetPen(DrawCache.PenType.Solid, rcColor2);
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Left + 1, rect.Bottom - 1), new Point(rect.Left + 1, rect.Top + 3));
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Right - 2, rect.Top + 3), new Point(rect.Right - 2, rect.Bottom));
                    // The half-transparent pen covers rows Top + 2 and Top + 1 along the rounded
                    // top, just under the edge.
                    rcPen = drawParams.GetPen(DrawCache.PenType.Solid, tabPenAntiColor);
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Left + 1, rect.Top + 2), new Point(rect.Right - 2, rect.Top + 2));
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Left + 2, rect.Top + 1), new Point(rect.Right - 3, rect.Top + 1));
                    // paint tab border
                    tabPen = drawParams.GetPen(DrawCache.PenType.Solid, tabPenColor0);
                    // Paint using the tab rect, instead of the invalid rect, so that the edges are
                    // painted properly regardless of the invalid rect passed in
                    tabBrush = new LinearGradientBrush(rect, tabPenColor1, tabPenColor2, LinearGradientMode.Vertical);
                    // Side edges use the gradient pen, so their color moves from tabPenColor1 at
                    // the top of rect to tabPenColor2 (BorderColor2) at its bottom.
                    gradientPen = new Pen(tabBrush);
                    DrawLine(g, invalidRect, gradientPen, new Point(rect.Left, rect.Bottom), new Point(rect.Left, rect.Top + 3));
                    DrawLine(g, invalidRect, gradientPen, new Point(rect.Right - 1, rect.Top + 3), new Point(rect.Right - 1, rect.Bottom));
                    // The top edge uses the solid tabPenColor0 pen and stops short of each corner,
                    // leaving room for the diagonals.
                    DrawLine(g, invalidRect, tabPen, new Point(rect.Left + 3, rect.Top), new Point(rect.Right - 4, rect.Top));
                    // The caller's SmoothingMode is saved and restored so only the two corner
                    // diagonals are antialiased and the caller's setting is unchanged afterward.
                    SmoothingMode prevSmoothingMode = g.SmoothingMode;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    // Each diagonal spans two pixels in both directions, here from (Left, Top + 2)
                    // to (Left + 2, Top), joining a side edge to the top edge.
                    DrawLine(g, invalidRect, gradientPen, new Point(rect.Left, rect.Top + 2), new Point(rect.Left + 2, rect.Top));
                    DrawLine(g, invalidRect, gradientPen, new Point(rect.Right - 1, rect.Top + 2), new Point(rect.Right - 3, rect.Top));
                    g.SmoothingMode = prevSmoothingMode;
                    break;
                // Bottom tabs mirror the top case vertically: the passes sit near Bottom, and the
                // solid edge runs along Bottom - 1, the last row inside rect.
                case TabOrientation.BottomLeft:
                case TabOrientation.BottomRight:
                    // paint outline
                    rcPen = drawParams.GetPen(DrawCache.PenType.Solid, rcColor1);
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Left + 2, rect.Bottom - 2), new Point(rect.Left + 2, rect.Top));
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Right - 3, rect.Bottom - 2), new Point(rect.Right - 3, rect.Top));
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Left + 2, rect.Bottom - 4), new Point(rect.Right - 3, rect.Bottom - 4));
                    rcPen = drawParams.GetPen(DrawCache.PenType.Solid, rcColor2);
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Left + 1, rect.Bottom - 2), new Point(rect.Left + 1, rect.Top));
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Right - 2, rect.Bottom - 2), new Point(rect.Right - 2, rect.Top));
                    rcPen = drawParams.GetPen(DrawCache.PenType.Solid, tabPenAntiColor);
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Left + 1, rect.Bottom - 3), new Point(rect.Right - 2, rect.Bottom - 3));
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Left + 2, rect.Bottom - 2), new Point(rect.Right - 3, rect.Bottom - 2));
                    // paint tab border
                    tabPen = drawParams.GetPen(DrawCache.PenType.Solid, tabPenColor0);
                    // Paint using the tab rect, instead of the invalid rect, so that the edges are
                    // painted properly regardless of the invalid rect passed in
                    tabBrush = new LinearGradientBrush(rect, tabPenColor1, tabPenColor2, LinearGradientMode.Vertical);
                    gradientPen = new Pen(tabBrush);
                    // The gradient side edges stop at Bottom - 4, above the antialiased diagonals
                    // that round the bottom corners.
                    DrawLine(g, invalidRect, gradientPen, new Point(rect.Left, rect.Top), new Point(rect.Left, rect.Bottom - 4));
                    DrawLine(g, invalidRect, gradientPen, new Point(rect.Right - 1, rect.Top), new Point(rect.Right - 1, rect.Bottom - 4));
                    DrawLine(g, invalidRect, tabPen, new Point(rect.Left + 3, rect.Bottom - 1), new Point(rect.Right - 4, rect.Bottom - 1));
                    // prevSmoothingMode was declared in the top-tab section; locals in a switch
                    // block share one scope, so this section assigns it rather than declaring it
                    // again.
                    prevSmoothingMode = g.SmoothingMode;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    DrawLine(g, invalidRect, gradientPen, new Point(rect.Left, rect.Bottom - 3), new Point(rect.Left + 2, rect.Bottom - 1));
                    DrawLine(g, invalidRect, gradientPen, new Point(rect.Right - 1, rect.Bottom - 3), new Point(rect.Right - 3, rect.Bottom - 1));
                    g.SmoothingMode = prevSmoothingMode;
                    break;
                // Left tabs turn the shape on its side: the gradient pen draws the horizontal top
                // and bottom edges, and the solid pen the left edge between the corner diagonals.
                case TabOrientation.LeftTop:
                case TabOrientation.LeftBottom:
                    // paint outline
                    rcPen = drawParams.GetPen(DrawCache.PenType.Solid, rcColor1);
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Left + 3, rect.Bottom - 3), new Point(rect.Right - 1, rect.Bottom - 3));
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Left + 3, rect.Top + 2), new Point(rect.Right - 1, rect.Top + 2));
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Left + 3, rect.Top + 2), new Point(rect.Left + 3, rect.Bottom - 3));
                    rcPen = drawParams.GetPen(DrawCache.PenType.Solid, rcColor2);
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Left + 3, rect.Bottom - 2), new Point(rect.Right - 1, rect.Bottom - 2));
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Left + 3, rect.Top + 1), new Point(rect.Right - 1, rect.Top + 1));
                    rcPen = drawParams.GetPen(DrawCache.PenType.Solid, tabPenAntiColor);
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Left + 2, rect.Top + 1), new Point(rect.Left + 2, rect.Bottom - 2));
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Left + 1, rect.Top + 2), new Point(rect.Left + 1, rect.Bottom - 3));
                    // paint tab border
                    tabPen = drawParams.GetPen(DrawCache.PenType.Solid, tabPenColor0);
                    // Paint using the tab rect, instead of the invalid rect, so that the edges are
                    // painted properly regardless of the invalid rect passed in
                    tabBrush = new LinearGradientBrush( rect, tabPenColor1, tabPenColor2, LinearGradientMode.Horizontal );
                    // Horizontal mode runs the gradient from tabPenColor1 at the left of rect to
                    // tabPenColor2 at the right, matching the horizontal edges this case draws.
                    gradientPen = new Pen(tabBrush);
                    DrawLine(g, invalidRect, gradientPen, new Point(rect.Right - 1, rect.Bottom - 1), new Point(rect.Left + 3, rect.Bottom - 1));
                    DrawLine(g, invalidRect, gradientPen, new Point(rect.Right - 1, rect.Top), new Point(rect.Left + 3, rect.Top));
                    DrawLine(g, invalidRect, tabPen, new Point(rect.Left, rect.Bottom - 4), new Point(rect.Left, rect.Top + 3));
                    prevSmoothingMode = g.SmoothingMode;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    DrawLine(g, invalidRect, gradientPen, new Point(rect.Left, rect.Top + 2), new Point(rect.Left + 2, rect.Top));
                    DrawLine(g, invalidRect, gradientPen, new Point(rect.Left, rect.Bottom - 3), new Point(rect.Left + 2, rect.Bottom - 1));
                    g.SmoothingMode = prevSmoothingMode;
                    break;
                // Right tabs mirror the left case, with the solid edge at Right - 1 and the passes
                // stepping inward from there.
                case TabOrientation.RightTop:
                case TabOrientation.RightBottom:
                    // paint outline
                    rcPen = drawParams.GetPen(DrawCache.PenType.Solid, rcColor1);
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Left, rect.Top + 2), new Point(rect.Right - 4, rect.Top + 2));
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Left, rect.Bottom - 3), new Point(rect.Right - 4, rect.Bottom - 3));
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Right - 4, rect.Top + 2), new Point(rect.Right - 4, rect.Bottom - 3));
                    rcPen = drawParams.GetPen(DrawCache.PenType.Solid, rcColor2);
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Left, rect.Top + 1), new Point(rect.Right - 4, rect.Top + 1));
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Left, rect.Bottom - 2), new Point(rect.Right - 4, rect.Bottom - 2));
                    rcPen = drawParams.GetPen(DrawCache.PenType.Solid, tabPenAntiColor);
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Right - 3, rect.Top + 1), new Point(rect.Right - 3, rect.Bottom - 2));
                    DrawLine(g, invalidRect, rcPen, new Point(rect.Right - 2, rect.Top + 2), new Point(rect.Right - 2, rect.Bottom - 3));
                    // paint tab border
                    tabPen = drawParams.GetPen(DrawCache.PenType.Solid, tabPenColor0);
                    // Paint using the tab rect, instead of the invalid rect, so that the edges are
                    // painted properly regardless of the invalid rect passed in
                    tabBrush = new LinearGradientBrush( rect, tabPenColor1, tabPenColor2, LinearGradientMode.Horizontal );
                    gradientPen = new Pen(tabBrush);
                    DrawLine(g, invalidRect, gradientPen, new Point(rect.Left, rect.Bottom - 1), new Point(rect.Right - 4, rect.Bottom - 1));
                    DrawLine(g, invalidRect, gradientPen, new Point(rect.Left, rect.Top), new Point(rect.Right - 4, rect.Top));
                    // Solid edge at Right - 1 runs from Top + 3 to Bottom - 4, between the two
                    // corner diagonals drawn next.
                    DrawLine(g, invalidRect, tabPen, new Point(rect.Right - 1, rect.Top + 3), new Point(rect.Right - 1, rect.Bottom - 4));
                    prevSmoothingMode = g.SmoothingMode;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    DrawLine(g, invalidRect, gradientPen, new Point(rect.Right - 1, rect.Top + 2), new Point(rect.Right - 3, rect.Top));
                    DrawLine(g, invalidRect, gradientPen, new Point(rect.Right - 3, rect.Bottom - 1), new Point(rect.Right, rect.Bottom - 4));
                    g.SmoothingMode = prevSmoothingMode;
                    break;
            }
            // Released here because it was created with new; pens from GetPen are not disposed in
            // this method.
            if (gradientPen != null)
                gradientPen.Dispose();
            #endregion Get the necessary pens and paint
        }
        /// <summary>
        /// Draws a single side of a Visual Studio 2005 tab in the color table's tab border color.
        /// sidesToDraw must name exactly one side: Border3DSide is a flags enum, so a combined
        /// value such as Left | Top matches no case and nothing is drawn. The ref parameters are
        /// only read.
        /// </summary>
        private static void DrawBorderForVS2005Tab(ref Rectangle rect, ref UIElementDrawParams drawParams, ref Border3DSide sidesToDraw)
        {
            Graphics g = drawParams.Graphics;
            // Right and Bottom are pulled in by one because Rectangle.Right and Bottom are
            // exclusive; for rect (0, 0, 80, 20) the right line is at x = 79 and the bottom line
            // at y = 19.
            int Bottom = rect.Bottom - 1;
            int Top = rect.Top;
            int Left = rect.Left;
            int Right = rect.Right - 1;
            Color penColor = VisualStudio2005ColorTable.Colors.TabBorderColor;
            Pen pen = drawParams.GetPen(DrawCache.PenType.Solid, penColor);
            switch (sidesToDraw)
            {
                case Border3DSide.Left:
                    DrawLine(g, drawParams.InvalidRect, pen, Left, Bottom, Left, Top);
                    break;
                case Border3DSide.Top:
                    DrawLine(g, drawParams.InvalidRect, pen, Left, Top, Right, Top);
                    break;
                case Border3DSide.Right:
                    DrawLine(g, drawParams.InvalidRect, pen, Right, Top, Right, Bottom);
                    break;
                case Border3DSide.Bottom:
                    DrawLine(g, drawParams.InvalidRect, pen, Left, Bottom, Right, Bottom);
                    break;
            }
        }
        /// <summary>
        /// Draws the beveled edge of a property-page style tab: darkDark and dark lines on the
        /// leading sides, light and lightLight on the trailing ones, plus short corner diagonals.
        /// For the selected tab the open edge is pulled in by one pixel, and where that tab's
        /// visible part starts or ends flush with the tab group, the lines on that side are
        /// lengthened by one pixel.
        /// </summary>
        protected void DrawPropertyTab(TabOrientation side, Rectangle rect, ref UIElementDrawParams drawParams, Color baseColor, ITabItem tab)
        {
            Graphics g = drawParams.Graphics;
            int Bottom = rect.Bottom - 1;
            int Top = rect.Top;
            int Left = rect.Left;
            int Right = rect.Right - 1;
            // Color equality compares more than the ARGB value, so only SystemColors.Control
            // itself, not an unnamed color with the same value, selects the stock preset pens; any
            // other base color gets shades derived from baseColor.
            bool controlColor = (baseColor == SystemColors.Control);
            DrawCache.PenType dpt = controlColor ? DrawCache.PenType.StockPreset3 : DrawCache.PenType.Background_DarkDark;
            Pen darkDark = drawParams.GetPen(dpt, baseColor);
            dpt = controlColor ? DrawCache.PenType.StockPreset2 : DrawCache.PenType.Background_Dark;
            Pen dark = drawParams.GetPen(dpt, baseColor);
            dpt = controlColor ? DrawCache.PenType.StockPreset5 : DrawCache.PenType.Background_LightLight;
            Pen light = drawParams.GetPen(dpt, baseColor);
            dpt = controlColor ? DrawCache.PenType.StockPreset4 : DrawCache.PenType.Background_Light;
            Pen lightLight = drawParams.GetPen(dpt, baseColor);
            // Reference comparison through the interface: only the very item held as
            // SelectedTabItem counts as selected.
            bool isSelectedTab = (tab == this.SelectedTabItem);
            // Both stay false for unselected tabs, so only the selected tab's lines can be
            // lengthened.
            bool beginSelected = false;
            bool endSelected = false;
            if ( isSelectedTab )
            {
                // The element's rectangle clipped to its parent's is the part of the tab that is
                // showing; its edges are compared with the tab group element's rectangle along the
                // axis the tabs run, so a horizontal selected tab whose visible left edge equals
                // the group's left sets beginSelected.
                Rectangle rectIntersect = Rectangle.Intersect( drawParams.Element.Rect, drawParams.Element.Parent.Rect );
                Rectangle parentRect = this.tabGroupUIElement.Rect;
                if ( this.IsVerticalTab )
                {
                    beginSelected = rectIntersect.Top == parentRect.Top;
                    endSelected = rectIntersect.Bottom == parentRect.Bottom;
                }
                else
                {
                    beginSelected = rectIntersect.Left == parentRect.Left;
                    endSelected = rectIntersect.Right == parentRect.Right;
                }
            }
            Region clip = g.Clip;
            Rectangle invalidRect = drawParams.InvalidRect;
            // As in the ribbon routines there is no default section; other values draw nothing,
            // but the clip is still restored and disposed.
            switch (side)
            {
                case TabOrientation.TopLeft:
                case TabOrientation.TopRight:
                    // A selected top tab stops its side lines one row higher: with rect at y 0 and
                    // height 20, Bottom goes from 19 to 18, and a side flush with the group runs
                    // to Bottom + 1 = 19 instead.
                    if (isSelectedTab)
                        Bottom--;
                    if (beginSelected)
                        DrawLine(g, invalidRect, darkDark, Left, Bottom + 1, Left, Top + 3);
                    else
                        DrawLine(g, invalidRect, darkDark, Left, Bottom, Left, Top + 3);
                    // Top-left corner diagonal joining the left edge at Top + 2 to the top edge at
                    // Left + 2; the matching top-right one below uses the light pen.
                    DrawLine(g, invalidRect, darkDark, Left, Top + 2, Left + 2, Top);
                    DrawLine(g, invalidRect, darkDark, Left + 3, Top, Right - 2, Top);
                    if (beginSelected)
                        DrawLine(g, invalidRect, dark, Left + 1, Bottom + 1, Left + 1, Top + 2);
                    else
                        DrawLine(g, invalidRect, dark, Left + 1, Bottom, Left + 1, Top + 2);
                    DrawLine(g, invalidRect, dark, Left + 2, Top + 1, Right - 2, Top + 1);
                    DrawLine(g, invalidRect, light, Right - 1, Top + 1, Right, Top + 2);
                    if (endSelected)
                        DrawLine(g, invalidRect, light, Right, Top + 3, Right, Bottom + 1);
                    else
                        DrawLine(g, invalidRect, light, Right, Top + 3, Right, Bottom);
                    if (endSelected)
                        DrawLine(g, invalidRect, lightLight, Right - 1, Top + 2, Right - 1, Bottom + 1);
                    else
                        DrawLine(g, invalidRect, lightLight, Right - 1, Top + 2, Right - 1, Bottom);
                    break;
                case TabOrientation.BottomLeft:
                case TabOrientation.BottomRight:
                    // Bottom tabs move Top down by one instead, and flush sides start at Top - 1,
                    // the original top row.
                    if (isSelectedTab)
                        Top++;
                    if (beginSelected)
                        DrawLine(g, invalidRect, darkDark, Left, Bottom - 2, Left, Top - 1);
                    else
                        DrawLine(g, invalidRect, darkDark, Left, Bottom - 2, Left, Top);
                    if (beginSelected)
                        DrawLine(g, invalidRect, dark, Left + 1, Top - 1, Left + 1, Bottom - 1);
                    else
                        DrawLine(g, invalidRect, dark, Left + 1, Top, Left + 1, Bottom - 1);
                    // The bottom edge is two lines: lightLight one row up and light on Bottom
                    // itself, which ends at Right - 3 where the corner diagonal takes over.
                    DrawLine(g, invalidRect, lightLight, Left + 2, Bottom - 1, Right - 2, Bottom - 1);
                    if (endSelected)
                        DrawLine(g, invalidRect, lightLight, Right - 1, Top - 1, Right - 1, Bottom - 2);
                    else
                        DrawLine(g, invalidRect, lightLight, Right - 1, Top, Right - 1, Bottom - 2);
                    DrawLine(g, invalidRect, light, Left + 2, Bottom, Right - 3, Bottom);
                    DrawLine(g, invalidRect, light, Right - 2, Bottom, Right, Bottom - 2);
                    if (endSelected)
                        DrawLine(g, invalidRect, light, Right, Top - 1, Right, Bottom - 3);
                    else
                        DrawLine(g, invalidRect, light, Right, Top, Right, Bottom - 3);
                    break;
                case TabOrientation.LeftTop:
                case TabOrientation.LeftBottom:
                    // Left tabs pull Right in by one and lengthen the horizontal edges to Right +
                    // 1 on a flush side.
                    if (isSelectedTab)
                        Right--;
                    DrawLine(g, invalidRect, darkDark, Left, Bottom - 2, Left, Top + 3);
                    DrawLine(g, invalidRect, darkDark, Left, Top + 2, Left + 2, Top);
                    if (beginSelected)
                        DrawLine(g, invalidRect, darkDark, Left + 3, Top, Right + 1, Top);
                    else
                        DrawLine(g, invalidRect, darkDark, Left + 3, Top, Right, Top);
                    DrawLine(g, invalidRect, dark, Left + 1, Bottom - 2, Left + 1, Top + 2);
                    if (beginSelected)
                        DrawLine(g, invalidRect, dark, Left + 2, Top + 1, Right + 1, Top + 1);
                    else
                        DrawLine(g, invalidRect, dark, Left + 2, Top + 1, Right, Top + 1);
                    if (endSelected)
                        DrawLine(g, invalidRect, light, Left + 2, Bottom, Right + 1, Bottom);
                    else
                        DrawLine(g, invalidRect, light, Left + 2, Bottom, Right, Bottom);
                    if (endSelected)
                        DrawLine(g, invalidRect, lightLight, Left + 1, Bottom - 1, Right + 1, Bottom - 1);
                    else
                        DrawLine(g, invalidRect, lightLight, Left + 1, Bottom - 1, Right, Bottom - 1);
                    break;
                case TabOrientation.RightTop:
                case TabOrientation.RightBottom:
                    // Right tabs push Left in by one, and flush sides start their horizontal lines
                    // at Left - 1.
                    if (isSelectedTab)
                        Left++;
                    if (beginSelected)
                        DrawLine(g, invalidRect, darkDark, Left - 1, Top, Right - 3, Top);
                    else
                        DrawLine(g, invalidRect, darkDark, Left, Top, Right - 3, Top);
                    DrawLine(g, invalidRect, darkDark, Right - 2, Top, Right - 1, Top + 1);
                    if (beginSelected)
                        DrawLine(g, invalidRect, dark, Left - 1, Top + 1, Right - 2, Top + 1);
                    else
                        DrawLine(g, invalidRect, dark, Left, Top + 1, Right - 2, Top + 1);
                    if (endSelected)
                        DrawLine(g, invalidRect, lightLight, Left - 1, Bottom - 1, Right - 2, Bottom - 1);
                    else
                        DrawLine(g, invalidRect, lightLight, Left, Bottom - 1, Right - 2, Bottom - 1);
                    DrawLine(g, invalidRect, lightLight, Right - 1, Bottom - 2, Right - 1, Top + 2);
                    if (endSelected)
                        DrawLine(g, invalidRect, light, Left - 1, Bottom, Right - 3, Bottom);
                    else
                        DrawLine(g, invalidRect, light, Left, Bottom, Right - 3, Bottom);
                    DrawLine(g, invalidRect, light, Right - 2, Bottom, Right, Bottom - 2);
                    DrawLine(g, invalidRect, light, Right, Top + 2, Right, Bottom - 3);
                    break;
            }
            g.Clip = clip;
            // Since we are getting a clone of the clipping region from the graphics object,
            // we need to dispose that clone when the caller is done using it.
            // 
            clip.Dispose( );
        }
        /// <summary>
        /// Draws the segment only when it may show inside invalidRect: either endpoint lies inside,
        /// or its bounding box overlaps it. A diagonal is tested by its whole box, so it can be
        /// drawn even when the line itself passes beside the rectangle.
        /// </summary>
        private static void DrawLine(Graphics g, Rectangle invalidRect, Pen pen, int ptX, int ptY, int ptX2, int ptY2)
        {
            int minX = Math.Min(ptX, ptX2);
            int minY = Math.Min(ptY, ptY2);
            int maxX = Math.Max(ptX, ptX2);
            int maxY = Math.Max(ptY, ptY2);
            // FromLTRB makes Width = maxX - minX, so a vertical line gets Width 0 and a horizontal
            // one Height 0.
            Rectangle bounds = Rectangle.FromLTRB(minX, minY, maxX, maxY);
            // Rectangle.IntersectsWith uses strict comparisons, so a zero-width box on
            // invalidRect's left edge never counts; widening it by one lets it. For example, the
            // line x = 5 from y = -10 to 30 against invalidRect (5, 0, 10, 10) has neither
            // endpoint inside, and only the widened box (5, -10, 1, 40) intersects.
            if (bounds.Width == 0 && ptX == ptX2)
                bounds.Width += 1;
            else if (bounds.Height == 0 && ptY == ptY2)
                bounds.Height += 1;
            // Contains treats Right and Bottom as exclusive, so an endpoint lying just past
            // invalidRect's last column or row does not count on its own.
            if (invalidRect.Contains(ptX, ptY) || invalidRect.Contains(ptX2, ptY2) || invalidRect.IntersectsWith(bounds))
                g.DrawLine(pen, ptX, ptY, ptX2, ptY2);
        }
        /// <summary>
        /// Keeps the five-argument form for callers and forwards to the six-argument overload with
        /// false as the last argument.
        /// </summary>
        protected void DrawVisualStudio2005Tab(TabOrientation side, Rectangle rect, ref UIElementDrawParams drawParams, Color baseColor, ITabItem tab)
        {
            this.DrawVisualStudio2005Tab(side, rect, ref drawParams, baseColor, tab, false);
        }
    }
}
