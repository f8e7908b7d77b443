using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The expansion indicator of a group-by row: it shows whether the group is expanded and
	/// expands or collapses it when clicked.
	/// </summary>
	public class GroupByRowExpansionIndicatorUIElement : ExpansionIndicatorUIElement
	{
		#region Constructor

		/// <summary>
		/// Creates the expansion indicator of a group-by row element.
		/// </summary>
		/// <param name="parent">The group-by row element.</param>
		public GroupByRowExpansionIndicatorUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region GroupByRow

		private UltraGridGroupByRow GroupByRow
		{
			get { return (UltraGridGroupByRow)this.GetContext( typeof( UltraGridGroupByRow ), true ); }
		}

		#endregion GroupByRow

		#region IsOpen

		/// <summary>
		/// True if the group-by row is shown expanded.
		/// </summary>
		public override bool IsOpen
		{
			get
			{
				UltraGridGroupByRow groupByRow = this.GroupByRow;

				return null != groupByRow && groupByRow.ShowAsExpanded;
			}
		}

		#endregion IsOpen

		#region CanExpand

		/// <summary>
		/// True if the group-by row can be expanded and its expansion style lets the indicator do it.
		/// </summary>
		protected override bool CanExpand
		{
			get
			{
				UltraGridGroupByRow groupByRow = this.GroupByRow;

				if ( null == groupByRow || !groupByRow.IsExpandable )
					return false;

				GroupByRowExpansionStyle expStyle = groupByRow.BandInternal.GroupByRowExpansionStyleResolved;

				return GroupByRowExpansionStyle.ExpansionIndicator == expStyle ||
					GroupByRowExpansionStyle.ExpansionIndicatorAndDoubleClick == expStyle;
			}
		}

		#endregion CanExpand

		#region Toggle

		/// <summary>
		/// Expands a collapsed group-by row and collapses an expanded one, once the active cell
		/// has left edit mode.
		/// </summary>
		protected override void Toggle()
		{
			UltraGridGroupByRow groupByRow = this.GroupByRow;

			if ( null == groupByRow || !this.CanExpand )
				return;

			UltraGridCell activeCell = groupByRow.Layout.ActiveCell;
			if ( null != activeCell && activeCell.ExitEditMode( ) )
				return;

			groupByRow.Expanded = !groupByRow.ShowAsExpanded;
		}

		#endregion Toggle
	}
}
