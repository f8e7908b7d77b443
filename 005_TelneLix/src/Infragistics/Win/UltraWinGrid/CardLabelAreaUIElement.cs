using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Win;
using System.Windows.Forms;

using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// An element used to represent the area where card labels are displayed in card-view mode.
	/// </summary>
	/// <seealso cref="UltraGridCardSettings.LabelWidth"/>
	public class CardLabelAreaUIElement : AdjustableUIElement
	{
		private bool inFirstCardAreaRow;

		#region CardLabelAreaUIElement constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"></param>
		public CardLabelAreaUIElement( UIElement parent ) : base( parent, true, false ) 
		{
		}
		#endregion // CardLabelAreaUIElement constructor

		#region ApplyAdjustment

		/// <summary>
		/// Applies an adjustment to the layout
		/// </summary>
		/// <param name="delta">Describes how much the element has moved</param>
		public override void ApplyAdjustment( Point delta )
		{
			UltraGridCardSettings cardSettings = this.Band.CardSettings;

			Rectangle rect = this.Rect;
			cardSettings.LabelWidth = rect.Width + delta.X;

			this.ControlElement.DirtyChildElements();
		}

		#endregion // ApplyAdjustment

		#region ClipChildren

		/// <summary>
		/// Gets a value that indicates whether rendering for an element should be clipped to its client rectangle.
		/// </summary>
		/// <remarks>
		/// <p class="body">The getter of this property always returns true for objects derived from <see cref="ClipChildrenUIElementBase"/>, certain objects derived 
		/// from <see cref="ScrollableUIElementBase"/>, and other elements that need such functionality.</p>
		/// </remarks>
		/// <value>Returns true if the element's child elements should be clipped to the element's client rectangle.</value>
		protected override bool ClipChildren
		{
			get
			{ 
				return true;
			}
		}

		#endregion // ClipChildren

		#region InitAppearance

        /// <summary>
        /// Resolve the appearance of the element.
        /// </summary>
        /// <param name="appearance">AppearanceData object</param>
        /// <param name="requestedProps">Structure identifying the properties that are being requested</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            ResolveAppearanceContext context = new ResolveAppearanceContext(typeof(HeaderBase), requestedProps);
			UltraGridBand band = this.Band;
			if ( band != null )
			{
				// set the role of the appearance context to that of the card label area.  
				context.Role = StyleUtils.GetRole( band, StyleUtils.Role.CardLabelArea, out context.ResolutionOrder );
				band.ResolveAppearance( ref appearance, ref context );
			}

		}
		#endregion // InitAppearance

		#region OnElementAdjustmentStart

		/// <summary>
		/// Called before adjustment has started.
		/// </summary>
		/// <param name="isUpDownAdjustment">Indicates if the up/down adjustment is possible</param>
		/// <param name="initialUpDownAdjustmentPointInBottomBorder">Indicates if the up/down adjustment point is in the bottom border</param>
		/// <param name="isLeftRightAdjustment">Indicates if the left/right adjustment is possible</param>
		/// <param name="initialLeftRightAdjustmentPointInRightBorder">Indicates if the left/right adjustment is possible</param>
		protected override void OnElementAdjustmentStart( 
			bool isUpDownAdjustment,
			bool initialUpDownAdjustmentPointInBottomBorder,
			bool isLeftRightAdjustment,
			bool initialLeftRightAdjustmentPointInRightBorder )
		{
			if ( this.CardAreaElement.Band.Layout.ActiveCell != null )
				this.CardAreaElement.Band.Layout.ActiveCell.ExitEditMode( );
		}

		#endregion // OnElementAdjustmentStart

		#region SupportsLeftRightAdjustmentsFromRightBorder

		/// <summary>
		/// Indicates whether this element supports adjustments on its right border. 
		/// </summary>
		protected override bool SupportsLeftRightAdjustmentsFromRightBorder
		{
			get
			{ 
				if ( this.Band.UseRowLayoutResolved )
					return false;

				if ( this.Band.CardSettings.AllowLabelSizing )
					return true;

				return false;
			}
		}
		#endregion // SupportsLeftRightAdjustmentsFromRightBorder

		#region UIRole

        /// <summary>
        /// Returns the associated <see cref="Infragistics.Win.AppStyling.UIRole"/> object
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get { return StyleUtils.GetRole(this.Band, StyleUtils.Role.CardLabelArea); }
        }

        #endregion // UIRole

        #region PositionChildElements

        /// <summary>
        /// Positions the child elements of this element.
        /// </summary>
        protected override void PositionChildElements()
		{
			// Is cardLabelArea LayoutManager activated (Note: RowLayoutStyle is subject to change
			// during an initialize or after initialize) 
			// although it represents a chunk of the layout grid it is really a child container and resides under the card area
			if ( this.Band.UseRowLayoutResolved )
			{
				UltraGridBand band = this.Band;
				UIElementsCollection existingElements = this.childElementsCollection;
				this.childElementsCollection = null;
				LayoutContainerCardLabelArea labelArea = band.GetCachedLayoutContainerCardLabelArea();
				// initialize the layout container for this element
				labelArea.Initialize( band, Rect, this, existingElements );
				// Position the elements by invoking the LayoutManager's LayoutCainer() method passing the element container
				band.HeaderLayoutManager.LayoutContainer( labelArea, null );
				
				return;
			}

			bool canMergeBorders = this.Band.Layout.CanMergeAdjacentBorders( this.Band.BorderStyleHeaderResolved );
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			HeaderBase lastCardLabel = this.RowElement != null 
				? this.Band.GetLastDisplayableCardLabel( this.RowElement.Row ) 
				: null;

			Rectangle rc = new Rectangle();
			int top = 0;

			bool isFirstItem = true;

			// add label elements
			HeaderBase tmpHeader = null;
			for ( int i = 0; i < this.Band.OrderedHeaders.Count; i++ )
			{
				tmpHeader = this.Band.OrderedHeaders[i];

				if ( tmpHeader == null || tmpHeader.Hidden )
					continue;

				if ( tmpHeader.IsGroup )
				{
					IEnumerable<UltraGridColumn> columns = tmpHeader.Group.ColumnsResolved;
					if ( columns == null )
						continue;

					foreach( UltraGridColumn col in columns )
					{
						if ( col.Header.Hidden )
							continue;

						if ( this.RowElement != null &&
							this.CardAreaElement.VariableHeight &&
							false == col.ShouldCellValueBeDisplayedInCard( this.RowElement.Row ) )
							continue;

						rc = this.RectInsideBorders;
						rc.Y = top + this.Rect.Top;
						rc.Height = col.CardCellHeight;
						top += rc.Height;

						this.AddLabelElementHelper( oldElements, 
							rc,
							col.Header,
							canMergeBorders,
							isFirstItem,
							lastCardLabel != null 
								? col.Header.Equals( lastCardLabel ) 
								: col.LastItem && tmpHeader.LastItem,
							false);

						isFirstItem = false;
					}

					continue;
				}

				UltraGridColumn column = tmpHeader.Column;

				if ( this.RowElement != null &&
					this.CardAreaElement.VariableHeight &&
					false == column.ShouldCellValueBeDisplayedInCard( this.RowElement.Row ) )
					continue;

				rc = this.RectInsideBorders;
				rc.Y = top + this.Rect.Top;
				rc.Height = column.CardCellHeight;
				top += rc.Height;

				this.AddLabelElementHelper( oldElements, 
					rc,
					tmpHeader,
					canMergeBorders,
					isFirstItem,
					lastCardLabel != null 
						? tmpHeader.Equals( lastCardLabel ) 
						: tmpHeader.LastItem, 
					false );

				isFirstItem = false;
			}
		}
		#endregion // PositionChildElements

		#region AddLabelElementHelper

		/// <summary>
		/// Adds a label element using the specified rect and header. 
		/// </summary>
		/// <param name="oldElements">Collection of child elements</param>
		/// <param name="rcElement">Element rectangle</param>
		/// <param name="header">Header used to initialize label element</param>
		/// <param name="overlapTopLabelBorder">Indicates whether this element overlaps its top label border</param>
		/// <param name="isFirstItem">Indicates if this element is the first item in a card area</param>
        /// <param name="isLastItem">Indicates if this element is the last item in a card area</param>
        /// <param name="rowLayoutMode"></param>
        internal void AddLabelElementHelper( UIElementsCollection oldElements, 
			Rectangle rcElement, 
			HeaderBase header, 
			bool overlapTopLabelBorder, 
			bool isFirstItem,
            bool isLastItem,
            bool rowLayoutMode)
		{
            CardLabelUIElement labelElement = (CardLabelUIElement)UIElement.ExtractExistingElement(oldElements, typeof(CardLabelUIElement), true);

			if(null == labelElement ) 
				labelElement = new CardLabelUIElement(this);

            if ( !rowLayoutMode )
			    this.AdjustElementRectForBorderOverlap(ref rcElement, overlapTopLabelBorder,isFirstItem,isLastItem);

			labelElement.Rect = rcElement;
			labelElement.InitializeHeader(header);

			this.ChildElements.Add(labelElement);

		}

		#endregion // AddLabelElementHelper

		#region AdjustElementRectForBorderOverlap

		private void AdjustElementRectForBorderOverlap(ref Rectangle rcElement, bool overlapTopLabelBorder,bool isFirstItem, bool isLastItem)
		{
			UltraGridLayout layout = this.Band.Layout;

			bool mergeRowBorders = layout.CanMergeAdjacentBorders( this.Band.BorderStyleRowResolved );
			bool mergeCardAreaBorders = layout.CanMergeAdjacentBorders( this.Band.BorderStyleCardAreaResolved );
			bool mergeHeaderBorders = layout.CanMergeAdjacentBorders( this.Band.BorderStyleHeaderResolved );
			bool showCaption = this.Band.CardSettings.ShowCaption;
			bool mergedCardLabels = this.Band.CardSettings.StyleResolved == CardStyle.MergedLabels;
			bool inFirstRow = this.InFirstCardAreaRow;
			int cardSpacingVertical = this.Band.CardSpacingVertical;
			int cardSpacingHorizontal = this.Band.CardSpacingHorizontal;

			if (overlapTopLabelBorder)
			{
				if (mergedCardLabels && !showCaption && !mergeCardAreaBorders && mergeRowBorders)            
					rcElement.Height++;

				// for Card area
				else if (mergedCardLabels && !showCaption && mergeCardAreaBorders && mergeRowBorders && cardSpacingVertical != 0)            
					rcElement.Height++;

				else if (!mergedCardLabels && !showCaption && mergeRowBorders)
				{
					rcElement.Y--;
					rcElement.Height++;
				}
                else if (isFirstItem && inFirstRow && !showCaption && mergeCardAreaBorders && !mergeRowBorders && cardSpacingVertical != 0)
                {
                    // the rect is left as it is
                }
				else if (isFirstItem && !inFirstRow && !showCaption && mergeCardAreaBorders && mergedCardLabels && cardSpacingVertical == 0)				
				{
					rcElement.Y--;
					rcElement.Height++;
				}
				else if (!showCaption && mergeCardAreaBorders && (!isFirstItem  || inFirstRow))
				{
					rcElement.Y--;
					rcElement.Height++;
				}
				else if (!isFirstItem && !inFirstRow && !showCaption && mergeHeaderBorders)
				{
					rcElement.Y--;
					rcElement.Height++;
				}
				
				else if (!inFirstRow && mergedCardLabels && !showCaption && !mergeCardAreaBorders && cardSpacingVertical == 0)
				{
					rcElement.Y--;
					rcElement.Height++;
				}
				else if (!inFirstRow && !mergedCardLabels && !showCaption && !mergeRowBorders && cardSpacingVertical == 0)
				{
					rcElement.Y--;
					rcElement.Height++;
				}
					// for Card area
				else if (!isFirstItem)
				{
					rcElement.Y--;
					rcElement.Height++;
				}
				else if (isFirstItem && !showCaption && mergeHeaderBorders &&
						!mergeRowBorders && !mergeCardAreaBorders && inFirstRow && cardSpacingVertical == 0 && this.Band.HeaderVisible)
				{
					rcElement.Y--;
					rcElement.Height++;
				}
			}

			if (isLastItem)
			{
				if (!mergedCardLabels && mergeHeaderBorders && mergeRowBorders)
					rcElement.Height++;

				// Incremenet the height of the label when it does not merge its borders,
				// includes a card caption, card spacing is 0, and the row does not merge
				// its borders. In this case, there is an extra pixel at the bottom of the merge
				// labels and it looks bad. If we increment the height, that extra pixel will 
				// overlap the row and look better.
                else if (mergedCardLabels && mergeRowBorders)
                    rcElement.Height++;
            }

			if (!mergedCardLabels && mergeHeaderBorders && mergeRowBorders)
			{
				rcElement.X--;
				rcElement.Width++;
			}
			// for Card area
			else if (!mergedCardLabels && mergeHeaderBorders && mergeCardAreaBorders && cardSpacingHorizontal == 0)
			{
				rcElement.X--;
				rcElement.Width++;
			}
		}
		#endregion // AdjustElementRectForBorderOverlap

		#region CardAreaElement

		internal CardAreaUIElement CardAreaElement 
		{
			get
			{ 
				return this.GetAncestor( typeof(CardAreaUIElement) ) as CardAreaUIElement;
			}
		}

		#endregion // CardAreaElement

		#region Band

		internal UltraGridBand Band 
		{
			get
			{ 
				CardAreaUIElement cardAreaElement = this.CardAreaElement;

				if ( cardAreaElement != null )
					return cardAreaElement.Band;

				return null;
			}
		}

		#endregion // Band

		#region InFirstCardAreaRow

		internal bool InFirstCardAreaRow
		{
			get { return this.inFirstCardAreaRow; }
			set { this.inFirstCardAreaRow = value; }
		}

		#endregion // InFirstCardAreaRow

		#region RowElement

		// Helper property to get the associated RowUIElement
		internal RowUIElementBase RowElement
		{
			get
			{
				return this.GetAncestor( typeof( RowUIElementBase ) ) as RowUIElementBase;
			}
		}

		#endregion RowElement
	}
}
