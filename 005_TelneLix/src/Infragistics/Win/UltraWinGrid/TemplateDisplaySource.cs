using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// What made the row edit template show.
	/// </summary>
	public enum TemplateDisplaySource
	{
		/// <summary>A row was double-clicked.</summary>
		OnRowDoubleClick,

		/// <summary>The edit template image of a row selector was clicked.</summary>
		RowSelectorImage
	}
}
