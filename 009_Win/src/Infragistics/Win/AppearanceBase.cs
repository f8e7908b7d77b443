#region Using directives

using System;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using System.Security.Permissions;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using Infragistics.Shared.Serialization;

using Infragistics.Win.Design;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win
{
    #region AppearanceBase

    /// <summary>
    /// This is the abtract base class from which all appearance objects will be derived.
    /// </summary>
    /// <remarks>
    /// <p class="body">It contains all of the raw properties for an appearance, but it does 
    /// not implement the holder patter to support the inheritance and resolution of appearances.  
    /// </p>
    /// </remarks>
    [ TypeConverter( typeof( ExpandableObjectConverter ) )]
    [Editor( typeof( AppearanceUITypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) )] 
    public abstract class AppearanceBase : KeyedSubObjectBase, ICloneable
    {
        #region Constants

        private const string DefaultAsString = "Default";
        #endregion Constants

        #region Member Variables

        /// <summary>
        /// We are using a separate id to ensure that all appearance objects have
        /// a unique id even if their user provided key is the same.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        protected int internalIDValue;

        private AppearanceHolder holder;

        #endregion Member Variables

        #region Abstract methods and Properties

        /// <summary>
        /// Returns an AppearanceData structure containing the raw data for this appearance object.
        /// </summary>
        /// <remarks>
        /// <p class="note">This property is primarily for use by Infragistics internally.</p>
        /// </remarks>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        [Browsable(false)]
        public abstract AppearanceData Data 
		{
			get;
		}

        /// <summary>
        /// Returns true if any properties of this instance have differences from the default state.
        /// </summary>
        /// <remarks><p class="note">This method is primarily for use by Infragistics internally.</p>
        /// </remarks>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public abstract bool ShouldSerialize();


        /// <summary>
        /// Merges this appearance data into specified target data structure for all properties 
        /// that have not yet been set (i.e. are still the default).
        /// </summary>
        /// <param name="target">structure that will receive the merged data.</param>
        /// <param name="requestedProps">Properties that are requested to be resolved during the merging.</param>
        /// <remarks>
        /// <p class="body">both "requested" and "unresolved" properties contain
        /// identical bit flags to support the testing of individual property
        /// needs</p>
        /// </remarks>
        public abstract void MergeData( ref AppearanceData target, ref AppearancePropFlags requestedProps );

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		/// <remarks>
        /// <p class="note">This method is only meant for internal use and will be hidden at design-time.</p>
		/// </remarks>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public abstract void Reset();

        /// <summary>
        /// Creates a copy of this appearance object.
        /// </summary>
        /// <returns>The copy of this appearance object.</returns>
        public abstract object Clone();

        #endregion Abstract methods and Properties

        #region Public Properties

		/// <summary>
		/// Returns or sets the background color of the element.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// To specify two-toned backgrounds, use the <see cref="BackColor2"/> property in conjunction with the <see cref="BackGradientStyle"/> property.
		/// </p>
		/// <p class="body">
		/// This property will also affect the style of the element's background if the element is a border such as that of the ultra combo.
		/// </p>
		/// </remarks>
        [LocalizedDescription("LD_AppearanceBase_P_BackColor")]
		public abstract System.Drawing.Color BackColor
		{
			get;
			set;
		}

		/// <summary>
		/// Returns or sets the secondary background color of the element.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is used to specify a second background color for two-toned gradient backgrounds. The style of the gradient color transition is specified by the <see cref="BackGradientStyle"/> property.</p>
		/// </remarks>
        [LocalizedDescription("LD_AppearanceBase_P_BackColor2")]
		public abstract System.Drawing.Color BackColor2
		{
			get;
			set;
		}
		
		/// <summary>
		/// Returns or sets the disabled background color of the element.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_BackColorDisabled")]
		public abstract System.Drawing.Color BackColorDisabled
		{
			get;
			set;
		}
		
		/// <summary>
		/// Returns or sets the secondary disabled background color of the element.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_BackColorDisabled2")]
		public abstract System.Drawing.Color BackColorDisabled2
		{
			get;
			set;
		}

		/// <summary>
		/// Returns or sets the opacity of the background color.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_BackColorAlpha")]
		public abstract Alpha BackColorAlpha
		{
			get;
			set;
		}

		/// <summary>
		/// Returns or sets the hatched style background texture applied to the element.
		/// </summary>
        [Editor(typeof(BackHatchStyleEditor), typeof(System.Drawing.Design.UITypeEditor) )]
        [LocalizedDescription("LD_AppearanceBase_P_BackHatchStyle")]
		public abstract BackHatchStyle BackHatchStyle
		{
			get;
			set;
		}
		
		/// <summary>
		/// Returns or sets the direction of the gradient when the <see cref="BackGradientStyle"/> property is not set to "none".
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_BackGradientAlignment")]
		public abstract GradientAlignment BackGradientAlignment
		{
			get;
			set;
		}

		/// <summary>
		/// Returns or sets the style of gradient shading applied to the element.
		/// </summary>
        [Editor(typeof(GradientStyleEditor), typeof(System.Drawing.Design.UITypeEditor) )]
        [LocalizedDescription("LD_AppearanceBase_P_BackGradientStyle")]
		public abstract GradientStyle BackGradientStyle
		{
			get;
			set;
		}

		/// <summary>
		/// Returns or sets the foreground color of the element.  This property is applicable primarily to controls.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_ForeColor")]
		public abstract System.Drawing.Color ForeColor
		{
			get;
			set;
		}

		/// <summary>
		/// Returns or sets the disabled foreground color of the element.
		/// </summary>
		/// <remarks>
		/// <p class="body">This may not effect all controls. It may be ignored when a control should draw its foreground using the native look and feel (look at the control class specific documentation to see if this property is supported).
		/// </p>
		/// </remarks>
        [LocalizedDescription("LD_AppearanceBase_P_ForeColorDisabled")]
		public abstract System.Drawing.Color ForeColorDisabled
		{
			get;
			set;
		}

		/// <summary>
		/// Returns or sets the opacity of the foreground color.
		/// </summary>
		/// <remarks>The ForegroundAlpha property determines the level of transparency for foreground elements, which generally include the font colors and the embossing color.</remarks>
        [LocalizedDescription("LD_AppearanceBase_P_ForegroundAlpha")]
		public abstract Alpha ForegroundAlpha
		{
			get;
			set;
		}

	    /// <summary>
		/// Returns or sets the border color of the element if it has a border.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property will only work for elements or controls that actually have borders.</p>
		/// </remarks>
        [LocalizedDescription("LD_AppearanceBase_P_BorderColor")]
		public abstract System.Drawing.Color BorderColor
		{
			get;
			set;
		}

		/// <summary>
		/// Returns or sets the secondary border color of the element if it has a border.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_BorderColor2")]
		public abstract System.Drawing.Color BorderColor2
		{
			get;
			set;
		}
		
		/// <summary>
		/// Returns or sets the shadow color of the element 3-dimensional border style.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_BorderColor3DBase")]
		public abstract System.Drawing.Color BorderColor3DBase
		{
			get;
			set;
		}

		/// <summary>
		/// Returns or sets the opacity of the border color.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_BorderAlpha")]
		public abstract Alpha BorderAlpha
		{
			get;
			set;
		}

        /// <summary>
        /// Gets or sets a value that controls how text is trimmed.
        /// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_TextTrimming")]
        public abstract TextTrimming TextTrimming
        {
            get;
            set;
        }

		/// <summary>
		/// Returns or sets the horizontal alignment of the element's text.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_TextHAlign")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public abstract HAlign TextHAlign { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_AppearanceBase_P_TextVAlign")]
        public abstract VAlign TextVAlign { get; set; }

        /// <summary>
        /// Gets or sets the horizontal alignment of an image assigned to the element.
        /// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_ImageHAlign")]
        public abstract HAlign ImageHAlign { get; set; }

        /// <summary>
        /// Gets or sets the vertical alignment of an image assigned to the element.
        /// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_ImageVAlign")]
		public abstract VAlign ImageVAlign 
		{
			get;
			set;
		}

		/// <summary>
		/// Returns the font data object.  This property condenses the font properties so that there is one object that defines the font.
		/// </summary>
		/// <remarks>
		/// <p class="note">This property is primarily for use by Infragistics internally.</p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
        [LocalizedDescription("LD_AppearanceBase_P_FontData")]
		public abstract FontData FontData 
		{
			get;
		}

		/// <summary>
		/// Determines whether the object has been modified from the default.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public abstract bool ShouldSerializeFontData();

		/// <summary>
		/// Resets some of the appearance properties (such as specific font settings) back to their default values.
		/// </summary>
		/// <remarks>
		/// <p class="note">This method is only meant for internal use.</p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public abstract void ResetFontData();

		/// <summary>
		/// Returns or sets the cursor to display when the mouse hovers over a control using this appearance."
		/// </summary>
        [TypeConverter( typeof(Appearance.AppearanceCursorConverter) ) ]
        [LocalizedDescription("LD_AppearanceBase_P_Cursor")]
		public abstract Cursor Cursor
		{
			get;
			set;
		}

		/// <summary>
        /// Gets or sets the image or ImageList Key assigned to the appearance.
		/// </summary>
        [Editor(typeof(AppearanceImageEditor), typeof(System.Drawing.Design.UITypeEditor) )]
        [TypeConverter( typeof(Appearance.AppearanceImageTypeConverter) ) ]
        [LocalizedDescription("LD_AppearanceBase_P_Image")]
		public abstract Object Image
		{
			get;
			set;
		}

		/// <summary>
		/// Returns the class style image based on the ImageList.
		/// </summary>
		public abstract System.Drawing.Image GetImage( System.Windows.Forms.ImageList imageList );

		/// <summary>
		/// Returns or sets the opacity of the image.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_ImageAlpha")]
		public abstract Alpha ImageAlpha
		{
			get;
			set;
		}

		/// <summary>
		/// Returns or sets a background image to use when drawing the element.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_ImageBackground")]
		public abstract System.Drawing.Image ImageBackground
		{
			get;
			set;
		}

		/// <summary>
		/// Returns or sets the opacity of the background image.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_ImageBackgroundAlpha")]
		public abstract Alpha ImageBackgroundAlpha
		{
			get;
			set;
		}

		/// <summary>
		/// Returns or sets the point of origin of the <see cref="ImageBackground"/> when the <see cref="ImageBackgroundStyle"/> property is not set to "stretched".
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_ImageBackgroundOrigin")]
		public abstract ImageBackgroundOrigin ImageBackgroundOrigin
		{
			get;
			set;
		}

		/// <summary>
		/// Returns or sets the style of background image shading applied to the element.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_ImageBackgroundStyle")]
		public abstract ImageBackgroundStyle ImageBackgroundStyle
		{
			get;
			set;
		}

        /// <summary>
        /// Determines the transparency of the appearance object.
        /// </summary>
        /// <remarks>
        /// An alpha level is a general setting which is an alternative to setting the individual alpha properties of an appearance object. An alpha level is convenient but does not give the level of control that can be achieved by setting individual alpha levels.</remarks>
        [LocalizedDescription("LD_AppearanceBase_P_AlphaLevel")]
        [Editor( typeof( AlphaLevelEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
        public abstract short AlphaLevel
        {
            get;
            set;
        }

        /// <summary>
        /// Returns true if the FontData property is currently in use.
        /// </summary>
        /// <remarks>
        /// <p class="note">This property is primarily for use by Infragistics internally.</p>
        /// </remarks>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public abstract bool HasFontData
        {
            get;
        }

        /// <summary>
        /// Returns true if any of the specified properties have been set.
        /// </summary>
        /// <param name="requestedProp"></param>
        /// <returns></returns>
        /// <remarks>
        /// <p class="note">This method is primarily for use by Infragistics internally.</p>
        /// </remarks>
        public abstract bool HasPropertyBeenSet(AppearancePropFlags requestedProp);
        

        /// <summary>
        /// Returns true if any of the specified properties have been set.
        /// </summary>
        /// <remarks>
        /// <p class="note">This method is primarily for use by Infragistics internally.</p>
        /// </remarks>
        public abstract bool HavePropertiesBeenSet(AppearancePropFlags propertiesToCheck );

        /// <summary>
        /// Determines the opacity of embossed elements
        /// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_ThemedElementAlpha")]
        public abstract Alpha ThemedElementAlpha
        {
            get;
            set;
        }
        
                                
        /// <summary>
        /// Returns a font initialized based on the current lookandfeel and scaled based on the specified scaling factor.
        /// </summary>
        /// <param name="baseFont">The font to use as the base.</param>
        /// <param name="scalingFactor">Percent of new font as percentage of original font, eg 0.5F is half the size of the original</param>
        /// <returns>The created font</returns>
        public abstract System.Drawing.Font CreateFont( System.Drawing.Font baseFont, float scalingFactor );

        /// <summary>
        /// Returns a font initialized based on the current lookandfeel.
        /// </summary>
        /// <param name="baseFont">The font to use as the base.</param>
        /// <returns>The created font</returns>
        public abstract System.Drawing.Font CreateFont( System.Drawing.Font baseFont );

        /// <summary>
        /// Gets/sets the stretch margins for the ImageBackground if the ImageBackgroundStyle is set to Stretched.
        /// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_ImageBackgroundStretchMargins")]
        public abstract ImageBackgroundStretchMargins ImageBackgroundStretchMargins
        {
            get;
            set;
        }

        /// <summary>
        /// Returns all of the properties that are now set into the underlying
        /// AppearanceData
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public abstract AppearancePropFlags NonDefaultSettings
        {
            get;
        }

		#region ImageBackgroundDisabled
       
		/// <summary>
		/// Returns or sets a background image to be used for disabled state elements.
		/// </summary>
        [LocalizedDescription("LD_AppearanceBase_P_ImageBackgroundDisabled")]
		public abstract System.Drawing.Image ImageBackgroundDisabled
		{
			get;
			set;
		}

		/// <summary>
		/// Returns the class-style disabled background image based on the custom image list.
		/// </summary>
		/// <param name="enabled"></param>
		/// <returns>An Image object</returns>
        public abstract System.Drawing.Image GetImageBackground( bool enabled );
        
		#endregion ImageBackgroundDisabled

        #region StyleLibraryName

        /// <summary>
        /// Gets or sets the name of the style library containing the UI for this element.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The StyleLibranryName property uniquely identifies a style library within the library manager. Multiple style libraries that share the same resource name are stored as separate instances within the library manager.
        /// </p>
        /// <p>In order to resolve the style library from which an object's member properties should be accessed, the name of a style library containing the element is traced along the hierarchy of objects until the library is found. The hierarchy tracing is performed in the following order, stopping as soon as a value is found: 1) element level 2) the <see cref="LayoutStyle"/> property of grid, layout or band object 3) control level 4) parent form 5) the <see cref="StyleManager.LayoutStyle"/> property of the StyleManager owned by the container.</p>
        /// <p class="note">
        /// <b>Note: </b>When StyleLibraryName specifies a value that is a valid style library but specific StyleResourceName is not found in the specified Style Library:
        ///     <ol>
        ///     <li>It will call <see cref="StyleLibrary.GetDefaultResource">GetDefaultResource</see> first. If it returns a valid resource, get will happen from that.</li>
        ///     <li>If it doesn't return a resource, then it will take first resource from the StyleLibrary.Resources list.</li>
        ///     </ol>
        /// If this list is empty, UI element will get no appearance from StyleLibrary.
        /// </p>
        /// </remarks>
        /// <seealso cref="StyleLibraryManager"/>
        [LocalizedDescription("LD_AppearanceBase_P_StyleLibraryName")]
        public abstract string StyleLibraryName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the StyleResourceName that will be used throughout the <see cref="StyleLibraryKeyed"/> tree to resolve the UI properties they represent.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// ResourceName identifies the named instance of the specific control or feature for which UI element appearance will be created. For example, for a library that defines UI for the <see cref="UltraCalendarCombo">UltraCalendarCombo control </see>, the ResourceName may be set to "MyOfficeCalendarCombo1" so that the UltraCalendarCombo uses the UI defined as under the corresponding item in the <see cref="StyleLibrary.Resources">Resources</see> collection.
        /// </p><p>
        /// In order for a specific resource within a specific library to be used by a component to construct its UI, an appropriate combination of <see cref="StyleLibraryName"/> and StyleResourceName must be supplied throughout the tree that defines UI for a specific control and sibling elements that may need to resolve common UI to the same resource. For example, the UltraCalendarCombo uses the ResourceName in two cases: 1) when the UI for the control's own features needs to be resolved and 2) when the UI for the contained dropdown calendar needs to be resolved. When using the built-in resource lookup mechanism, both the control and the dropdown calendar must be associated with the same StyleLibraryName and ResourceName property values so that they resolve their UI from the same resource when <see cref="StyleLibraryKeyed.ApplyResourceAppearance">applying UI</see> to the control.
        /// </p><p class="body">
        /// There are no design-time editors built-in to allow you to select valid resource names - however, when a specific StyleLibrary loaded in your application knows how to configure specific resources that it defines, it will typically offer a toolbox editor that will allow the user to select (or add) the resource they would like to an element to resolve to at runtime.
        /// </p><p>
        /// In order to resolve the resource name to use for a specific element, the tree will be traversed along the hierarchy of objects until a value is found. The resource to use will be located using the following naming convention. There are two segments in the name: 1) A fixed prefix and 2) The value of the AppearanceDataKey. In order to build the full name, these two parts are joined so that the prefix is followed by the value of the appearance data key. For example, "MyControlNameResource" where the prefix is "MyControlName" and the resource key is the string "Resource" is one way to create a unique key to identify this resource using this naming convention. Note that keys are case-sensitive so "MyControlNameResource" is a different value than "mycontrolnameresource". 
        /// </p>
        /// <p class="note">
        /// <b>Note: </b>If you specify ResourceName but StyleLibraryName is null or empty, the lookup will take place in the StyleLibrary.Default only
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_AppearanceBase_P_StyleResourceName")]
        public abstract string StyleResourceName
		{
			get;
			set;
        }

        #endregion //StyleLibraryName

        #endregion Public Properties

        #region Public Methods

	    /// <summary>
	    /// InternalID is used to generate a hashcode for internal exclusive use.
	    /// When comparing instances the key is match along with the hash code to
	    /// ensure uniqueness.
	    /// </summary>
	    /// <returns></returns>
        [ Browsable( false ) ]
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        public int InternalID
        {
            get
            {
                return this.internalIDValue;
            }
        }

	    #endregion Public Methods

        #region Constructors

        /// <summary>
		/// Constructs a base AppearanceBase with an empty string key.
		/// </summary>
		protected AppearanceBase( ) : base()
	    {
	    }

        /// <summary>
        /// Constructors the object with the specified key.
        /// </summary>
        /// <param name="key">The key for this collection item.  It must be unique for this collection.</param>
        protected AppearanceBase( string key ) : base( key )
		{
		}

        /// <summary>
		/// Constructs a base AppearanceBase object.
		/// </summary>
		/// <param name="key">The string used as a key for this object.</param>
        /// <param name="id">The id of the object.</param>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        protected AppearanceBase( string key, int id ) : base( key )
        {
            this.internalIDValue = id;
        }

		/// <summary>
		/// This constructor is needed in case there is some information you want to 
		/// pass to an object while it's being constructed. It exists in order for
		/// changes to be made without having to update the property grid.
		/// </summary>
		/// <param name="id">The id of the object.</param>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        protected AppearanceBase( int id )
        {
            this.internalIDValue = id;
        }

        #endregion Constructors

        #region Properties.Internal.Virtual

        /// <summary>
        /// holder owning this element
        /// </summary>
        internal AppearanceHolder Holder
        {
            get
            {
                return this.holder;
            }
            set
            {
                this.holder = value;
            }
        }

		/// <summary>
		/// Overrides the base class Key property to hide it from designer serialization. Appearance objects
		/// are also identified internally by a separate unique id.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				base.Key = value;
			}
		}
		
		#endregion Properties.Internal.Virtual

		#region ExtractRootAppearance
		private static Appearance ExtractRootAppearance ( object obj )
		{
			if ( obj is LinkedAppearance )
			{
				LinkedAppearance linkedAppearance = (LinkedAppearance)obj;
				
				// Avoid getting the RootAppearance from a LinkedAppearance that doesn't have a root.
				if( linkedAppearance.HasRootAppearance )
					return linkedAppearance.RootAppearance;
			}
			else
				return obj as Appearance;

			return null;
		}
		#endregion ExtractRootAppearance
		
		#region Equals
		/// <summary>
		/// Returns true if both objects reference the same appearance object.
		/// </summary>
		/// <param name="obj">Another object against which this object is to be compared.</param>
		/// <returns>true if both objects reference the same appearance object, otherwise false.</returns>
		public override bool Equals ( object obj )
		{
			// This is cheap so we should check if they are the same reference
			// before casting to linked/appearance.
			//
			if ( object.ReferenceEquals ( this, obj ) )
				return true;
			
			Appearance thisRootAppearance, objRootAppearance;
			
			thisRootAppearance = AppearanceBase.ExtractRootAppearance ( this );
			objRootAppearance = AppearanceBase.ExtractRootAppearance ( obj );

            // ReferenceEquals will handle the nulls as well.
            //
            return object.ReferenceEquals(thisRootAppearance, objRootAppearance ); 

        }
		#endregion Equals

		#region GetHashCode
		/// <summary>
		/// Returns the hash code for the associated root appearance object if the current appearance object is
		/// a linked appearance.  Otherwise returns the hash code for the current appearance object.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			Appearance rootAppearance;

			//get this tree structure's largest possible appearance
			rootAppearance = AppearanceBase.ExtractRootAppearance ( this );

			if ( null != rootAppearance && (object)rootAppearance != (object)this )
				return rootAppearance.GetHashCode();
			else
				return base.GetHashCode();
		}
		#endregion GetHashCode


        #region ShouldSerialize/Reset methods

        /// <summary>
        /// Determines whether the BackColor property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeBackColor()
        {
            return ( (this.NonDefaultSettings & AppearancePropFlags.BackColor) != 0);
        }

        /// <summary>
        /// Determines whether the BackColor2 property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeBackColor2()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.BackColor2) != 0);
        }

        /// <summary>
        /// Determines whether the BackColorDisabled property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeBackColorDisabled()
        {
            return ( (this.NonDefaultSettings & AppearancePropFlags.BackColorDisabled) != 0);
        }

        /// <summary>
        /// Determines whether the BackColorDisabled2 property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeBackColorDisabled2()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.BackColorDisabled2) != 0);
        }
        
        /// <summary>
        /// Resets the BackColor property to its empty state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBackColor()
        {
            this.BackColor = System.Drawing.Color.Empty;
        }
        
        /// <summary>
        /// Resets the BackColorDisabled property to its empty state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBackColorDisabled()
        {
            this.BackColorDisabled = System.Drawing.Color.Empty;
        }
        
        /// <summary>
        /// Resets the BackColor2 property to its empty state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBackColor2()
        {
            this.BackColor2 = System.Drawing.Color.Empty;
        }

        /// <summary>
        /// Resets the BackColorDisabled2 property to its empty state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBackColorDisabled2()
        {
            this.BackColorDisabled2 = System.Drawing.Color.Empty;
        }

        /// <summary>
        /// Determines whether the BackColorAlpha property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeBackColorAlpha()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.BackColorAlpha) != 0);
        }

        /// <summary>
        /// Resets the BackColorAlpha property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBackColorAlpha()
        {
            this.BackColorAlpha = Alpha.Default;
        }

        /// <summary>
        /// Determines whether the BackHatchStyle property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeBackHatchStyle()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.BackHatchStyle) != 0);
        }

        /// <summary>
        /// Resets the BackHatchStyle property to its default state.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBackHatchStyle()
        {
            this.BackHatchStyle = Infragistics.Win.BackHatchStyle.Default; 
        }

        /// <summary>
        /// Determines whether the BackGradientAlignment property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeBackGradientAlignment()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.BackGradientAlignment) != 0);
        }

        /// <summary>
        /// Resets the BackGradientAlignment property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBackGradientAlignment()
        {
            this.BackGradientAlignment = GradientAlignment.Default;
        }

        /// <summary>
        /// Determines whether the BackGradientStyle property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeBackGradientStyle()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.BackGradientStyle) != 0);
        }

        /// <summary>
        /// Resets the BackGradientStyle property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBackGradientStyle()
        {
            this.BackGradientStyle = GradientStyle.Default;
        }

        /// <summary>
        /// Determines whether the ForeColor property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeForeColor()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.ForeColor) != 0);
        }

        /// <summary>
        /// Determines whether the ForeColorDisabled property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeForeColorDisabled()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.ForeColorDisabled) != 0);
        }
        
        /// <summary>
        /// Resets the ForeColor property to its empty state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetForeColor()
        {
            this.ForeColor = System.Drawing.Color.Empty;
        }
        
        /// <summary>
        /// Resets the ForeColorDisabled property to its empty state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetForeColorDisabled()
        {
            this.ForeColorDisabled = System.Drawing.Color.Empty;
        }

        /// <summary>
        /// Determines whether the ForegroundAlpha property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeForegroundAlpha()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.ForegroundAlpha) != 0);
        }

		/// <summary>
        /// Resets the ForegroundAlpha property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetForegroundAlpha()
        {
            this.ForegroundAlpha = Alpha.Default;
        }

        /// <summary>
        /// Determines whether the BorderColor property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeBorderColor()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.BorderColor) != 0);
        }

        /// <summary>
        /// Resets the BorderColor property to its empty state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBorderColor()
        {
            this.BorderColor = System.Drawing.Color.Empty;
        }

        /// <summary>
        /// Determines whether the BorderColor2 property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeBorderColor2()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.BorderColor2) != 0);
        }

        /// <summary>
        /// Resets the BorderColor2 property to its empty state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBorderColor2()
        {
            this.BorderColor2 = System.Drawing.Color.Empty;
        }

        /// <summary>
        /// Determines whether the BorderColor3DBase property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeBorderColor3DBase()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.BorderColor3DBase) != 0);
        }

        /// <summary>
        /// Resets the BorderColor3DBase property to its empty state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBorderColor3DBase()
        {
            this.BorderColor3DBase = System.Drawing.Color.Empty;
        }

        /// <summary>
        /// Determines whether the BorderAlpha property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeBorderAlpha()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.BorderAlpha) != 0);
        }

        /// <summary>
        /// Resets the BorderAlpha property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBorderAlpha()
        {
            this.BorderAlpha = Alpha.Default;
        }

        /// <summary>
        /// Determines whether the TextTrimming property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeTextTrimming()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.TextTrimming) != 0);
        }

        /// <summary>
        ///  Resets the TextTrimming property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTextTrimming()
        {
            this.TextTrimming = Infragistics.Win.TextTrimming.Default;
        }

        /// <summary>
        /// Determines whether the TextHAlign property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeTextHAlign()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.TextHAlign) != 0);
        }

        /// <summary>
        /// Resets the TextHAlign property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTextHAlign()
        {
            this.TextHAlign = HAlign.Default;
        }

        /// <summary>
        /// Determines whether the TextVAlign property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeTextVAlign()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.TextVAlign) != 0);
        }

        /// <summary>
        /// Resets the TextVAlign property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTextVAlign()
        {
            this.TextVAlign = VAlign.Default;
        }

        /// <summary>
        /// Determines whether the ImageHAlign property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeImageHAlign()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.ImageHAlign) != 0);
        }

        /// <summary>
        /// Resets the ImageHAlign property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageHAlign()
        {
            this.ImageHAlign = HAlign.Default;
        }

        /// <summary>
        /// Determines whether the ImageVAlign property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeImageVAlign()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.ImageVAlign) != 0);
        }

        /// <summary>
        /// Resets the ImageVAlign property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageVAlign()
        {
            this.ImageVAlign = VAlign.Default;
        }

        /// <summary>
        /// Determines whether the Cursor property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeCursor()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.Cursor) != 0);
        }

        /// <summary>
        /// Resets the Cursor property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCursor()
        {
            this.Cursor = null;
        }

        /// <summary>
        /// Returns the image value that is checked when determining whether the Image property should be serialized.
        /// </summary>
        internal virtual object ImageInternal
        {
            get
            {
                return this.Image;
            }
        }

        /// <summary>
        /// Determines whether the Image property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeImage()
        {
            if ((this.NonDefaultSettings & AppearancePropFlags.Image) != 0)
                return Infragistics.Shared.Serialization.Utils.IsSafelySerializable(this.ImageInternal);

            return false;
        }

        /// <summary>
        /// Resets the Image property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImage()
        {
            this.Image = null;
        }

        /// <summary>
        /// Determines whether the ImageAlpha property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeImageAlpha()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.ImageAlpha) != 0);
        }
        
        /// <summary>
        /// Resets the ImageAlpha property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageAlpha()
        {
            this.ImageAlpha = Alpha.Default;
        }

        /// <summary>
        /// Determines whether the ImageBackground property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeImageBackground()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.ImageBackground) != 0);
        }
        
        /// <summary>
        /// Resets the ImageBackground property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageBackground()
        {
            this.ImageBackground = null;
        }

        /// <summary>
        /// Determines whether the ImageBackgroundAlpha property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeImageBackgroundAlpha()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.ImageBackgroundAlpha) != 0);
        }
        
        /// <summary>
        /// Resets the ImageBackgroundAlpha property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageBackgroundAlpha()
        {
            this.ImageBackgroundAlpha = Alpha.Default;
        }

        /// <summary>
        /// Determines whether the ImageBackgroundOrigin property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeImageBackgroundOrigin()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.ImageBackgroundOrigin) != 0);
        }

        /// <summary>
        /// Resets the ImageBackgroundOrigin property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageBackgroundOrigin()
        {
            this.ImageBackgroundOrigin = Infragistics.Win.ImageBackgroundOrigin.Relative;
        }

        /// <summary>
        /// Determines whether the ImageBackgroundStyle property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeImageBackgroundStyle()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.ImageBackgroundStyle) != 0);
        }
        
        /// <summary>
        /// Resets the ImageBackgroundStyle property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageBackgroundStyle()
        {
            this.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Default;
        }

        /// <summary>
        /// Determines whether the AlphaLevel property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeAlphaLevel()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.AlphaLevel) != 0);
        }
        
        /// <summary>
        /// Resets the AlphaLevel property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAlphaLevel()
        {
            this.AlphaLevel = 0;
        }

        /// <summary>
        /// Determines whether the ThemedElementAlpha property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeThemedElementAlpha()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.ThemedElementAlpha) != 0);
        }
        
        /// <summary>
        /// Resets the ThemedElementAlpha property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetThemedElementAlpha()
        {
            this.ThemedElementAlpha = Alpha.Default;
        }

        /// <summary>
        /// Determines whether the ImageBackgroundStretchMargins property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeImageBackgroundStretchMargins()
        {
            return ((this.NonDefaultSettings & AppearancePropFlags.ImageBackgroundStretchMargins) != 0);
        }
        
        /// <summary>
        /// Resets the ImageBackgroundStretchMargins property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageBackgroundStretchMargins()
        {
            this.ImageBackgroundStretchMargins = Infragistics.Win.ImageBackgroundStretchMargins.Empty;
        }

        #endregion ShouldSerialize/Reset methods

        #region Casting methods

        /// <summary>
		/// Returns or sets the <see cref="TextHAlign"/> property as a string.
		/// </summary>
		[DefaultValue( DefaultAsString )]
		[Browsable( false )]
		[Localizable( true )]
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		public string TextHAlignAsString
		{
			get
			{
				return System.Enum.GetName( typeof(HAlign), this.TextHAlign );
			}
			set
			{
				this.TextHAlign = (HAlign)StringToEnum( value, HAlign.Default );
			}
		}

        /// <summary>
		/// Returns or sets the <see cref="TextVAlign"/> property as a string.
		/// </summary>
		[Browsable( false )]
		[DefaultValue( DefaultAsString )]
		[Localizable( true )]
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		public string TextVAlignAsString
		{
			get
			{
				return System.Enum.GetName( typeof(VAlign), this.TextVAlign );
			}
			set
			{
				this.TextVAlign = (VAlign)StringToEnum( value, VAlign.Default );
			}
		}

		/// <summary>
		/// Converts a string to an enum value, returning the default value if the string can't be parsed.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		private static System.Enum StringToEnum( string value, System.Enum defaultValue )
		{
			System.Enum d = defaultValue;
			
			try
			{
				d = (System.Enum)Enum.Parse( defaultValue.GetType(), value, true );
				
			}
			catch(Exception ){}

			return d;
		}

        #endregion Casting methods

		#region Serialization Support

        #region ShouldSerialize/Reset methods

        /// <summary>
        /// Determines whether the ImageBackgroundDisabled property should be serialized. This is used by the XmlSerializer.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced ) ]
        protected bool ShouldSerializeImageBackgroundDisabled()
        {
            return ( this.NonDefaultSettings & ( AppearancePropFlags.ImageBackgroundDisabled ) ) != 0;
        }

        /// <summary>
        /// Resets the ImageBackgroundDisabled property to its empty state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageBackgroundDisabled()
        {
            this.ImageBackgroundDisabled = null;
        }
        
		/// <summary>
		/// Determines whether the StyleLibraryName property should be serialized. This is used by the XmlSerializer.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced ) ]
        protected bool ShouldSerializeStyleLibraryName()
        {
            return !Utilities.IsNullOrEmptyString(this.StyleLibraryName);
        }

        /// <summary>
        /// Resets the StyleLibraryName property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetStyleLibraryName()
        {
            this.StyleLibraryName = null;
        }
        
		/// <summary>
		/// Determines whether the StyleResourceName property should be serialized. This is used by the XmlSerializer.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced ) ]
        protected bool ShouldSerializeStyleResourceName()
        {
            return !Utilities.IsNullOrEmptyString(this.StyleResourceName);
        }

        /// <summary>
        /// Resets the StyleResourceName property to its default state. This is used by the XmlSerializer.
        /// <br><b>Note:</b> This method is only intended for use by the XmlSerializer.</br>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetStyleResourceName()
        {
            this.StyleResourceName = null;
        }

        #endregion ShouldSerialize/Reset methods

		#endregion Serialization Support
    }

    #endregion AppearanceBase
}
