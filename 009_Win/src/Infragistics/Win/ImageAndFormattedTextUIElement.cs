#region Using directives

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Permissions;
using System.Text;


using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Infragistics.Win.AppStyling;

#endregion // Using directives

namespace Infragistics.Win
{
	#region ImageAndFormattedTextUIElement
	/// <summary>
	/// A UIElement that is used to draw the image and text for <see cref="UltraLabel"/> controls.
	/// </summary>
	public class ImageAndFormattedTextUIElement : UIElement
	{
		#region Public Classes

		#region ImageAndFormattedTextDependentImageUIElement

		/// <summary>
		/// Class that represents the image element.
		/// </summary>
		public class ImageAndFormattedTextDependentImageUIElement : ImageUIElementBase
		{
			ImageAndFormattedTextUIElement imageAndTextElement;
		
			/// <summary>
			/// Initializes a new instance of this element.
			/// </summary>
			public ImageAndFormattedTextDependentImageUIElement( ImageAndFormattedTextUIElement parent) : base (parent)
			{
				this.imageAndTextElement = parent;
			}

			/// <summary>
			/// The image to display.
			/// </summary>
			public override System.Drawing.Image Image
			{
				get
				{
					IUIElementImageAndFormattedTextProvider provider = this.imageAndTextElement.Provider;
					return provider != null ? provider.GetImage( this.imageAndTextElement ) : null;
				}

				set
				{
					throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_41" ) );
				}
			}

			/// <summary>
			/// Adjusts the image display rect. The objects calculate the area that the image is going to be drawn in depending 
			/// on the image alignments and image size. Subclasses can adjust that area to reduce the area or inflate it to acheive
			/// desired results (for example a tiled background). If the area is inflated, then additional options can be usefull
			/// </summary>
			/// <param name="displayRect">Area that an element has calculated the image is going to be drawn in</param>
			/// <remarks>
			/// <p class="body">By default the ImageBackgroundUIElement inflates the display area to the entire inside reacangle of the element. 
			/// That area is further adjusted to take into the padding if it is specified, etc. Typically an element sets the appearance properties 
			/// to achive desired effect, however the sublcasses can do that programatically</p>
			/// </remarks>
			protected override void AdjustImageDisplayRect( ref Rectangle displayRect )
			{
				IUIElementImageAndFormattedTextProvider provider = this.imageAndTextElement.Provider;
				if ( null != provider )
					provider.AdjustImageDisplayRect( this.imageAndTextElement, ref displayRect );
			}
			
			/// <summary>
			/// Returns Image Attributes object that can be modified to change the appearance of the image. The base implementation
			/// determines the GraphicsMode based on the FadeIn/Out properties and returns an ImageAttributes object wof null if the default ones can be used.
			/// </summary>
			/// <param name="drawParams">Structure that contains commonly used variables pertaining to Draw</param>
			/// <remarks>
			/// <p class="body">The properties of the complex args parameter represent the common variables that multiple methods need access to.</p>
			/// </remarks>
			protected internal override ImageAttributes GetImageAttributes( ref UIElementDrawParams drawParams )
			{
				ImageAttributes imageAttributes = base.GetImageAttributes( ref drawParams );
				

				if ( null != this.imageAndTextElement )
					this.imageAndTextElement.AdjustImageAttributes( ref drawParams, imageAttributes );

				return imageAttributes;
			}

			/// <summary>
			/// Initializes the appearance based on the current state of the object
			/// </summary>
			/// <param name="appearance">The appearance that shold be extracted</param>
			/// <param name="requestedProps">The properties to extract</param>
			protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				IUIElementImageAndFormattedTextProvider provider = this.imageAndTextElement.Provider;
				if ( null != provider )
				{
					this.ReserveShadowSpace = provider.ReserveShadowSpace( this.imageAndTextElement );
					this.Shadowed = provider.ShadowImage( this.imageAndTextElement );
				}

				base.InitAppearance( ref appearance, ref requestedProps );
			}

			/// <summary>
			/// Adjusts the InvalidRect that is used to determine which element will be drawn.
			/// </summary>
			/// <param name="invalidRect">Current clipping region.</param>
			/// <returns>A new invalid rect that will be used for drawing.</returns>
			protected override Rectangle IntersectInvalidRect(Rectangle invalidRect)
			{
				if ( null != this.imageAndTextElement )
					return this.imageAndTextElement.IntersectChildElementInvalidRect( this, invalidRect );

				return base.IntersectInvalidRect (invalidRect);
			}

			/// <summary>
			/// Draws the image
			/// </summary>
			/// <param name="drawParams">Structure that contains commonly used variables pertaining to Draw.</param>
			/// <remarks>
			/// <p class="body">The default implementation draws the image. The method checks the <see cref="ImageUIElementBase.Shadowed"/> property and in case the
			/// image is shadowed it uses the <see cref="IUIElementDrawFilter.DrawShadow"/></p> method of the filter attached to this element
			/// or the one attached to the control. In case the shadowed property is True, but there is no attached <see cref="IUIElementDrawFilter"/>
			/// default implementation follows. Standard outline shadow is drawn at a 315 angle (which is a shadow to the base on the left), with a depth of 4 pixels. The shadow
			/// consist of 4 shades of gray starting at a 100% gray and ending at a 33%, where the paths are as follows. It is assumed that the element will not be taller or shorter then
			/// 4 pixels and will not be as wide as if it is, the path is drawn that way
			/// <br>- 1st path - 1 pixel wide and 4 less the width of the rect long (in this case 10 pixels long starts at the second pixel - shades as 100%)</br>
			/// <br>- 2nd path - 2 pixels wide and 4 less the width of the rect long - starts at the third pixel (66% gray)</br>
			/// <br>- 3rd path - 3 pixels wide and 4 less the width of the rect long - start at the fourth pixel (33% gray) </br>
			/// <br>- 4th path - total of 4 pixel wide and the height of the rect long (in this case 14 pixels starts at the 5th pixel) (33% gray) </br>
			/// <br>All widths and heights are adjusted proportionally to the element height which is normalized to 17 pixels </br>
			/// <br>All paths are offset by 1 pixel to show the drop shadow</br></p>
			/// </remarks>
			protected override void DrawImage(ref UIElementDrawParams drawParams)
			{
				// NOTE: since the exceptions infrastructure could let the exception go through we don't do a try finally,
				// but instead always call the after event
				//
				ImageAndFormattedTextUIElement element = this.imageAndTextElement;
				bool wantsNotifications = null != element && element.WantsDrawNotifications;

				if ( wantsNotifications )
					element.BeforeDrawChild( ref drawParams, DrawPhase.BeforeDrawImage );

				base.DrawImage (ref drawParams);

				if ( wantsNotifications )
					element.AfterDrawChild( ref drawParams, DrawPhase.AfterDrawImage );
			}

