/*
 * Declares the option and state enumerations used across the grid namespace; they carry no
 * behavior, so each value's meaning comes from the code that reads it. Most enums list Default
 * first, so it takes value zero and is what an unset field or default(T) holds. Enums marked Flags
 * are bit sets meant to be combined with | and tested with &, and several of them keep bit 0 for
 * Default and build All from the remaining bits.
 */
using System;

namespace Infragistics.Win.UltraWinGrid
{
	public enum Activation
	{
		AllowEdit,
		ActivateOnly,
		Disabled,
		NoEdit
	}

	public enum AddNewBoxStyle
	{
		Full,
		Compact
	}

	public enum AddRowEditNotificationInterface
	{
		Default,
		ICancelAddNewAndIEditableObject,
		ICancelAddNewOrIEditableObject,
		IEditableObjectAndICancelAddNew,
		IEditableObjectOrICancelAddNew,
		ICancelAddNew,
		ICancelAddNewNotImplemented,
		IEditableObject,
		IEditableObjectNotImplemented
	}

	public enum AllowCardPrinting
	{
		Never,
		RootBandOnly
	}

	public enum AllowColMoving
	{
		Default,
		NotAllowed,
		WithinGroup,
		WithinBand
	}

	public enum AllowColSizing
	{
		Default,
		None,
		Synchronized,
		Free
	}

	public enum AllowColSwapping
	{
		Default,
		NotAllowed,
		WithinGroup,
		WithinBand
	}

	public enum AllowGroupMoving
	{
		Default,
		NotAllowed,
		WithinBand,
		WithinGroup
	}

	public enum AllowGroupSwapping
	{
		Default,
		NotAllowed,
		WithinBand
	}

	/// <summary>
	/// A bit set of clipboard-style operations; Default sits alone in bit 0, so testing (value
	/// &amp; Default) separates an unset choice from explicit operation bits.
	/// </summary>
	[Flags]
	public enum AllowMultiCellOperation
	{
		Default = 1,
		None = 0,
		Copy = 2,
		CopyWithHeaders = 4,
		Cut = 8,
		Delete = 16,
		Paste = 32,
		Undo = 64,
		Redo = 128,
		Reserved = 0x7FFFFF00,
		/// <summary>
		/// All is 0x7FFFFFFE: Copy through Redo (2+4+...+128 = 254) plus Reserved (0x7FFFFF00). It
		/// leaves out bit 0, so All never includes Default.
		/// </summary>
		All = 0x7FFFFFFE
	}

	public enum AllowRowSummaries
	{
		Default,
		True,
		False,
		BasedOnDataType,
		SingleSummary,
		SingleSummaryBasedOnDataType
	}

	public enum AutoFitStyle
	{
		None,
		ResizeAllColumns,
		ExtendLastColumn
	}

	[Flags]
	public enum AutoResizeColumnWidthOptions
	{
		/// <summary>
		/// Default is zero, so HasFlag(Default) is true for every value; compare with == to detect
		/// it.
		/// </summary>
		Default = 0,
		IncludeCells = 1,
		IncludeHeader = 2,
		IncludeSummaryRows = 4,
		/// <summary>
		/// All sets the low 16 bits, which cover IncludeCells, IncludeHeader and IncludeSummaryRows
		/// (1|2|4 = 7) but not None.
		/// </summary>
		All = 0xFFFF,
		/// <summary>
		/// None is 0x10000, outside All, so it is a bit of its own rather than the absence of bits.
		/// </summary>
		None = 0x10000
	}

	public enum BandOrigin
	{
		PreRowArea,
		RowSelector,
		RowCellArea
	}

	public enum ButtonDisplayStyle
	{
		OnMouseEnter,
		Always,
		OnCellActivate,
		OnRowActivate,
		Never
	}

	public enum CardCompressedState
	{
		Expanded,
		Compressed
	}

	public enum CardScrollbars
	{
		None,
		Horizontal
	}

	public enum CardStyle
	{
		MergedLabels,
		StandardLabels,
		VariableHeight,
		Compressed,
		Standard,
		CardAreaOnly
	}

	public enum Case
	{
		Unchanged,
		Lower,
		Upper
	}

	public enum CellClickAction
	{
		Default,
		Edit,
		RowSelect,
		CellSelect,
		EditAndSelectText
	}

	public enum CellDisplayStyle
	{
		Default,
		PlainText,
		FormattedText,
		FullEditorDisplay
	}

	public enum CellHottrackInvalidationStyle
	{
		Default,
		Always,
		Never,
		OnlyIfHottrackAppearance
	}

