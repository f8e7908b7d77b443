// Interfaces the grid's classes implement and call through; each member is one its implementers or callers name.
using System;
using System.Collections;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	#region ISelectionStrategyProvider

	/// <summary>
	/// Implemented by the objects (layout, override, band) that supply the selection strategies of cells, columns,
	/// rows and group-by rows.
	/// </summary>
	public interface ISelectionStrategyProvider
	{
		/// <summary>The selection strategy for cells.</summary>
		SelectionStrategyBase SelectionStrategyCell { get; }

		/// <summary>The selection strategy for columns.</summary>
		SelectionStrategyBase SelectionStrategyColumn { get; }

		/// <summary>The selection strategy for rows.</summary>
		SelectionStrategyBase SelectionStrategyRow { get; }

		/// <summary>The selection strategy for group-by rows.</summary>
		SelectionStrategyBase SelectionStrategyGroupByRow { get; }
	}

	#endregion // ISelectionStrategyProvider

	#region IProvideRowLayoutColumnInfo

	/// <summary>
	/// Implemented by the items (columns and groups) placed by the row-layout (grid bag) of a band.
	/// </summary>
	public interface IProvideRowLayoutColumnInfo
	{
		/// <summary>The band the item belongs to.</summary>
		UltraGridBand Band { get; }

		/// <summary>The header of the item.</summary>
		HeaderBase Header { get; }

		/// <summary>The row-layout settings of the item.</summary>
		RowLayoutColumnInfo RowLayoutColumnInfo { get; }

		/// <summary>The layout item of the content (cell area) of the item.</summary>
		ILayoutItem ContentLayoutItem { get; }

		/// <summary>The layout item of the header of the item.</summary>
		ILayoutItem HeaderLayoutItem { get; }

		/// <summary>The layout item resized when the item is resized.</summary>
		ILayoutItem ResizeLayoutItem { get; }

		/// <summary>The grid bag constraint of the header.</summary>
		IGridBagConstraint HeaderConstraint { get; }

		/// <summary>The preferred size of the content.</summary>
		Size PreferredSize { get; }

		/// <summary>The preferred size of the header.</summary>
		Size PreferredHeaderSize { get; }

		/// <summary>The minimum size of the content.</summary>
		Size MinimumSize { get; }

		/// <summary>The minimum size of the header.</summary>
		Size MinimumHeaderSize { get; }

		/// <summary>The minimum width of the item.</summary>
		int MinWidth { get; }
	}

	#endregion // IProvideRowLayoutColumnInfo

	#region IGroupByEvaluator

	/// <summary>
	/// Decides whether the cells of two rows in a column are merged.
	/// </summary>
	public interface IMergedCellEvaluator
	{
		/// <summary>Returns true if the cells of the two rows in the column should be merged.</summary>
		bool ShouldCellsBeMerged( UltraGridRow row1, UltraGridRow row2, UltraGridColumn column );
	}

	/// <summary>
	/// Decides the group-by value of a row and whether a row belongs to a group-by row.
	/// </summary>
	public interface IGroupByEvaluator
	{
		/// <summary>Returns the value the row is grouped by.</summary>
		object GetGroupByValue( UltraGridGroupByRow groupByRow, UltraGridRow row );

		/// <summary>Returns whether the row belongs to the group-by row.</summary>
		bool DoesGroupContainRow( UltraGridGroupByRow groupByRow, UltraGridRow row );
	}

	/// <summary>
	/// A group-by evaluator that also orders the rows it groups.
	/// </summary>
	public interface IGroupByEvaluatorEx : IGroupByEvaluator
	{
		/// <summary>Compares the two cells for sorting.</summary>
		int Compare( UltraGridCell x, UltraGridCell y );
	}

	#endregion // IGroupByEvaluator

	#region IRowCallback, IRowsCollectionCallback

	/// <summary>
	/// Called for each row of a traversal; returning false stops the traversal.
	/// </summary>
	internal interface IRowCallback
	{
		bool ProcessRow( UltraGridRow row );
	}

	/// <summary>
	/// Called for each rows collection of a traversal; returning false stops the traversal.
	/// </summary>
	internal interface IRowsCollectionCallback
	{
		bool ProcessRowsCollection( RowsCollection rows );
	}

	#endregion // IRowCallback, IRowsCollectionCallback

	#region IMeetsCriteria

	/// <summary>
	/// Decides whether an item passes a filter.
	/// </summary>
	internal interface IMeetsCriteria
	{
		bool MeetsCriteria( object item );
	}

	#endregion // IMeetsCriteria

	#region ICustomSummaryCalculator

	/// <summary>
	/// Calculates a summary of type Custom.
	/// </summary>
	public interface ICustomSummaryCalculator
	{
		/// <summary>Starts the calculation over the rows.</summary>
		void BeginCustomSummary( SummarySettings summarySettings, RowsCollection rows );

		/// <summary>Adds the row to the calculation.</summary>
		void AggregateCustomSummary( SummarySettings summarySettings, UltraGridRow row );

		/// <summary>Ends the calculation and returns the summary value.</summary>
		object EndCustomSummary( SummarySettings summarySettings, RowsCollection rows );
	}

	#endregion // ICustomSummaryCalculator

	#region IFilterUIProvider

	/// <summary>
	/// Provides the filter user interface of a band in place of the grid's own filter drop down.
	/// </summary>
	public interface IFilterUIProvider
	{
		/// <summary>Returns the editor of the filter cell of the column.</summary>
		EmbeddableEditorBase GetFilterCellEditor( UltraGridColumn column );

		/// <summary>Shows the filter user interface for the column filter.</summary>
		void Show( ColumnFilter columnFilter, RowsCollection rows, Rectangle exclusionRect, ValueList valueList );
	}

	#endregion // IFilterUIProvider

	#region IGridDesignInfo

	/// <summary>
	/// Gives the row-layout designer code the grid bag layout managers and drag strategy of the grid.
	/// </summary>
	internal interface IGridDesignInfo
	{
		GridBagLayoutManager GetCellAreaGridBagLayoutManager( UltraGridBand band );

		GridBagLayoutManager GetHeaderAreaGridBagLayoutManager( UltraGridBand band );

		GridBagLayoutDragStrategy GridBagLayoutDragStrategy { get; }
	}

	#endregion // IGridDesignInfo
}
