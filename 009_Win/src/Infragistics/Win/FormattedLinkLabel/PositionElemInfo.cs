using System;
using System.Collections.Generic;
using System.Diagnostics;
using Infragistics.Shared;
using System.Drawing;


namespace Infragistics.Win.FormattedLinkLabel
{
	internal struct PositionElementsInfo
	{
		#region Constructor

		public PositionElementsInfo(PositionElementsCache cache, UIElement containerElem)
		{
			if (cache == null)
			{
				throw new ArgumentNullException("cache");
			}

			this.cache = cache;
			this.currNode = null;
			this.cachedLineAlignment = LineAlignment.Default;

			// Initialize vars.
			//
			this.layoutRect = System.Drawing.Rectangle.Empty;
			this.calcSizeRect = System.Drawing.Rectangle.Empty;
			this.percentageSize = Size.Empty;
			this.calcSizeOnly = false;
			this.currLineInfo = new LineInfo();
			this.floatingObjects = null;
			this.pendingFloatingObjects = null;
			this.containerElemInfo = containerElem != null ? new ContainerElemInfo(containerElem) : null;

			this.viewOffsetX = this.viewOffsetY = 0;
			this.viewPort = Rectangle.Empty;

			if (null != containerElem)
			{
				ScrollableAreaUIElement scrollableElem = containerElem.GetAncestor(typeof(ScrollableAreaUIElement)) as ScrollableAreaUIElement;

				if (null != scrollableElem)
				{
					// keep track of view port
					//
					this.viewPort = scrollableElem.ViewPort;

					// we need to figure out the offset since we are going to position
					// the elements containing test as if we had the entire area to draw 
					// and then re-add them later ...
					// 
					Rectangle clientRect = scrollableElem.ClientElem.Rect;
					this.viewOffsetX = scrollableElem.ViewPort.X + scrollableElem.ScrollDelta.X - clientRect.X;
					this.viewOffsetY = scrollableElem.ViewPort.Y + scrollableElem.ScrollDelta.Y - clientRect.Y;
					this.viewPort.Offset(-this.viewOffsetX, -this.viewOffsetY);

				}
			}
		}

		internal ContainerElemInfo InitContainerElemInfo(UIElement containerElem)
		{
			ContainerElemInfo oldContainerElemInfo = this.containerElemInfo;
			this.containerElemInfo = containerElem != null ? new ContainerElemInfo(containerElem) : null;
			return oldContainerElemInfo;
		}
		#endregion //Constructor

		#region Members

		private PositionElementsCache cache;
		internal Rectangle calcSizeRect;
		private ContainerElemInfo containerElemInfo;
		private bool calcSizeOnly;
		private NodeBase currNode;
		internal LineInfo currLineInfo;
		private List<FloatingObjectInfo> pendingFloatingObjects;
		private List<FloatingObjectInfo> floatingObjects;
		internal Rectangle layoutRect;
		internal Size percentageSize;

		private int viewOffsetX;
		private int viewOffsetY;
		private Rectangle viewPort;

		private LineAlignment cachedLineAlignment;
		#endregion //Members

		#region Properties

		#region FloatingObjects

		internal List<FloatingObjectInfo> FloatingObjects
		{
			get
			{
				if (null == this.floatingObjects)
				{
					this.floatingObjects = new List<FloatingObjectInfo>();
				}

				return this.floatingObjects;
			}
		}

		internal bool HasFloatingObjects
		{
			get
			{
				return null != this.floatingObjects && this.floatingObjects.Count > 0;
			}

		}
		#endregion //FloatingObjects

		#region PendingFloatingObjects

		internal List<FloatingObjectInfo> PendingFloatingObjects
		{
			get
			{
				if (null == this.pendingFloatingObjects)
				{
					this.pendingFloatingObjects = new List<FloatingObjectInfo>();
				}

				return this.pendingFloatingObjects;
			}
		}

		internal bool HasPendingFloatingObjects
		{
			get
			{
				return null != this.pendingFloatingObjects && this.pendingFloatingObjects.Count > 0;
			}
		}

		#endregion //PendingFloatingObjects

		#region CalcSizeOnly
		internal bool CalcSizeOnly
		{
			get { return this.calcSizeOnly; }
			set { this.calcSizeOnly = value; }
		}
		#endregion // CalcSizeOnly

		#region IncreaseCalcSizeRight
		internal void IncreaseCalcSizeRight(int newRight)
		{
			if (this.calcSizeRect.Right < newRight)
			{
				this.calcSizeRect.Width = newRight - this.calcSizeRect.X;
			}
		}
		#endregion //IncreaseCalcSizeRight

		#region IncreaseCalcSizeBottom
		internal void IncreaseCalcSizeBottom(int newBottom)
		{
			if (this.calcSizeRect.Bottom < newBottom)
			{
				this.calcSizeRect.Height = newBottom - this.calcSizeRect.Y;
			}
		}
		#endregion //IncreaseCalcSizeBottom

		#region IncreaseCalcSize
		internal void IncreaseCalcSize(Rectangle rect)
		{
			this.calcSizeRect = Rectangle.Union(this.calcSizeRect, rect);
		}
		#endregion //IncreaseCalcSize

		#region ContainerElemInfo
		internal ContainerElemInfo ContainerElemInfo
		{
			get { return this.containerElemInfo; }
			set { this.containerElemInfo = value; }
		}
		#endregion //ContainerElemInfo

		#region CurrNode
		internal NodeBase CurrNode
		{
			get { return this.currNode; }
			set 
			{
				if (this.currNode == value)
					return;

				this.currNode = value; 
				this.cachedLineAlignment = LineAlignment.Default;
			}
		}
		#endregion //CurrNode

		#region CurrBlockNode

		internal NodeBlock CurrBlockNode
		{
			get
			{
				if (null == this.currNode)
					return null;

				return this.currNode.BlockNode;
			}
		}
		#endregion // CurrBlockNode

		#region HasMoreSpace

		internal bool HasMoreSpace
		{
			get 
			{
				// if we have a specified height then see if we've passed
				// the last point in the layout area rect
				if (this.layoutRect.Height > 0)
				{
					if (this.currLineInfo.Top >= this.layoutRect.Bottom)
						return false;
				}

				return true;
			}
		}

		#endregion //HasMoreSpace

		#region Cache
		internal PositionElementsCache Cache
		{
			get { return this.cache; }
		}
		#endregion // Cache

		#region RemainingLineWidth
		internal int RemainingLineWidth
		{
			get
			{
				int remainingWidth = this.currLineInfo.LayoutAreaRight - this.currLineInfo.Right;

				if (remainingWidth < 0)
					remainingWidth = 0;

				return remainingWidth;
			}
		}
		#endregion //RemainingLineWidth

		#region IsLineOverflowed

		internal bool IsLineOverflowed
		{
			get
			{
				return this.currLineInfo.Right > this.currLineInfo.LayoutAreaRight;
			}
		}

		#endregion // IsLineOverflowed

		#region LineHasContent

		internal bool LineHasContent
		{
			get
			{
				return this.currLineInfo.HasLineItems;
			}
		}

		#endregion // LineHasContent

		#region LineAlignment

		internal LineAlignment LineAlignment
		{
			get
			{
				if (LineAlignment.Default == this.cachedLineAlignment)
				{
					// First check the setting on the node.
					this.cachedLineAlignment = null != this.CurrNode ? this.CurrNode.LineAlignmentResolved : LineAlignment.Default;

					if (LineAlignment.Default == this.cachedLineAlignment)
					{
						switch ( this.Cache.DefaultAppearanceData.TextHAlign )
						{
							case HAlign.Left :
							case HAlign.Default :
								this.cachedLineAlignment = LineAlignment.Left;
								break;
							case HAlign.Center :
								this.cachedLineAlignment = LineAlignment.Center;
								break;
							case HAlign.Right :
								this.cachedLineAlignment = LineAlignment.Right;
								break;
						}
					}

					// Just in case.
					//
					if (LineAlignment.Default == this.cachedLineAlignment)
						this.cachedLineAlignment = LineAlignment.Left;
				}

				return this.cachedLineAlignment;
			}
		}
		#endregion //LineAlignment