	[Flags]
	internal enum CellState
	{
		None = 0,
		Selected = 1,
		ActiveRow = 2,
		ActiveCell = 4,
		HotTrackedRow = 8,
		HotTrackedCell = 16
	}

	public enum ChildRow
	{
		First,
		Last
	}

	public enum ClipRowBehavior
	{
		Default,
		PixelBased,
		CellBased
	}

	/// <summary>
	/// Unlike most enums here, Default is last with value 3, so an unset ClippingOverride holds
	/// Auto.
	/// </summary>
	public enum ClippingOverride
	{
		Auto,
		Yes,
		No,
		Default
	}

	/// <summary>
	/// Values 4 and 5 are skipped; each left action is even and its right counterpart is the next
	/// odd value (0/1, 2/3, 6/7).
	/// </summary>
	public enum ColScrollAction
	{
		LineLeft = 0,
		LineRight = 1,
		PageLeft = 2,
		PageRight = 3,
		Left = 6,
		Right = 7
	}

	public enum ColumnAutoSizeMode
	{
		Default,
		None,
		VisibleRows,
		SiblingRowsOnly,
		AllRowsInBand
	}

	public enum ColumnChooserStyle
	{
		HiddenColumnsOnly,
		AllColumnsWithCheckBoxes,
		AllColumnsAndChildBandsWithCheckBoxes
	}

	public enum ColumnClipMode
	{
		Default,
		RepeatClippedColumns,
		SplitClippedColumns,
		CutOffColumns
	}

	public enum ColumnDisplayOrder
	{
		Alphabetical,
		SameAsGrid
	}

	public enum ColumnSizingArea
	{
		Default,
		HeadersOnly,
		CellsOnly,
		EntireColumn
	}

	internal enum ComboSelectedItemChangeContext
	{
		SelectedIndex,
		SelectedRow,
		Value,
		Text,
		ListChangedValue,
		ListChangedText
	}

	/// <summary>
	/// Members take implicit values 0 to 17 in declaration order, so inserting one shifts every
	/// later id.
	/// </summary>
	internal enum CommonEventIds
	{
		FilterRow,
		AfterSortChange,
		BeforeSortChange,
		BeforeColPosChanged,
		AfterColPosChanged,
		BeforeRowFilterDropDown,
		BeforeRowFilterChanged,
		AfterRowFilterChanged,
		BeforeCustomRowFilterDialog,
		BeforeRowFilterDropDownPopulate,
		FilterCellValueChanged,
		InitializeRowsCollection,
		BeforeColumnChooserDisplayed,
		BeforeBandHiddenChanged,
		AfterBandHiddenChanged,
		BeforeHeaderCheckStateChanged,
		AfterHeaderCheckStateChanged,
		AfterRowFilterDropDownPopulate
	}

	internal enum CurrentCursor
	{
		None,
		Valid,
		Invalid,
		HideColumnCursor,
		Default,
		Arrow,
		No,
		Hide
	}

	public enum DataErrorSource
	{
		CellUpdate,
		RowUpdate,
		RowAdd,
		RowDelete,
		Unspecified
	}

	internal enum DimOriginBase
	{
		Absolute,
		Normalized,
		OnScreen,
		Relative
	}

	internal enum DragObjectType
	{
		Column,
		Group
	}

	internal enum DragType
	{
		Bitmap
	}

	public enum DropDownSearchMethod
	{
		Default,
		Linear,
		Binary
	}

	internal enum DropLocation
	{
		Before,
		After
	}

	public enum EditAreaDisplayStyle
	{
		Default,
		DisplayTextAndPicture,
		DisplayText
	}

	public enum EmptyRowStyle
	{
		AlignWithDataRows,
		ExtendFirstCell,
		ExtendRowSelector,
		HideRowSelector,
		PrefixWithEmptyCell,
		/// <summary>
		/// An alias with the same value as ExtendRowSelector, so both names parse and compare
		/// equal.
		/// </summary>
		ExtendRowSelectors = ExtendRowSelector
	}

	/// <summary>
	/// Numbering starts at 1, so a zero ErrorType such as default(ErrorType) matches no member.
	/// </summary>
	public enum ErrorType
	{
		Data = 1,
		Mask = 2,
		Generic = 3,
		MultiCellOperation = 4,
		Printing = 5
	}

	public enum EventGroups
	{
		AllEvents,
		BeforeEvents,
		AfterEvents
	}

	public enum ExcludeFromColumnChooser
	{
		Default,
		True,
		False
	}

	public enum FilterClearButtonLocation
	{
		Default,
		Hidden,
		Cell,
		Row,
		RowAndCell
	}

