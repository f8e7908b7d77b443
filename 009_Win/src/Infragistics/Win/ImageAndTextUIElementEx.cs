using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using System.Runtime.InteropServices;

using Infragistics.Shared;

using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.UltraWinTabs;

using System.Drawing.Design;

namespace Infragistics.Win
{
	/// <summary>
	/// Class which draws an image and or text.
	/// </summary>
	public class ImageAndTextUIElementEx : ImageAndTextUIElement, IUIElementImageAndTextProvider, IUIElementProvider
	{
		#region Private Members

		private Image						image;
		private string						text			= string.Empty;
		private System.Drawing.Text.HotkeyPrefix hotkey		= System.Drawing.Text.HotkeyPrefix.None;		
		private TextPlacement				textplacement	= TextPlacement.RightOfImage;
		private Size						scaledSize		= new Size(16,16);
		private bool						wraptext		= false;
		private bool						vertical		= false;
		private bool						multiline		= false;
		private Size						imagepadding	= Size.Empty;
		private ScaleImage					scaleimage		= ScaleImage.OnlyWhenNeeded;
		private Size						textpadding		= Size.Empty;
		private bool						shadowimage		= false;
		private bool						reserveShadowSpace	= false;
		private HAlign						imageHAlign		= HAlign.Default;
		private VAlign						imageVAlign		= VAlign.Default;
		private HAlign						textHAlign		= HAlign.Default;
		private VAlign						textVAlign		= VAlign.Default;
		private Size						padding			= Size.Empty;
		private bool						useTextPlacement = true;
		private int							angle			= 0;
		private bool						rotateText		= false;
		private System.Drawing.Drawing2D.GraphicsContainer	graphicsContainer;
		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new <b>ImageAndTextUIElementEx</b> instance.
		/// </summary>
		public ImageAndTextUIElementEx( UIElement parent ) : base( parent )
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
				return this.useTextPlacement;
			}
			set
			{
				if( this.useTextPlacement != value )
				{
					this.useTextPlacement = value;

					if ( this.AutoInvalidate && ! this.IsDrawing )
						this.DirtyChildElements();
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
				return this.image;
			}
			set
			{
				if ( this.image == value )
					return;

				this.image = value;

				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.DirtyChildElements();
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

				this.imagepadding = value;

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
				if( this.scaleimage == value )
					return;

				this.scaleimage = value;

				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.Invalidate( );
			}
		}

				#endregion //ScaleImage

				#region Text

		/// <summary>
		/// Returns or sets the text displayed by the element.
		/// </summary>
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				if ( this.text == value )
					return;

