namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridColumn
	{
		#region IProvideRowLayoutColumnInfo.MinWidth

		// The narrowest the column may be made in a row layout: its minimum width.
		//
		int IProvideRowLayoutColumnInfo.MinWidth
		{
			get { return this.MinWidthActual; }
		}

		#endregion // IProvideRowLayoutColumnInfo.MinWidth
	}
}
