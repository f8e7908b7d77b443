#region Using directives
using System;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Diagnostics;
using Infragistics.Win.Design;

using Infragistics.Shared.Serialization;
#endregion

namespace Infragistics.Win
{
    /// <summary>
    /// The base class for elements which contain images and text.
    /// </summary>
    public class ImageAndTextUIElement : UIElement
    {
        #region MeasureStringCallback Class

        internal class MeasureStringCallback
        {
            #region Member Variables

            private EmbeddableEditorOwnerBase owner;
            private object ownerContext;
            private GdiDrawStringFlags flags;
            private Size layoutArea;

            #endregion Member Variables

            #region Methods
                #region Private

            private MeasureStringCallback(EmbeddableEditorOwnerBase owner, object ownerContext)
            {
                this.owner = owner;
                this.ownerContext = ownerContext;
            }        
            
            private MeasureStringCallback(Control ctrl, Size layoutArea)
            {
                this.flags = DrawUtility.GetGdiDrawStringFlags( ctrl );

                this.layoutArea = layoutArea;
            }      
      
            private Size MeasureString(Graphics g, Font f, StringFormat sf, string text)
            {
                if (this.owner != null)
                    return Size.Ceiling( DrawUtility.MeasureString( g, text, f, sf, this.owner, this.ownerContext ) );

                return Size.Ceiling( DrawUtility.MeasureString( g, text, f, layoutArea, sf, this.flags ) );
            }

                #endregion Private
                #region Internal

            internal static MeasureStringDelegate CreateDelegate(EmbeddableEditorOwnerBase owner, object ownerContext)
            {
                MeasureStringCallback msc = new MeasureStringCallback(owner, ownerContext);

                return new MeasureStringDelegate( msc.MeasureString );
            }

            internal static MeasureStringDelegate CreateDelegate(Control ctrl, Size layoutArea)
            {
                MeasureStringCallback msc = new MeasureStringCallback(ctrl, layoutArea);

                return new MeasureStringDelegate( msc.MeasureString );
            }

                #endregion Internal
            #endregion Methods
        }

        #endregion MeasureStringCallback Class

        #region ImageAndTextDependentTextUIElement Class
        /// <summary>
        /// Base class for text drawn relative to other UIElement objects.
        /// </summary>
		public class ImageAndTextDependentTextUIElement : TextUIElementBase
		{
			#region Member Variables

			private ImageAndTextUIElement imageAndTextElement;

			#endregion Member Variables

            #region Constructor
                        
            /// <summary>
            /// Initializes a new <see cref="ImageAndTextDependentTextUIElement"/>
            /// </summary>
            /// <param name="parent">Parent owning UIElement</param>
			public ImageAndTextDependentTextUIElement(ImageAndTextUIElement parent)
				: base(parent)
			{
				this.imageAndTextElement = parent;
			}
            #endregion Constructor

			#region Properties
 
 
				#region HotkeyPrefix

			/// <summary>
            /// Returns <b>HotkeyPrefix.None</b> to indicate no hotkeys will be interpreted. To interpret ampersands as hotkeys use <b>HotkeyPrefix.Show</b>.
            /// </summary>
			/// <remarks>
			/// <para class="body">
            /// The <b>HotkeyPrefix</b> is used to determine which character preceeded with an ampersand is underlined and what keyboard shortcut is available for the element. Ampersands themselves can be escaped by following one with another ampersand. 
            /// </para>
			/// <para class="body">
            /// The <b>HotkeyPrefix</b> may be ignored when drawing the element if <b>PerformAction</b> is invoked and the element existed within a <see cref="LogicalLayoutManager"/>.  The <see cref="LogicalLayoutManager"/> will keep track of character preceeded with an ampersand in order to display keyboard shortcuts for the text of each element.
            /// </para>			
			/// </remarks>
			public override HotkeyPrefix HotkeyPrefix
			{
				get
				{
                    IUIElementImageAndTextProvider provider = this.imageAndTextElement.Provider;

					if (provider != null)
						return provider.HotkeyPrefix( this.imageAndTextElement );

                    return HotkeyPrefix.None;

				}

                /// <exclude/>
                set
				{
                    throw new NotSupportedException( SR.GetString("LE_NotSupportedException_42") );
				}
			}
				#endregion HotkeyPrefix

                #region MultiLine

            /// <summary>
            /// Returns True if the text requested spans multiple lines of display.
            /// </summary>
            public override bool MultiLine
            {
                get
                {
                    IUIElementImageAndTextProvider provider = this.imageAndTextElement.Provider;

					if (provider != null)
						return provider.IsMultiLine( this.imageAndTextElement );

                    return false;
                }

                /// <exclude/>
                set
                {
                    throw new NotSupportedException( SR.GetString("LE_NotSupportedException_43") );
                }
            }
                #endregion MultiLine

                #region Padding

            /// <summary>
            /// Space added to either side of the <see cref="ImageAndTextDependentTextUIElement"/>'s text.
            /// </summary>
            public override Size Padding
            {
                get
                {
                    IUIElementImageAndTextProvider provider = this.imageAndTextElement.Provider;

					if (provider != null)
						return provider.GetTextPadding( this.imageAndTextElement );

                    return Size.Empty;
                }

                /// <exclude/>
                set
                {
                    throw new NotSupportedException( SR.GetString("LE_NotSupportedException_44") );
                }
            }
                #endregion Padding

				#region Text

			/// <summary>
            /// Returns the text of the element. The text may have ampersands which will be otherwise ignored for hotkeys.
            /// </summary>
			public override string Text
			{
				get
				{
                    IUIElementImageAndTextProvider provider = this.imageAndTextElement.Provider;

					return provider != null ? provider.GetText( this.imageAndTextElement ) : string.Empty;
				}

                /// <exclude/>
                set
				{
                    throw new NotSupportedException( SR.GetString("LE_NotSupportedException_45") );
				}
			}
				#endregion Text

				#region Vertical

			/// <summary>
            /// Returns True if the image and text are both to be drawn vertically.
            /// </summary>
			public override bool Vertical
			{
				get
				{
                    IUIElementImageAndTextProvider provider = this.imageAndTextElement.Provider;

					return provider != null ? this.imageAndTextElement.Provider.IsVertical( this.imageAndTextElement ) : false;
				}

                /// <exclude/>
                set
				{
                    throw new NotSupportedException( SR.GetString("LE_NotSupportedException_142") );
				}
			}
				#endregion Vertical

				#region WrapText

			/// <summary>
            /// Returns True if the text is to be wrapped to the next line.
            /// </summary>
			public override bool WrapText
			{
				get
				{
                    IUIElementImageAndTextProvider provider = this.imageAndTextElement.Provider;

					return provider != null ? this.imageAndTextElement.Provider.WrapText( this.imageAndTextElement ) : false;
				}

                /// <exclude/>
                set
				{
                    throw new NotSupportedException( SR.GetString("LE_NotSupportedException_46") );
				}
			}
				#endregion WrapText
 
			#endregion Properties
			
			#region Methods

				#region AdjustTextDisplayRect

            /// <summary>
            /// Calls <see cref="IUIElementImageAndTextProvider.AdjustTextDisplayRect"/> to update the rect of the text element.
            /// </summary>
            /// <param name="displayRect">The display rectangle to be adjusted.</param>
            protected override void AdjustTextDisplayRect( ref Rectangle displayRect )
            {
                IUIElementImageAndTextProvider provider = this.imageAndTextElement.Provider;

                if (provider != null)
                    provider.AdjustTextDisplayRect( this.imageAndTextElement, ref displayRect );
            }
				#endregion AdjustTextDisplayRect
 
