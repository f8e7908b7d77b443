using System;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	public sealed partial class RowScrollRegion
	{
		#region CopyState

		/// <summary>
		/// Copies the size, origin and settings of one region to another (cloning and InitializeFrom).
		/// </summary>
		internal static void CopyState( RowScrollRegion target, RowScrollRegion source )
		{
			target.SetOriginAndExtent( source.Origin, source.Extent );
			target.Scrollbar = source.Scrollbar;
			target.SizingMode = source.SizingMode;
			target.Hidden = source.Hidden;
		}

		#endregion // CopyState

		#region ResetFirstRowIfDescendantOf

		/// <summary>
		/// Lets go of the first row when it belongs to the rows collection or to one of its descendants.
		/// </summary>
		internal void ResetFirstRowIfDescendantOf( RowsCollection rows )
		{
			for ( UltraGridRow row = this.InternalFirstRow; null != row; row = row.ParentRow )
			{
				if ( row.ParentCollection == rows )
				{
					this.SetFirstRow( null );
					return;
				}
			}
		}

		#endregion // ResetFirstRowIfDescendantOf
	}
}
