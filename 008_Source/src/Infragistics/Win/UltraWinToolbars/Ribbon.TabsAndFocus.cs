using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
namespace Infragistics.Win.UltraWinToolbars
{
	public partial class Ribbon : 
		Infragistics.Shared.SubObjectBase,
		System.Runtime.Serialization.ISerializable,
		System.Runtime.Serialization.IDeserializationCallback,
		IKeyTipContainer
	{
		internal static void ResolveTabHeaderAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != (requestedProps & AppearancePropFlags.BackColor) )
			{
				appearance.BackColor = Color.Transparent;
				requestedProps ^= AppearancePropFlags.BackColor;
			}
		}

		internal void SetItemWithFocus( RibbonItem newItemWithFocus )
		{
			RibbonItem oldItemWithFocus = this.itemWithFocus;
			this.itemWithFocus = newItemWithFocus;

			if ( null != oldItemWithFocus )
			{
				// make sure that the old item gets unhooked as needed
				oldItemWithFocus.Deactivate();
				oldItemWithFocus.Invalidate();
			}

			if ( null != newItemWithFocus )
			{
				// make sure that the new item is hooked based on tool state
				newItemWithFocus.Activate();
				newItemWithFocus.Invalidate();
			}
		}

		internal void SetNestedItemWithFocus( RibbonItem newItemWithFocus, bool bringIntoView )
		{
			switch (newItemWithFocus.ItemType)
			{
				
				case RibbonItemType.TabItem:
				case RibbonItemType.TabItemToolbarTool:
				case RibbonItemType.QatTool:
				case RibbonItemType.ApplicationMenu:
				case RibbonItemType.SystemMenu:
				default:

					this.SetItemWithFocus(newItemWithFocus);
					break;
				
				
				case RibbonItemType.RibbonGroupDropDownButton:
				{
					RibbonGroup group = (RibbonGroup)newItemWithFocus.Context;

					group.Tab.SetNestedItemWithFocus( newItemWithFocus, bringIntoView );
					break;
				}


				case RibbonItemType.RibbonTool:
					{

						ToolBase tool = newItemWithFocus.Context as ToolBase;

						if (tool == null || tool.OwnerIsRibbonGroup == false)
						{
							this.SetItemWithFocus(newItemWithFocus);
							return;
						}

						RibbonGroup owningGroup = tool.OwningRibbonGroup;
						
						owningGroup.SetNestedItemWithFocus( newItemWithFocus, bringIntoView );
						return;
					}
				

				case RibbonItemType.RibbonGroupDialogBoxLauncher:
				{
					RibbonGroup group = newItemWithFocus.Context as RibbonGroup;
						
					if (group == null)
					{
						this.SetItemWithFocus(newItemWithFocus);
						return;
					}

					group.SetNestedItemWithFocus( newItemWithFocus, bringIntoView );
					break;
				}
			}
		}


		internal void SetSelectedTab( RibbonTab tab, bool expandRibbonIfCollapsed )
		{
			this.SetSelectedTab( tab, expandRibbonIfCollapsed, false );
		}

		internal void SetSelectedTab(RibbonTab tab, bool expandRibbonIfCollapsed, bool forceSkipEvents)
		{
			bool oldIsSelectingTab = this.isSettingSelectingTab;
			this.isSettingSelectingTab = true;
			try
			{			
				RibbonTab oldTab = this.SelectedTab;
			if ( this.IsMinimized == false || this.IsTabPopupOpen || forceSkipEvents )
			{
				// this should always initialize the tab manager when the ribbon is not minimized, not 
				// just when tab content area is in view
				this.InitializeTabManagerSelectedTab( tab, forceSkipEvents );

				// if the tab did not get selected there is nothing to do here
				if ( tab == this.TabManager.SelectedTabItem )
				{
					this.selectedTab = tab;

				// Hide the controls of the previously selected tab.
				if (oldTab != null && oldTab != tab)
					oldTab.HideContainedControls();

					RibbonTabAreaUIElement tabAreaElement = (RibbonTabAreaUIElement)this.GetRibbonElement(typeof(RibbonTabAreaUIElement));

					if (tabAreaElement != null)
						tabAreaElement.DirtyChildElements();
				}
			}
			else if (this.selectedTab != tab)
			{
				// when the ribbon is minimized we should just raise before and after events directly
				UltraToolbarsManager manager = this.ToolbarsManager;
				if (null != manager)
				{
					// Simulate the BeforeRibbonTabSelected event
					BeforeRibbonTabSelectedEventArgs e = new BeforeRibbonTabSelectedEventArgs(tab);
					manager.FireEvent(ToolbarEventIds.BeforeRibbonTabSelected, e);

                    // Check the enforce resolution property on the manager directly
                    if ( manager.EnforceOffice2007Resolution || false == e.Cancel )
					{
						this.selectedTab = tab;

						// Simulate the AfterRibbonTabSelected event
						manager.FireEvent( ToolbarEventIds.AfterRibbonTabSelected, new RibbonTabEventArgs(tab) );    
					}
				}
				else
				{
					this.selectedTab = tab;
				}
			}

			// If we selected the tab and it is a different tab then we need to bring the selected tab into view
			if ( this.selectedTab == tab && oldTab != tab  )
			{
				this.BringIntoView( tab, false, false );
			}

			if ( expandRibbonIfCollapsed && this.IsMinimized )
			{
				// check to see if the tab menu agent is already visible before trying to drop it down
				if ( null == this.tabMenuAgent || ( false == this.tabMenuAgent.IsOpening && false == this.tabMenuAgent.IsOpen ) )
					this.DropDown();
			}
			} 
			finally
			{
				this.isSettingSelectingTab = oldIsSelectingTab;
			}

			this.NotifyPropChange(PropertyIds.SelectedTab);
		}

		internal void SelectTabViaDesigner( Infragistics.Win.UltraWinTabs.ITabItem tabItem )
		{
			this.InitializeTabManagerSelectedTab( tabItem, false );

			if (this.TabManager.SelectedTabItem != null && this.toolbarsManager != null && this.toolbarsManager.Customizing)
				this.toolbarsManager.CustomizeDialog.OnTabClicked(this.SelectedTab);
		}

		#region ToggleItemWithFocus

		internal bool ToggleItemWithFocus()
		{
			// If there is nothing with focus, then move focus to the first item
			// in the first area.
			if (this.itemWithFocus == null)
			{
				RibbonItem newItem = null;

				// If the ribbon is collapsed, then don't give focus to the tab item. Otherwise it'll look 
				// like if you press Alt, then a tab, then Right and Left arrow keys, all the tabs get 
				// cycled through, which will be visually confusing.
				// 
				if ( false == this.IsMinimized )
					// If there is a visible tab, this that wins. No need to check the rest.
					if ( ( this.Tabs.VisibleTabsCount > 0 ) && ( null != this.SelectedTab ) )
						newItem = new RibbonItem( RibbonItemType.TabItem, this.SelectedTab );

				// Try the application or system menu.
				if ( null == newItem )
				{
					if ( this.IsApplicationMenuVisible )
						newItem = new RibbonItem(RibbonItemType.ApplicationMenu, this);
					else if (IsSystemMenuVisibleInCaption(true))
						newItem = new RibbonItem(RibbonItemType.SystemMenu, this);
						// Otherwise try the qat.
					else
						newItem = this.CreateQatItem(true, null, true, true);
				}

				// Then check the TabItemToolbar
				if (newItem == null)
					newItem = this.CreateTabItemToolbarItem(true, null);

				this.SetItemWithFocus(newItem);

				return (this.itemWithFocus != null);
			}
			else
			{
				this.SetItemWithFocus(null);
				return true;
			}
		}

		#endregion // ToggleItemWithFocus

		#region VerifyContextualTabs

		internal void VerifyContextualTabs()
		{
			for (int i = 0; i < this.ContextualTabGroups.Count; i++)
			{
				ContextualTabGroup contextualTabGroup = this.ContextualTabGroups[i];

				for (int j = contextualTabGroup.Tabs.Count - 1; j >= 0; j--)
				{
					if (contextualTabGroup.Tabs[j].Index < 0 || contextualTabGroup.Tabs[j].ContextualTabGroup != contextualTabGroup)
						contextualTabGroup.Tabs.RemoveAt(j);
				}
			}

			for (int i = 0; i < this.Tabs.Count; i++)
			{
				RibbonTab tab = this.Tabs[i];
				ContextualTabGroup contextualTabGroup = tab.ContextualTabGroup;

				if (contextualTabGroup != null)
				{
					if (contextualTabGroup.Index < 0 || contextualTabGroup.Ribbon != this)
						tab.ContextualTabGroup = null;
					else if (tab.ContextualTabGroupIndex < 0)
						contextualTabGroup.Tabs.Add(tab);
				}
			}
		}

		#endregion //VerifyContextualTabs

		#region VerifySelectedTab

		internal void VerifySelectedTab()
		{
			RibbonTab selectedTab = this.SelectedTab;

			if (this.SelectedTab == null || this.SelectedTab.Ribbon != this || this.SelectedTab.Index < 0 || this.SelectedTab.Disposed)
			{
				if (this.Tabs.VisibleTabsCount > 0)
				{
					selectedTab = (RibbonTab)this.TabManager.FirstVisibleTabItem;
				}
				else
				{
					selectedTab = null;
				}
			}
			else if (!this.SelectedTab.VisibleResolved)
			{
				if (this.IsDesignMode)
				{
					// Try to select the next tab
					selectedTab = (RibbonTab)this.TabManager.GetNextVisibleTabItem( this.SelectedTab, false );

					// If no next tab, or the next tab is the add tab; go back to guaranteeing a real tab is selected if there are any
					if (selectedTab == null || selectedTab == this.DesignerAddTab)
						selectedTab = (RibbonTab)this.TabManager.GetPreviousVisibleTabItem( this.SelectedTab, false );
				}
				else
				{
					selectedTab = (RibbonTab)this.TabManager.FirstVisibleTabItem;
				}
			}

			if (selectedTab == this.DesignerAddTab)
				selectedTab = null;

			this.SelectedTab = selectedTab;
		}

		#endregion // VerifySelectedTab

		#region BringIntoView

		private void BringIntoView( RibbonGroup group, bool canThrowExceptions )
		{
			Exception exception = null;

			if ( null == group )
				exception = new ArgumentNullException( "group" );
			else if ( group.Ribbon != this ) 
				exception = new ArgumentException( SR.GetString( "Ribbon_SpecifiedItemDoesNotBelongToRibbon" ) ); 
			else if ( group.VisibleResolved == false )
				exception = new ArgumentException( SR.GetString( "Ribbon_SpecifiedGroupIsHidden" ) ); 
			else if ( this.VisibleResolved == false )
				exception = new InvalidOperationException( SR.GetString( "Ribbon_MustBeVisible" ) ); 
			else if ( null == group.Tab || false == group.Tab.VisibleResolved )
			{
				// A group that has an underlying group may be brought into view even when its tab is hidden.
				if ( null == group.UnderlyingGroup )
					exception = new ArgumentException( SR.GetString( "Ribbon_TabIsHidden" ) ); 
			}

			if ( null != exception )
			{
				if ( canThrowExceptions )
					throw exception;

				return;
			}

			UIElement uiElement = group.Layout.IsCollapsed ? group.DropDownButtonUIElement : group.UIElement;

			RibbonLayoutItemBase layoutItem = group.Layout;

			this.BringIntoView(uiElement, layoutItem, group, null);
		}

		private void BringIntoView( ToolBase tool, bool canThrowExceptions )
		{
			RibbonGroup group = null != tool ? tool.OwningRibbonGroup : null;

			Exception exception = null;

			if ( null == tool )
				exception = new ArgumentNullException( "tool" );
			else if ( null == group || group.Ribbon != this ) 
				exception = new ArgumentException( SR.GetString("Ribbon_SpecifiedItemDoesNotBelongToRibbon") ); 
			else if ( tool.VisibleResolved == false )
				exception = new ArgumentException( SR.GetString( "Ribbon_ToolIsHidden" ) ); 
			else if ( this.VisibleResolved == false )
				exception = new InvalidOperationException( SR.GetString( "Ribbon_MustBeVisible" ) ); 
			else if ( group.VisibleResolved == false )
				exception = new ArgumentException( SR.GetString( "Ribbon_ContainingGroupIsHidden" ) ); 
			else if ( null == group.Tab || false == group.Tab.VisibleResolved )
			{
				// A group that has an underlying group may be brought into view even when its tab is hidden.
				if ( null == group.UnderlyingGroup )
					exception = new ArgumentException( SR.GetString( "Ribbon_TabIsHidden" ) ); 
			}

			if ( null != exception )
			{
				if ( canThrowExceptions )
					throw exception;

				return;
			}

			UIElement itemElement = tool.UIElement;

			RibbonLayoutItemBase layoutItem = null;

			this.BringIntoView(itemElement, layoutItem, group, tool);
		}

		private void BringIntoView(UIElement itemElement, RibbonLayoutItemBase layoutItem, RibbonGroup group, ToolBase tool)
		{
			bool groupIsOnSelectedTab = group.Tab == this.SelectedTab;

			// It doesn't really make sense to maintain a position over different groups
			// because a group may or may not be visible.
			int currentPagerPosition = groupIsOnSelectedTab ? this.CurrentGroupAreaScrollPosition : 0;

			// Verify the tab layout to get the collapsed items to position correctly
			this.Metrics.VerifyTabLayout(group.Tab, false);

			if (itemElement == null && tool != null)
			{
				RibbonGroupLayoutItem groupLayout = group.Layout.IsCollapsed ? group.GroupMenuAgent.GroupLayout : group.Layout;

				groupLayout.CalculateItemPositions();

				layoutItem = groupLayout.FindToolLayoutItem(tool);
			}

			int newPosition = this.BringIntoView(itemElement, layoutItem, typeof(RibbonGroupAreaUIElement), null, currentPagerPosition, groupIsOnSelectedTab );
			
			group.Tab.ScrollPosition = newPosition;

			if (group.Tab != this.SelectedTab && null == group.OwningPopupTool)
			{
				this.SelectedTab = group.Tab;

				if (null != this.UIElement)
					this.UIElement.VerifyChildElements();
			}

			// if the ribbon is minimized and we just set the selected tab then the
			// group will still not be in view so we need to handle this here.
			// The drop down will only be visible when IsTabPageInView = true
			if ( group.Tab == this.SelectedTab )
			{
				if ( this.IsMinimized && false == this.IsTabPopupOpen )
					this.DropDown();

				// In addition to dropping down the tab, we now need to make sure that the 
				// internal dropdown is visible, in order to actually see the tool being
				// brought into view
				if (this.IsTabPageInView && group.Layout.IsCollapsed && tool != null)
					group.DropDown();
			}
			else
			{
				// Always start the position over at 0 if switching between groups
				group.Tab.ScrollPosition = 0;
			}
		}

		private int BringIntoView( UIElement itemElement, RibbonLayoutItemBase layoutItem, 
			Type contentElementType, object contentElementContext, 
			int currentPagerPosition, bool updatePagerElement )
		{
			int delta = 0;

			if ( null != itemElement )
			{
				Rectangle itemRect = itemElement.Rect;
				Rectangle visibleRect = itemElement.ClipRect;

				if ( visibleRect.Width == itemRect.Width) 
					return currentPagerPosition;
				else if ( visibleRect.X == itemRect.X ) 
					delta = itemRect.Right - visibleRect.Right;
				else
					// assume that if the tool is clipped on the left it will have the same width
					delta = itemRect.Left - visibleRect.Left;
			}

			UIElement actualContentElement = this.ToolbarsManager.GetUIElement(contentElementType, contentElementContext);
			if(actualContentElement != null)
			{
				actualContentElement.VerifyChildElements();
				RibbonPagerAreaUIElement pagerElement = actualContentElement.GetAncestor(typeof(RibbonPagerAreaUIElement)) as RibbonPagerAreaUIElement;
				if(pagerElement != null)
				{
					if(delta == 0)
					{
						Rectangle itemLastRect = layoutItem.LastPosition;
							
						if(itemLastRect.Left < pagerElement.Rect.Left) // this means element is scrolled to the right past the visible area
							delta = itemLastRect.Left - pagerElement.Rect.Left + -this.Metrics.PagerButtonExtentResolved;
						else // this means that element is still scrolled too far to the left and not visible
							delta = itemLastRect.Right - pagerElement.Rect.Right + this.Metrics.PagerButtonExtentResolved;
					}

					if(delta != 0)
					{
						if( currentPagerPosition == 0 )
							currentPagerPosition += this.Metrics.PagerButtonExtentResolved;

						currentPagerPosition += delta;

						if(updatePagerElement)
						{
							pagerElement.Position = currentPagerPosition;
							pagerElement.DirtyChildElements();
							pagerElement.VerifyChildElements();
						}
					}
				}
			}

			return currentPagerPosition;
		}

		private void BringIntoView( RibbonTab tab, bool canThrowExceptions )
		{
			this.BringIntoView( tab, canThrowExceptions, false );
		}

		private void BringIntoView( RibbonTab tab, bool canThrowExceptions, bool selectTabAndDropDown )
		{
			if (this.RibbonContainer == null || this.RibbonContainer.IsHandleCreated == false)
				return;
			
			Exception exception = null;

			if ( null == tab )
				exception = new ArgumentNullException( "tab" );
			else if ( tab.Ribbon != this ) 
				exception = new ArgumentException( SR.GetString( "Ribbon_SpecifiedItemDoesNotBelongToRibbon" ) ); 
			else if ( tab.VisibleResolved == false )
				exception = new ArgumentException( SR.GetString( "Ribbon_SpecifiedTabIsHidden" ) ); 
			else if ( this.VisibleResolved == false )
				exception = new InvalidOperationException( SR.GetString( "Ribbon_MustBeVisible" ) );

			if ( null != exception )
			{
				if ( canThrowExceptions )
					throw exception;

				return;
			}

			// Get the element for the actual tab that was passed into this function
			UIElement tabElement = this.TabManager.GetUIElement(tab);

			int delta = 0;
			bool needToCalcDelta = true;

			if (tabElement != null)
			{
				Rectangle itemRect = tabElement.Rect;
				Rectangle visibleRect = tabElement.ClipRect;

				if (visibleRect.Width != itemRect.Width)
				{					
					if (visibleRect.X == itemRect.X)
						delta = itemRect.Right - visibleRect.Right;
					else 
						// assume that if the tool is clipped on the left it will have the same width
						delta = itemRect.Left - visibleRect.Left;
				}
				else
				{
					needToCalcDelta = false;
				}
			}

			if ( needToCalcDelta )
			{
                RibbonTabItemAreaUIElement ribbonAreaElement = this.GetRibbonElement(typeof(RibbonTabItemAreaUIElement)) as RibbonTabItemAreaUIElement;

                if (ribbonAreaElement != null)
                {
                    ribbonAreaElement.VerifyChildElements();
                    RibbonPagerAreaUIElement pagerElement = ribbonAreaElement.GetAncestor(typeof(RibbonPagerAreaUIElement)) as RibbonPagerAreaUIElement;

                    if (pagerElement != null)
                    {
                        if (delta != 0)
                        {
                            if (pagerElement.Position == 0)
                                pagerElement.Position += this.Metrics.PagerButtonExtentResolved;

                            pagerElement.Position += delta;
                        }
                        else
                        {
                            // calculate the offset of the tab that was passed in
                            int tabOffset = 0;
                            System.Collections.IList visibleTabs = this.Tabs.VisibleTabs;
                            int spacing = this.TabManager.InterTabSpacingResolved;
                            for (int i = 0; i < visibleTabs.Count; i++)
                            {
                                RibbonTab visibleTab = (RibbonTab)visibleTabs[i];

                                if (visibleTab.VisibleResolved)
                                {
                                    if (visibleTab == tab)
                                        break;
                                    tabOffset += this.TabManager.GetTabItemSize(visibleTab).Width;
                                    tabOffset += spacing;
                                }
                            }

                            if (tabOffset < pagerElement.Position)
                            {
                                pagerElement.Position = tabOffset;
                            }
                            else
                            {
                                pagerElement.Position = tabOffset - pagerElement.Rect.Width + this.TabManager.GetTabItemSize(tab).Width + (this.Metrics.PagerButtonExtentResolved * 2);
                            }

                        }

                        pagerElement.DirtyChildElements();
                        pagerElement.VerifyChildElements();

                    }
                }
			}

			// This code has to be done here, after the delta is applied to get the correct positioning
			if ( selectTabAndDropDown )
			{
				if (tab != this.SelectedTab)
					this.SelectedTab = tab;

				if ( this.IsMinimized && tab == this.SelectedTab )
					this.DropDown();
			}
		}

		#endregion // BringIntoView

		#region CreateAppearancesManager

		private void CreateAppearancesManager()
		{
			Enum[] ids = AppearanceManagerPropIds;

            // Pass the PropertyIds of the AppearanceTable properties to the manager.
            this.appearances = new AppearancesManager(ids);

            this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;            

			if ( null != this.toolbarsManager )
			{
				this.appearances.Appearances = this.toolbarsManager.Appearances;
			}
		}

		#endregion // CreateAppearancesManager

		#region CreateQatItem
				
		private RibbonItem CreateQatItem(bool first, ToolBase startingTool, bool canBeOnTop, bool canBeOnBottom )
		{
			if (canBeOnTop == this.IsQatAboveRibbon || canBeOnBottom == this.IsQatBelowRibbon)
			{
				ToolBase tool = first ?
					this.QuickAccessToolbar.GetNextTool( startingTool, true, true ) :
					this.QuickAccessToolbar.GetPreviousTool( startingTool, true, true );

				if (tool != null)
					return new RibbonItem(RibbonItemType.QatTool, tool);
			}

			return null;
		}

		private RibbonItem CreateTabItemToolbarItem(bool first, ToolBase startingTool)
		{
			if (this.IsTabItemToolbarVisible)
			{
				ToolBase tool = first ?
					this.TabItemToolbar.GetNextTool( startingTool, true, true ) :
					this.TabItemToolbar.GetPreviousTool( startingTool, true, true );

					if (tool != null)
					return new RibbonItem(RibbonItemType.TabItemToolbarTool, tool);
			}

			return null;
		}

		#endregion // CreateQatItem

		#region CreateTabMetricsFont

		private Font CreateTabMetricsFont()
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			UltraToolbarsDockArea uttda = this.RibbonContainer;
			Font hostFont = null != uttda ? uttda.Font : SystemInformation.MenuFont;

            RibbonTabSettings settings = this.TabSettings;
            UIRole role = StyleUtils.GetRole(manager, StyleUtils.Role.RibbonTabItem);
            ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(manager);

            // The base measure font should include large fonts, so we want to resolve the largest font that will
            // ever be used. Otherwise, if the tab is the selected tab, for example, the measure font will be using
            // normal fonts and the tab will expand when it's selected.
            Font font = Utilities.CreateLargestFont(
                new AppearanceData[]
                                    {
                                        RibbonTab.ResolveTabFontAppearance(UltraWinTabs.TabState.Selected, settings, role, order),
                                        RibbonTab.ResolveTabFontAppearance(UltraWinTabs.TabState.Active, settings, role, order),
                                        RibbonTab.ResolveTabFontAppearance(UltraWinTabs.TabState.Hot, settings, role, order),
                                        RibbonTab.ResolveTabFontAppearance(UltraWinTabs.TabState.Normal, settings, role, order)
                                    },
                hostFont,
                DrawUtility.GetGdiDrawStringFlags(manager)
                );

            return font;
		}

		#endregion // CreateTabMetricsFont

		#region DirtyTabManager

		internal void DirtyTabManager(TabManagerChangeType changeType)
		{
			if (this.tabManager == null)
				return;
			
			if (changeType == TabManagerChangeType.None)
				return;

			if ((changeType & TabManagerChangeType.Font) != 0)
			{
				this.TabManager.DirtyFont();
			}

			bool invalidateAll =	0 != ( changeType & TabManagerChangeType.Invalidate );
			bool collectionDirty =	0 != ( changeType & TabManagerChangeType.Collection );
			bool allMetricsDirty =	0 != ( changeType & TabManagerChangeType.AllMetrics );

			if (invalidateAll || collectionDirty || allMetricsDirty)
				this.TabManager.Dirty( invalidateAll, collectionDirty, allMetricsDirty );

			if ((changeType & TabManagerChangeType.Font) != 0)
			{
				this.Metrics.Dirty(RibbonMetricsFlags.TabFontChanged);
			}
		}

		#endregion //DirtyTabManager

		#region DirtyTabItem

		internal void DirtyTabItem(RibbonTab tab, bool invalidate, bool textChanged, bool imageChanged)
		{
			if ( null == this.toolbarsManager || this.toolbarsManager.IsUpdating )
				invalidate = false;

			this.TabManager.DirtyTabItem(tab, invalidate, textChanged, imageChanged);
		}

		#endregion // DirtyTabItem

		#region DirtyVisibleTabs

		private void DirtyVisibleTabs()
		{
			this.Tabs.DirtyVisibleTabs();
		}

		#endregion // DirtyVisibleTabs

		#region DisconnectMergedContextualTabGroups

		private void DisconnectMergedContextualTabGroups()
		{
			foreach (ContextualTabGroup contextualTabGroup in this.ContextualTabGroups)
			{
				if (contextualTabGroup.IsMdiMergeContextualTabGroup)
					contextualTabGroup.InternalSetUnderlyingTabGroup(null);
			}
		}

		#endregion // DisconnectMergedContextualTabGroups

		#region DisconnectMergedTabs

		private void DisconnectMergedTabs()
		{
			foreach (RibbonTab tab in this.Tabs)
				tab.DisconnectMergedGroups();
		}

		#endregion // DisconnectMergedTabs

		#region GetIntersectingQatTool

		private ToolBase GetIntersectingQatTool( Rectangle rect, bool returnLastToolIfNoIntersection )
		{		
			Rectangle qatRect;
			UltraToolbarBase.ToolbarToolRow[] rows = this.GetQatRows( out qatRect );

			int middle = rect.Left + (rect.Width / 2);

			ToolBase tool = null;
			
			if (IsQatAboveRibbon && middle >= qatRect.Right)
			{
				// The QAT customize tool is not part of these rows, AND it moves depending
				// on the width of the QAT, so we handle it here.
				Rectangle qatCustomizeButtonRect = qatRect;
				qatCustomizeButtonRect.X = qatRect.Right;

				// if app menu is present in Ribbon caption to the right of QAT, need to shift customize button
				if (this.Style == RibbonStyle.Office2007)
				{
					qatCustomizeButtonRect.X += 9;
					// add a pixel of padding at the beginning
					qatCustomizeButtonRect.X += 1;
				}

				qatCustomizeButtonRect.Width = this.Metrics.QatCustomizeButtonWidth;

				if ( ( qatCustomizeButtonRect.X <= middle ) && ( qatCustomizeButtonRect.Right >= middle ) ||
					RibbonContainerLayoutItem.RectangleIntersectsWith(rect, qatCustomizeButtonRect, Orientation.Horizontal))
					tool = this.QuickAccessToolbar.QuickCustomizeTool;
			}				
			else if (rows != null && rows.Length > 0)
			{
				middle -= qatRect.Left;

				tool = rows[0].GetToolAtOffset( middle, true );
			}

			if (returnLastToolIfNoIntersection && tool == null)
				tool = this.QuickAccessToolbar.GetPreviousTool( null, true, true );

			return tool;
		}

		#endregion // GetIntersectingQatTool

		#region GetMergedParentTabGroupKey

		private static string GetMergedParentTabGroupKey(ContextualTabGroup childTabGroup)
		{
			return "_mdichild.merge.contextualtabgroup.key_" + ((IKeyedSubObjectEx)childTabGroup).KeyLowercaseInterned;
		}
		
		#endregion // GetMergedParentTabGroupKey

		#region GetMergedParentTabKey

		private static string GetMergedParentTabKey( RibbonTab childTab )
		{
			ContextualTabGroup childTabGroup = childTab.ContextualTabGroup;
			string childTabGroupKey = null != childTabGroup ? ((IKeyedSubObjectEx)childTabGroup).KeyLowercaseInterned : null;
			return "_mdichild.merge.ribbontab.key_" + childTabGroupKey + "_" + ((IKeyedSubObjectEx)childTab).KeyLowercaseInterned;
		}
		
		#endregion // GetMergedParentTabKey

		#region GetParentTabGroupToMergeWith

		private ContextualTabGroup GetParentTabGroupToMergeWith(ContextualTabGroup childTabGroup)
		{
			if (childTabGroup == null)
				return null;

			string childTabGroupKey = childTabGroup.Key;

			int index = this.ContextualTabGroups.IndexOf(childTabGroupKey);
			if (index >= 0)
				return this.ContextualTabGroups[index];

			childTabGroupKey = GetMergedParentTabGroupKey(childTabGroup);

			index = this.ContextualTabGroups.IndexOf(childTabGroupKey);
			if (index >= 0)
				return this.ContextualTabGroups[index];

			ContextualTabGroup tabGroup = new ContextualTabGroup(childTabGroupKey, childTabGroup.Caption, true);
			tabGroup.InitializeMdiMergeTabGroupFromChild(childTabGroup);

			this.ContextualTabGroups.InternalAdd(tabGroup, true);

			return tabGroup;
		}
		
		#endregion // GetParentTabGroupToMergeWith

		#region GetParentTabToMergeWith

		private RibbonTab GetParentTabToMergeWith(RibbonTab childTab)
		{
			// Only look the tab up by its own key when neither the parent nor the child
			// manager enforces the Office 2007 resolution.
			if ( false == this.ToolbarsManager.EnforceOffice2007Resolution && 
				false == childTab.ToolbarsManager.EnforceOffice2007Resolution )
			{

				int index = this.Tabs.IndexOf(childTab.Key);
			if (index >= 0)
			{
				RibbonTab existingTab = this.Tabs[index];

				ContextualTabGroup ctg1 = existingTab.ContextualTabGroup;
				ContextualTabGroup ctg2 = childTab.ContextualTabGroup;
				string key1 = null != ctg1 ? ((IKeyedSubObjectEx)ctg1).KeyLowercaseInterned : null;
				string key2 = null != ctg2 ? ((IKeyedSubObjectEx)ctg2).KeyLowercaseInterned : null;

				if (key1 == key2)
					return existingTab;
				}
			}

			ContextualTabGroup parentTabGroup = this.GetParentTabGroupToMergeWith(childTab.ContextualTabGroup);

			if (null != parentTabGroup && parentTabGroup.IsMdiMergeContextualTabGroup)
                parentTabGroup.InternalSetUnderlyingTabGroup(childTab.ContextualTabGroup);

			string key = GetMergedParentTabKey(childTab);

			RibbonTab tab;
			int tabIndex = this.Tabs.IndexOf(key);
			if (tabIndex < 0)
			{
				tab = new RibbonTab(key, childTab.Caption, true);
				tab.InitializeMdiMergeTabFromChild( childTab );

				this.Tabs.InternalAdd(tab, true);

				if ( null != parentTabGroup )
					parentTabGroup.Tabs.InternalAdd(tab, true);
			}
			else
				tab = this.Tabs[tabIndex];

			return tab;
		}
		
		#endregion // GetParentTabToMergeWith

		#region GetQatRows

		private UltraToolbarBase.ToolbarToolRow[] GetQatRows( out Rectangle qatRect )
		{
			this.Metrics.AdjustQatWidthIfNecessary();
			qatRect = this.Metrics.CalculateQatRect();

			return UltraToolbarBase.ToolAreaInformation.FromToolbar( this.QuickAccessToolbar, qatRect ).ToolbarMetrics.GetToolRows();
		}

		#endregion // GetQatRows

		#region GetStartingTabOperation

		private RibbonTabOperation GetStartingTabOperation( RibbonItemType type )
		{
			switch ( type )
			{
				case RibbonItemType.ApplicationMenu:
				case RibbonItemType.SystemMenu:
					return RibbonTabOperation.FileOrSystemMenu;

				case RibbonItemType.QatTool:
					if ( this.IsQatBelowRibbon )
						return RibbonTabOperation.BottomQatTool;

					return RibbonTabOperation.TopQatTool;

				case RibbonItemType.RibbonGroupDialogBoxLauncher:
					return RibbonTabOperation.DialogBoxLauncherInGroup;

				case RibbonItemType.RibbonGroupDropDownButton:
					return RibbonTabOperation.GroupOnSelectedTab;

				case RibbonItemType.RibbonTool:
					return RibbonTabOperation.RibbonGroupTool;

				case RibbonItemType.TabItemToolbarTool:
					return RibbonTabOperation.TabItemTool;

				case RibbonItemType.TabItem:
				default:
					return RibbonTabOperation.SelectedTab;
			}
		}

		#endregion // GetStartingTabOperation

		#region GetTabChangeType

		private static TabManagerChangeType GetTabChangeType(PropertyIds property, Infragistics.Shared.PropChangeInfo propChangeInfo)
		{
			switch (property)
			{
				case PropertyIds.Appearance:
				case PropertyIds.TabItemAppearance:
				case PropertyIds.SelectedTabItemAppearance:
				case PropertyIds.HotTrackTabItemAppearance:
				case PropertyIds.ActiveTabItemAppearance:
				case PropertyIds.SelectedAppearance:
				case PropertyIds.HotTrackSelectedAppearance:
				case PropertyIds.HotTrackAppearance:
				{
					if (propChangeInfo.Trigger == null || IsFontDataChange(propChangeInfo))
						return TabManagerChangeType.AllMetrics | TabManagerChangeType.Invalidate | TabManagerChangeType.Font;

					if (propChangeInfo != null && propChangeInfo.PropId is AppearancePropIds)
					{
						switch ((AppearancePropIds)propChangeInfo.PropId)
						{
							case AppearancePropIds.Image:
							case AppearancePropIds.ImageBackground:
							case AppearancePropIds.ImageBackgroundStyle:
							case AppearancePropIds.ImageHAlign:
							case AppearancePropIds.ImageVAlign:
							case AppearancePropIds.BackgroundImage:
								return TabManagerChangeType.AllMetrics | TabManagerChangeType.Invalidate;
						}
					}
		
					return TabManagerChangeType.Invalidate;
				}
			}

			return TabManagerChangeType.None;
		}

		#endregion //GetTabChangeType

		#region InitializeTabManagerSelectedTab
		internal void InitializeTabManagerSelectedTab( Infragistics.Win.UltraWinTabs.ITabItem tabToSelect, bool ignoreSelectedTabEvents )
		{
            this.InitializeTabManagerSelectedTab( tabToSelect, ignoreSelectedTabEvents, true );
        }

        internal void InitializeTabManagerSelectedTab(Infragistics.Win.UltraWinTabs.ITabItem tabToSelect, bool ignoreSelectedTabEvents, bool allowMinimizeRibbonDropDown)
        {
            // Store the class level flag and reset after finished
            bool originalDDSetting = this.allowMinimizeRibbonDropDown;

            if (originalDDSetting != allowMinimizeRibbonDropDown)
                this.allowMinimizeRibbonDropDown = allowMinimizeRibbonDropDown;

			bool lastSuppressTabManagerSelectEvents = this.suppressTabManagerSelectEvents;
			
			this.suppressTabManagerSelectEvents = ignoreSelectedTabEvents;

			try
			{
				this.TabManager.SelectedTabItem = tabToSelect;
			}
			finally
			{
				this.suppressTabManagerSelectEvents = lastSuppressTabManagerSelectEvents;
                this.allowMinimizeRibbonDropDown = originalDDSetting;
			}
		}
		#endregion

        #region IsFontDataChange

        private static bool IsFontDataChange(Infragistics.Shared.PropChangeInfo propChangeInfo)
        {
            if (propChangeInfo == null)
                return false;

            if (propChangeInfo.PropId is FontDataPropIds)
                return true;

            if (propChangeInfo.Source is AppearanceBase && propChangeInfo.Trigger != null)
                return IsFontDataChange(propChangeInfo.Trigger);

            if (!(propChangeInfo.PropId is AppearancePropIds))
                return false;

            AppearancePropIds appearanceProperty = (AppearancePropIds)propChangeInfo.PropId;

            switch (appearanceProperty)
            {
                case AppearancePropIds.FontData:
                case AppearancePropIds.BackgroundImage:
                    return true;

                default:
                    return false;
            }
        }

        #endregion //IsFontDataChange

	}
}
