using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;


using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.UltraWinTabs;

using System.Drawing.Design;


namespace Infragistics.Win
{
	/// <summary>
	/// Class which draws an image and or formatted text.
	/// </summary>
	public class ImageAndFormattedTextUIElementEx : ImageAndFormattedTextUIElement, IUIElementImageAndFormattedTextProvider, IUIElementProvider
	{
		#region Private Members

		private Image image;
		private Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue	value;
		private TextPlacement		textplacement	= TextPlacement.RightOfImage;
		private Size				scaledSize		= new Size(16,16);
		private bool				wraptext			= false;
		private Size				imagepadding	= Size.Empty;
		private ScaleImage			scaleimage		= ScaleImage.OnlyWhenNeeded;
		private Size				textpadding		= Size.Empty;
		private bool				shadowimage		= false;
		private bool				reserveShadowSpace	= false;
		private HAlign				imageHAlign = HAlign.Default;
		private VAlign				imageVAlign = VAlign.Default;
		private HAlign				textHAlign = HAlign.Default;
		private VAlign				textVAlign = VAlign.Middle;
		private Size				padding = Size.Empty;
		private bool				useTextPlacement = true;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new <b>ImageAndFormattedTextUIElementEx</b> instance.
		/// </summary>
		public ImageAndFormattedTextUIElementEx( UIElement parent ) : base( parent )
		{
			InitProvider( this );
		}

		#endregion //Constructor

		#region Properties

		#region Public

		#region AutoInvalidate

		/// <summary>
		/// Returns whether the property setters should call Invalidate or DirtyChildElements.
		/// </summary>
		protected virtual bool AutoInvalidate
		{
			get
			{
				return true;
			}
		}

		#endregion //AutoInvalidate

		#region UseTextPlacement

		/// <summary>
		/// Indicates whether to use the TextPlacement property when drawing the element. Default is true.
		/// </summary>
		public bool UseTextPlacement
		{
			get
			{
				return useTextPlacement;
			}
			set
			{
				if( this.useTextPlacement != value )
				{
					this.useTextPlacement = value;
					
					if ( this.AutoInvalidate && ! this.IsDrawing )
						this.DirtyChildElements( );
				}
			}
		}

		#endregion UseTextPlacement

		#region Padding

		/// <summary>
		/// Returns or sets the amount of space to reserve between the edge of the area and the elements content.
		/// </summary>
		public Size Padding
		{
			get
			{
				return this.padding;
			}
			set
			{
				if( this.padding == value )
					return;

				this.padding = value;

				if ( this.AutoInvalidate )
					this.DirtyChildElements( ! this.IsDrawing );
			}
		}
		#endregion //Padding

		#region ReserveShadowSpace

		/// <summary>
		/// Returns or sets the value indicating whether space will be reserved for the drop shadow.
		/// </summary>
		public bool ReserveShadowSpace
		{
			get
			{
				return this.reserveShadowSpace;
			}
			set
			{
				if( this.reserveShadowSpace == value )
					return;

				this.reserveShadowSpace = value;

				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.Invalidate( );
			}
		}

		#endregion //ReserveShadowSpace

		#region ShadowImage

		/// <summary>
		/// Returns or sets a boolean indicating whether to cast a drop shadow on the element.
		/// </summary>
		public bool ShadowImage
		{
			get
			{
				return this.shadowimage;
			}
			set
			{
				if( this.shadowimage == value )
					return;

				this.shadowimage = value;

				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.DirtyChildElements( true );
			}
		}

		#endregion //ShadowImage

		#region TextPlacement

		/// <summary>
		/// Returns or sets the text placement.
		/// </summary>
		public TextPlacement TextPlacement
		{
			get
			{
				return this.textplacement;
			}
			set
			{
				if( this.textplacement == value )
					return;

				this.textplacement = value;

				if ( this.AutoInvalidate )
					this.DirtyChildElements( ! this.IsDrawing );
			}
		}

		#endregion //TextPlacement

		#region ScaledImageSize

		/// <summary>
		/// Size for the scaled image (default is 16,16).
		/// </summary>
		public Size ScaledImageSize
		{
			get
			{
				return this.scaledSize;
			}
			set
			{
				if( this.scaledSize == value )
					return;

				this.scaledSize = value;

				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.Invalidate( );
			}
		}

		#endregion //ScaledImageSize

		#region Image

		/// <summary>
		/// Returns or sets the background image of the element.
		/// </summary>
		public Image Image
		{
			get
			{
				return image;
			}
			set
			{
				if (image == value)
					return;

				image = value;

				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.DirtyChildElements(  );
			}
		}

		#endregion //Image

		#region ImagePadding

