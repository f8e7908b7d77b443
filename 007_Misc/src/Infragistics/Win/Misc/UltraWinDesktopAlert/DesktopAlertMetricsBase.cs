/*
 * Computes pixel sizes for the parts of a desktop alert window: its width, the image area, the
 * text area, the caption button box, the alert button row and the footer. Derived classes supply
 * the style-specific border width, margins and padding through abstract members. The base class
 * combines these with resolved values from the window info's property cache. Text is measured by
 * parsing it as formatted text, falling back to raw text, in GetLinkSize. Nothing is cached, so
 * each property recomputes from the current state on every read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
	#region DesktopAlertMetricsBase class
	internal abstract class DesktopAlertMetricsBase
	{
		public static readonly Size defaultSizeOffice2007 = new Size(329, 74);
		public static readonly Size minimumWindowSize = new Size(32, 16);

		UltraDesktopAlertWindowInfo windowInfo;

		/// <summary>
		/// Used by GetImageAreaSize: its Width and Height are added on top of MainImageMargins
		/// whenever an image size is resolved.
		/// </summary>
		public static readonly Margins mainImageBorderPadding = new Margins( 2, 2, 2, 2, false );

		internal DesktopAlertMetricsBase(UltraDesktopAlertWindowInfo windowInfo)
		{
			this.windowInfo = windowInfo;
		}



		public UltraDesktopAlertWindowInfo WindowInfo { get { return this.windowInfo; } }
		
		/// <summary>
		/// Uses the resolved fixed width when it is positive. With a fixed width of 0 it falls back
		/// to DefaultWindowWidth, which throws in this base class unless a derived class overrides
		/// it.
		/// </summary>
		public int WindowWidth 
		{ 
			get 
			{
				UltraDesktopAlertWindowInfo info = this.WindowInfo;
				UltraDesktopAlert alert = info.DesktopAlert;
				int resolvedWindowWidth = info.DesktopAlertPropertyCache.FixedSizeResolved.Width;
				return resolvedWindowWidth > 0 ? resolvedWindowWidth : this.DefaultWindowWidth;
			}
		}


		/// <summary>
		/// Only reached when no positive fixed width is resolved, so a derived class must override
		/// this if that case can occur.
		/// </summary>
		public virtual int DefaultWindowWidth
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		public abstract int BorderWidth { get; }

		public abstract Size WindowSize { get; }

		public abstract Margins MainImageMargins { get; }

		public abstract Size ButtonImagePadding { get; }

		public abstract Margins CaptionAreaMargins { get; }

		public abstract Margins TextAreaMargins { get; }

		public abstract Margins FooterAreaMargins { get; }

		/// <summary>
		/// The appearance properties resolved before text is measured in GetFooterAreaHeight and
		/// GetTextAreaSize.
		/// </summary>
		public static AppearancePropFlags LinkMeasurementAppearanceProperties
		{
			get
			{
				return AppearancePropFlags.FontData |
							AppearancePropFlags.BackColor |
							AppearancePropFlags.BackColor2 |
							AppearancePropFlags.BackGradientStyle |
							AppearancePropFlags.ForeColor;
			}
		}

		/// <summary>
		/// One pixel between buttons for every button style except WindowsXPCommandButton, which
		/// gets zero.
		/// </summary>
		internal int InterButtonSpacing
		{
			get 
			{ 
				// calc size of buttons including the spacing between them.
				UltraDesktopAlertWindowInfo windowInfo = this.windowInfo;
				UltraDesktopAlert alert = windowInfo.DesktopAlert;
				return windowInfo.DesktopAlertPropertyCache.ButtonStyleResolved != UIElementButtonStyle.WindowsXPCommandButton ? 1 : 0;
			}
		}


		/// <summary>
		/// A constrainingWidth of 0 sets constrainToFirstLine, so only the first line is measured.
		/// Otherwise the text wraps within the given width. If the text parses neither as formatted
		/// nor as raw text, the result is Size.Empty.
		/// </summary>
		public static Size GetLinkSize(string linkText, Control desktopAlertWindow, ref AppearanceData appearanceData, int constrainingWidth)
		{
			// Calculate the size that the text occupies.
			//
			DefaultableBoolean constrainToFirstLine = constrainingWidth == 0 ? DefaultableBoolean.True : DefaultableBoolean.False;
			Exception parseException = null;
			Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType valueType = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.FormattedText;
			Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue parsedValue = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.Parse(linkText, valueType, out parseException);
			if (null == parsedValue)
			{
				valueType = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.Raw;
				parsedValue = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.Parse(linkText, valueType, out parseException);
				if (null == parsedValue)
					return Size.Empty;
			}

			// The appearance passed by reference is the one resolved by the caller, so font and
			// colors match the link being drawn.
			Size linkSize = parsedValue.CalcSize(desktopAlertWindow, ref appearanceData, constrainingWidth, constrainToFirstLine);

			// Must do this right after getting the string size since other measurements may use 
			// this instance of the LinkLabel.
			//
			GC.KeepAlive(parseException);
			return linkSize;
		}

		public Size ImageAreaSize
		{
			get
			{
				Margins margins = null;

				return this.GetImageAreaSize(out margins);
			}
		}

		/// <summary>
		/// When no image size is resolved, this returns Size.Empty with all-zero margins. Otherwise
		/// the image size is grown by the style's margins plus the fixed border padding.
		/// </summary>
		public Size GetImageAreaSize(out Margins margins)
		{
			UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
			margins = new Margins(0, 0, 0, 0, false);
			Size imageSize = windowInfo.DesktopAlertPropertyCache.ImageSizeResolved;

			if (imageSize.IsEmpty)
				return Size.Empty;

			margins = this.MainImageMargins;
			Margins borderPadding = DesktopAlertMetricsBase.mainImageBorderPadding;
			return new Size(imageSize.Width + margins.Width + borderPadding.Width, imageSize.Height + margins.Height + borderPadding.Height);
		}

		/// <summary>
		/// Returns the size in pixel that the footer area occupies.
		/// </summary>
		public int FooterAreaHeight
		{
			get
			{
				Margins margins = null;
				Size linkSize = Size.Empty;
				return this.GetFooterAreaHeight(out margins, out linkSize);
			}
		}

		/// <summary>
		/// Returns 0, with empty link size and zero margins, only when there is no footer text and
		/// no visible alert buttons. Example: WindowWidth 329, footer margins Width 10 and
		/// BorderWidth 1 leave 317. With three 20-pixel buttons at spacing 1, AlertButtonAreaSize
		/// gives 63, so the footer text is measured within 254.
		/// </summary>
		public int GetFooterAreaHeight(out Margins margins, out Size linkSize)
		{
			UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
			UltraDesktopAlertWindow parent = windowInfo.UltraDesktopAlertWindow;
			UltraDesktopAlert justAlert = windowInfo.DesktopAlert;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags appearanceRequested = DesktopAlertMetricsBase.LinkMeasurementAppearanceProperties;

			// Resolve the appearance for the link control.
			//
			justAlert.AppearanceManager.ResolveFormattedTextAppearance(DesktopAlertLinkType.Footer, ref appearance, ref appearanceRequested, FormattedTextUIState.Normal, true, true, true);

			margins = this.FooterAreaMargins;
			linkSize = Size.Empty;

			int windowWidth = this.WindowWidth;
			windowWidth -= margins.Width;
			windowWidth -= this.BorderWidth * 2;
						
			
			int visibleButtonCount = windowInfo.VisibleAlertButtons.Count;

			string footerText = this.WindowInfo.FooterText;

			// Return zero if no buttons and no footer text.
			//
			if (null == footerText || footerText.Length == 0)
			{
				if (visibleButtonCount == 0)
				{
					linkSize = Size.Empty;
					margins = new Margins(0, 0, 0, 0, false);
					return 0;
				}
			}

			Size buttonSize = this.AlertButtonAreaSize;
			bool hasRoomForText = buttonSize.Width < windowWidth;

			// Text is measured only if the button row leaves room. Otherwise linkSize stays empty
			// and the height comes from the buttons alone.
			if (hasRoomForText && null != footerText && footerText.Length > 0)
			{
				int availableWidth = windowWidth - buttonSize.Width;
				linkSize = GetLinkSize(footerText, parent, ref appearance, availableWidth);
			}

			// Buttons and text sit side by side, so the taller of the two sets the height before
			// the margins are added.
			int footerAreaHeight = System.Math.Max(buttonSize.Height, linkSize.Height);

			footerAreaHeight += margins.Height;
			return footerAreaHeight;
		}

		/// <summary>
		/// Starts from the resolved button image size and adds the style's image padding and the
		/// border widths of the hot-tracked state. Example: a 16x16 image, 4x4 padding and 1-pixel
		/// borders give 22x22.
		/// </summary>
		public Size ButtonSize
		{
			get
			{
				UltraDesktopAlertWindowInfo info = this.WindowInfo;
				UltraDesktopAlert alert = info.DesktopAlert;
				Size buttonSize = info.DesktopAlertPropertyCache.ButtonImageSizeResolved;
				Size buttonImagePadding = this.ButtonImagePadding;
				UIElementBorderWidths borders = DrawUtility.CalculateButtonBorderWidths(alert.ButtonStyleResolved, UIElementButtonState.HotTracked);
				buttonSize.Width += buttonImagePadding.Width + borders.Left + borders.Right;
				buttonSize.Height += buttonImagePadding.Height + borders.Top + borders.Bottom;
				return buttonSize;
			}
		}

		/// <summary>
		/// Counts the close, drop-down and pin buttons that are visible, with spacing only between
		/// them. Example: three 22-pixel buttons at spacing 1 give 66 + 2 = 68 wide. With no
		/// visible buttons the width is 0.
		/// </summary>
		public Size ButtonBoxAreaSize
		{
			get
			{
				Size buttonSize = this.ButtonSize;
				Size size = Size.Empty;

				UltraDesktopAlertWindowInfo info = this.WindowInfo;
				UltraDesktopAlert alert = info.DesktopAlert;

				// calculate the number of buttons.
				int numButtons = 0;
				if (alert.CloseButtonVisibleResolved)
					numButtons++;

				if (alert.DropDownButtonVisibleResolved)
					numButtons++;

				if (info.PinButtonVisible)
					numButtons++;

				size.Width = buttonSize.Width * numButtons;
				// include spacing between buttons.
				if (numButtons > 1)
					size.Width += this.InterButtonSpacing * (numButtons - 1);

				size.Height = buttonSize.Height;
				return size;
			}
		}

		/// <summary>
		/// The available width is the window width minus footer margins, both borders and one
		/// spacing per alert button. It is then rounded down to a whole multiple of the button
		/// width.
		/// </summary>
		public Size AlertButtonAreaSize
		{
			get
			{
				Size buttonSize = this.ButtonSize;
				int numAlertButtons = this.WindowInfo.VisibleAlertButtons.Count;
				int interButtonSpacing = this.InterButtonSpacing;
				int width = this.WindowWidth;
				width -= this.FooterAreaMargins.Width;

				// Alert buttons border is overlaying the bottom border of the window.
				//
				width -= this.BorderWidth * 2;
				width -= interButtonSpacing * numAlertButtons;
				// Integer division drops any partial button, so the row never includes a button
				// that only partly fits.
				width = (width / buttonSize.Width) * buttonSize.Width;
				
				// Takes the smaller of the room available and the room needed. The room needed
				// counts one spacing per button, not one fewer.
				int resultWidth = System.Math.Min(width, (buttonSize.Width + interButtonSpacing) * numAlertButtons);
				return new Size(resultWidth, buttonSize.Height);            
			}
		}


		public Size TextAreaSize
		{
			get
			{
				Margins margins = null;

				return this.GetTextAreaSize(out margins);
			}
		}

		/// <summary>
		/// Measures against the full window width. The overload below subtracts borders, the image
		/// area and the text margins.
		/// </summary>
		public Size GetTextAreaSize(out Margins margins)
		{
			int windowWidth = this.WindowWidth;
			return this.GetTextAreaSize(windowWidth, out margins);
		}

		public Size GetTextAreaSize(int availableWidth, out Margins margins)
		{
			UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
			UltraDesktopAlertWindow parent = windowInfo.UltraDesktopAlertWindow;
			UltraDesktopAlert justAlert = windowInfo.DesktopAlert;

			AppearanceData saveCaptionAppearance = new AppearanceData();
			AppearancePropFlags captionAppearanceRequested = DesktopAlertMetricsBase.LinkMeasurementAppearanceProperties;

			// Resolve the appearance for the link control.
			//
			justAlert.AppearanceManager.ResolveFormattedTextAppearance(DesktopAlertLinkType.Text, ref saveCaptionAppearance, ref captionAppearanceRequested, FormattedTextUIState.Normal, true, true, true);

			// Empty or null text yields Size.Empty with zero margins.
			margins = new Margins(0, 0, 0, 0, false);

			string sText = windowInfo.Text;
			if (null == sText || sText.Length == 0)
				return Size.Empty;

			margins = this.TextAreaMargins;

			// Both borders, the image area width and the text margins are removed, so the text
			// wraps inside what remains. If this leaves exactly 0, GetLinkSize measures only the
			// first line.
			availableWidth -= this.BorderWidth * 2;
			availableWidth -= this.ImageAreaSize.Width;
			availableWidth -= margins.Width;

			Size linkSize = GetLinkSize(sText, parent, ref saveCaptionAppearance, availableWidth);
			Size offsetToMargins = new Size(margins.Width, margins.Height);
			
			// For Windows forms the ms sans serif font needs an extra 4 pixels to make the caption look 
			// as it does in Office2007 presets.
			// 
			Control desktopAlertWindow = this.windowInfo != null ? this.windowInfo.DesktopAlertWindow : null;
			int extraMsSansSerifOffset = desktopAlertWindow != null && desktopAlertWindow.Font.Name.Equals( "Microsoft Sans Serif" ) 
				? 4 : 0;

			// The returned size includes the text margins and the font offset, not just the
			// measured text.
			return new Size(linkSize.Width + offsetToMargins.Width, linkSize.Height + offsetToMargins.Height + extraMsSansSerifOffset);
		}
	}
	#endregion DesktopAlertMetricsBase class
} // namespace Infragistics.Win.Misc.UltraWinDesktopAlert
