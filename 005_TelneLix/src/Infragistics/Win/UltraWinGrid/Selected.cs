#region Using directives

using System;

using System.Diagnostics;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
    public class Selected
    {
		private SelectedCellsCollection cells;
		private SelectedRowsCollection rows;
		private SelectedColsCollection columns;

		private UltraGrid grid;

		// Set while VerifyRowsNotDirty syncs the rows so that the syncing does not
		// recursively call VerifyRowsNotDirty.
		// 
		private bool inVerifyRowsNotDirty = false;

		internal bool needsToVerifyRowCollections = false;        

		#region Constructor

		/// <summary>
		/// Constructor. This method initializes a new instance of the Selected class.
		/// </summary>
		public Selected( )
		{
		}

		#endregion // Constructor
		
		#region Initialize
		
		/// <summary>
		/// [Internal] 
		/// </summary>
		/// <param name="grid">[Internal]</param>
		internal void Initialize( UltraGrid grid )
		{
			this.grid = grid;
		}

		#endregion // Initialize

		#region Grid

		/// <summary>
		/// [Internal] 
		/// </summary>
		internal UltraGrid Grid
		{
			get
			{
				return this.grid;
			}
		}
	
		#endregion // Grid

		#region Cells

		/// <summary>
		/// Returns a read-only collection of selected cells. Setting is also supported through the CellsCollection.All property. If you want to select a cell or cells use the UltraGrid.Selected.Cells.Add(AddRange) method.
		/// </summary>
		public SelectedCellsCollection Cells
		{
			get
			{
				if ( null == this.cells )
				{
					this.cells = new SelectedCellsCollection( );
					this.cells.Initialize( this );
				}

				return this.cells;
			}
		}

		#endregion // Cells

		#region Rows

		/// <summary>
		/// Returns a read-only collection of selected rows. Setting is also supported through the RowsCollection.All property. If you want to select a row or rows use the UltraGrid.Selected.Rows.Add(AddRange) method.
		/// </summary>
		public SelectedRowsCollection Rows
		{
			get
			{
				if ( null == this.rows )
				{
					this.rows = new SelectedRowsCollection( );
					this.rows.Initialize( this );
				}

				return this.rows;
			}
		}

		#endregion // Rows

		#region Columns

		/// <summary>
		/// Returns a read-only collection of selected columns. Setting is also supported through the HeadersCollection.All property. If you want to select a column or columns use the UltraGrid.Selected.Columns.Add(AddRange) method.
		/// </summary>
		public SelectedColsCollection Columns
		{
			get
			{
				if ( null == this.columns )
				{
					this.columns = new SelectedColsCollection( );
					this.columns.Initialize( this );
				}

				return this.columns;
			}
		}


		#endregion // Columns

		#region HasCells

		internal bool HasCells
		{
			get
			{
				return ( null != this.cells )
					&&  ( this.cells.Count        > 0 );
			}
		}
		
		#endregion // HasCells

		#region HasRows

		internal bool HasRows
		{
			get
			{
				return ( null != this.rows )
					&&  ( this.rows.Count       > 0 );
			}
		}

		#endregion // HasRows

		#region HasGroupByRows

		internal bool HasGroupByRows
		{
			get
			{
				return ( null != this.rows )
					&&  ( this.rows.Count       > 0 ) 
					&&  ( this.rows[0].IsGroupByRow );
			}
		}

		#endregion // HasGroupByRows

		#region HasColumns

		internal bool HasColumns
		{
			get
			{
				return	( null != this.columns )
					&&   (this.columns.Count  > 0 );
			}
		}
		
		#endregion // HasColumns
		
		#region SetColumns

		internal void SetColumns( SelectedColsCollection newColumns )
		{
			this.columns = newColumns;

			if ( null != this.columns && null == this.columns.Selected )
				this.columns.Initialize( this );
		}
		#endregion // SetColumns

		#region SetCells

		internal void SetCells( SelectedCellsCollection newCells )
		{
			this.cells = newCells;

			if ( null != this.cells && null == this.cells.Selected )
				this.cells.Initialize( this );
		}
		#endregion // SetCells

		#region SetRows

		internal void SetRows( SelectedRowsCollection newRows )
		{
			this.rows = newRows;

			if ( null != this.rows && null == this.rows.Selected )
				this.rows.Initialize( this );
		}
		#endregion // SetRows

        #region IsItemInCollection

        internal bool IsItemInCollection( ISelectableItem item )
        {
            if ( null == item )
                return false;

            bool retVal = false;

            if ( null != this.rows && this.Rows.Contains( item ) )
                retVal = true;
            else if ( null != this.columns && this.Columns.Contains( item ) )
                retVal = true;
            else if ( null != this.cells && this.Cells.Contains( item ) )
                retVal = true;

            return retVal;
        }
		#endregion // IsItemInCollection

        #region RemoveItemFromCollection

        internal void RemoveItemFromCollection( ISelectableItem item )
        {
            Debug.Assert( item is UltraGridRow || item is UltraGridCell || item is ColumnHeader,
                "Invalid item type" );

            if ( item is UltraGridRow )
            {
                if ( null != this.rows )
                    this.rows.Remove( (UltraGridRow)item );
            }
            else if ( item is UltraGridCell )
            {
                if ( null != this.cells )
                    this.cells.Remove( (UltraGridCell)item );
            }
            else if ( item is ColumnHeader )
            {
                if ( null != this.columns )
                    this.columns.Remove( (ColumnHeader)item );
            }
        }
		#endregion // RemoveItemFromCollection

		#region GetBandFromItem
		private static UltraGridBand GetBandFromItem(ISelectableItem item)
		{
			UltraGridBand band = null;

			if (item is UltraGridRow)
			{
				band = ((UltraGridRow)item).BandInternal;
			}
			else if (item is UltraGridCell)
			{
				band = ((UltraGridCell)item).Band;
			}
			else if (item is ColumnHeader)
			{
				band = ((ColumnHeader)item).Band;
			}

			return band;
		}
		#endregion //GetBandFromItem

		#region RemoveItemFromCollectionHelper

		internal static void RemoveItemFromCollectionHelper(ISelectableItem item)
		{
			// We don't allocate the Selected collection till it's accessed. 
			// Therefore because this is a bit of overhead, we should only call
			// Selected.RemoveItemFromCollection if the item is selected.
			// 
			UltraGridBand band = GetBandFromItem(item);
			if (band != null)
			{
				UltraGridLayout layout = band.Layout;
				if (layout != null && !layout.Disposed)
				{
					UltraGrid grid = layout.Grid as UltraGrid;
					if (grid != null && grid.HasSelectedBeenAllocated)
					{
						Selected selected = grid.Selected;
						selected.RemoveItemFromCollection(item);
					}
				}
			}
		}
		#endregion //RemoveItemFromCollectionHelper

		#region ClearAllSelected

		/// <summary>
		/// [Internal] 
		/// </summary>
		internal void ClearAllSelected()
		{
			if ( null != this.rows )
			{
				ClearSelectedFlags( this.rows );
				this.rows.InternalClear();
			}

			if ( null != this.columns )
			{
				ClearSelectedFlags( this.columns );
				this.columns.InternalClear();
			}

			if ( null != this.cells )
			{
				ClearSelectedFlags( this.cells );
				this.cells.InternalClear();
			}
		}

		private static void ClearSelectedFlags( System.Collections.IEnumerable gridItems )
		{
			foreach ( GridItemBase aItem in gridItems )
				aItem.InternalSelect( false, false );
		}

		#endregion // ClearAllSelected

		#region ClearItemsOfType

		internal void ClearItemsOfType( ISelectableItem item )
		{
			Debug.Assert( item is UltraGridRow || item is UltraGridCell ||
				item is ColumnHeader || item is HeaderBase,
				"Invalid item in Selected.ClearItemOfType" );
			

			if ( item is UltraGridRow )
			{
				if ( this.HasRows )
					this.Rows.Clear();
			}
			else if ( item is UltraGridCell )
			{
				if ( HasCells )
					this.Cells.Clear();
			}
			else if ( item is HeaderBase )
			{
				if ( HasColumns )
					this.Columns.Clear();
			}
			else
				Debug.Assert( false, "Unknown item passed into Selected.ClearItemsOfType" );
		}

		#endregion //ClearItemsOfType

		#region CompareCollections

		private static bool CompareCollections( System.Collections.ICollection coll1, System.Collections.ICollection coll2 )
		{
			if ( coll1 == coll2 )
				return true;

			int count1 = null == coll1 ? 0 : coll1.Count;
			int count2 = null == coll2 ? 0 : coll2.Count;

			// We can return true here because the outside user might not check for null collections
			// in which case we don't want to throw exception here in this call stack but rather
			// higher up the call stack when the outside call operated on the collection.
			// 
			if ( count1 <= 0 && count2 <= 0 )
				return true;

			if ( count1 != count2 )
				return false;

			// Do the initial comparison where we assume that the collections are ordered the
			// same, so just compare items at the same index positions.
			//
			bool areEqual = true;
			System.Collections.IEnumerator enumerator = coll2.GetEnumerator( );
			enumerator.Reset( );
			foreach ( object item1 in coll1 )
			{
				if ( !enumerator.MoveNext( ) || item1 != enumerator.Current )
				{
					areEqual = false;
					break;
				}
			}

			if ( areEqual )
				return true;

			// At this point if the items are not in the same order then we will have to compare all
			// the collection items each to each. This is a bit inefficient, but untill there is a
			// more efficient way we will do it this way.
			// Since collections don't allow duplicates we will just compare that the sets share the
			// same set of common items.
			//
			System.Collections.Hashtable hash1 = new System.Collections.Hashtable( coll1.Count );
			System.Collections.Hashtable hash2 = new System.Collections.Hashtable( coll2.Count );
			object dummyValue = new object( );

			foreach ( object item1 in coll1 )
				hash1[item1] = dummyValue;

			foreach ( object item2 in coll2 )
				hash2[item2] = dummyValue;

			if ( hash1.Count != hash2.Count )
				return false;

			foreach ( object key in hash1.Keys )
			{
				if ( !hash2.ContainsKey( key ) )
					return false;
			}

			foreach ( object key in hash2.Keys )
			{
				if ( !hash1.ContainsKey( key ) )
					return false;
			}

			return true;
		}

		#endregion // CompareCollections

		#region IsSelectionSameForItemType

		internal bool IsSelectionSameForItemType( Type itemType, Selected selectionToCompareTo )
		{
			if ( typeof( UltraGridRow ) == itemType || typeof( UltraGridRow ).IsAssignableFrom( itemType ) )
				return CompareCollections( this.rows, selectionToCompareTo.rows );
			else if ( typeof( UltraGridCell ) == itemType || typeof( UltraGridCell ).IsAssignableFrom( itemType ) )
				return CompareCollections( this.cells, selectionToCompareTo.cells );
			else if ( typeof( HeaderBase ) == itemType || typeof( HeaderBase ).IsAssignableFrom( itemType ) )
				return CompareCollections( this.columns, selectionToCompareTo.columns );

			return false;
		}

		#endregion // IsSelectionSameForItemType

		#region SelectionPositionSortComparer Class

		internal class SelectionPositionSortComparer : System.Collections.IComparer
		{
			internal SelectionPositionSortComparer( ) { }

			internal static int CompareRow( UltraGridRow rowX, UltraGridRow rowY )
			{
				UltraGridRow pRowX = rowX.ParentRow;
				UltraGridRow pRowY = rowY.ParentRow;

				if ( null != pRowX )
				{
					int r = CompareRow( pRowX, pRowY );
					if ( 0 != r )
						return r;
				}

				return rowX.Index.CompareTo( rowY.Index );
			}

			int System.Collections.IComparer.Compare( object x, object y )
			{
				if ( x == y )
					return 0;

				if ( null == x )
					return 1;

				if ( null == y )
					return -1;

				if ( x is UltraGridRow && y is UltraGridRow )
				{
					UltraGridRow rowX = (UltraGridRow)x;
					UltraGridRow rowY = (UltraGridRow)y;

					if ( rowX.Band == rowY.Band )
					{
						return CompareRow( rowX, rowY );
					}
					else
					{
						long overallSelectionPosX = rowX.OverallSelectionPosition;
						return ( overallSelectionPosX ).CompareTo( rowY.OverallSelectionPosition );
					}
				}
				else if ( x is UltraGridCell && y is UltraGridCell )
				{
					UltraGridCell cellX = (UltraGridCell)x;
					UltraGridCell cellY = (UltraGridCell)y;

					int c = ( (System.Collections.IComparer)this ).Compare( cellX.Row, cellY.Row );
					if ( 0 == c )
						return cellX.Column.Header.VisiblePosition.CompareTo( cellY.Column.Header.VisiblePosition );
					else
						return c;
				}
				else if ( x is HeaderBase && y is HeaderBase )
				{
					HeaderBase headerX = (HeaderBase)x;
					HeaderBase headerY = (HeaderBase)y;

					return headerX.VisiblePosition.CompareTo( headerY.VisiblePosition );
				}
				else
					throw new System.ArgumentException( "Passed in objects must be cells or rows." );
			}
		}

		#endregion // SelectionPositionSortComparer Class

		#region RemoveDuplicateObjects
		// This method can be used with either Merge sort or regular Sort and uses
		// Object.ReferenceEquals to compare objects

		internal static void RemoveDuplicateObjects( System.Collections.ArrayList list )
		{
			int dest = 0;
			int src = 0;
			int count = list.Count;
			while ( src < count )
			{
				while ( src + 1 < count && Object.ReferenceEquals( list[src], list[src + 1] ) )
					src++;

				if ( src < count )
				{
					list[dest] = list[src];
					dest++;
					src++;
				}
			}

			if ( dest < count )
				list.RemoveRange( dest, count - dest );
        }

		#endregion // RemoveDuplicateObjects

		#region VerifyRowsNotDirty

		internal bool VerifyRowsNotDirty( )
		{
			if ( ! this.needsToVerifyRowCollections )
				return false;

			UltraGrid grid = this.grid;
			if ( this.inVerifyRowsNotDirty || null == grid || this != grid.SelectedIfAllocated )
				return false;

			this.needsToVerifyRowCollections = false;

			try
			{
				this.inVerifyRowsNotDirty = true;

				UltraGridLayout layout = null == grid ? null : grid.DisplayLayout;

				// Avoid the grid from allocating the layout only object if it's not allocated.
				// 
				RowsCollection rows = null == layout ? null : layout.RowsIfAllocated;
				if ( null != rows && rows.IsRowsDirty )
				{
					rows.SyncRows( );

					return true;
				}
			}
			finally
			{
				this.inVerifyRowsNotDirty = false;
			}

			return false;
		}

		#endregion // VerifyRowsNotDirty
    }
}
