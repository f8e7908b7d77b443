using System;
using System.ComponentModel;

namespace Infragistics.Win.UIActionNotification
{
	
	/// <summary>
	/// Event args that contain information about the ui action being performed.
	/// </summary>
	public class UIActionEventArgs : System.EventArgs, IUIActionEventArgs
	{
		private UIAction action;
	
		/// <summary>
		/// Creates a new instance of the UIActionEventArgs.
		/// </summary>
		/// <param name="action">The user interface action being performed.</param>
		public UIActionEventArgs( UIAction action )
		{
			this.action = action;
		}

		#region IUIActionEventArgs Members

		/// <summary>
		/// The user interface action being performed.
		/// </summary>
		public UIAction Action
		{
			get
			{
				return this.action;
			}
		}
		/// <summary>
		/// The user interface action being performed.
		/// </summary>
		UIAction IUIActionEventArgs.Action
		{
			get
			{
				return this.Action;
			}
		}
		#endregion

	}

	/// <summary>
	/// Event args that contain information about the ui action being performed.
	/// </summary>
	public class UIActionCancelableEventArgs : CancelEventArgs, IUIActionEventArgs
	{
		private UIAction action;
	
		/// <summary>
		/// Creates a new instance of the UIActionEventArgs.
		/// </summary>
		/// <param name="action">The user interface action being performed.</param>
		public UIActionCancelableEventArgs( UIAction action )
		{
			this.action = action;
		}

		#region IUIActionEventArgs Members

		/// <summary>
		/// The user interface action being performed.
		/// </summary>
		public UIAction Action
		{
			get
			{
				return this.action;
			}
		}
		/// <summary>
		/// The user interface action being performed.
		/// </summary>
		UIAction IUIActionEventArgs.Action
		{
			get
			{
				return this.Action;
			}
		}
		#endregion

	}
}
