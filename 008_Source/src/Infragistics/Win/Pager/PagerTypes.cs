// Enumerations and delegates of the pager (Infragistics.Win.Pager), written from their callers.

namespace Infragistics.Win.Pager
{
	/// <summary>
	/// The look of a pager's scroll buttons and borders.
	/// </summary>
	public enum PagerDisplayStyle
	{
		Standard = 0,
		OfficeXP = 1,
		Office2003 = 2,
		VisualStudio2005 = 3,
		Office2007 = 4,
		ScenicRibbon = 5,
		WindowsVista = 6
	}

	/// <summary>
	/// Identifies the <see cref="PagerInfo"/> property that changed.
	/// </summary>
	public enum PagerInfoPropertyIds
	{
		AutoScroll = 0,
		BorderStyle = 1,
		ButtonExtent = 2,
		ButtonStyle = 3,
		ContentAreaAppearance = 4,
		ContentAreaBorderStyle = 5,
		DisplayStyle = 6,
		HotTrackScrollButtonAppearance = 7,
		Orientation = 8,
		Position = 9,
		ScrollButtonAppearance = 10,
		ScrollIncrement = 11
	}

	/// <summary>
	/// Handles the PagerControlResize event of a <see cref="PagerInfo"/>.
	/// </summary>
	public delegate void PagerControlResizeEventHandler( object sender, PagerControlResizeEventArgs e );
}
