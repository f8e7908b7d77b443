using System;
using System.ComponentModel;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Provides settings relating to the appearance of the tickmarks in an <see cref="UltraTrackBar"/>.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class TickmarkSettingsBase : SubObjectBase
	{
		#region Constants

		/// <summary>
		/// The default thickness for <see cref="TickmarkType.Major"/> and <see cref="TickmarkType.Minor"/> tickmarks. 
		/// It is <b>1</b> pixel.
		/// </summary>
		public const int DefaultThickness = 1;

		/// <summary>
		/// The default offset in pixels of the major or minor tickmarks from the edges of the track. 
		/// It is <b>11</b> pixels.
		/// </summary>
		public const int DefaultTrackOffset = 11;

		/// <summary>
		/// The default extent in pixels of a <see cref="TickmarkType.Major"/> tickmark, not including its <see cref="DefaultTrackOffset"/>. 
		/// It is <b>5</b> pixels.
		/// </summary>
		public const int DefaultMajorExtent = 5;

		/// <summary>
		/// The default extent in pixels of a <see cref="TickmarkType.Minor"/> tickmark in a horizontal TrackBar, not including its <see cref="DefaultTrackOffset"/>. It is <b>3</b> pixels.
		/// </summary>
		public const int DefaultMinorExtent = 3;

		/// <summary>
		/// The default extent in pixels of a <see cref="TickmarkType.Midpoint"/> tickmark in a horizontal TrackBar. It is <b>8</b> pixels.
		/// </summary>
		public const int DefaultMidpointExtent = 8;

		#endregion // Constants

		#region Style Property Ids

		private const int TickExtent = 1;
		private const int TickLocation = 2;
		private const int TickThickness = 3;
		private const int MidpointExtent = 4;
		private const int MidpointLocation = 5;
		private const int MidpointThickness = 6;
		private const int MinorTickExtent = 7;
		private const int MinorTickLocation = 8;
		private const int MinorTickThickness = 9;

		#endregion // Style Property Ids

		#region Private Members

		protected int defaultExtent;
		private int extent;
		private int trackOffset;
        private int defaultOffset;
		private TickmarkType tickmarkType;
		private DefaultableBoolean visible;
		private TickmarkLocation tickmarkLocation;
		private TrackBarEditor trackBarEditor;
        private AppearanceHolder appearanceHolder;
		private int thickness = 1;

		#endregion // Private Members

		#region Constructor

		internal TickmarkSettingsBase( TrackBarEditor trackBarEditor, TickmarkType tickmarkType )
		{
            switch (tickmarkType)
            {
                case TickmarkType.Major:
                    this.defaultExtent = DefaultMajorExtent;
                    this.defaultOffset = DefaultTrackOffset;
                    break;
                case TickmarkType.Minor:
                    this.defaultExtent = DefaultMinorExtent;
                    this.defaultOffset = DefaultTrackOffset;
                    break;
                case TickmarkType.Midpoint:
                    this.defaultExtent = DefaultMidpointExtent;
                    this.defaultOffset = 0;
                    break;
                default:
                    // shouldn't get here
                    this.defaultExtent = DefaultMinorExtent;
                    break;
            }            		
			this.extent = this.defaultExtent;
            this.trackOffset = this.defaultOffset;
			this.tickmarkType = tickmarkType;
			this.trackBarEditor = trackBarEditor;
		}

		#endregion // Constructor

		#region Appearance

        /// <summary>
        /// Returns an <see cref="AppearanceBase"/> object used for the tickmarks.
        /// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_TickmarkSettings_P_Appearance") ]
		public AppearanceBase Appearance
		{
			get 
            {                
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.appearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.appearanceHolder || ! this.appearanceHolder.HasAppearance
					|| value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder( );
						this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( TrackBarPropertyIds.TickmarkAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if an <see cref="AppearanceBase"/> object is used for the tickmarks.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasAppearance
		{
			get
			{
				if ( null != this.appearanceHolder )
					return this.appearanceHolder.HasAppearance;

				return false;
			}
		}	

		/// <summary>
		/// Determines is the appearance should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAppearance( )
		{
			if ( this.HasAppearance )
				return this.appearanceHolder.ShouldSerialize( );

			return false;
		}
		
		/// <summary>
		/// Resets an AppearanceBase to default
		/// </summary>
		public void ResetAppearance( )
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset( );				
				this.NotifyPropChange( TrackBarPropertyIds.TickmarkAppearance );
			}
		}

		#endregion // Appearance

		#region Extent

		/// <summary>
		/// Gets or sets the extent of the tickmarks.
		/// </summary>
		/// <remarks>
		/// <p class="body">Note that extent is the length or height of the tickmark, depending on the orientation of the track bar. It will not makes sense to get its value back using the <see cref="UIElement.ActualSize"/> or the <see cref="UIElement.ActualWidth"/> and <see cref="UIElement.ActualHeight"/> properties of a TickmarkElement.</p>
		/// </remarks>
		[ LocalizedDescription("LD_TickmarkSettings_P_Extent") ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public int Extent
		{
			get
			{
				return this.extent;
			}

			set
			{
				if ( this.extent == value )
					return;

				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "Extent", SR.GetString( "LE_ArgumentOutOfRangeException_111" ) );

				this.extent = value;

                this.TrackBarEditor.StylePropertyCache.ClearCachedPropertyValues( );

				this.NotifyPropChange( TrackBarPropertyIds.TickmarkExtent );
			}
		}

		/// <summary>
		/// Gets the value of the extent resolved against the style.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int ExtentResolved
		{
			get
			{
				if( null == this.trackBarEditor.ElementBeingEdited )
					return this.Extent;

				int propId;
				switch ( this.tickmarkType )
				{
					case TickmarkType.Major:
						propId = TickExtent;
						break;
					case TickmarkType.Minor:
						propId = MinorTickExtent;
						break;
					case TickmarkType.Midpoint:
						propId = MidpointExtent;
						break;
					default:
						return this.Extent;
				}

				object cachedValue;

				if ( ! this.TrackBarEditor.StylePropertyCache.GetCachedProperty(
					trackBarEditor.ElementBeingEdited.Owner, trackBarEditor.ElementBeingEdited.OwnerContext,
					propId, out cachedValue ) )
				{
					cachedValue = this.TrackBarEditor.StylePropertyCache.CachePropertyValue( trackBarEditor.ElementBeingEdited.Owner, trackBarEditor.ElementBeingEdited.OwnerContext,
						propId, this.extent, this.defaultExtent, this.defaultExtent );
				}

				return (int)cachedValue;
			}
		}


		/// <summary>
		/// Determines if the <see cref="Extent"/> property should be serialized.
		/// </summary>
		protected bool ShouldSerializeExtent( )
		{
			return this.extent != this.defaultExtent;
		}

		/// <summary>
		/// Resets the <see cref="Extent"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetExtent( )
		{
			this.Extent = this.defaultExtent;
		}

		#endregion // Extent

		#region Location

		/// <summary>
		/// Gets or sets where tickmarks are drawn in relation to the track.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> This setting does not apply to <see cref="TickmarkType.Midpoint"/> tickmarks. They are always displayed in the center of the track.</p>
		/// </remarks>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_TickmarkSettings_P_Location") ]
		public TickmarkLocation Location
		{
			get
			{
				return this.tickmarkLocation;
			}

			set
			{
				if ( value == this.tickmarkLocation )
					return;

				if ( ! Enum.IsDefined( typeof( TickmarkLocation ), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( TickmarkLocation ) );

				this.tickmarkLocation = value;

                this.TrackBarEditor.StylePropertyCache.ClearCachedPropertyValues( );

				this.NotifyPropChange( TrackBarPropertyIds.TickmarkLocation );
			}
		}

		/// <summary>
		/// Returns the TickmarkLocation. If 'Location' is set to Default, returns TickmarkLocation.BottomOrRight for Major/Minor and TickmarkLocation.Center for Midpoint.
		/// Value is also resolved against the style.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public TickmarkLocation LocationResolved
		{
			get
			{
				int propId;
				TickmarkLocation resolvedDefaultLocation;
				switch ( this.Type )
				{
					case TickmarkType.Major:
						resolvedDefaultLocation = TickmarkLocation.BottomOrRight;
						propId = TickLocation;
						break;
					case TickmarkType.Minor:
						resolvedDefaultLocation = TickmarkLocation.BottomOrRight;
						propId = MinorTickLocation;
						break;
					case TickmarkType.Midpoint:
						resolvedDefaultLocation = TickmarkLocation.Center;
						propId = MidpointLocation;
						break;
					default:
						resolvedDefaultLocation = TickmarkLocation.BottomOrRight;
						propId = MinorTickLocation;
						break;
				}
								
				object cachedValue;

				if ( null == this.trackBarEditor.ElementBeingEdited )
					return TickmarkLocation.Default == this.Location ? resolvedDefaultLocation : this.Location;

				if ( ! this.TrackBarEditor.StylePropertyCache.GetCachedProperty(
					trackBarEditor.ElementBeingEdited.Owner, trackBarEditor.ElementBeingEdited.OwnerContext,
					propId, out cachedValue ) )
				{
					cachedValue = this.TrackBarEditor.StylePropertyCache.CachePropertyValue( trackBarEditor.ElementBeingEdited.Owner, trackBarEditor.ElementBeingEdited.OwnerContext,
						propId, this.Location, TickmarkLocation.Default, resolvedDefaultLocation );
				}

				return (TickmarkLocation)cachedValue;
			}            
		}

		/// <summary>
		/// Determines if the <see cref="Location"/> property should be serialized.
		/// </summary>
		protected bool ShouldSerializeLocation( )
		{
			return this.tickmarkLocation != TickmarkLocation.Default;
		}

		/// <summary>
		/// Resets the <see cref="Location"/> property to its default value.
		/// </summary>
		public void ResetLocation( )
		{
			this.Location = TickmarkLocation.Default;
		}

		#endregion // Location

		#region Thickness
		
		/// <summary>
		/// Gets or sets the thickness of the tickmarks.
		/// </summary>
		/// <remarks>
		/// <p class="body">Note that thickness is the width or depth of the tickmark, depending on the orientation of the track bar. It will not makes sense to get its value back using the <see cref="UIElement.ActualSize"/> or the <see cref="UIElement.ActualWidth"/> and <see cref="UIElement.ActualHeight"/> properties of a TickmarkElement.</p>
		/// </remarks>
		[ LocalizedDescription( "LD_TickmarkSettings_P_Thickness" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public int Thickness
		{
			get
			{
				return this.thickness;
			}

			set
			{
				if ( this.thickness == value )
					return;

				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "Thickness", SR.GetString( "LE_ArgumentOutOfRangeException_111" ) );

				this.thickness = value;

                this.TrackBarEditor.StylePropertyCache.ClearCachedPropertyValues( );

				this.NotifyPropChange( TrackBarPropertyIds.TickmarkThickness );
			}
		}

		/// <summary>
		/// Gets the value of the thickness resolved against the style.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int ThicknessResolved
		{
			get
			{
				if( null == this.trackBarEditor.ElementBeingEdited )
					return this.Thickness;

				int propId;
				switch ( this.tickmarkType )
				{
					case TickmarkType.Major:
						propId = TickThickness;
						break;
					case TickmarkType.Minor:
						propId = MinorTickThickness;
						break;
					case TickmarkType.Midpoint:
						propId = MidpointThickness;
						break;
					default:
						return this.Thickness;
				}

				object cachedValue;

				if ( ! this.TrackBarEditor.StylePropertyCache.GetCachedProperty(
					trackBarEditor.ElementBeingEdited.Owner, trackBarEditor.ElementBeingEdited.OwnerContext,
					propId, out cachedValue ) )
				{
					cachedValue = this.TrackBarEditor.StylePropertyCache.CachePropertyValue( trackBarEditor.ElementBeingEdited.Owner, trackBarEditor.ElementBeingEdited.OwnerContext,
						propId, this.thickness, DefaultThickness, DefaultThickness );
				}

				return (int)cachedValue;
			}
		}

		/// <summary>
		/// Determines if the <see cref="Thickness"/> property should be serialized.
		/// </summary>
		protected bool ShouldSerializeThickness( )
		{
			return this.thickness != DefaultThickness;
		}
		
		/// <summary>
		/// Resets the <see cref="Thickness"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetThickness( )
		{
			this.Thickness = DefaultThickness;
		}

		#endregion // Thickness

		#region TrackBarEditor

		/// <summary>
		/// Returns the parent TrackBarEditor.
		/// </summary>
		protected TrackBarEditor TrackBarEditor
		{
			get
			{
				return this.trackBarEditor;
			}
		}

		#endregion // TrackBarEditor

		#region TrackOffset

		/// <summary>
		/// Gets or sets the offset in pixels from the edges of the track. Applies to minor and major tickmarks.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_TickmarkSettings_P_TrackOffset") ]
		public int TrackOffset
		{
			get
			{
				return this.trackOffset;
			}

			set
			{
				if ( this.trackOffset == value ) return;
				if ( value < 0 ) throw new ArgumentOutOfRangeException("TrackOffset", SR.GetString("LE_ArgumentOutOfRangeException_111"));

				this.trackOffset = value;
				this.NotifyPropChange( TrackBarPropertyIds.TrackOffset );
			}
		}

		/// <summary>
		/// Determines if the <see cref="TrackOffset"/> property should be serialized.
		/// </summary>
		protected bool ShouldSerializeTrackOffset( )
		{
            return this.trackOffset != this.defaultOffset;
		}
		/// <summary>
		/// Resets the <see cref="TrackOffset"/> property to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTrackOffset( ) 
		{ 
			this.TrackOffset = this.defaultOffset; 
		}

		#endregion // TrackOffset

		#region Type
		
		/// <summary>
		/// Gets which type of tickmarks are represented by these TickmarkSettings
		/// </summary>
		protected TickmarkType Type
		{
			get
			{
				return this.tickmarkType;
			}
		}

		#endregion // Type

		#region Visible

		/// <summary>
		/// Gets or sets how and when tickmarks are displayed in the track bar.
		/// </summary>
		/// <remarks>
		/// <p class="body">The default value specified at design time is dependant upon the tick type and whether this property is a member of the Ticks or MinorTicks properties.  The table below outlines the default values based on the relevant factors.</p>
		/// <list type="table">
		/// <listheader>
		///		<term>TickmarkType</term>
		///		<definition>Ticks Or MinorTicks</definition>
		///		<description>Default Value</description>
		/// </listheader>
		/// <item>
		///		<term><see cref="TickmarkType.Major"/></term>
		///		<definition>Ticks</definition>
		///		<description><see cref="DefaultableBoolean.True"/></description>
		/// </item>
		/// <item>
		///		<term><see cref="TickmarkType.Major"/></term>
		///		<definition>MinorTicks</definition>
		///		<description><see cref="DefaultableBoolean.False"/></description>
		/// </item>
		/// <item>
		///		<term><see cref="TickmarkType.Minor"/></term>
		///		<definition>Ticks</definition>
		///		<description><see cref="DefaultableBoolean.False"/></description>
		/// </item>
		/// <item>
		///		<term><see cref="TickmarkType.Minor"/></term>
		///		<definition>MinorTicks</definition>
		///		<description><see cref="DefaultableBoolean.True"/></description>
		/// </item>
		/// <item>
		///		<term><see cref="TickmarkType.Midpoint"/></term>
		///		<definition>Ticks</definition>
		///		<description><see cref="DefaultableBoolean.False"/></description>
		/// </item>
		/// <item>
		///		<term><see cref="TickmarkType.Midpoint"/></term>
		///		<definition>MinorTicks</definition>
		///		<description><see cref="DefaultableBoolean.False"/></description>
		/// </item>
		/// </list>
		/// <p class="body">
		/// The initial <b>Visible</b> value for each type of tick is shown in the SmartTag for the TrackBar, because the <b>Visible</b> property depends on the TickStyle property of the TrackBar.
		/// </p>
		/// </remarks>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_TickmarkSettings_P_Visible") ]
        public DefaultableBoolean Visible
		{
			get
			{
				return this.visible;
			}

			set 
			{				
				if ( this.visible != value )
				{
					if ( ! Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( "Visible", (int)value, typeof( DefaultableBoolean ) );

					this.visible = value;
					this.NotifyPropChange( TrackBarPropertyIds.TickmarkVisible );
				}
			}
		}
		/// <summary>
		/// Returns the Visible property, having been resolved against the ViewStyle, etc.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool VisibleResolved
		{
			get 
			{
				if ( DefaultableBoolean.Default != this.visible )
					return  DefaultableBoolean.True == this.visible;

				switch ( this.trackBarEditor.ViewStyleResolved )
				{
					case TrackBarViewStyle.Standard:
						return TickmarkType.Minor == this.Type;
					case TrackBarViewStyle.Oppose:
						return TickmarkType.Midpoint == this.Type;
					case TrackBarViewStyle.SingleFloating:
					default:
						return false;
				}
            }
		}
		/// <summary>
		/// Determines if the <see cref="Visible"/> property should be serialized.
		/// </summary>
		protected bool ShouldSerializeVisible( )
		{
			return this.visible != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the <see cref="Visible"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetVisible( )
		{
			this.Visible = DefaultableBoolean.Default;
		}

		#endregion // Visible

		#region Base Class Overrides

		#region Reset
		/// <summary>
		/// Resets these TickmarkSettings to default values.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public virtual void Reset()
		{
			this.ResetAppearance();
			this.ResetExtent();
			this.ResetLocation();		
			this.ResetThickness();
			this.ResetTrackOffset();
			this.ResetVisible();						
		}
		#endregion Reset

		#region ShouldSerialize
		/// <summary>
		/// Returns whether any property of this instance deviates from its default value and should be serialized.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public virtual bool ShouldSerialize()
		{
            return (this.ShouldSerializeAppearance() || this.ShouldSerializeExtent() || this.ShouldSerializeLocation() || this.ShouldSerializeThickness() || this.ShouldSerializeTrackOffset() || this.ShouldSerializeVisible());
		}
		#endregion ShouldSerialize

		#region OnDispose
		/// <summary>
		/// Called by the Dispose method to perform type specific disposal
		/// </summary>
		protected override void OnDispose( )
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset( );
				this.appearanceHolder = null;
			}

			base.OnDispose( );

		}
		#endregion OnDispose

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a sub object property change happens.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source )
			{
				// Let the Tickmark know that its appearance has changed.
				//
				this.NotifyPropChange( TrackBarPropertyIds.TickmarkAppearance );
			}

			base.OnSubObjectPropChanged( propChange );
		}
		#endregion OnSubObjectPropChanged

		#region Tag
		/// <summary>
		/// Gets or sets a userdefined object
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ Browsable( false ) ]
		public override object Tag
		{
			get
			{
				return base.Tag;
			}
			set
			{
				base.Tag = value;
			}
		}
		#endregion Tag

		#region ToString
		/// <summary>
		/// Returns a string representation of this instance
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return string.Empty;
		}
		#endregion ToString
		#endregion // Base Class Overrides
	}
}
