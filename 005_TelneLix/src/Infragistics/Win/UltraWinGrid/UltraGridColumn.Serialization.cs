/*
 * Decides, for a given row, whether a column shows its cell button, whether its cell may enter
 * edit mode, and whether it may be changed; it also cycles the column's sort indicator when the
 * header is clicked. The button check looks at the column's style, the active cell and scroll
 * regions, and ButtonDisplayStyle. The edit-mode check consults any row edit template, the
 * resolved editor and the cell activation, and the modify check defers to an allocated cell when
 * there is one. The column's settings are written into a SerializationInfo as named entries. Most
 * entries are written only when their ShouldSerialize method returns true, while a few are decided
 * by direct tests, such as IsBound, which is always written.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;  
using System.Resources;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// An object representing a column displayed in an UltraGrid.
	/// </summary>
	public partial class UltraGridColumn : KeyedSubObjectBase, ISerializable, IValueListsCollectionProvider, ILayoutChildItem, IGridBagConstraint, IEditType, Infragistics.Win.CalcEngine.IFormulaProviderEx, IProvideRowLayoutColumnInfo
	{

		/// <summary>
		/// A button is built only for Button or EditButton styles; the active cell always gets one
		/// when the given regions are the active row and column scroll regions, and otherwise
		/// ButtonDisplayStyle decides.
		/// </summary>
		internal bool ShouldBtnElementBeCreated( UltraGridRow row, RowScrollRegion rowScrollRegion, ColScrollRegion colScrollRegion )
		{
			// make sure this is an editbutton or btnonly column
			if ( !this.IsColumnStyleButton( row ) && !this.IsColumnStyleEditButton( row ) )
				return false;

			// if on the same rowscrollregion and colscrollregion as the active cell
			// return true if the row is active and this is the active column
			//
			bool isActiveRegion = rowScrollRegion == this.Layout.ActiveRowScrollRegion && 
				colScrollRegion == this.Layout.GetActiveColScrollRegion( false );

			// HasCell guards the comparison, so the active-cell shortcut applies only to a cell
			// the row already has.
			if ( isActiveRegion && row.Cells.HasCell( this ) && row.Cells[ this ] == this.Layout.ActiveCell )
				return true;

			bool retVal = false;

			// retVal starts false, so a display style not handled below gives no button;
			// OnCellActivate relies entirely on the active-cell test above.
			switch ( this.ButtonDisplayStyle )
			{
				case ButtonDisplayStyle.OnMouseEnter:
				{
					// OnMouseEnter needs the cursor over this exact cell in these regions, and the
					// cell must not be Disabled.
					if ( this.IsCursorOverCell( row, rowScrollRegion, colScrollRegion ) && 
						Activation.Disabled != row.GetCellActivationResolved( this ) ) 
						retVal = true;
				}
				break;

				case ButtonDisplayStyle.Always:
				{
					retVal = true;
				}
				break;

				case ButtonDisplayStyle.OnCellActivate:
					// handled above, so do nothing
					break;

				case ButtonDisplayStyle.OnRowActivate:
				{
					// Unlike OnCellActivate, every cell of the active row shows its button, but
					// only within the active scroll regions and only when the cell is not
					// Disabled.
					retVal = isActiveRegion && row == this.Layout.ActiveRow
						&& Activation.Disabled != row.GetCellActivationResolved( this );
				}
				break;
			}

			return retVal;
		}


		internal bool CanCellEnterEditMode(UltraGridRow row) 
		{
            // Passes false, so a shown modeless row edit template will block grid editing.
            return this.CanCellEnterEditMode(row, false);
        }

		internal bool CanCellEnterEditMode(UltraGridRow row, bool isEnteringFromTemplate) 
		{
            // A modeless template that is shown makes grid cells refuse edit mode while it is
            // visible; a modal or hidden template does not block here, and calls coming from the
            // template skip this test.
            if (!isEnteringFromTemplate)
            {
                UltraGridRowEditTemplate template = row.RowEditTemplateResolved;
                if (template != null && template.DisplayMode == RowEditTemplateDisplayMode.Modeless && template.IsShown)
                    return false;
            }

			// Filter rows skip the data-type test and refuse only an image renderer editor;
			// ordinary rows need an editor that can edit the cell's data type.
			if ( !row.IsFilterRow )
			{
				EmbeddableEditorBase editor = this.GetEditor( row );
				Type type = this.EditorOwnerInfo.GetDataType( row );

				// A null editor does not block editing here; only an editor that reports it cannot
				// edit the type does.
				if ( editor != null && !editor.CanEditType( type ) )
					return false;
			}
			else
			{
				EmbeddableEditorBase editor = this.GetEditor( row );

				if ( editor is Infragistics.Win.EmbeddableImageRenderer )
					return false;
			}

			// Disabled/NoEdit off the cell supersedes all
			Activation act = row.GetCellActivationResolved( this );
			if( act == Activation.Disabled || act == Activation.NoEdit )
				return false;

			return true;
		}

		internal bool CanBeModified( UltraGridRow row )
		{
			// check HasActiveFormula
			//
			if ( this.HasActiveFormula )
				return false;

			// An allocated cell answers for itself, so the activation and read-only checks below
			// apply only to rows without one.
			if ( row.HasCell( this ) )
				return row.Cells[ this ].CanBeModified;

			// With no allocated cell, only AllowEdit activation lets the checks continue.
			if ( row.GetCellActivationResolved( this ) != Activation.AllowEdit )
				return false;

			// if the column is readonly, then return false. However, if this is
			// the add row or template add row and the data column has an expression set
			// on it, then don't return the IsReadOnly flag. The case above in 
			// start is actually a sanity check since the row.HasCell call already takes care of 
			// it. Changes will be accepted/dismissed at the time the entire add/templateaddrow 
			// is accepted/dissmissed
			// 
			if ( this.IsReadOnly ) 
			{
				if ( row.IsAddRow || row.IsTemplateAddRow )
					return !this.DataColumnHasExpression;

				return false;
			}

			return true;
		}

		/// <summary>
		/// True only when a data column is found and its Expression is non-empty; a missing data
		/// column or a null expression both give false.
		/// </summary>
		internal bool DataColumnHasExpression
		{
			get
			{
				string expression = this.GetDataColumn()?.Expression;
				return expression != null && expression.Length > 0;
			}
		}

		/// <summary>
		/// Example: an unkeyed column at index 3 whose header is hidden gives "Column#3 [hidden]",
		/// while a keyed column shows its key alone, followed by the same suffix if hidden.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();

			if ( null == this.Key || this.Key.Length == 0 )
			{
				text.Append	("Column#");
				text.Append	(this.Index);
			}
			else
			{
				text.Append(this.Key);
			}

			if (this.Header.Hidden)
				text.Append(" [hidden]");

			return text.ToString();
		}
		
		/// <summary>
		/// Holds a sort indicator separate from the live sortIndicator field; the accessors do no
		/// validation and raise no notification.
		/// </summary>
		internal SortIndicator TempSortIndicator 
		{
			get 
			{ 
				return this.tempSortIndicator; 
			}
			set 
			{
				this.tempSortIndicator = value; 
			}
		}

		/// <summary>
		/// Returns true when the click was handled as a group-by or sort action, including a click
		/// that changes nothing because the indicator is Disabled, and false when the header click
		/// action is neither sort mode.
		/// </summary>
		internal bool ClickSortIndicator()
		{
			// A group-by column that already has a sort indicator hands the click to
			// ClickGroupByButton instead of cycling the sort here.
			if ( this.sortIndicator != SortIndicator.None && this.IsGroupByColumn )
			{
				ClickGroupByButton();  
				return true;
			}

			// Stays true unless SortMulti sees Shift held, and is passed as the last argument to
			// SetSortedColumn.
			bool sortCur = true;

			SortIndicator new_sort;
			// Only SortMulti and SortSingle sort on click; any other action returns false with
			// nothing changed.
			switch ( this.band.HeaderClickActionResolved )
			{
				case HeaderClickAction.SortMulti:
					// support shift-click to remove column 
					if( ( Control.ModifierKeys & Keys.Shift ) != 0 )
						sortCur = false;

					if( this.Header.SortIndicator == SortIndicator.Disabled )
						return true;

					break;

					// If the sortindicator is set to disabled then don't allow the 
					// user to resset the sort indicator through clicking.
				case HeaderClickAction.SortSingle:
					if( this.Header.SortIndicator == SortIndicator.Disabled )
						return true;

					break;
				default:
					return false;
			}

			new_sort = SortIndicator.None;

			// Cycle: None becomes Ascending and Ascending becomes Descending. Descending goes back
			// to None only in design mode and to Ascending otherwise, so at run time clicking
			// never clears the sort. Any indicator not listed leaves new_sort at None.
			switch ( this.header.SortIndicator )
			{
				case SortIndicator.None:
					new_sort = SortIndicator.Ascending;
					break;
				case SortIndicator.Ascending:
                    new_sort = SortIndicator.Descending;
					break;
				case SortIndicator.Descending:
					if ( this.Layout.Grid.DesignMode )
						new_sort = SortIndicator.None;
					else
                        new_sort = SortIndicator.Ascending;
					break;
			}

			// The new indicator and the sortCur flag are applied by the band, which owns the
			// sorted column list.
			this.band.SetSortedColumn( this, new_sort, sortCur ); 

			return true;
		}

		#region ISerializable Members
	
		/// <summary>
		/// The demand requires callers to hold serialization formatter permission. Each key string
		/// is the name an entry is stored under.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeCellActivation() )
				Utils.SerializeProperty( info, "CellActivation", this.CellActivation);

            if (this.ShouldSerializeAutoCompleteMode())
                Utils.SerializeProperty( info, "AutoCompleteMode", this.AutoCompleteMode);
 
            if (this.ShouldSerializeAutoSizeEdit())
                Utils.SerializeProperty( info, "AutoSizeEdit", this.AutoSizeEdit );

			if ( this.ShouldSerializeButtonDisplayStyle() )
				Utils.SerializeProperty( info, "ButtonDisplayStyle", this.ButtonDisplayStyle );

			if ( this.ShouldSerializeCharacterCasing() )
				Utils.SerializeProperty( info, "CharacterCasing", this.CharacterCasing );

			// Appearances are written as their holder objects, not as resolved appearance values.
			if ( this.ShouldSerializeCellAppearance() )
				Utils.SerializeProperty( info, "CellAppearanceHolder", this.cellAppearanceHolder );

			if ( this.ShouldSerializeCellMultiLine() )
				Utils.SerializeProperty( info, "CellMultiLine", this.CellMultiLine );

			if ( this.ShouldSerializeColSpan() )
				Utils.SerializeProperty( info, "ColSpan", this.ColSpan );

			// The data type is stored as its full type name string rather than as a Type object.
			if ( this.ShouldSerializeDataType() )
				Utils.SerializeProperty( info, "DataType", this.DataType.FullName );
			
			if ( this.ShouldSerializeMaxLength() )
				Utils.SerializeProperty( info, "MaxLength", this.MaxLength );


			// The whole Header object goes into a single entry.
			if ( this.ShouldSerializeHeader() )
				Utils.SerializeProperty( info, "Header", this.Header );

			// Writes the raw hidden field, not a value resolved through group-by settings.
			if ( this.ShouldSerializeHidden() )
				Utils.SerializeProperty( info, "Hidden", this.hidden );

			// HiddenWhenGroupBy is similar to Hidden except it doesn't modify the
			// Hidden flag and only when the column is group-by'd is HiddenWhenGroupBy of effect.
			// 
			if ( this.ShouldSerializeHiddenWhenGroupBy() )
				Utils.SerializeProperty( info, "HiddenWhenGroupBy", this.HiddenWhenGroupBy );

			// Bound columns always write their key, even when ShouldSerializeKey is false, so the
			// column can be matched by key as CanInitializeFrom does.
			if ( this.IsBound || this.ShouldSerializeKey() )
				Utils.SerializeProperty( info, "Key", this.Key );

			// The tag is written through SerializeTag instead of a ShouldSerialize test here.
			this.SerializeTag( info );

			if ( this.ShouldSerializeLevel() )
				Utils.SerializeProperty( info, "Level", this.Level );

			if ( this.ShouldSerializeLockedWidth() )
				Utils.SerializeProperty( info, "LockedWidth", this.LockedWidth );

			if ( this.ShouldSerializeMaskClipMode() ) 
				Utils.SerializeProperty( info, "MaskClipMode", this.MaskClipMode);

			if ( this.ShouldSerializeMaskDataMode() )
				Utils.SerializeProperty( info, "MaskDataMode", this.MaskDataMode);

			if ( this.ShouldSerializeMaskDisplayMode() )
				Utils.SerializeProperty( info, "MaskDisplayMode", this.MaskDisplayMode);

			if ( this.ShouldSerializeMaskInput() )
				Utils.SerializeProperty( info, "MaskInput", this.MaskInput);

			if ( this.ShouldSerializeMinWidth() )
				Utils.SerializeProperty( info, "MinWidth", this.MinWidth );

			if ( this.ShouldSerializeMaxWidth() )
				Utils.SerializeProperty( info, "MaxWidth", this.MaxWidth );

            if (this.ShouldSerializeNullable())
                Utils.SerializeProperty(info, "Nullable", this.Nullable);
    
			if ( this.ShouldSerializePromptChar() )
				Utils.SerializeProperty( info, "PromptChar", this.PromptChar );

			if ( this.ShouldSerializePadChar() )
				Utils.SerializeProperty( info, "PadChar", this.PadChar );

			if ( this.ShouldSerializeProportionalResize() )
				Utils.SerializeProperty( info, "ProportionalResize", this.ProportionalResize );

			if ( this.ShouldSerializeStyle() )
				Utils.SerializeProperty( info, "Style", this.Style );

			if ( this.ShouldSerializeTabStop() )
				Utils.SerializeProperty( info, "TabStop", this.TabStop );

			if ( this.ShouldSerializeAllowRowFiltering() )
				Utils.SerializeProperty( info, "AllowRowFiltering", this.AllowRowFiltering );

			if ( this.ShouldSerializeAllowRowSummaries() )
				Utils.SerializeProperty( info, "AllowRowSummaries", this.AllowRowSummaries );

			if ( this.ShouldSerializeAutoSizeMode() )
				Utils.SerializeProperty( info, "AutoSizeMode", this.AutoSizeMode );

			if ( this.ShouldSerializeNullText() )
				Utils.SerializeProperty( info, "NullText", this.NullText );

			if ( this.ShouldSerializeCellDisplayStyle() )
				Utils.SerializeProperty( info, "CellDisplayStyle", this.CellDisplayStyle );

			// If the ValueList is a UltraDropDownBase derivative then all we need to serialize
			// is the name of the grid. We are doing this to avoid having the entire grid object
			// with layouts and such being serialized for the value list. This causes problems
			// when the user is trying to use multiple layouts and values lists since we only
			// support a single value list per grid 
			//
			if( this.ShouldSerializeValueList() )
			{
				if ( this.ValueList is UltraDropDown )
				{
					UltraDropDown dropDown = (UltraDropDown)this.ValueList;
					// The Control cast supplies the Name; the drop-down object itself is not
					// written.
					Utils.SerializeProperty( info, "ValueListControl", ((Control)dropDown).Name );
				}
				else if ( this.ValueList is ValueList )
				{
					ValueList vl = (ValueList)this.ValueList;

					// value lists are tied to a layout, not a grid
					if ( vl.InternalID == 0 || this.band == null ||
						null == this.band.Layout || !this.band.Layout.ValueLists.Contains( vl ) )
					{
						Utils.SerializeProperty( info, "ValueList", vl );
					}
					else
					{
						Utils.SerializeProperty( info, "ValueListId", vl.InternalID );
					}
				}
				else if ( this.ValueList == null )
				{
					// With no live value list, the stored id or control name is written back out,
					// with the id taking precedence, so an unresolved reference is kept across a
					// save.
					if( this.valueListId != 0 )
						Utils.SerializeProperty( info, "ValueListId", this.valueListId );
					else if( null != this.valueListControlName )
						Utils.SerializeProperty( info, "ValueListControl", this.valueListControlName );
				}
			}
	
			if ( this.ShouldSerializeVertScrollBar() )
				Utils.SerializeProperty( info, "VertScrollBar", this.VertScrollBar );

			if ( this.ShouldSerializeWidth() )
				Utils.SerializeProperty( info, "Width", this.Width );

			// SortIndicator is added directly as its int value rather than through
			// Utils.SerializeProperty.
			if( this.ShouldSerializeSortIndicator() )
				info.AddValue( "SortIndicator", (int)this.sortIndicator );

			if ( this.ShouldSerializeFormat() )
				Utils.SerializeProperty( info, "Format", this.format );

			if ( this.ShouldSerializeAllowGroupBy() )
				Utils.SerializeProperty( info, "AllowGroupBy", this.allowGroupBy );

			// For bound columns, serialize out their and only their position in the 
			// cell arrays 
			//
			if ( !this.IsBound )
				Utils.SerializeProperty( info, "UnboundRelativePosition", this.UnboundRelativePosition );

			// IsBound is written for every column with no ShouldSerialize test, so the bound and
			// unbound entries above can be told apart.
			Utils.SerializeProperty( info, "IsBound", this.IsBound );

			// The group of the column and its place in it; the group rebuilds its columns from these.
			//
			if ( 0 != this.GroupId )
			{
				Utils.SerializeProperty( info, "GroupId", this.GroupId );
				Utils.SerializeProperty( info, "IndexInGroup", this.IndexInGroup );
			}

			if ( this.ShouldSerializeMaskLiteralsAppearance() )
				Utils.SerializeProperty( info, "MaskListeralsAppearanceHolder", this.maskLiteralsAppearanceHolder );

			if ( this.ShouldSerializeCellButtonAppearance() )
				Utils.SerializeProperty( info, "CellButtonAppearanceHolder", this.cellButtonAppearanceHolder );


			// Object-typed values such as MinValue, MaxValue, DefaultCellValue and
			// FormulaErrorValue go through SerializeObjectProperty rather than SerializeProperty.
			if ( this.ShouldSerializeMinValue() )
				Utils.SerializeObjectProperty( info, "MinValue", MinValue );

			if ( this.ShouldSerializeMaxValue() )
				Utils.SerializeObjectProperty( info, "MaxValue", MaxValue );
    
            // In the designer the editor control name is written even when
            // ShouldSerializeEditorControl is false; a live control's Name takes precedence over
            // the stored editorControlName.
            if (this.ShouldSerializeEditorControl() || this.IsInDesigner)
			{
				Control editor = this.EditorControl;

				if ( editor != null )
					Utils.SerializeProperty( info, "EditorControlName", editor.Name );
				else if ( this.editorControlName != null )
					Utils.SerializeProperty( info, "EditorControlName", this.editorControlName );
			}
			
			// EditorComponentName has no ShouldSerialize test. A Control's Name comes first, then
			// an INamedComponent name, then the stored name, and nothing is written when all three
			// are missing.
			IComponent editorComponent = this.EditorComponent;
			INamedComponent named = editorComponent as INamedComponent;
			Control c = editorComponent as Control;

			if ( c != null )
			{
				Utils.SerializeProperty( info, "EditorComponentName", c.Name );
			}
			// support serializing embeddable editors that implement INamedComponent
			//
			else if ( named != null )
			{
				Utils.SerializeProperty( info, "EditorComponentName", named.Name );
			}
			else if ( this.editorComponentName != null )
				Utils.SerializeProperty( info, "EditorComponentName", this.editorComponentName );

			if ( this.ShouldSerializeUseEditorMaskSettings() )
				Utils.SerializeProperty( info, "UseEditorMaskSettings", this.UseEditorMaskSettings );

			if ( this.ShouldSerializeRowLayoutColumnInfo() )
				Utils.SerializeProperty( info, "RowLayoutColumnInfo", this.rowLayoutColumnInfo );

			if ( this.ShouldSerializeDefaultCellValue() )
				Utils.SerializeObjectProperty( info, "DefaultCellValue", this.defaultAddRowCellValue );


                if (this.ShouldSerializeShowInkButton())
                    Utils.SerializeProperty(info, "ShowInkButton", this.ShowInkButton);

			if ( this.ShouldSerializeShowCalculatingText() )
				Utils.SerializeProperty( info, "ShowCalculatingText", this.ShowCalculatingText );

			if ( this.ShouldSerializeFormulaErrorAppearance() )
				Utils.SerializeProperty( info, "FormulaErrorAppearance", this.formulaErrorAppearanceHolder );

			if ( this.ShouldSerializeFormula() )
				Utils.SerializeProperty( info, "Formula", this.Formula );
				
			if ( this.ShouldSerializeFormulaErrorValue() )
				Utils.SerializeObjectProperty( info, "FormulaErrorValue", this.formulaErrorValue );

			if ( this.ShouldSerializeMergedCellContentArea() )
				Utils.SerializeProperty( info, "MergedCellContentArea", this.MergedCellContentArea );


#pragma warning disable 618

			if ( this.ShouldSerializeMergedCellStyle() )
				Utils.SerializeProperty( info, "MergedCellStyle", this.MergedCellStyle );

#pragma warning restore 618


			if ( this.ShouldSerializeMergedCellEvaluationType() )
				Utils.SerializeProperty( info, "MergedCellEvaluationType", this.MergedCellEvaluationType );

			if ( this.ShouldSerializeMergedCellAppearance() )
				Utils.SerializeProperty( info, "MergedCellAppearance", this.mergedCellAppearanceHolder );

			if ( this.ShouldSerializeSupportDataErrorInfo() )
				Utils.SerializeProperty( info, "SupportDataErrorInfo", this.supportDataErrorInfo );
			
			if ( this.ShouldSerializeFilterEvaluationTrigger() )
				Utils.SerializeProperty( info, "FilterEvaluationTrigger", this.FilterEvaluationTrigger );
			
			if ( this.ShouldSerializeFilterOperandStyle() )
				Utils.SerializeProperty( info, "FilterOperandStyle", this.FilterOperandStyle );
			
			if ( this.ShouldSerializeFilterOperatorDefaultValue() )
				Utils.SerializeProperty( info, "FilterOperatorDefaultValue", this.FilterOperatorDefaultValue );
			
			if ( this.ShouldSerializeFilterOperatorDropDownItems() )
				Utils.SerializeProperty( info, "FilterOperatorDropDownItems", this.FilterOperatorDropDownItems );
			
			if ( this.ShouldSerializeFilterOperatorLocation() )
				Utils.SerializeProperty( info, "FilterOperatorLocation", this.FilterOperatorLocation );
			
			if ( this.ShouldSerializeFilterCellAppearance() )
				Utils.SerializeProperty( info, "FilterCellAppearance", this.filterCellAppearanceHolder );
			
			if ( this.ShouldSerializeFilterOperatorAppearance() )
				Utils.SerializeProperty( info, "FilterOperatorAppearance", this.filterOperatorAppearanceHolder );
			
            if (this.ShouldSerializeFilterComparisonType())
				Utils.SerializeProperty( info, "FilterComparisonType", this.filterComparisonType );
			
			if ( this.ShouldSerializeFilterClearButtonVisible() )
				Utils.SerializeProperty( info, "FilterClearButtonVisible", this.filterClearButtonVisible );

			if ( this.ShouldSerializeMinLength() )
				Utils.SerializeProperty( info, "MinLength", this.MinLength );

			if ( this.ShouldSerializeMaxValueExclusive() )
				Utils.SerializeObjectProperty( info, "MaxValueExclusive", this.MaxValueExclusive );

			if ( this.ShouldSerializeMinValueExclusive() )
				Utils.SerializeObjectProperty( info, "MinValueExclusive", this.MinValueExclusive );

			if ( this.ShouldSerializeRegexPattern() )
				Utils.SerializeProperty( info, "RegexPattern", this.RegexPattern );

			// Written whenever any XSD constraint flag is set, tested directly against None rather
			// than through a ShouldSerialize method.
			if ( this.XsdSuppliedConstraints != Infragistics.Win.UltraWinGrid.XsdConstraintFlags.None )
				Utils.SerializeProperty( info, "XsdSuppliedConstraints", this.XsdSuppliedConstraints );

			if ( this.ShouldSerializeGroupByMode() )
				Utils.SerializeProperty( info, "GroupByMode", this.GroupByMode );

			if ( this.ShouldSerializeSortComparisonType() )
				Utils.SerializeProperty( info, "SortComparisonType", this.SortComparisonType );

            if (this.ShouldSerializeColumnChooserCaption())
                Utils.SerializeProperty( info, "ColumnChooserCaption", this.columnChooserCaption );

            if (this.ShouldSerializeExcludeFromColumnChooser())
                Utils.SerializeProperty( info, "ExcludeFromColumnChooser", this.excludeFromColumnChooser );

			// HiddenWhenGroupByOverride overrides the Hidden and HiddenWhenGroupBy flags.
			// 
            if (this.ShouldSerializeHiddenWhenGroupByOverride())
                Utils.SerializeProperty( info, "HiddenWhenGroupByOverride", this.hiddenWhenGroupByOverride );

            if (this.ShouldSerializeCellClickAction())
                Utils.SerializeProperty(info, "CellClickAction", this.cellClickAction);

            if (this.ShouldSerializeTabIndex())
                Utils.SerializeProperty(info, "TabIndex", this.tabIndex);

            if ( this.ShouldSerializeInvalidValueBehavior( ) )
				Utils.SerializeProperty( info, "InvalidValueBehavior", this.InvalidValueBehavior );

            if (this.ShouldSerializeIgnoreMultiCellOperation())
                Utils.SerializeProperty(info, "IgnoreMultiCellOperation", this.IgnoreMultiCellOperation);

			if ( this.ShouldSerializeValueBasedAppearance( ) )
				Utils.SerializeProperty( info, "ValueBasedAppearance", this.ValueBasedAppearance );
				
            if (this.ShouldSerializeImeMode())
                Utils.SerializeProperty(info, "ImeMode", this.ImeMode);

            if (this.ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing())
                Utils.SerializeProperty(info, "ReserveSortIndicatorSpaceWhenAutoSizing", this.reserveSortIndicatorSpaceWhenAutoSizing);
                
			// Serialize the appearances for the group by row connector lines.
			// 
            if (this.ShouldSerializeGroupByRowConnectorAppearance())
                Utils.SerializeProperty(info, "GroupByRowConnectorAppearance", this.groupByRowConnectorAppearanceHolder);

            if ( this.ShouldSerializeGroupByRowAppearance( ) )
				Utils.SerializeProperty( info, "GroupByRowAppearance", this.groupByRowAppearanceHolder );

			if ( this.ShouldSerializeFilterOperandDropDownItems( ) )
				Utils.SerializeProperty( info, "FilterOperandDropDownItems", this.FilterOperandDropDownItems );

			// Comparers and evaluators are written only when set and when their runtime type
			// passes the Utils serializability check; other implementations are left out of the
			// stream.
			if ( null != this.SortComparer && Utils.IsSafelyInfragisticsSerializable( this.SortComparer.GetType( ) ) )
				Utils.SerializeProperty( info, "SortComparer", this.SortComparer );
			if ( null != this.GroupByComparer && Utils.IsSafelyInfragisticsSerializable( this.GroupByComparer.GetType( ) ) )
				Utils.SerializeProperty( info, "GroupByComparer", this.GroupByComparer );
			if ( null != this.GroupByEvaluator && Utils.IsSafelyInfragisticsSerializable( this.GroupByEvaluator.GetType( ) ) )
				Utils.SerializeProperty( info, "GroupByEvaluator", this.GroupByEvaluator );
			if ( null != this.RowFilterComparer && Utils.IsSafelyInfragisticsSerializable( this.RowFilterComparer.GetType( ) ) )
				Utils.SerializeProperty( info, "RowFilterComparer", this.RowFilterComparer );
			if ( null != this.MergedCellEvaluator && Utils.IsSafelyInfragisticsSerializable( this.MergedCellEvaluator.GetType( ) ) )
				Utils.SerializeProperty( info, "MergedCellEvaluator", this.MergedCellEvaluator );

			if ( this.ShouldSerializeFilterComparisonStyle( ) )
				Utils.SerializeProperty( info, "FilterComparisonStyle", this.filterComparisonStyle );

			if ( this.ShouldSerializeAutoSuggestFilterMode( ) )
				Utils.SerializeProperty( info, "AutoSuggestFilterMode", this.AutoSuggestFilterMode );
		}        
		#endregion // ISerializable Members    

	}
}
