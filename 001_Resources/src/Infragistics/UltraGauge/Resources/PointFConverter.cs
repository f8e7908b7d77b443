using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Provides the behavior for changing the data type of a <see cref="PointF"/>
	/// type.
	/// </summary>
	internal class PointFConverter : GaugeAppearanceObject.GaugeAppearanceObjectTypeConverter
	{
		/// <summary>
		/// Returns a value indicating whether this converter can convert an object in the given source type to a <see cref="PointF"/> using the context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="sourceType">A Type that represents the type you want to convert from.</param>
		public override bool CanConvertFrom( ITypeDescriptorContext context, System.Type sourceType )
		{
			return sourceType == typeof( string ) || base.CanConvertFrom( context, sourceType );
		}

		/// <summary>
		/// Converts a PointF in string format to a <see cref="PointF"/> structure.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="culture">The System.Globalization.CultureInfo to use as the current culture.</param>
		/// <param name="value">The System.Object to convert.</param>
#pragma warning disable 1573
		public override object ConvertFrom( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value )
		{
			// Check to see if we are dealing with a string value
			//
			string str = value as string;
			if ( str != null )
			{
				// Trim whitespace at edges of string
				//
				str = str.Trim( );
				if ( str.Length == 0 )
					return null;

				culture = System.Globalization.CultureInfo.InvariantCulture;

				// Obtain the list separator char from the culture's TextInfo
				//
				char listSeparator = culture.TextInfo.ListSeparator[ 0 ];

				// Obtain a float TypeConverter so we can convert each string token to
				// a float value.
				//
				TypeConverter floatConverter = TypeDescriptor.GetConverter( typeof( float ) );

				// Here, we assume that the coordinate pair contains X and Y values so we use Regex
				// in an attempt to scan for those tokens.
				//
				System.Text.RegularExpressions.Match match =
					System.Text.RegularExpressions.Regex.Match( str, @"{X=(\d+)" + listSeparator + "\\s*Y=(\\d+)}" );

				if ( match.Success )
				{
					float x = (float)floatConverter.ConvertFromString( context, culture, match.Groups[ 1 ].Value );
					float y = (float)floatConverter.ConvertFromString( context, culture, match.Groups[ 2 ].Value );
					return new PointF( x, y );
				}

                // Partition the string into specific params using the culture list separator.
                // 
                string[] parameters = str.Split(listSeparator);

                float[] point = new float[parameters.Length];

                for (int i = 0; i < point.Length; i++)
                {
                    point[i] = (float)floatConverter.ConvertFromString(context, culture, parameters[i]);
                }

				if ( point.Length == 2 )
					return new PointF( point[ 0 ], point[ 1 ] );
				else
					throw new System.ArgumentException( );
			}

			return base.ConvertFrom( context, culture, value );
		}
#pragma warning restore 1573

		/// <summary>
		/// Converts a <see cref="PointF"/> value to the specified data type.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="culture">The System.Globalization.CultureInfo to use as the current culture.</param>
		/// <param name="value">The PointF to convert.</param>
		/// <param name="destinationType">The System.Type to convert the value parameter to.</param>
#pragma warning disable 1573
		public override object ConvertTo( ITypeDescriptorContext context,
										  System.Globalization.CultureInfo culture,
										  object value,
										  System.Type destinationType )
		{
			if ( destinationType == null )
			{
				throw new System.ArgumentNullException( "destinationType" );
			}

			if ( value is PointF && destinationType == typeof( string ) )
			{
				PointF point = ( PointF )value;

				culture = System.Globalization.CultureInfo.InvariantCulture;

				// Grab the culture list separator to construct the string representation
				// of the coordinate pair.
				//
				string listSeparator = culture.TextInfo.ListSeparator + " ";

				// Obtain a float type converter so we can convert each value separately.
				//
				TypeConverter floatConverter = TypeDescriptor.GetConverter( typeof( float ) );

				// The string values for each axis are stored in this array.
				//
				string[] values = new string[ 2 ];

				int index = 0;

				values[ index++ ] = floatConverter.ConvertToString( context, culture, point.X );
				values[ index++ ] = floatConverter.ConvertToString( context, culture, point.Y );

				// Join the array using the list separator string
				//
				return string.Join( listSeparator, values );
			}

			return base.ConvertTo( context, culture, value, destinationType );
		}
#pragma warning restore 1573

		/// <summary>
		/// Creates an InstanceDescriptor object that can be used to serialize an object with parameters.
		/// </summary>
		/// <param name="value">The System.Object to create an System.ComponentModel.Design.Serialization.InstanceDescriptor for.</param>
		/// <returns>An InstanceDescriptor for the object, or null if an InstanceDescriptor cannot be created.</returns>
		protected override System.ComponentModel.Design.Serialization.InstanceDescriptor CreateInstanceDescriptor( object value )
		{
			// In case the value is [PointF]
			//
			if ( value is PointF )
			{
				PointF point = ( PointF )value;
				System.Type type = typeof( PointF );

				// Obtain the constructor for the System.Drawing.PointF object.
				//
				System.Reflection.ConstructorInfo constructorInfo =
					type.GetConstructor( new System.Type[ ] { typeof( float ), typeof( float ) } );

				if ( constructorInfo != null )
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor( constructorInfo, new object[ ] { point.X, point.Y } );
			}
			return base.CreateInstanceDescriptor( value );
		}

		/// <summary>
		/// Reinitializes an object based on collected properties.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="propertyValues">An System.Collections.IDictionary of new property values.</param>
		/// <returns>An System.Object representing the <see cref="PointF"/>, or null if the object cannot be created.</returns>
		#pragma warning disable 1573
		public override object CreateInstance( ITypeDescriptorContext context, IDictionary propertyValues )
		{
			if ( propertyValues == null )
			{
				throw new System.ArgumentNullException( "propertyValues" );
			}

			object x = propertyValues[ "X" ];
			object y = propertyValues[ "Y" ];

			if ( !( x is System.Single ) || !( y is System.Single ) )
			{
				throw new System.ArgumentException( );
			}

			return new PointF( ( float )x, ( float )y );
		}
#pragma warning restore 1573

		/// <summary>
		/// Returns a value indicating whether changing a value on this object requires a call to System.Drawing.Design.PointFConverter.CreateInstance(System.ComponentModel.ITypeDescriptorContext,System.Collections.IDictionary) to create a new value, using the specified context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <returns>True</returns>
#pragma warning disable 1573
		public override bool GetCreateInstanceSupported( ITypeDescriptorContext context )
		{
			return true;
		}
#pragma warning restore 1573

		/// <summary>
		/// Returns a collection of properties for the type of array specified by the value parameter, using the specified context and attributes.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="value">An System.Object that specifies the type of array for which to get properties.</param>
		/// <param name="attributes">An array of type System.Attribute that is used as a filter.</param>
		/// <returns>A System.ComponentModel.PropertyDescriptorCollection with the properties that are exposed for this data type, or null if there are no properties.</returns>
#pragma warning disable 1573
		public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, System.Attribute[] attributes )
		{
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties( typeof( PointF ), attributes );
			return props.Sort( new string[ ] { "X", "Y" } );
		}
#pragma warning restore 1573

		/// <summary>
		/// Returns a value indicating whether this object supports properties, using the specified context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <returns>True</returns>
#pragma warning disable 1573
		public override bool GetPropertiesSupported( ITypeDescriptorContext context )
		{
			return true;
		}
#pragma warning restore 1573
	}
}