				this.text = value;
				
				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.Invalidate( );
			}
		}
			#endregion //Text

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

				this.textpadding = value;

				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.Invalidate( );
			}
		}

				#endregion //TextPadding

				#region HotkeyPrefix
		/// <summary>
		/// Returns or sets the hotkey prefix for text displayed in the element.
		/// </summary>
		public System.Drawing.Text.HotkeyPrefix HotkeyPrefix
		{
			get
			{
				return this.hotkey;
			}
			set
			{
				if( this.hotkey == value )
					return;

				this.hotkey = value;
				
				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.Invalidate( );
			}
		}

				#endregion //HotkeyPrefix

			#region MultiLine
		/// <summary>
		/// Returns or sets a value indicating whether multiple lines of text can be drawn.
		/// </summary>
		public bool MultiLine
		{
			get
			{
				return this.multiline;
			}
			set
			{
				if( this.multiline == value )
					return;

				this.multiline = value;
				
				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.Invalidate( );
			}
		}

			#endregion //MultiLine

				#region Vertical
		/// <summary>
		/// Returns or sets a value indicating whether to draw text vertical.
		/// </summary>
		public bool Vertical
		{
			get
			{
				return this.vertical;
			}
			set
			{
				if( this.vertical == value )
					return;

				this.vertical = value;

				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.Invalidate( );
			}
		}

				#endregion //Vertical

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
		/// Gets or sets the vertical alignment of the text element. Set to VAlign.Default to align text according to the appearance setting of this element or any of its ancestors.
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

				#region Angle
		/// <summary>
		/// Returns or sets the angle, in degrees, in which to draw the text.
		/// </summary>
		public int Angle
		{
			get
			{
				return this.angle;
			}
			set
			{
				if ( value == this.angle )
					return;

				this.angle = Math.Abs(value % 360);
				
				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.DirtyChildElements( true );
			}
		}
		#endregion //Angle

				#region RotateText
		/// <summary>
		/// A value indicating whether the text should always be drawn rotated by the amount set in the Angle property.
		/// </summary>
		/// <remarks>
		/// <p class="body">Note that if the Angle is 0 and the value of this property is true, the text will be drawn vertical.</p>
		/// </remarks>
		public bool RotateText
		{
			get 
			{
				return this.rotateText;
			}
			set
			{
				if ( this.rotateText == value )
					return;

				this.rotateText = value;
				if ( this.AutoInvalidate && ! this.IsDrawing )
					this.Invalidate( );
			}
		}
		#endregion //RotateText

			#endregion //Public

			#region Private

				#region DrawUsingAngle
		/// <summary>
		/// Indicates whether we should rotate our Graphics before drawing the element
		/// </summary>
		private bool DrawUsingAngle
		{
			get 
			{
				return 0 != this.angle && 
						! this.RotateText && 
						false == this.vertical;
			}
		}
				#endregion //DrawUsingAngle

		#endregion //Private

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

		#region IUIElementImageAndTextProvider

		bool IUIElementImageAndTextProvider.ReserveShadowSpace(ImageAndTextUIElement element)
		{
			return this.reserveShadowSpace;
		}

		bool IUIElementImageAndTextProvider.ShadowImage(ImageAndTextUIElement element)
		{
			return this.ShadowImage;
		}

		Size IUIElementImageAndTextProvider.GetScaledImageSize(ImageAndTextUIElement element)
		{
			return this.ScaledImageSize;
		}

		TextPlacement IUIElementImageAndTextProvider.GetTextPlacement(ImageAndTextUIElement element)
		{
			return this.TextPlacement;
		}

		ScaleImage IUIElementImageAndTextProvider.ScaleImage(ImageAndTextUIElement element)
		{
			return this.ScaleImage;
		}

		Image IUIElementImageAndTextProvider.GetImage(ImageAndTextUIElement element)
		{
			return this.Image;
		}

		string IUIElementImageAndTextProvider.GetText(ImageAndTextUIElement element)
		{
			return this.Text;
		}

		bool IUIElementImageAndTextProvider.IsMultiLine(ImageAndTextUIElement element)
		{
			return this.MultiLine;
		}

		Size IUIElementImageAndTextProvider.GetTextPadding(ImageAndTextUIElement element)
		{
			return this.TextPadding;
		}

		Size IUIElementImageAndTextProvider.GetImagePadding(ImageAndTextUIElement element)
		{
			return this.ImagePadding;
		}

		void IUIElementImageAndTextProvider.AdjustTextDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect)
		{
			ButtonUIElementBase elem = this.parentElement as ButtonUIElementBase;
			if ( elem != null )
			{
				Size offsetPt = DrawCache.GetButtonTextOffset(elem.ButtonState, elem.ButtonStyle, elem.ButtonType);
				displayRect.Offset(offsetPt.Width, offsetPt.Height);
			}
		}

		void IUIElementImageAndTextProvider.AdjustImageDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect)
		{
			ButtonUIElementBase elem = this.parentElement as ButtonUIElementBase;
			if ( elem != null )
			{
				Size offsetPt = DrawCache.GetButtonImageOffset(elem.ButtonState, elem.ButtonStyle, elem.ButtonType);
				displayRect.Offset(offsetPt.Width, offsetPt.Height);
			}
		}

		bool IUIElementImageAndTextProvider.IsVertical(ImageAndTextUIElement element)
		{
			return this.Vertical;
		}

		System.Drawing.Text.HotkeyPrefix IUIElementImageAndTextProvider.HotkeyPrefix(ImageAndTextUIElement element)
		{
			return this.HotkeyPrefix;
		}

		bool IUIElementImageAndTextProvider.WrapText(ImageAndTextUIElement element)
		{
			return this.WrapText;
		}

		Size IUIElementImageAndTextProvider.GetPadding(ImageAndTextUIElement element)
		{
			return this.Padding;
		}

		bool IUIElementImageAndTextProvider.UseTextPlacement(ImageAndTextUIElement element)
		{
			return this.useTextPlacement;
		}

		bool IUIElementImageAndTextProvider.RotateText(ImageAndTextUIElement element)
		{
			return this.rotateText;
		}
		#endregion //IUIElementImageAndTextProvider

		#region ClipChildren

		/// <summary>
		/// Returns true. An <see cref="ImageAndTextUIElementEx"/> always clips child elements.
		/// </summary>
		protected override bool ClipChildren
		{
			get { return true; }
		}

		#endregion //ClipChildren

		#region ClipRectChildren
		/// <summary>
		/// Returns the rect to use when clipping child elements. When the text is drawn at an angle, this is the bounding rect of the rotated area within the parent's rect inside borders.
		/// </summary>
		protected override System.Drawing.Rectangle ClipRectChildren
		{
			get 
			{ 
				if ( ! this.DrawUsingAngle || null == this.Parent )
					return base.ClipRectChildren;

				Rectangle clip = this.Parent.RectInsideBorders;

				// we should only use the clip rect of the angle transformed text rect
				Rectangle textRect = this.RectInsideBorders;

				// center point for rotation
				Point center = new Point( textRect.Left + textRect.Width / 2, textRect.Top + textRect.Height / 2 );

				// the rotation matrix
				Matrix matrix = new Matrix( );
				matrix.RotateAt( this.angle, center );

				// the rect points
				Point[] rectPoints = new Point[ 4 ] { textRect.Location, 
														new Point( textRect.Right, textRect.Bottom), 
														new Point( textRect.Left, textRect.Bottom ), 
														new Point( textRect.Right, textRect.Top ) };

				// transform the points
				matrix.TransformPoints( rectPoints );

				// Calculate the bounding rect of the transformed points. ( we can't just use the region o the trasnformed points
				// because it could denote a non existing clip region because our matrix does rotataion too, so we could end up 
				// just not seeing the text. This will cause the clipping rect to contain the entiere text ( it could be even bigger )
				int left	= Math.Min( Math.Min( Math.Min( rectPoints[ 0 ].X, rectPoints[ 1 ].X ), rectPoints[ 2 ].X ), rectPoints[ 3 ].X );
				int top		= Math.Min( Math.Min( Math.Min( rectPoints[ 0 ].Y, rectPoints[ 1 ].Y ), rectPoints[ 2 ].Y ), rectPoints[ 3 ].Y );
				int right	= Math.Max( Math.Max( Math.Max( rectPoints[ 0 ].X, rectPoints[ 1 ].X ), rectPoints[ 2 ].X ), rectPoints[ 3 ].X );
				int bottom	= Math.Max( Math.Max( Math.Max( rectPoints[ 0 ].Y, rectPoints[ 1 ].Y ), rectPoints[ 2 ].Y ), rectPoints[ 3 ].Y );

				// always return a valid clip rect within the parents clip bounds
				return Rectangle.Intersect( Rectangle.FromLTRB( left, top, right, bottom ), clip );
			}
		}
		#endregion //ClipRectChildren

		#region IntersectChildElementInvalidRect
		/// <summary>
		/// Takes the rect for a child element and intersects it with the portion that needs to be invalidated. Returns true if it intersects, false otherwise. (virtual)
		/// </summary>
		/// <param name="element">Child element being drawn.</param>
		/// <param name="invalidRect">The current invalidate rect. Can be modified, however it must fall within the original coordinates, that is, it can't be larger than the specified rectangle. </param>
		/// <returns>Returns true if it intersects, false otherwise.</returns>
		/// <remarks>
		/// <p class="body">
		/// The purpose of this method is to return the rectangle that needs to be invalidated in order for the specified element to be drawn properly in its current state.
		/// For instance, if the <i>InvalidateItem</i> method on the element is called, then that element would return an empty rectangle even though the invalidKnown flag is false. <br/>
		/// Another example would be an ImageUIElement that knows it only needs the image drawn within it's rectangle (no larger than that). It could indicate that to the system
		/// by returning a new rectangle for it's rectangle and returning true. In that case, only that element would paint (within it's rectangle) and no other elements.
		/// </p>
		/// </remarks>
		protected override System.Drawing.Rectangle IntersectChildElementInvalidRect( UIElement element, Rectangle invalidRect )
		{
			if ( false == this.DrawUsingAngle )
				return base.IntersectChildElementInvalidRect (element, invalidRect);

			return Rectangle.Intersect( invalidRect, this.RectInsideBorders );
		}
		#endregion //IntersectChildElementInvalidRect

		#region BeforeDrawChild

		/// <summary>
		/// Called before a child element is drawn. (virtual)
		/// </summary>
		protected override void BeforeDrawChild( ref UIElementDrawParams drawParams, DrawPhase phase )
		{
			if ( 0 != this.angle )
			{
				Graphics graphics = drawParams.Graphics;

				// push the current graphic state
				this.graphicsContainer = graphics.BeginContainer();

				Rectangle rect = this.Rect;
				Point[] points = new Point[] { new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2) };
				GraphicsTransform.RotateGraphicsAt( graphics, this.angle, points[ 0 ] );
			}
		}
		#endregion //BeforeDrawChild

		#region AfterDrawChild			

		/// <summary>
		/// Called after a child element is drawn. (virtual)
		/// </summary>
		protected override void AfterDrawChild( ref UIElementDrawParams drawParams, DrawPhase phase )
		{
			if ( null != this.graphicsContainer )
			{

				drawParams.Graphics.EndContainer( this.graphicsContainer );
				this.graphicsContainer = null;
			}
		}

		#endregion //AfterDrawChild

		#region WantsDrawNotifications
		/// <summary>
		/// Returns a value indicating whether the <see cref="UIElement.AfterDrawChild"/>/<see cref="UIElement.BeforeDrawChild"/> methods are called.
		/// </summary>
		protected override bool WantsDrawNotifications
		{
			get 
			{ 
				if ( 0 == this.angle )
					return null != this.parentElement as ButtonUIElementBase;

				return true; 
			}
		}
		#endregion //WantsDrawNotifications
	}
}
