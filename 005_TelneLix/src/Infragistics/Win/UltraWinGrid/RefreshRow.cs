namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// What refreshing rows does (see RowsCollection.Refresh).
	/// </summary>
	public enum RefreshRow
	{
		/// <summary>Redraws the rows with the values their data source holds now.</summary>
		RefreshDisplay,
		/// <summary>Redraws the rows and raises InitializeRow for each.</summary>
		FireInitializeRow,
		/// <summary>Reads the rows again from the data source.</summary>
		ReloadData
	}
}