		#endregion //Properties

		#region Methods

		#region InitializeFirstLine

		internal void InitializeFirstLine()
		{
			// Initialize the starting point to the top-left corner of the
			// layout area - use the layout rect since that's in the frame of
			// reference of the control.
			//
			this.currLineInfo.Initialize(this.layoutRect.Top, false, ref this);
			this.currLineInfo.LogicalLineEnded = true;
		}

		#endregion //InitializeFirstLine

		#region FixupCurrLineElems
		private void FixupCurrLineElems(int itemsToProcess, bool isLastLine)
		{
			// Cache the edit mode state instead of repeatedly accessing the property.
			bool isInEditMode = this.cache.IsInEditMode;

			List<LineItem> currLineItems = this.currLineInfo.LineItems;
			int leftOffset = 0;
			float extraPixels = 0;

			if (false == this.CalcSizeOnly)
			{
				int extraSpace = this.currLineInfo.LayoutAreaRight - this.currLineInfo.Right;

				if (extraSpace > 0)
				{
					LineAlignment lineAlig = this.LineAlignment;

					if (LineAlignment.Center == lineAlig || LineAlignment.Right == lineAlig)
					{
						leftOffset = extraSpace;

						if (LineAlignment.Center == lineAlig)
							leftOffset = leftOffset / 2;
					}
					else if (LineAlignment.Justify == lineAlig && false == isLastLine)
					{
						extraPixels = (float)extraSpace;
					}
				}
			}

			this.IncreaseCalcSizeRight(leftOffset + this.currLineInfo.Right);
			this.IncreaseCalcSizeRight((int)extraPixels + this.currLineInfo.Right);
			this.IncreaseCalcSizeBottom(this.currLineInfo.Bottom);

			if (this.CalcSizeOnly)
			{
				Rectangle lineRect = this.currLineInfo.GetLineRect();
				this.ShiftRightFloatingObjectsAsNecessary(lineRect);
				return;
			}

			// NOTE: it is important that we create the elements before
			// we apply these offsets since until we create the elements
			// we do not know the size and we may not get those floating
			// objects drawn correctly.
			//
			float accuExtraPixels = 0;
			int currLocX = this.currLineInfo.LayoutAreaLeft + leftOffset;
			int origX = currLocX;
			UIElement lastSpaceElem = null;

			int currLineTop = this.currLineInfo.Top;
			int currLineBottom = this.currLineInfo.Bottom;
			int currLineCenter = (currLineTop + currLineBottom) / 2;
			int currLineRight = this.currLineInfo.Right;
			int currLayoutAreaRight = this.currLineInfo.LayoutAreaRight;
			int currLineTopBaseLine = this.currLineInfo.TopBaseLine;
			int currLineBottomBaseLine = this.currLineInfo.BottomBaseLine;
			int lineNum = this.currLineInfo.LineNumber;

			bool trimming = false;
			List<LineItem> prevLineItems = null;

			PositionElementsInfo.TextTrimmingInfo textTrimmingInfo = this.cache.textTrimmingInfo;

			if ( null != textTrimmingInfo )
			{
				if ( currLineBottom > this.layoutRect.Bottom
					&& this.layoutRect.Height > 0
					&& Utilities.IsLineLimit( textTrimmingInfo.mode ) )
				{
					this.TrimPreviousLineHelper( );

					// If we just trimmed the first line, then there is no need to position
					// it. We will just throw that line away.
					//
					if ( 1 < this.currLineInfo.LineNumber )
						return;
				}

				// When the entire line didn't fit on the line, we need to trim so set
				// the trimming flag to true if the right of the line is outside the
				// layout area rect.
				//
				if ( currLineRight > currLayoutAreaRight
					&& TextTrimming.NoneWithLineLimit != textTrimmingInfo.mode )
					trimming = true;

				// If we are trimming then cache all the line items of this line for as long
				// as we are processing this line. Whenever we encounter an item that can be
				// trimmed after this item or an item that contains a text trimming break point,
				// then we will trim this item using the cached list 
				// 
				prevLineItems = textTrimmingInfo.prevLineItems;
				prevLineItems.Clear();
				textTrimmingInfo.prevLineLayoutRect = this.currLineInfo.GetLayoutAreaRect( );
			}

			// Position any elements that are associated with line items.
			// NOTE: currLineItems can grow if the first element wouldn't fit
			// on the next line so iterate using the cache until all the items
			// that need to be cached.
			//
			for (int i = 0; i < itemsToProcess; i++)
			{
				LineItem currItem = currLineItems[i];
				UIElement currElem = currItem.Elem;

				if ( null != currItem.ContainerElemInfo )
				{
					if (null != currElem)
					{
						Point offsetDelta = currItem.OriginalElemLocation;
						Rectangle rect = currElem.Rect;
						Rectangle newRect = new Rectangle(offsetDelta, rect.Size);

						newRect.Offset(origX, 0);
						currElem.Rect = newRect;

						if (currLocX < currLayoutAreaRight || isInEditMode)
							currLocX += currItem.size.Width;

						// Need to check if it's within the view port.
						//
						if (this.viewPort.IsEmpty || this.viewPort.IntersectsWith(currElem.Rect))
							currItem.ContainerElemInfo.ContainerElem.ChildElements.Add(currElem);
						else
							currElem.Offset(this.viewOffsetX, this.viewOffsetY);

						SectionUIElement currSectionElem = currElem as SectionUIElement;

						if (currSectionElem != null)
						{
							currSectionElem.ResetSelectedPortion();
							currSectionElem.LineNumber = lineNum;
							currSectionElem.InternalSetShouldDrawBackColor(DefaultableBoolean.Default);
						}

						lastSpaceElem = currItem.IsSpace ? currElem : null;

						if ( null != prevLineItems )
							prevLineItems.Add( currItem );

						continue;
					}
					else
					{
						// If we are processing elements that are to be cached, the UIElements for LineItems on the current line 
						// will not be cached yet. We need access to this element here, so we must create it. 
						currItem.Node.CreateUIElement(ref this, currItem);
						currElem = currItem.Elem;
					}
				}

				if (null != currElem)
				{
					int currElemLocY;

					switch (currItem.OffsetType)
					{
						case LineItem.LineItemOffsetType.Default :
							currElemLocY = currLineTopBaseLine + currItem.Offset;
							break;
						case LineItem.LineItemOffsetType.FromTop :
							currElemLocY = currLineTop + currItem.Offset;
							break;
						case LineItem.LineItemOffsetType.FromMiddle :
							currElemLocY = currLineCenter + currItem.Offset;
							break;
						case LineItem.LineItemOffsetType.FromBottom :
							currElemLocY = currLineBottom - currItem.size.Height + currItem.Offset;
							break;
						case LineItem.LineItemOffsetType.FromBottomBaseLine :
						default :
							currElemLocY = currLineBottomBaseLine - currItem.size.Height + currItem.Offset;
							break;
					}

					int currItemLeftOffset = 0;

					// Calculate any necessary horizontal offset to handle justification of the line.
					//
					// First check to see if there is any extra space to process.
					//
					if (extraPixels > 0 && i > 0)
					{
						if ( null != lastSpaceElem || currItem.IsSpace )
						{
							currItemLeftOffset = (int)((extraPixels - accuExtraPixels) / (itemsToProcess - i));
							accuExtraPixels += currItemLeftOffset;
							currLocX += currItemLeftOffset;
						}
					}

					currElem.Offset(currLocX, currElemLocY, true);

					// Cache the current offset of the element from the left edge of the available layout area
					// so we can adjust for any left/right positioned floating objects ...
					//
					Rectangle rect = currElem.Rect;
					Point pt = rect.Location;
					pt.Offset(-origX, 0);
					currItem.OriginalElemLocation = pt;

					if ( currLocX < currLayoutAreaRight || isInEditMode )
					{
						currLocX += currItem.size.Width;

						// Now expand any space element if necessary
						if (currItemLeftOffset > 0)
						{
							int leftWidth = 0;
							int rightWidth = 0;

							if ( currItem.IsSpace )
							{
								// Use the currItemLeftOffset as the width to increase because that's
								// the amount of space that we are inserting in the line to justify
								// it.
								//
								leftWidth = currItemLeftOffset;

								lastSpaceElem = currElem;
							}
							else
							{
								// Use the currItemLeftOffset as the width to increase because that's
								// the amount of space that we are inserting in the line to justify
								// it.
								//
								rightWidth = currItemLeftOffset;
							}

							if (null != lastSpaceElem)
							{
								Rectangle lastSpaceRect = lastSpaceElem.Rect;
								lastSpaceRect.X -= leftWidth;
								lastSpaceRect.Width += (leftWidth + rightWidth);

								lastSpaceElem.Rect = lastSpaceRect;

								if (lastSpaceElem == currElem)
								{
									pt = lastSpaceRect.Location;
									pt.Offset(-origX, 0);
									currItem.OriginalElemLocation = pt;
								}
							}
						}
					}
					else
					{
						// We are done with this line.
						//
						break;
					}

					// Before adding to the view, set the lastSpaceElem variable appropriately,
					// so we don't end up adding the current space item twice.
					//
					lastSpaceElem = currItem.IsSpace ? currElem : null;

					// Need to check if it's within the view port.
					//
					if (this.viewPort.IsEmpty || this.viewPort.IntersectsWith(currElem.Rect))
						currItem.ContainerElemInfo.ContainerElem.ChildElements.Add(currElem);
					else
						currElem.Offset(this.viewOffsetX, this.viewOffsetY);

					SectionUIElement sectionElem = currElem as SectionUIElement;
					if (sectionElem != null)
					{
						sectionElem.ResetSelectedPortion();
						sectionElem.LineNumber = lineNum; 
					}

					if ( null != prevLineItems )
						prevLineItems.Add( currItem );
				}
			}

			if ( trimming )
				this.TrimPreviousLineHelper( );
		}
		#endregion //FixupCurrLineElems

