/*
 * Lays out one row of tabs inside a tab area and answers hit tests and element searches for that
 * row. Initialize stores the row's first displayed tab, and PositionChildElements starts from it,
 * walking the TabManager's tab list until it reaches a tab from another row. During that walk it
 * reuses the previous child elements where it can and adds tab, separator and hot-track highlight
 * elements. It then moves the selected tab to the end of the child list and widens it so it
 * overlaps its neighbours. Contains and ContinueDescendantSearch only count this row's children
 * and this row's tab items.
 */
using System;
using System.Collections;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// The TabRowUIElement class is used to implement the tab area child area.
	/// </summary>
	public class TabRowUIElement : UIElement
	{
		/// <summary>
		/// Set only through Initialize. While it is null, PositionChildElements still discards the
		/// old children but adds no new ones, and ContinueDescendantSearch uses the base behaviour.
		/// </summary>
		ITabItem firstDisplayedTabItem;

		/// <summary>
		/// Initializes a new instance of TabRowUIElement
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public TabRowUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Returns the related TabManager object.
		/// </summary>
		public TabManager TabManager
		{
			// Looked up from the element context on every access rather than stored, so it can be
			// null; each method here checks for that before using it.
			get { return this.GetContext( typeof(TabManager), true ) as TabManager; }
		}

		/// <summary>
		/// Returns true
		/// </summary>
		protected override bool ClipChildren { get { return true; } }

		/// <summary>
		/// The Tab Item that is being displayed first in this tab row.
		/// </summary>
		public ITabItem FirstDisplayedTabItem { get { return this.firstDisplayedTabItem; } }

		/// <summary>
		/// Returns true if the point is inside the the element, or one of its child elements.
		/// </summary>
		/// <param name="point"></param>
		/// <param name="ignoreClipping"></param>
		/// <returns></returns>
		public override bool Contains( Point point, bool ignoreClipping )
		{
			// Being inside the row's own bounds is not enough: the point must also fall on a child
			// element. Empty space after the last tab therefore does not count as part of the row.
			if ( !base.Contains( point, ignoreClipping ) )
				return false;

			foreach( UIElement child in this.ChildElements )
			{
				if ( child.Contains( point ) )
					return true;
			}

			// The point is in the row's bounds but over no tab, separator or highlight.
			return false;
		}

		/// <summary>
		/// Determines whether to search the descendants of this element.</summary>
		/// <param name="type">The element type that is searched for.</param>
		/// <param name="contexts">The context filter.</param>
		/// <returns>True if continue; otherwise false.</returns>
		protected override bool ContinueDescendantSearch( Type type, object[] contexts )
		{
			// Only a search with a non-empty context filter can be narrowed to one row; other
			// searches fall through to the base class.
			if ( contexts != null && 
				contexts.Length > 0 )
			{
				ITabItem firstTabItem = this.FirstDisplayedTabItem;
				TabManager tabManager = this.TabManager;

				if ( firstTabItem != null &&
					tabManager != null )
				{
					// Returns as soon as it meets the first non-null ITabItem context, so any
					// later contexts in the array are not examined.
					for ( int i = 0; i < contexts.Length; i++ )
					{
						object o = contexts[ i ];
						if ( o != null && o is ITabItem )
							// Only search this row if the tab item is in the same row.
							return tabManager.GetTabItemRowNumber( firstTabItem ) == tabManager.GetTabItemRowNumber( o as ITabItem );
					}
				}
			}

			// Reached when there are no contexts, no first tab or TabManager, or no ITabItem among
			// the contexts.
			return base.ContinueDescendantSearch( type, contexts );
		}

		/// <summary>
		/// Positions the child elements of this element.
		/// </summary>        
		protected override void PositionChildElements()
		{
            // The previous children are kept here so that ExtractExistingElement and GetTabElement
            // can pull matching elements out and reuse them instead of creating new ones.
            UIElementsCollection oldElements = this.ChildElements;
			//            
			// We have to set this to null because creating elements will cause children to be added when this element
			// is added to its parent.
			this.childElementsCollection = null;

			TabManager tabManager = this.TabManager;
			Rectangle rect = this.RectInsideBorders;

			// Don't do anything if there is no space to draw.
			if ( rect.Width <= 0 ||
				 rect.Height <= 0 ||
				 tabManager == null )
				return;

			IList tabs = tabManager.TabProvider.Tabs;

			if ( tabs == null ||
				 tabs.Count == 0 )
				return;

			// Tabs and separators that do not intersect this rectangle get no element, although
			// they still use up layout space.
			Rectangle clipRect = this.ClipRect;
			bool isVerticalTab = tabManager.IsVerticalTab;
			TabOrientation tabOrientationResolved = tabManager.TabOrientationResolved;
			int selectedTabHeightIncrease = tabManager.SelectTabHeightIncrease;
			int tabLineHeight = tabManager.TabLineHeight;

			// Without a client edge, the selected tab is not extended into the tab line.
			if ( !tabManager.DisplayTabClientEdge )
				tabLineHeight = 0;

			UIElement selectedTabElement = null;
			int spaceBeforeTabs = tabManager.SpaceBeforeTabsResolved;
			int spaceAfterTabs = tabManager.SpaceAfterTabsResolved;

			// Shrinks the row along its main axis, and the orientation decides which end gets the
			// "before" space. Example: width 100 at X 0 with before 5 and after 3 gives X 5, width
			// 92 for TopLeft, but X 3, width 92 for TopRight, where the before space sits at the
			// right end.
			if ( spaceBeforeTabs > 0 || spaceAfterTabs > 0 )
			{
				switch ( tabOrientationResolved )
				{
					case TabOrientation.TopLeft:
					case TabOrientation.BottomLeft:
						rect.Width  -= spaceBeforeTabs + spaceAfterTabs;
						rect.X		+= spaceBeforeTabs;
						break;
					case TabOrientation.TopRight:
					case TabOrientation.BottomRight:
						rect.Width  -= spaceBeforeTabs + spaceAfterTabs;
						rect.X		+= spaceAfterTabs;
						break;
					case TabOrientation.LeftBottom:
					case TabOrientation.RightBottom:
						rect.Height  -= spaceBeforeTabs + spaceAfterTabs;
						rect.Y		 += spaceAfterTabs;
						break;
					case TabOrientation.LeftTop:
					case TabOrientation.RightTop:
						rect.Height -= spaceBeforeTabs + spaceAfterTabs;
						rect.Y		+= spaceBeforeTabs;
						break;
				}
			}

			ITabItem selectedTab		   = tabManager.SelectedTabItem;
			int interTabSpacing			   = tabManager.InterTabSpacingResolved;
			bool showTabSeparators		   = tabManager.ShowTabSeparatorsResolved;
			bool isStateButtonsStyle	   = tabManager.StyleResolved == TabStyle.StateButtons;
			ITabItem hotTabItem			   = null;
			// A tab gets a highlight element only when all four conditions hold; otherwise
			// hotTabItem stays null and no tab matches it.
			if ( tabManager.HotTrackTabItem != null
				&& tabManager.UsesTabHighlightElement
				&& tabManager.HotTrackTabItem.HotTrack
				&& ( tabManager.TabProvider.GetTabItemState( tabManager.HotTrackTabItem ) & TabState.Hot ) != 0 )
			{
				hotTabItem = tabManager.HotTrackTabItem;
			}

			// Checked after the old children were detached, so with no first tab the row ends up
			// with no children.
			if ( this.FirstDisplayedTabItem == null )
				return;

			// The first tab's row number identifies this row, and the walk stops at the first
			// visible tab from a different row. Forward layout reads Tabs by index starting at the
			// first tab's Index.
			int currentRow			= tabManager.GetTabItemRowNumber( this.FirstDisplayedTabItem );
			int currentTabPosition	= this.FirstDisplayedTabItem.Index;
			int numberTabsLayedOut	= 0;

			// Taken after the space-before/after trim but before the selected-tab trim below. Only
			// the partial-tab check uses it.
			Rectangle originalRect = rect;

			// reduce rect by outside width if necessary...
			if ( tabLineHeight > 0 || selectedTabHeightIncrease > 0 )
			{
				switch ( tabOrientationResolved )
				{
					case TabOrientation.TopLeft:
					case TabOrientation.TopRight:
						rect.Height	-= selectedTabHeightIncrease + tabLineHeight;
						rect.Y		+= selectedTabHeightIncrease;
						break;
					case TabOrientation.BottomLeft:
					case TabOrientation.BottomRight:
						rect.Height	-= selectedTabHeightIncrease + tabLineHeight;
						rect.Y		+= tabLineHeight;
						break;
					case TabOrientation.LeftTop:
					case TabOrientation.LeftBottom:
						rect.Width	-= selectedTabHeightIncrease + tabLineHeight;
						rect.X		+= selectedTabHeightIncrease;
						break;
					case TabOrientation.RightTop:
					case TabOrientation.RightBottom:
						rect.Width	-= selectedTabHeightIncrease + tabLineHeight;
						rect.X		+= tabLineHeight;
						break;
				}
			}

			bool showPartialTabs				= tabManager.ShowPartialTabs;

			if ( this.FirstDisplayedTabItem != null )
			{
				// With negative inter tab spacing the tabs before the first displayed tab
				// are laid out first in the opposite direction so that they overlap.
				bool useReversedDirection = false;
				// Only single-row styles with negative spacing that also have a visible tab before
				// the first displayed one start in reversed mode.
				if ( !tabManager.IsMultiRowTabStyle && interTabSpacing < 0 )
					useReversedDirection = tabManager.GetPreviousVisibleTabItem( this.FirstDisplayedTabItem ) != null;

				Rectangle forwardRect = rect;
				TabOrientation forwardOrientation = tabOrientationResolved;

				if ( useReversedDirection )
				{
					// For the reversed pass, rect becomes a strip -interTabSpacing wide at the
					// row's starting edge, and the orientation is mirrored. Example: TopLeft,
					// spacing -4, X 10: the strip is X 10, width 4 and the orientation becomes
					// TopRight. A previous tab 60 wide is right-aligned to X 14, overlapping the
					// first tab by 4 pixels, and rect.Width drops to -56.
					switch ( tabOrientationResolved )
					{
						case TabOrientation.TopLeft:
							rect.Width = -interTabSpacing;
							tabOrientationResolved = TabOrientation.TopRight;
							break;
						case TabOrientation.TopRight:
							rect.X = rect.Right + interTabSpacing;
							rect.Width = -interTabSpacing;
							tabOrientationResolved = TabOrientation.TopLeft;
							break;
						case TabOrientation.BottomLeft:
							rect.Width = -interTabSpacing;
							tabOrientationResolved = TabOrientation.BottomRight;
							break;
						case TabOrientation.BottomRight:
							rect.X = rect.Right + interTabSpacing;
							rect.Width = -interTabSpacing;
							tabOrientationResolved = TabOrientation.BottomLeft;
							break;
						case TabOrientation.LeftTop:
							rect.Height = -interTabSpacing;
							tabOrientationResolved = TabOrientation.LeftBottom;
							break;
						case TabOrientation.LeftBottom:
							rect.Y = rect.Bottom + interTabSpacing;
							rect.Height = -interTabSpacing;
							tabOrientationResolved = TabOrientation.LeftTop;
							break;
						case TabOrientation.RightTop:
							rect.Height = -interTabSpacing;
							tabOrientationResolved = TabOrientation.RightBottom;
							break;
						case TabOrientation.RightBottom:
							rect.Y = rect.Bottom + interTabSpacing;
							rect.Height = -interTabSpacing;
							tabOrientationResolved = TabOrientation.RightTop;
							break;
					}
				}

				// In reversed mode the current tab is stepped back before it is used, so the first
				// displayed tab itself is laid out only in the forward pass.
				ITabItem currentTab = this.FirstDisplayedTabItem;

				// Reversed mode ends when no previous visible tab remains or the strip is used up.
				// It also ends if the loop breaks on a tab from another row, in which case the
				// orientation stays mirrored for the overlap step after the loop.
				while ( useReversedDirection || currentTabPosition < tabs.Count )
				{
					if ( useReversedDirection )
					{
						currentTab = tabManager.GetPreviousVisibleTabItem( currentTab );

						if ( currentTab == null || rect.Width <= 0 || rect.Height <= 0 )
						{
							// restore the forward layout
							rect						= forwardRect;
							// Resetting the count means the first tab of the forward pass gets no
							// separator in front of it.
							numberTabsLayedOut			= 0;
							tabOrientationResolved		= forwardOrientation;
							useReversedDirection		= false;

							continue;
						}
					}
					else
					{
						// The index is advanced before any continue below, so skipped tabs cannot
						// stall the loop.
						currentTab = tabs[ currentTabPosition++ ] as ITabItem;
					}

					// Invisible tabs use no space, get no separator and are not counted.
					if ( !currentTab.Visible )
						continue;

					int currentTabRow = tabManager.GetTabItemRowNumber( currentTab );
					// Tabs of one row are expected to be contiguous in Tabs, because the walk ends
					// at the first visible tab outside this row.
					if ( currentTabRow != currentRow )
						break;

					// if we're showing separators..
					// separators are always drawn before the tab
					//
					if ( numberTabsLayedOut > 0 && interTabSpacing != 0 )
					{
						Rectangle separatorRect = Rectangle.Empty;

						// adjust the current rect and
						// calculate the bounding rectangle of the tab separator.
						//
						switch ( tabOrientationResolved )
						{
							case TabOrientation.TopLeft:
							case TabOrientation.BottomLeft:
								if ( showTabSeparators )
									separatorRect = new Rectangle( rect.X, rect.Y, interTabSpacing, rect.Height );

								rect.Width	-= interTabSpacing;
								rect.X		+= interTabSpacing;
								break;

							case TabOrientation.TopRight:
							case TabOrientation.BottomRight:
								if ( showTabSeparators )
									separatorRect = new Rectangle( rect.Right - interTabSpacing, rect.Y, interTabSpacing, rect.Height );

								rect.Width -= interTabSpacing;
								break;

							case TabOrientation.LeftBottom:
							case TabOrientation.RightBottom:
								if ( showTabSeparators )
									separatorRect = new Rectangle( rect.X, rect.Bottom - interTabSpacing, rect.Width, interTabSpacing );

								rect.Height -= interTabSpacing;
								break;

							case TabOrientation.LeftTop:
							case TabOrientation.RightTop:
								if ( showTabSeparators )
									separatorRect = new Rectangle( rect.X, rect.Y, rect.Width, interTabSpacing );

								rect.Height -= interTabSpacing;
								rect.Y		+= interTabSpacing;
								break;
						}

						// Elements are only made for visible separators. The state-buttons style
						// reuses or creates a different separator type than the other styles.
						if ( showTabSeparators && separatorRect.IntersectsWith( clipRect ) )
						{
							TabSeparatorUIElement separator = null;

							if ( showTabSeparators )
							{
								if ( isStateButtonsStyle )
								{
									separator = UIElement.ExtractExistingElement(
										oldElements, typeof( TabButtonSeparatorUIElement ), true )
										as TabButtonSeparatorUIElement;

									if ( separator == null )
										separator = new TabButtonSeparatorUIElement( this );
								}
								else
								{
									separator = UIElement.ExtractExistingElement(
										oldElements, typeof( TabSeparatorUIElement ), true )
										as TabSeparatorUIElement;

									if ( separator == null )
										separator = new TabSeparatorUIElement( this );
								}

								separator.Vertical	= !isVerticalTab;
								separator.TabAfter	= currentTab;
							}

							separator.Rect = separatorRect;
							// Forward-pass children are inserted at the front, so the child list
							// holds them in reverse layout order.
							this.ChildElements.Insert( 0, separator );
						}
					}

					// When space runs out, the forward pass stops. The reversed pass continues
					// instead, so that the check at the top of the loop switches it to the forward
					// layout.
					if ( rect.Width <= 0 || rect.Height <= 0 )
					{
						if ( !useReversedDirection )
							break;

						continue;					
					}

					// The element is fetched (and removed from oldElements) before the fit and
					// clip checks, so a tab skipped below loses its old element.
					UIElement tabElement = this.GetTabElement( currentTab, oldElements );
					bool isSelectedTab = currentTab == selectedTab;

					// Button-style tab elements take their checked state from whether the tab is
					// selected.
					if ( tabElement is TabItemButtonUIElement )
						( (TabItemButtonUIElement)tabElement ).InitializeCheckState( isSelectedTab );

					Rectangle itemRect = rect;

					// The selected tab gets back the band removed earlier: it reaches
					// selectedTabHeightIncrease further outward and tabLineHeight further toward
					// the client. Example: band Y 2, height 27 becomes Y 0, height 30.
					if ( isSelectedTab )
					{
						selectedTabElement = tabElement;

						switch ( tabOrientationResolved )
						{
							case TabOrientation.TopLeft:
							case TabOrientation.TopRight:
								itemRect.Height += selectedTabHeightIncrease + tabLineHeight;
								itemRect.Y		-= selectedTabHeightIncrease;
								break;
							case TabOrientation.BottomLeft:
							case TabOrientation.BottomRight:
								itemRect.Height += selectedTabHeightIncrease + tabLineHeight;
								itemRect.Y		-= tabLineHeight;
								break;
							case TabOrientation.RightTop:
							case TabOrientation.RightBottom:
								itemRect.Width	+= selectedTabHeightIncrease + tabLineHeight;
								itemRect.X		-= tabLineHeight;
								break;
							case TabOrientation.LeftTop:
							case TabOrientation.LeftBottom:
								itemRect.Width	+= selectedTabHeightIncrease + tabLineHeight;
								itemRect.X		-= selectedTabHeightIncrease;
								break;

						}

					}

					// If the tab item is selected, supplement its size in the perpendicular direction.
					Size size = tabManager.GetTabItemSize( currentTab );
					if ( isSelectedTab )
					{
						if ( isVerticalTab )
							size.Width += selectedTabHeightIncrease + tabLineHeight;
						else
							size.Height += selectedTabHeightIncrease + tabLineHeight;
					}

					Rectangle tabItemRect;
					// Places the tab at the leading edge of the remaining rect and takes its
					// length from rect. Example: TopLeft rect X 10, width 200 with a 60-wide tab
					// gives a tab at X 10, leaving X 70, width 140. TopRight places the tab at
					// Right - 60 and only shrinks the width.
					switch ( tabOrientationResolved )
					{
						case TabOrientation.TopLeft:
						case TabOrientation.BottomLeft:
							tabItemRect = new Rectangle( itemRect.X, itemRect.Y, size.Width, size.Height );
							rect.Width -= size.Width;
							rect.X += size.Width;
							break;

						case TabOrientation.TopRight:
						case TabOrientation.BottomRight:
							tabItemRect = new Rectangle( itemRect.Right - size.Width, itemRect.Y, size.Width, size.Height );
							rect.Width -= size.Width;
							break;

						case TabOrientation.LeftBottom:
						case TabOrientation.RightBottom:
							tabItemRect = new Rectangle( itemRect.X, itemRect.Bottom - size.Height, size.Width, size.Height );
							rect.Height -= size.Height;
							break;

						// Any other orientation value is handled like LeftTop.
						default:
						case TabOrientation.LeftTop:
						case TabOrientation.RightTop:
							tabItemRect = new Rectangle( itemRect.X, itemRect.Y, size.Width, size.Height );
							rect.Height -= size.Height;
							rect.Y += size.Height;
							break;
					}

					// Across the row, the tab is aligned to the side facing the client area, so
					// shorter tabs still touch it. Top tabs are aligned to the bottom and left
					// tabs to the right.
					switch ( tabOrientationResolved )
					{
						case TabOrientation.TopLeft:
						case TabOrientation.TopRight:
							DrawUtility.AdjustVAlign( VAlign.Bottom, ref tabItemRect, itemRect );
							break;
						case TabOrientation.LeftTop:
						case TabOrientation.LeftBottom:
							DrawUtility.AdjustHAlign( HAlign.Right, ref tabItemRect, itemRect );
							break;
						case TabOrientation.BottomLeft:
						case TabOrientation.BottomRight:
							DrawUtility.AdjustVAlign( VAlign.Top, ref tabItemRect, itemRect );
							break;
						case TabOrientation.RightTop:
						case TabOrientation.RightBottom:
							DrawUtility.AdjustHAlign( HAlign.Left, ref tabItemRect, itemRect );
							break;
					}

					// move the element to the new location (size stays the same)
					tabElement.Rect = tabItemRect;

					// The first forward tab is always kept even if it does not fit. Later tabs and
					// all reversed tabs must fit when partial tabs are off.
					if ( numberTabsLayedOut > 0 || useReversedDirection )
					{
						// if the whole tab doesn't fit and partial tabs are disabled,
						// do not show the tab.
						//
						if ( !showPartialTabs && tabItemRect != Rectangle.Intersect( originalRect, tabItemRect ) )
						{
							if ( tabElement == selectedTabElement )
								selectedTabElement = null;

							continue;
						}
					}

					// A tab outside the clip area is counted, so the next tab still gets a
					// separator, but it gets no child element.
					if ( !tabItemRect.IntersectsWith( clipRect ) )
					{
						// record the fact that at least one tab wasn't
						// shown on this bar...
						//
						if ( tabElement == selectedTabElement )
							selectedTabElement = null;

						numberTabsLayedOut++;
						continue;
					}

					// initialize new tab data...
					tabElement.ToolTipItem = tabManager.ToolTipProvider;

					TabHighlightUIElement hotTrackElement;
					// The highlight element is reused only if one with this tab as its context is
					// found among the old children.
					if ( currentTab == hotTabItem )
					{
						hotTrackElement = UIElement.ExtractExistingElement(
							oldElements, typeof( TabHighlightUIElement ), 
							true, currentTab ) as TabHighlightUIElement;

						if (hotTrackElement == null )
							hotTrackElement = new TabHighlightUIElement( this, currentTab, tabManager );

						// The highlight is derived from the tab rect: widened across by the side
						// border width and trimmed on the outer edge. Example: top tabs with rect
						// X 10, Y 0, 60x20, left border 1 and top border 2 give X 9, width 62, Y
						// 2, height 18.
						Rectangle hotTrackRect = tabElement.Rect;
						switch ( tabOrientationResolved )
						{
							case TabOrientation.TopLeft:
							case TabOrientation.TopRight:
								int topSize = tabManager.TabBorderWidths.Top;
								hotTrackRect.Inflate( tabManager.TabBorderWidths.Left, 0 );
								hotTrackRect.Height -= topSize;
								hotTrackRect.Y += topSize;
								break;
							case TabOrientation.BottomLeft:
							case TabOrientation.BottomRight:
								int bottomSize = tabManager.TabBorderWidths.Bottom;
								hotTrackRect.Inflate( tabManager.TabBorderWidths.Left, 0 );
								hotTrackRect.Height -= bottomSize;
								hotTrackRect.Y -= bottomSize;
								break;
							case TabOrientation.LeftTop:
							case TabOrientation.LeftBottom:
								int leftSize = tabManager.TabBorderWidths.Left;
								hotTrackRect.Inflate( 0, tabManager.TabBorderWidths.Top );
								hotTrackRect.Width -= leftSize;
								hotTrackRect.X += leftSize;
								break;
							case TabOrientation.RightTop:
							case TabOrientation.RightBottom:
								int rightSize = tabManager.TabBorderWidths.Right;
								hotTrackRect.Inflate( 0, tabManager.TabBorderWidths.Bottom );
								hotTrackRect.Width -= rightSize;
								hotTrackRect.X -= rightSize;
								break;
						}
						hotTrackElement.Rect = hotTrackRect;
					}
					else
					{
						hotTrackElement = null;
					}

					// Reversed-pass elements are appended to the end, while forward ones go to the
					// front. In both passes a highlight comes just before its tab in the child
					// list.
					if ( useReversedDirection )
					{
						if ( hotTrackElement != null )
							this.ChildElements.Add( hotTrackElement );

						this.ChildElements.Add( tabElement );
					}
					else
					{
						if ( hotTrackElement == null )
							this.ChildElements.Insert( 0, tabElement );
						else
						{
							this.ChildElements.Insert( 0, hotTrackElement );
							this.ChildElements.Insert( 1, tabElement );
						}
					}

					numberTabsLayedOut++;
				}
			}

			// allow the selected tab to overlap the other tabs...
			if ( selectedTabElement != null )
			{
				// Moving the selected tab to the end of the child list puts it after every other
				// tab, separator and highlight.
				if ( tabManager.AdjustSelectedTabItemZOrder )
				{
					this.ChildElements.Remove( selectedTabElement );
					this.ChildElements.Add( selectedTabElement );
				}

				// Widens the selected tab along the row by both overlaps, with the "before" side
				// chosen by orientation as for the space trim. Example: TopLeft, before 2, after
				// 3, X 50, width 60 gives X 48, width 65.
				Rectangle selectedTabRect = selectedTabElement.Rect;

				if ( isVerticalTab )
				{
					// For bottom-anchored vertical rows the "after" overlap sits above the tab.
					if ( tabOrientationResolved == TabOrientation.LeftBottom
						|| tabOrientationResolved == TabOrientation.RightBottom )
					{
						selectedTabRect.Y -= tabManager.SelectedTabOverlapAfter;
					}
					else
					{
						selectedTabRect.Y -= tabManager.SelectedTabOverlapBefore;
					}
					selectedTabRect.Height += tabManager.SelectedTabOverlapBefore + tabManager.SelectedTabOverlapAfter;
				}
				else
				{
					// For left-anchored horizontal rows the "before" overlap sits to the left of
					// the tab.
					if ( tabOrientationResolved == TabOrientation.TopLeft
						|| tabOrientationResolved == TabOrientation.BottomLeft )
					{
						selectedTabRect.X -= tabManager.SelectedTabOverlapBefore;
					}
					else
					{
						selectedTabRect.X -= tabManager.SelectedTabOverlapAfter;
					}
					selectedTabRect.Width += tabManager.SelectedTabOverlapBefore + tabManager.SelectedTabOverlapAfter;
				}

				selectedTabElement.Rect = selectedTabRect;
			}

		}

		/// <summary>
		/// Does nothing, so no back color is drawn.
		/// </summary>
		/// <param name="drawParams">The UIElementDrawParams used to draw this element.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>
		/// Returns the associated tab item UI element.
		/// </summary>
		/// <param name="tab">The Tab to get the element for.</param>
		/// <param name="oldElements">A collection of elements to recycle</param>
		/// <returns>TabItemUIElement</returns>
		private UIElement GetTabElement( ITabItem tab, UIElementsCollection oldElements )
		{
			// Looks for an old element of the type the TabManager uses for this tab, with this tab
			// as its context. GetTabItemUIElement receives that element, which may be null,
			// together with the tab's state.
			TabManager tabManager = this.TabManager;
			UIElement returnElement = null;
			if ( oldElements != null )
				returnElement = UIElement.ExtractExistingElement( oldElements, tabManager.GetTabItemUIElementType(tab), true, tab ) as UIElement;

			return tabManager.GetTabItemUIElement( tab, this, returnElement, tabManager.GetTabItemState( tab ) );
		}


		/// <summary>
		/// Must be called before PositionChildElements; otherwise the row lays out no tabs.
		/// </summary>
		internal void Initialize( ITabItem firstDisplayedTab )
		{
			this.firstDisplayedTabItem = firstDisplayedTab;
		}

	}
}
