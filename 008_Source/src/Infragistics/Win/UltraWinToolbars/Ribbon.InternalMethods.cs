/*
 * Private helpers of the partial Ribbon class that keep the ribbon in step with its TabManager,
 * move keyboard focus between ribbon regions, turn property-change notifications into metrics
 * invalidation, merge MDI child tabs and resolve default tool appearance. Tab selection runs in
 * two steps: the changing handler can cancel a pending selection, and if it goes ahead it closes
 * menus, clears the active tool and starts a transition; the changed handler then pushes the new
 * tab into SetSelectedTab and fires AfterRibbonTabSelected. Both handlers check
 * suppressTabManagerSelectEvents and compare against the selectedTab field. ProcessArrowKey picks
 * the next focus target from the focused item's type and falls back from one region to the next.
 * ProcessPropChange walks a change's trigger chain until it finds a source it knows, and
 * ProcessTabItemPropChange handles changes on single tabs.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class Ribbon
		: Infragistics.Shared.SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer
	{
		#region Private\Internal Methods

		#region MergeMdiChildTabs
		/// <summary>
		/// Returns early unless childRibbon belongs to the manager's active MDI child manager. Each
		/// child tab is merged into the parent tab picked by GetParentTabToMergeWith. Parent tabs
		/// that received no child tab stay in the collection, but their group tools are merged with
		/// null. The tabs are then re-sorted by merge order.
		/// </summary>
		private void MergeMdiChildTabs(Ribbon childRibbon)
		{
			if (childRibbon.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager)
				return;


			// Starts as a copy of every parent tab, and each parent that gets matched is removed
			// from it, so the copy ends up holding only the unmatched tabs; removing from the copy
			// leaves this.Tabs untouched.
			ArrayList tabsToRemove = new ArrayList(this.Tabs);

			// To merge child toolbars into the manager.
			//
			foreach (RibbonTab tab in childRibbon.Tabs)
			{
				RibbonTab parentTabToMergeWith = this.GetParentTabToMergeWith(tab);
				parentTabToMergeWith.MergeMdiChildTab(tab);
				// ArrayList.Remove removes only the first match and ignores a missing item, so two
				// child tabs that map to the same parent do no harm.
				tabsToRemove.Remove(parentTabToMergeWith);
			}

			// Parent tabs used as MDI templates for tabs that aren't used by currently active child ribbon should have their groups 
			// removed from view. We keep the tabs to avoid problems in case we need to switch between MDI children with different styles.
			foreach (RibbonTab tabToHideItemsOn in tabsToRemove)
			{
				foreach (RibbonGroup group in tabToHideItemsOn.Groups)
				{
					// Groups without tools are skipped, so their Tools collection is never
					// touched.
					if (group.HasTools)
						group.Tools.MergeMdiChildTools(null);
				}
			}

			// An empty or single-tab collection is already in order, so sorting is skipped.
			if (this.Tabs.Count > 1)
			{
				this.Tabs.Sort(new RibbonTabMergeOrderComparer());
			}
		}
		#endregion //MergeMdiChildTabs

		#region OnGroupAreaScrollPositionChanged
		/// <summary>
		/// The offset is stored on the currently selected tab, not on the ribbon; when no tab is
		/// selected the value is dropped.
		/// </summary>
		private void OnGroupAreaScrollPositionChanged(int newScrollPosition)
		{
			RibbonTab selectedTab = this.SelectedTab;

			if (selectedTab != null)
				selectedTab.ScrollPosition = newScrollPosition;
		}
		#endregion //OnGroupAreaScrollPositionChanged

		#region OnSelectedTabItemChanged
		/// <summary>
		/// Runs after the TabManager has changed its selection. Does nothing while
		/// suppressTabManagerSelectEvents is set.
		/// </summary>
		private void OnSelectedTabItemChanged(object sender, TabManager.SelectedTabItemChangedEventArgs e)
		{
			if (this.suppressTabManagerSelectEvents)
				return;

			// Captured before SetSelectedTab runs, so the comparison uses the selection as it
			// stood when the event arrived.
			bool tabChanged = e.TabItem != this.selectedTab;

			// A null item or an active isSettingSelectingTab skips the call, so a selection made
			// by the ribbon itself is not pushed back through SetSelectedTab.
			if (e.TabItem != null && !this.isSettingSelectingTab)
			{
				this.SetSelectedTab(e.TabItem as RibbonTab, this.allowMinimizeRibbonDropDown, true);
			}

			// Fire the AfterRibbonTabSelected event.
			// 
			if (null != this.ToolbarsManager)
			{
				// Reselecting the tab that is already selected fires no AfterRibbonTabSelected.
				if (tabChanged)
					this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterRibbonTabSelected, new RibbonTabEventArgs(e.TabItem as RibbonTab));
			}
		}
		#endregion //OnSelectedTabItemChanged

		#region OnSelectedTabItemChanging
		/// <summary>
		/// The checks run in order: suppression, the designer add-tab item, a missing manager,
		/// leaving edit mode, then BeforeRibbonTabSelected. Setting e.Cancel at any step keeps the
		/// current selection. Only a selection that goes ahead closes menus, resets the active tool
		/// and starts a transition.
		/// </summary>
		private void OnSelectedTabItemChanging(object sender, TabManager.SelectedTabItemChangingEventArgs e)
		{
			if (this.suppressTabManagerSelectEvents)
			{
				// Open submenus are still closed while selection events are suppressed.
				this.CloseAllOpenSubmenus();
				return;
			}



			// The designer's add-tab item is never selected itself. The selection is canceled, and
			// a new tab with a unique key built from "ribbon" is added and selected instead.
			if (e.TabItem != null && e.TabItem == this.DesignerAddTab)
			{
				e.Cancel = true;
				RibbonTab newTab = this.Tabs.Add(GetUniqueKey(this.Tabs, "ribbon"));
				this.SetSelectedTab(newTab, false);
				return;
			}



			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

			if (null == toolbarsManager)
			{
				// Without a manager there is nowhere to fire events or reset tools, so the
				// selection is refused.
				e.Cancel = true;
				return;
			}



			// If ExitEditMode returns false, the change is canceled and the current tab stays
			// selected.
			if (false == toolbarsManager.ExitEditMode())
			{
				e.Cancel = true;
				return;
			}



			// Stays false when the target is already the selected tab, so reselecting still closes
			// menus and resets the active tool below.
			bool cancel = false;

			if ( e.TabItem != this.selectedTab)
			{
				BeforeRibbonTabSelectedEventArgs args = new BeforeRibbonTabSelectedEventArgs(e.TabItem as RibbonTab);
				toolbarsManager.FireEvent(ToolbarEventIds.BeforeRibbonTabSelected, args);
				
				// When EnforceOffice2007Resolution is true, a handler's Cancel is ignored and the
				// selection proceeds.
				if (!toolbarsManager.EnforceOffice2007Resolution)
					e.Cancel = args.Cancel;

				cancel = e.Cancel;
			}

			// if the toolbar owns the mdi parent then don't do
			// anything in the mdichildactivate...
			if (this.ToolbarsManager.MdiParentManagerInternal != null)
				return;

			if (!cancel)
			{
				this.CloseAllOpenSubmenus();
				
				// If this ribbon holds capture, the four-argument overload is used and capture is
				// kept; otherwise the active tool is cleared and capture is released.
				if (this.ToolbarsManager.ToolOwnerWithCapture != this)
				{
					this.ToolbarsManager.InternalSetActiveTool(null, false, true);
					this.ToolbarsManager.ToolOwnerWithCapture = null;
				}
				else
				{
					this.ToolbarsManager.InternalSetActiveTool(null, false, true, false);
				}

				// Reads the TabManager's current selection rather than e.TabItem, so the controls
				// that get hidden and the element that gets the forward transition belong to that
				// tab.
				RibbonTab tab = this.TabManager.SelectedTabItem as RibbonTab;

				if (tab != null)
				{
					tab.HideContainedControls();

					if (this.AreTransitionsEnabled)
					{
						Infragistics.Win.UIElement tabElement = this.TabManager.GetUIElement(tab);

						if (null != tabElement)					
							tabElement.InitiateTransition(UltraToolbarsManager.DefaultTransitionSettings, UIElementTransitionType.Forward);
					}
				}
			}
		}
		#endregion //OnSelectedTabItemChanging

		#region OnTabItemAreaScrollPositionChanged
		/// <summary>
		/// Only caches the tab item area's offset in tabItemAreaScrollPos; nothing is relaid out
		/// here.
		/// </summary>
		private void OnTabItemAreaScrollPositionChanged(int newScrollPosition)
		{
			this.tabItemAreaScrollPos = newScrollPosition;
		}
		#endregion //OnTabItemAreaScrollPositionChanged

		#region OnTabItemMoving
		private void OnTabItemMoving(object sender, Infragistics.Win.UltraWinTabs.TabManager.TabItemMovingEventArgs e)
		{
			// The TabManager's own move is always canceled. When both tabs are present, the ribbon
			// repositions the tab in its own Tabs collection instead.
			e.Cancel = true;

			if (e.TabItem != null && e.RelativeTab != null)
			{
				RibbonTab tab = e.TabItem as RibbonTab;
				RibbonTab relativeTab = e.RelativeTab as RibbonTab;

				this.Tabs.RepositionTab(tab, relativeTab, e.RelativePosition);

				// The moved tab takes on the contextual group of the tab it was placed next to,
				// whatever that is, so moving beside a tab with no group leaves it with none.
				tab.ContextualTabGroup = relativeTab.ContextualTabGroup;
			}
		}
		#endregion //OnTabItemMoving

		#region OnTabScrolled
		private void OnTabScrolled(object sender, Infragistics.Win.UltraWinTabs.TabScrolledEventArgs e)
		{}
		#endregion //OnTabScrolled

		#region OnTabScrolling
		private void OnTabScrolling(object sender, Infragistics.Win.UltraWinTabs.TabScrollingEventArgs e)
		{
			// Any scroll request is canceled while the first displayed tab item has index 0. If no
			// tab item is displayed, scrolling goes ahead.
			if (null != this.TabManager.FirstDisplayedTabItem &&
				0 == this.TabManager.FirstDisplayedTabItem.Index)
				e.Cancel = true;
		}
		#endregion //OnTabScrolling

		#region ProcessArrowKey
		/// <summary>
		/// Returns the item that should get focus for an arrow key, or null when there is no target
		/// or the key is not handled for the focused item's type. Most branches try a series of
		/// fallbacks until one yields an item.
		/// </summary>
		private RibbonItem ProcessArrowKey(Keys keyCode, RibbonItem itemWithFocus)
		{
			if (null == itemWithFocus)
				return null;

			RibbonItem newRibbonItem = null;

			switch (itemWithFocus.ItemType)
			{
				case RibbonItemType.ApplicationMenu:
				case RibbonItemType.SystemMenu:
					switch (keyCode)
					{
						case Keys.Left:
							// Left from a menu goes to the tab row only when the application menu
							// overlaps it: first the tab item toolbar, then the last selectable
							// tab. Otherwise, or if neither gives an item, focus goes backward
							// into the QAT.
							if (this.Metrics.DoesApplicationMenuIntersectTabItemArea())
							{
								newRibbonItem = this.CreateTabItemToolbarItem(false, null);

								if (null == newRibbonItem &&
									this.Tabs.VisibleTabsCount > 0)
								{
									newRibbonItem = new RibbonItem(RibbonItemType.TabItem,
										this.tabManager.LastSelectableTabItem);
								}
							}

							if (null == newRibbonItem)
								newRibbonItem = this.CreateQatItem(false, null, true, false);
							break;
						case Keys.Right:
							// In Scenic style, Right goes straight to the first selectable tab. In
							// other styles it tries the QAT first; if the QAT gives nothing and
							// the menu overlaps the tab row, it tries the first tab and then the
							// tab item toolbar.
							if (this.Style == RibbonStyle.Scenic)
							{
								if (this.Tabs.VisibleTabs.Count > 0)
									newRibbonItem = new RibbonItem(RibbonItemType.TabItem,
										this.tabManager.FirstSelectableTabItem);
							}
							else
							{
								newRibbonItem = this.CreateQatItem(true, null, true, false);

								if (null == newRibbonItem &&
									this.Metrics.DoesApplicationMenuIntersectTabItemArea())
								{
									if (this.Tabs.VisibleTabsCount > 0)
									{
										newRibbonItem = new RibbonItem(RibbonItemType.TabItem,
											this.TabManager.FirstSelectableTabItem);
									}

									if (null == newRibbonItem)
										newRibbonItem = this.CreateTabItemToolbarItem(true, null);
								}
							}
							break;
						case Keys.Down:
							RibbonTab selectedTab = this.SelectedTab;

							// Down goes into the selected tab's page when it is in view; otherwise
							// it falls back to the QAT.
							if (this.IsTabPageInView && selectedTab != null)
								newRibbonItem = selectedTab.GetFirstActivatableItem(true);

							if (null == newRibbonItem)
								newRibbonItem = this.CreateQatItem(true, null, false, true);
							break;
					}
					break;

				case RibbonItemType.QatTool:
					ToolBase tool = itemWithFocus.Context as ToolBase;

					switch (keyCode)
					{
						case Keys.Left:
						case Keys.Right:
							// Left moves backward and Right moves forward within the QAT.
							bool forward = keyCode == Keys.Left ? false : true;
							newRibbonItem = this.CreateQatItem(forward, tool, true, true);

							// At the end of the QAT, Office2007 style moves to the application
							// menu, or the system menu if that is shown in the caption. Any other
							// case wraps around the QAT from a null start tool.
							if (newRibbonItem == null)
							{
								if (this.Style == RibbonStyle.Office2007)
								{
									if (this.IsApplicationMenuVisible)
									{
										newRibbonItem = new RibbonItem(RibbonItemType.ApplicationMenu, this);
									}
									else if (this.IsSystemMenuVisibleInCaption(true))
									{
										newRibbonItem = new RibbonItem(RibbonItemType.SystemMenu, this);
									}
								}

								if (newRibbonItem == null)
									newRibbonItem = this.CreateQatItem(forward, null, true, true);
							}
							break;
						case Keys.Up:
							// Up from the QAT applies only when the QAT sits below the ribbon. The
							// tool's horizontal centre is then matched against items above it; for
							// example, qatBounds.Left 100, a tool offset of 40 and a width of 20
							// give a centre of 150.
							if (this.IsQatBelowRibbon)
							{
								Rectangle qatBounds;
								UltraToolbarBase.ToolbarToolRow[] qatRows = this.GetQatRows(out qatBounds);

								if (null != qatRows && qatRows.Length > 0)
								{
									Rectangle toolBounds = new Rectangle(qatBounds.Left + qatRows[0].GetToolOffset(tool), qatBounds.Top, tool.WidthResolved, qatBounds.Height);

									if (null != this.SelectedTab && this.IsTabPageInView)
									{
										RibbonGroup group = this.Metrics.GetGroupFromOffset(this.SelectedTab, toolBounds.Left + toolBounds.Width / 2);

										if (null != group)
										{
											// A collapsed group gets focus on its drop-down
											// button. Otherwise an activatable dialog box launcher
											// gets it. Failing both, the search looks for the tool
											// closest above a 1-pixel strip at the group's bottom
											// edge.
											if (group.Layout.IsCollapsed)
											{
												newRibbonItem = new RibbonItem(RibbonItemType.RibbonGroupDropDownButton, group);
											}
											else if (group.IsDialogBoxLauncherActivatable)
											{
												newRibbonItem = new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, group);
											}
											else
											{
												Rectangle groupBounds = group.Layout.LastPosition;
												Rectangle testRect = new Rectangle(toolBounds.Left, groupBounds.Bottom, toolBounds.Width, 1);

												// Item positions are recalculated first so that
												// FindClosestToolLayoutItem searches current bounds.
												group.Layout.CalculateItemPositions();

												RibbonToolLayoutItem item = ((RibbonContainerLayoutItem)group.Layout).FindClosestToolLayoutItem(null, testRect, RibbonLayoutItemDirection.Above, true);

												if (null != item)
													newRibbonItem = new RibbonItem(RibbonItemType.RibbonTool, item.Tool);
											}
										} // if null != group
									} // if null != this.SelectedTab && this.IsTabPageInView...

									// Next fallback: the tab item toolbar. The centre is converted
									// to toolbar-relative x; for example, a centre of 150 with the
									// toolbar's left edge at 120 looks for the tool at 30.
									if (null == newRibbonItem && this.IsTabItemToolbarVisible)
									{
										Rectangle rcTabItemToolbar = this.Metrics.GetTabItemToolbarRect();

										UltraToolbarBase.ToolAreaInformation area = UltraToolbarBase.ToolAreaInformation.FromToolbar(this.TabItemToolbar, rcTabItemToolbar);

										UltraToolbarBase.ToolbarToolRow[] rows = area.ToolbarMetrics.GetToolRows();

										if (null != rows && rows.Length > 0)
										{
											int xOffset = toolBounds.Left + toolBounds.Width / 2;
											xOffset -= rcTabItemToolbar.Left;
											ToolBase toolbarTool = rows[0].GetToolAtOffset(xOffset, true);

											if (null != toolbarTool)
												newRibbonItem = new RibbonItem(RibbonItemType.TabItemToolbarTool, toolbarTool);
										}
									}


									// Last fallback: the tab item under the tool's centre.
									if (null == newRibbonItem && this.IsTabPageInView)
									{
										int xOffset = toolBounds.Left + toolBounds.Width / 2;
										RibbonTab tab = this.Metrics.GetTabItemFromOffset(xOffset);
										if (tab != null)
											newRibbonItem = new RibbonItem(RibbonItemType.TabItem, tab);
									}
								}
							}
							break;
						case Keys.Down:
							// Down from the QAT applies only when the QAT sits above the ribbon.
							// It maps the tool's centre onto the tab row.
							if (this.IsQatAboveRibbon)
							{
								RibbonTab tabItem = null;
								Rectangle qatBounds;
								UltraToolbarBase.ToolbarToolRow[] qatRows = this.GetQatRows(out qatBounds);
								int startingTabOffset = this.Metrics.GetStartingTabOffset();

								// The quick customize tool's position is not taken from the QAT
								// rows. Its centre is the QAT's right edge plus half the customize
								// button width; for example, a right edge of 200 and a width of 14
								// give 207.
								if (tool is QatQuickCustomizeTool)
								{
									if (this.Style == RibbonStyle.Office2007)
									{
										qatBounds.Width += 9;
										qatBounds.Width += 1;
									}

									int mid = qatBounds.Right + this.Metrics.QatCustomizeButtonWidth / 2;

									// In Scenic style, a point left of the first tab lands on the
									// application menu. The break leaves the key switch with that
									// item already set.
									if (this.Style == RibbonStyle.Scenic && mid < startingTabOffset)
									{
										newRibbonItem = new RibbonItem(RibbonItemType.ApplicationMenu, this);
										break;
									}

									tabItem = this.Metrics.GetTabItemFromOffset(mid);
								}
								else if (qatRows != null && qatRows.Length > 0)
								{
									int toolOffset = qatRows[0].GetToolOffset(tool);
									toolOffset += qatBounds.Left + tool.WidthResolved / 2;

									if (this.Style == RibbonStyle.Scenic &&
										toolOffset < startingTabOffset)
									{
										newRibbonItem = new RibbonItem(RibbonItemType.ApplicationMenu, this);
										break;
									}

									tabItem = this.Metrics.GetTabItemFromOffset(toolOffset);
								}

								// If no tab lies under the point, focus goes to the selected tab's
								// first activatable item, provided the page is in view.
								if (tabItem != null)
									newRibbonItem = new RibbonItem(RibbonItemType.TabItem, tabItem);
								else if (this.SelectedTab != null && this.IsTabPageInView)
									newRibbonItem = this.SelectedTab.GetFirstActivatableItem(true);
							}
							break;
					}
					break;
				case RibbonItemType.RibbonTool:
				case RibbonItemType.RibbonGroupDropDownButton:
					{
						ToolBase groupTool = itemWithFocus.Context as ToolBase;
						// The group comes from the focused tool's OwningRibbonGroup, or from the
						// context itself for a group drop-down button.
						RibbonGroup group = null != groupTool ? groupTool.OwningRibbonGroup : itemWithFocus.Context as RibbonGroup;

						if (null != group)
						{
							RibbonToolLayoutItem toolItem = null != groupTool ? group.Layout.FindToolLayoutItem(groupTool) : null;

							// RibbonTab.ProcessArrowKey handles movement inside the tab first.
							// Only when it returns null do Up and Down leave the group area.
							newRibbonItem = RibbonTab.ProcessArrowKey(keyCode, itemWithFocus);

							if (null == newRibbonItem)
							{
								switch (keyCode)
								{
									case Keys.Up:
										newRibbonItem = new RibbonItem(RibbonItemType.TabItem, group.Tab);
										break;
									case Keys.Down:
										// Down reaches the QAT only when it sits below the ribbon.
										// It picks the QAT tool that intersects the tool's last
										// position, or the group's last position when there is no
										// tool item.
										if (this.IsQatBelowRibbon)
										{
											Rectangle rcTest = null != toolItem
												? toolItem.LastPosition
												: group.Layout.LastPosition;

											ToolBase tool1 = this.GetIntersectingQatTool(rcTest, true);

											if (null != tool1)
												newRibbonItem = new RibbonItem(RibbonItemType.QatTool, tool1);
										}
										break;
								}
							}
						}
					}
					break;
				case RibbonItemType.RibbonGroupDialogBoxLauncher:
					{
						RibbonGroup group = itemWithFocus.Context as RibbonGroup;

						// The tab handles the key first. Down falls back to an intersecting QAT
						// tool below the ribbon, and Up falls back to the group's tab.
						newRibbonItem = RibbonTab.ProcessArrowKey(keyCode, itemWithFocus);

						switch (keyCode)
						{
							case Keys.Down:
								if (null == newRibbonItem && this.IsQatBelowRibbon)
								{
									Rectangle rcTest = group.Layout.LastPosition;
									ToolBase tool1 = this.GetIntersectingQatTool(rcTest, true);

									if (null != tool1)
									{
										newRibbonItem = new RibbonItem(RibbonItemType.QatTool, tool1);
									}
								}
								break;
							case Keys.Up:
								if (null == newRibbonItem)
									newRibbonItem = new RibbonItem(RibbonItemType.TabItem, group.Tab);
								break;
						}
					}
					break;

				case RibbonItemType.TabItem:
					{
						RibbonTab tabItem = itemWithFocus.Context as RibbonTab;

						switch (keyCode)
						{
							case Keys.Left:
								// Left first tries the previous selectable tab without wrapping.
								// Next it tries the application menu when it overlaps the tab row,
								// then the tab item toolbar. If all of these fail, it wraps to the
								// last selectable tab.
								RibbonTab tab = this.TabManager.GetPreviousSelectableTabItem(tabItem, false) as RibbonTab;

								if (tab != null)
								{
									newRibbonItem = new RibbonItem(RibbonItemType.TabItem, tab);
								}
								else if (this.IsApplicationMenuVisible &&
									this.Metrics.DoesApplicationMenuIntersectTabItemArea())
								{
									newRibbonItem = new RibbonItem(RibbonItemType.ApplicationMenu, this);
								}
								else
								{
									newRibbonItem = this.CreateTabItemToolbarItem(false, null);
								}

								if (null == newRibbonItem)
									newRibbonItem = new RibbonItem(RibbonItemType.TabItem, this.TabManager.LastSelectableTabItem);
								break;
							case Keys.Right:
								// Right mirrors Left: the next tab, then the tab item toolbar,
								// then the application menu, and finally a wrap to the first
								// selectable tab.
								tab = this.TabManager.GetNextSelectableTabItem(tabItem, false) as RibbonTab;

								if (tab != null)
								{
									newRibbonItem = new RibbonItem(RibbonItemType.TabItem, tab);
								}
								else
								{
									newRibbonItem = this.CreateTabItemToolbarItem(true, null);
								}

								if (null == newRibbonItem && this.IsApplicationMenuVisible &&
									this.Metrics.DoesApplicationMenuIntersectTabItemArea())
								{
									newRibbonItem = new RibbonItem(RibbonItemType.ApplicationMenu, this);
								}

								if (null == newRibbonItem)
									newRibbonItem = new RibbonItem(RibbonItemType.TabItem, this.TabManager.FirstSelectableTabItem);
								break;
							case Keys.Down:
								// Down enters the tab's page when it is in view; otherwise, or
								// when the page has nothing activatable, focus goes to the QAT.
								if (this.IsTabPageInView)
									newRibbonItem = tabItem.GetFirstActivatableItem(true);

								if (null == newRibbonItem)
									newRibbonItem = this.CreateQatItem(true, null, false, true);
								break;
							case Keys.Up:
								// Up reaches the QAT only when it sits above the ribbon, through
								// the QAT tool that intersects this tab's rectangle.
								if (this.IsQatAboveRibbon)
								{
									Rectangle tabRect = this.Metrics.CalculateTabItemRect(tabItem);

									ToolBase qatTool = this.GetIntersectingQatTool(tabRect, false);

									if (null != qatTool)
									{
										newRibbonItem = new RibbonItem(RibbonItemType.QatTool, qatTool);
									}
								}
								break;
						}
					}
					break;
				case RibbonItemType.TabItemToolbarTool:
					ToolBase tbTool = itemWithFocus.Context as ToolBase;

					switch (keyCode)
					{
						case Keys.Left:
							// Left and Right first move within the tab item toolbar. At its end
							// they go to the last or first selectable tab, then to an overlapping
							// application menu, and finally wrap inside the toolbar from a null
							// start tool.
							newRibbonItem = this.CreateTabItemToolbarItem(false, tbTool);

							if (null != newRibbonItem)
								break;

							if (this.Tabs.VisibleTabsCount > 0)
							{
								RibbonTab tabItem = (RibbonTab)this.TabManager.LastSelectableTabItem;
								newRibbonItem = new RibbonItem(RibbonItemType.TabItem, tabItem);
								break;
							}
							else if (this.IsApplicationMenuVisible && this.Metrics.DoesApplicationMenuIntersectTabItemArea())
							{
								newRibbonItem = new RibbonItem(RibbonItemType.ApplicationMenu, this);
								break;
							}

							newRibbonItem = this.CreateTabItemToolbarItem(false, null);
							break;
						case Keys.Right:
							newRibbonItem = this.CreateTabItemToolbarItem(true, tbTool);

							if (null != newRibbonItem)
								break;

							if (this.Tabs.VisibleTabsCount > 0)
							{
								RibbonTab tabItem = (RibbonTab)this.TabManager.FirstSelectableTabItem;
								newRibbonItem = new RibbonItem(RibbonItemType.TabItem, tabItem);
								break;
							}
							else if (this.IsApplicationMenuVisible && this.Metrics.DoesApplicationMenuIntersectTabItemArea())
							{
								newRibbonItem = new RibbonItem(RibbonItemType.ApplicationMenu, this);
								break;
							}

							newRibbonItem = this.CreateTabItemToolbarItem(true, null);
							break;
						case Keys.Down:
							RibbonTab selectedTab = this.SelectedTab;
							// The QAT fallback sits inside this check, so with the page out of
							// view or no tab selected, Down returns null.
							if (this.IsTabPageInView && null != selectedTab)
							{
								newRibbonItem = selectedTab.GetFirstActivatableItem(true);

								if (null == newRibbonItem)
									newRibbonItem = this.CreateQatItem(true, null, false, true);
							}
							break;
					}
					break;
			}

			return newRibbonItem;
		} 
		#endregion //ProcessArrowKey

		#region ProcessPropChange
		/// <summary>
		/// Ignores null changes and changes whose PropId is not a PropertyIds value. Changes on
		/// single tabs inside the tabs collection go to ProcessTabItemPropChange first, and
		/// handling stops if it returns true. Sources not listed recurse on the trigger, so the
		/// chain is walked down until a known source or a null trigger is reached.
		/// </summary>
		private void ProcessPropChange(PropChangeInfo propChange)
		{
			if (null == propChange || !(propChange.PropId is PropertyIds))
				return;

			PropertyIds propId = (PropertyIds)propChange.PropId;

			if (propChange.Source == tabs &&
				null != propChange.Trigger &&
				true == ProcessTabItemPropChange(propChange.Trigger))
			{
				return;
			}

			// A collection-level change with no trigger, on the tab collection or the contextual
			// tab group collection, invalidates the visible tab list.
			if (propChange.Source is RibbonTabCollection && null == propChange.Trigger)
			{
				DirtyVisibleTabs();
			}
			else if (propChange.Source is ApplicationMenu && null == propChange.Trigger)
			{
				if (PropertyIds.Visible == propId)
					this.Metrics.Dirty(RibbonMetricsFlags.ApplicationMenuVisibility);
			}
			else if (propChange.Source is ContextualTabGroupCollection && null == propChange.Trigger)
			{
				this.DirtyVisibleTabs();
			}
			else if (propChange.Source is ContextualTabGroup)
			{
				// Only Visible matters for a contextual tab group, and it invalidates both the
				// visible tabs and the visible tab groups.
				if (propId == PropertyIds.Visible)
				{
					DirtyVisibleTabs();
					this.ContextualTabGroups.DirtyVisibleTabGroups();
				}
			}
			else if (propChange.Source is QuickAccessToolbar)
			{
				if (PropertyIds.Location == propId || PropertyIds.Visible == propId)
				{
					this.Metrics.Dirty(RibbonMetricsFlags.QatLocationChanged);
				}
				else if (PropertyIds.Settings == propId)
				{
					// A Settings change is passed on through its trigger, so the
					// QuickAccessToolbarSettings branch below handles the actual property.
					this.ProcessPropChange(propChange.Trigger);
				}
			}
			else if (propChange.Source is QuickAccessToolbarSettings)
			{
				switch (propId)
				{
					// Caption placement and tool appearance changes on the QAT settings need no
					// metrics invalidation here.
					case PropertyIds.CaptionPlacement:
						break;
					case PropertyIds.ToolAppearance:
						break;
					case PropertyIds.PaddingTop:		
					case PropertyIds.PaddingBottom:		
					case PropertyIds.PaddingLeft:			
					case PropertyIds.PaddingRight:		
					case PropertyIds.ToolSpacing:		
					case PropertyIds.UseLargeImages:	
						// Padding, spacing and image size change the QAT's size.
						this.Metrics.Dirty(RibbonMetricsFlags.QatSizeChanged);
						break;
				}
			}
			else if (propChange.Source == groupSettings)
			{
				if (propId == PropertyIds.ToolAppearance ||
					propId == PropertyIds.Appearance)
				{
					// Group appearance changes dirty every metric only when the whole appearance
					// changes (null trigger) or its font data changes; other appearance edits fall
					// through to the checks below.
					if (null == propChange.Trigger || IsFontDataChange(propChange.Trigger))
					{
						DirtyAllMetrics();
						return;
					}
				}

				if (propId == PropertyIds.CaptionAppearance)
				{
					if (null == propChange.Trigger ||
						IsFontDataChange(propChange.Trigger))
					{
						this.Metrics.Dirty(RibbonMetricsFlags.GroupCaptionAppearance);
						return;
					}
				}

				// CanCollapse changes go to InvalidateGroupLayouts with true.
				if (propId == PropertyIds.CanCollapse)
				{
					InvalidateGroupLayouts(true);
				}
			}
			else if (propChange.Source == tabSettings)
			{
				if ((propId == PropertyIds.TabItemAppearance ||
					propId == PropertyIds.Appearance))
				{
					// The tab font is dirtied only for whole-appearance or font changes, and only
					// when a tab manager exists.
					if ((null == propChange.Trigger ||
						IsFontDataChange(propChange.Trigger)) &&
						this.tabManager != null)

					this.tabManager.DirtyFont();
				}
			}
			else if (propChange.Source == this.appearances)
			{
				// Only font changes to the caption area appearances mark the ribbon caption as
				// changed.
				if ((propId == PropertyIds.CaptionAreaAppearance ||
					propId == PropertyIds.CaptionAreaActiveAppearance) &&
					IsFontDataChange(propChange.Trigger))
				{
					this.Metrics.Dirty(RibbonMetricsFlags.RibbonCaptionChanged);
				}
			}
			else if (propChange.Source == this.tabItemToolbar)
			{
				// Any change from the tab item toolbar dirties the maximum available tab area
				// size.
				this.Metrics.Dirty(RibbonMetricsFlags.MaxAvailableTabAreaSize);
			}
			else
			{
				// For a null trigger, the recursive call returns at its first check.
				this.ProcessPropChange(propChange.Trigger);
			}
		}
		#endregion // ProcessPropChange

		#region ProcessTabItemPropChange
		/// <summary>
		/// Returns true when the change was handled for a single tab, and false when the source is
		/// not a RibbonTab or the property is not handled here. A false result makes
		/// ProcessPropChange go on with its general checks.
		/// </summary>
		private bool ProcessTabItemPropChange(PropChangeInfo propChange)
		{
			RibbonTab tab = propChange.Source as RibbonTab;

			if (tab != null)
			{
				// The handling depends on the trigger returned by FindTrigger(null), not on
				// propChange's own PropId.
				PropChangeInfo triggerProp = propChange.FindTrigger(null);

				if (triggerProp.PropId is PropertyIds)
				{
					PropertyIds propid = (PropertyIds)triggerProp.PropId;

					switch (propid)
					{
						case PropertyIds.Visible:
							DirtyVisibleTabs();
							break;
						case PropertyIds.ContextualTabGroup:
							this.DirtyVisibleTabs();

							// While the manager is loading, only the visible tab list is dirtied
							// and the tab item itself is left alone.
							if (null != this.ToolbarsManager &&
								this.ToolbarsManager.Loading)
							{
								break;
							}

							this.DirtyTabItem(tab, true, false, true);
							break;
						default:
							return false;
					}
				}
				else if (triggerProp.PropId is AppearancePropIds)
				{
					AppearancePropIds appPropId = (AppearancePropIds)triggerProp.PropId;

					// Each appearance property calls DirtyTabItem with its own flag combination:
					// font data, image, text alignment or trimming, and the rest.
					switch (appPropId)
					{
						default:
							if (appPropId == AppearancePropIds.FontData)
							{
								DirtyTabItem(tab, true, true, true);
								break;
							}
							DirtyTabItem(tab, true, false, false);
							break;
						case AppearancePropIds.Image:
						case AppearancePropIds.ImageAlpha:
							DirtyTabItem(tab, true, true, false);
							break;
						case AppearancePropIds.TextHAlign:
						case AppearancePropIds.TextVAlign:
						case AppearancePropIds.TextTrimming:
							DirtyTabItem(tab, true, false, true);
							break;
					}
				}
				else
				{
					return false;
				}

				return true;
			}

			return false;
		}
		#endregion // ProcessTabItemPropChange

		#region RefreshDockAreaSize
		/// <summary>
		/// Guards against re-entry. If the dock area refresh calls back into this method, the
		/// nested call returns at once. The finally block resets the flag even if
		/// RefreshDockAreaSize throws.
		/// </summary>
		private void RefreshDockAreaSize()
		{
			if (this.refreshingDockAreaSize)
				return;

			bool wasRefreshingDockAreaSize = this.refreshingDockAreaSize;
			this.refreshingDockAreaSize = true;

			try
			{
				UltraToolbarsDockArea dockArea = this.RibbonContainer;

				if (dockArea != null)
					dockArea.RefreshDockAreaSize();
			}
			finally
			{
				this.refreshingDockAreaSize = wasRefreshingDockAreaSize;
			}
		}
		#endregion //RefreshDockAreaSize

		#region ResolveDefaultToolAppearance
		/// <summary>
		/// This method is called from an instance of a ToolAppearanceHolder when it resolves its ToolAppearanceHolderData and finds that a ToolAppearanceData is not provided.  This method then allows other things (such as the Ribbon, UltraToobar, etc) to merge their ToolAppearance (if available) into the passed off of ToolAppearanceData as the contextual default.
		/// </summary>
		/// <param name="appearance">AppearanceData for the contextual tool</param>
		/// <param name="requestedProps">requested appearance properties of the contextual tool</param>
		private void ResolveDefaultToolAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The merge order sets precedence: the group ToolAppearance first, then the group
			// Appearance, then the manager's Appearance.
			if (this.HasGroupSettings)
			{
				if (this.GroupSettings.HasToolAppearance)
					this.GroupSettings.ToolAppearance.MergeData(ref appearance, ref requestedProps);
				if (this.GroupSettings.HasAppearance)
					this.GroupSettings.Appearance.MergeData(ref appearance, ref requestedProps);
			}

			if (this.ToolbarsManager.HasAppearance)
				this.ToolbarsManager.Appearance.MergeData(ref appearance, ref requestedProps);
		}
		#endregion //ResolveDefaultToolAppearance

		#endregion //Private\Internal Methods
	}
}
