/*
 * Supplies a fixed palette for painting toolbars, menus, task panes, galleries, editors, ribbon
 * parts, scrollbars and tabs, with a normal value and a high-contrast value for each color. Each
 * color sits in a private static two-element Color array: element 0 is the normal value and
 * element 1 the high-contrast value. The matching property returns the element picked by
 * CurrentThemeIndex, which asks Utilities.IsHighContrast on each read, so a property follows the
 * setting at the moment of the call rather than at construction. Override properties answer
 * callers that hold the base type; the properties under Instance Colors are not overrides and are
 * reachable only through a reference of this type, such as the one Colors returns. The
 * OutlookNavPane overrides skip the arrays and return Color.Empty in both modes. The two index
 * constants and every array must change together, since an index beyond an array's length throws
 * on read.
 */
using System.Drawing;


namespace Infragistics.Win
{
	/// <summary>
	/// Sealed with a private constructor, so no other class can derive from it or create it; the
	/// only instance comes from the Colors getter. It has no instance fields, so every instance
	/// would return the same values.
	/// </summary>
	public sealed class ScenicRibbonColorTable : MicrosoftColorTable
	{
        #region Theme Indexes

        /// <summary>
        /// Position of the normal value in each color array; CurrentThemeIndex returns it whenever
        /// Utilities.IsHighContrast is false.
        /// </summary>
        private const int ScenicIndex            = 0;
        /// <summary>
        /// Position of the high-contrast value; each array holds exactly two entries, so 1 is the
        /// highest valid index, and any index of 2 or more would make each lookup throw
        /// IndexOutOfRangeException.
        /// </summary>
        private const int HighContrastIndex        = 1;

        #endregion // Theme Indexes

        #region Cached ColorTable

        /// <summary>
        /// Backing field for the shared instance; it is null until the first read of Colors and
        /// this code never resets it.
        /// </summary>
        private static ScenicRibbonColorTable colors;

        #endregion //Cached ColorTable

		/// <summary>
		/// Empty because all color data is static and needs no per-instance setup; being private,
		/// it forces outside callers through Colors.
		/// </summary>
		private ScenicRibbonColorTable()
		{
		}

        #region Colors

        #region AddRemoveHighlight

	/// <summary>
	/// Element 0 uses the three-argument FromArgb, which fixes alpha at 255, so it is opaque red
	/// 255, green 209, blue 120; element 1 uses the system highlight color. The arrays below follow
	/// the same two-slot layout.
	/// </summary>
	private static Color[] addRemoveHighlight = new Color[]
	{
		Color.FromArgb(0xFF, 0xD1, 0x78),
		SystemColors.Highlight
	};

	/// <summary>
	/// Indexes the array on every read with no caching. With high contrast off the index is 0 and
	/// the result is (255,209,120); with it on the index is 1 and the result is
	/// SystemColors.Highlight.
	/// </summary>
	public override System.Drawing.Color AddRemoveHighlight { get { return addRemoveHighlight[CurrentThemeIndex]; } }

        #endregion //AddRemoveHighlight

        #region AddRemoveOpenHighlight

	/// <summary>
	/// Holds the same two values as addRemoveHighlight, but in its own array, so editing one leaves
	/// the other unchanged.
	/// </summary>
	private static Color[] addRemoveOpenHighlight = new Color[]
	{
		Color.FromArgb(0xFF, 0xD1, 0x78),
		SystemColors.Highlight
	};

	/// <summary>
	/// Reads its own array, so it stays independent of AddRemoveHighlight even though both arrays
	/// currently match.
	/// </summary>
	public override System.Drawing.Color AddRemoveOpenHighlight { get { return addRemoveOpenHighlight[CurrentThemeIndex]; } }

        #endregion // AddRemoveOpenHighlight

        #region CurrentThemeIndex

        /// <summary>
        /// Every array lookup in this class goes through this override. It is a plain branch with
        /// no stored result, so a color property reflects a change in the high-contrast setting on
        /// the very next read.
        /// </summary>
        protected override int CurrentThemeIndex
        {
            // Returns only 0 or 1, which are the two valid positions in each array.
            get
            {

                // Checked first, so when high contrast is reported the system-color column wins
                // over the fixed values in every array.
                if (Utilities.IsHighContrast)
                    return HighContrastIndex;

                // Fallback for all other cases; it selects the fixed RGB entries.
                return ScenicIndex;
            }
        }

        #endregion // CurrentThemeIndex

        #region DockAreaGradientDark

