using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.Layout;
using Infragistics.Shared;
using System.Drawing.Imaging;
using System.ComponentModel;
using Infragistics.Win.Design;
using System.Drawing.Design;

namespace Infragistics.Win
{
	#region ImageUIElementBase class

	/// <summary>
	/// An element for rendering an image.
	/// </summary>
	public abstract class ImageUIElementBase : UIElement
	{
		#region Member Variables

		private bool centerImage = false;
		private bool scaled = false;
		private bool maintainAspectRatio = false;
		private bool drawBorderShadow = false;

		private Color borderShadowColor = Color.FromArgb(0, 0, 0);
		private byte borderShadowDepth = 6;
		private byte borderShadowStartAlpha = 128;
		private byte borderShadowEndAlpha = 0;
		private ColorMap[] colorMaps = null;
		private bool shadowed = false;
        private bool reserveShadowSpace = false;

        private bool renderGrayScaleDisabledImages = true;
		
		#endregion Member Variables

		#region Constructor
		/// <summary>
		/// Initializes a new instance of ImageUIElementBase.
		/// </summary>
		/// <param name="parent"></param>
		protected ImageUIElementBase(UIElement parent) : base(parent) 
		{
			if ( null == parent )
				throw new ArgumentNullException();
		}
		#endregion Constructor

		#region Image

		/// <summary>
		/// Returns or sets the image to render.
		/// </summary>
		public abstract Image Image { get; set; }

		#endregion Image

		#region AdjustImageDisplayRect
		/// <summary>
		/// Reduces the specified display rect so there's enough room to draw any borders
		/// that are drawn outside the area for the image.
		/// </summary>
		/// <param name="displayRect"></param>
		protected virtual void AdjustImageDisplayRect(ref Rectangle displayRect)
		{
		}
		#endregion AdjustImageDisplayRect

		#region DrawBackColor
		/// <summary>
		/// We're drawing our own background, so don't draw this.
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}
		#endregion DrawBackColor

		#region DrawImageBackground
		/// <summary>
		/// We're drawing our own background, so don't draw this.
		/// </summary>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}
		#endregion DrawImageBackground

		#region ClipSelf
		
		/// <summary>
		/// Indicates whether hit test should test against the element's rect before checking
		/// child elements.
		/// </summary>
		protected override bool ClipSelf
		{ 
			get
			{ 
				return true;
			}
		}

		#endregion ClipSelf

		#region CenterImage

		/// <summary>
		/// Returns or sets a value that indicates whether the image is centered within the 
		/// display area of the element.
		/// </summary>
		public virtual bool CenterImage
		{
			get
			{
				return this.centerImage;
			}
			set
			{
				this.centerImage = value;
			}
		}

		#endregion CenterImage

		#region BorderShadowColor

		/// <summary>
		/// Returns or sets the color of the shadow.
		/// </summary>
		/// <remarks>
		/// If DrawBorderShadow is true, then a 3D shadow has
		/// this color mixed in.
		/// </remarks>
		public Color BorderShadowColor
		{
			get
			{
				return this.borderShadowColor;
			}
			set
			{
				this.borderShadowColor = value;
			}
		}

		#endregion BorderShadowColor	
	
		#region BorderShadowDepth

		/// <summary>
		/// Returns or sets the depth of the shadow.
		/// </summary>
		/// <remarks>
		/// If <see cref="DrawBorderShadow"/> is true, then a shadow of this depth is drawn around the image.
		/// </remarks>
		public byte BorderShadowDepth
		{
			get
			{
				return this.borderShadowDepth;
			}
			set
			{
				this.borderShadowDepth = value;
			}
		}

		#endregion BorderShadowDepth

		#region DrawBorderShadow

		/// <summary>
		/// Returns or sets whether there should be a shadow around the image.
		/// </summary>
		public Boolean DrawBorderShadow
		{
			get
			{
				return this.drawBorderShadow;
			}
			set
			{				
				this.drawBorderShadow = value;
			}
		}

		#endregion DrawBorderShadow

		#region MaintainAspectRatio

        /// <summary>
        /// Returns or sets whether the aspect ratio is preserved when the Scaled property is true.
        /// </summary>
        public bool MaintainAspectRatio
		{
			get
			{
				return this.maintainAspectRatio;
			}
			set
			{
				this.maintainAspectRatio = value;
			}
		}

		#endregion MaintainAspectRatio

		#region Scaled

        /// <summary>
        /// Returns or sets whether the image is scaled to fit the associated rect.
        /// </summary>
        public bool Scaled
		{
			get
			{
				return this.scaled;
			}
			set
			{
				this.scaled = value;
			}
		}

		#endregion Scaled	

		#region DrawImage

		/// <summary>
		/// Override that draws the image.
		/// </summary>
		/// <param name="drawParams">Parameters to be used for rendering.</param>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
        {
            Image image = this.Image;
            if (image == null)
				return;

            
            Rectangle renderRect = this.RectInsideBorders;
            
            Rectangle imageRect = this.ImageRect;

            if (imageRect.IsEmpty)
                return;

			if ( this.CenterImage && ! this.Scaled )
                this.CenterRenderRect(ref renderRect, imageRect);

            // When shadow space is reserved, the rect is only shrunk by a pixel so the
            // shadow isn't clipped. Otherwise the rect is adjusted if it is larger than the image.
            //
            if ( !this.ReserveShadowSpace )
            {
                if (this.RenderingAreaIsLargerThanImage(renderRect, imageRect))
                    this.AdjustImageDisplayRect(ref renderRect);
            }
            else
            {
                renderRect.Inflate( -1, -1 );
            }

            ImageAttributes imageAttrs = this.GetImageAttributes(ref drawParams);
            
            Image disabledImage		= null;
			bool		 enabled			= this.Enabled;

			if ( false == enabled && this.renderGrayScaleDisabledImages ) 
			{
                disabledImage = DrawUtility.CreateDisabledImage(image, 
					drawParams.AppearanceData.GetBackColor( enabled ), 
					imageAttrs );
			} 
			else if ( this.Shadowed ) 
			{
				disabledImage = DrawUtility.CreateShadowImage( image, 
					drawParams.AppearanceData.GetBackColor( enabled ), 
					imageAttrs );

                renderRect.Inflate( 1, 1 );
            }
            
            Image imageToDraw = (disabledImage == null) ? image : disabledImage;

            if (this.drawBorderShadow)
            {
                renderRect.Width = renderRect.Width - this.borderShadowDepth;
                renderRect.Height = renderRect.Height - this.borderShadowDepth;
            }

            drawParams.DrawImage(imageToDraw,
                                 renderRect,
                                 this.Scaled,
                                 imageAttrs,
                                 this.maintainAspectRatio,
                                 this.drawBorderShadow,
                                 this.borderShadowColor,
                                 this.borderShadowStartAlpha,
                                 this.borderShadowEndAlpha,
                                 this.borderShadowDepth);

			if ( disabledImage != null )
                disabledImage.Dispose();
		}

