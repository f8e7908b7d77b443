using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A row for UltraGrid filter UI.
	/// </summary>
	public class UltraGridFilterRow : UltraGridSpecialRowBase
	{
		internal UltraGridFilterRow( RowsCollection parentCollection ) : base( parentCollection ) { }
        #region Filter Support Methods And Properties

        #region ColumnFilters

        internal ColumnFiltersCollection ColumnFilters
		{
			get { return this.ParentCollection.ActiveColumnFiltersForceAllocation; }
		}

		#endregion

		#region ApplyFilters

		/// <summary>
		/// Applies the filtered values to each column.
		/// </summary>
		public void ApplyFilters()
		{
			this.ApplyFilters( true );
		} //ApplyFilters

        internal void ApplyFilters( bool commitEditValues )
		{
			foreach ( UltraGridColumn column in this.Band.Columns )
				this.ApplyFilters( column, commitEditValues );
		} //ApplyFilters

		/// <summary>
		/// Applies the filtered value to the specified column.
		/// </summary>
		internal void ApplyFilters( UltraGridColumn column, bool commitEditValues )
		{
			// If the associated filter cell is in edit mode then commit its edit value.
			//
			if ( commitEditValues )
			{

				UltraGridCell cell = column.Layout.ActiveCell;

				if ( cell != null && cell.IsInEditMode &&
					cell.Row == this && cell.Column == column )
				{
					bool stillInEditMode = true;
					cell.CommitEditValue( ref stillInEditMode, true );
				}
			}

			// Get the column filter, but don't allocate it if it doesn't already exist.
			//
			ColumnFiltersCollection columnFilters = this.ColumnFilters;
			ColumnFilter columnFilter = columnFilters.HasColumnFilter( column ) ? columnFilters[column] : null;

			// Exit early if there's no filter or it hasn't been modified.
			//
			if ( columnFilter == null ||
				( columnFilter.filterOperandModifiedSinceLastApply == false &&
				  columnFilter.filterOperatorModifiedSinceLastApply == false ) )
			{
				return;
			}

			// Retrieve the user-specified filter operator value and operand value.
			// Remember, the user specifies this information in the Filter Row.  We
			// copy these values into the respective column filter when we want to apply the
			// modifications.
			//
			object filterOperatorValue = this.GetOperatorValue( column );
			object filterOperandValue = this.GetCellValue( column );

			// For columns that use editors in the filter rows for operand, get the value
			// from the editor's value property instead of the Value property of the filter
			// cell. This is neccessary because the editor in those circumstances is bound
			// to the filter cell's property pages. If the EnterEditMode needs to fill in
			// some default value into the filter cell's Value property, any changes to the
			// filter cell's Value property would cause the editor's Value property to
			// change in the editor's EnterEditMode, but the filter cell won't reflect the
			// new Value.
			//
			if ( FilterOperandStyle.UseColumnEditor == column.FilterOperandStyleResolved )
				filterOperandValue = UltraGridBand.GetValueForFilterComparision( this, column );

			// Create a temporary filter to hold the modified values.  Temporarily
			// using a cloned column filter will allow us to call our helper routine that
			// knows how to fire the BeforeRowFilterChanged event and initialize the 
			// actual filter with the cloned filter's conditions.
			//
			ColumnFilter newColumnFilter = columnFilter.Clone();

			// Remove the default filter conditions.  We can revert to the original 
			// configuration by simply copying other filter's conditions to the original.
			//
			newColumnFilter.FilterConditions.Clear();

            newColumnFilter.displayTextOverride = null;

			// If the filter operand has some value specified, create a filter condition
			// using the filter operand value.
			//
            if ( filterOperandValue != null && DBNull.Value != filterOperandValue )
			{
                FilterComparisionOperator filterComparisonOperator = GetComparisionOperatorFromOperatorValue( column, filterOperatorValue );
                
                string buff = filterOperandValue.ToString();

                if ( UltraGridBand.FilterBlanks == buff || UltraGridBand.FilterNonBlanks == buff )
                {
                    filterOperandValue = UltraGridBand.FilterBlanks == buff
                        ? FilterCondition.BlankCellValue
                        : FilterCondition.NonBlankCellValue;

                    // Blank comparision operator can only be Equals or NotEquals
                    if ( FilterComparisionOperator.Equals != filterComparisonOperator && FilterComparisionOperator.NotEquals != filterComparisonOperator )
                    {
                        filterComparisonOperator = FilterComparisionOperator.Equals;
                        this.SetOperatorValue( column, filterComparisonOperator );
                    }
                }
                else if ( UltraGridBand.FilterErrors == buff || UltraGridBand.FilterNonErrors == buff )
                {
                    filterOperandValue = new DataErrorFilterCondition( UltraGridBand.FilterErrors == buff );

                    // DataError comparision operator can only be Equals or NotEquals
                    if ( FilterComparisionOperator.Equals != filterComparisonOperator && FilterComparisionOperator.NotEquals != filterComparisonOperator )
                    {
                        filterComparisonOperator = FilterComparisionOperator.Equals;
                        this.SetOperatorValue( column, filterComparisonOperator );
                    }
                }

                try
                {
                    if ( filterOperandValue is FilterCondition)          
                        newColumnFilter.FilterConditions.Add( (FilterCondition)filterOperandValue );
                        
                    //  Can also be a ColumnFilter for the custom text drop down
                    //  choice...in that case, we just copy over the filter conditions
                    //
                    else if ( filterOperandValue is ColumnFilter)
                    {
                        ColumnFilter cf = filterOperandValue as ColumnFilter;
                        newColumnFilter.InitializeFrom( cf );
                    }
                    else 
                        newColumnFilter.FilterConditions.Add( filterComparisonOperator, filterOperandValue );
                }
                catch ( Exception )
                {
                    return;
                }
            }

            // BeforeRowFilterChanged event 
            //
			if ( ApplyNewFiltersHelper( columnFilter, newColumnFilter, this ) )
			{
                // Set the column filter's displaytext override if we used
                // a FilterCondition to create the filter condition.
                //
                if (filterOperandValue is FilterCondition || filterOperandValue is ColumnFilter)
                    columnFilter.displayTextOverride = GetCellText( column );
                else
                    columnFilter.displayTextOverride = null;

                // Clear the flags that determine if the value has been modified since the
			    // last time the filters were applied.
			    //
                columnFilter.ClearEditModeInfo();
                this.UpdateRowDataChangedHelper();
			}
		} //ApplyFilters

		/// <summary>
		/// Helper for applying the modifications to a column filter.
		/// </summary>
		/// <param name="origColumnFilter">ColumnFilter that is currently associated with a column.</param>
		/// <param name="newColumnFilter">Copy of the original column filter, but modified to reflect the user-specified filtering conditions.</param>
		/// <param name="filterRow">The filter row associated with the original column filter.  This row will be used to fire the FilterCellValueChanged event.  This can be null in which case the FilterCellValueChanged event will not be fired.</param>
		/// <returns>A bool indicating whether the modifications were applied to the origColumnFilter.</returns>
		public static bool ApplyNewFiltersHelper( ColumnFilter origColumnFilter, ColumnFilter newColumnFilter, UltraGridFilterRow filterRow )
		{
			return ApplyNewFiltersHelper( origColumnFilter, newColumnFilter, filterRow, false );
		} //ApplyNewFiltersHelper

        [EditorBrowsable( EditorBrowsableState.Never )]
        public static bool ApplyNewFiltersHelper( ColumnFilter origColumnFilter, ColumnFilter newColumnFilter,
                                 UltraGridFilterRow filterRow, bool fireFilterCellValueChangedEvent )
		{
			UltraGridColumn column = origColumnFilter.Column;

			// We fire FilterCellValueChangedEvent only when the coming from this function is 
			// called from ApplyFilter method of the grid. The case can be that we are applying
			// temporary filters for performing highlighting. In this situation we don't want 
			// to honor the new filter because it's only temprorary.
			//
			if ( filterRow != null && fireFilterCellValueChangedEvent )
			{
				if ( ! filterRow.FireFilterCellValueChangedHelper( column, true ) )
					return false;
			}

			UltraGridLayout layout			= column.Band != null			? column.Band.Layout				: null;
			UltraGridBase	grid			= layout != null				? layout.Grid						: null;
			bool			integralChange	= origColumnFilter.InternalEquals( newColumnFilter );
			
			if ( integralChange )
				return false;

			// Fire a BeforeRowFilterChanged event.
			//
			BeforeRowFilterChangedEventArgs e = new BeforeRowFilterChangedEventArgs( newColumnFilter );

			if ( null != grid )
				grid.FireCommonEvent(CommonEventIds.BeforeRowFilterChanged, e );

			// Perform a cancel which keeps the filter the same.
			//
			if ( e.Cancel )
				return false;

			// Initialize the column filter with the conditions.
			//
			origColumnFilter.InitializeFrom( newColumnFilter );

			if ( null != grid )
			{
				// Call the EnsureSortedAndFilteredHelper prior to firing the event.
				// 
				grid.Rows.EnsureSortedAndFilteredHelper( e.ProcessMode, column.Band );

				grid.FireCommonEvent(
					CommonEventIds.AfterRowFilterChanged,
					new AfterRowFilterChangedEventArgs( column, origColumnFilter ) );

				RowScrollRegion rsr = layout.ActiveRowScrollRegion;
				if ( null != rsr && layout.Rows.VisibleRowCount > 0 && layout.ScrollBounds != ScrollBounds.ScrollToLastItem )
				{
					UltraGridRow origFirstRow = rsr.FirstRow;

					rsr.SetDestroyVisibleRows( );
					rsr.RegenerateVisibleRows( );

					// If the bottom row is visible and the first row isn't, then let's adjust
					// the scroll position such that the first row is visible while keeping the
					// bottom row visible.
					//
					if ( rsr.IsLastScrollableRowVisible() && ! rsr.IsFirstScrollableRowVisible( ) )
					{
						rsr.FirstRow = layout.Rows.GetFirstVisibleRow( );
						rsr.SetDestroyVisibleRows( );
						rsr.RegenerateVisibleRows( false );

						// If after trying the above if the last row is still not visible, then
						// restore the orig first row.
						//
						if ( ! rsr.IsLastScrollableRowVisible( ) )
						{
							rsr.FirstRow = origFirstRow;
							rsr.SetDestroyVisibleRows(  );
						}
					}
				}

				if ( filterRow != null && null != rsr && filterRow.IsActiveRow )
					rsr.ScrollRowIntoView( filterRow, false, true );
			}

			return true;
		} //ApplyNewFiltersHelper

		#region UpdateRowDataChangedHelper

		private void UpdateRowDataChangedHelper( )
		{
			// If a cells associated column has a modified filter then don't remove the flag.
			// 
			bool foundFilterMod = false;

			// Remove the flags for modified filter cells.
			//
			foreach ( UltraGridColumn column in this.Band.Columns )
			{
				ColumnFilter columnFilter = GetColumnFilterIfAllocated( column );
				if ( columnFilter != null && 
					 ( columnFilter.filterOperandModifiedSinceLastApply ||
					   columnFilter.filterOperatorModifiedSinceLastApply ) )
				{
					foundFilterMod = true;
					continue;
				}

				UltraGridCell cell = GetCellIfAllocated( column );

				if ( cell != null )
					cell.SetDataChanged( false );
			}

			// Remove the flag for the filter row, but only if it has no 
			// column filters with modified filters.
			//
			if ( ! foundFilterMod )
				this.SetDataChanged( false );
		} //UpdateRowDataChangedHelper

		#endregion

		#endregion

		#region HasActiveFilters

		internal bool HasActiveFilters( UltraGridColumn column )
		{
			ColumnFilter columnFilter = GetColumnFilterIfAllocated( column );

			return columnFilter != null ? columnFilter.HasFilterConditions : false;
		} //HasActiveFilters

		#endregion

		#region GetComparisionOperatorFromOperatorValue

		internal static FilterComparisionOperator GetComparisionOperatorFromOperatorValue( UltraGridColumn column, object operatorValue )
		{
            FilterComparisionOperator filterComparisonOperator = FilterCondition.GetFilterComparisonOperator( operatorValue );

            // A custom operator falls back to the column's default operator.
			if ( FilterComparisionOperator.Custom == filterComparisonOperator )
				filterComparisonOperator = column.Layout.GetAssociatedFilterComparisionOperator( column.FilterOperatorDefaultValueResolved );

            return filterComparisonOperator;
		} //GetComparisionOperatorFromOperatorValue

		#endregion

		#region GetOperatorValue

		internal FilterComparisionOperator GetOperatorValueAsEnum( UltraGridColumn column )
		{
			return GetComparisionOperatorFromOperatorValue( column, GetOperatorValue( column ) );
		} //GetOperatorValueAsEnum

		internal ColumnFilter GetColumnFilter( UltraGridColumn column )
		{
			return this.ColumnFilters[column];
		}

		internal ColumnFilter GetColumnFilterIfAllocated( UltraGridColumn column )
		{
			ColumnFiltersCollection filters = this.ColumnFilters;
			return filters.HasColumnFilter( column ) ? filters[column] : null;
		}

		internal static bool IsOperandEditable( UltraGridColumn column )
		{
			FilterOperandStyle filterOperandStyle = column.FilterOperandStyleResolved;

			return !(FilterOperandStyle.None == filterOperandStyle ||
				FilterOperandStyle.Disabled == filterOperandStyle );
		}

		/// <summary>
		/// Returns the value in the operator cell's corresponding column filter.
		/// </summary>
		/// <param name="column"></param>
		internal object GetOperatorValue( UltraGridColumn column )
		{
			ColumnFilter columnFilter = GetColumnFilterIfAllocated( column );
			object val = columnFilter == null ? null : columnFilter.filterRowOperatorValue;
			
			// If filter hasn't been modified, then pick up the operator from the conditions or
			// use the default operator specified by the user if no condition values are available.
			//
			if ( columnFilter == null || ! columnFilter.filterOperatorModifiedSinceLastApply )
			{
				FilterConditionsCollection filterConditions = columnFilter == null
					? null : columnFilter.FilterConditions;
				
				if ( filterConditions == null || 0 == filterConditions.Count )
				{
                    // If there is no operator or it is custom, use the default operator.
                    val = ( !( val is FilterComparisionOperator ) || FilterComparisionOperator.Custom == (FilterComparisionOperator)val )
                        ? column.Layout.GetAssociatedFilterComparisionOperator( column.FilterOperatorDefaultValueResolved )
                        : val;
				}
				else
				{
                    // If the column filter has a display text override, then set
                    // the cell's value to "Custom" to indicate the operator has been overridden.
                    //
                    if ( !String.IsNullOrEmpty( columnFilter.displayTextOverride))
                        val = FilterComparisionOperator.Custom;
                    else if (filterConditions.Count == 1)
                        val = filterConditions[0].ComparisionOperator;
                    else
                        val = FilterComparisionOperator.Custom;
				}
			}

			return val;
		} //GetOperatorValue

		#endregion //GetOperatorValue

        #region GetOperatorValueListItem

		internal ValueListItem GetOperatorValueListItem( FilterComparisionOperator filterComparisonOperator )
		{
			// Find the value list item that over corresponds to the comparision operator.
			//
            int newIndex = -1;
            Infragistics.Win.ValueList vl = this.Layout.FilterOperatorValueListAll;
			((IValueList)vl).GetText( filterComparisonOperator, ref newIndex );

			return newIndex < 0 || newIndex >= vl.ValueListItems.Count ? null : vl.ValueListItems[newIndex];
		} //GetOperatorValueListItem

		#endregion //GetOperatorValueListItem

		#region GetCurrentOperatorImage

		internal object GetCurrentOperatorImage( UltraGridColumn column )
		{
			object filterOperatorValue = this.GetOperatorValue( column  );
			object image = null;

			if ( filterOperatorValue is FilterComparisionOperator )
			{
				FilterComparisionOperator ccOperator = (FilterComparisionOperator)filterOperatorValue;

				ValueListItem matchingValueListItem = this.GetOperatorValueListItem( ccOperator ) ;

				if ( matchingValueListItem != null )
					image =  matchingValueListItem.Appearance.Image;

			}

			return image;
		} //GetCurrentOperatorImage

		#endregion //GetCurrentOperatorImage

		#region SetOperatorValue

		internal void SetOperatorValue( UltraGridColumn column, object val )
		{
			ColumnFilter columnFilter = this.GetColumnFilter( column );

			columnFilter.filterRowOperatorValue = val;
			columnFilter.filterOperatorModifiedSinceLastApply = true;

			// Cell has to be dirty for text to paint.
			//
			this.Cells[column].SetDataChanged( true );

			// Redraw the cell so the "*" is reflected.
			//
			this.InvalidateCellAllRegions( column, true, true );

			UltraGridCell cell = this.GetCellIfAllocated( column );

			if ( cell != null && cell.IsInEditMode &&
				column.FilterOperatorEditor.IsInEditMode )
			{
				column.FilterOperatorEditor.Value = val;
			}
		} //SetOperatorValue

		#endregion

		#region GetIdealFilterCellHeight

        internal int GetIdealOpearatorCellHeight( UltraGridColumn column )
        {
            // Add the cell padding above and below the text.
            //
            int operatorCellHeight = this.BandInternal.GetBLOverrideAppearanceFontHeight
            (
                UltraGridOverride.OverrideAppearanceIndex.FilterOperatorAppearance,
                StyleUtils.Role.FilterOperator,
                RoleState.Normal
            );

			return Math.Max( 18, operatorCellHeight + 2 * this.BandInternal.CellPaddingResolved );
        }

        internal int GetIdealOperandCellHeight( UltraGridColumn column )
        {
		    // Add the cell padding above and below the text.
		    //
            int operandCellHeight = Math.Max( 
                this.BandInternal.GetBLOverrideAppearanceFontHeight(
                    UltraGridOverride.OverrideAppearanceIndex.FilterRowAppearance,
                    StyleUtils.Role.Row, RoleState.FilterRow ),
                this.BandInternal.GetBLOverrideAppearanceFontHeight(
                    UltraGridOverride.OverrideAppearanceIndex.FilterRowAppearanceActive,
				    StyleUtils.Role.Row, RoleState.ActiveCell ) );

            return operandCellHeight + 2 * this.BandInternal.CellPaddingResolved;
        }

        internal int GetIdealFilterCellHeight( UltraGridColumn column )
        {
            UltraGridBand band = this.BandInternal;

            int filterCellHeight = GetIdealOperandCellHeight( column );
            if ( column.FilterClearButtonVisibleResolved )
                filterCellHeight = Math.Max( filterCellHeight, 
                    UltraGridFilterRow.GetIdealClearButtonSize( ).Height );

            FilterOperatorLocation filterOperatorLocation = column.FilterOperatorLocationResolved;
            if ( FilterOperatorLocation.AboveOperand == filterOperatorLocation )
                filterCellHeight += GetIdealOpearatorCellHeight( column );
            else if ( FilterOperatorLocation.WithOperand == filterOperatorLocation )
                filterCellHeight = Math.Max( filterCellHeight, 
                    UltraGridFilterRow.GetIdealOperatorButtonSize( ).Height );

            // Make up the heights if cell spacing is non-zero. If SeparateElements
            // is specified then include the element borders into BorderThickness too.
            //
            int cellSpacing = band.CellSpacingResolved;
            filterCellHeight += 2 * cellSpacing;
                                
            // Use the appropriate border style.
            //
            UIElementBorderStyle borderStyleCell = this.BorderStyleCellResolved;
                                
            if ( cellSpacing > 0 || !band.Layout.CanMergeAdjacentBorders( borderStyleCell ) )
                filterCellHeight += 2 * band.Layout.GetBorderThickness( borderStyleCell );

            return filterCellHeight;
        }
        #endregion GetIdealFilterCellHeight

        #endregion Filter Support Methods and Properties

		#region FireFilterCellValueChangedHelper

		internal bool FireFilterCellValueChangedHelper( UltraGridColumn column, bool applyNewFilters )
		{
			UltraGridBase grid = this.Layout.Grid;
			if ( null != grid )
			{
				FilterCellValueChangedEventArgs args = new FilterCellValueChangedEventArgs( 
					(UltraGridFilterCell)this.Cells[column], applyNewFilters );

				grid.FireCommonEvent( CommonEventIds.FilterCellValueChanged, args, true );
				
				applyNewFilters = args.ApplyNewFilter;
			}

			return applyNewFilters;
		}

		#endregion

		#region OnFilterClearButtonClicked

		internal void ClearFilterButtonClickedHelper( UltraGridColumn column, bool applyNewFilters )
		{
			UltraGridCell cell = this.GetCellIfAllocated( column );
			bool inEditMode = cell != null && cell.IsInEditMode;

			object oldCellValue = this.GetCellValue( column );

			this.SetCellValue( column, null );

			if ( oldCellValue != null && 
				 DBNull.Value != oldCellValue && 
				 false == inEditMode )
			{
				applyNewFilters = this.FireFilterCellValueChangedHelper( column, applyNewFilters );

				if ( applyNewFilters )
					this.ApplyFilters( column, false );				
			}
		} //ClearFilterButtonClickedHelper

		/// <summary>
		/// Resets the filtering operand and operator values for the specified column's 
		/// column filter.
		/// </summary>
		/// <param name="column"></param>
		internal void OnFilterClearButtonClicked( UltraGridColumn column )
		{
			// If a null column is passed in then perform a clear for each column.
			//
			if ( null != column )
			{
                UltraGridCell cell = this.Cells[column];
                bool inEditMode = cell != null && cell.IsInEditMode;

				if ( ! inEditMode )
				{
					if ( ! this.Layout.ExitEditModeHelper() )
						return;
				}

				FilterEvaluationTrigger evaluationTrigger = column.FilterEvaluationTriggerResolved;

                bool applyNewFilters =
					FilterEvaluationTrigger.OnCellValueChange == evaluationTrigger ||
					FilterEvaluationTrigger.OnEnterKeyOrLeaveCell == evaluationTrigger;

				this.ClearFilterButtonClickedHelper( column, applyNewFilters );

				if ( ! inEditMode && cell != null && cell.CanEnterEditMode && cell.CanBeModified )
				{
					// Activate the cell before enteting the edit mode.
					//
					cell.Activate( );

					// The activate above may fail if the edit mode couldn't be exited
					// because of the Validating event cancelation.
					//
					if ( !cell.IsActiveCell )
						return;

					cell.EnterEditMode( );
				}				
			}
			else
			{
				// If any cells are in edit mode then exit it.
				//
				if ( ! this.Layout.ExitEditModeHelper() )
					return;

				// Clear the column filter's filter settings.
				//
				ColumnFiltersCollection columnFilters = this.ColumnFilters;
				for ( int i = 0; i < columnFilters.Count; i++ )
				{
					ColumnFilter columnFilter = columnFilters.HasColumnFilter( i ) ? columnFilters[i] : null;

					if ( columnFilter != null )
						this.ClearFilterButtonClickedHelper( columnFilter.Column, false );
				}

				this.ApplyFilters( );
			}
		} //OnFilterClearButtonClicked

		#endregion

		#region GetIdealClearButtonSize

		internal static Size GetIdealClearButtonSize( )
		{
            int size = Math.Max(SystemInformation.VerticalScrollBarWidth, 18 );
			return new Size( size, size );
		}

		#endregion

		#region GetIdealOperatorButtonSize

		internal static Size GetIdealOperatorButtonSize( )
		{
            int size = Math.Max( SystemInformation.VerticalScrollBarWidth, 18 );
			return new Size( size, size );
		}

		#endregion

		#region GetCellTooltip

		internal string GetCellTooltip( UltraGridColumn column )
		{
			object cellValue	= this.GetCellValue( column );

            if (cellValue is ColumnFilter)
            {
                ColumnFilter cf = cellValue as ColumnFilter;
                if (!String.IsNullOrEmpty(cf.displayTextOverride))
                    return cf.displayTextOverride;
            }

			if ( cellValue != null && DBNull.Value != cellValue )
			{
                // Take into account the custom text.
                //
                if ( null != cellValue && cellValue.ToString( ) == UltraGridBand.FilterCustomText )
                    return this.GetColumnFilter( column ).ToString( );

				FilterComparisionOperator ccOperator = GetComparisionOperatorFromOperatorValue( column, this.GetOperatorValue( column ) );
				StringBuilder sb = new StringBuilder();
				
                FilterCondition.ToString(column, sb, false, (object)ccOperator, cellValue );

				return sb.ToString();
			}
			else
				return null;
		} //GetCellTooltip
		
		#endregion

        #region IsFilterCellInputValid

        internal bool IsFilterCellInputValid(UltraGridColumn column, object operandVal, out string errorMessage)
        {
            // The error text is returned through errorMessage.
            errorMessage = null;

            object operatorValue = this.GetOperatorValue(column);

            if (operatorValue is FilterComparisionOperator)
            {
                FilterComparisionOperator filterComparisonOperator = (FilterComparisionOperator)operatorValue;

                try
                {
                    FilterCondition.ValidateSearchPattern(filterComparisonOperator, operandVal);
                }
                catch (Exception ex)
                {
                    errorMessage = ex.Message;
                    return false;
                }
            }
            return true;
        }
        #endregion IsFilterCellInputValid

		#region RowSelectorHasClearButton
		
		internal bool RowSelectorHasClearButton 
		{
			get
			{
				FilterClearButtonLocation filterClearButtonLocation = BandInternal.FilterClearButtonLocationResolved;

				return FilterClearButtonLocation.Row == filterClearButtonLocation ||
					FilterClearButtonLocation.RowAndCell == filterClearButtonLocation;
			}
		} //RowSelectorHasClearButton

		#endregion

        #region Base class overrides

        #region GetResolvedCellActivation
        // <summary>
		// Returns the resolved cell activation for a cell in this row.
		// </summary>
		// <param name="column">Column whose cell activation is to be resolved.</param>
		// <returns>The resolved cell activation for the spcified column in this row.</returns>
		internal override Activation GetResolvedCellActivation( UltraGridColumn column )
		{
			return IsOperandEditable( column ) ? Activation.AllowEdit : Activation.Disabled;
		}
        #endregion GetResolvedCellActivation

        #region GetCellValue

        /// <summary>
		/// Returns the value in the cell's corresponding column filter.
		/// </summary>
		/// <param name="column"></param>
		public override object GetCellValue( UltraGridColumn column )
		{
			ColumnFilter columnFilter = GetColumnFilterIfAllocated( column );
			object val = columnFilter == null ? null : columnFilter.filterRowOperandValue;
			
			// If the value is not overridden then pick it up from the filter conditions or
			// use the default value from the column object.
			//
			if ( val == null &&
				 ( columnFilter == null || ! columnFilter.filterOperandModifiedSinceLastApply ) )
			{
				FilterConditionsCollection filterConditions = 
					columnFilter == null ? null : columnFilter.FilterConditions;
					
				if ( filterConditions == null || 0 == filterConditions.Count )
				{
					val = DBNull.Value;
				}
				else
				{
                    // If the column filter has a display text override, then set
                    // the cell value to the column filter to indicate an override to the filter settings.
                    //
                    if (!String.IsNullOrEmpty(columnFilter.displayTextOverride))
                        val = columnFilter;
                    else if (filterConditions.Count == 1)
                        val = filterConditions[0].CompareValue;
                    else
                        val = UltraGridBand.FilterCustomText;
				}
			}

			return val;
		}

		#endregion

		#region SetCellValue

        /// <summary>
		/// Sets the value for the corresponding column filter.
		/// </summary>
		/// <param name="column">Specifies the column whose cell's value should be set.</param>
		/// <param name="val">Specifies the new value to be assigned to the filter cell.</param>
		/// <param name="suppressErrorMessagePrompt">True to suppress the error message prompt. OldValue will be retained.</param>
		internal override bool SetCellValue( UltraGridColumn column, object val, bool suppressErrorMessagePrompt, bool throwExceptionOnError )
		{
			ColumnFilter columnFilter = this.GetColumnFilter( column );

			columnFilter.filterRowOperandValue = val;
			columnFilter.filterOperandModifiedSinceLastApply = true;

			// Cell has to be dirty for text to paint.
			//
			this.Cells[column].SetDataChanged( true );

			// Redraw the cell so the "*" is reflected.
			//
			this.InvalidateCellAllRegions( column, true, true );

            UltraGridCell cell = this.GetCellIfAllocated( column );

            if ( cell != null && !cell.InCommitEditValue &&
				cell.IsInEditMode &&
				column.FilterOperandEditor.IsInEditMode )
			{
				column.FilterOperandEditor.Value = val;    
			}

			return true;
		} //SetCellValue

        #endregion

        #region BorderStyleResolved
        
        internal override UIElementBorderStyle BorderStyleResolved
		{
			get 
			{
                // The filter row and cell properties are distinct
                // 
                return this.BandInternal.BorderStyleFilterRowResolved;
			}
		} //BorderStyleResolved

        #endregion

        #region BorderStyleCellResolved
        
        /// <summary>
        /// Returns the border style for the rows cells.
        /// </summary>
        public override UIElementBorderStyle BorderStyleCellResolved
		{
			get 
			{
                // The filter row and cell properties are distinct
                // 
                return this.BandInternal.BorderStyleFilterCellResolved;
			}
		} //BorderStyleCellResolved
        
		#endregion

        #region AutoPreviewHeight
        
        /// <summary>
		/// Returns the height that should be used when calculating the auto-preview heights for rows.
		/// </summary>
		public override int AutoPreviewHeight
		{
            // Don't include the FilterRow in calculating the AutoPreviewHeight.
            // 
            get { return 0; }
		} //AutoPreviewHeight

        #endregion

        #region IsFilterRow
        
        /// <summary>
		/// Returns true if this row represents a filter row.
		/// </summary>
		public override bool IsFilterRow { get { return true; } }

        #endregion

        #region CreateCell
        
        internal override UltraGridCell CreateCell( UltraGridColumn column )
		{
			// create a cell
			// Use the accessor method instead of the cells member directly
			// since it will ensure the cells are allocated.
			//
			return new UltraGridFilterCell( this.Cells, column );
		} //CreateCell

        #endregion

        #region IsUIElementCompatible
        
        internal override bool IsUIElementCompatible( UIElement parent, UIElement elem )
		{
			return elem is FilterRowUIElement;
		}

        #endregion

        #region HasSameContext
        
        internal override bool HasSameContext( UIElement parent, UIElement elem )
		{
			FilterRowUIElement rowElem = elem as FilterRowUIElement;

			return rowElem != null && this == rowElem.contextRow;
		} //HasSameContext

        #endregion

        #region RowSelectorExtentResolved

        // The default selector width can be specified by the band also.
		//
        internal override int RowSelectorExtentResolved
		{
			get
			{
                int ret = this.BandInternal.RowSelectorExtent;
                Rectangle insetRect = Rectangle.Empty;
                this.AdjustUIElementRect( ref insetRect );
                ret = ret + insetRect.Width;

                return ret;
            }
		} //RowSelectorExtentResolved

        #endregion

        #region AdjustUIElementRect
        
        /// <summary>
		/// Adjusts the rectangle of a row UIElement to take into account the extra 
		/// space at the leftmost that is reserved for group by rows. This will make 
		/// the group by rows look as if being indented.
		/// </summary>
		/// <param name="elemRect">The element to be adjusted.</param>
		internal override void AdjustUIElementRect( ref Rectangle elemRect )
		{
			if ( this.ParentCollection.IsGroupByRows && ! this.Layout.ViewStyleImpl.IsMultiBandDisplay )
			{
				int groupByIndent = this.BandInternal.CalcGroupByRowIndent( this.ParentCollection );
				elemRect.X += groupByIndent; 
				elemRect.Width -= groupByIndent;
			}
		} //AdjustUIElementRect

		#endregion

		#region CreateRowUIElement

        internal override UIElement CreateRowUIElement(UIElement parent)
		{
			return new FilterRowUIElement( parent );
		}

		#endregion

		#region InitializeUIElement
	    
	    internal override void InitializeUIElement( UIElement elem )
		{
			FilterRowUIElement fre = (FilterRowUIElement)elem;

			fre.InitializeRow( this );
		} //InitializeUIElement

		#endregion

        #region GetEditorOwnerInfo
        
        internal override GridEmbeddableEditorOwnerInfoBase GetEditorOwnerInfo( UltraGridColumn column )
		{
			return column.FilterOperandEditorOwnerInfo;
		} //GetEditorOwnerInfo

		#endregion

		#region GetEditorResolved

		/// <summary>
		/// Returns the editor for a cell in this row based on the appropriate precedence.
		/// </summary>
		/// <param name="column">Column object that specifies the cell for which to resolve the editor.</param>
		/// <returns>The editor that should be used for that cell based on the appropriate precedence of Override.Editor being specified or the Column object's definition.</returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public override EmbeddableEditorBase GetEditorResolved( UltraGridColumn column )
		{
			UltraGridCell cell = this.GetCellIfAllocated( column );

			return cell != null ? cell.EditorResolved : column.FilterOperandEditor;
		} //GetEditorResolved

		#endregion

        #region GetValueListResolved

        internal override Infragistics.Win.IValueList GetValueListResolved(UltraGridColumn column)
        {
	        // First check the cell for a value list.
	        // Even if the cell has no value list, we want to continue and look for 
	        // a grid level filter dropdown.
	        //
	        UltraGridCell cell = this.GetCellIfAllocated(column);
	        if (cell != null && cell.ValueList != null)
		        return cell.ValueList;

            if(FilterOperandStyle.UseColumnEditor == column.FilterOperandStyleResolved )
                return column.ValueList;
                
	        UltraGridBase grid = this.Layout.Grid;

	        return grid != null ? grid.FilterDropDown : null;
        }

        #endregion GetValueListResolved

        #region OnActiveStateChanged

		internal override void OnActiveStateChanged( bool activated )
		{
			base.OnActiveStateChanged( activated );

			// When we are being disposed due to a public property
			// being reset then we should return so we don't access
			// any members that may be disposed.
			//
			if ( activated || this.Disposed )
				return;

			// For filter rows, who's cells lose activation, apply the filters if the
			// cell's column has its FilterEvaluationTrigger set to OnLeaveRow or OnEnterKeyOrLeaveRow.
			//
			foreach ( UltraGridColumn column in this.Band.Columns )
			{
				FilterEvaluationTrigger filterEvaluationTrigger = column.FilterEvaluationTriggerResolved;

				if ( FilterEvaluationTrigger.OnLeaveRow == filterEvaluationTrigger || 
					 FilterEvaluationTrigger.OnEnterKeyOrLeaveRow == filterEvaluationTrigger )
				{
					this.ApplyFilters( );
				}
			}
		}

		#endregion

        #region FixedResolvedLocation
        
        internal override FixedRowStyle FixedResolvedLocation
		{
			get
			{
				return this.ParentCollection.SupportsFixedRows ? FixedRowStyle.Top : FixedRowStyle.Default;
			}
		} //FixedResolvedLocation

        #endregion

        #region HasSpecialRowSeparatorBefore
        
        internal override bool HasSpecialRowSeparatorBefore
		{
			get 
			{
				// The filter row needs to be the first special row, so it never has a separator before it.
                return false; 
			}
		} //HasSpecialRowSeparatorBefore

        #endregion

        #region HasSpecialRowSeparatorAfter
        
        internal override bool HasSpecialRowSeparatorAfter
		{
			get 
			{
				return ( 0 != ( (int)SpecialRowSeparator.FilterRow & (int)this.BandInternal.GetSpecialRowSeparatorResolved( this ) ) );
			}
		} //HasSpecialRowSeparatorAfter

        #endregion

        #region RowSpacingBeforeResolvedBase
        
        internal override int RowSpacingBeforeResolvedBase
		{
			get
			{
				int rowSpacing = this.RowSpacingBefore;

				if ( rowSpacing < 0 )
					rowSpacing = this.BandInternal.FilterRowSpacingBeforeDefault;

				return rowSpacing;
			}
		} //RowSpacingBeforeResolvedBase

		#endregion

		#region RowSpacingAfterResolvedBase
		internal override int RowSpacingAfterResolvedBase
		{
			get
			{
				int rowSpacing = this.RowSpacingAfter;

				if ( rowSpacing < 0 )
					rowSpacing = this.BandInternal.FilterRowSpacingAfterDefault;

				return rowSpacing;
			}
		} //RowSpacingAfterResolvedBase
		#endregion

		#region Hidden
		/// <summary>
		/// Specifies whether this <see cref="UltraGridRow"/> object is hidden.
		/// </summary>
		public override bool Hidden
		{
			get
			{
				// If the row is hidden by other means, then return true.
				//
				if ( base.Hidden )
					return true;

				// If the UI type is not the filter row, then hide the filter row element.
				//
				if ( this.BandInternal.FilterUITypeResolved != FilterUIType.FilterRow )
					return true;

				return AllColumnsDisallowFilteringHelper( this.BandInternal );
			}
		}

		internal static bool GetHiddenHelper( UltraGridFilterRow filterRow, UltraGridBand band )
		{
			if ( null == filterRow )
				return AllColumnsDisallowFilteringHelper( band );

			return filterRow.Hidden;
		}

		internal static bool AllColumnsDisallowFilteringHelper( UltraGridBand band )
		{
            ColumnsCollection cols = band.Columns;
			int count = cols.Count;
			
			bool result = count > 0;
			
			for ( int i = 0; result && i < count; i++ )
			{
				UltraGridColumn column = cols[i];

                result = FilterOperandStyle.None == column.FilterOperandStyleResolved ||
                         DefaultableBoolean.False == column.AllowRowFilteringResolved;
			}
			
			return result;
		} //AllColumnsDisallowFilteringHelper

		#endregion //Hidden

		#region RowPromptResolved

		internal override string RowPromptResolved
		{
			get 
			{
				string text = this.BandInternal.FilterRowPromptResolved;

				return text != null && text.Length > 0 && ! this.HasFilters ? text : null;
			}
		} // RowPromptResolved

		#endregion

		#region IsCellHidden

		internal override bool IsCellHidden( UltraGridColumn column )
		{
            // Based on the Column.FilterOperandStyle value. 
            //
            UltraGridCell cell = this.GetCellIfAllocated(column);
            return cell != null ? cell.Hidden : FilterOperandStyle.None == column.FilterOperandStyleResolved;   
		}

		#endregion

        #region BaseHeight
        internal override int BaseHeight
        {
            get
            {
                int height = 0;

                UltraGridBand band = this.BandInternal;

                if ( band.UseRowLayoutResolved )
                {
                    Size layoutSize = this.RowAutoSizeLayoutManagerHolder.RowLayoutPreferredSize;

                    height = layoutSize.Height;
                }
                else
                {
                    // Iterate over the columns and calculate the ideal height so we can
                    // determine a minimum height of the sized elements.
                    for ( int i = 0; i < band.Columns.Count; i++ )
                    {
                        height = Math.Max( height,
                            this.GetIdealFilterCellHeight( band.Columns[i] ) );
                    }
                }

                height += 2 * this.Layout.GetBorderThickness( this.BorderStyleResolved );

                height = Math.Max( height, base.BaseHeight );

                return height;
            }
        } 
        #endregion BaseHeight

        #region LayoutManager

        internal override LayoutManagerBase LayoutManager
        {
            get
            {
                return this.RowAutoSizeLayoutManagerHolder.RowLayoutManager;
            }
        }

        #endregion LayoutManager

        #region IsCard

        /// <summary>
        /// Returns <b>false</b> always.
        /// </summary>
        public override bool IsCard
        {
            get
            {
                // Not applicable for this type of row.
                //
                return false;
            }
        }

        #endregion //IsCard
        #endregion base class overrides
    }

	/// <summary>
	/// UI element for a filter row.
	/// </summary>
	public class FilterRowUIElement : RowUIElementBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"></param>
		public FilterRowUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Returns the filter row associated with this element.
		/// </summary>
		public UltraGridFilterRow FilterRow
		{
			get { return (UltraGridFilterRow)this.Row; }
		}

		// The cell area of a filter row is a FilterRowCellAreaUIElement.
		protected override RowCellAreaUIElementBase CreateRowCellAreaUIElement( UIElementsCollection oldElems )
		{
			// Check if the UIElement is available in the old collection
			FilterRowCellAreaUIElement elem = (FilterRowCellAreaUIElement)ExtractExistingElement( 
				oldElems, typeof( FilterRowCellAreaUIElement ), true );

			return elem != null ? (RowCellAreaUIElementBase)elem : 
				new FilterRowCellAreaUIElement( this );
		}

		// The row selector of a filter row is a FilterRowSelectorUIElement.
		protected override RowSelectorUIElementBase CreateRowSelectorUIElement( UIElementsCollection oldElems )
		{
			FilterRowSelectorUIElement elem = (FilterRowSelectorUIElement)ExtractExistingElement( 
				oldElems, typeof( FilterRowSelectorUIElement ), true );

			return elem != null ? (RowSelectorUIElementBase)elem : new FilterRowSelectorUIElement( this );
		}

		// Reuse or create the pre row area element.
		protected override PreRowAreaUIElement CreatePreRowAreaUIElement( UIElementsCollection oldElems )
		{
			PreRowAreaUIElement elem = (PreRowAreaUIElement)ExtractExistingElement( 
				oldElems, typeof( PreRowAreaUIElement ), true );

			return elem != null ? elem : new PreRowAreaUIElement( this );
		}
	}

	/// <summary>
	/// UI element for the row selector of a filter row.
	/// </summary>
	public class FilterRowSelectorUIElement : RowSelectorUIElementBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"></param>
		internal FilterRowSelectorUIElement( UIElement parent ) : base( parent ) { }

		/// <summary>
		/// Returns the filter row associated with this element.
		/// </summary>
		public UltraGridFilterRow FilterRow
		{
			get { return (UltraGridFilterRow)this.Row; }
		}

		/// <summary>
		/// Completely overrides the base class BorderStyle property.
		/// </summary>
        public override UIElementBorderStyle BorderStyle
		{
			get 
			{
				UltraGridFilterRow filterRow = this.FilterRow;

				if ( filterRow.RowSelectorHasClearButton )
					return UIElementBorderStyle.None;

                // The filter row and cell properties are distinct
                // Therefore, the filter row selector needs a new property
                return filterRow.BandInternal.BorderStyleFilterRowSelectorResolved; 
			}
		}

		protected override HeaderStyle HeaderStyle
		{
			get { return this.FilterRow.RowSelectorHasClearButton ? HeaderStyle.Standard : base.HeaderStyle; }
		}

		protected override void PositionChildElements( )
		{
			UltraGridFilterRow filterRow = this.FilterRow;

            FilterClearButtonUIElement clearButton =
                (FilterClearButtonUIElement)ExtractExistingElement( this.childElementsCollection, 
                                                            typeof(FilterClearButtonUIElement), true );

			// Clear existing ones.
			//
			if ( this.childElementsCollection != null )
				this.childElementsCollection.Clear( );

			// Each element should take the entire rect of the selector.
			//
            Rectangle rect = this.RectInsideBorders;

            // The FilterClearButtonElement takes the whole area of the selector.
            //
            if ( filterRow.RowSelectorHasClearButton )
            {
                if (clearButton == null)
                    clearButton = new FilterClearButtonUIElement( this );

                clearButton.Rect = rect;
                this.ChildElements.Add( clearButton );
            }

            this.rowIndicatorIconRect = rect;
		}
	}
}
