// The grid's enumerations from GridEventIds on: Enums.cs holds those up to GridCellProxyPropertyIds;
// the members are the ones the grid's files name.
using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Members without explicit values are numbered from zero in declaration order, so Default is 0
	/// and is what an unset field of this type holds; inserting a member anywhere but at the end
	/// shifts the number of every member after it, including any value already stored or cast as an
	/// integer.
	/// </summary>
	public enum ColumnStyle
	{
		Default,
		Edit,
		EditButton,
		CheckBox,
		TriStateCheckBox,
		DropDown,
		DropDownList,
		DropDownValidate,
		Button,
		DropDownCalendar,
		Date,
		DateWithoutDropDown,
		DateWithSpin,
		DateTime,
		DateTimeWithoutDropDown,
		DateTimeWithSpin,
		DateTimeNonAdaptive,
		DateTransition,
		DateUnchanged,
		Color,
		Currency,
		CurrencyNonNegative,
		CurrencyPositive,
		Double,
		DoubleNonNegative,
		DoubleNonNegativeWithSpin,
		DoublePositive,
		DoublePositiveWithSpin,
		DoubleWithSpin,
		DoubleWithSpinNonNegative,
		DoubleWithSpinPositive,
		FontName,
		FormattedText,
		FormattedTextEditor,
		Image,
		ImageWithShadow,
		Integer,
		IntegerNonNegative,
		IntegerNonNegativeWithSpin,
		IntegerPositive,
		IntegerPositiveWithSpin,
		IntegerWithSpin,
		MaskedInput,
		Number,
		NumberNonNegative,
		NumberPositive,
		NumberWithSpin,
		NumberWithSpinNonNegative,
		NumberWithSpinPositive,
		Time,
		TimeWithSpin,
		TimeZone,
		TrackBar,
		URL,
		Boolean,
		BooleanWithTriState
	}

	/// <summary>
	/// Default is 0 and TemplateOnTopWithTabRepeat, the last member, is 6; the values are
	/// positional, so a new member belongs at the end to keep these numbers.
	/// </summary>
	public enum AllowAddNew
	{
		Default,
		No,
		Yes,
		TabRepeat,
		FixedAddRowOnTop,
		FixedAddRowOnBottom,
		TemplateOnTopWithTabRepeat
	}

	/// <summary>
	/// The 49 members are numbered 0 to 48 by position: AfterCardCompressedStateChanged is 0,
	/// SummaryValueChanged is 36 and AfterRowUpdate, right after it, is 37, so a member appended at
	/// the end (after ClickCellButton, 48) leaves all of these numbers as they are.
	/// </summary>
	public enum GridEventIds
	{
		AfterCardCompressedStateChanged,
		AfterCardsScroll,
		AfterCellUpdate,
		AfterColRegionScroll,
		AfterColRegionSize,
		AfterRowInsert,
		AfterRowLayoutItemResized,
		AfterRowRegionSize,
		AfterRowResize,
		AfterRowsDeleted,
		AfterSelectChange,
		AfterSortChange,
		AfterSummaryDialog,
		BeforeCardCompressedStateChanged,
		BeforeCellUpdate,
		BeforeColRegionScroll,
		BeforeColRegionSplit,
		BeforeDisplayDataErrorTooltip,
		BeforeMultiCellOperation,
		BeforePrint,
		BeforeRowInsert,
		BeforeRowLayoutItemResized,
		BeforeRowRegionSplit,
		BeforeRowResize,
		BeforeRowsDeleted,
		BeforeSelectChange,
		BeforeSortChange,
		BeforeSummaryDialog,
		ClickCell,
		DoubleClickCell,
		DoubleClickHeader,
		DoubleClickRow,
		Error,
		InitializeLayout,
		InitializeLogicalPrintPage,
		InitializeTemplateAddRow,
		SummaryValueChanged,
		AfterRowUpdate,
		BeforeRowUpdate,
		BeforeRowCancelUpdate,
		AfterRowCancelUpdate,
		BeforeRowExpanded,
		AfterRowExpanded,
		BeforeRowCollapsed,
		AfterRowCollapsed,
		BeforeEnterEditMode,
		CellChange,
		CellListSelect,
		ClickCellButton
	}

	/// <summary>
	/// InitializeLayout is 0 and ValueChanged is 1; code that casts these to int and sizes a table
	/// by the member count sees two entries.
	/// </summary>
	public enum ComboEventIds
	{
		InitializeLayout,
		ValueChanged
	}

	/// <summary>
	/// DropDownEventManager sizes its base by Enum.GetValues of this enum, so this single member
	/// gives one slot, and it passes (int)eventId, here 0, to the base InProgress. For
	/// InitializeLayout it also answers true while the drop down's InInitializeLayout is set,
	/// before it asks the base. A member added here adds a slot there with no other change, but it
	/// gets no such special case.
	/// </summary>
	public enum DropDownEventIds
	{
		InitializeLayout
	}

	/// <summary>
	/// Full is 0 and so the value of a field that was never set; DetailedHeight is 1.
	/// </summary>
	public enum GroupByBoxStyle
	{
		Full,
		DetailedHeight
	}

	/// <summary>
	/// Whether and when cells of a column with equal values in adjacent rows are merged.
	/// </summary>
	public enum MergedCellStyle
	{
		/// <summary>Resolves to Never.</summary>
		Default,
		/// <summary>Cells are never merged.</summary>
		Never,
		/// <summary>Cells are always merged.</summary>
		Always,
		/// <summary>Cells are merged only while the column is sorted.</summary>
		OnlyWhenSorted
	}

	/// <summary>
	/// Where the content of a merged cell is drawn.
	/// </summary>
	public enum MergedCellContentArea
	{
		/// <summary>Resolves to VirtualRect.</summary>
		Default,
		/// <summary>Content is positioned in the whole merged cell, including the part scrolled out of view.</summary>
		VirtualRect,
		/// <summary>Content is positioned in the visible part of the merged cell.</summary>
		VisibleRect
	}

	/// <summary>
	/// How the grid decides that two cells hold the same value for merging.
	/// </summary>
	public enum MergedCellEvaluationType
	{
		/// <summary>Resolves to MergeSameValue.</summary>
		Default,
		/// <summary>Cells with equal values are merged.</summary>
		MergeSameValue,
		/// <summary>Cells with equal display text are merged.</summary>
		MergeSameText
	}

	/// <summary>
	/// What happens when the user leaves a cell holding a value that cannot be converted to the column's data type.
	/// </summary>
	public enum InvalidValueBehavior
	{
		/// <summary>Resolves to RetainValueAndFocus.</summary>
		Default,
		/// <summary>The value stays and the cell keeps the focus.</summary>
		RetainValueAndFocus,
		/// <summary>The old value is restored and the focus moves on.</summary>
		RevertValue,
		/// <summary>The old value is restored and the cell keeps the focus.</summary>
		RevertValueAndRetainFocus
	}

	/// <summary>
	/// Kinds of rows, combined as flags when rows are enumerated.
	/// </summary>
	[Flags]
	public enum GridRowType
	{
		/// <summary>Rows bound to list items.</summary>
		DataRow = 1,
		/// <summary>Rows that group the data rows.</summary>
		GroupByRow = 2
	}

	/// <summary>
	/// Value is 0, so a zeroed field of this type holds Value; the other members are numbered 1 to
	/// 13 in the order they are written.
	/// </summary>
	public enum GroupByMode
	{
		Value,
		Date,
		First2Characters,
		First3Characters,
		First4Characters,
		FirstCharacter,
		Hour,
		Minute,
		Month,
		OutlookDate,
		Quarter,
		Second,
		Text,
		Year
	}

	/// <summary>
	/// Default is 0; the four named styles take 1 to 4 in order.
	/// </summary>
	public enum GroupByRowExpansionStyle
	{
		Default,
		Disabled,
		DoubleClick,
		ExpansionIndicator,
		ExpansionIndicatorAndDoubleClick
	}

	public enum GroupByRowInitialExpansionState
	{
		Default,
		Collapsed,
		Expanded
	}

	public enum GroupBySummaryDisplayStyle
	{
		Default,
		Text,
		SummaryCells,
		SummaryCellsAlwaysBelowDescription
	}

	/// <summary>
	/// Default is 0, and Bottom through Top follow as 1 to 5 in alphabetical order.
	/// </summary>
	public enum HeaderCheckBoxAlignment
	{
		Default,
		Bottom,
		Center,
		Left,
		Right,
		Top
	}

	public enum HeaderCheckBoxSynchronization
	{
		Default,
		Band,
		None,
		Rows,
		RowsCollection,
		SyncWithCurrency
	}

	public enum HeaderCheckBoxVisibility
	{
		Default,
		Always,
		Never,
		WhenUsingCheckEditor
	}

	/// <summary>
	/// Default is 0; the sort members come after Select, so SortMulti is 4 and SortSingle 5.
	/// </summary>
	public enum HeaderClickAction
	{
		Default,
		ExternalSortMulti,
		ExternalSortSingle,
		Select,
		SortMulti,
		SortSingle
	}

	public enum HeaderPlacement
	{
		Default,
		FixedOnTop,
		OncePerGroupedRowIsland,
		OncePerRowIsland,
		RepeatOnBreak
	}

	/// <summary>
	/// This enum has no Default member, so DataRowsOnly, at 0, is the value of an unset field.
	/// </summary>
	public enum IncludeRowTypes
	{
		DataRowsOnly,
		SpecialRows
	}

	public enum LabelPosition
	{
		Default,
		Bottom,
		LabelOnly,
		Left,
		None,
		Right,
		Top
	}

	public enum MultiCellOperation
	{
		Copy,
		Cut,
		Delete,
		Paste,
		Redo,
		Undo
	}

	public enum MultiCellSelectionMode
	{
		Inherit,
		Snaking,
		Standard
	}

	/// <summary>
	/// The directions are numbered First 0 through Bottommost 7 by position; no member stands for
	/// none.
	/// </summary>
	public enum NavigateType
	{
		First,
		Last,
		Next,
		Prev,
		Above,
		Below,
		Topmost,
		Bottommost
	}

	public enum NewBandLoadStyle
	{
		Show,
		Hide
	}

	public enum NewColumnLoadStyle
	{
		Show,
		Hide
	}

	/// <summary>
	/// Inside this namespace the simple name Nullable refers to this enum before System.Nullable,
	/// which is only reached through using directives; code here that means the generic type has to
	/// write System.Nullable. Automatic is 0.
	/// </summary>
	public enum Nullable
	{
		Automatic,
		Null,
		EmptyString,
		Nothing,
		Disallow
	}

	public enum PerformAutoSizeType
	{
		None,
		AllRowsInBand,
		VisibleRows
	}

	public enum PosChanged
	{
		NoChange,
		Moved,
		Sized,
		Swapped
	}

	public enum PositionDimensions
	{
		InsidePreRowSelectors,
		CellTextAndPicture
	}

	/// <summary>
	/// Each member but None and All is a single bit, 1 &lt;&lt; 0 up to 1 &lt;&lt; 9, so they
	/// combine with |. All is their union, 1023 (2^10 - 1). Because None is 0, Enum.HasFlag(None)
	/// is true for every value; a test for one category needs (value &amp; flag) != 0.
	/// </summary>
	[Flags]
	public enum PropertyCategories
	{
		None = 0,
		AppearanceCollection = 1 << 0,
		Bands = 1 << 1,
		ColScrollRegions = 1 << 2,
		ColumnFilters = 1 << 3,
		General = 1 << 4,
		Groups = 1 << 5,
		RowScrollRegions = 1 << 6,
		SortedColumns = 1 << 7,
		Summaries = 1 << 8,
		ValueLists = 1 << 9,
		All = AppearanceCollection | Bands | ColScrollRegions | ColumnFilters | General | Groups | RowScrollRegions | SortedColumns | Summaries | ValueLists
	}

	/// <summary>
	/// The 359 members have no explicit values and are numbered 0 to 358 by position, so new ids
	/// belong at the end. Several names match enums of the same name elsewhere in this namespace
	/// (Nullable, LoadStyle, Scrollbar), but these members are ids only and are distinct from those
	/// types.
	/// </summary>
	public enum PropertyIds
	{
		Activation,
		ActiveCardCaptionAppearance,
		Add,
		AddButtonCaption,
		AddNewBox,
		AddNewBoxStyle,
		AllowColMoving,
		AllowFixing,
		AllowGroupBy,
		AllowRowFiltering,
		AllowRowSummaries,
		Appearance,
		AutoPreviewEnabled,
		AutoPreviewField,
		AutoPreviewHidden,
		AutoPreviewMaxLines,
		Band,
		BandLabelAppearance,
		BandLabelBorderStyle,
		Bands,
		BorderStyle,
		BorderStyleCell,
		BorderStyleRow,
		ButtonAppearance,
		ButtonConnectorColor,
		ButtonConnectorStyle,
		ButtonDisplayStyle,
		ButtonStyle,
		Caption,
		CardCaptionAppearance,
		CardSettings,
		CardView,
		Case,
		Cell,
		CellAppearance,
		CellButtonAppearance,
		CellDisplayStyle,
		CellMultiLine,
		CellPadding,
		CellSpacing,
		Cells,
		CharacterCasing,
		CheckBoxAlignment,
		CheckBoxSynchronization,
		CheckBoxVisibility,
		CheckStateMember,
		Clear,
		ClearUnbound,
		ColHeaderLines,
		ColHeadersVisible,
		ColScrollRegions,
		ColSpan,
		Column,
		ColumnFilters,
		ColumnFormat,
		Columns,
		CompareValue,
		ComparisionOperator,
		LogicalOperator,
		SummaryType,
		SummaryPosition,
		DisplayFormat,
		SummaryDisplayArea,
		Formula,
		DataChanged,
		DefaultSelectedBackColor,
		DefaultSelectedForeColor,
		Description,
		DisplayMember,
		DropDownResizeHandleAppearance,
		DropDownResizeHandleStyle,
		DropDownSearchMethod,
		DropDownWidth,
		EditAreaDisplayStyle,
		Editor,
		EditorMaskForEditOnly,
		/// <summary>
		/// EmptyRowSettings sends this id when ShowEmptyRows changes, after InitializeFrom copies
		/// another instance, and when its empty area appearance changes, where the inner
		/// PropChangeInfo is passed along with it.
		/// </summary>
		EmptyRowSettings,
		ExcludeFromColumnChooser,
		ExclusiveColScrollRegion,
		Expandable,
		Expanded,
		ExpansionIndicator,
		FilterCellAppearance,
		FilterConditions,
		FilterDropDownButtonImage,
		FilterDropDownButtonImageActive,
		FilterOperandDropDownItems,
		FilterOperandStyle,
		FilterOperatorAppearance,
		FilterOperatorDefaultValue,
		FilterOperatorDropDownItems,
		FilterOperatorLocation,
		FilterOperatorsValueList,
		FixOnRight,
		Fixed,
		FormulaErrorAppearance,
		Group,
		GroupByBox,
		GroupByBoxStyle,
		GroupByColumnHeaderAppearance,
		GroupByHierarchicalMode,
		GroupByRowAppearance,
		GroupByRowConnectorAppearance,
		GroupBySummaryValueAppearance,
		GroupHeaderLines,
		GroupHeadersVisible,
		Groups,
		Header,
		HeaderAppearance,
		HeaderCheckBoxAlignment,
		HeaderCheckBoxSynchronization,
		HeaderCheckBoxVisibility,
		HeaderStyle,
		HeaderVisible,
		Height,
		Hidden,
		HiddenWhenGroupBy,
		ImeMode,
		Indentation,
		IndentationGroupByRow,
		IndentationGroupByRowExpansionIndicator,
		IsCardCompressed,
		IsGroupByColumn,
		Key,
		LabelPosition,
		Level,
		LevelCount,
		MaskDisplayMode,
		MaskLiteralsAppearance,
		MaxBandDepth,
		MaxDropDownItems,
		MaxRows,
		MaxWidth,
		MergedCellAppearance,
		MergedCellContentArea,
		MergedCellEvaluationType,
		MergedCellEvaluator,
		MergedCellStyle,
		MinDropDownItems,
		MinRows,
		MinWidth,
		Override,
		Position,
		PriorityScrolling,
		Prompt,
		PromptAppearance,
		PromptStyle,
		Remove,
		ReserveSortIndicatorSpaceWhenAutoSizing,
		RowEditTemplate,
		RowEditTemplateUIType,
		RowLayoutColumnInfo,
		RowLayoutStyle,
		RowPreviewAppearance,
		RowScrollRegions,
		RowSelectorAppearance,
		RowSelectorHeaderStyle,
		RowSelectorImages,
		RowSelectorStyle,
		RowSpacingAfter,
		RowSpacingBefore,
		ScrollBarLook,
		Selected,
		SelectedCardCaptionAppearance,
		SelectionOverlayBorderColor,
		SelectionOverlayBorderThickness,
		SelectionOverlayColor,
		ShowBandLabels,
		ShowInkButton,
		SortComparer,
		SpecialRowPromptField,
		SpecialRowSeparator,
		SpecialRowSeparatorHeight,
		/// <summary>
		/// The EmptyRowSettings.Style setter sends this id, and only when the new value differs
		/// from the current one and passes enum validation.
		/// </summary>
		Style,
		Summaries,
		SummaryButtonImage,
		SummaryFooterCaption,
		SummaryValue,
		SupportThemes,
		TabStop,
		ToolTipText,
		UseCustomTextRendering,
		UseEditorMaskSettings,
		UseFixedHeaders,
		UseScrollWindow,
		ValueBasedAppearance,
		ValueList,
		ValueLists,
		ValueMember,
		VisiblePosition,
		Width,
		ActiveAppearancesEnabled,
		ActiveCellBorderThickness,
		AddRowEditNotificationInterface,
		AllowAddNew,
		AllowColSizing,
		AllowColSwapping,
		AllowDelete,
		AllowGroupMoving,
		AllowGroupSwapping,
		AllowMultiCellOperations,
		AllowRowLayoutCellSizing,
		AllowRowLayoutCellSpanSizing,
		AllowRowLayoutColMoving,
		AllowRowLayoutLabelSizing,
		AllowRowLayoutLabelSpanSizing,
		AllowUpdate,
		AutoResizeColumnWidthOptions,
		BorderStyleCardArea,
		BorderStyleFilterCell,
		BorderStyleFilterOperator,
		BorderStyleFilterRow,
		BorderStyleHeader,
		BorderStyleRowSelector,
		BorderStyleSpecialRowSeparator,
		BorderStyleSummaryFooterCaption,
		BorderStyleSummaryValue,
		BorderStyleTemplateAddRow,
		CellClickAction,
		ColumnAutoSizeMode,
		ColumnHeaderTextOrientation,
		ColumnSizingArea,
		DefaultColWidth,
		DefaultRowHeight,
		DragDropIndicatorSettings,
		FilterClearButtonLocation,
		FilterRowPrompt,
		FilterRowSpacingAfter,
		FilterRowSpacingBefore,
		FilterUIProvider,
		FilterUIType,
		FixedRowIndicator,
		FixedRowSortOrder,
		FixedRowStyle,
		FixedRowsLimit,
		FormulaRowIndexSource,
		GroupByRowExpansionStyle,
		GroupByRowInitialExpansionState,
		GroupBySummaryDisplayStyle,
		GroupHeaderTextOrientation,
		HeaderClickAction,
		HeaderPlacement,
		MinRowHeight,
		MultiCellSelectionMode,
		RowEditTemplateRowSelectorImage,
		RowFilterAction,
		RowFilterMode,
		RowLayoutCellNavigationVertical,
		RowSelectorNumberStyle,
		RowSelectorWidth,
		RowSelectors,
		RowSizing,
		SelectTypeCell,
		SelectTypeCol,
		SelectTypeRow,
		SelectedAppearancesEnabled,
		SequenceFilterRow,
		SequenceFixedAddRow,
		SequenceSummaryRow,
		SummaryFooterCaptionVisible,
		SupportDataErrorInfo,
		TemplateAddRowPrompt,
		TemplateAddRowSpacingAfter,
		TemplateAddRowSpacingBefore,
		TipStyleCell,
		TipStyleHeader,
		TipStyleRowConnector,
		TipStyleScroll,
		WrapHeaderText,
		FixedHeaderIndicator,
		Scrollbar,
		SizingMode,
		AllowCardPrinting,
		AutoFitStyle,
		BorderStyleCaption,
		CaptionVisible,
		CellHottrackInvalidationStyle,
		ClipboardCellDelimiter,
		ClipboardCellSeparator,
		ClipboardRowSeparator,
		ColumnChooserEnabled,
		ColumnScrollbarSmallChange,
		FixedHeaderOffImage,
		FixedHeaderOnImage,
		FixedRowOffImage,
		FixedRowOnImage,
		InterBandSpacing,
		LoadStyle,
		MaxColScrollRegions,
		MaxRowScrollRegions,
		NewBandLoadStyle,
		NewColumnLoadStyle,
		RowConnectorColor,
		RowConnectorStyle,
		ScrollBounds,
		ScrollStyle,
		Scrollbars,
		TabNavigation,
		ViewStyle,
		ViewStyleBand,
		Layout,
		AutoCompleteMode,
		AutoEdit,
		AutoSizeEdit,
		AutoSizeMode,
		AutoSuggestFilterMode,
		ColumnChooserCaption,
		DataType,
		DefaultCellValue,
		EditorControl,
		FilterClearButtonVisible,
		FilterComparisonStyle,
		FilterComparisonType,
		FilterEvaluationTrigger,
		FormulaErrorValue,
		GroupByComparer,
		GroupByEvaluator,
		GroupByMode,
		HiddenWhenGroupByOverride,
		IgnoreMultiCellOperation,
		InvalidValueBehavior,
		LockedWidth,
		MaskClipMode,
		MaskDataMode,
		MaskInput,
		MaxLength,
		MaxValue,
		MaxValueExclusive,
		MinLength,
		MinValue,
		MinValueExclusive,
		NullText,
		Nullable,
		PadChar,
		PromptChar,
		ProportionalResize,
		RegexPattern,
		RowFilterComparer,
		ShowCalculatingText,
		SortComparisonType,
		SortIndicator,
		SpellChecker,
		TabIndex,
		VertScrollBar,
		AddButtonToolTipText,
		AutoPreviewIndentation,
		RowLayoutLabelStyle,
		ScrollTipField,
		CardCaption,
		PreviewAppearance,
		AllowLabelSizing,
		AllowSizing,
		AutoFit,
		CaptionField,
		CaptionLines,
		LabelWidth,
		MaxCardAreaCols,
		MaxCardAreaRows,
		ShowCaption
	}

	/// <summary>
	/// Synchronous is 0 and is the value of an unset field; Lazy is 1.
	/// </summary>
	public enum ProcessMode
	{
		Synchronous,
		Lazy
	}

	public enum ReserveSortIndicatorSpaceWhenAutoSizing
	{
		Default,
		Sortable,
		SortedColumns,
		WhenVisible
	}

	public enum RowArea
	{
		Cell,
		CellArea,
		GroupByRowArea,
		RowPreviewArea,
		RowSelectorArea
	}

	/// <summary>
	/// Default is 0 and None is 1, so a field that was never set reads as Default, not as None.
	/// </summary>
	public enum RowConnectorStyle
	{
		Default,
		None,
		Dotted,
		Dashed,
		Solid,
		Inset,
		Raised
	}

	/// <summary>
	/// PreloadRows is 0 and LoadOnDemand is 1.
	/// </summary>
	public enum LoadStyle
	{
		PreloadRows,
		LoadOnDemand
	}

	public enum RowEditTemplateDisplayMode
	{
		Modal,
		Modeless
	}

	/// <summary>
	/// Although marked as flags, only the last member has an explicit value: Default is 0,
	/// OnDoubleClickRow 1 and OnEnterEditMode 2, which happen to be single bits, so
	/// OnDoubleClickRow | RowSelectorImage is 5.
	/// </summary>
	[Flags]
	public enum RowEditTemplateUIType
	{
		Default,
		OnDoubleClickRow,
		OnEnterEditMode,
		/// <summary>
		/// The explicit 4 keeps this a separate bit; left to implicit numbering it would be 3,
		/// equal to OnDoubleClickRow | OnEnterEditMode, and the combinations could not be told
		/// apart.
		/// </summary>
		RowSelectorImage = 4
	}

	public enum RowFilterAction
	{
		Default,
		HideFilteredOutRows
	}

	/// <summary>
	/// Default is 0; AllRowsInBand is 1 and SiblingRowsOnly 2.
	/// </summary>
	public enum RowFilterMode
	{
		Default,
		AllRowsInBand,
		SiblingRowsOnly
	}

	public enum RowLayoutCellNavigation
	{
		Default,
		Adjacent,
		Snaking
	}

	public enum RowLayoutColumnInfoContext
	{
		Column,
		Group
	}

	public enum RowLayoutItemResizeType
	{
		SizeChange,
		SpanXChange,
		SpanYChange
	}

	public enum RowLayoutLabelStyle
	{
		Separate,
		WithCellData
	}

	public enum RowLayoutSizing
	{
		Default,
		None,
		Both,
		Horizontal,
		Vertical
	}

	/// <summary>
	/// This enum has no Default member; None is 0 and is what an unset field holds.
	/// </summary>
	public enum RowLayoutStyle
	{
		None,
		ColumnLayout,
		GroupLayout
	}

	/// <summary>
	/// Twelve single-bit members, 1 &lt;&lt; 0 to 1 &lt;&lt; 11; All is their union, 4095 (2^12 -
	/// 1). With None at 0, test a category with (value &amp; flag) != 0, since HasFlag(None) is
	/// true for any value.
	/// </summary>
	[Flags]
	public enum RowPropertyCategories
	{
		None = 0,
		Appearance = 1 << 0,
		CellActivation = 1 << 1,
		Description = 1 << 2,
		Editor = 1 << 3,
		Expanded = 1 << 4,
		Height = 1 << 5,
		Hidden = 1 << 6,
		IsCardCompressed = 1 << 7,
		Misc = 1 << 8,
		RowSpacingBeforeAfter = 1 << 9,
		UserData = 1 << 10,
		Value = 1 << 11,
		All = Appearance | CellActivation | Description | Editor | Expanded | Height | Hidden | IsCardCompressed | Misc | RowSpacingBeforeAfter | UserData | Value
	}

	public enum RowScrollAction
	{
		Bottom,
		LineDown,
		LineUp,
		PageDown,
		PageUp,
		Top
	}

	public enum RowSelectorNumberStyle
	{
		Default,
		None
	}

	/// <summary>
	/// Default is 0; the named modes follow as 1 to 5 in declaration order.
	/// </summary>
	public enum RowSizing
	{
		Default,
		Fixed,
		AutoFixed,
		AutoFree,
		Free,
		Sychronized
	}

	public enum RowSizingArea
	{
		Default,
		RowSelectorsOnly,
		RowBordersOnly
	}

	/// <summary>
	/// ShowIfNeeded is 0 and is the value of an unset field; Hide is 1 and Show 2.
	/// </summary>
	public enum Scrollbar
	{
		ShowIfNeeded,
		Hide,
		Show
	}

	public enum ScrollbarVisibility
	{
		Check,
		Hidden,
		Visible
	}

	/// <summary>
	/// Automatic is 0; Both, Horizontal, None and Vertical follow as 1 to 4, so None here is a real
	/// choice and not the zero value.
	/// </summary>
	public enum Scrollbars
	{
		Automatic,
		Both,
		Horizontal,
		None,
		Vertical
	}

	/// <summary>
	/// ScrollToLastItem is 0 and ScrollToFill 1.
	/// </summary>
	public enum ScrollBounds
	{
		ScrollToLastItem,
		ScrollToFill
	}

	public enum ScrollStyle
	{
		Deferred,
		Immediate
	}

	public enum SelectChange
	{
		Band,
		Col,
		Group,
		Cell,
		Row
	}

	/// <summary>
	/// Default is 0; the six named selection types follow as 1 to 6.
	/// </summary>
	public enum SelectType
	{
		Default,
		Extended,
		ExtendedAutoDrag,
		None,
		Single,
		SingleAutoDrag,
		UseOwnerCellValue
	}

	public enum ShowBandLabels
	{
		Default,
		All,
		FirstBandWithSpecifiedGroupByColumnsOnly,
		IntermediateBandsOnly,
		None
	}

	public enum ShowExpansionIndicator
	{
		Default,
		Always,
		CheckOnDisplay,
		CheckOnExpand,
		Never
	}

	public enum SiblingRow
	{
		First,
		Last,
		Next,
		Previous
	}

	public enum SizingMode
	{
		Free,
		Fixed
	}

	public enum SortComparisonType
	{
		Default,
		CaseInsensitive
	}

	/// <summary>
	/// None is 0, so an unset field reads as None; Disabled is 3.
	/// </summary>
	public enum SortIndicator
	{
		None,
		Ascending,
		Descending,
		Disabled
	}

	/// <summary>
	/// Default is 0 and carries no bit, while None is bit 0 (1), so an explicit None can be told
	/// apart from an unset value. The other members are bits 1 to 4 and combine: AfterHeaders |
	/// FilterRow is 2 | 8 = 10.
	/// </summary>
	[Flags]
	public enum SpecialRowSeparator
	{
		Default = 0,
		None = 1 << 0,
		AfterHeaders = 1 << 1,
		BeforeEmptyRow = 1 << 2,
		FilterRow = 1 << 3,
		TemplateAddRow = 1 << 4
	}

	/// <summary>
	/// Each area is one bit, Top 1 up to RootRowsFootersOnly 64, so areas combine: Top | Bottom is
	/// 5, and None (0) means no area is set.
	/// </summary>
	[Flags]
	public enum SummaryDisplayAreas
	{
		None = 0,
		Top = 1 << 0,
		TopFixed = 1 << 1,
		Bottom = 1 << 2,
		BottomFixed = 1 << 3,
		InGroupByRows = 1 << 4,
		GroupByRowsFooter = 1 << 5,
		RootRowsFootersOnly = 1 << 6
	}

	public enum SummaryPosition
	{
		Left,
		Center,
		Right,
		UseSummaryPositionColumn
	}

	/// <summary>
	/// Sum is 0 and so the value of an unset field; Custom, the last member, is 6.
	/// </summary>
	public enum SummaryType
	{
		Sum,
		Average,
		Minimum,
		Maximum,
		Count,
		Formula,
		Custom
	}

	public enum SupportDataErrorInfo
	{
		Default,
		None,
		CellsOnly,
		RowsAndCells,
		RowsOnly
	}

	public enum TabNavigation
	{
		NextCell,
		NextControl,
		NextControlOnLastCell
	}

	public enum TemplateAddRowLocation
	{
		None,
		Bottom,
		Top
	}

	public enum TipStyle
	{
		Default,
		Show,
		Hide
	}

	/// <summary>
	/// The underlying type is long, but the four bits used are 1, 2, 4 and 8, so all of them
	/// together are 15; None (0) means no state bit is set.
	/// </summary>
	[Flags]
	public enum UltraComboState : long
	{
		None = 0,
		Row = 1 << 0,
		IsDroppedDown = 1 << 1,
		HasEdit = 1 << 2,
		ValueProvidedByCheckedItemList = 1 << 3
	}

	public enum UltraComboAction
	{
		CloseDropdown,
		FirstRow,
		LastRow,
		NextRow,
		PageDown,
		PageUp,
		PrevRow,
		ToggleDropdown
	}

	/// <summary>
	/// The 53 actions are numbered 0 to 52 by position, AboveCell first and UndoRow last.
	/// </summary>
	public enum UltraGridAction
	{
		AboveCell,
		AboveRow,
		ActivateCell,
		BelowCell,
		BelowRow,
		CloseDropdown,
		CollapseRow,
		CommitRow,
		Copy,
		Cut,
		DeactivateCell,
		DeleteCells,
		DeleteRows,
		EnterEditMode,
		EnterEditModeAndDropdown,
		ExitEditMode,
		ExpandRow,
		FirstCellInBand,
		FirstCellInGrid,
		FirstCellInRow,
		FirstRowInBand,
		FirstRowInGrid,
		LastCellInBand,
		LastCellInGrid,
		LastCellInRow,
		LastRowInBand,
		LastRowInGrid,
		NextCell,
		NextCellByTab,
		NextCellInBand,
		NextRegion,
		NextRow,
		NextRowByTab,
		PageDownCell,
		PageDownRow,
		PageUpCell,
		PageUpRow,
		Paste,
		PrevCell,
		PrevCellByTab,
		PrevCellInBand,
		PrevRegion,
		PrevRow,
		PrevRowByTab,
		Redo,
		ToggleCellSel,
		ToggleCheckbox,
		ToggleDropdown,
		ToggleEditMode,
		ToggleRowSel,
		Undo,
		UndoCell,
		UndoRow
	}

	/// <summary>
	/// The underlying type is long and there is no zero member, so a state with no bit set is
	/// (UltraGridState)0 and has no name. The 25 members are bits 0 to 24: SwapDroppedDown is
	/// 16777216, and all bits together are 33554431 (2^25 - 1).
	/// </summary>
	[Flags]
	public enum UltraGridState : long
	{
		/// <summary>
		/// 1L makes each shift a long expression, matching the underlying type of the enum.
		/// </summary>
		AddRow = 1L << 0,
		CanCopy = 1L << 1,
		CanCut = 1L << 2,
		CanDeleteCells = 1L << 3,
		CanPaste = 1L << 4,
		CanRedo = 1L << 5,
		CanUndo = 1L << 6,
		Cell = 1L << 7,
		CellFirst = 1L << 8,
		CellLast = 1L << 9,
		CellMultiline = 1L << 10,
		FilterDroppedDown = 1L << 11,
		FilterRow = 1L << 12,
		FirstRowInGrid = 1L << 13,
		GroupByRow = 1L << 14,
		HasDropdown = 1L << 15,
		InEdit = 1L << 16,
		IsCheckbox = 1L << 17,
		IsDroppedDown = 1L << 18,
		LastRowInGrid = 1L << 19,
		Row = 1L << 20,
		RowDirty = 1L << 21,
		RowExpandable = 1L << 22,
		RowExpanded = 1L << 23,
		SwapDroppedDown = 1L << 24
	}

	/// <summary>
	/// OnRowChangeOrLostFocus is listed first and so is 0, the value of an unset field; OnUpdate is
	/// 4.
	/// </summary>
	public enum UpdateMode
	{
		OnRowChangeOrLostFocus,
		OnCellChange,
		OnCellChangeOrLostFocus,
		OnRowChange,
		OnUpdate
	}

	/// <summary>
	/// None is 0; Both, HorizontalOnly and VerticalOnly follow as 1 to 3, so Both is not a
	/// combination of the other two.
	/// </summary>
	public enum UseScrollWindow
	{
		None,
		Both,
		HorizontalOnly,
		VerticalOnly
	}

	public enum ViewStyle
	{
		MultiBand,
		SingleBand
	}

	public enum ViewStyleBand
	{
		Vertical,
		Horizontal,
		OutlookGroupBy
	}

	/// <summary>
	/// This flags enum is internal to the assembly; the three non-zero members are bits 1, 2 and 4,
	/// so SkipTopBorder | DrawLongParentConnector is 5, and None (0) means no special drawing.
	/// </summary>
	[Flags]
	internal enum ViewStyleSpecialFlags
	{
		None = 0,
		SkipTopBorder = 1 << 0,
		DrawShortParentConnector = 1 << 1,
		DrawLongParentConnector = 1 << 2
	}

	public enum VisibleRelation
	{
		First,
		Last,
		Next,
		Previous
	}

	/// <summary>
	/// The only member, OutsideRow, is 0, so every value of this type that was never set is
	/// OutsideRow.
	/// </summary>
	public enum VisibleRowDimensions
	{
		OutsideRow
	}

	/// <summary>
	/// The three constraints are bits 1, 2 and 4 and combine: MaxRows | MinRows is 6, and None (0)
	/// means no constraint is set.
	/// </summary>
	[Flags]
	public enum XsdConstraintFlags
	{
		None = 0,
		Enumeration = 1 << 0,
		MaxRows = 1 << 1,
		MinRows = 1 << 2
	}
}
