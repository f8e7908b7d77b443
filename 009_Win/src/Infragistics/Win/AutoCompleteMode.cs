namespace Infragistics.Win
{
	/// <summary>
	/// AutoComplete modes
	/// </summary>
	/// <remarks>
	/// <p class="body">This enum is used to set the <see cref="EmbeddableTextBoxControl.AutoCompleteMode"/> property.</p>
	/// </remarks>
	public enum AutoCompleteMode
	{
		/// <summary>
		/// AutoCompleteMode will be automatically determined based on style settings.
		/// </summary>
		Default = 0,

		/// <summary>
		/// No autocompletion will be performed on the string assigned as a value to the edit control.
		/// </summary>
		None = 1,

		/// <summary>
		/// The system appends the remainder of the most likely string to the existing characters in the text box 
		/// portion of the combo box or the autoomplete edit.  The appended characters are selected such that they 
		/// can be overwritten by continued typing.
		/// </summary>
		Append = 2,

		/// <summary>
		/// The system suggests potential completions for the currently displayed string, based on existing lists 
		/// that the end-user previously added to the control.  When using the Suggest option with a combo box, the 
		/// system displays a drop-down list which may or may not be visible.  If the bound value list is a ValueList 
		/// object, then you must set the ValueList.SupportsFiltering to true in order for the filtering to work.
		/// </summary>
		Suggest = 3,

		/// <summary>
		/// Combines both the Suggest and Append options. Selects the remainder and manages the suggestion list 
		/// through the dropdown list, which may or may not be visible. If the bound value list is a ValueList 
		/// object, then you must set the ValueList.SupportsFiltering to true in order for the filtering to work.
		/// </summary>
		SuggestAppend = 4,

	}
}
