/*
 * Holds the keyboard-navigation, deletion, window-geometry and serialization helpers of the grid
 * layout, all of which work through the layout's grid reference, its view style object and its
 * column and row scroll regions. Cell and row navigation start from the first or last row the grid
 * or view style reports, then step through siblings, children and parents, retrying whenever the
 * candidate row is hidden. Deleting selected rows first checks the band's delete permission and
 * its minimum-row count, then raises BeforeRowsDeleted, may prompt, deletes each row and raises
 * the after events before the grid is marked for repainting. Region cycling moves the active
 * column scroll region and wraps into the next or previous row scroll region, and GetObjectData
 * writes each layout property only when its ShouldSerialize check allows it.
 */
#region Using directives

using System;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Shared.Serialization;
using System.Collections.Generic;


using System.ComponentModel.Design;
using Infragistics.Win;
using Infragistics.Win.Layout;
using System.Drawing.Design;
using System.Data;
using System.Security.Permissions;

using Infragistics.Win.UltraWinEditors;



using Infragistics.Win.UltraMessageBox;
using System.Runtime.CompilerServices;

#endregion Using directives

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Object which provides layout, color, font and specifies column, header and band properties for the grids.
	/// </summary>
	public partial class UltraGridLayout 
		:  KeyedSubObjectBase
		,ICloneable
        ,ISelectionStrategyProvider
        ,System.Runtime.Serialization.ISerializable
        ,IImageListProvider
        , Infragistics.Win.ISupportPresets
	{
        #region GetFirstCellInGrid

        /// <summary>
        /// Returns the first navigable cell of the grid when first is true, otherwise the last one,
        /// or null when there is no row or no view style. It starts at the first visible column of
        /// the first row, or at the last visible column of the view style's last row, skips
        /// group-by rows, then steps with GetNextCell until it reaches a cell that is enabled and
        /// that the grid's selection strategy allows navigation to.
        /// </summary>
        internal UltraGridCell GetFirstCellInGrid(bool first,
                                                UltraGridCell activeCell)
        {

            UltraGridCell cell = null;
            UltraGridRow row = null;
            UltraGridColumn firstOrLastCol;

            if (first)
            {
                row = this.grid.GetRow(ChildRow.First);
                if (row == null)
                    return null;
                // The column is taken from the starting row's band, before group-by rows are
                // skipped, so the cell lookup below uses that column on whatever data row is
                // reached.
                firstOrLastCol = row.Band.GetFirstVisibleCol(null, false);
            }
            else
            {
                ViewStyleBase viewStyleImpl = this.viewStyleImpl;
                if (viewStyleImpl == null)                    
                    return null;

                row = viewStyleImpl.LastRow;
                if (row == null)
                    return null;
                firstOrLastCol = row.Band.GetLastVisibleCol(null, false);
            }

            // Group-by rows hold no cells, so the search moves forward from the first row or
            // backward from the last row until a data row is found; running off either end leaves
            // row null.
            while (row is UltraGridGroupByRow)
            {
                if (first)
                    row = row.GetNextVisibleRow();
                else
                    row = row.GetPrevVisibleRow();
            }

            if (row == null)
                return null;

            cell = row.Cells[firstOrLastCol];

            // The active cell ends the search even when it is disabled or not navigable, so it can
            // be returned as it is; the same first flag is passed to GetNextCell on every step.
            while (cell != null &&
                    (
                    cell.IsDisabled ||
                    !((Infragistics.Win.ISelectionManager)this.grid).GetSelectionStrategy(cell).CanItemBeNavigatedTo(cell,
                                                                                false,
                                                                                false)
                    ) &&
                    (cell != activeCell)
                  )
            {
                cell = this.GetNextCell(first, row, cell, false, false, false, false, false);
            }

            return cell;
        }
        #endregion //GetFirstCellInGrid

        #region GetFirstOrLastRowInGrid

        /// <summary>
        /// Returns the first visible row of the top-level rows collection, or the view style's last
        /// row; null when no view style exists. Group-by rows are returned as they are here, unlike
        /// in GetFirstCellInGrid.
        /// </summary>
        internal UltraGridRow GetFirstOrLastRowInGrid(bool first)
        {

            UltraGridRow row = null;

            if (first)
                row = this.grid.Rows.GetFirstVisibleRow();
            else
            {
                ViewStyleBase viewStyleImpl = this.viewStyleImpl;
                if (viewStyleImpl == null)
                    return null;

                row = viewStyleImpl.LastRow;
            }

            return row;
        }
		#endregion // GetFirstOrLastRowInGrid

		#region GetRelatedVisibleRow
		/// <summary>
		/// Finds the visible row that lies in the direction navType from row, or null. spanBands
		/// lets the search enter child rows and climb back to parents; spanParents lets it cross to
		/// rows under another parent. Each case below produces one candidate, and the loop at the
		/// end retries from any candidate that is hidden.
		/// </summary>
		internal UltraGridRow GetRelatedVisibleRow( UltraGridRow row, 
			NavigateType navType, 
			bool		 spanBands, 
			bool		 spanParents,
			bool		 includeNonActivateable)
		{
			UltraGridRow null_row = null;
            // Cards are first asked of their own collection; only when that yields nothing and
            // spanning is allowed does the search fall through to ordinary row navigation.
            if ( row.IsCard )
            {
                null_row = row.ParentCollection.GetRelatedVisibleCard( row, navType, includeNonActivateable );
                if ( null_row != null )
                    return null_row;
                else if ( !spanParents && !spanBands )
                    return null_row;
            }

			ViewStyleBase viewStyleImpl = this.viewStyleImpl;
			if (viewStyleImpl == null)                    
				return null_row;
			
			// Without multi-row tiers, a row has nothing directly above or below it other than its
			// neighbour, so Above and Below are treated as Prev and Next.
			if (( navType == NavigateType.Above || navType == NavigateType.Below  ) &&
				!viewStyleImpl.HasMultiRowTiers )

				navType = navType == NavigateType.Above ? NavigateType.Prev :	NavigateType.Next;

			while ( true )
			{
				switch ( navType )
				{
					case  NavigateType.First:
						null_row =	this.grid.GetRow( ChildRow.First );
						break;

					// The last top-level row may be expanded, so its last descendant is used when
					// the view style reports one; otherwise the top-level row itself is the
					// result.
					case  NavigateType.Last:
					
						UltraGridRow row2 = null;
						row2 = this.grid.GetRow( ChildRow.Last );

						if ( row2 != null )
						{
							null_row = viewStyleImpl.GetLastDescendantRow( row2 );
							if ( null_row == null )
								null_row = row2;
						}
						break;

					case NavigateType.Next:

					/*
					 * if we are crossing bands and parents and the
					 * row is expanded then the next row is its first
					 * child row
					 */
						if ( spanBands && spanParents && row.IsExpanded )
						  null_row = row.GetChild( ChildRow.First, null, IncludeRowTypes.SpecialRows );

						// With no first child to step into, the next sibling is tried; when there
						// is none and parents may be crossed, the search climbs the ancestors or
						// asks for a sibling under the next parent, depending on spanBands.
						if ( null_row == null )
						{
							bool hasNextSibling = false;					
							hasNextSibling = row.HasNextSibling( spanBands, false , IncludeRowTypes.SpecialRows);

							if ( hasNextSibling )
								null_row =  row.GetSibling( SiblingRow.Next, spanBands , false , IncludeRowTypes.SpecialRows);
							else
							{
								if ( spanParents )
								{
									if ( spanBands )
									{
										/*
										 * here we have to walk back through the parents
										 * to see if one of the uncles of the given row
										 * has a next sibling
										 */
										for ( UltraGridRow parent = row.ParentRow; parent != null; 
											  parent = parent.ParentRow )
										{
											null_row =	parent.GetSibling( SiblingRow.Next, spanBands , false , IncludeRowTypes.SpecialRows);

											if ( null_row != null )
												break;
										}
                               
									}
									else
									{
										// Without spanBands the search stays in the same band and
										// takes the row the cross-parent lookup returns for the
										// next parent.
										UltraGridRow neighborRow = null;
										neighborRow = row.GetCrossParentSibling( false , spanBands );

										if ( neighborRow != null )
											null_row = neighborRow;
									}
								}
							}
						}


						break;

					// Prev mirrors tree order: the previous sibling, or its last descendant when
					// it is expanded, and otherwise the parent row when bands may be spanned.
					case NavigateType.Prev:

						bool hasPrevSibling = false;
						hasPrevSibling =  row.HasPrevSibling( spanBands, false, IncludeRowTypes.SpecialRows );

						if ( hasPrevSibling )
						{
							UltraGridRow prevSibling = null;
							prevSibling = row.GetSibling( SiblingRow.Previous, spanBands,false , IncludeRowTypes.SpecialRows);

							if ( spanBands && prevSibling != null )
							{
								// For example, if the previous sibling is expanded and its last
								// child row is itself expanded, the view style's last descendant
								// is the deepest last row of that subtree, which is the row drawn
								// directly above the current one.
								if ( prevSibling.IsExpanded )
									null_row = viewStyleImpl.GetLastDescendantRow( prevSibling );

								if ( null_row == null )
									null_row = prevSibling;
							}else
								null_row = prevSibling;
						}
						else if ( !spanBands && spanParents )
						{
							UltraGridRow neighborRow = null;
							neighborRow = row.GetCrossParentSibling( true , spanBands);

							if ( neighborRow != null )
								null_row = neighborRow;
						}

						// When spanning bands and no earlier sibling exists, the row drawn above
						// is the parent, so the search returns it.
						if ( spanBands && null_row == null )
							null_row = row.ParentRow;
						break;

					// Above and Below only move between siblings or across parents and never step
					// into children or up to a parent.
					case NavigateType.Above:

						bool hasPrevSibling2 = false;
						hasPrevSibling2 =  row.HasPrevSibling( spanBands, false, IncludeRowTypes.SpecialRows );

						if ( hasPrevSibling2 )
						{	
							null_row = row.GetSibling( SiblingRow.Previous, spanBands,false , IncludeRowTypes.SpecialRows);
						}
						else if ( spanParents )
						{
							UltraGridRow neighborRow = null;
							neighborRow = row.GetCrossParentSibling( true , spanBands);

							if ( neighborRow != null )
								null_row = neighborRow;
						}


						break;

					case NavigateType.Below:

						bool hasNextSibling2 = false;
						hasNextSibling2 =  row.HasNextSibling( spanBands, false, IncludeRowTypes.SpecialRows );

						if (  hasNextSibling2 )
                            null_row =  row.GetSibling( SiblingRow.Next, spanBands, false, IncludeRowTypes.SpecialRows);
						else if ( spanParents )
						{
							UltraGridRow neighborRow = null;
							neighborRow = row.GetCrossParentSibling( false, spanBands);

							if ( neighborRow != null )
								null_row = neighborRow;
						}


						break;
				}

				// A hidden candidate becomes the new starting row and the search repeats. First
				// and Last turn into Next and Prev, because repeating them would return the same
				// hidden row again; for example, a hidden first row makes the next pass look for
				// the row after it.
				if ( null_row != null && null_row.HiddenResolved )
				{
					row = null_row;
					null_row = null;
            
					if ( navType == NavigateType.First )
						navType = NavigateType.Next;
					else if ( navType == NavigateType.Last )
						navType = NavigateType.Prev;

				}
				else
					break;
			}
            

            return null_row;
		}
		#endregion // GetRelatedVisibleRow

		#region DeleteSelectedRows

		/// <summary>
		/// Same as the two-argument overload with the confirmation prompt enabled.
		/// </summary>
		internal void DeleteSelectedRows( bool checkAllowDeleteProp )
		{
			this.DeleteSelectedRows( checkAllowDeleteProp, true );
		}

		/// <summary>
		/// Deletes the rows currently selected in the grid. Nothing happens when the selection is
		/// empty or its first row is a group-by row; when checkAllowDeleteProp is true, the band's
		/// delete settings of the first selected row can also stop the deletion. Throws
		/// NotSupportedException when the layout's grid is not an UltraGrid.
		/// </summary>
		internal void DeleteSelectedRows( bool checkAllowDeleteProp, bool displayPrompt ) 
		{
			UltraGrid grid = this.Grid as UltraGrid;
			if ( grid == null )
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_180"));
			

			Selected selected = grid.Selected;
			if ( selected == null)
				return;
    
			SelectedRowsCollection rows = selected.Rows;

			if ( rows == null || rows.Count < 1)
				return;

			// Don't allow deletion of group by rows.
			//
			if ( rows[0] is UltraGridGroupByRow )
			{
				return;
			}

			if ( checkAllowDeleteProp )
			{
				UltraGridBand band = rows[0].Band;

				if ( null == rows[0] || band.AllowDeleteResolved == DefaultableBoolean.False )
					return;

				// Multi-Band Delete: Deletes now spans bands.
				//
				bool allowDelete;
				// When the band cannot decide for all rows, each selected row is checked with the
				// first row's band, and one refused row cancels the whole deletion; otherwise the
				// band's single answer applies.
				if ( !band.AllowDelete(out allowDelete) )
				{
					foreach ( UltraGridRow row in rows )
					{
						if ( !band.AllowDelete( row ) )
							return;
					}
				}
				else if ( !allowDelete )
                    return;
			}

			InternalDeleteRowsHelper( rows, displayPrompt );
		}

		/// <summary>
		/// Reports a minimum-row violation through the grid's Error event as a RowDelete data error
		/// whose message includes minRowsForBand; does nothing when the grid is not an UltraGrid.
		/// </summary>
		internal void RaiseMinRowsViolatedError( UltraGridRow rowOptional, int minRowsForBand )
		{
			UltraGrid grid = this.Grid as UltraGrid;
			if ( null == grid )
				return;

			string message = SR.GetString( "LE_UltraGridLayout_MinRowsViolation", minRowsForBand );
			DataErrorInfo dataError = new DataErrorInfo( null, null, rowOptional, null, DataErrorSource.RowDelete, message );
			ErrorEventArgs errArgs = new ErrorEventArgs( dataError );

			grid.FireEvent( GridEventIds.Error, errArgs );
		}

		/// <summary>
		/// Performs the deletion in a fixed order: snapshot and sort the rows, check the
		/// minimum-row rule, raise BeforeRowsDeleted, optionally prompt, raise BeforeSelectChange,
		/// delete each row, clear the selection and raise AfterSelectChange and AfterRowsDeleted,
		/// then mark the display dirty. Cancelling or answering No stops it before any row is
		/// removed.
		/// </summary>
		internal void InternalDeleteRowsHelper( SelectedRowsCollection Rows, bool displayPrompt )
		{
			int i;

			if ( Rows.Count < 1)
				return;


			UltraGrid grid = this.Grid as UltraGrid;
			if ( grid == null )
				throw new NotSupportedException( SR.GetString("LE_NotSupportedException_180"));

			// delete rows
			UltraGridRow[] rowArray = new UltraGridRow[Rows.Count];

			for ( i = 0; i < Rows.Count; i++ )
				rowArray[i] = Rows[i];

			// Null entries are dropped from the list that is sorted and deleted, while rowArray
			// keeps every entry and is what BeforeRowsDeleted receives.
			List<UltraGridRow> rowsToDelete = new List<UltraGridRow>( rowArray.Length );
			for ( i = 0; i < rowArray.Length; i++ )
			{
				if ( null != rowArray[i] )
					rowsToDelete.Add( rowArray[i] );
			}
			rowsToDelete.Sort( new UltraGridLayout.ListIndexComparer() );
			
			// The minimum-row check runs before BeforeRowsDeleted, so a violation raises the Error
			// event and handlers of the delete events never see the request.
			int minRows = GetMinRowsForBand( rowArray );
			if ( MinRowsConstraintWillBeViolatedIfTheseRowsAreDeleted( rowsToDelete, minRows ) )
			{
				this.RaiseMinRowsViolatedError( null, minRows );
				return;
			}

			BeforeRowsDeletedEventArgs breArgs = new BeforeRowsDeletedEventArgs( rowArray, displayPrompt );

			grid.FireEvent( GridEventIds.BeforeRowsDeleted, breArgs );
			
			if ( breArgs.Cancel )
				return;

			// DisplayPromptMsg is read from the event arguments after the event has fired, so a
			// handler can turn the prompt on or off.
			if ( breArgs.DisplayPromptMsg )
			{
				string msg;
				string caption;

				// The message chooses between the single and multiple row texts by the count of
				// the selection, which includes any null entries dropped earlier.
				if ( Rows.Count > 1 )
				{
					msg = SR.GetString("DeleteMultipleRowsPrompt", Rows.Count );
					caption = SR.GetString("DeleteRowsMessageTitle");
				}
				else	// single row delete
				{
					msg = SR.GetString("DeleteSingleRowPrompt");
					caption = SR.GetString("DeleteSingleRowMessageTitle");
				}
			
				DialogResult answer = UltraMessageBoxManager.Show( 
					msg, 
					caption,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question );
    
				if ( answer != DialogResult.Yes )
					return;
			}

			// The event is raised with a new, empty Selected object to show the selection that
			// will remain after deletion; its arguments are not checked for cancellation.
			Selected	bcSelected = new Selected();
			grid.FireEvent( GridEventIds.BeforeSelectChange, new BeforeSelectChangeEventArgs( typeof(UltraGridRow), bcSelected ) );
			
			// Rows are deleted from the end of the sorted list toward its start, and a failure on
			// one row is reported as a data error while the remaining rows are still deleted.
			for ( i = rowsToDelete.Count - 1; i >= 0; i-- )
			{
				UltraGridRow row = rowsToDelete[i];

				try 
				{ 
					row.DeleteHelper(); 
				}
				catch ( Exception e )
				{
                    DataErrorInfo dataError = new DataErrorInfo(e, null, row, null, DataErrorSource.RowDelete, SR.GetString("DataErrorDeleteRowUnableToDelete", e.Message));
                    UltraGrid tempGrid = this.Grid as UltraGrid;
                    if (null != tempGrid) 
                    {
                        tempGrid.InternalHandleDataError(dataError);
                    }
				}
			}

			grid.ClearAllSelected();


			grid.FireEvent( GridEventIds.AfterSelectChange, 
				new AfterSelectChangeEventArgs( typeof(UltraGridRow) ) );



			grid.FireEvent( GridEventIds.AfterRowsDeleted, null );

			// After rows disappear, every visible row in each row scroll region and the grid
			// element are marked dirty so positions and painting are recalculated.
			this.RowScrollRegions.DirtyAllVisibleRows( false );
			this.DirtyGridElement( );

		}

		/// <summary>
		/// Returns true when deleting the rows would leave any top-level rows collection with fewer
		/// than minRowsForBand unsorted rows. Consecutive rows sharing a top-level collection are
		/// counted together. For example, with 5 rows in the collection and a minimum of 3,
		/// deleting three rows leaves 4, then 3, then 2, and the third step returns true.
		/// </summary>
		internal static bool MinRowsConstraintWillBeViolatedIfTheseRowsAreDeleted( List<UltraGridRow> rowsToDelete, int minRowsForBand )
		{
			RowsCollection rows = null;
			UltraGridRow row = null;
			int numberOfDeletedRows = 0;
			int expectedRowCount = 0;
			for ( int i = 0; i < rowsToDelete.Count; i++ )
			{
				row = rowsToDelete[i];

				if ( null != row )
				{
					// The first row of each run fixes the collection being counted and its
					// starting size.
					if ( null == rows )
					{
						rows = row.ParentCollection.TopLevelRowsCollection;

						expectedRowCount = rows.UnSortedActualRows.Count;
					}
					if ( rows == row.ParentCollection.TopLevelRowsCollection )
					{
						numberOfDeletedRows++;
						int expectedNumberOfRemainingRows = expectedRowCount - numberOfDeletedRows;
						if ( expectedNumberOfRemainingRows >= minRowsForBand )
						{
							continue;
						}
						else
						{
							return true;	// constraint was violated
						}
					}
					else
					{
						// A row from another top-level collection resets the count and steps the
						// index back, so the same row is read again as the start of a new run
						// against its own collection.
						rows = null;
						numberOfDeletedRows = 0;
						i--;
						continue;
					}
				}
			}
			return false;	// no constraint was violated
		}

		/// <summary>
		/// Takes the minimum from the band of the first non-null row, and that value is used for
		/// every collection checked; -1 comes back only when all entries are null, in which case
		/// there is nothing to count either.
		/// </summary>
		private static int GetMinRowsForBand( UltraGridRow[] rowArray )
		{
			for ( int i = 0; i < rowArray.Length; i++ )
			{
				if ( null != rowArray[i] )
				{
					return rowArray[i].Band.MinRows;
				}
			}
			return -1;
		}

		#endregion // DeleteSelectedRows
		
		#region GetFormRect

		/// <summary>
		/// Returns the client area of the form holding the grid, positioned relative to the grid's
		/// client area; when no form is found, or looking it up throws, it falls back to
		/// ContainerRect.
		/// </summary>
		internal Rectangle GetFormRect()
		{
			Form formOptional = null;

			// FindForm can fail for non-ultragrid parents. Work around for that.
			//
			try
			{
				formOptional = this.Grid.EditorContainerControl.FindForm( );
			}
			catch ( Exception )
			{
			}

			if ( null == formOptional )
				return ContainerRect;
			return GetExternalWindowRect( formOptional );
		}

		#region Form 

		/// <summary>
		/// Gives the form that holds the grid's editor container control, or null when there is no
		/// grid or the lookup throws.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal System.Windows.Forms.Form Form
		{
			get
			{
				if ( null == this.grid )
					return null;

				// FindForm can fail for non Ultragrid parents. Handle the exception.
				//
				try
				{
					return this.Grid.EditorContainerControl.FindForm( );
				}
				catch ( Exception )
				{
					return null;
				}
			}
		}

		#endregion // Form

		#region GetExternalWindowRect
		/// <summary>
		/// Converts the external control's client area to screen coordinates and offsets it by the
		/// grid client area's screen position. For example, with the grid client area at screen
		/// (100, 200) and the control's client area at screen (50, 80) sized 800 by 600, the result
		/// is (-50, -120) sized 800 by 600.
		/// </summary>
		internal Rectangle GetExternalWindowRect(Control externalControl)
		{
			Rectangle gridScreenRect = Rectangle.Empty;
			Rectangle result = Rectangle.Empty;
			gridScreenRect = this.grid.EditorContainerControl.RectangleToScreen(this.grid.GridClientAreaRectangle);

			// With no control, the grid client area is returned in screen coordinates, not as an
			// offset rectangle.
			if ( externalControl == null )
				return gridScreenRect;

			result  = externalControl.RectangleToScreen(externalControl.ClientRectangle);
			result.X = result.X - gridScreenRect.X;
			result.Y = result.Y - gridScreenRect.Y;

			return result;
			
		}
		#endregion // GetExternalWindowRect
		#endregion // GetFormRect

		#region ContainerRect
		/// <summary>
		/// Gives the rectangle of the grid's parent control relative to the grid client area; if
		/// computing it throws, for example because there is no parent, the layout's ClientRect is
		/// returned instead.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal Rectangle ContainerRect
		{
			get
			{
				// use the quick way to find our parent control
				System.Windows.Forms.Control ctrlThatContainsTheGrid = this.Grid;

				Rectangle result;

				try
				{
					result = this.GetExternalWindowRect( ctrlThatContainsTheGrid.Parent );
				}
				catch
				{
					result = this.ClientRect;
				}

				return result;
			}
		}
		#endregion // ContainerRect
        
        #region ActivateNextRegion
        /// <summary>
        /// Moves the active column scroll region forward; when the column region search returns
        /// nothing, the row scroll region advances with wrapping and the column search restarts
        /// from a null starting region. For example, with column regions A and B and row regions R1
        /// and R2, going from B in R1 activates R2 and A.
        /// </summary>
        internal void ActivateNextRegion()
        {
            ColScrollRegion fromColScrollRegion = this.grid.ActiveColScrollRegion;
            RowScrollRegion fromRowScrollRegion = this.grid.ActiveRowScrollRegion;
            ColScrollRegion toColScrollRegion;

            if ( fromColScrollRegion == null || fromRowScrollRegion == null ||
                 this.grid == null )
                return;

            //advance the ColScrollRegion
            toColScrollRegion = this.colScrollRegions.GetNextVisibleRegion( fromColScrollRegion,
                                                                            false );
            if ( toColScrollRegion == null )
            {
                //we've wrapped ColScrollRegions so advance the RowScrollRegion
                RowScrollRegion toRowScrollRegion = this.rowScrollRegions.GetNextVisibleRegion(fromRowScrollRegion,
                                                                                                true);
                // Assignments are skipped when the region is unchanged, so reassigning the region
                // that is already active never happens.
                if ( toRowScrollRegion != null && toRowScrollRegion != fromRowScrollRegion )
                    this.grid.ActiveRowScrollRegion = toRowScrollRegion;

                //go to the beginning of the ColScrollRegions list
                toColScrollRegion = this.colScrollRegions.GetNextVisibleRegion(null,
                                                                                false);
            }

            //assign the new ColScrollRegion
            if (toColScrollRegion != null && toColScrollRegion != fromColScrollRegion)
                this.grid.ActiveColScrollRegion = toColScrollRegion;
        }
        #endregion
		


		#region ActivatePreviousRegion
		/// <summary>
		/// Mirror of ActivateNextRegion: the column region steps backward, and when that yields
		/// nothing the row region steps back with wrapping and the column region is looked up from
		/// a null start.
		/// </summary>
		internal void ActivatePreviousRegion()
		{
			ColScrollRegion fromColScrollRegion = this.grid.ActiveColScrollRegion;
			RowScrollRegion fromRowScrollRegion = this.grid.ActiveRowScrollRegion;
			ColScrollRegion toColScrollRegion;

			if ( fromColScrollRegion == null || fromRowScrollRegion == null ||
				this.grid == null )
				return;

			//advance the ColScrollRegion
			toColScrollRegion = this.colScrollRegions.GetPreviousVisibleRegion( fromColScrollRegion,
				false );
			if ( toColScrollRegion == null )
			{
				//we've wrapped ColScrollRegions so advance the RowScrollRegion
				RowScrollRegion toRowScrollRegion = this.rowScrollRegions.GetPreviousVisibleRegion(fromRowScrollRegion,
					true);
				if ( toRowScrollRegion != null && toRowScrollRegion != fromRowScrollRegion )
					this.grid.ActiveRowScrollRegion = toRowScrollRegion;

				//go to the beginning of the ColScrollRegions list
				toColScrollRegion = this.colScrollRegions.GetPreviousVisibleRegion(null,
					false);
			}

			//assign the new ColScrollRegion
			if (toColScrollRegion != null && toColScrollRegion != fromColScrollRegion)
				this.grid.ActiveColScrollRegion = toColScrollRegion;
		}
		#endregion // ActivatePreviousRegion

		#region GettingFirstCell
		// These are used to be able to sniff what is happening inside
		// GetFirstCell. 
		internal bool GettingFirstCell{get{return this.gettingFirstCell;}}
		#endregion // GettingFirstCell

		#region TogglingByKybd
		/// <summary>
		/// Read-only view of the togglingByKybd flag.
		/// </summary>
		internal bool TogglingByKybd{get{return this.togglingByKybd;}}
		#endregion // TogglingByKybd

		#region ISerializable.GetObjectData
		/// <summary>
		/// Writes the layout into a SerializationInfo under fixed property names; each property is
		/// written only when its ShouldSerialize method returns true. Callers need the
		/// SerializationFormatter permission demanded by the attribute.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void System.Runtime.Serialization.ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// The streaming context can narrow what is written: only a context object of exactly
			// the PropertyCategories type is used, and anything else means all categories.
			// Appearances, scrollbar look, bands, scroll regions and value lists are then included
			// only when their category flag is set.
			PropertyCategories includeProperties = ( null != context.Context 
					&& typeof(PropertyCategories).TypeHandle.Equals( context.Context.GetType().TypeHandle ) )
					? (PropertyCategories)context.Context
					: PropertyCategories.All; 

            if (this.ShouldSerializeBorderStyle())
				Utils.SerializeProperty(info, "BorderStyle", this.BorderStyle);

            if (this.ShouldSerializeKey())
				Utils.SerializeProperty(info, "Key", this.Key);

            
            // The tag is written by the base class rather than through a ShouldSerialize check
            // like the other members.
            base.SerializeTag(info);

            if (this.ShouldSerializeAddNewBox())
				Utils.SerializeProperty(info, "AddNewBox", this.AddNewBox);

			// Some entries, such as this one, are written from the backing field instead of the
			// public property.
			if (this.ShouldSerializeAutoFitStyle())
                Utils.SerializeProperty(info, "AutoFitStyle", this.autoFitStyle);

            if (this.ShouldSerializeGroupByBox())
				Utils.SerializeProperty(info, "GroupByBox", this.GroupByBox);

            if (this.ShouldSerializeBorderStyleCaption())
				Utils.SerializeProperty(info, "BorderStyleCaption", this.BorderStyleCaption);

			// Each appearance holder is stored under its array index as the name, for example "0"
			// or "2", so a reader must map these numeric names back to holder slots; empty holders
			// are skipped and leave gaps in the numbering.
			if ( ( includeProperties & PropertyCategories.AppearanceCollection ) != 0 
				&& null != this.appearanceHolders )
            {
				for (int i = 0; i < this.appearanceHolders.Length; i++ )
				{
					// Only serialize the holder if it has any appearances.
					if ( null != this.appearanceHolders[i] && this.appearanceHolders[i].ShouldSerialize( ) )
					{
						Utils.SerializeProperty( info, i.ToString(), this.appearanceHolders[i] );
					}
				}
			}

            if (this.ShouldSerializeInterBandSpacing())
				Utils.SerializeProperty(info, "InterBandSpacing", this.InterBandSpacing);

            if (this.ShouldSerializeMaxColScrollRegions())
				Utils.SerializeProperty(info, "MaxColScrollRegions", this.MaxColScrollRegions);

            if (this.ShouldSerializeMaxRowScrollRegions())
				Utils.SerializeProperty(info, "MaxRowScrollRegions", this.MaxRowScrollRegions);

            if (this.ShouldSerializeOverride())
				Utils.SerializeProperty(info, "Override", this.Override);

            if (this.ShouldSerializeRowConnectorColor())
				Utils.SerializeProperty(info, "RowConnectorColor", this.RowConnectorColor);

            if (this.ShouldSerializeRowConnectorStyle())
				Utils.SerializeProperty(info, "RowConnectorStyle", this.RowConnectorStyle);

            if (this.ShouldSerializeScrollbars())
				Utils.SerializeProperty(info, "Scrollbars", this.Scrollbars);

            if (this.ShouldSerializeTabNavigation())
				Utils.SerializeProperty(info, "TabNavigation", this.TabNavigation);

            if (this.ShouldSerializeViewStyle())
				Utils.SerializeProperty(info, "ViewStyle", this.ViewStyle);

            if (this.ShouldSerializeViewStyleBand())
				Utils.SerializeProperty(info, "ViewStyleBand", this.ViewStyleBand);

            if (this.ShouldSerializeMaxBandDepth())
				Utils.SerializeProperty(info, "MaxBandDepth", this.MaxBandDepth);

            if (this.ShouldSerializeScrollStyle())
				Utils.SerializeProperty(info, "ScrollStyle", this.ScrollStyle);

            if (this.ShouldSerializePriorityScrolling())
				Utils.SerializeProperty(info, "PriorityScrolling", this.PriorityScrolling);

            if ((includeProperties & PropertyCategories.AppearanceCollection) != 0 
                && this.ShouldSerializeScrollBarLook())
				Utils.SerializeProperty(info, "ScrollBarLook", this.ScrollBarLook);

            if ( ( includeProperties & PropertyCategories.AppearanceCollection ) != 0 
				&& this.ShouldSerializeAppearances())
				Utils.SerializeProperty(info, "Appearances", this.Appearances);

            // Bands are written in the order SortedBands gives, under the name "Bands".
            if ( ( includeProperties & PropertyCategories.Bands ) != 0 
				&& this.ShouldSerializeBands())
				Utils.SerializeProperty(info, "Bands", this.SortedBands);

            if ( ( includeProperties & PropertyCategories.ColScrollRegions ) != 0 
                && this.ShouldSerializeColScrollRegions())
                Utils.SerializeProperty(info, "ColScrollRegions", this.ColScrollRegions);

            if ( ( includeProperties & PropertyCategories.RowScrollRegions ) != 0 
                && this.ShouldSerializeRowScrollRegions())
				Utils.SerializeProperty(info, "RowScrollRegions", this.RowScrollRegions);

			if ( ( includeProperties & PropertyCategories.ValueLists ) != 0 
				&& this.ShouldSerializeValueLists())
                Utils.SerializeProperty(info, "ValueLists", this.ValueLists);

            if (this.ShouldSerializeSummaryButtonImage())
				Utils.SerializeProperty(info, "SummaryButtonImage", this.SummaryButtonImage);

            if (this.ShouldSerializeFilterDropDownButtonImage())
				Utils.SerializeProperty(info, "FilterDropDownButtonImage", this.FilterDropDownButtonImage);

            if (this.ShouldSerializeFilterDropDownButtonImageActive())
				Utils.SerializeProperty(info, "FilterDropDownButtonImageActive", this.FilterDropDownButtonImageActive);

            if (this.ShouldSerializeUseFixedHeaders())
				Utils.SerializeProperty(info, "UseFixedHeaders", this.useFixedHeaders);

            if (this.ShouldSerializeFixedHeaderOnImage())
				Utils.SerializeProperty(info, "FixedHeaderOnImage", this.FixedHeaderOnImage);
			
            if (this.ShouldSerializeFixedHeaderOffImage())
				Utils.SerializeProperty(info, "FixedHeaderOffImage", this.FixedHeaderOffImage);
			
            if (this.ShouldSerializeFixedRowOnImage())
				Utils.SerializeProperty(info, "FixedRowOnImage", this.FixedRowOnImage);
			
            if (this.ShouldSerializeFixedRowOffImage())
				Utils.SerializeProperty(info, "FixedRowOffImage", this.FixedRowOffImage);

            if (this.ShouldSerializeColumnScrollbarSmallChange())
				Utils.SerializeProperty(info, "ColumnScrollbarSmallChange", this.columnScrollbarSmallChange);
			
            if (this.ShouldSerializeUseScrollWindow())
				Utils.SerializeProperty(info, "UseScrollWindow", this.useScrollWindow);
			
            if (this.ShouldSerializeScrollBounds())
				Utils.SerializeProperty(info, "ScrollBounds", this.scrollBounds);
			
            if (this.ShouldSerializeLoadStyle())
				Utils.SerializeProperty(info, "LoadStyle", this.loadStyle);
			
            if (this.ShouldSerializeCaptionVisible())
				Utils.SerializeProperty(info, "CaptionVisible", this.captionVisible);

            if (this.ShouldSerializeNewColumnLoadStyle())
				Utils.SerializeProperty(info, "NewColumnLoadStyle", this.newColumnLoadStyle);

            if (this.ShouldSerializeNewBandLoadStyle())
				Utils.SerializeProperty(info, "NewBandLoadStyle", this.newBandLoadStyle);

            if (this.ShouldSerializeColumnChooserEnabled())
				Utils.SerializeProperty(info, "ColumnChooserEnabled", this.ColumnChooserEnabled);
			
            if (this.ShouldSerializeEmptyRowSettings())
				Utils.SerializeProperty(info, "EmptyRowSettings", this.EmptyRowSettings);
			
			if (this.ShouldSerializeClipboardCellDelimiter())
				Utils.SerializeProperty(info, "ClipboardCellDelimiter", this.clipboardCellDelimiter);
			
            if (this.ShouldSerializeClipboardCellSeparator())
				Utils.SerializeProperty(info, "ClipboardCellSeparator", this.clipboardCellSeparator);
			
            if (this.ShouldSerializeClipboardRowSeparator())
				Utils.SerializeProperty(info, "ClipboardRowSeparator", this.clipboardRowSeparator);

            if (this.ShouldSerializeCellHottrackInvalidationStyle())
				Utils.SerializeProperty(info, "CellHottrackInvalidationStyle", this.cellHottrackInvalidationStyle);

            if (this.ShouldSerializeAllowCardPrinting())
				Utils.SerializeProperty(info, "AllowCardPrinting", this.allowCardPrinting);

            if (this.ShouldSerializeSelectionOverlayBorderColor())
				Utils.SerializeProperty(info, "SelectionOverlayBorderColor", this.selectionOverlayBorderColor);

            if (this.ShouldSerializeSelectionOverlayColor())
				Utils.SerializeProperty(info, "SelectionOverlayColor", this.selectionOverlayColor);

            if (this.ShouldSerializeSelectionOverlayBorderThickness())
				Utils.SerializeProperty(info, "SelectionOverlayBorderThickness", this.selectionOverlayBorderThickness);

            if (this.ShouldSerializeRowSelectorImages())
				Utils.SerializeProperty(info, "RowSelectorImages", this.rowSelectorImages);

            if (this.ShouldSerializeDefaultSelectedBackColor())
				Utils.SerializeProperty(info, "DefaultSelectedBackColor", this.defaultSelectedBackColor);

            if (this.ShouldSerializeDefaultSelectedForeColor())
				Utils.SerializeProperty(info, "DefaultSelectedForeColor", this.defaultSelectedForeColor);
		}
		#endregion // ISerializable.GetObjectData

      
    }
}
