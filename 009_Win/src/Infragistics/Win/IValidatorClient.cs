namespace Infragistics.Win
{
    using Infragistics.Win.FormattedLinkLabel;

    /// <summary>
    /// An object provides its validation implementation should expose itself as an <see cref="IValidatorClient"/>.
    /// </summary>
    public interface IValidatorClient
    {
        /// <summary>
		/// Returns a value indicating whether the reference instance supports data validation.
        /// </summary>
        bool IsValidatorSupported{ get; }

    }
}
