namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines how multiple alert windows are displayed.
    /// </summary>
    public enum MultipleWindowDisplayStyle
    {
        Default,
        None,
        Tiled,
        Overlapped,
    }
}