	/// <summary>
	/// Normal value (223,233,245); high contrast uses SystemColors.Control. DockAreaGradientLight
	/// holds the same pair, so the two ends are equal in both modes.
	/// </summary>
	private static Color[] dockAreaGradientDark = new Color[]
	{
		Color.FromArgb(0xDF, 0xE9, 0xF5),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (223,233,245) and index 1 gives the system control color.
	/// </summary>
	public override System.Drawing.Color DockAreaGradientDark { get { return dockAreaGradientDark[CurrentThemeIndex]; } }

        #endregion //DockAreaGradientDark

        #region DockAreaGradientLight

	/// <summary>
	/// Identical to dockAreaGradientDark in both slots, so a change meant to give the dock area a
	/// visible ramp has to edit one of these two arrays.
	/// </summary>
	private static Color[] dockAreaGradientLight = new Color[]
	{
		Color.FromArgb(0xDF, 0xE9, 0xF5),
		SystemColors.Control
	};

	/// <summary>
	/// Reads its own array even though it currently matches DockAreaGradientDark.
	/// </summary>
	public override System.Drawing.Color DockAreaGradientLight { get { return dockAreaGradientLight[CurrentThemeIndex]; } }

        #endregion //DockAreaGradientLight

        #region FloatingControlContainerToolbar

	/// <summary>
	/// Same normal value (223,233,245) as the dock area, but high contrast uses ControlDark instead
	/// of Control, so in that mode the container stands apart from a dock area painted with
	/// Control.
	/// </summary>
	private static Color[] floatingControlContainerToolbar = new Color[]
	{
		Color.FromArgb(0xDF, 0xE9, 0xF5),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 1 yields SystemColors.ControlDark rather than the Control that the dock-area
	/// properties return.
	/// </summary>
	public override System.Drawing.Color FloatingControlContainerToolbar { get { return floatingControlContainerToolbar[CurrentThemeIndex]; } }

        #endregion //FloatingControlContainerToolbar

        #region FloatingToolbarCaption

	/// <summary>
	/// Normal (235,242,247) with ControlDark for high contrast; TearawayStrip, MenuHeaderBackColor
	/// and PopupGalleryGroupHeaderBackColor hold the same pair in arrays of their own.
	/// </summary>
	private static Color[] floatingToolbarCaption = new Color[]
	{
		Color.FromArgb(0xEB, 0xF2, 0xF7),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Returns the caption background that FloatingToolbarCaptionText below is paired with.
	/// </summary>
	public override System.Drawing.Color FloatingToolbarCaption { get { return floatingToolbarCaption[CurrentThemeIndex]; } }

        #endregion //FloatingToolbarCaption

        #region FloatingToolbarCaptionText

	/// <summary>
	/// Normal (76,96,122), a darker value than the (235,242,247) caption background; in high
	/// contrast it uses ControlLightLight against the ControlDark background, which reverses which
	/// of the two is lighter.
	/// </summary>
	private static Color[] floatingToolbarCaptionText = new Color[]
	{
		Color.FromArgb(0x4C, 0x60, 0x7A),
		SystemColors.ControlLightLight
	};

	/// <summary>
	/// Index 1 gives SystemColors.ControlLightLight.
	/// </summary>
	public override System.Drawing.Color FloatingToolbarCaptionText { get { return floatingToolbarCaptionText[CurrentThemeIndex]; } }

        #endregion //FloatingToolbarCaptionText

        #region GrabHandleDarkSquare

	/// <summary>
	/// Normal is a neutral gray with all three channels at 160; high contrast uses ControlText.
	/// </summary>
	private static Color[] grabHandleDarkSquare = new Color[]
	{
		Color.FromArgb(0xA0, 0xA0, 0xA0),
		SystemColors.ControlText
	};

	/// <summary>
	/// Index 0 gives (160,160,160).
	/// </summary>
	public override System.Drawing.Color GrabHandleDarkSquare { get { return grabHandleDarkSquare[CurrentThemeIndex]; } }

        #endregion //GrabHandleDarkSquare

        #region GrabHandleLightSquare

	/// <summary>
	/// Normal is opaque white (255,255,255); the high-contrast slot is Color.Transparent, whose
	/// alpha is 0, so anything painted with it in that mode leaves the background showing and only
	/// the dark squares remain visible.
	/// </summary>
	private static Color[] grabHandleLightSquare = new Color[]
	{
		Color.FromArgb(0xFF, 0xFF, 0xFF),
		Color.Transparent
	};

	/// <summary>
	/// Returns Transparent in high contrast, which makes the light squares paint nothing.
	/// </summary>
	public override System.Drawing.Color GrabHandleLightSquare { get { return grabHandleLightSquare[CurrentThemeIndex]; } }

        #endregion //GrabHandleLightSquare

        #region HighlightMouseDownGradientDark

	/// <summary>
	/// Normal (245,187,86), the same as pressedGradientDark, buttonPressedGradientDark and the
	/// other pressed-dark arrays; high contrast uses Highlight.
	/// </summary>
	private static Color[] highlightMouseDownGradientDark = new Color[]
	{
		Color.FromArgb(0xF5, 0xBB, 0x56),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (245,187,86).
	/// </summary>
	public override System.Drawing.Color HighlightMouseDownGradientDark { get { return highlightMouseDownGradientDark[CurrentThemeIndex]; } }

        #endregion //HighlightMouseDownGradientDark

        #region HighlightMouseDownGradientLight

	/// <summary>
	/// Normal (242,241,178), which matches highlightPressedTaskPaneNavigationAreaButton and
	/// pressedGradientLight; high contrast uses Highlight for both ends, so the mouse-down pair is
	/// flat in that mode.
	/// </summary>
	private static Color[] highlightMouseDownGradientLight = new Color[]
	{
		Color.FromArgb(0xF2, 0xF1, 0xB2),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 1 gives the same Highlight as HighlightMouseDownGradientDark.
	/// </summary>
	public override System.Drawing.Color HighlightMouseDownGradientLight { get { return highlightMouseDownGradientLight[CurrentThemeIndex]; } }

        #endregion //HighlightMouseDownGradientLight

        #region HighlightNotPressedGradientDark

	/// <summary>
	/// Normal (255,255,192). Despite its name, this entry has higher channel values than the Light
	/// entry (255,206,105), so the values, not the names, decide which end is brighter.
	/// </summary>
	private static Color[] highlightNotPressedGradientDark = new Color[]
	{
		Color.FromArgb(0xFF, 0xFF, 0xC0),
		SystemColors.Highlight
	};

	/// <summary>
	/// Returns (255,255,192) in normal mode, the brighter of the not-pressed pair.
	/// </summary>
	public override System.Drawing.Color HighlightNotPressedGradientDark { get { return highlightNotPressedGradientDark[CurrentThemeIndex]; } }

        #endregion //HighlightNotPressedGradientDark

        #region HighlightNotPressedGradientLight

	/// <summary>
	/// Normal (255,206,105), the darker end of this pair; the same value appears in
	/// buttonHighlightGradientDark and popupGalleryItemHotTrackedGradientDark.
	/// </summary>
	private static Color[] highlightNotPressedGradientLight = new Color[]
	{
		Color.FromArgb(0xFF, 0xCE, 0x69),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,206,105).
	/// </summary>
	public override System.Drawing.Color HighlightNotPressedGradientLight { get { return highlightNotPressedGradientLight[CurrentThemeIndex]; } }

        #endregion //HighlightNotPressedGradientLight

        #region HighlightNotPressedTaskPaneNavigationAreaButton

	/// <summary>
	/// Normal (255,255,238), nearly white with a reduced blue channel; buttonHighlightGradientLight
	/// holds the same value.
	/// </summary>
	private static Color[] highlightNotPressedTaskPaneNavigationAreaButton = new Color[]
	{
		Color.FromArgb(0xFF, 0xFF, 0xEE),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 1 gives SystemColors.Highlight.
	/// </summary>
	public override System.Drawing.Color HighlightNotPressedTaskPaneNavigationAreaButton { get { return highlightNotPressedTaskPaneNavigationAreaButton[CurrentThemeIndex]; } }

        #endregion //HighlightNotPressedTaskPaneNavigationAreaButton

        #region HighlightPopupMenuItem

	/// <summary>
	/// Normal (255,231,162); high contrast uses Highlight.
	/// </summary>
	private static Color[] highlightPopupMenuItem = new Color[]
	{
		Color.FromArgb(0xFF, 0xE7, 0xA2),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,231,162).
	/// </summary>
	public override System.Drawing.Color HighlightPopupMenuItem { get { return highlightPopupMenuItem[CurrentThemeIndex]; } }

        #endregion //HighlightPopupMenuItem

        #region HighlightPressedGradientDark

	/// <summary>
	/// Normal (240,224,137); the matching Light entry (253,252,248) is close to white, so in normal
	/// mode this pair spans a wide range.
	/// </summary>
	private static Color[] highlightPressedGradientDark = new Color[]
	{
		Color.FromArgb(0xF0, 0xE0, 0x89),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (240,224,137).
	/// </summary>
	public override System.Drawing.Color HighlightPressedGradientDark { get { return highlightPressedGradientDark[CurrentThemeIndex]; } }

        #endregion //HighlightPressedGradientDark

        #region HighlightPressedGradientLight

	/// <summary>
	/// Normal (253,252,248); high contrast uses Highlight, the same as its Dark partner, so that
	/// pair is flat in that mode.
	/// </summary>
	private static Color[] highlightPressedGradientLight = new Color[]
	{
		Color.FromArgb(0xFD, 0xFC, 0xF8),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (253,252,248).
	/// </summary>
	public override System.Drawing.Color HighlightPressedGradientLight { get { return highlightPressedGradientLight[CurrentThemeIndex]; } }

        #endregion //HighlightPressedGradientLight

        #region HighlightPressedTaskPaneNavigationAreaButton

	/// <summary>
	/// Normal (242,241,178), equal to the mouse-down light value, so a pressed navigation button
	/// shares that tint with the mouse-down gradient.
	/// </summary>
	private static Color[] highlightPressedTaskPaneNavigationAreaButton = new Color[]
	{
		Color.FromArgb(0xF2, 0xF1, 0xB2),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 1 gives SystemColors.Highlight.
	/// </summary>
	public override System.Drawing.Color HighlightPressedTaskPaneNavigationAreaButton { get { return highlightPressedTaskPaneNavigationAreaButton[CurrentThemeIndex]; } }

        #endregion //HighlightPressedTaskPaneNavigationAreaButton

        #region HighlightQuickCustomizeFloating

	/// <summary>
	/// Normal (255,224,130), shared with highlightTaskPaneScrollButton, menuItemCheckmark and
	/// contextMenuImageBackColor, each stored separately.
	/// </summary>
	private static Color[] highlightQuickCustomizeFloating = new Color[]
	{
		Color.FromArgb(0xFF, 0xE0, 0x82),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,224,130).
	/// </summary>
	public override System.Drawing.Color HighlightQuickCustomizeFloating { get { return highlightQuickCustomizeFloating[CurrentThemeIndex]; } }

        #endregion //HighlightQuickCustomizeFloating

        #region HighlightQuickCustomizeGradientDark

	/// <summary>
	/// Normal (255,219,120); its partner QuickCustomizeGradientLight is (255,250,196), which is
	/// higher in green and blue.
	/// </summary>
	private static Color[] highlightQuickCustomizeGradientDark = new Color[]
	{
		Color.FromArgb(0xFF, 0xDB, 0x78),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,219,120).
	/// </summary>
	public override System.Drawing.Color HighlightQuickCustomizeGradientDark { get { return highlightQuickCustomizeGradientDark[CurrentThemeIndex]; } }

        #endregion //HighlightQuickCustomizeGradientDark

        #region HighlightQuickCustomizeGradientLight

	/// <summary>
	/// Normal (255,250,196); high contrast uses Highlight for both ends of the pair.
	/// </summary>
	private static Color[] highlightQuickCustomizeGradientLight = new Color[]
	{
		Color.FromArgb(0xFF, 0xFA, 0xC4),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,250,196).
	/// </summary>
	public override System.Drawing.Color HighlightQuickCustomizeGradientLight { get { return highlightQuickCustomizeGradientLight[CurrentThemeIndex]; } }

        #endregion //HighlightQuickCustomizeGradientLight

        #region HighlightTaskPaneScrollButton

	/// <summary>
	/// Fill for a highlighted task-pane scroll button: normal (255,224,130), high contrast
	/// Highlight.
	/// </summary>
	private static Color[] highlightTaskPaneScrollButton = new Color[]
	{
		Color.FromArgb(0xFF, 0xE0, 0x82),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,224,130).
	/// </summary>
	public override System.Drawing.Color HighlightTaskPaneScrollButton { get { return highlightTaskPaneScrollButton[CurrentThemeIndex]; } }

        #endregion //HighlightTaskPaneScrollButton

        #region HighlightTaskPaneScrollButtonBorder

	/// <summary>
	/// Border (242,149,54) in normal mode; high contrast uses HighlightText while the fill above
	/// uses Highlight, so border and fill take different system colors in that mode.
	/// </summary>
	private static Color[] highlightTaskPaneScrollButtonBorder = new Color[]
	{
		Color.FromArgb(0xF2, 0x95, 0x36),
		SystemColors.HighlightText
	};

	/// <summary>
	/// Index 1 gives SystemColors.HighlightText.
	/// </summary>
	public override System.Drawing.Color HighlightTaskPaneScrollButtonBorder { get { return highlightTaskPaneScrollButtonBorder[CurrentThemeIndex]; } }

        #endregion //HighlightTaskPaneScrollButtonBorder

        #region MainMenuBarGradientDark

	/// <summary>
	/// Normal (220,231,245); the Light partner (247,251,255) is higher in every channel.
	/// </summary>
	private static Color[] mainMenuBarGradientDark = new Color[]
	{
		Color.FromArgb(0xDC, 0xE7, 0xF5),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (220,231,245).
	/// </summary>
	public override System.Drawing.Color MainMenuBarGradientDark { get { return mainMenuBarGradientDark[CurrentThemeIndex]; } }

        #endregion //MainMenuBarGradientDark

        #region MainMenuBarGradientLight

	/// <summary>
	/// Normal (247,251,255), the same as toolbarGradientLight; high contrast uses Control for both
	/// bar ends.
	/// </summary>
	private static Color[] mainMenuBarGradientLight = new Color[]
	{
		Color.FromArgb(0xF7, 0xFB, 0xFF),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (247,251,255).
	/// </summary>
	public override System.Drawing.Color MainMenuBarGradientLight { get { return mainMenuBarGradientLight[CurrentThemeIndex]; } }

        #endregion //MainMenuBarGradientLight

        #region MainMenuToolDisabledForecolor

	/// <summary>
	/// Normal is a neutral gray with each channel at 141; high contrast uses GrayText.
	/// toolDisabledForecolor holds the same pair.
	/// </summary>
	private static Color[] mainMenuToolDisabledForecolor = new Color[]
	{
		Color.FromArgb(0x8D, 0x8D, 0x8D),
		SystemColors.GrayText
	};

	/// <summary>
	/// Index 0 gives (141,141,141).
	/// </summary>
	public override System.Drawing.Color MainMenuToolDisabledForecolor { get { return mainMenuToolDisabledForecolor[CurrentThemeIndex]; } }

        #endregion //MainMenuToolDisabledForecolor

        #region MainMenuToolForecolor

	/// <summary>
	/// Color.Black in normal mode and ControlText in high contrast.
	/// </summary>
	private static Color[] mainMenuToolForecolor = new Color[]
	{
		Color.Black,
		SystemColors.ControlText
	};

	/// <summary>
	/// Index 0 gives Color.Black.
	/// </summary>
	public override System.Drawing.Color MainMenuToolForecolor { get { return mainMenuToolForecolor[CurrentThemeIndex]; } }

        #endregion //MainMenuToolForecolor

        #region MainMenuToolHighlightForecolor

	private static Color[] mainMenuToolHighlightForecolor = new Color[]
	{
		Color.Black,
		SystemColors.Highlight
	};

	public override System.Drawing.Color MainMenuToolHighlightForecolor { get { return mainMenuToolHighlightForecolor[CurrentThemeIndex]; } }

        #endregion //MainMenuToolHighlightForecolor

        #region MainMenuToolHighlightPressedForecolor

	private static Color[] mainMenuToolHighlightPressedForecolor = new Color[]
	{
		Color.Black,
		SystemColors.Highlight
	};

	public override System.Drawing.Color MainMenuToolHighlightPressedForecolor { get { return mainMenuToolHighlightPressedForecolor[CurrentThemeIndex]; } }

        #endregion //MainMenuToolHighlightPressedForecolor

        #region MenuDroppedBackColor

	/// <summary>
	/// Normal (252,252,252), a near-white neutral; high contrast uses SystemColors.Menu.
	/// </summary>
	private static Color[] menuDroppedBackColor = new Color[]
	{
		Color.FromArgb(0xFC, 0xFC, 0xFC),
		SystemColors.Menu
	};

	/// <summary>
	/// Index 1 gives SystemColors.Menu.
	/// </summary>
	public override System.Drawing.Color MenuDroppedBackColor { get { return menuDroppedBackColor[CurrentThemeIndex]; } }

        #endregion //MenuDroppedBackColor

        #region MenuExpandButtonGradientDark

	/// <summary>
	/// Normal (221,231,247); high contrast Control. popupMenuScrollItemGradientDark holds the same
	/// pair.
	/// </summary>
	private static Color[] menuExpandButtonGradientDark = new Color[]
	{
		Color.FromArgb(0xDD, 0xE7, 0xF7),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (221,231,247).
	/// </summary>
	public override System.Drawing.Color MenuExpandButtonGradientDark { get { return menuExpandButtonGradientDark[CurrentThemeIndex]; } }

        #endregion //MenuExpandButtonGradientDark

        #region MenuExpandButtonGradientLight

	/// <summary>
	/// Normal (245,255,255); it is the same as popupMenuScrollItemGradientLight.
	/// </summary>
	private static Color[] menuExpandButtonGradientLight = new Color[]
	{
		Color.FromArgb(0xF5, 0xFF, 0xFF),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (245,255,255).
	/// </summary>
	public override System.Drawing.Color MenuExpandButtonGradientLight { get { return menuExpandButtonGradientLight[CurrentThemeIndex]; } }

        #endregion //MenuExpandButtonGradientLight

        #region MenuIconAreaExpandedGradientDark

	/// <summary>
	/// Normal (220,231,245) and high contrast Window; the Light entry is identical, so the expanded
	/// icon area is one flat color in both modes.
	/// </summary>
	private static Color[] menuIconAreaExpandedGradientDark = new Color[]
	{
		Color.FromArgb(0xDC, 0xE7, 0xF5),
		SystemColors.Window
	};

	/// <summary>
	/// Index 1 gives SystemColors.Window.
	/// </summary>
	public override System.Drawing.Color MenuIconAreaExpandedGradientDark { get { return menuIconAreaExpandedGradientDark[CurrentThemeIndex]; } }

        #endregion //MenuIconAreaExpandedGradientDark

        #region MenuIconAreaExpandedGradientLight

	/// <summary>
	/// Same pair as menuIconAreaExpandedGradientDark, stored separately.
	/// </summary>
	private static Color[] menuIconAreaExpandedGradientLight = new Color[]
	{
		Color.FromArgb(0xDC, 0xE7, 0xF5),
		SystemColors.Window
	};

	/// <summary>
	/// Index 0 gives (220,231,245).
	/// </summary>
	public override System.Drawing.Color MenuIconAreaExpandedGradientLight { get { return menuIconAreaExpandedGradientLight[CurrentThemeIndex]; } }

        #endregion //MenuIconAreaExpandedGradientLight

        #region MenuIconAreaGradientDark

	/// <summary>
	/// Normal (243,247,251); the Light entry repeats it, so the collapsed icon area is also flat,
	/// just lighter than the expanded one.
	/// </summary>
	private static Color[] menuIconAreaGradientDark = new Color[]
	{
		Color.FromArgb(0xF3, 0xF7, 0xFB),
		SystemColors.Window
	};

	/// <summary>
	/// Index 0 gives (243,247,251).
	/// </summary>
	public override System.Drawing.Color MenuIconAreaGradientDark { get { return menuIconAreaGradientDark[CurrentThemeIndex]; } }

        #endregion //MenuIconAreaGradientDark

        #region MenuIconAreaGradientLight

	/// <summary>
	/// Same values as menuIconAreaGradientDark.
	/// </summary>
	private static Color[] menuIconAreaGradientLight = new Color[]
	{
		Color.FromArgb(0xF3, 0xF7, 0xFB),
		SystemColors.Window
	};

	/// <summary>
	/// Index 1 gives SystemColors.Window.
	/// </summary>
	public override System.Drawing.Color MenuIconAreaGradientLight { get { return menuIconAreaGradientLight[CurrentThemeIndex]; } }

        #endregion //MenuIconAreaGradientLight

        #region MenuItemCheckmark

	/// <summary>
	/// Normal (255,224,130); high contrast ControlText. menuItemCheckmarkHighlight currently holds
	/// the same pair, so a checkmark looks the same whether highlighted or not.
	/// </summary>
	private static Color[] menuItemCheckmark = new Color[]
	{
		Color.FromArgb(0xFF, 0xE0, 0x82),
		SystemColors.ControlText
	};

	/// <summary>
	/// Index 0 gives (255,224,130).
	/// </summary>
	public override System.Drawing.Color MenuItemCheckmark { get { return menuItemCheckmark[CurrentThemeIndex]; } }

        #endregion //MenuItemCheckmark

        #region MenuItemCheckmarkHighlight

	/// <summary>
	/// Separate array with the same two values as menuItemCheckmark, so it can diverge later
	/// without touching the plain checkmark.
	/// </summary>
	private static Color[] menuItemCheckmarkHighlight = new Color[]
	{
		Color.FromArgb(0xFF, 0xE0, 0x82),
		SystemColors.ControlText
	};

	/// <summary>
	/// Index 1 gives SystemColors.ControlText.
	/// </summary>
	public override System.Drawing.Color MenuItemCheckmarkHighlight { get { return menuItemCheckmarkHighlight[CurrentThemeIndex]; } }

        #endregion //MenuItemCheckmarkHighlight

        #region OutlookNavPaneBorder

	/// <summary>
	/// Does not use an array or CurrentThemeIndex: this and every OutlookNavPane override below
	/// return Color.Empty in both modes. Color.Empty has IsEmpty set to true, which tells it apart
	/// from Color.Transparent, whose IsEmpty is false.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneBorder { get { return Color.Empty; } }

        #endregion //OutlookNavPaneBorder

        #region OutlookNavPaneCollapsedGroupAreaBackColor

	/// <summary>
	/// Color.Empty in both modes; adding a themed value here means adding a two-element array and
	/// indexing it like the properties above.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneCollapsedGroupAreaBackColor { get { return Color.Empty; } }

        #endregion //OutlookNavPaneCollapsedGroupAreaBackColor

        #region OutlookNavPaneCollapsedGroupAreaPressedBackColor

	/// <summary>
	/// Returns Color.Empty, so pressed and unpressed collapsed-area back colors cannot be told
	/// apart through this table.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneCollapsedGroupAreaPressedBackColor { get { return Color.Empty; } }

        #endregion //OutlookNavPaneCollapsedGroupAreaPressedBackColor

        #region OutlookNavPaneCollapsedGroupAreaSelectedBackColor

	/// <summary>
	/// Color.Empty, the same as the plain and pressed collapsed-area colors.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneCollapsedGroupAreaSelectedBackColor { get { return Color.Empty; } }

        #endregion //OutlookNavPaneCollapsedGroupAreaSelectedBackColor

        #region OutlookNavPaneCurrentGroupHeaderForecolor

	/// <summary>
	/// Color.Empty regardless of the high-contrast setting.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneCurrentGroupHeaderForecolor { get { return Color.Empty; } }

        #endregion //OutlookNavPaneCurrentGroupHeaderForecolor

        #region OutlookNavPaneCurrentGroupHeaderGradientDark

	/// <summary>
	/// Both ends of the current group header pair return Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneCurrentGroupHeaderGradientDark { get { return Color.Empty; } }

        #endregion //OutlookNavPaneCurrentGroupHeaderGradientDark

        #region OutlookNavPaneCurrentGroupHeaderGradientLight

	/// <summary>
	/// Color.Empty, matching its Dark partner.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneCurrentGroupHeaderGradientLight { get { return Color.Empty; } }

        #endregion //OutlookNavPaneCurrentGroupHeaderGradientLight

        #region OutlookNavPaneExpansionButtonForeColor

	/// <summary>
	/// Color.Empty; this override, like the others in this group, never reads
	/// Utilities.IsHighContrast.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneExpansionButtonForeColor { get { return Color.Empty;} }

        #endregion //OutlookNavPaneExpansionButtonForeColor

        #region OutlookNavPaneExpansionButtonHotGradientDark

	/// <summary>
	/// Color.Empty for the hot expansion-button pair as well.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneExpansionButtonHotGradientDark { get { return Color.Empty; } }

        #endregion //OutlookNavPaneExpansionButtonHotGradientDark

        #region OutlookNavPaneExpansionButtonHotGradientLight

	/// <summary>
	/// Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneExpansionButtonHotGradientLight { get { return Color.Empty; } }

        #endregion //OutlookNavPaneExpansionButtonHotGradientLight

        #region OutlookNavPaneExpansionButtonPressedGradientDark

	/// <summary>
	/// The pressed expansion-button pair also returns Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneExpansionButtonPressedGradientDark { get { return Color.Empty; } }

        #endregion //OutlookNavPaneExpansionButtonPressedGradientDark

        #region OutlookNavPaneExpansionButtonPressedGradientLight

	/// <summary>
	/// Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneExpansionButtonPressedGradientLight { get { return Color.Empty; } }

        #endregion //OutlookNavPaneExpansionButtonPressedGradientLight

        #region OutlookNavPaneGroupHeaderForecolor

	/// <summary>
	/// Color.Empty for every group-header fore and gradient color in this group.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneGroupHeaderForecolor { get { return Color.Empty; } }

        #endregion //OutlookNavPaneGroupHeaderForecolor

        #region OutlookNavPaneGroupHeaderGradientDark

	/// <summary>
	/// Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneGroupHeaderGradientDark { get { return Color.Empty; } }

        #endregion //OutlookNavPaneGroupHeaderGradientDark

        #region OutlookNavPaneGroupHeaderGradientLight

	/// <summary>
	/// Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneGroupHeaderGradientLight { get { return Color.Empty; } }

        #endregion //OutlookNavPaneGroupHeaderGradientLight

        #region OutlookNavPaneHotGroupHeaderForecolor

	/// <summary>
	/// The hot header states return Color.Empty as well.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneHotGroupHeaderForecolor { get { return Color.Empty; } }

        #endregion //OutlookNavPaneHotGroupHeaderForecolor

        #region OutlookNavPaneHotGroupHeaderGradientDark

	/// <summary>
	/// Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneHotGroupHeaderGradientDark { get { return Color.Empty; } }

        #endregion //OutlookNavPaneHotGroupHeaderGradientDark

        #region OutlookNavPaneHotGroupHeaderGradientLight

	/// <summary>
	/// Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneHotGroupHeaderGradientLight { get { return Color.Empty; } }

        #endregion //OutlookNavPaneHotGroupHeaderGradientLight

        #region OutlookNavPaneHotLabelItemGradientDark

	/// <summary>
	/// Color.Empty for the hot label-item pair.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneHotLabelItemGradientDark { get { return Color.Empty; } }

        #endregion //OutlookNavPaneHotLabelItemGradientDark

        #region OutlookNavPaneHotLabelItemGradientLight

	/// <summary>
	/// Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneHotLabelItemGradientLight { get { return Color.Empty; } }

        #endregion //OutlookNavPaneHotLabelItemGradientLight

        #region OutlookNavPaneHotOverflowButtonGradientDark

	/// <summary>
	/// Color.Empty for the hot overflow-button pair.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneHotOverflowButtonGradientDark { get { return Color.Empty; } }

        #endregion //OutlookNavPaneHotOverflowButtonGradientDark

        #region OutlookNavPaneHotOverflowButtonGradientLight

	/// <summary>
	/// Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneHotOverflowButtonGradientLight { get { return Color.Empty; } }

        #endregion //OutlookNavPaneHotOverflowButtonGradientLight

        #region OutlookNavPaneHotSelectedGroupHeaderForecolor

	/// <summary>
	/// Color.Empty for the hot selected header colors.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneHotSelectedGroupHeaderForecolor { get { return Color.Empty; } }

        #endregion //OutlookNavPaneHotSelectedGroupHeaderForecolor

        #region OutlookNavPaneHotSelectedGroupHeaderGradientDark

	/// <summary>
	/// Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneHotSelectedGroupHeaderGradientDark { get { return Color.Empty; } }

        #endregion //OutlookNavPaneHotSelectedGroupHeaderGradientDark

        #region OutlookNavPaneHotSelectedGroupHeaderGradientLight

	/// <summary>
	/// Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneHotSelectedGroupHeaderGradientLight { get { return Color.Empty; } }

        #endregion //OutlookNavPaneHotSelectedGroupHeaderGradientLight

        #region OutlookNavPaneItemAreaBackcolor

	/// <summary>
	/// Item area back color is Color.Empty as well.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneItemAreaBackcolor { get { return Color.Empty; } }

        #endregion //OutlookNavPaneItemAreaBackcolor

        #region OutlookNavPaneOverflowButtonBackcolor

	/// <summary>
	/// Overflow button back color is Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneOverflowButtonBackcolor { get { return Color.Empty; } }

        #endregion //OutlookNavPaneOverflowButtonBackcolor

        #region OutlookNavPanePressedGroupHeaderForecolor

	/// <summary>
	/// The pressed header colors return Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPanePressedGroupHeaderForecolor { get { return Color.Empty; } }

        #endregion //OutlookNavPanePressedGroupHeaderForecolor

        #region OutlookNavPanePressedGroupHeaderGradientDark

	/// <summary>
	/// Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPanePressedGroupHeaderGradientDark { get { return Color.Empty; } }

        #endregion //OutlookNavPanePressedGroupHeaderGradientDark

        #region OutlookNavPanePressedGroupHeaderGradientLight

	/// <summary>
	/// Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPanePressedGroupHeaderGradientLight { get { return Color.Empty; } }

        #endregion //OutlookNavPanePressedGroupHeaderGradientLight

        #region OutlookNavPanePressedOverflowButtonGradientDark

	/// <summary>
	/// The pressed overflow-button pair returns Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPanePressedOverflowButtonGradientDark { get { return Color.Empty; } }

        #endregion //OutlookNavPanePressedOverflowButtonGradientDark

        #region OutlookNavPanePressedOverflowButtonGradientLight

	/// <summary>
	/// Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPanePressedOverflowButtonGradientLight { get { return Color.Empty; } }

        #endregion //OutlookNavPanePressedOverflowButtonGradientLight

        #region OutlookNavPaneSelectedGroupHeaderForecolor

	/// <summary>
	/// The selected header colors return Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneSelectedGroupHeaderForecolor { get { return Color.Empty; } }

        #endregion //OutlookNavPaneSelectedGroupHeaderForecolor

        #region OutlookNavPaneSelectedGroupHeaderGradientDark

	/// <summary>
	/// Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneSelectedGroupHeaderGradientDark { get { return Color.Empty; } }

        #endregion //OutlookNavPaneSelectedGroupHeaderGradientDark

        #region OutlookNavPaneSelectedGroupHeaderGradientLight

	/// <summary>
	/// Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneSelectedGroupHeaderGradientLight { get { return Color.Empty; } }

        #endregion //OutlookNavPaneSelectedGroupHeaderGradientLight

        #region OutlookNavPaneSelectedOverflowButtonGradientDark

	/// <summary>
	/// The selected overflow-button pair returns Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneSelectedOverflowButtonGradientDark { get { return Color.Empty; } }

        #endregion //OutlookNavPaneSelectedOverflowButtonGradientDark

        #region OutlookNavPaneSelectedOverflowButtonGradientLight

	/// <summary>
	/// Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneSelectedOverflowButtonGradientLight { get { return Color.Empty; } }

        #endregion //OutlookNavPaneSelectedOverflowButtonGradientLight

        #region OutlookNavPaneSplitterGradientDark

	/// <summary>
	/// The splitter gradient and all three splitter square colors return Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneSplitterGradientDark { get { return Color.Empty; } }

        #endregion //OutlookNavPaneSplitterGradientDark

        #region OutlookNavPaneSplitterGradientLight

	/// <summary>
	/// Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneSplitterGradientLight { get { return Color.Empty; } }

        #endregion //OutlookNavPaneSplitterGradientLight

        #region OutlookNavPaneSplitterDarkSquare

	/// <summary>
	/// Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneSplitterDarkSquare { get { return Color.Empty; } }

        #endregion //OutlookNavPaneSplitterDarkSquare

        #region OutlookNavPaneSplitterLightSquare

	/// <summary>
	/// Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneSplitterLightSquare { get { return Color.Empty; } }

        #endregion //OutlookNavPaneSplitterLightSquare

        #region OutlookNavPaneSplitterMiddleSquare

	/// <summary>
	/// Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneSplitterMiddleSquare { get { return Color.Empty; } }

        #endregion //OutlookNavPaneSplitterMiddleSquare

        #region OutlookNavPaneLabelItemGradientDark

	/// <summary>
	/// The label-item pair returns Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneLabelItemGradientDark { get { return Color.Empty; } }

        #endregion //OutlookNavPaneLabelItemGradientDark

        #region OutlookNavPaneLabelItemGradientLight

	/// <summary>
	/// Color.Empty.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneLabelItemGradientLight { get { return Color.Empty; } }

        #endregion //OutlookNavPaneLabelItemGradientLight

        #region OutlookNavPaneItemWithNoImageForeColor

	/// <summary>
	/// The last of the Color.Empty overrides; the themed arrays resume with PopupMenuBorder.
	/// </summary>
	public override System.Drawing.Color OutlookNavPaneItemWithNoImageForeColor { get { return Color.Empty; } }

        #endregion //OutlookNavPaneItemWithNoImageForeColor

        #region PopupMenuBorder

	/// <summary>
	/// Normal (132,146,166); high contrast uses MenuText. taskPaneBorder and
	/// popupGalleryControlBorderColor share the normal value but use ControlDark for high contrast.
	/// </summary>
	private static Color[] popupMenuBorder = new Color[]
	{
		Color.FromArgb(0x84, 0x92, 0xA6),
		SystemColors.MenuText
	};

	/// <summary>
	/// Index 1 gives SystemColors.MenuText, which differs from the ControlDark that TaskPaneBorder
	/// returns in that mode.
	/// </summary>
	public override System.Drawing.Color PopupMenuBorder { get { return popupMenuBorder[CurrentThemeIndex]; } }

        #endregion //PopupMenuBorder

        #region PopupMenuToolOpenForecolor

	/// <summary>
	/// Black in normal mode and HighlightText in high contrast, pairing with the Highlight fills of
	/// the open-tool gradient below.
	/// </summary>
	private static Color[] popupMenuToolOpenForecolor = new Color[]
	{
		Color.Black,
		SystemColors.HighlightText
	};

	/// <summary>
	/// Index 1 gives SystemColors.HighlightText.
	/// </summary>
	public override System.Drawing.Color PopupMenuToolOpenForecolor { get { return popupMenuToolOpenForecolor[CurrentThemeIndex]; } }

        #endregion //PopupMenuToolOpenForecolor

        #region PopupMenuToolOpenGradientDark

	/// <summary>
	/// Normal (255,196,93); buttonCheckedGradientDark, editorButtonPressedGradientDark and
	/// popupGalleryItemSelectedGradientDark hold the same pair.
	/// </summary>
	private static Color[] popupMenuToolOpenGradientDark = new Color[]
	{
		Color.FromArgb(0xFF, 0xC4, 0x5D),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,196,93).
	/// </summary>
	public override System.Drawing.Color PopupMenuToolOpenGradientDark { get { return popupMenuToolOpenGradientDark[CurrentThemeIndex]; } }

        #endregion //PopupMenuToolOpenGradientDark

        #region PopupMenuToolOpenGradientLight

	/// <summary>
	/// Normal (255,209,120), equal to addRemoveHighlight and buttonCheckedGradientLight.
	/// </summary>
	private static Color[] popupMenuToolOpenGradientLight = new Color[]
	{
		Color.FromArgb(0xFF, 0xD1, 0x78),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,209,120).
	/// </summary>
	public override System.Drawing.Color PopupMenuToolOpenGradientLight { get { return popupMenuToolOpenGradientLight[CurrentThemeIndex]; } }

        #endregion //PopupMenuToolOpenGradientLight

        #region PressedGradientDark

	/// <summary>
	/// Normal (245,187,86), equal to highlightMouseDownGradientDark; high contrast Highlight.
	/// </summary>
	private static Color[] pressedGradientDark = new Color[]
	{
		Color.FromArgb(0xF5, 0xBB, 0x56),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (245,187,86).
	/// </summary>
	public override System.Drawing.Color PressedGradientDark { get { return pressedGradientDark[CurrentThemeIndex]; } }

        #endregion //PressedGradientDark

        #region PressedGradientLight

	/// <summary>
	/// Normal (242,241,178); together with its Dark partner it matches the mouse-down pair value
	/// for value.
	/// </summary>
	private static Color[] pressedGradientLight = new Color[]
	{
		Color.FromArgb(0xF2, 0xF1, 0xB2),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 1 gives SystemColors.Highlight.
	/// </summary>
	public override System.Drawing.Color PressedGradientLight { get { return pressedGradientLight[CurrentThemeIndex]; } }

        #endregion //PressedGradientLight

        #region QuickCustomizeForecolor

	/// <summary>
	/// Normal (75,104,136); high contrast uses ControlText.
	/// </summary>
	private static Color[] quickCustomizeForecolor = new Color[]
	{
		Color.FromArgb(0x4B, 0x68, 0x88),
		SystemColors.ControlText
	};

	/// <summary>
	/// Index 0 gives (75,104,136).
	/// </summary>
	public override System.Drawing.Color QuickCustomizeForecolor { get { return quickCustomizeForecolor[CurrentThemeIndex]; } }

        #endregion //QuickCustomizeForecolor

        #region QuickCustomizeGradientDark

	/// <summary>
	/// Normal (223,233,245); its Light partner is (209,218,231), which is lower in every channel,
	/// so here the Light end is the darker one.
	/// </summary>
	private static Color[] quickCustomizeGradientDark = new Color[]
	{
		Color.FromArgb(0xDF, 0xE9, 0xF5),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (223,233,245).
	/// </summary>
	public override System.Drawing.Color QuickCustomizeGradientDark { get { return quickCustomizeGradientDark[CurrentThemeIndex]; } }

        #endregion //QuickCustomizeGradientDark

        #region QuickCustomizeGradientLight

	/// <summary>
	/// Normal (209,218,231), the same as toolbarGradientDark; high contrast Control for both
	/// quick-customize ends.
	/// </summary>
	private static Color[] quickCustomizeGradientLight = new Color[]
	{
		Color.FromArgb(0xD1, 0xDA, 0xE7),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (209,218,231).
	/// </summary>
	public override System.Drawing.Color QuickCustomizeGradientLight { get { return quickCustomizeGradientLight[CurrentThemeIndex]; } }

        #endregion //QuickCustomizeGradientLight

        #region QuickCustomizeOpenFloating

	/// <summary>
	/// Normal (255,198,98), shared with quickCustomizeOpenGradientDark.
	/// </summary>
	private static Color[] quickCustomizeOpenFloating = new Color[]
	{
		Color.FromArgb(0xFF, 0xC6, 0x62),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 1 gives SystemColors.Highlight.
	/// </summary>
	public override System.Drawing.Color QuickCustomizeOpenFloating { get { return quickCustomizeOpenFloating[CurrentThemeIndex]; } }

        #endregion //QuickCustomizeOpenFloating

        #region QuickCustomizeOpenGradientDark

	/// <summary>
	/// Same pair as quickCustomizeOpenFloating, in a separate array.
	/// </summary>
	private static Color[] quickCustomizeOpenGradientDark = new Color[]
	{
		Color.FromArgb(0xFF, 0xC6, 0x62),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,198,98).
	/// </summary>
	public override System.Drawing.Color QuickCustomizeOpenGradientDark { get { return quickCustomizeOpenGradientDark[CurrentThemeIndex]; } }

        #endregion //QuickCustomizeOpenGradientDark

        #region QuickCustomizeOpenGradientLight

	/// <summary>
	/// Normal (255,215,129), which is higher in green and blue than its Dark partner (255,198,98).
	/// </summary>
	private static Color[] quickCustomizeOpenGradientLight = new Color[]
	{
		Color.FromArgb(0xFF, 0xD7, 0x81),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,215,129).
	/// </summary>
	public override System.Drawing.Color QuickCustomizeOpenGradientLight { get { return quickCustomizeOpenGradientLight[CurrentThemeIndex]; } }

        #endregion //QuickCustomizeOpenGradientLight

        #region SeparatorDark

	/// <summary>
	/// Dark separator line (166,185,206) in normal mode and ControlDark in high contrast.
	/// </summary>
	private static Color[] separatorDark = new Color[]
	{
		Color.FromArgb(0xA6, 0xB9, 0xCE),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 1 gives SystemColors.ControlDark.
	/// </summary>
	public override System.Drawing.Color SeparatorDark { get { return separatorDark[CurrentThemeIndex]; } }

        #endregion //SeparatorDark

        #region SeparatorLight

	/// <summary>
	/// White in normal mode; Transparent (alpha 0) in high contrast, so only the dark separator
	/// line stays visible in that mode.
	/// </summary>
	private static Color[] separatorLight = new Color[]
	{
		Color.White,
		Color.Transparent
	};

	/// <summary>
	/// Index 1 gives Color.Transparent.
	/// </summary>
	public override System.Drawing.Color SeparatorLight { get { return separatorLight[CurrentThemeIndex]; } }

        #endregion //SeparatorLight

        #region TaskPaneActiveCaptionDark

	/// <summary>
	/// Normal (212,219,237); taskPaneNavigationArea holds the same pair.
	/// </summary>
	private static Color[] taskPaneActiveCaptionDark = new Color[]
	{
		Color.FromArgb(0xD4, 0xDB, 0xED),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (212,219,237).
	/// </summary>
	public override System.Drawing.Color TaskPaneActiveCaptionDark { get { return taskPaneActiveCaptionDark[CurrentThemeIndex]; } }

        #endregion //TaskPaneActiveCaptionDark

        #region TaskPaneActiveCaptionLight

	/// <summary>
	/// Normal (225,230,246); high contrast Control, so the caption pair is flat in that mode.
	/// </summary>
	private static Color[] taskPaneActiveCaptionLight = new Color[]
	{
		Color.FromArgb(0xE1, 0xE6, 0xF6),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (225,230,246).
	/// </summary>
	public override System.Drawing.Color TaskPaneActiveCaptionLight { get { return taskPaneActiveCaptionLight[CurrentThemeIndex]; } }

        #endregion //TaskPaneActiveCaptionLight

        #region TaskPaneBorder

	/// <summary>
	/// Normal (132,146,166), equal to the popup menu border; high contrast ControlDark.
	/// </summary>
	private static Color[] taskPaneBorder = new Color[]
	{
		Color.FromArgb(0x84, 0x92, 0xA6),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 1 gives SystemColors.ControlDark.
	/// </summary>
	public override System.Drawing.Color TaskPaneBorder { get { return taskPaneBorder[CurrentThemeIndex]; } }

        #endregion //TaskPaneBorder

        #region TaskPaneContentArea

	/// <summary>
	/// Normal (223,233,245), the same value used for the dock area and quick-customize dark end.
	/// </summary>
	private static Color[] taskPaneContentArea = new Color[]
	{
		Color.FromArgb(0xDF, 0xE9, 0xF5),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (223,233,245).
	/// </summary>
	public override System.Drawing.Color TaskPaneContentArea { get { return taskPaneContentArea[CurrentThemeIndex]; } }

        #endregion //TaskPaneContentArea

        #region TaskPaneNavigationArea

	/// <summary>
	/// Same pair as taskPaneActiveCaptionDark, stored separately.
	/// </summary>
	private static Color[] taskPaneNavigationArea = new Color[]
	{
		Color.FromArgb(0xD4, 0xDB, 0xED),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (212,219,237).
	/// </summary>
	public override System.Drawing.Color TaskPaneNavigationArea { get { return taskPaneNavigationArea[CurrentThemeIndex]; } }

        #endregion //TaskPaneNavigationArea

        #region TaskPaneNavigationToolSeparatorDark

	/// <summary>
	/// Normal (123,164,224); high contrast ControlDark.
	/// </summary>
	private static Color[] taskPaneNavigationToolSeparatorDark = new Color[]
	{
		Color.FromArgb(0x7B, 0xA4, 0xE0),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (123,164,224).
	/// </summary>
	public override System.Drawing.Color TaskPaneNavigationToolSeparatorDark { get { return taskPaneNavigationToolSeparatorDark[CurrentThemeIndex]; } }

        #endregion //TaskPaneNavigationToolSeparatorDark

        #region TaskPaneNavigationToolSeparatorLight

	/// <summary>
	/// Normal (203,225,252); Transparent in high contrast, leaving the dark line as the only
	/// visible part of the separator.
	/// </summary>
	private static Color[] taskPaneNavigationToolSeparatorLight = new Color[]
	{
		Color.FromArgb(0xCB, 0xE1, 0xFC),
		Color.Transparent
	};

	/// <summary>
	/// Index 1 gives Color.Transparent.
	/// </summary>
	public override System.Drawing.Color TaskPaneNavigationToolSeparatorLight { get { return taskPaneNavigationToolSeparatorLight[CurrentThemeIndex]; } }

        #endregion //TaskPaneNavigationToolSeparatorLight

        #region TaskPaneScrollButton

	/// <summary>
	/// Normal (227,241,254); high contrast Control.
	/// </summary>
	private static Color[] taskPaneScrollButton = new Color[]
	{
		Color.FromArgb(0xE3, 0xF1, 0xFE),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (227,241,254).
	/// </summary>
	public override System.Drawing.Color TaskPaneScrollButton { get { return taskPaneScrollButton[CurrentThemeIndex]; } }

        #endregion //TaskPaneScrollButton

        #region TaskPaneScrollButtonBorder

	/// <summary>
	/// Normal (171,188,211), shared with popupMenuScrollItemBorder; high contrast ControlDark.
	/// </summary>
	private static Color[] taskPaneScrollButtonBorder = new Color[]
	{
		Color.FromArgb(0xAB, 0xBC, 0xD3),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (171,188,211).
	/// </summary>
	public override System.Drawing.Color TaskPaneScrollButtonBorder { get { return taskPaneScrollButtonBorder[CurrentThemeIndex]; } }

        #endregion //TaskPaneScrollButtonBorder

        #region TearawayStrip

	/// <summary>
	/// Normal (235,242,247) with ControlDark for high contrast, matching floatingToolbarCaption.
	/// </summary>
	private static Color[] tearawayStrip = new Color[]
	{
		Color.FromArgb(0xEB, 0xF2, 0xF7),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 1 gives SystemColors.ControlDark.
	/// </summary>
	public override System.Drawing.Color TearawayStrip { get { return tearawayStrip[CurrentThemeIndex]; } }

        #endregion //TearawayStrip

        #region ToolbarCornerShadowDark

	/// <summary>
	/// Normal (222,232,244); all three corner-shadow arrays hold Transparent in high contrast, so
	/// no corner shadow shows in that mode.
	/// </summary>
	private static Color[] toolbarCornerShadowDark = new Color[]
	{
		Color.FromArgb(0xDE, 0xE8, 0xF4),
		Color.Transparent
	};

	/// <summary>
	/// Index 0 gives (222,232,244).
	/// </summary>
	public override System.Drawing.Color ToolbarCornerShadowDark { get { return toolbarCornerShadowDark[CurrentThemeIndex]; } }

        #endregion //ToolbarCornerShadowDark

        #region ToolbarCornerShadowLight

	/// <summary>
	/// Normal (223,233,245); Transparent in high contrast.
	/// </summary>
	private static Color[] toolbarCornerShadowLight = new Color[]
	{
		Color.FromArgb(0xDF, 0xE9, 0xF5),
		Color.Transparent
	};

	/// <summary>
	/// Index 0 gives (223,233,245).
	/// </summary>
	public override System.Drawing.Color ToolbarCornerShadowLight { get { return toolbarCornerShadowLight[CurrentThemeIndex]; } }

        #endregion //ToolbarCornerShadowLight

        #region ToolbarCornerShadowMedium

	/// <summary>
	/// Normal (210,219,232), the lowest of the three shadow values; Transparent in high contrast.
	/// </summary>
	private static Color[] toolbarCornerShadowMedium = new Color[]
	{
		Color.FromArgb(0xD2, 0xDB, 0xE8),
		Color.Transparent
	};

	/// <summary>
	/// Index 0 gives (210,219,232).
	/// </summary>
	public override System.Drawing.Color ToolbarCornerShadowMedium { get { return toolbarCornerShadowMedium[CurrentThemeIndex]; } }

        #endregion //ToolbarCornerShadowMedium

        #region ToolbarGradientDark

	/// <summary>
	/// Normal (209,218,231); its Light partner (247,251,255) is higher in every channel.
	/// </summary>
	private static Color[] toolbarGradientDark = new Color[]
	{
		Color.FromArgb(0xD1, 0xDA, 0xE7),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (209,218,231).
	/// </summary>
	public override System.Drawing.Color ToolbarGradientDark { get { return toolbarGradientDark[CurrentThemeIndex]; } }

        #endregion //ToolbarGradientDark

        #region ToolbarGradientLight

	/// <summary>
	/// Normal (247,251,255), the same as mainMenuBarGradientLight.
	/// </summary>
	private static Color[] toolbarGradientLight = new Color[]
	{
		Color.FromArgb(0xF7, 0xFB, 0xFF),
		SystemColors.Control
	};

	/// <summary>
	/// Index 1 gives SystemColors.Control.
	/// </summary>
	public override System.Drawing.Color ToolbarGradientLight { get { return toolbarGradientLight[CurrentThemeIndex]; } }

        #endregion //ToolbarGradientLight

        #region ToolbarUnderline

	/// <summary>
	/// Normal (159,174,194); ribbonGroupDropDownBorderColor holds the same pair.
	/// </summary>
	private static Color[] toolbarUnderline = new Color[]
	{
		Color.FromArgb(0x9F, 0xAE, 0xC2),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (159,174,194).
	/// </summary>
	public override System.Drawing.Color ToolbarUnderline { get { return toolbarUnderline[CurrentThemeIndex]; } }

        #endregion //ToolbarUnderline

        #region ToolBorder

	/// <summary>
	/// Plain tool border (194,155,41) in normal mode; Transparent in high contrast, while the
	/// highlight and mouse-down borders below use system colors, so in that mode a border shows
	/// only in those states.
	/// </summary>
	private static Color[] toolBorder = new Color[]
	{
		Color.FromArgb(0xC2, 0x9B, 0x29),
		Color.Transparent
	};

	/// <summary>
	/// Index 1 gives Color.Transparent.
	/// </summary>
	public override System.Drawing.Color ToolBorder { get { return toolBorder[CurrentThemeIndex]; } }

        #endregion //ToolBorder

        #region ToolBorderHighlight

	/// <summary>
	/// Normal (255,183,0); high contrast HighlightText. Several hot-tracked border arrays below
	/// repeat this pair or its normal value.
	/// </summary>
	private static Color[] toolBorderHighlight = new Color[]
	{
		Color.FromArgb(0xFF, 0xB7, 0x00),
		SystemColors.HighlightText
	};

	/// <summary>
	/// Index 0 gives (255,183,0).
	/// </summary>
	public override System.Drawing.Color ToolBorderHighlight { get { return toolBorderHighlight[CurrentThemeIndex]; } }

        #endregion //ToolBorderHighlight

        #region ToolBorderMouseDown

	/// <summary>
	/// Normal (194,155,41), the same as the plain tool border; high contrast ControlDark instead of
	/// Transparent.
	/// </summary>
	private static Color[] toolBorderMouseDown = new Color[]
	{
		Color.FromArgb(0xC2, 0x9B, 0x29),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 1 gives SystemColors.ControlDark.
	/// </summary>
	public override System.Drawing.Color ToolBorderMouseDown { get { return toolBorderMouseDown[CurrentThemeIndex]; } }

        #endregion //ToolBorderMouseDown

        #region ToolDisabledForecolor

	/// <summary>
	/// Neutral gray with each channel at 141, paired with GrayText.
	/// </summary>
	private static Color[] toolDisabledForecolor = new Color[]
	{
		Color.FromArgb(0x8D, 0x8D, 0x8D),
		SystemColors.GrayText
	};

	/// <summary>
	/// Index 0 gives (141,141,141).
	/// </summary>
	public override System.Drawing.Color ToolDisabledForecolor { get { return toolDisabledForecolor[CurrentThemeIndex]; } }

        #endregion //ToolDisabledForecolor

        #region ToolForecolor

	/// <summary>
	/// The field is spelled toolForeColor while the property is ToolForecolor; normal (30,57,91),
	/// high contrast ControlText.
	/// </summary>
	private static Color[] toolForeColor = new Color[]
	{
		Color.FromArgb(0x1E, 0x39, 0x5B),
		SystemColors.ControlText
	};

	/// <summary>
	/// Index 0 gives (30,57,91).
	/// </summary>
	public override System.Drawing.Color ToolForecolor { get { return toolForeColor[CurrentThemeIndex]; } }

        #endregion //ToolForecolor

        #region ToolHighlightForecolor

	/// <summary>
	/// Same normal value (30,57,91) as the plain tool forecolor; high contrast switches to
	/// HighlightText.
	/// </summary>
	private static Color[] toolHighlightForecolor = new Color[]
	{
		Color.FromArgb(0x1E, 0x39, 0x5B),
		SystemColors.HighlightText
	};

	/// <summary>
	/// Index 1 gives SystemColors.HighlightText.
	/// </summary>
	public override System.Drawing.Color ToolHighlightForecolor { get { return toolHighlightForecolor[CurrentThemeIndex]; } }

        #endregion //ToolHighlightForecolor

        #region ToolHighlightPressedForecolor

	/// <summary>
	/// Same pair as toolHighlightForecolor, kept in its own array.
	/// </summary>
	private static Color[] toolHighlightPressedForecolor = new Color[]
	{
		Color.FromArgb(0x1E, 0x39, 0x5B),
		SystemColors.HighlightText
	};

	/// <summary>
	/// Index 0 gives (30,57,91).
	/// </summary>
	public override System.Drawing.Color ToolHighlightPressedForecolor { get { return toolHighlightPressedForecolor[CurrentThemeIndex]; } }

        #endregion //ToolHighlightPressedForecolor

        #region ToolTipBorder

	/// <summary>
	/// Neutral gray border with each channel at 118; high contrast InfoText.
	/// </summary>
	private static Color[] toolTipBorder = new Color[]
	{
		Color.FromArgb(0x76, 0x76, 0x76),
		SystemColors.InfoText
	};

	/// <summary>
	/// Index 1 gives SystemColors.InfoText.
	/// </summary>
	public override System.Drawing.Color ToolTipBorder { get { return toolTipBorder[CurrentThemeIndex]; } }

        #endregion //ToolTipBorder

        #region ToolTipForecolor

	/// <summary>
	/// Normal (74,76,79); high contrast InfoText, the same as the tooltip border in that mode.
	/// </summary>
	private static Color[] toolTipForecolor = new Color[]
	{
		Color.FromArgb(0x4A, 0x4C, 0x4F),
		SystemColors.InfoText
	};

	/// <summary>
	/// Index 0 gives (74,76,79).
	/// </summary>
	public override System.Drawing.Color ToolTipForecolor { get { return toolTipForecolor[CurrentThemeIndex]; } }

        #endregion //ToolTipForecolor

        #region ToolTipGradientDark

	/// <summary>
	/// Normal (231,238,247); high contrast uses SystemColors.Info for both gradient ends.
	/// </summary>
	private static Color[] toolTipGradientDark = new Color[]
	{
		Color.FromArgb(0xE7, 0xEE, 0xF7),
		SystemColors.Info
	};

	/// <summary>
	/// Index 0 gives (231,238,247).
	/// </summary>
	public override System.Drawing.Color ToolTipGradientDark { get { return toolTipGradientDark[CurrentThemeIndex]; } }

        #endregion //ToolTipGradientDark

        #region ToolTipGradientLight

	/// <summary>
	/// Normal (253,253,254); nearly white against the (231,238,247) Dark end.
	/// </summary>
	private static Color[] toolTipGradientLight = new Color[]
	{
		Color.FromArgb(0xFD, 0xFD, 0xFE),
		SystemColors.Info
	};

	/// <summary>
	/// Index 1 gives SystemColors.Info.
	/// </summary>
	public override System.Drawing.Color ToolTipGradientLight { get { return toolTipGradientLight[CurrentThemeIndex]; } }

        #endregion //ToolTipGradientLight

        #endregion //Colors

        #region Static Properties

        #region Colors

        /// <summary>
        /// Gets the singleton instance <see cref="ScenicRibbonColorTable"/>
        /// </summary>
        public static ScenicRibbonColorTable Colors
        {
            // Lazily creates the instance: the first read finds the field null and stores a new
            // table; later reads return that stored object. Because all color data is static, the
            // instance carries no values of its own.
            get
            {
                // Null only before the first read, since nothing here clears the field afterwards.
                if (colors == null)
                {
                    colors = new ScenicRibbonColorTable();
                }
                // Returns the same object on each read after the first.
                return colors;
            }
        }

        #endregion // Colors

        #endregion // Static Properties

        #region Instance Colors

        #region ApplicationMenuBorderColor
	/// <summary>
	/// Arrays from here on back public properties that are not overrides, so callers reach them
	/// only through a ScenicRibbonColorTable reference and not through the base type.
	/// </summary>
	private static Color[] applicationMenuBorderColor = new Color[]
	{
		Color.FromArgb(0x84, 0x92, 0xA6),
		SystemColors.MenuText
	};

	/// <summary>
	/// Normal (132,146,166), the same as PopupMenuBorder; index 1 gives MenuText.
	/// </summary>
	public System.Drawing.Color ApplicationMenuBorderColor { get { return applicationMenuBorderColor[CurrentThemeIndex]; } }

        #endregion //ApplicationMenuBorderColor

        #region ApplicationMenuButtonBackColorGradientDark

	/// <summary>
	/// Normal (26,64,135), the darkest blue in this table's button set; high contrast Control.
	/// </summary>
	private static Color[] applicationMenuButtonBackColorGradientDark = new Color[]
	{
		Color.FromArgb(0x1A, 0x40, 0x87),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (26,64,135).
	/// </summary>
	public System.Drawing.Color ApplicationMenuButtonBackColorGradientDark { get { return applicationMenuButtonBackColorGradientDark[CurrentThemeIndex]; } }

        #endregion //ApplicationMenuButtonBackColorGradientDark

        #region ApplicationMenuButtonBackColorGradientLight

	/// <summary>
	/// Normal (65,154,207); high contrast Control, so the button's back gradient is flat in that
	/// mode.
	/// </summary>
	private static Color[] applicationMenuButtonBackColorGradientLight = new Color[]
	{
		Color.FromArgb(0x41, 0x9A, 0xCF),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (65,154,207).
	/// </summary>
	public System.Drawing.Color ApplicationMenuButtonBackColorGradientLight { get { return applicationMenuButtonBackColorGradientLight[CurrentThemeIndex]; } }

        #endregion //ApplicationMenuButtonBackColorGradientLight

        #region ApplicationMenuButtonBorder

	/// <summary>
	/// Normal (65,106,189); high contrast ControlDark.
	/// </summary>
	private static Color[] applicationMenuButtonBorder = new Color[]
	{
		Color.FromArgb(0x41, 0x6A, 0xBD),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (65,106,189).
	/// </summary>
	public System.Drawing.Color ApplicationMenuButtonBorder { get { return applicationMenuButtonBorder[CurrentThemeIndex]; } }

        #endregion //ApplicationMenuButtonBorder

        #region ApplicationMenuButtonHotTrackedBackColorGradientDark

	/// <summary>
	/// Hot-tracked dark end (17,78,175) in normal mode; lower in red than the resting dark end
	/// (26,64,135) but higher in green and blue.
	/// </summary>
	private static Color[] applicationMenuButtonHotTrackedBackColorGradientDark = new Color[]
	{
		Color.FromArgb(0x11, 0x4E, 0xAF),
		SystemColors.Control
	};

	/// <summary>
	/// Index 1 gives SystemColors.Control, the same as the resting state, so hot tracking changes
	/// nothing in high contrast.
	/// </summary>
	public System.Drawing.Color ApplicationMenuButtonHotTrackedBackColorGradientDark { get { return applicationMenuButtonHotTrackedBackColorGradientDark[CurrentThemeIndex]; } }

        #endregion //ApplicationMenuButtonHotTrackedBackColorGradientDark

        #region ApplicationMenuButtonHotTrackedBackColorGradientLight

	/// <summary>
	/// Normal (144,240,255), far brighter than the resting light end (65,154,207).
	/// </summary>
	private static Color[] applicationMenuButtonHotTrackedBackColorGradientLight = new Color[]
	{
		Color.FromArgb(0x90, 0xF0, 0xFF),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (144,240,255).
	/// </summary>
	public System.Drawing.Color ApplicationMenuButtonHotTrackedBackColorGradientLight { get { return applicationMenuButtonHotTrackedBackColorGradientLight[CurrentThemeIndex]; } }

        #endregion //ApplicationMenuButtonHotTrackedBackColorGradientLight

        #region ApplicationMenuFooterBorderTop

	/// <summary>
	/// Normal (201,213,231); high contrast MenuText.
	/// </summary>
	private static Color[] applicationMenuFooterBorderTop = new Color[]
	{
		Color.FromArgb(0xC9, 0xD5, 0xE7),
		SystemColors.MenuText
	};

	/// <summary>
	/// Index 1 gives SystemColors.MenuText.
	/// </summary>
	public System.Drawing.Color ApplicationMenuFooterBorderTop { get { return applicationMenuFooterBorderTop[CurrentThemeIndex]; } }

        #endregion //ApplicationMenuFooterBorderTop

        #region ApplicationMenuFooterGradientDark

	/// <summary>
	/// Normal (226,234,249); high contrast Menu for both footer ends.
	/// </summary>
	private static Color[] applicationMenuFooterGradientDark = new Color[]
	{
		Color.FromArgb(0xE2, 0xEA, 0xF9),
		SystemColors.Menu
	};

	/// <summary>
	/// Index 0 gives (226,234,249).
	/// </summary>
	public System.Drawing.Color ApplicationMenuFooterGradientDark { get { return applicationMenuFooterGradientDark[CurrentThemeIndex]; } }

        #endregion //ApplicationMenuFooterGradientDark

        #region ApplicationMenuFooterGradientLight

	/// <summary>
	/// Normal (250,253,255).
	/// </summary>
	private static Color[] applicationMenuFooterGradientLight = new Color[]
	{
		Color.FromArgb(0xFA, 0xFD, 0xFF),
		SystemColors.Menu
	};

	/// <summary>
	/// Index 0 gives (250,253,255).
	/// </summary>
	public System.Drawing.Color ApplicationMenuFooterGradientLight { get { return applicationMenuFooterGradientLight[CurrentThemeIndex]; } }

        #endregion //ApplicationMenuFooterGradientLight

        #region ApplicationMenuHeaderBorderBottom

	/// <summary>
	/// Normal (171,184,201); high contrast MenuText.
	/// </summary>
	private static Color[] applicationMenuHeaderBorderBottom = new Color[]
	{
		Color.FromArgb(0xAB, 0xB8, 0xC9),
		SystemColors.MenuText
	};

	/// <summary>
	/// Index 1 gives SystemColors.MenuText.
	/// </summary>
	public System.Drawing.Color ApplicationMenuHeaderBorderBottom { get { return applicationMenuHeaderBorderBottom[CurrentThemeIndex]; } }

        #endregion //ApplicationMenuHeaderBorderBottom

        #region ApplicationMenuHeaderGradientDark

	/// <summary>
	/// Normal (221,233,247), slightly higher in every channel than the Light entry (220,230,244),
	/// so in this pair the Dark end is the lighter one.
	/// </summary>
	private static Color[] applicationMenuHeaderGradientDark = new Color[]
	{
		Color.FromArgb(0xDD, 0xE9, 0xF7),
		SystemColors.Menu
	};

	/// <summary>
	/// Index 0 gives (221,233,247).
	/// </summary>
	public System.Drawing.Color ApplicationMenuHeaderGradientDark { get { return applicationMenuHeaderGradientDark[CurrentThemeIndex]; } }

        #endregion //ApplicationMenuHeaderGradientDark

        #region ApplicationMenuHeaderGradientLight

	/// <summary>
	/// Normal (220,230,244); the same value as galleryPreviewButtonAreaGradientDark.
	/// </summary>
	private static Color[] applicationMenuHeaderGradientLight = new Color[]
	{
		Color.FromArgb(0xDC, 0xE6, 0xF4),
		SystemColors.Menu
	};

	/// <summary>
	/// Index 1 gives SystemColors.Menu.
	/// </summary>
	public System.Drawing.Color ApplicationMenuHeaderGradientLight { get { return applicationMenuHeaderGradientLight[CurrentThemeIndex]; } }

        #endregion //ApplicationMenuHeaderGradientLight

        #region ButtonBackColor
	/// <summary>
	/// Both slots are Color.Transparent, so the result does not depend on the high-contrast setting
	/// even though the lookup still runs.
	/// </summary>
	private static Color[] buttonBackColor = new Color[]
	{
		Color.Transparent,
		Color.Transparent
	};

	/// <summary>
	/// Returns Color.Transparent whichever index CurrentThemeIndex reports.
	/// </summary>
	public System.Drawing.Color ButtonBackColor { get { return buttonBackColor[CurrentThemeIndex]; } }

        #endregion //ButtonBackColor

        #region ButtonCheckedBorderColor
	/// <summary>
	/// Normal (194,155,41); Transparent in high contrast.
	/// </summary>
	private static Color[] buttonCheckedBorderColor = new Color[]
	{
		Color.FromArgb(0xC2, 0x9B, 0x29),
		Color.Transparent
	};

	/// <summary>
	/// Index 0 gives (194,155,41).
	/// </summary>
	public System.Drawing.Color ButtonCheckedBorderColor { get { return buttonCheckedBorderColor[CurrentThemeIndex]; } }

        #endregion //ButtonCheckedBorderColor

        #region ButtonCheckedGradientDark
	/// <summary>
	/// Normal (255,196,93), the same pair as popupMenuToolOpenGradientDark.
	/// </summary>
	private static Color[] buttonCheckedGradientDark = new Color[]
	{
		Color.FromArgb(0xFF, 0xC4, 0x5D),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 1 gives SystemColors.Highlight.
	/// </summary>
	public System.Drawing.Color ButtonCheckedGradientDark { get { return buttonCheckedGradientDark[CurrentThemeIndex]; } }

        #endregion //ButtonCheckedGradientDark

        #region ButtonCheckedGradientLight
	/// <summary>
	/// Normal (255,209,120).
	/// </summary>
	private static Color[] buttonCheckedGradientLight = new Color[]
	{
		Color.FromArgb(0xFF, 0xD1, 0x78),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,209,120).
	/// </summary>
	public System.Drawing.Color ButtonCheckedGradientLight { get { return buttonCheckedGradientLight[CurrentThemeIndex]; } }

        #endregion //ButtonCheckedGradientLight

        #region ButtonForeColor
	private static Color[] buttonForeColor = new Color[]
	{
		Color.FromArgb(0x1E, 0x39, 0x5B),
		SystemColors.ControlText
	};

        #endregion //ButtonForeColor

        #region ButtonForeColorDisabled
	/// <summary>
	/// Normal gray with each channel at 141, matching the tool and main-menu disabled colors; high
	/// contrast GrayText.
	/// </summary>
	private static Color[] buttonForeColorDisabled = new Color[]
	{
		Color.FromArgb(0x8D, 0x8D, 0x8D),
		SystemColors.GrayText
	};

	/// <summary>
	/// Index 0 gives (141,141,141).
	/// </summary>
	public System.Drawing.Color ButtonForeColorDisabled { get { return buttonForeColorDisabled[CurrentThemeIndex]; } }

        #endregion //ButtonForeColorDisabled

        #region ButtonGroupBorderColor
	/// <summary>
	/// Normal (176,191,210); high contrast ControlDark.
	/// </summary>
	private static Color[] buttonGroupBorderColor = new Color[]
	{
		Color.FromArgb(0xB0, 0xBF, 0xD2),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (176,191,210).
	/// </summary>
	public System.Drawing.Color ButtonGroupBorderColor { get { return buttonGroupBorderColor[CurrentThemeIndex]; } }

        #endregion //ButtonGroupBorderColor

        #region ButtonGroupGradientDark
	/// <summary>
	/// Normal (224,232,241); both group-gradient ends are Transparent in high contrast.
	/// </summary>
	private static Color[] buttonGroupGradientDark = new Color[]
	{
		Color.FromArgb(0xE0, 0xE8, 0xF1),
		Color.Transparent
	};

	/// <summary>
	/// Index 1 gives Color.Transparent.
	/// </summary>
	public System.Drawing.Color ButtonGroupGradientDark { get { return buttonGroupGradientDark[CurrentThemeIndex]; } }

        #endregion //ButtonGroupGradientDark

        #region ButtonGroupGradientLight
	/// <summary>
	/// Normal (237,244,250).
	/// </summary>
	private static Color[] buttonGroupGradientLight = new Color[]
	{
		Color.FromArgb(0xED, 0xF4, 0xFA),
		Color.Transparent
	};

	/// <summary>
	/// Index 0 gives (237,244,250).
	/// </summary>
	public System.Drawing.Color ButtonGroupGradientLight { get { return buttonGroupGradientLight[CurrentThemeIndex]; } }

        #endregion //ButtonGroupGradientLight

        #region ButtonGroupSeparatorDark
	/// <summary>
	/// The four-argument FromArgb takes alpha first: 0x8C is 140, so the line is about 140/255, or
	/// 55 percent, opaque over RGB (176,191,210), the same RGB as buttonGroupBorderColor.
	/// </summary>
	private static Color[] buttonGroupSeparatorDark = new Color[]
	{
		Color.FromArgb(0x8C, 0xB0, 0xBF, 0xD2),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 1 gives ControlDark, which is opaque, unlike the partly transparent normal value.
	/// </summary>
	public System.Drawing.Color ButtonGroupSeparatorDark { get { return buttonGroupSeparatorDark[CurrentThemeIndex]; } }

        #endregion //ButtonGroupSeparatorDark

        #region ButtonGroupSeparatorLight
	/// <summary>
	/// White with alpha 140, also about 55 percent opaque; Transparent in high contrast.
	/// </summary>
	private static Color[] buttonGroupSeparatorLight = new Color[]
	{
		Color.FromArgb(0x8C, 0xFF, 0xFF, 0xFF),
		Color.Transparent
	};

	/// <summary>
	/// Index 0 gives the partly transparent white.
	/// </summary>
	public System.Drawing.Color ButtonGroupSeparatorLight { get { return buttonGroupSeparatorLight[CurrentThemeIndex]; } }

        #endregion //ButtonGroupSeparatorLight

        #region ButtonHighlightBorderColor
	/// <summary>
	/// Normal (255,183,0); high contrast HighlightText, the same pair as toolBorderHighlight.
	/// </summary>
	private static Color[] buttonHighlightBorderColor = new Color[]
	{
		Color.FromArgb(0xFF, 0xB7, 0x00),
		SystemColors.HighlightText
	};

	/// <summary>
	/// Index 0 gives (255,183,0).
	/// </summary>
	public System.Drawing.Color ButtonHighlightBorderColor { get { return buttonHighlightBorderColor[CurrentThemeIndex]; } }

        #endregion //ButtonHighlightBorderColor

        #region ButtonHighlightCheckedBorderColor
	/// <summary>
	/// Normal (194,146,59); high contrast Highlight.
	/// </summary>
	private static Color[] buttonHighlightCheckedBorderColor = new Color[]
	{
		Color.FromArgb(0xC2, 0x92, 0x3B),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 1 gives SystemColors.Highlight.
	/// </summary>
	public System.Drawing.Color ButtonHighlightCheckedBorderColor { get { return buttonHighlightCheckedBorderColor[CurrentThemeIndex]; } }

        #endregion //ButtonHighlightCheckedBorderColor

        #region ButtonHighlightCheckedGradientDark
	/// <summary>
	/// Normal (255,213,114).
	/// </summary>
	private static Color[] buttonHighlightCheckedGradientDark = new Color[]
	{
		Color.FromArgb(0xFF, 0xD5, 0x72),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,213,114).
	/// </summary>
	public System.Drawing.Color ButtonHighlightCheckedGradientDark { get { return buttonHighlightCheckedGradientDark[CurrentThemeIndex]; } }

        #endregion //ButtonHighlightCheckedGradientDark

        #region ButtonHighlightCheckedGradientLight
	/// <summary>
	/// Normal (255,255,212); high contrast Highlight for both ends.
	/// </summary>
	private static Color[] buttonHighlightCheckedGradientLight = new Color[]
	{
		Color.FromArgb(0xFF, 0xFF, 0xD4),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,255,212).
	/// </summary>
	public System.Drawing.Color ButtonHighlightCheckedGradientLight { get { return buttonHighlightCheckedGradientLight[CurrentThemeIndex]; } }

        #endregion //ButtonHighlightCheckedGradientLight

        #region ButtonHighlightGradientDark
	/// <summary>
	/// Normal (255,206,105), shared with highlightNotPressedGradientLight.
	/// </summary>
	private static Color[] buttonHighlightGradientDark = new Color[]
	{
		Color.FromArgb(0xFF, 0xCE, 0x69),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,206,105).
	/// </summary>
	public System.Drawing.Color ButtonHighlightGradientDark { get { return buttonHighlightGradientDark[CurrentThemeIndex]; } }

        #endregion //ButtonHighlightGradientDark

        #region ButtonHighlightGradientLight
	/// <summary>
	/// Normal (255,255,238).
	/// </summary>
	private static Color[] buttonHighlightGradientLight = new Color[]
	{
		Color.FromArgb(0xFF, 0xFF, 0xEE),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 1 gives SystemColors.Highlight.
	/// </summary>
	public System.Drawing.Color ButtonHighlightGradientLight { get { return buttonHighlightGradientLight[CurrentThemeIndex]; } }

        #endregion //ButtonHighlightGradientLight

        #region ButtonHighlightLightenColor
	/// <summary>
	/// FromArgb(alpha, color) keeps White's RGB and sets alpha to 0x64, which is 100, so the
	/// overlay is about 39 percent opaque; Transparent in high contrast.
	/// </summary>
	private static Color[] buttonHighlightLightenColor = new Color[]
	{
		Color.FromArgb(0x64, Color.White),
		Color.Transparent
	};

	/// <summary>
	/// Index 0 gives white at alpha 100.
	/// </summary>
	public System.Drawing.Color ButtonHighlightLightenColor { get { return buttonHighlightLightenColor[CurrentThemeIndex]; } }

        #endregion //ButtonHighlightLightenColor

        #region ButtonPressedBorderColor
	/// <summary>
	/// Normal (194,155,41); high contrast ControlDark.
	/// </summary>
	private static Color[] buttonPressedBorderColor = new Color[]
	{
		Color.FromArgb(0xC2, 0x9B, 0x29),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 1 gives SystemColors.ControlDark.
	/// </summary>
	public System.Drawing.Color ButtonPressedBorderColor { get { return buttonPressedBorderColor[CurrentThemeIndex]; } }

        #endregion //ButtonPressedBorderColor

        #region ButtonPressedGradientDark
	/// <summary>
	/// Normal (245,187,86), one of several arrays holding this pressed-dark value.
	/// </summary>
	private static Color[] buttonPressedGradientDark = new Color[]
	{
		Color.FromArgb(0xF5, 0xBB, 0x56),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (245,187,86).
	/// </summary>
	public System.Drawing.Color ButtonPressedGradientDark { get { return buttonPressedGradientDark[CurrentThemeIndex]; } }

        #endregion //ButtonPressedGradientDark

        #region ButtonPressedGradientLight
	private static Color[] buttonPressedGradientLight = new Color[]
	{
		Color.FromArgb(0xF2, 0xF1, 0xB2),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (242,241,178).
	/// </summary>
	public System.Drawing.Color ButtonPressedGradientLight { get { return buttonPressedGradientLight[CurrentThemeIndex]; } }

        #endregion //ButtonPressedGradientLight

        #region ContextMenuImageBackColor
	/// <summary>
	/// Normal (255,224,130); high contrast uses SystemColors.ScrollBar, the only use of that system
	/// color here.
	/// </summary>
	private static Color[] contextMenuImageBackColor = new Color[]
	{
		Color.FromArgb(0xFF, 0xE0, 0x82),
		SystemColors.ScrollBar
	};

	/// <summary>
	/// Index 1 gives SystemColors.ScrollBar.
	/// </summary>
	public System.Drawing.Color ContextMenuImageBackColor { get { return contextMenuImageBackColor[CurrentThemeIndex]; } }

        #endregion //ContextMenuImageBackColor

        #region ContextMenuImageBorderColor
	/// <summary>
	/// Normal (242,149,54); high contrast WindowFrame.
	/// </summary>
	private static Color[] contextMenuImageBorderColor = new Color[]
	{
		Color.FromArgb(0xF2, 0x95, 0x36),
		SystemColors.WindowFrame
	};

	/// <summary>
	/// Index 0 gives (242,149,54).
	/// </summary>
	public System.Drawing.Color ContextMenuImageBorderColor { get { return contextMenuImageBorderColor[CurrentThemeIndex]; } }

        #endregion //ContextMenuImageBorderColor

        #region EditorActiveBackColor
	/// <summary>
	/// Active editor is white in normal mode; all three editor back colors use Control in high
	/// contrast, so active, normal and disabled look alike in that mode.
	/// </summary>
	private static Color[] editorActiveBackColor = new Color[]
	{
		Color.White,
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives Color.White.
	/// </summary>
	public System.Drawing.Color EditorActiveBackColor { get { return editorActiveBackColor[CurrentThemeIndex]; } }

        #endregion //EditorActiveBackColor

        #region EditorBackColor
	/// <summary>
	/// Normal (243,247,252).
	/// </summary>
	private static Color[] editorBackColor = new Color[]
	{
		Color.FromArgb(0xF3, 0xF7, 0xFC),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (243,247,252).
	/// </summary>
	public System.Drawing.Color EditorBackColor { get { return editorBackColor[CurrentThemeIndex]; } }

        #endregion //EditorBackColor

        #region EditorBackColorDisabled
	/// <summary>
	/// Neutral gray with each channel at 240.
	/// </summary>
	private static Color[] editorBackColorDisabled = new Color[]
	{
		Color.FromArgb(0xF0, 0xF0, 0xF0),
		SystemColors.Control
	};

	/// <summary>
	/// Index 1 gives SystemColors.Control, the same as the active and normal editor back colors.
	/// </summary>
	public System.Drawing.Color EditorBackColorDisabled { get { return editorBackColorDisabled[CurrentThemeIndex]; } }

        #endregion //EditorBackColorDisabled

        #region EditorBorder
	/// <summary>
	/// Normal (170,187,210); galleryPreviewBorderColor shares this normal value but uses MenuText
	/// for high contrast.
	/// </summary>
	private static Color[] editorBorder = new Color[]
	{
		Color.FromArgb(0xAA, 0xBB, 0xD2),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 1 gives SystemColors.ControlDark.
	/// </summary>
	public System.Drawing.Color EditorBorder { get { return editorBorder[CurrentThemeIndex]; } }

        #endregion //EditorBorder

        #region EditorDropDownButtonArrow
	/// <summary>
	/// Normal (76,96,122); high contrast ControlText.
	/// </summary>
	private static Color[] editorDropDownButtonArrow = new Color[]
	{
		Color.FromArgb(0x4C, 0x60, 0x7A),
		SystemColors.ControlText
	};

	/// <summary>
	/// Index 0 gives (76,96,122).
	/// </summary>
	public System.Drawing.Color EditorDropDownButtonArrow { get { return editorDropDownButtonArrow[CurrentThemeIndex]; } }

        #endregion //EditorDropDownButtonArrow

        #region EditorButtonActiveBorder
	/// <summary>
	/// Normal (255,189,11); high contrast HighlightText.
	/// </summary>
	private static Color[] editorButtonActiveBorder = new Color[]
	{
		Color.FromArgb(0xFF, 0xBD, 0x0B),
		SystemColors.HighlightText
	};

	/// <summary>
	/// Index 0 gives (255,189,11).
	/// </summary>
	public System.Drawing.Color EditorButtonActiveBorder { get { return editorButtonActiveBorder[CurrentThemeIndex]; } }

        #endregion //EditorButtonActiveBorder

        #region EditorButtonActiveGradientDark
	/// <summary>
	/// Normal (255,208,104).
	/// </summary>
	private static Color[] editorButtonActiveGradientDark = new Color[]
	{
		Color.FromArgb(0xFF, 0xD0, 0x68),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,208,104).
	/// </summary>
	public System.Drawing.Color EditorButtonActiveGradientDark { get { return editorButtonActiveGradientDark[CurrentThemeIndex]; } }

        #endregion //EditorButtonActiveGradientDark

        #region EditorButtonActiveGradientLight
	/// <summary>
	/// Normal (255,255,240); editorButtonPressedGradientLight and
	/// galleryPreviewButtonHotTrackedGradientLight hold the same pair.
	/// </summary>
	private static Color[] editorButtonActiveGradientLight = new Color[]
	{
		Color.FromArgb(0xFF, 0xFF, 0xF0),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 1 gives SystemColors.Highlight.
	/// </summary>
	public System.Drawing.Color EditorButtonActiveGradientLight { get { return editorButtonActiveGradientLight[CurrentThemeIndex]; } }

        #endregion //EditorButtonActiveGradientLight

        #region EditorButtonHotTrackEditorBorder
	/// <summary>
	/// Normal (177,204,225); high contrast HighlightText.
	/// </summary>
	private static Color[] editorButtonHotTrackEditorBorder = new Color[]
	{
		Color.FromArgb(0xB1, 0xCC, 0xE1),
		SystemColors.HighlightText
	};

	/// <summary>
	/// Index 0 gives (177,204,225).
	/// </summary>
	public System.Drawing.Color EditorButtonHotTrackEditorBorder { get { return editorButtonHotTrackEditorBorder[CurrentThemeIndex]; } }

        #endregion //EditorButtonHotTrackEditorBorder

        #region EditorButtonHotTrackEditorGradientDark
	/// <summary>
	/// Normal (241,248,252).
	/// </summary>
	private static Color[] editorButtonHotTrackEditorGradientDark = new Color[]
	{
		Color.FromArgb(0xF1, 0xF8, 0xFC),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (241,248,252).
	/// </summary>
	public System.Drawing.Color EditorButtonHotTrackEditorGradientDark { get { return editorButtonHotTrackEditorGradientDark[CurrentThemeIndex]; } }

        #endregion //EditorButtonHotTrackEditorGradientDark

        #region EditorButtonHotTrackEditorGradientLight
	/// <summary>
	/// Normal (239,252,255), the same as pagerButtonGradientLight.
	/// </summary>
	private static Color[] editorButtonHotTrackEditorGradientLight = new Color[]
	{
		Color.FromArgb(0xEF, 0xFC, 0xFF),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 1 gives SystemColors.Highlight.
	/// </summary>
	public System.Drawing.Color EditorButtonHotTrackEditorGradientLight { get { return editorButtonHotTrackEditorGradientLight[CurrentThemeIndex]; } }

        #endregion //EditorButtonHotTrackEditorGradientLight

        #region EditorButtonPressedBorder
	/// <summary>
	/// Normal (196,156,43), close to but not equal to the (194,155,41) used by other pressed
	/// borders.
	/// </summary>
	private static Color[] editorButtonPressedBorder = new Color[]
	{
		Color.FromArgb(0xC4, 0x9C, 0x2B),
		SystemColors.HighlightText
	};

	/// <summary>
	/// Index 1 gives SystemColors.HighlightText.
	/// </summary>
	public System.Drawing.Color EditorButtonPressedBorder { get { return editorButtonPressedBorder[CurrentThemeIndex]; } }

        #endregion //EditorButtonPressedBorder

        #region EditorButtonPressedGradientDark
	/// <summary>
	/// Normal (255,196,93).
	/// </summary>
	private static Color[] editorButtonPressedGradientDark = new Color[]
	{
		Color.FromArgb(0xFF, 0xC4, 0x5D),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,196,93).
	/// </summary>
	public System.Drawing.Color EditorButtonPressedGradientDark { get { return editorButtonPressedGradientDark[CurrentThemeIndex]; } }

        #endregion //EditorButtonPressedGradientDark

        #region EditorButtonPressedGradientLight
	/// <summary>
	/// Normal (255,255,240), equal to the active light end.
	/// </summary>
	private static Color[] editorButtonPressedGradientLight = new Color[]
	{
		Color.FromArgb(0xFF, 0xFF, 0xF0),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,255,240).
	/// </summary>
	public System.Drawing.Color EditorButtonPressedGradientLight { get { return editorButtonPressedGradientLight[CurrentThemeIndex]; } }

        #endregion //EditorButtonPressedGradientLight

        #region EditorForeColor
	/// <summary>
	/// Normal (19,37,64); high contrast WindowText rather than the ControlText used by most fore
	/// colors here.
	/// </summary>
	private static Color[] editorForeColor = new Color[]
	{
		Color.FromArgb(0x13, 0x25, 0x40),
		SystemColors.WindowText
	};

	/// <summary>
	/// Index 1 gives SystemColors.WindowText.
	/// </summary>
	public System.Drawing.Color EditorForeColor { get { return editorForeColor[CurrentThemeIndex]; } }

        #endregion //EditorForeColor

        #region EditorForeColorDisabled
	/// <summary>
	/// Neutral gray with each channel at 109, darker than the 141 gray used for disabled tools.
	/// </summary>
	private static Color[] editorForeColorDisabled = new Color[]
	{
		Color.FromArgb(0x6D, 0x6D, 0x6D),
		SystemColors.GrayText
	};

	/// <summary>
	/// Index 0 gives (109,109,109).
	/// </summary>
	public System.Drawing.Color EditorForeColorDisabled { get { return editorForeColorDisabled[CurrentThemeIndex]; } }

        #endregion //EditorForeColorDisabled

        #region GalleryPreview
	/// <summary>
	/// Normal (243,247,252), the same as editorBackColor and popupGalleryPreviewItemAreaBackColor;
	/// high contrast Menu.
	/// </summary>
	private static Color[] galleryPreview = new Color[]
	{
		Color.FromArgb(0xF3, 0xF7, 0xFC),
		SystemColors.Menu
	};

	/// <summary>
	/// Index 1 gives SystemColors.Menu.
	/// </summary>
	public System.Drawing.Color GalleryPreview { get { return galleryPreview[CurrentThemeIndex]; } }

        #endregion //GalleryPreview

        #region GalleryPreviewBorderColor
	/// <summary>
	/// Normal (170,187,210); high contrast MenuText.
	/// </summary>
	private static Color[] galleryPreviewBorderColor = new Color[]
	{
		Color.FromArgb(0xAA, 0xBB, 0xD2),
		SystemColors.MenuText
	};

	/// <summary>
	/// Index 0 gives (170,187,210).
	/// </summary>
	public System.Drawing.Color GalleryPreviewBorderColor { get { return galleryPreviewBorderColor[CurrentThemeIndex]; } }

        #endregion //GalleryPreviewBorderColor

        #region GalleryPreviewButtonAreaGradientDark
	/// <summary>
	/// Normal (220,230,244); high contrast Control.
	/// </summary>
	private static Color[] galleryPreviewButtonAreaGradientDark = new Color[]
	{
		Color.FromArgb(0xDC, 0xE6, 0xF4),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (220,230,244).
	/// </summary>
	public System.Drawing.Color GalleryPreviewButtonAreaGradientDark { get { return galleryPreviewButtonAreaGradientDark[CurrentThemeIndex]; } }

        #endregion //GalleryPreviewButtonAreaGradientDark

        #region GalleryPreviewButtonAreaGradientLight
	/// <summary>
	/// Normal (241,248,254).
	/// </summary>
	private static Color[] galleryPreviewButtonAreaGradientLight = new Color[]
	{
		Color.FromArgb(0xF1, 0xF8, 0xFE),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (241,248,254).
	/// </summary>
	public System.Drawing.Color GalleryPreviewButtonAreaGradientLight { get { return galleryPreviewButtonAreaGradientLight[CurrentThemeIndex]; } }

        #endregion //GalleryPreviewButtonAreaGradientLight

        #region GalleryPreviewButtonBorderColor
	/// <summary>
	/// Normal (188,202,219); high contrast ControlDark.
	/// </summary>
	private static Color[] galleryPreviewButtonBorderColor = new Color[]
	{
		Color.FromArgb(0xBC, 0xCA, 0xDB),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (188,202,219).
	/// </summary>
	public System.Drawing.Color GalleryPreviewButtonBorderColor { get { return galleryPreviewButtonBorderColor[CurrentThemeIndex]; } }

        #endregion //GalleryPreviewButtonBorderColor

        #region GalleryPreviewButtonDisabled
	/// <summary>
	/// Reverses the usual layout: Transparent in normal mode and SystemColors.Menu in high
	/// contrast, so the disabled button paints a fill only in high contrast.
	/// </summary>
	private static Color[] galleryPreviewButtonDisabled = new Color[]
	{
		Color.Transparent,
		SystemColors.Menu
	};

	/// <summary>
	/// Index 0 gives Color.Transparent.
	/// </summary>
	public System.Drawing.Color GalleryPreviewButtonDisabled { get { return galleryPreviewButtonDisabled[CurrentThemeIndex]; } }

        #endregion //GalleryPreviewButtonDisabled

        #region GalleryPreviewButtonDisabledBorderColor
	/// <summary>
	/// Normal (184,198,215); high contrast GrayText.
	/// </summary>
	private static Color[] galleryPreviewButtonDisabledBorderColor = new Color[]
	{
		Color.FromArgb(0xB8, 0xC6, 0xD7),
		SystemColors.GrayText
	};

	/// <summary>
	/// Index 1 gives SystemColors.GrayText.
	/// </summary>
	public System.Drawing.Color GalleryPreviewButtonDisabledBorderColor { get { return galleryPreviewButtonDisabledBorderColor[CurrentThemeIndex]; } }

        #endregion //GalleryPreviewButtonDisabledBorderColor

        #region GalleryPreviewButtonDisabledForeColor
	/// <summary>
	/// Normal (176,186,199).
	/// </summary>
	private static Color[] galleryPreviewButtonDisabledForeColor = new Color[]
	{
		Color.FromArgb(0xB0, 0xBA, 0xC7),
		SystemColors.GrayText
	};

	/// <summary>
	/// Index 0 gives (176,186,199).
	/// </summary>
	public System.Drawing.Color GalleryPreviewButtonDisabledForeColor { get { return galleryPreviewButtonDisabledForeColor[CurrentThemeIndex]; } }

        #endregion //GalleryPreviewButtonDisabledForeColor

        #region GalleryPreviewButtonDisabledForeColor2
	/// <summary>
	/// Normal (237,245,252); Transparent in high contrast.
	/// </summary>
	private static Color[] galleryPreviewButtonDisabledForeColor2 = new Color[]
	{
		Color.FromArgb(0xED, 0xF5, 0xFC),
		Color.Transparent
	};

	/// <summary>
	/// Index 1 gives Color.Transparent.
	/// </summary>
	public System.Drawing.Color GalleryPreviewButtonDisabledForeColor2 { get { return galleryPreviewButtonDisabledForeColor2[CurrentThemeIndex]; } }

        #endregion //GalleryPreviewButtonDisabledForeColor2

        #region GalleryPreviewButtonForeColor
	/// <summary>
	/// Normal (76,96,122), the same as editorDropDownButtonArrow.
	/// </summary>
	private static Color[] galleryPreviewButtonForeColor = new Color[]
	{
		Color.FromArgb(0x4C, 0x60, 0x7A),
		SystemColors.ControlText
	};

	/// <summary>
	/// Index 0 gives (76,96,122).
	/// </summary>
	public System.Drawing.Color GalleryPreviewButtonForeColor { get { return galleryPreviewButtonForeColor[CurrentThemeIndex]; } }

        #endregion //GalleryPreviewButtonForeColor

        #region GalleryPreviewButtonForeColor2
	/// <summary>
	/// Normal (238,243,251); Transparent in high contrast, like the disabled second fore color.
	/// </summary>
	private static Color[] galleryPreviewButtonForeColor2 = new Color[]
	{
		Color.FromArgb(0xEE, 0xF3, 0xFB),
		Color.Transparent
	};

	/// <summary>
	/// Index 0 gives (238,243,251).
	/// </summary>
	public System.Drawing.Color GalleryPreviewButtonForeColor2 { get { return galleryPreviewButtonForeColor2[CurrentThemeIndex]; } }

        #endregion //GalleryPreviewButtonForeColor2

        #region GalleryPreviewButtonGradientDark
	/// <summary>
	/// Normal (236,242,248); high contrast Control.
	/// </summary>
	private static Color[] galleryPreviewButtonGradientDark = new Color[]
	{
		Color.FromArgb(0xEC, 0xF2, 0xF8),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (236,242,248).
	/// </summary>
	public System.Drawing.Color GalleryPreviewButtonGradientDark { get { return galleryPreviewButtonGradientDark[CurrentThemeIndex]; } }

        #endregion //GalleryPreviewButtonGradientDark

        #region GalleryPreviewButtonGradientLight
	/// <summary>
	/// Normal (238,251,254).
	/// </summary>
	private static Color[] galleryPreviewButtonGradientLight = new Color[]
	{
		Color.FromArgb(0xEE, 0xFB, 0xFE),
		SystemColors.Control
	};

	/// <summary>
	/// Index 1 gives SystemColors.Control.
	/// </summary>
	public System.Drawing.Color GalleryPreviewButtonGradientLight { get { return galleryPreviewButtonGradientLight[CurrentThemeIndex]; } }

        #endregion //GalleryPreviewButtonGradientLight

        #region GalleryPreviewButtonHotTrackedBorderColor
	/// <summary>
	/// Normal (255,183,0); unlike toolBorderHighlight, high contrast here uses ControlDark rather
	/// than HighlightText.
	/// </summary>
	private static Color[] galleryPreviewButtonHotTrackedBorderColor = new Color[]
	{
		Color.FromArgb(0xFF, 0xB7, 0x00),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 1 gives SystemColors.ControlDark.
	/// </summary>
	public System.Drawing.Color GalleryPreviewButtonHotTrackedBorderColor { get { return galleryPreviewButtonHotTrackedBorderColor[CurrentThemeIndex]; } }

        #endregion //GalleryPreviewButtonHotTrackedBorderColor

        #region GalleryPreviewButtonHotTrackedForeColor2
	/// <summary>
	/// Normal (254,236,187); high contrast HighlightText.
	/// </summary>
	private static Color[] galleryPreviewButtonHotTrackedForeColor2 = new Color[]
	{
		Color.FromArgb(0xFE, 0xEC, 0xBB),
		SystemColors.HighlightText
	};

	/// <summary>
	/// Index 0 gives (254,236,187).
	/// </summary>
	public System.Drawing.Color GalleryPreviewButtonHotTrackedForeColor2 { get { return galleryPreviewButtonHotTrackedForeColor2[CurrentThemeIndex]; } }

        #endregion //GalleryPreviewButtonHotTrackedForeColor2

        #region GalleryPreviewButtonHotTrackedGradientDark
	/// <summary>
	/// Normal (255,208,110).
	/// </summary>
	private static Color[] galleryPreviewButtonHotTrackedGradientDark = new Color[]
	{
		Color.FromArgb(0xFF, 0xD0, 0x6E),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,208,110).
	/// </summary>
	public System.Drawing.Color GalleryPreviewButtonHotTrackedGradientDark { get { return galleryPreviewButtonHotTrackedGradientDark[CurrentThemeIndex]; } }

        #endregion //GalleryPreviewButtonHotTrackedGradientDark

        #region GalleryPreviewButtonHotTrackedGradientLight
	/// <summary>
	/// Normal (255,255,240).
	/// </summary>
	private static Color[] galleryPreviewButtonHotTrackedGradientLight = new Color[]
	{
		Color.FromArgb(0xFF, 0xFF, 0xF0),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 1 gives SystemColors.Highlight.
	/// </summary>
	public System.Drawing.Color GalleryPreviewButtonHotTrackedGradientLight { get { return galleryPreviewButtonHotTrackedGradientLight[CurrentThemeIndex]; } }

        #endregion //GalleryPreviewButtonHotTrackedGradientLight

        #region GalleryPreviewButtonPressedBorderColor
	/// <summary>
	/// Normal (194,155,41); high contrast ControlDark.
	/// </summary>
	private static Color[] galleryPreviewButtonPressedBorderColor = new Color[]
	{
		Color.FromArgb(0xC2, 0x9B, 0x29),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (194,155,41).
	/// </summary>
	public System.Drawing.Color GalleryPreviewButtonPressedBorderColor { get { return galleryPreviewButtonPressedBorderColor[CurrentThemeIndex]; } }

        #endregion //GalleryPreviewButtonPressedBorderColor

        #region GalleryPreviewButtonPressedForeColor2
	/// <summary>
	/// Normal (249,226,171); high contrast ControlDark, unlike the HighlightText used by the
	/// hot-tracked second fore color.
	/// </summary>
	private static Color[] galleryPreviewButtonPressedForeColor2 = new Color[]
	{
		Color.FromArgb(0xF9, 0xE2, 0xAB),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 1 gives SystemColors.ControlDark.
	/// </summary>
	public System.Drawing.Color GalleryPreviewButtonPressedForeColor2 { get { return galleryPreviewButtonPressedForeColor2[CurrentThemeIndex]; } }

        #endregion //GalleryPreviewButtonPressedForeColor2

        #region GalleryPreviewButtonPressedGradientDark
	/// <summary>
	/// Normal (245,187,86).
	/// </summary>
	private static Color[] galleryPreviewButtonPressedGradientDark = new Color[]
	{
		Color.FromArgb(0xF5, 0xBB, 0x56),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (245,187,86).
	/// </summary>
	public System.Drawing.Color GalleryPreviewButtonPressedGradientDark { get { return galleryPreviewButtonPressedGradientDark[CurrentThemeIndex]; } }

        #endregion //GalleryPreviewButtonPressedGradientDark

        #region GalleryPreviewButtonPressedGradientLight
	/// <summary>
	/// Normal (242,240,175), close to but not equal to the (242,241,178) of other pressed light
	/// ends.
	/// </summary>
	private static Color[] galleryPreviewButtonPressedGradientLight = new Color[]
	{
		Color.FromArgb(0xF2, 0xF0, 0xAF),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (242,240,175).
	/// </summary>
	public System.Drawing.Color GalleryPreviewButtonPressedGradientLight { get { return galleryPreviewButtonPressedGradientLight[CurrentThemeIndex]; } }

        #endregion //GalleryPreviewButtonPressedGradientLight

        #region GalleryPreviewButtonToolInactive
	/// <summary>
	/// Transparent in both slots, so this color is the same in both modes.
	/// </summary>
	private static Color[] galleryPreviewButtonToolInactive = new Color[]
	{
		Color.Transparent,
		Color.Transparent
	};

	/// <summary>
	/// Returns Color.Transparent whichever index is chosen.
	/// </summary>
	public System.Drawing.Color GalleryPreviewButtonToolInactive { get { return galleryPreviewButtonToolInactive[CurrentThemeIndex]; } }

        #endregion //GalleryPreviewButtonToolInactive

        #region GroupCaptionForeColor
	/// <summary>
	/// Normal (115,131,153); high contrast ControlText.
	/// </summary>
	private static Color[] groupCaptionForeColor = new Color[]
	{
		Color.FromArgb(0x73, 0x83, 0x99),
		SystemColors.ControlText
	};

	/// <summary>
	/// Index 0 gives (115,131,153).
	/// </summary>
	public System.Drawing.Color GroupCaptionForeColor { get { return groupCaptionForeColor[CurrentThemeIndex]; } }

        #endregion //GroupCaptionForeColor

        #region MenuHeaderBackColor
	/// <summary>
	/// Normal (235,242,247); high contrast ControlDark.
	/// </summary>
	private static Color[] menuHeaderBackColor = new Color[]
	{
		Color.FromArgb(0xEB, 0xF2, 0xF7),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (235,242,247).
	/// </summary>
	public System.Drawing.Color MenuHeaderBackColor { get { return menuHeaderBackColor[CurrentThemeIndex]; } }

        #endregion //MenuHeaderBackColor

        #region MenuHeaderBorderColor
	/// <summary>
	/// Normal (207,219,235); high contrast Menu, while the second border below uses ControlDark.
	/// </summary>
	private static Color[] menuHeaderBorderColor = new Color[]
	{
		Color.FromArgb(0xCF, 0xDB, 0xEB),
		SystemColors.Menu
	};

	/// <summary>
	/// Index 1 gives SystemColors.Menu.
	/// </summary>
	public System.Drawing.Color MenuHeaderBorderColor { get { return menuHeaderBorderColor[CurrentThemeIndex]; } }

        #endregion //MenuHeaderBorderColor

        #region MenuHeaderBorderColor2
	/// <summary>
	/// White in normal mode and ControlDark in high contrast.
	/// </summary>
	private static Color[] menuHeaderBorderColor2 = new Color[]
	{
		Color.White,
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives Color.White.
	/// </summary>
	public System.Drawing.Color MenuHeaderBorderColor2 { get { return menuHeaderBorderColor2[CurrentThemeIndex]; } }

        #endregion //MenuHeaderBorderColor2

        #region MenuHeaderForeColor
	/// <summary>
	/// Normal (76,96,122); high contrast MenuText.
	/// </summary>
	private static Color[] menuHeaderForeColor = new Color[]
	{
		Color.FromArgb(0x4C, 0x60, 0x7A),
		SystemColors.MenuText
	};

	/// <summary>
	/// Index 0 gives (76,96,122).
	/// </summary>
	public System.Drawing.Color MenuHeaderForeColor { get { return menuHeaderForeColor[CurrentThemeIndex]; } }

        #endregion //MenuHeaderForeColor

        #region MenuIconAreaBorderColor
	/// <summary>
	/// Normal (207,219,235), equal to menuHeaderBorderColor; high contrast ControlDark.
	/// </summary>
	private static Color[] menuIconAreaBorderColor = new Color[]
	{
		Color.FromArgb(0xCF, 0xDB, 0xEB),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 1 gives SystemColors.ControlDark.
	/// </summary>
	public System.Drawing.Color MenuIconAreaBorderColor { get { return menuIconAreaBorderColor[CurrentThemeIndex]; } }

        #endregion //MenuIconAreaBorderColor

        #region MenuItemForeColor
	/// <summary>
	/// Normal (37,66,100); popupGalleryItemForeColor holds the same pair.
	/// </summary>
	private static Color[] menuItemForeColor = new Color[]
	{
		Color.FromArgb(0x25, 0x42, 0x64),
		SystemColors.MenuText
	};

	/// <summary>
	/// Index 0 gives (37,66,100).
	/// </summary>
	public System.Drawing.Color MenuItemForeColor { get { return menuItemForeColor[CurrentThemeIndex]; } }

        #endregion //MenuItemForeColor

        #region MenuItemForeColorDisabled
	/// <summary>
	/// Neutral gray with each channel at 158, lighter than the 141 gray used for disabled tools.
	/// </summary>
	private static Color[] menuItemForeColorDisabled = new Color[]
	{
		Color.FromArgb(0x9E, 0x9E, 0x9E),
		SystemColors.GrayText
	};

	/// <summary>
	/// Index 1 gives SystemColors.GrayText.
	/// </summary>
	public System.Drawing.Color MenuItemForeColorDisabled { get { return menuItemForeColorDisabled[CurrentThemeIndex]; } }

        #endregion //MenuItemForeColorDisabled

        #region PagerButtonBorderColor
	/// <summary>
	/// Normal (183,197,217); high contrast ControlText.
	/// </summary>
	private static Color[] pagerButtonBorderColor = new Color[]
	{
		Color.FromArgb(0xB7, 0xC5, 0xD9),
		SystemColors.ControlText
	};

	/// <summary>
	/// Index 0 gives (183,197,217).
	/// </summary>
	public System.Drawing.Color PagerButtonBorderColor { get { return pagerButtonBorderColor[CurrentThemeIndex]; } }

        #endregion //PagerButtonBorderColor

        #region PagerButtonGradientDark
	/// <summary>
	/// Normal (226,236,248); high contrast Control.
	/// </summary>
	private static Color[] pagerButtonGradientDark = new Color[]
	{
		Color.FromArgb(0xE2, 0xEC, 0xF8),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (226,236,248).
	/// </summary>
	public System.Drawing.Color PagerButtonGradientDark { get { return pagerButtonGradientDark[CurrentThemeIndex]; } }

        #endregion //PagerButtonGradientDark

        #region PagerButtonGradientLight
	/// <summary>
	/// Normal (239,252,255).
	/// </summary>
	private static Color[] pagerButtonGradientLight = new Color[]
	{
		Color.FromArgb(0xEF, 0xFC, 0xFF),
		SystemColors.Control
	};

	/// <summary>
	/// Index 1 gives SystemColors.Control.
	/// </summary>
	public System.Drawing.Color PagerButtonGradientLight { get { return pagerButtonGradientLight[CurrentThemeIndex]; } }

        #endregion //PagerButtonGradientLight

        #region PagerButtonHotTrackedBorderColor
	/// <summary>
	/// Normal (255,183,0); high contrast ControlDark.
	/// </summary>
	private static Color[] pagerButtonHotTrackedBorderColor = new Color[]
	{
		Color.FromArgb(0xFF, 0xB7, 0x00),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (255,183,0).
	/// </summary>
	public System.Drawing.Color PagerButtonHotTrackedBorderColor { get { return pagerButtonHotTrackedBorderColor[CurrentThemeIndex]; } }

        #endregion //PagerButtonHotTrackedBorderColor

        #region PagerButtonHotTrackedGradientDark
	/// <summary>
	/// Normal (255,206,104), one unit lower in blue than the (255,206,105) used elsewhere.
	/// </summary>
	private static Color[] pagerButtonHotTrackedGradientDark = new Color[]
	{
		Color.FromArgb(0xFF, 0xCE, 0x68),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,206,104).
	/// </summary>
	public System.Drawing.Color PagerButtonHotTrackedGradientDark { get { return pagerButtonHotTrackedGradientDark[CurrentThemeIndex]; } }

        #endregion //PagerButtonHotTrackedGradientDark

        #region PagerButtonHotTrackedGradientLight
	/// <summary>
	/// Normal (255,255,239).
	/// </summary>
	private static Color[] pagerButtonHotTrackedGradientLight = new Color[]
	{
		Color.FromArgb(0xFF, 0xFF, 0xEF),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 1 gives SystemColors.Highlight.
	/// </summary>
	public System.Drawing.Color PagerButtonHotTrackedGradientLight { get { return pagerButtonHotTrackedGradientLight[CurrentThemeIndex]; } }

        #endregion //PagerButtonHotTrackedGradientLight

        #region PagerButtonPressedBorderColor
	/// <summary>
	/// Normal (194,155,41); high contrast ControlDark.
	/// </summary>
	private static Color[] pagerButtonPressedBorderColor = new Color[]
	{
		Color.FromArgb(0xC2, 0x9B, 0x29),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (194,155,41).
	/// </summary>
	public System.Drawing.Color PagerButtonPressedBorderColor { get { return pagerButtonPressedBorderColor[CurrentThemeIndex]; } }

        #endregion //PagerButtonPressedBorderColor

        #region PagerButtonPressedGradientDark
	/// <summary>
	/// Normal (245,187,86).
	/// </summary>
	private static Color[] pagerButtonPressedGradientDark = new Color[]
	{
		Color.FromArgb(0xF5, 0xBB, 0x56),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (245,187,86).
	/// </summary>
	public System.Drawing.Color PagerButtonPressedGradientDark { get { return pagerButtonPressedGradientDark[CurrentThemeIndex]; } }

        #endregion //PagerButtonPressedGradientDark

        #region PagerButtonPressedGradientLight
	/// <summary>
	/// Normal (242,241,175).
	/// </summary>
	private static Color[] pagerButtonPressedGradientLight = new Color[]
	{
		Color.FromArgb(0xF2, 0xF1, 0xAF),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (242,241,175).
	/// </summary>
	public System.Drawing.Color PagerButtonPressedGradientLight { get { return pagerButtonPressedGradientLight[CurrentThemeIndex]; } }

        #endregion //PagerButtonPressedGradientLight

        #region PopupMenuScrollItemBorder
	/// <summary>
	/// Normal (171,188,211); high contrast ControlDark.
	/// </summary>
	private static Color[] popupMenuScrollItemBorder = new Color[]
	{
		Color.FromArgb(0xAB, 0xBC, 0xD3),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (171,188,211).
	/// </summary>
	public System.Drawing.Color PopupMenuScrollItemBorder { get { return popupMenuScrollItemBorder[CurrentThemeIndex]; } }

        #endregion //PopupMenuScrollItemBorder

        #region PopupMenuScrollItemGradientLight
	/// <summary>
	/// Declared before its Dark partner; source order has no effect, since each property reads its
	/// own array. Normal (245,255,255).
	/// </summary>
	private static Color[] popupMenuScrollItemGradientLight = new Color[]
	{
		Color.FromArgb(0xF5, 0xFF, 0xFF),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (245,255,255).
	/// </summary>
	public System.Drawing.Color PopupMenuScrollItemGradientLight { get { return popupMenuScrollItemGradientLight[CurrentThemeIndex]; } }

        #endregion //PopupMenuScrollItemGradientLight

        #region PopupMenuScrollItemGradientDark
	/// <summary>
	/// Normal (221,231,247), the same as menuExpandButtonGradientDark.
	/// </summary>
	private static Color[] popupMenuScrollItemGradientDark = new Color[]
	{
		Color.FromArgb(0xDD, 0xE7, 0xF7),
		SystemColors.Control
	};

	/// <summary>
	/// Index 1 gives SystemColors.Control.
	/// </summary>
	public System.Drawing.Color PopupMenuScrollItemGradientDark { get { return popupMenuScrollItemGradientDark[CurrentThemeIndex]; } }

        #endregion //PopupMenuScrollItemGradientDark

        #region PopupMenuScrollItemHotTrackedBorder
	/// <summary>
	/// Normal (255,183,0); high contrast ControlText.
	/// </summary>
	private static Color[] popupMenuScrollItemHotTrackedBorder = new Color[]
	{
		Color.FromArgb(0xFF, 0xB7, 0x00),
		SystemColors.ControlText
	};

	/// <summary>
	/// Index 1 gives SystemColors.ControlText.
	/// </summary>
	public System.Drawing.Color PopupMenuScrollItemHotTrackedBorder { get { return popupMenuScrollItemHotTrackedBorder[CurrentThemeIndex]; } }

        #endregion //PopupMenuScrollItemHotTrackedBorder

        #region PopupMenuScrollItemHotTrackedGradientDark
	/// <summary>
	/// Normal (255,206,105).
	/// </summary>
	private static Color[] popupMenuScrollItemHotTrackedGradientDark = new Color[]
	{
		Color.FromArgb(0xFF, 0xCE, 0x69),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,206,105).
	/// </summary>
	public System.Drawing.Color PopupMenuScrollItemHotTrackedGradientDark { get { return popupMenuScrollItemHotTrackedGradientDark[CurrentThemeIndex]; } }

        #endregion //PopupMenuScrollItemHotTrackedGradientDark

        #region PopupMenuScrollItemHotTrackedGradientLight
	/// <summary>
	/// Normal (255,238,148).
	/// </summary>
	private static Color[] popupMenuScrollItemHotTrackedGradientLight = new Color[]
	{
		Color.FromArgb(0xFF, 0xEE, 0x94),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,238,148).
	/// </summary>
	public System.Drawing.Color PopupMenuScrollItemHotTrackedGradientLight { get { return popupMenuScrollItemHotTrackedGradientLight[CurrentThemeIndex]; } }

        #endregion //PopupMenuScrollItemHotTrackedGradientLight

        #region PopupMenuScrollItemPressedBorder
	/// <summary>
	/// Normal (194,155,41); high contrast ControlDark.
	/// </summary>
	private static Color[] popupMenuScrollItemPressedBorder = new Color[]
	{
		Color.FromArgb(0xC2, 0x9B, 0x29),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (194,155,41).
	/// </summary>
	public System.Drawing.Color PopupMenuScrollItemPressedBorder { get { return popupMenuScrollItemPressedBorder[CurrentThemeIndex]; } }

        #endregion //PopupMenuScrollItemPressedBorder

        #region PopupMenuScrollItemPressedGradientDark
	/// <summary>
	/// Normal (245,187,86).
	/// </summary>
	private static Color[] popupMenuScrollItemPressedGradientDark = new Color[]
	{
		Color.FromArgb(0xF5, 0xBB, 0x56),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (245,187,86).
	/// </summary>
	public System.Drawing.Color PopupMenuScrollItemPressedGradientDark { get { return popupMenuScrollItemPressedGradientDark[CurrentThemeIndex]; } }

        #endregion //PopupMenuScrollItemPressedGradientDark

        #region PopupMenuScrollItemPressedGradientLight
	/// <summary>
	/// Normal (243,222,113), lower in green and blue than the other pressed light ends in this
	/// table.
	/// </summary>
	private static Color[] popupMenuScrollItemPressedGradientLight = new Color[]
	{
		Color.FromArgb(0xF3, 0xDE, 0x71),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 1 gives SystemColors.Highlight.
	/// </summary>
	public System.Drawing.Color PopupMenuScrollItemPressedGradientLight { get { return popupMenuScrollItemPressedGradientLight[CurrentThemeIndex]; } }

        #endregion //PopupMenuScrollItemPressedGradientLight

        #region PopupGalleryControlBorderColor
	/// <summary>
	/// Normal (132,146,166); high contrast ControlDark.
	/// </summary>
	private static Color[] popupGalleryControlBorderColor = new Color[]
	{
		Color.FromArgb(0x84, 0x92, 0xA6),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (132,146,166).
	/// </summary>
	public System.Drawing.Color PopupGalleryControlBorderColor { get { return popupGalleryControlBorderColor[CurrentThemeIndex]; } }

        #endregion //PopupGalleryControlBorderColor

        #region PopupGalleryFilterBarBorderColor
	/// <summary>
	/// Normal is a near-white neutral with each channel at 245; high contrast ControlText.
	/// </summary>
	private static Color[] popupGalleryFilterBarBorderColor = new Color[]
	{
		Color.FromArgb(0xF5, 0xF5, 0xF5),
		SystemColors.ControlText
	};

	/// <summary>
	/// Index 1 gives SystemColors.ControlText.
	/// </summary>
	public System.Drawing.Color PopupGalleryFilterBarBorderColor { get { return popupGalleryFilterBarBorderColor[CurrentThemeIndex]; } }

        #endregion //PopupGalleryFilterBarBorderColor

        #region PopupGalleryFilterBarForeColor
	/// <summary>
	/// Neutral dark gray with each channel at 51.
	/// </summary>
	private static Color[] popupGalleryFilterBarForeColor = new Color[]
	{
		Color.FromArgb(0x33, 0x33, 0x33),
		SystemColors.ControlText
	};

	/// <summary>
	/// Index 0 gives (51,51,51).
	/// </summary>
	public System.Drawing.Color PopupGalleryFilterBarForeColor { get { return popupGalleryFilterBarForeColor[CurrentThemeIndex]; } }

        #endregion //PopupGalleryFilterBarForeColor

        #region PopupGalleryFilterBarGradientDark
	/// <summary>
	/// Normal (195,218,241); high contrast Control.
	/// </summary>
	private static Color[] popupGalleryFilterBarGradientDark = new Color[]
	{
		Color.FromArgb(0xC3, 0xDA, 0xF1),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (195,218,241).
	/// </summary>
	public System.Drawing.Color PopupGalleryFilterBarGradientDark { get { return popupGalleryFilterBarGradientDark[CurrentThemeIndex]; } }

        #endregion //PopupGalleryFilterBarGradientDark

        #region PopupGalleryFilterBarGradientLight
	/// <summary>
	/// Normal (221,231,244).
	/// </summary>
	private static Color[] popupGalleryFilterBarGradientLight = new Color[]
	{
		Color.FromArgb(0xDD, 0xE7, 0xF4),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (221,231,244).
	/// </summary>
	public System.Drawing.Color PopupGalleryFilterBarGradientLight { get { return popupGalleryFilterBarGradientLight[CurrentThemeIndex]; } }

        #endregion //PopupGalleryFilterBarGradientLight

        #region PopupGalleryFilterBarHotTrackedForeColor
	/// <summary>
	/// Normal (76,96,122); high contrast HighlightText.
	/// </summary>
	private static Color[] popupGalleryFilterBarHotTrackedForeColor = new Color[]
	{
		Color.FromArgb(0x4C, 0x60, 0x7A),
		SystemColors.HighlightText
	};

	/// <summary>
	/// Index 1 gives SystemColors.HighlightText.
	/// </summary>
	public System.Drawing.Color PopupGalleryFilterBarHotTrackedForeColor { get { return popupGalleryFilterBarHotTrackedForeColor[CurrentThemeIndex]; } }

        #endregion //PopupGalleryFilterBarHotTrackedForeColor

        #region PopupGalleryFilterBarHotTrackedGradientDark
	/// <summary>
	/// Normal (163,198,233).
	/// </summary>
	private static Color[] popupGalleryFilterBarHotTrackedGradientDark = new Color[]
	{
		Color.FromArgb(0xA3, 0xC6, 0xE9),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (163,198,233).
	/// </summary>
	public System.Drawing.Color PopupGalleryFilterBarHotTrackedGradientDark { get { return popupGalleryFilterBarHotTrackedGradientDark[CurrentThemeIndex]; } }

        #endregion //PopupGalleryFilterBarHotTrackedGradientDark

        #region PopupGalleryFilterBarHotTrackedGradientLight
	/// <summary>
	/// Normal (193,216,241).
	/// </summary>
	private static Color[] popupGalleryFilterBarHotTrackedGradientLight = new Color[]
	{
		Color.FromArgb(0xC1, 0xD8, 0xF1),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (193,216,241).
	/// </summary>
	public System.Drawing.Color PopupGalleryFilterBarHotTrackedGradientLight { get { return popupGalleryFilterBarHotTrackedGradientLight[CurrentThemeIndex]; } }

        #endregion //PopupGalleryFilterBarHotTrackedGradientLight

        #region PopupGalleryGroupAreaBackColor
	/// <summary>
	/// Normal (252,252,252), the same as menuDroppedBackColor; high contrast Menu.
	/// </summary>
	private static Color[] popupGalleryGroupAreaBackColor = new Color[]
	{
		Color.FromArgb(0xFC, 0xFC, 0xFC),
		SystemColors.Menu
	};

	/// <summary>
	/// Index 1 gives SystemColors.Menu.
	/// </summary>
	public System.Drawing.Color PopupGalleryGroupAreaBackColor { get { return popupGalleryGroupAreaBackColor[CurrentThemeIndex]; } }

        #endregion //PopupGalleryGroupAreaBackColor

        #region PopupGalleryGroupHeaderBackColor
	/// <summary>
	/// Normal (235,242,247); high contrast ControlDark.
	/// </summary>
	private static Color[] popupGalleryGroupHeaderBackColor = new Color[]
	{
		Color.FromArgb(0xEB, 0xF2, 0xF7),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (235,242,247).
	/// </summary>
	public System.Drawing.Color PopupGalleryGroupHeaderBackColor { get { return popupGalleryGroupHeaderBackColor[CurrentThemeIndex]; } }

        #endregion //PopupGalleryGroupHeaderBackColor

        #region PopupGalleryGroupHeaderBorderColor
	/// <summary>
	/// White in normal mode and Transparent in high contrast.
	/// </summary>
	private static Color[] popupGalleryGroupHeaderBorderColor = new Color[]
	{
		Color.White,
		Color.Transparent
	};

	/// <summary>
	/// Index 1 gives Color.Transparent.
	/// </summary>
	public System.Drawing.Color PopupGalleryGroupHeaderBorderColor { get { return popupGalleryGroupHeaderBorderColor[CurrentThemeIndex]; } }

        #endregion //PopupGalleryGroupHeaderBorderColor

        #region PopupGalleryGroupHeaderBorderColor2
	/// <summary>
	/// Normal (207,219,235); Transparent in high contrast, so neither header border shows in that
	/// mode.
	/// </summary>
	private static Color[] popupGalleryGroupHeaderBorderColor2 = new Color[]
	{
		Color.FromArgb(0xCF, 0xDB, 0xEB),
		Color.Transparent
	};

	/// <summary>
	/// Index 0 gives (207,219,235).
	/// </summary>
	public System.Drawing.Color PopupGalleryGroupHeaderBorderColor2 { get { return popupGalleryGroupHeaderBorderColor2[CurrentThemeIndex]; } }

        #endregion //PopupGalleryGroupHeaderBorderColor2

        #region PopupGalleryGroupHeaderForeColor
	/// <summary>
	/// Normal (72,96,122), four units lower in red than the (76,96,122) used for other header fore
	/// colors.
	/// </summary>
	private static Color[] popupGalleryGroupHeaderForeColor = new Color[]
	{
		Color.FromArgb(0x48, 0x60, 0x7A),
		SystemColors.MenuText
	};

	/// <summary>
	/// Index 1 gives SystemColors.MenuText.
	/// </summary>
	public System.Drawing.Color PopupGalleryGroupHeaderForeColor { get { return popupGalleryGroupHeaderForeColor[CurrentThemeIndex]; } }

        #endregion //PopupGalleryGroupHeaderForeColor

        #region PopupGalleryItemForeColor
	/// <summary>
	/// Normal (37,66,100).
	/// </summary>
	private static Color[] popupGalleryItemForeColor = new Color[]
	{
		Color.FromArgb(0x25, 0x42, 0x64),
		SystemColors.MenuText
	};

	/// <summary>
	/// Index 0 gives (37,66,100).
	/// </summary>
	public System.Drawing.Color PopupGalleryItemForeColor { get { return popupGalleryItemForeColor[CurrentThemeIndex]; } }

        #endregion //PopupGalleryItemForeColor

        #region PopupGalleryItemHotTrackedBorderColor
	/// <summary>
	/// Normal (255,183,0); high contrast HighlightText.
	/// </summary>
	private static Color[] popupGalleryItemHotTrackedBorderColor = new Color[]
	{
		Color.FromArgb(0xFF, 0xB7, 0x00),
		SystemColors.HighlightText
	};

	/// <summary>
	/// Index 0 gives (255,183,0).
	/// </summary>
	public System.Drawing.Color PopupGalleryItemHotTrackedBorderColor { get { return popupGalleryItemHotTrackedBorderColor[CurrentThemeIndex]; } }

        #endregion //PopupGalleryItemHotTrackedBorderColor

        #region PopupGalleryItemHotTrackedGradientDark
	/// <summary>
	/// Normal (255,206,105).
	/// </summary>
	private static Color[] popupGalleryItemHotTrackedGradientDark = new Color[]
	{
		Color.FromArgb(0xFF, 0xCE, 0x69),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,206,105).
	/// </summary>
	public System.Drawing.Color PopupGalleryItemHotTrackedGradientDark { get { return popupGalleryItemHotTrackedGradientDark[CurrentThemeIndex]; } }

        #endregion //PopupGalleryItemHotTrackedGradientDark

        #region PopupGalleryItemHotTrackedGradientLight
	/// <summary>
	/// Normal (255,234,166).
	/// </summary>
	private static Color[] popupGalleryItemHotTrackedGradientLight = new Color[]
	{
		Color.FromArgb(0xFF, 0xEA, 0xA6),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,234,166).
	/// </summary>
	public System.Drawing.Color PopupGalleryItemHotTrackedGradientLight { get { return popupGalleryItemHotTrackedGradientLight[CurrentThemeIndex]; } }

        #endregion //PopupGalleryItemHotTrackedGradientLight

        #region PopupGalleryItemHotTrackedSelectedBorderColor
	/// <summary>
	/// Normal (194,146,59), the same as buttonHighlightCheckedBorderColor; high contrast
	/// HighlightText here instead of Highlight.
	/// </summary>
	private static Color[] popupGalleryItemHotTrackedSelectedBorderColor = new Color[]
	{
		Color.FromArgb(0xC2, 0x92, 0x3B),
		SystemColors.HighlightText
	};

	/// <summary>
	/// Index 1 gives SystemColors.HighlightText.
	/// </summary>
	public System.Drawing.Color PopupGalleryItemHotTrackedSelectedBorderColor { get { return popupGalleryItemHotTrackedSelectedBorderColor[CurrentThemeIndex]; } }

        #endregion //PopupGalleryItemHotTrackedSelectedBorderColor

        #region PopupGalleryItemHotTrackedSelectedGradientDark
	/// <summary>
	/// Normal (255,206,105), the same as the plain hot-tracked dark end.
	/// </summary>
	private static Color[] popupGalleryItemHotTrackedSelectedGradientDark = new Color[]
	{
		Color.FromArgb(0xFF, 0xCE, 0x69),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,206,105).
	/// </summary>
	public System.Drawing.Color PopupGalleryItemHotTrackedSelectedGradientDark { get { return popupGalleryItemHotTrackedSelectedGradientDark[CurrentThemeIndex]; } }

        #endregion //PopupGalleryItemHotTrackedSelectedGradientDark

        #region PopupGalleryItemHotTrackedSelectedGradientLight
	/// <summary>
	/// Normal (255,233,164), one unit lower in green and two in blue than the plain hot-tracked
	/// light end (255,234,166).
	/// </summary>
	private static Color[] popupGalleryItemHotTrackedSelectedGradientLight = new Color[]
	{
		Color.FromArgb(0xFF, 0xE9, 0xA4),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,233,164).
	/// </summary>
	public System.Drawing.Color PopupGalleryItemHotTrackedSelectedGradientLight { get { return popupGalleryItemHotTrackedSelectedGradientLight[CurrentThemeIndex]; } }

        #endregion //PopupGalleryItemHotTrackedSelectedGradientLight

        #region PopupGalleryItemPressedBorderColor
	/// <summary>
	/// Normal (194,155,41); high contrast ControlDark.
	/// </summary>
	private static Color[] popupGalleryItemPressedBorderColor = new Color[]
	{
		Color.FromArgb(0xC2, 0x9B, 0x29),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (194,155,41).
	/// </summary>
	public System.Drawing.Color PopupGalleryItemPressedBorderColor { get { return popupGalleryItemPressedBorderColor[CurrentThemeIndex]; } }

        #endregion //PopupGalleryItemPressedBorderColor

        #region PopupGalleryItemPressedGradientDark
	/// <summary>
	/// Normal (245,187,86).
	/// </summary>
	private static Color[] popupGalleryItemPressedGradientDark = new Color[]
	{
		Color.FromArgb(0xF5, 0xBB, 0x56),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (245,187,86).
	/// </summary>
	public System.Drawing.Color PopupGalleryItemPressedGradientDark { get { return popupGalleryItemPressedGradientDark[CurrentThemeIndex]; } }

        #endregion //PopupGalleryItemPressedGradientDark

        #region PopupGalleryItemPressedGradientLight
	/// <summary>
	/// Normal (243,223,151).
	/// </summary>
	private static Color[] popupGalleryItemPressedGradientLight = new Color[]
	{
		Color.FromArgb(0xF3, 0xDF, 0x97),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 1 gives SystemColors.Highlight.
	/// </summary>
	public System.Drawing.Color PopupGalleryItemPressedGradientLight { get { return popupGalleryItemPressedGradientLight[CurrentThemeIndex]; } }

        #endregion //PopupGalleryItemPressedGradientLight

        #region PopupGalleryItemSelectedBorderColor
	/// <summary>
	/// Normal (194,155,41); Transparent in high contrast, so a selected item shows no border in
	/// that mode.
	/// </summary>
	private static Color[] popupGalleryItemSelectedBorderColor = new Color[]
	{
		Color.FromArgb(0xC2, 0x9B, 0x29),
		Color.Transparent
	};

	/// <summary>
	/// Index 1 gives Color.Transparent.
	/// </summary>
	public System.Drawing.Color PopupGalleryItemSelectedBorderColor { get { return popupGalleryItemSelectedBorderColor[CurrentThemeIndex]; } }

        #endregion //PopupGalleryItemSelectedBorderColor

        #region PopupGalleryItemSelectedGradientDark
	/// <summary>
	/// Normal (255,196,93).
	/// </summary>
	private static Color[] popupGalleryItemSelectedGradientDark = new Color[]
	{
		Color.FromArgb(0xFF, 0xC4, 0x5D),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,196,93).
	/// </summary>
	public System.Drawing.Color PopupGalleryItemSelectedGradientDark { get { return popupGalleryItemSelectedGradientDark[CurrentThemeIndex]; } }

        #endregion //PopupGalleryItemSelectedGradientDark

        #region PopupGalleryItemSelectedGradientLight
	/// <summary>
	/// Normal (255,215,128).
	/// </summary>
	private static Color[] popupGalleryItemSelectedGradientLight = new Color[]
	{
		Color.FromArgb(0xFF, 0xD7, 0x80),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (255,215,128).
	/// </summary>
	public System.Drawing.Color PopupGalleryItemSelectedGradientLight { get { return popupGalleryItemSelectedGradientLight[CurrentThemeIndex]; } }

        #endregion //PopupGalleryItemSelectedGradientLight

        #region PopupGalleryPreviewItemAreaBackColor
	/// <summary>
	/// Normal (243,247,252); high contrast Menu.
	/// </summary>
	private static Color[] popupGalleryPreviewItemAreaBackColor = new Color[]
	{
		Color.FromArgb(0xF3, 0xF7, 0xFC),
		SystemColors.Menu
	};

	/// <summary>
	/// Index 0 gives (243,247,252).
	/// </summary>
	public System.Drawing.Color PopupGalleryPreviewItemAreaBackColor { get { return popupGalleryPreviewItemAreaBackColor[CurrentThemeIndex]; } }

        #endregion //PopupGalleryPreviewItemAreaBackColor

        #region PopupGalleryPreviewItemAreaHotTrackedBackColor
	/// <summary>
	/// White in normal mode; high contrast Menu, the same as the unhovered back color, so hot
	/// tracking here changes nothing in that mode.
	/// </summary>
	private static Color[] popupGalleryPreviewItemAreaHotTrackedBackColor = new Color[]
	{
		Color.White,
		SystemColors.Menu
	};

	/// <summary>
	/// Index 0 gives Color.White.
	/// </summary>
	public System.Drawing.Color PopupGalleryPreviewItemAreaHotTrackedBackColor { get { return popupGalleryPreviewItemAreaHotTrackedBackColor[CurrentThemeIndex]; } }

        #endregion //PopupGalleryPreviewItemAreaHotTrackedBackColor

        #region PopupGalleryResizeHandleBorderColor
	/// <summary>
	/// Normal (186,201,219), the same as tabBorderColor; high contrast ControlDark.
	/// </summary>
	private static Color[] popupGalleryResizeHandleBorderColor = new Color[]
	{
		Color.FromArgb(0xBA, 0xC9, 0xDB),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (186,201,219).
	/// </summary>
	public System.Drawing.Color PopupGalleryResizeHandleBorderColor { get { return popupGalleryResizeHandleBorderColor[CurrentThemeIndex]; } }

        #endregion //PopupGalleryResizeHandleBorderColor

        #region PopupGalleryResizeHandleGradientDark
	/// <summary>
	/// Normal (223,234,249); high contrast Menu.
	/// </summary>
	private static Color[] popupGalleryResizeHandleGradientDark = new Color[]
	{
		Color.FromArgb(0xDF, 0xEA, 0xF9),
		SystemColors.Menu
	};

	/// <summary>
	/// Index 0 gives (223,234,249).
	/// </summary>
	public System.Drawing.Color PopupGalleryResizeHandleGradientDark { get { return popupGalleryResizeHandleGradientDark[CurrentThemeIndex]; } }

        #endregion //PopupGalleryResizeHandleGradientDark

        #region PopupGalleryResizeHandleGradientLight
	/// <summary>
	/// Normal (233,239,249).
	/// </summary>
	private static Color[] popupGalleryResizeHandleGradientLight = new Color[]
	{
		Color.FromArgb(0xE9, 0xEF, 0xF9),
		SystemColors.Menu
	};

	/// <summary>
	/// Index 1 gives SystemColors.Menu.
	/// </summary>
	public System.Drawing.Color PopupGalleryResizeHandleGradientLight { get { return popupGalleryResizeHandleGradientLight[CurrentThemeIndex]; } }

        #endregion //PopupGalleryResizeHandleGradientLight

        #region RibbonCaptionAreaBackColor
	/// <summary>
	/// Normal (223,233,245); high contrast Control.
	/// </summary>
	private static Color[] ribbonCaptionAreaBackColor = new Color[]
	{
		Color.FromArgb(0xDF, 0xE9, 0xF5),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (223,233,245).
	/// </summary>
	public System.Drawing.Color RibbonCaptionAreaBackColor { get { return ribbonCaptionAreaBackColor[CurrentThemeIndex]; } }

        #endregion //RibbonCaptionAreaBackColor

        #region RibbonCaptionAreaForeColor
	/// <summary>
	/// Black in normal mode and ControlText in high contrast.
	/// </summary>
	private static Color[] ribbonCaptionAreaForeColor = new Color[]
	{
		Color.Black,
		SystemColors.ControlText
	};

	/// <summary>
	/// Index 0 gives Color.Black.
	/// </summary>
	public System.Drawing.Color RibbonCaptionAreaForeColor { get { return ribbonCaptionAreaForeColor[CurrentThemeIndex]; } }

        #endregion //RibbonCaptionAreaForeColor

        #region RibbonGroupButtonBorderColor
	/// <summary>
	/// Normal (176,191,211); high contrast ControlDark.
	/// </summary>
	private static Color[] ribbonGroupButtonBorderColor = new Color[]
	{
		Color.FromArgb(0xB0, 0xBF, 0xD3),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (176,191,211).
	/// </summary>
	public System.Drawing.Color RibbonGroupButtonBorderColor { get { return ribbonGroupButtonBorderColor[CurrentThemeIndex]; } }

        #endregion //RibbonGroupButtonBorderColor

        #region RibbonGroupButtonBorderColor2
	/// <summary>
	/// Normal (247,250,253); high contrast ControlLightLight.
	/// </summary>
	private static Color[] ribbonGroupButtonBorderColor2 = new Color[]
	{
		Color.FromArgb(0xF7, 0xFA, 0xFD),
		SystemColors.ControlLightLight
	};

	/// <summary>
	/// Index 1 gives SystemColors.ControlLightLight.
	/// </summary>
	public System.Drawing.Color RibbonGroupButtonBorderColor2 { get { return ribbonGroupButtonBorderColor2[CurrentThemeIndex]; } }

        #endregion //RibbonGroupButtonBorderColor2

        #region RibbonGroupButtonForeColor
	/// <summary>
	/// Normal (30,57,91), the same as toolForeColor.
	/// </summary>
	private static Color[] ribbonGroupButtonForeColor = new Color[]
	{
		Color.FromArgb(0x1E, 0x39, 0x5B),
		SystemColors.ControlText
	};

	/// <summary>
	/// Index 0 gives (30,57,91).
	/// </summary>
	public System.Drawing.Color RibbonGroupButtonForeColor { get { return ribbonGroupButtonForeColor[CurrentThemeIndex]; } }

        #endregion //RibbonGroupButtonForeColor

        #region RibbonGroupButtonGradientDark
	/// <summary>
	/// Normal (218,229,241); high contrast Control.
	/// </summary>
	private static Color[] ribbonGroupButtonGradientDark = new Color[]
	{
		Color.FromArgb(0xDA, 0xE5, 0xF1),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (218,229,241).
	/// </summary>
	public System.Drawing.Color RibbonGroupButtonGradientDark { get { return ribbonGroupButtonGradientDark[CurrentThemeIndex]; } }

        #endregion //RibbonGroupButtonGradientDark

        #region RibbonGroupButtonGradientLight
	/// <summary>
	/// Normal (222,232,245).
	/// </summary>
	private static Color[] ribbonGroupButtonGradientLight = new Color[]
	{
		Color.FromArgb(0xDE, 0xE8, 0xF5),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (222,232,245).
	/// </summary>
	public System.Drawing.Color RibbonGroupButtonGradientLight { get { return ribbonGroupButtonGradientLight[CurrentThemeIndex]; } }

        #endregion //RibbonGroupButtonGradientLight

        #region RibbonGroupButtonHotTrackedBorderColor
	/// <summary>
	/// Normal (168,184,207); high contrast HighlightText, as is the second hot-tracked border
	/// below.
	/// </summary>
	private static Color[] ribbonGroupButtonHotTrackedBorderColor = new Color[]
	{
		Color.FromArgb(0xA8, 0xB8, 0xCF),
		SystemColors.HighlightText
	};

	/// <summary>
	/// Index 0 gives (168,184,207).
	/// </summary>
	public System.Drawing.Color RibbonGroupButtonHotTrackedBorderColor { get { return ribbonGroupButtonHotTrackedBorderColor[CurrentThemeIndex]; } }

        #endregion //RibbonGroupButtonHotTrackedBorderColor

        #region RibbonGroupButtonHotTrackedBorderColor2
	/// <summary>
	/// Normal (251,253,255).
	/// </summary>
	private static Color[] ribbonGroupButtonHotTrackedBorderColor2 = new Color[]
	{
		Color.FromArgb(0xFB, 0xFD, 0xFF),
		SystemColors.HighlightText
	};

	/// <summary>
	/// Index 1 gives SystemColors.HighlightText.
	/// </summary>
	public System.Drawing.Color RibbonGroupButtonHotTrackedBorderColor2 { get { return ribbonGroupButtonHotTrackedBorderColor2[CurrentThemeIndex]; } }

        #endregion //RibbonGroupButtonHotTrackedBorderColor2

        #region RibbonGroupButtonHotTrackedGradientDark
	/// <summary>
	/// Normal (225,237,248); high contrast Highlight.
	/// </summary>
	private static Color[] ribbonGroupButtonHotTrackedGradientDark = new Color[]
	{
		Color.FromArgb(0xE1, 0xED, 0xF8),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (225,237,248).
	/// </summary>
	public System.Drawing.Color RibbonGroupButtonHotTrackedGradientDark { get { return ribbonGroupButtonHotTrackedGradientDark[CurrentThemeIndex]; } }

        #endregion //RibbonGroupButtonHotTrackedGradientDark

        #region RibbonGroupButtonHotTrackedGradientLight
	/// <summary>
	/// Normal (226,237,247), one unit higher in red and one lower in blue than its Dark partner
	/// (225,237,248), so the two ends differ only slightly.
	/// </summary>
	private static Color[] ribbonGroupButtonHotTrackedGradientLight = new Color[]
	{
		Color.FromArgb(0xE2, 0xED, 0xF7),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (226,237,247).
	/// </summary>
	public System.Drawing.Color RibbonGroupButtonHotTrackedGradientLight { get { return ribbonGroupButtonHotTrackedGradientLight[CurrentThemeIndex]; } }

        #endregion //RibbonGroupButtonHotTrackedGradientLight

        #region RibbonGroupButtonPressedBorderColor
	/// <summary>
	/// Normal (134,157,186); high contrast ControlDark.
	/// </summary>
	private static Color[] ribbonGroupButtonPressedBorderColor = new Color[]
	{
		Color.FromArgb(0x86, 0x9D, 0xBA),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (134,157,186).
	/// </summary>
	public System.Drawing.Color RibbonGroupButtonPressedBorderColor { get { return ribbonGroupButtonPressedBorderColor[CurrentThemeIndex]; } }

        #endregion //RibbonGroupButtonPressedBorderColor

        #region RibbonGroupButtonPressedBorderColor2
	/// <summary>
	/// Normal (201,214,227).
	/// </summary>
	private static Color[] ribbonGroupButtonPressedBorderColor2 = new Color[]
	{
		Color.FromArgb(0xC9, 0xD6, 0xE3),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 1 gives SystemColors.ControlDark.
	/// </summary>
	public System.Drawing.Color RibbonGroupButtonPressedBorderColor2 { get { return ribbonGroupButtonPressedBorderColor2[CurrentThemeIndex]; } }

        #endregion //RibbonGroupButtonPressedBorderColor2

        #region RibbonGroupButtonPressedGradientDark
	/// <summary>
	/// Normal (195,208,223); high contrast Highlight.
	/// </summary>
	private static Color[] ribbonGroupButtonPressedGradientDark = new Color[]
	{
		Color.FromArgb(0xC3, 0xD0, 0xDF),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (195,208,223).
	/// </summary>
	public System.Drawing.Color RibbonGroupButtonPressedGradientDark { get { return ribbonGroupButtonPressedGradientDark[CurrentThemeIndex]; } }

        #endregion //RibbonGroupButtonPressedGradientDark

        #region RibbonGroupButtonPressedGradientLight
	/// <summary>
	/// Normal (208,221,236).
	/// </summary>
	private static Color[] ribbonGroupButtonPressedGradientLight = new Color[]
	{
		Color.FromArgb(0xD0, 0xDD, 0xEC),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (208,221,236).
	/// </summary>
	public System.Drawing.Color RibbonGroupButtonPressedGradientLight { get { return ribbonGroupButtonPressedGradientLight[CurrentThemeIndex]; } }

        #endregion //RibbonGroupButtonPressedGradientLight

        #region RibbonGroupDropDownBorderColor
	/// <summary>
	/// Normal (159,174,194), the same as toolbarUnderline.
	/// </summary>
	private static Color[] ribbonGroupDropDownBorderColor = new Color[]
	{
		Color.FromArgb(0x9F, 0xAE, 0xC2),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (159,174,194).
	/// </summary>
	public System.Drawing.Color RibbonGroupDropDownBorderColor { get { return ribbonGroupDropDownBorderColor[CurrentThemeIndex]; } }

        #endregion //RibbonGroupDropDownBorderColor

        #region RibbonGroupDropDownGradientDark
	/// <summary>
	/// Normal (229,240,251); high contrast Control.
	/// </summary>
	private static Color[] ribbonGroupDropDownGradientDark = new Color[]
	{
		Color.FromArgb(0xE5, 0xF0, 0xFB),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (229,240,251).
	/// </summary>
	public System.Drawing.Color RibbonGroupDropDownGradientDark { get { return ribbonGroupDropDownGradientDark[CurrentThemeIndex]; } }

        #endregion //RibbonGroupDropDownGradientDark

        #region RibbonGroupDropDownGradientLight
	/// <summary>
	/// Normal (251,253,255).
	/// </summary>
	private static Color[] ribbonGroupDropDownGradientLight = new Color[]
	{
		Color.FromArgb(0xFB, 0xFD, 0xFF),
		SystemColors.Control
	};

	/// <summary>
	/// Index 1 gives SystemColors.Control.
	/// </summary>
	public System.Drawing.Color RibbonGroupDropDownGradientLight { get { return ribbonGroupDropDownGradientLight[CurrentThemeIndex]; } }

        #endregion //RibbonGroupDropDownGradientLight

        #region RibbonGroupSeparator
	/// <summary>
	/// Normal (165,183,208); high contrast ControlDark.
	/// </summary>
	private static Color[] ribbonGroupSeparator = new Color[]
	{
		Color.FromArgb(0xA5, 0xB7, 0xD0),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (165,183,208).
	/// </summary>
	public System.Drawing.Color RibbonGroupSeparator { get { return ribbonGroupSeparator[CurrentThemeIndex]; } }

        #endregion //RibbonGroupSeparator

        #region RibbonGroupSeparatorBorderColor
	/// <summary>
	/// White at alpha 0x78, which is 120, so about 47 percent opaque; Transparent in high contrast.
	/// </summary>
	private static Color[] ribbonGroupSeparatorBorderColor = new Color[]
	{
		Color.FromArgb(0x78, System.Drawing.Color.White),
		Color.Transparent
	};

	/// <summary>
	/// Index 0 gives white at alpha 120.
	/// </summary>
	public System.Drawing.Color RibbonGroupSeparatorBorderColor { get { return ribbonGroupSeparatorBorderColor[CurrentThemeIndex]; } }

        #endregion //RibbonGroupSeparatorBorderColor

        #region RibbonQATBottomBackColor
	/// <summary>
	/// Normal (223,233,245); high contrast Control.
	/// </summary>
	private static Color[] ribbonQATBottomBackColor = new Color[]
	{
		Color.FromArgb(0xDF, 0xE9, 0xF5),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (223,233,245).
	/// </summary>
	public System.Drawing.Color RibbonQATBottomBackColor { get { return ribbonQATBottomBackColor[CurrentThemeIndex]; } }

        #endregion //RibbonQATBottomBackColor

        #region RibbonQATBottomBorderColor
	/// <summary>
	/// Normal (178,191,210); high contrast ControlDark.
	/// </summary>
	private static Color[] ribbonQATBottomBorderColor = new Color[]
	{
		Color.FromArgb(0xB2, 0xBF, 0xD2),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (178,191,210).
	/// </summary>
	public System.Drawing.Color RibbonQATBottomBorderColor { get { return ribbonQATBottomBorderColor[CurrentThemeIndex]; } }

        #endregion //RibbonQATBottomBorderColor

        #region RibbonQATGlyphDark
	/// <summary>
	/// Black in normal mode and ControlText in high contrast.
	/// </summary>
	private static Color[] ribbonQATGlyphDark = new Color[]
	{
		Color.Black,
		SystemColors.ControlText
	};

	/// <summary>
	/// Index 1 gives SystemColors.ControlText.
	/// </summary>
	public System.Drawing.Color RibbonQATGlyphDark { get { return ribbonQATGlyphDark[CurrentThemeIndex]; } }

        #endregion //RibbonQATGlyphDark

        #region RibbonQATGlyphLight
	/// <summary>
	/// Normal (184,218,246); Transparent in high contrast, leaving only the dark glyph color
	/// visible.
	/// </summary>
	private static Color[] ribbonQATGlyphLight = new Color[]
	{
		Color.FromArgb(0xB8, 0xDA, 0xF6),
		Color.Transparent
	};

	/// <summary>
	/// Index 1 gives Color.Transparent.
	/// </summary>
	public System.Drawing.Color RibbonQATGlyphLight { get { return ribbonQATGlyphLight[CurrentThemeIndex]; } }

        #endregion //RibbonQATGlyphLight

        #region RibbonQATTopBackColor
	/// <summary>
	/// Reverses the usual layout: Transparent in normal mode and Control in high contrast, so the
	/// top area gets a fill only in high contrast.
	/// </summary>
	private static Color[] ribbonQATTopBackColor = new Color[]
	{
		Color.Transparent,
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives Color.Transparent.
	/// </summary>
	public System.Drawing.Color RibbonQATTopBackColor { get { return ribbonQATTopBackColor[CurrentThemeIndex]; } }

        #endregion //RibbonQATTopBackColor

        #region RibbonTabAreaBackColorGradientDark
	/// <summary>
	/// Normal (220,231,245); high contrast Control.
	/// </summary>
	private static Color[] ribbonTabAreaBackColorGradientDark = new Color[]
	{
		Color.FromArgb(0xDC, 0xE7, 0xF5),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (220,231,245).
	/// </summary>
	public System.Drawing.Color RibbonTabAreaBackColorGradientDark { get { return ribbonTabAreaBackColorGradientDark[CurrentThemeIndex]; } }

        #endregion //RibbonTabAreaBackColorGradientDark

        #region RibbonTabAreaBackColorGradientLight
	/// <summary>
	/// Normal (246,251,255), one unit lower in red than the main menu bar's light end
	/// (247,251,255).
	/// </summary>
	private static Color[] ribbonTabAreaBackColorGradientLight = new Color[]
	{
		Color.FromArgb(0xF6, 0xFB, 0xFF),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (246,251,255).
	/// </summary>
	public System.Drawing.Color RibbonTabAreaBackColorGradientLight { get { return ribbonTabAreaBackColorGradientLight[CurrentThemeIndex]; } }

        #endregion //RibbonTabAreaBackColorGradientLight

        #region ScrollbarBorderColor
	/// <summary>
	/// Normal (235,237,239); high contrast ControlLight, one of the few uses of that system color
	/// here.
	/// </summary>
	private static Color[] scrollbarBorderColor = new Color[]
	{
		Color.FromArgb(0xEB, 0xED, 0xEF),
		SystemColors.ControlLight
	};

	/// <summary>
	/// Index 1 gives SystemColors.ControlLight.
	/// </summary>
	public System.Drawing.Color ScrollbarBorderColor { get { return scrollbarBorderColor[CurrentThemeIndex]; } }

        #endregion //ScrollbarBorderColor

        #region ScrollbarButtonForeColor
	/// <summary>
	/// Normal (51,60,84); high contrast WindowText.
	/// </summary>
	private static Color[] scrollbarButtonForeColor = new Color[]
	{
		Color.FromArgb(0x33, 0x3C, 0x54),
		SystemColors.WindowText
	};

	/// <summary>
	/// Index 0 gives (51,60,84).
	/// </summary>
	public System.Drawing.Color ScrollbarButtonForeColor { get { return scrollbarButtonForeColor[CurrentThemeIndex]; } }

        #endregion //ScrollbarButtonForeColor

        #region ScrollbarButtonForeColorDisabled
	/// <summary>
	/// Normal (153,166,198); high contrast ControlDark.
	/// </summary>
	private static Color[] scrollbarButtonForeColorDisabled = new Color[]
	{
		Color.FromArgb(0x99, 0xA6, 0xC6),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (153,166,198).
	/// </summary>
	public System.Drawing.Color ScrollbarButtonForeColorDisabled { get { return scrollbarButtonForeColorDisabled[CurrentThemeIndex]; } }

        #endregion //ScrollbarButtonForeColorDisabled

        #region ScrollbarButtonPressedBorderColor
	/// <summary>
	/// Normal (24,89,138); high contrast ControlDark.
	/// </summary>
	private static Color[] scrollbarButtonPressedBorderColor = new Color[]
	{
		Color.FromArgb(0x18, 0x59, 0x8A),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (24,89,138).
	/// </summary>
	public System.Drawing.Color ScrollbarButtonPressedBorderColor { get { return scrollbarButtonPressedBorderColor[CurrentThemeIndex]; } }

        #endregion //ScrollbarButtonPressedBorderColor

        #region ScrollbarButtonPressedGradientDark
	/// <summary>
	/// Normal (102,186,221); high contrast Control.
	/// </summary>
	private static Color[] scrollbarButtonPressedGradientDark = new Color[]
	{
		Color.FromArgb(0x66, 0xBA, 0xDD),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (102,186,221).
	/// </summary>
	public System.Drawing.Color ScrollbarButtonPressedGradientDark { get { return scrollbarButtonPressedGradientDark[CurrentThemeIndex]; } }

        #endregion //ScrollbarButtonPressedGradientDark

        #region ScrollbarButtonPressedGradientLight
	/// <summary>
	/// Normal (138,212,243).
	/// </summary>
	private static Color[] scrollbarButtonPressedGradientLight = new Color[]
	{
		Color.FromArgb(0x8A, 0xD4, 0xF3),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (138,212,243).
	/// </summary>
	public System.Drawing.Color ScrollbarButtonPressedGradientLight { get { return scrollbarButtonPressedGradientLight[CurrentThemeIndex]; } }

        #endregion //ScrollbarButtonPressedGradientLight

        #region ScrollbarButtonPressedInnerBorderColor
	/// <summary>
	/// White at alpha 0x1E, which is 30, so only about 12 percent opaque; Transparent in high
	/// contrast.
	/// </summary>
	private static Color[] scrollbarButtonPressedInnerBorderColor = new Color[]
	{
		Color.FromArgb(0x1E, System.Drawing.Color.White),
		Color.Transparent
	};

	/// <summary>
	/// Index 0 gives white at alpha 30.
	/// </summary>
	public System.Drawing.Color ScrollbarButtonPressedInnerBorderColor { get { return scrollbarButtonPressedInnerBorderColor[CurrentThemeIndex]; } }

        #endregion //ScrollbarButtonPressedInnerBorderColor

        #region ScrollbarButtonHotTrackedBorderColor
	/// <summary>
	/// Normal (60,127,177); high contrast ControlLight.
	/// </summary>
	private static Color[] scrollbarButtonHotTrackedBorderColor = new Color[]
	{
		Color.FromArgb(0x3C, 0x7F, 0xB1),
		SystemColors.ControlLight
	};

	/// <summary>
	/// Index 0 gives (60,127,177).
	/// </summary>
	public System.Drawing.Color ScrollbarButtonHotTrackedBorderColor { get { return scrollbarButtonHotTrackedBorderColor[CurrentThemeIndex]; } }

        #endregion //ScrollbarButtonHotTrackedBorderColor

        #region ScrollbarButtonHotTrackedGradientDark
	/// <summary>
	/// Normal (156,202,227).
	/// </summary>
	private static Color[] scrollbarButtonHotTrackedGradientDark = new Color[]
	{
		Color.FromArgb(0x9C, 0xCA, 0xE3),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (156,202,227).
	/// </summary>
	public System.Drawing.Color ScrollbarButtonHotTrackedGradientDark { get { return scrollbarButtonHotTrackedGradientDark[CurrentThemeIndex]; } }

        #endregion //ScrollbarButtonHotTrackedGradientDark

        #region ScrollbarButtonHotTrackedGradientLight
	/// <summary>
	/// Normal (166,215,241).
	/// </summary>
	private static Color[] scrollbarButtonHotTrackedGradientLight = new Color[]
	{
		Color.FromArgb(0xA6, 0xD7, 0xF1),
		SystemColors.Control
	};

	/// <summary>
	/// Index 1 gives SystemColors.Control.
	/// </summary>
	public System.Drawing.Color ScrollbarButtonHotTrackedGradientLight { get { return scrollbarButtonHotTrackedGradientLight[CurrentThemeIndex]; } }

        #endregion //ScrollbarButtonHotTrackedGradientLight

        #region ScrollbarButtonHotTrackedInnerBorderColor
	/// <summary>
	/// White at alpha 100, about 39 percent opaque; unlike the other partly transparent entries,
	/// high contrast uses an opaque system color, MenuText, instead of Transparent.
	/// </summary>
	private static Color[] scrollbarButtonHotTrackedInnerBorderColor = new Color[]
	{
		Color.FromArgb(0x64, System.Drawing.Color.White),
		SystemColors.MenuText
	};

	/// <summary>
	/// Index 1 gives SystemColors.MenuText.
	/// </summary>
	public System.Drawing.Color ScrollbarButtonHotTrackedInnerBorderColor { get { return scrollbarButtonHotTrackedInnerBorderColor[CurrentThemeIndex]; } }

        #endregion //ScrollbarButtonHotTrackedInnerBorderColor

        #region ScrollbarButtonScrollbarHotTrackedBorderColor
	/// <summary>
	/// Neutral gray with each channel at 151; high contrast ControlLight.
	/// </summary>
	private static Color[] scrollbarButtonScrollbarHotTrackedBorderColor = new Color[]
	{
		Color.FromArgb(0x97, 0x97, 0x97),
		SystemColors.ControlLight
	};

	/// <summary>
	/// Index 0 gives (151,151,151).
	/// </summary>
	public System.Drawing.Color ScrollbarButtonScrollbarHotTrackedBorderColor { get { return scrollbarButtonScrollbarHotTrackedBorderColor[CurrentThemeIndex]; } }

        #endregion //ScrollbarButtonScrollbarHotTrackedBorderColor

        #region ScrollbarButtonScrollbarHotTrackedGradientDark
	/// <summary>
	/// Normal (207,208,210); high contrast Control.
	/// </summary>
	private static Color[] scrollbarButtonScrollbarHotTrackedGradientDark = new Color[]
	{
		Color.FromArgb(0xCF, 0xD0, 0xD2),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (207,208,210).
	/// </summary>
	public System.Drawing.Color ScrollbarButtonScrollbarHotTrackedGradientDark { get { return scrollbarButtonScrollbarHotTrackedGradientDark[CurrentThemeIndex]; } }

        #endregion //ScrollbarButtonScrollbarHotTrackedGradientDark

        #region ScrollbarButtonScrollbarHotTrackedGradientLight
	/// <summary>
	/// Normal (215,215,218).
	/// </summary>
	private static Color[] scrollbarButtonScrollbarHotTrackedGradientLight = new Color[]
	{
		Color.FromArgb(0xD7, 0xD7, 0xDA),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (215,215,218).
	/// </summary>
	public System.Drawing.Color ScrollbarButtonScrollbarHotTrackedGradientLight { get { return scrollbarButtonScrollbarHotTrackedGradientLight[CurrentThemeIndex]; } }

        #endregion //ScrollbarButtonScrollbarHotTrackedGradientLight

        #region ScrollbarThumbBorderColor
	/// <summary>
	/// Neutral gray with each channel at 151, like the scrollbar hot-tracked border, but high
	/// contrast uses ControlText here.
	/// </summary>
	private static Color[] scrollbarThumbBorderColor = new Color[]
	{
		Color.FromArgb(0x97, 0x97, 0x97),
		SystemColors.ControlText
	};

	/// <summary>
	/// Index 1 gives SystemColors.ControlText.
	/// </summary>
	public System.Drawing.Color ScrollbarThumbBorderColor { get { return scrollbarThumbBorderColor[CurrentThemeIndex]; } }

        #endregion //ScrollbarThumbBorderColor

        #region ScrollbarThumbGradientDark
	/// <summary>
	/// Normal (192,192,196); high contrast Control.
	/// </summary>
	private static Color[] scrollbarThumbGradientDark = new Color[]
	{
		Color.FromArgb(0xC0, 0xC0, 0xC4),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (192,192,196).
	/// </summary>
	public System.Drawing.Color ScrollbarThumbGradientDark { get { return scrollbarThumbGradientDark[CurrentThemeIndex]; } }

        #endregion //ScrollbarThumbGradientDark

        #region ScrollbarThumbGradientLight
	/// <summary>
	/// Normal (217,218,220).
	/// </summary>
	private static Color[] scrollbarThumbGradientLight = new Color[]
	{
		Color.FromArgb(0xD9, 0xDA, 0xDC),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (217,218,220).
	/// </summary>
	public System.Drawing.Color ScrollbarThumbGradientLight { get { return scrollbarThumbGradientLight[CurrentThemeIndex]; } }

        #endregion //ScrollbarThumbGradientLight

        #region ScrollBarTrackBackColor
	/// <summary>
	/// Normal (238,238,239); high contrast Control.
	/// </summary>
	private static Color[] scrollBarTrackBackColor = new Color[]
	{
		Color.FromArgb(0xEE, 0xEE, 0xEF),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (238,238,239).
	/// </summary>
	public System.Drawing.Color ScrollBarTrackBackColor { get { return scrollBarTrackBackColor[CurrentThemeIndex]; } }

        #endregion //ScrollBarTrackBackColor

        #region ScrollBarTrackPressedGradientDark
	/// <summary>
	/// Neutral gray with each channel at 204.
	/// </summary>
	private static Color[] scrollBarTrackPressedGradientDark = new Color[]
	{
		Color.FromArgb(0xCC, 0xCC, 0xCC),
		SystemColors.Control
	};

	/// <summary>
	/// Index 0 gives (204,204,204).
	/// </summary>
	public System.Drawing.Color ScrollBarTrackPressedGradientDark { get { return scrollBarTrackPressedGradientDark[CurrentThemeIndex]; } }

        #endregion //ScrollBarTrackPressedGradientDark

        #region ScrollBarTrackPressedGradientLight
	/// <summary>
	/// Neutral gray with each channel at 219; high contrast Control for both pressed-track ends.
	/// </summary>
	private static Color[] scrollBarTrackPressedGradientLight = new Color[]
	{
		Color.FromArgb(0xDB, 0xDB, 0xDB),
		SystemColors.Control
	};

	/// <summary>
	/// Index 1 gives SystemColors.Control.
	/// </summary>
	public System.Drawing.Color ScrollBarTrackPressedGradientLight { get { return scrollBarTrackPressedGradientLight[CurrentThemeIndex]; } }

        #endregion //ScrollBarTrackPressedGradientLight

        #region SelectedTabForeColor
	/// <summary>
	/// Normal (21,66,139); high contrast HighlightText, while unselected tabs use ControlText.
	/// </summary>
	private static Color[] selectedTabForeColor = new Color[]
	{
		Color.FromArgb(0x15, 0x42, 0x8B),
		SystemColors.HighlightText
	};

	/// <summary>
	/// Index 0 gives (21,66,139).
	/// </summary>
	public System.Drawing.Color SelectedTabForeColor { get { return selectedTabForeColor[CurrentThemeIndex]; } }

        #endregion //SelectedTabForeColor

        #region TabBorderColor
	/// <summary>
	/// Normal (186,201,219); high contrast ControlDark.
	/// </summary>
	private static Color[] tabBorderColor = new Color[]
	{
		Color.FromArgb(0xBA, 0xC9, 0xDB),
		SystemColors.ControlDark
	};

	/// <summary>
	/// Index 0 gives (186,201,219).
	/// </summary>
	public System.Drawing.Color TabBorderColor { get { return tabBorderColor[CurrentThemeIndex]; } }

        #endregion //TabBorderColor

        #region TabForeColor
	/// <summary>
	/// Normal (30,57,91), the same as toolForeColor and ribbonGroupButtonForeColor.
	/// </summary>
	private static Color[] tabForeColor = new Color[]
	{
		Color.FromArgb(0x1E, 0x39, 0x5B),
		SystemColors.ControlText
	};

	/// <summary>
	/// Index 1 gives SystemColors.ControlText.
	/// </summary>
	public System.Drawing.Color TabForeColor { get { return tabForeColor[CurrentThemeIndex]; } }

        #endregion //TabForeColor

        #region TabHotTrackedBorderColor
	/// <summary>
	/// Normal (255,183,0); Transparent in high contrast, as is the light variant below.
	/// </summary>
	private static Color[] tabHotTrackedBorderColor = new Color[]
	{
		Color.FromArgb(0xFF, 0xB7, 0x00),
		Color.Transparent
	};

	/// <summary>
	/// Index 1 gives Color.Transparent.
	/// </summary>
	public System.Drawing.Color TabHotTrackedBorderColor { get { return tabHotTrackedBorderColor[CurrentThemeIndex]; } }

        #endregion //TabHotTrackedBorderColor

        #region TabHotTrackedBorderColorLight
	/// <summary>
	/// Normal (218,193,118).
	/// </summary>
	private static Color[] tabHotTrackedBorderColorLight = new Color[]
	{
		Color.FromArgb(0xDA, 0xC1, 0x76),
		Color.Transparent
	};

	/// <summary>
	/// Index 0 gives (218,193,118).
	/// </summary>
	public System.Drawing.Color TabHotTrackedBorderColorLight { get { return tabHotTrackedBorderColorLight[CurrentThemeIndex]; } }

        #endregion //TabHotTrackedBorderColorLight

        #region TabNonSelectedHotTrackedBackColor
	/// <summary>
	/// Normal (234,240,249); high contrast Highlight.
	/// </summary>
	private static Color[] tabNonSelectedHotTrackedBackColor = new Color[]
	{
		Color.FromArgb(0xEA, 0xF0, 0xF9),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (234,240,249).
	/// </summary>
	public System.Drawing.Color TabNonSelectedHotTrackedBackColor { get { return tabNonSelectedHotTrackedBackColor[CurrentThemeIndex]; } }

        #endregion //TabNonSelectedHotTrackedBackColor

        #region TabSelectedBackColor
	/// <summary>
	/// Normal (251,253,255); high contrast Highlight, the same as the hot-tracked unselected tab,
	/// so in that mode a selected tab and a hovered unselected tab share a back color.
	/// </summary>
	private static Color[] tabSelectedBackColor = new Color[]
	{
		Color.FromArgb(0xFB, 0xFD, 0xFF),
		SystemColors.Highlight
	};

	/// <summary>
	/// Index 0 gives (251,253,255).
	/// </summary>
	public System.Drawing.Color TabSelectedBackColor { get { return tabSelectedBackColor[CurrentThemeIndex]; } }

        #endregion //TabSelectedBackColor

        #region TabSelectedBorderColor
	/// <summary>
	/// Normal (186,201,219), the same as tabBorderColor; high contrast HighlightText instead of
	/// ControlDark, so only in that mode does the selected tab's border differ from the plain tab
	/// border.
	/// </summary>
	private static Color[] tabSelectedBorderColor = new Color[]
	{
		Color.FromArgb(0xBA, 0xC9, 0xDB),
		SystemColors.HighlightText
	};

	/// <summary>
	/// Index 1 gives SystemColors.HighlightText.
	/// </summary>
	public System.Drawing.Color TabSelectedBorderColor { get { return tabSelectedBorderColor[CurrentThemeIndex]; } }

        #endregion //TabSelectedBorderColor

        #endregion //Instance Colors



    }
}
