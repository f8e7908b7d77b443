namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Event arguments for RowScrollRegion events
    /// </summary>
    public class RowScrollRegionEventArgs : System.EventArgs
    {
        private RowScrollRegion rowScrollRegion;

		/// <summary>
		/// Constructor for the RowScrollRegionEventArgs object.
		/// </summary>
		/// <param name="rowScrollRegion">The associated <see cref="RowScrollRegion"/></param>
        public RowScrollRegionEventArgs(RowScrollRegion rowScrollRegion)
        {
            this.rowScrollRegion = rowScrollRegion;
        }

		/// <summary>
		/// The associated <see cref="RowScrollRegion"/>
		/// </summary>
		public RowScrollRegion RowScrollRegion
		{
			get { return this.rowScrollRegion; }
		}
	}
}
