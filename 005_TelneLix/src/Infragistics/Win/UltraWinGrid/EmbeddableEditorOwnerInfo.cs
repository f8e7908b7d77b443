/*
 * Answers an embeddable editor's questions about one grid cell from the settings of the column it
 * was built with and the row taken from the owner context on each call. There is no per-call state
 * here: every override reads the column held by the base class and, where the row matters, pulls
 * it out of the owner context through the static base helper. Many overrides return a column value
 * when the column has one set and otherwise fall back to the base class answer. A few add
 * row-level checks, namely activation, modifiability, active-cell state and group-by rows.
 * GetDataType and GetConstraints combine several sources in a fixed order.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using System.ComponentModel;
using Infragistics.Win.UltraWinSpellChecker;

namespace Infragistics.Win.UltraWinGrid
{
    #region EmbeddableEditorOwnerInfo

    /// <summary>
    /// Allows grid columns to associate with embeddable editor elements for cell editing.
    /// Uses the column's resolved properties to serve up editor owner information based on
    /// the columns settings.
    /// </summary>
    internal class EmbeddableEditorOwnerInfo : GridCellEmbeddableEditorOwnerInfoBase
    {
        #region Constructor

        /// <summary>
        /// The column goes to the base class, which keeps it in the column field that every
        /// override below reads.
        /// </summary>
        internal EmbeddableEditorOwnerInfo(UltraGridColumn column) : base(column) { }

        #endregion //Constructor

        #region GridEmbeddableEditorOwnerInfoBase Overrides

        #region GetEditor

        /// <summary>
        /// Returns the editor the wrapped cell element last used when there is one, so an element
        /// that already has an editor keeps that same one instead of whatever the column resolves
        /// now.
        /// </summary>
        public override EmbeddableEditorBase GetEditor( object ownerContext )
        {
            // If the cell element has an editor it last used, return that one.
            CellUIElementBase wrappedCellElement = GetWrappedCellElement( ownerContext );
            if ( null != wrappedCellElement && null != wrappedCellElement.embeddableEditorLastUsed )
                return wrappedCellElement.embeddableEditorLastUsed;

            // With no remembered editor, the column chooses one for the row found in the owner
            // context.
            return this.column.GetEditor( GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext( ownerContext ) );
        }
        #endregion //GetEditor

        #region GetDataType

        /// <summary>
        /// Resolution order: the column's DataType, then the base type unless it is null or string,
        /// then the DataType in the editor's default owner settings, then the default type for the
        /// column's resolved style on a data row, and finally the base type again if the result is
        /// still null.
        /// </summary>
        public override Type GetDataType( object ownerContext )
        {
            Type dataType = this.column.DataType;

            if (dataType == null || typeof(object) == dataType)
            {
                Type baseType = base.GetDataType(ownerContext);

                // A string from the base counts as uninformative, so editor settings and the
                // column style still get a chance to supply a more specific type.
                if ( null != baseType && typeof( string ) != baseType )
                    dataType = baseType;
                else
                {
                	EmbeddableEditorBase editor = GetEditor(ownerContext);
					// The settings step runs only when the editor's DefaultOwner is a
					// DefaultEditorOwner; any other owner type gives null and skips it.
					DefaultEditorOwner editorOwner = (editor != null) ? editor.DefaultOwner as DefaultEditorOwner : null;

                    if (editorOwner != null && editorOwner.Settings != null)
                    {
						Type settingsDataType = editorOwner.Settings.DataType;
                        if (settingsDataType != null)
                            dataType = settingsDataType;
                    }

                    // If there is still no data type, then resolve it using the GridUtils.GetDefaultDataType
                    // method.
                    //
                    if ( dataType == null || typeof( object ) == dataType )
                    {
                        // The style-based default is used only for data rows; other rows, or no
                        // row, skip this step.
                        UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext( ownerContext );

                        if ( row != null && row.IsDataRow )
                        {
                            Type dt = GridUtils.GetDefaultDataType( this.column.GetStyleResolved(row) );
                            if ( dt != null )
                                dataType = dt;
                        }
                    }

                    // Only null falls back to the base type. Example: if the column DataType is
                    // object, the base returns string and nothing else applies, the result stays
                    // object. If the column DataType is null in the same case, the result is
                    // string.
                    if ( dataType == null )
                        dataType = baseType;
                }
            }

            return dataType;
        }

        #endregion //GetDataType

        #region GetImeMode

        /// <summary>
        /// The IME mode is column-wide; the owner context is ignored.
        /// </summary>
        public override System.Windows.Forms.ImeMode GetImeMode( object ownerContext )
        {
            return this.column.ImeMode;
        }

        #endregion //GetImeMode

        #region GetValue

        /// <summary>
        /// A column with an active formula has no backing data, so its cell text is returned, and
        /// this happens before the row is checked for null.
        /// </summary>
        public override object GetValue( object ownerContext )
        {
            UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext(ownerContext);

            // If we have a formula, then we can't get the value from the cell
            // as there is no backing data for it. So check if there is an
            // active formula and if there is then get the text.
            //
            if (this.column.HasActiveFormula)
                return this.column.GetCellText(row);

            // Without a row there is no cell to read a value from.
            if (null == row)
                return null;

            return row.GetCellValue(this.column);
        }

        #endregion //GetValue

        #region IsEnabled

        /// <summary>
        /// The base class must allow editing first. After that, only a resolved cell activation of
        /// Disabled turns the cell off; any other activation counts as enabled, and a missing row
        /// counts as disabled.
        /// </summary>
        public override bool IsEnabled(object ownerContext)
        {
            if (false == base.IsEnabled(ownerContext))
                return false;

            UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext(ownerContext);

            if (null != row)
            {
                Activation cellActivationResolved = row.GetCellActivationResolved(this.Column);

                return Activation.Disabled != cellActivationResolved;
            }

            return false;
        }

        #endregion //IsEnabled

        #region IsNullable

        /// <summary>
        /// Nullability comes from the column alone, so it is the same for every row.
        /// </summary>
        public override bool IsNullable(object ownerContext)
        {
            return this.Column.IsNullable;
        }

        #endregion //IsNullable

        #region IsReadOnly

        /// <summary>
        /// A cell is read-only when the column reports that it cannot be modified for this row, and
        /// also when there is no row at all.
        /// </summary>
        public override bool IsReadOnly(object ownerContext)
        {
            UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext(ownerContext);

            if ( null != row )
                return !this.Column.CanBeModified( row );

            return true;
        }

        #endregion //IsReadOnly

        #region GetCharacterCasing

        public override System.Windows.Forms.CharacterCasing GetCharacterCasing(object ownerContext)
        {
            return this.Column.CharacterCasing;
        }

        #endregion //GetCharacterCasing

        #region GetMaxLength

        /// <summary>
        /// Only a positive column MaxLength is used. Example: a MaxLength of 0 or -1 defers to the
        /// base class, which decides both the out value and the return value.
        /// </summary>
        public override bool GetMaxLength(object ownerContext, out int maxLength)
        {
            int localMaxLength = this.column.MaxLength;
            if (localMaxLength > 0)
            {
                maxLength = localMaxLength;
                return true;
            }

            return base.GetMaxLength(ownerContext, out maxLength);
        }

        #endregion //GetMaxLength

        #region GetMaxValue

        /// <summary>
        /// ShouldSerializeMaxValue is used to test whether the column has its own maximum; without
        /// one, the base class answers.
        /// </summary>
        public override object GetMaxValue(object ownerContext)
        {
            if ( this.Column.ShouldSerializeMaxValue() )
            {
                return this.Column.MaxValue;
            }

            return base.GetMaxValue(ownerContext);
        }

        #endregion //GetMaxValue

        #region GetMinValue

        /// <summary>
        /// The column minimum is used only when ShouldSerializeMinValue reports it as set;
        /// otherwise the base class answers.
        /// </summary>
        public override object GetMinValue(object ownerContext)
        {
            if ( this.Column.ShouldSerializeMinValue() )
            {
                return this.Column.MinValue;
            }

            return base.GetMinValue(ownerContext);
        }

        #endregion //GetMinValue

        #region GetValueList

        /// <summary>
        /// The first non-null list wins: the grid's default value list for this row and column,
        /// then the column's resolved list for the row, then the base class list.
        /// </summary>
        public override IValueList GetValueList(object ownerContext)
        {
            UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext(ownerContext);

            // If any link from the column to its grid is missing, the grid default is skipped and
            // the column's own list is tried next.
            IValueList valueList = 
                this.column.Band != null && 
                this.column.Band.Layout != null && 
                this.column.Band.Layout.Grid != null &&
                this.column != null
                ? this.column.Band.Layout.Grid.GetDefaultValueList(row, this.column)
                : null;

            if (valueList != null)
                return valueList;

            // The grid's default value list takes precedence over the column's
            // resolved value list, which is shared by all the rows in the band.
            //
            valueList = this.column.GetValueList(row);

            if (valueList != null)
                return valueList;

            return base.GetValueList(ownerContext);
        }

        #endregion //GetValueList

        #region MustSelectFromList

        public override bool MustSelectFromList(object ownerContext)
        {
            // Selection is restricted only when the column style resolved for this row is
            // DropDownList.
            return ColumnStyle.DropDownList == this.column.GetStyleResolved(GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext(ownerContext));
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
            // Only the DropDownValidate style forces validation against the list here; every other
            // style, DropDownList included, defers to the base class.
            if (ColumnStyle.DropDownValidate == this.column.GetStyleResolved(GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext(ownerContext)))
                return true;

            return base.EnsureValueIsInList(ownerContext);
        }

        #endregion //EnsureValueIsInList

        #region DrawAsActive

        /// <summary>
        /// Returns True only when the row exists, the cell for this column is already allocated,
        /// that cell is the layout's active cell and in edit mode, and the context's column and row
        /// scroll regions are the layout's active ones. In every other case it returns False, so
        /// the same cell shown in a second scroll region draws as inactive.
        /// </summary>
        public override DefaultableBoolean DrawAsActive(object ownerContext)
        {
            UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext(ownerContext);
            UltraGridColumn col = this.Column;

            if (null == row)
                return DefaultableBoolean.False;

            UltraGridCell cell = row.GetCellIfAllocated(col);
            UltraGridCell activeCell = this.Layout.ActiveCellInternal;

            if (activeCell == cell &&
                null != cell &&
                cell.IsInEditMode &&
                col.Layout.ActiveColScrollRegion == GridEmbeddableEditorOwnerInfoBase.GetColScrollRegion(ownerContext) &&
                col.Layout.ActiveRowScrollRegion == GridEmbeddableEditorOwnerInfoBase.GetRowScrollRegion(ownerContext))
            {
                return DefaultableBoolean.True;
            }
            else if (null == activeCell || false == activeCell.IsInEditMode)
            {
                return DefaultableBoolean.False;
            }
            else
            {
                return DefaultableBoolean.False;
            }
        }

        #endregion //DrawAsActive

        #region GetTextBoxScrollBars

        /// <summary>
        /// When the column enables VertScrollBar, only a vertical scrollbar is shown; otherwise the
        /// base class decides.
        /// </summary>
        public override System.Windows.Forms.ScrollBars GetTextBoxScrollBars(object ownerContext)
        {
            // Set the scrollbars to vertical.
            //
            if (null != this.Column && this.Column.VertScrollBar)
                return System.Windows.Forms.ScrollBars.Vertical;

            return base.GetTextBoxScrollBars(ownerContext);
        }

        #endregion //GetTextBoxScrollBars

        #region GetConstraints

        /// <summary>
        /// Builds a new constraint from the column's constraint, masked by its XSD flags, and then
        /// merges the base editor constraint into it. ValidateAsType comes from the column whenever
        /// the column has a constraint, and from the base constraint otherwise.
        /// </summary>
        public override ValueConstraint GetConstraints(object ownerContext)
        {
            ValueConstraint baseConstraint = new ValueConstraint();
            bool validateAsTypeSpecified = false;

            // Use the XsdSuppliedConstraints flags on the column (which indicate which
            // constraints were read from schema) when merging in the column's constraint.
            if (null != this.Column && null != this.Column.Constraint)
            {
                // Casting int.MaxValue sets every flag bit below the sign bit, so the mask lets
                // all constraint kinds through until bits are cleared below.
                ValueConstraintFlags xsdConstraints = (ValueConstraintFlags)int.MaxValue;

                // Example: if XsdSuppliedConstraints lacks Enumeration, the EnumeratedValues bit
                // is cleared, so the column's enumerated values are left out of the merge while
                // its other constraints still go in.
                if ((this.Column.XsdSuppliedConstraints & XsdConstraintFlags.Enumeration) == 0)
                    xsdConstraints &= ~ValueConstraintFlags.EnumeratedValues;

                baseConstraint.Merge(this.Column.Constraint, xsdConstraints);
                baseConstraint.ValidateAsType = this.Column.Constraint.ValidateAsType;
                validateAsTypeSpecified = true;
            }

            ValueConstraint embeddableEditorConstraint = base.GetConstraints(ownerContext);

            if (null != embeddableEditorConstraint)
            {
                // The editor's constraint is merged second, after the column's.
                baseConstraint.Merge(embeddableEditorConstraint);
                if (!validateAsTypeSpecified)
                    baseConstraint.ValidateAsType = embeddableEditorConstraint.ValidateAsType;
            }

            return baseConstraint;
        }

        #endregion //GetConstraints

        #region GetExternalContext

        /// <summary>
        /// Gives the editor the object behind this position: the group-by row itself for group-by
        /// rows, the cell for this column for other rows, and null when there is no row.
        /// </summary>
        public override object GetExternalContext(object ownerContext)
        {
            UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext(ownerContext);
            if (null != row)
            {
                if (row.IsGroupByRow)
                {
                    // Return the UltraGridGroupByRow itself instead of an UltraGridCell.
                    return row;
                }

                return row.Cells[this.Column];
            }

            return null;
        }

        #endregion //GetExternalContext

        #region GetSpellChecker

        public override IUltraSpellChecker GetSpellChecker(object ownerContext)
        {
            // The column's spell checker takes precedence over the one resolved by the base class.
            IUltraSpellChecker resolved = this.Column.SpellChecker;
            if (null != resolved)
                return resolved;

            return base.GetSpellChecker(ownerContext);
        }

        #endregion //GetSpellChecker

        #region GetTypeConverter

        /// <summary>
        /// When the column's property descriptor supplies a converter, it is returned with
        /// ignoreTypeConverters set to false; otherwise the base class sets both the result and the
        /// flag.
        /// </summary>
        public override TypeConverter GetTypeConverter(object ownerContext, out bool ignoreTypeConverters)
        {
            ignoreTypeConverters = false;

            PropertyDescriptor propDesc = column.PropertyDescriptor;
            if (propDesc != null)
            {
                TypeConverter tc = propDesc.Converter;
                if (tc != null)
                    return tc;
            }

            return base.GetTypeConverter(ownerContext, out ignoreTypeConverters);
        }

        #endregion //GetTypeConverter

        #region GetDisplayStyle

        public override EmbeddableElementDisplayStyle GetDisplayStyle( object ownerContext )
        {
            // A display style set externally on the grid overrides the per-column resolution done
            // by the base class.
            Nullable<EmbeddableElementDisplayStyle> displayStyle = this.Grid.GetExternalDisplayStyle();
            
            if ( displayStyle.HasValue )
                return displayStyle.Value;

            return base.GetDisplayStyle( ownerContext );
        }

        #endregion // GetDisplayStyle

        #endregion //GridEmbeddableEditorOwnerInfoBase Overrides
    }

    #endregion EmbeddableEditorOwnerInfo
}
