#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
    #region RowUIElementBase Class

	/// <summary>
	/// Base element class for a row.	
	/// </summary>
	public abstract class RowUIElementBase : AdjustableUIElement
	{
		private	bool						hookedIntoNotifications;

		private bool						overlapTopBorder;
		internal Rectangle					lastClipRect						= new Rectangle();
		private bool						inFirstCardAreaCol					= false;
		private bool						inFirstCardAreaRow					= false;
		private bool						inLastCardAreaCol					= false;

		// Store this for fast access during our positioning routines.
		//
		internal UltraGridRow				contextRow;

		// cache this bool to make computing RowColRegionIntersection rects faster
		//
		internal bool						hasMergedCells						= false;

		// dont set this through property. Instead use InitializeTopBorderOverlappedWithHeaders
		// because we need to set it at different points in time and increment only once.
		// 
		internal bool						topBorderOverlappedWithHeaders		= false;

		// cache as a performance measure for multi cell drawing
		//
		internal Infragistics.Win.UIElementBorderStyle rowBorderStyle;

		/// <summary>
		/// Flag used to indicate that the element is being hot tracked
		/// </summary>
		internal bool						isMouseOverSelectorOrCellArea		= false;


		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public RowUIElementBase( UIElement parent ) : base( parent, true, false )
		{
		}

        private Rectangle clipSelfRect = Rectangle.Empty;

		/// <summary>
		/// Creates or reuses the element for the row's cell area.
		/// </summary>
		/// <param name="oldElems">The old child elements that may be reused.</param>
		protected abstract RowCellAreaUIElementBase CreateRowCellAreaUIElement( UIElementsCollection oldElems );

		/// <summary>
		/// Creates or reuses the element for the row selector.
		/// </summary>
		/// <param name="oldElems">The old child elements that may be reused.</param>
		protected abstract RowSelectorUIElementBase CreateRowSelectorUIElement( UIElementsCollection oldElems );

		/// <summary>
		/// Creates or reuses the element for the pre-row area.
		/// </summary>
		/// <param name="oldElems">The old child elements that may be reused.</param>
		protected abstract PreRowAreaUIElement CreatePreRowAreaUIElement( UIElementsCollection oldElems );

		/// <summary>
		/// Initializes a row element.
		/// </summary>
		/// <param name="row"></param>
		protected internal void InitializeRow( UltraGridRow row )
		{
			this.UnhookRromRowNotifications();

			this.PrimaryContext		= row;
			this.contextRow			= row;
            this.clipSelfRect       = Rectangle.Empty;

			if ( row.IsCard )
			{
				// set a flag to indicate that we are hooked in so we don't
				// have to do a lookup every time to see if the notification should be
				// unhooked.
				//
				this.hookedIntoNotifications = true;
				row.SubObjectPropChanged	+= this.SubObjectPropChangeHandler;
				row.SubObjectDisposed		+= this.RowDisposedHandler;
			}
		}

		#region States

        /// <summary>
        /// Returns true if the mouse is over this row outside of its pre-row area.
        /// </summary>
		private bool GetRowAreaUnderCursor( out RowArea rowArea, UltraGrid grid )
		{
            Point mousePosClient = grid.EditorContainerControl.PointToClient(Control.MousePosition);

			UIElement element = this.ElementFromPoint( mousePosClient );

			if ( null == element || null != element.GetAncestor( typeof( PreRowAreaUIElement ) ) )
			{
				rowArea = RowArea.GroupByRowArea;
				return false;
			}

			if ( null != element.GetAncestor( typeof( RowSelectorUIElementBase ) ) )
				rowArea = RowArea.RowSelectorArea;
			else if ( null != element.GetAncestor( typeof( RowAutoPreviewUIElement ) ) )
				rowArea = RowArea.RowPreviewArea;
			else if ( null != element.GetAncestor( typeof( CellUIElementBase ) ) )
				rowArea = RowArea.Cell;
			else
				rowArea = RowArea.CellArea;

			return true;
		}

        #endregion //States

        #region Property notifications handling

        private SubObjectPropChangeEventHandler subObjectPropChangeHandler   = null;
		private SubObjectDisposedEventHandler   rowDisposedHandler			 = null;

		/// <summary>
		/// Called when a property on the row changes.
		/// </summary>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo ) 
		{ 
			this.Row.InvalidateElem( this, true );
		}

		private void OnRowDisposed( SubObjectBase obj )
		{
			// Unhook our internal event handlers to prevent circular references
			// that would cause memory leaks.
			//
			this.UnhookRromRowNotifications();
		}

        /// <summary>
        /// Handles the the SubObjectPropChanged of the row 
        /// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged ); 

				return this.subObjectPropChangeHandler; 
			}
		}

        /// <summary>
        /// Handles the SubObjectDisposed event of the row
        /// </summary>
        protected SubObjectDisposedEventHandler RowDisposedHandler
		{
			get
			{
				if ( null == this.rowDisposedHandler )
					this.rowDisposedHandler = new SubObjectDisposedEventHandler( this.OnRowDisposed ); 

				return this.rowDisposedHandler; 
			}
		}

		private void UnhookRromRowNotifications()
		{
			if ( this.hookedIntoNotifications )
			{
				this.hookedIntoNotifications = false; // set to false first to prevent recursion

				UltraGridRow row = this.Row;

				if ( null != row )
				{
					row.SubObjectPropChanged  -= this.SubObjectPropChangeHandler;
					row.SubObjectDisposed	  -= this.RowDisposedHandler;
				}
			}
		}

		#endregion // Property notifications handling

		// Added this method to help find the closest cell to a point. This method came
		// about when we run into a situation where the selection anchor cell was updated
		// to be NULL due to it being scrolled out of view, but the selection was supposed
		// to be anchored, this was causing the shift-selection to behave quite differently
		// than in Word.
		//
		internal ISelectableItem GetItemNearestPoint( Point point, ISelectableItem lastItem )
		{
			if ( lastItem is UltraGridRow )
				return this.Row;

			if ( ! ( lastItem is UltraGridCell ) )
				return null;

			RowCellAreaUIElement rowCellAreaUIElement
				= this.GetDescendant( typeof( RowCellAreaUIElement ) ) as RowCellAreaUIElement;

			if ( null == rowCellAreaUIElement )
				return null;

			CellUIElementBase cellUIElement;
			CellUIElementBase closestCellUIElement = null;
			int closestCellDist = 0;

			int dist;

			for ( int i = 0; i < rowCellAreaUIElement.ChildElements.Count; i++ )
			{
				cellUIElement = rowCellAreaUIElement.ChildElements[ i ] as CellUIElementBase;

				if ( null != cellUIElement )
				{
					Rectangle cellRect = cellUIElement.Rect;

					if ( cellRect.Contains( point ) )
					{
						// If the point is in this cell then return it.
						//
						return cellUIElement.Cell;
					}

					dist = 0;

					// Calculate the distance from the point to the cell. As we are doing all this to
					// find the closest cell, it doesn't really matter if we compute it with square 
					// root, so we will just compute the sum of the horizontal and vertical distances.
					//
					if ( point.X < cellRect.Left )
						dist += cellRect.Left - point.X;
					else if ( point.X > cellRect.Right )
						dist += point.X - cellRect.Right;
					if ( point.Y < cellRect.Top )
						dist += cellRect.Top - point.Y;
					else if ( point.Y > cellRect.Bottom )
						dist += point.Y - cellRect.Bottom;

					if ( null == closestCellUIElement || dist < closestCellDist )
					{
						closestCellUIElement = cellUIElement;
						closestCellDist = dist;
					}
				}
			}

			if ( null != closestCellUIElement )
				return closestCellUIElement.Cell;

			return null;
		}

		internal void InitializeOverlapTopBorder( bool overlapTopBorder )
		{
			this.overlapTopBorder = overlapTopBorder;

			this.topBorderOverlappedWithHeaders = false;
		}

		internal bool OverlapTopBorder
		{
			get
			{
				return this.overlapTopBorder;
			}
		}

		internal void InitializeTopBorderOverlappedWithHeaders( bool topBorderOverlappedWithHeaders )
		{
			this.topBorderOverlappedWithHeaders = topBorderOverlappedWithHeaders;
		}

		internal bool InFirstCardAreaCol
		{
			get { return this.inFirstCardAreaCol; }
			set { this.inFirstCardAreaCol = value; }
		}

		internal bool InFirstCardAreaRow
		{
			get { return this.inFirstCardAreaRow; }
			set { this.inFirstCardAreaRow = value; }
		}

		internal bool InLastCardAreaCol
		{
			get { return this.inLastCardAreaCol; }
			set { this.inLastCardAreaCol = value; }
		}

		private bool MergeRowSelectorTop
		{
			get
			{
				UltraGridRow	row = this.Row;
				bool			mergeRowSelectorTop = true;

				UltraGridRow	parentRow = row.ParentRow;
				

				if ( parentRow is UltraGridGroupByRow )
				{
					RowScrollRegion				rowScrollRegion	= (RowScrollRegion)this.GetContext( typeof( RowScrollRegion ), true );

					if ( null != rowScrollRegion && 0 == row.Index )
					{
						VisibleRowsCollection		visibleRows		= rowScrollRegion.VisibleRows;

						for ( int i = 0; i < visibleRows.Count; i++ )
						{
							if ( visibleRows[ i ].Row == parentRow )
							{
								mergeRowSelectorTop = false;

								break;
							}
							else if ( row == visibleRows[ i ].Row )
								break;
						}
					}
				}
					// We need to handle spacing specially when not under a group-by row
					//
				else
				{
					RowScrollRegion				rowScrollRegion			= (RowScrollRegion)this.GetContext( typeof( RowScrollRegion ), true );

					if ( null != rowScrollRegion )
					{
						VisibleRowsCollection visibleRows	= rowScrollRegion.VisibleRows;
						VisibleRow			  visPrevRow	= null;

						for ( int i = 0; i < visibleRows.Count; i++ )
						{
							VisibleRow visRow = visibleRows[i];

							if ( visRow.Row == row )
							{
								// when this row or the preceding row is before a row in a different band or level
								// DO NOT merge the row selectors top.
								//
								if ( row.RowSpacingBeforeResolved > 0 ||
									 ( null != visPrevRow && visPrevRow.Row.RowSpacingAfterResolved > 0 ) )
								{
									mergeRowSelectorTop = false;
									break;
								}

								if ( null != visPrevRow && 
									 visPrevRow.Band != row.Band && 
									 visRow.Tier > 0 && !visRow.HasHeader &&
									 row.Layout.ViewStyleImpl.HasMultiRowTiers )
								{
									mergeRowSelectorTop = false;
									break;
								}

								break;
							}

							visPrevRow = visRow;
						}
					}
				}
				

				return mergeRowSelectorTop;
			}
		}

		internal UltraGridRow Row 
		{ 
			get 
			{ 
				return this.contextRow;
			}
		}

		// cache things we need a lot
		//
		internal void InitCachedInfo( UltraGridRow row )
		{
			this.rowBorderStyle = row.BorderStyleResolved;
		}
		
		/// <summary>
		/// Invalidates the associated area if it's being 
		/// hot-tracked and returns true if it is. 
		/// </summary>
		/// <returns></returns>
		internal bool InvalidateIfHotTracked()
		{
			if (this.isMouseOverSelectorOrCellArea)
			{
				RowCellAreaUIElementBase.OnMouseEnterLeaveHelper(this, this.isMouseOverSelectorOrCellArea);

				// go thru the child elements and check them for hot-tracking as well
				UIElement element = this.GetDescendant(typeof(RowCellAreaUIElementBase));

				if (element != null && element.HasChildElements)
				{
					foreach (UIElement child in element.ChildElements)
					{
						CellUIElementBase cell = child as CellUIElementBase;

						if (cell != null && cell.InvalidateIfHotTracked())
							break;
					}
				}

				return true;
			}

			return false;
		}

        internal Rectangle GetResolvedClipSelfRect()
        {
            Rectangle rectToIntersect = this.ClipRect;
            Rectangle resolvedClipSelfRect = this.ClipSelfRect;

            if ( ! resolvedClipSelfRect.IsEmpty )
                rectToIntersect = Rectangle.Intersect(rectToIntersect, resolvedClipSelfRect);

            return rectToIntersect;
        }

        #region Offset

        public override void Offset( int deltaX, int deltaY, bool recursive )
        {
            if ( !this.clipSelfRect.IsEmpty )
                this.clipSelfRect.Offset( deltaX, deltaY );

            base.Offset (deltaX, deltaY, recursive);
        }

        #endregion Offset
        
        #region Cleanup

        protected override void OnDispose()
		{
			this.UnhookRromRowNotifications();
			
			base.OnDispose();
		}

		#endregion // Cleanup
		
		#region GetContext

		/// <summary>
		/// Returns a context of the specified type. For RowsCollection and UltraGridBand
		/// the row's collection and band are returned; otherwise the base implementation
		/// is used.
		/// </summary>
		/// <param name="type">The type of context that is being requested.</param>
		/// <param name="checkParentElementContexts">If true then the parent's contexts
		/// will be checked if this element does not contain a context of the requested type.</param> 
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			// Get the RowsCollection/band directly from the row.
			//
			if ( typeof( RowsCollection ) == type && null != this.Row)
				return this.Row.ParentCollection;

			if ( typeof( UltraGridBand ) == type && null != this.Row && null != this.Row.Band )
				return this.Row.Band;

			return base.GetContext (type, checkParentElementContexts);
		}
        #endregion // GetContext

        #region RowLayoutDesignerElement

        private bool RowLayoutDesignerElement
        {
            get
            {
                DataAreaUIElement dataAreaUIElem = (DataAreaUIElement)this.GetAncestor( typeof( DataAreaUIElement ) );

                return ( null != dataAreaUIElem )
                    ? dataAreaUIElem.RowLayoutDesignerElement
                    : false;
            }
        }
        #endregion //RowLayoutDesignerElement	
	
        #region ContinueDescendantSearch

        /// <summary>
		/// Called to determine if the navigation methods should continue descendant
		/// elements in their search.
		/// </summary>
		/// <param name="type">The type of element being sough</param>
		/// <param name="contexts">Array of contexts that belong to the element currently being evaluated.</param>
		/// <returns>True if descendant elements should be evaluated along with this one.</returns>
		protected override bool ContinueDescendantSearch(Type type, object[] contexts)
		{
			// Added this overridden method in order optimize valid item navigation
			// calls.
			//
			if ( contexts != null )
			{
				UltraGridRow row = this.Row;

				for ( int i = 0; i < contexts.Length; i++ )
				{
					object context = contexts[i];
					if ( context == null ) continue;

					if (context is UltraGridRow)
						return context == row;

					UltraGridCell cell = context as UltraGridCell;

					if (cell != null)
						return cell.Row == row;

					if (context is HeaderBase && !(context is GroupHeader) && row != null)
					{
						// if this is a row with col headers - we can continue 
						// [individual headers don't have merged cells]
						if ( !row.Band.UseRowLayoutResolved || row.Band.AreColumnHeadersInSeparateLayoutArea)
							return false;
					}

					if (context is MergedCell) 
						return false;
				}
			}

			return true;
		}
		#endregion // ContinueDescendantSearch

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements of the element.
		/// </summary>
		protected override void PositionChildElements()
		{
            // get handles to the row and band
			//
			UltraGridRow	row = this.Row;
			UltraGridBand	band = row.BandInternal;

            // Initialize the common info needed 
			//
			this.InitCachedInfo( row );

			// if we are a card then do our thang
			//
			if ( row.IsCard )
			{
				this.PositionChildElementsForCardArea();
			}
			else
			{
				int preRowAreaExtent = row.PreRowAreaExtentResolved;

				int rowSelectorExtent = row.RowSelectorExtentResolved;

				Rectangle rectRemaining = this.Rect;

				UIElementsCollection childElements = this.ChildElements;

				// mark child element collection not dirty to prevent infinite recursion
				this.childElementsCollection = null;

				Rectangle rectPreRowArea = new Rectangle();
			
				// If we have a prerow auto preview area then position an element to
				// handle the mouse.
				// Hide pre-row areas for RowLayout designer.
				//
				if ( !this.RowLayoutDesignerElement && preRowAreaExtent > 0 )
				{
					PreRowAreaUIElement prraUIElem;

					rectPreRowArea			= rectRemaining;
					rectPreRowArea.Width	= preRowAreaExtent;  
					rectRemaining.Width		-= preRowAreaExtent;
					
					// Offset rect by size of prera area
					//
					rectRemaining.Offset(preRowAreaExtent, 0);

					if ( rectPreRowArea.IntersectsWith( this.Parent.Rect ) )
					{
						prraUIElem = this.CreatePreRowAreaUIElement( childElements );
					
						prraUIElem.Rect = rectPreRowArea;
					
						this.ChildElements.Add( prraUIElem );
					}
				}

				// check the general row selector setting
				if ( rowSelectorExtent > 0 )
				{
					Rectangle rectRowSelector = rectRemaining;

					rectRowSelector.Width = rowSelectorExtent;  
					rectRemaining.Width		-= rowSelectorExtent;

					// Offset rect by size of row selector
					//
					rectRemaining.Offset(rowSelectorExtent, 0);

					// for merged borders we must subtract 1 from the width
					// if we are merging borders.
					if ( band.Layout.CanMergeAdjacentBorders( this.rowBorderStyle ) )
					{
						rectRemaining.X--;
						rectRemaining.Width++;
					}

					// If we should overlap the top border skip the border.
					//
					if ( this.OverlapTopBorder )
					{
						rectRowSelector.Y++;
						rectRowSelector.Height--;
					}
					
					if (rectRowSelector.IntersectsWith(this.Parent.Rect))
					{
						// Position an element to handle the mouse.
						//
						RowSelectorUIElementBase	rowSelectorUIElement = this.CreateRowSelectorUIElement( childElements );

						// for merged borders we must subtract or add one height
						if ( band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowSelectorResolved ) )
						{
							// If this is the firstband or the first layout then make sure that the row select area is merged.
							// If this is not the first band then we will not want this to be adjacent to the first band and
							// this will be taken care of by the special cases below.
							if ( 0 == band.GetOrigin(BandOrigin.RowSelector) && band.Layout.IsDisplayLayout )
							{
								rectRowSelector.X--;
								rectRowSelector.Width++;
							}

							if( this.MergeRowSelectorTop )
							{
								rectRowSelector.Y--;
								rectRowSelector.Height++;
							}
						}

						rowSelectorUIElement.Rect = rectRowSelector;
					
						this.ChildElements.Add( rowSelectorUIElement );
					}
				}

				if ( rectRemaining.IntersectsWith( this.Parent.Rect ) )
				{
					// position an element for the cell area
					// 
					RowCellAreaUIElementBase rowCellAreaUIElement = this.CreateRowCellAreaUIElement( childElements );

					rowCellAreaUIElement.Rect = rectRemaining;
				
					this.ChildElements.Add( rowCellAreaUIElement );
				}

				// Release old elements that weren't reused.
				//
				if ( null != childElements )
					childElements.DisposeElements( );
			}

			// Set the row elements tooltip
			//
			GridUtils.SetupElementToolTip(this, row.ToolTipText, false );
		}
		#endregion // PositionChildElements

		#region PositionChildElementsForCardArea

		private void PositionChildElementsForCardArea()
		{
			// get handles to the typed items we need
			//
			UltraGridRow		row = this.Row;
			Rectangle	rect;
			int			captionHeight = 0;
			UIElementsCollection oldChildElements = this.ChildElements;

			// mark child element collection not dirty to prevent infinite recursion
			this.childElementsCollection = null;

			// If captions are visible then position an element to to render it
			// 
			if ( row.Band.CardSettings.ShowCaption )
			{
				CardCaptionUIElement captionUIElement = (CardCaptionUIElement)Infragistics.Win.UIElement
					.ExtractExistingElement( oldChildElements, typeof( CardCaptionUIElement ), true );

				if ( null == captionUIElement ) 
					captionUIElement = new CardCaptionUIElement(this);
					

				rect = this.RectInsideBorders;

				rect.Height = row.Band.CardCaptionHeight;

				// If the row has no border then we need to adjust the width
				// of the caption by the cell spacing
				//
				if ( this.rowBorderStyle == UIElementBorderStyle.None )
					rect.Inflate( - row.Band.CellSpacingResolved, 0 );

				captionUIElement.Rect = rect;
				
				this.ChildElements.Add( captionUIElement );

				captionHeight = rect.Height;
			}

			if ( ! row.IsCardCompressed )
			{
                // If the style is merged then eliminate the card area and instead extend the cells into
                // that area.
                //
				// If the labels are independant we need to add an element to paint the
				// background behind them
				//
				bool haveLabelArea = ! row.Band.UseRowLayoutResolved && row.Band.CardSettings.StyleResolved != CardStyle.MergedLabels;

                // use resolved card label width
                //
                int cardLabelWidth = haveLabelArea ? row.Band.CardLabelWidthResolved : -1;

                if ( haveLabelArea && cardLabelWidth > 0 )
                {
					CardLabelAreaUIElement cardLabelAreaUIElement = (CardLabelAreaUIElement)Infragistics.Win.UIElement.ExtractExistingElement( 
						oldChildElements, 
						typeof( CardLabelAreaUIElement ), 
						true );

					if ( null == cardLabelAreaUIElement ) 
						cardLabelAreaUIElement = new CardLabelAreaUIElement(this);
					
					cardLabelAreaUIElement.InFirstCardAreaRow	= this.InFirstCardAreaRow;

					rect = this.RectInsideBorders;

					rect.Y += captionHeight;

					rect.Height -= captionHeight;

                    rect.Width = cardLabelWidth;

					// If the row has no border then we need to adjust the width
					// of the labels by the cell spacing
					//
					if ( this.rowBorderStyle == UIElementBorderStyle.None )
					{
						rect.X		+= row.Band.CellSpacingResolved;
						rect.Width	-= row.Band.CellSpacingResolved;
					}
					
					cardLabelAreaUIElement.Rect = rect;
					
					this.ChildElements.Add( cardLabelAreaUIElement );
				}
				
				// Position a cells element
				//
				Rectangle remainingRect;
				RowCellAreaUIElementBase rowCellAreaUIElement = this.CreateRowCellAreaUIElement( oldChildElements );
				
				rowCellAreaUIElement.InFirstCardAreaRow	= this.InFirstCardAreaRow;
				rowCellAreaUIElement.InLastCardAreaCol	= this.InLastCardAreaCol;

				remainingRect = this.RectInsideBorders;

				remainingRect.Y += captionHeight;

				remainingRect.Height -= captionHeight;

                if ( haveLabelArea )
				{
                    // Use card label width
                    //
					remainingRect.X		+= cardLabelWidth;

					remainingRect.Width	-= cardLabelWidth;
				}
				
				rowCellAreaUIElement.Rect = remainingRect;
					
				this.ChildElements.Add( rowCellAreaUIElement );
			}

			// Release old elements
			if ( null != oldChildElements )
				oldChildElements.DisposeElements( );
		}

		#endregion // PositionChildElementsForCardArea

		#region DrawBackColor
		
		protected override void DrawBackColor( ref UIElementDrawParams drawParams)
		{
		}

		#endregion // DrawBackColor

		#region DrawImageBackground
		
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}

		#endregion // DrawImageBackground

		#region BorderStyle

		/// <summary>
		/// Gets the border style. For card rows the row's resolved border style is
		/// returned, otherwise the row element has no border.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get 
			{
				// In cards, the row border style can be different from
				// that of the band.
				//
				if( this.Row.IsCard )
					return this.rowBorderStyle;

				return UIElementBorderStyle.None;
			}
		}

		#endregion // BorderStyle

		#region BorderSides

		/// <summary>
		/// Tells which lines of the border to draw. All sides are drawn for card rows,
		/// no sides otherwise.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides 
		{
			get 
			{
				if( this.Row.IsCard )					
					return Border3DSide.All;

				return 0;
			}
		}

		#endregion // BorderSides

        #region ClipChildren

        protected override bool ClipChildren
        {
            get
            {
                return this.Row.IsCard;
            }
        }

        #endregion //ClipChildren

        #region ClipSelf

        protected override bool ClipSelf
        {
            get
            {
                return !this.clipSelfRect.IsEmpty;
            }
        }
        #endregion //ClipSelf	
        
        #region Region

        /// <summary>
        /// Gets the region of the element.
        /// </summary>
        public override System.Drawing.Region Region
        {
            get
            {
                if (this.clipSelfRect.IsEmpty)
                    return base.Region;

                return new Region(this.clipSelfRect);
            }
        }
		#endregion // Region	

        #region IntersectInvalidRect

        protected override Rectangle IntersectInvalidRect( Rectangle invalidRect )
        {
            if ( !this.clipSelfRect.IsEmpty )
                return Rectangle.Intersect( invalidRect, clipSelfRect );

            return base.IntersectInvalidRect( invalidRect );
        }
        #endregion //IntersectInvalidRect
        
        #region ClipSelf/Region Internal setters

        internal void InternalSetClipSelfRegion(Rectangle clipSelfRect)
        {
            this.clipSelfRect = clipSelfRect;
        }

        internal Rectangle ClipSelfRect
        {
            get { return this.clipSelfRect; }
        }
        #endregion //ClipSelf/Region Internal setters

        #region Adjustable Element Stuff

        #region ApplyAdjustment


        /// <summary>
		/// Invoked in order to change the adjustable properties of this element's context. 
		/// </summary>
		/// <param name="delta">The delta to adjust by</param>
		public override void ApplyAdjustment(Point delta)
		{
			UltraGridCardSettings cardSettings = this.Row.Band.CardSettings;
			cardSettings.Width = this.Rect.Width + delta.X;

			// and make sure the control is synched up.
			this.ControlElement.DirtyChildElements();
		}
		#endregion // ApplyAdjustment	
	
		#region GetAdjustmentRange

		/// <summary>
		/// Invoked in order to determine how far to let the mouse cursor drag this adjustable element.
		/// </summary>
		/// <param name="point">The mouse cursor position.</param>
		/// <param name="range">The adjustment range params.</param>
		public override void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
		{
			range = new UIElementAdjustmentRangeParams();

			if (this.SupportsLeftRightAdjustmentsFromPoint(point))
			{
				// compute the max size
				//
				Rectangle rect = this.Rect;
				range.maxDeltaLeft = -(rect.Width - 20);
				RowColRegionIntersectionUIElement region = GetAncestor(typeof(RowColRegionIntersectionUIElement)) as RowColRegionIntersectionUIElement;
				if (region != null)
					range.maxDeltaRight = region.Rect.Right - this.Rect.Right;
				else
					range.maxDeltaRight = this.Parent.Rect.Right - this.Rect.Right;

				// adjustment bar rect
				//
				range.leftRightAdjustmentBar.Height = this.Parent.Rect.Height;

				range.leftRightAdjustmentBar.Width  = 0;

				range.leftRightAdjustmentBar.Offset(	this.Rect.Right,
														this.Parent.Rect.Top + 1);

			}
		}
		#endregion // GetAdjustmentRange	
	
		#region ElementAdjustmentStart
	
		[CLSCompliant(false)]
		protected override void OnElementAdjustmentStart( bool isUpDownAdjustment,
														  bool initialUpDownAdjustmentPointInBottomBorder,
														  bool isLeftRightAdjustment,
														  bool initialLeftRightAdjustmentPointInRightBorder)
		{
			// Exit edit mode prior to allowing adjustment
			//
			if (this.Row.Band.Layout.ActiveCell != null)
				this.Row.Band.Layout.ActiveCell.ExitEditMode();
		}
		#endregion // ElementAdjustmentStart
	
		#region SupportsLeftRightAdjustmentsFromRightBorder

		protected override bool SupportsLeftRightAdjustmentsFromRightBorder 
		{ 
			get
			{   
                // We don't allow direct manipulation of the card size if 
                // in RowLayout mode or if we are AutoFit.
                //
                if (this.Row != null && this.Row.Band.UseRowLayoutResolved)
                    return false;

				if (this.Row.Band.CardView && this.Row.Band.CardSettings.AllowSizing && !this.Row.Band.CardSettings.AutoFit)
					return true;

				return false;
			}
		}
		#endregion // SupportsLeftRightAdjustmentsFromRightBorder	
	
        #endregion // Adjustable Element Stuff

		#region IsAccessibleElement

		public override bool IsAccessibleElement
		{
			get
			{
				RowColRegionIntersectionUIElement rge = 
					this.GetAncestor(typeof(RowColRegionIntersectionUIElement)) as RowColRegionIntersectionUIElement;

				if (rge != null && rge.RowScrollRegion == this.Row.Layout.ActiveRowScrollRegion && rge.ColScrollRegion == this.Row.Layout.ActiveColScrollRegion)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		#endregion //IsAccessibleElement

		#region AccessibilityInstance

		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				return this.Row.AccessibilityObject;
			}
		}

		#endregion //AccessibilityInstance

		#region OnDoubleClick
		protected override void OnDoubleClick( bool adjustableArea )
		{
			if (this.Row != null && this.Row.Band != null && this.Row.Band.Layout != null)
			{
				UltraGrid grid = this.Row.Band.Layout.Grid as UltraGrid;
				if (grid != null && grid.EditorContainerControl.IsHandleCreated)
				{
					RowArea rowArea;
					if (this.GetRowAreaUnderCursor(out rowArea, grid))
					{
						grid.FireEvent(GridEventIds.DoubleClickRow, new DoubleClickRowEventArgs(this.Row, rowArea));
					}

					RowEditTemplateUIType rowEditTempUIType = this.Row.Band.RowEditTemplateUITypeResolved;

					// Show row edit template if UI type is OnDoubleClickRow.
					//
					if ((rowEditTempUIType & RowEditTemplateUIType.OnDoubleClickRow) != 0)
					{
						this.Row.ShowEditTemplate(true, TemplateDisplaySource.OnRowDoubleClick);
					}
				}
			}
			
			base.OnDoubleClick(adjustableArea);
		}
		#endregion //OnDoubleClick

		#region UIRole

		public override UIRole UIRole
		{
			get { return StyleUtils.GetRole(this.Row.BandInternal, StyleUtils.Role.Row); }
		}
		#endregion //UIRole
    }
    #endregion // RowUIElementBase Class

    #region EmptyRowUIElement Class

	/// <summary>
	/// UI Element class for an empty row.
	/// </summary>
	public class EmptyRowUIElement : RowUIElementBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public EmptyRowUIElement( UIElement parent ) : base( parent )
		{
		}

		protected override RowCellAreaUIElementBase CreateRowCellAreaUIElement( UIElementsCollection oldElems )
		{
			EmptyRowCellAreaUIElement emptyRowCellAreaUIElement = (EmptyRowCellAreaUIElement)Infragistics.Win.UIElement
				.ExtractExistingElement( oldElems, typeof( EmptyRowCellAreaUIElement ), true );

			if ( null == emptyRowCellAreaUIElement )
				return new EmptyRowCellAreaUIElement(this);

			return emptyRowCellAreaUIElement;
		}

		protected override RowSelectorUIElementBase CreateRowSelectorUIElement( UIElementsCollection oldElems )
		{
			EmptyRowSelectorUIElement emptyRowSelectorUIElement = (EmptyRowSelectorUIElement)Infragistics.Win.UIElement
				.ExtractExistingElement( oldElems, typeof( EmptyRowSelectorUIElement ), true );

			if ( null == emptyRowSelectorUIElement )
				return new EmptyRowSelectorUIElement(this);

			return emptyRowSelectorUIElement;
		}


		protected override PreRowAreaUIElement CreatePreRowAreaUIElement( UIElementsCollection oldElems )
		{
			PreRowAreaUIElement preRowAreaUIElement = (PreRowAreaUIElement)Infragistics.Win.UIElement
				.ExtractExistingElement( oldElems, typeof( PreRowAreaUIElement ), true );

			if ( null == preRowAreaUIElement )
				return new PreRowAreaUIElement(this);

			return preRowAreaUIElement;
		}
	}
    #endregion // EmptyRowUIElement Class
}
