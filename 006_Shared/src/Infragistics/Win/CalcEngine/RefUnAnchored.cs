using System;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Wraps an anchored reference so that it can carry the relative reference it was created from
	/// (see <see cref="RefBase.CreateReference"/> and <see cref="RefBase.ResolveReference"/>). Everything else
	/// is answered by the wrapped reference.
	/// </summary>
	public class RefUnAnchored : RefBase
	{
		#region Member variables

		private RefBase wrappedReference;
		private RefParser relativeReference;

		#endregion // Member variables

		#region Constructor

		/// <summary>
		/// Wraps the specified anchored reference.
		/// </summary>
		public RefUnAnchored( RefBase wrappedReference )
		{
			this.wrappedReference = wrappedReference;
		}

		#endregion // Constructor

		#region Reference type

		/// <summary>
		/// An unanchored reference is not anchored.
		/// </summary>
		public override bool IsAnchored { get { return false; } }

		/// <summary>
		/// Returns the wrapped reference.
		/// </summary>
		public override RefBase WrappedReference { get { return this.wrappedReference; } }

		/// <summary>
		/// Gets or sets the relative reference this reference was created from; until it is set, the
		/// parsed reference of the wrapped reference.
		/// </summary>
		public override RefParser RelativeReference
		{
			get { return null != this.relativeReference ? this.relativeReference : this.wrappedReference.ParsedReference; }
			set { this.relativeReference = value; }
		}

		/// <summary>
		/// Returns the parsed reference of the wrapped reference.
		/// </summary>
		public override RefParser ParsedReference
		{
			get { return this.wrappedReference.ParsedReference; }
			set { this.wrappedReference.ParsedReference = value; }
		}

		#endregion // Reference type

		#region Answered by the wrapped reference

		/// <summary>Returns the parent of the wrapped reference.</summary>
		public override RefBase BaseParent { get { return this.wrappedReference.BaseParent; } }

		/// <summary>Returns the element name of the wrapped reference.</summary>
		public override string ElementName { get { return this.wrappedReference.ElementName; } }

		/// <summary>Returns the absolute name of the wrapped reference.</summary>
		public override string AbsoluteName { get { return this.wrappedReference.AbsoluteName; } }

		/// <summary>Returns the normalized absolute name of the wrapped reference.</summary>
		public override string NormalizedAbsoluteName { get { return this.wrappedReference.NormalizedAbsoluteName; } }

		/// <summary>Gets or sets the value of the wrapped reference.</summary>
		public override UltraCalcValue Value
		{
			get { return this.wrappedReference.Value; }
			set { this.wrappedReference.Value = value; }
		}

		/// <summary>Returns the formula of the wrapped reference.</summary>
		public override IUltraCalcFormula Formula { get { return this.wrappedReference.Formula; } }

		/// <summary>Returns the context of the wrapped reference.</summary>
		public override object Context { get { return this.wrappedReference.Context; } }

		/// <summary>Returns whether the wrapped reference stands for data.</summary>
		public override bool IsDataReference { get { return this.wrappedReference.IsDataReference; } }

		/// <summary>Returns whether the wrapped reference is enumerable.</summary>
		public override bool IsEnumerable { get { return this.wrappedReference.IsEnumerable; } }

		/// <summary>Returns the references the wrapped reference aggregates.</summary>
		public override IUltraCalcReferenceCollection References { get { return this.wrappedReference.References; } }

		/// <summary>Finds the item in the wrapped reference.</summary>
		public override IUltraCalcReference FindItem( string name )
		{
			return this.wrappedReference.FindItem( name );
		}

		/// <summary>Finds all items of the name in the wrapped reference.</summary>
		public override IUltraCalcReference FindAll( string name )
		{
			return this.wrappedReference.FindAll( name );
		}

		/// <summary>Finds the summary item in the wrapped reference.</summary>
		public override IUltraCalcReference FindSummaryItem( string name )
		{
			return this.wrappedReference.FindSummaryItem( name );
		}

		/// <summary>Finds the item with the index identifier in the wrapped reference.</summary>
		public override IUltraCalcReference FindItem( string name, string index )
		{
			return this.wrappedReference.FindItem( name, index );
		}

		/// <summary>Finds the item at the index in the wrapped reference.</summary>
		public override IUltraCalcReference FindItem( string name, int index, bool isRelative )
		{
			return this.wrappedReference.FindItem( name, index, isRelative );
		}

		#endregion // Answered by the wrapped reference
	}
}
