using System.ComponentModel;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// Specifies whether the dropdown will reset to zero or retain its current value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public enum CaclulatorDropDownStyle
    {
        /// <summary>
        /// Display will reset to 0 when the dropdown is loaded.
        /// </summary>
        ResetToZero,
        /// <summary>
        /// Display will be equal to the current value when the dropdown is loaded.
        /// </summary>
        KeepCurrentValue
    }
}
