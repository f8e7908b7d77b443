namespace Infragistics.Win
{
	/// <summary>
	/// Used to get to the ControlUIElementBased object of a control.
	/// </summary>
	public interface IUltraControlElement
	{
		/// <summary>
		/// Returns the ControlUIElement this control is wrapping.
		/// </summary>
		ControlUIElementBase MainUIElement { get; }
	}
}
