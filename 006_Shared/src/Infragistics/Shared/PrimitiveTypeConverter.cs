/*
 * Converts between strings and a property's current value, using that value's runtime type as the
 * target type. ConvertFrom reads the current value through the context's property descriptor,
 * treats null, DBNull and empty strings specially, and otherwise converts with Utils.ConvertValue,
 * keeping the current value if that throws. ConvertTo turns values into strings, and hands other
 * target types to the base TypeConverter.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared.Serialization;

namespace Infragistics.Shared
{
	/// <summary>
	/// Provides conversion of primitive types.
	/// </summary>
	public sealed class PrimitiveTypeConverter : TypeConverter 
	{
		/// <summary>
		/// Provides conversion of primitive types.
		/// </summary>
		public PrimitiveTypeConverter()
		{
		}



		#region CanConvertFrom

		/// <summary>
		/// convert is supported from string.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType) 
		{
			if (sourceType == typeof(string))
				return true;

			return base.CanConvertFrom(context, sourceType);
		}

		#endregion //CanConvertFrom

		#region CanConvertTo

		/// <summary>
		/// convert is supported to string.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
		{
			if (destinationType == typeof(string))
				return true;

			return base.CanConvertTo(context, destinationType);
		}

		#endregion //CanConvertTo

		#region ConvertFrom

		/// <summary>
		/// Converts the string to primitive object.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) 
		{
			// Without an instance and property descriptor there is no current value to take a
			// target type from, so the input comes back unconverted.
			if (context == null || 
				context.Instance == null || 
				context.PropertyDescriptor == null)
				return value;

			object origVal = context.PropertyDescriptor.GetValue(context.Instance);

			#region Null and string.Empty Handling

			if (origVal == null)
			{
				if (value == null)
					return value;

				if (value is string)
				{
					// While the property is null, an empty string keeps it null and a non-empty
					// string is returned as the raw string.
					if (((string)value).Length < 1)
						return origVal;

					return value;
				}
			}

			if (origVal == System.DBNull.Value)
			{
				// A DBNull property only changes to null or DBNull; any other input leaves it
				// DBNull.
				if (value == null || value == System.DBNull.Value)
				{
					return value;
				}

				return origVal;
			}

			// An empty string resets the property to the default that PrimitiveTypeUITypeEditor
			// gives for the current value's type.
			if (value is string && ((string)value).Length < 1)
				return PrimitiveTypeUITypeEditor.GetDefaultValueForType(origVal.GetType());

			#endregion				
			
			try
			{
				// For example, "42" on a property holding an int is converted to the int 42 under
				// the given culture.
				return Utils.ConvertValue(value, origVal.GetType(), culture);
			}
			catch 
			{
			}

			return origVal;
		}
        
        #endregion ConvertFrom
        
        #region ConvertTo

        /// <summary>
		/// convert to string
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
		{
			if ( destinationType == typeof(string) )
			{
				// Null becomes an empty string, while DBNull becomes the localized "DBNullLiteral"
				// text.
				if ( value == null )
					return string.Empty;

				if ( value == null || value == System.DBNull.Value ) 
					return SR.GetString("DBNullLiteral");

				try
				{
					return Utils.ConvertValue( value, destinationType, culture );
				}
				catch
				{
					// If conversion throws, the value's own ToString result is used instead.
					return  value.ToString( );
				}
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
        
		#endregion //ConvertTo
	}
}
