namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines the view style of a group box.
    /// </summary>
    public enum GroupBoxViewStyle
    {
        Default,
        Office2000,
        Office2003,
        Office2007,
        VisualStudio2005,
        XP,
    }
}
