using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Diagnostics;
using Infragistics.Shared;

using Microsoft.Win32;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides utility methods used by Infragistics WinForms assemblies.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <b>DrawUtility</b> class provides a set of static (shared in Visual Basic .NET) methods which are
	///  generally used across all user interface elements in Infragistics WinForms that use the logical user interface 
	/// model.</p>
	/// </remarks>
	public partial class DrawUtility
	{
		/// <summary>
		/// Draws the background color using the specified Graphics object.
		/// </summary>
		/// <param name="control">The <see cref="Control"/> with which the background color is associated.</param>
		/// <param name="graphics">The device context for graphics operations. </param>
		/// <param name="appearanceData">The appearance settings for the element which provide the overriden background settings.</param>
		/// <param name="rect">The bounding rectangle of the element.</param>
		/// <param name="invalidRect">The invalidated area of the scene.</param>
		/// <param name="enabled"><b>true</b> if the associated element is enabled; otherwise <b>false</b>.</param>
		/// <param name="alphaBlendMode">How the alpha transparency level is combined with the mode appearance.AlphaLevel property value.</param>
		/// <param name="drawCache">The DrawCache that handles the pens, brushes, and images used by a particular element type.</param>
		/// <param name="blend">Custom factors and positions providing control over the blend of <b>BackColor</b> and <b>BackColor2</b> for dithering.</param>
		/// <remarks>
		/// <p class="body">The DrawBackColor method draws the background color using the specified Graphics object.</p>
		/// <p class="body">The method uses the <b>BackColor</b>, <b>BackColor2</b>, <b>BackGradientStyle</b>, <b>BackHatchStyle</b>, <b>BackColorAlpha</b>, and <b>AlphaLevel</b> properties of the specified appearance data in order to retrieve the back colors for the specified element.</p>
		/// <p class="body"><i>Why use the DrawBackColor method? All the properties that the method needs to render the back colors for an element are available as public properties.</i></p>
		/// <p class="body">The DrawBackColor method provides additional features that help you create your own custom control elements that render in the same way as the standard Infragistics LUI elements:</p>
		/// <p class="body">- Automatically applies various gradients based on the BackGradientStyle property value.</p>
		/// <p class="body">- Supports additional hatch styles beyond those supported by GDI+.</p>
		/// <p class="body">- Uses roles applied to the UI Element being drawn to calculate the alpha values to apply to colors.</p>
		/// <p class="body">- Applies the shared DrawCache's implementation of pens, brushes and images to improve performance by recycling objects.</p>
		/// </remarks>
		internal static void DrawBackColor(
			Control control,
			Graphics graphics,
			ref AppearanceData appearanceData,
			Rectangle rect,
			Rectangle invalidRect,
			bool enabled,
			IDrawCache drawCache,
			AlphaBlendMode alphaBlendMode,
			Blend blend)
		{
			if (graphics == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_9"));

			System.Drawing.Color backColor = appearanceData.GetBackColor(enabled);
			System.Drawing.Color backColor2 = appearanceData.GetBackColor2(enabled);

			// Determine appropriate alpha level and apply to colors before drawing
			short alphaLevel = DrawUtility.GetAlphaLevel(alphaBlendMode, appearanceData.BackColorAlpha, appearanceData.AlphaLevel);
			backColor = DrawUtility.GetAlphaBlendColor(backColor, (byte)alphaLevel);
			backColor2 = DrawUtility.GetAlphaBlendColor(backColor2, (byte)alphaLevel);

			GradientStyle gradientStyle = appearanceData.BackGradientStyle;

			// The styles that add a glass overlay are drawn even when both colors match.
			bool requireDistinctColors;

			switch (gradientStyle)
			{
				case GradientStyle.HorizontalWithGlassTop50:
				case GradientStyle.VerticalWithGlassRight50:
				case GradientStyle.HorizontalWithGlassBottom50:
				case GradientStyle.VerticalWithGlassLeft50:
				case GradientStyle.VistaVertical:
				case GradientStyle.GlassVertical:

					requireDistinctColors = false;
					break;

				default:

					requireDistinctColors = true;
					break;
			}

			bool drawGradient;

			switch (gradientStyle)
			{
				case GradientStyle.Default:
				case GradientStyle.None:
					drawGradient = false;
					break;
				default:
					drawGradient = ( !requireDistinctColors || backColor != backColor2 ) && !backColor2.IsEmpty;
					break;
			}

			if ( !drawGradient )
			{
				if (appearanceData.BackHatchStyle == BackHatchStyle.Default ||
					appearanceData.BackHatchStyle == BackHatchStyle.None ||
					backColor == backColor2 ||
					backColor2.IsEmpty)
				{

					Brush b = null;

					if ( null != drawCache )
						b = drawCache.GetBackBrush( backColor );
					else if ( Color.Transparent == backColor )
						b = new SolidBrush( Color.Transparent );
					else if ( null != drawCache )
						b = new SolidBrush( drawCache.GetNearestBackColor( backColor ) );
					else
						b = new SolidBrush( DrawUtility.GetNearestColor( graphics, Utilities.GetNonSystemColor( backColor ) ) );
				
					if (null != b)
					{
						graphics.FillRectangle(b, Rectangle.Intersect(rect, invalidRect));

						// Only dispose of it if we retrieved it directly.
						//
						if (null == drawCache)
						{
							b.Dispose();
							b = null;
						}
					}

					return;
				}

				// Hatch Process
				//
				HatchBrush hatchBrush = null;
				HatchStyle hatchStyle = AppearanceData.ConvertToHatchStyle(appearanceData.BackHatchStyle);

				Color backColor0;
				if ( Color.Transparent == backColor )
					backColor0 = Color.Transparent;
				else if ( null != drawCache )
					backColor0 = drawCache.GetNearestBackColor( backColor );
				else
					backColor0 = DrawUtility.GetNearestColor( graphics, Utilities.GetNonSystemColor( backColor ) );

				Color backColor02;
				if ( Color.Transparent == backColor2 )
					backColor02 = Color.Transparent;
				else if ( null != drawCache )
					backColor02 = drawCache.GetNearestBackColor( backColor2 );
				else
					backColor02 = DrawUtility.GetNearestColor( graphics, Utilities.GetNonSystemColor( backColor2 ) );

				if ( null != drawCache )
					hatchBrush = drawCache.GetHatchBrush( hatchStyle, backColor0, backColor02 );
				else
					hatchBrush = new HatchBrush( hatchStyle, backColor0, backColor02 );

				if (hatchBrush != null)
				{
					// We can't assume that the graphics object passed in is the same
					// one that the control's OnPaint uses. If the control is drawing its background
					// it might be using a memory graphics object.
					// So, always insure that the rendering offset is offset relative to
					// the control itself.
					//
					Point originalOrigin = graphics.RenderingOrigin;
					Point renderingOrigin = originalOrigin;

					if (control != null)
					{
						// Retrieve the rectangle passed to the draw methods for the image background area
						GradientAlignment gradientAlignment = appearanceData.BackGradientAlignment;
						ImageBackgroundOrigin imageBackgroundOrigin = ImageBackgroundOrigin.Client;
						switch(gradientAlignment)
						{
							case GradientAlignment.Element:
								imageBackgroundOrigin = ImageBackgroundOrigin.Relative;
								break;
							case GradientAlignment.Form:
								imageBackgroundOrigin = ImageBackgroundOrigin.Form;
								break;
							case GradientAlignment.Container:
								imageBackgroundOrigin = ImageBackgroundOrigin.Container;
								break;
						}
						Rectangle backgroundRect = GetImageBackgroundRect(control, rect, imageBackgroundOrigin);
						renderingOrigin = backgroundRect.Location;
						renderingOrigin.Offset(originalOrigin);
					}
					graphics.RenderingOrigin = renderingOrigin;

					// wrap call to FillRectangle in try/finally so we can
					// reset the graphics RenderingOrigin in the finally block

					try
					{

						// Use the invalid rect passed in so we fill the entire area to be redrawn
						//
						graphics.FillRectangle(hatchBrush, invalidRect);
					}
					finally
					{
						graphics.RenderingOrigin = originalOrigin;
					}

					// We do not need to dispose of brushes retrieved from the draw
					// cache.
					//
					if (drawCache == null)
						hatchBrush.Dispose();
				}

				return;
			}

			// Gradient Process
			//
			Brush gradientBrush = null;

			if (control != null)
			{
				// Retrieve the rectangle passed to the draw methods for the image background area
				GradientAlignment gradientAlignment = appearanceData.BackGradientAlignment;
				ImageBackgroundOrigin imageBackgroundOrigin = ImageBackgroundOrigin.Relative;
				switch(gradientAlignment)
				{
					case GradientAlignment.Form:
						imageBackgroundOrigin = ImageBackgroundOrigin.Form;
						break;
					case GradientAlignment.Container:
						imageBackgroundOrigin = ImageBackgroundOrigin.Container;
						break;
					case GradientAlignment.Client:
						imageBackgroundOrigin = ImageBackgroundOrigin.Client;
						break;
				}
				rect = GetImageBackgroundRect(control, rect, imageBackgroundOrigin);
			}

			// The default nearest color never supported semi transparent colors. Semi transparent
			// colors were not converted to named system colors and therefore when GDI+ converted
			// them to the nearest color, it converted the colors to semi-transparent colors
			// thinking that it was dealing with non-system colors.
			//
			// ------------------------------------------------------------------------
			if ( null != drawCache )
			{
				backColor = drawCache.GetNearestBackColor( backColor );
				backColor2 = drawCache.GetNearestBackColor( backColor2 );
			}
			else
			{
				if ( Color.Transparent != backColor )
					backColor = DrawUtility.GetNearestColor( graphics, Utilities.GetNonSystemColor( backColor ) );
				if ( Color.Transparent != backColor2 )
					backColor2 = DrawUtility.GetNearestColor( graphics, Utilities.GetNonSystemColor( backColor2 ) );
			}
			// ------------------------------------------------------------------------

			Brush b2 = null;

			Rectangle inset1 = rect;
			Rectangle inset2 = Rectangle.Empty;
			System.Drawing.Drawing2D.GraphicsPath pathGradientPath = null;

			bool drawGlassOverlay = false;

			while ( true )
			{
				try
				{
					switch (gradientStyle)
					{
						#region Vertical, Horizontal
						case GradientStyle.Vertical:
						case GradientStyle.VerticalWithGlassRight50:
						case GradientStyle.VerticalWithGlassLeft50:
						case GradientStyle.VistaVertical:
						case GradientStyle.GlassVertical:
						case GradientStyle.CalendarDefault:
							drawGlassOverlay = gradientStyle != GradientStyle.Vertical && gradientStyle != GradientStyle.CalendarDefault;
							rect.Inflate(1, 1);
							gradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, backColor, backColor2, LinearGradientMode.Vertical);
							rect.Inflate(-1, -1);
							break;
						case GradientStyle.Horizontal:
						case GradientStyle.HorizontalWithGlassTop50:
						case GradientStyle.HorizontalWithGlassBottom50:
							drawGlassOverlay = gradientStyle != GradientStyle.Horizontal;
							rect.Inflate(1, 1);
							gradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, backColor, backColor2, LinearGradientMode.Horizontal);
							rect.Inflate(-1, -1);
							break;
						case GradientStyle.DarkColor2:
							rect.Inflate(1, 1);
							gradientBrush = new LinearGradientBrush(rect, backColor, DrawUtility.Dark(backColor2), LinearGradientMode.Horizontal);
							rect.Inflate(-1, -1);
							break;
						#endregion //Vertical, Horizontal
						#region BackwardDiagonal
						case GradientStyle.BackwardDiagonal:
							rect.Inflate(1, 1);
							gradientBrush = new LinearGradientBrush(rect, backColor, backColor2, LinearGradientMode.BackwardDiagonal);
							rect.Inflate(-1, -1);
							break;
						#endregion //BackwardDiagonal
						#region ForwardDiagonal
						case GradientStyle.ForwardDiagonal:
							rect.Inflate(1, 1);
							gradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, backColor, backColor2, LinearGradientMode.ForwardDiagonal);
							rect.Inflate(-1, -1);
							break;
						#endregion //ForwardDiagonal
						#region VerticalWithCenter
						case GradientStyle.VerticalBump:
							rect.Inflate(1, 1);
							gradientBrush = new LinearGradientBrush(inset1, backColor, backColor2, 0f, true);
							((LinearGradientBrush)gradientBrush).SetBlendTriangularShape(.5f, 1f);
							rect.Inflate(-1, -1);
							break;
						#endregion //VerticalWithCenter
						#region HorizontalWithCenter
						case GradientStyle.HorizontalBump:
						case GradientStyle.Vertical3D:
							rect.Inflate(1, 1);
							gradientBrush = new LinearGradientBrush(inset1, backColor, backColor2, 90f, true);
							((LinearGradientBrush)gradientBrush).SetBlendTriangularShape(.5f, 1f);
							rect.Inflate(-1, -1);
							break;
						#endregion //HorizontalWithCenter
						#region Circular
						case GradientStyle.Circular:
						case GradientStyle.Rectangular:
						case GradientStyle.Elliptical:
							pathGradientPath = new System.Drawing.Drawing2D.GraphicsPath();

							switch ( gradientStyle )
							{
								case GradientStyle.Circular:
								{
									double length = Math.Sqrt( Math.Pow( rect.Width, 2 ) + Math.Pow( rect.Height, 2 ) );
									int iLength = (int)(length) + 2;
									Rectangle rOn = rect;
									rOn.Inflate( (iLength - rect.Width) / 2, (iLength - rect.Height) / 2 );
									pathGradientPath.AddEllipse( rOn );
									break;
								}
								case GradientStyle.Rectangular:
									pathGradientPath.AddRectangle( rect );
									break;
								case GradientStyle.Elliptical:								
								{
									Rectangle rOn = rect;
									int RectX = (int)( rect.Height * squareRootOfTwo ) + 2;
									int RectY = (int)( rect.Width  * squareRootOfTwo ) + 2;
									rOn.Inflate( (RectY - rect.Width) / 2, (RectX - rect.Height) / 2);
									pathGradientPath.AddEllipse( rOn );
									break;
								}
							}

							gradientBrush = new System.Drawing.Drawing2D.PathGradientBrush( pathGradientPath );
							((System.Drawing.Drawing2D.PathGradientBrush)gradientBrush).CenterColor = backColor;
							((System.Drawing.Drawing2D.PathGradientBrush)gradientBrush).SurroundColors = new Color[] { backColor2 };
							((System.Drawing.Drawing2D.PathGradientBrush)gradientBrush).CenterPoint = new Point( rect.Left + rect.Width / 2, rect.Top + rect.Height / 2 );
							break;
						#endregion //Circular
						#region Glass
						case GradientStyle.GlassTop20:
						case GradientStyle.GlassTop37:
						case GradientStyle.GlassTop50:
						case GradientStyle.GlassBottom20:
						case GradientStyle.GlassBottom37:
						case GradientStyle.GlassBottom50:
						case GradientStyle.GlassLeft20:
						case GradientStyle.GlassLeft37:
						case GradientStyle.GlassLeft50:
						case GradientStyle.GlassRight20:
						case GradientStyle.GlassRight37:
						case GradientStyle.GlassRight50:
						case GradientStyle.GlassTop20Bright:
						case GradientStyle.GlassTop37Bright:
						case GradientStyle.GlassTop50Bright:
						case GradientStyle.GlassBottom20Bright:
						case GradientStyle.GlassBottom37Bright:
						case GradientStyle.GlassBottom50Bright:
						case GradientStyle.GlassLeft20Bright:
						case GradientStyle.GlassLeft37Bright:
						case GradientStyle.GlassLeft50Bright:
						case GradientStyle.GlassRight20Bright:
						case GradientStyle.GlassRight37Bright:
						case GradientStyle.GlassRight50Bright:
						case GradientStyle.GlassIconAreaBlue:
						case GradientStyle.GlassIconAreaSilver:
						case GradientStyle.GlassLight50:
						{
							inset2 = rect;
							rect.Inflate(1, 1);

							// Top and left glass starts with the first color,
							// bottom and right glass with the second one.
							bool invertColors = true;
							LinearGradientMode glassMode;
							float glassExtent;

							switch (gradientStyle)
							{
								case GradientStyle.GlassTop20:
								case GradientStyle.GlassBottom20:
								case GradientStyle.GlassTop20Bright:
								case GradientStyle.GlassBottom20Bright:
									glassMode = LinearGradientMode.Vertical;
									glassExtent = 0.2f;
									break;
								case GradientStyle.GlassTop50:
								case GradientStyle.GlassBottom50:
								case GradientStyle.GlassTop50Bright:
								case GradientStyle.GlassBottom50Bright:
								case GradientStyle.GlassIconAreaBlue:
								case GradientStyle.GlassIconAreaSilver:
								case GradientStyle.GlassLight50:
									glassMode = LinearGradientMode.Vertical;
									glassExtent = 0.5f;
									break;
								case GradientStyle.GlassLeft20:
								case GradientStyle.GlassRight20:
								case GradientStyle.GlassLeft20Bright:
								case GradientStyle.GlassRight20Bright:
									glassMode = LinearGradientMode.Horizontal;
									glassExtent = 0.2f;
									break;
								case GradientStyle.GlassLeft37:
								case GradientStyle.GlassRight37:
								case GradientStyle.GlassLeft37Bright:
								case GradientStyle.GlassRight37Bright:
									glassMode = LinearGradientMode.Horizontal;
									glassExtent = 0.375f;
									break;
								case GradientStyle.GlassLeft50:
								case GradientStyle.GlassRight50:
								case GradientStyle.GlassLeft50Bright:
								case GradientStyle.GlassRight50Bright:
									glassMode = LinearGradientMode.Horizontal;
									glassExtent = 0.5f;
									break;
								default:
									glassMode = LinearGradientMode.Vertical;
									glassExtent = 0.375f;
									break;
							}

							switch (gradientStyle)
							{
								case GradientStyle.GlassBottom20:
								case GradientStyle.GlassBottom37:
								case GradientStyle.GlassBottom50:
								case GradientStyle.GlassRight20:
								case GradientStyle.GlassRight37:
								case GradientStyle.GlassRight50:
								case GradientStyle.GlassBottom20Bright:
								case GradientStyle.GlassBottom37Bright:
								case GradientStyle.GlassBottom50Bright:
								case GradientStyle.GlassRight20Bright:
								case GradientStyle.GlassRight37Bright:
								case GradientStyle.GlassRight50Bright:
									invertColors = false;
									break;
							}

							LinearGradientBrush glassBrush;
							if (invertColors)
								glassBrush = new LinearGradientBrush(rect, backColor, backColor2, glassMode);
							else
								glassBrush = new LinearGradientBrush(rect, backColor2, backColor, glassMode);

							Blend glassBlend = new Blend(3);
							if (invertColors)
							{
								glassBlend.Positions = new float[] { 0f, glassExtent, 1f };
								glassBlend.Factors = new float[] { 0f, 0f, 1f };
							}
							else
							{
								glassBlend.Positions = new float[] { 0f, 1f - glassExtent, 1f };
								glassBlend.Factors = new float[] { 0f, 1f, 1f };
							}
							glassBrush.Blend = glassBlend;
							gradientBrush = glassBrush;

							// Limit the glass highlight to its part of the element
							if (glassMode == LinearGradientMode.Vertical)
							{
								int glassHeight = (int)(inset2.Height * glassExtent);
								if (!invertColors)
									inset2.Y = inset2.Bottom - glassHeight + 1;
								inset2.Height = glassHeight;
							}
							else
							{
								int glassWidth = (int)(inset2.Width * glassExtent);
								if (!invertColors)
									inset2.X = inset2.Right - glassWidth + 1;
								inset2.Width = glassWidth;
							}

							bool stretchExtent = true;

							switch (gradientStyle)
							{
								case GradientStyle.GlassTop20:
								case GradientStyle.GlassTop37:
								case GradientStyle.GlassTop50:
								case GradientStyle.GlassBottom20:
								case GradientStyle.GlassBottom37:
								case GradientStyle.GlassBottom50:
								case GradientStyle.GlassLeft20:
								case GradientStyle.GlassLeft37:
								case GradientStyle.GlassLeft50:
								case GradientStyle.GlassRight20:
								case GradientStyle.GlassRight37:
								case GradientStyle.GlassRight50:
								case GradientStyle.GlassIconAreaBlue:
									stretchExtent = false;
									break;
							}

							int alphaStart = 240;
							int alphaEnd = 50;
							if (stretchExtent == false)
							{
								alphaStart = 140;
								alphaEnd = 20;
							}

							Color colorInset1 = Color.FromArgb( invertColors ? alphaStart : alphaEnd, Color.White );
							Color colorInset2 = Color.FromArgb( invertColors ? alphaEnd : alphaStart, Color.White );

							if (inset2.Width > 0 && inset2.Height > 0)
							{
								if (!invertColors)
								{
									inset2.Inflate(1, 1);
								}
									
								b2 = new System.Drawing.Drawing2D.LinearGradientBrush(inset2, colorInset1, colorInset2, glassMode);

								if (!invertColors)
								{
									inset2.Inflate(-1, -1);
								}
							}

							rect.Inflate(-1, -1);

							break;
						}
						#endregion //Glass
						default:
							return;
					}

					// Support custom Blend processing
					LinearGradientBrush lgb = gradientBrush as LinearGradientBrush;
					if ( lgb != null && blend != null)
						lgb.Blend = blend;

					// Use the original rect passed in so we fill the entire area to be redrawn
					//
					inset1.Intersect(invalidRect);
					if (!inset1.IsEmpty)
						graphics.FillRectangle(gradientBrush, inset1);

					if (b2 != null)
					{
						inset2.Intersect(invalidRect);
						if (!inset2.IsEmpty)
							graphics.FillRectangle(b2, inset2);
					}
				}
				finally
				{
					if (gradientBrush != null) gradientBrush.Dispose();
					if (b2 != null) b2.Dispose();
					if (pathGradientPath != null) pathGradientPath.Dispose();
				}

				if (!drawGlassOverlay)
				{
					break;
				}

				// Draw the glass overlay over the gradient that was just rendered
				drawGlassOverlay = false;

				backColor = Color.Transparent;
				backColor2 = Color.FromArgb(102, Color.White);
				switch (gradientStyle)
				{
					case GradientStyle.HorizontalWithGlassTop50:
						gradientStyle = GradientStyle.GlassTop50;
						break;
					case GradientStyle.VerticalWithGlassRight50:
						gradientStyle = GradientStyle.GlassRight50;
						break;
					case GradientStyle.HorizontalWithGlassBottom50:
						gradientStyle = GradientStyle.GlassBottom50;
						break;
					case GradientStyle.VerticalWithGlassLeft50:
						gradientStyle = GradientStyle.GlassLeft50;
						break;
					case GradientStyle.GlassVertical:
						gradientStyle = GradientStyle.GlassTop50;
						break;
					case GradientStyle.VistaVertical:
						// The two-part glass of Windows Vista buttons
						rect.Inflate(1, 1);
						using (LinearGradientBrush vistaBrush = new LinearGradientBrush(rect, Color.Empty, Color.Empty, LinearGradientMode.Vertical))
						{
							vistaBrush.InterpolationColors = WindowsVistaButtonBlendNormal;
							if (!inset1.IsEmpty)
								graphics.FillRectangle(vistaBrush, inset1);
						}
						return;
					default:
						return;
				}
			}
		}

		/// <summary>
		/// Translates supplied HAlign / VAlign values to appropriate orientation.
		/// </summary>
		/// <param name="halign"><see cref="HAlign"/> value which will be modified based on conversion.</param>
		/// <param name="valign"><see cref="VAlign"/> value which will be modified based on conversion.</param>
		public static void VerticalTranslateAlignment( ref HAlign halign, ref VAlign valign )
		{
			DrawUtility.VerticalTranslateAlignment(ref halign, ref valign, false);
		}

		/// <summary>
		/// Translates supplied HAlign / VAlign values to appropriate orientation.
		/// </summary>
		/// <param name="halign"><see cref="HAlign"/> value which will be modified based on conversion.</param>
		/// <param name="valign"><see cref="VAlign"/> value which will be modified based on conversion.</param>
		/// <param name="rotated">Element with corresponding alignments is being rotated.</param>
		public static void VerticalTranslateAlignment( ref HAlign halign, ref VAlign valign, bool rotated)
		{
			// Exchange halign/valign parameter values for vertical orientations
			HAlign ha = halign;
			VAlign va = valign;

			switch ( va )
			{
				case VAlign.Bottom:
					halign = rotated ? HAlign.Left : HAlign.Right;
					break;
				default:
				case VAlign.Middle:
					halign = HAlign.Center;
					break;
				case VAlign.Top:
					halign = rotated ? HAlign.Right : HAlign.Left;
					break;
			}

			switch ( ha )
			{
				default:
				case HAlign.Left:
					valign = rotated ? VAlign.Bottom : VAlign.Top;
					break;
				case HAlign.Center:
					valign = VAlign.Middle;
					break;
				case HAlign.Right:
					valign = rotated ? VAlign.Top : VAlign.Bottom;
					break;
			}
		}

		/// <summary>
		/// Translates supplied TextPlacement value to appropriate orientation.
		/// </summary>
		/// <param name="placement">TextPlacement value.</param>
		public static void VerticalTranslateTextPlacement(ref TextPlacement placement)
		{
			DrawUtility.VerticalTranslateTextPlacement(ref placement, false);
		}

		/// <summary>
		/// Translates supplied TextPlacement value to appropriate orientation.
		/// </summary>
		/// <param name="placement">TextPlacement value.</param>
		/// <param name="rotated">Element with corresponding placement is being rotated.</param>
		public static void VerticalTranslateTextPlacement(ref TextPlacement placement, bool rotated)
		{
			switch ( placement )
			{
				case TextPlacement.Default :
				case TextPlacement.RightOfImage:
					placement = rotated ? TextPlacement.AboveImage : TextPlacement.BelowImage;
					break;
				case TextPlacement.AboveImage:
					placement = rotated ? TextPlacement.LeftOfImage : TextPlacement.RightOfImage;
					break;
				case TextPlacement.BelowImage:
					placement = rotated ? TextPlacement.RightOfImage : TextPlacement.LeftOfImage;
					break;
				case TextPlacement.LeftOfImage:
					placement = rotated ? TextPlacement.BelowImage : TextPlacement.AboveImage;
					break;
			}
		}

		/// <summary>
		/// Returns whether the font specified by the provided font family name is human readable. 
		/// </summary>
		/// <param name="fontName">The fontfamily name whose availability needs to be determined.</param>
		/// <returns>True if the font is human readable; false otherwise.</returns>
		internal static bool IsFontHumanReadable( string fontName )
		{
			Font font = null;
			FontFamily family = new FontFamily( fontName );

			try
			{
				if ( family.IsStyleAvailable( FontStyle.Regular ) )
					font = new Font( fontName, 8.25f );
				else if ( family.IsStyleAvailable( FontStyle.Bold ) )
					font = new Font( fontName, 8.25f, FontStyle.Bold );
				else if ( family.IsStyleAvailable( FontStyle.Italic ) )
					font = new Font( fontName, 8.25f, FontStyle.Italic );

				if ( font == null ) return false;

				NativeWindowMethods.LOGFONT log = new NativeWindowMethods.LOGFONT( false );
				bool retVal = true;
				try
				{
					// It is possible for a custom font to be corrupt, in which case
					// it is treated as readable.
					//
					font.ToLogFont( log );

					// Symbol character set
					if ( log.lfCharSet == 2 )
						retVal = false;
				}
				catch
				{
				}

				font.Dispose();

				return retVal;
			}
			finally
			{
				if ( family != null )
					family.Dispose();
			}
		}

		// Returns the color the device can render that is nearest to the color. Mono's GDI+
		// (libgdiplus) does not implement it and hands back an empty (transparent black) color,
		// which would make every back color, brush and pen invisible there: keep the color then.
		internal static Color GetNearestColor( Graphics graphics, Color color )
		{
			Color nearest = graphics.GetNearestColor( color );

			if ( 0 == nearest.ToArgb( ) && 0 != color.ToArgb( ) )
				return Color.FromArgb( color.ToArgb( ) );

			return nearest;
		}

		/// <summary>
		/// Returns an appropriate Color value based on the color and alpha transparency level.
		/// </summary>
		/// <param name="color">Color of pixel.</param>
		/// <param name="alphaLevel">The AlphaLevel property value.</param>
		/// <returns></returns>
		public static Color GetAlphaBlendColor( Color color, short alphaLevel)
		{
			if (color.IsEmpty) 
				return color;
 
			// Set pixel alpha-transparent value
			if (alphaLevel == 0)
				return Color.FromArgb(0, color);

			if (alphaLevel == 255 || color.A == 0)
				return color;
			else if (color.A == 255)
				return Color.FromArgb((int)alphaLevel, color);
			else
			{
				int alpha = Math.Min(255, Math.Max(0, (int)(color.A * (alphaLevel / 255d))));

				// re-build target color
				return Color.FromArgb(alpha, color);
			}
		}

		/// <summary>
		/// Draws the Background Image for of the specified appearance data using the specified Graphics object.
		/// </summary>
		/// <param name="g">The Graphics object on which to draw.</param>
		/// <param name="appearanceData">The appearance settings for the element which provide the overriden image settings.</param>
		/// <param name="alphaMode">Specified how the alpha transparency level is combined with the appearanceData.AlphaLevel value.</param>
		/// <param name="invalidRect">The invalidated area of the scene.</param>
		/// <param name="element">The UIElement with which the background image is associated.</param>
		/// <param name="imgAttributes">The image attributes for the background image.</param>
		/// <remarks>
		/// <p class="body">The DrawImageBackground method draws the image on the specified Graphics object using the the appearance data.</p>
		/// <p class="body">The methods uses the <b>ImageBackground</b> property of the AppearanceData to retrieve the Image, then it calcuates the size and style for the background image rectangle in order to render the background image to the scene.</p>
		/// <p class="body">Why use the DrawImageBackground method? All the properties that the method needs to render the background image for an element are available as public properties on the UIElement and AppearanceData objects.</p>
		/// <p class="body">The DrawImageBackground method provides additional features that help you create your own custom control elements that render in the same way as the standard Infragistics LUI elements:</p>
		/// <p class="body">- Uses roles applied to the UI Element being drawn to compound the alpha values supplied with the <i>alphaMode</i> parameter.</p>
		/// <p class="body">- Applies an ImageAttributes property to an image to adjust the image drawing behavior.</p>
		/// </remarks>
		public static void DrawImageBackground( Graphics g, ref AppearanceData appearanceData, AlphaBlendMode alphaMode, Rectangle invalidRect, UIElement element, ImageAttributes imgAttributes )
		{
			if ( null == element )
				throw new ArgumentNullException( "element", SR.GetString("LE_ArgumentNullException_177") );

			DrawUtility.DrawImageBackground( g, ref appearanceData, alphaMode, invalidRect, element.Control, element.RectInsideBorders, imgAttributes, element.Enabled );
		}

		/// <summary>
		/// Draws the Background Image for of the specified appearance data using the specified Graphics object.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="appearanceData"></param>
		/// <param name="alphaMode"></param>
		/// <param name="invalidRect"></param>
		/// <param name="control"></param>
		/// <param name="relativeRect"></param>
		/// <param name="imgAttributes"></param>
		public static void DrawImageBackground( 
			Graphics g, 
			ref AppearanceData appearanceData, 
			AlphaBlendMode alphaMode, 
			Rectangle invalidRect,
			System.Windows.Forms.Control control,
			Rectangle relativeRect,
			ImageAttributes imgAttributes)
		{
			DrawUtility.DrawImageBackground( g, ref appearanceData, alphaMode, invalidRect, control, relativeRect, imgAttributes, true );
		}

		/// <summary>
		/// Draws the Background Image for of the specified appearance data using the specified Graphics object.
		/// </summary>
		/// <param name="g">The Graphics object on which to draw.</param>
		/// <param name="appearanceData">The appearance settings for the element which provide the overriden image settings.</param>
		/// <param name="alphaMode">Specified how the alpha transparency level is combined with the appearanceData.AlphaLevel value.</param>
		/// <param name="invalidRect">The invalidated area of the scene.</param>
		/// <param name="control">The Control with which the background image is associated.</param>
		/// <param name="relativeRect">The bounding rectangle of the element.</param>
		/// <param name="imgAttributes">The image attributes for the background image.</param>
		/// <param name="isEnabled">A boolean value indicating whether the element is enabled or not.</param>
		/// <remarks>
		/// <p class="body">The DrawImageBackground method draws the image on the specified Graphics object using the the appearance data.</p>
		/// <p class="body">The methods uses the <b>ImageBackground</b> property of the AppearanceData to retrieve the Image, then it calcuates the size and style for the background image rectangle in order to render the background image to the scene.</p>
		/// <p class="body">Why use the DrawImageBackground method? All the properties that the method needs to render the background image for an element are available as public properties on the UIElement and AppearanceData objects.</p>
		/// <p class="body">The DrawImageBackground method provides additional features that help you create your own custom control elements that render in the same way as the standard Infragistics LUI elements:</p>
		/// <p class="body">- Uses roles applied to the UI Element being drawn to compound the alpha values supplied with the <i>alphaMode</i> parameter.</p>
		/// <p class="body">- Applies an ImageAttributes property to an image to adjust the image drawing behavior.</p>
		/// </remarks>
		public static void DrawImageBackground( 
			Graphics g, 
			ref AppearanceData appearanceData, 
			AlphaBlendMode alphaMode, 
			Rectangle invalidRect,
			System.Windows.Forms.Control control,
			Rectangle relativeRect,
			ImageAttributes imgAttributes,
			bool isEnabled)
		{
			DrawUtility.DrawImageBackground( 
				g, 
				ref appearanceData, 
				alphaMode, 
				invalidRect, 
				control, 
				relativeRect, 
				imgAttributes, 
				ColorRenderMode.Color, 
				isEnabled );
		}

		/// <summary>
		/// Draws the Background Image for of the specified appearance data using the specified Graphics object.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="appearanceData"></param>
		/// <param name="alphaMode"></param>
		/// <param name="invalidRect"></param>
		/// <param name="control"></param>
		/// <param name="relativeRect"></param>
		/// <param name="imgAttributes"></param>
		/// <param name="colorRenderMode"></param>
		public static void DrawImageBackground( 
			Graphics g, 
			ref AppearanceData appearanceData, 
			AlphaBlendMode alphaMode, 
			Rectangle invalidRect,
			System.Windows.Forms.Control control,
			Rectangle relativeRect,
			ImageAttributes imgAttributes,
			ColorRenderMode colorRenderMode)
		{
			DrawUtility.DrawImageBackground( g, ref appearanceData, alphaMode, invalidRect, control, relativeRect, imgAttributes, colorRenderMode, true );
		}

		/// <summary>
		/// Draws the Background Image for of the specified appearance data using the specified Graphics object.
		/// </summary>
		/// <param name="g">The Graphics object on which to draw.</param>
		/// <param name="appearanceData">The appearance settings for the element which provide the overriden image settings.</param>
		/// <param name="alphaMode">Specified how the alpha transparency level is combined with the appearanceData.AlphaLevel value.</param>
		/// <param name="invalidRect">The invalidated area of the scene.</param>
		/// <param name="control">The Control with which the background image is associated.</param>
		/// <param name="relativeRect">The bounding rectangle of the element.</param>
		/// <param name="imgAttributes">The image attributes for the background image.</param>
		/// <param name="colorRenderMode">One of the <see cref="ColorRenderMode"/> enumeration members that specifies how to render the background image.</param>
		/// <param name="isEnabled">A boolean value indicating whether the element is enabled or not.</param>
		/// <remarks>
		/// <p class="body">The DrawImageBackground method draws the image on the specified Graphics object using the the appearance data.</p>
		/// <p class="body">The methods uses the <b>ImageBackground</b> property of the AppearanceData to retrieve the Image, then it calcuates the size and style for the background image rectangle in order to render the background image to the scene.</p>
		/// <p class="body">Why use the DrawImageBackground method? All the properties that the method needs to render the background image for an element are available as public properties on the UIElement and AppearanceData objects.</p>
		/// <p class="body">The DrawImageBackground method provides additional features that help you create your own custom control elements that render in the same way as the standard Infragistics LUI elements:</p>
		/// <p class="body">- Uses roles applied to the UI Element being drawn to compound the alpha values supplied with the <i>alphaMode</i> parameter.</p>
		/// <p class="body">- Applies an ImageAttributes property to an image to adjust the image drawing behavior.</p>
		/// </remarks>
		public static void DrawImageBackground( 
			Graphics g, 
			ref AppearanceData appearanceData, 
			AlphaBlendMode alphaMode, 
			Rectangle invalidRect,
			System.Windows.Forms.Control control,
			Rectangle relativeRect,
			ImageAttributes imgAttributes,
			ColorRenderMode colorRenderMode,
			bool isEnabled)
		{
			if (g == null)
				throw new ArgumentNullException( "g", SR.GetString("LE_ArgumentNullException_178") );

			// try to get the image to draw
			//
			Image image = appearanceData.GetImageBackground(isEnabled);

			if ( null == image )
				return;

			// Get the image size
			//
			Size imageSize = image.Size;

			// Return if we are in monchrome mode
			//
			if (colorRenderMode == ColorRenderMode.Monochrome)
				return;

			// Check to see if the relative rect intersects with the invalid rect and return if they don't intersect.
			//
			if ( ! relativeRect.IntersectsWith( invalidRect ) )
				return;

			// Reduce the rect to the interection of the relativeRect and invalidRect
			// This speeds up the method - no point drawing outside invalidRect
			//
			Rectangle r = relativeRect;
			r.Intersect( invalidRect );

			//  Get the reference relativeRect for the image by extracting the correct relativeRect from the one supplied as the parameter
			//
			Rectangle backgroundRect = DrawUtility.GetImageBackgroundRect( control, relativeRect , appearanceData.ImageBackgroundOrigin );

			// Clip to the invalid area so we don't draw outside of it.
			//
			Region previousClip = g.Clip;

			// Since we have already made sure that invalidRect intersects with relativeRect 
			// in the begging of this method and r has both relativeRect and invalidRect
			// clipped, it will definitely intersect backgroundRect.
			//
			g.IntersectClip( r );

			// Initialize the tiling flag
			//
			bool tile = false;

			if ( ImageBackgroundStyle.Tiled == appearanceData.ImageBackgroundStyle )
			{
				tile = true;
			}
			else if ( ImageBackgroundStyle.Centered == appearanceData.ImageBackgroundStyle )
			{
				Rectangle newRect = new Rectangle( relativeRect.Left, relativeRect.Top, imageSize.Width, imageSize.Height );			
				AdjustHAlign( HAlign.Center, ref newRect, backgroundRect );
				AdjustVAlign( VAlign.Middle, ref newRect, backgroundRect );
				backgroundRect = newRect;
			}

			// Set the properly alpha blended factor.
			//
			short alphaLevel = DrawUtility.GetAlphaLevel(alphaMode, 
				appearanceData.ImageBackgroundAlpha, 
				appearanceData.AlphaLevel );

			Rectangle imageRect = new Rectangle( Point.Empty, imageSize );

			if (appearanceData.ImageBackgroundStretchMargins.IsEmpty == false &&
				(appearanceData.ImageBackgroundStyle == ImageBackgroundStyle.Stretched ||
				appearanceData.ImageBackgroundStyle == ImageBackgroundStyle.Default))
			{
				DrawUtility.DrawImage(g, image, backgroundRect, imageRect, alphaLevel, imgAttributes, tile, colorRenderMode, appearanceData.ImageBackgroundStretchMargins);
			}
			else
			{
				DrawUtility.DrawImage(g, image, backgroundRect, imageRect, alphaLevel, imgAttributes, tile, colorRenderMode, null);
			}

			// Restore the old clip.
			if ( null != previousClip )
			{
				g.Clip = previousClip;
				previousClip.Dispose();
			}
		}

		/// <summary>
		/// Draws the image using the specified Graphics object.
		/// </summary>
		/// <param name="g">The Graphics object on which to draw.</param>
		/// <param name="appearanceData">The appearance data.</param>
		/// <param name="alphaMode">The alpha level requested for the image.</param>
		/// <param name="scaled">Will the image be scaled to fit the relativeRect parameter.</param>
		/// <param name="renderRect">The area that the element should be drawn for this pass.</param>
		/// <param name="invalidRect">The area that will visually change with this pass.</param>
		/// <param name="imgAttributes">The image attributes for the image.</param>
		/// <remarks>
		/// <p class="body">The DrawImage method draws the image on the specified Graphics object using the the appearance data.</p>
		/// <p class="body">The methods uses the <i>image</i> parameter to retrieve the Image, then it draws the image to the specified area in the scene.</p>
		/// <p class="body"><i>Why use the DrawImage method? All the properties that the method needs to render the background image for an element are available as public properties on the UIElement and AppearanceData objects.</i></p>
		/// <p class="body">The DrawImage method provides additional features that help you create your own custom control elements that render in the same way as the standard Infragistics LUI elements:</p>
		/// <p class="body">- Uses roles applied to the UI Element being drawn to compound the alpha values supplied with the <i>alphaMode</i> parameter.</p>
		/// <p class="body">- Applies an ImageAttributes property to an image to adjust the image drawing behavior.</p>
		/// </remarks>
		public static void DrawImage( 
			Graphics g, 
			ref AppearanceData appearanceData, 
			AlphaBlendMode alphaMode, 
			bool scaled,
			Rectangle renderRect,
			Rectangle invalidRect,
			ImageAttributes imgAttributes )
		{
			object obj = appearanceData.Image;

			Image image = obj as Image;

			DrawUtility.DrawImage( g, image, ref appearanceData, alphaMode, scaled, renderRect, invalidRect, imgAttributes );
		}

		/// <summary>
		/// Draws the image using the specified Graphics object.
		/// </summary>
		/// <param name="g">The Graphics object on which to draw.</param>
		/// <param name="image">The image to draw.</param>
		/// <param name="appearanceData">The appearance data for the ui-element.</param>
		/// <param name="alphaMode">The alpha mode for the ui-element.</param>
		/// <param name="scaled">Indicates whether the image is to be scaled for rendering.</param>
		/// <param name="renderRect">The area that the element should be drawn for this pass.</param>
		/// <param name="invalidRect">The area that will visually change with this pass.</param>
		/// <param name="imgAttributes">The ImageAttributes class applied to the image.</param>
		public static void DrawImage(
			Graphics g, 
			Image image, 
			ref AppearanceData appearanceData, 
			AlphaBlendMode alphaMode, 
			bool scaled, 
			Rectangle renderRect, 
			Rectangle invalidRect,
			ImageAttributes imgAttributes)
		{
			DrawUtility.DrawImage( g, image, ref appearanceData, alphaMode, scaled, renderRect, invalidRect, imgAttributes, false );
		}

		/// <summary>
		/// Draws the image using the specified Graphics object.
		/// </summary>
		/// <param name="g">The Graphics object on which to draw.</param>
		/// <param name="image">The image to draw.</param>
		/// <param name="appearanceData">The appearance data for the ui-element.</param>
		/// <param name="alphaMode">The alpha mode for the ui-element.</param>
		/// <param name="scaled">Indicates whether the image is to be scaled for rendering.</param>
		/// <param name="renderRect">The area that the element should be drawn for this pass.</param>
		/// <param name="invalidRect">The area that will visually change with this pass.</param>
		/// <param name="maintainAspectRatio">Indicates whether the aspect ration of the image is to be maintained when being scaled.</param>
		/// <param name="imgAttributes">The ImageAttributes class applied to the image.</param>
		/// <remarks>
		/// <p class="body">The DrawImage method draws the image on the specified Graphics object using the the appearance 
		/// data.</p>
		/// <p class="body">The methods uses the <i>image</i> parameter to retrieve the Image, then it draws the image to 
		/// the specified area in the scene.</p>
		/// <p class="body"><i>Why use the DrawImage method? All the properties that the method needs to render the background 
		/// image for an element are available as public properties on the UIElement and AppearanceData objects.</i></p>
		/// <p class="body">The DrawImage method provides additional features that help you create your own custom control 
		/// elements that render in the same way as the standard Infragistics LUI elements:</p>
		/// <p class="body">- Uses roles applied to the UI Element being drawn to compound the alpha values supplied with the 
		/// <i>alphaMode</i> parameter.</p>
		/// <p class="body">- Applies an ImageAttributes property to an image to adjust the image drawing behavior.</p>
		/// </remarks>
		public static void DrawImage(
			Graphics g, 
			Image image, 
			ref AppearanceData appearanceData, 
			AlphaBlendMode alphaMode, 
			bool scaled, 
			Rectangle renderRect, 
			Rectangle invalidRect,
			ImageAttributes imgAttributes,
			bool maintainAspectRatio)
		{
			DrawUtility.DrawImage( 
				g, 
				image, 
				ref appearanceData, 
				alphaMode, 
				scaled, 
				renderRect, 
				invalidRect, 
				imgAttributes, 
				maintainAspectRatio,
				false );
		}

		/// <summary>
		/// Draws the image using the specified Graphics object.
		/// </summary>
		/// <param name="g">The Graphics object on which to draw.</param>
		/// <param name="image">The image to draw.</param>
		/// <param name="appearanceData">The appearance data for the ui-element.</param>
		/// <param name="alphaMode">The alpha mode for the ui-element.</param>
		/// <param name="scaled">Indicates whether the image is to be scaled for rendering.</param>
		/// <param name="renderRect">The area that the element should be drawn for this pass.</param>
		/// <param name="invalidRect">The area that will visually change with this pass.</param>
		/// <param name="imgAttributes">The ImageAttributes class applied to the image.</param>
		/// <param name="maintainAspectRatio">Indicates whether the aspect ration of the image is to be maintained when 
		/// being scaled.</param>
		/// <param name="drawBorderShadow">Determines whether a Transparent Border shadow will be added.</param>
		/// <remarks>
		/// <p class="body">The DrawImage method draws the image on the specified Graphics object using the the appearance 
		/// data.</p>
		/// <p class="body">The methods uses the <i>image</i> parameter to retrieve the Image, then it draws the image to 
		/// the specified area in the scene.</p>
		/// <p class="body"><i>Why use the DrawImage method? All the properties that the method needs to render the background 
		/// image for an element are available as public properties on the UIElement and AppearanceData objects.</i></p>
		/// <p class="body">The DrawImage method provides additional features that help you create your own custom control elements 
		/// that render in the same way as the standard Infragistics LUI elements:</p>
		/// <p class="body">- Uses roles applied to the UI Element being drawn to compound the alpha values supplied with the 
		/// <i>alphaMode</i> parameter.</p>
		/// <p class="body">- Applies an ImageAttributes property to an image to adjust the image drawing behavior.</p>
		/// </remarks>
		public static void DrawImage(
			Graphics g, 
			Image image, 
			ref AppearanceData appearanceData, 
			AlphaBlendMode alphaMode, 
			bool scaled, 
			Rectangle renderRect, 
			Rectangle invalidRect,
			ImageAttributes imgAttributes,
			bool maintainAspectRatio,
			bool drawBorderShadow)
		{
			DrawUtility.DrawImage(
				g,
				image,
				ref appearanceData,
				alphaMode,
				scaled,
				renderRect,
				invalidRect,
				imgAttributes,
				maintainAspectRatio,
				drawBorderShadow,
				XPThemes.Button.GetThemeSystemColor( SystemColor.Highlight ),
				128,
				0,
				6 );
		}

		/// <summary>
		/// Draws the image using the specified Graphics object.
		/// </summary>
		/// <param name="g">The Graphics object on which to draw.</param>
		/// <param name="image">The image to draw.</param>
		/// <param name="appearanceData">The appearance data for the ui-element.</param>
		/// <param name="alphaMode">The alpha mode for the ui-element.</param>
		/// <param name="scaled">Indicates whether the image is to be scaled for rendering.</param>
		/// <param name="renderRect">The area that the element should be drawn for this pass.</param>
		/// <param name="invalidRect">The area that will visually change with this pass.</param>
		/// <param name="imgAttributes">The ImageAttributes class applied to the image.</param>
		/// <param name="maintainAspectRatio">Indicates whether the aspect ration of the image is to be maintained when 
		/// being scaled.</param>
		/// <param name="drawBorderShadow">Determines whether a Transparent Border shadow will be added.</param>
		/// <param name="shadowColor">The starting color for the border shadow gradient.</param>
		/// <param name="startAlpha">The starting alpha transparency level for the border shadow gradient.</param>
		/// <param name="endAlpha">The ending alpha transparency level for the border shadow gradient.</param>
		/// <param name="shadowDepth">The depth (in pixels) of the border shadow.</param>
		/// <remarks>
		/// <p class="body">The DrawImage method draws the image on the specified Graphics object using the the appearance 
		/// data.</p>
		/// <p class="body">The methods uses the <i>image</i> parameter to retrieve the Image, then it draws the image to 
		/// the specified area in the scene.</p>
		/// <p class="body"><i>Why use the DrawImage method? All the properties that the method needs to render the background 
		/// image for an element are available as public properties on the UIElement and AppearanceData objects.</i></p>
		/// <p class="body">The DrawImage method provides additional features that help you create your own custom control 
		/// elements that render in the same way as the standard Infragistics LUI elements:</p>
		/// <p class="body">- Uses roles applied to the UI Element being drawn to compound the alpha values supplied with the 
		/// <i>alphaMode</i> parameter.</p>
		/// <p class="body">- Applies an ImageAttributes property to an image to adjust the image drawing behavior.</p>
		/// </remarks>
		public static void DrawImage(
			Graphics g, 
			Image image, 
			ref AppearanceData appearanceData, 
			AlphaBlendMode alphaMode, 
			bool scaled, 
			Rectangle renderRect, 
			Rectangle invalidRect,
			ImageAttributes imgAttributes,
			bool maintainAspectRatio,
			bool drawBorderShadow,
			Color shadowColor,
			byte startAlpha,
			byte endAlpha,
			byte shadowDepth)
		{
			DrawUtility.DrawImage( g, image, ref appearanceData, alphaMode, scaled, renderRect, invalidRect, imgAttributes, maintainAspectRatio, drawBorderShadow, shadowColor, startAlpha, endAlpha, shadowDepth, ColorRenderMode.Color );
		}

		/// <summary>
		/// Draws the image using the specified Graphics object.
		/// </summary>
		/// <param name="g">The Graphics object on which to draw.</param>
		/// <param name="image">The image to draw.</param>
		/// <param name="appearanceData">The appearance data for the ui-element.</param>
		/// <param name="alphaMode">The alpha mode for the ui-element.</param>
		/// <param name="scaled">Indicates whether the image is to be scaled for rendering.</param>
		/// <param name="renderRect">The area that the element should be drawn for this pass.</param>
		/// <param name="invalidRect">The area that will visually change with this pass.</param>
		/// <param name="imgAttributes">The ImageAttributes class applied to the image.</param>
		/// <param name="maintainAspectRatio">Indicates whether the aspect ration of the image is to be maintained when 
		/// being scaled.</param>
		/// <param name="drawBorderShadow">Determines whether a Transparent Border shadow will be added.</param>
		/// <param name="shadowColor">The starting color for the border shadow gradient.</param>
		/// <param name="startAlpha">The starting alpha transparency level for the border shadow gradient.</param>
		/// <param name="endAlpha">The ending alpha transparency level for the border shadow gradient.</param>
		/// <param name="shadowDepth">The depth (in pixels) of the border shadow.</param>
		/// <param name="colorRenderMode">Indicates whether or not the image is to be rendered using a alternative rendering formats.</param>
		/// <remarks>
		/// <p class="body">The DrawImage method draws the image on the specified Graphics object using the the appearance 
		/// data.</p>
		/// <p class="body">The methods uses the <i>image</i> parameter to retrieve the Image, then it draws the image to 
		/// the specified area in the scene.</p>
		/// <p class="body"><i>Why use the DrawImage method? All the properties that the method needs to render the background 
		/// image for an element are available as public properties on the UIElement and AppearanceData objects.</i></p>
		/// <p class="body">The DrawImage method provides additional features that help you create your own custom control 
		/// elements that render in the same way as the standard Infragistics LUI elements:</p>
		/// <p class="body">- Uses roles applied to the UI Element being drawn to compound the alpha values supplied with the 
		/// <i>alphaMode</i> parameter.</p>
		/// <p class="body">- Applies an ImageAttributes property to an image to adjust the image drawing behavior.</p>
		/// </remarks>
		public static void DrawImage(
			Graphics g, 
			Image image, 
			ref AppearanceData appearanceData, 
			AlphaBlendMode alphaMode, 
			bool scaled, 
			Rectangle renderRect, 
			Rectangle invalidRect,
			ImageAttributes imgAttributes,
			bool maintainAspectRatio,
			bool drawBorderShadow,
			Color shadowColor,
			byte startAlpha,
			byte endAlpha,
			byte shadowDepth,
			ColorRenderMode colorRenderMode)
		{
			if ( shadowColor.IsEmpty )
				shadowColor = SystemColors.Highlight;

			// Although the image will get rendered correctly in monochrome mode
			// we adjust the shadowColor here.
			//
			if (colorRenderMode == ColorRenderMode.GrayScale)
				shadowColor = DrawUtility.ConvertToGrayScale(shadowColor);
			else if (colorRenderMode == ColorRenderMode.Monochrome)
				shadowColor = DrawCache.MonochromeForeColor;

			// If image is null, we look at appData to see if it holds an image.
			// Otherwise, nothing to do but bail.
			//
			if ( null == image )
			{
				if ( appearanceData.Image is Image )
					image = appearanceData.Image as Image;
				else
					return;
			}

			// Get the image size
			//
			Rectangle middlePart = new System.Drawing.Rectangle ( new Point ( 0, 0 ), image.Size );

			if ( scaled )
			{
				Rectangle renderRectSave = renderRect;
				if ( maintainAspectRatio )
				{
					double scaleRatio = Math.Min( (double)renderRect.Height / (double)middlePart.Height, (double)renderRect.Width / (double)middlePart.Width );
					renderRect.Height = (int)(middlePart.Height * scaleRatio);
					renderRect.Width = (int)(middlePart.Width * scaleRatio);
					AdjustHAlign( appearanceData.ImageHAlign, ref renderRect, renderRectSave );
					AdjustVAlign( appearanceData.ImageVAlign, ref renderRect, renderRectSave );
				}
			}
			else
			{
				Rectangle renderRectSave = middlePart;
				AdjustHAlign( appearanceData.ImageHAlign, ref renderRectSave, renderRect );
				AdjustVAlign( appearanceData.ImageVAlign, ref renderRectSave, renderRect );
				renderRect = renderRectSave;
			}

			// Set the properly alpha blended factor.
			//
			short alphaLevel = DrawUtility.GetAlphaLevel(alphaMode, 
				appearanceData.ImageAlpha, 
				appearanceData.AlphaLevel );


			// Draw border shadow
			if ( drawBorderShadow )
				DrawBorderShadow ( g, invalidRect, renderRect, shadowColor, startAlpha, endAlpha, shadowDepth );

			// Draw middle second, since transparency is allowed
			DrawUtility.DrawImage( 
				g, image, 
				alphaLevel, 
				renderRect, 
				middlePart, 
				invalidRect,
				imgAttributes,
				false, colorRenderMode );
		}

		/// <summary>
		/// Draws the image using the specified Graphics object.
		/// </summary>
		/// <param name="g">The Graphics object on which to draw.</param>
		/// <param name="image">The image to draw.</param>
		/// <param name="alphaLevel">The alpha level for the image.</param>
		/// <param name="destRect">The Rectangle in which the image will be drawn into.</param>
		/// <param name="srcRect">The Rectangle to use as limits for the source image.</param>
		/// <param name="invalidRect">The rectangle to force the redraw.</param>
		/// <param name="imgAttributes">The ImageAttributes to use with the image.</param>
		/// <param name="tile">Indicates if image will be tiled.</param>
		/// <remarks>
		/// <p class="body">The method uses the <i>image</i> parameter to retrieve the Image, then it draws the image to the
		/// specified area in the scene.</p>
		/// <p class="body"><i>Why use the DrawImage method? All the properties that the method needs to render the background 
		/// image for an element are available as public properties on the UIElement and AppearanceData objects.</i></p>
		/// <p class="body">The DrawImage method provides additional features that help you create your own custom control 
		/// elements that render in the same way as the standard Infragistics LUI elements:</p>
		/// <p class="body">- Uses roles applied to the UI Element being drawn to compound the alpha values supplied with the 
		/// <i>alphaMode</i> parameter.</p>
		/// <p class="body">- Applies an ImageAttributes property to an image to adjust the image drawing behavior.</p>
		/// </remarks>
		public static void DrawImage(
			Graphics g,
			Image image,
			short alphaLevel,			
			Rectangle destRect,			
			Rectangle srcRect,
			Rectangle invalidRect,
			ImageAttributes imgAttributes,
			bool tile )
		{
			DrawUtility.DrawImage( g, image, alphaLevel, destRect, srcRect, invalidRect, imgAttributes, tile, ColorRenderMode.Color );
		}
	}
}
