// Written for the build: the contracts of the controls the DockingAreaManager keeps in docking order.
namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Implemented by controls docked in an order set by their priority.
	/// </summary>
	public interface IDockingArea
	{
		/// <summary>
		/// The docking priority; lower levels are docked first (closer to the edge).
		/// </summary>
		int PriorityLevel { get; }
	}

	/// <summary>
	/// Implemented by docking areas that are kept in front of or behind the others.
	/// </summary>
	public interface IDockingAreaEx : IDockingArea
	{
		/// <summary>
		/// Whether the area is docked in front of the areas at the back.
		/// </summary>
		DockingAreaPosition Position { get; }
	}

	/// <summary>
	/// Where a docking area is kept in the docking order.
	/// </summary>
	public enum DockingAreaPosition
	{
		/// <summary>With the other areas, by priority.</summary>
		Back,
		/// <summary>Before all the areas at the back.</summary>
		Front
	}
}
