using System;



namespace Infragistics.Win.Misc
{
    /// <summary>
    /// The EventHandler delegate for the <see cref="DesktopAlert.AlertButtonClicked"/> event.
    /// </summary>
    public delegate void AlertButtonClickedHandler(object sender, AlertButtonClickedEventArgs e);
}