		#region WrapTextEnabled

		internal bool WrapTextEnabled
		{
			get
			{
                NodeBlock blockNode = this.CurrBlockNode;

				// First check the setting on the node.
				//
                DefaultableBoolean wrapTextSetting = blockNode != null ? blockNode.WrapTextResolved : DefaultableBoolean.Default;

				if (DefaultableBoolean.Default == wrapTextSetting)
				{
					// Fall back to the owner's setting.
                    wrapTextSetting = this.Cache.Owner.WrapText;
				}

				return DefaultableBoolean.False != wrapTextSetting ;
			}
		}
		#endregion //WrapTextEnabled

		#region FinishCurrentLine

		internal void FinishCurrentLine()
		{
			// This method should finish any current active base line
			// nodes and wrap all or any trailing content to the next
			// line. Basically this is the equivalant of hitting
			// the enter key in a multiline textbox, it ends the current
			// line and wraps anything to the right
			//
			bool wrap = this.WrapTextEnabled;

			// Added a fake break point with a width of 0. This will ensure that we
			// wrap up to the last line item if it was breakable.
			this.AddLineBreakPoint();

			while (LineHasContent)
				this.WrapLine(wrap);

			this.currLineInfo.LogicalLineEnded = true;
		}

		#endregion //FinishCurrentLine

		#region FindWrapPoint
		private int FindWrapPoint(out bool needToBreakWrapItem, out bool allItemsFitOnTheLine)
		{
			// Any floating objects on the current line mess up the 
			// logic below so avoiding processing separately
			//
			needToBreakWrapItem = false;
			int lastWrap = -1;

			if (this.currLineInfo.HasFloatingObjects == false)
			{
				// Optimized logic:
				// Check to see if you need to wrap after
				// subtracting out the offset betwen the start of the
				// line item and the start of the layout area

				// IMPORTANT NOTE: because currLineInfo.right takes into account
				// the offset of the start of the line item from the layout area
				// we need to compare to the right edge of the layout area not the
				// width

				int testRight = this.currLineInfo.Right;

				// first check to see if the total lineitem width extends
				// past the necessary layout area width
				allItemsFitOnTheLine = (testRight <= this.currLineInfo.LayoutAreaRight);

				List<LineItem> lineItems = this.currLineInfo.LineItems;
				int iPos = lineItems.Count - 1;

				while (iPos >= 0)
				{
					LineItem item = lineItems[iPos];

					// see if currentWidth is too wide
					if (testRight > this.currLineInfo.LayoutAreaRight)
					{
						allItemsFitOnTheLine = false;

						// remove current line item's width from the testWidth
						testRight -= item.size.Width;
					}
					else if (item.CanWrapAfterThisItem || item.ContainsBreakPoint)
					{
						// The item contained a break point which means that it begins with a wrapable
						// node and ends with a non-wrapable node so we need to clip it when wrapping
						// after the break point
						lastWrap = iPos;
						needToBreakWrapItem = !item.CanWrapAfterThisItem;
						
						// Now break the line
						break;
					}

					// decrement the item position
					iPos--;
				}

				if (0 <= lastWrap)
				{
					return lastWrap;
				}
			}

			// if we get a floating object in the middle of the line then
			// adjust the line boundaries and recheck the wrap point
			this.currLineInfo.ResetBaseLinesAndRight();

			int currLineItemEnd = -1;
			List<LineItem> currLineItems = this.currLineInfo.LineItems;
			for (int i = 0, count = currLineItems.Count; i < count; i++)
			{
				LineItem item = currLineItems[i];

				// get the footprint so we can see if the floating item affects our line ...
				//
				int prevHeight = this.currLineInfo.Height;

				// Adjust the baselines and the right property for the
				// current node - this will return the right side of the 
				// line
				//
				this.currLineInfo.AdjustBaseLinesAndRight(item);

				currLineItemEnd = i;

				// see if currentWidth is too wide
				if (this.currLineInfo.Right > this.currLineInfo.LayoutAreaRight)
				{
					// if we exceed the boundary width then we need to break the
					// line here
					break;
				}
				else if (this.currLineInfo.Height > prevHeight && this.currLineInfo.HasFloatingObjects)
				{
					// if we increase the height and there are floating objects then
					// we may have affected floating objects so we should break and
					// reprocess so we can recalc the proper boundaries - the floating
					// object may deny us from breaking at this point
					//
					Rectangle availableHorizArea = this.GetAvailableHorizArea(this.currLineInfo.Top, this.currLineInfo.Height);

					if (this.currLineInfo.LayoutAreaLeft < availableHorizArea.Left ||
						this.currLineInfo.Right > availableHorizArea.Right)
						break;
				}

				// see if this is a wrap point
				if (item.CanWrapAfterThisItem || item.ContainsBreakPoint)
				{
					lastWrap = i;

					// The item contained a break point which means that it begins with a wrapable
					// node and ends with a non-wrapable node so we need to clip it when wrapping
					// after the break point
					needToBreakWrapItem = !item.CanWrapAfterThisItem;
				}
			}

			// We need to handle the case where the line doesn't fit the available
			// layout area because of a floating element. We need to first check
			// see if there is any wrap point in the line, and if there is then
			// just wrap at that to hopefully make more room to move the line down
			// below the floating element.
			//
			if ( lastWrap < 0 )
			{
				lastWrap = this.FindFirstWrapPoint( );

				if ( lastWrap >= 0 && currLineInfo.HasFloatingObjects )
				{
					currLineInfo.RecalcBaseLinesAndRight( 1 + lastWrap );
					Rectangle lineRect = currLineInfo.GetLineRect( );
					this.ClearNecessaryFloatingObjects( ref lineRect );
					if ( lineRect.Top != currLineInfo.Top )
					{
						currLineInfo.RecalcBaseLinesAndRight( 1 + lastWrap );
						currLineInfo.Initialize( lineRect.Top, false, ref this );

						return FindWrapPoint( out needToBreakWrapItem, out allItemsFitOnTheLine );
					}
				}
			}

			// Need to check the last item too.
			//
			allItemsFitOnTheLine = 1 + currLineItemEnd == currLineItems.Count &&
				this.currLineInfo.Right <= this.currLineInfo.LayoutAreaRight;

			return lastWrap;
		}
		#endregion //FindWrapPoint

