using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Calculates a summary of type Maximum: the largest value of the source column (compared the way the column
	/// sorts), null when all the cells are empty.
	/// </summary>
	internal class MaximumSummaryCalculator : ICustomSummaryCalculator
	{
		private object result;

		public void BeginCustomSummary( SummarySettings summarySettings, RowsCollection rows )
		{
			this.result = null;
		}

		public void AggregateCustomSummary( SummarySettings summarySettings, UltraGridRow row )
		{
			object cellValue = row.GetCellValue( summarySettings.SourceColumn );
			if ( null == cellValue || cellValue is DBNull )
				return;

			if ( null == this.result
				|| RowsCollection.RowsSortComparer.DefaultCompare( cellValue, this.result, summarySettings.SourceColumn ) > 0 )
				this.result = cellValue;
		}

		public object EndCustomSummary( SummarySettings summarySettings, RowsCollection rows )
		{
			return this.result;
		}
	}
}
