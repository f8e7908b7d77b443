namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Event Arguments for the <see cref="UltraGridBase.AfterColPosChanged"/> event.
    /// </summary>
    public class AfterColPosChangedEventArgs : System.EventArgs
    {
        private PosChanged posChanged;
        private ColumnHeader[] columnHeaders;

		/// <summary>
		/// Constructor for the <b>AfterColPosChangedEventArgs</b> object.
		/// </summary>
		/// <param name="posChanged">The <see cref="PosChanged"/> enum value.</param>
		/// <param name="columnHeaders">The changed column headers.</param>
        public AfterColPosChangedEventArgs(PosChanged posChanged, ColumnHeader[] columnHeaders)
        {
            this.posChanged = posChanged;
            this.columnHeaders = columnHeaders;
        }

        /// <summary>
        /// Returns the <see cref="PosChanged"/> enum value that identifies the nature of the change in position.
        /// </summary>
        public PosChanged PosChanged
        {
            get { return this.posChanged; }
        }

        /// <summary>
        /// Returns an array containing the <see cref="ColumnHeaders"/> whose position has changed.
        /// </summary>
        public ColumnHeader[] ColumnHeaders
        {
            get { return this.columnHeaders; }
        }	
    }
}
