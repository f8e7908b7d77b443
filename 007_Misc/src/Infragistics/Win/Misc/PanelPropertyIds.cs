namespace Infragistics.Win.Misc
{
    /// <summary>
    /// An enumeration of the properties of a panel.
    /// </summary>
    public enum PanelPropertyIds
    {
        Appearance,
        AutoScroll,
        AutoScrollMargin,
        AutoScrollMinSize,
        AutoSize,
        AutoSizeMode,
        BorderStyle,
        Enabled,
        HorizontalScrollProperties,
        LargeChange,
        Maximum,
        Minimum,
        ScrollBarLook,
        SmallChange,
        Value,
        VerticalScrollProperties,
        Visible,
    }
}
