using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win
{
	/// <summary>
	/// UIElement used to represent a checked or unchecked RadioButton. This
	/// element has an optional image being displayed under the button itself
	/// but adjacent to the text which is displayed in the form of a textUIElement child.
	/// </summary>
	public class OptionButtonWithImageUIElement : OptionButtonUIElement
	{
		#region Private Variables
		private ImageUIElement imageElement;
		private bool positionImageInsideTextRect;
		private ContentAlignment imageAlign = ContentAlignment.MiddleLeft;
		#endregion 

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The parent UIElement.</param>
		public OptionButtonWithImageUIElement( UIElement parent ) : base(parent) 
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The parent UIElement.</param>
		/// <param name="positionImageInsideTextRect">Specifies whether or not the image should be displayed inside the parent's rect. If true, the image can actually overlap the radio button.</param>
		public OptionButtonWithImageUIElement( UIElement parent, bool positionImageInsideTextRect ) : base( parent ) 
		{
			this.PositionImageInsideTextRect = positionImageInsideTextRect;
		}
		#endregion 

		#region OnDispose
		/// <summary>
		/// Called when the element is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if (this.imageElement != null)
			{
				this.imageElement.Dispose();
				this.imageElement = null;
			}

			base.OnDispose ();
		}
		#endregion 

		#region PositionChildElements
		/// <summary>
		/// Positions the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The child elements should be cleared before the base PositionChildElements
			// because it will add child elements.
			// 
			this.ChildElements.Clear( );

			// Call the base first so that the textUIElement child element is positionned.
			// Otherwise it messes up the rect of the image element.
			//
			base.PositionChildElements( );
			
			// Only add the child elements if an image is present
			//
			if ( this.HasImage )
			{
				this.ImageElement.Rect		= new Rectangle( new Point(0,0), this.ImageElement.Image.Size );
				Rectangle imageRect			= this.GetImageRectAligned();
				
				if ( !this.PositionImageInsideTextRect && this.HasTextElement )
				{
					Rectangle textRect	= this.textElement.Rect;

					Rectangle imageSize	= this.ImageElement.Rect;

					if ( this.ImageAlign == ContentAlignment.BottomCenter || 
						this.ImageAlign == ContentAlignment.BottomRight ||
						this.ImageAlign == ContentAlignment.BottomLeft )
						textRect.Height -= imageSize.Height;
				
					if ( this.ImageAlign == ContentAlignment.TopCenter || 
						this.ImageAlign == ContentAlignment.TopRight ||
						this.ImageAlign == ContentAlignment.TopLeft )
					{
						textRect.Height -= imageSize.Height;
						textRect.Y += imageSize.Height;
					}
				
					if ( this.ImageAlign == ContentAlignment.MiddleLeft || 
						this.ImageAlign == ContentAlignment.MiddleRight )
					{
						textRect.Width -= imageSize.Width;
						textRect.X += imageSize.Width;
					}

					if ( this.ImageAlign != ContentAlignment.TopLeft && 
						this.ImageAlign != ContentAlignment.MiddleLeft && 
						this.ImageAlign != ContentAlignment.BottomLeft )
						textRect.Offset(-imageSize.Width , 0);

					this.textElement.Rect = textRect;
				}

				Rectangle borderRect = this.RectInsideBorders;

				if (imageRect.X < borderRect.X)
					imageRect.X = borderRect.X;

				if (imageRect.Y < borderRect.Y)
					imageRect.Y = borderRect.Y;

				if (imageRect.Right > borderRect.Right)
					imageRect.Width = imageRect.Width - (imageRect.Right - borderRect.Right);

				if (imageRect.Bottom > borderRect.Bottom)
					imageRect.Height = imageRect.Height - (imageRect.Bottom - borderRect.Bottom);

				this.ImageElement.Rect = imageRect;

				this.ChildElements.Insert(0, this.ImageElement);
			}
		} 
		#endregion //PositionChildElements

		#region Properties

		#region ImageElement

		/// <summary>
		/// Returns the element that is used to draw the image. This will create a new element if it does not exist.
		/// </summary>
		public ImageUIElement ImageElement
		{
			get
			{
				if ( null == this.imageElement )
					this.imageElement = new ImageUIElement(this, null);

				return this.imageElement;
			}
		}
		#endregion //ImageElement

		#region HasImage
		private bool HasImage
		{
			get
			{
				// Use reference equality. ReferenceEqual gets inlined though, so this should not slow it down.
				return ! object.ReferenceEquals( null, this.ImageElement.Image );
			}
		}
		#endregion //HasImage

		private bool HasTextElement
		{
			get
			{
				// Use reference equality. ReferenceEqual gets inlined though, so this should not slow it down.
				return ! object.ReferenceEquals( null, this.textElement );
			}
		}


		#region PositionImageInsideTextRect

		/// <summary>
		/// Gets/sets whethered the Image should be positioned inside the textElement's Rect. If this is true, the image will be allowed to overlap the radio button.
		/// </summary>
		public bool PositionImageInsideTextRect
		{
			get
			{
				return this.positionImageInsideTextRect;
			}

			set
			{
				this.positionImageInsideTextRect = value;
			}
		}
		#endregion //PositionImageInsideTextRect

		#region Image

		/// <summary>
		/// Gets/sets the image that is associated with this label.
		/// </summary>
		public Image Image
		{
			get
			{
				return this.ImageElement.Image;
			}

			set
			{
				this.InternalSetImage(value);
				this.DirtyChildElements();
			}
		}

		internal void InternalSetImage( System.Drawing.Image image )
		{
			this.ImageElement.Image = image;

			// If image rect is set to empty rectangle, it's simply ignored. No need to 
			// do the zero width and height check.
			//
			if ( this.HasImage )
				this.ImageElement.Rect	= new Rectangle( new Point(0,0), this.ImageElement.Image.Size );
			else
				this.ImageElement.Rect = new Rectangle();
		}

		#endregion //Image
	
		#region ImageAlign

		/// <summary>
		/// Gets/sets the alignment of the image within this element.
		/// </summary>
		public ContentAlignment ImageAlign
		{
			get
			{
				return this.imageAlign;
			}

			set
			{
				if ( value != this.imageAlign )
				{
					this.imageAlign		= value;

					this.DirtyChildElements();
				}
			}
		}
		#endregion //ImageAlign

		#endregion //Properties

		#region GetImageRectAligned

		private Rectangle GetImageRectAligned()
		{
			Rectangle imageSize			= this.ImageElement.Rect;
			int halfImageWidth			= imageSize.Width / 2;
			int halfImageHeight			= imageSize.Height / 2;
			Rectangle imageRect			= imageSize;
			
			// Plug in the RectInsideBorders when this element has no associated text element.
			//
			Rectangle parentRect		= this.HasTextElement ? textElement.Rect : this.RectInsideBorders;			


			int horzMiddle			= parentRect.Left + parentRect.Width / 2;
			int vertMiddle			= parentRect.Top + parentRect.Height / 2;

			switch ( this.ImageAlign )
			{
				case ContentAlignment.BottomLeft:
					imageRect.X			= parentRect.X;
					imageRect.Y			= parentRect.Bottom - imageSize.Height;
					break;
				case ContentAlignment.BottomCenter:
					imageRect.X			= horzMiddle - halfImageWidth;
					imageRect.Y			= parentRect.Bottom - imageSize.Height;
					break;
				case ContentAlignment.BottomRight:
					imageRect.X			= parentRect.Right - imageSize.Width;
					imageRect.Y			= parentRect.Bottom - imageSize.Height;
					break;
				case ContentAlignment.MiddleLeft:
					imageRect.X			= parentRect.X;
					imageRect.Y			= vertMiddle - halfImageHeight;
					break;
				case ContentAlignment.MiddleCenter:
					imageRect.X			= horzMiddle - halfImageWidth;
					imageRect.Y			= vertMiddle - halfImageHeight;
					break;
				case ContentAlignment.MiddleRight:
					imageRect.X			= parentRect.Right - imageSize.Width;
					imageRect.Y			= vertMiddle - halfImageHeight;
					break;
				case ContentAlignment.TopLeft:
					imageRect.X			= parentRect.X;
					imageRect.Y			= parentRect.Y;
					break;
				case ContentAlignment.TopCenter:
					imageRect.X			= horzMiddle - halfImageWidth;
					imageRect.Y			= parentRect.Top;
					break;
				case ContentAlignment.TopRight:
					imageRect.X			= parentRect.Right - imageSize.Width;
					imageRect.Y			= parentRect.Top;
					break;
			}
            	
			return imageRect;
		}


		#endregion

		#region GetPreferredSize
		/// <summary>
		/// Returns the preferred size of the text with fixed width (including the existing radion button and indicator) given the font to determine
		/// the text size.
		/// </summary>
		/// <param name="sizeFont">The font used to determine the preferred size.</param>
		/// <param name="g">The current Graphics object.</param>
		/// <returns>The preferred size of the imageLabelUIElement given the font.</returns>
		public Size GetPreferredSize( Font sizeFont, Graphics g )
		{
			return this.GetPreferredSize(sizeFont, false, g);
		}

		/// <summary>
		/// Returns the preferred size of the text with fixed width (including the existing radion button and indicator) given the font to determine
		/// the text size.
		/// </summary>
		/// <param name="sizeFont">The font used to determine the preferred size.</param>
		/// <param name="includeImageHeight">When true the image will be used when determining the minimum height (which will be taken into account when determining the number of lines or label height).</param>
		/// <param name="g">The current Graphics object.</param>
		/// <returns>The preferred size of the imageLabelUIElement given the font and new height.</returns>
		public Size GetPreferredSize(Font sizeFont, bool includeImageHeight, Graphics g)
		{
			Size optionButtonSize = UIElementDrawParams.GetGlyphSize( GlyphType.RadioButton, this );
			return GetPreferredSize(this.Text, sizeFont, g, this.Image, true, 
				optionButtonSize, this.TextIndentation, null, null, this );
		}

		/// <summary>
		/// Returns the preferred size of the text with fixed width (including the existing radion button and indicator) given the font to determine
		/// the text size.
		/// </summary>
		/// <param name="sizeFont">The font used to determine the preferred size.</param>
		/// <param name="includeImageHeight">When true the image will be used when determining the minimum height (which will be taken into account when determining the number of lines or label height).</param>
		/// <param name="g">The current Graphics object.</param>
		/// <param name="maxColumnWidth">The maximum width used when determining the number of lines or the label height.</param>
		/// <param name="minColumnWidth">The minimum width used when determining the number of lines or the label height.</param>
		/// <returns>>The minimum size of the imageLabelUIElement given the font, column widths and new height.</returns>
		public Size GetPreferredSize(Font sizeFont, bool includeImageHeight, Graphics g, 
			int maxColumnWidth, int minColumnWidth )
		{
			Size optionButtonSize = UIElementDrawParams.GetGlyphSize( GlyphType.RadioButton, this );
			return GetPreferredSizeHelper(this.Text, sizeFont, g, this.Image, true, 
				optionButtonSize, this.TextIndentation, 
				maxColumnWidth, minColumnWidth, null, null, this );
		}

		/// <summary>
		/// Returns the preferred size of the text with fixed width (including the existing radio button and indicator) given the font to determine
		/// the text size.
		/// </summary>
		/// <param name="text">Text to measure.</param>
		/// <param name="sizeFont">The font used to determine the preferred size.</param>
		/// <param name="g">The current Graphics object.</param>
		/// <param name="image">Associated image.</param>
		/// <param name="includeImageHeight">When true the image will be used when determining the minimum height (which will be taken into account when determining the number of lines or label height).</param>
		/// <param name="optionButtonSize">Preferred option button size.</param>
		/// <param name="textIndentation">Text indentation which is used when drawing the text.</param>
		/// <param name="owner">Owner</param>
		/// <param name="ownerContext">Owner context.</param>
		/// <param name="elem">Element</param>
		/// <returns>The preferred size of the imageLabelUIElement given the font.</returns>
		internal static Size GetPreferredSize( string text, Font sizeFont, Graphics g, Image image, 
			bool includeImageHeight, Size optionButtonSize, int textIndentation,
			EmbeddableEditorOwnerBase owner, object ownerContext, UIElement elem )
		{
			return GetPreferredSizeHelper( text, sizeFont, g, image, includeImageHeight, 
				optionButtonSize, textIndentation, 0, 0, owner, ownerContext, elem );
		}

		/// <summary>
		/// Returns the preferred size of the text with fixed width (including the existing radio button and indicator) given the font to determine
		/// the text size.
		/// </summary>
		/// <param name="text">Text to measure.</param>
		/// <param name="sizeFont">The font used to determine the preferred size.</param>
		/// <param name="g">The current Graphics object.</param>
		/// <param name="image">Associated image.</param>
		/// <param name="includeImageHeight">When true the image will be used when determining the minimum height (which will be taken into account when determining the number of lines or label height).</param>
		/// <param name="optionButtonSize">Preferred option button size.</param>
		/// <param name="textIndentation">Text indentation which is used when drawing the text.</param>
		/// <param name="maxColumnWidth">The maximum width used when determining the number of lines or the label height.</param>
		/// <param name="minColumnWidth">The minimum width used when determining the number of lines or the label height.</param>
		/// <param name="owner">Owner</param>
		/// <param name="ownerContext">Owner context.</param>
		/// <param name="elem">Element</param>
		/// <returns>>The size of the imageLabelUIElement given the font, column widths and new height.</returns>
		internal static Size GetPreferredSizeHelper( string text, Font sizeFont, Graphics g, Image image, 
			bool includeImageHeight, Size optionButtonSize, int textIndentation,
			int maxColumnWidth, int minColumnWidth, EmbeddableEditorOwnerBase owner, 
			object ownerContext, UIElement elem )
		{
			StringFormat format			= null;
			Size textSize				= Size.Empty;
			Size preferredSize			= Size.Empty;

			if ( 0 == maxColumnWidth && 0 == minColumnWidth )
			{
				try
				{
					if ( null == g )
						return Size.Empty;

					format			 = new StringFormat( StringFormatFlags.NoWrap );

					// Whether or not to clip the text should be based in the draw cell flags.
					// For that pass owner and owner context.
					// 
					textSize		 = Size.Ceiling( 
						DrawUtility.MeasureString( g, text, sizeFont, new PointF( 0, 0 ), format, 
							owner == null ? DrawUtility.GetGdiDrawStringFlags( elem ) 
							: DrawUtility.GetGdiDrawStringFlags( owner, ownerContext ) ) );
				}
				finally
				{
					if ( null != format )
						format.Dispose();
				}

				preferredSize		= textSize;
			}

			if ( null != image )
			{	
				if ( includeImageHeight )
					preferredSize.Height = Math.Max(textSize.Height, image.Size.Height);
			
				preferredSize.Width	= preferredSize.Width + image.Size.Width;
			}
			
			preferredSize.Height			= Math.Max( preferredSize.Height, optionButtonSize.Height );

			preferredSize.Width				= preferredSize.Width + optionButtonSize.Width;

			// Add a little extra room for the text.
			preferredSize.Width				= preferredSize.Width + 4;

			// Indent the text a little.
			preferredSize.Width				= preferredSize.Width + textIndentation;

			if ( 0 < maxColumnWidth || 0 < minColumnWidth )
			{
				int boundsWidth				= minColumnWidth;
				if ( minColumnWidth < maxColumnWidth )
					boundsWidth				= maxColumnWidth;

				try
				{
					if ( null == g )
						return Size.Empty;

					format				= new StringFormat();

					int nonWrappedTextWidth	= Math.Max( boundsWidth - preferredSize.Width, 1 );
					// Whether or not to clip the text should be based in the draw cell flags.
					// For that pass owner and owner context.
					// 
					textSize			= Size.Ceiling( 
						DrawUtility.MeasureString( g, text, sizeFont, nonWrappedTextWidth, 
							owner == null ? DrawUtility.GetGdiDrawStringFlags( elem ) 
							: DrawUtility.GetGdiDrawStringFlags( owner, ownerContext ) ) );
					preferredSize.Height	= Math.Max( textSize.Height, preferredSize.Height );
					preferredSize.Width		= preferredSize.Width + textSize.Width;

					if ( 0 < minColumnWidth && preferredSize.Width < minColumnWidth )
						preferredSize.Width	= minColumnWidth;
				}
				finally
				{
					if ( null != format )
						format.Dispose();
				}
			}

			return preferredSize;
		}

		#endregion //GetPreferredSize	
	}
}
