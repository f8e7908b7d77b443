/*
 * Holds the app-styling metadata of the toolbars manager and the helpers that read it back. Two
 * flat tables drive most of it: ROLES holds five slots per UI role (enum value, role name, base
 * role name, states, supported properties), and GetCustomPropertiesInfo returns six slots per
 * custom style property. Every reader walks them with ROLES_STEP or PROPS_STEP, so a slot added or
 * dropped shifts every later record. GetRolesHelper and its wrappers turn ROLES into role
 * definitions and names, and GetCustomProperties and GetCustomPropertyName turn the property table
 * into AppStyleProperty objects and names. At run time GetCachedPropertyVal reads a property from
 * the manager's ComponentRole cache, computes it through CachePropertyValue on a miss, and
 * DirtyCachedPropertyVals empties that cache so the next read recomputes. The CustomProperty and
 * Role enums double as integer indexes into these tables and into the ComponentRole, so
 * renumbering them changes which record or role an index reaches.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Every member is static, so the class works as a container for the style tables and lookups.
	/// The only field written after type initialization is the lazily built array of custom
	/// property names.
	/// </summary>
	internal sealed class StyleUtils
	{
		#region CustomProperty enum

		/// <summary>
		/// The integer value of each member is the position of its record in
		/// GetCustomPropertiesInfo. GetCustomPropertyName indexes the name array with (int)prop, so
		/// Style (value 2) reads the third record, the one starting at slot 12. A new property must
		/// go in the same place in both the enum and the table, or every later name shifts by one.
		/// The same integer is also the cache key handed to the ComponentRole by CachePropertyValue
		/// and GetCachedPropertyVal.
		/// </summary>
		internal enum CustomProperty
		{
			/// <summary>
			/// Its record types the value as DefaultableBoolean with DefaultableBoolean.Default as
			/// its default, so a control value of Default can be told apart from an explicit True
			/// or False.
			/// </summary>
			AlwaysShowMenusExpanded,
			GrabHandleStyle,
			/// <summary>
			/// Unlike the other members, Style gets special handling in CachePropertyValue: when
			/// the style gives no ToolbarStyle, or gives ToolbarStyle.Default, the ViewStyle of the
			/// component role picks a ToolbarStyle instead.
			/// </summary>
			Style,
			/// <summary>
			/// This member and the seven other separator colors (pairs with a second color) are
			/// typed System.Drawing.Color in their records, and all of them default to Color.Empty.
			/// </summary>
			ToolSeparatorColor,
			ToolSeparatorColor2,
			MenuItemSeparatorColor,
			MenuItemSeparatorColor2,
			NavigationToolSeparatorColor,
			NavigationToolSeparatorColor2,
			/// <summary>
			/// The two grab handle sizes are typed int with a default of 0 and no value constraint
			/// in their records.
			/// </summary>
			HorizontalToolbarGrabHandleWidth,
			VerticalToolbarGrabHandleHeight,
			/// <summary>
			/// Typed Color like the separator colors and also defaulting to Color.Empty.
			/// </summary>
			ImageTransparentColor,
			/// <summary>
			/// The ribbon separator colors take their descriptions from the ribbon resource ids
			/// rather than the toolbars manager ones, though they sit in the same table.
			/// </summary>
			RibbonToolSeparatorColor,
			RibbonToolSeparatorColor2,
			/// <summary>
			/// The only record that allows negative values: its default is -4 and its constraint
			/// combines Range with NegativeAllowed, while every other record uses
			/// ValueConstraint.None.
			/// </summary>
			RecentHistoryButtonOffset,

			/// <summary>
			/// An alias of the final member, not a new one: it carries the value 14, the index of
			/// the last record, and adds no slot of its own, so the table still holds 15 records.
			/// </summary>
			LastValue = RecentHistoryButtonOffset
		}

		#endregion CustomProperty Enum

		#region Role enum
		/// <summary>
		/// ROLES holds exactly one record per member, in this same order, so the value of a member
		/// is also the index of its record divided by ROLES_STEP. GetRole passes (int)role to the
		/// ComponentRole and GetSortedRoleNamesForCaching uses it as an array slot, so in both the
		/// position of a member, not its name, is what gets matched. A new member needs its record
		/// inserted at the matching position.
		/// </summary>
		internal enum Role
		{
			/// <summary>
			/// Value 0. Its record names ControlArea as the base, a role not defined in ROLES, and
			/// the eight dock area roles after it chain back to it; for example ToolbarDockAreaLeft
			/// derives from ToolbarDockAreaVertical, which derives from ToolbarDockArea, which
			/// derives from ControlArea.
			/// </summary>
			ToolbarDockArea,
			ToolbarDockAreaFloating,
			ToolbarDockAreaVertical,
			ToolbarDockAreaHorizontal,
			ToolbarDockAreaLeft,
			ToolbarDockAreaRight,
			ToolbarDockAreaTop,
			ToolbarDockAreaBottom,
			ToolbarDockAreaPopup,

			TaskPane,
			TaskPaneNavigationButtonArea,

			/// <summary>
			/// The root of the toolbar roles: Toolbar, MainMenubar, QuickCustomizeToolbar,
			/// TaskPaneToolbar, MiniToolbar, MdiParentMenuBar, NavigationToolbar,
			/// RibbonTabItemToolbar and QuickAccessToolbar all name it as their base, and it
			/// derives from Base.
			/// </summary>
			ToolbarBase,
			Toolbar,
			ToolbarHorizontal,
			ToolbarVertical,
			MainMenubar,
			MainMenubarHorizontal,
			MainMenubarVertical,
			QuickCustomizeToolbar,
			/// <summary>
			/// Its record is one of the few toolbar records whose states include Active besides
			/// Normal.
			/// </summary>
			TaskPaneToolbar,
			ApplicationMenuFooterToolbar,
			MiniToolbar,
			MdiParentMenuBar,

			NavigationToolbar,
			NavigationToolbarButton,
			NavigationToolbarBackButton,
			NavigationToolbarForwardButton,
			NavigationToolbarRecentHistoryButton,

			NavigationToolbarButtonArea,
			NavigationToolbarRecentHistoryMenu,
			NavigationToolbarRecentHistoryMenuItem,
			NavigationToolbarRecentHistoryMenuItemIconArea,

			/// <summary>
			/// Menu derives from Base, and PopupMenu, the listed menus and both application menu
			/// halves name Menu as their base; NavigationToolbarRecentHistoryMenu, PopupGallery and
			/// QatCustomizeMenu go through PopupMenu instead.
			/// </summary>
			Menu,
			PopupMenu,
			ToolbarListMenu,
			PopupGalleryFilterListMenu,
			ToolbarPickerMenu,
			SystemMenu,
			AddRemoveToolsMenu,
			TaskPaneToolbarMenu,

			PopupControlContainer,
			PopupGallery,

			/// <summary>
			/// The toolbar item roles branch from this one; the button roles add the Pressed state
			/// to Normal, HotTracked and Active, while labels, progress bars and editors stay with
			/// fewer states.
			/// </summary>
			ToolbarItem,
			ToolbarItemButton,
			ToolbarItemButtonVertical,
			ToolbarItemComboBox,
			ToolbarItemControlContainer,
			ToolbarItemEditor,
			ToolbarItemFontList,
			ToolbarItemLabel,
			ToolbarItemLabelVertical,
			ToolbarItemMaskedEdit,
			ToolbarItemPopup,
			ToolbarItemPopupColorPicker,
			ToolbarItemPopupControlContainer,
			ToolbarItemPopupMenu,
			ToolbarItemPopupMenuVertical,
			ToolbarItemProgressBar,
			ToolbarItemProgressBarVertical,
			ToolbarItemStateButton,
			ToolbarItemStateButtonVertical,
			ToolbarItemTextEditor,
			ToolbarItemTextBox,
			ToolbarItemQuickCustomize,

			ToolbarItemSystemMenu,
			ToolbarItemSystemAction,
			ToolbarItemSystemActionClose,
			ToolbarItemSystemActionMinimize,
			ToolbarItemSystemActionRestore,

			ToolbarItemTaskPaneLabel,
			ToolbarItemTaskPaneMenu,
			ToolbarItemTaskPaneMenuWithLabel,
			ToolbarItemTaskPaneMenuDropDownOnly,
			ToolbarItemTaskPaneNavigation,
			ToolbarItemTaskPaneNavigationForward,
			ToolbarItemTaskPaneNavigationBack,
			ToolbarItemTaskPaneNavigationHome,
			/// <summary>
			/// Its record is the only item record whose supported properties are AcceptsFocus
			/// rather than None; the other place holders (menu and ribbon group) keep None.
			/// </summary>
			ToolbarItemNewToolPlaceHolder,

			ToolbarItemPopupGallery,
			ToolbarItemPopupGalleryVertical,
			ToolbarItemPopupRibbonGroup,

			/// <summary>
			/// Root of the menu item roles, derived from Base; state buttons such as
			/// MenuItemTaskPane, MenuItemToolbarList and MenuItemAddRemoveTool derive from
			/// MenuItemStateButton and so take the pressed look through MenuItemButton.
			/// </summary>
			MenuItem,
			MenuItemButton,
			MenuItemComboBox,
			MenuItemControlContainer,
			MenuItemEditor,
			MenuItemFontList,
			MenuItemHeaderBase,
			MenuItemLabel,
			MenuItemLabelHeader,
			MenuItemListItem,
			MenuItemMaskedEdit,
			MenuItemMdiWindowListItem,
			MenuItemPopup,
			MenuItemPopupColorPicker,
			MenuItemPopupControlContainer,
			MenuItemPopupMenu,
			MenuItemAddRemoveToolPopup,
			MenuItemProgressBar,
			MenuItemStateButton,
			MenuItemTextEditor,
			MenuItemTextBox,
			MenuItemSystemAction,
			MenuItemTaskPane,
			MenuItemToolbarList,
			MenuItemPopupGalleryFilterList,
			MenuItemToolbarPicker,
			MenuItemAddRemoveTool,
			MenuItemNewToolPlaceHolder,
			MenuItemLockToolbars,
			MenuItemCustomize,
			MenuItemResetToolbar,
			MenuItemPopupGallery,
			MenuItemQatAddRemove,
			MenuItemQatCustomizeTool,
			MenuItemQatCustomizeHeader,
			MenuItemQatPosition,
			MenuItemMinimizeRibbon,
			/// <summary>
			/// The only record whose states include Checked, together with Normal and HotTracked.
			/// </summary>
			MenuCheckMark,

			MenuIconArea,
			MenuIconAreaRecentlyUsed,
			MenuIconAreaNonRecentlyUsed,
			MenuSideStrip,
			/// <summary>
			/// MenuScrollButton, its Up and Down variants, MenuExpander and ToolbarCloseButton
			/// declare DrawNormalImages; PagerScrollButton declares it too, though its Up and Down
			/// children declare None.
			/// </summary>
			MenuScrollButton,
			MenuScrollButtonUp,
			MenuScrollButtonDown,
			MenuExpander,
			/// <summary>
			/// Declares AcceptsFocus and the states Normal and HotTracked, and derives straight
			/// from Base rather than from a menu item role.
			/// </summary>
			MenuTearAwayStrip,

			/// <summary>
			/// Derives from ToolbarItemSystemActionClose, so it picks up the look of the close
			/// system button, limited to the Normal and HotTracked states.
			/// </summary>
			ToolbarCloseButton,
			ToolbarGrabHandle,
			ToolbarGrabHandleVertical,
			ToolbarGrabHandleHorizontal,
			ToolbarFloatingCaption,

			ToolbarEditArea,
			ToolbarEditAreaTextBase,
			ToolbarEditAreaTextBox,
			ToolbarEditAreaComboBox,
			ToolbarEditAreaFontList,
			ToolbarEditAreaMaskedEdit,
			ToolbarEditAreaProgressBar,

			/// <summary>
			/// Pager and PagerContentArea both declare AcceptsFocus and derive from Base, while the
			/// pager scroll buttons derive from MenuItemButton.
			/// </summary>
			Pager,
			PagerContentArea,
			PagerScrollButton,
			PagerScrollButtonUp,
			PagerScrollButtonDown,
			PopupGalleryFilterBar,
			PopupGalleryGroupArea,
			PopupGalleryPreviewArea,
			PopupGalleryHeader,
			PopupGalleryItemArea,
			PopupGalleryItem,
			PopupGalleryItemPreview,
			PopupGalleryItemImageHighlight,
			PopupGalleryPreviewDropDownButton,
			PopupGalleryPreviewScrollDownButton,
			PopupGalleryPreviewScrollUpButton,
			PopupGalleryPreviewButton,

			ApplicationMenuLeft,
			ApplicationMenuRight,

			/// <summary>
			/// The ribbon records derive from Base or from roles outside ROLES: the caption buttons
			/// from Button, the contextual tab group caption and group caption from Header, and the
			/// tab roles from TabItem, TabItemArea and TabClientArea.
			/// </summary>
			Ribbon,
			RibbonCaptionArea,
			RibbonCaptionButton,
			RibbonCaptionCloseButton,
			RibbonCaptionMaximizeButton,
			RibbonCaptionMinimizeButton,
			RibbonCaptionRestoreButton,
			RibbonCaptionContextHelpButton,
			RibbonContextualTabGroupCaption,
			/// <summary>
			/// Derives from Base with the states Normal, HotTracked and Pressed.
			/// </summary>
			ApplicationMenuButton,

			RibbonGroup,
			RibbonGroupDropDown,
			RibbonGroupDialogBoxLauncher,
			RibbonGroupCaption,
			/// <summary>
			/// A collapsed group is drawn as a button: its record derives from Button with the
			/// states Normal, HotTracked and Pressed.
			/// </summary>
			RibbonGroupCollapsed,

			RibbonPagerButton,
			RibbonPagerButtonLeft,
			RibbonPagerButtonRight,

			/// <summary>
			/// Its states include Selected and HotTrackedSelected, the RoleState values
			/// GetRoleState produces for the Selected and HotTrackSelected phases of tab appearance
			/// resolution.
			/// </summary>
			RibbonTabItem,
			RibbonTabItemArea,
			/// <summary>
			/// Derives from TabClientArea, and its states are listed as two separate array
			/// elements, Normal and Selected, which GetRolesHelper folds into one combined value.
			/// </summary>
			RibbonTabPage,
			/// <summary>
			/// The role the tab menu agent of a minimized ribbon asks GetRole for; it derives from
			/// RibbonTabPage and lists the same two states.
			/// </summary>
			RibbonTabPageDropDown,
			RibbonTabItemToolbar,

			RibbonGroupItem,
			RibbonGroupItemButton,
			/// <summary>
			/// Declares the widest state set of the group items: Normal, Selected, HotTracked,
			/// Pressed, Active and HotTrackedSelected.
			/// </summary>
			RibbonGroupItemStateButton,
			RibbonGroupItemButtonGroup,
			RibbonGroupItemEditor,
			RibbonGroupItemProgressBar,
			RibbonGroupItemTextEditor,
			RibbonGroupItemMaskedEdit,
			RibbonGroupItemTextBox,
			RibbonGroupItemComboBox,
			RibbonGroupItemFontList,
			RibbonGroupItemGalleryPreview,
			RibbonGroupItemLabel,
			RibbonGroupItemNewToolPlaceHolder,
			RibbonGroupItemPopup,
			RibbonGroupItemPopupColorPicker,
			RibbonGroupItemPopupControlContainer,
			RibbonGroupItemPopupMenu,
			RibbonGroupItemPopupGallery,
			RibbonGroupItemControlContainer,

			QatCustomizeMenu,
			QatItemQuickCustomize,
			QatQuickCustomizeToolbar,
			QuickAccessToolbar,
			QuickAccessToolbarBottom,
			QuickAccessToolbarTop,

			/// <summary>
			/// Like RibbonTabPage, its record lists its states Normal and Active as separate array
			/// elements.
			/// </summary>
			ToolbarFormBorder,
			PopupMenuResizeHandle,
		}
		#endregion Role enum

		#region Private Variables and Constants

		/// <summary>
		/// Slots per record in GetCustomPropertiesInfo: name, type, default value, converter, value
		/// constraint and description resource id. With 15 records the table holds 90 slots, and a
		/// record left short would make both readers index past the end of the array.
		/// </summary>
		const int PROPS_STEP = 6;

		/// <summary>
		/// Slots per record in ROLES; the five constants below are the offsets of each slot from
		/// the start of a record, so slot i + ROLES_ROLE_NAME holds the name of the record starting
		/// at i.
		/// </summary>
		internal const int ROLES_STEP = 5;
		/// <summary>
		/// The Role member of the record, read back with a cast to Role.
		/// </summary>
		internal const int ROLES_ROLE_ENUM = 0;
		internal const int ROLES_ROLE_NAME = 1;
		/// <summary>
		/// The name of the role this one inherits from; it may name another record in ROLES or a
		/// role defined outside the table such as Base or ControlArea.
		/// </summary>
		internal const int ROLES_BASE_ROLE_NAME = 2;
		/// <summary>
		/// An array of RoleState, written either as one element with flags ORed together or as
		/// several elements; GetRolesHelper folds both forms into the same combined value.
		/// </summary>
		internal const int ROLES_STATES = 3;
		/// <summary>
		/// A SupportedRoleProperties value; most records hold None, a few hold AcceptsFocus or
		/// DrawNormalImages.
		/// </summary>
		internal const int ROLES_SUPPORTED_PROPS = 4;

		/// <summary>
		/// Built on the first call to GetCustomPropertyNames and never cleared; the property table
		/// is fixed, so the cached names cannot go out of date.
		/// </summary>
		static string[] cachedCustomPropertyNames = null;

		#endregion Private Variables and Constants

		#region ROLES

		/// <summary>
		/// One record of five slots per Role member, in enum order, so the record for a member
		/// starts at (int)member * ROLES_STEP; ToolbarDockArea starts at 0 and
		/// ToolbarDockAreaFloating at 5. A base name may refer to a record that comes later, as the
		/// gallery preview buttons do with PopupGalleryPreviewButton, so the order of records does
		/// not express inheritance. The array is only read after initialization.
		/// </summary>
		private static object[] ROLES =
		{
			// ToolbarDockArea
			Role.ToolbarDockArea,										// 0 - ROLES_ROLE_ENUM
			"ToolbarDockArea",											// 1 - ROLES_ROLE_NAME
			"ControlArea",												// 2 - ROLES_BASE_ROLE_NAME
			new RoleState[]{ RoleState.Normal },						// 3 - ROLES_STATES
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None, // 4 - ROLES_SUPPORTED_PROPS

			// ToolbarDockAreaFloating
			Role.ToolbarDockAreaFloating,								// 0
			"ToolbarDockAreaFloating",									// 1
			"ToolbarDockArea",											// 2
			new RoleState[]{ RoleState.Normal },						// 3
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None, // 4

			// ToolbarDockAreaVertical
			Role.ToolbarDockAreaVertical,
			"ToolbarDockAreaVertical",
			"ToolbarDockArea",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarDockAreaHorizontal
			Role.ToolbarDockAreaHorizontal,
			"ToolbarDockAreaHorizontal",
			"ToolbarDockArea",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarDockAreaLeft
			Role.ToolbarDockAreaLeft,
			"ToolbarDockAreaLeft",
			"ToolbarDockAreaVertical",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarDockAreaRight
			Role.ToolbarDockAreaRight,
			"ToolbarDockAreaRight",
			"ToolbarDockAreaVertical",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarDockAreaTop
			Role.ToolbarDockAreaTop,
			"ToolbarDockAreaTop",
			"ToolbarDockAreaHorizontal",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarDockAreaBottom
			Role.ToolbarDockAreaBottom,
			"ToolbarDockAreaBottom",
			"ToolbarDockAreaHorizontal",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarDockAreaPopup
			Role.ToolbarDockAreaPopup,
			"ToolbarDockAreaPopup",
			"ToolbarDockArea",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// TaskPane
			Role.TaskPane,
			"TaskPane",
			"Base",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// TaskPaneNavigationButtonArea
			Role.TaskPaneNavigationButtonArea,
			"TaskPaneNavigationButtonArea",
			"Base",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarBase
			Role.ToolbarBase,
			"ToolbarBase",
			"Base",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// Toolbar
			Role.Toolbar,
			"Toolbar",
			"ToolbarBase",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarHorizontal
			Role.ToolbarHorizontal,
			"ToolbarHorizontal",
			"Toolbar",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarVertical
			Role.ToolbarVertical,
			"ToolbarVertical",
			"Toolbar",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MainMenubar
			Role.MainMenubar,
			"MainMenubar",
			"ToolbarBase",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MainMenubarHorizontal
			Role.MainMenubarHorizontal,
			"MainMenubarHorizontal",
			"MainMenubar",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MainMenubarVertical
			Role.MainMenubarVertical,
			"MainMenubarVertical",
			"MainMenubar",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// QuickCustomizeToolbar
			Role.QuickCustomizeToolbar,
			"QuickCustomizeToolbar",
			"ToolbarBase",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// TaskPaneToolbar
			Role.TaskPaneToolbar,
			"TaskPaneToolbar",
			"ToolbarBase",
			new RoleState[]{ RoleState.Normal | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ApplicationMenuFooterToolbar
			Role.ApplicationMenuFooterToolbar,
			"ApplicationMenuFooterToolbar",
			"ToolbarHorizontal",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MiniToolbar
			Role.MiniToolbar,
			"MiniToolbar",
			"ToolbarBase",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MdiParentMenuBar
			Role.MdiParentMenuBar,
			"MdiParentMenuBar",
			"ToolbarBase",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// NavigationToolbar
			Role.NavigationToolbar,
			"NavigationToolbar",
			"ToolbarBase",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// NavigationToolbarButton
			Role.NavigationToolbarButton,
			"NavigationToolbarButton",
			"Base",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// NavigationToolbarBackButton
			Role.NavigationToolbarBackButton,
			"NavigationToolbarBackButton",
			"NavigationToolbarButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// NavigationToolbarForwardButton
			Role.NavigationToolbarForwardButton,
			"NavigationToolbarForwardButton",
			"NavigationToolbarButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// NavigationToolbarRecentHistoryButton
			Role.NavigationToolbarRecentHistoryButton,
			"NavigationToolbarRecentHistoryButton",
			"Base",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// NavigationToolbarButtonArea
			Role.NavigationToolbarButtonArea,
			"NavigationToolbarButtonArea",
			"Base",
			new RoleState[] { RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// NavigationToolbarRecentHistoryMenu
			Role.NavigationToolbarRecentHistoryMenu,
			"NavigationToolbarRecentHistoryMenu",
			"PopupMenu",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// NavigationToolbarRecentHistoryMenuItem
			Role.NavigationToolbarRecentHistoryMenuItem,
			"ToolbarItemNavigationRecentHistoryMenu",
			"MenuItem",
			new RoleState[]{ RoleState.Normal, RoleState.Selected, RoleState.HotTracked, RoleState.HotTrackedSelected },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// NavigationToolbarRecentHistoryMenuItemIconArea
			Role.NavigationToolbarRecentHistoryMenuItemIconArea,
			"NavigationToolbarRecentHistoryMenuItemIconArea",
			"MenuIconArea",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// Menu
			Role.Menu,
			"Menu",
			"Base",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// PopupMenu
			Role.PopupMenu,
			"PopupMenu",
			"Menu",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarListMenu
			Role.ToolbarListMenu,
			"ToolbarListMenu",
			"Menu",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// PopupGalleryFilterListMenu
			Role.PopupGalleryFilterListMenu,
			"PopupGalleryFilterListMenu",
			"Menu",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarPickerMenu
			Role.ToolbarPickerMenu,
			"ToolbarPickerMenu",
			"Menu",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// SystemMenu
			Role.SystemMenu,
			"SystemMenu",
			"Menu",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarAddRemoveToolsMenu
			Role.AddRemoveToolsMenu,
			"AddRemoveToolsMenu",
			"Menu",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// TaskPaneToolbarMenu
			Role.TaskPaneToolbarMenu,
			"TaskPaneToolbarMenu",
			"Menu",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// PopupControlContainer
			Role.PopupControlContainer,
			"PopupControlContainer",
			"Base",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// PopupGallery
			Role.PopupGallery,
			"PopupGallery",
			"PopupMenu",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,




			// ToolbarItem
			Role.ToolbarItem,
			"ToolbarItem",
			"Base",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemButton
			Role.ToolbarItemButton,
			"ToolbarItemButton",
			"ToolbarItem",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemButtonVertical
			Role.ToolbarItemButtonVertical,
			"ToolbarItemButtonVertical",
			"ToolbarItemButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemComboBox
			Role.ToolbarItemComboBox,
			"ToolbarItemComboBox",
			"ToolbarItemTextBox",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemControlContainer
			Role.ToolbarItemControlContainer,
			"ToolbarItemControlContainer",
			"ToolbarItem",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemEditor
			Role.ToolbarItemEditor,
			"ToolbarItemEditor",
			"ToolbarItem",
			new RoleState[]{ RoleState.Normal | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemFontList
			Role.ToolbarItemFontList,
			"ToolbarItemFontList",
			"ToolbarItemComboBox",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemLabel
			Role.ToolbarItemLabel,
			"ToolbarItemLabel",
			"ToolbarItem",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemLabelVertical
			Role.ToolbarItemLabelVertical,
			"ToolbarItemLabelVertical",
			"ToolbarItemLabel",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemMaskedEdit
			Role.ToolbarItemMaskedEdit,
			"ToolbarItemMaskedEdit",
			"ToolbarItemTextEditor",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemPopup
			Role.ToolbarItemPopup,
			"ToolbarItemPopup",
			"ToolbarItem",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemPopupColorPicker
			Role.ToolbarItemPopupColorPicker,
			"ToolbarItemPopupColorPicker",
			"ToolbarItemPopup",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemPopupControlContainer
			Role.ToolbarItemPopupControlContainer,
			"ToolbarItemPopupControlContainer",
			"ToolbarItemPopup",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemPopupMenu
			Role.ToolbarItemPopupMenu,
			"ToolbarItemPopupMenu",
			"ToolbarItemPopup",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemPopupMenuVertical
			Role.ToolbarItemPopupMenuVertical,
			"ToolbarItemPopupMenuVertical",
			"ToolbarItemPopupMenu",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemProgressBar
			Role.ToolbarItemProgressBar,
			"ToolbarItemProgressBar",
			"ToolbarItemEditor",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemProgressBarVertical
			Role.ToolbarItemProgressBarVertical,
			"ToolbarItemProgressBarVertical",
			"ToolbarItemProgressBar",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemStateButton
			Role.ToolbarItemStateButton,
			"ToolbarItemStateButton",
			"ToolbarItemButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemStateButtonVertical
			Role.ToolbarItemStateButtonVertical,
			"ToolbarItemStateButtonVertical",
			"ToolbarItemStateButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemTextEditor
			Role.ToolbarItemTextEditor,
			"ToolbarItemTextEditor",
			"ToolbarItemEditor",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemTextBox
			Role.ToolbarItemTextBox,
			"ToolbarItemTextBox",
			"ToolbarItemTextEditor",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemQuickCustomize
			Role.ToolbarItemQuickCustomize,
			"ToolbarItemQuickCustomize",
			"ToolbarItem",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemSystemMenu
			Role.ToolbarItemSystemMenu,
			"ToolbarItemSystemMenu",
			"ToolbarItemButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemSystemAction
			Role.ToolbarItemSystemAction,
			"ToolbarItemSystemAction",
			"ToolbarItemButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemSystemActionClose
			Role.ToolbarItemSystemActionClose,
			"ToolbarItemSystemActionClose",
			"ToolbarItemSystemAction",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemSystemActionMinimize
			Role.ToolbarItemSystemActionMinimize,
			"ToolbarItemSystemActionMinimize",
			"ToolbarItemSystemAction",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemSystemActionRestore
			Role.ToolbarItemSystemActionRestore,
			"ToolbarItemSystemActionRestore",
			"ToolbarItemSystemAction",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,



			// ToolbarItemTaskPaneLabel
			Role.ToolbarItemTaskPaneLabel,
			"ToolbarItemTaskPaneLabel",
			"ToolbarItemLabel",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemTaskPaneMenu
			Role.ToolbarItemTaskPaneMenu,
			"ToolbarItemTaskPaneMenu",
			"ToolbarItemPopupMenu",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemTaskPaneMenuWithLabel
			Role.ToolbarItemTaskPaneMenuWithLabel,
			"ToolbarItemTaskPaneMenuWithLabel",
			"ToolbarItemTaskPaneMenu",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemTaskPaneMenuDropDownOnly
			Role.ToolbarItemTaskPaneMenuDropDownOnly,
			"ToolbarItemTaskPaneMenuDropDownOnly",
			"ToolbarItemTaskPaneMenu",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemTaskPaneNavigation
			Role.ToolbarItemTaskPaneNavigation,
			"ToolbarItemTaskPaneNavigation",
			"ToolbarItem",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemTaskPaneNavigationForward
			Role.ToolbarItemTaskPaneNavigationForward,
			"ToolbarItemTaskPaneNavigationForward",
			"ToolbarItemTaskPaneNavigation",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemTaskPaneNavigationBack
			Role.ToolbarItemTaskPaneNavigationBack,
			"ToolbarItemTaskPaneNavigationBack",
			"ToolbarItemTaskPaneNavigation",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemTaskPaneNavigationHome
			Role.ToolbarItemTaskPaneNavigationHome,
			"ToolbarItemTaskPaneNavigationHome",
			"ToolbarItemTaskPaneNavigation",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemNewToolPlaceHolder
			Role.ToolbarItemNewToolPlaceHolder,
			"ToolbarItemNewToolPlaceHolder",
			"ToolbarItem",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.AcceptsFocus,

			// ToolbarItemPopupGallery
			Role.ToolbarItemPopupGallery,
			"ToolbarItemPopupGallery",
			"ToolbarItemPopupMenu",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemPopupGalleryVertical
			Role.ToolbarItemPopupGalleryVertical,
			"ToolbarItemPopupGalleryVertical",
			"ToolbarItemPopupMenuVertical",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarItemPopupRibbonGroup
			Role.ToolbarItemPopupRibbonGroup,
			"ToolbarItemPopupRibbonGroup",
			"ToolbarItem",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,






			// MenuItem
			Role.MenuItem,
			"MenuItem",
			"Base",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemButton
			Role.MenuItemButton,
			"MenuItemButton",
			"MenuItem",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemComboBox
			Role.MenuItemComboBox,
			"MenuItemComboBox",
			"MenuItemTextBox",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemControlContainer
			Role.MenuItemControlContainer,
			"MenuItemControlContainer",
			"MenuItem",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemEditor
			Role.MenuItemEditor,
			"MenuItemEditor",
			"MenuItem",
			new RoleState[]{ RoleState.Normal | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemFontList
			Role.MenuItemFontList,
			"MenuItemFontList",
			"MenuItemComboBox",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemHeaderBase
			Role.MenuItemHeaderBase,
			"MenuItemHeaderBase",
			"Base",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemLabel
			Role.MenuItemLabel,
			"MenuItemLabel",
			"MenuItem",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemLabelHeader
			Role.MenuItemLabelHeader,
			"MenuItemLabelHeader",
			"MenuItemHeaderBase",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemListItem
			Role.MenuItemListItem,
			"MenuItemListItem",
			"MenuItem",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemMaskedEdit
			Role.MenuItemMaskedEdit,
			"MenuItemMaskedEdit",
			"MenuItemTextEditor",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemMdiWindowListItem
			Role.MenuItemMdiWindowListItem,
			"MenuItemMdiWindowListItem",
			"MenuItemListItem",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemPopup
			Role.MenuItemPopup,
			"MenuItemPopup",
			"MenuItem",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemPopupColorPicker
			Role.MenuItemPopupColorPicker,
			"MenuItemPopupColorPicker",
			"MenuItemPopup",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemPopupControlContainer
			Role.MenuItemPopupControlContainer,
			"MenuItemPopupControlContainer",
			"MenuItemPopup",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemPopupMenu
			Role.MenuItemPopupMenu,
			"MenuItemPopupMenu",
			"MenuItemPopup",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemAddRemoveToolPopup
			Role.MenuItemAddRemoveToolPopup,
			"MenuItemAddRemoveToolPopup",
			"MenuItemPopup",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemProgressBar
			Role.MenuItemProgressBar,
			"MenuItemProgressBar",
			"MenuItemEditor",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemStateButton
			Role.MenuItemStateButton,
			"MenuItemStateButton",
			"MenuItemButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemTextEditor
			Role.MenuItemTextEditor,
			"MenuItemTextEditor",
			"MenuItemEditor",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemTextBox
			Role.MenuItemTextBox,
			"MenuItemTextBox",
			"MenuItemTextEditor",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemSystemAction
			Role.MenuItemSystemAction,
			"MenuItemSystemAction",
			"MenuItemButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemTaskPane
			Role.MenuItemTaskPane,
			"MenuItemTaskPane",
			"MenuItemStateButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemToolbarList
			Role.MenuItemToolbarList,
			"MenuItemToolbarList",
			"MenuItemStateButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemPopupGalleryFilterList
			Role.MenuItemPopupGalleryFilterList,
			"MenuItemPopupGalleryFilterList",
			"MenuItemStateButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemToolbarPicker
			Role.MenuItemToolbarPicker,
			"MenuItemToolbarPicker",
			"MenuItemButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemAddRemoveTool
			Role.MenuItemAddRemoveTool,
			"MenuItemAddRemoveTool",
			"MenuItemStateButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemNewToolPlaceHolder
			Role.MenuItemNewToolPlaceHolder,
			"MenuItemNewToolPlaceHolder",
			"MenuItem",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemLockToolbars
			Role.MenuItemLockToolbars,
			"MenuItemLockToolbars",
			"MenuItem",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemCustomize
			Role.MenuItemCustomize,
			"MenuItemCustomize",
			"MenuItem",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemResetToolbar
			Role.MenuItemResetToolbar,
			"MenuItemResetToolbar",
			"MenuItem",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemPopupGallery
			Role.MenuItemPopupGallery,
			"MenuItemPopupGallery",
			"MenuItemPopupMenu",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemQatAddRemove
			Role.MenuItemQatAddRemove,
			"MenuItemQatAddRemove",
			"MenuItem",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemQatCustomizeTool
			Role.MenuItemQatCustomizeTool,
			"MenuItemQatCustomizeTool",
			"MenuItemStateButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemQatCustomizeHeader
			Role.MenuItemQatCustomizeHeader,
			"MenuItemQatCustomizeHeader",
			"MenuItemLabelHeader",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemQatPosition
			Role.MenuItemQatPosition,
			"MenuItemQatPosition",
			"MenuItem",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuItemMinimizeRibbon
			Role.MenuItemMinimizeRibbon,
			"MenuItemMinimizeRibbon",
			"MenuItem",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuCheckMark
			Role.MenuCheckMark,
			"MenuCheckMark",
			"Base",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Checked },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,



			// MenuIconArea
			Role.MenuIconArea,
			"MenuIconArea",
			"Base",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuIconAreaRecentlyUsed
			Role.MenuIconAreaRecentlyUsed,
			"MenuIconAreaRecentlyUsed",
			"MenuIconArea",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuIconAreaNonRecentlyUsed
			Role.MenuIconAreaNonRecentlyUsed,
			"MenuIconAreaNonRecentlyUsed",
			"MenuIconArea",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuSideStrip
			Role.MenuSideStrip,
			"MenuSideStrip",
			"Base",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// MenuScrollButton
			Role.MenuScrollButton,
			"MenuScrollButton",
			"MenuItemButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.DrawNormalImages,

			// MenuScrollButtonUp
			Role.MenuScrollButtonUp,
			"MenuScrollButtonUp",
			"MenuScrollButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.DrawNormalImages,

			// MenuScrollButtonDown
			Role.MenuScrollButtonDown,
			"MenuScrollButtonDown",
			"MenuScrollButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.DrawNormalImages,

			// MenuExpander
			Role.MenuExpander,
			"MenuExpander",
			"MenuItemButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.DrawNormalImages,

			// MenuTearAwayStrip
			Role.MenuTearAwayStrip,
			"MenuTearAwayStrip",
			"Base",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.AcceptsFocus,

			// ToolbarCloseButton
			Role.ToolbarCloseButton,
			"ToolbarCloseButton",
			"ToolbarItemSystemActionClose",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.DrawNormalImages,

			// ToolbarGrabHandle
			Role.ToolbarGrabHandle,
			"ToolbarGrabHandle",
			"Base",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarGrabHandleVertical
			Role.ToolbarGrabHandleVertical,
			"ToolbarGrabHandleVertical",
			"ToolbarGrabHandle",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarGrabHandleHorizontal
			Role.ToolbarGrabHandleHorizontal,
			"ToolbarGrabHandleHorizontal",
			"ToolbarGrabHandle",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarFloatingCaption
			Role.ToolbarFloatingCaption,
			"ToolbarFloatingCaption",
			"Base",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarEditArea
			Role.ToolbarEditArea,
			"ToolbarEditArea",
			"Base",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarEditAreaTextBase
			Role.ToolbarEditAreaTextBase,
			"ToolbarEditAreaTextBase",
			"ToolbarEditArea",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarEditAreaTextBox
			Role.ToolbarEditAreaTextBox,
			"ToolbarEditAreaTextBox",
			"ToolbarEditAreaTextBase",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarEditAreaComboBox
			Role.ToolbarEditAreaComboBox,
			"ToolbarEditAreaComboBox",
			"ToolbarEditAreaTextBox",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarEditAreaFontList
			Role.ToolbarEditAreaFontList,
			"ToolbarEditAreaFontList",
			"ToolbarEditAreaComboBox",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarEditAreaMaskedEdit
			Role.ToolbarEditAreaMaskedEdit,
			"ToolbarEditAreaMaskedEdit",
			"ToolbarEditAreaTextBase",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarEditAreaProgressBar
			Role.ToolbarEditAreaProgressBar,
			"ToolbarEditAreaProgressBar",
			"ToolbarEditArea",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// Pager
			Role.Pager,
			"Pager",
			"Base",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.AcceptsFocus,

			// PagerContentArea
			Role.PagerContentArea,
			"PagerContentArea",
			"Base",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.AcceptsFocus,

			// PagerScrollButton
			Role.PagerScrollButton,
			"PagerScrollButton",
			"MenuItemButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.DrawNormalImages,

			// PagerScrollButtonUp
			Role.PagerScrollButtonUp,
			"PagerScrollButtonUp",
			"PagerScrollButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// PagerScrollButtonDown
			Role.PagerScrollButtonDown,
			"PagerScrollButtonDown",
			"PagerScrollButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// PopupGalleryFilterBar
			Role.PopupGalleryFilterBar,
			"PopupGalleryFilterBar",
			"ToolbarItemLabel",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// PopupGalleryGroupArea
			Role.PopupGalleryGroupArea,
			"PopupGalleryGroupArea",
			"ControlArea",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// PopupGalleryPreviewArea
			Role.PopupGalleryPreviewArea,
			"PopupGalleryPreviewArea",
			"ControlArea",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// PopupGalleryHeader
			Role.PopupGalleryHeader,
			"PopupGalleryHeader",
			"MenuItemHeaderBase",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// PopupGalleryItemArea
			Role.PopupGalleryItemArea,
			"PopupGalleryItemArea",
			"ControlArea",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// PopupGalleryItem
			Role.PopupGalleryItem,
			"PopupGalleryItem",
			"MenuItemListItem",
			new RoleState[]{ RoleState.Normal | RoleState.Selected | RoleState.HotTracked | RoleState.Pressed | RoleState.HotTrackedSelected },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// PopupGalleryItemPreview
			Role.PopupGalleryItemPreview,
			"PopupGalleryItemPreview",
			"PopupGalleryItem",
			new RoleState[]{ RoleState.Normal | RoleState.Selected | RoleState.HotTracked | RoleState.Pressed | RoleState.HotTrackedSelected },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// PopupGalleryItemImageHighlight
			Role.PopupGalleryItemImageHighlight,
			"PopupGalleryItemImageHighlight",
			"Base",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// PopupGalleryPreviewDropDownButton
			Role.PopupGalleryPreviewDropDownButton,
			"PopupGalleryPreviewDropDownButton",
			"PopupGalleryPreviewButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// PopupGalleryPreviewScrollDownButton
			Role.PopupGalleryPreviewScrollDownButton,
			"PopupGalleryPreviewScrollDownButton",
			"PopupGalleryPreviewButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// PopupGalleryPreviewScrollUpButton
			Role.PopupGalleryPreviewScrollUpButton,
			"PopupGalleryPreviewScrollUpButton",
			"PopupGalleryPreviewButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// PopupGalleryPreviewButton
			Role.PopupGalleryPreviewButton,
			"PopupGalleryPreviewButton",
			"Button",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ApplicationMenuLeft
			Role.ApplicationMenuLeft,
			"ApplicationMenuLeft",
			"Menu",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ApplicationMenuRight
			Role.ApplicationMenuRight,
			"ApplicationMenuRight",
			"Menu",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// Ribbon
			Role.Ribbon,
			"Ribbon",
			"Base",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonCaptionArea
			Role.RibbonCaptionArea,
			"RibbonCaptionArea",
			"Base",
			new RoleState[]{ RoleState.Normal | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonCaptionButton
			Role.RibbonCaptionButton,
			"RibbonCaptionButton",
			"Button",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonCaptionCloseButton
			Role.RibbonCaptionCloseButton,
			"RibbonCaptionCloseButton",
			"RibbonCaptionButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonCaptionMaximizeButton
			Role.RibbonCaptionMaximizeButton,
			"RibbonCaptionMaximizeButton",
			"RibbonCaptionButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonCaptionMinimizeButton
			Role.RibbonCaptionMinimizeButton,
			"RibbonCaptionMinimizeButton",
			"RibbonCaptionButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonCaptionRestoreButton
			Role.RibbonCaptionRestoreButton,
			"RibbonCaptionRestoreButton",
			"RibbonCaptionButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonCaptionContextHelpButton
			Role.RibbonCaptionContextHelpButton,
			"RibbonCaptionContextHelpButton",
			"RibbonCaptionButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonContextualTabGroupCaption
			Role.RibbonContextualTabGroupCaption,
			"RibbonContextualTabGroupCaption ",
			"Header",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ApplicationMenuButton
			Role.ApplicationMenuButton,
			"ApplicationMenuButton",
			"Base",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,



			// RibbonGroup
			Role.RibbonGroup,
			"RibbonGroup",
			"Base",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupDropDown
			Role.RibbonGroupDropDown,
			"RibbonGroupDropDown",
			"RibbonGroup",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupDialogBoxLauncher
			Role.RibbonGroupDialogBoxLauncher,
			"RibbonGroupDialogBoxLauncher",
			"Button",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupCaption
			Role.RibbonGroupCaption,
			"RibbonGroupCaption",
			"Header",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupCollapsed
			Role.RibbonGroupCollapsed,
			"RibbonGroupCollapsed",
			"Button",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonPagerButton
			Role.RibbonPagerButton,
			"RibbonPagerButton",
			"Button",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonPagerButtonLeft
			Role.RibbonPagerButtonLeft,
			"RibbonPagerButtonLeft",
			"RibbonPagerButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonPagerButtonRight
			Role.RibbonPagerButtonRight,
			"RibbonPagerButtonRight",
			"RibbonPagerButton",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonTabItem
			Role.RibbonTabItem,
			"RibbonTabItem",
			"TabItem",
			new RoleState[]{ RoleState.Normal | RoleState.Selected | RoleState.HotTracked | RoleState.Active | RoleState.HotTrackedSelected },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonTabItemArea
			Role.RibbonTabItemArea,
			"RibbonTabItemArea",
			"TabItemArea",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonTabPage
			Role.RibbonTabPage,
			"RibbonTabPage",
			"TabClientArea",
			new RoleState[]{ RoleState.Normal, RoleState.Selected },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonTabPageDropDown
			Role.RibbonTabPageDropDown,
			"RibbonTabPageDropDown",
			"RibbonTabPage",
			new RoleState[]{ RoleState.Normal, RoleState.Selected },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonTabItemToolbar
			Role.RibbonTabItemToolbar,
			"RibbonTabItemToolbar",
			"ToolbarBase",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupItem
			Role.RibbonGroupItem,
			"RibbonGroupItem",
			"Base",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupItemButton
			Role.RibbonGroupItemButton,
			"RibbonGroupItemButton",
			"RibbonGroupItem",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupItemStateButton
			Role.RibbonGroupItemStateButton,
			"RibbonGroupItemStateButton",
			"RibbonGroupItemButton",
			new RoleState[]{ RoleState.Normal | RoleState.Selected | RoleState.HotTracked | RoleState.Pressed | RoleState.Active | RoleState.HotTrackedSelected },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupItemButtonGroup
			Role.RibbonGroupItemButtonGroup,
			"RibbonGroupItemButtonGroup",
			"RibbonGroupItem",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupItemEditor
			Role.RibbonGroupItemEditor,
			"RibbonGroupItemEditor",
			"RibbonGroupItem",
			new RoleState[]{ RoleState.Normal | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupItemProgressBar
			Role.RibbonGroupItemProgressBar,
			"RibbonGroupItemProgressBar",
			"RibbonGroupItemEditor",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupItemTextEditor
			Role.RibbonGroupItemTextEditor,
			"RibbonGroupItemTextEditor",
			"RibbonGroupItemEditor",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupItemMaskedEdit
			Role.RibbonGroupItemMaskedEdit,
			"RibbonGroupItemMaskedEdit",
			"RibbonGroupItemTextEditor",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupItemTextBox
			Role.RibbonGroupItemTextBox,
			"RibbonGroupItemTextBox",
			"RibbonGroupItemTextEditor",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupItemComboBox
			Role.RibbonGroupItemComboBox,
			"RibbonGroupItemComboBox",
			"RibbonGroupItemTextBox",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupItemFontList
			Role.RibbonGroupItemFontList,
			"RibbonGroupItemFontList",
			"RibbonGroupItemComboBox",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupItemGalleryPreview
			Role.RibbonGroupItemGalleryPreview,
			"RibbonGroupItemGalleryPreview",
			"RibbonGroupItem",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupItemLabel
			Role.RibbonGroupItemLabel,
			"RibbonGroupItemLabel",
			"RibbonGroupItem",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupItemNewToolPlaceHolder
			Role.RibbonGroupItemNewToolPlaceHolder,
			"RibbonGroupItemNewToolPlaceHolder",
			"RibbonGroupItem",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupItemPopup
			Role.RibbonGroupItemPopup,
			"RibbonGroupItemPopup",
			"RibbonGroupItem",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupItemPopupColorPicker
			Role.RibbonGroupItemPopupColorPicker,
			"RibbonGroupItemPopupColorPicker",
			"RibbonGroupItemPopup",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupItemPopupControlContainer
			Role.RibbonGroupItemPopupControlContainer,
			"RibbonGroupItemPopupControlContainer",
			"RibbonGroupItemPopup",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupItemPopupMenu
			Role.RibbonGroupItemPopupMenu,
			"RibbonGroupItemPopupMenu",
			"RibbonGroupItemPopup",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupItemPopupGallery
			Role.RibbonGroupItemPopupGallery,
			"RibbonGroupItemPopupGallery",
			"RibbonGroupItemPopupMenu",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// RibbonGroupItemControlContainer
			Role.RibbonGroupItemControlContainer,
			"RibbonGroupItemControlContainer",
			"RibbonGroupItem",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,




			// QatCustomizeMenu
			Role.QatCustomizeMenu,
			"QatCustomizeMenu",
			"PopupMenu",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// QatItemQuickCustomize
			Role.QatItemQuickCustomize,
			"QatItemQuickCustomize",
			"ToolbarItemQuickCustomize",
			new RoleState[]{ RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// QatQuickCustomizeToolbar
			Role.QatQuickCustomizeToolbar,
			"QatQuickCustomizeToolbar",
			"QuickCustomizeToolbar",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,



			// QuickAccessToolbar
			Role.QuickAccessToolbar,
			"QuickAccessToolbar",
			"ToolbarBase",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// QuickAccessToolbarBottom
			Role.QuickAccessToolbarBottom,
			"QuickAccessToolbarBottom",
			"QuickAccessToolbar",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// QuickAccessToolbarTop
			Role.QuickAccessToolbarTop,
			"QuickAccessToolbarTop",
			"QuickAccessToolbar",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// ToolbarFormBorder
			Role.ToolbarFormBorder,
			"ToolbarFormBorder",
			"Base",
			new RoleState[]{ RoleState.Normal, RoleState.Active },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,

			// PopupMenuResizeHandle
			Role.PopupMenuResizeHandle,
			"PopupMenuResizeHandle",
			"Base",
			new RoleState[]{ RoleState.Normal },
			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,
		};
		#endregion ROLES

		#region CustomPropertiesInfo
		/// <summary>
		/// Returns a newly allocated table on every call, which is why GetCustomPropertyNames keeps
		/// its own copy of the names; GetCustomProperties does not cache and rebuilds everything
		/// each time.
		/// </summary>
		private static object[] GetCustomPropertiesInfo()
		{
			// Records follow CustomProperty order, one per member, so record k starts at slot k *
			// PROPS_STEP; the slot numbers in the comments below (18, 24, ... 84) are those
			// starts. The converter slot is null in every record.
			return new object[]{
                "AlwaysShowMenusExpanded",  		                            // 0 - property name
                typeof( Infragistics.Win.DefaultableBoolean ),       			// 1 - property type
                Infragistics.Win.DefaultableBoolean.Default,                                   // 2 - default value
                null,                                                           // 3 - type converter
                Infragistics.Win.ValueConstraint.None,                          // 4 - value constraint
                "LD_UltraToolbarsManager_P_AlwaysShowMenusExpanded",            // 5 - description resource id

                "GrabHandleStyle",                        // 6 - property name
                typeof( Infragistics.Win.UltraWinToolbars.GrabHandleStyle ),    // 7 - property type
                Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Default,      // 8 - default value
                null,                                                           // 9 - type converter
                Infragistics.Win.ValueConstraint.None,                          // 10 - value constraint
                "LD_ToolbarSettings_P_GrabHandleStyle",                        // 11 - description resource id

                "Style",                        // 12 - property name
                typeof( Infragistics.Win.UltraWinToolbars.ToolbarStyle ),    // 13 - property type
                Infragistics.Win.UltraWinToolbars.ToolbarStyle.Default,      // 14 - default value
                null,                                                           // 15 - type converter
                Infragistics.Win.ValueConstraint.None,                          // 16 - value constraint
                "LD_UltraToolbarsManager_P_Style",                        // 17 - description resource id

                "ToolSeparatorColor",                        /* 18 - ToolSeparatorColor */
                typeof( System.Drawing.Color ),
                System.Drawing.Color.Empty,
                null,
                Infragistics.Win.ValueConstraint.None,
                "LD_UltraToolbarsManager_P_ToolSeparatorColor",

                "ToolSeparatorColor2",                        /* 24 - ToolSeparatorColor2 */
                typeof( System.Drawing.Color ),
                System.Drawing.Color.Empty,
                null,
                Infragistics.Win.ValueConstraint.None,
                "LD_UltraToolbarsManager_P_ToolSeparatorColor2",

                "MenuItemSeparatorColor",                        /* 30 - MenuItemSeparatorColor */
                typeof( System.Drawing.Color ),
                System.Drawing.Color.Empty,
                null,
                Infragistics.Win.ValueConstraint.None,
                "LD_UltraToolbarsManager_P_MenuItemSeparatorColor",

                "MenuItemSeparatorColor2",                        /* 36 - MenuItemSeparatorColor2 */
                typeof( System.Drawing.Color ),
                System.Drawing.Color.Empty,
                null,
                Infragistics.Win.ValueConstraint.None,
                "LD_UltraToolbarsManager_P_MenuItemSeparatorColor2",

                "NavigationToolSeparatorColor",                        /* 42 - NavigationToolSeparatorColor */
                typeof( System.Drawing.Color ),
                System.Drawing.Color.Empty,
                null,
                Infragistics.Win.ValueConstraint.None,
                "LD_UltraToolbarsManager_P_NavigationToolSeparatorColor",

                "NavigationToolSeparatorColor2",                        /* 48 - NavigationToolSeparatorColor2 */
                typeof( System.Drawing.Color ),
                System.Drawing.Color.Empty,
                null,
                Infragistics.Win.ValueConstraint.None,
                "LD_UltraToolbarsManager_P_NavigationToolSeparatorColor2",

                "HorizontalToolbarGrabHandleWidth",                        /* 54 - HorizontalToolbarGrabHandleWidth */
                typeof( int ),
                0,
                null,
                Infragistics.Win.ValueConstraint.None,
                "LD_UltraToolbarsManager_P_HorizontalToolbarGrabHandleWidth",

                "VerticalToolbarGrabHandleHeight",                        /* 60 - VerticalToolbarGrabHandleHeight */
                typeof( int ),
                0,
                null,
                Infragistics.Win.ValueConstraint.None,
                "LD_UltraToolbarsManager_P_VerticalToolbarGrabHandleHeight",

				"ImageTransparentColor",                        /* 66 - ImageTransparentColor */
				typeof( System.Drawing.Color ),
				System.Drawing.Color.Empty,
				null,
				Infragistics.Win.ValueConstraint.None,
				"LD_UltraToolbarsManager_P_ImageTransparentColor",

                "RibbonToolSeparatorColor",                        /* 72 - RibbonToolSeparatorColor */
                typeof( System.Drawing.Color ),
                System.Drawing.Color.Empty,
                null,
                Infragistics.Win.ValueConstraint.None,
                "LD_Ribbon_P_ToolSeparatorColor",

                "RibbonToolSeparatorColor2",                        /* 78 - RibbonToolSeparatorColor2 */
                typeof( System.Drawing.Color ),
                System.Drawing.Color.Empty,
                null,
                Infragistics.Win.ValueConstraint.None,
                "LD_Ribbon_P_ToolSeparatorColor2",

				"RecentHistoryButtonOffset",                        /* 84 - RecentHistoryButtonOffset */
				typeof(int),
				-4,
				null,
