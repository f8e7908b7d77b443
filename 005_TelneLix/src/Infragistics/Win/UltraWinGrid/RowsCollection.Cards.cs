using System;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class RowsCollection
	{
		#region Cards

		/// <summary>
		/// The first visible card as last set, without falling back to the first row.
		/// </summary>
		internal UltraGridRow InternalFirstVisibleCard
		{
			get
			{
				return this.firstVisibleCard;
			}
		}

		/// <summary>
		/// Returns the card related to the card by the navigation type (as the card area lays them out).
		/// </summary>
		internal UltraGridRow GetRelatedVisibleCard( UltraGridRow row, NavigateType navType, bool includeNonActivateable )
		{
			CardAreaUIElement cardArea = this.GetCardAreaElement( null, null, true );
			if ( null != cardArea )
				return cardArea.GetRelatedVisibleCard( row, navType, includeNonActivateable );

			switch ( navType )
			{
				case NavigateType.First:
				case NavigateType.Topmost:
					return this.GetFirstVisibleRow();
				case NavigateType.Last:
				case NavigateType.Bottommost:
					return this.GetLastVisibleRow();
				case NavigateType.Next:
				case NavigateType.Below:
					return this.GetRowAtVisibleIndexOffset( row, 1 );
				case NavigateType.Prev:
				case NavigateType.Above:
					return this.GetRowAtVisibleIndexOffset( row, -1 );
			}

			return null;
		}

		/// <summary>
		/// Scrolls the card area of the rows in the column scroll region so that the card shows.
		/// </summary>
		internal void ScrollCardIntoView( UltraGridRow row, ColScrollRegion csr )
		{
			CardAreaUIElement cardArea = this.GetCardAreaElement( null, csr, true, row, true );
			if ( null != cardArea )
				cardArea.ScrollCardIntoView( row, true );
		}

		/// <summary>
		/// Scrolls the card area of the rows in the row scroll region so that the card shows.
		/// </summary>
		internal void ScrollCardIntoView( UltraGridRow row, RowScrollRegion rsr )
		{
			CardAreaUIElement cardArea = this.GetCardAreaElement( rsr, null, true, row, true );
			if ( null != cardArea )
				cardArea.ScrollCardIntoView( row, true );
		}

		#endregion // Cards

		#region Navigation

		/// <summary>
		/// The visible row (special rows included) after the row, or null.
		/// </summary>
		internal UltraGridRow GetNextVisibleRow( UltraGridRow row )
		{
			return this.GetNextVisibleRow( row, IncludeRowTypes.SpecialRows );
		}

		/// <summary>
		/// The visible row (special rows included) before the row, or null.
		/// </summary>
		internal UltraGridRow GetPrevVisibleRow( UltraGridRow row )
		{
			return this.GetPrevVisibleRow( row, IncludeRowTypes.SpecialRows );
		}

		/// <summary>
		/// The visible row of the row types before the row (before the end when row is null), or null.
		/// </summary>
		internal UltraGridRow GetPrevVisibleRow( UltraGridRow row, IncludeRowTypes includeRowTypes )
		{
			int index = null != row ? this.GetVisibleIndex( row ) : this.VisibleRowCount;

			for ( int i = index - 1; i >= 0; i-- )
			{
				UltraGridRow prev = this.GetRowAtVisibleIndex( i );
				if ( null != prev && prev.MatchesRowTypes( includeRowTypes ) )
					return prev;
			}

			return null;
		}

		/// <summary>
		/// The first (or last) row of the rows the user can navigate to: not disabled and, when
		/// checkSelectionStrategy is true, allowed by the selection strategy with the keys held down.
		/// </summary>
		internal UltraGridRow GetFirstLastActivatableRow( bool first, bool checkSelectionStrategy, bool shiftKeyDown, bool ctlKeyDown )
		{
			UltraGridBase grid = null != this.Layout ? this.Layout.Grid : null;
			int count = this.VisibleRowCount;

			for ( int i = 0; i < count; i++ )
			{
				UltraGridRow row = this.GetRowAtVisibleIndex( first ? i : count - 1 - i );
				if ( null == row || row.IsDisabled )
					continue;

				if ( checkSelectionStrategy && null != grid )
				{
					ISelectionStrategy strategy = grid.GetSelectionStrategy( row );
					if ( null != strategy && !strategy.CanItemBeNavigatedTo( row, shiftKeyDown, ctlKeyDown ) )
						continue;
				}

				return row;
			}

			return null;
		}

		#endregion // Navigation

		#region Template add-row, filters, fixed rows

		/// <summary>
		/// Adds the template add-row's values to the data list as a new row.
		/// </summary>
		internal void AddTemplateAddRowToDataList( bool activateFirstCellInNewRow )
		{
			UltraGridRow addedRow;
			this.AddTemplateAddRowToDataListHelper( activateFirstCellInNewRow, out addedRow );
		}

		/// <summary>
		/// The filters that apply to the rows, allocated when there are none yet.
		/// </summary>
		internal ColumnFiltersCollection ActiveColumnFiltersForceAllocation
		{
			get
			{
				return this.ColumnFilters;
			}
		}

		/// <summary>
		/// True when rows of this collection can be fixed: the view style supports fixed rows and the rows
		/// are not shown as cards.
		/// </summary>
		internal bool SupportsFixedRows
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				return null != layout && !this.IsCardRows && layout.ViewStyleImpl.SupportsFixedRows;
			}
		}

		#endregion // Template add-row, filters, fixed rows
	}
}
