using System;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	#region DataErrorInfo

	/// <summary>
	/// Describes an error of the data: a value the data source refused, a row that could not be added,
	/// updated or deleted.
	/// </summary>
	public class DataErrorInfo
	{
		private Exception exception;
		private object invalidValue;
		private UltraGridRow row;
		private UltraGridCell cell;
		private DataErrorSource source;
		private string errorText;

		/// <summary>
		/// Creates the description of a data error.
		/// </summary>
		public DataErrorInfo( Exception exception, object invalidValue, UltraGridRow row, UltraGridCell cell, DataErrorSource source, string errorText )
		{
			this.exception = exception;
			this.invalidValue = invalidValue;
			this.row = row;
			this.cell = cell;
			this.source = source;
			this.errorText = errorText;
		}

		/// <summary>The exception that caused the error, if any.</summary>
		public Exception Exception { get { return this.exception; } }

		/// <summary>The value that was refused.</summary>
		public object InvalidValue { get { return this.invalidValue; } }

		/// <summary>The row of the error.</summary>
		public UltraGridRow Row { get { return this.row; } }

		/// <summary>The cell of the error.</summary>
		public UltraGridCell Cell { get { return this.cell; } }

		/// <summary>What was being done when the error happened.</summary>
		public DataErrorSource Source { get { return this.source; } }

		/// <summary>The message shown to the user.</summary>
		public string ErrorText
		{
			get { return this.errorText; }
			set { this.errorText = value; }
		}
	}

	#endregion // DataErrorInfo

	#region MultiCellOperationErrorInfo

	/// <summary>
	/// Describes a cell a multi-cell operation (copy, paste, cut, delete, undo) failed on, and what the
	/// operation does next.
	/// </summary>
	public class MultiCellOperationErrorInfo
	{
		/// <summary>
		/// What the operation does after the error.
		/// </summary>
		public enum ErrorAction
		{
			/// <summary>Stop the operation and undo what it did.</summary>
			Revert,
			/// <summary>Stop the operation and keep what it did.</summary>
			Stop,
			/// <summary>Skip the cell and go on.</summary>
			Continue,
			/// <summary>Clear the cell and go on.</summary>
			ClearCellAndContinue
		}

		private MultiCellOperation operation;
		private UltraGridCell cell;
		private Exception exception;
		private DataErrorInfo dataErrorInfo;
		private bool canContinueWithRemainingCells;
		private ErrorAction action;

		/// <summary>
		/// Creates the description of the error.
		/// </summary>
		public MultiCellOperationErrorInfo( MultiCellOperation operation, UltraGridCell cell, Exception exception, DataErrorInfo dataErrorInfo, bool canContinueWithRemainingCells )
		{
			this.operation = operation;
			this.cell = cell;
			this.exception = exception;
			this.dataErrorInfo = dataErrorInfo;
			this.canContinueWithRemainingCells = canContinueWithRemainingCells;
			this.action = canContinueWithRemainingCells ? ErrorAction.Continue : ErrorAction.Stop;
		}

		/// <summary>The operation that failed.</summary>
		public MultiCellOperation Operation { get { return this.operation; } }

		/// <summary>The cell it failed on.</summary>
		public UltraGridCell ErrorCell { get { return this.cell; } }

		/// <summary>The exception, if any.</summary>
		public Exception Exception { get { return this.exception; } }

		/// <summary>The data error, if the data source refused a value.</summary>
		public DataErrorInfo DataErrorInfo { get { return this.dataErrorInfo; } }

		/// <summary>Whether there are cells left the operation could go on with.</summary>
		public bool CanContinueWithRemainingCells { get { return this.canContinueWithRemainingCells; } }

		/// <summary>What the operation does next.</summary>
		public ErrorAction Action
		{
			get { return this.action; }
			set { this.action = value; }
		}

		/// <summary>The message describing the error.</summary>
		public string ErrorText
		{
			get
			{
				if ( null != this.dataErrorInfo && null != this.dataErrorInfo.ErrorText )
					return this.dataErrorInfo.ErrorText;

				return null != this.exception ? this.exception.Message : string.Empty;
			}
		}
	}

	#endregion // MultiCellOperationErrorInfo

	#region ErrorEventArgs

	/// <summary>
	/// Event arguments of the grid's Error event.
	/// </summary>
	public class ErrorEventArgs : CancelEventArgs
	{
		private ErrorType errorType;
		private string errorText;
		private DataErrorInfo dataErrorInfo;
		private MultiCellOperationErrorInfo multiCellOperationErrorInfo;

		/// <summary>
		/// An error of the data.
		/// </summary>
		public ErrorEventArgs( DataErrorInfo dataErrorInfo )
		{
			this.errorType = ErrorType.Data;
			this.dataErrorInfo = dataErrorInfo;
			this.errorText = null != dataErrorInfo ? dataErrorInfo.ErrorText : null;
		}

		/// <summary>
		/// An error of a multi-cell operation.
		/// </summary>
		public ErrorEventArgs( MultiCellOperationErrorInfo multiCellOperationErrorInfo )
		{
			this.errorType = ErrorType.MultiCellOperation;
			this.multiCellOperationErrorInfo = multiCellOperationErrorInfo;
			this.errorText = null != multiCellOperationErrorInfo ? multiCellOperationErrorInfo.ErrorText : null;
		}

		/// <summary>
		/// Another kind of error with its message.
		/// </summary>
		public ErrorEventArgs( ErrorType errorType, string errorText )
		{
			this.errorType = errorType;
			this.errorText = errorText;
		}

		/// <summary>The kind of error.</summary>
		public ErrorType ErrorType { get { return this.errorType; } }

		/// <summary>The message shown to the user unless the event is cancelled.</summary>
		public string ErrorText
		{
			get { return this.errorText; }
			set { this.errorText = value; }
		}

		/// <summary>The data error, for data errors.</summary>
		public DataErrorInfo DataErrorInfo { get { return this.dataErrorInfo; } }

		/// <summary>The multi-cell operation error, for those errors.</summary>
		public MultiCellOperationErrorInfo MultiCellOperationErrorInfo { get { return this.multiCellOperationErrorInfo; } }
	}

	#endregion // ErrorEventArgs

	#region CancelableAutoSizeEditEventArgs

	/// <summary>
	/// Event arguments of the event raised before a cell's editor grows to fit its text.
	/// </summary>
	public class CancelableAutoSizeEditEventArgs : CancelEventArgs
	{
		private UltraGridCell cell;
		private int startWidth;
		private int startHeight;
		private int maxWidth;
		private int maxHeight;
		private DefaultableBoolean addExtraLineForPadding = DefaultableBoolean.Default;
		private int multiLineTextboxHeightPadding;

		/// <summary>
		/// Creates the arguments for the cell, with the size the editor starts with and may grow to.
		/// </summary>
		public CancelableAutoSizeEditEventArgs( UltraGridCell cell, int startWidth, int startHeight, int maxWidth, int maxHeight )
		{
			this.cell = cell;
			this.startWidth = startWidth;
			this.startHeight = startHeight;
			this.maxWidth = maxWidth;
			this.maxHeight = maxHeight;
		}

		/// <summary>The cell being edited.</summary>
		public UltraGridCell Cell { get { return this.cell; } }

		/// <summary>The width the editor starts with.</summary>
		public int StartWidth { get { return this.startWidth; } set { this.startWidth = value; } }

		/// <summary>The height the editor starts with.</summary>
		public int StartHeight { get { return this.startHeight; } set { this.startHeight = value; } }

		/// <summary>The width the editor may grow to.</summary>
		public int MaxWidth { get { return this.maxWidth; } set { this.maxWidth = value; } }

		/// <summary>The height the editor may grow to.</summary>
		public int MaxHeight { get { return this.maxHeight; } set { this.maxHeight = value; } }

		/// <summary>Whether a line is added below the text as padding (Default adds it).</summary>
		public DefaultableBoolean AddExtraLineForPadding { get { return this.addExtraLineForPadding; } set { this.addExtraLineForPadding = value; } }

		/// <summary>Extra height of a multi-line text box.</summary>
		public int MultiLineTextboxHeightPadding { get { return this.multiLineTextboxHeightPadding; } set { this.multiLineTextboxHeightPadding = value; } }
	}

	#endregion // CancelableAutoSizeEditEventArgs
}
