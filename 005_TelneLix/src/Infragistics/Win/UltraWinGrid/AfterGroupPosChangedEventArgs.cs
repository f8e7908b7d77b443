namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Event Arguments for the <see cref="UltraGridBase.AfterGroupPosChanged"/> event.
    /// </summary>
    public class AfterGroupPosChangedEventArgs : System.EventArgs
    {
        private PosChanged posChanged;
        private GroupHeader[] groupHeaders;

		/// <summary>
		/// Constructor for the <b>AfterGroupPosChangedEventArgs</b> object.
		/// </summary>
		/// <param name="posChanged">The <see cref="PosChanged"/> enum value.</param>
		/// <param name="groupHeaders">The changed group headers.</param>
        public AfterGroupPosChangedEventArgs(PosChanged posChanged, GroupHeader[] groupHeaders)
        {
            this.posChanged = posChanged;
            this.groupHeaders = groupHeaders;
        }

        /// <summary>
        /// Returns the <see cref="PosChanged"/> enum value that identifies the nature of the change in position.
        /// </summary>
        public PosChanged PosChanged
        {
            get { return this.posChanged; }
        }

        /// <summary>
        /// Returns an array containing the <see cref="GroupHeader"/> objects whose position has changed.
        /// </summary>
        public GroupHeader[] GroupHeaders
        {
            get { return this.groupHeaders; }
        }	
    }
}
