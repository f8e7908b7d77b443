using System;
using System.Drawing;
using System.Drawing.Design;

namespace Infragistics.Win
{
    #region MicrosoftColorTable Class

    /// <summary>
    /// Class for obtaining Microsoft UI Colors.
    /// </summary>
    public abstract class MicrosoftColorTable
    {

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        protected MicrosoftColorTable()
        {
        }

        #endregion // Constructor

        #region ThemeName/ThemeFileName

        private string lastThemeName;
        private string lastThemeFileName;
        private int lastThemeIndex = -1;

        private const string DefaultXpThemeFile = @"luna.msstyles";

        private const int BLUE_THEME = 0;
        private const int GREEN_THEME = 1;
        private const int SILVER_THEME = 2;
        protected const int NO_THEME = 3;
        #endregion // ThemeName/ThemeFileName

        #region NonThemeColorsRefreshNeeded Event
        
        /// <summary>
        /// This event is fired whenever non theme enabled apps notice theme change.
        /// </summary>
        protected static event EventHandler NonThemeColorsRefreshNeeded;

        #endregion //NonThemeColorsRefreshNeeded Event

        #region AddRemoveHighlight

        /// <summary>
        /// Gets the AddRemoveHighlight color. This color is used on the menu dropdown buttons when the mouse is positioned over them.
        /// </summary>
        public abstract Color AddRemoveHighlight { get; }

        #endregion // AddRemoveHighlight

        #region AddRemoveOpenHighlight

        /// <summary>
        /// Gets the AddRemoveOpenHighlight color. This color is used when the mouse is positioned over the left portion of the dropdown menu.
        /// </summary>
        public abstract Color AddRemoveOpenHighlight { get; }

        #endregion // AddRemoveOpenHighlight

        #region DockAreaGradientLight

        /// <summary>
        /// Gets the DockAreaGradientLight color.
        /// </summary>
        public abstract Color DockAreaGradientLight { get; }

        #endregion // DockAreaGradientLight

        #region DockAreaGradientDark

        /// <summary>
        /// Gets the DockAreaGradientDark color.
        /// </summary>
        public abstract Color DockAreaGradientDark { get; }

        #endregion // DockAreaGradientDark

        #region FloatingControlContainerToolbar

        /// <summary>
        /// Gets the FloatingControlContainerToolbar color. 
        /// </summary>
        /// <remarks>
        /// <para class="body">This color is used to paint the front part of the toolbar of a floating control container.</para>
        /// </remarks>
        public abstract Color FloatingControlContainerToolbar { get; }
        #endregion // FloatingControlContainerToolbar

        #region FloatingToolbarCaption

        /// <summary>
        /// Gets the FloatingToolbarCaption color.
        /// </summary>
        public abstract Color FloatingToolbarCaption { get; }

        #endregion // FloatingToolbarCaption

        #region FloatingToolbarCaptionText

        /// <summary>
        /// Gets the FloatingToolbarCaptionText color.
        /// </summary>
        public abstract Color FloatingToolbarCaptionText { get; }

        #endregion // FloatingToolbarCaptionText

        #region GrabHandleDarkSquare

        /// <summary>
        /// Gets the GrabHandleDarkSquare color for toolbar grab handles.
        /// </summary>
        public abstract Color GrabHandleDarkSquare { get; }
        #endregion // GrabHandleDarkSquare

        #region GrabHandleLightSquare

        /// <summary>
        /// Gets the GrabHandleLightSquare color for toolbar grab handles.
        /// </summary>
        public abstract Color GrabHandleLightSquare { get; }
        #endregion // GrabHandleLightSquare

        #region HighlightMouseDownGradientLight

        /// <summary>
        /// Gets the HighlightMouseDownGradientLight color.
        /// This color is used on menu buttons when the mouse is down over the button (but not pressed).
        /// </summary>
        public abstract Color HighlightMouseDownGradientLight { get; }

        #endregion // HighlightMouseDownGradientLight

        #region HighlightMouseDownGradientDark

        /// <summary>
        /// Gets the HighlightMouseDownGradientDark color.
        /// This color is used on menu buttons when the mouse is down over the button (but not pressed).
        /// </summary>
        public abstract Color HighlightMouseDownGradientDark { get; }

        #endregion // HighlightMouseDownGradientDark

        #region HighlightNotPressedGradientLight

        /// <summary>
        /// Gets the HighlightNotPressedGradientLight color.
        /// This color is used on menu buttons when the mouse is positioned over the button.
        /// </summary>
        public abstract Color HighlightNotPressedGradientLight { get; }

        #endregion // HighlightNotPressedGradientLight

        #region HighlightNotPressedGradientDark

        /// <summary>
        /// Gets the HighlightNotPressedGradientDark color.
        /// This color is used on menu buttons when the mouse is positioned over the button.
        /// </summary>
        public abstract Color HighlightNotPressedGradientDark { get; }

        #endregion // HighlightNotPressedGradientDark

        #region HighlightNotPressedTaskPaneNavigationAreaButton

        /// <summary>
        /// Gets the HighlightNotPressedTaskPaneNavigationAreaButton color for navigation buttons when the mouse is positioned over the button.
        /// </summary>
        public abstract Color HighlightNotPressedTaskPaneNavigationAreaButton { get; }

        #endregion // HighlightNotPressedTaskPaneNavigationAreaButton

        #region HighlightPopupMenuItem

        /// <summary>
        /// Gets the HighlightPopupMenuItem color for popup-menu items.
        /// </summary>
        public abstract Color HighlightPopupMenuItem { get; }

        #endregion // HighlightPopupMenuItem

        #region HighlightPressedGradientLight

