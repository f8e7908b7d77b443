namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines when a drop down button is displayed.
    /// </summary>
    public enum DropDownButtonVisible
    {
        Default,
        Always,
        IfHasChildren,
        Never,
    }
}
