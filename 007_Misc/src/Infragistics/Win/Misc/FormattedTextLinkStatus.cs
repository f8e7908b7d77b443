namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Describes whether formatted text is or contains a link.
    /// </summary>
    public enum FormattedTextLinkStatus
    {
        NoLink,
        HasLink,
        IsLink,
    }
}
