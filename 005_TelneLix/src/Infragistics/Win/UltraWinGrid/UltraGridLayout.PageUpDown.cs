using System;

namespace Infragistics.Win.UltraWinGrid
{
	// Page up and page down: the row a page above or below a row in the active row scroll region,
	// for the grid's key actions and the drop-down's value list.
	public partial class UltraGridLayout
	{
		#region PerformPageUpDownHelper

		/// <summary>
		/// The row to go to for a page up (PageUpRow, PageUpCell) or page down (PageDownRow, PageDownCell)
		/// from the row: the first (or last) fully visible row of the row's band in the active row scroll
		/// region; when the row already is that row, the region is scrolled by a page and the first (or
		/// last) row of the new page is taken. Group-by rows are skipped unless the row is one; null when
		/// no row of the band is in view.
		/// </summary>
		internal UltraGridRow PerformPageUpDownHelper( UltraGridAction actionCode, UltraGridRow row )
		{
			RowScrollRegion rowScrollRegion = this.ActiveRowScrollRegion;
			if ( null == rowScrollRegion )
				return null;

			UltraGridBand band = null != row ? row.Band : this.BandZero;
			if ( null == band )
				return null;

			bool pageUp = UltraGridAction.PageUpRow == actionCode || UltraGridAction.PageUpCell == actionCode;

			// Cell actions need a row with cells; row actions from a group-by row may stop on group-by rows.
			//
			bool nonGroupByRowsOnly = !( row is UltraGridGroupByRow )
				|| UltraGridAction.PageUpCell == actionCode || UltraGridAction.PageDownCell == actionCode;

			// Make sure the visible rows are up to date.
			//
			if ( 0 == rowScrollRegion.VisibleRows.Count )
				return null;

			UltraGridRow pageRow = pageUp
				? rowScrollRegion.GetFirstVisibleRow( band, nonGroupByRowsOnly, true )
				: rowScrollRegion.GetLastVisibleRow( band, nonGroupByRowsOnly, true );

			if ( null == pageRow || pageRow == row )
			{
				rowScrollRegion.Scroll( pageUp ? RowScrollAction.PageUp : RowScrollAction.PageDown );

				if ( 0 == rowScrollRegion.VisibleRows.Count )
					return null;

				pageRow = pageUp
					? rowScrollRegion.GetFirstVisibleRow( band, nonGroupByRowsOnly, true )
					: rowScrollRegion.GetLastVisibleRow( band, nonGroupByRowsOnly, true );
			}

			return pageRow;
		}

		#endregion // PerformPageUpDownHelper
	}
}
