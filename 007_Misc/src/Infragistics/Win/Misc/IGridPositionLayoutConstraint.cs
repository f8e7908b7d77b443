namespace Infragistics.Win.Misc
{
    /// <summary>
    /// A layout constraint that positions an item in a grid.
    /// </summary>
    internal interface IGridPositionLayoutConstraint
    {
        int Column { get; }

        int Row { get; }
    }
}
