using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Operand that stands for cells that are not blank in filter conditions.
	/// </summary>
	[Serializable]
	internal class NonBlanksClass
	{
		/// <summary>The shared instance used as a compare value or value list item.</summary>
		internal static readonly NonBlanksClass Value = new NonBlanksClass( );

		/// <summary>
		/// Returns the text shown for this operand in the filter drop downs and the custom filter dialog.
		/// </summary>
		public override string ToString( )
		{
			return UltraGridBand.FilterNonBlanks;
		}
	}
}
