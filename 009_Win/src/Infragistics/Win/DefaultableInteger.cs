using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Infragistics.Win.Design;
using Infragistics.Shared;
using System.Reflection;

namespace Infragistics.Win
{
	/// <summary>
	/// DefaultableInteger can represent an integer value or the absence of a value.
	/// </summary>
	/// <remarks>
	/// <para class="body">This struct is used to differentiate an integer property which has not
	/// been set from one that has a value of zero. Also, an integer's default value is zero so
	/// it can't be designer serialized. This struct supports designer serialization
	/// when defaulted.</para>
	/// </remarks>
	/// <seealso cref="DefaultableIntegerTypeConverter"/>
	[TypeConverter( typeof( DefaultableIntegerTypeConverter ) ) ]
	[Serializable()]
	public struct DefaultableInteger : IComparable, IFormattable, IConvertible

	{
		#region Private Variables

		private bool hasValueBeenSet;
		private int integerValue;

		#endregion Private Variables

		#region Constructors

		/// <summary>
		/// Initializes a DefaultableInteger object with an integer value.
		/// </summary>
		/// <param name="value">The value to be assigned to the object.</param>
		public DefaultableInteger(int value)
		{
			hasValueBeenSet = true;
			integerValue = value;
		}

		/// <summary>
		/// Initializes a new instance of DefaultableInteger class.
		/// </summary>
		/// <param name="value">The value to be assigned to the object.</param>
		public DefaultableInteger(DefaultableInteger value)
		{
			hasValueBeenSet = value.hasValueBeenSet;
			integerValue = value.integerValue;
		}

		#endregion Constructors

		#region Static Property Accessors/Methods

		/// <summary>
		/// Gets a value indicating the default state of a DefaultableInteger.
		/// </summary>
		public static DefaultableInteger Default
		{
			get
			{
				return new DefaultableInteger();
			}
		}

		#endregion Static Property Accessors/Methods

		#region Instance Property Accessors

		/// <summary>
		/// Gets a value indicating whether the DefaultableInteger is default.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsDefault
		{
			get
			{
				return hasValueBeenSet == false;
			}
		}

		/// <summary>
		/// Gets the integer.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Value
		{
			get
			{
				return integerValue;
			}
		}

		#endregion Instance Property Accessors

		#region Instance Methods

		/// <summary>
		/// CompareTo
		/// </summary>
		/// <param name="value">Object to compare</param>
		/// <returns></returns>
		public int CompareTo(object value)
		{
			if (value is DefaultableInteger)
			{
				if (this.hasValueBeenSet != ((DefaultableInteger)value).hasValueBeenSet)
				{
					if (this.hasValueBeenSet)
						return 1;
					else
						return -1;
				}
				else
					return integerValue.CompareTo(((DefaultableInteger)value).integerValue);
			}
			else if (!hasValueBeenSet)
				return -1;
			else if (!(value is int))
				return 1;
			return integerValue.CompareTo((int)value);
		}

		/// <summary>
		/// Converts an integer to a DefaultableInteger object.
		/// </summary>
		/// <param name="value">An integer</param>
		/// <returns></returns>
		public static DefaultableInteger FromInteger(int value)
		{
			return new DefaultableInteger(value);
		}

		/// <summary>
		/// Converts a string to a DefaultableInteger object.
		/// </summary>
		/// <param name="s">A string containing an integer</param>
		/// <returns></returns>
		public static DefaultableInteger Parse(string s)
		{
			if (s == null || s.Length < 1)
			{
				return new DefaultableInteger();
			}
			return new DefaultableInteger(int.Parse(s));
		}

		/// <summary>
		/// Converts a string to a DefaultableInteger object using the specified cultural format information.
		/// </summary>
		/// <param name="s">A string containing an integer</param>
		/// <param name="provider">An IFormatProvider that specifies cultural-specific formatting information.</param>
		/// <returns></returns>
		public static DefaultableInteger Parse(string s, IFormatProvider provider)
		{
			if (s == null || s.Length < 1)
			{
				return new DefaultableInteger();
			}
			return new DefaultableInteger(int.Parse(s, provider));
		}

