namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines what a text button displays.
    /// </summary>
    public enum TextButtonDisplayStyle
    {
        Default,
        TextOnly,
        ImageOnly,
        ImageAndText,
        Hidden,
    }
}
