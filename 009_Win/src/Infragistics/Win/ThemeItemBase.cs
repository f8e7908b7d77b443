using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms.VisualStyles;
using System.Reflection;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// A base class for theme items.
	/// </summary>
	/// <remarks>
	/// <para class="body"></para>
	/// The <b>ThemeItemBase</b> class provides base functionality for theme items. This class cannot be inherited.
	/// </remarks>
	/// <seealso cref="GlobalThemeData.ThemeItemBase"/>
	public class ThemeItemBase
	{
		private readonly string className;
		private IntPtr hTheme = IntPtr.Zero;

		internal ThemeItemBase(string classList)
		{
			this.className = classList;
		}

		internal void ResetThemeHandle()
		{
			if (this.hTheme == IntPtr.Zero)
				return;

			try
			{
				// CloseThemeData does an unmanaged code security demand so assert first.
				//
				SecurityPermission unmanagedCodeSecPerm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				unmanagedCodeSecPerm.Assert();

				XPThemes.NativeWindowMethods.CloseThemeData( this.hTheme );
			}
			catch
			{
			}

			this.hTheme = IntPtr.Zero;

            this.ThemeHandleReset();
		}

		private IntPtr ThemeHandle
		{
			get
			{
				if ( XPThemes.ThemesSupported == false )
					return IntPtr.Zero;

                if (XPThemes.UseVisualStyleRenderer)
                    return IntPtr.Zero;

				if ( this.hTheme == IntPtr.Zero )
				{
					try
					{
						this.hTheme = XPThemes.NativeWindowMethods.OpenThemeData( IntPtr.Zero, this.className );
					}
					catch { }
				}

				return this.hTheme;
			}
		}

		internal Rectangle GetThemeBackgroundExtent( 
			ref UIElementDrawParams drawParams,
			int partId,
			int stateId,
			Rectangle rect,
			bool transformRect
		)
		{
            if (XPThemes.UseVisualStyleRenderer)
                return ThemeItemBaseManagedFallback.GetThemeBackgroundExtent(this.className, drawParams.Graphics, partId, stateId, rect, transformRect);

			return GetThemeBackgroundExtentUnsafe(ref drawParams, partId, stateId, rect, transformRect);
		}

		private Rectangle GetThemeBackgroundExtentUnsafe(
			ref UIElementDrawParams drawParams,
			int partId,
			int stateId,
			Rectangle rect,
			bool transformRect
		)
		{
			Graphics g = drawParams.Graphics;

			if ( XPThemes.ThemesSupported == false )
				return Rectangle.Empty;

			IntPtr hTheme = this.ThemeHandle;
			if ( hTheme ==IntPtr.Zero )
				return Rectangle.Empty;

			IntPtr hdc = IntPtr.Zero;

			IntPtr nativeDC = drawParams.NativeDC;

			try
			{
				// We must assert permissions here because the theme api calls
				// require unmanaged code permissions.
				// 
				SecurityPermission securityGraphicsPermission = new SecurityPermission(
					SecurityPermissionFlag.UnmanagedCode );
				securityGraphicsPermission.Assert();

				if ( nativeDC == IntPtr.Zero )
					hdc = g.GetHdc( );
				else
					hdc = nativeDC;

				if ( hdc == IntPtr.Zero )
					return Rectangle.Empty;
					
				if ( transformRect )
				{
					Point[] pts = new Point[2];

					pts[0] = rect.Location;
					pts[1] = new Point( rect.Right, rect.Bottom );

					g.TransformPoints( CoordinateSpace.Device, CoordinateSpace.World, pts );

					rect.Location = pts[0];
					rect.Size = new Size( pts[1].X - pts[0].X, pts[1].Y - pts[0].Y );
				}

				XPThemes.NativeWindowMethods.RECT themeRECT = 
					new XPThemes.NativeWindowMethods.RECT(
					rect );
				XPThemes.NativeWindowMethods.RECT contentRect = 
					themeRECT;

				XPThemes.NativeWindowMethods.GetThemeBackgroundExtent(
					hTheme,
					hdc,
					partId,
					stateId,
					ref themeRECT,
					ref contentRect );

				return new Rectangle( 
					contentRect.left, 
					contentRect.top, 
					contentRect.right - contentRect.left,
					contentRect.bottom - contentRect.top );
			}
			catch( Exception )
			{
				return Rectangle.Empty;
			}
			finally
			{
				if ( hdc != IntPtr.Zero && nativeDC == IntPtr.Zero )
					Utilities.ReleaseGraphicsHdc( g, hdc );
			}
		}

		internal Rectangle GetThemeBackgroundContentRect( 
			ref UIElementDrawParams drawParams,
			int partId,
			int stateId,
			Rectangle rect,
			bool transformRect
		)
		{
            if (XPThemes.UseVisualStyleRenderer)
                return ThemeItemBaseManagedFallback.GetThemeBackgroundContentRect(this.className, drawParams.Graphics, partId, stateId, rect, transformRect);

            return GetThemeBackgroundContentRectUnsafe(ref drawParams, partId, stateId, rect, transformRect);
		}

		private Rectangle GetThemeBackgroundContentRectUnsafe( 
			ref UIElementDrawParams drawParams,
			int partId,
			int stateId,
			Rectangle rect,
			bool transformRect
		)
		{
			Graphics g = drawParams.Graphics;

			if ( XPThemes.ThemesSupported == false )
				return Rectangle.Empty;

			IntPtr hTheme = this.ThemeHandle;
			if ( hTheme ==IntPtr.Zero )
				return Rectangle.Empty;

			IntPtr hdc = IntPtr.Zero;

			IntPtr nativeDC = drawParams.NativeDC;

			try
			{
				SecurityPermission securityGraphicsPermission = new SecurityPermission(
					SecurityPermissionFlag.UnmanagedCode );
				if ( Utilities.CanAssert )
					securityGraphicsPermission.Assert();

				if ( nativeDC == IntPtr.Zero )
					hdc = g.GetHdc( );
				else
					hdc = nativeDC;

				if ( hdc == IntPtr.Zero )
					return Rectangle.Empty;
					
				if ( transformRect )
				{
					Point[] pts = new Point[2];

					pts[0] = rect.Location;
					pts[1] = new Point( rect.Right, rect.Bottom );

					g.TransformPoints( CoordinateSpace.Device, CoordinateSpace.World, pts );

					rect.Location = pts[0];
					rect.Size = new Size( pts[1].X - pts[0].X, pts[1].Y - pts[0].Y );
				}

				XPThemes.NativeWindowMethods.RECT RECTRect = 
					new XPThemes.NativeWindowMethods.RECT(
					rect );
				XPThemes.NativeWindowMethods.RECT contentRECTRect = 
					RECTRect;

				// Get the content areas

				int xpThemeResult = 
					XPThemes.NativeWindowMethods.GetThemeBackgroundContentRect(
					hTheme,
					hdc,
					partId,
					stateId,
					ref RECTRect,
					ref contentRECTRect );

				return new Rectangle( 
					contentRECTRect.left, 
					contentRECTRect.top, 
					contentRECTRect.right - contentRECTRect.left,
					contentRECTRect.bottom - contentRECTRect.top );
			}
			catch( Exception )
			{
				return Rectangle.Empty;
			}
			finally
			{
				if ( hdc != IntPtr.Zero && nativeDC == IntPtr.Zero )
					Utilities.ReleaseGraphicsHdc( g, hdc );
			}
		}								

		internal bool DrawThemeBackground( 
			ref UIElementDrawParams drawParams,
			int partId,
			int stateId,
			Rectangle rect,
			Rectangle clipRect )
		{
			if ( XPThemes.ThemesSupported == false )
				return false;

			return DrawThemeBackground( ref drawParams, partId, stateId, rect, clipRect, false );
		}

		internal bool DrawThemeBackground( 
			ref UIElementDrawParams drawParams,
			int partId,
			int stateId,
			Rectangle rect,
			Rectangle clipRect,
			bool excludeContentArea )
		{
            if (XPThemes.UseVisualStyleRenderer)
                return ThemeItemBaseManagedFallback.DrawThemeBackground(this.className, drawParams.Graphics, partId, stateId, rect, clipRect, excludeContentArea, true, drawParams.AlphaBlendMode, drawParams.DrawPhaseAlphaLevel);

			try
			{
				// DrawThemeBackground requires permissions.
				//
				SecurityPermission securityGraphicsPermission = new SecurityPermission(
					SecurityPermissionFlag.UnmanagedCode );
				if ( Utilities.CanAssert )
					securityGraphicsPermission.Assert();

				return this.DrawThemeBackgroundUnsafe( 
					ref drawParams,
					partId, 
					stateId, 
					rect, 
					clipRect, 
					excludeContentArea );
			}
			catch 
			{
				return false;
			}
		}

		private bool DrawThemeBackgroundUnsafe( 
			ref UIElementDrawParams drawParams,
			int partId,
			int stateId,
			Rectangle rect,
			Rectangle clipRect,
			bool excludeContentArea )
		{
			Graphics g = drawParams.Graphics;

			if ( XPThemes.ThemesSupported == false )
				return false;

			IntPtr hTheme = this.ThemeHandle;
			if ( hTheme ==IntPtr.Zero )
				return false;

			// Note: This can happen when we draw tool tips repeatedly.
			if ( rect.Width == 0 || rect.Height == 0 )
				return true;

			IntPtr hdc = IntPtr.Zero;
			IntPtr xpDC = IntPtr.Zero;
			IntPtr compatibleDC = IntPtr.Zero;
			IntPtr hObject = IntPtr.Zero;
			IntPtr hOriginal = IntPtr.Zero;
			int DCSave = 0;
			IntPtr clippingRegionHrgn = IntPtr.Zero;

			IntPtr nativeDC = drawParams.NativeDC;			

			try
			{
				Point[] pts = new Point[4];

				pts[0] = rect.Location;
				pts[1] = clipRect.Location;
				pts[2] = new Point( rect.Right, rect.Bottom );
				pts[3] = new Point( clipRect.Right, clipRect.Bottom );

				g.TransformPoints( CoordinateSpace.Device, CoordinateSpace.World, pts );

				rect.Location = pts[0];
				clipRect.Location = pts[1];
				rect.Size = new Size( pts[2].X - pts[0].X, pts[2].Y - pts[0].Y );
				clipRect.Size = new Size( pts[3].X - pts[1].X, pts[3].Y - pts[1].Y );

				if ( nativeDC == IntPtr.Zero )
					hdc = g.GetHdc( );
				else
					hdc = nativeDC;

				if ( hdc == IntPtr.Zero )
					return false;

				
				// Backup the Device Context Object Graphics.
				// Careful - this thing can get nested, so don't leave without restoring.
				//
				if ( excludeContentArea == true )
				{
					// Make sure we backup the DC
					DCSave = XPThemes.NativeWindowMethods.SaveDC( hdc );

					XPThemes.NativeWindowMethods.RECT RECTRect =
						new XPThemes.NativeWindowMethods.RECT( 
						rect );
					XPThemes.NativeWindowMethods.RECT RECTClipRect =
						RECTRect;

					XPThemes.NativeWindowMethods.GetThemeBackgroundContentRect(
						hTheme,
						hdc,
						partId,
						stateId,
						ref RECTRect,
						ref RECTClipRect );
										
					XPThemes.NativeWindowMethods.ExcludeClipRect(
						hdc,
						RECTClipRect.left,
						RECTClipRect.top,
						RECTClipRect.right,
						RECTClipRect.bottom );
				}

				// Set the clipping region to the themed element region if one is specified
				if ( drawParams.themedElementRegion != null )
				{
					// Make sure we backup the DC
					if ( DCSave == 0 )
						DCSave = XPThemes.NativeWindowMethods.SaveDC( hdc );

					clippingRegionHrgn = 
						drawParams.themedElementRegion.GetHrgn( drawParams.Graphics );

					NativeWindowMethods.SelectClipRgnApi( hdc, clippingRegionHrgn );
				}
				
				// When a partial alpha level is in effect the theme background is drawn
				// into a clone of the background, which is then alpha blended back into
				// the original.
				//
				short drawPhaseAlphaLevel = drawParams.DrawPhaseAlphaLevel;

				bool enableOptimizedDraw = AlphaBlendMode.Optimized == drawParams.AlphaBlendMode
					&& drawPhaseAlphaLevel > 0 && drawPhaseAlphaLevel < 255;

				XPThemes.NativeWindowMethods.RECT themeRECT = 
					new XPThemes.NativeWindowMethods.RECT( 
					rect );
				XPThemes.NativeWindowMethods.RECT themeClipRECT = 
					new XPThemes.NativeWindowMethods.RECT( 
					clipRect );

				if (!enableOptimizedDraw )
				{
					XPThemes.NativeWindowMethods.DrawThemeBackground(
						hTheme,
						hdc,
						partId,
						stateId,
						ref themeRECT,
						ref themeClipRECT );
				}
				else
				{
					compatibleDC = NativeWindowMethods.CreateCompatibleDC( hdc );

					Graphics displayGraphics = DrawUtility.GetCachedGraphics(drawParams.ControlElement.Control);
					xpDC = NativeWindowMethods.CreateDibSection(
						compatibleDC, 
						rect.Width, 
						rect.Height, 
						displayGraphics );
					DrawUtility.ReleaseCachedGraphics(displayGraphics);

					hOriginal = NativeWindowMethods.SelectObject(
						compatibleDC, 
						xpDC );

					// Copy the background of the target area into the clone (SRCCOPY).
					NativeWindowMethods.BitBlt(
						compatibleDC, 
						0, 
						0,
						rect.Width,
						rect.Height, 
						hdc, 
						rect.X,
						rect.Y,
						0x00CC0020 );

					XPThemes.NativeWindowMethods.RECT newLocation =
						new XPThemes.NativeWindowMethods.RECT(
						0, 0, 
						rect.Width, 
						rect.Height );

					XPThemes.NativeWindowMethods.RECT newClipLocation =
						newLocation;

					// Draw into the clone
					XPThemes.NativeWindowMethods.DrawThemeBackground(
						hTheme,
						compatibleDC,
						partId,
						stateId,
						ref newLocation,
						ref newClipLocation );

					// Put the alpha level into the constant alpha byte of the blend function

					int UnsignedAlpha = ( (int)( 
						(float)( ((float)drawPhaseAlphaLevel) / 
						256f ) * 256 ) * ( 65536 ) );

					// Blit from the clone into the actual display surface
					// note we need to adjust the dest x, y and destination width
					// and height by the clip region.

					Rectangle cliRect =
						new Rectangle( 
						rect.X, 
						rect.Y, 
						rect.Width, 
						rect.Height );

					// Intersect it with the clipping region of the draw function
					cliRect.Intersect( clipRect );

					NativeWindowMethods.AlphaBlend(
						hdc,
						cliRect.X,
						cliRect.Y,
						cliRect.Width,
						cliRect.Height,
						compatibleDC,
						cliRect.X - rect.X, // Make relative cooridinates
						cliRect.Y - rect.Y, // Make relative coordinates
						cliRect.Width,
						cliRect.Height,
						UnsignedAlpha );
				}

				return true;
			}
			catch ( Exception )
			{
				return false;
			}
			finally 
			{
				// Restore the DC
				if ( DCSave != 0 )
					XPThemes.NativeWindowMethods.RestoreDC( hdc,DCSave );

				// Release the Graphics hdc
				if ( hdc != IntPtr.Zero && nativeDC == IntPtr.Zero )
					Utilities.ReleaseGraphicsHdc( g, hdc );

				// Release xpDC
				if ( xpDC != IntPtr.Zero )
				{
					// Select the old object back so it's happy
					NativeWindowMethods.SelectObject( 
						compatibleDC, 
						hOriginal );

					// Don't forget to delete it.
					NativeWindowMethods.DeleteObject( 
						xpDC );
				}

				// Release the compatible display context
				if ( compatibleDC != IntPtr.Zero )
					NativeWindowMethods.DeleteDC( compatibleDC );

				// Clean up the clipping region
				if ( IntPtr.Zero != clippingRegionHrgn )
					NativeWindowMethods.DeleteObject( clippingRegionHrgn );
			}
		}

		internal bool DrawThemeBackground( 
			Graphics g,
			int partId,
			int stateId,
			Rectangle rect,
			Rectangle clipRect )
		{
            if (XPThemes.UseVisualStyleRenderer)
                return ThemeItemBaseManagedFallback.DrawThemeBackground(this.className, g, partId, stateId, rect, clipRect, false, false, AlphaBlendMode.Disabled, 255);

			return this.DrawThemeBackgroundUnsafe( g, partId, stateId, rect, clipRect );
		}
		
		private bool DrawThemeBackgroundUnsafe( 

			Graphics g,
			int partId,
			int stateId,
			Rectangle rect,
			Rectangle clipRect )
		{
			if ( g == null)
				throw new ArgumentNullException( );

			if ( XPThemes.ThemesSupported == false )
				return false;

			IntPtr hTheme = this.ThemeHandle;
			if ( hTheme ==IntPtr.Zero )
				return false;

			IntPtr hdc = IntPtr.Zero;
			
			try
			{
				SecurityPermission securityGraphicsPermission = new SecurityPermission(
					SecurityPermissionFlag.UnmanagedCode );
				if ( Utilities.CanAssert )
					securityGraphicsPermission.Assert();
	
				Point[] pts = new Point[4];

				pts[0] = rect.Location;
				pts[1] = clipRect.Location;
				pts[2] = new Point( rect.Right, rect.Bottom );
				pts[3] = new Point( clipRect.Right, clipRect.Bottom );

				g.TransformPoints( CoordinateSpace.Device, CoordinateSpace.World, pts );			

				rect.Location = pts[0];
				clipRect.Location = pts[1];
				rect.Size = new Size( pts[2].X - pts[0].X, pts[2].Y - pts[0].Y );
				clipRect.Size = new Size( pts[3].X - pts[1].X, pts[3].Y - pts[1].Y );

				hdc = g.GetHdc( );

				if ( hdc == IntPtr.Zero )
					return false;
                 
				XPThemes.NativeWindowMethods.RECT themeRECT = 
					new XPThemes.NativeWindowMethods.RECT(
					rect );
				XPThemes.NativeWindowMethods.RECT themeClipRect = 
					new XPThemes.NativeWindowMethods.RECT(
					clipRect);

				XPThemes.NativeWindowMethods.DrawThemeBackground(
					hTheme, 
					hdc, 
					partId, 
					stateId, 
					ref themeRECT, 
					ref themeClipRect );

				return true;
			}
			catch (Exception )
			{
				return false;
			}
			finally
			{
				// Release the Graphics hdC
				if ( hdc != IntPtr.Zero )
					Utilities.ReleaseGraphicsHdc( g, hdc );
			}
		}

		internal bool DrawThemeEdge(
			ref UIElementDrawParams drawParams,
			int partId,
			int stateId,
			Rectangle rect,
			XPThemes.NativeWindowMethods.BorderEdge edgeFlags,
			XPThemes.NativeWindowMethods.BorderFlags borderFlags )
		{
            if (XPThemes.UseVisualStyleRenderer)
                return ThemeItemBaseManagedFallback.DrawThemeEdge( className, drawParams.Graphics, partId, stateId, rect, edgeFlags, borderFlags);

			return DrawThemeEdgeUnsafe( ref drawParams, partId, stateId, rect, edgeFlags, borderFlags );
		}

		private bool DrawThemeEdgeUnsafe(
			ref UIElementDrawParams drawParams,
			int partId,
			int stateId,
			Rectangle rect,
			XPThemes.NativeWindowMethods.BorderEdge edgeFlags,
			XPThemes.NativeWindowMethods.BorderFlags borderFlags )
		{
			Graphics g = drawParams.Graphics;

			if ( XPThemes.ThemesSupported == false )
				return false;

			IntPtr hTheme = this.ThemeHandle;
			if ( hTheme ==IntPtr.Zero )
				return false;

			IntPtr hdc = IntPtr.Zero;

			IntPtr nativeDC = drawParams.NativeDC;
			
			try
			{
				SecurityPermission securityGraphicsPermission = new SecurityPermission(
					SecurityPermissionFlag.UnmanagedCode );
				securityGraphicsPermission.Assert();

				Point[] pts = new Point[2];

				pts[0] = rect.Location;
				pts[1] = new Point( rect.Right, rect.Bottom );

				g.TransformPoints( CoordinateSpace.Device, CoordinateSpace.World, pts );

				rect.Location = pts[0];
				rect.Size = new Size( pts[1].X - pts[0].X, pts[1].Y - pts[0].Y );

				if ( nativeDC == IntPtr.Zero )
					hdc = g.GetHdc( );
				else
					hdc = nativeDC;

				if ( hdc == IntPtr.Zero )
					return false;

				XPThemes.NativeWindowMethods.RECT themeRECT = 
					new XPThemes.NativeWindowMethods.RECT(
					rect );	

				XPThemes.NativeWindowMethods.RECT contentRECTRect = 
					new XPThemes.NativeWindowMethods.RECT();

				XPThemes.NativeWindowMethods.DrawThemeEdge(
					hTheme, 
					hdc, 
					partId, 
					stateId, 
					ref themeRECT, 
					(uint)edgeFlags,
					(uint)borderFlags,
					ref contentRECTRect
					);

				return true;
			}
			catch ( Exception  )
			{
				return false;
			}
			finally
			{
				if ( hdc != IntPtr.Zero && nativeDC == IntPtr.Zero )
					Utilities.ReleaseGraphicsHdc( g, hdc );
			}
		}
		

		internal Size GetThemeItemSize(
			ref UIElementDrawParams drawParams,
			int partId,
			int stateId )
		{
            if (XPThemes.UseVisualStyleRenderer)
                return ThemeItemBaseManagedFallback.GetThemeItemSize(this.className, drawParams.Graphics, partId, stateId);

			return GetThemeItemSizeUnsafe( ref drawParams, partId, stateId );
		}

		private Size GetThemeItemSizeUnsafe(
			ref UIElementDrawParams drawParams,
			int partId,
			int stateId )
		{
			Graphics g = drawParams.Graphics;


			if ( XPThemes.ThemesSupported == false )
				return Size.Empty;

			IntPtr hTheme = this.ThemeHandle;
			if ( hTheme ==IntPtr.Zero )
				return Size.Empty;

			IntPtr hdc = IntPtr.Zero;

			IntPtr nativeDC = drawParams.NativeDC;
			
			try
			{
				SecurityPermission securityGraphicsPermission = new SecurityPermission(
					SecurityPermissionFlag.UnmanagedCode );
				if ( Utilities.CanAssert )
					securityGraphicsPermission.Assert();

				if ( nativeDC == IntPtr.Zero )
					hdc = g.GetHdc( );
				else
					hdc = nativeDC;

				if ( hdc == IntPtr.Zero )
					return Size.Empty;					

				XPThemes.NativeWindowMethods.SIZE itemSize = new XPThemes.NativeWindowMethods.SIZE();

				XPThemes.NativeWindowMethods.GetThemePartSize( 
					hTheme, 
					hdc, 
					partId, 
					stateId,
					IntPtr.Zero, 
					XPThemes.NativeWindowMethods.ThemeSize.TS_DRAW,
					ref itemSize );

				return new Size( itemSize.Width, itemSize.Height );
			}
			catch ( Exception )
			{
				return Size.Empty;
			}
			finally
			{
				if ( hdc != IntPtr.Zero && nativeDC == IntPtr.Zero )
					Utilities.ReleaseGraphicsHdc( g, hdc );
			}
		}

		internal Size GetThemeItemSize(
			Graphics g,
			int partId,
			int stateId)
		{
			return this.GetThemeItemSize( g, partId, stateId, XPThemes.NativeWindowMethods.ThemeSize.TS_DRAW );
		}

		internal Size GetThemeItemSize(
			Graphics g,
			int partId,
			int stateId, 
			XPThemes.NativeWindowMethods.ThemeSize themeSize )
		{
            if (XPThemes.UseVisualStyleRenderer)
                return ThemeItemBaseManagedFallback.GetThemeItemSize(this.className, g, partId, stateId);

			return GetThemeItemSizeUnsafe( g, partId, stateId, themeSize );
		}

		private Size GetThemeItemSizeUnsafe(
			Graphics g,
			int partId,
			int stateId,
			XPThemes.NativeWindowMethods.ThemeSize themeSize )
		{
			if(g == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_175"));

			if ( XPThemes.ThemesSupported == false )
				return Size.Empty;

			IntPtr hTheme = this.ThemeHandle;
			if ( hTheme ==IntPtr.Zero )
				return Size.Empty;

			IntPtr hdc = IntPtr.Zero;

			try
			{
				SecurityPermission securityGraphicsPermission = new SecurityPermission(
					SecurityPermissionFlag.UnmanagedCode );
				if ( Utilities.CanAssert )
					securityGraphicsPermission.Assert();

				hdc = g.GetHdc( );

				if ( hdc == IntPtr.Zero )
					return Size.Empty;					

				XPThemes.NativeWindowMethods.SIZE itemSize = new XPThemes.NativeWindowMethods.SIZE();

                XPThemes.NativeWindowMethods.GetThemePartSize( 
					hTheme, 
					hdc, 
					partId, 
					stateId, 
					IntPtr.Zero,
                    themeSize,
                    ref itemSize );

				return new Size( itemSize.Width, itemSize.Height );
			}
			catch ( Exception )
			{
				return Size.Empty;
			}
			finally
			{
				if ( hdc != IntPtr.Zero )
					Utilities.ReleaseGraphicsHdc( g, hdc );
			}
		}

        internal bool DrawSystemSizeItemPart(ref UIElementDrawParams drawParams, int part, int state, Rectangle destination)
        {
            // Determine the size of the part in its normal (drawn) state.
            Size parentSize = GetThemeItemSize(ref drawParams, part, state);

            // If it is the same as the destination, or if there is an issue with retrieving the size, we can just draw the background.
            if (parentSize == destination.Size || parentSize.IsEmpty)
                return DrawThemeBackground(ref drawParams, part, state, destination, drawParams.InvalidRect);


            Bitmap bmp = null;
            Graphics grfx = null;

            try
            {
                Rectangle partRect = new Rectangle(0, 0, parentSize.Width, parentSize.Height);
                // Create a temporary image that is the size of the drawn state.
                bmp = new Bitmap(partRect.Width, partRect.Height, drawParams.Graphics);

                // Create a graphics object from it.
                grfx = Graphics.FromImage(bmp);

                // Set compositing options for better drawing.
                grfx.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                grfx.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                // Draw the part into the image.
                bool result = DrawThemeBackground(grfx, part, state, partRect, partRect);

                // Draw the stretched image in the expected location.
                drawParams.Graphics.DrawImage(bmp, destination.Left, destination.Top, destination.Width, destination.Height);

                return result;
            }
            catch
            {
                return false;
            }
            finally
            {
                // Dispose the graphics and image objects.
                if (grfx != null)
                    grfx.Dispose();

                if (bmp != null)
                    bmp.Dispose();
            }
        }

		internal Color GetThemeColor( 
			int part, 
			int state, 
			ThemeColorProperty property )
		{
            if (XPThemes.UseVisualStyleRenderer)
                return ThemeItemBaseManagedFallback.GetThemeColor(this.className, part, state, property);

			return this.GetThemeColorUnsafe( part, state, property );
		}

		private Color GetThemeColorUnsafe( 
			int part, 
			int state, 
			ThemeColorProperty property )
		{
			if ( XPThemes.IsThemeActive == false )
				return Color.Empty;

			IntPtr hTheme = this.ThemeHandle;
			int colorRef = 0;
			
			if ( hTheme ==IntPtr.Zero )
				return Color.Empty;

			try
			{			
				if ( GetThemeColorApi( hTheme, part, state, (int)property, ref colorRef ) < 0 )
					return Color.Empty;

				return ColorTranslator.FromWin32( colorRef );
			}
			catch 
			{
				return Color.Empty;
			}
		}

		private static int GetThemeColorApi( IntPtr hTheme, int part, int state, int property, ref int colorRef )
		{
			return XPThemes.NativeWindowMethods.GetThemeColor( hTheme, part, state, property, ref colorRef );
		}

		/// <summary>
		/// Retrieves a system color of the current theme.
		/// </summary>
		/// <param name="systemColor">Specifies the system color to retrieve.</param>
		/// <returns>The system color of the current theme.</returns>
		/// <exception cref="System.ComponentModel.InvalidEnumArgumentException">The exception that is thrown when an invalid enumerated value <paramref name="systemColor"/> is specified. </exception>
		public Color GetThemeSystemColor( SystemColor systemColor )
		{
			// verify sytemColor value
			if (!Enum.IsDefined(typeof(SystemColor), systemColor))
			{
                throw new InvalidEnumArgumentException("systemColor", (int)systemColor, typeof(SystemColor));
			}

			SecurityPermission unmanagedCodeSecPerm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

			bool unmanagedCodeSecPermAsserted = false;
			try
			{
				if ( Utilities.CanAssert )
					unmanagedCodeSecPerm.Assert();
				unmanagedCodeSecPerm.Demand();

				unmanagedCodeSecPermAsserted = true;
			}
			catch {}

			if ( unmanagedCodeSecPermAsserted && XPThemes.IsThemeActive )
				return this.GetThemeSystemColorAPI( systemColor );

			switch (systemColor)
			{
				case SystemColor.ScrollBar:
					return SystemColors.ScrollBar;
				case SystemColor.Desktop:
					return SystemColors.Desktop;
				case SystemColor.ActiveCaption:
					return SystemColors.ActiveCaption;
				case SystemColor.InactiveCaption:
					return SystemColors.InactiveCaption;
				case SystemColor.Menu:
					return SystemColors.Menu;
				case SystemColor.Window:
					return SystemColors.Window;
				case SystemColor.WindowFrame:
					return SystemColors.WindowFrame;
				case SystemColor.MenuText:
					return SystemColors.MenuText;
				case SystemColor.WindowText:
					return SystemColors.WindowText;
				case SystemColor.ActiveCaptionText:
					return SystemColors.ActiveCaptionText;
				case SystemColor.ActiveBorder:
					return SystemColors.ActiveBorder;
				case SystemColor.InactiveBorder:
					return SystemColors.InactiveBorder;
				case SystemColor.AppWorkspace:
					return SystemColors.AppWorkspace;
				case SystemColor.Highlight:
					return SystemColors.Highlight;
				case SystemColor.HighlightText:
					return SystemColors.HighlightText;
				case SystemColor.Control:
					return SystemColors.Control;
				case SystemColor.ControlDark:
					return SystemColors.ControlDark;
				case SystemColor.GrayText:
					return SystemColors.GrayText;
				case SystemColor.ControlText:
					return SystemColors.ControlText;
				case SystemColor.InactiveCaptionText:
					return SystemColors.InactiveCaptionText;
				case SystemColor.ControlLightLight:
					return SystemColors.ControlLightLight;
				case SystemColor.ControlDarkDark:
					return SystemColors.ControlDarkDark;
				case SystemColor.ControlLight:
					return SystemColors.ControlLight;
				case SystemColor.InfoText:
					return SystemColors.InfoText;
				case SystemColor.Info:
					return SystemColors.Info;
				case SystemColor.HotTrack:
					return SystemColors.HotTrack;
				default:
					break;
			}

			return Color.Empty;
		}

		private Color GetThemeSystemColorAPI( SystemColor systemColor )
		{
			int retVal = XPThemes.NativeWindowMethods.GetThemeSysColor( this.ThemeHandle, (int)systemColor );

			return ColorTranslator.FromWin32( retVal );
		}

		#region ThemeHandleReset Method

		protected virtual void ThemeHandleReset()
		{
		}

		#endregion ThemeHandleReset Method

        #region ThemeItemBaseManagedFallback

        private static class ThemeItemBaseManagedFallback
        {
            #region DrawThemeBackground

            /// <summary>
            /// Draws the background of the visual style element identified by the class, part and state.
            /// </summary>
            /// <param name="className">The name of the type of element being drawn.</param>
            /// <param name="grfx">The graphics object in which to draw.</param>
            /// <param name="partId">A value that identifies the desired part.</param>
            /// <param name="stateId">A value that identifies the desired state.</param>
            /// <param name="rect">A System.Drawing.Rectangle that specifies the boundaries of the area in which to draw.</param>
            /// <param name="clipRect">The clipping rectangle to test for visibility in.</param>
            /// <param name="excludeContentArea">True to exclude the specified area when rendering.</param>
            /// <param name="isAlphaBlended">Indicates if the rendering should take alpha blending into account.</param>
            /// <param name="alphaBlendMode">The AlphaBlendMode to use when rendering.</param>
            /// <param name="alphaLevel">The alpha level at which the element will be blended.</param>
            public static bool DrawThemeBackground(string className, Graphics grfx, int partId, int stateId, Rectangle rect, Rectangle clipRect, bool excludeContentArea, bool isAlphaBlended, AlphaBlendMode alphaBlendMode, short alphaLevel)
            {
                if (grfx == null)
                    throw new ArgumentNullException();

                try
                {
                    if (!XPThemes.ThemesSupported)
                        return false;

                    // Note: This can happen when we draw tool tips repeatedly.
                    if (rect.Width == 0 || rect.Height == 0)
                        return true;

                    if (grfx == null)
                        throw new ArgumentNullException();

                    // Create a VisualStyleElement from the class/part/state info so we can create a VisualStyleRenderer
                    VisualStyleElement element = VisualStyleElement.CreateElement(className, partId, stateId);

                    // If the element isn't defined in this visual style, bail.
                    if (!VisualStyleRenderer.IsElementDefined(element))
                        return false;

                    // Create the renderer object.
                    VisualStyleRenderer renderer = new VisualStyleRenderer(element);

                    // If we need to exclude the content area...
                    Region oldRegion = null;
                    if (excludeContentArea)
                    {
                        oldRegion = grfx.Clip;
                        ExcludeContentArea(renderer, grfx, rect, clipRect);
                    }

                    if (IsAlphaBlended(isAlphaBlended, alphaBlendMode, alphaLevel))
                    {
                        RenderAlphaBlendedBackground(renderer, grfx, rect, clipRect, alphaLevel);
                    }
                    // Otherwise, just draw it.
                    else
                    {
                        renderer.DrawBackground(grfx, rect, clipRect);
                    }

                    if (oldRegion != null)
                    {
                        grfx.Clip = oldRegion;
                        oldRegion.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    ReportError(ex, "DrawThemeBackground");
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Draws an edge of a background defined within the visual style.
            /// </summary>
            /// <param name="className">The name of the type of element being drawn.</param>
            /// <param name="grfx">The graphics object in which to draw.</param>
            /// <param name="partId">A value that identifies the desired part.</param>
            /// <param name="stateId">A value that identifies the desired state.</param>
            /// <param name="bounds">A System.Drawing.Rectangle that specifies the boundaries of the edge lines to be drawn.</param>
            /// <param name="borderEdge">The border of an edge to draw.</param>
            /// <param name="borderFlags">The edges of the rectangle on which to draw the border.</param>
            public static bool DrawThemeEdge(string className, Graphics grfx, int partId, int stateId, Rectangle bounds, XPThemes.NativeWindowMethods.BorderEdge borderEdge, XPThemes.NativeWindowMethods.BorderFlags borderFlags)
            {
                if (grfx == null)
                    throw new ArgumentNullException();

                try
                {
                    // Try to create a VisualStyleElement and if it's valid...
                    VisualStyleElement element = VisualStyleElement.CreateElement(className, partId, stateId);
                    if (VisualStyleRenderer.IsElementDefined(element))
                    {
                        // Convert to a VisualStyleRenderer
                        VisualStyleRenderer renderer = new VisualStyleRenderer(element);

                        // Convert border flags.
                        Edges edges = EdgesFromBorderFlags(borderFlags);

                        // Convert the EdgeStyle.
                        EdgeStyle edgeStyle = EdgeStyleFromBorderEdge(borderEdge);

                        // Convert the borderFlags.
                        EdgeEffects edgeEffects = EdgeEffectsFromBorderFlags(borderFlags);

                        // Draw the edge.
                        renderer.DrawEdge(grfx, bounds, edges, edgeStyle, edgeEffects);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    ReportError(ex, "DrawThemeEdge");
                }

                // If we're here, we didn't do it, so return false.
                return false;
            }

            /// <summary>
            /// Draws the glyph that is defined by the visual style for a particular part.
            /// </summary>
            /// <param name="className">The name of the type of element being drawn.</param>
            /// <param name="grfx">The graphics object in which to draw.</param>
            /// <param name="text">The string to be displayed.</param>
            /// <param name="enabled">A value indicating if the part is enabled.</param>
            /// <param name="stringFormat">A System.Drawing.StringFormat object that specifies text alignment information and various other format properties that can be applied to the string before drawing.</param>
            /// <param name="partId">A value that identifies the desired part.</param>
            /// <param name="stateId">A value that identifies the desired state.</param>
            /// <param name="bounds">A System.Drawing.Rectangle structure that specifiesthe boundaries of the area in which to draw.</param>
            public static bool DrawThemeText(string className, Graphics grfx, string text, bool enabled, StringFormat stringFormat, int partId, int stateId, Rectangle bounds)
            {
                if (grfx == null)
                    throw new ArgumentNullException();

                if (text == null || text.Length == 0)
                    return true;

                try
                {
                    // Try to create a VisualStyleElement and if it's valid...
                    VisualStyleElement element = VisualStyleElement.CreateElement(className, partId, stateId);
                    if (VisualStyleRenderer.IsElementDefined(element))
                    {
                        // Convert our format to TextFormatFlags.
                        System.Windows.Forms.TextFormatFlags flags = DrawUtility.TextFormatFlagsFromStringFormat(stringFormat);

                        bool disabled = enabled == false;

                        // Create a VisualStyleRenderer and draw the text.
                        VisualStyleRenderer renderer = new VisualStyleRenderer(element);
                        renderer.DrawText(grfx, bounds, text, disabled, flags);

                        return true;
                    }
                }
                catch (Exception ex)
                {
                    ReportError(ex, "DrawThemeText");
                }

                return false;
            }

            #endregion DrawThemeBackground

            #region GetThemeBackgroundContentRect

            /// <summary>
            /// Retrieves the size of the content area of a visual style background that is defined by a part.
            /// </summary>
            /// <param name="className">The name of the type of element being drawn.</param>
            /// <param name="grfx">The graphics object to measure within.</param>
            /// <param name="partId">A value that identifies the desired part.</param>
            /// <param name="stateId">A value that identifies the desired state.</param>
            /// <param name="bounds">A System.Drawing.Rectangle that specifies the boundaries of the part.</param>
            /// <param name="transformRect">Flag indicating whether the rectangle should be transformed.</param>
            /// <returns>The size of the content area.</returns>
            public static Rectangle GetThemeBackgroundContentRect(string className, Graphics grfx, int partId, int stateId, Rectangle bounds, bool transformRect)
            {
                if (grfx == null)
                    throw new ArgumentNullException();

                try
                {
                    // Try to create a VisualStyleElement and if it's valid...
                    VisualStyleElement element = VisualStyleElement.CreateElement(className, partId, stateId);
                    if (VisualStyleRenderer.IsElementDefined(element))
                    {
                        // Apply the transform.
                        if (transformRect)
                            TransformRectangle(ref bounds, grfx);

                        // Create the renderer and set the rectangle.
                        VisualStyleRenderer renderer = new VisualStyleRenderer(element);
                        return renderer.GetBackgroundContentRectangle(grfx, bounds);
                    }
                }
                catch (Exception ex)
                {
                    ReportError(ex, "GetThemeBackgroundContentRect");
                }

                return Rectangle.Empty;
            }

            #endregion GetThemeBackgroundContentRect

            #region GetThemeBackgroundExtent

            /// <summary>
            /// Retrieves the size of the background that is calculated when the content area is always specified.
            /// </summary>
            /// <param name="className">The name of the type of element being drawn.</param>
            /// <param name="grfx">The graphics object to measure within.</param>
            /// <param name="partId">A value that identifies the desired part.</param>
            /// <param name="stateId">A value that identifies the desired state.</param>
            /// <param name="contentBounds">A System.Drawing.Rectangle structure that specifies the content area rectangle of the element.</param>
            /// <param name="transformRect">Flag indicating whether the rectangle should be transformed.</param>
            /// <returns>The size of the background.</returns>
            public static Rectangle GetThemeBackgroundExtent(string className, Graphics grfx, int partId, int stateId, Rectangle contentBounds, bool transformRect)
            {
                try
                {
                    // Try to create a VisualStyleElement and if it's valid...
                    VisualStyleElement element = VisualStyleElement.CreateElement(className, partId, stateId);
                    if (VisualStyleRenderer.IsElementDefined(element))
                    {
                        // Create the renderer and compute the background extent.
                        VisualStyleRenderer renderer = new VisualStyleRenderer(element);
                        return renderer.GetBackgroundExtent(grfx, contentBounds);
                    }
                }
                catch (Exception ex)
                {
                    ReportError(ex, "GetThemeBackgroundExtent");
                }

                return Rectangle.Empty;
            }

            #endregion GetThemeBackgroundExtent

            #region GetThemeColor

            /// <summary>
            /// Gets the value of a visual style color property that is defined by a part.
            /// </summary>
            /// <param name="className">The name of the type of element being drawn.</param>
            /// <param name="partId">A value that identifies the desired part.</param>
            /// <param name="stateId">A value that identifies the desired state.</param>
            /// <param name="themeColorProperty">Identifies the color value to retrieve.</param>
            /// <returns>A System.Drawing.Color instance containing the color value of the specified visual style color property.</returns>
            public static Color GetThemeColor(string className, int partId, int stateId, ThemeColorProperty themeColorProperty)
            {
                // Try to create a VisualStyleElement
                VisualStyleElement element = VisualStyleElement.CreateElement(className, partId, stateId);

                try
                {
                    // If it's valid, convert the prop and return the color if the element exists.
                    if (VisualStyleRenderer.IsElementDefined(element))
                    {
                        ColorProperty prop = ColorPropertyFromThemeColorProperty(themeColorProperty);
                        return new VisualStyleRenderer(element).GetColor(prop);
                    }
                }
                catch (Exception ex)
                {
                    ReportError(ex, "GetThemeColor");
                }

                return Color.Empty;
            }

            #endregion GetThemeColor

            #region GetThemeItemSize

            /// <summary>
            /// Retrieves the size of a part within a specific visual style.
            /// </summary>
            /// <param name="className">The name of the type of element being drawn.</param>
            /// <param name="grfx">The graphics object to measure within.</param>
            /// <param name="partId">A value that identifies the desired part.</param>
            /// <param name="stateId">A value that identifies the desired state.</param>
            /// <returns>The size of the specified part.</returns>
            public static Size GetThemeItemSize(string className, Graphics grfx, int partId, int stateId)
            {
                if (grfx == null)
                    throw new ArgumentNullException();

                // Try to create a VisualStyleElement
                VisualStyleElement element = VisualStyleElement.CreateElement(className, partId, stateId);

                try
                {
                    // If it's valid, get the size of the item.
                    if (VisualStyleRenderer.IsElementDefined(element))
                    {
                        return new VisualStyleRenderer(element).GetPartSize(grfx, ThemeSizeType.Draw);
                    }
                }
                catch (Exception ex)
                {
                    ReportError(ex, "GetThemeItemSize");
                }

                return Size.Empty;
            }

            #endregion GetThemeItemSize

            #region Helper Methods

            /// <summary>
            /// Conditional method to assert that the specified element is defined.
            /// </summary>
            /// <param name="element">The VisualStyleElement to check.</param>
            /// <param name="callerName">The name of the method where this assertion is being performed.</param>
            [Conditional("DEBUG")]
            private static void AssertElementIsDefined(VisualStyleElement element, string callerName)
            {
                VisualStyleRenderer.IsElementDefined(element);
            }

            /// <summary>
            /// Excludes the content area of a visual style element from rendering.
            /// </summary>
            /// <param name="renderer">The renderer containing a visual style element.</param>
            /// <param name="grfx">The graphics object in which to draw.</param>
            /// <param name="rect">The rectangle in which to check when excluding.</param>
            /// <param name="clipRect">The rectangle to use as a clip.</param>
            private static void ExcludeContentArea(VisualStyleRenderer renderer, Graphics grfx, Rectangle rect, Rectangle clipRect)
            {
                // Get the content rect and use it to build an "exclude" clip.
                Rectangle contentRect = renderer.GetBackgroundContentRectangle(grfx, rect);
                Region clipRectangle = grfx.Clip;

                try
                {
                    clipRectangle.Union(clipRect);

                    // Exclude the content rect.
                    clipRectangle.Exclude(contentRect);

                    // Apply the clip to the graphics object.
                    grfx.Clip = clipRectangle;
                }
                finally
                {
                    // Clean up.
                    if (clipRectangle != null)
                        clipRectangle.Dispose();
                }
            }

            /// <summary>
            /// Returns a value indicating whether alpha blending is enabled in the specified manner.
            /// </summary>
            /// <param name="isAlphaBlended">Indicates the draw params are alpha blended.</param>
            /// <param name="alphaBlendMode">Indicates how the alpha blending is applied.</param>
            /// <param name="alphaLevel">The level at which the element is blended.</param>
            /// <returns>True if the element should be alpha blended.</returns>
            private static bool IsAlphaBlended(bool isAlphaBlended, AlphaBlendMode alphaBlendMode, short alphaLevel)
            {
                return isAlphaBlended && alphaBlendMode != AlphaBlendMode.Disabled && alphaLevel > 0 && alphaLevel < 255;
            }

            /// <summary>
            /// Renders an alpha blended background.
            /// </summary>
            /// <param name="renderer">The VisualStyleRenderer object to render.</param>
            /// <param name="grfx">The graphics object to draw with.</param>
            /// <param name="rect">The rectangle to draw in.</param>
            /// <param name="clipRect">The rectangle to use as a clip.</param>
            /// <param name="alphaLevel">The level of blending to apply.</param>
            private static void RenderAlphaBlendedBackground(VisualStyleRenderer renderer, Graphics grfx, Rectangle rect, Rectangle clipRect, short alphaLevel)
            {
                // We need to draw into a temp image because the form background may show through.
                using (Bitmap nonAlphaBlendedBmpTemp = new Bitmap(rect.Width, rect.Height))
                {
                    using (Graphics newGrfx = Graphics.FromImage(nonAlphaBlendedBmpTemp))
                    {
                        // Create a clip and draw.
                        Rectangle newClipRect = new Rectangle(0, 0, rect.Width, rect.Height);
                        renderer.DrawBackground(newGrfx, newClipRect, newClipRect);

                        // Get the area that is actually going to be rendered and apply it as the source rect.
                        Rectangle intersectRect = rect;
                        intersectRect.Intersect(clipRect);
                        newClipRect.Location = new Point(intersectRect.X - rect.X, intersectRect.Y - rect.Y);
                        newClipRect.Size = intersectRect.Size;

                        // Render using the rectangle and alpha level.
                        DrawUtility.DrawImage(grfx, nonAlphaBlendedBmpTemp, alphaLevel, intersectRect, newClipRect, clipRect, null, false);
                    }
                }
            }

            /// <summary>
            /// Truncates exceptions from the nested framework and write them to the Debugger.Log
            /// </summary>
            /// <param name="ex">The exception that has been thrown.</param>
            /// <param name="methodName">Where the exception occurred.</param>
            [Conditional("DEBUG")]
            private static void ReportError(Exception ex, String methodName)
            {

#if DEBUG
                String output = "";

                if (ex.InnerException != null)
                {
                    output = "Error calling " + methodName + ": " + ex.InnerException.Message + "\r\n";
                    output += ex.InnerException.StackTrace;
                    output += "\r\n";
                }
                else
                {
                    output = "Error calling " + methodName + ": " + ex.Message + "\r\n";
                    output += ex.StackTrace;
                    output += "\r\n";
                }

                Debugger.Log(0, "VisualStyle", output);
#endif
            }

            /// <summary>
            /// Transforms the specified rectangle.
            /// </summary>
            /// <param name="rect">The rectangle to transform.</param>
            /// <param name="g">The graphics object to use for the transform.</param>
            private static void TransformRectangle(ref Rectangle rect, Graphics g)
            {
                // The managed renderer already works in device space, so no transform is applied.
            }

            /// <summary>
            /// Converts a ThemeColorProperty enum value to a ColorProperty enum value.
            /// </summary>
            /// <param name="prop">The ColorProperty value to convert.</param>
            /// <returns>The converted ThemeColorProperty value.</returns>
            private static ColorProperty ColorPropertyFromThemeColorProperty(ThemeColorProperty prop)
            {
                string name = Enum.GetName(typeof(ThemeColorProperty), prop);

                // Adjust a couple specific values - otherwise, the enums should line up.
                if (prop == ThemeColorProperty.EDGEDKSHADOWCOLOR)
                    name = "EDGEDARKSHADOWCOLOR";

                return (ColorProperty)Enum.Parse(typeof(ColorProperty), name, true);
            }

            /// <summary>
            /// Converts a BorderFlags enum member's value to an EdgeEffects enum member's value.
            /// </summary>
            /// <param name="borderFlags">The borderFlags enum member to convert.</param>
            /// <returns>The converted EdgeEffects enum member.</returns>
            private static EdgeEffects EdgeEffectsFromBorderFlags(XPThemes.NativeWindowMethods.BorderFlags borderFlags)
            {
                // Default
                EdgeEffects edgeEffects = EdgeEffects.None;

                // Test for each one.
                if ((borderFlags & XPThemes.NativeWindowMethods.BorderFlags.BF_MIDDLE) > 0)
                    edgeEffects |= EdgeEffects.FillInterior;

                if ((borderFlags & XPThemes.NativeWindowMethods.BorderFlags.BF_FLAT) > 0)
                    edgeEffects |= EdgeEffects.Flat;

                if ((borderFlags & XPThemes.NativeWindowMethods.BorderFlags.BF_MONO) > 0)
                    edgeEffects |= EdgeEffects.Mono;

                if ((borderFlags & XPThemes.NativeWindowMethods.BorderFlags.BF_SOFT) > 0)
                    edgeEffects |= EdgeEffects.Soft;

                return edgeEffects;
            }

            /// <summary>
            /// Converts a BorderFlags enum value to an Edges enum value.
            /// </summary>
            /// <param name="borderFlags">The BorderFlags value to convert.</param>
            /// <returns>The converted Edges value.</returns>
            private static Edges EdgesFromBorderFlags(XPThemes.NativeWindowMethods.BorderFlags borderFlags)
            {
                // Default
                Edges edges = (Edges)0;

                // Check each one.
                if ((borderFlags & XPThemes.NativeWindowMethods.BorderFlags.BF_BOTTOM) > 0)
                    edges |= Edges.Bottom;

                if ((borderFlags & XPThemes.NativeWindowMethods.BorderFlags.BF_DIAGONAL) > 0)
                    edges |= Edges.Diagonal;

                if ((borderFlags & XPThemes.NativeWindowMethods.BorderFlags.BF_LEFT) > 0)
                    edges |= Edges.Left;

                if ((borderFlags & XPThemes.NativeWindowMethods.BorderFlags.BF_RIGHT) > 0)
                    edges |= Edges.Right;

                if ((borderFlags & XPThemes.NativeWindowMethods.BorderFlags.BF_TOP) > 0)
                    edges |= Edges.Top;

                return edges;
            }

            /// <summary>
            /// Converts a BorderEdge enum value to an EdgeStyle enum value.
            /// </summary>
            /// <param name="borderEdge">The BorderEdge value to convert.</param>
            /// <returns>The converted EdgeStyle value.</returns>
            private static EdgeStyle EdgeStyleFromBorderEdge(XPThemes.NativeWindowMethods.BorderEdge borderEdge)
            {
                switch (borderEdge)
                {
                    case XPThemes.NativeWindowMethods.BorderEdge.EDGE_RAISED:
                        return EdgeStyle.Raised;

                    case XPThemes.NativeWindowMethods.BorderEdge.EDGE_ETCHED:
                        return EdgeStyle.Etched;

                    case XPThemes.NativeWindowMethods.BorderEdge.EDGE_BUMP:
                        return EdgeStyle.Bump;

                    case XPThemes.NativeWindowMethods.BorderEdge.EDGE_SUNKEN:
                        return EdgeStyle.Sunken;

                    default:
                        return EdgeStyle.Bump;
                }
            }

            #endregion Helper Methods
        }

        #endregion ThemeItemBaseManagedFallback
    }
}
