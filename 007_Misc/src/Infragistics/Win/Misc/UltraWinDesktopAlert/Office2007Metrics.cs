/*
 * Supplies Office 2007-style layout metrics for a desktop alert window: fixed margins for the
 * image, caption, text and footer areas, a one-pixel border and a grip strip along the top. The
 * caption is measured against the width left after borders, image area, button box and margins.
 * The full height stacks the grip, the taller of the image area or the caption-plus-text column,
 * the footer and the borders. A positive fixed height from the property cache overrides the
 * computed height.
 */
using System;
using System.Drawing;

using Infragistics.Win;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
	#region Office2007Metrics

	internal class Office2007Metrics : DesktopAlertMetricsBase
	{
		internal Office2007Metrics(UltraDesktopAlertWindowInfo windowInfo) : base(windowInfo)
		{
		}

		#region Constants

		private static readonly int GRIP_AREA_HEIGHT = 7;
		private static readonly int GRIP_INDICATOR_OFFSET = 1;
	
		private static readonly Margins MAIN_IMAGE_MARGINS = new Margins(6, 4, 6, 4, false);
		private static readonly Margins CAPTION_AREA_MARGINS = new Margins(2, 7, 2, 0, false);
		private static readonly Margins TEXT_AREA_MARGINS = new Margins(2, 0, 2, 2, false);
		private static readonly Margins FOOTER_AREA_MARGINS = new Margins(4, 0, 4, 7, false);

		#endregion Constants

		#region Base Class Overrides
		public override int BorderWidth { get { return 1; } }

		/// <summary>
		/// Static, so the grip height can be read without a metrics instance.
		/// </summary>
		public static int GripAreaHeight { get { return Office2007Metrics.GRIP_AREA_HEIGHT; } }

		public static int GripIndicatorOffset { get { return Office2007Metrics.GRIP_INDICATOR_OFFSET; } }

		public override int DefaultWindowWidth { get { return defaultSizeOffice2007.Width; } }

		public override Size WindowSize
		{
			get	
			{
				int width = this.WindowWidth;
				Size offsetResolved = this.WindowInfo.DesktopAlertPropertyCache.FixedSizeResolved;
				// A positive fixed height wins; otherwise the height is built from the content at
				// the current width.
				int height = offsetResolved.Height > 0 ? offsetResolved.Height : this.GetFullWindowHeight(width);
				return new Size(width, height);
			}
		}

		public override Margins MainImageMargins { get { return Office2007Metrics.MAIN_IMAGE_MARGINS; } }

		public override Size ButtonImagePadding
		{
			get 
			{
				return Size.Empty;
			}
		}

		public override Margins CaptionAreaMargins { get { return Office2007Metrics.CAPTION_AREA_MARGINS; } }

		public override Margins TextAreaMargins { get { return Office2007Metrics.TEXT_AREA_MARGINS; } }

		public override Margins FooterAreaMargins { get { return Office2007Metrics.FOOTER_AREA_MARGINS; } }

		#endregion Base Class Overrides

		#region Properties

		/// <summary>
		/// Discards the margins that GetCaptionAreaSize reports.
		/// </summary>
		public Size CaptionAreaSize
		{
			get
			{
				Margins margins = null;
				return this.GetCaptionAreaSize(out margins);
			}
		}

		#endregion Properties

		#region Methods

		public Size GetCaptionAreaSize(out Margins margins)
		{
			UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
			UltraDesktopAlertWindow parent = windowInfo.UltraDesktopAlertWindow;
			UltraDesktopAlert justAlert = windowInfo.DesktopAlert;

			margins = new Margins(0, 0, 0, 0, false);

			string wndText = this.WindowInfo.Caption;
			// A null or empty caption takes no space and reports zero margins.
			if (null == wndText || wndText.Length == 0)
				return Size.Empty;

			margins = this.CaptionAreaMargins;

			int windowWidth = this.WindowWidth;

			// no caption area border in O2K7 style
			windowWidth -= this.BorderWidth * 2;

			// The caption shares its row with the image area and the button box, so both are
			// subtracted. For example, a 300-pixel window with a 60-wide image area and a 20-wide
			// button box leaves 300 - 2 - 60 - 20 = 218 before margins.
			windowWidth -= this.ImageAreaSize.Width;
			windowWidth -= this.ButtonBoxAreaSize.Width;
			windowWidth -= margins.Width;


			AppearanceData saveCaptionAppearance = new AppearanceData();
			AppearancePropFlags captionAppearanceRequested = DesktopAlertMetricsBase.LinkMeasurementAppearanceProperties;

			// Resolve the appearance for the link control.
			//
			justAlert.AppearanceManager.ResolveFormattedTextAppearance(DesktopAlertLinkType.Caption, ref saveCaptionAppearance, ref captionAppearanceRequested, FormattedTextUIState.Normal, true, true, true);

			// Measures with the caption's resolved normal-state text appearance and the remaining
			// width, then adds the caption margins to the result.
			Size linkSize = GetLinkSize(wndText, parent, ref saveCaptionAppearance, windowWidth);
			Size offsetToMargins = new Size(margins.Width, margins.Height);

			return new Size(linkSize.Width + offsetToMargins.Width, linkSize.Height + offsetToMargins.Height);
		}

		#endregion Methods

		#region Private Methods

		private int GetFullWindowHeight(int windowWidth)
		{
			UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
			UltraDesktopAlertWindow wnd = windowInfo.UltraDesktopAlertWindow;

			// Without a window nothing is measured and the height is 0.
			if (null == wnd)
				return 0;

			Size captionSize = this.CaptionAreaSize;
			Size textSize = this.TextAreaSize;

			int footerHeight = this.FooterAreaHeight;
			int gripAreaHeight = Office2007Metrics.GripAreaHeight;
			Size buttonAreaSize = this.ButtonBoxAreaSize;
			Size imageAreaSize = this.ImageAreaSize;

			int saveComputedHeight = 0;
			saveComputedHeight += gripAreaHeight;

			// The caption row is as tall as the taller of the caption text and the button box, and
			// the text area sits under it.
			int captionHeight = Math.Max(captionSize.Height, buttonAreaSize.Height);

			int textHeight = captionHeight + textSize.Height;

			// Example: grip 7, caption 20, buttons 16, text 40, image 52 and footer 10 give 7 +
			// max(52, 20 + 40) + 10 + 2 = 79.
			saveComputedHeight += Math.Max(imageAreaSize.Height, textHeight);
			saveComputedHeight += footerHeight;
			saveComputedHeight += this.BorderWidth * 2;

			return saveComputedHeight;
		}

		#endregion Private Methods
	}
	#endregion Office2007Metrics

} // namespace Infragistics.Win.Misc.UltraWinDesktopAlert
