using System;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// Type converter for the IUltraSpellChecker listing properties in the property grid.
	/// </summary>
	public class IUltraSpellCheckerConverter : System.ComponentModel.ReferenceConverter
	{
		/// <summary>
		/// Default constructor. Creates a new IUltraSpellCheckerConverter.
		/// </summary>
		public IUltraSpellCheckerConverter() : base( typeof( IUltraSpellChecker ) )
		{
		}
	}
}
