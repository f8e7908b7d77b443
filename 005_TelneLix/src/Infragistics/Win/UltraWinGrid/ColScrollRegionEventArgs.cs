namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Event arguments for ColumnScrollRegion events
    /// </summary>
    public class ColScrollRegionEventArgs : System.EventArgs
    {
        private ColScrollRegion colScrollRegion;

		/// <summary>
		/// Constructor for the ColScrollRegionEventArgs object.
		/// </summary>
		/// <param name="colScrollRegion">The associated <see cref="ColScrollRegion"/></param>
        public ColScrollRegionEventArgs(ColScrollRegion colScrollRegion)
        {
            this.colScrollRegion = colScrollRegion;
        }

        /// <summary>
        /// The associated <see cref="ColScrollRegion"/>
        /// </summary>
        public ColScrollRegion ColScrollRegion
        {
            get { return this.colScrollRegion; } 
        }
	}
}
