using System;



namespace Infragistics.Win.Misc
{
    /// <summary>
    /// The EventHandler delegate for the <see cref="UltraTilePanel.TileDragged"/> event.
    /// </summary>
    public delegate void TileDraggedEventHandler(object sender, TileDraggedEventArgs e);
}
