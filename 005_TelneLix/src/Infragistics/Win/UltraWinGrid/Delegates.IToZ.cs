// The grid's event handler delegates from I on: Delegates.cs holds those up to FilterRowEventHandler.
namespace Infragistics.Win.UltraWinGrid
{
	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
	public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
	public delegate void InitializeRowsCollectionEventHandler(object sender, InitializeRowsCollectionEventArgs e);
	public delegate void RowEventHandler(object sender, RowEventArgs e);
	public delegate void RowScrollRegionEventHandler(object sender, RowScrollRegionEventArgs e);
}
