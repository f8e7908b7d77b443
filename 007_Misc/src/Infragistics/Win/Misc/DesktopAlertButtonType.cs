namespace Infragistics.Win.Misc
{
    /// <summary>
    /// The kind of button displayed in a <see cref="DesktopAlert"/> window.
    /// </summary>
    internal enum DesktopAlertButtonType
    {
        None,
        AlertButton,
        CloseButton,
        DropDownButton,
        PinButton,
    }
}
