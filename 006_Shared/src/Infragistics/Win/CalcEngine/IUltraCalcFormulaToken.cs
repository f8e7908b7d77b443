using System;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Base interface from which all token interfaces derive.
	/// </summary>
	public interface IUltraCalcFormulaToken
	{
		/// <summary>
		/// Gets the token type.
		/// </summary>
		UltraCalcFormulaTokenType Type{get;}
	}
}