		/// <summary>
		/// Converts a string to a DefaultableInteger object using the specified style and cultural format information.
		/// </summary>
		/// <param name="s">A string containing an integer</param>
		/// <param name="style">A Combination of bitwise flags that indicate the format elements that are allowed to exist in the string.</param>
		/// <param name="provider">An IFormatProvider that specifies cultural-specific formatting information.</param>
		/// <returns></returns>
		public static DefaultableInteger Parse(string s, System.Globalization.NumberStyles style, IFormatProvider provider)
		{
			if (s == null || s.Length < 1)
			{
				return new DefaultableInteger();
			}
			return new DefaultableInteger(int.Parse(s, style, provider));
		}

		/// <summary>
		/// Converts a string to a DefaultableInteger object using the specified style.
		/// </summary>
		/// <param name="s">A string containing an integer</param>
		/// <param name="style">A Combination of bitwise flags that indicate the format elements that are allowed to exist in the string.</param>
		/// <returns></returns>
		public static DefaultableInteger Parse(string s, System.Globalization.NumberStyles style)
		{
			if (s == null || s.Length < 1)
			{
				return new DefaultableInteger();
			}
			return new DefaultableInteger(int.Parse(s, style));
		}

		/// <summary>
		/// Compares the equality of this instance to the object provided.
		/// </summary>
		/// <param name="obj">Object to compare to</param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			if (obj is DefaultableInteger)
			{
				if (this.hasValueBeenSet != ((DefaultableInteger)obj).hasValueBeenSet)
					return false;
				else
					return integerValue == ((DefaultableInteger)obj).integerValue;
			}
			else if (!(obj is int))
				return false;
			return integerValue == (int)obj;
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		public override int GetHashCode()
		{
			return integerValue.GetHashCode();
		}

		/// <summary>
		/// Returns the string representation of this instance.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			if (IsDefault == true)
			{
				return string.Empty;
			}
			else
			{
				return integerValue.ToString();
			}
		}

		#endregion Instance Methods

		#region Operator Overloading

		/// <summary>
		/// Equality operator
		/// </summary>
		/// <param name="x">First operand.</param>
		/// <param name="y">Second operand.</param>
		/// <returns>True if both operands are defaulted or hold the same value.</returns>
		public static bool operator == (DefaultableInteger x, DefaultableInteger y)
		{
			if (x.hasValueBeenSet == y.hasValueBeenSet)
				return x.integerValue == y.integerValue;
			else
				return false;
		} // op_Equality

		/// <summary>
		/// Inequality operator
		/// </summary>
		/// <param name="x">First operand.</param>
		/// <param name="y">Second operand.</param>
		/// <returns>True if the operands are not equal.</returns>
		public static bool operator != (DefaultableInteger x, DefaultableInteger y)
		{
			return !(x == y);
		} // op_Inequality

		/// <summary>
		/// Addition operator. Default when both are defaulted.
		/// </summary>
		/// <param name="a">First DefaultableInteger object</param>
		/// <param name="b">Second DefaultableInteger object</param>
		/// <returns>DefaultableInteger</returns>
		public static DefaultableInteger operator + (DefaultableInteger a, DefaultableInteger b)
		{
			if (a.IsDefault == true && b.IsDefault == true)
			{
				return new DefaultableInteger();
			}
			else
			{
				return new DefaultableInteger(a.integerValue + b.integerValue); 
			}
		} // op_Addition

		/// <summary>
		/// Subtraction operator. Default when both are defaulted.
		/// </summary>
		/// <param name="a">First DefaultableInteger object</param>
		/// <param name="b">Second DefaultableInteger object</param>
		/// <returns>DefaultableInteger</returns>
		public static DefaultableInteger operator - (DefaultableInteger a, DefaultableInteger b)
		{
			if (a.IsDefault == true && b.IsDefault == true)
			{
				return new DefaultableInteger();
			}
			else
			{
				return new DefaultableInteger(a.integerValue - b.integerValue); 
			}
		} // op_Subtraction

