using System;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The reference returned where a reference could not be created or resolved: it names the reference
	/// that failed and tells why. Its value is a #REF! error.
	/// </summary>
	public class UltraCalcReferenceError : IUltraCalcReference
	{
		#region Member variables

		private string reference;
		private string message;
		private Exception exception;

		#endregion // Member variables

		#region Constructors

		/// <summary>
		/// Initializes a new error for the reference that failed.
		/// </summary>
		public UltraCalcReferenceError( string reference )
			: this( reference, Infragistics.Shared.SR.GetString( "Error_InvalidReference" ) )
		{
		}

		/// <summary>
		/// Initializes a new error for the reference that failed, with the reason.
		/// </summary>
		public UltraCalcReferenceError( string reference, string message )
		{
			this.reference = reference;
			this.message = message;
		}

		/// <summary>
		/// Initializes a new error for the reference that failed, with the exception that made it fail.
		/// </summary>
		public UltraCalcReferenceError( string reference, Exception exception )
			: this( reference, exception.Message )
		{
			this.exception = exception;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Gets why the reference failed.
		/// </summary>
		public string Message
		{
			get { return this.message; }
		}

		#endregion // Properties

		#region IUltraCalcReference

		/// <summary>
		/// Gets the reference that failed.
		/// </summary>
		public string AbsoluteName
		{
			get { return this.reference; }
		}

		/// <summary>
		/// Gets the reference that failed, in lower case.
		/// </summary>
		public string NormalizedAbsoluteName
		{
			get { return null != this.reference ? this.reference.ToLower( System.Globalization.CultureInfo.InvariantCulture ) : null; }
		}

		/// <summary>
		/// Gets the reference that failed.
		/// </summary>
		public string ElementName
		{
			get { return this.reference; }
		}

		/// <summary>
		/// Gets a #REF! error value; the value of a failed reference cannot be set.
		/// </summary>
		public UltraCalcValue Value
		{
			get { return new UltraCalcValue( new UltraCalcErrorValue( UltraCalcErrorCode.Reference, this.message, this.exception ) ); }
			set { throw new UltraCalcException( this.message, this.exception ); }
		}

		/// <summary>
		/// A failed reference has no formula.
		/// </summary>
		public IUltraCalcFormula Formula
		{
			get { return null; }
		}

		/// <summary>
		/// No reference can be created from a failed reference: returns this error.
		/// </summary>
		public IUltraCalcReference CreateReference( string inReference )
		{
			return this;
		}

		/// <summary>
		/// No range can be created from a failed reference: returns this error.
		/// </summary>
		public IUltraCalcReference CreateRange( string fromReference, string toReference )
		{
			return this;
		}

		/// <summary>
		/// No reference can be resolved against a failed reference: returns this error.
		/// </summary>
		public IUltraCalcReference ResolveReference( IUltraCalcReference inReference, ResolveReferenceType referenceType )
		{
			return this;
		}

		/// <summary>
		/// A failed reference aggregates no references.
		/// </summary>
		public IUltraCalcReferenceCollection References
		{
			get { return null; }
		}

		/// <summary>
		/// A failed reference contains no reference.
		/// </summary>
		public bool ContainsReference( IUltraCalcReference inReference )
		{
			return false;
		}

		/// <summary>
		/// A failed reference stands for no data.
		/// </summary>
		public bool IsDataReference
		{
			get { return false; }
		}

		/// <summary>
		/// No reference is a subset of a failed reference.
		/// </summary>
		public bool IsSubsetReference( IUltraCalcReference inReference )
		{
			return false;
		}

		/// <summary>
		/// A failed reference has no user object.
		/// </summary>
		public object Context
		{
			get { return null; }
		}

		#endregion // IUltraCalcReference

		#region ToString

		/// <summary>
		/// Returns the reference that failed and why.
		/// </summary>
		public override string ToString()
		{
			return this.reference + ": " + this.message;
		}

		#endregion // ToString
	}
}
