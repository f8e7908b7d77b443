using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	// The members of the row the special rows (filter, empty, summary rows) and the group-by rows
	// override or rely on: the row's own spacing, whether headers show above it, its expansion state
	// at creation and the positioning of the data source on it.
	public partial class UltraGridRow
	{
		#region RowSpacingBefore, RowSpacingAfter

		/// <summary>
		/// The space above the row set on the row itself; -1 when the band's setting applies.
		/// </summary>
		public int RowSpacingBefore
		{
			get
			{
				return this.rowSpacingBefore;
			}
		}

		/// <summary>
		/// The space below the row set on the row itself; -1 when the band's setting applies.
		/// </summary>
		public int RowSpacingAfter
		{
			get
			{
				return this.rowSpacingAfter;
			}
		}

		#endregion // RowSpacingBefore, RowSpacingAfter

		#region HasHeadersOverride

		/// <summary>
		/// Whether the band's headers may be shown above the row: Default leaves it to the view style,
		/// False keeps them away (special rows such as the empty rows override it).
		/// </summary>
		internal virtual DefaultableBoolean HasHeadersOverride
		{
			get
			{
				return DefaultableBoolean.Default;
			}
		}

		#endregion // HasHeadersOverride

		#region InitializeExpandedState

		/// <summary>
		/// Sets the expansion state a new row starts with (group-by rows start as their band's
		/// GroupByRowInitialExpansionState says), without the expand and collapse events.
		/// </summary>
		internal void InitializeExpandedState( bool expanded )
		{
			this.expanded = expanded;
		}

		#endregion // InitializeExpandedState

		#region InternalPositionToRow

		/// <summary>
		/// Makes the row, and first its ancestors, the current item of its band's binding manager, so that
		/// rows added to a child band are added under it.
		/// </summary>
		internal void InternalPositionToRow()
		{
			this.InternalPositionToRow( null );
		}

		/// <summary>
		/// Makes the row, and first its ancestors, the current item of its band's binding manager. When
		/// oldPositions is given, each binding manager moved is pushed on it with its previous position
		/// (as a two item array) so the positions can be put back.
		/// </summary>
		internal virtual void InternalPositionToRow( Stack oldPositions )
		{
			UltraGridRow parentRow = this.ParentRow;
			if ( null != parentRow )
				parentRow.InternalPositionToRow( oldPositions );

			// A group-by row stands for no list item: its ancestors are all there is to position.
			//
			if ( this.IsGroupByRow )
				return;

			BindingManagerBase bindingManager = this.BandInternal.BindingManager;
			if ( null == bindingManager )
				return;

			int listIndex = this.ListIndex;
			if ( listIndex < 0 || listIndex >= bindingManager.Count || bindingManager.Position == listIndex )
				return;

			if ( null != oldPositions )
				oldPositions.Push( new object[] { bindingManager, bindingManager.Position } );

			bindingManager.Position = listIndex;
		}

		#endregion // InternalPositionToRow
	}
}
