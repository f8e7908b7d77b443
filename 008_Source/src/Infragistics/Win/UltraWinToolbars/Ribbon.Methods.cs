/*
 * Implements the ribbon's internal plumbing: resetting its settings, attaching and detaching its
 * sub-objects, and turning events from the manager, the hosting form and the container into work
 * on metrics and UI elements. Most changes do not redraw anything directly. They mark cached
 * metrics, the tab manager or element trees as dirty, and layout is rebuilt later. Several methods
 * talk to the hosting Form and its Win32 system menu to decide which caption buttons to show or
 * enable, and to run their commands. Setup runs in a fixed order: Initialize binds the manager,
 * HookupAllSubObjects links tabs, menus, toolbars and popup groups, and both end by verifying tabs
 * and dirtying metrics.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
    #region Ribbon Class

	/// <summary>
	/// A ribbon which provides access to tools.
	/// </summary>
	/// <remarks>
	/// <para class="body">Use the <b>Tabs</b> collection to organize the ribbon's tools.</para>
	/// </remarks>
	/// <seealso cref="QuickAccessToolbar"/>
	public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer
	{
		#region Methods

		#region Public Methods

		#region Reset

		/// <summary>
		/// Resets the settings to their default values.
		/// </summary>
		public void Reset()
		{
			// Clears each ribbon setting in turn. The ribbon ends up hidden, the auto-collapse
			// thresholds go back to -1, and ReserveMenuBarKeyTips goes back to true. The
			// appearances collection is reset only if it was ever created.
			this.Caption = null;
			this.ResetContextualTabGroups();
			base.ResetTag();
			this.ResetApplicationMenu();
			this.ResetGroupSettings();
			this.ResetIsMinimized();
			this.ResetQuickAccessToolbar();
			this.ResetTabs();
			this.Visible = false;
			this.ResetTabSettings();
			this.GroupBorderStyle = UIElementBorderStyle.Default;
			this.AutoCollapseThresholdHorizontal = -1;
			this.AutoCollapseThresholdVertical = -1;
			this.ApplicationMenuButtonImage = null;
			if (null != this.appearances)
				this.appearances.Reset();
			this.ReservedKeyTipToolTipText = null;
			this.ReservedKeyTipToolTipTitle = null;
			this.ReserveMenuBarKeyTips = true;
			this.ResetTabItemToolbar();
			this.CaptionInactive = null;
			this.ResetAccessibleDescription();
		}
		#endregion // Reset

		#region CalculateBorderWidths

		/// <summary>
		/// For ribbon groups, this is the amount of space around each item used to draw borders.
		/// </summary>
		internal UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style)
		{
			// Shortcut for CalculateBorderWidths with all four sides included.
			return this.CalculateBorderWidths(style, System.Windows.Forms.Border3DSide.All);
		}

		internal UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, System.Windows.Forms.Border3DSide sides)
		{
			// Uses the manager's border calculation when the ribbon is attached to one. Otherwise
			// it falls back to the shared DrawUtility computation for the same style and sides.
			UltraToolbarsManager mgr = this.ToolbarsManager;

			if (null != mgr)
				return mgr.CalculateBorderWidths(style, sides);
			else
				return Infragistics.Win.DrawUtility.CalculateBorderWidths(style, sides);
		}
		#endregion // CalculateBorderWidths

		#region CalculateGroupCaptionSize
		internal Size CalculateGroupCaptionSize(RibbonGroup group)
		{
			// Resolves the group caption appearance into appData, starting from all render and
			// cursor properties. The resolved font and alignment then drive both the text
			// measurement and where the image goes.
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags capFlags = AppearancePropFlags.AllRenderAndCursor;
			this.ResolveGroupCaptionAppearance(group, ref appData, ref capFlags);

			ContentAlignment imageAlign = AppearanceData.ContentAlignmentFromHVAlign(appData.ImageHAlign, appData.ImageVAlign);
			// When no group is given, a fixed sample string is measured so a caption height can
			// still be found. With no ribbon container the text size is Size.Empty.
			string caption = null != group ? group.Caption : "Wj";
			Size textSize = null == this.RibbonContainer
				? Size.Empty
				: ImageAndTextUIElement.CalculateTextSize(caption, System.Drawing.Text.HotkeyPrefix.None, false,
				this.RibbonContainer, ref appData);

			Size imageSize = this.ImageSize;

			Size retVal = ImageAndTextUIElement.CalculateImageAndTextSize(
				imageSize, textSize, Size.Empty, Size.Empty, Size.Empty, false,
				UIElementBorderStyle.None, 0, imageAlign);

			// In addition are the settings dialog box launcher image/color buttons shown at the bottom right corner.
			// 
			Size settingsButtonSize = this.Metrics.DialogBoxLauncherSize;
			// Room for the dialog box launcher is added when there is no group or the group's
			// launcher is visible. For example, a 60x14 caption with a 15x12 launcher gives
			// 60+15+2 = 77 wide and max(14,12) = 14 high.
			if (null == group || group.IsDialogBoxLauncherVisible)
			{
				retVal.Width += settingsButtonSize.Width + 2;
				retVal.Height = Math.Max(retVal.Height, settingsButtonSize.Height);
			}

			return retVal;
		}
		#endregion // CalculateGroupCaptionSize

		#region CanHotTrack
		/// <summary>
		/// Decides whether elements may show hot-tracking. It returns false in design mode or when
		/// there is no manager, and false for a minimized Scenic ribbon whose tab popup is open. If
		/// a popup is open, only a tab popup, or a group popup for this same group, allows it. With
		/// no popup, the form must be active.
		/// </summary>
		internal bool CanHotTrack(RibbonGroup group)
		{
			UltraToolbarsManager mgr = this.ToolbarsManager;
			if (null == mgr || mgr.IsDesignMode)
				return false;

			if ( RibbonStyle.Scenic == this.Style && this.IsMinimized && this.IsTabPopupOpen )
				return false;

			if (null != mgr.CurrentPopupControl)
			{
				if ( mgr.CurrentPopupControl.MenuAgent is RibbonTabMenuAgent )
					return true;

				if (mgr.CurrentPopupControl.MenuAgent is RibbonGroupMenuAgent
					&& ((RibbonGroupMenuAgent)mgr.CurrentPopupControl.MenuAgent).Group == group)
					return true;

				return false;
			}

			if (!mgr.IsFormActiveInternal)
				return false;

			return true;
		}
		#endregion // CanHotTrack

		#region ClearItemWithFocus
		internal void ClearItemWithFocus()
		{
			// Drops the focused item first, then hides any key tips that are showing, so no key
			// tips are left behind without a focus item.
			this.SetItemWithFocus(null);

			if (this.HasKeyTipManager && this.KeyTipManager.IsActive)
				this.KeyTipManager.HideKeyTips();
		}
		#endregion // ClearItemWithFocus

		#region CloseAllOpenSubmenus
		internal void CloseAllOpenSubmenus()
		{
			// Asks every tab to close its open submenus. The tab popup, application menu and
			// toolbars are left alone here; CloseAllPopups handles those.
			for (int i = 0; i < this.Tabs.Count; i++)
				this.Tabs[i].CloseAllOpenSubmenus();
		}
		#endregion // CloseAllOpenSubmenus

		#region CloseAllPopups
		internal void CloseAllPopups()
		{
			// Closes every popup the ribbon owns: the tab popup (if open), the application menu,
			// the submenus of both toolbars, and finally the submenus of every tab.
			if (this.IsTabPopupOpen)
				this.TabMenuAgent.CloseDropDown(false);

			if (null != this.applicationMenu)
				this.applicationMenu.CloseDropDown();

			if (null != this.quickAccessToolbar)
				this.quickAccessToolbar.CloseOpenSubmenuTools((ToolBase)null);
			if (null != this.tabItemToolbar)
				this.tabItemToolbar.CloseOpenSubmenuTools((ToolBase)null);

			this.CloseAllOpenSubmenus();
		}
		#endregion // CloseAllPopups

		#region DirtyAllMetrics
		internal void DirtyAllMetrics()
		{
			// Invalidates every cached measurement: the tab manager's metrics and font, the ribbon
			// metrics, and each tab's own metrics. Layout is recomputed on next use.
			this.DirtyTabManager( TabManagerChangeType.AllMetrics | TabManagerChangeType.Font );

			this.Metrics.Dirty(RibbonMetricsFlags.AllMetrics);

			for (int i = 0; i < this.Tabs.Count; i++)
			{
				RibbonTab tab = this.Tabs[i];
				tab.DirtyAllMetrics();
			}
			
		}
		#endregion // DirtyAllMetrics

		#region DirtyCaptionArea
		internal void DirtyCaptionArea()
		{
			// Only the width available to the quick access toolbar in the top caption area is
			// invalidated.
			this.Metrics.Dirty(RibbonMetricsFlags.QatTopAreaWidthAvailable);
		}
		#endregion // DirtyCaptionArea

		#region DirtyRibbonCaptionElement
		internal void DirtyRibbonCaptionElement()
		{
			// Finds the caption area element in the container's element tree and dirties its
			// children so they are rebuilt. It does nothing if the element is not present.
			UIElement ribbonElem = this.GetRibbonElement( typeof( RibbonCaptionAreaUIElement ) );
			if ( null != ribbonElem )
				ribbonElem.DirtyChildElements(true);
		}
		#endregion // DirtyRibbonCaptionElement

		#region DisconnectMergedItems
		internal void DisconnectMergedItems()
		{
			// Undoes an MDI merge. Contextual tab groups and tabs are disconnected first, then the
			// application menu and both toolbars if they exist. Metrics are dirtied last so the
			// layout reflects the unmerged content.
			this.DisconnectMergedContextualTabGroups();
			this.DisconnectMergedTabs();

			if (this.HasApplicationMenu)
				this.ApplicationMenu.DisconnectMergedItems();

			if (this.HasQuickAccessToolbar)
				this.QuickAccessToolbar.DisconnectMergedItems();

			if ( this.HasTabItemToolbar )
				this.TabItemToolbar.DisconnectMergedItems( );

			this.DirtyAllMetrics();
		}
		#endregion // DisconnectMergedItems

		#region DisplayFormCaptionToolTip
		internal void DisplayFormCaptionToolTip(SystemButtonId id)
		{
			// Shows the text of a system menu command as a tooltip over a form caption button.
			// Nothing is shown when tooltips are off or the host is not a form with a created
			// handle.
			if (null == this.ToolbarsManager || this.ToolbarsManager.ToolTipDisplayStyle == ToolTipDisplayStyle.None)
				return;

			System.Windows.Forms.Form toolbarsForm = this.ToolbarsManager.DockWithinContainer as System.Windows.Forms.Form;
			if (null == toolbarsForm || !toolbarsForm.IsHandleCreated)
				return;

			string toolTipText = null;

			try
			{
				IntPtr menuHandle = NativeWindowMethods.GetSystemMenuApi(toolbarsForm.Handle, false);
				if (menuHandle != IntPtr.Zero)
				{
					System.Text.StringBuilder sb = new System.Text.StringBuilder(100);
					// The button id is passed as the menu command. A positive result is the number
					// of characters copied into the 100-character buffer.
					int resultCode = NativeWindowMethods.GetMenuStringApi(menuHandle, (uint)id, ref sb, sb.Capacity, 0);
					
					if (resultCode > 0)
					{
						toolTipText = sb.ToString(0, resultCode);
						// Text after a tab character (the accelerator part) is dropped, and
						// mnemonic markers are stripped. For example, "&Close\tAlt+F4" becomes
						// "Close".
						int indexOfTab = toolTipText.IndexOf('\t');
						if (indexOfTab >= 0)
							toolTipText = toolTipText.Substring(0, indexOfTab);

						toolTipText = Utilities.StripMnemonics(toolTipText);
					}
				}
			}
			catch { }

			// Any failure while reading the system menu leaves the text null, so no tooltip is
			// displayed.
			if (null != toolTipText)
				this.toolbarsManager.DisplayToolTip(toolTipText);
		}
		#endregion // DisplayFormCaptionToolTip

		#region GetDirection
		/// <summary>
		/// Maps an arrow key to a layout navigation direction. Every other key leaves the result at
		/// -1 cast to the enum.
		/// </summary>
		internal static RibbonLayoutItemDirection GetDirection(System.Windows.Forms.Keys keyCode)
		{
			RibbonLayoutItemDirection dir = (RibbonLayoutItemDirection)(-1);


			switch (keyCode)
			{	
				case System.Windows.Forms.Keys.Left:
					dir = RibbonLayoutItemDirection.Left;
					break;
				case System.Windows.Forms.Keys.Right:
					dir = RibbonLayoutItemDirection.Right;
					break;

				case System.Windows.Forms.Keys.Up:
					dir = RibbonLayoutItemDirection.Above;
					break;
				case System.Windows.Forms.Keys.Down:
					dir = RibbonLayoutItemDirection.Below;
					break;

			}

			return dir;
		}
		#endregion // GetDirection

		#region GetRibbonElement
		internal UIElement GetRibbonElement(Type elementType)
		{
			return this.GetRibbonElement(elementType, null);
		}

		/// <summary>
		/// Searches the container's main UI element for a descendant of the given type, narrowed by
		/// context when one is supplied. It returns null when there is no container or main
		/// element.
		/// </summary>
		internal UIElement GetRibbonElement(Type elementType, object context)
		{
			IUltraControlElement container = this.RibbonContainer;

			ControlUIElementBase cuie = null != container ? container.MainUIElement : null;

			if (null == cuie)
				return null;
			else if (context != null)
				return cuie.GetDescendant(elementType, context);
			else
				return cuie.GetDescendant(elementType);
		}
		#endregion // GetRibbonElement

		#region GetGroupBorderWidths
		/// <summary>
		/// Starts from the border widths of the resolved group border style, then adds extra
		/// horizontal padding. For example, Rounded1Etched in non-flat mode on a Scenic ribbon gets
		/// Left +1, Right +2+4 = +6 and Top +4. Every other case gets Left and Right +1 each.
		/// </summary>
		internal UIElementBorderWidths GetGroupBorderWidths()
		{
			UIElementBorderStyle style = this.GroupBorderStyleResolved;
			UIElementBorderWidths sides = this.CalculateBorderWidths(style );
			if (style == UIElementBorderStyle.Rounded1Etched && null != this.ToolbarsManager && !this.ToolbarsManager.UseFlatModeResolved)
			{
				sides.Left += 1;
				sides.Right += 2;
			}
			else
			{
				sides.Left += 1;
				sides.Right += 1;
			}

			if (this.Style == RibbonStyle.Scenic)
			{
				sides.Right += 4;
				sides.Top += 4;
			}

			return sides;
		}
		#endregion // GetGroupBorderWidths

		#region DrawVS2005Tab
		internal void DrawVS2005Tab(ref UIElementDrawParams drawParams, System.Drawing.Color baseColor, ITabItem tab)
		{
			// Drawing is forwarded only when the tab manager is a RibbonTabManager; otherwise
			// nothing is drawn.
			RibbonTabManager tabMgr = this.TabManager as RibbonTabManager;
			if (null != tabMgr)
				tabMgr.DrawVS2005Tab(ref drawParams, baseColor, tab);
		}
		#endregion // DrawVS2005Tab

		#region BringIntoView
		/// <summary>
		/// Each overload forwards to the two-argument form, passing true as the second argument.
		/// </summary>
		internal void BringIntoView(RibbonGroup group)
		{
			this.BringIntoView(group, true);
		}

		internal void BringIntoView(ToolBase tool)
		{
			this.BringIntoView(tool, true);
		}

		internal void BringIntoView(RibbonTab tab)
		{
			this.BringIntoView(tab, true);
		}
		#endregion // BringIntoView

		#region GetCaptionAreaButtons
		/// <summary>
		/// Works out which caption buttons the ribbon draws itself. It returns None when the host
		/// is not a form, when the form is a maximized MDI child, when the form is not rounded or
		/// shows glass, or when ControlBox is off.
		/// </summary>
		internal FormCaptionButtons GetCaptionAreaButtons(bool honorMdiChildActivation)
		{
			System.Windows.Forms.Form form = this.ToolbarsManager.DockWithinContainer as System.Windows.Forms.Form;
			FormCaptionButtons retVal = FormCaptionButtons.None;

			System.Windows.Forms.Form formMdiParent = null == form ? null : Infragistics.Win.UltraWinToolbars.ToolbarsManagerUtilities.GetMdiParent( form );

			if (null != form && (null == formMdiParent || FormWindowState.Maximized != form.WindowState))
			{
				// Don't show the buttons if glass is being shown.
				// 
				if (this.ToolbarsManager.IsFormRounded && !this.ToolbarsManager.HasGlassArea)
				{
					if (!form.ControlBox)
						return retVal;

					// If the MDI parent's active mdi child is not the form on which the ribbon
					// is being displayed then don't show the buttons if title bar style is 
					// docked toolbars.
					//
					if (honorMdiChildActivation && form.IsMdiChild && null != formMdiParent
						&& null != formMdiParent.ActiveMdiChild && formMdiParent.ActiveMdiChild != form
						&& ToolbarFormBorderStyle.DockedToolbars == this.ToolbarsManager.CurrentToolbarFormBorderStyle)
						return FormCaptionButtons.None;


					retVal |= FormCaptionButtons.Close;

					// Close is always included at this point. With a maximize or minimize box
					// present, a normal form gets Close|Maximize plus Minimize if
					// MinimizeButtonVisible. A maximized form gets Close|Restore plus Minimize. A
					// minimized form gets Close|Maximize|Restore. Context help appears only when
					// neither box is present.
					if (form.MaximizeBox || form.MinimizeBox)
					{
						if (FormWindowState.Maximized == form.WindowState)
							retVal |= FormCaptionButtons.Restore;
						else
							retVal |= FormCaptionButtons.Maximize;

						if (FormWindowState.Minimized == form.WindowState)
							retVal |= FormCaptionButtons.Restore;
						else if (this.MinimizeButtonVisible)
							retVal |= FormCaptionButtons.Minimize;
					}
					else if (form.HelpButton)
						retVal |= FormCaptionButtons.ContextHelp;

				}
			}

			return retVal;
		}
		#endregion // GetCaptionAreaButtons

		#region GetGroupsThatMatchMnemonic
		internal void GetGroupsThatMatchMnemonic(char charCode, List<RibbonGroup> groupsForThisMnemonic)
		{
			// Adds matching groups to the caller's list. It only looks at the selected tab, and
			// only while the ribbon is visible and its tab page is in view.
			if (this.VisibleResolved && this.IsTabPageInView && null != this.SelectedTab)
				this.SelectedTab.GetGroupsThatMatchMnemonic(charCode, groupsForThisMnemonic);
		}
		#endregion // GetGroupsThatMatchMnemonic

		#region GetTabsThatMatchMnemonic
		internal void GetTabsThatMatchMnemonic(char charCode, List<RibbonTab> tabsForThisMnemonic)
		{
			// Unlike groups and tools, tab mnemonics need only a visible ribbon. Only visible tabs
			// are tested, and matches are appended to the caller's list.
			if (this.VisibleResolved && null != this.tabs)
			{
				foreach (RibbonTab tb in this.tabs.VisibleTabs)
				{
					if (tb.IsMnemonic(charCode))
						tabsForThisMnemonic.Add(tb);
				}
			}
		}
		#endregion // GetTabsThatMatchMnemonic

		#region GetToolsThatMatchMnemonic
		internal void GetToolsThatMatchMnemonic(char charCode, List<IProcessMnemonic> toolsForThisMnemonic)
		{
			// Works like the group search: only tools on the selected tab are checked, and only
			// while its tab page is in view.
			if (this.VisibleResolved && this.IsTabPageInView && null != this.SelectedTab)
				this.SelectedTab.GetToolsThatMatchMnemonic(charCode, toolsForThisMnemonic);
		}
		#endregion // GetToolsThatMatchMnemonic

		#region GetUniqueKey
		/// <summary>
		/// Appends 1, 2, 3 and so on to the default key until the key is not found in the
		/// collection. For example, with "Tab1" and "Tab2" already present, "Tab" gives "Tab3". The
		/// loop runs at least once, so the bare default key is never returned.
		/// </summary>
		internal static string GetUniqueKey(KeyedSubObjectsCollectionBase keyedCollection, string defaultKey)
		{
			int num = 1;
			string key;
			do
			{
				key = (defaultKey + num.ToString());
				num++;
			}
			while (keyedCollection.Exists(key));

			return key;
		}
		#endregion // GetUniqueKey

		#region HookupAllSubObjects
		internal void HookupAllSubObjects()
		{
			int i;
			// Links the sub-objects in order: tabs first, then the application menu, the quick
			// access toolbar and the tab item toolbar.
			for (i = 0; i < this.Tabs.Count; i++)
				this.Tabs[i].HookupAllSubObjects();

			if (null != this.applicationMenu)
				this.applicationMenu.HookupAllSubObjects();

			if (null != this.quickAccessToolbar)
				this.quickAccessToolbar.HookupAllSubObjects();

			if ( null != this.tabItemToolbar )
				this.tabItemToolbar.HookupTools( );

			// Hookup deserialized popup groups to their underlying groups. Only do this after all
			// the tabs, groups and tools have been hooked up.
			// 
			UltraToolbarsManager mgr = this.ToolbarsManager;
			if ( null != mgr )
			{
				ToolsCollectionBase toolsCollection = mgr.Tools;
				// Any popup group tool still lacking an underlying group is matched against every
				// group of every tab by its popup group key. This costs tools × groups
				// comparisons.
				for ( int toolIndex = toolsCollection.Count - 1; toolIndex >= 0; toolIndex-- )
				{
					PopupRibbonGroupTool popupToolIter = toolsCollection[toolIndex] as PopupRibbonGroupTool;
					if ( null != popupToolIter && null == popupToolIter.UnderlyingGroup )
					{
						for ( int j = 0, len1 = this.Tabs.Count; j < len1; j++ )
						{
							RibbonTab tabIter = this.Tabs[j];
							for ( int k = 0, len2 = tabIter.Groups.Count; k < len2; k++ )
							{
								RibbonGroup groupIter = tabIter.Groups[k];
								if ( groupIter.GetPopupGroupKey( ) == popupToolIter.Key )
									groupIter.HookUpDeserializedPopupGroup( popupToolIter );
							}
						}
					}
				}
			}

			// Contextual tabs are verified before metrics are dirtied, and the selected tab is
			// verified last, after everything has been linked.
			this.VerifyContextualTabs( );

			this.DirtyAllMetrics();

			this.VerifySelectedTab( );
		}
		#endregion // HookupAllSubObjects

		#region Initialize
		/// <summary>
		/// Binds the ribbon to a manager and passes the ribbon to each sub-object that has been
		/// created. Nothing beyond storing the manager happens when it is null.
		/// </summary>
		internal void Initialize(UltraToolbarsManager toolbarsManager)
		{
			this.toolbarsManager = toolbarsManager;

			if (null != this.toolbarsManager)
			{
				if (null != this.quickAccessToolbar)
					this.quickAccessToolbar.Initialize(this);
	
				if (null != this.contextualTabGroups)
					this.contextualTabGroups.Initialize(this);
	
				if (null != this.applicationMenu)
					this.applicationMenu.Initialize(this);
	
				if ( null != this.tabItemToolbar )
					this.tabItemToolbar.Initialize( this );

				if (null != this.groupSettings)
					this.groupSettings.Initialize(this);

				if (null != this.tabs)
					this.tabs.Initialize(this);

				if (null != this.tabSettings)
					this.tabSettings.Initialize(this);

				// The appearance collection is pointed at the manager's shared appearances, so
				// appearances can be resolved from the manager's set.
				if (null != this.appearances && null != this.toolbarsManager)
					this.appearances.Appearances = this.toolbarsManager.Appearances;

				// Contextual tabs and the selected tab are verified only after all sub-objects
				// know their ribbon; then all metrics are dirtied.
				this.VerifyContextualTabs( );

				this.VerifySelectedTab( );
				
				this.Metrics.Dirty(RibbonMetricsFlags.AllMetrics);
			}
		}
		#endregion // Initialize

		#region IsSystemMenuVisibleInCaption
		/// <summary>
		/// Only a rounded form with an icon, a control box and active MDI status qualifies. It
		/// shows the system menu when the ribbon is hidden, or when the caption area is visible
		/// without the fluent application menu.
		/// </summary>
		internal bool IsSystemMenuVisibleInCaption(bool honorMdiChildActivation)
		{
            if (null != this.toolbarsManager && this.toolbarsManager.IsFormRounded)
			{
				System.Windows.Forms.Form form = this.ToolbarsManager.DockWithinContainer as System.Windows.Forms.Form;
				if (null == form || !form.ShowIcon)
					return false;

				// Don't show on inactive MDI children.
				// 
				if (this.IsOnInactiveMdiChild)
					return false;

				if (!form.ControlBox)
					return false;

				if (!visible)
					return true;

				if (!this.IsFluentApplicationMenuVisible && this.IsCaptionAreaVisible)
					return true;
			}
			return false;
		}
		#endregion // IsSystemMenuVisibleInCaption

		#region InvalidateApplicationMenuButton
		internal void InvalidateApplicationMenuButton()
		{
			// Repaints the application menu button in the ribbon and, while the menu is open, the
			// matching button inside the menu's popup.
			UIElement rib = this.GetRibbonElement(typeof(ApplicationMenuButtonUIElementBase));
			if (null != rib)
				rib.Invalidate();

			// Dirty the App Btn element if the app menu is open.
			if (null != this.applicationMenu && this.applicationMenu.IsOpen)
			{
				UIElement appMenuElem = this.applicationMenu.MenuAgent.PopupControl.GetControlUIElement()
					.GetDescendant(typeof(ApplicationMenuButtonUIElementBase));

				if (null != appMenuElem)
					appMenuElem.Invalidate();
			}
		}
		#endregion // InvalidateApplicationMenuButton

		#region InvalidateGroupLayouts
		internal void InvalidateGroupLayouts( bool invalidateItems )
		{
			// Reaches every tab through the Tabs property, which sets the count, and passes
			// through the flag that says whether items are invalidated as well.
			for ( int i = 0, count = this.Tabs.Count; i < count; i++ )
			{
				
				this.tabs[i].InvalidateGroupLayouts( invalidateItems );
			}
		}
		#endregion // InvalidateGroupLayouts

		#region MarkInheritedItems
		internal void MarkInheritedItems()
		{
			// Marks existing items as inherited. The hasInherited flags are set only when the
			// matching collection has at least one item. The quick access toolbar is marked only
			// when it has something to serialize.
			if (null != this.tabs && this.tabs.Count > 0)
			{
				this.hasInheritedTabs = true;
				for (int i = 0; i < tabs.Count; i++)
					tabs[i].Inherited = true;
			}

			if (null != this.contextualTabGroups && this.contextualTabGroups.Count > 0)
			{
				this.hasInheritedContextualTabGroups = true;
				for (int i = 0; i < this.contextualTabGroups.Count; i++)
					this.contextualTabGroups[i].Inherited = true;
			}

			if (null != this.quickAccessToolbar && this.quickAccessToolbar.ShouldSerialize())
				this.quickAccessToolbar.Inherited = true;

			if ( null != this.applicationMenu )
				this.applicationMenu.MarkInheritedItems( );
		}
		#endregion // MarkInheritedItems

		#region MergeMdiChild
		/// <summary>
		/// Merges an MDI child ribbon into this one. Tabs are merged first because the contained
		/// controls of the selected tab are reparented right after.
		/// </summary>
		internal void MergeMdiChild(Ribbon childRibbon)
		{
			UltraToolbarsDockArea container = this.RibbonContainer;

			this.MergeMdiChildTabs(childRibbon);

			// Move the embeddable elements from the child ribbon to parent ribbon. This needs to happen after
			// the tabs are merged. Only the elements for the selected tab are reparented.
			// 
			if ( null != container )
				container.ReparentContainedControls( this.SelectedTab, true );	

			// The application menu and each toolbar are merged whenever either ribbon has one, and
			// all metrics are dirtied at the end.
			if ( this.HasApplicationMenu || childRibbon.HasApplicationMenu )
				this.ApplicationMenu.MergeMdiChild(childRibbon.ApplicationMenu);

			if ( this.HasQuickAccessToolbar || childRibbon.HasQuickAccessToolbar )
				this.QuickAccessToolbar.MergeMdiChildToolbar( childRibbon.QuickAccessToolbar );

			if ( this.HasTabItemToolbar || childRibbon.HasTabItemToolbar )
				this.TabItemToolbar.MergeMdiChildToolbar( childRibbon.TabItemToolbar );

			this.DirtyAllMetrics();
		}
		#endregion // MergeMdiChild

		#region OnAfterTabMenuCloseUp

		internal void OnAfterTabMenuCloseUp()
		{
			// After the tab popup closes on a minimized ribbon, the tab manager's selected tab is
			// set to null, so no tab looks selected.
			if (this.IsMinimized)
			{
				this.InitializeTabManagerSelectedTab(null, true);
            }
        }
		#endregion // OnAfterTabMenuCloseUp

		#region OnBeforeTabMenuDropDown

		internal void OnBeforeTabMenuDropDown()
		{
			// Before the tab popup drops down, the tab manager is synced to the ribbon's selected
			// tab.
			this.InitializeTabManagerSelectedTab(this.selectedTab, true);
		}
		#endregion // OnBeforeTabMenuDropDown

		#region OnCustomizeModeBegin

		/// <summary>
		/// Notifies the quick access toolbar, the tab item toolbar and then each tab. In design
		/// mode, the toolbar size, tab item area height, tab manager and visible tab list are
		/// dirtied because sizes differ there.
		/// </summary>
		internal void OnCustomizeModeBegin()
		{
			if ( null != this.quickAccessToolbar )
				this.quickAccessToolbar.OnCustomizeModeBegin( );

			if ( null != this.tabItemToolbar )
				this.tabItemToolbar.OnCustomizeModeBegin( );

			for ( int i = 0; i < this.Tabs.Count; i++ )
				this.Tabs[i].OnCustomizeModeBegin( );

			// In design mode sizes are different so dirty.
			// 
			if ( this.IsDesignMode )
			{
				this.Metrics.Dirty( RibbonMetricsFlags.QatSizeChanged );
				this.Metrics.Dirty( RibbonMetricsFlags.TabItemAreaHeight );
				this.DirtyTabManager( TabManagerChangeType.Collection | TabManagerChangeType.AllMetrics );
				this.Tabs.DirtyVisibleTabs( );
			}
		}
		#endregion // OnCustomizeModeBegin
        
		#region OnCustomizeModeEnd

		/// <summary>
		/// Mirrors OnCustomizeModeBegin in reverse order: design-mode dirtying first, then the
		/// tabs, the tab item toolbar and the quick access toolbar.
		/// </summary>
		internal void OnCustomizeModeEnd()
		{
			if ( this.IsDesignMode )
			{
				this.Metrics.Dirty( RibbonMetricsFlags.QatSizeChanged );
				this.Tabs.DirtyVisibleTabs( );
				this.Metrics.Dirty( RibbonMetricsFlags.TabItemAreaHeight );
				this.DirtyTabManager( TabManagerChangeType.Collection | TabManagerChangeType.AllMetrics );
			}

			for ( int i = 0; i < this.Tabs.Count; i++ )
				this.Tabs[i].OnCustomizeModeEnd( );

			if ( null != this.tabItemToolbar )
				this.tabItemToolbar.OnCustomizeModeEnd( );

			if ( null != this.quickAccessToolbar )
				this.quickAccessToolbar.OnCustomizeModeEnd( );
		}
		#endregion // OnCustomizeModeEnd

		#region OnDockWithinContainerResized
		internal void OnDockWithinContainerResized(System.Drawing.Size newSize)
		{
			// Acts only when the ribbon area switches between hidden and shown. Open submenus and
			// the tab popup are closed, and metrics are dirtied. Toggling the flag stores the new
			// hidden state, because the flag differed from it.
			if (this.wasHiddenOnLastContainerExtentChange != this.Metrics.ShouldHideRibbonArea(newSize))
			{
				this.CloseAllOpenSubmenus();
				if (this.IsTabPopupOpen)
					this.TabMenuAgent.CloseDropDown(false);

				this.Metrics.Dirty(RibbonMetricsFlags.RibbonContainerResized);
				this.wasHiddenOnLastContainerExtentChange = !this.wasHiddenOnLastContainerExtentChange;

				// Refresh dock area size.
				// 
				this.RefreshDockAreaSize();
			}
		}
		#endregion // OnDockWithinContainerResized

		#region OnFileMenuButtonClick
		internal void OnApplicationMenuButtonClick(Rectangle fileMenuButtonRect)
		{
			// Drops the application menu down from the rectangle of the button that was clicked.
			this.ApplicationMenu.MenuAgent.DropDown(fileMenuButtonRect);
		}
		#endregion // OnFileMenuButtonClick

		#region OnApplicationMenuButtonDoubleClick
		internal void OnApplicationMenuButtonDoubleClick()
		{
			// A double-click on the application menu button is handled like the caption Close
			// button.
			this.OnFormCaptionButtonClicked(SystemButtonId.Close);
		}
		#endregion // OnApplicationMenuButtonDoubleClick
		
		#region OnFormCaptionButtonClicked
		internal void OnFormCaptionButtonClicked(SystemButtonId id)
		{
			// Acts only for a top-level form or an MDI child whose handle exists. A Close request
			// first closes all of the manager's popups.
			System.Windows.Forms.Form ownerForm = this.ToolbarsManager.DockWithinContainer as System.Windows.Forms.Form;			

			if (null != ownerForm && (ownerForm.TopLevel || ownerForm.MdiParent != null) && ownerForm.IsHandleCreated)
			{
				if (id == SystemButtonId.Close)
					this.ToolbarsManager.PopupManager.CloseAllPopups();

				try
				{
					// The id is posted as a WM_SYSCOMMAND to the form. If posting throws, the form
					// is closed or its WindowState is set directly instead.
					NativeWindowMethods.PostMessageApi(new HandleRef(ownerForm, ownerForm.Handle), NativeWindowMethods.WM_SYSCOMMAND, new IntPtr((int)id), new IntPtr(0));
				}
				catch (Exception)
				{
					switch (id)
					{
						case SystemButtonId.Close:
							ownerForm.Close();
							break;

						case SystemButtonId.Maximize:
							ownerForm.WindowState = FormWindowState.Maximized;
							break;
						case SystemButtonId.Minimize:
							ownerForm.WindowState = FormWindowState.Minimized;
							break;
						case SystemButtonId.Restore:
							ownerForm.WindowState = FormWindowState.Normal;
							break;
					}
				}
			}
		}
		#endregion // OnFormCaptionButtonClicked

		#region OnFormCaptionChanged
		internal void OnFormCaptionChanged()
		{
			// A caption change dirties the caption metric and rebuilds the caption element's
			// children.
			this.Metrics.Dirty(RibbonMetricsFlags.RibbonCaptionChanged);

			this.DirtyRibbonCaptionElement();
		}
		#endregion // OnFormCaptionChanged

		#region OnFormWindowStateChanged
		internal void OnFormWindowStateChanged()
		{	
			// The width available to the qat in the caption area may change with the
			// window state, so dirty the metric.
			// 
			this.DirtyCaptionArea( );
		}
		#endregion // OnFormWindowStateChanged

        #region OnMdiChildMaximizedStateChanged
		internal void OnMdiChildMaximizedStateChanged()
		{
			// Besides the caption metric, the tab area's child elements are rebuilt, because the
			// tab headers depend on these metrics.
			this.Metrics.Dirty(RibbonMetricsFlags.RibbonCaptionChanged | RibbonMetricsFlags.MdiChildMaximizedState);

			// The tab headers rely on the metrics and they do not get dirtied when this method is called since
			// the ribbon caption is not a header. We need to dirty the tab area or it will contain invalid
			// metrics.
			// 
			UIElement tabAreaUIElement = this.GetRibbonElement( typeof( RibbonTabAreaUIElement ) );
			if ( tabAreaUIElement != null )
			{
				tabAreaUIElement.DirtyChildElements( true );
			}

			this.DirtyRibbonCaptionElement();

			Control winForm = this.RibbonContainer;

			if (null != winForm && winForm.IsHandleCreated)
			{
				// We don't get notified when the Maximized state of the MDI child changes
				// while the form is still in transition. Therefore add the call to
				// VerifyFormCaption to the end of the message queue.
				//
				try
				{
					// Exceptions from BeginInvoke are ignored, so the caption check is simply
					// skipped.
					winForm.BeginInvoke(new MethodInvoker(this.VerifyFormCaption) );
				}
				catch { }
			}
		}
		#endregion // OnMdiChildMaximizedStateChanged

		#region OnMdiParentManagerDetached
		internal void OnMdiParentManagerDetached()
		{
			// Forwards the detach notice to each tab in turn.
			foreach ( RibbonTab tab in this.Tabs )
				tab.OnMdiParentManagerDetached( );
		}
		#endregion // OnMdiParentManagerDetached

		#region IsFormCaptionButtonEnabled
		/// <summary>
		/// First reads the matching Form property. Restore depends on the current state and stays
		/// false for a normal window. The system menu check then runs for every id except
		/// ContextHelp.
		/// </summary>
		internal bool IsFormCaptionButtonEnabled(SystemButtonId id)
		{
			bool enabled = false;
			System.Windows.Forms.Form form = this.ToolbarsManager.DockWithinContainer as System.Windows.Forms.Form;

			if (null != form)
			{
				if (form.TopLevel || form.IsMdiChild)
				{
					switch (id)
					{
						case SystemButtonId.Close:
							enabled = form.ControlBox;
							break;

						case SystemButtonId.Minimize:
							enabled = form.MinimizeBox;
							break;

						case SystemButtonId.Maximize:
							enabled = form.MaximizeBox;
							break;
						
						case SystemButtonId.Restore:
							if (form.WindowState == FormWindowState.Minimized)
								enabled = form.MinimizeBox;
							else if (form.WindowState == FormWindowState.Maximized)
								enabled = form.MaximizeBox;

							break;
						
						case SystemButtonId.ContextHelp:
							enabled = form.HelpButton;
							break;
					}
				}
			}	

			if (enabled && id != SystemButtonId.ContextHelp)
			{
				try
				{
					IntPtr sysMenu = NativeWindowMethods.GetSystemMenuApi(form.Handle, false);

					uint flag = NativeWindowMethods.GetMenuStateApi(sysMenu, (uint)id, NativeWindowMethods.MF_BYCOMMAND);

					// The value 0xFFFFFFFF means the command is not in the system menu, so it is
					// treated as disabled. So are grayed or disabled entries. A SecurityException
					// leaves the result taken from the form properties.
					if (flag == 0xFFFFFFFF)
						enabled = false;
					else if ((flag & (NativeWindowMethods.MF_GRAYED | NativeWindowMethods.MF_DISABLED)) != 0)
						enabled = false;
				}
				catch (SecurityException){ }
			}			

			return enabled;
		}
		#endregion // IsFormCaptionButtonEnabled

		#region OnRibbonContainerResized
		internal void OnRibbonContainerResized()
		{
			// Returns at once while refreshingDockAreaSize is set. Otherwise it acts only when the
			// extent differs from the one last recorded.
			if (this.refreshingDockAreaSize)
				return;

			int extent = this.RibbonContainerExtent;

			if (extent != this.lastRibbonContainerExtent)
			{
				this.lastRibbonContainerExtent = extent;

				this.Metrics.Dirty(RibbonMetricsFlags.RibbonContainerResized);

				// Caption area gets narrowed so we need to dirty it.
				// 
				this.Metrics.Dirty(RibbonMetricsFlags.CaptionAreaHeight);

				// Reset the scroll position of the tabs to zero when the container is resized.
				// Only do this for non-selected tabs.
				// 
				for (int i = 0; i < this.Tabs.Count; i++)
				{
					RibbonTab tab = this.Tabs[i];
					if (tab != this.SelectedTab)
						tab.ScrollPosition = 0;
				}
			}
		}
		#endregion // OnRibbonContainerResized

		#region PreventMouseInputNotification
		/// <summary>
		/// Mouse enter, leave and move are suppressed at run time when transitions are enabled, no
		/// resize is in progress and hot-tracking is not allowed. Other input types always pass
		/// through.
		/// </summary>
		internal bool PreventMouseInputNotification(UIElementInputType inputType)
		{

			switch (inputType)
			{
				case UIElementInputType.MouseEnterLeave:
				case UIElementInputType.MouseMove:
					
					// CanHotTrack is given null as the group, so an open group popup counts only
					// if its agent's group is also null.
					if (!this.IsDesignMode && this.AreTransitionsEnabled && !this.ToolbarsManager.IsInResize && !this.CanHotTrack(null))
						return true;
				
                    break;
			}

			return false;
		}
		#endregion // PreventMouseInputNotification

		#region ProcessManagerPropertyChange
		internal void ProcessManagerPropertyChange(PropChangeInfo pci)
		{
			UltraToolbarsManager manager = this.toolbarsManager;

			if (null == manager)
				return;

			// Ignores changes to the Ribbon property itself and ids that are not PropertyIds. This
			// check has to come before the cast below. Changes are also ignored while the manager
			// is updating.
			if (pci.PropId.Equals(PropertyIds.Ribbon) || !(pci.PropId is PropertyIds))
				return;

			if (manager.IsUpdating)
				return;

			PropertyIds id = (PropertyIds)pci.PropId;

			switch (id)
			{
				// Style and image size changes dirty every metric; the large-image toolbar setting
				// only resizes the quick access toolbar.
				case PropertyIds.Style:
				case PropertyIds.ImageSizeLarge:
				case PropertyIds.ImageSizeSmall:
					this.DirtyAllMetrics();
					break;
				case PropertyIds.UseLargeImagesOnToolbar:
					this.Metrics.Dirty(RibbonMetricsFlags.QatSizeChanged);
					break;
				case PropertyIds.Appearance:
					
					// An appearance change dirties metrics only when it has no trigger or its
					// trigger is a font change.
					if ( null != pci.Trigger && !IsFontDataChange( pci.Trigger ) )
						break;

					this.DirtyAllMetrics();
					break;
				case PropertyIds.Tools:
					// Tool collection changes are handed to the metrics object with the full
					// change info.
					this.Metrics.OnToolsChanged(pci);
					break;
			}
		}
		#endregion // ProcessManagerPropertyChange
		#endregion // Public Methods

		#endregion // Methods
     }

    #endregion // Ribbon Class

}
