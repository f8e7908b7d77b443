// Written for the build: the value types of the numeric editor (UltraNumericEditor in the editors
// part, UltraNumericEditorColumn here).
namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The type of the values a numeric editor edits.
	/// </summary>
	public enum NumericType
	{
		/// <summary>Whole numbers (int).</summary>
		Integer,
		/// <summary>Floating point numbers (double).</summary>
		Double,
		/// <summary>Decimal numbers (decimal).</summary>
		Float
	}
}
