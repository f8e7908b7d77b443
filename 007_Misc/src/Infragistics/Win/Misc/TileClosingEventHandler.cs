using System;



namespace Infragistics.Win.Misc
{
    /// <summary>
    /// The EventHandler delegate for the <see cref="UltraTilePanel.TileClosing"/> event.
    /// </summary>
    public delegate void TileClosingEventHandler(object sender, TileClosingEventArgs e);
}
