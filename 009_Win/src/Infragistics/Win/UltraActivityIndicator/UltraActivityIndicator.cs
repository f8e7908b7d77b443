#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;
using System.Windows.Forms;


#endregion
#region Infragistics Using Directives
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared.Serialization;
#endregion
namespace Infragistics.Win.UltraActivityIndicator
{
	/// <summary>
	/// A control which animates to indicate the app is performing a background task
	/// </summary>
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
[System.ComponentModel.Designer("Infragistics.Win.UltraActivityIndicator.UltraActivityIndicatorDesigner, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner) )]
	[Infragistics.Shared.LocalizedDescription("LD_UltraActivity")]
	[ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraActivityIndicator.bmp")]
	[UltraLicense("UltraActivityIndicator")]
	[DefaultProperty("AnimationEnabled")]
    public class UltraActivityIndicator : UltraControlBase, IUltraLicensedComponent
    {
		#region Constants
		// App-Styling property names (not related to resource strings).
		internal const string AppStyling_MarqueeMarkerWidth = "MarqueeMarkerWidth";
		internal const string AppStyling_ViewStyle = "ViewStyle";
		#endregion Constants

		#region Member Variables

        private bool                            animationEnabled;
        private UIElementBorderStyle            borderStyle;
        private ActivityIndicatorControlUIElement controlUIElement;
        private int                             animationSpeed = 100;
        private UltraLicense                    license;
        private MarqueeAnimationStyle           marqueeAnimationStyle;
        private AppearancesCollection           appearances;
        private AppearanceHolder                appearanceHolder;   
        private AppearanceHolder                marqueeFillAppearanceHolder;
        private int                             marqueeMarkerWidth;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
        private ActivityIndicatorViewStyle      viewStyle;
        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Create an instance of a new UltraActivityIndicator
        /// </summary>
		public UltraActivityIndicator()
		{
            try
            {
                 this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraActivityIndicator), this) as UltraLicense;
            }
            catch(System.IO.FileNotFoundException)
            {			
            }

            this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);            
            this.SetStyle(System.Windows.Forms.ControlStyles.ContainerControl, false);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, false);
        }

        #endregion Constructor

