namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Handles the BeforeDropDown event of the combo and the drop-down.
	/// </summary>
	public delegate void CancelableDropDownEventHandler( object sender, CancelableDropDownEventArgs e );
}