        /// <summary>
        /// Gets the HighlightPressedGradientLight color.
        /// This color is used for menu buttons when they're clicked but before they're released.
        /// </summary>
        public abstract Color HighlightPressedGradientLight { get; }

        #endregion // HighlightPressedGradientLight

        #region HighlightPressedGradientDark

        /// <summary>
        /// Gets the HighlightPressedGradientDark color.
        /// This color is used for menu buttons when they're clicked but before they're released.
        /// </summary>
        public abstract Color HighlightPressedGradientDark { get; }

        #endregion // HighlightPressedGradientDark

        #region HighlightPressedTaskPaneNavigationAreaButton

        /// <summary>
        /// Gets the HighlightPressedTaskPaneNavigationAreaButton color for navigation buttons when they are pressed.
        /// </summary>
        public abstract Color HighlightPressedTaskPaneNavigationAreaButton { get; }

        #endregion // HighlightPressedTaskPaneNavigationAreaButton

        #region HighlightQuickCustomizeFloating

        /// <summary>
        /// Gets the HighlightQuickCustomizeFloating color for floating customization buttons.
        /// </summary>
        public abstract Color HighlightQuickCustomizeFloating { get; }

        #endregion // HighlightQuickCustomizeFloating

        #region HighlightQuickCustomizeGradientLight

        /// <summary>
        /// Gets the HighlightQuickCustomizeGradientLight color.
        /// This color is used on the quick customization buttons.
        /// </summary>
        public abstract Color HighlightQuickCustomizeGradientLight { get; }

        #endregion // HighlightQuickCustomizeGradientLight

        #region HighlightQuickCustomizeGradientDark

        /// <summary>
        /// Gets the HighlightQuickCustomizeGradientDark color.
        /// This color is used on the quick customization buttons and also for the grab handle buttons of floating tool bars.
        /// </summary>
        public abstract Color HighlightQuickCustomizeGradientDark { get; }

        #endregion // HighlightQuickCustomizeGradientDark

        #region MainMenuBarGradientLight

        /// <summary>
        /// Gets the MainMenuBar Lighter Gradient color.
        /// </summary>
        public abstract Color MainMenuBarGradientLight { get; }

        #endregion // MainMenuBarGradientLight

        #region MainMenuBarGradientDark

        /// <summary>
        /// Gets the MainMenuBar Darker Gradient color.
        /// </summary>
        public abstract Color MainMenuBarGradientDark { get; }

        #endregion // MainMenuBarGradientDark

        #region MainMenuToolDisabledForecolor

        /// <summary>
        /// Gets the MainMenuToolDisabledForecolor color.
        /// This color is used on the main menu bar button's text when it's disabled.
        /// </summary>
        public abstract Color MainMenuToolDisabledForecolor { get; }

        #endregion // MainMenuToolDisabledForecolor

        #region MainMenuToolForecolor

        /// <summary>
        /// Gets the MainMenuToolForecolor color.
        /// This color is used on the main menu bar button's text.
        /// </summary>
        public abstract Color MainMenuToolForecolor { get; }

        #endregion // MainMenuToolForecolor

        #region MainMenuToolHighlightForecolor

        /// <summary>
        /// Gets the MainMenuToolHighlightForecolor color.
        /// This color is used on the main menu bar button's text when the mouse is positioned over the button.
        /// </summary>
        public abstract Color MainMenuToolHighlightForecolor { get; }

        #endregion // MainMenuToolHighlightForecolor

        #region MainMenuToolHighlightPressedForecolor

        /// <summary>
        /// Gets the MainMenuToolHighlightPressedForecolor color.
        /// This color is used on the main menu bar button's text when the button is pressed.
        /// </summary>
        public abstract Color MainMenuToolHighlightPressedForecolor { get; }

        #endregion // MainMenuToolHighlightPressedForecolor

        #region MenuExpandButtonGradientLight

        /// <summary>
        /// Gets the MenuExpandButtonGradientLight color.
        /// </summary>
        public abstract Color MenuExpandButtonGradientLight { get; }

        #endregion // MenuExpandButtonGradientLight

        #region MenuExpandButtonGradientDark

        /// <summary>
        /// Gets the MenuExpandButtonGradientDark color.
        /// </summary>
        public abstract Color MenuExpandButtonGradientDark { get; }

        #endregion // MenuExpandButtonGradientDark

        #region MenuIconAreaGradientLight

        /// <summary>
        /// Gets the MenuIconAreaGradientLight color.
        /// It is used on the image margin column to the left of popup menu items.
        /// </summary>
        public abstract Color MenuIconAreaGradientLight { get; }

        #endregion // MenuIconAreaGradientLight

        #region MenuIconAreaGradientDark

        /// <summary>
        /// Gets the MenuIconAreaGradientDark color.
        /// It is used on the image margin column to the left of popup menu items.
        /// </summary>
        public abstract Color MenuIconAreaGradientDark { get; }

        #endregion // MenuIconAreaGradientDark

        #region MenuIconAreaExpandedGradientLight

        /// <summary>
        /// Gets the MenuIconAreaExpandedGradientLight color.
        /// This color is used on the image margin column to the left of popup menu items when they are highlighted.
        /// </summary>
        public abstract Color MenuIconAreaExpandedGradientLight { get; }

        #endregion // MenuIconAreaExpandedGradientLight

        #region MenuIconAreaExpandedGradientDark

        /// <summary>
        /// Gets the MenuIconAreaExpandedGradientDark color.
        /// This color is used on the image margin column to the left of popup menu items when they are highlighted.
        /// </summary>
        public abstract Color MenuIconAreaExpandedGradientDark { get; }

        #endregion // MenuIconAreaExpandedGradientDark

