namespace Infragistics.Win
{
	using System;

	/// <summary>
	/// Enum used by ImageBackground and Background types.
	/// </summary>
	public enum ImageBackgroundOrigin
	{
        /// <summary>
        /// The background image is placed relative to the area where the contol is drawn.
        /// </summary>
		Relative		= 0,
        /// <summary>
        /// The background image is tiled across the entire form.
        /// </summary>
		Form			= 1,
        /// <summary>
        /// The background image is tiled across the entire container.
        /// </summary>
		Container		= 2,
        /// <summary>
        /// The background image is tiled across the clients area of the control. A client area is the displayable area sans chrome.
        /// </summary>
		Client			= 3,
		/// <summary>The element the image is drawn in.</summary>
		Element			= 4,
		/// <summary>The element and its sibling elements.</summary>
		SiblingElements	= 5,
		/// <summary>The scroll regions beside the element.</summary>
		SiblingRegions	= 6,
		/// <summary>The row the element is in.</summary>
		Row				= 7,
		/// <summary>The grid row the element is in.</summary>
		GridRow			= 8,
		/// <summary>The printable area of the page.</summary>
		PrintableArea	= 9,
		/// <summary>The page within its margins.</summary>
		PageMargins		= 10,
		/// <summary>The whole page.</summary>
		Page			= 11,
		/// <summary>The area of the formatted lines.</summary>
		FormattedLinesArea = 12,
		/// <summary>Keeps its position while the contents scroll.</summary>
		MaintainPositionOnScroll = 13
    }

	/// <summary>
	/// ImagebackgroundStyle enumeration.
	/// </summary>
	public enum ImageBackgroundStyle		
	{
		/// <summary>
		/// Will use the default unless the containing control sets it otherwise
		/// </summary>
		Default			= 0,
        /// <summary>
        /// A single copy of the background image is placed in the middle of the control.
        /// </summary>
		Centered		= 1,
        /// <summary>
        /// The background image is resized to the dimensions of the control.
        /// </summary>
		Stretched		= 2,
        /// <summary>
        /// The background image is tiled across the control.
        /// </summary>
		Tiled			= 3
	}

	/// <summary>
	/// Describes alignment of an alert or a validation icon in a container
	/// </summary>
	public enum IndicatorAlignment
	{
		/// <summary>
		/// Near
		/// </summary>
		Near   = 0,
		/// <summary>
		/// Far
		/// </summary>
		Far    = 1,
		/// <summary>
		/// Center
		/// </summary>
		Center = 2
	}

	/// <summary>
	/// Delegate used for initializing a data item.
	/// </summary>
	/// <param name="sender"><see cref="System.Object"/> that generates the event.</param>
	/// <param name="e"><see cref="InitializeDataItemEventArgs"/> containing the event data</param>
	public delegate void InitializeDataItemHandler(object sender, InitializeDataItemEventArgs e);

	/// <summary>
	/// The ItemCheckArea determines how check state is changed when an item
	/// is clicked on. Only the item check area can select an item.
	/// </summary>
	public enum ItemCheckArea
	{
		/// <summary>
		/// Only the checkbox will toggle the check state of the item, clicking on the item will not toggle the check state.
		/// </summary>
		CheckBox		= 0, 
		/// <summary>
		/// Any part of the item will toggle it's check state.
		/// </summary>
		Item			= 1,
		/// <summary>
		/// The default (same as CheckBox).
		/// </summary>
		Default			= CheckBox
	}

	/// <summary>
	/// Enum used when doing a ValueListItem search 
	/// </summary>
	public enum ListItemMatchMode
	{		
		/// <summary>
		/// Search is for a DisplayText match
		/// </summary>
		DisplayText		= 0,
		/// <summary>
		/// Search is for a DataValue match
		/// </summary>
		DataValue		= 1
	}

	/// <summary>
	/// AND/OR virtual boolean operator.
	/// </summary>
	public enum LogicalOperator : byte
	{
		/// <summary>
		/// OR operator.
		/// </summary>
		Or		= 0,
		/// <summary>
		/// AND operator.
		/// </summary>
		And		= 1
	}

	/// <summary>
	/// Enum used to indicate which margins property you wish to refer to.
	/// </summary>
	public enum MarginsPropertyIds
	{
		/// <summary>
		/// Left
		/// </summary>
		Left		= 0,
		/// <summary>
		/// Top
		/// </summary>
		Top			= 1,
		/// <summary>
		/// Right
		/// </summary>
		Right		= 2,
		/// <summary>
		/// Bottom
		/// </summary>
		Bottom		= 3
	}

	/// <summary>
	/// Delegate used for measuring a value list item.
	/// </summary>
	/// <param name="sender"><see cref="System.Object"/> that generates the event.</param>
	/// <param name="e"><see cref="MeasureValueListItemEventArgs"/> containing the event data</param>
	public delegate void MeasureValueListItemEventHandler(object sender, MeasureValueListItemEventArgs e);

	/// <summary>
	/// Type of mouse message delivered.
	/// </summary>
	public enum MouseMessageType
	{
		/// <summary>
		/// Mouse double click or down message
		/// </summary>
		Down			= 0,
		/// <summary>
		/// Mouse move message
		/// </summary>
		Move			= 1,
		/// <summary>
		/// Mouse up message
		/// </summary>
		Up				= 2
	}

	/// <summary>
	/// Describes that the mouse enabled click and hold panning with mouse should be vertical, horizontal, both, or none.
	/// </summary>
	public enum MousePanning
	{
		/// <summary>
		/// Follows that current menu behavior, disabled unless it's in menu mode.
		/// </summary>
		Default		= 0,
		/// <summary>
		/// Disables mouse panning, in non-menu mode .
		/// </summary>
		None		= 1,
		/// <summary>
		/// Enables horizontal mouse panning in menu mode and
		/// click and natigating in non-menu mode.
		/// </summary>
		Horizontal	= 2,
		/// <summary>
		/// Enables vertical mouse panning in menu mode and
		/// click and natigating in non-menu mode.
		/// </summary>
		Vertical	= 3,
		/// <summary>
		/// Enables horizontal and vertical mouse panning in menu mode and
		/// click and natigating in non-menu mode.
		/// </summary>
		Both		= 4
	}

	internal enum MsTheme
	{
		NoTheme		= 0x00,		// Theme not set

		Aero		= 0x01,		// "Aero" UI" in Vista only
		LunaBlue	= 0x02,		// default "Blue" in Homestead and Standard
		LunaGreen	= 0x03,		// "Olive Green" in Homestead and Standard
		LunaSilver	= 0x04,		// "Silver" in Homestead and Standard
		Royale		= 0x05,		// "Royale" in Media center
		Zune		= 0x06,		// "Black" in Zune
		NonMicrosoftTheme	= 0x07,	// External themes


		VisualStyleRenderer = 0x08,	// 8	Not a theme - this is used to indicate that we have an app
										//		with an embedded manifest and so to use VisualStyleRenderer.

	}

    /// <summary>
    /// Describes the color schemes of the Office 2007 look.
    /// </summary>
    public enum Office2007ColorScheme
    {
        /// <summary>
        /// Uses the default color scheme.
        /// </summary>
        Default,

        /// <summary>
        /// Uses the blue color scheme.
        /// </summary>
        Blue,

        /// <summary>
        /// Uses the black color scheme.
        /// </summary>
        Black,

        /// <summary>
        /// Uses the silver color scheme.
        /// </summary>
        Silver,
    }

	/// <summary>
	/// Flags representing the presets that can be saved/loaded.
	/// </summary>
	[ Flags()]
    public enum PresetType
    {
		/// <summary>
		/// Save/Load the Appearance.
		/// </summary>
		Appearance	= 0x01, 
		/// <summary>
		/// Save/Load the Behaviors.
		/// </summary>
		Behavior	= 0x02,

		/// <summary>
		/// Save/Load the Layout.
		/// </summary>
		Layout		= 0x04,

