using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Operand that stands for cells whose row reports a data error (see DataErrorFilterCondition).
	/// </summary>
	[Serializable]
	internal class ErrorsClass
	{
		/// <summary>The shared instance used as a compare value or value list item.</summary>
		internal static readonly ErrorsClass Value = new ErrorsClass( );

		/// <summary>
		/// Returns the text shown for this operand in the filter drop downs and the custom filter dialog.
		/// </summary>
		public override string ToString( )
		{
			return UltraGridBand.FilterErrors;
		}
	}
}
