/*
 * Lists the group box properties as enum members with implicit values numbered from zero in
 * declaration order, so Appearance is 0 and UseHotTracking is 22.
 */
namespace Infragistics.Win.Misc
{
    /// <summary>
    /// An enumeration of the properties of a group box.
    /// </summary>
    public enum GroupBoxPropertyIds
    {
        Appearance,
        BorderStyle,
        CaptionAlignment,
        ContentAreaAppearance,
        Expanded,
        ExpansionIndicator,
        ExpansionIndicatorCollapsed,
        ExpansionIndicatorExpanded,
        HeaderAppearance,
        HeaderBorderStyle,
        HeaderClickAction,
        HeaderCollapsedAppearance,
        HeaderExpandedAppearance,
        HeaderHotTrackingAppearance,
        HeaderPosition,
        HotTracking,
        ShowFocus,
        Text,
        UseMnemonic,
        VerticalTextOrientation,
        ViewStyle,
        WrapText,
        /// <summary>
        /// New members go after this one so the numeric values of earlier members stay unchanged.
        /// </summary>
        UseHotTracking,
    }
}
