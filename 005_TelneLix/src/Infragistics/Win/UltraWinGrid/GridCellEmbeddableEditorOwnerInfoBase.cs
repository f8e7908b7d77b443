/*
 * Answers an embedded editor's questions about a grid cell from the settings of the associated
 * column, and falls back to the base owner info when the column leaves a setting at Default or
 * unset. Per-cell editor state lives on the cell, or on the row for group-by rows; both are found
 * through the row taken from the owner context. Mask, pad and prompt lookups check the column's
 * UseEditorMaskSettings flag, which decides whether the editor's own settings win. Auto-size
 * editing reads the layout's last auto-size edit event arguments, so those must be present and not
 * canceled for editing to size itself. Non-button clicks and double clicks on an editor inside a
 * cell element raise the grid's cell and row events.
 */
using System;
using Infragistics.Win.UltraWinMaskedEdit;
using System.Drawing;
using Infragistics.Win.UltraWinSpellChecker;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
    /// A base class for cell embedded editor support.
    /// </summary>
    internal abstract class GridCellEmbeddableEditorOwnerInfoBase : GridEmbeddableEditorOwnerInfoBase
    {
        /// <summary>
        /// Utilized by derived class constructors to create an owner
        /// info for a given associated UltraGridColumn.
        /// </summary>
        /// <param name="column">The associated UltraGridColumn</param>
        internal GridCellEmbeddableEditorOwnerInfoBase(UltraGridColumn column)
            : base(column)
        {
        }

        /// <summary>
        /// The column's resolved ink button setting wins; only when it resolves to Default does the
        /// base owner info decide.
        /// </summary>
        public override ShowInkButton GetShowInkButton(object ownerContext)
        {
            ShowInkButton showInkButton = this.Column.ShowInkButtonResolved;

            if (showInkButton != ShowInkButton.Default)
                return showInkButton;

            return base.GetShowInkButton(ownerContext);
        }

        #region GridEmbeddableEditorOwnerInfoBase Overrides

        #region GetEditorContext

        /// <summary>
        /// A group-by row keeps a single editor context on the row itself. Other rows keep it on
        /// the cell for this column. GetCellIfAllocated is used here, so a row whose cell has not
        /// been allocated yields null, as does an owner context with no row.
        /// </summary>
        public override object GetEditorContext(object ownerContext)
        {
            UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext(ownerContext);
            if (null != row)
            {
                UltraGridGroupByRow groupByRow = row as UltraGridGroupByRow;
                if (null != groupByRow)
                    return groupByRow.EditorContext;                

                UltraGridCell cell = row.GetCellIfAllocated(this.column);
                if (null != cell)
                    return cell.EmbeddableEditorContext;
            }
            
            return null;
        }

        public override void SetEditorContext(object ownerContext, object editorContext)
        {
            UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext(ownerContext);
            if (null != row)
            {
                UltraGridGroupByRow groupByRow = row as UltraGridGroupByRow;
                if (null != groupByRow)
                {
                    groupByRow.EditorContext = editorContext;
                    return;
                }

                // The setter uses the Cells indexer where the getter used GetCellIfAllocated. With
                // no row in the owner context, the context is dropped silently.
                UltraGridCell cell = row.Cells[this.column];
                cell.EmbeddableEditorContext = editorContext;
            }
        }

        #endregion //GetEditorContext

        #region GetNullText

        public override bool GetNullText(object ownerContext, out string nullText)
        {
            // The column's resolved null text is preferred. When it is null or empty, the editor's
            // default owner is asked instead. If there is no editor or owner, the column's value,
            // possibly null, is returned. The result is always true.
            nullText = this.Column.NullTextResolved;

            if (string.IsNullOrEmpty(nullText))
            {
                EmbeddableEditorBase editor = this.GetEditor(ownerContext);
                EmbeddableEditorOwnerBase owner = (editor != null) ? editor.DefaultOwner : null;
                if (owner != null)
                    owner.GetNullText(ownerContext, out nullText);
            }

            return true;
        }

        #endregion //GetNullText

        #region GetEditorElement

        public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
        {
            CellUIElementBase cellElement = GridEmbeddableEditorOwnerInfoBase.GetWrappedCellElement(ownerContext);

            // If the owner context doesn't wrap a cell element, look for it in the
            // row/col scroll region intersection element.
            if (null == cellElement)
            {
                UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext(ownerContext);
                if (null != row)
                {
                    UIElement rcrElement = this.GetRCRIntersectionElem(ownerContext);
                    // The cell element is looked up under the scroll region intersection element,
                    // using the row and this column as contexts. Without that element the result
                    // is null.
                    cellElement = null != rcrElement ? (CellUIElementBase)rcrElement.GetDescendant(typeof(CellUIElementBase), row, this.Column) : null;
                }
            }

            if (null == cellElement)
                return null;

            // The editor element is the embeddable element inside the cell element.
            return cellElement.FindEmbeddableUIElement(false);
        }

        #endregion //GetEditorElement

        /// <summary>
        /// Returns the format string and format provider to be used when rendering the text.
        /// </summary>
        /// <param name="ownerContext">The owner context for the request.</param>
        /// <param name="format">(out) The format string.</param>
        /// <param name="provider">(out) The IFormatProvider to use when formatting the text.</param>
        public override void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
        {
            // When the column sets both a format and a provider, the base owner info is not
            // consulted at all.
            if (this.column.Format != null &&
                this.column.FormatInfo != null)
            {
                format = this.column.Format;
                provider = this.column.FormatInfo;
                return;
            }

            string localFormat = null;
            IFormatProvider localProvider = null;

            // Otherwise each value is taken separately: the column's when it is set, else the
            // base's. For example, a column Format of "N2" with no FormatInfo gives "N2" together
            // with the base's provider.
            base.GetFormatInfo(ownerContext, out localFormat, out localProvider);

            if (this.column.Format != null)
                format = this.column.Format;
            else
                format = localFormat;

            if (null != this.column.FormatInfo)
            {
                provider = this.column.FormatInfo;
                return;
            }

            provider = localProvider;
        }

        #region GetMaskInfo

        public override bool GetMaskInfo(
            object ownerContext,
            out string mask,
            out MaskMode dataMode,
            out MaskMode displayMode,
            out MaskMode clipMode)
        {
            // With editor mask settings in use, the base supplies all four values including the
            // modes. Only a missing mask is filled from the column's MaskInput.
            if (this.column.UseEditorMaskSettings)
            {
                // If we don't have a mask from the base, we want to use our mask setting, otherwise callers will
                // think there is no mask.
                base.GetMaskInfo(ownerContext, out mask, out dataMode, out displayMode, out clipMode);

                if (mask == null)
                    mask = this.column.MaskInput;

                return true;
            }

            // Without editor mask settings, the column's mask wins, and the base is asked only for
            // a mask when the column has none.
            mask = this.Column.MaskInput;

            if (null == mask)
                base.GetMaskInfo(ownerContext, out mask, out dataMode, out displayMode, out clipMode);

            // The modes always come from the column, which overwrites anything the base call above
            // assigned.
            dataMode = this.Column.MaskDataMode;
            displayMode = this.Column.MaskDisplayMode;
            clipMode = this.Column.MaskClipMode;

            // A Raw display mode is switched to IncludeLiterals for a DateTimeEditor. For example,
            // a Raw display on a DateTimeEditor becomes IncludeLiterals.
            if (MaskMode.Raw == displayMode)
            {
                EmbeddableEditorBase editor = this.GetEditor(ownerContext);

                if (editor is DateTimeEditor)
                    displayMode = MaskMode.IncludeLiterals;
            }

            // The same switch applies when the column's data type is DateTime, whatever the editor
            // is.
            if (displayMode == MaskMode.Raw && this.Column.DataType == typeof(DateTime))
                displayMode = MaskMode.IncludeLiterals;

            return true;
        }

        #endregion //GetMaskInfo

        #region GetPadChar
        
        /// <summary>
        /// The base pad char is used only when editor mask settings are on and the base reports
        /// one. In every other case the column's PadChar is returned, and the result is always
        /// true.
        /// </summary>
        public override bool GetPadChar(object ownerContext, out char padChar)
        {
            // Don't use the editor mask info when the owner says we can't.
            if (this.column.UseEditorMaskSettings &&
                base.GetPadChar(ownerContext, out padChar))
                return true;

            padChar = this.Column.PadChar;
            return true;
        }

        #endregion //GetPadChar

        #region GetPromptChar
        
        /// <summary>
        /// Follows the same rule as GetPadChar, but with the column's PromptChar.
        /// </summary>
        public override bool GetPromptChar(object ownerContext, out char promptChar)
        {
            // Don't use the editor mask info when the owner says we can't.
            if (this.column.UseEditorMaskSettings &&
                base.GetPromptChar(ownerContext, out promptChar))
                return true;

            promptChar = this.Column.PromptChar;
            return true;
        }

        #endregion //GetPromptChar

        #region GetAutoEdit
        
        /// <summary>
        /// Auto edit is on only when the column's resolved auto-complete mode is exactly Append;
        /// any other mode gives false.
        /// </summary>
        public override bool GetAutoEdit(object ownerCotext)
        {
            if (this.Column.AutoCompleteModeResolved != AutoCompleteMode.Append)
                return false;

            return true;
        }

        #endregion //GetAutoEdit
        
        #region GetAutoCompleteMode
        
        public override AutoCompleteMode GetAutoCompleteMode(object ownerContext)
        {
            return this.Column.AutoCompleteModeResolved;
        }

        #endregion //GetAutoCompleteMode

		#region GetAutoSuggestFilterMode

		/// <summary>
		/// Passes the column's resolved auto-suggest filter mode through unchanged.
		/// </summary>
		public override AutoSuggestFilterMode GetAutoSuggestFilterMode( object ownerContext )
		{
			return this.Column.AutoSuggestFilterModeResolved;
		}

		#endregion // GetAutoSuggestFilterMode
        
        #region GetAutoSizeEditInfo
        
        /// <summary>
        /// Auto-sizing is on only when the column's AutoSizeEdit is True, the layout exists, and
        /// its last auto-size edit args exist and are not canceled. The start and maximum sizes
        /// then come from those args. The method returns true in both branches.
        /// </summary>
        public override bool GetAutoSizeEditInfo(
            object ownerContext, 
            out bool autoSizeEdit, 
            out Size startSize, 
            out Size maxSize)
        {
            if (DefaultableBoolean.True != this.Column.AutoSizeEdit ||
                null == this.Column.Layout ||
                null == this.Column.Layout.LastAutoSizeEditEventArgs ||
                this.Column.Layout.LastAutoSizeEditEventArgs.Cancel)
            {
                autoSizeEdit = false;
                startSize = Size.Empty;
                maxSize = Size.Empty;
            }
            else
            {
                autoSizeEdit = true;
                startSize = new Size(this.Column.Layout.LastAutoSizeEditEventArgs.StartWidth, this.Column.Layout.LastAutoSizeEditEventArgs.StartHeight);
                maxSize = new Size(this.Column.Layout.LastAutoSizeEditEventArgs.MaxWidth, this.Column.Layout.LastAutoSizeEditEventArgs.MaxHeight);
            }

            return true;
        }

        #endregion //GetAutoSizeEditInfo

        #region GetExtendedInfo

        public override bool GetExtendedInfo(object ownerContext, ref object info)
        {
            #region AutoSizeEditInfoParameters
            
            // Only AutoSizeEditInfoParameters is answered here, under the same conditions as
            // GetAutoSizeEditInfo. Any other info object goes to the base, and the base's result
            // is returned.
            if (info is AutoSizeEditInfoParameters)
            {
                AutoSizeEditInfoParameters parameters = (AutoSizeEditInfoParameters)info;

                if (DefaultableBoolean.True != this.Column.AutoSizeEdit ||
                    null == this.Column.Layout ||
                    null == this.Column.Layout.LastAutoSizeEditEventArgs ||
                    this.Column.Layout.LastAutoSizeEditEventArgs.Cancel)
                {
                    parameters.autoSize = false;
                    parameters.startSize = Size.Empty;
                    parameters.maxSize = Size.Empty;

                    // We need to set the multi-line height padding since this editor will likely be used next
                    parameters.addExtraLineForPadding = true;
                    // Auto-sizing is off in this branch, so the parameters get -1 as the
                    // multi-line height padding.
                    parameters.multiLineTextboxHeightPadding = -1;
                }
                else
                {
                    CancelableAutoSizeEditEventArgs args = this.Column.Layout.LastAutoSizeEditEventArgs;

                    parameters.autoSize = true;
                    parameters.startSize = new Size(args.StartWidth, args.StartHeight);
                    parameters.maxSize = new Size(args.MaxWidth, args.MaxHeight);
                    // Only an explicit False turns the extra line off; True and Default both keep
                    // it.
                    if (args.AddExtraLineForPadding == DefaultableBoolean.False)
                    {
                        parameters.addExtraLineForPadding = false;
                    }
                    else
                    {
                        parameters.addExtraLineForPadding = true;
                    }

                    parameters.multiLineTextboxHeightPadding = args.MultiLineTextboxHeightPadding;
                }

                // The filled parameters are written back through the ref argument so the caller
                // receives them.
                info = parameters;
            }
            #endregion //AutoSizeEditInfoParameters
            else
                return base.GetExtendedInfo(ownerContext, ref info);

            return true;
        }

        #endregion //GetExtendedInfo

        #region IsMultiLine

        /// <summary>
        /// Multi-line display is decided solely by the column's IsCellMultiLine.
        /// </summary>
        public override bool IsMultiLine(object ownerContext)
        {
            return this.column.IsCellMultiLine;
        }

        #endregion //IsMultiLine

        #region OnEditorDoubleClick

        /// <summary>
        /// The grid events are raised only for clicks that are not on a button, or that are on a
        /// check element. The grid must be an UltraGrid, and the editor's owner context must be a
        /// cell element. DoubleClickCell is fired first, then DoubleClickRow with RowArea.Cell. The
        /// row edit template is shown only when the band's resolved UI type includes the
        /// OnDoubleClickRow flag. The base is called afterwards in every case.
        /// </summary>
        public override void OnEditorDoubleClick(EmbeddableUIElementBase embeddableElem, EmbeddableClickEventArgs e)
        {
            if (e != null &&
                (!e.IsButton || embeddableElem is EmbeddableCheckUIElement))
            {
                UltraGrid gridControl = this.Grid as UltraGrid;

                if (null != gridControl &&
                    embeddableElem.OwnerContext is CellUIElementBase)
                {
                    CellUIElementBase cell = embeddableElem.OwnerContext as CellUIElementBase;

                    if (cell.Cell != null)
                        gridControl.FireEvent(GridEventIds.DoubleClickCell, new DoubleClickCellEventArgs(cell.Cell));	

                    if (cell.Row != null)
                    {
                        gridControl.FireEvent(GridEventIds.DoubleClickRow, new DoubleClickRowEventArgs(cell.Row, RowArea.Cell));

                        RowEditTemplateUIType rowEditTemplateUIType = cell.Row.Band.RowEditTemplateUITypeResolved;

                        // Only show RowEditTemplate if the RowEditTemplateUIType is OnDoubleClickRow.
                        if ((rowEditTemplateUIType & Infragistics.Win.UltraWinGrid.RowEditTemplateUIType.OnDoubleClickRow) != 0)
                        {
                            cell.Row.ShowEditTemplate(true, TemplateDisplaySource.OnRowDoubleClick);
                        }
                    }
                }
            }

            base.OnEditorDoubleClick(embeddableElem, e);
        }

        #endregion //OnEditorDoubleClick

        #region ResolveButtonStyle

        public override bool GetButtonStyle(object ownerContext, out UIElementButtonStyle buttonStyle)
        {
            // The button style is resolved at layout level through the control area role. A
            // Default result leaves the choice to the base.
            UIElementButtonStyle uiElementButtonStyle = this.Band.GetButtonStyleResolved(StyleUtils.GetControlAreaRole(this.Band.Layout), StyleUtils.CachedProperty.ButtonStyleLayout, false);

            if (uiElementButtonStyle != UIElementButtonStyle.Default)
            {
                buttonStyle = uiElementButtonStyle;
                return true;
            }

            return base.GetButtonStyle(ownerContext, out buttonStyle);
        }

        #endregion //ResolveButtonStyle

        #region OnEditorClick

        /// <summary>
        /// ClickCell fires only while the cell element's hasFiredCellClick flag is false, and
        /// setting the flag first keeps a later mouse-up from firing it again. Once the element has
        /// a cell, the method returns true without calling the base, even when the event was
        /// skipped. All other clicks go to the base.
        /// </summary>
        public override bool OnEditorClick(EmbeddableUIElementBase embeddableElem, EmbeddableClickEventArgs e)
        {
            if (e != null &&
                (!e.IsButton || embeddableElem is EmbeddableCheckUIElement))
            {
                UltraGrid gridControl = this.Grid as UltraGrid;

                if (null != gridControl &&
                    embeddableElem.OwnerContext is CellUIElementBase )
                {
                    CellUIElementBase cell = embeddableElem.OwnerContext as CellUIElementBase;
					
					if (cell.Cell != null)
					{
						// Make sure we don't fire the event again when MouseUp happens
						if (!cell.hasFiredCellClick)
						{
							cell.hasFiredCellClick = true;
                        gridControl.FireEvent( GridEventIds.ClickCell, new ClickCellEventArgs( cell.Cell ) );	
						}

                        return true;
					}
                }					
            }

            return base.OnEditorClick(embeddableElem, e);
        }

        #endregion //OnEditorClick
        #endregion GridEmbeddableEditorOwnerInfoBase Overrides
    }
}
