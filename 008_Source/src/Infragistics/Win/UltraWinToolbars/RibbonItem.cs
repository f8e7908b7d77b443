/*
 * Wraps one focusable piece of the ribbon, such as a tool, tab, group button, application menu or
 * system menu, as an item type paired with a weakly held context object. Callers use it to find
 * the accessible object for that piece, to repaint it, and to move keyboard activation onto or off
 * it. Each member first reads the context and branches on its runtime type or on the item type. It
 * then forwards to the owning ribbon, group, tab, tool or toolbars manager. Equality is defined by
 * item type plus context, so two wrappers made for the same piece compare equal.
 */
using System;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
    internal class RibbonItem
    {
		/// <summary>
		/// Held through a WeakReference so that this item does not keep its tool, tab or group
		/// alive; once the target is collected, Context yields null and every member below falls
		/// through its null checks.
		/// </summary>
		private WeakReference context;
        private RibbonItemType itemType;

        /// <summary>
        /// The context may be any object; the members below only act on it when it is a ToolBase,
        /// ITabItem, RibbonTab, RibbonGroup, Ribbon or ApplicationMenu.
        /// </summary>
        internal RibbonItem(RibbonItemType type, object context)
        {
            this.itemType = type;
            this.context = new WeakReference(context);
        }

        /// <summary>
        /// Gets the AccessibleObject for the item.
        /// </summary>
        internal System.Windows.Forms.AccessibleObject AccessibleObject
        {
            get
            {
                // Tool-like item types read the accessible object straight from the tool, while
                // the application menu and system menu are reached through the toolbars manager.
                // Item types not listed here, or a context of the wrong type, give null.
                switch (this.ItemType)
                {
                    case RibbonItemType.QatTool:
                    case RibbonItemType.RibbonTool:
                    case RibbonItemType.TabItemToolbarTool:
                        ToolBase tool = this.Context as ToolBase;
                        return tool == null ? null : tool.AccessibilityObject;

                    case RibbonItemType.TabItem:
                        Infragistics.Win.UltraWinTabs.ITabItem tabItem = this.Context as Infragistics.Win.UltraWinTabs.ITabItem;
                        return tabItem == null ? null : tabItem.AccessibilityObject;

                    case RibbonItemType.ApplicationMenu:
                        UltraToolbarsManager tm = this.GetToolbarsManager();
                        if (tm != null)
                            return tm.Ribbon.ApplicationMenu.ApplicationMenuButtonAccessibilityObject;
                        break;

                    case RibbonItemType.RibbonGroupDialogBoxLauncher:
                        RibbonGroup group = this.Context as RibbonGroup;
                        if (group != null)
                            return group.DialogBoxLauncherAccessiblilityObject;
                        break;

                    case RibbonItemType.RibbonGroupDropDownButton:
                        group = this.Context as RibbonGroup;
                        if (group != null)
                            return group.RibbonGroupButtonAccessiblilityObject;
                        break;

                    case RibbonItemType.SystemMenu:
                        tm = this.GetToolbarsManager();
                        if (tm != null && tm.CaptionSystemMenu != null)
                            return tm.CaptionSystemMenu.AccessibilityObject;
                        break;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the ItemType
        /// </summary>
        internal RibbonItemType ItemType
        {
            get { return this.itemType; }
        }

        /// <summary>
        /// Gets the Context
        /// </summary>
        internal object Context
        {
            get
            {
                // Returns the weak reference's target, which becomes null after the context is
                // collected even though the reference itself is still set.
                if (this.context == null)
                    
                {
                    return null;
                }
                return this.context.Target;
            }
        }

        /// <summary>
        /// Invalidates the corresponding element.
        /// </summary>
        internal void Invalidate()
        {
            // Branches first on the runtime type of the context and only then on the item type.
            // Each Context read goes through the weak reference again, which is why every cast
            // below is null-checked.
            if (this.Context is RibbonTab)
            {
                RibbonTab tab = this.Context as RibbonTab;
                if (tab != null && tab.Ribbon != null)
                {
                    tab.Ribbon.TabManager.InvalidateTabItem(this.Context as RibbonTab);
                }
            }
            else if (this.Context is ToolBase)
            {
                ToolBase tool = this.Context as ToolBase;
                // A quick customize tool on a quick access toolbar placed above the ribbon gets
                // its ribbon's caption element dirtied instead of its own owner elements. Any
                // other tool dirties its owner elements.
                if ((tool is QatQuickCustomizeTool) && ((QuickAccessToolbar)tool.OwningToolbarInternal).Location == QuickAccessToolbarLocation.AboveRibbon)
                {
                    Ribbon ribbon = ((QuickAccessToolbar)tool.OwningToolbarInternal).Ribbon;
                    if (ribbon != null)
                        ribbon.DirtyRibbonCaptionElement();
                }
                else if (tool != null)
                {
                    tool.DirtyOwnerElements();
                }
            }
            else if (this.ItemType == RibbonItemType.ApplicationMenu)
            {
                // For the application menu item, the context is expected to be the Ribbon itself.
                Ribbon ribbon = this.Context as Ribbon;
                if (ribbon != null)
                    ribbon.InvalidateApplicationMenuButton();
            }
            else if (this.ItemType == RibbonItemType.RibbonGroupDialogBoxLauncher)
            {
                RibbonGroup group = this.Context as RibbonGroup;
                if(group != null)
                    group.InvalidateDialogBoxLauncher();
            }
            else if (this.ItemType == RibbonItemType.RibbonGroupDropDownButton)
            {
                RibbonGroup group = this.Context as RibbonGroup;
                if (group != null)
                    group.InvalidateElements();
             }
        }

        /// <summary>
        /// Deactivates the element.
        /// </summary>
        internal void Deactivate()
        {
            this.SetActiveHelper(false);
        }

        /// <summary>
        /// Activates the element.
        /// </summary>
        internal void Activate()
        {
            this.SetActiveHelper(true);
        }

        /// <summary>
        /// Shared body of Activate and Deactivate. Deactivation undoes the highlight, popup or
        /// active-tool state for the item. Activation selects the tab or tool, or forces the group
        /// button highlight, and then raises an accessibility focus change.
        /// </summary>
        private void SetActiveHelper(bool isActive)
        {
            if (isActive == false)
            {
                if (this.ItemType == RibbonItemType.RibbonGroupDialogBoxLauncher || this.ItemType == RibbonItemType.RibbonGroupDropDownButton)
                {
                    RibbonGroup group = this.Context as RibbonGroup;
                    if (group != null)
                    {
                        if (this.ItemType == RibbonItemType.RibbonGroupDialogBoxLauncher)
                        {
                            group.SetDialogBoxLauncherForceMouseOver(false);
                        }
                        else
                        {
                            group.SetDropDownButtonForceMouseOver(false);
                            // Leaving the group drop-down button also closes its popup if that
                            // popup is open, without the highlight being cleared first being
                            // enough.
                            if (group.IsGroupPopupOpen)
                            {
                                group.GroupMenuAgent.CloseDropDown(false);
                            }
                        }
                    }
                }
                    else if (this.Context is ToolBase)
                    {
                        ToolBase tool = this.Context as ToolBase;
                        if (tool != null)
                        {
                            UltraToolbarsManager tm = tool.ToolbarsManager;
                            if (tm != null)
                            {
                                tm.InternalSetActiveTool(tool, false, tool.IsToolInEditMode, true);
                            }
                        }
                    }
                    else if (this.Context is RibbonTab)
                    {
                        RibbonTab tab = this.Context as RibbonTab;
                        Ribbon owningRibbon = tab != null ? tab.Ribbon : null;
                        // On a minimized ribbon whose tab page is not showing, deactivating a tab
                        // passes null to InitializeTabManagerSelectedTab.
                        if (owningRibbon != null && owningRibbon.IsMinimized && !owningRibbon.IsTabPageInView)
                        {
                            owningRibbon.InitializeTabManagerSelectedTab(null, true);
                        }
                    }
            }
            else
            {
               UltraToolbarsManager tm = this.GetToolbarsManager();


                if (this.Context is RibbonTab)
                {
                    RibbonTab tab = this.Context as RibbonTab;
                    Ribbon ribbon = tab != null ? tab.Ribbon : null;
                    if (ribbon != null)
                    {
                        // On a minimized ribbon with no tab page in view, the tab is only marked
                        // through the tab manager, and no page is opened. Otherwise SelectedTab is
                        // set.
                        if (ribbon.IsMinimized && !(ribbon.IsTabPageInView))
                        {
                            ribbon.InitializeTabManagerSelectedTab(tab, tab == ribbon.SelectedTab, false);
                        }
                        else
                        {
                            ribbon.SelectedTab = tab;
                            // When the tab popup is open but nothing in it has focus, focus goes
                            // to the selected tab's first activatable item.
                            if (ribbon.IsTabPopupOpen && ribbon.TabMenuAgent.ItemWithFocus == null)
                            {
                                ribbon.TabMenuAgent.ItemWithFocus = ribbon.SelectedTab.GetFirstActivatableItem(true);
                            }
                        }
                        // Clears the active tool so that keyboard focus rests on the tab rather
                        // than on a previously active tool.
                        tm.InternalSetActiveTool(null, false, false, true);
                    }
                }
                else if (this.Context is ToolBase)
                {
                    ToolBase tool = this.Context as ToolBase;
                    if (tool != null && tool.ToolbarsManager != null)
                    {
                        // Makes the tool active, scrolls it into view, and puts it into edit mode
                        // when it supports that. The edit-mode step lets an editor tool take
                        // keystrokes as soon as it is reached.
                        tool.ToolbarsManager.InternalSetActiveTool(tool, true, false, true);
                        tool.BringIntoView();
                        if (tool.CanEnterEditMode)
                            tool.EnterEditMode(false);
                    }
                }
                else
                {
                    if(tm != null)
                        tm.InternalSetActiveTool(null, false, false, true);

                    // Group buttons are shown as active by forcing their mouse-over look, because
                    // they are not tools that InternalSetActiveTool can activate.
                    if (this.ItemType == RibbonItemType.RibbonGroupDialogBoxLauncher || this.ItemType == RibbonItemType.RibbonGroupDropDownButton)
                    {
                        RibbonGroup group = this.Context as RibbonGroup;
                        if (group != null)
                        {
                            if (this.ItemType == RibbonItemType.RibbonGroupDialogBoxLauncher)
                            {
                                group.SetDialogBoxLauncherForceMouseOver(true);
                            }
                            else
                            {
                                group.SetDropDownButtonForceMouseOver(true);
                                group.BringIntoView();
                            }
                            tm.NotifyAccessibilityFocusChange();
                        }
                    }
                    else if (this.ItemType == RibbonItemType.ApplicationMenu || this.ItemType == RibbonItemType.SystemMenu)
                    {
                        tm.NotifyAccessibilityFocusChange();
                    }
                }

                // Every activation that finds a toolbars manager ends by notifying an
                // accessibility focus change. The group and menu branches above may raise it once
                // before this as well.
                if (tm != null)
                {
                    tm.NotifyAccessibilityFocusChange();
                }
            }
        }

        /// <summary>
        /// Resolves the toolbars manager from whichever context type is present. An ApplicationMenu
        /// is resolved through its Ribbon. A collected or unrecognised context gives null.
        /// </summary>
        private UltraToolbarsManager GetToolbarsManager()
        {
            if (this.Context is RibbonGroup)
            {
                RibbonGroup group = this.Context as RibbonGroup;
                if (group != null)
                    return group.ToolbarsManager;
            }
            else if (this.Context is Ribbon)
            {
                return ((Ribbon)this.Context).ToolbarsManager;
            }
            else if (this.Context is ToolBase)
            {
                ToolBase tool = this.Context as ToolBase;
                if (tool != null)
                    return tool.ToolbarsManager;
            }
            else if (this.Context is RibbonTab)
            {
                return ((RibbonTab)this.Context).ToolbarsManager;
            }
            else if (this.Context is ApplicationMenu)
            {
                return ((ApplicationMenu)this.Context).Ribbon.ToolbarsManager;
            }

            

            return null;
        }

        #region Base Class Overrides

        /// <summary>
        /// Uses only the item type, so items with the same type but different contexts share a hash
        /// code. This stays consistent with Equals, which also requires matching types.
        /// </summary>
        public override int GetHashCode()
        {
            return this.itemType.GetHashCode();
        }

        /// <summary>
        /// Contexts are compared with object.Equals, so two items of the same type whose contexts
        /// have both been collected (both null) compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            RibbonItem item = obj as RibbonItem;
            return item != null &&
                item.itemType == this.itemType &&
                object.Equals(this.Context, item.Context);
        }

        /// <summary>
        /// Returns the type name alone when the context is gone, otherwise the type name, " - " and
        /// the context's own ToString, for example "TabItem - " followed by the tab's text.
        /// </summary>
        public override string ToString()
        {
            if (this.Context == null)
                return this.itemType.ToString();

            return this.itemType.ToString() + " - " + this.Context;
        }

        #endregion Base Class Overrides
    }
}
