using System;



namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The EventHandler delegate for the <see cref="DesktopAlert.DesktopAlertClosing"/> event.
	/// </summary>
	public delegate void DesktopAlertClosingHandler(object sender, DesktopAlertClosingEventArgs e);

}
