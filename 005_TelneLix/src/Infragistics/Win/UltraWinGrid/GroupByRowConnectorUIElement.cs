using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The strip to the left of the rows of an expanded group-by row that connects them to it.
	/// </summary>
	public class GroupByRowConnectorUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Creates a group-by row connector.
		/// </summary>
		/// <param name="parent">The row and column scroll region intersection element.</param>
		public GroupByRowConnectorUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region Initialize

		internal void Initialize( UltraGridGroupByRow groupByRow )
		{
			this.PrimaryContext = groupByRow;
		}

		#endregion Initialize

		#region InitAppearance

		/// <summary>
		/// Applies the group-by column's <see cref="UltraGridColumn.GroupByRowConnectorAppearance"/>.
		/// </summary>
		/// <param name="appearance">The appearance being resolved.</param>
		/// <param name="requestedProps">The properties still to resolve.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraGridGroupByRow groupByRow = (UltraGridGroupByRow)this.GetContext( typeof( UltraGridGroupByRow ), false );
			UltraGridColumn column = null != groupByRow ? groupByRow.Column : null;

			if ( null != column && column.HasGroupByRowConnectorAppearance )
				column.GroupByRowConnectorAppearance.MergeData( ref appearance, ref requestedProps );
		}

		#endregion InitAppearance
	}
}