					#region IntersectInvalidRect

			/// <summary>
            /// Intersects the invalidated rect with the child element's rect so the <see cref="ImageAndTextDependentTextUIElement"/> is not drawn if it's not within the invalidated rectangle.
            /// </summary>
            /// <param name="invalidRect">The invalid rect being passed from the control.</param>
            /// <returns>The intersected rectangle.</returns>
            protected override Rectangle IntersectInvalidRect(Rectangle invalidRect)
			{
				if (this.imageAndTextElement != null)
					return this.imageAndTextElement.IntersectChildElementInvalidRect( this, invalidRect );

				return base.IntersectInvalidRect( invalidRect );
			}
					#endregion  IntersectInvalidRect
 
					#region DrawForeground

			/// <summary>
            /// Draws the <see cref="ImageAndTextDependentTextUIElement"/>'s text.
            /// </summary>
            /// <param name="drawParams">Structure identifying the drawing parameters for the undrawn portion of the UIElement to be drawn. The custom draw code will usually pass the <see cref="UIElementDrawParams.Graphics"/> member to any GDI+ APIs that draw to the control.  The <see cref="UIElementDrawParams.ClipRect"/> member defines the clip rectangle which surrounds the area within the element that still needs to be drawn.</param>
            protected override void DrawForeground(ref UIElementDrawParams drawParams)
			{
				bool wantsNotifications = this.imageAndTextElement != null 
					? this.imageAndTextElement.WantsDrawNotifications 
					: false;

				if (wantsNotifications)
					this.imageAndTextElement.BeforeDrawChild( ref drawParams, DrawPhase.BeforeDrawForeground );

				base.DrawForeground (ref drawParams);

				if (wantsNotifications)
					this.imageAndTextElement.AfterDrawChild( ref drawParams, DrawPhase.AfterDrawForeground );
			}
					#endregion DrawForeground
 
			#endregion Methods
		}
        #endregion ImageAndTextDependentTextUIElement Class

        #region Delegates

        /// <exclude />
        public delegate Size MeasureStringDelegate(	Graphics g, Font f, StringFormat sf, string text );

		#endregion Delegates

        #region ImageAndTextDependentImageUIElement Class

        /// <summary>
        /// Base class for images drawn relative to other UIElement objects.
        /// </summary>
		public class ImageAndTextDependentImageUIElement : ImageUIElementBase
		{
			#region Member Variables

			private ImageAndTextUIElement imageAndTextElement;

			#endregion Member Variables

            #region Constructor
                        
            /// <summary>
            /// Initializes a new <see cref="ImageAndTextDependentImageUIElement"/>
            /// </summary>
            /// <param name="parent">Parent owning UIElement</param>
			public ImageAndTextDependentImageUIElement(ImageAndTextUIElement parent)
				: base(parent)
			{
				this.imageAndTextElement = parent;
			}
            #endregion Constructor

			#region Properties
 
				#region Image

			/// <summary>
            /// Returns the Image draw by the element
            /// </summary>
			public override Image Image
			{
				get
				{
                    IUIElementImageAndTextProvider provider = this.imageAndTextElement.Provider;

					return provider != null ? provider.GetImage( this.imageAndTextElement ) : null;
				}

                /// <exclude/>
                set
				{
                    throw new NotSupportedException( SR.GetString("LE_NotSupportedException_41") );
				}
			}
				#endregion Image

			#endregion Properties
 
			#region Methods

				#region AdjustImageDisplayRect

            /// <summary>
            /// Called when the image drawing rect is being calculated. This informs the provider that the image's rect is being calculated.
            /// </summary>
            /// <param name="displayRect">The current rect to be occupied by the image.</param>
			protected override void AdjustImageDisplayRect(ref Rectangle displayRect)
			{
                IUIElementImageAndTextProvider provider = this.imageAndTextElement.Provider;

                if (provider != null)
                    provider.AdjustImageDisplayRect( this.imageAndTextElement, ref displayRect );
			}
				#endregion AdjustImageDisplayRect
 
				#region GetImageAttributes

            /// <summary>
            /// Returns the attributes to be used when drawing the image.
            /// </summary>
            /// <param name="drawParams">Structure identifying the drawing parameters for the unclipped portion of the UIElement to be drawn. The custom draw code will usually pass the UIElementDrawParams.Graphics member to any GDI+ APIs that draw to the control.</param>
            /// <returns>The ImageAttributes to use when drawing the image</returns>
            protected internal override ImageAttributes GetImageAttributes(ref UIElementDrawParams drawParams)
			{
				ImageAttributes attributes = base.GetImageAttributes( ref drawParams );

				if (this.imageAndTextElement != null)
					this.imageAndTextElement.AdjustImageAttributes( ref drawParams, attributes );

				return attributes;
			}
				#endregion GetImageAttributes
 
				#region InitAppearance

			/// <summary>
            /// Called prior to drawing to populate the appearance properties.
            /// </summary>
            /// <param name="appearance">The appearance structure to be populated.</param>
            /// <param name="requestedProps">The appearance properties requested.</param>
            protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
                IUIElementImageAndTextProvider provider = this.imageAndTextElement.Provider;

				if (provider != null)
				{
					this.ReserveShadowSpace = provider.ReserveShadowSpace( this.imageAndTextElement );
					this.Shadowed			= provider.ShadowImage( this.imageAndTextElement );
				}

				base.InitAppearance (ref appearance, ref requestedProps);
			}
				#endregion InitAppearance
 
					#region IntersectInvalidRect

			/// <summary>
            /// Intersects the invalidated rect with the child element's rect so the <see cref="ImageAndTextDependentImageUIElement"/> is not drawn if it's not within the invalidated rectangle.
            /// </summary>
            /// <param name="invalidRect">The invalid rect being passed from the control.</param>
            /// <returns>The intersected rectangle.</returns>
            protected override Rectangle IntersectInvalidRect(Rectangle invalidRect)
			{
				if (this.imageAndTextElement != null)
					return this.imageAndTextElement.IntersectChildElementInvalidRect( this, invalidRect );

				return base.IntersectInvalidRect( invalidRect );
			}
					#endregion  IntersectInvalidRect
 
					#region DrawImage

			/// <summary>
            /// Draws image for the <see cref="ImageAndTextDependentImageUIElement"/>.
            /// </summary>
            /// <param name="drawParams">Structure identifying the drawing parameters for the unclipped portion of the UIElement to be drawn. The custom draw code will usually pass the UIElementDrawParams.Graphics member to any GDI+ APIs that draw to the control.</param>
            protected override void DrawImage(ref UIElementDrawParams drawParams)
			{
				bool wantsNotifications = this.imageAndTextElement != null 
					? this.imageAndTextElement.WantsDrawNotifications 
					: false;

				if (wantsNotifications)
					this.imageAndTextElement.BeforeDrawChild( ref drawParams, DrawPhase.BeforeDrawImage );

				base.DrawImage (ref drawParams);

				if (wantsNotifications)
					this.imageAndTextElement.AfterDrawChild( ref drawParams, DrawPhase.AfterDrawImage );
			}
					#endregion DrawImage
 
				#region ClipSelf

            /// <summary>
            /// Specifies whether the element should limit clipping to its ClipRect
            /// </summary>
			protected override bool ClipSelf
			{
				get
				{
                    return this.imageAndTextElement != null
                        ? !this.imageAndTextElement.WantsDrawNotifications
                        : base.ClipSelf;
				}
			}
				#endregion ClipSelf
 
