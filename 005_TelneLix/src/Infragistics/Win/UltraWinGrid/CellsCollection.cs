using System;
using System.Collections;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
	/// An implementation of ISubObjectCollection that manages a collection of cells for a particular row.
	/// </summary>
	/// <remarks>
	/// <p class="body">The Infragistics UltraWinGrid displays a collection of cells inside each of its rows. The items in this 
	/// collection are indexed numerically or from your code with a column key. To access a specific cell, use 
	/// its parent row's <see cref="UltraGridRow.Cells"/> collection.</p>
	/// </remarks>
	/// <seealso cref="UltraGridCell"/>
	/// <seealso cref="UltraGridRow"/>
	/// <seealso cref="UltraGridRow.Cells"/>
	public class CellsCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase
	{
		#region Private Vars

		private UltraGridRow row;

		// column collection version to synchronize the cells collection with
		// the columns collection
		private int columnsCollectionVersion;

		#endregion Private Vars

		/// <summary>
		/// Constructs a new instance of a CellsCollection.
		/// </summary>
		/// <param name="row">The row that will be the owner of this collection.</param>
		public CellsCollection( UltraGridRow row ) : base()
		{
			this.row = row;
			columnsCollectionVersion = -1;
		}

        /// <summary>
        /// Returns true if the collection is read-only.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return true; }
        }

        #region Row

        internal UltraGridRow Row
		{
			get 
			{
				return this.row; 
			}
		} 
		#endregion Row


        #region Index

        /// <summary>
		/// The UltraGridCell object at the specified index within this collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">Setting this property is not supported. To add cells to a row's cell collection, use the
		/// <see cref="UltraGridColumn"/>'s <see cref="UltraGridColumn.Cells"/> collection.</p>
		/// <p class="body">Cells are not created until it is necessary to display them in the grid, or it is necessary to access them 
		/// directly to load up values or style them.</p>
		/// </remarks>
		public UltraGridCell this[ int index ]
		{
			get
			{
				this.SynchronizeWithColumnsColection();
				return (UltraGridCell)this.GetItem( index );
			}
		} 
		#endregion Index

		#region Indexer (String)
		/// <summary>
		/// The UltraGridCell object with the specified string key within this collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">Setting this property is not supported. To add new cells to a row's cells collection, use the
		/// <see cref="UltraGridColumn"/>'s <see cref="UltraGridColumn.Cells"/> collection.</p>
		/// <p class="body">Cells are not created until it is necessary to display them in the grid, or it is necessary to access them 
		/// directly to load up values or style them.</p>
		/// </remarks>
		public UltraGridCell this[ string key ]
		{
			get
			{
			    // Synchronize with the columns collection before getting an item
			    // from the cells collection.
			    this.SynchronizeWithColumnsColection();
			    return (UltraGridCell)this.GetItem( key );
			}
		} 
		#endregion Indexer (String)

		#region Indexer (Column)
		/// <summary>
		/// The UltraGridCell object associated with the specified UltraGridColumn object within this collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">Setting this property is not supported. To add new cells to a row's cells collection, use the
		/// <see cref="UltraGridColumn"/>'s <see cref="UltraGridColumn.Cells"/> collection.</p>
		/// <p class="body">Cells are not created until it is necessary to display them in the grid, or it is necessary to access them 
		/// directly to load up values or style them.</p>
		/// </remarks>
		/// <param name="column"></param>
		public UltraGridCell this[ UltraGridColumn column ]
		{
			get
			{
				this.SynchronizeWithColumnsColection();
				return (UltraGridCell)this.GetItem( column.Index );
			}
		} 
		#endregion Indexer (Column)

		#region HasCell (Index)
		/// <summary>
		/// Returns true if the collection has a cell associated with the specified the specified index.
		/// </summary>
		public bool HasCell(int index)
		{
			this.SynchronizeWithColumnsColection();

			return null != (UltraGridCell)this.List[index];
		} 
		#endregion HasCell (Index)

		#region HasCell (String Key)
		/// <summary>
		/// Returns true if the collection has a cell associated with the specified the specified string key.
		/// </summary>
		public bool HasCell(string key)
		{
			int index = this.Row.Band.Columns.IndexOf( key );
			if ( index < 0 )
				return false;

			return this.HasCell( index );
		} 
		#endregion HasCell (String Key)

		#region HasCell (Column)
		/// <summary>
		/// Returns true if the collection has a cell associated with the specified the specified column.
		/// </summary>
		public bool HasCell(UltraGridColumn column)
		{
			int index = column.Index;
			return this.HasCell( index );
		} 
		#endregion HasCell (Column)

		#region IndexOf(UltraGridColumn)

		/// <summary>
		/// See <see cref="Shared.KeyedSubObjectsCollectionBase.IndexOf"/>.
		/// </summary>
		public override int IndexOf(string key)
		{
			// index is -1 if the column was not found
			return this.Row.Band.Columns.IndexOf( key );
		}
		#endregion //IndexOf(UltraGridColumn)

		#region GetItem

		/// <summary>
		/// Given a string key of a cell, returns a reference to that cell.
		/// </summary>
		protected override IKeyedSubObject GetItem(string key)
		{
			UltraGridColumn column = this.Row.BandInternal.Columns[ key ];

			// Return a reference to it.
			return this[ column ];
		}

        /// <summary>
		/// Given the index of a cell, returns a reference to that cell.
		/// </summary>
		/// <param name="index">Index of the cell to retrieve.</param>
		public override object GetItem(int index)
		{
			UltraGridCell item = (UltraGridCell)this.List[index];
			
			if ( item == null )
			{
				item = row.CreateCell(row.BandInternal.Columns[index]);

				item.SubObjectPropChanged += this.SubObjectPropChangeHandler; 
				this.List[index] = item;
			}

			return item;
		}

		#endregion GetItem

		#region InternalRemove

		private void InternalRemove( int index )
		{
			ArrayList list = this.List;
			UltraGridCell cell = (UltraGridCell)list[ index ];

			if ( cell != null )
				((IKeyedSubObject)cell).OnRemovedFromCollection( this );

			list.RemoveAt( index );
		}

		#endregion InternalRemove

		#region InternalClear

		private void InternalClear()
		{
			ArrayList list = this.List;

			for ( int i = 0; i < list.Count; i++ )
			{
				UltraGridCell cell = (UltraGridCell)list[ i ];

				if ( cell != null )
					((IKeyedSubObject)cell).OnRemovedFromCollection( this );
			}

			list.Clear();
		}

		#endregion InternalClear

        // Removes cells in sync with the columns collection.
        private void SynchronizeWithColumnsColection()
        {
            // If the versions are the same, we don't have to do anything
            //
            if (row.BandInternal.ColumnsVersion == this.columnsCollectionVersion)
                return;

            UltraGridBand band = this.Row.BandInternal;

            ColumnsCollection columns = band.Columns;

            int numOfItemsInColumnsCollection = columns.Count;

            // If the columns collection is empty, just clear the cells
            // collection and update our version and return
            //
            if (numOfItemsInColumnsCollection == 0)
            {
                this.columnsCollectionVersion = band.ColumnsVersion;
                InternalClear();
                return;
            }

            ArrayList processedCellsList = this.List;
            int processedCellCount = processedCellsList.Count;

            // make sure our list is big enough to hold all the columns in the collection
            // None of the cells will be loaded at this point
            //
            if (processedCellCount < numOfItemsInColumnsCollection)
                processedCellsList.Capacity = numOfItemsInColumnsCollection;

            // loop through all the loaded cells and remove any cell
            // that no longer has a column in the collection
            //
            for (int i = 0; i < processedCellsList.Count; i++)
            {
                if ( processedCellsList[ i ] != null )
                {
                    int columnIndex = ((UltraGridCell)processedCellsList[i]).Column.Index;

                    // If the column no longer exists in the columns collection,
                    // then remove the cell.
                    //
                    if (columnIndex < 0)
                    {
                        this.InternalRemove(i);
                        i--;
                    }
                    // If the column that this row contains has a smaller index
                    // then the column at this position, then reset the column index
                    // of the cell and remove the cell at the previous position.
                    //
                    // the while condition in the for loop should protect out
                    // of bounds array access at this point
                    //
                    else if ( columnIndex < i )
                    {
                        this.InternalRemove(i - 1);
                        i -= 2;
                    }
                    // If the column that this row contains has a greater index
                    // than the current one we're looking at, then insert a
                    // null to denote that this position doesn't have a column
                    // associated with it
                    //
                    else if ( columnIndex > i )
                    {
                        processedCellsList.Insert(i, null);
                    }
                }
            }

            // If we have extra columns because we mistakenly allocated cells for hidden
            // columns here.
            //
            if ( numOfItemsInColumnsCollection < processedCellsList.Count )
            {
                processedCellsList.RemoveRange( numOfItemsInColumnsCollection, processedCellsList.Count - numOfItemsInColumnsCollection );
            }
            else
            // if we need to add more nulls, then loop through to (Count-1) of the column
            // collection
            //
            while ( numOfItemsInColumnsCollection > processedCellsList.Count )
                processedCellsList.Add( null );

            // update our version to reflect the current columns collection
            //
            this.columnsCollectionVersion = band.ColumnsVersion;
		}
		/// <summary>
		/// Returns maximum number of items this collection can have. Used by LoadTabStops method
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return row.Band.Columns.Count;
			}
		}

		/// <summary>
		/// Returns/Sets an array of all the IKeyedSubObject(s) in the collection.
		/// </summary>
		public override object[] All 
		{
			get
			{
				this.SynchronizeWithColumnsColection();

				object[] cells = new object[ this.Count ];
				for ( int i = 0; i < this.Count; i++ )
					cells[ i ] = this.GetItem( i );

				return cells;
			}
			set
			{
				throw new NotSupportedException();
			}
		}



		/// <summary>
		/// See <see cref="Shared.SubObjectsCollectionBase.OnSubObjectPropChanged"/>.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// When a property of a particular cell is changed, the row's cells collection
			// is notified of the cell's change as opposed to the fact that the cell
			// collection itself was changed.
            PropChangeInfo newPropChange = new PropChangeInfo(this, PropertyIds.Cell, propChange);
            this.NotifyPropChange(newPropChange);

            if (row != null)
                row.NotifyPropChange(PropertyIds.Cells, newPropChange);
        }

        /// <summary>
        /// Returns a CellEnumerator for iterating over the cell collection 
        /// </summary>
        /// <returns></returns>
        public CellEnumerator GetEnumerator()
        {
            this.SynchronizeWithColumnsColection();
            return new CellEnumerator(this);
        }

        /// <summary>
		/// Returns the number of items in the collection. Calling this proeprty triggers
		/// synchronizing the cells collection with the columns collection.
		/// </summary>
		public override int Count
		{
			get
			{
				this.SynchronizeWithColumnsColection();
				return base.Count;
			}
		}

		#region GetCellIfAllocated
		/// <summary>
		/// Returns a cell if one was already created for for the column.
		/// </summary>
		internal UltraGridCell GetCellIfAllocated( UltraGridColumn column )
		{
			this.SynchronizeWithColumnsColection();

			int columnIndex = column.Index;
			if ( columnIndex < 0 )
				return null;

			return (UltraGridCell)List[ columnIndex ];
		} 
		#endregion GetCellIfAllocated

		#region OnDispose
		/// <summary>
		/// Called when this object is disposed of. Raises the Disposed event.
		/// </summary>
		protected override void OnDispose()
		{
            ArrayList list = this.List;
            for (int i = 0; i < list.Count; i++)
            {
                UltraGridCell cell = list[i] as UltraGridCell;

                if ( cell != null )
                    cell.Dispose();
            }

            this.List.Clear();

            // The cell may have been removed from the selected cell collection so the selected
            // property will change from true to false. Because of this, we need to bump the
            // version of this collection so no one tries to use the old collection version.
            //
            this.columnsCollectionVersion = this.columnsCollectionVersion - 1;
		}
		#endregion // OnDispose
        
        // When a dataset is refilled with data, we need to unselect the cells
        // because the cell col no longer points to a valid column.
        //
        internal void RemoveCellsFromSelected( SelectedCellsCollection selectedCells )
        {
            if ( selectedCells != null && selectedCells.Count > 0 )
            {
                // loop through all the loaded cells and remove any cell from the selected cells collection
                //
                for (int i = 0; i < this.List.Count; i++)
                {
                    UltraGridCell cell = this.List[i] as UltraGridCell;

                    if ( cell != null )
						selectedCells.Remove( cell );
                }
            }
        }

		#region CopyTo
		/// <summary>
		/// Copies the collection's elements to the specified array.
		/// </summary>
		/// <remarks>
		/// <p class="body">The CopyTo method inherited from CollectionBase does not apply to this collection
		/// because cells are not created until loaded. Therefore we need this method in order to copy all of the
		/// items from the collection into an array.</p>
		/// </remarks>
		/// <param name="array">An array of IKeyedSubObjects</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public override void CopyTo( IKeyedSubObject[] array, int index) 
		{
			int offset = 0;
			for (int i = 0; i < Count; i++)
			{
				array[index + offset] = this[i];
				offset++;
			}
		}
		#endregion CopyTo
		#region DeallocateCellsHelper
		/// <summary>
		/// Internal Method that deletes all of the cells along a node that aren't required to be saved
		/// </summary>
		/// <param name="activeCell">The active cell, which is never deallocated</param>
		/// <param name="retainUnboundCellData">True to keep cells that hold unbound data</param>
		/// <returns>True if all the cells were deallocated</returns>
		internal bool DeallocateCellsHelper( UltraGridCell activeCell, bool retainUnboundCellData )
		{
			bool allCellsDeallocated = true;

            ArrayList list = this.List;
            int count = list.Count;
            for ( int i = 0; i < count; i++ )
            {
                UltraGridCell tmp = list[ i ] as UltraGridCell;

                // if no cell for this column was found, just continue
                if ( tmp == null )
                    continue;

                if ( !tmp.Selected && 
                    tmp != activeCell )
                {
                    if ( retainUnboundCellData == false ||
                        tmp.HasUnboundData == false ||
                        tmp.Column.IsBound == true )
                    {
                        list[ i ] = null;
                        tmp.Dispose();
                        continue;
                    }
                }

                tmp.ClearSettings( retainUnboundCellData );
                allCellsDeallocated = false;
            }

			return allCellsDeallocated;
		} 
		#endregion DeallocateCellsHelper
	}

    /// <summary>
    /// Iterator for the cells collection
    /// </summary>
    public class CellEnumerator : System.Collections.IEnumerator
    {
        private System.Collections.IEnumerator enumerator;

        /// <summary>
        /// Constructs a CellEnumerator from a CellsCollection
        /// </summary>
        /// <param name="cells"></param>
        public CellEnumerator(CellsCollection cells)
        {
            enumerator = ((IEnumerable)cells).GetEnumerator();
        }

        /// <summary>
        /// Constructs a CellEnumerator from a SelectedCellsCollection,
        /// </summary>
        /// <param name="cells"></param>
        public CellEnumerator(SelectedCellsCollection cells)
        {
            enumerator = ((IEnumerable)cells).GetEnumerator();
        }

        #region IEnumerator Members

        /// <summary>
        /// Required implementation of IEnumerator interface
        /// </summary>
        void System.Collections.IEnumerator.Reset()
        {
            enumerator.Reset();
        }

        /// <summary>
        /// Required implementation of IEnumerator interface
        /// </summary>
        bool System.Collections.IEnumerator.MoveNext()
        {
            return enumerator.MoveNext();
        }

        /// <summary>
        /// Required implementation of IEnumerator interface
        /// </summary>
        object System.Collections.IEnumerator.Current
        {
            get { return enumerator.Current; }
        }

        /// <summary>
        /// Provides typed access to the CellsCollection IEnumerator implementation.
        /// </summary>
        public UltraGridCell Current
        {
            get { return (UltraGridCell)enumerator.Current; }
        }

        /// <summary>
        /// Advances the enumerator to the next cell.
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            return ((IEnumerator)this).MoveNext();
        } 

        #endregion
    }
}