			/// <summary>
			/// Determines if the element must be clipped prior to drawing it. By default the TextUIElement returns true if its Rect is contained
			/// in the drawParams.Rect, in which case drawing will be performed on it. If the element is drawn as fast as possible, consider overriding
			/// this property to return false in that case (for example UltraCalendar Day elements do that)
			/// </summary>
			protected override bool ClipSelf
			{
				get
				{
					return null != this.imageAndTextElement ? !this.imageAndTextElement.WantsDrawNotifications : base.ClipSelf;
				}
			}
		}

		#endregion //ImageAndFormattedTextDependentImageUIElement

		#region ImageAndFormattedTextDependentTextUIElement

		/// <summary>
		/// Class that represents the formatted text element.
		/// </summary>
		public class ImageAndFormattedTextDependentTextUIElement : FormattedTextUIElement
		{
			ImageAndFormattedTextUIElement imageAndTextElement;
			
			/// <summary>
			/// Initializes a new instance of the element.
			/// </summary>
			public ImageAndFormattedTextDependentTextUIElement( ImageAndFormattedTextUIElement parent) : base (parent)
			{
				this.imageAndTextElement = parent;
			}

			/// <summary>
			/// Use this to initialize an appearance based on a customArea string. Overriden here to support 
			/// TextLink customization.
			/// </summary>
			/// <param name="appData">AppearanceData to initialize.</param>
			/// <param name="flags">Flags controlling which properties to resolve.</param>
			/// <param name="customArea">Name of the area to customize on this ImageAndTextUIElement</param>
			protected override void InitCustomAppearance(ref AppearanceData appData, ref AppearancePropFlags flags, string customArea)
			{
				string role = null;

				RoleState state;

				switch(customArea)
				{
					case "Link":

						role = "Link";
						state = RoleState.Normal;
						break;

					case "ActiveLink":

						role = "Link";
						state = RoleState.Pressed;
						break;

					case "HotTrackedLink":

						role = "Link";
						state = RoleState.HotTracked;
						break;

					case "VisitedLink":

						role = "Link";
						state = RoleState.VisitedLink;
						break;

					default:

						// We didn't handle the area
						return;
				}
				
				ResolutionOrderInfo roleInfo;
				UIRole uiRole = StyleUtilities.GetRole(this, role, out roleInfo);
				
				if (roleInfo.UseStyleBefore || roleInfo.UseStyleAfter)
				{
					if (uiRole != null)
						uiRole.ResolveAppearance(ref appData, ref flags, state);
				}
			}

			/// <summary>
			/// The Parsed text value to display.
			/// </summary>
			public override Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue Value
			{
				get
				{
					IUIElementImageAndFormattedTextProvider provider = this.imageAndTextElement.Provider;
					if ( null == provider )
						return null;

					ParsedFormattedTextValue text = provider.GetValue( this.imageAndTextElement );
					Size padding = this.Padding;
					text.RootNode.Style.Padding = new Infragistics.Win.FormattedLinkLabel.StyleInfo.MarginsInfo( padding.Width, padding.Height, padding.Width, padding.Height );

					return text;
				}

				set
				{
					throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_45" ) );
				}
			}
        
			/// <summary>
			/// Property that will control the wrap setting for the DrawString method of the Graphics object (and DrawText for GDI+)
			/// </summary>
			public override DefaultableBoolean WrapText
			{
				get
				{
					IUIElementImageAndFormattedTextProvider provider = this.imageAndTextElement.Provider;
					return provider != null ? provider.WrapText( this.imageAndTextElement ) : DefaultableBoolean.False;
				}
				set
				{
					throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_46" ) );
				}
			}
        
			/// <summary>
			/// The Padding of the Image relative to the border of the element.
			/// </summary>
			public Size Padding
			{
				get
				{
					IUIElementImageAndFormattedTextProvider provider = this.imageAndTextElement.Provider;
					return provider != null ? provider.GetTextPadding( this.imageAndTextElement ) : Size.Empty;
				}
				set
				{
					throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_44" ) );
				}
			}

			/// <summary>
			/// Adjusts the InvalidRect that is used to determine which element will be drawn.
			/// </summary>
			/// <param name="invalidRect">Current clipping region.</param>
			/// <returns>A new invalid rect that will be used for drawing.</returns>
			protected override Rectangle IntersectInvalidRect(Rectangle invalidRect)
			{
				if ( null != this.imageAndTextElement )
					return this.imageAndTextElement.IntersectChildElementInvalidRect( this, invalidRect );

				return base.IntersectInvalidRect (invalidRect);
			}

