/*
 * Supplies Windows Live Messenger-style layout metrics for a desktop alert window, where an
 * indented caption bar sits inside a two-pixel frame above the client area. The caption area size
 * drives both the default width and the top part of the full height. The default width is the
 * caption width plus the frame on each side. Caption width is built from the image, the button box
 * and the caption text measured with width 0. It is then replaced by at least 199 pixels, or by
 * the fixed window width less the frame. A nonzero fixed height in the property cache overrides
 * the computed height.
 */
using System;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
	#region WindowsLiveMessengerMetrics
	internal class WindowsLiveMessengerMetrics : DesktopAlertMetricsBase
	{
		internal WindowsLiveMessengerMetrics(UltraDesktopAlertWindowInfo windowInfo) : base(windowInfo)
		{
		}

		#region Constants

		private static readonly Margins MAIN_IMAGE_MARGINS = new Margins(6, 15, 6, 4, false);
		private static readonly Margins CAPTION_AREA_MARGINS = new Margins(2, 1, 2, 1, false);
		private static readonly Margins TEXT_AREA_MARGINS = new Margins(2, 2, 2, 2, false);
		private static readonly Margins FOOTER_AREA_MARGINS = new Margins(4, 0, 4, 2, false);

		private static readonly int CAPTION_AREA_BORDER_WIDTH = 1;
		private static readonly int WINDOW_CLIENT_AREA_BORDER_WIDTH = 1;

		/// <summary>
		/// Lower bound for the caption area width, and so for the default window width, when no
		/// fixed width is set.
		/// </summary>
		private static readonly int defaultWindowWidth = 199;
		#endregion Constants

		#region Base Class Overrides

		public override int BorderWidth { get { return 2; } }

		public override int DefaultWindowWidth
		{
			get
			{
				// WLM window width is not specified explicitly. WLM window has client area and the caption bar inside
				// that is indented. Therefore the window width is caption area size plus the borders.
				Size captionAreaSize = this.CaptionAreaSize;
				// With no fixed width and a caption narrower than 199 pixels, this gives 199 + 4 =
				// 203.
				int borderWidth = 2 * this.BorderWidth;
				return captionAreaSize.Width + borderWidth;
			}
		}

		public override Size WindowSize
		{
			get	
			{
				int width = this.WindowWidth;
				int height = this.WindowInfo.DesktopAlertPropertyCache.FixedSizeResolved.Height;
				// Zero means no fixed height, so the height is built from the caption and the
				// content.
				if ( height == 0 )
				{
					int captionHeight = this.CaptionAreaSize.Height;
					height = this.GetFullWindowHeight(width, captionHeight);
				}
  
				return new Size(width, height);
			}
		}

		public override Margins MainImageMargins { get { return WindowsLiveMessengerMetrics.MAIN_IMAGE_MARGINS; } }

		public override Size ButtonImagePadding
		{
			get 
			{
				return Size.Empty;
			}
		}

		public override Margins CaptionAreaMargins { get { return WindowsLiveMessengerMetrics.CAPTION_AREA_MARGINS; } }

		public override Margins TextAreaMargins { get { return WindowsLiveMessengerMetrics.TEXT_AREA_MARGINS; } }

		public override Margins FooterAreaMargins { get { return WindowsLiveMessengerMetrics.FOOTER_AREA_MARGINS; } }

		#endregion Base Class Overrides

		#region Properties

		/// <summary>
		/// Discards the margins and text size that GetCaptionAreaSize reports.
		/// </summary>
		public Size CaptionAreaSize
		{
			get
			{
				Margins margins = new Margins(0, 0, 0, 0, false);
				return this.GetCaptionAreaSize(out margins);
			}
		}

		#endregion Properties

		#region Methods

		public Size GetCaptionAreaSize(out Margins margins)
		{
			Size size = Size.Empty;
			return this.GetCaptionAreaSize(out margins, out size);
		}

		/// <summary>
		/// Measures the caption row and also reports the measured caption text size through
		/// linkSize, which stays empty when the caption is null or empty.
		/// </summary>
		public Size GetCaptionAreaSize(out Margins margins, out Size linkSize)
		{
			linkSize = Size.Empty;
			UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
			UltraDesktopAlertWindow parent = windowInfo.UltraDesktopAlertWindow;
			UltraDesktopAlert justAlert = windowInfo.DesktopAlert;

			AppearanceData saveCaptionAppearance = new AppearanceData();
			AppearancePropFlags captionAppearanceRequested = DesktopAlertMetricsBase.LinkMeasurementAppearanceProperties;

			// Resolve the appearance for the link control.
			//
			justAlert.AppearanceManager.ResolveFormattedTextAppearance(DesktopAlertLinkType.Caption, ref saveCaptionAppearance, ref captionAppearanceRequested, FormattedTextUIState.Normal, true, true, true);

			margins = this.CaptionAreaMargins;

			Size imageSize = windowInfo.DesktopAlertPropertyCache.CaptionAreaImageSizeResolved;
			Size buttonAreaSize = this.ButtonBoxAreaSize;
			string wndText = this.WindowInfo.Caption;

		
			// The text is measured with a width of 0, using the caption's resolved normal-state
			// appearance.
			if (null != wndText && wndText.Length > 0)
				linkSize = DesktopAlertMetricsBase.GetLinkSize(wndText, parent, ref saveCaptionAppearance, 0);

			Size totalCaptionAreaSize = Size.Empty;

			int machedImageWidth = imageSize.Width;
			if (imageSize.Width > 0)
			{
				AppearanceData imageAppearance = new AppearanceData();
				AppearancePropFlags imageAppearanceFlags = AppearancePropFlags.ImageHAlign;
				justAlert.AppearanceManager.ResolveCaptionAreaAppearance(ref imageAppearance, ref imageAppearanceFlags);

				// A centered caption image adds nothing to the row width; any other alignment
				// reserves its full width.
				machedImageWidth = imageAppearance.ImageHAlign != HAlign.Center ? imageSize.Width : 0;
			}

			int width = machedImageWidth + buttonAreaSize.Width + linkSize.Width;
			// The height is the tallest of image, button box and text; margins and a one-pixel
			// caption border are then added.
			int height = Math.Max(imageSize.Height, buttonAreaSize.Height);
			height = System.Math.Max(height, linkSize.Height);

			totalCaptionAreaSize.Width += width;
			totalCaptionAreaSize.Height += height;

			totalCaptionAreaSize.Width += margins.Width;
			totalCaptionAreaSize.Height += margins.Height;
			totalCaptionAreaSize.Height += CAPTION_AREA_BORDER_WIDTH;

			// The width built above is replaced wholesale. For example, a 32-wide left-aligned
			// image, 20-wide buttons and 100-wide text give 152, which is raised to 199. With a
			// fixed width of 250 the result is 250 - 4 = 246.
			Size wholeWindowSize = justAlert.FixedSizeResolved;
			if (wholeWindowSize.Width == 0)
			{
				totalCaptionAreaSize.Width = Math.Max(width, defaultWindowWidth);
			}
			else
			{
				totalCaptionAreaSize.Width = wholeWindowSize.Width - this.BorderWidth * 2;
			}
			
			return totalCaptionAreaSize;
		}

		#endregion Methods

		#region Private Methods

		/// <summary>
		/// Adds the caption height, the taller of the image and text areas, the footer, the frame
		/// top and bottom, and one pixel of client-area border. For example, caption 30, image 52,
		/// text 40 and footer 10 give 30 + 52 + 10 + 4 + 1 = 97. Returns 0 when no window exists.
		/// </summary>
		private int GetFullWindowHeight(int windowWidth, int captionAreaHeight)
		{
			UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
			UltraDesktopAlertWindow wnd = windowInfo.UltraDesktopAlertWindow;

			if (null == wnd)
				return 0;

			int width = windowWidth;
			width -= this.BorderWidth * 2;

			Size textSize = this.TextAreaSize;
			int footerHeight = this.FooterAreaHeight;
			
			Size imageSize = this.ImageAreaSize;

			int height = captionAreaHeight;
			height += Math.Max(imageSize.Height, textSize.Height);
			height += footerHeight;

			// Border Width (top and bottom)
			height += this.BorderWidth * 2;

			// Client area border
			height += WindowsLiveMessengerMetrics.WINDOW_CLIENT_AREA_BORDER_WIDTH;

			return height;
		}

		#endregion Private Methods
	}
	#endregion WindowsLiveMessengerMetrics
} // namespace Infragistics.Win.Misc.UltraWinDesktopAlert