			#endregion Methods
		}
        #endregion ImageAndTextDependentImageUIElement Class

        #region Member Variables

		private ImageAndTextDependentTextUIElement	textElement;
		private ImageAndTextDependentImageUIElement imageElement;
        private IUIElementImageAndTextProvider		provider;
        private bool drawsBackColor;
        private bool drawsImageBackground;

        private bool translateAlignments;

        private UIElementBorderStyle borderStyle = UIElementBorderStyle.None;

		#endregion Member Variables

		#region Constructor
		/// <summary>
		/// Creates a new <see cref="ImageAndTextUIElement"/>
		/// </summary>
		/// <param name="imageAndtextProvider"><see cref="IUIElementImageAndTextProvider"/></param>
		/// <param name="parent">Parent owning UIElement</param>
		public ImageAndTextUIElement(IUIElementImageAndTextProvider imageAndtextProvider, UIElement parent)
			: base(parent)
		{
			this.InitProvider(imageAndtextProvider);
			this.borderStyle = UIElementBorderStyle.None;
		}
		#endregion Constructor

        #region Constructor
                        
        /// <summary>
        /// Initializes a new <see cref="ImageAndTextUIElement"/> without a <see cref="IUIElementImageAndTextProvider"/>
        /// </summary>
        /// <param name="parent">Parent owning UIElement</param>
		protected ImageAndTextUIElement(UIElement parent)
			: base(parent)
		{
		}
        #endregion Constructor

        #region Properties
			#region Public Properties

				#region Provider

		/// <summary>
		/// {New in Version 2.0} Returns the provider associated with the element.
		/// </summary>
		public IUIElementImageAndTextProvider Provider
		{
			get
			{ 
				return this.provider;
			}
		}
				#endregion Provider

                #region BorderStyle

            /// <summary>
            /// Returns the border style from the associated <see cref="IUIElementImageAndTextProvider"/>.
            /// </summary>
            public override UIElementBorderStyle BorderStyle
            {
                get 
                {
                    // if the BorderStyle for this element has not been set,
                    // check the provider in case it provides default border
                    // styles
					if (this.provider != null && this.borderStyle == UIElementBorderStyle.None)
						return this.provider.GetBorderStyle( this );

					return this.borderStyle; 
                }
                set
                {
                    if ( ! Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
                        throw new ArgumentException();

                    this.borderStyle = value;
                }
            }
                #endregion BorderStyle

				#region BorderSides

		/// <summary>
		/// {New in Version 2.0} Returns the border sides from the associated <see cref="IUIElementImageAndTextProvider"/>.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get 
			{ 
				// check the provider in case it provides default border
				// sides
				if (this.provider != null)
					return this.provider.GetBorderSides( this );

				// otherwise return none
				return (Border3DSide)0;
			}
		}

				#endregion BorderSides

				#region TextElement
        /// <summary>
        /// Returns the text element to be used.
        /// </summary>
		public ImageAndTextDependentTextUIElement TextElement
		{
			get
			{
				if (this.textElement == null || this.textElement.Disposed)
					this.textElement = new ImageAndTextDependentTextUIElement(this);

				return this.textElement; 
			}
		}
				#endregion TextElement
    
				#region ImageElement
        /// <summary>
        /// Returns the image element to be used.
        /// </summary>
		public ImageAndTextDependentImageUIElement ImageElement
		{
			get
			{
				if (this.imageElement == null || this.imageElement.Disposed)
					this.imageElement = new ImageAndTextDependentImageUIElement(this);

				return this.imageElement; 
			}
		}
			
				#endregion ImageElement

                #region ClipChildren

			/// <summary>
            /// Returns True if clipping to the element's ClipRect should be performed.
            /// </summary>
			protected override bool ClipChildren { get { return true; } }

				#endregion ClipChildren

                #region Cursor

			/// <summary>
            /// Gets the cursor that will be displayed when the mouse is over the element that references this appearance. Gets the cursor provided by the <see cref="UIElement.Cursor"/> if none has been specified.
            /// </summary>
			public override System.Windows.Forms.Cursor Cursor
			{
				get
				{
					Cursor cursor = null;

					if (this.provider != null)
						cursor = provider.GetCursor( this );

					if (cursor != null)
						return cursor;

					return base.Cursor;
				}
			}
				#endregion Cursor
                        
                #region DrawsBackColor

        /// <summary>
		/// Indicates whether to <see cref="UIElement.DrawBackColor"/> as part of the default <see cref="UIElement.Draw"/> or <see cref="UIElement.DrawBackground"/> functionality.
		/// </summary>
		public virtual bool DrawsBackColor
		{
			set
			{
				if ( this.drawsBackColor == value )
					return;

				this.drawsBackColor = value;

				// if we are drawing then we can't call invalidate. the
				// control will not process that call
				//
				if ( ! this.IsDrawing )
					this.Invalidate();
			}

			get
			{
				return this.drawsBackColor;
			}
        }
                #endregion DrawsBackColor

                #region DrawsImageBackground

        /// <summary>
		/// Gets or sets a value indicating whether the background image should be drawn in the client area.
		/// </summary>
		public virtual bool DrawsImageBackground
		{
			set
			{
                if ( this.drawsImageBackground == value ) 
					return;

				this.drawsImageBackground = value;

				// if we are drawing then we can't call invalidate. the
				// control will not process that call
				//
				if ( ! this.IsDrawing )
					this.Invalidate();
			}

			get
			{
				return this.drawsImageBackground;
			}
        }
                #endregion DrawsImageBackground

                #region AdjustAlignmentsForVertical

        /// <summary>
        /// Returns or sets whether alignments will be translated to rotated alignments when requested.
        /// </summary>
        public bool TranslateAlignments
        {
            get { return this.translateAlignments; }
            set {this.translateAlignments = value; }
        }
                #endregion // AdjustAlignmentsForVertical
			#endregion Public Properties
        
            #region Protected Properties

                #region ChildElementRect

			/// <summary>
            /// Returns the Rect for positioning the child elements.
            /// </summary>
			protected virtual Rectangle ChildElementRect
			{
				get 
				{
					return this.RectInsideBorders;
				}
			}
                #endregion ChildElementRect

            #endregion Protected Properties
        #endregion Properties

        #region Methods

			#region Protected Methods
 
                #region AdjustImageAttributes

            /// <summary>
            /// Allows the element to adjust the attribues to be used when drawing.
            /// </summary>
            /// <param name="drawParams">Structure identifying the drawing parameters for the unclipped portion of the UIElement to be drawn. The custom draw code will usually pass the UIElementDrawParams.Graphics member to any GDI+ APIs that draw to the control.</param>
            /// <param name="attributes">The attributes for an image.</param>
            protected internal virtual void AdjustImageAttributes(ref UIElementDrawParams drawParams, ImageAttributes attributes)
			{
			}
                #endregion AdjustImageAttributes

                #region AfterDrawChild

			/// <summary>
			/// Called internally after a child element is drawn if the element wants 
			/// notifications about child drawing.
			/// </summary>
			/// <param name="drawParams">The parameters used to draw the element</param>
			/// <param name="phase">The drawing phase identifying the child</param>
			protected virtual void AfterDrawChild(ref UIElementDrawParams drawParams, DrawPhase phase)
			{
			}
 
                #endregion AfterDrawChild

				#region BeforeDrawChild

