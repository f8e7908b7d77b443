namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines how the user is notified of a validation error.
    /// </summary>
    public enum NotificationAction
    {
        Default,
        None,
        MessageBox,
        SoundOnly,
        Image,
        BalloonTip,
    }
}
