// The face a data source's column descriptor shows the grid: whether the column takes DBNull.
// The grid asks it (UltraGridColumn.GetNullValue) of the PropertyDescriptor it is bound to.
namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
	/// Implemented by the property descriptor of a data source column that knows whether the
	/// column accepts DBNull.
	/// </summary>
	public interface IUltraDataColumn
	{
		/// <summary>
		/// True if the column accepts DBNull as a value.
		/// </summary>
		bool AllowDBNull { get; }
	}
}
