namespace Infragistics.Win.Misc
{
    /// <summary>
    /// An enumeration of the properties of the control layout manager.
    /// </summary>
    public enum ControlLayoutManagerPropertyIds
    {
        ContainerControl,
        Margins,
        Orientation,
        HorizontalGap,
        VerticalGap,
        Alignment,
        ExpandToFitWidth,
        ExpandToFitHeight,
        WrapItems,
        VerticalAlignment,
        HorizontalAlignment,
    }
}
