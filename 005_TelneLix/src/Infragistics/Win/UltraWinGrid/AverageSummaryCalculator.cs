using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Calculates a summary of type Average: the mean of the numeric values of the source column,
	/// null when there is none.
	/// </summary>
	internal class AverageSummaryCalculator : ICustomSummaryCalculator
	{
		private decimal sum;
		private int count;

		public void BeginCustomSummary( SummarySettings summarySettings, RowsCollection rows )
		{
			this.sum = 0m;
			this.count = 0;
		}

		public void AggregateCustomSummary( SummarySettings summarySettings, UltraGridRow row )
		{
			decimal value;
			if ( SumSummaryCalculator.TryGetNumericValue( row, summarySettings.SourceColumn, out value ) )
			{
				this.sum += value;
				this.count++;
			}
		}

		public object EndCustomSummary( SummarySettings summarySettings, RowsCollection rows )
		{
			if ( 0 == this.count )
				return null;

			return this.sum / this.count;
		}
	}
}