			/// <summary>
			/// Draws the foreground of the UIElement. Here you will typically override for drawing the actual item or cell.
			/// Default implementation does nothing.
			/// </summary>
			/// <param name="drawParams">Structure that contains commonly used variables pertaining to Draw.</param>
			protected override void DrawForeground(ref UIElementDrawParams drawParams)
			{
				ImageAndFormattedTextUIElement element = this.imageAndTextElement;
				bool wantsNotifications = null != element && element.WantsDrawNotifications;

				if ( wantsNotifications )
					element.BeforeDrawChild( ref drawParams, DrawPhase.BeforeDrawForeground );

				base.DrawForeground(ref drawParams);

				if ( wantsNotifications )
					element.AfterDrawChild( ref drawParams, DrawPhase.AfterDrawForeground );
			}

			///<summary>
			///Initializes the appearance based on the UltraLabel's properties.
			///</summary>
			/// <param name="appData">Appearance to use</param>
			/// <param name="flags">Appearance properities</param>
			protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
			{
				this.imageAndTextElement.Provider.InitElementAppearance( this, ref appData, ref flags );

				base.InitAppearance( ref appData, ref flags);
			}
		}
		#endregion //ImageAndFormattedTextDependentTextUIElement

		#endregion // Public Classes
	
		#region Private Members

		private ImageAndFormattedTextDependentTextUIElement textElement;
		private ImageAndFormattedTextDependentImageUIElement imageElement;
		private IUIElementImageAndFormattedTextProvider provider;
		
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.None;

		private bool drawsBackColor;
		private bool drawsImageBackground;
		private bool translateAlignments;
        
        #endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of this element.
		/// </summary>
		public ImageAndFormattedTextUIElement( IUIElementImageAndFormattedTextProvider imageAndtextProvider, UIElement parent ) : base (parent)
		{
			this.InitProvider( imageAndtextProvider );

			// set the border style to None to make sure the provider is called for 
			// the border sides
			//
			this.borderStyle = UIElementBorderStyle.None;
		}

		#endregion // Constructor

		#region Protected Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ImageAndFormattedTextUIElement"/> class.
		/// </summary>
		/// <param name="parent">Parent element for this element.</param>
		protected ImageAndFormattedTextUIElement( UIElement parent ) : base (parent)
		{
		}
		#endregion // Protected Constructor

		#region Public Properties
		
		#region Provider
		/// <summary>
		/// Returns the provider object attached to this element
		/// </summary>
		public IUIElementImageAndFormattedTextProvider Provider
		{
			get { return this.provider; }
		}
        #endregion // Provider

		#region BorderStyle

