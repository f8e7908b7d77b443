/*
 * Carries the state for one pass that fills a row scroll region's visible rows. It holds the
 * region and its extent, the fetch direction, the rows where the fetch begins and where new rows
 * are inserted, and counters for tiers. Two hashtables, the parent visible row map and the current
 * headers, are created only on first access through their properties, so a pass that never reads
 * them allocates neither.
 */
namespace Infragistics.Win.UltraWinGrid
{
    using Infragistics.Win.Misc;
    using Infragistics.Win.Design;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal struct VisibleRowFetchRowContext
    {
        internal global::Infragistics.Win.UltraWinGrid.RowScrollRegion rowScrollRegion;
        private Hashtable parentVisibleRowMap;
        private global::Infragistics.Win.UltraWinGrid.VisibleRowsCollection visibleRows;
        internal bool fetchBackward;
        internal int regionHeight;
        internal int lastTierAdded;
        internal int tiersAdded;
        internal int maxTiersToAdd;
        internal global::Infragistics.Win.UltraWinGrid.VisibleRow lastRowInserted;
        internal global::Infragistics.Win.UltraWinGrid.VisibleRow insertBefore;
        internal global::Infragistics.Win.UltraWinGrid.VisibleRow insertAfter;
        internal global::Infragistics.Win.UltraWinGrid.UltraGridRow beginAtRow;
        internal global::Infragistics.Win.UltraWinGrid.VisibleRow beginAtVisibleRow;
        internal global::Infragistics.Win.UltraWinGrid.UltraGridBand[] headerBands;
        internal bool isBottomFixedRowsContext;
        private Hashtable currentHeaders;
        /// <summary>
        /// Defaults to a forward fetch, with fetchBackward set to false.
        /// </summary>
        internal VisibleRowFetchRowContext(global::Infragistics.Win.UltraWinGrid.RowScrollRegion rowScrollRegion) : this(rowScrollRegion, false)
        {
        }

        internal VisibleRowFetchRowContext(global::Infragistics.Win.UltraWinGrid.RowScrollRegion rowScrollRegion, bool fetchBackward)
        {
            this.rowScrollRegion = rowScrollRegion;
            // Extent is read before anything else, so a null region throws at this line.
            this.regionHeight = rowScrollRegion.Extent;
            this.fetchBackward = fetchBackward;
            this.maxTiersToAdd = 0;
            // Starts at -1, below any tier index of zero or more, while tiersAdded and
            // maxTiersToAdd start at zero.
            this.lastTierAdded = -1;
            this.tiersAdded = 0;
            this.lastRowInserted = null;
            this.insertBefore = null;
            this.insertAfter = null;
            this.beginAtRow = null;
            this.beginAtVisibleRow = null;
            // Gives one slot per band depth level, sized by the layout's MaxBandDepthEnforced, or
            // 100 slots when the region has no layout.
            this.headerBands = new global::Infragistics.Win.UltraWinGrid.UltraGridBand[(rowScrollRegion.Layout == null) ? 100 : rowScrollRegion.Layout.MaxBandDepthEnforced];
            this.visibleRows = this.rowScrollRegion.VisibleRows;
            this.parentVisibleRowMap = null;
            this.currentHeaders = null;
            // Every constructor leaves this false; as an internal field it can be set after
            // construction.
            this.isBottomFixedRowsContext = false;
        }

        internal Hashtable ParentVisibleRowMap
        {
            get
            {
                // The map is created on the first read and reused on later reads of the same
                // struct value. Because this is a struct, a copy taken before that first read ends
                // up building its own separate map.
                if (this.parentVisibleRowMap == null)
                {
                    this.parentVisibleRowMap = new Hashtable();
                }
                return this.parentVisibleRowMap;
            }
        }

        internal global::Infragistics.Win.UltraWinGrid.VisibleRowsCollection VisibleRows
        {
            get
            {
                return this.visibleRows;
            }
        }

        internal Hashtable CurrentHeaders
        {
            get
            {
                // Lazy in the same way as ParentVisibleRowMap, so copies of the struct made before
                // first access do not share this table.
                if (this.currentHeaders == null)
                {
                    this.currentHeaders = new Hashtable();
                }
                return this.currentHeaders;
            }
        }
    }
}