        internal bool IsRenderingAreaLargerThanImage
        {
            get
            {
                if (this.Scaled)
                    return false;
                Rectangle imageRect = this.ImageRect;
                Rectangle renderRect = this.RectInsideBorders;
                if (this.CenterImage && !this.Scaled)
                    this.CenterRenderRect(ref renderRect, imageRect);
                return this.RenderingAreaIsLargerThanImage(renderRect, imageRect);
            }
        }

        private bool RenderingAreaIsLargerThanImage(Rectangle renderRect, Rectangle imageRect)
        {
            return !this.Scaled && imageRect.Width < renderRect.Width && imageRect.Height < renderRect.Height;
        }

        private void CenterRenderRect(ref Rectangle renderRect, Rectangle imageRect)
        {
            if (imageRect.Width < renderRect.Width)
				renderRect.X = renderRect.X + (renderRect.Width - imageRect.Width) / 2;
            
            if (imageRect.Height < renderRect.Height)
				renderRect.Y = renderRect.Y + (renderRect.Height - imageRect.Height) / 2;

            renderRect.Intersect(this.RectInsideBorders);
        }

        /// <summary>
        /// Returns a rectangle that describes the bounds of the image's content.
        /// </summary>
        public Rectangle ImageRect
        {
            get
            {
                Image image = this.Image;

                if (image == null)
                    return Rectangle.Empty;

                Rectangle imageRect;

                try
                {
                    imageRect = new Rectangle(0, 0, image.Width, image.Height);
                }
                catch
                {
                    imageRect = Rectangle.Empty;
                }

                return imageRect;
            }
        }

        #endregion //DrawImage

        #region GetImageAttributes

        /// <summary>
        /// Gets the attributes that should be applied to the image when it is rendered. 
        /// </summary>
        /// <param name="drawParams">Instance of the <see cref="UIElementDrawParams"/>.</param>
        /// <returns><see cref="ImageAttributes"/> instance.</returns>
        /// <remarks>The attributes of the image can be altered, set tranparency color and so on.</remarks>
        protected internal virtual ImageAttributes GetImageAttributes(ref UIElementDrawParams drawParams)
        {
            ImageAttributes imageAttrs = new ImageAttributes();

            imageAttrs.ClearColorKey();

            if (this.colorMaps != null)
                imageAttrs.SetRemapTable(this.colorMaps);
            return imageAttrs;
        }

        /// <summary>
        /// Gets/sets color maps which are applied to the image when it is rendered. 
        /// </summary>
        /// <remarks><para>For mor information on color maps, see <see cref="System.Drawing.Imaging.ColorMap"/>
        /// class in the help documentation.</para></remarks>
        public ColorMap[] ColorMaps
        {
            get { return this.colorMaps; }
            set 
            {
                this.colorMaps = value;
                if (false == this.IsDrawing)
                    this.Invalidate();
            }
        }

        #endregion //GetImageAttributes	

		#region Shadowed

        /// <summary>
        /// Returns or sets whether to draw the image as a shadow image.
        /// </summary>
		public bool Shadowed
		{
			get
			{
				return this.shadowed;
			}
			set
			{
				if ( this.shadowed == value )
					return;

				this.shadowed = value;

				if ( ! this.Parent.IsDrawing )
					this.Invalidate( );
            }
        }

		#endregion Shadowed

        #region ReserveShadowSpace

        /// <summary>
        /// Returns or sets if we should be reserving space around the image rect for the shadow image
        /// used by the UltraCheckBox.
        /// </summary>
        public bool ReserveShadowSpace
        {
            get
            {
                return this.reserveShadowSpace;
            }
            set
            {
                if ( value == this.reserveShadowSpace )
                    return;

                this.reserveShadowSpace = value;

                if ( ! this.Parent.IsDrawing )
					this.Invalidate( );
            }
        }

        #endregion ReserveShadowSpace

        #region CanRenderDisabled

        /// <summary>
        /// Gets a flag whether UI element should be rendered in a disabled state when the enabled is set to false.
        /// </summary>
        protected virtual bool CanRenderDisabled
        {
            get{ return true; }
        }

        #endregion // CanRenderDisabled

        #region RenderGrayScaleDisabledImages

        /// <summary>
        /// Returns or sets whether disabled images are rendered in gray scale.
        /// </summary>
        internal bool RenderGrayScaleDisabledImages
        {
            get { return renderGrayScaleDisabledImages; }
            set { renderGrayScaleDisabledImages = value; }
        }

        #endregion // RenderGrayScaleDisabledImages

        #region ImageElementAccessibleObject

        /// <summary>
		/// Accessibility object for an image element.
		/// </summary>
		public class ImageElementAccessibleObject : UIElementAccessibleObject 
		{
            public ImageElementAccessibleObject( ImageUIElementBase element, string defaultName, string defaultDescription )
				: base( element, defaultName, (string)null ) { }
            public ImageElementAccessibleObject( ImageUIElementBase element, string defaultName )
				: this( element, defaultName, (string)null ) {}
            public ImageElementAccessibleObject( ImageUIElementBase element )
				: this( element, null, null ) {}

