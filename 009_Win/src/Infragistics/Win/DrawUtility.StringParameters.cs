using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Security;
using System.Drawing.Text;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win
{
	/// <summary>
	/// Utility class used to draw UI Elements.
	/// </summary>
	public partial class DrawUtility
	{
		/// <summary>
		/// Draws a string within a region using the given parameters.
		/// </summary>
		public static void DrawString(ref DrawStringParameters parameters)
		{
			switch (parameters.TextOrientationResolved.FlowDirection)
			{
				case TextFlowDirection.Horizontal:
				default:
				{
					DrawUtility.DrawStringHorizontalFlow( ref parameters );
					break;
				}

				case TextFlowDirection.Vertical:
				{
					VerticalFlowTextRenderer.DrawString( ref parameters );
					break;
				}
			}
		}

		private static void DrawStringHorizontalFlow(ref DrawStringParameters parameters)
		{
			#region Compatibility

#pragma warning disable 612, 618
			StringFormat oldFormat = parameters.Format;
			bool disposeOrigFormat = false;
			try
			{
				if (parameters.TextOrientation != null)
				{
					disposeOrigFormat = true;

					parameters.Format = (StringFormat)parameters.FormatResolved.Clone();

					// the rotation is handled here so the format must not be vertical
					parameters.Format.FormatFlags &= ~StringFormatFlags.DirectionVertical;
				}

				DrawUtility.DrawStringHorizontalFlowHelper( ref parameters );
			}
			finally
			{
				if ( disposeOrigFormat )
				{
					parameters.Format.Dispose();
					parameters.Format = oldFormat;
				}
			}
#pragma warning restore 612, 618

			#endregion // Compatibility
		}


		private static void DrawStringHorizontalFlowHelper(ref DrawStringParameters parameters)
		{
			int degrees = parameters.TextOrientationResolved.DegreesNormalized;

			if (degrees == 0)
			{
				// if we're not rotating, just invoke the DrawString wrapper method.
				DrawUtility.DrawString(parameters.Graphics, parameters.Text, parameters.Font, parameters.Brush, parameters.LayoutBounds, parameters.Format, parameters.DrawStringFlags);
				return;
			}

			// otherwise, draw using the layout rectangle as the bounds
			SizeF boundingSize;
			SizeF defaultBoundingSize;
			RectangleF visibleTextBounds;
			SizeF padding;
			PointF[] corners;

			DrawUtility.GetRotatedTextInfo(ref parameters, out boundingSize, out defaultBoundingSize, out visibleTextBounds, out padding, out corners);

			if (padding.Width == 0 || padding.Height == 0)
				return;

			// Round up to whole pixels
			Size bitmapSize = new Size((int)Math.Ceiling(padding.Width), (int)Math.Ceiling(padding.Height));

			// Create a new bitmap and draw the text within it. We'll take that snapshot and draw it onto the
			// rendering surface at the rotated position.
			using ( Bitmap tmpBitmap = new Bitmap( bitmapSize.Width, bitmapSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb ) )
			{
				using ( Graphics tmpGraphics = Graphics.FromImage( tmpBitmap ) )
				{
					RectangleF drawBounds = new RectangleF(PointF.Empty, defaultBoundingSize);

					if (drawBounds.Width == 0)
						drawBounds.Width = padding.Width;

					if (drawBounds.Height == 0)
						drawBounds.Height = padding.Height;

					// Always antialias this as we're rendering text rotated and 
					// without antialiasing it just doesn't look good.
					tmpGraphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

					DrawUtility.DrawString(tmpGraphics, parameters.Text, parameters.Font, parameters.Brush, drawBounds, parameters.Format, parameters.DrawStringFlags);
				}

				Region oldClip = null;

				try
				{
					// Only restrict the clipping region if the NoClip flag is not set.
					bool shouldClip = (parameters.FormatResolved.FormatFlags & StringFormatFlags.NoClip) != StringFormatFlags.NoClip;

					// Only restrict clipping if we have a layout bounds
					// to draw text within
					SizeF layoutSize = parameters.LayoutSize;

					if (!layoutSize.IsEmpty && shouldClip)
					{
						// We should only apply the clipping to the existing clip.
						//
						oldClip = parameters.Graphics.Clip;
						parameters.Graphics.SetClip(visibleTextBounds, CombineMode.Intersect);
					}

					parameters.Graphics.DrawImage( tmpBitmap, corners );
				}
				finally
				{
					if ( oldClip != null )
					{
						parameters.Graphics.Clip = oldClip;
						oldClip.Dispose();
					}
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void GetRotatedTextInfo(ref DrawStringParameters parameters, out SizeF unrotatedTextSize, out SizeF unrotatedLayoutArea, out RectangleF visibleTextBounds, out SizeF boundingSize, out PointF[] boundingCorners)
		{
			unrotatedLayoutArea = DrawUtility.CreateUnrotatedLayoutArea(parameters.LayoutSize);

			// first get the actual size of the text w/o rotation
			int charsFitted, linesFilled;
			SizeF size = DrawUtility.MeasureStringHorizontalFlow(
				ref parameters, 
				false, 
				out charsFitted, out linesFilled, 
				ref unrotatedLayoutArea, 
				out unrotatedTextSize);

			// the size of the text within the layout area
			visibleTextBounds = new RectangleF(parameters.LayoutLocation, size);

			// next measure the area at the default angle. We need to pass in a height
			// of 0 to make sure we can figure out the actual rotated size of the text
			boundingSize = unrotatedTextSize;

			if (unrotatedLayoutArea.Height > 0)
			{
				unrotatedLayoutArea.Height = 0;
				boundingSize = MeasureString(parameters.Graphics, parameters.Text, parameters.Font, unrotatedLayoutArea, parameters.Format, parameters.DrawStringFlags);
			}

			// If clipping, the bounding height is limited to the diagonal of the
			// visible text bounds.
			//
			bool shouldClip = (parameters.FormatResolved.FormatFlags & StringFormatFlags.NoClip) != StringFormatFlags.NoClip;

			if (shouldClip)
				boundingSize.Height = (float)Math.Min(boundingSize.Height, Math.Sqrt(Math.Pow(visibleTextBounds.Width, 2) + Math.Pow(visibleTextBounds.Height, 2)));

			Size bitmapSize;
			double angle;
			double sin, cos;
			PointF c1, c2, c3, c4;
			SizeF offset;
			float minX, minY, maxWidth, maxHeight;

			// With an empty bounding size there is nothing to draw so all
			// corners are at the layout location.
			if (boundingSize.Width == 0 || boundingSize.Height == 0)
			{
				boundingCorners = new PointF[] { parameters.LayoutLocation, parameters.LayoutLocation, parameters.LayoutLocation };
				return;
			}

			bitmapSize = new Size((int)Math.Ceiling(boundingSize.Width), (int)Math.Ceiling(boundingSize.Height));

			// round the sine and cosine to get around floating-point precision problems
			angle = Utilities.DegreesToRadians(parameters.TextOrientationResolved.DegreesNormalized);
			sin = Math.Round(Math.Sin(angle), 10, MidpointRounding.AwayFromZero);
			cos = Math.Round(Math.Cos(angle), 10, MidpointRounding.AwayFromZero);

			c1 = new PointF(0, (float)(bitmapSize.Width * sin));
			c2 = new PointF((float)(bitmapSize.Width * cos), 0);
			c3 = new PointF((float)(c1.X + (bitmapSize.Height * sin)), (float)(c1.Y + (bitmapSize.Height * cos)));
			c4 = new PointF((float)(c2.X + (bitmapSize.Height * sin)), (float)(c2.Y + (bitmapSize.Height * cos)));

			// determine the min x, y offsets so that no corner lies to the left of or above the origin
			minX = Math.Max(0, Math.Max(-c2.X, Math.Max(-c3.X, -c4.X)));
			minY = Math.Max(0, Math.Max(-c1.Y, Math.Max(-c3.Y, -c4.Y)));

			// determine the max the bitmap may actually be drawn to within the layout area
			maxWidth = visibleTextBounds.Width - Math.Max(c1.X, c2.X);
			maxHeight = visibleTextBounds.Height - Math.Max(c1.Y, c2.Y);
	
			// keep the offset within the constraints of the layout area
			minX = Math.Min(minX, maxWidth);
			minY = Math.Min(minY, maxHeight);

			// adjust the bitmap placement for the horizontal alignment
			float diffWidth = parameters.LayoutBounds.Width - visibleTextBounds.Width;

			if (parameters.FormatResolved.Alignment == StringAlignment.Center)
			{
				// set the new offset to collaborate with the specified alignment
				minX += diffWidth / 2;

				// Move located within the format alignment
				visibleTextBounds.X += diffWidth / 2;
			}
			else if (parameters.FormatResolved.Alignment == StringAlignment.Far)
			{
				minX += diffWidth;

				// Move located within the format alignment
				visibleTextBounds.X += diffWidth;
			}


			// adjust the bitmap placement for the line alignment
			float diffHeight = parameters.LayoutBounds.Height - visibleTextBounds.Height;

			if (parameters.FormatResolved.LineAlignment == StringAlignment.Center)
			{
				// set the new offset to collaborate with the specified alignment
				minY += diffHeight / 2;

				// Move located within the format alignment
				visibleTextBounds.Y += diffHeight / 2;
			}
			else if (parameters.FormatResolved.LineAlignment == StringAlignment.Far)
			{
				minY += diffHeight;

				// Move located within the format alignment
				visibleTextBounds.Y += diffHeight;
			}

			minX = (float) Math.Round(minX, MidpointRounding.AwayFromZero);
			minY = (float) Math.Round(minY, MidpointRounding.AwayFromZero);

			// the offset will be from the original drawing location
			offset = new SizeF(minX + parameters.LayoutLocation.X, minY + parameters.LayoutLocation.Y);
			c1 = PointF.Add(c1, offset);
			c2 = PointF.Add(c2, offset);
			c3 = PointF.Add(c3, offset);

			boundingCorners = new PointF[] { c1, c2, c3 };
		}

		/// <summary>
		/// Measures a string using the specified parameters.
		/// </summary>
		/// <param name="parameters">A structure containing the parameters to use when measuring the string.</param>
		/// <returns>Size of the string when drawn.</returns>
		public static SizeF MeasureString(ref DrawStringParameters parameters)
		{
			int charsFitted, linesFilled;

			return DrawUtility.MeasureStringHelper( ref parameters, false, out charsFitted, out linesFilled );
		}
		/// <summary>
		/// Measures a string using the specified parameters.
		/// </summary>
		/// <param name="parameters">A structure containing the parameters to use when measuring the string.</param>
		/// <param name="charactersFitted">Integer representing the characters that would have fit within the layout area.</param>
		/// <param name="linesFilled">Integer representing the lines that would be used to draw the text.</param>
		/// <returns>Size of the string when drawn.</returns>
		public static SizeF MeasureString(ref DrawStringParameters parameters, out int charactersFitted, out int linesFilled )
		{
			return DrawUtility.MeasureStringHelper( ref parameters, true, out charactersFitted, out linesFilled );
		}
		private static SizeF MeasureStringHelper(ref DrawStringParameters parameters,
			bool trackCharactersFitted,
			out int charactersFitted,
			out int linesFilled )
		{
			switch ( parameters.TextOrientationResolved.FlowDirection )
			{
				case TextFlowDirection.Horizontal:
				default:
				{
					SizeF unrotatedTextSize, unrotatedLayoutArea = DrawUtility.CreateUnrotatedLayoutArea(parameters.LayoutSize);
					return DrawUtility.MeasureStringHorizontalFlow( 
						ref parameters, 
						trackCharactersFitted, 
						out charactersFitted, 
						out linesFilled,
						ref unrotatedLayoutArea,
						out unrotatedTextSize );
				}

				case TextFlowDirection.Vertical:
				{
					return VerticalFlowTextRenderer.MeasureString( ref parameters, trackCharactersFitted, out charactersFitted, out linesFilled );
				}
			}
		}

		private static SizeF MeasureStringHorizontalFlow(ref DrawStringParameters parameters,
													 bool trackCharactersFitted,
													 out int charactersFitted,
													 out int linesFilled,
													 ref SizeF unrotatedLayoutArea,
													 out SizeF unrotatedTextSize)
		{
			#region Compatibility

#pragma warning disable 612, 618
			StringFormat oldFormat = parameters.Format;
			bool disposeOrigFormat = false;
			try
			{
				if ( parameters.TextOrientation != null )
				{
					disposeOrigFormat = true;

					parameters.Format = (StringFormat)parameters.FormatResolved.Clone();

					// the rotation is handled here so the format must be neither right-to-left nor vertical
					parameters.Format.FormatFlags &= ~StringFormatFlags.DirectionRightToLeft;
					parameters.Format.FormatFlags &= ~StringFormatFlags.DirectionVertical;
				}

				return DrawUtility.MeasureStringHorizontalFlowHelper( 
					ref parameters, 
					trackCharactersFitted, 
					out charactersFitted, 
					out linesFilled,
					ref unrotatedLayoutArea,
					out unrotatedTextSize );
			}
			finally
			{
				if ( disposeOrigFormat )
				{
					parameters.Format.Dispose();
					parameters.Format = oldFormat;
				}
			}
#pragma warning restore 612, 618

			#endregion Compatibility
		}

		private static SizeF MeasureStringHorizontalFlowHelper(ref DrawStringParameters parameters,
													 bool trackCharactersFitted,
													 out int charactersFitted,
													 out int linesFilled,
													 ref SizeF unrotatedLayoutArea,
													 out SizeF unrotatedTextSize )
		{
			SizeF layoutArea = unrotatedLayoutArea;

			if ( parameters.TextOrientationResolved.DegreesNormalized == 0 )
			{
				// If we're not going to rotate the text, then the measure should
				// use the full passed in layout area. When measuring the rotated
				// text, we will use the unrotated layout area to base the initial
				// angle calculations.
				//
				layoutArea = parameters.LayoutSize;
			}

			SizeF textArea = layoutArea;

			bool usingGDIPlus = DrawUtility.UseGDIPlusHelper( parameters.DrawStringFlags, parameters.Format );

			if ( !usingGDIPlus )
			{
				// When measuring with GDI, an unspecified dimension is
				// replaced by the maximum layout dimension.
				//
				if ( textArea.Height == 0 )
					textArea.Height = MaxLayoutDimension;

				if ( textArea.Width == 0 )
					textArea.Width = MaxLayoutDimension;
			}

			if ( trackCharactersFitted )
			{
				unrotatedTextSize = DrawUtility.MeasureString( parameters.Graphics, parameters.Text, parameters.Font, textArea, parameters.Format, out charactersFitted, out linesFilled, parameters.DrawStringFlags );
			}
			else
			{
				charactersFitted = 0;
				linesFilled = 0;
				unrotatedTextSize = DrawUtility.MeasureString(parameters.Graphics, parameters.Text, parameters.Font, textArea, parameters.Format, parameters.DrawStringFlags );
			}

			if ( parameters.TextOrientationResolved.DegreesNormalized == 0 )
			{
				// restore the original layout area (it may have been
				// modified above - and possibly in called methods)
				unrotatedLayoutArea = layoutArea;

				// return the calculated size
				return unrotatedTextSize;
			}

			{
				SizeF textMinArea = new SizeF();

				if ( unrotatedLayoutArea.Width != 0 )
					textMinArea.Width = Math.Min(unrotatedTextSize.Width, unrotatedLayoutArea.Width);
				else
					textMinArea.Width = unrotatedTextSize.Width;

				if ( unrotatedLayoutArea.Height != 0 )
					textMinArea.Height = Math.Min(unrotatedTextSize.Height, unrotatedLayoutArea.Height);
				else
					textMinArea.Height = unrotatedTextSize.Height;

				// Now calculate the size of the rotated bounding rectangle
				//
				double angle = Utilities.DegreesToRadians( parameters.TextOrientationResolved.DegreesNormalized );

				// Round the values to get around floating-point precision problems.
				double absSinValue = Math.Round(Math.Abs(Math.Sin(angle)), 10, MidpointRounding.AwayFromZero);
				double absCosValue = Math.Round(Math.Abs(Math.Cos(angle)), 10, MidpointRounding.AwayFromZero);

				double width = textMinArea.Width * absCosValue + textMinArea.Height * absSinValue;
				double height = textMinArea.Width * absSinValue + textMinArea.Height * absCosValue;

				SizeF newTextMinArea = unrotatedLayoutArea;
				SizeF newTextMaxArea = unrotatedLayoutArea;

				if ( DrawUtility.DoesViolateLayoutWidth( parameters.LayoutSize, width ) )
				{
					DrawUtility.ReduceLayoutHeightForWidth( parameters.LayoutSize, ref newTextMinArea, unrotatedTextSize, absSinValue, absCosValue );
					DrawUtility.ReduceLayoutWidthForWidth( parameters.LayoutSize, ref newTextMaxArea, unrotatedTextSize, absSinValue, absCosValue );
				}
				else if ( DrawUtility.DoesViolateLayoutHeight( parameters.LayoutSize, height ) )
				{
					DrawUtility.ReduceLayoutHeightForHeight( parameters.LayoutSize, ref newTextMinArea, unrotatedTextSize, absSinValue, absCosValue );
					DrawUtility.ReduceLayoutWidthForHeight( parameters.LayoutSize, ref newTextMaxArea, unrotatedTextSize, absSinValue, absCosValue );
				}
				else
				{
					if (unrotatedLayoutArea.Height == MaxLayoutDimension) unrotatedLayoutArea.Height = 0;
					if (unrotatedLayoutArea.Width == MaxLayoutDimension) unrotatedLayoutArea.Width = 0;

					return new SizeF( (float)width, (float)height );
				}

				// if we weren't able to gain the space we need in either
				// direction there is nothing to measure.
				if ( newTextMaxArea.Width <= 0 && newTextMinArea.Height <= 0 )
				{
					unrotatedTextSize = SizeF.Empty;
					unrotatedLayoutArea = SizeF.Empty;

					return SizeF.Empty;
				}

				// If the min area height is <= 0 then use max area.
				//
				if ( newTextMinArea.Height <= 0 )
				{
					unrotatedLayoutArea = newTextMaxArea;
					return MeasureStringHorizontalFlowHelper( 
						ref parameters, 
						trackCharactersFitted, 
						out charactersFitted, 
						out linesFilled,
						ref unrotatedLayoutArea, 
						out unrotatedTextSize );
				}

				// If the max area width is <= 0 then use min area.
				if ( newTextMaxArea.Width <= 0 )
				{
					unrotatedLayoutArea = newTextMinArea;
					return MeasureStringHorizontalFlowHelper( 
						ref parameters, 
						trackCharactersFitted, 
						out charactersFitted, 
						out linesFilled,
						ref unrotatedLayoutArea,
						out unrotatedTextSize );
				}
	
			
				int tmpCharactersFitted, tmpLinesFilled;
				SizeF tmpMinRetVal, tmpMaxRetVal;
				SizeF tmpTextSize;

				tmpMinRetVal = MeasureStringHorizontalFlowHelper( 
					ref parameters, 
					trackCharactersFitted, 
					out tmpCharactersFitted, 
					out tmpLinesFilled,
					ref newTextMinArea, 
					out tmpTextSize );

				tmpMaxRetVal = MeasureStringHorizontalFlowHelper( 
					ref parameters, 
					trackCharactersFitted, 
					out charactersFitted, 
					out linesFilled,
					ref newTextMaxArea, 
					out unrotatedTextSize );

				// Choose the result whose text area is larger and include the corresponding
				// extra return parameters
				//
				double minArea = tmpTextSize.Width * tmpTextSize.Height;
				double maxArea = unrotatedTextSize.Width * unrotatedTextSize.Height;

				if ( minArea > maxArea )
				{
					charactersFitted = tmpCharactersFitted;
					linesFilled = tmpLinesFilled;
					unrotatedTextSize = tmpTextSize;
					unrotatedLayoutArea = newTextMinArea;
					return tmpMinRetVal;
				}
				else
				{
					unrotatedLayoutArea = newTextMaxArea;
					return tmpMaxRetVal;
				}	
			}
		}

		internal static bool DoesViolateLayoutHeight( SizeF layoutArea, double height )
		{
			return layoutArea.Height > 0 && layoutArea.Height < height;
		}

		internal static bool DoesViolateLayoutWidth( SizeF layoutArea, double width )
		{
			return layoutArea.Width > 0 && layoutArea.Width < width;
		}

		// When the reduced value does not get below the current layout value, 
		// we reduce it by 1 so we end up getting further away from the current
		// layout value as we recurse.
		//
		private static void ReduceLayoutWidthForWidth(SizeF originalLayoutArea, ref SizeF layoutArea, SizeF size, double absSinValue, double absCosValue)
		{
			double d = size.Height * absSinValue;
			double d1 = originalLayoutArea.Width - d;
			double d2 = (d1 / absCosValue);

			if (layoutArea.Width > 0 && Math.Floor(d2) >= Math.Floor(layoutArea.Width))
				d2 = layoutArea.Width - 1;

			layoutArea.Width = (float)d2;
		}

		private static void ReduceLayoutWidthForHeight(SizeF originalLayoutArea, ref SizeF layoutArea, SizeF size, double absSinValue, double absCosValue)
		{
			double d = size.Height * absCosValue;
			double d1 = originalLayoutArea.Height - d;
			double d2 = (d1 / absSinValue);

			if (layoutArea.Width > 0 && Math.Floor(d2) >= Math.Floor(layoutArea.Width))
				d2 = layoutArea.Width - 1;

			layoutArea.Width = (float)d2;
		}

		private static void ReduceLayoutHeightForHeight(SizeF originalLayoutArea, ref SizeF layoutArea, SizeF size, double absSinValue, double absCosValue)
		{
			double d = size.Width * absSinValue;
			double d1 = originalLayoutArea.Height - d;
			double d2 = (d1 / absCosValue);

			if (layoutArea.Height > 0 && Math.Floor(d2) >= Math.Floor(layoutArea.Height))
				d2 = layoutArea.Height - 1;

			layoutArea.Height = (float)d2;
		}

		private static void ReduceLayoutHeightForWidth(SizeF originalLayoutArea, ref SizeF layoutArea, SizeF size, double absSinValue, double absCosValue)
		{
			double d = size.Width * absCosValue;
			double d1 = originalLayoutArea.Width - d;
			double d2 = (d1 / absSinValue);

			if (layoutArea.Height > 0 && Math.Floor(d2) >= Math.Floor(layoutArea.Height))
				d2 = layoutArea.Height - 1;

			layoutArea.Height = (float)d2;
		}


		internal static void DecrementReferenceFormCounter()
		{
			// Dispose the reference form once it is no longer referenced.
			//
			referenceFormCounter --;
			if ( 0 < referenceFormCounter )
				return;

			// We should also destroy the fallback image.
			//
			if ( DrawUtility.imageForGraphicsFallback != null )
			{
				imageForGraphicsFallback.Dispose();
				imageForGraphicsFallback = null;
			}

			if ( s_referenceForm != null )
			{
				s_referenceForm.Dispose();
				s_referenceForm = null;
			}

		}
		internal static void IncrementReferenceFormCounter()
		{
			referenceFormCounter ++;
		}

		/// <summary>
		/// Draws a 'glass' overlay on a given rectangle. This method is used by the AppStyling framework.
		/// </summary>
		/// <param name="control">Specified control in which the drawing will occur.</param>
		/// <param name="graphics">Specified graphics representing what we will draw on.</param>
		/// <param name="orientation">Specified GlowOrientation for direction of glow.</param>
		/// <param name="percentage">Specified GlassPercentage representing how far glow will go across control.</param>
		/// <param name="bright">Boolean for whether or not the glow will be highlighted.</param>
		/// <param name="alpha">Short value assigned to transparency.</param>
		/// <param name="rect">The rectangle representing the area in which to draw the overlay into.</param>
		/// <param name="invalidRect">The rectangle in client coordinates that has been invalidated</param>
		public static void DrawGlassOverlay(System.Windows.Forms.Control control, Graphics graphics, GlowOrientation orientation, GlassPercentage percentage, bool bright, short alpha, Rectangle rect, Rectangle invalidRect)
		{
			if ( rect.Width <= 0 || rect.Height <= 0 )
				return;

			if ( invalidRect.Width <= 0 || invalidRect.Height <= 0 )
				return;

			AppearanceData appData = new AppearanceData();

			appData.BackColor		= Color.White;
			appData.BackColor2		= Color.Transparent;
			appData.BackColorAlpha	= Alpha.UseAlphaLevel;

			// set the appropriate alpha level
			if ( alpha <= 255 && alpha >= 0 )
				appData.AlphaLevel = alpha;
			else
				appData.AlphaLevel = 150;

            switch ( orientation )
            {
                case GlowOrientation.Bottom:
                    {
                        switch ( percentage )
                        {
                            case GlassPercentage.Glass20 : appData.BackGradientStyle = bright ? GradientStyle.GlassBottom20Bright : GradientStyle.GlassBottom20; break;
                            case GlassPercentage.Glass37 : appData.BackGradientStyle = bright ? GradientStyle.GlassBottom37Bright : GradientStyle.GlassBottom37; break;
                            case GlassPercentage.Glass50 : appData.BackGradientStyle = bright ? GradientStyle.GlassBottom50Bright : GradientStyle.GlassBottom50; break;
                        }
                        break;
                    }
                case GlowOrientation.Left:
                    {
                        switch ( percentage )
                        {
                            case GlassPercentage.Glass20 : appData.BackGradientStyle = bright ? GradientStyle.GlassLeft20Bright : GradientStyle.GlassLeft20; break;
                            case GlassPercentage.Glass37 : appData.BackGradientStyle = bright ? GradientStyle.GlassLeft37Bright : GradientStyle.GlassLeft37; break;
                            case GlassPercentage.Glass50 : appData.BackGradientStyle = bright ? GradientStyle.GlassLeft50Bright : GradientStyle.GlassLeft50; break;
                        }
                        break;
                    }
                case GlowOrientation.Top:
                    {
                        switch ( percentage )
                        {
                            case GlassPercentage.Glass20 : appData.BackGradientStyle = bright ? GradientStyle.GlassTop20Bright : GradientStyle.GlassTop20; break;
                            case GlassPercentage.Glass37 : appData.BackGradientStyle = bright ? GradientStyle.GlassTop37Bright : GradientStyle.GlassTop37; break;
                            case GlassPercentage.Glass50 : appData.BackGradientStyle = bright ? GradientStyle.GlassTop50Bright : GradientStyle.GlassTop50; break;
                        }
                        break;
                    }
                case GlowOrientation.Right:
                    {
                        switch ( percentage )
                        {
                            case GlassPercentage.Glass20 : appData.BackGradientStyle = bright ? GradientStyle.GlassRight20Bright : GradientStyle.GlassRight20; break;
                            case GlassPercentage.Glass37 : appData.BackGradientStyle = bright ? GradientStyle.GlassRight37Bright : GradientStyle.GlassRight37; break;
                            case GlassPercentage.Glass50 : appData.BackGradientStyle = bright ? GradientStyle.GlassRight50Bright : GradientStyle.GlassRight50; break;
                        }
                        break;
                    }
            }
			
			// draw it using the DrawBackColor
			DrawUtility.DrawBackColor( control, graphics, ref appData, rect, invalidRect, true, AlphaBlendMode.Optimized); 
		}

		// Stock color blends for Windows Vista style buttons.
		//
		#region Strongly-Typed ColorBlend for Windows Vista Button

		private static ColorBlend WindowsVistaButtonBlendNormal
		{
			get
			{
				if (null == windowsVistaButtonBlendNormal)
				{
					windowsVistaButtonBlendNormal = new ColorBlend(4);
					windowsVistaButtonBlendNormal.Positions = new float[] { 0, 0.49f, 0.50f, 1 };
					windowsVistaButtonBlendNormal.Colors = new Color[] { Color.FromArgb(184, Color.White), 
							 Color.FromArgb( 147 , Color.White ), 
							 Color.FromArgb( 72 , Color.White ),
							 Color.Transparent };
				}

				return windowsVistaButtonBlendNormal;
			}
		}

		private static ColorBlend WindowsVistaButtonBlendHighlight
		{
			get
			{
				if (null == windowsVistaButtonBlendHighlight)
				{
					windowsVistaButtonBlendHighlight = new ColorBlend(4);
					windowsVistaButtonBlendHighlight.Positions = new float[] { 0, 0.49f, 0.50f, 1 };
					windowsVistaButtonBlendHighlight.Colors = new Color[] { Color.FromArgb(193, Color.White), 
							 Color.FromArgb( 145 , Color.White ), 
							 Color.FromArgb( 66 , Color.White ),
							 Color.Transparent };
				}

				return windowsVistaButtonBlendHighlight;
			}
		}

		private static ColorBlend WindowsVistaButtonBlendPressed
		{
			get
			{
				if (null == windowsVistaButtonBlendPressed)
				{
					windowsVistaButtonBlendPressed = new ColorBlend(4);
					windowsVistaButtonBlendPressed.Positions = new float[] { 0, 0.49f, 0.50f, 1 };
					windowsVistaButtonBlendPressed.Colors = new Color[] { Color.FromArgb(211, Color.White), 
							 Color.FromArgb( 156 , Color.White ), 
							 Color.FromArgb( 81 , Color.White ),
							 Color.Transparent };
				}

				return windowsVistaButtonBlendPressed;
			}
		}

		#endregion Strongly-Typed ColorBlend for Windows Vista Button


		private static void DrawMultiColorBorder(Graphics gr, Color topColor, Color leftColor, Color rightColor, Color bottomColor, Rectangle rect, Rectangle invalidRect)
		{
			{
				// Only create the pens that are needed.
				//
				Pen topPen = null, leftPen = null, rightPen = null, bottomPen = null;

				try
				{
					// now draw each side of the border.
					if (!topColor.IsEmpty)
						topPen = new Pen(topColor);

					if (!leftColor.IsEmpty)
						leftPen = new Pen(leftColor);

					if (!rightColor.IsEmpty)
						rightPen = new Pen(rightColor);

					if (!bottomColor.IsEmpty)
						bottomPen = new Pen(bottomColor);

					DrawMultiColorBorder(gr, topPen, leftPen, rightPen, bottomPen, rect, invalidRect);
				}
				finally
				{
					if (null != topPen)
						topPen.Dispose();

					if (null != leftPen)
						leftPen.Dispose();

					if (null != rightPen)
						rightPen.Dispose();

					if (null != bottomPen)
						bottomPen.Dispose();
				}
			}
		}

        private static void DrawMultiColorBorder(Graphics gr, Pen topPen, Pen leftPen, Pen rightPen, Pen bottomPen, Rectangle rect, Rectangle invalidRect)
        {
            // adjust the rect by the border thickness
            Rectangle borderRect = rect;
            borderRect.Width--;
            borderRect.Height--;

            if (null != leftPen)
                gr.DrawLine(leftPen, borderRect.Location, new Point(borderRect.Left, borderRect.Bottom));

            if (null != rightPen)
                gr.DrawLine(rightPen, new Point(borderRect.Right, borderRect.Top), new Point(borderRect.Right, borderRect.Bottom));

            if (null != bottomPen)
                gr.DrawLine(bottomPen, new Point(borderRect.Left, borderRect.Bottom), new Point(borderRect.Right, borderRect.Bottom));

            if (null != topPen)
                gr.DrawLine(topPen, borderRect.Location, new Point(borderRect.Right, borderRect.Top));
        }

		/// <summary>
		/// Combines an image with the alpha information of an alpha map.
		/// </summary>
		/// <param name="image">A <see cref="Bitmap"/> image.</param>
		/// <param name="alphaMap">An alpha 32bpp <see cref="Bitmap">bitmap</see> that contains alpha info.</param>
		/// <returns>Combined image with 32bpp.</returns>
		public static Bitmap CombineImageWithAlphaMap(Bitmap image, Bitmap alphaMap)
		{
			Bitmap combinedImage = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);

			// We should cleanup any bitmap data we locked.
			//
			BitmapData imageBitmapData = null;
			BitmapData alphaBitmapData = null;
			BitmapData combinedImageBitmapData = null;

			try
			{
				// the process of lock the bits will produce a 'cast' of a sort - but the resulting format has
				// to be flexible enough to contain the alpha-RGB info
				imageBitmapData = image.LockBits(new Rectangle(Point.Empty, image.Size), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
				alphaBitmapData = alphaMap.LockBits(new Rectangle(Point.Empty, alphaMap.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

				// populate the relevant values for the allocation
				byte[] dataWithoutAlphaData = new byte[imageBitmapData.Height * imageBitmapData.Stride];
				byte[] dataWithAlphaData = new byte[alphaBitmapData.Height * alphaBitmapData.Stride];

				// then copy the actual data of both bitmaps
				Marshal.Copy(imageBitmapData.Scan0, dataWithoutAlphaData, 0, dataWithoutAlphaData.Length);
				Marshal.Copy(alphaBitmapData.Scan0, dataWithAlphaData, 0, dataWithAlphaData.Length);

				for (int heightIndex = 0; heightIndex < imageBitmapData.Height; heightIndex++)
				{
					// we need the starting point to copy data from
					int dataIndex = heightIndex * imageBitmapData.Stride;

					// then to where the copied data must be pasted in
					int pasteInIndex = heightIndex * alphaBitmapData.Stride;

					for (int mapWidthIndex = 0, destWidthIndex = 0; mapWidthIndex < alphaBitmapData.Stride; mapWidthIndex += 4, destWidthIndex += 3)
					{
						// only copy the three RGB bytes, keeping the alpha byte of the alpha map
						Buffer.BlockCopy(dataWithoutAlphaData, dataIndex + destWidthIndex, dataWithAlphaData, pasteInIndex + mapWidthIndex, 3);
					}
				}

				combinedImageBitmapData = combinedImage.LockBits(new Rectangle(Point.Empty, alphaMap.Size), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);

				// the last part: generates the merged bitmap
				Marshal.Copy(dataWithAlphaData, 0, combinedImageBitmapData.Scan0, dataWithAlphaData.Length);
			}
			// Can't pin memory in a partial trust scenario.
			// -----------------------------
			catch (System.Security.SecurityException)
			{
				for (int width = 0; width < image.Width; width++)
				{
					for (int height = 0; height < image.Height; height++)
					{
						Color alpha = alphaMap.GetPixel(width, height);
						Color pixel = image.GetPixel(width, height);

						// and then use SetPixel to color it with the alpha/rgb combination from both respectively
						combinedImage.SetPixel(width, height, Color.FromArgb(alpha.A, pixel));
					}
				}
			}
			finally
			{
				// We should cleanup any bitmap data we locked.
				//
				if (null != imageBitmapData)
					image.UnlockBits(imageBitmapData);

				if (null != alphaBitmapData)
					alphaMap.UnlockBits(alphaBitmapData);

				if (null != combinedImageBitmapData)
					combinedImage.UnlockBits(combinedImageBitmapData);
			}

			return combinedImage;
		}

		/// <summary>
		/// Gets or sets whether we perform any calculations based on the invalid rect.
		/// </summary>
		/// <remarks>
		/// <p class="body">Setting this property to <b>true</b> will disable any performance optimizations we make in screen rendering based on a smaller rectangle.</p>
		/// </remarks>
		public static bool DisableInvalidRectRenderingOptimizations
		{
			get
			{
				return DrawUtility.disableInvalidRectRenderingOptimizations;
			}
			set
			{
				DrawUtility.disableInvalidRectRenderingOptimizations = value;
			}
		}

        private static SizeF CreateUnrotatedLayoutArea(SizeF layoutArea)
        {
            float width = layoutArea.Width == 0 ? 0 : MaxLayoutDimension;
            float height = layoutArea.Height == 0 ? 0 : MaxLayoutDimension;

            return new SizeF(width, height);
        }
	}
}
