namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines where the expansion indicator of a group box is displayed.
    /// </summary>
    public enum GroupBoxExpansionIndicator
    {
        Default,
        Far,
        None,
        Near,
    }
}
