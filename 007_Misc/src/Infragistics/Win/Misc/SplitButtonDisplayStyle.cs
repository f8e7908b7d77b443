namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines how a split button is displayed.
    /// </summary>
    public enum SplitButtonDisplayStyle
    {
        SplitButton,
        DropDownButtonOnly,
    }
}
