namespace Infragistics.Win
{
    using System.Drawing;
	using System.Drawing.Text;

    /// <summary>
    /// Defines the interface for accessing attributes of a composite UIElement.
    /// </summary>
    public interface IUIElementImageAndTextProvider : IUIElementProvider
    {

		/// <summary>
		/// Returns the size of the scaled image after the image has been scaled by the given owning controls scaling and scaleimage enumeration.
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>The scaled image size.</returns>
		Size GetScaledImageSize( ImageAndTextUIElement element);

		/// <summary>
		/// Gets the text placement setting.
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>One of the TextPlacement enumerations.</returns>
		TextPlacement GetTextPlacement( ImageAndTextUIElement element);

		/// <summary>
		/// Returns the <see cref="ScaleImage"/> setting.
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>The scaling setting.</returns>
		ScaleImage ScaleImage( ImageAndTextUIElement element);

		/// <summary>
		/// Indicates whether the image should have a drop shadow
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>The drop shadow setting.</returns>
		bool ShadowImage( ImageAndTextUIElement element);

		/// <summary>
		/// Indicates whether the space for the shadow for the Image is reserved.
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>The shadow space reservation setting.</returns>
		bool ReserveShadowSpace( ImageAndTextUIElement element);

		/// <summary>
		/// Gets the image to display
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>The image</returns>
		Image GetImage( ImageAndTextUIElement element);

        /// <summary>
        /// Gets the text contained in the element.
        /// </summary>
        /// <param name="element">The image and text object</param>
        /// <returns>The string</returns>
        string GetText(ImageAndTextUIElement element);

		/// <summary>
		/// Determines whether the text to display is multiline text. If <b>true</b> the text is multiline.
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>The multiline setting.</returns>
		bool IsMultiLine( ImageAndTextUIElement element);

		/// <summary>
		/// Returns the text padding.
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>The text padding size</returns>
		Size GetTextPadding( ImageAndTextUIElement element);

		/// <summary>
		/// Gets the image padding.
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>The image padding size</returns>
		Size GetImagePadding( ImageAndTextUIElement element);

		/// <summary>
		/// Gets the padding for the element.
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>The element's text and image padding size</returns>
		Size GetPadding( ImageAndTextUIElement element);

		/// <summary>
		/// Gets the text display rectangle and allows it to be adjusted
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <param name="displayRect">The text display rectanlge</param>
		void AdjustTextDisplayRect( ImageAndTextUIElement element, ref System.Drawing.Rectangle displayRect );

		/// <summary>
		/// Gets the image display rectangle and allows it to be adjusted
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <param name="displayRect">The image display rectanlge</param>
		void AdjustImageDisplayRect( ImageAndTextUIElement element, ref System.Drawing.Rectangle displayRect );

		/// <summary>
		/// Indicates whether the object should display the text vertically.
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>The vertical setting.</returns>
		bool IsVertical(ImageAndTextUIElement element);

		/// <summary>
		/// Gets the setting to use with hotkeys.
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>One of the HotkeyPrefix values.</returns>
		HotkeyPrefix HotkeyPrefix(ImageAndTextUIElement element);

		/// <summary>
		/// Used to determine whether the text should wrap.
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>The wrapping setting.</returns>
		bool WrapText(ImageAndTextUIElement element); 

		/// <summary>
		/// Used to determine whether to use the text placement requested.
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>True to use text placement</returns>
		bool UseTextPlacement(ImageAndTextUIElement element);

		/// <summary>
		/// Used to determine if the text should be rotated.
		/// </summary>
		/// <param name="element">The image and text object</param>
		/// <returns>True to rotate text</returns>
        bool RotateText(ImageAndTextUIElement element); 

    }
}
