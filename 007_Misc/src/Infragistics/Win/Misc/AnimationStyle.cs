namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines the kind of animation used when a window is shown or closed.
    /// </summary>
    public enum AnimationStyle
    {
        None,
        Default,
        Fade,
        Scroll,
        FadeAndScroll,
    }
}
