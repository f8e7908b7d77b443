using System;
using Infragistics.Shared;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Security;
using System.Globalization;

namespace Infragistics.Shared.Serialization
{
	#region Utils

	/// <summary>
	/// Serialization utility class.
	/// </summary>
	[ System.Runtime.InteropServices.ComVisible(false) ]
	public class Utils
	{
		#region Private Constructor

		private Utils() { }

		#endregion Private Constructor

		#region ConvertToString

		/// <summary>
		/// Converts a given value to a string representation. Returns null if the value is null.
		/// </summary>
		/// <param name="value">Value to convert to string.</param>
		/// <param name="useCurrentCulture">Whether to use current culture.</param>
		/// <returns>A string representation of <paramref name="value"/>. Returns null if <paramref name="value"/> is null.</returns>
		public static string ConvertToString( object value, bool useCurrentCulture )
		{
			return ConvertToString( value, null, useCurrentCulture );
		}

		/// <summary>
		/// Converts a given value to a string representation. Returns null if the value is null.
		/// </summary>
		/// <param name="value">Value to convert to string.</param>
		/// <param name="format">If not-null, the value's IFormattable's ToString method is called with this as the format specifier.</param>
		/// <param name="useCurrentCulture">Whether to use current culture.</param>
		/// <returns>A string representation of <paramref name="value"/>. Returns null if <paramref name="value"/> is null.</returns>
		public static string ConvertToString( object value, string format, bool useCurrentCulture )
		{
			// use the culture info rather than its format provider.
			//
			CultureInfo cultureInfo = useCurrentCulture ? CultureInfo.CurrentCulture : CultureInfo.InvariantCulture;
			return ConvertToString( value, format, cultureInfo );
		}

		/// <summary>
		/// Converts a given value to a string representation. Returns null if the value is null.
		/// </summary>
		/// <param name="value">Value to convert to string.</param>
		/// <param name="formatProvider">Format provider to use to convert to string.</param>
		/// <returns>A string representation of <paramref name="value"/>. Returns null if <paramref name="value"/> is null.</returns>
		public static string ConvertToString( object value, IFormatProvider formatProvider )
		{
			return ConvertToString( value, null, formatProvider );
		}

		/// <summary>
		/// Converts a given value to a string representation. Returns null if the value is null.
		/// </summary>
		/// <param name="value">Value to convert to string.</param>
		/// <param name="format">If not-null, the value's IFormattable's ToString method is called with this as the format specifier.</param>
		/// <param name="formatProvider">Format provider to use to convert to string.</param>
		/// <returns>A string representation of <paramref name="value"/>. Returns null if <paramref name="value"/> is null.</returns>
		public static string ConvertToString( object value, string format, IFormatProvider formatProvider )
		{
			if ( null == value )
				return null;

			if ( null == formatProvider )
				formatProvider = CultureInfo.CurrentCulture;

			// Use the IFormattable interface rather than testing for value
			// types one by one.
			//
			IFormattable formattable = value as IFormattable;

			if (null != formattable)
				return formattable.ToString(format, formatProvider);

			// In the conversion, use the culture info rather than its format provider so
			// that values are converted properly in cultures other than the invariant one.
			//
			CultureInfo culture = formatProvider as CultureInfo;

			if (null == culture)
				culture = CultureInfo.CurrentCulture;

			return ConvertValue(value, typeof(string), culture) as string;
		}

		#endregion ConvertToString

		#region ConvertValue

		/// <summary>
		/// Converts the specified value using the format provider into the specified type
		/// </summary>
		/// <param name="value">The value to convert</param>
		/// <param name="destinationType">Type of the converted value</param>
		/// <returns>A converted value</returns>
		public static object ConvertValue( object value, Type destinationType )
		{
			return ConvertValue( value, destinationType, false );
		}

