// Which summary area (top or bottom footer, fixed or scrolling, in a group-by row) summaries are laid out,
// resolved and drawn for; the summary footer and the group-by row elements hand it to the summary code.
using System;

namespace Infragistics.Win.UltraWinGrid
{
	internal class SummaryDisplayAreaContext
	{
		#region Member Variables

		private SummaryDisplayAreas displayArea;
		private UltraGridGroupByRow groupByRowContext;

		internal static readonly SummaryDisplayAreaContext BottomScrollingSummariesContext = new SummaryDisplayAreaContext( SummaryDisplayAreas.Bottom );
		internal static readonly SummaryDisplayAreaContext InGroupByRowsSummariesContext = new SummaryDisplayAreaContext( SummaryDisplayAreas.InGroupByRows );

		#endregion // Member Variables

		#region Constructor

		internal SummaryDisplayAreaContext( SummaryDisplayAreas displayArea )
		{
			this.displayArea = displayArea;
		}

		#endregion // Constructor

		#region GetInGroupByRowsSummariesContext

		// The context of the summaries shown in the group-by row.
		//
		internal static SummaryDisplayAreaContext GetInGroupByRowsSummariesContext( UltraGridGroupByRow groupByRow )
		{
			SummaryDisplayAreaContext context = new SummaryDisplayAreaContext( SummaryDisplayAreas.InGroupByRows );
			context.groupByRowContext = groupByRow;
			return context;
		}

		#endregion // GetInGroupByRowsSummariesContext

		#region Properties

		internal SummaryDisplayAreas DisplayArea
		{
			get { return this.displayArea; }
		}

		// The group-by row whose summaries are shown, when the context is that of a group-by row.
		//
		internal UltraGridGroupByRow GroupByRowContext
		{
			get { return this.groupByRowContext; }
		}

		internal bool IsGroupByRowSummaries
		{
			get { return 0 != ( SummaryDisplayAreas.InGroupByRows & this.displayArea ); }
		}

		#endregion // Properties

		#region DoesSummaryMatch

		// Returns whether the summary is shown in the area of this context.
		//
		internal bool DoesSummaryMatch( SummarySettings summarySettings )
		{
			return 0 != ( summarySettings.SummaryDisplayArea & this.displayArea );
		}

		#endregion // DoesSummaryMatch
	}
}
