using System;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Represents the state of a navigation bar location.
    /// </summary>
    [Flags]
    public enum LocationUIState
    {
        Normal = 0,
        TextButtonHotTracked = 1,
        DropDownButtonHotTracked = 2,
        ButtonActive = 4,
        Selected = 8,
        Pressed = 16,
        Expanded = 32,
        ListItemHotTracked = 64,
        ListItemActive = 128,
    }
}
