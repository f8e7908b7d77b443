using System;
using Infragistics.Win.UltraWinToolbars;
using System.Security.Permissions;

namespace Infragistics.Win
{
	#region IPopupItem

	/// <summary>
	/// Implemented by classes that implement popup functionality.
	/// </summary>	
	public interface IPopupItem 
	{
        /// <summary>
        /// Returns true if the popup is currently displayed.
        /// </summary>
        bool IsDisplayed { get; }

		/// <summary>
		/// Invoked to display the popup
		/// </summary>
		/// <param name="info">A <see cref="PopupInfo"/></param>
		void Show( PopupInfo info );

		/// <summary>
		/// Raised when the popup is closed.
		/// </summary>
		event EventHandler Closed;

		/// <summary>
		/// Invoked to close the popup.
		/// </summary>
		void Close();

		/// <summary>
		/// Returns the control that will be the parent of the popup.
		/// </summary>
		System.Windows.Forms.Control SourceControl { get; }
	}
	#endregion // IPopupItem
}
