/*
 * Lays out the tab area: it gives each tab a display extent and a row number, sets the row height,
 * and fills the cached required, available and tab-area sizes plus the scroll button area.
 * CalculateAllMetrics drives the layout. It zeroes every cache when nothing can be laid out.
 * Otherwise it measures text, works out the row height, takes button, margin and spacing space out
 * of the major extent, assigns tabs to rows by layout style, and then hands surplus or missing
 * space to AdjustTabsProportionally. CalculateScrollButtonAreaSize is called again each time
 * scroll buttons become required, and CalculateCanFitAllTabsInView runs last on the final
 * available size. The passes share state through the cached* fields, metricsVersion,
 * firstVisibleTabsOnRowArray and the per-tab TabItemMetrics written here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabs
{
	public partial class TabManager : SubObjectBase, IToolTipItem
	{
		#region Protected/Internal Methods

		#region AdjustTabsProportionally

		/// <summary>
		/// Spreads adjustment pixels over up to tabsToAdjust visible tabs starting at startIndex,
		/// changing each tab's DisplaySize along the major axis, and returns the total actually
		/// applied. A negative adjustment shrinks tabs, and MinTabWidthResolved limits the shrink,
		/// so the return value can be smaller in magnitude than the request. When expanding,
		/// maxPerTabExtension (if above 0) caps what any one tab gets.
		/// </summary>
		private int AdjustTabsProportionally(IList<ITabItem> tabs, int startIndex, int tabsToAdjust, bool vertical, int adjustment,
												bool expanding, int maxPerTabExtension, DefaultableBoolean priorityTab)
		{
			TabItemMetrics metrics;
			int tabsAdjusted = 0;
			int tabAdjustment = 0;
			int newExtent;
			int count = tabs.Count;
			int totalAdjustment = 0;
			int minTabWidth = this.MinTabWidthResolved;
			// True keeps only priority tabs, False keeps only non-priority tabs, and Default
			// (ignorePriority) accepts every visible tab.
			bool evaluatePriority = priorityTab == DefaultableBoolean.True;
			bool ignorePriority = priorityTab == DefaultableBoolean.Default;

			for (int i = startIndex; i < count; i++)
			{
				ITabItem tab = tabs[i];

				if (false == tab.Visible)
					continue;

				if (false == ignorePriority && this.IsPriorityTab( tab ) != evaluatePriority )
					continue;

				metrics = this.GetTabItemMetrics(tab);

				if (vertical)
					newExtent = metrics.DisplaySize.Height;
				else
					newExtent = metrics.DisplaySize.Width;

				// The remaining adjustment is divided by the tabs still to do, so the remainders
				// drift to later tabs: 10 over 3 tabs gives 10/3=3, then 7/2=3, then 4/1=4. The
				// method returns once tabsAdjusted reaches tabsToAdjust, so the divisor never
				// reaches zero inside the loop.
				tabAdjustment = adjustment / (tabsToAdjust - tabsAdjusted);

				if (expanding && maxPerTabExtension > 0 && tabAdjustment > maxPerTabExtension)
					tabAdjustment = maxPerTabExtension;

				newExtent += tabAdjustment;

				// Enforce the minimum.
				//
				if (newExtent < minTabWidth)
				{
					// Takes back the part of the shrink that would go below the minimum. Example:
					// width 40, tabAdjustment -15, minimum 30 gives newExtent 25, so tabAdjustment
					// becomes -10 and newExtent 30.
					tabAdjustment += (minTabWidth - newExtent);
					newExtent += (minTabWidth - newExtent);
				}

				// Apply the value to the appropriate display property.
				//
				if (vertical)
					metrics.DisplaySize.Height = newExtent;
				else
					metrics.DisplaySize.Width = newExtent;

				totalAdjustment += tabAdjustment;
				// adjustment now holds what is still to be distributed, and totalAdjustment holds
				// what was applied, which the caller subtracts from its remaining extent.
				adjustment -= tabAdjustment;
				tabsAdjusted++;

				// If we've adjusted the tabs needed, return.
				//
				if (tabsAdjusted == tabsToAdjust || adjustment == 0)
					return totalAdjustment;

				// Continuing.
				//
				if (expanding)
				{
					// Raising a tab that is already below the minimum can add more than was asked
					// and push the remainder below zero, so distribution stops once the remainder
					// changes sign.
					if (adjustment < 0)
						return totalAdjustment;
				}
				else
				{
					if (adjustment > 0)
						return totalAdjustment;
				}
			}

			return totalAdjustment;
		}

		#endregion AdjustTabsProportionally

		#region BaseBorderStyle

		/// <summary>
		/// Maps the resolved tab style to the border style used for tab borders. StateButtons and
		/// any style not listed get Solid.
		/// </summary>
		internal UIElementBorderStyle BaseBorderStyle
		{
			get
			{
				switch (this.StyleResolved)
				{
					case TabStyle.Flat:
					case TabStyle.Excel:
					case TabStyle.PropertyPage:
						return UIElementBorderStyle.Raised;

					case TabStyle.PropertyPage2003:
						return UIElementBorderStyle.RaisedSoft;

					case TabStyle.Wizard:
						return UIElementBorderStyle.None;

					case TabStyle.StateButtons:
					default:
						return UIElementBorderStyle.Solid;
				}
			}
		}
		
		#endregion BaseBorderStyle

		#endregion Protected/Internal Methods

		#region Private Methods

		#region CalculateAllMetrics

		/// <summary>
		/// Calculates the required size, total number of visible rows, and other metrics.
		/// </summary>
		private void CalculateAllMetrics()
		{
			// Clearing the dirty flag first lets the swap-row code in the finally below set it
			// again for the next pass.
			this.tabListDirty = false;

			// Records the metrics version these cached sizes were computed under.
			this.tabAreaSizeVersion = this.metricsVersion;

			this.cachedMaxAvailableSize = this.tabProvider.MaxAvailableTabAreaSize;
			Margins margins = null;

			TabStyle style = this.StyleResolved;

			// No room, no visible tabs, or Wizard style: every cached size, count and extent is
			// zeroed, so later reads see an empty tab area.
			if (this.cachedMaxAvailableSize.IsEmpty || this.cachedVisibleTabCount == 0 || style == TabStyle.Wizard)
			{
				this.cachedScrollButtonAreaSize = Size.Empty;
				this.cachedTabAreaSize = Size.Empty;
				this.cachedTabRowsTotal = 0;
				this.cachedTabRowsVisible = 0;
				this.cachedTabRowHeight = 0;
				this.cachedScrollButtonsRequired = false;
				this.cachedRequiredTabAreaSize = Size.Empty;
				this.cachedAvailableTabAreaSize = Size.Empty;
				this.cachedCompressedImageExtent = 0;
				this.cachedCompressedSelectedExtent = 0;

				// The tab count is still recorded, because the next layout pass uses it to tell
				// newly added tabs apart.
				this.cachedTabCount = this.tabProvider.Tabs.Count;
				
				this.cachedScrollTrackExtent = 0;

				if (null != this.firstVisibleTabsOnRowArray)
					this.firstVisibleTabsOnRowArray.Clear();

				// VerifyFirstDisplayedTabItem runs before the swap-row cache is cleared.
				this.VerifyFirstDisplayedTabItem();
				this.cachedLastMetricsRowFirstTab = null;
				this.cachedLastMetricsRowLastTab = null;
				this.cachedBorderWidths = new UIElementBorderWidths();
				this.cachedDrawStringFlags = GdiDrawStringFlags.None;
			}
			else
			{
				TabItemMetrics metrics;

				// Rows are assigned over this list. The swap-row code may replace it with a
				// reordered copy, leaving the provider's collection untouched.
				IList<ITabItem> tabs = Utilities.ToGenericIList<ITabItem>(this.tabProvider.Tabs);

				// The Graphics may be null, and text measuring below has a fallback for that. The
				// outer finally releases it.
				Graphics g = DrawUtility.GetCachedGraphics( this.tabProvider.GetMarshallingControl() );

				try
				{
					this.cachedDrawStringFlags = DrawUtility.GetGdiDrawStringFlags(false, this.TextRenderingMode);

					this.cachedBorderWidths = this.CalculateTabBorderWidths();

					TabLayoutStyle tabLayoutStyle = this.tabProvider.TabLayoutStyle;
					int locScrollTrackExtent = this.tabProvider.ScrollTrackExtent;
					bool vertical = this.IsVerticalTab;
					bool verticalText = this.IsVerticalText;

					int rowCount = 1;

					int majorMaxExtent, minorMaxExtent, additionalAreaExtent;
					bool multiRowStyle = this.IsMultiRowTabStyle;
					int maxTabRows = this.TabProvider.MaxVisibleTabRows;

					// additionalAreaExtent collects the minor-axis space outside the tab rows: the
					// selected-tab height increase, the tab line when the client edge is drawn,
					// and the margins across the minor axis.
					if (this.DisplayTabClientEdge)
						additionalAreaExtent = this.SelectTabHeightIncrease + this.TabLineHeight;
					else
						additionalAreaExtent = this.SelectTabHeightIncrease;

					margins = this.TabAreaMargins;

					// Populate minor and major extents.
					//
					if (vertical)
					{
						// Vertical tabs run along the height, so height is the major
						// (along-the-tabs) extent and width is the minor (row-thickness) extent.
						majorMaxExtent = this.cachedMaxAvailableSize.Height;
						minorMaxExtent = this.cachedMaxAvailableSize.Width;

						if (null != margins)
							additionalAreaExtent += margins.Left + margins.Right;
					}
					else
					{
						majorMaxExtent = this.cachedMaxAvailableSize.Width;
						minorMaxExtent = this.cachedMaxAvailableSize.Height;

						if (null != margins)
							additionalAreaExtent += margins.Top + margins.Bottom;
					}

					// This keeps the full major extent before buttons, margins and spacing are
					// subtracted. It becomes the tab-area size and the total extent of a multi-row
					// layout.
					int maxAvailableTabExtent = majorMaxExtent;

					ITabItem currentFirstDisplayedTabItem = this.FirstDisplayedTabItem;
					ITabItem firstVisibleTabItem = this.FirstVisibleTabItem;
					Font fontMetrics = this.MetricsFont;

					Size imageSize = this.tabProvider.ImageSize;

					Size textSize;

					// The sample string measures the line height of the metrics font. Without a
					// Graphics, a 100-pixel width and the font height stand in.
					if (null != g)
						textSize = this.GetTextSize( "Wy", fontMetrics, g );
					else
						textSize = new Size( 100, fontMetrics.Height );

					Size tabPadding = this.tabProvider.TabPadding;
					int interTabSpacing = this.InterTabSpacingResolved;
					int interRowSpacing = this.InterRowSpacingResolved;
					Size buttonSize = this.ButtonSize;

					// Capture the border widths before any calculations are done.
					// 
					UIElementBorderWidths startingBorderWidths = this.cachedBorderWidths;

					this.cachedFixedSize = this.tabProvider.TabSize;
					this.cachedIsFixedSize = this.IsFixedSize;
					DefaultableBoolean scrollButtonsRequired = this.AreScrollButtonsRequired;
					int currentTotalExtent = 0;

					List<ITabItem> reorderedTabList = null;

					// A fixed TabSize height wins. Otherwise the row is as tall as the larger of
					// image and text, plus padding on both sides and the two borders across the
					// row. Example: image 16, text 13, padding 2, borders 1 and 1 give 16 + 4 + 2
					// = 22.
					if (this.cachedFixedSize.Height > 0)
					{
						this.cachedTabRowHeight = this.cachedFixedSize.Height;
					}
					else
					{
						// Calculate the height for rows based upon the largest small image, the text height, and the top and bottom edges.
						//
						if (verticalText)
							this.cachedTabRowHeight = Math.Max(imageSize.Height, textSize.Width);
						else
							this.cachedTabRowHeight = Math.Max(imageSize.Height, textSize.Height);

						// For vertical tabs the row thickness runs horizontally, so the Left and
						// Right borders count instead of Top and Bottom.
						if (vertical)
							this.cachedTabRowHeight += ((2 * tabPadding.Height) + startingBorderWidths.Left + startingBorderWidths.Right);
						else
							this.cachedTabRowHeight += ((2 * tabPadding.Height) + startingBorderWidths.Top + startingBorderWidths.Bottom);
					}

					// Border widths and inter-tab spacing are taken again now that
					// cachedTabRowHeight has a value.
					if (TabStyle.PropertyPage2003 == style)
					{
						// Property page style could potentially have bigger border widths, which
						// also affect the inter tab spacing.
						//
						startingBorderWidths = this.cachedBorderWidths = this.CalculateTabBorderWidths();

						interTabSpacing = this.InterTabSpacingResolved;
					}

					// The maximum number of rows that would fit at the same time in the 
					// visible tab area taking into account the tab row height.
					// 
					int maxRowsVisible;
					if (this.IsMultiRowTabStyle)
					{
						// Example: minor extent 100, additionalAreaExtent 10, row height 22 give
						// 90/22 = 4 rows. The result is then capped by MaxVisibleTabRows and kept
						// at 1 or more.
						maxRowsVisible = Math.Max( 1, ( minorMaxExtent - additionalAreaExtent ) / this.cachedTabRowHeight );
						this.cachedTabRowsVisible = Math.Max(1, Math.Min(this.tabProvider.MaxVisibleTabRows, maxRowsVisible));
					}
					else
					{
						this.cachedTabRowsVisible = 1;
					}

					// A single-row layout with no configured track extent uses the default thumb
					// track extent.
					if (0 == locScrollTrackExtent && !multiRowStyle)
						locScrollTrackExtent = DefaultSingleRowScrollTrackExtent;

					// Passing true resets cachedScrollButtonsRequired from
					// AreScrollButtonsRequired, so the buttons count as required here only when
					// that property is True.
					this.CalculateScrollButtonAreaSize(true, locScrollTrackExtent);

					// If the view is scrolled, the scroll buttons are needed.
					//
					if (DefaultableBoolean.Default == scrollButtonsRequired && currentFirstDisplayedTabItem != firstVisibleTabItem)
					{
						// A view that is already scrolled forces the buttons. Setting this to True
						// also turns off the automatic detection in the row loop below, because
						// canDisplayScrollButtons is derived from it.
						scrollButtonsRequired = DefaultableBoolean.True;
						this.cachedScrollButtonsRequired = true;
						this.CalculateScrollButtonAreaSize(false, locScrollTrackExtent);
					}

					// The width of the scroll button area is taken out of the major extent
					// available to the tabs.
					if (!this.cachedScrollButtonAreaSize.IsEmpty)
						majorMaxExtent -= this.cachedScrollButtonAreaSize.Width;

					// Determine whether the close button and tab list will be displayed and 
					// remove their space from the max tab area size.
					bool showCloseButton = this.ShowCloseButton(null);

					// The close button and the tab list button each take one ButtonSize along the
					// major axis.
					if (showCloseButton)
					{
						if (vertical)
							majorMaxExtent -= buttonSize.Height;
						else
							majorMaxExtent -= buttonSize.Width;
					}

					if (this.ShowTabListButton)
					{
						if (vertical)
							majorMaxExtent -= buttonSize.Height;
						else
							majorMaxExtent -= buttonSize.Width;
					}

					// calculate the additional space after the tabs within our core loop below.
					int additionalSpace = this.SpaceAfterTabsResolved + this.SpaceBeforeTabsResolved;

					// Margins along the major axis join the before and after spacing, and all of
					// it is added back to the required size at the end.
					if (null != margins)
					{
						if (vertical)
							additionalSpace += margins.Top + margins.Bottom;
						else
							additionalSpace += margins.Left + margins.Right;
					}

					// From here on majorMaxExtent is the room for the tabs alone.
					majorMaxExtent -= additionalSpace;

					// The finally below runs even on the early returns, so row totals, the
					// tab-area sizes and the fit flag are still written.
					try
					{
						// If not enough room is available in the major dimension, there is nothing to lay out.
						//
						if (majorMaxExtent < 1 && false == this.IsMultiRowTabStyle)
						{
							// A single-row layout with no major room lays out nothing. rowCount
							// stays 1 for the finally.
							this.cachedTabRowsVisible = 1;

							if (null != this.firstVisibleTabsOnRowArray)
								this.firstVisibleTabsOnRowArray.Clear();

							return;
						}

						int tabCount = this.tabProvider.Tabs.Count;

						// When a tab on the last row is selected in swap row mode, the tabs of the
						// last row are moved to the end of the list.
						//
						if ( this.IsMultiRowTabStyle && tabCount > 1 
							&& MultiRowSelectionStyle.SwapRow == this.MultiRowSelectionStyleResolved
							&& null != this.cachedLastMetricsRowFirstTab && null != this.cachedLastMetricsRowLastTab )
						{
							// These two hold the first and last tab of the last row from the
							// previous pass. The Index values are positions in the provider's tab
							// list.
							int firstMetricsRowTabIndex = this.cachedLastMetricsRowFirstTab.Index;
							int lastVisibleTabIndex = this.cachedLastMetricsRowLastTab.Index;

							// The list is reordered only when the previous last row ends before
							// the last visible tab. Example: 8 tabs, stored row 2..4, no new tabs
							// gives the order 0,1,5,6,7,2,3,4.
							if (firstMetricsRowTabIndex >= 0 && lastVisibleTabIndex >= 0 && lastVisibleTabIndex < this.LastVisibleTabItem.Index )
							{
								reorderedTabList = new List<ITabItem>( tabCount );
								List<ITabItem> invisiableTabs = null;

								// Move the tabs that are scrolled to the left of the last visible tab row.
								//
								for (int i = 0; i < tabCount; i++)
								{
									if (i < firstMetricsRowTabIndex || i > lastVisibleTabIndex)
									{
										ITabItem tab = tabs[i];

										// Keep new tabs apart so that they don't mess the order of the visible tabs.
										if (i >= this.cachedTabCount && null == tab.Tag)
										{
											if (null == invisiableTabs)
												invisiableTabs = new List<ITabItem>( tabCount - this.cachedTabCount );

											invisiableTabs.Add( tab );
										}
										else
											reorderedTabList.Add( tab );
									}
								}

								// Move the tabs in the last tab row.
								//
								for (int i = firstMetricsRowTabIndex; i <= lastVisibleTabIndex; i++)
								{
									reorderedTabList.Add( tabs[i] );
								}

								// Add the saved up invisible tabs at the end.
								if (null != invisiableTabs)
								{
									for (int i = 0; i < invisiableTabs.Count; i++)
										reorderedTabList.Add( invisiableTabs[i] );
								}

								// The rest of the layout uses the reordered order.
								// reorderedTabList stays non-null so the finally can renumber the
								// rows.
								tabs = reorderedTabList;
							}
						}

						int currentRowTabCount = 0;
						int remainingMajorExtent = 0;
						int lastUsedMajorExtent = 0;
						int firstUsedTabInRow = 0;
						bool firstTabOnRow = true;

						// The outer loop measures every tab again when PropertyPage2003 border
						// widths change (recalculateMetrics). The inner loop at the next level
						// only reassigns rows.
						while (true)
						{
							// Determine whether a close button is being displayed on each tab item.
							//
							bool showCloseButtonInTabs = this.TabProvider.ShowCloseButton && TabCloseButtonLocation.Tab == this.CloseButtonLocationResolved;

							Size tabCloseButtonItemSize = Size.Empty;

							// A close button inside each tab adds ButtonSize plus 4 pixels of
							// width. With vertical text the two sides are swapped to follow the
							// rotated text.
							if (showCloseButtonInTabs)
							{
								tabCloseButtonItemSize = buttonSize;
								tabCloseButtonItemSize.Width += 4;

								if (verticalText)
									tabCloseButtonItemSize = new Size(tabCloseButtonItemSize.Height, tabCloseButtonItemSize.Width);
							}

							// Every tab is measured, hidden ones included. The row loop reads the
							// resulting OriginalDisplaySize.
							for (int i = 0; i < tabCount; i++)
								this.CalculateTabMetrics(tabs[i], vertical, imageSize, g, tabCloseButtonItemSize);

							int selectedMajorExtent = 0;
							int compressedImageExtent = 0;

							// Calculate the compressed image extent and selected extent if the
							// tab layout is compressed.
							//
							if (tabLayoutStyle == TabLayoutStyle.SingleRowCompressed)
							{
								// In compressed layout an unselected tab is as wide as a tab with
								// only an image (empty text size). The selected tab gets the
								// largest TotalSize among visible tabs, and never less than that
								// image extent.
								Size maxSize;

								if (style == TabStyle.StateButtons)
									maxSize = this.GetTabButtonSize(null, imageSize, Size.Empty, ContentAlignment.MiddleCenter, tabCloseButtonItemSize);
								else
									maxSize = this.GetTabItemSize((ITabItem)null, imageSize, Size.Empty, ContentAlignment.MiddleCenter, tabCloseButtonItemSize);

								if (false == vertical)
									compressedImageExtent = maxSize.Width;
								else
									compressedImageExtent = maxSize.Height;

								for (int i = 0; i < tabCount; i++)
								{
									ITabItem tab = tabs[i];

									if (false == tab.Visible)
										continue;

									metrics = this.GetTabItemMetrics(tab);

									if (vertical)
									{
										if (metrics.TotalSize.Height > selectedMajorExtent)
											selectedMajorExtent = metrics.TotalSize.Height;
									}
									else
									{
										if (metrics.TotalSize.Width > selectedMajorExtent)
											selectedMajorExtent = metrics.TotalSize.Width;
									}
								}

								this.cachedCompressedImageExtent = compressedImageExtent;
								selectedMajorExtent = Math.Max(selectedMajorExtent, compressedImageExtent);

								// Remember the values for future use.
								//
								this.cachedCompressedSelectedExtent = selectedMajorExtent;
							}

							// TabsPerRow is read again on each metrics pass and feeds the
							// equal-extent split below.
							this.cachedTabsPerRow = this.tabProvider.TabsPerRow;

							// Scroll buttons are detected automatically only while the requirement
							// is still Default, meaning neither configured nor forced at the
							// scroll check above.
							bool canDisplayScrollButtons = (scrollButtonsRequired == DefaultableBoolean.Default);
							bool recalculateMetrics = false;

							// This loop repeats when scroll buttons appear or the PropertyPage2003
							// spacing changes, which reduces majorMaxExtent or changes
							// interTabSpacing.
							while (true)
							{
								bool recalculateRows = false;

								if (null != this.firstVisibleTabsOnRowArray)
									this.firstVisibleTabsOnRowArray.Clear();

								// All per-pass row state starts over, because a repeated pass
								// assigns rows again from the first tab.
								rowCount = 1;
								currentRowTabCount = 0;
								lastUsedMajorExtent = 0;
								remainingMajorExtent = majorMaxExtent;
								firstUsedTabInRow = 0;
								firstTabOnRow = true;
								currentTotalExtent = 0;
								int tabRowHeightOnLastCachedValuesCalc = 0;
								ITabItem selectedTab = this.SelectedTabItem;

								// Example: majorMaxExtent 401, 3 tabs per row, spacing 2 give 397.
								// The base is 132 and the remainder 1, so the first tab of each
								// row gets 133.
								int tabsPerRowExtent = majorMaxExtent - ((this.cachedTabsPerRow - 1) * interTabSpacing);
								int equalTabExtentBase = tabsPerRowExtent / this.cachedTabsPerRow;
								int equalTabExtentRemainder = tabsPerRowExtent - (equalTabExtentBase * this.cachedTabsPerRow);

								bool sizeToFit = (tabLayoutStyle == TabLayoutStyle.SingleRowSizeToFit ||
									tabLayoutStyle == TabLayoutStyle.SingleRowJustified);

								// This counter estimates whether the tabs fit without scroll
								// buttons. For the size-to-fit and justified styles each tab
								// counts only the minimum width, because those tabs can shrink.
								int noButtonRemainingMajorExtent = remainingMajorExtent;
								int minTabWidth = this.MinTabWidthResolved;

								// Determine display extents for each of the tabs.
								//
								for (int i = 0; i < tabCount; i++)
								{
									ITabItem tab = tabs[i];

									if (false == tab.Visible)
										continue;

									// Spacing is charged before every tab except the first in a
									// row.
									if (0 != currentRowTabCount)
									{
										remainingMajorExtent -= interTabSpacing;

										if (canDisplayScrollButtons && false == multiRowStyle)
											noButtonRemainingMajorExtent -= interTabSpacing;
									}

									// The CalculateTabMetrics calls above created the metrics of all tabs.
									// 
									metrics = this.GetTabItemMetrics( tab );

									int tabMajorExtent, tabMinorExtent;

									if (vertical)
									{
										// OriginalDisplaySize is used so that a repeated pass
										// starts from the measured size, not from a size an
										// earlier pass already adjusted.
										tabMajorExtent = metrics.OriginalDisplaySize.Height;
										tabMinorExtent = metrics.OriginalDisplaySize.Width;
									}
									else
									{
										tabMajorExtent = metrics.OriginalDisplaySize.Width;
										tabMinorExtent = metrics.OriginalDisplaySize.Height;
									}

									// The row height grows to the thickest tab seen.
									if (tabMinorExtent > this.cachedTabRowHeight)
									{
										this.cachedTabRowHeight = tabMinorExtent;

										// Remember the tab row height.
										//
										tabRowHeightOnLastCachedValuesCalc = this.cachedTabRowHeight;

										if (TabStyle.PropertyPage2003 == style)
										{
											// The border widths and the inter tab spacing may change with the
											// row height. Start over when they do.
											//
											int newInterTabSpacing = this.InterTabSpacingResolved;
											UIElementBorderWidths borderWidths = this.CalculateTabBorderWidths();

											if ( borderWidths.Left != startingBorderWidths.Left ||
												borderWidths.Right != startingBorderWidths.Right ||
												borderWidths.Top != startingBorderWidths.Top ||
												borderWidths.Bottom != startingBorderWidths.Bottom )
											{
												interTabSpacing = newInterTabSpacing;
												startingBorderWidths = this.cachedBorderWidths = borderWidths;
												// Bumping the version invalidates tab metrics
												// measured with the old borders. The break leaves
												// the row loop, and recalculateMetrics then makes
												// the outer loop measure every tab again.
												this.metricsVersion++;

												recalculateMetrics = true;
												break;
											}

											if (newInterTabSpacing != interTabSpacing)
											{
												interTabSpacing = newInterTabSpacing;

												// A spacing change alone only needs the rows
												// reassigned, so the metrics are kept.
												recalculateRows = true;
												break;
											}
										}
									}

									// The first tab of a row and its extent are noted for the
									// proportional adjustment and the equal-size check.
									if (currentRowTabCount == 0)
									{
										firstTabOnRow = true;
										lastUsedMajorExtent = tabMajorExtent;
										firstUsedTabInRow = i;
									}

									switch (tabLayoutStyle)
									{
										// These single-row styles keep the measured extent here.
										// SizeToFit and Justified are corrected after the loop.
										case TabLayoutStyle.SingleRowAutoSize:
											break;
										case TabLayoutStyle.SingleRowFixed:
											break;
										case TabLayoutStyle.SingleRowSizeToFit:
											break;
										case TabLayoutStyle.SingleRowJustified:
											break;
										case TabLayoutStyle.SingleRowCompressed:
											if (tab == selectedTab)
												tabMajorExtent = selectedMajorExtent;
											else
												tabMajorExtent = compressedImageExtent;
                                
											break;
										case TabLayoutStyle.SingleRowTabsPerRow:
											tabMajorExtent = equalTabExtentBase;
											break;
										case TabLayoutStyle.MultiRowAutoSize:
										case TabLayoutStyle.MultiRowFixed:
										case TabLayoutStyle.MultiRowSizeToFit:
											// The tab overflows the row. If the row already has
											// tabs, the spacing charged before this tab is given
											// back, the finished row is stretched or shrunk for
											// SizeToFit, and a new row starts with this tab. A
											// lone tab wider than the row is cut to the remaining
											// extent.
											if ( tabMajorExtent > remainingMajorExtent ) 
											{
												if (currentRowTabCount > 0)
												{
													remainingMajorExtent += interTabSpacing;

													if ( tabLayoutStyle == TabLayoutStyle.MultiRowSizeToFit )
														this.AdjustTabsProportionally( tabs, firstUsedTabInRow, currentRowTabCount, vertical, remainingMajorExtent,
																					remainingMajorExtent > 0, this.MaximumSizeToFitAdjustment );

													rowCount++;
													currentRowTabCount = 0;

													if (multiRowStyle)
														this.FirstVisibleTabsOnRowArray.Add( tab );

													remainingMajorExtent = majorMaxExtent;

													// Clamps the tab that starts the new row to the full
													// row extent.
													tabMajorExtent = Math.Min(majorMaxExtent, tabMajorExtent);
												}
												else
													tabMajorExtent = remainingMajorExtent;
											}

											break;
										case TabLayoutStyle.MultiRowTabsPerRow:
											// A new row starts after every cachedTabsPerRow tabs,
											// so rows hold equal counts and the extra pixels go to
											// the first tabs of each row.
											if (currentRowTabCount >= this.cachedTabsPerRow)
											{
												rowCount++;
												currentRowTabCount = 0;

												if (multiRowStyle)
													this.FirstVisibleTabsOnRowArray.Add( tab );

												remainingMajorExtent = tabsPerRowExtent;
											}

											// Start with a base distribution.
											//
											tabMajorExtent = equalTabExtentBase;
                                
											// Give each tab one extra pixel until remainder is exhausted.
											//
											if (currentRowTabCount < equalTabExtentRemainder)
												tabMajorExtent += 1;

											break;
									}

									// Apply the determined extent against the remaining extent.
									//
									if (vertical)
										metrics.DisplaySize.Height = tabMajorExtent;
									else
										metrics.DisplaySize.Width = tabMajorExtent;

									// remainingMajorExtent can go negative in single-row styles.
									// That overflow drives the size-to-fit and justified handling
									// after the loop.
									remainingMajorExtent -= tabMajorExtent;

									// The size to fit style only needs the minimum tab width.
									//
									if (canDisplayScrollButtons && false == multiRowStyle)
									{
										if (sizeToFit)
											noButtonRemainingMajorExtent -= minTabWidth;
										else
											noButtonRemainingMajorExtent -= tabMajorExtent;
									}

									// currentTotalExtent adds up the first row only: extents plus
									// spacing. For more than one row it is replaced by the full
									// extent later.
									if (rowCount == 1)
									{
										currentTotalExtent += tabMajorExtent;

										if (currentRowTabCount > 0)
											currentTotalExtent += interTabSpacing;
										else if (multiRowStyle)
											this.FirstVisibleTabsOnRowArray.Add( tab );
									}

									if (canDisplayScrollButtons)
									{
										// The buttons become required when a multi-row layout has
										// more rows than MaxVisibleTabRows, when its rows at the
										// current row height exceed the minor space left after
										// additionalAreaExtent, or when a single-row layout with
										// more than one visible tab overflows even at the counted
										// sizes.
										if ( ( multiRowStyle && rowCount > maxTabRows ) ||
											( multiRowStyle && tabRowHeightOnLastCachedValuesCalc < tabMinorExtent && this.cachedTabRowHeight * rowCount > minorMaxExtent - additionalAreaExtent) ||
											( false == this.IsMultiRowTabStyle && noButtonRemainingMajorExtent < 0 && this.cachedVisibleTabCount > 1) )
										{
											// Detection is then switched off for later passes. The
											// button area is sized and subtracted, and rows are
											// assigned again in the narrower extent. If no room is
											// left, the layout stops here and the finally fills in
											// the caches.
											canDisplayScrollButtons = false;
											this.cachedScrollButtonsRequired = true;
											this.CalculateScrollButtonAreaSize(false, locScrollTrackExtent);

											if (false == this.cachedScrollButtonAreaSize.IsEmpty)
											{
												majorMaxExtent -= this.cachedScrollButtonAreaSize.Width;

												if (majorMaxExtent >= 1)
												{
													recalculateRows = true;
													break;
												}

												if (null != this.firstVisibleTabsOnRowArray)
													this.firstVisibleTabsOnRowArray.Clear();

												return;
											}
										}
									}

									// After a wrap in the switch, currentRowTabCount is 0 again,
									// so this marks the wrapping tab as the first of the new row.
									if (currentRowTabCount == 0)
									{
										firstTabOnRow = true;
										lastUsedMajorExtent = tabMajorExtent;
										firstUsedTabInRow = i;
									}

									currentRowTabCount++;
									// TabRowNumber starts at 1. GetTabItemRowNumber and the
									// swap-row code in the finally read it.
									metrics.TabRowNumber = rowCount;
									
									// firstTabOnRow stays true only while every tab in the current
									// row has the same extent as the one before it.
									if (firstTabOnRow)
										firstTabOnRow = (lastUsedMajorExtent == tabMajorExtent);

									lastUsedMajorExtent = tabMajorExtent;
								}

								if (recalculateRows)
									continue;

								break;
							}

							if (recalculateMetrics)
								continue;

							break;
						}

						// After the row loop, the last row's leftover (positive) or overflow
						// (negative) is settled for the styles that resize tabs.
						switch (tabLayoutStyle)
						{
							case TabLayoutStyle.SingleRowSizeToFit:
							case TabLayoutStyle.SingleRowJustified:
								if (remainingMajorExtent != 0)
								{
									bool truncateTabs = false;

									if (tabLayoutStyle == TabLayoutStyle.SingleRowSizeToFit)
									{
										// SizeToFit spreads extra space (capped per tab by
										// MaximumSizeToFitAdjustment), or shrinks tabs evenly when
										// they are all the same size. With unequal tabs and an
										// overflow it truncates instead.
										if (remainingMajorExtent > 0 || firstTabOnRow)
											remainingMajorExtent -= this.AdjustTabsProportionally(tabs, firstUsedTabInRow, currentRowTabCount, vertical, remainingMajorExtent, remainingMajorExtent > 0, this.MaximumSizeToFitAdjustment);
										else
											truncateTabs = true;
									}
									else if (remainingMajorExtent < 0)
									{
										// Justified only acts on an overflow. Equal-size tabs
										// shrink evenly, otherwise they are truncated, and any
										// leftover space stays unused.
										if (firstTabOnRow)
											remainingMajorExtent -= this.AdjustTabsProportionally(tabs, firstUsedTabInRow, currentRowTabCount, vertical, remainingMajorExtent, remainingMajorExtent > 0);
										else
											truncateTabs = true;
									}

									if (truncateTabs)
									{
										// get a copy of the tabs to sort - make sure we keep the original intact
										List<ITabItem> sortedTabs = new List<ITabItem>(tabs);

										// A separate sorted copy is used so that the row order in
										// tabs is not changed. The loop below stops at the first
										// hidden tab it meets and reads at most
										// cachedVisibleTabCount entries.
										sortedTabs.Sort(new SortBySizeComparer(vertical));

										// Truncate the tabs that are not priority tabs first.
										// 
										for ( int pass = 0; pass < 2; pass++ )
										{
											// Pass 0 truncates non-priority tabs and pass 1
											// priority tabs, so priority tabs shrink only when the
											// others could not absorb the overflow.
											bool priorityPass = pass == 1;
											DefaultableBoolean evaluatePriority = priorityPass ? DefaultableBoolean.True : DefaultableBoolean.False;

											while (remainingMajorExtent < 0)
											{
												int tabsToTruncate = 0;
												int tabsOfTruncatedSize = 0;
												bool hasTruncatedTabSize = false;
												int truncatedTabSize = 0;

												// The walk keeps a leading group
												// (tabsOfTruncatedSize) at one size. At each size
												// change the group is shrunk toward the current
												// tab's size, limited to the overflow. Example:
												// sizes 100,100,90 with overflow -30 give
												// Math.Max(-30, 2 * -10) = -20, so both 100s shrink
												// to 90 and -10 remains.
												for (int index = 0; index < this.cachedVisibleTabCount; index++)
												{
													ITabItem current = sortedTabs[index];

													if (!current.Visible)
														break;

													if ( this.IsPriorityTab( current ) != priorityPass )
														continue;

													tabsToTruncate++;

													metrics = this.GetTabItemMetrics( current );

													int currentTabSize = vertical ? metrics.DisplaySize.Height : metrics.DisplaySize.Width;

													if ( !hasTruncatedTabSize )
													{
														hasTruncatedTabSize = true;
														tabsOfTruncatedSize = 1;
														truncatedTabSize = currentTabSize;
													}
													else
													{
														// bring the tabs of the previous size to the size of the current tab
														if ( truncatedTabSize != currentTabSize )
														{
															int subtractAmount = Math.Max( remainingMajorExtent, tabsOfTruncatedSize * ( currentTabSize - truncatedTabSize ) );

															// The priority filter makes AdjustTabsProportionally
															// count only this pass's tabs from the start of the
															// sorted copy, so it reaches exactly the leading
															// group.
															subtractAmount = this.AdjustTabsProportionally( sortedTabs, 0, tabsOfTruncatedSize, vertical, subtractAmount, false, 0, evaluatePriority );
															remainingMajorExtent -= subtractAmount;
															truncatedTabSize = currentTabSize;

															// The scan stops when the group could not shrink
															// further (all at the minimum) or the overflow is
															// gone.
															if (subtractAmount == 0 || remainingMajorExtent >= 0)
																break;
														}

														tabsOfTruncatedSize++;
													}
												}

												// close out the truncation over all the tabs of this pass
												if ( remainingMajorExtent < 0 )
												{
													// Whatever overflow remains is spread over all tabs
													// of this pass. A result of 0 means they are all at
													// the minimum, so this pass ends.
													int subtractAmount = this.AdjustTabsProportionally(sortedTabs, 0, tabsToTruncate, vertical, remainingMajorExtent, false, 0, evaluatePriority);

													if (subtractAmount == 0)
														break;

													remainingMajorExtent -= subtractAmount;
												}
											}
										}
									}
								}

								break;
							default:
								// For MultiRowSizeToFit only the last row's leftover is handled
								// here. Earlier rows were adjusted when they wrapped.
								if (tabLayoutStyle == TabLayoutStyle.MultiRowSizeToFit && remainingMajorExtent > 0)
								{
									remainingMajorExtent -= this.AdjustTabsProportionally(tabs, firstUsedTabInRow, currentRowTabCount, vertical, remainingMajorExtent, remainingMajorExtent > 0, this.MaximumSizeToFitAdjustment);
								}

								break;
						}

						// Potentially adjust the tabs if remaining
						// space exists.
						//
						if (0 < remainingMajorExtent && this.UsesTabGroups)
							remainingMajorExtent -= this.AdjustTabsInGroupsProportionally(tabs, firstUsedTabInRow, currentRowTabCount, vertical, remainingMajorExtent);
					}
					finally
					{
						// rowCount comes from the last completed or interrupted pass, and it is 1
						// after the early return for a single row with no major room.
						this.cachedTabRowsTotal = rowCount;

						if (multiRowStyle)
						{
							// Updated max rows visible
							int maxRowsVisible2 = Math.Max( 1, ( minorMaxExtent - additionalAreaExtent ) / this.cachedTabRowHeight );
							// Visible rows are recomputed because the row loop may have raised
							// cachedTabRowHeight.
							this.cachedTabRowsVisible = Math.Max(1, Math.Min(maxTabRows, maxRowsVisible2));

							if (this.MultiRowSelectionStyleResolved == MultiRowSelectionStyle.SwapRow)
							{
								ITabItem oldFirstRowTab = this.cachedLastMetricsRowFirstTab;
								ITabItem oldLastRowTab = this.cachedLastMetricsRowLastTab;

								if (this.cachedTabRowsTotal > 1)
								{
									// The last entry of the laid-out order is stored even if that
									// tab is hidden. The loop then walks back over visible tabs on
									// the last row, ending at the earliest of them.
									this.cachedLastMetricsRowLastTab = tabs[tabs.Count - 1];

									// Cache the the first tab in the last row.
									//
									for (int i = tabs.Count - 1; i >= 0; i--)
									{
										ITabItem tab = tabs[i];

										if (!tab.Visible)
											continue;
							
										if (this.GetTabItemRowNumber(tab) < this.cachedTabRowsTotal)
											break;
							
										this.cachedLastMetricsRowFirstTab = tab;
									}

									// If the last row tabs have changed, the tab list needs to be recalculated.
									//
									if (null != oldFirstRowTab && oldFirstRowTab != this.cachedLastMetricsRowFirstTab)
									{
										// When the last row now starts with a different tab, the
										// stored bounds are dropped and tabListDirty is set, so
										// the next pass does not reorder with stale indices.
										this.tabListDirty = true;

										this.cachedLastMetricsRowFirstTab = null;
										this.cachedLastMetricsRowLastTab = null;
									}
								}
								else
								{
									this.cachedLastMetricsRowFirstTab = null;
									this.cachedLastMetricsRowLastTab = null;
								}

								// If the tabs were rearranged above so that the last row's tabs come
								// at the end, the row numbers are changed back so that the row of
								// the selected tab is swapped with the original row.
								//
								if (null != reorderedTabList)
								{
									// The provider's order is read again so that rows can be
									// renumbered relative to the real positions of the moved tabs.
									tabs = Utilities.ToGenericIList<ITabItem>(this.tabProvider.Tabs);

									int firstTabIndexInLastRow = tabs.IndexOf( oldFirstRowTab );
									int lastTabIndexInLastRow = tabs.IndexOf( oldLastRowTab );

									if (firstTabIndexInLastRow >= 0 && lastTabIndexInLastRow >= 0)
									{
										// newRowNumber is where the moved row was laid out, the
										// last row. oldRowNumber is one past the row of the
										// nearest visible tab before it in provider order, which
										// is the row it would naturally take.
										int newRowNumber = this.GetTabItemRowNumber(oldFirstRowTab);
										int oldRowNumber = 1;

										for (int i = oldFirstRowTab.Index - 1; i >= 0; i--)
										{
											ITabItem tab = tabs[i];

											if (tab.Visible)
											{
												oldRowNumber = this.GetTabItemRowNumber(tab) + 1;
												break;
											}
										}

										if (oldRowNumber != newRowNumber)
										{
											for (int i = 0; i < tabs.Count; i++)
											{
												ITabItem tab = tabs[i];

												if (tab.Visible)
												{
													TabItemMetrics info = this.GetTabItemMetrics(tab);

													// The moved row goes back to its natural row and the
													// rows from there on shift down one. Example: moved
													// row laid out as 4, natural row 2: row 4 becomes 2,
													// and rows 2 and 3 become 3 and 4.
													if (info.TabRowNumber == newRowNumber)
														info.TabRowNumber = oldRowNumber;
													else if (info.TabRowNumber >= oldRowNumber)
														info.TabRowNumber++;
												}
											}

											if (null != this.firstVisibleTabsOnRowArray)
											{
												// The first-tab-per-row list is reordered the same
												// way so that it indexes by the new row numbers.
												ITabItem tab = this.firstVisibleTabsOnRowArray[newRowNumber - 1];

												this.firstVisibleTabsOnRowArray.RemoveAt(newRowNumber - 1);
												this.firstVisibleTabsOnRowArray.Insert(oldRowNumber - 1, tab);
											}
										}
									}
								}
							}

							// The first displayed tab snaps to the first visible tab of its row.
							if (this.firstDisplayedTabItem != null)
								this.firstDisplayedTabItem =  this.GetFirstVisibleTabOnRow( this.GetTabItemRowNumber(this.firstDisplayedTabItem));
						}

						// Don't show more rows than there are.
						//
						if (this.cachedTabRowsVisible > this.cachedTabRowsTotal)
							this.cachedTabRowsVisible = this.cachedTabRowsTotal;

						// Example: 2 visible rows, row height 22, inter-row spacing 2,
						// additionalAreaExtent 10 give 2*24 + 10 - 2 = 56.
						int tabAreaHeight = this.cachedTabRowsVisible * (this.cachedTabRowHeight + interRowSpacing) + additionalAreaExtent - interRowSpacing;

						int additionalTabAreaHeight = DisplayTabClientEdge
							? this.TabLineHeight
							: 0;

						// The tab area is never thinner than the scroll buttons plus the tab line.
						if (tabAreaHeight < this.cachedScrollButtonAreaSize.Height + additionalTabAreaHeight)
							tabAreaHeight = this.cachedScrollButtonAreaSize.Height + additionalTabAreaHeight;

						// The same formula over every row gives the minor extent needed with no
						// scrolling, which goes into the required size.
						int tabHeightNoScroll = this.cachedTabRowsTotal * (this.cachedTabRowHeight + interRowSpacing) + additionalAreaExtent - interRowSpacing;
						if (tabHeightNoScroll < this.cachedScrollButtonAreaSize.Height + additionalTabAreaHeight)
							tabHeightNoScroll = this.cachedScrollButtonAreaSize.Height + additionalTabAreaHeight;

						// A multi-row layout claims the full major extent rather than the first
						// row's sum.
						if (rowCount > 1)
							currentTotalExtent = maxAvailableTabExtent;

						currentTotalExtent += additionalSpace;

						// totalMajorExtent excludes the buttons, and it is the extent used by the
						// fit check below.
						int totalMajorExtent = currentTotalExtent;

						// The required size includes the buttons.
						//
						if (vertical)
						{
							if (showCloseButton)
								currentTotalExtent += buttonSize.Height;

							if (this.ShowTabListButton)
								currentTotalExtent += buttonSize.Height;

							currentTotalExtent += this.cachedScrollButtonAreaSize.Height;

							// For vertical tabs Size's width is the minor extent and its height
							// the major extent, so both sizes are built transposed.
							this.cachedRequiredTabAreaSize = new Size(tabHeightNoScroll, currentTotalExtent);
						}
						else
						{
							if (showCloseButton)
								currentTotalExtent += buttonSize.Width;

							if (this.ShowTabListButton)
								currentTotalExtent += buttonSize.Width;

							currentTotalExtent += this.cachedScrollButtonAreaSize.Width;

							this.cachedRequiredTabAreaSize = new Size(currentTotalExtent, tabHeightNoScroll);
						}

						// Determine the max visible size - sum of the tab area and other views.
						//
						minorMaxExtent = Math.Min(minorMaxExtent, tabAreaHeight);

						// Available size is the room left for tabs after buttons, margins and
						// spacing. The tab-area size uses the full major extent.
						if (vertical)
						{
							this.cachedAvailableTabAreaSize = new Size(minorMaxExtent, majorMaxExtent);
							this.cachedTabAreaSize = new Size(minorMaxExtent, maxAvailableTabExtent);
						}
						else
						{
							this.cachedAvailableTabAreaSize = new Size(majorMaxExtent, minorMaxExtent);
							this.cachedTabAreaSize = new Size(maxAvailableTabExtent, minorMaxExtent);
						}

						// Remember the extent of the thumb (scroll track) for future use.
						//
						if (0 == (this.ScrollButtonTypesResolved & ScrollButtonTypes.Thumb))
							this.cachedScrollTrackExtent = 0;
						else if (locScrollTrackExtent > 0)
							this.cachedScrollTrackExtent = locScrollTrackExtent;
						else if (multiRowStyle)
						{
							// A multi-row thumb with no configured track fills the minor side of
							// the available area, less the scroll button area height and the tab
							// line.
							int additionalAreaSize;

							if (this.DisplayTabClientEdge)
								additionalAreaSize = this.TabLineHeight;
							else
								additionalAreaSize = 0;

							if (this.IsVerticalTab)
							{
								this.cachedScrollTrackExtent = this.cachedAvailableTabAreaSize.Width - this.cachedScrollButtonAreaSize.Height - additionalAreaSize;
							}
							else
							{
								this.cachedScrollTrackExtent = this.cachedAvailableTabAreaSize.Height - this.cachedScrollButtonAreaSize.Height - additionalAreaSize;
							}
						}

						// The button area is sized again with the final track extent, keeping the
						// current required flag.
						this.CalculateScrollButtonAreaSize(false, this.cachedScrollTrackExtent);

						// The fit check receives the major extent that excludes the buttons.
						this.CalculateCanFitAllTabsInView(totalMajorExtent);
					}
				}
				finally
				{
					// The count is recorded on every path, so the next swap-row pass can detect
					// tabs added after it.
					this.cachedTabCount = this.tabProvider.Tabs.Count;

					if ( g != null )
						DrawUtility.ReleaseCachedGraphics( g );
				}
			}
		}

		#endregion CalculateAllMetrics

		#region CalculateCanFitAllTabsInView
		/// <summary>
		/// Sets cachedCanFitAllTabsInView. Multi-row fits when every row is visible. Single-row
		/// fits when the required extent, less the before and after spacing, is within the
		/// available major size.
		/// </summary>
		private void CalculateCanFitAllTabsInView(int noButtonsRequiredExtent)
		{
            bool canFitAllTabs = false;

            if (this.IsMultiRowTabStyle)
                canFitAllTabs = this.VisibleTabRowCount == this.cachedTabRowsTotal;
            else
            {
                int additionalSpace = this.SpaceBeforeTabsResolved + this.SpaceAfterTabsResolved;

                // With partial tabs shown, SpaceAfterTabs is subtracted once more.
                if (this.ShowPartialTabs)
                    additionalSpace += this.SpaceAfterTabs;

                if (this.IsVerticalTab)
                    canFitAllTabs = noButtonsRequiredExtent - additionalSpace <= this.cachedAvailableTabAreaSize.Height;
                else
                    canFitAllTabs = noButtonsRequiredExtent - additionalSpace <= this.cachedAvailableTabAreaSize.Width;
            }

            this.cachedCanFitAllTabsInView = canFitAllTabs;
		}
		#endregion CalculateCanFitAllTabsInView

		#region CalculateScrollButtonAreaSize
		/// <summary>
		/// resetCachedValue re-derives the requirement from AreScrollButtonsRequired, which is
		/// required only when True. Passing false keeps a flag set by automatic detection. Example
		/// (single-row): button 16x16, 2 buttons, thumb track 20 give a width of 2*16 + 20 = 52.
		/// </summary>
		private void CalculateScrollButtonAreaSize( bool resetCachedValue, int scrollTrackExtent )
		{
            if (resetCachedValue)
            {
                DefaultableBoolean scrollButtonsRequired = this.AreScrollButtonsRequired;
                this.cachedScrollButtonsRequired = (scrollButtonsRequired == DefaultableBoolean.True);
            }

            if (!this.cachedScrollButtonsRequired)
                this.cachedScrollButtonAreaSize = Size.Empty;
            else
            {
                this.cachedScrollButtonAreaSize = this.ButtonSize;

                if (this.IsMultiRowTabStyle)
                {
                    // Multi-row buttons stack along the height, and the track extent adds to that
                    // height when a thumb is shown.
                    this.cachedScrollButtonAreaSize.Height *= this.ScrollButtonCount;

                    // Add the extent of the thumb.
                    //
                    if ((ScrollButtonTypesResolved & ScrollButtonTypes.Thumb) != 0)
                        this.cachedScrollButtonAreaSize.Height += scrollTrackExtent;
                }
                else
                {
                    // Single-row buttons sit side by side, so the count and the track extent add
                    // to the width.
                    this.cachedScrollButtonAreaSize.Width *= this.ScrollButtonCount;

                    // Add the extent of the thumb.
                    //
                    if ((ScrollButtonTypesResolved & ScrollButtonTypes.Thumb) != 0)
                        this.cachedScrollButtonAreaSize.Width += scrollTrackExtent;
                }
            }
		}
		#endregion CalculateScrollButtonAreaSize

		#endregion Private Methods
	}
}
