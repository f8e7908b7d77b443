namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Handles the RowSelected event of the combo and the drop-down.
	/// </summary>
	public delegate void RowSelectedEventHandler( object sender, RowSelectedEventArgs e );
}
