namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines where the large tile is positioned.
    /// </summary>
    public enum LargeTilePosition
    {
        Default,
        Left,
        Top,
        Right,
        Bottom,
    }
}
