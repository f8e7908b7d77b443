using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{

	#region RowsCollection Classes


    /// <summary>
    /// A collection of <see cref="UltraGridRow"/> objects.
    /// </summary>
    public partial class RowsCollection : SubObjectsCollectionBase, IComparer, IEnumerable<UltraGridRow>
	{
		private void EnsureSortOrder()
		{
			// Set the flag before the longest part of the logic is executed and
			// reset it in the finally block.
			//
			bool wasInEnsureSortOrder = this.inEnsureSortOrder;
			this.inEnsureSortOrder = true;

			try
			{
				// return if we have already verified the sort order during this
				// layout verification cycle
				if ( this.Band.Layout.GrandVerifyVersion == this.verifiedGrandVersion_EnsureSortOrder )
					return;

				SortedColumnsCollection sortedColumns = this.Band.InternalSortedColumns;

				if ( null != sortedColumns && sortedColumns.inProcessingNewSortedColumns || this.InSyncRows )
					return;

				this.verifiedGrandVersion_EnsureSortOrder = this.Band.Layout.GrandVerifyVersion;

				// make sure this band has sorted columns
				//
				if ( null == sortedColumns )
					return;

				if ( this.sortVersion == sortedColumns.SortVersion || sortedColumns.Count < 1 || null != this.GroupByColumn )
					return;

				if ( base.Disposed )
					return;

				// Make sure the first row belongs to this collection so we don't
				// sort rows that belong to a different collection.
				if ( this.SparseArray.Count > 0 && null != this.SparseArray[0] && this != ((UltraGridRow)this.SparseArray[0]).ParentCollection )
					return;

				this.sortVersion = this.band.SortedColumns.SortVersion;

				// Clear the merged cell cache
				this.ClearMergedCellCache();

				HeaderClickAction headerClickActionResolved = this.band.GetHeaderClickActionResolved( false );

				if ( HeaderClickAction.ExternalSortSingle == headerClickActionResolved || 
					 HeaderClickAction.ExternalSortMulti == headerClickActionResolved )
				{
					// When sorting is external, the rows of a group by row won't be sorted,
					// so sort them here by their list index.
					//
					if ( null != this.parentRow && this.parentRow.IsGroupByRow )
					{
						this.SparseArray.Sort( new ListIndexComparer() );

						this.MoveFixedRowsToProperLocation( );

						this.MaintainScrollPositionHelper( );
					}

					return;
				}

				if ( this.SparseArray.Count > 1 )
				{
					UltraGridRow [] rows = this.SparseArray.ToArray( true );
					if ( null != rows[0] && rows[0].IsGroupByRow )
						return;

                    // Use the merge sort as it's much faster when there are 
                    // large number of rows.
                    //
                    Infragistics.Win.Utilities.SortMergeGeneric<UltraGridRow>( rows, new RowsSortComparer( this ) );

					this.SparseArray.Clear();

					this.SparseArray.AddRange( rows );
				
					// reset the has moved rows property
					//
					this.hasMovedRows = false;

					this.MoveFixedRowsToProperLocation( );
				
					this.MaintainScrollPositionHelper( );

					this.NotifyCalcManager_RowsCollectionSorted( );
				}
			}
			finally
			{
				this.inEnsureSortOrder = wasInEnsureSortOrder;
			}
		}

		int System.Collections.IComparer.Compare(object x, object y)
		{
			int result = 0;
			
			if (x == null)
			{
				if ( null == y)
				{
					return 0;
				}

				if ( this.band.HasSortedColumns && ( SortIndicator.Descending == this.band.SortedColumns[0].SortIndicator ) )
					return 1;

				return -1;
			}

			if (y == null)
			{
				if ( this.band.HasSortedColumns && ( SortIndicator.Descending == this.band.SortedColumns[0].SortIndicator ) )
					return -1;

				return 1;
			}
			
			UltraGridRow row1 = x as UltraGridRow;
			UltraGridRow row2 = y as UltraGridRow;

			if ( row1 == row2 )
				return 0;

			// always keep the add row at the top or the bottom
			//
			if ( null != this.CurrentAddRow && ( row1 == this.CurrentAddRow || row2 == this.CurrentAddRow ) )
			{
				TemplateAddRowLocation templateRowLocation = this.TemplateRowLocationDefault;
				
				if ( TemplateAddRowLocation.Top == templateRowLocation )
				{
					if ( this.CurrentAddRow != row1 )
						return 1;
			
					return -1;
				} 
				else if ( TemplateAddRowLocation.Bottom == templateRowLocation)
				{
					if ( this.CurrentAddRow != row1 )
						return -1;
			
					return 1;
				}
			}

			for (int i = 0; i < this.band.SortedColumns.Count; i++)
			{
				UltraGridColumn col = this.band.SortedColumns[i];
				
				if ( col.Index < 0 )
					continue;
				
				System.Collections.IComparer sortComparer = col.SortComparer;

				UltraGridCell cell1 = null, cell2 = null;
				object val1 = null, val2 = null;

				if ( null != sortComparer )
				{
					cell1 = row1.Cells[ col ];
					cell2 = row2.Cells[ col ];
					result = sortComparer.Compare( cell1, cell2 );
				}
				else
				{
						if ( col.IsBound )
						{
							val1 = row1.GetCellValue( col );
							val2 = row2.GetCellValue( col );
						}
						else
						{
							val1 = row1.Cells[ col ].Value;
							val2 = row2.Cells[ col ].Value;
						}

						// If an editor doesn't compare by value, the cell texts are
						// compared instead of the values.
						//
						EmbeddableEditorBase editor1 = col.GetEditor( row1 );
						EmbeddableEditorBase editor2 = col.GetEditor( row2 );

						bool standardComparison = true;
						if ( editor1 == editor2 )
						{
							if ( null != editor1 && 
								!editor1.ComparesByValue( col.EditorOwnerInfo, row1 ) )
								standardComparison = false;
						}
						else
						{
							if ( null != editor1 && !editor1.ComparesByValue( col.EditorOwnerInfo, row1 ) )
								standardComparison = false;
							else if ( null != editor2 && !editor2.ComparesByValue( col.EditorOwnerInfo, row2 ) )
								standardComparison = false;
						}

						// If they don't compare by value, then compare by cell text instead of value
						if ( !standardComparison )
						{
							val1 = row1.GetCellText( col );
							val2 = row2.GetCellText( col );
						}

						result = RowsSortComparer.DefaultCompare(val1, val2, col);
					}

				if (0 != result)
				{
					SortIndicator sortIndicator = this.band.SortedColumns[i].SortIndicator;
					
					if ( SortIndicator.Descending == sortIndicator )
						result = result * -1;

					return result;
				}
			}

			if (result == 0)
			{
				// If the rows are different objects, fall back to comparing their list indexes.
				//
				if ( null != row1 && null != row2 && row1 != row2 )
				{
					if (row1.ListIndex >= row2.ListIndex ) 
						result = 1;
					else 
						result = -1;
				}
			}

			return result;
		}

		/// <summary>
		/// Recreates the GroupByRowRows collection from rows starting from passed in start index.
		/// </summary>
		private void CreateGroupByRowRows( UltraGridRow [] rows, ref int startIndex, bool rowsAlreadySorted )
		{
			// clear the sparse array
			//
			this.SparseArray.Clear();

			UltraGridGroupByRow parentGroupByRow = this.ParentRow as UltraGridGroupByRow;

			while ( startIndex < rows.Length )
			{
				UltraGridRow row = rows[startIndex];

				if ( null != parentGroupByRow && this.SparseArray.Count > 0 && 
					!parentGroupByRow.DoesRowMatchGroup( row, true ) )
					break;

				this.SparseArray.Add( row );
				row.InitRowsCollection( this );
				startIndex++;
			}

			this.rowsDirty = false;

			if ( rowsAlreadySorted )
				this.sortVersion = this.band.SortedColumns.SortVersion;
		}

		/// <summary>
		/// Recreates the group by rows from rows starting from passed in start index.
		/// </summary>
		private void CreateGroupByRowsHelper( UltraGridRow[] rows, ref int startIndex, bool rowsAlreadySorted)
		{
			UltraGridColumn groupByColumn = this.GroupByColumn;

			ScrollCountManagerSparseArray sparseArray = this.SparseArray;
			
			// clear the sparse array
			//
			sparseArray.Clear();

			// reset the hasMovedRows flag
			//
			this.hasMovedRows = false;

			UltraGridGroupByRow parentGroupByRow = this.ParentRow as UltraGridGroupByRow;

			UltraGridGroupByRow groupByRow = null;			

			while ( startIndex < rows.Length )
			{
				UltraGridRow row = rows[startIndex];

				// if we already have some and this one doesn't match we should break
				//
				if ( null != parentGroupByRow && sparseArray.Count > 0 && 
					!parentGroupByRow.DoesRowMatchGroup( row, true ) )
					break;

				if ( null == groupByRow || !groupByRow.DoesRowMatchGroup( row, false ) )
				{
					groupByRow = new UltraGridGroupByRow( this.band, this, groupByColumn, row );

					sparseArray.Add( groupByRow ) ;

					// Initialize the common group by value
					IGroupByEvaluator evaluator = groupByColumn.GroupByEvaluatorResolved;
					if ( null != evaluator )
					{
						groupByRow.InitializeCommonValue( evaluator.GetGroupByValue( groupByRow, row ) );
					}

					int localIndex = startIndex;
					
					UltraGridChildBand childBand = groupByRow.ChildBands[0];

					if ( childBand.IsGroupByChildBand )
						childBand.Rows.CreateGroupByRowsHelper( rows, ref startIndex, rowsAlreadySorted );
					else
						childBand.Rows.CreateGroupByRowRows( rows, ref startIndex, rowsAlreadySorted );

					// make sure we get at least one more			
					if ( startIndex <= localIndex )
						startIndex = 1 + localIndex;

					groupByRow.FireInitializeRow();
				}
			}
			
			// now sort the GroupByRows
			//
			if ( null != groupByColumn.GroupByComparer )
			{
				sparseArray.Sort( groupByColumn.GroupByComparer );

				if ( SortIndicator.Ascending != groupByColumn.SortIndicator )
					sparseArray.Reverse();
			}

			this.rowsDirty = false;

			this.verifiedGroupByHierarchyVersion = groupByColumn.GroupByHierarchyVersion;
			this.verifiedGroupByHierarchyBandsVersion = band.GroupByHierarchyVersion;

			this.verifiedGroupBySortDirectionAscending = SortIndicator.Ascending == groupByColumn.SortIndicator;			
		}

		internal void EnsureAddRowPositionedCorrectly( )
		{
			if ( null != this.currentAddRow )
			{
				TemplateAddRowLocation templateRowLocation = this.TemplateRowLocationDefault;

				if ( TemplateAddRowLocation.None != templateRowLocation )
				{
					int desiredIndex = TemplateAddRowLocation.Top == templateRowLocation 
						? 0 : this.SparseArray.Count - 1;
				
					int currentIndex = this.SparseArray.IndexOf( this.currentAddRow );

					if ( currentIndex >= 0 && desiredIndex >= 0 &&
						 currentIndex != desiredIndex )
					{
						this.SparseArray.RemoveAt( currentIndex );
						this.SparseArray.Insert( desiredIndex, this.currentAddRow );
					}
				}
			}
		}

        private void InitNonGroupByRows( )
        {
            this.InitNonGroupByRows( null );
        }

        private void InitNonGroupByRows( IList fireInitializeRowOnTheseRows )
		{
			// prevent re-entrancy
			if ( this.inInitNonGroupByRows )
				return;

			this.inInitNonGroupByRows = true;

			try
			{
                if ( this.ParentRow is UltraGridGroupByRow )
                    return;

                // Clear the merged cell cache
				this.ClearMergedCellCache();

				// Call InitRowsCollection on each row first
				//
				RowsSparseArray rows = this.UnSortedActualRows;

				foreach ( UltraGridRow row in rows.NonNullItems )
					row.InitRowsCollection( this );

				this.SparseArray.Clear();

				bool hasSortedColumns = this.band.HasSortedColumns;

				if ( hasSortedColumns )
				{
					HeaderClickAction headerClickActionResolved = this.band.GetHeaderClickActionResolved( false );

					if ( HeaderClickAction.ExternalSortSingle == headerClickActionResolved ||
						 HeaderClickAction.ExternalSortMulti == headerClickActionResolved )
					{
						hasSortedColumns = false;
					}
				}

				// If the columns aren't sorted, then just add all the rows
				// to the sparse array in the order they are in the data source.
				if ( ! hasSortedColumns )
				{
					this.SparseArray.AddRange( rows );

					this.verifiedSpecialRowsCacheVersion--;

					// Ensure that the add row is positioned correctly in its collection
					//
					this.EnsureAddRowPositionedCorrectly( );

					if ( null != fireInitializeRowOnTheseRows )
						RowsCollection.FireInitializeRow( fireInitializeRowOnTheseRows );
				}
				else
				{
                    UltraGridRow[] newRows = rows.ToArray( true, false, object.ReferenceEquals( rows, fireInitializeRowOnTheseRows ) );

                    if ( null != fireInitializeRowOnTheseRows )
                    {
                        this.SparseArray.AddRange( newRows );
                        RowsCollection.FireInitializeRow( fireInitializeRowOnTheseRows );
                    }

                    Infragistics.Win.Utilities.SortMerge( newRows, new RowsSortComparer( this ) );

					this.SparseArray.Clear();

                    this.SparseArray.AddRange( newRows );
				}

				this.MaintainScrollPositionHelper( );

				this.sortVersion = this.band.SortedColumns.SortVersion;

				this.verifiedGroupByHierarchyBandsVersion = this.band.GroupByHierarchyVersion;
			}
			finally
			{
				this.inInitNonGroupByRows = false;

				this.NotifyCalcManager_RowsCollectionResynced( );
			}
		}

        private void InitGroupByRows()
        {
            // prevent re-entrancy
            if ( this.inInitGroupByRows )
                return;

            // if this isn't a top level rows collection
            // call the top level's init method instead
            //
            if ( !this.IsTopLevel )
            {
                this.TopLevelRowsCollection.InitGroupByRows();
                return;
            }

            this.inInitGroupByRows = true;

            try
            {
                this.BumpVerifyVersion();
                this.rowsDirty = false;

                this.ClearMergedCellCache();

                UltraGridRow[] rows = this.UnSortedActualRows.ToArray( true, false );

                // sort all the un sorted rows by all columns so we can 
                // easily split them into collections
                //
                RowsSortComparer comparer = new RowsSortComparer( this, true );

                Infragistics.Win.Utilities.SortMerge( rows, comparer );

                // If an uncommitted add row is active, cancel that row.
                //
                UltraGridRow lastActiveRow = this.Layout.ActiveRow;
                if ( null != lastActiveRow && lastActiveRow.IsUnModifiedAddRowFromTemplate )
                {
                    lastActiveRow.CancelEdit( );
                    lastActiveRow = this.Layout.ActiveRow;
                }

                // Fill in the group by rows with the rows
                //
                int firstRowIndex = 0;
                this.CreateGroupByRowsHelper( rows, ref firstRowIndex, !comparer.groupByEvaluatorExUsed );

                // Reset the first row of the row scroll regions so it doesn't refer to
                // stale rows.
                //
                if ( null == this.ParentRow || this.ParentRow.Expanded )
                {
                    this.Layout.RowScrollRegions.ResetFirstRowIfDescendantOf( this );
                    this.Layout.RowScrollRegions.DirtyAllVisibleRows( false );
                }

                UltraGridRow firstRow = null;

                if ( this.Count > 0 )
                {
                    if ( null == this.parentRow )
                    {
                        firstRow = this[0];
                    }
                    else if ( null != lastActiveRow && lastActiveRow.IsDescendantOf( this.parentRow ) )
                    {
                        // Need to make sure the parent row is expanded
                        if ( null == this.parentRow || ( this.parentRow.Expanded && this.parentRow.AllAncestorsExpanded ) )
                            firstRow = this[0];
                    }
                }

                UltraGrid grid = this.Layout.Grid as UltraGrid;

                if ( null != firstRow && this.Layout.IsDisplayLayout )
                {
                    this.Layout.Grid.ActiveRow = firstRow;

                    if ( null != grid &&
                        null != grid.ActiveRow &&
                        SelectType.None != this.Band.SelectTypeGroupByRowResolved &&
                        !grid.Selected.Rows.Contains( grid.ActiveRow ) )
                    {
                        bool oldDontUpdateWhenSelecting = this.Layout.DontUpdateWhenSelecting;

                        this.Layout.DontUpdateWhenSelecting = true;

                        try
                        {
                            grid.InternalSelectItem( grid.ActiveRow, true, true );

                            // also set the pivot item
                            grid.SetPivotItem( grid.ActiveRow, false );
                        }
                        finally
                        {
                            this.Layout.DontUpdateWhenSelecting = oldDontUpdateWhenSelecting;
                        }
                    }
                }
                else if ( null != grid )
                    grid.VerifyActiveRowValid();
            }
            finally
            {
                // reset the flag for preventing re-entrancy
                //
                this.inInitGroupByRows = false;

                this.NotifyCalcManager_RowsCollectionResynced();
            }
        }

		internal void InitRows()
		{
			this.SyncRows();
		}

		internal void SyncRows_Add( UltraGridRow row )
		{
			this.SyncRows_Add( row, -1 );
		}
		
		internal void SyncRows_Add( UltraGridRow row, int desiredIndex )
        {
			if ( ! this.IsGroupByRows )
			{
				if ( desiredIndex >= 0 && desiredIndex < this.SparseArray.Count )
					this.SparseArray.Insert( desiredIndex, row );
				else if ( row == this.CurrentAddRow && TemplateAddRowLocation.Top == this.TemplateRowLocationDefault )
					this.SparseArray.Insert( 0, row );
				else
					this.SparseArray.Add( row );

				// No point in calling InitRowsCollection if the parent collection is the same.
				//
				if ( row.ParentCollection != this )
					row.InitRowsCollection( this );
				
				this.NotifyCalcManager_RowAdded( row );
				return;
			}

			// Find the group by row we should pass this on to
			//
			UltraGridGroupByRow groupByRow = null;

			foreach ( UltraGridGroupByRow grpRow in this.SparseArray )
			{
				if ( grpRow.DoesRowMatchGroup( row ) )
				{
					groupByRow = grpRow;
					break;
				}
			}

			// If there is a matching group by row, pass it down to that group by row's rows
			//
			if ( null != groupByRow )
				groupByRow.Rows.SyncRows_Add( row );
			else
			{
				UltraGridColumn groupByColumn = this.GroupByColumn;

				UltraGridGroupByRow potentialGroupByRow = new UltraGridGroupByRow( this.Band, this, groupByColumn, row );
				
				IGroupByEvaluator evaluator = groupByColumn.GroupByEvaluatorResolved;
				if ( null != evaluator )
				{
					potentialGroupByRow.InitializeCommonValue( evaluator.GetGroupByValue( potentialGroupByRow, row ) );
				}

				// Figure out the correct sort position for the group by row.
				//
				int desiredLocation = this.GetGroupByRowInsertLocation( potentialGroupByRow );				
				if ( desiredLocation >= 0 )
					this.SparseArray.Insert( desiredLocation, potentialGroupByRow );
				else
					this.SparseArray.Add( potentialGroupByRow );

				potentialGroupByRow.InitRowsCollection( this );

				potentialGroupByRow.Rows.SyncRows_Add( row );

				this.verifiedGroupByHierarchyVersion = groupByColumn.GroupByHierarchyVersion;

				this.NotifyCalcManager_RowAdded( potentialGroupByRow );

				try
				{
					potentialGroupByRow.FireInitializeRow( );
				}
				catch ( Exception )
				{
				}
			}
        }

		private void SyncRows_RemoveHelper( )
		{
			// If there are no child rows or group by rows left, then we should remove
			// the parent group by row because the group gets deleted
			//
			UltraGridGroupByRow parentGroupByRow = this.ParentRow as UltraGridGroupByRow;
			if ( null != parentGroupByRow &&  0 == parentGroupByRow.Rows.Count )
			{
				// Notify calc manager of the removed row.
				//
				if ( null != parentGroupByRow.ParentCollection )
					parentGroupByRow.ParentCollection.NotifyCalcManager_RowDeleted( parentGroupByRow );

				parentGroupByRow.ParentCollection.SparseArray.Remove( parentGroupByRow );
				parentGroupByRow.deleted = true;

				parentGroupByRow.ParentCollection.SyncRows_RemoveHelper( );
			}
		}


		internal void SyncRows_Remove( UltraGridRow row )
		{
			this.SyncRows_Remove( row, true );
		}


		internal void EnsureProperFirstRowInRowScrollRegions( UltraGridRow rowBeingDeleted )
		{
			RowScrollRegionsCollection scrollRegions = null != this.Layout ? this.Layout.RowScrollRegions : null;
			
			if ( null != scrollRegions )
			{
				for ( int i = 0; i < scrollRegions.Count; i++ )
				{
					RowScrollRegion scrollRegion = scrollRegions[ i ];

					bool origDontSync = this.dontSyncRows;
					this.dontSyncRows = true;

					try
					{
						scrollRegion.AdjustFirstRow( rowBeingDeleted );
					}
					finally
					{
						this.dontSyncRows = origDontSync;
					}
				}
			}

		}


        internal void SyncRows_Remove( UltraGridRow row, bool setDeletedFlag )
		{
			// Make sure the first row property of the scroll regions don't point
			// to the deleted objects.
			//
			this.EnsureProperFirstRowInRowScrollRegions( row );

			// Notify the calculation manager of a deleted row
			if ( row.ParentCollection != null )
				row.ParentCollection.NotifyCalcManager_RowDeleted( row );

			row.ParentCollection.SparseArray.Remove( row );

			// set this flag if we are actually deleting this row
			// vs. just moving it around
			//
			if ( setDeletedFlag )
				row.deleted = true;

			row.ParentCollection.SyncRows_RemoveHelper();

			// make sure it isnt in the selected rows collection
			//
			if ( setDeletedFlag == true )
				this.EnsureNotInSelectedRowsCollection( row );
		}


		internal void EnsureCorrectSortPosition( UltraGridRow row )
		{					
			if ( null == row )
				return;

			if ( row is UltraGridGroupByRow )
				return;

			if ( !this.Contains( row ) )
				return;

			this.EnsureNotDirty();

			// if there are no sorted columns then just return
			//
			if ( !this.Band.HasSortedColumns )
				return;

			System.Collections.IList sa = this.SparseArray;

			// if this row isnt in the collection then return
			//
			int index = sa.IndexOf( row );
			
			if ( index < 0 )
				return;

			this.MoveRowToCorrectSortOrder( row );
		}


		private int GetGroupByRowInsertLocation( UltraGridGroupByRow groupByRow )
		{
			UltraGridColumn column = this.GroupByColumn;

			if ( null == column || this != groupByRow.ParentCollection || 
				!this.IsGroupByRows )
				return -1;

			IList sparseArray = this.SparseArray;

			// Use binary search.
			//
			UltraGridColumn groupByColumn = this.GroupByColumn;
			bool isSortedAscending = SortIndicator.Ascending == groupByColumn.SortIndicator;
			IComparer groupByComparer = groupByColumn.GroupByComparer;
			IComparer sortedColumnComparer = groupByColumn.SortComparer;

			int insertLocation = 0;
			int searchStartIndex = 0, searchEndIndex = sparseArray.Count - 1;
			int currentGroupByRowLocation = sparseArray.IndexOf( groupByRow );

			while ( searchStartIndex <= searchEndIndex )
			{
				int index = ( searchStartIndex + searchEndIndex ) / 2;
				UltraGridGroupByRow rowAtIndex = (UltraGridGroupByRow)sparseArray[index];
				if ( rowAtIndex == groupByRow )
				{
					// If the item got found and it's the last item in the search range, then break so that search index
					// will become the last item.
					//
					if ( searchStartIndex == searchEndIndex )
						break;

					// If the group by row is already present at this index, just skip it since we don't want to compare
					// it against itself.
					//
					rowAtIndex = (UltraGridGroupByRow)sparseArray[++index];
				}

				int sortResult;
				if ( null != groupByComparer )
					sortResult = groupByComparer.Compare( groupByRow, rowAtIndex );
				else if ( null != sortedColumnComparer && groupByRow.Rows.Count > 0 && rowAtIndex.Rows.Count > 0 )
					sortResult = sortedColumnComparer.Compare( groupByRow.Rows[0].Cells[ groupByColumn ], rowAtIndex.Rows[0].Cells[ groupByColumn ] );
				else
					sortResult = RowsSortComparer.DefaultCompare( groupByRow.Value, rowAtIndex.Value, column );

				if ( !isSortedAscending )
					sortResult = -sortResult;

				// Check if the group by row is less than the row at index.
				//
				if ( sortResult < 0 )
				{
					searchEndIndex = index - 1;
				}
				else if ( sortResult > 0 )
				{
					searchStartIndex = index + 1;
				}
				else if ( currentGroupByRowLocation >= 0 && currentGroupByRowLocation < index )
				{
					searchEndIndex = index - 1;
				}
				else
				{
					searchStartIndex = index + 1;
				}
			}

			insertLocation = searchStartIndex;

			return insertLocation;
		}

		internal void EnsureCorrectSortPosition( UltraGridGroupByRow groupByRow )
		{
			int currentIndex = this.IndexOf( groupByRow );
			if ( currentIndex >= 0 )
			{
				int desiredLocation = this.GetGroupByRowInsertLocation( groupByRow );

				if ( desiredLocation != currentIndex && desiredLocation >= 0 )
				{
					this.SparseArray.RemoveAt( currentIndex );
					if ( currentIndex < desiredLocation )
						desiredLocation --;
					
					this.SparseArray.Insert( desiredLocation, groupByRow );
				}
			}
		}


		private void EnsureNotInSelectedRowsCollection( UltraGridRow row )
		{
			if ( null != row )
			{
				UltraGrid grid = this.Band.Layout.Grid as UltraGrid;

				if ( null == grid || !grid.HasSelectedBeenAllocated ||
					 grid.DisplayLayout != this.Band.Layout )
					return;

				if ( row.Selected )
				{
					int selectedRowIndex = grid.Selected.Rows.IndexOf( row );

					// Directly manipulate the Rows collection instead of passing the row objects
					// to the Grid's Remove method.
					//
					if ( selectedRowIndex >= 0 )
						grid.Selected.Rows.RemoveAt( selectedRowIndex );
				}

				// Remove the specified row's cells from Selected.Cells collection as well.
				//
				if ( grid.Selected.HasCells && row.HasCells )
					row.Cells.RemoveCellsFromSelected( grid.Selected.Cells );
			}
		}

		private void UnSelectRowsNotInCollection()
		{
			UltraGrid grid = this.Band.Layout.Grid as UltraGrid;

			if ( null == grid || !grid.HasSelectedBeenAllocated ||
				grid.DisplayLayout != this.Band.Layout )
				return;

			Selected selected = grid.Selected;

			if ( selected.HasRows )
			{
				SelectedRowsCollection rows = selected.Rows;

				// Note - i must be an int since we're going backwards through the list
				// and i will go to -1.
				for (int i = rows.Count - 1; i >= 0; i--)
				{
					UltraGridRow row = rows[i];

					if ( null != row && !row.IsStillValid )
						rows.Remove( row );
				}
			}

			if ( selected.HasCells )
			{
				SelectedCellsCollection cells = selected.Cells;

				// Note - i must be an int since we're going backwards through the list
				// and i will go to -1.
				for (int i = cells.Count - 1; i >= 0; i--)
				{
					UltraGridCell cell = cells[i];
					
					UltraGridRow row = null != cell ? cell.Row : null;
				
					if ( null != row && !row.IsStillValid )
						cells.Remove( cell );
				}
			}
		}
     
		internal static object GetObjectForRowComparisionFromRow( UltraGridRow row )
		{
			return null != row.listObject_ForComparison ? 
				row.listObject_ForComparison :
				RowsCollection.GetObjectForRowComparision( row.InternalCachedListObject );
		}

		internal static object GetObjectForRowComparision( object listObject )
		{
			if ( listObject is DataRowView )
				return ((DataRowView)listObject).Row;

			return listObject;
		}

		internal void AdjustScrollRegionFirstRow( Hashtable hash )
		{
			RowScrollRegionsCollection rscs = this.Band.Layout.RowScrollRegions;

			for ( int i = 0; i < rscs.Count; i++ )
			{
				RowScrollRegion rowScrollRegion = rscs[i];

				UltraGridRow firstRow = rowScrollRegion.InternalFirstRow;
				UltraGridRow newFirstRow = null;

				if ( null != firstRow && ( this.Band == firstRow.Band || firstRow.Band.IsDescendantOfBand( this.Band ) ) )
				{
					// Get the parent of the desired band.
					//
					for ( ; null != firstRow && this.Band != firstRow.Band &&
						null != firstRow.ParentCollection && null != firstRow.ParentCollection.parentRow; 
						firstRow = firstRow.ParentCollection.parentRow );

					if ( null != firstRow )
					{
						object firstRowList = firstRow.InternalCachedListObject;
						object firstRowObject = RowsCollection.GetObjectForRowComparision( firstRowList );

						if ( null != firstRowObject )
						{
							if ( null != hash )
							{
								RowsCollection.ListObjectHolder holder = null;

								// Only look up the holder when the list object is available.
								if (firstRowList != null && firstRowObject != null)
									holder = (RowsCollection.ListObjectHolder)hash[new RowsCollection.ListObjectHolder(firstRowList, firstRowObject, -1)]; 

								if ( null != holder && holder.listIndex >= 0 && holder.listIndex < this.unsortedActualRows.Count )
									newFirstRow = (UltraGridRow)this.unsortedActualRows[holder.listIndex];
							}
							else 
							{
								foreach ( UltraGridRow tmp in this.UnSortedActualRows )
								{
									object tmpObject = RowsCollection.GetObjectForRowComparision( tmp.InternalCachedListObject );
									if ( tmpObject == firstRowObject )
									{
										newFirstRow = tmp;
										break;
									}
								}
							}
						}

						if ( null == newFirstRow && null != this.unsortedActualRows && this.unsortedActualRows.Count > 0 )
						{
							newFirstRow = (UltraGridRow)this.unsortedActualRows[0];
						}
					}
				}
				// Save the new first row if we found it
				//
                if ( null != newFirstRow )
				{
					rowScrollRegion.InternalFirstRow = newFirstRow;
				}
			}
		}

		internal static void FireInitializeRow( IList rows )
		{			
			IEnumerable items = rows is SparseArray ? ((SparseArray)rows).NonNullItems : rows;

			foreach ( UltraGridRow row in items )
			{
				if ( null != row )
					row.FireInitializeRow( );
			}
		}

        private void SyncRowsHelper_AddRowHelper( UltraGridRow addedRow )
		{				
			// set the band's new added row property so the band will keep
			// track
			//
			this.Band.addedRow = addedRow;

			if ( null != addedRow )
			{
				// initialize the added row's flags				
				this.Band.addedRow.InternalSetIsAddRow( true );

				// make sure the temporary active row is set					
				//
				if ( null == this.parentRow || this.parentRow.AreAllAncestorsCurrentRows )
				{
					UltraGrid grid = this.Layout.Grid as UltraGrid;
					if ( null != grid )
						grid.TempActiveRow = this.Band.addedRow;
				}
			}
		}
    }
	#endregion RowsCollection Classes
}
