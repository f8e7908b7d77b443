/*
 * Bundles the inputs and working results of one row-scroll operation on a row scroll region: the
 * scroll event type, track position and bounds, the rectangles to scroll and to invalidate, the
 * scroll delta and flags set along the way.
 */
namespace Infragistics.Win.UltraWinGrid
{
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal struct ScrollRowsContext
    {
        internal ScrollEventType scrollType;
        internal global::Infragistics.Win.UltraWinGrid.RowScrollRegion rowScrollRegion;
        internal int scrollTrackPos;
        internal int scrollMin;
        internal int scrollMax;
        internal Rectangle scrollRect;
        internal Rectangle invalidRect;
        internal int scrollDelta;
        internal bool invalidate;
        internal bool forceScroll;
        private global::Infragistics.Win.UltraWinGrid.VisibleRowsCollection visibleRows;
        internal Rectangle invalidRect2;
        internal bool findScrollableArea;
        /// <summary>
        /// Starts with nothing scrolled yet: the scroll and invalid rectangles both equal the whole
        /// region rectangle, the delta is zero, the second invalid rectangle is empty and both
        /// flags are false. The region must not be null, because its VisibleRows and Layout are
        /// read here.
        /// </summary>
        internal ScrollRowsContext(ScrollEventType scrollType, global::Infragistics.Win.UltraWinGrid.RowScrollRegion rowScrollRegion, int scrollTrackPos, int scrollMin, int scrollMax, Rectangle regionRect)
        {
            this.scrollType = scrollType;
            this.rowScrollRegion = rowScrollRegion;
            this.scrollTrackPos = scrollTrackPos;
            this.scrollMin = scrollMin;
            this.scrollMax = scrollMax;
            this.scrollRect = regionRect;
            this.invalidRect = regionRect;
            this.scrollDelta = 0;
            this.invalidate = false;
            this.forceScroll = false;
            // Cached once here; the VisibleRows property returns this reference and does not read
            // the region again.
            this.visibleRows = this.rowScrollRegion.VisibleRows;
            this.invalidRect2 = Rectangle.Empty;
            UseScrollWindow useScrollWindow = this.rowScrollRegion.Layout.UseScrollWindow;
            // True only when the layout's UseScrollWindow is VerticalOnly or Both; any other
            // setting leaves it false.
            this.findScrollableArea = (UseScrollWindow.VerticalOnly == useScrollWindow) || (UseScrollWindow.Both == useScrollWindow);
        }

        internal global::Infragistics.Win.UltraWinGrid.VisibleRowsCollection VisibleRows
        {
            get
            {
                return this.visibleRows;
            }
        }
    }
}
