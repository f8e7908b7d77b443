/*
 * Lays out and styles the caption strip of a desktop alert window. Its border and appearance
 * depend on IsOffice2007Style: the Office 2007 look draws no border and takes the caption's
 * formatted-text appearance for the link's current status, while other looks draw a solid bottom
 * border and use the caption area appearance. Layout is also split by style. The Office 2007 path
 * fills the margin-deflated area with one caption link. The Windows Live Messenger path reserves
 * the button box width, then places an optional image, the caption link and the close button box,
 * each step narrowing the rectangle left for the next.
 */
#region Using directives
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

#endregion Using directives

namespace Infragistics.Win.Misc
{ 
	public class CaptionAreaUIElement : DesktopAlertUIElementBase
	{
		public CaptionAreaUIElement(UIElement parentElement)
			: base(parentElement)
		{
		}
        
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{
				return !this.IsOffice2007Style
					? UIElementBorderStyle.Solid
					: UIElementBorderStyle.None;
			}
		}

		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get 
			{
				// A value of 0 means no sides, which matches the None border style of the Office
				// 2007 look; the setter still passes values to the base, but this getter does not
				// read them back.
				return !this.IsOffice2007Style
					? System.Windows.Forms.Border3DSide.Bottom
					: 0;
			}
			set
			{
				base.BorderSides = value;
			}
		}

		public override UIRole UIRole 
		{
			get
			{
				UltraDesktopAlert desktopAlert = this.DesktopAlert;
				// A role is found only when the resolved style is WindowsLiveMessenger and the
				// component role is an UltraDesktopAlertRole; otherwise null is returned and no
				// application-styling role applies to the caption area.
				UltraDesktopAlertRole role = desktopAlert != null && desktopAlert.StyleResolved == DesktopAlertStyle.WindowsLiveMessenger
					? desktopAlert.ComponentRole as UltraDesktopAlertRole
					: null;
				return role == null ? null : role.GetRole(UltraDesktopAlertRoleInfo.ToInteger(UltraDesktopAlertApplicationStylingRole.DesktopAlertCaptionArea));
			}
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraDesktopAlert desktopAlert = this.DesktopAlert;
			UltraDesktopAlertWindow alertWindow = this.DesktopAlertControl;
			if (desktopAlert != null && alertWindow != null)
			{
				bool isOffice2007Style = this.IsOffice2007Style;
				if (isOffice2007Style)
				{
					DesktopAlertAppearanceManager appMgr = desktopAlert.AppearanceManager;
					UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
					// Without window info the caption is resolved as having no link.
					FormattedTextLinkStatus linkStatus = windowInfo != null 
						? windowInfo.GetLinkStatus(DesktopAlertLinkType.Caption)
						: FormattedTextLinkStatus.NoLink;
					appMgr.ResolveFormattedTextAppearance(DesktopAlertLinkType.Caption,
						linkStatus,
						ref appearance, ref requestedProps, FormattedTextUIState.Normal );						
				}
				else
				{
					desktopAlert.AppearanceManager.ResolveCaptionAreaAppearance(ref appearance, ref requestedProps);	
				}
			}
		}

		protected override void PositionChildElementsOffice2007(UltraDesktopAlertWindowInfo windowInfo, UIElementsCollection oldElements)
		{
			Margins margins = null;
			Office2007Metrics metrics = windowInfo.Metrics as Office2007Metrics;
			// Only the margins out parameter is used here; the size this call returns is not kept.
			metrics.GetCaptionAreaSize(out margins);			

			Rectangle windowRect = this.RectInsideBorders;

			Rectangle captionAreaRect = windowRect;
			DesktopAlertUtilities.DeflateRect(ref captionAreaRect, margins);

			LinkUIElement linkElement = null;
			// An existing link element of this type is reinitialized and reused across layouts
			// rather than always built anew.
			linkElement = UIElement.ExtractExistingElement(oldElements, typeof(LinkUIElement), true) as LinkUIElement;
			if (linkElement == null)
				linkElement = new LinkUIElement(this, DesktopAlertLinkType.Caption);
			else
				linkElement.Initialize(DesktopAlertLinkType.Caption);

			linkElement.Rect = captionAreaRect;
			this.ChildElements.Add(linkElement);

		}
		protected override void PositionChildElementsWindowsLiveMessenger(UltraDesktopAlertWindowInfo windowInfo, UIElementsCollection oldElements)
		{
			UltraDesktopAlert desktopAlert = this.DesktopAlert;
			UltraDesktopAlertWindow alertWindow = this.DesktopAlertControl;
			if (desktopAlert == null || alertWindow == null)
				return;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.None;
			DesktopAlertAppearanceManager appMgr = desktopAlert.AppearanceManager;

			WindowsLiveMessengerMetrics metrics = windowInfo.Metrics as WindowsLiveMessengerMetrics;			
			Margins captionAreatMargins = metrics.CaptionAreaMargins;

			Rectangle windowRect = this.RectInsideBorders;
			// Adjust rect to reflect margins
			//
			Rectangle captionAreaRect = windowRect;
			DesktopAlertUtilities.DeflateRect(ref captionAreaRect, captionAreatMargins);

			// Adjust rect to reflect button box width
			//
			Size buttonBoxAreaSize = metrics.ButtonBoxAreaSize;
			// Taking the button box width off here keeps the image and text clear of the close
			// button, which is later placed flush with the right edge of windowRect.
			captionAreaRect.Width -= buttonBoxAreaSize.Width;

			// Create image element
			// 
			flags = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
			appMgr.ResolveCaptionAreaAppearance(ref appearance, ref flags);

			Rectangle imageRect = Rectangle.Empty;
			imageRect.Size = desktopAlert.CaptionAreaImageSizeResolved;

			Image image = appearance.Image as Image;
			// No image element is made when the appearance has no image or the resolved image size
			// is empty. For example, with a 16-wide image and captionAreaRect X=4, W=200, Left
			// alignment gives X=20, W=184, and Right alignment gives X=4, W=184. Centered
			// alignment leaves the rectangle unchanged.
			if (image != null && !imageRect.IsEmpty)
			{
				// Adjust rect to reflect alignment property
				//
				DesktopAlertUtilities.AdjustRect(ref imageRect, captionAreaRect, appearance.ImageHAlign, appearance.ImageVAlign);
								
				// Adjust remaining rect before creating next element
				//		
				if (appearance.ImageHAlign == HAlign.Left || appearance.ImageHAlign == HAlign.Right)
				{
					captionAreaRect.Width -= imageRect.Width;

					if (appearance.ImageHAlign == HAlign.Left)
						captionAreaRect.X += imageRect.Width;					
				}

				DesktopAlertImageUIElementBase imageElement = null;
				imageElement = UIElement.ExtractExistingElement(oldElements, typeof(DesktopAlertImageUIElementBase), true) as DesktopAlertImageUIElementBase;
				if (imageElement == null)
					imageElement = new DesktopAlertImageUIElementBase(this, image, imageRect.Size);
				else
					imageElement.Initialize(image, imageRect.Size);

				imageElement.Rect = imageRect;

				this.ChildElements.Add(imageElement);
			}

			// Create caption element
			// 
			appearance = new AppearanceData();
			flags = AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;
			appMgr.ResolveFormattedTextAppearance(DesktopAlertLinkType.Caption, ref appearance, ref flags, FormattedTextUIState.Normal);
												 		
			Size captionSize = Size.Empty;
			// This call rewrites the margins variable and supplies the caption text size. The text
			// rectangle starts at the remaining caption area's origin, takes that size, and is
			// then aligned within the area.
			metrics.GetCaptionAreaSize(out captionAreatMargins, out captionSize);

			LinkUIElement linkElement = null;
			linkElement = UIElement.ExtractExistingElement(oldElements, typeof(LinkUIElement), true) as LinkUIElement;
			if (linkElement == null)
				linkElement = new LinkUIElement(this, DesktopAlertLinkType.Caption);
			else
				linkElement.Initialize(DesktopAlertLinkType.Caption);

			Rectangle textRect = captionAreaRect;
			textRect.Size = captionSize;

			// Adjust rect to reflect alignment property
			//
			DesktopAlertUtilities.AdjustRect(ref textRect, captionAreaRect, appearance.TextHAlign, appearance.TextVAlign);
			linkElement.Rect = textRect;
			this.ChildElements.Add(linkElement);

			// Create "x" (close) button element and position it on the far right
			//
			ButtonBoxAreaUIElement buttonBoxAreaElement = null;
			buttonBoxAreaElement = UIElement.ExtractExistingElement(oldElements, typeof(ButtonBoxAreaUIElement), true) as ButtonBoxAreaUIElement;
			if (buttonBoxAreaElement == null)
				buttonBoxAreaElement = new ButtonBoxAreaUIElement(this);

			Rectangle buttonRect = windowRect;
			// The box sits flush right and is centered vertically. For example, windowRect Y=0,
			// H=30 with a box height of 16 gives Y = 0 + (15 - 8) = 7.
			buttonRect.X = (windowRect.Right - buttonBoxAreaSize.Width);
			buttonRect.Y += ((windowRect.Height / 2 )- (buttonBoxAreaSize.Height / 2 ));
			buttonRect.Size = buttonBoxAreaSize;

			buttonBoxAreaElement.Rect = buttonRect;

			this.ChildElements.Add(buttonBoxAreaElement);
		}
	}

}
