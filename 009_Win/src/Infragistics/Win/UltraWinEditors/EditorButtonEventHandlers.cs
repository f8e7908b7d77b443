namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Delegate for the events of an editor button that pass an <see cref="EditorButtonEventArgs"/>.
	/// </summary>
	public delegate void EditorButtonEventHandler( object sender, EditorButtonEventArgs e );

	/// <summary>
	/// Delegate for the BeforeDropDown events of a drop down editor button.
	/// </summary>
	public delegate void BeforeEditorButtonDropDownEventHandler( object sender, BeforeEditorButtonDropDownEventArgs e );

	/// <summary>
	/// Delegate for the InitializeCheckState events of a state editor button.
	/// </summary>
	public delegate void InitializeCheckStateEventHandler( object sender, InitializeCheckStateEventArgs e );

	/// <summary>
	/// Delegate for the BeforeCheckStateChanged events of a state editor button.
	/// </summary>
	public delegate void BeforeCheckStateChangedEventHandler( object sender, BeforeCheckStateChangedEventArgs e );
}
