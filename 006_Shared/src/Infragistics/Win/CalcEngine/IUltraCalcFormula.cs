using System.Windows.Forms;
using System.Security.Permissions;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Provides information about a UltraCalc formula.
	/// </summary>
	public interface IUltraCalcFormula
	{
		/// <summary>
		/// Gets the string value representation of the formula.
		/// </summary>
		string FormulaString{get;}

		/// <summary>
		/// Gets whether the formula has a syntax error.
		/// </summary>
		bool HasSyntaxError{get;}

		/// <summary>
		/// Gets whether the formula is always recalculated.
		/// </summary>
		bool HasAlwaysDirty{get;}

		/// <summary>
		/// Gets the underlying syntax error if there was one.
		/// </summary>
		string SyntaxError{get;}

		/// <summary>
		/// Gets the reference that is used to resolve relative references.
		/// </summary>
		IUltraCalcReference BaseReference{get;}

		/// <summary>
		/// Evaluates the formula in the conxtext of the specified reference.
		/// </summary>
		UltraCalcValue Evaluate( IUltraCalcReference reference );

		/// <summary>
		/// Gets a collection of the references used in the formula.
		/// </summary>
		IUltraCalcReferenceCollection References{get;}

		/// <summary>
		/// Gets the list of tokens that are referenced in the formula.
		/// </summary>
		/// <returns></returns>
		IUltraCalcFormulaToken[] GetTokens();
	}
}
