namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// A reference held by name for a participant of the calculation manager: it knows the name of the
	/// root (the control) it belongs to and the reference it stands for once resolved. Objects that are not
	/// <see cref="RefBase"/> references compare against others through it.
	/// </summary>
	public abstract class UCReference : IUltraCalcReference
	{
		/// <summary>
		/// Gets the name of the root, the participant, the reference belongs to.
		/// </summary>
		public abstract string RootName { get; }

		/// <summary>
		/// Gets the reference this object stands for.
		/// </summary>
		public abstract IUltraCalcReference Reference { get; }

		#region IUltraCalcReference

		/// <summary>Gets the fully qualified name of the reference.</summary>
		public abstract string AbsoluteName { get; }

		/// <summary>Gets the normalized absolute name.</summary>
		public abstract string NormalizedAbsoluteName { get; }

		/// <summary>Gets the element name of the reference.</summary>
		public abstract string ElementName { get; }

		/// <summary>Gets or sets the value of the referenced object.</summary>
		public abstract UltraCalcValue Value { get; set; }

		/// <summary>Gets the formula of the referenced object.</summary>
		public abstract IUltraCalcFormula Formula { get; }

		/// <summary>Creates a new reference relative to this reference.</summary>
		public abstract IUltraCalcReference CreateReference( string inReference );

		/// <summary>Creates a range reference relative to this reference.</summary>
		public abstract IUltraCalcReference CreateRange( string fromReference, string toReference );

		/// <summary>Resolves the reference using this reference as the context.</summary>
		public abstract IUltraCalcReference ResolveReference( IUltraCalcReference inReference, ResolveReferenceType referenceType );

		/// <summary>Gets the references this reference aggregates.</summary>
		public abstract IUltraCalcReferenceCollection References { get; }

		/// <summary>Returns whether this reference contains the reference.</summary>
		public abstract bool ContainsReference( IUltraCalcReference inReference );

		/// <summary>Gets whether the reference stands for data.</summary>
		public abstract bool IsDataReference { get; }

		/// <summary>Returns whether the reference is a subset of this reference.</summary>
		public abstract bool IsSubsetReference( IUltraCalcReference inReference );

		/// <summary>Gets the user object associated with the reference this object stands for.</summary>
		public virtual object Context
		{
			get { return null != this.Reference ? this.Reference.Context : null; }
		}

		#endregion // IUltraCalcReference
	}
}