        #region MenuItemCheckmark

        /// <summary>
        /// Gets the MenuItemCheckmark color.
        /// This color is used on the menu item checkmarks.
        /// </summary>
        public abstract Color MenuItemCheckmark { get; }

        #endregion // MenuItemCheckmark

        #region MenuItemCheckmarkHighlight

        /// <summary>
        /// Gets the MenuItemCheckmarkHighlight color.
        /// This color is used on the menu item checkmarks.
        /// </summary>
        public abstract Color MenuItemCheckmarkHighlight { get; }

        #endregion // MenuItemCheckmarkHighlight

        #region MenuToolbarGradientStyle

        /// <summary>
        /// Gets the gradient style of the highlight behind hot tracked and pressed menu and toolbar items: from the
        /// light to the dark highlight color, top to bottom.
        /// </summary>
        public virtual GradientStyle MenuToolbarGradientStyle
        {
            get { return GradientStyle.Vertical; }
        }

        #endregion // MenuToolbarGradientStyle

        #region MenuDroppedBackColor

        /// <summary>
        /// Gets the MenuDroppedBackColor color.
        /// </summary>
        public abstract Color MenuDroppedBackColor { get; }

        #endregion // MenuDroppedBackColor

        #region OutlookNavPaneBorder

        /// <summary>
        /// Gets the OutlookNavPaneBorder color.
        /// This color is used for the 1 pixel border around the OutlookNavigationPane control.
        /// </summary>
        public abstract Color OutlookNavPaneBorder { get; }
        #endregion // OutlookNavPaneBorder

        #region OutlookNavPaneCurrentGroupHeaderForecolor

        /// <summary>
        /// Gets the OutlookNavPaneCurrentGroupHeaderForecolor color.
        /// This color is used to draw the foreground color of a group header when it's the current group.
        /// </summary>
        public abstract Color OutlookNavPaneCurrentGroupHeaderForecolor { get; }

        #endregion // OutlookNavPaneCurrentGroupHeaderForecolor

        #region OutlookNavPaneCurrentGroupHeaderGradientLight

        /// <summary>
        /// Gets the OutlookNavPaneCurrentGroupHeaderGradientLight color.
        /// This color is used to draw the lighter gradient in a group header when it's the current group.
        /// </summary>
        public abstract Color OutlookNavPaneCurrentGroupHeaderGradientLight { get; }
        #endregion // OutlookNavPaneCurrentGroupHeaderGradientLight

        #region OutlookNavPaneCurrentGroupHeaderGradientDark

        /// <summary>
        /// Gets the OutlookNavPaneCurrentGroupHeaderGradientDark color.
        /// This color is used to draw the darker gradient in a group header when it's the current group.
        /// </summary>
        public abstract Color OutlookNavPaneCurrentGroupHeaderGradientDark { get; }
        #endregion // OutlookNavPaneCurrentGroupHeaderGradientDark

        #region OutlookNavPaneGroupHeaderGradientLight

        /// <summary>
        /// Gets the OutlookNavPaneGroupHeaderGradientLight color.
        /// This color is used to draw the lighter gradient in the group header.
        /// </summary>
        public abstract Color OutlookNavPaneGroupHeaderGradientLight { get; }

        #endregion // OutlookNavPaneGroupHeaderGradientLight

        #region OutlookNavPaneGroupHeaderGradientDark

        /// <summary>
        /// Gets the OutlookNavPaneGroupHeaderGradientDark color.
        /// This color is used to draw the darker gradient in the group header.
        /// </summary>
        public abstract Color OutlookNavPaneGroupHeaderGradientDark { get; }

        #endregion // OutlookNavPaneGroupHeaderGradientDark

        #region OutlookNavPaneGroupHeaderForecolor

        /// <summary>
        /// Gets the OutlookNavPaneGroupHeaderForecolor color used for the groupheader.
        /// </summary>
        public abstract Color OutlookNavPaneGroupHeaderForecolor { get; }

        #endregion // OutlookNavPaneGroupHeaderForecolor

        #region OutlookNavPaneHotGroupHeaderGradientLight

        /// <summary>
        /// Gets the OutlookNavPaneHotGroupHeaderGradientLight color.
        /// It is used to paint the lighter part of the background of a group header when the mouse is 
        /// hovering over it.
        /// </summary>
        public abstract Color OutlookNavPaneHotGroupHeaderGradientLight { get; }
        #endregion // OutlookNavPaneHotGroupHeaderGradientLight

        #region OutlookNavPaneHotGroupHeaderGradientDark

        /// <summary>
        /// Gets the OutlookNavPaneHotGroupHeaderGradientDark color.
        /// It is used to paint the darker part of the background of a group header when the mouse is 
        /// hovering over it.
        /// </summary>
        public abstract Color OutlookNavPaneHotGroupHeaderGradientDark { get; }
        #endregion // OutlookNavPaneHotGroupHeaderGradientDark

        #region OutlookNavPaneHotGroupHeaderForecolor

        /// <summary>
        /// Gets the OutlookNavPaneHotGroupHeaderForecolor color.
        /// It is used to paint the foreground color of a group header when the mouse is 
        /// hovering over it.
        /// </summary>
        public abstract Color OutlookNavPaneHotGroupHeaderForecolor { get; }
        #endregion // OutlookNavPaneHotGroupHeaderForecolor

        #region OutlookNavPaneHotLabelItemGradientLight

        /// <summary>
        /// Gets the OutlookNavPaneHotLabelItemGradientLight color.
        /// This is used to paint the lighter part of the background of a label item when the mouse is 
        /// hovering over it.
        /// </summary>
        public abstract Color OutlookNavPaneHotLabelItemGradientLight { get; }
        #endregion // OutlookNavPaneHotLabelItemGradientLight

