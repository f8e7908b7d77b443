using System.Drawing;



using Infragistics.Shared;


namespace Infragistics.Win
{
	/// <summary>
	/// A button ui element that draws another ui element
	/// </summary>
	public class ImageAndTextButtonExUIElement : ButtonUIElementBase
	{
		private ImageAndTextUIElementEx imageAndTextElement;
		private UIElementButtonStyle style = UIElementButtonStyle.Default;

		#region constructor

        /// <summary>
		/// Initializes a new <b>ImageAndTextButtonExUIElement</b> instance.
		/// </summary>
		public ImageAndTextButtonExUIElement(UIElement parent): base(parent) { }
		#endregion

		#region depend prop
		/// <summary>
		/// Returns the image and text element displayed inside the button
		/// </summary>
		public ImageAndTextUIElementEx ImageAndTextElement
		{
			get 
			{ 
				if ( this.imageAndTextElement == null ||
					 this.imageAndTextElement.Disposed )
					this.imageAndTextElement = new ImageAndTextUIElementEx( this );

				return this.imageAndTextElement;
			}
		}

		/// <summary>
		/// Returns or sets the button style of this element
		/// </summary>
		public UIElementButtonStyle Style
		{
			get { return this.style == UIElementButtonStyle.Default ? base.ButtonStyle : this.style;  }
			set
			{
				if ( this.style == value ) 
					return;

				this.style = value;

				if ( ! this.IsDrawing )
					this.DirtyChildElements( );
			}
		}
		#endregion

		#region Override ButtonStyle

		/// <summary>
		/// The style of the button element
		/// </summary>
		public override UIElementButtonStyle ButtonStyle 
		{ 
			get { return this.Style; }
		}
		#endregion

		#region Add the image and text element to the ui elements collection

		/// <summary>
		/// The rect to use for the child element
		/// </summary>
		protected virtual System.Drawing.Rectangle ChildElementRect
		{
			get { return this.RectInsideButtonBorders; }
		}


		
		/// <summary>
		/// Positions the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			this.childElementsCollection = null;
			this.ImageAndTextElement.Rect = this.ChildElementRect;
			this.ChildElements.Add( this.ImageAndTextElement );
		}
		#endregion
	}
}
