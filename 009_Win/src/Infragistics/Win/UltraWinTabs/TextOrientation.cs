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
		DefaultPlus270      = 7,

		/// <summary>
		/// Horizontal text aligned to the left (same as Horizontal).
		/// </summary>
		HorizontalLeftAligned	= Horizontal,

		/// <summary>
		/// Horizontal text aligned to the right, upside down (same as HorizontalPlus180).
		/// </summary>
		HorizontalRightAligned	= HorizontalPlus180,

		/// <summary>
		/// Vertical text facing left, read from bottom to top (same as HorizontalPlus270).
		/// </summary>
		VerticalLeftFacingLeft	= HorizontalPlus270,

		/// <summary>
		/// Vertical text facing right, read from top to bottom (same as HorizontalPlus90).
		/// </summary>
		VerticalLeftFacingRight	= HorizontalPlus90
	}
}
