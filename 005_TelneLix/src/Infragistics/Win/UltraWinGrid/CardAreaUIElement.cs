using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// UltraGridRow card area element <br />
	/// </summary>
	public class CardAreaUIElement : Infragistics.Win.AdjustableUIElement
	{
		#region Member Variables

		private int							scrollBarPositionToMaintain = -1;
		private bool						hasVerticalScrollbar = false;
        internal System.Drawing.Rectangle	lastClipRect;
        internal ScrollBarInfo				hScrollBarInfo;
		internal ScrollBarInfo				vScrollBarInfo;
		private ScrollBarUIElement			hScrollbarElement;
		private ScrollBarUIElement			vScrollbarElement;

		/// <summary>
		/// Tracks how far a resizing operation has progressed
		/// </summary>
		private int							lastProcessedResizeDelta;

		/// <summary>
		/// The height of this element at the start of this element's resize
		/// </summary>
		private int							heightAtStartOfResize;

        /// <summary>
        /// The first row (as defined by visible orientation) that is currently being displayed within this element
        /// </summary>
        private UltraGridRow                firstVisibleRow;

		private UltraGridBand				band;
		private bool						currentlyScrolling;
		private AccessibleObject			scrollbarAccessibilityObject;

		// Use the last row that was used to set up the calc manager so we
		// can preserve the last first row.
		//
        private UltraGridRow                calcManager_lastFirstVisibleRow;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"></param>
		internal CardAreaUIElement( UIElement parent ) : base( parent, false, true )
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="firstRow"></param>
        public CardAreaUIElement(UIElement parent, UltraGridRow firstRow)
            : this(parent)
		{
			this.InitializeRow( firstRow );
		}

		#endregion Constructor
        
		#region BorderStyle

		/// <summary>
		/// Returns the border style
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{ 
				return this.Band.BorderStyleCardAreaResolved; 
			}
		}

		#endregion // BorderStyle

		#region BorderSides

		/// <summary>
		/// Returns which sides the borders are drawn on. Only applies to certain
		/// border styles.
		/// </summary>
		public override Border3DSide  BorderSides
		{
			get
			{
				return Border3DSide.All;
			}
		}

		#endregion // BorderSides

		#region GetAdjustmentRange

		/// <summary>
		/// Called prior to displaying an adjustment ui, gets the adjustment range for the specified point. Only called
		/// if the point passed to GetUIElementFromPoint returns an element that is adjustable. This method is used to 
		/// determine whether an element is adjustable via a complete drag, and if so, it also determines the maximum
		/// up, down, left and right range, and the up/down and left/right adjustment bars. 
		/// </summary>
		/// <param name="point">point being queried</param>
		/// <param name="range">structure containing adjustment range and widths. This method should fill in the maximum
		///  adjustment info, and return an array of UI elements for each element that can be adjusted by the 
		/// specified point.</param>
		public override void GetAdjustmentRange( System.Drawing.Point point, out UIElementAdjustmentRangeParams range )
		{
			range = new UIElementAdjustmentRangeParams();

			if ( this.SupportsUpDownAdjustmentsFromPoint( point ) )
			{
				RowColRegionIntersectionUIElement intersectionElem = 
					this.GetAncestor( typeof( RowColRegionIntersectionUIElement)) as RowColRegionIntersectionUIElement;
				range.maxDeltaUp = -(this.Rect.Height - 1);
				if ( intersectionElem != null )
					range.maxDeltaDown = intersectionElem.Rect.Bottom - this.Rect.Bottom;
				else
					range.maxDeltaDown = this.Parent.Rect.Bottom - this.Rect.Bottom;
				range.upDownAdjustmentBar.Width = this.Parent.Rect.Width;
				range.upDownAdjustmentBar.Height = 0;
				range.upDownAdjustmentBar.Offset( this.Parent.Rect.Left, this.Rect.Bottom );
			}
		}

		#endregion // GetAdjustmentRange


		#region InitAppearance

		/// <summary>
		/// overridden. Called to allow an element to resolve its appearance.
		/// </summary>
		/// <param name="appearance">Appearance object whose properties are to be resolved</param>
		/// <param name="requestedProps">Identifies the properties whose values are being requested</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( CardAreaUIElement ), 
				requestedProps );

			// Resolve the card area role.
			//
			context.Role = StyleUtils.GetRole( this.Band, StyleUtils.Role.CardArea, out context.ResolutionOrder );
	
			// Now resolve the appearance.
			//
			this.Band.ResolveAppearance(ref appearance, ref context );
		}

		#endregion //InitAppearance

		#region OnDispose

		/// <summary>
		/// Called when an element is being disposed. This is the handler for the internal Disposed event of
		/// an element. Provides derived classes with a last chance to clean up it's references before the element
		/// is actually disposed. Do not call this method directly.
		/// </summary>
		protected override void OnDispose()
		{
			// Unhook from events before disposing the scroll bar infos.
			if ( this.hScrollBarInfo != null )
			{
				this.hScrollBarInfo.Scroll -= this.ScrollHandler;
				this.hScrollBarInfo.ValueChanged -= this.ScrollValueChangedHandler;

				this.hScrollBarInfo.Dispose( );
				this.hScrollBarInfo = null;
			}

			if ( this.vScrollBarInfo != null )
			{
				this.vScrollBarInfo.Scroll -= this.ScrollHandler;
				this.vScrollBarInfo.ValueChanged -= this.ScrollValueChangedHandler;

				this.vScrollBarInfo.Dispose( );
				this.vScrollBarInfo = null;
			}

			if ( this.PrimaryContext != null )
				( (RowsCollection)this.PrimaryContext ).SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            
			base.OnDispose( );
		}

		#endregion // OnDispose

		#region OnElementAdjustmentStart

		/// <summary>
		/// Called when dragging to adjust an element begins and the drag is in progress.
		/// </summary>
		/// <param name="isUpDownAdjustment">Indicates whether an up/down resizing drag has begun.</param>
		/// <param name="initialUpDownAdjustmentPointInBottomBorder">Indicates whether the point being dragged was in the bottom border of the element.</param>
		/// 
		/// <param name="isLeftRightAdjustment">Indicates whether a left/right resizing drag has begun.</param>
		/// <param name="initialLeftRightAdjustmentPointInRightBorder">Indicates whether the point being dragged was in the right border of the element.</param>
		protected override void OnElementAdjustmentStart( bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder, 
			bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder   )
		{
			this.lastProcessedResizeDelta = 0;
			this.heightAtStartOfResize = this.Rect.Height;

			if ( null != this.Band.Layout.ActiveCell )
				this.Band.Layout.ActiveCell.ExitEditMode();
		}

		#endregion // OnElementAdjustmentStart
			
		#region OnNewDeltaY

		/// <summary>
		/// Called whenever a new y delta comes in during a drag to resize this element.
		/// </summary>
		/// <param name="newDeltaY">New Y delta</param>
		protected override void OnNewDeltaY( int newDeltaY )
		{
			base.OnNewDeltaY( newDeltaY );

			// In variable height mode, only process the change once the drag has moved
			// by at least the default card label height.
			//
			if ( this.VariableHeight )
			{
				if ( Math.Abs( this.lastProcessedResizeDelta - newDeltaY ) < this.Band.CardLabelHeightDefault )
					return;

				this.InvalidateAfterCardAreaResize( );

				this.lastProcessedResizeDelta = newDeltaY;
			}

			int newHeight = this.heightAtStartOfResize + newDeltaY;
            int oldCurrentCardAreaHeight = this.Rows.CardAreaHeight;
            this.Rows.CardAreaHeight = newHeight;
            
			// If the card area height changes then we need to refresh the appropriate
			// rows scroll region on next paint.
			if ( this.Rows.CardAreaHeight != oldCurrentCardAreaHeight )
				this.InvalidateAfterCardAreaResize( );
			
		}

		#endregion // OnNewDeltaY
    
		#region SupportsUpDownAdjustmentsFromBottomBorder

		/// <summary>
		/// Identifies whether this element provides adjustment on the bottom
		/// border. For example column headers do not since they cannot be 
		/// resized vertically.
		/// </summary>
		protected override bool SupportsUpDownAdjustmentsFromBottomBorder
		{
			get
			{
				if ( 0 == this.Band.Index && ! this.Band.HasGroupBySortColumns  )
					return false;

				if ( this.VariableHeight )
					return true;
				
				// If the max card area rows are just one then there is nothing to resize.
				if ( 1 == this.Band.CardSettings.MaxCardAreaRows )
					return false;

				if ( this.Rows.VisibleRowCount < 2 )
					return false;

				return true;
			}
		}

		#endregion // SupportsUpDownAdjustmentsFromBottomBorder

        #region ClipChildren

		/// <summary>
		/// Indicates whether to clip children of element to rectangle.  If not set, the
		/// default behavior is for child elements to be clipped to the container.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}
        #endregion // ClipChildren
        
		#region SupportsVerticalMousePanning

		/// <summary>
		/// Indicates whether mouse panning is supported by this element.
		/// </summary>
		protected override bool SupportsVerticalMousePanning
		{
			get
			{
				return this.NeedsVerticalScrollbar( this.RectInsideBorders.Height - this.Band.CardAreaHorizontalScrollbarHeightResolved );
			}
		}

		#endregion // SupportsVerticalMousePanning

		#region SupportsHorizontalMousePanning

		/// <summary>
		/// Indicates whether mouse panning is supported by this element.
		/// </summary>
		protected override bool SupportsHorizontalMousePanning
		{
			get
			{
				return null != this.hScrollBarInfo && this.HScrollBarInfo.EnabledResolved;
			}
		}

		#endregion // SupportsHorizontalMousePanning

		#region OnMousePanVertical

		/// <summary>
		/// Called to mouse pan, element should implement this method and adjust
		/// itself appropriately.
		/// </summary>
		/// <param name="delta"> positive value indicates that scrolling should increment towards top, negative
		/// value indicates that scrolling should increment towards bottom</param>
		protected override void OnMousePanVertical(int delta)
		{
			ScrollBarAction action;

			if ( delta >= 0 )
				action = ScrollBarAction.SmallDecrement;
			else
				action = ScrollBarAction.SmallIncrement;

			this.VScrollBarInfo.PerformAction( action );
		}

		#endregion // OnMousePanVertical

		#region OnMousePanHorizontal

		/// <summary>
		/// Called to mouse pan, element should implement this method and adjust
		/// itself appropriately.
		/// </summary>
		/// <param name="delta"> positive value indicates that scrolling should move to the left, 
		/// negative value indicates that scrolling should move to the right</param>
		protected override void OnMousePanHorizontal(int delta)
		{
			int mag = Math.Abs( delta );
			
			ScrollBarAction action;

			if ( delta < 0 )
				action = mag <= 100 ? ScrollBarAction.SmallIncrement : ScrollBarAction.LargeIncrement;                 				
			else
				action = mag <= 100 ? ScrollBarAction.SmallDecrement : ScrollBarAction.LargeDecrement;                 				

			if ( null != this.HScrollBarInfo )
				this.HScrollBarInfo.PerformAction( action );
		}

		#endregion // OnMousePanHorizontal
        
		#region PositionChildElements

		/// <summary>
		/// Called when this element has PositionChildElementsNeeded set to true. This is done automatically
		/// by properties that effect child positioning. This is called during UI element tree validation.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection childElements = this.ChildElements;
			this.childElementsCollection = null;

			// Start with the scroll area rectangle inside the borders. 
			//
			Rectangle rect = this.RectInsideBorders;
			Rectangle scrollRegionRect = rect;

			this.hScrollbarElement = null;
			this.vScrollbarElement = null;

			// In row layout designer don't create the scrollbars.
			//
			if ( ! this.RowLayoutDesignerElement )
			{
				// Set up the scroll infos with the appropriate height for the horizontal
				// scrollbar.
				//
				int horizontalScrollbarHeight = this.Band.CardAreaHorizontalScrollbarHeightResolved;
				
				int availableHeight = rect.Height - horizontalScrollbarHeight;
				int cardHeightRequired = 0;

				// Figure out whether we need to display the vertical scroll bar.
                bool displayVerticalScrollbar = NeedsVerticalScrollbar( availableHeight, out cardHeightRequired );
                hasVerticalScrollbar = displayVerticalScrollbar;

				// If we're autofit, we don't want to ever shrink the merged label width since it will shrink
				// the cards area however that shrink won't be taken into account when resizing the columns
				// or sizing the cards, etc...
				//
				if ( 0 != this.Band.Index && displayVerticalScrollbar && ! this.AutoFit )
				{
					int requiredWidth = this.CalculateRequiredCardAreaWidth( rect.Width + SystemInformation.VerticalScrollBarWidth );

					if ( requiredWidth > rect.Width )
					{
						Rectangle elementRect = this.Rect;

						// Widen the element to make room for the vertical scrollbar.
						// 
						elementRect.Width += SystemInformation.VerticalScrollBarWidth;
						this.Rect = elementRect;

						rect = this.RectInsideBorders;
						scrollRegionRect = rect;
					}
				}
				
				this.ResetHorizontalScrollBarMetricsAndValue( );

				// Add the scrollbars.
				if ( null != this.Rows && this.Rows.IsCardAreaHorizontalScrollbarVisible )
				{
					ScrollBarUIElement child =	UIElement.ExtractExistingElement( childElements, typeof( ScrollBarUIElement ), true )	as ScrollBarUIElement;
				
					if ( null == child )
						child = new ScrollBarUIElement( this, this.HScrollBarInfo );

					hScrollbarElement = child;

					Rectangle childRect = rect;
					childRect.Y = childRect.Bottom - SystemInformation.HorizontalScrollBarHeight;
					childRect.Height = SystemInformation.HorizontalScrollBarHeight;

					if ( displayVerticalScrollbar )
						childRect.Width -= SystemInformation.VerticalScrollBarWidth;

					child.Rect = childRect;
                    
					this.ChildElements.Add( child );

					scrollRegionRect.Height -= childRect.Height;
				}

				if ( displayVerticalScrollbar )
				{
                    this.ResetVerticalScrollBarMetricsAndValue(availableHeight, cardHeightRequired);

					// Add the vertical scroll bar.
					if ( ! this.IsPrinting )
					{
						ScrollBarUIElement child =	UIElement.ExtractExistingElement( childElements, typeof( ScrollBarUIElement ), true )	as ScrollBarUIElement;
						if ( null == child )
							child = new ScrollBarUIElement( this, this.VScrollBarInfo );

						vScrollbarElement = child;

						Rectangle childRect = rect;
						childRect.X = childRect.Right - SystemInformation.VerticalScrollBarWidth;
						childRect.Width = SystemInformation.VerticalScrollBarWidth;
						childRect.Height = childRect.Height - horizontalScrollbarHeight;

						child.Rect = childRect;
						this.ChildElements.Add( child ); 
						
						scrollRegionRect.Width -= childRect.Width;
					}
				}
				else if ( null != this.vScrollBarInfo )
				{
					// Dispose the scrollbarinfo.
					this.vScrollBarInfo.Scroll -= this.ScrollHandler;
					this.vScrollBarInfo.ValueChanged -= this.ScrollValueChangedHandler;

					this.vScrollBarInfo.Dispose( );
					this.vScrollBarInfo = null;
				}
			}

			// Add scroll region.
			//
			CardAreaScrollRegionUIElement  scrollRegionElement = UIElement.ExtractExistingElement( childElements, typeof( CardAreaScrollRegionUIElement ), true ) as CardAreaScrollRegionUIElement;
			if ( null == scrollRegionElement )
				scrollRegionElement = new CardAreaScrollRegionUIElement( this );

			scrollRegionElement.Rect = scrollRegionRect;
			this.ChildElements.Add( scrollRegionElement ); 


			this.NotifyCalcManagerHelper( true );
			
		}
		#endregion // PositionChildElements
        
		#region GetContext

		/// <summary>
		/// Returns the element context based on the type. If the 'checkParentElementContexts'
		/// is true then the parent element's contexts are also checked. If 'checkParentElementContexts'
		/// is true then if this element doesn't have the context associated with the passed in type,
		/// then the parent element's GetContext is called (and parent element's parent element and so
		/// on).
		/// </summary>
		/// <param name="type">Type of the element whose context is desired.
		/// <para>
		/// One way to obtain the type is to use the typeof operator. This facility is used
		/// internally and provides a much faster alternative to reflection.
		/// </para>
		/// </param>
		/// <param name="checkParentElementContexts">Indicates whether the parent elements' contexts
		/// are checked as well.</param>
		/// <returns>Returns the object associated with the type</returns>
		/// <seealso cref="GetAncestor"/>
		/// <seealso cref="UIElement.Parent"/>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type )
			{
				if ( null != this.PrimaryContext && typeof( RowsCollection ) == type )
					return this.PrimaryContext;

				if ( null != this.Band && typeof( UltraGridBand ) == type )
					return this.Band;
			}

			return base.GetContext( type, checkParentElementContexts );
		} 

		#endregion // GetContext

		#region UIRole

		/// <summary>
		/// Returns the role of the element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.Band, StyleUtils.Role.CardArea );
			}
		}

		#endregion // UIRole
        
		#region Rows

		/// <summary>
		/// The rows that are represented by this element
		/// </summary>
		public RowsCollection Rows
		{
			get
			{
				return this.PrimaryContext as RowsCollection; 
			}
		}

		#endregion // Rows
			
		#region RowLayoutDesignerElement

		internal bool RowLayoutDesignerElement
		{
			get
			{
                DataAreaUIElement dataAreaElem = (DataAreaUIElement)this.GetAncestor(typeof(DataAreaUIElement));
				
				if ( null != dataAreaElem )
					return dataAreaElem.RowLayoutDesignerElement;

				return false;
			}
		}

		#endregion // RowLayoutDesignerElement

		#region AutoFit
		internal bool AutoFit
		{
			get
			{
				return this.Band.CardSettings.AutoFit;
			}
		}
		#endregion // AutoFit

		#region Band
        
		internal UltraGridBand Band
		{
			get
			{
				return this.band;
			}
		}
		#endregion // Band
        
		#region CardCaptionHeight

		internal int CardCaptionHeight
		{
			get
			{
				return band.CardCaptionHeight;
			}
		}
		#endregion // CardCaptionHeight
        
		#region CardHeight
		internal int CardHeight
		{
			get
			{
				return this.Band.CardHeight;
			}
		}
		#endregion // CardHeight
        
		#region CardSpacing
		internal int CardSpacing
		{
			get
			{
				return this.Band.CardSpacingResolved;
			}
		}
		#endregion // CardSpacing
        
		#region CardWidth
		internal int CardWidth
		{
			get
			{
				if ( !this.AutoFit )
					return this.Band.CardWidthResolved;

				int availableWidth = this.WidthAvailableForCards;
				availableWidth -= ( this.TotalColsInCardArea - 1 ) * this.Band.CardSpacingHorizontal;

				return availableWidth / this.TotalColsInCardArea;
			}
		} 

		#endregion // CardWidth

		#region FirstVisibleRow

		internal UltraGridRow FirstVisibleRow
	{
		get
		{
			if ( null != this.firstVisibleRow
				// If the row has been deleted it is no longer part of the rows collection...
				&& this.firstVisibleRow.VisibleIndex > -1 )				
				return this.firstVisibleRow;

			// Make sure that any unacceptable rows have been pushed off the top which
			// happens in the get_FirstVisibleRowIndex.
			//
			if ( this.FirstVisibleRowIndex < 0 )
				return null;
            
			return this.firstVisibleRow;
		}
	} 
		#endregion // FirstVisibleRow
        
		#region FirstVisibleRowIndex

		internal int FirstVisibleRowIndex
		{
			get
			{
				if ( null != this.firstVisibleRow
					// If the row has been deleted it is no longer part of the rows collection...
					&& this.firstVisibleRow.VisibleIndex > -1 )				
					return this.firstVisibleRow.VisibleIndex;

				UltraGridRow row = null;
                
				if ( null == this.firstVisibleRow )
					row = this.Rows.GetFirstVisibleRow( );
				else if ( this.firstVisibleRow.Index < 0 )
					row = this.Rows.GetFirstVisibleRow( );
				// If all the rows can be displayed in the card area, start at the first one.
				//
				else if ( this.CanFitAllVisibleRows() )
					row = this.Rows.GetFirstVisibleRow();
				else
				{
					row = this.Rows.GetRowAtVisibleIndexOffset( this.firstVisibleRow, 1 );
					if ( null == row )
					{
						row = this.Rows.GetRowAtVisibleIndexOffset( this.firstVisibleRow, -1 );
						if ( null == row )
							row = this.Rows.GetFirstVisibleRow( );
					}
				}

				if ( null == row )
					return -1;

				this.firstVisibleRow = row;
				this.Rows.FirstVisibleCard = row;
            
				return row.VisibleIndex;
			}
		} 
        
		#endregion // FirstVisibleRowIndex
        
		#region FixedHeight

		internal bool FixedHeight
		{
			get { return this.Band.CardSettings.StyleResolved != CardStyle.VariableHeight && this.Band.CardSettings.StyleResolved != CardStyle.Compressed; }
		}

		#endregion // FixedHeight

		#region Grid

		internal UltraGrid  Grid
		{
			get
			{
				return (UltraGrid)this.Control;
			}
		}

        #endregion // Grid

		#region HeightAvailableForCards
        
		internal int HeightAvailableForCards
		{
			get
			{
				return this.Band.GetHeightAvailableForCards( this.Rect.Height );
			}
		}
        
		#endregion // HeightAvailableForCards
        
		#region LabelWidth
        
		internal int LabelWidth
		{
			get
			{
				return this.Band.CardLabelWidthResolved;
			}
		}
        #endregion // LabelWidth
        
		#region MergedLabels

		internal bool MergedLabels
		{
			get { return this.Band.CardSettings.StyleResolved == CardStyle.MergedLabels; }
		}

		#endregion // MergedLabels
                
		#region ScrollbarAccessibilityObject

		internal AccessibleObject ScrollbarAccessibilityObject
		{
			get
			{
				if ( this.scrollbarAccessibilityObject == null )
				{
					if ( null == this.Rows.ParentRow )
						scrollbarAccessibilityObject = this.HScrollBarInfo.CreateAccessibilityInstance( band.Layout.Grid.AccessibilityObject );					
					else
						scrollbarAccessibilityObject = this.HScrollBarInfo.CreateAccessibilityInstance( this.Rows.ParentRow.AccessibilityObject );					
				}

				return this.scrollbarAccessibilityObject;
			}
		}

		#endregion // ScrollbarAccessibilityObject

		#region HScrollBarInfo

		internal ScrollBarInfo HScrollBarInfo
		{
			get
			{
				if ( null == this.hScrollBarInfo )
				{
					this.hScrollBarInfo = new ScrollBarInfo( this.Grid, Orientation.Horizontal, this.Grid.DisplayLayout.Appearances );
					this.hScrollBarInfo.Scroll		   += this.ScrollHandler;
					this.hScrollBarInfo.ValueChanged += this.ScrollValueChangedHandler;

					this.hScrollBarInfo.PriorityScrolling = this.Grid.DisplayLayout.PriorityScrolling;
				}

				return this.hScrollBarInfo;
			}
		}
        
		#endregion // HScrollBarInfo

		#region MaintainScrollPositionHelper

		internal void MaintainScrollPositionHelper()
		{
            if ( null != this.hScrollBarInfo && !this.hScrollBarInfo.Disposed )
				this.scrollBarPositionToMaintain = this.hScrollBarInfo.Value;
		}
		#endregion // MaintainScrollPositionHelper

		#region VScrollBarInfo

		internal ScrollBarInfo VScrollBarInfo
		{
			get
			{
				if ( null == this.vScrollBarInfo )
				{
					this.vScrollBarInfo = new ScrollBarInfo( this.Grid, Orientation.Vertical, this.Grid.DisplayLayout.Appearances );
					this.vScrollBarInfo.Scroll		   += this.ScrollHandler;
					this.vScrollBarInfo.ValueChanged += this.ScrollValueChangedHandler;
				}

				return this.vScrollBarInfo;
			}
		}

		#endregion // VScrollBarInfo
        
		#region TotalColsInCardArea
        
		internal int TotalColsInCardArea
		{
			get
			{
				Rectangle clientAreaRect = this.RectInsideBorders;

				if ( this.TotalRowsInCardArea > 1 )
					return this.GetTotalColsInCardArea( clientAreaRect.Width );

				// Calculate the number of columns using different widths - one when the
				// card area scrollbar is displayed and one without the card area scrollbar
				// as well as different row heights due to differing card heights based
				// on one vs more than one columns. If cards that are going to be displayed
				// are such that no matter what column layout they end up having the card
				// area scrollbars, then use the one column layout and just display the 
				// scrollbar. On the other hand if, they are such that in some layout the
				// scrollbars are needed and in others not needed, then always display
				// the scrollbar so we don't have row area/card area scrolling turbulence.
				// 

				int largestCardHeight = 0;
				int cardAreaHeight = clientAreaRect.Height - this.Band.CardAreaHorizontalScrollbarHeightResolved;

				int totalCols = this.GetTotalColsInCardArea( clientAreaRect.Width );
				int totalColsMinusOne = this.GetTotalColsInCardArea( clientAreaRect.Width - SystemInformation.VerticalScrollBarWidth );
				if ( totalCols == totalColsMinusOne )
					return totalColsMinusOne;

				if ( this.VariableHeight || this.Compressed )
				{
					int totalVisibleCards = this.GetTotalVisibleCards( totalCols );
					int index = this.FirstVisibleRowIndex;
					for ( int i = index; i < index + totalVisibleCards; i++ )
					{
						UltraGridRow row = this.Rows.GetRowAtVisibleIndex( i );
						largestCardHeight = Math.Max( largestCardHeight, row.CardHeight );
					}
				}
				else
				{
					largestCardHeight = this.band.CardHeight;
				}

				largestCardHeight += this.band.CardAreaMarginsResolved;

				if ( largestCardHeight > cardAreaHeight )
					return totalColsMinusOne;
				else
					return totalCols;
			}
		}
		#endregion // TotalColsInCardArea

        #region GetTotalColsInCardArea

		private int GetTotalColsInCardArea( int cardAreaWidth )
		{
			if ( this.FixedHeight )
			{
				// Avoid display of empty rows by limiting the columns by number of rows available.
				int totalCols = this.Rows.VisibleRowCount / this.TotalRowsInCardArea;
				if ( ( this.Rows.VisibleRowCount % this.TotalRowsInCardArea ) != 0 )
					totalCols++;

				// Get the total width based laid down columns.
				int widthBasedCardCols = this.Band.GetTotalColsInCardArea( cardAreaWidth );

				return Math.Min( widthBasedCardCols, totalCols );
			}

			return this.GetTotalColumnsNeededWithAdjustment(
				this.FirstVisibleRow, this.Band.GetTotalColsInCardArea( cardAreaWidth ) );
		}

		#endregion // GetTotalColsInCardArea

		#region TotalRowsInCardArea
        
		internal int TotalRowsInCardArea
		{
			get
			{
				return this.Rows.GetTotalActualRowsInCardArea( this.Rect.Height );
			}
		}
		#endregion // TotalRowsInCardArea
        
		#region TotalVisibleCards
		
		internal int TotalVisibleCards
		{
			get
			{
				return this.GetTotalVisibleCards( this.TotalColsInCardArea );
			}
		}

		#endregion // TotalVisibleCards

		#region GetTotalVisibleCards

		private int GetTotalVisibleCards( int totalColsInCardArea )
		{
			if ( this.FixedHeight )
			{
				// When there aren't enough rows available to fill all the columns,
				// present fewer cards to avoid displaying blank space.
				//
				int totalVisibleCards = Math.Min(
					this.Rows.VisibleRowCount - this.FirstVisibleRowIndex,
					this.TotalRowsInCardArea * totalColsInCardArea );

				return totalVisibleCards;
			}

			return this.NumberOfVariableHeightCardsDisplayableInColumns( totalColsInCardArea );
		}

		#endregion // GetTotalVisibleCards
    
		#region VariableHeight

		internal bool VariableHeight
		{
			get { return CardStyle.VariableHeight == this.Band.CardSettings.StyleResolved; }
		}

		#endregion // VariableHeight

		#region Compressed

		internal bool Compressed
		{
			get { return CardStyle.Compressed == this.Band.CardSettings.StyleResolved; }
		}

		#endregion // Compressed
        
		#region WidthAvailableForCards
		
		internal int WidthAvailableForCards
		{
			get
			{
				Rectangle clientAreaRect = this.RectInsideBorders;

				// Account for the vertical scroll bar.
				//
                int cardAreaHeightAvailable = clientAreaRect.Height - this.Band.CardAreaHorizontalScrollbarHeightResolved;

                int scrollableAreaWidth     = this.NeedsVerticalScrollbar(cardAreaHeightAvailable) ? clientAreaRect.Width - SystemInformation.VerticalScrollBarWidth : clientAreaRect.Width;

				return this.Band.GetWidthAvailableForCards( scrollableAreaWidth );
			}
		} 
		#endregion // WidthAvailableForCards

		#region CardAreaScrollRegionVerticalOffset
		internal int CardAreaScrollRegionVerticalOffset
		{
			get 
			{ 
				if ( null == this.vScrollBarInfo )
					return 0;
				else
					return this.VScrollBarInfo.Value; 
			}
			set
			{
				if ( value >= this.VScrollBarInfo.Minimum && value <= this.VScrollBarInfo.Maximum )
				{
					this.VScrollBarInfo.Value = value;

					// Whenever a vertical scroll happens, dirty the parent's child elements
					// so they get repositioned.
					//
					if ( null != this.Parent )
						this.Parent.DirtyChildElements( true );
				}
			}
		}
		#endregion // CardAreaScrollRegionVerticalOffset
        
		#region HasVerticalScrollbar

		internal bool  HasVerticalScrollbar
		{
			get
			{
				return this.hasVerticalScrollbar;
			}
		}

		#endregion // HasVerticalScrollbar

		#region IsPrinting

		private bool IsPrinting
		{
			get
			{
				UltraGridBand band = this.Band;
				if ( null == band )
					return false;

				UltraGridLayout layout = band.Layout;
				if ( null == layout )
					return false;

				return layout.IsPrintLayout;
			}
		}

		#endregion // IsPrinting
        
		#region CalculateRequiredCardAreaWidth

		internal int CalculateRequiredCardAreaWidth( int availableWidth )
		{
			// If AutoFit is true, then use the available width.
			// 
			if ( this.AutoFit )
				return availableWidth;

            int totalCardCols = (availableWidth - this.Band.CardMergedLabelAreaWidth - 2 * this.Band.CardAreaMarginsResolved) / this.Band.CardWidthResolved;

			// Take into account the MaxCardAreaCols.
			// 
			if ( this.Band.CardSettings.MaxCardAreaCols > 0 )
				totalCardCols = Math.Min( this.Band.CardSettings.MaxCardAreaCols, totalCardCols );

			totalCardCols = this.GetTotalColumnsNeededWithAdjustment(
				this.FirstVisibleRow, totalCardCols );
			totalCardCols = Math.Max( totalCardCols, 1 );

            int needsMinWidthToDisplayCardsWidth = this.Band.CalculateRequiredCardAreaWidth(totalCardCols);

            while (needsMinWidthToDisplayCardsWidth > availableWidth && totalCardCols > 1)
            {
                --totalCardCols;
                needsMinWidthToDisplayCardsWidth = this.Band.CalculateRequiredCardAreaWidth(totalCardCols);
            }

            Rectangle clientAreaRect    = this.RectInsideBorders;
            int       totalRowsInArea   = clientAreaRect.Height - this.Band.CardAreaHorizontalScrollbarHeightResolved;
           
            // We need to take into account the card area scroll bar when calculating the 
            // total required card area width.
            //
            if ( this.NeedsVerticalScrollbar( totalRowsInArea ) )
                needsMinWidthToDisplayCardsWidth += SystemInformation.VerticalScrollBarWidth;
            
            return needsMinWidthToDisplayCardsWidth;
		}
		#endregion // CalculateRequiredCardAreaWidth
        
		#region DoesDragNeedScrollHorizontal

		internal bool DoesDragNeedScrollHorizontal( Point mouseLoc, ref int timerInterval )
		{
			bool needsToScrollHorizontally, needsToScrollVertically;
			this.DoesDragNeedScroll( mouseLoc, ref timerInterval,
				out needsToScrollHorizontally, out needsToScrollVertically );

			return needsToScrollHorizontally;
		}
		#endregion // DoesDragNeedScrollHorizontal
        
		#region DoesDragNeedScrollVertical

		internal bool DoesDragNeedScrollVertical( Point mouseLoc, ref int timerInterval )
		{
			bool needsToScrollHorizontally, needsToScrollVertically;
			this.DoesDragNeedScroll( mouseLoc, ref timerInterval,
				out needsToScrollHorizontally, out needsToScrollVertically );

			return needsToScrollVertically;
		}

		#endregion // DoesDragNeedScrollVertical

		#region ScrollCardVertically

		internal void ScrollCardVertically( Point mouseLoc )
		{
			if ( !this.HasVerticalScrollbar || null == this.VScrollBarInfo )
				return;

			Rectangle clientAreaRect = this.RectInsideBorders;

			ScrollBarInfo vScrollBarInfo = this.VScrollBarInfo;
			int minimum = vScrollBarInfo.Minimum;
			int maximum = vScrollBarInfo.Maximum;
			if ( 0 < vScrollBarInfo.LargeChange )
				maximum -= vScrollBarInfo.LargeChange - 1;

			if ( minimum >= maximum )
				return;

			int scrollAmount = 0;

			if ( mouseLoc.Y < clientAreaRect.Y )
				scrollAmount = -10;
			else if ( mouseLoc.Y > clientAreaRect.Bottom )
				scrollAmount = 10;
            
			int newValue = Math.Max(minimum, this.CardAreaScrollRegionVerticalOffset + scrollAmount);
			newValue = Math.Min(maximum, newValue);

			this.CardAreaScrollRegionVerticalOffset = newValue;
		}

		#endregion // ScrollCardVertically

		#region DoesDragNeedScroll

		private void DoesDragNeedScroll( Point mouseLoc, ref int timerInterval,
			out bool needsToScrollHorizontally, out bool needsToScrollVertically )
		{
			needsToScrollHorizontally = false;
			needsToScrollVertically = false;
            
			Rectangle clientRect = this.RectInsideBorders;

			UltraGridBand band = this.Band;

			// If the grid doesn't allow scrolling on drag at this location,
			// then return.
			UltraGridBase grid = band.Layout.Grid;
			if ( null != grid && !grid.ShouldScrollGridOnDragMoveHelper( mouseLoc ) )
				return;

			int mergedLabelAreaWidth = this.Band.CardMergedLabelAreaWidth;
			if ( mergedLabelAreaWidth > 0 )
			{
				clientRect.Width -= mergedLabelAreaWidth;
				clientRect.X += mergedLabelAreaWidth;
			}
			if ( clientRect.Contains( mouseLoc ) )
				return;

			int distanceHorizontally = 0;
			int distanceVertically = 0;
			if ( mouseLoc.X < clientRect.Left )
				distanceHorizontally = clientRect.Left - mouseLoc.X;
			else if ( clientRect.Right < mouseLoc.X )
				distanceHorizontally = mouseLoc.X - clientRect.Right;

			if ( mouseLoc.Y < clientRect.Top )
				distanceVertically = clientRect.Top - mouseLoc.Y;
			else if ( clientRect.Bottom < mouseLoc.Y )
				distanceVertically = mouseLoc.Y - clientRect.Bottom;

            // Overall distance either vertically or horizontally.
            //
			int distance = Math.Max( distanceHorizontally, distanceVertically );
			if ( distance > 100 )
				timerInterval = 40;
			else if ( distance > 80 )
				timerInterval = 65;
			else if ( distance > 60 )
				timerInterval = 80;
			else if ( distance > 50 )
				timerInterval = 100;
			else if ( distance > 40 )
				timerInterval = 150;
			else if ( distance > 20 )
				timerInterval = 200;
			else if ( distance > 10 )
				timerInterval = 300;
			else if ( distance > 6 )
				timerInterval = 400;
			else
				timerInterval = 500;

			needsToScrollHorizontally = 0 < distanceHorizontally;
			needsToScrollVertically = 0 < distanceVertically;
		}

		#endregion // DoesDragNeedScroll
        
		#region GetColumnRelativeToColumn

		internal UltraGridRow GetColumnRelativeToColumn( UltraGridRow firstRowInReferenceColumn, int columnsToOffset )
		{
			if ( firstRowInReferenceColumn.ParentCollection != this.Rows )
				return null;

			if ( 0 == columnsToOffset )
				return firstRowInReferenceColumn;
			
			UltraGridRow nextCol;

			if ( this.FixedHeight )
			{
				int rowsInCol = this.TotalRowsInCardArea;

				nextCol = this.Rows.GetRowAtVisibleIndexOffset( firstRowInReferenceColumn, columnsToOffset * rowsInCol );

				if ( null == nextCol )
				{
					if ( columnsToOffset * rowsInCol < 0 )
						nextCol = this.Rows.GetFirstVisibleRow( );
					else
						nextCol = this.Rows.GetLastVisibleRow( );
				}

				return nextCol;
			}

			bool next = 0 < columnsToOffset;

			UltraGridRow startRow;
			if ( next )
			{
				startRow = firstRowInReferenceColumn;
			}
			else
			{
				startRow = this.Rows.GetRowAtVisibleIndexOffset( firstRowInReferenceColumn, -1 );
			}

			UltraGridRow lastFirstRow = null;
			int columnsLeftToAdvance = Math.Abs( columnsToOffset );
			for ( ; columnsLeftToAdvance > 0 && null != startRow; columnsLeftToAdvance-- )
			{
				UltraGridRow lastRowInCurCol = null;
				bool continueIteration = true;
				int remainingHeight = this.HeightAvailableForCards;
				int cardCount = 0;
				while ( continueIteration && null != startRow )
				{
					if ( startRow.CardHeight > remainingHeight && cardCount >= 1 )
					{
						continueIteration = false;
						break;
					}

					cardCount++;
					remainingHeight -= startRow.CardHeight + this.Band.CardSpacingVertical;
					if ( remainingHeight < 1 )
						continueIteration = false;

					if ( ! next )
						lastRowInCurCol = startRow;

					startRow = this.Rows.GetRowAtVisibleIndexOffset( startRow, next ? 1 : -1 );
				}

				if ( null != lastRowInCurCol )
					lastFirstRow = lastRowInCurCol;
			}

			if ( next && null != startRow )
			{
				return startRow;
			}

			return lastFirstRow;
		}

		#endregion // GetColumnRelativeToColumn

		#region GetFirstCardInColumnContainingRow

		internal UltraGridRow GetFirstCardInColumnContainingRow( UltraGridRow targetRow )
		{
			if ( targetRow.ParentCollection != this.Rows )
				return null;

			if ( this.FixedHeight )
			{
				int cardsToMoveUp = targetRow.VisibleIndex % this.TotalRowsInCardArea;
				return this.Rows.GetRowAtVisibleIndexOffset( targetRow, -1 * cardsToMoveUp );
			}

			// Determine whether to walk forward or backwards to find first row in column

			bool increaseIndex = ( targetRow.Index >= this.firstVisibleRow.Index );
			UltraGridRow startRow = null;

			if ( increaseIndex )
			{
				startRow = this.firstVisibleRow;
			}
			else
			{
				startRow = this.Rows.GetRowAtVisibleIndexOffset( this.firstVisibleRow, -1 );
				if ( null == startRow )
					return null;
			}

			if ( null == startRow )
				return null;

			UltraGridRow firstRowInColTest = startRow;
			bool foundTargetRow = false;
			while ( null != firstRowInColTest && !foundTargetRow )
			{
				UltraGridRow firstRowInCol = null;
				bool continueIteration = true;
				int remainingHeight = this.HeightAvailableForCards;
				int cardCount = 0;
				while ( continueIteration && null != firstRowInColTest )
				{
					if ( firstRowInColTest.CardHeight > remainingHeight && cardCount >= 1 )
					{
						continueIteration = false;
						break;
					}

					cardCount++;
					remainingHeight -= firstRowInColTest.CardHeight + this.Band.CardSpacingVertical;
					if ( remainingHeight < 1 )
						continueIteration = false;

					if ( increaseIndex )
					{
						if ( null == firstRowInCol )
							firstRowInCol = firstRowInColTest;
					}
					else
						firstRowInCol = firstRowInColTest;
                
					if ( firstRowInColTest == targetRow )
					{
						foundTargetRow = true;
						if ( increaseIndex )
						{
							break;
						}
					}


					firstRowInColTest = this.Rows.GetRowAtVisibleIndexOffset( firstRowInColTest,
						increaseIndex ? 1 : -1 );
				}

				if ( foundTargetRow )
				{
					return firstRowInCol;
				}
			} // end while (null != firstRowInColTest)

			return null;
		}

		#endregion // GetFirstCardInColumnContainingRow

		#region GetItemNearestPoint
		internal ISelectableItem GetItemNearestPoint( Point point, ISelectableItem	lastItem )
		{
			RowUIElementBase closest = null;
			int distance = 0;
			int closestDistance = 0;
            
			for ( int i = 0; i < this.ChildElements.Count; i++ )
			{
				RowUIElementBase cardArea = this.ChildElements[i] as RowUIElementBase;

				if ( null == cardArea )
					continue;

				if ( null == cardArea.Row )
					continue;
				
				// If a card is not selection compatible with the last item, then don't include it.
				//
				UltraGridCell lastCell = lastItem as UltraGridCell;
				UltraGridRow  lastRow  = null != lastCell ? lastCell.Row :
					lastItem as UltraGridRow;

				if ( null != lastRow && lastRow != cardArea.Row && ! RowScrollRegion.AreRowsSelectionCompatible(
					lastRow, cardArea.Row ) )
					continue;
                
				Rectangle rect = cardArea.Rect;
				if ( rect.Contains( point ) )
					return cardArea.GetItemNearestPoint( point, lastItem );
				else
				{
					distance = 0;
					
					if ( point.X < rect.Left )
						distance += rect.Left - point.X;
					else
						if ( point.X > rect.Right )
						distance += point.X - rect.Right;

					if ( point.Y < rect.Top )
						distance += rect.Top - point.Y;
					else
						if ( point.Y > rect.Bottom )
						distance += point.Y - rect.Bottom;

					if ( null == closest || distance < closestDistance )
					{
						closest = cardArea;
						closestDistance = distance;
					}
				}
			}

			if ( null != closest )
			{
				return closest.GetItemNearestPoint( point, lastItem );
			}

			return null;
		} 

		#endregion // GetItemNearestPoint

		#region GetLastCardInColumnContainingRow

		internal UltraGridRow GetLastCardInColumnContainingRow( UltraGridRow targetRow )
		{
			if ( targetRow.ParentCollection != this.Rows )
				return null;

			UltraGridRow firstRowInCol = this.GetFirstCardInColumnContainingRow( targetRow );

			if ( this.FixedHeight )
			{
				// Return the last row if there aren't enough rows to
				// fill the column.
				//
				if ( firstRowInCol.VisibleIndex + this.TotalRowsInCardArea > this.Rows.VisibleRowCount )
				{
					return this.Rows.GetLastVisibleRow( );
				}

				return this.Rows.GetRowAtVisibleIndexOffset( firstRowInCol, this.TotalRowsInCardArea - 1 );
			}

			UltraGridRow row = firstRowInCol;
			UltraGridRow lastRowInCol = null;

			bool continueIteration = true;
			int remainingHeight = this.HeightAvailableForCards;
			int cardCount = 0;
			while ( continueIteration && null != row )
			{
				if ( row.CardHeight > remainingHeight && cardCount >= 1 )
				{
					continueIteration = false;
					break;
				}

				cardCount++;
				remainingHeight -= row.CardHeight + this.Band.CardSpacingVertical;
				if ( remainingHeight < 1 )
					continueIteration = false;

				lastRowInCol = row;

				row = this.Rows.GetRowAtVisibleIndexOffset( row, 1 );
			}

			return lastRowInCol;
		}
		#endregion // GetLastCardInColumnContainingRow

		#region GetRelatedVisibleCard

		internal UltraGridRow GetRelatedVisibleCard( UltraGridRow row, NavigateType navType, bool includeNonActivateable )
		{
			switch ( navType )
			{
				case NavigateType.First:
					return this.Rows.GetFirstVisibleRow();

				case NavigateType.Last:
					return this.Rows.GetLastVisibleRow();

				case NavigateType.Next:
                    return this.Rows.GetRowAtVisibleIndexOffset(row, 1);

				case NavigateType.Prev:
                    return this.Rows.GetRowAtVisibleIndexOffset(row, -1);

				case NavigateType.Above:
					if ( this.GetFirstCardInColumnContainingRow( row ) == row )
						return null;
					else
						return this.Rows.GetRowAtVisibleIndexOffset( row, -1 );
				
				case NavigateType.Below:
					if ( this.GetLastCardInColumnContainingRow( row ) == row )
						return null;
					else
						return this.Rows.GetRowAtVisibleIndexOffset( row, 1 );

				case NavigateType.Topmost:
					return this.GetFirstCardInColumnContainingRow( row );

				case NavigateType.Bottommost:
					return this.GetLastCardInColumnContainingRow( row );
			}

			return null;
		}

		#endregion // GetRelatedVisibleCard
        
		#region GetTotalColumnsNeeded

		/// <summary>
		/// Determines how many columns of rows are displayed and if
		/// there are rows remaining that don't fit in a column. The
		/// latter will be the case when the last displayed column is
		/// partially filled up.
		/// </summary>
		/// <returns></returns>
		internal int GetTotalColumnsNeeded( UltraGridRow firstVisibleRow, int maxAvailableColumns )
		{
			if ( this.FixedHeight )
			{
				int totalCols = maxAvailableColumns;

                for ( ; totalCols * this.TotalRowsInCardArea >= this.Rows.VisibleRowCount + this.TotalRowsInCardArea; totalCols-- );
				return totalCols;
			}
			else
			{
				int remainingCols = maxAvailableColumns;
				UltraGridRow firstRowInCol = firstVisibleRow;

				for ( ; remainingCols > 0 && null != firstRowInCol; remainingCols-- )
				{
					bool continueIteration = true;
					int remainingHeight = this.HeightAvailableForCards;
					int cardCount = 0;
					while ( continueIteration && null != firstRowInCol )
					{
						if ( firstRowInCol.CardHeight > remainingHeight && cardCount >= 1 )
						{
							continueIteration = false;
							break;
						}

						cardCount++;

						remainingHeight -= firstRowInCol.CardHeight +
							this.Band.CardSpacingVertical;
                        
						if ( remainingHeight < 1 )
							continueIteration = false;

						firstRowInCol = this.Rows.GetRowAtVisibleIndexOffset( firstRowInCol, 1 );
					}
				}

				return maxAvailableColumns - remainingCols;
			}
		}

		#endregion // GetTotalColumnsNeeded

		#region GetTotalColumnsNeededWithAdjustment

		internal int GetTotalColumnsNeededWithAdjustment( UltraGridRow firstVisibleRow, int maxAvailableColumns )
		{
			int colsNeeded = 0;
			UltraGridRow startRow = this.FirstVisibleRow;
			UltraGridRow goodStartRow = this.FirstVisibleRow;

			while ( null != startRow && startRow.VisibleIndex >= 0 && 
				colsNeeded <= maxAvailableColumns )
			{
				colsNeeded = this.GetTotalColumnsNeeded( startRow, maxAvailableColumns + 1 );
				if ( colsNeeded <= maxAvailableColumns )
				{
					goodStartRow = startRow;
					UltraGridRow newStartRow = this.Rows.GetRowAtVisibleIndexOffset( startRow,
						! this.FixedHeight ? -1 : - this.TotalRowsInCardArea );

					if ( startRow == newStartRow )
						startRow = null;
					else
						startRow = newStartRow;
				}
			}

			if ( ! this.IsPrinting && this.firstVisibleRow != goodStartRow )
				this.firstVisibleRow = goodStartRow;

			return Math.Min( colsNeeded, maxAvailableColumns );
		}

		#endregion // GetTotalColumnsNeededWithAdjustment

		#region CanFitAllVisibleRows

		/// <summary>
		/// Returns true if the visible rows collection for this element can fit in the visible area.
		/// </summary>
		/// <returns></returns>
		private bool CanFitAllVisibleRows()
		{
			return this.CanFitAllVisibleRows(this.Rows);
		}

		private bool CanFitAllVisibleRows(RowsCollection rows)
		{
			if(rows != null)
			{
				UltraGridBand band = rows.Band;
				int columns = band.GetTotalColsInCardArea(this.Rect.Width);
				int rowsPerColumn = band.GetTotalRowsInCardArea(this.Rect.Height);
				
				if(columns * rowsPerColumn >= rows.VisibleRowCount)
					return true;
			}

			return false;
		}

		#endregion // CanFitAllVisibleRows

		#region InitializeRow

		/// <summary>
		/// Initializes the row
		/// </summary>
		/// <param name="row"></param>
		protected internal void InitializeRow( UltraGridRow row )
		{
			// If the element was showing a different rows collection, unhook from it.
			//
			if ( null != this.PrimaryContext )
			{
				RowsCollection rowsColl = (RowsCollection)this.PrimaryContext;
				if ( rowsColl != row.ParentCollection )
				{
					rowsColl.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.PrimaryContext = null;
				}
			}

			UltraGridRow rowCollFirstVisibleRow = row == null ? null : row.ParentCollection.InternalFirstVisibleCard;
            
			// If the first visible card is no longer visible, then reset it.
			if ( null != rowCollFirstVisibleRow && rowCollFirstVisibleRow.VisibleIndex < 0 )
			{
				if ( this.CanFitAllVisibleRows( row.ParentCollection ) )
					row.ParentCollection.FirstVisibleCard = row.ParentCollection.GetFirstVisibleRow();

				this.firstVisibleRow = row.ParentCollection.FirstVisibleCard;
			}
			else if ( null != row && this.CanFitAllVisibleRows( row.ParentCollection ) )
			{
				if ( this.CanFitAllVisibleRows( row.ParentCollection ) )
					row.ParentCollection.FirstVisibleCard = row.ParentCollection.GetFirstVisibleRow();

				this.firstVisibleRow = row.ParentCollection.FirstVisibleCard;
			}

			if ( null == this.PrimaryContext )
			{
				this.PrimaryContext = row.ParentCollection;
				this.firstVisibleRow = row.ParentCollection.FirstVisibleCard;
				this.band = row.Band;

				// Hook up to property change notifications of the rows collection.
				//
				row.ParentCollection.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			else if ( null != row && null != row.ParentCollection )
			{
				this.firstVisibleRow = row.ParentCollection.FirstVisibleCard;
			}

			// In the row layout designer always start with the first row.
			//
			if ( this.RowLayoutDesignerElement && null != row 
				&& null != row.ParentCollection && row.ParentCollection.Count > 0 )
				this.firstVisibleRow = row.ParentCollection[0];
		} 

		#endregion // InitializeRow

		#region RefreshFirstVisibleCard

		internal void RefreshFirstVisibleCard()
		{
			if ( null == this.Rows )
				return;

			UltraGridRow newRow = this.Rows.FirstVisibleCard;
			if ( newRow != this.firstVisibleRow )
			{
				this.firstVisibleRow = newRow;
				this.DirtyChildElements( );
			}
		}

		#endregion // RefreshFirstVisibleCard
        
		#region ResetHorizontalScrollBarMetricsAndValue
        
		internal void ResetHorizontalScrollBarMetricsAndValue( )
		{
			if ( this.RowLayoutDesignerElement )
				return;
			
			this.HScrollBarInfo.ScrollBarLook = null != this.Band ? this.Band.Layout.ScrollBarLook : null;

			if ( CardStyle.Compressed == this.Band.CardSettings.StyleResolved )
			{
                // Don't change the scrollbar while scrolling.
                //
                if ( ! this.currentlyScrolling )
                {
				int visibleCardsCount = this.TotalVisibleCards;
				int visibleRowsCount = this.Rows.VisibleRowCount;
				int firstVisibleCardCompressedBandValue = 0;
					
				// Calculate the maximum value of the scroll bar.
				int maximum = this.Rows.CalculateCardAreaScrollRange(
					this.HeightAvailableForCards,
					this.FirstVisibleRowIndex,
					out firstVisibleCardCompressedBandValue );

				this.HScrollBarInfo.Minimum = 0;
				this.HScrollBarInfo.SmallChange = 1;
				this.HScrollBarInfo.LargeChange = Math.Max( 1, this.TotalColsInCardArea );
				this.HScrollBarInfo.Maximum = Math.Max( this.HScrollBarInfo.Minimum,
					Math.Min( maximum, visibleRowsCount - 1 ) );

				bool bottomRow = false;
				bool topRow = false;

				int firstVisibleRowIndex = this.FirstVisibleRow != null ? this.FirstVisibleRow.VisibleIndex : -1;

				if ( firstVisibleRowIndex < 0 )
					topRow = bottomRow = true;
				else
				{
					if ( firstVisibleRowIndex == 0 )
						topRow = true;

					if ( ( firstVisibleRowIndex + visibleCardsCount ) >= visibleRowsCount )
						bottomRow = true;
				}

				if ( bottomRow && topRow )
				{
					// If there are not enough cards to display, then disable the
					// scrollbar.
					//
					this.HScrollBarInfo.Enabled = false;
				}
				else
				{
					this.HScrollBarInfo.Enabled = true;

					// Set the value.
					if ( topRow )
						this.HScrollBarInfo.Value = 0;
					else if ( bottomRow )
					{
						// At the bottom, scroll such that the last card is displayed
						// as opposed to scrolling all the way down.
						//
						this.HScrollBarInfo.Value = this.HScrollBarInfo.Maximum - this.HScrollBarInfo.LargeChange + 1;
					}
					else
					{
						// Because cards could have varying size, use the scroll range for the
						// first visible card as the scroll bar value.
						// 
						if ( firstVisibleCardCompressedBandValue <= this.HScrollBarInfo.Minimum )
							firstVisibleCardCompressedBandValue = 1 + this.HScrollBarInfo.Minimum;
						if ( firstVisibleCardCompressedBandValue > this.HScrollBarInfo.Maximum )
							firstVisibleCardCompressedBandValue = this.HScrollBarInfo.Maximum;
						this.HScrollBarInfo.Value = firstVisibleCardCompressedBandValue;
					}
				}
                }
			}
			else
			{
				this.HScrollBarInfo.SmallChange = 1;
				
				this.HScrollBarInfo.LargeChange = Math.Max( 1, this.TotalColsInCardArea );

				this.HScrollBarInfo.Minimum = 0;


				// If there are no rows to display, then we don't have anything to do here
				//
				if ( this.Rows.VisibleRowCount < 1 || this.FirstVisibleRowIndex < 0 )
				{
					this.HScrollBarInfo.Maximum = 0;
					this.HScrollBarInfo.Value = 0;
					this.HScrollBarInfo.Enabled = false;
					return;
				}

				if ( this.FixedHeight )
				{
					// We have more rows than there are cards to display, so the scrollbars need
					// to be made active.
					//

					this.HScrollBarInfo.Maximum = ( this.Rows.VisibleRowCount + this.TotalRowsInCardArea - 1 ) / this.TotalRowsInCardArea - 1;

					int index = this.FirstVisibleRowIndex;

					// Ensure that the first visible row isn't scrolled past the last full page
					// of columns. No need to do this when printing.
                    if ( ! this.IsPrinting )
                    {
						while ( index > 0 && ( index / this.TotalRowsInCardArea > this.HScrollBarInfo.Maximum + 1 - this.HScrollBarInfo.LargeChange ) )
						{
							index = Math.Max( 0, index - this.TotalRowsInCardArea );
							firstVisibleRow = this.Rows.GetRowAtVisibleIndex( index );
						}
                    }

					int v = this.TotalRowsInCardArea;
					this.HScrollBarInfo.Value = index / v;

					// If the row isn't the first row displayed, then make the scrollbar
					// enabled.
					//
					if ( index > 0 )
					{
						if ( this.HScrollBarInfo.Value <= this.HScrollBarInfo.Minimum )
						{
							int val = 1 + this.HScrollBarInfo.Minimum;
							this.HScrollBarInfo.Maximum = Math.Max( 1 + val,
								this.HScrollBarInfo.Maximum );
							this.HScrollBarInfo.Value = val;
						}

						this.HScrollBarInfo.Enabled = true;
					}                
					// If there aren't any more rows after the last card area row is
					// displayed, then just disable the scroll bar.
					//
					else if ( this.HScrollBarInfo.Minimum == ( this.HScrollBarInfo.Maximum + 1 - this.HScrollBarInfo.LargeChange ) )
						this.HScrollBarInfo.Enabled = false;
					else
						this.HScrollBarInfo.Enabled = true;
				}
				else
				{
					int totalVisibleCards = this.TotalVisibleCards;

					if ( 0 == this.FirstVisibleRowIndex && totalVisibleCards == this.Rows.VisibleRowCount )
					{
						// Disable scrolling when there are enough cards to fit in one page.
						//
						this.HScrollBarInfo.Enabled = false;
					}
					else
					{
						this.HScrollBarInfo.Enabled = true;

						int totalVisibleAreasUnits = Math.Max( 1, this.TotalVisibleCards / this.TotalColsInCardArea );
						this.HScrollBarInfo.Maximum = ( this.Rows.VisibleRowCount + totalVisibleAreasUnits - 1 ) / totalVisibleAreasUnits - 1;

						bool atBottom = false;
                        
						if ( this.FirstVisibleRow.VisibleIndex + this.TotalVisibleCards >= this.Rows.VisibleRowCount )
							atBottom = true;

						if ( atBottom )
							this.HScrollBarInfo.Value = this.HScrollBarInfo.Maximum - this.HScrollBarInfo.LargeChange + 1;
						else
							this.HScrollBarInfo.Value = this.FirstVisibleRowIndex / totalVisibleAreasUnits;

						if ( this.FirstVisibleRow != null && this.FirstVisibleRow.VisibleIndex > 0 &&
							this.HScrollBarInfo.Value <= this.HScrollBarInfo.Minimum )
						{
							int val = 1 + this.HScrollBarInfo.Minimum;
							this.HScrollBarInfo.Maximum = Math.Max( 1 + val,
								this.HScrollBarInfo.Maximum );
							this.HScrollBarInfo.Value = val;
						}
					}
				}
			}

			if (this.scrollBarPositionToMaintain >= 0 && null != this.hScrollBarInfo)
			{
				int val = this.scrollBarPositionToMaintain;
				this.scrollBarPositionToMaintain = -1;

					
				if ( this.HScrollBarInfo.Minimum >= 0 && 0 < this.HScrollBarInfo.Maximum )
				{
					this.HScrollBarInfo.Value = 0;
                    this.OnScroll( this.HScrollBarInfo, new ScrollEventArgs (ScrollEventType.ThumbPosition, val) );
					this.ResetHorizontalScrollBarMetricsAndValue( );
				}
			}
		}

		#endregion // ResetHorizontalScrollBarMetricsAndValue
        
		#region ScrollCardIntoView

		internal void ScrollCardIntoView( UltraGridRow rowToScroll, bool exitEditMode )
		{
			UltraGridRow firstVisibleRow = this.firstVisibleRow;
			RowUIElementBase targetRowUIElement = null;
			int count = 0;

			if ( rowToScroll.ParentCollection != this.Rows )
				return;

			CardAreaScrollRegionUIElement cardAreaScrollRegionElem =
				this.GetDescendant( typeof( CardAreaScrollRegionUIElement ) ) as CardAreaScrollRegionUIElement;

			if ( null == cardAreaScrollRegionElem )
				return;

			for ( int i = 0; i < cardAreaScrollRegionElem.ChildElements.Count; i++ )
			{
				if ( cardAreaScrollRegionElem.ChildElements[i] is RowUIElementBase )
				{
					targetRowUIElement = cardAreaScrollRegionElem.ChildElements[i] as RowUIElementBase;

					if ( targetRowUIElement.Row == rowToScroll )
					{
						Rectangle clipRect = targetRowUIElement.ClipRect;
						if ( !clipRect.IsEmpty )
							return ;
					}
					count++;
				}
			}
			if ( exitEditMode && null != this.Band.Layout.ActiveCell )
				this.Band.Layout.ActiveCell.ExitEditMode();
			
			UltraGridRow scrollRow = this.GetFirstCardInColumnContainingRow( rowToScroll );
			if ( scrollRow == null )
				return;

			// Scroll Row Area

			if ( count > 1 && firstVisibleRow.Index < scrollRow.Index )
			{
				UltraGridRow rowTest = this.GetColumnRelativeToColumn( scrollRow,
					-1 * ( this.TotalColsInCardArea - 1 ) );
				if ( null != rowTest )
					scrollRow = rowTest;

			}
			this.Rows.FirstVisibleCard = scrollRow;
			this.RefreshFirstVisibleCard( );
		}

		#endregion // ScrollCardIntoView

		#region ScrollCardArea

		internal bool ScrollCardArea( int columnsToScroll )
		{
			UltraGridRow next = this.GetColumnRelativeToColumn( this.firstVisibleRow, columnsToScroll );

			if ( next != null )
			{
				this.Rows.FirstVisibleCard = next;

				this.firstVisibleRow = next;

				this.DirtyChildElements( );

				return true;
			}

			return false;
		}
		#endregion
        
		#region NeedsVerticalScrollbar
        
		private bool NeedsVerticalScrollbar( int cardAreaHeight )
		{
			int heightRequired = 0;
			return this.NeedsVerticalScrollbar( cardAreaHeight, out heightRequired );
		}

		#endregion // NeedsVerticalScrollbar
        
		#region NeedsVerticalScrollbar
        
		private bool NeedsVerticalScrollbar( int cardAreaHeight, out int heightRequired )
		{
			heightRequired = 0;

			int  totalRowsInCardArea = this.TotalRowsInCardArea;
			if ( totalRowsInCardArea != 1 )
				return false;

			UltraGridBand band = this.Band;

			if ( this.VariableHeight )
			{
				int firstIndex = this.FirstVisibleRowIndex;
				int totalCols = this.TotalColsInCardArea;
				for ( int i = firstIndex; i < firstIndex + totalCols; i++ )
				{
					UltraGridRow row = this.Rows.GetRowAtVisibleIndex( i );
					if ( null != row )
						heightRequired = Math.Max( heightRequired, row.CardHeight );
				}
					
				heightRequired += band.CardAreaMarginsResolved;
			}
			else if ( this.Compressed )
			{
				int firstIndex = this.FirstVisibleRowIndex;
				int totalVisibleCards = this.TotalVisibleCards;
				for ( int i = firstIndex; i < firstIndex + totalVisibleCards; i++ )
				{
					UltraGridRow row = this.Rows.GetRowAtVisibleIndex( i );
					if ( null != row )
						heightRequired = Math.Max( heightRequired, row.CardHeight );
				}
					
				heightRequired += band.CardAreaMarginsResolved;
			}
			// Set the heightRequired for FixedHeight cards as well.
			// 
			else
			{
				heightRequired = band.CardHeight + band.CardAreaMarginsResolved;
			}

			return heightRequired > cardAreaHeight;
		}
		#endregion // NeedsVerticalScrollbar
        
		#region ResetVerticalScrollBarMetricsAndValue
        
		private void ResetVerticalScrollBarMetricsAndValue( int cardAreaHeight, int cardHeight )
		{
			if ( this.RowLayoutDesignerElement )
				return;

			UltraGridBand band = this.Band;

			int totalHeight = cardHeight + band.CardAreaMarginsResolved;

			if ( totalHeight <= cardAreaHeight )
				return;

			// Use the layout's scrollbar look.
			//
			this.VScrollBarInfo.ScrollBarLook = null != band ? band.Layout.ScrollBarLook : null;

			this.VScrollBarInfo.Minimum = 0;

			// Calculate the scroll range from the height that doesn't fit in the card area.
			//
			int totalScrollRange = totalHeight;
			if ( ! this.IsPrinting ) 
				totalScrollRange -= cardAreaHeight;

			int smallChange = Math.Max( 1, totalScrollRange / 10 + 1 );
			this.VScrollBarInfo.LargeChange = Math.Max( 1, smallChange * 5 );
			this.VScrollBarInfo.SmallChange = smallChange;

			totalScrollRange += this.VScrollBarInfo.LargeChange;
			this.VScrollBarInfo.Maximum = totalScrollRange;

			if ( this.VScrollBarInfo.Value > totalScrollRange )
				this.VScrollBarInfo.Value = totalScrollRange;
		} 

		#endregion // ResetVerticalScrollBarMetricsAndValue
        
		#region OnMouseWheel

		internal bool OnMouseWheel( MouseEventArgs e )
		{
			ScrollBarAction action = e.Delta > 0 ? ScrollBarAction.SmallDecrement : ScrollBarAction.SmallIncrement;
			Point loc = new Point( e.X, e.Y );

			bool processed = false;

			// Vertical and horizontal scrollbars.
			//
			if ( null != this.hScrollBarInfo && this.hScrollBarInfo.EnabledResolved && 
				null != this.hScrollbarElement && this.hScrollbarElement.Rect.Contains( loc ) )
			{
				this.HScrollBarInfo.PerformAction( action );
				processed = true;
			}
			else if ( null != this.vScrollbarElement && this.Rect.Contains( loc ) )
			{
				this.VScrollBarInfo.PerformAction( action );
				processed = true;
			}

			return processed;
		}
		#endregion // OnMouseWheel
        
		#region InvalidateAfterCardAreaResize
		
		private void InvalidateAfterCardAreaResize( )
		{
			RowColRegionIntersectionUIElement intersectionElem =
				this.GetAncestor( typeof( RowColRegionIntersectionUIElement ) ) as RowColRegionIntersectionUIElement;

			if ( null != intersectionElem )
			{
				// Destroy the row scroll region's visible rows so as to recreate them,
				// however dirty only the data area.
				//
				intersectionElem.RowScrollRegion.SetDestroyVisibleRows( );
            
				DataAreaUIElement dataAreaElem = this.GetAncestor( typeof( DataAreaUIElement ) ) as DataAreaUIElement;
				if ( null != dataAreaElem )
					dataAreaElem.DirtyChildElements( );
			}
		}

		#endregion // InvalidateAfterCardAreaResize

		#region NumberOfVariableHeightCardsDisplayableInColumns

		private int NumberOfVariableHeightCardsDisplayableInColumns( int availableColumns )
		{
			int totalVisibleCards = 0;
			int remainingCols = availableColumns;
			UltraGridRow firstRowInCol = this.firstVisibleRow;

			for ( ; remainingCols > 0 && null != firstRowInCol; remainingCols-- )
			{
				bool continueIteration = true;
				int remainingHeight = this.HeightAvailableForCards;
				int cardCount = 0;
				while ( continueIteration && null != firstRowInCol )
				{
					if ( firstRowInCol.CardHeight > remainingHeight && cardCount >= 1 )
					{
						continueIteration = false;
						break;
					}

					cardCount++;
					totalVisibleCards++;

					remainingHeight -= firstRowInCol.CardHeight +
						this.Band.CardSpacingVertical;
                        
					if ( remainingHeight < 1 )
						continueIteration = false;

					firstRowInCol = this.Rows.GetRowAtVisibleIndexOffset( firstRowInCol, 1 );
				}
			}

			return totalVisibleCards;
		}

		#endregion NumberOfVariableHeightCardsDisplayableInColumns

		#region NotifyCalcManagerHelper
        
		private void NotifyCalcManagerHelper( bool onlyIfFirstCardChanged )
		{
			UltraGridBand band = this.Band;
			UltraGridLayout layout = null != band ? band.Layout : null;
			if ( null == layout )
				return;

			if ( ! onlyIfFirstCardChanged || this.calcManager_lastFirstVisibleRow != this.firstVisibleRow )
			{
				this.calcManager_lastFirstVisibleRow = this.firstVisibleRow;
				ViewStyleBase.OnAfterRowListCreated_ProcessBand( band );
			}
		}

		#endregion // NotifyCalcManagerHelper
        
		#region EventHandlers

		#region ScrollHandler

		private ScrollEventHandler	scrollHandler = null;
		protected ScrollEventHandler ScrollHandler
		{
			get 
			{ 
				if ( null == this.scrollHandler ) 
					this.scrollHandler = new ScrollEventHandler( this.OnScroll );
                
				return this.scrollHandler; 
			}
		}
		#endregion // ScrollHandler

		#region ScrollValueChangedHandler

		private EventHandler		scrollValueChangedHandler = null;
		protected EventHandler ScrollValueChangedHandler
		{
			get 
			{ 
				if ( null == this.scrollValueChangedHandler ) 
					this.scrollValueChangedHandler = new EventHandler( this.OnScrollValueChanged );
                
				return this.scrollValueChangedHandler; 
			}
		} 

		#endregion // ScrollValueChangedHandler

		#region OnScrollValueChanged
		
		private void OnScrollValueChanged( object sender, EventArgs args )
		{
		}

		#endregion // OnScrollValueChanged

		#region OnScroll

		private void OnScroll( object sender, ScrollEventArgs args )
		{
			if ( null != this.Band.Layout.ActiveCell )
				this.Band.Layout.ActiveCell.ExitEditMode();

			if ( sender == this.hScrollBarInfo )
			{
				try
				{
					if ( args.Type != ScrollEventType.EndScroll )
					{
						UltraGridRow next = this.GetColumnRelativeToColumn( this.firstVisibleRow,
							args.NewValue - this.HScrollBarInfo.Value );
						if ( next != null )
						{
							// Only fire the event when the first visible card changes.
							//
							UltraGridRow oldFirstVisibleRow = this.Rows.FirstVisibleCard;

							this.Rows.FirstVisibleCard = next;
							this.firstVisibleRow = next;
							if ( oldFirstVisibleRow != this.Rows.FirstVisibleCard )
							{
								ViewStyleBase.OnAfterRowListCreated_ProcessBand( this.Band );

								UltraGrid grid = this.Rows.Band.Layout.Grid as UltraGrid;
								// Fire AfterCardsScroll with the rows collection whose cards were scrolled.
								// 
								grid.FireEvent( GridEventIds.AfterCardsScroll, new AfterCardsScrollEventArgs( this.Rows ) );
							}
						}
					}
				}
				catch
				{
					return;
				}
			}

			this.DirtyChildElements( );

		} 

		#endregion // OnScroll
        
		#region OnSubObjectPropChanged
		
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			this.DirtyChildElements( );
		} 
		#endregion // OnSubObjectPropChanged
        
		#region ProcChangeHandler

		private SubObjectPropChangeEventHandler		subObjectPropChangeHandler = null;

		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler ) 
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		} 

		#endregion // ProcChangeHandler

		#endregion // EventHandlers

	}
}
