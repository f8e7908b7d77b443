#region Using directives

using System;
using System.Collections;
using Infragistics.Shared;
using System.Collections.Generic;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

#endregion // Using directives
	
namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
	/// A collection of rows.
	/// </summary>
	/// <remarks>
	/// <para class="body">Objects of this class present the UI for a collection of data rows. Instances of this class are referenced within elements of class <b>UltraGridRow</b> to form the multi-level hierarchy. You don't create or destroy instances of this class in code; one is created for each band that the <b>UltraGrid</b> displays. Instances of this object are created for each band that has rows, so that the rows of one band will be bound to different <b>RowsCollection</b> objects. </para>
	/// </remarks>
	public partial class RowsCollection : SubObjectsCollectionBase, System.Collections.IComparer, IEnumerable<UltraGridRow> 
	{
        /// <summary>
        /// Synchronizes the rows of this collection with the items of the specified bound list.
        /// Returns false if the rows were already in sync with the list.
        /// </summary>
        /// <param name="boundList"></param>
        /// <returns></returns>
        internal bool SyncRowsHelper( System.Collections.IList boundList )
        {
            RowsSparseArray originalCopy = this.UnSortedActualRows;

            // if the lists are identical then exit
            if ( originalCopy.Count == boundList.Count )
            {
                bool identical = true;

                for ( int i = 0; i < originalCopy.Count; i++ )
                {
                    UltraGridRow row = (UltraGridRow) originalCopy[ i ];
                    if ( row != null )
                    {
                        object cachedItem = RowsCollection.GetObjectForRowComparisionFromRow( row );
                        object boundItem = RowsCollection.GetObjectForRowComparision( boundList[ i ] );

                        if ( cachedItem == null || boundItem == null || cachedItem != boundItem )
                        {
                            identical = false;
                            break;
                        }
                    }

                }

                if ( identical )
                {
                    bool mergeCellsNotified = false;

                    if ( ! this.Band.HasSortedColumns )
                    {
                        Infragistics.Shared.SparseArray originalSparseArray = this.SparseArray;
                        identical = null != originalSparseArray && originalSparseArray.Count == originalCopy.Count;

                        if ( identical )
                        {
                            int count = originalSparseArray.Count;

                            for ( int i = 0; identical && i < count; i++ )
                                identical = originalSparseArray[i] == originalCopy[i];
                        }

                        // Cached items in sparse array is not same as the data list. Therefore
                        // re-init the sparse array to make sure cached items are refreshed.
                        // 
                        if ( !identical )
                        {
                            this.InitNonGroupByRows();                            
                            mergeCellsNotified = true;
                        }
                    }

                    if ( this.fireInitializeRowsOnAllRow )
                        RowsCollection.FireInitializeRow( originalCopy );
                    if ( ! mergeCellsNotified )
                        this.NotifyCalcManager_RowsCollectionResynced();
                    return false;
                }
            }

            hasMovedRows = false;

            ClearMergedCellCache( );

            UltraGridRow tmpAddRow = null;

            bool virtualModeResolved = this.VirtualModeResolved;

            // if the count is 0, just deallocate everything
            if ( 0 == boundList.Count || 0 == originalCopy.Count )
            {
                if ( 0 == boundList.Count )
                {
                    DisposeRows( originalCopy );
                    originalCopy.Clear();
                }
                else // there were no previous rows
                {
                    int origCnt = originalCopy.Count;
                    originalCopy.Clear( );
                    originalCopy.Expand( boundList.Count );

                    int boundListCount = boundList.Count;
                    if ( 1 + origCnt == boundListCount )
                    {
                        if ( this.inAddingTemplateAddRow || this.Band.inAddNew )
                        {
                            UltraGridRow tmpRow = 
							    this.inAddingTemplateAddRow ? 
							    this.SyncRows_GetTemplateAddRow( ) : 
							    this.AllocateNewRow( );

                            tmpAddRow = tmpRow;

                            originalCopy[ boundListCount - 1 ] = tmpAddRow;
                            tmpAddRow.InternalCachedListObject = boundList[boundListCount - 1];
                            boundListCount--;
                        }
                    }

                    // When in virtual mode, we don't want to allocate the rows needlessly. They will be
                    // allocated on demand.
                    // 
                    if ( !virtualModeResolved )
                    {
                        for ( int i = 0; i < boundListCount; i++ )
                        {
                            UltraGridRow currentRow = AllocateNewRow( );
                            currentRow.InternalCachedListObject = boundList[i];				
                            originalCopy[ i ] = currentRow;
                        }
                    }
                }

                if ( tmpAddRow != null )
                    this.CopyDefaultValuesToAddRow( tmpAddRow );

                if ( tmpAddRow != null )
                    SyncRowsHelper_AddRowHelper( tmpAddRow );

                if ( Band.HasGroupBySortColumns )
                {
                    RowsCollection.FireInitializeRow( originalCopy );
                    this.InitGroupByRows( );
                }
                else
                {
                    this.InitNonGroupByRows( originalCopy );
                }
            }
            else
            {
                Hashtable boundListHashtable = null;
                List<UltraGridRow> disposeList = new List<UltraGridRow>();

                if ( virtualModeResolved &&
                    // Because of optimized ResetCollection() mode in virtual mode, we can't rely on the
                    // new list's cache column to re-order the rows collections. This is because the
                    // previous data list and the current data list could be same list implementing
                    // IBindingList and might be reporting changes made to it rather than replacing it
                    // in which case the logic that re-orders the rows by position will not work correctly.
                    // 
                    !this.Band.Layout.UseOptimizedDataResetMode )
                {
                    List<ListObjectHolder> existingRows = new List<ListObjectHolder>( );
                    foreach ( UltraGridRow origRow in originalCopy.NonNullItems )
                    {
                        Object listObject = origRow.InternalCachedListObject;
                        Object valueForComparision = RowsCollection.GetObjectForRowComparisionFromRow( origRow );
                        int listIndex = null == valueForComparision ? -1 : boundList.IndexOf( valueForComparision );
                        
                        if ( listIndex >= 0 )
                        {
                            existingRows.Add( new ListObjectHolder( 
                                origRow, listObject, valueForComparision, listIndex ) );
                        }
                        else
                        {
                            disposeList.Add( origRow );
                        }
                    }
                    
                    // Clear the original rows list and then add back in all the existing
                    // rows in their new order.
                    // 
                    originalCopy.Clear( );
                    originalCopy.Expand( boundList.Count );
                    foreach ( ListObjectHolder newRow in existingRows )
                    {
                        if ( newRow.listIndex < originalCopy.Count )
                        {
                            UltraGridRow removedRow = (UltraGridRow)originalCopy[newRow.listIndex];

                            if ( null != removedRow )
                                disposeList.Add( removedRow );

                            originalCopy[newRow.listIndex] = newRow.row;
                        }
                    }
                }
                else
                {
                    boundListHashtable = new Hashtable( boundList.Count, 0.90f );
                    for ( int i = 0; i < boundList.Count; i++ )
                    {
                        object o = boundList[i];
                        Object valueForComparision = RowsCollection.GetObjectForRowComparision( o );
                        if ( null != valueForComparision )
                        {
                            ListObjectHolder holder = new ListObjectHolder( o, valueForComparision, i );
                            boundListHashtable[holder] = holder;
                        }
                    }

                    UltraGridRow [] newRows = new UltraGridRow[ boundList.Count ];

                    foreach ( UltraGridRow origRow in originalCopy.NonNullItems )
                    {
                        ListObjectHolder holder = null;

                        if ( origRow != null && origRow.InternalCachedListObject != null )
                        {
                            Object listObject = origRow.InternalCachedListObject;
                            Object valueForComparision = RowsCollection.GetObjectForRowComparisionFromRow( origRow );
                            if ( null != valueForComparision )
                                holder = (ListObjectHolder)boundListHashtable[new ListObjectHolder( listObject, valueForComparision, -1 )];
                        }

                        // if its no where in the list, then it's been deleted
                        if ( holder == null )
                        {
                            if ( null != origRow )
                                disposeList.Add( origRow );
                        }
                        else
                        {
                            int listIndex = holder.listIndex;

                            // there is another row in the place that this one goes, so we'll
                            // dispose the one that's already there and let this one take its place
                            if ( null != newRows[ listIndex ] && newRows[listIndex] != origRow )
                                disposeList.Add( newRows[ listIndex ] );

                            newRows[ listIndex ] = origRow;
                            origRow.InternalCachedListObject = holder.listObject;
                        }
                    }

                    originalCopy.Clear();
                    originalCopy.AddRange( newRows );
                }

                List<UltraGridRow> marker = new List<UltraGridRow>( );

                if ( ! virtualModeResolved || this.inAddingTemplateAddRow || this.Band.inAddNew )
                {
                    for ( int i = 0; i < originalCopy.Count; i++ )
                    {
                        UltraGridRow r = (UltraGridRow)originalCopy[i];

						if (r == null)
						{
							if ( ( this.inAddingTemplateAddRow || this.Band.inAddNew ) && null == tmpAddRow )
							{
								tmpAddRow = this.inAddingTemplateAddRow ? this.SyncRows_GetTemplateAddRow() : this.AllocateNewRow();
								r = tmpAddRow;
							}
							else
							{
								// When in virtual mode, we don't want to allocate the rows needlessly. They will be
								// allocated on demand.
								// 
								if ( virtualModeResolved )
									break;

								r = AllocateNewRow();
							}

							originalCopy[ i ] = r;
							r.InternalCachedListObject = boundList[i];	

							marker.Add( r );
						}
					}
                }

                if ( tmpAddRow != null )
                    this.CopyDefaultValuesToAddRow( tmpAddRow );

                if ( tmpAddRow != null )
                    this.SyncRowsHelper_AddRowHelper( tmpAddRow );

                if ( Band.HasGroupBySortColumns )
                {
                    if ( this.fireInitializeRowsOnAllRow )
                        FireInitializeRow( originalCopy );
                    else
                        FireInitializeRow( marker );

                    // Re-initialize the group by rows in virtual mode always, because we don't know
                    // if the value of a particular cell within a cached group by row has changed.
                    //
                    if ( virtualModeResolved || verifiedGroupByHierarchyBandsVersion != this.band.GroupByHierarchyVersion )
                    {
                        this.InitGroupByRows( );
                    }
                    else
                    {
                        // Since group by rows are cached, instead of initializing entire hierarchy, just
                        // sync the rows.
                        //
                        for ( int i = 0; i < disposeList.Count; i++ )
                            SyncRows_Remove( disposeList[i], true );

                        for ( int i = 0; i < marker.Count; i++ )
                            SyncRows_Add( marker[i] );

                        NotifyCalcManager_RowsCollectionResynced( );
                    }
                }
                else
                {
                    InitNonGroupByRows( this.fireInitializeRowsOnAllRow ? (IList)originalCopy : marker );
                }

                AdjustScrollRegionFirstRow( boundListHashtable );

                if ( disposeList != null )
                    DisposeRows( disposeList );
            }

            return true;
        }

        internal void SyncRows( )
        {
            if (this.inSyncRows)
                return;

            if (this.dontSyncRows)
                return;

			UltraGridLayout layout = this.Layout;

			UltraGridBase grid = layout != null ? layout.Grid : null;

			// If the grid is being initialized, then we shouldn't sync rows because it
			// would bind the grid at design time.
			// 
			if ( grid != null && grid.Initializing )
				return;

			if ( layout != null )
				layout.EnsureDataSourceAttached();

			if ( null != this.parentRow && ! this.parentRow.IsDataRow )
				return;

			object lock1 = this.UnSortedActualRows.SyncRoot;

			// Obtain the lock here so the rows can't be dirtied between rowsDirty being
			// reset and the rows being resynced.
			//
			lock (lock1)
			{
				// Call BumpVerifyVersion not just on the parent collection but on all collections
				// in order to not get into inconsistencies when group by hierarchy version is
				// changed.
				//
				this.BumpVerifyVersion( );

				this.rowsDirty = false;

				this.inSyncRows = true;

				int parentIndex = -1;
				RowsCollection parentRows = null;
				try
				{
					if ( null == this.parentRow )
						layout.InternalInitializeUltraGridUIElementRect( true, true );

					if ( null == this.band || null == layout || ( null == this.parentRow && layout.Rows != this ) || ! this.IsTopLevel )
						return;

					if ( ! this.band.Layout.ShouldDisplayDataFromDataSource )
					{
						// Clear out the rows that are not based on the data source. At design time
						// add two uninitialized rows so that summaries appear in the designer.
						//
						if ( null != grid && ( this.Layout.SortedBands.Count > 1 || this.Band.Columns.Count > 0 ) )
						{
							if ( ! grid.DesignMode )
							{
								this.SparseArray.Clear( );
								this.UnSortedActualRows.Clear( );
							}
							else if ( this.GetAllNonGroupByRows( ).Length != 2 )
							{
								this.SparseArray.Clear( );
								this.UnSortedActualRows.Clear( );
								this.UnSortedActualRows.Add( this.AllocateNewRow( ) );
								this.UnSortedActualRows.Add( this.AllocateNewRow( ) );
								this.Band.BumpGroupByHierarchyVersion( );
							}
						}

						return;
					}

					System.Collections.IList boundList = null;
					try
					{
						// The parent should only be dirtied when current collection, that is this collection,
						// is dirtied.
						//
						if ( null != this.parentRow )
							this.parentRow.InternalDecrementVerifiedVersion( );

						this.DirtyDataList( );

						if ( null != this.BindingList )
							this.BindToList( );

						boundList = this.ResolvedDataList;
					}
					catch ( Exception )
					{
					}

					if ( null == boundList )
					{
						this.SparseArray.Clear( );
						return;
					}

					// if the collection is empty then we need to clear the sortVersion
					// so that the sort will get reapplied with the new rows
					RowsCollection.RowsSparseArray tmpRows = this.UnSortedActualRows;

					if ( tmpRows.Count == 0 )
						sortVersion--;

					UltraGridRow activeRow = layout.ActiveRow;
					UltraGridRow activeRowParent = null;
					if ( null == this.Band.ParentBand )
					{
						activeRowParent = null != activeRow ? activeRow.ParentRow : null;
						parentIndex = null != activeRowParent ? activeRowParent.Index : -1;
						parentRows = null != activeRowParent ? activeRowParent.ParentCollection : null;
					}

					bool anyChanges = this.SyncRowsHelper( boundList );

					UltraGrid ugrid = grid as UltraGrid;
					if ( null != ugrid )
					{
						// Don't set up the active row from the currency manager if a print or export layout is being initialized.
						//
						if ( ugrid.SyncWithCurrencyManager 
							&& null == this.Band.ParentBand && ! layout.IsPrintLayout && ! layout.IsExportLayout )
						{
							// Only sync the active row up with the currency manager if the active row is
							// no longer valid.
							//
							if ( null == ugrid.ActiveRowInternal || ! ugrid.ActiveRowInternal.IsStillValid )
							{
								System.Windows.Forms.BindingManagerBase bindingManager = this.Band.BindingManager;
								int pos = null != bindingManager ? bindingManager.Position : -1;
								if ( pos < 0 )
									pos = 0;

								ugrid.TempActiveRow = null;

								// If the active row was under a group by row, then make sure we activate the
								// corresponding group by row when the row at the binding manager position
								// is not visible under it.
								// 
								bool activatedNewRow = false;
								if ( null != activeRowParent && null != parentRows && activeRowParent is UltraGridGroupByRow 
									&& parentIndex >= 0 && parentIndex < parentRows.Count )
								{
									UltraGridGroupByRow parentGroupByRow = parentRows[parentIndex] as UltraGridGroupByRow;

									UltraGridRow currentRowInSparseArray = pos >= 0 && pos < tmpRows.Count ? (UltraGridRow)tmpRows[pos] : null;
									if ( null == currentRowInSparseArray || null == currentRowInSparseArray.ParentCollection
										|| parentGroupByRow != currentRowInSparseArray.ParentCollection.ParentRow
										|| !parentGroupByRow.Expanded )
									{
										ugrid.SetTempActiveRow( parentGroupByRow, false );
										activatedNewRow = true;
									}
								}

								if ( ! activatedNewRow && pos < tmpRows.Count )
									ugrid.SetTempActiveRow( (UltraGridRow)tmpRows[pos], false );
							}
						}

						// Access the active cell just to make sure the cell is de-activated if it
						// is no longer valid.
						// 
						UltraGridCell cell = ugrid.ActiveCell;
					}

					if ( anyChanges )
					{
						if (null!=layout && this.IsPotentiallyVisibleOnScreen)
							layout.DirtyGridElement(true);

						UnSelectRowsNotInCollection();
					}
				}
				finally
				{
					this.inSyncRows = false;

					fireInitializeRowsOnAllRow = false;
				}
			}

            // Sync the active row of combos and drop downs up with the data source
            // binding manager.
            // 
            if ( null != this.Layout && this.Layout.Grid is UltraDropDownBase )
            {
                UltraDropDownBase combo = (UltraDropDownBase)this.Layout.Grid;
                combo.FireListChanged( );
                if ( combo is UltraCombo )
                    ((UltraCombo)combo).SyncSelectedRowWithCurrencyManager( true );
            }
		}

		private CardAreaUIElement GetCardAreaElement( RowScrollRegion rsr, ColScrollRegion csr, bool scrollIntoView, bool exitEditMode )
		{
			return this.GetCardAreaElement( rsr, csr, scrollIntoView, null, exitEditMode );
		}

		private CardAreaUIElement GetCardAreaElement( RowScrollRegion rsr, ColScrollRegion csr, bool scrollIntoView, UltraGridRow row, bool exitEditMode )
		{
			return this.GetCardAreaElement( rsr, csr, scrollIntoView, row, exitEditMode, true );
		}

		// Added an overload that takes the verify elements parameters.
		// 
		private CardAreaUIElement GetCardAreaElement( RowScrollRegion rsr, ColScrollRegion csr, bool verifyElements )
		{
			return this.GetCardAreaElement( rsr, csr, false, null, false, verifyElements );
		}

		private CardAreaUIElement GetCardAreaElement( RowScrollRegion rsr, ColScrollRegion csr, bool scrollIntoView, UltraGridRow row, bool exitEditMode, bool verifyElements )
		{
            UltraGrid grid = this.Layout.Grid as UltraGrid;
            if ( null == grid )
                return null;

			// If rsr or csr parameters were not specified, use the active ones.
			// 
			if ( null == rsr )
				rsr = grid.ActiveRowScrollRegion;
			if ( null == csr )
				csr = grid.ActiveColScrollRegion;

			Infragistics.Win.UIElement layoutUIElement = this.Layout.UIElementInternal; 
			if ( null == layoutUIElement ) 
				return null;

			if ( verifyElements )
				layoutUIElement.VerifyChildElements( true );

			RowColRegionIntersectionUIElement regionIntersectionsUIElement = layoutUIElement.GetDescendant( 
				typeof( RowColRegionIntersectionUIElement ),
				rsr, csr ) as RowColRegionIntersectionUIElement;
			if ( null == regionIntersectionsUIElement )
				return null;

			// If scrollIntoView flag was set, then scroll the row into view programmatically.
			//
			if ( scrollIntoView )
			{
				if ( null != row )
					rsr.EnsureRowIsFullyInView( row, exitEditMode, false );
				else
					rsr.EnsureRowIsFullyInView( this.FirstVisibleCard, exitEditMode );

				regionIntersectionsUIElement.VerifyChildElements( true );
			}

			CardAreaUIElement cardAreaUIElem = regionIntersectionsUIElement.GetDescendant( 
				typeof( CardAreaUIElement ),
				this ) as CardAreaUIElement;

			// If we failed to find, then eliminate all states and fragment
			// elements so they're recreated.
			//
			if ( null == cardAreaUIElem && scrollIntoView  )
			{
				// VerifyChildElements above will not verify elements if they are not dirty and
				// they are not scrolled into view. What that means is that if the row is already
				// in view and no scroll happened, the childs wouldn't be verified (recreated).
				// The callers to this helper rely on being able to retrieve new card area element
				// when scrollIntoView parameter is set. Therefore we need to dirty the original
				// card area element first.
				//
				regionIntersectionsUIElement.GetAncestor( typeof( DataAreaUIElement ) ).DirtyChildElements( );
				regionIntersectionsUIElement.VerifyChildElements( true );

				cardAreaUIElem = regionIntersectionsUIElement.GetDescendant( 
					typeof( CardAreaUIElement ),
					this ) as CardAreaUIElement;
			}

			return cardAreaUIElem;
		}

        internal UltraGridRow FindFirstNonCompressedCard( )
        {
            for ( int i = 0; i < this.Count; i++ )
            {
                if ( !this[i].IsCardCompressed )
                    return this[i];
            }

            return null;
        }

		// return a value indicating the number of scroll indexes (or rows) to scroll
		//
		internal int CalculateCardAreaScrollRange( int heightAvailableForCards, int firstVisibleCardIndex, out int scrollBarValue )
		{
			int cardSpacingVertical = Band.CardSpacingVertical;
			int heightRemaining = heightAvailableForCards;

			int totalRowCount = 0;
			scrollBarValue = 0;

			for ( int i = 0; i < this.VisibleRowCount; i++ )
			{
				UltraGridRow row = this.GetRowAtVisibleIndex( i );

				if ( null == row || row.HiddenInternal )
					continue;

				int height = row.CardHeight;

				// leave space for this row
				if ( heightRemaining < height )
				{
					// this row cannot reside here, move to next screen division
					heightRemaining = heightAvailableForCards - height - cardSpacingVertical;
					totalRowCount++;
				}
				else
				{
					// this row can fit here
					heightRemaining -= ( height + cardSpacingVertical );

					// this is limited by first card rule 
					if ( 0 == totalRowCount )
						totalRowCount = 1;  
				}

				// if not set, check if this is first visible row
				//
				if ( 0 == scrollBarValue )
				{
					if ( firstVisibleCardIndex <= i )
					{
						// decrement since totalRowCount value is already one ahead
						scrollBarValue = totalRowCount - 1;
					}
				}
			}


			// if not found, scroll bar value is at end
			if ( 0 == scrollBarValue )
				scrollBarValue = totalRowCount;

			// totalRowCount value is already one ahead
			//
			return totalRowCount - 1;
		}

		private bool ForceSingleColumnCompressedAndVariableCardView( out int height )
		{
			height = 0;

			int cardAreaClientHeight = Band.CalculateRequiredCardAreaHeight( 1 );

			CardStyle cardStyle = Band.CardSettings.StyleResolved;

			if ( CardStyle.Compressed == cardStyle || CardStyle.VariableHeight == cardStyle )
			{
				if ( CardStyle.VariableHeight == cardStyle || null == this.FindFirstNonCompressedCard() )
				{
					int cardSpacingVertical = Band.CardSpacingVertical;
					int tmpTotalNeededHeight = 0;

					int cardBorderThickness = this.Layout.GetBorderThickness( this.Band.BorderStyleCardAreaResolved );

					tmpTotalNeededHeight += this.CardAreaHorizontalScrollbarHeightResolved 
						+ 2 * ( this.Band.CardAreaMarginsResolved + cardBorderThickness );

					int heightOfFirstBand = tmpTotalNeededHeight;

					int maxCardHeight = 0;

					for ( int i = 0; i < this.VisibleRowCount; i++ )
					{
						UltraGridRow row = this.GetRowAtVisibleIndex( i );

						if ( null == row )
							continue;

						int currHeight = row.CardHeight;

						tmpTotalNeededHeight += currHeight;

						if ( i > 0 )
							tmpTotalNeededHeight += cardSpacingVertical;

						if ( CardStyle.VariableHeight == cardStyle )
						{
							if ( currHeight > maxCardHeight )
								maxCardHeight = currHeight;
						}
						else
						{
							// if more than one band of cards is needed, then a scrollbar would be necessary
							// use fixed height mode
							if ( tmpTotalNeededHeight >= cardAreaClientHeight )
								break;
						}
					}

					if ( ( CardStyle.VariableHeight == cardStyle ) &&
						( ( maxCardHeight + heightOfFirstBand ) < cardAreaClientHeight ) )
					{
						height = ( maxCardHeight + heightOfFirstBand );
						return true;
					}

					// fits without vert sb
					if ( tmpTotalNeededHeight < cardAreaClientHeight )
					{
						height = tmpTotalNeededHeight;
						return true;
					}
				}
			}
			return false;
		}

		internal int GetTotalActualRowsInCardArea( int totalCardAreaHeight )
		{
			return Math.Min( Band.GetTotalRowsInCardArea( totalCardAreaHeight ),
				Math.Max( 1, this.VisibleRowCount ) );
		}



		internal bool ValidateCard( UltraGridRow row )
		{
			if ( this == row.ParentCollection )
			{
				return this.GetRowIndex( row, true ) >= 0;
			}
			return false;
		}

		internal void VerifyGroupByVersionHelper( )
		{
            if ( this.rowsDirty )
                this.SyncRows();

			this.VerifyGroupByVersion( );
		}

		internal UltraGridRow GetFirstVisibleRow()
		{
            return this.GetFirstVisibleRow( true );
		}

        internal UltraGridRow GetFirstVisibleRow( IncludeRowTypes includeRowTypes )
        {
            return this.GetFirstVisibleRow( includeRowTypes == IncludeRowTypes.SpecialRows );
        }

        internal UltraGridRow GetFirstVisibleRow( bool includeSpecialRows )
        {
            return this.GetRowAtVisibleIndex( 0, includeSpecialRows );
        }

        internal UltraGridRow GetLastVisibleRow()
        {
            return this.GetLastVisibleRow( true );
        }

        internal UltraGridRow GetLastVisibleRow( IncludeRowTypes includeRowTypes ) 
        {
            return this.GetLastVisibleRow( includeRowTypes == IncludeRowTypes.SpecialRows );
        }

        internal UltraGridRow GetLastVisibleRow( bool includeSpecialRows )
        {
            int count = this.GetVisibleRowCount( includeSpecialRows );

            if (count <= 0)
                return null;

            return GetRowAtVisibleIndex( count - 1, includeSpecialRows );
        }

        internal UltraGridRow GetRowWithListIndexHelper( int listIndex, bool dontSyncRows )
		{
            return this.GetRowWithListIndexHelper( listIndex, dontSyncRows, true );
		}

		// Added an overload that takes in the create param.
		// 
        internal UltraGridRow GetRowWithListIndexHelper( int listIndex, bool dontSyncRows, bool create )
        {
            if ( !dontSyncRows )
            {
                if ( this.rowsDirty )
                    this.SyncRows();

                // This will ensure that the group by hierarchy is initialized.
                //
                this.VerifyGroupByVersion( );
            }

            // We need to check for positivity of the index before checking in bounds. When the index is negative
            // for some reason, the sparse array does not check for positivity and therefore rows with negative
            // indecies will be returned.
            //		
            if ( listIndex < 0 || listIndex >= this.UnSortedActualRows.Count )
                return null;

			return this.UnSortedActualRows.GetItem( listIndex, create );
		}
		
		internal int GetRowListIndex(UltraGridRow row)
		{
			return this.UnSortedActualRows.IndexOf( row );
        }

        internal int GetScrollIndex( UltraGridRow row )
        {
            int tmpI = this.SparseArray.ScrollIndexOf( row );

            if (tmpI >= 0)
                tmpI += this.GetSpecialRowsScrollCount(true);
            else
            {
                tmpI = this.GetSpecialRowScrollIndex( row, true );
                
                if ( tmpI < 0 )
                {
                    tmpI = this.GetSpecialRowScrollIndex( row, false );

                    if ( tmpI >= 0 )
                        tmpI += this.GetSpecialRowsScrollCount(true) + this.SparseArray.ScrollCount;
                }
            }

            return tmpI;
        }

        internal int GetVisibleIndex( UltraGridRow row )
        {
            return this.GetVisibleIndex( row, true );
        }

        internal int GetVisibleIndex( UltraGridRow row, bool includeSpecialRows )
        {
            int temp = this.SparseArray.VisibleIndexOf( row ); 

            if (includeSpecialRows)
            {
                if (temp >= 0)		
                {
                    temp += this.GetSpecialRowsVisibleCount(true);
                }
                else
                {
                    temp = this.GetSpecialRowVisibleIndex( row, true );
                
                    if ( temp < 0 )
                    {
                        temp = this.GetSpecialRowVisibleIndex( row, false );
                        
                        if ( temp >= 0 )
                            temp += this.GetSpecialRowsVisibleCount(true) + this.SparseArray.VisibleCount;
                    }


                }
            }

            return temp;
        }

        internal void NotifyRowScrollCountChanged( UltraGridRow row )
        {
			if ( null != this.Layout && this.Layout.IsCachingChildBandsInfo )
				this.Layout.CachedChildBandsData.Clear( );

            // Notify merged cells too.
            //
            this.MergedCell_RowStateChanged( row, MergedCell.State.Expanded );

            this.SparseArray.NotifyItemScrollCountChanged( row );
        }

        internal void DirtyParentRowScrollCount()
        {
			this.DirtyParentRowScrollCount( true );
		}

		internal void DirtyParentRowScrollCount( bool dirtyFixedRowsCollection )
        {
            UltraGridBand band = this.Band;
            UltraGridLayout layout = band.Layout;
            if ( dirtyFixedRowsCollection && this.HasFixedRowsBeenAllocated )
                this.FixedRows.BumpFixedRowsCollectionVersion( );

			band.DirtyCachedRowSelectorNumberWidth( );

            UltraGridRow parentRow = this.ParentRow;

            if ( null != parentRow )
            {
                // If the parent row is expanded then dirty the parent row's scroll count.
                //
                if ( parentRow.Expanded )
                {
                    parentRow.NotifyScrollCountChanged();
                }
				// Otherwise only dirty the grid element when the parent row is visible.
				//
                else if ( parentRow.IsPotentiallyVisibleOnScreen && null != layout )
                {
                    UltraGridBase grid = layout.Grid;

                    if ( null != grid && ! grid.Drawing )
                        layout.DirtyGridElement( );
                }
            }
            else if ( null != layout )
            {
				layout.BumpGrandVerifyVersion( );
				
				layout.DirtyGridElement( true );

                // Added support for the drop down and combo to resize automagically.
                UltraDropDownBase dropDown = layout.Grid as UltraDropDownBase;
                // Don't call ReCalculateDropDownSize while the filters or the sort order
                // of the rows collection are being evaluated.
                //
                if ( null != dropDown && !this.inEnsureFiltersEvaluated && !this.inEnsureSortOrder )
                    dropDown.ReCalculateDropDownSize( true );
            }
        }

        internal void InvalidateRowCollection( bool dirtyGridElem )
        {
            if ( this.IsPotentiallyVisibleOnScreen )
            {
                UltraGridLayout layout = this.Layout;

                if (null != layout)
                    layout.DirtyGridElement();
            }
        }

        internal UltraGridRow GetRowAtScrollIndex(int scrollIndex)
        {
            return this.GetRowAtScrollIndex(scrollIndex, true);
        }

        private UltraGridRow GetRowAtScrollIndex(int scrollIndex, bool allocate)
        {
            if ( this.IsCardRows )
            {
                UltraGridRow row = null;

                // first card is always returned as current
				if ( 0 == scrollIndex )
				{
					row = this.GetFirstVisibleRow();

					// if no visible cards, simply return the first card
					if ( null == row && this.Count > 0 )
						row = this[ 0 ];
				}

                return row;
			}


            if (scrollIndex < 0)
                return null;

            UltraGridRow item = this.GetSpecialRowAtScrollIndex( scrollIndex, true );

            if (null == item)
            {
                scrollIndex -= this.GetSpecialRowsScrollCount(true);

                item = this.SparseArray.GetItemAtScrollIndex(scrollIndex, allocate);

                if (null == item)
                {
                    scrollIndex -= this.SparseArray.ScrollCount;

                    item = this.GetSpecialRowAtScrollIndex(scrollIndex, false);
                }
            }

            return item;
        }

		internal void FireInitializeTemplateAddRow( )
		{
			UltraGrid grid = null != this.Layout ? this.Layout.Grid as UltraGrid : null;
			if ( null != grid && null != this.templateAddRow )
				grid.FireEvent( GridEventIds.InitializeTemplateAddRow, 
					new InitializeTemplateAddRowEventArgs( this.templateAddRow ) );
		}

		internal object GetTemplateAddRowValue( UltraGridColumn column )
		{
			object ret = null;
			if ( AddRowDefaultCellValues.ContainsKey( column ) )
				ret = AddRowDefaultCellValues[ column ];

			return null != ret ? ret : column.DefaultCellValue;
		}

		internal void SetTemplateAddRowValue( UltraGridColumn column, object val )
		{
			AddRowDefaultCellValues[ column ] = val;
		}

		private void OnTemplateAddRowVisibleStateChanged( )
		{
            this.OnTemplateAddRowVisibleStateChanged( this.currentAddRow );
        }

        /// <summary>
        /// Called when the add row is shown/hidden. The optional parameter currentAddRowParam
        /// indicates the currentAddRow in the template add row mode.
        /// </summary>
        /// <param name="currentAddRowParam"></param>
        private void OnTemplateAddRowVisibleStateChanged( UltraGridRow currentAddRowParam )
		{
			this.verifiedSpecialRowsCacheVersion--;

            UltraGridLayout layout = this.Layout;
            if ( null != layout )
            {
                // Dirty the parent row scroll count here. This may occur if the add-row becomes
                // visible in a collapsed group-by and the group-by is expanded afterwards.
                //
                this.DirtyParentRowScrollCount( );

				RowScrollRegion prs = layout.ActiveRowScrollRegion;
                if ( null != prs && null != currentAddRowParam )
                {
                    if ( TemplateAddRowLocation.Top == this.TemplateRowLocationResolved &&
                        prs.FirstRow == currentAddRowParam )
                    {
                        UltraGridRow nextRow = currentAddRowParam.GetPrevVisibleRow();

                        // We should only set the first row to the row above the add-new row
                        // if that row is indeed the template add row.
                        if (nextRow == templateAddRow)
                        {
                            prs.SetFirstRow(nextRow);
                            prs.SetDestroyVisibleRows(true);

							// If this is triggered when SyncRows is in progress then we don't need to regenerate 
							// and scroll the row into view as it gets called at the end of Row.Activate.
							// 
							if ( ! this.InSyncRows )
							{
								prs.RegenerateVisibleRows( );
                                prs.ScrollRowIntoView(currentAddRowParam, false, true);
							}
                        }
                    }
                    else if ( AllowAddNew.FixedAddRowOnTop == this.Band.AllowAddNewResolved
                        || AllowAddNew.FixedAddRowOnBottom == this.Band.AllowAddNewResolved )
                    {
                        if ( null == this.currentAddRow )
                            prs.ScrollRowIntoView( currentAddRowParam, false, true );
                    }
                }

                layout.DirtyGridElement( );
            }
		}

        internal void OnUserModifiedCellValue( UltraGridCell cell )
        {
			// If the cell is the current add row cell, set the flag that the add row was modified by the user.
			if ( cell != null && cell.Row == this.currentAddRow )
				this.CurrentAddRowModifiedByUser = true;

            this.MergedCell_CellStateChanged( cell, MergedCell.State.Value );
        }

      

        internal UltraGridRow SyncRows_GetTemplateAddRow( )
        {
            UltraGridRow addedRow = this.TemplateAddRow;

            this.templateAddRow = null;
            this.CurrentAddRow = addedRow;

            return addedRow;
        }

        internal void CopyDefaultValuesToAddRow( UltraGridRow addRow )
        {
			foreach ( UltraGridColumn col in addRow.Band.Columns )
			{
				// If column is chaptered, skip it
				//
				if ( col.IsChaptered )
					continue;

				object val = this.GetTemplateAddRowValue( col );

				// In group by mode, a column that an ancestor group by row groups by gets the
				// value of that group by row so that the new row belongs to the same group.
				// 
				UltraGridGroupByRow groupByRow = this.ParentRow as UltraGridGroupByRow;
				while ( null != groupByRow )
				{
					if ( groupByRow.Column == col )
					{
						val = groupByRow.Value;
						break;
					}

					groupByRow = groupByRow.ParentRow as UltraGridGroupByRow;
				}

				if ( null != val )
					addRow.SetCellValue( col, val );
			}
		}

		internal bool AddTemplateAddRowToDataListHelper( bool activateFirstCellInNewRow, out UltraGridRow addedRow )
		{
			addedRow = null;

			if ( null == this.Layout || !(this.Layout.Grid is UltraGrid) )
				return false;

			// For child rows, we need to position to the parent row first or else the
			// add-row will be put in the last row.
			UltraGridLayout layout;
			UltraGrid grid;
			bool prevValue;

			if (this.ParentRow != null)
			{
				layout = this.Layout;
				grid = (UltraGrid)layout.Grid;

				prevValue = layout.IgnoreDataSourePositionChange;

				// Prevent the row from interacting with the data source position.
				layout.IgnoreDataSourePositionChange = true;
				try
				{
					this.ParentRow.InternalPositionToRow();
				}
				finally
				{
					layout.IgnoreDataSourePositionChange = prevValue;
				}

                // If something prevents the parent rows from being current, then the 
                // add-row will end up in the last row of the parent collection, so return false
                if ( ! this.ParentRow.AreAllAncestorsCurrentRows && grid.SyncWithCurrencyManager )
                    return false;
            }

            // Set the flag that we are adding a template add row to the data list.
            // 
            UltraGridRow currentTemplateAddRow;

			this.inAddingTemplateAddRow = true;
			try
			{
                currentTemplateAddRow = this.TemplateAddRow;

                this.Band.AddNewHelper( this );

                if (currentTemplateAddRow != this.templateAddRow)
				{
					addedRow = this.CurrentAddRow;

					if ( null != addedRow && activateFirstCellInNewRow
						&& null == this.Layout.ActiveCell && this.Layout.ActiveRow == addedRow )
						addedRow.EnterFirstCellInEditMode( );

					return true;
				}
			}
			finally
			{
				this.inAddingTemplateAddRow = false;
            }

			return false;
		}
	}
}
