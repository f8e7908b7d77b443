using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Holds the settings a layout or a band applies to its rows, cells and headers. A band's override
	/// takes precedence over the layout's; properties left at their default values defer to the next level.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public partial class UltraGridOverride : SubObjectBase, ISerializable
	{
		#region OverrideAppearanceIndex

		/// <summary>
		/// Identifies the appearances an override holds.
		/// </summary>
		public enum OverrideAppearanceIndex
		{
			ActiveCardCaption,
			ActiveCell,
			ActiveRow,
			ActiveRowCellAppearance,
			AddRowAppearance,
			AddRowCellAppearance,
			CardArea,
			CardCaption,
			Cell,
			CellButton,
			DataErrorCellAppearance,
			DataErrorRowAppearance,
			DataErrorRowSelectorAppearance,
			EditCell,
			EmptyRows,
			FilterCellAppearance,
			FilterCellAppearanceActive,
			FilterClearButtonAppearance,
			FilterOperatorAppearance,
			FilterRowAppearance,
			FilterRowAppearanceActive,
			FilteredInCellAppearance,
			FilteredInRowAppearance,
			FilteredOutCellAppearance,
			FilteredOutRowAppearance,
			FixedCellAppearance,
			FixedHeaderAppearance,
			FixedRowAppearance,
			FixedRowCellAppearance,
			FormulaErrorAppearance,
			GroupByColumn,
			GroupByColumnHeader,
			GroupBySummaryValueAppearance,
			Header,
			HotTrackCellAppearance,
			HotTrackHeaderAppearance,
			HotTrackRowAppearance,
			HotTrackRowCellAppearance,
			MergedCellAppearance,
			ReadOnlyCellAppearance,
			Row,
			RowAlternate,
			RowPreview,
			RowSelector,
			RowSelectorHeaderAppearance,
			SelectedCardCaption,
			SelectedCell,
			SelectedRow,
			SpecialRowSeparatorAppearance,
			SummaryFooterAppearance,
			SummaryFooterCaptionAppearance,
			SummaryValueAppearance,
			TemplateAddRowAppearance,
			TemplateAddRowCellAppearance,
			LastValue = TemplateAddRowCellAppearance
		}

		#endregion // OverrideAppearanceIndex

		#region Member Variables

		private UltraGridLayout layout;
		private AppearanceHolder[] appearanceHolders;
		private DragDropIndicatorSettings dragDropIndicatorSettings;

		private DefaultableBoolean activeAppearancesEnabled = DefaultableBoolean.Default;
		private int activeCellBorderThickness = -1;
		private AddRowEditNotificationInterface addRowEditNotificationInterface = AddRowEditNotificationInterface.Default;
		private AllowAddNew allowAddNew = AllowAddNew.Default;
		private AllowColMoving allowColMoving = AllowColMoving.Default;
		private AllowColSizing allowColSizing = AllowColSizing.Default;
		private AllowColSwapping allowColSwapping = AllowColSwapping.Default;
		private DefaultableBoolean allowDelete = DefaultableBoolean.Default;
		private DefaultableBoolean allowGroupBy = DefaultableBoolean.Default;
		private AllowGroupMoving allowGroupMoving = AllowGroupMoving.Default;
		private AllowGroupSwapping allowGroupSwapping = AllowGroupSwapping.Default;
		private AllowMultiCellOperation allowMultiCellOperations = AllowMultiCellOperation.Default;
		private DefaultableBoolean allowRowFiltering = DefaultableBoolean.Default;
		private RowLayoutSizing allowRowLayoutCellSizing = RowLayoutSizing.Default;
		private GridBagLayoutAllowSpanSizing allowRowLayoutCellSpanSizing = GridBagLayoutAllowSpanSizing.Default;
		private GridBagLayoutAllowMoving allowRowLayoutColMoving = GridBagLayoutAllowMoving.Default;
		private RowLayoutSizing allowRowLayoutLabelSizing = RowLayoutSizing.Default;
		private GridBagLayoutAllowSpanSizing allowRowLayoutLabelSpanSizing = GridBagLayoutAllowSpanSizing.Default;
		private AllowRowSummaries allowRowSummaries = AllowRowSummaries.Default;
		private DefaultableBoolean allowUpdate = DefaultableBoolean.Default;
		private AutoResizeColumnWidthOptions autoResizeColumnWidthOptions = AutoResizeColumnWidthOptions.Default;
		private UIElementBorderStyle borderStyleCardArea = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleCell = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleFilterCell = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleFilterOperator = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleFilterRow = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleHeader = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleRow = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleRowSelector = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleSpecialRowSeparator = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleSummaryFooterCaption = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleSummaryValue = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleTemplateAddRow = UIElementBorderStyle.Default;
		private UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;
		private CellClickAction cellClickAction = CellClickAction.Default;
		private int cellPadding = -1;
		private int cellSpacing = -1;
		private ColumnAutoSizeMode columnAutoSizeMode = ColumnAutoSizeMode.Default;
		private TextOrientationInfo columnHeaderTextOrientation = null;
		private ColumnSizingArea columnSizingArea = ColumnSizingArea.Default;
		private int defaultColWidth = -1;
		private int defaultRowHeight = -1;
		private ShowExpansionIndicator expansionIndicator = ShowExpansionIndicator.Default;
		private FilterClearButtonLocation filterClearButtonLocation = FilterClearButtonLocation.Default;
		private FilterOperandDropDownItems filterOperandDropDownItems = FilterOperandDropDownItems.Default;
		private string filterRowPrompt = null;
		private int filterRowSpacingAfter = -1;
		private int filterRowSpacingBefore = -1;
		private IFilterUIProvider filterUIProvider = null;
		private FilterUIType filterUIType = FilterUIType.Default;
		private FixedRowIndicator fixedRowIndicator = FixedRowIndicator.Default;
		private FixedRowSortOrder fixedRowSortOrder = FixedRowSortOrder.Default;
		private FixedRowStyle fixedRowStyle = FixedRowStyle.Default;
		private int fixedRowsLimit = -1;
		private FormulaRowIndexSource formulaRowIndexSource = FormulaRowIndexSource.Default;
		private GroupByRowExpansionStyle groupByRowExpansionStyle = GroupByRowExpansionStyle.Default;
		private GroupByRowInitialExpansionState groupByRowInitialExpansionState = GroupByRowInitialExpansionState.Default;
		private GroupBySummaryDisplayStyle groupBySummaryDisplayStyle = GroupBySummaryDisplayStyle.Default;
		private TextOrientationInfo groupHeaderTextOrientation = null;
		private HeaderCheckBoxAlignment headerCheckBoxAlignment = HeaderCheckBoxAlignment.Default;
		private HeaderCheckBoxSynchronization headerCheckBoxSynchronization = HeaderCheckBoxSynchronization.Default;
		private HeaderCheckBoxVisibility headerCheckBoxVisibility = HeaderCheckBoxVisibility.Default;
		private HeaderClickAction headerClickAction = HeaderClickAction.Default;
		private HeaderPlacement headerPlacement = HeaderPlacement.Default;
		private HeaderStyle headerStyle = HeaderStyle.Default;
		private int minRowHeight = -1;
		private MultiCellSelectionMode multiCellSelectionMode = MultiCellSelectionMode.Inherit;
		private ReserveSortIndicatorSpaceWhenAutoSizing reserveSortIndicatorSpaceWhenAutoSizing = ReserveSortIndicatorSpaceWhenAutoSizing.Default;
		private Image rowEditTemplateRowSelectorImage = null;
		private RowEditTemplateUIType rowEditTemplateUIType = RowEditTemplateUIType.Default;
		private RowFilterAction rowFilterAction = RowFilterAction.Default;
		private RowFilterMode rowFilterMode = RowFilterMode.Default;
		private RowLayoutCellNavigation rowLayoutCellNavigationVertical = RowLayoutCellNavigation.Default;
		private RowSelectorNumberStyle rowSelectorNumberStyle = RowSelectorNumberStyle.Default;
		private HeaderStyle rowSelectorStyle = HeaderStyle.Default;
		private int rowSelectorWidth = -1;
		private DefaultableBoolean rowSelectors = DefaultableBoolean.Default;
		private RowSizing rowSizing = RowSizing.Default;
		private int rowSpacingAfter = -1;
		private int rowSpacingBefore = -1;
		private SelectType selectTypeCell = SelectType.Default;
		private SelectType selectTypeCol = SelectType.Default;
		private SelectType selectTypeRow = SelectType.Default;
		private DefaultableBoolean selectedAppearancesEnabled = DefaultableBoolean.Default;
		private int sequenceFilterRow = -1;
		private int sequenceFixedAddRow = -1;
		private int sequenceSummaryRow = -1;
		private SpecialRowSeparator specialRowSeparator = SpecialRowSeparator.Default;
		private int specialRowSeparatorHeight = -1;
		private DefaultableBoolean summaryFooterCaptionVisible = DefaultableBoolean.Default;
		private SupportDataErrorInfo supportDataErrorInfo = SupportDataErrorInfo.Default;
		private string templateAddRowPrompt = null;
		private int templateAddRowSpacingAfter = -1;
		private int templateAddRowSpacingBefore = -1;
		private TipStyle tipStyleCell = TipStyle.Default;
		private TipStyle tipStyleHeader = TipStyle.Default;
		private TipStyle tipStyleRowConnector = TipStyle.Default;
		private TipStyle tipStyleScroll = TipStyle.Default;
		private DefaultableBoolean wrapHeaderText = DefaultableBoolean.Default;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Creates an override that is not yet part of a layout.
		/// </summary>
		public UltraGridOverride()
		{
		}

		internal UltraGridOverride( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		protected UltraGridOverride( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				SerializationEntry entry = enumerator.Current;

				if ( entry.ObjectType == typeof( AppearanceHolder ) )
				{
					int index;
					if ( int.TryParse( entry.Name, out index ) && index >= 0 && index <= (int)OverrideAppearanceIndex.LastValue )
					{
						AppearanceHolder holder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						if ( null != holder )
						{
							holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
							this.AppearanceHolders[index] = holder;
						}
					}
					continue;
				}

				switch ( entry.Name )
				{
					case "Tag":
						this.DeserializeTag( entry );
						break;
					case "DragDropIndicatorSettings":
						this.dragDropIndicatorSettings = (DragDropIndicatorSettings)Utils.DeserializeProperty( entry, typeof( DragDropIndicatorSettings ), null );
						if ( null != this.dragDropIndicatorSettings )
							this.dragDropIndicatorSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;
					case "ActiveAppearancesEnabled":
						this.activeAppearancesEnabled = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.activeAppearancesEnabled );
						break;
					case "ActiveCellBorderThickness":
						this.activeCellBorderThickness = (int)Utils.DeserializeProperty( entry, typeof( int ), this.activeCellBorderThickness );
						break;
					case "AddRowEditNotificationInterface":
						this.addRowEditNotificationInterface = (AddRowEditNotificationInterface)Utils.DeserializeProperty( entry, typeof( AddRowEditNotificationInterface ), this.addRowEditNotificationInterface );
						break;
					case "AllowAddNew":
						this.allowAddNew = (AllowAddNew)Utils.DeserializeProperty( entry, typeof( AllowAddNew ), this.allowAddNew );
						break;
					case "AllowColMoving":
						this.allowColMoving = (AllowColMoving)Utils.DeserializeProperty( entry, typeof( AllowColMoving ), this.allowColMoving );
						break;
					case "AllowColSizing":
						this.allowColSizing = (AllowColSizing)Utils.DeserializeProperty( entry, typeof( AllowColSizing ), this.allowColSizing );
						break;
					case "AllowColSwapping":
						this.allowColSwapping = (AllowColSwapping)Utils.DeserializeProperty( entry, typeof( AllowColSwapping ), this.allowColSwapping );
						break;
					case "AllowDelete":
						this.allowDelete = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowDelete );
						break;
					case "AllowGroupBy":
						this.allowGroupBy = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowGroupBy );
						break;
					case "AllowGroupMoving":
						this.allowGroupMoving = (AllowGroupMoving)Utils.DeserializeProperty( entry, typeof( AllowGroupMoving ), this.allowGroupMoving );
						break;
					case "AllowGroupSwapping":
						this.allowGroupSwapping = (AllowGroupSwapping)Utils.DeserializeProperty( entry, typeof( AllowGroupSwapping ), this.allowGroupSwapping );
						break;
					case "AllowMultiCellOperations":
						this.allowMultiCellOperations = (AllowMultiCellOperation)Utils.DeserializeProperty( entry, typeof( AllowMultiCellOperation ), this.allowMultiCellOperations );
						break;
					case "AllowRowFiltering":
						this.allowRowFiltering = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowRowFiltering );
						break;
					case "AllowRowLayoutCellSizing":
						this.allowRowLayoutCellSizing = (RowLayoutSizing)Utils.DeserializeProperty( entry, typeof( RowLayoutSizing ), this.allowRowLayoutCellSizing );
						break;
					case "AllowRowLayoutCellSpanSizing":
						this.allowRowLayoutCellSpanSizing = (GridBagLayoutAllowSpanSizing)Utils.DeserializeProperty( entry, typeof( GridBagLayoutAllowSpanSizing ), this.allowRowLayoutCellSpanSizing );
						break;
					case "AllowRowLayoutColMoving":
						this.allowRowLayoutColMoving = (GridBagLayoutAllowMoving)Utils.DeserializeProperty( entry, typeof( GridBagLayoutAllowMoving ), this.allowRowLayoutColMoving );
						break;
					case "AllowRowLayoutLabelSizing":
						this.allowRowLayoutLabelSizing = (RowLayoutSizing)Utils.DeserializeProperty( entry, typeof( RowLayoutSizing ), this.allowRowLayoutLabelSizing );
						break;
					case "AllowRowLayoutLabelSpanSizing":
						this.allowRowLayoutLabelSpanSizing = (GridBagLayoutAllowSpanSizing)Utils.DeserializeProperty( entry, typeof( GridBagLayoutAllowSpanSizing ), this.allowRowLayoutLabelSpanSizing );
						break;
					case "AllowRowSummaries":
						this.allowRowSummaries = (AllowRowSummaries)Utils.DeserializeProperty( entry, typeof( AllowRowSummaries ), this.allowRowSummaries );
						break;
					case "AllowUpdate":
						this.allowUpdate = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowUpdate );
						break;
					case "AutoResizeColumnWidthOptions":
						this.autoResizeColumnWidthOptions = (AutoResizeColumnWidthOptions)Utils.DeserializeProperty( entry, typeof( AutoResizeColumnWidthOptions ), this.autoResizeColumnWidthOptions );
						break;
					case "BorderStyleCardArea":
						this.borderStyleCardArea = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleCardArea );
						break;
					case "BorderStyleCell":
						this.borderStyleCell = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleCell );
						break;
					case "BorderStyleFilterCell":
						this.borderStyleFilterCell = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleFilterCell );
						break;
					case "BorderStyleFilterOperator":
						this.borderStyleFilterOperator = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleFilterOperator );
						break;
					case "BorderStyleFilterRow":
						this.borderStyleFilterRow = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleFilterRow );
						break;
					case "BorderStyleHeader":
						this.borderStyleHeader = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleHeader );
						break;
					case "BorderStyleRow":
						this.borderStyleRow = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleRow );
						break;
					case "BorderStyleRowSelector":
						this.borderStyleRowSelector = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleRowSelector );
						break;
					case "BorderStyleSpecialRowSeparator":
						this.borderStyleSpecialRowSeparator = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleSpecialRowSeparator );
						break;
					case "BorderStyleSummaryFooterCaption":
						this.borderStyleSummaryFooterCaption = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleSummaryFooterCaption );
						break;
					case "BorderStyleSummaryValue":
						this.borderStyleSummaryValue = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleSummaryValue );
						break;
					case "BorderStyleTemplateAddRow":
						this.borderStyleTemplateAddRow = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleTemplateAddRow );
						break;
					case "ButtonStyle":
						this.buttonStyle = (UIElementButtonStyle)Utils.DeserializeProperty( entry, typeof( UIElementButtonStyle ), this.buttonStyle );
						break;
					case "CellClickAction":
						this.cellClickAction = (CellClickAction)Utils.DeserializeProperty( entry, typeof( CellClickAction ), this.cellClickAction );
						break;
					case "CellPadding":
						this.cellPadding = (int)Utils.DeserializeProperty( entry, typeof( int ), this.cellPadding );
						break;
					case "CellSpacing":
						this.cellSpacing = (int)Utils.DeserializeProperty( entry, typeof( int ), this.cellSpacing );
						break;
					case "ColumnAutoSizeMode":
						this.columnAutoSizeMode = (ColumnAutoSizeMode)Utils.DeserializeProperty( entry, typeof( ColumnAutoSizeMode ), this.columnAutoSizeMode );
						break;
					case "ColumnHeaderTextOrientation":
						this.columnHeaderTextOrientation = (TextOrientationInfo)Utils.DeserializeProperty( entry, typeof( TextOrientationInfo ), this.columnHeaderTextOrientation );
						break;
					case "ColumnSizingArea":
						this.columnSizingArea = (ColumnSizingArea)Utils.DeserializeProperty( entry, typeof( ColumnSizingArea ), this.columnSizingArea );
						break;
					case "DefaultColWidth":
						this.defaultColWidth = (int)Utils.DeserializeProperty( entry, typeof( int ), this.defaultColWidth );
						break;
					case "DefaultRowHeight":
						this.defaultRowHeight = (int)Utils.DeserializeProperty( entry, typeof( int ), this.defaultRowHeight );
						break;
					case "ExpansionIndicator":
						this.expansionIndicator = (ShowExpansionIndicator)Utils.DeserializeProperty( entry, typeof( ShowExpansionIndicator ), this.expansionIndicator );
						break;
					case "FilterClearButtonLocation":
						this.filterClearButtonLocation = (FilterClearButtonLocation)Utils.DeserializeProperty( entry, typeof( FilterClearButtonLocation ), this.filterClearButtonLocation );
						break;
					case "FilterOperandDropDownItems":
						this.filterOperandDropDownItems = (FilterOperandDropDownItems)Utils.DeserializeProperty( entry, typeof( FilterOperandDropDownItems ), this.filterOperandDropDownItems );
						break;
					case "FilterRowPrompt":
						this.filterRowPrompt = (string)Utils.DeserializeProperty( entry, typeof( string ), this.filterRowPrompt );
						break;
					case "FilterRowSpacingAfter":
						this.filterRowSpacingAfter = (int)Utils.DeserializeProperty( entry, typeof( int ), this.filterRowSpacingAfter );
						break;
					case "FilterRowSpacingBefore":
						this.filterRowSpacingBefore = (int)Utils.DeserializeProperty( entry, typeof( int ), this.filterRowSpacingBefore );
						break;
					case "FilterUIProvider":
						this.filterUIProvider = (IFilterUIProvider)Utils.DeserializeProperty( entry, typeof( IFilterUIProvider ), this.filterUIProvider );
						break;
					case "FilterUIType":
						this.filterUIType = (FilterUIType)Utils.DeserializeProperty( entry, typeof( FilterUIType ), this.filterUIType );
						break;
					case "FixedRowIndicator":
						this.fixedRowIndicator = (FixedRowIndicator)Utils.DeserializeProperty( entry, typeof( FixedRowIndicator ), this.fixedRowIndicator );
						break;
					case "FixedRowSortOrder":
						this.fixedRowSortOrder = (FixedRowSortOrder)Utils.DeserializeProperty( entry, typeof( FixedRowSortOrder ), this.fixedRowSortOrder );
						break;
					case "FixedRowStyle":
						this.fixedRowStyle = (FixedRowStyle)Utils.DeserializeProperty( entry, typeof( FixedRowStyle ), this.fixedRowStyle );
						break;
					case "FixedRowsLimit":
						this.fixedRowsLimit = (int)Utils.DeserializeProperty( entry, typeof( int ), this.fixedRowsLimit );
						break;
					case "FormulaRowIndexSource":
						this.formulaRowIndexSource = (FormulaRowIndexSource)Utils.DeserializeProperty( entry, typeof( FormulaRowIndexSource ), this.formulaRowIndexSource );
						break;
					case "GroupByRowExpansionStyle":
						this.groupByRowExpansionStyle = (GroupByRowExpansionStyle)Utils.DeserializeProperty( entry, typeof( GroupByRowExpansionStyle ), this.groupByRowExpansionStyle );
						break;
					case "GroupByRowInitialExpansionState":
						this.groupByRowInitialExpansionState = (GroupByRowInitialExpansionState)Utils.DeserializeProperty( entry, typeof( GroupByRowInitialExpansionState ), this.groupByRowInitialExpansionState );
						break;
					case "GroupBySummaryDisplayStyle":
						this.groupBySummaryDisplayStyle = (GroupBySummaryDisplayStyle)Utils.DeserializeProperty( entry, typeof( GroupBySummaryDisplayStyle ), this.groupBySummaryDisplayStyle );
						break;
					case "GroupHeaderTextOrientation":
						this.groupHeaderTextOrientation = (TextOrientationInfo)Utils.DeserializeProperty( entry, typeof( TextOrientationInfo ), this.groupHeaderTextOrientation );
						break;
					case "HeaderCheckBoxAlignment":
						this.headerCheckBoxAlignment = (HeaderCheckBoxAlignment)Utils.DeserializeProperty( entry, typeof( HeaderCheckBoxAlignment ), this.headerCheckBoxAlignment );
						break;
					case "HeaderCheckBoxSynchronization":
						this.headerCheckBoxSynchronization = (HeaderCheckBoxSynchronization)Utils.DeserializeProperty( entry, typeof( HeaderCheckBoxSynchronization ), this.headerCheckBoxSynchronization );
						break;
					case "HeaderCheckBoxVisibility":
						this.headerCheckBoxVisibility = (HeaderCheckBoxVisibility)Utils.DeserializeProperty( entry, typeof( HeaderCheckBoxVisibility ), this.headerCheckBoxVisibility );
						break;
					case "HeaderClickAction":
						this.headerClickAction = (HeaderClickAction)Utils.DeserializeProperty( entry, typeof( HeaderClickAction ), this.headerClickAction );
						break;
					case "HeaderPlacement":
						this.headerPlacement = (HeaderPlacement)Utils.DeserializeProperty( entry, typeof( HeaderPlacement ), this.headerPlacement );
						break;
					case "HeaderStyle":
						this.headerStyle = (HeaderStyle)Utils.DeserializeProperty( entry, typeof( HeaderStyle ), this.headerStyle );
						break;
					case "MinRowHeight":
						this.minRowHeight = (int)Utils.DeserializeProperty( entry, typeof( int ), this.minRowHeight );
						break;
					case "MultiCellSelectionMode":
						this.multiCellSelectionMode = (MultiCellSelectionMode)Utils.DeserializeProperty( entry, typeof( MultiCellSelectionMode ), this.multiCellSelectionMode );
						break;
					case "ReserveSortIndicatorSpaceWhenAutoSizing":
						this.reserveSortIndicatorSpaceWhenAutoSizing = (ReserveSortIndicatorSpaceWhenAutoSizing)Utils.DeserializeProperty( entry, typeof( ReserveSortIndicatorSpaceWhenAutoSizing ), this.reserveSortIndicatorSpaceWhenAutoSizing );
						break;
					case "RowEditTemplateRowSelectorImage":
						this.rowEditTemplateRowSelectorImage = (Image)Utils.DeserializeProperty( entry, typeof( Image ), this.rowEditTemplateRowSelectorImage );
						break;
					case "RowEditTemplateUIType":
						this.rowEditTemplateUIType = (RowEditTemplateUIType)Utils.DeserializeProperty( entry, typeof( RowEditTemplateUIType ), this.rowEditTemplateUIType );
						break;
					case "RowFilterAction":
						this.rowFilterAction = (RowFilterAction)Utils.DeserializeProperty( entry, typeof( RowFilterAction ), this.rowFilterAction );
						break;
					case "RowFilterMode":
						this.rowFilterMode = (RowFilterMode)Utils.DeserializeProperty( entry, typeof( RowFilterMode ), this.rowFilterMode );
						break;
					case "RowLayoutCellNavigationVertical":
						this.rowLayoutCellNavigationVertical = (RowLayoutCellNavigation)Utils.DeserializeProperty( entry, typeof( RowLayoutCellNavigation ), this.rowLayoutCellNavigationVertical );
						break;
					case "RowSelectorNumberStyle":
						this.rowSelectorNumberStyle = (RowSelectorNumberStyle)Utils.DeserializeProperty( entry, typeof( RowSelectorNumberStyle ), this.rowSelectorNumberStyle );
						break;
					case "RowSelectorStyle":
						this.rowSelectorStyle = (HeaderStyle)Utils.DeserializeProperty( entry, typeof( HeaderStyle ), this.rowSelectorStyle );
						break;
					case "RowSelectorWidth":
						this.rowSelectorWidth = (int)Utils.DeserializeProperty( entry, typeof( int ), this.rowSelectorWidth );
						break;
					case "RowSelectors":
						this.rowSelectors = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.rowSelectors );
						break;
					case "RowSizing":
						this.rowSizing = (RowSizing)Utils.DeserializeProperty( entry, typeof( RowSizing ), this.rowSizing );
						break;
					case "RowSpacingAfter":
						this.rowSpacingAfter = (int)Utils.DeserializeProperty( entry, typeof( int ), this.rowSpacingAfter );
						break;
					case "RowSpacingBefore":
						this.rowSpacingBefore = (int)Utils.DeserializeProperty( entry, typeof( int ), this.rowSpacingBefore );
						break;
					case "SelectTypeCell":
						this.selectTypeCell = (SelectType)Utils.DeserializeProperty( entry, typeof( SelectType ), this.selectTypeCell );
						break;
					case "SelectTypeCol":
						this.selectTypeCol = (SelectType)Utils.DeserializeProperty( entry, typeof( SelectType ), this.selectTypeCol );
						break;
					case "SelectTypeRow":
						this.selectTypeRow = (SelectType)Utils.DeserializeProperty( entry, typeof( SelectType ), this.selectTypeRow );
						break;
					case "SelectedAppearancesEnabled":
						this.selectedAppearancesEnabled = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.selectedAppearancesEnabled );
						break;
					case "SequenceFilterRow":
						this.sequenceFilterRow = (int)Utils.DeserializeProperty( entry, typeof( int ), this.sequenceFilterRow );
						break;
					case "SequenceFixedAddRow":
						this.sequenceFixedAddRow = (int)Utils.DeserializeProperty( entry, typeof( int ), this.sequenceFixedAddRow );
						break;
					case "SequenceSummaryRow":
						this.sequenceSummaryRow = (int)Utils.DeserializeProperty( entry, typeof( int ), this.sequenceSummaryRow );
						break;
					case "SpecialRowSeparator":
						this.specialRowSeparator = (SpecialRowSeparator)Utils.DeserializeProperty( entry, typeof( SpecialRowSeparator ), this.specialRowSeparator );
						break;
					case "SpecialRowSeparatorHeight":
						this.specialRowSeparatorHeight = (int)Utils.DeserializeProperty( entry, typeof( int ), this.specialRowSeparatorHeight );
						break;
					case "SummaryFooterCaptionVisible":
						this.summaryFooterCaptionVisible = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.summaryFooterCaptionVisible );
						break;
					case "SupportDataErrorInfo":
						this.supportDataErrorInfo = (SupportDataErrorInfo)Utils.DeserializeProperty( entry, typeof( SupportDataErrorInfo ), this.supportDataErrorInfo );
						break;
					case "TemplateAddRowPrompt":
						this.templateAddRowPrompt = (string)Utils.DeserializeProperty( entry, typeof( string ), this.templateAddRowPrompt );
						break;
					case "TemplateAddRowSpacingAfter":
						this.templateAddRowSpacingAfter = (int)Utils.DeserializeProperty( entry, typeof( int ), this.templateAddRowSpacingAfter );
						break;
					case "TemplateAddRowSpacingBefore":
						this.templateAddRowSpacingBefore = (int)Utils.DeserializeProperty( entry, typeof( int ), this.templateAddRowSpacingBefore );
						break;
					case "TipStyleCell":
						this.tipStyleCell = (TipStyle)Utils.DeserializeProperty( entry, typeof( TipStyle ), this.tipStyleCell );
						break;
					case "TipStyleHeader":
						this.tipStyleHeader = (TipStyle)Utils.DeserializeProperty( entry, typeof( TipStyle ), this.tipStyleHeader );
						break;
					case "TipStyleRowConnector":
						this.tipStyleRowConnector = (TipStyle)Utils.DeserializeProperty( entry, typeof( TipStyle ), this.tipStyleRowConnector );
						break;
					case "TipStyleScroll":
						this.tipStyleScroll = (TipStyle)Utils.DeserializeProperty( entry, typeof( TipStyle ), this.tipStyleScroll );
						break;
					case "WrapHeaderText":
						this.wrapHeaderText = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.wrapHeaderText );
						break;
				}
			}
		}

		#endregion // Constructors

		#region Layout

		internal UltraGridLayout Layout
		{
			get
			{
				return this.layout;
			}
		}

		/// <summary>
		/// Attaches the override to a layout so that its appearances live in the layout's appearances collection.
		/// </summary>
		internal void InitLayout( UltraGridLayout layout )
		{
			this.layout = layout;
			this.InitAppearanceHolders();
		}

		internal void InitAppearanceHolders()
		{
			if ( null == this.appearanceHolders || null == this.layout )
				return;

			foreach ( AppearanceHolder holder in this.appearanceHolders )
			{
				if ( null != holder )
					holder.Collection = this.layout.Appearances;
			}
		}

		#endregion // Layout

		#region Appearances

		private AppearanceHolder[] AppearanceHolders
		{
			get
			{
				if ( null == this.appearanceHolders )
					this.appearanceHolders = new AppearanceHolder[ (int)OverrideAppearanceIndex.LastValue + 1 ];

				return this.appearanceHolders;
			}
		}

		/// <summary>
		/// Returns the appearance at the index, creating it if necessary.
		/// </summary>
		internal AppearanceBase GetAppearance( OverrideAppearanceIndex index )
		{
			AppearanceHolder holder = this.AppearanceHolders[(int)index];

			if ( null == holder )
			{
				holder = new AppearanceHolder();
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.AppearanceHolders[(int)index] = holder;
			}

			if ( null != this.layout )
				holder.Collection = this.layout.Appearances;

			return holder.Appearance;
		}

		internal void SetAppearance( OverrideAppearanceIndex index, AppearanceBase appearance )
		{
			AppearanceHolder holder = this.AppearanceHolders[(int)index];

			if ( null != holder && holder.HasAppearance && holder.Appearance == appearance )
				return;

			if ( null == holder )
			{
				holder = new AppearanceHolder();
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.AppearanceHolders[(int)index] = holder;
			}

			if ( null != this.layout )
				holder.Collection = this.layout.Appearances;

			holder.Appearance = appearance;
			this.NotifyPropChange( PropertyIds.Appearance );
		}

		/// <summary>
		/// Returns the appearance at the index or null if it was never set.
		/// </summary>
		internal AppearanceBase GetAppearanceIfAllocated( OverrideAppearanceIndex index )
		{
			if ( null == this.appearanceHolders )
				return null;

			AppearanceHolder holder = this.appearanceHolders[(int)index];
			return null != holder && holder.HasAppearance ? holder.Appearance : null;
		}

		internal bool HasAppearance( OverrideAppearanceIndex index )
		{
			return null != this.GetAppearanceIfAllocated( index );
		}

		/// <summary>
		/// The default appearance of the cells.
		/// </summary>
		public AppearanceBase CellAppearance
		{
			get
			{
				return this.GetAppearance( OverrideAppearanceIndex.Cell );
			}
			set
			{
				this.SetAppearance( OverrideAppearanceIndex.Cell, value );
			}
		}

		internal bool HasSelectedRowAppearance
		{
			get
			{
				return this.HasAppearance( OverrideAppearanceIndex.SelectedRow );
			}
		}

		#endregion // Appearances

		#region DragDropIndicatorSettings

		/// <summary>
		/// The images and color of the indicator shown while dragging headers.
		/// </summary>
		public DragDropIndicatorSettings DragDropIndicatorSettings
		{
			get
			{
				if ( null == this.dragDropIndicatorSettings )
				{
					this.dragDropIndicatorSettings = new DragDropIndicatorSettings();
					this.dragDropIndicatorSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.dragDropIndicatorSettings;
			}
		}

		internal bool HasDragDropIndicatorSettings
		{
			get
			{
				return null != this.dragDropIndicatorSettings;
			}
		}

		#endregion // DragDropIndicatorSettings

		#region Properties

		#region ActiveAppearancesEnabled

		/// <summary>
		/// Gets or sets the override setting for ActiveAppearancesEnabled.
		/// </summary>
		public DefaultableBoolean ActiveAppearancesEnabled
		{
			get
			{
				return this.activeAppearancesEnabled;
			}
			set
			{
				if ( value != this.activeAppearancesEnabled )
				{
					GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );
					this.activeAppearancesEnabled = value;
					this.NotifyPropChange( PropertyIds.ActiveAppearancesEnabled );
				}
			}
		}

		/// <summary>
		/// Returns true if ActiveAppearancesEnabled is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeActiveAppearancesEnabled()
		{
			return this.activeAppearancesEnabled != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets ActiveAppearancesEnabled to its default value.
		/// </summary>
		public void ResetActiveAppearancesEnabled()
		{
			this.ActiveAppearancesEnabled = DefaultableBoolean.Default;
		}

		#endregion // ActiveAppearancesEnabled

		#region ActiveCellBorderThickness

		/// <summary>
		/// Gets or sets the override setting for ActiveCellBorderThickness.
		/// </summary>
		public int ActiveCellBorderThickness
		{
			get
			{
				return this.activeCellBorderThickness;
			}
			set
			{
				if ( value != this.activeCellBorderThickness )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "ActiveCellBorderThickness", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.activeCellBorderThickness = value;
					this.NotifyPropChange( PropertyIds.ActiveCellBorderThickness );
				}
			}
		}

		/// <summary>
		/// Returns true if ActiveCellBorderThickness is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeActiveCellBorderThickness()
		{
			return this.activeCellBorderThickness != -1;
		}

		/// <summary>
		/// Resets ActiveCellBorderThickness to its default value.
		/// </summary>
		public void ResetActiveCellBorderThickness()
		{
			this.ActiveCellBorderThickness = -1;
		}

		#endregion // ActiveCellBorderThickness

		#region AddRowEditNotificationInterface

		/// <summary>
		/// Gets or sets the override setting for AddRowEditNotificationInterface.
		/// </summary>
		public AddRowEditNotificationInterface AddRowEditNotificationInterface
		{
			get
			{
				return this.addRowEditNotificationInterface;
			}
			set
			{
				if ( value != this.addRowEditNotificationInterface )
				{
					GridUtils.ValidateEnum( typeof( AddRowEditNotificationInterface ), value );
					this.addRowEditNotificationInterface = value;
					this.NotifyPropChange( PropertyIds.AddRowEditNotificationInterface );
				}
			}
		}

		/// <summary>
		/// Returns true if AddRowEditNotificationInterface is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAddRowEditNotificationInterface()
		{
			return this.addRowEditNotificationInterface != AddRowEditNotificationInterface.Default;
		}

		/// <summary>
		/// Resets AddRowEditNotificationInterface to its default value.
		/// </summary>
		public void ResetAddRowEditNotificationInterface()
		{
			this.AddRowEditNotificationInterface = AddRowEditNotificationInterface.Default;
		}

		#endregion // AddRowEditNotificationInterface

		#region AllowAddNew

		/// <summary>
		/// Gets or sets the override setting for AllowAddNew.
		/// </summary>
		public AllowAddNew AllowAddNew
		{
			get
			{
				return this.allowAddNew;
			}
			set
			{
				if ( value != this.allowAddNew )
				{
					GridUtils.ValidateEnum( typeof( AllowAddNew ), value );
					this.allowAddNew = value;
					this.NotifyPropChange( PropertyIds.AllowAddNew );
				}
			}
		}

		/// <summary>
		/// Returns true if AllowAddNew is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAllowAddNew()
		{
			return this.allowAddNew != AllowAddNew.Default;
		}

		/// <summary>
		/// Resets AllowAddNew to its default value.
		/// </summary>
		public void ResetAllowAddNew()
		{
			this.AllowAddNew = AllowAddNew.Default;
		}

		#endregion // AllowAddNew

		#region AllowColMoving

		/// <summary>
		/// Gets or sets the override setting for AllowColMoving.
		/// </summary>
		public AllowColMoving AllowColMoving
		{
			get
			{
				return this.allowColMoving;
			}
			set
			{
				if ( value != this.allowColMoving )
				{
					GridUtils.ValidateEnum( typeof( AllowColMoving ), value );
					this.allowColMoving = value;
					this.NotifyPropChange( PropertyIds.AllowColMoving );
				}
			}
		}

		/// <summary>
		/// Returns true if AllowColMoving is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAllowColMoving()
		{
			return this.allowColMoving != AllowColMoving.Default;
		}

		/// <summary>
		/// Resets AllowColMoving to its default value.
		/// </summary>
		public void ResetAllowColMoving()
		{
			this.AllowColMoving = AllowColMoving.Default;
		}

		#endregion // AllowColMoving

		#region AllowColSizing

		/// <summary>
		/// Gets or sets the override setting for AllowColSizing.
		/// </summary>
		public AllowColSizing AllowColSizing
		{
			get
			{
				return this.allowColSizing;
			}
			set
			{
				if ( value != this.allowColSizing )
				{
					GridUtils.ValidateEnum( typeof( AllowColSizing ), value );
					this.allowColSizing = value;
					this.NotifyPropChange( PropertyIds.AllowColSizing );
				}
			}
		}

		/// <summary>
		/// Returns true if AllowColSizing is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAllowColSizing()
		{
			return this.allowColSizing != AllowColSizing.Default;
		}

		/// <summary>
		/// Resets AllowColSizing to its default value.
		/// </summary>
		public void ResetAllowColSizing()
		{
			this.AllowColSizing = AllowColSizing.Default;
		}

		#endregion // AllowColSizing

		#region AllowColSwapping

		/// <summary>
		/// Gets or sets the override setting for AllowColSwapping.
		/// </summary>
		public AllowColSwapping AllowColSwapping
		{
			get
			{
				return this.allowColSwapping;
			}
			set
			{
				if ( value != this.allowColSwapping )
				{
					GridUtils.ValidateEnum( typeof( AllowColSwapping ), value );
					this.allowColSwapping = value;
					this.NotifyPropChange( PropertyIds.AllowColSwapping );
				}
			}
		}

		/// <summary>
		/// Returns true if AllowColSwapping is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAllowColSwapping()
		{
			return this.allowColSwapping != AllowColSwapping.Default;
		}

		/// <summary>
		/// Resets AllowColSwapping to its default value.
		/// </summary>
		public void ResetAllowColSwapping()
		{
			this.AllowColSwapping = AllowColSwapping.Default;
		}

		#endregion // AllowColSwapping

		#region AllowDelete

		/// <summary>
		/// Gets or sets the override setting for AllowDelete.
		/// </summary>
		public DefaultableBoolean AllowDelete
		{
			get
			{
				return this.allowDelete;
			}
			set
			{
				if ( value != this.allowDelete )
				{
					GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );
					this.allowDelete = value;
					this.NotifyPropChange( PropertyIds.AllowDelete );
				}
			}
		}

		/// <summary>
		/// Returns true if AllowDelete is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAllowDelete()
		{
			return this.allowDelete != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets AllowDelete to its default value.
		/// </summary>
		public void ResetAllowDelete()
		{
			this.AllowDelete = DefaultableBoolean.Default;
		}

		#endregion // AllowDelete

		#region AllowGroupBy

		/// <summary>
		/// Gets or sets the override setting for AllowGroupBy.
		/// </summary>
		public DefaultableBoolean AllowGroupBy
		{
			get
			{
				return this.allowGroupBy;
			}
			set
			{
				if ( value != this.allowGroupBy )
				{
					GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );
					this.allowGroupBy = value;
					this.NotifyPropChange( PropertyIds.AllowGroupBy );
				}
			}
		}

		/// <summary>
		/// Returns true if AllowGroupBy is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAllowGroupBy()
		{
			return this.allowGroupBy != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets AllowGroupBy to its default value.
		/// </summary>
		public void ResetAllowGroupBy()
		{
			this.AllowGroupBy = DefaultableBoolean.Default;
		}

		#endregion // AllowGroupBy

		#region AllowGroupMoving

		/// <summary>
		/// Gets or sets the override setting for AllowGroupMoving.
		/// </summary>
		public AllowGroupMoving AllowGroupMoving
		{
			get
			{
				return this.allowGroupMoving;
			}
			set
			{
				if ( value != this.allowGroupMoving )
				{
					GridUtils.ValidateEnum( typeof( AllowGroupMoving ), value );
					this.allowGroupMoving = value;
					this.NotifyPropChange( PropertyIds.AllowGroupMoving );
				}
			}
		}

		/// <summary>
		/// Returns true if AllowGroupMoving is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAllowGroupMoving()
		{
			return this.allowGroupMoving != AllowGroupMoving.Default;
		}

		/// <summary>
		/// Resets AllowGroupMoving to its default value.
		/// </summary>
		public void ResetAllowGroupMoving()
		{
			this.AllowGroupMoving = AllowGroupMoving.Default;
		}

		#endregion // AllowGroupMoving

		#region AllowGroupSwapping

		/// <summary>
		/// Gets or sets the override setting for AllowGroupSwapping.
		/// </summary>
		public AllowGroupSwapping AllowGroupSwapping
		{
			get
			{
				return this.allowGroupSwapping;
			}
			set
			{
				if ( value != this.allowGroupSwapping )
				{
					GridUtils.ValidateEnum( typeof( AllowGroupSwapping ), value );
					this.allowGroupSwapping = value;
					this.NotifyPropChange( PropertyIds.AllowGroupSwapping );
				}
			}
		}

		/// <summary>
		/// Returns true if AllowGroupSwapping is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAllowGroupSwapping()
		{
			return this.allowGroupSwapping != AllowGroupSwapping.Default;
		}

		/// <summary>
		/// Resets AllowGroupSwapping to its default value.
		/// </summary>
		public void ResetAllowGroupSwapping()
		{
			this.AllowGroupSwapping = AllowGroupSwapping.Default;
		}

		#endregion // AllowGroupSwapping

		#region AllowMultiCellOperations

		/// <summary>
		/// Gets or sets the override setting for AllowMultiCellOperations.
		/// </summary>
		public AllowMultiCellOperation AllowMultiCellOperations
		{
			get
			{
				return this.allowMultiCellOperations;
			}
			set
			{
				if ( value != this.allowMultiCellOperations )
				{
					GridUtils.ValidateEnum( typeof( AllowMultiCellOperation ), value );
					this.allowMultiCellOperations = value;
					this.NotifyPropChange( PropertyIds.AllowMultiCellOperations );
				}
			}
		}

		/// <summary>
		/// Returns true if AllowMultiCellOperations is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAllowMultiCellOperations()
		{
			return this.allowMultiCellOperations != AllowMultiCellOperation.Default;
		}

		/// <summary>
		/// Resets AllowMultiCellOperations to its default value.
		/// </summary>
		public void ResetAllowMultiCellOperations()
		{
			this.AllowMultiCellOperations = AllowMultiCellOperation.Default;
		}

		#endregion // AllowMultiCellOperations

		#region AllowRowFiltering

		/// <summary>
		/// Gets or sets the override setting for AllowRowFiltering.
		/// </summary>
		public DefaultableBoolean AllowRowFiltering
		{
			get
			{
				return this.allowRowFiltering;
			}
			set
			{
				if ( value != this.allowRowFiltering )
				{
					GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );
					this.allowRowFiltering = value;
					this.NotifyPropChange( PropertyIds.AllowRowFiltering );
				}
			}
		}

		/// <summary>
		/// Returns true if AllowRowFiltering is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAllowRowFiltering()
		{
			return this.allowRowFiltering != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets AllowRowFiltering to its default value.
		/// </summary>
		public void ResetAllowRowFiltering()
		{
			this.AllowRowFiltering = DefaultableBoolean.Default;
		}

		#endregion // AllowRowFiltering

		#region AllowRowLayoutCellSizing

		/// <summary>
		/// Gets or sets the override setting for AllowRowLayoutCellSizing.
		/// </summary>
		public RowLayoutSizing AllowRowLayoutCellSizing
		{
			get
			{
				return this.allowRowLayoutCellSizing;
			}
			set
			{
				if ( value != this.allowRowLayoutCellSizing )
				{
					GridUtils.ValidateEnum( typeof( RowLayoutSizing ), value );
					this.allowRowLayoutCellSizing = value;
					this.NotifyPropChange( PropertyIds.AllowRowLayoutCellSizing );
				}
			}
		}

		/// <summary>
		/// Returns true if AllowRowLayoutCellSizing is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAllowRowLayoutCellSizing()
		{
			return this.allowRowLayoutCellSizing != RowLayoutSizing.Default;
		}

		/// <summary>
		/// Resets AllowRowLayoutCellSizing to its default value.
		/// </summary>
		public void ResetAllowRowLayoutCellSizing()
		{
			this.AllowRowLayoutCellSizing = RowLayoutSizing.Default;
		}

		#endregion // AllowRowLayoutCellSizing

		#region AllowRowLayoutCellSpanSizing

		/// <summary>
		/// Gets or sets the override setting for AllowRowLayoutCellSpanSizing.
		/// </summary>
		public GridBagLayoutAllowSpanSizing AllowRowLayoutCellSpanSizing
		{
			get
			{
				return this.allowRowLayoutCellSpanSizing;
			}
			set
			{
				if ( value != this.allowRowLayoutCellSpanSizing )
				{
					GridUtils.ValidateEnum( typeof( GridBagLayoutAllowSpanSizing ), value );
					this.allowRowLayoutCellSpanSizing = value;
					this.NotifyPropChange( PropertyIds.AllowRowLayoutCellSpanSizing );
				}
			}
		}

		/// <summary>
		/// Returns true if AllowRowLayoutCellSpanSizing is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAllowRowLayoutCellSpanSizing()
		{
			return this.allowRowLayoutCellSpanSizing != GridBagLayoutAllowSpanSizing.Default;
		}

		/// <summary>
		/// Resets AllowRowLayoutCellSpanSizing to its default value.
		/// </summary>
		public void ResetAllowRowLayoutCellSpanSizing()
		{
			this.AllowRowLayoutCellSpanSizing = GridBagLayoutAllowSpanSizing.Default;
		}

		#endregion // AllowRowLayoutCellSpanSizing

		#region AllowRowLayoutColMoving

		/// <summary>
		/// Gets or sets the override setting for AllowRowLayoutColMoving.
		/// </summary>
		public GridBagLayoutAllowMoving AllowRowLayoutColMoving
		{
			get
			{
				return this.allowRowLayoutColMoving;
			}
			set
			{
				if ( value != this.allowRowLayoutColMoving )
				{
					GridUtils.ValidateEnum( typeof( GridBagLayoutAllowMoving ), value );
					this.allowRowLayoutColMoving = value;
					this.NotifyPropChange( PropertyIds.AllowRowLayoutColMoving );
				}
			}
		}

		/// <summary>
		/// Returns true if AllowRowLayoutColMoving is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAllowRowLayoutColMoving()
		{
			return this.allowRowLayoutColMoving != GridBagLayoutAllowMoving.Default;
		}

		/// <summary>
		/// Resets AllowRowLayoutColMoving to its default value.
		/// </summary>
		public void ResetAllowRowLayoutColMoving()
		{
			this.AllowRowLayoutColMoving = GridBagLayoutAllowMoving.Default;
		}

		#endregion // AllowRowLayoutColMoving

		#region AllowRowLayoutLabelSizing

		/// <summary>
		/// Gets or sets the override setting for AllowRowLayoutLabelSizing.
		/// </summary>
		public RowLayoutSizing AllowRowLayoutLabelSizing
		{
			get
			{
				return this.allowRowLayoutLabelSizing;
			}
			set
			{
				if ( value != this.allowRowLayoutLabelSizing )
				{
					GridUtils.ValidateEnum( typeof( RowLayoutSizing ), value );
					this.allowRowLayoutLabelSizing = value;
					this.NotifyPropChange( PropertyIds.AllowRowLayoutLabelSizing );
				}
			}
		}

		/// <summary>
		/// Returns true if AllowRowLayoutLabelSizing is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAllowRowLayoutLabelSizing()
		{
			return this.allowRowLayoutLabelSizing != RowLayoutSizing.Default;
		}

		/// <summary>
		/// Resets AllowRowLayoutLabelSizing to its default value.
		/// </summary>
		public void ResetAllowRowLayoutLabelSizing()
		{
			this.AllowRowLayoutLabelSizing = RowLayoutSizing.Default;
		}

		#endregion // AllowRowLayoutLabelSizing

		#region AllowRowLayoutLabelSpanSizing

		/// <summary>
		/// Gets or sets the override setting for AllowRowLayoutLabelSpanSizing.
		/// </summary>
		public GridBagLayoutAllowSpanSizing AllowRowLayoutLabelSpanSizing
		{
			get
			{
				return this.allowRowLayoutLabelSpanSizing;
			}
			set
			{
				if ( value != this.allowRowLayoutLabelSpanSizing )
				{
					GridUtils.ValidateEnum( typeof( GridBagLayoutAllowSpanSizing ), value );
					this.allowRowLayoutLabelSpanSizing = value;
					this.NotifyPropChange( PropertyIds.AllowRowLayoutLabelSpanSizing );
				}
			}
		}

		/// <summary>
		/// Returns true if AllowRowLayoutLabelSpanSizing is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAllowRowLayoutLabelSpanSizing()
		{
			return this.allowRowLayoutLabelSpanSizing != GridBagLayoutAllowSpanSizing.Default;
		}

		/// <summary>
		/// Resets AllowRowLayoutLabelSpanSizing to its default value.
		/// </summary>
		public void ResetAllowRowLayoutLabelSpanSizing()
		{
			this.AllowRowLayoutLabelSpanSizing = GridBagLayoutAllowSpanSizing.Default;
		}

		#endregion // AllowRowLayoutLabelSpanSizing

		#region AllowRowSummaries

		/// <summary>
		/// Gets or sets the override setting for AllowRowSummaries.
		/// </summary>
		public AllowRowSummaries AllowRowSummaries
		{
			get
			{
				return this.allowRowSummaries;
			}
			set
			{
				if ( value != this.allowRowSummaries )
				{
					GridUtils.ValidateEnum( typeof( AllowRowSummaries ), value );
					this.allowRowSummaries = value;
					this.NotifyPropChange( PropertyIds.AllowRowSummaries );
				}
			}
		}

		/// <summary>
		/// Returns true if AllowRowSummaries is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAllowRowSummaries()
		{
			return this.allowRowSummaries != AllowRowSummaries.Default;
		}

		/// <summary>
		/// Resets AllowRowSummaries to its default value.
		/// </summary>
		public void ResetAllowRowSummaries()
		{
			this.AllowRowSummaries = AllowRowSummaries.Default;
		}

		#endregion // AllowRowSummaries

		#region AllowUpdate

		/// <summary>
		/// Gets or sets the override setting for AllowUpdate.
		/// </summary>
		public DefaultableBoolean AllowUpdate
		{
			get
			{
				return this.allowUpdate;
			}
			set
			{
				if ( value != this.allowUpdate )
				{
					GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );
					this.allowUpdate = value;
					this.NotifyPropChange( PropertyIds.AllowUpdate );
				}
			}
		}

		/// <summary>
		/// Returns true if AllowUpdate is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAllowUpdate()
		{
			return this.allowUpdate != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets AllowUpdate to its default value.
		/// </summary>
		public void ResetAllowUpdate()
		{
			this.AllowUpdate = DefaultableBoolean.Default;
		}

		#endregion // AllowUpdate

		#region AutoResizeColumnWidthOptions

		/// <summary>
		/// Gets or sets the override setting for AutoResizeColumnWidthOptions.
		/// </summary>
		public AutoResizeColumnWidthOptions AutoResizeColumnWidthOptions
		{
			get
			{
				return this.autoResizeColumnWidthOptions;
			}
			set
			{
				if ( value != this.autoResizeColumnWidthOptions )
				{
					GridUtils.ValidateEnum( typeof( AutoResizeColumnWidthOptions ), value );
					this.autoResizeColumnWidthOptions = value;
					this.NotifyPropChange( PropertyIds.AutoResizeColumnWidthOptions );
				}
			}
		}

		/// <summary>
		/// Returns true if AutoResizeColumnWidthOptions is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAutoResizeColumnWidthOptions()
		{
			return this.autoResizeColumnWidthOptions != AutoResizeColumnWidthOptions.Default;
		}

		/// <summary>
		/// Resets AutoResizeColumnWidthOptions to its default value.
		/// </summary>
		public void ResetAutoResizeColumnWidthOptions()
		{
			this.AutoResizeColumnWidthOptions = AutoResizeColumnWidthOptions.Default;
		}

		#endregion // AutoResizeColumnWidthOptions

		#region BorderStyleCardArea

		/// <summary>
		/// Gets or sets the override setting for BorderStyleCardArea.
		/// </summary>
		public UIElementBorderStyle BorderStyleCardArea
		{
			get
			{
				return this.borderStyleCardArea;
			}
			set
			{
				if ( value != this.borderStyleCardArea )
				{
					GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );
					this.borderStyleCardArea = value;
					this.NotifyPropChange( PropertyIds.BorderStyleCardArea );
				}
			}
		}

		/// <summary>
		/// Returns true if BorderStyleCardArea is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeBorderStyleCardArea()
		{
			return this.borderStyleCardArea != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets BorderStyleCardArea to its default value.
		/// </summary>
		public void ResetBorderStyleCardArea()
		{
			this.BorderStyleCardArea = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyleCardArea

		#region BorderStyleCell

		/// <summary>
		/// Gets or sets the override setting for BorderStyleCell.
		/// </summary>
		public UIElementBorderStyle BorderStyleCell
		{
			get
			{
				return this.borderStyleCell;
			}
			set
			{
				if ( value != this.borderStyleCell )
				{
					GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );
					this.borderStyleCell = value;
					this.NotifyPropChange( PropertyIds.BorderStyleCell );
				}
			}
		}

		/// <summary>
		/// Returns true if BorderStyleCell is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeBorderStyleCell()
		{
			return this.borderStyleCell != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets BorderStyleCell to its default value.
		/// </summary>
		public void ResetBorderStyleCell()
		{
			this.BorderStyleCell = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyleCell

		#region BorderStyleFilterCell

		/// <summary>
		/// Gets or sets the override setting for BorderStyleFilterCell.
		/// </summary>
		public UIElementBorderStyle BorderStyleFilterCell
		{
			get
			{
				return this.borderStyleFilterCell;
			}
			set
			{
				if ( value != this.borderStyleFilterCell )
				{
					GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );
					this.borderStyleFilterCell = value;
					this.NotifyPropChange( PropertyIds.BorderStyleFilterCell );
				}
			}
		}

		/// <summary>
		/// Returns true if BorderStyleFilterCell is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeBorderStyleFilterCell()
		{
			return this.borderStyleFilterCell != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets BorderStyleFilterCell to its default value.
		/// </summary>
		public void ResetBorderStyleFilterCell()
		{
			this.BorderStyleFilterCell = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyleFilterCell

		#region BorderStyleFilterOperator

		/// <summary>
		/// Gets or sets the override setting for BorderStyleFilterOperator.
		/// </summary>
		public UIElementBorderStyle BorderStyleFilterOperator
		{
			get
			{
				return this.borderStyleFilterOperator;
			}
			set
			{
				if ( value != this.borderStyleFilterOperator )
				{
					GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );
					this.borderStyleFilterOperator = value;
					this.NotifyPropChange( PropertyIds.BorderStyleFilterOperator );
				}
			}
		}

		/// <summary>
		/// Returns true if BorderStyleFilterOperator is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeBorderStyleFilterOperator()
		{
			return this.borderStyleFilterOperator != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets BorderStyleFilterOperator to its default value.
		/// </summary>
		public void ResetBorderStyleFilterOperator()
		{
			this.BorderStyleFilterOperator = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyleFilterOperator

		#region BorderStyleFilterRow

		/// <summary>
		/// Gets or sets the override setting for BorderStyleFilterRow.
		/// </summary>
		public UIElementBorderStyle BorderStyleFilterRow
		{
			get
			{
				return this.borderStyleFilterRow;
			}
			set
			{
				if ( value != this.borderStyleFilterRow )
				{
					GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );
					this.borderStyleFilterRow = value;
					this.NotifyPropChange( PropertyIds.BorderStyleFilterRow );
				}
			}
		}

		/// <summary>
		/// Returns true if BorderStyleFilterRow is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeBorderStyleFilterRow()
		{
			return this.borderStyleFilterRow != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets BorderStyleFilterRow to its default value.
		/// </summary>
		public void ResetBorderStyleFilterRow()
		{
			this.BorderStyleFilterRow = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyleFilterRow

		#region BorderStyleHeader

		/// <summary>
		/// Gets or sets the override setting for BorderStyleHeader.
		/// </summary>
		public UIElementBorderStyle BorderStyleHeader
		{
			get
			{
				return this.borderStyleHeader;
			}
			set
			{
				if ( value != this.borderStyleHeader )
				{
					GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );
					this.borderStyleHeader = value;
					this.NotifyPropChange( PropertyIds.BorderStyleHeader );
				}
			}
		}

		/// <summary>
		/// Returns true if BorderStyleHeader is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeBorderStyleHeader()
		{
			return this.borderStyleHeader != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets BorderStyleHeader to its default value.
		/// </summary>
		public void ResetBorderStyleHeader()
		{
			this.BorderStyleHeader = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyleHeader

		#region BorderStyleRow

		/// <summary>
		/// Gets or sets the override setting for BorderStyleRow.
		/// </summary>
		public UIElementBorderStyle BorderStyleRow
		{
			get
			{
				return this.borderStyleRow;
			}
			set
			{
				if ( value != this.borderStyleRow )
				{
					GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );
					this.borderStyleRow = value;
					this.NotifyPropChange( PropertyIds.BorderStyleRow );
				}
			}
		}

		/// <summary>
		/// Returns true if BorderStyleRow is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeBorderStyleRow()
		{
			return this.borderStyleRow != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets BorderStyleRow to its default value.
		/// </summary>
		public void ResetBorderStyleRow()
		{
			this.BorderStyleRow = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyleRow

		#region BorderStyleRowSelector

		/// <summary>
		/// Gets or sets the override setting for BorderStyleRowSelector.
		/// </summary>
		public UIElementBorderStyle BorderStyleRowSelector
		{
			get
			{
				return this.borderStyleRowSelector;
			}
			set
			{
				if ( value != this.borderStyleRowSelector )
				{
					GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );
					this.borderStyleRowSelector = value;
					this.NotifyPropChange( PropertyIds.BorderStyleRowSelector );
				}
			}
		}

		/// <summary>
		/// Returns true if BorderStyleRowSelector is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeBorderStyleRowSelector()
		{
			return this.borderStyleRowSelector != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets BorderStyleRowSelector to its default value.
		/// </summary>
		public void ResetBorderStyleRowSelector()
		{
			this.BorderStyleRowSelector = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyleRowSelector

		#region BorderStyleSpecialRowSeparator

		/// <summary>
		/// Gets or sets the override setting for BorderStyleSpecialRowSeparator.
		/// </summary>
		public UIElementBorderStyle BorderStyleSpecialRowSeparator
		{
			get
			{
				return this.borderStyleSpecialRowSeparator;
			}
			set
			{
				if ( value != this.borderStyleSpecialRowSeparator )
				{
					GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );
					this.borderStyleSpecialRowSeparator = value;
					this.NotifyPropChange( PropertyIds.BorderStyleSpecialRowSeparator );
				}
			}
		}

		/// <summary>
		/// Returns true if BorderStyleSpecialRowSeparator is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeBorderStyleSpecialRowSeparator()
		{
			return this.borderStyleSpecialRowSeparator != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets BorderStyleSpecialRowSeparator to its default value.
		/// </summary>
		public void ResetBorderStyleSpecialRowSeparator()
		{
			this.BorderStyleSpecialRowSeparator = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyleSpecialRowSeparator

		#region BorderStyleSummaryFooterCaption

		/// <summary>
		/// Gets or sets the override setting for BorderStyleSummaryFooterCaption.
		/// </summary>
		public UIElementBorderStyle BorderStyleSummaryFooterCaption
		{
			get
			{
				return this.borderStyleSummaryFooterCaption;
			}
			set
			{
				if ( value != this.borderStyleSummaryFooterCaption )
				{
					GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );
					this.borderStyleSummaryFooterCaption = value;
					this.NotifyPropChange( PropertyIds.BorderStyleSummaryFooterCaption );
				}
			}
		}

		/// <summary>
		/// Returns true if BorderStyleSummaryFooterCaption is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeBorderStyleSummaryFooterCaption()
		{
			return this.borderStyleSummaryFooterCaption != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets BorderStyleSummaryFooterCaption to its default value.
		/// </summary>
		public void ResetBorderStyleSummaryFooterCaption()
		{
			this.BorderStyleSummaryFooterCaption = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyleSummaryFooterCaption

		#region BorderStyleSummaryValue

		/// <summary>
		/// Gets or sets the override setting for BorderStyleSummaryValue.
		/// </summary>
		public UIElementBorderStyle BorderStyleSummaryValue
		{
			get
			{
				return this.borderStyleSummaryValue;
			}
			set
			{
				if ( value != this.borderStyleSummaryValue )
				{
					GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );
					this.borderStyleSummaryValue = value;
					this.NotifyPropChange( PropertyIds.BorderStyleSummaryValue );
				}
			}
		}

		/// <summary>
		/// Returns true if BorderStyleSummaryValue is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeBorderStyleSummaryValue()
		{
			return this.borderStyleSummaryValue != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets BorderStyleSummaryValue to its default value.
		/// </summary>
		public void ResetBorderStyleSummaryValue()
		{
			this.BorderStyleSummaryValue = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyleSummaryValue

		#region BorderStyleTemplateAddRow

		/// <summary>
		/// Gets or sets the override setting for BorderStyleTemplateAddRow.
		/// </summary>
		public UIElementBorderStyle BorderStyleTemplateAddRow
		{
			get
			{
				return this.borderStyleTemplateAddRow;
			}
			set
			{
				if ( value != this.borderStyleTemplateAddRow )
				{
					GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );
					this.borderStyleTemplateAddRow = value;
					this.NotifyPropChange( PropertyIds.BorderStyleTemplateAddRow );
				}
			}
		}

		/// <summary>
		/// Returns true if BorderStyleTemplateAddRow is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeBorderStyleTemplateAddRow()
		{
			return this.borderStyleTemplateAddRow != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets BorderStyleTemplateAddRow to its default value.
		/// </summary>
		public void ResetBorderStyleTemplateAddRow()
		{
			this.BorderStyleTemplateAddRow = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyleTemplateAddRow

		#region ButtonStyle

		/// <summary>
		/// Gets or sets the override setting for ButtonStyle.
		/// </summary>
		public UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.buttonStyle;
			}
			set
			{
				if ( value != this.buttonStyle )
				{
					GridUtils.ValidateEnum( typeof( UIElementButtonStyle ), value );
					this.buttonStyle = value;
					this.NotifyPropChange( PropertyIds.ButtonStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if ButtonStyle is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeButtonStyle()
		{
			return this.buttonStyle != UIElementButtonStyle.Default;
		}

		/// <summary>
		/// Resets ButtonStyle to its default value.
		/// </summary>
		public void ResetButtonStyle()
		{
			this.ButtonStyle = UIElementButtonStyle.Default;
		}

		#endregion // ButtonStyle

		#region CellClickAction

		/// <summary>
		/// Gets or sets the override setting for CellClickAction.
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

		#region CellPadding

		/// <summary>
		/// Gets or sets the override setting for CellPadding.
		/// </summary>
		public int CellPadding
		{
			get
			{
				return this.cellPadding;
			}
			set
			{
				if ( value != this.cellPadding )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "CellPadding", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.cellPadding = value;
					this.NotifyPropChange( PropertyIds.CellPadding );
				}
			}
		}

		/// <summary>
		/// Returns true if CellPadding is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeCellPadding()
		{
			return this.cellPadding != -1;
		}

		/// <summary>
		/// Resets CellPadding to its default value.
		/// </summary>
		public void ResetCellPadding()
		{
			this.CellPadding = -1;
		}

		#endregion // CellPadding

		#region CellSpacing

		/// <summary>
		/// Gets or sets the override setting for CellSpacing.
		/// </summary>
		public int CellSpacing
		{
			get
			{
				return this.cellSpacing;
			}
			set
			{
				if ( value != this.cellSpacing )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "CellSpacing", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.cellSpacing = value;
					this.NotifyPropChange( PropertyIds.CellSpacing );
				}
			}
		}

		/// <summary>
		/// Returns true if CellSpacing is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeCellSpacing()
		{
			return this.cellSpacing != -1;
		}

		/// <summary>
		/// Resets CellSpacing to its default value.
		/// </summary>
		public void ResetCellSpacing()
		{
			this.CellSpacing = -1;
		}

		#endregion // CellSpacing

		#region ColumnAutoSizeMode

		/// <summary>
		/// Gets or sets the override setting for ColumnAutoSizeMode.
		/// </summary>
		public ColumnAutoSizeMode ColumnAutoSizeMode
		{
			get
			{
				return this.columnAutoSizeMode;
			}
			set
			{
				if ( value != this.columnAutoSizeMode )
				{
					GridUtils.ValidateEnum( typeof( ColumnAutoSizeMode ), value );
					this.columnAutoSizeMode = value;
					this.NotifyPropChange( PropertyIds.ColumnAutoSizeMode );
				}
			}
		}

		/// <summary>
		/// Returns true if ColumnAutoSizeMode is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeColumnAutoSizeMode()
		{
			return this.columnAutoSizeMode != ColumnAutoSizeMode.Default;
		}

		/// <summary>
		/// Resets ColumnAutoSizeMode to its default value.
		/// </summary>
		public void ResetColumnAutoSizeMode()
		{
			this.ColumnAutoSizeMode = ColumnAutoSizeMode.Default;
		}

		#endregion // ColumnAutoSizeMode

		#region ColumnHeaderTextOrientation

		/// <summary>
		/// Gets or sets the override setting for ColumnHeaderTextOrientation.
		/// </summary>
		public TextOrientationInfo ColumnHeaderTextOrientation
		{
			get
			{
				return this.columnHeaderTextOrientation;
			}
			set
			{
				if ( value != this.columnHeaderTextOrientation )
				{
					this.columnHeaderTextOrientation = value;
					this.NotifyPropChange( PropertyIds.ColumnHeaderTextOrientation );
				}
			}
		}

		/// <summary>
		/// Returns true if ColumnHeaderTextOrientation is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeColumnHeaderTextOrientation()
		{
			return this.columnHeaderTextOrientation != null;
		}

		/// <summary>
		/// Resets ColumnHeaderTextOrientation to its default value.
		/// </summary>
		public void ResetColumnHeaderTextOrientation()
		{
			this.ColumnHeaderTextOrientation = null;
		}

		#endregion // ColumnHeaderTextOrientation

		#region ColumnSizingArea

		/// <summary>
		/// Gets or sets the override setting for ColumnSizingArea.
		/// </summary>
		public ColumnSizingArea ColumnSizingArea
		{
			get
			{
				return this.columnSizingArea;
			}
			set
			{
				if ( value != this.columnSizingArea )
				{
					GridUtils.ValidateEnum( typeof( ColumnSizingArea ), value );
					this.columnSizingArea = value;
					this.NotifyPropChange( PropertyIds.ColumnSizingArea );
				}
			}
		}

		/// <summary>
		/// Returns true if ColumnSizingArea is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeColumnSizingArea()
		{
			return this.columnSizingArea != ColumnSizingArea.Default;
		}

		/// <summary>
		/// Resets ColumnSizingArea to its default value.
		/// </summary>
		public void ResetColumnSizingArea()
		{
			this.ColumnSizingArea = ColumnSizingArea.Default;
		}

		#endregion // ColumnSizingArea

		#region DefaultColWidth

		/// <summary>
		/// Gets or sets the override setting for DefaultColWidth.
		/// </summary>
		public int DefaultColWidth
		{
			get
			{
				return this.defaultColWidth;
			}
			set
			{
				if ( value != this.defaultColWidth )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "DefaultColWidth", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.defaultColWidth = value;
					this.NotifyPropChange( PropertyIds.DefaultColWidth );
				}
			}
		}

		/// <summary>
		/// Returns true if DefaultColWidth is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeDefaultColWidth()
		{
			return this.defaultColWidth != -1;
		}

		/// <summary>
		/// Resets DefaultColWidth to its default value.
		/// </summary>
		public void ResetDefaultColWidth()
		{
			this.DefaultColWidth = -1;
		}

		#endregion // DefaultColWidth

		#region DefaultRowHeight

		/// <summary>
		/// Gets or sets the override setting for DefaultRowHeight.
		/// </summary>
		public int DefaultRowHeight
		{
			get
			{
				return this.defaultRowHeight;
			}
			set
			{
				if ( value != this.defaultRowHeight )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "DefaultRowHeight", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.defaultRowHeight = value;
					this.NotifyPropChange( PropertyIds.DefaultRowHeight );
				}
			}
		}

		/// <summary>
		/// Returns true if DefaultRowHeight is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeDefaultRowHeight()
		{
			return this.defaultRowHeight != -1;
		}

		/// <summary>
		/// Resets DefaultRowHeight to its default value.
		/// </summary>
		public void ResetDefaultRowHeight()
		{
			this.DefaultRowHeight = -1;
		}

		#endregion // DefaultRowHeight

		#region ExpansionIndicator

		/// <summary>
		/// Gets or sets the override setting for ExpansionIndicator.
		/// </summary>
		public ShowExpansionIndicator ExpansionIndicator
		{
			get
			{
				return this.expansionIndicator;
			}
			set
			{
				if ( value != this.expansionIndicator )
				{
					GridUtils.ValidateEnum( typeof( ShowExpansionIndicator ), value );
					this.expansionIndicator = value;
					this.NotifyPropChange( PropertyIds.ExpansionIndicator );
				}
			}
		}

		/// <summary>
		/// Returns true if ExpansionIndicator is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeExpansionIndicator()
		{
			return this.expansionIndicator != ShowExpansionIndicator.Default;
		}

		/// <summary>
		/// Resets ExpansionIndicator to its default value.
		/// </summary>
		public void ResetExpansionIndicator()
		{
			this.ExpansionIndicator = ShowExpansionIndicator.Default;
		}

		#endregion // ExpansionIndicator

		#region FilterClearButtonLocation

		/// <summary>
		/// Gets or sets the override setting for FilterClearButtonLocation.
		/// </summary>
		public FilterClearButtonLocation FilterClearButtonLocation
		{
			get
			{
				return this.filterClearButtonLocation;
			}
			set
			{
				if ( value != this.filterClearButtonLocation )
				{
					GridUtils.ValidateEnum( typeof( FilterClearButtonLocation ), value );
					this.filterClearButtonLocation = value;
					this.NotifyPropChange( PropertyIds.FilterClearButtonLocation );
				}
			}
		}

		/// <summary>
		/// Returns true if FilterClearButtonLocation is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFilterClearButtonLocation()
		{
			return this.filterClearButtonLocation != FilterClearButtonLocation.Default;
		}

		/// <summary>
		/// Resets FilterClearButtonLocation to its default value.
		/// </summary>
		public void ResetFilterClearButtonLocation()
		{
			this.FilterClearButtonLocation = FilterClearButtonLocation.Default;
		}

		#endregion // FilterClearButtonLocation

		#region FilterOperandDropDownItems

		/// <summary>
		/// Gets or sets the override setting for FilterOperandDropDownItems.
		/// </summary>
		public FilterOperandDropDownItems FilterOperandDropDownItems
		{
			get
			{
				return this.filterOperandDropDownItems;
			}
			set
			{
				if ( value != this.filterOperandDropDownItems )
				{
					GridUtils.ValidateEnum( typeof( FilterOperandDropDownItems ), value );
					this.filterOperandDropDownItems = value;
					this.NotifyPropChange( PropertyIds.FilterOperandDropDownItems );
				}
			}
		}

		/// <summary>
		/// Returns true if FilterOperandDropDownItems is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFilterOperandDropDownItems()
		{
			return this.filterOperandDropDownItems != FilterOperandDropDownItems.Default;
		}

		/// <summary>
		/// Resets FilterOperandDropDownItems to its default value.
		/// </summary>
		public void ResetFilterOperandDropDownItems()
		{
			this.FilterOperandDropDownItems = FilterOperandDropDownItems.Default;
		}

		#endregion // FilterOperandDropDownItems

		#region FilterRowPrompt

		/// <summary>
		/// Gets or sets the override setting for FilterRowPrompt.
		/// </summary>
		public string FilterRowPrompt
		{
			get
			{
				return this.filterRowPrompt;
			}
			set
			{
				if ( !object.Equals( value, this.filterRowPrompt ) )
				{
					this.filterRowPrompt = value;
					this.NotifyPropChange( PropertyIds.FilterRowPrompt );
				}
			}
		}

		/// <summary>
		/// Returns true if FilterRowPrompt is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFilterRowPrompt()
		{
			return !object.Equals( this.filterRowPrompt, null );
		}

		/// <summary>
		/// Resets FilterRowPrompt to its default value.
		/// </summary>
		public void ResetFilterRowPrompt()
		{
			this.FilterRowPrompt = null;
		}

		#endregion // FilterRowPrompt

		#region FilterRowSpacingAfter

		/// <summary>
		/// Gets or sets the override setting for FilterRowSpacingAfter.
		/// </summary>
		public int FilterRowSpacingAfter
		{
			get
			{
				return this.filterRowSpacingAfter;
			}
			set
			{
				if ( value != this.filterRowSpacingAfter )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "FilterRowSpacingAfter", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.filterRowSpacingAfter = value;
					this.NotifyPropChange( PropertyIds.FilterRowSpacingAfter );
				}
			}
		}

		/// <summary>
		/// Returns true if FilterRowSpacingAfter is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFilterRowSpacingAfter()
		{
			return this.filterRowSpacingAfter != -1;
		}

		/// <summary>
		/// Resets FilterRowSpacingAfter to its default value.
		/// </summary>
		public void ResetFilterRowSpacingAfter()
		{
			this.FilterRowSpacingAfter = -1;
		}

		#endregion // FilterRowSpacingAfter

		#region FilterRowSpacingBefore

		/// <summary>
		/// Gets or sets the override setting for FilterRowSpacingBefore.
		/// </summary>
		public int FilterRowSpacingBefore
		{
			get
			{
				return this.filterRowSpacingBefore;
			}
			set
			{
				if ( value != this.filterRowSpacingBefore )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "FilterRowSpacingBefore", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.filterRowSpacingBefore = value;
					this.NotifyPropChange( PropertyIds.FilterRowSpacingBefore );
				}
			}
		}

		/// <summary>
		/// Returns true if FilterRowSpacingBefore is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFilterRowSpacingBefore()
		{
			return this.filterRowSpacingBefore != -1;
		}

		/// <summary>
		/// Resets FilterRowSpacingBefore to its default value.
		/// </summary>
		public void ResetFilterRowSpacingBefore()
		{
			this.FilterRowSpacingBefore = -1;
		}

		#endregion // FilterRowSpacingBefore

		#region FilterUIProvider

		/// <summary>
		/// Gets or sets the override setting for FilterUIProvider.
		/// </summary>
		public IFilterUIProvider FilterUIProvider
		{
			get
			{
				return this.filterUIProvider;
			}
			set
			{
				if ( value != this.filterUIProvider )
				{
					this.filterUIProvider = value;
					this.NotifyPropChange( PropertyIds.FilterUIProvider );
				}
			}
		}

		/// <summary>
		/// Returns true if FilterUIProvider is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFilterUIProvider()
		{
			return this.filterUIProvider != null;
		}

		/// <summary>
		/// Resets FilterUIProvider to its default value.
		/// </summary>
		public void ResetFilterUIProvider()
		{
			this.FilterUIProvider = null;
		}

		#endregion // FilterUIProvider

		#region FilterUIType

		/// <summary>
		/// Gets or sets the override setting for FilterUIType.
		/// </summary>
		public FilterUIType FilterUIType
		{
			get
			{
				return this.filterUIType;
			}
			set
			{
				if ( value != this.filterUIType )
				{
					GridUtils.ValidateEnum( typeof( FilterUIType ), value );
					this.filterUIType = value;
					this.NotifyPropChange( PropertyIds.FilterUIType );
				}
			}
		}

		/// <summary>
		/// Returns true if FilterUIType is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFilterUIType()
		{
			return this.filterUIType != FilterUIType.Default;
		}

		/// <summary>
		/// Resets FilterUIType to its default value.
		/// </summary>
		public void ResetFilterUIType()
		{
			this.FilterUIType = FilterUIType.Default;
		}

		#endregion // FilterUIType

		#region FixedRowIndicator

		/// <summary>
		/// Gets or sets the override setting for FixedRowIndicator.
		/// </summary>
		public FixedRowIndicator FixedRowIndicator
		{
			get
			{
				return this.fixedRowIndicator;
			}
			set
			{
				if ( value != this.fixedRowIndicator )
				{
					GridUtils.ValidateEnum( typeof( FixedRowIndicator ), value );
					this.fixedRowIndicator = value;
					this.NotifyPropChange( PropertyIds.FixedRowIndicator );
				}
			}
		}

		/// <summary>
		/// Returns true if FixedRowIndicator is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFixedRowIndicator()
		{
			return this.fixedRowIndicator != FixedRowIndicator.Default;
		}

		/// <summary>
		/// Resets FixedRowIndicator to its default value.
		/// </summary>
		public void ResetFixedRowIndicator()
		{
			this.FixedRowIndicator = FixedRowIndicator.Default;
		}

		#endregion // FixedRowIndicator

		#region FixedRowSortOrder

		/// <summary>
		/// Gets or sets the override setting for FixedRowSortOrder.
		/// </summary>
		public FixedRowSortOrder FixedRowSortOrder
		{
			get
			{
				return this.fixedRowSortOrder;
			}
			set
			{
				if ( value != this.fixedRowSortOrder )
				{
					GridUtils.ValidateEnum( typeof( FixedRowSortOrder ), value );
					this.fixedRowSortOrder = value;
					this.NotifyPropChange( PropertyIds.FixedRowSortOrder );
				}
			}
		}

		/// <summary>
		/// Returns true if FixedRowSortOrder is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFixedRowSortOrder()
		{
			return this.fixedRowSortOrder != FixedRowSortOrder.Default;
		}

		/// <summary>
		/// Resets FixedRowSortOrder to its default value.
		/// </summary>
		public void ResetFixedRowSortOrder()
		{
			this.FixedRowSortOrder = FixedRowSortOrder.Default;
		}

		#endregion // FixedRowSortOrder

		#region FixedRowStyle

		/// <summary>
		/// Gets or sets the override setting for FixedRowStyle.
		/// </summary>
		public FixedRowStyle FixedRowStyle
		{
			get
			{
				return this.fixedRowStyle;
			}
			set
			{
				if ( value != this.fixedRowStyle )
				{
					GridUtils.ValidateEnum( typeof( FixedRowStyle ), value );
					this.fixedRowStyle = value;
					this.NotifyPropChange( PropertyIds.FixedRowStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if FixedRowStyle is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFixedRowStyle()
		{
			return this.fixedRowStyle != FixedRowStyle.Default;
		}

		/// <summary>
		/// Resets FixedRowStyle to its default value.
		/// </summary>
		public void ResetFixedRowStyle()
		{
			this.FixedRowStyle = FixedRowStyle.Default;
		}

		#endregion // FixedRowStyle

		#region FixedRowsLimit

		/// <summary>
		/// Gets or sets the override setting for FixedRowsLimit.
		/// </summary>
		public int FixedRowsLimit
		{
			get
			{
				return this.fixedRowsLimit;
			}
			set
			{
				if ( value != this.fixedRowsLimit )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "FixedRowsLimit", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.fixedRowsLimit = value;
					this.NotifyPropChange( PropertyIds.FixedRowsLimit );
				}
			}
		}

		/// <summary>
		/// Returns true if FixedRowsLimit is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFixedRowsLimit()
		{
			return this.fixedRowsLimit != -1;
		}

		/// <summary>
		/// Resets FixedRowsLimit to its default value.
		/// </summary>
		public void ResetFixedRowsLimit()
		{
			this.FixedRowsLimit = -1;
		}

		#endregion // FixedRowsLimit

		#region FormulaRowIndexSource

		/// <summary>
		/// Gets or sets the override setting for FormulaRowIndexSource.
		/// </summary>
		public FormulaRowIndexSource FormulaRowIndexSource
		{
			get
			{
				return this.formulaRowIndexSource;
			}
			set
			{
				if ( value != this.formulaRowIndexSource )
				{
					GridUtils.ValidateEnum( typeof( FormulaRowIndexSource ), value );
					this.formulaRowIndexSource = value;
					this.NotifyPropChange( PropertyIds.FormulaRowIndexSource );
				}
			}
		}

		/// <summary>
		/// Returns true if FormulaRowIndexSource is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFormulaRowIndexSource()
		{
			return this.formulaRowIndexSource != FormulaRowIndexSource.Default;
		}

		/// <summary>
		/// Resets FormulaRowIndexSource to its default value.
		/// </summary>
		public void ResetFormulaRowIndexSource()
		{
			this.FormulaRowIndexSource = FormulaRowIndexSource.Default;
		}

		#endregion // FormulaRowIndexSource

		#region GroupByRowExpansionStyle

		/// <summary>
		/// Gets or sets the override setting for GroupByRowExpansionStyle.
		/// </summary>
		public GroupByRowExpansionStyle GroupByRowExpansionStyle
		{
			get
			{
				return this.groupByRowExpansionStyle;
			}
			set
			{
				if ( value != this.groupByRowExpansionStyle )
				{
					GridUtils.ValidateEnum( typeof( GroupByRowExpansionStyle ), value );
					this.groupByRowExpansionStyle = value;
					this.NotifyPropChange( PropertyIds.GroupByRowExpansionStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if GroupByRowExpansionStyle is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeGroupByRowExpansionStyle()
		{
			return this.groupByRowExpansionStyle != GroupByRowExpansionStyle.Default;
		}

		/// <summary>
		/// Resets GroupByRowExpansionStyle to its default value.
		/// </summary>
		public void ResetGroupByRowExpansionStyle()
		{
			this.GroupByRowExpansionStyle = GroupByRowExpansionStyle.Default;
		}

		#endregion // GroupByRowExpansionStyle

		#region GroupByRowInitialExpansionState

		/// <summary>
		/// Gets or sets the override setting for GroupByRowInitialExpansionState.
		/// </summary>
		public GroupByRowInitialExpansionState GroupByRowInitialExpansionState
		{
			get
			{
				return this.groupByRowInitialExpansionState;
			}
			set
			{
				if ( value != this.groupByRowInitialExpansionState )
				{
					GridUtils.ValidateEnum( typeof( GroupByRowInitialExpansionState ), value );
					this.groupByRowInitialExpansionState = value;
					this.NotifyPropChange( PropertyIds.GroupByRowInitialExpansionState );
				}
			}
		}

		/// <summary>
		/// Returns true if GroupByRowInitialExpansionState is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeGroupByRowInitialExpansionState()
		{
			return this.groupByRowInitialExpansionState != GroupByRowInitialExpansionState.Default;
		}

		/// <summary>
		/// Resets GroupByRowInitialExpansionState to its default value.
		/// </summary>
		public void ResetGroupByRowInitialExpansionState()
		{
			this.GroupByRowInitialExpansionState = GroupByRowInitialExpansionState.Default;
		}

		#endregion // GroupByRowInitialExpansionState

		#region GroupBySummaryDisplayStyle

		/// <summary>
		/// Gets or sets the override setting for GroupBySummaryDisplayStyle.
		/// </summary>
		public GroupBySummaryDisplayStyle GroupBySummaryDisplayStyle
		{
			get
			{
				return this.groupBySummaryDisplayStyle;
			}
			set
			{
				if ( value != this.groupBySummaryDisplayStyle )
				{
					GridUtils.ValidateEnum( typeof( GroupBySummaryDisplayStyle ), value );
					this.groupBySummaryDisplayStyle = value;
					this.NotifyPropChange( PropertyIds.GroupBySummaryDisplayStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if GroupBySummaryDisplayStyle is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeGroupBySummaryDisplayStyle()
		{
			return this.groupBySummaryDisplayStyle != GroupBySummaryDisplayStyle.Default;
		}

		/// <summary>
		/// Resets GroupBySummaryDisplayStyle to its default value.
		/// </summary>
		public void ResetGroupBySummaryDisplayStyle()
		{
			this.GroupBySummaryDisplayStyle = GroupBySummaryDisplayStyle.Default;
		}

		#endregion // GroupBySummaryDisplayStyle

		#region GroupHeaderTextOrientation

		/// <summary>
		/// Gets or sets the override setting for GroupHeaderTextOrientation.
		/// </summary>
		public TextOrientationInfo GroupHeaderTextOrientation
		{
			get
			{
				return this.groupHeaderTextOrientation;
			}
			set
			{
				if ( value != this.groupHeaderTextOrientation )
				{
					this.groupHeaderTextOrientation = value;
					this.NotifyPropChange( PropertyIds.GroupHeaderTextOrientation );
				}
			}
		}

		/// <summary>
		/// Returns true if GroupHeaderTextOrientation is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeGroupHeaderTextOrientation()
		{
			return this.groupHeaderTextOrientation != null;
		}

		/// <summary>
		/// Resets GroupHeaderTextOrientation to its default value.
		/// </summary>
		public void ResetGroupHeaderTextOrientation()
		{
			this.GroupHeaderTextOrientation = null;
		}

		#endregion // GroupHeaderTextOrientation

		#region HeaderCheckBoxAlignment

		/// <summary>
		/// Gets or sets the override setting for HeaderCheckBoxAlignment.
		/// </summary>
		public HeaderCheckBoxAlignment HeaderCheckBoxAlignment
		{
			get
			{
				return this.headerCheckBoxAlignment;
			}
			set
			{
				if ( value != this.headerCheckBoxAlignment )
				{
					GridUtils.ValidateEnum( typeof( HeaderCheckBoxAlignment ), value );
					this.headerCheckBoxAlignment = value;
					this.NotifyPropChange( PropertyIds.HeaderCheckBoxAlignment );
				}
			}
		}

		/// <summary>
		/// Returns true if HeaderCheckBoxAlignment is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeHeaderCheckBoxAlignment()
		{
			return this.headerCheckBoxAlignment != HeaderCheckBoxAlignment.Default;
		}

		/// <summary>
		/// Resets HeaderCheckBoxAlignment to its default value.
		/// </summary>
		public void ResetHeaderCheckBoxAlignment()
		{
			this.HeaderCheckBoxAlignment = HeaderCheckBoxAlignment.Default;
		}

		#endregion // HeaderCheckBoxAlignment

		#region HeaderCheckBoxSynchronization

		/// <summary>
		/// Gets or sets the override setting for HeaderCheckBoxSynchronization.
		/// </summary>
		public HeaderCheckBoxSynchronization HeaderCheckBoxSynchronization
		{
			get
			{
				return this.headerCheckBoxSynchronization;
			}
			set
			{
				if ( value != this.headerCheckBoxSynchronization )
				{
					GridUtils.ValidateEnum( typeof( HeaderCheckBoxSynchronization ), value );
					this.headerCheckBoxSynchronization = value;
					this.NotifyPropChange( PropertyIds.HeaderCheckBoxSynchronization );
				}
			}
		}

		/// <summary>
		/// Returns true if HeaderCheckBoxSynchronization is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeHeaderCheckBoxSynchronization()
		{
			return this.headerCheckBoxSynchronization != HeaderCheckBoxSynchronization.Default;
		}

		/// <summary>
		/// Resets HeaderCheckBoxSynchronization to its default value.
		/// </summary>
		public void ResetHeaderCheckBoxSynchronization()
		{
			this.HeaderCheckBoxSynchronization = HeaderCheckBoxSynchronization.Default;
		}

		#endregion // HeaderCheckBoxSynchronization

		#region HeaderCheckBoxVisibility

		/// <summary>
		/// Gets or sets the override setting for HeaderCheckBoxVisibility.
		/// </summary>
		public HeaderCheckBoxVisibility HeaderCheckBoxVisibility
		{
			get
			{
				return this.headerCheckBoxVisibility;
			}
			set
			{
				if ( value != this.headerCheckBoxVisibility )
				{
					GridUtils.ValidateEnum( typeof( HeaderCheckBoxVisibility ), value );
					this.headerCheckBoxVisibility = value;
					this.NotifyPropChange( PropertyIds.HeaderCheckBoxVisibility );
				}
			}
		}

		/// <summary>
		/// Returns true if HeaderCheckBoxVisibility is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeHeaderCheckBoxVisibility()
		{
			return this.headerCheckBoxVisibility != HeaderCheckBoxVisibility.Default;
		}

		/// <summary>
		/// Resets HeaderCheckBoxVisibility to its default value.
		/// </summary>
		public void ResetHeaderCheckBoxVisibility()
		{
			this.HeaderCheckBoxVisibility = HeaderCheckBoxVisibility.Default;
		}

		#endregion // HeaderCheckBoxVisibility

		#region HeaderClickAction

		/// <summary>
		/// Gets or sets the override setting for HeaderClickAction.
		/// </summary>
		public HeaderClickAction HeaderClickAction
		{
			get
			{
				return this.headerClickAction;
			}
			set
			{
				if ( value != this.headerClickAction )
				{
					GridUtils.ValidateEnum( typeof( HeaderClickAction ), value );
					this.headerClickAction = value;
					this.NotifyPropChange( PropertyIds.HeaderClickAction );
				}
			}
		}

		/// <summary>
		/// Returns true if HeaderClickAction is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeHeaderClickAction()
		{
			return this.headerClickAction != HeaderClickAction.Default;
		}

		/// <summary>
		/// Resets HeaderClickAction to its default value.
		/// </summary>
		public void ResetHeaderClickAction()
		{
			this.HeaderClickAction = HeaderClickAction.Default;
		}

		#endregion // HeaderClickAction

		#region HeaderPlacement

		/// <summary>
		/// Gets or sets the override setting for HeaderPlacement.
		/// </summary>
		public HeaderPlacement HeaderPlacement
		{
			get
			{
				return this.headerPlacement;
			}
			set
			{
				if ( value != this.headerPlacement )
				{
					GridUtils.ValidateEnum( typeof( HeaderPlacement ), value );
					this.headerPlacement = value;
					this.NotifyPropChange( PropertyIds.HeaderPlacement );
				}
			}
		}

		/// <summary>
		/// Returns true if HeaderPlacement is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeHeaderPlacement()
		{
			return this.headerPlacement != HeaderPlacement.Default;
		}

		/// <summary>
		/// Resets HeaderPlacement to its default value.
		/// </summary>
		public void ResetHeaderPlacement()
		{
			this.HeaderPlacement = HeaderPlacement.Default;
		}

		#endregion // HeaderPlacement

		#region HeaderStyle

		/// <summary>
		/// Gets or sets the override setting for HeaderStyle.
		/// </summary>
		public HeaderStyle HeaderStyle
		{
			get
			{
				return this.headerStyle;
			}
			set
			{
				if ( value != this.headerStyle )
				{
					GridUtils.ValidateEnum( typeof( HeaderStyle ), value );
					this.headerStyle = value;
					this.NotifyPropChange( PropertyIds.HeaderStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if HeaderStyle is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeHeaderStyle()
		{
			return this.headerStyle != HeaderStyle.Default;
		}

		/// <summary>
		/// Resets HeaderStyle to its default value.
		/// </summary>
		public void ResetHeaderStyle()
		{
			this.HeaderStyle = HeaderStyle.Default;
		}

		#endregion // HeaderStyle

		#region MinRowHeight

		/// <summary>
		/// Gets or sets the override setting for MinRowHeight.
		/// </summary>
		public int MinRowHeight
		{
			get
			{
				return this.minRowHeight;
			}
			set
			{
				if ( value != this.minRowHeight )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "MinRowHeight", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.minRowHeight = value;
					this.NotifyPropChange( PropertyIds.MinRowHeight );
				}
			}
		}

		/// <summary>
		/// Returns true if MinRowHeight is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeMinRowHeight()
		{
			return this.minRowHeight != -1;
		}

		/// <summary>
		/// Resets MinRowHeight to its default value.
		/// </summary>
		public void ResetMinRowHeight()
		{
			this.MinRowHeight = -1;
		}

		#endregion // MinRowHeight

		#region MultiCellSelectionMode

		/// <summary>
		/// Gets or sets the override setting for MultiCellSelectionMode.
		/// </summary>
		public MultiCellSelectionMode MultiCellSelectionMode
		{
			get
			{
				return this.multiCellSelectionMode;
			}
			set
			{
				if ( value != this.multiCellSelectionMode )
				{
					GridUtils.ValidateEnum( typeof( MultiCellSelectionMode ), value );
					this.multiCellSelectionMode = value;
					this.NotifyPropChange( PropertyIds.MultiCellSelectionMode );
				}
			}
		}

		/// <summary>
		/// Returns true if MultiCellSelectionMode is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeMultiCellSelectionMode()
		{
			return this.multiCellSelectionMode != MultiCellSelectionMode.Inherit;
		}

		/// <summary>
		/// Resets MultiCellSelectionMode to its default value.
		/// </summary>
		public void ResetMultiCellSelectionMode()
		{
			this.MultiCellSelectionMode = MultiCellSelectionMode.Inherit;
		}

		#endregion // MultiCellSelectionMode

		#region ReserveSortIndicatorSpaceWhenAutoSizing

		/// <summary>
		/// Gets or sets the override setting for ReserveSortIndicatorSpaceWhenAutoSizing.
		/// </summary>
		public ReserveSortIndicatorSpaceWhenAutoSizing ReserveSortIndicatorSpaceWhenAutoSizing
		{
			get
			{
				return this.reserveSortIndicatorSpaceWhenAutoSizing;
			}
			set
			{
				if ( value != this.reserveSortIndicatorSpaceWhenAutoSizing )
				{
					GridUtils.ValidateEnum( typeof( ReserveSortIndicatorSpaceWhenAutoSizing ), value );
					this.reserveSortIndicatorSpaceWhenAutoSizing = value;
					this.NotifyPropChange( PropertyIds.ReserveSortIndicatorSpaceWhenAutoSizing );
				}
			}
		}

		/// <summary>
		/// Returns true if ReserveSortIndicatorSpaceWhenAutoSizing is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing()
		{
			return this.reserveSortIndicatorSpaceWhenAutoSizing != ReserveSortIndicatorSpaceWhenAutoSizing.Default;
		}

		/// <summary>
		/// Resets ReserveSortIndicatorSpaceWhenAutoSizing to its default value.
		/// </summary>
		public void ResetReserveSortIndicatorSpaceWhenAutoSizing()
		{
			this.ReserveSortIndicatorSpaceWhenAutoSizing = ReserveSortIndicatorSpaceWhenAutoSizing.Default;
		}

		#endregion // ReserveSortIndicatorSpaceWhenAutoSizing

		#region RowEditTemplateRowSelectorImage

		/// <summary>
		/// Gets or sets the override setting for RowEditTemplateRowSelectorImage.
		/// </summary>
		public Image RowEditTemplateRowSelectorImage
		{
			get
			{
				return this.rowEditTemplateRowSelectorImage;
			}
			set
			{
				if ( !object.Equals( value, this.rowEditTemplateRowSelectorImage ) )
				{
					this.rowEditTemplateRowSelectorImage = value;
					this.NotifyPropChange( PropertyIds.RowEditTemplateRowSelectorImage );
				}
			}
		}

		/// <summary>
		/// Returns true if RowEditTemplateRowSelectorImage is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeRowEditTemplateRowSelectorImage()
		{
			return !object.Equals( this.rowEditTemplateRowSelectorImage, null );
		}

		/// <summary>
		/// Resets RowEditTemplateRowSelectorImage to its default value.
		/// </summary>
		public void ResetRowEditTemplateRowSelectorImage()
		{
			this.RowEditTemplateRowSelectorImage = null;
		}

		#endregion // RowEditTemplateRowSelectorImage

		#region RowEditTemplateUIType

		/// <summary>
		/// Gets or sets the override setting for RowEditTemplateUIType.
		/// </summary>
		public RowEditTemplateUIType RowEditTemplateUIType
		{
			get
			{
				return this.rowEditTemplateUIType;
			}
			set
			{
				if ( value != this.rowEditTemplateUIType )
				{
					GridUtils.ValidateEnum( typeof( RowEditTemplateUIType ), value );
					this.rowEditTemplateUIType = value;
					this.NotifyPropChange( PropertyIds.RowEditTemplateUIType );
				}
			}
		}

		/// <summary>
		/// Returns true if RowEditTemplateUIType is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeRowEditTemplateUIType()
		{
			return this.rowEditTemplateUIType != RowEditTemplateUIType.Default;
		}

		/// <summary>
		/// Resets RowEditTemplateUIType to its default value.
		/// </summary>
		public void ResetRowEditTemplateUIType()
		{
			this.RowEditTemplateUIType = RowEditTemplateUIType.Default;
		}

		#endregion // RowEditTemplateUIType

		#region RowFilterAction

		/// <summary>
		/// Gets or sets the override setting for RowFilterAction.
		/// </summary>
		public RowFilterAction RowFilterAction
		{
			get
			{
				return this.rowFilterAction;
			}
			set
			{
				if ( value != this.rowFilterAction )
				{
					GridUtils.ValidateEnum( typeof( RowFilterAction ), value );
					this.rowFilterAction = value;
					this.NotifyPropChange( PropertyIds.RowFilterAction );
				}
			}
		}

		/// <summary>
		/// Returns true if RowFilterAction is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeRowFilterAction()
		{
			return this.rowFilterAction != RowFilterAction.Default;
		}

		/// <summary>
		/// Resets RowFilterAction to its default value.
		/// </summary>
		public void ResetRowFilterAction()
		{
			this.RowFilterAction = RowFilterAction.Default;
		}

		#endregion // RowFilterAction

		#region RowFilterMode

		/// <summary>
		/// Gets or sets the override setting for RowFilterMode.
		/// </summary>
		public RowFilterMode RowFilterMode
		{
			get
			{
				return this.rowFilterMode;
			}
			set
			{
				if ( value != this.rowFilterMode )
				{
					GridUtils.ValidateEnum( typeof( RowFilterMode ), value );
					this.rowFilterMode = value;
					this.NotifyPropChange( PropertyIds.RowFilterMode );
				}
			}
		}

		/// <summary>
		/// Returns true if RowFilterMode is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeRowFilterMode()
		{
			return this.rowFilterMode != RowFilterMode.Default;
		}

		/// <summary>
		/// Resets RowFilterMode to its default value.
		/// </summary>
		public void ResetRowFilterMode()
		{
			this.RowFilterMode = RowFilterMode.Default;
		}

		#endregion // RowFilterMode

		#region RowLayoutCellNavigationVertical

		/// <summary>
		/// Gets or sets the override setting for RowLayoutCellNavigationVertical.
		/// </summary>
		public RowLayoutCellNavigation RowLayoutCellNavigationVertical
		{
			get
			{
				return this.rowLayoutCellNavigationVertical;
			}
			set
			{
				if ( value != this.rowLayoutCellNavigationVertical )
				{
					GridUtils.ValidateEnum( typeof( RowLayoutCellNavigation ), value );
					this.rowLayoutCellNavigationVertical = value;
					this.NotifyPropChange( PropertyIds.RowLayoutCellNavigationVertical );
				}
			}
		}

		/// <summary>
		/// Returns true if RowLayoutCellNavigationVertical is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeRowLayoutCellNavigationVertical()
		{
			return this.rowLayoutCellNavigationVertical != RowLayoutCellNavigation.Default;
		}

		/// <summary>
		/// Resets RowLayoutCellNavigationVertical to its default value.
		/// </summary>
		public void ResetRowLayoutCellNavigationVertical()
		{
			this.RowLayoutCellNavigationVertical = RowLayoutCellNavigation.Default;
		}

		#endregion // RowLayoutCellNavigationVertical

		#region RowSelectorNumberStyle

		/// <summary>
		/// Gets or sets the override setting for RowSelectorNumberStyle.
		/// </summary>
		public RowSelectorNumberStyle RowSelectorNumberStyle
		{
			get
			{
				return this.rowSelectorNumberStyle;
			}
			set
			{
				if ( value != this.rowSelectorNumberStyle )
				{
					GridUtils.ValidateEnum( typeof( RowSelectorNumberStyle ), value );
					this.rowSelectorNumberStyle = value;
					this.NotifyPropChange( PropertyIds.RowSelectorNumberStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if RowSelectorNumberStyle is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeRowSelectorNumberStyle()
		{
			return this.rowSelectorNumberStyle != RowSelectorNumberStyle.Default;
		}

		/// <summary>
		/// Resets RowSelectorNumberStyle to its default value.
		/// </summary>
		public void ResetRowSelectorNumberStyle()
		{
			this.RowSelectorNumberStyle = RowSelectorNumberStyle.Default;
		}

		#endregion // RowSelectorNumberStyle

		#region RowSelectorStyle

		/// <summary>
		/// Gets or sets the override setting for RowSelectorStyle.
		/// </summary>
		public HeaderStyle RowSelectorStyle
		{
			get
			{
				return this.rowSelectorStyle;
			}
			set
			{
				if ( value != this.rowSelectorStyle )
				{
					GridUtils.ValidateEnum( typeof( HeaderStyle ), value );
					this.rowSelectorStyle = value;
					this.NotifyPropChange( PropertyIds.RowSelectorStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if RowSelectorStyle is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeRowSelectorStyle()
		{
			return this.rowSelectorStyle != HeaderStyle.Default;
		}

		/// <summary>
		/// Resets RowSelectorStyle to its default value.
		/// </summary>
		public void ResetRowSelectorStyle()
		{
			this.RowSelectorStyle = HeaderStyle.Default;
		}

		#endregion // RowSelectorStyle

		#region RowSelectorWidth

		/// <summary>
		/// Gets or sets the override setting for RowSelectorWidth.
		/// </summary>
		public int RowSelectorWidth
		{
			get
			{
				return this.rowSelectorWidth;
			}
			set
			{
				if ( value != this.rowSelectorWidth )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "RowSelectorWidth", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.rowSelectorWidth = value;
					this.NotifyPropChange( PropertyIds.RowSelectorWidth );
				}
			}
		}

		/// <summary>
		/// Returns true if RowSelectorWidth is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeRowSelectorWidth()
		{
			return this.rowSelectorWidth != -1;
		}

		/// <summary>
		/// Resets RowSelectorWidth to its default value.
		/// </summary>
		public void ResetRowSelectorWidth()
		{
			this.RowSelectorWidth = -1;
		}

		#endregion // RowSelectorWidth

		#region RowSelectors

		/// <summary>
		/// Gets or sets the override setting for RowSelectors.
		/// </summary>
		public DefaultableBoolean RowSelectors
		{
			get
			{
				return this.rowSelectors;
			}
			set
			{
				if ( value != this.rowSelectors )
				{
					GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );
					this.rowSelectors = value;
					this.NotifyPropChange( PropertyIds.RowSelectors );
				}
			}
		}

		/// <summary>
		/// Returns true if RowSelectors is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeRowSelectors()
		{
			return this.rowSelectors != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets RowSelectors to its default value.
		/// </summary>
		public void ResetRowSelectors()
		{
			this.RowSelectors = DefaultableBoolean.Default;
		}

		#endregion // RowSelectors

		#region RowSizing

		/// <summary>
		/// Gets or sets the override setting for RowSizing.
		/// </summary>
		public RowSizing RowSizing
		{
			get
			{
				return this.rowSizing;
			}
			set
			{
				if ( value != this.rowSizing )
				{
					GridUtils.ValidateEnum( typeof( RowSizing ), value );
					this.rowSizing = value;
					this.NotifyPropChange( PropertyIds.RowSizing );
				}
			}
		}

		/// <summary>
		/// Returns true if RowSizing is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeRowSizing()
		{
			return this.rowSizing != RowSizing.Default;
		}

		/// <summary>
		/// Resets RowSizing to its default value.
		/// </summary>
		public void ResetRowSizing()
		{
			this.RowSizing = RowSizing.Default;
		}

		#endregion // RowSizing

		#region RowSpacingAfter

		/// <summary>
		/// Gets or sets the override setting for RowSpacingAfter.
		/// </summary>
		public int RowSpacingAfter
		{
			get
			{
				return this.rowSpacingAfter;
			}
			set
			{
				if ( value != this.rowSpacingAfter )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "RowSpacingAfter", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.rowSpacingAfter = value;
					this.NotifyPropChange( PropertyIds.RowSpacingAfter );
				}
			}
		}

		/// <summary>
		/// Returns true if RowSpacingAfter is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeRowSpacingAfter()
		{
			return this.rowSpacingAfter != -1;
		}

		/// <summary>
		/// Resets RowSpacingAfter to its default value.
		/// </summary>
		public void ResetRowSpacingAfter()
		{
			this.RowSpacingAfter = -1;
		}

		#endregion // RowSpacingAfter

		#region RowSpacingBefore

		/// <summary>
		/// Gets or sets the override setting for RowSpacingBefore.
		/// </summary>
		public int RowSpacingBefore
		{
			get
			{
				return this.rowSpacingBefore;
			}
			set
			{
				if ( value != this.rowSpacingBefore )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "RowSpacingBefore", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.rowSpacingBefore = value;
					this.NotifyPropChange( PropertyIds.RowSpacingBefore );
				}
			}
		}

		/// <summary>
		/// Returns true if RowSpacingBefore is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeRowSpacingBefore()
		{
			return this.rowSpacingBefore != -1;
		}

		/// <summary>
		/// Resets RowSpacingBefore to its default value.
		/// </summary>
		public void ResetRowSpacingBefore()
		{
			this.RowSpacingBefore = -1;
		}

		#endregion // RowSpacingBefore

		#region SelectTypeCell

		/// <summary>
		/// Gets or sets the override setting for SelectTypeCell.
		/// </summary>
		public SelectType SelectTypeCell
		{
			get
			{
				return this.selectTypeCell;
			}
			set
			{
				if ( value != this.selectTypeCell )
				{
					GridUtils.ValidateEnum( typeof( SelectType ), value );
					this.selectTypeCell = value;
					this.NotifyPropChange( PropertyIds.SelectTypeCell );
				}
			}
		}

		/// <summary>
		/// Returns true if SelectTypeCell is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeSelectTypeCell()
		{
			return this.selectTypeCell != SelectType.Default;
		}

		/// <summary>
		/// Resets SelectTypeCell to its default value.
		/// </summary>
		public void ResetSelectTypeCell()
		{
			this.SelectTypeCell = SelectType.Default;
		}

		#endregion // SelectTypeCell

		#region SelectTypeCol

		/// <summary>
		/// Gets or sets the override setting for SelectTypeCol.
		/// </summary>
		public SelectType SelectTypeCol
		{
			get
			{
				return this.selectTypeCol;
			}
			set
			{
				if ( value != this.selectTypeCol )
				{
					GridUtils.ValidateEnum( typeof( SelectType ), value );
					this.selectTypeCol = value;
					this.NotifyPropChange( PropertyIds.SelectTypeCol );
				}
			}
		}

		/// <summary>
		/// Returns true if SelectTypeCol is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeSelectTypeCol()
		{
			return this.selectTypeCol != SelectType.Default;
		}

		/// <summary>
		/// Resets SelectTypeCol to its default value.
		/// </summary>
		public void ResetSelectTypeCol()
		{
			this.SelectTypeCol = SelectType.Default;
		}

		#endregion // SelectTypeCol

		#region SelectTypeRow

		/// <summary>
		/// Gets or sets the override setting for SelectTypeRow.
		/// </summary>
		public SelectType SelectTypeRow
		{
			get
			{
				return this.selectTypeRow;
			}
			set
			{
				if ( value != this.selectTypeRow )
				{
					GridUtils.ValidateEnum( typeof( SelectType ), value );
					this.selectTypeRow = value;
					this.NotifyPropChange( PropertyIds.SelectTypeRow );
				}
			}
		}

		/// <summary>
		/// Returns true if SelectTypeRow is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeSelectTypeRow()
		{
			return this.selectTypeRow != SelectType.Default;
		}

		/// <summary>
		/// Resets SelectTypeRow to its default value.
		/// </summary>
		public void ResetSelectTypeRow()
		{
			this.SelectTypeRow = SelectType.Default;
		}

		#endregion // SelectTypeRow

		#region SelectedAppearancesEnabled

		/// <summary>
		/// Gets or sets the override setting for SelectedAppearancesEnabled.
		/// </summary>
		public DefaultableBoolean SelectedAppearancesEnabled
		{
			get
			{
				return this.selectedAppearancesEnabled;
			}
			set
			{
				if ( value != this.selectedAppearancesEnabled )
				{
					GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );
					this.selectedAppearancesEnabled = value;
					this.NotifyPropChange( PropertyIds.SelectedAppearancesEnabled );
				}
			}
		}

		/// <summary>
		/// Returns true if SelectedAppearancesEnabled is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeSelectedAppearancesEnabled()
		{
			return this.selectedAppearancesEnabled != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets SelectedAppearancesEnabled to its default value.
		/// </summary>
		public void ResetSelectedAppearancesEnabled()
		{
			this.SelectedAppearancesEnabled = DefaultableBoolean.Default;
		}

		#endregion // SelectedAppearancesEnabled

		#region SequenceFilterRow

		/// <summary>
		/// Gets or sets the override setting for SequenceFilterRow.
		/// </summary>
		public int SequenceFilterRow
		{
			get
			{
				return this.sequenceFilterRow;
			}
			set
			{
				if ( value != this.sequenceFilterRow )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "SequenceFilterRow", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.sequenceFilterRow = value;
					this.NotifyPropChange( PropertyIds.SequenceFilterRow );
				}
			}
		}

		/// <summary>
		/// Returns true if SequenceFilterRow is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeSequenceFilterRow()
		{
			return this.sequenceFilterRow != -1;
		}

		/// <summary>
		/// Resets SequenceFilterRow to its default value.
		/// </summary>
		public void ResetSequenceFilterRow()
		{
			this.SequenceFilterRow = -1;
		}

		#endregion // SequenceFilterRow

		#region SequenceFixedAddRow

		/// <summary>
		/// Gets or sets the override setting for SequenceFixedAddRow.
		/// </summary>
		public int SequenceFixedAddRow
		{
			get
			{
				return this.sequenceFixedAddRow;
			}
			set
			{
				if ( value != this.sequenceFixedAddRow )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "SequenceFixedAddRow", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.sequenceFixedAddRow = value;
					this.NotifyPropChange( PropertyIds.SequenceFixedAddRow );
				}
			}
		}

		/// <summary>
		/// Returns true if SequenceFixedAddRow is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeSequenceFixedAddRow()
		{
			return this.sequenceFixedAddRow != -1;
		}

		/// <summary>
		/// Resets SequenceFixedAddRow to its default value.
		/// </summary>
		public void ResetSequenceFixedAddRow()
		{
			this.SequenceFixedAddRow = -1;
		}

		#endregion // SequenceFixedAddRow

		#region SequenceSummaryRow

		/// <summary>
		/// Gets or sets the override setting for SequenceSummaryRow.
		/// </summary>
		public int SequenceSummaryRow
		{
			get
			{
				return this.sequenceSummaryRow;
			}
			set
			{
				if ( value != this.sequenceSummaryRow )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "SequenceSummaryRow", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.sequenceSummaryRow = value;
					this.NotifyPropChange( PropertyIds.SequenceSummaryRow );
				}
			}
		}

		/// <summary>
		/// Returns true if SequenceSummaryRow is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeSequenceSummaryRow()
		{
			return this.sequenceSummaryRow != -1;
		}

		/// <summary>
		/// Resets SequenceSummaryRow to its default value.
		/// </summary>
		public void ResetSequenceSummaryRow()
		{
			this.SequenceSummaryRow = -1;
		}

		#endregion // SequenceSummaryRow

		#region SpecialRowSeparator

		/// <summary>
		/// Gets or sets the override setting for SpecialRowSeparator.
		/// </summary>
		public SpecialRowSeparator SpecialRowSeparator
		{
			get
			{
				return this.specialRowSeparator;
			}
			set
			{
				if ( value != this.specialRowSeparator )
				{
					GridUtils.ValidateEnum( typeof( SpecialRowSeparator ), value );
					this.specialRowSeparator = value;
					this.NotifyPropChange( PropertyIds.SpecialRowSeparator );
				}
			}
		}

		/// <summary>
		/// Returns true if SpecialRowSeparator is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeSpecialRowSeparator()
		{
			return this.specialRowSeparator != SpecialRowSeparator.Default;
		}

		/// <summary>
		/// Resets SpecialRowSeparator to its default value.
		/// </summary>
		public void ResetSpecialRowSeparator()
		{
			this.SpecialRowSeparator = SpecialRowSeparator.Default;
		}

		#endregion // SpecialRowSeparator

		#region SpecialRowSeparatorHeight

		/// <summary>
		/// Gets or sets the override setting for SpecialRowSeparatorHeight.
		/// </summary>
		public int SpecialRowSeparatorHeight
		{
			get
			{
				return this.specialRowSeparatorHeight;
			}
			set
			{
				if ( value != this.specialRowSeparatorHeight )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "SpecialRowSeparatorHeight", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.specialRowSeparatorHeight = value;
					this.NotifyPropChange( PropertyIds.SpecialRowSeparatorHeight );
				}
			}
		}

		/// <summary>
		/// Returns true if SpecialRowSeparatorHeight is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeSpecialRowSeparatorHeight()
		{
			return this.specialRowSeparatorHeight != -1;
		}

		/// <summary>
		/// Resets SpecialRowSeparatorHeight to its default value.
		/// </summary>
		public void ResetSpecialRowSeparatorHeight()
		{
			this.SpecialRowSeparatorHeight = -1;
		}

		#endregion // SpecialRowSeparatorHeight

		#region SummaryFooterCaptionVisible

		/// <summary>
		/// Gets or sets the override setting for SummaryFooterCaptionVisible.
		/// </summary>
		public DefaultableBoolean SummaryFooterCaptionVisible
		{
			get
			{
				return this.summaryFooterCaptionVisible;
			}
			set
			{
				if ( value != this.summaryFooterCaptionVisible )
				{
					GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );
					this.summaryFooterCaptionVisible = value;
					this.NotifyPropChange( PropertyIds.SummaryFooterCaptionVisible );
				}
			}
		}

		/// <summary>
		/// Returns true if SummaryFooterCaptionVisible is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeSummaryFooterCaptionVisible()
		{
			return this.summaryFooterCaptionVisible != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets SummaryFooterCaptionVisible to its default value.
		/// </summary>
		public void ResetSummaryFooterCaptionVisible()
		{
			this.SummaryFooterCaptionVisible = DefaultableBoolean.Default;
		}

		#endregion // SummaryFooterCaptionVisible

		#region SupportDataErrorInfo

		/// <summary>
		/// Gets or sets the override setting for SupportDataErrorInfo.
		/// </summary>
		public SupportDataErrorInfo SupportDataErrorInfo
		{
			get
			{
				return this.supportDataErrorInfo;
			}
			set
			{
				if ( value != this.supportDataErrorInfo )
				{
					GridUtils.ValidateEnum( typeof( SupportDataErrorInfo ), value );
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
			return this.supportDataErrorInfo != SupportDataErrorInfo.Default;
		}

		/// <summary>
		/// Resets SupportDataErrorInfo to its default value.
		/// </summary>
		public void ResetSupportDataErrorInfo()
		{
			this.SupportDataErrorInfo = SupportDataErrorInfo.Default;
		}

		#endregion // SupportDataErrorInfo

		#region TemplateAddRowPrompt

		/// <summary>
		/// Gets or sets the override setting for TemplateAddRowPrompt.
		/// </summary>
		public string TemplateAddRowPrompt
		{
			get
			{
				return this.templateAddRowPrompt;
			}
			set
			{
				if ( !object.Equals( value, this.templateAddRowPrompt ) )
				{
					this.templateAddRowPrompt = value;
					this.NotifyPropChange( PropertyIds.TemplateAddRowPrompt );
				}
			}
		}

		/// <summary>
		/// Returns true if TemplateAddRowPrompt is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeTemplateAddRowPrompt()
		{
			return !object.Equals( this.templateAddRowPrompt, null );
		}

		/// <summary>
		/// Resets TemplateAddRowPrompt to its default value.
		/// </summary>
		public void ResetTemplateAddRowPrompt()
		{
			this.TemplateAddRowPrompt = null;
		}

		#endregion // TemplateAddRowPrompt

		#region TemplateAddRowSpacingAfter

		/// <summary>
		/// Gets or sets the override setting for TemplateAddRowSpacingAfter.
		/// </summary>
		public int TemplateAddRowSpacingAfter
		{
			get
			{
				return this.templateAddRowSpacingAfter;
			}
			set
			{
				if ( value != this.templateAddRowSpacingAfter )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "TemplateAddRowSpacingAfter", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.templateAddRowSpacingAfter = value;
					this.NotifyPropChange( PropertyIds.TemplateAddRowSpacingAfter );
				}
			}
		}

		/// <summary>
		/// Returns true if TemplateAddRowSpacingAfter is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeTemplateAddRowSpacingAfter()
		{
			return this.templateAddRowSpacingAfter != -1;
		}

		/// <summary>
		/// Resets TemplateAddRowSpacingAfter to its default value.
		/// </summary>
		public void ResetTemplateAddRowSpacingAfter()
		{
			this.TemplateAddRowSpacingAfter = -1;
		}

		#endregion // TemplateAddRowSpacingAfter

		#region TemplateAddRowSpacingBefore

		/// <summary>
		/// Gets or sets the override setting for TemplateAddRowSpacingBefore.
		/// </summary>
		public int TemplateAddRowSpacingBefore
		{
			get
			{
				return this.templateAddRowSpacingBefore;
			}
			set
			{
				if ( value != this.templateAddRowSpacingBefore )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "TemplateAddRowSpacingBefore", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.templateAddRowSpacingBefore = value;
					this.NotifyPropChange( PropertyIds.TemplateAddRowSpacingBefore );
				}
			}
		}

		/// <summary>
		/// Returns true if TemplateAddRowSpacingBefore is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeTemplateAddRowSpacingBefore()
		{
			return this.templateAddRowSpacingBefore != -1;
		}

		/// <summary>
		/// Resets TemplateAddRowSpacingBefore to its default value.
		/// </summary>
		public void ResetTemplateAddRowSpacingBefore()
		{
			this.TemplateAddRowSpacingBefore = -1;
		}

		#endregion // TemplateAddRowSpacingBefore

		#region TipStyleCell

		/// <summary>
		/// Gets or sets the override setting for TipStyleCell.
		/// </summary>
		public TipStyle TipStyleCell
		{
			get
			{
				return this.tipStyleCell;
			}
			set
			{
				if ( value != this.tipStyleCell )
				{
					GridUtils.ValidateEnum( typeof( TipStyle ), value );
					this.tipStyleCell = value;
					this.NotifyPropChange( PropertyIds.TipStyleCell );
				}
			}
		}

		/// <summary>
		/// Returns true if TipStyleCell is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeTipStyleCell()
		{
			return this.tipStyleCell != TipStyle.Default;
		}

		/// <summary>
		/// Resets TipStyleCell to its default value.
		/// </summary>
		public void ResetTipStyleCell()
		{
			this.TipStyleCell = TipStyle.Default;
		}

		#endregion // TipStyleCell

		#region TipStyleHeader

		/// <summary>
		/// Gets or sets the override setting for TipStyleHeader.
		/// </summary>
		public TipStyle TipStyleHeader
		{
			get
			{
				return this.tipStyleHeader;
			}
			set
			{
				if ( value != this.tipStyleHeader )
				{
					GridUtils.ValidateEnum( typeof( TipStyle ), value );
					this.tipStyleHeader = value;
					this.NotifyPropChange( PropertyIds.TipStyleHeader );
				}
			}
		}

		/// <summary>
		/// Returns true if TipStyleHeader is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeTipStyleHeader()
		{
			return this.tipStyleHeader != TipStyle.Default;
		}

		/// <summary>
		/// Resets TipStyleHeader to its default value.
		/// </summary>
		public void ResetTipStyleHeader()
		{
			this.TipStyleHeader = TipStyle.Default;
		}

		#endregion // TipStyleHeader

		#region TipStyleRowConnector

		/// <summary>
		/// Gets or sets the override setting for TipStyleRowConnector.
		/// </summary>
		public TipStyle TipStyleRowConnector
		{
			get
			{
				return this.tipStyleRowConnector;
			}
			set
			{
				if ( value != this.tipStyleRowConnector )
				{
					GridUtils.ValidateEnum( typeof( TipStyle ), value );
					this.tipStyleRowConnector = value;
					this.NotifyPropChange( PropertyIds.TipStyleRowConnector );
				}
			}
		}

		/// <summary>
		/// Returns true if TipStyleRowConnector is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeTipStyleRowConnector()
		{
			return this.tipStyleRowConnector != TipStyle.Default;
		}

		/// <summary>
		/// Resets TipStyleRowConnector to its default value.
		/// </summary>
		public void ResetTipStyleRowConnector()
		{
			this.TipStyleRowConnector = TipStyle.Default;
		}

		#endregion // TipStyleRowConnector

		#region TipStyleScroll

		/// <summary>
		/// Gets or sets the override setting for TipStyleScroll.
		/// </summary>
		public TipStyle TipStyleScroll
		{
			get
			{
				return this.tipStyleScroll;
			}
			set
			{
				if ( value != this.tipStyleScroll )
				{
					GridUtils.ValidateEnum( typeof( TipStyle ), value );
					this.tipStyleScroll = value;
					this.NotifyPropChange( PropertyIds.TipStyleScroll );
				}
			}
		}

		/// <summary>
		/// Returns true if TipStyleScroll is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeTipStyleScroll()
		{
			return this.tipStyleScroll != TipStyle.Default;
		}

		/// <summary>
		/// Resets TipStyleScroll to its default value.
		/// </summary>
		public void ResetTipStyleScroll()
		{
			this.TipStyleScroll = TipStyle.Default;
		}

		#endregion // TipStyleScroll

		#region WrapHeaderText

		/// <summary>
		/// Gets or sets the override setting for WrapHeaderText.
		/// </summary>
		public DefaultableBoolean WrapHeaderText
		{
			get
			{
				return this.wrapHeaderText;
			}
			set
			{
				if ( value != this.wrapHeaderText )
				{
					GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );
					this.wrapHeaderText = value;
					this.NotifyPropChange( PropertyIds.WrapHeaderText );
				}
			}
		}

		/// <summary>
		/// Returns true if WrapHeaderText is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeWrapHeaderText()
		{
			return this.wrapHeaderText != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets WrapHeaderText to its default value.
		/// </summary>
		public void ResetWrapHeaderText()
		{
			this.WrapHeaderText = DefaultableBoolean.Default;
		}

		#endregion // WrapHeaderText

		#endregion // Properties

		#region OnSubObjectPropChanged

		/// <summary>
		/// Passes the change of an appearance or the drag indicator settings on to the owner.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( null != this.dragDropIndicatorSettings && propChange.Source == this.dragDropIndicatorSettings )
				this.NotifyPropChange( PropertyIds.DragDropIndicatorSettings, propChange );
			else
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region ShouldSerialize / Reset

		private bool HasAnyAppearance
		{
			get
			{
				if ( null == this.appearanceHolders )
					return false;

				foreach ( AppearanceHolder holder in this.appearanceHolders )
				{
					if ( null != holder && holder.ShouldSerialize() )
						return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Returns true if any setting of the override differs from its default.
		/// </summary>
		internal bool ShouldSerialize()
		{
			return this.HasAnyAppearance ||
				( null != this.dragDropIndicatorSettings && this.dragDropIndicatorSettings.ShouldSerialize() ) ||
				this.ShouldSerializeTag() ||
				this.ShouldSerializeActiveAppearancesEnabled() ||
				this.ShouldSerializeActiveCellBorderThickness() ||
				this.ShouldSerializeAddRowEditNotificationInterface() ||
				this.ShouldSerializeAllowAddNew() ||
				this.ShouldSerializeAllowColMoving() ||
				this.ShouldSerializeAllowColSizing() ||
				this.ShouldSerializeAllowColSwapping() ||
				this.ShouldSerializeAllowDelete() ||
				this.ShouldSerializeAllowGroupBy() ||
				this.ShouldSerializeAllowGroupMoving() ||
				this.ShouldSerializeAllowGroupSwapping() ||
				this.ShouldSerializeAllowMultiCellOperations() ||
				this.ShouldSerializeAllowRowFiltering() ||
				this.ShouldSerializeAllowRowLayoutCellSizing() ||
				this.ShouldSerializeAllowRowLayoutCellSpanSizing() ||
				this.ShouldSerializeAllowRowLayoutColMoving() ||
				this.ShouldSerializeAllowRowLayoutLabelSizing() ||
				this.ShouldSerializeAllowRowLayoutLabelSpanSizing() ||
				this.ShouldSerializeAllowRowSummaries() ||
				this.ShouldSerializeAllowUpdate() ||
				this.ShouldSerializeAutoResizeColumnWidthOptions() ||
				this.ShouldSerializeBorderStyleCardArea() ||
				this.ShouldSerializeBorderStyleCell() ||
				this.ShouldSerializeBorderStyleFilterCell() ||
				this.ShouldSerializeBorderStyleFilterOperator() ||
				this.ShouldSerializeBorderStyleFilterRow() ||
				this.ShouldSerializeBorderStyleHeader() ||
				this.ShouldSerializeBorderStyleRow() ||
				this.ShouldSerializeBorderStyleRowSelector() ||
				this.ShouldSerializeBorderStyleSpecialRowSeparator() ||
				this.ShouldSerializeBorderStyleSummaryFooterCaption() ||
				this.ShouldSerializeBorderStyleSummaryValue() ||
				this.ShouldSerializeBorderStyleTemplateAddRow() ||
				this.ShouldSerializeButtonStyle() ||
				this.ShouldSerializeCellClickAction() ||
				this.ShouldSerializeCellPadding() ||
				this.ShouldSerializeCellSpacing() ||
				this.ShouldSerializeColumnAutoSizeMode() ||
				this.ShouldSerializeColumnHeaderTextOrientation() ||
				this.ShouldSerializeColumnSizingArea() ||
				this.ShouldSerializeDefaultColWidth() ||
				this.ShouldSerializeDefaultRowHeight() ||
				this.ShouldSerializeExpansionIndicator() ||
				this.ShouldSerializeFilterClearButtonLocation() ||
				this.ShouldSerializeFilterOperandDropDownItems() ||
				this.ShouldSerializeFilterRowPrompt() ||
				this.ShouldSerializeFilterRowSpacingAfter() ||
				this.ShouldSerializeFilterRowSpacingBefore() ||
				this.ShouldSerializeFilterUIProvider() ||
				this.ShouldSerializeFilterUIType() ||
				this.ShouldSerializeFixedRowIndicator() ||
				this.ShouldSerializeFixedRowSortOrder() ||
				this.ShouldSerializeFixedRowStyle() ||
				this.ShouldSerializeFixedRowsLimit() ||
				this.ShouldSerializeFormulaRowIndexSource() ||
				this.ShouldSerializeGroupByRowExpansionStyle() ||
				this.ShouldSerializeGroupByRowInitialExpansionState() ||
				this.ShouldSerializeGroupBySummaryDisplayStyle() ||
				this.ShouldSerializeGroupHeaderTextOrientation() ||
				this.ShouldSerializeHeaderCheckBoxAlignment() ||
				this.ShouldSerializeHeaderCheckBoxSynchronization() ||
				this.ShouldSerializeHeaderCheckBoxVisibility() ||
				this.ShouldSerializeHeaderClickAction() ||
				this.ShouldSerializeHeaderPlacement() ||
				this.ShouldSerializeHeaderStyle() ||
				this.ShouldSerializeMinRowHeight() ||
				this.ShouldSerializeMultiCellSelectionMode() ||
				this.ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing() ||
				this.ShouldSerializeRowEditTemplateRowSelectorImage() ||
				this.ShouldSerializeRowEditTemplateUIType() ||
				this.ShouldSerializeRowFilterAction() ||
				this.ShouldSerializeRowFilterMode() ||
				this.ShouldSerializeRowLayoutCellNavigationVertical() ||
				this.ShouldSerializeRowSelectorNumberStyle() ||
				this.ShouldSerializeRowSelectorStyle() ||
				this.ShouldSerializeRowSelectorWidth() ||
				this.ShouldSerializeRowSelectors() ||
				this.ShouldSerializeRowSizing() ||
				this.ShouldSerializeRowSpacingAfter() ||
				this.ShouldSerializeRowSpacingBefore() ||
				this.ShouldSerializeSelectTypeCell() ||
				this.ShouldSerializeSelectTypeCol() ||
				this.ShouldSerializeSelectTypeRow() ||
				this.ShouldSerializeSelectedAppearancesEnabled() ||
				this.ShouldSerializeSequenceFilterRow() ||
				this.ShouldSerializeSequenceFixedAddRow() ||
				this.ShouldSerializeSequenceSummaryRow() ||
				this.ShouldSerializeSpecialRowSeparator() ||
				this.ShouldSerializeSpecialRowSeparatorHeight() ||
				this.ShouldSerializeSummaryFooterCaptionVisible() ||
				this.ShouldSerializeSupportDataErrorInfo() ||
				this.ShouldSerializeTemplateAddRowPrompt() ||
				this.ShouldSerializeTemplateAddRowSpacingAfter() ||
				this.ShouldSerializeTemplateAddRowSpacingBefore() ||
				this.ShouldSerializeTipStyleCell() ||
				this.ShouldSerializeTipStyleHeader() ||
				this.ShouldSerializeTipStyleRowConnector() ||
				this.ShouldSerializeTipStyleScroll() ||
				this.ShouldSerializeWrapHeaderText();
		}

		/// <summary>
		/// Resets every setting of the override to its default.
		/// </summary>
		public void Reset()
		{
			if ( null != this.appearanceHolders )
			{
				foreach ( AppearanceHolder holder in this.appearanceHolders )
				{
					if ( null != holder )
						holder.Reset();
				}
			}

			if ( null != this.dragDropIndicatorSettings )
				this.dragDropIndicatorSettings.Reset();

			this.activeAppearancesEnabled = DefaultableBoolean.Default;
			this.activeCellBorderThickness = -1;
			this.addRowEditNotificationInterface = AddRowEditNotificationInterface.Default;
			this.allowAddNew = AllowAddNew.Default;
			this.allowColMoving = AllowColMoving.Default;
			this.allowColSizing = AllowColSizing.Default;
			this.allowColSwapping = AllowColSwapping.Default;
			this.allowDelete = DefaultableBoolean.Default;
			this.allowGroupBy = DefaultableBoolean.Default;
			this.allowGroupMoving = AllowGroupMoving.Default;
			this.allowGroupSwapping = AllowGroupSwapping.Default;
			this.allowMultiCellOperations = AllowMultiCellOperation.Default;
			this.allowRowFiltering = DefaultableBoolean.Default;
			this.allowRowLayoutCellSizing = RowLayoutSizing.Default;
			this.allowRowLayoutCellSpanSizing = GridBagLayoutAllowSpanSizing.Default;
			this.allowRowLayoutColMoving = GridBagLayoutAllowMoving.Default;
			this.allowRowLayoutLabelSizing = RowLayoutSizing.Default;
			this.allowRowLayoutLabelSpanSizing = GridBagLayoutAllowSpanSizing.Default;
			this.allowRowSummaries = AllowRowSummaries.Default;
			this.allowUpdate = DefaultableBoolean.Default;
			this.autoResizeColumnWidthOptions = AutoResizeColumnWidthOptions.Default;
			this.borderStyleCardArea = UIElementBorderStyle.Default;
			this.borderStyleCell = UIElementBorderStyle.Default;
			this.borderStyleFilterCell = UIElementBorderStyle.Default;
			this.borderStyleFilterOperator = UIElementBorderStyle.Default;
			this.borderStyleFilterRow = UIElementBorderStyle.Default;
			this.borderStyleHeader = UIElementBorderStyle.Default;
			this.borderStyleRow = UIElementBorderStyle.Default;
			this.borderStyleRowSelector = UIElementBorderStyle.Default;
			this.borderStyleSpecialRowSeparator = UIElementBorderStyle.Default;
			this.borderStyleSummaryFooterCaption = UIElementBorderStyle.Default;
			this.borderStyleSummaryValue = UIElementBorderStyle.Default;
			this.borderStyleTemplateAddRow = UIElementBorderStyle.Default;
			this.buttonStyle = UIElementButtonStyle.Default;
			this.cellClickAction = CellClickAction.Default;
			this.cellPadding = -1;
			this.cellSpacing = -1;
			this.columnAutoSizeMode = ColumnAutoSizeMode.Default;
			this.columnHeaderTextOrientation = null;
			this.columnSizingArea = ColumnSizingArea.Default;
			this.defaultColWidth = -1;
			this.defaultRowHeight = -1;
			this.expansionIndicator = ShowExpansionIndicator.Default;
			this.filterClearButtonLocation = FilterClearButtonLocation.Default;
			this.filterOperandDropDownItems = FilterOperandDropDownItems.Default;
			this.filterRowPrompt = null;
			this.filterRowSpacingAfter = -1;
			this.filterRowSpacingBefore = -1;
			this.filterUIProvider = null;
			this.filterUIType = FilterUIType.Default;
			this.fixedRowIndicator = FixedRowIndicator.Default;
			this.fixedRowSortOrder = FixedRowSortOrder.Default;
			this.fixedRowStyle = FixedRowStyle.Default;
			this.fixedRowsLimit = -1;
			this.formulaRowIndexSource = FormulaRowIndexSource.Default;
			this.groupByRowExpansionStyle = GroupByRowExpansionStyle.Default;
			this.groupByRowInitialExpansionState = GroupByRowInitialExpansionState.Default;
			this.groupBySummaryDisplayStyle = GroupBySummaryDisplayStyle.Default;
			this.groupHeaderTextOrientation = null;
			this.headerCheckBoxAlignment = HeaderCheckBoxAlignment.Default;
			this.headerCheckBoxSynchronization = HeaderCheckBoxSynchronization.Default;
			this.headerCheckBoxVisibility = HeaderCheckBoxVisibility.Default;
			this.headerClickAction = HeaderClickAction.Default;
			this.headerPlacement = HeaderPlacement.Default;
			this.headerStyle = HeaderStyle.Default;
			this.minRowHeight = -1;
			this.multiCellSelectionMode = MultiCellSelectionMode.Inherit;
			this.reserveSortIndicatorSpaceWhenAutoSizing = ReserveSortIndicatorSpaceWhenAutoSizing.Default;
			this.rowEditTemplateRowSelectorImage = null;
			this.rowEditTemplateUIType = RowEditTemplateUIType.Default;
			this.rowFilterAction = RowFilterAction.Default;
			this.rowFilterMode = RowFilterMode.Default;
			this.rowLayoutCellNavigationVertical = RowLayoutCellNavigation.Default;
			this.rowSelectorNumberStyle = RowSelectorNumberStyle.Default;
			this.rowSelectorStyle = HeaderStyle.Default;
			this.rowSelectorWidth = -1;
			this.rowSelectors = DefaultableBoolean.Default;
			this.rowSizing = RowSizing.Default;
			this.rowSpacingAfter = -1;
			this.rowSpacingBefore = -1;
			this.selectTypeCell = SelectType.Default;
			this.selectTypeCol = SelectType.Default;
			this.selectTypeRow = SelectType.Default;
			this.selectedAppearancesEnabled = DefaultableBoolean.Default;
			this.sequenceFilterRow = -1;
			this.sequenceFixedAddRow = -1;
			this.sequenceSummaryRow = -1;
			this.specialRowSeparator = SpecialRowSeparator.Default;
			this.specialRowSeparatorHeight = -1;
			this.summaryFooterCaptionVisible = DefaultableBoolean.Default;
			this.supportDataErrorInfo = SupportDataErrorInfo.Default;
			this.templateAddRowPrompt = null;
			this.templateAddRowSpacingAfter = -1;
			this.templateAddRowSpacingBefore = -1;
			this.tipStyleCell = TipStyle.Default;
			this.tipStyleHeader = TipStyle.Default;
			this.tipStyleRowConnector = TipStyle.Default;
			this.tipStyleScroll = TipStyle.Default;
			this.wrapHeaderText = DefaultableBoolean.Default;

			this.NotifyPropChange( PropertyIds.Override );
		}

		#endregion // ShouldSerialize / Reset

		#region InitializeFrom

		/// <summary>
		/// Copies the settings of another override (used when a layout is copied).
		/// </summary>
		internal void InitializeFrom( UltraGridOverride source )
		{
			if ( null == source || source == this )
				return;

			for ( int i = 0; i <= (int)OverrideAppearanceIndex.LastValue; i++ )
			{
				AppearanceHolder sourceHolder = null != source.appearanceHolders ? source.appearanceHolders[i] : null;

				if ( null != sourceHolder && sourceHolder.HasAppearance )
				{
					this.GetAppearance( (OverrideAppearanceIndex)i );
					this.appearanceHolders[i].InitializeFrom( sourceHolder );
				}
				else if ( null != this.appearanceHolders && null != this.appearanceHolders[i] )
				{
					this.appearanceHolders[i].Reset();
				}
			}

			if ( null != this.dragDropIndicatorSettings )
				this.dragDropIndicatorSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.dragDropIndicatorSettings = source.HasDragDropIndicatorSettings ? source.dragDropIndicatorSettings.Clone() : null;

			if ( null != this.dragDropIndicatorSettings )
				this.dragDropIndicatorSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.activeAppearancesEnabled = source.activeAppearancesEnabled;
			this.activeCellBorderThickness = source.activeCellBorderThickness;
			this.addRowEditNotificationInterface = source.addRowEditNotificationInterface;
			this.allowAddNew = source.allowAddNew;
			this.allowColMoving = source.allowColMoving;
			this.allowColSizing = source.allowColSizing;
			this.allowColSwapping = source.allowColSwapping;
			this.allowDelete = source.allowDelete;
			this.allowGroupBy = source.allowGroupBy;
			this.allowGroupMoving = source.allowGroupMoving;
			this.allowGroupSwapping = source.allowGroupSwapping;
			this.allowMultiCellOperations = source.allowMultiCellOperations;
			this.allowRowFiltering = source.allowRowFiltering;
			this.allowRowLayoutCellSizing = source.allowRowLayoutCellSizing;
			this.allowRowLayoutCellSpanSizing = source.allowRowLayoutCellSpanSizing;
			this.allowRowLayoutColMoving = source.allowRowLayoutColMoving;
			this.allowRowLayoutLabelSizing = source.allowRowLayoutLabelSizing;
			this.allowRowLayoutLabelSpanSizing = source.allowRowLayoutLabelSpanSizing;
			this.allowRowSummaries = source.allowRowSummaries;
			this.allowUpdate = source.allowUpdate;
			this.autoResizeColumnWidthOptions = source.autoResizeColumnWidthOptions;
			this.borderStyleCardArea = source.borderStyleCardArea;
			this.borderStyleCell = source.borderStyleCell;
			this.borderStyleFilterCell = source.borderStyleFilterCell;
			this.borderStyleFilterOperator = source.borderStyleFilterOperator;
			this.borderStyleFilterRow = source.borderStyleFilterRow;
			this.borderStyleHeader = source.borderStyleHeader;
			this.borderStyleRow = source.borderStyleRow;
			this.borderStyleRowSelector = source.borderStyleRowSelector;
			this.borderStyleSpecialRowSeparator = source.borderStyleSpecialRowSeparator;
			this.borderStyleSummaryFooterCaption = source.borderStyleSummaryFooterCaption;
			this.borderStyleSummaryValue = source.borderStyleSummaryValue;
			this.borderStyleTemplateAddRow = source.borderStyleTemplateAddRow;
			this.buttonStyle = source.buttonStyle;
			this.cellClickAction = source.cellClickAction;
			this.cellPadding = source.cellPadding;
			this.cellSpacing = source.cellSpacing;
			this.columnAutoSizeMode = source.columnAutoSizeMode;
			this.columnHeaderTextOrientation = source.columnHeaderTextOrientation;
			this.columnSizingArea = source.columnSizingArea;
			this.defaultColWidth = source.defaultColWidth;
			this.defaultRowHeight = source.defaultRowHeight;
			this.expansionIndicator = source.expansionIndicator;
			this.filterClearButtonLocation = source.filterClearButtonLocation;
			this.filterOperandDropDownItems = source.filterOperandDropDownItems;
			this.filterRowPrompt = source.filterRowPrompt;
			this.filterRowSpacingAfter = source.filterRowSpacingAfter;
			this.filterRowSpacingBefore = source.filterRowSpacingBefore;
			this.filterUIProvider = source.filterUIProvider;
			this.filterUIType = source.filterUIType;
			this.fixedRowIndicator = source.fixedRowIndicator;
			this.fixedRowSortOrder = source.fixedRowSortOrder;
			this.fixedRowStyle = source.fixedRowStyle;
			this.fixedRowsLimit = source.fixedRowsLimit;
			this.formulaRowIndexSource = source.formulaRowIndexSource;
			this.groupByRowExpansionStyle = source.groupByRowExpansionStyle;
			this.groupByRowInitialExpansionState = source.groupByRowInitialExpansionState;
			this.groupBySummaryDisplayStyle = source.groupBySummaryDisplayStyle;
			this.groupHeaderTextOrientation = source.groupHeaderTextOrientation;
			this.headerCheckBoxAlignment = source.headerCheckBoxAlignment;
			this.headerCheckBoxSynchronization = source.headerCheckBoxSynchronization;
			this.headerCheckBoxVisibility = source.headerCheckBoxVisibility;
			this.headerClickAction = source.headerClickAction;
			this.headerPlacement = source.headerPlacement;
			this.headerStyle = source.headerStyle;
			this.minRowHeight = source.minRowHeight;
			this.multiCellSelectionMode = source.multiCellSelectionMode;
			this.reserveSortIndicatorSpaceWhenAutoSizing = source.reserveSortIndicatorSpaceWhenAutoSizing;
			this.rowEditTemplateRowSelectorImage = source.rowEditTemplateRowSelectorImage;
			this.rowEditTemplateUIType = source.rowEditTemplateUIType;
			this.rowFilterAction = source.rowFilterAction;
			this.rowFilterMode = source.rowFilterMode;
			this.rowLayoutCellNavigationVertical = source.rowLayoutCellNavigationVertical;
			this.rowSelectorNumberStyle = source.rowSelectorNumberStyle;
			this.rowSelectorStyle = source.rowSelectorStyle;
			this.rowSelectorWidth = source.rowSelectorWidth;
			this.rowSelectors = source.rowSelectors;
			this.rowSizing = source.rowSizing;
			this.rowSpacingAfter = source.rowSpacingAfter;
			this.rowSpacingBefore = source.rowSpacingBefore;
			this.selectTypeCell = source.selectTypeCell;
			this.selectTypeCol = source.selectTypeCol;
			this.selectTypeRow = source.selectTypeRow;
			this.selectedAppearancesEnabled = source.selectedAppearancesEnabled;
			this.sequenceFilterRow = source.sequenceFilterRow;
			this.sequenceFixedAddRow = source.sequenceFixedAddRow;
			this.sequenceSummaryRow = source.sequenceSummaryRow;
			this.specialRowSeparator = source.specialRowSeparator;
			this.specialRowSeparatorHeight = source.specialRowSeparatorHeight;
			this.summaryFooterCaptionVisible = source.summaryFooterCaptionVisible;
			this.supportDataErrorInfo = source.supportDataErrorInfo;
			this.templateAddRowPrompt = source.templateAddRowPrompt;
			this.templateAddRowSpacingAfter = source.templateAddRowSpacingAfter;
			this.templateAddRowSpacingBefore = source.templateAddRowSpacingBefore;
			this.tipStyleCell = source.tipStyleCell;
			this.tipStyleHeader = source.tipStyleHeader;
			this.tipStyleRowConnector = source.tipStyleRowConnector;
			this.tipStyleScroll = source.tipStyleScroll;
			this.wrapHeaderText = source.wrapHeaderText;

			this.tagValue = source.tagValue;

			this.NotifyPropChange( PropertyIds.Override );
		}

		#endregion // InitializeFrom

		#region ISerializable

		/// <summary>
		/// Stores the settings that differ from their defaults.
		/// </summary>
		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( null != this.appearanceHolders )
			{
				for ( int i = 0; i < this.appearanceHolders.Length; i++ )
				{
					if ( null != this.appearanceHolders[i] && this.appearanceHolders[i].ShouldSerialize() )
						Utils.SerializeProperty( info, i.ToString(), this.appearanceHolders[i] );
				}
			}

			if ( null != this.dragDropIndicatorSettings && this.dragDropIndicatorSettings.ShouldSerialize() )
				Utils.SerializeProperty( info, "DragDropIndicatorSettings", this.dragDropIndicatorSettings );

			this.SerializeTag( info );

			if ( this.ShouldSerializeActiveAppearancesEnabled() )
				Utils.SerializeProperty( info, "ActiveAppearancesEnabled", this.activeAppearancesEnabled );
			if ( this.ShouldSerializeActiveCellBorderThickness() )
				Utils.SerializeProperty( info, "ActiveCellBorderThickness", this.activeCellBorderThickness );
			if ( this.ShouldSerializeAddRowEditNotificationInterface() )
				Utils.SerializeProperty( info, "AddRowEditNotificationInterface", this.addRowEditNotificationInterface );
			if ( this.ShouldSerializeAllowAddNew() )
				Utils.SerializeProperty( info, "AllowAddNew", this.allowAddNew );
			if ( this.ShouldSerializeAllowColMoving() )
				Utils.SerializeProperty( info, "AllowColMoving", this.allowColMoving );
			if ( this.ShouldSerializeAllowColSizing() )
				Utils.SerializeProperty( info, "AllowColSizing", this.allowColSizing );
			if ( this.ShouldSerializeAllowColSwapping() )
				Utils.SerializeProperty( info, "AllowColSwapping", this.allowColSwapping );
			if ( this.ShouldSerializeAllowDelete() )
				Utils.SerializeProperty( info, "AllowDelete", this.allowDelete );
			if ( this.ShouldSerializeAllowGroupBy() )
				Utils.SerializeProperty( info, "AllowGroupBy", this.allowGroupBy );
			if ( this.ShouldSerializeAllowGroupMoving() )
				Utils.SerializeProperty( info, "AllowGroupMoving", this.allowGroupMoving );
			if ( this.ShouldSerializeAllowGroupSwapping() )
				Utils.SerializeProperty( info, "AllowGroupSwapping", this.allowGroupSwapping );
			if ( this.ShouldSerializeAllowMultiCellOperations() )
				Utils.SerializeProperty( info, "AllowMultiCellOperations", this.allowMultiCellOperations );
			if ( this.ShouldSerializeAllowRowFiltering() )
				Utils.SerializeProperty( info, "AllowRowFiltering", this.allowRowFiltering );
			if ( this.ShouldSerializeAllowRowLayoutCellSizing() )
				Utils.SerializeProperty( info, "AllowRowLayoutCellSizing", this.allowRowLayoutCellSizing );
			if ( this.ShouldSerializeAllowRowLayoutCellSpanSizing() )
				Utils.SerializeProperty( info, "AllowRowLayoutCellSpanSizing", this.allowRowLayoutCellSpanSizing );
			if ( this.ShouldSerializeAllowRowLayoutColMoving() )
				Utils.SerializeProperty( info, "AllowRowLayoutColMoving", this.allowRowLayoutColMoving );
			if ( this.ShouldSerializeAllowRowLayoutLabelSizing() )
				Utils.SerializeProperty( info, "AllowRowLayoutLabelSizing", this.allowRowLayoutLabelSizing );
			if ( this.ShouldSerializeAllowRowLayoutLabelSpanSizing() )
				Utils.SerializeProperty( info, "AllowRowLayoutLabelSpanSizing", this.allowRowLayoutLabelSpanSizing );
			if ( this.ShouldSerializeAllowRowSummaries() )
				Utils.SerializeProperty( info, "AllowRowSummaries", this.allowRowSummaries );
			if ( this.ShouldSerializeAllowUpdate() )
				Utils.SerializeProperty( info, "AllowUpdate", this.allowUpdate );
			if ( this.ShouldSerializeAutoResizeColumnWidthOptions() )
				Utils.SerializeProperty( info, "AutoResizeColumnWidthOptions", this.autoResizeColumnWidthOptions );
			if ( this.ShouldSerializeBorderStyleCardArea() )
				Utils.SerializeProperty( info, "BorderStyleCardArea", this.borderStyleCardArea );
			if ( this.ShouldSerializeBorderStyleCell() )
				Utils.SerializeProperty( info, "BorderStyleCell", this.borderStyleCell );
			if ( this.ShouldSerializeBorderStyleFilterCell() )
				Utils.SerializeProperty( info, "BorderStyleFilterCell", this.borderStyleFilterCell );
			if ( this.ShouldSerializeBorderStyleFilterOperator() )
				Utils.SerializeProperty( info, "BorderStyleFilterOperator", this.borderStyleFilterOperator );
			if ( this.ShouldSerializeBorderStyleFilterRow() )
				Utils.SerializeProperty( info, "BorderStyleFilterRow", this.borderStyleFilterRow );
			if ( this.ShouldSerializeBorderStyleHeader() )
				Utils.SerializeProperty( info, "BorderStyleHeader", this.borderStyleHeader );
			if ( this.ShouldSerializeBorderStyleRow() )
				Utils.SerializeProperty( info, "BorderStyleRow", this.borderStyleRow );
			if ( this.ShouldSerializeBorderStyleRowSelector() )
				Utils.SerializeProperty( info, "BorderStyleRowSelector", this.borderStyleRowSelector );
			if ( this.ShouldSerializeBorderStyleSpecialRowSeparator() )
				Utils.SerializeProperty( info, "BorderStyleSpecialRowSeparator", this.borderStyleSpecialRowSeparator );
			if ( this.ShouldSerializeBorderStyleSummaryFooterCaption() )
				Utils.SerializeProperty( info, "BorderStyleSummaryFooterCaption", this.borderStyleSummaryFooterCaption );
			if ( this.ShouldSerializeBorderStyleSummaryValue() )
				Utils.SerializeProperty( info, "BorderStyleSummaryValue", this.borderStyleSummaryValue );
			if ( this.ShouldSerializeBorderStyleTemplateAddRow() )
				Utils.SerializeProperty( info, "BorderStyleTemplateAddRow", this.borderStyleTemplateAddRow );
			if ( this.ShouldSerializeButtonStyle() )
				Utils.SerializeProperty( info, "ButtonStyle", this.buttonStyle );
			if ( this.ShouldSerializeCellClickAction() )
				Utils.SerializeProperty( info, "CellClickAction", this.cellClickAction );
			if ( this.ShouldSerializeCellPadding() )
				Utils.SerializeProperty( info, "CellPadding", this.cellPadding );
			if ( this.ShouldSerializeCellSpacing() )
				Utils.SerializeProperty( info, "CellSpacing", this.cellSpacing );
			if ( this.ShouldSerializeColumnAutoSizeMode() )
				Utils.SerializeProperty( info, "ColumnAutoSizeMode", this.columnAutoSizeMode );
			if ( this.ShouldSerializeColumnHeaderTextOrientation() )
				Utils.SerializeProperty( info, "ColumnHeaderTextOrientation", this.columnHeaderTextOrientation );
			if ( this.ShouldSerializeColumnSizingArea() )
				Utils.SerializeProperty( info, "ColumnSizingArea", this.columnSizingArea );
			if ( this.ShouldSerializeDefaultColWidth() )
				Utils.SerializeProperty( info, "DefaultColWidth", this.defaultColWidth );
			if ( this.ShouldSerializeDefaultRowHeight() )
				Utils.SerializeProperty( info, "DefaultRowHeight", this.defaultRowHeight );
			if ( this.ShouldSerializeExpansionIndicator() )
				Utils.SerializeProperty( info, "ExpansionIndicator", this.expansionIndicator );
			if ( this.ShouldSerializeFilterClearButtonLocation() )
				Utils.SerializeProperty( info, "FilterClearButtonLocation", this.filterClearButtonLocation );
			if ( this.ShouldSerializeFilterOperandDropDownItems() )
				Utils.SerializeProperty( info, "FilterOperandDropDownItems", this.filterOperandDropDownItems );
			if ( this.ShouldSerializeFilterRowPrompt() )
				Utils.SerializeProperty( info, "FilterRowPrompt", this.filterRowPrompt );
			if ( this.ShouldSerializeFilterRowSpacingAfter() )
				Utils.SerializeProperty( info, "FilterRowSpacingAfter", this.filterRowSpacingAfter );
			if ( this.ShouldSerializeFilterRowSpacingBefore() )
				Utils.SerializeProperty( info, "FilterRowSpacingBefore", this.filterRowSpacingBefore );
			if ( this.ShouldSerializeFilterUIProvider() )
				Utils.SerializeProperty( info, "FilterUIProvider", this.filterUIProvider );
			if ( this.ShouldSerializeFilterUIType() )
				Utils.SerializeProperty( info, "FilterUIType", this.filterUIType );
			if ( this.ShouldSerializeFixedRowIndicator() )
				Utils.SerializeProperty( info, "FixedRowIndicator", this.fixedRowIndicator );
			if ( this.ShouldSerializeFixedRowSortOrder() )
				Utils.SerializeProperty( info, "FixedRowSortOrder", this.fixedRowSortOrder );
			if ( this.ShouldSerializeFixedRowStyle() )
				Utils.SerializeProperty( info, "FixedRowStyle", this.fixedRowStyle );
			if ( this.ShouldSerializeFixedRowsLimit() )
				Utils.SerializeProperty( info, "FixedRowsLimit", this.fixedRowsLimit );
			if ( this.ShouldSerializeFormulaRowIndexSource() )
				Utils.SerializeProperty( info, "FormulaRowIndexSource", this.formulaRowIndexSource );
			if ( this.ShouldSerializeGroupByRowExpansionStyle() )
				Utils.SerializeProperty( info, "GroupByRowExpansionStyle", this.groupByRowExpansionStyle );
			if ( this.ShouldSerializeGroupByRowInitialExpansionState() )
				Utils.SerializeProperty( info, "GroupByRowInitialExpansionState", this.groupByRowInitialExpansionState );
			if ( this.ShouldSerializeGroupBySummaryDisplayStyle() )
				Utils.SerializeProperty( info, "GroupBySummaryDisplayStyle", this.groupBySummaryDisplayStyle );
			if ( this.ShouldSerializeGroupHeaderTextOrientation() )
				Utils.SerializeProperty( info, "GroupHeaderTextOrientation", this.groupHeaderTextOrientation );
			if ( this.ShouldSerializeHeaderCheckBoxAlignment() )
				Utils.SerializeProperty( info, "HeaderCheckBoxAlignment", this.headerCheckBoxAlignment );
			if ( this.ShouldSerializeHeaderCheckBoxSynchronization() )
				Utils.SerializeProperty( info, "HeaderCheckBoxSynchronization", this.headerCheckBoxSynchronization );
			if ( this.ShouldSerializeHeaderCheckBoxVisibility() )
				Utils.SerializeProperty( info, "HeaderCheckBoxVisibility", this.headerCheckBoxVisibility );
			if ( this.ShouldSerializeHeaderClickAction() )
				Utils.SerializeProperty( info, "HeaderClickAction", this.headerClickAction );
			if ( this.ShouldSerializeHeaderPlacement() )
				Utils.SerializeProperty( info, "HeaderPlacement", this.headerPlacement );
			if ( this.ShouldSerializeHeaderStyle() )
				Utils.SerializeProperty( info, "HeaderStyle", this.headerStyle );
			if ( this.ShouldSerializeMinRowHeight() )
				Utils.SerializeProperty( info, "MinRowHeight", this.minRowHeight );
			if ( this.ShouldSerializeMultiCellSelectionMode() )
				Utils.SerializeProperty( info, "MultiCellSelectionMode", this.multiCellSelectionMode );
			if ( this.ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing() )
				Utils.SerializeProperty( info, "ReserveSortIndicatorSpaceWhenAutoSizing", this.reserveSortIndicatorSpaceWhenAutoSizing );
			if ( this.ShouldSerializeRowEditTemplateRowSelectorImage() )
				Utils.SerializeProperty( info, "RowEditTemplateRowSelectorImage", this.rowEditTemplateRowSelectorImage );
			if ( this.ShouldSerializeRowEditTemplateUIType() )
				Utils.SerializeProperty( info, "RowEditTemplateUIType", this.rowEditTemplateUIType );
			if ( this.ShouldSerializeRowFilterAction() )
				Utils.SerializeProperty( info, "RowFilterAction", this.rowFilterAction );
			if ( this.ShouldSerializeRowFilterMode() )
				Utils.SerializeProperty( info, "RowFilterMode", this.rowFilterMode );
			if ( this.ShouldSerializeRowLayoutCellNavigationVertical() )
				Utils.SerializeProperty( info, "RowLayoutCellNavigationVertical", this.rowLayoutCellNavigationVertical );
			if ( this.ShouldSerializeRowSelectorNumberStyle() )
				Utils.SerializeProperty( info, "RowSelectorNumberStyle", this.rowSelectorNumberStyle );
			if ( this.ShouldSerializeRowSelectorStyle() )
				Utils.SerializeProperty( info, "RowSelectorStyle", this.rowSelectorStyle );
			if ( this.ShouldSerializeRowSelectorWidth() )
				Utils.SerializeProperty( info, "RowSelectorWidth", this.rowSelectorWidth );
			if ( this.ShouldSerializeRowSelectors() )
				Utils.SerializeProperty( info, "RowSelectors", this.rowSelectors );
			if ( this.ShouldSerializeRowSizing() )
				Utils.SerializeProperty( info, "RowSizing", this.rowSizing );
			if ( this.ShouldSerializeRowSpacingAfter() )
				Utils.SerializeProperty( info, "RowSpacingAfter", this.rowSpacingAfter );
			if ( this.ShouldSerializeRowSpacingBefore() )
				Utils.SerializeProperty( info, "RowSpacingBefore", this.rowSpacingBefore );
			if ( this.ShouldSerializeSelectTypeCell() )
				Utils.SerializeProperty( info, "SelectTypeCell", this.selectTypeCell );
			if ( this.ShouldSerializeSelectTypeCol() )
				Utils.SerializeProperty( info, "SelectTypeCol", this.selectTypeCol );
			if ( this.ShouldSerializeSelectTypeRow() )
				Utils.SerializeProperty( info, "SelectTypeRow", this.selectTypeRow );
			if ( this.ShouldSerializeSelectedAppearancesEnabled() )
				Utils.SerializeProperty( info, "SelectedAppearancesEnabled", this.selectedAppearancesEnabled );
			if ( this.ShouldSerializeSequenceFilterRow() )
				Utils.SerializeProperty( info, "SequenceFilterRow", this.sequenceFilterRow );
			if ( this.ShouldSerializeSequenceFixedAddRow() )
				Utils.SerializeProperty( info, "SequenceFixedAddRow", this.sequenceFixedAddRow );
			if ( this.ShouldSerializeSequenceSummaryRow() )
				Utils.SerializeProperty( info, "SequenceSummaryRow", this.sequenceSummaryRow );
			if ( this.ShouldSerializeSpecialRowSeparator() )
				Utils.SerializeProperty( info, "SpecialRowSeparator", this.specialRowSeparator );
			if ( this.ShouldSerializeSpecialRowSeparatorHeight() )
				Utils.SerializeProperty( info, "SpecialRowSeparatorHeight", this.specialRowSeparatorHeight );
			if ( this.ShouldSerializeSummaryFooterCaptionVisible() )
				Utils.SerializeProperty( info, "SummaryFooterCaptionVisible", this.summaryFooterCaptionVisible );
			if ( this.ShouldSerializeSupportDataErrorInfo() )
				Utils.SerializeProperty( info, "SupportDataErrorInfo", this.supportDataErrorInfo );
			if ( this.ShouldSerializeTemplateAddRowPrompt() )
				Utils.SerializeProperty( info, "TemplateAddRowPrompt", this.templateAddRowPrompt );
			if ( this.ShouldSerializeTemplateAddRowSpacingAfter() )
				Utils.SerializeProperty( info, "TemplateAddRowSpacingAfter", this.templateAddRowSpacingAfter );
			if ( this.ShouldSerializeTemplateAddRowSpacingBefore() )
				Utils.SerializeProperty( info, "TemplateAddRowSpacingBefore", this.templateAddRowSpacingBefore );
			if ( this.ShouldSerializeTipStyleCell() )
				Utils.SerializeProperty( info, "TipStyleCell", this.tipStyleCell );
			if ( this.ShouldSerializeTipStyleHeader() )
				Utils.SerializeProperty( info, "TipStyleHeader", this.tipStyleHeader );
			if ( this.ShouldSerializeTipStyleRowConnector() )
				Utils.SerializeProperty( info, "TipStyleRowConnector", this.tipStyleRowConnector );
			if ( this.ShouldSerializeTipStyleScroll() )
				Utils.SerializeProperty( info, "TipStyleScroll", this.tipStyleScroll );
			if ( this.ShouldSerializeWrapHeaderText() )
				Utils.SerializeProperty( info, "WrapHeaderText", this.wrapHeaderText );
		}

		#endregion // ISerializable

		#region OnDispose

		/// <summary>
		/// Unhooks from the appearances.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != this.appearanceHolders )
			{
				foreach ( AppearanceHolder holder in this.appearanceHolders )
				{
					if ( null != holder )
						holder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				}
				this.appearanceHolders = null;
			}

			if ( null != this.dragDropIndicatorSettings )
			{
				this.dragDropIndicatorSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.dragDropIndicatorSettings = null;
			}

			base.OnDispose();
		}

		#endregion // OnDispose
	}
}
