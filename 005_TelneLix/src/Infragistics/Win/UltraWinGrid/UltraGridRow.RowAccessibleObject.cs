using System;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridRow
	{
		public partial class RowAccessibleObject
		{
			// The row this object stands for (read by the members in the other part).
			private UltraGridRow row;

			/// <summary>
			/// Creates the accessible object of the row.
			/// </summary>
			/// <param name="row">The row.</param>
			public RowAccessibleObject( UltraGridRow row )
			{
				if ( null == row )
					throw new ArgumentNullException( "row" );

				this.row = row;
			}
		}
	}
}