        #region OutlookNavPaneHotLabelItemGradientDark

        /// <summary>
        /// Gets the OutlookNavPaneHotLabelItemGradientDark color.
        /// This is used to paint the darker part of the background of a label item when the mouse is 
        /// hovering over it.
        /// </summary>
        public abstract Color OutlookNavPaneHotLabelItemGradientDark { get; }
        #endregion // OutlookNavPaneHotLabelItemGradientDark

        #region OutlookNavPaneHotOverflowButtonGradientLight

        /// <summary>
        /// Gets the OutlookNavPaneHotOverflowButtonGradientLight color.
        /// This is used to paint the lighter part of the background of the overflow button when the 
        /// mouse is hovering over it.
        /// </summary>
        public abstract Color OutlookNavPaneHotOverflowButtonGradientLight { get; }
        #endregion  // OutlookNavPaneHotOverflowButtonGradientLight

        #region OutlookNavPaneHotOverflowButtonGradientDark

        /// <summary>
        /// Gets the OutlookNavPaneHotOverflowButtonGradientDark color.
        /// This is used to paint the darker part of the background of the overflow button when the 
        /// mouse is hovering over it.
        /// </summary>
        public abstract Color OutlookNavPaneHotOverflowButtonGradientDark { get; }
        #endregion // OutlookNavPaneHotOverflowButtonGradientDark

        #region OutlookNavPaneHotSelectedGroupHeaderGradientLight

        /// <summary>
        /// Gets the OutlookNavPaneHotSelectedGroupHeaderGradientLight color.
        /// This is used to paint the lighter part of the background of the group header when the 
        /// group is selected and the mouse is hovering over the header.
        /// </summary>
        public abstract Color OutlookNavPaneHotSelectedGroupHeaderGradientLight { get; }
        #endregion // OutlookNavPaneHotSelectedGroupHeaderGradientLight

        #region OutlookNavPaneHotSelectedGroupHeaderGradientDark

        /// <summary>
        /// Gets the OutlookNavPaneHotSelectedGroupHeaderGradientDark color.
        /// This is used to paint the darker part of the background of the group header when the 
        /// group is selected and the mouse is hovering over the header.
        /// </summary>
        public abstract Color OutlookNavPaneHotSelectedGroupHeaderGradientDark { get; }
        #endregion // OutlookNavPaneHotSelectedGroupHeaderGradientDark

        #region OutlookNavPaneHotSelectedGroupHeaderForecolor

        /// <summary>
        /// Gets the OutlookNavPaneHotSelectedGroupHeaderForecolor color.
        /// This is used to paint the foreground of the group header when the 
        /// group is selected and the mouse is hovering over the header.
        /// </summary>
        public abstract Color OutlookNavPaneHotSelectedGroupHeaderForecolor { get; }
        #endregion // OutlookNavPaneHotSelectedGroupHeaderForecolor

        #region OutlookNavPaneItemAreaBackcolor

        /// <summary>
        /// Gets the OutlookNavPaneItemAreaBackcolor color.
        /// This color is used to paint the background color of the item area.
        /// </summary>
        public abstract Color OutlookNavPaneItemAreaBackcolor { get; }
        #endregion // OutlookNavPaneItemAreaBackcolor

        #region OutlookNavPaneOverflowButtonBackcolor

        /// <summary>
        /// Gets the OutlookNavPaneOverflowButtonBackcolor color.
        /// This color is used to paint the background color of the overflow button.
        /// </summary>
        public abstract Color OutlookNavPaneOverflowButtonBackcolor { get; }
        #endregion // OutlookNavPaneOverflowButtonBackcolor

        #region OutlookNavPanePressedGroupHeaderGradientLight

        /// <summary>
        /// Gets the OutlookNavPanePressedGroupHeaderGradientLight color.
        /// This is used to draw the lighter part of the group header background when the mouse 
        /// is pressed on it.
        /// </summary>
        public abstract Color OutlookNavPanePressedGroupHeaderGradientLight { get; }
        #endregion // OutlookNavPanePressedGroupHeaderGradientLight

        #region OutlookNavPanePressedGroupHeaderGradientDark

        /// <summary>
        /// Gets the OutlookNavPanePressedGroupHeaderGradientDark color.
        /// This is used to draw the darker part of the group header background when the mouse 
        /// is pressed on it.
        /// </summary>
        public abstract Color OutlookNavPanePressedGroupHeaderGradientDark { get; }
        #endregion // OutlookNavPanePressedGroupHeaderGradientDark

        #region OutlookNavPanePressedGroupHeaderForecolor

        /// <summary>
        /// Gets the OutlookNavPanePressedGroupHeaderForecolor color.
        /// This is used to draw the foreground of the group header when the mouse 
        /// is pressed on it.
        /// </summary>
        public abstract Color OutlookNavPanePressedGroupHeaderForecolor { get; }
        #endregion // OutlookNavPanePressedGroupHeaderForecolor

        #region OutlookNavPanePressedOverflowButtonGradientLight

        /// <summary>
        /// Gets the OutlookNavPanePressedOverflowButtonGradientLight color.
        /// This is used to draw the lighter part of the overflow button background when the mouse 
        /// is pressed on it.
        /// </summary>
        public abstract Color OutlookNavPanePressedOverflowButtonGradientLight { get; }
        #endregion // OutlookNavPanePressedOverflowButtonGradientLight

        #region OutlookNavPanePressedOverflowButtonGradientDark

