// QuickAccessToolbarChangeType: the kind of change a QuickAccessToolbarModifiedEventArgs reports. No line of the
// first commit names a member (nothing raises the event yet), so it holds none.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The type of change made to the quick access toolbar.
	/// </summary>
	public enum QuickAccessToolbarChangeType
	{
	}
}
