namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// Interface through which the designer provided for the
    /// FormattedLinkLabel control can obtain formatting info
    /// from the <see cref="FormattedTextEditorDesignInfoBase"/>.
    /// </summary>
    /// <seealso cref="FormattedTextEditorDesignInfoBase"/>
    public interface IFormattedTextEditorDesignInfoBase
    {

        /// <summary>
        /// Returns a <see cref="Infragistics.Win.DefaultableInteger"/>
        /// from the control that represents the text baseline of the text being
        /// displayed in the editor.
        /// </summary>
        Infragistics.Win.DefaultableInteger GetTextBaseLine();

    }
}
