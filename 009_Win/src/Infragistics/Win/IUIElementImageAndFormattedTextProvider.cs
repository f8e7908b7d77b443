namespace Infragistics.Win
{
    using System.Drawing;
    using Infragistics.Win.FormattedLinkLabel;

    /// <summary>
    /// Defines the interface for accessing attributes of a composite UIElement.
    /// </summary>
    public interface IUIElementImageAndFormattedTextProvider : IUIElementProvider
    {

		/// <summary>
		/// Returns the size of the scaled image after the image has been scaled by the given owning controls scaling and scaleimage enumeration.
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>The scaled image size.</returns>
		Size GetScaledImageSize( ImageAndFormattedTextUIElement element);

		/// <summary>
		/// Gets the text placement setting.
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>One of the TextPlacement enumerations.</returns>
		TextPlacement GetTextPlacement( ImageAndFormattedTextUIElement element);

		/// <summary>
		/// Returns the <see cref="ScaleImage"/> setting.
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>The scaling setting.</returns>
		ScaleImage ScaleImage( ImageAndFormattedTextUIElement element);
		/// <summary>
		/// Indicates whether the image should have a drop shadow
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>The drop shadow setting.</returns>
		bool ShadowImage( ImageAndFormattedTextUIElement element);

		/// <summary>
		/// Indicates whether the space for the shadow for the Image is reserved.
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>The shadow space reservation setting.</returns>
		bool ReserveShadowSpace( ImageAndFormattedTextUIElement element);

		/// <summary>
		/// Gets the image to display
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>The image</returns>
		Image GetImage( ImageAndFormattedTextUIElement element);

        /// <summary>
        /// Gets the <see cref="ParsedFormattedTextValue"/> to display in the element.
        /// </summary>
        /// <param name="element">The image and formatted text object</param>
        /// <returns>The parsed FormattedType value </returns>
        ParsedFormattedTextValue GetValue(ImageAndFormattedTextUIElement element);

		/// <summary>
		/// Returns the text padding.
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>The text padding size</returns>
		Size GetTextPadding( ImageAndFormattedTextUIElement element);

		/// <summary>
		/// Gets the image padding.
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>The image padding size</returns>
		Size GetImagePadding( ImageAndFormattedTextUIElement element);

		/// <summary>
		/// Gets the padding for the element.
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>The element's text and image padding size</returns>
		Size GetPadding( ImageAndFormattedTextUIElement element);

		/// <summary>
		/// Gets the text display rectangle and allows it to be adjusted
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <param name="displayRect">The text display rectanlge</param>
		void AdjustTextDisplayRect( ImageAndFormattedTextUIElement element, ref System.Drawing.Rectangle displayRect );

		/// <summary>
		/// Gets the image display rectangle and allows it to be adjusted
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <param name="displayRect">The image display rectanlge</param>
		void AdjustImageDisplayRect( ImageAndFormattedTextUIElement element, ref System.Drawing.Rectangle displayRect );

        /// <summary>
        /// Used to determine whether the text should wrap.
        /// </summary>
        /// <param name="element">The image and text object</param>
        /// <returns>The DefaultableBoolean to determine whether the text should wrap.</returns>
        DefaultableBoolean WrapText(ImageAndFormattedTextUIElement element);

        /// <summary>
        /// Used to determine whether to use the text placement requested.
        /// </summary>
        /// <param name="element">The image and text object</param>
        /// <returns>True to use text placement</returns>
        bool UseTextPlacement(ImageAndFormattedTextUIElement element);

	}
}
