/*
 * Declares the contracts and options of the tab code. ITabProvider supplies strip-wide settings
 * and the list of tabs, and each tab is an ITabItem exposing its own text, size and appearance.
 * GetTabItemState returns a TabState of the kind that ITabItem.ResolveAppearance takes.
 * ICustomMdiTab and ITabbedMdiManager describe tabs and managers for MDI child forms. Many enums
 * give a value a second name, so a switch can hold only one case per value.
 */
using System;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// Horizontal and its three Plus variants occupy 1 to 4, the three DefaultPlus variants 5 to 7,
	/// and Default itself is 0.
	/// </summary>
	public enum CaptionOrientation
	{
		Default = 0,
		Horizontal = 1,
		HorizontalPlus90 = 2,
		HorizontalPlus180 = 3,
		HorizontalPlus270 = 4,
		DefaultPlus90 = 5,
		DefaultPlus180 = 6,
		DefaultPlus270 = 7
	}

	public enum DragScrollDirection
	{
		None = 0,
		Previous = 1,
		Next = 2
	}

	/// <summary>
	/// The implementer supplies the menu, closing, appearance and image of an MDI tab.
	/// InitializeMenu receives the ContextMenu to fill, and ResolveAppearance passes appearance and
	/// requestedProps by ref, so the implementation works on the caller's variables.
	/// </summary>
	public interface ICustomMdiTab
	{
		void InitializeMenu(System.Windows.Forms.ContextMenu menu);

		bool AllowClose { get; }

		void Close();

		DefaultableBoolean HotTrack { get; }

		object UniqueId { get; }

		string Text { get; }

		string ToolTip { get; }

		void ResolveAppearance(TabState tabState, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Infragistics.Win.AppStyling.UIRole role, Infragistics.Win.AppStyling.ResolutionOrder resolutionOrder);

		int TabWidth { get; }

		bool IsMdiTab { get; set; }

		bool HasTabImage { get; }

		System.Windows.Forms.ImageList ImageList { get; }

		System.Drawing.Color ImageTransparentColor { get; }
	}

	/// <summary>
	/// ComVisible(false) hides the interface from COM clients.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public interface ITabItem
	{
		bool AllowMoving { get; }

		bool Enabled { get; }

		int FixedWidth { get; }

		bool HotTrack { get; }

		System.Drawing.Size ImageSize { get; }

		int Index { get; }

		object Tag { get; set; }

		string Text { get; }

		string ToolTipText { get; }

		bool Visible { get; }

		/// <summary>
		/// Unlike ICustomMdiTab.ResolveAppearance this takes no UIRole or ResolutionOrder; both ref
		/// parameters let the tab update the caller's structures in place.
		/// </summary>
		void ResolveAppearance(TabState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps);

		System.Windows.Forms.AccessibleObject AccessibilityObject { get; }
	}

	/// <summary>
	/// Tabs is a non-generic IList, so callers cast each entry to the type they need.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public interface ITabProvider
	{
		bool AllowTabMoving { get; }

		bool AutoSelect { get; }

		int AutoSelectDelay { get; }

		System.Drawing.Text.HotkeyPrefix HotkeyPrefix { get; }

		bool HotTrack { get; }

		System.Windows.Forms.ImageList ImageList { get; }

		System.Drawing.Size ImageSize { get; }

		System.Drawing.Color ImageTransparentColor { get; }

		DefaultableInteger InterRowSpacing { get; }

		DefaultableInteger InterTabSpacing { get; }

		System.Drawing.Size MaxAvailableTabAreaSize { get; }

		int MaxTabWidth { get; }

		int MaxVisibleTabRows { get; }

		int MinTabWidth { get; }

		MultiRowSelectionStyle MultiRowSelectionStyle { get; }

		ScaleImage ScaleImages { get; }

		ScrollArrowStyle ScrollArrowStyle { get; }

		TabScrollButtons ScrollButtons { get; }

		UIElementButtonStyle ScrollButtonStyle { get; }

		ScrollButtonTypes ScrollButtonTypes { get; }

		int ScrollTrackExtent { get; }

		bool ShowButtonSeparators { get; }

		bool ShowCloseButton { get; }

		bool ShowFocus { get; }

		bool ShowToolTips { get; }

		TabStyle Style { get; }

		UIElementButtonStyle TabButtonStyle { get; }

		TabLayoutStyle TabLayoutStyle { get; }

		TabOrientation TabOrientation { get; }

		System.Drawing.Size TabPadding { get; }

		System.Collections.IList Tabs { get; }

		System.Drawing.Size TabSize { get; }

		int TabsPerRow { get; }

		TextOrientation TextOrientation { get; }

		int VisibleTabsCount { get; }

		System.Drawing.Font CreateMetricsFont();

		TabState GetTabItemState(ITabItem tab);

		void ResolveClientAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);

		void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);

		void ResolveScrollButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);

		void ResolveScrollTrackAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);

		System.Windows.Forms.AccessibleObject GetTabParentAccessibleObject();

		System.Windows.Forms.Control GetMarshallingControl();
	}

	/// <summary>
	/// Enabled has a setter and is paired with EnabledChanging and EnabledChanged, both plain
	/// EventHandler, so handlers get bare EventArgs with no way to cancel through the args.
	/// </summary>
	public interface ITabbedMdiManager
	{
		bool Enabled { get; set; }

		System.Windows.Forms.Form MdiParent { get; }

		System.Drawing.Image GetFormImage(System.Windows.Forms.Form mdiChildForm);

		string GetFormText(System.Windows.Forms.Form mdiChildForm);

		string GetFormToolTipText(System.Windows.Forms.Form mdiChildForm);

		Infragistics.Win.UltraWinToolbars.IToolbarsManager ToolbarsManager { get; set; }

		event EventHandler EnabledChanging;

		event EventHandler EnabledChanged;
	}

	/// <summary>
	/// Three extra names reuse existing values: SelectedRowUnchanged maps onto SwapRow (1), and
	/// both SelectedTabUnchanged and ScrollRowByRow map onto ScrollRow (3), leaving eight distinct
	/// values.
	/// </summary>
	public enum MultiRowSelectionStyle
	{
		DefaultForStyle = 0,
		SwapRow = 1,
		HighlightTab = 2,
		ScrollRow = 3,
		ScrollRowWrap = 4,
		ScrollRowSquish = 5,
		SelectedFirst = 6,
		Sliding = 7,
		SelectedRowUnchanged = SwapRow,
		SelectedTabUnchanged = ScrollRow,
		ScrollRowByRow = ScrollRow
	}

	public enum ScrollArrowStyle
	{
		Default = 0,
		Standard = 1,
		VisualStudio = 2,
		WindowsXP = 3
	}

	/// <summary>
	/// Bit flags in which Default is itself a bit (1) rather than 0, so None (0) is the only empty
	/// set; e.g. NextPrevious | FirstLast is 10. The Editor attribute makes the Windows Forms
	/// property grid edit the value through ScrollButtonTypesUITypeEditor.
	/// </summary>
	[Flags]
	[System.ComponentModel.Editor(typeof(Infragistics.Win.UltraWinTabs.Design.ScrollButtonTypesUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public enum ScrollButtonTypes
	{
		None = 0,
		Default = 1,
		NextPrevious = 2,
		NextPagePreviousPage = 4,
		FirstLast = 8,
		Thumb = 16
	}

	/// <summary>
	/// Next is 0, so a default ScrollType is Next; Other (6) is the only member outside the next,
	/// previous, page and end pairs.
	/// </summary>
	public enum ScrollType
	{
		Next = 0,
		Previous = 1,
		NextPage = 2,
		PreviousPage = 3,
		First = 4,
		Last = 5,
		Other = 6,
		// The tabs move forward, toward the end of the tab area, bringing the previous tabs into view (same as Previous):
		// the scroll bar's value is the offset of the first displayed tab, which a large decrement lowers.
		Forward = Previous,
		// The tabs move backward, toward the start of the tab area, bringing the next tabs into view (same as Next).
		Backward = Next
	}

	public enum SelectTabDirection
	{
		FirstVisibleTab = 0,
		NextVisibleTab = 1,
		PreviousVisibleTab = 2,
		LastVisibleTab = 3
	}

	public enum TabCloseButtonAlignment
	{
		Default = 0,
		AfterContent = 1,
		BeforeContent = 2
	}

	/// <summary>
	/// None is 1, not 0; Default holds 0.
	/// </summary>
	public enum TabCloseButtonLocation
	{
		Default = 0,
		None = 1,
		HeaderArea = 2,
		Tab = 3
	}

	public enum TabCloseButtonVisibility
	{
		Default = 0,
		Always = 1,
		WhenSelected = 2,
		WhenSelectedOrHotTracked = 3,
		Never = 4
	}

	public enum TabCloseReason
	{
		CloseButton = 0,
		CloseMethod = 1,
		MiddleMouseButton = 2
	}

	/// <summary>
	/// Values 0 to 5 are single-row and 6 to 9 multi-row; AutoSize, Fixed, SizeToFit and TabsPerRow
	/// exist in both groups, Justified and Compressed only as single-row.
	/// </summary>
	public enum TabLayoutStyle
	{
		SingleRowAutoSize = 0,
		SingleRowFixed = 1,
		SingleRowSizeToFit = 2,
		SingleRowJustified = 3,
		SingleRowCompressed = 4,
		SingleRowTabsPerRow = 5,
		MultiRowAutoSize = 6,
		MultiRowFixed = 7,
		MultiRowSizeToFit = 8,
		MultiRowTabsPerRow = 9
	}

	public enum TabLineType
	{
		BeforeSelectedTab = 0,
		AfterSelectedTab = 1,
		Complete = 2
	}

	public enum TabLocation
	{
		Top = 0,
		Bottom = 1,
		Left = 2,
		Right = 3
	}

	/// <summary>
	/// The thirteen base values run from 0 to 12; every extra name below reuses one of them.
	/// </summary>
	public enum TabOrientation
	{
		Default = 0,
		TopLeft = 1,
		TopRight = 2,
		BottomLeft = 3,
		BottomRight = 4,
		LeftTop = 5,
		LeftBottom = 6,
		RightTop = 7,
		RightBottom = 8,
		LeftTopVertical = 9,
		LeftBottomVertical = 10,
		RightTopVertical = 11,
		RightBottomVertical = 12,
		// The same sides under the names the tab highlight and tab line drawing use: the horizontal tabs along the
		// top or the bottom, the vertical tabs on the left or the right; the flipped or outside rotated ones are the
		// second alignment of their side
		HorizontalTop = TopLeft,
		HorizontalBottom = BottomLeft,
		HorizontalBottomFlippedImages = BottomRight,
		/// <summary>
		/// VerticalLeft, VerticalOnLeft and LeftTop all hold 5, so a switch can carry only one of
		/// these labels, and Enum.ToString on 5 may return any of the three.
		/// </summary>
		VerticalLeft = LeftTop,
		VerticalOnLeft = LeftTop,
		VerticalLeftFlippedImages = LeftBottom,
		LeftOutsideRotated = LeftBottom,
		VerticalRight = RightTop,
		VerticalOnRight = RightTop,
		VerticalRightFlippedImages = RightBottom,
		RightOutsideRotated = RightBottom
	}

	/// <summary>
	/// Sequential from 0 to 44 with no gaps.
	/// </summary>
	public enum TabPropertyIds
	{
		TabItem = 0,
		Text = 1,
		Enabled = 2,
		ToolTip = 3,
		Appearance = 4,
		HotTrackAppearance = 5,
		SelectedAppearance = 6,
		TabWidth = 7,
		Appearances = 8,
		HotTracking = 9,
		TabAreaAppearance = 10,
		TabSizing = 11,
		SelectedTabIndex = 12,
		FirstDisplayedTabIndex = 13,
		FirstDisplayedTab = 14,
		SelectedTab = 15,
		Visible = 16,
		Settings = 17,
		Tabs = 18,
		TabInfo = 19,
		TabButtonStyle = 20,
		TabStyle = 21,
		ShowToolTips = 22,
		AutoSelect = 23,
		AutoSelectDelay = 24,
		SelectedTabAppearance = 25,
		HotTrackTabAppearance = 26,
		TabAppearance = 27,
		TabLocation = 28,
		ShowCloseButton = 29,
		ScrollButtons = 30,
		ShowButtonSeparators = 31,
		InterTabSpacing = 32,
		CaptionOrientation = 33,
		ButtonStyle = 34,
		TabItemSize = 35,
		TabHeight = 36,
		ImageSize = 37,
		ScaleImages = 38,
		HotkeyPrefix = 39,
		ImageList = 40,
		ScrollArrowStyle = 41,
		Padding = 42,
		TabsPerRow = 43,
		MaxTabWidth = 44
	}

	/// <summary>
	/// Close is the only action, at 0, so a default TabAction is Close.
	/// </summary>
	public enum TabAction
	{
		Close = 0
	}

	public enum TabScrollButtons
	{
		None = 0,
		Always = 1,
		Automatic = 2,
		// The default: the scroll buttons are shown when the tabs don't fit (same as Automatic)
		Default = Automatic
	}

	public delegate void TabScrolledEventHandler(object sender, TabScrolledEventArgs e);

	public delegate void TabScrollingEventHandler(object sender, TabScrollingEventArgs e);
}
