/*
 * Loads the desktop alert's built-in images from resources embedded beside an owning type and
 * caches one bitmap per ImageName. GetBitmap fills a cache slot on the first request, either from
 * a bitmap resource or by converting an icon resource. After that it returns the same instance,
 * and Dispose releases every cached bitmap.
 */
using System;
using System.IO;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
	#region DesktopAlertImageManager class
	internal class DesktopAlertImageManager : IDisposable
	{
		private static readonly string imageFolderName = "UltraDesktopAlert.Icons";

		Type owningType;
		/// <summary>
		/// Indexed by the ImageName value, so the enum values must run from zero up to one less
		/// than the number of names.
		/// </summary>
		Bitmap[] bitmaps = new Bitmap[ImageCount];

		internal DesktopAlertImageManager(Type owningType)
		{
			this.owningType = owningType;
		}

		/// <summary>
		/// Returns null when no icon resource with that name exists.
		/// </summary>
		private Icon GetIcon(ImageName iconName)
		{
			string imageName = String.Format("{0}.{1}.ICO", DesktopAlertImageManager.imageFolderName, iconName.ToString());

			// The Type overload scopes the resource name by the owning type's namespace.
			Stream stream = this.owningType.Module.Assembly.GetManifestResourceStream(this.owningType, imageName);

			Icon icon = null;
			if (stream != null)
			{
				icon = new Icon(stream);
				stream.Close();
			}
			return icon;
		}

		public Bitmap GetBitmap(ImageName imageName)
		{
			int bitmapIndex = (int)imageName;
			if (this.bitmaps[bitmapIndex] == null)
			{
				// These six images are stored as .bmp resources; every other name is loaded from
				// an .ICO resource.
				if ( imageName == ImageName.CloseButton_Office2007 || imageName == ImageName.CloseButton_WindowsLiveMessenger
					|| imageName == ImageName.ButtonContent || imageName == ImageName.FlushLeftImage || imageName == ImageName.FlushRightImage
					|| imageName == ImageName.Image48 )
				{
					string imageFileName = String.Format("{0}.{1}.bmp", DesktopAlertImageManager.imageFolderName, imageName.ToString());

					Stream stream = this.owningType.Module.Assembly.GetManifestResourceStream(this.owningType, imageFileName);
					this.bitmaps[bitmapIndex] = Image.FromStream(stream) as Bitmap;
				}
				else
				{
					Icon icon = GetIcon(imageName);
					// A missing icon leaves the slot null, so later calls repeat the lookup and
					// again return null.
					if (icon != null)
					{
						this.bitmaps[bitmapIndex] = DrawUtility.IconToBitmap(icon);
						icon.Dispose();
					}
				}
				
			}
			return this.bitmaps[bitmapIndex];
		}

		#region Dispose

		/// <summary>
		/// Each slot is set back to null after disposal, so a later GetBitmap reloads the image.
		/// </summary>
		void IDisposable.Dispose()
		{
			int imageCount = ImageCount;
			for (int i = 0; i < imageCount; i++)
			{
				if (this.bitmaps[i] != null)
				{
					this.bitmaps[i].Dispose();
					this.bitmaps[i] = null;
				}
			}
		}

		#endregion Dispose

		#region Private/Internal Properties

		private static int ImageCount
		{
			get
			{
				return Enum.GetNames(typeof(ImageName)).Length;
			}
		}

		#endregion Private/Internal Properties
	}
	#endregion DesktopAlertImageManager class
} // namespace Infragistics.Win.Misc.UltraWinDesktopAlert
