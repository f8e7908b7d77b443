// The sorted rows of a RowsCollection (RowsCollection.SparseArray): the SparseArray of the Shared assembly plus the
// scroll counts of the rows (a row that is expanded scrolls as itself and its visible descendants) and the visible
// (not hidden) rows, as RowsCollection, the scroll regions and the formula references ask for them.
using System;
using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	internal class ScrollCountManagerSparseArray : SparseArray, ICreateItemCallback
	{
		#region Member Variables

		private RowsCollection ownerRowsCollection;

		#endregion // Member Variables

		#region Constructor

		internal ScrollCountManagerSparseArray( RowsCollection rows )
			: base( true )
		{
			this.ownerRowsCollection = rows;
		}

		#endregion // Constructor

		#region GetItem

		// Returns the row in the slot, allocating it through the unsorted rows when the slot is empty.
		//
		internal UltraGridRow GetItem( int index, bool create )
		{
			UltraGridRow row = (UltraGridRow)this[ index ];

			if ( null == row && create )
			{
				bool newRowCreated;
				row = this.ownerRowsCollection.UnSortedActualRows.GetItem( index, true, true, out newRowCreated );
				this[ index ] = row;

				if ( newRowCreated )
					row.FireInitializeRow( );
			}

			return row;
		}

		#endregion // GetItem

		#region ICreateItemCallback

		object ICreateItemCallback.CreateItem( SparseArray array, int relativeIndex )
		{
			return this.GetItem( relativeIndex, true );
		}

		#endregion // ICreateItemCallback

		#region ToArray

		// Returns the rows in their sorted order; create allocates the rows of empty slots.
		//
		internal UltraGridRow[] ToArray( bool create )
		{
			UltraGridRow[] rows = (UltraGridRow[])this.ToArray( typeof( UltraGridRow ) );

			if ( create )
			{
				for ( int i = 0; i < rows.Length; i++ )
				{
					if ( null == rows[i] )
						rows[i] = this.GetItem( i, true );
				}
			}

			return rows;
		}

		#endregion // ToArray

		#region Scroll counts

		private static int GetScrollCount( object item )
		{
			ISparseArrayMultiItem multiItem = item as ISparseArrayMultiItem;
			return null != multiItem ? multiItem.ScrollCount : 1;
		}

		// The number of scrollable rows of the rows in this array, their expanded descendants included.
		//
		internal int ScrollCount
		{
			get
			{
				int count = 0;
				for ( int i = 0; i < this.Count; i++ )
					count += GetScrollCount( this[i] );

				return count;
			}
		}

		// Called when the scroll count of a row in this array changed (expanded, collapsed, hidden).
		//
		internal void NotifyItemScrollCountChanged( UltraGridRow row )
		{
			this.OnScrollCountChanged( );
		}

		protected override void OnCountChanged( )
		{
			this.OnScrollCountChanged( );
		}

		// The rows collection hands the change on to its parent row (the scroll count of an expanded parent row
		// takes in this array's rows); the rows of the top level are the ones the row scroll regions place.
		//
		private void OnScrollCountChanged( )
		{
			this.ownerRowsCollection.DirtyParentRowScrollCount( );

			UltraGridLayout layout = this.ownerRowsCollection.Layout;
			if ( null == this.ownerRowsCollection.ParentRow && null != layout )
				layout.RowScrollRegions.DirtyAllVisibleRows( );
		}

		// The scroll index of the row among the scrollable rows of this array; -1 if the row is not in it.
		//
		internal int ScrollIndexOf( UltraGridRow row )
		{
			int index = this.IndexOf( row );
			if ( index < 0 )
				return -1;

			int scrollIndex = 0;
			for ( int i = 0; i < index; i++ )
				scrollIndex += GetScrollCount( this[i] );

			return scrollIndex;
		}

		// Returns the row at the scroll index (a row of this array or a descendant of an expanded one);
		// null when the index lies past the rows of this array.
		//
		internal UltraGridRow GetItemAtScrollIndex( int scrollIndex, bool allocate )
		{
			if ( scrollIndex < 0 )
				return null;

			for ( int i = 0; i < this.Count; i++ )
			{
				object item = this[i];
				int scrollCount = GetScrollCount( item );

				if ( scrollIndex < scrollCount )
				{
					if ( null == item )
					{
						if ( ! allocate )
							return null;

						item = this.GetItem( i, true );
					}

					if ( 0 == scrollIndex )
						return (UltraGridRow)item;

					return ((ISparseArrayMultiItem)item).GetItemAtScrollIndex( scrollIndex ) as UltraGridRow;
				}

				scrollIndex -= scrollCount;
			}

			return null;
		}

		#endregion // Scroll counts

		#region Visible rows

		// The number of rows of this array that are not hidden.
		//
		internal int VisibleCount
		{
			get
			{
				int count = 0;
				for ( int i = 0; i < this.Count; i++ )
				{
					if ( ! this.GetItem( i, true ).HiddenResolved )
						count++;
				}

				return count;
			}
		}

		// The index of the row among the rows of this array that are not hidden; -1 if it is hidden or not here.
		//
		internal int VisibleIndexOf( UltraGridRow row )
		{
			int index = this.IndexOf( row );
			if ( index < 0 || row.HiddenResolved )
				return -1;

			int visibleIndex = 0;
			for ( int i = 0; i < index; i++ )
			{
				if ( ! this.GetItem( i, true ).HiddenResolved )
					visibleIndex++;
			}

			return visibleIndex;
		}

		// Returns the row that has the visible index among the rows of this array that are not hidden.
		//
		internal UltraGridRow GetItemAtVisibleIndex( int visibleIndex )
		{
			if ( visibleIndex < 0 )
				return null;

			for ( int i = 0; i < this.Count; i++ )
			{
				UltraGridRow row = this.GetItem( i, true );
				if ( row.HiddenResolved )
					continue;

				if ( 0 == visibleIndex )
					return row;

				visibleIndex--;
			}

			return null;
		}

		#endregion // Visible rows
	}
}
