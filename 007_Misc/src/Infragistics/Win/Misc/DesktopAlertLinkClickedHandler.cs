using System;



namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The EventHandler delegate for the <see cref="DesktopAlert.DesktopAlertLinkClicked"/> event.
	/// </summary>
	public delegate void DesktopAlertLinkClickedHandler(object sender, DesktopAlertLinkClickedEventArgs e);

}
