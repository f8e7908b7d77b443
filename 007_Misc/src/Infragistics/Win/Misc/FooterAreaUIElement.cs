#region Using directives
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

#endregion Using directives

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// This element is used by UltraDesktopAlert and occupies the are which displays a link to the
	/// UltraDesktopAlert's url and alert buttons in the UltraDesktopAlert.
	/// </summary>
	public class FooterAreaUIElement : DesktopAlertUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parentElement">UI element that will be this object's parent.</param>
		public FooterAreaUIElement( UIElement parentElement )
			: base( parentElement )
		{
		}

		#endregion Constructor

		#region Base Class Overrides

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance structure with the relevant appearance properties. May be overridden
		/// by derived classes to hook into appearance property resolution process on this element.
		/// </summary>
		/// <param name="appearance">Appearance structure to initialize</param>
		/// <param name="requestedProps">Appearance properties to request</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = Color.Transparent;

				appearance.BackGradientStyle = GradientStyle.None;

				// Turn off the BackColor flag.
				requestedProps &= ( ~AppearancePropFlags.BackColor );

				// Turn off the BorderColor flag.
				requestedProps &= ( ~AppearancePropFlags.BorderColor );
			}
		} 

		#endregion //InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Allows for an object to position child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;

			if ( windowInfo == null )
				return;

			UltraDesktopAlert alert = this.DesktopAlert;

			Rectangle windowRect = this.RectInsideBorders;
			DesktopAlertMetricsBase metrics = windowInfo.Metrics;
			
			Margins margins = metrics.FooterAreaMargins;
			Margins linkMargins;
			Border3DSide borderSidesForLinkText;

			// Create Alert Button Area element, which contains alert buttons inside.
			// 
			AlertButtonAreaUIElement alertButtonAreaElement = null;
			alertButtonAreaElement = UIElement.ExtractExistingElement(oldElements, typeof(AlertButtonAreaUIElement), true) as AlertButtonAreaUIElement;
			if (alertButtonAreaElement == null)
				alertButtonAreaElement = new AlertButtonAreaUIElement(this);

			// Ignore the right side from the border calculations.
			//
			Border3DSide borderSidesForAlertButtons = Border3DSide.All;
			borderSidesForAlertButtons &= ~Border3DSide.Right;

			Rectangle buttonAreaRect = windowRect;
			DesktopAlertUtilities.DeflateRect( ref buttonAreaRect, margins, borderSidesForAlertButtons );

			// Use each alert button's Height.
			buttonAreaRect.Size = metrics.AlertButtonAreaSize;

			// We want all of the alert buttons to be centered in the footer area 
			// vertically-you cannot specify the ButtonOffSet's Y.
			buttonAreaRect.Y = windowRect.Top + windowRect.Height / 2 - metrics.AlertButtonAreaSize.Height / 2;
			alertButtonAreaElement.Rect = buttonAreaRect;

			this.ChildElements.Add( alertButtonAreaElement );

			// Create text element and position it to the right of the alert buttons, occupying the
			// remaining area.
			// 
			string alertText = windowInfo.FooterText;

			if ( alertText != null && alertText.Length > 0 )
			{
				LinkUIElement linkElement = null;
				linkElement = UIElement.ExtractExistingElement( oldElements, typeof( LinkUIElement ), true ) as LinkUIElement;

				if (linkElement == null)
					linkElement = new LinkUIElement(this, DesktopAlertLinkType.Footer);
				else
					linkElement.Initialize(DesktopAlertLinkType.Footer);

				Size textSize = Size.Empty;
				metrics.GetFooterAreaHeight(out linkMargins, out textSize);

				Rectangle linkRect = windowRect;
				linkRect.X = buttonAreaRect.Right;
				linkRect.Width = windowRect.Right - linkRect.X;

				borderSidesForLinkText = Border3DSide.All;
				borderSidesForLinkText &= ~Border3DSide.Left;
				DesktopAlertUtilities.DeflateRect(ref linkRect, linkMargins, borderSidesForLinkText);
				
				Rectangle textRect = linkRect;
				textRect.Size = textSize;

				// Derive what the appearance of the link will be.
				AppearanceData appearance = new AppearanceData();

				AppearancePropFlags appearanceProps = AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;
				
				// Do not request the BackColor property so that the background does not appear.
				//

				// We'll get the appearance from the appearance manager so that the link appearance
				// properties will be maintained.
				//
				alert.AppearanceManager.ResolveFormattedTextAppearance( DesktopAlertLinkType.Footer, ref appearance, ref appearanceProps, FormattedTextUIState.Normal );

				// Adjust rect to reflect alignment property
				//
				DesktopAlertUtilities.AdjustRect( ref textRect, linkRect, appearance.TextHAlign, appearance.TextVAlign );

				// Set the link element after all text alignment properties have been resolved.
				//
				linkElement.Rect = textRect;

				this.ChildElements.Add( linkElement );
			}
		}

		#endregion //PositionChildElements

		#endregion Base Class Overrides
	}

}
