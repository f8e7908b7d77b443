namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for the <see cref="UltraGridBase.FilterRow"/> event
	/// </summary>
	public class FilterRowEventArgs : System.EventArgs
	{
		private UltraGridRow row;
		private bool rowFilteredOut;

		/// <summary>
		/// Constructor for the <b>FilterRowEventArgs</b> object.
		/// </summary>
		/// <param name="row">The Associated <see cref="UltraGridRow"/>.</param>
		/// <param name="isRowFilteredOut">Whether or not the <see cref="UltraGridRow"/> is filtered out</param>
		public FilterRowEventArgs(UltraGridRow row, bool isRowFilteredOut)
		{
			this.row = row;
			this.rowFilteredOut = isRowFilteredOut;
		}

		/// <summary>
		/// The Associated <see cref="UltraGridRow"/> object.
		/// </summary>
		public UltraGridRow Row
		{
			get { return this.row; }
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="UltraGridRow"/> will be filtered out.
		/// </summary>
		public bool RowFilteredOut
		{
			get	{ return this.rowFilteredOut; }
			set	{ this.rowFilteredOut = value; }
		}
	}
}
