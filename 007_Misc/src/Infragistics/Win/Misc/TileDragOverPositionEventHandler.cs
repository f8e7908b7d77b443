using System;



namespace Infragistics.Win.Misc
{
    /// <summary>
    /// The EventHandler delegate for the <see cref="UltraTilePanel.TileDragOverPosition"/> event.
    /// </summary>
    public delegate void TileDragOverPositionEventHandler(object sender, TileDragOverPositionEventArgs e);
}
