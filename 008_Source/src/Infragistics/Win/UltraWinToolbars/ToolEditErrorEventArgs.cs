using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// This class contains the information involved in the ToolEditError event. 
	/// This class exposes a read only CancelingEditMode which determines whether the
	/// entire Edit mode is being exited or if just the changes made in the edit control are being discarded.
	/// This class also exposes a ErrorText which contains the error message displayed. When the ShowErrorMessage
	/// set to true, the ErrorText specified can be displayed to the user using an informative dialog.
	/// This class also exposes a read only Exception which specifies the exception that occurred (if any).
	/// There are a couple of properties that allow the user to specify whether the current error should be
	/// Handled. When the RestoreOriginalValue is set to true, only the changes made in the edit mode are discarded
	/// and the tool still stays in the Edit mode. When the ForceExit property is set to true, the entire edit mode is
	/// exited. When the StayInEditMode is set to true, the tool stays in the edit mode irrespective of whether the
	/// RestoreOriginalValue is set to true. 
	/// This class also exposes a Tool property which specifies the tool involved.
	/// Detailed information is available below.
	/// </summary>
	public class ToolEditErrorEventArgs : ToolEventArgs
	{
		#region Private Members

		private bool forceExit;
		private bool stayInEditMode;
		private bool restoreOriginalValue;
		private string errorMessage;
		private Exception exception;
		private bool cancelingEditMode;
		private bool showErrorMessage = true;

		#endregion //Private Members

		#region CTor

		/// <summary>
		/// Constructor for the ToolEditErrorEventArgs
		/// </summary>
		/// <param name="tool">The Tool involved in Edit Error.</param>
		/// <param name="forceExit">When true, forces the UltraToolbarsManager to exit edit mode</param>
		/// <param name="exception">The exception that occurred.</param>
		/// <param name="errorMessage">The error message which contains informative text associated with the error.</param>
		/// <param name="cancelingEditMode">When true, indicates that the entire edit mode is being exited.</param>
		public ToolEditErrorEventArgs(ToolBase tool, bool forceExit,
			Exception exception, string errorMessage, bool cancelingEditMode)
			: base(tool)
		{
			this.forceExit = forceExit;
			this.exception = exception;
			this.errorMessage = errorMessage;
			this.cancelingEditMode = cancelingEditMode;
		}

		#endregion //CTor

		#region Properties

		#region CancelingEditMode
		/// <summary>
		/// When set to true, indicates that the entire edit mode is being exited,
		/// whereas when set to false, the only the changes made in the edit control are discarded.
		/// </summary>
		public bool CancelingEditMode
		{
			get
			{
				return cancelingEditMode;
			}
		}
		#endregion //CancelingEditMode

		#region Exception
		/// <summary>
		/// The exception that occurred.
		/// </summary>
		public Exception Exception
		{
			get
			{
				return exception;
			}
		}
		#endregion //Exception

		#region ErrorText
		/// <summary>
		/// The error message which can be set by the user. When the ShowErrorMessage is set to true, the
		/// ErrorText is displayed to the user using a MessageBox.
		/// </summary>
		public string ErrorText
		{
			get
			{
				return errorMessage;
			}

			set
			{
				errorMessage = value;
			}
		}
		#endregion //ErrorText

		#region ForceExit
		/// <summary>
		/// When set to true, forces the UltraToolbarsManager to exit edit mode
		/// </summary>
		public bool ForceExit
		{
			get
			{
				return forceExit;
			}
		}
		#endregion //ForceExit

		#region RestoreOriginalValue
		/// <summary>
		/// When set to true, restores the original value in the tool at the time the EnterEditMode
		/// </summary>
		public bool RestoreOriginalValue
		{
			get
			{
				return restoreOriginalValue;
			}

			set
			{
				restoreOriginalValue = value;
			}
		}
		#endregion //RestoreOriginalValue

		#region ShowErrorMessage
		/// <summary>
		/// When set to true, displays the ErrorText to the user using a MessageBox.
		/// </summary>
		public bool ShowErrorMessage
		{
			get
			{
				return showErrorMessage;
			}

			set
			{
				showErrorMessage = value;
			}
		}
		#endregion //ShowErrorMessage

		#region StayInEditMode
		/// <summary>
		/// When true, stays in the Edit control irrespective of the value of the RestoreOriginalValue property.
		/// </summary>
		public bool StayInEditMode
		{
			get
			{
				return stayInEditMode;
			}

			set
			{
				stayInEditMode = value;
			}
		}
		#endregion //StayInEditMode

		#endregion //Properties
	}
}