			/// <summary>
			/// Called internally prior to drawing a child element if the element wants 
			/// notifications about child drawing.
			/// </summary>
			/// <param name="drawParams">The parameters used to draw the element</param>
			/// <param name="phase">The drawing phase identifying the child</param>
			protected virtual void BeforeDrawChild(ref UIElementDrawParams drawParams, DrawPhase phase)
			{
			}
				#endregion BeforeDrawChild
 
                #region DrawBackColor

			/// <summary>
			/// Overridden. Draws the back color only if <see cref="DrawsBackColor"/> is true.
			/// </summary>
			/// <param name="drawParams">Structure identifying the drawing parameters for the clipped rect of the UIElement. The custom draw code will usually pass the UIElementDrawParams.Graphics member to any GDI+ APIs that draw to the control.</param>
			protected override void DrawBackColor(ref UIElementDrawParams drawParams)
			{
                if (!this.drawsBackColor)
					return;

                base.DrawBackColor(ref drawParams);
			}
                #endregion DrawBackColor

                #region DrawImageBackground

			/// <summary>
			/// Overridden. Draws the background image in the specified area.
			/// </summary>
			/// <param name="drawParams">Structure identifying the drawing parameters for the clipped rect of the UIElement. The custom draw code will usually pass the UIElementDrawParams.Graphics member to any GDI+ APIs that draw to the control.</param>
			protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
			{
                if (!this.drawsImageBackground)
					return;

                base.DrawImageBackground(ref drawParams);
			}
                #endregion DrawImageBackground

                #region IntersectChildElementInvalidRect

			/// <summary>
			/// Intersects the an element's rect with an element's rect.
			/// </summary>
			/// <param name="element">The <see cref="UIElement"/> that will be intersected with the rectangle</param>
			/// <param name="invalidRect">The rectangle to intersect with the <see cref="UIElement"/>'s rect.</param>
			/// <returns>The intersected rectangle.</returns>
			protected virtual Rectangle IntersectChildElementInvalidRect(UIElement element, Rectangle invalidRect) 
			{
				return Rectangle.Intersect( invalidRect, element.Rect );
			}
 
                #endregion IntersectChildElementInvalidRect

                #region InitAppearance

			/// <summary>
            /// Resolves the appearance properties using the <see cref="IUIElementImageAndTextProvider"/> associated with the element. Overridden. 
            /// </summary>
            /// <param name="appearance">The appearance structure to be populated.</param>
            /// <param name="requestedProps">The appearance properties requested.</param>
			protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
            {
                IUIElementImageAndTextProvider provider = this.provider;

                if (provider != null)
                {
                    provider.InitElementAppearance( this, ref appearance, ref requestedProps );

                    // if this is vertical and we are translating the alignments
                    //
                    if (this.TranslateAlignments && provider.IsVertical( this ) )
                    {
                        HAlign halign = appearance.TextHAlign;
                        VAlign valign = appearance.TextVAlign;

                        if (halign == HAlign.Default) halign = HAlign.Left;
                        if (valign == VAlign.Default) valign = VAlign.Middle;

                        DrawUtility.VerticalTranslateAlignment( ref halign, ref valign, this.TextElement.RotatedResolved );

                        appearance.TextHAlign = halign;
                        appearance.TextVAlign = valign;
                    }
                }
            }
                #endregion InitAppearance

                #region InitProvider

            /// <summary>
            /// Sets the provider associated with the element.
            /// </summary>
            /// <param name="provider">The <see cref="IUIElementImageAndTextProvider"/> which provided various display information.</param> 
			public void InitProvider( IUIElementImageAndTextProvider provider ) 
			{
				if ( provider == null )
					throw new ArgumentNullException();

				this.provider = provider;
			}
                #endregion InitProvider

                #region PositionChildElements

            /// <summary>
			/// Overridden. Positions any child elements.
			/// </summary>
			protected override void PositionChildElements()
			{
				// clear out any current positioning
				this.ChildElements.Clear();

                IUIElementImageAndTextProvider provider = this.provider;

				if (provider == null)
					return;

				Rectangle rect = this.ChildElementRect;

				// modify the rect based on the padding
				Size padding = provider.GetPadding( this );
				rect.Inflate( -padding.Width, -padding.Height );

				// get the resolved appearance to determine the image/text alignments
				AppearanceData resolvedAppearance = new AppearanceData();
				
				// but we only need those appearance props
				AppearancePropFlags requestedProps = 
					AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | 
					AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;

				provider.InitElementAppearance( this, ref resolvedAppearance, ref requestedProps );

				Image img = provider.GetImage( this );
				bool vertical = provider.IsVertical( this );
				VAlign valign = resolvedAppearance.ImageVAlign;
				HAlign halign = resolvedAppearance.ImageHAlign;
				VAlign textVAlign = resolvedAppearance.TextVAlign;
				HAlign textHAlign = resolvedAppearance.TextHAlign;

				if (textHAlign == HAlign.Default) textHAlign = HAlign.Left;
				if (textVAlign == VAlign.Default) textVAlign = VAlign.Middle;
				if (halign == HAlign.Default) halign = HAlign.Left;
				if (valign == VAlign.Default) valign = VAlign.Middle;

				TextPlacement tp = provider.GetTextPlacement( this );
				bool usePlacement = provider.UseTextPlacement( this );
				bool rotateText = provider.RotateText( this );

                if ( vertical && this.TranslateAlignments )
                {
                    DrawUtility.VerticalTranslateTextPlacement( ref tp, rotateText );
                    DrawUtility.VerticalTranslateAlignment( ref halign, ref valign, rotateText );
                    DrawUtility.VerticalTranslateAlignment( ref textHAlign, ref textVAlign, rotateText );
                }

				if (img != null)
				{
					ImageUIElementBase imageElement = this.ImageElement;

					this.ImageElement.Shadowed = provider.ShadowImage( this );
					this.ImageElement.ReserveShadowSpace = provider.ReserveShadowSpace( this );

					Size inSize = img.Size;
					Size outSize = provider.GetScaledImageSize( this );

					switch( provider.ScaleImage( this ) )
					{
						case ScaleImage.Never:
							imageElement.Scaled = false;
							break;
						case ScaleImage.Always:
							imageElement.Scaled = true;
							break;
						case ScaleImage.OnlyWhenNeeded:
							if (outSize.Width < inSize.Width || 
								outSize.Height < inSize.Height)
								imageElement.Scaled = true;
							else
								imageElement.Scaled = false;
							break;
					}

					// if the image will be scaled, use the scaled size 
					// to determine the image size
					if (imageElement.Scaled)
						inSize = outSize;

					// The shadow drawing can go outside of the image's bounds
					// so we may need to reserve additional room for it.
					if (this.ImageElement.ReserveShadowSpace)
					{
						inSize.Width += 2;
						inSize.Height += 2;
					}

					if (inSize.Width > 0 && inSize.Height > 0)
					{
						// adjust the halign/valign values if the tp
						// indicates the text and image are to be in
						// separate but adjacent areas
						//
						if (usePlacement)
						{
							switch( tp )
							{
								case TextPlacement.RightOfImage:
									halign = HAlign.Left;
									break;
								case TextPlacement.BelowImage:
									valign = VAlign.Top;
									break;
								case TextPlacement.LeftOfImage:
									halign = HAlign.Right;
									break;
								case TextPlacement.AboveImage:
									valign = VAlign.Bottom;
									break;
							}
						}

						// get the padding for the image
						Size imgPadding = provider.GetImagePadding( this );

						// inflate the image size by the padding
						Size destImgSize	= inSize;
						destImgSize.Height += imgPadding.Height * 2;
						destImgSize.Width  += imgPadding.Width * 2;

						// position the image
						Rectangle imgRect		= new Rectangle( rect.Location, destImgSize );
					
						DrawUtility.AdjustHAlign( halign, ref imgRect, rect );
						DrawUtility.AdjustVAlign( valign, ref imgRect, rect );
				
						// give the provider an opportunity to position the picture - AdjustImageDisplayRect
						// communicates a direct request to reposition the image. The provider needs
						// to understand when it's being invoked in such a way or his values may be
						// overridden
						//
						if (!imageElement.IsRenderingAreaLargerThanImage)
							provider.AdjustImageDisplayRect( this, ref imgRect );

						
						// position it inside the padding
						Rectangle imgRectInsidePadding = imgRect;
						imgRectInsidePadding.Inflate( -imgPadding.Width, -imgPadding.Height );
						imageElement.Rect = imgRectInsidePadding;

						// add the image element first so it is behind
						this.ChildElements.Add(imageElement);

						if (usePlacement)
						{
							switch( tp )
							{
								case TextPlacement.RightOfImage:
								case TextPlacement.Default:  // default to right of image
									rect.Width -= imgRect.Width;
									rect.X += imgRect.Width;
									break;

								case TextPlacement.BelowImage:
									rect.Height -= imgRect.Height;
									rect.Y += imgRect.Height;
									break;

								case TextPlacement.LeftOfImage:
									rect.Width -= imgRect.Width;
									break;

								case TextPlacement.AboveImage:
									rect.Height -= imgRect.Height;
									break;

							}
						}
						else if (valign != VAlign.Middle || halign != HAlign.Center)
						{
							if (halign == HAlign.Center)
							{
								switch(valign)
								{
									case VAlign.Top:
										rect.Height -= imgRect.Height;
										rect.Y += imgRect.Height;
										break;
									case VAlign.Middle:
										break;
									case VAlign.Bottom:
										rect.Height -= imgRect.Height;
										break;
								}
							}
							else
							{
								switch( halign )
								{
									case HAlign.Left:
										rect.Width -= imgRect.Width;
										rect.X += imgRect.Width;
										break;
									case HAlign.Center:
										break;
									case HAlign.Right:
										rect.Width -= imgRect.Width;
										break;
								}
							}
						}
					}
				}

				if (rect.Width <= 0 || rect.Height <= 0)
					return;

				this.TextElement.Rect = rect;
				this.TextElement.Rotated = rotateText;

				this.ChildElements.Add( this.TextElement );
            }
                #endregion PositionChildElements

