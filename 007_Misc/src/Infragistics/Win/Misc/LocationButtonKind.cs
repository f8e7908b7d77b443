namespace Infragistics.Win.Misc
{
    /// <summary>
    /// The kind of button of a navigation bar location.
    /// </summary>
    internal enum LocationButtonKind
    {
        None,
        Text,
        DropDown,
    }
}
