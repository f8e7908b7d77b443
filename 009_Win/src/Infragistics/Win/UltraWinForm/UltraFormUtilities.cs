using Debug = System.Diagnostics.Debug;
using Infragistics.Win.UltraWinForm;
using Microsoft.Win32;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Drawing2D;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// Summary description for UltraFormUtilities.
	/// </summary>
	internal class UltraFormUtilities
	{
		internal static void GetImageFromIcon(System.Drawing.Icon icon, Size imageSize, out Image image, out Stream imageStream)
		{
			image = null;
			imageStream = null;

			try
			{
				bool failed = true;

				// Try to resize the icon to fit in our desired client size
				if (icon.Size != imageSize)
				{
					try
					{
						Icon resized = new Icon(icon, imageSize);

						if (resized.Size != icon.Size)
						{
							// This will avoid double saving of icon pic in file if resized is not
							// successful. 
							image = resized.ToBitmap();
							failed = false;
						}

						if (resized != icon)
							resized.Dispose();
					}
					catch
					{
						// Couldn't resize for some reason:  shouldn't have ever failed since if 
						// this is a system icon we know key client size dimension must fit in that.
					}
				}

				if (failed)
				{
					// Create a stream to save picture to from the given icon. 
					imageStream = new MemoryStream();
					icon.Save(imageStream);
					imageStream.Position = 0;

					try
					{
						image = Image.FromStream(imageStream);
					}
					catch	// bad image format
					{
						// If image creation failed then we don't want to impact the image
						// stream
						imageStream.Close();
						imageStream = null;

						// If creating the image from the original icon fails we try a 16x16
						// version of the icon. If that can't be created we fall back to
						// converting the original icon directly.
						//
						Icon smallIcon = null;

						// We only need the smaller image if the stream could not be read,
						// and that only happens with the larger formats.
						if (icon.Size.Width > 16)
						{
							try
							{
								smallIcon = new Icon(icon, new Size(16, 16));
							}
							catch
							{
							}
						}

						if (smallIcon != null)
						{
							image = smallIcon.ToBitmap();
							smallIcon.Dispose();
						}
						else
							image = icon.ToBitmap();
					}
				}
			}
			catch
			{
			}
		}
	}
}
