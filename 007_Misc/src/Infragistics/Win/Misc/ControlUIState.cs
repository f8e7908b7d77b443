using System;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Represents the state of a control.
    /// </summary>
    [Flags]
    public enum ControlUIState
    {
        Normal = 0,
        HotTracked = 1,
        EditMode = 2,
    }
}
