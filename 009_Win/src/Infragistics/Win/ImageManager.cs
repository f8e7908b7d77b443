/*
 * Recolors images and builds window-shaping regions from bitmaps. CreateAdjustedBitmap draws the
 * source onto a new transparent bitmap and then AdjustBitmap gives every pixel the requested hue
 * and saturation, keeping its own brightness. CreateBitmapRegion collects the non-transparent
 * pixels into a Region made of one-pixel-high runs. Both public methods send 24bpp and 32bpp
 * bitmaps to a fast path that locks the pixel memory through InteropBitmapData and copies raw
 * bytes with Marshal.Copy, under an unmanaged-code permission assert. If a SecurityException is
 * thrown, or the bitmap has another pixel format, they use a slower GetPixel/SetPixel path
 * instead.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Utility class for miscellaneous Image manipulation.
	/// </summary>
	public class ImageManager
	{
		private ImageManager()	{}

		/// <summary>
		/// Creates a new image by adjusting an existing image.
		/// </summary>
		/// <param name="image">The image to be adjusted.</param>
		/// <param name="hue">A hue value to be used (0 > hue > 360).</param>
		/// <param name="saturation">A saturation value to be used (0 > saturation > 1).</param>
		public static System.Drawing.Bitmap CreateAdjustedBitmap(Image image, float hue, float saturation)
		{
			// The accepted ranges are inclusive: a hue from 0 through 360 and a saturation from 0
			// through 1.
			if (image == null)
				throw new ArgumentNullException("image", SR.GetString("LE_ArgumentNullException_188"));

			if (hue < 0 || hue > 360)
				throw new ArgumentOutOfRangeException("hue", hue, SR.GetString("LE_ArgumentOutOfRangeException_184"));

			if (saturation < 0 || saturation > 1) 
				throw new ArgumentOutOfRangeException("saturation", saturation, SR.GetString("LE_ArgumentOutOfRangeException_185"));

			// A Bitmap made from width and height alone is 32bppArgb, so AdjustBitmap takes the
			// interop path unless the assert fails.
			Bitmap bitmap = new Bitmap(image.Width, image.Height);
			Graphics g = Graphics.FromImage(bitmap);
			try
			{
				// Clearing to transparent keeps alpha 0 wherever the drawn image leaves pixels
				// uncovered.
				g.Clear(System.Drawing.Color.Transparent);
				Rectangle targetRect = new Rectangle(0, 0, image.Width, image.Height);
				// The image is drawn at its own pixel size from its top-left corner, so the copy
				// matches the source one to one.
				g.DrawImage(image, targetRect, 0,0, targetRect.Width, targetRect.Height, GraphicsUnit.Pixel);
			}
			finally
			{
				if (g != null)
					g.Dispose();
			}
			AdjustBitmap(bitmap, hue, saturation);
			return bitmap;
		}

		/// <summary>
		/// Creates a region based on a bitmap and what color to consider transparent.
		/// </summary>
		/// <param name="bitmap">Bitmap (must be opaque)</param>
		/// <param name="transparentColor">Color region</param>
		/// <returns>Derived region</returns>
		public static Region CreateBitmapRegion(Bitmap bitmap, System.Drawing.Color transparentColor)
		{
			if (bitmap == null)
				throw new ArgumentNullException("bitmap", "A valid 'Bitmap' instance must be specified.");
			
			// Only these three formats are read as raw 3- or 4-byte pixels in blue, green, red
			// order, so every other format goes to the GetPixel version.
			switch (bitmap.PixelFormat)
			{
				case PixelFormat.Format24bppRgb:
				case PixelFormat.Format32bppRgb:
				case PixelFormat.Format32bppArgb:
					SecurityPermission p = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
					try
					{
						// The assert lets the interop path call unmanaged code even when callers
						// lack that permission; if it is still denied, the catch falls back.
						if (Utilities.CanAssert)
							p.Assert();

						return CreateBitmapRegionInterop(bitmap, transparentColor);
					}
					catch(System.Security.SecurityException)
					{
						return CreateBitmapRegionSimple(bitmap, transparentColor);
					}
				default:
					return CreateBitmapRegionSimple(bitmap, transparentColor);
			}
		}
		private static void AdjustBitmap(Bitmap bitmap, float hue, float saturation)
		{
            System.Drawing.Imaging.PixelFormat pfInput = bitmap.PixelFormat;
            switch ( pfInput ) 
            {
                case PixelFormat.Format24bppRgb :
                case PixelFormat.Format32bppRgb :
                case PixelFormat.Format32bppArgb :
                    //  Use interop to do the conversion

                    SecurityPermission p = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

                    try
                    {
						if (Utilities.CanAssert)
							p.Assert();

                        AdjustBitmapInterop(bitmap, hue, saturation);
                        return;
                    }
                    catch (System.Security.SecurityException)
                    {
                        AdjustBitmapSimple(bitmap, hue, saturation);
                        return;
                    }

                default:
                    AdjustBitmapSimple(bitmap, hue, saturation);
                    return;
            }
		}
        private static void AdjustBitmapInterop(Bitmap bitmap, float hue, float sat)
        {
            int height				= bitmap.Height;
            int width				= bitmap.Width;
			// The bits are locked ReadWrite, so bytes copied back into the locked memory end up in
			// the bitmap when the lock is released.
			InteropBitmapData data = new InteropBitmapData( bitmap, ImageLockMode.ReadWrite, bitmap.PixelFormat);
			try
			{
				int rowWidth			= data.ImageRowWidth;
				int pixelSize			= data.PixelSize;
				// The buffer holds whole rows, stride bytes each, so it includes any padding at
				// the end of a row.
				byte[] byte32bitArray	= new byte[height * rowWidth];
				IntPtr address			=  data.BaseImageAddress;
				Marshal.Copy(address, 
					byte32bitArray, 
					0, 
					rowWidth * height);
				for(int yLoop=0; yLoop<height; yLoop++) 
				{
					// Each row starts at y times the stride, not y times width times pixel size,
					// because rows may be padded.
					int index = yLoop * rowWidth;
					for(int xLoop=0; xLoop<width; xLoop++) 
					{
						// The bytes are in blue, green, red order. Only those three bytes are
						// rewritten, so the alpha byte of a 32bpp pixel stays as it was.
						Color oldColor	= Color.FromArgb(byte32bitArray[index+2],byte32bitArray[index+1],byte32bitArray[index]);
						// Hue and saturation come from the arguments and only the lightness comes
						// from the pixel, so the result is a single-hue image shaded like the
						// original.
						Color newColor	= Infragistics.Shared.XPItemColor.ColorFromHLS(hue, oldColor.GetBrightness(), sat);
						byte32bitArray[index+2] = newColor.R;
						byte32bitArray[index+1] = newColor.G;
						byte32bitArray[index]	= newColor.B; 
						index +=  pixelSize; 
					}
				}
	            
				// The whole buffer, including row padding, is written back before the finally
				// block unlocks the bits.
				Marshal.Copy(byte32bitArray, 
					0, 
					address, 
					byte32bitArray.Length);
			}
			finally
			{
				if (data != null)
					((IDisposable)data).Dispose();
			}
        }
        private static void AdjustBitmapSimple(Bitmap bitmap, float hue, float sat)
        {
            int height				= bitmap.Height;
            int width				= bitmap.Width;
            for(int yLoop=0; yLoop<height; yLoop++) 
            {
                for(int xLoop=0; xLoop<width; xLoop++) 
                {
                    Color oldColor	= bitmap.GetPixel(xLoop, yLoop);
                    Color newColor	= Infragistics.Shared.XPItemColor.ColorFromHLS(hue, oldColor.GetBrightness(), sat);
                    // Keeps the pixel's original alpha, since the HLS result carries none of its
                    // own.
                    newColor		= Color.FromArgb(oldColor.A, newColor);

                    // SetPixel is slow, so it is skipped when the pixel would not change.
                    if (newColor != oldColor)
                        bitmap.SetPixel(xLoop, yLoop, newColor);
				}
            }
        }
		private static Region CreateBitmapRegionInterop(Bitmap bitmap, System.Drawing.Color transparentColor)
		{
            // An empty transparentColor turns off color matching, leaving alpha 0 as the only test
            // for transparency.
            bool hasNoTransparency	= transparentColor.IsEmpty;
            int height				= bitmap.Height;
            int width				= bitmap.Width;
			Rectangle region		= Rectangle.Empty;
			Color	region_color	= Color.FromArgb(transparentColor.R, transparentColor.G, transparentColor.B);

			// bHit is true while the scan is in transparent pixels. Moving into an opaque pixel
			// starts a run, and moving back into a transparent one closes it.
			bool bHit				= true;
			Region returnRegion		= new Region();
			returnRegion.MakeEmpty();
			region.Height			= 1;
			InteropBitmapData data = new InteropBitmapData(bitmap);
			try
			{
				int rowWidth			= data.ImageRowWidth;
				int pixelSize			= data.PixelSize;
				// Alpha is only checked for 32bppArgb, because the fourth byte of a 32bppRgb pixel
				// is not alpha.
				bool transparentImage	= pixelSize == 4 && bitmap.PixelFormat == PixelFormat.Format32bppArgb;
				byte[] source			= new byte[height * rowWidth];
				IntPtr address			= data.BaseImageAddress;
				Marshal.Copy(address, source, 0, rowWidth*height);

				for (int y=0; y<height; y++)
				{
					// Each row starts out as transparent, so a run can never span two rows.
					bHit = true;
					int k	=	y * rowWidth;
					
					for (int x=0 ; x < width ; x++)
					{
						bool bHitTest = hasNoTransparency == false
										&& region_color.R == source[k+2]
										&& region_color.G == source[k+1]
										&& region_color.B == source[k+0];
				
								

						if( !bHitTest && transparentImage == true )
						{
							bHitTest = source[k + 3] == 0 ? true : false;
						}

						k += pixelSize;

						// Example: in a row of 5 pixels that goes transparent, opaque, opaque,
						// transparent, opaque, a run starts at x=1 and is closed at x=3 with width
						// 2. A second run starts at x=4 and is closed after the loop.
						if (bHitTest != bHit)
						{
							if (bHitTest == false)
							{
								region.X = x;
								region.Y = y;
							}
							else
							{
								// The run ends just before x, the first transparent pixel after
								// it.
								region.Width = x - region.X;
								returnRegion.Union(region);
							}
							bHit = bHitTest;
						}
					}
					
					// A run still open at the end of a row reaches the right edge, so its width is
					// width minus X.
					if ( bHit == false)
					{
						region.Width = width - region.X;
						returnRegion.Union(region);
					}
				}

				if (bHit && region.Width > 0)
					returnRegion.Union(region);

				return returnRegion;
			}
			finally
			{
				if (data != null)
					((IDisposable)data).Dispose();
			}
        }
		private static Region CreateBitmapRegionSimple(Bitmap bitmap, System.Drawing.Color transparentColor)
		{
			int height				= bitmap.Height;
			int width				= bitmap.Width;
			Rectangle region		= Rectangle.Empty;
			Color	region_color	= Color.FromArgb(transparentColor.R, transparentColor.G, transparentColor.B);

			bool bHit				= true;
			Region returnRegion		= new Region();
			returnRegion.MakeEmpty();
			region.Height			= 1;

			for (int y=0; y<height; y++)
				{
					for (int x=0 ; x < width ; x++)
					{
						Color c = bitmap.GetPixel(x, y);

						bool bHitTest = transparentColor.IsEmpty == false
										&& c.R == region_color.R
										&& c.G == region_color.G
										&& c.B == region_color.B;

						// Unlike the interop path, this version treats alpha 0 as transparent in
						// every pixel format.
						if( bHitTest == false && c.A == 0 )
						{
							bHitTest = true;
						}

						if (bHitTest != bHit)
						{
							if (bHitTest == false)
							{
								region.X = x;
								region.Y = y;
							}
							else
							{
								region.Width = x - region.X;
								returnRegion.Union(region);
							}
							bHit = bHitTest;
						}
					}
					
					if ( bHit == false)
					{
						region.Width = width - region.X;
						returnRegion.Union(region);
					}
					// Resets the state so that the next row starts as transparent.
					bHit = true;
				}

			if (region.Width > 0)
				returnRegion.Union(region);

			return returnRegion;
		}

        /// <summary>
		/// Class to simplify bitmap manipulation using interop.  Any call to LockBits throws
		/// the consumer into a try / finally block for unlocking the memory.  This class encapsulates
		/// that work to not pollute other code.
		/// </summary>
		private class InteropBitmapData : IDisposable
		{
			private Bitmap bitmap					= null;
			private BitmapData bitmapData			= null;
			private int rowWidth;
			private int pixelSize;

			/// <summary>
			/// Locks read-only in the bitmap's own pixel format, which is how region building uses
			/// it.
			/// </summary>
			internal InteropBitmapData(Bitmap bitmap)
				: this(bitmap, ImageLockMode.ReadOnly, bitmap.PixelFormat){}
			private IntPtr baseAddress	= IntPtr.Zero;
			internal InteropBitmapData(Bitmap bitmap, ImageLockMode lockMode, PixelFormat pixelFormat)
			{
				this.bitmap					= bitmap;
				GraphicsUnit unit			= GraphicsUnit.Pixel;
				// GetBounds in pixel units, rounded up, gives a rectangle covering the whole
				// bitmap for LockBits.
				Rectangle imageSize			= Rectangle.Ceiling(bitmap.GetBounds (ref unit));
				this.bitmapData				= this.bitmap.LockBits(imageSize, lockMode, pixelFormat);
				this.baseAddress			= this.bitmapData.Scan0;
				// Stride is the byte length of one row, padding included.
				this.rowWidth				= bitmapData.Stride;
				// Bits per pixel divided by 8: 3 for 24bpp, 4 for either 32bpp format.
				this.pixelSize				= Image.GetPixelFormatSize(bitmapData.PixelFormat) / 8;
			}

			internal IntPtr BaseImageAddress 
			{
				get	{ return this.baseAddress;}
			}
			internal int ImageRowWidth
			{
				get {return this.rowWidth; }
			}
			internal int PixelSize
			{
				get {return this.pixelSize; }
			}
			#region IDisposable Members

			void IDisposable.Dispose()
			{
				// Nulling the bitmap after unlocking makes any later Dispose call do nothing.
				if (this.bitmap != null)
				{
					bitmap.UnlockBits(this.bitmapData);
					this.bitmap			= null;
					this.bitmapData		= null;
				}
			}
			#endregion
		}
	}

}
