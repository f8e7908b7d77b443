namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines where on the screen a window is displayed.
    /// </summary>
    public enum ScreenPosition
    {
        Default,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center,
        Manual,
        /// <summary>
        /// No position: the window has not been shown yet.
        /// </summary>
        None,
    }
}
