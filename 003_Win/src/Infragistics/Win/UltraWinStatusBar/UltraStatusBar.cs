using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars;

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
	/// Event arguments of the events about an <see cref="UltraStatusPanel"/>.
	/// </summary>
	public class PanelEventArgs : EventArgs
	{
		private UltraStatusPanel panel;

		/// <summary>
		/// Initializes a new instance for the panel.
		/// </summary>
		public PanelEventArgs(UltraStatusPanel panel)
		{
			this.panel = panel;
		}

		/// <summary>
		/// Returns the panel the event is about.
		/// </summary>
		public UltraStatusPanel Panel
		{
			get { return this.panel; }
		}
	}

	/// <summary>
	/// Event arguments of the events about an <see cref="UltraStatusPanel"/> that can be cancelled.
	/// </summary>
	public class CancelablePanelEventArgs : CancelEventArgs
	{
		private UltraStatusPanel panel;

		/// <summary>
		/// Initializes a new instance for the panel.
		/// </summary>
		public CancelablePanelEventArgs(UltraStatusPanel panel)
		{
			this.panel = panel;
		}

		/// <summary>
		/// Returns the panel the event is about.
		/// </summary>
		public UltraStatusPanel Panel
		{
			get { return this.panel; }
		}
	}

	/// <summary>
	/// Event arguments of a click on an <see cref="UltraStatusPanel"/>: the panel and the mouse button, clicks and position.
	/// </summary>
	public class PanelClickEventArgs : MouseEventArgs
	{
		private UltraStatusPanel panel;

		/// <summary>
		/// Initializes a new instance for the panel and the mouse press that clicked it.
		/// </summary>
		public PanelClickEventArgs(UltraStatusPanel panel, MouseButtons button, int clicks, int x, int y)
			: base(button, clicks, x, y, 0)
		{
			this.panel = panel;
		}

		/// <summary>
		/// Returns the panel that was clicked.
		/// </summary>
		public UltraStatusPanel Panel
		{
			get { return this.panel; }
		}
	}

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

	#region UltraStatusBar

	/// <summary>
	/// A status bar: a row of <see cref="UltraStatusPanel"/> objects (text, date, time, key state, progress, marquee,
	/// buttons, MDI child list or a contained control) laid out by their <see cref="UltraStatusPanel.SizingMode"/>,
	/// or, while the panels are hidden, the control's own text.
	/// </summary>
	/// <remarks>
	/// <p class="body">The control draws through an <see cref="UltraStatusBarUIElement"/>; it provides the images and
	/// texts its panel elements show (<see cref="IUIElementImageAndTextProvider"/>).</p>
	/// </remarks>
	[ToolboxItem(true)]
	[DefaultProperty("Panels")]
	[DefaultEvent("PanelClick")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[UltraLicense("UltraStatusBar")]
	public class UltraStatusBar : UltraControlBase, IUIElementImageAndTextProvider, IImageListProvider, IStatusBar, ISupportInitialize, IUltraLicensedComponent
	{
		#region Constants

		private const int InterPanelSpacingDefault = 2;

		#endregion // Constants

		#region Event Keys

		private static readonly object EVENT_BEFOREAUTOSIZEPANEL = new object();
		private static readonly object EVENT_AFTERAUTOSIZEPANEL = new object();
		private static readonly object EVENT_BEFOREDISPLAYCHARACTERPOSITIONDIALOG = new object();
		private static readonly object EVENT_AFTERDISPLAYCHARACTERPOSITIONDIALOG = new object();
		private static readonly object EVENT_PANELCLICK = new object();
		private static readonly object EVENT_PANELDOUBLECLICK = new object();
		private static readonly object EVENT_BUTTONCLICK = new object();
		private static readonly object EVENT_BEFOREDRAGRESIZE = new object();
		private static readonly object EVENT_AFTERDRAGRESIZE = new object();
		private static readonly object EVENT_BEFOREDRAGSIZEGRIP = new object();

		#endregion // Event Keys

		#region Member Variables

		private UltraLicense license;

		private UltraStatusBarUIElement controlElement;
		private UltraStatusPanelsCollection panels;
		private AppearancesCollection appearances;
		private AppearanceHolder appearanceHolder;

		private ImageList imageList;
		private ScaleImage scaleImages = ScaleImage.OnlyWhenNeeded;
		private Size scaledImageSize = new Size(16, 16);
		private Color imageTransparentColor = Color.Transparent;

		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStylePanel = UIElementBorderStyle.Default;
		private UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;
		private ViewStyle viewStyle = ViewStyle.Default;
		private DefaultableBoolean sizeGripVisible = DefaultableBoolean.Default;
		private ResizeStyle resizeStyle = ResizeStyle.None;
		private UIElementMargins padding = new UIElementMargins(0, 0, 0, 0);
		private int interPanelSpacing = InterPanelSpacingDefault;
		private bool panelsVisible = true;
		private bool useMnemonic = true;
		private bool showToolTips = true;
		private bool wrapText;

		private bool initializing;
		private ToolTip toolTip;

		private IToolbarsManager toolbarsManager;
		private bool autoSense;
		private string statusText;
		private ArrayList statusTexts;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates a status bar docked to the bottom of its container.
		/// </summary>
		public UltraStatusBar()
		{
			try
			{
				this.license = LicenseManager.Validate(typeof(UltraStatusBar), this) as UltraLicense;
			}
			catch (System.IO.FileNotFoundException)
			{
			}

			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.Selectable, false);
			this.TabStop = false;
			this.Dock = DockStyle.Bottom;

			this.padding.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#endregion // Constructor

		#region Base Class Overrides

		/// <summary>
		/// Returns the main element of the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.UIElement; }
		}

		/// <summary>
		/// Creates the component role of the control.
		/// </summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new UltraStatusBarRole(this);
		}

		/// <summary>
		/// Returns the default size of the control.
		/// </summary>
		protected override Size DefaultSize
		{
			get { return new Size(200, 23); }
		}

		/// <summary>
		/// Repositions the elements and redraws the control when one of its properties or panels changes.
		/// </summary>
		protected override void OnPropertyChanged(Infragistics.Win.PropertyChangedEventArgs e)
		{
			if (null != this.controlElement && !this.controlElement.Disposed)
				this.controlElement.DirtyChildElements();

			base.OnPropertyChanged(e);
		}

		/// <summary>
		/// Redraws the control's own text when it changes.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			this.NotifyPropChange(StatusBarPropertyIds.Text);

			base.OnTextChanged(e);
		}

		/// <summary>
		/// Makes the automatically sized panels measure their text again in the new font.
		/// </summary>
		protected override void OnFontChanged(EventArgs e)
		{
			if (null != this.panels)
			{
				foreach (UltraStatusPanel panel in this.panels)
					panel.DirtyText();
			}

			base.OnFontChanged(e);
		}

		/// <summary>
		/// Releases the panels, the appearances, the tooltip and the licence.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.ToolbarsManager = null;

				if (null != this.toolTip)
				{
					this.toolTip.Dispose();
					this.toolTip = null;
				}

				if (null != this.panels)
				{
					this.panels.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.panels.Dispose();
					this.panels = null;
				}

				if (null != this.appearanceHolder)
				{
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearanceHolder.Reset();
					this.appearanceHolder = null;
				}

				if (null != this.appearances)
				{
					this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearances.Dispose();
					this.appearances = null;
				}

				if (null != this.controlElement)
				{
					this.controlElement.Dispose();
					this.controlElement = null;
				}

				if (null != this.license)
				{
					this.license.Dispose();
					this.license = null;
				}
			}

			base.Dispose(disposing);
		}

		#endregion // Base Class Overrides

		#region Events

		/// <summary>
		/// Occurs before a panel is sized to its contents by a double click on its splitter.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		public event CancelablePanelEventHandler BeforeAutoSizePanel
		{
			add { this.Events.AddHandler(EVENT_BEFOREAUTOSIZEPANEL, value); }
			remove { this.Events.RemoveHandler(EVENT_BEFOREAUTOSIZEPANEL, value); }
		}

		/// <summary>
		/// Occurs after a panel was sized to its contents.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		public event PanelEventHandler AfterAutoSizePanel
		{
			add { this.Events.AddHandler(EVENT_AFTERAUTOSIZEPANEL, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERAUTOSIZEPANEL, value); }
		}

		/// <summary>
		/// Occurs before a character position panel shows its caret position dialog.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		public event CancelablePanelEventHandler BeforeDisplayCharacterPositionDialog
		{
			add { this.Events.AddHandler(EVENT_BEFOREDISPLAYCHARACTERPOSITIONDIALOG, value); }
			remove { this.Events.RemoveHandler(EVENT_BEFOREDISPLAYCHARACTERPOSITIONDIALOG, value); }
		}

		/// <summary>
		/// Occurs after the caret position dialog of a character position panel was closed.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		public event PanelEventHandler AfterDisplayCharacterPositionDialog
		{
			add { this.Events.AddHandler(EVENT_AFTERDISPLAYCHARACTERPOSITIONDIALOG, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERDISPLAYCHARACTERPOSITIONDIALOG, value); }
		}

		/// <summary>
		/// Occurs when a panel is clicked.
		/// </summary>
		[LocalizedCategory("LC_Action")]
		public event PanelClickEventHandler PanelClick
		{
			add { this.Events.AddHandler(EVENT_PANELCLICK, value); }
			remove { this.Events.RemoveHandler(EVENT_PANELCLICK, value); }
		}

		/// <summary>
		/// Occurs when a panel is double clicked.
		/// </summary>
		[LocalizedCategory("LC_Action")]
		public event PanelClickEventHandler PanelDoubleClick
		{
			add { this.Events.AddHandler(EVENT_PANELDOUBLECLICK, value); }
			remove { this.Events.RemoveHandler(EVENT_PANELDOUBLECLICK, value); }
		}

		/// <summary>
		/// Occurs when a button or state button panel is clicked.
		/// </summary>
		[LocalizedCategory("LC_Action")]
		public event PanelEventHandler ButtonClick
		{
			add { this.Events.AddHandler(EVENT_BUTTONCLICK, value); }
			remove { this.Events.RemoveHandler(EVENT_BUTTONCLICK, value); }
		}

		/// <summary>
		/// Occurs before the user starts resizing a panel.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		public event CancelablePanelEventHandler BeforeDragResize
		{
			add { this.Events.AddHandler(EVENT_BEFOREDRAGRESIZE, value); }
			remove { this.Events.RemoveHandler(EVENT_BEFOREDRAGRESIZE, value); }
		}

		/// <summary>
		/// Occurs after the user resized a panel.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		public event PanelEventHandler AfterDragResize
		{
			add { this.Events.AddHandler(EVENT_AFTERDRAGRESIZE, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERDRAGRESIZE, value); }
		}

		/// <summary>
		/// Occurs before the size grip starts resizing the container.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		public event CancelEventHandler BeforeDragSizeGrip
		{
			add { this.Events.AddHandler(EVENT_BEFOREDRAGSIZEGRIP, value); }
			remove { this.Events.RemoveHandler(EVENT_BEFOREDRAGSIZEGRIP, value); }
		}

		#endregion // Events

		#region FireEvent

		/// <summary>
		/// Raises the event the id names with the arguments given.
		/// </summary>
		internal void FireEvent(StatusBarEventIds id, EventArgs e)
		{
			object key;

			switch (id)
			{
				case StatusBarEventIds.BeforeAutoSizePanel:
					key = EVENT_BEFOREAUTOSIZEPANEL;
					break;
				case StatusBarEventIds.AfterAutoSizePanel:
					key = EVENT_AFTERAUTOSIZEPANEL;
					break;
				case StatusBarEventIds.BeforeDisplayCharacterPositionDialog:
					key = EVENT_BEFOREDISPLAYCHARACTERPOSITIONDIALOG;
					break;
				case StatusBarEventIds.AfterDisplayCharacterPositionDialog:
					key = EVENT_AFTERDISPLAYCHARACTERPOSITIONDIALOG;
					break;
				case StatusBarEventIds.PanelClick:
					key = EVENT_PANELCLICK;
					break;
				case StatusBarEventIds.PanelDoubleClick:
					key = EVENT_PANELDOUBLECLICK;
					break;
				case StatusBarEventIds.ButtonClick:
					key = EVENT_BUTTONCLICK;
					break;
				case StatusBarEventIds.BeforeDragResize:
					key = EVENT_BEFOREDRAGRESIZE;
					break;
				case StatusBarEventIds.AfterDragResize:
					key = EVENT_AFTERDRAGRESIZE;
					break;
				case StatusBarEventIds.BeforeDragSizeGrip:
					key = EVENT_BEFOREDRAGSIZEGRIP;
					break;
				default:
					return;
			}

			Delegate handler = this.Events[key];

			if (handler is CancelablePanelEventHandler)
				((CancelablePanelEventHandler)handler)(this, (CancelablePanelEventArgs)e);
			else if (handler is PanelClickEventHandler)
				((PanelClickEventHandler)handler)(this, (PanelClickEventArgs)e);
			else if (handler is PanelEventHandler)
				((PanelEventHandler)handler)(this, (PanelEventArgs)e);
			else if (handler is CancelEventHandler)
				((CancelEventHandler)handler)(this, (CancelEventArgs)e);
		}

		#endregion // FireEvent

		#region Public Properties

		#region Panels

		/// <summary>
		/// Returns the panels of the status bar.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraStatusPanelsCollection Panels
		{
			get
			{
				if (null == this.panels)
				{
					this.panels = new UltraStatusPanelsCollection(this);
					this.panels.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.panels;
			}
		}

		#endregion // Panels

		#region Appearances

		/// <summary>
		/// Returns the appearances the control's, the panels' and the progress bars' appearances may refer to.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearancesCollection Appearances
		{
			get
			{
				if (null == this.appearances)
				{
					this.appearances = new AppearancesCollection(this);
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances;
			}
		}

		#endregion // Appearances

		#region Appearance

		/// <summary>
		/// Gets or sets the appearance of the status bar; the panels take their text settings from it.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				if (null == this.appearanceHolder)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.appearanceHolder.Collection = this.Appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				if (null != this.appearanceHolder && this.appearanceHolder.HasAppearance && value == this.appearanceHolder.Appearance)
					return;

				if (null == this.appearanceHolder)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.appearanceHolder.Collection = this.Appearances;
				this.appearanceHolder.Appearance = value;

				this.NotifyPropChange(StatusBarPropertyIds.Appearance);
			}
		}

		/// <summary>
		/// Returns true if the status bar has an appearance.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the <see cref="Appearance"/> should be persisted.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="Appearance"/>.
		/// </summary>
		public void ResetAppearance()
		{
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange(StatusBarPropertyIds.Appearance);
			}
		}

		#endregion // Appearance

		#region ImageList

		/// <summary>
		/// Gets or sets the image list the appearances' image indexes refer to.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		public ImageList ImageList
		{
			get { return this.imageList; }
			set
			{
				if (this.imageList == value)
					return;

				this.imageList = value;

				this.DirtyPanelImages();
				this.NotifyPropChange(StatusBarPropertyIds.ImageList);
			}
		}

		#endregion // ImageList

		#region ScaleImages

		/// <summary>
		/// Gets or sets when the panels' images are scaled to <see cref="ScaledImageSize"/>.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(ScaleImage.OnlyWhenNeeded)]
		public ScaleImage ScaleImages
		{
			get { return this.scaleImages; }
			set
			{
				if (this.scaleImages == value)
					return;

				if (!Enum.IsDefined(typeof(ScaleImage), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(ScaleImage));

				this.scaleImages = value;

				this.DirtyPanelImages();
				this.NotifyPropChange(StatusBarPropertyIds.ScaleImages);
			}
		}

		#endregion // ScaleImages

		#region ScaledImageSize

		/// <summary>
		/// Gets or sets the size the panels' images are scaled to.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		public Size ScaledImageSize
		{
			get { return this.scaledImageSize; }
			set
			{
				if (this.scaledImageSize == value)
					return;

				this.scaledImageSize = value;

				this.DirtyPanelImages();
				this.NotifyPropChange(StatusBarPropertyIds.ScaledImageSize);
			}
		}

		/// <summary>
		/// Returns true if <see cref="ScaledImageSize"/> should be persisted.
		/// </summary>
		protected bool ShouldSerializeScaledImageSize()
		{
			return this.scaledImageSize != new Size(16, 16);
		}

		#endregion // ScaledImageSize

		#region ImageTransparentColor

		/// <summary>
		/// Gets or sets the color drawn transparent in the images of the status bar and its panels.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		public Color ImageTransparentColor
		{
			get { return this.imageTransparentColor; }
			set
			{
				if (this.imageTransparentColor == value)
					return;

				this.imageTransparentColor = value;

				this.NotifyPropChange(StatusBarPropertyIds.ImageTransparentColor);
			}
		}

		/// <summary>
		/// Returns true if <see cref="ImageTransparentColor"/> should be persisted.
		/// </summary>
		protected bool ShouldSerializeImageTransparentColor()
		{
			return this.imageTransparentColor != Color.Transparent;
		}

		#endregion // ImageTransparentColor

		#region UseMnemonic

		/// <summary>
		/// Gets or sets whether an ampersand in the text of a button panel underlines the next character.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		public bool UseMnemonic
		{
			get { return this.useMnemonic; }
			set
			{
				if (this.useMnemonic == value)
					return;

				this.useMnemonic = value;

				this.DirtyPanelTexts();
				this.NotifyPropChange(StatusBarPropertyIds.UseMnemonic);
			}
		}

		#endregion // UseMnemonic

		#region WrapText

		/// <summary>
		/// Gets or sets whether the text of the status bar and of the panels that do not say otherwise wraps.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraStatusBar_P_WrapText")]
		[DefaultValue(false)]
		public bool WrapText
		{
			get { return this.wrapText; }
			set
			{
				if (this.wrapText == value)
					return;

				this.wrapText = value;

				this.DirtyPanelTexts();
				this.NotifyPropChange(StatusBarPropertyIds.WrapText);
			}
		}

		#endregion // WrapText

		#region BorderStyle

		/// <summary>
		/// Gets or sets the border style of the status bar.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UIElementBorderStyle.Default)]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				if (this.borderStyle == value)
					return;

				if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementBorderStyle));

				this.borderStyle = value;

				this.DirtyCachedPropertyValues();
				this.NotifyPropChange(StatusBarPropertyIds.BorderStyle);
			}
		}

		/// <summary>
		/// Returns the border style the status bar is drawn with.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				object val;

				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStatusBar, out val))
					val = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStatusBar, StyleUtils.Role.StatusBar, this.borderStyle, UIElementBorderStyle.None);

				return (UIElementBorderStyle)val;
			}
		}

		#endregion // BorderStyle

		#region BorderStylePanel

		/// <summary>
		/// Gets or sets the border style of the panels that do not set their own.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UIElementBorderStyle.Default)]
		public UIElementBorderStyle BorderStylePanel
		{
			get { return this.borderStylePanel; }
			set
			{
				if (this.borderStylePanel == value)
					return;

				if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementBorderStyle));

				this.borderStylePanel = value;

				this.DirtyCachedPropertyValues();
				this.NotifyPropChange(StatusBarPropertyIds.BorderStylePanel);
			}
		}

		#endregion // BorderStylePanel

		#region ButtonStyle

		/// <summary>
		/// Gets or sets the style of the buttons of button, state button and MDI list panels.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UIElementButtonStyle.Default)]
		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
			set
			{
				if (this.buttonStyle == value)
					return;

				if (!Enum.IsDefined(typeof(UIElementButtonStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementButtonStyle));

				this.buttonStyle = value;

				this.DirtyCachedPropertyValues();
				this.NotifyPropChange(StatusBarPropertyIds.ButtonStyle);
			}
		}

		/// <summary>
		/// Returns the style the buttons are drawn with: the <see cref="ButtonStyle"/>, else the application style's, else the view style's.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				if (UIElementButtonStyle.Default != this.buttonStyle)
					return this.buttonStyle;

				UIElementButtonStyle roleStyle = StyleUtils.GetRoleButtonStyle(this, StyleUtils.Role.Button);

				if (UIElementButtonStyle.Default != roleStyle)
					return roleStyle;

				switch (this.ViewStyleResolved)
				{
					case ViewStyle.Office2007:
						return UIElementButtonStyle.Office2007RibbonButton;
					case ViewStyle.Office2003:
						return UIElementButtonStyle.Office2003ToolbarButton;
					case ViewStyle.VisualStudio2005:
						return UIElementButtonStyle.VisualStudio2005Button;
					default:
						return UIElementButtonStyle.Button3D;
				}
			}
		}

		internal UIElementButtonStyle ButtonStyleButtonPanel
		{
			get { return this.GetButtonStyle(StyleUtils.CachedProperty.ButtonStyleButtonPanel, StyleUtils.Role.PanelButtonElement); }
		}

		internal UIElementButtonStyle ButtonStyleStateButtonPanel
		{
			get { return this.GetButtonStyle(StyleUtils.CachedProperty.ButtonStyleStateButtonPanel, StyleUtils.Role.PanelStateButtonElement); }
		}

		internal UIElementButtonStyle ButtonStyleMdiButton
		{
			get { return this.GetButtonStyle(StyleUtils.CachedProperty.ButtonStyleMdiList, StyleUtils.Role.PanelMdiButton); }
		}

		private UIElementButtonStyle GetButtonStyle(StyleUtils.CachedProperty prop, StyleUtils.Role role)
		{
			object val;

			if (!StyleUtils.GetCachedPropertyVal(this, prop, out val))
				val = StyleUtils.CacheButtonStylePropertyValue(this, prop, role, this.buttonStyle, this.ButtonStyleResolved);

			return (UIElementButtonStyle)val;
		}

		#endregion // ButtonStyle

		#region ViewStyle

		/// <summary>
		/// Gets or sets the look of the status bar.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(ViewStyle.Default)]
		public ViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set
			{
				if (this.viewStyle == value)
					return;

				if (!Enum.IsDefined(typeof(ViewStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(ViewStyle));

				this.viewStyle = value;

				this.DirtyCachedPropertyValues();
				this.NotifyPropChange(StatusBarPropertyIds.ViewStyle);
			}
		}

		/// <summary>
		/// Returns the look the status bar is drawn with: the <see cref="ViewStyle"/>, else the application style's, else Standard.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ViewStyle ViewStyleResolved
		{
			get
			{
				object val;

				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.ViewStyle, out val))
					val = StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.ViewStyle,
						StyleUtils.GetViewStyle(this, StyleUtils.CustomProperty.ViewStyle), this.viewStyle, ViewStyle.Default, ViewStyle.Standard);

				return (ViewStyle)val;
			}
		}

		#endregion // ViewStyle

		#region SizeGripVisible

		/// <summary>
		/// Gets or sets whether the size grip is shown at the right of the status bar.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean SizeGripVisible
		{
			get { return this.sizeGripVisible; }
			set
			{
				if (this.sizeGripVisible == value)
					return;

				if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

				this.sizeGripVisible = value;

				this.DirtyCachedPropertyValues();
				this.NotifyPropChange(StatusBarPropertyIds.SizeGripVisible);
			}
		}

		/// <summary>
		/// Returns whether the size grip is shown: the <see cref="SizeGripVisible"/>, else the application style's, else True.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DefaultableBoolean SizeGripVisibleResolved
		{
			get
			{
				return (DefaultableBoolean)StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.SizeGripVisible,
					this.sizeGripVisible, DefaultableBoolean.Default, DefaultableBoolean.True);
			}
		}

		#endregion // SizeGripVisible

		#region PanelsVisible

		/// <summary>
		/// Gets or sets whether the panels are shown; when false, the status bar shows its <see cref="Control.Text"/>.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		public bool PanelsVisible
		{
			get { return this.panelsVisible; }
			set
			{
				if (this.panelsVisible == value)
					return;

				this.panelsVisible = value;

				this.NotifyPropChange(StatusBarPropertyIds.PanelsVisible);
			}
		}

		/// <summary>
		/// Returns whether the panels are shown: they give way to the <see cref="StatusText"/> while <see cref="AutoSense"/> shows one.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool PanelsVisibleResolved
		{
			get { return this.panelsVisible && !this.IsShowingStatusText; }
		}

		#endregion // PanelsVisible

		#region ResizeStyle

		/// <summary>
		/// Gets or sets how the user resizes panels whose <see cref="UltraStatusPanel.SizingMode"/> is Adjustable.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(ResizeStyle.None)]
		public ResizeStyle ResizeStyle
		{
			get { return this.resizeStyle; }
			set
			{
				if (this.resizeStyle == value)
					return;

				if (!Enum.IsDefined(typeof(ResizeStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(ResizeStyle));

				this.resizeStyle = value;

				this.NotifyPropChange(StatusBarPropertyIds.ResizeStyle);
			}
		}

		#endregion // ResizeStyle

		#region InterPanelSpacing

		/// <summary>
		/// Gets or sets the space between two panels.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(InterPanelSpacingDefault)]
		public int InterPanelSpacing
		{
			get { return this.interPanelSpacing; }
			set
			{
				if (this.interPanelSpacing == value)
					return;

				this.interPanelSpacing = value;

				this.NotifyPropChange(StatusBarPropertyIds.InterPanelSpacing);
			}
		}

		#endregion // InterPanelSpacing

		#region Padding

		/// <summary>
		/// Gets or sets the space between the border of the status bar and its panels.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new UIElementMargins Padding
		{
			get { return this.padding; }
			set
			{
				if (null == value)
					value = new UIElementMargins(0, 0, 0, 0);

				if (this.padding.Equals(value))
					return;

				this.padding.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.padding = value;
				this.padding.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				this.NotifyPropChange(StatusBarPropertyIds.Padding);
			}
		}

		#endregion // Padding

		#region ShowToolTips

		/// <summary>
		/// Gets or sets whether the panels' tooltips are shown.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool ShowToolTips
		{
			get { return this.showToolTips; }
			set
			{
				if (this.showToolTips == value)
					return;

				this.showToolTips = value;

				if (!value)
					this.HidePanelToolTip();

				this.NotifyPropChange(StatusBarPropertyIds.ShowToolTips);
			}
		}

		#endregion // ShowToolTips

		#region UIElement

		/// <summary>
		/// Returns the main element of the status bar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraStatusBarUIElement UIElement
		{
			get
			{
				if (null == this.controlElement || this.controlElement.Disposed)
					this.controlElement = new UltraStatusBarUIElement(this);

				return this.controlElement;
			}
		}

		#endregion // UIElement

		#region ToolbarsManager

		/// <summary>
		/// Gets or sets the toolbars or form manager that styles the form of the status bar; on a form it draws with
		/// rounded borders, the status bar draws the bottom border.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
			set
			{
				if (this.toolbarsManager == value)
					return;

				if (null != this.toolbarsManager)
				{
					this.toolbarsManager.Disposed -= new EventHandler(this.OnToolbarsManagerDisposed);
					this.toolbarsManager.FormDisplayStyleChanged -= new EventHandler(this.OnToolbarsManagerChanged);
					this.toolbarsManager.FormActivationChanged -= new EventHandler(this.OnToolbarsManagerChanged);
					this.toolbarsManager.ToolbarFormBorderStyleChanged -= new EventHandler(this.OnToolbarsManagerChanged);
				}

				this.toolbarsManager = value;

				if (null != this.toolbarsManager)
				{
					this.toolbarsManager.Disposed += new EventHandler(this.OnToolbarsManagerDisposed);
					this.toolbarsManager.FormDisplayStyleChanged += new EventHandler(this.OnToolbarsManagerChanged);
					this.toolbarsManager.FormActivationChanged += new EventHandler(this.OnToolbarsManagerChanged);
					this.toolbarsManager.ToolbarFormBorderStyleChanged += new EventHandler(this.OnToolbarsManagerChanged);
				}

				this.OnToolbarsManagerChanged(this, EventArgs.Empty);
			}
		}

		private void OnToolbarsManagerDisposed(object sender, EventArgs e)
		{
			this.ToolbarsManager = null;
		}

		private void OnToolbarsManagerChanged(object sender, EventArgs e)
		{
			if (null != this.controlElement && !this.controlElement.Disposed)
				this.controlElement.DirtyChildElements();
		}

		#endregion // ToolbarsManager

		#region AutoSense

		/// <summary>
		/// Gets or sets whether the status bar shows the <see cref="StatusText"/> of what is under the mouse in place of its panels.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AutoSense
		{
			get { return this.autoSense; }
			set
			{
				if (this.autoSense == value)
					return;

				this.autoSense = value;

				this.OnToolbarsManagerChanged(this, EventArgs.Empty);
			}
		}

		#endregion // AutoSense

		#region StatusText

		/// <summary>
		/// Gets or sets the status text of what is under the mouse: the AutoStatusText panels show it, and so does the
		/// status bar in place of its panels while <see cref="AutoSense"/> is on.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string StatusText
		{
			get { return null != this.statusText ? this.statusText : this.Text; }
			set
			{
				if (this.statusText == value)
					return;

				this.statusText = value;

				if (null != value && value.Length > 0)
				{
					if (null == this.statusTexts)
						this.statusTexts = new ArrayList();

					if (!this.statusTexts.Contains(value))
					{
						this.statusTexts.Add(value);
						this.DirtyPanelTexts();
					}
				}

				if (null != this.panels)
				{
					foreach (UltraStatusPanel panel in this.panels)
					{
						if (PanelStyle.AutoStatusText == panel.Style)
							panel.UpdateDisplayText(value);
					}
				}

				this.OnToolbarsManagerChanged(this, EventArgs.Empty);
			}
		}

		#endregion // StatusText

		#endregion // Public Properties

		#region Internal Properties

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		internal bool Initializing
		{
			get { return this.initializing; }
		}

		// The form the status bar is on; an MDIList panel lists its MDI children.
		internal Form ParentForm
		{
			get { return this.FindForm(); }
		}

		// The toolbars manager draws the form with rounded borders: the status bar then draws the bottom border.
		internal bool IsFormRounded
		{
			get
			{
				if (null == this.toolbarsManager)
					return false;

				FormDisplayStyle style = this.toolbarsManager.FormDisplayStyle;

				return FormDisplayStyle.RoundedSizable == style || FormDisplayStyle.RoundedFixed == style;
			}
		}

		internal ToolbarFormBorderStyle ToolbarFormBorderStyle
		{
			get { return null != this.toolbarsManager ? this.toolbarsManager.ToolbarFormBorderStyle : ToolbarFormBorderStyle.None; }
		}

		// The colors of the view style.
		internal MicrosoftColorTable MSColors
		{
			get
			{
				switch (this.ViewStyleResolved)
				{
					case ViewStyle.Office2007:
						return Office2007ColorTable.Colors;
					case ViewStyle.VisualStudio2005:
						return VisualStudio2005ColorTable.Colors;
					default:
						return Office2003ColorTable.Colors;
				}
			}
		}

		private bool IsShowingStatusText
		{
			get { return this.autoSense && null != this.statusText && this.statusText.Length > 0; }
		}

		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		private SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if (null == this.subObjectPropChangeHandler)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion // Internal Properties

		#region Internal Methods

		#region OnAppStyleChanged

		// Called by the component role when the application style changes.
		internal void OnAppStyleChanged()
		{
			this.DirtyCachedPropertyValues();
			this.DirtyPanelTexts();
			this.DirtyPanelImages();

			if (null != this.controlElement && !this.controlElement.Disposed)
				this.controlElement.DirtyChildElements();
		}

		#endregion // OnAppStyleChanged

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance of the status bar: the application style's, the <see cref="Appearance"/> and the view style's colors.
		/// </summary>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ResolutionOrderInfo order = ComponentRole.GetResolutionOrderInfo(this.ComponentRole);
			UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.StatusBar);

			if (order.UseStyleBefore && null != role)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (order.UseControlInfo && this.HasAppearance)
				this.appearanceHolder.Appearance.MergeData(ref appearance, ref requestedProps);

			if (order.UseStyleAfter && null != role)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (0 != (requestedProps & AppearancePropFlags.TextVAlign))
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if (0 != (requestedProps & AppearancePropFlags.ImageVAlign))
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}

			ViewStyle viewStyle = this.ViewStyleResolved;

			if (ViewStyle.Standard == viewStyle)
				return;

			Color light, dark, foreColor;

			if (ViewStyle.Office2007 == viewStyle)
			{
				light = Office2007ColorTable.Colors.StatusBarGradientLight;
				dark = Office2007ColorTable.Colors.StatusBarGradientDark;
				foreColor = Office2007ColorTable.Colors.StatusBarForeColor;
			}
			else
			{
				light = this.MSColors.DockAreaGradientLight;
				dark = this.MSColors.DockAreaGradientDark;
				foreColor = SystemColors.ControlText;
			}

			if (0 != (requestedProps & AppearancePropFlags.BackColor))
			{
				appearance.BackColor = light;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if (0 != (requestedProps & AppearancePropFlags.BackColor2))
			{
				appearance.BackColor2 = dark;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle))
			{
				appearance.BackGradientStyle = GradientStyle.Vertical;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			if (0 != (requestedProps & AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = foreColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if (ViewStyle.Office2007 == viewStyle && 0 != (requestedProps & AppearancePropFlags.BorderColor))
			{
				appearance.BorderColor = Office2007ColorTable.Colors.StatusBarBorderColor;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		#endregion // ResolveAppearance

		#region ResolvePanelAppearance

		// A panel's appearance: the application style's and its own, over the status bar's; text panels let the
		// status bar's background show through.
		internal void ResolvePanelAppearance(UltraStatusPanel panel, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ResolutionOrderInfo order = ComponentRole.GetResolutionOrderInfo(this.ComponentRole);
			UIRole role = panel.UIRole;

			if (order.UseStyleBefore && null != role)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (order.UseControlInfo && panel.HasAppearance)
				panel.Appearance.MergeData(ref appearance, ref requestedProps);

			if (order.UseStyleAfter && null != role)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			switch (panel.Style)
			{
				case PanelStyle.Button:
				case PanelStyle.StateButton:
				case PanelStyle.MDIList:
					break;
				default:
					if (0 != (requestedProps & AppearancePropFlags.BackColor))
					{
						appearance.BackColor = Color.Transparent;
						requestedProps &= ~(AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle);
					}
					break;
			}

			this.ResolveAppearance(ref appearance, ref requestedProps);
		}

		#endregion // ResolvePanelAppearance

		#region GetTransparentColorMap

		// The color map that draws the ImageTransparentColor transparent, or null when there is none.
		internal ColorMap[] GetTransparentColorMap(UltraStatusPanel panel)
		{
			if (Color.Transparent == this.imageTransparentColor || (null != panel && PanelStyle.Progress == panel.Style))
				return null;

			ColorMap map = new ColorMap();
			map.OldColor = this.imageTransparentColor;
			map.NewColor = Color.Transparent;

			return new ColorMap[] { map };
		}

		#endregion // GetTransparentColorMap

		#region GetStatusBarTexts

		// The status texts shown so far: an AutoStatusText panel sizes itself to the widest.
		internal ICollection GetStatusBarTexts()
		{
			return this.statusTexts;
		}

		#endregion // GetStatusBarTexts

		#region ReparentControl

		// Moves the control of a ControlContainer panel into the new parent, or out of the status bar when it is null.
		internal void ReparentControl(Control control, Control newParent)
		{
			if (null == control || control == this)
				return;

			if (null == newParent)
			{
				if (control.Parent == this)
					this.Controls.Remove(control);

				return;
			}

			if (control.Parent != newParent)
				newParent.Controls.Add(control);
		}

		#endregion // ReparentControl

		#region AccessibilityNotifyClientsInternal

		internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent)
		{
			this.AccessibilityNotifyClientsInternal(accEvent, -1);
		}

		internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
		{
			if (this.IsHandleCreated)
				this.AccessibilityNotifyClients(accEvent, childID);
		}

		#endregion // AccessibilityNotifyClientsInternal

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates the accessible object of a panel.
		/// </summary>
		protected internal virtual AccessibleObject CreateAccessibilityInstance(UltraStatusPanel panel)
		{
			return new UltraStatusPanel.UltraStatusPanelAccessibleObject(panel).AccessibleObject;
		}

		/// <summary>
		/// Creates the accessible object of the size grip.
		/// </summary>
		protected internal virtual AccessibleObject CreateAccessibilityInstance(SizeGripUIElement sizeGrip)
		{
			return new SizeGripUIElement.SizeGripAccessibleObject(sizeGrip).AccessibleObject;
		}

		/// <summary>
		/// Creates the accessible object of an MDI child button.
		/// </summary>
		protected internal virtual AccessibleObject CreateAccessibilityInstance(MDIButtonUIElement mdiButton)
		{
			return new MDIButtonUIElement.MdiButtonAccessibleObject(mdiButton).AccessibleObject;
		}

		#endregion // CreateAccessibilityInstance

		#region Tooltips

		internal void DisplayPanelToolTip(UltraStatusPanel panel)
		{
			if (null != panel)
				this.ShowToolTip(panel.ToolTipText);
		}

		internal void DisplayMDIPanelToolTip(UltraStatusPanel panel, string text)
		{
			if (null == panel || panel.Enabled)
				this.ShowToolTip(text);
		}

		internal void HidePanelToolTip()
		{
			if (null != this.toolTip)
				this.toolTip.Hide();
		}

		private void ShowToolTip(string text)
		{
			if (!this.showToolTips || null == text || 0 == text.Length)
				return;

			if (null == this.toolTip)
				this.toolTip = new ToolTip(this, this.ComponentRole);

			this.toolTip.ToolTipText = text;
			this.toolTip.Show();
		}

		#endregion // Tooltips

		#region CanResizeContainer

		// Whether the container of the status bar can be resized from it (a sizable form in its normal state).
		internal bool CanResizeContainer()
		{
			Control container = this.Parent;

			if (null == container || !container.IsHandleCreated || this.IsDesignMode)
				return false;

			if (this.IsFormRounded && FormDisplayStyle.RoundedFixed == this.toolbarsManager.FormDisplayStyle)
				return false;

			Form form = container as Form;

			if (null != form && FormWindowState.Normal != form.WindowState)
				return false;

			try
			{
				return 0 != (NativeWindowMethods.GetWindowLongApi(container.Handle, NativeWindowMethods.GWL_STYLE) & NativeWindowMethods.WS_THICKFRAME);
			}
			catch (DllNotFoundException)
			{
			}
			catch (EntryPointNotFoundException)
			{
			}

			// no user32 (Mono): the form's border style tells
			return null != form && (FormBorderStyle.Sizable == form.FormBorderStyle || FormBorderStyle.SizableToolWindow == form.FormBorderStyle);
		}

		#endregion // CanResizeContainer

		#endregion // Internal Methods

		#region Private Methods

		private void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.Source == this.panels)
				this.NotifyPropChange(StatusBarPropertyIds.Panels, propChange);
			else if (null != this.appearanceHolder && propChange.Source == this.appearanceHolder.RootAppearance)
				this.NotifyPropChange(StatusBarPropertyIds.Appearance, propChange);
			else if (propChange.Source == this.appearances)
				this.NotifyPropChange(StatusBarPropertyIds.Appearances, propChange);
			else if (propChange.Source == this.padding)
				this.NotifyPropChange(StatusBarPropertyIds.Padding, propChange);
		}

		private void DirtyCachedPropertyValues()
		{
			StyleUtils.DirtyCachedPropertyVals(this);

			if (null != this.panels)
			{
				foreach (UltraStatusPanel panel in this.panels)
					panel.DirtyCachedPropertyValues();
			}
		}

		private void DirtyPanelTexts()
		{
			if (null != this.panels)
			{
				foreach (UltraStatusPanel panel in this.panels)
					panel.DirtyText();
			}
		}

		private void DirtyPanelImages()
		{
			if (null != this.panels)
			{
				foreach (UltraStatusPanel panel in this.panels)
					panel.DirtyImage();
			}
		}

		// The panel an element of the status bar belongs to, or null for the status bar's own text.
		private static UltraStatusPanel GetPanel(UIElement element)
		{
			return element.GetContext(typeof(UltraStatusPanel), true) as UltraStatusPanel;
		}

		#endregion // Private Methods

		#region IUIElementImageAndTextProvider Members

		Size IUIElementImageAndTextProvider.GetScaledImageSize(ImageAndTextUIElement element)
		{
			return this.scaledImageSize;
		}

		TextPlacement IUIElementImageAndTextProvider.GetTextPlacement(ImageAndTextUIElement element)
		{
			return TextPlacement.Default;
		}

		ScaleImage IUIElementImageAndTextProvider.ScaleImage(ImageAndTextUIElement element)
		{
			return this.scaleImages;
		}

		bool IUIElementImageAndTextProvider.ShadowImage(ImageAndTextUIElement element)
		{
			return false;
		}

		bool IUIElementImageAndTextProvider.ReserveShadowSpace(ImageAndTextUIElement element)
		{
			return false;
		}

		Image IUIElementImageAndTextProvider.GetImage(ImageAndTextUIElement element)
		{
			MDIButtonUIElement mdiButton = element.GetAncestor(typeof(MDIButtonUIElement)) as MDIButtonUIElement;

			if (null != mdiButton)
				return mdiButton.FormImage;

			UltraStatusPanel panel = GetPanel(element);

			if (null != panel && PanelStyle.Progress == panel.Style)
				return null;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.Image;

			if (null != panel)
				this.ResolvePanelAppearance(panel, ref appearance, ref requestedProps);
			else
				this.ResolveAppearance(ref appearance, ref requestedProps);

			return appearance.GetImage(this.imageList);
		}

		string IUIElementImageAndTextProvider.GetText(ImageAndTextUIElement element)
		{
			MDIButtonUIElement mdiButton = element.GetAncestor(typeof(MDIButtonUIElement)) as MDIButtonUIElement;

			if (null != mdiButton)
				return null != mdiButton.Form ? mdiButton.Form.Text : string.Empty;

			UltraStatusPanel panel = GetPanel(element);

			if (null != panel)
				return panel.DisplayText;

			return this.IsShowingStatusText ? this.statusText : this.Text;
		}

		bool IUIElementImageAndTextProvider.IsMultiLine(ImageAndTextUIElement element)
		{
			return ((IUIElementImageAndTextProvider)this).WrapText(element);
		}

		Size IUIElementImageAndTextProvider.GetTextPadding(ImageAndTextUIElement element)
		{
			return Size.Empty;
		}

		Size IUIElementImageAndTextProvider.GetImagePadding(ImageAndTextUIElement element)
		{
			return Size.Empty;
		}

		Size IUIElementImageAndTextProvider.GetPadding(ImageAndTextUIElement element)
		{
			return Size.Empty;
		}

		// The text and image of a button panel move with the pressed state of its button.
		void IUIElementImageAndTextProvider.AdjustTextDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect)
		{
			ButtonUIElementBase button = element.Parent as ButtonUIElementBase;

			if (null != button)
			{
				Size offset = DrawCache.GetButtonTextOffset(button.ButtonState, button.ButtonStyle, button.ButtonType);
				displayRect.Offset(offset.Width, offset.Height);
			}
		}

		void IUIElementImageAndTextProvider.AdjustImageDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect)
		{
			ButtonUIElementBase button = element.Parent as ButtonUIElementBase;

			if (null != button)
			{
				Size offset = DrawCache.GetButtonImageOffset(button.ButtonState, button.ButtonStyle, button.ButtonType);
				displayRect.Offset(offset.Width, offset.Height);
			}
		}

		bool IUIElementImageAndTextProvider.IsVertical(ImageAndTextUIElement element)
		{
			return false;
		}

		HotkeyPrefix IUIElementImageAndTextProvider.HotkeyPrefix(ImageAndTextUIElement element)
		{
			UltraStatusPanel panel = GetPanel(element);

			if (this.useMnemonic && null != panel && (PanelStyle.Button == panel.Style || PanelStyle.StateButton == panel.Style))
				return HotkeyPrefix.Show;

			return HotkeyPrefix.None;
		}

		bool IUIElementImageAndTextProvider.WrapText(ImageAndTextUIElement element)
		{
			UltraStatusPanel panel = GetPanel(element);

			if (null == panel || DefaultableBoolean.Default == panel.WrapText)
				return this.wrapText;

			return DefaultableBoolean.True == panel.WrapText;
		}

		bool IUIElementImageAndTextProvider.UseTextPlacement(ImageAndTextUIElement element)
		{
			return false;
		}

		bool IUIElementImageAndTextProvider.RotateText(ImageAndTextUIElement element)
		{
			return false;
		}

		UIElementBorderStyle IUIElementProvider.GetBorderStyle(UIElement element)
		{
			return UIElementBorderStyle.None;
		}

		Border3DSide IUIElementProvider.GetBorderSides(UIElement element)
		{
			return Border3DSide.All;
		}

		Cursor IUIElementProvider.GetCursor(UIElement element)
		{
			return null;
		}

		// A key state panel whose key is off is drawn dimmed when its display style says so.
		void IUIElementProvider.InitElementAppearance(UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraStatusPanel panel = GetPanel(element);

			if (null == panel)
			{
				this.ResolveAppearance(ref appearance, ref requestedProps);
				return;
			}

			if (PanelStyle.KeyState == panel.Style && KeyStateDisplayStyle.Dim == panel.KeyStateInfo.DisplayStyle &&
				!panel.KeyStateInfo.Toggled && 0 != (requestedProps & AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = SystemColors.GrayText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			this.ResolvePanelAppearance(panel, ref appearance, ref requestedProps);
		}

		#endregion // IUIElementImageAndTextProvider Members

		#region ISupportInitialize Members

		void ISupportInitialize.BeginInit()
		{
			this.initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			this.initializing = false;

			if (null != this.controlElement && !this.controlElement.Disposed)
				this.controlElement.DirtyChildElements();
		}

		#endregion // ISupportInitialize Members

		#region IUltraLicensedComponent Members

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion // IUltraLicensedComponent Members
	}

	#endregion // UltraStatusBar
}