        #region Public and Protected Properties, Methods.
        #region ControlUIElement
        /// <summary>
		/// Returns a ref to the main ui element.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if (this.controlUIElement == null || this.controlUIElement.Disposed)
				{
                    this.controlUIElement = new ActivityIndicatorControlUIElement(this, this);
				}
				return this.controlUIElement;
			}
		}
        #endregion // ControlUIElement

        #region CreateComponentRole
        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
            return new ActivityIndicatorRole(this);
		}

		#endregion // CreateComponentRole

		#region DefaultResolvedUseOsThemes
		/// <summary>
		/// Override from base (Control class sets the default to false but Overrides cannot override IDE initialization)
		/// </summary>
		protected override DefaultableBoolean DefaultResolvedUseOsThemes
		{
			get{ return DefaultableBoolean.False; }
		}
		#endregion // DefaultResolvedUseOsThemes

		#region DefaultSize
		/// <summary>
		/// Returns the default size of the control
		/// </summary>
		protected override Size DefaultSize
		{
			get
			{
				return new Size(100, 23);
			}
		}
		#endregion // DefaultSize

		#region Dispose
		/// <summary>
		/// Called by the <see cref="Component.Dispose()"/> method for derived classes to perform
		/// cleanup of any unmanaged resources.
		/// </summary>
		/// <param name="disposing">If true is passed, the method has been called directly or indirectly by application code.
		/// If false is passed, then the method has been called by the runtime from inside the Finalize method of 
		/// this object instance</param>
		/// <seealso cref="Component.Dispose()"/>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.controlUIElement != null)
				{
					this.controlUIElement.Dispose();
					this.controlUIElement = null;
				}
                if (this.appearanceHolder != null)
                {
                    this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.appearanceHolder.Reset();
					this.appearanceHolder = null;
				}
                if (this.marqueeFillAppearanceHolder != null)
                {
                    this.marqueeFillAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.marqueeFillAppearanceHolder.Reset();
                    this.marqueeFillAppearanceHolder = null;
                }
                if (license != null)
                {
                    license.Dispose();
                    license = null;
                }
            }
			base.Dispose(disposing);
		}
		#endregion // Dispose

        #region OnPropertyChanged
        /// <summary>
        /// Updates the activity indicator info when a property changes.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            bool animationChanged = false;

            PropChangeInfo triggerInfo = e.ChangeInfo.FindTrigger( null );

			if ( null != triggerInfo && triggerInfo.PropId is AppearancePropIds )
				this.ControlUIElement.DirtyChildElements();

			else if ( null != triggerInfo )
            {
                if ( triggerInfo.PropId is ActivityIndicatorPropertyIds )
                {
                    ActivityIndicatorPropertyIds propId = (ActivityIndicatorPropertyIds)triggerInfo.PropId;

                    MarqueeActivityIndicatorInfo marqueeActivityIndicatorInfo = null;

                    switch ( propId )
                    {
                        case ActivityIndicatorPropertyIds.AnimationSpeed:
                            this.ActivityIndicatorInfo.AnimationSpeed = this.animationSpeed;
                            this.ActivityIndicatorInfo.Enabled = this.EnabledResolved;
                            animationChanged = true;
                            break;
                        case ActivityIndicatorPropertyIds.MarqueeAnimationStyle:
                            marqueeActivityIndicatorInfo = this.ActivityIndicatorInfo as MarqueeActivityIndicatorInfo;
                            if (marqueeActivityIndicatorInfo == null) break;
                            marqueeActivityIndicatorInfo.MarqueeAnimationStyle = this.marqueeAnimationStyle;
                            break;
                        case ActivityIndicatorPropertyIds.Appearances:
                            break;
                        case ActivityIndicatorPropertyIds.Appearance:
                            this.ActivityIndicatorInfo.Appearance = this.appearanceHolder.Appearance;
                            this.ControlUIElement.DirtyChildElements();
                            break;
                        case ActivityIndicatorPropertyIds.MarqueeFillAppearance:
                            marqueeActivityIndicatorInfo = this.ActivityIndicatorInfo as MarqueeActivityIndicatorInfo;
                            if (marqueeActivityIndicatorInfo != null)
                                marqueeActivityIndicatorInfo.MarqueeFillAppearance = this.marqueeFillAppearanceHolder.Appearance;
                            this.ControlUIElement.DirtyChildElements();
                            break;
                        case ActivityIndicatorPropertyIds.AnimationEnabled:
                            this.ActivityIndicatorInfo.Enabled = this.EnabledResolved;
                            animationChanged = true;
                            break;
                        case ActivityIndicatorPropertyIds.BorderStyle:
                            this.ActivityIndicatorInfo.BorderStyle = this.BorderStyle;
                            break;
                        case ActivityIndicatorPropertyIds.RightToLeft:
                            this.ActivityIndicatorInfo.RightToLeft = this.RightToLeft;
                            // Toggle drawings from Left to Right and back again
                            animationChanged = true;
                            break;
                        case ActivityIndicatorPropertyIds.ViewStyle:
                            this.ActivityIndicatorInfo.ViewStyle = this.ViewStyle;
                            break;
                        case ActivityIndicatorPropertyIds.MarqueeMarkerWidth:
                            marqueeActivityIndicatorInfo = this.ActivityIndicatorInfo as MarqueeActivityIndicatorInfo;
                            if (marqueeActivityIndicatorInfo == null) break;
                            marqueeActivityIndicatorInfo.MarqueeMarkerWidth = this.marqueeMarkerWidth;
                            break;
                    }
                }
                else if ( triggerInfo.PropId is UltraControlPropIds )
                {
                    UltraControlPropIds propId = (UltraControlPropIds)triggerInfo.PropId;
                    switch ( propId ) 
                    {
                        case UltraControlPropIds.UseOsThemes:
                            {
                                this.ActivityIndicatorInfo.UseOsThemes = this.UseOsThemes;
                                animationChanged = true;
                                break;
                            }                        
                    }
                }

                // When the animation is re-enabled while using themes, start the animation
                // on the themed primitive so that it is dirtied and drawn.
                // 
                if ( animationChanged && this.ActivityIndicatorInfo.IsUsingThemes )
                {
                    MarqueeActivityIndicatorInfo marqueeActivityIndicatorInfo = this.ActivityIndicatorInfo as MarqueeActivityIndicatorInfo;
                    if ( null != marqueeActivityIndicatorInfo )
                        marqueeActivityIndicatorInfo.ThemedOverlay.StartStopAnimation( this.AnimationEnabled );
                }
            }

            base.OnPropertyChanged(e);
        }

        #endregion
        #region OnRightToLeftChanged
        /// <summary>
		/// OnRightToLeftChanged
		/// </summary>
		protected override void OnRightToLeftChanged(System.EventArgs e)
		{
            base.OnRightToLeftChanged(e);

            this.NotifyPropChange(ActivityIndicatorPropertyIds.RightToLeft);
		}
		#endregion // OnRightToLeftChanged

        #region OnVisibleChanged
        /// <summary>
        /// OnVisibleChanged
        /// </summary>
        protected override void OnVisibleChanged(System.EventArgs e)
        {
            this.ActivityIndicatorInfo.Enabled = this.EnabledResolved;

            base.OnVisibleChanged(e);
        }
        #endregion // OnVisibleChanged

        #region RightToLeft
		/// <summary>
        /// Determines text flow direction and text alignment for the ActivityIndicator.
        /// </summary>
		public override System.Windows.Forms.RightToLeft RightToLeft
		{
			get { return base.RightToLeft; }
			set { base.RightToLeft = value; }
		}
        #endregion // RightToLeft

        #region Hidden base properties

        #region BackColor
        /// <summary>
		/// This property is not relevant for this class.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)] 
		public override System.Drawing.Color BackColor
		{
			get	{ return base.BackColor; }
			set	{ base.BackColor = value; }
		}
        #endregion // BackColor

        #region BackgroundImage
        /// <summary>
        /// This property is not relevant for this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)] 
        public override System.Drawing.Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }
        #endregion // BackgroundImage

        #region CausesValidation
        /// <summary>
        /// This property is not relevant for this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DefaultValue(false)]
        public new bool CausesValidation
        {
            get { return base.CausesValidation; }
            set { base.CausesValidation = value; }
        }
        #endregion // CausesValidation

        #region Enabled
        /// <summary>
        /// This property is not relevant for this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)] 
		public new bool Enabled
		{
			get	{ return base.Enabled; }
			set	{ base.Enabled = value; }
		}
        #endregion // Enabled

        #region ForeColor
        /// <summary>
		/// This property is not relevant for this class.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)] 
		public override System.Drawing.Color ForeColor
		{
			get	{ return base.ForeColor; }
			set	{ base.ForeColor = value; }
		}
        #endregion // ForeColor

        #region Font
        /// <summary>
		/// This property is not relevant for this class.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)] 
		public override Font Font
		{
			get	{ return base.Font; }
			set	{ base.Font = value; }
		}
        #endregion // Font

        #region ImeMode
        /// <summary>
        /// This property is not relevant for this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)] 
        public new ImeMode ImeMode
        {
            get { return base.ImeMode; }
            set { base.ImeMode = value; }
        }
        #endregion // ImeMode

        #region TabIndex
        /// <summary>
        /// This property is not relevant for this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new int TabIndex
        {
            get { return base.TabIndex; }
            set { base.TabIndex = value; }
        }
        #endregion // TabIndex

        #region TabStop
        /// <summary>
        /// This property is not relevant for this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DefaultValue(false)]
        public new bool TabStop
        {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }
        #endregion // TabStop

        #region Text
        /// <summary>
        /// This property is not relevant for this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)] 
        public new string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }
        #endregion // Text

        #region TextRenderingMode
        /// <summary>
        /// This property is not relevant for this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)] 
		public new TextRenderingMode TextRenderingMode
		{ 
			get { return base.TextRenderingMode; }
			set	{ base.TextRenderingMode = value; }
		}
        #endregion // TextRenderingMode

        #endregion // Hidden base properties

        #region Hidden base events

        #region BackgroundImageChanged
        /// <summary>
        /// This event is not relevant for this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new event System.EventHandler BackgroundImageChanged
        {
            add { base.BackgroundImageChanged += value; }
            remove { base.BackgroundImageChanged -= value; }
        }
        #endregion // BackgroundImageChanged

        #region BackgroundImageLayoutChanged
        /// <summary>
        /// This event is not relevant for this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new event System.EventHandler BackgroundImageLayoutChanged
        {
            add { base.BackgroundImageLayoutChanged += value; }
            remove { base.BackgroundImageLayoutChanged -= value; }
        }
        #endregion // BackgroundImageLayoutChanged

        #region Enter
        /// <summary>
        /// This event is not relevant for this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new event System.EventHandler Enter
        {
            add { base.Enter += value; }
            remove { base.Enter -= value; }
        }
        #endregion // Enter

        #region FontChanged
        /// <summary>
        /// This event is not relevant for this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new event System.EventHandler FontChanged
        {
            add { base.FontChanged += value; }
            remove { base.FontChanged -= value; }
        }
        #endregion // FontChanged

        #region ForeColorChanged
        /// <summary>
        /// This event is not relevant for this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new event System.EventHandler ForeColorChanged
        {
            add { base.ForeColorChanged += value; }
            remove { base.ForeColorChanged -= value; }
        }
        #endregion // ForeColorChanged

        #region ImeModeChanged
        /// <summary>
        /// This event is not relevant for this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new event System.EventHandler ImeModeChanged
        {
            add { base.ImeModeChanged += value; }
            remove { base.ImeModeChanged -= value; }
        }
        #endregion // ImeModeChanged

        #region KeyDown
        /// <summary>
        /// This event is not relevant for this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new event System.Windows.Forms.KeyEventHandler KeyDown
        {
            add { base.KeyDown += value; }
            remove { base.KeyDown -= value; }
        }
        #endregion // KeyDown

        #region KeyPress
        /// <summary>
        /// This event is not relevant for this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new event System.Windows.Forms.KeyPressEventHandler KeyPress
        {
            add { base.KeyPress += value; }
            remove { base.KeyPress -= value; }
        }
        #endregion // KeyPress

        #region KeyUp
        /// <summary>
        /// This event is not relevant for this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new event System.Windows.Forms.KeyEventHandler KeyUp
        {
            add { base.KeyUp += value; }
            remove { base.KeyUp -= value; }
        }
        #endregion // KeyUp

        #region Leave
        /// <summary>
        /// This event is not relevant for this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new event System.EventHandler Leave
        {
            add { base.Leave += value; }
            remove { base.Leave -= value; }
        }
        #endregion // Leave

        #region TabStopChanged
        /// <summary>
        /// This event is not relevant for this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new event System.EventHandler TabStopChanged
        {
            add { base.TabStopChanged += value; }
            remove { base.TabStopChanged -= value; }
        }
        #endregion // TabStopChanged

        #region TextChanged
        /// <summary>
        /// This event is not relevant for this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new event System.EventHandler TextChanged
        {
            add { base.TextChanged += value; }
            remove { base.TextChanged -= value; }
        }
        #endregion // TextChanged

        #endregion // Hidden base events

        #region AnimationEnabled
        /// <summary>
        /// Gets or sets whether the animation is enabled
        /// </summary>
        [Infragistics.Shared.LocalizedCategory("LC_Behavior")]
        [Infragistics.Shared.LocalizedDescription("LD_UltraActivityIndicator_P_AnimationEnabled")]
        public bool AnimationEnabled
        {
            get
            {
                return this.animationEnabled;
            }
            set
            {
                if (this.animationEnabled == value)
                    return;

                this.animationEnabled = value;

                this.NotifyPropChange(ActivityIndicatorPropertyIds.AnimationEnabled);
            }
        }

        #region ShouldSerializeAnimationEnabled

        /// <summary>
        /// Returns whether the property should be serialized
        /// </summary>        
        protected bool ShouldSerializeAnimationEnabled()
        {
            return this.AnimationEnabled;
        }
        #endregion // ShouldSerializeAnimationEnabled

        #region ResetAnimationEnabled

        /// <summary>
        /// Resets the AnimationEnabled property to its default value.
        /// </summary>
        public void ResetAnimationEnabled()
        {
            if (this.ShouldSerializeAnimationEnabled())
                this.AnimationEnabled = false;
        }
        #endregion
        #endregion

        #region AnimationSpeed

        /// <summary>
        /// Gets or sets the animation speed in milliseconds.
        /// </summary>
        [Infragistics.Shared.LocalizedDescription("LD_UltraActivityIndicator_P_AnimationSpeed")]
        [Infragistics.Shared.LocalizedCategory("LC_Behavior")]
        public int AnimationSpeed
        {
            get
            {
                return this.animationSpeed;
            }

            set
            {
                if (this.animationSpeed == value)
                    return;

                if (value < 0 || value > Int32.MaxValue)
                    throw new ArgumentOutOfRangeException(Shared.SR.GetString("LE_ArgumentOutOfRangeException_187"));

                this.animationSpeed = value;

                this.NotifyPropChange(ActivityIndicatorPropertyIds.AnimationSpeed);
            }
        }

		/// <summary>
		/// Indicates whether to persist the property value at designtime
		/// </summary>
		protected bool ShouldSerializeAnimationSpeed()
		{
            return this.animationSpeed != 100;
        }

		/// <summary>
		/// Resets the <see cref="AnimationSpeed"/> to its default value of 100
		/// </summary>
		public void ResetAnimationSpeed()
		{
			if ( this.ShouldSerializeAnimationSpeed() )
                this.AnimationSpeed = 100;
		}
        #endregion // AnimationSpeed

        #region Appearance
        /// <summary>
        /// Returns or sets the appearance object which controls the color,
        /// image and font attributes of the control
        /// </summary>
        [Infragistics.Shared.LocalizedDescription("LD_UltraActivityIndicator_P_Appearance")]
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.ActivityIndicatorInfo.Appearance = this.appearanceHolder.Appearance;
				}

				// Since we are supporting multiple appearances, make sure to set the appearance's
				// ParentAppearance to the control's Appearances collection.
				//
				this.appearanceHolder.Collection = this.appearances;

				return this.appearanceHolder.Appearance;
			}

			set
			{
				// Since we are supporting multiple appearances, always re-create the appeareances
				// object when the appearance's ParentAppearance being set to something other than
				// this.appearances so that it re-hooks the prop change events appropriately.
				//
				if ( this.appearanceHolder == null
					|| ! this.appearanceHolder.HasAppearance
					|| value != this.appearanceHolder.Appearance )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Collection = this.appearances;
					this.appearanceHolder.Appearance = value;

					this.ActivityIndicatorInfo.Appearance = value;

					this.NotifyPropChange( ActivityIndicatorPropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns true if appearance object has properties set on it.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasAppearance
		{
			get
			{
				return null != this.appearanceHolder
					? this.appearanceHolder.HasAppearance
					: false;
			}
		}
		
		/// <summary>
		/// Returns true if the Appearance needs to be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance to a newly constructed appearance.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset( );
                this.ActivityIndicatorInfo.Appearance = null;
				this.NotifyPropChange( ActivityIndicatorPropertyIds.Appearance );
			}
		}

        #endregion // Appearance

        #region Appearances
        /// <summary>
		/// Returns the appearance collection object which controls the color,
		/// image and font attributes of the control.
		/// </summary>
		[ Infragistics.Shared.LocalizedDescription("LD_UltraActivityIndicator_P_Appearances") ]
		[ Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]		
        public AppearancesCollection Appearances
		{
			get
			{
				if ( null == this.appearances )
				{
					this.appearances = new AppearancesCollection( (IImageListProvider)null );
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances;
			}
		}

        #region ShouldSerializeAppearances
        /// <summary>
        /// Returns true if the properties need serialization.
        /// </summary>
		protected bool ShouldSerializeAppearances( )
		{ 
			return null != this.appearances && this.appearances.Count > 0; 
		}
        #endregion // ShouldSerializeAppearances

        #region ResetAppearances
        /// <summary>
        /// Resets the Appearances to its default value.
        /// </summary>
		public virtual void ResetAppearances( ) 
		{ 
			if ( null != this.appearances )
			{
				this.appearances.Clear( ); 
				this.NotifyPropChange( ActivityIndicatorPropertyIds.Appearances );
			}
		}
        #endregion // ResetAppearances

        #endregion // Appearances

        #region BorderStyle
        /// <summary>
        /// Determines the border style to be used for drawing the control.
        /// </summary>
        [Infragistics.Shared.LocalizedDescription("LD_UltraActivityIndicator_P_BorderStyle")]
        [Infragistics.Shared.LocalizedCategory("LC_Appearance")]
        public UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.borderStyle;
            }

            set
            {
                if (this.borderStyle == value)
                    return;

                if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
                    throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(UIElementBorderStyle));
                
                this.borderStyle = value;
                
				// Clear the cached property values in the control role.
				//
				this.ComponentRole.ClearCachedPropertyValues( );

				// Dirty the child elements in case the we are using themed border in which
				// case we don't have a border element and instead the control ui element is
				// drawn manyally using themes. 
				// 
				this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange(ActivityIndicatorPropertyIds.BorderStyle);
            }
        }

		/// <summary>
		/// Indicates whether to persist the property value at designtime
		/// </summary>
		protected bool ShouldSerializeBorderStyle()
		{
			return this.BorderStyle != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets the BorderStyle to its default value.
		/// </summary>
		public void ResetBorderStyle()
		{
			if ( this.ShouldSerializeBorderStyle() )
				this.BorderStyle = UIElementBorderStyle.Default;
		}
        #endregion // BorderStyle

        #region MarqueeAnimationStyle
        /// <summary>
        /// Gets or sets the Marquee animation style.
        /// </summary>
        [Infragistics.Shared.LocalizedDescription("LD_UltraActivityIndicator_P_MarqueeAnimationStyle")]
        [Infragistics.Shared.LocalizedCategory("LC_Behavior")]
        public MarqueeAnimationStyle MarqueeAnimationStyle
        {
            get
            {
                return this.marqueeAnimationStyle;
            }

            set
            {
                if (this.marqueeAnimationStyle == value)
                    return;

                if (!Enum.IsDefined(typeof(MarqueeAnimationStyle), value))
                    throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(MarqueeAnimationStyle));

                this.marqueeAnimationStyle = value;

                this.NotifyPropChange(ActivityIndicatorPropertyIds.MarqueeAnimationStyle);
            }
        }

		/// <summary>
		/// Indicates whether to persist the property value at designtime
		/// </summary>
		protected bool ShouldSerializeMarqueeAnimationStyle()
		{
            return this.marqueeAnimationStyle != MarqueeAnimationStyle.Continuous;
        }

		/// <summary>
		/// Resets the <see cref="MarqueeAnimationStyle"/> to its default value of <see cref="MarqueeAnimationStyle.Continuous"/>
		/// </summary>
		public void ResetMarqueeAnimationStyle()
		{
			if ( this.ShouldSerializeMarqueeAnimationStyle() )
				this.MarqueeAnimationStyle = MarqueeAnimationStyle.Continuous;
		}
        #endregion // MarqueeAnimationStyle

        #region MarqueeFillAppearance
        /// <summary>
        /// Returns or sets the appearance object which controls the color,
        /// image and font attributes of the marquee.
        /// </summary>
        [Infragistics.Shared.LocalizedDescription("LD_UltraActivityIndicator_P_MarqueeFillAppearance")]
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		public AppearanceBase MarqueeFillAppearance
		{
			get
			{
				if ( this.marqueeFillAppearanceHolder == null )
				{
                    this.marqueeFillAppearanceHolder = new AppearanceHolder();
                    this.marqueeFillAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                    MarqueeActivityIndicatorInfo marqueeActivityIndicatorInfo = this.ActivityIndicatorInfo as MarqueeActivityIndicatorInfo;
                    if (marqueeActivityIndicatorInfo != null)
                        marqueeActivityIndicatorInfo.MarqueeFillAppearance = this.marqueeFillAppearanceHolder.Appearance;
				}

				// Since we are supporting multiple appearances, make sure to set the appearance's
				// ParentAppearance to the control's Appearances collection.
				//
				this.marqueeFillAppearanceHolder.Collection = this.appearances;

				return this.marqueeFillAppearanceHolder.Appearance;
			}

			set
			{
				// Since we are supporting multiple appearances, always re-create the appeareances
				// object when the appearance's ParentAppearance being set to something other than
				// this.appearances so that it re-hooks the prop change events appropriately.
				//
				if ( this.marqueeFillAppearanceHolder == null
                    || !this.marqueeFillAppearanceHolder.HasAppearance
                    || value != this.marqueeFillAppearanceHolder.Appearance)
				{
					if ( this.marqueeFillAppearanceHolder == null )
					{
                        this.marqueeFillAppearanceHolder = new AppearanceHolder();
                        this.marqueeFillAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

                    this.marqueeFillAppearanceHolder.Collection = this.appearances;
                    this.marqueeFillAppearanceHolder.Appearance = value;

                    MarqueeActivityIndicatorInfo marqueeActivityIndicatorInfo = this.ActivityIndicatorInfo as MarqueeActivityIndicatorInfo;
                    if (marqueeActivityIndicatorInfo != null)
                        marqueeActivityIndicatorInfo.MarqueeFillAppearance = value;

                    this.NotifyPropChange(ActivityIndicatorPropertyIds.MarqueeFillAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if appearance object has properties set on it.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasMarqueeFillAppearance
		{
			get
			{
				return null != this.marqueeFillAppearanceHolder
					? this.marqueeFillAppearanceHolder.HasAppearance
					: false;
			}
		}
		
		/// <summary>
		/// Returns true if the MarqueeFillAppearance needs to be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeMarqueeFillAppearance()
		{
			return this.HasMarqueeFillAppearance && this.marqueeFillAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the MarqueeFillAppearance to a newly constructed appearance.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMarqueeFillAppearance()
		{
			if ( this.HasMarqueeFillAppearance )
			{
				this.marqueeFillAppearanceHolder.Reset( );

                MarqueeActivityIndicatorInfo marqueeActivityIndicatorInfo = this.ActivityIndicatorInfo as MarqueeActivityIndicatorInfo;
                if (marqueeActivityIndicatorInfo != null)
                    marqueeActivityIndicatorInfo.MarqueeFillAppearance = null;

				this.NotifyPropChange(ActivityIndicatorPropertyIds.MarqueeFillAppearance);
			}
		}

        #endregion // MarqueeFillAppearance

        #region MarqueeMarkerWidth
        /// <summary>
        /// Gets or sets the marker width for the marquee element
        /// </summary>
        [Infragistics.Shared.LocalizedDescription("LD_UltraActivityIndicator_P_MarqueeMarkerWidth")]
        [Infragistics.Shared.LocalizedCategory("LC_Appearance")]
        public int MarqueeMarkerWidth
        {
            get
            {
                return this.marqueeMarkerWidth;
            }

            set
            {
                if (this.marqueeMarkerWidth == value)
                    return;

                if (value < 0)
                    throw new ArgumentOutOfRangeException(Shared.SR.GetString("LE_ArgumentOutOfRangeException_188"));

                this.marqueeMarkerWidth = value;

                this.ControlUIElement.DirtyChildElements();

                this.NotifyPropChange(ActivityIndicatorPropertyIds.MarqueeMarkerWidth);
            }
        }

		/// <summary>
		/// Indicates whether to persist the property value at designtime
		/// </summary>
		protected bool ShouldSerializeMarqueeMarkerWidth()
		{
            return this.marqueeMarkerWidth != 0;
        }

		/// <summary>
		/// Resets the <see cref="MarqueeMarkerWidth"/> to its default value of 0
		/// </summary>
		public void ResetMarqueeMarkerWidth()
		{
            if (this.ShouldSerializeMarqueeMarkerWidth())
                this.MarqueeMarkerWidth = 0;
		}
        #endregion // MarqueeMarkerWidth

        #region ViewStyle
        /// <summary>
        /// Controls the appearance of the activity indicator
        /// </summary>
        [Infragistics.Shared.LocalizedCategory("LC_Appearance")]
        [Infragistics.Shared.LocalizedDescription("LD_UltraActivityIndicator_P_ViewStyle")]
        public ActivityIndicatorViewStyle ViewStyle
        {
            get
            {
                return this.viewStyle;
            }

            set
            {
                if (this.viewStyle == value)
                    return;

                if (!Enum.IsDefined(typeof(ActivityIndicatorViewStyle), value))
                    throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(ActivityIndicatorViewStyle));

                this.viewStyle = value;
                this.ControlUIElement.DirtyChildElements();

                this.NotifyPropChange(ActivityIndicatorPropertyIds.ViewStyle);
            }
        }

		/// <summary>
		/// Indicates whether to persist the property value at designtime
		/// </summary>
		protected bool ShouldSerializeViewStyle()
		{
            return this.viewStyle != ActivityIndicatorViewStyle.Default;
        }

		/// <summary>
		/// Resets the ViewStyle to its default value of default
		/// </summary>
		public void ResetViewStyle()
		{
            if (this.ShouldSerializeViewStyle())
                this.ViewStyle = ActivityIndicatorViewStyle.Default;
		}
        #endregion // ViewStyle
        #endregion Public and Protected Properties, Methods.
        #region Internal Properties, Methods.
        #region ActivityIndicatorInfo
        internal ActivityIndicatorInfoBase ActivityIndicatorInfo
        {
            get { return this.ActivityIndicatorUIElement.ActivityIndicatorInfo; }
        }
        #endregion // ActivityIndicatorInfo
        #region ActivityIndicatorUIElement
        private ActivityIndicatorControlUIElement ActivityIndicatorUIElement
        {
            get { return this.ControlUIElement as ActivityIndicatorControlUIElement; }
        }
        #endregion // ActivityIndicatorUIElement
        #region EnabledResolved
        private bool EnabledResolved
        {
            get
            {
                // Animation should not be displayed in DesignMode
                if (this.DesignMode)
                    return false;

                // Animation should not be displayed when control isn't visible
                if (animationEnabled && Visible)
                    return this.animationSpeed != 0;

                return false;
            }
        }
        #endregion EnabledResolved
        #region SubObjectPropChangeHandler
		private SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChange );

				return this.subObjectPropChangeHandler;
			}
		}
		#endregion // SubObjectPropChangeHandler
        #endregion Internal Properties, Methods.

        #region Public Methods
        #region ResetAnimation
        /// <summary>
        /// This function resets the animation to its initial position
        /// </summary>
        public void ResetAnimation()
        {
            this.ActivityIndicatorInfo.ResetAnimation();
        }
        #endregion // ResetAnimation
        #region Start
        /// <summary>
		/// Starts the marquee animation
		/// </summary>
		public void Start()
		{
			this.Start(false);
		}

		/// <summary>
		/// Starts the marquee animation
		/// </summary>
		/// <param name="resetAnimation">If you wish to restart the animation from the beginning then pass true in this parameter.</param>
		public void Start(bool resetAnimation)
		{
			this.AnimationEnabled = true;

			if ( resetAnimation )
				this.ActivityIndicatorInfo.ResetAnimation();
		}
		#endregion // Start
        #region Stop
        /// <summary>
		/// Stops the marquee animation
		/// </summary>
		public void Stop()
		{
			this.Stop(false);
		}

		/// <summary>
		/// Stops the marquee animation
		/// </summary>
		/// <param name="resetAnimation">If you wish to restart the animation from the beginning then pass true in this parameter.</param>
		public void Stop( bool resetAnimation )
		{
			this.AnimationEnabled = false;

			if ( resetAnimation )
				this.ActivityIndicatorInfo.ResetAnimation();
		}
		#endregion // Stop
        #endregion // Public Methods
        #region Private Methods
        #region OnSubObjectPropChange
        private void OnSubObjectPropChange( PropChangeInfo propChangeInfo )
		{
			if ( this.HasAppearance  &&
				propChangeInfo.Source == this.appearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( ActivityIndicatorPropertyIds.Appearance, propChangeInfo );
				return;
			}
            		
			if ( this.HasMarqueeFillAppearance && 
                propChangeInfo.Source == this.marqueeFillAppearanceHolder.RootAppearance )
                this.NotifyPropChange(ActivityIndicatorPropertyIds.MarqueeFillAppearance, propChangeInfo );
		}
		#endregion // OnSubObjectPropChange
        #endregion // Private Methods

        #region Hidden Properties

        #region About

        /// <summary>
        /// For internal use only
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [ Infragistics.Shared.LocalizedCategory("LC_Design")]
        [System.ComponentModel.Editor( typeof( Infragistics.Shared.AboutDialogEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
        [ MergableProperty( false ) ]				
        [ Infragistics.Shared.LocalizedDescription("LD_UltraActivityIndicator_P_About")]
        [ParenthesizePropertyName(true)]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
        [ System.ComponentModel.DesignOnly( true )]        
		public object About { get { return null; } }
        #endregion // About

        #endregion Hidden Properties

        #region IUltraLicensedComponent Members

        UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }

        #endregion

        #region ActivityIndicatorRole nested class

        /// <summary>
        /// Role for the UltraActivityIndicator
        /// </summary>
		protected internal class ActivityIndicatorRole : UltraControlRole
        {
            /// <summary>
            /// The index of the property in this roles array of cached properties.
            /// </summary>
			internal const int PropertyBorderStyle = 0;
			internal const int PropertyViewStyle   = 0;

            /// <summary>
            /// Initializes a new <see cref="ActivityIndicatorRole"/>
            /// </summary>
            /// <param name="control">The control that owns the role.</param>
			public ActivityIndicatorRole(UltraControlBase control)
                : base(control, "UltraActivityIndicator")
            {
                // Store the number of properties that can be cached
				this.PropertiesCacheCount = 2;	// One for the 'BorderStyle' and another for the ViewStyleProp.
			}

            protected override String[] GetRoleNames()
            {
                return new String[] { "ActivityIndicator" };
            }

            /// <summary>
            /// Returns the index of the main element.
            /// </summary>
            internal const int MainRoleIndex = 0;


        }
        #endregion // ActivityIndicatorRole nested class

    }
}