				#region WantsDrawNotifications

			/// <summary>
			/// Indicates if the element wants notifications when child elements are being drawn
			/// </summary>
			protected virtual bool WantsDrawNotifications
			{
				get
				{
					return false;
				}
			}
				#endregion  //WantsDrawNotifications
 
            #endregion Protected Methods
			#region Public Methods
 
				#region CalculateTextSize

			/// <summary>
			/// Called to measure the size of the associated text
			/// </summary>
			/// <param name="text">The text being measured</param>
			/// <param name="hotkey">The hotkeyprefix setting</param>
			/// <param name="vertical">Whether the text will be vertical</param>
			/// <param name="control">The control in which the text will be displayed - used for measurement reources capabilities.</param>
			/// <param name="appearance">The resolved appearance information</param>
			/// <returns>The area size needed to draw the text.</returns>
			public static Size CalculateTextSize(	string text,
				HotkeyPrefix hotkey,
				bool vertical,
				System.Windows.Forms.Control control,
				ref AppearanceData appearance )
			{
				return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, control, ref appearance, Size.Empty );
			}

			// Overload that takes the size being used to layout the text
			//
			/// <exclude/>
			public static Size CalculateTextSize(	string text,
				HotkeyPrefix hotkey,
				bool vertical,
				System.Windows.Forms.Control control,
				ref AppearanceData appearance,
				Size layoutArea )
			{
				return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, control, ref appearance, false, layoutArea );
			}

			// Overload that takes the size being used to layout the text
			//
			/// <exclude/>
			public static Size CalculateTextSize( string text,
				HotkeyPrefix hotkey,
				bool vertical,
				System.Windows.Forms.Control control,
				ref AppearanceData appearance,
				bool wrapText,
				Size layoutArea )
			{
				return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, control, ref appearance, null, wrapText, layoutArea );
			}


			/// <summary>
			/// Called to measure the size of the associated text
			/// </summary>
			/// <param name="text">The text being measured</param>
			/// <param name="hotkey">The hotkeyprefix setting</param>
			/// <param name="vertical">Whether the text will be vertical</param>
			/// <param name="g">The graphics object - used for measurement reources capabilities.</param>
			/// <param name="appearance">The resolved appearance information</param>
			/// <param name="font">The font to use for the text - usually from the control in which the text will be displayed.</param>
			/// <param name="measureString">Optional delegate used to measure the text dimensions</param>
			/// <returns>The area size needed to draw the text.</returns>
			public static Size CalculateTextSize(	string text,
				HotkeyPrefix hotkey,
				bool vertical,
				System.Drawing.Graphics g, 
				System.Drawing.Font font, 
				ref AppearanceData appearance,
				MeasureStringDelegate measureString )
			{
				return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, g, font, ref appearance, measureString, Size.Empty );
			}

			// Overload that takes the size being used to layout the text
			//
			/// <summary>
			/// Called to measure the size of the associated text
			/// </summary>
			/// <param name="text">The text being measured</param>
			/// <param name="hotkey">The hotkeyprefix setting</param>
			/// <param name="vertical">Whether the text will be vertical</param>
			/// <param name="g">The graphics object - used for measurement reources capabilities.</param>
			/// <param name="appearance">The resolved appearance information</param>
			/// <param name="font">The font to use for the text - usually from the control in which the text will be displayed.</param>
			/// <param name="measureString">Optional delegate used to measure the text dimensions</param>
			/// <param name="layoutArea">The layout area being used to draw the text</param>
			/// <returns>The area size needed to draw the text.</returns>
			/// <exclude/>
			public static Size CalculateTextSize(	string text,
				HotkeyPrefix hotkey,
				bool vertical,
				System.Drawing.Graphics g, 
				System.Drawing.Font font, 
				ref AppearanceData appearance,
				MeasureStringDelegate measureString,
				Size layoutArea )
			{
				return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, g, font, ref appearance, measureString, false, layoutArea );
			}

			/// <summary>
			/// Called to measure the size of the associated text
			/// </summary>
			/// <param name="text">The text being measured</param>
			/// <param name="hotkey">The hotkeyprefix setting</param>
			/// <param name="vertical">Whether the text will be vertical</param>
			/// <param name="embeddableUIElementBase">The parent element object </param>
			/// <param name="appearance">The resolved appearance information</param>
			/// <param name="font">The font to use for the text - usually from the control in which the text will be displayed.</param>
			/// <param name="measureString">Optional delegate used to measure the text dimensions</param>
			/// <param name="wrapText">True if the text will be wrapped</param>
			/// <returns>The area size needed to draw the text.</returns>
			public static Size CalculateTextSize( string text,
				HotkeyPrefix hotkey,
				bool vertical,
				EmbeddableUIElementBase embeddableUIElementBase, 
				System.Drawing.Font font, 
				ref AppearanceData appearance,
				MeasureStringDelegate measureString,
				bool wrapText )
			{
				System.Drawing.Graphics g = embeddableUIElementBase.Owner.GetCachedGraphics( embeddableUIElementBase.OwnerContext );

				Size size;

				try
				{
					if ( measureString == null )
						measureString = Infragistics.Win.ImageAndTextUIElement.MeasureStringCallback.CreateDelegate( embeddableUIElementBase.Owner, embeddableUIElementBase.OwnerContext );

					size = ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, g, font, ref appearance, measureString, wrapText );
				}
				finally
				{
					embeddableUIElementBase.Owner.ReleaseCachedGraphics( g );
				}

				return size;
			}

			/// <summary>
			/// Called to measure the size of the associated text
			/// </summary>
			/// <param name="text">The text being measured</param>
			/// <param name="hotkey">The hotkeyprefix setting</param>
			/// <param name="vertical">Whether the text will be vertical</param>
			/// <param name="g">The graphics object - used for measurement reources capabilities.</param>
			/// <param name="appearance">The resolved appearance information</param>
			/// <param name="font">The font to use for the text - usually from the control in which the text will be displayed.</param>
			/// <param name="measureString">Optional delegate used to measure the text dimensions</param>
			/// <param name="wrapText">True if the text will be wrapped</param>
			/// <returns>The area size needed to draw the text.</returns>
			public static Size CalculateTextSize(	string text,
				HotkeyPrefix hotkey,
				bool vertical,
				System.Drawing.Graphics g, 
				System.Drawing.Font font, 
				ref AppearanceData appearance,
				MeasureStringDelegate measureString,
				bool wrapText )
			{
				return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, g, font, ref appearance, measureString, wrapText, Size.Empty );
			}


			// Overload that takes the size being used to layout the text
			//
			/// <summary>
			/// Called to measure the size of the associated text
			/// </summary>
			/// <param name="text">The text being measured</param>
			/// <param name="hotkey">The hotkeyprefix setting</param>
			/// <param name="vertical">Whether the text will be vertical</param>
			/// <param name="g">The graphics object - used for measurement reources capabilities.</param>
			/// <param name="appearance">The resolved appearance information</param>
			/// <param name="font">The font to use for the text - usually from the control in which the text will be displayed.</param>
			/// <param name="measureString">Optional delegate used to measure the text dimensions</param>
			/// <param name="wrapText">True if the text will be wrapped</param>
			/// <param name="layoutArea">The layout area in which the text is being drawn</param>
			/// <returns>The area size needed to draw the text.</returns>
			/// <exclude/>
			public static Size CalculateTextSize(	string text,
				HotkeyPrefix hotkey,
				bool vertical,
				System.Drawing.Graphics g, 
				System.Drawing.Font font, 
				ref AppearanceData appearance,
				MeasureStringDelegate measureString,
				bool wrapText,
				Size layoutArea)
			{
				return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, g, font, ref appearance, measureString, wrapText, GdiDrawStringFlags.None, layoutArea );
			}

			internal static Size CalculateTextSize(	string text,
				HotkeyPrefix hotkey,
				bool vertical,
				System.Drawing.Graphics g, 
				System.Drawing.Font font, 
				ref AppearanceData appearance,
				MeasureStringDelegate measureString,
				bool wrapText,
				GdiDrawStringFlags drawStringFlags )
			{
				return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, g, font, ref appearance, measureString, wrapText, drawStringFlags, Size.Empty );
			}

			internal static Size CalculateTextSize(	string text,
				HotkeyPrefix hotkey,
				bool vertical,
				System.Drawing.Graphics g, 
				System.Drawing.Font font, 
				ref AppearanceData appearance,
				MeasureStringDelegate measureString,
				bool wrapText,
				GdiDrawStringFlags drawStringFlags,
				Size layoutArea )
			{
				StringFormat fmt = null;
				Font newFont				= null;
				Size resultSize				= Size.Empty;

				// If we don't have a delegate and the text is empty then we can skip the calculations.
				//
				bool hasText = text != null && text.Length > 0;

				if ( !hasText && measureString == null )
					return Size.Empty;

				if ( g == null || font == null )
					return Size.Empty;

				try
				{
					// handle the font metrics
					newFont = appearance.CreateFont( font );

					if (newFont != null)
						font = newFont; 

					// get the stringformat object
					fmt = new StringFormat();

					if (!wrapText)
						fmt.FormatFlags |= StringFormatFlags.NoWrap;

					// if we are vertical, add that to the flags
					if ( vertical )
						fmt.FormatFlags = fmt.FormatFlags | StringFormatFlags.DirectionVertical;

					// stash the hotkeyprefix setting.					
					fmt.HotkeyPrefix = hotkey;

					if (measureString != null)
					{
						resultSize = measureString( g, font, fmt, text );
					}
					else
						resultSize = Size.Ceiling( DrawUtility.MeasureString( g, text, font, layoutArea, fmt, drawStringFlags ) );
				}
				finally
				{
					if ( newFont != null )
						newFont.Dispose();

					if ( fmt != null )
						fmt.Dispose();

				}
				return resultSize;
			}


			/// <summary>
			/// Called to measure the size of the associated text
			/// </summary>
			/// <param name="text">The text being measured</param>
			/// <param name="hotkey">The hotkeyprefix setting</param>
			/// <param name="vertical">Whether the text will be vertical</param>
			/// <param name="control">The control in which the text will be displayed - used for measurement reources capabilities.</param>
			/// <param name="appearance">The resolved appearance information</param>
			/// <param name="measureString">Optional delegate used to measure the text dimensions</param>
			/// <returns>The area size needed to draw the text.</returns>
			public static Size CalculateTextSize(	string text,
				HotkeyPrefix hotkey,
				bool vertical,
				System.Windows.Forms.Control control,
				ref AppearanceData appearance,
				MeasureStringDelegate measureString )
			{
				return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, control, ref appearance, measureString, false );
			}

			/// <summary>
			/// Called to measure the size of the associated text
			/// </summary>
			/// <param name="text">The text being measured</param>
			/// <param name="hotkey">The hotkeyprefix setting</param>
			/// <param name="vertical">Whether the text will be vertical</param>
			/// <param name="control">The control in which the text will be displayed - used for measurement reources capabilities.</param>
			/// <param name="appearance">The resolved appearance information</param>
			/// <param name="measureString">Optional delegate used to measure the text dimensions</param>
			/// <param name="wrapText">True if the text will be wrapped.</param>
			/// <returns>The area size needed to draw the text.</returns>
			public static Size CalculateTextSize(	string text,
				HotkeyPrefix hotkey,
				bool vertical,
				System.Windows.Forms.Control control,
				ref AppearanceData appearance,
				MeasureStringDelegate measureString,
				bool wrapText )
			{
				return ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, control, ref appearance, measureString, wrapText, Size.Empty );
			}

			/// <summary>
			/// Called to measure the size of the associated text
			/// </summary>
			/// <param name="text">The text being measured</param>
			/// <param name="hotkey">The hotkeyprefix setting</param>
			/// <param name="vertical">Whether the text will be vertical</param>
			/// <param name="control">The control in which the text will be displayed - used for measurement reources capabilities.</param>
			/// <param name="appearance">The resolved appearance information</param>
			/// <param name="measureString">Optional delegate used to measure the text dimensions</param>
			/// <param name="wrapText">True if the text will be wrapped.</param>
			/// <param name="layoutArea">The layout area in which the text is being drawn</param>
			/// <returns>The area size needed to draw the text.</returns>
			public static Size CalculateTextSize( string text,
				HotkeyPrefix hotkey,
				bool vertical,
				System.Windows.Forms.Control control,
				ref AppearanceData appearance,
				MeasureStringDelegate measureString,
				bool wrapText,
				Size layoutArea )
			{
				Size size;

				Graphics g = null;
				System.Drawing.Font font = control.Font;

				try
				{
					g = DrawUtility.GetCachedGraphics( control );

					if (g == null)
						return Size.Empty;

					if (measureString == null)
						measureString = Infragistics.Win.ImageAndTextUIElement.MeasureStringCallback.CreateDelegate( control, layoutArea );

					size = ImageAndTextUIElement.CalculateTextSize( text, hotkey, vertical, g, font, ref appearance, measureString, wrapText, layoutArea );
				}
				finally
				{
					if (g != null)
						DrawUtility.ReleaseCachedGraphics( g );
				}

				return size;
			}

				#endregion CalculateTextSize

				#region CalculateImageSize
			
			/// <summary>
			/// Calculates the size of the image element being drawn.
			/// </summary>
			/// <param name="img">The image being measured</param>
			/// <param name="scaleimage">Indicates if the image should be scaled for the retrieval of the size.</param>
			/// <param name="scaledImageSize">The requested scaled size</param>
			/// <param name="reserveShadowSpace">Indicates if additional room should be preserved if the image is to be shadowed</param>
			/// <returns>The size of the image when drawn.</returns>
			public static Size CalculateImageSize(	Image img,
				ScaleImage scaleimage,
				Size scaledImageSize,
				bool reserveShadowSpace )
			{
				Size size = Size.Empty;

				if (img == null)
					return size;
					
				size = img.Size;

				bool shouldScale = false;

				switch( scaleimage )
				{
					case ScaleImage.Never:
						// leave the shouldScale = false
						break;
					case ScaleImage.Always:
						shouldScale = true;
						break;
					case ScaleImage.OnlyWhenNeeded:
						if (scaledImageSize.Width < size.Width || scaledImageSize.Height < size.Height)
							shouldScale = true;
						// otherwise leave the shouldScale = false
						break;
				}

				// if the image will be scaled, use the scaled size 
				// to determine the image size
				if (shouldScale)
					size = scaledImageSize;

				// The shadow drawing can go outside of the image's bounds
				// so we may need to reserve additional room for it.
				if (reserveShadowSpace)
				{
					size.Width += 1;
					size.Height += 1;
				}

				return size;
			}

				#endregion CalculateImageSize

				#region CalculateImageAndTextSize

			/// <summary>
			/// Calculates the size needed to draw the image and text using the caller specified properties.
			/// </summary>
			/// <param name="imgSize">The size returned from the <see cref="CalculateImageSize"/> call.</param>
			/// <param name="textSize">The size returned from the <see cref="CalculateTextSize(string,HotkeyPrefix,bool,System.Windows.Forms.Control,ref AppearanceData)"/> call.</param>
			/// <param name="imagePadding">Padding around the image element.</param>
			/// <param name="textPadding">Padding around the text element.</param>
			/// <param name="padding">Padding around the text and image as a block.</param>
			/// <param name="vertical">Indicates whether the image and text are to be drawn vertically.</param>
			/// <param name="borderStyle">Specifies if a border is to be provided around the specified styles.</param>
			/// <param name="borderSides">Indicates which borders (left, right, top, bottom) should be drawn.</param>
			/// <param name="textPlacement">Indicates where the text is being placed relative to the image.</param>
			/// <returns>The size of the image and text element.</returns>
			public static Size CalculateImageAndTextSize(	Size imgSize,
				Size textSize,
				Size imagePadding,
				Size textPadding,
				Size padding,
				bool vertical,
				UIElementBorderStyle borderStyle,
				Border3DSide borderSides,
				TextPlacement textPlacement )
			{
				UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths( borderStyle, borderSides );
				
				return InternalCalculateImageAndTextSize(imgSize, textSize, imagePadding, textPadding, padding, textPlacement, vertical, borders, false);
			}

			/// <summary>
			/// Calculates the size needed to draw the image and text using the caller specified properties.
			/// </summary>
			/// <param name="imgSize">The size returned from the <see cref="CalculateImageSize"/> call.</param>
			/// <param name="textSize">The size returned from the <see cref="CalculateTextSize(string,HotkeyPrefix,bool,System.Windows.Forms.Control,ref AppearanceData)"/> call.</param>
			/// <param name="imagePadding">Padding around the image element.</param>
			/// <param name="textPadding">Padding around the text element.</param>
			/// <param name="padding">Padding around the text and image as a block.</param>
			/// <param name="vertical">Indicates whether the image and text are to be drawn vertically.</param>
			/// <param name="borderStyle">Specifies if a border is to be provided around the specified styles.</param>
			/// <param name="borderSides">Indicates which borders (left, right, top, bottom) should be drawn.</param>
			/// <param name="imageAlignment">Indicates how the image should be positioned in conjunction with the text.</param>
			/// <returns>The size of the image and text element.</returns>
			public static Size CalculateImageAndTextSize(	Size imgSize,
				Size textSize,
				Size imagePadding,
				Size textPadding,
				Size padding,
				bool vertical,
				UIElementBorderStyle borderStyle,
				Border3DSide borderSides,
				ContentAlignment imageAlignment )
			{
				UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths( borderStyle, borderSides );

				TextPlacement textPlacement;

				switch( imageAlignment )
				{
					case ContentAlignment.TopLeft:
						textPlacement = TextPlacement.RightOfImage;
						break;

					case ContentAlignment.TopCenter:
						textPlacement = TextPlacement.BelowImage;
						break;

					case ContentAlignment.TopRight:
						textPlacement = TextPlacement.LeftOfImage;
						break;

					case ContentAlignment.MiddleLeft:
						textPlacement = TextPlacement.RightOfImage;
						break;

					case ContentAlignment.MiddleCenter:
						textPlacement = TextPlacement.Default;
						break;

					case ContentAlignment.MiddleRight:
						textPlacement = TextPlacement.LeftOfImage;
						break;

					case ContentAlignment.BottomLeft:
						textPlacement = TextPlacement.RightOfImage;
						break;

					case ContentAlignment.BottomCenter:
						textPlacement = TextPlacement.AboveImage;
						break;

					case ContentAlignment.BottomRight:
						textPlacement = TextPlacement.LeftOfImage;
						break;

					default:
						Debug.Fail( "Unexpected align value - " + imageAlignment );
						textPlacement = TextPlacement.Default;
						break;
				}

				// if no text placement was requested - regardless of valign - the text will be
				// in the middle so we need to overlap
				return InternalCalculateImageAndTextSize(imgSize, textSize, imagePadding, textPadding, padding, textPlacement, vertical, borders, textPlacement == TextPlacement.Default);
			}

			/// <summary>
			/// Calculates the size needed to draw the image and text using the caller specified properties.
			/// </summary>
			/// <param name="imgSize">The size returned from the <see cref="CalculateImageSize"/> call.</param>
			/// <param name="textSize">The size returned from the <see cref="CalculateTextSize(string,HotkeyPrefix,bool,System.Windows.Forms.Control,ref AppearanceData)"/> call.</param>
			/// <param name="imagePadding">Padding around the image element.</param>
			/// <param name="textPadding">Padding around the text element.</param>
			/// <param name="padding">Padding around the text and image as a block.</param>
			/// <param name="vertical">Indicates whether the image and text are to be drawn vertically.</param>
			/// <param name="buttonStyle">The button style that will draw the button frame.</param>
			/// <param name="buttonType">The type of button being sized (push, option, or checkbox) which will determine the style of button frame.</param>
			/// <param name="borderSides">Indicates which borders (left, right, top, bottom) should be drawn.</param>
			/// <param name="imageAlignment">Indicates how the image should be positioned in conjunction with the text.</param>
			/// <returns>The size of the image and text element.</returns>
			public static Size CalculateButtonImageAndTextSize(	Size imgSize,
				Size textSize,
				Size imagePadding,
				Size textPadding,
				Size padding,
				bool vertical,
				UIElementButtonStyle buttonStyle,
				UIElementButtonType buttonType, 
				Border3DSide borderSides,
				ContentAlignment imageAlignment )
			{
				if (textSize.Width > 0 && textSize.Height > 0)
				{
					Size offset = DrawCache.GetButtonTextOffset( UIElementButtonState.Normal, buttonStyle, buttonType, true);
					textSize.Width += offset.Width;
					textSize.Height += offset.Height;
				}

				if (imgSize.Width > 0 && imgSize.Height > 0)
				{
					Size offset = DrawCache.GetButtonImageOffset( UIElementButtonState.Normal, buttonStyle, buttonType, true);
					imgSize.Width += offset.Width;
					imgSize.Height += offset.Height;
				}

				// calculate the border widths (including checking the border sides)
				UIElementBorderWidths borders = DrawUtility.CalculateButtonBorderWidths( 
					buttonStyle,
					UIElementButtonState.Normal,
					borderSides,
					null,
					true);
				
				TextPlacement textPlacement;

				switch( imageAlignment )
				{
					case ContentAlignment.TopLeft:
						textPlacement = TextPlacement.RightOfImage;
						break;

					case ContentAlignment.TopCenter:
						textPlacement = TextPlacement.BelowImage;
						break;

					case ContentAlignment.TopRight:
						textPlacement = TextPlacement.LeftOfImage;
						break;

					case ContentAlignment.MiddleLeft:
						textPlacement = TextPlacement.RightOfImage;
						break;

					case ContentAlignment.MiddleCenter:
						textPlacement = TextPlacement.Default;
						break;

					case ContentAlignment.MiddleRight:
						textPlacement = TextPlacement.LeftOfImage;
						break;

					case ContentAlignment.BottomLeft:
						textPlacement = TextPlacement.RightOfImage;
						break;

					case ContentAlignment.BottomCenter:
						textPlacement = TextPlacement.AboveImage;
						break;

					case ContentAlignment.BottomRight:
						textPlacement = TextPlacement.LeftOfImage;
						break;

					default:
						Debug.Fail( "Unexpected align value - " + imageAlignment );
						textPlacement = TextPlacement.Default;
						break;
				}

				// if no text placement was requested - regardless of valign - the text will be
				// in the middle so we need to overlap
				return InternalCalculateImageAndTextSize(imgSize, textSize, imagePadding, textPadding, padding, textPlacement, vertical, borders, textPlacement == TextPlacement.Default);
			}

			/// <summary>
			/// Calculates the size needed to draw the image and text using the caller specified properties.
			/// </summary>
			/// <param name="imgSize">The size returned from the <see cref="CalculateImageSize"/> call.</param>
			/// <param name="textSize">The size returned from the <see cref="CalculateTextSize(string,HotkeyPrefix,bool,System.Windows.Forms.Control,ref AppearanceData)"/> call.</param>
			/// <param name="imagePadding">Padding around the image element.</param>
			/// <param name="textPadding">Padding around the text element.</param>
			/// <param name="padding">Padding around the text and image as a block.</param>
			/// <param name="vertical">Indicates whether the image and text are to be drawn vertically.</param>
			/// <param name="buttonStyle">The button style that will draw the button frame.</param>
			/// <param name="buttonType">The type of button being sized (push, option, or checkbox) which will determine the style of button frame.</param>
			/// <param name="borderSides">Indicates which borders (left, right, top, bottom) should be drawn.</param>
			/// <param name="textPlacement">Indicates where the text is being placed relative to the image.</param>
			/// <returns>The size of the image and text element.</returns>
			public static Size CalculateButtonImageAndTextSize(	Size imgSize,
				Size textSize,
				Size imagePadding,
				Size textPadding,
				Size padding,
				bool vertical,
				UIElementButtonStyle buttonStyle,
				UIElementButtonType buttonType, 
				Border3DSide borderSides,
				TextPlacement textPlacement )
			{
				if (textSize.Width > 0 && textSize.Height > 0)
				{
					Size offset = DrawCache.GetButtonTextOffset( UIElementButtonState.Normal, buttonStyle, buttonType, true);
					textSize.Width += offset.Width;
					textSize.Height += offset.Height;
				}

				if (imgSize.Width > 0 && imgSize.Height > 0)
				{
					Size offset = DrawCache.GetButtonImageOffset( UIElementButtonState.Normal, buttonStyle, buttonType, true);
					imgSize.Width += offset.Width;
					imgSize.Height += offset.Height;
				}

				// calculate the border widths (including checking the border sides)
				UIElementBorderWidths borders = DrawUtility.CalculateButtonBorderWidths( 
					buttonStyle,
					UIElementButtonState.Normal,
					borderSides,
					null,
					true);
				
				return InternalCalculateImageAndTextSize(
					imgSize,
					textSize,
					imagePadding,
					textPadding,
					padding,
					textPlacement,
					vertical,
					borders,
					false);
			}

			private static Size InternalCalculateImageAndTextSize(	Size imgSize,
																	Size textSize,
																	Size imagePadding,
																	Size textPadding,
																	Size padding,
																	TextPlacement textPlacement,
																	bool vertical,
																	UIElementBorderWidths borders,
																	bool overlap )
			{
				// calculate the size of the area
				Size size = Size.Empty;

				if (vertical)
					DrawUtility.VerticalTranslateTextPlacement( ref textPlacement, false );

				if (!imgSize.IsEmpty && !imagePadding.IsEmpty)
				{
					if (imgSize.Width > 0 && imgSize.Height > 0)
					{
						// get the padded image size
						imgSize.Width += (imagePadding.Width * 2);
						imgSize.Height += (imagePadding.Height * 2);
					}
				}

				if (!textSize.IsEmpty && !textPadding.IsEmpty)
				{
					if (textSize.Width > 0 && textSize.Height > 0)
					{
						// get the padded text size
						textSize.Width += (textPadding.Width * 2);
						textSize.Height += (textPadding.Height * 2);
					}
				}

				if (overlap)
				{
					// this could be required for something like a 3D
					// button using overlapping text and image
					size.Width = Math.Max( textSize.Width, imgSize.Width );
					size.Height = Math.Max( imgSize.Height, textSize.Height );
				}
				else
				{
					switch( textPlacement )
					{
						case TextPlacement.AboveImage:
						case TextPlacement.BelowImage:
							size.Width += Math.Max( textSize.Width, imgSize.Width );
							size.Height += (textSize.Height + imgSize.Height);
							break;
						case TextPlacement.LeftOfImage:
						case TextPlacement.Default:
						case TextPlacement.RightOfImage:
							size.Height += Math.Max( textSize.Height, imgSize.Height );
							size.Width += (textSize.Width + imgSize.Width);
							break;
					}
				}

				size.Width += borders.Left + borders.Right;
				size.Height += borders.Top + borders.Bottom;

				if (!padding.IsEmpty)
				{
					size.Width += (padding.Width * 2);
					size.Height += (padding.Height * 2);
				}

				return size;
			}

				#endregion CalculateImageAndTextSize

            #endregion Public Methods
        #endregion Methods
    }
}
