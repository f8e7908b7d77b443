namespace Infragistics.Win.UltraWinTabs
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Collections;
	using System.Runtime.InteropServices;
	using System.Collections.Generic;

	
	using Infragistics.Shared;
	
	
	using Infragistics.Win;


    public partial class TabManager : Infragistics.Shared.SubObjectBase, IToolTipItem
    {

        public void Dirty( bool invalidate, bool tabListChanged, bool dirtyAllMetrics )
		{
			// If all metrics are being dirtied then change the version number.
			// Because the version number has been changed, all the cached
			// metrics will be dirtied.
			// 
			if ( dirtyAllMetrics )
				metricsVersion++;

			if ( tabListChanged )
				this.tabListDirty = true;

			// Invalidate all the child elements.
			// 
			if ( invalidate && null != this.tabGroupUIElement && !this.tabGroupUIElement.Disposed )
				if ( null != this.tabGroupUIElement.ControlElement )
					this.tabGroupUIElement.ControlElement.DirtyChildElements( invalidate );
				else
					this.tabGroupUIElement.DirtyChildElements( invalidate );
		}

        public void DirtyFont()
		{
            if (this.metricsFont != null)
			{
				this.metricsFont.Dispose();
				this.metricsFont = null;
			}
			
			this.Dirty(true, false, true);
		}


		public void DirtyTabItem( ITabItem tab, bool invalidate, bool dirtyTextMetrics, bool dirtyImageMetrics )
		{
			// If the specified tab was null then throw an exception.
			// 
			if ( null == tab )
				throw new System.ArgumentNullException( "tab" );



			// Check if there are any cached metrics for the tab. 
			// 
			TabManager.TabItemMetrics cachedTabMetrics = tab.Tag as TabManager.TabItemMetrics;

			// Dirty the cached metrics which need to be reset.
			// 
			if ( null != cachedTabMetrics )
			{
				if ( dirtyTextMetrics )
				{
					cachedTabMetrics.TextSize = Size.Empty;
					cachedTabMetrics.HasText = DefaultableBoolean.Default;
				}

				if ( dirtyImageMetrics )
				{
					cachedTabMetrics.ImageSize = Size.Empty;
					cachedTabMetrics.HasImage = DefaultableBoolean.Default;
				}

				if ( dirtyTextMetrics || dirtyImageMetrics )
				{
					cachedTabMetrics.DisplaySize = Size.Empty;
					this.tabListDirty = true;
				}
			}



			// If the invalidate flag is set then invalidate the specified tab.
			// 
			if ( invalidate )
			{
				UIElement tabUIElement = this.GetUIElement( tab );

				if ( null != tabUIElement )
				{
					// If both the text & image metrics are dirtied then we will have to 
					// dirty all the child elements too. This is because we we might have
					// to canvas sort them if their attributes changed.
					// 
					if ( ( dirtyTextMetrics || dirtyImageMetrics ) && null != this.tabGroupUIElement )
						this.tabGroupUIElement.DirtyChildElements( true );
					else
						tabUIElement.Invalidate( );
				}
			}




			// If the tab isn't visible anymore then we got to reset the FirstDisplayedTabItem.
			// 
			if ( tab == this.firstDisplayedTabItem && !tab.Visible )
				this.VerifyFirstDisplayedTabItem( );
		}








		/// <summary>
		/// Ensures that the specified item is in view by moving the <see cref="FirstDisplayedTabItem"/>
		/// to the previous or next visible tabs.
		/// </summary>
		/// <param name="tab">Item to ensure is in view</param>
		public void EnsureTabItemInView( ITabItem tab )
		{
			// If there are no visible tabs then return here because we can't do
			// anything.
			// 
			if ( 0 == this.tabProvider.VisibleTabsCount )
				return;



			// If the specified tab is null or it is not visible then return.
			// 
			if ( null == tab || !tab.Visible )
				return;



			// If the current FirstDisplayedTabItem is null then return here,
			// because the tabs haven't been displayed and initialized yet.
			// 
			if ( null == this.FirstDisplayedTabItem )
				return;


			// Get the real area occupied by the tabs.
			// 
			Size boundingSize = this.GetTabArea( );

			// Get the index of the specified tab and the 
			// FirstDisplayedTabItem.
			// 
			int tabItemIndex = this.tabProvider.Tabs.IndexOf( tab );
			int firstVisIndex = this.FirstDisplayedTabItem.Index;

			// Get if the orientation has been set to vertical or not.
			// 
			bool vertical = this.IsVerticalTab;

			// Store the InterTabSpacing in a local variable instead making
			// a property call over and over again.
			// 
			int spacing = this.InterTabSpacingResolved;


			// If specified tab is same as the first visible tab then return
			// because we already have it in view.
			// 
			if ( tabItemIndex == firstVisIndex )
				return;


			// If the tab was not found then throw an exception because the 
			// user is doing something wrong.
			// 
			if ( tabItemIndex == -1 )
				throw new NotSupportedException( Infragistics.Shared.SR.GetString( "LE_NotSupportedException_156" ) );



			// Verify the tab metrics before we do the calculations because we need
			// the metrics information 'cached'.
			// 
			this.VerifyMetrics( );


			TabManager.TabItemMetrics tabMetrics = this.GetTabItemMetrics( tab );

			// If the specified tab item is hidden behind the first visible tab then
			// we need to make it the first visible tab.
			// 
			if ( tabItemIndex < firstVisIndex
				|| boundingSize.Width <= 0 || boundingSize.Height <= 0
				|| ( vertical && boundingSize.Height <= tabMetrics.DisplaySize.Height )
				|| ( !vertical && boundingSize.Width <= tabMetrics.DisplaySize.Width ) )
			{
				this.InitializeFirstDisplayedTabItem( this.tabProvider.Tabs[ tabItemIndex ] as ITabItem, ScrollType.Other, 0, true );
			}
			else
			{
				// If the tab is already in view then return here cuz we don't need to do
				// anything.
				// 
				if ( this.IsTabItemInView( tab ) )
					return;



				if ( this.IsMultiRowTabStyle )
				{
					this.EnsureTabItemInView_MultiRowhelper( tab );

					return;
				}
      

				// We do this by subtracting the extent of all the tabs from the area
				// occupied by the tabs. If at any point we reach zero or less for that
				// then we got to this our desired tab.
				// 
				int firstVisibleTabIndex = tabItemIndex;

				for ( int i = tabItemIndex; i >= 0; i-- )
				{
					ITabItem currTabItem = this.tabProvider.Tabs[ i ] as ITabItem;

					// If the tab isn't visible then get the previous tab.
					//
					if ( !currTabItem.Visible )
						continue;


					tabMetrics = this.GetTabItemMetrics( currTabItem );

					// Subtract the current tabitem's extent from the boundingSize's extent.
					// 
					if ( vertical )
						boundingSize.Height -= tabMetrics.DisplaySize.Height;
					else
						boundingSize.Width -= tabMetrics.DisplaySize.Width;


					// If either the Width or Height is negative then we found our first
					// visible tab.
					// 
					if ( boundingSize.Width <= 0 || boundingSize.Height <= 0 )
					{
						// Initialize the FirstDisplayedTabItem to the current tab.
						// 
						this.InitializeFirstDisplayedTabItem( this.tabProvider.Tabs[ firstVisibleTabIndex ] as ITabItem, ScrollType.Other, 0, true );

						return;
					}
					else
					{
						// Subtract the spacing after we make this check so we don't get wrong
						// check, only if we didn't get our first visible tab.
						// 
						if ( vertical )
							boundingSize.Height -= spacing;
						else
							boundingSize.Width -= spacing;
					
  
						// Set the currently found tab's index.
						// 
						firstVisibleTabIndex = i;
					}
				}
			}
		}

		private void EnsureTabItemInView_MultiRowhelper( ITabItem tab )
		{
			int visibleRows = this.VisibleTabRowCount;

			// Return if we are already in view
			//
			int tabItemRow = this.GetTabItemRowNumber( tab );
			int firstDisplayedTabRow = this.GetTabItemRowNumber( this.FirstDisplayedTabItem );


			if ( tabItemRow >= firstDisplayedTabRow && tabItemRow < ( firstDisplayedTabRow + visibleRows ) )
				return;


			int targetRow;

			// Adjust the tab area to be one screen later
			//
			if ( tabItemRow < firstDisplayedTabRow )
				targetRow = tabItemRow;
			else
				targetRow = tabItemRow + 1 - visibleRows;
			
			this.InitializeFirstDisplayedTabItem( this.GetFirstVisibleTabOnRow( targetRow ), ScrollType.Other, 0, true );
		}

		/// <summary>
		/// Returns the next tab item from the <see cref="tab"/> based on the <see cref="UltraTabSharedControlsPage.MultiRowSelectionStyle"/>
		/// on a wrap around. If the tab is on the second row then this method will return the tab under it.  If the tab is on the last row
		/// then this method will return the tab on the first row. If the tab is invisible or a child tab or prior to the first visible tab
		/// or <see cref="TabLayoutStyle"/> is <see cref="TabLayoutStyle.SingleRowFixed"/> then the method 
		/// returns null.
		/// </summary>
		/// <param name="tab">Tab item off which to return the next tab item in next row</param>
		public ITabItem GetCorrespondingTabItemOnNextRow( ITabItem tab )
		{
			return this.GetCorrespondingTabItemOnNextRow( tab, this.MultiRowSelectionStyleResolved == MultiRowSelectionStyle.ScrollRowWrap );
		}

		/// <summary>
		/// Returns the next tab item on the next row in the same column. If the tab is the last tab on the last row
		/// then it returns the first tab.
		/// </summary>
		/// <param name="tab">Tab to get the corresponding tab on the next row off of</param>
		/// <param name="wrap">If true, then return the first tab on the first row if the tab parameter is on the last row.</param>
		public ITabItem GetCorrespondingTabItemOnNextRow( ITabItem tab, bool wrap )
		{
			this.VerifyMetrics( );

            if ( !this.IsMultiRowTabStyle || this.TabRowCount < 2 )
				return null;


			int row = this.GetTabItemRowNumber( tab );


			// 0 is returned when the tab is a child or invisible tab.
			// 
			if ( row < 1 )
				return null;


			// Get the position of the tab in the row so we can return the tab
			// at the same position on the next row.
			// 
			int posInRow = this.GetPositionInRow( tab );


			if ( row < this.TabRowCount )
				row++;
			else
			{
				if ( wrap )
					row = 1;
				else
					return null;
			}


			return this.GetTabItemAtPosition( posInRow, row, true );
		}


		/// <summary>
		/// Returns the tab item on the previous row in the same column if the tab is on the second row or greater. If the tab is the tab
		/// on the first row then it returns the tab item on the last row at the same position.
		/// </summary>
		/// <param name="tab">Tab that's retrieving the corresponding tab on the previous row</param>
		public ITabItem GetCorrespondingTabItemOnPreviousRow( ITabItem tab )
		{
			return this.GetCorrespondingTabItemOnPreviousRow( tab, this.MultiRowSelectionStyleResolved == MultiRowSelectionStyle.ScrollRowWrap );
		}


		/// <summary>
		/// Returns the corresponding tab item on the previous row in the same column.
		/// </summary>
		/// <param name="tab">Tab item off of which to return the corresponding tab item</param>
		/// <param name="wrap">If true then if the tab item specified is on the first row then the tab item on the last row in the same
		/// position is returned.</param>
		public ITabItem GetCorrespondingTabItemOnPreviousRow( ITabItem tab, bool wrap )
		{
			this.VerifyMetrics( );

            if ( !this.IsMultiRowTabStyle || this.TabRowCount < 2 )
				return null;


			int row = this.GetTabItemRowNumber( tab );
			

			// 0 is returned when the tab is a child or invisible tab.
			// 
			if ( row < 1 )
				return null;


			// Get the position of the tab in the row so we can return the tab
			// at the same position on the next row.
			// 
			int posInRow = this.GetPositionInRow( tab );


			if ( row > 1 )
				row--;
			else
			{
				if ( wrap )
					row = this.TabRowCount;
				else
					return null;
			}


			return this.GetTabItemAtPosition( posInRow, row, true );
		}

		/// <summary>
		/// Returns the next tab item on the next page in the same position.
		/// </summary>
		/// <param name="tab">Tab item off of which to return the corresponding tab item on the next page</param>
		public ITabItem GetCorrespondingTabItemOnNextPage( ITabItem tab )
		{
			return this.GetCorrespondingTabItemOnNextPage( tab, this.MultiRowSelectionStyleResolved == MultiRowSelectionStyle.ScrollRowWrap );
		}

		/// <summary>
		/// Returns the next tab item on the next page in the same position.
		/// </summary>
		/// <param name="tab">Tab item off of which to return the corresponding tab item on the next page</param>
		/// <param name="wrap">If true, then the first tab on the first page is returned when the specified tab is on the last page</param>
		public ITabItem GetCorrespondingTabItemOnNextPage( ITabItem tab, bool wrap )
		{
			return this.GetTabItemOnRelativePageHelper( tab, true, wrap );
		}

        /// <summary>
		/// Returns the previous tab item on the previous page in the same position.
		/// </summary>
		/// <param name="tab">Tab item off of which to return the corresponding tab item on the previous page</param>
		public ITabItem GetCorrespondingTabItemOnPreviousPage( ITabItem tab )
		{
			return this.GetCorrespondingTabItemOnPreviousPage( tab, this.MultiRowSelectionStyleResolved == MultiRowSelectionStyle.ScrollRowWrap );
		}

		/// <summary>
		/// Returns the previous tab item on the previous page in the same position.
		/// </summary>
		/// <param name="tab">Tab item off of which to return the corresponding tab item on the previous page</param>
        /// <param name="wrap">If true, then the last tab on the last page is returned when the specified tab is on the first page</param>
		public ITabItem GetCorrespondingTabItemOnPreviousPage( ITabItem tab, bool wrap )
		{
			return this.GetTabItemOnRelativePageHelper( tab, false, wrap );
		}

		







		/// <summary>
		/// Returns the first visible tab which would appear on the row with the specified row number.
		/// </summary>
		/// <param name="rowNumber">A value from 1 to <see cref="TabRowCount"/>.</param>
		/// <returns>First visible tab which would appear on the row with the specified row number if it's within range or null otherwise.</returns>
		public ITabItem GetFirstVisibleTabOnRow( int rowNumber )
		{
			if ( rowNumber < 2 )
				return this.FirstVisibleTabItem;

			this.VerifyMetrics( );


			if ( rowNumber <= this.FirstVisibleTabsOnRowArray.Count )
				return this.FirstVisibleTabsOnRowArray[ rowNumber - 1 ];


			int count = this.tabProvider.Tabs.Count;
			IList tabs = this.tabProvider.Tabs;

			for ( int i = 0; i < count; i++ )
			{
				ITabItem tab = (ITabItem) tabs[i];
				

				// If the tab isn't visible then get the next tab.
				//
				if ( !tab.Visible )
					continue;


				TabManager.TabItemMetrics metrics = this.GetTabItemMetrics( tab );


				if ( metrics.TabRowNumber == rowNumber )
					return tab;
			}


			return null;
		}


		
		/// <summary>
		/// Returns the last visible tab which would appear on the row with the specified row number.
		/// </summary>
		/// <param name="rowNumber">A value from 1 to <see cref="TabRowCount"/></param>
		/// <returns>Last visible tab which would appear on the row with the specified row number if it's within range or null otherwise</returns>
		public ITabItem GetLastVisibleTabOnRow( int rowNumber )
		{
			if ( this.TabRowCount <= rowNumber )
				return this.LastVisibleTabItem;


			this.VerifyMetrics( );

			ITabItem lastTabItem;


			// For quick perormance, use the arrays.
			// 
			if ( rowNumber < this.FirstVisibleTabsOnRowArray.Count )
			{
				lastTabItem = this.FirstVisibleTabsOnRowArray[ rowNumber ];
				if ( null != lastTabItem )
					return this.GetPreviousVisibleTabItem( lastTabItem );
			}


			int cnt = this.tabProvider.Tabs.Count;
			IList tabs = this.tabProvider.Tabs;

			for ( int i = cnt - 1; i >= 0; i--  )
			{
				lastTabItem = (ITabItem) tabs[i];

				// If the tab isn't visible then get the next tab.
				//
				if ( !lastTabItem.Visible )
					continue;


				TabManager.TabItemMetrics metrics = this.GetTabItemMetrics( lastTabItem );


				if ( metrics.TabRowNumber == rowNumber )
					return lastTabItem;
			}


			return null;
		}


        /// <summary>
		/// Returns the tab item adjacent to this one, taking tab order into account, 
		/// that can accept focus.
		/// </summary>
		/// <param name="tab">Tab item that will be used off to return the next tab item</param>
		public ITabItem GetNextSelectableTabItem( ITabItem tab )
		{
			return this.GetNextSelectableTabItem( tab, false );
		}


		/// <summary>
		/// Returns the tab item adjacent to this one, taking tab order into account,
		/// that can be selected.
		/// </summary>
		/// <param name="tab">Tab item for which to get the next tabitem</param>
		/// <param name="wrap">If true, then the first tab item is returned when this method's 
		/// parameter is the last selectable tab item.</param>
		public ITabItem GetNextSelectableTabItem( ITabItem tab, bool wrap )
		{
			// If the specified tab parameter is null then start from the beginning.
			// 
			int start = null != tab ? tab.Index + 1 : 0;


			// Loop through the tabs following the specified tab item and return
			// the next visible one, if found. 
			// 
			ITabItem currTabItem;

			for ( int i = start; i < this.tabProvider.Tabs.Count; ++i )
			{
				currTabItem = this.tabProvider.Tabs[i] as ITabItem;


				if ( currTabItem.Visible && currTabItem.Enabled )
					return currTabItem;
			}


			// If the wrap flag is set then try from the beginning upto where we
			// started. If using the current index didn't find any tab then go off
			// of null.  The reason why we do it this way is because we might actually
			// find a tab from the beginning rather than none.
			// 
			if ( wrap && start > 0 )
				return this.GetNextSelectableTabItem( null, false );

			
			// If we reached here then there were no tabs at all so return null.
			// 
			return null;
		}


        /// <summary>
		/// Returns the next visible tab item based on the specified one.
		/// </summary>
		/// <param name="tab">Tab item off which to return the next visible tab item; specify null to get the first visible tab</param>
		public ITabItem GetNextVisibleTabItem( ITabItem tab )
		{
			return this.GetNextVisibleTabItem( tab, false );
		}

		
		/// <summary>
		/// Returns the next visible tab item based on the specified one.
		/// </summary>
		/// <param name="tab">Tab item off which to return the next visible tab item; specify null to get the first visible tab</param>
		/// <param name="wrap">If true then the 'first' tab item is returned if the tab item is null or the last tab item.</param>
		public ITabItem GetNextVisibleTabItem( ITabItem tab, bool wrap )
		{
			// If the specified tab parameter is null then start from the beginning.
			// 
			int start = null != tab ? tab.Index + 1 : 0;


			// Loop through the tabs following the specified tab item and return
			// the next visible one, if found. 
			// 
			ITabItem currTabItem;

			for ( int i = start; i < this.tabProvider.Tabs.Count; ++i )
			{
				currTabItem = this.tabProvider.Tabs[i] as ITabItem;


				if ( currTabItem.Visible )
					return currTabItem;
			}


			// If the wrap flag is set then try from the beginning upto where we
			// started. If using the current index didn't find any tab then go off
			// of null.  The reason why we do it this way is because we might actually
			// find a tab from the beginning rather than none.
			// 
			if ( wrap && start > 0 )
				return this.GetNextVisibleTabItem( null, false );

			
			// If we reached here then there were no tabs at all so return null.
			// 
			return null;
		}

        /// <summary>
		/// Returns the next visible tab item in the same row as the specified tab on the UI.
		/// </summary>
		/// <param name="tab">Tab item for which to return the next tab item, specify null to get the first</param>
		public ITabItem GetNextVisibleTabItemInRow( ITabItem tab )
		{
			ITabItem tabItem = this.GetNextVisibleTabItem( tab );

			if ( null == tabItem )
				return null;


			if ( this.GetTabItemRowNumber( tab ) == this.GetTabItemRowNumber( tabItem ) )
				return tabItem;


			return null;
		}


		/// <summary>
		/// Returns the position of the specified tab in the row
		/// </summary>
		/// <param name="tab">Tab item for which to return the position in its row</param>
		/// <returns>The relative position of the specified tab or 0 if the specified tab is null or not found.</returns>
		public int GetPositionInRow( ITabItem tab )
		{
			this.VerifyMetrics();

			int tabRow = this.GetTabItemRowNumber( tab );

			ITabItem tmpTabItem;
			int posInRow = 0;

			int count = this.tabProvider.Tabs.Count;
			IList tabs = this.tabProvider.Tabs;

			for ( int i = 0; i < count; i++ )
			{
				tmpTabItem = (ITabItem) tabs[i];


				// If we got to the specified tab item then return the posInRow
				// counter.
				// 
				if ( tmpTabItem == tab )
					return posInRow;


				if ( tmpTabItem.Visible )
				{
					if ( tabRow == this.GetTabItemMetrics( tmpTabItem ).TabRowNumber )
						posInRow++;
				}
			}


			return 0;
		}

        /// <summary>
		/// Returns the tab item adjacent to this one, taking tab order into account, that can accept focus
		/// </summary>
		/// <param name="tab">Tab item that will be used off to return the previous tab item</param>
		/// 
		public ITabItem GetPreviousSelectableTabItem( ITabItem tab )
		{
			return this.GetPreviousSelectableTabItem( tab, false );
		}


		/// <summary>
		/// Returns the tab item adjacent to this one, taking tab order into account, that can accept focus
		/// </summary>
		/// <param name="tab">Tab item that will be used off to return the previous tab item</param>
		/// <param name="wrap">If true, then the last tab item is returned if the tab item that is passed in 1st parameter is the first tab</param>
		/// 
		public ITabItem GetPreviousSelectableTabItem( ITabItem tab, bool wrap )
		{
			// If the specified tab parameter is null then start from the beginning.
			// 
			int start = null != tab ? tab.Index - 1 : this.tabProvider.Tabs.Count - 1;


			// Loop through the tabs following the specified tab item and return
			// the next visible one, if found. 
			// 
			ITabItem currTabItem;

			for ( int i = start; i >= 0; --i )
			{
				currTabItem = this.tabProvider.Tabs[i] as ITabItem;


				if ( currTabItem.Visible && currTabItem.Enabled )
					return currTabItem;
			}


			// If the wrap flag is set then try from the beginning upto where we
			// started. If using the current index didn't find any tab then go off
			// of null.  The reason why we do it this way is because we might actually
			// find a tab from the beginning rather than none.
			// 
			if ( wrap && start < this.tabProvider.Tabs.Count - 1 )
				return this.GetPreviousSelectableTabItem( null, false );

			
			// If we reached here then there were no tabs at all so return null.
			// 
			return null;
		}


        /// <summary>
		/// Returns the visible tab item prior to the specified tab item
		/// </summary>
		/// <param name="tab">The tab item to get the previous tab off</param>
		/// 
		public ITabItem GetPreviousVisibleTabItem( ITabItem tab )
		{
			return this.GetPreviousVisibleTabItem( tab, false );
		}

		
		/// <summary>
		/// Returns the visible tab item prior to the specified tab item
		/// </summary>
		/// <param name="tab">The tab item to get the previous tab off</param>
		/// <param name="wrap">If true the last tab item is returned if the tab item is null or the first tab item</param>
		/// 
		public ITabItem GetPreviousVisibleTabItem( ITabItem tab, bool wrap )
		{
			// If the specified tab parameter is null then start from the beginning.
			// 
			int start = null != tab ? tab.Index - 1 : this.tabProvider.Tabs.Count - 1;


			// Loop through the tabs following the specified tab item and return
			// the next visible one, if found. 
			// 
			ITabItem currTabItem;

			for ( int i = start; i >= 0; --i )
			{
				currTabItem = this.tabProvider.Tabs[i] as ITabItem;

				if ( currTabItem.Visible )
					return currTabItem;
			}


			// If the wrap flag is set then try from the beginning upto where we
			// started. If using the current index didn't find any tab then go off
			// of null.  The reason why we do it this way is because we might actually
			// find a tab from the beginning rather than none.
			// 
			if ( wrap && start < this.tabProvider.Tabs.Count - 1 )
				return this.GetPreviousVisibleTabItem( null, false );

			
			// If we reached here then there were no tabs at all so return null.
			// 
			return null;
		}

        /// <summary>
		/// Returns the visible tab item in the same row prior to the specified tab item
		/// </summary>
		/// <param name="tab">The tab item to get the previous tab off</param>
		/// 
		public ITabItem GetPreviousVisibleTabItemInRow( ITabItem tab )
		{
			ITabItem tabItem = this.GetPreviousVisibleTabItem( tab );

			if ( null == tabItem )
				return null;


			if ( this.GetTabItemRowNumber( tab ) == this.GetTabItemRowNumber( tabItem ) )
				return tabItem;


			return null;
		}


		/// <summary>
		/// Returns the extent required to fit the tabs on the screen
		/// </summary>
		public int GetRequiredExtent() 
		{
			Size required = this.GetRequiredSize();

			// If the tabs are arranged vertically, return the required size width; else,
			// return the required height
			//
			if ( this.IsVerticalTab )
				return required.Width;

			return required.Height;
		}




		/// <summary>
		/// Returns the size required to fit the tabs on the screen
		/// </summary>
		public Size GetRequiredSize()
		{
			this.VerifyMetrics();


			return this.cachedRequiredTabAreaSize;
		}


        /// <summary>
		/// Returns the TabItem at the specified position in the specified row.
		/// </summary>
		/// <param name="positionInRow">Position of the tab item on the specified row. Value is 0-based.</param>
		/// <param name="rowNumber">Row number on which the tab item resides.</param>
        /// <param name="ignoreDisabled">If there's a disabled tab at the desired position, the method returns the next visible tab if this parameter is set to true</param>
		public ITabItem GetTabItemAtPosition( int positionInRow, int rowNumber, bool ignoreDisabled )
		{
            ITabItem tabItem = this.GetTabItemAtPosition(positionInRow, rowNumber);

            if (null != tabItem && ignoreDisabled && !tabItem.Enabled)
            {
                ITabItem newTab = this.GetNextSelectableTabItem(tabItem);
                
                if (this.GetTabItemRowNumber(newTab) == rowNumber)
                    return newTab;

                newTab = this.GetPreviousSelectableTabItem(tabItem);
                if (this.GetTabItemRowNumber(newTab) == rowNumber)
                    return newTab;                
            }
            return tabItem;
		}

		/// <summary>
		/// Returns the TabItem at the specified position in the specified row.
		/// </summary>
		/// <param name="positionInRow">Position of the tab item on the specified row. Value is 0-based.</param>
		/// <param name="rowNumber">Row number on which the tab item resides.</param>
		public ITabItem GetTabItemAtPosition( int positionInRow, int rowNumber )
		{
            this.VerifyMetrics();

			ITabItem tmpTabItem;
			ITabItem lastVisibleTabItem = null;
			int posInRow = 0;

			int count = this.tabProvider.Tabs.Count;
			IList tabs = this.tabProvider.Tabs;

			for ( int i = 0; i < count; i++ )
			{
				tmpTabItem = (ITabItem)tabs[i];


				if ( tmpTabItem.Visible && rowNumber == this.GetTabItemMetrics( tmpTabItem ).TabRowNumber )
				{
					if ( positionInRow == posInRow )
						return tmpTabItem;

					lastVisibleTabItem = tmpTabItem;
					posInRow++;
				}
			}


			return lastVisibleTabItem;
		}


        /// <summary>
		/// Returns the row the tab item resides on.
		/// </summary>
		/// <param name="tab">Tab item for which to return the row number</param>
		/// <returns>A 1-based number because we already know the first row currently displayed is always 1, we need to know which row number the rows in tabItemsPanel
		/// are actually associated with, because we are always recycling and reordering those rows each time firstTabItem changes.</returns>
		/// 
		public int GetTabItemRowNumber( ITabItem tab )
		{
			// In single row mode, everything's on the first row so
			// don't verify metrics and all.
			//
			if ( !this.IsMultiRowTabStyle )
				return 1;


			this.VerifyMetrics();


			return this.GetTabItemMetrics( tab ).TabRowNumber;
		}


        /// <summary>
		/// Returns the actual size of the specified tab item
		/// </summary>
		/// <param name="tab">The tab item for which to return the size of</param>
		/// <returns>The actual size of the given tab item</returns>
		public Size GetTabItemSize( ITabItem tab )
		{
			this.VerifyMetrics();


			Size size = this.GetTabItemMetrics( tab ).DisplaySize;

            //Ensure that there's no missing space in the tabs.
            if (this.IsVerticalTab)
            {
				if ( size.Width < this.cachedTabRowHeight )
					size.Width = this.cachedTabRowHeight;
            }
            else
            {
				if ( size.Height < this.cachedTabRowHeight )
					size.Height = this.cachedTabRowHeight;
            }
            return size;
		}

		/// <summary>
		/// Returns the state of the specified tab item.
		/// </summary>
		/// <param name="tab">The tab item for which to return the state</param>
		/// <returns>The state of the given tab item</returns>
		public TabState GetTabItemState( ITabItem tab )
		{
			return this.tabProvider.GetTabItemState( tab );
		}

		
		/// <summary>
		/// Returns the ui element associated with the specified tab item. If the tab item is not visible then this
		/// method returns null.
		/// </summary>
		/// <param name="tab">The tab item for which to return the ui element</param>
		public UIElement GetUIElement( ITabItem tab )
		{
			if ( null == this.tabGroupUIElement )
				return null;


			if ( !this.IsTabItemInView( tab, false ) )
				return null;


			return this.tabGroupUIElement.GetDescendant( this.GetTabItemUIElementType( tab ), tab );
		}


		/// <summary>
		/// Returns info about what portion of the tab area was hit.
		/// </summary>
		/// <param name="point">Point in the control coordinates.</param>
		public virtual TabHitTestInfo HitTest( Point point )
		{
			TabHitTestInfo hitInfo = new TabHitTestInfo();

			if ( null == this.tabGroupUIElement )
				return hitInfo;


			// Verify the child elements to ensure the fragments are initialized.
			// 
			this.tabGroupUIElement.VerifyChildElements();


			Control control = this.tabGroupUIElement.Control;

			if ( null == control || !control.IsHandleCreated )
				return hitInfo;


			UIElement element = this.TabElementFromPoint( point );
			if ( null != element )
			{
				hitInfo.Element = element;
				hitInfo.Tab = element.GetContext() as ITabItem;
			}


			// Get the tab area.
			//
			this.VerifyMetrics( );

			Rectangle bounds = this.GetRowArea( );
			hitInfo.RowAreaRect = bounds;

			bool multiRowStyle = this.IsMultiRowTabStyle;

            if (multiRowStyle) 
            {
				// If all the tabs are visible without any scrolling then just 
				// return the hit info. This is because we would do the scrolling
				// only when all the tabs don't fit.
				// 
				if ( this.VisibleTabRowCount >= this.TabRowCount )
					return hitInfo;
			}
            else 
            {
				// If all the tabs are visible without any scrolling then just 
				// return the hit info. This is because we would do the scrolling
				// only when all the tabs don't fit.
				// 
				if ( this.IsTabItemInView( this.FirstVisibleTabItem ) && this.IsTabItemInView( this.LastVisibleTabItem )) 
					return hitInfo;					
            }



			// If the mouse is over either end of the row area then set the ScrollDirection on the
			// hit test info object.
			// 
			int distance = 0;
			
			bool vertical = this.IsVerticalTab;

			// Vertical single row tabs and horizontal multi-row tabs scroll up and down;
			// the others scroll left and right.
			// 
			bool scrollVertically = vertical != multiRowStyle;

			ScrollButton scrollButton = ScrollButton.Up;

			if ( scrollVertically )
			{
				if ( point.Y < bounds.Y + bounds.Height / 2 )
				{
					distance = point.Y - bounds.Y;
					scrollButton = ScrollButton.Up;
				}
				else
				{
					distance = point.Y - bounds.Bottom;
					scrollButton = ScrollButton.Down;
				}
			}
			else
			{
				if ( point.X < bounds.X + bounds.Width / 2 )
				{
					distance = point.X - bounds.X;
					scrollButton = ScrollButton.Left;
				}
				else
				{
					distance = point.X - bounds.Right;
					scrollButton = ScrollButton.Right;
				}
			}

			if ( 0 == distance )
				return hitInfo;

			
			// Try the next one first.
			// 
			if ( this.CanSpin( scrollButton, SpinButtonTypes.NextOrPreviousItem ) )
			{
				ScrollType scrollType = this.GetScrollType(	scrollButton, SpinButtonTypes.NextOrPreviousItem );
					
				if (scrollType == ScrollType.Next)
					hitInfo.ScrollDirection = DragScrollDirection.Next;
				else if (scrollType == ScrollType.Previous)
					hitInfo.ScrollDirection = DragScrollDirection.Previous;
			}

			if (( scrollVertically && !bounds.Contains( bounds.X, point.Y ) )
				|| ( !scrollVertically && !bounds.Contains( point.X, bounds.Y ) ))
			{
				hitInfo.Distance = System.Math.Abs( distance );
			} 
			else
			{
				hitInfo.Distance = -System.Math.Abs( distance );
			}

			return hitInfo;
		}




		/// <summary>
		/// Invalidate's the entire tab item area.
		/// </summary>
		public void InvalidateTabItem( ITabItem tab )
		{
			// If the specified tab item is null then throw an exception.
			// 
			if ( null == tab )
				throw new System.ArgumentNullException("tab");


			// If we are in wizard tab style then do nothing as we don't paint
			// tabs individually in that style.
			// 
			if ( TabStyle.Wizard == this.StyleResolved )
				return;


			// Get UI element associated with the specified tab.
			// 
			UIElement uiElement = this.GetUIElement( tab );


			// If we got back a ui element then invalidate it.
			// 
			if ( null != uiElement )
				uiElement.Invalidate();
		}


		/// <summary>
		/// Determines if the specified tab item is in view.
		/// </summary>
		public bool IsTabItemInView( ITabItem tab )
		{
			return this.IsTabItemInView( tab, true );
		}


		/// <summary>
		/// Moves the specified tab item.
		/// </summary>
		/// <param name="tab">Tab item to be moved.</param>
		/// <param name="relativeTab">Tab item relative to which the specified tab item is to be moved.</param>
		/// <param name="relativePosition">Flag that determines whether to move the tab item before or after the
		/// specified tab item.</param>
		/// <returns>True if successful; otherwise false.</returns>
		public bool MoveTabItem( ITabItem tab, ITabItem relativeTab, RelativePosition relativePosition )
		{
			if ( null == tab )
				throw new ArgumentNullException( "tab" );


			// Raise the TabItemMoving event.
			if ( null != this.TabItemMoving )
			{
				TabManager.TabItemMovingEventArgs e = new TabManager.TabItemMovingEventArgs( tab, relativeTab, relativePosition );
				this.TabItemMoving( this, e );

				// Check if the consumer wants to cancel this operation.
				if ( e.Cancel )
					return false;
			}
			

            ITabItem tabItem = null;
            if ( this.firstDisplayedTabItem == tab )
                tabItem = this.GetNextVisibleTabItem( tab );

            // Remove the tab from the Tabs collection in order to add at the new
			// position.
			IList tabs = this.tabProvider.Tabs;
			tabs.Remove( tab );


			// Get the index of new position.
			//
			int newIndex = -1;

			if ( null != relativeTab )
				newIndex = tabs.IndexOf( relativeTab );
			else
				newIndex = tabs.Count - 1;

			if ( newIndex < 0 )
				newIndex = 0;
			else if ( relativePosition == RelativePosition.After )
				newIndex++;



			// Add the tab at the new index.
			// 
			tabs.Insert( newIndex, tab );

			
			// Update the cachedLastMetricsRowLastTab.
			// 
			if ( this.cachedLastMetricsRowLastTab == relativeTab && relativePosition == RelativePosition.After )
				this.cachedLastMetricsRowLastTab = tab;


			// If we are moving the tab that currently is the first displayed tab then
			// we need to initialize the FirstDisplayedTabItem to the tab we just moved.
			// 
			if ( this.firstDisplayedTabItem == relativeTab && relativePosition == RelativePosition.Before )
				this.InitializeFirstDisplayedTabItem( tab, ScrollType.Other, 0, false );
			else if ( null != tabItem )
                this.InitializeFirstDisplayedTabItem( tabItem, ScrollType.Other, 0, false );


            if (this.TabItemMoved != null)
                this.TabItemMoved(this, new TabManager.TabItemMovedEventArgs(tab, relativeTab, relativePosition));

			// Indicate that object is dirty, and need drawing
			//
			this.Dirty( true, true, false );


			return true;			
		}


		/// <summary>
		/// Scrolls the tabs by the specified scroll type and increment.
		/// </summary>
		/// <param name="scrollType">ScrollType on which to base the operation.</param>
		/// <param name="scrollIncrement">This value is in number of rows. If scrolling by row then this is the number of rows to scroll by. 
		/// If scrolling by page, then this is the number of pages to scroll by. Is ignored by scroll types other than Next/NextPage/Previous/PreviousPage.</param>
		/// <returns>True if the operation was successful; otherwise false.</returns>
		public bool ScrollTabs( ScrollType scrollType, int scrollIncrement )
		{
			// If the scrollType enum value is invalid then just skip this.
			if (!System.Enum.IsDefined(typeof(ScrollType), scrollType))
				return false;
			
			// If scroll type is First or Last then 
			// ignore the scrollIncrement.
			// 
			bool isFirstOrLast = ScrollType.First == scrollType || ScrollType.Last == scrollType;


			if ( ! isFirstOrLast && scrollIncrement <= 0 )
			{
				if ( 0 == scrollIncrement )
					return false;

				if ( scrollIncrement < 0 )
				{
					scrollIncrement = - scrollIncrement;

					switch ( scrollType )
					{
						case ScrollType.Next:
							scrollType = ScrollType.Previous;
							break;
						case ScrollType.Previous:
							scrollType = ScrollType.Next;
							break;
						case ScrollType.NextPage:
							scrollType = ScrollType.PreviousPage;
							break;
						case ScrollType.PreviousPage:
							scrollType = ScrollType.NextPage;
							break;
					}
				}
			}


			ITabItem tmpTabItem = this.FirstDisplayedTabItem;

			switch ( scrollType )
			{
				case ScrollType.Next:
				{
					int i = scrollIncrement;
					bool multiRowStyle = this.IsMultiRowTabStyle;

					while ( i > 0 && null != tmpTabItem )
					{
						if ( multiRowStyle )
							tmpTabItem = this.GetFirstTabOnNextRow( tmpTabItem );
						else 
							tmpTabItem = this.GetNextVisibleTabItem( tmpTabItem );
						
						i--;
					}


					// If we got to null then initialize to last visible tab item.
					// 
					if ( null == tmpTabItem )
						tmpTabItem = this.LastVisibleTabItem;
				}
				break;

				case ScrollType.Previous:
				{
					int i = scrollIncrement;
					bool multiRowStyle = this.IsMultiRowTabStyle;

					while ( i > 0 && null != tmpTabItem )
					{
						if ( multiRowStyle )
							tmpTabItem = this.GetFirstTabOnPreviousRow( tmpTabItem );
						else
							tmpTabItem = GetPreviousVisibleTabItem( tmpTabItem );

						i--;
					}

					if ( null == tmpTabItem ) 
						tmpTabItem = this.FirstVisibleTabItem;
				}
				break;

				case ScrollType.NextPage:
				{
					int i = scrollIncrement;
					while ( i > 0 && null != tmpTabItem )
					{
						tmpTabItem = this.GetFirstVisibleTabOnNextPage( tmpTabItem );

						i--;
					}

					if (null == tmpTabItem )
						tmpTabItem = this.LastVisibleTabItem;
				}
				break;

				case ScrollType.PreviousPage:
				{
					int i = scrollIncrement;
					while ( i > 0 && null != tmpTabItem )
					{
						tmpTabItem = this.GetFirstVisibleTabOnPreviousPage( tmpTabItem );

						i--;
					}

					if ( null == tmpTabItem )
						tmpTabItem = this.FirstVisibleTabItem;
				}
				break;

				case ScrollType.First:
					// If being asked to show the first tab then use first visible tab since we are 
					// really using that as the first displayed tab (this assures that any hidden tabs at
					// the beginning of the collection aren't incorrectly used.
					//
					tmpTabItem = this.FirstVisibleTabItem;
					break;
					
				case ScrollType.Last:
					// If being asked to show the last tab then use last visible tab since we are 
					// really using that as the first displayed tab (this assures that any hidden tabs at
					// the beginning of the collection aren't incorrectly used.
					//
					tmpTabItem = LastVisibleTabItem;
					break;
			}


			// No change? -> get outta here
			//
			if (null == tmpTabItem || tmpTabItem == this.FirstDisplayedTabItem)
				return false;


			// Set the first displayed tab item
			//
			return this.InitializeFirstDisplayedTabItem( tmpTabItem, scrollType, scrollIncrement, true );
		}


        /// <summary>
		/// Returns the UI element on the UI at the given point, in control coordinates, or a null
		/// if the point is not over an element
		/// </summary>
		/// <param name="point">A point in client coordinates for which to return the ui element fragment</param>
		public UIElement TabElementFromPoint( Point point )
		{
			// If the main ui element object is null really then we don't know what
			// to return, so return null.
			// 
			if ( null == this.tabGroupUIElement )
				return null;


			UIElement childElement = this.tabGroupUIElement.ElementFromPoint( point );
			ITabItem context = null;

			while ( null == context && null != childElement)
			{
				context = childElement.GetContext(typeof(ITabItem), false) as ITabItem;

				if ( null != context )
					return childElement;
				else
					childElement = childElement.Parent;
			}

			return null;
		}


        /// <summary>
		/// Translates the element alignments to be used for element positionning based on the tab 
		/// orientation calculated for rotated tabs.
		/// </summary>
		public static void TranslateAlignment(ref HAlign hAlign, ref VAlign vAlign, bool vertical, bool rotated)
			{ 
			HAlign original = hAlign;

			switch ( vAlign )
			{
				case VAlign.Top :
					if ( vertical ) 
						if ( rotated )
							hAlign = HAlign.Left;
						else
							hAlign = HAlign.Right;
					else
						if ( rotated ) 
							vAlign = VAlign.Bottom;

					break;
				case VAlign.Middle: 
					if ( vertical )
						hAlign = HAlign.Center;
					
					break;
				case VAlign.Bottom: 
					if ( vertical ) 
						if ( rotated )
							hAlign = HAlign.Right;
						else
							hAlign = HAlign.Left;
					else
						if ( rotated ) 
							vAlign = VAlign.Top;

					break;

			}

			switch ( original )
			{
				case HAlign.Left :
					if ( vertical )
						if ( rotated )
							vAlign = VAlign.Bottom;
						else
							vAlign = VAlign.Top;
					else
						if ( rotated )
							hAlign = HAlign.Right; 

					break;
				case HAlign.Center:
					if ( vertical ) 
						vAlign = VAlign.Middle;
					
					break;
				case HAlign.Right:
					if ( vertical )
						if ( rotated ) 
							vAlign = VAlign.Top;
						else
							vAlign = VAlign.Bottom;
					else
						if ( rotated )
							hAlign = HAlign.Left;

					break;

			}
		}




		internal bool CanShowCloseButton( ITabItem tab )
		{
			if ( !TabProvider.ShowCloseButton )
				return false;

			TabCloseButtonLocation closeButtonLocation = this.CloseButtonLocationResolved;

			if ( null == tab )
				return TabCloseButtonLocation.HeaderArea == closeButtonLocation;
			

			// If the closebutton is going to be shown in the tab area then check
			// the tab specific off to see if we are going to show the close button
			// (so that we don't waste space if we know that none of the tabs are
			// going to have the close button).
			//
			if ( TabCloseButtonLocation.Tab != closeButtonLocation )
				return false;

			return TabCloseButtonVisibility.Never != this.GetCloseButtonVisibilityResolved( tab );
		}


		internal void DrawTabSeparator( ITabItem tabAfter, 
			ref UIElementDrawParams drawParams )
		{ 
			switch ( this.TabProvider.Style ) 
			{
				case TabStyle.StateButtons:
				{
					// Tab separators in state buttons tabs look odd in the metallic color scheme if 
					// there is no border. We can't always add a border because if appearance has prohibited
					// the border then we should obey that.
					//
					Color borderColor1 = drawParams.AppearanceData.BorderColor3DBase;
					if ( Color.Empty == borderColor1 )
						borderColor1 = drawParams.AppearanceData.GetBackColor( drawParams.Element.Enabled );
					Pen borderPen = drawParams.GetPen( DrawCache.PenType.Dark, borderColor1 );

					// Use border light light instead of border light since the look better.
					//
					Pen borderPen2 = drawParams.GetPen( DrawCache.PenType.LightLight, borderColor1 );

					// Calculate the points.
					Rectangle bounds = drawParams.Element.Rect;

					int halfWidth = bounds.Width / 2;
					Point boundsStart1,  boundsEnd1, boundsStart2, boundsEnd2;
			
					if ( !this.IsVerticalTab ) 
					{
						halfWidth += bounds.Left;

						boundsStart1 = new Point( halfWidth, bounds.Top );		boundsEnd1 = new Point( halfWidth, bounds.Bottom );
						halfWidth++;
						boundsStart2 = new Point( halfWidth, bounds.Top );			boundsEnd2 = new Point( halfWidth, bounds.Bottom );
					} 
					else
					{
						int halfHeight = bounds.Height / 2 + bounds.Top;
				
						boundsStart1 = new Point( bounds.Left, halfHeight );	boundsEnd1 = new Point( bounds.Right, halfHeight );
						halfHeight++;
						boundsStart2 = new Point( bounds.Left, halfHeight );		boundsEnd2 = new Point( bounds.Right, halfHeight );
					}

					// Draw the shadow and light lines.
					drawParams.Graphics.DrawLine( borderPen, boundsStart1, boundsEnd1 );
					drawParams.Graphics.DrawLine( borderPen2, boundsStart2, boundsEnd2 );
					break;
				}
				case TabStyle.Office2007Ribbon:
				{
					ITabItem tabBefore = this.GetPreviousVisibleTabItem( tabAfter );
					TabManager.TabItemMetrics tabMetrics = this.GetTabItemMetrics( tabBefore );
					
					Size originalSize = tabMetrics.OriginalDisplaySize;
					Size curSize = tabMetrics.DisplaySize;

					const int colorAlpha = 255;
					int dark = colorAlpha;
					Color darkColor = this.TabItemSeparatorColor;
					Color lightColor = this.TabItemSeparatorColor2;

					if ( this.MaximumSizeToFitAdjustment > 0 )
					{
						if ( TabLayoutStyle.MultiRowSizeToFit == this.tabProvider.TabLayoutStyle
							|| TabLayoutStyle.SingleRowSizeToFit == this.tabProvider.TabLayoutStyle )
						{
							int sizeAdjustment;
							if ( this.IsVerticalTab )
								sizeAdjustment = curSize.Height - originalSize.Height;
							else
								sizeAdjustment = curSize.Width - originalSize.Width;

							double percentSizeIncrease = (double)sizeAdjustment / (double)( this.MaximumSizeToFitAdjustment );

							dark = colorAlpha - (int)( percentSizeIncrease * colorAlpha );
							dark = Math.Min( colorAlpha, Math.Max( 0, dark ) );

							darkColor = Color.FromArgb( dark, darkColor );
							lightColor = Color.FromArgb( dark, lightColor );
						}
					}
					
					Rectangle bounds = drawParams.Element.Rect;
					const float lightPosition = 0.75f;
					bool styleChildAppearance = true;

					Point boundsStart, boundsEnd;
					System.Drawing.Drawing2D.LinearGradientMode lgMode;

					if ( ! this.IsVerticalTab ) 
					{
						int mid = bounds.Width / 2 + bounds.Left;

						boundsStart = new Point( mid, bounds.Top );
						boundsEnd	= new Point( mid, bounds.Bottom );

						lgMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
					} 
					else
					{
						int mid = bounds.Height / 2 + bounds.Top;
				
						boundsStart = new Point( bounds.Left, mid );
						boundsEnd	= new Point( bounds.Right, mid );

						lgMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
					}

					switch ( TabOrientationResolved ) 
					{
						case TabOrientation.VerticalOnRight:
						case TabOrientation.VerticalOnLeft:
						case TabOrientation.HorizontalBottom:
						case TabOrientation.HorizontalTop:
							Color tmp = darkColor;
							darkColor = lightColor;
							lightColor = tmp;

							styleChildAppearance = true;

							break;
						
						case TabOrientation.LeftOutsideRotated:
						case TabOrientation.RightOutsideRotated:
							break;
					}

					// Draw the line.
					bounds.Inflate( 1, 1 );
					using ( LinearGradientBrush lgBrush = new LinearGradientBrush( bounds, darkColor, lightColor, lgMode ) )
					{
						Blend blend = new Blend( 3 );

						if ( ! styleChildAppearance ) 
						{
							blend.Positions = new float[] { 0f, lightPosition, 1f };
							blend.Factors = new float[] { 0f, 0f, 1f };
						} 
						else
						{
							blend.Positions = new float[] { 0f, 1f - lightPosition, 1f };
							blend.Factors = new float[] { 0f, 1f, 1f };
						}
						lgBrush.Blend = blend;

						using ( Pen pen = new Pen( lgBrush ) ) 
						{
							drawParams.Graphics.DrawLine( pen, boundsStart, boundsEnd );
						}
					}
				
					break;
				}
			}
		}



		internal TabCloseButtonAlignment GetCloseButtonAlignmentResolved( ITabItem tab )
		{
			TabCloseButtonAlignment tcba = this.GetCloseButtonAlignment( tab );

			return TabCloseButtonAlignment.Default == tcba ? TabCloseButtonAlignment.AfterContent : tcba;
		}





    }
}
