#region Using directives

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.Runtime.InteropServices;
    using System.Reflection;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Text;
	using System.Resources;
	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.AppStyling;

using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.WelviLia;

#endregion Using directives

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// Responsible for managing a set of tab items, all of which belong to a single ITabProvider object.
	/// </summary>
	/// <remarks>
	/// <p class="body">Several types of objects can provide instances of the <b>ITabProvider</b> interface, including the <see cref="Infragistics.Win.UltraWinTabControl.UltraTabControl"/>, <see cref="Infragistics.Win.UltraWinTabControl.UltraTabPageControl"/>, and <see cref="Infragistics.Win.UltraWinDock.ControlContainerTab"/>. To obtain the <b>TabManager</b> for a particular object, access the value of the <see cref="Infragistics.Win.UltraWinTabs.ITabProvider.TabManager"/> property for that object.</p>
	/// <seealso cref="Infragistics.Win.TextAlignment"/>
	/// <seealso cref="Infragistics.Win.HAlign"/>
	/// <seealso cref="Infragistics.Win.VAlign"/>
	/// <seealso cref="Infragistics.Win.TabItemShape"/>
	/// <seealso cref="Infragistics.Win.UltraWinTabs.TabsCollection"/>
	/// <seealso cref="Infragistics.Win.UltraWinTabs.TabItem"/>
	/// <seealso cref="Infragistics.Win.UltraWinTabs.ITabProvider"/>
	/// </remarks>
    public partial class TabManager : SubObjectBase, IToolTipItem
    {
		#region Event Handlers

		#region OnScrollBarScroll

		private void OnScrollBarScroll( object sender, ScrollEventArgs e )
		{
			// JJD 2/22/02 - Rewrote to handle new SMALL increment of 0 and LARGE increments.
			//
			int position			= Math.Abs( e.NewValue );

			// SSP 3/14/07 BR20792
			// 
			bool invertScrollBarValues = this.InvertScrollBarValues;

			switch ( e.Type )
			{
				case ScrollEventType.LargeDecrement:
					this.ScrollTabs( invertScrollBarValues ? ScrollType.Backward : ScrollType.Forward, 1 );
					break;

				case ScrollEventType.LargeIncrement:
					this.ScrollTabs( invertScrollBarValues ? ScrollType.Forward : ScrollType.Backward, 1 );
					break;

				case ScrollEventType.ThumbTrack:
					// A scroll event occurred on the scroll bar and we are not
					// invalidating the scroll bar. Now we need to actually
					// do something about it - i.e. change the tab position. We also
					// need to update the value of the scroll bar so that it stays
					// in sync with the offset of the tabview
					//
					ITabItem tab	= null;

					if ( this.IsMultiRowTabStyle )
					{
						tab	= this.GetFirstVisibleTabOnRow( position );
					}
					else
						tab	= this.GetTabItemAtPosition( position, 1, false );

					int scrollIncrement = 0;
					if ( null != this.firstDisplayedTabItem )
						scrollIncrement = tab.Index - this.firstDisplayedTabItem.Index;

					this.InitializeFirstDisplayedTabItem( tab, ScrollType.Other, scrollIncrement, true );
					break;

				case ScrollEventType.ThumbPosition:
				case ScrollEventType.First:
				case ScrollEventType.Last:
					break;

				case ScrollEventType.EndScroll:
					return;
			}

			// This block of code gets the right value to sync the scroll thumb position when
			// we process Thumb Events and make the thumb correspond to a tab boundary
			//
			if ( this.IsMultiRowTabStyle )
			{
				// SSP 6/28/06 BR13424
				// Use GetTabItemRowNumber since we need to sync the scroll bar
				// with the tab's position.
				// 
				position = this.GetTabItemRowNumber( this.FirstDisplayedTabItem );
			}
			else
			{
				// SSP 6/28/06 BR13424
				// Get the tab item's visible offset rather than just the
				// metrics offset. This is important when rendering fixed tabs.
				// 
				position = this.GetTabItemVisibleOffset( this.FirstDisplayedTabItem );
			}

			// SSP 3/14/07 BR20792
			// Some tab orientations require inversion of the scroll bar value.
			// 
			if ( this.InvertScrollBarValues )
				position = position * -1;

			e.NewValue = position;
		}

		#endregion //OnScrollBarScroll

		#endregion // Event Handlers

		#region Private Methods

		#region RepositionTabAfterSelection

		private void RepositionTabAfterSelection()
		{
			// JJD 7/9/02 - bug 982
			// The Wizard style always shows all tabs so there is no need to do 
			// this logic if the Wizard style is being used.
			//
			if ( null != this.selectedTabItem &&
					StyleResolved != TabStyle.Wizard )
			{
				if ( this.IsMultiRowTabStyle )
				{
					// JJD 6/21/06 BR13422
					// Use the MultiRowSelectionStyleResolved property rather than 
					// MultiRowSelectionStyle since the latter could be Default.
					// 
					switch ( this.MultiRowSelectionStyleResolved )
					{
						case MultiRowSelectionStyle.SelectedRowUnchanged:
							// If the row that the selected tab is on
							// is not the first row swap the order so
							// that it becomes the first row
							//
							this.SwapSelectedRow();
							break;

						case MultiRowSelectionStyle.SelectedTabUnchanged:
							// For this case we just want to bring the selected
							// tab into view at its current position
							//
							this.EnsureTabItemInView( this.selectedTabItem );
							break;

						case MultiRowSelectionStyle.SelectedFirst:
						case MultiRowSelectionStyle.Sliding:

							// For this case just make the selected
							// tab the first displayed tab
							//
							this.FirstDisplayedTabItem = this.selectedTabItem;
							break;

						default:
							this.EnsureTabItemInView( this.selectedTabItem );
							break;
					}
				}
				else
				{
					EnsureTabItemInView(this.selectedTabItem);
				}
			}
        }

        #endregion //RepositionTabAfterSelection

        #region ResetTabItemExtent

        private void ResetTabItemExtent(ITabItem tab, int extent)
        {
            if (tab == null)
                return;

            TabItemMetrics metrics = this.GetTabItemMetrics(tab);

            if (metrics == null)
                return;

            bool vertical = this.IsVerticalTab;

            Size size = metrics.DisplaySize;

            if (vertical)
                size.Height = extent;
            else
                size.Width  = extent;

            metrics.DisplaySize = size;
        }

        #endregion //ResetTabItemExtent

        #region SwapSelectedRow

        private void SwapSelectedRow()
        {
            this.VerifyMetrics();

            int selectedRowNumber		= this.GetTabItemRowNumber( this.SelectedTabItem );

            int firstDisplayedRowNumber = this.GetTabItemRowNumber( this.FirstDisplayedTabItem );

            // If the selected tab is on the first displayed row simply return
            //
            if ( selectedRowNumber == firstDisplayedRowNumber )
                return;

            ITabItem firstVisibleTabOnRow	= this.GetFirstVisibleTabOnRow(selectedRowNumber);
            ITabItem lastVisibleTabOnRow	= this.GetLastVisibleTabOnRow(selectedRowNumber);

            int firstIndex = firstVisibleTabOnRow.Index;
            int lastIndex  = lastVisibleTabOnRow.Index;

            IList tabList = this.TabProvider.Tabs;

            ITabItem [] tabs = new ITabItem [1 + lastIndex - firstIndex];

            for (int i = 0; i < tabs.Length; i++)
            {
                tabs[i] = tabList[firstIndex] as ITabItem;
                tabList.RemoveAt(firstIndex);
            }

            int indexOfFirstDisplayedTab = tabList.IndexOf(this.firstDisplayedTabItem);

            for (int i = tabs.Length - 1; i >= 0; i--)
            {
                tabList.Insert(indexOfFirstDisplayedTab, tabs[i]);
            }

            // reset this so that the CanFitAllTabsInView property knows
            // to recalc
            //
            this.cachedVisibleTabCount = this.tabProvider.VisibleTabsCount;

            this.CalculateAllMetrics();

            this.InitializeFirstDisplayedTabItem( this.selectedTabItem, ScrollType.Other, 0, false );
        }

        #endregion //SwapSelectedRow

        #region VerifyFirstDisplayedTabItem

        private void VerifyFirstDisplayedTabItem()
        {
            Debug.Assert((null != this.firstDisplayedTabItem) == ( -1 != this.firstDisplayedTabItemIndex), "Inconstent initialization");

            ITabItem tabItem;
            ITabItem firstVisTab = this.FirstVisibleTabItem;

            if (null == firstVisTab)
            {
                // there wasn't a first visible tab so clear out the original value
                this.firstDisplayedTabItem = null;
                this.firstDisplayedTabItemIndex = -1;
                return;
            }

            if (null == this.firstDisplayedTabItem)
            {
                // there isn't an orignial first tab so initialize it to the 
                // first visible tab
                this.InitializeFirstDisplayedTabItem(firstVisTab, ScrollType.Other, 0, false);
                return;
            }

            if (this.cachedScrollButtonsRequired &&
                this.AreScrollButtonsRequired == AreScrollButtonsRequiredResult.NotApplicable &&
                firstVisTab != this.firstDisplayedTabItem &&
                !this.IsMultiRowTabStyle &&
                this.cachedCanFitAllTabsInView)
            {
                // if we dont need any buttons and there are not multiple rows make sure
                // the first tab is the first visible tab.
                //
                this.InitializeFirstDisplayedTabItem(firstVisTab, ScrollType.Other, 0, false);

                this.Dirty( true, true, false );
                return;
            }

            // check to see if the original first tab is still where it orignally was
            //
            IList tabs = this.tabProvider.Tabs;
            int foundIndex = this.firstDisplayedTabItem.Index;

            // The original first tab item is a deleted tab
            // reinit to the first visible tab
            //
            if (foundIndex < 0)
            {
                // The first displayed tab was a deleted tab
                // reinit to the first visible tab
                //
                this.InitializeFirstDisplayedTabItem(firstVisTab, ScrollType.Other, 0, false);
                return;
            }

            if (foundIndex >= tabs.Count)
            {
                // the original index has moved off the end
                if (this.firstDisplayedTabItemIndex >= 0 &&
                    this.firstDisplayedTabItemIndex < tabs.Count)
                {
                    // reset the first visible tab to the tab at the original index
                    this.InitializeFirstDisplayedTabItem(tabs[this.firstDisplayedTabItemIndex] as ITabItem, ScrollType.Other, 0, false);
                }
                else
                {
                    // reset the first visible tab to the first visible tab
                    this.InitializeFirstDisplayedTabItem(firstVisTab, ScrollType.Other, 0, false);
                }
                return;
            }

            if (foundIndex >= 0 &&
                foundIndex < tabs.Count &&
                tabs[foundIndex] == this.firstDisplayedTabItem)
            {
                this.firstDisplayedTabItemIndex = foundIndex;

                if (this.firstDisplayedTabItem.Visible)
                {
                    // the original index is still valid and visible so reinit to
                    // the original tab
                    this.InitializeFirstDisplayedTabItem(this.firstDisplayedTabItem, ScrollType.Other, 0, false);
                    return;
                }
            }

            // See if the original index is still in range since we found out
            // that the original tab is gone or its not visible
            //
            if (this.firstDisplayedTabItemIndex < 1 ||
                this.firstDisplayedTabItemIndex > tabs.Count)
            {
                // The last first index is no longer valid 
                // reinit to the first visible tab
                //
                this.InitializeFirstDisplayedTabItem(firstVisTab, ScrollType.Other, 0, false);
                return;
            }

            // handle the case where the a tab was added off screen
            //
            if (this.firstDisplayedTabItemIndex == tabs.Count)
            {
                this.InitializeFirstDisplayedTabItem(this.LastVisibleTabItem, ScrollType.Other, 0, false);
                return;
            }

            // if the foundIndex is -1, then the tab has been deleted. Use
            // the original index instead.
            //
            if (foundIndex < 0)
                foundIndex = this.firstDisplayedTabItemIndex;


            // Scoot the original index down (to the left) until we find a visible tab
            //
            int newIndex = foundIndex;

            while (newIndex >= 0)
            {
                tabItem = tabs[newIndex] as ITabItem;

                if (tabItem.Visible)
                {
                    this.InitializeFirstDisplayedTabItem(tabItem, ScrollType.Other, 0, false);
                    return;
                }

                newIndex--;
            }

            // Scoot the original index up (to the right) until we find a visible tab
            //
            int count = tabs.Count;
            newIndex = foundIndex + 1;

            while (newIndex < count)
            {
                tabItem = tabs[newIndex] as ITabItem;

                if (tabItem.Visible)
                {
                    this.InitializeFirstDisplayedTabItem(tabItem, ScrollType.Other, 0, false);
                    return;
                }

                newIndex++;
            }
        }

        #endregion //VerifyFirstDisplayedTabItem

		#region OnTabListContextMenuClick

		private void OnTabListContextMenuClick(object sender, EventArgs e)
		{
			IGMenuItem item = sender as IGMenuItem;
			if (null != item)
			{
				ITabItem tab = item.Tag as ITabItem;

				if (null != tab)
				{
					// SSP 3/23/06
					// Only do this when it's a different tab than selected tab.
					// 
					if (tab != this.SelectedTabItem)
						this.SelectedTabItem = tab;
					else
						this.EnsureTabItemInView( tab );
				}

			}
		}

		#endregion //OnTabListContextMenuClick

		#region OnTabListContextMenuPopup

		private void OnTabListContextMenuPopup(object sender, EventArgs e)
		{
			if ( sender != this.TabListContextMenu )
				return;

            ITabProvider provider = this.TabProvider;

			int visibleTabsCount = provider.VisibleTabsCount;

			MenuItem [] items = new MenuItem [visibleTabsCount];

			IGContextMenu contextMenu = this.TabListContextMenu ;

			IGMenuItem menuItem = null;

			this.DisposeTabListMenuItems(false);

			int menuItemIndex = 0;

			foreach (ITabItem tab in provider.Tabs)
			{
				if (tab.Visible)
				{
					menuItem = new IGMenuItem();

					menuItem.Text = tab.Text;

					// SSP 12/18/03
					// Added code to only show images if ShowTextOnly is set to false.
					//
					Image image	= this.GetTabListItemImage( tab );

					if (null != image)
					{
						Image itemImage = this.TabListMenuItemImageTable[ image ] as Image;
						if (null == itemImage)
						{
							itemImage = DrawUtility.CopyImage( image, null );

							// store the mapping
							this.tabListMenuItemImages.Add( image, itemImage );
						}

						// Assign image to menu item
						menuItem.Image = itemImage;
					}

					// this will be used when handling the click to set the associated
					// tab as the selected tab
					//
					menuItem.Tag = tab;

					menuItem.Click += this.TabListContextMenuClickEventHandler;
                    menuItem.Enabled = tab.Enabled;
					
					items[menuItemIndex] = menuItem;

					menuItemIndex++;
				}
			}

			// SSP 12/18/03
			// Also in AddRange there was a bug in WelviLia implementation where it doesn't
			// add the range when called after the context menu is natively created. Fixed that.
			// 
			contextMenu.MenuItems.AddRange(items);
		}

		#endregion //OnTabListContextMenuPopup

		#region DrawScrollButton

		internal void DrawScrollButton( ref UIElementDrawParams drawParams, Rectangle rect, SpinButtonTypes buttonType, 
			ScrollButton direction, bool xpTheme, Point offset )
		{
			// SSP 4/24/06 - App Styling
			// Take into account Scroll Arrow Style being set to Windows XP. We can't really
			// do anything for the VS style because there is no équivalent for that on the
			// Windows XP. We have to rely on the forecolor. If it's set to something
			// then we use it otherwise we just fall back on drawing the chevrons.
			// 
			//
			if ( ScrollArrowStyleResolved == ScrollArrowStyle.WindowsXP )
				xpTheme = true;

			TabButtonImage imageIndex;

			switch ( buttonType )
			{
				case SpinButtonTypes.Previous:
				case SpinButtonTypes.NextOrPreviousItem:
					imageIndex = xpTheme ? TabButtonImage.LeftScrollXP : TabButtonImage.LeftScroll;
					break;
				case SpinButtonTypes.Next:
					imageIndex = xpTheme ? TabButtonImage.RightScrollXP : TabButtonImage.RightScroll;
					break;
				case SpinButtonTypes.PreviousPage:
				case SpinButtonTypes.NextPage:
				case SpinButtonTypes.NextOrPreviousPage:
					imageIndex = xpTheme ? TabButtonImage.ScrollPageXp : TabButtonImage.ScrollPage;
					break;
				default:
					imageIndex = xpTheme ? TabButtonImage.DropDownXP : TabButtonImage.DropDownVS2005;
					break;
			}

			float rotateAngle = 0;
			switch ( direction )
			{
				case ScrollButton.Up:		rotateAngle = 90;	break;
				case ScrollButton.Down:		rotateAngle = 270;	break;
				case ScrollButton.Left:		rotateAngle = 0;	break;
				case ScrollButton.Right:	rotateAngle = 180;	break;
			}

			this.DrawButtonImage( ref drawParams, rect, imageIndex, offset, rotateAngle );
		}

        #endregion //DrawScrollButton

		#region DrawCloseImage

		internal void DrawCloseImage( ref UIElementDrawParams drawParams, Rectangle rect, Point offset )
		{
			TabButtonImage imageIndex = TabButtonImage.Close;

			float rotateAngle = 0;

			if ( CloseButtonLocationResolved == TabCloseButtonLocation.Tab )
			{
				rotateAngle	= this.IsVerticalText 

                    ? ( this.IsRotatedText ? 270 : 90 ) 

                    : ( this.IsRotatedText ? 180 : 0 );
			}
			else
			{
				rotateAngle	= this.IsVerticalTab ? 90 : 0;
			}

			this.DrawButtonImage( ref drawParams, rect, imageIndex, offset, rotateAngle );
		}

		#endregion //DrawCloseImage

		#region DrawPopupArrow

		internal void DrawPopupArrow( ref UIElementDrawParams drawParams, Rectangle rect, Point offset )
		{
			TabButtonImage imageIndex = TabButtonImage.DropDown;

			float rotateAngle = this.IsVerticalTab ? 90 : 0;

			this.DrawButtonImage( ref drawParams, rect, imageIndex, offset, rotateAngle );
		}
		
		#endregion //DrawPopupArrow

		#region DrawTabListButtonImage

		internal void DrawTabListButtonImage( ref UIElementDrawParams drawParams, Rectangle rect, Point offset )
		{
			TabButtonImage imageIndex = this.cachedCanFitAllTabsInView ?
				TabButtonImage.DropDownNoBarVS2005 :
				TabButtonImage.DropDownVS2005;

			float rotateAngle = 0;

			this.DrawButtonImage( ref drawParams, rect, imageIndex, offset, rotateAngle );

		}

		#endregion //DrawTabListButtonImage

		#region DrawButtonImage

		private void DrawButtonImage( ref UIElementDrawParams drawParams, Rectangle rect, TabButtonImage imageIndex,
			Point offset, float angle )
		{
			Graphics g = drawParams.Graphics;

			bool enabled = drawParams.Element.Enabled;

			Color foreColor = drawParams.AppearanceData.GetForeColor( enabled );
			Color backColor = drawParams.AppearanceData.GetBackColor( enabled );
			Color foreColor2 = drawParams.AppearanceData.GetForeColor( enabled );

			if ( ScrollArrowStyleResolved == ScrollArrowStyle.VisualStudio && !enabled )
				foreColor2 = Color.Transparent;

			if ( foreColor.IsEmpty )
				foreColor = Color.FromKnownColor( KnownColor.ControlText );

			if (foreColor2.IsEmpty)
				foreColor2 = Color.FromKnownColor(KnownColor.ControlText);

			backColor = Color.Transparent;

            

			this.LoadCachedTabButtonImage();

			ImageAttributes imageAttributes = new ImageAttributes();
         
			try
			{
				ColorMap colorMap1 = new ColorMap();
				colorMap1.OldColor = Color.Black;
				colorMap1.NewColor = foreColor;

				ColorMap colorMap2 = new ColorMap();
				colorMap2.OldColor = Color.Lime;
				colorMap2.NewColor = foreColor2;

				ColorMap colorMap3 = new ColorMap();
				colorMap3.OldColor = Color.Magenta;
				colorMap3.NewColor = backColor;
             
				imageAttributes.SetRemapTable(new ColorMap[ 3 ]{ colorMap1, colorMap2, colorMap3 });
                
				Rectangle srcRect = GetTabButtonImageRect( imageIndex );
				
				Rectangle destRect = srcRect;
				DrawUtility.AdjustHAlign( HAlign.Center, ref destRect, rect );
				DrawUtility.AdjustVAlign( VAlign.Middle, ref destRect, rect );
				if (!offset.IsEmpty)
					destRect.Offset(offset);

				PointF centerPtf = new PointF(destRect.Left + destRect.Width / 2, destRect.Top + destRect.Height / 2);
                
				using (GraphicsTransform gt = GraphicsTransform.CacheGraphicsTransform(g, true))
				{
					// Rotate the graphics at the center of the image being drawn so that
					// when the image is drawn, it will appear rotated.
					GraphicsTransform.RotateGraphicsAt(g, angle, centerPtf);   
				
					// Draw the image to the graphics object in the position indicated.
					drawParams.DrawImage(this.cachedTabButtonImage,
						destRect,
						srcRect,
						imageAttributes);
				}
			}
			finally
			{
				// Dispose of objects
				if (imageAttributes != null) 
					imageAttributes.Dispose();
            }

		}

		#endregion //DrawButtonImage

		#region GetTabButtonImageRect

		// SSP 12/15/03
		// Made the function static since it doesn't use a member variable.
		// 
		private static Rectangle GetTabButtonImageRect( TabButtonImage imageIndex ) 
		{
			Size size = new Size( 11, 11 );
			Point pt = new Point( (int)imageIndex * size.Width, 0 );

			return new Rectangle(pt, size);
		}

		#endregion //GetTabButtonImageRect

		#region LoadCachedTabButtonImage

		private void LoadCachedTabButtonImage()
		{
			if ( null != this.cachedTabButtonImage )
				return;

			Type type = typeof( TabManager );

			this.cachedTabButtonImageStream = type.Assembly.GetManifestResourceStream( "Infragistics.Win.Tabs.ButtonsImages.bmp" );

			this.cachedTabButtonImage = Image.FromStream( this.cachedTabButtonImageStream );
		}

		#endregion //LoadCachedTabButtonImage

		#endregion //Private Methods

		#region IToolTipItem

		ToolTipInfo IToolTipItem.GetToolTipInfo( Point mousePosition, UIElement element, 
			UIElement previousElement, ToolTipInfo toolTipInfo )
		{
			// SSP 8/25/05 BR06123
			// 
			if ( this.IsDragging )
				return toolTipInfo;

			if (this.TabProvider.ShowToolTips)
			{
				// If we are over a scroll button use the hint for that
				//
				if (element is SpinScrollButtonUIElement)
				{
					SpinScrollButtonUIElement scrollButton = element as SpinScrollButtonUIElement;
					toolTipInfo.ToolTipText = GetSpinScrollButtonText(scrollButton);
				}
				else if (element is TabCloseButtonUIElement)
				{
					toolTipInfo.ToolTipText = SR.GetString("TabManagerCloseButton");
				}
				// SSP 7/24/04 - UltraTabbedMdiManager improvements
				// If the mouse is over the tab list button then display the appropriate tooltip.
				// 
				else if ( element is TabListButtonUIElement )
				{
					toolTipInfo.ToolTipText = SR.GetString( "TabManagerTabListButton" );
				}
				// See if we are over a tab item
				//
				else if ( null != element )
				{
					// SSP 3/7/02 UWT
					// Find the context ignoring the roles
					//
					object context = element.GetContext( typeof(ITabItem), false );
					ITabItem tabItem = context as ITabItem;

					if (null != tabItem )
					{
						if (tabItem.ToolTipText != null && tabItem.ToolTipText.Length > 0)
							toolTipInfo.ToolTipText = tabItem.ToolTipText;
						else
						{
							// SSP 3/8/02 UWT
							// Here we search for a text element and if present only show
							// the tooltip when the text's calculated rect is not given enough
							// room. If we find a text element we prepare the tooltip ourselves.
							//
							TextUIElementBase textelem = element.GetDescendant( typeof(TextUIElementBase ) ) as TextUIElementBase;
							if ( null != textelem && null != textelem.Text )
							{
								// Show the tooltip when fewer characters were rendered than the
								// text holds (tracked in EndEllipsis trimming mode), or else when
								// the clip rect is different from the element's rect.
								//
								if ( textelem.TrackCharactersRendered && textelem.CharactersRendered < textelem.Text.Length )
									toolTipInfo.ToolTipText = textelem.Text;
								else if ( textelem.ClipRect != textelem.Rect ) 
									toolTipInfo.ToolTipText = textelem.Text;
							}
							else
							{
								// SSP 4/30/02 UWT
								// If we couldn't get a text element, maybe we were unable to so in
								// that case if the tab item's text was set then display that as ToolTip.
								//
								if ( null == textelem || null == textelem.Text || 0 == textelem.Text.Length )
								{
									if ( tabItem.Text != null && tabItem.Text.Length > 0 )
										toolTipInfo.ToolTipText = tabItem.Text;
								}
							}

							// SSP 6/22/04 - UltraTabbedMdiManager improvements
							// 
							if ( null != toolTipInfo.ToolTipText && toolTipInfo.ToolTipText.Length > 2 && 
								this.TabProvider.HotkeyPrefix == HotkeyPrefix.Show )
							{
								toolTipInfo.ToolTipText = Infragistics.Win.Utilities.StripMnemonics( toolTipInfo.ToolTipText );
							}
						}
					}
				}
			}

			return toolTipInfo;
		}

		#endregion // IToolTipItem

		#region GetRelativeTab

		private ITabItem GetRelativeTab( ITabItem tabItem, AccessibleNavigation navDirection )
		{
			ITabItem result = null;

			bool reverseHorz = false;
			bool reverseVert = false;

			// MRS NAS 9.1 - Right-to-Left UI
			switch (this.TabOrientationResolved)
			{
				case TabOrientation.Default:
					break;
				case TabOrientation.TopLeft:
				case TabOrientation.RightBottom:
					// no reversal
					break;
				case TabOrientation.TopRight:
				case TabOrientation.LeftBottom:
					reverseHorz = true;
					break;
				case TabOrientation.BottomLeft:
				case TabOrientation.RightTop:
					reverseVert = true;
					break;
				case TabOrientation.BottomRight:
				case TabOrientation.LeftTop:
					reverseHorz = true;
					reverseVert = true;
					break;
			}
				
			result = this.GetRelativeTab( tabItem, navDirection, this.IsVerticalTab, reverseHorz, reverseVert );

			return result;
		}

		private ITabItem GetRelativeTab( ITabItem tabItem, AccessibleNavigation navDirection, bool isVertical, bool reverseHorz, bool reverseVert)
		{
			ITabItem result = null;

			navDirection = TabManager.ReverseNavDirection(navDirection, reverseHorz, reverseVert);

			if (isVertical)
				switch (navDirection)
				{
					case AccessibleNavigation.Up:
						result = this.GetNextVisibleTabItemInRow(tabItem);
						break;
					case AccessibleNavigation.Down:
						result = this.GetPreviousVisibleTabItemInRow(tabItem);
						break;
					case AccessibleNavigation.Left:
						result = this.GetCorrespondingTabItemOnPreviousRow( tabItem, false );
						break;
					case AccessibleNavigation.Right:
						result = this.GetCorrespondingTabItemOnNextRow( tabItem, false );
						break;
				}
			else
				switch (navDirection)
				{
					case AccessibleNavigation.Up:
						result = this.GetCorrespondingTabItemOnNextRow( tabItem, false );
						break;
					case AccessibleNavigation.Down:
						result = this.GetCorrespondingTabItemOnPreviousRow( tabItem, false );
						break;
					case AccessibleNavigation.Left:
						result = this.GetPreviousVisibleTabItemInRow(tabItem);
						break;
					case AccessibleNavigation.Right:
						result = this.GetNextVisibleTabItemInRow(tabItem);
						break;
				}
		 
			return result;
		}

		private static AccessibleNavigation ReverseNavDirection(AccessibleNavigation navDirection, bool reverseHorz, bool reverseVert)
		{
			switch (navDirection)
			{
				case AccessibleNavigation.Up:
					if (reverseVert)
						return AccessibleNavigation.Down;
					break;
				case AccessibleNavigation.Down:
					if (reverseVert)
						return AccessibleNavigation.Up;
					break;
				case AccessibleNavigation.Left:
					if (reverseHorz)
						return AccessibleNavigation.Right;
					break;
				case AccessibleNavigation.Right:
					if (reverseHorz)
						return AccessibleNavigation.Left;
					break;
			}
			return navDirection;
		}

		#endregion // GetRelativeTab

		#region Role Management
		#region ComponentRole - Protected Virtual Property

		/// <summary>
		/// The ComponentRole for the tabs
		/// </summary>
		protected virtual Infragistics.Win.AppStyling.ComponentRole ComponentRole
		{
			get
			{
				return null;
			}
		}

		#endregion ComponentRole - Protected Virtual Property
		
		#region GetRole(string)

		private Infragistics.Win.AppStyling.UIRole GetRole(string roleName)
		{
			Infragistics.Win.AppStyling.ComponentRole componentRole = this.ComponentRole;

			if (componentRole == null)
				return null;

			return componentRole.GetRole(roleName);
		}
		#endregion GetRole(string)

		#region GetRole - Property Based

		/// <summary>
		/// Returns the role to use for a specific element
		/// </summary>
		/// <param name="role"></param>
		/// <returns></returns>
		[ SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Big switch statement but is simple and easy to follow.")]
		protected internal virtual UIRole GetRole(TabRole role)
		{
			string roleName;

			switch (role)
			{
				case TabRole.ClientArea:
					roleName = this.IsVerticalTab ? "TabClientAreaVertical" : "TabClientAreaHorizontal";
					break;
				case TabRole.ItemArea:
					switch (this.TabOrientationResolved)
					{
						case TabOrientation.Default:
						case TabOrientation.TopLeft:
						case TabOrientation.TopRight:
						default:
							roleName = "TabItemAreaHorizontalTop";
							break;
						case TabOrientation.BottomLeft:
						case TabOrientation.BottomRight:
							roleName = "TabItemAreaHorizontalBottom";
							break;
						case TabOrientation.LeftTop:
						case TabOrientation.LeftBottom:
							roleName = "TabItemAreaVerticalLeft";
							break;
						case TabOrientation.RightTop:
						case TabOrientation.RightBottom:
							roleName = "TabItemAreaVerticalRight";
							break;
					}
					break;
				case TabRole.CloseButton:
				case TabRole.SelectedTabItemCloseButton:
					roleName = "TabCloseButton";
					break;
				case TabRole.TabListButton:
					roleName = "TabListButton";
					break;
				default:
					roleName = null;
					break;
			}

			if (roleName == null)
				return null;

			return this.GetRole(roleName);
		}

		/// <summary>
		/// Returns the role to use for a specific tab item
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		protected internal virtual UIRole GetTabItemRole(ITabItem item)
		{
			string roleName;

			switch (this.TabOrientationResolved)
			{
				case TabOrientation.Default:
				case TabOrientation.TopLeft:
				case TabOrientation.TopRight:
				default:
					roleName = "TabItemHorizontalTop";
					break;
				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:
					roleName = "TabItemHorizontalBottom";
					break;
				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:
					roleName = "TabItemVerticalLeft";
					break;
				case TabOrientation.RightTop:
				case TabOrientation.RightBottom:
					roleName = "TabItemVerticalRight";
					break;
			}

			return this.GetRole(roleName);
		}

		#endregion GetRole - Property Based
		#endregion Role Management

		#region Nested Types

    	#region ContextualTabGroupAdjustmentInfo struct

    	private struct ContextualTabGroupAdjustmentInfo : IComparable<ContextualTabGroupAdjustmentInfo>
    	{
    		public object groupId;
			public int adjustment;

			internal ContextualTabGroupAdjustmentInfo( object groupId, int adjustment )
			{
				this.groupId = groupId;
				this.adjustment = adjustment;
			}

			#region IComparable<ContextualTabGroupAdjustmentInfo> Members

			int IComparable<ContextualTabGroupAdjustmentInfo>.CompareTo(ContextualTabGroupAdjustmentInfo other)
			{
				return this.adjustment.CompareTo(other.adjustment);
			}

			#endregion
		}

    	#endregion // ContextualTabGroupAdjustmentInfo struct

		#region SortBySizeComparer class

		private class SortBySizeComparer : IComparer<ITabItem>
		{
			private bool vertical;

			internal SortBySizeComparer( bool vertical )
			{
				this.vertical = vertical;
			}

			#region IComparer<ITabItem> Members

			int IComparer<ITabItem>.Compare( ITabItem tab1, ITabItem tab2 )
			{
				if ( object.ReferenceEquals( tab1, tab2 ) )
					return 0;

				if ( !tab1.Visible )
					return 1;

				if ( !tab2.Visible )
					return -1;

				TabItemMetrics metrics1 = tab1.Tag as TabItemMetrics;
				TabItemMetrics metrics2 = tab2.Tag as TabItemMetrics;

				if ( metrics1 == null )
					return 1;

				if ( metrics2 == null )
					return -1;

				// Sort descending
				int size1, size2;

				if ( this.vertical )
				{
					size1 = metrics1.OriginalDisplaySize.Height;
					size2 = metrics2.OriginalDisplaySize.Height;
				}
				else
				{
					size1 = metrics1.OriginalDisplaySize.Width;
					size2 = metrics2.OriginalDisplaySize.Width;
				}

				if ( size1 < size2 )
					return 1;
				else if ( size1 > size2 )
					return -1;
				else if ( tab1.Index >= tab2.Index )
				{
					return -1;
				}

				return 1;
			}

			#endregion
		} 

		#endregion // SortBySizeComparer

		#region TabItemMetrics Class

		private class TabItemMetrics
		{
			internal Size TotalSize;		// total size of the tab
			internal Size TextSize;
			internal Size ImageSize;
			internal Size DisplaySize;		// text + image + margins
			internal Size OriginalDisplaySize;
			internal DefaultableBoolean	HasImage;	// cached image availability state
			internal DefaultableBoolean	HasText;	// cached text availability state
			internal HAlign		ImageHAlign;
			internal VAlign		ImageVAlign;
			internal HAlign		TextHAlign;
			internal VAlign		TextVAlign;
			internal int TabRowNumber; 
			internal int FixedWidth;

			internal uint metricsVersion;
		}
		#endregion //TabItemMetrics Class
		#region Event Args
		/// <summary>
		/// Provides information about a cancelable event that involved a TabItem object.
		/// </summary>
		/// <remarks>
		/// <seealso cref="Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangingEventArgs"/>
		/// </remarks>
		public class CancelableTabItemEventArgs : CancelEventArgs
		{
			private ITabItem tab;

			/// <summary>
			/// Creates a new instance of a CancelableTabItemEventArgs object.
			/// </summary>
			/// <param name="tab">The TabItem associated with the event.</param>
			public CancelableTabItemEventArgs(ITabItem tab)
			{
				this.tab = tab;
			}

			/// <summary>
			/// Retrieves the tab item associated with the event.
			/// </summary>
			public ITabItem TabItem
			{
				get
				{
					return this.tab;
				}
			}
		}

		/// <summary>
		/// Provides information about an event that involved a TabItem object.
		/// </summary>
		/// <remarks>
		/// <seealso cref="Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangedEventArgs"/>
		/// </remarks>
		public class TabItemEventArgs : EventArgs
		{
			private ITabItem tab;

			/// <summary>
			/// Creates a new instance of a TabItemEventArgs object.
			/// </summary>
			/// <param name="tab">The TabItem associated with the event.</param>
			public TabItemEventArgs(ITabItem tab)
			{
				this.tab = tab;
			}

			/// <summary>
			/// Retrieves the TabItem object associated with the event.
			/// </summary>
			public ITabItem TabItem
			{
				get
				{
					return this.tab;
				}
			}
		}

		/// <summary>
		/// Provides information about the <see cref="Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChanged"/> event.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired when the SelectedTabItem property of the <see cref="Infragistics.Win.UltraWinTabs.TabManager"/> has changed. The old value of the SelectedTabItem property may be retrieved with <see cref="Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangedEventArgs.PreviousSelectedTabItem"/>.</p>
		/// </remarks>
		public class SelectedTabItemChangedEventArgs : TabItemEventArgs
		{
			private ITabItem previousSelectedTabItem;

			/// <summary>
			/// Constructor 
			/// </summary>
			/// <param name="tab">Currently Selected Tab item</param>
			/// <param name="previousSelectedTabItem">PreviouslySelected tab item</param>
			public SelectedTabItemChangedEventArgs(ITabItem tab, ITabItem previousSelectedTabItem)
				:
				base(tab)
			{
				this.previousSelectedTabItem = previousSelectedTabItem;
			}

			/// <summary>
			/// The tab item that was previously selected.
			/// </summary>
			public ITabItem PreviousSelectedTabItem
			{
				get
				{
					return this.previousSelectedTabItem;
				}
			}
		}

		/// <summary>
		/// Provides information about a <see cref="Infragistics.Win.UltraWinTabs.TabManager"/>'s <see cref="Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChanging"/> event.
		/// </summary>
		public class SelectedTabItemChangingEventArgs : CancelableTabItemEventArgs
		{
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="tab">Initial tab item that is going to be selected</param>
			public SelectedTabItemChangingEventArgs(ITabItem tab)
				:
				base(tab)
			{
			}
		}

		/// <summary>
		/// Provides information about the <see cref="Infragistics.Win.UltraWinTabs.TabManager.TabItemMoved"/> event.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired after the <see cref="Infragistics.Win.UltraWinTabs.TabManager.TabItemMoving">TabItemMoving</see> event has been fired and is not cancelled.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinTabs.TabManager.TabItemMovedEventHandler"/>
		/// <seealso cref="Infragistics.Win.UltraWinTabs.TabManager.TabItemMoving"/>
		/// <seealso cref="Infragistics.Win.UltraWinTabs.TabManager.TabItemMovingEventHandler"/>
		/// <seealso cref="Infragistics.Win.UltraWinTabs.TabManager.TabItemMovedEventArgs.RelativeTab"/>
		/// <seealso cref="Infragistics.Win.UltraWinTabs.TabManager.TabItemMovedEventArgs.RelativePosition"/>
		/// <seealso cref="Infragistics.Win.UltraWinTabs.TabManager.TabItemMovingEventArgs.RelativeTab"/>
		/// <seealso cref="Infragistics.Win.UltraWinTabs.TabManager.TabItemMovingEventArgs.RelativePosition"/>
		public class TabItemMovedEventArgs : TabItemEventArgs
		{
			private ITabItem relativeTab;
			private RelativePosition relativePosition;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="tab">Tab item that is being moved.</param>
			/// <param name="relativeTab">Tab item with which the tab item is being moved.</param>
			/// <param name="relativePosition">Relative position of the tab item with respect to the relative tab item.</param>
			public TabItemMovedEventArgs( ITabItem tab, ITabItem relativeTab, RelativePosition relativePosition )
				:
				base( tab )
			{
				this.relativeTab = relativeTab;
				this.relativePosition = relativePosition;
			}

			/// <summary>
			/// Tab item with respect to which the subject tab item was moved.
			/// </summary>
			public ITabItem RelativeTab
			{
				get { return this.relativeTab; }
			}

			/// <summary>
			/// Relative position of the tab item with respect to the relative tab item.
			/// </summary>
			public RelativePosition RelativePosition
			{
				get { return this.relativePosition; }
			}
		}

		/// <summary>
		/// Provides information about a <see cref="Infragistics.Win.UltraWinTabs.TabManager"/>'s <see cref="Infragistics.Win.UltraWinTabs.TabManager.TabItemMoving"/> event.
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinTabs.TabManager.TabItemMovedEventHandler"/>
		/// <seealso cref="Infragistics.Win.UltraWinTabs.TabManager.TabItemMoving"/>
		/// <seealso cref="Infragistics.Win.UltraWinTabs.TabManager.TabItemMovingEventHandler"/>
		public class TabItemMovingEventArgs : CancelableTabItemEventArgs
		{
			private ITabItem relativeTab;
            private RelativePosition relativePosition;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="tab">Tab item that is being moved.</param>
			/// <param name="relativeTab">Tab item with which the tab item is being moved.</param>
			/// <param name="relativePosition">Relative position of the tab item with respect to the relative tab item.</param>
			public TabItemMovingEventArgs( ITabItem tab, ITabItem relativeTab, RelativePosition relativePosition )
				:
				base( tab )
			{
				this.relativeTab = relativeTab;
				this.relativePosition = relativePosition;
			}

			/// <summary>
			/// Tab item with respect to which the subject tab item is being moved.
			/// </summary>
			public ITabItem RelativeTab
			{
				get { return this.relativeTab; }
			}

			/// <summary>
			/// Relative position of the tab item with respect to the relative tab item.
			/// </summary>
			public RelativePosition RelativePosition
			{
				get { return this.relativePosition; }
			}
        }
        #endregion //Event Args

        #region TabItemAccessibleObject class
        /// <summary>
		/// Represents the tab item in the tab control in accessible form.
		/// </summary>
		public partial class TabItemAccessibleObject : AccessibleObjectWrapper
		{
			private ITabItem tabItem;
			private TabManager tabManager;

			/// <summary>
			/// Creates a new instance of a TabItemAccessibleObject class.
			/// </summary>
			/// <param name="tabItem">TabItem for which the accessibility object is being created.</param>
			/// <param name="tabManager">TabManager that contains the tab item.</param>
			public TabItemAccessibleObject(ITabItem tabItem, TabManager tabManager) : base()
			{
				if (null == tabItem)
					throw new ArgumentNullException("tabItem");

				this.tabItem = tabItem;
				this.tabManager = tabManager;
			}

			#region Overridden propeties

			/// <summary>
			/// The size and the location of the tab item.
			/// </summary>
			public override System.Drawing.Rectangle Bounds
			{
				get
				{
					UIElement tabItemUIElement = this.tabManager.GetUIElement(this.tabItem);

					if (null == tabItemUIElement)
						return System.Drawing.Rectangle.Empty;

					System.Windows.Forms.Control ctl = tabItemUIElement.Control;

					if (null == ctl)
						return System.Drawing.Rectangle.Empty;

					return ctl.RectangleToScreen(tabItemUIElement.ClipRect);
				}
			}

			/// <summary>
			/// A brief description of the action taken by an object's DoDefaultAction method.
			/// </summary>
			public override string DefaultAction
			{
				get { return Shared.SR.GetString("DefaultAction_Switch"); }
			}

			/// <summary>
			/// A description of the tab item's purpose.
			/// </summary>
			public override string Description
			{
				get { return null; }
			}

			/// <summary>
			/// Performs the object's default action.
			/// </summary>
			public override void DoDefaultAction()
			{
				this.tabManager.SelectedTabItem = this.tabItem;
			}

			/// <summary>
			/// Retrieves the accessible child corresponding to the specified index.
			/// </summary>
			/// <param name="index">The zero-based index of the accessible child to retrieve.</param>
			/// <returns>An AccessibleObject that represents the accessible child corresponding to the specified index.</returns>
			public override System.Windows.Forms.AccessibleObject GetChild(int index)
			{
				if ((index < 0) || (index >= this.GetChildCount()))
					return null;

				if (this.tabManager.ShowCloseButton(this.tabItem))
				{
					if (index == 0)
					{
						UIElement tabItemUIElement = this.tabManager.GetUIElement(this.tabItem);

						if (null == tabItemUIElement)
							return null;

						TabCloseButtonUIElement tabCloseButtonUIElement = (TabCloseButtonUIElement)tabItemUIElement.GetDescendant(typeof(TabCloseButtonUIElement));

						if (null == tabCloseButtonUIElement)
							return null;

						return tabCloseButtonUIElement.AccessibilityInstance;
					}
					else
						index--;
				}

				return null;
			}

			/// <summary>
			/// Retrieves the number of children belonging to an accessible object.
			/// </summary>
			/// <returns>The number of children belonging to an accessible object.</returns>
			public override int GetChildCount()
			{
				int childCount = 0;

				if (this.tabManager.ShowCloseButton(this.tabItem))
					childCount++;

				return childCount;
			}

			/// <summary>
			/// Returns the object that currently has the keyboard focus.
			/// </summary>
			/// <returns>An AccessibleObject that indicates which child object has the keyboard focus.</returns>
			public override System.Windows.Forms.AccessibleObject GetFocused()
			{
				if (0 == (this.State & System.Windows.Forms.AccessibleStates.Focused))
					return null;

				return this.AccessibleObject;
			}

			/// <summary>
			/// Retrieves the control that is being used for marshalling.
			/// </summary>
			/// <returns></returns>
			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				return this.TabManager.TabProvider.GetMarshallingControl();
			}

			/// <summary>
			/// Returns the currently selected child.
			/// </summary>
			/// <returns>An AccessibleObject that represents the currently selected child object.</returns>
			public override System.Windows.Forms.AccessibleObject GetSelected()
			{
				if (0 == (this.State & System.Windows.Forms.AccessibleStates.Selected))
					return null;

				return this.AccessibleObject;
			}

			/// <summary>
			/// Gets a description of what the object does or how the object is used. Read-only.
			/// </summary>
			public override string Help
			{
				get { return null; }
			}

			/// <summary>
			/// Returns the child object at the specified screen coordinates.
			/// </summary>
			/// <param name="x">The horizontal screen coordinate.</param>
			/// <param name="y">The vertical screen coordinate.</param>
			/// <returns>An AccessibleObject that represents the child object at the given screen coordinates, otherwise null.</returns>
			public override System.Windows.Forms.AccessibleObject HitTest(int x, int y)
			{
				return base.HitTest(x, y);
			}

			/// <summary>
			/// Gets or sets the Name of an accessible object. A read-only value may be provided by the accessible object itself.
			/// </summary>
			public override string Name
			{
				get
				{
					// base.Name is set to the internal this.accessibleName member and if that's not set then
					// it returns (and thus the property is read-only) the control's name.
					// In our case we want to set the tab's name to the tab's text if the name is not set.
					string name = base.Name;

					if (null != name && name.Length > 0)
						return name;

					return this.tabItem.Text;

				}
				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Gets the object that has the keyboard focus.
			/// </summary>
			/// <param name="navdir"></param>
			/// <returns>An AccessibleObject that indicates the child object with the keyboard focus.</returns>
			public override System.Windows.Forms.AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
			{
				ITabItem relativeTab = null;

				switch (navdir)
				{
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Right:
						relativeTab = this.TabManager.GetRelativeTab(this.tabItem, navdir);
						break;
					case AccessibleNavigation.Next:
						relativeTab = this.TabManager.GetNextVisibleTabItem(this.TabItem, false);
						break;
					case AccessibleNavigation.Previous:
						relativeTab = this.TabManager.GetPreviousVisibleTabItem(this.TabItem, false);
						break;
					case AccessibleNavigation.FirstChild:
					case AccessibleNavigation.LastChild:
						relativeTab = null;
						break;
				}

				if (null != relativeTab)
					return relativeTab.AccessibilityObject;
				else
					return null;
			}

			/// <summary>
			/// Gets the parent container object. Read-only.
			/// </summary>
			public override System.Windows.Forms.AccessibleObject Parent
			{
				get
				{
					return this.TabManager.TabProvider.GetTabParentAccessibleObject();
				}
			}

			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleRole Role
			{
				get { return System.Windows.Forms.AccessibleRole.PageTab; }
			}

			/// <summary>
			/// Modifies the selection or moves the keyboard focus of the accessible object.
			/// </summary>
			/// <param name="flags">One of the AccessibleSelection values.</param>
			public override void Select(System.Windows.Forms.AccessibleSelection flags)
			{
				if (!this.tabItem.Enabled)
					return;

				bool select = (0 != ((int)System.Windows.Forms.AccessibleSelection.TakeSelection & (int)flags));
				bool addSelection = (0 != ((int)System.Windows.Forms.AccessibleSelection.AddSelection & (int)flags));

				if (select || addSelection)
					this.TabManager.SelectedTabItem = this.tabItem;
			}

			#endregion //Overridden propeties
		}
        #endregion //TabItemAccessibleObject class
        #endregion Nested Types
    }

	/// <summary>
	/// The answers of <b>TabManager.AreScrollButtonsRequired</b> beside required (True) and not required (False).
	/// </summary>
	internal static class AreScrollButtonsRequiredResult
	{
		/// <summary>
		/// The tab layout style does not decide whether the scroll buttons are required.
		/// </summary>
		internal const DefaultableBoolean NotApplicable = DefaultableBoolean.Default;
	}
}
