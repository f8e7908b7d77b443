namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Indicates how to handle invalid text
    /// </summary>
    public enum InvalidTextBehavior
    {
        /// <summary>
        /// Revert to last valid value
        /// </summary>
        RevertToLastValidValue = 1,

        /// <summary>
        /// Revert to value prior to entering edit mode
        /// </summary>
        RevertToOriginalValue,

        /// <summary>
        /// Preserve user input while in edit mode as DisplayText until user action moves input Focus away from control
        /// </summary>
        PreserveWhileInEditMode
    }
}