        /// <summary>
        /// Gets the OutlookNavPanePressedOverflowButtonGradientDark color.
        /// This is used to draw the darker part of the overflow button background when the mouse 
        /// is pressed on it.
        /// </summary>
        public abstract Color OutlookNavPanePressedOverflowButtonGradientDark { get; }
        #endregion // OutlookNavPanePressedOverflowButtonGradientDark

        #region OutlookNavPaneSelectedGroupHeaderGradientLight

        /// <summary>
        /// Gets the OutlookNavPaneSelectedGroupHeaderGradientLight color.
        /// Used to paint the 1st gradient of the selected group's header.
        /// </summary>
        public abstract Color OutlookNavPaneSelectedGroupHeaderGradientLight { get; }

        #endregion // OutlookNavPaneSelectedGroupHeaderGradientLight

        #region OutlookNavPaneSelectedGroupHeaderGradientDark

        /// <summary>
        /// Gets the OutlookNavPaneSelectedGroupHeaderGradientDark color.
        /// Used to paint the 2nd gradient of the selected group's header.
        /// </summary>
        public abstract Color OutlookNavPaneSelectedGroupHeaderGradientDark { get; }

        #endregion // OutlookNavPaneSelectedGroupHeaderGradientDark

        #region OutlookNavPaneSelectedGroupHeaderForecolor

        /// <summary>
        /// Gets the OutlookNavPaneSelectedGroupHeaderForecolor color.
        /// Used to paint the forecolor of the selected group's header.
        /// </summary>
        public abstract Color OutlookNavPaneSelectedGroupHeaderForecolor { get; }

        #endregion // OutlookNavPaneSelectedGroupHeaderForecolor

        #region OutlookNavPaneSelectedOverflowButtonGradientLight

        /// <summary>
        /// Gets the OutlookNavPaneSelectedOverflowButtonGradientLight color.
        /// This is used to paint the lighter part of the background of the overflow button when the 
        /// group is selected.
        /// </summary>
        public abstract Color OutlookNavPaneSelectedOverflowButtonGradientLight { get; }
        #endregion // OutlookNavPaneSelectedOverflowButtonGradientLight

        #region OutlookNavPaneSelectedOverflowButtonGradientDark

        /// <summary>
        /// Gets the OutlookNavPaneSelectedOverflowButtonGradientDark color.
        /// This is used to paint the darker part of the background of the overflow button when the 
        /// group is selected.
        /// </summary>
        public abstract Color OutlookNavPaneSelectedOverflowButtonGradientDark { get; }
        #endregion // OutlookNavPaneSelectedOverflowButtonGradientDark

        #region OutlookNavPaneSplitterGradientLight

        /// <summary>
        /// Gets the OutlookNavPaneSplitterGradientLight color.
        /// It is used to draw the lighter part of the background of the splitter area between 2 group items. 
        /// </summary>
        public abstract Color OutlookNavPaneSplitterGradientLight { get; }
        #endregion // OutlookNavPaneSplitterGradientLight

        #region OutlookNavPaneSplitterGradientDark

        /// <summary>
        /// Gets the OutlookNavPaneSplitterGradientDark color.
        /// It is used to draw the darker part of the background of the splitter area between 2 group items. 
        /// </summary>
        public abstract Color OutlookNavPaneSplitterGradientDark { get; }
        #endregion // OutlookNavPaneSplitterGradientDark

        #region OutlookNavPaneSplitterDarkSquare

        /// <summary>
        ///  Gets the OutlookNavPaneSplitterDarkSquare color.
        ///  This color is used to draw the darker part of the dot that's painter within the 
        ///  splitter area between 2 group items that have the button show on splitter property 
        ///  set to true.  
        /// </summary>
        public abstract Color OutlookNavPaneSplitterDarkSquare { get; }
        #endregion // OutlookNavPaneSplitterDarkSquare

        #region OutlookNavPaneSplitterLightSquare

        /// <summary>
        ///  Gets the OutlookNavPaneSplitterLightSquare color.
        ///  This color is used to draw the lighter part of the dot that's painter within the 
        ///  splitter area between 2 group items that have the button show on splitter property 
        ///  set to true.  
        /// </summary>
        public abstract Color OutlookNavPaneSplitterLightSquare { get; }
        #endregion // OutlookNavPaneSplitterLightSquare

        #region OutlookNavPaneSplitterMiddleSquare

        /// <summary>
        ///  Gets the OutlookNavPaneSplitterMiddleSquare color.
        ///  This color is used to draw the middle part of the dot that's painter within the 
        ///  splitter area between 2 group items that have the button show on splitter property 
        ///  set to true.  
        /// </summary>
        public abstract Color OutlookNavPaneSplitterMiddleSquare { get; }
        #endregion // OutlookNavPaneSplitterMiddleSquare

        #region OutlookNavPaneLabelItemGradientLight

        /// <summary>
        /// Gets the OutlookNavPaneLabelItemGradientLight color.
        /// It is used to draw the lighter part of the background of a label item.
        /// </summary>
        public abstract Color OutlookNavPaneLabelItemGradientLight { get; }
        #endregion // OutlookNavPaneLabelItemGradientLight

        #region OutlookNavPaneLabelItemGradientDark

        /// <summary>
        /// Gets the OutlookNavPaneLabelItemGradientDark color.
        /// It is used to draw the darker part of the background of a label item.
        /// </summary>
        public abstract Color OutlookNavPaneLabelItemGradientDark { get; }
        #endregion // OutlookNavPaneLabelItemGradientDark

        #region OutlookNavPaneItemWithNoImageForeColor

        /// <summary>
        /// Gets the OutlookNavPaneItemWithNoImageForeColor color.
        /// It is used to draw the foreground color of an item that does not have an image.
        /// </summary>
        public abstract Color OutlookNavPaneItemWithNoImageForeColor { get; }
        #endregion // OutlookNavPaneItemWithNoImageForeColor

