using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Class containing string constants that
	/// specify the UIRoleNames for the elements
	/// in the UltraToolbars Control family.
	/// </summary>
	public class ToolbarUIRoleName
	{
		/// <summary>
		/// Toolbar Dock Area
		/// </summary>
		public const string ToolbarDockArea = "ToolbarDockArea";
		/// <summary>
		/// Toolbar Dock Area Floating
		/// </summary>
		public const string ToolbarDockAreaFloating = "ToolbarDockAreaFloating";
		/// <summary>
		/// Toolbar Dock Area Vertical
		/// </summary>
		public const string ToolbarDockAreaVertical = "ToolbarDockAreaVertical";
		/// <summary>
		/// Toolbar Dock Area Horizontal
		/// </summary>
		public const string ToolbarDockAreaHorizontal = "ToolbarDockAreaHorizontal";
		/// <summary>
		/// Toolbar Dock Area Left
		/// </summary>
		public const string ToolbarDockAreaLeft = "ToolbarDockAreaLeft";
		/// <summary>
		/// Toolbar Dock Area Right
		/// </summary>
		public const string ToolbarDockAreaRight = "ToolbarDockAreaRight";
		/// <summary>
		/// Toolbar Dock Area Top
		/// </summary>
		public const string ToolbarDockAreaTop = "ToolbarDockAreaTop";
		/// <summary>
		/// Toolbar Dock Area Bottom
		/// </summary>
		public const string ToolbarDockAreaBottom = "ToolbarDockAreaBottom";
		/// <summary>
		/// Toolbar Dock Area Popup
		/// </summary>
		public const string ToolbarDockAreaPopup = "ToolbarDockAreaPopup";
		/// <summary>
		/// Task Pane
		/// </summary>
		public const string TaskPane = "TaskPane";
		/// <summary>
		/// Task Pane Navigation Button Area
		/// </summary>
		public const string TaskPaneNavigationButtonArea = "TaskPaneNavigationButtonArea";
		/// <summary>
		/// Toolbar Base
		/// </summary>
		public const string ToolbarBase = "ToolbarBase";
		/// <summary>
		/// Toolbar
		/// </summary>
		public const string Toolbar = "Toolbar";
		/// <summary>
		/// Toolbar Horizontal
		/// </summary>
		public const string ToolbarHorizontal = "ToolbarHorizontal";
		/// <summary>
		/// Toolbar Vertical
		/// </summary>
		public const string ToolbarVertical = "ToolbarVertical";
		/// <summary>
		/// Main Menu Bar
		/// </summary>
		public const string MainMenubar = "MainMenubar";
		/// <summary>
		/// Main Menu Bar Horizontal
		/// </summary>
		public const string MainMenubarHorizontal = "MainMenubarHorizontal";
		/// <summary>
		/// Main Menu Bar Vertical
		/// </summary>
		public const string MainMenubarVertical = "MainMenubarVertical";
		/// <summary>
		/// Quick Customize Toolbar
		/// </summary>
		public const string QuickCustomizeToolbar = "QuickCustomizeToolbar";
		/// <summary>
		/// Task Pane Toolbar
		/// </summary>
		public const string TaskPaneToolbar = "TaskPaneToolbar";
		/// <summary>
		/// Application Menu Footer Toolbar
		/// </summary>
		public const string ApplicationMenuFooterToolbar = "ApplicationMenuFooterToolbar";
		/// <summary>
		/// MiniToolbar
		/// </summary>
		public const string MiniToolbar = "MiniToolbar";
        /// <summary>
        /// MDI Parent Menu Bar
        /// </summary>
        public const string MdiParentMenuBar = "MdiParentMenuBar";
		/// <summary>
		/// Navigation Toolbar
		/// </summary>
		public const string NavigationToolbar = "NavigationToolbar";
		/// <summary>
		/// Menu
		/// </summary>
		public const string Menu = "Menu";
		/// <summary>
		/// Popup Menu
		/// </summary>
		public const string PopupMenu = "PopupMenu";
		/// <summary>
		/// Toolbar List Menu
		/// </summary>
		public const string ToolbarListMenu = "ToolbarListMenu";
		/// <summary>
		/// Popup Gallery Filter List Menu
		/// </summary>
		public const string PopupGalleryFilterListMenu = "PopupGalleryFilterListMenu";
		/// <summary>
		/// Toolbar Picker Menu
		/// </summary>
		public const string ToolbarPickerMenu = "ToolbarPickerMenu";
		/// <summary>
		/// System Menu
		/// </summary>
		public const string SystemMenu = "SystemMenu";
		/// <summary>
		/// Add Remove Tools Menu
		/// </summary>
		public const string AddRemoveToolsMenu = "AddRemoveToolsMenu";
		/// <summary>
		/// Task Pane Toolbar Menu
		/// </summary>
		public const string TaskPaneToolbarMenu = "TaskPaneToolbarMenu";
		/// <summary>
		/// Popup Control Container
		/// </summary>
		public const string PopupControlContainer = "PopupControlContainer";
		/// <summary>
		/// Popup Gallery
		/// </summary>
		public const string PopupGallery = "PopupGallery";
		/// <summary>
		/// Navigation Toolbar Recent History Menu
		/// </summary>
		public const string NavigationToolbarRecentHistoryMenu = "NavigationToolbarRecentHistoryMenu";
		/// <summary>
		/// Toolbar Item
		/// </summary>
		public const string ToolbarItem = "ToolbarItem";
		/// <summary>
		/// Toolbar Item Button
		/// </summary>
		public const string ToolbarItemButton = "ToolbarItemButton";
		/// <summary>
		/// Toolbar Item Button Vertical
		/// </summary>
		public const string ToolbarItemButtonVertical = "ToolbarItemButtonVertical";
		/// <summary>
		/// Toolbar Item Combo Box
		/// </summary>
		public const string ToolbarItemComboBox = "ToolbarItemComboBox";
		/// <summary>
		/// Toolbar Item ControlContainer
		/// </summary>
		public const string ToolbarItemControlContainer = "ToolbarItemControlContainer";
		/// <summary>
		/// Toolbar Item Editor
		/// </summary>
		public const string ToolbarItemEditor = "ToolbarItemEditor";
		/// <summary>
		/// Toolbar Item Font List
		/// </summary>
		public const string ToolbarItemFontList = "ToolbarItemFontList";
		/// <summary>
		/// Toolbar Item Label
		/// </summary>
		public const string ToolbarItemLabel = "ToolbarItemLabel";
		/// <summary>
		/// Toolbar Item LabelVertical
		/// </summary>
		public const string ToolbarItemLabelVertical = "ToolbarItemLabelVertical";
		/// <summary>
		/// Toolbar Item Masked Edit
		/// </summary>
		public const string ToolbarItemMaskedEdit = "ToolbarItemMaskedEdit";
		/// <summary>
		/// Toolbar Item PopupControlContainer
		/// </summary>
		public const string ToolbarItemPopupControlContainer = "ToolbarItemPopupControlContainer";
		/// <summary>
		/// Toolbar Item PopupColorPicker
		/// </summary>
		public const string ToolbarItemPopupColorPicker = "ToolbarItemPopupColorPicker";
		/// <summary>
		/// Toolbar Item Popup Menu
		/// </summary>
		public const string ToolbarItemPopupMenu = "ToolbarItemPopupMenu";
		/// <summary>
		/// Toolbar Item Popup Menu Vertical
		/// </summary>
		public const string ToolbarItemPopupMenuVertical = "ToolbarItemPopupMenuVertical";
		/// <summary>
		/// Toolbar Item Popup
		/// </summary>
		public const string ToolbarItemPopup = "ToolbarItemPopup";
		/// <summary>
		/// Toolbar Item Progress Bar
		/// </summary>
		public const string ToolbarItemProgressBar = "ToolbarItemProgressBar";
		/// <summary>
		/// Toolbar Item Progress Bar Vertical
		/// </summary>
		public const string ToolbarItemProgressBarVertical = "ToolbarItemProgressBarVertical";
		/// <summary>
		/// Toolbar Item State Button
		/// </summary>
		public const string ToolbarItemStateButton = "ToolbarItemStateButton";
		/// <summary>
		/// Toolbar Item State Button Vertical
		/// </summary>
		public const string ToolbarItemStateButtonVertical = "ToolbarItemStateButtonVertical";
		/// <summary>
		/// Toolbar Item Text Box
		/// </summary>
		public const string ToolbarItemTextBox = "ToolbarItemTextBox";
		/// <summary>
		/// Toolbar Item TextEditor
		/// </summary>
		public const string ToolbarItemTextEditor = "ToolbarItemTextEditor";
		/// <summary>
		/// Toolbar Item Quick Customize
		/// </summary>
		public const string ToolbarItemQuickCustomize = "ToolbarItemQuickCustomize";
		/// <summary>
		/// Toolbar Item System Menu
		/// </summary>
		public const string ToolbarItemSystemMenu = "ToolbarItemSystemMenu";
		/// <summary>
		/// Toolbar Item System Action
		/// </summary>
		public const string ToolbarItemSystemAction = "ToolbarItemSystemAction";
		/// <summary>
		/// Toolbar Item System Action Close
		/// </summary>
		public const string ToolbarItemSystemActionClose = "ToolbarItemSystemActionClose";
		/// <summary>
		/// Toolbar Item System Action Minimize
		/// </summary>
		public const string ToolbarItemSystemActionMinimize = "ToolbarItemSystemActionMinimize";
		/// <summary>
		/// Toolbar Item System Action Restore
		/// </summary>
		public const string ToolbarItemSystemActionRestore = "ToolbarItemSystemActionRestore";
		/// <summary>
		/// Toolbar Item Task Pane Label
		/// </summary>
		public const string ToolbarItemTaskPaneLabel = "ToolbarItemTaskPaneLabel";
		/// <summary>
		/// Toolbar Item Task Pane Menu
		/// </summary>
		public const string ToolbarItemTaskPaneMenu = "ToolbarItemTaskPaneMenu";
		/// <summary>
		/// Toolbar Item Task Pane Menu With Label
		/// </summary>
		public const string ToolbarItemTaskPaneMenuWithLabel = "ToolbarItemTaskPaneMenuWithLabel";
		/// <summary>
		/// Toolbar Item Task Pane Menu Drop Down Only
		/// </summary>
		public const string ToolbarItemTaskPaneMenuDropDownOnly = "ToolbarItemTaskPaneMenuDropDownOnly";
		/// <summary>
		/// Toolbar Item Task Pane Navigation
		/// </summary>
		public const string ToolbarItemTaskPaneNavigation = "ToolbarItemTaskPaneNavigation";
		/// <summary>
		/// Toolbar Item Task Pane Navigation Forward
		/// </summary>
		public const string ToolbarItemTaskPaneNavigationForward = "ToolbarItemTaskPaneNavigationForward";
		/// <summary>
		/// Toolbar Item Task Pane Navigation Back
		/// </summary>
		public const string ToolbarItemTaskPaneNavigationBack = "ToolbarItemTaskPaneNavigationBack";
		/// <summary>
		/// Toolbar Item Task Pane Navigation Home
		/// </summary>
		public const string ToolbarItemTaskPaneNavigationHome = "ToolbarItemTaskPaneNavigationHome";
		/// <summary>
		/// Toolbar Item New Tool Place Holder
		/// </summary>
		public const string ToolbarItemNewToolPlaceHolder = "ToolbarItemNewToolPlaceHolder";
		/// <summary>
		/// Toolbar Item Popup Gallery
		/// </summary>
		public const string ToolbarItemPopupGallery = "ToolbarItemPopupGallery";
		/// <summary>
		/// Toolbar Item Popup Gallery Vertical
		/// </summary>
		public const string ToolbarItemPopupGalleryVertical = "ToolbarItemPopupGalleryVertical";
		/// <summary>
		/// Toolbar Item Popup Ribbon Group
		/// </summary>
		public const string ToolbarItemPopupRibbonGroup = "ToolbarItemPopupRibbonGroup";
		/// <summary>
		/// Toolbar Item Navigation Recent History Menu
		/// </summary>
		public const string ToolbarItemNavigationRecentHistoryMenu = "ToolbarItemNavigationRecentHistoryMenu";
		/// <summary>
		/// Menu Item
		/// </summary>
		public const string MenuItem = "MenuItem";
		/// <summary>
		/// Menu Item Button
		/// </summary>
		public const string MenuItemButton = "MenuItemButton";
		/// <summary>
		/// Menu Item Combo Box
		/// </summary>
		public const string MenuItemComboBox = "MenuItemComboBox";
		/// <summary>
		/// Menu Item ControlContainer
		/// </summary>
		public const string MenuItemControlContainer = "MenuItemControlContainer";
		/// <summary>
		/// Menu Item Editor
		/// </summary>
		public const string MenuItemEditor = "MenuItemEditor";
		/// <summary>
		/// Menu Item Font List
		/// </summary>
		public const string MenuItemFontList = "MenuItemFontList";
		/// <summary>
		/// Menu Item Header Base
		/// </summary>
		public const string MenuItemHeaderBase = "MenuItemHeaderBase";
		/// <summary>
		/// Menu Item Label
		/// </summary>
		public const string MenuItemLabel = "MenuItemLabel";
		/// <summary>
		/// Menu Item Label Header
		/// </summary>
		public const string MenuItemLabelHeader = "MenuItemLabelHeader";
		/// <summary>
		/// Menu Item List Item
		/// </summary>
		public const string MenuItemListItem = "MenuItemListItem";
		/// <summary>
		/// Menu Item Masked Edit
		/// </summary>
		public const string MenuItemMaskedEdit = "MenuItemMaskedEdit";
		/// <summary>
		/// Menu Item Mdi Window List Item
		/// </summary>
		public const string MenuItemMdiWindowListItem = "MenuItemMdiWindowListItem";
		/// <summary>
		/// Menu Item Popup ControlContainer
		/// </summary>
		public const string MenuItemPopupControlContainer = "MenuItemPopupControlContainer";
		/// <summary>
		/// Menu Item Popup ColorPicker
		/// </summary>
		public const string MenuItemPopupColorPicker = "MenuItemPopupColorPicker";
		/// <summary>
		/// Menu Item Popup Menu
		/// </summary>
		public const string MenuItemPopupMenu = "MenuItemPopupMenu";
		/// <summary>
		/// Menu Item AddRemove Tool Popup
		/// </summary>
		public const string MenuItemAddRemoveToolPopup = "MenuItemAddRemoveToolPopup";
		/// <summary>
		/// Menu Item Popup
		/// </summary>
		public const string MenuItemPopup = "MenuItemPopup";
		/// <summary>
		/// Menu Item Progress Bar
		/// </summary>
		public const string MenuItemProgressBar = "MenuItemProgressBar";
		/// <summary>
		/// Menu Item State Button
		/// </summary>
		public const string MenuItemStateButton = "MenuItemStateButton";
		/// <summary>
		/// Menu Item Text Box
		/// </summary>
		public const string MenuItemTextBox = "MenuItemTextBox";
		/// <summary>
		/// Menu Item Text Editor
		/// </summary>
		public const string MenuItemTextEditor = "MenuItemTextEditor";
		/// <summary>
		/// Menu Item System Action
		/// </summary>
		public const string MenuItemSystemAction = "MenuItemSystemAction";
		/// <summary>
		/// Menu Item Task Pane
		/// </summary>
		public const string MenuItemTaskPane = "MenuItemTaskPane";
		/// <summary>
		/// Menu Item Toolbar List
		/// </summary>
		public const string MenuItemToolbarList = "MenuItemToolbarList";
		/// <summary>
		/// Menu Item Popup Gallery Filter List
		/// </summary>
		public const string MenuItemPopupGalleryFilterList = "MenuItemPopupGalleryFilterList";
		/// <summary>
		/// Menu Item Toolbar Picker
		/// </summary>
		public const string MenuItemToolbarPicker = "MenuItemToolbarPicker";
		/// <summary>
		/// Menu Item Add Remove Tool
		/// </summary>
		public const string MenuItemAddRemoveTool = "MenuItemAddRemoveTool";
		/// <summary>
		/// Menu Item New Tool Place Holder
		/// </summary>
		public const string MenuItemNewToolPlaceHolder = "MenuItemNewToolPlaceHolder";
		/// <summary>
		/// Menu Item Lock Toolbars
		/// </summary>
		public const string MenuItemLockToolbars = "MenuItemLockToolbars";
		/// <summary>
		/// Menu Item Customize
		/// </summary>
		public const string MenuItemCustomize = "MenuItemCustomize";
		/// <summary>
		/// Menu Item Reset Toolbar
		/// </summary>
		public const string MenuItemResetToolbar = "MenuItemResetToolbar";
		/// <summary>
		/// Menu Item Popup Gallery
		/// </summary>
		public const string MenuItemPopupGallery = "MenuItemPopupGallery";
		/// <summary>
		/// Menu Item Qat Add Remove Tool
		/// </summary>
		public const string MenuItemQatAddRemove = "MenuItemQatAddRemove";
		/// <summary>
		/// Menu Item Qat Customize Tool
		/// </summary>
		public const string MenuItemQatCustomizeTool = "MenuItemQatCustomizeTool";
		/// <summary>
		/// Menu Item Qat Customize Header
		/// </summary>
		public const string MenuItemQatCustomizeHeader = "MenuItemQatCustomizeHeader";
		/// <summary>
		/// Menu Item Qat Position
		/// </summary>
		public const string MenuItemQatPosition = "MenuItemQatPosition";
		/// <summary>
		/// Menu Item Minimize Ribbon
		/// </summary>
		public const string MenuItemMinimizeRibbon = "MenuItemMinimizeRibbon";
		/// <summary>
		/// Menu CheckMark
		/// </summary>
		public const string MenuCheckMark = "MenuCheckMark";
		/// <summary>
		/// Menu Icon Area
		/// </summary>
		public const string MenuIconArea = "MenuIconArea";
		/// <summary>
		/// Menu Icon Area RecentlyUsed
		/// </summary>
		public const string MenuIconAreaRecentlyUsed = "MenuIconAreaRecentlyUsed";
		/// <summary>
		/// Menu Icon Area NonRecentlyUsed
		/// </summary>
		public const string MenuIconAreaNonRecentlyUsed = "MenuIconAreaNonRecentlyUsed";
		/// <summary>
		/// Menu SideStrip
		/// </summary>
		public const string MenuSideStrip = "MenuSideStrip";
		/// <summary>
		/// Menu Scroll Button
		/// </summary>
		public const string MenuScrollButton = "MenuScrollButton";
		/// <summary>
		/// Menu Scroll Button Up
		/// </summary>
		public const string MenuScrollButtonUp = "MenuScrollButtonUp";
		/// <summary>
		/// Menu Scroll Button Down
		/// </summary>
		public const string MenuScrollButtonDown = "MenuScrollButtonDown";
		/// <summary>
		/// Menu Expander
		/// </summary>
		public const string MenuExpander = "MenuExpander";
		/// <summary>
		/// Menu Tear Away Strip
		/// </summary>
		public const string MenuTearAwayStrip = "MenuTearAwayStrip";
		/// <summary>
		/// Toolbar Close Button
		/// </summary>
		public const string ToolbarCloseButton = "ToolbarCloseButton";
		/// <summary>
		/// Toolbar Grab Handle				
		/// </summary>
		public const string ToolbarGrabHandle = "ToolbarGrabHandle";
		/// <summary>
		/// Toolbar Grab Handle Vertical
		/// </summary>
		public const string ToolbarGrabHandleVertical = "ToolbarGrabHandleVertical";
		/// <summary>
		/// Toolbar Grab Handle Horizontal
		/// </summary>
		public const string ToolbarGrabHandleHorizontal = "ToolbarGrabHandleHorizontal";
		/// <summary>
		/// Toolbar Floating Caption
		/// </summary>
		public const string ToolbarFloatingCaption = "ToolbarFloatingCaption";
		/// <summary>
		/// Toolbar Edit Area
		/// </summary>
		public const string ToolbarEditArea = "ToolbarEditArea";
		/// <summary>
		/// Toolbar Edit Area TextBase
		/// </summary>
		public const string ToolbarEditAreaTextBase = "ToolbarEditAreaTextBase";
		/// <summary>
		/// Toolbar Edit Area TextBox
		/// </summary>
		public const string ToolbarEditAreaTextBox = "ToolbarEditAreaTextBox";
		/// <summary>
		/// Toolbar Edit Area ComboBox
		/// </summary>
		public const string ToolbarEditAreaComboBox = "ToolbarEditAreaComboBox";
		/// <summary>
		/// Toolbar Edit Area FontList
		/// </summary>
		public const string ToolbarEditAreaFontList = "ToolbarEditAreaFontList";
		/// <summary>
		/// Toolbar Edit Area MaskedEdit
		/// </summary>
		public const string ToolbarEditAreaMaskedEdit = "ToolbarEditAreaMaskedEdit";
		/// <summary>
		/// Toolbar Edit Area ProgressBar
		/// </summary>
		public const string ToolbarEditAreaProgressBar = "ToolbarEditAreaProgressBar";
		/// <summary>
		/// Pager
		/// </summary>
		public const string Pager = "Pager";
		/// <summary>
		/// Pager Content Area
		/// </summary>
		public const string PagerContentArea = "PagerContentArea";
		/// <summary>
		/// Pager Scroll Button
		/// </summary>
		public const string PagerScrollButton = "PagerScrollButton";
		/// <summary>
		/// Pager Scroll Button Up
		/// </summary>
		public const string PagerScrollButtonUp = "PagerScrollButtonUp";
		/// <summary>
		/// Pager Scroll Button Down
		/// </summary>
		public const string PagerScrollButtonDown = "PagerScrollButtonDown";
		/// <summary>
		/// Popup Gallery Filter Bar
		/// </summary>
		public const string PopupGalleryFilterBar = "PopupGalleryFilterBar";
		/// <summary>
		/// Popup Gallery Group Area
		/// </summary>
		public const string PopupGalleryGroupArea = "PopupGalleryGroupArea";
		/// <summary>
		/// Popup Gallery Preview Area
		/// </summary>
		public const string PopupGalleryPreviewArea = "PopupGalleryPreviewArea";
		/// <summary>
		/// Popup Gallery Header
		/// </summary>
		public const string PopupGalleryHeader = "PopupGalleryHeader";
		/// <summary>
		/// Popup Gallery Item Area
		/// </summary>
		public const string PopupGalleryItemArea = "PopupGalleryItemArea";
		/// <summary>
		/// Popup Gallery Item
		/// </summary>
		public const string PopupGalleryItem = "PopupGalleryItem";
		/// <summary>
		/// Popup Gallery Item Preview
		/// </summary>
		public const string PopupGalleryItemPreview = "PopupGalleryItemPreview";
		/// <summary>
		/// Popup Gallery Item Image Highlight
		/// </summary>
		public const string PopupGalleryItemImageHighlight = "PopupGalleryItemImageHighlight";
		/// <summary>
		/// Popup Gallery Preview DropDown Button
		/// </summary>
		public const string PopupGalleryPreviewDropDownButton = "PopupGalleryPreviewDropDownButton";
		/// <summary>
		/// Popup Gallery Preview Scroll Down Button
		/// </summary>
		public const string PopupGalleryPreviewScrollDownButton = "PopupGalleryPreviewScrollDownButton";
		/// <summary>
		/// Popup Gallery Preview Scroll Up Button
		/// </summary>
		public const string PopupGalleryPreviewScrollUpButton = "PopupGalleryPreviewScrollUpButton";
		/// <summary>
		/// Popup Gallery Preview Button
		/// </summary>
		public const string PopupGalleryPreviewButton = "PopupGalleryPreviewButton";
		/// <summary>
		/// Application Menu Left
		/// </summary>
		public const string ApplicationMenuLeft = "ApplicationMenuLeft";
		/// <summary>
		/// Application Menu Right
		/// </summary>
		public const string ApplicationMenuRight = "ApplicationMenuRight";
		/// <summary>
		/// Ribbon
		/// </summary>
		public const string Ribbon = "Ribbon";
		/// <summary>
		/// Ribbon Caption Area
		/// </summary>
		public const string RibbonCaptionArea = "RibbonCaptionArea";
		/// <summary>
		/// Ribbon Caption Button
		/// </summary>
		public const string RibbonCaptionButton = "RibbonCaptionButton";
		/// <summary>
		/// Ribbon Caption Close Button
		/// </summary>
		public const string RibbonCaptionCloseButton = "RibbonCaptionCloseButton";
		/// <summary>
		/// Ribbon Caption Maximize Button
		/// </summary>
		public const string RibbonCaptionMaximizeButton = "RibbonCaptionMaximizeButton";
		/// <summary>
		/// Ribbon Caption Minimize Button
		/// </summary>
		public const string RibbonCaptionMinimizeButton = "RibbonCaptionMinimizeButton";
		/// <summary>
		/// Ribbon Caption Restore Button
		/// </summary>
		public const string RibbonCaptionRestoreButton = "RibbonCaptionRestoreButton";
		/// <summary>
		/// Ribbon Caption Context Help Button
		/// </summary>
		public const string RibbonCaptionContextHelpButton = "RibbonCaptionContextHelpButton";
		///<summary>
		///Ribbon Contextual Tab Group Caption
		/// </summary>
		public const string RibbonContextualTabGroupCaption = "RibbonContextualTabGroupCaption ";
		/// <summary>
		/// Application Menu Button
		/// </summary>
		public const string ApplicationMenuButton = "ApplicationMenuButton";
		/// <summary>
		/// Ribbon Group
		/// </summary>
		public const string RibbonGroup = "RibbonGroup";
		/// <summary>
		/// Ribbon Group DropDown
		/// </summary>
		public const string RibbonGroupDropDown = "RibbonGroupDropDown";
		/// <summary>
		/// Ribbon Group Dialog Box Launcher
		/// </summary>
		public const string RibbonGroupDialogBoxLauncher = "RibbonGroupDialogBoxLauncher";
		/// <summary>
		/// Ribbon Group Caption
		/// </summary>
		public const string RibbonGroupCaption = "RibbonGroupCaption";
		/// <summary>
		/// Ribbon Group Collapsed
		/// </summary>
		public const string RibbonGroupCollapsed = "RibbonGroupCollapsed";
		/// <summary>
		/// Ribbon Pager Button
		/// </summary>
		public const string RibbonPagerButton = "RibbonPagerButton";
		/// <summary>
		/// Ribbon Pager Button Left
		/// </summary>
		public const string RibbonPagerButtonLeft = "RibbonPagerButtonLeft";
		/// <summary>
		/// Ribbon Pager Button Right
		/// </summary>
		public const string RibbonPagerButtonRight = "RibbonPagerButtonRight";
		/// <summary>
		/// Ribbon Tab Item
		/// </summary>
		public const string RibbonTabItem = "RibbonTabItem";
		/// <summary>
		/// Ribbon Tab Item Area
		/// </summary>
		public const string RibbonTabItemArea = "RibbonTabItemArea";
		/// <summary>
		/// Ribbon Tab Page
		/// </summary>
		public const string RibbonTabPage = "RibbonTabPage";
		/// <summary>
		/// Ribbon Tab Page DropDown
		/// </summary>
		public const string RibbonTabPageDropDown = "RibbonTabPageDropDown";
		/// <summary>
		/// Ribbon Tab Item Toolbar
		/// </summary>
		public const string RibbonTabItemToolbar = "RibbonTabItemToolbar";
		/// <summary>
		/// Ribbon Group Item
		/// </summary>
		public const string RibbonGroupItem = "RibbonGroupItem";
		/// <summary>
		/// Ribbon Group Item Button
		/// </summary>
		public const string RibbonGroupItemButton = "RibbonGroupItemButton";
		/// <summary>
		/// Ribbon Group Item State Button
		/// </summary>
		public const string RibbonGroupItemStateButton = "RibbonGroupItemStateButton";
		/// <summary>
		/// Ribbon Group Item Button Group
		/// </summary>
		public const string RibbonGroupItemButtonGroup = "RibbonGroupItemButtonGroup";
		/// <summary>
		/// Ribbon Group Item Editor
		/// </summary>
		public const string RibbonGroupItemEditor = "RibbonGroupItemEditor";
		/// <summary>
		/// Ribbon Group Item Progress Bar
		/// </summary>
		public const string RibbonGroupItemProgressBar = "RibbonGroupItemProgressBar";
		/// <summary>
		/// Ribbon Group Item Text Editor
		/// </summary>
		public const string RibbonGroupItemTextEditor = "RibbonGroupItemTextEditor";
		/// <summary>
		/// Ribbon Group Item Masked Edit
		/// </summary>
		public const string RibbonGroupItemMaskedEdit = "RibbonGroupItemMaskedEdit";
		/// <summary>
		/// Ribbon Group Item Text Box
		/// </summary>
		public const string RibbonGroupItemTextBox = "RibbonGroupItemTextBox";
		/// <summary>
		/// Ribbon Group Item ComboBox
		/// </summary>
		public const string RibbonGroupItemComboBox = "RibbonGroupItemComboBox";
		/// <summary>
		/// Ribbon Group Item Font List
		/// </summary>
		public const string RibbonGroupItemFontList = "RibbonGroupItemFontList";
		/// <summary>
		/// Ribbon Group Item Gallery Preview
		/// </summary>
		public const string RibbonGroupItemGalleryPreview = "RibbonGroupItemGalleryPreview";
		/// <summary>
		/// Ribbon Group Item Label
		/// </summary>
		public const string RibbonGroupItemLabel = "RibbonGroupItemLabel";
		/// <summary>
		/// Ribbon Group Item New Tool Place Holder
		/// </summary>
		public const string RibbonGroupItemNewToolPlaceHolder = "RibbonGroupItemNewToolPlaceHolder";
		/// <summary>
		/// Ribbon Group Item Popup
		/// </summary>
		public const string RibbonGroupItemPopup = "RibbonGroupItemPopup";
		/// <summary>
		/// Ribbon Group Item Popup Color Picker
		/// </summary>
		public const string RibbonGroupItemPopupColorPicker = "RibbonGroupItemPopupColorPicker";
		/// <summary>
		/// Ribbon Group Item Popup Control Container
		/// </summary>
		public const string RibbonGroupItemPopupControlContainer = "RibbonGroupItemPopupControlContainer";
		/// <summary>
		/// Ribbon Group Item Popup Menu
		/// </summary>
		public const string RibbonGroupItemPopupMenu = "RibbonGroupItemPopupMenu";
		/// <summary>
		/// Ribbon Group Item Popup Gallery
		/// </summary>
		public const string RibbonGroupItemPopupGallery = "RibbonGroupItemPopupGallery";
		/// <summary>
		/// Ribbon Group Item Control Container
		/// </summary>
		public const string RibbonGroupItemControlContainer = "RibbonGroupItemControlContainer";
		/// <summary>
		/// Qat Customize Menu
		/// </summary>
		public const string QatCustomizeMenu = "QatCustomizeMenu";
		/// <summary>
		/// Qat Item Quick Customize
		/// </summary>
		public const string QatItemQuickCustomize = "QatItemQuickCustomize";
		/// <summary>
		/// Qat Quick Customize Toolbar
		/// </summary>
		public const string QatQuickCustomizeToolbar = "QatQuickCustomizeToolbar";
		/// <summary>
		/// Quick Access Toolbar
		/// </summary>
		public const string QuickAccessToolbar = "QuickAccessToolbar";
		/// <summary>
		/// Quick Access Toolbar Bottom
		/// </summary>
		public const string QuickAccessToolbarBottom = "QuickAccessToolbarBottom";
		/// <summary>
		/// Quick Access Toolbar Top
		/// </summary>
		public const string QuickAccessToolbarTop = "QuickAccessToolbarTop";
		/// <summary>
		/// Navigation Toolbar Button
		/// </summary>
		public const string NavigationToolbarButton = "NavigationToolbarButton";
		/// <summary>
		/// Navigation Toolbar Back Button
		/// </summary>
		public const string NavigationToolbarBackButton = "NavigationToolbarBackButton";
		/// <summary>
		/// Navigation Toolbar Forward Button
		/// </summary>
		public const string NavigationToolbarForwardButton = "NavigationToolbarForwardButton";
		/// <summary>
		/// Navigation Toolbar Recent History Button
		/// </summary>
		public const string NavigationToolbarRecentHistoryButton = "NavigationToolbarRecentHistoryButton";
		/// <summary>
		/// Navigation Toolbar Button Area
		/// </summary>
		public const string NavigationToolbarButtonArea = "NavigationToolbarButtonArea";
		/// <summary>
		/// Navigation Toolbar Recent History Menu Item Icon Area
		/// </summary>
		public const string NavigationToolbarRecentHistoryMenuItemIconArea = "NavigationToolbarRecentHistoryMenuItemIconArea";
		/// <summary>
		/// Toolbar FormBorder
		/// </summary>
		public const string ToolbarFormBorder = "ToolbarFormBorder";
		/// <summary>
		/// PopupMenu Resize Handle
		/// </summary>
		public const string PopupMenuResizeHandle = "PopupMenuResizeHandle";

		private ToolbarUIRoleName()
		{
		}
	}
}
