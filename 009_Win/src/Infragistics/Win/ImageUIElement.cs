using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// A ui element used to draw an image.
	/// </summary>
	public class ImageUIElement : ImageUIElementBase
	{
        #region Member Variables

		private Image					image;
		private	UIElementBorderStyle	borderStyle;
		private Border3DSide			borderSides;

        #endregion // Member Variables

        #region Constructor

		/// <summary>
		/// Creates a new instance of the ImageUIElement class with the specified parent element and image.
		/// </summary>
		/// <param name="parent">The parent element containing this element.</param>
		/// <param name="image">The image to display in the element.</param>
		public ImageUIElement(UIElement parent, Image image ) : base(parent)
		{
			this.InitImageElement( image );
		}

        /// <summary>
        /// Common initialization logic used by other constructors.
        /// </summary>
        protected void InitImageElement( Image image )
        {
            this.image = image;
            this.borderStyle = UIElementBorderStyle.None;
            this.borderSides = Border3DSide.All;
        }

        #endregion //Constructor

        #region Image

		/// <summary>
		/// Gets or sets the image to display in the element.
		/// </summary>
		public override Image Image
		{
			get { return this.image; }
			set	
			{
				this.image = value; 

				if ( false == this.Parent.IsDrawing )
					this.Invalidate();
			}
		}
        #endregion // Image

		#region BorderStyle

		/// <summary>
        /// Sets or gets the border style of the element.
        /// </summary>
        /// <remarks>
        /// <para class="body">Gets or sets the border style of the element.
        /// </para>
        /// <blockquote>
        /// Note: Assigning Infragistics Appearance will ignore this property.
        /// </blockquote>
        /// </remarks>
        public override UIElementBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set
            {
                if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
                    throw new ArgumentException();

                this.borderStyle = value;
            }
        }
        #endregion // BorderStyle

        #region BorderSides

		/// <summary>
        /// Sets or gets the which sides to draw relief on the element
        /// </summary>
        public override Border3DSide BorderSides
        {
			get { return this.borderSides; }
			set { this.borderSides = value; }
        }

        #endregion //BorderSides
    }
}
