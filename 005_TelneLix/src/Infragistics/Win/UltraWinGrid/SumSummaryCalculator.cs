using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Calculates a summary of type Sum: the total of the numeric values of the source column.
	/// </summary>
	internal class SumSummaryCalculator : ICustomSummaryCalculator
	{
		private decimal sum;

		public void BeginCustomSummary( SummarySettings summarySettings, RowsCollection rows )
		{
			this.sum = 0m;
		}

		public void AggregateCustomSummary( SummarySettings summarySettings, UltraGridRow row )
		{
			decimal value;
			if ( SumSummaryCalculator.TryGetNumericValue( row, summarySettings.SourceColumn, out value ) )
				this.sum += value;
		}

		public object EndCustomSummary( SummarySettings summarySettings, RowsCollection rows )
		{
			return this.sum;
		}

		// Reads the cell as a number; empty cells and values that are not numbers are skipped.
		//
		internal static bool TryGetNumericValue( UltraGridRow row, UltraGridColumn column, out decimal value )
		{
			value = 0m;

			object cellValue = row.GetCellValue( column );
			if ( null == cellValue || cellValue is DBNull || !( cellValue is IConvertible ) || cellValue is bool )
				return false;

			try
			{
				value = Convert.ToDecimal( cellValue, System.Globalization.CultureInfo.CurrentCulture );
				return true;
			}
			catch ( FormatException )
			{
				return false;
			}
			catch ( InvalidCastException )
			{
				return false;
			}
			catch ( OverflowException )
			{
				return false;
			}
		}
	}
}
