namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// How the operand cell of a column in the filter row is edited.
	/// </summary>
	public enum FilterOperandStyle
	{
		/// <summary>The filter UI provider's editor if the band has one, else a text editor.</summary>
		Default,
		/// <summary>No operand can be entered.</summary>
		None,
		/// <summary>The operand cell is shown but can not be edited.</summary>
		Disabled,
		/// <summary>A text editor.</summary>
		Edit,
		/// <summary>A combo that lists the column's values and also takes typed text.</summary>
		Combo,
		/// <summary>A drop-down list of the column's values.</summary>
		DropDownList,
		/// <summary>The editor of the column.</summary>
		UseColumnEditor,
		/// <summary>The editor the band's filter UI provider gives.</summary>
		FilterUIProvider
	}
}
