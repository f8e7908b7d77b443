namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Specifies the identity of the events of the tile panel.
    /// </summary>
    internal enum TilePanelEventID
    {
        TileClosed,
        TileClosing,
        TileDragged,
        TileDragging,
        TileDragOverPosition,
        TileDropped,
        TileMoved,
        TileMoving,
        TileStateChanged,
        TileStateChanging,
    }
}
