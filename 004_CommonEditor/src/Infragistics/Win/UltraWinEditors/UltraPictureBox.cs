namespace Infragistics.Win.UltraWinEditors 
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Shared;
    using Infragistics.Win.AppStyling.Runtime;
    using Infragistics.Win.AppStyling;

	/// <summary>
	/// UltraPictureBox
	/// </summary>
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[ToolboxBitmap( typeof( Infragistics.Win.UltraWinEditors.UltraTextEditor ), "ToolboxBitmaps.CLR2.UltraPictureBox.bmp")]
	[Designer("Infragistics.Win.UltraWinEditors.UltraPictureBoxDesigner, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.ComponentModel.Design.IDesigner ))]
	[DefaultBindingProperty("Image")]
	[DefaultProperty("Image")]
	[LocalizedDescription("LD_UltraPictureBox")]
	[UltraLicense("UltraPictureBox")]
    public class UltraPictureBox : Infragistics.Win.UltraControlBase, IProvidesEmbeddableEditor, IUltraLicensedComponent
    {
        /// <summary>
        /// Constructor for UltraPictureBox
        /// </summary>
        public UltraPictureBox( )
        {
            try 
			{
				this.license = LicenseManager.Validate(typeof(UltraPictureBox), this) as UltraLicense;
			}
			catch(System.IO.FileNotFoundException)
			{
			}

			// Set Selectable to false because UltraPictureBox should not take focus.
			// Set tab stop to false as well.
			// 
			this.TabStop = false;
			this.SetStyle( ControlStyles.Selectable, false );

			this.SetStyle(ControlStyles.ResizeRedraw, true);

			this.SetStyle( ControlStyles.OptimizedDoubleBuffer, false );
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.UserPaint,true );

			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}
        #region Private Members

		static readonly Size UninitializedSize = new Size( -1, -1 );

		// The editor used by the control itself.
		// 
        private EmbeddableImageRenderer imageRenderer = null;

		// The editor that is served to external users. Two editors are created so
		// that they don't end up sharing the same owner state.
		// 
		private EmbeddableImageRenderer imageRendererExternal = null;

        private bool drawBorderShadow = false;
        private Color borderShadowColor = Color.Empty;
        private byte borderShadowDepth = 5;
        private bool maintainAspectRatio = true;
        private ScaleImage scaleImage = ScaleImage.OnlyWhenNeeded;		

		private UltraPictureBoxEmbeddableEditorOwner editorOwner = null;

		private object image = null;

		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;

		private UltraPictureBoxControlUIElement controlElement = null;

        private Size preferredSize = UninitializedSize;

        private Size nonAutoSize = UninitializedSize;

		private Infragistics.Win.AppearanceHolder appearanceHolder = null;
		private Color imageTransparentColor = Color.Empty;
		private Size padding = Size.Empty;

		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;

		private bool autoSize = false;

		private Image defaultImage = null;

		private UltraLicense license;

        #endregion Private Members

        #region Private Properties

		/// <summary>
		/// Gets the editor that does the actual drawing.
		/// </summary>
        protected internal EmbeddableImageRenderer ImageRenderer
		{
			get 
			{
				if ( null == this.imageRenderer )
				{
					this.imageRenderer = new EmbeddableImageRenderer( this.EditorOwner );

					this.InitializeEditor( this.imageRenderer );
				}

				return this.imageRenderer;
			}
		}
        
        /// <summary>
        /// Indicates whether the local image renderer of UltraPictureBox has been created.
        /// </summary>
        protected bool HasImageRenderer
        {
            get
            {
                return ( null != this.imageRenderer  );
            }
        }

		/// <summary>
		/// The editor that is served to external apps
		/// </summary>
        protected internal EmbeddableImageRenderer ImageRendererExternal
		{
			get 
			{
				if ( null == this.imageRendererExternal )
				{
					this.imageRendererExternal = new EmbeddableImageRenderer( this.EditorOwner );

					this.InitializeEditor( this.imageRendererExternal );
				}

				return this.imageRendererExternal;
			}
		}
        
        /// <summary>
        /// The external Image renderer of UltraPictureBox 
        /// </summary>
        protected bool HasImageRendererExternal
        {
            get
            {
                return ( null != this.imageRendererExternal  );
            }
        }

		
		/// <summary>
		/// Returns the editor owner that implements the EmbeddableEditorOwnerBase
		/// for UltraPictureBox.
		/// </summary>
        protected internal virtual UltraPictureBoxEmbeddableEditorOwner EditorOwner
		{
			get
			{
				if ( editorOwner == null )
					editorOwner = new UltraPictureBoxEmbeddableEditorOwner( this );

				return editorOwner;
			}
		}

		/// <summary>
		/// Overridden. Returns the ControlUIElement.
		/// </summary>
        protected override ControlUIElementBase ControlUIElement 
		{ 
			get 
			{
				if ( this.controlElement == null )
					this.controlElement = new UltraPictureBoxControlUIElement( this );

				return this.controlElement; 
			} 
		}

		/// <summary>
		/// Overridden. Returns the default size of the control.
		/// </summary>
        protected override Size DefaultSize 
		{ 
			get
			{ 
				return new Size( 100, 50 ); 
			}
		}

		/// <summary>
		/// SubObject prop change event handler.
		/// </summary>
        protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
				{
					this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChange );
				}

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion Private Properties

		#region Image

		/// <summary>
		/// Indicates whether the associated Image object has been set.
		/// </summary>
		[LocalizedDescription("LD_UltraPictureBox_P_Image")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( null )]
		[Bindable( true )]		
		[Editor( "System.Drawing.Design.ImageEditor, System.Drawing.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof( System.Drawing.Design.UITypeEditor ) )]
        public Object Image
        {
            get
            {
                return this.image;
            }
            set
            {
                if ( value == this.image )
                    return;

                this.image = value;

				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( UltraPictureBoxPropertyIds.Image );

				this.OnImageChanged( EventArgs.Empty );
            }
        }

		internal object ImageResolved
		{
			get
			{
				if ( null == this.Image )
					return this.DefaultImage;

				return this.Image;
			}
		}

		#endregion //Image
        
		#region DrawBorderShadow

		/// <summary>
		/// Indicates whether we will draw a border shadow around the Image.  Default is False.
		/// </summary>
		[LocalizedDescription("LD_UltraPictureBox_P_DrawBorderShadow")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( false )]
        public bool DrawBorderShadow
        {
            get
            {
                return this.drawBorderShadow;
            }
            set
            {
                if ( value == this.drawBorderShadow )
                    return;

                this.drawBorderShadow = value;

                if ( this.HasImageRenderer )
                    this.ImageRenderer.DrawBorderShadow = value;

                if ( this.HasImageRendererExternal )
                    this.ImageRendererExternal.DrawBorderShadow = value;

				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( UltraPictureBoxPropertyIds.DrawBorderShadow );
            }
        } 

        #endregion // DrawBorderShadow
        
		#region BorderShadowColor

		/// <summary>
		/// The color used for the Border shadow.
		/// </summary>
		[LocalizedDescription("LD_UltraPictureBox_P_BorderShadowColor")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( typeof( Color ), null )]
		public Color BorderShadowColor
        {
            get
            {
                return this.borderShadowColor;
            }
            set
            {
                if ( value == this.borderShadowColor )
                    return;

                this.borderShadowColor = value;

                if ( this.HasImageRenderer )
                    this.ImageRenderer.BorderShadowColor = value;

                if ( this.HasImageRendererExternal )
                    this.ImageRendererExternal.BorderShadowColor = value;

				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( UltraPictureBoxPropertyIds.BorderShadowColor );
            }
        } 

        #endregion // BorderShadowColor

		#region BorderShadowDepth
        
		/// <summary>
        /// Controls where many pixels away from the image (on each side) the the shadow should be drawn.
		/// </summary>
		[LocalizedDescription("LD_UltraPictureBox_P_BorderShadowDepth")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( (byte)5 )]
        public byte BorderShadowDepth
        {
            get
            {
                return this.borderShadowDepth;
            }
            set
            {
                if ( value == this.borderShadowDepth )
                    return;

                this.borderShadowDepth = value;

                if ( this.HasImageRenderer )
                    this.ImageRenderer.BorderShadowDepth = value;

                if ( this.HasImageRendererExternal )
                    this.ImageRendererExternal.BorderShadowDepth = value;

				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( UltraPictureBoxPropertyIds.BorderShadowDepth );
            }
        } 

        #endregion // BorderShadowDepth
        
		#region MaintainAspectRatio

		/// <summary>
		/// Specifies whether we should maintain the aspect ratio of the image. Default is True.
		/// </summary>
		[LocalizedDescription("LD_UltraPictureBox_P_MaintainAspectRatio")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( true )]
		public bool MaintainAspectRatio
        {
            get
            {
                return this.maintainAspectRatio;
            }
            set
            {
                if ( value == this.maintainAspectRatio )
                    return;


                this.maintainAspectRatio = value;

                if ( this.HasImageRenderer )
                    this.ImageRenderer.MaintainAspectRatio = value;

                if ( this.HasImageRendererExternal )
                    this.ImageRendererExternal.MaintainAspectRatio = value;

				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( UltraPictureBoxPropertyIds.MaintainAspectRatio );
            }
        } 

        #endregion // MaintainAspectRatio
        
		#region ScaleImage

		/// <summary>
		/// Specifies whether and how to scale the image. Default is <b>ScaleImage.OnlyWhenNeeded</b>.
		/// </summary>
		[LocalizedDescription("LD_UltraPictureBox_P_ScaleImage")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(ScaleImage.OnlyWhenNeeded)]
        public ScaleImage ScaleImage
        {
            get
            {
                return this.scaleImage;
            }
            set
            {
                if ( this.scaleImage == value )
                    return;

                if ( ! Enum.IsDefined( typeof( ScaleImage ), value ) )
                    throw new InvalidEnumArgumentException( "ScaleImage", (int)value, typeof( ScaleImage ) ) ;

                this.scaleImage = value;

                if ( this.HasImageRenderer )
                    this.ImageRenderer.ScaleImage = value;

                if ( this.HasImageRendererExternal )
                    this.ImageRendererExternal.ScaleImage = value;

				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( UltraPictureBoxPropertyIds.ScaleImage );
            }
        }
        
        #endregion // ScaleImage
        
		#region BorderStyle

		/// <summary>
		/// Specifies the border style for UltraPictureBox control.
		/// </summary>
		[LocalizedDescription("LD_UltraPictureBox_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( UIElementBorderStyle.Default )]
		public UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}

			set
			{
				if ( this.borderStyle == value )
					return;

				if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
					throw new InvalidEnumArgumentException( "BorderStyle", (int)value, typeof( UIElementBorderStyle ) );

				this.borderStyle = value;

				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( UltraPictureBoxPropertyIds.BorderStyle );
			}
		}

		/// <summary>
		/// Returns the effective border style.
		/// </summary>
		/// <seealso cref="BorderStyle"/>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				return StyleUtils.GetResolvedBorderStyle( this, StyleUtils.GetMainRole( this ), this.borderStyle, UIElementBorderStyle.None );
			}
		}

        #endregion // BorderStyle
        
		#region Appearance

		/// <summary>
		/// Properties that control the appearance of the control.
		/// </summary>
		[LocalizedDescription("LD_UltraPictureBox_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.appearanceHolder || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder( );
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;

					this.NotifyPropChange( UltraPictureBoxPropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Determines if the Control has an Appearance object.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
				return this.appearanceHolder != null && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if Appearance property needs to be persisted. This method is used at design time by the
		/// Microsoft Forms Designer to determine whether or not to persist the Appearance property. 
		/// </summary>
		/// <returns>True, if Appearance property needs to be persisted.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAppearance( )
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the Appearance back to default by releasing the Appearance object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance( )
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset( );
				this.NotifyPropChange( UltraPictureBoxPropertyIds.Appearance );
			}
		}

        #endregion // Appearance

        #region AutoSize

		/// <summary>
		/// Specifies whether the control is automatically resized to display its contents.
		/// </summary>
		[LocalizedDescription("LD_UltraPictureBox_P_AutoSize")]
		[LocalizedCategory("LC_Behavior")]
		[ Browsable( true ), DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[DefaultValue( false )]
		public override bool AutoSize
		{
			get
			{
				return this.autoSize;
			}
			set
			{
				if ( value == this.autoSize )
					return;

				this.autoSize = value;

				// This is set to ensure normal scaling.
				//
				this.SetStyle( ControlStyles.FixedHeight, value );
				this.SetStyle( ControlStyles.FixedWidth, value );

				if ( value )
					this.nonAutoSize = this.Size;
				else if ( this.nonAutoSize.Width >= 0 && this.nonAutoSize.Height >= 0 )
					this.Size = this.nonAutoSize;

				this.NotifyPropChange( UltraPictureBoxPropertyIds.AutoSize );
			}
		}

        #endregion // AutoSize

        #region ImageTransparentColor

        /// <summary>
        /// Gets or sets the color value to consider as transparent in the image. Only colors that are in the image can be used.
        /// </summary>
        [LocalizedDescription("LD_UltraTextEditor_P_ImageTransparentColor")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(typeof(System.Drawing.Color), "")]
		public Color ImageTransparentColor
        {
            get
            {
                return this.imageTransparentColor;
            }

            set
            {
                if (this.imageTransparentColor == value)
                    return;

				StyleUtils.DirtyCachedPropertyVals(this);

                this.imageTransparentColor = value;

				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( UltraPictureBoxPropertyIds.ImageTransparentColor );
            }
        }

        #endregion // ImageTransparentColor

        #region Padding

        /// <summary>
        /// Gets or sets the amount of space between the contents of the control and its outside edges, specified in pixels.
        /// </summary>
        [LocalizedDescription("LD_UltraPictureBox_P_Padding")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(typeof(System.Drawing.Size), "0,0")]
        public Size Padding
        {
            get
            {
                return this.padding;
            }
            set
            {
                if (this.padding == value)
                    return;

				StyleUtils.DirtyCachedPropertyVals(this);

                this.padding = value;

				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( UltraPictureBoxPropertyIds.Padding );
            }
        }

        #endregion // Padding

        #region DefaultImage

        /// <summary>
		/// Gets or sets the image that is displayed if the image is no set.
        /// </summary>
        [LocalizedDescription("LD_UltraPictureBox_P_DefaultImage")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(null)]
        public Image DefaultImage
        {
            get
            {
                return this.defaultImage;
            }
            set
            {
                if (this.defaultImage == value)
                    return;

                this.defaultImage = value;

                if ( this.HasImageRenderer )
                    this.ImageRenderer.DefaultImage = value;

                if ( this.HasImageRendererExternal )
                    this.ImageRendererExternal.DefaultImage = value;

				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( UltraPictureBoxPropertyIds.DefaultImage );
            }
        }

        #endregion // DefaultImage

        #region Overridden Properties
        #region BackgroundImage

		/// <summary>
		/// 
		/// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> Image embedded within UltraPictureBox cannot have its background color changed.</para>
		/// </remarks>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
		public override Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
			}
		}

		#endregion // BackgroundImage

		#region Font

		/// <summary>
		/// 
		/// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> Image embedded within UltraPictureBox cannot have its font changed.</para>
		/// </remarks>
		[System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}

		#endregion // Font

		#region ForeColor

		/// <summary>
		/// 
		/// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> Image embedded within UltraPictureBox cannot have its foreground color changed.</para>
		/// </remarks>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.Browsable(false)]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}

		#endregion // ForeColor

		#region TabStop

		/// <summary>
		/// 
		/// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> UltraPictureBox does not take focus. Therefore, setting this property does not have any impact on UltraPictureBox control.</para>
		/// </remarks>
		[DefaultValue( false )]
		public bool TabStop 
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
			}
		}

		#endregion // TabStop

		#region DefaultImeMode

		/// <summary>
		/// 
		/// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> UltraPictureBox does not take focus. Therefore, setting this property does not have any impact on UltraPictureBox control.</para>
		/// </remarks>
		protected override ImeMode DefaultImeMode 
		{
			get
			{
				return ImeMode.Disable;
			}
		}

		#endregion // DefaultImeMode

		#region ImeMode

		/// <summary>
		/// 
		/// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> UltraPictureBox does not take focus. Therefore, setting this property does not have any impact on UltraPictureBox control.</para>
		/// </remarks>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public ImeMode ImeMode 
		{
			get
			{
				return base.ImeMode;
			}
			set
			{
				base.ImeMode = value;
			}
		}

		#endregion // ImeMode

		#region Text

		/// <summary>
		/// 
		/// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> UltraPictureBox does not support text to be displayed on it. Setting this property will not have any affect.</para>
		/// </remarks>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override string Text 
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}

		#endregion // Text
        #endregion Overridden Properties

        #region Private/Internal Properties

        internal Color ImageTransparentColorResolved
        {
            get
            {
                object cachedValue;
                if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ImageTransparentColor, out cachedValue ) )
                    cachedValue = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.ImageTransparentColor,
                        this.ImageTransparentColor, Color.Empty, Color.Empty );

                return (Color)cachedValue;
            }
        }
         
        #endregion // Private/Internal Properties

        #region Private/Internal Methods

		#region OnSubObjectPropChange

		/// <summary>
		/// Called when a sub property changes on a sub object such as a appearance.
		/// </summary>
		/// <param name="propChangeInfo"></param>
        protected virtual void OnSubObjectPropChange( PropChangeInfo propChangeInfo )
		{
			if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
			{
				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( UltraPictureBoxPropertyIds.Appearance, propChangeInfo );
			}
		}

		#endregion // OnSubObjectPropChange

		#region Dispose

		/// <summary>
		/// Overridden. Disposes off the editors.
		/// </summary>
		/// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( null != this.appearanceHolder )
				{
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearanceHolder = null;
				}

				// Dispose off the editors because they may have bitmaps cached.
				//
                if ( null != this.imageRenderer )
                {
                    this.imageRenderer.Dispose( );
                    this.imageRenderer = null;
                }

				if ( null != this.imageRendererExternal )
				{
					this.imageRendererExternal.Dispose( );
					this.imageRendererExternal = null;
				}
			}

			base.Dispose( disposing );
		}

		#endregion // Dispose
        #region InitializeEditor

		private void InitializeEditor( EmbeddableImageRenderer editor )
        {
            editor.DrawBorderShadow     = this.drawBorderShadow;
            editor.BorderShadowColor    = this.borderShadowColor;
            editor.BorderShadowDepth    = this.borderShadowDepth;
            editor.MaintainAspectRatio  = this.maintainAspectRatio;
            editor.ScaleImage           = this.scaleImage;
			editor.DefaultImage			= this.defaultImage;

			editor.RenderGrayScaleDisabledImages = false;
        } 

        #endregion // InitializeEditor
        #region SetBoundsCore

		/// <summary>
		/// Called when size changes
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="specified"></param>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected override void SetBoundsCore( int x, int y, int width, int height, BoundsSpecified specified )
		{
			base.SetBoundsCore( x, y, width, height, specified );
		}

		#endregion // SetBoundsCore
        #region CalculatePreferredSize

		private Size CalculatePreferredSize( )
		{
			return this.ImageRenderer.GetSize( this.EditorOwner, this, false, true, true );
		}

        #endregion // CalculatePreferredSize
        #region DirtyPreferredSize

		private void DirtyPreferredSize( )
		{
			this.preferredSize = UninitializedSize;

			if ( ! this.Created )
				return;

			if ( this.AutoSize )
				this.ApplyAutoSize( );
		}

        #endregion // DirtyPreferredSize

        #region ApplyAutoSize

		private void ApplyAutoSize( )
		{
			if ( null == this.Image || this.Image is System.DBNull )
            {
                if( null == this.DefaultImage )
				 return;
			}

			// Use PreferredSize property so that the picture box control
			// respects the MinimumSize and MaximumSize.
			// 
			this.Size = this.PreferredSize;
		}

        #endregion // ApplyAutoSize
	
        #region OnCreateControl

		/// <summary>
		/// Called when control is created.
		/// </summary>
        protected override void OnCreateControl()
        {
			base.OnCreateControl();

			if ( this.AutoSize )
				this.ApplyAutoSize( );
        }

        #endregion // OnCreateControl

		#region OnPropertyChanged

		/// <summary>
		/// Called when a property changes.
		/// </summary>
		/// <param name="e"></param>
        protected override void OnPropertyChanged( Infragistics.Win.PropertyChangedEventArgs e )
		{
			PropChangeInfo propChangeInfo = e.ChangeInfo;

			// Handle changes to properties that can change the preferred size.
			//
			if ( propChangeInfo.PropId is UltraPictureBoxPropertyIds )
			{
				switch ( (UltraPictureBoxPropertyIds)propChangeInfo.PropId )
				{
					case UltraPictureBoxPropertyIds.Image:
					case UltraPictureBoxPropertyIds.DrawBorderShadow:
					case UltraPictureBoxPropertyIds.BorderStyle:
					case UltraPictureBoxPropertyIds.BorderShadowDepth:
					case UltraPictureBoxPropertyIds.AutoSize:
					case UltraPictureBoxPropertyIds.Padding:
					case UltraPictureBoxPropertyIds.DefaultImage:
						this.DirtyPreferredSize( );
						break;
				}
			}
			else if ( propChangeInfo.PropId is UltraControlPropIds )
			{
				switch ( (UltraControlPropIds)propChangeInfo.PropId )
				{
					case UltraControlPropIds.Font:
						this.DirtyPreferredSize( );
						break;
				}
			}
			
			base.OnPropertyChanged( e );
		}

		#endregion // OnPropertyChanged

		#region ImageChanged

		/// <summary>
		/// ImageChanged event
		/// </summary>
		[LocalizedDescription("LD_UltraPictureBoxControlAccessibleObject_P_ImageChanged")]
		[LocalizedCategory("LC_Property Changed")]
		public event EventHandler ImageChanged
		{
			add { base.Events.AddHandler( UltraPictureBox.EVENT_IMAGECHANGED, value ); }
			remove { base.Events.RemoveHandler( UltraPictureBox.EVENT_IMAGECHANGED, value ); }
		}

		static readonly object EVENT_IMAGECHANGED = new Object( );

		/// <summary>
		/// Raises ImageChanged event
		/// </summary>
		/// <param name="e"></param>
        protected virtual void OnImageChanged( EventArgs e )
		{
			EventHandler eventHandler = (EventHandler)this.Events[EVENT_IMAGECHANGED];
			if ( eventHandler != null )
				eventHandler( this, e );
		}
		#endregion // ImageChanged

        #region OnAccessibilityNotifyClients

		// Notifications are sent from the control itself, not from the image renderer.
		// This method is used to forward OnAccessibilityNotifyClients calls made to
		// the image renderer's owner to the owner's control.
		//
		/// <summary>
		/// Method for editor to forward notifications to the control. When image renderer
		/// calls OnAccessibilityNotifyClients on its owner, the owner should forward
		/// the call to this method which will forward the call to the control.
		/// </summary>
		/// <param name="eventId"></param>
        protected internal virtual void OnEditorAccessibleEventOccurred( System.Windows.Forms.AccessibleEvents eventId )
		{
			if ( !this.IsHandleCreated )
				return;

			switch ( eventId )
			{
				case System.Windows.Forms.AccessibleEvents.Reorder:
				case System.Windows.Forms.AccessibleEvents.ValueChange:
					this.AccessibilityNotifyClients( eventId, 0 );
					break;
			}
		}
		#endregion // OnAccessibilityNotifyClients

		#region GetPreferredSize

		/// <summary>
		/// Override of GetPreferredSize. Calculates the preferred size.
		/// </summary>
		/// <param name="proposedSize"></param>
		/// <returns></returns>
        public override Size GetPreferredSize( Size proposedSize )
        {
			if ( this.preferredSize == UninitializedSize )
				this.preferredSize = this.CalculatePreferredSize( );

			return this.preferredSize;
        }

        #endregion // GetPreferredSize

		#endregion Private/Internal Methods

		#region Base Class Overrides

		#region CreateComponentRole

		/// <summary>
		/// Returns a component role instance for this widget.
		/// </summary>
		/// <returns></returns>
		protected override AppStyling.ComponentRole CreateComponentRole( )
		{
			return new WinEditorsControlRole( this, StyleUtils.ComponentType.UltraPictureBox );
		}

		#endregion // CreateComponentRole

		#region IProvidesEmbeddableEditor Members

		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			// Use the external image renderer for serving externally.
			//
			get { return this.ImageRendererExternal; }
		}

		#endregion

		#region About

		/// <summary>
		/// For internal use only. 
		/// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> This property exists to support licensing. It is not meant to be used.</para>
		/// </remarks>
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never ) ]
		[LocalizedDescription( "LD_UltraProgressBar_P_About" ) ]
		[LocalizedCategory( "LC_Design" ) ]
		[Editor( typeof( Infragistics.Shared.AboutDialogEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[System.ComponentModel.ParenthesizePropertyName( true )]
		[System.ComponentModel.DesignOnly( true )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public object About
		{
			get
			{	
				return null;
			}
		}

		#endregion // About

		#region IUltraLicensedComponent Members

		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return license;
			}
		}

		#endregion

		#region Hidden Base Properties
		#region Enter

        /// <summary>
		/// 
		/// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> UltraPictureBox does not take focus. Therefore, this event will never be fired. 
        /// This event is hidden from the editor.</para>
		/// </remarks>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public new event EventHandler Enter
		{
			add
			{
				base.Enter += value;
			}
			remove
			{
				base.Enter -= value;
			}
		}

		#endregion // Enter

		#region Leave

		/// <summary>
		/// 
		/// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> UltraPictureBox does not take focus. Therefore, this event will never be fired. 
        /// This event is hidden from the editor.</para>
		/// </remarks>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public new event EventHandler Leave
		{
			add
			{
				base.Leave += value;
			}
			remove
			{
				base.Leave -= value;
			}
		}

		#endregion // Leave

		#region KeyDown
		
		/// <summary>
		/// 
		/// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> UltraPictureBox does not take focus. Therefore, this event will never be fired. 
        /// This event is hidden from the editor.</para>
		/// </remarks>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public new event KeyEventHandler KeyDown
		{
			add
			{
				base.KeyDown += value;
			}
			remove
			{
				base.KeyDown -= value;
			}
		}

		#endregion // KeyDown

		#region KeyUp

		/// <summary>
		/// 
		/// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> UltraPictureBox does not take focus. Therefore, this event will never be fired. 
        /// This event is hidden from the editor.</para>
		/// </remarks>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public new event KeyEventHandler KeyUp
		{
			add
			{
				base.KeyUp += value;
			}
			remove
			{
				base.KeyUp -= value;
			}
		}

		#endregion // KeyUp

		#region KeyPress

		/// <summary>
		/// 
		/// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> UltraPictureBox does not take focus. Therefore, this event will never be fired. 
        /// This event is hidden from the editor.</para>
		/// </remarks>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public new event KeyPressEventHandler KeyPress
		{
			add
			{
				base.KeyPress += value;
			}
			remove
			{
				base.KeyPress -= value;
			}
		}

		#endregion KeyPress
		#endregion Hidden Base Properties

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates the accessibility object for this instance.
		/// </summary>
		/// <returns></returns>
		protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance( )
		{
			return new UltraPictureBoxControlAccessibleObject( this );
		}
		#endregion // CreateAccessibilityInstance

		#region DataFilter

        /// <summary>
        /// A filter that can change the value of specified editors depending on the editor's value.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property specifies an object that implements the <see cref="Infragistics.Win.IEditorDataFilter"/> interface. 
        /// The object's <b>Filter</b> method is invoked everytime the editor's value changes. The method
        /// allows you to change the editor's prompt, it's value, input mask, etc. This follows the functional model of translate/sink where
        /// the translate method makes changes to value of the editor in the translate method (which has to implemented by object that implements
        /// the IEditorDataFilter interface specified as the <b>DataFilter</b>) and then the editor then calls the sink method on the same
        /// object which allows one to change the pormpt, etc.</p>
        /// </remarks>
		[LocalizedDescription( "LD_UltraEditorControl_P_DataFilter" ) ]
		[DefaultValue( null ) ]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public IEditorDataFilter DataFilter
        {
            get
            {
                return this.ImageRenderer.DataFilter;
            }
            set
            {
                this.ImageRenderer.DataFilter = value;
                this.ImageRendererExternal.DataFilter = value;
            }
        }

		#endregion // DataFilter

		#endregion Base Class Overrides

		#region class UltraPictureBoxEmbeddableEditorOwner

		/// <summary>
		/// This class implements the EmbeddableEditorOwnerBase for UltraPictureBox.
		/// UltraPictureBox passes an instance of this class to the image editors
		/// it creates. The members forward requests to the UltraPictureBox control.
		/// </summary>
        protected internal class UltraPictureBoxEmbeddableEditorOwner : Infragistics.Win.EmbeddableEditorOwnerBase
		{		
			#region Private Variables

			private UltraPictureBox control = null;

			#endregion // Private Variables

			#region Constructor

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="pictureBox"></param>
            public UltraPictureBoxEmbeddableEditorOwner( UltraPictureBox pictureBox )
			{
				this.control = pictureBox;
			}

			#endregion // Constructor

			#region Control

			/// <summary>
			/// Returns the picture box control
			/// </summary>
			public UltraPictureBox Control
			{
				get { return this.control; }
			}
			#endregion // Control

			#region DesignMode

            /// <summary>
            /// Returns whether we are in design mode (ie. the designer is active).
            /// </summary>
			public override bool DesignMode
			{ 
				get
				{ 
					return this.control.DesignMode;
				} 
			}

			#endregion // DesignMode

			#region GetEditor

			/// <summary>
			/// Returns the editor associated with this owner
			/// </summary>
			/// <param name="ownerContext">An additional data that identifies the context (like the item associated) where this function is being called from. Can be null.</param>
			public override EmbeddableEditorBase GetEditor( object ownerContext )
			{
				// Use the ImageRenderer property since the property creates one on demand.
				//
				return this.control.ImageRenderer;
			}

			#endregion // GetEditor

			#region GetValue

			/// <summary>
			/// This function is called by the editor that queries its owner for the current value it displays. The value
			/// can be obtained based on the context which may be passed as the parameter. If null is passed then the 
			/// default value should be returned.
			/// </summary>
			/// <param name="ownerContext">An additional data that identifies the context (like the item associated) where this function is being called from. Can be null.</param>
			public override object GetValue( object ownerContext )
			{
				return this.control.ImageResolved;
			}

			#endregion // GetValue

			#region ResolveAppearance

			/// <summary>
			/// Resolves and merges the appearance of the item based on the item and 
			/// the area in the picture box.
			/// </summary>
			/// <param name="ownerContext">An additional data that identifies the context (like the item associated) where this function is being called from. Can be null.</param>
			/// <param name="appearance"></param>
			/// <param name="requestedProps"></param>
			/// <param name="area">Area based on which the appearance should be modified.</param>
			/// <param name="customArea">Custom areas like 'CharacterCountExceeded', can be used when area is set to custom.</param>
			/// <param name="hotTracking">True if we want to return the hot tracking font.</param>
			public override bool ResolveAppearance( 
				object	ownerContext, 
				ref AppearanceData appearance, 
				ref AppearancePropFlags   requestedProps, 
				EmbeddableEditorArea area, 
				bool hotTracking,
				string customArea )
			{
				if ( area == EmbeddableEditorArea.Default )
				{
					// Get the resolution order so we know which order to merge in.
					// 
					Infragistics.Win.AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this.control );
					
					Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetMainRole( this.control );

					// Handle hottracking appearance as well if the appearance is being resolved
					// for the hottracking state.
					//
					if ( ( order.UseStyleBefore || order.UseStyleAfter ) && null != role && StyleUtils.IsHottracking( this.control ) )
						role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked );

					if ( order.UseStyleBefore && null != role )
						role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
					
					if ( this.Control.HasAppearance && order.UseControlInfo )
						this.Control.Appearance.MergeData( ref appearance, ref requestedProps );

					if ( order.UseStyleAfter && null != role )
						role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
					
					// Center the image by default unless the alignment has already been set.
					//
					if ( 0 != ( AppearancePropFlags.ImageHAlign & requestedProps ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
					{
						appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
						requestedProps &= ~ AppearancePropFlags.ImageHAlign;
					}

					if ( 0 != ( AppearancePropFlags.ImageVAlign & requestedProps ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
					{
						appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
						requestedProps &= ~ AppearancePropFlags.ImageVAlign;
					}
				}

				return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
			}

			#endregion // ResolveAppearance

			#region GetEditorElement

			/// <summary>
			/// This method is called from an editor when it needs to obtain the u/i element created by its owner. This
			/// is typically called from the UpdatePaintAppearance( ) method of the editor when it updates the embedded
			/// element's u/i role and appearance.
			/// </summary>
			/// <param name="ownerContext">An additional data that identifies the context (like the item associated) where this function is being called from. Can be null.</param>
			public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
			{
				UIElement controlElement = ( (IUltraControlElement)this.control ).MainUIElement;

				if ( null == controlElement )
					return null;

				return controlElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
			}

			#endregion // GetEditorElement

			#region GetBorderStyle

			/// <summary>
			/// Gets the border style of the embeddable editor.
			/// </summary>
			/// <param name="ownerContext">An additional data that identifies the context (like the item associated) where this function is being called from. Can be null.</param>
			/// <param name="borderStyle">Border style to use.</param>
			/// <returns>True if the value was returned, false otherwise.</returns>
			public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
			{
				borderStyle = this.control.BorderStyleResolved;

				return true;
			}

			#endregion // GetBorderStyle
			
			#region GetPadding

            /// <summary>
            /// Called to get the amount of space between the contents of the control and its outside edges, specified in pixels
            /// </summary>
            /// <param name="ownerContext">An additional data that identifies the context (like the item associated) where this function is being called from. Can be null.</param>
            /// <param name="size">Padding size</param>
            /// <returns>The owner should return false if it doesn't want to take part in padding calculations.</returns>
            public override bool GetPadding( object ownerContext, out Size size )
            {
                size = this.control.Padding;

                return true;
            }

			#endregion // GetPadding

			#region GetImageTransparentColor

            /// <summary>
            /// Specifies the transparent color that takes part in image color resolution. 
            /// </summary>
            /// <param name="ownerContext">An additional data that identifies the context (like the item associated) where this function is being called from. Can be null.</param>
            /// <returns></returns>
            public override Color GetImageTransparentColor( object ownerContext )
            {
                return this.control.ImageTransparentColorResolved;
            }

			#endregion // GetImageTransparentColor

			#region GetControl

			/// <summary>
			/// Gets the control that this editor owner belongs to.
			/// </summary>
			/// <param name="ownerContext"></param>
			/// <returns></returns>
			public override System.Windows.Forms.Control GetControl( object ownerContext )
			{
				return this.control;
			}

			#endregion // GetControl

			#region AccessibilityNotifyClients

			/// <summary>
			/// Notifies the underlying control about the event.
			/// </summary>
			/// <param name="ownerContext">Context associated with the editor and the owner.</param>
			/// <param name="eventId">Event id</param>
			public override void AccessibilityNotifyClients( object ownerContext, System.Windows.Forms.AccessibleEvents eventId )
			{
				this.control.OnEditorAccessibleEventOccurred( eventId );
			}

			#endregion // AccessibilityNotifyClients

		}

		#endregion // class UltraPictureBoxEmbeddableEditorOwner	

		#region class UltraPictureBoxControlAccessibleObject

		/// <summary>
		/// Control accessible object.
		/// </summary>
        protected class UltraPictureBoxControlAccessibleObject : System.Windows.Forms.Control.ControlAccessibleObject
		{
			private System.Windows.Forms.AccessibleObject editor;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="ownerControl"></param>
            public UltraPictureBoxControlAccessibleObject( UltraPictureBox ownerControl ) : base( ownerControl )
			{
			}

			/// <summary>
			/// Role
			/// </summary>
			public override System.Windows.Forms.AccessibleRole Role
			{
				get
				{
					// Return correct role for the control.
					//
					if ( System.Windows.Forms.AccessibleRole.Default != this.Owner.AccessibleRole )
						return this.Owner.AccessibleRole;

					// If there is some role set for the child then return that role for the control.
					//
					if ( this.GetChildCount( ) > 0 )
						return this.GetChild( 0 ).Role;

					// Otherwise return the base control role.
					//
					return base.Role;
				}
			}


			/// <summary>
			/// Gets the child accessibility object at the specified index.
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			public override System.Windows.Forms.AccessibleObject GetChild( int index )
			{
				// Always only one child.
				//
				if ( 0 == index )
				{
					// Create an editor and return its accessibility object.
					//
					if ( null == this.editor )
						this.editor = ((UltraPictureBox)this.Owner).ImageRenderer.CreateAccessibilityInstance( this, ((UltraPictureBox)this.Owner).EditorOwner, this.Owner );

					return this.editor;
				}

				return base.GetChild( index );
			}

			/// <summary>
			/// Counts the child accessibility objects.
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount( )
			{
				return 1;
			}
		}

		#endregion // class UltraPictureBoxControlAccessibleObject
	}
}
