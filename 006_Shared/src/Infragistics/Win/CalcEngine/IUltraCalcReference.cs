namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Interface implemented by every object that can be referenced by a formula: it names the object,
	/// holds its value and formula, and resolves other references relative to itself.
	/// </summary>
	public interface IUltraCalcReference
	{
		/// <summary>
		/// Gets the fully qualified name of the reference.
		/// </summary>
		string AbsoluteName{get;}

		/// <summary>
		/// Gets the absolute name in its normalized form, the form references are compared by.
		/// </summary>
		string NormalizedAbsoluteName{get;}

		/// <summary>
		/// Gets the element name of the reference, the last part of its absolute name.
		/// </summary>
		string ElementName{get;}

		/// <summary>
		/// Gets or sets the value of the referenced object.
		/// </summary>
		UltraCalcValue Value{get;set;}

		/// <summary>
		/// Gets the formula of the referenced object, or null if it has none.
		/// </summary>
		IUltraCalcFormula Formula{get;}

		/// <summary>
		/// Creates a new reference from a reference string, relative to this reference.
		/// </summary>
		IUltraCalcReference CreateReference( string inReference );

		/// <summary>
		/// Creates a range reference from two reference strings, relative to this reference.
		/// </summary>
		IUltraCalcReference CreateRange( string fromReference, string toReference );

		/// <summary>
		/// Resolves the specified reference using this reference as the context.
		/// </summary>
		IUltraCalcReference ResolveReference( IUltraCalcReference inReference, ResolveReferenceType referenceType );

		/// <summary>
		/// Gets the references that this reference aggregates, or null.
		/// </summary>
		IUltraCalcReferenceCollection References{get;}

		/// <summary>
		/// Returns whether this reference contains the specified reference.
		/// </summary>
		bool ContainsReference( IUltraCalcReference inReference );

		/// <summary>
		/// Gets whether the reference stands for data (a cell or value) rather than for a container.
		/// </summary>
		bool IsDataReference{get;}

		/// <summary>
		/// Returns whether the specified reference is a subset of this reference.
		/// </summary>
		bool IsSubsetReference( IUltraCalcReference inReference );

		/// <summary>
		/// Returns the user object associated with the reference (a formula provider for the references of one), or null.
		/// </summary>
		object Context{get;}
	}
}
