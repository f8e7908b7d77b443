namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// An interface that can be used with a formula dialog to convert between values that are necessary to format formula strings that can be parsed by ultracalc.
    /// </summary>
    public interface IFormulaValueConverter
    {
        /// <summary>
        /// Converts an object from an ultracalcvalue object to an object of the necessary type.
        /// </summary>       
        object ConvertFromUltraCalcValue( UltraCalcValue calcValue, object context );

        /// <summary>
        /// Converts a value object to an ultracalcvalue object.
        /// </summary>
        UltraCalcValue ConvertToUltraCalcValue( object value, object context );
    }
}
