namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines what happens when the header of a group box is clicked.
    /// </summary>
    public enum GroupBoxHeaderClickAction
    {
        Default,
        None,
        ToggleExpansion,
    }
}
