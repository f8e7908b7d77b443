/*
 * Extends the grid row with its accessibility object and adds the row types used for blank filler
 * rows. The accessibility object gives each row a flat list of children (a headers object, one
 * cell per column, then child band items), plus navigation, selection and state.
 * UltraGridSpecialRowBase makes rows that carry no data: cell reads return null, writes fail and
 * Update succeeds. UltraGridEmptyRow takes its style from the layout's empty row settings, and
 * GetExtents recomputes from that style the row's selector, pre-row area and cell offsets.
 * EmptyRowsAreaUIElement fills its rectangle with empty row elements, chaining visible rows down
 * from the first scrollable row until it reaches the bottom.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms.Design;
using System.Runtime.Serialization.Formatters;




using System.Drawing.Design;
using Microsoft.Win32;

using System.Data;
using System.Drawing.Imaging;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridRow : Infragistics.Win.UltraWinGrid.ActivateableGridItemBase, 
        Infragistics.Win.IUIElementTextProvider, Infragistics.Win.IUIElementProvider, Infragistics.Shared.ISparseArrayMultiItem, Infragistics.Shared.ISparseArrayItem
    {
        #region RowAccessibleObject Class
        /// <summary>
        /// Accessiblity class for UltraGridRow. Simply surrounds the given row
        /// and references back to it when asked for data.
        /// </summary>
        public partial class RowAccessibleObject : Infragistics.Win.AccessibleObjectWrapper
        {
            #region GetChild

            /// <summary>
            /// Children form one flat sequence. A group-by row exposes only its child rows, and
            /// only while expanded. Any other row, outside card view, puts the column headers
            /// object first if it has one, then one cell per ordered header, then the child band
            /// items. For example, with a headers object and 5 columns, index 0 is the headers, 1
            /// to 5 are cells and 6 is the first child band item.
            /// </summary>
            public override AccessibleObject GetChild(int index)
            {
                UltraGridGroupByRow groupByRow = this.row as UltraGridGroupByRow;
                if (groupByRow != null)
                {
                    // A collapsed group-by row exposes no children, in line with GetChildCount
                    // returning 0 for it.
                    if (this.row.Expanded && index >= 0 && index < groupByRow.Rows.Count)
                        return groupByRow.Rows[index].AccessibilityObject;
                    return null;
                }

                if (this.row.band.CardView == false)
                {
                    // The headers object takes index 0, so every later index shifts down by one.
                    if (this.row.ColHeadersAccessibilityObject != null)
                    {
                        if (0 == index)
                            return this.row.ColHeadersAccessibilityObject;
                        else
                            index = index - 1;
                    }
                }

                HeadersCollection headersCollection;
                // GetChildCount makes the same choice between these two header lists, so the
                // numbering and the count agree.
                if (this.row.Band.UseRowLayoutResolved)
                    headersCollection = this.row.Band.LayoutOrderedVisibleColumnHeaders;
                else
                    headersCollection = this.row.Band.OrderedColumnHeaders;

                if (index >= 0 && index < headersCollection.Count)
                {
                    UltraGridColumn column = headersCollection[index].Column;
                    // When the header has no column, the index drops below zero after the header
                    // count is subtracted, and the method returns null.
                    if (column != null)
                        return this.row.Cells[column].AccessibilityObject;
                }

                // This rebases the index past the cells, so the first child band item is numbered
                // 0.
                index = index - headersCollection.Count;

                // Child band items are reachable only outside card view, on an expanded row that
                // has child rows with special rows counted.
                if (this.row.band.CardView == false && index >= 0 &&
                    this.row.Expanded &&
                    index < this.row.ChildBands.GetAccessibleChildCount()
                    && this.row.HasChildRowsInternal( IncludeRowTypes.SpecialRows ) )
                    return this.row.ChildBands.GetAccessibleChild(index);


                return null;
            }
			
			#endregion GetChild

            #region GetChildCount

            /// <summary>
            /// This mirrors GetChild's numbering: the child row count of an expanded group-by row,
            /// or else the header count. Outside card view it adds the child band items and one for
            /// the headers object, under the same conditions GetChild uses to return them.
            /// </summary>
            public override int GetChildCount() 
            {
                int estimatedTotalCount = 0;

                UltraGridGroupByRow groupByRow = this.row as UltraGridGroupByRow; 
                if (groupByRow != null)
                {
                    if (this.row.Expanded)
                        estimatedTotalCount = groupByRow.Rows.Count;
                }
                else
                {
                    if (this.row.Band.UseRowLayoutResolved)
                        estimatedTotalCount = this.row.Band.LayoutOrderedVisibleColumnHeaders.Count;
                    else
                        estimatedTotalCount = this.row.Band.OrderedColumnHeaders.Count;

					if ( this.row.band.CardView == false )
					{
						if ( this.row.Expanded &&
							    this.row.band.CardView == false &&
							    this.row.HasChildRowsInternal( IncludeRowTypes.SpecialRows ) )
						    estimatedTotalCount += this.row.ChildBands.GetAccessibleChildCount();

						if ( this.row.ColHeadersAccessibilityObject != null )
							estimatedTotalCount++;
					}
                }

                return estimatedTotalCount;
            }
			
			#endregion GetChildCount

            #region GetFocused

            public override AccessibleObject GetFocused()
            {
                return null;
            }
			
			#endregion GetFocused

            #region GetMarshallingControl

            /// <summary>
            /// Accessibility calls for the row are marshalled through the grid that owns the row's
            /// layout.
            /// </summary>
            protected override System.Windows.Forms.Control GetMarshallingControl()
            {
                return this.row.Layout.Grid;
            }

            #endregion // GetMarshallingControl

            #region GetSelected

            public override AccessibleObject GetSelected()
            {
                return null;
            }
			
			#endregion GetSelected

            #region Help

            public override string Help
            {
                get
                {
                    return null;
                }
            }
			
			#endregion Help

            #region HitTest

            public override AccessibleObject HitTest(int x, int y)
            {
                return base.HitTest(x, y);
            }
			
			#endregion HitTest

            #region Name

            /// <summary>
            /// A name set explicitly wins. Template add, add and filter rows get fixed resource
            /// names. Other rows format the row resource string with the band header caption and
            /// the 1-based row index; for example, caption "Orders" and Index 4 give the arguments
            /// ("Orders", 5).
            /// </summary>
            public override string Name
            {
                get
                {
                    string s = base.Name;
                    if (s != null && s.Length > 0)
                        return s;

                    if (this.row.IsTemplateAddRow)
                        return Infragistics.Shared.SR.GetString("AccessibleName_TemplateAddRow");
                    if (this.row.IsAddRow)
                        return Infragistics.Shared.SR.GetString("AccessibleName_AddRow");
                    if (this.row.IsFilterRow)
                        return Infragistics.Shared.SR.GetString("AccessibleName_FilterRow");
                    string band = this.row.band.Header.Caption;
                    if (band == null)
                        band = String.Empty;
        
                    s = Infragistics.Shared.SR.GetString("AccessibleName_Row");

                    string disp;
                    // String.Format throws FormatException when the resource string does not fit
                    // its arguments; the unformatted resource string is used then.
                    try { disp = String.Format(s, band, this.row.Index + 1).Trim(); }
                    catch (System.Exception) { disp = s; }
        
                    return disp;
                }

                set
                {
                    base.Name = value;
                }
            }
			
			#endregion Name

            #region Navigate

            /// <summary>
            /// Previous and Up give the previous visible row; Next and Down give the next one.
            /// FirstChild and LastChild give the cell of the first or last visible column in the
            /// active column scroll region. Any other direction leaves adjacentRow null, so the
            /// result is null.
            /// </summary>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                UltraGridRow adjacentRow = null;

                switch (navdir)
                {
                    case AccessibleNavigation.Previous:
                    {
                        adjacentRow = this.row.GetPrevVisibleRelative(false, true, false);
                        break;
                    }

                    case AccessibleNavigation.Up:
                    {
                        adjacentRow = this.row.GetPrevVisibleRelative(false, true, false);
                        break;
                    }

                    case AccessibleNavigation.Next:
                    {
                        adjacentRow = this.row.GetNextVisibleRelative(false, true, false);
                        break;
                    }

                    case AccessibleNavigation.Down:
                    {
                        adjacentRow = this.row.GetNextVisibleRelative(false, true, false);
                        break;
                    }

                    case AccessibleNavigation.FirstChild:
                    case AccessibleNavigation.LastChild:
                    {
                        // Group-by rows have no cells, so they, like rows with no visible column,
                        // fall back to the base navigation.
                        if (!(this.row  is UltraGridGroupByRow))
                        {
                            UltraGridColumn column;

                            if (navdir == AccessibleNavigation.FirstChild)
                            {
                                column = row.Band.GetFirstVisibleCol( 
                                    row.Layout.ActiveColScrollRegion, 
                                    true );
                            }
                            else
                            {
                                column = row.Band.GetLastVisibleCol( 
                                    row.Layout.ActiveColScrollRegion, 
                                    true );
                            }
                             
                            if (column != null)
                                return this.row.Cells[ column ].AccessibilityObject;
                        }

                        return base.Navigate(navdir);
                    }
                }

                return adjacentRow != null ? adjacentRow.AccessibilityObject : null;
            }
			
			#endregion Navigate

            #region Parent

            /// <summary>
            /// A row with no parent row reports the grid control's accessibility object as its
            /// parent.
            /// </summary>
            public override AccessibleObject Parent
            {
                get
                {
                    UltraGridRow parentRow = this.row.ParentRow;
                    return parentRow == null ? ((Control)this.row.band.Layout.Grid).AccessibilityObject : parentRow.AccessibilityObject;
                }
            }
			
			#endregion Parent

            #region Role

            public override AccessibleRole Role
            {
                get { return AccessibleRole.Row; }
            }
			
			#endregion Role

            #region Select

            /// <summary>
            /// Does nothing unless the grid is a selection manager with a strategy for this row.
            /// For UltraGrid the flags are applied in a fixed order: extend or add, take focus,
            /// remove, then take selection. For a drop down, any select or focus flag makes the row
            /// the selected row, and RemoveSelection clears it.
            /// </summary>
            public override void Select(AccessibleSelection flags)
            {
                UltraGridRow row = this.row;
                UltraGridBase grid = row.Layout.Grid;
                Infragistics.Win.ISelectionManager selectionMgr = grid as Infragistics.Win.ISelectionManager;
                Infragistics.Win.ISelectionStrategy selectionStrategy = selectionMgr == null ? null : selectionMgr.GetSelectionStrategy(row);
                if (selectionMgr == null || selectionStrategy == null)
                    return;

                // This is computed once and passed to InternalSelectItem for both AddSelection and
                // RemoveSelection. It is true only for an extended strategy that disallows
                // discontiguous selection.
                bool keepExistingSelection = selectionStrategy is Infragistics.Win.SelectionStrategyExtended
                    && !((Infragistics.Win.SelectionStrategyExtended)selectionStrategy).IsDiscontiguousAllowed;

                if (grid is UltraGrid)
                {                                        
                    UltraGrid ultraGrid = (UltraGrid)grid;                                        
                    
                    if (AccessibleSelection.ExtendSelection == (AccessibleSelection.ExtendSelection & flags)
                        || AccessibleSelection.AddSelection == (AccessibleSelection.AddSelection & flags))
                    {
                        if ( row.Selectable )
						{
							// A single-select strategy selects the row directly. The multi-select
							// path first checks that the row fits the current selection and stays
							// within the maximum item count.
							if ( selectionStrategy.IsSingleSelect )
								ultraGrid.InternalSelectItem( row, true, true );
							else if ( selectionMgr.IsItemSelectableWithCurrentSelection( row ) &&
								  ! selectionMgr.IsMaxSelectedItemsExceeded( row ) )
							{
								// When both ExtendSelection and AddSelection are set, only the
								// range selection runs.
								if ( AccessibleSelection.ExtendSelection == ( AccessibleSelection.ExtendSelection & flags ) )
									ultraGrid.InternalSelectRange( row, false, true );
								else
									ultraGrid.InternalSelectItem( row, keepExistingSelection, true );
							}
						}
                    }
                    
                    if (AccessibleSelection.TakeFocus == (AccessibleSelection.TakeFocus & flags))
                    {
                        // Activation may not take effect, so the pivot is set only when the row
                        // has become the active row.
                        row.Activate();

						if ( row.IsActiveRow )
							selectionMgr.SetPivotItem( row, false );
                    }
                    
                    // This runs after the add step, so with AddSelection and RemoveSelection both
                    // set the row ends unselected, unless TakeSelection below selects it again.
                    if (AccessibleSelection.RemoveSelection == (AccessibleSelection.RemoveSelection & flags))
                        ultraGrid.InternalSelectItem(row, keepExistingSelection, false);

					if ( row.Selectable && AccessibleSelection.TakeSelection == (AccessibleSelection.TakeSelection & flags) )
						ultraGrid.InternalSelectItem( row, true, true );
                }
                else if (grid is UltraDropDownBase)
                {
                    // A drop down has a single selected row, so extend, add, take and focus all
                    // mean the same thing here.
                    if (((AccessibleSelection.ExtendSelection == (AccessibleSelection.ExtendSelection & flags)) ||
                        (AccessibleSelection.AddSelection == (AccessibleSelection.AddSelection & flags)) ||
                        (AccessibleSelection.TakeSelection == (AccessibleSelection.TakeSelection & flags)) ||
                        (AccessibleSelection.TakeFocus == (AccessibleSelection.TakeFocus & flags))))
                        ((UltraDropDownBase)grid).SelectedRow = row;
                    
                    if (AccessibleSelection.RemoveSelection == (AccessibleSelection.RemoveSelection & flags))
                        ((UltraDropDownBase)grid).SelectedRow = null;
                }            
            }
			
			#endregion Select

            #region State

            /// <summary>
            /// Hidden rows report only Invisible, and disabled rows only Unavailable. Otherwise the
            /// state starts as ReadOnly and gains Selectable, Selected and Focused as they apply.
            /// It also gains Expanded or Collapsed from the expansion indicator, and from card
            /// compression for compressed-style cards.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    if (this.row.HiddenResolved) return AccessibleStates.Invisible;
                    if (this.row.ActivationResolved == Activation.Disabled) return AccessibleStates.Unavailable;

                    AccessibleStates states = AccessibleStates.ReadOnly;
                    if (this.row.Selectable) states |= AccessibleStates.Selectable;
                    if (this.row.Selected) states |= AccessibleStates.Selected;
                    if (this.row.IsActiveRow) 
                    {                        
                        UltraGridCell cell = row.band.Layout.ActiveCell;
                        // When a cell is active the focus belongs to that cell, so the row claims
                        // focus only when no cell is active and the grid has focus.
                        if (cell == null && row.band.Layout.Grid.Focused) states |= AccessibleStates.Focused;
                    }

                    if (this.row.HasExpansionIndicator)
                    {
                        if (this.row.Expanded)
                            states |= AccessibleStates.Expanded;
                        else
                            states |= AccessibleStates.Collapsed;
                    }

					if ( this.row.IsCard && this.row.IsCardStyleCompressed )
					{
						if ( this.row.IsCardCompressed )
							states |= AccessibleStates.Collapsed;
						else
							states |= AccessibleStates.Expanded;
					}
                    
                    return states;
                }
            }
			
			#endregion State

            #region Value

            public override string Value
            {
                get
                {
                    // An empty description is reported as null. The setter below ignores every
                    // assignment.
                    string s = this.row.Description;
                    if (s != null && s.Length > 0)
                        return s;

                    return null;
                }

                set
                {
                }
            }
			
			#endregion Value

            #region Row

            public UltraGridRow Row
            {
                get { return this.row; }
            }

            #endregion Row
        }
        #endregion RowAccessibleObject
    }

    /// <summary>
    /// Base for special rows.
    /// </summary>    
    public class UltraGridSpecialRowBase : UltraGridRow
    {
        /// <summary>
        /// A special row takes its band and its parent collection from the collection it is created
        /// in.
        /// </summary>
        internal UltraGridSpecialRowBase( RowsCollection parentCollection ) : base( parentCollection.Band, parentCollection )  { }

		#region Overriden Methods

		/// <summary>
		/// Retrieves the value for a cell located in the specified Column.
		/// </summary>
		/// <param name="column">The cell's UltraGridColumn. This argument can take an UltraGridColumn.Index, Key or a reference to the object</param>
		/// <returns>Retrieves the value from the object contained in the Row's cell specified. A null object is retrieved if the cell is empty, or when the row is a filter or add-new row.</returns>
		/// <seealso cref="UltraGridColumn"/>
		public override object GetCellValue( UltraGridColumn column )
		{
			// Special rows hold no data, so every cell reads as null whatever the column.
			return null;
		}

		internal override bool SetCellValue( UltraGridColumn column, object val,
			bool suppressErrorMessagePrompt, bool throwExceptionOnError )
		{
			// Writes are refused with false, without prompting or throwing, whatever the two flags
			// say.
			return false;
		}        
        #endregion // Overriden Methods

		#region AutoPreviewHeight

		/// <summary>
		/// UltraGridRow.AutoPreviewHeight
		/// </summary>
		public override int AutoPreviewHeight
		{
			get{ return 0; }
		}
		#endregion //AutoPreviewHeight

		#region IsDataRow

		/// <summary>
		/// Indicates whether the <see cref="UltraGridRow"/> is an actual data row containing cells. If this property returns false then the object is a special non-data row such as the <see cref="UltraGridFilterRow"/> or the <see cref="UltraGridGroupByRow"/>.
		/// </summary>
		public override bool IsDataRow { get { return false; } }
		#endregion //IsDataRow

		#region FireInitializeRow

		internal override void FireInitializeRow( )
		{
			// do nothing
		}
		#endregion //FireInitializeRow

		#region Update

		/// <summary>
		/// Ends editing on the row, forcing any dirty data to be committed to the underlying data source.
		/// </summary>
		/// <returns>True if the operation is successful.</returns>
		/// <remarks>This method will only end the edit mode, which may potentially commit the data. The data will automatically be committed when the user navigates to another row.</remarks>
		/// <seealso cref="UltraGridCell.Update"/>
		/// <seealso cref="UltraGridBase.DisplayLayout.AutoCommitRow"/>
		/// <seealso cref="UltraGridBase.DisplayLayout.AutoUpdate"/>
		public override bool Update( )
		{
			// There is no data to commit, so ending the edit always reports success.
			return true;
		}
		#endregion //Update

		#region IsSpecialRow
		/// <summary>
		/// Returns true if the row is a special row; that is it doesn't represent a true data row. EmptyRows, AddNew, GroupByRows, FilterRows are considered SpecialRows.
		/// </summary>
		/// <seealso cref="UltraGridEmptyRow"/>
		/// <seealso cref="UltraGridGroupByRow"/>
		/// <seealso cref="UltraGridFilterRow"/>
		/// <seealso cref="UltraGridRow.IsDataRow"/>
		/// <seealso cref="UltraGridRow.IsEmptyRow"/>
		/// <seealso cref="UltraGridBase.DisplayLayout.AddNewBox"/>		
		/// <seealso cref="UltraGridBase.DisplayLayout.FilterUIType"/>
		/// <seealso cref="UltraGridGroupByRow"/>
		/// <seealso cref="BandGroupingSettings"/>
		/// <seealso cref="BandGroupingSettings.GroupByRowsAppearance"/>
		/// <seealso cref="Object.ToString"/>
		internal override bool IsSpecialRow { get { return true; } }
		#endregion // IsSpecialRow

		#region InternalPositionToRow
		internal override void InternalPositionToRow( System.Collections.Stack oldPositions )
		{
			// If this is a special row such as add-new or filter row then by default 
			// pass it on to the parent row.
			//
			UltraGridRow parentRow = this.ParentRow;
			// A special row with no parent row does nothing here.
			if ( null != parentRow )
				parentRow.InternalPositionToRow( oldPositions );
		}
		#endregion // InternalPositionToRow

		#region RowScrollTip

		internal override string RowScrollTip
		{
			get { return null; }
		}

		#endregion // RowScrollTip
    }

    /// <summary>
    /// Row which represents an empty row.
    /// </summary>    
    public class UltraGridEmptyRow : UltraGridSpecialRowBase
    {
        internal UltraGridEmptyRow( RowsCollection parentCollection ) : base( parentCollection )  {}

        #region EmptyRowSettings

        internal EmptyRowSettings EmptyRowSettings
        {
            // Every empty row of a layout reads the same settings, and so the same style.
            get { return this.Layout.EmptyRowSettings; }
        }

        #endregion // EmptyRowSettings

        #region GetExtents

        internal void GetExtents( out int preRowAreaExtent, out int rowSelectorExtent, out int groupByRowsHierarchyIndent, out int offsetCellsBy )
        {
            // This uses the style set in the layout's empty row settings.
            GetExtents( this.EmptyRowSettings.Style, out preRowAreaExtent, out rowSelectorExtent, out groupByRowsHierarchyIndent, out offsetCellsBy );
        }

        /// <summary>
        /// Starts from the base pre-row area and row selector extents and redistributes them by
        /// style. ExtendFirstCell and PrefixWithEmptyCell move both extents, plus the group-by
        /// indent, into offsetCellsBy and zero them. ExtendRowSelectors folds the pre-row area and
        /// the indent into the selector. HideRowSelector moves the selector width into
        /// offsetCellsBy. Any other style keeps the base extents and an offset of 0. For example,
        /// pre-row 10, selector 20 and indent -15 under ExtendFirstCell give offsetCellsBy 15 and
        /// both extents 0.
        /// </summary>
        internal void GetExtents( EmptyRowStyle emptyRowStyle, out int preRowAreaExtent, out int rowSelectorExtent, out int groupByRowsHierarchyIndent, out int offsetCellsBy )
        {
            // The base calls are needed because this class overrides both properties to call
            // GetExtents; calling them without base would recurse endlessly.
            preRowAreaExtent = base.PreRowAreaExtentResolved;
            rowSelectorExtent = base.RowSelectorExtentResolved;
            groupByRowsHierarchyIndent = 0;
            offsetCellsBy = 0;

            // The indent depends on the style in the layout settings, while the redistribution
            // below uses the emptyRowStyle argument.
            switch ( this.EmptyRowSettings.Style )
            {
                case EmptyRowStyle.ExtendFirstCell:
                case EmptyRowStyle.ExtendRowSelectors:
                case EmptyRowStyle.PrefixWithEmptyCell:
                {
                    if ( this.ParentCollection.IsGroupByRows )
                        groupByRowsHierarchyIndent = - BandInternal.CalcGroupByRowIndent( this.ParentCollection );
                    break;
                }
                    
            }

            switch ( emptyRowStyle )
            {
                case EmptyRowStyle.ExtendFirstCell:
                case EmptyRowStyle.PrefixWithEmptyCell:
                {
                    offsetCellsBy = preRowAreaExtent + rowSelectorExtent + groupByRowsHierarchyIndent;
                    preRowAreaExtent = 0;
                    rowSelectorExtent = 0;
                    break;
                }

                case EmptyRowStyle.ExtendRowSelectors:
                {
                    rowSelectorExtent = rowSelectorExtent + preRowAreaExtent + groupByRowsHierarchyIndent;
                    preRowAreaExtent = 0;
                    break;
                }

                case EmptyRowStyle.HideRowSelector:
                {
                    // This keeps the pre-row area and starts the cells after the selector width
                    // instead.
                    offsetCellsBy = rowSelectorExtent;
                    rowSelectorExtent = 0;
                    break;
                }
            }
        }

        #endregion // GetExtents

        #region GroupByRowsHierarchyIndent
        
        internal int GroupByRowsHierarchyIndent
        {
            get
            {
                int preRowAreaExtent, rowSelectorExtent, gbhi, offsetCellsBy;
                // This is zero, or negative under group-by rows for the three styles that use the
                // indent.
                this.GetExtents(  out preRowAreaExtent, out rowSelectorExtent, out gbhi, out offsetCellsBy );

                return gbhi;
            }
        }
        #endregion // GroupByRowsHierarchyIndent
        
        #region BeginCellsAt
        
        internal int BeginCellsAt
        {
            get
            {
                int preRowAreaExtent, rowSelectorExtent, gbhi, offsetCellsBy;
                // The offset the cells start at under the configured style; it is 0 for styles
                // that keep both extents.
                this.GetExtents(  out preRowAreaExtent, out rowSelectorExtent, out gbhi, out offsetCellsBy );

                return offsetCellsBy;
            }
        }
        #endregion // BeginCellsAt

		#region Base Class Overrides

		#region ActivationResolved

		internal override Activation ActivationResolved 
		{
			// Return Disabled as the activation because the empty row shouldn't participate in
			// navigation. For that we need to return its activation as disbled so it will get
			// skipped when we are doing next/prev navigation.
			//
			get { return Activation.Disabled; }
		}

		#endregion // ActivationResolved

		#region IsUIElementCompatible

		internal override bool IsUIElementCompatible( Infragistics.Win.UIElement parent, Infragistics.Win.UIElement elem )
		{
			// Only an EmptyRowUIElement can be reused as this row's element.
			return elem is EmptyRowUIElement;
		}

		#endregion // IsUIElementCompatible

		#region HasSameContext

		internal override bool HasSameContext( Infragistics.Win.UIElement parent, Infragistics.Win.UIElement elem )
		{
			EmptyRowUIElement emptyRowElem = elem as EmptyRowUIElement;

			// An existing element matches only when it was initialized for this same row instance.
			if ( null != emptyRowElem )
				return this == emptyRowElem.Row;

			return false;
		}

		#endregion // HasSameContext

		#region HasExpansionIndicator

		/// <summary>
		/// Indicates whether the row displays the expansion indicator.
		/// </summary>		
		/// <seealso cref="Section.ExpansionIndicator"/>		
		/// <seealso cref="UltraGridRow.Expanded"/>
		/// <seealso cref="UltraGridRow.HasChild()"/>		
		/// <seealso cref="UltraGridRow.HasChildRows"/>		
		/// <seealso cref="UltraGridRow.Index"/>
		/// <seealso cref="UltraGridRow.IsCard"/>		
		/// <seealso cref="HierarchicalRowColors"/>
		public override bool HasExpansionIndicator
		{
			get { return false; }
		}

		#endregion // HasExpansionIndicator

		#region CreateRowUIElement

		internal override UIElement CreateRowUIElement( UIElement parent )
		{
			return new EmptyRowUIElement( parent );
		}

		#endregion // CreateRowUIElement

		#region InitializeUIElement

		internal override void InitializeUIElement( UIElement elem )
		{
			EmptyRowUIElement emptyRowElem = (EmptyRowUIElement)elem;

			emptyRowElem.InitializeRow( this );
		}

		#endregion // InitializeUIElement

		#region HasHeadersOverride

		internal override DefaultableBoolean HasHeadersOverride 
		{
			// Empty rows never show column headers.
			get	{ return DefaultableBoolean.False; }
		}

		#endregion // HasHeadersOverride

		#region HasSpecialRowSeparatorBefore

		internal override bool HasSpecialRowSeparatorBefore
		{
			get
			{
				// Only the first empty row can carry a separator before it, and only when the
				// resolved separator flags include BeforeEmptyRow.
				return 0 != ( SpecialRowSeparator.BeforeEmptyRow & this.BandInternal.GetSpecialRowSeparatorResolved( this ) )
					&& this == this.EmptyRowSettings.FirstEmptyRow;
			}
		}

		#endregion // HasSpecialRowSeparatorBefore

		#region HasSpecialRowSeparatorAfter

		internal override bool HasSpecialRowSeparatorAfter
		{
			get { return false; }
		}

		#endregion // HasSpecialRowSeparatorAfter

		#region AfterElementAdded
		
		internal override void AfterElementAdded( UIElement addedRowElem, UIElementsCollection oldElems,
			ref Rectangle actualRectOccupiedByRowRelatedElements )
		{
			base.AfterElementAdded( addedRowElem, oldElems,
				ref actualRectOccupiedByRowRelatedElements );
		}

		#endregion // AfterElementAdded

		#region IsFixedHeight

		internal override bool IsFixedHeight { get { return true; } }

		#endregion // IsFixedHeight

		#region IsEmptyRow

		/// <summary>
		/// Indicates whether the row is an empty row.
		/// </summary>
		public override bool IsEmptyRow { get { return true; } }

		#endregion // IsEmptyRow

		#region AdjustUIElementRect

		internal override void AdjustUIElementRect( ref Rectangle elemRect )
		{
			// gbhi is zero or negative. Subtracting it moves the element right and narrows it by
			// the indent while keeping its right edge; for example, X 40, width 200 and gbhi -15
			// give X 55 and width 185.
			int gbhi = this.GroupByRowsHierarchyIndent;
			if ( 0 != gbhi )
			{
				elemRect.X = elemRect.X - gbhi;
				elemRect.Width = elemRect.Width + gbhi;
			}
		}

		#endregion // AdjustUIElementRect

		#region IsFirstItemHelper
		
		/// <summary>
		/// Decides whether the column holds the first position in the row. With groups shown, the
		/// column must be first and its group first; a column without a group counts only outside
		/// the None row layout style. In row layout, the resolved origin X must be 0. Otherwise the
		/// column's FirstItem decides.
		/// </summary>
		private static bool IsFirstItemHelper( UltraGridColumn column )
		{
			bool isFirstItem;

			if ( column.Band.GroupsDisplayed )
			{
				isFirstItem = column.FirstItem;

				if ( isFirstItem )
				{
					UltraGridGroup group = column.GroupResolved;
					if ( group == null )
					{
						if ( column.Band.RowLayoutStyle == RowLayoutStyle.None )
							isFirstItem = false;
					}
					else
						isFirstItem = group.FirstItem;
				}
			}
			else if ( column.Band.UseRowLayoutResolved )
			{
				isFirstItem = 0 == column.RowLayoutColumnInfo.OriginXResolved;
			}
			else
			{
				isFirstItem = column.FirstItem;
			}

			return isFirstItem;
		}

		#endregion // IsFirstItemHelper

		#region AdjustCellUIElementRect

		internal override void AdjustCellUIElementRect( RowCellAreaUIElementBase rowCellAreaElem,
			UltraGridColumn column, ref Rectangle cellElemRect )
		{
			// ExtendFirstCell and HideRowSelector stretch the first cell left to the start of the
			// row cell area. For example, cell X 50 and area X 30 give offsetBy 20, so the cell
			// becomes X 30 and 20 wider. PrefixWithEmptyCell outside row layout widens the first
			// cell by 1 to the left when adjacent borders can merge.
			EmptyRowStyle ers = this.EmptyRowSettings.Style;

			if ( ( EmptyRowStyle.ExtendFirstCell == ers 
					|| EmptyRowStyle.HideRowSelector == ers )
				&& IsFirstItemHelper( column ) )
			{
				int offsetBy = cellElemRect.X - rowCellAreaElem.Rect.X;

				// A cell that already starts at or before the area's left edge is left as it is.
				if ( offsetBy > 0 )
				{
					cellElemRect.X				= cellElemRect.X - offsetBy;
					cellElemRect.Width			= cellElemRect.Width + offsetBy;
				}
			}
			else if ( EmptyRowStyle.PrefixWithEmptyCell == ers
				&& IsFirstItemHelper( column ) 
				&& false == this.Band.UseRowLayoutResolved
				&& this.Layout.CanMergeAdjacentBorders( this.BandInternal.BorderStyleRowResolved ) )
			{
				int offset = 1;
				cellElemRect.X      = cellElemRect.X - offset;
				cellElemRect.Width  = cellElemRect.Width + offset;
			}
		}

		#endregion // AdjustCellUIElementRect

		#region PreRowAreaExtentResolved

		/// <summary>
		/// Returns the resolved width of the PreRowArea.
		/// </summary>
		/// <value>
		/// <para>Returns the PreRowAreaExtent if it is equal to specified or returns the extent of the image if PreRowAreaExtent is set to Default.</para>
		/// </value>
		/// <seealso cref="UltraGridBase.DisplayLayout.Override.PreRowAreaExtent"/>
		internal override int PreRowAreaExtentResolved
		{
			get
			{
				int preRowAreaExtent, rowSelectorExtent, groupByRowsHierarchyIndent, offsetCellsBy;
				// Empty rows report the pre-row area that is left after GetExtents redistributes
				// it, not the band's own extent.
				this.GetExtents(  out preRowAreaExtent, out rowSelectorExtent, out groupByRowsHierarchyIndent, out offsetCellsBy );

				return preRowAreaExtent;
			}
		}

		#endregion // PreRowAreaExtentResolved

		#region RowSelectorExtentResolved

		/// <summary>
		/// Returns the width which will be returned by RowSelectorWidthResolved plus extra width added for RowSizing - ( if enabled). 
		/// </summary>
		internal override int RowSelectorExtentResolved
		{
			get
			{
				int preRowAreaExtent, rowSelectorExtent, groupByRowsHierarchyIndent, offsetCellsBy;
				// This is the selector width after redistribution: zero for the styles that move
				// it into the cell offset, and widened for ExtendRowSelectors.
				this.GetExtents(  out preRowAreaExtent, out rowSelectorExtent, out groupByRowsHierarchyIndent, out offsetCellsBy );

				return rowSelectorExtent;
			}
		}

		#endregion // RowSelectorExtentResolved

		#endregion // Base Class Overrides
	}

    /// <summary>
    /// UI Element which represents the entire empty rows area.
    /// </summary>
    public class EmptyRowsAreaUIElement : UIElement
    {
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"></param>
		public EmptyRowsAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion // Constructor

		#region Base Overrides

		#region InitAppearance

		/// <summary>
		/// Method used to initialize the appearance of the element
		/// </summary>
		/// <param name="appData">The AppearanceData object</param>
		/// <param name="flags">The AppearancePropFlags being requested.</param>
		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			UltraGridLayout layout = this.Layout;

			// The empty area appearance is resolved only when the layout has empty row settings;
			// the base initialization then runs with the flags still unresolved.
			if ( null != layout && layout.HasEmptyRowSettings )
				layout.EmptyRowSettings.ResolveEmptyAreaAppearance( ref appData, ref flags );

			base.InitAppearance( ref appData, ref flags );
		}

		#endregion // InitAppearance

		#region Layout

		/// <summary>
		/// Returns the associated layout.
		/// </summary>
		internal UltraGridLayout Layout
		{
			get
			{
				return (UltraGridLayout)this.GetContext( typeof( UltraGridLayout ), true );
			}
		}

		#endregion // Layout

		#region ClipChildren

		/// <summary>
		/// Indicates whether the element's children should be clipped to within the boundaries.
		/// </summary>
		protected override bool ClipChildren
		{
			get { return true; }
		}

		#endregion // ClipChildren

		#region PositionChildElements

		/// <summary>
		/// Holds the layout's row child elements cache version as of the last complete positioning.
		/// While it still matches, AddRowHelper is told that the cached row child elements are
		/// valid.
		/// </summary>
		private int verifiedRowChildElementsCacheVersion = -1;

		private UIElement AddEmptyRowElemHelper( Rectangle rect, 
			UIElementsCollection oldElems,
			VisibleRow vr,
			RowColRegionIntersectionUIElement rcrElem )
		{
			return rcrElem.AddRowHelper( this,
				oldElems, ref rect, vr, vr.SkipDblTopBorderDisplay(), 
				this.verifiedRowChildElementsCacheVersion == rcrElem.RowScrollRegion.Layout.RowChildElementsCacheVersion );
		}


		/// <summary>
		/// Initializes any child elements.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is automatically called when the element's <b>Rect</b> changes, when the <b>ExpandToFit()</b> method is called or when one of its children is added to or removed from the <b>ChildElements</b> collection. When an element is resized its child elements may be resized as well, this method gives the element the opportunity to re-initailize any child elements since they will have changed as a result.</p>
		/// </remarks>
		protected override void PositionChildElements()
		{
			// The current children are detached so AddRowHelper can reuse matching ones from
			// oldElems. Whatever is not reused is disposed in the finally block, even on an early
			// return or an exception.
			UIElementsCollection oldElems = this.childElementsCollection;
			this.childElementsCollection = null;

            RowColRegionIntersectionUIElement rcrElem 
                = (RowColRegionIntersectionUIElement)this.Parent.GetAncestor( typeof( RowColRegionIntersectionUIElement ) );

			RowScrollRegion rsr = rcrElem == null ? null : rcrElem.RowScrollRegion;
            ColScrollRegion csr = rcrElem == null ? null : rcrElem.ColScrollRegion;

			try
			{
				// Without an enclosing region intersection element or a layout there is nothing to
				// place, and the finally block still disposes the old elements, leaving the area
				// empty.
				if ( rsr == null || csr == null || rsr.Layout == null)
					return;

				// create child area elements here...
				//
				UltraGridLayout layout = rsr.Layout;

				// Get a rect to use (accounding for the border style)
				Rectangle rect	= this.RectInsideBorders; 

				EmptyRowSettings ersettings = layout.EmptyRowSettings;
				ViewStyleBase viewStyle = layout.ViewStyleImpl;

				// The first scrollable visible row is the predecessor that the first empty row is
				// oriented after.
				VisibleRow firstScrollableVR = rsr.VisibleRows.GetFirstLastScrollableRow( false, false );
				VisibleRow firstScrollableVRTmp = firstScrollableVR;

				int origin = rect.Y - rsr.Origin;
				VisibleRowFetchRowContext vrFetchRowContext = new VisibleRowFetchRowContext( rsr );
				bool firstRow = true;

				// Adds empty rows until the next row's top reaches the area bottom. The first row
				// uses FirstEmptyRow and the rest use EmptyRow, each placed one total height below
				// the last.
				while ( origin < rect.Bottom )
				{
					VisibleRow newVR = new VisibleRow( rsr );

					UltraGridRow row = firstRow 
						? (UltraGridRow)ersettings.FirstEmptyRow
						: (UltraGridRow)ersettings.EmptyRow;

					newVR.Initialize( null, row );
					newVR.SetTop( origin );

					if ( null != firstScrollableVR )
					{
						// Each new row is oriented forward from the row placed before it, starting
						// from the first scrollable row.
						vrFetchRowContext.lastRowInserted = firstScrollableVR;
						viewStyle.InternalOrientVisibleRowForward( ref vrFetchRowContext, newVR );
					}

					Rectangle newRect = newVR.GetDimensions( csr, VisibleRowDimensions.OutsideRow, DimOriginBase.OnScreen );

					this.AddEmptyRowElemHelper( newRect, oldElems, newVR, rcrElem );

					origin += newVR.GetTotalHeight();

					// Rows created in earlier passes are disposed once the next row has been
					// oriented after them. The row taken from the region's visible rows is never
					// disposed here.
					if ( null != firstScrollableVR && firstScrollableVR != firstScrollableVRTmp )
						firstScrollableVR.Dispose();

					firstScrollableVR = newVR;

					firstRow = false;
				}

				// The last row created by the loop is disposed as well.
				if ( null != firstScrollableVR && firstScrollableVR != firstScrollableVRTmp )
					firstScrollableVR.Dispose();

				// The version is recorded only after a complete pass, so an early return leaves
				// the next positioning treating the cache as unverified.
				this.verifiedRowChildElementsCacheVersion = layout.RowChildElementsCacheVersion;
			}
			finally
			{
				// Dispose of the pre-existing elements we didn't reuse
				if ( null != oldElems )
					oldElems.DisposeElements( );
			}
		}

		#endregion // PositionChildElements

		#region UIRole

		/// <summary>
		/// Gets the <see cref="UIRole"/> for the client area element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				// The element takes the empty rows area role of its layout for app styling.
				return StyleUtils.GetRole(this.Layout, StyleUtils.Role.EmptyRowsArea);
			}
		}
		#endregion UIRole Property

		#endregion // Base Overrides
    }
}