		/// <summary>
		/// Returns or sets the amount of space to pad the image by.
		/// </summary>
		public Size ImagePadding
		{
			get
			{
				return this.imagepadding;
			}
			set
			{
				if( this.imagepadding == value )
					return;

				imagepadding = value;

				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.Invalidate( );
			}
		}

		#endregion //ImagePadding

		#region ScaleImage

		/// <summary>
		/// Returns or sets a value indiciating whether the image should be scaled.
		/// </summary>
		public ScaleImage ScaleImage
		{
			get
			{
				return this.scaleimage;
			}
			set
			{
				if( scaleimage == value )
					return;

				scaleimage = value;

				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.Invalidate( );

			}
		}

		#endregion //ScaleImage

		#region Value

		/// <summary>
		/// Returns or sets the parsed formatted text displayed by the element.
		/// </summary>
		public Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue Value
		{
			get
			{
				return this.value;
			}
			set
			{
				if ( this.value == value )
					return;

				this.value = value;

				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.Invalidate( );

			}
		}
		#endregion //Value

		#region TextPadding

		/// <summary>
		/// Returns or sets the amount of space (in logical units) to pad the text with.
		/// </summary>
		public Size TextPadding
		{
			get
			{
				return this.textpadding;
			}
			set
			{
				if( this.textpadding == value )
					return;

				textpadding = value;

				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.Invalidate( );
			}
		}

		#endregion //TextPadding

		#region WrapText
		/// <summary>
		/// Returns or sets a value indicating whether the text's format width should be set to the width of the element.
		/// </summary>
		public bool WrapText
		{
			get
			{
				return this.wraptext;
			}
			set
			{
				if( this.wraptext == value )
					return;

				this.wraptext = value;

				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.Invalidate( );
			}
		}

		#endregion //WrapText

		#region ImageHAlign

		/// <summary>
		/// Gets or sets the horizontal alignment of the image element. Set to HAlign.Default to align images according to the appearance settings of this element or any of its ancestors.
		/// </summary>
		public HAlign ImageHAlign
		{
			get
			{
				return this.imageHAlign;
			}
			set
			{
				if ( value == this.imageHAlign )
					return;

				this.imageHAlign = value;

				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.DirtyChildElements( true );
			}
		}
		#endregion //ImageHAlign

		#region ImageVAlign

		/// <summary>
		/// Gets or sets the vertical alignment of the image element. Set to VAlign.Default to align images according to the appearance settings of this element or any of its ancestors.
		/// </summary>
		public VAlign ImageVAlign
		{
			get
			{
				return this.imageVAlign;
			}
			set
			{
				if ( value == this.imageVAlign )
					return;

				this.imageVAlign = value;

				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.DirtyChildElements( true );
			}
		}
		#endregion //ImageVAlign

		#region TextHAlign

		/// <summary>
		/// Gets or sets the horizontal alignment of the text element. Set to HAlign.Default to align text according to the appearance settings of this element or any of its ancestors.
		/// </summary>
		public HAlign TextHAlign
		{
			get
			{
				return this.textHAlign;
			}
			set
			{
				if ( value == this.textHAlign )
					return;

				this.textHAlign = value;

				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.DirtyChildElements( true );
			}
		}
		#endregion //TextHAlign

		#region TextVAlign

		/// <summary>
		/// Gets or sets the vertical alignment of the text element. Set to VAlign.Default to align text according to the appearance setting of this element or any of its ancestors. Default value is VAlign.Middle.
		/// </summary>
		public VAlign TextVAlign
		{
			get
			{
				return this.textVAlign;
			}
			set
			{
				if ( value == this.textVAlign )
					return;

				this.textVAlign = value;

				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.DirtyChildElements( true );
			}
		}
		#endregion //TextVAlign

		#endregion //Public

		#endregion //Properties 


		#region IUIElementProvider implementation

		System.Windows.Forms.Border3DSide IUIElementProvider.GetBorderSides(UIElement element)
		{
			return System.Windows.Forms.Border3DSide.All;
		}

		UIElementBorderStyle IUIElementProvider.GetBorderStyle(UIElement element)
		{
			return UIElementBorderStyle.None;
		}

		Cursor IUIElementProvider.GetCursor(UIElement element)
		{
			return null;
		}

		void IUIElementProvider.InitElementAppearance(UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (!appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.ImageHAlign) && 
				(AppearancePropFlags.ImageHAlign == (requestedProps & Infragistics.Win.AppearancePropFlags.ImageHAlign)))
			{
				appearance.ImageHAlign = this.ImageHAlign;
				requestedProps = requestedProps & ~Infragistics.Win.AppearancePropFlags.ImageHAlign;
			}

