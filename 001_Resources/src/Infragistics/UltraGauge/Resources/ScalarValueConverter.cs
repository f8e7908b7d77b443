namespace Infragistics.UltraGauge.Resources
{
	using System;
    using System.Reflection;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Globalization;

	internal class ScalarValueConverter : GaugeAppearanceObject.GaugeAppearanceObjectTypeConverter
	{
		/// <summary>
		/// Returns a value indicating whether this converter can convert an object in the given source type to a <see cref="ScalarValue"/> using the context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="sourceType">A Type that represents the type you want to convert from.</param>
		public override bool CanConvertFrom( ITypeDescriptorContext context, System.Type sourceType )
		{
			return sourceType == typeof( string ) || base.CanConvertFrom( context, sourceType );
		}

		/// <summary>
		/// Converts a ScalarValue in string format to a <see cref="ScalarValue"/> structure.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="culture">The System.Globalization.CultureInfo to use as the current culture.</param>
		/// <param name="value">The System.Object to convert.</param>
		#pragma warning disable 1573
		public override object ConvertFrom(ITypeDescriptorContext context, 
												System.Globalization.CultureInfo culture, object value)
		{
			// Check to see if we are dealing with a string value
			//
			string str = value as string;
			if ( str != null )
			{
				if ( context != null )
				{
					IHaveAxis ihaveAxis = context.Instance as IHaveAxis;
					if ( ihaveAxis != null )
					{
						Axis axis = ihaveAxis.GetAxis( );
				
						NumericAxis numericAxis	= axis as NumericAxis;

						TimeAxis timeAxis		= axis as TimeAxis;

						if ( numericAxis != null ) 
						{
							return double.Parse( str );
						}
						else if ( timeAxis != null )
						{
							if ( context.PropertyDescriptor != null && context.PropertyDescriptor.Name == "Precision" )
								return TimeSpan.Parse( str );
							else
								return DateTime.Parse( str, CultureInfo.InvariantCulture );
						}
					}
				}
				else
				{
					double val = Double.NaN;
					if (Double.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out val))
					{
						return val;
					}
					else
					{
						DateTime dtVal;
						if ( DateTime.TryParse(str, culture, System.Globalization.DateTimeStyles.None, out dtVal) )
						{
							return dtVal;
						}
						else
						{
							try 
							{
								dtVal = DateTime.Parse( str, CultureInfo.InvariantCulture );
								return dtVal;
							}
							catch ( System.FormatException )
							{ 
							}
							
						}
					}
				}
			}
			return value;
		}
		#pragma warning restore 1573


		/// <summary>
		/// Creates an InstanceDescriptor object that can be used to serialize an object with parameters.
		/// </summary>
		/// <param name="value">The System.Object to create an System.ComponentModel.Design.Serialization.InstanceDescriptor for.</param>
		/// <returns>An InstanceDescriptor for the object, or null if an InstanceDescriptor cannot be created.</returns>
		protected override System.ComponentModel.Design.Serialization.InstanceDescriptor CreateInstanceDescriptor( object value )
		{
			string str = value as string;

			if ( str != null )
			{
				// Double
				//
				double dbl = double.NaN;
				if (double.TryParse(str, NumberStyles.Any, null, out dbl))
				{
					MethodInfo methodInfo = typeof(double).GetMethod( "Parse", BindingFlags.Public |
							BindingFlags.Static | BindingFlags.IgnoreCase, null, new Type[] { typeof( System.String ) }, null );

					return new System.ComponentModel.Design.Serialization.InstanceDescriptor( methodInfo,
									new object[ ] { str } );
				}
				else
				{
					// DateTime
					//
					try 
					{
						DateTime dtVal = DateTime.Parse( str );

						ConstructorInfo constructorInfo = typeof(DateTime).GetConstructor( new Type[] { typeof( System.Int64 ) } );

						return new System.ComponentModel.Design.Serialization.InstanceDescriptor( constructorInfo, 
									new object[ ] { dtVal.Ticks } );

					}
					catch ( System.FormatException )
					{}
				}
			}
			else
			{	
				// Double
				//
				if ( value is double )
				{
					MethodInfo methodInfo = typeof(double).GetMethod( "Parse", BindingFlags.Public |
											BindingFlags.Static | BindingFlags.IgnoreCase, null, new Type[] { typeof( System.String ) }, null );

					return new System.ComponentModel.Design.Serialization.InstanceDescriptor( methodInfo,
											new object[ ] { ((double)value).ToString() } );
				}
				else if ( value is DateTime )
				{
					// DateTime
					//
					ConstructorInfo constructorInfo = typeof(DateTime).GetConstructor( new Type[] { typeof( System.Int64 ) } );

					return new System.ComponentModel.Design.Serialization.InstanceDescriptor( constructorInfo, 
									new object[ ] { ((DateTime)value).Ticks } );
				}
			}

			return base.CreateInstanceDescriptor( value );
		}
	}
}