		#region FindFirstWrapPoint

		private int FindFirstWrapPoint()
		{
			List<LineItem> lineItems = this.currLineInfo.LineItems;

			int count = lineItems.Count;

			// return the first element that can wrap - we'll need to
			// wrap and then clip
			for (int i = 0; i < count; i++)
			{
				LineItem item = lineItems[i];

				if (item.CanWrapAfterThisItem || item.ContainsBreakPoint)
					return i;
			}

			return -1;
		}
		#endregion //FindFirstWrapPoint

		#region SplitLineItemAtBreakPointHelper
		private void SplitLineItemAtBreakPointHelper(int itemIndex)
		{
			List<LineItem> lineItems = this.currLineInfo.LineItems;
			LineItem item = lineItems[ itemIndex ];
			
			if ( item.ContainsBreakPoint )
			{
				LineItem firstAfterWrap;
				LineItem secondAfterWrap;

				item.Node.SplitFromLastBreakPoint( ref this, item, out firstAfterWrap, out secondAfterWrap );
				
				lineItems.RemoveAt( itemIndex );

				if ( null != firstAfterWrap )
					lineItems.Insert( itemIndex++, firstAfterWrap );

				if ( null != secondAfterWrap )
					lineItems.Insert( itemIndex, secondAfterWrap );
			}
		}
		#endregion //SplitLineItemAtBreakPointHelper

		#region SkipSpaces
		private void SkipSpaces(ref int index)
		{
			List<LineItem> lineItems = this.currLineInfo.LineItems;

			while (index < lineItems.Count && lineItems[index].IsSpace)
			{
				index++;
			}
		}
		#endregion //SkipSpaces

		#region WrapLine
		internal bool WrapLine(bool wrapFromBreakPoint)
		{
			return this.WrapLine( wrapFromBreakPoint, false );
		}
		#endregion //WrapLine

		#region DisposeItem
		private void DisposeItem(LineItem item)
		{
			item.Node.CleanUpLineItem( item );
		}
		#endregion // DisposeItem

		#region RemoveTrailingSpaces
		private void RemoveTrailingSpaces(ref int itemIndex)
		{
			List<LineItem> lineItems = this.currLineInfo.LineItems;
			LineItem item = lineItems[itemIndex];

			LineItem newItem = item.Node.TrimTrailingSpaces( ref this, item );
			if ( null == newItem )
				lineItems.RemoveAt( itemIndex-- );
			else if ( newItem != item )
			{
				lineItems[itemIndex] = newItem;

				this.DisposeItem( item );
			}
		}
		#endregion //RemoveTrailingSpaces

		#region FindEllipsisLocation
		private bool FindEllipsisLocation( UIElement elem,
											int layoutAreaRight,
											int ellipsisWidth,
											bool byWord,
											bool itemAfterIsSpace,
											out int caretLocX,
											out int caretPos )
		{
			caretLocX = -1;
			caretPos = -1;

			Rectangle rect = elem.Rect;
			int right = layoutAreaRight - ellipsisWidth;

			// This element doesn't span accross the right edge at all.
			// We need it to due to the trimming.
			//
			if ( right <= rect.X )
				return false;

            // We need to support this for right to left orientation as well
			//
			TextSectionUIElement textElem = elem as TextSectionUIElement;

            if ( null != textElem )
			{
				string text = textElem.Text;
				Debug.Assert( null != text );

				int maxWidthAvailableForText = right - rect.X;
				
				Font font = null;

                font = this.cache.GetFont(textElem.Node);

				int charPos = this.cache.GetClosestCaretLocation( text, font, maxWidthAvailableForText );
				if ( charPos <= 0 )
					return false;
				
				int ellipsesCaretLocX = this.cache.MeasureCaretLocation( text, charPos, font );

				// Make sure that the ellipses actually fits.
				//
				if ( ellipsesCaretLocX > maxWidthAvailableForText )
				{
					charPos--;
					if ( charPos <= 0 )
						return false;

					ellipsesCaretLocX = this.cache.MeasureCaretLocation( text, charPos, font );
					if ( ellipsesCaretLocX > maxWidthAvailableForText )
						return false;
				}

				int minCharPos = charPos;

				// Move backward to the beginning of the word.			
				while ( charPos > 0 && Parser.IsWhiteSpace( text, charPos - 1 ) )
					charPos--;

				if ( byWord && minCharPos == charPos )
				{
					// Do not truncate in the middle of a word so 
					// move to the beginning of the previous world
					//
					if ( charPos < text.Length )
						itemAfterIsSpace = Parser.IsWhiteSpace( text, charPos );

					if ( ! itemAfterIsSpace )
					{
						while ( charPos > 0 && ! Parser.IsWhiteSpace( text, charPos - 1 ) )
							charPos--;

						while ( charPos > 0 && Parser.IsWhiteSpace( text, charPos - 1 ) && charPos > 1 )
							charPos--;
					}
				}

				if ( minCharPos != charPos )
				{
					if ( charPos <= 0 )
						return false;

					ellipsesCaretLocX = this.cache.MeasureCaretLocation( text, charPos, font );
				}
				
				caretPos = charPos;  // The location in TextElement.Text where to truncate at.
				caretLocX = ellipsesCaretLocX;

				return true;
			}
			else
			{
				if ( right >= rect.Right)
				{
					caretLocX = rect.Right;
					return true;
				}

				return false;
			}
		}
		#endregion // FindEllipsisLocation

        #region TrimPreviousLineHelper

        private void TrimPreviousLineHelper( )
		{
			PositionElementsInfo.TextTrimmingInfo textTrimmingInfo = this.cache.textTrimmingInfo;

			if ( null != textTrimmingInfo && textTrimmingInfo.prevLineItems.Count > 0 )
			{
				this.TrimLineHelper( textTrimmingInfo.prevLineItems, textTrimmingInfo.prevLineLayoutRect );
				textTrimmingInfo.prevLineItems.Clear( );
			}
		}
		#endregion

        #region CalcEllipsisWidth

        private int CalcEllipsisWidth(NodeBase node)
        {
            Font font = this.cache.GetFont(node);

            string ellipses = "\u2026";
            
            SizeF sz = this.cache.MeasureText( ellipses, 0, ellipses.Length, font );

			// We should round up. We could be getting smaller value than actual and then the
			// string draw will not fit on the button and can produce ellipses.
			//
			return (int)Math.Ceiling((double)sz.Width);
        }
        #endregion // CalcEllipsisWidth
		
        #region TrimLineHelper

