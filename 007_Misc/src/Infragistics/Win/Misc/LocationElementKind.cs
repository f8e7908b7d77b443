namespace Infragistics.Win.Misc
{
    /// <summary>
    /// The kind of element of a navigation bar location.
    /// </summary>
    public enum LocationElementKind
    {
        None,
        TextButton,
        DropDownButton,
        ListItem,
    }
}
