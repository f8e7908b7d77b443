using System;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Represents the state of a navigation bar button.
    /// </summary>
    [Flags]
    public enum NavigationBarButtonUIState
    {
        Normal = 0,
        HotTracked = 1,
        Pressed = 2,
    }
}
