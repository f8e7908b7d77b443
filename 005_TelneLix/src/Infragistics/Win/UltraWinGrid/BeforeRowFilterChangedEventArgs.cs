using System;
using System.ComponentModel;


namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Event arguments for the <see cref="UltraGridBase.BeforeRowFilterChanged"/> event
    /// </summary>
    public class BeforeRowFilterChangedEventArgs : CancelEventArgs
    {
        private ColumnFilter newColumnFilter;
        private ProcessMode processMode;

		/// <summary>
		/// Constructor for the <b>BeforeRowFilterChangedEventArgs</b> object.
		/// </summary>
		/// <param name="newColumnFilter">The <see cref="ColumnFilter"/> explaining how the filter should be changed.</param>
        public BeforeRowFilterChangedEventArgs(ColumnFilter newColumnFilter)
        {
            this.newColumnFilter = newColumnFilter;
            this.processMode = ProcessMode.Lazy;
        }

        /// <summary>
        /// Returns the <see cref="ColumnFilter"/> explaining how the filter should be changed.
        /// </summary>
        public ColumnFilter NewColumnFilter
        {
            get { return this.newColumnFilter; }
        }

        /// <summary>
        /// Returns or sets the enumeration indicating whether to use re-create or refresh the RowsCollection.
        /// </summary>     
        public Infragistics.Win.UltraWinGrid.ProcessMode ProcessMode
        {
            get { return this.processMode; }
            set { this.processMode = value; }
        }
    }
}
