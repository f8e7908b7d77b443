using System;



namespace Infragistics.Win.Misc
{
    /// <summary>
    /// The EventHandler delegate for the <see cref="UltraTilePanel.TileDragging"/> event.
    /// </summary>
    public delegate void TileDraggingEventHandler(object sender, TileDraggingEventArgs e);
}
