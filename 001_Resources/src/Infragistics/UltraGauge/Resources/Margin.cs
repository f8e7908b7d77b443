/*
 * Holds four edge values plus a Measure that says whether they are pixels or a proportion of some
 * other value. Every property setter calls Invalidate, so each change is reported through the base
 * appearance object. The nested converter turns a margin into a comma-separated invariant-culture
 * string and back. It also builds an InstanceDescriptor that calls the five-argument constructor,
 * and rebuilds a margin from a dictionary of edited sub-properties. Equals, GetHashCode,
 * ShouldSerialize, Clone and the converter each handle all five values, so a new field has to be
 * added to every one of them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// A four edged margin value.
    /// </summary>
    [TypeConverter( typeof( Margin.MarginConverter ) )]
    public class Margin : GaugeAppearanceObject
    {
        #region Private Variables

		/// <summary>
		/// Unit shared by all four edges; ShouldSerialize treats Pixels as the default.
		/// </summary>
		private Measure _Measure;
		/// <summary>
		/// Edge values, read in the unit given by _Measure; zero is the default that
		/// ShouldSerialize skips.
		/// </summary>
		private Double _Top;
		private Double _Left;
		private Double _Bottom;
        private Double _Right;

        #endregion Private Variables

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Margin"/> class.
        /// </summary>
        public Margin()
			: this( 0.0, 0.0, 0.0, 0.0 )
		{
		}

		/// <summary>
        /// Initializes a new instance of the <see cref="Margin"/> class.
        /// </summary>
		public Margin( double value )
			: this( value, value, value, value )
		{
		}

		/// <summary>
        /// Initializes a new instance of the <see cref="Margin"/> class.
        /// </summary>
		public Margin( double left, double top, double right, double bottom )
			: this( left, top, right, bottom, Measure.Pixels )
		{
		}

		/// <summary>
        /// Initializes a new instance of the <see cref="Margin"/> class.
        /// </summary>
		public Margin( double left, double top, double right, double bottom, Measure measure )
            : base( null )
		{
			// Values go through the properties rather than the fields, so Invalidate runs once per
			// assignment, here while the base holds a null component.
			this.Left = left;
			this.Top = top;
			this.Right = right;
			this.Bottom = bottom;
			
			this.Measure = measure;
        }

        #endregion Constructors

        #region Public Properties

        #region Measure

        /// <summary>
        /// Gets or sets the measurement for the <see cref="Margin"/> property values.
        /// It determines whether the actual value for each of the edges is determined in pixels or as a proportion of some other value.
        /// </summary>
        /// <value>The measurement for the <see cref="Margin"/> values.</value>
        [DefaultValue(Measure.Pixels)]
        [LocalizedDescription("SR_Margin_Measure")]
        public virtual Measure Measure
		{
			get{ return this._Measure; }
			set
			{
				// Stored before Invalidate so that anything reacting to the invalidation reads the
				// new unit.
				this._Measure = value;
				this.Invalidate();
			}
		}

		#endregion //Measure

		#region Top

		/// <summary>
		/// The top of the margin.
		/// </summary>
		[LocalizedDescription("SR_Margin_Top")]
		[DefaultValue(0.0)]
		public virtual double Top
		{
			get{ return this._Top; }
			set
			{
				this._Top = value;
				this.Invalidate();
			}
		}

		#endregion //Top

		#region Left

		/// <summary>
		/// The left of the margin.
		/// </summary>
		[LocalizedDescription("SR_Margin_Left")]
		[DefaultValue(0.0)]
		public virtual double Left
		{
			get{ return this._Left; }
			set
			{
				this._Left = value;
				this.Invalidate();
			}
		}

		#endregion //Left

		#region Bottom
		
		/// <summary>
		/// The bottom of the margin
		/// </summary>
		[LocalizedDescription("SR_Margin_Bottom")]
		[DefaultValue(0.0)]
		public virtual double Bottom
		{
			get{ return this._Bottom; }
			set
			{
				this._Bottom = value;
				this.Invalidate();
			}
		}

		#endregion //Bottom

		#region Right
		
		/// <summary>
		/// The right of the margin
		/// </summary>
		[LocalizedDescription("SR_Margin_Right")]
		[DefaultValue(0.0)]
		public virtual double Right
		{
			get{ return this._Right; }
			set
			{
				this._Right = value;
				this.Invalidate();
			}
		}

		#endregion //Right

		#endregion //Public Properties
		
		#region Base Class Overrides

		#region Public
		#region Equals

		/// <summary>
		/// Returns whether the specified object is equal to this object.
		/// </summary>
		/// <param name="obj">Object to be tested.</param>
		/// <returns><b>true</b> if the specified object is the same as this object, otherwise <b>false</b>.</returns>
		public override bool Equals( object obj )
		{
			// Compares exact double values and the Measure only; the attached gauge component is
			// not part of equality, so a clone counts as equal to its source.
			Margin margin = obj as Margin;
			return 
				margin != null &&
				margin.Left == this.Left && 
				margin.Right == this.Right && 
				margin.Top == this.Top && 
				margin.Bottom == this.Bottom &&
				margin.Measure == this.Measure;
		}

		#endregion //Equals

        #region GetHashCode

        /// <summary>
		/// Returns a hash value for the current object.
		/// </summary>
		/// <returns>The hash value</returns>
		public override int GetHashCode()
		{
			// Hashes the same five values Equals compares, which keeps equal margins hashing
			// alike. XOR cancels matching values: Left=5 and Right=5 cancel, and Top=0 and
			// Bottom=0 add nothing, so Margin(5,0,5,0) hashes like Margin(0). That is allowed
			// because Equals still tells them apart.
			return this.Left.GetHashCode() ^
				this.Right.GetHashCode() ^
				this.Top.GetHashCode() ^
				this.Bottom.GetHashCode() ^
				this.Measure.GetHashCode();
		}

		#endregion //GetHashCode
		#endregion //Public
		#endregion //Base Class Overrides

		#region Internal
		#region Clone

		/// <summary>
		/// Creates a copy of the current object.
		/// </summary>
		/// <returns>A copy of the current object.</returns>
		public virtual Margin Clone()
		{
			// Starts from the zero, Pixels margin and overwrites every value, then attaches the
			// same gauge component as the source.
			Margin margin = new Margin();
			margin.Top = this.Top;
			margin.Bottom = this.Bottom;
			margin.Left = this.Left;
			margin.Right = this.Right;
			margin.Measure = this.Measure;
			margin.SetComponent(this.GaugeComponent);
			return margin;
		}

		#endregion //Clone

		#region ShouldSerialize

		#region All

		/// <summary>
		/// Reads the fields directly and reports true as soon as any value differs from the
		/// defaults of the parameterless constructor, which match the DefaultValue attributes
		/// above.
		/// </summary>
		internal override bool ShouldSerialize()
		{
			return
				base.ShouldSerialize() ||
				this._Measure != Measure.Pixels ||
				this._Left != 0.0 ||
				this._Top != 0.0 ||
				this._Bottom != 0.0 ||
				this._Right != 0.0;
		}

		#endregion //All

		#endregion //ShouldSerialize

		#endregion //Internal
		
		#region Converter

		internal sealed class MarginConverter : GaugeAppearanceObjectTypeConverter
		{
			#region CanConvertFrom

			public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
			{
				// Strings are handled here; every other source type is left to the base converter.
				return sourceType == typeof( System.String ) || base.CanConvertFrom( context, sourceType );
			}

			#endregion //CanConvertFrom

			#region GetValues

			/// <summary>
			/// Parses each part with the standard Double converter in the given culture and keeps
			/// the order of the parts. An unparsable part makes that converter throw, so no partly
			/// filled margin is returned.
			/// </summary>
			private double[] GetValues( string[] stringValues, ITypeDescriptorContext context, CultureInfo culture )
			{
				double[] values = new double[ stringValues.Length ];
				TypeConverter doubleConverter = TypeDescriptor.GetConverter( typeof( Double ) );

				for ( int i = 0; i < values.Length; i++ )
					values[ i ] = (double)doubleConverter.ConvertFromString( context, culture, stringValues[ i ] );
				return values;
			}

			#endregion //GetValues

			#region ConvertFrom

			public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
			{
				// Null and blank input both give null rather than a default margin.
				if ( value == null )
					return null;

				string stringValue = value as System.String;
				if ( stringValue != null )
				{
					stringValue = stringValue.Trim();

					if ( stringValue.Length == 0 )
						return null;
					else
					{
						// The caller's culture is replaced by the invariant one, so decimals
						// always use '.' and parts are split on ','. ConvertTo does the same,
						// which lets its output round-trip.
						culture = CultureInfo.InvariantCulture;
						char comma = culture.TextInfo.ListSeparator[ 0 ];

						// The number of parts picks the form, in left, top, right, bottom order.
						// For example, "1, 2, 3, 4, Pixels" splits into five parts and gives
						// Left=1, Top=2, Right=3, Bottom=4 in pixels.
						string[] parts = stringValue.Split( comma );
						switch ( parts.Length )
						{
								#region 4 parts
							// Four values and no unit: the four-argument constructor supplies
							// Pixels.
							case 4:
							{
								double[] values = this.GetValues( parts, context, culture );
								return new Margin( values[ 0 ], values[ 1 ], values[ 2 ], values[ 3 ] );
							}

								#endregion //4 parts
								#region 5 parts
							case 5:
							{
								string[] valueStrings = new String[] { parts[ 0 ], parts[ 1 ], parts[ 2 ], parts[ 3 ] };
								double[] values = this.GetValues( valueStrings, context, culture );
								// The fifth part must name a Measure member; Enum.Parse is
								// case-sensitive here and throws on an unknown name.
								return new Margin( values[ 0 ], values[ 1 ], values[ 2 ], values[ 3 ], (Measure)Enum.Parse( typeof( Measure ), parts[ 4 ] ) );
							}

								#endregion //5 parts
								#region 1 part

							// One value is applied to every edge, so "3" gives Margin(3, 3, 3, 3)
							// in pixels.
							case 1:
							{
								double[] values = this.GetValues( parts, context, culture );
								return new Margin( values[ 0 ] );
							}

								#endregion //1 part

							// Two, three, or six or more parts are rejected.
							default:
								#region Invalid Input

								throw new ArgumentException();

								#endregion //Invalid Input
						}
					}
				}

				// Non-string values go to the base converter.
				return base.ConvertFrom( context, culture, value );
			}

			#endregion //ConvertFrom

			#region ConvertTo

			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				if ( null == destinationType )
				{
					throw new ArgumentNullException( "destinationType" );
				}

				if ( value is Margin )
				{
					
					#region Destination Type: String

					if (destinationType == typeof(System.String))
					{
						Margin margin = (Margin)value;

						// Always writes all five parts joined by ", ", for example "1, 2, 3, 4,
						// Pixels", which ConvertFrom reads back through its five-part case.
						culture = CultureInfo.InvariantCulture;
						string separator = culture.TextInfo.ListSeparator + " ";

						TypeConverter doubleConverter = TypeDescriptor.GetConverter(typeof(Double));

						string[] stringValues = new string[] { 
							doubleConverter.ConvertToString(context, culture, margin.Left) ,
							doubleConverter.ConvertToString(context, culture, margin.Top), 
							doubleConverter.ConvertToString(context, culture, margin.Right),
							doubleConverter.ConvertToString(context, culture, margin.Bottom),
							margin.Measure.ToString(),
						};

						return string.Join(separator, stringValues);
					}
					#endregion //Destination Type: String
					
					#region Destination Type: InstanceDescriptor
					// Designer code generation asks for this to emit a constructor call.
					if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					{
						return CreateInstanceDescriptor(value);
					}
					#endregion //Destination Type: InstanceDescriptor

				}
				// Non-margin values and any other destination type fall through to the base
				// converter.
				return base.ConvertTo( context, culture, value, destinationType );
			}

			#endregion //ConvertTo

			#region CreateInstanceDescriptor

			protected override System.ComponentModel.Design.Serialization.InstanceDescriptor CreateInstanceDescriptor(object value)
			{
				Margin margin = (Margin)value;
				// Looks up the five-argument constructor by reflection so that the unit is emitted
				// too; if the lookup returns null, the base converter builds the descriptor.
				ConstructorInfo ci = typeof(Margin).GetConstructor(new Type[] { typeof(double), typeof(double), typeof(double), typeof(double), typeof(Measure) });
				if (ci != null)
				{
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] { 
							margin.Left,
							margin.Top,
							margin.Right,
							margin.Bottom,
							margin.Measure});
				}

				return base.CreateInstanceDescriptor(value);
			}

			#endregion //CreateInstanceDescriptor

			#region CreateInstance

			/// <summary>
			/// Rebuilds a whole margin from sub-property values edited in a property grid. All five
			/// entries must be present and have exactly the expected types, so a missing entry or a
			/// boxed int for Left throws ArgumentException.
			/// </summary>
			public override object CreateInstance( ITypeDescriptorContext context, IDictionary propertyValues )
			{
				if ( propertyValues == null )
				{
					throw new ArgumentNullException( "propertyValues" );
				}

				object left = propertyValues[ "Left" ];
				object top = propertyValues[ "Top" ];
				object right = propertyValues[ "Right" ];
				object bottom = propertyValues[ "Bottom" ];
				object measure = propertyValues[ "Measure" ];

				if ( !( left is double ) || !( top is double ) || !( right is double ) || !( bottom is double ) || !( measure is Measure ) )
				{
					throw new ArgumentException();
				}

				Margin instance = new Margin( (double)left, (double)top, (double)right, (double)bottom );
				// The four-argument constructor sets Pixels first, and that value is then replaced
				// with the supplied unit.
				instance.Measure = (Measure)measure;
				return instance;
			}

			#endregion //CreateInstance

			#region GetCreateInstanceSupported

			public override bool GetCreateInstanceSupported( ITypeDescriptorContext context )
			{
				// Tells designers to build a new margin through CreateInstance when a sub-property
				// changes.
				return true;
			}

			#endregion //GetCreateInstanceSupported

			#region GetProperties

			public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
			{
				PropertyDescriptorCollection propertyDescriptors = TypeDescriptor.GetProperties( typeof( Margin ), attributes );
				// Sort lists Left, Top, Right and Bottom first in that order, then the remaining
				// properties such as Measure by name.
				return propertyDescriptors.Sort( new string[] { "Left", "Top", "Right", "Bottom" } );
			}

			#endregion //GetProperties

			#region GetPropertiesSupported

			public override bool GetPropertiesSupported( ITypeDescriptorContext context )
			{
				return true;
			}

			#endregion //GetPropertiesSupported
		}

		#endregion //Converter
    }
}
