using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;

using System.Security.Permissions;

namespace Infragistics.Win
{
	/// <summary>
	/// CheckBoxWithImageUIElement
	/// </summary>
	public class CheckBoxWithImageUIElement : CheckBoxUIElement
	{
		#region Private Members

		// UIElements
		//
		private ImageUIElement imageElement;

		// alignment
		//
		private bool positionImageInsideTextRect = false;
		private ContentAlignment imageAlign = ContentAlignment.MiddleLeft;

		#endregion Private Members

		#region Constructor
		/// <summary>
		/// Initializes a new instance of <see cref="CheckBoxWithImageUIElement"/>.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		public CheckBoxWithImageUIElement( UIElement parent ) : base(parent)
		{		
		}
		/// <summary>
		/// Initializes a new instance of <see cref="CheckBoxWithImageUIElement"/>.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		/// <param name="positionImageInsideTextRect">Indicates if image is 
		/// positioned inside the text rect.</param>
		public CheckBoxWithImageUIElement( UIElement parent, bool positionImageInsideTextRect ) : base(parent)
		{		
			this.PositionImageInsideTextRect = positionImageInsideTextRect;
		}
		#endregion Constructor

		#region Public Properties

		/// <summary>
		/// Returns the image element (creating it if necessary)
		/// </summary>
		public ImageUIElement ImageElement
		{
			get
			{
				// create the image element if it's null
				//
				if ( null == this.imageElement )
					this.imageElement = new ImageUIElement( this, null ); 

				return this.imageElement;
			}
		}

		#region HasImage

		private bool HasImage
		{
			get { return (null != this.ImageElement.Image); }
		}

		#endregion HasImage

		#region HasTextElement

		private bool HasTextElement
		{
			get { return (null != this.textElement); }
		}

		#endregion HasTextElement

		#region HasText

		private bool HasText
		{
			get { return (null != this.textElement && null != this.textElement.Text) ? this.textElement.Text.Length > 0 : false; }
		}

		#endregion HasText

		#region PositionImageInsideTextRect

		/// <summary>
		/// Indicates if the image is positioned inside the text rect
		/// </summary>
		public bool PositionImageInsideTextRect
		{
			get { return this.positionImageInsideTextRect; }
			set	{ this.positionImageInsideTextRect = value;	}
		}

		#endregion PositionImageInsideTextRect

		#region Image

		/// <summary>
		/// Returns or sets the image associated with the element.
		/// </summary>
		public Image Image
		{
			get
			{
				return this.ImageElement.Image;
			}
			set
			{
				this.ImageElement.Image = value;

				if (this.HasImage)
					this.ImageElement.Rect = new Rectangle( new Point( 0, 0 ), this.ImageElement.Image.Size );
				else
					this.ImageElement.Rect = new Rectangle();

				this.DirtyChildElements( !this.IsDrawing );
			}
		}
		#endregion Image

		#region ImageAlign

		/// <summary>
		/// Indicates how the image is aligned
		/// </summary>
		public ContentAlignment ImageAlign
		{
			get { return this.imageAlign; }

			set
			{
				if (value != this.imageAlign)
				{
					this.imageAlign = value;
					this.DirtyChildElements();
				}
			}
		}

		#endregion ImageAlign

		#endregion Public Properties

		#region Public Methods

		#region GetPrefferedSize
		/// <summary>
		/// Returns the size of the element according to the element's image,
		/// and text height/width according the specified font.
		/// </summary>
		/// <param name="sizeFont">Font used to measure the text.</param>
		/// <returns>The preferred size of the element.</returns>
		public Size GetPrefferedSize( Font sizeFont )
		{
			return this.GetPrefferedSize( sizeFont, false );
		}

