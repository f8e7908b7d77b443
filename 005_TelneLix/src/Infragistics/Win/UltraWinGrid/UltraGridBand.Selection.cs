using System;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	// The selection settings of the band that the band's other pieces do not hold.
	public partial class UltraGridBand
	{
		#region SelectTypeGroupByRowResolved

		/// <summary>
		/// How the group-by rows of the band are selected. The override has no setting of its own for
		/// group-by rows: they are selected as the rows of the band are.
		/// </summary>
		internal SelectType SelectTypeGroupByRowResolved
		{
			get
			{
				return this.SelectTypeRowResolved;
			}
		}

		#endregion // SelectTypeGroupByRowResolved
	}
}