        #region PopupMenuBorder

        /// <summary>
        /// Gets the PopupMenuBorder color. It is the color used to draw the border around the menu popup items.
        /// </summary>
        public abstract Color PopupMenuBorder { get; }
        #endregion // PopupMenuBorder

        #region PopupMenuToolOpenGradientLight

        /// <summary>
        /// Gets the PopupMenuToolOpenGradientLight color.
        /// </summary>
        public abstract Color PopupMenuToolOpenGradientLight { get; }

        #endregion // PopupMenuToolOpenGradientLight

        #region PopupMenuToolOpenGradientDark

        /// <summary>
        /// Gets the PopupMenuToolOpenGradientDark color.
        /// </summary>
        public abstract Color PopupMenuToolOpenGradientDark { get; }

        #endregion // PopupMenuToolOpenGradientDark

        #region PopupMenuToolOpenForecolor

        /// <summary>
        /// Gets the PopupMenuToolOpenForecolor color.
        /// </summary>
        public abstract Color PopupMenuToolOpenForecolor { get; }

        #endregion // PopupMenuToolOpenForecolor

        #region PressedGradientLight

        /// <summary>
        /// Gets the PressedGradientLight color.
        /// </summary>
        public abstract Color PressedGradientLight { get; }
        #endregion // PressedGradientLight

        #region PressedGradientDark

        /// <summary>
        /// Gets the PressedGradientDark color.
        /// </summary>
        public abstract Color PressedGradientDark { get; }
        #endregion // PressedGradientDark

        #region QuickCustomizeForecolor

        /// <summary>
        /// Gets the QuickCustomizeForecolor color.
        /// </summary>
        public abstract Color QuickCustomizeForecolor { get; }

        #endregion // QuickCustomizeForecolor

        #region QuickCustomizeGradientLight

        /// <summary>
        /// Gets the QuickCustomizeGradientLight color.
        /// </summary>
        public abstract Color QuickCustomizeGradientLight { get; }

        #endregion // QuickCustomizeGradientLight

        #region QuickCustomizeGradientDark

        /// <summary>
        /// Gets the QuickCustomizeGradientDark color.
        /// </summary>
        public abstract Color QuickCustomizeGradientDark { get; }

        #endregion // QuickCustomizeGradientDark

        #region QuickCustomizeOpenGradientLight

        /// <summary>
        /// Gets the QuickCustomizeOpenGradientLight color.
        /// </summary>
        public abstract Color QuickCustomizeOpenGradientLight { get; }

        #endregion // QuickCustomizeOpenGradientLight

        #region QuickCustomizeOpenGradientDark

        /// <summary>
        /// Gets the QuickCustomizeOpenGradientDark color.
        /// </summary>
        public abstract Color QuickCustomizeOpenGradientDark { get; }

        #endregion // QuickCustomizeOpenGradientDark

        #region QuickCustomizeOpenFloating

        /// <summary>
        /// Gets the QuickCustomizeOpenFloating color.
        /// This color is used on the quick customization buttons.
        /// </summary>
        public abstract Color QuickCustomizeOpenFloating { get; }
        #endregion // QuickCustomizeOpenFloating

        #region SeparatorLight

        /// <summary>
        /// Gets the SeparatorLight color.
        /// </summary>
        public abstract Color SeparatorLight { get; }
        #endregion // SeparatorLight

        #region SeparatorDark

        /// <summary>
        /// Gets the SeparatorDark color.
        /// </summary>
        public abstract Color SeparatorDark { get; }
        #endregion // SeparatorDark

        #region TaskPaneActiveCaptionLight

        /// <summary>
        /// Gets the TaskPaneActiveCaptionLight color.
        /// </summary>
        public abstract Color TaskPaneActiveCaptionLight { get; }
        #endregion // TaskPaneActiveCaptionLight

        #region TaskPaneActiveCaptionDark

        /// <summary>
        /// Gets the TaskPaneActiveCaptionDark color.
        /// </summary>
        public abstract Color TaskPaneActiveCaptionDark { get; }
        #endregion // TaskPaneActiveCaptionDark

        #region TaskPaneBorder

        /// <summary>
        /// Gets the TaskPaneBorder color.
        /// </summary>
        public abstract Color TaskPaneBorder { get; }
        #endregion // TaskPaneBorder

        #region TaskPaneContentArea

        /// <summary>
        /// Gets the TaskPaneContentArea color.
        /// </summary>
        public abstract Color TaskPaneContentArea { get; }
        #endregion // TaskPaneContentArea

        #region TaskPaneNavigationArea

        /// <summary>
        /// Gets the TaskPaneNavigationArea color.
        /// </summary>
        public abstract Color TaskPaneNavigationArea { get; }
        #endregion // TaskPaneNavigationArea

        #region TaskPaneNavigationToolSeparatorDark

        /// <summary>
        /// Gets the TaskPaneNavigationToolSeparatorDark color.
        /// </summary>
        public abstract Color TaskPaneNavigationToolSeparatorDark { get; }

        #endregion // TaskPaneNavigationToolSeparatorDark

        #region TaskPaneNavigationToolSeparatorLight

        /// <summary>
        /// Gets the TaskPaneNavigationToolSeparatorLight color.
        /// </summary>
        public abstract Color TaskPaneNavigationToolSeparatorLight { get; }

        #endregion // TaskPaneNavigationToolSeparatorLight

        #region TaskPaneScrollButton

        /// <summary>
        /// Gets the TaskPaneScrollButton color.
        /// It is used to paint the task pane navigation buttons.
        /// </summary>
        public abstract Color TaskPaneScrollButton { get; }
        #endregion // TaskPaneScrollButton