        private void TrimLineHelper( List<LineItem> lineItems, Rectangle lineLayoutArea ) 
		{
			// Just going to trim one text object, if that's not enough
			// then later when the object is compressed more, we need to trim further.
			// 
			TextTrimming trimming = this.cache.textTrimmingInfo.mode;
			bool byWord = false, showEllipsis = false;
			switch ( trimming )
			{
				case TextTrimming.Character : case TextTrimming.CharacterWithLineLimit :
					showEllipsis = false;
					byWord = false;
					break;
				case TextTrimming.Word : case TextTrimming.WordWithLineLimit :
					showEllipsis = false;
					byWord = true;
					break;
				case TextTrimming.None : case TextTrimming.NoneWithLineLimit :
					return;
				case TextTrimming.EllipsisCharacter : case TextTrimming.EllipsisCharacterWithLineLimit :
					showEllipsis = true;
					byWord = false;
					break;
				case TextTrimming.EllipsisWord : case TextTrimming.EllipsisWordWithLineLimit :
					showEllipsis = true;
					byWord = true;
					break;
				default :
					return;
			}

            // These variables will be cached as we loop through the line items.
            // Since a LineItem only has one node, we can avoid recalculating the
            // ellipsis width while we are still dealing with the same node.
            int ellipsisWidth = showEllipsis ? 10 : 0;
            NodeBase currNode = null;

			int ellipsisLocX = -1;
			int ellipsisCharPos = -1;
			UIElement trimElem = null;

			// Go thru the elements so far on this line and see if can conver the right 
			// justified one left.
			//
			int i = lineItems.Count;
			bool itemAfterIsSpace = true;
			while ( 0 < i-- )
			{
				LineItem lineItem = lineItems[ i ];
				UIElement elem = lineItem.Elem;

				if ( null != elem )
				{
                    // Don't recalculate the ellipses width if we are still dealing with the same node
                    if (currNode != lineItem.Node)
                    {
                        currNode = lineItem.Node;

                        if (showEllipsis)
                            ellipsisWidth = CalcEllipsisWidth(lineItem.Node);
                    }

					// currently the element is not across the right edge, see if we can convert it 
					// to ellipses.
					//
					bool elementTrimmed = this.FindEllipsisLocation( elem, lineLayoutArea.Right,
						ellipsisWidth, byWord, itemAfterIsSpace,
						out ellipsisLocX, out ellipsisCharPos );

					if ( 0 == i && ! elementTrimmed )
					{
						if ( byWord )
						{
							byWord = false;
							elementTrimmed = this.FindEllipsisLocation( elem, lineLayoutArea.Right, ellipsisWidth, byWord, itemAfterIsSpace,
								out ellipsisLocX, out ellipsisCharPos );
						}
						
						if	( ! elementTrimmed )
						{
							// If there are no other preceding elements, then just remove the ellipses width from trimming consideration entirely
							// and just show as little of the string as possible.
							//
							if ( 0 < ellipsisWidth )
							{
								ellipsisWidth = 0;
								elementTrimmed = this.FindEllipsisLocation( elem, lineLayoutArea.Right, ellipsisWidth, byWord, itemAfterIsSpace,
									out ellipsisLocX, out ellipsisCharPos );
							}
						}
					}

					if ( elementTrimmed )
					{
						trimElem = elem;
						break;
					}
					else
					{
						if ( 0 >= i )
							break;

						UIElement parent = elem.Parent;
						if ( null != parent )
							parent.ChildElements.Remove( elem );
					}
				}

				itemAfterIsSpace = lineItem.IsSpace;
			}

			if ( null != trimElem && null != trimElem.Parent 
				&& ellipsisLocX >= 0 && ellipsisCharPos > 0 )
			{
				PositionElementsInfo.ElementTextTrimmingInfo trimmingInfo = new PositionElementsInfo.ElementTextTrimmingInfo( );
				trimmingInfo.ellipsisCharPos = ellipsisCharPos;
				trimmingInfo.ellipsisLocX = ellipsisLocX;
				trimmingInfo.nodeElem = trimElem;

				if ( ellipsisWidth > 0 )
				{
					trimmingInfo.ellipsisElem = new EllipsisUIElement( trimElem.Parent );
					trimmingInfo.ellipsisElem.Initialize( trimmingInfo );
					
					Rectangle ellipsisRect = trimmingInfo.nodeElem.Rect;
					ellipsisRect.X += trimmingInfo.ellipsisLocX;
					ellipsisRect.Width = ellipsisWidth;
					trimmingInfo.ellipsisElem.Rect = ellipsisRect;
					trimmingInfo.ellipsisElem.Parent.ChildElements.Add( trimmingInfo.ellipsisElem );
				}

				// Let the trimmed text element know where to truncate its text.
				//
				TextSectionUIElement textElem = trimmingInfo.nodeElem as TextSectionUIElement;
				if ( null != textElem )
					textElem.textTrimmingInfo = trimmingInfo;
			}
		}
		#endregion //TrimLineHelper

		#region WrapLine
		internal bool WrapLine( bool wrapFromBreakPoint, bool dontWrapIfThereIsEmptySpace )
		{
			List<LineItem> lineItems = this.currLineInfo.LineItems;

			int wrapPos;

			// if we don't need to wrap nodes then just determine
			// if nthere are any items on the line and wrap after all of them
			if (wrapFromBreakPoint == false)
				wrapPos = lineItems.Count - 1;
			else
			{
				// we need to wrap between nodes ...
				//
				bool needToBreakWrapItem;
				bool allItemsFitOnTheLine;

				wrapPos = FindWrapPoint(out needToBreakWrapItem, out allItemsFitOnTheLine);

				if ( allItemsFitOnTheLine && dontWrapIfThereIsEmptySpace )
					return false;

				// If necessary split line item - this will only occur when
				// all the items do not fit on the line and the lineitem
				// contains a breakpoint.
				// WARNING: the call below can add more items to the lineItems
				// collection
				//
				if ( ! allItemsFitOnTheLine && needToBreakWrapItem && wrapPos >= 0)
					this.SplitLineItemAtBreakPointHelper( wrapPos );
			}

			if (wrapPos >= 0)
			{
				this.RemoveTrailingSpaces(ref wrapPos);
			}

			int itemsToProcess = Math.Min( 1 + wrapPos, lineItems.Count );

			// if there were no nodes whose width would fit then leave
			// the items on the current line
			if (itemsToProcess <= 0)
				return false;

			Debug.Assert(currLineInfo.LineNumber > 0);

			// Fill in the current linw item info's base lines and height right
			// before we process it.
			//
			this.currLineInfo.RecalcBaseLinesAndRight( itemsToProcess );
			this.FixupCurrLineElems( itemsToProcess, itemsToProcess == lineItems.Count );

			// Need to skip any space items.
			//
			SkipSpaces(ref itemsToProcess);

			// Now that the pending extra elements are in cache we can 
			// remove the current items from the lineItems list
			lineItems.RemoveRange(0, itemsToProcess);

			// Position any pending floating objects
			// 
			this.PositionPendingFloatingObjects( );

			// Initialize the content bounds of the current line based on new bounds
			//
			this.currLineInfo.Initialize( this.currLineInfo.Bottom, false, ref this );
			this.currLineInfo.BumpLineNumber();

			// We should not add a new item until the cached
			// entries are all used up.
			//
			if ( ! this.CurrNode.IsPositioningFromCache )
				this.CurrNode.CachedLineItems.Add( null );

			return true;
		}
		#endregion // WrapLine

		#region OffsetCurrLineVertically
		internal void OffsetCurrLineVertically(int vertOffset)
		{
			int top = this.currLineInfo.Top + vertOffset;

			// Initialize the content bounds of the current line based on new bounds
			//
			this.currLineInfo.Initialize(top, false, ref this);

			// Increase the calc extent for the client area
			//
			this.IncreaseCalcSizeBottom(this.currLineInfo.Bottom);
		}
		#endregion //OffsetCurrLineVertically

		#region AddLineItem
		// The NodeBlock.CreateLineItem method calls node.SplitFromLastBreakPoint which
		// can cache a line item for the given node. Thus we shouldnt, for such a case,
		// be adding to the cache. Added the below version that takes in the cacheItem 
		// flag.
		//
		internal void AddLineItem(LineItem item)
		{
			AddLineItem(item, true);
		}

		internal void AddLineItem(LineItem item, bool cacheItem)
		{
			if (null != item)
			{
				if (item.BeginsWithSpace)
					this.AddLineBreakPoint();

				// Call our helper method to clear floating
				// objects as necessary
				this.ClearFloatingObjectsHelper(item.Node.StyleIfAllocated);

				this.currLineInfo.InternalAddLineItem(item);

				if (item.EndsWithSpace)
					this.AddLineBreakPoint();
				else
					if (item.ContainsBreakPoint)
						this.currLineInfo.LastWrapPoint = this.currLineInfo.LineItems.Count;

				if (this.IsLineOverflowed && (this.WrapTextEnabled))
				{
					// We pass in a flag that tells WrapLine
					// to return if all the items fit on the current line
					//
					this.WrapLine(true, true);
				}

				if (cacheItem)
					item.Node.CachedLineItems.Add(item);
			}
		}
		#endregion //AddLineItem

        #region AddLineBreakPoint

