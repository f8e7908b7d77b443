using System;
using System.Drawing;
using System.Security;
using System.Security.Permissions;

using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Infragistics.Win;
using System.Drawing.Design;

using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// <para>Provides drawing tools that the various infragistics users interface controls require.</para>
	/// <para class="note"><b>Note:</b> Instance methods are not thread-safe. Therefore, different <see cref="Graphics"/> or other state objects should be used when calling the instance members from multiple threads.</para>		
	/// </summary>
	public partial class DrawUtility
	{
		#region InternalDrawImage

		/// <summary>
		/// Draws an image.
		/// </summary>
		/// <param name="g">The GDI+ <see cref="System.Drawing.Graphics"/> context.</param>
		/// <param name="image">The <see cref="Image"/> to image.</param>
		/// <param name="alphaLevel">The alpha level with which to draw the image.</param>
		/// <param name="destRect">The rectangle into which the image pixels are transfered.</param>
		/// <param name="srcRect">The rectangle that is are the source of the image pixels.</param>
		/// <param name="invalidRect">The <see cref="Rectangle"/> to clip to when optimizing drawing operations.</param>
		/// <param name="imgAttributes">The (optional) attributes to be applied to the image when drawn.</param>
		/// <param name="tile">A boolean flag that indicates whether or not the image is to be tiled within the dest rect.</param>
		/// <param name="colorRenderMode">A <see cref="ColorRenderMode"/> value that indicates under what circumstances colors in the image should be modified when drawing.</param>
		public static void DrawImage(
			Graphics g, 
			Image image,
			short  alphaLevel, 
			Rectangle destRect, 
			Rectangle srcRect, 
			Rectangle invalidRect,
			ImageAttributes imgAttributes, 
			bool tile, 
			ColorRenderMode colorRenderMode)
		{
			// If we were passed an invalid image, just return rather than 
			// error. This shouldn't happen
			//
			if (image == null)
				return;

			// If the sources rectangle and/or the dest rectangle don't intersect with the invalid
			// rectangle, then just return rather than try to cut the memory and ended up
			// hanging the application. This scenario can happen one a painting is scrolled off
			// the screen.
			//
			if ( ! destRect.IntersectsWith( invalidRect ) )
				return;

			if ( srcRect.Width == 0 || srcRect.Height == 0 )
				return;

			if ( alphaLevel <= 0 )
				return;

			if ( g == null )
				throw new System.ArgumentNullException( "g", Shared.SR.GetString( "LE_ArgumentNullException_178" ) );

			DrawImage( g, image, destRect, srcRect, alphaLevel, imgAttributes, tile, colorRenderMode );
		}

		/// <summary>
		/// Draws the border shadows.
		/// </summary>
		/// <param name="g">The <see cref="System.Drawing.Graphics"/> object.</param>
		/// <param name="invalidRect">The invalid region within which to draw.</param>
		/// <param name="imgRect">The image origin.</param>
		/// <param name="shadowColor">The <see cref="System.Drawing.Color"/> of the shadow.</param>
		/// <param name="startAlpha">The starting value of the alpha channel used for the start of the shadow.</param>
		/// <param name="endAlpha">The ending value of the alpha channel used for the end of the shadow.</param>
		/// <param name="shadowDepth">The width of the shadow.</param>
		public static void DrawBorderShadow(Graphics g, Rectangle invalidRect, Rectangle imgRect, Color shadowColor, byte startAlpha, byte endAlpha, byte shadowDepth)
		{
			// return if either the width or height is less than
			// the minimal size for drawing border shadows
			// 
			int minSize = shadowDepth * 2 + 1;
			if (imgRect.Width < minSize && imgRect.Height < minSize)
				return;
			
			
			if (shadowDepth > 0)			
			{
				// The drawing logic here should not be drawing outside of the
				// clip region. Shrinking the clip region should be ok because
				// the rects we pass in from our drawing should be set to the
				// graphics region.
				//
				Region oldClip = null;
				if (imgRect.Right + shadowDepth > invalidRect.Right ||
					imgRect.Bottom + shadowDepth > invalidRect.Bottom)
				{
					oldClip = g.Clip;
					g.IntersectClip(invalidRect);
				}

				Color startColor = Color.FromArgb(startAlpha, shadowColor.R, shadowColor.G, shadowColor.B);
				Color endColor = Color.FromArgb(endAlpha, shadowColor.R, shadowColor.G, shadowColor.B);
			
				// case1
				// if the width and the height are too small to create a rounded shadow,
				// then create an ellipse and draw with the path gradient brush
				//
				if (2 * shadowDepth >= imgRect.Width && 2 * shadowDepth >= imgRect.Height)
				{
					using (GraphicsPath path = new GraphicsPath())
					{
						path.AddEllipse(0, 0, imgRect.Width, imgRect.Height);
						PathGradientBrush pBrush = new PathGradientBrush(path);
						pBrush.CenterPoint = new Point(imgRect.Width / 2, imgRect.Height / 2);
						pBrush.CenterColor = startColor;
						pBrush.SurroundColors = new Color[] { endColor };

						// draw ellipse brush
						//
						GraphicsState state = g.Save();
						g.TranslateTransform(shadowDepth + imgRect.Left, shadowDepth + imgRect.Top);
						g.FillRectangle(pBrush, 0, 0, imgRect.Width, imgRect.Height);
						g.Restore(state);

						pBrush.Dispose();
					}
					// no further drawing needed
					//
				}
				else
				{
					// case 2
					// if the control is too small the rounded rectangles may overlap with each other
					// { *1* } will return true if the shadow's size is too big for the control
					// if the control is too small, we need to draw the shadow by parts. we may need
					// to use the image created in case 1 to draw the shadow to cover a big section
					// after this, case 3 and case 4 will be check seperately
					//
					bool remainingShadowIsDrawn = false;
					if (2 * shadowDepth < imgRect.Width && 2 * shadowDepth < imgRect.Height)
					{
						// if neither the width or the height of the control is too small to draw the rounded shadow,
						// draw the small vertical rectangle at the right side and a horizontal one at the bottom
						//
						Rectangle rightRect = new Rectangle(imgRect.Right - 1, imgRect.Top + 2 * shadowDepth, shadowDepth + 1, imgRect.Height - 2 * shadowDepth);
						LinearGradientBrush lBrush = new LinearGradientBrush(rightRect, startColor, endColor, LinearGradientMode.Horizontal);
						g.FillRectangle(lBrush, rightRect);
						lBrush.Dispose();
					}
					else // if the width or height is too small
					{
						if (2 * shadowDepth >= imgRect.Width)
						{
							// calculate the additional shadow depth that will be drawn this will evenly
							// distribute the shadow on the top and bottom of the object.
							//
							int addition = 2 * shadowDepth - imgRect.Width;

							// remember that the remaining shadow has been drawn, don't
							// draw the remaining shadow in case 4
							//
							remainingShadowIsDrawn = true;

							// *2*
							// the command to draw the rounded shadow at the top so only the
							// shadow at both the top and the bottom will be drawn
							//
							RectangleF topRect = new RectangleF(
								imgRect.Right + shadowDepth - imgRect.Width / 2 - 0.5f, 
								imgRect.Top + imgRect.Width / 2 + shadowDepth + addition / 2, 
								imgRect.Width / 2 + 0.5f, 
								imgRect.Height - imgRect.Width - addition);

							LinearGradientBrush lBrush = new LinearGradientBrush(topRect, startColor, endColor, LinearGradientMode.Horizontal);
							g.FillRectangle(lBrush, topRect);
							lBrush.Dispose();

							// *3*
							topRect.Offset(-imgRect.Width / 2, 0);
							lBrush = new LinearGradientBrush(topRect, endColor, startColor, LinearGradientMode.Horizontal);
							g.FillRectangle(lBrush, topRect);
							lBrush.Dispose();

							// create a rectangle that is diameter of the circle path, centered at origin (0,0)
							// it will fit exactly in the drawing space of the object which will have it's 
							// center at the origin (0,0) later.
							//
							Rectangle rect1 = new Rectangle(-imgRect.Width / 2 + 1, -imgRect.Width / 2 + 1, imgRect.Width + 1, imgRect.Width + 1 + addition / 2);

							// create a rectangle with half of the width located in the first quadrant
							//
							Rectangle rect2 = new Rectangle(-imgRect.Width / 2 + 1, 0, imgRect.Width + 1, imgRect.Width / 2 + 1 + addition / 2);


							using (GraphicsPath path = new GraphicsPath())
							{
								path.AddEllipse(rect1);
								PathGradientBrush pBrush = new PathGradientBrush(path);
								pBrush.CenterPoint = new Point(-1, -1);
								pBrush.CenterColor = startColor;
								pBrush.SurroundColors = new Color[] { endColor };

								GraphicsState state = g.Save();
								g.TranslateTransform(
									imgRect.Right + shadowDepth - imgRect.Width / 2, 
									imgRect.Bottom + shadowDepth - imgRect.Width / 2 - addition / 2);

								// path gradient brush is the best way to draw a image like this in that it will avoid
								// gaps in the after the rendering take place
								//
								g.FillRectangle(pBrush, rect2);

								g.TranslateTransform(0, -(imgRect.Height - imgRect.Width) + addition);
								g.RotateTransform(180.0f);

								g.FillRectangle(pBrush, rect2);
								g.Restore(state);
								pBrush.Dispose();
							}
						}
					}

					if (2 * shadowDepth < imgRect.Height && 2 * shadowDepth < imgRect.Width)
					{
						Rectangle bottomRect = new Rectangle(imgRect.Left + 2 * shadowDepth, imgRect.Bottom - 1, imgRect.Width - 2 * shadowDepth, shadowDepth + 1);
						LinearGradientBrush lBrush = new LinearGradientBrush(bottomRect, startColor, endColor, LinearGradientMode.Vertical);
						g.FillRectangle(lBrush, bottomRect);
						lBrush.Dispose();
					}
					else // if the width or height is too small
					{
						if (2 * shadowDepth >= imgRect.Height)
						{
							// calculate the additional shadow depth that will be drawn this will evenly
							// distribute the shadow on the top and bottom of the object.
							//
							int addition = 2 * shadowDepth - imgRect.Height;

							// remember that the remaining shadow has been drawn, don't
							// draw the remaining shadow in case 4
							//
							remainingShadowIsDrawn = true;

							// *2*
							// the command to draw the rounded shadow at the top so only the
							// shadow at both the top and the bottom will be drawn
							//
							RectangleF rightRect = new RectangleF(
								imgRect.Left + imgRect.Height / 2 + shadowDepth + addition / 2, 
								imgRect.Bottom + shadowDepth - imgRect.Height / 2 - 0.5f,
								imgRect.Width - imgRect.Height - addition,
								imgRect.Height / 2 + 0.5f);

							LinearGradientBrush lBrush = new LinearGradientBrush(rightRect, startColor, endColor, LinearGradientMode.Vertical);
							g.FillRectangle(lBrush, rightRect);
							lBrush.Dispose();

							// *3*
							rightRect.Offset(0, -imgRect.Height / 2);
							lBrush = new LinearGradientBrush(rightRect, endColor, startColor, LinearGradientMode.Vertical);
							g.FillRectangle(lBrush, rightRect);
							lBrush.Dispose();

							// create a rectangle that is diameter of the circle path, centered at origin (0,0)
							// it will fit exactly in the drawing space of the object which will have it's 
							// center at the origin (0,0) later.
							//
							Rectangle rect3 = new Rectangle(-imgRect.Height / 2 + 1, -imgRect.Height / 2 + 1, imgRect.Height + 1 + addition / 2, imgRect.Height + 1);

							// create a rectangle with half of the width located in the first quadrant
							//
							Rectangle rect4 = new Rectangle(0, -imgRect.Height / 2 + 1, imgRect.Height / 2 + 1 + addition / 2, imgRect.Height + 1);


							using (GraphicsPath path = new GraphicsPath())
							{
								path.AddEllipse(rect3);
								PathGradientBrush pBrush = new PathGradientBrush(path);
								pBrush.CenterPoint = new Point(-1, -1);
								pBrush.CenterColor = startColor;
								pBrush.SurroundColors = new Color[] { endColor };

								GraphicsState state = g.Save();
								g.TranslateTransform(
									imgRect.Right + shadowDepth - imgRect.Height / 2 - addition / 2,
									imgRect.Bottom + shadowDepth - imgRect.Height / 2);

								// path gradient brush is the best way to draw a image like this in that it will avoid
								// gaps in the after the rendering take place
								//
								g.FillRectangle(pBrush, rect4);

								g.TranslateTransform(-(imgRect.Width - imgRect.Height) + addition, 0);
								g.RotateTransform(180.0f);

								g.FillRectangle(pBrush, rect4);
								g.Restore(state);
								pBrush.Dispose();
							}
						}
					}

				
					// case 4
					// a little rectangle at the right bottom corner to
					// complete the rounded corner at the bottom
					//
					if (!remainingShadowIsDrawn)
					{
						RectangleF cornerRect = new RectangleF(-(shadowDepth + 0.5f), -(shadowDepth + 0.5f), 2 * shadowDepth + 0.5f, 2 * shadowDepth + 0.5f);
						Rectangle rect = new Rectangle(0, 0, (int)shadowDepth, (int)shadowDepth);
				
						// create the path
						//
						using (GraphicsPath path = new GraphicsPath())
						{
							path.AddEllipse(cornerRect);
							PathGradientBrush pBrush = new PathGradientBrush(path);
							pBrush.CenterPoint = new Point(-1, -1);
							pBrush.CenterColor = startColor;
							pBrush.SurroundColors = new Color[] { endColor };

							// save the state and fill one of the corners
							// at the bottom
							//
							GraphicsState state = g.Save();
							g.TranslateTransform(imgRect.Right, imgRect.Bottom);
							g.FillRectangle(pBrush, rect);

							// do the same thing at the other bottom corner
							//
							g.TranslateTransform(0, -imgRect.Height + 2 * shadowDepth );
							g.RotateTransform(-90.0f);
							g.FillRectangle(pBrush, rect);
							g.Restore(state);

							state = g.Save();
							g.TranslateTransform(imgRect.Left + 2 * shadowDepth, imgRect.Bottom);
							g.RotateTransform(90.0f);
							g.FillRectangle(pBrush, rect);
							g.Restore(state);

							pBrush.Dispose();
						}
					}
				}

				// restore the clip region that was shrunk above
				//
				if ( null != oldClip )
				{
					g.Clip = oldClip;
					oldClip.Dispose();
				}
			}
		}

		#endregion //InternalDrawImage

		#region CreateDisabledImage
		/// <summary>
		/// Creates a disabled, embossed version of the specified image.
		/// </summary>
		/// <param name="original">Original image</param>
		/// <param name="backColor">Background of the original image</param>
		/// <returns>Embossed image</returns>
		public static Image CreateDisabledImage(Image original, Color backColor)
		{
			return CreateDisabledImage(original, backColor, null);
		}

		/// <summary>
		/// Creates a disabled, embossed version of the specified image.
		/// </summary>
		/// <param name="original">Original image</param>
		/// <param name="backColor">Background of the original image</param>
		/// <param name="imgAttributes">Attributes to apply to image before embossing.</param>
		/// <returns>Embossed image</returns>
		public static Image CreateDisabledImage(Image original, Color backColor, ImageAttributes imgAttributes)
		{
			if (original == null)
				return null;

			// create the result image - make sure we use 32 bit per pixel
			Bitmap disabled = new Bitmap(original.Width, original.Height);
			
			// create graphics
			Graphics g = Graphics.FromImage(disabled);

			Color transparentMask = backColor.IsEmpty ? System.Drawing.Color.Transparent : backColor;

			if (imgAttributes != null)
			{
				Image toDraw = CopyImage(original, imgAttributes);					
				DrawImageDisabled(g, toDraw, 0, 0, transparentMask);					
				toDraw.Dispose();				
			}
			else
				DrawImageDisabled(g, original, 0, 0, transparentMask);

			g.Dispose();

			// return 
			return disabled;
		}
		#endregion // CreateDisabledImage

		#region CopyImage
		/// <summary>
		/// Creates a new version of the specified image by applying the <see cref="System.Drawing.Imaging.ImageAttributes"/> to the specified image.
		/// </summary>
		/// <param name="original">The <see cref="System.Drawing.Image"/> to apply the attributes to.</param>
		/// <param name="imgAttributes">The <see cref="System.Drawing.Imaging.ImageAttributes"/> to apply.</param>
		/// <returns>The new version of the <see cref="System.Drawing.Image"/>.</returns>
		public static Image CopyImage(Image original, ImageAttributes imgAttributes)
		{
			return CopyImage(original, imgAttributes, original.Size);
		}

		/// <summary>
		/// Creates a new version of the specified image by applying the <see cref="System.Drawing.Imaging.ImageAttributes"/> to the specified image.
		/// </summary>
		/// <param name="original">The <see cref="System.Drawing.Image"/> to apply the attributes to.</param>
		/// <param name="imgAttributes">The <see cref="System.Drawing.Imaging.ImageAttributes"/> to apply.</param>
		/// <param name="destinationSize">The size of the new image.</param>
		/// <returns>The new version of the <see cref="System.Drawing.Image"/>.</returns>
		public static Image CopyImage(Image original, ImageAttributes imgAttributes, Size destinationSize)
		{
			Size srcSize = original.Size;
			Bitmap image = new Bitmap(destinationSize.Width, destinationSize.Height);
			Graphics gr = Graphics.FromImage(image);

			gr.DrawImage(
				original, 
				new Rectangle(Point.Empty, destinationSize), 
				0, 
				0, 
				srcSize.Width, 
				srcSize.Height, 
				GraphicsUnit.Pixel, 
				imgAttributes);
            
			gr.Dispose();

			return image;
		}
		#endregion //CopyImage

		#region CreateShadowImage

		/// <summary>
		/// Creates a shadow image.
		/// </summary>
		/// <param name="original">The <see cref="System.Drawing.Image"/> to shadow.</param>
		/// <param name="backColor">The background <see cref="Color"/>.</param>
		/// <param name="imgAttributes">The <see cref="System.Drawing.Imaging.ImageAttributes"/> to apply to the image.</param>
		/// <returns>The new shadow version of the <see cref="System.Drawing.Image"/>.</returns>
		public static Image CreateShadowImage(Image original, Color backColor, ImageAttributes imgAttributes)
		{
			if (original == null)
				return null;

			Size sz = original.Size;
			Size sz1 = sz;

			sz.Width = sz.Width + 2;
			sz.Height = sz.Height + 2;

			// create the result image - make sure we use 32 bit per pixel
			Bitmap shadowImage = new Bitmap(sz.Width, sz.Height);
			
			// create graphics
			Graphics g = Graphics.FromImage(shadowImage);

			Color transparentMask = backColor.IsEmpty ? System.Drawing.Color.Transparent : backColor;

			if (imgAttributes != null)
			{
				Image toDraw = CopyImage(original, imgAttributes);
				// draw image at bottom/right
				DrawImageDisabled(g, toDraw, 2, 2, transparentMask);

				// Dispose the image.
				if (toDraw != null)
					toDraw.Dispose();
			}
			else
			{
				// draw image at bottom/right
				DrawImageDisabled(g, original, 2, 2, transparentMask);
			}

			// draw image on top
			g.DrawImage(
				original,
				new Rectangle(Point.Empty, sz1),
				0,
				0,
				sz1.Width,
				sz1.Height,
				GraphicsUnit.Pixel,
				imgAttributes);

			// done...
			g.Dispose();

			return shadowImage;
		}
		#endregion CreateShadowImage

		#region CreateScaledImage
		/// <summary>
		/// Creates a scaled version of an image.
		/// </summary>
		/// <param name="original">The image to scale.</param>
		/// <param name="destinationSize">The size of the image to create.</param>
		/// <param name="srcRect">The source rectangle defining the portion of the image to 
		/// use. If the source rectangle does not lie within the bounds of the image, the parts
		/// that lie outside the image will not be included.</param>
		/// <returns>New scaled image or a null reference (Nothing in Visual Basic) in case the
		/// source rectangle doesn't lie within the bounds of the image or destination size 
		/// specified isn't valid.</returns>
		public static Image CreateScaledImage(Image original, Size destinationSize, 
			Rectangle srcRect)
		{
			if (original == null)
				return null;

			if (destinationSize.Width <= 0 || destinationSize.Height <= 0)
				return null;

			// adjust the source rectangle for the image bounds
			Rectangle boundsRect = new Rectangle(Point.Empty, original.Size);
			boundsRect.Intersect(srcRect);

			// Don't return an invalid image as it could lead to problems when the drawing takes place
			// or when the user uses the image.
			//
			if (boundsRect.Width == 0 || boundsRect.Height == 0)
				return null;

			Image destImage = new Bitmap(destinationSize.Width, destinationSize.Height);
			
			// get rect to draw to
			Rectangle r = new Rectangle(Point.Empty, destinationSize);
			
			// create graphics
			Graphics g = Graphics.FromImage(destImage);
			g.DrawImage(original, r, boundsRect.X, boundsRect.Y, 
				boundsRect.Width, boundsRect.Height, GraphicsUnit.Pixel);
			g.Dispose();

			// return result
			return destImage;
		}
		#endregion CreateScaledImage

		#region GetAlphaLevel
		/// <summary>
		/// Returns the alpha level based on the current alpha call and the alpha level.
		/// </summary>
		/// <param name="mode">The <see cref="AlphaBlendMode"/> for the image.</param>
		/// <param name="alpha">The <see cref="Alpha"/> value which indicates the method by 
		/// which the alpha level for drawing is determined.</param>
		/// <param name="alphaLevel">The alpha level with which to draw the image.</param>
		/// <returns>The resolved alpha level.</returns>
		public static short GetAlphaLevel(AlphaBlendMode mode, Alpha alpha, short alphaLevel)
		{
			switch(alpha)
			{
				case Alpha.Default:  // resolve the alpha level based on the AlphaBlendMode
				case Alpha.UseAlphaLevel:  // the alpha level will already be set
					break;
                
				case Alpha.Opaque:
					return (short)255;

				case Alpha.Transparent:
					return (short)0;
			}

			if (mode == AlphaBlendMode.Disabled)
				return (short)255;

			if (mode == AlphaBlendMode.Standard)
				return (short)255;

			if (alphaLevel > 0)
				return alphaLevel;
			else
				return (short)255;
		}
		#endregion //GetAlphaLevel

		#region DrawImage

		private static void DrawImage(
			Graphics g, 
			Image image, 
			Rectangle destRect, 
			Rectangle srcRect,
			short  alphaLevel, 
			ImageAttributes imgAttributes, 
			bool tile, 
			ColorRenderMode colorRenderMode)
		{
			DrawImage( g, image, destRect, srcRect, alphaLevel, imgAttributes, tile, colorRenderMode, null );
		}

		private static void DrawImage(
			Graphics g, 
			Image image, 
			Rectangle destRect, 
			Rectangle srcRect,
			short alphaLevel, 
			ImageAttributes imgAttributes, 
			bool tile, 
			ColorRenderMode colorRenderMode,
			ImageBackgroundStretchMargins margins )
		{
			// If we were passed an invalid image, just return rather than 
			// error. This shouldn't happen
			//
			if (image == null)
				return;

			// adjust max alpha level
			if (alphaLevel < 0)
				return;
			else if (alphaLevel > 255)
				alphaLevel = 255;

			// prepare the source rectangle
			Rectangle srcRectBounds = new Rectangle(Point.Empty, image.Size);
			if ( ! srcRect.IntersectsWith( srcRectBounds ) )
				return;

			srcRect.Intersect(srcRectBounds);

			// optimize for the attribs 
			ImageAttributes imgAttribs = imgAttributes;
			bool customAttribs = false;

			if (alphaLevel < 255 || colorRenderMode != ColorRenderMode.Color)
			{
				if (imgAttributes == null)
				{
					imgAttribs = new ImageAttributes();
					customAttribs = true;
				}

				ColorMatrix cm = new ColorMatrix();
				cm.Matrix00 = 1.0f;
				cm.Matrix11 = 1.0f;
				cm.Matrix22 = 1.0f;
				cm.Matrix33 = (float)alphaLevel / 255.0f;
				cm.Matrix44 = 1.0f;

				if (colorRenderMode != ColorRenderMode.Color)
				{
					cm.Matrix00 = 0.5f; cm.Matrix01 = 0.5f; cm.Matrix02 = 0.5f;
					cm.Matrix10 = 0.5f; cm.Matrix11 = 0.5f; cm.Matrix12 = 0.5f;
					cm.Matrix20 = 0.5f; cm.Matrix21 = 0.5f; cm.Matrix22 = 0.5f;

					if (colorRenderMode == ColorRenderMode.Monochrome )
						imgAttribs.SetThreshold(0.5f);
				}
                
				imgAttribs.SetColorMatrix(cm);
			}

			if (tile)
			{
				if (customAttribs == false)
				{
					if (imgAttributes == null)
						imgAttribs = new ImageAttributes();
                                    
					customAttribs = imgAttributes == null;
				}

				imgAttribs.SetWrapMode(WrapMode.Tile);

				// calculate the source rectangle to tile
				Rectangle srcRectToTile = srcRect;
				
				// create a texture brush with the image to tile with
				TextureBrush brush = new TextureBrush(image, srcRectToTile, imgAttribs);

				// translate the image
				brush.TranslateTransform(destRect.Left, destRect.Top);				
				g.FillRectangle(brush, destRect);

				brush.Dispose();
			}
			else // stretch to fit
			{
				if ( destRect.Width > srcRect.Width || destRect.Height > srcRect.Height )
				{
					if ( imgAttribs == null )
					{
						imgAttribs = new ImageAttributes();
						customAttribs = true;
					}

					imgAttribs.SetWrapMode( WrapMode.TileFlipXY );
				}

				// Use overload that accepts the stretch margins when the margins were specified.
				if ( margins != null && !margins.IsEmpty )
					DrawImage( g, image, destRect, imgAttribs, margins );
				else
					g.DrawImage(
						image, 
						destRect, 
						srcRect.X, 
						srcRect.Y, 
						srcRect.Width, 
						srcRect.Height, 
						GraphicsUnit.Pixel, 
						imgAttribs );
			}					
		
			if (customAttribs == true && imgAttribs != null)
				imgAttribs.Dispose();
		}

		private static bool AlphaBlendImageAPI(
			Graphics gDest,
			Image image,
			Rectangle destRect,
			Rectangle srcRect,
			int alphaLevel)
		{
			
			try
				{
				// Activate unmaneged code execution permission 
				SecurityPermission perm;            
				perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				perm.Assert( ); 

				// try to use the win32 call to colorize the image
				return UnsafeAlphaBlendImage(
					gDest,
					image,
					destRect,
					srcRect,
					alphaLevel);
			}
			catch {}

			return false;
		}

		private static bool UnsafeAlphaBlendImage(
			Graphics gDest,
			Image image,
			Rectangle destRect,
			Rectangle srcRect,
			int alphaLevel)
		{
			int mask = alphaLevel == 0 ? 0x00ff0000 : alphaLevel * 0x00010000;

			Graphics gSrc = null;
			IntPtr dcSrc = IntPtr.Zero;
			IntPtr dcDest = IntPtr.Zero;

			try
			{
					gSrc = Graphics.FromImage(image);
					dcSrc = gSrc.GetHdc();
					dcDest = gDest.GetHdc();

					// transform from the dest manager 
					Point[] transPts = new Point[] { destRect.Location };
					gDest.TransformPoints(CoordinateSpace.Device, CoordinateSpace.World, transPts);

					// call the win32 function to alpha blend
					NativeWindowMethods.AlphaBlend(
						dcDest,
						transPts[0].X,
						transPts[0].Y,
						destRect.Width,
						destRect.Height,
						dcSrc,
						srcRect.X,
						srcRect.Y,
						srcRect.Width,
						srcRect.Height,
						mask);

					return true;
				}
				catch
				{
					// for some reason something didn't work, so ignore this way of doing it
				}
				finally
				{
					if (dcDest != IntPtr.Zero)
						Utilities.ReleaseGraphicsHdc(gDest, dcDest);

					if (gSrc != null)
					{
						if (dcSrc != IntPtr.Zero)
							Utilities.ReleaseGraphicsHdc(gSrc, dcSrc);

						gSrc.Dispose();
					}
				}

			return false;
		}
		#endregion //DrawImage

		#region GetImageBackgroundRect
		internal static Rectangle GetImageBackgroundRect(Control control, Rectangle relativeRect, ImageBackgroundOrigin origin)
		{
			if (control == null)
				return relativeRect;

			switch (origin)
			{
				case ImageBackgroundOrigin.Relative:
					return relativeRect;
				case ImageBackgroundOrigin.Form:
					try
					{
						// check permissions to ensure we can access these...
						UIPermission b = new UIPermission(UIPermissionWindow.AllWindows);
						if (Utilities.CanAssert)
							b.Assert();

						Form parentForm = control.FindForm();
						System.Security.CodeAccessPermission.RevertAssert();

						if (parentForm == null)
							return GetImageBackgroundRect(control, relativeRect, ImageBackgroundOrigin.Container);

						Rectangle relativeTo = parentForm.RectangleToScreen(parentForm.ClientRectangle);
						return control.RectangleToClient(relativeTo);
					}
					catch
					{
						// not sure why this doesn't work a some times - we already demand UIPermission
						return GetImageBackgroundRect(control, relativeRect, ImageBackgroundOrigin.Client);
					}
				case ImageBackgroundOrigin.Container:
					try
					{
						// RestrictedControl stuff - we don't use focusManager since the actual
						// parent container would be excluded - GetParent will the parent control
						// whether or not it is the real one, convert to our ChildWindow is possible
						// so we can ask for the realParent.
						Control parent = Infragistics.Win.Utilities.GetParent(control);
						Rectangle relativeTo = parent.RectangleToScreen(parent.ClientRectangle);
						return control.RectangleToClient(relativeTo);
					}
					catch
					{
						return GetImageBackgroundRect(control, relativeRect, ImageBackgroundOrigin.Client);
					}
				default:
					return control.ClientRectangle;
			}
		}
		#endregion //GetImageBackgroundRect

		#region DarkDark/Dark/LightLight/Light

		/// <summary>
		/// Returns a dark shade of the specified color that keeps its alpha value.
		/// </summary>
		/// <param name="baseColor">The color to darken.</param>
		/// <returns>The darkened color.</returns>
		public static Color DarkDark(Color baseColor)
		{
			Color newColor = ControlPaint.DarkDark(baseColor);
			if (baseColor.A == newColor.A)
				return newColor;

			return Color.FromArgb(baseColor.A, newColor);
		}

		/// <summary>
		/// Returns a darker shade of the specified color that keeps its alpha value.
		/// </summary>
		/// <param name="baseColor">The color to darken.</param>
		/// <returns>The darkened color.</returns>
		public static Color Dark(Color baseColor)
		{
			Color newColor = ControlPaint.Dark(baseColor);
			if (baseColor.A == newColor.A)
				return newColor;

			return Color.FromArgb(baseColor.A, newColor);
		}

		/// <summary>
		/// Returns a light tint of the specified color that keeps its alpha value.
		/// </summary>
		/// <param name="baseColor">The color to lighten.</param>
		/// <returns>The lightened color.</returns>
		public static Color LightLight(Color baseColor)
		{
			Color newColor = ControlPaint.LightLight(baseColor);
			if (baseColor.A == newColor.A)
				return newColor;

			return Color.FromArgb(baseColor.A, newColor);
		}

		/// <summary>
		/// Returns a lighter tint of the specified color that keeps its alpha value.
		/// </summary>
		/// <param name="baseColor">The color to lighten.</param>
		/// <returns>The lightened color.</returns>
		public static Color Light(Color baseColor)
		{
			Color newColor = ControlPaint.Light(baseColor);
			if (baseColor.A == newColor.A)
				return newColor;

			return Color.FromArgb(baseColor.A, newColor);
		}
		#endregion //DarkDark/Dark/LightLight/Light
		
		#region GetRoundedRect

		/// <summary>
		/// Returns a <see cref="System.Drawing.Drawing2D.GraphicsPath"/> describing a rounded rectangle.
		/// </summary>
		/// <param name="rect">The rectangle to round.</param>
		/// <param name="radius">The radius of the rounded corners.</param>
		/// <returns>A <see cref="System.Drawing.Drawing2D.GraphicsPath"/> describing the rounded rectangle.</returns>
		public static GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
		{
			return GetRoundedRectPath(rect, radius, Corners.All);
		}

		/// <summary>
		/// Returns a path describing a rectangle with specified corners rounded.
		/// </summary>
		/// <param name="rect">The rectangle to round</param>
		/// <param name="radius">The radius of the rounded corners</param>
		/// <param name="corners">A flag which determines which corners are rounded.</param>
		/// <returns>A <see cref="System.Drawing.Drawing2D.GraphicsPath"/> describing the modified rectangle.</returns>
		public static GraphicsPath GetRoundedRectPath(Rectangle rect, int radius, Corners corners)
		{
			if (radius < 0)
				radius = 0;

			int maxWidth = rect.Width / 2;
			int maxHeight = rect.Height / 2;
			int max = Math.Min(maxWidth, maxHeight);

			
			int validRadius = radius;
			if (radius > max)
				validRadius = max;

			GraphicsPath path = new GraphicsPath();

			if (validRadius == 0 || corners == Corners.None)
			{
				path.AddRectangle(rect);
				return path;
			}

			bool topLeft;
			bool topRight;
			bool bottomLeft;
			bool bottomRight;
			
			int topLeftRadius;
			int topRightRadius;
			int bottomLeftRadius;
			int bottomRightRadius;

			int radiusTimes2 = validRadius * 2;

			//Calc rounded corners
			if (corners == Corners.All)
			{
				topLeft = topRight = bottomLeft = bottomRight = true;
				topLeftRadius = topRightRadius = bottomLeftRadius = bottomRightRadius = validRadius;
			}
			else
			{
				topLeft = (corners & Corners.TopLeft) == Corners.TopLeft;
				topRight = (corners & Corners.TopRight) == Corners.TopRight;
				bottomLeft = (corners & Corners.BottomLeft) == Corners.BottomLeft;
				bottomRight = (corners & Corners.BottomRight) == Corners.BottomRight;

				topLeftRadius = topLeft ? validRadius : 0;
				topRightRadius = topRight ? validRadius : 0;
				bottomLeftRadius = bottomLeft ? validRadius : 0;
				bottomRightRadius = bottomRight ? validRadius : 0;
			}

			//Top line
			path.AddLine(rect.Left + topLeftRadius + 1, rect.Top, rect.Right - topRightRadius - 1, rect.Top);

			//Top Right
			if (topRight)
				path.AddArc(rect.Right - radiusTimes2 - 1, rect.Top, radiusTimes2, radiusTimes2, 270, 90);
		
			//Right line
			path.AddLine(rect.Right - 1, rect.Top + topRightRadius - 1, rect.Right - 1, rect.Bottom - bottomRightRadius);

			//Bottom Right
			if (bottomRight)
				path.AddArc(rect.Right - radiusTimes2 - 1, rect.Bottom - radiusTimes2 - 1, radiusTimes2, radiusTimes2, 0, 90);
			
			//Bottom line
			path.AddLine(rect.Right - bottomRightRadius - 1, rect.Bottom - 1, rect.Left + bottomLeftRadius + 1, rect.Bottom - 1);

			//Bottom Left
			if (bottomLeft)
				path.AddArc(rect.Left, rect.Bottom - radiusTimes2 - 1, radiusTimes2, radiusTimes2, 90, 90);

			//Left line
			path.AddLine(rect.Left, rect.Top + topLeftRadius - 1, rect.Left, rect.Bottom - bottomLeftRadius);

			//Top Left
			if (topLeft)
				path.AddArc(rect.Left, rect.Top, radiusTimes2, radiusTimes2, 180, 90);

			return path;
		}
		#endregion //GetRoundedRect

		internal static void FrameRegion(Graphics g, Region region, Brush brush)
		{
			FrameRegion(g, region, brush, -1);
		}

		internal static void FrameRegion(Graphics g, Region region, Brush brush, int adjustment)
		{
			using ( Region framingRegion = region.Clone() )
			{
				AdjustRegion(framingRegion, adjustment);

				framingRegion.Complement(region);
				g.FillRegion(brush, framingRegion);
			}
		}

		internal static void AdjustRegion(Region region, int adjustment)
		{
			AdjustRegion(region, adjustment, true, true, true, true);
		}

		internal static void AdjustRegion(Region region, int adjustment,
			bool adjustLeft, bool adjustTop, bool adjustRight, bool adjustBottom)
		{
			if (region == null)
				throw new ArgumentNullException("region", "A valid 'Region' must be specified.");

			if (adjustment == 0)
				return;

			bool left = adjustLeft;
			bool right = adjustRight;
			bool top = adjustTop;
			bool bottom = adjustBottom;

			if (left == false && right == false && top == false && bottom == false)
				return;

            adjustment = adjustment * -1;

			int xPosLeftOffset = left ? adjustment : 0;
			int xPosRightOffset = right ? adjustment : 0;
			int yPosTopOffset = top ? adjustment : 0;
			int yPosBottomOffset = bottom ? adjustment : 0;
			bool isDiminishment = adjustment > 0;

			
			using ( Region regionToModify = region.Clone() )
			{
				if (left || top)
				{
					regionToModify.Translate(xPosLeftOffset, yPosTopOffset);

					if (isDiminishment)
						region.Intersect(regionToModify);
					else
						region.Union(regionToModify);

					regionToModify.Translate(-xPosLeftOffset, -yPosTopOffset);
				}

				if (right || top)
				{
					regionToModify.Translate(-xPosRightOffset, yPosTopOffset);

					if (isDiminishment)
						region.Intersect(regionToModify);
					else
						region.Union(regionToModify);

					regionToModify.Translate(xPosRightOffset, -yPosTopOffset);
				}

				if (right || bottom)
				{
					regionToModify.Translate(-xPosRightOffset, -yPosBottomOffset);

					if (isDiminishment)
						region.Intersect(regionToModify);
					else
						region.Union(regionToModify);

					regionToModify.Translate(xPosRightOffset, yPosBottomOffset);
				}

				if (left || bottom)
				{
					regionToModify.Translate(xPosLeftOffset, -yPosBottomOffset);

					if (isDiminishment)
						region.Intersect(regionToModify);
					else
						region.Union(regionToModify);

					regionToModify.Translate(-xPosLeftOffset, yPosBottomOffset);
				}
			}
		}
	}
}
