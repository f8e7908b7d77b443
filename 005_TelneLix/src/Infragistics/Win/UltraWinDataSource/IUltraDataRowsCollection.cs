// The face a data source's rows collection shows the grid. A band bound to such a list does not
// follow the currency manager's CurrentChanged (UltraGridBand.DataSource_CurrentChanged), since the
// data source reports the changes of its rows through its own ListChanged notifications.
namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
	/// Implemented by the rows collection of a data source the grid can be bound to.
	/// </summary>
	public interface IUltraDataRowsCollection
	{
	}
}
