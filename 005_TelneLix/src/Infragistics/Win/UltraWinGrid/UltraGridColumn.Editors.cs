/*
 * Copies one column's settings onto another, makes shallow column clones, looks up UltraDropDown
 * controls by name, and picks the embeddable editor a column uses. InitializeFrom calls CopyState
 * for the scalar fields, then copies widths, formats, formulas, appearance holders, value lists,
 * editors and row-layout info itself. Clone attaches a ColumnCloneData record that points back at
 * the source column. GetDefaultEditor turns the resolved ColumnStyle into an editor. It reuses the
 * layout's shared editors or a one-slot per-column cache filled by GetCachedEditor. Otherwise it
 * falls back on the value list, the mask and the data type. DirtyDefaultEditor invalidates those
 * choices so they are resolved again.
 */
using System;
using System.Text;
using System.Reflection;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters;

using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;


using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.Xml.Serialization;


using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Represents a column in an UltraGrid control.
	/// </summary>
    public partial class UltraGridColumn :
        KeyedSubObjectBase,
        ISerializable,
        IValueListsCollectionProvider,
        ILayoutChildItem,
        IGridBagConstraint,
        IEditType,
        IFormulaProviderEx,
        IProvideRowLayoutColumnInfo
	{
		/// <summary>
		/// Overwrites this column's settings with those of source. The flags in propCat are passed
		/// to the header copy, and they decide whether the value list is copied (only when
		/// PropertyCategories.ValueLists is set). The data type, the bound flag and
		/// cachedIsChaptered are captured first because CopyState overwrites them.
		/// </summary>
		internal void InitializeFrom(UltraGridColumn source, PropertyCategories propCat)
		{
			// Capture this column's own data type and bound state before CopyState replaces them
			// with the source's values.
			Type dataType	= this.dataType;
			bool bound		= this.bound;

            // Cache the value of cachedIsChaptered before we copy the state from
            // the source column since the source may or may not be a code generated
            // column and copying over the new value can have unpredictable effects.
            // 
            bool cachedIsChapteredOriginal = this.cachedIsChaptered;

			// From here on, fields such as bound, dataType and cachedIsChaptered hold the source's
			// values until they are restored below.
			this.CopyState(source);

            // Restore the values that we copied above. We should not be setting these
            // from the source column since the source column may or may not be a
            // code generated column.
            // 
            if ( null != this.Band && null != this.Band.Layout && 
                ( this.Band.Layout.IsDisplayLayout || this.Band.Layout.IsPrintLayout || this.Band.Layout.IsExportLayout ) )
            {
                // Restored only when the band belongs to a display, print or export layout. In any
                // other layout the source's bound flag and chaptered cache stay in effect.
                this.bound = bound;
                this.cachedIsChaptered = cachedIsChapteredOriginal;
            }

			// Uses the pre-copy bound flag. A column that was bound keeps its own data type in
			// every layout kind, while an unbound one takes the source's.
			if ( bound )
				this.dataType = dataType;

			// Width state is copied from the fields directly rather than through the Width
			// property. The synchronized width is then zeroed rather than copied.
			this.hasWidthSet		= source.HasWidthSet;
			this.width				= source.width;
			this.relativeOrigin		= source.RelativeOrigin;   
			
			// Format goes through its property setter, while formatInfo is assigned as a raw
			// field.
			this.Format				= source.format;
			this.formatInfo			= source.formatInfo;

			// The formula is assigned through its property. Its error value is copied as a field.
			this.Formula			= source.Formula;
			this.formulaErrorValue	= source.formulaErrorValue;

			this.synchronizedWidth	= 0;

			// clone any apprearance info
			if ( null != source.cellAppearanceHolder &&
				 source.cellAppearanceHolder.HasAppearance )
			{
				// The property is read before the holder field is dereferenced on the next line.
				// The same read-then-InitializeFrom pattern is repeated for each appearance holder
				// below. When the source has no appearance, this column's holder is Reset rather
				// than left as it was.
				AppearanceBase app = this.CellAppearance;
				this.cellAppearanceHolder.InitializeFrom( source.cellAppearanceHolder );
			}
			else if ( null != this.cellAppearanceHolder &&
					  this.cellAppearanceHolder.HasAppearance )
				this.cellAppearanceHolder.Reset();

			// clone any button apprearance info
			if ( null != source.cellButtonAppearanceHolder &&
				source.cellButtonAppearanceHolder.HasAppearance )
			{
				AppearanceBase app = this.CellButtonAppearance;
				this.cellButtonAppearanceHolder.InitializeFrom( source.cellButtonAppearanceHolder );
			}
			else if ( null != this.cellButtonAppearanceHolder &&
				this.cellButtonAppearanceHolder.HasAppearance )
				this.cellButtonAppearanceHolder.Reset();

			// clone any maskLiteral apprearance info
			if ( null != source.maskLiteralsAppearanceHolder &&
				source.maskLiteralsAppearanceHolder.HasAppearance )
			{
				AppearanceBase app = this.MaskLiteralsAppearance;
				this.maskLiteralsAppearanceHolder.InitializeFrom( source.maskLiteralsAppearanceHolder );
			}
			else if ( null != this.maskLiteralsAppearanceHolder &&
				this.maskLiteralsAppearanceHolder.HasAppearance )
				this.maskLiteralsAppearanceHolder.Reset();

			if ( null != source.formulaErrorAppearanceHolder &&
				source.formulaErrorAppearanceHolder.HasAppearance )
			{
				AppearanceBase app = this.FormulaErrorAppearance;
				this.formulaErrorAppearanceHolder.InitializeFrom( source.formulaErrorAppearanceHolder );
			}
			else if ( null != this.formulaErrorAppearanceHolder &&
				this.formulaErrorAppearanceHolder.HasAppearance )
				this.formulaErrorAppearanceHolder.Reset();

			// merged cell appearance
			// clone any apprearance info
			if ( null != source.mergedCellAppearanceHolder &&
				 source.mergedCellAppearanceHolder.HasAppearance )
			{
				AppearanceBase app = this.MergedCellAppearance;
				this.mergedCellAppearanceHolder.InitializeFrom( source.mergedCellAppearanceHolder );
			}
			else if ( null != this.mergedCellAppearanceHolder &&
					  this.mergedCellAppearanceHolder.HasAppearance )
				this.mergedCellAppearanceHolder.Reset();

			// Filter cell appearance
			// clone any apprearance info
			if ( null != source.filterCellAppearanceHolder &&
				 source.filterCellAppearanceHolder.HasAppearance )
			{
				AppearanceBase app = this.FilterCellAppearance;
				this.filterCellAppearanceHolder.InitializeFrom( source.filterCellAppearanceHolder );
			}
			else if ( null != this.filterCellAppearanceHolder &&
				this.filterCellAppearanceHolder.HasAppearance )
				this.filterCellAppearanceHolder.Reset();

			// Filter Operator appearance
			// clone any apprearance info
			if ( null != source.filterOperatorAppearanceHolder &&
				 source.filterOperatorAppearanceHolder.HasAppearance )
			{
				AppearanceBase app = this.FilterOperatorAppearance;
				this.filterOperatorAppearanceHolder.InitializeFrom( source.filterOperatorAppearanceHolder );
			}
			else if ( null != this.filterOperatorAppearanceHolder &&
				this.filterOperatorAppearanceHolder.HasAppearance )
				this.filterOperatorAppearanceHolder.Reset();

			// column header
			this.Header.InitializeFrom( source.Header, propCat );
                        
			// Value lists are copied only when the caller asks for that category. Otherwise the
			// column keeps its current ValueList.
			if ( ( PropertyCategories.ValueLists & propCat ) != 0 )
			{
				// A null source list also carries over the source's id and control name, so this
				// column does not re-resolve a list by a stale name.
				if ( null == source.ValueList )
				{
					// since the source ValueList is null, we need to clear the ValueListId on the 
					// current column
					// 
					this.valueListId			= source.valueListId;
					this.valueListControlName	= source.valueListControlName;
					this.ValueList = null;
				}
				else if ( source.ValueList is UltraDropDown )
				{
					// Drop-down and combo controls are shared by reference, not cloned.
					this.ValueList = source.ValueList;
				}
				else if ( source.ValueList is UltraCombo )
				{
					this.ValueList = source.ValueList;
				}
                else if ( source.ValueList is Infragistics.Win.ValueList )
                {
					// A plain ValueList is matched against the lists owned by this column's own
					// layout when it can be.
					ValueList valueList = ( ValueList )source.ValueList;
					UltraGridBand gridBand = this.band;
					UltraGridLayout gridLayout = gridBand != null ? gridBand.Layout : null;

					// A nonzero InternalID with a known layout means the list may already exist in
					// this layout under the same id.
					if ( gridLayout != null && 0 != valueList.InternalID )
					{
						// Go through the value lists of the layout looking for
						// one with a matching id and key.
						//
						foreach ( ValueList vl in gridLayout.ValueLists )
						{
							// Both the id and the key must match. If no list in the layout
							// matches, the loop ends without assigning and this column's ValueList
							// is left unchanged.
							if ( vl.InternalID == valueList.InternalID && vl.Key == valueList.Key )
							{
								this.ValueList = vl;
								break;
							} 
						} 
					}
					else
					{
						// A list with no id, or a column with no layout, or a list not owned by
						// the layout, gets its own copy rather than a shared reference.
						if (  valueList.InternalID == 0 ||
                                 null == gridLayout ||
                                 false == gridLayout.ValueLists.Contains( valueList ) )
						{
                            // If Clone throws, the exception is swallowed and the source's list
                            // instance is shared instead.
                            try
						    {
                                this.ValueList = ( ( ValueList )source.ValueList ).Clone( );
						    }
						    catch( System.Exception )
						    {
							    // ignore errors cloning the value list, the value list clone
							    // method is overridable in a offiste component
							    this.ValueList = valueList;
						    }
                        }
						else
							this.ValueList = valueList;
					}
                }
			}

			// The value-based appearance is always cloned through ICloneable, so both columns
			// never share one instance.
			if ( null != source.ValueBasedAppearance )
			{
				
				// The result is cast with as, so a clone that does not implement IValueAppearance
				// leaves ValueBasedAppearance null.
				this.ValueBasedAppearance = ( ( System.ICloneable )source.ValueBasedAppearance ).Clone() as IValueAppearance;
				if ( this.ValueBasedAppearance is ConditionValueAppearance )
				{
					ConditionValueAppearance conditionValueAppearance = (ConditionValueAppearance)this.ValueBasedAppearance;
					// A condition appearance is rebound to this column as its formula provider, so
					// its conditions resolve against this column and not the source.
					conditionValueAppearance.ApplyFormulaProvider(this);
				}
			}
			else
				this.ValueBasedAppearance = null;

			//MaskInput
			this.maskInputString = source.MaskInput;
			// The cached parse of the old mask has to be dropped after maskInputString is
			// replaced, or the old parse stays in use.
			ClearCachedParsedMask( );

			// Tag is copied only when the source would serialize it. Otherwise this column keeps
			// its own tag.
			if ( source.ShouldSerializeTag() )
				this.tagValue = source.Tag;

			// The source editor's embedder editors will be different from this since they need
			// to be associated with this grid.
			//
			this.embeddableEditor = source.embeddableEditor;
			// Editor control and component go through the internal setters, but their names are
			// copied as plain fields.
			this.InternalSetEditorControl( source.editorControl );
			this.editorControlName = source.editorControlName;
			this.InternalSetEditorComponent( source.editorComponent );
			this.editorComponentName = source.editorComponentName;

			// The default add-row cell value and the editor-mask flag are copied verbatim.
			this.defaultAddRowCellValue = source.defaultAddRowCellValue;
			useEditorMaskSettings = source.useEditorMaskSettings;
            
            // Pass in false because if we are initializing a col from one source into another one, we
            // don't want any settings to get lost if a code gen source is re-initialized.
            //
			this.Constraint.InitializeFrom( source.Constraint, false );
            
			this.xsdSuppliedConstraints = source.xsdSuppliedConstraints;

			// Since changes to many properties on the column can affect the cell appearance, dirty the cell
			// cached values to make sure we recheck for any changes to those values
			this.defaultEditorDirtyFlag = true;
			// Bumping the version number makes cells that cached an editor against the old version
			// re-verify it.
			this.verifyEditorVersionNumber++;

			// When the source has no row-layout info, this column's info is Reset rather than left
			// as it was. Reading RowLayoutColumnInfo on the source side goes through the property,
			// but the Reset path uses the field.
			if (source.rowLayoutColumnInfo != null)
			{
				this.RowLayoutColumnInfo.InitializeFrom(source.rowLayoutColumnInfo);
			}
			else if (this.rowLayoutColumnInfo != null)
			{
				// Possible that the source didn't have any layout info, like new columns added
				this.rowLayoutColumnInfo.Reset();
			}

			#region GroupBy Appearances
			// Group-by connector and row appearances follow the same copy-or-reset rule as the
			// cell appearances above.
			if (source.groupByRowConnectorAppearanceHolder != null &&
				source.groupByRowConnectorAppearanceHolder.HasAppearance)
			{
				AppearanceBase app = this.GroupByRowConnectorAppearance;
				this.groupByRowConnectorAppearanceHolder.InitializeFrom(source.groupByRowConnectorAppearanceHolder);
			}
			else if (this.groupByRowConnectorAppearanceHolder != null &&
				this.groupByRowConnectorAppearanceHolder.HasAppearance)
			{
				this.groupByRowConnectorAppearanceHolder.Reset();
			}

			if (source.groupByRowAppearanceHolder != null &&
				source.groupByRowAppearanceHolder.HasAppearance)
			{
				AppearanceBase app = this.GroupByRowAppearance;
				this.groupByRowAppearanceHolder.InitializeFrom(source.groupByRowAppearanceHolder);
			}
			else if (this.groupByRowAppearanceHolder != null &&
				this.groupByRowAppearanceHolder.HasAppearance)
			{
				this.groupByRowAppearanceHolder.Reset();
			}
			#endregion //GroupBy Appearances
		}

		/// <summary>
		/// Returns a shallow copy built with MemberwiseClone, so reference-typed fields such as the
		/// value list, comparers and editors are shared with this column. Calling this on a column
		/// that already carries clone data throws InvalidOperationException, so a clone cannot
		/// itself be cloned.
		/// </summary>
		internal object Clone()
		{
			if (this.cloneData != null)
				throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_101"));

			// The copy shares every reference field with this column until the lines below replace
			// the owner info, the header and the clone data.
			UltraGridColumn newColumn = (UltraGridColumn)base.MemberwiseClone();
			// Nulling the owner info makes the EditorOwnerInfo getter create a fresh one bound to
			// the new column rather than to this one.
			newColumn.editorOwnerInfo = null;
		
			
			// The header is cloned separately and re-pointed at the new column, so the two columns
			// do not share one header.
			newColumn.header = this.Header.Clone();
			newColumn.header.InitColumn(newColumn);
			
			// Set the clone data in the new column
			//
			newColumn.cloneData = new ColumnCloneData();
			// The clone data records the source column and its width and visible position at the
			// moment of cloning.
			newColumn.CloneData.clonedFromCol = this;
			newColumn.CloneData.width = this.Width;
			newColumn.CloneData.visiblePosition = this.Header.VisiblePosition;

			return newColumn;		
		}



		/// <summary>
		/// Copies the plain settings of source field by field, mostly through the source's public
		/// getters. Reference-typed values such as comparers, evaluators and the spell checker are
		/// shared, not copied.
		/// </summary>
		private void CopyState(UltraGridColumn source)
		{
			this.minWidth				= source.minWidth;
			this.maxWidth               = source.maxWidth;

			// A property-change notification for Level is raised only when the level actually
			// differs.
			if ( this.level != source.Level )
			{
				this.level = source.Level;
				this.NotifyPropChange(PropertyIds.Level);
			}

			this.colSpan                = source.ColSpan;
			this.promptChar				= source.PromptChar;
			this.padChar                = source.PadChar;
			this.dataType				= source.DataType;
			this.style                  = source.Style;
			this.autoSizeEdit = source.AutoSizeEdit;
			this.activation				= source.CellActivation;
			this.CharacterCasing		= source.CharacterCasing;
			this.maskClipMode			= source.MaskClipMode;
			this.maskDataMode			= source.MaskDataMode;
			this.maskDisplayMode		= source.MaskDisplayMode;
			this.nullable				= source.Nullable;
            this.InternalSetSortIndicator( source.SortIndicator );
			this.tabStop				= source.TabStop;
			this.cellMultiLine			= source.CellMultiLine;

			this.buttonDisplayStyle = source.ButtonDisplayStyle;
			Infragistics.Win.AutoCompleteMode sourceAutoCompleteMode = source.AutoCompleteMode;
			// A Default mode on the source is mapped through the legacy auto-edit flag. For
			// example, Default with AutoEdit_Legacy false becomes None, and Default with it true
			// stays Default. Any other mode is copied as is.
			this.autoCompleteMode = Infragistics.Win.AutoCompleteMode.Default == sourceAutoCompleteMode
				? ( source.AutoEdit_Legacy ? Infragistics.Win.AutoCompleteMode.Default : Infragistics.Win.AutoCompleteMode.None )
				: sourceAutoCompleteMode;

			this.autoCompleteFilterMode = source.autoCompleteFilterMode;

			this.proportionalResize		= source.ProportionalResize;

			this.hidden					= source.hidden;
			this.hiddenWhenGroupBy		= source.HiddenWhenGroupBy;
			this.LockedWidth = source.LockedWidth;

			this.vertScrollBar			= source.VertScrollBar;

			// bound and cachedIsChaptered are overwritten here. InitializeFrom may restore them
			// afterwards.
			this.bound					= source.IsBound;

            // It's possible that this column may already be bound. Set the cachedIsChaptered
            // accordingly correctly in those cases.
            //
            this.cachedIsChaptered      = source.cachedIsChaptered;

			// Only bump the GroupByHierarchyVersion if the column already belongs to a band.  
			if ( this.isGroupByColumn != source.isGroupByColumn && this.Band != null )
				this.BumpGroupByHierarchyVersion();			
			// The comparison two lines up reads the old isGroupByColumn. It therefore has to run
			// before this setter changes that value.
			this.InternalSetIsGroupByColumn(source.isGroupByColumn);
			this.allowGroupBy			= source.allowGroupBy;

            // Copy over the grid rows comparer objects.
            //
            this.groupByEvaluator       = source.groupByEvaluator;
            // Comparers and the group-by evaluator are shared references with the source.
            this.comparer               = source.comparer;
            this.rowFilterComparer      = source.rowFilterComparer;
            this.groupByComparer        = source.groupByComparer;

			// The NullText should not be cleared when the column is copied because that prevents the user from
			// being able to set the NullText on the the column and then copy it.
			this.nullText				= source.nullText;

			// The row-filtering, summary and auto-size settings are copied from fields, not from
			// resolved properties.
			this.allowRowFiltering = source.allowRowFiltering;

			this.allowRowSummaries		= source.allowRowSummaries;

			this.autoSizeMode = source.autoSizeMode;
			this.cellDisplayStyle		= source.cellDisplayStyle;

			this.showInkButton = source.showInkButton;

			// The ShowCalculatingText is a UI
			// type property and should be persisted out.
			//
			this.showCalculatingText = source.showCalculatingText;

			this.mergedCellContentArea = source.mergedCellContentArea;
			// The merged-cell evaluator is shared by reference like the comparers above.
			this.mergedCellEvaluator = source.mergedCellEvaluator;
			this.mergedCellStyle = source.mergedCellStyle;

            this.mergedCellEvaluationType = source.mergedCellEvaluationType;

			this.supportDataErrorInfo   = source.supportDataErrorInfo;

			// The filter-row settings below are copied from the source's raw fields.
			this.filterEvaluationTrigger = source.filterEvaluationTrigger;

            this.filterOperandStyle = source.filterOperandStyle;
            this.filterOperatorDefaultValue = source.filterOperatorDefaultValue;
            this.filterOperatorDropDownItems = source.filterOperatorDropDownItems;
            this.filterOperatorLocation = source.filterOperatorLocation;

            // Copy over FilterComparisonType.
            // 
            this.filterComparisonType = source.filterComparisonType;	

			this.filterClearButtonVisible = source.filterClearButtonVisible;
			
			this.groupByMode = source.groupByMode;

			// Sort comparison, column chooser settings and the tab index are copied as raw fields.
			this.sortComparisonType = source.sortComparisonType;

			this.columnChooserCaption = source.columnChooserCaption;
			this.excludeFromColumnChooser = source.excludeFromColumnChooser;

			this.hiddenWhenGroupByOverride = source.hiddenWhenGroupByOverride;
		
			this.tabIndex = source.tabIndex;

			// The invalid-value behavior and the multi-cell-operation flag are copied as raw
			// fields.
			this.invalidValueBehavior = source.invalidValueBehavior;

			this.ignoreMultiCellOperation = source.ignoreMultiCellOperation;

			// A null spell checker on the source leaves this column's existing one in place rather
			// than clearing it.
			if (source.spellChecker != null)
				this.spellChecker = source.spellChecker;

			this.cellClickAction = source.cellClickAction;

			// ImeMode is set through its property rather than as a field.
			ImeMode = source.ImeMode;
		}

		#region GetDropDown

		/// <summary>
		/// Looks for an UltraDropDown whose Name equals ctrlName. It first walks up from the grid's
		/// parent, checking only the direct children of each ancestor. If that finds nothing, it
		/// searches the whole tree under the root control recursively. Any exception in the search
		/// is swallowed, and the method then returns whatever was found so far, usually null.
		/// </summary>
		private UltraDropDown FindDropDownFromName( string ctrlName )
		{
			UltraDropDown ud = null;

			// Return the control which is a child of the current control
			// containment heirarchy.
			//
			try
			{
				UltraGridBase gridBase = null != this.Layout ? this.Layout.Grid : null;
				Control parent = null != gridBase ? gridBase.Parent : null;

				// Each ancestor's own Controls are searched without recursion. The first ancestor
				// holding a match ends the walk.
				for ( ; null != parent; parent = parent.Parent )
				{
					if ( null != parent.Controls )
						ud = this.SearchForDropDownWithName( parent.Controls, ctrlName, false );
					if ( null != ud )
						return ud;
				}

				// Grid for some reason may not be a child of the form. Use the findform code.
				//
				Control rootControl = GridUtils.GetRootControlForSearching( null != this.Layout ? this.Layout.Grid : null );
				if ( null != rootControl )
					ud = this.SearchForDropDownWithName( rootControl.Controls, ctrlName, true );
			}
			catch( System.Exception )
			{
			}

			return ud;
		}

		/// <summary>
		/// Depth-first search over controls. The match is a case-sensitive string equality on Name,
		/// and the first match in child order is returned. A null collection returns null. With
		/// recursive false, only the given collection is checked.
		/// </summary>
		private UltraDropDown SearchForDropDownWithName( Control.ControlCollection controls, string name, bool recursive )
		{
			if ( null == controls )
				return null;

			UltraDropDown ret = null;

			foreach ( Control control in controls )
			{
				if ( control is UltraDropDown && control.Name.Equals( name ) )
					return (UltraDropDown)control;

				// Children are descended into only in recursive mode. A match found below stops
				// the loop over the remaining siblings.
				if ( control.Controls.Count > 0 && recursive )
				{
					ret = SearchForDropDownWithName( control.Controls, name, true );
					if ( null != ret )
						break;
				}
			}

			return ret;
		}

		#endregion // GetDropDown

        /// <summary>
        /// Position of an unbound column counted after the bound ones, and -1 for a bound column.
        /// With a band, it is recomputed and cached. For example, Index 7 with 5 bound columns
        /// gives 2. Without a band, the last cached value is returned.
        /// </summary>
        internal int UnboundRelativePosition
        {
            get
            {
                if ( this.IsBound )
                    return -1;
    
                if ( null == this.band )
                    return this.unboundRelativePosition;
				unboundRelativePosition = this.Index - this.band.Columns.BoundColumnsCount;

				return unboundRelativePosition;
            }
        }

		/// <summary>
		/// Created lazily with this column as owner. Clone clears the field so that a cloned column
		/// builds its own on first access.
		/// </summary>
		internal EmbeddableEditorOwnerInfo EditorOwnerInfo
		{
			get
			{
				if ( null == editorOwnerInfo )
					editorOwnerInfo = new EmbeddableEditorOwnerInfo( this );

				return editorOwnerInfo;
			}
		}

		/// <summary>
		/// One combo editor per column, created on first use with its parameterless constructor. It
		/// is returned for every row whose value list is non-null.
		/// </summary>
		internal EditorWithCombo GetDefaultEditorWithCombo()
		{
			if ( null == defaultEditorWithCombo )
				defaultEditorWithCombo = new EditorWithCombo();

			return defaultEditorWithCombo;
		}

		// Reuses the last created style editor when it is of the desired type and style.
		// 
		private EmbeddableEditorBase GetCachedEditor( Type desiredEditorType, 
			ColumnStyle style, out DefaultEditorOwnerSettings defOwnerSettings )
		{
			// The cache holds a single editor. A hit needs the same style, the exact editor type,
			// and a DefaultEditorOwner with non-null Settings. Switching from Integer to
			// IntegerPositive therefore creates a new EditorWithMask even though the type is the
			// same.
			EmbeddableEditorBase editor = this.lastCachedStyleEditor;
			if ( null != editor && style == this.lastCachedStyle && 
				editor.GetType( ) == desiredEditorType )
			{
				DefaultEditorOwner owner = editor.DefaultOwner as DefaultEditorOwner;
				if ( null != owner && null != owner.Settings )
				{
					defOwnerSettings = owner.Settings;
					return editor;
				}
			}

			// On a miss, fresh settings and a fresh owner are created and returned through
			// defOwnerSettings even if no editor is built.
			EmbeddableEditorBase newEditor = null;
			defOwnerSettings = new DefaultEditorOwnerSettings( );
			DefaultEditorOwner owner2 = new DefaultEditorOwner( defOwnerSettings );
			// Nine editor types are recognized. Any other type leaves newEditor null, and that
			// null replaces the cached editor.
			if ( typeof( DateTimeEditor ) == desiredEditorType )
			{
				newEditor = new DateTimeEditor( owner2 );
			}
			else if ( typeof( EditorWithMask ) == desiredEditorType )
			{
				newEditor = new EditorWithMask( owner2 );
			}
			else if ( typeof( FontNameEditor ) == desiredEditorType )
			{
				newEditor = new FontNameEditor( owner2 );
			}
			else if ( typeof( ColorPickerEditor ) == desiredEditorType )
			{
				newEditor = new ColorPickerEditor( owner2 );
			}
			else if ( typeof( EmbeddableImageRenderer ) == desiredEditorType )
			{
				newEditor = new EmbeddableImageRenderer( owner2 );
			}
			else if ( typeof( TimeZoneEditor ) == desiredEditorType )
			{
				newEditor = new TimeZoneEditor( owner2 );
			}
			else if ( typeof( EditorWithCombo ) == desiredEditorType )
			{
				newEditor = new EditorWithCombo( owner2 );
			}
			else if ( typeof( FormattedLinkEditor ) == desiredEditorType )
			{
				// The FormattedLinkEditor flag is true only for the FormattedTextEditor style.
				newEditor = new FormattedLinkEditor( ColumnStyle.FormattedTextEditor == style, owner2 );
			}
			else if ( typeof( TrackBarEditor ) == desiredEditorType )
			{
				newEditor = new TrackBarEditor( owner2 );
			}

			// The cache is overwritten on every miss, so only the most recently built style editor
			// is kept.
			this.lastCachedStyleEditor = newEditor;
			this.lastCachedStyle = style;
			return newEditor;
		}

		#region Editors
		/// <summary>
		/// Chooses the editor for a cell in row. The resolved style is tried first. Styles that
		/// produce no editor fall through to checks on the formula, value list, mask and data type.
		/// Editors from GetCachedEditor have their owner settings rewritten on every call, so each
		/// returned editor matches the current style.
		/// </summary>
		internal EmbeddableEditorBase GetDefaultEditor( UltraGridRow row )
		{
			// The underlying type of DataType drives the data-type checks at the end of the
			// method.
			Type dataType			= Infragistics.Win.Utilities.GetUnderlyingType( this.DataType );
			ColumnStyle styleToUse	= GetStyleResolved( row );
			// An Edit style that comes only from resolution, with the column's own style still
			// Default, is treated as Default. That makes the data type, value list or mask pick
			// the editor instead of forcing a text or mask editor.
			if ( ColumnStyle.Default == this.style && ColumnStyle.Edit == styleToUse )
				styleToUse = ColumnStyle.Default;

			EmbeddableEditorBase defaultEditor = null;

			switch ( styleToUse )
			{
				case ColumnStyle.Default:
					break;

				// Edit and EditButton use the layout's shared mask editor only when there is a
				// mask and the cell is not multi-line. Otherwise they use the shared text editor.
				case ColumnStyle.Edit:
				case ColumnStyle.EditButton:
					defaultEditor	= this.HasMask && ! this.IsCellMultiLine
						? (EmbeddableEditorBase)this.Layout.EditorWithMask
						: (EmbeddableEditorBase)this.Layout.EditorWithText;
					break;

				case ColumnStyle.CheckBox:
					defaultEditor	= this.Layout.CheckEditor;
					break;

				case ColumnStyle.TriStateCheckBox:
					defaultEditor	= this.Layout.CheckEditorTriState;
					break;

				// These styles return no editor here and so reach the value-list and data-type
				// fallback below.
				case ColumnStyle.DropDown:
				case ColumnStyle.DropDownList:
				case ColumnStyle.DropDownValidate:
				case ColumnStyle.Button:
					break;

				case ColumnStyle.DropDownCalendar:
					defaultEditor = this.Layout.DateTimeEditor;
					break;

				case ColumnStyle.Date:
				case ColumnStyle.DateTime:
				case ColumnStyle.DateTimeWithoutDropDown:
				case ColumnStyle.DateTimeWithSpin:
				case ColumnStyle.DateWithoutDropDown:
				case ColumnStyle.DateWithSpin:
				case ColumnStyle.Time:
				case ColumnStyle.TimeWithSpin:
					// dateOwnerSettings is declared in this case and reused by the later cases,
					// which all assign it through the out parameter.
					DefaultEditorOwnerSettings dateOwnerSettings;
					DateTimeEditor tempEditor = (DateTimeEditor)GetCachedEditor( typeof( DateTimeEditor ), styleToUse, out dateOwnerSettings );
					defaultEditor = tempEditor;

					// Baseline for every date and time style: dropdown always shown, spin never
					// shown, spin on the left and no mask. The checks below then override parts of
					// it. For example, TimeWithSpin ends with mask "{time}", dropdown Never and
					// spin Always.
					tempEditor.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
					tempEditor.SetSpinButtonDisplayStyle( Infragistics.Win.ButtonDisplayStyle.Never );
					tempEditor.SpinButtonAlignment		  = ButtonAlignment.Left;
					
					// Setting default mask to null so that MaskInput is cleared out.
					//
					dateOwnerSettings.MaskInput = null;

					// Match the specified style
					//
					if ( ColumnStyle.DateTime == styleToUse || ColumnStyle.DateTimeWithoutDropDown == styleToUse || ColumnStyle.DateTimeWithSpin == styleToUse )
					{
						dateOwnerSettings.MaskInput = "{date} {time}";										
                    }
                    
					if ( ColumnStyle.Time == styleToUse || ColumnStyle.TimeWithSpin == styleToUse )
					{
						dateOwnerSettings.MaskInput = "{time}";
                    }

                    // The WithoutDropDown styles and both Time styles hide the dropdown button.
                    if (ColumnStyle.DateWithoutDropDown == styleToUse || ColumnStyle.DateTimeWithoutDropDown == styleToUse
                        || ColumnStyle.Time == styleToUse || ColumnStyle.TimeWithSpin == styleToUse)
                    {
						tempEditor.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Never;
                    }

                    if ( ColumnStyle.DateWithSpin == styleToUse || ColumnStyle.TimeWithSpin == styleToUse || ColumnStyle.DateTimeWithSpin == styleToUse )
                    {
						tempEditor.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Never;
						tempEditor.SetSpinButtonDisplayStyle( Infragistics.Win.ButtonDisplayStyle.Always );
						tempEditor.SpinButtonAlignment		  = ButtonAlignment.Left;
                    }
                    else
                    {
                    }
					break;

				case ColumnStyle.Color:
					defaultEditor = this.GetCachedEditor( typeof( ColorPickerEditor ), styleToUse, out dateOwnerSettings );
					break;

				case ColumnStyle.Currency:
				case ColumnStyle.CurrencyPositive:
				case ColumnStyle.CurrencyNonNegative:
					// Currency allows negatives through the "-" in the mask. For example, Currency
					// gives "{currency:-9}" and CurrencyPositive gives "{currency:9}".
					defaultEditor = this.GetCachedEditor( typeof( EditorWithMask ), styleToUse, out dateOwnerSettings );
					EditorWithMask tempMaskEditor = (EditorWithMask)defaultEditor;

					bool isCurrencyColumn = ColumnStyle.Currency == styleToUse;

					dateOwnerSettings.MaskInput = "{currency:" + (isCurrencyColumn ? "-" : "") + "9}";
					tempMaskEditor.SpinButtonDisplayStyle = SpinButtonDisplayStyle.None;
					// The constraint is assigned null before a minimum is set. This happens on
					// every call, so a cached editor's settings are rewritten and do not keep an
					// earlier style's minimum.
					dateOwnerSettings.ValueConstraint = null;
					// CurrencyPositive excludes 0, while CurrencyNonNegative allows 0.
					if ( ColumnStyle.CurrencyPositive == styleToUse )
						dateOwnerSettings.ValueConstraint.MinExclusive = 0.0M;
					else if ( ColumnStyle.CurrencyNonNegative == styleToUse )
						dateOwnerSettings.ValueConstraint.MinInclusive = 0.0M;
					tempMaskEditor.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
					break;

				case ColumnStyle.Double:
				case ColumnStyle.DoubleNonNegative:
				case ColumnStyle.DoublePositive:
				case ColumnStyle.DoubleWithSpin:
				case ColumnStyle.DoubleNonNegativeWithSpin:
				case ColumnStyle.DoublePositiveWithSpin:
					defaultEditor = this.GetCachedEditor( typeof( EditorWithMask ), styleToUse, out dateOwnerSettings );
					tempMaskEditor = (EditorWithMask)defaultEditor;

					// Only Double and DoubleWithSpin put "-" in the mask. The NonNegative and
					// Positive variants get MinInclusive or MinExclusive 0, and the WithSpin
					// variants show a spin button on the right.
					bool isDoubleColumn = ColumnStyle.Double == styleToUse || ColumnStyle.DoubleWithSpin == styleToUse;

					dateOwnerSettings.MaskInput = "{double:" + (isDoubleColumn ? "-" : "") + "9}";
					tempMaskEditor.SpinButtonDisplayStyle = SpinButtonDisplayStyle.None;
					dateOwnerSettings.ValueConstraint = null;
					if ( ColumnStyle.DoublePositive == styleToUse || ColumnStyle.DoublePositiveWithSpin == styleToUse )
					{
						dateOwnerSettings.ValueConstraint.MinExclusive = 0.0D;
					}
					else if ( ColumnStyle.DoubleNonNegative == styleToUse || ColumnStyle.DoubleNonNegativeWithSpin == styleToUse )
					{
						dateOwnerSettings.ValueConstraint.MinInclusive = 0.0D;
					}
					if ( ColumnStyle.DoubleWithSpin == styleToUse || ColumnStyle.DoublePositiveWithSpin == styleToUse || ColumnStyle.DoubleNonNegativeWithSpin == styleToUse )
					{
						tempMaskEditor.SpinButtonDisplayStyle = SpinButtonDisplayStyle.OnRight;
					}
					tempMaskEditor.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
					break;

				case ColumnStyle.FontName:
					defaultEditor = this.GetCachedEditor( typeof( FontNameEditor ), styleToUse, out dateOwnerSettings );
					break;

				// Image turns the border shadow off. ImageWithShadow leaves the renderer's own
				// setting, and it gets a separate cached instance because the cache is keyed by
				// style.
				case ColumnStyle.Image:
					defaultEditor = this.GetCachedEditor( typeof( EmbeddableImageRenderer ), styleToUse, out dateOwnerSettings );
					EmbeddableImageRenderer tempIR = (EmbeddableImageRenderer)defaultEditor;
					tempIR.DrawBorderShadow = false;
					break;

				case ColumnStyle.ImageWithShadow:
					defaultEditor = this.GetCachedEditor( typeof( EmbeddableImageRenderer ), styleToUse, out dateOwnerSettings );
					break;

				case ColumnStyle.Integer:
				case ColumnStyle.IntegerNonNegative:
				case ColumnStyle.IntegerPositive:
				case ColumnStyle.IntegerWithSpin:
				case ColumnStyle.IntegerNonNegativeWithSpin:
				case ColumnStyle.IntegerPositiveWithSpin:
					defaultEditor = this.GetCachedEditor( typeof( EditorWithMask ), styleToUse, out dateOwnerSettings );

					EditorWithMask mdm2			= (EditorWithMask)defaultEditor;
					bool			isIntColumn = ColumnStyle.Integer == styleToUse || ColumnStyle.IntegerWithSpin == styleToUse;
					
					// Add a minus sign in the default mask for integer columns that allow
					// negative values.
					//
					dateOwnerSettings.MaskInput			= (isIntColumn ? "-" : "") + "nnnnnnnnnn";
					mdm2.SpinButtonDisplayStyle			= SpinButtonDisplayStyle.None;
					
					// Handle the cases like non-negative etc...
					//
					dateOwnerSettings.ValueConstraint	= null;
					// Positive styles exclude 0 and NonNegative styles include it. The WithSpin
					// variants also show a spin button on the right.
					if ( ColumnStyle.IntegerPositive == styleToUse || ColumnStyle.IntegerPositiveWithSpin == styleToUse )
					{
						dateOwnerSettings.ValueConstraint.MinExclusive	= 0;
					}
					else if ( ColumnStyle.IntegerNonNegative == styleToUse || ColumnStyle.IntegerNonNegativeWithSpin == styleToUse )
					{
						dateOwnerSettings.ValueConstraint.MinInclusive	= 0;
					}
					if ( ColumnStyle.IntegerWithSpin == styleToUse || ColumnStyle.IntegerPositiveWithSpin == styleToUse || ColumnStyle.IntegerNonNegativeWithSpin == styleToUse )
					{
						mdm2.SpinButtonDisplayStyle = SpinButtonDisplayStyle.OnRight;
					} 
					else
					{
					}
					break;

				case ColumnStyle.TimeZone:
					defaultEditor = this.GetCachedEditor( typeof( TimeZoneEditor ), styleToUse, out dateOwnerSettings );
					break;

				case ColumnStyle.URL:
				case ColumnStyle.FormattedText:
				case ColumnStyle.FormattedTextEditor:
					defaultEditor = this.GetCachedEditor( typeof( FormattedLinkEditor ), styleToUse, out dateOwnerSettings );
					// URL forces the URL treatment. FormattedText and FormattedTextEditor use
					// Auto.
					bool isUrlColumn = ColumnStyle.URL == styleToUse;
					FormattedLinkEditor linkEditor = (FormattedLinkEditor)defaultEditor;
					linkEditor.TreatValueAs = isUrlColumn
						? Infragistics.Win.FormattedLinkLabel.TreatValueAs.URL
						: Infragistics.Win.FormattedLinkLabel.TreatValueAs.Auto;
					break;

				case ColumnStyle.TrackBar:
					defaultEditor = this.GetCachedEditor( typeof( TrackBarEditor ), styleToUse, out dateOwnerSettings );
					break;
			}

			// Any editor chosen by style wins over all the fallback checks below.
			if ( null != defaultEditor )
				return defaultEditor;

			// If we have a formula then always use the edit control since user will likely not
			// want to see the combo or dropdowncal with a formula.
			if ( this.HasActiveFormula )
				return this.Layout.EditorWithText;

			// Fallback order is formula, value list, mask, then data type: string, bool, DateTime,
			// Color, then Image or subclass. For example, a Default-style int column with no
			// formula, list or mask ends at EditorWithText.
			if ( null != this.GetValueList( row ) )
				return this.GetDefaultEditorWithCombo( );
			if ( this.HasMask && ! this.IsCellMultiLine )
				return this.Layout.EditorWithMask;
			if ( typeof( string ) == dataType )
				return this.Layout.EditorWithText;
			if ( typeof(bool) == dataType )
				return this.Layout.CheckEditor;
			if ( typeof( DateTime ) == dataType )
				return this.Layout.DateTimeEditor;
			if ( typeof( Color ) == dataType )
				return this.Layout.ColorPickerEditor;
				// Use the ImageRenderer editor for image columns
			else if ( typeof( Image ) == dataType || typeof( Image ).IsAssignableFrom( dataType ) )
				return this.Layout.ImageRenderer;

			return this.Layout.EditorWithText;
		}

		/// <summary>
		/// Marks the default editor dirty so that it gets re-resolved.
		/// </summary>
		internal void DirtyDefaultEditor()
		{
			// The dirty flag makes the default editor resolve again on next use. Clearing the last
			// embeddable editor drops the editor cached from the previous resolution. The layout
			// calls run only when the column has a layout, to invalidate cached cell child
			// elements and redraw the grid.
			this.defaultEditorDirtyFlag = true;

			// Have to increment the change counter used to dirty the cell value
			this.verifyEditorVersionNumber++;

			// Clear cached editors in the layout
			this.lastEmbeddableEditor = null;

			if (this.Layout != null)
			{
				this.Layout.BumpCellChildElementsCacheVersion();
				this.Layout.DirtyGridElement();
			}
		}
		#endregion Editors
	}
}
