namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// Specifies whether the dropdown will reset to zero or retain its current value.
    /// </summary>
    public enum CalculatorDropDownStyle
    {
        /// <summary>
        /// Display will reset to 0 when the dropdown is loaded.
        /// </summary>
        ResetToZero = 0,
        /// <summary>
        /// Display will be equal to the current value when the dropdown is loaded.
        /// </summary>
        KeepCurrentValue = 1
    }
}
