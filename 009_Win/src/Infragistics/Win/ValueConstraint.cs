#region Using directives

using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;

using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win
{
	#region ValueConstraintFlags

	/// <summary>
	/// Identifies the kinds of constraint a <see cref="ValueConstraint"/> holds; used to pick the constraints
	/// that are validated or merged.
	/// </summary>
	[Flags()]
	public enum ValueConstraintFlags
	{
		/// <summary>The value must be one of the items of the Enumeration.</summary>
		EnumeratedValues	= 0x0001,
		/// <summary>The value must equal the FixedValue.</summary>
		FixedValue			= 0x0002,
		/// <summary>The value must be less than MaxExclusive.</summary>
		MaxExclusive		= 0x0004,
		/// <summary>The value must be less than or equal to MaxInclusive.</summary>
		MaxInclusive		= 0x0008,
		/// <summary>The text of the value must be at most MaxLength characters long.</summary>
		MaxLength			= 0x0010,
		/// <summary>The value must be greater than MinExclusive.</summary>
		MinExclusive		= 0x0020,
		/// <summary>The value must be greater than or equal to MinInclusive.</summary>
		MinInclusive		= 0x0040,
		/// <summary>The text of the value must be at least MinLength characters long.</summary>
		MinLength			= 0x0080,
		/// <summary>Null values are rejected when Nullable is False.</summary>
		Nullable			= 0x0100,
		/// <summary>The text of the value must match the RegexPattern.</summary>
		RegexPattern		= 0x0200,
		/// <summary>The value must convert to the type given by ValidateAsType.</summary>
		ValidateAsType		= 0x0400,
		/// <summary>The value must have at most TotalDigits digits.</summary>
		TotalDigits			= 0x0800,
		/// <summary>The value must have at most FractionDigits digits after the decimal separator.</summary>
		FractionDigits		= 0x1000,
		/// <summary>All of the constraints.</summary>
		All					= 0x1FFF
	}

	#endregion // ValueConstraintFlags

	#region ValueConstraint

	/// <summary>
	/// A set of constraints (range, length, pattern, enumeration, ...) a value must satisfy, and the conversions
	/// of values to the data types the editors work with.
	/// </summary>
	public class ValueConstraint
	{
		#region TypeConverterInfo

		/// <summary>
		/// The type converters used to convert a value from one type to another.
		/// </summary>
		public class TypeConverterInfo
		{
			/// <summary>Converter of the destination type that converts from the source type.</summary>
			public TypeConverter convertFromTypeConverter;
			/// <summary>Converter of the source type that converts to the destination type.</summary>
			public TypeConverter convertToTypeConverter;
			/// <summary>True to try the convertFromTypeConverter before the convertToTypeConverter.</summary>
			public bool useConvertFromTypeConverterFirst = true;
		}

		#endregion // TypeConverterInfo

		#region Member Variables

		private static bool useTypeConverterToConvertValue = true;

		private IValueList enumeration;
		private object fixedValue;
		private object maxExclusive;
		private object maxInclusive;
		private object minExclusive;
		private object minInclusive;
		private int maxLength = -1;
		private int minLength = -1;
		private int totalDigits = -1;
		private int fractionDigits = -1;
		private DefaultableBoolean nullable = DefaultableBoolean.Default;
		private string regexPattern;
		private ValidateAsType validateAsType = ValidateAsType.Unknown;
		private bool negativeAllowed;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates a ValueConstraint without any constraints.
		/// </summary>
		public ValueConstraint( )
		{
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Gets or sets whether the editors convert values with the type converters of the owner and the data type.
		/// </summary>
		public static bool UseTypeConverterToConvertValue
		{
			get { return useTypeConverterToConvertValue; }
			set { useTypeConverterToConvertValue = value; }
		}

		/// <summary>
		/// Gets or sets the list of the values allowed.
		/// </summary>
		public IValueList Enumeration
		{
			get { return this.enumeration; }
			set { this.enumeration = value; }
		}

		/// <summary>
		/// Gets or sets the only value allowed.
		/// </summary>
		public object FixedValue
		{
			get { return this.fixedValue; }
			set { this.fixedValue = value; }
		}

		/// <summary>
		/// Gets or sets the value all values must be less than.
		/// </summary>
		public object MaxExclusive
		{
			get { return this.maxExclusive; }
			set { this.maxExclusive = value; }
		}

		/// <summary>
		/// Gets or sets the largest value allowed.
		/// </summary>
		public object MaxInclusive
		{
			get { return this.maxInclusive; }
			set { this.maxInclusive = value; }
		}

		/// <summary>
		/// Gets or sets the value all values must be greater than.
		/// </summary>
		public object MinExclusive
		{
			get { return this.minExclusive; }
			set { this.minExclusive = value; }
		}

		/// <summary>
		/// Gets or sets the smallest value allowed.
		/// </summary>
		public object MinInclusive
		{
			get { return this.minInclusive; }
			set { this.minInclusive = value; }
		}

		/// <summary>
		/// Gets or sets the maximum length of the text of a value (-1 for none).
		/// </summary>
		public int MaxLength
		{
			get { return this.maxLength; }
			set { this.maxLength = value; }
		}

		/// <summary>
		/// Gets or sets the minimum length of the text of a value (-1 for none).
		/// </summary>
		public int MinLength
		{
			get { return this.minLength; }
			set { this.minLength = value; }
		}

		/// <summary>
		/// Gets or sets the maximum number of digits of a value (-1 for none).
		/// </summary>
		public int TotalDigits
		{
			get { return this.totalDigits; }
			set { this.totalDigits = value; }
		}

		/// <summary>
		/// Gets or sets the maximum number of digits after the decimal separator (-1 for none).
		/// </summary>
		public int FractionDigits
		{
			get { return this.fractionDigits; }
			set { this.fractionDigits = value; }
		}

		/// <summary>
		/// Gets or sets whether null values are allowed.
		/// </summary>
		public DefaultableBoolean Nullable
		{
			get { return this.nullable; }
			set { this.nullable = value; }
		}

		/// <summary>
		/// Gets or sets a regular expression the text of a value must match in full.
		/// </summary>
		public string RegexPattern
		{
			get { return this.regexPattern; }
			set { this.regexPattern = value; }
		}

		/// <summary>
		/// Gets or sets the type values are validated as.
		/// </summary>
		public ValidateAsType ValidateAsType
		{
			get { return this.validateAsType; }
			set { this.validateAsType = value; }
		}

		/// <summary>Returns true if an Enumeration is set.</summary>
		public bool HasEnumeration { get { return null != this.enumeration; } }

		/// <summary>Returns true if a FixedValue is set.</summary>
		public bool HasFixedValue { get { return ValueConstraint.IsSet( this.fixedValue ); } }

		/// <summary>Returns true if MaxExclusive is set.</summary>
		public bool HasMaxExclusive { get { return ValueConstraint.IsSet( this.maxExclusive ); } }

		/// <summary>Returns true if MaxInclusive is set.</summary>
		public bool HasMaxInclusive { get { return ValueConstraint.IsSet( this.maxInclusive ); } }

		/// <summary>Returns true if MinExclusive is set.</summary>
		public bool HasMinExclusive { get { return ValueConstraint.IsSet( this.minExclusive ); } }

		/// <summary>Returns true if MinInclusive is set.</summary>
		public bool HasMinInclusive { get { return ValueConstraint.IsSet( this.minInclusive ); } }

		/// <summary>Returns true if MaxLength is set.</summary>
		public bool HasMaxLength { get { return this.maxLength >= 0; } }

		/// <summary>Returns true if MinLength is set.</summary>
		public bool HasMinLength { get { return this.minLength >= 0; } }

		/// <summary>Returns true if TotalDigits is set.</summary>
		public bool HasTotalDigits { get { return this.totalDigits >= 0; } }

		/// <summary>Returns true if FractionDigits is set.</summary>
		public bool HasFractionDigits { get { return this.fractionDigits >= 0; } }

		/// <summary>Returns true if a RegexPattern is set.</summary>
		public bool HasRegexPattern { get { return null != this.regexPattern && this.regexPattern.Length > 0; } }

		/// <summary>
		/// Returns true if any constraint is set.
		/// </summary>
		public bool HasAnyConstraints
		{
			get
			{
				return this.HasEnumeration || this.HasFixedValue
					|| this.HasMaxExclusive || this.HasMaxInclusive || this.HasMinExclusive || this.HasMinInclusive
					|| this.HasMaxLength || this.HasMinLength || this.HasTotalDigits || this.HasFractionDigits
					|| this.HasRegexPattern || DefaultableBoolean.False == this.nullable
					|| ValidateAsType.Unknown != this.validateAsType;
			}
		}

		#endregion // Properties

		#region None, Range, NegativeAllowed

		/// <summary>
		/// Returns a constraint without any constraints: every value passes.
		/// </summary>
		public static ValueConstraint None
		{
			get { return new ValueConstraint( ); }
		}

		/// <summary>
		/// Returns a range of numbers from zero up: negative values do not pass unless the range is combined
		/// with <see cref="NegativeAllowed"/> (<c>Range | NegativeAllowed</c>).
		/// </summary>
		public static ValueConstraint Range
		{
			get
			{
				ValueConstraint range = new ValueConstraint( );
				range.minInclusive = 0;
				return range;
			}
		}

		/// <summary>
		/// Returns a constraint that lets negative numbers pass: combined with <see cref="Range"/>, it lifts the
		/// lower limit of zero of the range.
		/// </summary>
		public static ValueConstraint NegativeAllowed
		{
			get
			{
				ValueConstraint negative = new ValueConstraint( );
				negative.negativeAllowed = true;
				return negative;
			}
		}

		/// <summary>
		/// Returns a constraint holding the constraints of both; where either lets negative numbers pass,
		/// a lower limit of zero is lifted.
		/// </summary>
		public static ValueConstraint operator |( ValueConstraint constraint1, ValueConstraint constraint2 )
		{
			ValueConstraint combined = new ValueConstraint( );
			combined.Merge( constraint1 );
			combined.Merge( constraint2 );
			combined.negativeAllowed = ( null != constraint1 && constraint1.negativeAllowed ) || ( null != constraint2 && constraint2.negativeAllowed );

			if ( combined.negativeAllowed && 0.Equals( combined.minInclusive ) )
				combined.minInclusive = null;

			return combined;
		}

		#endregion // None, Range, NegativeAllowed

		#region Merge

		/// <summary>
		/// Takes over the constraints of the source that this constraint does not set.
		/// </summary>
		public void Merge( ValueConstraint source )
		{
			this.Merge( source, ValueConstraintFlags.All );
		}

		/// <summary>
		/// Takes over the constraints of the source selected by the flags that this constraint does not set.
		/// </summary>
		public void Merge( ValueConstraint source, ValueConstraintFlags flags )
		{
			if ( null == source )
				return;

			if ( 0 != ( flags & ValueConstraintFlags.EnumeratedValues ) && !this.HasEnumeration )
				this.enumeration = source.enumeration;
			if ( 0 != ( flags & ValueConstraintFlags.FixedValue ) && !this.HasFixedValue )
				this.fixedValue = source.fixedValue;
			if ( 0 != ( flags & ValueConstraintFlags.MaxExclusive ) && !this.HasMaxExclusive )
				this.maxExclusive = source.maxExclusive;
			if ( 0 != ( flags & ValueConstraintFlags.MaxInclusive ) && !this.HasMaxInclusive )
				this.maxInclusive = source.maxInclusive;
			if ( 0 != ( flags & ValueConstraintFlags.MinExclusive ) && !this.HasMinExclusive )
				this.minExclusive = source.minExclusive;
			if ( 0 != ( flags & ValueConstraintFlags.MinInclusive ) && !this.HasMinInclusive )
				this.minInclusive = source.minInclusive;
			if ( 0 != ( flags & ValueConstraintFlags.MaxLength ) && !this.HasMaxLength )
				this.maxLength = source.maxLength;
			if ( 0 != ( flags & ValueConstraintFlags.MinLength ) && !this.HasMinLength )
				this.minLength = source.minLength;
			if ( 0 != ( flags & ValueConstraintFlags.TotalDigits ) && !this.HasTotalDigits )
				this.totalDigits = source.totalDigits;
			if ( 0 != ( flags & ValueConstraintFlags.FractionDigits ) && !this.HasFractionDigits )
				this.fractionDigits = source.fractionDigits;
			if ( 0 != ( flags & ValueConstraintFlags.RegexPattern ) && !this.HasRegexPattern )
				this.regexPattern = source.regexPattern;
			if ( 0 != ( flags & ValueConstraintFlags.Nullable ) && DefaultableBoolean.Default == this.nullable )
				this.nullable = source.nullable;
			if ( 0 != ( flags & ValueConstraintFlags.ValidateAsType ) && ValidateAsType.Unknown == this.validateAsType )
				this.validateAsType = source.validateAsType;
		}

		#endregion // Merge

		#region InitializeFrom

		/// <summary>
		/// Copies the constraints the source sets; with resetOthers the ones it does not set are cleared too.
		/// </summary>
		public void InitializeFrom( ValueConstraint source, bool resetOthers )
		{
			if ( null == source )
				return;

			if ( source.HasEnumeration || resetOthers ) this.Enumeration = source.Enumeration;
			if ( source.HasFixedValue || resetOthers ) this.FixedValue = source.FixedValue;
			if ( source.HasMaxExclusive || resetOthers ) this.MaxExclusive = source.MaxExclusive;
			if ( source.HasMaxInclusive || resetOthers ) this.MaxInclusive = source.MaxInclusive;
			if ( source.HasMinExclusive || resetOthers ) this.MinExclusive = source.MinExclusive;
			if ( source.HasMinInclusive || resetOthers ) this.MinInclusive = source.MinInclusive;
			if ( source.HasMaxLength || resetOthers ) this.MaxLength = source.MaxLength;
			if ( source.HasMinLength || resetOthers ) this.MinLength = source.MinLength;
			if ( source.HasTotalDigits || resetOthers ) this.TotalDigits = source.TotalDigits;
			if ( source.HasFractionDigits || resetOthers ) this.FractionDigits = source.FractionDigits;
			if ( source.HasRegexPattern || resetOthers ) this.RegexPattern = source.RegexPattern;
			if ( DefaultableBoolean.Default != source.Nullable || resetOthers ) this.Nullable = source.Nullable;
			if ( ValidateAsType.Unknown != source.ValidateAsType || resetOthers ) this.ValidateAsType = source.ValidateAsType;
		}

		#endregion // InitializeFrom

		#region Validate

		/// <summary>
		/// Checks the value against the constraints selected by the flags.
		/// </summary>
		/// <param name="value">The value to check.</param>
		/// <param name="dataType">The type of the data; used when ValidateAsType is not set.</param>
		/// <param name="flags">The constraints to check.</param>
		/// <param name="formatProvider">Used to convert the value and the limits.</param>
		/// <param name="format">Used to convert the value and the limits.</param>
		/// <param name="errorMessage">Receives the reason when the value fails.</param>
		/// <returns>True if the value satisfies the constraints.</returns>
		public bool Validate( object value, Type dataType, ValueConstraintFlags flags, IFormatProvider formatProvider, string format, ref string errorMessage )
		{
			if ( null == value || DBNull.Value == value )
			{
				if ( 0 != ( flags & ValueConstraintFlags.Nullable ) && DefaultableBoolean.False == this.nullable )
				{
					errorMessage = SR.GetString( "ValueConstraint_NullNotAllowed" );
					return false;
				}

				return true;
			}

			Type type = this.validateAsType != ValidateAsType.Unknown
				? ValueConstraint.GetTypeFromValidateAsType( this.validateAsType )
				: dataType;

			if ( null == type )
				type = value.GetType( );

			object typedValue = ValueConstraint.ValueToDataValue( value, type, formatProvider, format );

			if ( null == typedValue )
			{
				errorMessage = SR.GetString( "ValueConstraint_InvalidType", value, type.Name );
				return false;
			}

			if ( 0 != ( flags & ValueConstraintFlags.ValidateAsType ) && !ValueConstraint.IsInValidateAsTypeRange( typedValue, this.validateAsType ) )
			{
				errorMessage = SR.GetString( "ValueConstraint_InvalidType", value, this.validateAsType );
				return false;
			}

			if ( 0 != ( flags & ValueConstraintFlags.FixedValue ) && this.HasFixedValue &&
				0 != ValueConstraint.Compare( typedValue, this.fixedValue, type, formatProvider, format ) )
			{
				errorMessage = SR.GetString( "ValueConstraint_FixedValue", this.fixedValue );
				return false;
			}

			if ( 0 != ( flags & ValueConstraintFlags.EnumeratedValues ) && this.HasEnumeration && !this.IsInEnumeration( typedValue, type, formatProvider, format ) )
			{
				errorMessage = SR.GetString( "ValueConstraint_Enumeration" );
				return false;
			}

			if ( 0 != ( flags & ValueConstraintFlags.MinInclusive ) && this.HasMinInclusive &&
				ValueConstraint.Compare( typedValue, this.minInclusive, type, formatProvider, format ) < 0 )
			{
				errorMessage = SR.GetString( "ValueConstraint_MinInclusive", this.minInclusive );
				return false;
			}

			if ( 0 != ( flags & ValueConstraintFlags.MinExclusive ) && this.HasMinExclusive &&
				ValueConstraint.Compare( typedValue, this.minExclusive, type, formatProvider, format ) <= 0 )
			{
				errorMessage = SR.GetString( "ValueConstraint_MinExclusive", this.minExclusive );
				return false;
			}

			if ( 0 != ( flags & ValueConstraintFlags.MaxInclusive ) && this.HasMaxInclusive &&
				ValueConstraint.Compare( typedValue, this.maxInclusive, type, formatProvider, format ) > 0 )
			{
				errorMessage = SR.GetString( "ValueConstraint_MaxInclusive", this.maxInclusive );
				return false;
			}

			if ( 0 != ( flags & ValueConstraintFlags.MaxExclusive ) && this.HasMaxExclusive &&
				ValueConstraint.Compare( typedValue, this.maxExclusive, type, formatProvider, format ) >= 0 )
			{
				errorMessage = SR.GetString( "ValueConstraint_MaxExclusive", this.maxExclusive );
				return false;
			}

			string text = ValueConstraint.ValueToDataValue( typedValue, typeof( string ), formatProvider, format ) as string;

			if ( null == text )
				text = string.Empty;

			if ( 0 != ( flags & ValueConstraintFlags.MinLength ) && this.HasMinLength && text.Length < this.minLength )
			{
				errorMessage = SR.GetString( "ValueConstraint_MinLength", this.minLength );
				return false;
			}

			if ( 0 != ( flags & ValueConstraintFlags.MaxLength ) && this.HasMaxLength && text.Length > this.maxLength )
			{
				errorMessage = SR.GetString( "ValueConstraint_MaxLength", this.maxLength );
				return false;
			}

			if ( 0 != ( flags & ValueConstraintFlags.RegexPattern ) && this.HasRegexPattern &&
				!Regex.IsMatch( text, "^(?:" + this.regexPattern + ")$" ) )
			{
				errorMessage = SR.GetString( "ValueConstraint_RegexPattern", this.regexPattern );
				return false;
			}

			if ( ( this.HasTotalDigits && 0 != ( flags & ValueConstraintFlags.TotalDigits ) ) ||
				( this.HasFractionDigits && 0 != ( flags & ValueConstraintFlags.FractionDigits ) ) )
			{
				object decimalValue = ValueConstraint.ValueToDataValue( typedValue, typeof( decimal ), formatProvider, format );

				if ( decimalValue is decimal )
				{
					string digits = Math.Abs( (decimal)decimalValue ).ToString( CultureInfo.InvariantCulture );
					int pointIndex = digits.IndexOf( '.' );
					string fraction = pointIndex < 0 ? string.Empty : digits.Substring( pointIndex + 1 ).TrimEnd( '0' );
					string integer = ( pointIndex < 0 ? digits : digits.Substring( 0, pointIndex ) ).TrimStart( '0' );

					if ( 0 != ( flags & ValueConstraintFlags.TotalDigits ) && this.HasTotalDigits && integer.Length + fraction.Length > this.totalDigits )
					{
						errorMessage = SR.GetString( "ValueConstraint_TotalDigits", this.totalDigits );
						return false;
					}

					if ( 0 != ( flags & ValueConstraintFlags.FractionDigits ) && this.HasFractionDigits && fraction.Length > this.fractionDigits )
					{
						errorMessage = SR.GetString( "ValueConstraint_FractionDigits", this.fractionDigits );
						return false;
					}
				}
			}

			return true;
		}

		#endregion // Validate

		#region IsInEnumeration

		private bool IsInEnumeration( object typedValue, Type type, IFormatProvider formatProvider, string format )
		{
			for ( int i = 0, count = this.enumeration.ItemCount; i < count; i++ )
			{
				object item = this.enumeration.GetValue( i );

				if ( null != item && DBNull.Value != item && 0 == ValueConstraint.Compare( typedValue, item, type, formatProvider, format ) )
					return true;
			}

			return false;
		}

		#endregion // IsInEnumeration

		#region Compare

		// Compares the value with a limit after converting the limit to the type of the value; a limit
		// that does not convert counts as unequal (and greater).
		private static int Compare( object typedValue, object limit, Type type, IFormatProvider formatProvider, string format )
		{
			object typedLimit = ValueConstraint.ValueToDataValue( limit, type, formatProvider, format );

			if ( null == typedLimit )
				return -1;

			if ( typedValue is IComparable && typedValue.GetType( ) == typedLimit.GetType( ) )
				return ( (IComparable)typedValue ).CompareTo( typedLimit );

			return typedValue.Equals( typedLimit ) ? 0 : -1;
		}

		#endregion // Compare

		#region IsSet

		private static bool IsSet( object value )
		{
			return null != value && DBNull.Value != value;
		}

		#endregion // IsSet

		#region GetValidateAsTypeFromType

		/// <summary>
		/// Returns the ValidateAsType matching a data type, or Unknown.
		/// </summary>
		public static ValidateAsType GetValidateAsTypeFromType( Type type )
		{
			if ( null == type )
				return ValidateAsType.Unknown;

			Type underlyingType = System.Nullable.GetUnderlyingType( type );
			if ( null != underlyingType )
				type = underlyingType;

			if ( typeof( bool ) == type ) return ValidateAsType.Boolean;
			if ( typeof( sbyte ) == type ) return ValidateAsType.Byte;
			if ( typeof( byte ) == type ) return ValidateAsType.UnsignedByte;
			if ( typeof( DateTime ) == type ) return ValidateAsType.DateTime;
			if ( typeof( decimal ) == type ) return ValidateAsType.Decimal;
			if ( typeof( double ) == type ) return ValidateAsType.Double;
			if ( typeof( float ) == type ) return ValidateAsType.Float;
			if ( typeof( short ) == type ) return ValidateAsType.Integer16;
			if ( typeof( int ) == type ) return ValidateAsType.Integer32;
			if ( typeof( long ) == type ) return ValidateAsType.Integer64;
			if ( typeof( ushort ) == type ) return ValidateAsType.UnsignedInteger16;
			if ( typeof( uint ) == type ) return ValidateAsType.UnsignedInteger32;
			if ( typeof( ulong ) == type ) return ValidateAsType.UnsignedInteger64;
			if ( typeof( string ) == type ) return ValidateAsType.Text;
			if ( typeof( TimeSpan ) == type ) return ValidateAsType.TimeSpan;
			if ( typeof( Uri ) == type ) return ValidateAsType.Uri;

			return ValidateAsType.Unknown;
		}

		#endregion // GetValidateAsTypeFromType

		#region GetTypeFromValidateAsType

		private static Type GetTypeFromValidateAsType( ValidateAsType validateAsType )
		{
			switch ( validateAsType )
			{
				case ValidateAsType.Boolean:				return typeof( bool );
				case ValidateAsType.Byte:					return typeof( sbyte );
				case ValidateAsType.UnsignedByte:			return typeof( byte );
				case ValidateAsType.DateTime:				return typeof( DateTime );
				case ValidateAsType.Decimal:				return typeof( decimal );
				case ValidateAsType.Double:					return typeof( double );
				case ValidateAsType.Float:					return typeof( float );
				case ValidateAsType.Integer16:				return typeof( short );
				case ValidateAsType.Integer32:				return typeof( int );
				case ValidateAsType.Integer64:
				case ValidateAsType.NegativeInteger64:
				case ValidateAsType.NonNegativeInteger64:
				case ValidateAsType.NonPositiveInteger64:
				case ValidateAsType.PositiveInteger64:		return typeof( long );
				case ValidateAsType.UnsignedInteger16:		return typeof( ushort );
				case ValidateAsType.UnsignedInteger32:		return typeof( uint );
				case ValidateAsType.UnsignedInteger64:		return typeof( ulong );
				case ValidateAsType.Text:					return typeof( string );
				case ValidateAsType.TimeSpan:				return typeof( TimeSpan );
				case ValidateAsType.Uri:					return typeof( Uri );
			}

			return null;
		}

		#endregion // GetTypeFromValidateAsType

		#region IsInValidateAsTypeRange

		// The signed ValidateAsType values restrict the sign of the (long) value.
		private static bool IsInValidateAsTypeRange( object typedValue, ValidateAsType validateAsType )
		{
			switch ( validateAsType )
			{
				case ValidateAsType.NegativeInteger64:		return (long)typedValue < 0;
				case ValidateAsType.NonNegativeInteger64:	return (long)typedValue >= 0;
				case ValidateAsType.NonPositiveInteger64:	return (long)typedValue <= 0;
				case ValidateAsType.PositiveInteger64:		return (long)typedValue > 0;
			}

			return true;
		}

		#endregion // IsInValidateAsTypeRange

		#region GetTypeConverterInfo

		/// <summary>
		/// Returns the type converters that convert values of one type to another.
		/// </summary>
		public static TypeConverterInfo GetTypeConverterInfo( Type fromType, Type toType )
		{
			TypeConverterInfo info = new TypeConverterInfo( );

			if ( null != toType )
			{
				TypeConverter converter = TypeDescriptor.GetConverter( toType );
				if ( null != fromType && null != converter && converter.CanConvertFrom( fromType ) )
					info.convertFromTypeConverter = converter;
			}

			if ( null != fromType )
			{
				TypeConverter converter = TypeDescriptor.GetConverter( fromType );
				if ( null != toType && null != converter && converter.CanConvertTo( toType ) )
					info.convertToTypeConverter = converter;
			}

			return info;
		}

		#endregion // GetTypeConverterInfo

		#region ValueToDataValue

		/// <summary>
		/// Converts a value to the data type, parsing text with the format provider and format.
		/// </summary>
		/// <returns>The converted value; null if the value can not be converted. Null and DBNull are returned as they are.</returns>
		public static object ValueToDataValue( object value, Type type, IFormatProvider formatProvider, string format )
		{
			return ValueConstraint.ValueToDataValue( value, type, formatProvider, format, null );
		}

		/// <summary>
		/// Converts a value to the data type, trying the type converters of the info first.
		/// </summary>
		/// <returns>The converted value; null if the value can not be converted. Null and DBNull are returned as they are.</returns>
		public static object ValueToDataValue( object value, Type type, IFormatProvider formatProvider, string format, TypeConverterInfo typeConverterInfo )
		{
			if ( null == value || DBNull.Value == value || null == type )
				return value;

			Type underlyingType = System.Nullable.GetUnderlyingType( type );
			if ( null != underlyingType )
				type = underlyingType;

			if ( type.IsInstanceOfType( value ) )
				return value;

			CultureInfo culture = formatProvider as CultureInfo;

			if ( null != typeConverterInfo )
			{
				TypeConverter first = typeConverterInfo.useConvertFromTypeConverterFirst ? typeConverterInfo.convertFromTypeConverter : typeConverterInfo.convertToTypeConverter;
				TypeConverter second = typeConverterInfo.useConvertFromTypeConverterFirst ? typeConverterInfo.convertToTypeConverter : typeConverterInfo.convertFromTypeConverter;

				foreach ( TypeConverter converter in new TypeConverter[] { first, second } )
				{
					if ( null == converter )
						continue;

					try
					{
						if ( converter == typeConverterInfo.convertFromTypeConverter && converter.CanConvertFrom( value.GetType( ) ) )
							return converter.ConvertFrom( null, culture, value );

						if ( converter == typeConverterInfo.convertToTypeConverter && converter.CanConvertTo( type ) )
							return converter.ConvertTo( null, culture, value, type );
					}
					catch ( Exception )
					{
					}
				}
			}

			if ( typeof( string ) == type )
			{
				if ( value is IFormattable )
					return ( (IFormattable)value ).ToString( string.IsNullOrEmpty( format ) ? null : format, formatProvider );

				return value.ToString( );
			}

			string text = value as string;

			if ( null != text )
				return ValueConstraint.ParseText( text.Trim( ), type, formatProvider, format );

			try
			{
				if ( type.IsEnum )
				{
					if ( value is IConvertible && Enum.GetUnderlyingType( type ) != typeof( bool ) )
						return Enum.ToObject( type, Convert.ChangeType( value, Enum.GetUnderlyingType( type ), CultureInfo.InvariantCulture ) );
				}
				else if ( value is IConvertible && typeof( IConvertible ).IsAssignableFrom( type ) )
				{
					return Convert.ChangeType( value, type, formatProvider );
				}
			}
			catch ( Exception )
			{
			}

			try
			{
				TypeConverter converter = TypeDescriptor.GetConverter( type );
				if ( null != converter && converter.CanConvertFrom( value.GetType( ) ) )
					return converter.ConvertFrom( null, culture, value );

				converter = TypeDescriptor.GetConverter( value.GetType( ) );
				if ( null != converter && converter.CanConvertTo( type ) )
					return converter.ConvertTo( null, culture, value, type );
			}
			catch ( Exception )
			{
			}

			return null;
		}

		#endregion // ValueToDataValue

		#region ParseText

		private static object ParseText( string text, Type type, IFormatProvider formatProvider, string format )
		{
			try
			{
				if ( typeof( DateTime ) == type )
				{
					DateTime date;
					if ( !string.IsNullOrEmpty( format ) &&
						DateTime.TryParseExact( text, format, formatProvider, DateTimeStyles.AllowWhiteSpaces, out date ) )
						return date;

					if ( DateTime.TryParse( text, formatProvider, DateTimeStyles.AllowWhiteSpaces, out date ) )
						return date;

					return null;
				}

				if ( typeof( TimeSpan ) == type )
				{
					TimeSpan span;
					return TimeSpan.TryParse( text, out span ) ? (object)span : null;
				}

				if ( typeof( bool ) == type )
				{
					bool flag;
					if ( bool.TryParse( text, out flag ) )
						return flag;

					decimal number;
					if ( decimal.TryParse( text, NumberStyles.Any, formatProvider, out number ) )
						return 0 != number;

					return null;
				}

				if ( typeof( Guid ) == type )
					return new Guid( text );

				if ( typeof( Uri ) == type )
				{
					Uri uri;
					return Uri.TryCreate( text, UriKind.RelativeOrAbsolute, out uri ) ? uri : null;
				}

				if ( type.IsEnum )
					return Enum.Parse( type, text, true );

				if ( typeof( char ) == type )
					return 1 == text.Length ? (object)text[0] : null;

				if ( Utilities.IsNumericType( type ) )
				{
					// Numbers are parsed as decimals (currency symbols, group separators and parentheses allowed)
					// and then changed to the type, so that overflows fail.
					decimal number;
					if ( decimal.TryParse( text, NumberStyles.Any, formatProvider, out number ) )
						return ( decimal.Truncate( number ) != number && typeof( decimal ) != type && typeof( double ) != type && typeof( float ) != type )
							? null : Convert.ChangeType( number, type, formatProvider );

					double real;
					if ( ( typeof( double ) == type || typeof( float ) == type ) &&
						double.TryParse( text, NumberStyles.Any, formatProvider, out real ) )
						return Convert.ChangeType( real, type, formatProvider );

					return null;
				}

				TypeConverter converter = TypeDescriptor.GetConverter( type );
				if ( null != converter && converter.CanConvertFrom( typeof( string ) ) )
					return converter.ConvertFrom( null, formatProvider as CultureInfo, text );
			}
			catch ( Exception )
			{
			}

			return null;
		}

		#endregion // ParseText
	}

	#endregion // ValueConstraint
}
