using System;



namespace Infragistics.Win.Misc
{
    /// <summary>
    /// The EventHandler delegate for the <see cref="UltraTilePanel.TileMoving"/> event.
    /// </summary>
    public delegate void TileMovingEventHandler(object sender, TileMovingEventArgs e);
}
