namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines the position of the header of a group box.
    /// </summary>
    public enum GroupBoxHeaderPosition
    {
        Default,
        TopOnBorder,
        TopInsideBorder,
        TopOutsideBorder,
        RightOnBorder,
        RightInsideBorder,
        RightOutsideBorder,
        BottomOnBorder,
        BottomInsideBorder,
        BottomOutsideBorder,
        LeftOnBorder,
        LeftInsideBorder,
        LeftOutsideBorder,
    }
}
