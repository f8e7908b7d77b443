using System;

namespace Infragistics.Win.CalcEngine
{
	#region ResolveReferenceType

	/// <summary>
	/// Tells <see cref="IUltraCalcReference.ResolveReference"/> what the resolved reference is for.
	/// </summary>
	public enum ResolveReferenceType
	{
		/// <summary>
		/// The reference is resolved for use in a formula.
		/// </summary>
		Formula,

		/// <summary>
		/// The reference is resolved to create a new reference.
		/// </summary>
		NewReference,
	}

	#endregion // ResolveReferenceType

	#region ReferenceNodeType

	/// <summary>
	/// The kind of object a <see cref="ReferenceNode"/> stands for.
	/// </summary>
	public enum ReferenceNodeType
	{
		/// <summary>
		/// The node stands for a control.
		/// </summary>
		Control,
	}

	#endregion // ReferenceNodeType

	#region UltraCalcFormulaTokenType

	/// <summary>
	/// The kind of an <see cref="IUltraCalcFormulaToken"/>.
	/// </summary>
	public enum UltraCalcFormulaTokenType
	{
		/// <summary>
		/// A value token.
		/// </summary>
		Value,

		/// <summary>
		/// A function token (<see cref="IUltraCalcFunctionToken"/>).
		/// </summary>
		Function,
	}

	#endregion // UltraCalcFormulaTokenType

	#region UltraCalcOperatorFunction

	/// <summary>
	/// The operator a function token was derived from.
	/// </summary>
	public enum UltraCalcOperatorFunction
	{
		/// <summary>Addition (+).</summary>
		Add,
		/// <summary>Subtraction (-).</summary>
		Subtract,
		/// <summary>Multiplication (*).</summary>
		Multiply,
		/// <summary>Division (/).</summary>
		Divide,
		/// <summary>Equality (=).</summary>
		Equal,
	}

	#endregion // UltraCalcOperatorFunction

	#region UltraCalcErrorCode

	/// <summary>
	/// The kind of error an <see cref="UltraCalcErrorValue"/> holds.
	/// </summary>
	public enum UltraCalcErrorCode
	{
		/// <summary>A value has the wrong type (#VALUE!).</summary>
		Value,
		/// <summary>Division by zero (#DIV/0!).</summary>
		Div,
		/// <summary>A number is invalid or out of range (#NUM!).</summary>
		Num,
		/// <summary>A reference is invalid (#REF!).</summary>
		Reference,
	}

	#endregion // UltraCalcErrorCode
}
