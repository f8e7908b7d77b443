namespace Infragistics.Win
{
	/// <summary>
	/// Enumerates the Appearance properties for a UltraColorChooserEditor.
	/// </summary>
	public enum ColorPickerEditorPropertyIds
	{
		/// <summary>
		/// Actual Appearance object. Returns null if there isn’t an existing appearance object. 
		/// </summary>
		Appearance = 0, 
		
		/// <summary>
		/// Border style of the editor.
		/// </summary>
		BorderStyle = 1
	}
}
