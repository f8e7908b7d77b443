using System;



namespace Infragistics.Win.Misc
{

    /// <summary>
    /// The EventHandler delegate for the <see cref="Infragistics.Win.Misc.UltraSplitter.SplitterDragCancelled"/> event.
    /// </summary>
    public delegate void SplitterDragCancelledEventHandler( object sender, SplitterDragCancelledEventArgs e );
}
