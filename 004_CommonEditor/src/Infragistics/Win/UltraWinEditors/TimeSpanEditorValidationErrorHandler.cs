namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Represents the method that will handle a validation error of the time span editor.
    /// </summary>
    public delegate void TimeSpanEditorValidationErrorHandler(object sender, TimeSpanEditorValidationErrorEventArgs e);
}
