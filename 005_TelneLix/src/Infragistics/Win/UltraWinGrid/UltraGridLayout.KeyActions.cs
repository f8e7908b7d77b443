/*
 * Turns keyboard action codes into grid behavior for the layout. PerformAction runs simple
 * commands directly against the active cell or row: edit mode, drop-downs, undo, expand and
 * collapse, commit, and clipboard operations. Every other code goes to GetSelectableItem, which
 * picks the target cell or row, and the target's selection strategy then activates or selects it.
 * GetSelectableItem relies on GetNextCell, GetAboveBelowCell, GetNextRow and the first/last
 * helpers, which walk columns and rows and pass over disabled items or items the strategy refuses.
 * These helpers share the layout's snaking flag, which follows movement through card rows, and
 * PerformAction wraps page moves in BeginUpdate and EndUpdate.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Resources;
using System.Security.Permissions;
using System.Runtime.Serialization;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics;
using Infragistics.Win;
using System.Drawing.Imaging;

namespace Infragistics.Win.UltraWinGrid
{
		#region UltraGridLayout

    /// <summary>
    /// Used to maintain the settings for the grid display layout.
    /// </summary>
    public partial class UltraGridLayout 
        : Infragistics.Shared.KeyedSubObjectBase  
        , System.ICloneable
        , Infragistics.Win.UltraWinGrid.ISelectionStrategyProvider
        , System.Runtime.Serialization.ISerializable
        , Infragistics.Win.IImageListProvider
        , Infragistics.Win.ISupportPresets
    {
        #region UIElementSorceUpdate

		#region PerformAction
        /// <summary>
        /// Returns true when the action was handled. It returns false when an undo finds no active
        /// cell or row, when Grid is not an UltraGrid for the cell activation cases, when a commit
        /// does not take, or when navigation finds no target or no strategy. Shift and Ctrl matter
        /// only for the activation and navigation paths.
        /// </summary>
        internal bool PerformAction( UltraGridAction actionCode, bool shiftKeyDown, bool ctlKeyDown )
        {
            // Each code in this switch acts at once and returns. A code not listed here falls out
            // of the switch into the selection-driven navigation further down.
            switch ( actionCode ) 
            {	
                // This case and most simple commands below return true even when there is no
                // active cell or row, so the key counts as handled either way.
                case UltraGridAction.ToggleEditMode:
                    if ( null != this.ActiveCell )
                        this.ActiveCell.ToggleEditMode();
                    return true;
                case UltraGridAction.ToggleDropdown:
                    if ( null != this.ActiveCell )
                        this.ActiveCell.ToggleDropDown();
                    return true;
                // Region moves do not depend on the active cell or row.
                case UltraGridAction.NextRegion:
                    this.ActivateNextRegion();
                    return true;					
                case UltraGridAction.PrevRegion:
                    this.ActivatePreviousRegion();
                    return true;					
                // Unlike most commands here, undo reports false when there is nothing to act on,
                // so the key is reported as unhandled.
                case UltraGridAction.UndoCell:
                    if ( null == this.ActiveCell )
                        return false;
                    this.ActiveCell.CancelUpdate();					
                    return true;
                case UltraGridAction.UndoRow:
                    if ( null == this.ActiveRow )
                        return false;
                    this.ActiveRow.CancelUpdate();
                    return true;
                case UltraGridAction.CloseDropdown:
                    if ( null != this.ActiveCell )
                        this.ActiveCell.HideDropDown();
                    return true;
                case UltraGridAction.EnterEditMode:
                    if ( null != this.ActiveCell )
                        this.ActiveCell.EnterEditMode( false );
                    return true;
                case UltraGridAction.EnterEditModeAndDropdown:
                    if ( null != this.ActiveCell )
                    {
                        bool entered = this.ActiveCell.EnterEditMode( false, true );
                        // We should only drop down if the entering of edit mode does not display a drop down (such as a 
                        // button).
                        if (!entered)
                            this.ActiveCell.ShowDropDown();
                    }
                    return true;
                case UltraGridAction.ExpandRow:
                    if ( null != this.ActiveRow )
                        this.ActiveRow.Expanded = true;
                    return true;					
                case UltraGridAction.DeleteRows:
                    this.DeleteSelectedRows( true );
                    return true;

                // Clearing goes through the grid, not the layout. It returns false only when Grid
                // is not an UltraGrid.
                case UltraGridAction.DeactivateCell:
                    
                    UltraGrid g = this.Grid as UltraGrid; 
                    if (g == null)
                        return false;

                    g.ActiveCell = null;
                    return true;                    

                // Activates a cell in the active row. True is still returned when nothing changes,
                // for example when there is no active row or it is a group-by row.
                case UltraGridAction.ActivateCell:
                    {
                        UltraGrid grid = this.Grid as UltraGrid;
                        if ( grid == null )
                            return false;

                        if (this.ActiveRow != null && !this.ActiveRow.IsGroupByRow)
                        {
							UltraGridCell cell = null;
							UltraGridColumn col;
							// The search starts at the first visible column of the active column
							// scroll region, not at the current active cell.
							col = this.ActiveRow.Band.GetFirstVisibleCol( this.grid.ActiveColScrollRegion, false );
							if ( col != null )
							{
								cell = this.ActiveRow.Cells[ col ];
								
								// PPD 6/27/03
								// Loop until this cell is the ActiveCell, or it can be selected.
								while ( ( null != cell ) &&
									( cell.IsDisabled && !( cell == this.ActiveCell ) ) )
								{
									// Steps forward inside the active row only, with band, row and
									// parent spanning all off. Example: with columns A (disabled)
									// and B, A fails the test and GetNextCell returns B, which
									// ends the loop. When the row runs out of columns GetNextCell
									// returns null, which also ends it.
									cell = this.GetNextCell( true,
                                                 this.ActiveRow, 
                                                 cell, 
                                                 shiftKeyDown, 
                                                 ctlKeyDown,
												 false,
												 false, 
												 false );
								}

							}
                        
							if ( null != cell )
							{
								// The repaint is forced only when the layout now reports this cell
								// as its active cell.
								grid.ActiveCell = cell;

								if (cell == ActiveCell)
									this.grid.Update();                            
							}
						}
                    }
                    return true;
                case UltraGridAction.CollapseRow:
                    if ( null != this.ActiveRow )
                        this.ActiveRow.Expanded = false;
                    return true;	
                case UltraGridAction.ToggleCheckbox:
                    if ( null != this.ActiveCell && this.ActiveCell.CanBeModified )
						this.ActiveCell.ToggleCheckBox();
                    return true;
                case UltraGridAction.ExitEditMode:
                    if ( null != this.ActiveCell ) 
                        this.ActiveCell.ExitEditMode();
                    return true;
	
                // Returns true only when filters were applied or the row's Update succeeded. Every
                // other path ends in false.
                case UltraGridAction.CommitRow:
                {
                    UltraGridRow row = this.ActiveRow;

                    // JM 05.09.01 - ADD - Filter Row related - START - New
                    //
                    UltraGridFilterRow filterRow = row as UltraGridFilterRow;

                    // A filter row commits by applying its filters and never calls Update.
                    if ( filterRow != null )
                    {
                        filterRow.ApplyFilters();
					
                        return true;
                    }
                    //
                    // JM 05.09.01 - ADD - New - END

                    if ( row != null )
                    {
                        // JM & AS 07.03.01 - Can't perform an update on the current add row unless
                        //                    it has been modified by the user (so that it becomes
                        //                    a visible row).
                        //
                        if ( row != row.ParentCollection.CurrentAddRow || row.ParentCollection.CurrentAddRowModifiedByUser )
                        {							
                            UltraGridCell cell = this.ActiveCell;
                            
                            // An editing cell is closed first. The active cell is then read again
                            // because leaving edit mode can change it. If a cell is still editing,
                            // the commit is abandoned and false is returned.
                            if (cell != null && cell.IsInEditMode) 
                                cell.ExitEditMode( false, false );
							
                            cell = this.ActiveCell;
							
                            if (cell == null || !cell.IsInEditMode)
                            {
                                // JM 05.02.01 - In the case of a template add row, cache a bool indicating whether we
                                // were currently on the modified template add row.
                                //
                                bool activeRowIsModifiedTemplateAddRow = row.IsAddRowFromTemplate;

                                // The flag is read before Update because Update can turn the row
                                // into an ordinary data row.
                                if ( row.Update() )
                                {
                                    // AS 3/30/04 UWG3192
                                    // We can't update the template add row until we have updated the active row. Otherwise
                                    // the updating code will assume we are moving off the add row and return also without
                                    // creating a pseudo add row. We will let the framework handle the transition.
                                    //
                                    cell = this.ActiveCell; 
                            
                                    // A new template add row is added only when every condition
                                    // holds: the committed row is still active, the collection
                                    // shows a template add row, all ancestors are expanded, and no
                                    // cell has gone into edit mode.
                                    if ( activeRowIsModifiedTemplateAddRow && row == this.ActiveRow && TemplateAddRowLocation.None != row.ParentCollection.TemplateRowLocationResolved && row.AllAncestorsExpanded )
                                    {
                                        // JM 05.03.01 - If the active row was the modified template add row then
                                        // we need to add the template add row to the data list.
                                        //
                                        if ( null == cell || !cell.IsInEditMode )
                                        {
                                            row.ParentCollection.AddTemplateAddRowToDataList( true );		
                                        }
                                    }
                                    return true;
                                }
                            }
                        }
                    }

                    return false;
                }
                // Clipboard, cell delete and undo/redo codes pass straight to
                // PerformMultiCellOperation, and its result is returned unchanged.
                case UltraGridAction.Copy:
                {
                    return this.PerformMultiCellOperation( MultiCellOperation.Copy );
                }
                case UltraGridAction.Cut:
                {
                    return this.PerformMultiCellOperation( MultiCellOperation.Cut );
                }
                case UltraGridAction.DeleteCells:
                {
                    return this.PerformMultiCellOperation( MultiCellOperation.Delete );
                }
                case UltraGridAction.Paste:
                {
                    return this.PerformMultiCellOperation( MultiCellOperation.Paste );
                }
                case UltraGridAction.Undo:
                {
                    return this.PerformMultiCellOperation( MultiCellOperation.Undo );
                }
                case UltraGridAction.Redo:
                {
                    return this.PerformMultiCellOperation( MultiCellOperation.Redo );
                }
            }

            //for stopUpdate and BeginUpdate like behavior
            bool isToggleUpdate = false;
			// isToggleUpdate records a BeginUpdate that the finally block must balance with
			// EndUpdate. isUpdated records that the strategy handled the key, so the finally block
			// repaints.
			bool isUpdated = false;

#region TRY
            try
            {
                // Painting is suspended only when the grid is not already inside an update, so
                // this method never nests a BeginUpdate of its own.
                if (!((UltraGrid)this.Grid).IsUpdating )
                {
                    UltraGrid g = (UltraGrid)this.Grid;
                    if( UltraGridAction.PageUpRow == actionCode         ||
                        UltraGridAction.PageDownRow == actionCode       ||
                        UltraGridAction.PageUpCell == actionCode        ||
                        UltraGridAction.PageDownCell == actionCode)
                    {
						bool isRowScrollRegionVisible = false;

						// The flag is true only when the page move can scroll. For Page Up the
						// first scrollable row must not be visible yet; for Page Down the last one
						// must not be. Example: if the first scrollable row is already on screen,
						// Page Up leaves painting alone.
						if (UltraGridAction.PageUpRow == actionCode || UltraGridAction.PageUpCell == actionCode)
						{
							isRowScrollRegionVisible = !this.ActiveRowScrollRegion.IsFirstScrollableRowVisible();
						}
						else
						{
							isRowScrollRegionVisible = !this.ActiveRowScrollRegion.IsLastScrollableRowVisible();
						}

						if (isRowScrollRegionVisible)
                        {
                            isToggleUpdate = true;                        
                            g.BeginUpdate();          
                        }
					}					
                }
				
                //save off edit mode 
                bool isInEditMode = null != this.ActiveCell ? this.ActiveCell.IsInEditMode : false;

                //save off the activecell's band so that we may see if it changed
                UltraGridBand currBand = null == this.ActiveCell ? null : this.ActiveCell.Band;

                // The two values captured just above record whether the active cell was editing
                // and its band, taken before the move; they decide later whether a tabbed-to cell
                // gets SetFocusAndActivate. GetSelectableItem may clear shiftKeyDown, and the
                // strategy receives that cleared value.
                GridItemBase obj = this.GetSelectableItem(actionCode, ref shiftKeyDown, ctlKeyDown);

                // With no target, or no strategy for it, the method returns false. The finally
                // block still runs and ends any update it began.
                if (obj != null)
                {
                    Infragistics.Win.ISelectionStrategy strategy = grid.GetSelectionStrategy(obj);

                    if (strategy != null)
                    {
                        bool toggleItemSelection = false;

                        // Only ToggleCellSel and ToggleRowSel toggle. For those codes
                        // GetSelectableItem returned the active cell or row itself.
                        bool attemptToToggle = 
                            actionCode == UltraGridAction.ToggleCellSel ||
                            actionCode == UltraGridAction.ToggleRowSel;
							
                        if (attemptToToggle)
                            toggleItemSelection = true;

                        //Don't allow us to update while selecting, as we may end up here again through
                        //the aftercellactivate call otherwise
                        //
                        this.dontUpdateWhenSelecting = true;

                        bool retVal = true;
                        try
                        {
                            // The strategy's result becomes the method's result and sets isUpdated
                            // for the repaint.
                            retVal = strategy.ProcessKeyBoardItem(obj, shiftKeyDown, ctlKeyDown, toggleItemSelection);
                        }
                        finally
                        {
                            // The flag is reset in finally so an exception from the strategy
                            // cannot leave it set.
                            this.dontUpdateWhenSelecting = false;
                        }
							
                        if (retVal)
                            isUpdated = true;

                        // After a successful tab onto a cell, SetFocusAndActivate runs in two
                        // cases: the previous active cell was editing in the same band, or the new
                        // cell's click action is Edit or EditAndSelectText. Example: editing a
                        // cell and tabbing to another cell of that band calls it whatever the
                        // target's click action; tabbing from a cell that was not editing calls it
                        // only for those two click actions.
                        if (!toggleItemSelection && retVal && obj is UltraGridCell &&
                            (actionCode == UltraGridAction.NextCellByTab ||
                             actionCode == UltraGridAction.PrevCellByTab))
                        {
                            UltraGridCell cell = (UltraGridCell)obj;

                            if ((isInEditMode && currBand == cell.Band) ||
                                (cell.CellClickActionResolved == CellClickAction.Edit ||
                                 cell.CellClickActionResolved == CellClickAction.EditAndSelectText))
                            {
                                cell.SetFocusAndActivate(false, true, true);
                            }
                        }

                        return retVal;
                    }
                }

				return false;
            }
#endregion //TRY
#region FINALLY
            finally
            {
                //only toggle the update if we have toggled it
                if (isToggleUpdate)
                {
                    UltraGrid g = (UltraGrid)this.Grid;
                    // EndUpdate runs only when this call made the matching BeginUpdate, even if
                    // navigation threw.
                    g.EndUpdate();
                }
				
                if (isUpdated)
                {
                    UltraGrid g = (UltraGrid)this.Grid;
                    // Forces a repaint after the strategy reported that it handled the keyboard
                    // item.
                    g.Update();
                }
            }
#endregion //FINALLY
        }
		#endregion //PerformAction

		#region GetSelectableItem

		/// <summary>
		/// Maps a navigation or toggle action to the cell or row it should land on, starting from
		/// the active cell or row. It returns null when there is no move or the code is not a
		/// navigation code. shiftKeyDown is passed by reference: the tab row actions and
		/// PrevCellByTab clear it, and PerformAction hands the cleared value to the strategy. The
		/// first/last row cases also scroll the active row scroll region.
		/// </summary>
		internal GridItemBase GetSelectableItem(UltraGridAction actionCode, ref bool shiftKeyDown, bool ctlKeyDown)
		{
			UltraGridCell cell = null;
			UltraGridRow row = null;
			
			switch (actionCode)
			{
                case UltraGridAction.NextRow:
                case UltraGridAction.PrevRow:
                case UltraGridAction.NextRowByTab:
                case UltraGridAction.PrevRowByTab:
                    {
                        NavigateType type;

                        if (actionCode == UltraGridAction.NextRow || actionCode == UltraGridAction.NextRowByTab)
                            type = NavigateType.Next;
                        else
                            type = NavigateType.Prev;

                        bool spanParents = true;

                        // Tab-based row moves clear Shift, so they never extend a selection.
                        if (actionCode == UltraGridAction.PrevRowByTab || actionCode == UltraGridAction.NextRowByTab)
                        {
                            spanParents = false;
                            shiftKeyDown = false;
                        }
                        else
                            if (ctlKeyDown && !shiftKeyDown)
                                spanParents = false;

                        row = this.GetNextRow(type, this.ActiveRow, shiftKeyDown, ctlKeyDown, true, true, spanParents);
                    }

                    return row;

                case UltraGridAction.NextCell:
                case UltraGridAction.PrevCell:
                    {
                        bool next = actionCode == UltraGridAction.NextCell ? true : false;
                        bool spanBands = true, spanRows = true;
                        bool spanParents = true;

                        // When the active cell's strategy allows multi-select, a Shift or Ctrl
                        // move passes spanBands as false to the cell search.
                        if (this.grid.GetSelectionStrategy(this.ActiveCell).IsMultiSelect)
                        {
                            if (shiftKeyDown || ctlKeyDown)
                                spanBands = false;					
                        }

                        // Ctrl without Shift turns off parent spanning for the cell search.
                        if (ctlKeyDown && !shiftKeyDown)
                            spanParents = false;

                        cell = this.GetNextCell(next, this.ActiveRow, this.ActiveCell, shiftKeyDown, ctlKeyDown, spanBands, spanRows, spanParents);
                    }

                    return cell;

                case UltraGridAction.NextCellInBand:
                case UltraGridAction.PrevCellInBand:
                    {				
                        bool next = actionCode == UltraGridAction.NextCellInBand ? true : false;														
                                            
                        bool spanParents = true;

                        if (ctlKeyDown && !shiftKeyDown)
                            spanParents = false;

                        // In-band moves fix spanBands to false but still span rows.
                        cell = this.GetNextCell(next, this.ActiveRow, this.ActiveCell, shiftKeyDown, ctlKeyDown, false, true, spanParents);
                    }
                    return cell;
                case UltraGridAction.FirstCellInRow:
                case UltraGridAction.LastCellInRow:                    
                    // Both an active row and an active cell are required; otherwise null is
                    // returned and nothing moves.
                    if (this.ActiveRow != null && this.ActiveCell != null)
                    {
                        if (actionCode == UltraGridAction.FirstCellInRow)
                            cell = this.GetFirstCellInRow( true, this.ActiveRow, this.ActiveCell, shiftKeyDown, ctlKeyDown );
                        else
                            cell = this.GetFirstCellInRow( false, this.ActiveRow, this.ActiveCell, shiftKeyDown, ctlKeyDown );
                    }

                    return cell;

                case UltraGridAction.PageUpCell:
                case UltraGridAction.PageDownCell:
                    if (this.ActiveCell != null)
                    {
                        UltraGridRow pageRow = this.PerformPageUpDownHelper(actionCode, this.ActiveCell.Row);
                        // The cell keeps the active column on the row PerformPageUpDownHelper
                        // lands on. A row from a different band yields null instead of a cell.
                        cell = pageRow != null && pageRow.Band == this.ActiveCell.Band ? pageRow.Cells[this.ActiveCell.Column] : null;
                    }

                    return cell;
                case UltraGridAction.PageUpRow:
                case UltraGridAction.PageDownRow:
                    // Row page moves return whatever row the helper finds, including null.
                    row = this.PerformPageUpDownHelper(actionCode, this.ActiveRow);

                    return row;

                case UltraGridAction.BelowRow:
                case UltraGridAction.AboveRow:
                    {
                        NavigateType nType;

                        if (actionCode == UltraGridAction.BelowRow)
                            nType = NavigateType.Below;
                        else
                            nType = NavigateType.Above;

                        bool spanParents = true;

                        if (ctlKeyDown && !shiftKeyDown)
                            spanParents = false;

                        row = this.GetNextRow(nType, this.ActiveRow, shiftKeyDown, ctlKeyDown, false, true, spanParents);
                    }
                    return row;

                case UltraGridAction.BelowCell:
                case UltraGridAction.AboveCell:
                    {
                        bool below = actionCode == UltraGridAction.BelowCell ? true : false;

                        bool spanParents = true;

                        if (ctlKeyDown && !shiftKeyDown)
                            spanParents = false;

                        cell = this.GetAboveBelowCell( below,
                            this.ActiveRow, 
                            this.ActiveCell, 
                            shiftKeyDown, 
                            ctlKeyDown,
							false,
                            true, 
                            true,
                            spanParents );
                    }
                    return cell;

                case UltraGridAction.FirstCellInBand:
                case UltraGridAction.LastCellInBand:
                    if (this.ActiveRow != null && this.ActiveCell != null)
                    {
                        if (actionCode == UltraGridAction.FirstCellInBand)					
                            cell = this.GetFirstCellInBand( true, this.ActiveRow, this.ActiveCell, shiftKeyDown, ctlKeyDown );
                        else
                            cell = this.GetFirstCellInBand( false, this.ActiveRow, this.ActiveCell, shiftKeyDown, ctlKeyDown );
                    }
                    return cell;

                case UltraGridAction.FirstCellInGrid:
                case UltraGridAction.LastCellInGrid:
                    if (this.ActiveRow != null && this.ActiveCell != null)
                    {
                        if (actionCode == UltraGridAction.FirstCellInGrid)
                            cell = this.GetFirstCellInGrid( true, this.ActiveCell );						
                        else
                            cell = this.GetFirstCellInGrid( false, this.ActiveCell );
                    }
                    return cell;

                case UltraGridAction.FirstRowInGrid:
                case UltraGridAction.LastRowInGrid:
                    if (actionCode == UltraGridAction.FirstRowInGrid)
                        row = this.GetFirstOrLastRowInGrid( true );
                    else
                        row = this.GetFirstOrLastRowInGrid( false );

                    // When a first or last row is found, the active row scroll region is scrolled
                    // to its start or end before the strategy acts on the row.
                    if (null != row && null != this.ActiveRowScrollRegion)
                        this.ActiveRowScrollRegion.KybdScroll( UltraGridAction.FirstRowInGrid == actionCode ? 
                            ScrollEventType.First : ScrollEventType.Last );
                    return row;

                case UltraGridAction.FirstRowInBand:
                case UltraGridAction.LastRowInBand:
                {
                    UltraGridRow activeRow = this.ActiveRow;

                    if (null != activeRow)
                        row = activeRow.ParentCollection.GetFirstLastActivatableRow(
                            actionCode == UltraGridAction.FirstRowInBand, true, shiftKeyDown, ctlKeyDown);

                    // Only a target in the root band scrolls the region; a first or last row in a
                    // child band is returned without scrolling.
                    if (null != row)
                        if ((null != row.Band && row.Band.IsRootBand) && null != this.ActiveRowScrollRegion)
                            this.ActiveRowScrollRegion.KybdScroll(UltraGridAction.FirstRowInBand == actionCode ?
                                ScrollEventType.First : ScrollEventType.Last);
                    return row;
                }
                // Toggles return the current active item, which PerformAction passes to the
                // strategy with toggling turned on.
                case UltraGridAction.ToggleCellSel:
                    return this.ActiveCell;
                case UltraGridAction.ToggleRowSel:
                    return this.ActiveRow;

                case UltraGridAction.NextCellByTab:
                case UltraGridAction.PrevCellByTab:
                    {
                        bool next = actionCode == UltraGridAction.NextCellByTab;
                        bool spanBands = true, spanRows = true;
                        bool spanParents = true;

                        // A backward tab clears Shift, so the strategy never treats that tab as a
                        // range extension.
                        if (!next)
                            shiftKeyDown = false;

                        // The two trailing true arguments are select and byTabKey. byTabKey turns
                        // on GetNextCell's end-of-row commit for add rows.
                        cell = this.GetNextCell(next, this.ActiveRow, this.ActiveCell, shiftKeyDown, ctlKeyDown, spanBands, spanRows, spanParents, true, true);
                    }
                    return cell;
			}
			
            return null;
		}
		#endregion //GetSelectableItem

        #region GetNextCell
		internal UltraGridCell GetNextCell( bool next, 
                                       UltraGridRow currentRow, 
                                       UltraGridCell currentCell,
                                       bool shiftKeyDown,
                                       bool ctlKeyDown,
                                       bool spanBands,
                                       bool spanRows,
                                       bool spanParents )
		{
			// Uses false for both select and byTabKey.
			return this.GetNextCell( next, 
				currentRow, 
				currentCell,
				shiftKeyDown,
				ctlKeyDown,
				spanBands,
				spanRows,
				spanParents,
				false, false );
		}

		internal UltraGridCell GetNextCell( bool next, 
										   UltraGridRow currentRow, 
										   UltraGridCell currentCell,
			                               bool shiftKeyDown,
				                           bool ctlKeyDown,
					                       bool spanBands,
						                   bool spanRows,
							               bool spanParents,
								           bool select )
		{
			// Uses false for byTabKey.
			return this.GetNextCell( next, 
				currentRow, 
				currentCell,
				shiftKeyDown,
				ctlKeyDown,
				spanBands,
				spanRows,
				spanParents,
				select, false );
		}

		/// <summary>
		/// Used for getting the next cell when navigating with the Tab key.
		/// </summary>
		/// <param name="next"></param>
		/// <param name="currentRow"></param>
		/// <param name="currentCell"></param>
		/// <param name="shiftKeyDown"></param>
		/// <param name="ctlKeyDown"></param>
		/// <param name="spanBands"></param>
		/// <param name="spanRows"></param>
		/// <param name="spanParents"></param>
		/// <param name="select"></param>
		/// <param name="byTabKey"></param>
		/// <returns></returns>
        internal UltraGridCell GetNextCell( bool next, 
                                       UltraGridRow currentRow, 
                                       UltraGridCell currentCell,
                                       bool shiftKeyDown,
                                       bool ctlKeyDown,
                                       bool spanBands,
                                       bool spanRows,
                                       bool spanParents,
			                           bool select,
									   bool byTabKey )
        {	            
            // Looks first for another column in the same row. If spanRows allows, it then looks at
            // the first column of following rows (forward) or the last column of preceding rows
            // (backward). Disabled or refused cells are passed over by recursing from them.
            // currentRow and currentCell are dereferenced without checks, so both must be
            // non-null.
            UltraGridRow row = null;
            UltraGridCell returnCell = null;
			
            NavigateType navType = next ? NavigateType.Next : NavigateType.Prev;		

            // check if row is a card.
            //
            if ( null != currentRow && currentRow.IsCard)
            {
                this.snaking = true;
            }
            else
                if ( !ctlKeyDown || !shiftKeyDown )
                {
                    // For non-card rows the snaking flag is cleared unless Ctrl and Shift are both
                    // held; a Ctrl+Shift move keeps the earlier snaking state.
                    this.snaking = false;
                }
					
            UltraGridColumn col = currentRow.Band.GetRelatedVisibleCol( currentCell.Column,
                                                                        navType,
                                                                        false,
                                                                        byTabKey);			

            // Null means currentCell is at the end (forward) or start (backward) of its row's
            // visible columns. Example: tabbing from the last visible column C moves the search to
            // other rows, unless this is an add row set up for tab repeat.
            if ( null == col && spanRows )
            {
                bool modifiedTemplateTabRepeat = false;

                // If there are no more cols and we are tabbing off the add row,
                // commit it and add a new row.
                if (next && byTabKey && currentCell != null && currentCell == this.ActiveCell)
                {
                    // Tab repeat applies in two cases. Either the band's AllowAddNew is TabRepeat
                    // and the row is an add row, or the template add row sits on top, the band
                    // uses TemplateOnTopWithTabRepeat, and that template row has been modified.
                    bool tabRepeatOnAddRow = currentCell.Band.AllowAddNewResolved == AllowAddNew.TabRepeat && currentCell.Row.IsAddRow;

                    if (!tabRepeatOnAddRow)
                    {						
                        modifiedTemplateTabRepeat =
                            TemplateAddRowLocation.Top == currentCell.Row.ParentCollection.TemplateRowLocationResolved &&
                            AllowAddNew.TemplateOnTopWithTabRepeat == currentCell.Row.Band.AllowAddNewResolved &&
                            currentCell.Row.IsModifiedAddRowFromTemplate;
                    }

                    if (tabRepeatOnAddRow || modifiedTemplateTabRepeat)
                    {
                        // ExitEditMode
                        currentCell.ExitEditMode();

                        // editor failed to validate the value
                        if (currentCell.IsInEditMode)
                            return null;

                        // The row is committed only after the cell has left edit mode. After a
                        // successful Update, either the template row goes into the data list or
                        // the band adds a new row. The cell that is active afterwards is returned
                        // instead of a neighbour.
                        bool success = currentCell.Row.Update();

                        // editor failed to validate the value
                        if (!success)
                            return null;

                        if (modifiedTemplateTabRepeat)
                            currentCell.Row.ParentCollection.AddTemplateAddRowToDataList(true);
                        else
                            currentCell.Band.InternalAddNew();

                        return this.ActiveCell;
                    }
                }

                // Each pass moves one visible row. Group-by rows have no cells, so the search
                // steps past them with col still null and keeps looping.
                do
                {
                    row = this.GetRelatedVisibleRow( currentRow, navType, spanBands, spanParents, false );
							
                    if ( row is UltraGridGroupByRow )
                    {
                        currentRow = row;
                    }
                    else
                        if ( row != null )
                        {
                            // JJD 5/7/03 - UWG2200
                            // Added support for card view snaking
                            //
                            if ( row.IsCard )
                            {
                                // set the snaking flag to indicate that we now have
                                // wrapped moved to another row and we are now doing snaking
                                //
                                this.snaking = true;
                            }
                            else
                            {
                                // get the pivot item
                                GridItemBase pivotItem = this.grid.ActiveRowScrollRegion.GetPivotItem();

                                // if there is no pivot item then reset the snaking flag
                                //
                                if ( pivotItem == null )
                                {
                                    this.snaking = false;
                                }
                                else
                                {
                                    // get the row that the pivot item is on
                                    UltraGridRow pivotItemRow = pivotItem.GetRow();
                                
                                    // if we have navigated to new row then reset the
                                    // snaking flag
                                    //
                                    if ( row == pivotItemRow )
                                    {
                                        this.snaking = false;
                                    }
                                    // if we are snaking and we have navigated back
                                    // to the current row then set the snaking flag
                                    else
                                        if ( currentRow == pivotItemRow )
                                        {
                                            this.snaking = true;
                                        }
                                }
                            }

                            currentRow = row;
										
                            // A forward move lands on the first visible column of the new row, and
                            // a backward move on the last.
                            col = currentRow.Band.GetRelatedVisibleCol( currentCell.Column,
                                                                        next ? NavigateType.First : NavigateType.Last,
                                                                        false,
                                                                        byTabKey);
                        }
                }
                while ( col == null && spanRows && row != null );
            }


            // Example: if column B is disabled, Cells[B] fails the check and GetNextCell runs
            // again from B, returning C or a later cell. The recursive call passes select as
            // false.
            if ( col is UltraGridColumn && currentRow != null && !( currentRow is UltraGridGroupByRow ) )
            {
                returnCell = currentRow.Cells[col];

                if ( returnCell.IsDisabled || 
                     !grid.GetSelectionStrategy(returnCell).CanItemBeNavigatedTo(returnCell, shiftKeyDown, ctlKeyDown) )
                {
                    returnCell = GetNextCell(next,
                                                currentRow,
                                                returnCell,
                                                shiftKeyDown,
                                                ctlKeyDown,
                                                spanBands,
                                                spanRows,
                                                spanParents,
                                                false,
                                                byTabKey
                                            );
                    
                    bool modifiedTemplateTabRepeat = false;

                    // The end-of-row commit is checked again when the recursion left the row or
                    // found nothing. This matters when the last column is disabled: col was not
                    // null then, so the earlier check never fired, and the recursion started from
                    // a cell that is not the active cell. This check also needs the active cell to
                    // be in edit mode.
                    if ((returnCell == null || returnCell.Row != currentRow) &&
                        next && byTabKey &&
                        currentCell != null && 
                        currentCell == this.ActiveCell &&
                        currentCell.IsInEditMode)
                    {
                        // EXIT FROM EDIT MODE BEFORE TAB MOVES TO FIRST CELL OF NEXT ROW SO THE VALIDATOR HAS A CHANCE TO SEE IT
                        bool tabRepeatOnAddRow = currentCell.Band.AllowAddNewResolved == AllowAddNew.TabRepeat && currentCell.Row.IsAddRow;

                        if (!tabRepeatOnAddRow)
                        {
                            modifiedTemplateTabRepeat =
                                TemplateAddRowLocation.Top == currentCell.Row.ParentCollection.TemplateRowLocationResolved &&
                                AllowAddNew.TemplateOnTopWithTabRepeat == currentCell.Row.Band.AllowAddNewResolved &&
                                currentCell.Row.IsModifiedAddRowFromTemplate;
                        }

                        if (tabRepeatOnAddRow || modifiedTemplateTabRepeat)
                        {
                            // ExitEditMode
                            currentCell.ExitEditMode();

                            // editor failed to validate the value
                            if (currentCell.IsInEditMode)
                                return null;

                            bool success = currentCell.Row.Update();

                            // editor failed to validate the value
                            if (!success)
                                return null;

                            if (modifiedTemplateTabRepeat)
                                currentCell.Row.ParentCollection.AddTemplateAddRowToDataList(true);
                            else
                                currentCell.Band.InternalAddNew();

                            return this.ActiveCell;
                        }
                    }
                }
              
            }

            // The result is null when no column, no row or no navigable cell was found.
            return returnCell;
        }
        #endregion //GetNextCell

        #region GetAboveBelowCell
        /// <summary>
        /// Finds the cell above or below currentCell in one of three ways. Row-layout bands scan
        /// the vertically ordered headers. Card rows use GetNextCell and then neighbouring cards.
        /// Plain rows keep the same column on the next navigable row. Returns null when currentCell
        /// is null or nothing reachable is found.
        /// </summary>
        internal UltraGridCell GetAboveBelowCell( bool down, 
                                      UltraGridRow currentRow, 
                                      UltraGridCell currentCell,
                                      bool shiftKeyDown,
                                      bool ctlKeyDown,
                                      bool spanBands,
                                      bool spanRows,
                                      bool spanParents,
                                      bool select )
        {            
            UltraGridRow row = null;
            UltraGridCell returnCell = null;
            NavigateType navType = down ? NavigateType.Below : NavigateType.Above;	
		
            // check if row is a card.
            //
            if ( null != currentRow && currentRow.IsCard)
            {
                this.snaking = true;
            }
            else
                if ( !ctlKeyDown || !shiftKeyDown )
            {
                this.snaking = false;
            }

            if (currentCell == null) return null;

            if (currentCell.Band.UseRowLayoutResolved)
            {
                // Walks rows starting from currentRow, or from the cell's own row when currentRow
                // is null. Each pass scans the band's vertically ordered headers and returns the
                // first cell that is accepted.
                UltraGridRow traversingRow = currentRow ?? currentCell.Row;
                while (traversingRow != null)
                {
                    // navigate UP the Trellis
                    HeadersCollection verticalHeaders = currentCell.Band.LayoutOrderedVisibleColumnHeadersVertical; 
                    if (verticalHeaders == null) return null;

                    bool foundCurrentColumnHeader = false;
                    // Moving below scans headers first to last; moving above scans them last to
                    // first. Either way, candidates are met in the direction of travel.
                    bool navUp = NavigateType.Above == navType;
                    // search columns in reverse if navigating above cell
                    for (int i = navUp ? verticalHeaders.Count - 1 : 0;
                        navUp ? i >= 0 : i < verticalHeaders.Count;
                        i += navUp ? -1 : +1)
                    {
                        // get the first visible column from this header
                        UltraGridColumn searchColumn = verticalHeaders[i].GetFirstVisibleCol(false);
                        // Headers with no visible column are skipped.
                        if (searchColumn == null)
                            continue;

                        // on the current row, only the columns after the current one are candidates
                        if (!foundCurrentColumnHeader && traversingRow == currentCell.Row)
                        {
                            // On the starting row, every header up to and including the current
                            // column's is skipped. On any later row every header is a candidate
                            // from the start. Example: with headers H1, H2, H3, the cell under H2,
                            // and a downward move, H1 and H2 are passed and H3 is tested first.
                            if (searchColumn == currentCell.Column)
                                foundCurrentColumnHeader = true;
                            continue;
                        }

                        // With select and Shift on the starting row, a candidate must lie strictly
                        // above (smaller OriginY) or below (larger OriginY) the current column. On
                        // other rows it must not lie right of the current OriginX when moving up,
                        // or left of it when moving down.
                        if (select && shiftKeyDown && traversingRow == currentCell.Row)
                        {
                            // verify that the column is farther up/down than the current one
                            bool isBeyond = navUp ?
                                searchColumn.RowLayoutColumnInfo.OriginYResolved < currentCell.Column.RowLayoutColumnInfo.OriginYResolved
                                : searchColumn.RowLayoutColumnInfo.OriginYResolved > currentCell.Column.RowLayoutColumnInfo.OriginYResolved;

                            if (!isBeyond)
                                continue;
                        }
                        else if (select && shiftKeyDown)
                        {
                            bool isBeyond = navUp ?
                                searchColumn.RowLayoutColumnInfo.OriginXResolved <= currentCell.Column.RowLayoutColumnInfo.OriginXResolved
                                : searchColumn.RowLayoutColumnInfo.OriginXResolved >= currentCell.Column.RowLayoutColumnInfo.OriginXResolved;

                            if (!isBeyond)
                                continue;
                        }
                        else if (RowLayoutCellNavigation.Adjacent == searchColumn.Band.RowLayoutCellNavigationVerticalResolved)
                        {
                            // With Adjacent vertical navigation, LayoutUtility.Intersects must
                            // report that the candidate's X origin and span overlap the current
                            // column's. On the starting row the candidate must also sit strictly
                            // past the current OriginY in the direction of travel.
                            if (!LayoutUtility.Intersects(
                                    searchColumn.RowLayoutColumnInfo.OriginXResolved,
                                    searchColumn.RowLayoutColumnInfo.SpanXResolved,
                                    currentCell.Column.RowLayoutColumnInfo.OriginXResolved,
                                    currentCell.Column.RowLayoutColumnInfo.SpanXResolved))
                                continue;

                            if (traversingRow == currentCell.Row
                                && (navUp ?
                                    searchColumn.RowLayoutColumnInfo.OriginYResolved >=
                                        currentCell.Column.RowLayoutColumnInfo.OriginYResolved
                                    : searchColumn.RowLayoutColumnInfo.OriginYResolved <=
                                        currentCell.Column.RowLayoutColumnInfo.OriginYResolved))
                                continue;
                        }

                        returnCell = traversingRow.Cells[searchColumn];

                        // ensure the next cell can be navigated to
                        Infragistics.Win.ISelectionStrategy strategy = null == grid ? null : grid.GetSelectionStrategy(currentCell);
                        // Navigability is asked of the strategy obtained for currentCell. A
                        // refused candidate just moves the scan on to the next header.
                        if (strategy != null &&
                             !strategy.CanItemBeNavigatedTo(returnCell, shiftKeyDown, ctlKeyDown))
                        {
                            continue;
                        }

                        return returnCell;
                    }

                    // Without spanRows only the starting row is searched.
                    if (!spanRows)
                        return null;

                    // we're spanning rows, find the next sibling row to navigate to 
                    traversingRow = this.GetRelatedVisibleRow(traversingRow, navType, spanBands, spanParents, false);

                    // Rows without cells, disabled rows and rows the strategy refuses are skipped.
                    // The outer loop ends with null once GetRelatedVisibleRow returns null.
                    while (traversingRow != null && (!traversingRow.SupportsCells 
                        // ensure the next row can be navigated to
                        || traversingRow.IsDisabled
                        || !grid.GetSelectionStrategy(traversingRow).CanItemBeNavigatedTo(traversingRow, shiftKeyDown, ctlKeyDown)))
                    {
                        traversingRow = this.GetRelatedVisibleRow(traversingRow, navType, spanBands, spanParents, false);
                    }
                }

                return null;
            }
            else if( currentRow != null && currentRow.IsCard )
            {
                do
                {
                    // Inside a card, GetNextCell with all spanning off moves through the card's
                    // own columns. Only when it returns null does the search move to the related
                    // card.
                    returnCell = this.GetNextCell( down,
                        currentRow,
                        currentCell,
                        shiftKeyDown,
                        ctlKeyDown,
                        false,
                        false,
                        false,
                        select );

                    if (returnCell != null)
                        return returnCell;

                    row = this.GetRelatedVisibleRow( currentRow, 
                                                     navType, 
                                                     spanBands, 
                                                     spanParents, 
                                                     false );
                    if (row != null)
                    {
                        currentRow = row;

                        UltraGridColumn col;

                        // On the new card, a downward move tries the first visible column and an
                        // upward move the last. Cells[0] is used when no column is visible.
                        if( down == true )
                            col = currentRow.Band.GetFirstVisibleCol( this.ActiveColScrollRegion, false );
                        else
                            col = currentRow.Band.GetLastVisibleCol( this.ActiveColScrollRegion, false );

                        if (col != null)
                        {
                            returnCell =
                                currentRow.Cells[col];
                        }
                        else
                        {
                            returnCell = currentRow.Cells[0];
                        }

                        // if we got the cell then check to see if we can navigate
                        // to it
                        //
                        if ( null != returnCell &&
                             !returnCell.IsDisabled &&
                             grid.GetSelectionStrategy(returnCell).CanItemBeNavigatedTo(returnCell, shiftKeyDown, ctlKeyDown ) )
                            break;
                    }
                    else
                    {
                        returnCell = null;
                        break;
                    }
                            
                    // loop if the cell can not be navigated to
                    //
                } while( returnCell != null );
            }
            else
            {
                do
                {
                    // Keeps the current column and walks rows in the direction of travel until
                    // that column's cell is enabled and navigable. A row without cells stops the
                    // walk with null instead of being stepped over.
                    row = this.GetRelatedVisibleRow( currentRow, 
                                                     navType, 
                                                     spanBands, 
                                                     spanParents, 
                                                     false );

                    if ( row != null)
                    {
                        if( row.SupportsCells )
                        {
                            // check if the row has a snaking cell
                            GridItemBase pivotItem = this.grid.ActiveRowScrollRegion.GetPivotItem();
                        
                            // Snaking is cleared when there is no pivot item or the row is the
                            // pivot item's row.
                            if ( pivotItem == null ||
                                 row == pivotItem.GetRow()
                               )
                            {
                                this.snaking = false;                                           
                            }

                            currentRow = row;

                            returnCell = currentRow.Cells[currentCell.Column] as UltraGridCell;

                            // ensure the next cell can be navigated to
                            //
                            if ( null != returnCell &&
                                 !returnCell.IsDisabled &&  
                                 grid.GetSelectionStrategy(returnCell).CanItemBeNavigatedTo(returnCell, shiftKeyDown, ctlKeyDown ) )
                                break;		
                        }
                        else
                        {
                            returnCell = null;
                            break;
                        }
                            
                        // loop if the cell can not be navigated to
                        //
                    }
                    else
                    {				
                        returnCell = null;
                        break;
                    }
                } while( returnCell != null );		
            }
            return returnCell;
        }
        #endregion //GetAboveBelowCell

        /// <summary>
        /// Returns the next row in navType's direction that is enabled and that the strategy lets
        /// be navigated to, or null at the end. Each step calls GetRelatedVisibleRow, and disabled
        /// or refused rows are passed over by looping.
        /// </summary>
        internal UltraGridRow GetNextRow( NavigateType navType,
                                         UltraGridRow currentRow,
                                         bool shiftKeyDown,
                                         bool ctlKeyDown,
										 bool spanBands,
										 bool spanParents,
										 bool select )
        {
            UltraGridRow row;

            do
            {   
                row = this.GetRelatedVisibleRow( currentRow, 
                                                 navType, 
                                                 spanBands, 
                                                 spanParents, 
                                                 false );

                if (row != null)
                {
                    // check if row is a card.
                    //
                    if ( null != currentRow && currentRow.IsCard)
                    {
                        this.snaking = true;
                    }
                    else
                    {
                        GridItemBase pivotItem = this.grid.ActiveRowScrollRegion.GetPivotItem();

                        if ( pivotItem == null )
                        {
                            this.snaking = false;                            
                        }
                    }

                    currentRow = row;
                }
            } while( row != null &&
                     ( currentRow.IsDisabled || 
                       !grid.GetSelectionStrategy(row).CanItemBeNavigatedTo(currentRow, shiftKeyDown, ctlKeyDown ) 
                     ) );

            return row;        
        }

		#region GetFirstCellInRow
		/// <summary>
		/// Returns the first or last navigable cell of activeRow without leaving the row. If
		/// nothing else qualifies, the result can be activeCell itself or null.
		/// </summary>
		internal UltraGridCell GetFirstCellInRow( bool first, UltraGridRow activeRow, 
            UltraGridCell activeCell, bool shiftKeyDown, bool ctlKeyDown )
		{
            UltraGridCell returnCell = null;
            NavigateType position;
            bool next;

			// The direction points back into the row: from the first column the search goes
			// forward, and from the last column it goes backward.
			if (first)
            {
                position = NavigateType.First;
                next = true;
            }
			else // last
            {
				position = NavigateType.Last;
				next = false;
            }

            UltraGridColumn col = null;
			col = activeRow.Band.GetRelatedVisibleCol( activeCell.Column, position, false );
			
			if ( null != col )
			{					
				// Example: with columns A (disabled), B, C and first set, A is tried and fails,
				// and GetNextCell forward returns B. Because spanRows is false, running out of
				// columns yields null, which ends the loop.
				returnCell = activeRow.Cells[col];
				
				// Loop until the current returnCell can be selected, or is the
				// ActiveCell (in which case navigation wouldn't have changed).
				while ( ( returnCell != null ) &&
					( returnCell.IsDisabled ||	
						!grid.GetSelectionStrategy(returnCell).CanItemBeNavigatedTo(returnCell, shiftKeyDown, ctlKeyDown) ) &&
					returnCell != activeCell ) 
					returnCell = this.GetNextCell( next,
                                                activeRow, 
                                                returnCell, 
                                                shiftKeyDown, 
                                                ctlKeyDown,
												false,
												false, 
												false );
			}

            return returnCell;
        }
		#endregion //GetFirstCellInRow

		#region GetFirstCellInBand
		/// <summary>
		/// Moves to the active column on the first or last sibling of activeRow. Special rows count
		/// as siblings. If no sibling exists in that direction, the active row itself is used.
		/// </summary>
		internal UltraGridCell GetFirstCellInBand( bool first, UltraGridRow activeRow, UltraGridCell activeCell,
                                          bool shiftKeyDown, bool ctlKeyDown )
		{
            UltraGridCell returnCell = null;
            UltraGridRow row = null;
            bool allowBandChange = false;
            bool foundSibling = false;
			
            // We should not allow the user to move to a different band, simple enter edit mode in
            // the currentCell's band.  This will allow Excel and MSHFlex editing style behavior in
            // the AddRow
            //
            if ( first )
            {
                foundSibling = activeRow.HasPrevSibling( allowBandChange, IncludeRowTypes.SpecialRows );

                if ( foundSibling )
                    row = activeRow.GetSibling( SiblingRow.First, allowBandChange, false, IncludeRowTypes.SpecialRows );
                else
                    row = activeRow;
            }
            else
            {
                foundSibling = activeRow.HasNextSibling( allowBandChange, IncludeRowTypes.SpecialRows );

                if ( foundSibling )
                    row = activeRow.GetSibling( SiblingRow.Last, allowBandChange, false, IncludeRowTypes.SpecialRows );
                else
                    row = activeRow;
            }
			
            // The column stays fixed. If that cell is disabled or refused, the loop moves sideways
            // along the same row, forward for first and backward for last. It stops at activeCell
            // or when GetNextCell returns null.
            returnCell = row.Cells[activeCell.Column];

            if ( returnCell != null )
            {
                // Loop until the current returnCell can be selected, or is the
                // ActiveCell (in which case navigation wouldn't have changed).
                //
                while ( ( returnCell != null ) &&
                    ( returnCell.IsDisabled ||
                    !grid.GetSelectionStrategy(returnCell).CanItemBeNavigatedTo(returnCell, shiftKeyDown, ctlKeyDown ) ) &&
                    returnCell != activeCell ) 
                    returnCell = this.GetNextCell( first,
                                                row, 
                                                returnCell, 
                                                shiftKeyDown, 
                                                ctlKeyDown,
                                                false,
                                                false, 
                                                false );
            }

            // May be activeCell itself when no other cell in that row qualifies.
            return returnCell;
        }
		#endregion //GetFirstCellInBand

        #endregion UIElementSorceUpdate

    }

		#endregion // UltraGridLayout
   
}
