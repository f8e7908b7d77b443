namespace Infragistics.Win
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using Infragistics.Shared;

    /// <summary>
    /// Converts any of IConditions to a string that describes the type of the condition.
    /// </summary>
    public sealed class IConditionTypeConverter : TypeConverter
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
            if ( SupportedTypes.Contains( destinationType ) )
                return true;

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

            if ( SupportedTypes.Contains( destinationType ) )
                return value as ICondition;

            if ( destinationType == typeof( string ) )
            {
                if ( null != value )
                    return value.GetType().Name;

                return SR.GetString( "LS_IConditionTypeConverter_None" );
            }

            return base.ConvertTo( context, culture, value, destinationType );
        }
        #endregion // Overrides

        #region Properties

        #region SupportedTypes

        internal static IList<Type> SupportedTypes
        {
            get
            {
                return new Type[] {
                                      typeof( OperatorCondition ),
                                      typeof( RangeCondition ),
                                      typeof( ContainedInListCondition )
                                  };
            }
        }

        #endregion // SupportedTypes

        #endregion // Properties
    }
}
