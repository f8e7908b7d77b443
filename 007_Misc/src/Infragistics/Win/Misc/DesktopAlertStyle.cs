namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines the visual style of a <see cref="DesktopAlert"/> window.
    /// </summary>
    public enum DesktopAlertStyle
    {
        Default,
        Office2007,
        WindowsLiveMessenger,
    }
}
