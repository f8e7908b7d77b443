// Event arguments of the grid's events: each holds what the code that raises the event hands it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Layout;
using CellValuesCollection = Infragistics.Win.UltraWinGrid.MultiCellOperationInfo.CellValuesCollection;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Event arguments for the grid's AfterCardCompressedStateChanged event.</summary>
	public class AfterCardCompressedStateChangedEventArgs : EventArgs
	{
		private UltraGridRow row;
		private CardCompressedState oldState;

		/// <summary>Constructor.</summary>
		public AfterCardCompressedStateChangedEventArgs( UltraGridRow row, CardCompressedState oldState )
		{
			this.row = row;
			this.oldState = oldState;
		}

		/// <summary>The row handed to the event.</summary>
		public UltraGridRow Row
		{
			get { return this.row; }
		}

		/// <summary>The oldState handed to the event.</summary>
		public CardCompressedState OldState
		{
			get { return this.oldState; }
		}
	}

	/// <summary>Event arguments for the grid's AfterCardsScroll event.</summary>
	public class AfterCardsScrollEventArgs : EventArgs
	{
		private RowsCollection rows;

		/// <summary>Constructor.</summary>
		public AfterCardsScrollEventArgs( RowsCollection rows )
		{
			this.rows = rows;
		}

		/// <summary>The rows handed to the event.</summary>
		public RowsCollection Rows
		{
			get { return this.rows; }
		}
	}

	/// <summary>Event arguments for the grid's AfterHeaderCheckStateChanged event.</summary>
	public class AfterHeaderCheckStateChangedEventArgs : EventArgs
	{
		private UltraGridColumn column;
		private RowsCollection rows;

		/// <summary>Constructor.</summary>
		public AfterHeaderCheckStateChangedEventArgs( UltraGridColumn column, RowsCollection rows )
		{
			this.column = column;
			this.rows = rows;
		}

		/// <summary>The column handed to the event.</summary>
		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		/// <summary>The rows handed to the event.</summary>
		public RowsCollection Rows
		{
			get { return this.rows; }
		}
	}

	/// <summary>Event arguments for the grid's AfterRowFilterChanged event.</summary>
	public class AfterRowFilterChangedEventArgs : EventArgs
	{
		private UltraGridColumn column;
		private ColumnFilter newColumnFilter;

		/// <summary>Constructor.</summary>
		public AfterRowFilterChangedEventArgs( UltraGridColumn column, ColumnFilter newColumnFilter )
		{
			this.column = column;
			this.newColumnFilter = newColumnFilter;
		}

		/// <summary>The column handed to the event.</summary>
		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		/// <summary>The newColumnFilter handed to the event.</summary>
		public ColumnFilter NewColumnFilter
		{
			get { return this.newColumnFilter; }
		}
	}

	/// <summary>Event arguments for the grid's AfterRowLayoutItemResized event.</summary>
	public class AfterRowLayoutItemResizedEventArgs : EventArgs
	{
		private ILayoutItem layoutItem;
		private RowLayoutItemResizeType resizeType;
		private Size newSize;

		/// <summary>Constructor.</summary>
		public AfterRowLayoutItemResizedEventArgs( ILayoutItem layoutItem, RowLayoutItemResizeType resizeType, Size newSize )
		{
			this.layoutItem = layoutItem;
			this.resizeType = resizeType;
			this.newSize = newSize;
		}

		/// <summary>Constructor for an item whose size was changed (auto-sized); the new size is the item's preferred size.</summary>
		public AfterRowLayoutItemResizedEventArgs( ILayoutItem layoutItem )
			: this( layoutItem, RowLayoutItemResizeType.SizeChange )
		{
		}

		/// <summary>Constructor for an item whose size or span was changed; the new size is the item's preferred size.</summary>
		public AfterRowLayoutItemResizedEventArgs( ILayoutItem layoutItem, RowLayoutItemResizeType resizeType )
			: this( layoutItem, resizeType, null != layoutItem ? layoutItem.PreferredSize : Size.Empty )
		{
		}

		/// <summary>The layoutItem handed to the event.</summary>
		public ILayoutItem LayoutItem
		{
			get { return this.layoutItem; }
		}

		/// <summary>The resizeType handed to the event.</summary>
		public RowLayoutItemResizeType ResizeType
		{
			get { return this.resizeType; }
		}

		/// <summary>The newSize handed to the event.</summary>
		public Size NewSize
		{
			get { return this.newSize; }
		}
	}

	/// <summary>Event arguments for the grid's AfterSelectChange event.</summary>
	public class AfterSelectChangeEventArgs : EventArgs
	{
		private Type type;

		/// <summary>Constructor.</summary>
		public AfterSelectChangeEventArgs( Type type )
		{
			this.type = type;
		}

		/// <summary>The type handed to the event.</summary>
		public Type Type
		{
			get { return this.type; }
		}
	}

	/// <summary>Event arguments for the grid's AfterSummaryDialog event.</summary>
	public class AfterSummaryDialogEventArgs : EventArgs
	{
		private UltraGridColumn column;
		private bool summariesChanged;

		/// <summary>Constructor.</summary>
		public AfterSummaryDialogEventArgs( UltraGridColumn column, bool summariesChanged )
		{
			this.column = column;
			this.summariesChanged = summariesChanged;
		}

		/// <summary>The column handed to the event.</summary>
		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		/// <summary>The summariesChanged handed to the event.</summary>
		public bool SummariesChanged
		{
			get { return this.summariesChanged; }
		}
	}

	/// <summary>Event arguments for the grid's Band event.</summary>
	public class BandEventArgs : EventArgs
	{
		private UltraGridBand band;

		/// <summary>Constructor.</summary>
		public BandEventArgs( UltraGridBand band )
		{
			this.band = band;
		}

		/// <summary>The band handed to the event.</summary>
		public UltraGridBand Band
		{
			get { return this.band; }
		}
	}

	/// <summary>Event arguments for the grid's BeforeCardCompressedStateChanged event.</summary>
	public class BeforeCardCompressedStateChangedEventArgs : CancelEventArgs
	{
		private UltraGridRow row;
		private CardCompressedState oldState;

		/// <summary>Constructor.</summary>
		public BeforeCardCompressedStateChangedEventArgs( UltraGridRow row, CardCompressedState oldState )
		{
			this.row = row;
			this.oldState = oldState;
		}

		/// <summary>The row handed to the event.</summary>
		public UltraGridRow Row
		{
			get { return this.row; }
		}

		/// <summary>The oldState handed to the event.</summary>
		public CardCompressedState OldState
		{
			get { return this.oldState; }
		}
	}

	/// <summary>Event arguments for the grid's BeforeCellUpdate event.</summary>
	public class BeforeCellUpdateEventArgs : CancelEventArgs
	{
		private UltraGridRow row;
		private UltraGridColumn column;
		private object newValue;

		/// <summary>Constructor.</summary>
		public BeforeCellUpdateEventArgs( UltraGridRow row, UltraGridColumn column, object newValue )
		{
			this.row = row;
			this.column = column;
			this.newValue = newValue;
		}

		/// <summary>The cell being updated: the row's cell of the column.</summary>
		public UltraGridCell Cell
		{
			get { return this.row.Cells[ this.column ]; }
		}

		/// <summary>The column handed to the event.</summary>
		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		/// <summary>The newValue handed to the event.</summary>
		public object NewValue
		{
			get { return this.newValue; }
		}
	}

	/// <summary>Event arguments for the grid's BeforeColPosChanged event.</summary>
	public class BeforeColPosChangedEventArgs : CancelEventArgs
	{
		private PosChanged posChanged;
		private ColumnHeader[] columns;

		/// <summary>Constructor.</summary>
		public BeforeColPosChangedEventArgs( PosChanged posChanged, ColumnHeader[] columns )
		{
			this.posChanged = posChanged;
			this.columns = columns;
		}

		/// <summary>The posChanged handed to the event.</summary>
		public PosChanged PosChanged
		{
			get { return this.posChanged; }
		}

		/// <summary>The columns handed to the event.</summary>
		public ColumnHeader[] Columns
		{
			get { return this.columns; }
		}
	}

	/// <summary>Event arguments for the grid's BeforeColRegionScroll event.</summary>
	public class BeforeColRegionScrollEventArgs : CancelEventArgs
	{
		private ColScrollRegion newState;
		private ColScrollRegion oldState;

		/// <summary>Constructor.</summary>
		public BeforeColRegionScrollEventArgs( ColScrollRegion newState, ColScrollRegion oldState )
		{
			this.newState = newState;
			this.oldState = oldState;
		}

		/// <summary>The newState handed to the event.</summary>
		public ColScrollRegion NewState
		{
			get { return this.newState; }
		}

		/// <summary>The oldState handed to the event.</summary>
		public ColScrollRegion OldState
		{
			get { return this.oldState; }
		}
	}

	/// <summary>Event arguments for the grid's BeforeColRegionSplit event.</summary>
	public class BeforeColRegionSplitEventArgs : CancelEventArgs
	{
		private ColScrollRegion originalColScrollRegion;
		private ColScrollRegion newColScrollRegion;

		/// <summary>Constructor.</summary>
		public BeforeColRegionSplitEventArgs( ColScrollRegion originalColScrollRegion, ColScrollRegion newColScrollRegion )
		{
			this.originalColScrollRegion = originalColScrollRegion;
			this.newColScrollRegion = newColScrollRegion;
		}

		/// <summary>The originalColScrollRegion handed to the event.</summary>
		public ColScrollRegion OriginalColScrollRegion
		{
			get { return this.originalColScrollRegion; }
		}

		/// <summary>The newColScrollRegion handed to the event.</summary>
		public ColScrollRegion NewColScrollRegion
		{
			get { return this.newColScrollRegion; }
		}
	}

	/// <summary>Event arguments for the grid's BeforeDisplayDataErrorTooltip event.</summary>
	public class BeforeDisplayDataErrorTooltipEventArgs : CancelEventArgs
	{
		private UltraGridRow row;
		private UltraGridColumn column;
		private IDataErrorInfo dataErrorInfo;
		private string tooltipText;

		/// <summary>Constructor.</summary>
		public BeforeDisplayDataErrorTooltipEventArgs( UltraGridRow row, UltraGridColumn column, IDataErrorInfo dataErrorInfo, string tooltipText )
		{
			this.row = row;
			this.column = column;
			this.dataErrorInfo = dataErrorInfo;
			this.tooltipText = tooltipText;
		}

		/// <summary>The row handed to the event.</summary>
		public UltraGridRow Row
		{
			get { return this.row; }
		}

		/// <summary>The column handed to the event.</summary>
		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		/// <summary>The dataErrorInfo handed to the event.</summary>
		public IDataErrorInfo DataErrorInfo
		{
			get { return this.dataErrorInfo; }
		}

		/// <summary>The tooltipText handed to the event.</summary>
		public string TooltipText
		{
			get { return this.tooltipText; }
			set { this.tooltipText = value; }
		}
	}

	/// <summary>Event arguments for the grid's BeforeGroupPosChanged event.</summary>
	public class BeforeGroupPosChangedEventArgs : CancelEventArgs
	{
		private PosChanged posChanged;
		private GroupHeader[] groups;

		/// <summary>Constructor.</summary>
		public BeforeGroupPosChangedEventArgs( PosChanged posChanged, GroupHeader[] groups )
		{
			this.posChanged = posChanged;
			this.groups = groups;
		}

		/// <summary>The posChanged handed to the event.</summary>
		public PosChanged PosChanged
		{
			get { return this.posChanged; }
		}

		/// <summary>The groups handed to the event.</summary>
		public GroupHeader[] Groups
		{
			get { return this.groups; }
		}
	}

	/// <summary>Event arguments for the grid's BeforeHeaderCheckStateChanged event.</summary>
	public class BeforeHeaderCheckStateChangedEventArgs : CancelEventArgs
	{
		private UltraGridColumn column;
		private RowsCollection rows;
		private CheckState newCheckState;
		private CheckState currentCheckState;
		private bool isCancelable;

		/// <summary>Constructor.</summary>
		public BeforeHeaderCheckStateChangedEventArgs( UltraGridColumn column, RowsCollection rows, CheckState newCheckState, CheckState currentCheckState, bool isCancelable )
		{
			this.column = column;
			this.rows = rows;
			this.newCheckState = newCheckState;
			this.currentCheckState = currentCheckState;
			this.isCancelable = isCancelable;
		}

		/// <summary>The column handed to the event.</summary>
		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		/// <summary>The rows handed to the event.</summary>
		public RowsCollection Rows
		{
			get { return this.rows; }
		}

		/// <summary>The newCheckState handed to the event.</summary>
		public CheckState NewCheckState
		{
			get { return this.newCheckState; }
			set { this.newCheckState = value; }
		}

		/// <summary>The currentCheckState handed to the event.</summary>
		public CheckState CurrentCheckState
		{
			get { return this.currentCheckState; }
		}

		/// <summary>The isCancelable handed to the event.</summary>
		public bool IsCancelable
		{
			get { return this.isCancelable; }
		}
	}

	/// <summary>Event arguments for the grid's BeforeMultiCellOperation event.</summary>
	public class BeforeMultiCellOperationEventArgs : CancelEventArgs
	{
		private MultiCellOperation operation;
		private CellValuesCollection cells;

		/// <summary>Constructor.</summary>
		public BeforeMultiCellOperationEventArgs( MultiCellOperation operation, CellValuesCollection cells )
		{
			this.operation = operation;
			this.cells = cells;
		}

		/// <summary>The operation handed to the event.</summary>
		public MultiCellOperation Operation
		{
			get { return this.operation; }
		}

		/// <summary>The cells handed to the event.</summary>
		public CellValuesCollection Cells
		{
			get { return this.cells; }
		}
	}

	/// <summary>Event arguments for the grid's BeforeRowInsert event.</summary>
	public class BeforeRowInsertEventArgs : CancelEventArgs
	{
		private UltraGridBand band;
		private UltraGridRow parentRow;

		/// <summary>Constructor.</summary>
		public BeforeRowInsertEventArgs( UltraGridBand band, UltraGridRow parentRow )
		{
			this.band = band;
			this.parentRow = parentRow;
		}

		/// <summary>The band handed to the event.</summary>
		public UltraGridBand Band
		{
			get { return this.band; }
		}

		/// <summary>The parentRow handed to the event.</summary>
		public UltraGridRow ParentRow
		{
			get { return this.parentRow; }
		}
	}

	/// <summary>Event arguments for the grid's BeforeRowLayoutItemResized event.</summary>
	public class BeforeRowLayoutItemResizedEventArgs : CancelEventArgs
	{
		private ILayoutItem layoutItem;
		private Size oldSize;
		private Size newSize;
		private RowLayoutItemResizeType resizeType = RowLayoutItemResizeType.SizeChange;
		private int oldSpan;
		private int newSpan;

		/// <summary>Constructor.</summary>
		public BeforeRowLayoutItemResizedEventArgs( ILayoutItem layoutItem, Size oldSize, Size newSize )
		{
			this.layoutItem = layoutItem;
			this.oldSize = oldSize;
			this.newSize = newSize;
		}

		/// <summary>Constructor for a change of the span of an item (or of its label span).</summary>
		public BeforeRowLayoutItemResizedEventArgs( ILayoutItem layoutItem, Size oldSize, Size newSize, RowLayoutItemResizeType resizeType, int oldSpan, int newSpan )
			: this( layoutItem, oldSize, newSize )
		{
			this.resizeType = resizeType;
			this.oldSpan = oldSpan;
			this.newSpan = newSpan;
		}

		/// <summary>Whether the size or a span of the item is being changed.</summary>
		public RowLayoutItemResizeType ResizeType
		{
			get { return this.resizeType; }
		}

		/// <summary>The span before the change.</summary>
		public int OldSpan
		{
			get { return this.oldSpan; }
		}

		/// <summary>The span the item gets; the handler may change it.</summary>
		public int NewSpan
		{
			get { return this.newSpan; }
			set { this.newSpan = value; }
		}

		/// <summary>The layoutItem handed to the event.</summary>
		public ILayoutItem LayoutItem
		{
			get { return this.layoutItem; }
		}

		/// <summary>The oldSize handed to the event.</summary>
		public Size OldSize
		{
			get { return this.oldSize; }
		}

		/// <summary>The newSize handed to the event.</summary>
		public Size NewSize
		{
			get { return this.newSize; }
			set { this.newSize = value; }
		}
	}

	/// <summary>Event arguments for the grid's BeforeRowRegionScroll event.</summary>
	public class BeforeRowRegionScrollEventArgs : CancelEventArgs
	{
		private RowScrollRegion newState;
		private RowScrollRegion oldState;

		/// <summary>Constructor.</summary>
		public BeforeRowRegionScrollEventArgs( RowScrollRegion newState, RowScrollRegion oldState )
		{
			this.newState = newState;
			this.oldState = oldState;
		}

		/// <summary>The newState handed to the event.</summary>
		public RowScrollRegion NewState
		{
			get { return this.newState; }
		}

		/// <summary>The oldState handed to the event.</summary>
		public RowScrollRegion OldState
		{
			get { return this.oldState; }
		}
	}

	/// <summary>Event arguments for the grid's BeforeRowRegionSplit event.</summary>
	public class BeforeRowRegionSplitEventArgs : CancelEventArgs
	{
		private RowScrollRegion originalRowScrollRegion;
		private RowScrollRegion newRowScrollRegion;

		/// <summary>Constructor.</summary>
		public BeforeRowRegionSplitEventArgs( RowScrollRegion originalRowScrollRegion, RowScrollRegion newRowScrollRegion )
		{
			this.originalRowScrollRegion = originalRowScrollRegion;
			this.newRowScrollRegion = newRowScrollRegion;
		}

		/// <summary>The originalRowScrollRegion handed to the event.</summary>
		public RowScrollRegion OriginalRowScrollRegion
		{
			get { return this.originalRowScrollRegion; }
		}

		/// <summary>The newRowScrollRegion handed to the event.</summary>
		public RowScrollRegion NewRowScrollRegion
		{
			get { return this.newRowScrollRegion; }
		}
	}

	/// <summary>Event arguments for the grid's BeforeRowResize event.</summary>
	public class BeforeRowResizeEventArgs : CancelEventArgs
	{
		private UltraGridRow row;
		private int newHeight;

		/// <summary>Constructor.</summary>
		public BeforeRowResizeEventArgs( UltraGridRow row, int newHeight )
		{
			this.row = row;
			this.newHeight = newHeight;
		}

		/// <summary>The row handed to the event.</summary>
		public UltraGridRow Row
		{
			get { return this.row; }
		}

		/// <summary>The newHeight handed to the event.</summary>
		public int NewHeight
		{
			get { return this.newHeight; }
		}
	}

	/// <summary>Event arguments for the grid's BeforeRowsDeleted event.</summary>
	public class BeforeRowsDeletedEventArgs : CancelEventArgs
	{
		private UltraGridRow[] rows;
		private bool displayPromptMsg;

		/// <summary>Constructor.</summary>
		public BeforeRowsDeletedEventArgs( UltraGridRow[] rows, bool displayPromptMsg )
		{
			this.rows = rows;
			this.displayPromptMsg = displayPromptMsg;
		}

		/// <summary>The rows handed to the event.</summary>
		public UltraGridRow[] Rows
		{
			get { return this.rows; }
		}

		/// <summary>The displayPromptMsg handed to the event.</summary>
		public bool DisplayPromptMsg
		{
			get { return this.displayPromptMsg; }
			set { this.displayPromptMsg = value; }
		}
	}

	/// <summary>Event arguments for the grid's BeforeSelectChange event.</summary>
	public class BeforeSelectChangeEventArgs : CancelEventArgs
	{
		private Type type;
		private Selected newSelections;

		/// <summary>Constructor.</summary>
		public BeforeSelectChangeEventArgs( Type type, Selected newSelections )
		{
			this.type = type;
			this.newSelections = newSelections;
		}

		/// <summary>The type handed to the event.</summary>
		public Type Type
		{
			get { return this.type; }
		}

		/// <summary>The newSelections handed to the event.</summary>
		public Selected NewSelections
		{
			get { return this.newSelections; }
		}
	}

	/// <summary>Event arguments for the grid's BeforeSortChange event.</summary>
	public class BeforeSortChangeEventArgs : CancelEventArgs
	{
		private UltraGridBand band;
		private SortedColumnsCollection sortedColumns;
		private ProcessMode processMode = ProcessMode.Synchronous;

		/// <summary>Constructor.</summary>
		public BeforeSortChangeEventArgs( UltraGridBand band, SortedColumnsCollection sortedColumns )
		{
			this.band = band;
			this.sortedColumns = sortedColumns;
		}

		/// <summary>The band handed to the event.</summary>
		public UltraGridBand Band
		{
			get { return this.band; }
		}

		/// <summary>The sortedColumns handed to the event.</summary>
		public SortedColumnsCollection SortedColumns
		{
			get { return this.sortedColumns; }
		}

		/// <summary>Gets or sets the ProcessMode.</summary>
		public ProcessMode ProcessMode
		{
			get { return this.processMode; }
			set { this.processMode = value; }
		}
	}

	/// <summary>Event arguments for the grid's Cell event.</summary>
	public class CellEventArgs : EventArgs
	{
		private UltraGridCell cell;

		/// <summary>Constructor.</summary>
		public CellEventArgs( UltraGridCell cell )
		{
			this.cell = cell;
		}

		/// <summary>Constructor for the cell of the row in the column.</summary>
		public CellEventArgs( UltraGridRow row, UltraGridColumn column )
			: this( row.Cells[column] )
		{
		}

		/// <summary>The cell handed to the event.</summary>
		public UltraGridCell Cell
		{
			get { return this.cell; }
		}
	}

	/// <summary>Event arguments for the grid's ClickCell event.</summary>
	public class ClickCellEventArgs : EventArgs
	{
		private UltraGridCell cell;

		/// <summary>Constructor.</summary>
		public ClickCellEventArgs( UltraGridCell cell )
		{
			this.cell = cell;
		}

		/// <summary>The cell handed to the event.</summary>
		public UltraGridCell Cell
		{
			get { return this.cell; }
		}
	}

	/// <summary>Event arguments for the grid's DoubleClickCell event.</summary>
	public class DoubleClickCellEventArgs : EventArgs
	{
		private UltraGridCell cell;

		/// <summary>Constructor.</summary>
		public DoubleClickCellEventArgs( UltraGridCell cell )
		{
			this.cell = cell;
		}

		/// <summary>The cell handed to the event.</summary>
		public UltraGridCell Cell
		{
			get { return this.cell; }
		}
	}

	/// <summary>Event arguments for the grid's DoubleClickHeader event.</summary>
	public class DoubleClickHeaderEventArgs : EventArgs
	{
		private HeaderBase header;

		/// <summary>Constructor.</summary>
		public DoubleClickHeaderEventArgs( HeaderBase header )
		{
			this.header = header;
		}

		/// <summary>The header handed to the event.</summary>
		public HeaderBase Header
		{
			get { return this.header; }
		}
	}

	/// <summary>Event arguments for the grid's DoubleClickRow event.</summary>
	public class DoubleClickRowEventArgs : EventArgs
	{
		private UltraGridRow row;
		private RowArea rowArea;

		/// <summary>Constructor.</summary>
		public DoubleClickRowEventArgs( UltraGridRow row, RowArea rowArea )
		{
			this.row = row;
			this.rowArea = rowArea;
		}

		/// <summary>The row handed to the event.</summary>
		public UltraGridRow Row
		{
			get { return this.row; }
		}

		/// <summary>The rowArea handed to the event.</summary>
		public RowArea RowArea
		{
			get { return this.rowArea; }
		}
	}

	/// <summary>Event arguments for the grid's FilterCellValueChanged event.</summary>
	public class FilterCellValueChangedEventArgs : EventArgs
	{
		private UltraGridFilterCell filterCell;
		private bool applyNewFilter;

		/// <summary>Constructor.</summary>
		public FilterCellValueChangedEventArgs( UltraGridFilterCell filterCell, bool applyNewFilter )
		{
			this.filterCell = filterCell;
			this.applyNewFilter = applyNewFilter;
		}

		/// <summary>The filterCell handed to the event.</summary>
		public UltraGridFilterCell FilterCell
		{
			get { return this.filterCell; }
		}

		/// <summary>The applyNewFilter handed to the event.</summary>
		public bool ApplyNewFilter
		{
			get { return this.applyNewFilter; }
			set { this.applyNewFilter = value; }
		}
	}

	/// <summary>Event arguments for the grid's InitializeRow event.</summary>
	public class InitializeRowEventArgs : EventArgs
	{
		private UltraGridRow row;
		private bool reInitialize;

		/// <summary>Constructor.</summary>
		public InitializeRowEventArgs( UltraGridRow row, bool reInitialize )
		{
			this.row = row;
			this.reInitialize = reInitialize;
		}

		/// <summary>The row handed to the event.</summary>
		public UltraGridRow Row
		{
			get { return this.row; }
		}

		/// <summary>The reInitialize handed to the event.</summary>
		public bool ReInitialize
		{
			get { return this.reInitialize; }
		}
	}

	/// <summary>Event arguments for the grid's InitializeRowsCollection event.</summary>
	public class InitializeRowsCollectionEventArgs : EventArgs
	{
		private RowsCollection rows;

		/// <summary>Constructor.</summary>
		public InitializeRowsCollectionEventArgs( RowsCollection rows )
		{
			this.rows = rows;
		}

		/// <summary>The rows handed to the event.</summary>
		public RowsCollection Rows
		{
			get { return this.rows; }
		}
	}

	/// <summary>Event arguments for the grid's InitializeTemplateAddRow event.</summary>
	public class InitializeTemplateAddRowEventArgs : EventArgs
	{
		private UltraGridRow templateAddRow;

		/// <summary>Constructor.</summary>
		public InitializeTemplateAddRowEventArgs( UltraGridRow templateAddRow )
		{
			this.templateAddRow = templateAddRow;
		}

		/// <summary>The templateAddRow handed to the event.</summary>
		public UltraGridRow TemplateAddRow
		{
			get { return this.templateAddRow; }
		}
	}

	/// <summary>Event arguments for the grid's cancelable row events (BeforeRowExpanded, BeforeRowUpdate ...).</summary>
	public class CancelableRowEventArgs : CancelEventArgs
	{
		private UltraGridRow row;

		/// <summary>Constructor.</summary>
		public CancelableRowEventArgs( UltraGridRow row )
		{
			this.row = row;
		}

		/// <summary>The row handed to the event.</summary>
		public UltraGridRow Row
		{
			get { return this.row; }
		}
	}

	/// <summary>Event arguments for the grid's cancelable cell events.</summary>
	public class CancelableCellEventArgs : CancelEventArgs
	{
		private UltraGridCell cell;

		/// <summary>Constructor.</summary>
		public CancelableCellEventArgs( UltraGridCell cell )
		{
			this.cell = cell;
		}

		/// <summary>The cell handed to the event.</summary>
		public UltraGridCell Cell
		{
			get { return this.cell; }
		}
	}

	/// <summary>Event arguments for the grid's Row event.</summary>
	public class RowEventArgs : EventArgs
	{
		private UltraGridRow row;

		/// <summary>Constructor.</summary>
		public RowEventArgs( UltraGridRow row )
		{
			this.row = row;
		}

		/// <summary>The row handed to the event.</summary>
		public UltraGridRow Row
		{
			get { return this.row; }
		}
	}

	/// <summary>Event arguments for the grid's InitializeLayout event.</summary>
	public class InitializeLayoutEventArgs : EventArgs
	{
		private UltraGridLayout layout;

		/// <summary>Constructor.</summary>
		public InitializeLayoutEventArgs( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		/// <summary>The layout that was bound to the data source.</summary>
		public UltraGridLayout Layout
		{
			get { return this.layout; }
		}
	}
}
