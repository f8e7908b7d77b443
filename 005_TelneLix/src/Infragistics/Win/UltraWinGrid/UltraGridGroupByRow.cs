using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A row that heads a group of rows of its band: the rows whose cells in the group-by column hold the
	/// same value (or that the column's group-by evaluator puts together). Its single child band holds the
	/// grouped rows, or the group-by rows of the next group-by column.
	/// </summary>
	public class UltraGridGroupByRow : UltraGridRow
	{
		#region UseCellDataAsImage

		/// <summary>
		/// Set an instance as the Image of a group-by row appearance to show the group's cell value (of a
		/// column drawn by an image renderer) as the row's image.
		/// </summary>
		public sealed class UseCellDataAsImage
		{
		}

		#endregion // UseCellDataAsImage

		#region Member Variables

		private UltraGridColumn column;
		private UltraGridRow firstRow;
		private object value;
		private string description;
		private object editorContext;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates the group-by row of the column for the group the row starts.
		/// </summary>
		internal UltraGridGroupByRow( UltraGridBand band, RowsCollection parentCollection, UltraGridColumn column, UltraGridRow firstRow )
			: base( band, parentCollection )
		{
			this.column = column;
			this.firstRow = firstRow;

			// The common value of the group is the cell value of the row the group was started with,
			// unless a group-by evaluator gives another one (InitializeCommonValue).
			//
			if ( null != column && null != firstRow )
				this.value = firstRow.GetCellValue( column );

			this.InitializeExpandedState( GroupByRowInitialExpansionState.Expanded == band.GroupByRowInitialExpansionStateResolved );
		}

		#endregion // Constructor

		#region Column, Value

		/// <summary>
		/// The column the rows are grouped by.
		/// </summary>
		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		/// <summary>
		/// The value the rows of the group have in common in the group-by column.
		/// </summary>
		public object Value
		{
			get { return this.value; }
		}

		/// <summary>
		/// Sets the common value the column's group-by evaluator gave the group.
		/// </summary>
		internal void InitializeCommonValue( object commonValue )
		{
			this.value = commonValue;
		}

		#endregion // Column, Value

		#region Rows, ChildBands

		/// <summary>
		/// The rows of the group: the grouped rows, or the group-by rows of the next group-by column.
		/// </summary>
		public RowsCollection Rows
		{
			get { return this.ChildBands[ 0 ].Rows; }
		}

		/// <summary>
		/// A group-by row has a single child band, of its own band, that holds the rows of the group.
		/// </summary>
		public override ChildBandsCollection ChildBands
		{
			get
			{
				if ( null == this.childBands )
					this.childBands = new ChildBandsCollection( this );

				return this.childBands;
			}
		}

		/// <summary>
		/// The cells of the first data row of the group: the cells the group's common value comes from.
		/// </summary>
		public override CellsCollection Cells
		{
			get
			{
				UltraGridRow row = this.FindFirstRegularRow();
				return null != row ? row.Cells : null;
			}
		}

		/// <summary>
		/// The first data row of the group, looking through nested group-by rows; null when the group has none.
		/// </summary>
		internal UltraGridRow FindFirstRegularRow()
		{
			foreach ( UltraGridRow row in this.Rows )
			{
				UltraGridGroupByRow groupByRow = row as UltraGridGroupByRow;
				if ( null != groupByRow )
				{
					UltraGridRow regularRow = groupByRow.FindFirstRegularRow();
					if ( null != regularRow )
						return regularRow;
				}
				else if ( null != row && row.IsDataRow )
					return row;
			}

			return null;
		}

		/// <summary>
		/// The number of group-by rows of the band above this one (0 for the first group-by level).
		/// </summary>
		internal int GroupByRowLevel
		{
			get
			{
				int level = 0;
				for ( UltraGridRow row = this.ParentRow; row is UltraGridGroupByRow && row.Band == this.Band; row = row.ParentRow )
					level++;

				return level;
			}
		}

		#endregion // Rows, ChildBands

		#region DoesRowMatchGroup

		/// <summary>
		/// True if the row belongs to this group.
		/// </summary>
		internal bool DoesRowMatchGroup( UltraGridRow row )
		{
			return this.DoesRowMatchGroup( row, false );
		}

		/// <summary>
		/// True if the row belongs to this group; with checkParentGroups also to the groups of the
		/// group-by rows above this one.
		/// </summary>
		internal bool DoesRowMatchGroup( UltraGridRow row, bool checkParentGroups )
		{
			if ( null == row || null == this.column )
				return false;

			if ( checkParentGroups )
			{
				UltraGridGroupByRow parentGroupByRow = this.ParentRow as UltraGridGroupByRow;
				if ( null != parentGroupByRow && parentGroupByRow.Band == this.Band
					&& !parentGroupByRow.DoesRowMatchGroup( row, true ) )
					return false;
			}

			IGroupByEvaluator evaluator = this.column.GroupByEvaluatorResolved;
			if ( null != evaluator )
				return evaluator.DoesGroupContainRow( this, row );

			// A sort comparer of the column decides which cells are equal.
			//
			if ( null != this.column.SortComparer && null != this.firstRow && !this.firstRow.IsDeleted )
				return 0 == this.column.SortComparer.Compare( this.firstRow.Cells[ this.column ], row.Cells[ this.column ] );

			return 0 == RowsCollection.RowsSortComparer.DefaultCompare( this.value, row.GetCellValue( this.column ), this.column );
		}

		#endregion // DoesRowMatchGroup

		#region Row kind

		/// <summary>
		/// True: the row is a group-by row.
		/// </summary>
		public override bool IsGroupByRow
		{
			get { return true; }
		}

		/// <summary>
		/// False: a group-by row is bound to no list item.
		/// </summary>
		public override bool IsDataRow
		{
			get { return false; }
		}

		#endregion // Row kind

		#region Expansion

		/// <summary>
		/// True if the group-by row can be expanded: its band lets group-by rows expand and it has visible rows.
		/// </summary>
		internal bool IsExpandable
		{
			get
			{
				return GroupByRowExpansionStyle.Disabled != this.BandInternal.GroupByRowExpansionStyleResolved
					&& this.HasChild( true, IncludeRowTypes.SpecialRows );
			}
		}

		/// <summary>
		/// True if the group-by row is drawn expanded: it is expanded and has visible rows to show.
		/// </summary>
		internal bool ShowAsExpanded
		{
			get { return this.IsExpanded; }
		}

		/// <summary>
		/// The right mouse button was pressed over the row: the grid gets the focus and the row becomes the
		/// active row, so that a context menu acts on it.
		/// </summary>
		internal void ClickRight()
		{
			this.SetFocusAndActivate();
		}

		#endregion // Expansion

		#region Description

		/// <summary>
		/// The text the group-by row shows: the one set (a group-by evaluator sets it), else the caption of
		/// the column, the group's value and the number of rows in the group.
		/// </summary>
		public override string Description
		{
			get
			{
				if ( null != this.description && this.description.Length > 0 )
					return this.description;

				if ( null == this.column )
					return string.Empty;

				string valueText = this.column.GetCellText( this, this.value );
				int count = this.Rows.GetAllNonGroupByRows().Length;

				return 1 == count
					? SR.GetString( "GroupByRowDescription_OneItem", this.column.Header.Caption, valueText )
					: SR.GetString( "GroupByRowDescription", this.column.Header.Caption, valueText, count );
			}
			set
			{
				if ( value != this.description )
				{
					this.description = value;
					this.InvalidateItemAllRegions( true );
					this.NotifyPropChange( PropertyIds.Description );
				}
			}
		}

		/// <summary>
		/// The description followed by the summaries shown in group-by rows when the band shows them as text.
		/// </summary>
		internal string DescriptionWithSummaries
		{
			get
			{
				string text = this.Description;
				UltraGridBand band = this.BandInternal;

				if ( !band.HasSummaries || GroupBySummaryDisplayStyle.Text != band.GroupBySummaryDisplayStyleResolved )
					return text;

				StringBuilder sb = new StringBuilder( text );
				bool first = true;
				SummaryValuesCollection summaryValues = this.Rows.SummaryValues;

				for ( int i = 0; i < summaryValues.Count; i++ )
				{
					SummaryValue summaryValue = summaryValues[ i ];
					if ( null == summaryValue.SummarySettings
						|| !SummaryDisplayAreaContext.InGroupByRowsSummariesContext.DoesSummaryMatch( summaryValue.SummarySettings ) )
						continue;

					sb.Append( first ? " " : ", " );
					sb.Append( summaryValue.SummaryText );
					first = false;
				}

				return sb.ToString();
			}
		}

		/// <summary>
		/// The size the description (and its image) takes. With measureWidth false only the height is worked
		/// out (the width is 0).
		/// </summary>
		internal Size GetDescriptionSize( bool measureWidth )
		{
			UltraGridLayout layout = this.Layout;
			if ( null == layout )
				return Size.Empty;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData;
			this.ResolveAppearance( ref appData, ref flags );

			Size textSize = measureWidth
				? layout.CalculateFontSize( ref appData, this.DescriptionWithSummaries )
				: new Size( 0, layout.CalculateFontHeight( ref appData ) );

			Size imageSize = GroupByRowDescriptionUIElement.CalcImageSize( this, textSize.Height );

			int width = 0;
			if ( measureWidth )
			{
				width = textSize.Width;
				if ( imageSize.Width > 0 )
					width += imageSize.Width + 2;
			}

			return new Size( width, Math.Max( textSize.Height, imageSize.Height ) );
		}

		#endregion // Description

		#region EditorContext

		/// <summary>
		/// The context the editor of the group-by column keeps for the group-by row.
		/// </summary>
		internal object EditorContext
		{
			get { return this.editorContext; }
			set { this.editorContext = value; }
		}

		#endregion // EditorContext

		#region Height

		/// <summary>
		/// The height of the group-by row: its description (or the expansion indicator) and, when the band
		/// shows summaries as cells in group-by rows, the summaries beside or below the description, inside
		/// the row's padding and borders.
		/// </summary>
		internal override int BaseHeight
		{
			get
			{
				UltraGridBand band = this.BandInternal;
				UltraGridLayout layout = this.Layout;
				if ( null == layout )
					return 0;

				int padding = band.GroupByRowPaddingResolved;
				Size descriptionSize = this.GetDescriptionSize( true );
				int contentHeight = Math.Max( band.CalcMinGroupByRowHeight(), descriptionSize.Height );

				GroupBySummaryDisplayStyle gbsds = band.GroupBySummaryDisplayStyleResolved;
				if ( band.HasSummaries &&
					( GroupBySummaryDisplayStyle.SummaryCells == gbsds || GroupBySummaryDisplayStyle.SummaryCellsAlwaysBelowDescription == gbsds ) )
				{
					SummaryDisplayAreaContext context = SummaryDisplayAreaContext.GetInGroupByRowsSummariesContext( this );
					int footerHeight = this.Rows.SummaryValues.GetSummaryFooterHeight( context );

					if ( footerHeight > 0 )
					{
						// The summaries go below the description when they always do, when the row layout shows
						// labels with the cells, or when the left-most summary would overlap the description.
						//
						bool wrapped = GroupBySummaryDisplayStyle.SummaryCellsAlwaysBelowDescription == gbsds
							|| ( RowLayoutStyle.None != band.RowLayoutStyle && RowLayoutLabelStyle.WithCellData == band.RowLayoutLabelStyle )
							|| band.CalcGroupBySummariesIndent( this ) + band.Summaries.GetLeftOfLeftMostSummary( context )
								< this.DescriptionOffset + descriptionSize.Width;

						contentHeight = wrapped
							? descriptionSize.Height + footerHeight
							: Math.Max( contentHeight, footerHeight );
					}
				}

				contentHeight = Math.Max( contentHeight, GroupByRowUIElement.EXPANSION_INDICATOR_WIDTH );

				return contentHeight + 2 * padding + 2 * layout.GetBorderThickness( this.BorderStyleResolved );
			}
		}

		// The distance from the left of the row (inside its borders) to its description, as
		// GroupByRowUIElement lays them out: the expansion indicator's indent and width, the spacing
		// after it and the padding.
		//
		private int DescriptionOffset
		{
			get
			{
				UltraGridBand band = this.BandInternal;
				GroupByRowExpansionStyle expStyle = band.GroupByRowExpansionStyleResolved;

				int offset = 0;
				if ( GroupByRowExpansionStyle.ExpansionIndicator == expStyle || GroupByRowExpansionStyle.ExpansionIndicatorAndDoubleClick == expStyle )
				{
					offset = 0 == band.IndentationGroupByRow
						? band.IndentationGroupByRowExpansionIndicatorResolved * this.GroupByRowLevel
						: band.IndentationGroupByRowExpansionIndicatorResolved;
					offset += GroupByRowUIElement.EXPANSION_INDICATOR_WIDTH;
				}

				return offset + GroupByRowUIElement.GROUP_BY_EXPANSION_INDICATOR_SPACING + band.GroupByRowPaddingResolved;
			}
		}

		#endregion // Height

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance of the group-by row.
		/// </summary>
		internal void ResolveAppearance( ref AppearanceData appData, AppearancePropFlags flags )
		{
			this.ResolveAppearance( ref appData, ref flags );
		}

		/// <summary>
		/// Resolves the appearance of the group-by row: the band's active and selected row appearances as
		/// they apply, the row's own appearance, the group-by column's GroupByRowAppearance, the app style's
		/// group-by row role, then control colors and the layout's appearance.
		/// </summary>
		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			UltraGridLayout layout = this.Layout;
			if ( null == layout )
				return;

			UltraGridBand band = this.BandInternal;

			ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( UltraGridGroupByRow ), flags );
			context.Role = StyleUtils.GetRole( band, StyleUtils.Role.GroupByRow, out context.ResolutionOrder );

			if ( this.IsActiveRow && band.ActiveAppearancesEnabledResolved )
				band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.ActiveRow, RoleState.Active );

			if ( this.Selected && band.SelectedAppearancesEnabledResolved )
				band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.SelectedRow, RoleState.Selected );

			if ( context.ResolutionOrder.UseControlInfo )
			{
				if ( this.HasAppearance )
					this.Appearance.MergeData( ref appData, ref context.UnresolvedProps );

				if ( null != this.column && this.column.HasGroupByRowAppearance )
					this.column.GroupByRowAppearance.MergeData( ref appData, ref context.UnresolvedProps );
			}

			if ( null != context.Role && ( context.ResolutionOrder.UseStyleBefore || context.ResolutionOrder.UseStyleAfter ) )
				context.Role.ResolveAppearance( ref appData, ref context.UnresolvedProps, RoleState.Normal );

			// Group-by rows are drawn in the colors of controls rather than in those of the data rows.
			//
			layout.ResolveColors( ref appData, ref context, SystemColors.Control, SystemColors.ControlDark, SystemColors.ControlText, false );

			band.ResolveAppearance( ref appData, ref context );

			flags = context.UnresolvedProps;
		}

		#endregion // ResolveAppearance

		#region UI elements

		internal override UIElement CreateRowUIElement( UIElement parent )
		{
			return new GroupByRowUIElement( parent );
		}

		internal override void InitializeUIElement( UIElement elem )
		{
			GroupByRowUIElement groupByRowElem = elem as GroupByRowUIElement;
			if ( null != groupByRowElem )
				groupByRowElem.InitializeRow( this );
		}

		internal override bool IsUIElementCompatible( UIElement parent, UIElement elem )
		{
			return elem is GroupByRowUIElement;
		}

		internal override bool HasSameContext( UIElement parent, UIElement elem )
		{
			GroupByRowUIElement groupByRowElem = elem as GroupByRowUIElement;
			return null != groupByRowElem && this == groupByRowElem.GroupByRow;
		}

		#endregion // UI elements
	}
}
