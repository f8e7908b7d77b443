using System;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Represents the state of formatted text.
    /// </summary>
    [Flags]
    public enum FormattedTextUIState
    {
        Normal = 0,
        HotTracked = 1,
    }
}
