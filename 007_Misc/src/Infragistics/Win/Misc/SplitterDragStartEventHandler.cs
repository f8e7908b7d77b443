using System;



namespace Infragistics.Win.Misc
{

    /// <summary>
    /// The EventHandler delegate for the <see cref="SplitterBase.SplitterDragStart"/> event.
    /// </summary>
    public delegate void SplitterDragStartEventHandler( object sender, SplitterDragStartEventArgs e );
}