        #region TaskPaneScrollButtonBorder

        /// <summary>
        /// Gets the TaskPaneScrollButtonBorder color.
        /// </summary>
        public abstract Color TaskPaneScrollButtonBorder { get; }
        #endregion // TaskPaneScrollButtonBorder

        #region HighlightTaskPaneScrollButton

        /// <summary>
        /// Gets the HighlightTaskPaneScrollButton color.
        /// </summary>
        public abstract Color HighlightTaskPaneScrollButton { get; }
        #endregion // HighlightTaskPaneScrollButton

        #region HighlightTaskPaneScrollButtonBorder

        /// <summary>
        /// Gets the HighlightTaskPaneScrollButtonBorder color.
        /// </summary>
        public abstract Color HighlightTaskPaneScrollButtonBorder { get; }
        #endregion // HighlightTaskPaneScrollButtonBorder

        #region TearawayStrip

        /// <summary>
        /// Gets the TearawayStrip color.
        /// </summary>
        public abstract Color TearawayStrip { get; }
        #endregion // TearawayStrip

        #region ToolbarCornerShadowDark

        /// <summary>
        /// Gets the ToolbarCornerShadowDark color.
        /// </summary>
        public abstract Color ToolbarCornerShadowDark { get; }
        #endregion // ToolbarCornerShadowDark

        #region ToolbarCornerShadowLight

        /// <summary>
        /// Gets the ToolbarCornerShadowLight color.
        /// </summary>
        public abstract Color ToolbarCornerShadowLight { get; }
        #endregion // ToolbarCornerShadowLight

        #region ToolbarCornerShadowMedium

        /// <summary>
        /// Gets the ToolbarCornerShadowMedium color.
        /// </summary>
        public abstract Color ToolbarCornerShadowMedium { get; }
        #endregion // ToolbarCornerShadowMedium

        #region ToolbarGradientLight

        /// <summary>
        /// Gets the ToolbarGradientLight color.
        /// </summary>
        public abstract Color ToolbarGradientLight { get; }
        #endregion // ToolbarGradientLight

        #region ToolbarGradientDark

        /// <summary>
        /// Gets the ToolbarGradientDark color.
        /// </summary>
        public abstract Color ToolbarGradientDark { get; }
        #endregion // ToolbarGradientDark

        #region ToolbarUnderline

        /// <summary>
        /// Gets the ToolbarUnderline color.
        /// </summary>
        public abstract Color ToolbarUnderline { get; }
        #endregion // ToolbarUnderline

        #region ToolBorder

        /// <summary>
        /// Gets the ToolBorder color.
        /// </summary>
        public abstract Color ToolBorder { get; }
        #endregion // ToolBorder

        #region ToolBorderHighlight

        /// <summary>
        /// Gets the ToolBorderHighlight color.
        /// </summary>
        public abstract Color ToolBorderHighlight { get; }
        #endregion // ToolBorderHighlight

        #region ToolBorderMouseDown

        /// <summary>
        /// Gets the ToolBorderMouseDown color.
        /// </summary>
        public abstract Color ToolBorderMouseDown { get; }

        #endregion // ToolBorderMouseDown

        #region ToolDisabledForecolor

        /// <summary>
        /// Gets the ToolDisabledForecolor color.
        /// </summary>
        public abstract Color ToolDisabledForecolor { get; }

        #endregion // ToolDisabledForecolor

        #region ToolForecolor

        /// <summary>
        /// Gets the ToolForecolor color.
        /// </summary>
        public abstract Color ToolForecolor { get; }

        #endregion // ToolForecolor

        #region ToolHighlightForecolor

        /// <summary>
        /// Gets the ToolHighlightForecolor color.
        /// </summary>
        public abstract Color ToolHighlightForecolor { get; }

        #endregion // ToolHighlightForecolor

        #region ToolHighlightPressedForecolor

        /// <summary>
        /// Gets the ToolHighlightPressedForecolor color.
        /// </summary>
        public abstract Color ToolHighlightPressedForecolor { get; }

        #endregion // ToolHighlightPressedForecolor

        #region ToolTipBorder

        /// <summary>
        /// Gets the ToolTipBorder color.
        /// </summary>
        public abstract Color ToolTipBorder { get; }
        #endregion // ToolTipBorder

        #region ToolTipGradientLight

        /// <summary>
        /// Gets the ToolTipGradientLight color.
        /// </summary>
        public abstract Color ToolTipGradientLight { get; }
        #endregion // ToolTipGradientLight

        #region ToolTipGradientDark

        /// <summary>
        /// Gets the ToolTipGradientDark color.
        /// </summary>
        public abstract Color ToolTipGradientDark { get; }
        #endregion // ToolTipGradientDark

        #region ToolTipForecolor

        /// <summary>
        /// Gets the ToolTipForecolor color.
        /// </summary>
        public abstract Color ToolTipForecolor { get; }
        #endregion // ToolTipForecolor

        #region OutlookNavPaneExpansionButtonHotGradientLight

        /// <summary>
        /// Gets the OutlookNavPaneExpansionButtonHotGradientLight color.
        /// Used to paint the background of the expansion button when the mouse is hovering over it.
        /// </summary>
        public abstract Color OutlookNavPaneExpansionButtonHotGradientLight { get; }

        #endregion // OutlookNavPaneExpansionButtonHotGradientLight

        #region OutlookNavPaneExpansionButtonHotGradientDark

        /// <summary>
        /// Gets the OutlookNavPaneExpansionButtonHotGradientDark color.
        /// Used to paint the background of the expansion button when the mouse is hovering over it.
        /// </summary>
        public abstract Color OutlookNavPaneExpansionButtonHotGradientDark { get; }