			if (!appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.ImageVAlign) && 
				(AppearancePropFlags.ImageVAlign == (requestedProps & Infragistics.Win.AppearancePropFlags.ImageVAlign)))
			{
				appearance.ImageVAlign = this.ImageVAlign;
				requestedProps = requestedProps & ~Infragistics.Win.AppearancePropFlags.ImageVAlign;
			}

			if (!appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.TextHAlign) && 
				(AppearancePropFlags.TextHAlign == (requestedProps & Infragistics.Win.AppearancePropFlags.TextHAlign)))
			{
				appearance.TextHAlign = this.TextHAlign;
				requestedProps = requestedProps & ~Infragistics.Win.AppearancePropFlags.TextHAlign;
			}

			if (!appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.TextVAlign) && 
				(AppearancePropFlags.TextVAlign == (requestedProps & Infragistics.Win.AppearancePropFlags.TextVAlign)))
			{
				appearance.TextVAlign = this.TextVAlign;
				requestedProps = requestedProps & ~Infragistics.Win.AppearancePropFlags.TextVAlign;
			}
		}
		#endregion IUIElementProvider implementation

		#region IUIElementImageAndFormattedTextProvider

		bool IUIElementImageAndFormattedTextProvider.ReserveShadowSpace(ImageAndFormattedTextUIElement element)
		{
			return this.reserveShadowSpace;
		}

		bool IUIElementImageAndFormattedTextProvider.ShadowImage(ImageAndFormattedTextUIElement element)
		{
			return this.ShadowImage;
		}

		Size IUIElementImageAndFormattedTextProvider.GetScaledImageSize(ImageAndFormattedTextUIElement element)
		{
			return this.ScaledImageSize;
		}

		TextPlacement IUIElementImageAndFormattedTextProvider.GetTextPlacement(ImageAndFormattedTextUIElement element)
		{
			return this.TextPlacement;
		}

		ScaleImage IUIElementImageAndFormattedTextProvider.ScaleImage(ImageAndFormattedTextUIElement element)
		{
			return this.ScaleImage;
		}

		Image IUIElementImageAndFormattedTextProvider.GetImage(ImageAndFormattedTextUIElement element)
		{
			return this.Image;
		}

		Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue IUIElementImageAndFormattedTextProvider.GetValue(ImageAndFormattedTextUIElement element)
		{
			return this.Value;
		}

		Size IUIElementImageAndFormattedTextProvider.GetTextPadding(ImageAndFormattedTextUIElement element)
		{
			return this.TextPadding;
		}

		Size IUIElementImageAndFormattedTextProvider.GetImagePadding(ImageAndFormattedTextUIElement element)
		{
			return this.ImagePadding;
		}

		void IUIElementImageAndFormattedTextProvider.AdjustTextDisplayRect(ImageAndFormattedTextUIElement element, ref Rectangle displayRect)
		{
			ButtonUIElementBase elem = this.parentElement as ButtonUIElementBase;
			if ( elem != null )
			{
				Size offsetPt = DrawCache.GetButtonTextOffset(elem.ButtonState, elem.ButtonStyle, elem.ButtonType);
				displayRect.Offset(offsetPt.Width, offsetPt.Height);
			}
		}

		void IUIElementImageAndFormattedTextProvider.AdjustImageDisplayRect(ImageAndFormattedTextUIElement element, ref Rectangle displayRect)
		{
			ButtonUIElementBase elem = this.parentElement as ButtonUIElementBase;
			if ( elem != null )
			{
				Size offsetPt = DrawCache.GetButtonImageOffset(elem.ButtonState, elem.ButtonStyle, elem.ButtonType);
				displayRect.Offset(offsetPt.Width, offsetPt.Height);
			}
		}

		DefaultableBoolean IUIElementImageAndFormattedTextProvider.WrapText(ImageAndFormattedTextUIElement element)
		{
			return this.WrapText ? DefaultableBoolean.True : DefaultableBoolean.False;
		}

		Size IUIElementImageAndFormattedTextProvider.GetPadding(ImageAndFormattedTextUIElement element)
		{
			return this.Padding;
		}

		bool IUIElementImageAndFormattedTextProvider.UseTextPlacement(ImageAndFormattedTextUIElement element)
		{
			return this.useTextPlacement;
		}
		#endregion //IUIElementImageAndFormattedTextProvider

		#region ClipChildren

		/// <summary>
		/// Returns true. An <see cref="ImageAndFormattedTextUIElementEx"/> always clips child elements.
		/// </summary>
		protected override bool ClipChildren
		{
			get { return true; }
		}

		#endregion //ClipChildren


	}
}
