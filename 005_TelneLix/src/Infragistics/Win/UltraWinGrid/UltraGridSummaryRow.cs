using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A special row of a rows collection that shows the summaries of the rows in one summary area
	/// (at the top or bottom of the rows, fixed or scrolling, or as the footer of group-by rows).
	/// </summary>
	public class UltraGridSummaryRow : UltraGridSpecialRowBase
	{
		#region Member Variables

		private SummaryDisplayAreaContext summaryDisplayAreaContext;

		#endregion // Member Variables

		#region Constructor

		internal UltraGridSummaryRow( RowsCollection parentCollection, SummaryDisplayAreaContext summaryDisplayAreaContext )
			: base( parentCollection )
		{
			this.summaryDisplayAreaContext = summaryDisplayAreaContext;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns true: the row shows summaries.
		/// </summary>
		public override bool IsSummaryRow
		{
			get { return true; }
		}

		// The summary area the row shows.
		//
		internal SummaryDisplayAreaContext SummaryDisplayAreaContext
		{
			get { return this.summaryDisplayAreaContext; }
		}

		#endregion // Properties

		#region ShouldLeftAlignGroupByRowsFooter

		// The summary footer of rows under a group-by row starts at the group-by indent, so the summaries
		// of such rows are moved by that indent. Summaries shown in the group-by row itself are not.
		//
		internal static bool ShouldLeftAlignGroupByRowsFooter( SummaryDisplayAreaContext context, RowsCollection rows )
		{
			if ( null == context || context.IsGroupByRowSummaries || null == rows )
				return false;

			return rows.ParentRow is UltraGridGroupByRow;
		}

		#endregion // ShouldLeftAlignGroupByRowsFooter
	}
}
