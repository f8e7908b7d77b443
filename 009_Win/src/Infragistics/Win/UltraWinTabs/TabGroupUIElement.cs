using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// TabGroupUIElement object
	/// </summary>
	public class TabGroupUIElement : UIElement
	{
		private TabManager tabManager = null;

		/// <summary>
		/// TabGroupUIElement object constructor.
		/// </summary>
		/// <param name="parent"></param>
        /// <param name="tabManager">The TabManager object.</param>
		public TabGroupUIElement(UIElement parent, TabManager tabManager) : base( parent )
		{
			this.tabManager = tabManager;

			this.PrimaryContext = tabManager;
		}

		/// <summary>
		/// TabManager object.
		/// </summary>
		public TabManager TabManager
		{
			get
			{
				return this.tabManager;
			}
		}

		/// <summary>
        /// Returns the <see cref="UIRole"/> associated with this ui element.
		/// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get { return this.TabManager.GetRole(TabManager.TabRole.ItemArea); }
        }
		
		private Rectangle AddButtons(UIElementsCollection oldElements, Rectangle workRect)
		{
			bool showClose		= tabManager.ShowCloseButton( null );
			bool needScroll		= tabManager.IsScrollButtonNeeded();
			bool showTabList	= tabManager.ShowTabListButton;
			//
			if ( ! ( showClose || needScroll || showTabList ) )
				return workRect;

			
			Size btnSize			= tabManager.ButtonSize;
			TabOrientation tabOrientation	= tabManager.TabOrientationResolved;
			VAlign alignment = tabManager.ButtonAlignment;
			Rectangle vAlignRect = this.Rect;

			// Create the close button
			//
			if ( showClose )
			{
				// Idea is to recyle old child elements should the orientation
				// changes instead of creating new ones incrementally. This reduces
				// the memory consumption.
				//
				TabCloseButtonUIElement btnClose =
					UIElement.ExtractExistingElement( oldElements, typeof( TabCloseButtonUIElement ), true ) as TabCloseButtonUIElement;

				if ( null == btnClose )
					btnClose = new TabCloseButtonUIElement( this );

				btnClose.Rect = GetButtonRectangle( btnSize, tabOrientation, ref workRect, alignment, vAlignRect );

                btnClose.ToolTipItem = this.TabManager.ToolTipProvider;

                this.ChildElements.Add(btnClose);
			}

			// Create the scroll button.
			//
			if ( needScroll )
			{
				TabScrollButtonUIElement btnScroll = 
					UIElement.ExtractExistingElement( oldElements, typeof( TabScrollButtonUIElement ), true ) as TabScrollButtonUIElement;

				Orientation orientation = tabManager.IsMultiRowTabStyle
					? ( tabManager.IsVerticalTab ? Orientation.Horizontal : Orientation.Vertical )
					: ( tabManager.IsVerticalTab ? Orientation.Vertical : Orientation.Horizontal );

				if ( null == btnScroll )
					btnScroll = new TabScrollButtonUIElement( orientation, (UIElement)this );
				else
					btnScroll.Reset( orientation );

				// Determine the spin button
				ScrollButtonTypes buttonTypes =  tabManager.ScrollButtonTypesResolved;
                SpinButtonTypes spinButtonTypes = (SpinButtonTypes)0;
                
				if ( ( ScrollButtonTypes.FirstLast & buttonTypes ) != (ScrollButtonTypes)0 )
					spinButtonTypes |= SpinButtonTypes.FirstOrLast;
				if ( ( ScrollButtonTypes.NextPrevious & buttonTypes ) != (ScrollButtonTypes)0 )
                    spinButtonTypes |= SpinButtonTypes.NextOrPreviousItem;
				if ( ( ScrollButtonTypes.NextPagePreviousPage & buttonTypes ) != (ScrollButtonTypes)0 )
                    spinButtonTypes |= SpinButtonTypes.NextOrPreviousPage;

				// Set the proper size if the TabStyle is TabStyle.MultiRow or
				// TabStyle.MultiRowSizedToFit. When multi-row, the scroll button
				// goes to the left or to the right of the tab row instead of
				// above or below it.
				//
				if ( tabManager.IsMultiRowTabStyle )
				{
					if ( tabManager.IsVerticalTab )
						btnSize.Width = tabManager.ScrollButtonAreaSize.Height;
					else
						btnSize.Height = tabManager.ScrollButtonAreaSize.Height;
				}
				else
				{
					if ( tabManager.IsVerticalTab )
						btnSize.Height = tabManager.ScrollButtonAreaSize.Width;
					else
						btnSize.Width = tabManager.ScrollButtonAreaSize.Width;
				}
				
				btnScroll.SpinButtonTypes = spinButtonTypes;

                btnScroll.Rect = GetButtonRectangle( btnSize, tabOrientation, ref workRect, alignment, vAlignRect );

                btnScroll.DirtyChildElements();
                this.ChildElements.Add(btnScroll);
			}

			// Create the tab list button.
			//
			if ( showTabList )
			{
				// Idea is to recyle old child elements should the orientation
				// changes instead of creating new ones incrementally. This reduces
				// the memory consumption.
				//
				TabListButtonUIElement btnList =
					UIElement.ExtractExistingElement( oldElements, typeof( TabListButtonUIElement ), true ) as TabListButtonUIElement;

				if ( null == btnList )
					btnList = new TabListButtonUIElement( this );

				btnSize = tabManager.ButtonSize;
                btnList.Rect = GetButtonRectangle(btnSize, tabOrientation, ref workRect, alignment, vAlignRect);
                
                btnList.ToolTipItem = this.TabManager.ToolTipProvider;

                ChildElements.Add( btnList );
			}


			return workRect;
		}

		private static Rectangle GetButtonRectangle( Size btnSize, TabOrientation tabOrientation, ref Rectangle workRect, VAlign alignment, Rectangle alignmentRect )
		{
			return TabGroupUIElement.GetButtonRectangle(btnSize, tabOrientation, ref workRect, alignment, alignmentRect, 0);
		}

		internal static Rectangle GetButtonRectangle(Size btnSize, TabOrientation tabOrientation, ref Rectangle workRect, VAlign alignment, Rectangle alignmentRect, TabAction action)
		{
			// The close button of a tab item keeps 2 pixels on each side along the tab
			// (the padding the tab item button element gives its close button).
			int extentPadding = TabAction.Close == action ? 2 : 0;

			return TabGroupUIElement.GetButtonRectangle(btnSize, tabOrientation, ref workRect, alignment, alignmentRect, extentPadding);
		}

		internal static Rectangle GetButtonRectangle(Size btnSize, TabOrientation tabOrientation, ref Rectangle workRect, VAlign alignment, Rectangle alignmentRect, int extentPadding)
		{
			bool align = (VAlign.Default == alignment || VAlign.Bottom == alignment);

			System.Drawing.Rectangle rect;

			switch ( tabOrientation )
			{
				case TabOrientation.TopLeft:
                default:
					rect = new Rectangle( workRect.Right - btnSize.Width, workRect.Bottom - btnSize.Height, btnSize.Width, btnSize.Height );

					// Added Margins functionality.
					//
					rect.X = rect.X - extentPadding;
					btnSize.Width = btnSize.Width + 2 * extentPadding;

					if ( !align ) DrawUtility.AdjustVAlign( alignment, ref rect, alignmentRect );
					workRect.Width -= btnSize.Width;

					break;
				case TabOrientation.TopRight:
					rect = new Rectangle( workRect.Left, workRect.Bottom - btnSize.Height, btnSize.Width, btnSize.Height );

					// Added Margins functionality.
					//
					rect.X = rect.X + extentPadding;
					btnSize.Width = btnSize.Width + 2 * extentPadding;

					if ( !align ) DrawUtility.AdjustVAlign( alignment, ref rect, alignmentRect );

					workRect.X += btnSize.Width;
					workRect.Width -= btnSize.Width;

					break;
				case TabOrientation.BottomLeft:
					rect = new Rectangle( workRect.Right - btnSize.Width, workRect.Y, btnSize.Width, btnSize.Height );

					// Added Margins functionality.
					//
					rect.X = rect.X - extentPadding;
					btnSize.Width = btnSize.Width + 2 * extentPadding;

					if ( !align ) DrawUtility.AdjustVAlign( alignment, ref rect, alignmentRect );
					workRect.Width -= btnSize.Width;

					break;
				case TabOrientation.BottomRight:
					rect = new Rectangle( workRect.Left, workRect.Y, btnSize.Width, btnSize.Height );

					// Added Margins functionality.
					//
					rect.X = rect.X + extentPadding;
					btnSize.Width = btnSize.Width + 2 * extentPadding;

					if ( !align ) DrawUtility.AdjustVAlign( alignment, ref rect, alignmentRect );

					workRect.X += btnSize.Width;
					workRect.Width -= btnSize.Width;

					break;
				case TabOrientation.LeftBottom:
					rect = new Rectangle( workRect.Right - btnSize.Width, workRect.Y, btnSize.Width, btnSize.Height );

					// Added Margins functionality.
					//
					rect.Y = rect.Y + extentPadding;
					btnSize.Height = btnSize.Height + 2 * extentPadding;

					if ( !align )
						DrawUtility.AdjustHAlign( alignment != VAlign.Middle ? HAlign.Left : HAlign.Center, ref rect, alignmentRect );

					workRect.Y += btnSize.Height;
					workRect.Height -= btnSize.Height;

					break;
				case TabOrientation.LeftTop:
					rect = new Rectangle( workRect.Right - btnSize.Width, workRect.Bottom - btnSize.Height, btnSize.Width, btnSize.Height );

					// Added Margins functionality.
					//
					rect.Y = rect.Y - extentPadding;
					btnSize.Height = btnSize.Height + 2 * extentPadding;

					if ( !align )
						DrawUtility.AdjustHAlign( alignment != VAlign.Middle ? HAlign.Left : HAlign.Center, ref rect, alignmentRect );

					workRect.Height -= btnSize.Height;
					break;
				case TabOrientation.RightBottom:
					rect = new Rectangle( workRect.X, workRect.Y, btnSize.Width, btnSize.Height );

					// Added Margins functionality.
					//
					rect.Y = rect.Y + extentPadding;
					btnSize.Height = btnSize.Height + 2 * extentPadding;

					if ( !align )
						DrawUtility.AdjustHAlign( alignment != VAlign.Middle ? HAlign.Right : HAlign.Center, ref rect, alignmentRect );

					workRect.Y += btnSize.Height;
					workRect.Height -= btnSize.Height;

					break;
				case TabOrientation.RightTop:
					rect = new Rectangle( workRect.X, workRect.Bottom - btnSize.Height, btnSize.Width, btnSize.Height );

					// Added Margins functionality.
					//
					rect.Y = rect.Y - extentPadding;
					btnSize.Height = btnSize.Height + 2 * extentPadding;

					if ( !align )
						DrawUtility.AdjustHAlign( alignment != VAlign.Middle ? HAlign.Right : HAlign.Center, ref rect, alignmentRect );

					workRect.Height -= btnSize.Height;

					break;
			}

			return rect;
		}

		/// <summary>
		/// Overridden. Positions the child elements.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UIElementsCollection oldElements = this.ChildElements;

			this.childElementsCollection = null;
            
			// Update ShowClose and tabList buttons
			//

			TabManager				tabManager		= this.TabManager;
			Rectangle			rect			= this.RectInsideBorders;

			Rectangle			areaRect		= rect;

			Margins				areaMargins		= tabManager.TabAreaMargins;
			if ( null != areaMargins )
				areaRect = areaMargins.AdjustRect( areaRect, false );

			// Bail out if the rectangle or one of its sides is 0 or less.
			//
			if ( areaRect.Width <= 0 || areaRect.Height <= 0 )
				return;


			// If no tabs are available, simply return.
			//
			if ( tabManager.TabProvider.VisibleTabsCount < 1 )
				return;

			TabOrientation				tabOrientation	= tabManager.TabOrientationResolved;
			int							extraHeight		= tabManager.SelectTabHeightIncrease;
			int							lineHeight		= tabManager.DisplayTabClientEdge 
															? tabManager.TabLineHeight : 0;


			Rectangle					lineRect		= Rectangle.Empty;
			Rectangle					areaMarginsRect	= Rectangle.Empty;
			Rectangle					btnRect			= areaRect;

			// Add the line if lineHeight is greater than zero
			//
			if ( lineHeight > 0 )
			{
				switch ( tabOrientation )
				{
					case TabOrientation.BottomLeft:
					case TabOrientation.BottomRight:
						btnRect.Y		+= lineHeight;
						btnRect.Height	-= lineHeight;

						lineRect.X		= rect.Left;
						lineRect.Y		= rect.Top;
						lineRect.Width	= rect.Width;
						lineRect.Height	= lineHeight;

						if ( null != areaMargins )
						{
							// Add the area marigns rect if specified
							//
							areaMarginsRect = lineRect;

							areaMarginsRect.Height = areaMargins.Top;

							// Tab area margins seem to be specified assuming that lineRect top is at a 
							// fixed point i.e. tabareaRect.Top. We need to subtract out the line
							// height.
							//
							lineRect.Y		+= areaMargins.Top;
						}
							


						break;
					case TabOrientation.LeftTop:
					case TabOrientation.LeftBottom:
						btnRect.Width	-= lineHeight;

						lineRect.X		= rect.Right - lineHeight;
						lineRect.Y		= rect.Top;
						lineRect.Width	= lineHeight;
						lineRect.Height	= rect.Height;

						if ( null != areaMargins )
						{
							// Add the area marigns rect if specified
							//
							areaMarginsRect = lineRect;

							lineRect.X		-= areaMargins.Right;

							areaMarginsRect.Width = areaMargins.Right;
							areaMarginsRect.X = lineRect.Right;
						}
							

						break;
					case TabOrientation.TopLeft:
					case TabOrientation.TopRight:
					default:
						btnRect.Height	-= lineHeight;

						lineRect.X		= rect.Left;
						lineRect.Y		= rect.Bottom - lineHeight;
						lineRect.Width	= rect.Width;
						lineRect.Height	= lineHeight;

						if ( null != areaMargins )
						{
							// Add the area marigns rect if specified
							//
							lineRect.Y		-= areaMargins.Bottom;

							areaMarginsRect = lineRect;

							areaMarginsRect.Height = areaMargins.Bottom;

							areaMarginsRect.Y = lineRect.Bottom;
						}

						break;
					case TabOrientation.RightTop:
					case TabOrientation.RightBottom:
						btnRect.X		+= lineHeight;
						btnRect.Width	-= lineHeight;

						lineRect.X		= rect.Left;
						lineRect.Y		= rect.Top;
						lineRect.Width	= lineHeight;
						lineRect.Height	= rect.Height;

						if ( null != areaMargins )
						{
							// Add the area marigns rect if specified
							//
							areaMarginsRect = lineRect;

							areaMarginsRect.Width = areaMargins.Left;

							lineRect.X		+= areaMargins.Left;
						}
				
						break;
				}
			}

			btnRect = AddButtons( oldElements, btnRect );


			// Only create the tab rows if the rectangle left for them is not empty.
			//
			Rectangle			tabRowsRect	= areaRect;

			bool				isVertical	= tabManager.IsVerticalTab;
			if ( isVertical )
			{
				tabRowsRect.Y		= btnRect.Y;
				tabRowsRect.Height	= btnRect.Height;
			}
			else
			{
				tabRowsRect.X		= btnRect.X;
				tabRowsRect.Width	= btnRect.Width;
			}

			if ( tabRowsRect.Width > 0 && tabRowsRect.Height > 0 )
			{
				Rectangle					tabRect			= Rectangle.Empty;
				Point						tabOffset		= Point.Empty;

				int							rowHeight		= tabManager.TabRowHeight + lineHeight + extraHeight;
				int							rowSpacing		= tabManager.InterRowSpacingResolved;

				switch ( tabOrientation )
				{
					case TabOrientation.BottomLeft:
					case TabOrientation.BottomRight:
						tabRect				= new Rectangle( tabRowsRect.Left, tabRowsRect.Top, tabRowsRect.Width, rowHeight );
						tabOffset			= new Point( 0, rowHeight + rowSpacing - lineHeight - extraHeight );
						break;
					case TabOrientation.LeftTop:
					case TabOrientation.LeftBottom:
						tabRect				= new Rectangle( tabRowsRect.Right - rowHeight, tabRowsRect.Top, rowHeight, tabRowsRect.Height );
						tabOffset			= new Point( -(rowHeight + rowSpacing - lineHeight - extraHeight), 0 );
						break;
					case TabOrientation.TopLeft:
					case TabOrientation.TopRight:
					default:
						tabRect				= new Rectangle( tabRowsRect.Left, tabRowsRect.Bottom - rowHeight, tabRowsRect.Width, rowHeight );
						tabOffset			= new Point( 0, -(rowHeight + rowSpacing - lineHeight - extraHeight) );
						break;
					case TabOrientation.RightTop:
					case TabOrientation.RightBottom:
						tabRect				= new Rectangle( tabRowsRect.Left, tabRowsRect.Top, rowHeight, tabRowsRect.Height );
						tabOffset			= new Point( rowHeight + rowSpacing - lineHeight - extraHeight, 0 );
						break;
				}

				ITabItem tab = tabManager.FirstDisplayedTabItem;
				int startIndex = ChildElements.Count;

				// The tab row ui element generation reuse logic was wrong. The problem is
				// that in order to attempt to reuse the tab row ui element, we can't just
				// assume that it will be equal to the cached ui element in the array we
				// cache the first displayed tab on each row and then we create a subsequent
				// tab row ui elements in the loop right after, so we eventually compare the
				// cached ui elements to possibly recreated ui elements during the loop.
				// So instead we should cache the first displayed tabs in each row and
				// do the comparison right off the bat so we only consider for reuse ui elements
				// that we didn't just recreate, i.e. the problematic ones :j.
				//
				int visibleTabRowCount = tabManager.VisibleTabRowCount;
				TabRowUIElement[] tabRowUIElems = new TabRowUIElement[ visibleTabRowCount ];
				ITabItem[] firstTabs = new ITabItem[ visibleTabRowCount ];
				for ( int i = 0; i < visibleTabRowCount; i++ )
				{
					firstTabs[ i ] = tab;
					if ( null != tab )
						tab = tabManager.GetFirstTabOnNextRow( tab );
				}

				// Idea is to recyle old child elements should the orientation
				// changes instead of creating new ones incrementally. This reduces
				// the memory consumption.
				//
				if ( null != oldElements )
				{
					for ( int i = 0; i < visibleTabRowCount; i++ )
					{
						if ( null == firstTabs[ i ] )
							continue;

						for ( int j = 0; j < oldElements.Count; j++ )
						{
							TabRowUIElement elem = oldElements[ j ] as TabRowUIElement;

							if ( null != elem && elem.FirstDisplayedTabItem == firstTabs[ i ] )
							{
								oldElements[ j ] = null;
								tabRowUIElems[ i ] = elem;
								break;
							}
						}
					}
				}

				// Create and add the rows to the childelements array.
				//
				for ( int i = 0; i < visibleTabRowCount; i++ )
				{
					tab = firstTabs[ i ];

					if ( null == tab )
						break;

					TabRowUIElement tabRow = tabRowUIElems[ i ];

					// Dont search in the oldElements if we were unable to find it above
					//
					if ( null == tabRow && null != oldElements )
						tabRow = UIElement.ExtractExistingElement( oldElements, typeof( TabRowUIElement ), true ) as TabRowUIElement;

					if ( null == tabRow )
						tabRow = this.CreateTabRowUIElement( );

					tabRow.Initialize( tab );
					tabRow.Rect = tabRect;

                    this.ChildElements.Insert(startIndex, tabRow);

					tabRect.Offset( tabOffset );
				}	
			}

			if ( lineHeight > 0 )
			{
				// Idea is to recyle old child elements should the orientation
				// changes instead of creating new ones incrementally. This reduces
				// the memory consumption.
				//
				TabLineUIElement line = UIElement.ExtractExistingElement( oldElements, typeof( TabLineUIElement ), true ) as TabLineUIElement;
				
				if ( null == line )
					line = new TabLineUIElement( this, this.TabManager );

				line.Rect = lineRect;

				ChildElements.Add( line );
			}

			if ( null != areaMargins  && areaMarginsRect.Width > 0 && areaMarginsRect.Height > 0 )
			{
				// Idea is to recyle old child elements should the orientation
				// changes instead of creating new ones incrementally. This reduces
				// the memory consumption.
				//
				TabClientAreaEdgeUIElement areaMarginsUI 
					= UIElement.ExtractExistingElement( oldElements, typeof( TabClientAreaEdgeUIElement ), true ) as TabClientAreaEdgeUIElement;
				

				if ( null == areaMarginsUI )
					areaMarginsUI = new TabClientAreaEdgeUIElement( this, this.TabManager );

				areaMarginsUI.Rect	= areaMarginsRect;

				ChildElements.Add( areaMarginsUI );
			}



		}

		/// <summary>
		/// InitAppearance event handler.
		/// </summary>
		protected override void InitAppearance( ref Infragistics.Win.AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.tabManager.TabProvider.ResolveDefaultAppearance( ref appearance, ref requestedProps );

			// Resolve the themed element alpha. If it's Alpha.UseAlphaLevel then don't
			// return the themed element image.
			// Default themed element alpha to Alpha.Transparent in order to prevent
			// themed elements from being drawn. Presently on XP TabGroupUIElement
			// will be drawing the themed element if applications sets ThemedElementAlpha
			// to Alpha.Transparent because of the bug in XP with empty tabs. TabGroupUIElement
			// is suppose to draw its background only if it doesn't resolve the themed element
			// image because XP would have drawn it. Because of the bug in XP empty tabs
			// don't get filled in.
			// 
			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha ) && 0 != ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) )
			{
				switch ( this.tabManager.StyleResolved )
				{
					case TabStyle.PropertyPage:
					case TabStyle.PropertyPageSelected:
						// In PropertyPage and PropertyPageSelected themed element alpha
						// do not default to Alpha.Transparent to allow for the themed
						// element image it to be drawn.
						//
						break;
					default:
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
						break;
				}
			}

            base.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Called when the mouse is moved.
		/// </summary>
		/// <param name="e">MouseEventArgs instance.</param>
        protected internal override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseMove( e );

			if ( null != this.tabManager && ! this.tabManager.Disposed &&
				this.HasCapture )
				this.tabManager.MouseMoveTabGroup( e );
		}

		/// <summary>
		/// Called when capture has been aborted on an element.
		/// Overridden.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			base.OnCaptureAborted();

			if ( null != tabManager )
				this.tabManager.ElementCaptureAborted( this );
		}

		/// <summary>
		/// Called when the mouse is released.
		/// </summary>
		/// <param name="e">MouseEventArgs instance.</param>
        protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
            bool baseResult =             
			    base.OnMouseUp( e );

            bool result = false;
			if ( null != this.tabManager && ! tabManager.Disposed )
				result = this.tabManager.MouseUpTabGroup( e );

            return result ? true : baseResult;
		}

        
		/// <summary>
		/// Overidden. Indicates whether capture is cancelled when <see cref="ElementCapture.ESC"/> is pressed.
		/// </summary>
		public override bool CancelCaptureOnEscape
		{
            get { return null != this.tabManager ? this.tabManager.DragManager.CancelOnEscape : base.CancelCaptureOnEscape; }
		}


		
		/// <summary>
		/// Called by PositionChildElement to create a tab row ui element.
		/// </summary>
		/// <returns></returns>
		protected virtual TabRowUIElement CreateTabRowUIElement( )
		{
			return new TabRowUIElement( this );
		}
	}
}
