using System;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The value of a calculation that failed: the kind of error, its message and the exception that caused it.
	/// </summary>
	public class UltraCalcErrorValue
	{
		#region Member variables

		private UltraCalcErrorCode code;
		private string message;
		private Exception exception;

		#endregion // Member variables

		#region Constructors

		/// <summary>
		/// Initializes a new error value of the specified kind.
		/// </summary>
		public UltraCalcErrorValue( UltraCalcErrorCode code ) : this( code, null, null )
		{
		}

		/// <summary>
		/// Initializes a new error value of the specified kind with its message and the exception that caused it.
		/// </summary>
		public UltraCalcErrorValue( UltraCalcErrorCode code, string message, Exception exception )
		{
			this.code = code;
			this.message = message;
			this.exception = exception;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Gets the message of the error, or the error's display text when it has none.
		/// </summary>
		public string Message
		{
			get { return null != this.message ? this.message : this.ToString(); }
		}

		/// <summary>
		/// Gets the exception that caused the error, or null.
		/// </summary>
		public Exception Exception
		{
			get { return this.exception; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Throws an <see cref="UltraCalcErrorException"/> holding this error value.
		/// </summary>
		public void RaiseException()
		{
			throw new UltraCalcErrorException( this );
		}

		/// <summary>
		/// Returns the display text of the error, such as #VALUE!.
		/// </summary>
		public override string ToString()
		{
			return Infragistics.Shared.SR.GetString( "Value_UCErrorCode_" + this.code.ToString() );
		}

		#endregion // Methods
	}
}
