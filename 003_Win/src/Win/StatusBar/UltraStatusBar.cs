using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Describes precisely where you want your indicator and when to use it
	/// </summary>
	public enum Direction
	{
		/// <summary>
		/// Running text marquee runs left to right horizontally
		/// </summary>
		LeftToRight = 0,

		/// <summary>
		/// Running text marquee runs right to left horizontally
		/// </summary>
		RightToLeft = 1,

		/// <summary>
		/// Running text marquee runs top to bottom horizontally
		/// </summary>
		TopToBottom = 2,

		/// <summary>
		/// Running text marquee runs bottom to top horizontally
		/// </summary>
		BottomToTop = 3,
	}

	/// <summary>
	/// Used for controlling state of toggle keys
	/// </summary>
	public enum KeyState
	{
		/// <summary>
		/// State of the NumLock key
		/// </summary>
		NumLock = 0x90,

		/// <summary>
		/// State of the CapsLock key
		/// </summary>
		CapsLock = 20,

		/// <summary>
		/// State of the ScrollLock key
		/// </summary>
		ScrollLock = 0x91,

		/// <summary>
		/// State of the InsertMode key
		/// </summary>
		InsertMode = 45,

		/// <summary>
		/// State of the Kana key
		/// </summary>
		Kana = 0x15
	}

	/// <summary>
	/// Handler for key state changed events.
	/// </summary>
	internal delegate void KeyStateChangedEventHandler(object sender, KeyStateChangedEventArgs e);

	/// <summary>
	/// The display of the key state.<br/>
    /// The user can either dim out the indicator or change the text for a given key.
	/// </summary>
	public enum KeyStateDisplayStyle
	{
        /// <summary>
        /// Dim the text. An accellerator key (&amp;) can be inserted after the character that will be used for the toggle key. For example, if NumLck is the text and N is to indicate the state of the Num Lock key then the toggle key should be specified by inserting an accelerator key (&amp;) after the N and after that all text will dim out until Num Lock is toggled.
		/// If no accelerator is specified, all the text will be dimmed until the key is toggled. <para><i>"For example, "&N"umlck will display: Numlck until the user toggles the Num Lock key, at which time we will go back to Numlck"</i></para>
		/// </summary>
		Dim				= 0,

        /// <summary>
        /// Change the text. The user has to specify a different text for when the key is on and off.
		/// <para><i>"For example, "NumLck" or "NUM" when toggled on and "NumLck" or "NUM" when  toggled off"</i></para>
        /// </summary>
        ChangeText		= 1,
	}

	/// <summary>
	/// The effect for how the marquee scrolls
	/// </summary>
	public enum MarqueeStyle
	{
		/// <summary>
		/// The marquee will scroll off screen and when the last character
		/// is no longer displayed it will reappear at the beginning of the marquee
		/// </summary>
		Scrolling = 0,

		/// <summary>
		/// The text will slide on each time in from the right side on the marquee
		/// </summary>
		Sliding = 1,

		/// <summary>
		/// The text will display and then bounce off the side of the marquee and move
		/// until the text is no longer visible. When the first character rests on the 
		/// side the text will reverse and display until the last character rests on the 
		/// side of the marquee.
		/// </summary>
		Bouncing = 2,

		/// <summary>
		/// Type the text out as if the user was typing at a keyboard
		/// </summary>
		Typing = 3,

		/// <summary>
		/// Flashing text
		/// </summary>
		Flashing = 4,
	}

	/// <summary>
	/// Handler for Panel Events.
	/// </summary>
	public delegate void PanelEventHandler(object sender, PanelEventArgs e);

	/// <summary>
	/// Handler for Cancelable Panel Events.
	/// </summary>
	public delegate void CancelablePanelEventHandler(object sender, CancelablePanelEventArgs e);

	/// <summary>
	/// Handler for Panel click Events.
	/// </summary>
	public delegate void PanelClickEventHandler(object sender, PanelClickEventArgs e);

	/// <summary>
	/// An enumeration of UltraWinStatusBar statusbar sizing modes. These sizing modes are invoked 
	/// by the UltraWinStatusBar when the user resizes an UltraWinStatusBar statusbar.
	/// </summary>
	/// <p class="body">
	/// Specifies one of the following ways to manage the width of an UltraWinStatusBar 
	/// statusbar window as the user resizes it with the Resize method.
	/// </p>
	public enum PanelSizingMode
	{
		/// <summary>
		/// The statusbar will size to the size specified in the statusbar's constructor
		/// </summary>
		Fixed = 0,

		/// <summary>
		/// The statusbar will automatically size to the string displayed on it
		/// </summary>
		Automatic = 1,

		/// <summary>
		/// Allows the window to be resized from outside its frame. This option should not
		/// be used with the <b>AddPanel</b> methods. 
		/// </summary>
		/// <p class="note"><b>Note:</b> The <b>Debug</b> library will generate errors 
		/// if you attempt to do so.</p>
		Adjustable = 2,

		/// <summary>
		/// The statusbar is resized spring-loaded. If more space is made available on
		/// the form, UltraWinStatusBar resizes the statusbar to that size. 
		/// </summary>
		/// /// <p class="note"><b>Note:</b> When you use this constant, you need to specify the <b>MinWidth</b> property.</p>
		Spring = 3
	}

    /// <summary>
    /// The Sizing Mode defines a method in which you want your indicator to be sized inside the <see cref="UltraStatusBar">UltraStatusBar</see>. 
    /// </summary>
	public enum PanelStyle
	{
        /// <summary>
        /// Status Text- An automatically sized text indicator that lets you set the text property of the panel to whatever is neccessary.
        /// </summary>
		AutoStatusText		= 0,

        /// <summary>
        /// Button- An automatically sized button on the <see cref="UltraStatusBar">UltraStatusBar</see>. 
        /// </summary>
        Button				= 1,

        /// <summary>
        /// CharacterPosition- An automatically sized indicator displaying the current character position of the primary selected editor on the Windows Form.
        /// </summary>
        CharacterPosition	= 2,

        /// <summary>
        /// CursorPosition- An automatically sized indicator displaying the current cursor position of the primary selected editor on the Windows Form.
        /// </summary>
        CursorPosition		= 3,

        /// <summary>
        /// User Control- An indicator containing any type of control you want to put inside the statusbar.
        /// </summary>
        ControlContainer	= 4,

        /// <summary>
        /// Date- An automatically sized indicator displaying the current date in a specified format.
        /// </summary>
        Date				= 5,

        /// <summary>
        /// KeyState- An automatically sized indicator use for displaying the state of toggle keys. 
        /// </summary>
        KeyState			= 6,

        /// <summary>
        /// Marquee- An automatically sized indicator displaying a scrolling text string on the bottom of the Windows Form. 
        /// </summary>
        Marquee				= 7,

        /// <summary>
        /// MDIList- An indicator used for displaying a list of active MDI children forms.
        /// </summary>
        MDIList				= 8,

        /// <summary>
        /// Progress- An automatically sizing indicator for progress notification.
        /// </summary>
        Progress			= 9,

        /// <summary>
        /// State Button- A two state button that keeps track of two seperate states.
        /// </summary>
        StateButton			= 10,

        /// <summary>
        /// Text- A panel with fixed size.
        /// </summary>
        Text				= 11,

        /// <summary>
        /// Time- An automatically sized indicator displaying the current time in a specified format.
        /// </summary>
        Time				= 12,
	}

	/// <summary>
	/// Enumeration of resize styles for the status bar panels.
	/// </summary>
	public enum ResizeStyle
	{
		/// <summary>
		/// No support for resizing panels. <b>None</b> is the default.
		/// </summary>
		None = 0,

		/// <summary>
		/// The panels for a statusbar will be resized as the user drags the splitter.
		/// </summary>
		Immediate = 1,

		/// <summary>
		/// A translucent barred region will show where the panels will be resized me.
		/// The actual resizing will not occur until the user releases the mouse button.
		/// When a user drags the mouse, an outline bar shows where the panels will be
		/// resized. 
		/// </summary>
		Deferred = 2,

	}

    /// <summary>
	/// Enumeration of the different group of events fired by statusbar.
	/// </summary>
	public enum StatusBarEventGroups
	{
		/// <summary>
		/// All Events
		/// </summary>
		AllEvents	= 0,
		/// <summary>
		/// Before Events
		/// </summary>
		BeforeEvents	= 1,
		/// <summary>
		/// After Events
		/// </summary>
		AfterEvents	= 2,
	}
    /// <summary>
	/// Enumeration of all the events generated by statusbar control.
	/// </summary>
	public enum StatusBarEventIds
	{
		/// <summary>
		/// MouseEnterElement event notifies about mouse enters the element
		/// </summary>
		MouseEnterElement = 0,
		/// <summary>
		/// MouseLeaveElement event notifies about mouse leaves the element
		/// </summary>
		MouseLeaveElement = 1,
		/// <summary>
		/// BeforeAutoSizePanel event notifies before panel trying to autosize it self
		/// </summary>
		BeforeAutoSizePanel = 2,
		/// <summary>
		/// AfterAutoSizePanel event notifies after panel trying to autosize it self
		/// </summary>
		AfterAutoSizePanel = 3,
		/// <summary>
		/// BeforeDisplayCharacterPositionDialog event notifies about character position dialog displays on screen
		/// </summary>
		BeforeDisplayCharacterPositionDialog = 4,
		/// <summary>
		/// AfterDisplayCharacterPositionDialog event notifies about character position dialog displayed
		/// </summary>
		AfterDisplayCharacterPositionDialog = 5,
		/// <summary>
		/// PanelDoubleClick event notifies about panel got double clicked
		/// </summary>
		PanelDoubleClick = 6,
		/// <summary>
		/// ButtonClick event notifies about button click
		/// </summary>
		ButtonClick = 7,
		/// <summary>
		/// AfterDragResize event notifies after resizing(dragging)
		/// </summary>
		AfterDragResize = 8,
		/// <summary>
		/// BeforeDragResize event notifies before resizing(dragging)
		/// </summary>
		BeforeDragResize = 9,
		/// <summary>
		/// BeforeDragSizeGrip event notifies before dragging size grip
		/// </summary>
		BeforeDragSizeGrip = 10,
		/// <summary>
		/// PanelClick event notifies about a panel getting clicked
		/// </summary>
		PanelClick = 11,
	}
    /// <summary>
    /// PropertyIds of Status bar control
    /// </summary>
    
    public enum StatusBarPropertyIds
	{
		/// <summary>
		/// Apperance property id
		/// </summary>
		Appearance = 0,
		/// <summary>
		/// BorderStyle property id
		/// </summary>
		BorderStyle = 1,
		/// <summary>
		/// BorderStylePanel property id
		/// </summary>
		BorderStylePanel = 2,
		/// <summary>
		/// Text property id
		/// </summary>
		Text = 3,
		/// <summary>
		/// PanelAppearance property id
		/// </summary>
		PanelAppearance = 4,
		/// <summary>
		/// ResizeStyle property id
		/// </summary>
		ResizeStyle = 5,
		/// <summary>
		/// PanelsVisible property id
		/// </summary>
		PanelsVisible = 6,
		/// <summary>
		/// SizeGripVisible property id
		/// </summary>
		SizeGripVisible = 7,
		/// <summary>
		/// ButtonStyle property id
		/// </summary>
		ButtonStyle = 8,
		/// <summary>
		/// Panels property id
		/// </summary>
		Panels = 9,
		/// <summary>
		/// Panel property id
		/// </summary>
		Panel = 10,
		/// <summary>
		/// Width property id
		/// </summary>
		Width = 11,
		/// <summary>
		/// Minwidth property id
		/// </summary>
		MinWidth = 12,
		/// <summary>
		/// ToolTipText property id
		/// </summary>
		ToolTipText = 13,
		/// <summary>
		/// Style property id
		/// </summary>
		Style = 14,
		/// <summary>
		/// Control property id
		/// </summary>
		Control = 15,
		/// <summary>
		/// Enabled property id
		/// </summary>
		Enabled = 16,
		/// <summary>
		/// Visible property id
		/// </summary>
		Visible = 17,
		/// <summary>
		/// SizingMode property id
		/// </summary>
		SizingMode = 18,
		/// <summary>
		/// ImageList property id
		/// </summary>
		ImageList = 19,
		/// <summary>
		/// DateTimeFormat property id
		/// </summary>
		DateTimeFormat = 20,
		/// <summary>
		/// ScaleImages property id
		/// </summary>
		ScaleImages = 21,
		/// <summary>
		/// MarqueeStyle property id
		/// </summary>
		MarqueeStyle = 22,
		/// <summary>
		/// Direction property id
		/// </summary>
		Direction = 23,
		/// <summary>
		/// ScrollAmount property id
		/// </summary>
		ScrollAmount = 24,
		/// <summary>
		/// Delay property id
		/// </summary>
		Delay = 25,
		/// <summary>
		/// InterPanelSpacing property id
		/// </summary>
		InterPanelSpacing = 26,
		/// <summary>
		/// ScaledImageSize property id
		/// </summary>
		ScaledImageSize = 27,
		/// <summary>
		/// ProgressBarInfo property id
		/// </summary>
		ProgressBarInfo = 28,
		/// <summary>
		/// CursorPositionFormat property id
		/// </summary>
		CursorPositionFormat = 29,
		/// <summary>
		/// CharacterPositionFormat property id
		/// </summary>
		CharacterPositionFormat = 30,
		/// <summary>
		/// Left property id
		/// </summary>
		Left = 31,
		/// <summary>
		/// Right property id
		/// </summary>
		Right = 32,
		/// <summary>
		/// Top property id
		/// </summary>
		Top = 33,
		/// <summary>
		/// Bottom property id
		/// </summary>
		Bottom = 34,
		/// <summary>
		/// Padding property id
		/// </summary>
		Padding = 35,
		/// <summary>
		/// Key property id
		/// </summary>
		Key = 36,
		/// <summary>
		/// OnText property id
		/// </summary>
		OnText = 37,
		/// <summary>
		/// OffText property id
		/// </summary>
		OffText = 38,
		/// <summary>
		/// DisplayStyle property id
		/// </summary>
		DisplayStyle = 39,
		/// <summary>
		/// KeyStateInfo property id
		/// </summary>
		KeyStateInfo = 40,
		/// <summary>
		/// ShowToolTips property id
		/// </summary>
		ShowToolTips = 41,
		/// <summary>
		/// Index property id
		/// </summary>
		Index = 42,
		/// <summary>
		/// Checked property id
		/// </summary>
		Checked = 43,
		/// <summary>
		/// KeyStateToggled property id
		/// </summary>
		KeyStateToggled = 44,
		/// <summary>
		/// Appearances property id
		/// </summary>
		Appearances = 45,
		/// <summary>
		/// ImageTransparentColor property id
		/// </summary>
		ImageTransparentColor = 46,
		/// <summary>
		/// UseMnemonic property id
		/// </summary>
		UseMnemonic = 47,
		/// <summary>
		/// WrapText property id
		/// </summary>
		WrapText = 48,
		/// <summary>
        /// FormatInfo id
        /// </summary>
        FormatInfo = 49,
        /// <summary>
        /// MarqueeInfo id
        /// </summary>
        MarqueeInfo = 50,

		/// <summary>
		/// Window View Style
		/// </summary>
		ViewStyle = 51
	}

	/// <summary>
	/// Statusbar Window ViewStyle Enumeration
	/// use this enumeration to set the statusbar appearance with one of the supported styles
	/// </summary>
	public enum ViewStyle
	{
		/// <summary>
		/// Default value
		/// </summary>
		Default = 0,

		/// <summary>
		/// Set when you want the statusbar to have the default Office2003 appearance
		/// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "2003", Justification = "This is obviously a VersionViewStyle enum that doesn't have anything to do with the type Int2.")]
        Office2003 = 1,

		/// <summary>
		/// Set when using VisualStudio2005 mode - the appearance that you have in a Visual Studio 2005
		/// </summary>
		VisualStudio2005 = 2,

		/// <summary>
		/// Set when you want the statusbar to render itself like the statusbar does in the past i.e Pre-Whidbey applications
		/// </summary>
		Standard = 3,

		/// <summary>
		/// Set when you want the statusbar to render itself like the statusbar does in the Office 2007
		/// </summary>
		Office2007 = 4
    }
}
