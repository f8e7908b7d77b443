/*
 * Lays out the cards of a card-view band inside the scrollable part of a card area, reusing the
 * previous child elements where possible. PositionChildElements keeps the old child collection and
 * clears it. It then either hands off to PositionElementsVariableHeight for variable-height or
 * compressed cards, or places fixed-size cards itself, filling one column top to bottom before
 * moving to the next. Both paths get row elements through ExtractRowElementHelper and read sizes,
 * spacing, scroll offset and the first visible row from the ancestor CardAreaUIElement. Where
 * adjacent borders can merge and the spacing is zero, rectangles are nudged by one pixel so that
 * neighbouring borders overlap.
 */
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
    {
	/// <summary>
	/// UIElement used for mapping areas of the UI for mouse down and hittesting.
	/// </summary>
	public class CardAreaScrollRegionUIElement : UIElement	
	{
		#region Constructor

		/// <summary>
		/// CardAreaScrollRegionUIElement constructor.
		/// </summary>
		/// <param name="parent">Parent UIElement.</param>
		public CardAreaScrollRegionUIElement( UIElement parent ) : base (parent)
		{
		}

		/// <summary>
		/// Returns a row element for the given row. It reuses a matching element taken from the old
		/// child collection when there is one, and otherwise asks the row to create one parented to
		/// this region. In both cases the row then initializes the element, so a reused element is
		/// set up for this row.
		/// </summary>
		private RowUIElementBase ExtractRowElementHelper( UIElementsCollection elements, UltraGridRow row )
		{
			UIElement tmpElement = RowColRegionIntersectionUIElement.ExtractRowElement( this, elements, row );
			RowUIElementBase rowElement = tmpElement as RowUIElementBase;
			if ( null == rowElement )
			{
				tmpElement = row.CreateRowUIElement( this );
				rowElement = tmpElement as RowUIElementBase;
			}

			// reinitialize it with the new row, because UI elements can be reused
			//
			row.InitializeUIElement(rowElement);
		
			return rowElement;
		}
		#endregion Constructor

		#region PositionChildElements
		/// <summary>
		/// Positions child elements (should only be called from Rect set method)
		/// </summary>
		protected override void PositionChildElements()
		{
			// hold on to the existing child elements so they can be reused
			UIElementsCollection oldElements = this.ChildElements;

			// clear out our exist UIElement collection
			this.childElementsCollection = null;

			Rectangle insideBorders = this.RectInsideBorders;
			CardAreaUIElement cardAreaElement = this.CardAreaUIElement;
			UltraGridBand band = cardAreaElement.Band;
			Rectangle cardsArea = insideBorders;
			// The card rectangle is the inside-border rectangle shrunk by the resolved margin on
			// every side; a margin of 3 on a 200-wide area leaves 194, starting 3 pixels in.
			cardsArea.Inflate(-band.CardAreaMarginsResolved, -band.CardAreaMarginsResolved);

			// Variable-height and compressed styles use the column-filling layout only when there
			// are cards to show; with none they fall through, so the empty-area label handling
			// below still runs.
			if ( band.CardSettings.StyleResolved == CardStyle.VariableHeight ||
				CardStyle.Compressed == cardAreaElement.Band.CardSettings.StyleResolved)
			{
				if ( cardAreaElement.TotalVisibleCards > 0 )
				{
					this.PositionElementsVariableHeight( cardsArea, oldElements );
					return;
				}
			}

			// localX counts the card slot within the current column, top to bottom, and localY
			// counts the column; cards are placed by advancing localX and wrapping to the next
			// column.
			int rowIndex = cardAreaElement.FirstVisibleRowIndex;
			int colCount = 0;
			int yIndent = 0;

			int localX = 0;
			int localY = 0;
			int cardOffsetY = 0;

			UltraGridRow row = null;
			RowUIElementBase rowElement = null;

			int rowsInRowCollection = cardAreaElement.Rows.VisibleRowCount;

			// Number of pixels the current card is pulled upward so its top border overlaps the
			// border above it; reset at each new column.
			int mergeCount = 0;

			// Running horizontal offset for each card slot row, grown by each label or card placed
			// in that row; a zero entry means nothing has been placed in that row yet.
			int[] localXCoordinateArray = new int[ cardAreaElement.TotalRowsInCardArea ];

			for ( colCount = 0; colCount < localXCoordinateArray.Length; colCount ++ )
			{
				localXCoordinateArray[colCount] = 0;
			}

			// With no visible cards, only the label area is shown, and only when it has width, so
			// column headers stay visible.
			if ( cardAreaElement.TotalVisibleCards <= 0 )
			{
				// display the label area, even though there are no cards, so users can view column headers
				if ( cardAreaElement.LabelWidth > 0 )
				{
					CardLabelAreaUIElement labelArea = (CardLabelAreaUIElement)UIElement.ExtractExistingElement( oldElements, typeof( CardLabelAreaUIElement ), true );

					if ( labelArea == null )
						labelArea = new CardLabelAreaUIElement(this);

					labelArea.InFirstCardAreaRow = localX == 0;

					// localX is still zero here, so the label top reduces to CardCaptionHeight
					// minus the scroll offset, and mergeCount is zero, so it is not shifted up.
					cardOffsetY = cardAreaElement.CardCaptionHeight + ( localX * ( cardAreaElement.CardHeight + band.CardSpacingVertical ) );
					cardOffsetY = cardOffsetY - cardAreaElement.CardAreaScrollRegionVerticalOffset;

                    int cardCaptionBorders = 0;
                    if (band.CardSettings.ShowCaption)
                        cardCaptionBorders = band.Layout.GetBorderThickness(band.BorderStyleRowResolved);

                    int labelBorder = 0;

                    // One extra pixel down, and one less in height, when merged labels meet cards
                    // with no caption and no vertical spacing, and both card area and row borders
                    // can merge.
                    if (cardAreaElement.MergedLabels &&
                        !band.CardSettings.ShowCaption &&
                        band.CardSpacingVertical == 0 &&
                        band.Layout.CanMergeAdjacentBorders(band.BorderStyleCardAreaResolved) &&
                        band.Layout.CanMergeAdjacentBorders(band.BorderStyleRowResolved))
                    {
                        labelBorder = 1;
                    }

                    Rectangle boundsLabel = cardsArea;

                    boundsLabel.Y += cardOffsetY + cardCaptionBorders + labelBorder;
                    boundsLabel.Height = cardAreaElement.CardHeight - cardAreaElement.CardCaptionHeight - cardCaptionBorders - labelBorder;
					boundsLabel.Width = cardAreaElement.LabelWidth;

					bool merge = false;

					// With mergeable header and card area borders and no horizontal spacing, the
					// label starts one pixel further left and is one pixel wider, so its border
					// lies on the card area's border.
					if ( band.Layout.CanMergeAdjacentBorders(band.BorderStyleHeaderResolved) && 
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleCardAreaResolved ) &&
						0 == band.CardSpacingHorizontal )
					{
						boundsLabel.X --;
						boundsLabel.Width ++;
						merge = true;						
					}

                    boundsLabel.Y -= mergeCount;

					labelArea.Rect = boundsLabel;
					this.ChildElements.Add( labelArea );

					localXCoordinateArray[localX] += boundsLabel.Width + band.CardSpacingHorizontal;

					if ( merge )
						localXCoordinateArray[localX] --;
				}
				return;
			}

			// Each pass places one card; the loop ends early when the visible rows run out or, in
			// the row layout designer, after the first card.
			for ( colCount = 0; colCount < cardAreaElement.TotalVisibleCards; colCount++ )
			{
				if ( rowIndex > rowsInRowCollection - 1 )
					return;

				// only one card is shown in a row layout designer element
				if ( colCount == 1 && cardAreaElement.RowLayoutDesignerElement )
					return;

				row = cardAreaElement.Rows.GetRowAtVisibleIndex(rowIndex);


				// Example: with every merge condition true, the first three cards of a column are
				// raised 1, 2 and 3 pixels, so each shares a border line with the edge above it.
				if ( ( localX == 0 && band.Layout.CanMergeAdjacentBorders( band.BorderStyleCardAreaResolved ) &&
					band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
					0 == band.CardSpacingVertical ) ||
					( localX == 0 && band.HeaderVisible && 
					band.Layout.CanMergeAdjacentBorders(band.BorderStyleHeaderResolved) && 
					band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
					0 == band.CardSpacingVertical ) )
				{
					mergeCount ++;
				}

				if ( localX != 0 && 
					band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
					0 == band.CardSpacingVertical )
				{
					mergeCount ++;
				}

				#region AccomodateMergedLabels
				// The offset entry is zero only before anything is placed in this card slot row,
				// so merged labels appear only in front of the first column. Their top includes
				// CardCaptionHeight and their height excludes it, so they line up below the card
				// captions.
				if ( cardAreaElement.MergedLabels &&
					localXCoordinateArray[ localX ] == 0 &&
					cardAreaElement.LabelWidth > 0 )
				{
					CardLabelAreaUIElement labelArea = (CardLabelAreaUIElement)UIElement.ExtractExistingElement( oldElements, typeof( CardLabelAreaUIElement ), true );

					if ( labelArea == null )
						labelArea = new CardLabelAreaUIElement(this);

					labelArea.InFirstCardAreaRow = localX == 0;

					cardOffsetY = cardAreaElement.CardCaptionHeight + ( localX * ( cardAreaElement.CardHeight + band.CardSpacingVertical ) );
					cardOffsetY = cardOffsetY - cardAreaElement.CardAreaScrollRegionVerticalOffset;

                    int cardCaptionBorders = 0;
                    if (band.CardSettings.ShowCaption)
                        cardCaptionBorders = band.Layout.GetBorderThickness(band.BorderStyleRowResolved);

                    int labelBorder = 0;

                    if (cardAreaElement.MergedLabels &&
                        !band.CardSettings.ShowCaption &&
                        band.CardSpacingVertical == 0 &&
                        band.Layout.CanMergeAdjacentBorders(band.BorderStyleCardAreaResolved) &&
                        band.Layout.CanMergeAdjacentBorders(band.BorderStyleRowResolved))
                    {
                        labelBorder = 1;
                    }

                    Rectangle boundsLabel = cardsArea;

                    boundsLabel.Y += cardOffsetY + cardCaptionBorders + labelBorder;
                    boundsLabel.Height = cardAreaElement.CardHeight - cardAreaElement.CardCaptionHeight - cardCaptionBorders - labelBorder;
					boundsLabel.Width = cardAreaElement.LabelWidth;

					bool mergeLabel = false;

					if ( band.Layout.CanMergeAdjacentBorders(band.BorderStyleHeaderResolved) && 
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleCardAreaResolved ) &&
						0 == band.CardSpacingHorizontal )
					{
						boundsLabel.X --;
						boundsLabel.Width ++;
						mergeLabel = true;						
					}

                    boundsLabel.Y -= mergeCount;

					labelArea.Rect = boundsLabel;
					this.ChildElements.Add( labelArea );

					// Example: an 80-wide label that merges is 81 wide and starts one pixel left,
					// so the offset becomes 81 and then 80; the first card, also moved one pixel
					// left, overlaps the label's right border.
					localXCoordinateArray[localX] += boundsLabel.Width + band.CardSpacingHorizontal;

					if ( mergeLabel )
						localXCoordinateArray[localX] --;
				}
				#endregion AccomodateMergedLabels

				rowElement = this.ExtractRowElementHelper(oldElements, row);
				rowElement.InFirstCardAreaCol = (localY == 0);
				rowElement.InFirstCardAreaRow = (localX == 0);
				// These flags record whether the card is in the first column, the first card slot
				// row or the last column.
				rowElement.InLastCardAreaCol = (localY == cardAreaElement.TotalColsInCardArea - 1);

				// Example: with CardHeight 100, spacing 5 and localX 2, the card top sits 210
				// pixels down before the scroll offset is subtracted.
				cardOffsetY = localX * ( cardAreaElement.CardHeight + band.CardSpacingVertical );
				cardOffsetY = cardOffsetY - cardAreaElement.CardAreaScrollRegionVerticalOffset;

				Rectangle bounds = cardsArea;
				bounds.X += localXCoordinateArray[ localX ]; 
				bounds.Width = cardAreaElement.CardWidth;
				bounds.Y = bounds.Y + cardOffsetY;
				bounds.Height = cardAreaElement.CardHeight;

				bool merge = false;

				// A first-column card merges its left border with the header border when labels
				// are merged, since the label sits to its left, and with the card area border
				// otherwise; later columns merge with the card to their left.
				if ( ( localY == 0 && 
					CardStyle.MergedLabels == band.CardSettings.StyleResolved && 
					band.Layout.CanMergeAdjacentBorders(band.BorderStyleHeaderResolved) && 
					band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
					0 == band.CardSpacingHorizontal ) ||
					( localY == 0 && 
					CardStyle.MergedLabels != band.CardSettings.StyleResolved && 
					band.Layout.CanMergeAdjacentBorders( band.BorderStyleCardAreaResolved ) &&
					band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
					0 == band.CardSpacingHorizontal ) ||
					( localY != 0 &&
					band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
					0 == band.CardSpacingHorizontal ) )
				{
					bounds.X --;
					bounds.Width ++;
					merge = true;
				}

				// The last column gains one pixel on the right, so its border overlaps the card
				// area's right border.
				if ( localY == cardAreaElement.TotalColsInCardArea - 1 &&
					band.Layout.CanMergeAdjacentBorders( band.BorderStyleCardAreaResolved ) &&
					band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
					0 == band.CardSpacingHorizontal )
				{
					bounds.Width ++;
				}

                bounds.Y -= mergeCount;

				rowElement.Rect = bounds;
				this.ChildElements.Add( rowElement );
				rowIndex ++;

				// Example: a CardWidth of 150 with zero spacing and a merge gives a width of 151,
				// so the offset grows by 150 and the next card in this row shares the border.
				localXCoordinateArray[localX] += bounds.Width + band.CardSpacingHorizontal;

				if ( merge )
					localXCoordinateArray[localX] --;

				localX ++;

				// After the last card slot, wrap to the top of the next column and restart the
				// upward shift.
				if ( localX > cardAreaElement.TotalRowsInCardArea - 1 )
				{
					localX = 0;
					localY ++;
					mergeCount = 0;
				}
			}
		}

		

        /// <summary>
        /// Places cards whose heights differ from row to row. Each column is filled from the top
        /// with consecutive visible rows until the next card would pass the bottom of rectCards,
        /// and the remaining rows continue in the next column. Columns are spaced by CardWidth plus
        /// the horizontal spacing, and the merge shift restarts for each column.
        /// </summary>
        private void PositionElementsVariableHeight( Rectangle rectCards, UIElementsCollection oldElements )
		{
			CardAreaUIElement cardAreaUI = this.CardAreaUIElement;
			UltraGridBand band = cardAreaUI.Band;
			int initialRowIndex = cardAreaUI.FirstVisibleRowIndex;
			int localXCoordinate = 0;
			int localYCoordinate = 0;
			int rowsInRowCollection = cardAreaUI.Rows.VisibleRowCount;
			UltraGridRow row = null;
			RowUIElementBase rowElement = null;
			int mergeCount = 0;

			for ( int localY = 0; localY < cardAreaUI.TotalColsInCardArea; localY ++ )
			{
				localXCoordinate = 0;
				localYCoordinate = 0;
				mergeCount = 0;

				while ( initialRowIndex < rowsInRowCollection )
				{
					row = cardAreaUI.Rows.GetRowAtVisibleIndex( initialRowIndex );

					// dont go past the bottom of the rectCards scroll region
					if ( ( rectCards.Top + localYCoordinate + row.CardHeight > rectCards.Bottom ) && ( localXCoordinate >= 1 ) )
						break;

					rowElement = this.ExtractRowElementHelper( oldElements, row );
					rowElement.InFirstCardAreaCol = localY == 0;
					rowElement.InFirstCardAreaRow = localXCoordinate == 0;
					rowElement.InLastCardAreaCol = localY == cardAreaUI.TotalColsInCardArea - 1;

					Rectangle bounds = rectCards;
					bounds.X = bounds.X + ( localY * ( cardAreaUI.CardWidth + band.CardSpacingHorizontal ) );
					bounds.Width = cardAreaUI.CardWidth;
					bounds.Y = bounds.Y + localYCoordinate;
					bounds.Height = row.CardHeight;

					// Same horizontal border merging as the fixed layout, without the merged-label
					// case.
					if ( ( localY == 0 &&
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleCardAreaResolved ) &&
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
						0 == band.CardSpacingHorizontal ) ||
						( localY != 0 &&
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
						0 == band.CardSpacingHorizontal ) )
					{
						bounds.X --;
						bounds.Width ++;
					}

					if ( localY == cardAreaUI.TotalColsInCardArea - 1 &&
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleCardAreaResolved ) &&
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
						0 == band.CardSpacingHorizontal )
					{
						bounds.Width ++;
					}

					// The upward shift grows by one for each card in the column that merges with
					// the border above it, as in the fixed layout.
					if ( ( localXCoordinate == 0 && 
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleCardAreaResolved ) &&
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
						0 == band.CardSpacingVertical ) ||
						( localXCoordinate == 0 && band.HeaderVisible &&
						band.Layout.CanMergeAdjacentBorders(band.BorderStyleHeaderResolved) && 
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
						0 == band.CardSpacingVertical ) ||
						( localXCoordinate != 0 &&
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
						0 == band.CardSpacingVertical ) )
					{
						mergeCount ++;
					}

                    bounds.Y -= mergeCount;
                    bounds.Y -= cardAreaUI.CardAreaScrollRegionVerticalOffset;

					rowElement.Rect = bounds;
					this.ChildElements.Add( rowElement );
					
					initialRowIndex ++;
					localXCoordinate ++;

					// The next card starts below this one's height plus the vertical spacing; the
					// merge shift and scroll offset are applied only to each card's final bounds.
					localYCoordinate = localYCoordinate + ( bounds.Height + band.CardSpacingVertical );
				}
			}
		}	

		#endregion PositionChildElements

        #region Region

        #region ClipChildren
        /// <summary>
        /// Returns true if child elements clip their drawing to their parents' clipping region.
        /// </summary>
        protected override bool ClipChildren
        {
            get
            {
                // Children clip their drawing to this region, so cards scrolled partly out of view
                // are cut at its edges.
                return true;
            }
        }

        #endregion ClipChildren

        #region DrawBackColor
        /// <summary>
		/// Draws the element's background color
		/// </summary>
		/// <param name="drawParams">Helper class for drawing</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// we don't want the background color of the scroll region drawn
		}

        #endregion DrawBackColor

        #region DrawImageBackground
        /// <summary>
        /// Draws the element's background image
        /// </summary>
        /// <param name="drawParams">Helper class for drawing</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // we don't want the background image drawn
        }

        #endregion DrawImageBackground

        #endregion Region

		#region CardAreaUIElement
		/// <summary>
		/// Returns the CardAreaUIElement.
		/// <seealso cref="CardAreaUIElement"/>
		/// </summary>
		public CardAreaUIElement CardAreaUIElement
		{
			get
			{
				// Looked up on every read as the nearest CardAreaUIElement ancestor; both layout
				// methods use the result without a null check, so this element must sit under a
				// card area.
				return this.GetAncestor(typeof(CardAreaUIElement)) as CardAreaUIElement;
			} 
		}
		#endregion CardAreaUIElement
	}
}
