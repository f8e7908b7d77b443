namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines whether the error image blinks.
    /// </summary>
    public enum ErrorImageBlinkStyle
    {
        Always,
        Never,
    }
}
