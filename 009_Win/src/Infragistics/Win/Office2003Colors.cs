using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Exposes the colors used when rendering elements in the Office 2003 style.
	/// </summary>
	public sealed class Office2003Colors
	{
		#region Constructor
		private Office2003Colors()
		{
		}
		#endregion Constructor

		#region Colors
		/// <summary>Gets the add/remove highlight color.</summary>
		public static Color AddRemoveHighlight { get { return Office2003ColorTable.Colors.AddRemoveHighlight; } }

		/// <summary>Gets the add/remove open highlight color.</summary>
		public static Color AddRemoveOpenHighlight { get { return Office2003ColorTable.Colors.AddRemoveOpenHighlight; } }

		/// <summary>Gets the light color of the dock area gradient.</summary>
		public static Color DockAreaGradientLight { get { return Office2003ColorTable.Colors.DockAreaGradientLight; } }

		/// <summary>Gets the dark color of the dock area gradient.</summary>
		public static Color DockAreaGradientDark { get { return Office2003ColorTable.Colors.DockAreaGradientDark; } }

		/// <summary>Gets the color of a floating control container toolbar.</summary>
		public static Color FloatingControlContainerToolbar { get { return Office2003ColorTable.Colors.FloatingControlContainerToolbar; } }

		/// <summary>Gets the color of a floating toolbar caption.</summary>
		public static Color FloatingToolbarCaption { get { return Office2003ColorTable.Colors.FloatingToolbarCaption; } }

		/// <summary>Gets the text color of a floating toolbar caption.</summary>
		public static Color FloatingToolbarCaptionText { get { return Office2003ColorTable.Colors.FloatingToolbarCaptionText; } }

		/// <summary>Gets the color of the dark squares of a grab handle.</summary>
		public static Color GrabHandleDarkSquare { get { return Office2003ColorTable.Colors.GrabHandleDarkSquare; } }

		/// <summary>Gets the light color of the mouse down highlight gradient.</summary>
		public static Color HighlightMouseDownGradientLight { get { return Office2003ColorTable.Colors.HighlightMouseDownGradientLight; } }

		/// <summary>Gets the dark color of the mouse down highlight gradient.</summary>
		public static Color HighlightMouseDownGradientDark { get { return Office2003ColorTable.Colors.HighlightMouseDownGradientDark; } }

		/// <summary>Gets the light color of the not pressed highlight gradient.</summary>
		public static Color HighlightNotPressedGradientLight { get { return Office2003ColorTable.Colors.HighlightNotPressedGradientLight; } }

		/// <summary>Gets the dark color of the not pressed highlight gradient.</summary>
		public static Color HighlightNotPressedGradientDark { get { return Office2003ColorTable.Colors.HighlightNotPressedGradientDark; } }

		/// <summary>Gets the highlight color of a popup menu item.</summary>
		public static Color HighlightPopupMenuItem { get { return Office2003ColorTable.Colors.HighlightPopupMenuItem; } }

		/// <summary>Gets the light color of the pressed highlight gradient.</summary>
		public static Color HighlightPressedGradientLight { get { return Office2003ColorTable.Colors.HighlightPressedGradientLight; } }

		/// <summary>Gets the dark color of the pressed highlight gradient.</summary>
		public static Color HighlightPressedGradientDark { get { return Office2003ColorTable.Colors.HighlightPressedGradientDark; } }

		/// <summary>Gets the highlight color of a floating quick customize button.</summary>
		public static Color HighlightQuickCustomizeFloating { get { return Office2003ColorTable.Colors.HighlightQuickCustomizeFloating; } }

		/// <summary>Gets the light color of the quick customize highlight gradient.</summary>
		public static Color HighlightQuickCustomizeGradientLight { get { return Office2003ColorTable.Colors.HighlightQuickCustomizeGradientLight; } }

		/// <summary>Gets the dark color of the quick customize highlight gradient.</summary>
		public static Color HighlightQuickCustomizeGradientDark { get { return Office2003ColorTable.Colors.HighlightQuickCustomizeGradientDark; } }

		/// <summary>Gets the light color of the main menu bar gradient.</summary>
		public static Color MainMenuBarGradientLight { get { return Office2003ColorTable.Colors.MainMenuBarGradientLight; } }

		/// <summary>Gets the dark color of the main menu bar gradient.</summary>
		public static Color MainMenuBarGradientDark { get { return Office2003ColorTable.Colors.MainMenuBarGradientDark; } }

		/// <summary>Gets the light color of the menu expand button gradient.</summary>
		public static Color MenuExpandButtonGradientLight { get { return Office2003ColorTable.Colors.MenuExpandButtonGradientLight; } }

		/// <summary>Gets the dark color of the menu expand button gradient.</summary>
		public static Color MenuExpandButtonGradientDark { get { return Office2003ColorTable.Colors.MenuExpandButtonGradientDark; } }

		/// <summary>Gets the light color of the menu icon area gradient.</summary>
		public static Color MenuIconAreaGradientLight { get { return Office2003ColorTable.Colors.MenuIconAreaGradientLight; } }

		/// <summary>Gets the dark color of the menu icon area gradient.</summary>
		public static Color MenuIconAreaGradientDark { get { return Office2003ColorTable.Colors.MenuIconAreaGradientDark; } }

		/// <summary>Gets the light color of the expanded menu icon area gradient.</summary>
		public static Color MenuIconAreaExpandedGradientLight { get { return Office2003ColorTable.Colors.MenuIconAreaExpandedGradientLight; } }

		/// <summary>Gets the dark color of the expanded menu icon area gradient.</summary>
		public static Color MenuIconAreaExpandedGradientDark { get { return Office2003ColorTable.Colors.MenuIconAreaExpandedGradientDark; } }

		/// <summary>Gets the color of a menu item checkmark.</summary>
		public static Color MenuItemCheckmark { get { return Office2003ColorTable.Colors.MenuItemCheckmark; } }

		/// <summary>Gets the highlight color of a menu item checkmark.</summary>
		public static Color MenuItemCheckmarkHighlight { get { return Office2003ColorTable.Colors.MenuItemCheckmarkHighlight; } }

		/// <summary>Gets the back color of a dropped down menu.</summary>
		public static Color MenuDroppedBackColor { get { return Office2003ColorTable.Colors.MenuDroppedBackColor; } }

		/// <summary>Gets the border color of the navigation pane.</summary>
		public static Color OutlookNavPaneBorder { get { return Office2003ColorTable.Colors.OutlookNavPaneBorder; } }

		/// <summary>Gets the fore color of the current group header of the navigation pane.</summary>
		public static Color OutlookNavPaneCurrentGroupHeaderForecolor { get { return Office2003ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderForecolor; } }

		/// <summary>Gets the light gradient color of the current group header of the navigation pane.</summary>
		public static Color OutlookNavPaneCurrentGroupHeaderGradientLight { get { return Office2003ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderGradientLight; } }

		/// <summary>Gets the dark gradient color of the current group header of the navigation pane.</summary>
		public static Color OutlookNavPaneCurrentGroupHeaderGradientDark { get { return Office2003ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderGradientDark; } }

		/// <summary>Gets the light gradient color of a group header of the navigation pane.</summary>
		public static Color OutlookNavPaneGroupHeaderGradientLight { get { return Office2003ColorTable.Colors.OutlookNavPaneGroupHeaderGradientLight; } }

		/// <summary>Gets the dark gradient color of a group header of the navigation pane.</summary>
		public static Color OutlookNavPaneGroupHeaderGradientDark { get { return Office2003ColorTable.Colors.OutlookNavPaneGroupHeaderGradientDark; } }

		/// <summary>Gets the fore color of a group header of the navigation pane.</summary>
		public static Color OutlookNavPaneGroupHeaderForecolor { get { return Office2003ColorTable.Colors.OutlookNavPaneGroupHeaderForecolor; } }

		/// <summary>Gets the light gradient color of a hot group header of the navigation pane.</summary>
		public static Color OutlookNavPaneHotGroupHeaderGradientLight { get { return Office2003ColorTable.Colors.OutlookNavPaneHotGroupHeaderGradientLight; } }

		/// <summary>Gets the dark gradient color of a hot group header of the navigation pane.</summary>
		public static Color OutlookNavPaneHotGroupHeaderGradientDark { get { return Office2003ColorTable.Colors.OutlookNavPaneHotGroupHeaderGradientDark; } }

		/// <summary>Gets the fore color of a hot group header of the navigation pane.</summary>
		public static Color OutlookNavPaneHotGroupHeaderForecolor { get { return Office2003ColorTable.Colors.OutlookNavPaneHotGroupHeaderForecolor; } }

		/// <summary>Gets the light gradient color of a hot overflow button of the navigation pane.</summary>
		public static Color OutlookNavPaneHotOverflowButtonGradientLight { get { return Office2003ColorTable.Colors.OutlookNavPaneHotOverflowButtonGradientLight; } }

		/// <summary>Gets the dark gradient color of a hot overflow button of the navigation pane.</summary>
		public static Color OutlookNavPaneHotOverflowButtonGradientDark { get { return Office2003ColorTable.Colors.OutlookNavPaneHotOverflowButtonGradientDark; } }

		/// <summary>Gets the back color of the item area of the navigation pane.</summary>
		public static Color OutlookNavPaneItemAreaBackcolor { get { return Office2003ColorTable.Colors.OutlookNavPaneItemAreaBackcolor; } }

		/// <summary>Gets the back color of an overflow button of the navigation pane.</summary>
		public static Color OutlookNavPaneOverflowButtonBackcolor { get { return Office2003ColorTable.Colors.OutlookNavPaneOverflowButtonBackcolor; } }

		/// <summary>Gets the light gradient color of a pressed group header of the navigation pane.</summary>
		public static Color OutlookNavPanePressedGroupHeaderGradientLight { get { return Office2003ColorTable.Colors.OutlookNavPanePressedGroupHeaderGradientLight; } }

		/// <summary>Gets the dark gradient color of a pressed group header of the navigation pane.</summary>
		public static Color OutlookNavPanePressedGroupHeaderGradientDark { get { return Office2003ColorTable.Colors.OutlookNavPanePressedGroupHeaderGradientDark; } }

		/// <summary>Gets the fore color of a pressed group header of the navigation pane.</summary>
		public static Color OutlookNavPanePressedGroupHeaderForecolor { get { return Office2003ColorTable.Colors.OutlookNavPanePressedGroupHeaderForecolor; } }

		/// <summary>Gets the light gradient color of a pressed overflow button of the navigation pane.</summary>
		public static Color OutlookNavPanePressedOverflowButtonGradientLight { get { return Office2003ColorTable.Colors.OutlookNavPanePressedOverflowButtonGradientLight; } }

		/// <summary>Gets the dark gradient color of a pressed overflow button of the navigation pane.</summary>
		public static Color OutlookNavPanePressedOverflowButtonGradientDark { get { return Office2003ColorTable.Colors.OutlookNavPanePressedOverflowButtonGradientDark; } }

		/// <summary>Gets the light gradient color of a selected group header of the navigation pane.</summary>
		public static Color OutlookNavPaneSelectedGroupHeaderGradientLight { get { return Office2003ColorTable.Colors.OutlookNavPaneSelectedGroupHeaderGradientLight; } }

		/// <summary>Gets the dark gradient color of a selected group header of the navigation pane.</summary>
		public static Color OutlookNavPaneSelectedGroupHeaderGradientDark { get { return Office2003ColorTable.Colors.OutlookNavPaneSelectedGroupHeaderGradientDark; } }

		/// <summary>Gets the fore color of a selected group header of the navigation pane.</summary>
		public static Color OutlookNavPaneSelectedGroupHeaderForecolor { get { return Office2003ColorTable.Colors.OutlookNavPaneSelectedGroupHeaderForecolor; } }

		/// <summary>Gets the light gradient color of a selected overflow button of the navigation pane.</summary>
		public static Color OutlookNavPaneSelectedOverflowButtonGradientLight { get { return Office2003ColorTable.Colors.OutlookNavPaneSelectedOverflowButtonGradientLight; } }

		/// <summary>Gets the dark gradient color of a selected overflow button of the navigation pane.</summary>
		public static Color OutlookNavPaneSelectedOverflowButtonGradientDark { get { return Office2003ColorTable.Colors.OutlookNavPaneSelectedOverflowButtonGradientDark; } }

		/// <summary>Gets the light gradient color of the navigation pane splitter.</summary>
		public static Color OutlookNavPaneSplitterGradientLight { get { return Office2003ColorTable.Colors.OutlookNavPaneSplitterGradientLight; } }

		/// <summary>Gets the dark gradient color of the navigation pane splitter.</summary>
		public static Color OutlookNavPaneSplitterGradientDark { get { return Office2003ColorTable.Colors.OutlookNavPaneSplitterGradientDark; } }

		/// <summary>Gets the color of the dark squares of the navigation pane splitter.</summary>
		public static Color OutlookNavPaneSplitterDarkSquare { get { return Office2003ColorTable.Colors.OutlookNavPaneSplitterDarkSquare; } }

		/// <summary>Gets the color of the light squares of the navigation pane splitter.</summary>
		public static Color OutlookNavPaneSplitterLightSquare { get { return Office2003ColorTable.Colors.OutlookNavPaneSplitterLightSquare; } }

		/// <summary>Gets the color of the middle squares of the navigation pane splitter.</summary>
		public static Color OutlookNavPaneSplitterMiddleSquare { get { return Office2003ColorTable.Colors.OutlookNavPaneSplitterMiddleSquare; } }

		/// <summary>Gets the light gradient color of a label item of the navigation pane.</summary>
		public static Color OutlookNavPaneLabelItemGradientLight { get { return Office2003ColorTable.Colors.OutlookNavPaneLabelItemGradientLight; } }

		/// <summary>Gets the dark gradient color of a label item of the navigation pane.</summary>
		public static Color OutlookNavPaneLabelItemGradientDark { get { return Office2003ColorTable.Colors.OutlookNavPaneLabelItemGradientDark; } }

		/// <summary>Gets the fore color of an item without an image in the navigation pane.</summary>
		public static Color OutlookNavPaneItemWithNoImageForeColor { get { return Office2003ColorTable.Colors.OutlookNavPaneItemWithNoImageForeColor; } }

		/// <summary>Gets the border color of a popup menu.</summary>
		public static Color PopupMenuBorder { get { return Office2003ColorTable.Colors.PopupMenuBorder; } }

		/// <summary>Gets the light gradient color of an open popup menu tool.</summary>
		public static Color PopupMenuToolOpenGradientLight { get { return Office2003ColorTable.Colors.PopupMenuToolOpenGradientLight; } }

		/// <summary>Gets the dark gradient color of an open popup menu tool.</summary>
		public static Color PopupMenuToolOpenGradientDark { get { return Office2003ColorTable.Colors.PopupMenuToolOpenGradientDark; } }

		/// <summary>Gets the light color of the pressed gradient.</summary>
		public static Color PressedGradientLight { get { return Office2003ColorTable.Colors.PressedGradientLight; } }

		/// <summary>Gets the dark color of the pressed gradient.</summary>
		public static Color PressedGradientDark { get { return Office2003ColorTable.Colors.PressedGradientDark; } }

		/// <summary>Gets the light color of the quick customize gradient.</summary>
		public static Color QuickCustomizeGradientLight { get { return Office2003ColorTable.Colors.QuickCustomizeGradientLight; } }

		/// <summary>Gets the dark color of the quick customize gradient.</summary>
		public static Color QuickCustomizeGradientDark { get { return Office2003ColorTable.Colors.QuickCustomizeGradientDark; } }

		/// <summary>Gets the light color of the open quick customize gradient.</summary>
		public static Color QuickCustomizeOpenGradientLight { get { return Office2003ColorTable.Colors.QuickCustomizeOpenGradientLight; } }

		/// <summary>Gets the dark color of the open quick customize gradient.</summary>
		public static Color QuickCustomizeOpenGradientDark { get { return Office2003ColorTable.Colors.QuickCustomizeOpenGradientDark; } }

		/// <summary>Gets the color of an open floating quick customize button.</summary>
		public static Color QuickCustomizeOpenFloating { get { return Office2003ColorTable.Colors.QuickCustomizeOpenFloating; } }

		/// <summary>Gets the light color of a separator.</summary>
		public static Color SeparatorLight { get { return Office2003ColorTable.Colors.SeparatorLight; } }

		/// <summary>Gets the dark color of a separator.</summary>
		public static Color SeparatorDark { get { return Office2003ColorTable.Colors.SeparatorDark; } }

		/// <summary>Gets the color of a tearaway strip.</summary>
		public static Color TearawayStrip { get { return Office2003ColorTable.Colors.TearawayStrip; } }

		/// <summary>Gets the dark color of a toolbar corner shadow.</summary>
		public static Color ToolbarCornerShadowDark { get { return Office2003ColorTable.Colors.ToolbarCornerShadowDark; } }

		/// <summary>Gets the light color of a toolbar corner shadow.</summary>
		public static Color ToolbarCornerShadowLight { get { return Office2003ColorTable.Colors.ToolbarCornerShadowLight; } }

		/// <summary>Gets the medium color of a toolbar corner shadow.</summary>
		public static Color ToolbarCornerShadowMedium { get { return Office2003ColorTable.Colors.ToolbarCornerShadowMedium; } }

		/// <summary>Gets the light color of the toolbar gradient.</summary>
		public static Color ToolbarGradientLight { get { return Office2003ColorTable.Colors.ToolbarGradientLight; } }

		/// <summary>Gets the dark color of the toolbar gradient.</summary>
		public static Color ToolbarGradientDark { get { return Office2003ColorTable.Colors.ToolbarGradientDark; } }

		/// <summary>Gets the color of a toolbar underline.</summary>
		public static Color ToolbarUnderline { get { return Office2003ColorTable.Colors.ToolbarUnderline; } }

		/// <summary>Gets the border color of a tool.</summary>
		public static Color ToolBorder { get { return Office2003ColorTable.Colors.ToolBorder; } }

		/// <summary>Gets the border color of a tool while the mouse is down.</summary>
		public static Color ToolBorderMouseDown { get { return Office2003ColorTable.Colors.ToolBorderMouseDown; } }
		#endregion Colors
	}
}