		/// <summary>
		/// Multiplication operator. Default when both are defaulted.
		/// </summary>
		/// <param name="a">First DefaultableInteger object</param>
		/// <param name="b">Second DefaultableInteger object</param>
		/// <returns>DefaultableInteger</returns>
		public static DefaultableInteger operator * (DefaultableInteger a, DefaultableInteger b)
		{
			if (a.IsDefault == true && b.IsDefault == true)
			{
				return new DefaultableInteger();
			}
			else
			{
				return new DefaultableInteger(a.integerValue * b.integerValue); 
			}
		}

		/// <summary>
		/// Division operator. Default when both are defaulted.
		/// </summary>
		/// <param name="a">First DefaultableInteger object</param>
		/// <param name="b">Second DefaultableInteger object</param>
		/// <returns>DefaultableInteger</returns>
		public static DefaultableInteger operator / (DefaultableInteger a, DefaultableInteger b)
		{
			if (a.IsDefault == true && b.IsDefault == true)
			{
				return new DefaultableInteger();
			}
			else
			{
				return new DefaultableInteger(a.integerValue / b.integerValue); 
			}
		}

		/// <summary>
		/// Integer conversion operator. Passes the contained value.
		/// </summary>
		/// <param name="value">The value the conversion occurs on.</param>
		/// <returns></returns>
		public static implicit operator int(DefaultableInteger value)
		{
			return value.integerValue;
		}

		/// <summary>
		/// Integer conversion operator. Converts to a value type.
		/// </summary>
		/// <param name="value">The value the conversion occurs on.</param>
		/// <returns></returns>
		public static implicit operator DefaultableInteger(int value)
		{
			return new DefaultableInteger(value);
		}

		#endregion Operator Overloading

		#region IFormattable Interface

		/// <summary>
		/// Returns the string representation of this instance using the specified format.
		/// </summary>
		/// <param name="format">A standard or custom format String.</param>
		/// <returns></returns>
		public string ToString(string format)
		{
			return this.ToString(format, (IFormatProvider)null);
		}

		/// <summary>
		/// Returns the string representation of this instance.
		/// </summary>
		/// <param name="formatProvider">An IFormatProvider instance that provides culture-specific formatting information</param>
		/// <returns></returns>
		public string ToString(IFormatProvider formatProvider)
		{
			return this.ToString((string)null, formatProvider);
		}

		/// <summary>
		/// Returns the string representation of this instance using the specified string format containing int and provider format specifiers.
		/// </summary>
		/// <param name="format">A standard or custom format String.</param>
		/// <param name="formatProvider">An IFormatProvider that supplies culture-specific format information</param>
		/// <returns></returns>
		public string ToString(string format, IFormatProvider formatProvider)
		{
			if (IsDefault == true)
			{
				return string.Empty;
			}
			else
			{
				return integerValue.ToString(format, formatProvider);
			}
		}

		#endregion // IFormattable Interface

		#region IConvertible Interface

		ulong IConvertible.ToUInt64(IFormatProvider provider)
		{
			return ((IConvertible)this.integerValue).ToUInt64(provider);
		}

		sbyte IConvertible.ToSByte(IFormatProvider provider)
		{
			return ((IConvertible)this.integerValue).ToSByte(provider);
		}

		double IConvertible.ToDouble(IFormatProvider provider)
		{
			return ((IConvertible)this.integerValue).ToDouble(provider);
		}

		DateTime IConvertible.ToDateTime(IFormatProvider provider)
		{
			return ((IConvertible)this.integerValue).ToDateTime(provider);
		}

		float IConvertible.ToSingle(IFormatProvider provider)
		{
			return ((IConvertible)this.integerValue).ToSingle(provider);
		}

		bool IConvertible.ToBoolean(IFormatProvider provider)
		{
			return ((IConvertible)this.integerValue).ToBoolean(provider);
		}

		int IConvertible.ToInt32(IFormatProvider provider)
		{
			return ((IConvertible)this.integerValue).ToInt32(provider);
		}

		ushort IConvertible.ToUInt16(IFormatProvider provider)
		{
			return ((IConvertible)this.integerValue).ToUInt16(provider);
		}

		short IConvertible.ToInt16(IFormatProvider provider)
		{
			return ((IConvertible)this.integerValue).ToInt16(provider);
		}