        #endregion // OutlookNavPaneExpansionButtonHotGradientDark

        #region OutlookNavPaneExpansionButtonPressedGradientLight

        /// <summary>
        /// Gets the OutlookNavPaneExpansionButtonPressedGradientLight color.
        /// Used to paint the background of the expansion button when it is pressed.
        /// </summary>
        public abstract Color OutlookNavPaneExpansionButtonPressedGradientLight { get; }

        #endregion // OutlookNavPaneExpansionButtonPressedGradientLight

        #region OutlookNavPaneExpansionButtonPressedGradientDark

        /// <summary>
        /// Gets the OutlookNavPaneExpansionButtonPressedGradientDark color.
        /// Used to paint the background of the expansion button when it is pressed.
        /// </summary>
        public abstract Color OutlookNavPaneExpansionButtonPressedGradientDark { get; }

        #endregion // OutlookNavPaneExpansionButtonPressedGradientDark

        #region OutlookNavPaneExpansionButtonForeColor

        /// <summary>
        /// Gets the OutlookNavPaneExpansionButtonForeColor color.
        /// Used to paint the foreground color of the expansion button.
        /// </summary>
        public abstract Color OutlookNavPaneExpansionButtonForeColor { get; }

        #endregion // OutlookNavPaneExpansionButtonForeColor

        #region OutlookNavPaneCollapsedGroupAreaBackColor

        /// <summary>
        /// Gets the OutlookNavPaneCollapsedGroupAreaBackColor color.
        /// Used to paint the background of the collapsed group area.
        /// </summary>
        public abstract Color OutlookNavPaneCollapsedGroupAreaBackColor { get; }

        #endregion // OutlookNavPaneCollapsedGroupAreaBackColor

        #region OutlookNavPaneCollapsedGroupAreaPressedBackColor

        /// <summary>
        /// Gets the OutlookNavPaneCollapsedGroupAreaPressedBackColor color.
        /// Used to paint the background of the collapsed group area when it's pressed.
        /// </summary>
        public abstract Color OutlookNavPaneCollapsedGroupAreaPressedBackColor { get; }

        #endregion // OutlookNavPaneCollapsedGroupAreaPressedBackColor

        #region OutlookNavPaneCollapsedGroupAreaSelectedBackColor

        /// <summary>
        /// Gets the OutlookNavPaneCollapsedGroupAreaSelectedBackColor color.
        /// Used to paint the background of the collapsed group area when the group is the 
        /// active or current group.
        /// </summary>
        public abstract Color OutlookNavPaneCollapsedGroupAreaSelectedBackColor { get; }

        #endregion // OutlookNavPaneCollapsedGroupAreaSelectedBackColor

        #region OnNonThemeColorsRefreshNeeded
        internal static void OnNonThemeColorsRefreshNeeded()
        {
            EventHandler eh = MicrosoftColorTable.NonThemeColorsRefreshNeeded;
            if (null != eh)
                eh(null, EventArgs.Empty);
        }
        #endregion // OnNonThemeColorsRefreshNeeded

        #region NotifyThemeChanged
        internal static void NotifyThemeChanged() 
        {
            OnNonThemeColorsRefreshNeeded();
        }
        #endregion // NotifyThemeChanged

        #region GetThemeIndex
        internal virtual int GetThemeIndex(MsTheme theme)
        {
            switch (theme)
            {
                case MsTheme.LunaGreen:
                    return GREEN_THEME;

                case MsTheme.LunaSilver:
                    return SILVER_THEME;

                case MsTheme.LunaBlue:
                    return BLUE_THEME;

                default:
                    return NO_THEME;
            }
        }
        #endregion // GetThemeIndex

        #region CurrentThemeIndex
        protected virtual int CurrentThemeIndex
        {
            get
            {
                if ( UseThemes )
                {
                    bool isMsThemeFile = true;
                    if ( XPThemes.UseVisualStyleRenderer )
                        isMsThemeFile = XPThemes.CurrentThemeFileName == XPThemes.MicrosoftThemeURL;

                    string currentThemeName = XPThemes.CurrentThemeName;
                    string currentThemeFileName = XPThemes.CurrentThemeFileName;
				
                    // if the theme hasn't changed, then return the last theme index
                    if ( currentThemeName == lastThemeName && currentThemeFileName == lastThemeFileName )
                        return this.lastThemeIndex;

                    // otherwise, set up the new values and determine the new index
                    lastThemeName = currentThemeName;
                    lastThemeFileName = currentThemeFileName;

                    if ( !XPThemes.UseVisualStyleRenderer )
                        isMsThemeFile = XPThemes.IsMicrosoftThemeFile;
                    lastThemeIndex = isMsThemeFile
                        ? this.GetThemeIndex( XPThemes.CurrentMsTheme )
                        : NO_THEME;

                    if ( NO_THEME == this.lastThemeIndex )
                        OnNonThemeColorsRefreshNeeded();

                    return this.lastThemeIndex;
                }

                OnNonThemeColorsRefreshNeeded();
                return NO_THEME;
            }
        }
        #endregion // CurrentThemeIndex

        #region UseThemes
        internal static bool UseThemes
        {
            get
            {
                if ( XPThemes.UseVisualStyleRenderer )
                    return true;

                return XPThemes.IsAppThemed
                    && XPThemes.AppControlsThemeThemed
                    && null != XPThemes.CurrentThemeName && XPThemes.CurrentThemeName.Length > 0
                    && XPThemes.IsMicrosoftThemeFile;
            }
        }
        #endregion // UseThemes
    }

    #endregion // MicrosoftColorTable Class
}
