using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using System.Windows.Forms;
using Infragistics.Win.Layout;
using Infragistics.Shared;
using System.Diagnostics;
using Infragistics.Win.UltraWinToolTip;
using System.Runtime.InteropServices;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A collection of <see cref="UltraGridRow">rows</see> associated with a <see cref="UltraGridBand">band</see> and a parent row.
	/// </summary>
	public partial class RowsCollection : SubObjectsCollectionBase, IComparer, IEnumerable<UltraGridRow>
	{
		#region Constructor

		internal void UnBind( )
		{
			// We shouldn't try to add events to the same binding list more than once
			//
			if ( this.oldBoundList != null )
			{
				this.oldBoundList.ListChanged -= this.ListChangedHandler;
                this.oldBoundList = null;

				if ( UltraGridBand.binding_debug )
					band.DebugSpyOnUnBindInvalidateBindingListPropertyGrid( );
			}
		}

		internal void BindToList( )
		{
			this.BindToList( this.BindingList );
		}

		private void BindToList( IBindingList list )
		{
			// Check HookIntoList property
			//
			if ( ( null == this.band ) ||
				!this.Band.HookIntoList )
				return;

			// Only the top level rows collection binds to the list.
			// 
			if ( !this.IsTopLevel )
				return;

			if ( list == null )
				band.HookIntoList = false;

			if ( list == this.oldBoundList )
				return;

			#region Layout.ExtractDataStructureOnly
			// If the layout is set to extract structure only, then don't bind
			//
			if ( null != this.Layout && this.Layout.ExtractDataStructureOnly )
				return;
			#endregion // Layout.ExtractDataStructureOnly

			// We shouldn't try to add events to the same binding list more than once
			//
			if ( this.oldBoundList != null )
			{
				this.oldBoundList.ListChanged -= this.ListChangedHandler;
				if ( UltraGridBand.binding_debug )
					band.DebugSpyOnUnBindInvalidateBindingListPropertyGrid( );
				this.oldBoundList = null;
			}
			
			if ( list != null )
			{
				list.ListChanged += this.ListChangedHandler;
				this.oldBoundList = list;
				if ( UltraGridBand.binding_debug )
					band.DebugSpyOnBindInvalidateBindingListPropertyGrid( );

			}

		}

		internal bool HasAnyVisibleRows( )
		{
			return 0 < this.VisibleRowCount;
		}
		#endregion // Constructor

		#region Row Allocation

		internal UltraGridRow AllocateNewRow()
		{
			return new UltraGridRow( this.Band, this );
		}

		/// <summary>
		/// allocates a new row with the corresponding row from the list
		/// to optimize the SyncRows code.
		/// </summary>
		/// <param name="listIndex"></param>
		/// <returns>Returns a new row with cached list object.</returns>
		internal UltraGridRow AllocateNewRow( int listIndex )
		{
			
			UltraGridRow row = this.AllocateNewRow( );

			// assign new cached list object
			IList dataList = this.Data_List;
			if ( null != dataList	&& 
					 listIndex >= 0 &&
				listIndex < dataList.Count )
			{
				row.InternalCachedListObject = dataList[listIndex];
			}

			return row;
		}

		internal static void RowDeleted(UltraGridRow row)
		{
			// Clear the CurrentAddRow member if the row we are deleting
			// is the current add row
			//
			if ( row.ParentCollection != null && 
				 row.ParentCollection.CurrentAddRow == row )
				row.ParentCollection.CurrentAddRow = null;

			UltraGridRowEditTemplate rowEditTemplateResolved = row.RowEditTemplateResolved;
			if ( null != rowEditTemplateResolved )
			{
				if ( rowEditTemplateResolved.IsShown )
					rowEditTemplateResolved.Close( true, true );			
			}

			// mark the row as deleted
			row.deleted = true;

			// Dispose the row
			//
			row.Dispose();
		}

		#endregion // Row Allocation

		#region Notify Calc Manager Methods

		internal void NotifyCalcManager_RowAdded( UltraGridRow row )
		{
			// Invalidate the merged cell indicated that the row has been inserted.
			//
			this.MergedCell_RowStateChanged( row, MergedCell.State.Inserted );

			IUltraCalcManager calcManager = this.CalcManger;
			if ( ! this.ShouldByPassCalcManagerNotifications( ) )
			{
				// If this row is not added at the end of the row collection, bump the parser instance version 
				// to trigger a re-compile.
				// 
				ScrollCountManagerSparseArray rowsSparseArray = null != row.ParentCollection ? row.ParentCollection.SparseArray : null;
				if ( null == rowsSparseArray || 1 + rowsSparseArray.IndexOf( row ) != rowsSparseArray.Count )
				{
					if ( null != this.CalcReference )
					{
						this.CalcReference.BumpParserInstanceVersion( );
					}
				}

				calcManager.AddRowReference( row.CalcReference );
			}
		}

		internal void NotifyCalcManager_RowDeleted( UltraGridRow row )
		{
			// Invalidate the merged cell indicated that the row has been deleted.
			//
			this.MergedCell_RowStateChanged( row, MergedCell.State.Deleted );

			IUltraCalcManager calcManager = this.CalcManger;
			if ( ! this.ShouldByPassCalcManagerNotifications( ) )
			{
				// Bump the parser instance version to trigger a re-compile.
				// 
				if ( null != this.CalcReference )
				{
					this.CalcReference.BumpParserInstanceVersion( );
				}

				// notify cells of the value changed and then remove the reference...
				//
				this.NotifyCalcManager_ValueChanged( row );
				calcManager.RemoveRowReference( row.CalcReference );
			}
		}

		internal void NotifyCalcManager_HiddenStateChanged( UltraGridRow row )
		{
			// Bumped to invalidate the verified special rows cache.
			// 
			this.verifiedSpecialRowsCacheVersion--;

			// Invalidate the merged cell indicated that the row hidden state.
			//
			this.MergedCell_RowStateChanged( row, MergedCell.State.Hidden );

			IUltraCalcManager calcManager = this.CalcManger;
			if ( null != calcManager )
			{
				FormulaRowIndexSource formulaRowIndexSource = band.FormulaRowIndexSourceResolved;
				if ( FormulaRowIndexSource.VisibleIndex == formulaRowIndexSource )
				{
					if ( row.HiddenInternal )
						this.NotifyCalcManager_RowDeleted( row );
					else
						this.NotifyCalcManager_RowAdded( row );
				}
			}
		}

		internal static void NotifyCalcManager_ValueChanged( UltraGridRefBase reference )
		{
			UltraGridLayout layout = reference.Layout;
			if ( null != layout && ! layout.CalcManagerNotificationsSuspended && null == reference.Formula )
			{
				reference.NotifyCalcEngineValueChanged( );
			}
		}

		internal void NotifyCalcManager_ValueChanged( UltraGridRow row, UltraGridColumn column )
		{
			// Invalidate the merged cell indicated that the cell value has changed.
			//
			this.MergedCell_CellStateChanged( row, column, MergedCell.State.Value );

			if ( null != this.CalcManger )
			{
				UltraGridCell cell = row.GetCellIfAllocated( column );
				if ( null != cell )
					this.NotifyCalcManager_ValueChanged( cell );
			}
		}

		internal void NotifyCalcManager_ValueChanged( UltraGridCell cell )
		{
			// Invalidate the merged cell indicated that the cell value has changed.
			//
			this.MergedCell_CellStateChanged( cell, MergedCell.State.Value );

			if ( null != cell && cell.HasCalcReference && ! cell.CalcReference.HasFormula
				// Don't notify the calc manager of changes to individual cells when the row is in the initialize
				// cycle since we are going to notify the row and thus the cells anyways at the end of the cycle.
				// 
				&& ! this.ShouldByPassCalcManagerNotifications( ) )
				cell.CalcReference.NotifyCalcEngineValueChanged( );
		}

		internal void NotifyCalcManager_ValueChanged( UltraGridRow row )
		{
			// Invalidate the merged cell indicated that the row's cell values have changed.
			//
			this.MergedCell_RowStateChanged( row, MergedCell.State.Value );

			if ( this.ShouldByPassCalcManagerNotifications( )
				|| row == this.Layout.StoredCellValuesRow )
				return;

			// Catch all exceptions thrown from the calc manager notifications.
			//
			try
			{
				IUltraCalcManager calcManager = this.CalcManger;
				RowReference rowRef = row.CalcReference as RowReference;
				if ( null != rowRef )
				{
					if ( !rowRef.inCellReferenceValueSet || row.InInitializeRowEvent )
					{
						CellsCollection cells = row.HasCells ? row.Cells : null;
						if ( null != cells )
						{
							for ( int i = 0; i < cells.Count; i++ )
							{
								if ( !cells.HasCell( i ) )
									continue;

								UltraGridCell cell = cells[i];
								if ( null != cell && cell.HasCalcReference && !cell.CalcReference.HasFormula )
									calcManager.NotifyValueChanged( cell.CalcReference );
							}
						}
					}
				}
			}
			catch
			{
			}
		}

		internal void NotifyCalcManager_RowsCollectionResynced( )
		{
			if ( null != this.CalcManger
				// Notify the calc manager only when notifications are not suspended.
				// 
				&& ! this.Layout.CalcManagerNotificationsSuspended )
			{
				// Encapsulating CalcReference access in try-catch.
				// 
				try {
					// Bump the parser instance version to trigger a recompile. Otherwise if recompile does not happen
					// and the new row count still matches count of directly referenced rows, then the directly
					// referenced values will not get updated by the formula execution bypass mechanism.
					// 
					this.CalcReference.BumpParserInstanceVersion( );

					if ( 0 < this.CalcReference.resyncEventCounter && 0 == this.CalcReference.resyncEventSuspended )
						this.CalcManger.RowsCollectionReferenceResynched( this.CalcReference );
				} catch {}
			}

			if ( null != this.CalcReference )
				this.CalcReference.resyncEventCounter++;
		}

		internal void NotifyCalcManager_RowsCollectionSorted( )
		{
			// Clear the merged cell cache used for row spanning.
			//
			this.ClearMergedCellCache( );

			if ( null != this.CalcManger
				&& ! this.Layout.CalcManagerNotificationsSuspended )
			{
				// Encapsulating CalcReference access in try-catch.
				// 
				try {
					// Bump the parser instance version to trigger a recompile. Otherwise if recompile does not happen
					// and the new row count still matches count of directly referenced rows, then the directly
					// referenced values will not get updated by the formula execution bypass mechanism.
					// 
					this.CalcReference.BumpParserInstanceVersion( );

					if ( 0 < this.CalcReference.resyncEventCounter )
						this.CalcManger.RowsCollectionReferenceSorted( this.CalcReference );
				} catch {}
			}
		}

		#endregion // Notify Calc Manager Methods

		#region DisposeRows

		internal static void DisposeRows(IList rows)
		{
			if ( null != rows )
			{
				for ( int i = 0; i < rows.Count; i++ )
				{
					// Added check for actual row
					//
					UltraGridRow row = rows[i] as UltraGridRow;

					if ( null != row )
						RowsCollection.RowDeleted( row );
				}
			}
		}

		#endregion // DisposeRows
	
		#region ActivateAddRow

		private void ActivateAddRow( UltraGridRow addedRow )
		{
			if ( this.IsRowsDirty )
				return;

			if ( null == this.Layout || null == this.Layout.Grid )
				return;

			if ( null != this.Band && this.Band.HiddenResolved )
				return;

			// This assumption is only valid for the first level
			// rows
			//
			UltraGridRow parentRow = this.TopLevelRowsCollection.ParentRow;
			if ( parentRow == null || 
				 parentRow.AreAllAncestorsCurrentRows )
			{
				int rowPosWithinRowCollectionView = band.BindingManager == null ? -1 : band.BindingManager.Position;

				if ( rowPosWithinRowCollectionView >= 0 && rowPosWithinRowCollectionView < this.UnSortedActualRows.Count )
				{
					UltraGridRow row = (UltraGridRow)this.UnSortedActualRows[ rowPosWithinRowCollectionView ];					

					if ( addedRow == row )
						this.Layout.Grid.TempActiveRow = addedRow;
				}
			}
		}
		#endregion // ActivateAddRow

		#region OnListChanged

		internal void OnListChangedHelper( System.ComponentModel.ListChangedEventArgs e, bool calledFromBandListChanged )
		{
			// Skip if we are currently suspending row synchronization
			//
			UltraGridBase grid = this.Layout.Grid;

			if ( null != grid && grid.RowSynchronizationSuspended )
			{
				this.DirtyRows();
				return;
			}
				
			// If we are not the top level rowscollection and our
			// parent row is not valid, there is no reason to process this row's
			// ListChanged event.
			//
			if ( ( this.ParentRow != null && !this.ParentRow.IsStillValid ) ||
				 ( this.ParentRow == null && this != this.Layout.Rows ) )
			{
				// since the parent row is invalid unbind this collection from its list
				this.UnBind();
				return;
			}

			this.BumpVerifyVersion();

			RowsCollection.RowsSparseArray rows = this.UnSortedActualRows;

			IBindingList bindingList = this.ResolvedDataList as IBindingList;

			if ( null == bindingList )
				return;

			// If the rows collection is dirty that means that it is effectivelly in an
			// uninitialized state which means the rows collection will be recreated/recalculated
			// when the new data items are requested. Therefore processing the ListChanged event
			// is useless and in fact might cause unnecessary loading of data.
			//
			if ( this.IsRowsDirty )
				return;

			switch ( e.ListChangedType )
			{
				case System.ComponentModel.ListChangedType.Reset:
					this.DirtyRows();
					break;

				case System.ComponentModel.ListChangedType.ItemAdded:
				{
					// If the rows collection already has as many rows as the list, the row
					// for the added item already exists.
					//
					if ( rows.Count >= bindingList.Count )
					{
						if ( ! calledFromBandListChanged )
						{
							if ( e.NewIndex >= 0 && e.NewIndex < rows.Count )
							{
								// Remember the new index so that InitializeRow gets fired from the
								// subsequent ItemMoved notification.
								//
								DataView dataView = bindingList as DataView;
								if ( null != dataView && null != this.listChanged_LastItemAddedNotification
									&& this.listChanged_LastItemAddedNotification.newIndex != e.NewIndex )
								{
									this.listChanged_LastItemAddedNotification.fireInitializeRowInItemMoved = true;
									this.listChanged_LastItemAddedNotification.newIndex = e.NewIndex;
									return;
								}

								this.listChanged_LastItemAddedNotification = null;

								UltraGridRow existingRow = rows[ e.NewIndex ] as UltraGridRow;
								if ( null != existingRow )
									existingRow.FireInitializeRow( );

								return;
							}

							if ( null != this.band.ParentBand && e.NewIndex == rows.Count )
							{
								if ( 0 == rows.Count )
								{
									// Since we didn't have any rows, we need to resync them
									//
									this.DirtyRows();
									return;
								}

								this.DirtyDataList( );
								if ( null != this.parentRow )
									this.parentRow.InternalDecrementVerifiedVersion( );
								this.InvalidateRowCollection( true );
							}
						}

						return;
					}

					int index = e.NewIndex;

					if ( index >= 0 && index <= rows.Count )
					{
						// Reset the rows dirty flag since the newly added row gets synced here.
						// 
						if ( this.band.HookIntoList )
							this.rowsDirty = false;

						UltraGridRow newRow;

						if ( ! this.inAddingTemplateAddRow )
							newRow = this.AllocateNewRow( );
						else
							// When adding the template add row, don't create a new one but use the one from the parent data
							// object. This way we will maintain the template add row state across bindings and
							// unbindings.
							// 
							newRow = this.SyncRows_GetTemplateAddRow( );

						UltraGridRow row = newRow;
						
						rows.Insert( index, row );
						row.InternalCachedListObject = bindingList[index];

						// Call CopyDefaultValuesToAddRow on the new row if the row is the add-new row.
						// 
						if ( this.inAddingTemplateAddRow || this.band.inAddNew )
							this.CopyDefaultValuesToAddRow( row );

						// Need to verify the group-by version first before adding to the SparseArray cache.
						// 
						this.VerifyGroupByVersion( );

						// If the band has no sorted columns or the sorting is external then use the SyncRows_Add
						// that takes in the index, otherwise use the one that sorts the row relative to the others.
						// 
						HeaderClickAction hca = null != this.Band 
							? this.Band.GetHeaderClickActionResolved( false ) : HeaderClickAction.Default;
						if ( null != this.Band && ( ! this.Band.HasSortedColumns 
							|| HeaderClickAction.ExternalSortMulti == hca
							|| HeaderClickAction.ExternalSortSingle == hca ) )
							this.SyncRows_Add( row, index );
						else
							this.SyncRows_Add( row );
						
						// Set new data row addednewrow propert so we get the record "pencil" indicator
						//
						if ( this.Band.inAddNew || this.inAddingTemplateAddRow )
							row.InternalSetIsAddRow(true);

						if ( this.Band.inAddNew )
						{
							// Keep the current add new row around until the add is committed.
							//
							this.Band.addedRow = newRow;
						}

						this.listChanged_LastItemAddedNotification = new RowsCollection.LastListChangedEventInfo( e );

						// Call helper method to make the row active if necessary
						//
						this.ActivateAddRow( row );

						row.FireInitializeRow();
					}
				}
					break;

				case System.ComponentModel.ListChangedType.ItemDeleted:
				{

					// someone has deleted a row in the datasource so
					// we should delete the row
					//
					if ( rows.Count <= bindingList.Count )
						return;

					int index = e.NewIndex;

					if ( index >= 0 && index < rows.Count )
					{
						UltraGridRow deletedRow = rows[index] as UltraGridRow;
						bool wasActiveRow = null != deletedRow && deletedRow.IsActiveRow;

						rows.RemoveAt(index);

						// If the row is null then remove the appropriate entry from the sparse array 
						// manually since there are no rows to remove.
						//
						if ( null == deletedRow )
						{
							this.SparseArray.RemoveAt( index );
						}
						else
						{
							// Resync prior to disposing of the row.
							//
							this.SyncRows_Remove(deletedRow);

							deletedRow.OnDeleted();

							RowsCollection.RowDeleted( deletedRow );
						}

						// After deleting the row, if the active row has been deleted then set the current
						// row in the band's currency manager as the new active row.
						// 
						if ( wasActiveRow && null == this.Layout.Grid.ActiveRow
							&& this.Layout.Grid is UltraGrid
							&& ((UltraGrid)this.Layout.Grid).SyncWithCurrencyManagerAfterRowDeletionResolved )
						{
							UltraGridBand band = this.Band;
							if ( null != band )
							{
								BindingManagerBase bmgr = band.BindingManager;
								if ( null != bmgr )
								{
									UltraGridRow row = this.GetRowWithListIndex( bmgr.Position );
									if ( null != row )
										this.Layout.Grid.SetTempActiveRow( row, false );
									else
										Debug.Assert( false );
								}
							}
						}
					}
				}
					break;

				case System.ComponentModel.ListChangedType.ItemMoved:
				{
					int oldIndex = e.OldIndex;
					int newIndex = e.NewIndex;

					if ( oldIndex >= 0 && oldIndex < rows.Count && 
						 newIndex >= 0 && newIndex < rows.Count )
					{
						UltraGridRow movedRow = (UltraGridRow)rows[oldIndex];

						// Only move the row if its list index matches the old index.
						//
						if ( null == movedRow || movedRow.ListIndex == oldIndex )
						{
							rows.RemoveAt( oldIndex );
						
							rows.Insert( newIndex, movedRow );
						
							if ( null != this.Layout )
							{
								RowScrollRegion activeRowScrollRegion = this.Layout.ActiveRowScrollRegion;
								bool willScrollbarBeShown = true;
								if ( null != activeRowScrollRegion && ! this.IsRowsDirty )
									willScrollbarBeShown = activeRowScrollRegion.WillScrollbarBeShown( );

								if ( ! this.Band.HasSortedColumns &&
									oldIndex < this.SparseArray.Count && newIndex < this.SparseArray.Count )
								{
									// Don't assume that the oldIndex corresponds to movedRow's index in this.SparseArray.
									// Instead use IndexOf to get the actual index.
									// 
									int sparseArrayOldIndex = this.SparseArray.IndexOf( movedRow );
									if ( sparseArrayOldIndex >= 0 )
									{
										this.SparseArray.RemoveAt( sparseArrayOldIndex );
										this.SparseArray.Insert( newIndex, movedRow );
									}
								}

								if ( null != this.listChanged_LastItemAddedNotification )
								{
									bool shouldFireInitializeRow 
										= this.listChanged_LastItemAddedNotification.fireInitializeRowInItemMoved
										&& this.listChanged_LastItemAddedNotification.newIndex == newIndex;

									this.listChanged_LastItemAddedNotification = null;

									if ( shouldFireInitializeRow && null != movedRow )
									{
										movedRow.FireInitializeRow( );
									}
								}

								// Only do this if we are sync'ing with the currency manager.
								//
								if ( this.Layout.Grid is UltraGrid && ((UltraGrid)this.Layout.Grid).SyncWithCurrencyManager )
								{
									UltraGridRow activeRow = this.Layout.ActiveRow;
									if ( null != activeRow && activeRow.Band == this.Band
										&& ! this.IsRowsDirty )
									{
										UltraGridRow newActiveRow = this.Band.GetCurrentRow( false, true );
										if ( null != newActiveRow )
											this.Layout.Grid.TempActiveRow = newActiveRow;
									}
								}

								// If no scrollbar was going to be shown, reset the first row of the
								// active scroll region.
								//
								if ( ! willScrollbarBeShown && null != activeRowScrollRegion )
									activeRowScrollRegion.FirstRow = null;
							}
						}
					}

					// Dirty the collection if the above logic isn't employed
					//
					else if ( null != rows && null != bindingList &&
						rows.Count != bindingList.Count )
					{
						DirtyRows();
					}

					break;
				}

				case System.ComponentModel.ListChangedType.ItemChanged:
				{
					int index = e.NewIndex;

					if ( index >= 0 && index < rows.Count )
					{
						UltraGridRow row = (UltraGridRow)rows[index];

						if ( null != row )
						{
							// Since a child rows' collection can be comprised of child rows from 
							// multiple bands, if a value changed then mark the verify versions obsolete
							// recursively down the chain.
							//
							row.BumpChildRowsVerifyVersion( );

							if ( row.IsPotentiallyVisibleOnScreen )
							{
								PropertyDescriptor propertyDescriptor = e.PropertyDescriptor;

								UltraDataSourceListChangedEventArgs ultraDataSourceListChangedEventArgs = e as
									UltraDataSourceListChangedEventArgs;

								if ( null != ultraDataSourceListChangedEventArgs )
									propertyDescriptor = ((ListChangedEventArgs)ultraDataSourceListChangedEventArgs).PropertyDescriptor;

								if ( null != propertyDescriptor )
								{
									// Invalidate the specific row/column intersection
									//
									UltraGridColumn column = this.band.Columns.FindColumn( propertyDescriptor );

									if ( column != null )
										row.InvalidateCellAllRegions( column, true, true );
								}
								else
								{
									// Invalidate the entire row
									//
									row.InvalidateItemAllRegions( true );
								}
							}

							if ( null != this.parentRow &&
								 !row.AreAllAncestorsCurrentRows  )
							{
								row.FireInitializeRow();
							}

							row.ParentCollection.NotifyCalcManager_ValueChanged( row );

							UltraGridRowEditTemplate rowEditTemplate = row.RowEditTemplateResolved;
							if ( null != rowEditTemplate && ( rowEditTemplate.IsShown || null != rowEditTemplate.Row ) )
							{
								//reload values of RowAdapters from data source
								rowEditTemplate.DirtyAllProxies( );

								// Refresh the bindings so the values from the data source
								// are picked up by the template and its children.
								//
								rowEditTemplate.RefreshBindings( this.Band );
							}
						}
					}
					else if ( index < 0 )
					{
						// If the index is -1, then all rows need to be considered as having changed.
						// 
						this.DirtyRows( );
					}
					break;
				}

				case ListChangedType.PropertyDescriptorAdded:
					break;
				case ListChangedType.PropertyDescriptorDeleted:
					break;
				case ListChangedType.PropertyDescriptorChanged:
					break;
			}


			
			if ( this.Layout != null && this.Layout.Grid is UltraDropDownBase )
			{
				UltraDropDownBase drop = (UltraDropDownBase)this.Layout.Grid;
				drop.FireListChanged();
			}

			// Reset the check state caches
			// 
			this.DirtyCheckStateCacheValidEntry( null );
			if ( null != this.Band )
			{
				this.Band.DirtyCheckStateCacheValidEntry( null );
			}

		}

		private void OnListChanged(
			object sender, System.ComponentModel.ListChangedEventArgs e )
		{
			try
			{
				this.OnListChangedHelper( e, false );
			}
			catch ( System.Exception )
			{
				throw;
			}

			PropertyDescriptor pd = e.PropertyDescriptor;
			string propertyName = null != pd ? pd.Name : string.Empty;

			// Pass in null for the rows collection instead of this because the change
			// notification came from the data source.
			// 
			CheckedListSettings.DataChangedEventArgs args 
				= new CheckedListSettings.DataChangedEventArgs( null, propertyName, e );

			FireDataChanged( args );
		}

		#endregion // OnListChanged

		internal void BumpRowFiltersVersion()
		{
			this.rowFiltersVersion++;
			if (this.Layout != null)
			{
				// Changing the row filters requires a recalc before any 'get methods' get used
				this.Layout.BumpGrandVerifyVersion();
                this.Layout.BumpCellChildElementsCacheVersion();
			}
		}

		#region BUG#335

		#region TraverseRows

		internal bool InternalTraverseRowsHelper(
			UltraGridBand		band,
			IRowCallback		rowCallback, 
            bool                recursive,
            bool                includeTemplateAddRows 
           )
        {
            return this.InternalTraverseRowsHelper(band, rowCallback, null, recursive, includeTemplateAddRows);
        }

		internal bool InternalTraverseRowsHelper(
			UltraGridBand				band,
			IRowCallback				rowCallback,
            IRowsCollectionCallback     rowsCollectionCallback,
			bool						recursive, 
			bool						includeTemplateAddRows )
		{
            if (rowsCollectionCallback != null &&
                rowsCollectionCallback.ProcessRowsCollection(this) == false)
                return false;

			// Walk through all rows in this row collection and process
			// the ones that belong to the specified band.
			//
            int count = this.Count;

			for (int index = 0; index < count; index ++)
			{
                UltraGridRow currRow = this[index];

				if (currRow.Band == band)
				{
					if (false == rowCallback.ProcessRow(currRow))
						return false;
				}

				// Walk through the subrows, if any.
				if (recursive)
				{
					if (band.IsDescendantOfBand(currRow.Band) || (currRow is UltraGridGroupByRow && band == currRow.Band))
					{
						// A row can have multiple child rows collections (one for
						// each child band), so traverse through all the child row
						// collections and process them recursively.
						//
						if ( null != currRow.ChildBands )
						{
							for ( int i = 0; i < currRow.ChildBands.Count; i++ )
							{
								UltraGridChildBand childBand = currRow.ChildBands[ i ];

								// Recursive calls to process subbands need to start with 
								// the band passed in.
								//
								if ( band == childBand.Band || band.IsDescendantOfBand(childBand.Band) )
								{
									if ( childBand.Rows.InternalTraverseRowsHelper(
										band, rowCallback, rowsCollectionCallback,
										recursive, includeTemplateAddRows ) )
										
										break;
									else
										return false;
								}
							}								
						}
					}
				}
			}

			// If the template add row exists and is in the specified band, process the template add row
			
			// Its faster to call IsTemplateAddRowVisible which caches its value since the next line 
			// referencesthe TemplateAddRow property and forces an allocation
			//
			if ( includeTemplateAddRows && this.IsTemplateAddRowVisible )
			{
				UltraGridRow templRow = this.TemplateAddRow;

				if ( null != templRow && templRow.Band == band )
					if ( false == rowCallback.ProcessRow( templRow ) )
						return false;
			}

            return true;
        }

		internal bool InternalTraverseRowsHelper(
			UltraGridBand		band,
			IRowCallback		rowCallback, 
			bool				recursive )
		{ 
			// pass false to don't allocate or handle template add rows
			//
			return this.InternalTraverseRowsHelper ( band, rowCallback, recursive, false );
		}
		#endregion // TraverseRows

		#region InternalClearHelper
		internal void InternalClearHelper()
		{
			// Clear the scroll sparse array
			//
			if ( null != this.sparseArray )
				this.sparseArray.Clear();

            if ( null != this.unsortedActualRows )
			{
                // Call the helper to dispose the rows
				DisposeRows( this.unsortedActualRows );

                this.unsortedActualRows.Clear();
				this.unsortedActualRows = null;
			}
			this.hasMovedRows = false;
			
		}
		#endregion // InternalClearHelper

		#endregion //BUG#335

		#region Local Property Methods
		internal void DirtyRows()
		{
			this.rowsDirty = true;

			// We should fire initialize row on all rows to reflect any changes made in InitializeRow or InitializeLayout
			// event handlers. Dirty rows method implies a fresh initialization of the rows collection, so fire it.
			// 
			UltraGridBase grid = null != this.Layout ? this.Layout.Grid : null;

			if ( ! this.fireInitializeRowsOnAllRow && null != grid 
				&& grid.RowSynchronizationSuspended )
				this.fireInitializeRowsOnAllRow = true;
			
			// Dirtying the rows collection won't work in cases where the sort comparer or filters
			// have been changed. In such cases we need to manually verify the rows collections.
			//
			if ( grid is UltraGrid )
			{
				UltraGrid gridLocal = (UltraGrid)grid;
				Selected selected = gridLocal.SelectedIfAllocated;
				if ( null != selected ) 
					selected.needsToVerifyRowCollections = true;
			}

			this.BumpVerifyVersion();

			// Bump row filters version if any filters are active
			//
			if ( this.AreAnyFiltersActive )
				this.BumpRowFiltersVersion();

			// Notify the child elements that the parent row's scroll count has changed
			// 
			this.DirtyParentRowScrollCount( );
		}

		internal void BumpVerifyVersion()
		{
			// Increment the verify version so we will iterate the next
			// time we execute a get method
			// 
			this.verifyVersion++;

			// Since the rows were dirtied the summaries need to also be dirtied.
			//
			this.DataChanged_DirtySummaries( );

			// Whenever the rows are dirty, dirty the grand verify version. Pass in false
			// so the current value is not committed.
			//
			if ( null != this.Layout )
				this.Layout.BumpGrandVerifyVersion( );
		}
		#endregion // Local Property Methods
	
		#region SortGroupByRowsHelper


		/// <summary>
		/// Helper method for sorting the group-by rows.
		/// </summary>
		private void SortGroupByRowsHelper()
		{
			// Only do this if we have any rows
			//
			if ( this.SparseArray.Count > 0 )
			{
				UltraGridColumn groupByColumn = this.GroupByColumn;

				if ( null != groupByColumn )
				{
					// Only sort if our current state doesn't already match that of
					// the column's SortIndicator
					//
					if ( SortIndicator.Ascending == groupByColumn.SortIndicator )
					{
						if ( this.verifiedGroupBySortDirectionAscending )
							return;

						if ( null != groupByColumn.GroupByComparer )
						{
							this.SparseArray.Sort( groupByColumn.GroupByComparer );
						}
						else 
						{
							this.SparseArray.Reverse();
						}

						this.verifiedGroupBySortDirectionAscending = true;
					}
					else
					{
						if ( this.verifiedGroupBySortDirectionAscending )
						{
							if ( null != groupByColumn.GroupByComparer )
								this.SparseArray.Sort( groupByColumn.GroupByComparer );

							this.SparseArray.Reverse();
							this.verifiedGroupBySortDirectionAscending = false;
						}
					}
				}
			}
		}
		#endregion // SortGroupByRowsHelper

		
		// On ungrouping we need to ensure that we have a valid ActiveRow. If there is
		// no active row then set it to the row pointed to by the currency manager.
		//
		private void AfterUngroupRows_EnsureActiveRow( )
		{
			UltraGridLayout layout = this.Layout;

			if ( null == this.ParentRow && null != layout && 
				layout.IsDisplayLayout && !this.IsGroupByRows
				&& this.Layout.Grid is UltraGrid )
			{
				UltraGridRow activeRow = layout.Grid.TempActiveRow;

				if ( null == activeRow )
					activeRow = layout.ActiveRow;

				if ( null == activeRow )
				{
					UltraGridRow row = this.Band.GetCurrentRow( false, true );
					if ( null != row )
						layout.Grid.SetTempActiveRow( row, false );
				}
			}
		}

		// Verify method that checks the grouping
		internal	void VerifyGroupByVersion()
		{
			if ( this.band.Layout.GrandVerifyVersion == this.verifiedGrandVersion_VerifyGroupByVersion )
				return;

			if ( this.InSyncRows )
				return;

			// Short circuit this method if we are in the middle
			// of initializing the group-by rows because we don't
			// want it to reenter 
			//
			if ( this.inInitGroupByRows || this.inInitNonGroupByRows )
				return;

			RowsCollection topLevelRows = this.TopLevelRowsCollection;

			if ( topLevelRows.inInitGroupByRows || topLevelRows.inInitNonGroupByRows )
				return;

			SortedColumnsCollection sortedColumns = this.Band.InternalSortedColumns;
			bool groupByRows = ! ( null == (sortedColumns ) );

			// Short circuit method if we are in the middle of processing new sorted columns
			//
			if ( sortedColumns != null && sortedColumns.inProcessingNewSortedColumns )
				return;

			// Keep the grand verify version in effect when this method was last called.
			//
			this.verifiedGrandVersion_VerifyGroupByVersion = this.Band.Layout.GrandVerifyVersion;

			BandReference bandReference = this.Band.HasCalcReference ? this.Band.CalcReference : null;
			if ( null != bandReference )
				bandReference.SuspendVerifyGroupLevelSummaryFormulas( );

			try
			{
				// If the group by rows are non-existant or dirty then recreate them
				//
				if ( this.verifiedGroupByHierarchyBandsVersion != this.band.GroupByHierarchyVersion
					&& ! ( this.ParentRow is UltraGridGroupByRow ) )
				{
					if ( ViewStyleBand.OutlookGroupBy == this.band.Layout.ViewStyleBand && this.band.HasGroupBySortColumns )
						this.InitGroupByRows();
					else
						this.InitNonGroupByRows();

					// Update the verified flag and GroupBy column after calling
					// InitGroupByRows
					this.verifiedGroupByHierarchyBandsVersion = this.band.GroupByHierarchyVersion;
					if ( null != this.GroupByColumn )
					{
						this.verifiedGroupByHierarchyVersion = this.GroupByColumn.GroupByHierarchyVersion;
						this.verifiedGroupBySortDirectionAscending = 
							( SortIndicator.Ascending == this.GroupByColumn.SortIndicator )
							;
					}

					this.UnSelectRowsNotInCollection();

					this.AfterUngroupRows_EnsureActiveRow();

					// fire initializerow event
					// with our branch of the tree
					//
					this.FireInitializeRowsCollection();
				}
			
				// We also need to verify the group by column's hierarchy has not been
				// changed.
				//
				if ( groupByRows && ViewStyleBand.OutlookGroupBy == this.band.Layout.ViewStyleBand )
				{
					UltraGridColumn groupByColumn = this.GroupByColumn;

					if ( null != groupByColumn )
					{
						if ( this.verifiedGroupByHierarchyVersion != groupByColumn.GroupByHierarchyVersion )
						{
							if ( ! this.IsStillValid )
								return;

							this.InitGroupByRows( );

							this.verifiedGroupBySortDirectionAscending = 
								SortIndicator.Ascending == this.GroupByColumn.SortIndicator;

							this.verifiedGroupByHierarchyVersion = 
								this.GroupByColumn.GroupByHierarchyVersion;
							this.verifiedGroupByHierarchyBandsVersion = this.band.GroupByHierarchyVersion;
					
							// Update our col regions so that any GroupByBoxes will get updated
							//
							this.Band.Layout.ColScrollRegions.DirtyMetrics( false ); 

							this.UnSelectRowsNotInCollection();

							this.AfterUngroupRows_EnsureActiveRow( );

							this.FireInitializeRowsCollection();
						}

						// Only sort if our current state doesn't already match that
						// of our GroupBy column
						//
						if ( this.verifiedGroupBySortDirectionAscending != ( SortIndicator.Ascending == groupByColumn.SortIndicator ) )
						{
							this.SortGroupByRowsHelper();

							this.verifiedGroupBySortDirectionAscending =
								SortIndicator.Ascending == groupByColumn.SortIndicator;

							if ( null != this.calcReference && null != this.CalcManger )
								topLevelRows.VerifyGroupByVersion_EnsureNotDirtyRecursiveHelper( );
						}
						else if ( this.sortVersion != this.Band.SortedColumns.SortVersion && null != groupByColumn.GroupByComparer )
						{
							this.SparseArray.Sort( groupByColumn.GroupByComparer );
							this.sortVersion = this.Band.SortedColumns.SortVersion;

							if ( ! this.verifiedGroupBySortDirectionAscending )
								this.SparseArray.Reverse();
						}
					}
				}
			}
			finally
			{
				if ( null != bandReference )
					bandReference.ResumeVerifyGroupLevelSummaryFormulas( true );
			}
		}

		private void VerifyGroupByVersion_EnsureNotDirtyRecursiveHelper( )
		{
			if ( this.IsGroupByRows )
			{
				foreach ( UltraGridGroupByRow groupByRow in (IEnumerable)this )
				{
					RowsCollection rows = groupByRow.Rows;
					if ( null != rows )
					{
						rows.EnsureNotDirty( );
						rows.VerifyGroupByVersion_EnsureNotDirtyRecursiveHelper( );
					}
				}
			}

			if ( this.IsTopLevel )
				this.NotifyCalcManager_RowsCollectionResynced( );
		}

		internal void MaintainScrollPositionHelper( )
		{
			this.MaintainScrollPositionHelper( 0 );
		}

		internal void MaintainScrollPositionHelper( int deltaScrollPos )
		{
			RowScrollRegionsCollection rowScrollRegions = null == this.Layout ? null : this.Layout.RowScrollRegions;
			if ( null != rowScrollRegions )
			{
				for ( int i = 0; i < rowScrollRegions.Count; i++ )
				{
					RowScrollRegion temp = rowScrollRegions[i];
					UltraGridRow firstRow = temp.InternalFirstRow;
					if ( null != firstRow && firstRow.IsDescendantOf( this ) )
					{
						int origScrollPos = ! temp.HasScrollBarInfo ? 0 : temp.ScrollBarInfo.Value;

						origScrollPos = System.Math.Max( 0, origScrollPos + deltaScrollPos );
						if ( origScrollPos >= 0 )
							temp.AfterSortScrollPositionToMaintain = origScrollPos;
					}
				}

				if ( this.IsCardRows && this.IsPotentiallyVisibleOnScreen )
				{
					// No point in maintaining card scroll position when we are in variable 
					// height or compressed card style.
					// 
					if ( CardStyle.VariableHeight != this.Band.CardSettings.StyleResolved
						&& CardStyle.Compressed != this.Band.CardSettings.StyleResolved )
					{
						ColScrollRegionsCollection colScrollRegions = this.Layout.ColScrollRegions;

						for ( int i = 0; i < rowScrollRegions.Count; i++ )
						{
							for ( int j = 0; j < colScrollRegions.Count; j++ )
							{ 
								CardAreaUIElement cardArea = this.GetCardAreaElement( rowScrollRegions[i], colScrollRegions[j], false );
								if ( null != cardArea && ! cardArea.Disposed )
									cardArea.MaintainScrollPositionHelper( );
							}
						}
					}
					
					this.firstVisibleCard = null;
				}

				
			}
		}
	}
}