		/// <summary>
		/// Returns the size of the element according to the element's image,
		/// and text height/width according the specified font.
		/// </summary>
		/// <param name="sizeFont">Font used to measure the text.</param>
		/// <param name="includeImageHeight">Whether the image height is taken into account.</param>
		/// <returns>The preferred size of the element.</returns>
		public Size GetPrefferedSize( Font sizeFont, bool includeImageHeight )
		{
			// Uses either the control's gdi object cache or
			// the owner's cached graphics object.
			// 

			// Get the string needed for the button
			//
			Graphics graphics = null;
			StringFormat stringFormat = null;
			SizeF stringSize = Size.Empty;

			EmbeddableUIElementBase cellElement = (EmbeddableUIElementBase)this.GetAncestor( typeof( EmbeddableUIElementBase ) );

			try
			{
				if ( null != cellElement )
					graphics = cellElement.Owner.GetCachedGraphics( cellElement.OwnerContext );
				else
					graphics = DrawUtility.GetCachedGraphics( this.Control );

				if ( null == graphics )
					return Size.Empty;
	
				stringFormat = new StringFormat( StringFormatFlags.NoWrap );

                if (this.Vertical)
                    stringFormat.FormatFlags |= StringFormatFlags.DirectionVertical;

				stringSize = DrawUtility.MeasureString( graphics,
					this.Text,
					sizeFont,
					Size.Empty,
					stringFormat,
					DrawUtility.GetGdiDrawStringFlags( cellElement ) );
			}
			finally
			{
				// Release the cached objects by calling ReleaseCached[x] functions.
				//
				if ( null != graphics )
				{
					if ( null != cellElement )
						cellElement.Owner.ReleaseCachedGraphics( graphics );
					else
						DrawUtility.ReleaseCachedGraphics( graphics );
				}

				if ( null != stringFormat )
					stringFormat.Dispose( );
			}
			
			Size prefferedElementSize = new Size( 0, 0 );
			Size checkSize				= this.CheckSize;
			if ((this.HasImage) && includeImageHeight)
			{
                int imageHeight = this.Image.Size.Height, 
                    textHeight = (int)stringSize.Height,
                    checkHeight =  checkSize.Height;
                                        
                // If the image height is larger than that of the text, the height
                // should be the image height. Otherwise, it should be the height
                // of the text. If the check is larger than the currently calculated
                // height, we should use that instead.
                //
                if (imageHeight > textHeight)
                    prefferedElementSize.Height = this.Image.Size.Height;
                else
				    prefferedElementSize.Height = (int)stringSize.Height;

                // If the check is larger than anything else, use its height
                if (checkHeight > prefferedElementSize.Height)
                    prefferedElementSize.Height = checkHeight;
			}
            else
            {
                prefferedElementSize.Height = (int)stringSize.Height;
            }
			
			prefferedElementSize.Width = (int) ( stringSize.Width + ( checkSize.Width + 4 ) );

			if ( this.HasImage )
			{
				prefferedElementSize.Width += this.Image.Width;

				if ( includeImageHeight && this.Image.Height > prefferedElementSize.Height )
					prefferedElementSize.Height = this.Image.Height;
			}

			return  prefferedElementSize;
		}

		#endregion GetPrefferedSize

		#endregion Public Methods

		#region Protected Methods


		#region Dispose

		/// <summary>
		/// Called by Dispose() to do any necessary cleanup for 
		/// the object. Dispose() is called by client code. This
		/// method should never be called by client code.
		/// This method will only actually perform cleanup once
		/// regardless of how many times it gets called.
		/// </summary>
		protected override void OnDispose()
		{
			// Dispose the image element
			//
			if (null != this.imageElement)
			{
				this.imageElement.Dispose();
				this.imageElement = null;
			}

			// Let the base do what it needs to
			//
			base.OnDispose( );
		}

		#endregion Dispose

		#region PositionChildElements

