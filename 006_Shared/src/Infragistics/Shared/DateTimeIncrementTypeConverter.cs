using System;
using System.ComponentModel;
using System.Globalization;
using System.Security.Permissions;

namespace Infragistics.Shared
{
	#region DateTimeIncrementTypeConverter
	/// <summary>
	/// For <see cref="DateTimeIncrement"/> editing.
	/// </summary>
	public sealed class DateTimeIncrementTypeConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Returns whether this object supports properties, using the specified context.
		/// </summary>
		/// <param name="context"></param>
		/// <returns>true</returns>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Retrieves the set of properties for this type.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="value"></param>
		/// <param name="attributes"></param>
		/// <returns></returns>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection collection = null;

			DateTimeIncrement timeIncrement = value as DateTimeIncrement;

			if (timeIncrement != null)
			{
				PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(timeIncrement);

				PropertyDescriptor[] dps = new PropertyDescriptor[7];
				int p = 0;

				foreach (PropertyDescriptor prop in properties)
				{
					switch (prop.Name)
					{
						case "Years":
						case "Months":
						case "Days":
						case "Hours":
						case "Minutes":
						case "Seconds":
						case "Milliseconds":
							dps[p] = prop;
							p++;
							break;
						default:
							break;
					}
				}

                PropertyDescriptorCollection baseProperties = new PropertyDescriptorCollection(dps);
                collection = baseProperties.Sort(new string[] { "Years", "Months", "Days", "Hours", "Minutes", "Seconds", "Milliseconds" });
			}

			return collection;
		}

		/// <summary>
		/// Indicates whether this converter can convert an object to the given destination type using the context.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="destinationType"></param>
		/// <returns>true if the destinationType is <see cref="String"/>.</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(String))
				return true;

			return base.CanConvertTo(context, destinationType);
		}

		/// <summary>
		/// Converts the given value object from <see cref="DateTimeIncrement"/> to the given destination type using the context.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="culture"></param>
		/// <param name="value"></param>
		/// <param name="destinationType"></param>
		/// <returns>A string representation of the <see cref="DateTimeIncrement"/>.</returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(String) && value is DateTimeIncrement)
			{
				if (culture == null)
					culture = CultureInfo.CurrentCulture;

				string listseparator = culture.TextInfo.ListSeparator;

				DateTimeIncrement dateIncrement = (DateTimeIncrement)value;
							
				return string.Format("{1}{0} {2}{0} {3}{0} {4}{0} {5}{0} {6}{0} {7}", 
					listseparator[0], 
					dateIncrement.Years, dateIncrement.Months, dateIncrement.Days, dateIncrement.Hours, 
					dateIncrement.Minutes, dateIncrement.Seconds, dateIncrement.Milliseconds);
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}

		/// <summary>
		/// Indicates whether this converter can convert from the specified source type.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="sourceType"></param>
		/// <returns>true if datetimeincrement can be converted from a string.</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (typeof(String).Equals(sourceType))
				return true;

			return base.CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// Converts the specified object to a date time increment.
		/// </summary>
		/// <param name="context">Provides a format context.</param>
		/// <param name="culture">The <see cref="CultureInfo"/> to use in performing the conversion.</param>
		/// <param name="value">The object to be converted.</param>
		/// <returns>A <see cref="DateTimeIncrement"/>.</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
				return DateTimeIncrement.Parse((string)value);
			
			return base.ConvertFrom(context, culture, value);
		} // ConvertFrom(...)

	}
	#endregion //DateTimeIncrementTypeConverter
}
