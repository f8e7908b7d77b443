using System;
using System.ComponentModel;
using System.Globalization;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Customized CharConverter to allow CodeDom to use strings (of length 1) as Prompt Char values.	
	/// </summary>
	public class CharTypeConverter : CharConverter
	{
		/// <summary>
		/// Initializes a new CharTypeConverter
		/// </summary>
		public CharTypeConverter() 
			: base()
		{
		}
    
		/// <summary>
		/// Converts the specified value to the converter's native type.
		/// </summary>
		/// <param name="context">A formatter context. You can extract additional information about the container.</param>
		/// <param name="culture">The culture into which value should be converted.</param>
		/// <param name="value">The value to convert. A string of length 1 is returned as its single character.</param>
		/// <returns>The converted value.</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if ( value is System.String)
			{
				System.String sval = (System.String)value;
				if ( 1 == sval.Length)
				{
					return sval[0];
				}
			}
			return base.ConvertFrom(context, culture, value);
		}	
	}
}