		byte IConvertible.ToByte(IFormatProvider provider)
		{
			return ((IConvertible)this.integerValue).ToByte(provider);
		}

		char IConvertible.ToChar(IFormatProvider provider)
		{
			return ((IConvertible)this.integerValue).ToChar(provider);
		}

		long IConvertible.ToInt64(IFormatProvider provider)
		{
			return ((IConvertible)this.integerValue).ToInt64(provider);
		}

		TypeCode IConvertible.GetTypeCode()
		{
			return TypeCode.Int32;
		}

		decimal IConvertible.ToDecimal(IFormatProvider provider)
		{
			return ((IConvertible)this.integerValue).ToDecimal(provider);
		}

		object IConvertible.ToType(Type conversionType, IFormatProvider provider)
		{
			if (conversionType == typeof(DefaultableInteger))
			{
				return new DefaultableInteger(this);
			}
			else if (conversionType == typeof(string))
			{
				return this.ToString(provider);
			}
			return ((IConvertible)this.integerValue).ToType(conversionType, provider);
		}

		uint IConvertible.ToUInt32(IFormatProvider provider)
		{
			return ((IConvertible)this.integerValue).ToUInt32(provider);
		}

		#endregion // IConvertible Interface
	}
}

namespace Infragistics.Win.Design
{
	#region DefaultableIntegerTypeConverter

	/// <summary>
	/// A class that converts DefaultableInteger objects to a different type and assists in loading and persisting DefaultableInteger objects
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class DefaultableIntegerTypeConverter : System.ComponentModel.TypeConverter
	{
		/// <summary>
		/// Returns whether this converter can convert the object to the specified type, using the specified context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
		/// <returns></returns>
		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
		{
			if ( destinationType == typeof( InstanceDescriptor ) || 
				destinationType == typeof( string ) || destinationType == typeof( int ) )
				return true;

			return base.CanConvertTo(context, destinationType);
		}

		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and culture information.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="culture">A CultureInfo object.</param>
		/// <param name="value">The Object to convert.</param>
		/// <param name="destinationType">The Type to convert the value parameter to.</param>
		/// <returns>An Object that represents the converted value.</returns>
		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == null)
			{
				throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_173" ) );
			}

			if (destinationType == typeof(string) && value is DefaultableInteger)
			{
				DefaultableInteger interval = (DefaultableInteger)value;

				return interval.ToString( culture );
			}
			else if (destinationType == typeof(int) && value is DefaultableInteger )
			{
				DefaultableInteger interval = (DefaultableInteger)value;

				return interval.Value;
			}
			else if (destinationType == typeof(InstanceDescriptor) && value is DefaultableInteger )
			{
				DefaultableInteger interval = (DefaultableInteger)value;

                if (interval.IsDefault)
                {
                    PropertyInfo c = typeof(DefaultableInteger).GetProperty("Default", BindingFlags.Public | BindingFlags.Static);
                    if (c != null)
                        return new InstanceDescriptor(c, new object[0], true);
                }
                else
                {
                    ConstructorInfo c = typeof(DefaultableInteger).GetConstructor(new Type[1] { typeof(int) });

                    if (c != null)
                    {
                        return new InstanceDescriptor(c, new object[1] { ((DefaultableInteger)value).Value }, true);
                    }
                }
			}
			return base.ConvertTo (context,culture,value,destinationType);
		}


		/// <summary>
		/// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="sourceType">A Type that represents the type you want to convert from.</param>
		/// <returns></returns>
		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string) || sourceType == typeof(int))
				return true;

			return base.CanConvertFrom (context,sourceType);
		}

		/// <summary>
		/// Converts the given object to the type of this converter, using the specified context and culture information.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="culture">The CultureInfo to use as the current culture.</param>
		/// <param name="value">The Object to convert.</param>
		/// <returns>An Object that represents the converted value.</returns>
		public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value is string)
				return DefaultableInteger.Parse( (string)value, culture);
			else if (value is int)
				return new DefaultableInteger( (int)value );
			else if (value == null)
			{
				return new DefaultableInteger();
			}

			return base.ConvertFrom (context,culture,value);
		}
	}

	#endregion // DefaultableIntegerTypeConverter
}
