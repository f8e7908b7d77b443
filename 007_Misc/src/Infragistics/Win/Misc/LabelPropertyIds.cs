namespace Infragistics.Win.Misc
{
    /// <summary>
    /// An enumeration of the properties of a label.
    /// </summary>
    public enum LabelPropertyIds
    {
        BorderStyleInner,
        BorderStyleOuter,
        InnerBorderPadding,
    }
}
