// Enumerations of the Infragistics.Win.UltraWinToolbars assembly, written from their callers: the members the files use.
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Declares only enumerations, with no behavior of their own, so what each value means comes
	/// from the code that stores, compares or switches on it. Members marked [Flags] use single-bit
	/// values that callers combine with bitwise OR and test with AND, and some of them also name
	/// fixed combinations. The other enums are plain lists, where the declared number, not the
	/// position, is the value held. In every enum the member numbered 0 is what an unassigned field
	/// or default(T) holds, so it acts as the fallback. A flags enum with no zero member has no
	/// name for the empty set. Changing a number changes the meaning of any value already stored or
	/// compared as an integer.
	/// </summary>
	public enum AllowDuplicates
	{
		/// <summary>
		/// Never is 0, so an AllowDuplicates field that was never assigned reads as Never.
		/// </summary>
		Never = 0,
		AllowMergePlaceholderDuplicates = 1,
		Always = 2
	}

	public enum CategoryType
	{
		/// <summary>
		/// None is 0, so a default CategoryType means no category, not AllCommands.
		/// </summary>
		None = 0,
		AllCommands = 1,
		UnassignedCommands = 2,
		UserDefined = 3
	}

	public enum DockedPosition
	{
		/// <summary>
		/// Floating, not a docked edge, is the zero value, so a default DockedPosition means
		/// floating; the four edges follow as 1 to 4.
		/// </summary>
		Floating = 0,
		Top = 1,
		Left = 2,
		Right = 3,
		Bottom = 4
	}

	public enum DragItemType
	{
		Toolbar = 0,
		Tool = 1
	}

	public enum DropDownArrowStyle
	{
		Default = 0,
		None = 1,
		SegmentedStateButton = 2,
		Segmented = 3,
		Standard = 4
	}

	public enum DropDownLocation
	{
		Below = 0,
		Above = 1,
		Left = 2,
		Right = 3
	}

	public enum EnterEditModeSource
	{
		ClickOnLabel = 0,
		Unspecified = 1,
		ClickOnEditor = 2
	}

	public enum EventGroups
	{
		BeforeEvents = 0,
		AfterEvents = 1,
		AllEvents = 2
	}

	/// <summary>
	/// Each caption button has its own bit, so a set of buttons is their OR; for example Close |
	/// Minimize is 0x9. None is the empty set, and Enum.HasFlag(None) is true for any value, so
	/// test against a nonzero member instead.
	/// </summary>
	[Flags]
	public enum FormCaptionButtons
	{
		None = 0,
		Close = 0x1,
		Restore = 0x2,
		Maximize = 0x4,
		Minimize = 0x8,
		ContextHelp = 0x10
	}

	public enum GalleryArea
	{
		DropDown = 0,
		Preview = 1
	}

	public enum GrabHandleStyle
	{
		Default = 0,
		None = 1,
		Office2000 = 2,
		Office2003 = 3,
		OfficeXP = 4
	}

	public enum ItemStyle
	{
		Button = 0,
		StateButton = 1
	}

	public enum LabelMenuDisplayStyle
	{
		Default = 0,
		Standard = 1,
		Header = 2
	}

	/// <summary>
	/// There is no zero member, so a state with no bits set, including default(MdiMergeState), has
	/// no name and ToString prints "0". Flags are tested one bit at a time, e.g. (state &amp;
	/// HiddenByMdiMerge) != 0.
	/// </summary>
	[Flags]
	public enum MdiMergeState
	{
		ReplacedByMdiMerge = 0x1,
		CreatedInstanceAndRootToHostChildMenu = 0x2,
		ExistingParentReplacedByMdiChildMenu = 0x4,
		HiddenByMdiMerge = 0x8,
		CreatedInstanceToHostChildTool = 0x10
	}

	[Flags]
	public enum MdiWindowListCommandDisplayStyle
	{
		DisplayOnMenu = 0x1,
		/// <summary>
		/// This refers to DisplayOnDialog, which is declared after it; C# allows that inside an
		/// enum, and the value is 0x1 | 0x2 = 0x3. A test of (style &amp; DisplayOnDialog) != 0 is
		/// true for both DisplayOnDialog and DisplayOnMenuAndDialog, and the same holds for
		/// DisplayOnMenu.
		/// </summary>
		DisplayOnMenuAndDialog = DisplayOnMenu | DisplayOnDialog,
		DisplayOnDialog = 0x2
	}

	public enum MenuAnimationStyle
	{
		None = 0,
		Fade = 1,
		Random = 2,
		Slide = 3,
		Unfold = 4
	}

	public enum MenuMergeType
	{
		Default = 0,
		Replace = 1,
		Add = 2,
		MergeItems = 3,
		Remove = 4
	}

	/// <summary>
	/// The only member is 0, so every default value of MiniToolbarAutoShow is OnContextMenuClick.
	/// </summary>
	public enum MiniToolbarAutoShow
	{
		OnContextMenuClick = 0
	}

	public enum NavigationAction
	{
		Up = 0,
		Left = 1,
		End = 2,
		PageUp = 3,
		PageDown = 4,
		Home = 5,
		Down = 6,
		Right = 7
	}

	public enum NavigationButtonStyle
	{
		/// <summary>
		/// Default (0) and None (1) are separate values, so a check for one does not match the
		/// other.
		/// </summary>
		Default = 0,
		None = 1,
		Linear = 2,
		History = 3
	}

	public enum NavigationSource
	{
		Manual = 0,
		BackButton = 1,
		ForwardButton = 2,
		DropDownList = 3
	}

	public enum NavigationToolbarButtonType
	{
		Back = 0,
		Forward = 1,
		RecentHistory = 2
	}

	public enum NavigationToolbarMenuItemType
	{
		Back = 0,
		Forward = 1,
		Current = 2
	}

	/// <summary>
	/// Five independent bits from 0x1 to 0x10 with no zero member; an item that is both active and
	/// selected holds 0x3.
	/// </summary>
	[Flags]
	public enum PopupItemInfo
	{
		Active = 0x1,
		Selected = 0x2,
		NavigationMenuItem = 0x4,
		NavigationMenuItemBack = 0x8,
		NavigationMenuItemForward = 0x10
	}

	public enum PopupStyle
	{
		Default = 0,
		Toolbar = 1,
		Menu = 2
	}

	public enum ProgressBarToolStyle
	{
		Default = 0,
		System = 1,
		Continuous = 2,
		Segmented = 3,
		SegmentedPartial = 4
	}

	/// <summary>
	/// Numbered one by one from 0 to 272 in declaration order. A new member given a number already
	/// in use would alias the old one: C# allows duplicate enum values, and Enum.GetName then
	/// returns only one of the names.
	/// </summary>
	public enum PropertyIds
	{
		/// <summary>
		/// NotFound is 0, so it is the value of any unassigned PropertyIds.
		/// </summary>
		NotFound = 0,
		Appearance = 1,
		DescriptionOnMenu = 2,
		KeyTip = 3,
		Text = 4,
		Value = 5,
		Enabled = 6,
		DisplayCheckmark = 7,
		MaxItemsToDisplay = 8,
		MoreItemsText = 9,
		ListToolItems = 10,
		Groups = 11,
		AccessibleDescription = 12,
		AccessibleName = 13,
		AppearancesSmall = 14,
		AppearancesLarge = 15,
		Caption = 16,
		DisplayStyle = 17,
		MaxWidth = 18,
		MinWidth = 19,
		Width = 20,
		UseLargeImages = 21,
		EditAppearance = 22,
		HotTrackAppearance = 23,
		PressedAppearance = 24,
		ToolAppearance = 25,
		ShowToolTips = 26,
		ToolDisplayStyle = 27,
		MinimumSizeOnRibbon = 28,
		PreferredSizeOnRibbon = 29,
		ButtonGroup = 30,
		Visible = 31,
		SharedProps = 32,
		InstanceProps = 33,
		Spring = 34,
		IsFirstInGroup = 35,
		Items = 36,
		ItemSettings = 37,
		Settings = 38,
		AllowAllUp = 39,
		Checked = 40,
		Tools = 41,
		Tool = 42,
		OptionSets = 43,
		SelectionLength = 44,
		SelectionStart = 45,
		SelectedText = 46,
		Locked = 47,
		VerticalDisplayStyle = 48,
		PressedAppearanceOnToolbar = 49,
		AppearanceOnRibbonGroup = 50,
		HotTrackAppearanceOnRibbonGroup = 51,
		PressedAppearanceOnRibbonGroup = 52,
		AppearanceOnMenu = 53,
		AppearanceOnToolbar = 54,
		HotTrackAppearanceOnMenu = 55,
		HotTrackAppearanceOnToolbar = 56,
		PressedAppearanceOnMenu = 57,
		Control = 58,
		AllowTearaway = 59,
		RibbonTab = 60,
		CanCollapse = 61,
		GroupSettings = 62,
		ContextualTabGroup = 63,
		MergeOrder = 64,
		MaskInput = 65,
		MaskDisplayMode = 66,
		MaskClipMode = 67,
		PromptChar = 68,
		SpinButtonDisplayStyle = 69,
		PaddingRight = 70,
		ToolSpacing = 71,
		PaddingTop = 72,
		PaddingBottom = 73,
		PaddingLeft = 74,
		Filters = 75,
		GroupFilters = 76,
		Ribbon = 77,
		Style = 78,
		ImageSizeLarge = 79,
		ImageSizeSmall = 80,
		UseLargeImagesOnToolbar = 81,
		DropDownArrowStyle = 82,
		KeyTipForSegmentedButton = 83,
		DisplayArrangeIconsCommand = 84,
		DisplayCascadeCommand = 85,
		DisplayCloseWindowsCommand = 86,
		DisplayTileHorizontalCommand = 87,
		DisplayTileVerticalCommand = 88,
		DisplayMinimizeCommand = 89,
		AutoShow = 90,
		ToolRowCount = 91,
		Key = 92,
		NavigationButtonStyle = 93,
		ShowHomeButton = 94,
		ToolResizeMode = 95,
		SelectedTaskPaneTool = 96,
		NavigationButtonAreaAppearance = 97,
		DockedPosition = 98,
		ActiveCaptionAppearance = 99,
		ScrollButtonAppearance = 100,
		HotTrackScrollButtonAppearance = 101,
		DockedContentExtent = 102,
		DockedContentExtentMin = 103,
		DockedContentExtentMax = 104,
		FloatingContentSize = 105,
		FloatingContentSizeMin = 106,
		FloatingContentSizeMax = 107,
		HomeTaskPaneTool = 108,
		AllowResize = 109,
		AllowNavigationViaMenu = 110,
		ReplaceableColor = 111,
		SelectedColor = 112,
		ShowTransparentColor = 113,
		ShowAutomaticColor = 114,
		MruItems = 115,
		SelectedItem = 116,
		SelectedGroupFilter = 117,
		ItemPadding = 118,
		GroupItemAreaPadding = 119,
		FilterBarAppearance = 120,
		HotTrackFilterBarAppearance = 121,
		PreviewItemAreaAppearance = 122,
		HotTrackPreviewItemAreaAppearance = 123,
		ActivationActionDelay = 124,
		ActivationInitialActionDelay = 125,
		AllowResizeDropDown = 126,
		ItemSizeInDropDown = 127,
		ItemSizeInPreview = 128,
		ItemStyle = 129,
		MaxDropDownColumns = 130,
		MaxPreviewColumns = 131,
		MinDropDownColumns = 132,
		MinPreviewColumns = 133,
		PreferredDropDownColumns = 134,
		ShowFilterBar = 135,
		ShowItemText = 136,
		ShowPreviewInRibbon = 137,
		UseLargeImagesInItems = 138,
		PopupStyle = 139,
		MenuSettings = 140,
		SelectedTab = 141,
		TabItemAppearance = 142,
		SelectedTabItemAppearance = 143,
		HotTrackTabItemAppearance = 144,
		ActiveTabItemAppearance = 145,
		SelectedAppearance = 146,
		HotTrackSelectedAppearance = 147,
		NavigationToolbarRecentHistoryButtonOffset = 148,
		NavigationToolbarSettings = 149,
		NavigationToolbarMenuSettings = 150,
		MaximumNavigationItems = 151,
		Tabs = 152,
		ApplicationMenu = 153,
		QuickAccessToolbar = 154,
		TabSettings = 155,
		ContextualTabGroups = 156,
		TabItemToolbar = 157,
		/// <summary>
		/// Unknown sits in the middle of the list at 158 and is a different value from NotFound
		/// (0), so a comparison against one never matches the other.
		/// </summary>
		Unknown = 158,
		Location = 159,
		CaptionPlacement = 160,
		CaptionAppearance = 161,
		CaptionAreaAppearance = 162,
		CaptionAreaActiveAppearance = 163,
		LabelDisplayStyle = 164,
		ShowIconArea = 165,
		IsMinimized = 166,
		AutoCollapseThresholdHorizontal = 167,
		AutoCollapseThresholdVertical = 168,
		CaptionInactive = 169,
		ApplicationMenuButtonImage = 170,
		GroupBorderStyle = 171,
		NavigationToolbarBackButtonHotTrackedAppearance = 172,
		NavigationToolbarBackButtonPressedAppearance = 173,
		NavigationToolbarForwardButtonAppearance = 174,
		NavigationToolbarForwardButtonHotTrackedAppearance = 175,
		NavigationToolbarForwardButtonPressedApperance = 176,
		NavigationToolbarButtonAreaAppearance = 177,
		NavigationToolbarRecentHistoryButtonAppearance = 178,
		NavigationToolbarRecentHistoryButtonHotTrackedAppearance = 179,
		NavigationToolbarRecentHistoryButtonPressedAppearance = 180,
		NavigationToolbarBackButtonAppearance = 181,
		LayoutAlignment = 182,
		LayoutDirection = 183,
		PreferredToolSize = 184,
		DialogBoxLauncherKey = 185,
		ListToolItem = 186,
		OptionSet = 187,
		StateButtonToolbarDisplayStyle = 188,
		MenuDisplayStyle = 189,
		CanSetWidth = 190,
		FloatingLocation = 191,
		FloatingSize = 192,
		IsMainMenuBar = 193,
		IsStockToolbar = 194,
		ShowInToolbarList = 195,
		ToolbarSettings = 196,
		DockedColumn = 197,
		DockedRow = 198,
		ToolTipText = 199,
		ColumnSpan = 200,
		Description = 201,
		Title = 202,
		ToolTipTextFormatted = 203,
		ToolTipTitle = 204,
		AutoActivateControl = 205,
		HeaderCaption = 206,
		ResizeMode = 207,
		ReservedKeyTipToolTipText = 208,
		ReservedKeyTipToolTipTitle = 209,
		ReserveMenuBarKeyTips = 210,
		RibbonAreaAppearance = 211,
		TabAreaAppearance = 212,
		ImageAreaSize = 213,
		ImageHighlightAppearance = 214,
		SelectionDisplayStyle = 215,
		TextPlacement = 216,
		ImagePadding = 217,
		CharacterCasing = 218,
		MaxLength = 219,
		PasswordChar = 220,
		ShowInCustomizer = 221,
		StatusText = 222,
		AccessibleRole = 223,
		AllowMultipleInstances = 224,
		Category = 225,
		CustomizerDescription = 226,
		CustomizerCaption = 227,
		MergeType = 228,
		Priority = 229,
		Shortcut = 230,
		AllowCustomize = 231,
		AllowDockTop = 232,
		AllowDockBottom = 233,
		AllowDockLeft = 234,
		AllowDockRight = 235,
		AllowFloating = 236,
		AllowHiding = 237,
		BorderStyleDocked = 238,
		DockedAppearance = 239,
		FillEntireRow = 240,
		FloatingAppearance = 241,
		GrabHandleStyle = 242,
		ToolOrientation = 243,
		ProgressFillAppearance = 244,
		ProgressAppearance = 245,
		Maximum = 246,
		Minimum = 247,
		ProgressBorderStyle = 248,
		ProgressFormat = 249,
		ProgressText = 250,
		IconAreaAppearance = 251,
		IconAreaExpandedAppearance = 252,
		IsSideStripVisible = 253,
		SideStripAppearance = 254,
		SideStripImagePadding = 255,
		SideStripText = 256,
		SideStripWidth = 257,
		ValueList = 258,
		AutoComplete = 259,
		DropDownStyle = 260,
		SelectedIndex = 261,
		GalleryToolItem = 262,
		PopupAppearance = 263,
		RecentlyUsed = 264,
		Toolbars = 265,
		FooterToolbar = 266,
		ToolAreaLeft = 267,
		ToolAreaRight = 268,
		ContextMenuTools = 269,
		TopAreaAppearance = 270,
		BottomAreaAppearance = 271,
		MinimizeButtonVisible = 272
	}

	public enum QuickAccessToolbarLocation
	{
		/// <summary>
		/// AboveRibbon is 0, so it is the default location.
		/// </summary>
		AboveRibbon = 0,
		Above = 1,
		BelowRibbon = 2
	}

	public enum RecentHistoryImageType
	{
		Back = 0,
		Forward = 1,
		Selected = 2
	}

	public enum RelativeHiddenToolbarLocation
	{
		HiddenToolbarIsMoreOutside = 0,
		HiddenToolbarIsOnSameRowWithLowerColumn = 1,
		HiddenToolbarIsOnSameRowWithHigherColumn = 2,
		HiddenToolbarIsMoreInside = 3
	}

	public enum RibbonAccessibleChildItem
	{
		RibbonCaption = 0,
		MinimizeButton = 1,
		MaximizeButton = 2,
		CloseButton = 3,
		RibbonTabItemArea = 4,
		LowerRibbon = 5,
		ApplicationMenu = 6,
		TabItemToolbar = 7,
		QAT = 8
	}

	public enum RibbonGroupLayoutAlignment
	{
		Default = 0,
		Near = 1,
		Center = 2,
		Far = 3
	}

	public enum RibbonGroupToolLayoutDirection
	{
		Vertical = 0,
		Horizontal = 1
	}

	public enum RibbonItemType
	{
		ApplicationMenu = 0,
		SystemMenu = 1,
		RibbonGroupDialogBoxLauncher = 2,
		RibbonGroupDropDownButton = 3,
		RibbonTool = 4,
		TabItem = 5,
		TabItemToolbarTool = 6,
		QatTool = 7
	}

	public enum RibbonLayoutItemDirection
	{
		Above = 0,
		Below = 1,
		Left = 2,
		Right = 3,
		Unknown = 4
	}

	// Ordered from the smallest layout of a ribbon group to the roomiest: RibbonGroupLayoutItem compares the phases
	// (collapsed at Collapsed and below, three rows of tools up to Compressed, separators only above Wrapped).
	public enum RibbonLayoutPhase
	{
		/// <summary>
		/// The layout code compares these by number, so the order is part of the meaning. Reduced
		/// (2) is above Compressed (1) and is therefore neither collapsed nor limited to three rows
		/// of tools. Only PreferredSize (4) is above Wrapped (3), so it is the only phase that gets
		/// separators. A member inserted between existing ones would shift every such comparison.
		/// </summary>
		Collapsed = 0,
		Compressed = 1,
		Reduced = 2,
		Wrapped = 3,
		PreferredSize = 4
	}

	public enum RibbonStyle
	{
		/// <summary>
		/// Office2007 (2) and Office2K7 (3) are distinct values, so code that checks for one style
		/// does not match the other.
		/// </summary>
		Scenic = 0,
		Fluent = 1,
		Office2007 = 2,
		Office2K7 = 3,
		Traditional = 4
	}

	public enum RibbonToolSize
	{
		Default = 0,
		Large = 1,
		ImageOnly = 2,
		Normal = 3
	}

	/// <summary>
	/// All is 0x1 | 0x2 = 0x3 and covers both options. There is no zero member, so "no
	/// customization" has no name and prints as "0".
	/// </summary>
	[Flags]
	public enum RuntimeCustomizationOptions
	{
		AllowImageEditing = 0x1,
		AllowCustomizeDialog = 0x2,
		All = AllowImageEditing | AllowCustomizeDialog
	}

	public enum ScrollDirection
	{
		/// <summary>
		/// ScrollNone is 0, so a default ScrollDirection means no scrolling.
		/// </summary>
		ScrollNone = 0,
		ScrollDown = 1,
		ScrollUp = 2
	}

	public enum SelectionDisplayStyle
	{
		Default = 0,
		HighlightImageOnly = 1,
		HighlightEntireItem = 2
	}

	public enum ShowGalleryItemText
	{
		Default = 0,
		Always = 1,
		OnlyInDropDown = 2
	}

	public enum StateButtonMenuDisplayStyle
	{
		DisplayCheckmark = 0,
		DisplayToolImage = 1
	}

	public enum StateButtonToolbarDisplayStyle
	{
		Button = 0,
		Glyph = 1
	}

	public enum SystemMenuSource
	{
		None = 0,
		DockWithinContainerForm = 1
	}

	/// <summary>
	/// A tab can be in several of these states at once; a selected tab under the mouse holds
	/// Selected | HotTrack = 0x3.
	/// </summary>
	[Flags]
	public enum TabItemUIElementState
	{
		Selected = 0x1,
		HotTrack = 0x2,
		Pressed = 0x4
	}

	public enum TaskPaneFilterMode
	{
		IgnoreTaskPaneInfo = 0,
		OnlyIncludeNonTaskPaneTools = 1,
		OnlyIncludeTaskPaneTools = 2
	}

	public enum TaskPaneNavigationToolType
	{
		Home = 0,
		Back = 1,
		Forward = 2
	}

	/// <summary>
	/// Default is 0, so the auto-size mode applies only when it is set explicitly.
	/// </summary>
	public enum TaskPaneToolResizeMode
	{
		Default = 0,
		AutoSizeBothDimensions = 1
	}

	public enum ToolDisplayStyle
	{
		/// <summary>
		/// Default (0) and UseDefault (5) are different values and do not compare equal.
		/// </summary>
		Default = 0,
		DefaultForToolType = 1,
		ImageAndText = 2,
		TextOnlyAlways = 3,
		TextOnlyInMenus = 4,
		UseDefault = 5,
		ImageOnlyOnToolbars = 6
	}

	public enum ToolOrientation
	{
		Default = 0,
		BaseOnToolbarOrientation = 1,
		Vertical = 2
	}

	public enum ToolOwnerType
	{
		/// <summary>
		/// None is 0, so a tool whose owner type was never set reads as None.
		/// </summary>
		None = 0,
		ToolbarsManager = 1,
		Toolbar = 2,
		PopupMenu = 3,
		RibbonGroup = 4,
		ApplicationMenuFooterToolbar = 5,
		ApplicationMenuLeftArea = 6,
		ApplicationMenuRightArea = 7,
		MiniToolbar = 8,
		NavigationToolbar = 9,
		QuickAccessToolbar = 10,
		RibbonTabItemToolbar = 11,
		Tool = 12
	}

	/// <summary>
	/// Each edge is one bit, so a corner is two bits; for example Right | Bottom is 0x2 | 0x8 =
	/// 0xA.
	/// </summary>
	[Flags]
	public enum ToolResizeEdges
	{
		Left = 0x1,
		Right = 0x2,
		Top = 0x4,
		Bottom = 0x8
	}

	public enum ToolbarChangeType
	{
		Docked = 0,
		Undocked = 1,
		Resized = 2,
		Opened = 3,
		Closed = 4,
		Created = 5,
		Destroyed = 6
	}

	/// <summary>
	/// Numbered 0 to 50 with Before and After events mixed through the list, so no numeric range
	/// picks out the Before events alone. AfterToolCloseup (5) and AfterToolCloseUp (14) differ
	/// only in letter case and hold different values.
	/// </summary>
	public enum ToolbarEventIds
	{
		BeforeDisplayMoreItemsDialog = 0,
		ToolClick = 1,
		AfterMiniToolbarHidden = 2,
		ToolDoubleClick = 3,
		BeforeToolDropdown = 4,
		AfterToolCloseup = 5,
		AfterToolDropdown = 6,
		TearawayToolbarCreated = 7,
		ToolValueChanged = 8,
		AfterToolDrag = 9,
		AfterToolbarListDropdown = 10,
		AfterShortcutKeyProcessed = 11,
		AfterToolEnterEditMode = 12,
		AfterToolExitEditMode = 13,
		AfterToolCloseUp = 14,
		AfterGalleryFilterChange = 15,
		AfterMiniToolbarShown = 16,
		AfterRibbonGroupCollapsed = 17,
		AfterRibbonGroupExpanded = 18,
		AfterRibbonGroupDropDown = 19,
		AfterTaskPaneToolSelected = 20,
		AfterTaskPaneToolbarShown = 21,
		AfterTaskPaneToolbarClosed = 22,
		AfterRibbonTabDropDown = 23,
		AfterNavigation = 24,
		BeforeDisplayCustomizeDialog = 25,
		BeforeToolbarListDropdown = 26,
		BeforeShortcutKeyProcessed = 27,
		BeforeToolEnterEditMode = 28,
		BeforeToolExitEditMode = 29,
		BeforeToolValueChanged = 30,
		BeforeGalleryFilterChange = 31,
		BeforeMiniToolbarShown = 32,
		BeforeRibbonGroupDropDown = 33,
		BeforeToolValueDropDown = 34,
		BeforeTaskPaneToolSelected = 35,
		BeforeToolbarExpandedStateChanged = 36,
		BeforeRibbonTabSelected = 37,
		BeforeNavigation = 38,
		BeforeRibbonTabDropDown = 39,
		ToolbarModified = 40,
		TaskPaneToolResize = 41,
		GalleryToolFilterChange = 42,
		GalleryToolItemClick = 43,
		GalleryToolActiveItemChange = 44,
		AfterRibbonTabSelected = 45,
		AfterApplicationMenuCloseUp = 46,
		BeforeApplicationMenuDropDown = 47,
		AfterApplicationMenuDropDown = 48,
		BeforeToolbarReset = 49,
		AfterToolbarReset = 50
	}

	public enum ToolbarStyle
	{
		/// <summary>
		/// Default is 0, so an unassigned ToolbarStyle reads as Default.
		/// </summary>
		Default = 0,
		Office2007 = 1,
		WindowsVista = 2,
		ScenicRibbon = 3,
		OfficeXP = 4,
		Office2000 = 5,
		VisualStudio2005 = 6,
		Office2003 = 7
	}


	public enum ToolbarType
	{
		/// <summary>
		/// ControlContainerHostForPopupMenu is 0, so it is what a default ToolbarType holds, not
		/// Standard.
		/// </summary>
		ControlContainerHostForPopupMenu = 0,
		Tearaway = 1,
		Popup = 2,
		Docked = 3,
		ApplicationMenuFooterToolbar = 4,
		MiniToolbar = 5,
		NavigationToolbar = 6,
		Standard = 7,
		TaskPaneHeader = 8,
		QuickAccessToolbar = 9,
		TabItemAreaToolbar = 10,
		MdiParentMenuBar = 11
	}

	/// <summary>
	/// The areas whose tools fade between their states (hot tracked, pressed).
	/// </summary>
	[Flags]
	public enum TransitionAreas
	{
		/// <summary>
		/// None is the empty set; checking with HasFlag(None) is true for every value, so test
		/// against a nonzero member.
		/// </summary>
		None = 0,
		/// <summary>Items on menus, the application menu and its footer.</summary>
		MenuItems = 0x1,
		/// <summary>Tools on the ribbon and the quick access toolbar.</summary>
		RibbonTools = 0x2,
		/// <summary>Tools on the main menu bar.</summary>
		MainMenuTools = 0x4,
		/// <summary>Tools on the other toolbars.</summary>
		ToolbarTools = 0x8,
		/// <summary>Hot tracking of the items of popup galleries.</summary>
		PopupGalleryItemHotTracking = 0x10,
		/// <summary>
		/// These two names are aliases with the same values as MenuItems and RibbonTools, so the
		/// two cannot be told apart at run time, and ToString may print either name for that value.
		/// </summary>
		ApplicationMenuFooterArea = MenuItems,
		QuickAccessToolbar = RibbonTools,
		/// <summary>
		/// Tools is 0x2 | 0x4 | 0x8 = 0xE and Toolbars is 0x4 | 0x8 = 0xC; Tools adds only the
		/// ribbon bit to Toolbars, and neither includes menu items or gallery hot tracking.
		/// </summary>
		Tools = RibbonTools | MainMenuTools | ToolbarTools,
		Toolbars = MainMenuTools | ToolbarTools,
		/// <summary>
		/// All is 0x1F, the OR of every single-bit member above. A new bit is not part of All
		/// unless it is also added to this expression.
		/// </summary>
		All = MenuItems | RibbonTools | MainMenuTools | ToolbarTools | PopupGalleryItemHotTracking
	}

	public enum VerticalDisplayStyle
	{
		/// <summary>
		/// ShowAsButton is 0 and is therefore the default; Hide must be set explicitly.
		/// </summary>
		ShowAsButton = 0,
		Hide = 1
	}

	public enum ToolDragAction
	{
		/// <summary>
		/// Moved is the only member and is 0, so every default ToolDragAction is Moved.
		/// </summary>
		Moved = 0
	}
}
