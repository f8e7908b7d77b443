/*
 * Computes the ribbon's horizontal tab strip layout, finds which tab or group lies under a
 * horizontal offset, places the tab item toolbar, decides when the ribbon area should hide, and
 * marks cached metrics as stale. GetTabItemFromOffset starts from GetStartingTabOffset and adds
 * each visible tab's width and spacing in the same way. GetGroupFromOffset calls VerifyTabLayout
 * first, so group positions for a non-selected tab are recalculated before they are hit-tested.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class Ribbon
	{
		internal partial class RibbonMetrics
		{
			#region Data Members

			/// <summary>
			/// Fixed size of the Fluent application menu button; only its width is used here, to
			/// push the first tab to the right.
			/// </summary>
			internal static readonly Size ApplicationMenuButtonSize = new System.Drawing.Size(43, 43);

			#endregion Data Members

			#region GetStartingTabOffset (aka GetFirstTabOffset)

			/// <summary>
			/// Example: client area X of 4, Fluent menu visible (43), scroll position 10 and space
			/// before tabs of 2 gives 4 + 43 - 10 + 2 = 39.
			/// </summary>
			internal int GetStartingTabOffset()
			{
				UltraToolbarsDockArea dockArea = this.ribbon.RibbonContainer;
				int	offset = 0;

				if ( dockArea != null )
					offset = dockArea.ClientAreaRect.X;

				if (this.ribbon.IsFluentApplicationMenuVisible)
					offset += ApplicationMenuButtonSize.Width;

				else if (this.ribbon.IsScenicApplicationMenuVisible)
					offset += this.ScenicApplicationMenuButtonWidth;

				// A positive scroll position shifts every tab left, so tabs scrolled out of view
				// get offsets before the client area.
				offset -= this.ribbon.tabItemAreaScrollPos;

				offset += this.ribbon.TabManager.SpaceBeforeTabsResolved;

				return offset;
			}
			#endregion GetStartingTabOffset (aka GetFirstTabOffset)

			#region GetTabItemFromOffset

			/// <summary>
			/// Returns null when the offset is past the last tab's end, and returns the first
			/// visible tab for any offset before it.
			/// </summary>
			internal RibbonTab GetTabItemFromOffset( int offsetX )
			{
				IList  visibleTabs = this.ribbon.Tabs.VisibleTabs;
				TabManager	tabManager = this.ribbon.TabManager;

				int perTabSpacing = tabManager.InterTabSpacingResolved;

				int		resultTabItemEnd = int.MinValue;
				RibbonTab resultTabItem    = null;
				int		currentTabEnd    = this.GetStartingTabOffset();

				for ( int i = 0; i < visibleTabs.Count; i++ )
				{
					RibbonTab    tabItem  = (RibbonTab)visibleTabs[i];

					if (!tabItem.VisibleResolved)
						continue;

					Size	tabItemSize = tabManager.GetTabItemSize( tabItem );
					currentTabEnd += tabItemSize.Width;

					// The offset is at or before this tab's right edge, so it lies either inside
					// this tab or in the gap before it.
					if( offsetX <= currentTabEnd )
					{
						// Inside a gap, the nearer tab wins, and a tie goes to the later tab. For
						// example, the previous tab ends at 100 and the spacing is 6, so the next
						// tab starts at 106; an offset of 104 is 2 from the next tab and 4 from
						// the previous one, so the next tab is returned.
						if( null != resultTabItem && offsetX < (currentTabEnd - tabItemSize.Width) )
						{
							int	amountCloserTab = currentTabEnd - tabItemSize.Width - offsetX;
							int	amountFartherTab = offsetX - resultTabItemEnd;

							return amountCloserTab <= amountFartherTab ? tabItem : resultTabItem; 
						}
						else
							return tabItem;
					}

					resultTabItemEnd = currentTabEnd;
					resultTabItem = tabItem;

					// The spacing is added after the gap check, so currentTabEnd minus the tab
					// width gives the start of the next tab.
					currentTabEnd += perTabSpacing;
				}

				return null;
			}
			#endregion GetTabItemFromOffset

			#region GetTabItemToolbarRect

			/// <summary>
			/// Returns Rectangle.Empty when the toolbar is hidden. Otherwise the rectangle sits
			/// just below the caption and is right-aligned to the ribbon container's extent.
			/// </summary>
			internal Rectangle GetTabItemToolbarRect()
			{
				Rectangle returnRect = Rectangle.Empty;

				if ( this.ribbon.IsTabItemToolbarVisible)
				{
					returnRect.Width  = this.TabItemToolbarWidth;
					returnRect.Height = this.TabItemAreaElementHeight;
					returnRect.Y = this.CaptionAreaHeight;

					UltraToolbarsDockArea dockArea = this.ribbon.RibbonContainer;
					if ( dockArea != null )
						returnRect.X += dockArea.ClientAreaRect.X;

					returnRect.X += this.ribbon.RibbonContainerExtent;
					returnRect.X -= returnRect.Width;
				}

				return returnRect;
			}
			#endregion GetTabItemToolbarRect

			#region GetGroupFromOffset

			internal RibbonGroup GetGroupFromOffset(RibbonTab tab, int offsetX)
			{
				this.VerifyTabLayout(tab, false);

				RibbonGroupCollection groups = tab.Groups;

				for (int i = 0, count = groups.Count; i < count; i++)
				{
					RibbonGroup group = groups[i];

					if (group.VisibleResolved)
					{
						Rectangle groupRect = group.Layout.LastPosition;
						// Only the horizontal position matters: the Y passed to Contains is the
						// group's own top edge.
						if (groupRect.Contains(offsetX, group.Layout.LastPosition.Top))
							return group;
					}
				}

				return null;
			}
			#endregion GetGroupFromOffset

			#region VerifyTabLayout
			 
			internal void VerifyTabLayout(RibbonTab tab, bool force)
			{
				// The selected tab is skipped unless force is true.
				if (force || tab != this.ribbon.SelectedTab)
				{
					int extent = this.ribbon.RibbonContainerExtent;
					UIElementBorderWidths borderWidths = this.ribbon.CalculateBorderWidths(this.TabPageBorderStyle);

					// The layout extent excludes the left and right tab page borders.
					extent -= borderWidths.Left + borderWidths.Right;

					tab.Layout.SetCurrentExtent(extent);
					tab.Layout.LastPosition = this.CalculateTabPageLayoutRect(tab.Layout);
					tab.Layout.CalculateItemPositions();
				}
			}

			#endregion VerifyTabLayout

			#region ShouldHideRibbonArea

			internal bool ShouldHideRibbonArea(System.Drawing.Size formSize)
			{
				if (this.ribbon.IsDesignMode)
					return false;

				// Outside design mode, the area hides when either the width or the height falls
				// below its threshold.
				return formSize.Width < this.ribbon.AutoCollapseThresholdHorizontalResolved ||
					formSize.Height < this.ribbon.AutoCollapseThresholdVerticalResolved;
			}
			#endregion ShouldHideRibbonArea

			#region GetThemedWindowSystemButtonType

			internal static Infragistics.Win.ThemedWindow.SystemButtonType GetThemedWindowSystemButtonType(SystemButtonId id)
			{
				switch (id)
				{
					case SystemButtonId.Close:
						return Infragistics.Win.ThemedWindow.SystemButtonType.Close;

					case SystemButtonId.Maximize:
						return Infragistics.Win.ThemedWindow.SystemButtonType.Maximize;

					case SystemButtonId.Minimize:
						return Infragistics.Win.ThemedWindow.SystemButtonType.Minimize;

					case SystemButtonId.Restore:
						return Infragistics.Win.ThemedWindow.SystemButtonType.Restore;

					case SystemButtonId.ContextHelp:
						return Infragistics.Win.ThemedWindow.SystemButtonType.Help;
				}

				// Any id not listed maps to Close.
				return Infragistics.Win.ThemedWindow.SystemButtonType.Close;
			}

			#endregion GetThemedWindowSystemButtonType

			#region UnhookUserPreferenceChanged

			internal void UnhookUserPreferenceChanged()
			{
try
{
				// Must use the same handler method that was subscribed, or the removal has no
				// effect.
				SystemEvents.UserPreferenceChanged -= new UserPreferenceChangedEventHandler(SystemEvents_UserPreferenceChanged);
}
catch (System.Security.SecurityException)
{
	// Not able to remove the handler.
}
			}
			#endregion UnhookUserPreferenceChanged

			#region OnToolsChanged

			internal void OnToolsChanged(Infragistics.Shared.PropChangeInfo pci)
			{
				Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tm = this.ribbon.ToolbarsManager;

				// Check the layout version of the toolbars manager. If the version doesn't match
				// the one we have, that means the manager has re-verified the control layout
				// because the tools changed. When this happens we need to re-calculate the metrics.

				if (tm != null && tm.ToolLayoutVersion != this.toolsLayoutVersion)
				{
					// The stored toolsLayoutVersion is not updated here.
					Dirty(RibbonMetricsFlags.QatSizeChanged);
				}
			}

			#endregion OnToolsChanged

			#region SystemEvents_UserPreferenceChanged

			private void SystemEvents_UserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
			{
				// Clears the held caption font whenever a system user preference changes, so later
				// code must obtain it again.
				this.captionFont		=  null;
			}
			#endregion SystemEvents_UserPreferenceChanged
		}
	}
}
