using Infragistics.Shared;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.Win
{
    /// <summary>
    /// UIElement responsible for drawing the image for a ValueListItem.
    /// </summary>
    public class ValueListItemImageUIElement : ImageUIElement
    {
        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="parent">Parent <see cref="ValueListItemUIElement"/> of this element</param>
        /// <param name="image"><see cref="Image"/> to be displayed</param>
        public ValueListItemImageUIElement( ValueListItemUIElement parent, Image image) : 
            base( parent, image )
        {
            this.Initialize( image );
        }

		#endregion // Constructor
			
		#region Initialize
		/// <summary>
		/// Initializes an instance of this UIElement.
		/// </summary>
		/// <param name="image">Image to use</param>
		public void Initialize( Image image )
		{
			// set the image object
			//
			this.Image = image;

			Size imageSize = image.Size;
			if ( imageSize.Width > this.Rect.Size.Width ||
				imageSize.Height > this.Rect.Size.Height )
			{
				this.Scaled = true;
			}

			ValueListDropDown dropDown = this.Control as ValueListDropDown;
			if ( dropDown != null )
			{
				Color imageTransparentColor = dropDown.ImageTransparentColor;

				if ( imageTransparentColor == Color.Transparent )
					this.ColorMaps = null;
				else
				{
					ColorMap colorMap = new ColorMap();
					colorMap.OldColor = imageTransparentColor;
					colorMap.NewColor = Color.Transparent;
					this.ColorMaps = new ColorMap[] { colorMap };
				}
			}
		}
		#endregion // Initialize
	}
}
