namespace Infragistics.Win.Misc
{
    /// <summary>
    /// An enumeration of the properties of the base control.
    /// </summary>
    public enum ControlBasePropertyIds
    {
        Appearance,
        HotTrackAppearance,
        Appearances,
        HotTracking,
        WrapText,
        AutoSize,
        ImageSize,
        ImageList,
        ImageTransparentColor,
        Padding,
        UseMnemonic,
        UseHotTracking,
    }
}
