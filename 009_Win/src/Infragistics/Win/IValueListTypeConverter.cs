using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// A TypeConverter for <see cref="IValueList"/>s.
	/// </summary>
	/// <seealso cref="IValueList"/>
	/// <seealso cref="ValueList"/>
	public sealed class IValueListTypeConverter : TypeConverter
	{
		/// <summary>
		/// Convert an <see cref="IValueList"/> to another type - can convert to String.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="destinationType"></param>
		/// <returns></returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if ( destinationType == typeof ( string ) )
				return true;

			return base.CanConvertTo (context, destinationType);
		}// public override bool CanConvertTo(Type destinationType)

		/// <summary>
		/// Converts the <see cref="IValueList"/> to another type. Valid types are String.
		/// </summary>
		/// <param name="context">Underlying owner.</param>
		/// <param name="culture">Specific culture we are conveting to.</param>
		/// <param name="value">The value to convert.</param>
		/// <param name="destinationType">The type of value we want to conver to.</param>
		/// <returns>Converted value.</returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// Validate the destinationType parameter.
			if ( destinationType == null )
				throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_173") ); // "ConvertTo: Parameter destinationType cannot be null."

			if ( destinationType == typeof ( string ) )
			{
				if ( null == value)
					return Shared.SR.GetString("ValueListNull"); // <NULL>

				if (value is ValueList )
					return ((ValueList)value).ToString ();
			
				if ( value is System.Windows.Forms.Control )
					return ((System.Windows.Forms.Control)value).Name;

				return value.ToString ();

			}

			return base.ConvertTo (context, culture, value, destinationType);
		}


	} // public sealed class IValueListTypeConverter : TypeConverter
} // namespace Infragistics.Win
