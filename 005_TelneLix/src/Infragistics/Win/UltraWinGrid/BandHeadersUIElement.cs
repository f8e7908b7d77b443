using System;

using System.Windows.Forms;
using System.Drawing;
using System.Collections;	
using System.Collections.Generic;
using Infragistics.Shared;
using Win = Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// UI Element representing a region containing band headers
    /// </summary>
	public class BandHeadersUIElement : UIElement
	{
		internal BandHeadersUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Initializes a new <see cref="BandHeadersUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="band">A band for which the header is being positioned.</param>
		/// <param name="forceAlignLeft">Indicates whether alignment should be forced on the left border.</param>
		/// <param name="rowsContext">The rows collection for this header.</param>
		public BandHeadersUIElement( UIElement parent, UltraGridBand band, bool forceAlignLeft, RowsCollection rowsContext )
            : this( parent )
		{
			this.InitializeBand(band, forceAlignLeft, rowsContext, null);
		}

		/// <summary>
		/// Initializes a new <see cref="BandHeadersUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="band">A band for which the header is being positioned.</param>
		/// <param name="forceAlignLeft">Indicates whether alignment should be forced on the left border.</param>
		/// <param name="rowsContext">The rows collection for this header.</param>
		/// <param name="rowContext">The row for which to position the headers.</param>
		public BandHeadersUIElement( UIElement parent, UltraGridBand band, bool forceAlignLeft, RowsCollection rowsContext, UltraGridRow rowContext )
            : this( parent )
		{
			this.InitializeBand(band, forceAlignLeft, rowsContext, rowContext);
		}

		internal void InitializeBand( UltraGridBand band, bool forceAlignLeft, RowsCollection rowsContext, UltraGridRow rowContext)
		{
			this.PrimaryContext = band.Header; 
			this.forceAlignLeft = forceAlignLeft;
			this.rowsContext = rowsContext;
			this.rowContext = rowContext;
		}

		/// <summary>
		/// Gets/sets whether the UIElement will clip its children that lie 
		/// outside its bounds
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				if ( this.Band.UseFixedHeaders )
					return true;
				else
					return base.ClipChildren;
			}
		}

        internal UIElementBorderStyle headerBorderStyle = UIElementBorderStyle.None;

		/// <summary>
		/// Override of GetContext method
		/// </summary>
		/// <param name="type"></param>
		/// <param name="checkParentElementContexts"></param>
		/// <returns></returns>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			// check if the specified type matches that of this element's rowscollection. For band
			// header elements, there may be more than one rows collection as the app can scroll
			// vertically within the band
			//
			if ( type != null )
			{
				// if we are being asked for the RowsCollection, then return it from here - we
				// need to have the way we were created for a ton of things to work properly
				//
				if ( this.rowsContext != null && typeof(RowsCollection) == type )
					return this.rowsContext;

				// if we are being asked for the UltraGridRow, then return that
				//
				if ( this.rowContext != null && typeof ( UltraGridRow ) == type )
					return this.rowContext;

				// if we are being asked for the band
				//
				if ( this.Band != null && typeof ( UltraGridBand ) == type )
					return this.Band;
			}

			return base.GetContext ( type, checkParentElementContexts );
		}


		/// <summary>
		/// Overriden. Returns a flag indicating whether to continue searching for a 
		/// descendant.
		/// </summary>
		/// <param name="type">Type of descendant element being search for</param>
		/// <param name="contexts">List of contexts being searched for</param>
		/// <returns>True to continue looking for a descendant</returns>
		protected override bool ContinueDescendantSearch( Type type, object[] contexts )
		{
			if ( null != contexts )
			{
                // A band headers element cannot be a descendant of rows, cells,
                // other band headers or other rows collections.

                System.Type primaryContextType = this.PrimaryContext != null ? this.PrimaryContext.GetType() : null;
				

                for( int i = 0; i < contexts.Length; i++ )
				{
					object obj = contexts[i];

					if ( null != obj )
					{
						if ( ( obj is UltraGridRow ||
							obj is UltraGridCell ) )
							return false;

						System.Type type1 = obj.GetType();

						// if there is only one header per band, then we can 
						// prune the branch if the this.header band
						// does not match the band we are starting the search with
						//
						if (primaryContextType == type1 &&
							this.PrimaryContext != obj )
							return false;

						if ( type1 == typeof( RowsCollection ) && rowsContext != obj )
							return false;
					}
				}
			}

			return true;
		}


		/// <summary>
		/// The band that owns this BandHeadersUIElement.
		/// </summary>
		public UltraGridBand Band
		{
			get { return ((BandHeader)this.PrimaryContext).Band; }
		}

		private bool RowLayoutDesignerElement
		{
			get
			{
				DataAreaUIElement dataAreaUIElement = (DataAreaUIElement)this.GetAncestor(typeof(DataAreaUIElement));

				if (null != dataAreaUIElement)
					return dataAreaUIElement.RowLayoutDesignerElement;

                return false;
			}
		}

		/// <summary>
		/// Called when the chld elements should be positioned.
		/// </summary>
		/// <remarks>
		/// <p class="body">When this method is called the element's Rect will already have been set.
		/// and the element should size and position itself as well as its children.</p>
		/// </remarks>
		protected override void PositionChildElements()
		{			
			ColScrollRegion csr = ((RowColRegionIntersectionUIElement)this.GetAncestor(typeof(RowColRegionIntersectionUIElement))).ColScrollRegion;
			UltraGridBand band = this.Band;
			UltraGridLayout layout = band.Layout;
			Rectangle rect = this.Rect;
			UIElementsCollection oldChildElementsColl = this.ChildElements;
            
			this.childElementsCollection = null;

			// if the band requires a special row separator then position one
			//
			if ( band.HasSpecialRowSeparatorAfterHeaders )
			{
				Rectangle separatorRect = rect;

				separatorRect.Height = Math.Min( rect.Height, band.SpecialRowSeparatorHeightResolved );
				separatorRect.Y = rect.Bottom - separatorRect.Height;

				rect.Height -= separatorRect.Height;

				if ( separatorRect.Height > 0 )
				{
					SpecialRowSeparatorUIElement separatorElement = (SpecialRowSeparatorUIElement)GridUtils.ExtractExistingElement( oldChildElementsColl, typeof( SpecialRowSeparatorUIElement ), true );

					if ( null == separatorElement )
						separatorElement = new SpecialRowSeparatorUIElement( this );

					separatorElement.Initialize( this.rowsContext );

					separatorElement.Rect = separatorRect;

					this.ChildElements.Add ( separatorElement );
				}
			}
			
			int rowSelectorExtent = band.RowSelectorExtent;


			Rectangle rowSelectorRect = new Rectangle(rect.Left, 
													  rect.Top,
													  rowSelectorExtent,
													  rect.Height);

			RowSelectorHeaderStyle headerStyle = band.RowSelectorHeaderStyleResolved;

			this.usingFixedHeaders = band.UseFixedHeaders;

            UIElementBorderStyle headerBorderStyle = band.BorderStyleHeaderResolved;

            this.headerBorderStyle = headerBorderStyle;

			// if there is no column scroll region, return
			//
			// don't exit when this is a designer element
			if ( false == this.RowLayoutDesignerElement && null == csr )
				return;


			Rectangle rectHdr = new Rectangle(0, 0, 0, 0);

			bool bGroupVisible = false;
			bool bCroppingHeader = false;
			int headerHeight = RowLayoutDesignerElement ? 0 : band.Header.GetBandHeaderHeight();


			RowColRegionIntersectionUIElement rce = (RowColRegionIntersectionUIElement)this.GetAncestor(typeof(RowColRegionIntersectionUIElement));

			// put headers across
			//
			int leftForLastCroppedHeader = 0;

			// keep track of the right edge of the fixed headers
			// so we don't overlap non-fixed headers on top of them
			// 
			int rightFixedHeaderEdge = 0;

            
			// If we are inside the RowLayoutDesigner, don't position the band header
			// because the RowLayoutDesigner has its own header elements that are
			// not controlled by the layout manager
			//
			if ( false == this.RowLayoutDesignerElement )
			{
				// If we are in Outlook style and the entire vertical band
				// headers area is being treated as a fixed area, then the 
				// Element Left position should remain at the left edge
				// of the column scrolling region
				//
				int forceAlignLeftOffset = 0;

				if ( this.forceAlignLeft )
				{
					forceAlignLeftOffset = rce.ColScrollRegion.GetBandOrigin( band );
					
					// When groupByRows are displayed, the band headers always
					// start after the pre-row area, so factor in this extent
					//
					if ( layout.Rows.IsGroupByRows )
						forceAlignLeftOffset += band.PreRowAreaExtent;
				}
				else
				{
					// When headers are shared across groupbyrows, or in Outlook style with
					// fixed headers, offset the headers by the extent of the connectors
					//
					if ( HeaderPlacement.OncePerGroupedRowIsland == band.HeaderPlacementResolved
						|| ( layout.ViewStyleImpl.IsOutlookGroupBy && layout.ViewStyleImpl.BandHasFixedHeaders( band ) ) ) 
					{
                        forceAlignLeftOffset += layout.ViewStyleImpl.CalcGroupByConnectorsExtent( band );
					}
				}

				rowSelectorRect.Width = rowSelectorRect.Width + forceAlignLeftOffset;

				// if the first column extends over the row selectors
				// then have the band headers fill in the area
				// next to the row selectors
				//
				if ( RowSelectorHeaderStyle.ExtendFirstColumn == headerStyle )
				{
					leftForLastCroppedHeader = forceAlignLeftOffset;
				}

				// Only account for merged borders if we are displaying
				// the header - don't extend if this is the icon area
				if (band.HeaderVisible)
				{
					if (band.CardView)
					{
						rectHdr = rect;
					}
					else
					{
						rectHdr.Y = rect.Top;
						rectHdr.X = band.Header.GetOnScreenOrigin( csr, band.HasRowSelectors );
						rectHdr.Height = headerHeight;
						rectHdr.Width = band.Header.GetExtent( csr );

						if ( RowSelectorHeaderStyle.ExtendFirstColumn != headerStyle )
						{
							rectHdr.X += rowSelectorExtent;
							rectHdr.Width -= rowSelectorExtent;
						}

						rectHdr.X -= leftForLastCroppedHeader;
						rectHdr.Width += leftForLastCroppedHeader;

						if ( rectHdr.Right < rect.Right )
							rectHdr.Width += rect.Right - rectHdr.Right;

						// Only keep the header extended to the left when it is not
						// left aligned, so the text stays visible
						//
						if ( rectHdr.Left < rect.Left )
						{
							Infragistics.Win.AppearanceData appData = new Infragistics.Win.AppearanceData();
							Infragistics.Win.AppearancePropFlags flags = Win.AppearancePropFlags.TextHAlign;
							band.Header.ResolveAppearance( ref appData, flags );

							if ( HAlign.Left == appData.TextHAlign )
							{
								rectHdr.Width -= rect.Left - rectHdr.Left;
								rectHdr.X = rect.Left;
							}
						}
						

						if ( layout.CanMergeAdjacentBorders( headerBorderStyle ) )
						{
							// see if the top of this header element is the 
							// same as the top of our parent element, and if it is
							// then we can extend the header by a pixel because 
							// the drawing of the component we are in is most likely
							// not getting invalidated by we are then overlapping 
							// pixels that are already drawn and we get the biggified 
							// border merging effect
							if ( this.Parent.Rect.Top == rect.Top && layout.IsDisplayLayout )
							{
								rectHdr.Y -= 1;
								rectHdr.Height += 1;
							}

							// if the band has the header merged with a group then we want
							// to offset the border because the column header is going to start
							// 1 pixel in for the anti-aliasing
							//
							if ( band.ColHeadersVisibleInSeparateAreaResolved ||
								 ( band.GroupsDisplayed && band.GroupHeadersVisibleInSeparateAreaResolved ) )
							{
								rectHdr.Height += 1;
							}

							if ( this.Parent.Rect.Left == rect.Left )
							{
								rectHdr.X -= 1;
								rectHdr.Width += 1;
							}

							if ( this.Parent.Rect.Right == rect.Right )
							{
								rectHdr.Width += 1;
							}
						}
					}

					HeaderUIElement headerElem = (HeaderUIElement)this.AddElementHelper(oldChildElementsColl, typeof(HeaderUIElement), rectHdr, band.Header, false, true);
					if (headerElem != null)
						headerElem.InternalSetClipSelfRegion( Rectangle.Empty );
				}
			}
			
			//	if cardview then exit							
			if (band.CardView)
				return;				        

            // If we are using row layout we need to layout what we would draw for
            // the headers differently
            //
            if (band.UseRowLayoutResolved)
            {   
                {
                    // we are gonna create a specialty rectangle here because we
                    // don't want to adjust for the fixed headers or the header border
                    // styles
                    //
                    Rectangle rectHeaderArea = rect;
                    rectHeaderArea.Y = rectHeaderArea.Y + headerHeight;
                    rectHeaderArea.Height = rect.Bottom - rectHeaderArea.Y;

                    // Exempt the fixed header extent from the origin delta
					if ( band.UseFixedHeaders && null != csr )
					{
						int fixedHeaders_ElementOrigin_Delta = band.GetFixedHeaders_OriginDelta(csr);
						rectHeaderArea.X -= fixedHeaders_ElementOrigin_Delta;
						rectHeaderArea.Width += fixedHeaders_ElementOrigin_Delta;
					}

                    LayoutContainerHeaderArea containerHeaderArea = band.GetCachedLayoutContainerHeaderArea();

                    // based on settings available from header/band, get the proper area for the container
                    // inside this elements rect.  Headers can get placed on top or the the bottom of this
                    // area too - that is something for the layout manager to decide
                    //
                    containerHeaderArea.Initialize( band, rectHeaderArea, this, oldChildElementsColl );
					
                    band.HeaderLayoutManager.LayoutContainer( containerHeaderArea, null );

                    if ( RowSelectorHeaderStyle.SeparateElement == headerStyle
                        || RowSelectorHeaderStyle.ColumnChooserButton == headerStyle 
                        || RowSelectorHeaderStyle.ColumnChooserButtonFixedSize == headerStyle)
                        this.AddRowSelectorHeaderElement( oldChildElementsColl, rowSelectorRect );
                }


                return;
            }

			if ( null == csr )
				return;

            VisibleHeadersCollection visLocHeaders = csr.VisibleHeaders;
			int i = 0;
			int count = visLocHeaders.Count;
			bool  bIsRightFixedHeaderSeparatorAlreadyAdded = false;
       
            for (; i < count; i++)
            {
                VisibleHeader visHdr = visLocHeaders[i];

                if (visHdr.Header == null)
					continue;

                if ( visHdr.Header.Band != band )
                {
					// just break if we have already passed over our header
					//
					if ( bGroupVisible )
						break;
					else
						continue;
                }

                // at this point, we know that we have found headers for the
                // band that we are looking at - set this flag so that when
                // we run into headers for other bands, we can exit the loop early
                //
                bGroupVisible = true;

                // see if this header is a group header
                //
                bool bGroupHdrMatch = false;
                bool bColHdrMatch = false;

				if ( visHdr.Header.IsGroup )
					bGroupHdrMatch = true;
				else
					bColHdrMatch = true;


                // grouphdr - TOP link
                if ( bGroupHdrMatch )
                {
                    rectHdr.Y = rect.Top + headerHeight;
					rectHdr.Height = band.GroupHeaderHeight;
                }
                // colhdr - BOTTOM link
                if ( bColHdrMatch )
                {
                    rectHdr.Y = rect.Top + headerHeight + band.GroupHeaderHeight;
                    rectHdr.Height = rect.Height - (headerHeight + band.GroupHeaderHeight );
                }

				rectHdr.X = visHdr.Header.GetOnScreenOrigin( csr, true );
				rectHdr.Width = visHdr.Header.Extent;

                // extend the header to fill the space if our extent of all the headers is
				// less than the band's width and this is the last header in this band.
				//            
				if ( visHdr.Header.LastItem && layout.AutoFitExtendLastColumn )
				{
					// extend the header rect appropriately if there is space
					//
					if ( rectHdr.Right < rect.Right )
						rectHdr.Width += rect.Right - rectHdr.Right;
				}

				bCroppingHeader = false;

                if (visHdr.Header.FirstItem)
                {
                    rectHdr.X -= leftForLastCroppedHeader;
                    rectHdr.Width += leftForLastCroppedHeader;

					// set this flag so that we can offset the header because of the border
					// merge bugs
					//
					if ( 0 < band.PreRowAreaExtent && false == band.HeaderVisible )
					{
						bCroppingHeader = true;
					}
                }

				bool headersInSeparateArea = visHdr.Header.IsGroup
					? band.GroupHeadersVisibleInSeparateAreaResolved
					: band.ColHeadersVisibleInSeparateAreaResolved;

				if ( headersInSeparateArea )
				{
					if ( layout.CanMergeAdjacentBorders( headerBorderStyle ) )
					{
						if ( !visHdr.Header.FirstItem ||
							( this.Parent.Rect.Left == rect.Left && layout.IsDisplayLayout ) )
						{
							rectHdr.X -= 1;
							rectHdr.Width += 1;
						}

						// drag the headers up to intersect with the main container's border
						if ( this.Parent.Rect.Top == rect.Top &&
							( layout.IsDisplayLayout || band.HeaderVisible ) &&
							layout.GroupByBox.HiddenResolved )
						{
							rectHdr.Y -= 1;
							rectHdr.Height += 1;
						}
					}

					HeaderUIElement hdrElem = null;

					// If the using fixed headers flag is set, then check to see if
					// the header is fixed
					//
					bool fixedCroppedWidth = false;

					if ( this.usingFixedHeaders )
					{
						fixedCroppedWidth = band.IsHeaderFixed( csr, visHdr.Header );

						if ( false == fixedCroppedWidth && rectHdr.Right <= rightFixedHeaderEdge )
							continue;
					}

					if ( RowSelectorHeaderStyle.ExtendFirstColumn != headerStyle &&
						visHdr.Header.FirstItem )
					{
						rectHdr.X += rowSelectorExtent;
						rectHdr.Width -= rowSelectorExtent;
					}

					hdrElem = (HeaderUIElement)this.AddElementHelper(oldChildElementsColl, typeof(HeaderUIElement), rectHdr, visHdr.Header, false, bCroppingHeader);

					// ok, now add an offset header to the left of the
					// first header fixed on the right as a separator
                    //
					if ( !bIsRightFixedHeaderSeparatorAlreadyAdded && 
						 this.usingFixedHeaders && 
						 band.IsHeaderFixed( csr, visHdr.Header ) &&
						 visHdr.Header.FixOnRightResolved )
                    {
						Rectangle headerRect = rectHdr;
						headerRect.X -= 3;    // the separator is 3 pixels wide and sits to the left of the header
						headerRect.Width = 3;

                        this.AddElementHelper(oldChildElementsColl, typeof(HeaderUIElement), headerRect, visHdr.Header, true, bCroppingHeader);

						bIsRightFixedHeaderSeparatorAlreadyAdded = true;
                    } 
 
					// for optimal efficiency, we are only gonna recalc the header
					// region when we are cutting it off.
					// 
					if (hdrElem != null )
					{
						Rectangle headerRegionRect = Rectangle.Empty;

						if ( this.usingFixedHeaders )
						{
							if ( rectHdr.Left < rightFixedHeaderEdge && ! fixedCroppedWidth )
							{
								headerRegionRect = rectHdr;
								headerRegionRect.Width = headerRegionRect.Right - rightFixedHeaderEdge;
								headerRegionRect.X = rightFixedHeaderEdge;

								if ( headerRegionRect.Width <= 0 )
								{
									this.ChildElements.Remove( hdrElem );
									continue;
								}
							}
							
							if ( fixedCroppedWidth )
								rightFixedHeaderEdge = Math.Max ( rightFixedHeaderEdge, hdrElem.Rect.Right );

						}
						hdrElem.InternalSetClipSelfRegion( headerRegionRect );
					}
				}

				// we need to add group and column headers with the same for loop
				// to achieve the proper Z order (otherwise header UI elements of one row
				// overlap with the next row)!
				if (visHdr.Header.IsGroup && band.ColHeadersVisibleInSeparateAreaResolved)
				{
					if ( !headersInSeparateArea )
					{
						if (RowSelectorHeaderStyle.ExtendFirstColumn != headerStyle &&
							visHdr.Header.FirstItem)
						{
							rectHdr.X += rowSelectorExtent;
							rectHdr.Width -= rowSelectorExtent;
						}
					}

					IEnumerable<UltraGridColumn> colsCol = visHdr.Header.Group.ColumnsResolved;
					
					if (colsCol != null)
					{
						// get the column headers according to the level specified by the visible header
						// and display them as child elements
						//
						int colCount = band.GetColumnHeaderHeight();

						Rectangle tempRect = new Rectangle(0,0,0,0);

                        int columnCount = -1;

                        foreach (UltraGridColumn col in colsCol)
                        {
                            columnCount++;

							// skip hidden columns
							if (!col.HiddenResolved)
							{				
								// calc the rect
								//
								Rectangle tempHeight = new Rectangle(0,0,0,0);
								col.CalculateHeaderRect(ref tempRect, ref tempHeight, colCount);

								tempRect.Offset(rectHdr.Left + col.RelativeOrigin, rectHdr.Bottom);


                                #region Pre-Scrolling Header Extending


								if ( visHdr.Header.FirstItem )
									if ( columnCount == 0 )					
										tempRect.Width += leftForLastCroppedHeader;
									else
										tempRect.X += leftForLastCroppedHeader;

                                if ( visHdr.Header.LastItem && col.LastItemInLevel && layout.AutoFitExtendLastColumn )
                                {
                                    // extend the header rect appropriately if we can
									//
									if ( tempRect.Right < rect.Right )
										tempRect.Width += rect.Right - tempRect.Right;
                                }	
                                #endregion //Pre-Scrolling Header Extending

								
								// Offset the column header so its borders merge with the
								// borders of the adjacent elements.
								//
								if ( layout.CanMergeAdjacentBorders( headerBorderStyle ) )
								{
									if (!(visHdr.Header.FirstItem && col.FirstItemInLevel) ||
										this.Parent.Rect.Left == rect.Left )
									{
										if ( !headersInSeparateArea )
											tempRect.X -= 1;

                                        tempRect.Width += 1;
									}

									Rectangle rectParent = this.Parent.Rect;

                                    if (rectParent.Top == rect.Top 
										|| band.GroupHeadersVisibleInSeparateAreaResolved 
										|| col.LevelResolved > 0   )
                                    {
										tempRect.Y -= 1;
										tempRect.Height += 1;	
                                    }
								}
                                
								// We need to make sure that columns that can scroll horizontally don't interfere
								// with column that can't be scrolled horizontally. We need to do this thing
								// from within the same loop that adds the regular header elements because
								// we need to get the top most header element behind the clipping area
								// that is shown on top of the scrolling header.
								//
								{
									bool fixedCroppedWidth = false;

									if ( this.usingFixedHeaders )
									{
										fixedCroppedWidth = band.IsHeaderFixed( csr, col.Header );

										if ( false == fixedCroppedWidth && tempRect.Right <= rightFixedHeaderEdge )
											continue;
									}

									if (RowSelectorHeaderStyle.ExtendFirstColumn != headerStyle)
									{
										if ( col.Header.FirstItem )
											tempRect.Width -= rowSelectorExtent;
										else if ( visHdr.Header.FirstItem )
											tempRect.X -= rowSelectorExtent;
									}
                                			
									HeaderUIElement hdrElem = (HeaderUIElement)this.AddElementHelper(oldChildElementsColl, typeof(HeaderUIElement), tempRect, col.Header, false, 
                                        bCroppingHeader && false == band.GroupHeadersVisibleInSeparateAreaResolved);
                                    
									// For optimal efficiency, we are only gonna recalc the header
									// region when we are cutting it off.
									// 
									if (hdrElem != null )
									{
										Rectangle headerRegionRect = Rectangle.Empty;
										if ( this.usingFixedHeaders )
										{
											if ( tempRect.Left < rightFixedHeaderEdge && ! fixedCroppedWidth )
											{
												headerRegionRect = tempRect;
												headerRegionRect.Width = headerRegionRect.Right - rightFixedHeaderEdge;
												headerRegionRect.X = rightFixedHeaderEdge;

												if ( headerRegionRect.Width <= 0 )
												{
													this.ChildElements.Remove( hdrElem );
													continue;
												}	
											}

											if ( fixedCroppedWidth )
												rightFixedHeaderEdge = Math.Max( rightFixedHeaderEdge, hdrElem.Rect.Right );
										}
            
										hdrElem.InternalSetClipSelfRegion( headerRegionRect );
									}
								}
                                bCroppingHeader = false;
                            }
                        }
                    } 
                }                
            }

            // add the row selector header element
			//
			if ( RowSelectorHeaderStyle.SeparateElement == headerStyle
				|| RowSelectorHeaderStyle.ColumnChooserButton == headerStyle
				|| RowSelectorHeaderStyle.ColumnChooserButtonFixedSize == headerStyle)
			{
				this.AddRowSelectorHeaderElement( oldChildElementsColl, rowSelectorRect ); 
			}
		}
		
		internal UIElement AddElementHelper( UIElementsCollection oldList, Type type, Rectangle rect, HeaderBase header, bool isRightFixedHeaderSeparator, bool bDrawHeaderCut )
		{
			// we don't want the elements all stacked up on top
			//
			if ( false == rect.IntersectsWith(this.rectValue) )
			{
				return null;
			}

			HeaderUIElement newElement = (HeaderUIElement)UIElement.ExtractExistingElement( oldList, typeof(HeaderUIElement), true );

			if ( null == newElement )
			{
				newElement = new HeaderUIElement( this );
			}

			newElement.InitializeHeader(header, isRightFixedHeaderSeparator);
			newElement.Rect = rect;

            if (newElement != null)
				this.ChildElements.Add ( newElement );

            return newElement;
		}

		internal UIElement AddRowSelectorHeaderElement( UIElementsCollection oldList, Rectangle rect )
		{
			// we don't want the elements all stacked up on top
			//
			if ( false == rect.IntersectsWith(this.rectValue) )
			{
				return null;
			}

			RowSelectorHeaderUIElement newElement = (RowSelectorHeaderUIElement)UIElement.ExtractExistingElement( oldList, typeof(RowSelectorHeaderUIElement), true );

			if ( null == newElement )
			{
				newElement = new RowSelectorHeaderUIElement( this );
			}
				
			newElement.Rect = rect;

            if (newElement != null)
				this.ChildElements.Add ( newElement );

            return newElement;
		}

		/// <summary>
		/// Overriden. Draws the element's BackColor
		/// </summary>
		/// <param name="drawParams">Object containing parameters for drawing the UI element.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// do nothing
		}

		/// <summary>
		/// Overriden. Draws the element's Image
		/// </summary>
		/// <param name="drawParams">Object containing parameters for drawing the UI element.</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// don't allow image to be drawn
		}

	
		/// <summary>
		/// Overriden. Returns the element's BorderStyle.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Overriden. Returns the element's BorderSides.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return default(Border3DSide);
			}
		}

		internal Rectangle GetRowLayoutAreaRect()
		{
			UltraGridBand band = this.Band;
			Rectangle rect = this.Rect;

			// If we are inside the RowLayoutDesigner, there is no band header
			// because the RowLayoutDesigner has its own header elements that are
			// not controlled by the layout manager
			//
			int headerHeight = this.RowLayoutDesignerElement ? 0 : band.Header.GetBandHeaderHeight();

            {
                // we are gonna create a specialty rectangle here because we
                // don't want to adjust for the fixed headers or the header border
                // styles
                //
                Rectangle rectHeaderArea = rect;
                rectHeaderArea.Y += headerHeight;
                rectHeaderArea.Height = rect.Bottom - rectHeaderArea.Y;

                if ( band.HasSpecialRowSeparatorAfterHeaders )
				{
					rectHeaderArea.Height -= Math.Min( rectHeaderArea.Height, band.SpecialRowSeparatorHeightResolved );
				}

				ColScrollRegion csr = ((RowColRegionIntersectionUIElement)this.GetAncestor(typeof(RowColRegionIntersectionUIElement))).ColScrollRegion;

                // Exempt the fixed header extent from the origin delta
				if ( band.UseFixedHeaders && null != csr )
				{
					int fixedHeaders_ElementOrigin_Delta = band.GetFixedHeaders_OriginDelta(csr);
					rectHeaderArea.X -= fixedHeaders_ElementOrigin_Delta;
					rectHeaderArea.Width += fixedHeaders_ElementOrigin_Delta;
				}

                rectHeaderArea = LayoutContainerHelper.GetContainerRectHelper( this.Band, rectHeaderArea, 
                    UIElementBorderStyle.None, // no extra insets because header cells actually draw them themselves
                    band.BorderStyleHeaderResolved );
                

                return rectHeaderArea;
            }
		}

		#region Clipping

		internal void InternalSetClipSelfRegion( Rectangle clipSelfRect )
		{
			this.clipSelfRect = clipSelfRect;
		}

		protected override bool ClipSelf
		{
			get
			{
				return ! this.clipSelfRect.IsEmpty;
			}
		}

		public override Region Region
		{
			get
			{
				return this.clipSelfRect.IsEmpty ? base.Region : new Region ( this.clipSelfRect );
			}
		}

		public override void Offset( int deltaX, int deltaY, bool recursive )
		{
			if ( false == this.clipSelfRect.IsEmpty )
				this.clipSelfRect.Offset( deltaX, deltaY );

			base.Offset( deltaX, deltaY, recursive );
		}

		/// <summary>
		/// Returns intersection between the invalid rect and this element's clip rect, or the
        /// base result if no clip rect is set.
		/// </summary>
		/// <param name="invalidRect">Externally provided invalid region (client area coordinates)</param>
		/// <returns>Internal invalid region (control coordinates).</returns>
		protected override System.Drawing.Rectangle IntersectInvalidRect(System.Drawing.Rectangle invalidRect)
		{
			return this.clipSelfRect.IsEmpty ? base.IntersectInvalidRect ( invalidRect ) : Rectangle.Intersect ( invalidRect, this.clipSelfRect );
		}

		#endregion //Clipping


        #region Instance Variables

        private RowsCollection rowsContext;
		private UltraGridRow rowContext;
		private bool forceAlignLeft;
		internal bool usingFixedHeaders;

		// Clipping.
		//
		private Rectangle clipSelfRect;		

        #endregion Instance Variables
    }
}