		/// <summary>
		/// Determines the border style for this element. Valid values are:
		/// <list type="table">
		///	<item>
		///		<term>UIElementBorderStyle.None</term><description> No Borders</description>
		///	</item>
		///	<item>
		///		<term>UIElementBorderStyle.Dotted</term><description>A dotted border line. Like Solid border but uses the kStructuralBorderDark color.</description>
		///	</item>
		///	<item>
		///		<term>UIElementBorderStyle.Solid</term><description>A highlighted border line. Uses the kStructuralBorderDark color.</description>
		///	</item>
		///	<item>
		///		<term>UIElementBorderStyle.Inset</term><description>Border has a 3D appearance and any parts facing the light will have the background color and parts facing away will have dark border color.</description>
		///	</item>
		///	<item>
		///		<term>UIElementBorderStyle.InsetSoft</term><description>Same as Inset except lighter.</description>
		///	</item>
		///	<item>
		///		<term>UIElementBorderStyle.Raised</term><description>3D appearance that appears raised. Everything faces the light.</description>
		///	</item>
		///	<item>
		///		<term>UIElementBorderStyle.RaisedHard</term><description> Same as Raised except more pronounced and faces the light more.</description>
		///	</item>
		///	<item>
		///		<term>UIElementBorderStyle.RaisedSoft</term><description>Same as Raised except lighter.</description>
		///	</item>
		///	</list>
		/// </summary>
		/// <exception cref="ArgumentException">The UIElementBorderStyle value is invalid</exception>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.provider != null && this.borderStyle == UIElementBorderStyle.None ? this.provider.GetBorderStyle( this ) : this.borderStyle; }
			set
			{
				if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
					throw new ArgumentException( );

				this.borderStyle = value;
			}
		}
	
		#endregion // BorderStyle

		#region BorderSides

		/// <summary>
		/// Determines which sides of the element will have borders. Use a bitwise-Or operator to combine values.
		/// Valid values are:
		/// <list type="table">
		///		<item>
		///			<term>None</term><description> No borders will be drawn.</description>
		///		</item>
		///		<item>
		///			<term>Left</term><description>Draw a border on the left side.</description>
		///		</item>
		///		<item>
		///			<term>Top</term><description>Draw a border on the top side.</description>
		///		</item>
		///		<item>
		///			<term>Right</term><description>Draw a border on the right side.</description>
		///		</item>
		///		<item>
		///			<term>Bottom</term><description>Draw a border on the bottom side</description>
		///		</item>
		///		<item>
		///			<term>Middle</term><description>Not used.</description>
		///		</item>
		///		<item>
		///			<term>All</term><description>Draw a border on all sides</description>
		///		</item>
		///	</list>
		/// </summary>
		public override  System.Windows.Forms.Border3DSide BorderSides
		{
			get { return this.provider != null ? this.provider.GetBorderSides( this ) : default( System.Windows.Forms.Border3DSide ); }
		}
	
		#endregion // BorderSides

		#region TextElement

		/// <summary>
		/// Object that represents the text element.
		/// </summary>
		public ImageAndFormattedTextDependentTextUIElement TextElement
		{
			get
			{
				if ( this.textElement == null || this.textElement.Disposed )
					this.textElement = new ImageAndFormattedTextDependentTextUIElement( this );

				return this.textElement;
			}
		}
		#endregion // TextElement

		#region ImageElement

		/// <summary>
		/// Object that represents the image element.
		/// </summary>
		public ImageAndFormattedTextDependentImageUIElement ImageElement
		{
			get
			{
				if ( null == this.imageElement || imageElement.Disposed )
					this.imageElement = new ImageAndFormattedTextDependentImageUIElement( this );

				return this.imageElement;
			}
		}
		#endregion // ImageElement

		#region ClipChildren

		/// <summary>
		/// Determines if the children of this element are to be clipped. Can be overriden by derived classes that know whether
		/// the children will overlap themselves or the parent. If that is the case, then this property can return false for performance gains.
		/// </summary>
		protected override bool ClipChildren
		{
			get { return true; }
		}

		#endregion // ClipChildren

		#region Cursor
		/// <summary>
		/// Override to return the cursor based on the object from which the element information could be extracted
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				Cursor cursor = null;
				if ( null != this.provider )
					cursor = this.provider.GetCursor( this );

				return cursor != null ? cursor : base.Cursor;
			}
		}
		#endregion // Cursor

		#region DrawsBackColor
		/// <summary>
		/// Determines whether the background has to be drawn or not.
		/// </summary>
		public virtual bool DrawsBackColor
		{
			get	{ return this.drawsBackColor; }
			set
			{
				if ( this.drawsBackColor != value )
				{
					this.drawsBackColor = value;

					if ( !this.IsDrawing  )
						this.Invalidate( );
				}
			}
		}
		#endregion // DrawsBackColor

		#region DrawsImageBackground
		/// <summary>
		/// Determines whether the image background has to be drawn or not.
		/// </summary>
		public virtual bool DrawsImageBackground
		{
			get { return this.drawsImageBackground; }
			set
			{
				if ( this.drawsImageBackground != value )
				{
					this.drawsImageBackground = value;

					if ( !this.IsDrawing )
						this.Invalidate( );
				}
			}
		}
		#endregion // DrawsImageBackground

		#region TranslateAlignments
		/// <summary>
		/// Indicates whether the the image and text alignments need to the translated from left to right when the 
		/// parent element's RightToLeft is set to RightToLeft.Yes
		/// </summary>
		/// <value>
		/// True if all horizontal orientation should be reversed when the UIElement is used in RightToLeft layout.
		/// </value>
		public bool TranslateAlignments
		{
			get { return this.translateAlignments; }
			set	{ this.translateAlignments = value; }
		}
		#endregion // TranslateAlignments

		#endregion	// Public Properties

		#region Protected Properties

		#region ChildElementRect
		/// <summary>
		/// Returns the rectangle in which the child elements are to be displayed and positioned. By default this is same as the Rect on this element,
		/// but can be overriden in order to deflate it, if certain portion of the element rect is occupied by non-child UIElements 
		/// (for example ListItem area in the Div elements
		/// </summary>
        protected virtual Rectangle ChildElementRect
		{
			get { return this.RectInsideBorders; }
		}
		#endregion // ChildElementRect

		#endregion // Protected Properties

		#region Protected Methods

		#region AdjustImageAttributes
		/// <summary>
		/// When overriden in the derived classes, adjusts the ImageAttributes. Typically used to change alpha attribute (brightness, etc)
		/// </summary>
		/// <param name="drawParams">Draw Params</param>
		/// <param name="attributes">Imate attributes modified</param>
		protected internal virtual void AdjustImageAttributes( ref UIElementDrawParams drawParams, ImageAttributes attributes )
		{
		}
		#endregion // AdjustImageAttributes

		#region InitAppearance
		/// <summary>
		/// Derived classes must override this method to initialize the appearance data structure.
		/// </summary>
		/// <param name="appearance">The appearance that shold be extracted</param>
		/// <param name="requestedProps">The properties to extract</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ( null != this.provider )
				this.provider.InitElementAppearance( this, ref appearance, ref requestedProps );
		} 
		#endregion // InitAppearance

		#region InitProvider
		
		/// <summary>
		/// Method that initializes the provider for this element
		/// </summary>
		/// <param name="provider">Object implementing the IUIElementImageAndFormattedTextProvider interface</param>
		public void InitProvider( IUIElementImageAndFormattedTextProvider provider )
		{
			if ( null == provider )
				throw new ArgumentNullException( );

			this.provider = provider;
		}
		#endregion // InitProvider

		#region PositionChildElements
		/// <summary>
		/// This method is called on when children need to ne positioned in the PositionChildren method prior to actually doing so.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note:</b> When overriding this method you should still call this base class implementation since it re-creates the child element collection</para>
		/// </remarks>
		protected override void PositionChildElements()
		{
			// we need to recreate this collection every time
			//
			this.ChildElements.Clear( );
 
			IUIElementImageAndFormattedTextProvider provider = this.provider;
			if ( null == provider )
				return;

			// Get the element rectangle
			//
			Rectangle rect = this.ChildElementRect;

			Size padding = provider.GetPadding( this );
			rect.Inflate( -padding.Width, -padding.Height );

            // Get appearance attributes
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
            
			// Initialize the appearance data structure
			provider.InitElementAppearance( this, ref appData, ref flags );

			// Get the image
			//
			Image image = provider.GetImage( this );

			VAlign imgVAlign = appData.ImageVAlign;
			HAlign imgHAlign = appData.ImageHAlign;

			if ( HAlign.Default == imgHAlign )
				imgHAlign = HAlign.Left;

			if ( VAlign.Default == imgVAlign )
				imgVAlign = VAlign.Middle;
		
			// Get text placement structure
			//
			TextPlacement textPlacement = provider.GetTextPlacement( this );

			// Determine whether we need to find the location of the text
			//
			bool useTextPlacement = provider.UseTextPlacement( this );

			// If there is an image, get an image element and do the positioning
			//
			if ( image != null )
			{
				ImageUIElementBase imageElement = this.ImageElement;

				// Set some of the properties
				//
				ImageElement.Shadowed = provider.ShadowImage( this );
				ImageElement.ReserveShadowSpace = provider.ReserveShadowSpace( this );

				Size imgSize = image.Size;
				Size scaledImageSize = provider.GetScaledImageSize( this );
				
				// determine if the image needs to be scaled
				// 
				switch ( provider.ScaleImage( this ) )
				{
					case ScaleImage.Never:
						imageElement.Scaled = false;
						break;
					case ScaleImage.Always:
						imageElement.Scaled = true;
						break;
					case ScaleImage.OnlyWhenNeeded:
					{
						if ( scaledImageSize.Width < imgSize.Width || scaledImageSize.Height < imgSize.Height )
							imageElement.Scaled = true;
						else
							imageElement.Scaled = false;
						break;
					}
				}

				if ( imageElement.Scaled )
					imgSize = scaledImageSize;

				if ( this.ImageElement.ReserveShadowSpace )
				{
					imgSize.Width += 2;
					imgSize.Height += 2;
				}

				if ( imgSize.Width > 0 && imgSize.Height > 0 )
				{
					if ( useTextPlacement )
					{
						switch ( textPlacement )
						{
							case TextPlacement.RightOfImage:
							{
								imgHAlign = HAlign.Left;
								break;
							}
							case TextPlacement.AboveImage:
							{
								imgVAlign = VAlign.Bottom;
								break;
							}
							case TextPlacement.BelowImage:
							{
								imgVAlign = VAlign.Top;
								break;
							}
							case TextPlacement.LeftOfImage:
							{
								imgHAlign = HAlign.Right;
								break;
							}
						}
					}
					
					// Get the padding around the image before calculating the display rect
					//
					Size imagePadding = provider.GetImagePadding( this );

					Size elementSize = imgSize;
					elementSize.Height += imagePadding.Height * 2;
					elementSize.Width += imagePadding.Width * 2;
					
					// First position the element taking into account the image alignment
					// and whether we are going to position the text relative to the image or the other
					// way around
					//
					Rectangle imgRect = new Rectangle( rect.Location, elementSize );
					DrawUtility.AdjustHAlign( imgHAlign, ref imgRect, rect );
					DrawUtility.AdjustVAlign( imgVAlign, ref imgRect, rect );

                    
					// Let the provider adjust the display rect unless the rendering
					// area is larger than the image
					//
					if ( !imageElement.IsRenderingAreaLargerThanImage )
						provider.AdjustImageDisplayRect( this, ref imgRect );


					Rectangle imgDisplayRect = imgRect;
					imgDisplayRect.Inflate( -imagePadding.Width, -imagePadding.Height );

					imageElement.Rect = imgDisplayRect;
					this.ChildElements.Add( imageElement );

                    // ADJUST RECT
					if ( useTextPlacement )
					{
						switch ( textPlacement )
						{
							case TextPlacement.Default:
							case TextPlacement.RightOfImage:
							{
								rect.Width -= imgRect.Width;
								rect.X += imgRect.Width;

								break;
							}
							case TextPlacement.AboveImage:
							{
								rect.Height -= imgRect.Height;

								break;
							}
							case TextPlacement.BelowImage:
							{
								rect.Height -= imgRect.Height;
								rect.Y += imgRect.Height;

								break;
							}
							case TextPlacement.LeftOfImage:
							{
								rect.Width -= imgRect.Width;

								break;
							}
						}

					}
					else
					{
					// if text is not adjusted based on image placement we need to adjust
						if ( imgVAlign != VAlign.Middle || imgHAlign != HAlign.Center )
						{
							if ( HAlign.Center == imgHAlign )
							{
								switch ( imgVAlign )
								{
									case VAlign.Top:
										rect.Height -= imgRect.Height;
										rect.Y += imgRect.Height;
										break;
									case VAlign.Bottom:
										rect.Height -= imgRect.Height;
										break;
								}
							}
							else
							{
								switch ( imgHAlign )
								{
									case HAlign.Left:
										rect.Width -= imgRect.Width;
										rect.X += imgRect.Width;
										break;
									case HAlign.Right:
										rect.Width -= imgRect.Width;
										break;
								}
							}
						}
					}
				}
			}

			if ( rect.Width <= 0 || rect.Height <= 0 )
				return;

			this.TextElement.Rect = rect;
			this.ChildElements.Add( this.TextElement );
		}

		#endregion // PositionChildren

		#region DrawBackColor
		/// <summary>
		/// Draws the backcolor of this element. Typically called from within the DrawBackground method.
		/// </summary>
		/// <param name="drawParams">Draw Params</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// the back color is only drawn when DrawsBackColor is true
			//
			if ( !this.drawsBackColor )
				return;

			base.DrawBackColor (ref drawParams);
		}
		#endregion // DrawBackColor

		#region DrawImageBackground
		/// <summary>
		/// Draws the image area. Typically that is the background of the image and surrondings.
		/// Derived implementations can use this to draw a background in the appropriate area, draw
		/// two images that are on top of each other (The Style guide shows elements that have a border
		/// with background color two pixels wide, drawn only on the left and top. That effect can be acheived 
		/// by overriding that method)
		/// </summary>
		/// <param name="drawParams">Draw Params</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{

			if ( !this.drawsImageBackground )
				return;

			base.DrawImageBackground( ref drawParams );
		}
		#endregion // DrawImageBackground

		#region IntersectChildElementInvalidRect
		/// <summary>
		/// Allows derived classes to add additional logic for determining if a child element should be drawn
		/// based on the current clipping rectangle. For example, if a scrollbar is placed on top of the element
		/// then the clip area could be intersected to leave room for the scrollbar.
		/// </summary>
		/// <param name="element">The element for which this test is being performed.</param>
		/// <param name="invalidRect">The rectangle in which the specified element could draw itself.</param>
		/// <returns>The rectangle in which 'element' can draw itself</returns>
		protected virtual Rectangle IntersectChildElementInvalidRect(UIElement element, Rectangle invalidRect)
		{
			return Rectangle.Intersect ( invalidRect, element.Rect );
		}
		#endregion // IntersectChildElementInvalidRect


		#region BeforeDrawChild

		/// <summary>
		/// Called before a child element is about to be drawn.
		/// </summary>
		/// <param name="drawParams">Contains information about the current drawing.</param>
		/// <param name="phase">Current phase of drawing the child element.</param>
		protected virtual void BeforeDrawChild( ref UIElementDrawParams drawParams, DrawPhase phase )
		{
		}

		#endregion // BeforeDrawChild

		#region AfterDrawChild

		/// <summary>
		/// Called after a child element has been drawn.
		/// </summary>
		/// <param name="drawParams">Contains information about the current drawing.</param>
		/// <param name="phase">Current phase of drawing the child element.</param>
		protected virtual void AfterDrawChild( ref UIElementDrawParams drawParams, DrawPhase phase )
		{
		}

		#endregion // AfterDrawChild

		#region WantsDrawNotifications

		/// <summary>
		/// Returns whether the element is interested in getting notifications before and after
		/// drawing its child elements.
		/// </summary>
        protected virtual bool WantsDrawNotifications
		{
			get { return false; }
		}

		#endregion // WantsDrawNotifications

        #endregion // Protected Methods

		#region Static Methods

		#region CalculateTextSize

		/// <summary>
		/// Returns the Size of the area necessary to draw the specified text using the specified 
		/// graphics, font , appearance and layout area
		/// </summary>
		/// <param name="text">The parsed text</param>
		/// <param name="g">Grapics object that will be used to draw the text</param>
		/// <param name="font">Font used to render the text</param>
		/// <param name="appearance">Appearance control the formatting of the text passed in as well</param>
		/// <param name="wrapText">Flag that controls whether wrapping will be done when Text exceeds the controls width</param>
		/// <param name="layoutArea">Returns the size of the area we have available to render text in</param>
		public static Size CalculateTextSize( ParsedFormattedTextValue text, Graphics g, Font font, ref AppearanceData appearance, bool wrapText, Size layoutArea )
		{
			return CalculateTextSize( text, g, font, ref appearance, wrapText, GdiDrawStringFlags.None, layoutArea );
		}

		internal static Size CalculateTextSize(ParsedFormattedTextValue text, Graphics g, Font font, ref AppearanceData appearance, bool wrapText, GdiDrawStringFlags drawStringFlags, Size layoutArea )
		{
			StringFormat stringFormat = null;
			Font newFont = null;
			Size textSize = Size.Empty;

			bool hasText = null != text && text.RootNode.GetText( true ).Length > 0;

			if ( !hasText )
				return Size.Empty;

			// if any arguments are missing, return an empty size
			//
			if ( null == g || null == font )
				return Size.Empty;

			try
			{
                newFont = appearance.CreateFont(font);

				// If the appearance creates a new font, use it instead
				if( newFont != null )
					font = newFont;

				// use the stringFormat to supply a NoWrap FormatFlag when the text has
				// wrapping disabled
				stringFormat = new StringFormat();
				if ( !wrapText )
					stringFormat.FormatFlags |= StringFormatFlags.NoWrap;

				textSize = text.CalcSize( g, font, ref appearance, layoutArea.Width, wrapText ? DefaultableBoolean.True : DefaultableBoolean.False, drawStringFlags );
			}
			finally
			{
				if ( null != newFont )
					newFont.Dispose();

				if ( null != stringFormat )
					stringFormat.Dispose();
			}

			// return the calculated size
			//
			return textSize;
		}

		/// <summary>
		/// Returns the Size of the area necessary to draw the specified text in a control using the specified 
		/// graphics, font , appearance and layout area
		/// </summary>
		/// <param name="text">The parsed text to measure</param>
		/// <param name="control">and used to measure the text</param>
		/// <param name="appearance">and used to measure the text</param>
		/// <param name="wrapText">Flag that controls whether wrapping will be done when Text exceeds the controls width</param>
		/// <param name="layoutArea">Used to provided the available size of the container area.</param>
		public static Size CalculateTextSize( ParsedFormattedTextValue text, Control control, ref AppearanceData appearance, bool wrapText, Size layoutArea )
		{
			Graphics cachedGraphics = null;
			Font font = control.Font;

			try
			{
				// retrieve a cached graphics object that can be used for various
				// tasks
				//
				cachedGraphics = DrawUtility.GetCachedGraphics( control );

				// if we were unable to aquire the graphics object, return empty
				//
				if ( null == cachedGraphics )
					return Size.Empty;

				return CalculateTextSize( text, cachedGraphics, font, ref appearance, wrapText, layoutArea );
			}
			finally
			{
				// Release the cached graphics object
				if ( cachedGraphics != null ) 
					DrawUtility.ReleaseCachedGraphics( cachedGraphics );
			}
		}
		#endregion // CalculateTextSize

		#region CalculateImageSize

		/// <summary>
		/// Calculates the element rendering area used to render the image. That is used to calculate 
		/// the rect of the element at operations occuring prior to drawing, (i.e. PositionChildren).
		/// </summary>
		/// <param name="img">Image that needs to be measured</param>
		/// <param name="scaleimage">Indicator whether the image needs to be scaled</param>
		/// <param name="scaledImageSize">Size to which the image is going to be scaled</param>
		/// <param name="reserveShadowSpace">Indicator whether the space needs to be reserver for the shadow</param>
		public static Size CalculateImageSize( Image img, ScaleImage scaleimage, Size scaledImageSize, bool reserveShadowSpace )
		{
			if( img == null )
				return Size.Empty;

			Size imgSize = img.Size;

			bool scaleImg = false;
			switch( scaleimage )
			{
				case ScaleImage.Always:
					scaleImg = true;
					break;
				case ScaleImage.OnlyWhenNeeded:
					if ( scaledImageSize.Width < imgSize.Width ||
						scaledImageSize.Height < imgSize.Height )
						scaleImg = true;
					break;
			}
			if( scaleImg )
				imgSize = scaledImageSize;

			if( reserveShadowSpace )
			{
				imgSize.Width += 1;
				imgSize.Height += 1;
			}

			return imgSize;
		}
		#endregion // CalculateImageSize

		#region CalculateImageAndTextSize

		/// <summary>
		/// Calculates the element rendering area used to render the image with text to the left or right of it. 
        /// That is used to calculate the rect of the element at operations occuring prior to drawing, (i.e. PositionChildren).
		/// </summary>
		/// <param name="imgSize">Size of the image</param>
		/// <param name="textSize">Size of the text</param>
		/// <param name="imagePadding">Padding to be applied to the image</param>
		/// <param name="textPadding">Padding to be applied to the text</param>
		/// <param name="padding">Padding to be applied to the element overall</param>
		/// <param name="borderStyle">Border Style</param>
		/// <param name="borderSides">Border Sides</param>
		/// <param name="textPlacement">Determines where the text and image elements are located</param>
		public static Size CalculateImageAndTextSize( Size imgSize, Size textSize, 
										  Size imagePadding, Size textPadding, Size padding, 
										  UIElementBorderStyle borderStyle, System.Windows.Forms.Border3DSide borderSides, 
										  TextPlacement textPlacement )
		{
			UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths( borderStyle, borderSides );
			return InternalCalculateImageAndTextSize( imgSize, textSize, imagePadding, textPadding, padding, textPlacement, borders, false );
		}

		/// <summary>
		/// Calculates the element rendering area used to render the image with the image and text aligned according to the specified parameter. 
		/// That is used to calculate the rect of the element at operations occuring prior to drawing, (i.e. PositionChildren).
		/// </summary>
		/// <param name="imgSize">Size of the image</param>
		/// <param name="textSize">Size of the text</param>
		/// <param name="imagePadding">Padding to be applied to the image</param>
		/// <param name="textPadding">Padding to be applied to the text</param>
		/// <param name="padding">Padding to be applied to the element overall</param>
		/// <param name="borderStyle">Border Style</param>
		/// <param name="borderSides">Border Sides</param>
		/// <param name="imageAlignment">Image and text are aligned relative to each other based on this parameter</param>
		/// <returns>Amount of space needed to render the image and the text as aligned by the system</returns>
		public static Size CalculateImageAndTextSize( Size imgSize, Size textSize, 
			Size imagePadding, Size textPadding, Size padding, 
			UIElementBorderStyle borderStyle, System.Windows.Forms.Border3DSide borderSides, 
			ContentAlignment imageAlignment )
		{

			UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths( borderStyle, borderSides );

			TextPlacement textPlacement;
			switch(imageAlignment)
			{
				case ContentAlignment.MiddleLeft: case ContentAlignment.BottomLeft: case ContentAlignment.TopLeft:
					textPlacement = TextPlacement.RightOfImage;
					break;
				case ContentAlignment.MiddleRight: case ContentAlignment.BottomRight: case ContentAlignment.TopRight:
					textPlacement = TextPlacement.LeftOfImage;
					break;
				case ContentAlignment.BottomCenter:
					textPlacement = TextPlacement.AboveImage;
					break;
				case ContentAlignment.TopCenter:
					textPlacement = TextPlacement.BelowImage;
					break;
				default:
					textPlacement = TextPlacement.Default;
					break;
			}

			// we just pass in textPositionOverlapped = overlap here, because we use the overlapping logic only when we have imagePlacement == TextPlacement.Default.
			Size size = InternalCalculateImageAndTextSize( imgSize, textSize, imagePadding, textPadding, padding, textPlacement, borders, textPlacement == TextPlacement.Default );
			return size;
		}

		/// <summary>
		/// Calculates the element rendering area used to render an image style button with the image and text aligned according to the specified parameter. 
		/// That is used to calculate the rect of the element at operations occuring prior to drawing, (i.e. PositionChildren).
		/// </summary>
		/// <param name="imgSize">Size of the image</param>
		/// <param name="textSize">Size of the text</param>
		/// <param name="imagePadding">Padding to be applied to the image</param>
		/// <param name="textPadding">Padding to be applied to the text</param>
		/// <param name="padding">Padding to be applied to the element overall</param>
		/// <param name="buttonStyle">Button style. This is used to calculate the default additional space (overlap) that is used for border edges and shadows.</param>
		/// <param name="buttonType">The button type.</param>
		/// <param name="borderSides">Border sides. This is used to calculate the image and text offsets.</param>
		/// <param name="imageAlignment">Image and text are aligned relative to each other based on this parameter</param>
		/// <returns>Amount of space needed to render the image and the text as aligned by the system</returns>
		public static Size CalculateButtonImageAndTextSize( Size imgSize, Size textSize, 
			Size imagePadding, Size textPadding, Size padding, 
			UIElementButtonStyle buttonStyle, UIElementButtonType buttonType,
			Border3DSide borderSides, 
			ContentAlignment imageAlignment )
		{
			if ( textSize.Width > 0 && textSize.Height > 0 )
			{
				Size buttonTextOffset = DrawCache.GetButtonTextOffset( UIElementButtonState.Normal, buttonStyle, buttonType, true );
				textSize.Width += buttonTextOffset.Width;
				textSize.Height += buttonTextOffset.Height;
			}

			if ( imgSize.Width > 0 && imgSize.Height > 0 )
			{
				Size buttonImageOffset = DrawCache.GetButtonImageOffset( UIElementButtonState.Normal, buttonStyle, buttonType, true );
				imgSize.Width += buttonImageOffset.Width;
				imgSize.Height += buttonImageOffset.Height;
			}

			UIElementBorderWidths borders = DrawUtility.CalculateButtonBorderWidths( buttonStyle, UIElementButtonState.Normal, borderSides, null, true );

			TextPlacement textPlacement;
			switch(imageAlignment)
			{
				case ContentAlignment.MiddleLeft: case ContentAlignment.BottomLeft: case ContentAlignment.TopLeft:
					textPlacement = TextPlacement.RightOfImage;
					break;
				case ContentAlignment.MiddleRight: case ContentAlignment.BottomRight: case ContentAlignment.TopRight:
					textPlacement = TextPlacement.LeftOfImage;
					break;
				case ContentAlignment.BottomCenter:
					textPlacement = TextPlacement.AboveImage;
					break;
				case ContentAlignment.TopCenter:
					textPlacement = TextPlacement.BelowImage;
					break;
				default:
					textPlacement = TextPlacement.Default;
					break;
			}

			// we just pass in textPositionOverlapped = overlap here, because we use the overlapping logic only when we have imagePlacement == TextPlacement.Default.
			Size size = InternalCalculateImageAndTextSize( imgSize, textSize, imagePadding, textPadding, padding, textPlacement, borders, textPlacement == TextPlacement.Default );
			return size;
		}

		/// <summary>
		/// Calculates the element rendering area used to render an image style button with the image and text aligned according to the specified parameter. 
		/// That is used to calculate the rect of the element at operations occuring prior to drawing, (i.e. PositionChildren).
		/// </summary>
		/// <param name="imgSize">Size of the image</param>
		/// <param name="textSize">Size of the text</param>
		/// <param name="imagePadding">Padding to be applied to the image</param>
		/// <param name="textPadding">Padding to be applied to the text</param>
		/// <param name="padding">Padding to be applied to the element overall</param>
		/// <param name="buttonStyle">Button style. This is used to calculate the default additional space (overlap) that is used for border edges and shadows.</param>
		/// <param name="buttonType">The button type.</param>
		/// <param name="borderSides">Border sides. This is used to calculate the image and text offsets.</param>
		/// <param name="textPlacement">Determines where the text and image elements are located</param>
		public static Size CalculateButtonImageAndTextSize( Size imgSize, Size textSize, 
			Size imagePadding, Size textPadding, Size padding, 
			UIElementButtonStyle buttonStyle, UIElementButtonType buttonType,
			Border3DSide borderSides, TextPlacement textPlacement )
		{
			if ( textSize.Width > 0 && textSize.Height > 0 )
			{
				Size buttonTextOffset = DrawCache.GetButtonTextOffset( UIElementButtonState.Normal, buttonStyle, buttonType, true );
				textSize.Width += buttonTextOffset.Width;
				textSize.Height += buttonTextOffset.Height;
			}

			if ( imgSize.Width > 0 && imgSize.Height > 0 )
			{
				Size buttonImageOffset = DrawCache.GetButtonImageOffset( UIElementButtonState.Normal, buttonStyle, buttonType, true );
				imgSize.Width += buttonImageOffset.Width;
				imgSize.Height += buttonImageOffset.Height;
			}

			UIElementBorderWidths borders = DrawUtility.CalculateButtonBorderWidths( buttonStyle, UIElementButtonState.Normal, borderSides, null, true );

			return InternalCalculateImageAndTextSize( imgSize, textSize, imagePadding, textPadding, padding, textPlacement, borders, false );
		}

		/// <summary>
		/// Calculates the element rendering area used to render the image and text based on the specified text palcement. 
		/// That is used to calculate the rect of the element at operations occuring prior to drawing, (i.e. PositionChildren).
		/// </summary>
		/// <param name="imgSize">Size of the image</param>
		/// <param name="textSize">Size of the text</param>
		/// <param name="imagePadding">Padding to be applied to the image</param>
		/// <param name="textPadding">Padding to be applied to the text</param>
		/// <param name="padding">Padding to be applied to the element overall</param>
		/// <param name="textPlacement">Determines where the text and image elements are located</param>
		/// <param name="borders">Borders that will be drawn around this object</param>
		/// <param name="overlap">Indicates that the text and image will be overlapped each other. i.e image over text.</param>
		private static Size InternalCalculateImageAndTextSize( Size imgSize, Size textSize, 
			Size imagePadding, Size textPadding, Size padding, 
			TextPlacement textPlacement,
			UIElementBorderWidths borders, 
			bool overlap )
		{
			Size size = Size.Empty;
			if ( !imgSize.IsEmpty &&
				 !imagePadding.IsEmpty &&
				 imgSize.Width > 0 && imgSize.Height > 0 )
			{
				imgSize.Width += imagePadding.Width * 2;
				imgSize.Height += imagePadding.Height * 2;
			}

			if ( !textSize.IsEmpty &&
				!textPadding.IsEmpty &&
				textSize.Width > 0 && textSize.Height > 0 )
			{
				textSize.Width += textPadding.Width * 2;
				textSize.Height += textPadding.Height * 2;
			}

			if ( overlap )
			{
				size.Width = Math.Max(textSize.Width, imgSize.Width);
				size.Height = Math.Max(imgSize.Height, textSize.Height );
			}
			else
			{
				switch ( textPlacement )
				{
					case TextPlacement.Default:
					case TextPlacement.RightOfImage:
					case TextPlacement.LeftOfImage:
					{
						size.Height += Math.Max( textSize.Height, imgSize.Height);
						size.Width += ( textSize.Width + imgSize.Width);
						break;
					}
					case TextPlacement.AboveImage:
					case TextPlacement.BelowImage:
					{
						size.Width += Math.Max( textSize.Width, imgSize.Width);
						size.Height += ( textSize.Height + imgSize.Height);
						break;
					}
				}
			}

			size.Width += ( borders.Left + borders.Right );
			size.Height += ( borders.Top + borders.Bottom );

			if ( !padding.IsEmpty )
			{
				size.Width += padding.Width * 2;
				size.Height += padding.Height * 2;
			}

			return size;
		}
		#endregion // CalculateImageAndTextSize

		#endregion // Static Methods
	}
	#endregion //ImageAndFormattedTextUIElement
}
