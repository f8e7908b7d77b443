namespace Infragistics.Win.Misc
{
    /// <summary>
    /// An enumeration of the properties of the drop down button.
    /// </summary>
    public enum DropDownButtonPropertyIds
    {
        Style,
        PopupItemProvider,
        PopupItemKey,
        PopupItem,
        RightAlignPopup,
    }
}
