/*
 * Declares the identifiers, option sets and event delegate signatures shared by the editor, track
 * bar, control container and editor button code, with no state or logic of their own. Several
 * enums give one value more than one name. A switch on such an enum can hold only one case label
 * per value, and Enum.ToString on an aliased value may return any of its names. The property
 * identifier enums run densely from zero. TrackBarState is a set of bit flags that can be
 * combined.
 */
using System;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Values run without gaps from Button at 0 to ButtonsRight at 124, so there are 125
	/// identifiers and each name has its own value.
	/// </summary>
	public enum PropertyID
	{
		Button = 0,
		Buttons = 1,
		DisplayStyle = 2,
		AcceptsReturn = 3,
		AcceptsTab = 4,
		AutoSize = 5,
		BorderStyle = 6,
		CharacterCasing = 7,
		HideSelection = 8,
		Lines = 9,
		MaxLength = 10,
		Modified = 11,
		Multiline = 12,
		PasswordChar = 13,
		ReadOnly = 14,
		Scrollbars = 15,
		SelectedText = 16,
		SelectionStart = 17,
		SelectionLength = 18,
		Text = 19,
		WordWrap = 20,
		NullText = 21,
		ContextMenu = 22,
		SelectedItem = 23,
		SelectedIndex = 24,
		ButtonAlignment = 25,
		ButtonStyle = 26,
		ButtonWidth = 27,
		DropDownListAlignment = 28,
		DropDownListWidth = 29,
		DropDownStyle = 30,
		HasMRUList = 31,
		MaxDropDownLines = 32,
		MaxDropDownItems = 33,
		MaxMRUItems = 34,
		SortStyle = 35,
		MRUList = 36,
		ShowFontTypeIndicator = 37,
		ShowFontNamesInFont = 38,
		FontSizeInPoints = 39,
		MinDate = 40,
		MaxDate = 41,
		DateTime = 42,
		MaskInput = 43,
		DataMode = 44,
		DisplayMode = 45,
		ClipMode = 46,
		FormatProvider = 47,
		FormatString = 48,
		DropDownCalendarAlignment = 49,
		DropDownButtonAlignment = 50,
		SpinButtonAlignment = 51,
		DropDownButtonDisplayStyle = 52,
		SpinButtonDisplayStyle = 53,
		Value = 54,
		MinValue = 55,
		MaxValue = 56,
		NumericType = 57,
		Appearance = 58,
		ImageList = 59,
		AlwaysInEditMode = 60,
		ImageTransparentColor = 61,
		AutoComplete = 62,
		Nullable = 63,
		PromptChar = 64,
		CalculatorStyle = 65,
		Format = 66,
		ShowMemoryButtons = 67,
		Visible = 68,
		ShowCustomButtons = 69,
		KeyCode = 70,
		KeyCodeAlternate = 71,
		ValueObject = 72,
		UseMnemonics = 73,
		FocusedIndex = 74,
		CheckedValue = 75,
		TabNavigation = 76,
		SpinWrap = 77,
		LimitToList = 78,
		ShowOverflowIndicator = 79,
		OverflowIndicatorImage = 80,
		NullTextAppearance = 81,
		DataSource = 82,
		DataMember = 83,
		DisplayMember = 84,
		ValueMember = 85,
		SpellChecker = 86,
		InvalidTextBehavior = 87,
		GlyphStyle = 88,
		AutoCompleteMode = 89,
		GlyphInfo = 90,
		ThreeState = 91,
		CheckState = 92,
		Checked = 93,
		CheckAlign = 94,
		Style = 95,
		HotTrackingAppearance = 96,
		CheckedAppearance = 97,
		IndeterminateAppearance = 98,
		DataFilter = 99,
		CheckedItem = 100,
		CheckedIndex = 101,
		ValueList = 102,
		ItemAppearance = 103,
		ItemSpacingHorizontal = 104,
		ItemSpacingVertical = 105,
		TextIndentation = 106,
		ItemOrigin = 107,
		MinColumnWidth = 108,
		MaxColumnWidth = 109,
		DroppedDown = 110,
		ButtonAppearance = 111,
		SyncWithCurrencyManager = 112,
		CheckBoxStyle = 113,
		CheckBoxAlignment = 114,
		CheckedListSettings = 115,
		AutoSuggestFilterMode = 116,
		FormatInfo = 117,
		TimeSpan = 118,
		SpinButtonVisible = 119,
		SubObject = 120,
		CancelButtonAppearance = 121,
		ComponentRole = 122,
		AppStyling = 123,
		ButtonsRight = 124
	}

	public delegate void SpinButtonClickEventHandler(object sender, SpinButtonClickEventArgs e);

	/// <summary>
	/// Covers item, page and end steps in both directions; PreviousItem is 0, so a
	/// default-initialised SpinButtonItem means PreviousItem.
	/// </summary>
	public enum SpinButtonItem
	{
		PreviousItem = 0,
		NextItem = 1,
		PreviousPage = 2,
		NextPage = 3,
		First = 4,
		Last = 5
	}

	/// <summary>
	/// CheckBox and StateButton each have a TriState counterpart at the next value (0 and 1, 3 and
	/// 4); RadioButton at 2 has none.
	/// </summary>
	public enum StateButtonDisplayStyle
	{
		CheckBox = 0,
		CheckBoxTriState = 1,
		RadioButton = 2,
		StateButton = 3,
		StateButtonTriState = 4
	}

	/// <summary>
	/// Both is 3, which equals BottomOrRight | TopOrLeft numerically, but the enum has no Flags
	/// attribute and Center takes 4, so combining with | is not supported by the type: 1 | 4 gives
	/// 5, which no member names.
	/// </summary>
	public enum TickmarkLocation
	{
		Default = 0,
		BottomOrRight = 1,
		TopOrLeft = 2,
		Both = 3,
		Center = 4
	}

	public enum TickmarkType
	{
		Major = 0,
		Minor = 1,
		Midpoint = 2
	}

	/// <summary>
	/// Members and values match ScrollBarAction one for one (First 0 through LargeDecrement 5), so
	/// a cast between the two keeps the meaning given by the names.
	/// </summary>
	public enum TrackBarAction
	{
		First = 0,
		Last = 1,
		SmallIncrement = 2,
		SmallDecrement = 3,
		LargeIncrement = 4,
		LargeDecrement = 5
	}

	/// <summary>
	/// One member per source, from the four buttons through thumb, track, keyboard and wheel;
	/// Manual is the last value, 8.
	/// </summary>
	public enum TrackBarActionSource
	{
		DecrementButton = 0,
		IncrementButton = 1,
		MinimumButton = 2,
		MaximumButton = 3,
		Thumb = 4,
		Track = 5,
		Keyboard = 6,
		MouseWheel = 7,
		Manual = 8
	}

	/// <summary>
	/// Only four distinct values exist: each of the three groups of extra names maps onto Near, Far
	/// and Split in that order, e.g. LowerRightOrLeft, Outside and Near are all 1.
	/// </summary>
	public enum TrackBarButtonLocation
	{
		Default = 0,
		Near = 1,
		Far = 2,
		Split = 3,
		LowerRightOrLeft = Near,
		UpperRightOrLeft = Far,
		BothSides = Split,
		Outside = Near,
		InFrontOfThumb = Far,
		Inside = Split
	}

	public enum TrackBarButtonType
	{
		Decrement = 0,
		Increment = 1,
		Minimum = 2,
		Maximum = 3
	}

	/// <summary>
	/// Names are in alphabetical order from Appearance at 0 to ViewStyle at 47; AuxTrackAppearance
	/// through AutoSizeTickMarkThickness are appended at 48 to 55, with no gaps.
	/// </summary>
	public enum TrackBarPropertyIds
	{
		Appearance = 0,
		AutoSize = 1,
		ButtonLocation = 2,
		ButtonSettings = 3,
		ButtonSize = 4,
		ButtonSpacing = 5,
		ButtonStyle = 6,
		DecrementButtonAppearance = 7,
		DecrementButtonHotTrackAppearance = 8,
		DecrementButtonPressedAppearance = 9,
		IncrementButtonAppearance = 10,
		IncrementButtonHotTrackAppearance = 11,
		IncrementButtonPressedAppearance = 12,
		LargeChange = 13,
		MaxButtonAppearance = 14,
		MaxButtonHotTrackAppearance = 15,
		MaxButtonPressedAppearance = 16,
		MaxValue = 17,
		MidpointSettings = 18,
		MidpointValue = 19,
		MinButtonAppearance = 20,
		MinButtonHotTrackAppearance = 21,
		MinButtonPressedAppearance = 22,
		MinValue = 23,
		Orientation = 24,
		Padding = 25,
		ShowIncrementButtons = 26,
		ShowMinMaxButtons = 27,
		SmallChange = 28,
		ThumbAppearance = 29,
		ThumbHotTrackAppearance = 30,
		ThumbOffset = 31,
		ThumbPressedAppearance = 32,
		TickmarkAppearance = 33,
		TickmarkExtent = 34,
		TickmarkFrequency = 35,
		TickmarkLocation = 36,
		TickmarkSettingsMajor = 37,
		TickmarkSettingsMinor = 38,
		TickmarkThickness = 39,
		TickmarkVisible = 40,
		TrackAppearance = 41,
		TrackClickAction = 42,
		TrackOffset = 43,
		TrackThickness = 44,
		Value = 45,
		ValueObject = 46,
		ViewStyle = 47,
		AuxTrackAppearance = 48,
		AuxTrackThickness = 49,
		DrawStyle = 50,
		InternalBorderStyle = 51,
		BorderStyle = 52,
		ShowOutOfRangeTickmarks = 53,
		MidpointSettingsResolved = 54,
		AutoSizeTickMarkThickness = 55
	}

	/// <summary>
	/// Each member is its own bit, so states combine: a vertical bar whose thumb is being dragged
	/// is ThumbDrag | Vertical = 3. No member is 0, so the value with no flag set has no name, and
	/// nothing in the type stops Vertical and Horizontal both being set.
	/// </summary>
	[Flags]
	public enum TrackBarState
	{
		ThumbDrag = 1,
		Vertical = 2,
		Horizontal = 4,
		NullValue = 8
	}

	public delegate void TrackBarValueChangingEventHandler(object sender, TrackBarValueChangingEventArgs e);

	/// <summary>
	/// WindowsVista shares 3 with Vista, so the type has eight distinct values, 0 to 7.
	/// </summary>
	public enum TrackBarViewStyle
	{
		Default = 0,
		Standard = 1,
		Office2007 = 2,
		Vista = 3,
		WindowsVista = Vista,
		VisualStudio2005 = 4,
		Unthemed = 5,
		Oppose = 6,
		SingleFloating = 7
	}

	public enum ControlContainerPropertyIds
	{
		ApplyOwnerAppearanceToEditingControl = 0,
		ApplyOwnerAppearanceToRenderingControl = 1,
		EditingControl = 2,
		EditingControlPropertyName = 3,
		EnterEditModeMouseBehavior = 4,
		RenderingControl = 5,
		RenderingControlPropertyName = 6
	}

	/// <summary>
	/// Sequential from 0 to 28 and ordered alphabetically by name.
	/// </summary>
	public enum EditorButtonPropertyId
	{
		AccessibleDescription = 0,
		AccessibleName = 1,
		Appearance = 2,
		Appearances = 3,
		ButtonsLeft = 4,
		ButtonsRight = 5,
		ButtonStyle = 6,
		CanSpinFirst = 7,
		CanSpinLast = 8,
		CanSpinNextItem = 9,
		CanSpinNextPage = 10,
		CanSpinPreviousItem = 11,
		CanSpinPreviousPage = 12,
		CheckState = 13,
		Control = 14,
		DisplayStyle = 15,
		DropDownResizeHandleAppearance = 16,
		DropDownResizeHandleStyle = 17,
		EditorButton = 18,
		Enabled = 19,
		InitialDelay = 20,
		Interval = 21,
		Orientation = 22,
		PressedAppearance = 23,
		RightAlignDropDown = 24,
		SpinButtonType = 25,
		Text = 26,
		Visible = 27,
		Width = 28
	}

	/// <summary>
	/// None shares 0 with Default, PageScroll 2 with UseLargeChange and SmallIncrementDecrement 3
	/// with UseSmallChange, so a setting of None cannot be told apart from Default at run time.
	/// </summary>
	public enum TrackClickAction
	{
		Default = 0,
		SetValue = 1,
		UseLargeChange = 2,
		UseSmallChange = 3,
		None = Default,
		PageScroll = UseLargeChange,
		SmallIncrementDecrement = UseSmallChange
	}
}
