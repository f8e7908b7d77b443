using System;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// Enum used to indicate the state of a tab.
	/// </summary>
	[Flags()]
	public enum TabState
	{
		/// <summary>
		/// None specified.
		/// </summary>
		Normal = 0,

		Selected = 1,

		Hot = 2,

		Active = 4,

		/// <summary>
		/// The tab has the focus.
		/// </summary>
		Focused = 8,
	}
}
