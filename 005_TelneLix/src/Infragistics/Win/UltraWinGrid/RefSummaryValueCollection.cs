using System;
using System.Collections;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The summary value references a summary reference stands for: the values of the summary in the
	/// rows collections of the summary's band under the reference's rows collection (the layout's rows for
	/// a summary reference, the nested rows for a nested one). A summary at a group-by level has its values
	/// in the rows under the group-by rows of the level's column, any other in the band's collections that
	/// are not under a group-by row.
	/// </summary>
	internal class RefSummaryValueCollection : IUltraCalcReferenceCollection
	{
		#region Member Variables

		private RowsCollection rows;
		private SummarySettings summary;
		private UltraGridColumn groupByColumn;

		#endregion // Member Variables

		#region Constructor

		/// <param name="reference">The summary reference the collection belongs to.</param>
		/// <param name="summary">The summary of the values.</param>
		/// <param name="scopeRP">The parsed reference the collection is scoped by (the reference's own).</param>
		internal RefSummaryValueCollection( UltraGridRefBase reference, SummarySettings summary, RefParser scopeRP )
		{
			NestedSummarySettingsReference nestedReference = reference as NestedSummarySettingsReference;
			GroupLevelSummarySettingsReference groupLevelReference = 
				( null != nestedReference ? nestedReference.SummaryReference : reference ) as GroupLevelSummarySettingsReference;

			this.rows = null != nestedReference ? nestedReference.Rows : reference.Layout.Rows;
			this.summary = summary;
			this.groupByColumn = null != groupLevelReference ? groupLevelReference.GroupByColumn : null;
		}

		#endregion // Constructor

		#region GetEnumerator

		public IEnumerator GetEnumerator( )
		{
			ArrayList summaryValueReferences = new ArrayList( );

			if ( null != this.rows )
				this.AddSummaryValueReferences( this.rows, summaryValueReferences );

			return summaryValueReferences.GetEnumerator( );
		}

		private void AddSummaryValueReferences( RowsCollection rows, ArrayList summaryValueReferences )
		{
			UltraGridBand summaryBand = this.summary.Band;

			if ( rows.Band == summaryBand )
			{
				UltraGridGroupByRow parentGroupByRow = rows.ParentRow as UltraGridGroupByRow;
				UltraGridColumn rowsGroupByColumn = null != parentGroupByRow ? parentGroupByRow.Column : null;

				if ( rowsGroupByColumn == this.groupByColumn )
				{
					SummaryValue summaryValue = rows.SummaryValues.GetSummaryValueFor( this.summary );
					if ( null != summaryValue )
						summaryValueReferences.Add( RefUtils.GetSummaryValueReference( summaryValue ) );
				}

				// The values of a group-by level are in the rows under the group-by rows.
				//
				if ( null != this.groupByColumn && rows.IsGroupByRows )
				{
					foreach ( UltraGridRow row in rows )
						this.AddSummaryValueReferences( ((UltraGridGroupByRow)row).Rows, summaryValueReferences );
				}

				return;
			}

			if ( ! summaryBand.IsDescendantOfBand( rows.Band ) )
				return;

			foreach ( UltraGridRow row in rows )
			{
				if ( row.IsGroupByRow )
				{
					this.AddSummaryValueReferences( ((UltraGridGroupByRow)row).Rows, summaryValueReferences );
				}
				else
				{
					// Go down the child band of the row on the way to the summary's band.
					//
					UltraGridBand childBand = summaryBand;
					while ( null != childBand && childBand.ParentBand != row.Band )
						childBand = childBand.ParentBand;

					if ( null != childBand )
						this.AddSummaryValueReferences( row.ChildBands[ childBand ].Rows, summaryValueReferences );
				}
			}
		}

		#endregion // GetEnumerator
	}
}
