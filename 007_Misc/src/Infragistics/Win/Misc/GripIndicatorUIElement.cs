using System.Drawing;
using System.Drawing.Imaging;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

namespace Infragistics.Win.Misc
{
	#region GripIndicatorUIElement class
		/// <summary>
		/// UIElement that represents the grip indicator displayed in the center of the grip area.
		/// </summary>
	public class GripIndicatorUIElement : DesktopAlertImageUIElementBase
	{
		private static readonly byte OPACITY_LIGHT = 32;
		private static readonly byte OPACITY_DARK = 224;

		/// <summary>
		/// Initializes a new <see cref="GripIndicatorUIElement"/>
		/// </summary>
		/// <param name="parentElement"></param>
		/// <param name="image">The image associated with this instance.</param>
		public GripIndicatorUIElement(GripAreaUIElement parentElement, Image image) : base(parentElement, image, Size.Empty)
		{
			this.Initialize(image, GripIndicatorUIElement.ElementSize);
		}

		/// <summary>
		/// Area the will be used to display the grip element
		/// </summary>
		public static Size ElementSize
		{
			get
			{
				return new Size(35, 3);
			}
		}

		/// <summary>
		/// Reinitializes the state of the instance.
		/// </summary>
		/// <param name="image">Image to use</param>
		/// <param name="imageSize">Size to draw the image at.</param>
		public override void Initialize(Image image, Size imageSize)
		{
			UltraDesktopAlert alert = this.DesktopAlert;
			base.Scaled = false;
			ColorMap[] colorMaps = null;
			if (null != alert)
			{
				// Using the border color... which is the primary fore color for the image
				// if the image was not set to anything for the grip element
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.Image | AppearancePropFlags.ForeColor;
				alert.AppearanceManager.ResolveGripAreaAppearance(ref appearance, ref requestedProps);

				bool defaultImage = !(appearance.Image is Image);
				image = !defaultImage ? appearance.Image as Image : alert.ImageManager.GetBitmap(ImageName.GripIndicator);
				if (defaultImage)
				{
					Color baseColor = appearance.ForeColor;
				
					Color darkened = Color.FromArgb(OPACITY_DARK, baseColor);
					Color whiteOpacity = Color.FromArgb(OPACITY_DARK, Color.White);
					Color lightened = Color.FromArgb(OPACITY_LIGHT, baseColor);

					colorMaps = new ColorMap[3];
					colorMaps[0] = new ColorMap();
					colorMaps[0].OldColor = Color.Black;
					colorMaps[0].NewColor = darkened;

					colorMaps[1] = new ColorMap();
					colorMaps[1].OldColor = Color.White;
					colorMaps[1].NewColor = whiteOpacity;

					// Red in the grip indicator image is mapped to the lightened color, so the
					// image should not use red for anything else.
					//
					colorMaps[2] = new ColorMap();
					colorMaps[2].OldColor = Color.Red;
					colorMaps[2].NewColor = lightened;
				}
			}

			base.Initialize(image, GripIndicatorUIElement.ElementSize);
			base.ColorMaps = colorMaps;

		}

		/// <summary>
		/// Invoked to draw the background of the image. The ForeColor can be used to color the image.
		/// </summary>
		/// <param name="drawParams">The draw parameters. The caller must ensure that the ResetDrawParams() was invoked (which clears everything.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Invoked to draw the background color.
		/// </summary>
		/// <param name="drawParams">The draw parameters. The caller must ensure that the ResetDrawParams() was invoked (which clears everything.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// For WLM, we do not want to draw the background color, hence added this method
		}
	}
	#endregion //GripIndicatorUIElement class
} // namespace Infragistics.Win.Misc
