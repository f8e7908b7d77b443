namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines the orientation of vertical text in a group box header.
    /// </summary>
    public enum GroupBoxVerticalTextOrientation
    {
        Default,
        BottomToTop,
        TopToBottom,
    }
}
