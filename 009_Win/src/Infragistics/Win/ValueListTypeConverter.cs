namespace Infragistics.Win
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Infragistics.Shared;

    /// <summary>
    /// Converts ValueList to a string.Special logic for deserializing ValueListCollection for ContainedIn conditions.
    /// </summary>
    public sealed class ValueListTypeConverter : TypeConverter
    {
        #region Overrides

        /// <summary>
        /// Returns whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">Optional additional information.</param>
        /// <param name="destinationType">The requested output datatype.</param>
        /// <returns>True if the specified type is supported.</returns>
        public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
        {
            if ( destinationType == typeof( string ) )
                return true;

            return base.CanConvertTo( context, destinationType );
        }

        /// <summary>
        /// Converts the specified value to the specified type.
        /// </summary>
        /// <param name="context">Optional additional information.</param>
        /// <param name="culture">Culture.</param>
        /// <param name="value">Value to convert.</param>
        /// <param name="destinationType">Destination Type.</param>
        /// <returns>Converted object.</returns>
        public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
        {
            if ( null == destinationType )
                throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_173" ) );

            if ( destinationType == typeof( string ) )
            {
                if ( null != value )
                    return value.GetType().Name;

                return SR.GetString( "LS_ValueListTypeConverter_None" );
            }

            return base.ConvertTo( context, culture, value, destinationType );
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">>Optional additional information.</param>
        /// <param name="sourceType">The datatype to convert from.</param>
        /// <returns>True if the specified type is supported.</returns>
        public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
        {
            if ( sourceType == typeof( string ) )
                return true;

            return base.CanConvertFrom( context, sourceType );
        }

        /// <summary>
        /// Converts the specified value to the converter’s native type.
        /// </summary>
        /// <param name="context">Optional additional information.</param>
        /// <param name="culture">Culture.</param>
        /// <param name="value">The value to convert.</param>
        /// <returns><tt>null</tt> if the value is a null or empty string.</returns>
        public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
        {
            if ( value is string && String.IsNullOrEmpty( ( string )value ) )
                return null;

            return base.ConvertFrom( context, culture, value );
        }

        #endregion // Overrides
    }
}