		/// <summary>
		/// Converts the specified value into the specified type using the specified culture.
		/// </summary>
		/// <param name="value">The value to convert</param>
		/// <param name="destinationType">Type of the converted value</param>
		/// <param name="useCurrentCulture">Whether to use CurrentCulture or Invariant culture</param>
		/// <returns>A converted value</returns>
		/// <remarks>
		/// <p class="body">You can use this method used to convert a value into a desired value type. This method
		/// can be useful in particular when you need to convert serialized values to their actual type.</p>
		/// </remarks>
		/// <seealso cref="SerializeProperty(SerializationInfo, String, Object)"/>
		/// <seealso cref="ConvertValue( object, Type, CultureInfo )" />
		public static object ConvertValue( object value, Type destinationType, bool useCurrentCulture )
		{
			CultureInfo culture = useCurrentCulture ? CultureInfo.CurrentCulture : CultureInfo.InvariantCulture;
			return ConvertValue( value, destinationType, culture );
		}

		/// <summary>
		/// Converts a value into the specified value type
		/// </summary>
		/// <param name="value">Value to convert</param>
		/// <param name="destinationType">Type of the value</param>
		/// <param name="culture">Culture to use to convert the value</param>
		/// <returns>Converted value</returns>
		/// <remarks>
		/// <p class="body">You can use this method used to convert a value into a desired value type. This method
		/// can be useful in particular when you need to convert serialized values to their actual type.</p>
		/// </remarks>
		/// <seealso cref="SerializeProperty(SerializationInfo, String, Object)"/>
		/// <seealso cref="ConvertValue( object, Type, bool )" />
		public static object ConvertValue( object value, Type destinationType, CultureInfo culture )
		{
			#region Argument Exceptions
			if ( destinationType == null )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_2") );
			#endregion Argument Exceptions

			// if the value is null, simply return it
			if ( value == null )
				return null;

			// get the type of the value
			Type sourceType = value.GetType( );

			// if both the types are the same quit
			if ( sourceType == destinationType )
				return value;

			// if the value is derived from the desired value, return the value as-is
			// because well it already is the desired type
			if ( destinationType.IsAssignableFrom( sourceType ) )
				return value;

			// create a culture if its null
			if ( culture == null )
				culture = CultureInfo.CurrentCulture;

			// if the value is known to be convertible using the IConvertible interface
			// change its type and return
			IConvertible iConvertible = value as IConvertible;
			if ( iConvertible != null )
			{
				if ( destinationType.IsPrimitive
					|| destinationType == typeof(string)
					|| destinationType == typeof(DateTime)
					)
				{
					return Convert.ChangeType( value, destinationType, culture );
				}
			}

			#region Attempt conversion using a type converter
			// Specified value type is usually different from the destination value type.
			// For instance, my ISerializable classes serialize Colors as strings (using
			// the TypeConverter object) but I need to convert them back to Color objects
			// with this method. In order to achieve this, I check the type converter for
			// the desired type to see if it can convert from the specified value. This requires
			// that my custom types like Colors are TypeConverter enabled.
			TypeConverter typeConverter = TypeDescriptor.GetConverter( destinationType );

			if ( ! typeConverter.CanConvertFrom( sourceType ) )
			{
				// If we can't convert from the source type to the destination type, then try
				// the other direction. That is maybe the source supports converting to the destination.
				//
				TypeConverter sourceTypeConverter = TypeDescriptor.GetConverter( sourceType );
				if ( sourceTypeConverter.CanConvertTo( destinationType ) )
				{
					return sourceTypeConverter.ConvertTo( null, culture, value, destinationType );
				}

				// if both the type converter and the conversion using iConvertible 
				// fail and the desired type is an enum and the value is a valuetype, we try
				if ( destinationType.IsEnum && sourceType.IsValueType )
					return Enum.ToObject( destinationType, value );

				// if we got to here then we are failing so return the value as-is instead of null
				return value;
			}

			// We've checked above that it can convert and we need to use the culture.
			//
			return typeConverter.ConvertFrom(null, culture, value);
			#endregion Attempt conversion using a type converter
		}

