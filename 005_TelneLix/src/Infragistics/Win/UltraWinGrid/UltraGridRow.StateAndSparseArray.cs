#region Using directives

using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using System.Windows.Forms;

using System.Drawing.Drawing2D;

#endregion // Using directives


namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Row object for the UltraGrid.
	/// </summary>
	public partial class UltraGridRow : ActivateableGridItemBase, IUIElementTextProvider, IUIElementProvider, Infragistics.Shared.ISparseArrayMultiItem, Infragistics.Shared.ISparseArrayItem
	{



		internal UltraGridRow GetCrossParentSibling( bool previous, bool spanBands )
		{
			// Get our parent
			UltraGridRow parent = this.ParentRow;

			// A row without a parent row has no cross-parent sibling
			if ( parent == null )
				return null;
		
			// The last parent in our ancestors list that has a child band
			// that equals our current level
			UltraGridRow prevParent = null;
			while ( parent != null )
			{
				// Here we look for a previous or next sibling that has all
				// of the children we need ( when we walk up the heirarchy
				// in the first run, the non-void child bands will all be
				// equal. But if spanning bands, then we need to make sure
				// that even if we don't find an upper parent with non-void
				// ancestors than we may still have children, so we check
				// for non-void children on our initial parent

				prevParent = parent.GetSiblingWithChildrenInBand( spanBands ? null : this.band, previous );

				if ( prevParent != null )
				{
					parent = prevParent;
					break;
				}
				else
				{
					prevParent = parent.GetCrossParentSibling( previous, spanBands );
					parent = prevParent;

					if ( parent != null && parent.HasChild( spanBands ? null : this.band, IncludeRowTypes.SpecialRows ) )
						break;
				}
			}
							
			if ( parent == null )
				return null;

			return parent.GetChild( previous ? ChildRow.Last : ChildRow.First, spanBands ? null : this.band, IncludeRowTypes.SpecialRows );
   		}

		internal UltraGridRow GetSiblingWithChildrenInBand( UltraGridBand childBand, bool previous )
		{
			UltraGridRow sibling = this;

			SiblingRow searchDir = previous ? SiblingRow.Previous : SiblingRow.Next;

			// Create an index to the corresponding column in our parent band and we'll 
			// use this index to get our non-void child bands if need be
			//
			int column = childBand == null || childBand.ParentBand == null ? -1 : childBand.ParentColumn.Index;

			// Look through the list of rows for one that has children in the requested band
			//
			bool found = false;

			while ( ! found )
			{
				UltraGridRow siblingCandidate = null;
				siblingCandidate = sibling.GetSibling( searchDir, column < 0, false, IncludeRowTypes.SpecialRows);
				if ( siblingCandidate == null )
					return null;

				sibling = siblingCandidate;

				if ( column < 0 )
				{
					found = sibling.HasChild( false, IncludeRowTypes.SpecialRows);
				}
				else
					found = sibling.HasChild( childBand, IncludeRowTypes.SpecialRows);
			}

			return sibling;
		}

		internal void RestoreAllUnboundCells()
		{
			if ( this.cells != null )
			{
				for ( int i = 0; i < this.cells.Count; i++ )
				{
					if ( this.cells[i] != null )
						this.cells[i].RestoreUnboundData();
				}
			}
		}

		internal void SaveOriginalValForUnboundCells()
		{
			if ( this.cells != null )
			{
				for ( int i = 0; i < this.cells.Count; i++ )
				{
					if ( this.cells.HasCell( i ) )
						this.cells[i].SaveOriginalVal();
				}
			}
		}

		internal override ISelectionStrategy SelectionStrategyDefault
		{
			get
			{
				return ((ISelectionStrategyProvider)this.Band).SelectionStrategyRow;
			}
		}

		/// <summary>
		/// Adds this item to the selected collection.
		/// </summary>
		/// <param name="selected">Collection to add this item to.</param>
		internal override void AddToCollection( Selected selected )
		{
			
			if ( selected == null )
				throw new ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_237"));

			selected.Rows.InternalAdd( this );
		}


		/// <summary>
		/// Removes this item from the selected collection.
		/// </summary>
		/// <param name="selected">Collection to remove this item from.</param>
		internal override void RemoveFromCollection( Selected selected )
		{
			selected.Rows.Remove( this );
		}


		/// <summary>
		/// Returns this row and all rows that intervene between it and
		/// the anchor row.
		/// </summary>
		/// <param name="select">Specifies whether the rows are being selected</param>
		internal SelectedRowsCollection GetRowsForSelection( bool select )
		{
			SelectedRowsCollection rows = new SelectedRowsCollection();

			GridItemBase pivotItem = this.Layout.Grid.ActiveRowScrollRegion.GetPivotItem();

			// determine anchor row; even when shift don't clear other selected rows/cells
			// we can't rely on this.Selected being correct, we need to untoggle using
			// pivotItem if we are inside the initial multiselect
			//
			UltraGridRow anchor = pivotItem as UltraGridRow;

			if ( anchor == null && pivotItem is UltraGridCell )
				anchor = ((UltraGridCell)pivotItem).Row;

			// Couldn't find an anchor row, so return the empty rows collection
			//
			if ( anchor == null )
				return rows;

			// if the initially selected row and this row are not the same add
			// in all the rows between 
			//
			if ( this.OverallSelectionPosition != anchor.OverallSelectionPosition && select )
			{
				NavigateType nav = this.OverallSelectionPosition > anchor.OverallSelectionPosition ?
					NavigateType.Next : NavigateType.Prev;

				UltraGridRow row = this.Layout.GetRelatedVisibleRow( anchor, nav, false, true, true );

				while ( row != null )
				{
					if ( row.Selectable )
						rows.InternalAdd( row );

					if ( row == this )
						break;

					row = this.Layout.GetRelatedVisibleRow( row, nav, false, true, true );
				}
			}

			if ( select )
				rows.InternalInsert( 0, anchor );
			
			return rows;
		}	
		
		//Helper method for AddRange() implementation, since this functionality 
		//in a static setter benefits from not being in the implementation of the
		//static setter		
		internal override void CalcSelectionRange(Selected newSelection, bool clearExistingSelection, bool select, Selected initialSelection)
		{
			GridItemBase pivotItem = this.Layout.Grid.ActiveRowScrollRegion.GetPivotItem();

			if (pivotItem == null || pivotItem is UltraGridCell)
			{
				this.Layout.Grid.ActiveRowScrollRegion.SetPivotItem(this);
				this.CalcSelectionRange(newSelection, clearExistingSelection, select, initialSelection);
				return;
			}

			UltraGridRow anchor = pivotItem as UltraGridRow;

			SelectedRowsCollection rows = this.GetRowsForSelection( select );
				
			foreach( UltraGridRow row in rows )
			{
				newSelection.Rows.InternalAdd(row,false);
			}
			rows = null;

			if (!clearExistingSelection)
			{
				// tell grid that what initial selection was so that we can
				// optimize sync

				long selectPivot = this.OverallSelectionPosition;
			
				long anchorPivot = anchor.OverallSelectionPosition;

				long rowPosition;

				foreach(UltraGridRow row in initialSelection.Rows)
				{
					rowPosition = row.OverallSelectionPosition;

					// if shift selecting down...
					//
					if ( selectPivot > anchorPivot )
					{
						// only add rows outside of our shift range...
						//
						if (  rowPosition < anchorPivot || rowPosition > selectPivot )
							newSelection.Rows.InternalAdd(row);
					}
					else
					{
						// only add rows outside of our shift range...
						//
						if (  rowPosition < selectPivot || rowPosition > anchorPivot )
							newSelection.Rows.InternalAdd(row);
					}
				}

				UltraGrid grid = this.Layout.Grid as UltraGrid;
				if ( grid != null )
				{
					foreach( ColumnHeader header in grid.Selected.Columns )
						newSelection.Columns.InternalAdd(header);
				}
			}
		}

		//Helper method for AddRange() implementation, since this functionality in a static setter
		//benefits from not being in the implementation of the static setter
		internal override void SetInitialSelection(Selected currentSelection, Selected initialSelection)
		{
			if (currentSelection.Rows != null)
			{
				foreach(UltraGridRow row in currentSelection.Rows)
				{
					initialSelection.Rows.InternalAdd(row);
				}

			}
		}



		#region ISparseArrayItem Implementation

		object Shared.ISparseArrayItem.GetOwnerData( Shared.SparseArray context )
		{
			return ( context == this.ParentCollection.SparseArray )
				? this.sortedRows_SparseArrayOwnerData : this.unsortedRows_SparseArrayOwnerData;
		}            

		void Shared.ISparseArrayItem.SetOwnerData( object ownerData, Shared.SparseArray context )
		{
			if ( context == this.ParentCollection.SparseArray )
				this.sortedRows_SparseArrayOwnerData = ownerData;
			else
				this.unsortedRows_SparseArrayOwnerData = ownerData;
		}

		#endregion ISparseArrayItem Implementation

		#region ISparseArrayMultiItem Implementation

		int Shared.ISparseArrayMultiItem.ScrollCount
		{
			get { return this.ScrollCountInternal; }
		}

		/// <summary>
		/// Returns the total number of scrollable rows associated with this item.
		/// </summary>
		internal int ScrollCountInternal
		{
			get
			{
				UltraGridLayout.CachedRowInfo rowInfo = null;
				Dictionary<UltraGridRow, UltraGridLayout.CachedRowInfo> rowData = null;

				if ( this.Layout != null && this.Layout.IsCachingBandInfo )
				{
					rowData = this.Layout.CachedRowData;

					if ( rowData.TryGetValue( this, out rowInfo ) )
					{
						// Check the value to determine if we need to recalc.
						//
						if (rowInfo.ScrollCount > -1)
							return rowInfo.ScrollCount;
					}
				}

				int count = 0;

				if (!this.HiddenInternal)
				{
					if (this.parentCollection.IsFixedAddRow(this))
						return count;

					count++;

					if ( this.Expanded )
					{
						ChildBandsCollection bands = this.ChildBands;

						if ( bands != null )
							count += bands.ScrollCount;
					}
				}
				
				if ( rowData != null )
				{
					if ( rowInfo != null )
					{
						rowInfo.ScrollCount = count;
					}
					else
					{
						if (!rowData.TryGetValue( this, out rowInfo))
						{
							rowInfo = new UltraGridLayout.CachedRowInfo();
							rowData.Add(this, rowInfo);
						}
                        
						rowInfo.ScrollCount = count;
					}
				}

				return count;
			}
		}

		/// <summary>
		/// Returns the row or nested row at the specified index
		/// </summary>
		object Shared.ISparseArrayMultiItem.GetItemAtScrollIndex( int scrollIndex )
		{
			if ( scrollIndex == 0 )
				return this;

			return this.ChildBands.GetItemAtScrollIndex( scrollIndex - 1 );
		}

		#endregion ISparseArrayMultiItem Implementation

		internal void NotifyScrollCountChanged()
		{
			if ( null != this.ParentCollection )
				this.ParentCollection.NotifyRowScrollCountChanged( this );
		}

		/// <summary>
		/// Copies the appearance or cell appearance properties and/or cell 
		/// values from the source row to this row
		/// </summary>
		internal void CopyRowPropertiesFrom( UltraGridRow source, RowPropertyCategories rowProperties )
		{
			#region Appearance

			// Copy clones of the appearance objects...
			//
			if ( (RowPropertyCategories.Appearance & rowProperties) == RowPropertyCategories.Appearance )
			{
				if ( source.HasAppearance )
					this.Appearance = (Infragistics.Win.Appearance)source.Appearance.Clone();

				if ( source.HasCellAppearance )
					this.CellAppearance = (Infragistics.Win.Appearance)source.CellAppearance.Clone();

                if (source.HasPreviewAppearance)
                    this.PreviewAppearance = (Appearance)source.PreviewAppearance.Clone();

				if ( source.HasRowSelectorAppearance )
					this.RowSelectorAppearance = (Infragistics.Win.Appearance)source.RowSelectorAppearance.Clone();
			}

			#endregion Appearance

			#region Expanded

			if ( (RowPropertyCategories.Expanded & rowProperties) == RowPropertyCategories.Expanded )
				this.expanded = source.expanded;

			#endregion Expanded

			#region IsCardCompressed
			if ( this.IsCardStyleCompressed
				&& (RowPropertyCategories.IsCardCompressed & rowProperties) == RowPropertyCategories.IsCardCompressed)
				this.IsCardCompressed = source.IsCardCompressed;

			#endregion IsCardCompressed

			#region Hidden 

			if ( (RowPropertyCategories.Hidden & rowProperties) == RowPropertyCategories.Hidden )
			{
				// we don't use the property here since we don't want the 
				// grid to regen the rows collection here
				//
				this.hidden = source.Hidden;
			}

			#endregion Hidden

			#region RowSpacingBeforeAfter
			if ( (RowPropertyCategories.RowSpacingBeforeAfter & rowProperties) ==
				RowPropertyCategories.RowSpacingBeforeAfter)
			{
				this.rowSpacingBefore = source.rowSpacingBefore;
				this.rowSpacingAfter = source.rowSpacingAfter;
			}
			#endregion RowSpacingBeforeAfter

			#region Height
			if ( source.heightSetManually && 
				(RowPropertyCategories.Height & rowProperties) ==
				RowPropertyCategories.Height)
			{
				this.Height = source.Height;
			}
			#endregion Height

			if ( (RowPropertyCategories.Value   & rowProperties) == RowPropertyCategories.Value ||
				 (RowPropertyCategories.Editor  & rowProperties) == RowPropertyCategories.Editor ||
				 (RowPropertyCategories.UserData & rowProperties) == RowPropertyCategories.UserData )
			{
				if ( !this.IsGroupByRow )
				{
					if ( RowPropertyCategories.UserData == (RowPropertyCategories.UserData & rowProperties) )
						this.Tag = source.Tag;

					ColumnsCollection columns = source.BandInternal == null ? null : source.BandInternal.Columns;

					if ( columns != null )
					{
						int i = 0, count = columns.Count;
						for ( ; i < count; i++ )
						{
							UltraGridColumn column = columns[i];

							UltraGridCell sourceCell = column == null ? null : source.GetCellIfAllocated( column );

							if ( sourceCell != null )
							{
								UltraGridCell destCell = this.BandInternal.Columns.Exists( column.Key ) 
									? this.Cells[column.Key] 
									: null;
								
								if ( destCell != null )
								{
									if ( (RowPropertyCategories.Value & rowProperties) == RowPropertyCategories.Value
										&& !column.IsBound )
										destCell.Value = sourceCell.Value;
									
									if ( (RowPropertyCategories.Editor & rowProperties) == RowPropertyCategories.Editor )
									{
										destCell.Editor			= sourceCell.Editor;
										destCell.ValueList		= sourceCell.ValueList;
									}

									// save off the cell's user data if specified
									//
									if ( (RowPropertyCategories.UserData & rowProperties) == RowPropertyCategories.UserData )
										destCell.Tag  = sourceCell.Tag;
								}
							}
						}
					}
				}
			}

			#region Sync formula cells

			if ( !this.IsGroupByRow )
			{
				if ( source.BandInternal != null && source.Layout != null && source.Layout.CalcManager != null )
				{
					// copy the calculated values of the cells of columns with active formulas
					ColumnsCollection columns = source.BandInternal.Columns;

					if ( columns != null )
					{
						int count = columns.Count;
						for ( int i = 0; i < count; i++ )
						{
							UltraGridColumn column = columns[i];

							if ( column != null && column.HasActiveFormula )
							{
								if ( this.Band.Columns.Exists( column.Key ) )
								{
									UltraGridCell me  = this.Cells[column.Key];
									UltraGridCell src = source.Cells[column];

									FormulaTargetRefBase parentRef = me.CalcReference;
									FormulaTargetRefBase srcRef    = src.CalcReference;
									if ( parentRef != null && srcRef != null )
									{
										parentRef.InternalCopyValueFrom( srcRef );

										// if the values aren't being copied, copy the value
										// calculated by the formula into an unbound cell
										//
										if ( (RowPropertyCategories.Value & rowProperties) != RowPropertyCategories.Value && !column.IsBound )
											me.Value = src.Value;
									}
								}
							}
						}
					}
				}
			} 

			#endregion //Sync formula cells

			#region Cell activation

			if ( ( RowPropertyCategories.CellActivation & rowProperties )
				== RowPropertyCategories.CellActivation && !this.IsGroupByRow )
			{
				this.activation = source.activation;

				// Copy the cells' appearance, hidden state and activation too.
				//
				if ( source.Band != null && source.Band.Columns != null )
				{
					for ( int i = 0; i < source.Band.Columns.Count; i++ )
					{
						UltraGridColumn sourceColumn = source.Band.Columns[i];

						if ( sourceColumn != null )
						{
							if ( source.HasCell( sourceColumn ) )
							{
								UltraGridCell sourceCell = source.Cells[sourceColumn];
								UltraGridCell destCell = null;

								if ( this.Band.Columns.Exists( sourceColumn.Key ) )
									destCell = this.Cells[sourceColumn.Key];

								if ( destCell != null )
								{
									if ( sourceCell.HasAppearance && sourceCell.Appearance.HavePropertiesBeenSet( AppearancePropFlags.AllRender ) )
										destCell.Appearance = (Appearance)sourceCell.Appearance.Clone();


									// copy cell hidden
									if ( sourceCell.Hidden )
										destCell.Hidden = true;

									destCell.Activation = sourceCell.Activation;

									destCell.IgnoreRowColActivation = sourceCell.IgnoreRowColActivation;
								}
							}
						}
					}
				}
			}

			#endregion Cell activation

			#region Child Bands
			
			// Now go through the child bands and copy their
			// rows collections' print related settings.
			//
			if ( source.childBands != null && this.ChildBands != null )
			{
				for ( int i = 0; i < source.ChildBands.Count; i++ )
				{
					UltraGridChildBand sourceBand = source.ChildBands[i];

					if ( sourceBand != null && sourceBand.HaveRowsBeenInitialized )
					{
						// Look up the band by key in the childBands collection
						//
						UltraGridChildBand destBand = null;

						if ( this.ChildBands.Exists( sourceBand.Band.Key ) )
							destBand = this.ChildBands[ sourceBand.Band.Key ];

						if ( destBand != null )
						{
							UltraGridRow.CopyPrintRelatedSettings( sourceBand.Rows, destBand.Rows );
						}
					}
				}
			}
			#endregion Child Bands

			#region Description

			if ( ( RowPropertyCategories.Description & rowProperties ) == RowPropertyCategories.Description )
			{
				this.description = source.description;
			}
			#endregion
		}

		internal static void CopyPrintRelatedSettings( RowsCollection source, RowsCollection dest )
		{
			// Move and sort rows
			CopyRowOrder( source, dest );

			// Copy the column filters
			CopyColumnFilters( source, dest );

			// Copy the formula summary values
			CopyFormulaSummaryValues( source, dest );

			// Copy the fixed rows
			CopyFixedRows( source, dest );
		}

		private static void CopyRowOrder( RowsCollection source, RowsCollection dest )
		{
			// If they have not explicitly moved rows, we don't need to do any work here
			if ( !source.hasMovedRows )
				return;

			dest.EnsureNotDirty();

			Infragistics.Shared.SparseArray newList = dest.UnSortedActualRows;

			bool invalidateRows = false;

			// Keep the dest band's current rows so they can be restored if the
			// order can't be synced.
			UltraGridRow[] rows = dest.SparseArray.ToArray( typeof( UltraGridRow ) ) as UltraGridRow[];

			Dictionary<UltraGridRow, UltraGridRow> map = null;

			bool isGroupByRows = source.IsGroupByRows;

			// If we are in a grouped by band, we can't just use the indexes to sync the rows.		
			// It is possible that the groups will not exist in the same order or exist at all,
			// so we need to instead map the visible grouped by rows.
			if ( isGroupByRows )
			{
				map = new Dictionary<UltraGridRow, UltraGridRow>( source.Count );

				List<UltraGridRow> uninvolvedDestRows = new List<UltraGridRow>( rows );

				foreach ( UltraGridRow sourceRow in source )
				{
					bool wasMapped = false;

					UltraGridGroupByRow sourceGroupByRow = (UltraGridGroupByRow)sourceRow;
					object sourceValue = sourceGroupByRow.Value;

					foreach ( UltraGridRow destRow in uninvolvedDestRows )
					{
						UltraGridGroupByRow destGroupByRow = (UltraGridGroupByRow)destRow;
						object destValue = destGroupByRow.Value;

						if ( object.Equals( sourceValue, destValue ) )
						{
							// If they are equivalent, the groups match and we don't need to sync the rows in the group
							// until after the rows collection is generated.
							map[sourceRow] = destRow;
							uninvolvedDestRows.Remove( destRow );
							wasMapped = true;
							break;
						}
					}

					// If we could not map a group to a group on the destination band, the
					// order can't be synced.
					if ( !wasMapped )
					{
						invalidateRows = true;
						break;
					}
				}
			}

			// Clear the array and add the rows back into it in the correct order
			dest.SparseArray.Clear();

			foreach ( UltraGridRow sourceRow in source )
			{
				if ( !isGroupByRows )
				{
					int listIndex = sourceRow.ListIndex;

					if ( listIndex >= 0 && listIndex < newList.Count )
						dest.SparseArray.Add( newList[listIndex] );
					else
					{
						// ListIndex was not valid, so there is a more severe sync error and we need to
						// clear the changes and just copy them exactly as they were.
						invalidateRows = true;
						break;
					}
				}
				else
				{
					if ( map.ContainsKey( sourceRow ) )
						dest.SparseArray.Add( map[sourceRow] );
					else
					{
						// A group has changed, so there is a more severe sync error and we need to
						// clear the changes and just copy them exactly as they were.
						invalidateRows = true;
						break;
					}
				}
			}

			if ( invalidateRows )
			{
				// Restore the original order of the rows.
				dest.SparseArray.Clear();
				dest.SparseArray.AddRange( rows );
			}
		}

		internal static void CopyFixedRows( RowsCollection source, RowsCollection dest )
		{
			if ( dest.HasFixedRowsBeenAllocated )
				dest.FixedRows.Clear();

			if ( source.HasFixedRowsBeenAllocated )
			{
				foreach ( UltraGridRow sourceRow in source.FixedRows )
				{
					UltraGridRow destRow = dest.GetRowFromPrintRow( sourceRow );

					if ( destRow != null )
						dest.FixedRows.Add( destRow );
				}
			}
		}

		private static void CopyColumnFilters( RowsCollection source, RowsCollection dest )
		{
			if ( source == null || dest == null )
				return;
   
			// Copy the filters
			if ( source.HasColumnFilters )
				dest.ColumnFilters.InitializeFrom( source.ColumnFilters, PropertyCategories.All );
		}

		private static void CopyFormulaSummaryValues( RowsCollection source, RowsCollection dest )
		{
			if ( source == null || dest == null )
				return;

			if ( !source.Band.HasSummaries )
				return;
   
			// Get the collections
			SummaryValuesCollection sourceSummaries = source.SummaryValues;
			SummaryValuesCollection destSummaries = dest.SummaryValues;

			// Go through each dest summary
			for ( int i = 0; i < destSummaries.Count; i++ )
			{
				SummaryValue destSummary = destSummaries[i];

				// Get the source equivalent summary
				SummaryValue sourceSummary = sourceSummaries.GetFormulaSummaryFromPrintFormulaSummary( destSummary );

				if ( sourceSummary == null )
					continue;

				// Get the calc references
				FormulaTargetRefBase sourceCalcRef = sourceSummary.CalcReference;
				FormulaTargetRefBase destCalcRef = destSummary.CalcReference;

				if ( destCalcRef == null || sourceCalcRef == null )
					continue;

				// Sync the calc places
				object oldValue = destSummary.Value;
				destCalcRef.InternalCopyValueFrom( sourceCalcRef );

				destSummary.OnSummaryValueChanged( oldValue, destSummary.Value );
			}
		}

		/// <summary>
		/// Called when the row is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			UltraGridLayout layout = this.Layout;
                        
			if ( this.selectedValue )
			{
				UltraGrid grid = layout.Grid as UltraGrid;
				if ( !layout.Disposed && grid != null)
				{
					grid.Selected.Rows.Remove( this );
				}
			}            

            if (this.appearance != null)
            {
                if (null != layout)
                    layout.RemoveMulticastAppearance(this.appearance, this);

                this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.appearance = null;
            }

            if (this.cellAppearance != null)
            {
                if (null != layout)
                    layout.RemoveMulticastAppearance(this.cellAppearance, this);

                this.cellAppearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.cellAppearance = null;
            }

            if (this.rowSelectorAppearance != null)
            {
                if (null != layout)
                    layout.RemoveMulticastAppearance(this.rowSelectorAppearance, this);

                this.rowSelectorAppearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.rowSelectorAppearance = null;
            }

            if (this.previewAppearance != null)
            {
                if (null != layout)
                    layout.RemoveMulticastAppearance(this.previewAppearance, this);

                this.previewAppearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.previewAppearance = null;
            }

			if ( null != this.cells )
				this.cells.Dispose();
			this.cells = null;

			if ( null != this.childBands )
				this.childBands.Dispose();

			this.listObject = null;

			this.listObject_ForComparison = null;

			base.OnDispose();
		}

		/// <summary>
		/// Gets the grid's AccessibilityObject for this row.
		/// </summary>
		public AccessibleObject AccessibilityObject
		{
			get
			{
				if ( null == this.accessibilityObject )
				{
					UltraGridBase grid = this.band.Layout.Grid;
					if ( null != grid )
						this.accessibilityObject = grid.CreateAccessibilityInstance(this);
				}
				return this.accessibilityObject;
			}
		}

		internal AccessibleObject ColHeadersAccessibilityObject
		{
			get
			{
				if ( this.HiddenResolved )
				{
					return null;
				}

				foreach(VisibleRow visibleRow in this.Layout.ActiveRowScrollRegion.VisibleRows)
				{
					if (visibleRow.Row == this && visibleRow.HasHeader)
					{
						if ( this.colHeadersAccessibilityObject == null )
						{
							this.colHeadersAccessibilityObject = this.Layout.Grid.CreateAccessibilityInstance( new HeadersCollection.HeadersAccessibleObject( this ) );
						}

						return this.colHeadersAccessibilityObject;
					}
				}

				return null;
			}
		}

		internal RowReferenceBase CalcReference
		{
			get
			{
				if (null == this.calcReference && null != this.Layout)
				{
					if (!this.IsGroupByRow)
						this.calcReference = new RowReference(this);
					else
						this.calcReference = new GroupByRowReference((UltraGridGroupByRow)this);
				}		
		
				return this.calcReference;
			}
		}

		internal bool HasCalcReference
		{
			get
			{
				return null != this.calcReference;
			}
		}

		internal int OverallHierarchyLevel
		{
			get
			{
				UltraGridRow parentRow = this.ParentRow;
				if (parentRow == null)
					return 0;
				return parentRow.OverallHierarchyLevel + 1;
			}
		}		

		internal void InvalidateItemAllRegions( bool recalcRects, bool dirtyMergedCell)
		{
			this.InvalidateItemAllRegions( recalcRects );

			// We need to make sure that if the resize occurs, the continued row will
			// still occur. When recalculating rects, if the row is continuation of a
			// previous row, it will be skipped as it cannot be resized.  This is necessary
			// because we need to maintain the uniqueness of the UIElements.  However, 
			// to make sure that the continued row remains, and we don't have a viewportinfo
			// constructed gap, mark the row as dirty.
			if ( dirtyMergedCell )
				this.parentCollection.MergedCell_RowStateChanged( this, MergedCell.State.Invalidate );
		}

		internal void InvalidateCellAllRegions( UltraGridColumn column, bool invalidate, bool dirtyChildElems)
		{            
			if ( this.IsPotentiallyVisibleOnScreen && null != this.Layout )
			{
				RowScrollRegionsCollection rsrColl = this.Layout.RowScrollRegions;
				ColScrollRegionsCollection csrColl = this.Layout.ColScrollRegions;
				for ( int c = 0; c < csrColl.Count; c++ )
				{
					for ( int r = 0; r < rsrColl.Count; r++ )
					{
						// Pass in false for createIfNotFound.
						//
						UIElement rowElem = this.GetUIElement( rsrColl[r], csrColl[c], false );
						if ( null != rowElem )
							rowElem = rowElem.GetDescendant( typeof( CellUIElementBase ), column );
						
						if ( null != rowElem )
						{
							if ( dirtyChildElems )
								rowElem.DirtyChildElements( invalidate );
							else if ( invalidate )
								rowElem.Invalidate( );
						}
					}
				}
			}			
		}


		internal override void InvalidateElem( UIElement element, bool recalcRects )
		{
			#region Selection Border optimization

			// if the element passed in has a RowColRegionIntersectionUIElement for its closest ancestor,
			// and the selection overlay border settings are enabled, we'll just invalidate
			// the rect established by that border, unless we also need to recalc the rects
			// we invalidate everything below
			if (element != null)
			{
				RowColRegionIntersectionUIElement ancestorAsRCRIUI = element.GetAncestor(typeof(RowColRegionIntersectionUIElement)) as RowColRegionIntersectionUIElement;
				if (ancestorAsRCRIUI != null)
				{
					int selOverlayThickness = this.Layout.SelectionOverlayBorderThicknessResolved;
					if (selOverlayThickness > 0 && this.Layout.SelectionOverlayBorderColorResolved != Color.Empty)
					{
						UltraGrid grid = this.GetGrid() as UltraGrid;
						if (grid != null)
						{
							Rectangle rect = element.Rect;

							// expand the rect by the overlay thickness
							rect.Inflate(selOverlayThickness, selOverlayThickness );

							// invalidate the rect on the editor container control (cause 
							// that's where the RowColRegionIntersectionUIElements are drawn
							grid.EditorContainerControl.Invalidate(rect);
							
							// if we don't need to recalc rects then we're done. otherwise
							// we can fall through and have the base class invalidate this entire
							// element
							if (!recalcRects)
								return;
						}
					}
				}
			}

			#endregion Selection border optimization

			// Call the base class InvalidateElem method
			base.InvalidateElem( element, recalcRects );

			if ( recalcRects )
			{
				// Tell the rowelem to recalc it's cellelems
				RowUIElement rowElem = element as RowUIElement;

				if ( rowElem != null )
				{
					RowCellAreaUIElementBase cellAreaElem = (RowCellAreaUIElementBase)GridUtils.GetChild( rowElem, typeof( RowCellAreaUIElementBase ) );
					if ( cellAreaElem != null )
						cellAreaElem.cellElemsDirty = true;
				}
			}
		}

		#region DataError Support

		internal bool HasDataError()
		{
			return this.HasDataError( null );
		}

		internal bool HasDataError(UltraGridColumn column)
		{
			string error = this.GetDataError( column );

			return error != null && error.Length > 0;
		}

		internal string GetDataError()
		{
			return this.GetDataError( null );
		}

		internal string GetDataError( UltraGridColumn column )
		{
			bool suppportsError = null == column ? this.band.SupportsDataErrorInfoOnRowsResolved :
				column.SupportsDataErrorInfoResolved;

			if (suppportsError  && !this.Layout.Grid.DesignMode)
			{
				System.ComponentModel.IDataErrorInfo dataErrorInfo = this.GetDataErrorInfo();

				if ( null != dataErrorInfo )
				{
					if ( null == column )
						return dataErrorInfo.Error;
					if ( !column.IsBound )
						return null;

					return dataErrorInfo[column.Key];
				}
			}

			return null;
		}

		internal System.ComponentModel.IDataErrorInfo GetDataErrorInfo()
		{
			return this.ListObject as System.ComponentModel.IDataErrorInfo;
		}
   


		internal System.Drawing.Image GetDataErrorImage( out AppearanceData appData )
		{
			return this.GetDataErrorImage( null, out appData );
		}

		internal System.Drawing.Image GetDataErrorImage( UltraGridColumn column, out AppearanceData appData )
		{
			Type type = column == null ? typeof(UltraGridRow) : typeof(UltraGridCell);

			ResolveAppearanceContext context = new ResolveAppearanceContext( type, AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign | AppearancePropFlags.ImageAlpha );

			appData = new Infragistics.Win.AppearanceData();

			if ( column != null )
			{
				context.Role = StyleUtils.GetRole( this.Layout, StyleUtils.Role.Cell, out context.ResolutionOrder );

				// merge band override first, then override from layout
				this.band.MergeOverrideAppearances( ref appData,  
					ref context, UltraGridOverride.OverrideAppearanceIndex.DataErrorCellAppearance, RoleState.Normal );

				if ( 0 != context.UnresolvedProps )
				{
					this.Layout.MergeOverrideAppearances( ref appData,  
						ref context, UltraGridOverride.OverrideAppearanceIndex.DataErrorCellAppearance, RoleState.Normal );
				}
			}
			else
			{
				context.Role = StyleUtils.GetRole( this.Layout, StyleUtils.Role.RowSelector, out context.ResolutionOrder );

				// merge band override first, then override from layout
				this.band.MergeOverrideAppearances( ref appData,  
					ref context, UltraGridOverride.OverrideAppearanceIndex.DataErrorRowSelectorAppearance, RoleState.Normal );

				if ( 0 != context.UnresolvedProps )
				{
					this.Layout.MergeOverrideAppearances( ref appData,  
						ref context, UltraGridOverride.OverrideAppearanceIndex.DataErrorRowSelectorAppearance, RoleState.Normal );
				}
			}

			if ( appData.Image == null )
				appData.Image = this.Layout.DataErrorImageFromResource;


			return appData.GetImage( this.Layout.Grid == null ? null : this.Layout.Grid.ImageList );
		}

		#endregion //DataError Support

		internal UltraGridRow GetLastVisibleChildRow()
		{
			if ( null == this.ChildBands )
				return null;

			return this.ChildBands.GetLastVisibleRow();
		}
	}
}