	public enum FilterComparisionOperator
	{
		Equals,
		NotEquals,
		LessThan,
		LessThanOrEqualTo,
		GreaterThan,
		GreaterThanOrEqualTo,
		Like,
		Match,
		NotLike,
		DoesNotMatch,
		StartsWith,
		DoesNotStartWith,
		EndsWith,
		DoesNotEndWith,
		Contains,
		DoesNotContain,
		Custom
	}

	public enum FilterComparisonStyle
	{
		Default,
		ValueOnly,
		ValueOrDisplayText
	}

	public enum FilterComparisonType
	{
		Default,
		CaseInsensitive,
		CaseSensitive
	}

	public enum FilterEvaluationTrigger
	{
		Default,
		OnCellValueChange,
		OnLeaveCell,
		OnLeaveRow,
		OnEnterKey,
		OnEnterKeyOrLeaveCell,
		OnEnterKeyOrLeaveRow
	}

	public enum FilterLogicalOperator
	{
		And,
		Or
	}

	/// <summary>
	/// Default keeps bit 0; ShowAll is 254, every item bit from Blanks (2) to All (128), without
	/// Default.
	/// </summary>
	[Flags]
	public enum FilterOperandDropDownItems
	{
		ShowNone = 0,
		Default = 1,
		Blanks = 2,
		NonBlanks = 4,
		Errors = 8,
		NonErrors = 16,
		Custom = 32,
		CellValues = 64,
		All = 128,
		ShowAll = 254,
		/// <summary>
		/// DefaultItems is 2|4|32|64|128 = 230, which is ShowAll without Errors and NonErrors.
		/// </summary>
		DefaultItems = Blanks | NonBlanks | Custom | CellValues | All
	}

	/// <summary>
	/// Names match FilterComparisionOperator shifted by one because Default takes zero: Equals is 1
	/// here and 0 there, and Custom has no counterpart, so a numeric cast between the two lands one
	/// member off.
	/// </summary>
	public enum FilterOperatorDefaultValue
	{
		Default,
		Equals,
		NotEquals,
		LessThan,
		LessThanOrEqualTo,
		GreaterThan,
		GreaterThanOrEqualTo,
		Like,
		Match,
		NotLike,
		DoesNotMatch,
		StartsWith,
		DoesNotStartWith,
		EndsWith,
		DoesNotEndWith,
		Contains,
		DoesNotContain
	}

	[Flags]
	public enum FilterOperatorDropDownItems
	{
		Default = 1,
		None = 0,
		Equals = 2,
		NotEquals = 4,
		LessThan = 8,
		LessThanOrEqualTo = 16,
		GreaterThan = 32,
		GreaterThanOrEqualTo = 64,
		Like = 128,
		Match = 256,
		NotLike = 512,
		DoesNotMatch = 1024,
		StartsWith = 2048,
		DoesNotStartWith = 4096,
		EndsWith = 8192,
		DoesNotEndWith = 16384,
		Contains = 32768,
		DoesNotContain = 65536,
		Reserved = 0x7FFE0000,
		/// <summary>
		/// All is 0x7FFFFFFE: the operator bits Equals through DoesNotContain (2 to 65536, summing
		/// to 0x1FFFE) plus Reserved (0x7FFE0000), again leaving Default's bit 0 clear.
		/// </summary>
		All = 0x7FFFFFFE
	}

	public enum FilterOperatorLocation
	{
		Default,
		Hidden,
		AboveOperand,
		WithOperand
	}

	public enum FilterUIType
	{
		Default,
		HeaderIcons,
		FilterRow
	}

	internal enum FilterValueListOptions
	{
		None,
		CellValuesOnly,
		FilterUIProvider,
		Default,
		AlwaysCascade
	}

	public enum FixedHeaderIndicator
	{
		Default,
		None,
		Button,
		InSwapDropDown
	}

	public enum FixedRowIndicator
	{
		Default,
		None,
		Button
	}

	public enum FixedRowSortOrder
	{
		Default,
		FixOrder,
		Sorted
	}

	public enum FixedRowStyle
	{
		Default,
		Top,
		Bottom
	}

	[Flags]
	internal enum ForceActive
	{
		None = 0,
		Row = 1,
		Cell = 2
	}

	public enum FormulaRowIndexSource
	{
		Default,
		ListIndex,
		RowIndex,
		VisibleIndex
	}

	public enum GridCellProxyPropertyIds
	{
		Appearance,
		BorderStyle,
		ButtonStyle,
		ColumnKey,
		EditAppearance,
		HotTrackAppearance,
		UseGridAppearances
	}
}
