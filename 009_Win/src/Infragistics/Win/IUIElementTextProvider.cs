namespace Infragistics.Win
{
    using System.Drawing;
	using System.Drawing.Text;

    /// <summary>
    /// Defines the interface for accessing attributes of a UIElement with text.
    /// </summary>
    public interface IUIElementTextProvider : IUIElementProvider
    {

		/// <summary>
		/// Gets the text contained in the element.
		/// </summary>
		/// <param name="element">The dependent text object</param>
		/// <returns>The string</returns>
		string GetText(DependentTextUIElement element);

		/// <summary>
		/// Determines whether the text to display is multiline text. If <b>true</b> the text is multiline.
		/// </summary>
		/// <param name="element">The dependent text object</param>
		/// <returns>The multiline setting.</returns>
		bool IsMultiLine(DependentTextUIElement element);

		/// <summary>
		/// Gets the padding used on the text
		/// </summary>
		/// <param name="element">The dependent text object</param>
		/// <param name="padding">THe padding size</param>
		void GetTextPadding( DependentTextUIElement element, ref System.Drawing.Size padding );


		/// <summary>
		/// Gets the text display rectangle and allows it to be adjusted
		/// </summary>
		/// <param name="element">The dependent text object</param>
		/// <param name="displayRect">The text display rectanlge</param>
		void AdjustTextDisplayRect( DependentTextUIElement element, ref System.Drawing.Rectangle displayRect );

		/// <summary>
		/// Indicates whether the object should display the text vertically.
		/// </summary>
		/// <param name="element">The dependent text object</param>
		/// <returns>The vertical setting.</returns>
		bool IsVertical(DependentTextUIElement element);

		/// <summary>
		/// Gets the setting to use with hotkeys.
		/// </summary>
		/// <param name="element">The dependent text object</param>
		/// <returns>One of the HotkeyPrefix values.</returns>
		HotkeyPrefix HotkeyPrefix(DependentTextUIElement element);

		/// <summary>
		/// Used to determine whether the text should wrap.
		/// </summary>
		/// <param name="element">The dependent text object</param>
		/// <returns>The wrapping setting.</returns>
		bool WrapText(DependentTextUIElement element);
    }
}
