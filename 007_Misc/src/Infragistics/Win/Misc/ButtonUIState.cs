using System;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Represents the state of a button.
    /// </summary>
    [Flags]
    public enum ButtonUIState
    {
        Normal = 0,
        HotTracked = 1,
        Pressed = 2,
    }
}
