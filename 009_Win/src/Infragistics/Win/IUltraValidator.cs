namespace Infragistics.Win
{
    using System.Windows.Forms;
    
    /// <summary>
    /// An interface that can be exposed by components that provide their <see cref="IValidatorClient"/> client implementation.
    /// </summary>
    public interface IUltraValidator
    {
        /// <summary>
        /// Returns a boolean indicating whether the specified element should be validated.
        /// </summary>
        /// <param name="embeddableElement">The <see cref="EmbeddableUIElementBase"/> that is being checked whether to be validated.</param>
        /// <param name="extendee">The extendee <see cref="Control"/>.</param>
        /// <param name="isProvidedEditor">A boolean indicating whether the editor is provided by the owner.</param>
        /// <returns>True if the element should be validated.</returns>
        bool ShouldValidate(EmbeddableUIElementBase embeddableElement, out Control extendee, out bool isProvidedEditor);

        /// <summary>
        /// Returns a boolean indicating whether the specified value passed validation.
        /// </summary>
        /// <param name="extendee">The extendee <see cref="Control"/>.</param>
        /// <param name="value">The value that is being validated.</param>
        /// <param name="isProvidedEditor">A boolean indicating whether the editor is provided by the owner.</param>
        bool IsValueValid( Control extendee, object value, bool isProvidedEditor );

        /// <summary>
        /// Called by the framework allowing any component that exposed itself as an <see cref="IUltraValidator"/> implementor to return custom error appearance.
        /// </summary>
        /// <param name="extendee">The extendee <see cref="Control"/>.</param>
        /// <param name="isProvidedEditor">A boolean indicating whether the editor is provided by the owner.</param>
        /// <param name="embeddableElement">The <see cref="EmbeddableUIElementBase"/> that has failed validation.</param>
        /// <param name="appearance">The <see cref="AppearanceData"/> associated with the element. It should be updated appropriately by this method.</param>
        /// <param name="requestedProps">The <see cref="AppearancePropFlags"/> indicating which properties the framework requests are resolved by this method.</param>
        void ResolveErrorAppearance(Control extendee, bool isProvidedEditor, EmbeddableUIElementBase embeddableElement, ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
    }
}
