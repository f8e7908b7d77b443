/*
 * Supplies editor owner information for filter rows through two classes: one for the operand cell
 * where a filter value is typed, and one for the comparison-operator dropdown beside it. The
 * operand class reads values from the filter row's cells. When the column's resolved operand style
 * is UseColumnEditor, it passes some questions on to the column's regular editor owner info. The
 * operator class serves one cached operator ValueList, which it rebuilds when the layout's verify
 * version, the customized strings version or the resolved dropdown items change. It keeps the
 * editor context on each filter row's column filter, so every filter row has its own operator
 * dropdown state. ToolTipOwnerContext simply carries an owner context object.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Win.Printing;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinSpellChecker;


namespace Infragistics.Win.UltraWinGrid
{
    #region FilterOperandEmbeddableEditorOwnerInfo

    /// <summary>
    /// Allows grid columns to associate with embeddable editor elements for cell editing.
    /// Uses the column's resolved properties to serve up editor owner information based on
    /// the columns settings.
    /// </summary>
    internal class FilterOperandEmbeddableEditorOwnerInfo : GridCellEmbeddableEditorOwnerInfoBase
    {
        #region Constructor

        /// <summary>
        /// The base class stores the column that every override reads.
        /// </summary>
        internal FilterOperandEmbeddableEditorOwnerInfo(UltraGridColumn column) : base(column) { }

        #endregion //Constructor		

        #region Properties

        #region UsingColumnEditor

        /// <summary>
        /// True when the column's resolved operand style is UseColumnEditor; GetCharacterCasing and
        /// EnsureValueIsInList use it to decide whether to delegate to the column's regular editor
        /// owner info.
        /// </summary>
        private bool UsingColumnEditor
        {
            get
            {
                return FilterOperandStyle.UseColumnEditor == this.column.FilterOperandStyleResolved;
            }
        }

        #endregion //UsingColumnEditor	

        #endregion //Properties

        #region Methods

        #region GetFilterRowFromOwnerContext

        /// <summary>
        /// Returns null when the owner context has no row or its row is not a filter row.
        /// </summary>
        internal static UltraGridFilterRow GetFilterRowFromOwnerContext(object ownerContext)
        {
            UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext(ownerContext);

            return row as UltraGridFilterRow;
        }

        #endregion //GetFilterRowFromOwnerContext	

        #endregion //Methods

        #region GridEmbeddableEditorOwnerInfoBase Overrides

        #region GetEditor

        /// <summary>
        /// Always returns the column's filter operand editor, whatever the context.
        /// </summary>
        public override EmbeddableEditorBase GetEditor(object ownerContext)
        {
            return this.column.FilterOperandEditor;
        }

        #endregion //GetEditor

        #region GetDataType

        /// <summary>
        /// DropDownList and Combo styles always report object. Otherwise the column DataType is
        /// used, falling back to the base type when it is null or object. Example: a column typed
        /// object with a null base type ends up returning object again.
        /// </summary>
        public override Type GetDataType(object ownerContext)
        {
            Type dataType = this.column.DataType;

            FilterOperandStyle filterOperandStyleResolved = this.Column.FilterOperandStyleResolved;

            // For the combo defer to the FilterCell UI element
            //
            if (FilterOperandStyle.DropDownList == filterOperandStyleResolved ||
                FilterOperandStyle.Combo == filterOperandStyleResolved)
                return typeof(object);

            if ( dataType == null || typeof( object ) == dataType )
            {
                dataType = base.GetDataType(ownerContext);

                if (dataType == null)
                    dataType = this.Column.DataType;
            }

            return dataType;
        }

        #endregion //GetDataType

        #region GetValue

        /// <summary>
        /// The operand value is the filter row's cell value for this column.
        /// </summary>
        public override object GetValue(object ownerContext)
        {
            UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext(ownerContext);
            return (row.GetCellValue(this.column));
        }

        #endregion //GetValue

        #region IsNullable

        public override bool IsNullable(object ownerContext)
        {
            // The operand is always nullable, so the filter value can be cleared.
            return true;
        }

        #endregion //IsNullable

        #region GetNullText

        // Return a blank string as the null text since we don't want any null text
        // to get put into the filter operand editor.
        public override bool GetNullText( object ownerContext, out string nullText )
        {
            nullText = String.Empty;
            return true;
        }

        #endregion // GetNullText

        #region GetAutoEdit

        public override bool GetAutoEdit(object ownerCotext)
        {
            // Returning true here would cause the combo to show up
            // autocompleted when editing begins.
            //
            return false;
        }

        #endregion //GetAutoEdit

        #region GetCharacterCasing

        public override CharacterCasing GetCharacterCasing(object ownerContext)
        {
            if (this.UsingColumnEditor == false)
                return base.GetCharacterCasing(ownerContext);

            // With UseColumnEditor, the column's regular editor owner info answers using the same
            // owner context.
            return this.column.EditorOwnerInfo.GetCharacterCasing(ownerContext);
        }

        #endregion //GetCharacterCasing

        #region GetValueList

        /// <summary>
        /// The filter row's resolved value list for the column comes first; for a non-filter row,
        /// or a null result, the base class list is used.
        /// </summary>
        public override IValueList GetValueList(object ownerContext)
        {
            //Cache off the filter row first.
            UltraGridFilterRow filterRow = FilterOperandEmbeddableEditorOwnerInfo.GetFilterRowFromOwnerContext(ownerContext);

            IValueList valueList = filterRow != null ? filterRow.GetValueListResolved(this.column) : null;

            if ( valueList == null )
                valueList = base.GetValueList(ownerContext);

            return valueList;
        }

        #endregion //GetValueList

        #region MustSelectFromList

        /// <summary>
        /// UseColumnEditor delegates to the column's regular editor owner info, DropDownList forces
        /// selection from the list, and every other style defers to the base class.
        /// </summary>
        public override bool MustSelectFromList(object ownerContext)
        {
            FilterOperandStyle style = this.column.FilterOperandStyleResolved;

            if (FilterOperandStyle.UseColumnEditor == style)
                return this.column.EditorOwnerInfo.MustSelectFromList(ownerContext);

            if (FilterOperandStyle.DropDownList == style)
                return true;

            return base.MustSelectFromList(ownerContext);
        }

        #endregion //MustSelectFromList

        #region MustDisplayFromList

        public override bool MustDisplayFromList(object ownerContext)
        {
            // The displayed text is never restricted to list items.
            return false;
        }

        #endregion //MustDisplayFromList

        #region EnsureValueIsInList

        public override bool EnsureValueIsInList(object ownerContext)
        {
            // Without UseColumnEditor, the base class decides; otherwise the column's regular
            // editor owner info does.
            if (this.UsingColumnEditor == false)
                return base.EnsureValueIsInList(ownerContext);

            return this.column.EditorOwnerInfo.EnsureValueIsInList(ownerContext);
        }

        #endregion //EnsureValueIsInList
        #endregion GridEmbeddableEditorOwnerInfoBase Overrides
    }

    #endregion FilterOperandEmbeddableEditorOwnerInfo

    #region FilterOperatorEmbeddableEditorOwnerInfo

    /// <summary>
    /// Allows grid columns to associate with embeddable editor elements for cell editing.
    /// Uses the column's resolved properties to serve up editor owner information based on
    /// the columns settings.
    /// </summary>
    internal class FilterOperatorEmbeddableEditorOwnerInfo : GridEmbeddableEditorOwnerInfoBase
    {
        #region Member Variables

        /// <summary>
        /// The operator list shared by every filter row of this column, built lazily and replaced
        /// when the checks in FilterOperatorsValueList fail.
        /// </summary>
        private Infragistics.Win.ValueList cachedFilterOperatorsValueList;
        /// <summary>
        /// The resolved dropdown items the cached list was loaded with; these are compared against
        /// the column's current setting to detect a change.
        /// </summary>
        private FilterOperatorDropDownItems cachedFilterOperatorsValueListItems;
        /// <summary>
        /// Set to -1 before the first build; the null list forces the first build anyway.
        /// </summary>
        private int verifiedGrandVersion = -1;
        private int verifiedCustomizedStringsVersion = -1;

        #endregion //Member Variables

        #region Constructor

        internal FilterOperatorEmbeddableEditorOwnerInfo(UltraGridColumn column) : base(column) { }

        #endregion //Constructor		

        #region Properties

        #region FilterOperatorsValueList

        /// <summary>
        /// A two-level check. A change in the layout verify version or the strings version, or a
        /// missing list, enters the outer branch and records the new layout version. The list is
        /// rebuilt only if it is missing, the resolved dropdown items changed or the strings
        /// version changed. Example: if the layout version goes from 3 to 4 while items and strings
        /// are unchanged, only the stored version becomes 4 and the existing list is reused.
        /// </summary>
        internal Infragistics.Win.ValueList FilterOperatorsValueList
        {
            get
            {
                if (null == this.cachedFilterOperatorsValueList ||
                    this.verifiedGrandVersion != this.Layout.GrandVerifyVersion ||
                    this.verifiedCustomizedStringsVersion != Resources.Customizer.CustomizedStringsVersion)
                {
                    this.verifiedGrandVersion = this.Layout.GrandVerifyVersion;

                    // Take into account the filter operator drop down items setting and use
                    // FilterOperatorDropDownItemsResolved.
                    // 
                    if ( null == this.cachedFilterOperatorsValueList ||
                        this.cachedFilterOperatorsValueListItems != this.Column.FilterOperatorDropDownItemsResolved ||
                        this.verifiedCustomizedStringsVersion != Resources.Customizer.CustomizedStringsVersion )
                    {
                        this.verifiedCustomizedStringsVersion = Resources.Customizer.CustomizedStringsVersion;

                        // A fresh ValueList is created and then filled by the layout with the
                        // operators for the resolved dropdown items.
                        this.cachedFilterOperatorsValueList = new Infragistics.Win.ValueList();
                        this.cachedFilterOperatorsValueListItems = this.Column.FilterOperatorDropDownItemsResolved;
                        this.Layout.LoadFilterOperatorValueList( this.cachedFilterOperatorsValueList, 
                            this.cachedFilterOperatorsValueListItems );
                    }
                }

                return this.cachedFilterOperatorsValueList;
            }
        }

        #endregion //FilterOperatorsValueList

        #endregion //Properties

        #region Methods

        #region GetFilterRowFromOwnerContext

        /// <summary>
        /// Uses the same lookup as the operand class.
        /// </summary>
        internal static UltraGridFilterRow GetFilterRowFromOwnerContext(object ownerContext)
        {
            return FilterOperandEmbeddableEditorOwnerInfo.GetFilterRowFromOwnerContext(ownerContext);
        }

        #endregion //GetFilterRowFromOwnerContext	

        #endregion //Methods

        #region GridEmbeddableEditorOwnerInfoBase Overrides

        #region GetEditor

        public override EmbeddableEditorBase GetEditor(object ownerContext)
        {
            // Always returns the column's filter operator editor.
            return this.Column.FilterOperatorEditor;
        }

        #endregion //GetEditor

        #region GetDataType

        public override Type GetDataType(object ownerContext)
        {
            // Operator values are always FilterComparisionOperator, whatever the context.
            return typeof(FilterComparisionOperator);
        }

        #endregion //GetDataType

        #region GetValue

        /// <summary>
        /// Returns null for a context without a filter row; otherwise returns the filter row's
        /// current operator for this column.
        /// </summary>
        public override object GetValue(object ownerContext)
        {
            UltraGridFilterRow filterRow = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext(ownerContext) as UltraGridFilterRow;

            if (filterRow == null)
                return null;

            return filterRow.GetOperatorValue(this.column);
        }

        #endregion //GetValue

        #region IsNullable

        public override bool IsNullable(object ownerContext)
        {
            // An operator always has a value, so it is reported as not nullable.
            return false;
        }

        #endregion //IsNullable

        #region ResolveAppearance

        /// <summary>
        /// For the Default and Text areas, the column's filter operator appearance is resolved into
        /// the same appearance and requested flags before the base class resolves them.
        /// </summary>
        public override bool ResolveAppearance(
            object ownerContext,
            ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps,
            EmbeddableEditorArea area,
            bool hotTracking,
            string customArea)
        {
            // If the filter operator element is requesting any property associated with the display
            // area then resolve the column's filter operator appearance first.
            //
            if (EmbeddableEditorArea.Default == area || EmbeddableEditorArea.Text == area)
                this.Column.ResolveFilterOperatorAppearance(ref appearance, ref requestedProps);

            return base.ResolveAppearance(
                ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea);
        }

        #endregion //ResolveAppearance

        #region CanProcessMouseWheel

        /// <summary>
        /// The wheel is handled only when the editor is in edit mode on an element whose owner
        /// context is this one and the editor supports a dropdown; the answer is then whether that
        /// dropdown is open. Every other case returns false.
        /// </summary>
        public override bool CanProcessMouseWheel(object ownerContext)
        {
            // Only allow processing of mouse wheel messages while the element
            // being edited has its drop down open.
            EmbeddableEditorBase editor = this.GetEditor(ownerContext);
            EmbeddableUIElementBase editedElem = (null != editor && editor.IsInEditMode) ? editor.ElementBeingEdited : null;
            if (null != editedElem && ownerContext == editedElem.OwnerContext && editor.SupportsDropDown)
            {
                return editor.IsDroppedDown;
            }

            return false;
        }
        #endregion //CanProcessMouseWheel

        #region GetValueList

        public override IValueList GetValueList(object ownerContext)
        {
            // The owner context is ignored, so every filter row of this column gets the same
            // cached list.
            return this.FilterOperatorsValueList;
        }

        #endregion //GetValueList

        #region MustDisplayFromList

        public override bool MustDisplayFromList(object ownerContext)
        {
            // Always display text even if it's not in list because normally operators are 
            // always displayed in their user friendly text representation.
            //
            return false;
        }

        #endregion //MustDisplayFromList

        #region MustSelectFromList

        public override bool MustSelectFromList(object ownerContext)
        {
            // We do want the operators to be selectable from the drop down.
            //
            return true;
        }

        #endregion //MustSelectFromList

        #region EnsureValueIsInList

        public override bool EnsureValueIsInList(object ownerContext)
        {
            // Always true, so the operator value has to be one of the list entries.
            return true;
        }

        #endregion //EnsureValueIsInList

        #region GetPadding

        /// <summary>
        /// When the operator sits with the operand, zero padding is reported and true is returned;
        /// any other location defers to the base class.
        /// </summary>
        public override bool GetPadding(object ownerContext, out Size padding)
        {
            // If filter operator location is with the operand
            // then don't include the padding.
            //
            if (FilterOperatorLocation.WithOperand == this.column.FilterOperatorLocationResolved)
            {
                padding = new Size(0, 0);
                return true;
            }

            return base.GetPadding(ownerContext, out padding);
        }

        #endregion //GetPadding

        #region GetEditorElement

        /// <summary>
        /// Starts from the wrapped cell element. Failing that, it uses the row-column-region
        /// intersection element and searches it for the FilterOperatorUIElement of this row and
        /// column. It then looks for the embeddable element among that element's children, and
        /// returns null when nothing is found.
        /// </summary>
        public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
        {
            // search for the cell element that wraps this editor element
            EmbeddableUIElementBase embeddableElem = null;
            UIElement cellElem = GridEmbeddableEditorOwnerInfoBase.GetWrappedCellElement(ownerContext);

            if (null == cellElem)
            {
                cellElem = this.GetRCRIntersectionElem(ownerContext);
                UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext(ownerContext);

                if (null != cellElem && null != row)
                    cellElem = cellElem.GetDescendant(typeof(FilterOperatorUIElement), row, this.column);
            }

            if (null != cellElem)
            {
                // see if we got a cell element
                embeddableElem = CellUIElementBase.FindEmbeddableUIElement(cellElem.ChildElements, false);
            }

            return embeddableElem;
        }

        #endregion //GetEditorElement

        #region GetEditorContext/SetEditorContext

        /// <summary>
        /// Reads the editor context from the filter row's ColumnFilter for this column, so each
        /// filter row keeps its own operator dropdown state. It returns null when there is no
        /// filter row or no column filter.
        /// </summary>
        public override object GetEditorContext(object ownerContext)
        {
            // Use the column filter to store the filter operator editor context instead of
            // using the column. We want each filter row handle its own operator dropdowns.
            // 
            UltraGridFilterRow filterRow = GetFilterRowFromOwnerContext( ownerContext );
            ColumnFilter columnFilter = null != filterRow ? filterRow.GetColumnFilter( this.Column ) : null;
            return null != columnFilter ? columnFilter.filterRowOperatorEditorContext : null;
        }

        /// <summary>
        /// When there is no filter row or no column filter, the context is not stored anywhere.
        /// </summary>
        public override void SetEditorContext(object ownerContext, object editorContext)
        {
            // Use the column filter to store the filter operator editor context instead of
            // using the column. We want each filter row handle its own operator dropdowns.
            // 
            UltraGridFilterRow filterRow = GetFilterRowFromOwnerContext( ownerContext );
            ColumnFilter columnFilter = null != filterRow ? filterRow.GetColumnFilter( this.Column ) : null;
            if ( null != columnFilter )
                columnFilter.filterRowOperatorEditorContext = editorContext;
        }

        #endregion //GetEditorContext/SetEditorContext	
    
        #region ReleaseResources

        /// <summary>
        /// Releases the cached operator list first, then lets the base class release its own
        /// resources.
        /// </summary>
        internal override void ReleaseResources( )
        {
            if ( null != this.cachedFilterOperatorsValueList )
                this.cachedFilterOperatorsValueList.ReleaseResources( );

            base.ReleaseResources( );
        }

        #endregion // ReleaseResources
        #endregion GridEmbeddableEditorOwnerInfoBase Overrides
    }

    #endregion FilterOperatorEmbeddableEditorOwnerInfo

    #region ToolTipOwnerContext

    /// <summary>
    /// Carries a single owner context object given at construction; it has no other members.
    /// </summary>
    internal class ToolTipOwnerContext
    {
        internal object ownerContext;

        internal ToolTipOwnerContext(object ownerContext)
        {
            this.ownerContext = ownerContext;
        }
    }

    #endregion // ToolTipOwnerContext
}