		/// <summary>
		/// Converts serialized enum value into a valid Enum value.
		/// </summary>
		/// <param name="value">Value to convert.</param>
		/// <param name="defaultValue">Value to default to if conversion is not possible for whatever reason.</param>
		/// <returns>An Enum object.</returns>
		public static Enum ConvertEnum( object value, Enum defaultValue )
		{
			if ( null == value )
				return defaultValue;

			Type sourceType = value.GetType( );
			Type destinationType = defaultValue.GetType( );

			// If the source is an enum and it is not the same as the destination one, we can't convert.
			if ( sourceType.IsEnum && sourceType != destinationType )
				return defaultValue;

			object valueToTry;
			if ( sourceType == destinationType )
				valueToTry = value;
			else
				valueToTry = DisposableObject.ConvertValue( value, Enum.GetUnderlyingType( destinationType ) );

			// If the enum type is defined
			//
			if ( Enum.IsDefined( destinationType, valueToTry ) )
				return (Enum)Enum.ToObject( destinationType, valueToTry );

			// if the enum has the FlagsAttribute specified, the converted value can be an
			// arbitrary value. in that case, just convert it.
			//
			object[] flagsAttributes = destinationType.GetCustomAttributes( typeof( FlagsAttribute ), false );
			if ( flagsAttributes.Length > 0 && flagsAttributes[ 0 ] is FlagsAttribute )
				return (Enum)Enum.ToObject( destinationType, valueToTry );

			return defaultValue;
		}

		#endregion ConvertValue

		#region XML Serialization Stuff

		#region IsSimpleType

		/// <summary>
		/// Indicates whether the type of the value is a simple type.
		/// </summary>
		public static bool IsSimpleType(object value)
		{
			if (null == value)
				return false;

			return IsSimpleType(value.GetType());
		}

		/// <summary>
		/// Indicates whether the type is a simple type.
		/// </summary>
		public static bool IsSimpleType(Type type)
		{
			if (type == typeof(System.String) ||
				type == typeof(System.Decimal) ||
				type == typeof(System.DateTime) ||
				type == typeof(System.DBNull)
				)
				return true;
			

			if (type.IsPrimitive)
				return true;

			return false;
		}

		#endregion // IsSimpleType

		#region IsSafelySerializable

		/// <summary>
		/// Indicates whether the value can be serialized safely.
		/// </summary>
		public static bool IsSafelySerializable(object value)
		{
			if (null == value)
				return false;

			return IsSafelySerializable(value.GetType());
		}

		/// <summary>
		/// Indicates whether values of the type can be serialized safely.
		/// </summary>
		public static bool IsSafelySerializable(Type type)
		{
			if (null == type)
				return false;

			// Types marked with Serializable attribute.
			if (type.IsSerializable)
				return true;

			// Simple types like int, string, float, etc...
			if (IsSimpleType(type))
				return true;

			// Some classes in framework that are not marked with Serializable attribute,
			// but which are still serializable.
			if (type == typeof(System.Drawing.Size)
				|| type == typeof(System.Drawing.Rectangle)
				|| type == typeof(System.Drawing.Point)
				)
				return true;

			// Image types
			if (type == typeof(System.Drawing.Icon)
				|| type == typeof(System.Drawing.Image)
				|| type.IsSubclassOf(typeof(System.Drawing.Image))
				|| type.IsSubclassOf(typeof(System.Drawing.Icon))
				)
				return true;
			
			// Any other type is unsafe.
			return false;
		}
		
		#endregion // IsSafelySerializable

		#region IsSafelyInfragisticsSerializable

		/// <summary>
		/// Indicates whether the type is safely serializable and marked as serializable with the InfragisticsSerializable attribute.
		/// </summary>
		public static bool IsSafelyInfragisticsSerializable(Type type)
		{
			if (!IsSafelySerializable(type))
				return false;

			object[] serializableAtts = type.GetCustomAttributes(typeof(InfragisticsSerializable), true);
			if (serializableAtts.Length == 0)
				return false;

			InfragisticsSerializable serializableAtt = serializableAtts[0] as InfragisticsSerializable;
			return serializableAtt.Serializable;
		}
		
		#endregion // IsSafelyInfragisticsSerializable

		#region SerializeObjectProperty

		/// <summary>
		/// Serializes a value wrapped in an object wrapper.
		/// </summary>
		public static void SerializeObjectProperty(SerializationInfo info, string name, object value)
		{
			if (null == value || null == info)
				return;

			if ( !IsSafelySerializable( value ) )
				return;

			if (value is Type && DisposableObject.HasSamePublicKey((Type)value))
			{	
				info.AddValue(name, new TypeWrapper((Type)value));
				return;
			}

			ObjectWrapper objWrapper = new ObjectWrapper(value);
			info.AddValue(name, objWrapper);
		}

