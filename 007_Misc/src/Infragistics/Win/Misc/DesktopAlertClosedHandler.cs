using System;



namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The EventHandler delegate for the <see cref="DesktopAlert.DesktopAlertClosed"/> event.
	/// </summary>
	public delegate void DesktopAlertClosedHandler(object sender, DesktopAlertClosedEventArgs e);
}
