namespace Infragistics.Win
{
    using System.Drawing;

    /// <summary>
    /// Defines the interface for accessing attributes of a UIElement with an image.
    /// </summary>
    public interface IUIElementImageProvider : IUIElementProvider
    {

		/// <summary>
		/// Gets the image to display within the UIElement
		/// </summary>
		/// <param name="element">The dependent image object</param>
		/// <returns>The image</returns>
		Image GetImage( DependentImageUIElement element );


        /// <summary>
        /// Gets the display rectangle and allows it to be adjusted
        /// </summary>
        /// <param name="element">The dependent image object</param>
        /// <param name="displayRect">The image display rectanlge</param>
        void AdjustImageDisplayRect(DependentImageUIElement element, ref System.Drawing.Rectangle displayRect);

    }
}
