namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines the border style of a group box.
    /// </summary>
    public enum GroupBoxBorderStyle
    {
        Default,
        Header3D,
        HeaderDoubleSolid,
        HeaderSolid,
        None,
        Parallel3D,
        ParallelDoubleSolid,
        ParallelSolid,
        Rectangular3D,
        RectangularDoubleSolid,
        RectangularInset,
        RectangularRaised,
        RectangularSolid,
        Rounded,
    }
}