		/// <summary>
		/// Specifies all of the preset types.
		/// </summary>
		All			= Appearance | Behavior | -1  
    }

	/// <summary>
	/// Delegate used for the PropertyChanged event.  
	/// </summary>
	/// <param name="sender"><see cref="System.Object"/> that generates the event.</param>
	/// <param name="e"><see cref="PropertyChangedEventArgs"/> containing the event data</param>
	public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);

	/// <summary>
	/// Relativce location of a navigation button.
	/// </summary>
	public enum RelativePosition
	{
        /// <summary>
        /// Relatively before the item.
        /// </summary>
		Before	= 0,
        /// <summary>
        /// Relatively after the item.
        /// </summary>
		After	= 1
	}

	/// <summary>
	/// Delegate used for the ResolveAppearance event.  
	/// </summary>
	/// <param name="appearanceData"><see cref="AppearanceData"/>Appearance values as set up to the point of the resolving of the appearance.</param>
	/// <param name="requestedProperties"><see cref="AppearancePropFlags"/>An <see cref="AppearancePropFlags"/> flags used to determine what properties are requested.</param>
	public delegate void ResolveAppearanceCallback(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProperties);

	/// <summary>
	/// Describes supported formats when saving and loading settings
	/// </summary>
	public enum SaveSettingsFormat
	{
        /// <summary>
        /// Saves settings to a binary format.
        /// </summary>
        Binary	= 0,
        /// <summary>
        /// Saves settings to an XML format.
        /// </summary>
		Xml		= 1
	}

	/// <summary>
	/// Describes image scaling options.
	/// </summary>
	public enum ScaleImage
	{
        /// <summary>
        /// Never scales the image even if the image is larger than the area reserved for it. The image is cropped if necessary.
        /// </summary>
		Never			= 0,
        /// <summary>
        /// The image is always scaled to fit within the area allocated for it.
        /// </summary>
		Always			= 1,
        /// <summary>
        /// The image is scaled to fit evenly within the area allocated for it if the image is larger than the area.
        /// </summary>
		OnlyWhenNeeded	= 2,
        /// <summary>
        /// The image is only scaled down, when it is larger than the area reserved for it (same as OnlyWhenNeeded).
        /// </summary>
		DownOnly		= OnlyWhenNeeded
	}

	/// <summary>
	/// Indicates ink writing mode
	/// </summary>
	public enum ShowInkButton
	{ 
        /// <summary>
        /// The ink button or ink textbox is shown depending on DefaultInkEditor property of ColumnUIOverride
        /// </summary>
		Default				= 0,
        /// <summary>
        /// The ink button is shown whenever ink is available.  For the embedableEditor, InkTextBox DefaultInkEditor setting causes this. 
        /// </summary>
		WhenInkAvailable	= 1,
        /// <summary>
        /// The ink button is always shown regardless of whether the ink is available.
        /// </summary>
		Always				= 2,
        /// <summary>
        /// The Ink button is never shown regardless of whether the ink is available.
        /// </summary>
		Never				= 3
	}

	/// <summary>
	/// Selects a sound which identifies a particular window event.
	/// </summary>
	/// <remarks>
	/// These events are dependent on the user's setup. 
	/// </remarks>
	public enum SoundEvents 
	{
		/// <summary>
		/// Tells the system to play the sound specified as the Asterisk sound.
		/// </summary>
        Asterisk,
		/// <summary>
		/// Tells the system to play the sound specified as the Exclamation sound.
		/// </summary>
		Exclamation,
		/// <summary>
		/// Tells the system to play the sound specified as the ExitWindows sound.
		/// </summary>
		Exit,
		/// <summary>
		/// Tells the system to play the sound specified as the Critical Stop sound.
		/// </summary>
		Hand,
		/// <summary>
		/// Tells the system to play the sound specified as the Question sound.
		/// </summary>
		Question,
		/// <summary>
		/// Tells the system to play the sound specified as the Windows Logon sound.
		/// </summary>
		Start
	}

	/// <summary>
	/// Controls playback of a <see cref="Sound"/>.
	/// </summary>
	/// <remarks>
	/// Must use a combination of Async and NoStop or Sync and NoStop. Combining Async and Sync causes
	/// an error.
	/// </remarks>
	[Flags()]
	public enum SoundFlags
	{
		/// <summary>
		/// Synchronous playback of a sound with a SoundEvent.
		/// </summary>
		Synchronous	= 0,
		/// <summary>
		/// Asynchronous playback of a sound with a SoundEvent.
		/// </summary>
		Asynchronous= 1,
		/// <summary>
		/// Silence not default if sound not found.
		/// </summary>
		NoDefault   = 0x0002,
		/// <summary>
		/// Play the sound repeatedly until PlaySound is called with the Sound parameter
		/// set to \Null.
		/// </summary>
        Loop        = 0x0008,
		/// <summary>
		/// Don't stop any currently playing sound.
		/// </summary>
		NoStop      = 0x0010,
		/// <summary>
		/// Don't wait.
		/// </summary>
		NoWait      = 0x00002000,
        /// <summary>
        /// The sound is a system event alias.
        /// </summary>
		Alias       = 0x00010000,
        /// <summary>
        /// The sound is the name of a file.
        /// </summary>
		FileName    = 0x00020000,
        /// <summary>
        /// The sound is a resource identifier.
        /// </summary>
		Resource    = 0x00040004
	}


	/// <summary>
	/// Describes special key values.
	/// </summary>
	[Flags()]
	public enum SpecialKeys
	{
        /// <summary>
        /// Used to specify that no special key is pressed.
        /// </summary>
		None		= 0x0000,
        /// <summary>
        /// Used to specify the 'Shift' key.
        /// </summary>
		Shift		= 0x0001,
        /// <summary>
        /// Used to specify the 'Control' key.
        /// </summary>
		Ctrl		= 0x0002,
        /// <summary>
        /// Used to specify the 'Shift'+'Control' keys.
        /// </summary>
		ShiftCtrl	= Shift + Ctrl,
        /// <summary>
        /// Used to specify the 'Alt' key.
        /// </summary>
		Alt			= 0x0004,
        /// <summary>
        /// Used to specify the 'Shift'+'Alt' keys.
        /// </summary>
		AltShift	= Alt + Shift,
        /// <summary>
        /// Used to specify the 'Alt'+'Control' keys
        /// </summary>
		AltCtrl		= Alt + Ctrl,
        /// <summary>
        /// Used to specify the 'Shift'+'Control'+'Alt' keys.
        /// </summary>
        All         = ShiftCtrl + Alt
    }



	/// <summary>
	/// Enum used to determine what style spin buttons to display if any.
	/// </summary>
	public enum SpinButtonDisplayStyle
	{
		/// <summary>
		/// No Spin Buttons/Navigation buttons will be shown.
		/// </summary>
		None			= 0,
		/// <summary>
		/// Spin Buttons/Navigation buttons will be shown on the left.
		/// </summary>
		OnLeft			= 1,
		/// <summary>
		/// Spin Buttons/Navigation buttons will be shown on the right.
		/// </summary>
		OnRight			= 2
	}

	/// <summary>
	/// Flags enum used to tell what navigation buttons can be used when displaying the spin buttons.
	/// </summary>
	[Flags()]
	public enum SpinButtonTypes
	{
		/// <summary>
		/// This type of Spin Buttons allows you to go to First and Last
		/// </summary>
		FirstOrLast			= 0x0001, 
		/// <summary>
		/// This type of Spin Buttons allows you to go NextItem and Previous Item.
		/// </summary>
		NextOrPreviousItem	= 0x0002, 
		/// <summary>
		/// This type of Spin Buttons allows you to go NextPage and Previous Page
		/// </summary>
		NextOrPreviousPage	= 0x0004,
		/// <summary>
		/// The button that goes to the Previous Item.
		/// </summary>
		Previous			= 0x0008,
		/// <summary>
		/// The button that goes to the Next Item.
		/// </summary>
		Next				= 0x0010,
		/// <summary>
		/// The button that goes to the Previous Page.
		/// </summary>
		PreviousPage		= 0x0020,
		/// <summary>
		/// The button that goes to the Next Page.
		/// </summary>
		NextPage			= 0x0040
	}

	/// <summary>
	/// Describes various monitor split actions.
	/// </summary>
	public enum SplitMonitorAction
	{
        /// <summary>
        /// The control on a corresponding monitor between two split monitors is shifted to a monitor that has an excluded rectangle instead of the monitor where the cursor is. This option is appropriate when it is desirable to show the control in a monitor with free space around the cursor and the cursor is far away from the monitor border plus a safe distance.
        /// </summary>
		ShiftToMonitorWithExclusionRect		= 0x0000,
        /// <summary>
        /// The control on a corresponding monitor between two split monitors is shifted to the monitor where the cursor is. This option is appropriate for continuing display of the redisplayed list right after it reappears from under the cursor.
        /// </summary>
		ShiftToMonitorWithCursor			= 0x0001,
        /// <summary>
        /// The control is aligned to a monitor where the cursor is. This option is appropriate when it desirable to completely hide the control from the corresponding split monitors. 
        /// </summary>
		UseMonitorWithCursor				= 0x0002,
        /// <summary>
        /// The control is aligned to a monitor with a larger drop rectangle portion. The drop rectangle must intersect at least one split screen for a portion of control to be visible. If the drop rectangle intersects front screens only (or back screens only), alignment to the screen with larger intersect area will be done. If the drop rectangle intersects both screens then the decision will be based on which screen has larger drop rectangle area. This option is appropriate when the control is expected to be barely visible from behind the second monitor and behind the coresponding portion of the control that falls on the second monitor, and the cursor is expected to return to the area under the control from behind the second monitor. Further interactions with other monitors are avoided in this case.
        /// </summary>
		UseMonitorWithLargerDropRectPortion	= 0x0003,
        /// <summary>
        /// No alignment will be done.
        /// </summary>
        None                                = 0x0004,
        /// <summary>
        /// The control leaves its container (a minimized ribbon's tab was clicked): it is aligned to the monitor where the cursor is, as with UseMonitorWithCursor.
        /// </summary>
        LeavingContainer                    = 0x0005,
        /// <summary>
        /// The control drops down within its container again (no tab click pending): no alignment will be done, as with None.
        /// </summary>
        EnteringContainer                   = 0x0006,
        /// <summary>
        /// No monitor is chosen for the control (the split monitor check returns false): no alignment will be done, as with None.
        /// </summary>
        ReturnFalse                         = 0x0007,
        /// <summary>
        /// The control displays a preview beside its split button: it is aligned to the monitor with the larger drop rectangle portion, as with UseMonitorWithLargerDropRectPortion.
        /// </summary>
        DisplaySplitButton                  = 0x0008,
        /// <summary>
        /// The control drops from the left edge of its button, under the cursor: it is aligned to the monitor where the cursor is, as with UseMonitorWithCursor.
        /// </summary>
        AlignLeft                           = 0x0009,
    }

	/// <summary>
	/// Defines which display direction to use.
	/// </summary>
	public enum TextFlowDirection
	{	
        /// <summary>
        /// Text is displayed horizontally.
        /// </summary>
		Horizontal			= 0,
        /// <summary>
        /// Text is displayed vertically.
        /// </summary>
		Vertical			= 1
	}

	/// <summary>
	/// Enum used for Text placement in relation to an image.
	/// </summary>
	public enum TextPlacement
	{
		/// <summary>
		/// Let parent control decide.
		/// </summary>
		Default				= 0,
		/// <summary>
		/// Text shown above image.
		/// </summary>
		AboveImage			= 1,
		/// <summary>
		/// Text shown below image.
		/// </summary>
		BelowImage			= 2,
		/// <summary>
		/// Text shown left of image.
		/// </summary>
		LeftOfImage			= 3,
		/// <summary>
		/// Text shown right of image.
		/// </summary>
		RightOfImage		= 4
	}

	/// <summary>
	/// Indicates which drawing method, either GDI+ or GDI, used to display a text rendering.
	/// </summary>
	public enum TextRenderingMode
	{
		/// <summary>
		/// Uses the component's default setting - <see cref="Infragistics.Win.GraphicsUtility.IsGdiPlus"/>.
		/// </summary>
		Default,
		/// <summary>
		/// Uses GDI rendering for the text.
		/// </summary>
		GDI,
		/// <summary>
		/// Uses GDI+ rendering for the text.
		/// </summary>
		GDIPlus
	}

	/// <summary>
	/// Enum used for whether the text should be trimmed, and if so how, when there is 
	/// not enough space to fit all the text.
	/// </summary>
	public enum TextTrimming
	{
        /// <summary>
        /// Uses the display afforded by the containing control.
        /// </summary>
		Default						= 0,
        /// <summary>
        /// There is no text trimming.
        /// </summary>
		None						= 1,
        /// <summary>
        /// Text is trimmed to the nearest character.
        /// </summary>
		Character					= 2,
        /// <summary>
        /// Text is trimmed to the nearest character, and an ellipsis is inserted at the end of a trimmed line.
        /// </summary>
		EllipsisCharacter			= 3,
        /// <summary>
        /// The center is removed from trimmed lines and replaced by an ellipsis. The algorithm keeps as 
        /// much of the last slash-delimited segment of the line as possible.
        /// </summary>
		EllipsisPath				= 4,
        /// <summary>
        /// Text is trimmed to the nearest word, and an ellipsis is inserted at the end of a trimmed line.
        /// </summary>
		EllipsisWord				= 5,
        /// <summary>
        /// Text is trimmed to the nearest word.
        /// </summary>
		Word						= 6,
		/// <summary>
		/// Uses the display afforded by the containing control. The number of lines
		/// shown are limited to the MaxTextRows(if supported, the default value is 1) property value.
		/// </summary>
		NoneWithLineLimit			= 7,
		/// <summary>
		/// Text is trimmed to the nearest character using the display afforded by the 
		/// containing control. The number of lines shown are limited to the MaxTextRows(if supported,
		/// the default value is 1) property value.
		/// </summary>
		CharacterWithLineLimit			= 8,
		/// <summary>
		/// Text is trimmed to the nearest character and an ellipsis is inserted at the end of the 
		/// displayed text. The number of lines shown are limited to the MaxTextRows(if supported, the default value is 1) 
		/// property value. For example, if 2 were set as the MaxTextRows value, the text shown
		/// in the displayed area would be trimmed to fit into two lines, as would an ellipsis. 
		/// </summary>
		EllipsisCharacterWithLineLimit	= 9,
		/// <summary>
		/// The center is removed from the trimmed lines that make up the displayed text and 
		/// replaced by an ellipsis, using the display afforded by the containing control. 
		/// The number of lines shown are limited to the MaxTextRows(if supported, the default value is 1) property value. The algorithm keeps as 
		/// much of the last slash-delimited segment of the lines as possible. For example, 
		/// if 2 were set as the MaxTextRows value, the text shown in the displayed area would 
		/// be trimmed to fit into two lines, as would an ellipsis.
		/// </summary>
		EllipsisPathWithLineLimit		= 10,
		/// <summary>
		/// Text is trimmed to the nearest word and an ellipsis is inserted at the end of the 
		/// displayed text, using the display afforded by the containing control. The number of lines shown are 
		/// limited to the MaxTextRows(if supported, the default value is 1) property value. For example, if 2 were 
		/// set as the MaxTextRows value, the text shown in the displayed area would be trimmed 
		/// to fit into two lines, as would an ellipsis.
		/// </summary>
		EllipsisWordWithLineLimit		= 11,
		/// <summary>
		/// Text is trimmed to the nearest word, using the display afforded by the containing 
		/// control. The number of lines shown are limited to the MaxTextRows(if supported, the default value is 
		/// 1)property value. For example, if 2 were set as the MaxTextRows value, 
		/// the text shown in the displayed area would be trimmed to fit into two lines, as 
		/// would an ellipsis.
		/// </summary>
		WordWithLineLimit				= 12
	}

	/// <summary>
	/// The number of days a week of a time span stands for (the value is the number of days).
	/// </summary>
	public enum TimeSpanDaysPerWeek
	{
		/// <summary>Not set; treated as Seven.</summary>
		_Undefined		= 0,
		/// <summary>A week is seven days.</summary>
		Seven			= 7
	}

	/// <summary>
	/// An enumerator to search for the reason the value entered in the TimeSpan editor was Invalid.
	/// </summary>
	public enum TimeSpanEditorInvalidValueReason
	{
		/// <summary>
		/// The value is valid.
		/// </summary>
		None			= 0,
		/// <summary>
		/// The text could not be parsed.
		/// </summary>
		CouldNotParse	= 1,
		/// <summary>
		/// The value is less than the minimum value.
		/// </summary>
		LessThanMin		= 2,
		/// <summary>
		/// The value is greater than the maximum value.
		/// </summary>
		GreaterThanMax	= 3,
		/// <summary>
		/// The value is null.
		/// </summary>
		ValueIsNull		= 4
	}

	/// <summary>
	/// Describes the format in which a TimeSpan is displayed.
	/// </summary>
	public enum TimeSpanFormat
	{
		/// <summary>
		/// Standard format.
		/// </summary>
		Standard	= 0,
		/// <summary>
		/// Displayed in minutes.
		/// </summary>
		Minutes		= 1,
		/// <summary>
		/// Displayed in hours.
		/// </summary>
		Hours		= 2,
		/// <summary>
		/// Displayed in days.
		/// </summary>
		Days		= 3,
		/// <summary>
		/// Displayed in weeks.
		/// </summary>
		Weeks		= 4
	}

	/// <summary>
	/// Property ids of the TimeSpanFormatInfo object.
	/// </summary>
	public enum TimeSpanFormatInfoPropertyIds
	{
		/// <summary>
		/// None
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.Browsable(false)]
		None						= 0,
		/// <summary>
		/// TimeSpanFormatInfo
		/// </summary>
		TimeSpanFormatInfo			= 1,
		/// <summary>
		/// DaysPerWeek
		/// </summary>
		DaysPerWeek					= 2,
		/// <summary>
		/// WeekDisplayStringSingular
		/// </summary>
		WeekDisplayStringSingular	= 3,
		/// <summary>
		/// WeekDisplayStringPlural
		/// </summary>
		WeekDisplayStringPlural		= 4,
		/// <summary>
		/// DayDisplayStringSingular
		/// </summary>
		DayDisplayStringSingular	= 5,
		/// <summary>
		/// DayDisplayStringPlural
		/// </summary>
		DayDisplayStringPlural		= 6,
		/// <summary>
		/// HourDisplayStringSingular
		/// </summary>
		HourDisplayStringSingular	= 7,
		/// <summary>
		/// HourDisplayStringPlural
		/// </summary>
		HourDisplayStringPlural		= 8,
		/// <summary>
		/// MinuteDisplayStringSingular
		/// </summary>
		MinuteDisplayStringSingular	= 9,
		/// <summary>
		/// MinuteDisplayStringPlural
		/// </summary>
		MinuteDisplayStringPlural	= 10
	}

	/// <summary>
	/// Describes the border style of a tool tip.
	/// </summary>
	public enum ToolTipBorderStyle
	{
		/// <summary>
		/// Default
		/// </summary>
		Default		= 0,
		/// <summary>
		/// Solid border.
		/// </summary>
		Solid		= 1,
		/// <summary>
		/// Raised border.
		/// </summary>
		Raised		= 2,
		/// <summary>
		/// No border.
		/// </summary>
		None		= 3,
		/// <summary>
		/// A single soft raised border; a single solid line around a balloon tip.
		/// </summary>
		Single		= 4
	}

	/// <summary>
	/// Describes the display style of a tool tip.
	/// </summary>
	public enum ToolTipDisplayStyle
	{
		/// <summary>
		/// Standard
		/// </summary>
		Standard		= 0,
		/// <summary>
		/// Default
		/// </summary>
		Default			= 1,
		/// <summary>
		/// Balloon tip.
		/// </summary>
		BalloonTip		= 2,
		/// <summary>
		/// Office 2007 style.
		/// </summary>
		Office2007		= 3,
		/// <summary>
		/// Windows Vista style.
		/// </summary>
		WindowsVista	= 4,
		/// <summary>
		/// No tool tips are displayed.
		/// </summary>
		None			= 5,
		/// <summary>
		/// The classic tool tip (same as Standard).
		/// </summary>
		Classic			= Standard
	}

	/// <summary>
	/// Describes the image displayed in a tool tip.
	/// </summary>
	public enum ToolTipImage
	{
		/// <summary>
		/// Default
		/// </summary>
		Default		= 0,
		/// <summary>
		/// A custom image.
		/// </summary>
		Custom		= 1,
		/// <summary>
		/// No image.
		/// </summary>
		None		= 2,
		/// <summary>
		/// Information image.
		/// </summary>
		Info		= 3,
		/// <summary>
		/// Warning image.
		/// </summary>
		Warning		= 4,
		/// <summary>
		/// Error image.
		/// </summary>
		Error		= 5
	}

	/// <summary>
	/// Property ids of the tool tip.
	/// </summary>
	public enum ToolTipPropertyIds
	{
		/// <summary>
		/// Appearance
		/// </summary>
		Appearance				= 0,
		/// <summary>
		/// ToolTipTitleAppearance
		/// </summary>
		ToolTipTitleAppearance	= 1,
		/// <summary>
		/// ToolTipText
		/// </summary>
		ToolTipText				= 2,
		/// <summary>
		/// InitialDelay
		/// </summary>
		InitialDelay			= 3,
		/// <summary>
		/// ToolTipTitle
		/// </summary>
		ToolTipTitle			= 4,
		/// <summary>
		/// ToolTipImage
		/// </summary>
		ToolTipImage			= 5,
		/// <summary>
		/// AutoPopDelay
		/// </summary>
		AutoPopDelay			= 6,
		/// <summary>
		/// DisplayStyle
		/// </summary>
		DisplayStyle			= 7,
		/// <summary>
		/// Enabled
		/// </summary>
		Enabled					= 8,
		/// <summary>
		/// ToolTipInfo
		/// </summary>
		ToolTipInfo				= 9,
		/// <summary>
		/// ToolTipTextFormatted
		/// </summary>
		ToolTipTextFormatted	= 10,
		/// <summary>
		/// ToolTipTextStyle
		/// </summary>
		ToolTipTextStyle		= 11
	}

	/// <summary>
	/// Describes how the text of a tool tip is interpreted.
	/// </summary>
	public enum ToolTipTextStyle
	{
		/// <summary>
		/// Default
		/// </summary>
		Default		= 0,
		/// <summary>
		/// The text is displayed as is.
		/// </summary>
		Raw			= 1,
		/// <summary>
		/// The text is formatted.
		/// </summary>
		Formatted	= 2
	}

	/// <summary>
	/// Delegate used when a UIElement has been adjusted.
	/// </summary>
	/// <param name="sender"><see cref="System.Object"/> that generates the event.</param>
	/// <param name="e"><see cref="UIElementAdjustedEventArgs"/> containing the event data</param>
	public delegate void UIElementAdjustedEventHandler(object sender, UIElementAdjustedEventArgs e);

	/// <summary>
	/// Describes the range in which a UIElement can be adjusted.
	/// </summary>
	public struct UIElementAdjustmentRangeParams
	{
		/// <summary>
		/// Maximum delta to the left.
		/// </summary>
		public int maxDeltaLeft;
		/// <summary>
		/// Maximum delta up.
		/// </summary>
		public int maxDeltaUp;
		/// <summary>
		/// Maximum delta down.
		/// </summary>
		public int maxDeltaDown;
		/// <summary>
		/// Maximum delta to the right.
		/// </summary>
		public int maxDeltaRight;
		/// <summary>
		/// The bar used for up and down adjustment.
		/// </summary>
		public System.Drawing.Rectangle upDownAdjustmentBar;
		/// <summary>
		/// The bar used for left and right adjustment.
		/// </summary>
		public System.Drawing.Rectangle leftRightAdjustmentBar;
	}

	/// <summary>
	/// Style of the borders drawn around a UI element.
	/// </summary>
	public enum UIElementBorderStyle
	{
		/// <summary>
		/// The border style is resolved by the owner.
		/// </summary>
		Default		= 0,
		/// <summary>
		/// No borders.
		/// </summary>
		None		= 1,
		/// <summary>
		/// A solid border line.
		/// </summary>
		Solid		= 2,
		/// <summary>
		/// A 3D border that appears sunken.
		/// </summary>
		Inset		= 3,
		/// <summary>
		/// Same as Inset except lighter.
		/// </summary>
		InsetSoft		= 4,
		/// <summary>
		/// A 3D border that appears raised.
		/// </summary>
		Raised		= 5,
		/// <summary>
		/// Same as Raised except lighter.
		/// </summary>
		RaisedSoft		= 6,
		/// <summary>
		/// Same as Raised except more pronounced.
		/// </summary>
		RaisedHard		= 7,
		/// <summary>
		/// A raised border drawn inside the element.
		/// </summary>
		RaisedInside		= 8,
		/// <summary>
		/// A dotted border line.
		/// </summary>
		Dotted		= 9,
		/// <summary>
		/// A dashed border line.
		/// </summary>
		Dashed		= 10,
		/// <summary>
		/// An etched 3D border line.
		/// </summary>
		Etched		= 11,
		/// <summary>
		/// A border drawn with the border color and the border color 3D.
		/// </summary>
		TwoColor		= 12,
		/// <summary>
		/// A solid border with corners rounded by one pixel.
		/// </summary>
		Rounded1		= 13,
		/// <summary>
		/// An etched border with corners rounded by one pixel.
		/// </summary>
		Rounded1Etched		= 14,
		/// <summary>
		/// A solid border with corners rounded by three pixels.
		/// </summary>
		Rounded3		= 15,
		/// <summary>
		/// A solid border with corners rounded by four pixels.
		/// </summary>
		Rounded4		= 16,
		/// <summary>
		/// A two pixel thick border with corners rounded by four pixels.
		/// </summary>
		Rounded4Thick		= 17,
		/// <summary>
		/// A thin border with slightly rounded corners.
		/// </summary>
		RoundedThin		= 18,
		/// <summary>
		/// A flat border with small rounded corners.
		/// </summary>
		RoundedFlat		= 19,
		/// <summary>
		/// An etched border with small rounded corners.
		/// </summary>
		RoundedEtched		= 20,
		/// <summary>
		/// A soft border with corners rounded by three pixels.
		/// </summary>
		RoundedSoft		= 21,
		/// <summary>
		/// A soft border with corners rounded by four pixels.
		/// </summary>
		RoundedExtremeSoft		= 22,
		/// <summary>
		/// A flat soft border with corners rounded by two pixels.
		/// </summary>
		RoundedSoftFlat		= 23,
		/// <summary>
		/// A rounded border with an ambient inner highlight.
		/// </summary>
		RoundAmbience		= 24,
		/// <summary>
		/// A soft rounded border.
		/// </summary>
		RoundSoft		= 25,
		/// <summary>
		/// A rounded border with a glass highlight.
		/// </summary>
		RoundGlass		= 26,
		/// <summary>
		/// A firm rounded border.
		/// </summary>
		RoundFirm		= 27,
		/// <summary>
		/// A plain rectangular border.
		/// </summary>
		Rectangular		= 28,
		/// <summary>
		/// A recessed border.
		/// </summary>
		Recessed		= 29,
		/// <summary>
		/// A border drawn in the style of Windows Vista text boxes.
		/// </summary>
		WindowsVista		= 30,
		/// <summary>
		/// A border drawn in the style of the Office 2007 ribbon.
		/// </summary>
		Office2007Ribbon		= 31,
		/// <summary>
		/// The border of a caption area.
		/// </summary>
		CaptionArea		= 32
	}

	/// <summary>
	/// Flags describing the state of a button element.
	/// </summary>
	[Flags()]
	public enum UIElementButtonState
	{
		/// <summary>
		/// No state flags are set.
		/// </summary>
		None				= 0x0000,
		/// <summary>
		/// The button is in its normal state (same as None).
		/// </summary>
		Normal				= None,
		/// <summary>
		/// The mouse is down.
		/// </summary>
		MouseDown			= 0x0001,
		/// <summary>
		/// The mouse is over.
		/// </summary>
		MouseOver			= 0x0002,
		/// <summary>
		/// The mouse is down and over.
		/// </summary>
		MouseDownAndOver	= MouseDown | MouseOver,
		/// <summary>
		/// The button is inactive.
		/// </summary>
		Inactive			= 0x0004,
		/// <summary>
		/// A state button is down.
		/// </summary>
		StateButtonDown		= 0x0008,
		/// <summary>
		/// The state is indeterminate.
		/// </summary>
		Indeterminate		= 0x0010,
		/// <summary>
		/// The button is hot tracked (same as MouseOver).
		/// </summary>
		Hot					= MouseOver,
		/// <summary>
		/// The button is hot tracking (same as MouseOver).
		/// </summary>
		HotTracking			= MouseOver,
		/// <summary>
		/// The button is checked (same as StateButtonDown).
		/// </summary>
		Checked				= StateButtonDown,
		/// <summary>
		/// The button is disabled (same as Inactive).
		/// </summary>
		Disabled			= Inactive,
		/// <summary>
		/// The mouse is over the button, which is drawn hot tracked (the MouseOver bit the mouse tracking sets).
		/// </summary>
		HotTracked			= MouseOver,
		/// <summary>
		/// The button is drawn selected, as when the mouse is over it (the MouseOver bit the mouse tracking sets).
		/// </summary>
		Selected			= MouseOver,
		/// <summary>
		/// The button is drawn emphasized, as when it is pressed (the MouseDown bit the mouse tracking sets).
		/// </summary>
		Emphasized			= MouseDown,
		/// <summary>
		/// The button is pressed (the MouseDown bit the mouse tracking sets).
		/// </summary>
		Pressed				= MouseDown,
		/// <summary>
		/// The mouse button is down on the button (the MouseDown bit the mouse tracking sets).
		/// </summary>
		MouseDownButton		= MouseDown,
		/// <summary>
		/// The mouse is over the button (the MouseOver bit the mouse tracking sets).
		/// </summary>
		MouseOverButton		= MouseOver,
		/// <summary>
		/// The button is drawn highlighted, as when the mouse is over it (the MouseOver bit).
		/// </summary>
		Highlighted			= MouseOver,
		/// <summary>
		/// The button is drawn selected and active, as when the mouse is down over it.
		/// </summary>
		SelectedActive		= MouseDownAndOver,
		/// <summary>
		/// A state button that is up: no state flags are set (same as Normal).
		/// </summary>
		StateButtonUp		= None,
		/// <summary>
		/// The button is in its normal state and checked.
		/// </summary>
		NormalAndChecked	= Normal | Checked,
		/// <summary>
		/// The button is drawn flat, as in the flat mode of its control, whatever its style.
		/// </summary>
		ForceFlat			= 0x0020,
		/// <summary>
		/// The button is drawn as the one selected beforehand, with the frame of a default button.
		/// </summary>
		Preselected			= 0x0040
	}

	/// <summary>
	/// Describes the style of a button element.
	/// </summary>
	public enum UIElementButtonStyle
	{
		/// <summary>
		/// Default
		/// </summary>
		Default						= 0,
		/// <summary>
		/// Button
		/// </summary>
		Button						= 1,
		/// <summary>
		/// ButtonSoft
		/// </summary>
		ButtonSoft					= 2,
		/// <summary>
		/// Flat
		/// </summary>
		Flat						= 3,
		/// <summary>
		/// FlatBorderless
		/// </summary>
		FlatBorderless				= 4,
		/// <summary>
		/// PopupSoft
		/// </summary>
		PopupSoft					= 5,
		/// <summary>
		/// PopupSoftBorderless
		/// </summary>
		PopupSoftBorderless			= 6,
		/// <summary>
		/// Popup
		/// </summary>
		Popup						= 7,
		/// <summary>
		/// PopupBorderless
		/// </summary>
		PopupBorderless				= 8,
		/// <summary>
		/// Borderless
		/// </summary>
		Borderless					= 9,
		/// <summary>
		/// Button3D
		/// </summary>
		Button3D					= 10,
		/// <summary>
		/// ButtonSoftExtended
		/// </summary>
		ButtonSoftExtended			= 11,
		/// <summary>
		/// OfficeXPToolbarButton
		/// </summary>
		OfficeXPToolbarButton		= 12,
		/// <summary>
		/// Button3DOldStyle
		/// </summary>
		Button3DOldStyle			= 13,
		/// <summary>
		/// WindowsXPCommandButton
		/// </summary>
		WindowsXPCommandButton		= 14,
		/// <summary>
		/// Office2003ToolbarButton
		/// </summary>
		Office2003ToolbarButton		= 15,
		/// <summary>
		/// VisualStudio2005Button
		/// </summary>
		VisualStudio2005Button		= 16,
		/// <summary>
		/// Office2007RibbonButton
		/// </summary>
		Office2007RibbonButton		= 17,
		/// <summary>
		/// Office2007ScrollbarButton
		/// </summary>
		Office2007ScrollbarButton	= 18,
		/// <summary>
		/// WindowsVistaToolbarButton
		/// </summary>
		WindowsVistaToolbarButton	= 19,
		/// <summary>
		/// WindowsVistaButton
		/// </summary>
		WindowsVistaButton			= 20,
		/// <summary>
		/// ScenicRibbonButton
		/// </summary>
		ScenicRibbonButton			= 21,
		/// <summary>
		/// ScenicRibbonScrollbarButton
		/// </summary>
		ScenicRibbonScrollbarButton	= 22,
		Office2010Button = 23,
		/// <summary>
		/// An Office toolbar button compressed to the height of its content (drawn as Office2003ToolbarButton)
		/// </summary>
		OfficeCompressedToolbar = 24,
		/// <summary>
		/// The button of an Office 2003 context menu item (drawn as Office2003ToolbarButton)
		/// </summary>
		Office2003ContextMenuButton = 25,
		/// <summary>
		/// A button of the slim Office 2007 ribbon (drawn as Office2007RibbonButton)
		/// </summary>
		Office2007SlimRibbonButton = 26,
		/// <summary>
		/// The embossed variant of the scenic ribbon button (drawn as ScenicRibbonButton)
		/// </summary>
		ScenicRibbonButtonEmbossed = 27,
		/// <summary>
		/// The flat variant of the scenic ribbon button (drawn as ScenicRibbonButton)
		/// </summary>
		ScenicRibbonButtonFlat = 28,
		/// <summary>
		/// An Office 2007 button with square corners (drawn as Office2007RibbonButton)
		/// </summary>
		Office2007ButtonSquare = 29,
		/// <summary>
		/// A ribbon button on a toolbar above the ribbon (drawn as Office2007RibbonButton)
		/// </summary>
		RibbonButtonToolbarTop = 30,
		/// <summary>
		/// A ribbon button on a toolbar below the ribbon (drawn as Office2007RibbonButton)
		/// </summary>
		RibbonButtonToolbarBottom = 31,
		/// <summary>
		/// The back and forward buttons of the Windows common dialogs (drawn as WindowsVistaButton)
		/// </summary>
		WindowsCommonDialog = 32,
		/// <summary>
		/// A Windows Vista state button (drawn as WindowsVistaToolbarButton)
		/// </summary>
		WindowsVistaStateButton = 33,
		/// <summary>
		/// Same as ScenicRibbonButton
		/// </summary>
		OfficeScenic2007 = ScenicRibbonButton,
		/// <summary>
		/// A flat button whose single line border overlaps the border of the button beside it.
		/// </summary>
		ButtonFlatOverlap			= 34,
		/// <summary>
		/// A button that always draws its single line border and fills its background in the Office XP manner when hot tracked, pressed or checked.
		/// </summary>
		ImageBackgroundBorderFill	= 35,
		/// <summary>
		/// A button with rounded corners.
		/// </summary>
		RoundedButton				= 36,
		/// <summary>
		/// An item of a gallery of the Windows Vista ribbon.
		/// </summary>
		WindowsVistaRibbonGalleryItem	= 37,
		/// <summary>
		/// A button of the Windows Vista ribbon.
		/// </summary>
		WindowsVistaRibbonButton	= 38
	}

	/// <summary>
	/// Describes the type of a button element.
	/// </summary>
	public enum UIElementButtonType
	{
		/// <summary>
		/// A push button.
		/// </summary>
		PushButton	= 0,
		/// <summary>
		/// A toggle button.
		/// </summary>
		Toggle		= 1
	}

	/// <summary>
	/// Describes the display style of a UIElement.
	/// </summary>
	public enum UIElementDisplayStyle
	{
		/// <summary>
		/// Default
		/// </summary>
		Default		= 0,
		/// <summary>
		/// Standard
		/// </summary>
		Standard	= 1,
		/// <summary>
		/// Flat
		/// </summary>
		Flat		= 2
	}

	/// <summary>
	/// Delegate used for UIElement events.
	/// </summary>
	/// <param name="sender"><see cref="System.Object"/> that generates the event.</param>
	/// <param name="e"><see cref="UIElementEventArgs"/> containing the event data</param>
	public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);

	/// <summary>
	/// Describes the type of input a UIElement receives.
	/// </summary>
	public enum UIElementInputType
	{
		/// <summary>
		/// Unknown
		/// </summary>
		Unknown				= 0,
		/// <summary>
		/// Cursor
		/// </summary>
		Cursor				= 1,
		/// <summary>
		/// MouseClick
		/// </summary>
		MouseClick			= 2,
		/// <summary>
		/// MouseDoubleClick
		/// </summary>
		MouseDoubleClick	= 3,
		/// <summary>
		/// MouseDownUp
		/// </summary>
		MouseDownUp			= 4,
		/// <summary>
		/// MouseEnterLeave
		/// </summary>
		MouseEnterLeave		= 5,
		/// <summary>
		/// MouseHover
		/// </summary>
		MouseHover			= 6,
		/// <summary>
		/// MouseMove
		/// </summary>
		MouseMove			= 7,
		/// <summary>
		/// Any mouse input: the element under the mouse, whichever input the elements that leave out some of them take.
		/// </summary>
		Mouse				= 8,
		/// <summary>
		/// A mouse button pressed (same as MouseDownUp, the input of a button pressed or released).
		/// </summary>
		MouseDown			= MouseDownUp,
		/// <summary>
		/// A mouse button released (same as MouseDownUp, the input of a button pressed or released).
		/// </summary>
		MouseUp				= MouseDownUp,
		/// <summary>
		/// The right mouse button pressed (same as MouseDownUp, the input of any button pressed or released).
		/// </summary>
		RightMouseDown		= MouseDownUp,
		/// <summary>
		/// A mouse button pressed on a link of formatted text (same as MouseDownUp).
		/// </summary>
		MouseDownOnLink		= MouseDownUp,
		/// <summary>
		/// The mouse entering or leaving an element that hot tracks (same as MouseEnterLeave).
		/// </summary>
		HotTracking			= MouseEnterLeave
	}

	/// <summary>
	/// Describes the transition type of a UIElement.
	/// </summary>
	public enum UIElementTransitionType
	{
		/// <summary>
		/// Fade
		/// </summary>
		Fade	= 0,
		/// <summary>
		/// The element fades into its hot tracked look (drawn as Fade)
		/// </summary>
		HotTrack	= 1,
		/// <summary>
		/// The element fades back out of its hot tracked look (drawn as Fade)
		/// </summary>
		HotTrackBack	= 2,
		/// <summary>
		/// The element fades into its hot tracked look (same as HotTrack)
		/// </summary>
		HotTracked	= HotTrack,
		/// <summary>
		/// The element fades into its hot tracked look (same as HotTrack)
		/// </summary>
		HotTracking	= HotTrack,
		/// <summary>
		/// The element's background color fades to its new one (drawn as Fade)
		/// </summary>
		BackgroundColor	= 3,
		/// <summary>
		/// The element moves forward to its new look, as a tab being selected (drawn as Fade)
		/// </summary>
		Forward	= 4,
		/// <summary>
		/// The new look slides out over the old one behind a linear gradient (drawn as Fade)
		/// </summary>
		ShowLinearGradientSlideOut	= 5
	}

	/// <summary>
	/// Property ids of an UltraComponent.
	/// </summary>
	public enum UltraComponentPropIds
	{
		/// <summary>
		/// Visible
		/// </summary>
		Visible		= 0,
		/// <summary>
		/// Enabled
		/// </summary>
		Enabled		= 1
	}

	/// <summary>
	/// Property ids of an UltraControl.
	/// </summary>
	public enum UltraControlPropIds
	{
		/// <summary>
		/// AlphaBlendEnabled
		/// </summary>
		AlphaBlendEnabled	= 1,
		/// <summary>
		/// CreationFilter
		/// </summary>
		CreationFilter		= 2,
		/// <summary>
		/// CursorFilter
		/// </summary>
		CursorFilter		= 3,
		/// <summary>
		/// DrawFilter
		/// </summary>
		DrawFilter			= 4,
		/// <summary>
		/// FlatMode
		/// </summary>
		FlatMode			= 5,
		/// <summary>
		/// SupportThemes
		/// </summary>
		SupportThemes		= 6,
		/// <summary>
		/// AlphaBlendMode
		/// </summary>
		AlphaBlendMode		= 7,
		/// <summary>
		/// GDITextRendering
		/// </summary>
		GDITextRendering	= 8,
		/// <summary>
		/// TextRenderingMode
		/// </summary>
		TextRenderingMode	= 9,
		/// <summary>
		/// StyleSetName
		/// </summary>
		StyleSetName		= 10,
		/// <summary>
		/// UseOsThemes
		/// </summary>
		UseOsThemes			= 11,
		/// <summary>
		/// UseFlatMode
		/// </summary>
		UseFlatMode			= 12,
		/// <summary>
		/// UseAppStyling
		/// </summary>
		UseAppStyling		= 13,
		/// <summary>
		/// StyleLibraryName
		/// </summary>
		StyleLibraryName	= 14,
		Font = 15,
		/// <summary>
		/// BidiOptions: the right-to-left (bidirectional) layout of the control
		/// </summary>
		BidiOptions = 16
	}

	/// <summary>
	/// Vertical alignment.
	/// </summary>
	public enum VAlign
	{
		/// <summary>
		/// Default
		/// </summary>
		Default		= 0,
		/// <summary>
		/// Top
		/// </summary>
		Top			= 1,
		/// <summary>
		/// Middle
		/// </summary>
		Middle		= 2,
		/// <summary>
		/// Bottom
		/// </summary>
		Bottom		= 3
	}

	/// <summary>
	/// Describes the type a value is validated as.
	/// </summary>
	public enum ValidateAsType
	{
		/// <summary>
		/// Unknown
		/// </summary>
		Unknown					= 0,
		/// <summary>
		/// Boolean
		/// </summary>
		Boolean					= 1,
		/// <summary>
		/// Byte
		/// </summary>
		Byte					= 2,
		/// <summary>
		/// DateTime
		/// </summary>
		DateTime				= 3,
		/// <summary>
		/// Decimal
		/// </summary>
		Decimal					= 4,
		/// <summary>
		/// Double
		/// </summary>
		Double					= 5,
		/// <summary>
		/// Float
		/// </summary>
		Float					= 6,
		/// <summary>
		/// Integer16
		/// </summary>
		Integer16				= 7,
		/// <summary>
		/// Integer32
		/// </summary>
		Integer32				= 8,
		/// <summary>
		/// Integer64
		/// </summary>
		Integer64				= 9,
		/// <summary>
		/// NegativeInteger64
		/// </summary>
		NegativeInteger64		= 10,
		/// <summary>
		/// NonNegativeInteger64
		/// </summary>
		NonNegativeInteger64	= 11,
		/// <summary>
		/// NonPositiveInteger64
		/// </summary>
		NonPositiveInteger64	= 12,
		/// <summary>
		/// PositiveInteger64
		/// </summary>
		PositiveInteger64		= 13,
		/// <summary>
		/// Text
		/// </summary>
		Text					= 14,
		/// <summary>
		/// TimeSpan
		/// </summary>
		TimeSpan				= 15,
		/// <summary>
		/// UnsignedByte
		/// </summary>
		UnsignedByte			= 16,
		/// <summary>
		/// UnsignedInteger16
		/// </summary>
		UnsignedInteger16		= 17,
		/// <summary>
		/// UnsignedInteger32
		/// </summary>
		UnsignedInteger32		= 18,
		/// <summary>
		/// UnsignedInteger64
		/// </summary>
		UnsignedInteger64		= 19,
		/// <summary>
		/// Uri
		/// </summary>
		Uri						= 20
	}

	/// <summary>
	/// Property ids of a value constraint.
	/// </summary>
	public enum ValueConstraintPropertyID
	{
		/// <summary>
		/// Enumeration
		/// </summary>
		Enumeration		= 0,
		/// <summary>
		/// FixedValue
		/// </summary>
		FixedValue		= 1,
		/// <summary>
		/// MaxExclusive
		/// </summary>
		MaxExclusive	= 2,
		/// <summary>
		/// MaxInclusive
		/// </summary>
		MaxInclusive	= 3,
		/// <summary>
		/// MaxLength
		/// </summary>
		MaxLength		= 4,
		/// <summary>
		/// MinExclusive
		/// </summary>
		MinExclusive	= 5,
		/// <summary>
		/// MinInclusive
		/// </summary>
		MinInclusive	= 6,
		/// <summary>
		/// MinLength
		/// </summary>
		MinLength		= 7,
		/// <summary>
		/// Nullable
		/// </summary>
		Nullable		= 8,
		/// <summary>
		/// RegexPattern
		/// </summary>
		RegexPattern	= 9,
		/// <summary>
		/// ValidateAsType
		/// </summary>
		ValidateAsType	= 10
	}

	/// <summary>
	/// Describes the type of change made to a value list.
	/// </summary>
	public enum ValueListChangeType
	{
		/// <summary>
		/// None
		/// </summary>
		None			= 0,
		/// <summary>
		/// An item was added.
		/// </summary>
		ItemAdded		= 1,
		/// <summary>
		/// An item was removed.
		/// </summary>
		ItemRemoved		= 2,
		/// <summary>
		/// The list was cleared.
		/// </summary>
		ListCleared		= 3,
		/// <summary>
		/// The list was data bound.
		/// </summary>
		DataBound		= 4,
		/// <summary>
		/// Items were added.
		/// </summary>
		ItemsAdded		= 5,
		/// <summary>
		/// An item changed.
		/// </summary>
		ItemChanged		= 6
	}

	/// <summary>
	/// Delegate used for the ListChanged event of a value list.
	/// </summary>
	/// <param name="sender"><see cref="System.Object"/> that generates the event.</param>
	/// <param name="e"><see cref="ValueListChangedEventArgs"/> containing the event data</param>
	public delegate void ValueListChangedEventHandler(object sender, ValueListChangedEventArgs e);

	/// <summary>
	/// Describes what is displayed for the items of a value list.
	/// </summary>
	public enum ValueListDisplayStyle
	{
		/// <summary>
		/// Default
		/// </summary>
		Default					= 0,
		/// <summary>
		/// DataValue
		/// </summary>
		DataValue				= 1,
		/// <summary>
		/// DataValueAndPicture
		/// </summary>
		DataValueAndPicture		= 2,
		/// <summary>
		/// DisplayText
		/// </summary>
		DisplayText				= 3,
		/// <summary>
		/// DisplayTextAndPicture
		/// </summary>
		DisplayTextAndPicture	= 4,
		/// <summary>
		/// Picture
		/// </summary>
		Picture					= 5,
		/// <summary>The display text with the picture on its right.</summary>
		DisplayTextAndPictureOnRight = 6,
		/// <summary>
		/// The display text, the list being a drop down list: a value is picked from the list, not typed
		/// </summary>
		DropDownList			= 7,
		/// <summary>
		/// The data value, shown as text (the formatted data value, no picture)
		/// </summary>
		DataValueAsText			= 8,
		/// <summary>
		/// The full display text of the item (no picture)
		/// </summary>
		DisplayFullFormattedText	= 9
	}

	/// <summary>
	/// Actions that can be performed on a value list dropdown.
	/// </summary>
	public enum ValueListDropDownAction
	{
		/// <summary>
		/// SelectFirstItem
		/// </summary>
		SelectFirstItem						= 0,
		/// <summary>
		/// SelectLastItem
		/// </summary>
		SelectLastItem						= 1,
		/// <summary>
		/// SelectNextItem
		/// </summary>
		SelectNextItem						= 2,
		/// <summary>
		/// SelectPreviousItem
		/// </summary>
		SelectPreviousItem					= 3,
		/// <summary>
		/// PageUp
		/// </summary>
		PageUp								= 4,
		/// <summary>
		/// PageDown
		/// </summary>
		PageDown							= 5,
		/// <summary>
		/// CommitSelection
		/// </summary>
		CommitSelection						= 6,
		/// <summary>
		/// CloseDropDown
		/// </summary>
		CloseDropDown						= 7,
		/// <summary>
		/// SetNextCheckStateForSelectedItem
		/// </summary>
		SetNextCheckStateForSelectedItem	= 8
	}

	/// <summary>
	/// Flags describing the state of a value list dropdown.
	/// </summary>
	[Flags()]
	public enum ValueListDropDownStates : long
	{
		/// <summary>
		/// None
		/// </summary>
		None				= 0x0000,
		/// <summary>
		/// IsDroppedDown
		/// </summary>
		IsDroppedDown		= 0x0001,
		/// <summary>
		/// HasSelectedItem
		/// </summary>
		HasSelectedItem		= 0x0002,
		/// <summary>
		/// FirstItemIsSelected
		/// </summary>
		FirstItemIsSelected	= 0x0004,
		/// <summary>
		/// LastItemIsSelected
		/// </summary>
		LastItemIsSelected	= 0x0008,
		/// <summary>
		/// HasCheckBoxes
		/// </summary>
		HasCheckBoxes		= 0x0010
	}

	/// <summary>
	/// Describes how value list items are matched.
	/// </summary>
	public enum ValueListItemMatchingMode
	{
		/// <summary>
		/// The data value may be converted to a string for matching.
		/// </summary>
		AllowConvertDataValueToString	= 0,
		/// <summary>
		/// The data value is not converted to a string for matching.
		/// </summary>
		DoNotConvertDataValueToString	= 1,
		/// <summary>
		/// No conversion of the data value to a string for matching (same as DoNotConvertDataValueToString).
		/// </summary>
		None							= DoNotConvertDataValueToString,
		/// <summary>
		/// The data value is converted to a string with the format string and format provider of the value list for matching (same as AllowConvertDataValueToString).
		/// </summary>
		UseFormatString					= AllowConvertDataValueToString
	}

	/// <summary>
	/// Property ids of a value list.
	/// </summary>
	public enum ValueListPropIds
	{
		/// <summary>
		/// Appearance
		/// </summary>
		Appearance						= 0,
		/// <summary>
		/// Add
		/// </summary>
		Add								= 1,
		/// <summary>
		/// Clear
		/// </summary>
		Clear							= 2,
		/// <summary>
		/// DataValue
		/// </summary>
		DataValue						= 3,
		/// <summary>
		/// DisplayStyle
		/// </summary>
		DisplayStyle					= 4,
		/// <summary>
		/// DisplayText
		/// </summary>
		DisplayText						= 5,
		/// <summary>
		/// Remove
		/// </summary>
		Remove							= 6,
		/// <summary>
		/// SortStyle
		/// </summary>
		SortStyle						= 7,
		/// <summary>
		/// Value
		/// </summary>
		Value							= 8,
		/// <summary>
		/// ValueList
		/// </summary>
		ValueList						= 9,
		/// <summary>
		/// ValueLists
		/// </summary>
		ValueLists						= 10,
		/// <summary>
		/// ValueListItem
		/// </summary>
		ValueListItem					= 11,
		/// <summary>
		/// ValueListItems
		/// </summary>
		ValueListItems					= 12,
		/// <summary>
		/// AddRange
		/// </summary>
		AddRange						= 13,
		/// <summary>
		/// CheckState
		/// </summary>
		CheckState						= 14,
		/// <summary>
		/// CheckBoxStyle
		/// </summary>
		CheckBoxStyle					= 15,
		/// <summary>
		/// CheckBoxAlignment
		/// </summary>
		CheckBoxAlignment				= 16,
		/// <summary>
		/// FormatFilteredItems
		/// </summary>
		FormatFilteredItems				= 17,
		/// <summary>
		/// DropDownResizeHandleAppearance
		/// </summary>
		DropDownResizeHandleAppearance	= 18,
		/// <summary>
		/// PreferredDropDownSize
		/// </summary>
		PreferredDropDownSize			= 19,
		/// <summary>
		/// DropDownResizeHandleStyle
		/// </summary>
		DropDownResizeHandleStyle		= 20,
		/// <summary>
		/// ValueListItemAppearance
		/// </summary>
		ValueListItemAppearance			= 21,
		/// <summary>
		/// SortedValueListItems
		/// </summary>
		SortedValueListItems			= 22,
		/// <summary>
		/// SubItemsAppearance
		/// </summary>
		SubItemsAppearance				= 23,
		/// <summary>
		/// Insert
		/// </summary>
		Insert							= 24
	}

	/// <summary>
	/// Describes how the items of a value list are sorted.
	/// </summary>
	public enum ValueListSortStyle
	{
		/// <summary>
		/// Not sorted.
		/// </summary>
		None				= 0,
		/// <summary>
		/// Sorted ascending.
		/// </summary>
		Ascending			= 1,
		/// <summary>
		/// Sorted descending.
		/// </summary>
		Descending			= 2,
		/// <summary>
		/// Sorted ascending by value.
		/// </summary>
		AscendingByValue	= 3,
		/// <summary>
		/// Sorted descending by value.
		/// </summary>
		DescendingByValue	= 4
	}

	/// <summary>
	/// Describes the color schemes of the Windows Vista look.
	/// </summary>
	public enum WindowsVistaColorScheme
	{
		/// <summary>
		/// Uses the default color scheme.
		/// </summary>
		Default		= 0,
		/// <summary>
		/// Uses the blue-green color scheme.
		/// </summary>
		BlueGreen	= 1,
		/// <summary>
		/// Uses the blue color scheme.
		/// </summary>
		Blue		= 2
	}
}