		/// <summary>
		/// Posisions the image element and the text element and any other
		/// child elements of the element
		/// Overrides CheckBoxUIElement.PositionChildElements()
		/// </summary>
		protected override void PositionChildElements()
		{
			// clear the child elements
			//
			this.ChildElements.Clear();	
			
			// call the base to have it position the child elements (ie the text and button elements )
			//
			base.PositionChildElements();

			// position the image element
			//
			if ( this.HasImage )
			{
				this.ImageElement.Rect = new Rectangle( new Point( 0, 0 ), this.ImageElement.Image.Size );
				// first figure out the initial image rect
				//
				Rectangle imageRect = this.GetImageRectAligned();
										
				// do we need to postion the image outside the text rect?
				//
				if (!this.PositionImageInsideTextRect && this.HasTextElement )
				{
					// get the text rect 
					//
					Rectangle textRect = this.textElement.Rect;

					// get the imageRect size
					//
					Rectangle imageSizeRect = this.ImageElement.Rect;

					if (
						(ImageAlign == ContentAlignment.BottomCenter) ||
						(ImageAlign == ContentAlignment.BottomRight) ||
						(ImageAlign == ContentAlignment.BottomLeft)
						)
					{
						textRect.Height -= imageSizeRect.Height;
					}
					else
					if (
						(ImageAlign == ContentAlignment.TopCenter) ||
						(ImageAlign == ContentAlignment.TopRight) ||
						(ImageAlign == ContentAlignment.TopLeft)
					  )
					{
						textRect.Height -= imageSizeRect.Height;
						textRect.Y += imageSizeRect.Height;
					}
					else
					if (
						(ImageAlign == ContentAlignment.MiddleLeft) ||
						(ImageAlign == ContentAlignment.MiddleRight) 
						)
					{
						textRect.Width -= imageSizeRect.Width;
						textRect.X += imageSizeRect.Width;
					}

					if (ImageAlign == ContentAlignment.MiddleRight)
						textRect.Offset( -imageSizeRect.Width,0 );

					this.textElement.Rect = textRect;
				}
				
				// clip the calculated image rect to the area inside the borders
				//
				Rectangle rectInBorders = this.RectInsideBorders;

				if ( imageRect.X < rectInBorders.X )
					imageRect.X = rectInBorders.X;
				if ( imageRect.Y < rectInBorders.Y )
					imageRect.Y = rectInBorders.Y;
				if ( imageRect.Right > rectInBorders.Right )
					imageRect.Width  -= ( imageRect.Right - rectInBorders.Right );
				if ( imageRect.Bottom > rectInBorders.Bottom )
					imageRect.Height -= ( imageRect.Bottom - rectInBorders.Bottom );

				// set the calculated rect into the image element
				//
				this.ImageElement.Rect = imageRect;

				// insert the image element as the first element
				//
				this.ChildElements.Insert(0, this.ImageElement );
			}
		}
		
		#endregion PositionChildElements
	
		#endregion Protected Methods

		#region Private Methods

		#region GetImageRectAligned

		private Rectangle GetImageRectAligned()
		{
			// get the imageRect
			//
			Rectangle imageRect = this.ImageElement.Rect;

			// calculate half the width and height of the image
			//
			int imageWidth  = imageRect.Width / 2;
			int imageHeight = imageRect.Height / 2;

			// keep a copy of the result rect that'll
			// be adjusted to the aligned rectangle
			//
			Rectangle result = imageRect;
			

			// check if there is text
			//
			Rectangle containerRect = (this.HasText)? textElement.Rect : this.RectInsideBorders;

			// calculate the middle of the alignment rectangle
			//
			int alignCenterX = containerRect.Left + containerRect.Width / 2;
			int alignCenterY = containerRect.Top + containerRect.Height / 2;

			switch( ImageAlign )
			{ 
				case ContentAlignment.TopLeft: 
					result.X = containerRect.X;
					result.Y = containerRect.Top;
					break; 
				case ContentAlignment.TopCenter: 
					result.X = alignCenterX - imageWidth;
					result.Y = containerRect.Top;
					break; 
				case ContentAlignment.TopRight: 
					result.X = containerRect.Right - imageRect.Width;
					result.Y = containerRect.Top;
					break; 
				case ContentAlignment.MiddleLeft: 
					result.X = containerRect.X;
					result.Y = alignCenterY - imageHeight ;
					break; 
				case ContentAlignment.MiddleCenter: 
					result.X = alignCenterX - imageWidth;
					result.Y = alignCenterY - imageHeight;
					break; 
				case ContentAlignment.MiddleRight: 
					result.X = containerRect.Right - imageRect.Width;
					result.Y = alignCenterY - imageHeight;
					break; 
				case ContentAlignment.BottomLeft: 
					result.X = containerRect.X;
					result.Y = containerRect.Bottom - imageRect.Height;
					break; 
				case ContentAlignment.BottomCenter: 
					result.X = alignCenterX - imageWidth;
					result.Y = containerRect.Bottom - imageRect.Height;
					break; 
				case ContentAlignment.BottomRight: 
					result.X = containerRect.Right - imageRect.Width;
					result.Y = containerRect.Bottom - imageRect.Height;
					break; 
			} 

			return result; 
		}

		#endregion GetImageRectAligned

		#endregion Private Methods

	}
}
