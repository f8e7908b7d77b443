using System;



namespace Infragistics.Win.Misc
{
	#region DesktopAlertCloseReason Enum

	/// <summary>
	/// Determines the reason a <see cref="DesktopAlert"/> was closed.
	/// </summary>
	public enum DesktopAlertCloseReason
	{
		/// <summary>
		/// The DesktopAlert was closed for an unspecified reason.
		/// </summary>
		Undefined,

		/// <summary>
		/// The CloseButton in the DesktopAlert was clicked.
		/// </summary>
		CloseButtonClicked,

		/// <summary>
		/// One of the AlertButtons in the DesktopAlert was clicked.
		/// </summary>
		AlertButtonClicked,

		/// <summary>
		/// A link in the DesktopAlert, e.g. the Caption, was clicked.
		/// </summary>
		LinkClicked,

		/// <summary>
		/// The AutoClose was elapsed, closing the alert.
		/// </summary>
		AutoCloseTimerElapsed,

		/// <summary>
		/// The alert was closed via programmatically.
		/// </summary>
		Programmatic,

		/// <summary>
		/// The alert was closed because the underling Form was closed or disposed.
		/// </summary>
		Disposed,
	} 

	#endregion DesktopAlertCloseReason Enum

}
