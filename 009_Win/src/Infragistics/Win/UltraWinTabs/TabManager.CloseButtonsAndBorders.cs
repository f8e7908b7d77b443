/*
 * Part of TabManager that resolves per-tab layout settings, moves between rows of a multi-row tab
 * strip and draws tab borders for each tab style. The resolved properties turn provider settings
 * into concrete values: orientation flags, a minimum tab width and close button visibility and
 * placement. The row helpers work on the provider's Tabs list and GetTabItemRowNumber, with rows
 * numbered from 1, and CanSpin uses the same row numbers to enable the scroll buttons.
 * DrawTabBorders switches on StyleResolved and returns whether it handled the border. The Wizard
 * and VisualStudio2005 styles use CalculateBorderDrawInfo to reduce a non-selected tab to a single
 * separator line. Shared state read here includes hotTrackTabItem, selectedTabItem,
 * cachedTabRowHeight and tabGroupUIElement.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using System.Runtime.InteropServices;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// Bundles together various elements, enabling the elements to provide context to each other. In general, 
	/// the methods and properties are for internal use only.
	/// </summary>
	public partial class TabManager : SubObjectBase, IToolTipItem
	{
		#region Public Properties

		#region IsVerticalTab

		/// <summary>
		/// Convenience property that returns true if TabOrientationResolved was LeftBottom, LeftTop, RightBottom, RightTop.
		/// </summary>
		protected internal bool IsVerticalTab
		{
			get
			{
				// Only the four side orientations (Left* and Right*) count as vertical; every Top*
				// and Bottom* orientation, and any other value, gives false.
				switch (this.TabOrientationResolved)
				{
					case TabOrientation.LeftBottom:
					case TabOrientation.LeftTop:
					case TabOrientation.RightBottom:
					case TabOrientation.RightTop:
						return true;
					default:
						return false;
				}
			}
		}

		#endregion // IsVerticalTab

		#region IsVerticalText

		/// <summary>
		/// Convenience property that returns true if TextOrientationResolved was VerticalLeftFacingLeft or VerticalLeftFacingRight.
		/// </summary>
		protected internal bool IsVerticalText
		{
			get
			{
				// Only the two vertical text orientations are matched here, whichever way the text
				// faces.
				switch (this.TextOrientationResolved)
				{
					case TextOrientation.VerticalLeftFacingLeft:
					case TextOrientation.VerticalLeftFacingRight:
						return true;
					default:
						return false;
				}
			}
		}

		#endregion // IsVerticalText

		#region IsRotatedText

		/// <summary>
		/// Convenience property that returns true if TextOrientationResolved was HorizontalRightAligned or VerticalLeftFacingRight.
		/// </summary>
		protected internal bool IsRotatedText
		{
			get
			{
				// This pairs one horizontal and one vertical orientation because both are drawn
				// turned the other way from their left-facing counterparts.
				switch (this.TextOrientationResolved)
				{
					case TextOrientation.HorizontalRightAligned:
					case TextOrientation.VerticalLeftFacingRight:
						return true;
					default:
						return false;
				}
			}
		}

		#endregion // IsRotatedText

		#region MinTabWidthResolved 

		/// <summary>
		/// Returns the resolved MinTabWidth.
		/// </summary>
		internal int MinTabWidthResolved
		{
			get
			{
				// A provider value of zero or less falls back to 6 pixels.
				int minWidth = this.tabProvider.MinTabWidth;
				if (minWidth <= 0)
					minWidth = 6;

				// A negative spacing makes neighbouring tabs overlap, so the width is raised until
				// at least 2 pixels stay outside the overlap. Example: width 6 and spacing -5 give
				// 6 + -5 = 1, which is below 2, so the width becomes 2 - (-5) = 7.
				int spacing = this.InterTabSpacingResolved;
				if (spacing < 0 && minWidth + spacing < 2)
					minWidth = 2 - spacing;

				return minWidth;
			}
		}

		#endregion // MinTabWidthResolved 
    
		#endregion // Public Properties
		#region Methods

		#region Internal Methods

		#region GetCloseButtonTabOrientation

		/// <summary>
		/// Maps the text orientation and the close button alignment to the orientation used to
		/// place the close button. For any alignment other than BeforeContent,
		/// HorizontalLeftAligned gives TopLeft; BeforeContent swaps it to TopRight. The other text
		/// orientations flip the same way, and an unlisted text orientation always gives TopLeft.
		/// </summary>
		internal TabOrientation GetCloseButtonTabOrientation(ITabItem tab)
		{
			TextOrientation textOrientation = this.TextOrientationResolved;
			TabCloseButtonAlignment closeButtonAlignment = this.GetCloseButtonAlignmentResolved(tab);

			switch (textOrientation)
			{
				case TextOrientation.HorizontalLeftAligned:
					return closeButtonAlignment != TabCloseButtonAlignment.BeforeContent ? TabOrientation.TopLeft : TabOrientation.TopRight;
				case TextOrientation.HorizontalRightAligned:
					return closeButtonAlignment != TabCloseButtonAlignment.BeforeContent ? TabOrientation.TopRight : TabOrientation.TopLeft;
				case TextOrientation.VerticalLeftFacingLeft:
					return closeButtonAlignment != TabCloseButtonAlignment.BeforeContent ? TabOrientation.LeftTop : TabOrientation.LeftBottom;
				case TextOrientation.VerticalLeftFacingRight:
					return closeButtonAlignment != TabCloseButtonAlignment.BeforeContent ? TabOrientation.LeftBottom : TabOrientation.LeftTop;
				default:
					return TabOrientation.TopLeft;
			}
		}

		#endregion // GetCloseButtonTabOrientation

		#region GetCloseButtonVisibilityResolved

		/// <summary>
		/// Returns the resolved TabCloseButtonVisibility.
		/// </summary>
		internal TabCloseButtonVisibility GetCloseButtonVisibilityResolved(ITabItem tab)
		{
			// Default is treated as Always, so callers never see Default; every other value passes
			// through unchanged.
			TabCloseButtonVisibility visibility = this.GetCloseButtonVisibility(tab);

			if (visibility == TabCloseButtonVisibility.Default)
				return TabCloseButtonVisibility.Always;
			else
				return visibility;
		}
    
		#endregion // GetCloseButtonVisibilityResolved

		#region GetFirstTabOnNextRow




		/// <summary>
		/// Returns the first visible tab after firstTabOnRow whose row number is one higher, or
		/// null when no such tab exists. This happens, for example, on the last row without
		/// wrapping.
		/// </summary>
		internal ITabItem GetFirstTabOnNextRow(ITabItem firstTabOnRow)
		{
			int tabRowCount = this.TabRowCount;

			// If the tab row count is less than 2
			// then we don't display any scroll buttons.
			//
			if ( tabRowCount < 2 )
				return null;

			// Rows are numbered from 1. Scanning starts just past the given tab because tabs on
			// later rows follow it in the Tabs list.
			int nextRow = this.GetTabItemRowNumber(firstTabOnRow) + 1;
			int startIndex = firstTabOnRow.Index + 1;

			// Under ScrollRowWrap, stepping past the last row goes back to row 1 and scans the
			// whole list from index 0. Example: with 3 rows and a tab on row 3, nextRow becomes 1
			// and startIndex 0.
			if (nextRow > tabRowCount && this.MultiRowSelectionStyleResolved == MultiRowSelectionStyle.ScrollRowWrap)
			{
				nextRow = 1;
				startIndex = 0;
			}

			IList tabsList = this.TabProvider.Tabs;

			for (int i = startIndex; i < tabsList.Count; i++)
			{
				ITabItem itab = tabsList[i] as ITabItem;
				// Hidden tabs and entries that are not ITabItem are skipped, so they can never be
				// returned.
				if (null != itab && itab.Visible)
				{
					int tabRowNumber = this.GetTabItemRowNumber(itab);
					if (tabRowNumber == nextRow)
						return itab;
				}
			}

			return null;
		}
		#endregion // GetFirstTabOnNextRow




		#region GetFirstTabOnPreviousRow




		/// <summary>
		/// Scans backward from the tab before firstTabOnRow and returns the first visible tab found
		/// on the row one lower. Because the scan runs downward, this is the highest-indexed such
		/// tab. The method returns null when no tab matches.
		/// </summary>
		internal ITabItem GetFirstTabOnPreviousRow(ITabItem firstTabOnRow)
		{
			int tabRowCount = this.TabRowCount;

			// If the tab row count is less than 2
			// then we don't display any scroll buttons.
			//
			if (tabRowCount < 2)
				return null;

			int previousRow = this.GetTabItemRowNumber(firstTabOnRow) - 1;
			int startIndex = firstTabOnRow.Index - 1;

			IList tabsList = this.TabProvider.Tabs;

			// Under ScrollRowWrap, stepping below row 1 moves to the last row and restarts the
			// backward scan from the end of the list.
			if (previousRow <= 0 && this.MultiRowSelectionStyleResolved == MultiRowSelectionStyle.ScrollRowWrap)
			{
				previousRow = tabRowCount;
				startIndex = tabsList.Count - 1;
			}

			for (int i = startIndex; i >= 0; i--)
			{
				ITabItem itab = tabsList[i] as ITabItem;
				if (null != itab && itab.Visible)
				{
					int tabRowNumber = this.GetTabItemRowNumber(itab);
					if (tabRowNumber == previousRow)
						return itab;
				}
			}

			return null;
		}
		#endregion // GetFirstTabOnPreviousRow




		#region RemoveTabPadding





		/// <summary>
		/// Adjusts the specified rect by removing tab padding.
		/// </summary>
		/// <param name="rect"></param>
		internal void RemoveTabPadding(ref Rectangle rect)
		{
			// Example: padding of 3 by 2 turns a 100 by 20 rect at (0,0) into a 94 by 16 rect at
			// (3,2), because Inflate works on both sides.
			Size padding = this.TabProvider.TabPadding;
			rect.Inflate(-padding.Width, -padding.Height);
		}
		#endregion // RemoveTabPadding




		#region SetHotTrackTabItem





		/// <summary>
		/// Stores the hot-tracked tab and repaints only when it actually changes. Passing null
		/// clears hot tracking.
		/// </summary>
		internal void SetHotTrackTabItem(ITabItem tabItem)
		{
			ITabItem newHotTrackTabItem = tabItem;

			if (newHotTrackTabItem != this.hotTrackTabItem)
			{
				this.hotTrackTabItem = newHotTrackTabItem;

				// Child elements are dirtied only when a group element exists and the style uses a
				// highlight element; otherwise the new hot tab is only recorded.
				if (null != this.tabGroupUIElement && this.UsesTabHighlightElement)
				{
					this.tabGroupUIElement.DirtyChildElements(true);
				}
			}
		}
		#endregion // SetHotTrackTabItem




		#region ShowCloseButton





		/// <summary>
		/// CanShowCloseButton is checked first and can veto the button for any tab. A null tab then
		/// counts as showing it, and only the WhenSelected and WhenSelectedOrHotTracked settings
		/// depend on the tab's state.
		/// </summary>
		internal bool ShowCloseButton(ITabItem tab)
		{
			if (!this.CanShowCloseButton(tab))
				return false;

			if (null == tab)
				return true;

			TabCloseButtonVisibility visibility = this.GetCloseButtonVisibilityResolved(tab);

			switch (visibility)
			{
				case TabCloseButtonVisibility.WhenSelected:
				case TabCloseButtonVisibility.WhenSelectedOrHotTracked:
					// The state is read from the provider. Selected is enough for both settings,
					// while Hot is accepted only for WhenSelectedOrHotTracked.
					TabState state = this.TabProvider.GetTabItemState( tab );
					if ((state & TabState.Selected) == TabState.Selected)
						return true;

					if (visibility == TabCloseButtonVisibility.WhenSelectedOrHotTracked && (state & TabState.Hot) == TabState.Hot)
						return true;

					return false;
				default:
					return true;
			}
		}
		#endregion // ShowCloseButton




		#region ShowTabListContextMenu




		internal void ShowTabListContextMenu(Control control, Point pointToShowMenu)
		{
			// The item disposal runs after Show returns, so the items are in place while the menu
			// is open.
			this.TabListContextMenu.Show(control, pointToShowMenu);

			// Dispose the items so shortcuts don't work after the menu is displayed.
			//
			this.DisposeTabListMenuItems(true);
		}
		#endregion // ShowTabListContextMenu




		#region GetSpinScrollButtonText




		/// <summary>
		/// Translates a spin button's direction and type into a ScrollType and returns its
		/// localized text. Any scroll type not listed gives an empty string.
		/// </summary>
		internal string GetSpinScrollButtonText(SpinScrollButtonUIElement scrollButton)
		{
			ScrollType scrollType = this.GetScrollType(scrollButton.Direction, scrollButton.SpinButtonType);
			switch (scrollType)
			{
				case ScrollType.Next:
					return SR.GetString("TabManagerScrollNext");					
				case ScrollType.Previous:
					return SR.GetString("TabManagerScrollPrevious");					
				case ScrollType.NextPage:
					return SR.GetString("TabManagerScrollNextPage");					
				case ScrollType.PreviousPage:
					return SR.GetString("TabManagerScrollPreviousPage");					
				case ScrollType.First:
					return SR.GetString("TabManagerScrollFirst");					
				case ScrollType.Last:
					return SR.GetString("TabManagerScrollLast");					
				default:
					return string.Empty;
			}
		}

		#endregion // GetSpinScrollButtonText 

		#endregion Internal Methods

		#region Protected Methods

		#region AutoSelectTab

		/// <summary>
		/// Selects the specified tab.
		/// </summary>
		/// <param name="tab"></param>
		/// <remarks>
		/// <p class="body">A tab is automatically selected when the user clicks the mouse on the tab, presses the spacebar when the tab has focus, or after the delay set in <see cref="UltraTabControl.AutoSelectDelay"/> elapses while the user hovers over the tab with the mouse.</p> 
		/// <p class="body">Calling AutoSelectTab sets the specified tab as the <see cref="SelectedTabItem"/>.</p> 
		/// </remarks>
		protected internal virtual void AutoSelectTab(ITabItem tab)
		{
			// A null tab is ignored, so the current selection is kept.
			if (null != tab)
				this.SelectedTabItem = tab;
		}

		#endregion // AutoSelectTab




		#region ButtonSize

		/// <summary>
		/// Returns the size of the next, previous etc. buttons that are displayed in the tab area.
		/// </summary>
		protected internal virtual System.Drawing.Size ButtonSize
		{
			get
			{
				// Width comes from the horizontal scroll bar height and height from the vertical
				// scroll bar width, so the buttons follow the system scroll bar metrics.
				return new Size(
					SystemInformation.HorizontalScrollBarHeight,
					SystemInformation.VerticalScrollBarWidth);
			}

		}
		#endregion // ButtonSize




		#region CanCloseTab





		/// <summary>
		/// Determines whether the close button on the specified tab is enabled. The default implementation always returns true.
		/// </summary>
		/// <param name="tab">The tab being examined.</param>
		protected internal virtual bool CanCloseTab(ITabItem tab)
		{
			// Derived managers can override this to disable the close button per tab.
			return true;
		}
		#endregion // CanCloseTab




		#region CanSpin





		/// <summary>
		/// Determines if spin buttons are enabled. 
		/// </summary>
		/// <param name="direction"></param>
		/// <param name="spinButtonType"></param>
		/// <returns></returns>
		protected internal virtual bool CanSpin(ScrollButton direction, SpinButtonTypes spinButtonType)
		{
			// With nothing displayed there is nothing to scroll, so every spin button is disabled.
			ITabItem firstTabItem = this.FirstDisplayedTabItem;
			if ( firstTabItem == null )
				return false;

			bool scrollBackButton = IsScrollBackButton(direction);

			if (this.IsMultiRowTabStyle)
			{
				switch ( this.MultiRowSelectionStyleResolved )
				{
					// In row-scrolling styles, the back button is enabled unless the first
					// displayed tab is on row 1, and the forward button unless it is on the last
					// row.
					case MultiRowSelectionStyle.ScrollRowWrap:
					case MultiRowSelectionStyle.ScrollRowSquish:
					{
						if ( scrollBackButton )
							return this.GetTabItemRowNumber(this.FirstDisplayedTabItem) != 1;
						else
							return this.GetTabItemRowNumber(this.FirstDisplayedTabItem) != this.TabRowCount;
					}
					// Item buttons follow the row rule above. Page buttons are enabled only when
					// there are more rows than are visible at once.
					case MultiRowSelectionStyle.ScrollRowByRow:
					{
						switch (spinButtonType)
						{
							case SpinButtonTypes.Previous:
							case SpinButtonTypes.Next:
							case SpinButtonTypes.NextOrPreviousItem:
								if ( scrollBackButton )
									return this.GetTabItemRowNumber(this.FirstDisplayedTabItem) != 1;
								else
									return this.GetTabItemRowNumber(this.FirstDisplayedTabItem) != this.TabRowCount;
							case SpinButtonTypes.NextPage:
							case SpinButtonTypes.PreviousPage:
							case SpinButtonTypes.NextOrPreviousPage:
								return this.TabRowCount > this.VisibleTabRowCount;
						}
						// Other spin button types, and multi-row styles not listed, fall through
						// to the single-row rule below.
						break;
					}
				}
			}
			// Single-row rule: scrolling back is possible while the first visible tab is out of
			// view, and scrolling forward while the last visible tab is out of view.
			if ( scrollBackButton )
				return !this.IsTabItemInView(this.FirstVisibleTabItem);
			else
				return !this.IsTabItemInView(this.LastVisibleTabItem);
		}

		#endregion // CanSpin

		#region CloseButtonClick


		/// <summary>
		/// Called when the close button of a tab is clicked.
		/// </summary>
		/// <param name="tab">The tab being closed.</param>
		/// <param name="reason">The reason that the tab is being closed - indicates whether the tab was closed from the close button, a context menu, or via the Control key.</param>
		protected internal virtual void CloseButtonClick(ITabItem tab, TabCloseReason reason)
		{
		}

		#endregion CloseButtonClick




		#region CreateNewTabAreaElement





		/// <summary>
		/// Method used to create a new TabGroupUIElement.
		/// </summary>
		/// <param name="parentElement"></param>
		/// <returns></returns>
		protected virtual TabGroupUIElement CreateNewTabAreaElement(UIElement parentElement)
		{
			// Derived managers can override this to supply their own tab group element.
			return new TabGroupUIElement(parentElement, this);
		}
		#endregion // CreateNewTabAreaElement




		#region CreateDragManager




		/// <summary>
		/// Create a new DragManager
		/// </summary>
		/// <returns></returns>
		protected virtual TabDragManager CreateDragManager()
		{
			return new TabDragManager(this);
		}
		#endregion // CreateDragManager

		#region CreateScrollBarInfo




		/// <summary>
		/// Creates ScrollBarInfo instance.
		/// </summary>
		/// <returns>New instance of ScrollBarInfo.</returns>
		protected virtual ScrollBarInfo CreateScrollBarInfo()
		{
			// Created with no owning control and no appearances, horizontal. Derived managers can
			// override this to supply a different instance.
			return new ScrollBarInfo(
				null, 
				Orientation.Horizontal,
				null);
		}

		#endregion // CreateScrollBarInfo

		#region DisplayTabClientEdge




		/// <summary>
		/// Determines whether the tab area should display the client edge. This is false for the Default, StateButtons and Wizard styles.
		/// </summary>
		protected internal bool DisplayTabClientEdge
		{
			get
			{
				// Any style not listed in either group also gives false.
				switch (this.StyleResolved)
				{
					case TabStyle.Default:
					case TabStyle.StateButtons:
					case TabStyle.XPButtons:
					case TabStyle.Wizard:
						return false;
					case TabStyle.PropertyPage:
					case TabStyle.PropertyPageSelected:
					case TabStyle.VisualStudio:
					case TabStyle.Flat:
					case TabStyle.Excel:
					case TabStyle.PropertyPageFlat:
					case TabStyle.PropertyPage2003:
					case TabStyle.Office2003:
					case TabStyle.VisualStudio2005:
					case TabStyle.Office2007Ribbon:
						return true;
				}
				return false;
			}
		}
		#endregion // DisplayTabClientEdge

		#region CalculateBorderDrawInfo

		/// <summary>
		/// Reduces a tab's border to one separator line. The rect is first shrunk by 2 pixels on
		/// the two edges across the tab strip, and those two sides are removed. Then one more side
		/// is dropped according to orientation. Example: for TopLeft with all four sides, Top and
		/// Bottom go, then Left goes, leaving a Right line inset 2 pixels at top and bottom.
		/// </summary>
		private void CalculateBorderDrawInfo(ref Border3DSide sides, ref Rectangle rect)
		{
			if (this.IsVerticalTab)
				rect.Inflate(-2, 0);
			else
				rect.Inflate(0, -2);

			if (this.IsVerticalTab)
				sides &= ~(Border3DSide.Left | Border3DSide.Right);
			else
				sides &= ~(Border3DSide.Top | Border3DSide.Bottom);

			// Right-aligned orientations keep the left side, top-anchored vertical ones keep the
			// bottom and bottom-anchored ones keep the top. Any other orientation keeps the right
			// side.
			switch (this.TabOrientationResolved)
			{
				case TabOrientation.TopRight:
				case TabOrientation.BottomRight:
					sides &= ~Border3DSide.Right;
					return;
				case TabOrientation.LeftTop:
				case TabOrientation.RightTop:
					sides &= ~Border3DSide.Top;
					return;
				case TabOrientation.LeftBottom:
				case TabOrientation.RightBottom:
					sides &= ~Border3DSide.Bottom;
					return;
			}

			sides &= ~Border3DSide.Left;
		}

		#endregion // CalculateBorderDrawInfo
    
		#region DrawTabBorders





		
        /// <summary>
		/// Called by the TabItemUIElement when its about to draw itself. Enables you to customize the fill and border for a given tab.
		/// </summary>
		/// <param name="tab">The tab whose borders are about to be drawn.</param>
		/// <param name="drawParams">Draw parameters containing information to be used when drawing the borders.</param>
		/// <returns>True if you've drawn the borders.</returns>
		protected internal virtual bool DrawTabBorders(ITabItem tab, ref UIElementDrawParams drawParams)
		{
			// Each handled style returns true, even when it chooses to draw nothing. Returning
			// false leaves the border to the default drawing.
			TabStyle style = this.StyleResolved;
			switch (style)
			{
				case TabStyle.PropertyPage:
				case TabStyle.PropertyPageSelected:
					// In PropertyPageSelected, a non-selected tab gets a border only while it is
					// hot-tracked and is the current hot-track tab; otherwise it returns true with
					// nothing drawn.
					if (style == TabStyle.PropertyPageSelected && tab != this.SelectedTabItem)
					{
						if (!tab.HotTrack || tab != this.HotTrackTabItem)
							return true;
					}
					// An empty 3D base color falls back to the back color.
					Color clrBackColor = drawParams.AppearanceData.BorderColor3DBase;

					if (clrBackColor == Color.Empty)
						clrBackColor = drawParams.AppearanceData.BackColor;

					this.DrawPropertyTab(this.TabOrientationResolved, drawParams.Element.Rect, ref drawParams, clrBackColor, tab);

					return true;

				case TabStyle.Wizard:
					UIElement tabItemUIElement = drawParams.Element;
					Border3DSide		borders = tabItemUIElement.BorderSides;
					Rectangle			rect = tabItemUIElement.Rect;
					// A non-selected wizard tab is drawn only as a separator line.
					if (tab != this.SelectedTabItem)
					{
						ITabItem			prevTab = GetPreviousVisibleTabItem(this.SelectedTabItem);
						// The tab just before the selected one on the same row is skipped when
						// tabs touch (spacing 0), because the selected tab's own border already
						// occupies that edge.
						bool skipDrawing = (prevTab != null 
							&& tab == prevTab
							&& this.GetTabItemRowNumber(tab) == this.GetTabItemRowNumber(this.SelectedTabItem));

						if (skipDrawing && this.InterTabSpacingResolved == 0)
							return true;

						CalculateBorderDrawInfo(ref borders, ref rect);

						drawParams.DrawBorders(UIElementBorderStyle.Solid,
							borders,
							drawParams.AppearanceData.BorderColor,
							rect,
							drawParams.InvalidRect);

						return true;

					}
					Color clrBaseColor = drawParams.AppearanceData.BorderColor3DBase;
					
					if (clrBaseColor == Color.Empty)
						clrBaseColor = drawParams.AppearanceData.BackColor;
					
					// When the base color is the system Control color, the system dark and light
					// colors are used directly instead of colors derived from it.
					bool bIsControl = clrBaseColor == SystemColors.Control;

					Color border3DDarkColor;
					if (!bIsControl)
						border3DDarkColor = Infragistics.Win.DrawUtility.DarkDark(clrBaseColor);
					else
						border3DDarkColor = SystemColors.ControlDarkDark;

					Color border3DLightColor;
					if (!bIsControl)
						border3DLightColor = Infragistics.Win.DrawUtility.LightLight(clrBaseColor);
					else
						border3DLightColor = SystemColors.ControlLightLight;

					// The dark color goes on the right and bottom sides and the light color on the
					// left and top, giving the selected tab a raised look.
					drawParams.DrawBorders(UIElementBorderStyle.Solid, borders & ~(Border3DSide.Left | Border3DSide.Top), 
						border3DDarkColor, 
						rect, 
						drawParams.InvalidRect);
				
					drawParams.DrawBorders(UIElementBorderStyle.Solid, borders & ~(Border3DSide.Bottom | Border3DSide.Right), 
						border3DLightColor, 
						rect, 
						drawParams.InvalidRect);
				
					return true;

				case TabStyle.Excel:
					// The Excel style draws a border only when the next visible tab exists, is in
					// view and is on the same row. Otherwise it returns false and leaves the
					// border to the default drawing.
					ITabItem nextTab = this.GetNextVisibleTabItem(tab);
					if (nextTab == null
						|| !this.IsTabItemInView(nextTab, false)
						|| this.GetTabItemRowNumber(tab) != this.GetTabItemRowNumber(nextTab)
					   )
						return false;

					tabItemUIElement	= drawParams.Element;
					rect				= tabItemUIElement.Rect;
					UIElementBorderStyle borderStyle		= tabItemUIElement.BorderStyle;
					borders				= tabItemUIElement.BorderSides;
					drawParams.DrawBorders(borderStyle, 
						borders, 
						drawParams.AppearanceData.BorderColor,
						rect, 
						drawParams.InvalidRect);

					return true;
				case TabStyle.Flat:
					Color borderColor = drawParams.AppearanceData.BorderColor;
					// An empty border color falls back to the fore color.
					if (borderColor.IsEmpty)
						borderColor = drawParams.AppearanceData.ForeColor;

					Pen pen = drawParams.GetPen(DrawCache.PenType.Solid, borderColor);

					Graphics g = drawParams.Graphics;
					Rectangle clip = drawParams.InvalidRect;
					Rectangle rTab = drawParams.Element.Rect;

					// Right and bottom are reduced by 1 so the lines run on the last pixel inside
					// the rect.
					int bottom = rTab.Bottom - 1;
					int top = rTab.Top;
					int left = rTab.Left;
					int right = rTab.Right - 1;

					// The clip passed to DrawLine is one pixel larger than the invalid rect on
					// each side.
					clip.Inflate(1, 1);

					// The smoothing and pixel offset modes are saved before anti-aliased drawing
					// and restored afterwards, so the shared Graphics is left as it was.
					SmoothingMode oldSmoothMode = g.SmoothingMode;
					PixelOffsetMode oldPixelMode = g.PixelOffsetMode;
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.PixelOffsetMode = PixelOffsetMode.None;

					// Draws a trapezoid outline with 8-pixel slanted ends and the open side toward
					// the content. Example: a top tab 40 pixels wide slants from (left, bottom) to
					// (left+7, top), runs along the top from left+8 to right-9, and slants down
					// from right-8 to right. The straight middle segment is drawn only when the
					// tab is longer than 16 pixels.
					switch (this.TabOrientationResolved)
					{
						case TabOrientation.LeftBottom:
						case TabOrientation.LeftTop:
							DrawLine(g, clip, pen, right, top, left, top + 8);
							
							if (rTab.Height > 16)
							{
								DrawLine(g, clip, pen, left, top + 9, left, bottom - 9);
							}

							DrawLine(g, clip, pen, left, bottom - 8, right, bottom);
							break;
						case TabOrientation.RightBottom:
						case TabOrientation.RightTop:
							DrawLine(g, clip, pen, left, top, right, top + 8);
							
							if (rTab.Height > 16)
							{
								DrawLine(g, clip, pen, right, top + 9, right, bottom - 9);
							}

							DrawLine(g, clip, pen, right, bottom - 8, left, bottom);
							break;
						case TabOrientation.BottomLeft:
						case TabOrientation.BottomRight:
							DrawLine(g, clip, pen, left, top, left + 7, bottom);
							
							if (rTab.Width > 16)
							{
								DrawLine(g, clip, pen, left + 8, bottom, right - 9, bottom);
							}

							DrawLine(g, clip, pen, right - 8, bottom, right, top);
							break;
						default:
							DrawLine(g, clip, pen, left, bottom, left + 7, top);
							
							if (rTab.Width > 16)
							{
								DrawLine(g, clip, pen, left + 8, top, right - 9, top);
							}
							
							DrawLine(g, clip, pen, right - 8, top, right, bottom);
							break;
					}

					g.SmoothingMode = oldSmoothMode;
					g.PixelOffsetMode = oldPixelMode;
					return true;
				case TabStyle.PropertyPageFlat:
					Color borderColor2 = drawParams.AppearanceData.BorderColor;

					if (borderColor2.IsEmpty)
						borderColor2 = drawParams.AppearanceData.ForeColor;

					Pen pen2 = drawParams.GetPen(DrawCache.PenType.Solid, borderColor2);

					Graphics g2 = drawParams.Graphics;
					Rectangle clip2 = drawParams.InvalidRect;
					Rectangle rTab2 = drawParams.Element.Rect;

					SmoothingMode oldSmoothMode2 = g2.SmoothingMode;
					PixelOffsetMode oldPixelMode2 = g2.PixelOffsetMode;
					g2.SmoothingMode = SmoothingMode.AntiAlias;
					g2.PixelOffsetMode = PixelOffsetMode.None;

					GraphicsPath path2 = null;
					// Each orientation lengthens the rect by one pixel toward the content side and
					// trims a pixel on the other axis. The path rounds only the outer corners with
					// radius 5. Example: a top tab gets Height + 1 and Width - 1, with rounded top
					// corners.
					switch (this.TabOrientationResolved)
					{
						case TabOrientation.LeftBottom:
						case TabOrientation.LeftTop:
							rTab2.Width = rTab2.Width + 1;
							rTab2.Height = rTab2.Height - 1;
							path2 = DrawUtility.GetRoundedRectPath(rTab2, 5, Corners.Left);
							break;
						case TabOrientation.RightBottom:
						case TabOrientation.RightTop:
							rTab2.X = rTab2.X - 1;
							rTab2.Height = rTab2.Height - 1;
							path2 = DrawUtility.GetRoundedRectPath(rTab2, 5, Corners.Right);
							break;
						case TabOrientation.BottomLeft:
						case TabOrientation.BottomRight:
							rTab2.Y = rTab2.Y - 1;
							rTab2.Width = rTab2.Width - 1;
							path2 = DrawUtility.GetRoundedRectPath(rTab2, 5, Corners.Bottom);
							break;
						default:
							rTab2.Height = rTab2.Height + 1;
							rTab2.Width = rTab2.Width - 1;
							path2 = DrawUtility.GetRoundedRectPath(rTab2, 5, Corners.Top);
							break;
					}
					g2.DrawPath(pen2, path2);
					// The path is disposed right after drawing because it is created for this call
					// only.
					path2.Dispose();

					g2.SmoothingMode = oldSmoothMode2;
					g2.PixelOffsetMode = oldPixelMode2;

					return true;

				case TabStyle.PropertyPage2003:
					Graphics gfx = drawParams.Graphics;
					SmoothingMode smPrev = gfx.SmoothingMode;
					PixelOffsetMode pmPrev = gfx.PixelOffsetMode;
					gfx.PixelOffsetMode = PixelOffsetMode.None;

					Region oldClip = null;
					Region newClip = null;
					try
					{
						// Anti-aliasing is turned on only while a drag is being started; otherwise
						// the current smoothing mode is kept.
						if (this.IsInitiatingDrag)
							gfx.SmoothingMode = SmoothingMode.AntiAlias;

						// Drawing is clipped to the element's ClipRect. The finally block restores
						// the previous clip and disposes both regions even if drawing throws.
						oldClip = gfx.Clip;                    
						newClip = new Region(drawParams.Element.ClipRect);
						gfx.Clip = newClip;

						// The slope width of the tab edges is derived from the cached row height,
						// so every tab in a row gets the same slant.
						int slopeExtent = (int)TabUtilities.CalculatePropertyPage2003SlopeExtent( this.cachedTabRowHeight );

						TabUtilities.DrawPropertyPage2003TabBorder(ref drawParams,
							this.TabOrientationResolved,
							drawParams.Element.Rect, slopeExtent);
					}
					finally
					{
						if (null != newClip)
						{
							gfx.Clip = oldClip;
							newClip.Dispose();
						}

						if (null != oldClip)
							oldClip.Dispose();
					}

					gfx.PixelOffsetMode = pmPrev;
					gfx.SmoothingMode = smPrev;
					return true;

				case TabStyle.VisualStudio2005:
					Color borderColor3 = drawParams.AppearanceData.BorderColor;

					if (borderColor3 == Color.Empty)
						borderColor3 = drawParams.AppearanceData.BackColor;

					// The selected tab gets the full VS2005 shape; every other tab is drawn as a
					// separator line.
					if (this.selectedTabItem == tab)
						this.DrawVisualStudio2005Tab(this.TabOrientationResolved, drawParams.Element.Rect, ref drawParams, borderColor3, tab);
					else
					{

						// The same skip as the Wizard style: the tab before the selected one on
						// the same row draws nothing when the tabs touch.
						ITabItem	prevTab = GetPreviousVisibleTabItem(this.SelectedTabItem);
						bool skipDrawing = (prevTab != null 
							&& tab == prevTab
							&& this.GetTabItemRowNumber(tab) == this.GetTabItemRowNumber(this.SelectedTabItem));

						if (skipDrawing && this.InterTabSpacingResolved == 0)
							return true;

						tabItemUIElement	= drawParams.Element;
						borders				= tabItemUIElement.BorderSides;
						rect				= tabItemUIElement.Rect;

						CalculateBorderDrawInfo(ref borders, ref rect);

						// After CalculateBorderDrawInfo leaves one side, the last visible tab
						// drops that remaining side too, so no separator follows it. Example: for
						// TopLeft only Right is left, and the last tab removes Right as well.
						switch (this.TabOrientationResolved)
						{
							case TabOrientation.LeftTop:
							case TabOrientation.RightTop:
								if (this.GetNextVisibleTabItem(tab) == null)
									borders &= ~Border3DSide.Bottom;
								break;
							case TabOrientation.LeftBottom:
							case TabOrientation.RightBottom:
								if (this.GetNextVisibleTabItem(tab) == null)
									borders &= ~Border3DSide.Top;
								break;
							case TabOrientation.TopRight:
							case TabOrientation.BottomRight:
								if (this.GetNextVisibleTabItem(tab) == null)
									borders &= ~Border3DSide.Left;
								break;
							default:
								if (this.GetNextVisibleTabItem(tab) == null)
									borders &= ~Border3DSide.Right;
								break;
						}

						TabManager.DrawBorderForVS2005Tab(ref rect, ref drawParams, ref borders);
					}

					return true;

				case TabStyle.Office2007Ribbon:
					// Hot tracking counts only when the tab allows it and the provider reports the
					// Hot state.
					TabState tabState = this.TabProvider.GetTabItemState(tab);
					bool hotTrak = tab.HotTrack && ((tabState & TabState.Hot) != 0);
					bool tabIsSelected = (tabState & TabState.Selected) != 0;

					Color borderColor4 = drawParams.AppearanceData.BorderColor;
					if (hotTrak && !tabIsSelected)
					{
						// Use the border color set on the appearance of the tab regardless
						// of the hottrack state. Otherwise when you hot-track a tab, it changes color.
						//
						Color appearanceBorderColor = drawParams.AppearanceData.BorderColor;
						// For a hot, non-selected tab, the appearance's border color wins, with
						// the color table as fallback. Any other tab whose border color is empty
						// also takes the table color.
						borderColor4 = !appearanceBorderColor.IsEmpty
							? drawParams.AppearanceData.BorderColor
							: Office2007ColorTable.Colors.TabBorderColor;
					}
					else if (borderColor4.IsEmpty)
						borderColor4 = Office2007ColorTable.Colors.TabBorderColor;

					Rectangle tabRect = drawParams.Element.Rect;
					TabOrientation tabOrientation = this.TabOrientationResolved;

					// There are three drawn cases: selected and hot uses its own routine; selected
					// only uses the VS2005 shape plus an inner border; hot only uses an inner glow
					// under the VS2005 shape. A tab that is neither returns true with nothing
					// drawn.
					if (tabIsSelected)
					{
						if (hotTrak)
						{
							TabManager.DrawOffice2007RibbonSelectedHotTrackedTab(tabOrientation, tabRect, ref drawParams, tab);
						}
						else
						{
							this.DrawVisualStudio2005Tab(tabOrientation, tabRect, ref drawParams, borderColor4, tab, true);
							TabManager.DrawOffice2007RibbonSelectedInnerBorder(tabOrientation, tabRect, ref drawParams);
						}
					}
					else if (hotTrak)
					{
						DrawOffice2007RibbonNonSelectedInnerGlow(tabOrientation, tabRect, ref drawParams);
						this.DrawVisualStudio2005Tab(tabOrientation, tabRect, ref drawParams, borderColor4, tab, true);
					}

					return true;

			}

			return false;
		}
		#endregion // DrawTabBorders





		#region DrawOffice2007RibbonNonSelectedInnerGlow

		/// <summary>
		/// Draws three lines one pixel inside the tab edge, in the table's inner glow color,
		/// leaving the side toward the content open. Example: a top tab gets left, top and right
		/// lines and no bottom line. Unlisted orientations draw nothing.
		/// </summary>
		private static void DrawOffice2007RibbonNonSelectedInnerGlow(TabOrientation tabOrientation, Rectangle rect, ref UIElementDrawParams drawParams)
		{
			Graphics graphics = drawParams.Graphics;

			Color borderColor = Office2007ColorTable.Colors.TabNonSelectedInnerGlowBorderColor;
			Rectangle clip = drawParams.InvalidRect;

			Pen pen = drawParams.GetPen(DrawCache.PenType.Solid, borderColor);

			switch (tabOrientation)
			{
				case TabOrientation.TopLeft:
				case TabOrientation.TopRight:
					// The left and right lines span from Top + 1 to Bottom - 1, and the top line
					// runs between them from Left + 2 to Right - 3 so the lines do not overlap at
					// the corners.
					DrawLine(graphics, clip, pen, new Point(rect.Left + 1, rect.Top + 1), new Point(rect.Left + 1, rect.Bottom - 1));
					DrawLine(graphics, clip, pen, new Point(rect.Left + 2, rect.Top + 1), new Point(rect.Right - 3, rect.Top + 1));
					DrawLine(graphics, clip, pen, new Point(rect.Right - 2, rect.Bottom - 1), new Point(rect.Right - 2, rect.Top + 1));
					break;
				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:
					// For bottom tabs the vertical lines start at Top itself, and the horizontal
					// line sits at Bottom - 2.
					DrawLine(graphics, clip, pen, new Point(rect.Left + 1, rect.Top), new Point(rect.Left + 1, rect.Bottom - 1));
					DrawLine(graphics, clip, pen, new Point(rect.Right - 2, rect.Bottom - 1), new Point(rect.Right - 2, rect.Top));
					DrawLine(graphics, clip, pen, new Point(rect.Left + 2, rect.Bottom - 2), new Point(rect.Right - 3, rect.Bottom - 2));
					break;
				case TabOrientation.LeftBottom:
				case TabOrientation.LeftTop:
					// For left tabs the horizontal lines reach Right - 1, and the vertical line is
					// shortened to Top + 2 through Bottom - 3 so it stays between them.
					DrawLine(graphics, clip, pen, new Point(rect.Left + 2, rect.Top + 1), new Point(rect.Right - 1, rect.Top + 1));
					DrawLine(graphics, clip, pen, new Point(rect.Left + 1, rect.Top + 2), new Point(rect.Left + 1, rect.Bottom - 3));
					DrawLine(graphics, clip, pen, new Point(rect.Left + 2, rect.Bottom - 2), new Point(rect.Right - 1, rect.Bottom - 2));
					break;
				case TabOrientation.RightBottom:
				case TabOrientation.RightTop:
					// For right tabs the lines mirror the left case: the horizontal lines start at
					// Left, and the vertical line sits at Right - 2.
					DrawLine(graphics, clip, pen, new Point(rect.Left, rect.Top + 1), new Point(rect.Right - 3, rect.Top + 1));
					DrawLine(graphics, clip, pen, new Point(rect.Right - 2, rect.Top + 2), new Point(rect.Right - 2, rect.Bottom - 3));
					DrawLine(graphics, clip, pen, new Point(rect.Left, rect.Bottom - 2), new Point(rect.Right - 3, rect.Bottom - 2));
					break;
				default:
					break;
			}

			return;
		}
		#endregion // DrawOffice2007RibbonNonSelectedInnerGlow

		#endregion // Protected Methods
		#endregion Methods
    }
}
