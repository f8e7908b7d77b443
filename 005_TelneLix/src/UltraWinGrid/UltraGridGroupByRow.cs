using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A row that heads a group of rows of the same band whose cells in the group-by column have the same value.
	/// </summary>
	public class UltraGridGroupByRow : UltraGridRow
	{
		private UltraGridColumn column;

		internal UltraGridGroupByRow( UltraGridBand band, RowsCollection parentCollection, UltraGridColumn column, UltraGridRow firstRow )
			: base( band, parentCollection )
		{
			this.column = column;
		}
	}
}