		#endregion // SerializeObjectProperty		

		#region DeserializeObjectProperty

		/// <summary>
		/// Deserializes a value serialized with SerializeObjectProperty.
		/// </summary>
		public static object DeserializeObjectProperty(SerializationInfo info, string name)
		{
			if (null == info)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_4"));

			return DeserializeObjectHelper(info.GetValue(name, typeof(object)));
		}

		/// <summary>
		/// Deserializes a value serialized with SerializeObjectProperty.
		/// </summary>
		public static object DeserializeObjectProperty(SerializationEntry entry)
		{
			return DeserializeObjectHelper(entry.Value);
		}

		internal static object DeserializeObjectHelper(object value)
		{
			if (null == value)
				return null;

			if (value is ObjectWrapper)
			{
				ObjectWrapper wrapper = (ObjectWrapper)value;

				if ( wrapper.Value != null )
				{
					if ( !IsSafelySerializable(((ObjectWrapper)value).Value) )
					{
						return null;
					}
				}

				
				return wrapper.Value;
			}
			else
			{
				if ( value != null
					&& !IsSafelySerializable(value) )
				{
					return null;
				}
			}

			return value;
		}

		#endregion // DeserializeObjectProperty

		#region SerializeProperty

		/// <summary>
		/// Serializes a property value.
		/// </summary>
		public static void SerializeProperty(SerializationInfo info, string name, object value)
		{
			#region Argument Exceptions
			if (info == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_4"));
			#endregion Argument Exceptions

			if (null == value)
				return;

			// Serialize enum as its underlying type (e.g. int32).
			if (value is Enum)
			{
				info.AddValue(name,
					Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), CultureInfo.InvariantCulture));

				return;
			}
			if ( value is System.Windows.Forms.Cursor )
			{
				info.AddValue(name, new CursorWrapper(value as System.Windows.Forms.Cursor));
				return;
			}

			if ( value is Type 
				&& DisposableObject.HasSamePublicKey((Type)value)
				)
			{
				info.AddValue(name, new TypeWrapper((Type) value));
				return;
			}

			info.AddValue(name, value);
		}

		#endregion // SerializeProperty

		#region DeserializeProperty

		/// <summary>
		/// Deserializes a property value.
		/// </summary>
		public static object DeserializeProperty(SerializationEntry entry, Type destinationType, object defaultValue)
		{
			bool succeeded;
			return DeserializeProperty(entry, destinationType, defaultValue, out succeeded);
		}

		/// <summary>
		/// Deserializes a boolean property value; succeeded is set to whether the conversion succeeded.
		/// </summary>
		public static object DeserializeProperty(SerializationEntry entry, Type destinationType, bool defaultValue, ref bool succeeded)
		{
			return DeserializeProperty(entry, destinationType, (object)defaultValue, out succeeded);
		}

		/// <summary>
		/// Deserializes a property value and reports whether the conversion succeeded.
		/// </summary>
		public static object DeserializeProperty(SerializationEntry entry, Type destinationType, object defaultValue, out bool succeeded)
		{
			object deserializedValue = defaultValue;

			#region Argument Exceptions
			if (destinationType == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_2"));

			if (defaultValue == null)
			{
				if ( destinationType.IsValueType )
					throw new ArgumentException( SR.GetString("LE_ArgumentException_21") );
			}
			else
			{
				if ( defaultValue.GetType() != destinationType
					&& ! defaultValue.GetType().IsSubclassOf(destinationType) )
					throw new ArgumentException( SR.GetString("LE_ArgumentException_21") );
			}
			#endregion Argument Exceptions

			try
			{
				if (destinationType.IsEnum)
				{
					deserializedValue = ConvertEnum( entry.Value, defaultValue as Enum );
				}
				else if ( entry.Value is CursorWrapper
					&& destinationType == typeof(System.Windows.Forms.Cursor) )
				{
					deserializedValue = ((CursorWrapper)entry.Value).Cursor;
				}
				else
				{
					deserializedValue = ConvertValue(entry.Value, destinationType);
				}
				succeeded = true;
			}
			catch
			{
				succeeded = false;
			}

			return deserializedValue;
		}

		#endregion // DeserializeProperty

		#endregion // XML Serialization Stuff
	}
	#endregion Utils
}
