namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines which values are considered empty during validation.
    /// </summary>
    public enum EmptyValueCriteria
    {
        Default,
        Null,
        NullOrEmptyString,
        NullOrMinValue,
    }
}
