using System;
using System.Reflection;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// Converter for <see cref="ScrollBarLook"/>.
	/// </summary>
	public sealed class ScrollBarLookTypeConverter : ExpandableObjectConverter
	{

		/// <summary>
		/// Can the type descriptor convert the specified type to the another type.
		/// </summary>
		/// <param name="context">Context where conversion occurs.</param>
		/// <param name="destinationType">Type to query convert to.</param>
		/// <returns>True if conversion to the specified type can occur.</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Converting to an instance descriptor is supported so that the default
			// constructor can be used for serialization.
			//
			if ( destinationType == typeof( InstanceDescriptor ) )
				return true;

			return base.CanConvertTo( context, destinationType );
		}
		/// <summary>
		/// Convert the value to another type.
		/// </summary>
		/// <param name="context">Context where conversion occurs.</param>
		/// <param name="culture">Localizer for the current culture.</param>
		/// <param name="value">Value to convert.</param>
		/// <param name="destinationType">Type type to convert to.</param>
		/// <returns>Value as the new type.</returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{

			if ( null == destinationType )
			{
				throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_173") );
			}

			if ( destinationType == typeof( InstanceDescriptor ) && 
				(value is ScrollBarLook  ) )
			{			
				ConstructorInfo info = value.GetType().GetConstructor(new Type[]{});
				if ( info != null )
					return new InstanceDescriptor( info, new object[]{}, false );
			}
			
			return base.ConvertTo( context, culture, value, destinationType );
		}

	}
}
