namespace Infragistics.Win
{
	/// <summary>
	/// An interface which can be implemented to provide a tool tip for a particular UI element.
	/// </summary>
	public interface IToolTipItem
	{
		/// <summary>
		/// Retrieves tool tip information for a preselected <see cref="ToolTipInfo"/> object.
		/// </summary>
		/// <param name="mousePosition">The mouse position in client coordinates for the control of the current UI element.</param>
		/// <param name="element">The current UI element.</param>
		/// <param name="previousToolTipElement">The previous UI element for which to retrieve tool tip information.</param>
		/// <param name="toolTipInfoDefault">A defaultable <see cref="ToolTipInfo"/> object with its last popup position in screen coordinates</param>
		/// <returns>An updated <see cref="ToolTipInfo"/> object for the current UI element.</returns>
		ToolTipInfo GetToolTipInfo( System.Drawing.Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault );
	}
}
