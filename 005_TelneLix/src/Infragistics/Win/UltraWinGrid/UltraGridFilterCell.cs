using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A cell of the filter row. Its value is the operand the user filters the column with; it takes effect
	/// when the filters are applied.
	/// </summary>
	public class UltraGridFilterCell : UltraGridCell
	{
		internal UltraGridFilterCell( CellsCollection cells, UltraGridColumn column ) : base( cells, column )
		{
		}

		/// <summary>
		/// Applies the operator and operand entered in this cell to the filter of its column.
		/// </summary>
		public void ApplyFilters( )
		{
			UltraGridFilterRow filterRow = this.Row as UltraGridFilterRow;

			if ( null != filterRow )
				filterRow.ApplyFilters( this.Column, true );
		}
	}
}
