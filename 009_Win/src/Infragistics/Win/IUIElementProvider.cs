namespace Infragistics.Win
{
    using System.Windows.Forms;
    /// <summary>
    /// Defines the interface for accessing attributes of a composite UIElement.
    /// </summary>
    public interface IUIElementProvider
    {
        /// <summary>
        /// Gets the border style of the element.
        /// </summary>
        /// <param name="element">The text object</param>
        /// <returns>The border stlye.</returns>
        UIElementBorderStyle GetBorderStyle(UIElement element);

        /// <summary>
        /// Gets the sides of the element's border that should be drawn.
        /// </summary>
        /// <param name="element">The text object</param>
        /// <returns>One of the <see cref="System.Windows.Forms.Border3DSide"/> values</returns>
        Border3DSide GetBorderSides(UIElement element);

        /// <summary>
        /// Gets the cursor to be used when in the element's area.
        /// </summary>
        /// <param name="element">The text object</param>
        /// <returns>The cursor</returns>
        Cursor GetCursor(UIElement element);

        /// <summary>
        /// Returns the appearance of the element.
        /// </summary>
        /// <param name="element">The dependent text object</param>
		/// <param name="appearance">The appearance object to update.</param>
		/// <param name="requestedProps">The appearance data requested.</param>
        void InitElementAppearance(UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
    }
}
