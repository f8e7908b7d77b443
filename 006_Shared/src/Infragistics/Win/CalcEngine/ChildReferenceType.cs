using System;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Defines what types of child references are used and should be enumerated 
	/// by the FormulaDialogDialog class.
	/// </summary>
	[Flags]
	public enum ChildReferenceType
	{
		/// <summary>
		/// Includes child references which have formula content.
		/// </summary>
		ReferencesWithFormulas = 1,
	}
}
