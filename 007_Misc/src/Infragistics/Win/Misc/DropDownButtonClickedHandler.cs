using System;


namespace Infragistics.Win.Misc
{
    /// <summary>
    /// The EventHandler delegate for the <see cref="NavigationBar.DropDownButtonClicked"/> event.
    /// </summary>
    public delegate void DropDownButtonClickedHandler(object sender, DropDownButtonClickedEventArgs e);
}