        internal void AddLineBreakPoint()
        {
            // Do nothing if the current lineinfo doesn't have items
            if (this.currLineInfo.HasLineItems)
            {
                this.currLineInfo.LastItem.CanWrapAfterThisItem = true;
                this.currLineInfo.LastWrapPoint = this.currLineInfo.LineItems.Count;
            }
        }
        #endregion //AddLineBreakPoint

		#region InsertEmptyLine
		internal void InsertEmptyLine()
		{
            int height = this.GetFontHeight();
			this.OffsetCurrLineVertically(height);
		}
		#endregion //InsertEmptyLine

		#region GetFontHeight
		internal int GetFontHeight()
		{
            // check to see if we have a node - if not
            // then use the base font height
            if (this.CurrNode == null)
                return this.cache.GetFontHeight(this.cache.BaseFont);

            return this.cache.GetFontHeight(this.CurrNode);
		}
		#endregion //GetFontHeight

		#region AffectsAvailableWidth
		internal bool AffectsAvailableWidth(LineItem item)
		{
			int newHeight;

			if (this.currLineInfo.HasFloatingObjects &&
				this.currLineInfo.AffectsHeight(item, out newHeight))
			{
				// Base the calculation on the new line height and see if there is a floating
				// object to the left of the right edge of the area.
				// PositionPendingFloatingObjects will take care of clearing any floater in their
				// way
				//
				Rectangle availableHorizArea = this.GetAvailableHorizArea(this.currLineInfo.Top, newHeight);
				if (availableHorizArea.Width < this.currLineInfo.LayoutAreaWidth)
					return true;
			}

			return false;
		}
		#endregion //AffectsAvailableWidth

		#region ShiftRightFloatingObjectsAsNecessary
		private void ShiftRightFloatingObjectsAsNecessary(Rectangle lineRect)
		{
			if (this.HasFloatingObjects)
			{
				// Any right floating objects in the way of this line needs to be 
				// pushed out of the way
				foreach (FloatingObjectInfo info in this.FloatingObjects)
				{
					if (info.FloatTyle == FloatType.Right &&
						(info.rect.Left < lineRect.Right && FormattedTextUtils.IntersectsVertically(info.rect, lineRect)))
					{
						info.OffsetHorizontally(lineRect.Right - info.rect.Left);
					}
				}
			}
		}
		#endregion // ShiftRightFloatingObjectsAsNecessary

		#region PositionPendingFloatingObjects
		internal void PositionPendingFloatingObjects()
		{
			// Position any pending floating objects
			//
			if (this.HasPendingFloatingObjects)
			{
				// Bottom of floating objects should always be used, not the
				// top so initialize the necessary height to the bottom of the 
				// current line
				int currY = this.currLineInfo.Bottom;

				foreach (FloatingObjectInfo info in this.PendingFloatingObjects)
				{
					BlockItem b = info.Item;

					// Clear any floater that is necessary
					//
					Rectangle requiredArea = new Rectangle( this.layoutRect.Left, currY, b.size.Width, b.size.Height );
					FloatingObjectInfo clearfi = b.Node.HasStyle
						? this.GetBottomMostFloatingObject( b.Node.Style.ClearFloatingElements )
						: null;
					if ( null != clearfi )
					{
						int ypos = clearfi.rect.Bottom;
						currY = ypos;
						requiredArea.Y = ypos;
					}

					// Clear any floater that is in the way.
					//
					Rectangle newArea = requiredArea;
					bool wasCleared = this.ClearNecessaryFloatingObjects( ref newArea );

					// If the cleared area is big enough to accomodate the width of
					// the floating object then position the element in that cleared
					// area. Otherwise float it in the available area outside the 
					// cleared area.
					// 
					requiredArea.Location = newArea.Location;

					// Handle right floating objects.
					// 
					if ( FloatType.Right == info.FloatTyle && requiredArea.Width < this.layoutRect.Width )
					{
						if ( ! wasCleared )
							DrawUtility.AdjustHAlign( HAlign.Right, ref requiredArea, this.layoutRect );
						else
							DrawUtility.AdjustHAlign( HAlign.Right, ref requiredArea, newArea );
					}

					// Update this objects rect so we can properly offset it
					//
					info.rect = requiredArea;

					this.IncreaseCalcSize(requiredArea);

					if (this.CalcSizeOnly == false)
					{
						// Create the element if we created a line item with no elements on it
						// Generally this happends if a floating object is in the way
						if (b.Elem == null && b.ContainerElemInfo != null)
							b.Node.CreateUIElement(ref this, b);

						if (b.Elem != null)
						{
							// position the elements at the desired location
							b.Elem.Offset((info.rect.X), (info.rect.Y), true);

							// Add the element to the view after we have offset it.
							//
							b.ContainerElemInfo.ContainerElem.ChildElements.Add(b.Elem);
						}
					}

					this.FloatingObjects.Add(info);
				}

				// Now clear the pending queue
				this.PendingFloatingObjects.Clear();
			}
		}
		#endregion //PositionPendingFloatingObjects

		#region GetAvailableHorizArea
		internal Rectangle GetAvailableHorizArea(int y, int height)
		{
			Rectangle rect;

			this.GetAvailableHorizArea(y, height, out rect);

			return rect;
		}

		internal Rectangle GetAvailableHorizArea(Rectangle verticalArea)
		{
			Rectangle rect;

			this.GetAvailableHorizArea(verticalArea, out rect);

			return rect;
		}

		internal bool GetAvailableHorizArea(int y, out Rectangle availableHorizArea)
		{
			return this.GetAvailableHorizArea(y, 1, out availableHorizArea);
		}

		private bool GetAvailableHorizArea(int y, int height, out Rectangle horizontalArea)
		{
			return this.GetAvailableHorizArea(new Rectangle(0, y, 0, height), out horizontalArea);
		}

		private bool GetAvailableHorizArea(Rectangle verticalArea, out Rectangle horizontalArea)
		{
			// the return value indicates if the returned rect
			// is smaller than the full horiz width of the layout area

			horizontalArea = this.layoutRect;
			horizontalArea.Y = verticalArea.Y;
			horizontalArea.Height = verticalArea.Height;

			// Iterate thru the floatingObjects looking for ones
			// that occur in the same vertical space as the rect
			// passed in.
			// Adjust the horizontal area based on that set.
			//
			bool horizAreaIsNarrower = false;

			if (this.HasFloatingObjects)
			{
				int left = horizontalArea.X;
				int right = horizontalArea.Right;

				foreach (FloatingObjectInfo info in this.FloatingObjects)
				{
					Rectangle rect = info.rect;

					if (FormattedTextUtils.IntersectsVertically(verticalArea, rect))
					{
						horizAreaIsNarrower = true;

						if (FloatType.Right == info.FloatTyle)
							right = Math.Min(right, rect.X);
						else
							left = Math.Max(left, rect.Right);
					}
				}

				// now calc the corrected horiz size
				horizontalArea.X = left;
				horizontalArea.Width = right - left;
			}

			// If we are calculating the size and the layout area width
			// was 0 then adjust the width of the calculated rect so it
			// is unconstrained
			if (this.CalcSizeOnly == true && this.layoutRect.Width == 0)
			{
				// Adjust the width by the horizontal location of the
				// left edge of the layout area
				horizontalArea.Width = int.MaxValue - horizontalArea.X;
			}

			return horizAreaIsNarrower;
		}
		#endregion //GetAvailableHorizArea

