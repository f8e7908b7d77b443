namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// Defines the types of buttons hosted by the calculator dropdown.
    /// </summary>
    public enum CalcDropDownHostButtonType
    {
        /// <summary>
        /// Indicates it is an OK button
        /// </summary>
        OK = 0,

        /// <summary>
        /// Indicates it is an Cancel button
        /// </summary>
        Cancel = 1,
    }
}
