/*
 * Draws element borders in a given style onto a Graphics. The color-based DrawBorders overloads
 * pick pens from the draw cache for the style: one shared pen for dotted, dashed, solid and
 * rounded looks, four pens for 3D looks, and an outer and inner pair for TwoColor. Rounded1Etched
 * and WindowsVista are painted by their own routines and return early. Other styles reach
 * DrawBordersHelper, which draws an inner ring one pixel in when an inner pen exists, then the
 * outer border as rounded corners or straight edges. The pen-based overload takes the caller's
 * pens and goes straight to the helper.
 */
namespace Infragistics.Win
{
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	/// <summary>
	/// Static class with helper methods used for performing commonly used drawing operations
	/// Note: Be careful in changine the implementation of this class to make sure the that
	/// any methods you add or modify remain thread safe.</summary>
	public partial class DrawUtility
	{
		/// <summary>
		/// Returns the color unchanged when it is already fully opaque or empty. Otherwise it
		/// builds a new color with alpha 255 and the same RGB, so (128, 10, 20, 30) becomes (255,
		/// 10, 20, 30). The empty check keeps Color.Empty empty instead of turning it into opaque
		/// black.
		/// </summary>
		internal static System.Drawing.Color MakeOpaque( System.Drawing.Color color )
		{
			if ( 255 == color.A || color.IsEmpty )
				return color;

			return System.Drawing.Color.FromArgb( 255, (int)color.R, (int)color.G, (int)color.B );
		}

		internal static void DrawBorders(Graphics gr, UIElementBorderStyle style, Border3DSide sides,
			Color borderColor, Color borderColor2, Color borderColor3DBase,
			Rectangle rect, Rectangle invalidRect, bool flatMode, IDrawCache drawCache, bool isPrint)
		{ 
			// Forwards with Corners.All, so rounded styles round every corner.
			DrawBorders( gr, style, sides, Corners.All, borderColor, borderColor2, borderColor3DBase, 
				rect, invalidRect, flatMode, drawCache, isPrint );
		}

		internal static void DrawBorders(Graphics gr, UIElementBorderStyle style, Border3DSide sides, Corners roundedCorners,
			Color borderColor, Color borderColor2, Color borderColor3DBase,
			Rectangle rect, Rectangle invalidRect, bool flatMode, IDrawCache drawCache, bool isPrint)
		{
			// if sides is set to 0 then return
			//
			if ( 0 == (int)sides )
				return;
			
			// Either None or a zero style value means there is no border to draw.
			if (style == UIElementBorderStyle.None || style == 0)
				return;

			// Printing is treated like flat mode, so the switch below only sees the style after
			// AdjustBorderStyle has mapped it.
			style = AdjustBorderStyle( style, flatMode || isPrint );

			// Styles that set only outer pens leave the inner pens null, and the helper uses that
			// null to skip the inner ring.
			Pen outerLeftTopPen = null;
			Pen outerRightBottomPen = null;
			Pen innerLeftTopPen = null;
			Pen innerRightBottomPen = null;

			switch ( style )
			{
				case UIElementBorderStyle.Dotted:
					// Both outer pen slots share one pen, so all four edges get the same dotted
					// line and color.
					outerRightBottomPen = outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.Dotted, borderColor );
					break;
				//
				case UIElementBorderStyle.Dashed:
					outerRightBottomPen = outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.Dashed, borderColor );
					break;
				//
				case UIElementBorderStyle.Solid: 
				// Solid and all three rounded styles share a plain solid pen. The corner shape is
				// chosen later in DrawBordersHelper.
				case UIElementBorderStyle.Rounded1:
				case UIElementBorderStyle.Rounded4:
				case UIElementBorderStyle.Rounded3:
					outerRightBottomPen = outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.Solid, borderColor );
					break;
				//
				case UIElementBorderStyle.Inset:

