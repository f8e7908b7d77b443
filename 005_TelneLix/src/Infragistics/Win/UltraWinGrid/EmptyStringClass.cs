using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Operand of the custom filter dialog that stands for an empty string.
	/// </summary>
	[Serializable]
	internal class EmptyStringClass
	{
		/// <summary>The shared instance used as a compare value or value list item.</summary>
		internal static readonly EmptyStringClass Value = new EmptyStringClass( );

		/// <summary>
		/// Returns the text shown for this operand in the filter drop downs and the custom filter dialog.
		/// </summary>
		public override string ToString( )
		{
			return string.Format( "({0})", SR.GetString( "RowFilterDialogEmptyTextItem" ) );
		}
	}
}
