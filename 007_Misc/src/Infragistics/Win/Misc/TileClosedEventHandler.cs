using System;



namespace Infragistics.Win.Misc
{
    /// <summary>
    /// The EventHandler delegate for the <see cref="UltraTilePanel.TileClosed"/> event.
    /// </summary>
    public delegate void TileClosedEventHandler(object sender, TileClosedEventArgs e);
}
