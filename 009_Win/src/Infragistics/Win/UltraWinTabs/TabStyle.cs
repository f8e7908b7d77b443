namespace Infragistics.Win.UltraWinTabs
{

	/// <summary>
	/// Enumeration used to set the style of the tab
	/// </summary>
	public enum TabStyle
	{
		/// <summary>
		/// If the TabStyle of the SelectedTab is Default or any other tab has its TabStyle set to Default the UltraTabControl is drawn in "IE" default style
		/// </summary>
		Default = 0,

		/// <summary>
		/// Displays "Windows XP Style" In rounded mode the style will appear like the "Microsoft Windows Explorer" in Preview mode until the selected Tab is mouse'd over.  Once the Selected Tab is moused over then it appears exactly like that of "Microsoft Windows Explorer".
		/// </summary>
		PropertyPage = 1,

        /// <summary>
        /// Displays "Windows XP Style" In rounded mode the style will appear exactly like that of the "Microsoft Windows Explorer".
        /// </summary>
        PropertyPageSelected = 2,

		/// <summary>
		/// Displays in "Cell/Button" style
		/// </summary>
		StateButtons  = 3,

		/// <summary>
		/// Displays as tabs similar to "Microsoft Visual Studio .Net"
		/// </summary>
		VisualStudio = 4,

		/// <summary>
		/// Displays in "flat" mode
		/// </summary>
		Flat = 5,

		/// <summary>
		/// Displays with a wizard type interface
		/// </summary>
		Wizard = 6,

		/// <summary>
		/// Displays as tabs similar to "Microsoft Excel"
		/// </summary>
		Excel = 7,

        /// <summary>
        /// Displays "Windows XP Style" In non-rounded mode the style will appear exactly like that of the "Microsoft Windows Explorer".
        /// </summary>
        PropertyPageFlat = 8,

		/// <summary>
		/// Displays as property page tabs in the "Office 2003" manner.
		/// </summary>
		PropertyPage2003 = 9,

		/// <summary>
		/// Displays as tabs similar to "Microsoft Visual Studio .Net 2005".
		/// </summary>
		VisualStudio2005 = 10,

        /// <summary>
        /// Displays in "Office 2007" mode
        /// </summary>
        Office2007Ribbon = 11,

		/// <summary>
		/// Displays the tabs as the items of a drop down.
		/// </summary>
		Dropdown = 12,

		/// <summary>
		/// Displays the tabs as the items of a drop down list.
		/// </summary>
		DropdownList = 13,

		/// <summary>
		/// Displays as property page tabs in the "Office 2003" manner with the "Office 2003" colors applied to the tabs.
		/// </summary>
		InstantiatedOffice2003Property = 14,

		/// <summary>
		/// Displays as flat property page tabs where only the selected tab is drawn as a property page.
		/// </summary>
		PropertyPageFlatSelected = 15,

		/// <summary>
		/// Displays the tabs as buttons in the Windows XP manner, drawn in the tab button style.
		/// </summary>
		XPButtons = 16,

		/// <summary>
		/// Displays as tabs in the "Office 2003" manner.
		/// </summary>
		Office2003 = 17,

		/// <summary>
		/// Displays as tabs similar to "Microsoft Visual Studio .Net 2005" (same as VisualStudio2005).
		/// </summary>
		VS2005 = VisualStudio2005,

		/// <summary>
		/// Displays as the sheet tabs of a "Microsoft Excel" workbook (same as Excel).
		/// </summary>
		ExcelWorkbook = Excel,

		/// <summary>
		/// Displays the standard tabs of the tab manager: its default style (same as Default).
		/// </summary>
		Standard = Default
    }
}
