/*
 * Supplies the navigation bar's small glyph bitmaps, loaded from embedded resources and cached per
 * image name, along with their fixed pixel sizes and the color remap tables that recolor them.
 * GetBitmap fills a shared array lazily and Dispose empties it, so returned bitmaps belong to the
 * manager and stay valid only until it is disposed. The size and color-map helpers are static and
 * hold no state.
 */
#region Using directives

using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

#endregion	// Using directives

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	internal class NavigationBarImageManager : IDisposable
	{
		#region Private Data

		/// <summary>
		/// One slot per image name, indexed by the enum's integer value; null until first
		/// requested.
		/// </summary>
		private Bitmap[] bitmaps = new Bitmap[NavigationBarImageManager.ImageCount];

		#endregion //Private Data

		#region Constructor

		internal NavigationBarImageManager() { }

		#endregion //Constructor

		#region Methods

		public Bitmap GetBitmap(ImageName imageName)
		{
			if (imageName == ImageName.Undefined)
				return null;

			int index = (int)imageName;
			// Loaded once; every later call returns the same cached instance.
			if (bitmaps[index] == null)
			{
                // For ImageName.Folder the key is "UltraNavigationBar.Images.Folder.bmp"; the Type
                // overload of GetManifestResourceStream prefixes it with that type's namespace.
                string imageKey = string.Format("{0}.{1}.bmp", NavigationBarImageManager.imageFolderName, imageName.ToString());

                System.Type resourceOwner = typeof(UltraNavigationBar);
                Stream resourceStream = resourceOwner.Module.Assembly.GetManifestResourceStream(resourceOwner, imageKey);
                bitmaps[index] = Image.FromStream(resourceStream) as Bitmap;
			}

			return bitmaps[index];
		}

		public static Size GetImageSize(ImageName imageName)
		{
			// Names not listed below, such as Undefined, yield Size.Empty.
			Size size = Size.Empty;

			switch (imageName)
			{
				case ImageName.ChevronLeft:
					size = new Size(8, 5);
					break;
				case ImageName.DropDownButtonDown:
					size = new Size(8, 5);
					break;
				case ImageName.DropDownButtonRight:
					size = new Size(5, 7);
					break;
				case ImageName.PreviousLocationsDropDown:
				case ImageName.PreviousLocationsDropDownEditMode:
					size = new Size(9, 6);
					break;
				case ImageName.Folder:
					size = new Size(16, 16);
					break;
			}

			return size;
		}

		public static ColorMap[] GetColorMaps(ImageName imageName, Color foreColor)
		{
			ColorMap[] colorMaps = null;

			// An empty color falls back to black, so black glyph pixels keep their color.
			if (foreColor.IsEmpty)
				foreColor = Color.Black;

			// Every non-null table turns white transparent and black into foreColor; red, pure
			// green and pure blue act as placeholders for translucent shades; Folder and unlisted
			// names return null, meaning no remapping.
			switch (imageName)
			{
				case ImageName.ChevronLeft:
				case ImageName.PreviousLocationsDropDownEditMode:
					colorMaps = new ColorMap[]
					{
						WhiteToTransparentColorMap,
						ColorMapFromColors(Color.Black, foreColor),
					};
					break;
				case ImageName.DropDownButtonDown:
				case ImageName.DropDownButtonRight:
					colorMaps = new ColorMap[]
					{
						WhiteToTransparentColorMap,
						ColorMapFromColors(Color.Red, Color.FromArgb(16, Color.Black)),
						ColorMapFromColors(Color.Black, foreColor),
					};
					break;
				case ImageName.PreviousLocationsDropDown:
					colorMaps = new ColorMap[]
					{
						WhiteToTransparentColorMap,
						ColorMapFromColors(Color.Red, Color.FromArgb(240, Color.White)),
						ColorMapFromColors(Color.FromArgb(0, 255, 0), Color.FromArgb(192, Color.White)),
						ColorMapFromColors(Color.FromArgb(0, 0, 255), Color.FromArgb(128, Color.White)),
						ColorMapFromColors(Color.Black, foreColor),
					};
					break;
				case ImageName.Folder:
					break;
			}

			return colorMaps;
		}

		private static ColorMap ColorMapFromColors(Color oldColor, Color newColor)
		{
			ColorMap colorMap = new ColorMap();
			colorMap.OldColor = oldColor;
			colorMap.NewColor = newColor;
			return colorMap;
		}

		private static ColorMap WhiteToTransparentColorMap
		{
			// A new ColorMap is built on each access, so no two tables share an instance.
			get
			{
				ColorMap colorMap = new ColorMap();
				colorMap.OldColor = Color.White;
				colorMap.NewColor = Color.Transparent;
				return colorMap;
			}
		}

		#endregion //Methods

		#region IDisposable Members

		void IDisposable.Dispose()
		{
			int imageCount = NavigationBarImageManager.ImageCount;

			for (int index = 0; index < imageCount; index++)
			{
				// Slots are nulled after disposal, so a later GetBitmap call reloads from the
				// resource rather than returning a disposed bitmap.
				if (bitmaps[index] != null)
				{
					bitmaps[index].Dispose();
					bitmaps[index] = null;
				}
			}
		}

		#endregion

		#region Non-public Properties

		private static int ImageCount
		{
			get { return Enum.GetNames(typeof(ImageName)).Length - 1; } // Subtract 1 to account for ImageName.Undefined
		}
		#endregion //Non-public Properties

		#region Private Data

		private static readonly string imageFolderName = "UltraNavigationBar.Images";

		#endregion //Private Data
	}
}
