using System;



namespace Infragistics.Win.Misc
{
    /// <summary>
    /// The EventHandler delegate for the <see cref="UltraTilePanel.TileDropped"/> event.
    /// </summary>
    public delegate void TileDroppedEventHandler(object sender, TileDroppedEventArgs e);
}
