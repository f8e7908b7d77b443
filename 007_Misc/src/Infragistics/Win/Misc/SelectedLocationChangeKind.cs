namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Describes how the selected location of the navigation bar was changed.
    /// </summary>
    public enum SelectedLocationChangeKind
    {
        None,
        TextButtonClicked,
        ChildLocationSelected,
        PreviousLocationSelected,
        PathParsed,
        Programmatic,
        Expanded,
        DropDownList,
        Editor,
    }
}
