using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinGrid
{
	// The core of the column: its state, construction, deserialization and the plain
	// settings the other column files build on.
	[Serializable()]
	public partial class UltraGridColumn
	{
		#region Private Members

		private UltraGridBand band;
		private ColumnHeader header;
		private PropertyDescriptor propertyDescriptor;
		private Type dataType;
		private bool bound;
		private int index = -1;
		private int unboundRelativePosition = -1;
		private bool hidden;
		private DefaultableBoolean hiddenWhenGroupBy = DefaultableBoolean.Default;
		private int width;
		private bool hasWidthSet;
		internal int synchronizedWidth;
		private int widthDuringDrag;
		private int relativeOrigin;
		private int level;
		private bool firstItemInLevel;
		private bool lastItemInLevel;
		internal bool isSynchronized;
		private UltraGridColumn nextLinkedColumn;
		private UltraGridColumn prevLinkedColumn;
		private UltraGridGroup group;
		private int groupId;
		private int indexInGroup = -1;
		private ColumnCloneData cloneData;
		private Activation activation = Activation.AllowEdit;
		private ColumnStyle style = ColumnStyle.Default;
		private DefaultableBoolean cellMultiLine = DefaultableBoolean.Default;
		private DefaultableBoolean allowGroupBy = DefaultableBoolean.Default;
		private DefaultableBoolean allowRowFiltering = DefaultableBoolean.Default;
		private AllowRowSummaries allowRowSummaries = AllowRowSummaries.Default;
		private ReserveSortIndicatorSpaceWhenAutoSizing reserveSortIndicatorSpaceWhenAutoSizing = ReserveSortIndicatorSpaceWhenAutoSizing.Default;
		private FilterOperandDropDownItems filterOperandDropDownItems = FilterOperandDropDownItems.Default;
		private System.Windows.Forms.ImeMode imeMode = System.Windows.Forms.ImeMode.Inherit;
		private bool autoEdit = true;
		private string maskInputString;
		private string format;
		private IFormatProvider formatInfo;
		private object defaultAddRowCellValue;
		private object formulaErrorValue;
		private FormulaHolder formulaHolder;
		private string serializedFormula;
		private SortIndicator sortIndicator = SortIndicator.None;
		private SortIndicator tempSortIndicator = SortIndicator.None;
		private bool isGroupByColumn;
		private bool tempIsGroupByColumn;
		private int groupByHierarchyVersion;
		private IComparer comparer;
		private IComparer groupByComparer;
		private IComparer rowFilterComparer;
		private IGroupByEvaluator groupByEvaluator;
		private IMergedCellEvaluator mergedCellEvaluator;
		private IValueList valueList;
		private int valueListId;
		private string valueListControlName;
		private IValueAppearance valueBasedAppearance;
		private ValueConstraint constraint;
		private XsdConstraintFlags xsdSuppliedConstraints = XsdConstraintFlags.None;
		private Infragistics.Win.UltraWinSpellChecker.IUltraSpellChecker spellChecker;
		private RowLayoutColumnInfo rowLayoutColumnInfo;

		// Editors
		private EmbeddableEditorBase embeddableEditor;
		private System.ComponentModel.Component editorComponent;
		private string editorComponentName;
		private Control editorControl;
		private string editorControlName;
		private EmbeddableEditorOwnerInfo editorOwnerInfo;
		private FilterOperandEmbeddableEditorOwnerInfo filterOperandEditorOwnerInfo;
		private FilterOperatorEmbeddableEditorOwnerInfo filterOperatorEditorOwnerInfo;
		private EditorWithCombo defaultEditorWithCombo;
		private EmbeddableEditorBase lastCachedStyleEditor;
		private ColumnStyle lastCachedStyle = ColumnStyle.Default;
		private EmbeddableEditorBase lastEmbeddableEditor;
		private bool defaultEditorDirtyFlag = true;
		private int verifyEditorVersionNumber;
		private int cellChildElementsCacheVersion;

		// Appearances
		private AppearanceHolder cellAppearanceHolder;
		private AppearanceHolder cellButtonAppearanceHolder;
		private AppearanceHolder maskLiteralsAppearanceHolder;
		private AppearanceHolder formulaErrorAppearanceHolder;
		private AppearanceHolder mergedCellAppearanceHolder;
		private AppearanceHolder filterCellAppearanceHolder;
		private AppearanceHolder filterOperatorAppearanceHolder;
		private AppearanceHolder groupByRowAppearanceHolder;
		private AppearanceHolder groupByRowConnectorAppearanceHolder;
		private AppearanceData cachedCellAppearanceData;
		private AppearanceData cachedCellAppearanceDataActive;
		private AppearancePropFlags cachedCellAppearanceFlags;
		private AppearancePropFlags cachedCellAppearanceFlagsActive;
		private int cachedCellAppearanceVersion = -1;
		private int cachedCellAppearanceVersionActive = -1;

		// Cached metrics
		private Size cachedCardLabelSize = Size.Empty;
		private Size cachedCardLabelSize_Prev = Size.Empty;
		private Size cachedCellSizeDefault = Size.Empty;
		private int verifiedColumnHeaderHeightVersionNumber = -1;
		private bool cachedIsChaptered;
		private bool shouldCheckForImageCellValue = true;
		private DataColumn cachedDataColumn;
		private PropertyDescriptor cachedDataColumn_lastPropDesc;

		private AutoCompleteMode autoCompleteMode = AutoCompleteMode.Default;
		private DefaultableBoolean autoSizeEdit = DefaultableBoolean.Default;
		private ButtonDisplayStyle buttonDisplayStyle = ButtonDisplayStyle.OnMouseEnter;
		private CharacterCasing characterCasing = CharacterCasing.Normal;
		private int colSpan = 1;
		private bool lockedWidth = false;
		private MaskMode maskClipMode = MaskMode.Raw;
		private MaskMode maskDataMode = MaskMode.Raw;
		private MaskMode maskDisplayMode = MaskMode.Raw;
		private int minWidth = 0;
		private int maxWidth = 0;
		private Nullable nullable = Nullable.Automatic;
		private char promptChar = '_';
		private char padChar = ' ';
		private bool proportionalResize = false;
		private bool tabStop = true;
		private ColumnAutoSizeMode autoSizeMode = ColumnAutoSizeMode.Default;
		private string nullText = null;
		private CellDisplayStyle cellDisplayStyle = CellDisplayStyle.Default;
		private bool vertScrollBar = false;
		private bool useEditorMaskSettings = false;
		private ShowInkButton showInkButton = ShowInkButton.Default;
		private DefaultableBoolean showCalculatingText = DefaultableBoolean.Default;
		private MergedCellContentArea mergedCellContentArea = MergedCellContentArea.Default;
		private MergedCellStyle mergedCellStyle = MergedCellStyle.Default;
		private MergedCellEvaluationType mergedCellEvaluationType = MergedCellEvaluationType.Default;
		private DefaultableBoolean supportDataErrorInfo = DefaultableBoolean.Default;
		private FilterEvaluationTrigger filterEvaluationTrigger = FilterEvaluationTrigger.Default;
		private FilterOperandStyle filterOperandStyle = FilterOperandStyle.Default;
		private FilterOperatorDefaultValue filterOperatorDefaultValue = FilterOperatorDefaultValue.Default;
		private FilterOperatorDropDownItems filterOperatorDropDownItems = FilterOperatorDropDownItems.Default;
		private FilterOperatorLocation filterOperatorLocation = FilterOperatorLocation.Default;
		private FilterComparisonType filterComparisonType = FilterComparisonType.Default;
		private DefaultableBoolean filterClearButtonVisible = DefaultableBoolean.Default;
		private FilterComparisonStyle filterComparisonStyle = FilterComparisonStyle.Default;
		private AutoSuggestFilterMode autoCompleteFilterMode = AutoSuggestFilterMode.Default;
		private GroupByMode groupByMode = GroupByMode.Value;
		private SortComparisonType sortComparisonType = SortComparisonType.Default;
		private string columnChooserCaption = null;
		private ExcludeFromColumnChooser excludeFromColumnChooser = ExcludeFromColumnChooser.Default;
		private DefaultableBoolean hiddenWhenGroupByOverride = DefaultableBoolean.Default;
		private CellClickAction cellClickAction = CellClickAction.Default;
		private int tabIndex = -1;
		private InvalidValueBehavior invalidValueBehavior = InvalidValueBehavior.Default;
		private DefaultableBoolean ignoreMultiCellOperation = DefaultableBoolean.Default;
		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Creates a column belonging to the band; the band's bind code or ColumnsCollection.Add
		/// adds it to the band's columns.
		/// </summary>
		internal UltraGridColumn( UltraGridBand band ) : base()
		{
			this.band = band;
		}

		/// <summary>
		/// Creates an unbound column with the key.
		/// </summary>
		internal UltraGridColumn( UltraGridBand band, string key ) : base( key )
		{
			this.band = band;
		}

		/// <summary>
		/// Used by the runtime when deserializing a column; the band is set afterwards through InitBand.
		/// </summary>
		protected UltraGridColumn( SerializationInfo info, StreamingContext context ) : base()
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Key":
						this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), this.Key );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
					case "CellActivation":
						this.activation = (Activation)Utils.DeserializeProperty( entry, typeof( Activation ), this.activation );
						break;
					case "CellAppearanceHolder":
						this.cellAppearanceHolder = this.DeserializeAppearanceHolder( entry );
						break;
					case "CellMultiLine":
						this.cellMultiLine = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.cellMultiLine );
						break;
					case "DataType":
					{
						string typeName = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						Type type = null != typeName && typeName.Length > 0 ? Type.GetType( typeName, false ) : null;
						if ( null != type )
							this.dataType = type;
						break;
					}
					case "MaxLength":
						this.Constraint.MaxLength = (int)Utils.DeserializeProperty( entry, typeof( int ), this.Constraint.MaxLength );
						break;
					case "MinLength":
						this.Constraint.MinLength = (int)Utils.DeserializeProperty( entry, typeof( int ), this.Constraint.MinLength );
						break;
					case "MinValue":
						this.Constraint.MinInclusive = Utils.DeserializeObjectProperty( entry );
						break;
					case "MaxValue":
						this.Constraint.MaxInclusive = Utils.DeserializeObjectProperty( entry );
						break;
					case "MinValueExclusive":
						this.Constraint.MinExclusive = Utils.DeserializeObjectProperty( entry );
						break;
					case "MaxValueExclusive":
						this.Constraint.MaxExclusive = Utils.DeserializeObjectProperty( entry );
						break;
					case "RegexPattern":
						this.Constraint.RegexPattern = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "Header":
						this.header = (ColumnHeader)Utils.DeserializeProperty( entry, typeof( ColumnHeader ), null );
						if ( null != this.header )
						{
							this.header.InitColumn( this );
							this.header.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						}
						break;
					case "Hidden":
						this.hidden = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.hidden );
						break;
					case "HiddenWhenGroupBy":
						this.hiddenWhenGroupBy = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.hiddenWhenGroupBy );
						break;
					case "Level":
						this.level = (int)Utils.DeserializeProperty( entry, typeof( int ), this.level );
						break;
					case "MaskInput":
						this.maskInputString = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "Style":
						this.style = (ColumnStyle)Utils.DeserializeProperty( entry, typeof( ColumnStyle ), this.style );
						break;
					case "AllowRowFiltering":
						this.allowRowFiltering = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowRowFiltering );
						break;
					case "AllowRowSummaries":
						this.allowRowSummaries = (AllowRowSummaries)Utils.DeserializeProperty( entry, typeof( AllowRowSummaries ), this.allowRowSummaries );
						break;
					case "ValueListControl":
						this.valueListControlName = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "ValueList":
						this.valueList = (ValueList)Utils.DeserializeProperty( entry, typeof( ValueList ), null );
						break;
					case "ValueListId":
						this.valueListId = (int)Utils.DeserializeProperty( entry, typeof( int ), 0 );
						break;
					case "Width":
						this.width = (int)Utils.DeserializeProperty( entry, typeof( int ), this.width );
						this.hasWidthSet = this.width > 0;
						break;
					case "SortIndicator":
						this.sortIndicator = (SortIndicator)(int)Utils.DeserializeProperty( entry, typeof( int ), (int)this.sortIndicator );
						break;
					case "Format":
						this.format = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "AllowGroupBy":
						this.allowGroupBy = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowGroupBy );
						break;
					case "UnboundRelativePosition":
						this.unboundRelativePosition = (int)Utils.DeserializeProperty( entry, typeof( int ), this.unboundRelativePosition );
						break;
					case "IsBound":
						this.bound = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.bound );
						break;
					case "MaskListeralsAppearanceHolder":
						this.maskLiteralsAppearanceHolder = this.DeserializeAppearanceHolder( entry );
						break;
					case "CellButtonAppearanceHolder":
						this.cellButtonAppearanceHolder = this.DeserializeAppearanceHolder( entry );
						break;
					case "EditorControlName":
						this.editorControlName = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "EditorComponentName":
						this.editorComponentName = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "RowLayoutColumnInfo":
						this.rowLayoutColumnInfo = (RowLayoutColumnInfo)Utils.DeserializeProperty( entry, typeof( RowLayoutColumnInfo ), null );
						if ( null != this.rowLayoutColumnInfo )
						{
							this.rowLayoutColumnInfo.InitColumn( this );
							this.rowLayoutColumnInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						}
						break;
					case "DefaultCellValue":
						this.defaultAddRowCellValue = Utils.DeserializeObjectProperty( entry );
						break;
					case "FormulaErrorAppearance":
						this.formulaErrorAppearanceHolder = this.DeserializeAppearanceHolder( entry );
						break;
					case "Formula":
						this.serializedFormula = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "FormulaErrorValue":
						this.formulaErrorValue = Utils.DeserializeObjectProperty( entry );
						break;
					case "MergedCellAppearance":
						this.mergedCellAppearanceHolder = this.DeserializeAppearanceHolder( entry );
						break;
					case "FilterCellAppearance":
						this.filterCellAppearanceHolder = this.DeserializeAppearanceHolder( entry );
						break;
					case "FilterOperatorAppearance":
						this.filterOperatorAppearanceHolder = this.DeserializeAppearanceHolder( entry );
						break;
					case "GroupByRowConnectorAppearance":
						this.groupByRowConnectorAppearanceHolder = this.DeserializeAppearanceHolder( entry );
						break;
					case "GroupByRowAppearance":
						this.groupByRowAppearanceHolder = this.DeserializeAppearanceHolder( entry );
						break;
					case "XsdSuppliedConstraints":
						this.xsdSuppliedConstraints = (XsdConstraintFlags)Utils.DeserializeProperty( entry, typeof( XsdConstraintFlags ), this.xsdSuppliedConstraints );
						break;
					case "ValueBasedAppearance":
						this.valueBasedAppearance = (IValueAppearance)Utils.DeserializeProperty( entry, typeof( IValueAppearance ), null );
						break;
					case "ImeMode":
						this.imeMode = (System.Windows.Forms.ImeMode)Utils.DeserializeProperty( entry, typeof( System.Windows.Forms.ImeMode ), this.imeMode );
						break;
					case "ReserveSortIndicatorSpaceWhenAutoSizing":
						this.reserveSortIndicatorSpaceWhenAutoSizing = (ReserveSortIndicatorSpaceWhenAutoSizing)Utils.DeserializeProperty( entry, typeof( ReserveSortIndicatorSpaceWhenAutoSizing ), this.reserveSortIndicatorSpaceWhenAutoSizing );
						break;
					case "FilterOperandDropDownItems":
						this.filterOperandDropDownItems = (FilterOperandDropDownItems)Utils.DeserializeProperty( entry, typeof( FilterOperandDropDownItems ), this.filterOperandDropDownItems );
						break;
					case "SortComparer":
						this.comparer = Utils.DeserializeObjectProperty( entry ) as IComparer;
						break;
					case "GroupByComparer":
						this.groupByComparer = Utils.DeserializeObjectProperty( entry ) as IComparer;
						break;
					case "GroupByEvaluator":
						this.groupByEvaluator = Utils.DeserializeObjectProperty( entry ) as IGroupByEvaluator;
						break;
					case "RowFilterComparer":
						this.rowFilterComparer = Utils.DeserializeObjectProperty( entry ) as IComparer;
						break;
					case "MergedCellEvaluator":
						this.mergedCellEvaluator = Utils.DeserializeObjectProperty( entry ) as IMergedCellEvaluator;
						break;
					case "GroupId":
						this.groupId = (int)Utils.DeserializeProperty( entry, typeof( int ), 0 );
						break;
					case "IndexInGroup":
						this.indexInGroup = (int)Utils.DeserializeProperty( entry, typeof( int ), -1 );
						break;
					case "IsGroupByColumn":
						this.isGroupByColumn = (bool)Utils.DeserializeProperty( entry, typeof( bool ), false );
						break;
					default:
						this.DeserializeSimpleProperty( entry );
						break;
				}
			}

		}

		private AppearanceHolder DeserializeAppearanceHolder( SerializationEntry entry )
		{
			AppearanceHolder holder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
			if ( null != holder )
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			return holder;
		}

		#endregion // Constructors

		// Reads the simple settings (those with a plain field) of a serialized column.
		//
		private void DeserializeSimpleProperty( SerializationEntry entry )
		{
			switch ( entry.Name )
			{
				case "AutoCompleteMode":
					this.autoCompleteMode = (AutoCompleteMode)Utils.DeserializeProperty( entry, typeof( AutoCompleteMode ), this.autoCompleteMode );
					break;
				case "AutoSizeEdit":
					this.autoSizeEdit = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.autoSizeEdit );
					break;
				case "ButtonDisplayStyle":
					this.buttonDisplayStyle = (ButtonDisplayStyle)Utils.DeserializeProperty( entry, typeof( ButtonDisplayStyle ), this.buttonDisplayStyle );
					break;
				case "CharacterCasing":
					this.characterCasing = (CharacterCasing)Utils.DeserializeProperty( entry, typeof( CharacterCasing ), this.characterCasing );
					break;
				case "ColSpan":
					this.colSpan = (int)Utils.DeserializeProperty( entry, typeof( int ), this.colSpan );
					break;
				case "LockedWidth":
					this.lockedWidth = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.lockedWidth );
					break;
				case "MaskClipMode":
					this.maskClipMode = (MaskMode)Utils.DeserializeProperty( entry, typeof( MaskMode ), this.maskClipMode );
					break;
				case "MaskDataMode":
					this.maskDataMode = (MaskMode)Utils.DeserializeProperty( entry, typeof( MaskMode ), this.maskDataMode );
					break;
				case "MaskDisplayMode":
					this.maskDisplayMode = (MaskMode)Utils.DeserializeProperty( entry, typeof( MaskMode ), this.maskDisplayMode );
					break;
				case "MinWidth":
					this.minWidth = (int)Utils.DeserializeProperty( entry, typeof( int ), this.minWidth );
					break;
				case "MaxWidth":
					this.maxWidth = (int)Utils.DeserializeProperty( entry, typeof( int ), this.maxWidth );
					break;
				case "Nullable":
					this.nullable = (Nullable)Utils.DeserializeProperty( entry, typeof( Nullable ), this.nullable );
					break;
				case "PromptChar":
					this.promptChar = (char)Utils.DeserializeProperty( entry, typeof( char ), this.promptChar );
					break;
				case "PadChar":
					this.padChar = (char)Utils.DeserializeProperty( entry, typeof( char ), this.padChar );
					break;
				case "ProportionalResize":
					this.proportionalResize = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.proportionalResize );
					break;
				case "TabStop":
					this.tabStop = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.tabStop );
					break;
				case "AutoSizeMode":
					this.autoSizeMode = (ColumnAutoSizeMode)Utils.DeserializeProperty( entry, typeof( ColumnAutoSizeMode ), this.autoSizeMode );
					break;
				case "NullText":
					this.nullText = (string)Utils.DeserializeProperty( entry, typeof( string ), this.nullText );
					break;
				case "CellDisplayStyle":
					this.cellDisplayStyle = (CellDisplayStyle)Utils.DeserializeProperty( entry, typeof( CellDisplayStyle ), this.cellDisplayStyle );
					break;
				case "VertScrollBar":
					this.vertScrollBar = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.vertScrollBar );
					break;
				case "UseEditorMaskSettings":
					this.useEditorMaskSettings = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.useEditorMaskSettings );
					break;
				case "ShowInkButton":
					this.showInkButton = (ShowInkButton)Utils.DeserializeProperty( entry, typeof( ShowInkButton ), this.showInkButton );
					break;
				case "ShowCalculatingText":
					this.showCalculatingText = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.showCalculatingText );
					break;
				case "MergedCellContentArea":
					this.mergedCellContentArea = (MergedCellContentArea)Utils.DeserializeProperty( entry, typeof( MergedCellContentArea ), this.mergedCellContentArea );
					break;
				case "MergedCellStyle":
					this.mergedCellStyle = (MergedCellStyle)Utils.DeserializeProperty( entry, typeof( MergedCellStyle ), this.mergedCellStyle );
					break;
				case "MergedCellEvaluationType":
					this.mergedCellEvaluationType = (MergedCellEvaluationType)Utils.DeserializeProperty( entry, typeof( MergedCellEvaluationType ), this.mergedCellEvaluationType );
					break;
				case "SupportDataErrorInfo":
					this.supportDataErrorInfo = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.supportDataErrorInfo );
					break;
				case "FilterEvaluationTrigger":
					this.filterEvaluationTrigger = (FilterEvaluationTrigger)Utils.DeserializeProperty( entry, typeof( FilterEvaluationTrigger ), this.filterEvaluationTrigger );
					break;
				case "FilterOperandStyle":
					this.filterOperandStyle = (FilterOperandStyle)Utils.DeserializeProperty( entry, typeof( FilterOperandStyle ), this.filterOperandStyle );
					break;
				case "FilterOperatorDefaultValue":
					this.filterOperatorDefaultValue = (FilterOperatorDefaultValue)Utils.DeserializeProperty( entry, typeof( FilterOperatorDefaultValue ), this.filterOperatorDefaultValue );
					break;
				case "FilterOperatorDropDownItems":
					this.filterOperatorDropDownItems = (FilterOperatorDropDownItems)Utils.DeserializeProperty( entry, typeof( FilterOperatorDropDownItems ), this.filterOperatorDropDownItems );
					break;
				case "FilterOperatorLocation":
					this.filterOperatorLocation = (FilterOperatorLocation)Utils.DeserializeProperty( entry, typeof( FilterOperatorLocation ), this.filterOperatorLocation );
					break;
				case "FilterComparisonType":
					this.filterComparisonType = (FilterComparisonType)Utils.DeserializeProperty( entry, typeof( FilterComparisonType ), this.filterComparisonType );
					break;
				case "FilterClearButtonVisible":
					this.filterClearButtonVisible = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.filterClearButtonVisible );
					break;
				case "FilterComparisonStyle":
					this.filterComparisonStyle = (FilterComparisonStyle)Utils.DeserializeProperty( entry, typeof( FilterComparisonStyle ), this.filterComparisonStyle );
					break;
				case "AutoSuggestFilterMode":
					this.autoCompleteFilterMode = (AutoSuggestFilterMode)Utils.DeserializeProperty( entry, typeof( AutoSuggestFilterMode ), this.autoCompleteFilterMode );
					break;
				case "GroupByMode":
					this.groupByMode = (GroupByMode)Utils.DeserializeProperty( entry, typeof( GroupByMode ), this.groupByMode );
					break;
				case "SortComparisonType":
					this.sortComparisonType = (SortComparisonType)Utils.DeserializeProperty( entry, typeof( SortComparisonType ), this.sortComparisonType );
					break;
				case "ColumnChooserCaption":
					this.columnChooserCaption = (string)Utils.DeserializeProperty( entry, typeof( string ), this.columnChooserCaption );
					break;
				case "ExcludeFromColumnChooser":
					this.excludeFromColumnChooser = (ExcludeFromColumnChooser)Utils.DeserializeProperty( entry, typeof( ExcludeFromColumnChooser ), this.excludeFromColumnChooser );
					break;
				case "HiddenWhenGroupByOverride":
					this.hiddenWhenGroupByOverride = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.hiddenWhenGroupByOverride );
					break;
				case "CellClickAction":
					this.cellClickAction = (CellClickAction)Utils.DeserializeProperty( entry, typeof( CellClickAction ), this.cellClickAction );
					break;
				case "TabIndex":
					this.tabIndex = (int)Utils.DeserializeProperty( entry, typeof( int ), this.tabIndex );
					break;
				case "InvalidValueBehavior":
					this.invalidValueBehavior = (InvalidValueBehavior)Utils.DeserializeProperty( entry, typeof( InvalidValueBehavior ), this.invalidValueBehavior );
					break;
				case "IgnoreMultiCellOperation":
					this.ignoreMultiCellOperation = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.ignoreMultiCellOperation );
					break;
			}
		}

		/// <summary>
		/// Returns true if any setting of the column needs to be persisted.
		/// </summary>
		internal bool ShouldSerialize()
		{
			return this.bound ||
				this.ShouldSerializeTag() ||
				this.ShouldSerializeCellActivation() ||
				this.ShouldSerializeCellAppearance() ||
				this.ShouldSerializeCellButtonAppearance() ||
				this.ShouldSerializeMaskLiteralsAppearance() ||
				this.ShouldSerializeFormulaErrorAppearance() ||
				this.ShouldSerializeMergedCellAppearance() ||
				this.ShouldSerializeFilterCellAppearance() ||
				this.ShouldSerializeFilterOperatorAppearance() ||
				this.ShouldSerializeGroupByRowAppearance() ||
				this.ShouldSerializeGroupByRowConnectorAppearance() ||
				this.ShouldSerializeCellMultiLine() ||
				this.ShouldSerializeDataType() ||
				this.ShouldSerializeMaxLength() ||
				this.ShouldSerializeMinLength() ||
				this.ShouldSerializeMinValue() ||
				this.ShouldSerializeMaxValue() ||
				this.ShouldSerializeMinValueExclusive() ||
				this.ShouldSerializeMaxValueExclusive() ||
				this.ShouldSerializeRegexPattern() ||
				this.ShouldSerializeHeader() ||
				this.ShouldSerializeHidden() ||
				this.ShouldSerializeHiddenWhenGroupBy() ||
				this.ShouldSerializeLevel() ||
				this.ShouldSerializeMaskInput() ||
				this.ShouldSerializeStyle() ||
				this.ShouldSerializeAllowRowFiltering() ||
				this.ShouldSerializeAllowRowSummaries() ||
				this.ShouldSerializeAllowGroupBy() ||
				this.ShouldSerializeValueList() ||
				this.ShouldSerializeWidth() ||
				this.ShouldSerializeSortIndicator() ||
				this.ShouldSerializeFormat() ||
				this.ShouldSerializeEditorControl() ||
				this.ShouldSerializeEditorComponent() ||
				this.ShouldSerializeRowLayoutColumnInfo() ||
				this.ShouldSerializeDefaultCellValue() ||
				this.ShouldSerializeFormula() ||
				this.ShouldSerializeFormulaErrorValue() ||
				this.ShouldSerializeValueBasedAppearance() ||
				this.ShouldSerializeImeMode() ||
				this.ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing() ||
				this.ShouldSerializeFilterOperandDropDownItems() ||
				this.ShouldSerializeAutoCompleteMode() ||
				this.ShouldSerializeAutoSizeEdit() ||
				this.ShouldSerializeButtonDisplayStyle() ||
				this.ShouldSerializeCharacterCasing() ||
				this.ShouldSerializeColSpan() ||
				this.ShouldSerializeLockedWidth() ||
				this.ShouldSerializeMaskClipMode() ||
				this.ShouldSerializeMaskDataMode() ||
				this.ShouldSerializeMaskDisplayMode() ||
				this.ShouldSerializeMinWidth() ||
				this.ShouldSerializeMaxWidth() ||
				this.ShouldSerializeNullable() ||
				this.ShouldSerializePromptChar() ||
				this.ShouldSerializePadChar() ||
				this.ShouldSerializeProportionalResize() ||
				this.ShouldSerializeTabStop() ||
				this.ShouldSerializeAutoSizeMode() ||
				this.ShouldSerializeNullText() ||
				this.ShouldSerializeCellDisplayStyle() ||
				this.ShouldSerializeVertScrollBar() ||
				this.ShouldSerializeUseEditorMaskSettings() ||
				this.ShouldSerializeShowInkButton() ||
				this.ShouldSerializeShowCalculatingText() ||
				this.ShouldSerializeMergedCellContentArea() ||
				this.ShouldSerializeMergedCellStyle() ||
				this.ShouldSerializeMergedCellEvaluationType() ||
				this.ShouldSerializeSupportDataErrorInfo() ||
				this.ShouldSerializeFilterEvaluationTrigger() ||
				this.ShouldSerializeFilterOperandStyle() ||
				this.ShouldSerializeFilterOperatorDefaultValue() ||
				this.ShouldSerializeFilterOperatorDropDownItems() ||
				this.ShouldSerializeFilterOperatorLocation() ||
				this.ShouldSerializeFilterComparisonType() ||
				this.ShouldSerializeFilterClearButtonVisible() ||
				this.ShouldSerializeFilterComparisonStyle() ||
				this.ShouldSerializeAutoSuggestFilterMode() ||
				this.ShouldSerializeGroupByMode() ||
				this.ShouldSerializeSortComparisonType() ||
				this.ShouldSerializeColumnChooserCaption() ||
				this.ShouldSerializeExcludeFromColumnChooser() ||
				this.ShouldSerializeHiddenWhenGroupByOverride() ||
				this.ShouldSerializeCellClickAction() ||
				this.ShouldSerializeTabIndex() ||
				this.ShouldSerializeInvalidValueBehavior() ||
				this.ShouldSerializeIgnoreMultiCellOperation();
		}

		/// <summary>
		/// Resets all the settings of the column to their defaults.
		/// </summary>
		public void Reset()
		{
			this.ResetCellActivation();
			this.ResetCellAppearance();
			this.ResetCellButtonAppearance();
			this.ResetMaskLiteralsAppearance();
			this.ResetFormulaErrorAppearance();
			this.ResetMergedCellAppearance();
			this.ResetFilterCellAppearance();
			this.ResetFilterOperatorAppearance();
			this.ResetGroupByRowAppearance();
			this.ResetGroupByRowConnectorAppearance();
			this.ResetCellMultiLine();
			this.ResetMaxLength();
			this.ResetMinLength();
			this.ResetMinValue();
			this.ResetMaxValue();
			this.ResetMinValueExclusive();
			this.ResetMaxValueExclusive();
			this.ResetRegexPattern();
			this.ResetHeader();
			this.ResetHidden();
			this.ResetHiddenWhenGroupBy();
			this.ResetMaskInput();
			this.ResetStyle();
			this.ResetAllowRowFiltering();
			this.ResetAllowRowSummaries();
			this.ResetAllowGroupBy();
			this.ResetValueList();
			this.ResetWidth();
			this.ResetFormat();
			this.ResetEditorControl();
			this.ResetEditorComponent();
			this.ResetRowLayoutColumnInfo();
			this.ResetDefaultCellValue();
			this.ResetFormula();
			this.ResetFormulaErrorValue();
			this.ResetValueBasedAppearance();
			this.ResetImeMode();
			this.ResetReserveSortIndicatorSpaceWhenAutoSizing();
			this.ResetFilterOperandDropDownItems();
			this.ResetAutoCompleteMode();
			this.ResetAutoSizeEdit();
			this.ResetButtonDisplayStyle();
			this.ResetCharacterCasing();
			this.ResetColSpan();
			this.ResetLockedWidth();
			this.ResetMaskClipMode();
			this.ResetMaskDataMode();
			this.ResetMaskDisplayMode();
			this.ResetMinWidth();
			this.ResetMaxWidth();
			this.ResetNullable();
			this.ResetPromptChar();
			this.ResetPadChar();
			this.ResetProportionalResize();
			this.ResetTabStop();
			this.ResetAutoSizeMode();
			this.ResetNullText();
			this.ResetCellDisplayStyle();
			this.ResetVertScrollBar();
			this.ResetUseEditorMaskSettings();
			this.ResetShowInkButton();
			this.ResetShowCalculatingText();
			this.ResetMergedCellContentArea();
			this.ResetMergedCellStyle();
			this.ResetMergedCellEvaluationType();
			this.ResetSupportDataErrorInfo();
			this.ResetFilterEvaluationTrigger();
			this.ResetFilterOperandStyle();
			this.ResetFilterOperatorDefaultValue();
			this.ResetFilterOperatorDropDownItems();
			this.ResetFilterOperatorLocation();
			this.ResetFilterComparisonType();
			this.ResetFilterClearButtonVisible();
			this.ResetFilterComparisonStyle();
			this.ResetAutoSuggestFilterMode();
			this.ResetGroupByMode();
			this.ResetSortComparisonType();
			this.ResetColumnChooserCaption();
			this.ResetExcludeFromColumnChooser();
			this.ResetHiddenWhenGroupByOverride();
			this.ResetCellClickAction();
			this.ResetTabIndex();
			this.ResetInvalidValueBehavior();
			this.ResetIgnoreMultiCellOperation();
			if ( !this.bound )
				this.ResetDataType();
			this.ResetTag();
		}

		#region Band, ParentCollection, GetGrid

		/// <summary>
		/// Returns the band the column belongs to.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraGridBand Band
		{
			get
			{
				return this.band;
			}
		}

		/// <summary>
		/// The columns collection of the band the column belongs to.
		/// </summary>
		internal ColumnsCollection ParentCollection
		{
			get
			{
				return null != this.band ? this.band.Columns : null;
			}
		}

		internal UltraGridBase GetGrid()
		{
			UltraGridLayout layout = this.Layout;
			return null != layout ? layout.Grid : null;
		}

		internal bool IsInDesigner
		{
			get
			{
				UltraGridBase grid = this.GetGrid();
				return null != grid && grid.DesignMode;
			}
		}

		/// <summary>
		/// False once the column has been removed from its band's columns.
		/// </summary>
		internal bool IsStillValid
		{
			get
			{
				return null != this.band && !this.Disposed && this.band.Columns.Contains( this );
			}
		}

		#endregion // Band, ParentCollection, GetGrid

		#region Hidden

		/// <summary>
		/// Returns or sets whether the column is hidden.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridColumn_P_Hidden" )]
		[LocalizedCategory( "LC_Display" )]
		public bool Hidden
		{
			get
			{
				return this.hidden;
			}
			set
			{
				if ( value != this.hidden )
				{
					// Leave edit mode of a cell of the column that is being hidden.
					//
					UltraGridLayout layout = this.Layout;
					if ( value && null != layout && null != layout.ActiveCell && layout.ActiveCell.Column == this && layout.ActiveCell.IsInEditMode )
						layout.ActiveCell.ExitEditMode( false, true );

					this.hidden = value;

					if ( null != this.band )
						this.band.BumpFixedHeadersVerifyVersion();

					this.NotifyPropChange( PropertyIds.Hidden, null );
				}
			}
		}

		/// <summary>
		/// Returns true if Hidden is set.
		/// </summary>
		protected bool ShouldSerializeHidden()
		{
			return this.hidden;
		}

		#endregion // Hidden

		#region DataType

		/// <summary>
		/// Returns or sets the data type of the column. Only unbound columns accept a new data type;
		/// bound columns take it from the property they are bound to.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridColumn_P_DataType" )]
		[LocalizedCategory( "LC_Data" )]
		[TypeConverter( typeof( System.ComponentModel.TypeConverter ) )]
		public Type DataType
		{
			get
			{
				if ( null != this.dataType )
					return this.dataType;

				if ( null != this.propertyDescriptor )
					return this.propertyDescriptor.PropertyType;

				return typeof( string );
			}
			set
			{
				if ( value != this.dataType )
				{
					if ( this.bound && null != this.propertyDescriptor && value != this.propertyDescriptor.PropertyType )
						throw new NotSupportedException( SR.GetString( "LER_NotSupportedException_SetDataTypeOfBoundColumn" ) );

					this.dataType = value;
					this.cachedCellSizeDefault = Size.Empty;
					this.DirtyDefaultEditor();
					this.NotifyPropChange( PropertyIds.DataType );
				}
			}
		}

		/// <summary>
		/// Returns true if the data type of an unbound column is something other than string.
		/// </summary>
		protected bool ShouldSerializeDataType()
		{
			return !this.bound && null != this.dataType && typeof( string ) != this.dataType;
		}

		/// <summary>
		/// Resets the data type of an unbound column to string.
		/// </summary>
		public void ResetDataType()
		{
			if ( !this.bound )
				this.DataType = typeof( string );
		}

		#endregion // DataType

		#region Style

		/// <summary>
		/// Returns or sets the edit style of the cells of the column.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridColumn_P_Style" )]
		[LocalizedCategory( "LC_Display" )]
		public ColumnStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{
				if ( value != this.style )
				{
					GridUtils.ValidateEnum( typeof( ColumnStyle ), value );
					this.style = value;
					this.cachedCellSizeDefault = Size.Empty;
					this.DirtyDefaultEditor();
					this.NotifyPropChange( PropertyIds.Style );
				}
			}
		}

		/// <summary>
		/// Returns true if the style is set.
		/// </summary>
		protected bool ShouldSerializeStyle()
		{
			return ColumnStyle.Default != this.style;
		}

		/// <summary>
		/// Resets the style.
		/// </summary>
		public void ResetStyle()
		{
			this.Style = ColumnStyle.Default;
		}

		#endregion // Style

		#region MaskInput

		/// <summary>
		/// Returns or sets the input mask of the cells of the column.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridColumn_P_MaskInput" )]
		[LocalizedCategory( "LC_Behavior" )]
		public string MaskInput
		{
			get
			{
				return this.maskInputString;
			}
			set
			{
				if ( value != this.maskInputString )
				{
					this.maskInputString = value;
					this.ClearCachedParsedMask();
					this.NotifyPropChange( PropertyIds.MaskInput );
				}
			}
		}

		/// <summary>
		/// Returns true if an input mask is set.
		/// </summary>
		protected bool ShouldSerializeMaskInput()
		{
			return null != this.maskInputString && this.maskInputString.Length > 0;
		}

		/// <summary>
		/// Clears the input mask.
		/// </summary>
		public void ResetMaskInput()
		{
			this.MaskInput = null;
		}

		internal bool HasMask
		{
			get
			{
				return null != this.maskInputString && this.maskInputString.Length > 0;
			}
		}

		// The mask is parsed by the editors from MaskInput each time they enter edit mode; what is
		// cached on the column are the editors resolved for the old mask.
		//
		internal void ClearCachedParsedMask()
		{
			this.DirtyDefaultEditor();
		}

		#endregion // MaskInput

		#region Constraint

		/// <summary>
		/// The value constraints (min/max value, length, pattern) of the column.
		/// </summary>
		internal ValueConstraint Constraint
		{
			get
			{
				if ( null == this.constraint )
					this.constraint = new ValueConstraint();

				return this.constraint;
			}
		}

		/// <summary>
		/// Returns or sets the maximum length of the text in the cells; 0 means no limit.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridColumn_P_MaxLength" )]
		[LocalizedCategory( "LC_Behavior" )]
		public int MaxLength
		{
			get
			{
				return null != this.constraint && this.constraint.HasMaxLength ? this.constraint.MaxLength : 0;
			}
			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "MaxLength", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );

				if ( value != this.MaxLength )
				{
					this.Constraint.MaxLength = value > 0 ? value : -1;
					this.DirtyDefaultEditor();
					this.NotifyPropChange( PropertyIds.MaxLength );
				}
			}
		}

		/// <summary>Returns true if a maximum length is set.</summary>
		protected bool ShouldSerializeMaxLength() { return this.MaxLength > 0; }

		/// <summary>Clears the maximum length.</summary>
		public void ResetMaxLength() { this.MaxLength = 0; }

		/// <summary>
		/// Returns or sets the minimum length of the text in the cells; 0 means no minimum.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridColumn_P_MinLength" )]
		[LocalizedCategory( "LC_Behavior" )]
		public int MinLength
		{
			get
			{
				return null != this.constraint && this.constraint.HasMinLength ? this.constraint.MinLength : 0;
			}
			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "MinLength", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );

				if ( value != this.MinLength )
				{
					this.Constraint.MinLength = value > 0 ? value : -1;
					this.NotifyPropChange( PropertyIds.MinLength );
				}
			}
		}

		/// <summary>Returns true if a minimum length is set.</summary>
		protected bool ShouldSerializeMinLength() { return this.MinLength > 0; }

		/// <summary>Clears the minimum length.</summary>
		public void ResetMinLength() { this.MinLength = 0; }

		/// <summary>
		/// Returns or sets the smallest value allowed in the cells (inclusive).
		/// </summary>
		[LocalizedDescription( "LD_UltraGridColumn_P_MinValue" )]
		[LocalizedCategory( "LC_Behavior" )]
		[TypeConverter( typeof( System.ComponentModel.StringConverter ) )]
		public object MinValue
		{
			get { return null != this.constraint ? this.constraint.MinInclusive : null; }
			set
			{
				if ( !object.Equals( value, this.MinValue ) )
				{
					this.Constraint.MinInclusive = value;
					this.NotifyPropChange( PropertyIds.MinValue );
				}
			}
		}

		internal bool ShouldSerializeMinValue() { return null != this.constraint && this.constraint.HasMinInclusive; }

		/// <summary>Clears MinValue.</summary>
		public void ResetMinValue() { this.MinValue = null; }

		/// <summary>
		/// Returns or sets the largest value allowed in the cells (inclusive).
		/// </summary>
		[LocalizedDescription( "LD_UltraGridColumn_P_MaxValue" )]
		[LocalizedCategory( "LC_Behavior" )]
		[TypeConverter( typeof( System.ComponentModel.StringConverter ) )]
		public object MaxValue
		{
			get { return null != this.constraint ? this.constraint.MaxInclusive : null; }
			set
			{
				if ( !object.Equals( value, this.MaxValue ) )
				{
					this.Constraint.MaxInclusive = value;
					this.NotifyPropChange( PropertyIds.MaxValue );
				}
			}
		}

		internal bool ShouldSerializeMaxValue() { return null != this.constraint && this.constraint.HasMaxInclusive; }

		/// <summary>Clears MaxValue.</summary>
		public void ResetMaxValue() { this.MaxValue = null; }

		/// <summary>
		/// Returns or sets the value the cell values must be greater than.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridColumn_P_MinValueExclusive" )]
		[LocalizedCategory( "LC_Behavior" )]
		[TypeConverter( typeof( System.ComponentModel.StringConverter ) )]
		public object MinValueExclusive
		{
			get { return null != this.constraint ? this.constraint.MinExclusive : null; }
			set
			{
				if ( !object.Equals( value, this.MinValueExclusive ) )
				{
					this.Constraint.MinExclusive = value;
					this.NotifyPropChange( PropertyIds.MinValueExclusive );
				}
			}
		}

		internal bool ShouldSerializeMinValueExclusive() { return null != this.constraint && this.constraint.HasMinExclusive; }

		/// <summary>Clears MinValueExclusive.</summary>
		public void ResetMinValueExclusive() { this.MinValueExclusive = null; }

		/// <summary>
		/// Returns or sets the value the cell values must be less than.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridColumn_P_MaxValueExclusive" )]
		[LocalizedCategory( "LC_Behavior" )]
		[TypeConverter( typeof( System.ComponentModel.StringConverter ) )]
		public object MaxValueExclusive
		{
			get { return null != this.constraint ? this.constraint.MaxExclusive : null; }
			set
			{
				if ( !object.Equals( value, this.MaxValueExclusive ) )
				{
					this.Constraint.MaxExclusive = value;
					this.NotifyPropChange( PropertyIds.MaxValueExclusive );
				}
			}
		}

		internal bool ShouldSerializeMaxValueExclusive() { return null != this.constraint && this.constraint.HasMaxExclusive; }

		/// <summary>Clears MaxValueExclusive.</summary>
		public void ResetMaxValueExclusive() { this.MaxValueExclusive = null; }

		/// <summary>
		/// Returns or sets a regular expression the text of the cells must match.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridColumn_P_RegexPattern" )]
		[LocalizedCategory( "LC_Behavior" )]
		public string RegexPattern
		{
			get { return null != this.constraint ? this.constraint.RegexPattern : null; }
			set
			{
				if ( value != this.RegexPattern )
				{
					this.Constraint.RegexPattern = value;
					this.NotifyPropChange( PropertyIds.RegexPattern );
				}
			}
		}

		internal bool ShouldSerializeRegexPattern() { return null != this.constraint && this.constraint.HasRegexPattern; }

		/// <summary>Clears the RegexPattern.</summary>
		public void ResetRegexPattern() { this.RegexPattern = null; }

		/// <summary>
		/// The constraints that came from an XSD schema.
		/// </summary>
		internal XsdConstraintFlags XsdSuppliedConstraints
		{
			get { return this.xsdSuppliedConstraints; }
			set { this.xsdSuppliedConstraints = value; }
		}

		#endregion // Constraint

		#region DefaultCellValue

		/// <summary>
		/// Returns or sets the value new rows get in this column.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridColumn_P_DefaultCellValue" )]
		[LocalizedCategory( "LC_Data" )]
		[TypeConverter( typeof( System.ComponentModel.StringConverter ) )]
		public object DefaultCellValue
		{
			get
			{
				return this.defaultAddRowCellValue;
			}
			set
			{
				if ( !object.Equals( value, this.defaultAddRowCellValue ) )
				{
					this.defaultAddRowCellValue = value;
					this.NotifyPropChange( PropertyIds.DefaultCellValue );
				}
			}
		}

		/// <summary>Returns true if a default cell value is set.</summary>
		protected bool ShouldSerializeDefaultCellValue() { return null != this.defaultAddRowCellValue; }

		/// <summary>Clears the default cell value.</summary>
		public void ResetDefaultCellValue() { this.DefaultCellValue = null; }

		#endregion // DefaultCellValue

		#region AutoEdit

		/// <summary>
		/// Old switch for auto-completion of values from the value list; AutoCompleteMode replaces it.
		/// </summary>
		[Obsolete( "Use AutoCompleteMode instead." )]
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool AutoEdit
		{
			get { return this.autoEdit; }
			set
			{
				if ( value != this.autoEdit )
				{
					this.autoEdit = value;
					this.DirtyDefaultEditor();
					this.NotifyPropChange( PropertyIds.AutoEdit );
				}
			}
		}

		internal bool AutoEdit_Legacy
		{
			get { return this.autoEdit; }
		}

		#endregion // AutoEdit

		#region SortIndicator

		/// <summary>
		/// Returns or sets how the band is sorted by this column. Disabled keeps the user from sorting by it.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridColumn_P_SortIndicator" )]
		[LocalizedCategory( "LC_Behavior" )]
		public SortIndicator SortIndicator
		{
			get
			{
				return this.sortIndicator;
			}
			set
			{
				if ( value == this.sortIndicator )
					return;

				GridUtils.ValidateEnum( typeof( SortIndicator ), value );

				if ( null == this.band || null == this.band.Layout || null != this.cloneData )
				{
					this.InternalSetSortIndicator( value );
					return;
				}

				if ( SortIndicator.Disabled == value )
				{
					// Stop sorting by the column, then disable the sorting.
					//
					if ( SortIndicator.Ascending == this.sortIndicator || SortIndicator.Descending == this.sortIndicator )
						this.band.SetSortedColumn( this, SortIndicator.None, this.isGroupByColumn, false );

					this.InternalSetSortIndicator( SortIndicator.Disabled );
					return;
				}

				this.band.SetSortedColumn( this, value, this.isGroupByColumn, false );
			}
		}

		/// <summary>Returns true if the column is sorted or sorting is disabled.</summary>
		protected bool ShouldSerializeSortIndicator()
		{
			return SortIndicator.None != this.sortIndicator;
		}

		/// <summary>Stops sorting by the column.</summary>
		public void ResetSortIndicator()
		{
			this.SortIndicator = SortIndicator.None;
		}

		// Sets the sort indicator without sorting; the sorted columns collection calls this
		// once it has applied a sort.
		//
		internal void InternalSetSortIndicator( SortIndicator value )
		{
			if ( value == this.sortIndicator )
				return;

			this.sortIndicator = value;

			if ( null != this.header )
				this.header.InvalidateItem();

			this.NotifyPropChange( PropertyIds.SortIndicator );
		}

		/// <summary>
		/// The position of the column in the band's sorted columns, -1 if it is not sorted.
		/// </summary>
		internal int SortIndex
		{
			get
			{
				if ( null == this.band || !this.band.HasSortedColumns )
					return -1;

				return this.band.SortedColumns.IndexOf( this );
			}
		}

		#endregion // SortIndicator

		#region Comparers and evaluators

		/// <summary>
		/// Returns or sets a comparer used to sort the rows by this column. It is passed the cells to compare.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IComparer SortComparer
		{
			get { return this.comparer; }
			set
			{
				if ( value != this.comparer )
				{
					this.comparer = value;
					this.NotifyPropChange( PropertyIds.SortComparer );
				}
			}
		}

		/// <summary>
		/// Returns or sets a comparer used to sort the group-by rows of this column. It is passed the group-by rows.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IComparer GroupByComparer
		{
			get { return this.groupByComparer; }
			set
			{
				if ( value != this.groupByComparer )
				{
					this.groupByComparer = value;
					this.BumpGroupByHierarchyVersion();
					this.NotifyPropChange( PropertyIds.GroupByComparer );
				}
			}
		}

		/// <summary>
		/// Returns or sets a comparer used when filtering rows by this column. It is passed the cell and the filter value.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IComparer RowFilterComparer
		{
			get { return this.rowFilterComparer; }
			set
			{
				if ( value != this.rowFilterComparer )
				{
					this.rowFilterComparer = value;
					if ( null != this.Layout )
						this.Layout.BumpRowFiltersVersion();
					this.NotifyPropChange( PropertyIds.RowFilterComparer );
				}
			}
		}

		/// <summary>
		/// Returns or sets an object that decides the group-by values of rows and which rows belong to a group.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IGroupByEvaluator GroupByEvaluator
		{
			get { return this.groupByEvaluator; }
			set
			{
				if ( value != this.groupByEvaluator )
				{
					this.groupByEvaluator = value;
					this.BumpGroupByHierarchyVersion();
					this.NotifyPropChange( PropertyIds.GroupByEvaluator );
				}
			}
		}

		/// <summary>
		/// The group-by evaluator in effect: the one set, or the one the GroupByMode calls for
		/// (null when rows are grouped by value).
		/// </summary>
		internal IGroupByEvaluator GroupByEvaluatorResolved
		{
			get
			{
				if ( null != this.groupByEvaluator )
					return this.groupByEvaluator;

				GroupByMode mode = this.GroupByModeResolved;
				if ( null == this.cachedGroupByEvaluator || mode != this.cachedGroupByEvaluatorMode )
				{
					this.cachedGroupByEvaluator = GroupByEvaluatorFactory.CreateEvaluator( this );
					this.cachedGroupByEvaluatorMode = mode;
				}

				return this.cachedGroupByEvaluator;
			}
		}

		private IGroupByEvaluator cachedGroupByEvaluator;
		private GroupByMode cachedGroupByEvaluatorMode;

		/// <summary>
		/// The GroupByMode in effect. Value is used for everything else than the modes that fit the data type.
		/// </summary>
		internal GroupByMode GroupByModeResolved
		{
			get
			{
				return this.groupByMode;
			}
		}

		/// <summary>
		/// Returns or sets an object that decides whether the cells of two rows are merged.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IMergedCellEvaluator MergedCellEvaluator
		{
			get { return this.mergedCellEvaluator; }
			set
			{
				if ( value != this.mergedCellEvaluator )
				{
					this.mergedCellEvaluator = value;
					this.NotifyPropChange( PropertyIds.MergedCellEvaluator );
				}
			}
		}

		#endregion // Comparers and evaluators

		#region Appearances

		/// <summary>
		/// Returns or sets the CellButtonAppearance of the column.
		/// </summary>
		public AppearanceBase CellButtonAppearance
		{
			get
			{
				this.EnsureAppearanceHolder( ref this.cellButtonAppearanceHolder );
				return this.cellButtonAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.cellButtonAppearanceHolder || !this.cellButtonAppearanceHolder.HasAppearance || value != this.cellButtonAppearanceHolder.Appearance )
				{
					this.EnsureAppearanceHolder( ref this.cellButtonAppearanceHolder );
					this.cellButtonAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.CellButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the CellButtonAppearance object has been allocated.
		/// </summary>
		public bool HasCellButtonAppearance
		{
			get
			{
				return null != this.cellButtonAppearanceHolder && this.cellButtonAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the CellButtonAppearance needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeCellButtonAppearance()
		{
			return this.HasCellButtonAppearance && this.cellButtonAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the CellButtonAppearance.
		/// </summary>
		public void ResetCellButtonAppearance()
		{
			if ( this.HasCellButtonAppearance )
			{
				this.cellButtonAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.CellButtonAppearance );
			}
		}

		/// <summary>
		/// Returns or sets the MaskLiteralsAppearance of the column.
		/// </summary>
		public AppearanceBase MaskLiteralsAppearance
		{
			get
			{
				this.EnsureAppearanceHolder( ref this.maskLiteralsAppearanceHolder );
				return this.maskLiteralsAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.maskLiteralsAppearanceHolder || !this.maskLiteralsAppearanceHolder.HasAppearance || value != this.maskLiteralsAppearanceHolder.Appearance )
				{
					this.EnsureAppearanceHolder( ref this.maskLiteralsAppearanceHolder );
					this.maskLiteralsAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.MaskLiteralsAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the MaskLiteralsAppearance object has been allocated.
		/// </summary>
		public bool HasMaskLiteralsAppearance
		{
			get
			{
				return null != this.maskLiteralsAppearanceHolder && this.maskLiteralsAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the MaskLiteralsAppearance needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeMaskLiteralsAppearance()
		{
			return this.HasMaskLiteralsAppearance && this.maskLiteralsAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the MaskLiteralsAppearance.
		/// </summary>
		public void ResetMaskLiteralsAppearance()
		{
			if ( this.HasMaskLiteralsAppearance )
			{
				this.maskLiteralsAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.MaskLiteralsAppearance );
			}
		}

		/// <summary>
		/// Returns or sets the FormulaErrorAppearance of the column.
		/// </summary>
		public AppearanceBase FormulaErrorAppearance
		{
			get
			{
				this.EnsureAppearanceHolder( ref this.formulaErrorAppearanceHolder );
				return this.formulaErrorAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.formulaErrorAppearanceHolder || !this.formulaErrorAppearanceHolder.HasAppearance || value != this.formulaErrorAppearanceHolder.Appearance )
				{
					this.EnsureAppearanceHolder( ref this.formulaErrorAppearanceHolder );
					this.formulaErrorAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.FormulaErrorAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the FormulaErrorAppearance object has been allocated.
		/// </summary>
		public bool HasFormulaErrorAppearance
		{
			get
			{
				return null != this.formulaErrorAppearanceHolder && this.formulaErrorAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the FormulaErrorAppearance needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeFormulaErrorAppearance()
		{
			return this.HasFormulaErrorAppearance && this.formulaErrorAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the FormulaErrorAppearance.
		/// </summary>
		public void ResetFormulaErrorAppearance()
		{
			if ( this.HasFormulaErrorAppearance )
			{
				this.formulaErrorAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.FormulaErrorAppearance );
			}
		}

		/// <summary>
		/// Returns or sets the MergedCellAppearance of the column.
		/// </summary>
		public AppearanceBase MergedCellAppearance
		{
			get
			{
				this.EnsureAppearanceHolder( ref this.mergedCellAppearanceHolder );
				return this.mergedCellAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.mergedCellAppearanceHolder || !this.mergedCellAppearanceHolder.HasAppearance || value != this.mergedCellAppearanceHolder.Appearance )
				{
					this.EnsureAppearanceHolder( ref this.mergedCellAppearanceHolder );
					this.mergedCellAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.MergedCellAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the MergedCellAppearance object has been allocated.
		/// </summary>
		public bool HasMergedCellAppearance
		{
			get
			{
				return null != this.mergedCellAppearanceHolder && this.mergedCellAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the MergedCellAppearance needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeMergedCellAppearance()
		{
			return this.HasMergedCellAppearance && this.mergedCellAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the MergedCellAppearance.
		/// </summary>
		public void ResetMergedCellAppearance()
		{
			if ( this.HasMergedCellAppearance )
			{
				this.mergedCellAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.MergedCellAppearance );
			}
		}

		/// <summary>
		/// Returns or sets the FilterCellAppearance of the column.
		/// </summary>
		public AppearanceBase FilterCellAppearance
		{
			get
			{
				this.EnsureAppearanceHolder( ref this.filterCellAppearanceHolder );
				return this.filterCellAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.filterCellAppearanceHolder || !this.filterCellAppearanceHolder.HasAppearance || value != this.filterCellAppearanceHolder.Appearance )
				{
					this.EnsureAppearanceHolder( ref this.filterCellAppearanceHolder );
					this.filterCellAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.FilterCellAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the FilterCellAppearance object has been allocated.
		/// </summary>
		public bool HasFilterCellAppearance
		{
			get
			{
				return null != this.filterCellAppearanceHolder && this.filterCellAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the FilterCellAppearance needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeFilterCellAppearance()
		{
			return this.HasFilterCellAppearance && this.filterCellAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the FilterCellAppearance.
		/// </summary>
		public void ResetFilterCellAppearance()
		{
			if ( this.HasFilterCellAppearance )
			{
				this.filterCellAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.FilterCellAppearance );
			}
		}

		/// <summary>
		/// Returns or sets the FilterOperatorAppearance of the column.
		/// </summary>
		public AppearanceBase FilterOperatorAppearance
		{
			get
			{
				this.EnsureAppearanceHolder( ref this.filterOperatorAppearanceHolder );
				return this.filterOperatorAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.filterOperatorAppearanceHolder || !this.filterOperatorAppearanceHolder.HasAppearance || value != this.filterOperatorAppearanceHolder.Appearance )
				{
					this.EnsureAppearanceHolder( ref this.filterOperatorAppearanceHolder );
					this.filterOperatorAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.FilterOperatorAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the FilterOperatorAppearance object has been allocated.
		/// </summary>
		public bool HasFilterOperatorAppearance
		{
			get
			{
				return null != this.filterOperatorAppearanceHolder && this.filterOperatorAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the FilterOperatorAppearance needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeFilterOperatorAppearance()
		{
			return this.HasFilterOperatorAppearance && this.filterOperatorAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the FilterOperatorAppearance.
		/// </summary>
		public void ResetFilterOperatorAppearance()
		{
			if ( this.HasFilterOperatorAppearance )
			{
				this.filterOperatorAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.FilterOperatorAppearance );
			}
		}

		/// <summary>
		/// Returns true if the CellAppearance object has been allocated.
		/// </summary>
		public bool HasCellAppearance
		{
			get
			{
				return null != this.cellAppearanceHolder && this.cellAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the CellAppearance needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeCellAppearance()
		{
			return this.HasCellAppearance && this.cellAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the CellAppearance.
		/// </summary>
		public void ResetCellAppearance()
		{
			if ( this.HasCellAppearance )
			{
				this.cellAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.CellAppearance );
			}
		}

		// Allocates the holder of an appearance, hooked up to the column and the layout's appearances.
		//
		private void EnsureAppearanceHolder( ref AppearanceHolder holder )
		{
			if ( null == holder )
			{
				holder = new AppearanceHolder();
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			UltraGridLayout layout = this.Layout;
			if ( null != layout )
				holder.Collection = layout.Appearances;
		}

		#endregion // Appearances

		#region Editors

		/// <summary>
		/// Returns or sets the editor the cells of the column use. When not set, the editor of the
		/// EditorComponent is used, or else a default editor that suits the data type and style.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public EmbeddableEditorBase Editor
		{
			get
			{
				return this.GetEditor( null );
			}
			set
			{
				if ( value != this.embeddableEditor )
				{
					this.embeddableEditor = value;
					this.DirtyDefaultEditor();
					this.NotifyPropChange( PropertyIds.Editor );
				}
			}
		}

		/// <summary>
		/// The editor used for the cell of the row in this column: the cell's own editor, the column's
		/// editor, the editor of the EditorComponent or the default editor, in that order. The filter
		/// row uses the filter operand editor.
		/// </summary>
		internal EmbeddableEditorBase GetEditor( UltraGridRow row )
		{
			if ( null != row )
			{
				if ( row.IsFilterRow )
					return this.FilterOperandEditor;

				UltraGridCell cell = row.GetCellIfAllocated( this );
				if ( null != cell && null != cell.Editor )
					return cell.Editor;
			}

			if ( null != this.embeddableEditor )
				return this.embeddableEditor;

			IProvidesEmbeddableEditor provider = this.EditorComponentResolved as IProvidesEmbeddableEditor;
			if ( null != provider && null != provider.Editor )
				return provider.Editor;

			EmbeddableEditorBase editor = this.GetDefaultEditor( row );
			this.lastEmbeddableEditor = editor;
			this.defaultEditorDirtyFlag = false;
			return editor;
		}

		/// <summary>
		/// True if the editor can show or edit values of the column's data type.
		/// </summary>
		internal bool IsEditorAppropriate( EmbeddableEditorBase editor )
		{
			if ( null == editor )
				return false;

			Type type = this.DataType;
			return editor.CanEditType( type ) || editor.CanRenderType( type );
		}

		/// <summary>
		/// Returns or sets a control that provides the editor of the column; it must implement IProvidesEmbeddableEditor.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridColumn_P_EditorControl" )]
		[LocalizedCategory( "LC_Behavior" )]
		public Control EditorControl
		{
			get
			{
				// A control that was serialized by name is looked up once the grid is sited on its form.
				//
				if ( null == this.editorControl && null != this.editorControlName && !this.IsInDesigner )
				{
					Control root = GridUtils.GetRootControlForSearching( this.GetGrid() );
					Control found = null != root ? FindControlByName( root.Controls, this.editorControlName ) : null;
					if ( found is IProvidesEmbeddableEditor )
					{
						this.InternalSetEditorControl( found );
						this.editorControlName = null;
					}
				}

				return this.editorControl;
			}
			set
			{
				if ( value != this.editorControl )
				{
					if ( null != value && !( value is IProvidesEmbeddableEditor ) )
						throw new ArgumentException( SR.GetString( "LE_ArgumentException_316" ), SR.GetString( "LE_ArgumentException_317" ) );

					this.editorControlName = null;
					this.InternalSetEditorControl( value );
					this.NotifyPropChange( PropertyIds.EditorControl );
				}
			}
		}

		private static Control FindControlByName( Control.ControlCollection controls, string name )
		{
			foreach ( Control control in controls )
			{
				if ( control.Name == name )
					return control;

				Control found = FindControlByName( control.Controls, name );
				if ( null != found )
					return found;
			}

			return null;
		}

		/// <summary>Returns true if an editor control is set.</summary>
		protected bool ShouldSerializeEditorControl()
		{
			return null != this.editorControl || null != this.editorControlName;
		}

		/// <summary>Clears the editor control.</summary>
		public void ResetEditorControl()
		{
			this.EditorControl = null;
		}

		private void InternalSetEditorControl( Control control )
		{
			if ( null != this.editorControl )
				this.editorControl.Disposed -= new EventHandler( this.OnEditorControlDisposed );

			this.editorControl = control;

			if ( null != this.editorControl )
				this.editorControl.Disposed += new EventHandler( this.OnEditorControlDisposed );

			this.DirtyDefaultEditor();
		}

		private void OnEditorControlDisposed( object sender, EventArgs e )
		{
			if ( sender == this.editorControl )
				this.InternalSetEditorControl( null );
		}

		/// <summary>
		/// The editor of the filter row's operand cells of this column.
		/// </summary>
		internal EmbeddableEditorBase FilterOperandEditor
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				return null != layout ? layout.GetFilterOperandEditor( this ) : null;
			}
		}

		/// <summary>
		/// The editor of the filter row's operator cells of this column.
		/// </summary>
		internal EmbeddableEditorBase FilterOperatorEditor
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				return null != layout ? layout.GetFilterOperatorEditor( this ) : null;
			}
		}

		internal FilterOperandEmbeddableEditorOwnerInfo FilterOperandEditorOwnerInfo
		{
			get
			{
				if ( null == this.filterOperandEditorOwnerInfo )
					this.filterOperandEditorOwnerInfo = new FilterOperandEmbeddableEditorOwnerInfo( this );

				return this.filterOperandEditorOwnerInfo;
			}
		}

		internal FilterOperatorEmbeddableEditorOwnerInfo FilterOperatorEditorOwnerInfo
		{
			get
			{
				if ( null == this.filterOperatorEditorOwnerInfo )
					this.filterOperatorEditorOwnerInfo = new FilterOperatorEmbeddableEditorOwnerInfo( this );

				return this.filterOperatorEditorOwnerInfo;
			}
		}

		/// <summary>
		/// Returns or sets a spell checker the editors of the column check the text with.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Infragistics.Win.UltraWinSpellChecker.IUltraSpellChecker SpellChecker
		{
			get { return this.spellChecker; }
			set
			{
				if ( value != this.spellChecker )
				{
					this.spellChecker = value;
					this.NotifyPropChange( PropertyIds.SpellChecker );
				}
			}
		}

		/// <summary>
		/// Bumped whenever something changes the child elements of the cells of the column.
		/// </summary>
		internal int CellChildElementsCacheVersion
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				return this.cellChildElementsCacheVersion + ( null != layout ? layout.CellChildElementsCacheVersion : 0 );
			}
		}

		internal void BumpCellChildElementsCacheVersion()
		{
			this.cellChildElementsCacheVersion++;
		}

		#endregion // Editors

		#region ValueList

		/// <summary>
		/// Returns or sets the value list (ValueList, UltraDropDown or UltraCombo) the cells of the column pick their values from.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridColumn_P_ValueList" )]
		[LocalizedCategory( "LC_Data" )]
		public IValueList ValueList
		{
			get
			{
				if ( null == this.valueList )
				{
					UltraGridLayout layout = this.Layout;

					// Resolve a value list that was serialized by id or by the name of a drop down.
					//
					if ( 0 != this.valueListId && null != layout )
					{
						foreach ( ValueList vl in layout.ValueLists )
						{
							if ( vl.InternalID == this.valueListId )
							{
								this.InternalSetValueList( vl );
								this.valueListId = 0;
								break;
							}
						}
					}
					else if ( null != this.valueListControlName && null != layout && null != layout.Grid && !this.IsInDesigner )
					{
						UltraDropDown dropDown = this.FindDropDownFromName( this.valueListControlName );
						if ( null != dropDown )
						{
							this.InternalSetValueList( dropDown );
							this.valueListControlName = null;
						}
					}
				}

				return this.valueList;
			}
			set
			{
				if ( value != this.valueList )
				{
					if ( null != value && value == this.GetGrid() )
						throw new ArgumentException( SR.GetString( "LER_ArgumentException_ValueListIsOwnGrid" ), "ValueList" );

					this.valueListId = 0;
					this.valueListControlName = null;
					this.InternalSetValueList( value );
					this.NotifyPropChange( PropertyIds.ValueList );
				}
			}
		}

		private void InternalSetValueList( IValueList list )
		{
			ValueList oldList = this.valueList as ValueList;
			if ( null != oldList )
				oldList.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.valueList = list;

			ValueList newList = list as ValueList;
			if ( null != newList )
				newList.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.DirtyDefaultEditor();
		}

		internal bool HasValueList
		{
			get
			{
				return null != this.valueList || 0 != this.valueListId || null != this.valueListControlName;
			}
		}

		/// <summary>Returns true if a value list is set.</summary>
		protected bool ShouldSerializeValueList()
		{
			return this.HasValueList;
		}

		/// <summary>Clears the value list.</summary>
		public void ResetValueList()
		{
			this.ValueList = null;
		}

		/// <summary>
		/// The value list of the cell of the row in this column: the cell's own value list or the column's.
		/// </summary>
		internal IValueList GetValueList( UltraGridRow row )
		{
			if ( null != row && !row.IsFilterRow )
			{
				UltraGridCell cell = row.GetCellIfAllocated( this );
				if ( null != cell && null != cell.ValueList )
					return cell.ValueList;
			}

			return this.ValueList;
		}

		#endregion // ValueList

		#region IValueListsCollectionProvider

		ValueListsCollection IValueListsCollectionProvider.ValueLists
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				return null != layout ? layout.ValueLists : null;
			}
		}

		Control IValueListsCollectionProvider.Control
		{
			get
			{
				return this.GetGrid();
			}
		}

		#endregion // IValueListsCollectionProvider

		#region IEditType

		Type IEditType.EditType
		{
			get
			{
				return this.DataType;
			}
		}

		#endregion // IEditType

		#region Formula

		/// <summary>
		/// Returns or sets the formula the grid's calc manager computes the cells of the column with.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridColumn_P_Formula" )]
		[LocalizedCategory( "LC_Data" )]
		public string Formula
		{
			get
			{
				return null != this.formulaHolder ? this.formulaHolder.Formula : this.serializedFormula;
			}
			set
			{
				if ( value != this.Formula )
				{
					this.FormulaHolder.Formula = value;
					this.DirtyDefaultEditor();
					this.NotifyPropChange( PropertyIds.Formula );
				}
			}
		}

		/// <summary>Returns true if a formula is set.</summary>
		protected bool ShouldSerializeFormula()
		{
			string formula = this.Formula;
			return null != formula && formula.Length > 0;
		}

		/// <summary>Clears the formula.</summary>
		public void ResetFormula()
		{
			this.Formula = null;
		}

		/// <summary>
		/// Returns or sets the value a cell shows when its formula cannot be calculated.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridColumn_P_FormulaErrorValue" )]
		[LocalizedCategory( "LC_Data" )]
		[TypeConverter( typeof( System.ComponentModel.StringConverter ) )]
		public object FormulaErrorValue
		{
			get { return this.formulaErrorValue; }
			set
			{
				if ( !object.Equals( value, this.formulaErrorValue ) )
				{
					this.formulaErrorValue = value;
					this.NotifyPropChange( PropertyIds.FormulaErrorValue );
				}
			}
		}

		/// <summary>Returns true if a formula error value is set.</summary>
		protected bool ShouldSerializeFormulaErrorValue() { return null != this.formulaErrorValue; }

		/// <summary>Clears the formula error value.</summary>
		public void ResetFormulaErrorValue() { this.FormulaErrorValue = null; }

		internal bool HasFormulaHolder
		{
			get { return null != this.formulaHolder; }
		}

		internal FormulaHolder FormulaHolder
		{
			get
			{
				if ( null == this.formulaHolder )
				{
					this.formulaHolder = new FormulaHolder( this );

					if ( null != this.serializedFormula )
					{
						this.formulaHolder.Formula = this.serializedFormula;
						this.serializedFormula = null;
					}
				}

				return this.formulaHolder;
			}
		}

		/// <summary>
		/// True if the column has a formula the calc manager calculates.
		/// </summary>
		internal bool HasActiveFormula
		{
			get
			{
				return null != this.formulaHolder && this.formulaHolder.HasActiveFormula;
			}
		}

		/// <summary>
		/// The calc reference of the column.
		/// </summary>
		internal ColumnReference CalcReference
		{
			get
			{
				return (ColumnReference)this.FormulaHolder.CalcReference;
			}
		}

		IUltraCalcReference IFormulaProvider.Reference
		{
			get { return this.CalcReference; }
		}

		IUltraCalcParticipant IFormulaProvider.Participant
		{
			get
			{
				UltraGridBase grid = this.GetGrid();
				return grid as IUltraCalcParticipant;
			}
		}

		IUltraCalcManager IFormulaProvider.CalcManager
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				return null != layout ? layout.CalcManager : null;
			}
		}

		#endregion // Formula

		#region Resolved settings

		/// <summary>
		/// What a click on a cell of the column does: the column's setting, else the band's.
		/// </summary>
		internal CellClickAction CellClickActionResolved
		{
			get
			{
				if ( CellClickAction.Default != this.cellClickAction )
					return this.cellClickAction;

				return null != this.band ? this.band.CellClickActionResolved : CellClickAction.Edit;
			}
		}

		internal AutoCompleteMode AutoCompleteModeResolved
		{
			get
			{
				if ( AutoCompleteMode.Default != this.autoCompleteMode )
					return this.autoCompleteMode;

				// The old AutoEdit switch (on by default) appends the matching value list text.
				//
				return this.autoEdit ? AutoCompleteMode.Append : AutoCompleteMode.None;
			}
		}

		internal AutoSuggestFilterMode AutoSuggestFilterModeResolved
		{
			get
			{
				return AutoSuggestFilterMode.Default != this.autoCompleteFilterMode
					? this.autoCompleteFilterMode
					: AutoSuggestFilterMode.StartsWith;
			}
		}

		internal ColumnAutoSizeMode AutoSizeModeResolved
		{
			get
			{
				if ( ColumnAutoSizeMode.Default != this.autoSizeMode )
					return this.autoSizeMode;

				return null != this.band ? this.band.ColumnAutoSizeModeResolved : ColumnAutoSizeMode.VisibleRows;
			}
		}

		internal string ColumnChooserCaptionResolved
		{
			get
			{
				if ( null != this.columnChooserCaption && this.columnChooserCaption.Length > 0 )
					return this.columnChooserCaption;

				return this.Header.Caption;
			}
		}

		internal ExcludeFromColumnChooser ExcludeFromColumnChooserResolved
		{
			get
			{
				if ( ExcludeFromColumnChooser.Default != this.excludeFromColumnChooser )
					return this.excludeFromColumnChooser;

				// Chaptered columns stand for child bands and are not offered in the column chooser.
				//
				return this.IsChaptered ? ExcludeFromColumnChooser.True : ExcludeFromColumnChooser.False;
			}
		}

		internal bool FilterClearButtonVisibleResolved
		{
			get
			{
				return DefaultableBoolean.False != this.filterClearButtonVisible;
			}
		}

		internal FilterComparisonStyle FilterComparisonStyleResolved
		{
			get
			{
				if ( FilterComparisonStyle.Default != this.filterComparisonStyle )
					return this.filterComparisonStyle;

				// With a value list the user sees display texts, so filter values are compared to those too.
				//
				return null != this.ValueList ? FilterComparisonStyle.ValueOrDisplayText : FilterComparisonStyle.ValueOnly;
			}
		}

		internal FilterComparisonType FilterComparisonTypeResolved
		{
			get
			{
				return FilterComparisonType.Default != this.filterComparisonType
					? this.filterComparisonType
					: FilterComparisonType.CaseInsensitive;
			}
		}

		internal FilterEvaluationTrigger FilterEvaluationTriggerResolved
		{
			get
			{
				return FilterEvaluationTrigger.Default != this.filterEvaluationTrigger
					? this.filterEvaluationTrigger
					: FilterEvaluationTrigger.OnCellValueChange;
			}
		}

		internal FilterOperandStyle FilterOperandStyleResolved
		{
			get
			{
				if ( FilterOperandStyle.Default != this.filterOperandStyle )
					return this.filterOperandStyle;

				// Check box columns filter with their own editor; the rest pick from a combo of cell values.
				//
				switch ( this.GetStyleResolved( null ) )
				{
					case ColumnStyle.CheckBox:
					case ColumnStyle.TriStateCheckBox:
						return FilterOperandStyle.UseColumnEditor;
				}

				if ( typeof( bool ) == Infragistics.Win.Utilities.GetUnderlyingType( this.DataType ) )
					return FilterOperandStyle.UseColumnEditor;

				return FilterOperandStyle.Combo;
			}
		}

		internal FilterOperatorDefaultValue FilterOperatorDefaultValueResolved
		{
			get
			{
				if ( FilterOperatorDefaultValue.Default != this.filterOperatorDefaultValue )
					return this.filterOperatorDefaultValue;

				return typeof( string ) == this.DataType ? FilterOperatorDefaultValue.StartsWith : FilterOperatorDefaultValue.Equals;
			}
		}

		internal FilterOperatorDropDownItems FilterOperatorDropDownItemsResolved
		{
			get
			{
				return FilterOperatorDropDownItems.Default != this.filterOperatorDropDownItems
					? this.filterOperatorDropDownItems
					: FilterOperatorDropDownItems.All;
			}
		}

		internal FilterOperatorLocation FilterOperatorLocationResolved
		{
			get
			{
				return FilterOperatorLocation.Default != this.filterOperatorLocation
					? this.filterOperatorLocation
					: FilterOperatorLocation.WithOperand;
			}
		}

		internal bool IgnoreMultiCellOperationResolved
		{
			get
			{
				return DefaultableBoolean.True == this.ignoreMultiCellOperation;
			}
		}

		internal MergedCellContentArea MergedCellContentAreaResolved
		{
			get
			{
				return MergedCellContentArea.Default != this.mergedCellContentArea
					? this.mergedCellContentArea
					: MergedCellContentArea.VirtualRect;
			}
		}

		/// <summary>
		/// True if cells of the column with equal values in adjacent rows are merged.
		/// </summary>
		internal bool MergedCellEnabledResolved
		{
			get
			{
				if ( null == this.band || this.band.CardView || this.IsChaptered )
					return false;

				switch ( this.mergedCellStyle )
				{
					case MergedCellStyle.Always:
						return true;
					case MergedCellStyle.OnlyWhenSorted:
						return SortIndicator.Ascending == this.sortIndicator || SortIndicator.Descending == this.sortIndicator;
					default:
						return false;
				}
			}
		}

		internal string NullTextResolved
		{
			get
			{
				return null != this.nullText ? this.nullText : string.Empty;
			}
		}

		/// <summary>
		/// True if the column takes part when columns are resized proportionally. With auto fit, a band
		/// in which no column asks for it resizes all its columns proportionally.
		/// </summary>
		internal bool ProportionalResizeResolved
		{
			get
			{
				if ( null != this.header && DefaultableBoolean.Default != this.header.proportionalResizeOverride )
					return DefaultableBoolean.True == this.header.proportionalResizeOverride;

				if ( this.proportionalResize )
					return true;

				UltraGridLayout layout = this.Layout;
				if ( null != layout && layout.AutoFitAllColumns && null != this.band )
				{
					foreach ( UltraGridColumn col in this.band.Columns )
					{
						if ( !col.HiddenResolved && col.ProportionalResize )
							return false;
					}

					return true;
				}

				return false;
			}
		}

		internal bool ShowCalculatingTextResolved
		{
			get
			{
				return DefaultableBoolean.False != this.showCalculatingText;
			}
		}

		internal ShowInkButton ShowInkButtonResolved
		{
			get
			{
				return ShowInkButton.Default != this.showInkButton ? this.showInkButton : ShowInkButton.WhenInkAvailable;
			}
		}

		internal SortComparisonType SortComparisonTypeResolved
		{
			get
			{
				return SortComparisonType.Default != this.sortComparisonType
					? this.sortComparisonType
					: SortComparisonType.CaseInsensitive;
			}
		}

		/// <summary>
		/// True if the cells of the column show the errors their IDataErrorInfo data reports.
		/// </summary>
		internal bool SupportsDataErrorInfoResolved
		{
			get
			{
				if ( DefaultableBoolean.Default != this.supportDataErrorInfo )
					return DefaultableBoolean.True == this.supportDataErrorInfo;

				Infragistics.Win.UltraWinGrid.SupportDataErrorInfo setting = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.Default;
				if ( null != this.band && this.band.HasOverride )
					setting = this.band.Override.SupportDataErrorInfo;

				UltraGridLayout layout = this.Layout;
				if ( Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.Default == setting && null != layout && layout.HasOverride )
					setting = layout.Override.SupportDataErrorInfo;

				return Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.CellsOnly == setting
					|| Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells == setting;
			}
		}

		internal CellDisplayStyle GetCellDisplayStyleResolved( UltraGridRow row )
		{
			if ( null != row && !row.IsFilterRow )
			{
				UltraGridCell cell = row.GetCellIfAllocated( this );
				if ( null != cell && null != cell.Editor )
					return CellDisplayStyle.FullEditorDisplay;
			}

			return CellDisplayStyle.Default != this.cellDisplayStyle
				? this.cellDisplayStyle
				: CellDisplayStyle.FullEditorDisplay;
		}

		internal CellDisplayStyle GetCellDisplayStyleResolved( UltraGridCell cell )
		{
			return this.GetCellDisplayStyleResolved( null != cell ? cell.Row : null );
		}

		/// <summary>
		/// True if the cells of the column accept null (or DBNull) values.
		/// </summary>
		internal bool IsNullable
		{
			get
			{
				if ( Nullable.Disallow == this.nullable )
					return false;

				DataColumn dataColumn = this.GetDataColumn();
				if ( null != dataColumn )
					return dataColumn.AllowDBNull;

				Type type = this.DataType;
				return !type.IsValueType || Infragistics.Win.Utilities.IsNullableType( type ) || null == this.propertyDescriptor;
			}
		}

		#endregion // Resolved settings

		#region Sizes

		// The smallest width a cell of a plain column may get.
		//
		private const int MinColWidthSetting = 4;

		/// <summary>
		/// Extra width the last column gets when the layout's auto fit style extends the last column.
		/// </summary>
		internal int AutoFitExtendLastColumn_WidthDelta
		{
			get { return this.autoFitExtendLastColumn_WidthDelta; }
			set { this.autoFitExtendLastColumn_WidthDelta = value; }
		}

		private int autoFitExtendLastColumn_WidthDelta;

		/// <summary>
		/// The size of the cells of the column.
		/// </summary>
		internal Size CellSizeResolved
		{
			get
			{
				Size size = new Size( this.Width, this.CellSizeDefault.Height );

				if ( null != this.band && this.band.UseRowLayoutResolved && this.HasRowLayoutColumnInfo )
				{
					Size pref = this.rowLayoutColumnInfo.PreferredCellSize;
					if ( pref.Width > 0 )
						size.Width = pref.Width;
					if ( pref.Height > 0 )
						size.Height = pref.Height;
				}

				return size;
			}
		}

		/// <summary>
		/// The preferred size of the cell in a row layout.
		/// </summary>
		internal Size PreferredSize
		{
			get
			{
				return this.CellSizeResolved;
			}
		}

		/// <summary>
		/// The minimum size of the cell in a row layout.
		/// </summary>
		internal Size MinimumSize
		{
			get
			{
				Size size = new Size( this.MinWidthActual, 0 );

				if ( this.HasRowLayoutColumnInfo )
				{
					Size min = this.rowLayoutColumnInfo.MinimumCellSize;
					if ( min.Width > 0 )
						size.Width = Math.Max( size.Width, min.Width );
					if ( min.Height > 0 )
						size.Height = min.Height;
				}

				return size;
			}
		}

		/// <summary>
		/// The maximum size of the cell in a row layout; 0 means no limit.
		/// </summary>
		internal Size MaximumSize
		{
			get
			{
				return new Size( Math.Max( 0, this.maxWidth ), 0 );
			}
		}

		/// <summary>
		/// Drops the cached sizes that depend on the fonts of the column; with notifyLayout the layout
		/// re-measures the header heights as well.
		/// </summary>
		internal void ClearFontCache()
		{
			this.ClearFontCache( true );
		}

		internal void ClearFontCache( bool notifyLayout )
		{
			this.cachedCardLabelSize = Size.Empty;
			this.cachedCellSizeDefault = Size.Empty;
			this.verifiedColumnHeaderHeightVersionNumber = -1;

			if ( notifyLayout )
			{
				UltraGridLayout layout = this.Layout;
				if ( null != layout )
					layout.BumpColumnHeaderHeightVersionNumber();
			}
		}

		/// <summary>
		/// False for columns bound to a property whose type cannot hold an image, so the cells need
		/// not check their values for images.
		/// </summary>
		internal bool ShouldCheckForImageCellValue
		{
			get
			{
				return this.shouldCheckForImageCellValue;
			}
		}

		/// <summary>
		/// False when the column is hidden in the layout.
		/// </summary>
		internal bool IsVisibleInLayout
		{
			get
			{
				return !this.HiddenResolved;
			}
		}

		#endregion // Sizes

		#region Group membership

		/// <summary>
		/// The internal id of the group the column belongs to (0 if none).
		/// </summary>
		internal int GroupId
		{
			get
			{
				return null != this.group ? this.group.InternalID : this.groupId;
			}
		}

		/// <summary>
		/// The position of the column among the columns of its group.
		/// </summary>
		internal int IndexInGroup
		{
			get
			{
				if ( null != this.group && null != this.group.Columns )
				{
					int i = this.group.Columns.IndexOf( this );
					if ( i >= 0 )
						return i;
				}

				return this.indexInGroup;
			}
		}

		#endregion // Group membership

		#region Level

		/// <summary>Returns true if the level is set.</summary>
		protected bool ShouldSerializeLevel()
		{
			return 0 != this.level;
		}

		#endregion // Level

		#region Cloning

		internal ColumnCloneData CloneData
		{
			get
			{
				return this.cloneData;
			}
		}

		/// <summary>
		/// For a clone made during a drag, swap or size, the column it was cloned from.
		/// </summary>
		internal UltraGridColumn ClonedFromColumn
		{
			get
			{
				return null != this.cloneData ? this.cloneData.clonedFromCol : null;
			}
		}

		#endregion // Cloning

		#region RowLayoutColumnInfo

		/// <summary>
		/// Returns the object that holds where and how the column is placed when the band uses a row layout.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridColumn_P_RowLayoutColumnInfo" )]
		[LocalizedCategory( "LC_Display" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public RowLayoutColumnInfo RowLayoutColumnInfo
		{
			get
			{
				if ( null == this.rowLayoutColumnInfo )
				{
					this.rowLayoutColumnInfo = new ColumnLayoutInfo( this );
					this.rowLayoutColumnInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.rowLayoutColumnInfo;
			}
		}

		internal bool HasRowLayoutColumnInfo
		{
			get
			{
				return null != this.rowLayoutColumnInfo;
			}
		}

		/// <summary>Returns true if the row layout settings of the column need to be persisted.</summary>
		protected bool ShouldSerializeRowLayoutColumnInfo()
		{
			return null != this.rowLayoutColumnInfo && this.rowLayoutColumnInfo.ShouldSerialize();
		}

		/// <summary>Resets the row layout settings of the column.</summary>
		public void ResetRowLayoutColumnInfo()
		{
			if ( null != this.rowLayoutColumnInfo )
				this.rowLayoutColumnInfo.Reset();
		}

		#endregion // RowLayoutColumnInfo

		#region IGridBagConstraint, ILayoutItem

		AnchorType IGridBagConstraint.Anchor
		{
			get { return AnchorType.Center; }
		}

		FillType IGridBagConstraint.Fill
		{
			get { return FillType.Both; }
		}

		Insets IGridBagConstraint.Insets
		{
			get { return this.RowLayoutColumnInfo.CellInsets; }
		}

		int IGridBagConstraint.OriginX
		{
			get { return this.RowLayoutColumnInfo.OriginXResolved; }
		}

		int IGridBagConstraint.OriginY
		{
			get { return this.RowLayoutColumnInfo.OriginYResolved; }
		}

		int IGridBagConstraint.SpanX
		{
			get { return this.RowLayoutColumnInfo.SpanXResolved; }
		}

		int IGridBagConstraint.SpanY
		{
			get { return this.RowLayoutColumnInfo.SpanYResolved; }
		}

		float IGridBagConstraint.WeightX
		{
			get { return this.RowLayoutColumnInfo.WeightX; }
		}

		float IGridBagConstraint.WeightY
		{
			get { return this.RowLayoutColumnInfo.WeightY; }
		}

		bool ILayoutItem.IsVisible
		{
			get { return !this.HiddenResolved; }
		}

		Size ILayoutItem.MinimumSize
		{
			get { return this.MinimumSize; }
		}

		Size ILayoutItem.PreferredSize
		{
			get { return this.PreferredSize; }
		}

		#endregion // IGridBagConstraint, ILayoutItem

		#region Data

		/// <summary>
		/// The DataColumn the column is bound to when the band is bound to a DataTable or DataView.
		/// </summary>
		internal DataColumn GetDataColumn()
		{
			if ( null == this.propertyDescriptor || null == this.band )
				return null;

			if ( this.cachedDataColumn_lastPropDesc == this.propertyDescriptor )
				return this.cachedDataColumn;

			DataColumn dataColumn = null;
			object list = this.band.List;
			DataView view = list as DataView;
			DataTable table = null != view ? view.Table : list as DataTable;
			if ( null == table && list is IListSource )
			{
				IList inner = ( (IListSource)list ).GetList();
				DataView innerView = inner as DataView;
				table = null != innerView ? innerView.Table : null;
			}

			if ( null != table && table.Columns.Contains( this.propertyDescriptor.Name ) )
				dataColumn = table.Columns[ this.propertyDescriptor.Name ];

			this.cachedDataColumn = dataColumn;
			this.cachedDataColumn_lastPropDesc = this.propertyDescriptor;
			return dataColumn;
		}

		/// <summary>
		/// Converts the value to the data type of the column; returns null if it cannot be converted.
		/// </summary>
		internal object ConvertValueToDataType( object value )
		{
			object converted;
			this.ConvertValueToDataType( value, out converted );
			return converted;
		}

		/// <summary>
		/// Converts the value to the data type of the column. Null and DBNull become the null value the
		/// column stores (see Nullable). Returns false if the value cannot be converted.
		/// </summary>
		internal bool ConvertValueToDataType( object value, out object convertedValue )
		{
			Type type = this.DataType;

			if ( null == value || value is DBNull )
			{
				string nullText;
				bool useNull = false;
				convertedValue = this.GetNullValue( out nullText, ref useNull, this.nullable );
				return true;
			}

			if ( typeof( object ) == type || type.IsInstanceOfType( value ) )
			{
				convertedValue = value;
				return true;
			}

			// Check states convert to booleans (indeterminate is the null value).
			//
			if ( value is CheckState )
				return this.ConvertCheckState( (CheckState)value, out convertedValue );

			Type underlying = Infragistics.Win.Utilities.GetUnderlyingType( type );
			if ( underlying.IsEnum )
			{
				try
				{
					convertedValue = value is string
						? Enum.Parse( underlying, (string)value, true )
						: Enum.ToObject( underlying, value );
					return true;
				}
				catch ( Exception )
				{
					convertedValue = null;
					return false;
				}
			}

			try
			{
				convertedValue = ValueConstraint.ValueToDataValue( value, underlying, this.FormatInfo, this.format );
			}
			catch ( Exception )
			{
				convertedValue = null;
			}

			return null != convertedValue;
		}

		/// <summary>
		/// Converts a check state to the data type of the column.
		/// </summary>
		internal object ConvertValueToDataType( CheckState checkState )
		{
			object converted;
			this.ConvertCheckState( checkState, out converted );
			return converted;
		}

		private bool ConvertCheckState( CheckState checkState, out object convertedValue )
		{
			Type type = Infragistics.Win.Utilities.GetUnderlyingType( this.DataType );

			if ( typeof( CheckState ) == type )
			{
				convertedValue = checkState;
				return true;
			}

			if ( CheckState.Indeterminate == checkState )
			{
				string nullText;
				bool useNull = false;
				convertedValue = this.GetNullValue( out nullText, ref useNull, this.nullable );
				return true;
			}

			bool isChecked = CheckState.Checked == checkState;

			if ( typeof( bool ) == type || typeof( object ) == type )
			{
				convertedValue = isChecked;
				return true;
			}

			try
			{
				convertedValue = ValueConstraint.ValueToDataValue( isChecked, type, this.FormatInfo, this.format );
			}
			catch ( Exception )
			{
				convertedValue = null;
			}

			return null != convertedValue;
		}

		#endregion // Data

		#region Appearance resolution helpers

		internal void ResolveMaskLiteralsAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			if ( this.HasMaskLiteralsAppearance )
				this.maskLiteralsAppearanceHolder.Appearance.MergeData( ref appData, ref flags );
		}

		internal void ResolveFilterOperatorAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			if ( this.HasFilterOperatorAppearance )
				this.filterOperatorAppearanceHolder.Appearance.MergeData( ref appData, ref flags );

			if ( null != this.band && 0 != flags )
			{
				ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( UltraGridCell ), flags );
				this.band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.FilterOperatorAppearance, Infragistics.Win.AppStyling.RoleState.FilterRow );
				flags = context.UnresolvedProps;
			}
		}

		/// <summary>
		/// Looks up the cell appearance the column cached for plain (or selected) cells. The cache is
		/// dropped whenever the layout changes something that affects cell appearances.
		/// </summary>
		internal bool GetCachedCellAppearance( bool selected, ref AppearanceData appData, ref ResolveAppearanceContext context )
		{
			UltraGridLayout layout = this.Layout;
			if ( null == layout )
				return false;

			int version = layout.CellAppearanceCacheVersion + this.cellChildElementsCacheVersion;
			AppearancePropFlags cachedFlags = selected ? this.cachedCellAppearanceFlagsActive : this.cachedCellAppearanceFlags;

			if ( version != ( selected ? this.cachedCellAppearanceVersionActive : this.cachedCellAppearanceVersion ) )
				return false;

			// The cache only helps if it holds every property asked for.
			//
			if ( ( context.UnresolvedProps & cachedFlags ) != context.UnresolvedProps )
				return false;

			AppearanceData cached = selected ? this.cachedCellAppearanceDataActive : this.cachedCellAppearanceData;
			AppearancePropFlags requested = context.UnresolvedProps;
			AppearanceData.Merge( ref appData, ref cached, ref requested );
			context.UnresolvedProps = requested;
			return true;
		}

		internal void SetCachedCellAppearance( bool selected, ref AppearanceData appData, ref AppearancePropFlags cachedProps )
		{
			UltraGridLayout layout = this.Layout;
			if ( null == layout )
				return;

			int version = layout.CellAppearanceCacheVersion + this.cellChildElementsCacheVersion;

			if ( selected )
			{
				this.cachedCellAppearanceDataActive = appData;
				this.cachedCellAppearanceFlagsActive = cachedProps;
				this.cachedCellAppearanceVersionActive = version;
			}
			else
			{
				this.cachedCellAppearanceData = appData;
				this.cachedCellAppearanceFlags = cachedProps;
				this.cachedCellAppearanceVersion = version;
			}
		}

		#endregion // Appearance resolution helpers

		#region AreCellsMerged

		/// <summary>
		/// True if the cells of the two rows in this column are merged: cell merging is on, both are data
		/// rows of the same collection, and the merged cell evaluator (or the evaluation type) deems them equal.
		/// </summary>
		internal bool AreCellsMerged( UltraGridRow row1, UltraGridRow row2 )
		{
			if ( null == row1 || null == row2 || row1 == row2 )
				return false;

			if ( !this.MergedCellEnabledResolved )
				return false;

			if ( row1.ParentCollection != row2.ParentCollection || !row1.IsDataRow || !row2.IsDataRow )
				return false;

			if ( null != this.mergedCellEvaluator )
				return this.mergedCellEvaluator.ShouldCellsBeMerged( row1, row2, this );

			if ( MergedCellEvaluationType.MergeSameText == this.mergedCellEvaluationType )
				return string.Equals( row1.GetCellText( this ), row2.GetCellText( this ) );

			return object.Equals( row1.GetCellValue( this ), row2.GetCellValue( this ) );
		}

		/// <summary>
		/// The merged cell the row's cell of this column is part of, null if it is not merged.
		/// </summary>
		internal MergedCell GetMergedCell( UltraGridRow row )
		{
			if ( null == row || null == row.ParentCollection || !this.MergedCellEnabledResolved )
				return null;

			return row.ParentCollection.GetMergedCells( this ).GetMergedCell( row );
		}

		#endregion // AreCellsMerged

		#region Simple settings

		#region AutoCompleteMode

		/// <summary>
		/// Gets or sets the column setting for AutoCompleteMode.
		/// </summary>
		public AutoCompleteMode AutoCompleteMode
		{
			get
			{
				return this.autoCompleteMode;
			}
			set
			{
				if ( value != this.autoCompleteMode )
				{
					GridUtils.ValidateEnum( typeof( AutoCompleteMode ), value );
					this.autoCompleteMode = value;
					this.DirtyDefaultEditor();
					this.NotifyPropChange( PropertyIds.AutoCompleteMode );
				}
			}
		}

		/// <summary>
		/// Returns true if AutoCompleteMode is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAutoCompleteMode()
		{
			return this.autoCompleteMode != AutoCompleteMode.Default;
		}

		/// <summary>
		/// Resets AutoCompleteMode to its default value.
		/// </summary>
		public void ResetAutoCompleteMode()
		{
			this.AutoCompleteMode = AutoCompleteMode.Default;
		}

		#endregion // AutoCompleteMode

		#region AutoSizeEdit

		/// <summary>
		/// Gets or sets the column setting for AutoSizeEdit.
		/// </summary>
		public DefaultableBoolean AutoSizeEdit
		{
			get
			{
				return this.autoSizeEdit;
			}
			set
			{
				if ( value != this.autoSizeEdit )
				{
					GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );
					this.autoSizeEdit = value;
					this.DirtyDefaultEditor();
					this.NotifyPropChange( PropertyIds.AutoSizeEdit );
				}
			}
		}

		/// <summary>
		/// Returns true if AutoSizeEdit is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAutoSizeEdit()
		{
			return this.autoSizeEdit != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets AutoSizeEdit to its default value.
		/// </summary>
		public void ResetAutoSizeEdit()
		{
			this.AutoSizeEdit = DefaultableBoolean.Default;
		}

		#endregion // AutoSizeEdit

		#region ButtonDisplayStyle

		/// <summary>
		/// Gets or sets the column setting for ButtonDisplayStyle.
		/// </summary>
		public ButtonDisplayStyle ButtonDisplayStyle
		{
			get
			{
				return this.buttonDisplayStyle;
			}
			set
			{
				if ( value != this.buttonDisplayStyle )
				{
					GridUtils.ValidateEnum( typeof( ButtonDisplayStyle ), value );
					this.buttonDisplayStyle = value;
					this.DirtyDefaultEditor();
					this.NotifyPropChange( PropertyIds.ButtonDisplayStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if ButtonDisplayStyle is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeButtonDisplayStyle()
		{
			return this.buttonDisplayStyle != ButtonDisplayStyle.OnMouseEnter;
		}

		/// <summary>
		/// Resets ButtonDisplayStyle to its default value.
		/// </summary>
		public void ResetButtonDisplayStyle()
		{
			this.ButtonDisplayStyle = ButtonDisplayStyle.OnMouseEnter;
		}

		#endregion // ButtonDisplayStyle

		#region CharacterCasing

		/// <summary>
		/// Gets or sets the column setting for CharacterCasing.
		/// </summary>
		public CharacterCasing CharacterCasing
		{
			get
			{
				return this.characterCasing;
			}
			set
			{
				if ( value != this.characterCasing )
				{
					this.characterCasing = value;
					this.DirtyDefaultEditor();
					this.NotifyPropChange( PropertyIds.CharacterCasing );
				}
			}
		}

		/// <summary>
		/// Returns true if CharacterCasing is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeCharacterCasing()
		{
			return this.characterCasing != CharacterCasing.Normal;
		}

		/// <summary>
		/// Resets CharacterCasing to its default value.
		/// </summary>
		public void ResetCharacterCasing()
		{
			this.CharacterCasing = CharacterCasing.Normal;
		}

		#endregion // CharacterCasing

		#region ColSpan

		/// <summary>
		/// Gets or sets the column setting for ColSpan.
		/// </summary>
		public int ColSpan
		{
			get
			{
				return this.colSpan;
			}
			set
			{
				if ( value != this.colSpan )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "ColSpan", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.colSpan = value;
					this.NotifyPropChange( PropertyIds.ColSpan );
				}
			}
		}

		/// <summary>
		/// Returns true if ColSpan is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeColSpan()
		{
			return this.colSpan != 1;
		}

		/// <summary>
		/// Resets ColSpan to its default value.
		/// </summary>
		public void ResetColSpan()
		{
			this.ColSpan = 1;
		}

		#endregion // ColSpan

		#region LockedWidth

		/// <summary>
		/// Gets or sets the column setting for LockedWidth.
		/// </summary>
		public bool LockedWidth
		{
			get
			{
				return this.lockedWidth;
			}
			set
			{
				if ( value != this.lockedWidth )
				{
					this.lockedWidth = value;
					this.NotifyPropChange( PropertyIds.LockedWidth );
				}
			}
		}

		/// <summary>
		/// Returns true if LockedWidth is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeLockedWidth()
		{
			return this.lockedWidth != false;
		}

		/// <summary>
		/// Resets LockedWidth to its default value.
		/// </summary>
		public void ResetLockedWidth()
		{
			this.LockedWidth = false;
		}

		#endregion // LockedWidth

		#region MaskClipMode

		/// <summary>
		/// Gets or sets the column setting for MaskClipMode.
		/// </summary>
		public MaskMode MaskClipMode
		{
			get
			{
				return this.maskClipMode;
			}
			set
			{
				if ( value != this.maskClipMode )
				{
					GridUtils.ValidateEnum( typeof( MaskMode ), value );
					this.maskClipMode = value;
					this.DirtyDefaultEditor();
					this.NotifyPropChange( PropertyIds.MaskClipMode );
				}
			}
		}

		/// <summary>
		/// Returns true if MaskClipMode is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeMaskClipMode()
		{
			return this.maskClipMode != MaskMode.Raw;
		}

		/// <summary>
		/// Resets MaskClipMode to its default value.
		/// </summary>
		public void ResetMaskClipMode()
		{
			this.MaskClipMode = MaskMode.Raw;
		}

		#endregion // MaskClipMode

		#region MaskDataMode

		/// <summary>
		/// Gets or sets the column setting for MaskDataMode.
		/// </summary>
		public MaskMode MaskDataMode
		{
			get
			{
				return this.maskDataMode;
			}
			set
			{
				if ( value != this.maskDataMode )
				{
					GridUtils.ValidateEnum( typeof( MaskMode ), value );
					this.maskDataMode = value;
					this.DirtyDefaultEditor();
					this.NotifyPropChange( PropertyIds.MaskDataMode );
				}
			}
		}

		/// <summary>
		/// Returns true if MaskDataMode is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeMaskDataMode()
		{
			return this.maskDataMode != MaskMode.Raw;
		}

		/// <summary>
		/// Resets MaskDataMode to its default value.
		/// </summary>
		public void ResetMaskDataMode()
		{
			this.MaskDataMode = MaskMode.Raw;
		}

		#endregion // MaskDataMode

		#region MaskDisplayMode

		/// <summary>
		/// Gets or sets the column setting for MaskDisplayMode.
		/// </summary>
		public MaskMode MaskDisplayMode
		{
			get
			{
				return this.maskDisplayMode;
			}
			set
			{
				if ( value != this.maskDisplayMode )
				{
					GridUtils.ValidateEnum( typeof( MaskMode ), value );
					this.maskDisplayMode = value;
					this.DirtyDefaultEditor();
					this.NotifyPropChange( PropertyIds.MaskDisplayMode );
				}
			}
		}

		/// <summary>
		/// Returns true if MaskDisplayMode is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeMaskDisplayMode()
		{
			return this.maskDisplayMode != MaskMode.Raw;
		}

		/// <summary>
		/// Resets MaskDisplayMode to its default value.
		/// </summary>
		public void ResetMaskDisplayMode()
		{
			this.MaskDisplayMode = MaskMode.Raw;
		}

		#endregion // MaskDisplayMode

		#region MinWidth

		/// <summary>
		/// Gets or sets the column setting for MinWidth.
		/// </summary>
		public int MinWidth
		{
			get
			{
				return this.minWidth;
			}
			set
			{
				if ( value != this.minWidth )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "MinWidth", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.minWidth = value;
					this.NotifyPropChange( PropertyIds.MinWidth );
				}
			}
		}

		/// <summary>
		/// Returns true if MinWidth is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeMinWidth()
		{
			return this.minWidth != 0;
		}

		/// <summary>
		/// Resets MinWidth to its default value.
		/// </summary>
		public void ResetMinWidth()
		{
			this.MinWidth = 0;
		}

		#endregion // MinWidth

		#region MaxWidth

		/// <summary>
		/// Gets or sets the column setting for MaxWidth.
		/// </summary>
		public int MaxWidth
		{
			get
			{
				return this.maxWidth;
			}
			set
			{
				if ( value != this.maxWidth )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "MaxWidth", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.maxWidth = value;
					this.NotifyPropChange( PropertyIds.MaxWidth );
				}
			}
		}

		/// <summary>
		/// Returns true if MaxWidth is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeMaxWidth()
		{
			return this.maxWidth != 0;
		}

		/// <summary>
		/// Resets MaxWidth to its default value.
		/// </summary>
		public void ResetMaxWidth()
		{
			this.MaxWidth = 0;
		}

		#endregion // MaxWidth

		#region Nullable

		/// <summary>
		/// Gets or sets the column setting for Nullable.
		/// </summary>
		public Nullable Nullable
		{
			get
			{
				return this.nullable;
			}
			set
			{
				if ( value != this.nullable )
				{
					GridUtils.ValidateEnum( typeof( Nullable ), value );
					this.nullable = value;
					this.DirtyDefaultEditor();
					this.NotifyPropChange( PropertyIds.Nullable );
				}
			}
		}

		/// <summary>
		/// Returns true if Nullable is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeNullable()
		{
			return this.nullable != Nullable.Automatic;
		}

		/// <summary>
		/// Resets Nullable to its default value.
		/// </summary>
		public void ResetNullable()
		{
			this.Nullable = Nullable.Automatic;
		}

		#endregion // Nullable

		#region PromptChar

		/// <summary>
		/// Gets or sets the column setting for PromptChar.
		/// </summary>
		public char PromptChar
		{
			get
			{
				return this.promptChar;
			}
			set
			{
				if ( value != this.promptChar )
				{
					this.promptChar = value;
					this.DirtyDefaultEditor();
					this.NotifyPropChange( PropertyIds.PromptChar );
				}
			}
		}

		/// <summary>
		/// Returns true if PromptChar is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializePromptChar()
		{
			return this.promptChar != '_';
		}

		/// <summary>
		/// Resets PromptChar to its default value.
		/// </summary>
		public void ResetPromptChar()
		{
			this.PromptChar = '_';
		}

		#endregion // PromptChar

		#region PadChar

		/// <summary>
		/// Gets or sets the column setting for PadChar.
		/// </summary>
		public char PadChar
		{
			get
			{
				return this.padChar;
			}
			set
			{
				if ( value != this.padChar )
				{
					this.padChar = value;
					this.DirtyDefaultEditor();
					this.NotifyPropChange( PropertyIds.PadChar );
				}
			}
		}

		/// <summary>
		/// Returns true if PadChar is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializePadChar()
		{
			return this.padChar != ' ';
		}

		/// <summary>
		/// Resets PadChar to its default value.
		/// </summary>
		public void ResetPadChar()
		{
			this.PadChar = ' ';
		}

		#endregion // PadChar

		#region ProportionalResize

		/// <summary>
		/// Gets or sets the column setting for ProportionalResize.
		/// </summary>
		public bool ProportionalResize
		{
			get
			{
				return this.proportionalResize;
			}
			set
			{
				if ( value != this.proportionalResize )
				{
					this.proportionalResize = value;
					this.NotifyPropChange( PropertyIds.ProportionalResize );
				}
			}
		}

		/// <summary>
		/// Returns true if ProportionalResize is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeProportionalResize()
		{
			return this.proportionalResize != false;
		}

		/// <summary>
		/// Resets ProportionalResize to its default value.
		/// </summary>
		public void ResetProportionalResize()
		{
			this.ProportionalResize = false;
		}

		#endregion // ProportionalResize

		#region TabStop

		/// <summary>
		/// Gets or sets the column setting for TabStop.
		/// </summary>
		public bool TabStop
		{
			get
			{
				return this.tabStop;
			}
			set
			{
				if ( value != this.tabStop )
				{
					this.tabStop = value;
					this.NotifyPropChange( PropertyIds.TabStop );
				}
			}
		}

		/// <summary>
		/// Returns true if TabStop is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeTabStop()
		{
			return this.tabStop != true;
		}

		/// <summary>
		/// Resets TabStop to its default value.
		/// </summary>
		public void ResetTabStop()
		{
			this.TabStop = true;
		}

		#endregion // TabStop

		#region AutoSizeMode

		/// <summary>
		/// Gets or sets the column setting for AutoSizeMode.
		/// </summary>
		public ColumnAutoSizeMode AutoSizeMode
		{
			get
			{
				return this.autoSizeMode;
			}
			set
			{
				if ( value != this.autoSizeMode )
				{
					GridUtils.ValidateEnum( typeof( ColumnAutoSizeMode ), value );
					this.autoSizeMode = value;
					this.NotifyPropChange( PropertyIds.AutoSizeMode );
				}
			}
		}

		/// <summary>
		/// Returns true if AutoSizeMode is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAutoSizeMode()
		{
			return this.autoSizeMode != ColumnAutoSizeMode.Default;
		}

		/// <summary>
		/// Resets AutoSizeMode to its default value.
		/// </summary>
		public void ResetAutoSizeMode()
		{
			this.AutoSizeMode = ColumnAutoSizeMode.Default;
		}

		#endregion // AutoSizeMode

		#region NullText

		/// <summary>
		/// Gets or sets the column setting for NullText.
		/// </summary>
		public string NullText
		{
			get
			{
				return this.nullText;
			}
			set
			{
				if ( !object.Equals( value, this.nullText ) )
				{
					this.nullText = value;
					this.DirtyDefaultEditor();
					this.NotifyPropChange( PropertyIds.NullText );
				}
			}
		}

		/// <summary>
		/// Returns true if NullText is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeNullText()
		{
			return !object.Equals( this.nullText, null );
		}

		/// <summary>
		/// Resets NullText to its default value.
		/// </summary>
		public void ResetNullText()
		{
			this.NullText = null;
		}

		#endregion // NullText

		#region CellDisplayStyle

		/// <summary>
		/// Gets or sets the column setting for CellDisplayStyle.
		/// </summary>
		public CellDisplayStyle CellDisplayStyle
		{
			get
			{
				return this.cellDisplayStyle;
			}
			set
			{
				if ( value != this.cellDisplayStyle )
				{
					GridUtils.ValidateEnum( typeof( CellDisplayStyle ), value );
					this.cellDisplayStyle = value;
					this.DirtyDefaultEditor();
					this.NotifyPropChange( PropertyIds.CellDisplayStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if CellDisplayStyle is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeCellDisplayStyle()
		{
			return this.cellDisplayStyle != CellDisplayStyle.Default;
		}

		/// <summary>
		/// Resets CellDisplayStyle to its default value.
		/// </summary>
		public void ResetCellDisplayStyle()
		{
			this.CellDisplayStyle = CellDisplayStyle.Default;
		}

		#endregion // CellDisplayStyle

		#region VertScrollBar

		/// <summary>
		/// Gets or sets the column setting for VertScrollBar.
		/// </summary>
		public bool VertScrollBar
		{
			get
			{
				return this.vertScrollBar;
			}
			set
			{
				if ( value != this.vertScrollBar )
				{
					this.vertScrollBar = value;
					this.DirtyDefaultEditor();
					this.NotifyPropChange( PropertyIds.VertScrollBar );
				}
			}
		}

		/// <summary>
		/// Returns true if VertScrollBar is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeVertScrollBar()
		{
			return this.vertScrollBar != false;
		}

		/// <summary>
		/// Resets VertScrollBar to its default value.
		/// </summary>
		public void ResetVertScrollBar()
		{
			this.VertScrollBar = false;
		}

		#endregion // VertScrollBar

		#region UseEditorMaskSettings

		/// <summary>
		/// Gets or sets the column setting for UseEditorMaskSettings.
		/// </summary>
		public bool UseEditorMaskSettings
		{
			get
			{
				return this.useEditorMaskSettings;
			}
			set
			{
				if ( value != this.useEditorMaskSettings )
				{
					this.useEditorMaskSettings = value;
					this.DirtyDefaultEditor();
					this.NotifyPropChange( PropertyIds.UseEditorMaskSettings );
				}
			}
		}

		/// <summary>
		/// Returns true if UseEditorMaskSettings is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeUseEditorMaskSettings()
		{
			return this.useEditorMaskSettings != false;
		}

		/// <summary>
		/// Resets UseEditorMaskSettings to its default value.
		/// </summary>
		public void ResetUseEditorMaskSettings()
		{
			this.UseEditorMaskSettings = false;
		}

		#endregion // UseEditorMaskSettings

		#region ShowInkButton

		/// <summary>
		/// Gets or sets the column setting for ShowInkButton.
		/// </summary>
		public ShowInkButton ShowInkButton
		{
			get
			{
				return this.showInkButton;
			}
			set
			{
				if ( value != this.showInkButton )
				{
					GridUtils.ValidateEnum( typeof( ShowInkButton ), value );
					this.showInkButton = value;
					this.DirtyDefaultEditor();
					this.NotifyPropChange( PropertyIds.ShowInkButton );
				}
			}
		}

		/// <summary>
		/// Returns true if ShowInkButton is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeShowInkButton()
		{
			return this.showInkButton != ShowInkButton.Default;
		}

		/// <summary>
		/// Resets ShowInkButton to its default value.
		/// </summary>
		public void ResetShowInkButton()
		{
			this.ShowInkButton = ShowInkButton.Default;
		}

		#endregion // ShowInkButton

		#region ShowCalculatingText

		/// <summary>
		/// Gets or sets the column setting for ShowCalculatingText.
		/// </summary>
		public DefaultableBoolean ShowCalculatingText
		{
			get
			{
				return this.showCalculatingText;
			}
			set
			{
				if ( value != this.showCalculatingText )
				{
					GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );
					this.showCalculatingText = value;
					this.NotifyPropChange( PropertyIds.ShowCalculatingText );
				}
			}
		}

		/// <summary>
		/// Returns true if ShowCalculatingText is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeShowCalculatingText()
		{
			return this.showCalculatingText != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets ShowCalculatingText to its default value.
		/// </summary>
		public void ResetShowCalculatingText()
		{
			this.ShowCalculatingText = DefaultableBoolean.Default;
		}

		#endregion // ShowCalculatingText

		#region MergedCellContentArea

		/// <summary>
		/// Gets or sets the column setting for MergedCellContentArea.
		/// </summary>
		public MergedCellContentArea MergedCellContentArea
		{
			get
			{
				return this.mergedCellContentArea;
			}
			set
			{
				if ( value != this.mergedCellContentArea )
				{
					this.mergedCellContentArea = value;
					this.NotifyPropChange( PropertyIds.MergedCellContentArea );
				}
			}
		}

		/// <summary>
		/// Returns true if MergedCellContentArea is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeMergedCellContentArea()
		{
			return this.mergedCellContentArea != MergedCellContentArea.Default;
		}

		/// <summary>
		/// Resets MergedCellContentArea to its default value.
		/// </summary>
		public void ResetMergedCellContentArea()
		{
			this.MergedCellContentArea = MergedCellContentArea.Default;
		}

		#endregion // MergedCellContentArea

		#region MergedCellStyle

		/// <summary>
		/// Gets or sets the column setting for MergedCellStyle.
		/// </summary>
		public MergedCellStyle MergedCellStyle
		{
			get
			{
				return this.mergedCellStyle;
			}
			set
			{
				if ( value != this.mergedCellStyle )
				{
					this.mergedCellStyle = value;
					this.NotifyPropChange( PropertyIds.MergedCellStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if MergedCellStyle is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeMergedCellStyle()
		{
			return this.mergedCellStyle != MergedCellStyle.Default;
		}

		/// <summary>
		/// Resets MergedCellStyle to its default value.
		/// </summary>
		public void ResetMergedCellStyle()
		{
			this.MergedCellStyle = MergedCellStyle.Default;
		}

		#endregion // MergedCellStyle

		#region MergedCellEvaluationType

		/// <summary>
		/// Gets or sets the column setting for MergedCellEvaluationType.
		/// </summary>
		public MergedCellEvaluationType MergedCellEvaluationType
		{
			get
			{
				return this.mergedCellEvaluationType;
			}
			set
			{
				if ( value != this.mergedCellEvaluationType )
				{
					this.mergedCellEvaluationType = value;
					this.NotifyPropChange( PropertyIds.MergedCellEvaluationType );
				}
			}
		}

		/// <summary>
		/// Returns true if MergedCellEvaluationType is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeMergedCellEvaluationType()
		{
			return this.mergedCellEvaluationType != MergedCellEvaluationType.Default;
		}

		/// <summary>
		/// Resets MergedCellEvaluationType to its default value.
		/// </summary>
		public void ResetMergedCellEvaluationType()
		{
			this.MergedCellEvaluationType = MergedCellEvaluationType.Default;
		}

		#endregion // MergedCellEvaluationType

		#region SupportDataErrorInfo

		/// <summary>
		/// Gets or sets the column setting for SupportDataErrorInfo.
		/// </summary>
		public DefaultableBoolean SupportDataErrorInfo
		{
			get
			{
				return this.supportDataErrorInfo;
			}
			set
			{
				if ( value != this.supportDataErrorInfo )
				{
					GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );
					this.supportDataErrorInfo = value;
					this.NotifyPropChange( PropertyIds.SupportDataErrorInfo );
				}
			}
		}

		/// <summary>
		/// Returns true if SupportDataErrorInfo is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeSupportDataErrorInfo()
		{
			return this.supportDataErrorInfo != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets SupportDataErrorInfo to its default value.
		/// </summary>
		public void ResetSupportDataErrorInfo()
		{
			this.SupportDataErrorInfo = DefaultableBoolean.Default;
		}

		#endregion // SupportDataErrorInfo

		#region FilterEvaluationTrigger

		/// <summary>
		/// Gets or sets the column setting for FilterEvaluationTrigger.
		/// </summary>
		public FilterEvaluationTrigger FilterEvaluationTrigger
		{
			get
			{
				return this.filterEvaluationTrigger;
			}
			set
			{
				if ( value != this.filterEvaluationTrigger )
				{
					GridUtils.ValidateEnum( typeof( FilterEvaluationTrigger ), value );
					this.filterEvaluationTrigger = value;
					this.NotifyPropChange( PropertyIds.FilterEvaluationTrigger );
				}
			}
		}

		/// <summary>
		/// Returns true if FilterEvaluationTrigger is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFilterEvaluationTrigger()
		{
			return this.filterEvaluationTrigger != FilterEvaluationTrigger.Default;
		}

		/// <summary>
		/// Resets FilterEvaluationTrigger to its default value.
		/// </summary>
		public void ResetFilterEvaluationTrigger()
		{
			this.FilterEvaluationTrigger = FilterEvaluationTrigger.Default;
		}

		#endregion // FilterEvaluationTrigger

		#region FilterOperandStyle

		/// <summary>
		/// Gets or sets the column setting for FilterOperandStyle.
		/// </summary>
		public FilterOperandStyle FilterOperandStyle
		{
			get
			{
				return this.filterOperandStyle;
			}
			set
			{
				if ( value != this.filterOperandStyle )
				{
					this.filterOperandStyle = value;
					this.NotifyPropChange( PropertyIds.FilterOperandStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if FilterOperandStyle is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFilterOperandStyle()
		{
			return this.filterOperandStyle != FilterOperandStyle.Default;
		}

		/// <summary>
		/// Resets FilterOperandStyle to its default value.
		/// </summary>
		public void ResetFilterOperandStyle()
		{
			this.FilterOperandStyle = FilterOperandStyle.Default;
		}

		#endregion // FilterOperandStyle

		#region FilterOperatorDefaultValue

		/// <summary>
		/// Gets or sets the column setting for FilterOperatorDefaultValue.
		/// </summary>
		public FilterOperatorDefaultValue FilterOperatorDefaultValue
		{
			get
			{
				return this.filterOperatorDefaultValue;
			}
			set
			{
				if ( value != this.filterOperatorDefaultValue )
				{
					GridUtils.ValidateEnum( typeof( FilterOperatorDefaultValue ), value );
					this.filterOperatorDefaultValue = value;
					this.NotifyPropChange( PropertyIds.FilterOperatorDefaultValue );
				}
			}
		}

		/// <summary>
		/// Returns true if FilterOperatorDefaultValue is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFilterOperatorDefaultValue()
		{
			return this.filterOperatorDefaultValue != FilterOperatorDefaultValue.Default;
		}

		/// <summary>
		/// Resets FilterOperatorDefaultValue to its default value.
		/// </summary>
		public void ResetFilterOperatorDefaultValue()
		{
			this.FilterOperatorDefaultValue = FilterOperatorDefaultValue.Default;
		}

		#endregion // FilterOperatorDefaultValue

		#region FilterOperatorDropDownItems

		/// <summary>
		/// Gets or sets the column setting for FilterOperatorDropDownItems.
		/// </summary>
		public FilterOperatorDropDownItems FilterOperatorDropDownItems
		{
			get
			{
				return this.filterOperatorDropDownItems;
			}
			set
			{
				if ( value != this.filterOperatorDropDownItems )
				{
					GridUtils.ValidateEnum( typeof( FilterOperatorDropDownItems ), value );
					this.filterOperatorDropDownItems = value;
					this.NotifyPropChange( PropertyIds.FilterOperatorDropDownItems );
				}
			}
		}

		/// <summary>
		/// Returns true if FilterOperatorDropDownItems is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFilterOperatorDropDownItems()
		{
			return this.filterOperatorDropDownItems != FilterOperatorDropDownItems.Default;
		}

		/// <summary>
		/// Resets FilterOperatorDropDownItems to its default value.
		/// </summary>
		public void ResetFilterOperatorDropDownItems()
		{
			this.FilterOperatorDropDownItems = FilterOperatorDropDownItems.Default;
		}

		#endregion // FilterOperatorDropDownItems

		#region FilterOperatorLocation

		/// <summary>
		/// Gets or sets the column setting for FilterOperatorLocation.
		/// </summary>
		public FilterOperatorLocation FilterOperatorLocation
		{
			get
			{
				return this.filterOperatorLocation;
			}
			set
			{
				if ( value != this.filterOperatorLocation )
				{
					GridUtils.ValidateEnum( typeof( FilterOperatorLocation ), value );
					this.filterOperatorLocation = value;
					this.NotifyPropChange( PropertyIds.FilterOperatorLocation );
				}
			}
		}

		/// <summary>
		/// Returns true if FilterOperatorLocation is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFilterOperatorLocation()
		{
			return this.filterOperatorLocation != FilterOperatorLocation.Default;
		}

		/// <summary>
		/// Resets FilterOperatorLocation to its default value.
		/// </summary>
		public void ResetFilterOperatorLocation()
		{
			this.FilterOperatorLocation = FilterOperatorLocation.Default;
		}

		#endregion // FilterOperatorLocation

		#region FilterComparisonType

		/// <summary>
		/// Gets or sets the column setting for FilterComparisonType.
		/// </summary>
		public FilterComparisonType FilterComparisonType
		{
			get
			{
				return this.filterComparisonType;
			}
			set
			{
				if ( value != this.filterComparisonType )
				{
					GridUtils.ValidateEnum( typeof( FilterComparisonType ), value );
					this.filterComparisonType = value;
					this.NotifyPropChange( PropertyIds.FilterComparisonType );
				}
			}
		}

		/// <summary>
		/// Returns true if FilterComparisonType is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFilterComparisonType()
		{
			return this.filterComparisonType != FilterComparisonType.Default;
		}

		/// <summary>
		/// Resets FilterComparisonType to its default value.
		/// </summary>
		public void ResetFilterComparisonType()
		{
			this.FilterComparisonType = FilterComparisonType.Default;
		}

		#endregion // FilterComparisonType

		#region FilterClearButtonVisible

		/// <summary>
		/// Gets or sets the column setting for FilterClearButtonVisible.
		/// </summary>
		public DefaultableBoolean FilterClearButtonVisible
		{
			get
			{
				return this.filterClearButtonVisible;
			}
			set
			{
				if ( value != this.filterClearButtonVisible )
				{
					GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );
					this.filterClearButtonVisible = value;
					this.NotifyPropChange( PropertyIds.FilterClearButtonVisible );
				}
			}
		}

		/// <summary>
		/// Returns true if FilterClearButtonVisible is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFilterClearButtonVisible()
		{
			return this.filterClearButtonVisible != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets FilterClearButtonVisible to its default value.
		/// </summary>
		public void ResetFilterClearButtonVisible()
		{
			this.FilterClearButtonVisible = DefaultableBoolean.Default;
		}

		#endregion // FilterClearButtonVisible

		#region FilterComparisonStyle

		/// <summary>
		/// Gets or sets the column setting for FilterComparisonStyle.
		/// </summary>
		public FilterComparisonStyle FilterComparisonStyle
		{
			get
			{
				return this.filterComparisonStyle;
			}
			set
			{
				if ( value != this.filterComparisonStyle )
				{
					GridUtils.ValidateEnum( typeof( FilterComparisonStyle ), value );
					this.filterComparisonStyle = value;
					this.NotifyPropChange( PropertyIds.FilterComparisonStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if FilterComparisonStyle is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFilterComparisonStyle()
		{
			return this.filterComparisonStyle != FilterComparisonStyle.Default;
		}

		/// <summary>
		/// Resets FilterComparisonStyle to its default value.
		/// </summary>
		public void ResetFilterComparisonStyle()
		{
			this.FilterComparisonStyle = FilterComparisonStyle.Default;
		}

		#endregion // FilterComparisonStyle

		#region AutoSuggestFilterMode

		/// <summary>
		/// Gets or sets the column setting for AutoSuggestFilterMode.
		/// </summary>
		public AutoSuggestFilterMode AutoSuggestFilterMode
		{
			get
			{
				return this.autoCompleteFilterMode;
			}
			set
			{
				if ( value != this.autoCompleteFilterMode )
				{
					GridUtils.ValidateEnum( typeof( AutoSuggestFilterMode ), value );
					this.autoCompleteFilterMode = value;
					this.NotifyPropChange( PropertyIds.AutoSuggestFilterMode );
				}
			}
		}

		/// <summary>
		/// Returns true if AutoSuggestFilterMode is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAutoSuggestFilterMode()
		{
			return this.autoCompleteFilterMode != AutoSuggestFilterMode.Default;
		}

		/// <summary>
		/// Resets AutoSuggestFilterMode to its default value.
		/// </summary>
		public void ResetAutoSuggestFilterMode()
		{
			this.AutoSuggestFilterMode = AutoSuggestFilterMode.Default;
		}

		#endregion // AutoSuggestFilterMode

		#region GroupByMode

		/// <summary>
		/// Gets or sets the column setting for GroupByMode.
		/// </summary>
		public GroupByMode GroupByMode
		{
			get
			{
				return this.groupByMode;
			}
			set
			{
				if ( value != this.groupByMode )
				{
					GridUtils.ValidateEnum( typeof( GroupByMode ), value );
					this.groupByMode = value;
					this.NotifyPropChange( PropertyIds.GroupByMode );
				}
			}
		}

		/// <summary>
		/// Returns true if GroupByMode is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeGroupByMode()
		{
			return this.groupByMode != GroupByMode.Value;
		}

		/// <summary>
		/// Resets GroupByMode to its default value.
		/// </summary>
		public void ResetGroupByMode()
		{
			this.GroupByMode = GroupByMode.Value;
		}

		#endregion // GroupByMode

		#region SortComparisonType

		/// <summary>
		/// Gets or sets the column setting for SortComparisonType.
		/// </summary>
		public SortComparisonType SortComparisonType
		{
			get
			{
				return this.sortComparisonType;
			}
			set
			{
				if ( value != this.sortComparisonType )
				{
					GridUtils.ValidateEnum( typeof( SortComparisonType ), value );
					this.sortComparisonType = value;
					this.NotifyPropChange( PropertyIds.SortComparisonType );
				}
			}
		}

		/// <summary>
		/// Returns true if SortComparisonType is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeSortComparisonType()
		{
			return this.sortComparisonType != SortComparisonType.Default;
		}

		/// <summary>
		/// Resets SortComparisonType to its default value.
		/// </summary>
		public void ResetSortComparisonType()
		{
			this.SortComparisonType = SortComparisonType.Default;
		}

		#endregion // SortComparisonType

		#region ColumnChooserCaption

		/// <summary>
		/// Gets or sets the column setting for ColumnChooserCaption.
		/// </summary>
		public string ColumnChooserCaption
		{
			get
			{
				return this.columnChooserCaption;
			}
			set
			{
				if ( !object.Equals( value, this.columnChooserCaption ) )
				{
					this.columnChooserCaption = value;
					this.NotifyPropChange( PropertyIds.ColumnChooserCaption );
				}
			}
		}

		/// <summary>
		/// Returns true if ColumnChooserCaption is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeColumnChooserCaption()
		{
			return !object.Equals( this.columnChooserCaption, null );
		}

		/// <summary>
		/// Resets ColumnChooserCaption to its default value.
		/// </summary>
		public void ResetColumnChooserCaption()
		{
			this.ColumnChooserCaption = null;
		}

		#endregion // ColumnChooserCaption

		#region ExcludeFromColumnChooser

		/// <summary>
		/// Gets or sets the column setting for ExcludeFromColumnChooser.
		/// </summary>
		public ExcludeFromColumnChooser ExcludeFromColumnChooser
		{
			get
			{
				return this.excludeFromColumnChooser;
			}
			set
			{
				if ( value != this.excludeFromColumnChooser )
				{
					GridUtils.ValidateEnum( typeof( ExcludeFromColumnChooser ), value );
					this.excludeFromColumnChooser = value;
					this.NotifyPropChange( PropertyIds.ExcludeFromColumnChooser );
				}
			}
		}

		/// <summary>
		/// Returns true if ExcludeFromColumnChooser is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeExcludeFromColumnChooser()
		{
			return this.excludeFromColumnChooser != ExcludeFromColumnChooser.Default;
		}

		/// <summary>
		/// Resets ExcludeFromColumnChooser to its default value.
		/// </summary>
		public void ResetExcludeFromColumnChooser()
		{
			this.ExcludeFromColumnChooser = ExcludeFromColumnChooser.Default;
		}

		#endregion // ExcludeFromColumnChooser

		#region HiddenWhenGroupByOverride

		/// <summary>
		/// Gets or sets the column setting for HiddenWhenGroupByOverride.
		/// </summary>
		public DefaultableBoolean HiddenWhenGroupByOverride
		{
			get
			{
				return this.hiddenWhenGroupByOverride;
			}
			set
			{
				if ( value != this.hiddenWhenGroupByOverride )
				{
					GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );
					this.hiddenWhenGroupByOverride = value;
					this.NotifyPropChange( PropertyIds.HiddenWhenGroupByOverride );
				}
			}
		}

		/// <summary>
		/// Returns true if HiddenWhenGroupByOverride is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeHiddenWhenGroupByOverride()
		{
			return this.hiddenWhenGroupByOverride != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets HiddenWhenGroupByOverride to its default value.
		/// </summary>
		public void ResetHiddenWhenGroupByOverride()
		{
			this.HiddenWhenGroupByOverride = DefaultableBoolean.Default;
		}

		#endregion // HiddenWhenGroupByOverride

		#region CellClickAction

		/// <summary>
		/// Gets or sets the column setting for CellClickAction.
		/// </summary>
		public CellClickAction CellClickAction
		{
			get
			{
				return this.cellClickAction;
			}
			set
			{
				if ( value != this.cellClickAction )
				{
					GridUtils.ValidateEnum( typeof( CellClickAction ), value );
					this.cellClickAction = value;
					this.NotifyPropChange( PropertyIds.CellClickAction );
				}
			}
		}

		/// <summary>
		/// Returns true if CellClickAction is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeCellClickAction()
		{
			return this.cellClickAction != CellClickAction.Default;
		}

		/// <summary>
		/// Resets CellClickAction to its default value.
		/// </summary>
		public void ResetCellClickAction()
		{
			this.CellClickAction = CellClickAction.Default;
		}

		#endregion // CellClickAction

		#region TabIndex

		/// <summary>
		/// Gets or sets the column setting for TabIndex.
		/// </summary>
		public int TabIndex
		{
			get
			{
				return this.tabIndex;
			}
			set
			{
				if ( value != this.tabIndex )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "TabIndex", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.tabIndex = value;
					this.NotifyPropChange( PropertyIds.TabIndex );
				}
			}
		}

		/// <summary>
		/// Returns true if TabIndex is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeTabIndex()
		{
			return this.tabIndex != -1;
		}

		/// <summary>
		/// Resets TabIndex to its default value.
		/// </summary>
		public void ResetTabIndex()
		{
			this.TabIndex = -1;
		}

		#endregion // TabIndex

		#region InvalidValueBehavior

		/// <summary>
		/// Gets or sets the column setting for InvalidValueBehavior.
		/// </summary>
		public InvalidValueBehavior InvalidValueBehavior
		{
			get
			{
				return this.invalidValueBehavior;
			}
			set
			{
				if ( value != this.invalidValueBehavior )
				{
					this.invalidValueBehavior = value;
					this.NotifyPropChange( PropertyIds.InvalidValueBehavior );
				}
			}
		}

		/// <summary>
		/// Returns true if InvalidValueBehavior is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeInvalidValueBehavior()
		{
			return this.invalidValueBehavior != InvalidValueBehavior.Default;
		}

		/// <summary>
		/// Resets InvalidValueBehavior to its default value.
		/// </summary>
		public void ResetInvalidValueBehavior()
		{
			this.InvalidValueBehavior = InvalidValueBehavior.Default;
		}

		#endregion // InvalidValueBehavior

		#region IgnoreMultiCellOperation

		/// <summary>
		/// Gets or sets the column setting for IgnoreMultiCellOperation.
		/// </summary>
		public DefaultableBoolean IgnoreMultiCellOperation
		{
			get
			{
				return this.ignoreMultiCellOperation;
			}
			set
			{
				if ( value != this.ignoreMultiCellOperation )
				{
					GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );
					this.ignoreMultiCellOperation = value;
					this.NotifyPropChange( PropertyIds.IgnoreMultiCellOperation );
				}
			}
		}

		/// <summary>
		/// Returns true if IgnoreMultiCellOperation is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeIgnoreMultiCellOperation()
		{
			return this.ignoreMultiCellOperation != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets IgnoreMultiCellOperation to its default value.
		/// </summary>
		public void ResetIgnoreMultiCellOperation()
		{
			this.IgnoreMultiCellOperation = DefaultableBoolean.Default;
		}

		#endregion // IgnoreMultiCellOperation

		#endregion // Simple settings
	}
}
