/*
 * Declares the action, arrow, display, part, property, state, style and event enums of the scroll
 * bar, with no logic of their own.
 */
using System;

namespace Infragistics.Win.UltraWinScrollBar
{
	public enum ScrollBarAction
	{
		First = 0,
		Last = 1,
		SmallIncrement = 2,
		SmallDecrement = 3,
		LargeIncrement = 4,
		LargeDecrement = 5
	}

	/// <summary>
	/// OneAtEachEnd is declared second but holds 5, the highest value, so declaration order doesn't
	/// follow numeric order; None is 4.
	/// </summary>
	public enum ScrollBarArrowStyle
	{
		Default = 0,
		OneAtEachEnd = 5,
		BothAtLeftTop = 1,
		BothAtRightBottom = 2,
		BothAtEachEnd = 3,
		None = 4
	}

	public enum ScrollBarDisplayStyle
	{
		Automatic = 0,
		Always = 1,
		Never = 2
	}

	/// <summary>
	/// Max shares 15 with ScrollBarButton, the highest member, so an array of Max + 1 (16) slots
	/// has one per item.
	/// </summary>
	internal enum ScrollBarItem
	{
		ScrollBar = 0,
		Thumb = 1,
		Track = 2,
		SubTrackUp = 3,
		SubTrackDown = 4,
		SubTrackLeft = 5,
		SubTrackRight = 6,
		ArrowUp = 7,
		ArrowDown = 8,
		ArrowLeft = 9,
		ArrowRight = 10,
		MinMaxUp = 11,
		MinMaxDown = 12,
		MinMaxLeft = 13,
		MinMaxRight = 14,
		ScrollBarButton = 15,
		Max = 15
	}

	public enum ScrollBarPropertyIds
	{
		MinMaxButtonsVisible = 0,
		Orientation = 1,
		ScrollBarArrowStyle = 2,
		Minimum = 3,
		Maximum = 4,
		Value = 5,
		SmallChange = 6,
		LargeChange = 7,
		Appearance = 8,
		NonAutoSize = 9,
		AutoSize = 10,
		ThumbAppearance = 11,
		ButtonAppearance = 12,
		TrackAppearance = 13,
		ButtonStyle = 14,
		UseDefaultContextMenu = 15,
		Owner = 16,
		ScrollBarLook = 17,
		ScrollBarInfo = 18,
		ScrollButtonSize = 19,
		RightToLeft = 20,
		Appearances = 21,
		Enabled = 22,
		ShowsFocus = 23,
		Visible = 24,
		ThumbReposition = 25,
		AutoDisable = 26,
		CancelScroll = 27,
		AutoRepeatDelay = 28,
		PriorityScrolling = 29,
		ThumbRect = 30,
		AppearanceHorizontal = 31,
		AppearanceVertical = 32,
		ThumbAppearanceHorizontal = 33,
		ThumbAppearanceVertical = 34,
		ButtonAppearanceHorizontal = 35,
		ButtonAppearanceVertical = 36,
		TrackAppearanceHorizontal = 37,
		TrackAppearanceVertical = 38,
		ShowMinMaxButtons = 39,
		MinimumThumbWidth = 40,
		MinimumThumbHeight = 41,
		ViewStyle = 42
	}

	/// <summary>
	/// Same bits as TrackBarState without its NullValue bit; ThumbDrag | Horizontal is 5, and no
	/// member names 0.
	/// </summary>
	[Flags]
	public enum ScrollBarState
	{
		ThumbDrag = 1,
		Vertical = 2,
		Horizontal = 4
	}

	/// <summary>
	/// Office2010 shares 5 with ScenicRibbon; the other names hold distinct values from 0 to 12.
	/// </summary>
	public enum ScrollBarViewStyle
	{
		Default = 0,
		Standard = 1,
		Office2007 = 2,
		Outlook2007 = 3,
		WindowsVista = 4,
		ScenicRibbon = 5,
		Office2003 = 6,
		VisualStudio2005 = 7,
		Office2010 = ScenicRibbon,
		ScenicRibbonDark = 8,
		ScenicRibbonLight = 9,
		Classic8 = 10,
		Oulook2000 = 11,
		VisualStudio = 12
	}

	public enum ScrollMode
	{
		Default = 0,
		Immediate = 1,
		Deferred = 2
	}

	public enum ScrollTipStyle
	{
		Default = 0,
		Show = 1,
		Hide = 2
	}

	/// <summary>
	/// AllEvents is 0, the default value.
	/// </summary>
	public enum UltraScrollBarEventGroups
	{
		AllEvents = 0,
		BeforeEvents = 1,
		AfterEvents = 2
	}

	public enum UltraScrollBarEventIds
	{
		MouseEnterElement = 0,
		MouseLeaveElement = 1,
		ValueChanged = 2,
		Scroll = 3
	}
}
