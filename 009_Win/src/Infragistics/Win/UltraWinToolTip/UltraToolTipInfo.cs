namespace Infragistics.Win.UltraWinToolTip
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing.Design;
    using System.Drawing.Text;
    using System.Reflection;

    using Infragistics.Win;
    using Infragistics.Shared;

	/// <summary>
	/// Object that determines the functionality of an <see cref="UltraToolTip"/>
	/// </summary>
	[TypeConverter( typeof( UltraToolTipInfoConverter ) )]
	public class UltraToolTipInfo : SubObjectBase
	{
		#region Nested Types
		/// <summary>
		/// Nested type that provides some services for the design time experience
		/// </summary>
		public sealed class UltraToolTipInfoConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Overriden.  Returns whether this converter can convert an object of the given type to the type
			/// of this converter, using the specified context.
			/// </summary>
			/// <param name="context">
			/// An  ITypeDescriptorContext  that provides a format context.
			/// </param>
			/// <param name="destinationType">
			/// A  Type  that represents the type you wish to convert to.
			/// </param>
			/// <returns>
			/// true if this converter can perform the conversion; otherwise, false.
			/// </returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType ) 
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

            /// <summary>
            /// Overriden. Converts the given object to another type. The most common 
            /// types to convert are to and from a string object. The default 
            /// implementation will make a call to ToString on the object if the 
            /// object is valid and if the destination type is string. If this 
            /// cannot convert to the desitnation type, this will throw a 
            /// NotSupportedException.
            /// </summary>
            /// <param name="context"></param>
            /// <param name="culture"></param>
            /// <param name="value"></param>
            /// <param name="destinationType"></param>
            /// <returns>Return the converted object</returns>
			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType ) 
			{
				UltraToolTipInfo info = value as UltraToolTipInfo;
				
				if ( destinationType == typeof( InstanceDescriptor ) && info != null )
				{
					
					// Call the UltraToolTipInfo constructor which takes all the arguments so we can
					// eliminate the need to manage the objects state betrween Appearance.HasAppearance = true...
					//
					ConstructorInfo ctor = value.GetType().GetConstructor( new Type[] { typeof( string ), typeof( ToolTipImage ), typeof( string ), typeof( DefaultableBoolean ) } );
					InstanceDescriptor id = new InstanceDescriptor( ctor, new object[] { info.ToolTipText, info.ToolTipImage, info.ToolTipTitle, info.Enabled }, false );
					
					if ( id != null )
						return id;
				}
	
				return base.ConvertTo( context, culture, value, destinationType ); 
			}
		}
		#endregion Nested Types

		private string			toolTipText = string.Empty;
		private string			toolTipTextFormatted = string.Empty;

		// Appearance properties
		private AppearanceHolder		appearanceHolder;
		private AppearanceHolder		toolTipTitleAppearanceHolder;

		// Image to be shown next to the toolTipText
		private ToolTipImage toolTipImage;
		
		// the ToolTip's title
		private string toolTipTitle;

		// Enabled
		private DefaultableBoolean enabled;

        // Text Style
        private ToolTipTextStyle toolTipTextStyle;

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public UltraToolTipInfo()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public UltraToolTipInfo( string toolTipText, ToolTipImage toolTipImage, string toolTipTitle, DefaultableBoolean enabled ) : this()
		{
			this.ToolTipText = toolTipText;
			this.toolTipImage = toolTipImage;
			this.toolTipTitle = toolTipTitle;
			this.enabled = enabled;
		}
        #endregion Constructor

		#region Appearance

		/// <summary>
		/// Object that controls the formating of the tooltip.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolTip_P_Appearance")]
		[ LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.AppearanceBase Appearance
		{
			get
			{
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();
					
					// hook up SubObjectPropChanged to listen for sub collection-only prop changes
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}
			set
			{
				if ( this.appearanceHolder == null || 
					 !this.appearanceHolder.HasAppearance || 
					 value != this.appearanceHolder.Appearance )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;
					
					this.NotifyPropChange( ToolTipPropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the tooltip has it's own appearance
		/// </summary>
		internal bool HasAppearance
		{
			get
			{
				return null != this.appearanceHolder ? this.appearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Used by Infragistics code to determine if the Appearance property should be persisted.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeAppearance()
		{
			if ( this.HasAppearance )
				return this.appearanceHolder.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets the Appearance property to its default state (NEVER USE YOURSELF!).
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAppearance()
		{
			// reset the tooltip's appearance 
			//
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( ToolTipPropertyIds.Appearance );
			}
		}

		#endregion Appearance

		#region Enabled

		/// <summary>
		/// Determines if the tooltip will be displayed when any of the targets created using this UltraToolTipInfo show their tooltip.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolTip_P_Enabled")]
		[ LocalizedCategory("LC_Behavior") ]
		public DefaultableBoolean Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if ( this.enabled != value )
				{
					this.enabled = value;
					this.NotifyPropChange( ToolTipPropertyIds.Enabled );
				}
			}
		}

		/// <summary>
		/// Used by Infragistics code to determine if the Enabled property should be persisted.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeEnabled()
		{
			return this.Enabled != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the Enabled property to its default state (NEVER USE YOURSELF!).
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetEnabled()
		{
			this.Enabled = DefaultableBoolean.Default;
		}

		#endregion Enabled

		#region ToolTipTitleAppearance

		/// <summary>
		/// Object that controls the formating of the tooltip's title
		/// </summary>
		[ LocalizedDescription("LD_UltraToolTip_P_ToolTipTitleAppearance")]
		[ LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.AppearanceBase ToolTipTitleAppearance
		{
			get
			{
				if ( this.toolTipTitleAppearanceHolder == null )
				{
					this.toolTipTitleAppearanceHolder = new AppearanceHolder();
					
					// hook up SubObjectPropChanged to listen for sub collection-only prop changes
					this.toolTipTitleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.toolTipTitleAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.toolTipTitleAppearanceHolder == null || 
					 !this.toolTipTitleAppearanceHolder.HasAppearance || 
					 value != this.toolTipTitleAppearanceHolder.Appearance )
				{
					if ( this.toolTipTitleAppearanceHolder == null )
					{
						this.toolTipTitleAppearanceHolder = new AppearanceHolder();
						this.toolTipTitleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.toolTipTitleAppearanceHolder.Appearance = value;
					
					this.NotifyPropChange( ToolTipPropertyIds.ToolTipTitleAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the tooltip has it's own title appearance
		/// </summary>
		internal bool HasToolTipTitleAppearance
		{
			get
			{
				return null != this.toolTipTitleAppearanceHolder ? this.toolTipTitleAppearanceHolder.HasAppearance : false;
			}
		}

		/// <summary>
		/// Used by Infragistics code to determine if the ToolTipTitleAppearance property should be persisted.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeToolTipTitleAppearance()
		{
			if ( this.HasToolTipTitleAppearance )
				return this.toolTipTitleAppearanceHolder.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets the ToolTipTitleAppearance property to its default state (NEVER USE YOURSELF!).
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetToolTipTitleAppearance()
		{
			// reset the tooltip's ToolTipTitleAppearance 
			//
			if ( this.HasToolTipTitleAppearance )
			{
				this.toolTipTitleAppearanceHolder.Reset();
				this.NotifyPropChange( ToolTipPropertyIds.ToolTipTitleAppearance );
			}
		}

		#endregion ToolTipTitleAppearance

		#region ToolTip Title and Image Properties

		/// <summary>
		/// Returns/sets the image to be displayed in the tooltip
		/// </summary>
		[ LocalizedDescription("LD_UltraToolTip_P_ToolTipImage")]
		[ LocalizedCategory("LC_Appearance") ]
		public ToolTipImage ToolTipImage
		{
			get
			{ 
				return this.toolTipImage ; 
			}
			set
			{
				if ( this.toolTipImage != value )
				{
					this.toolTipImage = value; 
					this.NotifyPropChange( ToolTipPropertyIds.ToolTipImage );
				}
			}
		}

		/// <summary>
		/// determines if the toolTipImage should be serialized
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeToolTipImage()
		{
			return this.toolTipImage != ToolTipImage.Default;
		}

		/// <summary>
		/// used to set the state of the toolTipImage property to default.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetToolTipImage()
		{
			this.ToolTipImage = ToolTipImage.Default;
		}

		/// <summary>
		/// Returns/sets a string that will be placed in the title bar of the tooltip
		/// </summary>
		[ LocalizedDescription("LD_UltraToolTip_P_ToolTipTitle") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ Localizable(true) ]
		[ Editor(typeof(Infragistics.Win.Design.MultiLineTextEditor), typeof(UITypeEditor)) ]
		public string ToolTipTitle
		{
			get { return this.toolTipTitle ; }
			set { 
				if ( this.toolTipTitle != value )
				{
					this.toolTipTitle = value; 
					this.NotifyPropChange( ToolTipPropertyIds.ToolTipTitle );
				}
			}
		}

		/// <summary>
		/// Determines if the toolTipTitle should be serialized
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeToolTipTitle()
		{
			return ( this.toolTipTitle != null ) && ( this.toolTipTitle.Length > 0 );
		}

		/// <summary>
		/// Used to clear the ToolTipTitle property for the object
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetToolTipTitle()
		{
			this.ToolTipTitle = null;
		}

		#endregion // ToolTip Title and Image Properties

		#region ToolTip Text and Formatted Text Properties
		
		/// <summary>
		/// Returns/sets the tooltips toolTipText. If the UltraToolTipInfo is associated with any UIElement, their ToolTipText properties will be set to
		/// this value.
		/// </summary>
		[ Localizable(true) ]
		[ LocalizedDescription("LD_UltraToolTip_P_ToolTipText") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ Editor(typeof(Infragistics.Win.Design.MultiLineTextEditor), typeof(UITypeEditor)) ]
		public string ToolTipText
		{
			get
			{
				return this.toolTipText;
			}
			set
			{
				if ( this.toolTipText != value )
				{
					if(value == null)
						value = string.Empty;

                    this.toolTipText = value;

					this.NotifyPropChange( ToolTipPropertyIds.ToolTipText );
				}
			}
		}

		/// <summary>
		/// Determines if the ToolTipText should be serialized
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeToolTipText()
		{
			return ( this.toolTipText != null ) && ( this.toolTipText.Length > 0 );
		}

		/// <summary>
		/// Used to clear the ToolTipText property for the object
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetToolTipText()
		{
			this.ToolTipText = string.Empty;
		}

		#endregion

		#region SubObjectPropChanged
		/// <summary>
		/// This method is called from SubObjectPropChangeHandler when a prop changes in a 
		/// sub object. Derived classes need to override this
		/// method to handle the propChange. 
		/// </summary>
		/// <param name="propChange">The PropChangeInfo that contains info about the prop 
		/// change</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// check if the sub obj is the appearance
			//
			if ( this.HasAppearance && propChange.Source == this.appearanceHolder.RootAppearance )
				this.NotifyPropChange( ToolTipPropertyIds.Appearance, propChange );

			// check if the sub obj is the toolTipAppearance
			//
			if ( this.HasToolTipTitleAppearance && propChange.Source == this.toolTipTitleAppearanceHolder.RootAppearance )
				this.NotifyPropChange( ToolTipPropertyIds.ToolTipTitleAppearance, propChange );
		}
		#endregion

		#region ShouldSerialize
		/// <summary>
		/// Determines if the object should be serialized
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerialize()
		{
			// the object should only be serialized if one of the properties
			// have been set to something other then their default
			if ( this.ShouldSerializeAppearance() 
					||this.ShouldSerializeToolTipImage() 
					||this.ShouldSerializeToolTipTitle()
					||this.ShouldSerializeToolTipTitleAppearance() 
					||this.ShouldSerializeToolTipText() 
					||this.ShouldSerializeEnabled() 
					||this.ShouldSerializeTag() 
                    ||this.ShouldSerializeToolTipTextFormatted() 
                    ||this.ShouldSerializeToolTipTextStyle())
				return true;
			
			return false;
		}
		#endregion

		#region Reset
		/// <summary>
		/// Resets the object to it's default property values
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal void Reset()
		{
			this.ResetAppearance();
			this.ResetToolTipImage();
			this.ResetToolTipTitle();
			this.ResetToolTipTitleAppearance();
			this.ResetToolTipText();
			this.ResetEnabled();
			this.ResetTag();
		}
		#endregion

		#region ToString
		/// <summary>
		/// Returns a string representation of the UltraToolTipInfo
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			if ( !this.ShouldSerializeToolTipText() )
				return string.Empty;

			return string.Format( "ToolTipText: {0}", this.toolTipText );
		}
		#endregion // ToString

        #region ToolTipTextFormatted

        /// <summary>
        /// Gets/sets the formatted text to be displayed in the ToolTip.
        /// </summary>
        [Localizable(true)]
        [LocalizedDescription("LD_UltraToolTip_P_ToolTipTextFormatted")]
        [LocalizedCategory("LC_Appearance")]
        [Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public string ToolTipTextFormatted
        {
            get
            {
                return this.toolTipTextFormatted;
            }
            set
            {
                if (this.toolTipTextFormatted != value)
                {
                    if (value == null)
                        value = string.Empty;

                    this.toolTipTextFormatted = value;

                    this.NotifyPropChange(ToolTipPropertyIds.ToolTipTextFormatted);
                }
            }
        }

        /// <summary>
        /// Determines if the ToolTipTextFormatted should be serialized
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeToolTipTextFormatted()
        {
            return (this.toolTipTextFormatted != null) && (this.toolTipTextFormatted.Length > 0);
        }

        /// <summary>
        /// Used to clear the ToolTipTextFormatted property for the object
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetToolTipTextFormatted()
        {
            this.ToolTipTextFormatted = string.Empty;
        }

        #endregion ToolTipTextFormatted

        #region ToolTipTextStyle

        /// <summary>
        /// Gets/sets the setting used to determine whether to display the specified <see cref="ToolTipText"/> as plain text or parsed as <see cref="ToolTipTextFormatted"/> text.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraToolTip_P_ToolTipTextStyle")]
        public ToolTipTextStyle ToolTipTextStyle
        {
            get
            {
                return this.toolTipTextStyle;
            }
            set
            {
                // Ignore no changes
                if (this.toolTipTextStyle == value)
                    return;

                this.toolTipTextStyle = value;

                this.NotifyPropChange(ToolTipPropertyIds.ToolTipTextStyle);
            }
        }

        /// <summary>
        /// Determines if the ToolTipTextStyle should be serialized
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeToolTipTextStyle()
        {
            return this.ToolTipTextStyle != ToolTipTextStyle.Default;
        }

        /// <summary>
        /// Used to clear the ToolTipTextStyle property for the object
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetToolTipTextStyle()
        {
            this.ToolTipTextStyle = ToolTipTextStyle.Default;
        }

        #endregion ToolTipTextStyle
    }

}
