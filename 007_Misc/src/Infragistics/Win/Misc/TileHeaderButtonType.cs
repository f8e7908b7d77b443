namespace Infragistics.Win.Misc
{
    /// <summary>
    /// The kind of button displayed in a tile header.
    /// </summary>
    public enum TileHeaderButtonType
    {
        Close,
        StateChange,
    }
}
