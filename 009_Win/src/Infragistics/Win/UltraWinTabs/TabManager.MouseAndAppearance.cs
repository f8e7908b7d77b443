using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabs
{
	public partial class TabManager : SubObjectBase,
												IToolTipItem
	{
		#region Methods

		#region Public Methods

		/// <summary>
		/// Draws a tab using the VisualStudio 2005 style.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is provide mainly to help developers using an faithfull implementation of the VisualStudio 2005 tab style.</p>
		/// </remarks>
		/// <param name="side">Location of the tabs area</param>
		/// <param name="rect">Entire rect of the tab to be drawn</param>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/> object</param>
		/// <param name="baseColor">Color of the tab border</param>
		/// <param name="tab">The tab to be drawn</param>
		/// <param name="useRoundedCornersAtBase">True if the base of the tab should use rounded corners. Should be used when the tab being drawn is the last tab</param>
		protected void DrawVisualStudio2005Tab( TabOrientation side, Rectangle rect, ref UIElementDrawParams drawParams, Color baseColor, ITabItem tab, bool useRoundedCornersAtBase )
		{
			Graphics g = drawParams.Graphics;
			SmoothingMode origMode = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.AntiAlias;

			// Not the rect - account for the off-by-one that GDI+ uses for some reason,
			// where Width is actually RectRight.  Basically everwhere else in .Net, Width
			// is Width, and right is left + width - 1.
			//
			int top = rect.Top;
			int bottom = rect.Bottom - 1;
			int left = rect.Left;
			int right = rect.Right - 1;

			Pen borderPen = drawParams.GetPen( DrawCache.PenType.Solid, baseColor );
			Rectangle clipRect = drawParams.InvalidRect;

			//	General case: four gradient lines, plus pixel adjustments
			//	at each corner...
			//
			switch ( side )
			{
				case TabOrientation.TopLeft:
				case TabOrientation.TopRight:
					
                    if (useRoundedCornersAtBase) bottom--;

					// Left
					Point p1 = new Point( left, bottom );
					Point p2 = new Point( left, top + 3 );
					Point p3 = new Point( left, top + 2 );
					Point p4 = new Point( left + 2, top );
					Point p5 = new Point( left + 3, top );
					
					// Top
					Point p6 = new Point( right - 3, top );
					Point p7 = new Point( right - 2, top );
					Point p8 = new Point( right, top + 2 );
					Point p9 = new Point( right, top + 3 );
					
					// Right
					Point p10 = new Point( right, bottom );

					DrawLine( g, clipRect, borderPen, p1, p2 );	// Left side
					DrawLine( g, clipRect, borderPen, p3, p4 ); // 1st corner

					DrawLine( g, clipRect, borderPen, p5, p6 ); // Top side

					DrawLine( g, clipRect, borderPen, p7, p8 ); // 2ns corner
					DrawLine( g, clipRect, borderPen, p9, p10 ); // Right side

					break;

				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:

                    if (useRoundedCornersAtBase) top++;

					// Left
					Point p11 = new Point( left, top );
					Point p12 = new Point( left, bottom - 3 );
					Point p13 = new Point( left, bottom - 2 );
					Point p14 = new Point( left + 2, bottom );
					Point p15 = new Point( left + 3, bottom );

					// Bottom
					Point p16 = new Point( right - 3, bottom );
					Point p17 = new Point( right - 2, bottom );
					Point p18 = new Point( right, bottom - 2 );
					Point p19 = new Point( right, bottom - 3 );
					
					// Right
					Point p20 = new Point( right, top );

					DrawLine( g, clipRect, borderPen, p11, p12 );	// Left side
					DrawLine( g, clipRect, borderPen, p13, p14 ); // 1st corner

					DrawLine( g, clipRect, borderPen, p15, p16 ); // Bottom side

					DrawLine( g, clipRect, borderPen, p17, p18 ); // 2ns corner
					DrawLine( g, clipRect, borderPen, p19, p20 ); // Right side

					break;

				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:

                    if (useRoundedCornersAtBase) right--;

					// Top
					Point p21 = new Point( right, top );
					Point p22 = new Point( left + 3, top );
					Point p23 = new Point( left + 2, top );

					// Left
					Point p24 = new Point( left, top + 2 );
					Point p25 = new Point( left, top + 3 );
					
					Point p26 = new Point( left, bottom - 3 );
					Point p27 = new Point( left, bottom - 2 );

					// Bottom
					Point p28 = new Point( left + 2, bottom );
					Point p29 = new Point( left + 3, bottom );
					
					// Right
					Point p30 = new Point( right, bottom );

					DrawLine( g, clipRect, borderPen, p21, p22 );	// Top side

					DrawLine( g, clipRect, borderPen, p23, p24 );	// 1st corner
					DrawLine( g, clipRect, borderPen, p25, p26 );	// Left side
					DrawLine( g, clipRect, borderPen, p27, p28 );   // 2nd corner

					DrawLine( g, clipRect, borderPen, p29, p30 );   // Bottom side

					break;

				case TabOrientation.RightTop:
				case TabOrientation.RightBottom:

                    if (useRoundedCornersAtBase) left++;

					// Left
					Point p31 = new Point( left, top );
					Point p32 = new Point( right - 3, top );
					Point p33 = new Point( right - 2, top );

					// Top
					Point p34 = new Point( right, top + 2 );
					Point p35 = new Point( right, top + 3 );
					
					Point p36 = new Point( right, bottom - 3 );
					Point p37 = new Point( right, bottom - 2 );

					// Right
					Point p38 = new Point( right - 2, bottom );
					Point p39 = new Point( right - 3, bottom );
					
					// Bottom
					Point p40 = new Point( left, bottom );

					DrawLine( g, clipRect, borderPen, p31, p32 );	// Left side
				
					DrawLine( g, clipRect, borderPen, p33, p34 );   // 1st corner
					DrawLine( g, clipRect, borderPen, p35, p36 );	// Right side
					DrawLine( g, clipRect, borderPen, p37, p38 );	// 2nd corner

					DrawLine( g, clipRect, borderPen, p39, p40 );   // Bottom side

					break;
			}

			g.SmoothingMode = origMode;
		}

		private static void DrawLine( Graphics g, Rectangle invalidRect, Pen pen, Point start, Point end )
		{
			DrawLine( g, invalidRect, pen, start.X, start.Y, end.X, end.Y );
		}
		#endregion Public Methods

		#region Internal Methods

		internal void ElementCaptureAborted( UIElement element )
		{
			if ( this.skipCaptureNotification )
				return;

			if ( this.isDragPending )
				this.isDragPending = false;
			else if ( this.IsDragging )
				this.CancelDrag( );
		}

		#endregion // Internal Methods

		#region Protected Methods

        #region GetCloseButtonAlignment

        /// <summary>
        /// Returns the close button alignment for the specified tab.
        /// </summary>
        /// <param name="tab"></param>
        /// <returns></returns>
        protected virtual TabCloseButtonAlignment GetCloseButtonAlignment(ITabItem tab)
        {
            return TabCloseButtonAlignment.AfterContent;
        }
        #endregion //GetCloseButtonAlignment

        #region GetCloseButtonVisibility
        /// <summary>
        /// Returns the close button visibilty for the specified tab.
        /// </summary>
        /// <param name="tab"></param>
        /// <returns></returns>
        protected virtual TabCloseButtonVisibility GetCloseButtonVisibility(ITabItem tab)
        {
            return TabCloseButtonVisibility.Always;
        }
        #endregion //GetCloseButtonVisibility

		/// <summary>
		/// Attempts to find the last tab that can fit, given a starting point and a direction.
		/// </summary>
		/// <remarks>
		/// <p class="body">This is used primarily to get a page of tabs before instead of after.</p>
		/// <p class="body">This method is <b>overly</b> complicated because of trying to maintain earlier behaviours, such as stopping checking for tabs that would fit, and allowing first selectable tab to be off screen.</p>
		/// </remarks>
		/// <param name="startIndex">Index to include in the search, based on the provided direction.</param>
		/// <param name="forward">True to find tabs going forward, false to find tabs going backwards.</param>
		/// <returns>The last displayable tab that can be viewed, or null if none available.</returns>
		private ITabItem GetLastTabThatCanFit( int startIndex, bool forward )
		{
			Size tabAreaSize = GetTabArea( );
			int tabSpacing = InterTabSpacingResolved;
			bool isVertical = IsVerticalTab;
			int tabSizes = 0;

			ITabItem result = null;

			int index = startIndex;

			while ( forward ? index < tabProvider.Tabs.Count : index >= 0 )
			{
				ITabItem tab = tabProvider.Tabs[ index ] as ITabItem;

				if ( tab.Visible )
				{
					// stop checking once a found tab is followed by one that does not fit
					if ( result != null && ( !isVertical && tabAreaSize.Width < tabSizes + GetTabItemMetrics( tab ).DisplaySize.Width ||
											  isVertical && tabAreaSize.Height < tabSizes + GetTabItemMetrics( tab ).DisplaySize.Height ) )
						break;

					if ( tab.Enabled )
					{
						result = tab;
					}

					TabItemMetrics metrics = GetTabItemMetrics( tab );

					if ( isVertical )
						tabSizes += metrics.DisplaySize.Height;
					else
						tabSizes += metrics.DisplaySize.Width;


					if ( result != null && ( !isVertical && tabAreaSize.Width <= tabSizes || isVertical && tabAreaSize.Height <= tabSizes ) )
						break;

					tabSizes += tabSpacing;
				}

				if ( forward )
					index++;
				else
					index--;
			}
			
			return result;

		}

		protected internal virtual System.Windows.Forms.ImageList GetImageList( ITabItem tab )
		{
			return tabProvider.ImageList;
		}

		/// <summary>
		/// Returns the <see cref="ColorMap"/> array that should be passed to the <see cref="AppearanceImage.GetImage(ImageList,ColorMap[])"/> method.
		/// </summary>
		/// <param name="tab">Tab item to return the image for.</param>
		/// <param name="appearanceImage">The image portion of an <see cref="AppearanceData"/>.</param>
		/// <remarks>
		/// <p class="body">The reason you would want to override this is to change the transparent color used to draw the image.</p>
		/// </remarks>
		/// <returns>An array of <see cref="ColorMap"/> instances describing color replacements or null if not applicable.</returns>
		protected internal virtual ColorMap[] GetImageColorMapTable( ITabItem tab, object appearanceImage )
		{
			//ColorMap has to be edited here for the actual image that is to be drawn becuase
			//AppearanceData.GetImage(ImageList, ColorMap[]) needs an array of ColorMap and there
			//is no way we can store all the ColorMaps in the ImageList. This method has been given
			//in support of Visual Studio 2005 Tabs where we need to modify the Image
			//appearance ColorMap before it gets drawn so that we can have 24-bit support,
			//which means a transparent image can have shades of transparency depending on what's
			//underneath it. With this method, we can't suppport a transparency which has more than
			//one color (we pick one arbitrarily if the image has more than one color).

			if ( appearanceImage == null )
				return null;

			Color transparentColor = tabProvider.ImageTransparentColor;

			if ( tabProvider.ImageList != null &&
				 !( appearanceImage is Image ) )
			{
			   if ( tabProvider.ImageList.TransparentColor != Color.Transparent )
				   transparentColor = tabProvider.ImageList.TransparentColor;
			}
			
			if ( transparentColor != Color.Transparent )
			{
				ColorMap map = new ColorMap( );
				map.NewColor = Color.Transparent;
				map.OldColor = transparentColor;
				return new ColorMap[] { map };
			}
					

			return null;
		}

        /// <summary>
        /// Returns the key used to organize contextual tab groups. Returns <see langword="null"/> if the specified
        /// tab isn't a part of a group.
        /// </summary>
        /// <returns>Returns the key used to organize contextual tab groups. Returns <see langword="null"/> if the specified
        /// tab isn't a part of a group.</returns>
        protected virtual object GetGroupId(ITabItem tabItem)
        {
            return null;
        }

        /// <summary>
        /// Returns the preferred sum of the extents from any tabs in the specified group.
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        protected virtual int GetGroupPreferredExtent(object groupId)
        {
            return 0;
        }

		/// <summary>
		/// See <see cref="ITabProvider.TabDropDownListItemImage"/>.
		/// </summary>
		/// <returns>The image that should be used for the menu item.</returns>
		protected virtual Image GetTabListItemImage( ITabItem tab )
		{
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags requestedProps = AppearancePropFlags.Image;
			tab.ResolveAppearance( TabState.Normal, ref appData, ref requestedProps );

			return appData.GetImage( this.TabProvider.ImageList );
		}

		private ITabItem GetTabItemOnRelativePageHelper( ITabItem tab, bool nextPage, bool wrap )
		{
			VerifyMetrics( );

			if ( IsMultiRowTabStyle )
			{
				if ( TabRowCount < 2 )
					return null;

				int tabRow = GetTabItemRowNumber( tab );

				if ( tabRow < 1 )
					return null;

				int col = GetPositionInRow( tab );

				if ( nextPage )
				{
					if ( tabRow + VisibleTabRowCount <= TabRowCount )
					{
						tabRow = tabRow + VisibleTabRowCount;
					}
					else
					{
						if ( wrap )
							tabRow = ( tabRow + VisibleTabRowCount ) - TabRowCount;
						else
						{
							if ( tabRow < TabRowCount )
								tabRow = TabRowCount;
							else
								return null;
						}
					}
				}
				else
				{
					if ( tabRow > VisibleTabRowCount )
						tabRow = tabRow - VisibleTabRowCount;
					else
					{
						if ( wrap )
							tabRow = tabRow + TabRowCount - VisibleTabRowCount;
						else
						{
							if ( tabRow > 1 )
								tabRow = 1;
							else
								return null;
						}
					}
				}

				return GetTabItemAtPosition( col, tabRow, true );
			}
			else
			{
				ITabItem result = null;

				if ( nextPage )
				{
					result = GetLastTabItemInView( true );

					if ( result != null )
					{
						if ( result != tab )
						{
							if ( !result.Enabled )
								result = GetNextSelectableTabItem( result );
						}
						else
							result = GetLastTabThatCanFit( result.Index + 1, true );
					}

					if ( ( result == tab || result == null ) && wrap )
					{
						result = FirstSelectableTabItem;
					}
				}
				else
				{
					result = FirstDisplayedTabItem;

					if ( result != null )
					{
						if ( result != tab )
						{
							if ( !result.Enabled )
								result = GetPreviousSelectableTabItem( result );
						}
						else 
							result = GetLastTabThatCanFit( result.Index - 1, false );
					}

					if ( ( result == tab || result == null ) && wrap )
					{
						result = LastSelectableTabItem;
					}
				}

				return result;
			}
		}
		
		protected internal virtual UIElement GetTabItemUIElement( ITabItem tab, UIElement parentElement, UIElement previousElement, TabState state )
		{
			if ( this.StyleResolved == TabStyle.StateButtons )
			{
				TabItemButtonUIElement previous = previousElement as TabItemButtonUIElement;
				if ( previous == null || previous.Disposed )
					return new TabItemButtonUIElement( parentElement, tab, this );

				previous.TabItem = tab;
				return previous;
			}

			TabItemUIElement previousT = previousElement as TabItemUIElement;
			if ( previousT == null || previousT.Disposed )
				return new TabItemUIElement( parentElement, tab, this );

			previousT.TabItem = tab;
			return previousT;
		}

		protected internal virtual Type GetTabItemUIElementType( ITabItem tab )
		{
			if ( this.StyleResolved == TabStyle.StateButtons )
				return typeof( TabItemButtonUIElement );

			return typeof( TabItemUIElement );
		}

		/// <summary>
		/// Returns true if the tab item is a priority tab item in a contextual tab group.
		/// </summary>
		protected virtual bool IsPriorityTab( ITabItem tab )
		{
			return false;
		}

		/// <summary>
		/// Whether or not the <see cref="ITabProvider"/> should be allowed to scroll using arrow buttons, based on TAB style.
		/// </summary>
		protected internal virtual bool IsScrollButtonNeeded( )
		{
			VerifyMetrics( );

			return cachedScrollButtonsRequired;
		}

		/// <summary>
		/// Performs actions when mouse enters the <see cref="ITabItem"/>.
		/// </summary>
		/// <param name="tab">A Tab</param>
		protected internal virtual void MouseEnterTab( ITabItem tab )
		{
			SetHotTrackTabItem( tab );
		}

		/// <summary>
		/// Performs actions when mouse leaves a <see cref="ITabItem"/>.
		/// </summary>
		/// <param name="tab">A Tab</param>
		protected internal virtual void MouseLeaveTab( ITabItem tab )
		{
			SetHotTrackTabItem( null );
		}

		/// <summary>
		/// Called when a mouse event happens while a tab is active.
		/// </summary>
		/// <param name="element">UI element connected with the tab</param>
		/// <param name="tab">Tab affected</param>
		/// <param name="e">Mouse Event Arguments</param>
		/// <returns>True if the event was handled, returns <c>False</c> in the default implementation.</returns>
		/// <seealso cref="TabManager.AfterMouseDownTab"/>
		protected internal virtual bool MouseDownTab( UIElement element, ITabItem tab, MouseEventArgs e )
		{
			return false;
		}

		/// <summary>
		/// Called after a mouse event happens while a tab is active.
		/// </summary>
		/// <param name="element">UI element connected with the tab</param>
		/// <param name="tab">Tab affected</param>
		/// <param name="e">Mouse Event Arguments</param>
		/// <returns>True if the event was handled, returns <c>False</c> in the default implementation.</returns>
		/// <seealso cref="TabManager.MouseDownTab"/>
		protected internal virtual bool AfterMouseDownTab( UIElement element, ITabItem tab, System.Windows.Forms.MouseEventArgs e )
		{
			this.tabPendingMiddleClickClose = null;

			if ( tab != null && tab.AllowMoving && e.Button == MouseButtons.Left )
			{
				if ( Control.MouseButtons != MouseButtons.Left )
					return false;

				Control parent = element.Control;
				if ( parent == null || parent.Disposing || parent.IsDisposed )
					return false;

				Point mouse = element.Control.PointToClient( Control.MousePosition );
				if ( !element.PointInElement( mouse ) )
					return false;

				element.ControlElement.CaptureMouseForElement( element );

				Size dragSize = SystemInformation.DragSize;

                this.dragBounds = new Rectangle(
                    e.X - dragSize.Width, e.Y - dragSize.Height,
                    dragSize.Width * 2, dragSize.Height * 2);

				Rectangle r = element.Rect;
				this.dragTabOffset = new Point( r.X - e.X, r.Y - e.Y );

				this.isDragPending = true;

			}
			else if ( this.IsDragging )
				this.CancelDrag( );

			if ( e.Button == MouseButtons.Middle
				 && tab != null
				 && CloseButtonLocationResolved != TabCloseButtonLocation.None
				 && this.CanCloseTab( tab ) )
				this.tabPendingMiddleClickClose = tab;
			
			return false;
		}

		/// <summary>
		/// Performs Tab actions at Mouse Hover.
		/// </summary>
		/// <param name="element">UI element connected with the tab</param>
		/// <param name="tab">Tab affected</param>
		/// <param name="isAllTextRendered"></param>
		protected internal virtual void MouseHoverTab( UIElement element, ITabItem tab, bool isAllTextRendered )
		{
		}

		/// <summary>
		/// Called when mouse moves over an active tab.
		/// </summary>
		/// <param name="element">UI element connected with the tab</param>
		/// <param name="tab">Tab affected</param>
		/// <param name="e">Mouse Event Arguments</param>
		protected internal virtual void MouseMoveTab( UIElement element, ITabItem tab, System.Windows.Forms.MouseEventArgs e )
		{
			if ( this.isDragPending &&
				tab != null && 
				tab.AllowMoving &&
				element.ControlElement.ElementWithMouseCapture == element &&
				!this.dragBounds.Contains( e.X, e.Y ) )
			{
				this.isDragPending = false;
            
				try
				{
					this.isStartingDrag = true;

					if ( this.DragManager.StartDrag( this.dragTabOffset, tab, element ) )
					{
						this.skipCaptureNotification = true;
						try
						{
							element.ControlElement.CaptureMouseForElement( this.tabGroupUIElement ); 
						}
						finally
						{
							this.skipCaptureNotification = false;
						}

						if ( this.tabGroupUIElement.ControlElement.ElementWithMouseCapture != this.tabGroupUIElement )
							this.CancelDrag( );
						else
						{
							this.SetHotTrackTabItem( null );

							if ( this.tabGroupUIElement != null )
								this.tabGroupUIElement.DirtyChildElements( true );
						}
					}
						// we don't care about clearing the capture for the mouse 
						// when we are just using the standard style
					else if ( this.StyleResolved != Infragistics.Win.UltraWinTabs.TabStyle.StateButtons )
						element.ControlElement.TerminateCapture( );
				}
				finally
				{
					this.isStartingDrag = false;
				}
			}
		}

		/// <summary>
		/// Called when a mouse up is performed on a tab.
		/// </summary>
		/// <param name="element">UI element connected with the tab</param>
		/// <param name="tab">Tab affected</param>
		/// <param name="e">Mouse Event Arguments</param>
		/// <returns>Returns true if the tab was closed by a middle mouse button click.</returns>
		protected internal virtual bool MouseUpTab( UIElement element, ITabItem tab, System.Windows.Forms.MouseEventArgs e )
		{
			ITabItem tabPendingMiddleClose = this.tabPendingMiddleClickClose;
			this.tabPendingMiddleClickClose = null;

			if ( e.Button == MouseButtons.Middle &&
				 tab != null &&
				 tab == tabPendingMiddleClose &&
				 element.Contains( e.Location ) )
			{
				this.CloseButtonClick( tab, TabCloseReason.MiddleMouseButton );
				return true;
			}

			return false;
		}

		/// <summary>
		/// Called when a double click is performed on a tab.
		/// </summary>
		/// <param name="element">UI element connected with the tab</param>
		/// <param name="tab">Tab affected</param>
		protected internal virtual void DoubleClickTab( UIElement element, ITabItem tab )
		{
		}

		/// <summary>
		/// Called when a mouse click is performed on a tab.
		/// </summary>
		/// <param name="element">UI element connected with the tab</param>
		/// <param name="tab">Tab affected</param>
		protected internal virtual void ClickTab( UIElement element, ITabItem tab )
		{
		}

		/// <summary>
		/// Called when a mouse move is preformed over a tab group.
		/// </summary>
		/// <param name="e">Mouse Event Arguments</param>
		protected internal virtual void MouseMoveTabGroup( System.Windows.Forms.MouseEventArgs e )
		{
			if ( this.IsDragging )
			{
				DragManager.ProcessMouseMove( e );
			}
		}

		/// <summary>
		/// Called when a mouse up event is preformed on a tab group.
		/// </summary>
		/// <param name="e">Mouse Event Arguments</param>
		protected internal virtual bool MouseUpTabGroup( System.Windows.Forms.MouseEventArgs e )
		{
			if ( !this.IsDragging )
				return false;

			DragManager.ProcessDrop( );

			if ( this.tabGroupUIElement != null )
				this.tabGroupUIElement.DirtyChildElements( true );

			return true;
		}

        /// <summary>
        /// Applies resolved <see cref="AppearancePropFlags"/> to the specified <see cref="AppearanceData" />.
        /// </summary>
        /// <param name="appearance">The <see cref="AppearanceData" /> used to hold property values.</param>
        /// <param name="requestedProps">The properties of the <see cref="AppearanceData" /> that are unresolved.</param>
        /// <param name="tabItem">Usually the <b>selected</b> tab.</param>
        /// <param name="buttonState">The state of the button to resolve the appearance values for.</param>
        protected internal virtual void ResolveCloseButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, ITabItem tabItem, UIElementButtonState buttonState)
        {
            this.tabProvider.ResolveScrollButtonAppearance(ref appearance, ref requestedProps);
        }

		/// <summary>
		/// Applies resolved <see cref="AppearancePropFlags"/> to the specified <see cref="AppearanceData" />.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData" /> used to hold property values.</param>
		/// <param name="requestedProps">The properties of the <see cref="AppearanceData" /> that are unresolved.</param>
		protected internal virtual void ResolveScrollButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			tabProvider.ResolveScrollButtonAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Resolves the scroll track area of the scroll bar.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData" /> used to hold property values.</param>
		/// <param name="requestedProps">The properties of the <see cref="AppearanceData" /> that are unresolved.</param>
		protected virtual void ResolveScrollTrackAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			tabProvider.ResolveScrollTrackAppearance( ref appearance, ref requestedProps );

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		/// <summary>
		/// Resolves the scroll thumb area of the scroll bar.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData" /> used to hold property values.</param>
		/// <param name="requestedProps">The properties of the <see cref="AppearanceData" /> that are unresolved.</param>
		protected virtual void ResolveScrollThumbAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolveScrollButtonAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Resolves the scroll area of the scroll bar.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData" /> used to hold property values.</param>
		/// <param name="requestedProps">The properties of the <see cref="AppearanceData" /> that are unresolved.</param>
		protected virtual void ResolveScrollBarAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		/// <summary>
		/// Applies resolved <see cref="AppearancePropFlags"/> to the specified <see cref="AppearanceData" />.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData" /> used to hold property values.</param>
		/// <param name="requestedProps">The properties of the <see cref="AppearanceData" /> that are unresolved.</param>
		/// <param name="buttonState">The state of the button to resolve the appearance values for.</param>
		protected internal virtual void ResolveTabListButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState buttonState )
		{
		}

		/// <summary>
		/// Applies resolved <see cref="AppearancePropFlags"/> to the specified <see cref="AppearanceData" />.
		/// </summary>
		/// <param name="appearanceData">An instance of <see cref="AppearanceData"/>.</param>
		/// <param name="requestedProps">An instance of <see cref="AppearancePropFlags"/>.</param>
		protected internal virtual void ResolveTabLineAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			TabProvider.ResolveClientAreaAppearance( ref appearanceData, ref requestedProps );
		}

		/// <summary>
		/// When the mouse is dragged over a ITabItem, this is the amount by which the selected tab's height will be increased.
		/// </summary>
		protected internal virtual int SelectTabHeightIncrease
		{
			get
			{
				switch ( StyleResolved )
				{
					case TabStyle.PropertyPage:
					case TabStyle.PropertyPageSelected:
						return 2;
					default:
						return 0;
				}
			}
		}

		/// <summary>
		/// Returns the amount of display space (in pixels) required by a selected tab, used with <see cref="SelectedTabOverlapAfter"/>.
		/// </summary>
		protected internal virtual int SelectedTabOverlapBefore
		{
			get
			{
				TabStyle currStyle = StyleResolved;

				switch ( currStyle )
				{
					case TabStyle.PropertyPage:
					case TabStyle.PropertyPageSelected:
						return 2;
					default:
						return 0;
				}
			}
		}

		/// <summary>
		/// Returns the amount of display space (in pixels) required by a selected tab, used with <see cref="SelectedTabOverlapBefore"/>.
		/// </summary>
		/// <returns>Amount of pixels to overlap</returns>
		protected internal virtual int SelectedTabOverlapAfter
		{
			get
			{
				TabStyle currStyle = StyleResolved;

				switch ( currStyle )
				{
					case TabStyle.PropertyPage:
					case TabStyle.PropertyPageSelected:
						return 2;
					default:
						return 0;
				}
			}
		}

		/// <summary>
		/// Determines whether or not a glow should be drawn at the bottom of a tab.
		/// </summary>
		/// <param name="tab">The tab being processed</param>
		/// <param name="shouldDraw">True if a glow should be drawn, otherwise false</param>
		/// <param name="glowColor">The base color of the glow</param>
		/// <param name="glowOrientation">The Orientation of the glow</param>
		/// <param name="circleExtentPercentage">This is the percentage of the tab that the glow should expanded. 0-100.</param>
		/// <param name="firstFalloff">This is the distance from the highlight rectangle that the glow begins. Given as a number from 0-50, as it represents a percentage.</param>
		/// <param name="secondFalloff">This is the distance from the highlight rectangle that the second quadratic will fall off. Given as a number from 0-50, as it represents a percentage.</param>
		/// <param name="drawAmbientGlow">True if the ambient glow should be drawn</param>
		protected internal virtual void ShouldDrawGlow( ITabItem tab, out bool shouldDraw, out Color glowColor, out GlowOrientation glowOrientation, out int circleExtentPercentage, out int firstFalloff, out int secondFalloff, out bool drawAmbientGlow )
		{
			shouldDraw = false;
			glowColor = Color.Empty;
			glowOrientation = GlowOrientation.Bottom;
			circleExtentPercentage = 0;
			firstFalloff = 0;
			secondFalloff = 0;
			drawAmbientGlow = false;
		}

		/// <summary>
		/// Indicates whether the glow that is drawn for an active tab item should be suppressed.
		/// </summary>
		/// <param name="tab">The Tab being processed</param>
		protected internal virtual bool ShouldSuppressTabHighlightGlow( ITabItem tab )
		{
			return false;
		}

		/// <summary>
		/// Returns amount of display space (in pixels) to leave before first tab.
		/// </summary>
		protected internal virtual int SpaceBeforeTabs
		{
			get
			{
				TabStyle currStyle = StyleResolved;

				switch ( currStyle )
				{
					case TabStyle.PropertyPage:
					case TabStyle.PropertyPageSelected:
						return 2;
					case TabStyle.Flat:
					case TabStyle.VisualStudio:
					case TabStyle.Excel:
						return 0;
					case TabStyle.StateButtons:
					case TabStyle.XPButtons:
						if ( tabProvider.TabLayoutStyle == TabLayoutStyle.SingleRowJustified )
							return 3;
						return 4;
					case TabStyle.PropertyPageFlat:
						return 2;
					case TabStyle.Wizard:
						return 2;
					case TabStyle.VisualStudio2005:
						return 2;
					case TabStyle.Office2007Ribbon:
						return 2;
					default:
						return 0;
				}
			}
		}

		/// <summary>
		/// Resolved value for space before tabs.
		/// </summary>
		/// <remarks>
		/// <p class="body">Takes into account the <see cref="SelectedTabOverlapBefore"/> value to avoid text getting clipped.</p>
		/// </remarks>
		public int SpaceBeforeTabsResolved
		{
			get
			{
				return Math.Max( this.SpaceBeforeTabs, this.SelectedTabOverlapBefore );
			}
		}

		/// <summary>
		/// Returns amount of display space (in pixels) to leave after last tab.
		/// </summary>
		protected internal virtual int SpaceAfterTabs
		{
			get
			{
				TabStyle currStyle = StyleResolved;

				switch ( currStyle )
				{
					case TabStyle.PropertyPage:
					case TabStyle.PropertyPageSelected:
						return 2;
					case TabStyle.Flat:
					case TabStyle.VisualStudio:
					case TabStyle.Excel:
						return 0;
					case TabStyle.StateButtons:
					case TabStyle.XPButtons:
						if ( tabProvider.TabLayoutStyle == TabLayoutStyle.SingleRowJustified )
							return 2;
						return 0;
					case TabStyle.PropertyPageFlat:
						return 2;
					case TabStyle.Wizard:
						return 2;
					case TabStyle.VisualStudio2005:
						return 1;
					case TabStyle.Office2007Ribbon:
						return 2;
					default:
						return 0;
				}
			}
		}

		/// <summary>
		/// Resolved value for space after tabs.
		/// </summary>
		/// <remarks>
		/// <p class="body">Takes into account the <see cref="SelectedTabOverlapAfter"/> value to avoid text getting clipped.</p>
		/// </remarks>
		public int SpaceAfterTabsResolved
		{
			get
			{
				return Math.Max( this.SpaceAfterTabs, this.SelectedTabOverlapAfter );
			}
		}

		/// <summary>
		/// Scrolls the tabs by one unit in the specified direction.
		/// </summary>
		/// <param name="direction">The direction of the scroll.</param>
		/// <param name="spinButtonType">The type of spin button that was used.</param>
		protected internal virtual void Spin( System.Windows.Forms.ScrollButton direction, SpinButtonTypes spinButtonType )
		{
			ScrollType scrollType = GetScrollType( direction, spinButtonType );
			ScrollTabs( scrollType, 1 );
		}

		/// <summary>
		/// Returns the margins around the tab area, or null if there are none.
		/// </summary>
		protected internal virtual Margins TabAreaMargins
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Called when a tab is clicked. Selects the tab, or repositions it when it is already selected.
		/// </summary>
		/// <param name="tab">Tab affected</param>
		protected internal virtual void TabClick( ITabItem tab )
		{
			if ( tab == null )
				return;

			if ( tab != SelectedTabItem )
			{
				SelectedTabItem = tab;
				return;
			}

			DirtyTabItem( tab, true, false, false );
			RepositionTabAfterSelection( );
		}

		/// <summary>
		/// Returns the height (in pixels) of the line drawn between the tabs and the client area.
		/// </summary>
		protected internal virtual int TabLineHeight
		{
			get
			{
				TabStyle currStyle = StyleResolved;

				switch ( currStyle )
				{
					case TabStyle.PropertyPage:
					case TabStyle.PropertyPageSelected:
						return 2;
					case TabStyle.Flat:
						return 0;
					default:
						return 1;
				}
			}
		}

		/// <summary>
		/// Returns the style of the context menu that lists the tabs.
		/// </summary>
		protected virtual Infragistics.Win.WelviLia.MenuStyle TabListContextMenuStyle
		{
			get
			{
				return Infragistics.Win.WelviLia.MenuStyle.VisualStudio2005;
			}
		}

		/// <summary>
		/// Makes the first visible tab the first displayed tab when all the tabs fit in the tab area.
		/// </summary>
		protected void VerifyAllItemsInView( )
		{
			if ( tabProvider.VisibleTabsCount == 0 )
				return;

			VerifyMetrics( );

			Size tabAreaSize = GetTabArea( );
			Size requiredSize = cachedRequiredTabAreaSize;
			bool isVertical = IsVerticalTab;

			if ( isVertical && tabAreaSize.Height >= requiredSize.Height )
				FirstDisplayedTabItem = FirstVisibleTabItem;
			else if ( !isVertical && tabAreaSize.Width >= requiredSize.Width )
				FirstDisplayedTabItem = FirstVisibleTabItem;
		}

		/// <summary>
		/// Recalculates the tab metrics when the tabs or the available tab area have changed.
		/// </summary>
		protected void VerifyMetrics( )
		{
			if ( inVerifyMetrics )
				return;

			inVerifyMetrics = true;

			try
			{
				VerifyFirstDisplayedTabItem( );

				int visibleTabCount = tabProvider.VisibleTabsCount;

				if ( tabListDirty ||
					 visibleTabCount != cachedVisibleTabCount ||
					 tabAreaSizeVersion != metricsVersion ||
					 cachedMaxAvailableSize != tabProvider.MaxAvailableTabAreaSize )
				{
					cachedVisibleTabCount = visibleTabCount;

					CalculateAllMetrics( );

					if ( IsMultiRowTabStyle )
						VerifyFirstDisplayedTabItem( );

					InitializeScrollBar( );
				}
			}
			finally
			{
				inVerifyMetrics = false;
			}

			if ( tabListDirty )
				VerifyMetrics( );
		}

		private void AddButtonSizeAndTabPadding( ref Size size, Size buttonSize )
		{
			if ( !buttonSize.IsEmpty )
			{
				if ( IsVerticalText )
				{
					size.Width = Math.Max( size.Width, buttonSize.Width );
					size.Height += buttonSize.Height;
				}
				else
				{
					size.Width += buttonSize.Width;
					size.Height = Math.Max( size.Height, buttonSize.Height );
				}
			}

			Size padding = TabProvider.TabPadding;
			size.Width += padding.Width * 2;
			size.Height += padding.Height * 2;
		}

		private Size AddTabBorders( ITabItem tab, Size size, UIElementBorderWidths borders )
		{
			System.Windows.Forms.Border3DSide sides = TabBorderSides;

			if ( ( sides & System.Windows.Forms.Border3DSide.Left ) != 0 )
				size.Width += borders.Left;

			if ( ( sides & System.Windows.Forms.Border3DSide.Right ) != 0 )
				size.Width += borders.Right;

			if ( ( sides & System.Windows.Forms.Border3DSide.Top ) != 0 )
				size.Height += borders.Top;

			if ( ( sides & System.Windows.Forms.Border3DSide.Bottom ) != 0 )
				size.Height += borders.Bottom;

			return size;
		}

		/// <summary>
		/// Enlarges the tabs of contextual tab groups that are smaller than their
		/// preferred extent, sharing the adjustment between those groups.
		/// </summary>
		/// <param name="tabs"></param>
		/// <param name="startIndex"></param>
		/// <param name="tabsToAdjust"></param>
		/// <param name="vertical"></param>
		/// <param name="adjustment"></param>
		/// <returns>The total amount the tabs were enlarged by.</returns>
		private int AdjustTabsInGroupsProportionally( IList<ITabItem> tabs, int startIndex, int tabsToAdjust, bool vertical, int adjustment )
		{
			int tabSpacing = this.InterTabSpacingResolved;

			Dictionary<object, List<ITabItem>> tabGroupInfo = new Dictionary<object, List<ITabItem>>( );

			// organize the group info
			for ( int i = startIndex; i < startIndex + tabsToAdjust && i < tabs.Count; i++ )
			{
				ITabItem ti = tabs[i];

				if ( !ti.Visible )
				{
					tabsToAdjust++;
					continue;
				}

				object groupId = this.GetGroupId( ti );

				if ( groupId != null )
				{
					List<ITabItem> list;

					if ( !tabGroupInfo.TryGetValue( groupId, out list ) )
					{
						list = new List<ITabItem>( );
						tabGroupInfo[ groupId ] = list;
					}

					list.Add( ti );
				}
			}

			// find out which of the groups are below their preferred sizes
			List<ContextualTabGroupAdjustmentInfo> beyondExtent = new List<ContextualTabGroupAdjustmentInfo>( );

			foreach ( KeyValuePair<object, List<ITabItem>> kvp in tabGroupInfo )
			{
				object groupId = kvp.Key;
				List<ITabItem> groupTabs = kvp.Value;

				// get the current extent of the group
				int groupTabExtent = ( groupTabs.Count - 1 ) * tabSpacing;
				
				for ( int i = 0; i < groupTabs.Count; i++ )
				{
					ITabItem ti = groupTabs[i];
					TabItemMetrics metrics = this.GetTabItemMetrics( ti );
					groupTabExtent += vertical ? metrics.DisplaySize.Height : metrics.DisplaySize.Width;
				}

				int preferred = this.GetGroupPreferredExtent( groupId );

				if ( groupTabExtent< preferred)
				{
					int pastExtent = (preferred - groupTabExtent);

					beyondExtent.Add( new ContextualTabGroupAdjustmentInfo( groupId, pastExtent ) );
				}
			}

			if ( beyondExtent.Count == 0 )
				return 0;

			beyondExtent.Sort( );

			int totalReduction = 0;
			int remaining = 0;

			foreach ( ContextualTabGroupAdjustmentInfo gai in beyondExtent )
			{
				object groupId= gai.groupId;
				int actual = gai.adjustment;

				int adjust = adjustment / ( beyondExtent.Count - remaining );
				int toAdjust = Math.Min( adjust, actual );

				if ( toAdjust > 0 )
				{
					List<ITabItem> groupTabs = tabGroupInfo[ groupId ];
					int perTab = toAdjust / groupTabs.Count;
					int remainder = toAdjust - perTab * ( groupTabs.Count - 1 );

					for ( int i = 0; i < groupTabs.Count; i++ )
					{
						ITabItem ti = groupTabs[i];
						TabItemMetrics metrics = this.GetTabItemMetrics( ti );

						int newValue = i == groupTabs.Count - 1 ? remainder : perTab;

						if ( vertical )
							metrics.DisplaySize.Height += newValue;
						else
							metrics.DisplaySize.Width += newValue;
					}

					adjustment -= toAdjust;
					totalReduction += toAdjust;

					if ( adjustment <= 0 )
						break;

					remaining++;
				}
			}

			return totalReduction;
		}

		/// <summary>
		/// Adjusts the sizes of the specified tabs proportionally.
		/// </summary>
		/// <param name="tabs"></param>
		/// <param name="startIndex"></param>
		/// <param name="tabsToAdjust"></param>
		/// <param name="vertical"></param>
		/// <param name="adjustment"></param>
		/// <param name="expanding"></param>
		/// <returns></returns>
		private int AdjustTabsProportionally( IList<ITabItem> tabs, int startIndex, int tabsToAdjust, bool vertical, int adjustment, bool expanding )
		{
			return this.AdjustTabsProportionally( tabs, startIndex, tabsToAdjust, vertical, adjustment, expanding, 0 );
		}

		/// <summary>
		/// Adjusts the sizes of the specified tabs proportionally, handling the priority 
		/// tabs first when expanding and the other tabs first when contracting.
		/// </summary>
		/// <param name="tabs"></param>
		/// <param name="startIndex"></param>
		/// <param name="tabsToAdjust"></param>
		/// <param name="vertical"></param>
		/// <param name="adjustment"></param>
		/// <param name="expanding"></param>
		/// <param name="maxPerTabExtension"></param>
		/// <returns></returns>
		private int AdjustTabsProportionally( IList<ITabItem> tabs, int startIndex, int tabsToAdjust, bool vertical, int adjustment, bool expanding, int maxPerTabExtension )
		{
			int nonPriorityTabCount = 0;
			int priorityTabCount = 0;

			for ( int i = startIndex; i < tabs.Count; i++ )
			{
				ITabItem ti = tabs[i];

				if ( !ti.Visible )
					continue;

				if ( !this.IsPriorityTab( ti ) )
					nonPriorityTabCount++;
				else
					priorityTabCount++;

				if ( nonPriorityTabCount + priorityTabCount == tabsToAdjust )
					break;
			}

			int result = this.AdjustTabsProportionally( tabs, startIndex, expanding ? priorityTabCount : nonPriorityTabCount, vertical, adjustment, expanding, maxPerTabExtension, expanding ? DefaultableBoolean.True : DefaultableBoolean.False );
			adjustment -= result;

			if (adjustment != 0)
			{
				result += this.AdjustTabsProportionally(tabs, startIndex, expanding ? nonPriorityTabCount : priorityTabCount, vertical, adjustment, expanding, maxPerTabExtension, expanding ? DefaultableBoolean.False : DefaultableBoolean.True);
			}

			return result;
		}

		#endregion Protected Methods

		#endregion Methods
	}
}