					// The Control* pen types are used only when the base color equals
					// SystemColors.Control. Color equality also compares known-color identity, so
					// an ARGB color with Control's values takes the else branch and gets pens
					// derived from borderColor3DBase.
					if (borderColor3DBase == System.Drawing.SystemColors.Control)
					{
						// Inset puts the darker shades on the top-left and the lighter ones on the
						// bottom-right, with the darkest shade on the inner ring, so the area
						// looks sunken.
						outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.ControlDark, borderColor3DBase );

						outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.ControlLightLight, borderColor3DBase );

						innerLeftTopPen = drawCache.GetPen( DrawCache.PenType.ControlDarkDark, borderColor3DBase );

						innerRightBottomPen = drawCache.GetPen( DrawCache.PenType.ControlLight, borderColor3DBase );
					}
					else
					{
						outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.Dark, borderColor3DBase );

						outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.LightLight, borderColor3DBase );

						innerLeftTopPen = drawCache.GetPen( DrawCache.PenType.DarkDark, borderColor3DBase );

						innerRightBottomPen = drawCache.GetPen( DrawCache.PenType.Light, borderColor3DBase );
					}

					break;
				//
				case UIElementBorderStyle.Raised:

					if (borderColor3DBase == System.Drawing.SystemColors.Control)
					{
						// Raised reverses Inset: the light shades go top-left and the darkest goes
						// on the outer bottom-right.
						outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.ControlLight, borderColor3DBase );

						outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.ControlDarkDark, borderColor3DBase );

						innerLeftTopPen = drawCache.GetPen( DrawCache.PenType.ControlLightLight, borderColor3DBase );

						innerRightBottomPen = drawCache.GetPen( DrawCache.PenType.ControlDark, borderColor3DBase );
					}
					else
					{
						outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.Light, borderColor3DBase );

						outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.DarkDark, borderColor3DBase );

						innerLeftTopPen = drawCache.GetPen( DrawCache.PenType.LightLight, borderColor3DBase );

						innerRightBottomPen = drawCache.GetPen( DrawCache.PenType.Dark, borderColor3DBase );
					}

					break;
				//
				case UIElementBorderStyle.InsetSoft:

					// The soft variants set only the outer pair, so they draw a single one-pixel
					// 3D ring.
					if (borderColor3DBase == System.Drawing.SystemColors.Control)
					{
						outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.ControlDark, borderColor3DBase );

						outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.ControlLightLight, borderColor3DBase );
					}
					else
					{
						outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.Dark, borderColor3DBase );

						outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.LightLight, borderColor3DBase );
					}
					break;
				//
				case UIElementBorderStyle.RaisedSoft:

					if (borderColor3DBase == System.Drawing.SystemColors.Control)
					{
						outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.ControlLightLight, borderColor3DBase );
						
						outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.ControlDark, borderColor3DBase );
					}
					else
					{
						outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.LightLight, borderColor3DBase );

						outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.Dark, borderColor3DBase );
					}

					break;
				//
				case UIElementBorderStyle.Etched:
					// Etched gives the inner ring the outer ring's colors in mirror order, which
					// draws a groove.
					if (borderColor3DBase == System.Drawing.SystemColors.Control)
					{
						outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.ControlDark, borderColor3DBase );

						outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.ControlLightLight, borderColor3DBase );
						
						innerLeftTopPen = drawCache.GetPen( DrawCache.PenType.ControlLightLight, borderColor3DBase );
						
						innerRightBottomPen = drawCache.GetPen( DrawCache.PenType.ControlDark, borderColor3DBase );
					}
					else
					{
						outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.Dark, borderColor3DBase );

						outerRightBottomPen = drawCache.GetPen( DrawCache.PenType.LightLight, borderColor3DBase );

						innerLeftTopPen = drawCache.GetPen( DrawCache.PenType.LightLight, borderColor3DBase );

						innerRightBottomPen = drawCache.GetPen( DrawCache.PenType.Dark, borderColor3DBase );
					}
					break;

				case UIElementBorderStyle.Rounded1Etched:
					// This style draws itself with both border colors and returns, so the shared
					// helper and roundedCorners are never used for it here.
					DrawRoundedSmallEtchedBorder( gr, sides, borderColor, borderColor2, rect, invalidRect );
					return;

				case UIElementBorderStyle.Rounded4Thick:
					// Uses the Thick pen type, which the helper later pairs with the same pen type
					// for rounded drawing.
					outerRightBottomPen = outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.Thick, borderColor );
					break;

				case UIElementBorderStyle.TwoColor:
					outerRightBottomPen = outerLeftTopPen = drawCache.GetPen( DrawCache.PenType.Solid, borderColor );
					// TwoColor draws the outer ring in borderColor and the inner ring in
					// borderColor2.
					innerRightBottomPen = innerLeftTopPen = drawCache.GetPen( DrawCache.PenType.Solid2, borderColor2 );
					break;

                // Each requested side gets a color with borderColor's hue and with brightness and
                // saturation raised by a fixed amount for that side. For example, brightness 0.5
                // gives about 0.81 for the right side. Sides not in the flags stay Color.Empty.
                // DrawMultiColorBorder paints the result, and the method returns without calling
                // the helper.
                case UIElementBorderStyle.WindowsVista:
                    {
                        Color border = borderColor;
                        Color left = Color.Empty;
                        Color right = Color.Empty;
                        Color bottom = Color.Empty;

                        float colorBrightness, colorSaturation;

                        border = borderColor;
                        float hue = border.GetHue();
                        float brightness = border.GetBrightness();
                        float saturation = border.GetSaturation();

                        if ((sides & Border3DSide.Right) == Border3DSide.Right)
                        {
                            colorBrightness = brightness + .30980393f;
                            colorSaturation = saturation + .050980393f;

                            right = Infragistics.Shared.XPItemColor.ColorFromHLS(hue, colorBrightness, colorSaturation);
                        }
                        if ((sides & Border3DSide.Left) == Border3DSide.Left)
                        {
                            colorBrightness = brightness + .34901962f;
                            colorSaturation = saturation + .031372550f;

                            left = Infragistics.Shared.XPItemColor.ColorFromHLS(hue, colorBrightness, colorSaturation);
                        }
                        if ((sides & Border3DSide.Bottom) == Border3DSide.Bottom)
                        {
                            colorBrightness = brightness + .3647059f;
                            colorSaturation = saturation + .12156863f;

                            bottom = Infragistics.Shared.XPItemColor.ColorFromHLS(hue, colorBrightness, colorSaturation);
                        }

                        DrawMultiColorBorder( gr, border, left, right, bottom, rect, invalidRect );
                    }
                    return;
			}

			DrawBordersHelper(gr, style, sides, roundedCorners, outerLeftTopPen, outerRightBottomPen, innerLeftTopPen, innerRightBottomPen, rect, invalidRect, drawCache );
		}

		/// <summary>
		/// Skips pen selection and passes the caller's pens through after the same early exits and
		/// style adjustment. Rounded1Etched and WindowsVista are not special-cased here, so they
		/// fall to the helper's own switch.
		/// </summary>
		internal static void DrawBorders( Graphics gr, UIElementBorderStyle style, Border3DSide sides, Corners roundedCorners,
			System.Drawing.Pen outerLeftTopPen, System.Drawing.Pen outerRightBottomPen, System.Drawing.Pen innerLeftTopPen, System.Drawing.Pen innerRightBottomPen, 
			Rectangle rect, Rectangle invalidRect, bool flatMode, IDrawCache drawCache, bool isPrint )
		{
			// if sides is set to 0 then return
			//
			if ( 0 == (int)sides )
				return;
			
			if (style == UIElementBorderStyle.None || style == 0)
				return;

			UIElementBorderStyle adjustedStyle;
			
			// Printing uses the same flat look as flat mode.
			adjustedStyle = AdjustBorderStyle( style, flatMode || isPrint );

			DrawBordersHelper(gr, adjustedStyle, sides, roundedCorners, outerLeftTopPen, outerRightBottomPen, innerLeftTopPen, innerRightBottomPen, rect, invalidRect, drawCache );
		}

			
		/// <summary>
		/// Draws the inner ring first and then the outer border, using the same rectangle for both
		/// calls and shrinking it only for the inner ring.
		/// </summary>
		private static void DrawBordersHelper(Graphics gr, UIElementBorderStyle style, Border3DSide sides, Corners roundedCorners,
			Pen outerLeftTopPen, Pen outerRightBottomPen, Pen innerLeftTopPen, Pen innerRightBottomPen, 
			Rectangle rect, Rectangle invalidRect, IDrawCache drawCache )
		{				
			// Dotted and Dashed both set drawDots, which is passed on to the straight-edge drawing
			// call.
			bool drawDots = (style == UIElementBorderStyle.Dotted || style == UIElementBorderStyle.Dashed);

			// If there is an inner pen then draw the inner border first
			if (innerLeftTopPen != null && style != UIElementBorderStyle.Rounded1Etched)
			{
				Rectangle innerRect = rect;

				// With all sides, Inflate(-1, -1) moves every edge in one pixel, so (0,0,10,10)
				// becomes (1,1,8,8). With some sides, only the edges being drawn move in. For
				// example, Left|Top turns (0,0,10,10) into (1,1,9,9).
				if ( sides == Border3DSide.All )
					innerRect.Inflate( -1, -1 );
				else
				{
					if ( (sides & Border3DSide.Left) != 0 )
					{
						innerRect.X		+= 1;
						innerRect.Width -= 1;
					}

					if ( (sides & Border3DSide.Top) != 0 )
					{
						innerRect.Y		 += 1;
						innerRect.Height -= 1;
					}

					if ( (sides & Border3DSide.Right) != 0 ) innerRect.Width	-= 1;
					if ( (sides & Border3DSide.Bottom) != 0 )innerRect.Height -= 1;
				}

				// The inner ring is always drawn with straight edges, even for rounded styles.
				DrawBordersHelper(gr, sides, innerLeftTopPen, innerRightBottomPen, innerRect, invalidRect, drawDots );

			}


			switch ( style )
			{
				case UIElementBorderStyle.Rounded1:
					DrawRounded1Border( gr, sides, outerLeftTopPen, rect, invalidRect, roundedCorners, true );
					break;

				// Draws nothing for the outer border. This style is only reached here through the
				// pen-based overload, because the color-based overload returns earlier.
				case UIElementBorderStyle.Rounded1Etched:
					break;

				// Rounded4 and Rounded4Thick both pass 4 and differ only in pen type. Rounded3
				// passes 3.
				case UIElementBorderStyle.Rounded4:
					DrawRoundedBorderHelper( drawCache, gr, sides, roundedCorners, 
						outerLeftTopPen, DrawCache.PenType.Solid, rect, invalidRect, 4 );
					break;
                case UIElementBorderStyle.Rounded4Thick:
					DrawRoundedBorderHelper( drawCache, gr, sides, roundedCorners, 
						outerLeftTopPen, DrawCache.PenType.Thick, rect, invalidRect, 4 );
					break;

                case UIElementBorderStyle.Rounded3: 
					DrawRoundedBorderHelper( drawCache, gr, sides, roundedCorners, 
						outerLeftTopPen, DrawCache.PenType.Solid, rect, invalidRect, 3 );
					break;

				// All other styles draw straight edges with the top-left and bottom-right pens.
				default:
					DrawBordersHelper(gr, sides, outerLeftTopPen, outerRightBottomPen, rect, invalidRect, drawDots );
					break;
			}
		}		
	}
}
