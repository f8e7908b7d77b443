using System;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
    /// Defines a type converter for a property type of <see cref="IFormatProvider" />
    /// </summary>
    public sealed class FormatProviderTypeConverter : TypeConverter
    {
        #region Base Class Overrides

		/// <summary>
		/// Determines if the value can be converted to another type.
		/// </summary>
		/// <param name="context">Specifies a <see cref="ITypeDescriptorContext" /></param>
		/// <param name="destinationType">The type to convert the <see cref="IFormatProvider"/> object to</param>
		/// <returns>true if the <see cref="IFormatProvider"/> object can be converted to the specified type</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor))
				return true;

			return base.CanConvertTo( context, destinationType );        
		}

		/// <summary>
		/// Converts an <see cref="IFormatProvider"/> object to the specified type.
		/// </summary>
		/// <param name="context">Specifies a <see cref="ITypeDescriptorContext" /></param>
		/// <param name="culture">Specifies culture information</param>
		/// <param name="value">Specifies the <see cref="IFormatProvider"/> object to convert</param>
		/// <param name="destinationType">Specifies the type to convert to</param>
		/// <returns>The converted object</returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == null)
				throw new ArgumentNullException(SR.GetString("LE_V2_Exception_0")); 

			if (destinationType == typeof(InstanceDescriptor) && value is IFormatProvider)
			{
				ConstructorInfo ci = typeof(IFormatProvider).GetConstructor(new Type[0]);

				if (ci != null)
					return new InstanceDescriptor(ci, new object[0], false);
			}

			return base.ConvertTo( context, culture, value, destinationType );
		}

        #endregion //Base Class Overrides
	}
}
