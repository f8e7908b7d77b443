using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// A class that represents a image element of a navigation bar.
    /// </summary>
    public class NavigationBarImageUIElement : ImageUIElement
    {
		#region Constructor

        /// <summary>
        /// Initializes an instance of the Navigation Bar Image UI Element.
        /// </summary>
        /// <param name="parentElement">A parent element</param>
        /// <param name="image">The image to be displayed</param>
        /// <param name="imageSize">The size for the image.</param>
        public NavigationBarImageUIElement(UIElement parentElement, Image image, Size imageSize) : base(parentElement, image)
		{
			this.Initialize(image, imageSize);
        }

		#endregion Constructor
        #region Properties and Methods

        /// <summary>
        /// Returns the Navigation Bar control that the element
        /// is associated with.
        /// </summary>
        public UltraNavigationBar NavigationBar
        {
            get { return this.Control as UltraNavigationBar; }
        }

        /// <summary>
        /// Initializes the navigation bar image UI element.
        /// </summary>
        /// <param name="image">The image to be displayed.</param>
        /// <param name="imageSize">The desired size of the image.</param>
		public virtual void Initialize(Image image, Size imageSize)
		{
			base.InitImageElement(image);
			Size imageCurrentSize = image.Size;

			bool scaled = imageCurrentSize.Width != imageSize.Width ||
						  imageCurrentSize.Height != imageSize.Height;

			this.Scaled = scaled;
			this.ColorMaps = null;
			this.CenterImage = true;
		}

		#endregion Properties and Methods
	}
}
