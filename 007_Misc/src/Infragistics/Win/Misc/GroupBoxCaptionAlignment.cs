namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines the alignment of a group box caption.
    /// </summary>
    public enum GroupBoxCaptionAlignment
    {
        Default,
        Center,
        Far,
        Near,
    }
}
