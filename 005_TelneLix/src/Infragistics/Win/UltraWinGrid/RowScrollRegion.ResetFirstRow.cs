using System;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	public sealed partial class RowScrollRegion
	{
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
