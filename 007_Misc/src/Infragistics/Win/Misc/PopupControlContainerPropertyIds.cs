namespace Infragistics.Win.Misc
{
    /// <summary>
    /// An enumeration of the properties of the popup control container.
    /// </summary>
    public enum PopupControlContainerPropertyIds
    {
        PopupControl,
        DropDownResizeHandleAppearance,
        PreferredDropDownSize,
        DropDownResizeHandleStyle,
    }
}
