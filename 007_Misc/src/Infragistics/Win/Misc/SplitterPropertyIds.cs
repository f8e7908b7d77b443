/*
 * Lists splitter properties as enum members numbered implicitly from zero in declaration order,
 * from Appearance as 0 to MinExtra as 15, so reordering changes their values.
 */
namespace Infragistics.Win.Misc
{
    /// <summary>
    /// An enumeration of the properties of a splitter.
    /// </summary>
    public enum SplitterPropertyIds
    {
        Appearance,
        CollapsedAppearance,
        HotTrackingAppearance,
        ButtonAppearance,
        CollapsedButtonAppearance,
        HotTrackingButtonAppearance,
        PressedButtonAppearance,
        UseHotTracking,
        BorderStyle,
        CollapseUIType,
        ButtonStyle,
        ButtonExtent,
        DragIndicatorColor,
        DragIndicatorOpacity,
        MinSize,
        MinExtra,
    }
}