			/// <summary>
			/// Returns the role of this accessible object
			/// </summary>
			public override System.Windows.Forms.AccessibleRole Role
			{
				get
				{
					return System.Windows.Forms.AccessibleRole.Graphic;
				}
			}
		}
        #endregion ImageElementAccessibleObject

    }
	#endregion ImageUIElementBase class

	#region TextUIElementBase class

	/// <summary>
	/// An element for rendering text.
	/// </summary>
    public abstract class TextUIElementBase : UIElement
	{
        #region Member Variables

		private bool						mouseDown				= false;
		private bool						mouseDownOverText		= false;
		private	MouseButtons				focusableMouseButtons	= MouseButtons.Left | MouseButtons.Right | MouseButtons.Middle;
		private	System.Drawing.Size			textSize				= Size.Empty;
		private	Rectangle					textArea				= Rectangle.Empty;
		private	bool						rotated					= false;
		private	bool						trackCharactersRendered = false;
		private int							charactersRendered		= 0;
		private float						firstTabOffset			= -1;
		private	float[]						tabStops				= null;
		private bool						trackTextArea			= true;
		private bool						toolTipEnabled			= false;
        private	TextOrientationInfo			textOrientation			= null;
        private static TextElemToolTipItem  textElemToolTipItem     = null;

		#endregion Member Variables

        #region Constructor

		/// <summary>
		/// Initializes a new instance of TextUIElementBase.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		protected TextUIElementBase( UIElement parent ) : base( parent ) 
		{
			if ( null == parent )
				throw new ArgumentNullException();
		}
		#endregion Constructor

		#region DrawsBackColor
		/// <summary>
		/// Returns whether the element draws its back color.
		/// </summary>
		protected virtual bool DrawsBackColor
		{
			get
			{
				return false;
			}
		}
		#endregion DrawsBackColor

		#region DrawsImageBackground
		/// <summary>
		/// Returns whether the element draws its background image.
		/// </summary>
		protected virtual bool DrawsImageBackground
		{
			get
			{
				return false;
			}
		}
		#endregion DrawsImageBackground

		#region OnMouseDown
		/// <summary>
		/// Called when the mouse is clicked over an element. 
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		/// <param name="adjustableArea">True if mouse was over an element that resided over a border area (such as a pane border).</param>
		/// <param name="captureMouseForElement">Set to an element to capture the mouse.</param>
		/// <returns>Returns true to indicate the element handled this, false to allow the UI manager or caller to handle it. </returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( ! this.Enabled )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			
			// For left button clicks, let the base class OnMouseDown do its thing.
			//
			if ( e.Button == MouseButtons.Left )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
			
			ControlUIElementBase controlElement = this.ControlElement;

			if ( null == controlElement || null == controlElement.Control )
				return false;

			// If a ClickEvent handler is assigned, capture the mouse.
			//
			if ( null != this.elementClickDelegate )
			{
				this.mouseDown	= true;

				if ( this.TextArea.Contains( new Point( e.X, e.Y ) ) )
					this.mouseDownOverText = true;
				else
					this.mouseDownOverText = false;

				captureMouseForElement = this;

				// Return true to indicate we handled it.
				//
				return true;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}
		#endregion OnMouseDown

		#region OnMouseMove
		/// <summary>
		/// Called when the mouse is moved over an element. 
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		protected internal override void OnMouseMove(MouseEventArgs e)
		{	
			if ( this.mouseDown )
			{
				if ( this.TextArea.Contains( new Point( e.X, e.Y ) ) )
					this.mouseDownOverText = true;
				else
					this.mouseDownOverText = false;
			}
			else
			{
				base.OnMouseMove( e );
			}

		}
		#endregion OnMouseMove

		#region OnMouseUp
		/// <summary>
		/// Called when the mouse is released over an element. 
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		/// <returns>Returns true to indicate the element handled this, false to allow the UI manager or caller to handle it.</returns>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{			
			if ( this.mouseDown )
			{
				bool firedEvent = this.mouseDownOverText;

				this.ResetCaptureFlags();

				if ( firedEvent )
					this.FireClickEvent();

				// Return true to indicate we handled it.
				//
				return firedEvent;
			}

			return base.OnMouseUp( e );
		}
		#endregion OnMouseUp


		#region ResetCaptureFlags
		/// <summary>
		/// Resets the mouse capture flags. 
		/// </summary>
		protected void ResetCaptureFlags( )
		{			
			this.mouseDown = false;
			this.mouseDownOverText = false;

		}
		#endregion ResetCaptureFlags

		#region OnCaptureAborted
		/// <summary>
		/// Called when the element loses capture before a mouse up event occursDescription.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{			
			this.ResetCaptureFlags();
		}
		#endregion OnCaptureAborted

		#region FireClickEvent
		/// <summary>
		/// Utility method to fire the ElementClick event.
		/// </summary>
		public void FireClickEvent()
		{
			if ( null != this.elementClickDelegate )
			{
				Control control = this.Control;

				if ( null != control )
				{
					// Fire the event.
					//				
					this.elementClickDelegate( control, 
						new UIElementEventArgs( this ) );
				}
			}
		}
		#endregion FireClickEvent

		#region OnClick
		/// <summary>
		/// Called when an element is clicked with the left mouse button.
		/// </summary>
		protected internal override void OnClick()
		{
			if ( null != this.elementClickDelegate )
			{
				this.FireClickEvent();
			}
			else
			{
				base.OnClick();
			}
		}
		#endregion OnClick

		#region ElementClick

		private UIElementEventHandler elementClickDelegate  = null;

		/// <summary>
		/// Event that fires when the element is clicked with the mouse.
		/// </summary>
		public event UIElementEventHandler ElementClick
		{
			add
			{ 
				if ( null == this.elementClickDelegate )
				{
					// If nobody's wired up to the event yet, just use this instance as the delegate.
					// This will avoid the overhead of unnecessarily creating and calling delegates.
					//
					this.elementClickDelegate = value;
				}
				else
				{
					// Otherwise, combine the delegates.
					//
					this.elementClickDelegate = (UIElementEventHandler)System.Delegate.Combine(this.elementClickDelegate, value); 
				}
			}


			remove
			{
				if ( null != this.elementClickDelegate )
				{
					this.elementClickDelegate = (UIElementEventHandler)System.Delegate.Remove(this.elementClickDelegate, value); 
				}
			}
		}

		#endregion ElementClick

		#region VerticalResolved

		internal bool VerticalResolved
		{
			get
			{
				if ( this.textOrientation != null )
					return false;

				return this.Vertical;
			}
		}

		#endregion VerticalResolved

        #region Abstract Properties

        /// <summary>
		/// Returns or sets the text to display in the element.
		/// </summary>
		public abstract string Text { get; set; }

		/// <summary>
		/// Returns or sets a value indicating whether to allow multiline text.
		/// </summary>
		/// <remarks>If MultiLine is false, then newline characters will not be rendered.</remarks>
		public abstract bool MultiLine { get; set; }

		/// <summary>
		/// Returns or sets a value determining whether the text element should allow wordwrapping.
		/// </summary>
		public abstract bool WrapText { get; set; }

		/// <summary>
		/// Returns or sets how much padding should be displayed around the text.
		/// </summary>
		public abstract Size Padding { get; set; }

		/// <summary>
		/// Returns or sets whether the text should be rendered vertically.
		/// </summary>
		public abstract bool Vertical { get; set; }

		/// <summary>
		/// Returns or sets a value indicated how an &amp; within the text specifies an accelerator and how to render it.
		/// </summary>
		public abstract System.Drawing.Text.HotkeyPrefix HotkeyPrefix { get; set; }

		#endregion Abstract Properties

		#region Public Properties


		#region FirstTabOffset
		/// <summary>
		/// Returns or sets how far from the origin setting tab stops should be placed.
		/// </summary>
		public float FirstTabOffset
		{
			get	{ return this.firstTabOffset;	}
			set	{ this.firstTabOffset = value;			}
		}
		#endregion FirstTabOffset

		#region TabStops
		/// <summary>
		/// Returns or sets the distance between each tabstop.
		/// </summary>
		public float[] TabStops
		{
			get	{ return this.tabStops;	}
			set	{ this.tabStops = value;			}
		}
		#endregion TabStops

		#region TrackCharactersRendered
		/// <summary>
		/// Returns or sets a value indicating whether the uielement should keep track of how many characters were renderered publicly available as the CharactersRendered property.
		/// </summary>
		public bool TrackCharactersRendered
		{
			get	{ return this.trackCharactersRendered;	}
			set	{ this.trackCharactersRendered = value;			}
		}
		#endregion TrackCharactersRendered

		#region TrackTextArea
		/// <summary>
		/// Returns or sets a value indicating whether the uielement should keep track of the size of the text when it was rendered. If true, the text area can be accessed through the TextArea property.
		/// </summary>
		public bool TrackTextArea
		{
			get	{ return this.trackTextArea;	}
			set	{ this.trackTextArea = value;			}
		}
		#endregion TrackTextArea

		#region CharactersRendered
		/// <summary>
		/// Returns the number of characters rendered in the element if the TrackCharactersRendered property is set to true.
		/// </summary>
		public int CharactersRendered
		{
			get	{ return this.charactersRendered;	}
		}
		#endregion CharactersRendered

		#region TextSize

		/// <summary>
		/// Returns the size of the text as it is/was rendered.
		/// </summary>
		public Size TextSize
		{
			get	{ return this.textSize; }
		}

		#endregion TextSize

		#region FocusableMouseButtons

		/// <summary>
		/// Returns or sets which mouse buttons receive notification when the mouse is clicked (such that the capture will be set)
		/// </summary>
		public MouseButtons FocusableMouseButtons
		{
			get	{ return this.focusableMouseButtons; }
			set	{ this.focusableMouseButtons = value; }
		}

		#endregion FocusableMouseButtons

		#region Rotated
		/// <summary>
		/// Used to determine whether to rotate the element 90 degrees to the left.
		/// </summary>
		public bool Rotated
		{
			get	{ return this.rotated; }
			set	
			{ 
				if ( this.rotated == value )
					return;

				this.rotated = value; 

				if ( false == this.IsDrawing )
					this.Invalidate();
			}
		}

		internal bool RotatedResolved
		{
			get	
			{
                if (this.textOrientation != null)
                    return false;

                return this.Rotated; 		
			}
		}


		#endregion Rotated


        



		#region TextArea
		/// <summary>
		/// Returns the area that was used to hold the text when it was rendered, or Rectangle.Empty if the rendering has not occurred or the TrackTextArea property is not true.
		/// </summary>
		public Rectangle TextArea
		{
			get	{ return this.textArea;	}
		}

		#endregion TextArea

        #endregion Public Properties

        #region InternalAdjustTextDisplayRect

        internal void InternalAdjustTextDisplayRect( ref Rectangle rect )
		{
			this.AdjustTextDisplayRect( ref rect );
		}

		#endregion InternalAdjustTextDisplayRect

		#region AdjustTextDisplayRect

		/// <summary>
		/// Adjusts a rect passed in so that there's enough room to draw borders.
		/// </summary>
		/// <param name="displayRect">A Rect reference to change to fit any borders that will be drawn.</param>
		protected virtual void AdjustTextDisplayRect( ref Rectangle displayRect )
		{
		}
		#endregion AdjustTextDisplayRect

		#region DrawBackColor
		/// <summary>
		/// Draws the back color of this element.
		/// </summary>
		/// <param name="drawParams">Parameters to be used for rendering.</param>
		/// <remarks>
		/// The back color is only drawn if DrawsBackColor returns true.
		/// </remarks>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			if ( this.DrawsBackColor )
				base.DrawBackColor( ref drawParams );
		}
		#endregion DrawBackColor
		
		#region DrawImageBackground
		/// <summary>
		/// Draws the background image with alpha and alignment properties taken from the Appearance.
		/// </summary>
		/// <param name="drawParams">Parameters to be used for rendering.</param>
		/// <remarks>
		/// The image background is only drawn if DrawsImageBackground returns true.
		/// </remarks>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			if ( this.DrawsImageBackground )
				base.DrawImageBackground( ref drawParams );
		}
		#endregion DrawImageBackground

        #region RectInsidePadding

        /// <summary>
		/// Returns a Rectangle shrunk down by the RectInsideBorders and the value this element returns for its Padding.
		/// </summary>
		public Rectangle RectInsidePadding
		{
			get
			{
				Rectangle rect = this.RectInsideBorders;				
				Size padding = this.Padding;
				
				if ( 0 < padding.Width || 0 < padding.Height )
					rect.Inflate( -padding.Width, -padding.Height );

				return rect;
			}
		}

		#endregion RectInsidePadding

		#region DrawForeground

		/// <summary>
		/// Overridden. Draws the text.
		/// </summary>
		/// <param name="drawParams">Parameters to be used for rendering.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{                                                      
			drawParams.DrawStringHelper( this.RectInsidePadding, this.Text, this.MultiLine, this.WrapText, this,
				out this.textSize, out this.textArea, out this.charactersRendered );
		}

		#endregion DrawForeground

		#region DirtyMetrics

		/// <summary>
		/// Drops the text metrics of the last drawing (the text size and area, the characters rendered), so that
		/// they are worked out again as the element is drawn next, and invalidates the element.
		/// </summary>
		public void DirtyMetrics( )
		{
			this.textSize = Size.Empty;
			this.textArea = Rectangle.Empty;
			this.charactersRendered = 0;

			if ( false == this.IsDrawing )
				this.Invalidate( );
		}

		#endregion DirtyMetrics

		#region ToolTipEnabled

		/// <summary>
		/// Property that determines whether a tooltip will be shown for the element.
		/// </summary>
		public bool ToolTipEnabled
		{
			get { return this.toolTipEnabled; }
			set { this.toolTipEnabled = value; }

		}

		#endregion ToolTipEnabled

		#region IsTextFullyVisible

		/// <summary>
		/// Determine if the text of the element is fully visible
		/// </summary>
		public bool IsTextFullyVisible
		{
			get
			{
				string text = this.Text;
				if ( null != text && text.Length > 0 )
				{
					if ( this.CharactersRendered < text.Length )
						return false;

					Rectangle actualTextArea = this.TextArea;
					if ( actualTextArea != Rectangle.Intersect( actualTextArea,
						this.ClipRect ) )
						return false;
				}

				return true;
			}
		}

		#endregion IsTextFullyVisible

        #region ToolTipItem

		/// <summary>
		/// ToolTipItem object to use for tool tips.
		/// </summary>
		/// <remarks>
		/// Returns a static TextElemToolTipItem object if the element is a 
		/// TextUIElementBase, ToolTipEnabled is true, and the text is not 
		/// fully visible.
		/// </remarks>
		public override IToolTipItem ToolTipItem
		{
			get
			{
				if ( this.ToolTipEnabled == true && 
					!this.IsTextFullyVisible )
				{
					if ( null == TextUIElementBase.textElemToolTipItem )
					{
                        TextUIElementBase.textElemToolTipItem = new TextElemToolTipItem();
					}

                    return TextUIElementBase.textElemToolTipItem;					
				}
				else
					return base.ToolTipItem;
			}

			set
			{
				base.ToolTipItem = value;
			}
		}

		#region TextElemToolTipItem Class

        private class TextElemToolTipItem : IToolTipItem
		{
			#region Constructor
			
			/// <summary>
			/// Constructor.
			/// </summary>
			public TextElemToolTipItem()
			{
			}

			#endregion Constructor

			#region GetToolTipInfo
			
			//GetToolTipInfo method
			//
			ToolTipInfo IToolTipItem.GetToolTipInfo( Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault)
			{
				TextUIElementBase textUIElem = element as TextUIElementBase;

				if ( textUIElem != null )
				{
					// Set the text to be the displayed in the tooltip
					toolTipInfoDefault.ToolTipText = textUIElem.Text;

					// If an IToolTipItem exists, give that object a chance to modify settings in the provided 
					// ToolTipInfo object.
					if ( textUIElem.ToolTipItemBase != null )
						toolTipInfoDefault = textUIElem.ToolTipItemBase.GetToolTipInfo(mousePosition, element, previousToolTipElement, toolTipInfoDefault);
				}

				// Return the modified ToolTipItem object.
				return toolTipInfoDefault;
			}

			#endregion GetToolTipInfo
		}

		#endregion TextElemToolTipItem Class

		#region ToolTipItemBase

        private IToolTipItem ToolTipItemBase
		{
			get
			{
				return base.ToolTipItem;
			}
		}

		#endregion ToolTipItemBase

		#endregion ToolTipItem

        #region NoPadding

        /// <summary>
        /// Returns true if the element's padding is ignored by its parent.
        /// </summary>
        protected internal virtual bool NoPadding
        {
            get
            {
                return false;
            }
        }

        #endregion NoPadding		

		#region GetContext

		/// <summary>
		/// Gets the requested context object.
		/// </summary>
		/// <param name="type">The type of context object required.</param>
		/// <param name="checkParentElementContexts">Indicates whether parent elements' contexts should be checked.</param>
		/// <returns>
		/// Returns a context object that specifies the text content in the element. This is useful when attempting to 
		/// apply a Windows theme color to images based on their underlying contents.
		/// </returns>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( type == typeof( System.String ) )
				return this.Text;
			else
				return base.GetContext( type, checkParentElementContexts );
		}

		#endregion GetContext

		#region TextOrientation

		/// <summary>
		/// Specifies how to orientate this text element.
		/// </summary>
		public Infragistics.Win.TextOrientationInfo TextOrientation
		{
			get 
			{ 
				return this.textOrientation; 
			}
			set
			{
				if ( object.Equals( this.textOrientation, value ) )
					return;

				this.textOrientation = value;

				if ( ! this.IsDrawing )
					this.Invalidate( );
			}
		}

		#endregion // TextOrientation

		#region TextElementAccessibleObject

		/// <summary>
		/// Accessibility object for a text element.
		/// </summary>
		public class TextElementAccessibleObject : UIElementAccessibleObject 
		{
			public TextElementAccessibleObject( TextUIElementBase element, string defaultName, string defaultDescription )
				: base( element, defaultName, null ) { }
			public TextElementAccessibleObject( TextUIElementBase element, string defaultName )
				: this( element, defaultName, null ) { }
			public TextElementAccessibleObject( TextUIElementBase element )
				: this( element, null, null ) { }


			/// <summary>
			/// Returns the role of this accessible object
			/// </summary>
			public override System.Windows.Forms.AccessibleRole Role
			{
				get
				{
					return System.Windows.Forms.AccessibleRole.StaticText;
				}
			}

			/// <summary>
			/// Returns the state of this accessible object as a combination of flags (always ReadOnly)
			/// </summary>
			public override System.Windows.Forms.AccessibleStates State
			{
				get
				{
					return base.State | System.Windows.Forms.AccessibleStates.ReadOnly;
				}
			}
        
			/// <summary>
			/// Returns the text content of this text element (null if no text is assigned)
			/// </summary>
			public override string Name 
			{
				get 
				{
					string name = base.Name;
					if ( null != name )
						return name;
					else
						return ((TextUIElementBase)this.UIElement).Text;
				}
				set 
				{ 
					base.Name = value;
				}
			}
		}

		#endregion // TextElementAccessibleObject
	}
	#endregion TextUIElementBase class    

	#region ImageAndTextButtonUIElementBase Class

	/// <summary>
	/// A button style element that displays text and an image.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// You can use this class as a base for creating a custom 
	/// button style element that displays both a text area and an
	/// image area that can be shared appropriately. It handles
	/// all the core rendering, etc., and determination of whether
	/// the element is hottracked, pushed, etc.
	/// </para>
	/// </remarks>
	public class ImageAndTextButtonUIElement
		: ImageAndTextButtonUIElementBase, Infragistics.Win.IUIElementImageAndTextProvider
	{
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The parent addin element.</param>
		public ImageAndTextButtonUIElement(UIElement parent)
			: base(parent)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The parent addin element.</param>
		/// <param name="buttonType">The type of button.</param>
		public ImageAndTextButtonUIElement(UIElement parent, UIElementButtonType buttonType)
			: base(parent, buttonType)
		{
		}

		#endregion Constructor

		#region Variables
		private Image image = null;
		private System.Drawing.Text.HotkeyPrefix hotkey = System.Drawing.Text.HotkeyPrefix.None;
		private bool wraptext = false;
		private bool vertical = false;
		private TextPlacement textplacement = TextPlacement.RightOfImage;
		private bool multiline = false;
		private Size scaledSize = new Size(16, 16);
		private Size imagepadding = Size.Empty;
		private ScaleImage scaleimage = ScaleImage.OnlyWhenNeeded;
		private string text = string.Empty;
		private Size textpadding = Size.Empty;
		private bool shadowimage = false;
		private bool reserveShadowSpace = false;
		private bool rotateText = false;
		private Size padding = Size.Empty;
		private bool useTextPlacement = true;

		#endregion Variables

		#region Properties

		/// <summary>
		/// Returns or sets a value indicating whether to rotate the text of the element.
		/// </summary>
		public bool RotateText
		{
			get
			{
				return this.rotateText;
			}
			set
			{
				if (this.rotateText == value)
					return;

				this.rotateText = value;

				if (!this.IsDrawing)
					this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets a value that determines if the TextPlacement and TextPadding properties are ignored by the text element.
		/// </summary>
		public bool UseTextPlacement
		{
			get
			{
				return this.useTextPlacement;
			}
			set
			{
				if (this.useTextPlacement == value)
					return;

				this.useTextPlacement = value;

				if (!this.IsDrawing)
					this.DirtyChildElements();
			}
		}

		public System.Drawing.Size Padding
		{
			get
			{
				return this.padding;
			}
			set
			{
				if (this.padding == value)
					return;

				this.padding = value;

				this.DirtyChildElements(!this.IsDrawing);
			}
		}


		/// <summary>
		/// Returns or sets if the image element should have a shadow image around it... Such as the UltraCheckBox.
		/// </summary>
		public bool ReserveShadowSpace
		{
			get
			{
				return this.reserveShadowSpace;
			}
			set
			{
				if (this.reserveShadowSpace == value)
					return;

				this.reserveShadowSpace = value;

				if (!this.IsDrawing)
					this.Invalidate();
			}
		}

		/// <summary>
		/// Determines whether the image element should render the image as a shadow image... Such as the UltraCheckBoxUIElement.
		/// </summary>
		public bool ShadowImage
		{
			get
			{
				return this.shadowimage;
			}
			set
			{
				if (this.shadowimage == value)
					return;

				this.shadowimage = value;

				if (!this.IsDrawing)
					this.DirtyChildElements(true);
			}
		}

		/// <summary>
		/// Returns or sets the relative placement of the text within the element's rect.
		/// </summary>
		public Infragistics.Win.TextPlacement TextPlacement
		{
			get { return textplacement; }
			set
			{
				if (textplacement == value)
					return;

				textplacement = value;

				this.DirtyChildElements(!this.IsDrawing);
			}
		}

		/// <summary>
		/// Returns or sets the size to scale the image to if ScaleImage is true.
		/// </summary>
		public System.Drawing.Size ScaledImageSize
		{
			get { return scaledSize; }
			set
			{
				if (scaledSize == value)
					return;

				scaledSize = value;

				if (!this.IsDrawing)
					this.Invalidate();
			}
		}

		/// <summary>
		/// The image to display.
		/// </summary>
		public System.Drawing.Image Image
		{
			get { return this.image; }
			set
			{
				if (this.image == value)
					return;

				this.image = value;

				if (!this.IsDrawing)
					this.DirtyChildElements();
			}
		}

		/// <summary>
		/// The padding around the image.
		/// </summary>
		public System.Drawing.Size ImagePadding
		{
			get { return this.imagepadding; }
			set
			{
				if (this.imagepadding == value)
					return;

				this.imagepadding = value;

				if (!this.IsDrawing)
					this.Invalidate();
			}
		}

		/// <summary>
		/// Returns or sets whether the image should be scaled.
		/// </summary>
		public ScaleImage ScaleImage
		{
			get { return this.scaleimage; }
			set
			{
				if (this.scaleimage == value)
					return;

				this.scaleimage = value;

				if (!this.IsDrawing)
					this.Invalidate();
			}
		}

		/// <summary>
		/// The text to display.
		/// </summary>
		public string Text
		{
			get { return this.text; }
			set
			{
				if (this.text == value)
					return;

				this.text = value;

				if (!this.IsDrawing)
					this.Invalidate();
			}
		}

		/// <summary>
		/// The padding around the text.
		/// </summary>
		public System.Drawing.Size TextPadding
		{
			get { return this.textpadding; }
			set
			{
				if (this.textpadding == value)
					return;

				this.textpadding = value;

				if (!this.IsDrawing)
					this.Invalidate();
			}
		}

		/// <summary>
		/// Returns or sets a value indicating how the hotkey prefix within the text should be interpreted and rendered.
		/// </summary>
		public System.Drawing.Text.HotkeyPrefix HotkeyPrefix
		{
			get { return this.hotkey; }
			set
			{
				if (this.hotkey == value)
					return;

				this.hotkey = value;

				if (!this.IsDrawing)
					this.Invalidate();
			}
		}

		/// <summary>
		/// Returns or sets whether the text may span multiple lines.
		/// </summary>
		public bool MultiLine
		{
			get { return multiline; }
			set
			{
				if (multiline == value)
					return;

				multiline = value;

				if (!this.IsDrawing)
					this.Invalidate();
			}
		}

		/// <summary>
		/// Returns or sets whether text should be rendered vertically.
		/// </summary>
		public bool Vertical
		{
			get { return vertical; }
			set
			{
				if (vertical == value)
					return;

				vertical = value;

				if (!this.IsDrawing)
					this.Invalidate();
			}
		}

		/// <summary>
		/// Returns or sets whether the text should be wrapped.
		/// </summary>
		public bool WrapText
		{
			get { return wraptext; }
			set
			{
				if (wraptext == value)
					return;

				wraptext = value;

				if (!this.IsDrawing)
					this.Invalidate();
			}
		}

		/// <summary>
		/// Returns the provider
		/// </summary>
		protected override IUIElementImageAndTextProvider Provider { get { return this; } }

		/// <summary>
		///  Returns true if the IsShadowImageSupported is supported for the UIElement related to the style.
		/// </summary>
		/// <remarks>
		/// The default implementation returns true. Derived classes can override
		/// this property to turn off the shadow imaging capabilities.
		/// </remarks>
		protected virtual bool IsShadowImageSupported { get { return true; } }
		#endregion Properties

		#region Methods

		#region Private

		#region VerifyShadowImageSetting

		private void VerifyShadowImageSetting()
		{
			if (!this.IsShadowImageSupported)
			{
				if (this.ShadowImage)
					this.ShadowImage = false;

				return;
			}


			UIElementButtonStyle style = this.ButtonStyle;
			if (style == UIElementButtonStyle.OfficeXPToolbarButton)
			{
				UIElementButtonState state = this.ButtonState;
				if (state == UIElementButtonState.MouseOver || state == UIElementButtonState.MouseDown)
				{
					if (this.ShadowImage != this.Enabled)
						this.ShadowImage = this.Enabled;
				}
				else if (this.ShadowImage)
					this.ShadowImage = false;
			}
			switch ( style )
			{
				case UIElementButtonStyle.Office2003ToolbarButton:
				case UIElementButtonStyle.VisualStudio2005Button:
				case UIElementButtonStyle.Office2007RibbonButton:
				case UIElementButtonStyle.Office2007ScrollbarButton:
				case UIElementButtonStyle.WindowsVistaToolbarButton:
				case UIElementButtonStyle.WindowsVistaButton:
				case UIElementButtonStyle.ScenicRibbonButton:
				case UIElementButtonStyle.ScenicRibbonScrollbarButton:
					{
						if (this.ShadowImage)
							this.ShadowImage = false;

						break;
					}
			}
		}
		#endregion VerifyShadowImageSetting

		#endregion Private

        #endregion Methods

        #region Overrides

		#region InitAppearance
		/// <summary>
		/// Initializes the appearance of the element.
		/// </summary>
		/// <param name="appearance">The appearance object to init.</param>
		/// <param name="requestedProps">A combination of 1 or more <see cref="AppearancePropFlags">AppearancePropFlags</see> Enumeration to specify the values of the intialized appearance object.</param>
		/// <remarks><p class="body">
		/// This method sets the back color of the appearance if the button style is <see cref="UIElementButtonStyle.OfficeXPToolbarButton">UIElementButtonStyle.OfficeXPToolbarButton</see> and the button is hot tracked, pressed or checked.</p>
		/// </remarks>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.VerifyShadowImageSetting();

			if (this.ButtonStyle == UIElementButtonStyle.OfficeXPToolbarButton)
			{

				// For the Office XP style button, use the fixed colors
				// defined in the XPItemColor class
				//
				bool handled = true;

				if (this.IsStateButtonDown)
				{
					if (this.IsMouseOver || this.IsMouseDown)
						appearance.BackColor = XPItemColor.HighlightMouseDown;
					else
						appearance.BackColor = XPItemColor.HighlightStateToolPressed;
				}
				else
				{
					if (this.IsMouseDown)
						appearance.BackColor = XPItemColor.HighlightMouseDown;
					else
					{
						if (this.IsMouseOver)
							appearance.BackColor = XPItemColor.HighlightMouseOver;
						else
							handled = false;
					}
				}

				if (handled)
				{
					appearance.BackGradientStyle = GradientStyle.None;

					requestedProps = requestedProps
						& ~(AppearancePropFlags.BackColor
						| AppearancePropFlags.BackGradientStyle);
				}
			}

			base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion InitAppearance

		#region OnButtonStateChange
		/// <summary>
		/// Called when the ButtonState has changed (such as a hover or pressed state)
		/// </summary>
		protected override void OnButtonStateChange()
		{	
			base.OnButtonStateChange();

			this.VerifyShadowImageSetting();
		}
		#endregion OnButtonStateChange

		#region OnCheckStateChange

		/// <summary>
		/// Called when the check state has changed.
		/// </summary>
		protected override void OnCheckStateChange()
		{
			base.OnCheckStateChange();
			
			this.VerifyShadowImageSetting();
		}

		#endregion OnCheckStateChange

		#region PositionChildElements
		/// <summary>
		/// Virtual function called when child elements need to be positioned
		/// </summary>
		protected override void PositionChildElements()
		{
			this.VerifyShadowImageSetting();

			// just let our base class do it for us
			//
			base.PositionChildElements();
		}

		#endregion PositionChildElements

        #region OnClick
        /// <summary>
		/// Called when the element is clicked with the left mouse button.
		/// </summary>
		protected internal override void OnClick()
		{
			bool leftButtonDown = this.leftButtonDown;

			base.OnClick( );

			if( leftButtonDown && ButtonType != UIElementButtonType.Toggle )
				this.FireClickEvent( );
		}

		#endregion OnClick
		#endregion Overrides

		#region IUIElementImageAndTextProvider Members

		System.Windows.Forms.Border3DSide IUIElementProvider.GetBorderSides(UIElement element)
		{
			return System.Windows.Forms.Border3DSide.All;
		}

		UIElementBorderStyle IUIElementProvider.GetBorderStyle(UIElement element)
		{
			return UIElementBorderStyle.None;
		}

		System.Windows.Forms.Cursor IUIElementProvider.GetCursor(UIElement element)
		{
			return null;
		}

		void IUIElementProvider.InitElementAppearance(UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.UseDefaultAppearance && this.Appearance != null)
				this.Appearance.MergeData( ref appearance, ref requestedProps );

			this.InitAppearance(ref appearance, ref requestedProps);
		}

		bool IUIElementImageAndTextProvider.ReserveShadowSpace(ImageAndTextUIElement element)
		{
			return this.reserveShadowSpace;
		}

		bool IUIElementImageAndTextProvider.ShadowImage(ImageAndTextUIElement element)
		{
			return this.ShadowImage;
		}

		System.Drawing.Size IUIElementImageAndTextProvider.GetScaledImageSize(ImageAndTextUIElement element)
		{
			return this.ScaledImageSize;
		}

		Infragistics.Win.TextPlacement IUIElementImageAndTextProvider.GetTextPlacement(ImageAndTextUIElement element)
		{
			return this.TextPlacement;
		}

		Infragistics.Win.ScaleImage IUIElementImageAndTextProvider.ScaleImage(ImageAndTextUIElement element)
		{
			return this.ScaleImage;
		}

		System.Drawing.Image IUIElementImageAndTextProvider.GetImage(ImageAndTextUIElement element)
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

		System.Drawing.Size IUIElementImageAndTextProvider.GetTextPadding(ImageAndTextUIElement element)
		{
			return this.TextPadding;
		}

		System.Drawing.Size IUIElementImageAndTextProvider.GetImagePadding(ImageAndTextUIElement element)
		{
			return this.ImagePadding;
		}

		void IUIElementImageAndTextProvider.AdjustTextDisplayRect(ImageAndTextUIElement element,
			ref System.Drawing.Rectangle displayRect)
		{
			Size textOffset;

			//Enable the ability to shift the text based on the ButtonStyle, State or type
			textOffset = DrawCache.GetButtonTextOffset(this.ButtonState,
				this.ButtonStyle,
				this.ButtonType);

			displayRect.Offset(textOffset.Width, textOffset.Height);
		}

		void IUIElementImageAndTextProvider.AdjustImageDisplayRect(ImageAndTextUIElement element,
			ref System.Drawing.Rectangle displayRect)
		{
			Size imageOffset;

			//Enable the ability to shift the image based on the ButtonStyle, State or type
			imageOffset = DrawCache.GetButtonImageOffset(this.ButtonState,
				this.ButtonStyle,
				this.ButtonType);

			displayRect.Offset(imageOffset.Width, imageOffset.Height);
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

		System.Drawing.Size IUIElementImageAndTextProvider.GetPadding(ImageAndTextUIElement element)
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



		#endregion
	}

	#endregion ImageAndTextButtonUIElementBase Class

	#region CheckEditorImageAndTextButtonUIElement Class

	/// <summary>
	/// An UIElement that displays both an image and text.  Used by the UltraCheckEditor element.
	/// </summary>
	public class CheckEditorImageAndTextButtonUIElement : Infragistics.Win.ImageAndTextButtonUIElement
	{
		public CheckEditorImageAndTextButtonUIElement(UIElement parent, UIElementButtonType buttonType)
			: base(parent, buttonType)
		{
		}

		private EmbeddableCheckUIElement CheckUIElement
		{
			get { return this.parentElement as EmbeddableCheckUIElement; }
		}

		#region OnMouseDown
		/// <summary>
		/// Called when the mouse is clicked over an element.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		/// <param name="adjustableArea">Indicates whether the event occured in an adjustable area.</param>
		/// <param name="captureMouseForElement">Indicates if the associated element wants to capture for the UI Element.</param>
		/// <returns>Whether the mouse down was handled.</returns>
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (e.Button == MouseButtons.Left)
			{
				if (this.CheckUIElement.RaiseMouseDownEvent(this, e, false))
				{
					if (this.CheckUIElement.CheckEditor.IsInEditMode)
						base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

					return true;
				}
				else
				{
					if (this.CheckUIElement.CheckEditor.IsInEditMode)
						base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
				}
			}

			return false;
		}

		#endregion OnMouseDown

		#region OnCheckStateChange

		/// <summary>
		/// Called when the check state has changed.
		/// </summary>
		protected override void OnCheckStateChange()
		{
			if (this.CheckUIElement.CheckEditor.buttonStateDirty)
				this.CheckUIElement.CheckEditor.SetNextState();
		}

		#endregion OnCheckStateChange

		#region OnClick
		/// <summary>
		/// Called when the element is clicked with the left mouse button.
		/// </summary>
		protected internal override void OnClick()
		{
			this.CheckUIElement.CheckEditor.buttonStateDirty = true;
			base.OnClick();
		}

		#endregion OnClick

		#region InitAppearance
		/// <summary>
		/// Initializes the appearance of the element.
		/// </summary>
		/// <param name="appearance">The appearance object to init.</param>
		/// <param name="requestedProps">A combination of 1 or more <see cref="AppearancePropFlags">AppearancePropFlags</see> Enumeration to specify the values of the intialized appearance object.</param>
		/// <remarks><p class="body">
		/// This method first resolves the appearance of the parent check element and then lets the base class initialize the rest.</p>
		/// </remarks>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			EmbeddableCheckUIElement checkUIElement = this.CheckUIElement;

			if (null != checkUIElement)
				checkUIElement.ResolveAppearance(ref appearance, ref requestedProps);

			base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion InitAppearance

        #region PositionChildElements
        /// <summary>
		/// Virtual function called when child elements need to be positioned
		/// </summary>
		protected override void PositionChildElements()
		{
			base.PositionChildElements();

			this.WrapText = true;

			if (null != this.CheckUIElement)
				this.HotkeyPrefix = this.CheckUIElement.Owner.ShowHotkeyPrefix(this.CheckUIElement.OwnerContext) ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.None;
		}

		#endregion PositionChildElements

		#region ButtonStyle
		/// <summary>
		/// Returns the button style. This is overridden because in certain cases - when
		/// this element is used for rendering buttons in headers/footers - we don't
		/// care about the settings on the CheckEditor's Style property.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				UIElementButtonStyle style;
				if (null != this.CheckUIElement
					&& this.CheckUIElement.Owner.GetButtonStyle(this.CheckUIElement.OwnerContext, out style))
				{
					return style;
				}

				return base.ButtonStyle;
			}
		}

		#endregion ButtonStyle
                
        #region CanClickButton

        /// <summary>
		/// Verifies whether the button is clickable
		/// </summary>
		/// <returns>True if the button is clickable.</returns>
		protected internal override bool CanClickButton
		{
			get
			{
				return true;
			}
		}

		#endregion CanClickButton
	}

	#endregion CheckEditorImageAndTextButtonUIElement Class
}