		#region ClearNecessaryFloatingObjects
		// The return value indicates weather the given rect was moved to a cleared
		// up area.
		// 
		private bool ClearNecessaryFloatingObjects(ref Rectangle requiredArea)
		{
			bool wasCleared = false;

			if (HasFloatingObjects)
			{
				// Now sort the floast by bottom
				List<FloatingObjectInfo> sortedFloatingList = new List<FloatingObjectInfo>(this.FloatingObjects);

				sortedFloatingList.Sort(new FloatingObjectInfo.FloatingObjectBottomComparer());

				foreach (FloatingObjectInfo info in sortedFloatingList)
				{
					if (info.rect.Bottom > requiredArea.Top)
					{
						// See if there is a gap wide enuogh to 
						// fit the necessary left/right rectangle in the
						// current vertical band

						// If the availabel area is big enough then just return that area.
						// Otherwise, remember the bottom of the floating object and increment
						// the required area's y to that point and continue checking for available
						// area.
						// 
						Rectangle avail;
						if ( ! this.GetAvailableHorizArea( requiredArea, out avail ) )
							break;
									
						if ( avail.Width >= requiredArea.Width )
						{
							requiredArea.X = avail.X;
							requiredArea.Width = avail.Width;
							wasCleared = true;
							break;
						}
						else
						{
							requiredArea.Y = info.rect.Bottom;

							if ( ! this.GetAvailableHorizArea( requiredArea, out avail ) )
								requiredArea.Width = avail.Width;

							wasCleared = true;
						}
					}
				}
			}

			return wasCleared;
		}
		#endregion //ClearNecessaryFloatingObjects

		#region GetBottomMostFloatingObject
		internal FloatingObjectInfo GetBottomMostFloatingObject(ClearFloatingElements clearFloatingElems)
		{
			if ((ClearFloatingElements.None != clearFloatingElems) &&
				 (ClearFloatingElements.Default != clearFloatingElems))
			{
				FloatingObjectInfo fbottom = null;

				bool clearLeft = ClearFloatingElements.Left == clearFloatingElems ||
					ClearFloatingElements.All == clearFloatingElems;

				bool clearRight = ClearFloatingElements.Right == clearFloatingElems ||
					ClearFloatingElements.All == clearFloatingElems;

				foreach (FloatingObjectInfo info in this.FloatingObjects)
				{
					if (clearLeft && FloatType.Left == info.FloatTyle ||
						clearRight && FloatType.Right == info.FloatTyle)
					{
						if (fbottom == null || info.rect.Bottom >= fbottom.rect.Bottom)
							fbottom = info;
					}
				}

				return fbottom;
			}

			return null;
		}
		#endregion //GetBottomMostFloatingObject

		#region ClearFloatingObjectsHelper
		internal bool ClearFloatingObjectsHelper(ClearFloatingElements clearFloatingElems)
		{
			return this.ClearFloatingObjectsHelper(clearFloatingElems, true);
		}
		internal bool ClearFloatingObjectsHelper(ClearFloatingElements clearFloatingElems, bool finishCurrentLine)
		{
			if (this.currLineInfo.HasFloatingObjects)
			{
				FloatingObjectInfo fbottom = this.GetBottomMostFloatingObject(clearFloatingElems);

				if (fbottom != null)
				{
					int offset = fbottom.rect.Bottom - this.currLineInfo.Top;

					if (offset > 0)
					{
						// Call FinishCurrentLine so that the caller could do any
						// processing it might need to do before the line is finished.
						//
						if ( finishCurrentLine )
							this.FinishCurrentLine();

						// Push down the entire line
						//
						this.OffsetCurrLineVertically(offset);
					}

					return true;
				}
			}

			return false;
		}
        #endregion //ClearFloatingObjectsHelper

        #region ClearFloatingObjectsHelper

        internal bool ClearFloatingObjectsHelper(StyleInfo style)
        {
            if (style != null)
                return this.ClearFloatingObjectsHelper(style.ClearFloatingElements);

            return false;
        }

        #endregion //ClearFloatingObjectsHelper
        #endregion //Methods

        #region AddFloatingItem

        internal void AddFloatingItem(BlockItem item)
		{
			FloatingObjectInfo fi = new FloatingObjectInfo(item);

			this.PendingFloatingObjects.Add(fi);

			// If there is nothing else on the current
			// line then go ahead and position the
			// floating object now
			//
			if (this.LineHasContent == false)
			{
				this.PositionPendingFloatingObjects();
				this.currLineInfo.Initialize(this.currLineInfo.Top, false, ref this);
			}
		}

		#endregion //AddFloatingItem

		#region Struct LineInfo

		internal struct LineInfo
		{
			#region Private Vars

			private int top;
			private int right;
			private int lastWrapPoint;
			private List<LineItem> lineItems;
			private int layoutAreaLeft;
			private int layoutAreaRight;
			private bool hasFloatingObjects;
			private int spaceAboveTopBaseLine;
			private int spaceBetweenBaseLines;
			private int spaceBelowBottomBaseLine;
			private int height;
			private int lineNumber;
			private bool logicalLineEnded;

			#endregion //Private Vars

			#region Properties

			#region Top
			internal int Top { get { return this.top; } }
			#endregion //Top

			#region TopBaseLine
			internal int TopBaseLine { get { return this.top + this.spaceAboveTopBaseLine; } }
			#endregion //TopBaseLine

			#region BottomBaseLine
			internal int BottomBaseLine { get { return this.Bottom - this.spaceBelowBottomBaseLine; } }
			#endregion //BottomBaseLine

			#region Height
			internal int Height { get { return this.height; } }
			#endregion //Height

			#region Bottom
			internal int Bottom { get { return this.top + this.height; } }
			#endregion // Bottom

			#region Right
			internal int Right { get { return this.right; } }
			#endregion // Right

			#region SpaceAboveTopBaseLine
			internal int SpaceAboveTopBaseLine { get { return this.spaceAboveTopBaseLine; } }
			#endregion //SpaceAboveTopBaseLine

			#region SpaceBetweenBaseLines
			internal int SpaceBetweenBaseLines { get { return this.spaceBetweenBaseLines; } }
			#endregion //SpaceBetweenBaseLines

			#region SpaceBelowBottomBaseLine
			internal int SpaceBelowBottomBaseLine { get { return this.spaceBelowBottomBaseLine; } }
			#endregion //SpaceBelowBottomBaseLine

			#region LastWrapPoint
			internal int LastWrapPoint
			{
				get { return this.lastWrapPoint; }
				set { this.lastWrapPoint = value; }
			}
			#endregion //LastWrapPoint

			#region HasWrapPoint
			internal bool HasWrapPoint
			{
				get { return this.lastWrapPoint >= 0; }
			}
			#endregion //HasWrapPoint
		
			#region LineItems
			internal List<LineItem> LineItems
			{
				get
				{
					// lazy load the list
					if (this.lineItems == null)
						this.lineItems = new List<LineItem>(4);

					return this.lineItems;
				}
			}
			#endregion //LineItems

			#region LastItem
			internal LineItem LastItem
			{
				get
				{
					int last = this.lineItems == null ? -1 : this.lineItems.Count - 1;

					if (last < 0)
						return null;

					return this.lineItems[last];
				}
			}
			#endregion // LastItem

			#region HasLineItems
			internal bool HasLineItems
			{
				get
				{
					return this.lineItems != null &&
							this.lineItems.Count > 0;
				}
			}
			#endregion //HasLineItems

			#region LayoutAreaLeft

			internal int LayoutAreaLeft
			{
				get { return this.layoutAreaLeft; }
			}
			#endregion //LayoutAreaLeft

			#region LayoutAreaRight

			internal int LayoutAreaRight
			{
				get { return this.layoutAreaRight; }
			}
			#endregion //LayoutAreaRight

			#region LayoutAreaWidth

			internal int LayoutAreaWidth
			{
				get { return this.layoutAreaRight - this.layoutAreaLeft; }
			}
			#endregion //LayoutAreaWidth
		
			#region HasFloatingObjects
			internal bool HasFloatingObjects
			{
				get { return this.hasFloatingObjects; }
			}
			#endregion //HasFloatingObjects
		
			#region LineNumber
			internal int LineNumber
			{
				get { return this.lineNumber; }
			}
			#endregion //LineNumber

			#region LogicalLineEnded
			internal bool LogicalLineEnded
			{
				get { return this.logicalLineEnded; }
				set { this.logicalLineEnded = value; }
			}
			#endregion //LogicalLineEnded
		
			#endregion //Properties

			#region Methods

			#region InternalAddLineItem

			internal void InternalAddLineItem(LineItem lineItem)
			{
				this.LogicalLineEnded = false;
				this.LineItems.Add(lineItem);
				this.AdjustBaseLinesAndRight(lineItem);
			}
			#endregion //InternalAddLineItem

