using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Permissions;
using System.Security;

using Misc=Infragistics.Win.Misc;

using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

namespace Infragistics.Win.Misc
{
	#region WindowClientAreaUIElement
	/// <summary>
	/// The element describing the client area of the desktop alert window.
	/// </summary>
	public class WindowClientAreaUIElement : DesktopAlertUIElementBase
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="WindowClientAreaUIElement"/> class.
		/// </summary>
		/// <param name="parentElement">Immediate parent element.</param>
		public WindowClientAreaUIElement(UltraDesktopAlertWindowUIElement parentElement) : base(parentElement) 
		{
		}
		#endregion //Constructors

		#region Properties

			#region BorderStyle

		/// <summary>
		/// Returns the border style (<see cref="UIElementBorderStyle"/>) to be used to draw the
		/// element's borders.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get 
			{ 
				if (false == this.IsOffice2007Style)
					return UIElementBorderStyle.Solid;
				else
					return UIElementBorderStyle.None; 
			}
		}
			#endregion //BorderStyle

			#region BorderSides
		/// <summary>
		/// Returns or sets the sides to be borders. e.g If only top border is needed, then BorderSides is set to Border3DSide.Top
		/// </summary>
		public override Border3DSide BorderSides 
		{ 
			get 
			{
				if (false == this.IsOffice2007Style)
					return Border3DSide.Top;
				else
					return 0; 
			}
			set 
			{
				base.BorderSides = value;}
		}

			#endregion //BorderSides	
		
			#region UIRole
		/// <summary>
		/// Returns the <see cref="UIRole"/> assigned to this element.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns null if no <see cref="StyleUtilities.Role"/> is resolved for the control 
		/// or if no role is resolved for the role identifier for this element</p>
		/// </remarks>
		public override UIRole UIRole
		{
			get
			{
				Misc.UltraDesktopAlert alert = this.DesktopAlert;
				var role = alert != null
					? alert.ComponentRole as Misc.UltraWinDesktopAlert.UltraDesktopAlertRole
					: null;

				return role != null
					? role.GetRole(Misc.UltraWinDesktopAlert.UltraDesktopAlertRoleInfo.ToInteger(Misc.UltraWinDesktopAlert.UltraDesktopAlertApplicationStylingRole.DesktopAlertControlArea))
					: null;
			}
		}
			#endregion //UIRole

		#endregion //Properties

		#region Base Class Overrides
		/// <summary>
		/// Initializes the appearance to be used to render the element.
		/// </summary>
		/// <param name="appearance"><see cref="AppearanceData"/> instance that should be modified.</param>
		/// <param name="requestedProps">Determines what properties are requested for resolution.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraDesktopAlert desktopAlert = this.DesktopAlert;

			if (desktopAlert != null)
				desktopAlert.AppearanceManager.ResolveWindowAppearance(Misc.UltraWinDesktopAlert.DesktopAlertAppearanceManager.ResolveWindowAppearanceContext.ClientArea, ref appearance, ref requestedProps);
		}

		#region PositionChildElements

		/// <summary>
		/// Creates office 2007 child elements.
		/// </summary>
		/// <param name="windowInfo">Reference to the <see cref="UltraDesktopAlertWindowInfo"/> instance</param>
		/// <param name="oldElements">Previous child elements collection.</param>
		protected override void PositionChildElementsOffice2007(UltraDesktopAlertWindowInfo windowInfo, UIElementsCollection oldElements)
		{
			// Ok so how in the world do i go about defining what preferred sizes are
			// because we want the user to be able to define the display space of the control
			// so we can't suck up the entire height which the textelement will want to do

			#region Rect

			Rectangle bounds = this.RectInsideBorders;

			Rectangle remainingBounds = bounds;
			Misc.UltraWinDesktopAlert.Office2007Metrics office2007Metrics = windowInfo.Metrics as Misc.UltraWinDesktopAlert.Office2007Metrics;

			UltraDesktopAlert alert = this.DesktopAlert;

			// set up the scratch variables
			int maxUsedHeight = 0;
			Rectangle imageRect = Rectangle.Empty;
			Rectangle captionRect = Rectangle.Empty;
			Rectangle buttonsRect = Rectangle.Empty;
			Rectangle textRect = Rectangle.Empty;

			Size buttonBoxAreaSize = office2007Metrics.ButtonBoxAreaSize;
			string caption = windowInfo.Caption;
			bool hasCaption = null != caption && caption.Length > 0;
			string text = windowInfo.Text;
			bool hasText = null != text && text.Length > 0;
			int footerHeight = office2007Metrics.FooterAreaHeight;

			if (!alert.ImageSizeResolved.IsEmpty)
			{
				MainImageAreaUIElement imageElement = null;

				imageElement = UIElement.ExtractExistingElement(oldElements, typeof(MainImageAreaUIElement), true) as MainImageAreaUIElement;

				if (imageElement == null)
					imageElement = new MainImageAreaUIElement(this);

				Size imageSize = office2007Metrics.ImageAreaSize;

				imageRect = remainingBounds;
				imageRect.Size = imageSize;
				imageElement.Rect = imageRect;

				this.ChildElements.Add(imageElement);
				remainingBounds.X = imageRect.Right;
				remainingBounds.Width -= imageRect.Width;
			}


			if (hasCaption)
			{
				CaptionAreaUIElement captionElement = UIElement.ExtractExistingElement(oldElements, typeof(CaptionAreaUIElement), true) as CaptionAreaUIElement;

				if (captionElement == null)
					captionElement = new CaptionAreaUIElement(this);

				AppearanceData captionAppData = new AppearanceData();
				AppearancePropFlags captionFlags = AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;
				alert.AppearanceManager.ResolveFormattedTextAppearance(DesktopAlertLinkType.Caption, ref captionAppData, ref captionFlags, FormattedTextUIState.Normal);

				Size captionSize = office2007Metrics.CaptionAreaSize;

				captionRect = remainingBounds;
				captionRect.Size = captionSize;
				remainingBounds.Width -= buttonBoxAreaSize.Width;
				Rectangle alignRect = remainingBounds;
				alignRect.Height = Math.Max(captionSize.Height, buttonBoxAreaSize.Height);
				DesktopAlertUtilities.AdjustRect(ref captionRect, alignRect,
					captionAppData.TextHAlign, captionAppData.TextVAlign);

				captionElement.Rect = captionRect;

				this.ChildElements.Add(captionElement);
				remainingBounds.X = captionRect.Right;
				remainingBounds.Width -= captionRect.Width;
			}

			if (!buttonBoxAreaSize.IsEmpty)
			{
				ButtonBoxAreaUIElement buttonsElement = null;
				buttonsElement = UIElement.ExtractExistingElement(oldElements, typeof(ButtonBoxAreaUIElement), true) as ButtonBoxAreaUIElement;

				if (buttonsElement == null)
					buttonsElement = new ButtonBoxAreaUIElement(this);

				buttonsRect = remainingBounds;
				buttonsRect.X = bounds.Right - buttonBoxAreaSize.Width;
				buttonsRect.Size = buttonBoxAreaSize;
				buttonsElement.Rect = buttonsRect;

				this.ChildElements.Add(buttonsElement);
			}

			remainingBounds = bounds;
			if (hasText)
			{
				remainingBounds.X += imageRect.Width;
				remainingBounds.Width -= imageRect.Width;
				int maxHorzHeight = Math.Max(captionRect.Height, buttonsRect.Height);
				remainingBounds.Y += maxHorzHeight;
				remainingBounds.Height -= maxHorzHeight;
			}
			else
			{
				maxUsedHeight = 0;
				maxUsedHeight = Math.Max(imageRect.Height, captionRect.Height);
				maxUsedHeight = Math.Max(maxUsedHeight, buttonsRect.Height);
				remainingBounds.Y += maxUsedHeight;
			}

			if (hasText)
			{
				TextAreaUIElement textElement = UIElement.ExtractExistingElement(oldElements, typeof(TextAreaUIElement), true) as TextAreaUIElement;

				if (textElement == null)
					textElement = new TextAreaUIElement(this);

				AppearanceData textAppData = new AppearanceData();
				AppearancePropFlags textFlags = AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;
				alert.AppearanceManager.ResolveFormattedTextAppearance(DesktopAlertLinkType.Text, ref textAppData, ref textFlags, FormattedTextUIState.Normal);

				Size textSize = office2007Metrics.TextAreaSize;

				textRect = remainingBounds;
				textRect.Size = textSize;
				Rectangle alignRect = remainingBounds;
				alignRect.Height -= footerHeight;
				DesktopAlertUtilities.AdjustRect(ref textRect, alignRect,
					textAppData.TextHAlign, textAppData.TextVAlign);
				textElement.Rect = textRect;

				this.ChildElements.Add(textElement);

				remainingBounds = bounds;
				maxUsedHeight = 0;
				maxUsedHeight = Math.Max(imageRect.Height, buttonsRect.Height);
				maxUsedHeight = Math.Max(maxUsedHeight, captionRect.Height + textRect.Height);
				remainingBounds.Y += maxUsedHeight;
			}

			if (footerHeight > 0)
			{
				remainingBounds = bounds;
				remainingBounds.Y = bounds.Bottom - footerHeight;
				remainingBounds.Height = footerHeight;

				FooterAreaUIElement footerElement = UIElement.ExtractExistingElement(oldElements, typeof(FooterAreaUIElement), true) as FooterAreaUIElement;

				if (footerElement == null)
					footerElement = new FooterAreaUIElement(this);

				footerElement.Rect = remainingBounds;
				this.ChildElements.Add(footerElement);
			}
			#endregion //Rect
		}

		/// <summary>
		/// Creates windows live messenger child elements.
		/// </summary>
		/// <param name="windowInfo">Reference to the <see cref="UltraDesktopAlertWindowInfo"/> instance</param>
		/// <param name="oldElements">Previous child elements collection.</param>
		protected override void PositionChildElementsWindowsLiveMessenger(UltraDesktopAlertWindowInfo windowInfo, UIElementsCollection oldElements)
		{
			// Ok so how in the world do i go about defining what preferred sizes are
			// because we want the user to be able to define the display space of the control
			// so we can't suck up the entire height which the textelement will want to do

			#region Rect

			Rectangle bounds = this.RectInsideBorders;

			Rectangle remainingBounds = bounds;
			Misc.UltraWinDesktopAlert.WindowsLiveMessengerMetrics windowsLiveMessengerMetrics = windowInfo.Metrics as Misc.UltraWinDesktopAlert.WindowsLiveMessengerMetrics;

			UltraDesktopAlert alert = this.DesktopAlert;

			// set up the scratch variables
			int maxUsedHeight = 0;
			Rectangle imageRect = Rectangle.Empty;
			Rectangle textRect = Rectangle.Empty;

			string text = windowInfo.Text;
			bool hasText = null != text && text.Length > 0;
			int footerHeight = windowsLiveMessengerMetrics.FooterAreaHeight;

			if (alert.AppearanceManager.ShouldDrawSplitClientArea)
			{
				WindowLiveMessengerClientAreaBackgroundUIElement topElement = null, bottomElement = null;

				topElement = UIElement.ExtractExistingElement(oldElements, typeof(WindowLiveMessengerClientAreaBackgroundUIElement), true) as WindowLiveMessengerClientAreaBackgroundUIElement;
				bottomElement = UIElement.ExtractExistingElement(oldElements, typeof(WindowLiveMessengerClientAreaBackgroundUIElement), true) as WindowLiveMessengerClientAreaBackgroundUIElement;

				if (topElement == null)
					topElement = new WindowLiveMessengerClientAreaBackgroundUIElement(this, true);
				else
					topElement.Initialize(true);

				if (bottomElement == null)
					bottomElement = new WindowLiveMessengerClientAreaBackgroundUIElement(this, false);
				else
					bottomElement.Initialize(false);

				Rectangle topRect = bounds;
				topRect.Height = bounds.Height / 2;
				topElement.Rect = topRect;

				Rectangle bottomRect = bounds;
				bottomRect.Y = topRect.Bottom;
				bottomRect.Height = bounds.Bottom - topRect.Bottom;
				bottomElement.Rect = bottomRect;

				this.ChildElements.Add(topElement);
				this.ChildElements.Add(bottomElement);
			}
			if (alert.ImageSizeResolved.IsEmpty == false)
			{
				MainImageAreaUIElement imageElement = null;

				imageElement = UIElement.ExtractExistingElement(oldElements, typeof(MainImageAreaUIElement), true) as MainImageAreaUIElement;

				if (imageElement == null)
					imageElement = new MainImageAreaUIElement(this);

				Size imageSize = windowsLiveMessengerMetrics.ImageAreaSize;
				imageRect = remainingBounds;
				imageRect.Size = imageSize;
				imageElement.Rect = imageRect;

				this.ChildElements.Add(imageElement);
				remainingBounds.X = imageRect.Right;
				remainingBounds.Width -= imageRect.Width;
			}

			if (hasText)
			{
				TextAreaUIElement textElement = UIElement.ExtractExistingElement(oldElements, typeof(TextAreaUIElement), true) as TextAreaUIElement;

				if (textElement == null)
					textElement = new TextAreaUIElement(this);

				Size textSize = windowsLiveMessengerMetrics.TextAreaSize;
				textRect = remainingBounds;
				textRect.Size = textSize;

				AppearanceData textAppData = new AppearanceData();
				AppearancePropFlags textFlags = AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;
				alert.AppearanceManager.ResolveFormattedTextAppearance(DesktopAlertLinkType.Text, ref textAppData, ref textFlags, FormattedTextUIState.Normal);
				
				Rectangle alignRect = remainingBounds;
				alignRect.Height -= footerHeight;
				textRect.Width = Math.Min(textRect.Width, alignRect.Width);
				DesktopAlertUtilities.AdjustRect(ref textRect, alignRect,
					textAppData.TextHAlign, textAppData.TextVAlign);

				textElement.Rect = textRect;

				this.ChildElements.Add(textElement);
			}

			maxUsedHeight = Math.Max(textRect.Height, imageRect.Height);
			remainingBounds = bounds;
			remainingBounds.Height -= maxUsedHeight;
			remainingBounds.Y += maxUsedHeight;

			if (footerHeight > 0)
			{
				Rectangle r = bounds;
				r.Y = bounds.Bottom - footerHeight;
				r.Height = footerHeight;

				FooterAreaUIElement footerElement = UIElement.ExtractExistingElement(oldElements, typeof(FooterAreaUIElement), true) as FooterAreaUIElement;

				if (footerElement == null)
					footerElement = new FooterAreaUIElement(this);

				footerElement.Rect = r;
				this.ChildElements.Add(footerElement);
			}

			#endregion //Rect
		}

		#region DrawBackColor
		/// <summary>
		/// Draws the background color.
		/// </summary>
		/// <param name="drawParams">Reference to an UIElementDrawParams object that contains the information required to draw an element. This allows us to avoid allocating memory on each call.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			UltraDesktopAlert alert = this.DesktopAlert;

			if (false == alert.AppearanceManager.ShouldDrawSplitClientArea)
				base.DrawBackColor(ref drawParams);
		}
		#endregion //DrawBackColor
		#endregion //PositionChildElements
		#endregion //Base Class Overrides
	}
	#endregion //WindowClientAreaUIElement
}
