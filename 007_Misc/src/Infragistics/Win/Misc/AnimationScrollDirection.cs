namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines the direction in which an animated window is scrolled.
    /// </summary>
    public enum AnimationScrollDirection
    {
        Default,
        AutoSelect,
        TopToBottom,
        BottomToTop,
        LeftToRight,
        RightToLeft,
        TopLeftToBottomRight,
        TopRightToBottomLeft,
        BottomLeftToTopRight,
        BottomRightToTopLeft,
    }
}
