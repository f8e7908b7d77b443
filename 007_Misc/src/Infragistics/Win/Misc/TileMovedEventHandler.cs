using System;



namespace Infragistics.Win.Misc
{
    /// <summary>
    /// The EventHandler delegate for the <see cref="UltraTilePanel.TileMoved"/> event.
    /// </summary>
    public delegate void TileMovedEventHandler(object sender, TileMovedEventArgs e);
}
