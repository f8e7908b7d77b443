using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides the ability to filter which <see cref="ISelectionStrategy"/> object will be 
	/// used to manage the selection state of the specified <see cref="ISelectableItem"/> 
	/// object. Called by the <see cref="ISelectionManager.GetSelectionStrategy"/> implementation.
	/// </summary>
	/// <seealso cref="ISelectionManager.GetSelectionStrategy"/>
	public interface ISelectionStrategyFilter
	{
		/// <summary>
		/// Returns the selection strategy that should be used for the specified item.
		/// </summary>
		/// <param name="item">The <see cref="ISelectableItem"/> to get the selection strategy for.</param>
		/// <returns>The selection strategy that should be used. Returning null from this method will cause
		/// the default selection strategy to be used (as if a filter has not been hooked in).</returns>
		ISelectionStrategy GetSelectionStrategy( ISelectableItem item );
	}
}
