using Infragistics.Win.Misc.UltraWinDesktopAlert;
using System.Drawing;


namespace Infragistics.Win.Misc
{
	#region MainImageAreaUIElement Class

	/// <summary>
	/// Represents the main image area element.
	/// </summary>
	/// <remarks>
	/// <p class="body">The main image area is the leftmost region in the content of the desktop alert below the header. This represents the region in which the <see cref="MainImageUIElement"/> 
	/// will be displayed.</p>
	/// </remarks>
	public class MainImageAreaUIElement : DesktopAlertUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="MainImageAreaUIElement"/>.
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		public MainImageAreaUIElement(UIElement parentElement)
			: base(parentElement)
		{
		}

		#endregion // Constructor

		#region Methods

		#region InitAppearance
		/// <summary>
		/// Resolves the <see cref="Infragistics.Win.AppearanceData"/> for the main image area.
		/// </summary>
		/// <param name="appearance">Appearance object whose properties need to be resolved.</param>
		/// <param name="requestedProps">Indicates which properties are being requested for resolution.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// i'm choosing not to expose any appearances for the main image area, because
			// even in vista that area is plain. but if background color is set we'll honor it
			appearance.BackColor = Color.Transparent;

			// finish resolving the border color only since we need specialized
			// status color
			requestedProps &= AppearancePropFlags.BorderColor;

			if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
			{
				UltraDesktopAlert desktopAlert = this.DesktopAlert;

				if (desktopAlert != null)
				{
					appearance.BorderColor = desktopAlert.MainImageAreaBorderColorResolved;
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
			}

			requestedProps = 0;
		}
		#endregion //InitAppearance

		#region PositionChildElements
		/// <summary>
		/// Positions the main image element.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method will create the <see cref="MainImageUIElement"/> representing the image in the 
		/// main image area and position it according to the image size and the desktop alert's margins.</p>
		/// </remarks>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;
			UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;

			if ( null != windowInfo )
			{
				Rectangle bounds;

				bounds = this.RectInsideBorders;

				UltraDesktopAlert desktopAlert = this.DesktopAlert;
				DesktopAlertMetricsBase metrics = this.WindowInfo.Metrics;
				Size imageSize = desktopAlert.ImageSizeResolved;
				Image image = windowInfo.ImageResolved;
				Margins insets = metrics.MainImageMargins;

				MainImageUIElement mainImage = UIElement.ExtractExistingElement(oldElements, typeof(DesktopAlertImageUIElementBase), true) as MainImageUIElement;

				if (mainImage != null)
					mainImage.Initialize(image, imageSize);
				else
					mainImage = new MainImageUIElement(this, image, imageSize);

				Rectangle rect = bounds;
				DesktopAlertUtilities.DeflateRect(ref rect, insets);
				mainImage.Rect = rect;
				this.ChildElements.Add(mainImage);
			}
		}
		#endregion //PositionChildElements

		#endregion //Methods
	}
	#endregion //MainImageAreaUIElement Class
}
