using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinProgressBar 
{
	/// <summary>
	/// Defines properties of UltraProgressBar PercentSetting.
	/// </summary>
	[TypeConverter(typeof(PercentSetting.PercentSettingTypeConverter))]
	public class PercentSetting : Shared.SubObjectBase, System.IComparable
	{
		#region Fields

		// the percent value to display.
		private decimal percent;

		// Appearance holder object.
		private AppearanceHolder appearanceHolder;

		// Appearance holder object.
		private AppearanceHolder fillAppearanceHolder;

		// the PercentSettings appearances.
		private AppearancesCollection appearances;

		#endregion Fields

		#region Ctor

		/// <summary>
		/// Creates a new instance of the PercentSetting class.
		/// </summary>
		/// <param name="percent">The percent.</param>
		public PercentSetting( decimal percent )
		{
			this.percent = percent;
		}

		/// <summary>
		/// Creates a new instance of the PercentSetting class.
		/// </summary>
		public PercentSetting( )
		{
		}

		#endregion Ctor

		#region Properties

		#region Public Properties

        #region Percent

		/// <summary>
		/// Gets or sets the value percent to trigger the appearance.
		/// </summary>
		[ LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_PercentSetting_P_Percent")]
		public decimal Percent 
		{
			get 
			{
				return this.percent;
			}
			set
			{
				if ( this.percent == value )
					return;

				this.percent = value;

				// Notify listeners that the property has been modified.
				this.NotifyPropChange( ProgressBarPropertyIds.Percent );				
			}
		}

		#endregion Percent
		
		#region Appearance

		/// <summary>
		/// Gets or sets the appearance to triggerat the specifed percent.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraProgressBar_P_Appearance")]
        // Added to aid with serialization.
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();

					// Hook up to the holder's notification mechanism.
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.appearanceHolder.Collection = this.appearances;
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

						// Hook up to the holder's notification mechanism.
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Collection = this.appearances;
					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( ProgressBarPropertyIds.Appearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an 'appearance' has been created.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use HasAppearance to test whether the 'appearance' has been created without creating it. Accessing the 'appearance' property will implicitly create it if needed.</p>
		/// </remarks>
        // Added to aid with serialization.
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasAppearance
		{
			get
			{
				if (this.appearanceHolder != null)
					return this.appearanceHolder.HasAppearance;
				return false;
			}
		}

		/// <summary>
		/// Returns true if 'appearance' instance should be serialized at DesingTime.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeAppearance()
		{
			if ( this.HasAppearance )
				return this.appearanceHolder.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets “appearance” to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
                this.appearanceHolder.Reset();

				this.NotifyPropChange( ProgressBarPropertyIds.Appearance );	
			}
		}

		#endregion Appearance

		#region FillAppearance

		/// <summary>
		/// Gets or sets the appearance to triggerat the specifed percent to indicate the 'Fill' area.
		/// </summary>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_UltraProgressBar_P_FillAppearance")]
        // Added to aid with serialization.
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase FillAppearance
		{
			get
			{
				if ( this.fillAppearanceHolder == null )
				{
					this.fillAppearanceHolder = new AppearanceHolder();

					// Hook up to the holder's notification mechanism.
					this.fillAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.fillAppearanceHolder.Collection = this.appearances;
				return this.fillAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.fillAppearanceHolder == null || 
					!this.fillAppearanceHolder.HasAppearance || 
					value != this.fillAppearanceHolder.Appearance )
				{
					if ( this.fillAppearanceHolder == null )
					{
						this.fillAppearanceHolder = new AppearanceHolder();

						// Hook up to the holder's notification mechanism.
						this.fillAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.fillAppearanceHolder.Collection = this.appearances;
					this.fillAppearanceHolder.Appearance = value;
					this.NotifyPropChange( ProgressBarPropertyIds.FillAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if a 'fill appearance' has been created to indicate the 'Fill' area.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use HasFillAppearance to test whether the 'fill appearance' has been created without creating it. Accessing the 'fill appearance' property will implicitly create it if needed.</p>
		/// </remarks>
        // Added to aid with serialization.
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasFillAppearance
		{
			get
			{
				if (this.fillAppearanceHolder != null)
					return this.fillAppearanceHolder.HasAppearance;
				return false;
			}
		}
		
		/// <summary>
		/// Returns true if 'fill appearance' instance should be serialized at DesingTime.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeFillAppearance()
		{
			if ( this.HasFillAppearance )
				return this.fillAppearanceHolder.ShouldSerialize();

			return false;
		}
		
		/// <summary>
		/// Resets “fill appearance” to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetFillAppearance()
		{
			if ( this.HasFillAppearance )
			{
                this.fillAppearanceHolder.Reset();

				this.NotifyPropChange( ProgressBarPropertyIds.FillAppearance );	
			}
		}

		#endregion FillAppearance

        #region Appearances

		/// <summary>
		/// Specifies the collection of appearances to be used by the element. This property is not browsable in the designer.
		/// </summary>
		[Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public AppearancesCollection Appearances
		{
			get { return this.appearances; }
			set 
			{
				this.appearances = value;

				// set or reset the appearance of the AppearanceHolder object
				if ( null != this.appearanceHolder )
					this.appearanceHolder.Collection = value;

				if ( null != this.fillAppearanceHolder )
					this.fillAppearanceHolder.Collection = value;
			}
		}

        #endregion Appearances

		#endregion Public Properties

		#endregion Properties

		#region Methods

		#region Public Methods

		/// <summary>
		/// Used for comparing one percent setting to another.
		/// </summary>
		/// <param name="obj">The object to be compared.</param>
		/// <returns>Returns a value indicating the  relative order of the objects being compared.</returns>
		public virtual int CompareTo( object obj )
		{
			PercentSetting ps = obj as PercentSetting;
			if ( null == ps )
				return 1;

			return this.Percent.CompareTo( ps.Percent );
		}

		#endregion Public Methods

		#endregion Methods

		#region Base class overrides

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object has changed.
		/// </summary>
		/// <param name="propChange">Info about the change.</param>
		protected override void OnSubObjectPropChanged( Shared.PropChangeInfo propChange )
		{
            // Check the subobject instances first instead of just assuming 
            // what it was from - otherwise it could notify as the appearance 
            // when the source was the fillappearance.
			if ( this.HasAppearance && propChange.Source == this.appearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( ProgressBarPropertyIds.Appearance, propChange );
			}
            else if ( this.HasFillAppearance && propChange.Source == this.fillAppearanceHolder.RootAppearance )
            {
                this.NotifyPropChange(ProgressBarPropertyIds.FillAppearance, propChange);
            }
		}
		#endregion  OnSubObjectPropChanged

		// Overrode ToString method so that when we generate code during design-time, the CodeDom will serialize
		// this property also.
		//
		/// <summary>
		/// Overridden.
		/// </summary>
		/// <returns>A string representation of the object.</returns>
		public override string ToString( )
		{
			return string.Format( "PercentSetting [Percent = {0}]", this.Percent );
		}

		#endregion Base class overrides

		#region PercentSettingTypeConverter

		/// <summary>
		/// Custom TypeConverter for the PercentSetting object.
		/// </summary>
		public sealed class PercentSettingTypeConverter : ExpandableObjectConverter 
		{
			/// <summary>
			/// Method to determine if the converter can convert an object to the specified type.
			/// </summary>
			/// <returns>True if the object can be converted to the specified type.</returns>
			public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
			{
				// Handle the conversion of the PercentSetting object to an Instance descriptor.
				//
				if ( typeof(InstanceDescriptor) == destinationType )
				{
					return true;
				}

				// Let the base class handle all others.
				//
				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Method to convert the object to the specified type.
			/// </summary>
			/// <returns>The type converted object.</returns>
			public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if ( null == destinationType )
				{
					throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_173") );
				}

				// Handle the conversion of the PercentSetting object to an Instance descriptor.
				//
				if ( typeof(InstanceDescriptor) == destinationType && value is PercentSetting )
				{
					ConstructorInfo ci = typeof(PercentSetting).GetConstructor( new Type[] { } );

					if ( null != ci )
					{
						return new InstanceDescriptor( ci, new object[] { }, false );
					}
				}

				// Let the base class handle all others.
				//
				return base.ConvertTo(context, culture, value, destinationType);
			}

		}

		#endregion PercentSettingTypeConverter
	}
}
