namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines the user interface used to collapse a splitter.
    /// </summary>
    public enum CollapseUIType
    {
        None,
        Button,
    }
}
