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
    }
}
