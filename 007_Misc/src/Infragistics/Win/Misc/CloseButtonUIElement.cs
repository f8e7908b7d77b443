/*
 * Draws the desktop alert's close button as a single centered image child. InitAppearance takes
 * the stock button appearance from the alert's appearance manager, and PositionChildElements reads
 * the image and fore color from that appearance. With no custom image, it loads a built-in bitmap
 * chosen by whether the Office 2007 style is active. It then recolors that bitmap through color
 * maps so the glyph follows the fore color. The image is clamped to the alert's resolved button
 * image size and centered inside the button borders.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

namespace Infragistics.Win.Misc
{
	#region CloseButtonUIElement class
	/// <summary>
	/// UIElement that represents the close button displayed at the top right corner of the window.
	/// </summary>
	public class CloseButtonUIElement : DesktopAlertButtonUIElementBase
	{
		/// <summary>
		/// Initializes a new <see cref="CloseButtonUIElement"/>
		/// </summary>
		/// <param name="parentElement">Parent element</param>
		public CloseButtonUIElement(UIElement parentElement) : base(parentElement)
		{
		}

		#region Base Class Overrides

		internal override DesktopAlertButtonType DesktopAlertButtonType { get { return Infragistics.Win.Misc.DesktopAlertButtonType.CloseButton; } }

		internal override string ToolTipText { get { return SR.GetString("DesktopAlertCloseButtonUIElement_ToolTipText"); } }

		/// <summary>
		/// Initializes the appearance for the element.
		/// </summary>
		/// <param name="appearance">The default appearance to be initialized.</param>
		/// <param name="requestedProps">The requested appearance properties.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraDesktopAlert alert = this.DesktopAlert;
			UltraDesktopAlertWindow alertControl = this.DesktopAlertControl;
			// Appearance is only resolved while the element has both an alert component and its
			// window; otherwise the values passed in are left untouched.
			if (null != alert && null != alertControl)
			{
				alert.AppearanceManager.ResolveStockButtonAppearance(ref appearance, ref requestedProps, this.State, Infragistics.Win.Misc.DesktopAlertButtonType.CloseButton);
			}
		}

		/// <summary>
		/// Positions the child elelments of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
			if (null == windowInfo)
				return;

			UltraDesktopAlert desktopAlert = this.DesktopAlert;
			bool isOffice2007Style = windowInfo.DesktopAlertPropertyCache.IsOffice2007Style;

			// The previous children are held in this local before the collection field is cleared,
			// so ExtractExistingElement below can reuse an image element from them instead of
			// creating a new one.
			UIElementsCollection childElements = this.ChildElements;
			childElementsCollection = null;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags appearanceFlag = AppearancePropFlags.Image | AppearancePropFlags.ForeColor;
			this.InitAppearance(ref appearance, ref appearanceFlag);
			bool defaultImage = false;

			bool force = false;
			if (appearance.Image is Image)
				defaultImage = false;
			else
			{
				defaultImage = true;
				force = true;
			}

			Image image;
			Color fcol = appearance.ForeColor;
			// A built-in glyph is drawn in the fore color, so a fully transparent fore color would
			// show nothing; no image element is added in that case.
			if (defaultImage && fcol.A == 0)
				return;

			if (!defaultImage)
			{
				image = appearance.Image as Image;
			}
			else if (!isOffice2007Style)
			{
				image = desktopAlert.ImageManager.GetBitmap(ImageName.CloseButton_WindowsLiveMessenger);
			}
			else
			{
				image = desktopAlert.ImageManager.GetBitmap(ImageName.CloseButton_Office2007);
			}

			DesktopAlertImageUIElementBase drawElement = null;

			Size imageSize = image.Size;
			Size sizeResolved = desktopAlert.ButtonImageSizeResolved;
			// Each side is clamped separately to the resolved button image size, e.g. a 24x20
			// image with a 16x16 limit is drawn at 16x16.
			imageSize.Width = Math.Min(imageSize.Width, sizeResolved.Width);
			imageSize.Height = Math.Min(imageSize.Height, sizeResolved.Height);
			drawElement = UIElement.ExtractExistingElement(childElements, typeof(DesktopAlertImageUIElementBase), true) as DesktopAlertImageUIElementBase;
			if (null == drawElement)
				drawElement = new DesktopAlertImageUIElementBase(this, image, imageSize);
			else
				drawElement.Initialize(image, imageSize);

			// Stock bitmaps are recolored: black becomes the fore color and white becomes
			// transparent. The Office 2007 glyph also maps red, green, blue, cyan and magenta to
			// the fore color at falling alpha.
			if (force)
			{
				Color[] colorsTrans;
				if (isOffice2007Style)
				{
					Color[] oLArray0 = new Color[]
					{
						Color.Black,
						Color.White,
						Color.Red,
						Color.FromArgb(0, 0xff, 0),
						Color.Blue,
						Color.Cyan,
						Color.Magenta
					};
					colorsTrans = oLArray0;
				}
				else
				{
					Color[] oLArrayD0 = new Color[]
					{
						Color.Black,
						Color.White
					};
					colorsTrans = oLArrayD0;
				}
				Color[] replaceColors = new Color[colorsTrans.Length];
				int[] opacity = new int[7] { 0xff, 0, 0xc0, 0x80, 0x40, 0x20, 0x10 };
				ColorMap[] colorMap = new ColorMap[colorsTrans.Length];

				// Entries from index 2 up take their alpha from opacity at the same index. For
				// example, index 3 (green) becomes the fore color's RGB with alpha 0x80. The
				// opacity array has seven entries to match the seven Office 2007 colors.
				for (int i = 0; i < replaceColors.Length; i++)
				{
					if (i == 0)
						replaceColors[i] = fcol;
					else if (i == 1)
						replaceColors[i] = Color.Transparent;
					else if (isOffice2007Style)
						replaceColors[i] = Color.FromArgb(opacity[i], fcol);

					colorMap[i] = new ColorMap();
					colorMap[i].OldColor = colorsTrans[i];
					colorMap[i].NewColor = replaceColors[i];
				}

				drawElement.ColorMaps = colorMap;
			}



			Rectangle buttonRect = this.RectInsideButtonBorders;
			Rectangle rect = buttonRect;
			// Centers the image, e.g. a button interior 20 wide starting at x=100 with a 16-wide
			// image gives 100 + 10 - 8 = 102.
			rect.X = buttonRect.Left + buttonRect.Width / 2 - imageSize.Width / 2;
			rect.Y = buttonRect.Top + buttonRect.Height / 2 - imageSize.Height / 2;
			rect.Size = imageSize;

			drawElement.Rect = rect;

			this.ChildElements.Add(drawElement);
		}
		#endregion Base Class Overrides
	}
	#endregion CloseButtonUIElement class
} // namespace Infragistics.Win.Misc
