using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	// The core of the rows collection: its state, construction, the list it shows, the row
	// lookups and the special (filter, template add, summary, fixed) rows above and below the
	// scrolling rows. Syncing with the list, sorting and grouping live in the other parts.
	public partial class RowsCollection
	{
		#region Member Variables

		private UltraGridBand band;
		private UltraGridRow parentRow;
		private ScrollCountManagerSparseArray sparseArray;
		private RowsSparseArray unsortedActualRows;
		private bool rowsDirty = true;
		internal int sortVersion = -1;
		private int verifyVersion;
		private int rowFiltersVersion;
		private int dataChangedVersion;
		private bool inSyncRows;
		private bool inEnsureSortOrder;
		private bool inInitGroupByRows;
		private bool inInitNonGroupByRows;
		private bool inEnsureFiltersEvaluated;
		internal bool inAddingTemplateAddRow;
		internal bool hasMovedRows;
		internal bool dontSyncRows;
		internal bool fireInitializeRowsOnAllRow;
		private UltraGridRow currentAddRow;
		private bool currentAddRowModifiedByUser;
		private UltraGridRow templateAddRow;
		private IBindingList oldBoundList;
		private LastListChangedEventInfo listChanged_LastItemAddedNotification;
		private int verifiedGrandVersion_EnsureSortOrder = -1;
		private int verifiedGrandVersion_VerifyGroupByVersion = -1;
		private int verifiedGroupByHierarchyBandsVersion = -1;
		private int verifiedGroupByHierarchyVersion = -1;
		private bool verifiedGroupBySortDirectionAscending = true;
		private int verifiedSpecialRowsCacheVersion = -1;
		private RowsCollectionReference calcReference;
		private UltraGridRow firstVisibleCard;
		private int cardAreaHeight;
		private CheckedListSettings.DataChangedHandler t;
		private IList cachedDataList;
		private bool isCachedDataListValid;
		private Dictionary<UltraGridColumn, object> addRowDefaultCellValues;
		private FixedRowsCollection fixedRows;
		private UltraGridRow[] cachedTopSpecialRows;
		private UltraGridRow[] cachedBottomSpecialRows;
		private UltraGridFilterRow filterRow;
		private UltraGridSummaryRow topSummaryRow;
		private UltraGridSummaryRow bottomSummaryRow;
		private SummaryValuesCollection summaryValues;
		private Dictionary<UltraGridColumn, System.Windows.Forms.CheckState> headerCheckStates;
		private Dictionary<UltraGridColumn, MergedCellsCollection> mergedCells;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates the rows collection of the band under the parent row (null for the root rows).
		/// </summary>
		internal RowsCollection( UltraGridBand band, UltraGridRow parentRow )
		{
			if ( null == band )
				throw new ArgumentNullException( "band" );

			this.band = band;
			this.parentRow = parentRow;
			this.sparseArray = new ScrollCountManagerSparseArray( this );
			this.unsortedActualRows = new RowsSparseArray( this );
		}

		#endregion // Constructor

		#region Base overrides

		/// <summary>
		/// The rows collection can't be modified directly; rows come from the data source.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// The initial capacity of the list.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return 10;
			}
		}

		/// <summary>
		/// The number of rows in the collection (not counting special rows).
		/// </summary>
		public override int Count
		{
			get
			{
				this.EnsureNotDirty();
				return this.SparseArray.Count;
			}
		}

		/// <summary>
		/// The row at the index, in display (sorted) order.
		/// </summary>
		public UltraGridRow this[ int index ]
		{
			get
			{
				this.EnsureNotDirty();

				if ( index < 0 || index >= this.SparseArray.Count )
					throw new ArgumentOutOfRangeException( "index", index, SR.GetString( "LE_ArgumentOutOfRangeException_IndexOutOfRange" ) );

				return this.SparseArray.GetItem( index, true );
			}
		}

		/// <summary>
		/// Returns an enumerator over the rows.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			this.EnsureNotDirty();
			return ( (IEnumerable)this.SparseArray.ToArray( true ) ).GetEnumerator();
		}

		/// <summary>
		/// The rows, with the rows that have not been created yet left out.
		/// </summary>
		internal IEnumerable<UltraGridRow> NonNullItems
		{
			get
			{
				foreach ( object item in this.SparseArray.ToArray( false ) )
				{
					UltraGridRow row = item as UltraGridRow;
					if ( null != row )
						yield return row;
				}
			}
		}

		#endregion // Base overrides

		#region Band, Layout, ParentRow

		/// <summary>
		/// The band of the rows.
		/// </summary>
		public UltraGridBand Band
		{
			get
			{
				return this.band;
			}
		}

		internal UltraGridLayout Layout
		{
			get
			{
				return null != this.band ? this.band.Layout : null;
			}
		}

		/// <summary>
		/// The row the rows belong to: the data row of the parent band, a group-by row, or null for the root rows.
		/// </summary>
		public UltraGridRow ParentRow
		{
			get
			{
				return this.parentRow;
			}
		}

		/// <summary>
		/// True for the collection that is not a group-by level below another collection of the same band.
		/// </summary>
		internal bool IsTopLevel
		{
			get
			{
				return null == this.parentRow || this.parentRow.Band != this.band || !this.parentRow.IsGroupByRow;
			}
		}

		/// <summary>
		/// The top-level collection these rows are a group-by level of (this collection when it is top level).
		/// </summary>
		internal RowsCollection TopLevelRowsCollection
		{
			get
			{
				RowsCollection rows = this;
				while ( !rows.IsTopLevel && null != rows.parentRow.ParentCollection )
					rows = rows.parentRow.ParentCollection;

				return rows;
			}
		}

		/// <summary>
		/// True for the layout's root rows and the group-by levels below them.
		/// </summary>
		internal bool IsRootRowsCollection
		{
			get
			{
				return null == this.TopLevelRowsCollection.parentRow;
			}
		}

		/// <summary>
		/// True while the rows are still part of the grid: their parent row is still valid.
		/// </summary>
		internal bool IsStillValid
		{
			get
			{
				if ( this.Disposed || null == this.band || null == this.band.Layout )
					return false;

				if ( null == this.parentRow )
					return this == this.band.Layout.Rows || this.band.Layout.IsPrintLayout || this.band.Layout.IsExportLayout;

				return this.parentRow.IsStillValid;
			}
		}

		/// <summary>
		/// True if the rows are (a group-by level) below the other collection.
		/// </summary>
		internal bool IsTrivialDescendantOf( RowsCollection ancestor )
		{
			for ( RowsCollection rows = this; null != rows; rows = null != rows.parentRow ? rows.parentRow.ParentCollection : null )
			{
				if ( rows == ancestor )
					return true;
			}

			return false;
		}

		#endregion // Band, Layout, ParentRow

		#region Group-by levels

		/// <summary>
		/// The column the rows are grouped by at this level, null when the collection holds data rows.
		/// </summary>
		internal UltraGridColumn GroupByColumn
		{
			get
			{
				if ( null == this.band || !this.band.HasGroupBySortColumns )
					return null;

				int level = 0;
				for ( UltraGridRow row = this.parentRow; row is UltraGridGroupByRow && row.Band == this.band; row = row.ParentRow )
					level++;

				SortedColumnsCollection sorted = this.band.SortedColumns;
				if ( level < sorted.Count && sorted[ level ].IsGroupByColumn )
					return sorted[ level ];

				return null;
			}
		}

		/// <summary>
		/// True if the collection holds group-by rows.
		/// </summary>
		internal bool IsGroupByRows
		{
			get
			{
				return null != this.GroupByColumn
					&& null != this.Layout && null != this.Layout.ViewStyleImpl && this.Layout.ViewStyleImpl.SupportsGroupByRows;
			}
		}

		/// <summary>
		/// All the data rows of the collection, through its group-by levels.
		/// </summary>
		internal UltraGridRow[] GetAllNonGroupByRows()
		{
			this.EnsureNotDirty();

			if ( !this.IsGroupByRows )
				return this.SparseArray.ToArray( true );

			List<UltraGridRow> list = new List<UltraGridRow>();
			foreach ( UltraGridRow row in this.SparseArray.ToArray( true ) )
			{
				UltraGridGroupByRow groupByRow = row as UltraGridGroupByRow;
				if ( null != groupByRow )
					list.AddRange( groupByRow.Rows.GetAllNonGroupByRows() );
				else if ( null != row )
					list.Add( row );
			}

			return list.ToArray();
		}

		#endregion // Group-by levels

		#region Sparse arrays, dirty state

		/// <summary>
		/// The rows in display order.
		/// </summary>
		internal ScrollCountManagerSparseArray SparseArray
		{
			get
			{
				return this.sparseArray;
			}
		}

		/// <summary>
		/// The rows in the order of the list they come from.
		/// </summary>
		internal RowsSparseArray UnSortedActualRows
		{
			get
			{
				return this.unsortedActualRows;
			}
		}

		internal bool IsRowsDirty
		{
			get
			{
				return this.rowsDirty;
			}
		}

		internal bool InSyncRows
		{
			get
			{
				return this.inSyncRows;
			}
		}

		internal int VerifyVersion
		{
			get
			{
				return this.verifyVersion;
			}
		}

		/// <summary>
		/// Bumped whenever the data of the rows changes; the summaries check it.
		/// </summary>
		internal int DataChangedVersion
		{
			get
			{
				return this.dataChangedVersion;
			}
		}

		/// <summary>
		/// Makes sure the rows reflect the list: syncs them when they are dirty, and sorts and groups them.
		/// </summary>
		internal void EnsureNotDirty()
		{
			if ( this.inSyncRows || this.dontSyncRows || this.Disposed || null == this.Layout )
				return;

			if ( this.rowsDirty )
			{
				if ( this.IsTopLevel )
					this.SyncRows();
				else if ( null != this.parentRow.ParentCollection )
					this.parentRow.ParentCollection.EnsureNotDirty();
			}

			if ( !this.inEnsureSortOrder && !this.inInitGroupByRows && !this.inInitNonGroupByRows )
			{
				this.VerifyGroupByVersion();
				this.EnsureSortOrder();
			}
		}

		/// <summary>
		/// Called when the data of the rows changed: the summaries of the rows and of their ancestors recalculate.
		/// </summary>
		internal void DataChanged_DirtySummaries()
		{
			for ( RowsCollection rows = this; null != rows; rows = null != rows.parentRow ? rows.parentRow.ParentCollection : null )
			{
				rows.dataChangedVersion++;
			}

			if ( null != this.band && this.band.HasSummaries )
				this.band.Summaries.DirtySummarySettings( this.band );
		}

		#endregion // Sparse arrays, dirty state

		#region Data list

		/// <summary>
		/// The list the rows come from: the band's list for the root rows, the child list of the parent
		/// row for child rows; group-by levels use the list of their top-level collection.
		/// </summary>
		internal IList Data_List
		{
			get
			{
				RowsCollection top = this.TopLevelRowsCollection;
				if ( top != this )
					return top.Data_List;

				if ( !this.isCachedDataListValid )
				{
					this.cachedDataList = this.GetDataListHelper();
					this.isCachedDataListValid = true;
				}

				return this.cachedDataList;
			}
		}

		private IList GetDataListHelper()
		{
			if ( null == this.parentRow )
				return this.band.List;

			UltraGridColumn parentColumn = this.band.ParentColumn;
			object listObject = this.parentRow.ListObject;
			if ( null == parentColumn || null == parentColumn.PropertyDescriptor || null == listObject )
				return null;

			object value;
			try
			{
				value = parentColumn.PropertyDescriptor.GetValue( listObject );
			}
			catch ( Exception ex )
			{
				UltraGridBase grid = this.Layout.Grid;
				if ( null != grid )
					grid.InternalHandleDataError( SR.GetString( "DataError_CurrencyManagerRetrievalFailure" ), ex, true );
				return null;
			}

			IListSource listSource = value as IListSource;
			return null != listSource ? listSource.GetList() : value as IList;
		}

		/// <summary>
		/// The list of the rows as the binding code uses it (the same as Data_List).
		/// </summary>
		internal IList ResolvedDataList
		{
			get
			{
				return this.Data_List;
			}
		}

		internal IBindingList BindingList
		{
			get
			{
				return this.Data_List as IBindingList;
			}
		}

		/// <summary>
		/// Drops the cached list so it is looked up again.
		/// </summary>
		internal void DirtyDataList()
		{
			this.isCachedDataListValid = false;
			this.cachedDataList = null;
		}

		internal ListChangedEventHandler ListChangedHandler
		{
			get
			{
				return new ListChangedEventHandler( this.OnListChanged );
			}
		}

		/// <summary>
		/// True when the list supports paging rows in on demand (the layout's LoadStyle).
		/// </summary>
		internal bool VirtualModeResolved
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				return null != layout && LoadStyle.LoadOnDemand == layout.LoadStyle;
			}
		}

		#endregion // Data list

		#region Row lookups

		internal int ScrollCount
		{
			get
			{
				this.EnsureNotDirty();
				return this.GetSpecialRowsScrollCount( true ) + this.SparseArray.ScrollCount + this.GetSpecialRowsScrollCount( false );
			}
		}

		/// <summary>
		/// The number of visible rows (special rows included).
		/// </summary>
		public int VisibleRowCount
		{
			get
			{
				this.EnsureNotDirty();
				return this.GetSpecialRowsVisibleCount( true ) + this.SparseArray.VisibleCount + this.GetSpecialRowsVisibleCount( false );
			}
		}

		internal int GetVisibleRowCount( bool includeSpecialRows )
		{
			this.EnsureNotDirty();
			int count = this.SparseArray.VisibleCount;
			if ( includeSpecialRows )
				count += this.GetSpecialRowsVisibleCount( true ) + this.GetSpecialRowsVisibleCount( false );
			return count;
		}

		/// <summary>
		/// The number of rows in the list.
		/// </summary>
		internal int ActualRowsCount
		{
			get
			{
				this.EnsureNotDirty();
				return this.UnSortedActualRows.Count;
			}
		}

		internal int ActualRowsCount_NoSync
		{
			get
			{
				return this.UnSortedActualRows.Count;
			}
		}

		/// <summary>
		/// The visible row at the index (special rows included, top ones first).
		/// </summary>
		internal UltraGridRow GetRowAtVisibleIndex( int visibleIndex )
		{
			return this.GetRowAtVisibleIndex( visibleIndex, true );
		}

		internal UltraGridRow GetRowAtVisibleIndex( int visibleIndex, bool includeSpecialRows )
		{
			this.EnsureNotDirty();

			if ( visibleIndex < 0 )
				return null;

			if ( includeSpecialRows )
			{
				UltraGridRow[] top = this.GetTopSpecialRows();
				int topVisible = 0;
				foreach ( UltraGridRow row in top )
				{
					if ( row.HiddenResolved )
						continue;
					if ( topVisible == visibleIndex )
						return row;
					topVisible++;
				}

				visibleIndex -= topVisible;
			}

			int count = this.SparseArray.VisibleCount;
			if ( visibleIndex < count )
				return this.SparseArray.GetItemAtVisibleIndex( visibleIndex );

			if ( !includeSpecialRows )
				return null;

			visibleIndex -= count;
			foreach ( UltraGridRow row in this.GetBottomSpecialRows() )
			{
				if ( row.HiddenResolved )
					continue;
				if ( 0 == visibleIndex )
					return row;
				visibleIndex--;
			}

			return null;
		}

		/// <summary>
		/// The visible row offset rows away from the row (negative offsets go up); null past either end.
		/// </summary>
		internal UltraGridRow GetRowAtVisibleIndexOffset( UltraGridRow row, int offset )
		{
			int index = null != row ? this.GetVisibleIndex( row ) : -1;
			if ( index < 0 )
				return null;

			return this.GetRowAtVisibleIndex( index + offset );
		}

		/// <summary>
		/// The next visible row after the row among the given kinds of rows.
		/// </summary>
		internal UltraGridRow GetNextVisibleRow( UltraGridRow row, IncludeRowTypes includeRowTypes )
		{
			int index = null != row ? this.GetVisibleIndex( row ) : -1;
			int count = this.VisibleRowCount;

			for ( int i = index + 1; i < count; i++ )
			{
				UltraGridRow next = this.GetRowAtVisibleIndex( i );
				if ( null != next && next.MatchesRowTypes( includeRowTypes ) )
					return next;
			}

			return null;
		}

		/// <summary>
		/// The row bound to the list item at the index.
		/// </summary>
		internal UltraGridRow GetRowWithListIndex( int listIndex )
		{
			return this.GetRowWithListIndexHelper( listIndex, true );
		}

		/// <summary>
		/// The position of the row among the rows, -1 if it isn't one of them; with includeSpecialRows the
		/// special rows above are counted too.
		/// </summary>
		internal int GetRowIndex( UltraGridRow row, bool includeSpecialRows )
		{
			this.EnsureNotDirty();

			int index = this.SparseArray.IndexOf( row );
			if ( index >= 0 && includeSpecialRows )
				index += this.GetTopSpecialRows().Length;

			return index;
		}

		/// <summary>
		/// The first row that scrolls (not a fixed special row).
		/// </summary>
		internal UltraGridRow GetFirstScrollableRow()
		{
			UltraGridRow row = this.GetFirstVisibleRow();
			while ( null != row && this.IsFixedSpecialRow( row ) )
				row = this.GetNextVisibleRow( row, IncludeRowTypes.SpecialRows );

			return row;
		}

		internal UltraGridRow GetLastScrollableRow()
		{
			this.EnsureNotDirty();

			for ( int i = this.VisibleRowCount - 1; i >= 0; i-- )
			{
				UltraGridRow row = this.GetRowAtVisibleIndex( i );
				if ( null != row && !this.IsFixedSpecialRow( row ) )
					return row;
			}

			return null;
		}

		/// <summary>
		/// True while the last scrollable row has not been created yet (rows are created as they come into view).
		/// </summary>
		internal bool IsLastScrollableRowNotAllocatedYet
		{
			get
			{
				int count = this.SparseArray.Count;
				return count > 0 && null == this.SparseArray[ count - 1 ];
			}
		}

		private bool IsFixedSpecialRow( UltraGridRow row )
		{
			if ( null != this.fixedRows && this.fixedRows.Contains( row ) )
				return true;

			return row is UltraGridFilterRow || row is UltraGridSummaryRow
				|| ( row == this.templateAddRow && this.IsFixedAddRow( row ) );
		}

		/// <summary>
		/// True if the row is the template add row and stays fixed at the top or bottom.
		/// </summary>
		internal bool IsFixedAddRow( UltraGridRow row )
		{
			if ( null == row || null == this.band )
				return false;

			AllowAddNew allowAddNew = this.band.AllowAddNewResolved;
			return ( AllowAddNew.FixedAddRowOnTop == allowAddNew || AllowAddNew.FixedAddRowOnBottom == allowAddNew )
				&& ( row == this.templateAddRow || row.IsAddRowFromTemplate );
		}

		/// <summary>
		/// For a row of a print or export copy of the layout, the row of the display layout it stands for.
		/// </summary>
		internal UltraGridRow GetRowFromPrintRow( UltraGridRow printRow )
		{
			if ( null == printRow )
				return null;

			int listIndex = printRow.ListIndex;
			return listIndex >= 0 ? this.GetRowWithListIndex( listIndex ) : null;
		}

		/// <summary>
		/// Enumerates the rows of the band below the collection (through group-by levels and child bands).
		/// </summary>
		internal IEnumerable GetRowEnumerator( GridRowType rowTypes, UltraGridBand lowestBand, UltraGridBand bandToMatch )
		{
			foreach ( UltraGridRow row in this )
			{
				if ( null == row )
					continue;

				bool isGroupBy = row.IsGroupByRow;
				if ( ( null == bandToMatch || row.Band == bandToMatch )
					&& ( ( isGroupBy && 0 != ( GridRowType.GroupByRow & rowTypes ) ) || ( !isGroupBy && 0 != ( GridRowType.DataRow & rowTypes ) ) ) )
					yield return row;

				UltraGridGroupByRow groupByRow = row as UltraGridGroupByRow;
				if ( null != groupByRow )
				{
					foreach ( UltraGridRow child in groupByRow.Rows.GetRowEnumerator( rowTypes, lowestBand, bandToMatch ) )
						yield return child;
				}
				else if ( null != lowestBand && row.Band != lowestBand && null != row.ChildBands )
				{
					foreach ( UltraGridChildBand childBand in row.ChildBands )
					{
						if ( !childBand.Band.IsDescendantOfBand( lowestBand ) && childBand.Band != lowestBand && !lowestBand.IsDescendantOfBand( childBand.Band ) )
							continue;

						foreach ( UltraGridRow child in childBand.Rows.GetRowEnumerator( rowTypes, lowestBand, bandToMatch ) )
							yield return child;
					}
				}
			}
		}

		#endregion // Row lookups

		#region Add rows

		/// <summary>
		/// The row being added through the grid (until it is committed).
		/// </summary>
		internal UltraGridRow CurrentAddRow
		{
			get { return this.currentAddRow; }
			set
			{
				if ( value != this.currentAddRow )
				{
					this.currentAddRow = value;
					this.currentAddRowModifiedByUser = false;
				}
			}
		}

		internal bool CurrentAddRowModifiedByUser
		{
			get { return this.currentAddRowModifiedByUser; }
			set { this.currentAddRowModifiedByUser = value; }
		}

		/// <summary>
		/// The template add row of the collection (created when the band shows one), null otherwise.
		/// </summary>
		public UltraGridRow TemplateAddRow
		{
			get
			{
				if ( TemplateAddRowLocation.None == this.TemplateRowLocationResolved )
					return null;

				if ( null == this.templateAddRow )
				{
					this.templateAddRow = new UltraGridRow( this.band, this );
					this.templateAddRow.InternalSetIsAddRow( true );
					this.verifiedSpecialRowsCacheVersion--;
				}

				return this.templateAddRow;
			}
		}

		internal UltraGridRow TemplateAddRowInternal
		{
			get { return this.templateAddRow; }
		}

		/// <summary>
		/// Where the band's AllowAddNew setting puts the template add row.
		/// </summary>
		internal TemplateAddRowLocation TemplateRowLocationDefault
		{
			get
			{
				if ( null == this.band )
					return TemplateAddRowLocation.None;

				switch ( this.band.AllowAddNewResolved )
				{
					case AllowAddNew.FixedAddRowOnTop:
					case AllowAddNew.TemplateOnTopWithTabRepeat:
						return TemplateAddRowLocation.Top;
					case AllowAddNew.FixedAddRowOnBottom:
						return TemplateAddRowLocation.Bottom;
					default:
						return TemplateAddRowLocation.None;
				}
			}
		}

		/// <summary>
		/// Where this collection shows the template add row: nowhere for group-by levels and cards.
		/// </summary>
		internal TemplateAddRowLocation TemplateRowLocationResolved
		{
			get
			{
				if ( this.IsGroupByRows || this.band.CardView )
					return TemplateAddRowLocation.None;

				return this.TemplateRowLocationDefault;
			}
		}

		internal bool IsTemplateAddRowVisible
		{
			get
			{
				UltraGridRow row = this.TemplateAddRow;
				return null != row && !row.HiddenResolved;
			}
		}

		/// <summary>
		/// The values the user put in the template add row, given to the row when it is added.
		/// </summary>
		internal Dictionary<UltraGridColumn, object> AddRowDefaultCellValues
		{
			get
			{
				if ( null == this.addRowDefaultCellValues )
					this.addRowDefaultCellValues = new Dictionary<UltraGridColumn, object>();

				return this.addRowDefaultCellValues;
			}
		}

		/// <summary>
		/// True while the band allows more rows (MaxRows).
		/// </summary>
		internal bool ContainsLessThanMaxRows
		{
			get
			{
				return this.UnSortedActualRows.Count < this.band.MaxRows;
			}
		}

		#endregion // Add rows

		#region Special rows

		/// <summary>
		/// The filter row of the collection when the band filters through a filter row.
		/// </summary>
		internal UltraGridFilterRow FilterRow
		{
			get
			{
				if ( FilterUIType.FilterRow != this.band.FilterUITypeResolved || this.band.CardView || !this.IsTopLevel )
					return null;

				if ( null == this.filterRow )
					this.filterRow = new UltraGridFilterRow( this );

				return this.filterRow;
			}
		}

		private UltraGridSummaryRow GetSummaryRow( bool top )
		{
			if ( !this.band.HasSummaries || this.band.CardView || !this.IsTopLevel )
				return null;

			SummaryDisplayAreas areas = top
				? SummaryDisplayAreas.Top | SummaryDisplayAreas.TopFixed
				: SummaryDisplayAreas.Bottom | SummaryDisplayAreas.BottomFixed;

			bool any = false;
			foreach ( SummarySettings summary in this.band.Summaries )
			{
				if ( 0 == ( summary.SummaryDisplayArea & areas ) )
					continue;
				if ( 0 != ( summary.SummaryDisplayArea & SummaryDisplayAreas.RootRowsFootersOnly ) && !this.IsRootRowsCollection )
					continue;

				any = true;
				break;
			}

			if ( !any )
				return null;

			if ( top )
			{
				if ( null == this.topSummaryRow )
					this.topSummaryRow = new UltraGridSummaryRow( this, new SummaryDisplayAreaContext( areas ) );
				return this.topSummaryRow;
			}

			if ( null == this.bottomSummaryRow )
				this.bottomSummaryRow = new UltraGridSummaryRow( this, new SummaryDisplayAreaContext( areas ) );
			return this.bottomSummaryRow;
		}

		private void VerifySpecialRowsCache()
		{
			UltraGridLayout layout = this.Layout;
			int version = null != layout ? layout.GrandVerifyVersion : 0;

			if ( version == this.verifiedSpecialRowsCacheVersion && null != this.cachedTopSpecialRows && null != this.cachedBottomSpecialRows )
				return;

			List<UltraGridRow> top = new List<UltraGridRow>();
			List<UltraGridRow> bottom = new List<UltraGridRow>();

			UltraGridRow filterRow = this.FilterRow;
			if ( null != filterRow )
				top.Add( filterRow );

			UltraGridRow topSummary = this.GetSummaryRow( true );
			if ( null != topSummary )
				top.Add( topSummary );

			TemplateAddRowLocation templateLocation = this.TemplateRowLocationResolved;
			if ( TemplateAddRowLocation.Top == templateLocation )
				top.Add( this.TemplateAddRow );

			if ( null != this.fixedRows )
			{
				bool fixedOnTop = FixedRowStyle.Bottom != this.band.FixedRowStyleResolved;
				foreach ( UltraGridRow row in this.fixedRows )
				{
					if ( fixedOnTop )
						top.Add( row );
					else
						bottom.Add( row );
				}
			}

			if ( TemplateAddRowLocation.Bottom == templateLocation )
				bottom.Add( this.TemplateAddRow );

			UltraGridRow bottomSummary = this.GetSummaryRow( false );
			if ( null != bottomSummary )
				bottom.Add( bottomSummary );

			this.cachedTopSpecialRows = top.ToArray();
			this.cachedBottomSpecialRows = bottom.ToArray();
			this.verifiedSpecialRowsCacheVersion = version;
		}

		/// <summary>
		/// The special rows shown above the rows: the filter row, the top summary row, the template add row
		/// (when on top) and the rows fixed on top.
		/// </summary>
		internal UltraGridRow[] GetTopSpecialRows()
		{
			this.VerifySpecialRowsCache();
			return this.cachedTopSpecialRows;
		}

		/// <summary>
		/// The special rows shown below the rows: the rows fixed at the bottom, the template add row (when at
		/// the bottom) and the bottom summary row.
		/// </summary>
		internal UltraGridRow[] GetBottomSpecialRows()
		{
			this.VerifySpecialRowsCache();
			return this.cachedBottomSpecialRows;
		}

		private UltraGridRow[] GetSpecialRows( bool top )
		{
			return top ? this.GetTopSpecialRows() : this.GetBottomSpecialRows();
		}

		internal int GetSpecialRowsScrollCount( bool top )
		{
			int count = 0;
			foreach ( UltraGridRow row in this.GetSpecialRows( top ) )
			{
				if ( !row.HiddenResolved )
					count += row.ScrollCountInternal;
			}

			return count;
		}

		internal int GetSpecialRowsVisibleCount( bool top )
		{
			int count = 0;
			foreach ( UltraGridRow row in this.GetSpecialRows( top ) )
			{
				if ( !row.HiddenResolved )
					count++;
			}

			return count;
		}

		/// <summary>
		/// The scroll index of the special row among the top (or bottom) special rows, -1 if it isn't one.
		/// </summary>
		internal int GetSpecialRowScrollIndex( UltraGridRow row, bool top )
		{
			int index = 0;
			foreach ( UltraGridRow special in this.GetSpecialRows( top ) )
			{
				if ( special.HiddenResolved )
					continue;
				if ( special == row )
					return index;
				index += special.ScrollCountInternal;
			}

			return -1;
		}

		internal int GetSpecialRowVisibleIndex( UltraGridRow row, bool top )
		{
			int index = 0;
			foreach ( UltraGridRow special in this.GetSpecialRows( top ) )
			{
				if ( special.HiddenResolved )
					continue;
				if ( special == row )
					return index;
				index++;
			}

			return -1;
		}

		/// <summary>
		/// The top (or bottom) special row at the scroll index, null if the index is past them.
		/// </summary>
		internal UltraGridRow GetSpecialRowAtScrollIndex( int scrollIndex, bool top )
		{
			if ( scrollIndex < 0 )
				return null;

			foreach ( UltraGridRow special in this.GetSpecialRows( top ) )
			{
				if ( special.HiddenResolved )
					continue;

				int count = special.ScrollCountInternal;
				if ( scrollIndex < count )
					return special;
				scrollIndex -= count;
			}

			return null;
		}

		/// <summary>
		/// The rows the user fixed at the top or bottom of the collection.
		/// </summary>
		public FixedRowsCollection FixedRows
		{
			get
			{
				if ( null == this.fixedRows )
					this.fixedRows = new FixedRowsCollection( this );

				return this.fixedRows;
			}
		}

		internal bool HasFixedRowsBeenAllocated
		{
			get
			{
				return null != this.fixedRows;
			}
		}

		/// <summary>
		/// The fixed rows shown on top (or at the bottom).
		/// </summary>
		internal UltraGridRow[] GetFixedRows( bool top )
		{
			if ( null == this.fixedRows || 0 == this.fixedRows.Count )
				return new UltraGridRow[0];

			bool fixedOnTop = FixedRowStyle.Bottom != this.band.FixedRowStyleResolved;
			if ( top != fixedOnTop )
				return new UltraGridRow[0];

			List<UltraGridRow> rows = new List<UltraGridRow>();
			foreach ( UltraGridRow row in this.fixedRows )
				rows.Add( row );

			return rows.ToArray();
		}

		internal bool HasFixedRows( bool top )
		{
			return this.GetFixedRows( top ).Length > 0;
		}

		/// <summary>
		/// Keeps the fixed rows out of the scrolling rows: they are shown as special rows.
		/// </summary>
		internal void MoveFixedRowsToProperLocation()
		{
			if ( null == this.fixedRows || 0 == this.fixedRows.Count )
				return;

			foreach ( UltraGridRow row in this.fixedRows )
			{
				int index = this.SparseArray.IndexOf( row );
				if ( index >= 0 )
					this.SparseArray.RemoveAt( index );
			}

			this.verifiedSpecialRowsCacheVersion--;
		}

		/// <summary>
		/// The summary values of the collection.
		/// </summary>
		public SummaryValuesCollection SummaryValues
		{
			get
			{
				if ( null == this.summaryValues )
					this.summaryValues = new SummaryValuesCollection( this );

				return this.summaryValues;
			}
		}

		internal bool HasSummaryValues
		{
			get
			{
				return null != this.summaryValues;
			}
		}

		#endregion // Special rows

		#region Filters

		/// <summary>
		/// The column filters of the rows: the band's, or the collection's own with RowFilterMode SiblingRowsOnly.
		/// </summary>
		public ColumnFiltersCollection ColumnFilters
		{
			get
			{
				return this.band.ColumnFilters;
			}
		}

		internal bool HasColumnFilters
		{
			get
			{
				return null != this.band.ColumnFiltersInternal;
			}
		}

		internal bool AreAnyFiltersActive
		{
			get
			{
				ColumnFiltersCollection filters = this.band.ColumnFiltersInternal;
				return null != filters && filters.IsAnyColumnFilterActive;
			}
		}

		#endregion // Filters

		#region Header check boxes

		internal System.Windows.Forms.CheckState GetHeaderCheckState( UltraGridColumn column )
		{
			System.Windows.Forms.CheckState state;
			if ( null != this.headerCheckStates && this.headerCheckStates.TryGetValue( column, out state ) )
				return state;

			return column.GetHeaderCheckedStateBasedOnCellValues( this );
		}

		internal void SetCheckStateCache( UltraGridColumn column, System.Windows.Forms.CheckState state, bool dirtyElements, bool notifyBand )
		{
			if ( null == this.headerCheckStates )
				this.headerCheckStates = new Dictionary<UltraGridColumn, System.Windows.Forms.CheckState>();

			this.headerCheckStates[ column ] = state;

			if ( notifyBand )
				this.band.DirtyCheckStateCacheValidEntry( column );

			if ( dirtyElements )
				column.DirtyHeaderUIElements( this );
		}

		internal void DirtyCheckStateCacheValidEntry( UltraGridColumn column )
		{
			if ( null != this.headerCheckStates )
				this.headerCheckStates.Remove( column );
		}

		#endregion // Header check boxes

		#region Card view

		internal bool IsCardRows
		{
			get
			{
				return this.band.CardView && !this.IsGroupByRows;
			}
		}

		internal int CardAreaHeight
		{
			get { return this.cardAreaHeight; }
			set { this.cardAreaHeight = value; }
		}

		/// <summary>
		/// The first card shown in the card area.
		/// </summary>
		internal UltraGridRow FirstVisibleCard
		{
			get
			{
				if ( null != this.firstVisibleCard && ( this.firstVisibleCard.ParentCollection != this || !this.firstVisibleCard.IsStillValid ) )
					this.firstVisibleCard = null;

				if ( null == this.firstVisibleCard )
					this.firstVisibleCard = this.GetFirstVisibleRow();

				return this.firstVisibleCard;
			}
			set
			{
				this.firstVisibleCard = value;
			}
		}

		internal UltraGridRow FirstVisibleCardRow
		{
			get { return this.FirstVisibleCard; }
			set { this.FirstVisibleCard = value; }
		}

		internal int CardAreaHorizontalScrollbarHeightResolved
		{
			get
			{
				return this.band.CardAreaHorizontalScrollbarHeightResolved;
			}
		}

		/// <summary>
		/// True when the cards don't all fit in the card area so it shows a horizontal scroll bar.
		/// </summary>
		internal bool IsCardAreaHorizontalScrollbarVisible
		{
			get
			{
				UltraGridRow first = this.GetFirstVisibleRow();
				return null != first && ( first != this.FirstVisibleCard || this.VisibleRowCount > this.GetTotalActualRowsInCardArea( this.cardAreaHeight ) );
			}
		}

		/// <summary>
		/// True when the collection can be on screen: the root rows, or rows whose ancestors are expanded.
		/// </summary>
		internal bool IsPotentiallyVisibleOnScreen
		{
			get
			{
				return null == this.parentRow || ( this.parentRow.Expanded && this.parentRow.AllAncestorsExpanded && !this.parentRow.HiddenResolved );
			}
		}

		#endregion // Card view

		#region Calc

		internal IUltraCalcManager CalcManger
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				return null != layout ? layout.CalcManager : null;
			}
		}

		internal RowsCollectionReference CalcReference
		{
			get
			{
				if ( null == this.calcReference && null != this.Layout )
					this.calcReference = new RowsCollectionReference( this );

				return this.calcReference;
			}
		}

		#endregion // Calc

		#region Merged cells

		/// <summary>
		/// The merged cells of the column in the rows (computed when first asked for, dropped when rows change).
		/// </summary>
		internal MergedCellsCollection GetMergedCells( UltraGridColumn column )
		{
			if ( null == this.mergedCells )
				this.mergedCells = new Dictionary<UltraGridColumn, MergedCellsCollection>();

			MergedCellsCollection cells;
			if ( !this.mergedCells.TryGetValue( column, out cells ) )
			{
				cells = new MergedCellsCollection( this, column );
				this.mergedCells[ column ] = cells;
			}

			return cells;
		}

		internal void ClearMergedCellCache()
		{
			if ( null != this.mergedCells )
				this.mergedCells.Clear();
		}

		internal void MergedCell_RowStateChanged( UltraGridRow row, MergedCell.State state )
		{
			this.ClearMergedCellCache();
		}

		internal void MergedCell_CellStateChanged( UltraGridCell cell, MergedCell.State state )
		{
			if ( null != this.mergedCells && null != cell )
				this.mergedCells.Remove( cell.Column );
		}

		internal void MergedCell_CellStateChanged( UltraGridRow row, UltraGridColumn column, MergedCell.State state )
		{
			if ( null != this.mergedCells && null != column )
				this.mergedCells.Remove( column );
		}

		#endregion // Merged cells

		#region Refresh, enumeration helpers

		/// <summary>
		/// Refreshes the rows: re-reads their values from the list, fires InitializeRow, or re-applies
		/// sorting and filtering, as the action asks; optionally through the descendant rows too.
		/// </summary>
		public void Refresh( RefreshRow action, bool recursive )
		{
			this.EnsureNotDirty();

			if ( RefreshRow.ReloadData == action )
			{
				this.DirtyRows();
				return;
			}

			foreach ( UltraGridRow row in this.SparseArray.ToArray( true ) )
			{
				if ( null == row )
					continue;

				row.Refresh( action );

				if ( recursive )
				{
					UltraGridGroupByRow groupByRow = row as UltraGridGroupByRow;
					if ( null != groupByRow )
						groupByRow.Rows.Refresh( action, true );
					else if ( null != row.ChildBands )
					{
						foreach ( UltraGridChildBand childBand in row.ChildBands )
						{
							if ( childBand.HaveRowsBeenInitialized )
								childBand.Rows.Refresh( action, true );
						}
					}
				}
			}
		}

		/// <summary>
		/// Re-applies sorting and filtering to the rows (and their descendants) of the band.
		/// </summary>
		internal void EnsureSortedAndFilteredHelper( ProcessMode processMode, UltraGridBand band )
		{
			this.EnsureNotDirty();

			if ( this.band == band || null == band )
				this.EnsureSortOrder();

			if ( ProcessMode.Synchronous == processMode )
			{
				foreach ( UltraGridRow row in this.SparseArray.ToArray( true ) )
				{
					if ( null == row )
						continue;

					UltraGridGroupByRow groupByRow = row as UltraGridGroupByRow;
					if ( null != groupByRow )
						groupByRow.Rows.EnsureSortedAndFilteredHelper( processMode, band );
					else if ( null != row.ChildBands )
					{
						foreach ( UltraGridChildBand childBand in row.ChildBands )
						{
							if ( childBand.HaveRowsBeenInitialized )
								childBand.Rows.EnsureSortedAndFilteredHelper( processMode, band );
						}
					}
				}
			}
		}

		/// <summary>
		/// Clears the rows when the grid is unbound.
		/// </summary>
		internal void InternalClearRows()
		{
			this.UnBind();
			RowsCollection.DisposeRows( this.UnSortedActualRows.ToArray( false, false ) );
			this.SparseArray.Clear();
			this.UnSortedActualRows.Clear();
			this.currentAddRow = null;
			this.templateAddRow = null;
			this.filterRow = null;
			this.topSummaryRow = null;
			this.bottomSummaryRow = null;
			if ( null != this.fixedRows )
				this.fixedRows.Clear();
			this.ClearMergedCellCache();
			this.DirtyDataList();
			this.rowsDirty = true;
			this.verifiedSpecialRowsCacheVersion--;
			this.BumpVerifyVersion();
		}

		/// <summary>
		/// Fires InitializeRowsCollection for the collection.
		/// </summary>
		internal void FireInitializeRowsCollection()
		{
			UltraGridBase grid = null != this.Layout ? this.Layout.Grid : null;
			if ( null != grid )
				grid.FireCommonEvent( CommonEventIds.InitializeRowsCollection, new InitializeRowsCollectionEventArgs( this ) );
		}

		/// <summary>
		/// Moves the row to where the sort puts it.
		/// </summary>
		internal void MoveRowToCorrectSortOrder( UltraGridRow row )
		{
			if ( null != row && row.ParentCollection == this )
				this.EnsureCorrectSortPosition( row );
		}

		#endregion // Refresh, enumeration helpers
	}

	#region FixedRowsCollection

	/// <summary>
	/// The rows of a rows collection that stay fixed at the top or bottom while the others scroll.
	/// </summary>
	public class FixedRowsCollection : IEnumerable
	{
		private RowsCollection rows;
		private List<UltraGridRow> list = new List<UltraGridRow>();
		private int version;

		internal FixedRowsCollection( RowsCollection rows )
		{
			this.rows = rows;
		}

		/// <summary>The number of fixed rows.</summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>The fixed row at the index.</summary>
		public UltraGridRow this[ int index ]
		{
			get { return this.list[ index ]; }
		}

		/// <summary>True if the row is fixed.</summary>
		public bool Contains( UltraGridRow row )
		{
			return this.list.Contains( row );
		}

		/// <summary>
		/// Fixes the row (it must belong to the collection; the band's FixedRowsLimit is respected).
		/// </summary>
		public void Add( UltraGridRow row )
		{
			if ( null == row || row.ParentCollection != this.rows )
				throw new ArgumentException( SR.GetString( "LER_ArgumentException_FixedRowNotInCollection" ), "row" );

			if ( this.list.Contains( row ) )
				return;

			int limit = this.rows.Band.FixedRowsLimitResolved;
			if ( limit > 0 && this.list.Count >= limit )
				return;

			this.list.Add( row );
			this.OnChanged();
		}

		/// <summary>Unfixes the row.</summary>
		public void Remove( UltraGridRow row )
		{
			if ( this.list.Remove( row ) )
			{
				// Put the row back among the scrolling rows.
				//
				if ( this.rows.SparseArray.IndexOf( row ) < 0 )
					this.rows.SyncRows_Add( row );

				this.OnChanged();
			}
		}

		/// <summary>Unfixes all the rows.</summary>
		public void Clear()
		{
			if ( this.list.Count == 0 )
				return;

			UltraGridRow[] fixedRows = this.list.ToArray();
			this.list.Clear();

			foreach ( UltraGridRow row in fixedRows )
			{
				if ( this.rows.SparseArray.IndexOf( row ) < 0 && row.IsStillValid )
					this.rows.SyncRows_Add( row );
			}

			this.OnChanged();
		}

		internal int Version
		{
			get { return this.version; }
		}

		internal void BumpFixedRowsCollectionVersion()
		{
			this.version++;
		}

		private void OnChanged()
		{
			this.version++;
			this.rows.MoveFixedRowsToProperLocation();

			UltraGridLayout layout = this.rows.Layout;
			if ( null != layout )
			{
				layout.BumpGrandVerifyVersion();
				layout.DirtyGridElement( true );
			}
		}

		/// <summary>Enumerates the fixed rows.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.list.ToArray().GetEnumerator();
		}
	}

	#endregion // FixedRowsCollection
}
