using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Operand that stands for blank cells (null, DBNull or an empty string) in filter conditions and the custom filter dialog.
	/// </summary>
	[Serializable]
	internal class BlanksClass
	{
		/// <summary>The shared instance used as a compare value or value list item.</summary>
		internal static readonly BlanksClass Value = new BlanksClass( );

		/// <summary>
		/// Returns the text shown for this operand in the filter drop downs and the custom filter dialog.
		/// </summary>
		public override string ToString( )
		{
			return UltraGridBand.FilterBlanks;
		}
	}
}