#pragma warning disable 436
				Infragistics.Win.ValueConstraint.Range | Infragistics.Win.ValueConstraint.NegativeAllowed,
#pragma warning restore 436
				"LD_NavigationToolbarSettings_P_RecentHistoryButtonOffset",

			};
		}
		#endregion // GetCustomPropertiesInfo

        #region GetCustomProperties

        /// <summary>
        /// Turns each six-slot record into an AppStyleProperty: name, type and converter go to the
        /// constructor, then the default value, the constraint and the localized description are
        /// set on it. With the current table it returns 15 properties in CustomProperty order, so
        /// element k describes the member with value k.
        /// </summary>
        internal static Infragistics.Win.AppStyling.Definitions.AppStyleProperty[] GetCustomProperties()
        {
            // A fresh table per call, so the returned AppStyleProperty objects are new instances
            // on each call as well.
            object[] info = GetCustomPropertiesInfo();
            // Collected in a list and copied to an array at the end; the count is known in advance
            // but the list keeps the loop independent of it.
            System.Collections.Generic.List<Infragistics.Win.AppStyling.Definitions.AppStyleProperty> props =
                new System.Collections.Generic.List<Infragistics.Win.AppStyling.Definitions.AppStyleProperty>();

            // Steps one whole record at a time; i is the slot of the record's name, for example 12
            // for Style, and the other five slots are read relative to it.
            for (int i = 0; i < info.Length; i += PROPS_STEP)
            {
                // preperties from the corresponding info index
                string propName = (string)info[i];
                // The declared type of the property, for example DefaultableBoolean for the first
                // record or int for the grab handle sizes.
                System.Type type = (Type)info[1 + i];
                // Stays boxed as the table gives it, for example a boxed -4 for
                // RecentHistoryButtonOffset or Color.Empty for the color properties.
                object defaultVal = info[2 + i];
                // The converter slot is null in every record, so this cast yields null and each
                // property is built without a converter.
                Infragistics.Win.AppStyling.Definitions.AppStylePropertyConverter typeConverter =
                    (Infragistics.Win.AppStyling.Definitions.AppStylePropertyConverter)info[3 + i];
                // For RecentHistoryButtonOffset this is Range combined with NegativeAllowed; for
                // every other record it is None.
                Infragistics.Win.ValueConstraint valConstraints = (Infragistics.Win.ValueConstraint)info[4 + i];
                // A resource id, not display text; the text is looked up below.
                string description = (string)info[5 + i];

                Infragistics.Win.AppStyling.Definitions.AppStyleProperty prop =
                    new Infragistics.Win.AppStyling.Definitions.AppStyleProperty(propName, type, typeConverter);
                prop.DefaultValue = defaultVal;
                prop.Constraint = valConstraints;
                // The description shown for the property is whatever the string resources hold
                // under the id from the table, looked up each time the properties are built.
                prop.Description = Infragistics.Shared.SR.GetString(description);

                props.Add(prop);
            }
            // The array length equals the number of records, 15 with the current table.
            return props.ToArray();
        }
        #endregion // GetCustomProperties

		#region GetCustomPropertyName
		/// <summary>
		/// Maps a member to its name through the cached array, so CustomProperty.Style yields
		/// "Style" and LastValue yields "RecentHistoryButtonOffset". An integer cast to
		/// CustomProperty outside 0 to 14 throws IndexOutOfRangeException here.
		/// </summary>
		internal static string GetCustomPropertyName(CustomProperty prop)
		{
			// The first call builds the array; every later call gets the same instance.
			string[] cachedNames = GetCustomPropertyNames();
			return cachedNames[(int)prop];
		}
		#endregion // GetCustomPropertyName

		#region GetCustomPropertyNames
		/// <summary>
		/// Extracts the name slot of each record into an array indexed like CustomProperty, and
		/// keeps it in cachedCustomPropertyNames for later calls.
		/// </summary>
		private static string[] GetCustomPropertyNames()
		{
			if (null != cachedCustomPropertyNames)
				return cachedCustomPropertyNames;

			object[] infoObjs = GetCustomPropertiesInfo();
			// 90 slots divided by 6 gives 15 names.
			int unitValuesLen = infoObjs.Length / PROPS_STEP;
			string[] names = new string[unitValuesLen];
			// Visits only the name slot of each record, at 0, 6, 12 and so on.
			for (int iInfo = 0; iInfo < infoObjs.Length; iInfo += PROPS_STEP)
			{
				// Dividing the slot by the record size gives the member value, so slot 12 lands at
				// index 2, the index of CustomProperty.Style.
				names[iInfo / PROPS_STEP] = (string)infoObjs[iInfo];
			}

			// Stores and returns in one step; callers receive the cached array itself, not a copy.
			return cachedCustomPropertyNames = names;
		}
		#endregion GetCustomPropertyNames

		#region GetComponentRole
		/// <summary>
		/// Returns null when there is no manager, and the value helpers read a null result as "no
		/// styling", taking their non-style paths.
		/// </summary>
		internal static Infragistics.Win.AppStyling.ComponentRole GetComponentRole(UltraToolbarsManager manager)
		{
			if (null != manager)
			{
				return manager.ComponentRole;
			}

			return null;
		}
		#endregion // GetComponentRole

        #region GetRoleDefinitions

        /// <summary>
        /// Asks GetRolesHelper for definitions only; the names output comes back null and is
        /// dropped.
        /// </summary>
        internal static Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] GetRoleDefinitions()
        {
            string[] discard;
            Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] defs;
            StyleUtils.GetRolesHelper(out discard, out defs, false, true);
            return defs;
        }
        #endregion // GetRoleDefinitions

        #region GetRoleNames

        /// <summary>
        /// Asks GetRolesHelper for names only, in table order, which with the current table is also
        /// Role order.
        /// </summary>
        internal static string[] GetRoleNames()
        {
            Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] discard;
            string[] defs;
            StyleUtils.GetRolesHelper(out defs, out discard, true, false);
            return defs;
        }
        #endregion // GetRoleNames

		#region GetSortedRoleNamesForCaching
		/// <summary>
		/// Builds an array where slot n holds the name of the role whose enum value is n, placing
		/// each name by its Role value rather than by its position in the table.
		/// </summary>
		internal static string[] GetSortedRoleNamesForCaching()
		{
			// One slot per record; with one record per member every slot gets filled.
			string[] sortedRoleNamesArray = new string[ROLES.Length / ROLES_STEP];
			for (int i = 0; i < ROLES.Length; i += ROLES_STEP)
			{
				Role enumVal = (Role)ROLES[i + ROLES_ROLE_ENUM];
				string roleName = (string)ROLES[i + ROLES_ROLE_NAME];

				// The enum value chooses the slot, for example Role.ToolbarDockAreaTop (6) puts
				// "ToolbarDockAreaTop" in slot 6.
				int index = (int)enumVal;
				// Skips values outside the array and keeps the first name if two records carry the
				// same Role, so a later duplicate cannot overwrite an earlier one.
				if (index >= 0 && index < sortedRoleNamesArray.Length &&
					null == sortedRoleNamesArray[index])
					sortedRoleNamesArray[index] = roleName;
			}
			return sortedRoleNamesArray;
		}
		#endregion // GetSortedRoleNamesForCaching

		#region GetRolesHelper
		/// <summary>
		/// One pass over ROLES fills whichever outputs are asked for; an output whose flag is false
		/// comes back null. GetRoleDefinitions and GetRoleNames each ask for one of the two.
		/// </summary>
		internal static void GetRolesHelper(out string[] roleNames, out Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] roleDefs, bool getRoleNames, bool getRoleDefs)
		{
			// Calculate the max role state for our app style enum to spec conversion
			System.Collections.Generic.List<Infragistics.Win.AppStyling.Definitions.UIRoleDefinition> defs = getRoleDefs ? new System.Collections.Generic.List<Infragistics.Win.AppStyling.Definitions.UIRoleDefinition>() : null;
			System.Collections.Generic.List<string> names = getRoleNames ? new System.Collections.Generic.List<string>() : null;

			// Steps one record at a time, i being the slot of the record's Role value.
			for (int i = 0; i < ROLES.Length; i += ROLES_STEP)
			{
				string roleName = (string)ROLES[i + ROLES_ROLE_NAME];
				string baseRoleName = (string)ROLES[i + ROLES_BASE_ROLE_NAME];
				RoleState[] statesArray = (RoleState[])ROLES[i + ROLES_STATES];
				Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties supportedProps = (Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties)ROLES[i + ROLES_SUPPORTED_PROPS];

				// The combined state is the OR of every element of the states array, so both table
				// forms give one value: RibbonTabPage, listed as Normal and Selected, gives Normal
				// | Selected, and TaskPaneToolbar, listed as the single element Normal | Active,
				// gives the same flags unchanged.
				Infragistics.Win.AppStyling.RoleState maxState = (RoleState)0;
				for (int j = 0; j < statesArray.Length; j++)
				{
					maxState |= statesArray[j];
				}

				// A definition pairs the name with its base name, the combined state and the
				// supported properties; inheritance is expressed only by the base name string.
				if (null != defs)
				{
					defs.Add(new Infragistics.Win.AppStyling.Definitions.UIRoleDefinition(roleName, baseRoleName, maxState, supportedProps));
				}

				if (null != names)
				{
					names.Add(roleName);
				}
			}

			// Null stays null here, so a caller asking for one output must not use the other.
			roleDefs = (null != defs ? defs.ToArray() : null);
			roleNames = (null != names ? names.ToArray() : null);
		}
		#endregion // GetRolesHelper

		#region CachePropertyValue
		/// <summary>
		/// Computes a custom property value for the manager. With a component role it reads the
		/// style's value for the property (filling in a ToolbarStyle from the ViewStyle for Style)
		/// and lets the role combine it with the control value and cache the outcome. Without a
		/// role it falls back to ResolveValueHelper, which caches nothing.
		/// </summary>
		internal static object CachePropertyValue(UltraToolbarsManager manager, CustomProperty prop, object controlVal, object notSetVal, object fallbackVal)
		{
            // Null when the manager is null; see the else branch below.
            Infragistics.Win.AppStyling.ComponentRole cr = GetComponentRole(manager);
			if (null != cr)
			{
				// The name comes from the cached table, so the enum member and the table record
				// must line up for the role to be asked about the right property.
				string propName = StyleUtils.GetCustomPropertyName(prop);
				object styleValue = null;
				// When the style does not define the property, styleValue stays null and null is
				// what the role receives as the style value, except for Style, which gets a
				// fallback below.
				if (cr.HasProperty(propName))
				{
					styleValue = cr.GetProperty(propName);
				}

				// Style is the only property with a fallback from the role's ViewStyle.
				if (prop == CustomProperty.Style)
				{
					// Covers both a missing or non-ToolbarStyle value (null fails the is test) and
					// an explicit Default; a style that sets, for example, ScenicRibbon keeps its
					// value and skips the switch.
					if (!(styleValue is ToolbarStyle) || ToolbarStyle.Default == (ToolbarStyle)styleValue)
					{
						// For example, a style that does not set Style but whose ViewStyle is
						// Office2007 yields ToolbarStyle.Office2007.
						switch (cr.ViewStyle)
						{
							case Infragistics.Win.AppStyling.ViewStyle.Office2000:
								{
									styleValue = ToolbarStyle.Office2000;
									break;
								}
							case Infragistics.Win.AppStyling.ViewStyle.Office2003:
								{
									styleValue = ToolbarStyle.Office2003;
									break;
								}
							case Infragistics.Win.AppStyling.ViewStyle.VisualStudio2005:
								{
									styleValue = ToolbarStyle.VisualStudio2005;
									break;
								}
							case Infragistics.Win.AppStyling.ViewStyle.Office2007:
								{
									styleValue = ToolbarStyle.Office2007;
									break;
								}
							case Infragistics.Win.AppStyling.ViewStyle.ScenicRibbon:
								{
									styleValue = ToolbarStyle.ScenicRibbon;
									break;
								}
							// The Windows XP and Office XP view styles both map to
							// ToolbarStyle.OfficeXP.
							case Infragistics.Win.AppStyling.ViewStyle.WindowsXP:
							case Infragistics.Win.AppStyling.ViewStyle.OfficeXP:
								{
									styleValue = ToolbarStyle.OfficeXP;
									break;
								}
							// Standard and any view style not listed above map to
							// ToolbarStyle.Default.
							case Infragistics.Win.AppStyling.ViewStyle.Standard:
							default:
								{
									styleValue = ToolbarStyle.Default;
									break;
								}
						}
					}
				}


				// Hands the style value, the control value, the not-set marker and the fallback to
				// the component role, with (int)prop as the key; GetCachedPropertyVal later asks
				// GetCachedProperty for the same integer.
				return cr.CachePropertyValue(styleValue, controlVal, notSetVal, fallbackVal, (int) prop);
			}
			else
				return ResolveValueHelper(controlVal, notSetVal, fallbackVal);
		}
		#endregion // CachePropertyValue


		#region DirtyCachedPropertyVals

		/// <summary>
		/// Clears every cached custom property value on the manager's component role so the next
		/// GetCachedPropertyVal recomputes; with no role there is no cache and nothing to clear.
		/// </summary>
		internal static void DirtyCachedPropertyVals(UltraToolbarsManager manager)
		{
            Infragistics.Win.AppStyling.ComponentRole cr = GetComponentRole(manager);
			if (null != cr)
				cr.ClearCachedPropertyValues();
		}
		#endregion // DirtyCachedPropertyVals

		#region GetCachedPropertyVal

		/// <summary>
		/// Converts the member to its integer key and defers to the private overload.
		/// </summary>
		internal static bool GetCachedPropertyVal(UltraToolbarsManager manager, CustomProperty prop, out object val)
		{
			return GetCachedPropertyVal(manager, (int)prop, out val);
		}

		/// <summary>
		/// Reports whether the component role holds a cached value under the key; without a role it
		/// always reports a miss with val set to null.
		/// </summary>
		private static bool GetCachedPropertyVal(UltraToolbarsManager manager, int prop, out object val)
		{
            Infragistics.Win.AppStyling.ComponentRole cr = GetComponentRole(manager);
			if (null != cr)
				return cr.GetCachedProperty(prop, out val);

			val = null;
			return false;
		}

		/// <summary>
		/// Read-through access: returns the cached value when present, otherwise computes it with
		/// CachePropertyValue. Without a component role every call misses and resolves anew through
		/// ResolveValueHelper.
		/// </summary>
		internal static object GetCachedPropertyVal(UltraToolbarsManager manager, CustomProperty prop, object controlVal, object defVal, object resolveVal)
		{
			object val;
			if (!GetCachedPropertyVal(manager, prop, out val))
			{
				// defVal and resolveVal become the not-set marker and the fallback of
				// CachePropertyValue.
				val = CachePropertyValue(manager, prop, controlVal, defVal, resolveVal);
			}
			return val;
		}
		#endregion // GetCachedPropertyVal

		#region GetRole

		/// <summary>
		/// Reads manager.ComponentRole without a null check, so manager must not be null and must
		/// have a component role. The tab menu agent of a minimized ribbon, for example, gets its
		/// role this way by passing Role.RibbonTabPageDropDown.
		/// </summary>
		internal static Infragistics.Win.AppStyling.UIRole GetRole(UltraToolbarsManager manager, Role role)
		{
			return manager.ComponentRole.GetRole((int)role);
		}

        /// <summary>
        /// Same lookup, also returning the resolution order of the component role so a caller can
        /// decide between control and style values with one call.
        /// </summary>
        internal static Infragistics.Win.AppStyling.UIRole GetRole(UltraToolbarsManager manager, Role role, out Infragistics.Win.AppStyling.ResolutionOrderInfo resOrder)
		{
            Infragistics.Win.AppStyling.ComponentRole cr = manager.ComponentRole;
			resOrder = cr.GetResolutionOrderInfo();
			return cr.GetRole((int)role);
		}
		#endregion // GetRole

		#region ResolveAppearance

		// Resolves the appearance of the role (if any) in the state.
		internal static void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			Infragistics.Win.AppStyling.RoleState state, Infragistics.Win.AppStyling.UIRole role )
		{
			// A null role leaves appearance and requestedProps untouched, so every requested flag
			// is still set for whatever resolution the caller does next.
			if ( null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, state );
		}

		#endregion // ResolveAppearance

        #region GetResolutionOrder

        /// <summary>
        /// With no manager this returns a new ResolutionOrderInfo for ControlThenApplication;
        /// otherwise it reads the component role, which must then not be null.
        /// </summary>
        internal static Infragistics.Win.AppStyling.ResolutionOrderInfo GetResolutionOrder(UltraToolbarsManager manager)
        {
            if (null != manager)
                return manager.ComponentRole.GetResolutionOrderInfo();

            return new Infragistics.Win.AppStyling.ResolutionOrderInfo( Infragistics.Win.AppStyling.ResolutionOrder.ControlThenApplication );
        }
        #endregion // GetResolutionOrder

        #region ResolveValueHelper
        /// <summary>
        /// Replaces a value that equals the not-set marker with the fallback. For example, with val
        /// = DefaultableBoolean.Default, defVal = Default and resolveVal = False it returns False,
        /// while val = True comes back unchanged.
        /// </summary>
        private static object ResolveValueHelper(object val, object defVal, object resolveVal)
		{
			// The != on two object operands compares references, so the replacement is skipped
			// only when defVal and resolveVal are the same object (or both null); object.Equals
			// then compares val with defVal by value.
			if (defVal != resolveVal && object.Equals(val, defVal))
				return resolveVal;

			return val;
		}
		#endregion // ResolveValueHelper

        #region GetRoleState
        /// <summary>
        /// Maps a tab appearance resolution phase to the RoleState whose role appearance applies in
        /// that phase.
        /// </summary>
        internal static Infragistics.Win.AppStyling.RoleState GetRoleState(Infragistics.Win.UltraWinToolbars.RibbonTab.AppearanceResolutionPhase phase)
		{
			switch (phase)
			{
                // Both the Tab phase and the Final phase resolve with the Normal state.
                case Infragistics.Win.UltraWinToolbars.RibbonTab.AppearanceResolutionPhase.Tab:
					{
						return Infragistics.Win.AppStyling.RoleState.Normal;
					}
                case Infragistics.Win.UltraWinToolbars.RibbonTab.AppearanceResolutionPhase.Active:
					{
						return Infragistics.Win.AppStyling.RoleState.Active;
					}
                // The hot tracked selected tab maps to the combined HotTrackedSelected state, not
                // to HotTracked.
                case Infragistics.Win.UltraWinToolbars.RibbonTab.AppearanceResolutionPhase.HotTrackSelected:
					{
                        return Infragistics.Win.AppStyling.RoleState.HotTrackedSelected;
					}
                case Infragistics.Win.UltraWinToolbars.RibbonTab.AppearanceResolutionPhase.Selected:
					{
                        return Infragistics.Win.AppStyling.RoleState.Selected;
					}
                case Infragistics.Win.UltraWinToolbars.RibbonTab.AppearanceResolutionPhase.HotTrack:
					{
						return Infragistics.Win.AppStyling.RoleState.HotTracked;
					}
                case Infragistics.Win.UltraWinToolbars.RibbonTab.AppearanceResolutionPhase.Final:
					{
						return Infragistics.Win.AppStyling.RoleState.Normal;
					}
			}

			// A phase not listed raises an assertion in debug builds; in every build the method
			// then returns Normal.
			System.Diagnostics.Debug.Fail("Unknown ResolutionPhase");
			return Infragistics.Win.AppStyling.RoleState.Normal;
		}
		#endregion // GetRoleState
	}
}
