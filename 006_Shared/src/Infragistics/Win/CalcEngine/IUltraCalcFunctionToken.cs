namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Provides information about a function token.
	/// </summary>
	public interface IUltraCalcFunctionToken : IUltraCalcFormulaToken
	{
		/// <summary>
		/// Gets the number of arguments for the function.
		/// </summary>
		int ArgumentCount{get;}

		/// <summary>
		/// Gets the function name.
		/// </summary>
		string FunctionName{get;}

		/// <summary>
		/// Gets a value indicating whether this is an operator derived from the function.
		/// </summary>
		UltraCalcOperatorFunction? FunctionOperator{get;}
	}
}
