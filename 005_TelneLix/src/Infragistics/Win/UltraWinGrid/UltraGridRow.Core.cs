using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	// The core of the row: where it sits (parent collection and row, siblings, children), its
	// kind (data, group-by, special rows), expansion, height and spacing, activation, the
	// appearances and the UI element hooks the special rows override.
	public partial class UltraGridRow
	{
		#region Parent collection, parent row

		/// <summary>
		/// The rows collection the row belongs to.
		/// </summary>
		[Browsable( false )]
		public RowsCollection ParentCollection
		{
			get
			{
				return this.parentCollection;
			}
		}

		/// <summary>
		/// The parent row: the data row of the parent band or the group-by row the row is under; null for root rows.
		/// </summary>
		[Browsable( false )]
		public UltraGridRow ParentRow
		{
			get
			{
				return null != this.parentCollection ? this.parentCollection.ParentRow : null;
			}
		}

		/// <summary>
		/// True if the row is under a group-by row.
		/// </summary>
		internal bool IsFromGroupByRowsParentCollection
		{
			get
			{
				return this.ParentRow is UltraGridGroupByRow;
			}
		}

		/// <summary>
		/// The ancestor row of the row in the band (the row itself when it is of that band).
		/// </summary>
		public UltraGridRow GetAncestorRow( UltraGridBand band )
		{
			for ( UltraGridRow row = this; null != row; row = row.ParentRow )
			{
				if ( row.Band == band && !row.IsGroupByRow )
					return row;
			}

			return null;
		}

		/// <summary>
		/// True if the other row is an ancestor of this row.
		/// </summary>
		public bool IsDescendantOf( UltraGridRow ancestor )
		{
			for ( UltraGridRow row = this.ParentRow; null != row; row = row.ParentRow )
			{
				if ( row == ancestor )
					return true;
			}

			return false;
		}

		/// <summary>
		/// True if the row belongs to the collection or a collection below it.
		/// </summary>
		internal bool IsDescendantOf( RowsCollection rows )
		{
			return null != this.parentCollection && this.parentCollection.IsTrivialDescendantOf( rows );
		}

		/// <summary>
		/// The closest row that is an ancestor of (or is) both rows.
		/// </summary>
		internal UltraGridRow GetCommonParent( UltraGridRow other )
		{
			for ( UltraGridRow row = this; null != row; row = row.ParentRow )
			{
				if ( row == other || ( null != other && other.IsDescendantOf( row ) ) )
					return row;
			}

			return null;
		}

		internal UltraGridBase GetGrid()
		{
			UltraGridLayout layout = this.Layout;
			return null != layout ? layout.Grid : null;
		}

		#endregion // Parent collection, parent row

		#region Row kinds

		/// <summary>True for rows bound to a list item.</summary>
		public virtual bool IsDataRow
		{
			get { return true; }
		}

		/// <summary>True for the filter row.</summary>
		public virtual bool IsFilterRow
		{
			get { return false; }
		}

		/// <summary>True for summary rows.</summary>
		public virtual bool IsSummaryRow
		{
			get { return false; }
		}

		/// <summary>True for the rows that fill the empty area below the data rows.</summary>
		public virtual bool IsEmptyRow
		{
			get { return false; }
		}

		/// <summary>True for the filter, summary, empty and other special rows.</summary>
		internal virtual bool IsSpecialRow
		{
			get { return false; }
		}

		/// <summary>
		/// True if the row is one of the given kinds (data rows, or any row including special rows).
		/// </summary>
		internal bool MatchesRowTypes( IncludeRowTypes includeRowTypes )
		{
			return IncludeRowTypes.SpecialRows == includeRowTypes || ( this.IsDataRow || this.IsGroupByRow );
		}

		/// <summary>
		/// True if the row has cells (group-by rows don't).
		/// </summary>
		internal bool SupportsCells
		{
			get
			{
				return !this.IsGroupByRow;
			}
		}

		#endregion // Row kinds

		#region Hidden

		/// <summary>
		/// Returns or sets whether the row is hidden.
		/// </summary>
		public virtual bool Hidden
		{
			get
			{
				return this.hidden;
			}
			set
			{
				if ( value != this.hidden )
				{
					this.hidden = value;

					if ( null != this.parentCollection )
					{
						this.parentCollection.NotifyRowScrollCountChanged( this );
						this.parentCollection.NotifyCalcManager_HiddenStateChanged( this );
						this.parentCollection.MergedCell_RowStateChanged( this, MergedCell.State.Hidden );
					}

					UltraGridLayout layout = this.Layout;
					if ( null != layout )
					{
						layout.BumpScrollableRowCountVersion();
						layout.DirtyGridElement( true );
					}

					this.NotifyPropChange( PropertyIds.Hidden );
				}
			}
		}

		internal bool HiddenInternal
		{
			get
			{
				return this.hidden;
			}
		}

		/// <summary>
		/// True if the row is not shown: it is hidden, deleted, filtered out (and the band hides
		/// filtered-out rows), or its band is hidden.
		/// </summary>
		[Browsable( false )]
		public bool HiddenResolved
		{
			get
			{
				if ( this.hidden || this.deleted )
					return true;

				if ( null != this.band && this.band.HiddenResolved )
					return true;

				if ( this.IsFilteredOut && RowFilterAction.HideFilteredOutRows == this.band.RowFilterActionResolved )
					return true;

				return false;
			}
		}

		/// <summary>
		/// True if the row doesn't pass the column filters of its band.
		/// </summary>
		[Browsable( false )]
		public bool IsFilteredOut
		{
			get
			{
				if ( !this.IsDataRow || this.IsAddRow )
					return false;

				if ( FILTERS_NEVER_EVALUATED == this.cachedIsFilteredOut || this.lastFilterVersion != this.CurrentFiltersVersion )
				{
					this.lastFilterVersion = this.CurrentFiltersVersion;
					ColumnFiltersCollection filters = null != this.band ? this.band.ColumnFiltersInternal : null;
					bool passes = null == filters || filters.DoesRowPassFilters( this, null );
					this.cachedIsFilteredOut = passes ? FILTERED_IN : FILTERED_OUT;
				}

				return FILTERED_OUT == this.cachedIsFilteredOut;
			}
		}

		private int lastFilterVersion = -1;

		private int CurrentFiltersVersion
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				return null != layout ? layout.RowFiltersVersion : 0;
			}
		}

		/// <summary>
		/// True if the band of the row has active column filters.
		/// </summary>
		internal bool HasFilters
		{
			get
			{
				ColumnFiltersCollection filters = null != this.band ? this.band.ColumnFiltersInternal : null;
				return null != filters && filters.IsAnyColumnFilterActive;
			}
		}

		#endregion // Hidden

		#region Expansion

		/// <summary>
		/// Returns or sets whether the child rows of the row are shown.
		/// </summary>
		public bool Expanded
		{
			get
			{
				return this.expanded;
			}
			set
			{
				if ( value == this.expanded )
					return;

				UltraGrid grid = this.GetGrid() as UltraGrid;
				if ( null != grid )
				{
					CancelableRowEventArgs e = new CancelableRowEventArgs( this );
					grid.FireEvent( value ? GridEventIds.BeforeRowExpanded : GridEventIds.BeforeRowCollapsed, e );
					if ( e.Cancel )
						return;
				}

				this.expanded = value;

				if ( null != this.parentCollection )
					this.parentCollection.NotifyRowScrollCountChanged( this );

				UltraGridLayout layout = this.Layout;
				if ( null != layout )
				{
					layout.BumpScrollableRowCountVersion();
					layout.DirtyGridElement( true );
				}

				this.NotifyPropChange( PropertyIds.Expanded );

				if ( null != grid )
					grid.FireEvent( value ? GridEventIds.AfterRowExpanded : GridEventIds.AfterRowCollapsed, new RowEventArgs( this ) );
			}
		}

		/// <summary>
		/// True if the row is expanded and has child rows to show.
		/// </summary>
		internal bool IsExpanded
		{
			get
			{
				return this.expanded && this.HasChild( true, IncludeRowTypes.SpecialRows );
			}
		}

		/// <summary>
		/// Expands the ancestors of the row; returns false if one of them refused (its BeforeRowExpanded was cancelled).
		/// </summary>
		public bool ExpandAncestors()
		{
			for ( UltraGridRow row = this.ParentRow; null != row; row = row.ParentRow )
			{
				if ( !row.Expanded )
				{
					row.Expanded = true;
					if ( !row.Expanded )
						return false;
				}
			}

			return true;
		}

		/// <summary>
		/// True if the row shows an expansion indicator: it has (or may have) child rows.
		/// </summary>
		public virtual bool HasExpansionIndicator
		{
			get
			{
				ShowExpansionIndicator indicator = ShowExpansionIndicator.Default != this.expansionIndicator
					? this.expansionIndicator
					: this.band.ExpansionIndicatorResolved;

				switch ( indicator )
				{
					case ShowExpansionIndicator.Always:
						return true;
					case ShowExpansionIndicator.Never:
						return false;
					case ShowExpansionIndicator.CheckOnDisplay:
						return this.HasChild( false, IncludeRowTypes.DataRowsOnly );
					default:
						// Check on expand: shown until the row is expanded and turns out to have no children.
						//
						if ( null == this.band.Layout || !this.band.Layout.ViewStyleImpl.IsMultiBandDisplay )
							return false;
						return this.band.HasChildBands( false ) && ( !this.expanded || this.HasChild( false, IncludeRowTypes.DataRowsOnly ) );
				}
			}
		}

		#endregion // Expansion

		#region Children

		/// <summary>
		/// True if the row has child rows (of any child band, or of the band for a group-by row).
		/// </summary>
		public bool HasChild()
		{
			return this.HasChild( false, IncludeRowTypes.DataRowsOnly );
		}

		internal bool HasChild( bool visibleOnly, IncludeRowTypes includeRowTypes )
		{
			UltraGridGroupByRow groupByRow = this as UltraGridGroupByRow;
			if ( null != groupByRow )
				return HasRows( groupByRow.Rows, visibleOnly );

			ChildBandsCollection childBands = this.ChildBands;
			if ( null == childBands )
				return false;

			foreach ( UltraGridChildBand childBand in childBands )
			{
				if ( visibleOnly && childBand.Band.HiddenResolved )
					continue;

				if ( HasRows( childBand.Rows, visibleOnly ) )
					return true;
			}

			return false;
		}

		/// <summary>
		/// True if the row has child rows in the band.
		/// </summary>
		internal bool HasChild( UltraGridBand childBand, IncludeRowTypes includeRowTypes )
		{
			ChildBandsCollection childBands = this.ChildBands;
			if ( null == childBands || null == childBand )
				return false;

			foreach ( UltraGridChildBand cb in childBands )
			{
				if ( cb.Band == childBand )
					return HasRows( cb.Rows, false );
			}

			return false;
		}

		private static bool HasRows( RowsCollection rows, bool visibleOnly )
		{
			if ( null == rows )
				return false;

			return visibleOnly ? rows.GetVisibleRowCount( false ) > 0 : rows.Count > 0;
		}

		/// <summary>
		/// The first or last child row (of the child band when given).
		/// </summary>
		public UltraGridRow GetChild( ChildRow child, UltraGridBand childBand )
		{
			return this.GetChild( child, childBand, IncludeRowTypes.DataRowsOnly );
		}

		public UltraGridRow GetChild( ChildRow child )
		{
			return this.GetChild( child, null, IncludeRowTypes.DataRowsOnly );
		}

		internal UltraGridRow GetChild( ChildRow child, UltraGridBand childBand, IncludeRowTypes includeRowTypes )
		{
			RowsCollection rows = null;

			UltraGridGroupByRow groupByRow = this as UltraGridGroupByRow;
			if ( null != groupByRow )
				rows = groupByRow.Rows;
			else if ( null != this.ChildBands )
			{
				foreach ( UltraGridChildBand cb in this.ChildBands )
				{
					if ( null == childBand || cb.Band == childBand )
					{
						if ( null == childBand && ( cb.Band.HiddenResolved || 0 == cb.Rows.Count ) )
							continue;
						rows = cb.Rows;
						break;
					}
				}
			}

			if ( null == rows )
				return null;

			int count = rows.VisibleRowCount;
			if ( ChildRow.First == child )
			{
				for ( int i = 0; i < count; i++ )
				{
					UltraGridRow row = rows.GetRowAtVisibleIndex( i );
					if ( null != row && row.MatchesRowTypes( includeRowTypes ) )
						return row;
				}
			}
			else
			{
				for ( int i = count - 1; i >= 0; i-- )
				{
					UltraGridRow row = rows.GetRowAtVisibleIndex( i );
					if ( null != row && row.MatchesRowTypes( includeRowTypes ) )
						return row;
				}
			}

			return null;
		}

		#endregion // Children

		#region Siblings and navigation

		/// <summary>
		/// True if a visible sibling row follows the row (across sibling bands with spanBands).
		/// </summary>
		internal bool HasNextSibling( bool spanBands, IncludeRowTypes includeRowTypes )
		{
			return this.HasNextSibling( spanBands, false, includeRowTypes );
		}

		internal bool HasNextSibling( bool spanBands, bool excludeCardBands, IncludeRowTypes includeRowTypes )
		{
			return null != this.GetVisibleSiblingRow( true, spanBands, includeRowTypes )
				|| ( spanBands && this.HasSiblingInNextSiblingBand( excludeCardBands ) );
		}

		internal bool HasPrevSibling( bool spanBands, IncludeRowTypes includeRowTypes )
		{
			return this.HasPrevSibling( spanBands, false, includeRowTypes );
		}

		internal bool HasPrevSibling( bool spanBands, bool excludeCardBands, IncludeRowTypes includeRowTypes )
		{
			return null != this.GetVisibleSiblingRow( false, spanBands, includeRowTypes )
				|| ( spanBands && this.HasSiblingInPrevSiblingBand( excludeCardBands ) );
		}

		/// <summary>
		/// The first, last, next or previous sibling row; with spanBands the rows of the parent row's
		/// other child bands count as siblings too (card-view bands left out with excludeCardBands).
		/// </summary>
		internal UltraGridRow GetSibling( SiblingRow sibling, bool spanBands, bool excludeCardBands, IncludeRowTypes includeRowTypes )
		{
			if ( SiblingRow.Next == sibling || SiblingRow.Previous == sibling )
			{
				bool next = SiblingRow.Next == sibling;
				UltraGridRow row = this.GetVisibleSiblingRow( next, spanBands, includeRowTypes );
				if ( null == row && spanBands )
					row = this.GetFirstRowInSiblingBand( next, excludeCardBands );

				return row;
			}

			bool first = SiblingRow.First == sibling;

			// With spanBands go to the first (or last) child band of the parent row that has rows.
			//
			UltraGridRow edgeRow = this;
			while ( spanBands )
			{
				UltraGridRow bandRow = edgeRow.GetFirstRowInSiblingBand( !first, excludeCardBands );
				if ( null == bandRow )
					break;
				edgeRow = bandRow;
			}

			RowsCollection rows = edgeRow.parentCollection;
			if ( null == rows )
				return null;

			int count = rows.VisibleRowCount;
			for ( int i = first ? 0 : count - 1; i >= 0 && i < count; i += first ? 1 : -1 )
			{
				UltraGridRow row = rows.GetRowAtVisibleIndex( i );
				if ( null != row && row.MatchesRowTypes( includeRowTypes ) )
					return row;
			}

			return null;
		}

		/// <summary>
		/// The next (or previous) visible row of the same collection.
		/// </summary>
		internal UltraGridRow GetVisibleSiblingRow( bool next, bool spanBands, IncludeRowTypes includeRowTypes )
		{
			RowsCollection rows = this.parentCollection;
			if ( null == rows )
				return null;

			int index = rows.GetVisibleIndex( this );
			if ( index < 0 )
				return null;

			int count = rows.VisibleRowCount;
			for ( int i = next ? index + 1 : index - 1; i >= 0 && i < count; i += next ? 1 : -1 )
			{
				UltraGridRow row = rows.GetRowAtVisibleIndex( i );
				if ( null != row && row.MatchesRowTypes( includeRowTypes ) )
					return row;
			}

			return null;
		}

		/// <summary>
		/// True if the parent row has visible rows in a child band after (or before) this row's band.
		/// </summary>
		internal bool HasSiblingInNextSiblingBand( bool excludeCardBands )
		{
			return this.HasSiblingInSiblingBand( true, excludeCardBands );
		}

		internal bool HasSiblingInNextSiblingBand( bool excludeCardBands, bool includeHidden )
		{
			return this.HasSiblingInSiblingBand( true, excludeCardBands );
		}

		internal bool HasSiblingInPrevSiblingBand( bool excludeCardBands )
		{
			return this.HasSiblingInSiblingBand( false, excludeCardBands );
		}

		internal bool HasSiblingInPrevSiblingBand( bool excludeCardBands, bool includeHidden )
		{
			return this.HasSiblingInSiblingBand( false, excludeCardBands );
		}

		private bool HasSiblingInSiblingBand( bool next, bool excludeCardBands )
		{
			UltraGridRow parent = this.ParentRow;
			if ( null == parent || parent.IsGroupByRow || null == parent.ChildBands )
				return false;

			ChildBandsCollection childBands = parent.ChildBands;
			int myIndex = -1;
			for ( int i = 0; i < childBands.Count; i++ )
			{
				if ( childBands[i].Band == this.band )
				{
					myIndex = i;
					break;
				}
			}

			if ( myIndex < 0 )
				return false;

			for ( int i = next ? myIndex + 1 : myIndex - 1; i >= 0 && i < childBands.Count; i += next ? 1 : -1 )
			{
				UltraGridChildBand childBand = childBands[i];
				if ( childBand.Band.HiddenResolved || ( excludeCardBands && childBand.Band.CardView ) )
					continue;

				if ( childBand.Rows.GetVisibleRowCount( true ) > 0 )
					return true;
			}

			return false;
		}

		/// <summary>
		/// The next visible row in display order (descending into expanded children, then siblings, then ancestors' siblings).
		/// </summary>
		public UltraGridRow GetNextVisibleRow()
		{
			return this.GetNextVisibleRow( true );
		}

		internal UltraGridRow GetNextVisibleRow( bool includeChildren )
		{
			if ( includeChildren && this.expanded )
			{
				UltraGridRow child = this.GetChild( ChildRow.First, null, IncludeRowTypes.SpecialRows );
				if ( null != child )
					return child;
			}

			for ( UltraGridRow row = this; null != row; row = row.ParentRow )
			{
				UltraGridRow sibling = row.GetVisibleSiblingRow( true, false, IncludeRowTypes.SpecialRows );
				if ( null != sibling )
					return sibling;

				UltraGridRow nextBandRow = row.GetFirstRowInSiblingBand( true );
				if ( null != nextBandRow )
					return nextBandRow;
			}

			return null;
		}

		/// <summary>
		/// The previous visible row in display order.
		/// </summary>
		public UltraGridRow GetPrevVisibleRow()
		{
			UltraGridRow sibling = this.GetVisibleSiblingRow( false, false, IncludeRowTypes.SpecialRows );
			if ( null == sibling )
				sibling = this.GetFirstRowInSiblingBand( false );

			if ( null == sibling )
				return this.ParentRow;

			// Go down to the last visible descendant of the previous sibling.
			//
			UltraGridRow row = sibling;
			while ( row.Expanded )
			{
				UltraGridRow last = row.GetChild( ChildRow.Last, null, IncludeRowTypes.SpecialRows );
				if ( null == last )
					break;
				row = last;
			}

			return row;
		}

		private UltraGridRow GetFirstRowInSiblingBand( bool next )
		{
			return this.GetFirstRowInSiblingBand( next, false );
		}

		private UltraGridRow GetFirstRowInSiblingBand( bool next, bool excludeCardBands )
		{
			UltraGridRow parent = this.ParentRow;
			if ( null == parent || parent.IsGroupByRow || null == parent.ChildBands )
				return null;

			ChildBandsCollection childBands = parent.ChildBands;
			int myIndex = -1;
			for ( int i = 0; i < childBands.Count; i++ )
			{
				if ( childBands[i].Band == this.band )
				{
					myIndex = i;
					break;
				}
			}

			for ( int i = next ? myIndex + 1 : myIndex - 1; myIndex >= 0 && i >= 0 && i < childBands.Count; i += next ? 1 : -1 )
			{
				UltraGridChildBand childBand = childBands[i];
				if ( childBand.Band.HiddenResolved || ( excludeCardBands && childBand.Band.CardView ) )
					continue;

				RowsCollection rows = childBand.Rows;
				int count = rows.VisibleRowCount;
				if ( count > 0 )
					return rows.GetRowAtVisibleIndex( next ? 0 : count - 1 );
			}

			return null;
		}

		/// <summary>
		/// The next visible row that is a relative (sibling, or sibling of an ancestor), optionally including
		/// descendants and sibling bands.
		/// </summary>
		internal UltraGridRow GetNextVisibleRelative( bool includeDescendants, bool spanBands, bool includeSpecialRows )
		{
			UltraGridRow row = this.GetNextVisibleRow( includeDescendants );
			while ( null != row && !includeSpecialRows && row.IsSpecialRow )
				row = row.GetNextVisibleRow( includeDescendants );

			return row;
		}

		internal UltraGridRow GetPrevVisibleRelative()
		{
			return this.GetPrevVisibleRelative( true, true, true );
		}

		internal UltraGridRow GetPrevVisibleRelative( bool includeDescendants, bool spanBands, bool includeSpecialRows )
		{
			UltraGridRow row = this.GetPrevVisibleRow();
			while ( null != row && !includeSpecialRows && row.IsSpecialRow )
				row = row.GetPrevVisibleRow();

			return row;
		}

		/// <summary>
		/// The position of the row when all rows of the grid are laid out one after another.
		/// </summary>
		internal int ScrollPosition
		{
			get
			{
				if ( null == this.parentCollection )
					return 0;

				int position = this.parentCollection.GetScrollIndex( this );
				UltraGridRow parent = this.ParentRow;
				if ( null != parent )
					position += parent.ScrollPosition + 1;

				return position;
			}
		}

		#endregion // Siblings and navigation

		#region Activation

		internal override Activation ActivationResolved
		{
			get
			{
				if ( Activation.AllowEdit != this.activation )
					return this.activation;

				return null != this.band ? this.band.ActivationResolved : Activation.AllowEdit;
			}
		}

		/// <summary>
		/// Returns or sets how the cells of the row can be activated and edited.
		/// </summary>
		public Activation Activation
		{
			get
			{
				return this.activation;
			}
			set
			{
				if ( value != this.activation )
				{
					this.activation = value;
					this.InvalidateItemAllRegions( true );
					this.NotifyPropChange( PropertyIds.Activation );
				}
			}
		}

		/// <summary>
		/// The activation of the cell of the column: the most restrictive of the cell's, the row's and the column's.
		/// </summary>
		internal Activation GetCellActivationResolved( UltraGridColumn column )
		{
			return this.GetResolvedCellActivation( column );
		}

		internal virtual Activation GetResolvedCellActivation( UltraGridColumn column )
		{
			Activation activation = this.ActivationResolved;

			if ( null != column )
			{
				UltraGridCell cell = this.GetCellIfAllocated( column );
				Activation cellActivation = null != cell ? cell.Activation : Activation.AllowEdit;
				activation = MostRestrictive( activation, cellActivation );
				activation = MostRestrictive( activation, column.CellActivation );

				if ( Activation.AllowEdit == activation && ( column.IsReadOnly || column.HasActiveFormula ) )
					activation = Activation.NoEdit;

				if ( Activation.AllowEdit == activation && null != this.band && DefaultableBoolean.False == this.band.AllowUpdateResolved && !this.IsAddRow )
					activation = Activation.NoEdit;
			}

			return activation;
		}

		private static Activation MostRestrictive( Activation a, Activation b )
		{
			return Rank( a ) >= Rank( b ) ? a : b;
		}

		private static int Rank( Activation a )
		{
			switch ( a )
			{
				case Activation.Disabled: return 3;
				case Activation.NoEdit: return 2;
				case Activation.ActivateOnly: return 1;
				default: return 0;
			}
		}

		/// <summary>
		/// Makes the row the active row.
		/// </summary>
		public void Activate()
		{
			UltraGrid grid = this.GetGrid() as UltraGrid;
			if ( null != grid )
				grid.SetActiveRow( this, true );
		}

		/// <summary>
		/// Gives the grid the focus and activates the row.
		/// </summary>
		internal void SetFocusAndActivate()
		{
			UltraGridBase grid = this.GetGrid();
			if ( null == grid )
				return;

			if ( grid.ControlForGridDisplay.CanFocus && !grid.ControlForGridDisplay.ContainsFocus )
				grid.ControlForGridDisplay.Focus();

			this.Activate();
		}

		/// <summary>
		/// True if the row is the grid's active row.
		/// </summary>
		public bool IsActiveRow
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				return null != layout && layout.ActiveRow == this;
			}
		}

		internal bool IsActiveRowInternal
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				return null != layout && layout.ActiveRowInternal == this;
			}
		}

		/// <summary>
		/// Called when the row becomes (or stops being) the active row.
		/// </summary>
		internal virtual void OnActiveStateChanged( bool activated )
		{
			this.InvalidateItemAllRegions( true );
		}

		#endregion // Activation

		#region Selection

		internal override SelectChange SelectChangeType
		{
			get
			{
				return SelectChange.Row;
			}
		}

		#endregion // Selection

		#region Data

		/// <summary>
		/// True if a cell value of the row changed since it was last committed to the list.
		/// </summary>
		[Browsable( false )]
		public bool DataChanged
		{
			get
			{
				return this.dataChanged;
			}
		}

		internal void SetDataChanged( bool value )
		{
			if ( value != this.dataChanged )
			{
				this.dataChanged = value;
				this.InvalidateItemAllRegions( true );
			}
		}

		/// <summary>
		/// Commits the row's changes to the list. Returns false if that failed.
		/// </summary>
		public virtual bool Update()
		{
			DataErrorInfo dataError;
			return this.Update( out dataError );
		}

		internal bool Update( out DataErrorInfo dataError )
		{
			dataError = null;

			if ( !this.dataChanged && !this.IsAddRow )
				return true;

			UltraGrid grid = this.GetGrid() as UltraGrid;
			if ( null != grid )
			{
				CancelableRowEventArgs e = new CancelableRowEventArgs( this );
				grid.FireEvent( GridEventIds.BeforeRowUpdate, e );
				if ( e.Cancel )
					return false;
			}

			try
			{
				this.EndEdit();
			}
			catch ( Exception ex )
			{
				dataError = new DataErrorInfo( ex, null, this, null, DataErrorSource.RowUpdate, SR.GetString( "DataErrorRowUpdateUnableToUpdateRow", ex.Message ) );
				if ( null != grid )
					grid.InternalHandleDataError( dataError );
				return false;
			}

			this.SetDataChanged( false );

			if ( null != grid )
				grid.FireEvent( GridEventIds.AfterRowUpdate, new RowEventArgs( this ) );

			return true;
		}

		/// <summary>
		/// Throws away the row's uncommitted changes.
		/// </summary>
		public void CancelUpdate()
		{
			if ( !this.dataChanged && !this.IsAddRow )
				return;

			UltraGrid grid = this.GetGrid() as UltraGrid;
			if ( null != grid )
			{
				CancelableRowEventArgs e = new CancelableRowEventArgs( this );
				grid.FireEvent( GridEventIds.BeforeRowCancelUpdate, e );
				if ( e.Cancel )
					return;
			}

			this.CancelEdit();
			this.SetDataChanged( false );

			if ( null != grid )
				grid.FireEvent( GridEventIds.AfterRowCancelUpdate, new RowEventArgs( this ) );
		}

		/// <summary>
		/// Deletes the row from the list.
		/// </summary>
		internal void DeleteHelper()
		{
			IList list = null != this.parentCollection ? this.parentCollection.Data_List : null;
			int listIndex = this.ListIndex;

			if ( null != list && listIndex >= 0 && listIndex < list.Count )
			{
				if ( this.IsAddRow && !this.endEditCalled )
					this.CancelEdit();
				else
					list.RemoveAt( listIndex );
			}

			this.OnDeleted();
		}

		/// <summary>
		/// Deletes the row as the grid deletes its selected rows (BeforeRowsDeleted, which may cancel, then
		/// AfterRowsDeleted); its caller asks the user first, so the grid shows no prompt of its own.
		/// </summary>
		public void Delete()
		{
			SelectedRowsCollection rows = new SelectedRowsCollection();
			rows.InternalAdd( this );
			this.Layout.InternalDeleteRowsHelper( rows, false );
		}

		/// <summary>
		/// Re-reads the row's values from the list, fires InitializeRow, or just redraws the row.
		/// </summary>
		public void Refresh( RefreshRow action )
		{
			switch ( action )
			{
				case RefreshRow.FireInitializeRow:
					this.FireInitializeRow();
					break;
				case RefreshRow.ReloadData:
					if ( null != this.cells )
					{
						foreach ( UltraGridCell cell in this.cells )
						{
							if ( null != cell )
								cell.InvalidateItemAllRegions( true );
						}
					}
					this.lastVerifiedVersion--;
					break;
			}

			this.InvalidateItemAllRegions( true );
		}

		/// <summary>
		/// The cell value of the column after the editor's data filter converted it for display.
		/// </summary>
		internal object GetCurrentDataFilteredCellValue( UltraGridColumn column )
		{
			object value = this.GetCellValue( column );
			string error;
			return column.ApplyDataFilter( this, value, ConversionDirection.OwnerToEditor, out error );
		}

		/// <summary>
		/// Creates the cell of the row in the column (the special rows create their own kinds of cells).
		/// </summary>
		internal virtual UltraGridCell CreateCell( UltraGridColumn column )
		{
			return new UltraGridCell( this.Cells, column );
		}

		/// <summary>
		/// True if the cell of the column is not shown in this row.
		/// </summary>
		internal virtual bool IsCellHidden( UltraGridColumn column )
		{
			return null == column || column.HiddenResolved;
		}

		/// <summary>
		/// The editor of the cell of the column in this row.
		/// </summary>
		public virtual EmbeddableEditorBase GetEditorResolved( UltraGridColumn column )
		{
			return null != column ? column.GetEditor( this ) : null;
		}

		/// <summary>
		/// The editor owner the cells of the column use in this row.
		/// </summary>
		internal virtual GridEmbeddableEditorOwnerInfoBase GetEditorOwnerInfo( UltraGridColumn column )
		{
			return null != column ? column.EditorOwnerInfo : null;
		}

		/// <summary>
		/// The value list of the cell of the column in this row.
		/// </summary>
		internal virtual IValueList GetValueListResolved( UltraGridColumn column )
		{
			return null != column ? column.GetValueList( this ) : null;
		}

		#endregion // Data

		#region Fixed rows

		/// <summary>
		/// True if the row is fixed at the top or bottom of its collection.
		/// </summary>
		[Browsable( false )]
		public bool Fixed
		{
			get
			{
				return null != this.parentCollection && this.parentCollection.HasFixedRowsBeenAllocated
					&& this.parentCollection.FixedRows.Contains( this );
			}
			set
			{
				if ( value == this.Fixed || null == this.parentCollection )
					return;

				if ( value )
					this.parentCollection.FixedRows.Add( this );
				else
					this.parentCollection.FixedRows.Remove( this );
			}
		}

		/// <summary>
		/// True if the row stays in place while the other rows scroll (fixed rows, and the special rows
		/// shown as fixed).
		/// </summary>
		internal bool FixedResolved
		{
			get
			{
				return this.Fixed || ( this.IsSpecialRow && this.IsFixedTop || this.IsFixedBottom );
			}
		}

		/// <summary>
		/// Where the fixed row is kept.
		/// </summary>
		internal virtual FixedRowStyle FixedResolvedLocation
		{
			get
			{
				if ( FixedRowStyle.Default != this.fixedResolvedLocationOverride )
					return this.fixedResolvedLocationOverride;

				return FixedRowStyle.Bottom == this.band.FixedRowStyleResolved ? FixedRowStyle.Bottom : FixedRowStyle.Top;
			}
		}

		internal bool IsFixedTop
		{
			get
			{
				return ( this.Fixed || this.IsSpecialRow ) && this.IsInSpecialRows( true );
			}
		}

		internal bool IsFixedBottom
		{
			get
			{
				return ( this.Fixed || this.IsSpecialRow ) && this.IsInSpecialRows( false );
			}
		}

		private bool IsInSpecialRows( bool top )
		{
			if ( null == this.parentCollection )
				return false;

			foreach ( UltraGridRow row in top ? this.parentCollection.GetTopSpecialRows() : this.parentCollection.GetBottomSpecialRows() )
			{
				if ( row == this )
					return true;
			}

			return false;
		}

		internal FixedRowIndicator FixedRowIndicatorResolved
		{
			get
			{
				if ( DefaultableBoolean.False == this.allowFixing || this.IsSpecialRow )
					return FixedRowIndicator.None;

				return this.band.FixedRowIndicatorResolved;
			}
		}

		internal bool ShouldApplyFixedAppearance()
		{
			return this.Fixed;
		}

		#endregion // Fixed rows

		#region Heights

		/// <summary>
		/// The smallest height the cells' fonts and editors allow.
		/// </summary>
		internal int MinRowHeight
		{
			get
			{
				return null != this.band ? this.band.GetMinRowHeight() : 0;
			}
		}

		/// <summary>
		/// The height of the row without the spacing before and after it.
		/// </summary>
		internal virtual int BaseHeight
		{
			get
			{
				if ( this.IsCard )
					return this.CardHeight;

				int height;
				switch ( this.band.RowSizingResolved )
				{
					case RowSizing.Free:
					case RowSizing.AutoFree:
						height = this.rootHeight > 0 ? this.rootHeight : this.band.SynchronizedRowHeightResolved;
						break;
					default:
						height = this.band.SynchronizedRowHeightResolved;
						break;
				}

				height = Math.Max( height, this.MinRowHeight );

				if ( this.AutoPreviewEnabled )
					height += this.AutoPreviewHeight;

				return height;
			}
		}

		/// <summary>
		/// Returns or sets the height of the row.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridRow_P_Height" )]
		public int Height
		{
			get
			{
				return this.BaseHeight;
			}
			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "Height", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );

				this.band.ResizeRow( this, value, false );
			}
		}

		/// <summary>
		/// Sets the height of the row (without resizing the other rows).
		/// </summary>
		internal void SetHeight( int height )
		{
			this.SetHeight( height, true );
		}

		internal void SetHeight( int height, bool setManually )
		{
			int newHeight = Math.Max( height - ( this.AutoPreviewEnabled ? this.AutoPreviewHeight : 0 ), this.MinRowHeight );
			if ( newHeight == this.rootHeight )
				return;

			this.rootHeight = newHeight;
			this.heightSetManually = setManually;

			if ( null != this.parentCollection )
				this.parentCollection.NotifyRowScrollCountChanged( this );

			UltraGridLayout layout = this.Layout;
			if ( null != layout )
				layout.DirtyGridElement( true );
		}

		/// <summary>
		/// Makes the row height be computed again.
		/// </summary>
		internal void InternalDirtyRowHeight()
		{
			if ( !this.heightSetManually )
				this.rootHeight = 0;

			this.isAutoSized = false;
		}

		/// <summary>
		/// Sizes the row to fit the contents of its cells.
		/// </summary>
		public void PerformAutoSize()
		{
			UltraGridLayout layout = this.Layout;
			if ( null == layout || this.IsCard )
				return;

			int height = this.MinRowHeight;
			RowAutoSizeLayoutManagerHolder holder = this.RowAutoSizeLayoutManagerHolder;
			if ( null != holder )
			{
				holder.PrepareForExplicitPerformAutoSize();
				height = Math.Max( height, holder.RowLayoutPreferredSize.Height );
			}

			this.isAutoSized = true;
			this.band.ResizeRow( this, height, false );
		}

		internal RowAutoSizeLayoutManagerHolder RowAutoSizeLayoutManagerHolder
		{
			get
			{
				if ( null == this.rowAutoSizeLayoutManagerHolder && null != this.band && null != this.band.Layout )
					this.rowAutoSizeLayoutManagerHolder = new RowAutoSizeLayoutManagerHolder( this );

				return this.rowAutoSizeLayoutManagerHolder;
			}
		}

		/// <summary>
		/// The layout manager that arranges the cells of the row in a row layout.
		/// </summary>
		internal virtual LayoutManagerBase LayoutManager
		{
			get
			{
				return null != this.band && this.band.UseRowLayoutResolved ? this.band.RowLayoutManager : null;
			}
		}

		/// <summary>
		/// True if the row can't be resized.
		/// </summary>
		internal virtual bool IsFixedHeight
		{
			get
			{
				if ( DefaultableBoolean.Default != this.fixedHeight )
					return DefaultableBoolean.True == this.fixedHeight;

				RowSizing sizing = this.band.RowSizingResolved;
				return RowSizing.Fixed == sizing || RowSizing.AutoFixed == sizing;
			}
		}

		/// <summary>
		/// Resizes the rows of the same tier as this row's ancestors to the synchronized height.
		/// </summary>
		internal void SynchSameTierParentRows( int newHeight )
		{
			if ( null == this.band || RowSizing.Sychronized != this.band.RowSizingResolved )
				return;

			this.synchronizedRowHeightVersion = this.band.SynchronizedRowHeightVersion;
			this.SetHeight( newHeight, false );
		}

		/// <summary>
		/// The height of a card of the row.
		/// </summary>
		internal int CardHeight
		{
			get
			{
				if ( this.IsCardCompressed )
					return this.band.CardHeightCompressed;

				return this.band.CardHeight;
			}
		}

		/// <summary>
		/// True if the band shows an auto-preview area under the row.
		/// </summary>
		internal bool AutoPreviewEnabled
		{
			get
			{
				return this.band.AutoPreviewEnabled && !this.autoPreviewHidden && this.IsDataRow && !this.IsCard;
			}
		}

		/// <summary>
		/// The height of the auto-preview area: the description text's lines, at most AutoPreviewMaxLines.
		/// </summary>
		public virtual int AutoPreviewHeight
		{
			get
			{
				if ( !this.AutoPreviewEnabled )
					return 0;

				string text = this.Description;
				if ( null == text || text.Length == 0 )
					return 0;

				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.FontData;
				this.ResolvePreviewAppearance( ref appData, ref flags );

				int lineHeight = this.Layout.CalculateFontHeight( ref appData );
				int lines = Math.Max( 1, this.band.AutoPreviewMaxLines );
				int width = Math.Max( 1, this.band.GetExtent( BandOrigin.PreRowArea ) - this.band.AutoPreviewIndentation );
				Size textSize = this.Layout.CalculateFontSize( ref appData, text, width );
				int textLines = Math.Max( 1, ( textSize.Height + lineHeight - 1 ) / Math.Max( 1, lineHeight ) );

				return Math.Min( lines, textLines ) * lineHeight + 2;
			}
		}

		/// <summary>
		/// The text shown in the auto-preview area: the row's description, else the value of the band's AutoPreviewField.
		/// </summary>
		public virtual string Description
		{
			get
			{
				if ( null != this.description && this.description.Length > 0 )
					return this.description;

				string fieldName = this.band.AutoPreviewField;
				if ( null != fieldName && fieldName.Length > 0 && this.band.Columns.Exists( fieldName ) )
					return this.GetCellText( this.band.Columns[ fieldName ] );

				return string.Empty;
			}
			set
			{
				if ( value != this.description )
				{
					this.description = value;
					this.InvalidateItemAllRegions( true );
					this.NotifyPropChange( PropertyIds.Description );
				}
			}
		}

		/// <summary>
		/// The caption of the row's card.
		/// </summary>
		public string CardCaption
		{
			get
			{
				if ( null != this.cardCaption && this.cardCaption.Length > 0 )
					return this.cardCaption;

				string fieldName = this.band.CardSettings.CaptionField;
				if ( null != fieldName && fieldName.Length > 0 && this.band.Columns.Exists( fieldName ) )
					return this.GetCellText( this.band.Columns[ fieldName ] );

				return this.Index.ToString();
			}
			set
			{
				if ( value != this.cardCaption )
				{
					this.cardCaption = value;
					this.InvalidateItemAllRegions( true );
					this.NotifyPropChange( PropertyIds.CardCaption );
				}
			}
		}

		/// <summary>
		/// Returns or sets the tool tip shown over the row selector.
		/// </summary>
		public string ToolTipText
		{
			get { return this.toolTipText; }
			set { this.toolTipText = value; }
		}

		/// <summary>
		/// The text shown while the row is scrolled with the scroll bar thumb: the value of the band's
		/// ScrollTipField, else the row's position.
		/// </summary>
		internal virtual string RowScrollTip
		{
			get
			{
				string fieldName = this.band.ScrollTipField;
				if ( null != fieldName && fieldName.Length > 0 && this.band.Columns.Exists( fieldName ) )
					return this.GetCellText( this.band.Columns[ fieldName ] );

				return SR.GetString( "RowScrollTip", this.Index + 1 );
			}
		}

		/// <summary>
		/// The scroll tip of the row; scrollTipHeight is set to the height the tip needs.
		/// </summary>
		internal string GetScrollTip( ref int scrollTipHeight, bool includeBandCaption )
		{
			string tip = this.RowScrollTip;
			if ( includeBandCaption && null != this.band.Header.Caption && this.band.Header.Caption.Length > 0 )
				tip = this.band.Header.Caption + ": " + tip;

			AppearanceData appData = new AppearanceData();
			scrollTipHeight = this.Layout.CalculateFontHeight( ref appData ) + 4;
			return tip;
		}

		/// <summary>
		/// The prompt shown in a special row (the filter row's or the template add row's).
		/// </summary>
		internal virtual string RowPromptResolved
		{
			get
			{
				if ( this.IsTemplateAddRow && null != this.band )
					return this.band.TemplateAddRowPromptResolved;

				return null;
			}
		}

		/// <summary>
		/// The number the row selector shows for the row (its position, 1 based).
		/// </summary>
		internal int RowSelectorNumer
		{
			get
			{
				return this.Index + 1;
			}
		}

		#endregion // Heights

		#region Spacing and extents

		internal virtual int RowSpacingBeforeResolvedBase
		{
			get
			{
				return this.rowSpacingBefore >= 0 ? this.rowSpacingBefore : this.band.RowSpacingBeforeDefault;
			}
		}

		internal virtual int RowSpacingAfterResolvedBase
		{
			get
			{
				return this.rowSpacingAfter >= 0 ? this.rowSpacingAfter : this.band.RowSpacingAfterDefault;
			}
		}

		/// <summary>
		/// The space above the row, including the separator above a special row.
		/// </summary>
		internal int RowSpacingBeforeResolved
		{
			get
			{
				int spacing = this.RowSpacingBeforeResolvedBase;
				if ( this.HasSpecialRowSeparatorBefore )
					spacing += this.band.SpecialRowSeparatorHeightResolved;
				return spacing;
			}
		}

		internal int RowSpacingAfterResolved
		{
			get
			{
				int spacing = this.RowSpacingAfterResolvedBase;
				if ( this.HasSpecialRowSeparatorAfter )
					spacing += this.band.SpecialRowSeparatorHeightResolved;
				return spacing;
			}
		}

		/// <summary>
		/// True if a separator is drawn above the row (between the special rows and the rows).
		/// </summary>
		internal virtual bool HasSpecialRowSeparatorBefore
		{
			get
			{
				return false;
			}
		}

		internal virtual bool HasSpecialRowSeparatorAfter
		{
			get
			{
				return false;
			}
		}

		internal virtual int RowSelectorExtentResolved
		{
			get
			{
				return this.band.RowSelectorExtent;
			}
		}

		internal virtual int PreRowAreaExtentResolved
		{
			get
			{
				return this.band.PreRowAreaExtent;
			}
		}

		internal virtual UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				return this.band.BorderStyleRowResolved;
			}
		}

		public virtual UIElementBorderStyle BorderStyleCellResolved
		{
			get
			{
				return this.band.BorderStyleCellResolved;
			}
		}

		internal bool UseRowLayoutResolved
		{
			get
			{
				return null != this.band && this.band.UseRowLayoutResolved;
			}
		}

		/// <summary>
		/// True for alternate rows (every second visible row) when the band has an alternate row appearance.
		/// </summary>
		internal bool IsAlternate
		{
			get
			{
				int index = null != this.parentCollection ? this.parentCollection.GetVisibleIndex( this, false ) : -1;
				return index >= 0 && 1 == index % 2;
			}
		}

		#endregion // Spacing and extents

		#region Appearances

		/// <summary>The appearance of the row.</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearance )
				{
					this.appearance = new Appearance();
					this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.appearance;
			}
			set
			{
				this.SetAppearance( ref this.appearance, value, PropertyIds.Appearance );
			}
		}

		internal bool HasAppearance
		{
			get { return null != this.appearance; }
		}

		/// <summary>The appearance of the cells of the row.</summary>
		public AppearanceBase CellAppearance
		{
			get
			{
				if ( null == this.cellAppearance )
				{
					this.cellAppearance = new Appearance();
					this.cellAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.cellAppearance;
			}
			set
			{
				this.SetAppearance( ref this.cellAppearance, value, PropertyIds.CellAppearance );
			}
		}

		internal bool HasCellAppearance
		{
			get { return null != this.cellAppearance; }
		}

		/// <summary>The appearance of the row's selector.</summary>
		public AppearanceBase RowSelectorAppearance
		{
			get
			{
				if ( null == this.rowSelectorAppearance )
				{
					this.rowSelectorAppearance = new Appearance();
					this.rowSelectorAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.rowSelectorAppearance;
			}
			set
			{
				this.SetAppearance( ref this.rowSelectorAppearance, value, PropertyIds.RowSelectorAppearance );
			}
		}

		internal bool HasRowSelectorAppearance
		{
			get { return null != this.rowSelectorAppearance; }
		}

		/// <summary>The appearance of the row's auto-preview area.</summary>
		public AppearanceBase PreviewAppearance
		{
			get
			{
				if ( null == this.previewAppearance )
				{
					this.previewAppearance = new Appearance();
					this.previewAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.previewAppearance;
			}
			set
			{
				this.SetAppearance( ref this.previewAppearance, value, PropertyIds.PreviewAppearance );
			}
		}

		internal bool HasPreviewAppearance
		{
			get { return null != this.previewAppearance; }
		}

		private void SetAppearance( ref Appearance field, AppearanceBase value, PropertyIds propId )
		{
			Appearance app = value as Appearance;
			if ( null == app && null != value )
				app = value.Clone() as Appearance;

			if ( app == field )
				return;

			if ( null != field )
				field.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			field = app;

			if ( null != field )
				field.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.InvalidateItemAllRegions( true );
			this.NotifyPropChange( propId );
		}

		internal bool HasRowHotTrackingAppearances
		{
			get
			{
				return this.band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.HotTrackRowAppearance );
			}
		}

		internal bool HasRowSelectorHotTrackingAppearances
		{
			get
			{
				return this.band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.HotTrackRowAppearance );
			}
		}

		internal bool HasCellHotTrackingAppearances( UltraGridColumn column )
		{
			return this.band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.HotTrackCellAppearance );
		}

		/// <summary>
		/// Resolves the appearance of the row: its own appearance, then the band's and the layout's row
		/// appearances (active, selected, alternate as they apply).
		/// </summary>
		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, bool resolveDefaultColors, bool hotTracking )
		{
			this.ResolveAppearance( ref appData, ref flags, resolveDefaultColors, hotTracking, false );
		}

		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, bool resolveDefaultColors, bool hotTracking, bool cardArea )
		{
			UltraGridLayout layout = this.Layout;
			if ( null == layout )
				return;

			ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( UltraGridRow ), flags );
			context.Role = StyleUtils.GetRole( this.band, StyleUtils.Role.Row, out context.ResolutionOrder );
			context.ResolveDefaultColors = resolveDefaultColors;

			if ( hotTracking )
				this.band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.HotTrackRowAppearance, RoleState.RowHotTracked );

			if ( this.IsActiveRow && this.band.ActiveAppearancesEnabledResolved )
				this.band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.ActiveRow, RoleState.Active );

			if ( this.Selected && this.band.SelectedAppearancesEnabledResolved )
				this.band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.SelectedRow, RoleState.Selected );

			if ( null != this.appearance && context.ResolutionOrder.UseControlInfo )
				this.appearance.MergeData( ref appData, ref context.UnresolvedProps );

			if ( this.IsAlternate )
				this.band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.RowAlternate, RoleState.AlternateItem );

			this.band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.Row, RoleState.Normal );

			this.band.ResolveAppearance( ref appData, ref context );

			if ( resolveDefaultColors )
				layout.ResolveColors( ref appData, ref context, SystemColors.Window, SystemColors.WindowFrame, SystemColors.WindowText, false );

			flags = context.UnresolvedProps;
		}

		/// <summary>
		/// Resolves the appearance of the row selector.
		/// </summary>
		internal void ResolveRowSelectorAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, bool resolveDefaultColors, bool hotTracking )
		{
			if ( hotTracking )
				this.band.MergeBLOverrideAppearances( ref appData, ref flags, UltraGridOverride.OverrideAppearanceIndex.RowSelector, StyleUtils.Role.RowSelector, RoleState.HotTracked );


			if ( null != this.rowSelectorAppearance )
				this.rowSelectorAppearance.MergeData( ref appData, ref flags );

			this.band.ResolveRowSelectorAppearance( ref appData, ref flags );

			if ( resolveDefaultColors && 0 != flags )
			{
				ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( RowSelectorUIElementBase ), flags );
				this.Layout.ResolveColors( ref appData, ref context, SystemColors.Control, SystemColors.ControlDark, SystemColors.ControlText, false );
				flags = context.UnresolvedProps;
			}
		}

		private void ResolvePreviewAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			if ( null != this.previewAppearance )
				this.previewAppearance.MergeData( ref appData, ref flags );

			this.band.MergeBLOverrideAppearances( ref appData, ref flags, UltraGridOverride.OverrideAppearanceIndex.RowPreview, StyleUtils.Role.Row, RoleState.Normal );
		}

		/// <summary>
		/// Resolves the appearance the cell of the column gets from the value it holds (the column's value-based appearance).
		/// </summary>
		internal void ResolveEditorCellValueAppearance( UltraGridColumn column, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			IValueAppearance valueAppearance = null != column ? column.ValueBasedAppearance : null;
			if ( null == valueAppearance )
				return;

			UltraGridCell cell = this.GetCellIfAllocated( column );
			object value = this.GetCellValue( column );
			IConditionContextProvider context = null != cell ? cell as IConditionContextProvider : null;
			if ( null == context )
				context = this as IConditionContextProvider;
			valueAppearance.ResolveAppearance( ref appData, ref flags, value, context );
		}

		/// <summary>
		/// Resolves the appearance of the merged cell of the column the row is part of.
		/// </summary>
		internal void ResolveMergedCellAppearance( UltraGridColumn column, ref AppearanceData appData, ref AppearancePropFlags flags, CellState cellState )
		{
			if ( column.HasMergedCellAppearance )
				column.MergedCellAppearance.MergeData( ref appData, ref flags );

			this.band.MergeBLOverrideAppearances( ref appData, ref flags, UltraGridOverride.OverrideAppearanceIndex.MergedCellAppearance, StyleUtils.Role.Cell, RoleState.MergedCell );

			this.ResolveCellAppearance( column, ref appData, ref flags, false, false, ForceActive.None, false, true, false, false );
		}

		#endregion // Appearances

		#region UI elements

		/// <summary>
		/// Creates the element the row is drawn with.
		/// </summary>
		internal virtual UIElement CreateRowUIElement( UIElement parent )
		{
			return new RowUIElement( parent );
		}

		internal virtual void InitializeUIElement( UIElement elem )
		{
			RowUIElementBase rowElem = elem as RowUIElementBase;
			if ( null != rowElem )
				rowElem.InitializeRow( this );
		}

		/// <summary>
		/// True if the existing element can be reused for the row.
		/// </summary>
		internal virtual bool IsUIElementCompatible( UIElement parent, UIElement elem )
		{
			return null != elem && elem.GetType() == typeof( RowUIElement );
		}

		internal virtual bool HasSameContext( UIElement parent, UIElement elem )
		{
			RowUIElementBase rowElem = elem as RowUIElementBase;
			return null != rowElem && this == rowElem.contextRow;
		}

		/// <summary>
		/// Adjusts the rect of the row element; rows under group-by rows are indented.
		/// </summary>
		internal virtual void AdjustUIElementRect( ref Rectangle elemRect )
		{
			if ( null != this.parentCollection && this.IsFromGroupByRowsParentCollection
				&& null != this.Layout && !this.Layout.ViewStyleImpl.IsMultiBandDisplay )
			{
				int indent = this.band.CalcGroupByRowIndent( this.parentCollection );
				elemRect.X += indent;
				elemRect.Width -= indent;
			}
		}

		/// <summary>
		/// Called after the row element was added to its parent; lets special rows position extra elements.
		/// </summary>
		internal virtual void AfterElementAdded( UIElement addedRowElem, UIElementsCollection oldElems, ref Rectangle actualRectOccupiedByRowRelatedElements )
		{
			// The rect the row's elements occupy includes the row element as it was finally positioned
			// (AdjustUIElementRect may have moved it).
			//
			if ( null != addedRowElem && !addedRowElem.Rect.IsEmpty )
				actualRectOccupiedByRowRelatedElements = actualRectOccupiedByRowRelatedElements.IsEmpty
					? addedRowElem.Rect
					: Rectangle.Union( actualRectOccupiedByRowRelatedElements, addedRowElem.Rect );
		}

		/// <summary>
		/// Adjusts the rect of the cell element of the column (special rows move some cells).
		/// </summary>
		internal virtual void AdjustCellUIElementRect( RowCellAreaUIElementBase rowCellAreaElem, UltraGridColumn column, ref Rectangle cellRect )
		{
			// A cell never reaches past the right edge of the cell area of its row (rows under group-by
			// rows are indented, which can push the last cell out).
			//
			if ( null != rowCellAreaElem && cellRect.Right > rowCellAreaElem.Rect.Right && cellRect.Left < rowCellAreaElem.Rect.Right )
				cellRect.Width = rowCellAreaElem.Rect.Right - cellRect.Left;
		}

		// The clip rects the row's elements were last drawn with.
		//
		private System.Collections.Generic.Dictionary<UIElement, Rectangle> elementClipRects;

		internal Rectangle GetElementLastClipRect( UIElement element )
		{
			Rectangle rect;
			if ( null != this.elementClipRects && null != element && this.elementClipRects.TryGetValue( element, out rect ) )
				return rect;

			return null != element ? element.Rect : Rectangle.Empty;
		}

		internal void SetElementLastClipRect( UIElement element, Rectangle rect )
		{
			if ( null == element )
				return;

			if ( null == this.elementClipRects )
				this.elementClipRects = new System.Collections.Generic.Dictionary<UIElement, Rectangle>();

			this.elementClipRects[ element ] = rect;
		}

		internal void SetElementClipSelfRect( UIElement element, Rectangle rect )
		{
			RowUIElementBase rowElem = element as RowUIElementBase;
			if ( null != rowElem )
				rowElem.InternalSetClipSelfRegion( rect );

			this.SetElementLastClipRect( element, rect );
		}

		#endregion // UI elements

		#region Edit template

		/// <summary>
		/// The row edit template of the row: its own, else the band's.
		/// </summary>
		internal UltraGridRowEditTemplate RowEditTemplateResolved
		{
			get
			{
				if ( null != this.rowEditTemplate )
					return this.rowEditTemplate;

				return null != this.band ? this.band.RowEditTemplate : null;
			}
		}

		/// <summary>
		/// Shows the row edit template for the row. Returns false when there is none or showing was cancelled.
		/// </summary>
		public bool ShowEditTemplate( bool throwExceptionOnFailure, TemplateDisplaySource source )
		{
			UltraGridRowEditTemplate template = this.RowEditTemplateResolved;
			if ( null == template )
			{
				if ( throwExceptionOnFailure )
					throw new InvalidOperationException( SR.GetString( "LER_InvalidOperationException_NoRowEditTemplate" ) );
				return false;
			}

			return template.Show( this, source, throwExceptionOnFailure );
		}

		#endregion // Edit template

		#region IUIElementProvider, IUIElementTextProvider

		// The row provides the text of the elements drawing button cells (ColumnStyle.Button).
		//
		private UltraGridColumn GetColumnFromElement( UIElement element )
		{
			UIElement cellElem = null != element ? element.GetAncestor( typeof( CellUIElementBase ) ) : null;
			CellUIElementBase cellElement = cellElem as CellUIElementBase;
			return null != cellElement ? cellElement.Column : null;
		}

		UIElementBorderStyle IUIElementProvider.GetBorderStyle( UIElement element )
		{
			return this.BorderStyleCellResolved;
		}

		Border3DSide IUIElementProvider.GetBorderSides( UIElement element )
		{
			return Border3DSide.All;
		}

		Cursor IUIElementProvider.GetCursor( UIElement element )
		{
			return null;
		}

		void IUIElementProvider.InitElementAppearance( UIElement element, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			UltraGridColumn column = this.GetColumnFromElement( element );
			if ( null != column )
				this.ResolveCellButtonAppearance( column, ref appData, ref flags );
		}

		string IUIElementTextProvider.GetText( DependentTextUIElement element )
		{
			UltraGridColumn column = this.GetColumnFromElement( element );
			return null != column ? this.GetCellText( column ) : string.Empty;
		}

		bool IUIElementTextProvider.IsMultiLine( DependentTextUIElement element )
		{
			UltraGridColumn column = this.GetColumnFromElement( element );
			return null != column && column.IsCellMultiLine;
		}

		void IUIElementTextProvider.GetTextPadding( DependentTextUIElement element, ref Size padding )
		{
			int cellPadding = this.band.CellPaddingResolved;
			padding = new Size( cellPadding, cellPadding );
		}

		bool IUIElementTextProvider.WrapText( DependentTextUIElement element )
		{
			UltraGridColumn column = this.GetColumnFromElement( element );
			return null != column && column.IsCellMultiLine;
		}

		bool IUIElementTextProvider.IsVertical( DependentTextUIElement element )
		{
			return false;
		}

		System.Drawing.Text.HotkeyPrefix IUIElementTextProvider.HotkeyPrefix( DependentTextUIElement element )
		{
			return System.Drawing.Text.HotkeyPrefix.None;
		}

		void IUIElementTextProvider.AdjustTextDisplayRect( DependentTextUIElement element, ref Rectangle displayRect )
		{
			// Keep the text of a button cell off the button's border.
			//
			int thickness = this.Layout.GetBorderThickness( this.BorderStyleCellResolved );
			displayRect.Inflate( -thickness, -thickness );
		}

		#endregion // IUIElementProvider, IUIElementTextProvider
	}
}
