using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Provides helper methods for querying current platform for information
	/// </summary>
	public class Platform
	{
		private Platform() {}

		/// <summary>
		/// Returns size of given string in pixels
		/// </summary>
		/// <param name="str">String in question</param>
		/// <param name="font">Font of given string</param>
		/// <returns>Size representing pixels</returns>
		public static SizeF GetStringSizePixels(string str, Font font)
		{
			if(str == null || str.Length == 0)
				return SizeF.Empty;

			using(Bitmap bitmap = new Bitmap(1,1))
			using(Graphics graphics = Graphics.FromImage(bitmap))
				return graphics.MeasureString(str, font);
		}

		/// <summary>
		/// Shrinks the given font until it fits in the given size for the given string or one of the sizes is Size.Empty
		/// </summary>
		/// <param name="text">String to size font for</param>
		/// <param name="font">Font to shrink</param>
		/// <param name="maximumSize">Maximum size to allow</param>
		/// <returns>New font</returns>
		public static Font ScaleFontDown(string text, Font font, SizeF maximumSize)
		{
			Font result = font;
			SizeF stringSize = GetStringSizePixels(text, result);

			if (maximumSize.Width > 0 && maximumSize.Height > 0)
			{
				while (stringSize.Height > maximumSize.Height || stringSize.Width > maximumSize.Width)
				{
					FontFamily fontFamily = result.FontFamily;
					float fontSize = result.Size;
					FontStyle fontStyle = result.Style;
					GraphicsUnit unit = result.Unit;

					if (result != font)
					{
						result.Dispose();
					}

					result = new Font(fontFamily, fontSize - fontSize / 100, fontStyle, unit);
					stringSize = GetStringSizePixels(text, result);
				}
			}

			return result;
		}

        /// <summary>
        /// Shifts the color value found between the min and max color values
        /// </summary>
        /// <param name="minColor">Minimum color to shift from</param>
        /// <param name="maxColor">Maximum color to shift from</param>
        /// <param name="value">Percentage based on current and maximum value</param>
        /// <returns>Shifted color</returns>
        public static Color ScaleColor(Color minColor, Color maxColor, double value)
        {
            int deltaA = maxColor.A - minColor.A;
            int deltaR = maxColor.R - minColor.R;
            int deltaG = maxColor.G - minColor.G;
            int deltaB = maxColor.B - minColor.B;

            return Color.FromArgb(
                MathUtil.Trim((int)(maxColor.A - (value * deltaA)),0,255),
                MathUtil.Trim((int)(maxColor.R - (value * deltaR)),0,255),
                MathUtil.Trim((int)(maxColor.G - (value * deltaG)),0,255),
                MathUtil.Trim((int)(maxColor.B - (value * deltaB)),0,255)); 
        }

		/// <summary>
		/// Translates given GaugeImageType into an image format type
		/// </summary>
		/// <param name="imageType">Type to translate</param>
		/// <returns>Corresonding imageFormat value</returns>
		public static System.Drawing.Imaging.ImageFormat GetImageFormat(GaugeImageType imageType)
		{
			switch (imageType)
			{
				case GaugeImageType.Png:  return ImageFormat.Png;
				case GaugeImageType.Jpg:  return ImageFormat.Jpeg;
				case GaugeImageType.Gif:  return ImageFormat.Gif;
				default:                  return ImageFormat.Bmp;
			}
		}
	}
}
