namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Specifies the identity of the events of a group box.
    /// </summary>
    internal enum GroupBoxEventId
    {
        ExpandedStateChanged,
        ExpandedStateChanging,
    }
}
