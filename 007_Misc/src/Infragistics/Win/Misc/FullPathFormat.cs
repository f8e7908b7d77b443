namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines the format of a full path.
    /// </summary>
    public enum FullPathFormat
    {
        AllAncestors,
        EditMode,
    }
}
