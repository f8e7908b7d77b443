using System;



namespace Infragistics.Win.Misc
{

    /// <summary>
    /// The EventHandler delegate for the <see cref="SplitterBase.SplitterDragCompleted"/> event.
    /// </summary>
    public delegate void SplitterDragCompletedEventHandler( object sender, SplitterDragCompletedEventArgs e );
}
