using System;



namespace Infragistics.Win.Misc
{

    /// <summary>
    /// The EventHandler delegate for the <see cref="SplitterBase.SplitterDragging"/> event.
    /// </summary>
    public delegate void SplitterDraggingEventHandler( object sender, SplitterDraggingEventArgs e );
}
