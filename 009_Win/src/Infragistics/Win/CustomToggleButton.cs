namespace Infragistics.Win
{
	/// <summary>
	/// The toggle button of a check editor drawn in the custom style: a state button that does not take its 
	/// appearance from the parent check element (its UseDefaultAppearance is turned off).
	/// </summary>
	internal class CustomToggleButton : CheckEditorImageAndTextButtonUIElement
	{
		internal CustomToggleButton( UIElement parent, UIElementButtonType buttonType )
			: base( parent, buttonType )
		{
		}
	}
}