			#region AdjustBaseLinesAndRight
			internal void AdjustBaseLinesAndRight(LineItem item)
			{
				// add the item's width to the right side
				this.right += item.size.Width;

				// now adjust the height and baselines
				AdjustBaseLines(item, ref this.height,
					ref this.spaceAboveTopBaseLine,
					ref this.spaceBetweenBaseLines,
					ref this.spaceBelowBottomBaseLine);
			}
			#endregion //AdjustBaseLinesAndRight

			#region AdjustBaseLines

			internal static void AdjustBaseLines(
				LineItem item,
				ref int height,
				ref int spaceAboveTopBaseLine,
				ref int spaceBetweenBaseLines,
				ref int spaceBelowBottomBaseLine)
			{
				// this function calculates the height of the item being added,
				// the base line above the text and the base line below the
				// text
				//
				int itemHeight;

				switch (item.OffsetType)
				{
					case LineItem.LineItemOffsetType.Default:
					{
						int offset = item.Offset;

						// positive = below the base
						// negative = above the base line
						//
						spaceAboveTopBaseLine = Math.Max(spaceAboveTopBaseLine, -offset);

						spaceBetweenBaseLines = Math.Max(spaceBetweenBaseLines, item.size.Height + offset);

						itemHeight = spaceAboveTopBaseLine + spaceBetweenBaseLines + spaceBelowBottomBaseLine;
						break;
					}
					case LineItem.LineItemOffsetType.FromTop:
					{
						itemHeight = item.size.Height + item.Offset;
						break;
					}
					case LineItem.LineItemOffsetType.FromMiddle:
					{
						int aboveCenter = -item.Offset;
						int belowCenter = item.size.Height - aboveCenter;

						itemHeight = 2 * Math.Max(aboveCenter, belowCenter);
						break;
					}
					case LineItem.LineItemOffsetType.FromBottom:
					{
						// This is used for the TextElements and basically causes them to align 
						// their baselines with other non-text elements that might be larger or smaller
						//
						itemHeight = item.size.Height - item.Offset;
						break;
					}
					case LineItem.LineItemOffsetType.FromBottomBaseLine:
					default:
					{
						//positive = below the base
						//negative = above the base line
						//
						spaceBelowBottomBaseLine = Math.Max(spaceBelowBottomBaseLine, item.Offset);
						spaceBetweenBaseLines = Math.Max(spaceBetweenBaseLines, item.size.Height - item.Offset);

						itemHeight = spaceAboveTopBaseLine + spaceBetweenBaseLines + spaceBelowBottomBaseLine;
						break;
					}
				}

				// Adjust the item's height to the minimum if necessary
				if (itemHeight < item.MinLineHeight)
					itemHeight = item.MinLineHeight;

				// this item's height may have pushed us over the edge
				// so adjust the larger higher value if necessary
				//
				if (height < itemHeight)
					height = itemHeight;
			}
			#endregion //AdjustBaseLines

			#region AffectsHeight
			internal bool AffectsHeight(LineItem item, out int newHeight)
			{
				// take a snapshot of the current base baseline offsets
				int localSpaceAboveTopBaseLine = this.spaceAboveTopBaseLine;
				int localSpaceBetweenBaseLines = this.spaceBetweenBaseLines;
				int localSpaceBelowBottomBaseLine = this.spaceBelowBottomBaseLine;

				newHeight = this.height;

				// call the helper that compares the new item against the snapshot of
				// the current base lines
				AdjustBaseLines(
									item,
									ref newHeight,
									ref localSpaceAboveTopBaseLine,
									ref localSpaceBetweenBaseLines,
									ref localSpaceBelowBottomBaseLine);

				return !(newHeight == this.height);
			}
			#endregion //AffectsHeight

			#region ResetBaseLinesAndRight
			internal void ResetBaseLinesAndRight()
			{
				this.spaceAboveTopBaseLine =
					this.spaceBetweenBaseLines =
					this.spaceBelowBottomBaseLine =
					this.height = 0;

				this.right = this.LayoutAreaLeft;
			}
			#endregion // ResetBaseLinesAndRight

			#region RecalcBaseLinesAndRight
			internal void RecalcBaseLinesAndRight()
			{
				this.RecalcBaseLinesAndRight(this.lineItems == null ? 0 : this.lineItems.Count);
			}
			
			internal void RecalcBaseLinesAndRight( int itemsToProcess )
			{
				this.ResetBaseLinesAndRight( );

				if (null != this.lineItems)
				{
					for (int i = 0; i < itemsToProcess; i++)
					{
						this.AdjustBaseLinesAndRight(this.lineItems[i]);
					}
				}
			}

			#endregion //RecalcBaseLinesAndRight

			#region GetLineRect
			internal Rectangle GetLineRect()
			{
				return new Rectangle(this.LayoutAreaLeft,
						this.Top,
						this.Right - this.LayoutAreaLeft,
						this.Height);
			}
			#endregion //GetLineRect

			#region GetLayoutAreaRect
			internal Rectangle GetLayoutAreaRect()
			{
				return new Rectangle(this.LayoutAreaLeft,
						this.Top,
						this.LayoutAreaWidth,
						this.Height);
			}
			#endregion //GetLayoutAreaRect

			#region InitializeLastWrapPoint
			private void InitializeLastWrapPoint()
			{
				this.lastWrapPoint = -1;

				if (this.lineItems != null)
				{
					for (int i = lineItems.Count - 1; i >= 0; i--)
					{
						LineItem item = lineItems[i];
						if (item.CanWrapAfterThisItem)
						{
							this.lastWrapPoint = i + 1;
							break;
						}
						else if (item.ContainsBreakPoint)
						{
							// Support looking for items that contain a 
							// break point because they begin with a wrappable
							// node and end with a non-wrappable one
							//
							this.lastWrapPoint = i;
							break;
						}
					}
				}
			}
			#endregion //InitializeLastWrapPoint
		
			#region BumpLineNumber
			internal void BumpLineNumber()
			{
				this.lineNumber++;
			}
			#endregion //BumpLineNumber
		
			#region Initialize
			internal void Initialize(int top, bool clearLineItems,
									ref PositionElementsInfo info)
			{
				this.top = top;

				// find out the horizontal extent for this y
				Rectangle availableHorizArea;

				// make sure we use at least 1 pixel so we pick up floating objects
				this.hasFloatingObjects = info.GetAvailableHorizArea(top,
					Math.Max(1, this.Height),
					out availableHorizArea);

				this.layoutAreaLeft = availableHorizArea.Left;
				this.layoutAreaRight = availableHorizArea.Right;

				// initialize the current line's right edge to the left edge
				this.right = layoutAreaLeft;

				// We should clear the line items if they are requested to be.
				// 
				if ( null != this.lineItems && clearLineItems )
					this.lineItems.Clear( );

				// intialize the last wrap variable
				this.InitializeLastWrapPoint();

				// initialize any other lineInfo vars that need to be updated
				this.RecalcBaseLinesAndRight();

				if (this.lineNumber == 0)
					this.lineNumber = 1;
			}
			#endregion //Initialize
		
			#endregion //Methods
		}
		#endregion //Struct LineInfo

        #region Struct TextTrimmingInfo

        internal class TextTrimmingInfo
        {
			internal TextTrimming		mode;
			internal List<LineItem>		prevLineItems;						
			internal Rectangle			prevLineLayoutRect;

			internal TextTrimmingInfo( TextTrimming trimmingModeResolved )
			{
				this.mode = trimmingModeResolved;
				this.prevLineItems = new List<LineItem>( );
				this.prevLineLayoutRect = Rectangle.Empty;
			}
        }

        #endregion // TextTrimmingInfo

        #region Struct ElementTextTrimmingInfo

        internal class ElementTextTrimmingInfo
		{
			internal UIElement			nodeElem;
			internal EllipsisUIElement	ellipsisElem;
			internal int				ellipsisLocX      = -1;
			internal int				ellipsisCharPos   = -1;
		}

		#endregion // ElementTextTrimmingInfo
    }
}
