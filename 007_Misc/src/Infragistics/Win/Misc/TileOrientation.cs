namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines the orientation in which tiles are arranged.
    /// </summary>
    public enum TileOrientation
    {
        Default,
        Horizontal,
        Vertical,
    }
}
