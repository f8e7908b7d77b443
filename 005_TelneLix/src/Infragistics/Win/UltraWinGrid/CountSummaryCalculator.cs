using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Calculates a summary of type Count: the number of cells of the source column that are not empty.
	/// </summary>
	internal class CountSummaryCalculator : ICustomSummaryCalculator
	{
		private int count;

		public void BeginCustomSummary( SummarySettings summarySettings, RowsCollection rows )
		{
			this.count = 0;
		}

		public void AggregateCustomSummary( SummarySettings summarySettings, UltraGridRow row )
		{
			object cellValue = row.GetCellValue( summarySettings.SourceColumn );

			if ( null != cellValue && !( cellValue is DBNull ) && !( cellValue is string && 0 == ( (string)cellValue ).Length ) )
				this.count++;
		}

		public object EndCustomSummary( SummarySettings summarySettings, RowsCollection rows )
		{
			return this.count;
		}
	}
}
