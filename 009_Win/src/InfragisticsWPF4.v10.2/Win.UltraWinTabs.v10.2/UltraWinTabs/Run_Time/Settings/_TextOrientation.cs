namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
    /// The orientation of the text on a tab.
	/// </summary>
	public enum TextOrientation
	{
		/// <summary>
		/// Tab text reads from bottom to top, (Horizontal Text Rotated 90 Degrees Counterclockwise.
		/// </summary>
		Default             = 0,

		/// <summary>
		/// Tab text reads from left to right. 
		/// </summary>
		Horizontal          = 1,

		/// <summary>
		/// Tab text reads from bottom to top, (Horizontal Text Rotated 90 Degrees Counterclockwise).
		/// </summary>
		HorizontalPlus90    = 2,

		/// <summary>
		/// Tab text reads from right to left.
		/// </summary>
		HorizontalPlus180   = 3,

		/// <summary>
		/// Tab text reads from top to bottom.
		/// </summary>
		HorizontalPlus270   = 4,

		/// <summary>
		/// Tab text reads from top to bottom.
		/// </summary>
		DefaultPlus90       = 5,

		/// <summary>
		/// Tab text reads from left to right.
		/// </summary>
		DefaultPlus180      = 6,

		/// <summary>
		/// Tab text reads from bottom to top.
		/// </summary>
		DefaultPlus270      = 7
	}
}
