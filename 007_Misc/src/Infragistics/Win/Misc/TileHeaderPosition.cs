namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines where the tile header is displayed.
    /// </summary>
    public enum TileHeaderPosition
    {
        Default,
        Top,
        Bottom,
        Hidden,
    }
}
