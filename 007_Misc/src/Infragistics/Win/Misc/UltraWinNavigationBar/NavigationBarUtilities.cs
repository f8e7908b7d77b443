/*
 * Supplies static helpers for painting navigation bar chrome with GDI+. A Desktop Window Manager
 * query reads the system colorization color; an OS major-version check and a catch-all keep it
 * falling back to Color.Empty and false. The nested Draw class paints one-pixel borders with
 * hand-built 1x1 or 2x2 corner bitmaps, scales alpha through AdjustOpacity (which the border
 * painters and the color scheme also use), positions one rectangle inside another by alignment,
 * and draws button borders shaped by the normal, hot-tracked and pressed states. None of the
 * helpers keep state between calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	internal class NavigationBarUtilities
	{
		// ------------------------------------------------------------

		#region DWM [Windows Vista Desktop Window Manager]

		[DllImport("dwmapi", CharSet = CharSet.Auto, ExactSpelling = true)]
		static extern IntPtr DwmGetColorizationColor(ref uint colorization, ref bool opaque);
		/// <summary>
		/// Returns true with the DWM colorization color only on OS major version 6 or later and
		/// only when the native call completes. Otherwise color stays Color.Empty and the result is
		/// false. The opaque flag the API reports is read into a local and discarded.
		/// </summary>
		internal static bool GetColorizationColor(out Color color)
		{
			color = Color.Empty;
			bool success = false;

			if (NavigationBarUtilities.IsVista)
			{
				// A missing dwmapi library or entry point shows up as an exception at the call,
				// and the empty catch absorbs it.
				try
				{
					bool opaque = false;
					uint colorization = 0;

					DwmGetColorizationColor(ref colorization, ref opaque);
					// The packed 32-bit value is reinterpreted as ARGB, so its high byte becomes
					// the alpha channel.
					color = Color.FromArgb((int)colorization);
					success = !color.IsEmpty;
				}
				catch
				{
					// the colorization color is optional; any failure leaves the default in place
				}
			}

			return success;
		}

		#endregion // DWM [Windows Vista Desktop Window Manager]

		// ------------------------------------------------------------

		#region General

		internal static bool IsVista
		{
			get
			{
				// True for every OS version whose major number is 6 or above.
				return Environment.OSVersion.Version.Major >= 6;
			}
		}

		internal static Margins EmptyMargins
		{
			get
			{
				return new Margins(0, 0, 0, 0, false);
			}
		}

		internal static Point CursorLocationWithToolTipOffset
		{
			get
			{
				Point location = Control.MousePosition;
				// Moves the screen-coordinate mouse position 20 pixels down so a tooltip placed
				// there sits below the pointer; X is unchanged.
				location.Offset(0, 20);
				return location;
			}
		} 

		#endregion // General

		// ------------------------------------------------------------

		#region Nested Class: Draw

		internal class Draw
		{
			/// <summary>
			/// Named alpha levels; OPACITY_40 and OPACITY_144 equal the light and dark
			/// middle-border opacities of the color scheme's control colors.
			/// </summary>
			internal const int OPACITY_32 = 32;
			internal const int OPACITY_40 = 40;
			internal const int OPACITY_96 = 96;
			internal const int OPACITY_144 = 144;
			internal const int OPACITY_240 = 240;

			/// <summary>
			/// Alpha of the faint black pixel used for each corner when the corner size clamps to
			/// one.
			/// </summary>
			private const int CORNER_SHADOW_OPACITY_RADIUS_ONE = 22;

			// ------------------------------------------------------------

			#region 'static(internal)' methods

			internal static void DrawControlBorders(Graphics gr, Rectangle rect, Color baseColor, int baseAlpha, Color bottomColor, int cornerSize, bool outermost)
			{
				// Draws a one-pixel outline spanning rect.Left..rect.Right and
				// rect.Top..rect.Bottom inclusive, with the four corners replaced by small
				// bitmaps; an empty baseColor draws nothing. The top and both sides use baseColor
				// at baseAlpha and the bottom uses bottomColor. When bottomColor is given, the
				// sides fade from it at the bottom up to the top color.
				if (baseColor.IsEmpty)
					return;

				// make sure that the starting values are OK
				baseAlpha = Math.Min(baseAlpha, 255);
				// baseAlpha is clamped into 0..255 before Color.FromArgb, which throws on an
				// out-of-range alpha: 300 becomes 255 and -5 becomes 0.
				baseAlpha = Math.Max(baseAlpha, 0);

				Color topRightColor = Color.FromArgb(baseAlpha, baseColor);			
				// The gradient choice is made before bottomColor is defaulted; without a bottom
				// color the bottom edge and both sides all use the top color.
				bool useLinearGradient = !bottomColor.IsEmpty;
				if (bottomColor.IsEmpty)
					bottomColor = topRightColor;

				// the corner size is limited to one or two pixels
				cornerSize = Math.Max(cornerSize, 1);
				// Clamped to 1 or 2, so 0 becomes 1 and 5 becomes 2. The edge lines stop
				// cornerSize pixels short of each corner to leave room for the corner bitmaps.
				cornerSize = Math.Min(cornerSize, 2);

				using (Pen topRight = new Pen(topRightColor))
				{
					gr.DrawLine(topRight, new Point(rect.Left + cornerSize, rect.Top), new Point(rect.Right - cornerSize, rect.Top));
				}

				using (Pen bottomBorder = new Pen(bottomColor))
				{
					gr.DrawLine(bottomBorder, new Point(rect.Left + cornerSize, rect.Bottom), new Point(rect.Right - cornerSize, rect.Bottom));
				}

				Point top = new Point(rect.Left, rect.Top + cornerSize);
				Point bottom = new Point(rect.Left, rect.Bottom - cornerSize);

				Brush brush = null; 
				if (useLinearGradient)
				{
					// linearGradient brush moves point1 --> point2 
					Point topOffset = new Point(top.X, top.Y - 1);
					// The gradient runs from bottomColor at the bottom point to the top color one
					// pixel above the top point, so the line's top pixel still falls inside the
					// gradient span.
					brush = new LinearGradientBrush(bottom, topOffset, bottomColor, topRightColor);
				}
				else
				{
					brush = new SolidBrush(topRightColor);
				}

				using (Pen border = new Pen(brush))
				{
					if (useLinearGradient)
						gr.DrawLine(border, bottom, top);
					else
						gr.DrawLine(border, top, bottom);

					// The gradient varies only vertically, so shifting the line right by
					// rect.Width shades the right edge the same way as the left.
					top.Offset(rect.Width, 0);
					bottom.Offset(rect.Width, 0);
					gr.DrawLine(border, top, bottom);	

					border.Dispose();
					brush.Dispose();
				}

				// Corner pixels fade the top color. For alpha 240, an outermost border gives 102
				// for the tip and 188 for its neighbours; an inner border gives 160 and 204.
				float alpha1 = (outermost) ? 0.4285f : 0.667f;
				float alpha2 = (outermost) ? 0.7857f : 0.85f;
				Color cornerColor1 = AdjustOpacity(topRightColor, alpha1);
				Color cornerColor2 = AdjustOpacity(topRightColor, alpha2);

				Bitmap cornerImage1 = new Bitmap(cornerSize, cornerSize);
				Bitmap cornerImage2 = new Bitmap(cornerSize, cornerSize);
				Bitmap cornerImage3 = new Bitmap(cornerSize, cornerSize);
				Bitmap cornerImage4 = new Bitmap(cornerSize, cornerSize);
	
				// A one-pixel corner ignores the border colors and uses a faint black dot.
				if (cornerSize == 1)
				{
					// a single pixel corner gets a faint black shadow
					Color cornerSolidColor = Color.FromArgb(CORNER_SHADOW_OPACITY_RADIUS_ONE, Color.Black);

					cornerImage1.SetPixel(0, 0, cornerSolidColor);
					cornerImage2.SetPixel(0, 0, cornerSolidColor);
					cornerImage3.SetPixel(0, 0, cornerSolidColor);
					cornerImage4.SetPixel(0, 0, cornerSolidColor);
				}
				else
				{
					// setup the corner images
					cornerImage1.SetPixel(0, 0, cornerColor1);
					// In a 2x2 corner the outermost pixel takes the fainter color, the two pixels
					// touching the edge lines take the stronger one, and the inward pixel stays
					// transparent; the other three images mirror this layout for their corners.
					cornerImage1.SetPixel(1, 0, cornerColor2);
					cornerImage1.SetPixel(0, 1, cornerColor2);
					cornerImage1.SetPixel(1, 1, Color.Transparent);

					cornerImage2.SetPixel(0, 0, cornerColor2);
					cornerImage2.SetPixel(1, 0, cornerColor1);
					cornerImage2.SetPixel(0, 1, Color.Transparent);
					cornerImage2.SetPixel(1, 1, cornerColor2);

					// the bottom corners of inner borders use a lighter shading
					if (!outermost)
					{
						// Inner borders fade their bottom corners further: the tip becomes fully
						// transparent and the neighbours get half the scalar, so 0.85 becomes
						// 0.425.
						alpha2 *= 0.5f;
						alpha1 = 0;
					}

					// The bottom corners derive from bottomColor, which equals the top color when
					// no gradient is used.
					cornerColor1 = AdjustOpacity(bottomColor, alpha1);
					cornerColor2 = AdjustOpacity(bottomColor, alpha2);

					cornerImage3.SetPixel(0, 0, cornerColor2);
					cornerImage3.SetPixel(1, 0, Color.Transparent);
					cornerImage3.SetPixel(0, 1, cornerColor1);
					cornerImage3.SetPixel(1, 1, cornerColor2);

					cornerImage4.SetPixel(0, 0, Color.Transparent);
					cornerImage4.SetPixel(1, 0, cornerColor2);
					cornerImage4.SetPixel(0, 1, cornerColor2);
					cornerImage4.SetPixel(1, 1, cornerColor1);
				}

				// "overlap" the bottom and rights sides as they are simpler to draw 
				// due to the solid background to the outer edges being drawn first
				int overlap = cornerSize - 1;
				// overlap is 1 for two-pixel corners and 0 for one-pixel ones, so the outer pixel
				// of each right or bottom bitmap lands on rect.Right or rect.Bottom, where the
				// edge lines end.
				gr.DrawImageUnscaled(cornerImage1, rect.Location);
				gr.DrawImageUnscaled(cornerImage2, new Point(rect.Right - overlap, rect.Top));
				gr.DrawImageUnscaled(cornerImage3, new Point(rect.Left, rect.Bottom - overlap));
				gr.DrawImageUnscaled(cornerImage4, new Point(rect.Right - overlap, rect.Bottom - overlap));
				cornerImage1.Dispose();
				cornerImage2.Dispose();
				cornerImage3.Dispose();
				cornerImage4.Dispose();
			}

			/// <summary>
			/// Draws the same inclusive one-pixel outline in a single color, with fixed 2x2 corners
			/// whose tip pixel is always transparent; an empty baseColor draws nothing.
			/// </summary>
			internal static void DrawLocationListItemBorders(Graphics gr, Rectangle rect, 
				Color baseColor, bool outer)
			{
				// draws a border of baseColor around the rect with rounded 2px corners
				if (baseColor.IsEmpty)
					return;

				int cornerSize = 2;
				using (Pen borderTop = new Pen(baseColor))
				{
					gr.DrawLine(borderTop, new Point(rect.Left + cornerSize, rect.Top), 
						new Point(rect.Right - cornerSize, rect.Top));
				}

				using (Pen borderLeft = new Pen(baseColor))
				{
					gr.DrawLine(borderLeft, new Point(rect.Left, rect.Top + cornerSize), 
						new Point(rect.Left, rect.Bottom - cornerSize));
				}

				using (Pen borderBottom = new Pen(baseColor))
				{
					gr.DrawLine(borderBottom, new Point(rect.Left + cornerSize, rect.Bottom),
						new Point(rect.Right - cornerSize, rect.Bottom));
				}

				using (Pen borderRight = new Pen(baseColor))
				{
					gr.DrawLine(borderRight, new Point(rect.Right, rect.Top + cornerSize),
						new Point(rect.Right, rect.Bottom - cornerSize));
				}

				// For outer borders, the inner corner pixel gets alpha times 0.75 and the edge
				// pixels alpha times 0.5625, so 255 gives 191 and 143. Otherwise the inner pixel
				// is transparent and the edge pixels get alpha times 1.5, clamped, so 128 gives
				// 192.
				float innerOpacity = (outer) ? 0.75f : 1.5f;
				
				Color innerColor = (outer) ? AdjustOpacity(baseColor, innerOpacity) : Color.Transparent;
				Color outerColor = (outer) ? AdjustOpacity(innerColor, innerOpacity) : AdjustOpacity(baseColor, innerOpacity);

				Bitmap cornerImage1 = new Bitmap(cornerSize, cornerSize);
				Bitmap cornerImage2 = new Bitmap(cornerSize, cornerSize);
				Bitmap cornerImage3 = new Bitmap(cornerSize, cornerSize);
				Bitmap cornerImage4 = new Bitmap(cornerSize, cornerSize);

				// Each corner image shades the two pixels next to the edge lines with outerColor
				// and the diagonal inner pixel with innerColor.
				cornerImage1.SetPixel(0, 0, Color.Transparent);
				cornerImage1.SetPixel(1, 0, outerColor);
				cornerImage1.SetPixel(0, 1, outerColor);
				cornerImage1.SetPixel(1, 1, innerColor);

				cornerImage2.SetPixel(0, 0, outerColor);
				cornerImage2.SetPixel(1, 0, Color.Transparent);
				cornerImage2.SetPixel(0, 1, innerColor);
				cornerImage2.SetPixel(1, 1, outerColor);

				cornerImage3.SetPixel(0, 0, outerColor);
				cornerImage3.SetPixel(1, 0, innerColor);
				cornerImage3.SetPixel(0, 1, Color.Transparent);
				cornerImage3.SetPixel(1, 1, outerColor);

				cornerImage4.SetPixel(0, 0, innerColor);
				cornerImage4.SetPixel(1, 0, outerColor);
				cornerImage4.SetPixel(0, 1, outerColor);
				cornerImage4.SetPixel(1, 1, Color.Transparent);

				// "overlap" the bottom and rights sides as they are simpler to draw 
				// due to the solid background to the outer edges being drawn first
				int overlap = cornerSize - 1;
				// With the fixed corner size of 2 the overlap is 1, so the right and bottom images
				// end on rect.Right and rect.Bottom.
				gr.DrawImageUnscaled(cornerImage1, rect.Location);
				gr.DrawImageUnscaled(cornerImage2, new Point(rect.Right - overlap, rect.Top));
				gr.DrawImageUnscaled(cornerImage3, new Point(rect.Left, rect.Bottom - overlap));
				gr.DrawImageUnscaled(cornerImage4, new Point(rect.Right - overlap, rect.Bottom - overlap));
				cornerImage1.Dispose();
				cornerImage2.Dispose();
				cornerImage3.Dispose();
				cornerImage4.Dispose();
			}

			/// <summary>
			/// Scales only the alpha channel and keeps RGB. The product is truncated toward zero
			/// and then clamped, so alpha 200 with 1.5 gives 255 and any negative scalar gives 0.
			/// </summary>
			public static Color AdjustOpacity(Color baseColor, float opacityScalar)
			{
				int opacity = (int)(baseColor.A * opacityScalar);

				// clamp the result to a valid alpha value
				opacity = Math.Min(opacity, 255);
				opacity = Math.Max(opacity, 0);

				return Color.FromArgb(opacity, baseColor.R, baseColor.G, baseColor.B);
			}

			internal static void DeflateRect(ref Rectangle rect, Margins margins)
			{
				// Applies the margins to every side by passing Border3DSide.All.
				NavigationBarUtilities.Draw.DeflateRect(ref rect, margins, Border3DSide.All);
			}

			internal static void DeflateRect(ref Rectangle rect, Margins margins, Border3DSide sides)
			{
				// Delegates to the desktop alert utility; the rectangle is updated in place
				// through ref.
				DesktopAlertUtilities.DeflateRect(ref rect, margins, sides);
			}

			/// <summary>
			/// Positions rectToAdjust inside containingRect on each axis whose alignment is not
			/// Default, without changing its size; a Default axis keeps its current coordinate.
			/// </summary>
			internal static void AdjustRect(ref Rectangle rectToAdjust, Rectangle containingRect, HAlign hAlign, VAlign vAlign)
			{
				// set x and y to the default values (used when only one position is defined)
				rectToAdjust.X = (hAlign == HAlign.Default) ? rectToAdjust.X : containingRect.X;
				rectToAdjust.Y = (vAlign == VAlign.Default) ? rectToAdjust.Y : containingRect.Y;

				// Each non-Default axis starts at the container's origin, so an alignment with no
				// case below stays at the container's left or top edge.
				switch (hAlign)
				{
					case HAlign.Right:
						// For a container at X 10 with width 100 and a 30-wide rect, right
						// alignment gives 110 - 30 = 80.
						rectToAdjust.X = containingRect.Right - rectToAdjust.Width;
						break;
						
					case HAlign.Center:
						// Centering adds half the width difference to the container's X: with the
						// same sizes, 10 + 50 - 15 = 45. Integer division drops odd half pixels.
						rectToAdjust.X += (containingRect.Width / 2) - (rectToAdjust.Width / 2);
						break;
				}

				switch (vAlign)
				{
					case VAlign.Bottom:
						rectToAdjust.Y = containingRect.Bottom - rectToAdjust.Height;
						break;

					case VAlign.Middle:
						// Vertical centering works the same way, using heights.
						rectToAdjust.Y += (containingRect.Height / 2) - (rectToAdjust.Height / 2);
						break;
				}
			}

			#region DrawButtonBordersHelper

			/// <summary>
			/// Draws button borders with the inner right border present.
			/// </summary>
			internal static void DrawButtonBordersHelper(Graphics gr, Rectangle rect, 
				Color outerColor, Color middleColor, Color innerColor, 
				bool isPressed, bool isHotTracking, bool hasOuterRightBorder)
			{
				NavigationBarUtilities.Draw.DrawButtonBordersHelper(
					gr, rect, outerColor, middleColor, innerColor, 
					isPressed, isHotTracking, hasOuterRightBorder, true);
			}

			/// <summary>
			/// Draws button borders without forcing the one-pixel horizontal inset, so the inset
			/// applies only to hot-tracked or pressed buttons.
			/// </summary>
			internal static void DrawButtonBordersHelper(Graphics gr, Rectangle rect, 
				Color outerColor, Color middleColor, Color innerColor, 
				bool isPressed, bool isHotTracking, bool hasOuterRightBorder, bool hasInnerRightBorder)
			{
				NavigationBarUtilities.Draw.DrawButtonBordersHelper(
					gr, rect, outerColor, middleColor, innerColor, 
					isPressed, isHotTracking, hasOuterRightBorder, hasInnerRightBorder, false);
			}

			/// <summary>
			/// Draws the outer vertical borders, then inner lines that depend on state: a normal
			/// button gets only top and bottom lines, a hot-tracked one a full rectangle, and a
			/// pressed one a two-tone top-left bevel with middleColor outside and innerColor one
			/// pixel in. When isPressed is true, middleColor must be non-empty, since middlePen is
			/// otherwise null when drawn.
			/// </summary>
			internal static void DrawButtonBordersHelper(Graphics gr, Rectangle rect, 
				Color outerColor, Color middleColor, Color innerColor, 
				bool isPressed, bool isHotTracking, bool hasOuterRightBorder, 
				bool hasInnerRightBorder, bool forceVerticalBorderFullHeight)
			{
				// create the location button border colors
				Rectangle outerRect = rect;
				// Shrinking by one keeps lines drawn to Location plus Width or Height on the
				// rectangle's last pixel; for a 50x20 rect the right outer border lands at X + 49.
				outerRect.Width -= 1;
				outerRect.Height -= 1;

				Pen outerPen = new Pen(outerColor);
				Pen middlePen = (!middleColor.IsEmpty) ? new Pen(middleColor) : null;
				Pen innerPen = new Pen(innerColor);

				Point start = Point.Empty;
				Point end = Point.Empty;

				// draw the static left border
				start = outerRect.Location;
				end = start;
				end.Offset(0, outerRect.Height);
				gr.DrawLine(outerPen, start, end);
				
				// draw the static right border (if needed)
				if (hasOuterRightBorder)
				{
					start.Offset(outerRect.Width, 0);
					end.Offset(outerRect.Width, 0);
					gr.DrawLine(outerPen, start, end);
				}

				// draw the inner borders
				Rectangle innerRect = rect;
				// Hot, pressed or forced states inset the inner lines one pixel on each side so
				// they sit inside the outer vertical borders.
				if (isHotTracking || isPressed || forceVerticalBorderFullHeight)
				{
					innerRect.X += 1;
					innerRect.Width -= 2;
				}
				innerRect.Height -= 1;

				// An outer right border takes one more column; a missing inner right border gives
				// one column back, so the inner lines reach one pixel further right.
				if (hasOuterRightBorder)
					innerRect.Width -= 1;

				if (!hasInnerRightBorder)
					innerRect.Width += 1;				

				if (!isPressed && !isHotTracking)
				{
					// top horizontal line
					start = new Point(innerRect.Left, innerRect.Top);
					end = new Point(innerRect.Right, innerRect.Top);
					gr.DrawLine(innerPen, start, end);

					// bottom horizontal line
					start.Offset(0, innerRect.Height);
					end.Offset(0, innerRect.Height);
					gr.DrawLine(innerPen, start, end);
				}
				else if (!isPressed)
				{
					gr.DrawRectangle(innerPen, innerRect);
				}
				else
				{
					// left vertical outer line
					start = new Point(innerRect.Left, innerRect.Top);
					end = new Point(innerRect.Left, innerRect.Bottom);
					gr.DrawLine(middlePen, start, end);

					// top horizontal outer line
					start = new Point(innerRect.Left, innerRect.Top);
					end = new Point(innerRect.Right, innerRect.Top);
					gr.DrawLine(middlePen, start, end);

					// left vertical inner line
					start = new Point(innerRect.Left + 1, innerRect.Top + 1);
					end = new Point(innerRect.Left + 1, innerRect.Bottom);
					gr.DrawLine(innerPen, start, end);

					// top horizontal inner line
					int ultimateAddPixelsXFeelFree = 1;
					// The inner top line starts one pixel in, meeting the inner left line at its
					// top.
					start = new Point(innerRect.Left + ultimateAddPixelsXFeelFree, innerRect.Top + 1);
					end = new Point(innerRect.Right, innerRect.Top + 1);
					gr.DrawLine(innerPen, start, end);
				}

                if (outerPen != null)
                    outerPen.Dispose();

                if (middlePen != null)
                    middlePen.Dispose();

                if (innerPen != null)
                    innerPen.Dispose();
			}

			#endregion // DrawButtonBordersHelper

			#endregion // 'static(internal)' methods
		}

		#endregion // Nested Class: Draw
	}
}
