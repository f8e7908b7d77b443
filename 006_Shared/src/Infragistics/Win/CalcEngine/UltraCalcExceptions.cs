using System;

namespace Infragistics.Win.CalcEngine
{
	#region UltraCalcException

	/// <summary>
	/// Exception thrown by the calculation engine, for instance for a malformed or read-only reference.
	/// </summary>
	public class UltraCalcException : Exception
	{
		/// <summary>
		/// Initializes a new exception with the specified message.
		/// </summary>
		public UltraCalcException( string message ) : base( message )
		{
		}

		/// <summary>
		/// Initializes a new exception with the specified message and inner exception.
		/// </summary>
		public UltraCalcException( string message, Exception innerException ) : base( message, innerException )
		{
		}
	}

	#endregion // UltraCalcException

	#region UltraCalcErrorException

	/// <summary>
	/// Exception that carries an <see cref="UltraCalcErrorValue"/> out of a calculation
	/// (<see cref="UltraCalcErrorValue.RaiseException"/>); an <see cref="UltraCalcValue"/> made from it holds the error value again.
	/// </summary>
	public class UltraCalcErrorException : UltraCalcException
	{
		private UltraCalcErrorValue value;

		/// <summary>
		/// Initializes a new exception carrying the error value.
		/// </summary>
		public UltraCalcErrorException( UltraCalcErrorValue value ) : base( value.Message, value.Exception )
		{
			this.value = value;
		}

		/// <summary>
		/// Gets the error value the exception carries.
		/// </summary>
		public UltraCalcErrorValue Value
		{
			get { return this.value; }
		}
	}

	#endregion // UltraCalcErrorException
}

namespace Infragistics.Win.CalcEngine.Functions
{
	#region UltraCalcValueException

	/// <summary>
	/// Exception a function throws when an argument has a value of the wrong type (#VALUE!).
	/// </summary>
	public class UltraCalcValueException : UltraCalcException
	{
		/// <summary>
		/// Initializes a new exception with the specified message.
		/// </summary>
		public UltraCalcValueException( string message ) : base( message )
		{
		}
	}

	#endregion // UltraCalcValueException

	#region UltraCalcNumberException

	/// <summary>
	/// Exception a function throws when a number is invalid or out of range (#NUM!).
	/// </summary>
	public class UltraCalcNumberException : UltraCalcException
	{
		/// <summary>
		/// Initializes a new exception with the specified message.
		/// </summary>
		public UltraCalcNumberException( string message ) : base( message )
		{
		}
	}

	#endregion // UltraCalcNumberException
}
