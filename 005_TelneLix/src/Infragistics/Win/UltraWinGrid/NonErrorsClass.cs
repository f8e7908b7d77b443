using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Operand that stands for cells whose row reports no data error (see DataErrorFilterCondition).
	/// </summary>
	[Serializable]
	internal class NonErrorsClass
	{
		/// <summary>The shared instance used as a compare value or value list item.</summary>
		internal static readonly NonErrorsClass Value = new NonErrorsClass( );

		/// <summary>
		/// Returns the text shown for this operand in the filter drop downs and the custom filter dialog.
		/// </summary>
		public override string ToString( )
		{
			return UltraGridBand.FilterNonErrors;
		}
	}
}
