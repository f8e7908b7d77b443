#region Using directives
using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
#endregion //Using directives

namespace Infragistics.Win.UltraWinGrid
{
	#region GroupByRowUIElement

    /// <summary>
    /// A UIElement to represent row of data which renders an expansion indicator with description.
    /// </summary>
    /// <remarks>
    /// <seealso cref="Infragistics.Win.UIElement"/>
    /// <seealso cref="UltraGridGroupByRow"/>
    /// </remarks>
    public class GroupByRowUIElement : UIElement
    {
        /// <summary>
        /// The amount of space between the expansion indicator and the description.
        /// </summary>
        internal const int GROUP_BY_EXPANSION_INDICATOR_SPACING = 2;

        /// <summary>
        /// The width and height of the expansion indicator.
        /// </summary>
        internal const int EXPANSION_INDICATOR_WIDTH = 11;
		
        /// <summary>
        /// The indent used for group-by rows.
        /// </summary>
        internal const int GROUP_BY_INDENT = 15;

        /// <summary>
        /// The last mouse down MouseButton field
        /// </summary>
        private MouseButtons lastMouseDownButton = MouseButtons.None;

		internal Rectangle lastClipRect = Rectangle.Empty;

		internal int groupByRowSummaryFooter_ClipLeft = int.MinValue;

        internal GroupByRowUIElement(UIElement parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Creates a new <see cref="GroupByRowUIElement"/> object
        /// </summary>
        /// <param name="parent">The parent <see cref="Infragistics.Win.UIElement"/> of this element</param>
        /// <param name="row">The <see cref="UltraGridGroupByRow"/> associated with this UI element</param>
        public GroupByRowUIElement(UIElement parent, UltraGridGroupByRow row)
            : this(parent)
        {
            this.InitializeRow(row);
        }

        internal void InitializeRow(UltraGridGroupByRow row)
        {
            this.PrimaryContext = row;
        }

        /// <summary>
        /// Sets up the appearance for this element.
        /// </summary>
        /// <param name="appData">The AppearanceData structure to initialize</param>
        /// <param name="flags">Indicates which properties on the appearance structure to resolve.</param>
        protected override void InitAppearance(
            ref AppearanceData appData,
            ref AppearancePropFlags flags)
        {
            this.GroupByRow.ResolveAppearance(ref appData, flags);
        }

        /// <summary>
        /// The GroupByRow containing this UIElement.
        /// </summary>
        public UltraGridGroupByRow GroupByRow
        {
            get { return (UltraGridGroupByRow)this.PrimaryContext; }
        }


        /// <summary>
        /// Used to bypass descendant
        /// </summary>
        /// <returns>true if the descendant search is to continue, otherwise false.</returns>
        protected override bool ContinueDescendantSearch(Type type, object[] contexts)
        {
            if (contexts != null)
            {
                UltraGridGroupByRow thisRow = this.GroupByRow;

                for (int i = 0; i < contexts.Length; i++)
                {
                    object context = contexts[i];

                    if (context != null)
                    {
                        if (context is UltraGridCell)
                            return false;

                        if (context is UltraGridGroupByRow &&
                            thisRow != context)
                            return false;

                        if (context is HeaderBase)
                            return false;
                    }
                }
            }

            return true;
        }


        internal static void PositionChildElementsHelper(
            UltraGridGroupByRow row, 
            Rectangle rectInsideBorders,
            UIElement elementContext,
            out Rectangle expansionIndicatorRect,
            out Rectangle groupByDescriptionRect,
			out Rectangle groupBySummariesRect,
            out bool summariesWrapped)
        {
            summariesWrapped = false;

            Rectangle rect = Rectangle.Empty;
            expansionIndicatorRect = Rectangle.Empty;
            groupByDescriptionRect = rect;
			groupBySummariesRect = rect;

            UltraGridBand band = row.BandInternal;

            // get the expansion indicator style
            //
            GroupByRowExpansionStyle expStyle = band.GroupByRowExpansionStyleResolved;			

            bool expansionIndicatorVisible = 
                ( expStyle == GroupByRowExpansionStyle.ExpansionIndicator ||
                expStyle == GroupByRowExpansionStyle.ExpansionIndicatorAndDoubleClick );


            if (expansionIndicatorVisible)
            {
                rect = rectInsideBorders;

                int expansionIndicatorIndent;
				if ( band.IndentationGroupByRow == 0 )
				{
					expansionIndicatorIndent = band.IndentationGroupByRowExpansionIndicatorResolved * row.GroupByRowLevel;
				}
				else
				{
					expansionIndicatorIndent = band.IndentationGroupByRowExpansionIndicatorResolved;
				}

                // add the indent due to the GroupByRow's level
                //
				rect.X += expansionIndicatorIndent;


                // limit the height to the expansion indicator width
                //
                if (rect.Height > EXPANSION_INDICATOR_WIDTH)
                {
                    rect.Y += (rect.Height - EXPANSION_INDICATOR_WIDTH) / 2;
                    rect.Height = EXPANSION_INDICATOR_WIDTH;
                }

				// guarantee a square and preserve the X coordinate.
				//
				rect.Width = rect.Height;


				// make it look like a lighted/raised button
				//
				if (rect.Width >= EXPANSION_INDICATOR_WIDTH &&
					band.Layout.Grid.UseFlatModeResolved)
				{
					// Inflate by -1 in x and y to avoid double border
					rect.Inflate(-1, -1);
				}


                // set the rect of this element
                //
                expansionIndicatorRect = rect;
            }
            else
            {
                rect = new Rectangle(rectInsideBorders.Location, Size.Empty);
            }


            // If there is enough room then leave 2 pixels of space between the left border and the expansion indicator.
            // But if space is limited, still display the expansionIndicator
            //
            Rectangle rectForDescription = rectInsideBorders;
            rectForDescription.X = GroupByRowUIElement.GROUP_BY_EXPANSION_INDICATOR_SPACING + rect.Right;
            rectForDescription.Width = rectForDescription.Width - (GroupByRowUIElement.GROUP_BY_EXPANSION_INDICATOR_SPACING + rect.Width);
			// Cache the padding in a variable to avoid multiple references.
			//
			int descriptionPadding = band.GroupByRowPaddingResolved;
			rectForDescription.Inflate( -descriptionPadding, -descriptionPadding);

			// set the rect of this element
			//
			groupByDescriptionRect = rectForDescription;

            // Layout the summaries
            //
			GroupBySummaryDisplayStyle gbsds = band.GroupBySummaryDisplayStyleResolved;
			if ( band.HasSummaries &&
				 ( GroupBySummaryDisplayStyle.SummaryCells == gbsds ||
				   GroupBySummaryDisplayStyle.SummaryCellsAlwaysBelowDescription == gbsds ) )
            {
                SummarySettingsCollection summaries = band.Summaries;
                SummaryValuesCollection summaryValues = row.Rows.SummaryValues;

				SummaryDisplayAreaContext displayAreaContext = SummaryDisplayAreaContext.GetInGroupByRowsSummariesContext( row );

				// get the summary rect height from its footer
				//
                int height = summaryValues.GetSummaryFooterHeight( displayAreaContext );

				if (height > 0)
				{
					// set the rect, taking into account the 
					// groupByDescriptionRect
					//
					groupBySummariesRect = rectInsideBorders;
					groupBySummariesRect.Y += descriptionPadding;
					groupBySummariesRect.Height = height;

					int groupBySummariesIndent = band.CalcGroupBySummariesIndent( row );
					groupBySummariesRect.X += groupBySummariesIndent;					

					ColScrollRegion scrollRegion = elementContext != null 
						? GridUtils.GetColScrollRegion(elementContext) 
						: null;
					if ( scrollRegion != null && scrollRegion.IsExclusive )
						groupBySummariesRect.Width = scrollRegion.GetBandExtent( band );
					else
						groupBySummariesRect.Width = band.GetExtent( BandOrigin.RowSelector );

					// Leave a space to draw the border between group-by rows and the
					// rows right above them on child group-by rows.
					// 
					if ( null != row.ParentRow )
						groupBySummariesRect.X -= 1;

					summariesWrapped = true;

					Size descriptionRectSize = row.GetDescriptionSize( GroupBySummaryDisplayStyle.SummaryCells == gbsds );
                    groupByDescriptionRect.Height = descriptionRectSize.Height;

					if ( GroupBySummaryDisplayStyle.SummaryCells == gbsds )
					{
						int leftOfLeftMostSummary = summaries.GetLeftOfLeftMostSummary( displayAreaContext );

						// Factor in the indent
						leftOfLeftMostSummary += groupBySummariesIndent;

                        // The summaries wrap when the left-most summary would overlap the description.
                        // 
                        summariesWrapped = rectInsideBorders.X + leftOfLeftMostSummary < groupByDescriptionRect.X + descriptionRectSize.Width;
                    }

                    // When row layout is being used, we always stack the summaries since group-by description
                    // column may contain only part of the description text since we don't resize it.
                    // 
					if ( ! summariesWrapped && summaries.Band.RowLayoutStyle != RowLayoutStyle.None &&
						RowLayoutLabelStyle.WithCellData == summaries.Band.RowLayoutLabelStyle )
					{
						summariesWrapped = true;
					}


					if ( summariesWrapped )
					{
						// the summaries are hidden, or part of them are hidden,
						// so extend them from below
						//
						groupBySummariesRect.Y = groupByDescriptionRect.Bottom;
					}
					else
					{
						// we can show the entire description, even though,
						// it may cut off the summaries
						//
						groupByDescriptionRect.Width = descriptionRectSize.Width;
					}

					groupBySummariesRect.Height = Math.Min( 
						groupBySummariesRect.Height, 
						rectInsideBorders.Bottom - groupBySummariesRect.Y );
				}
            }
            
        }


        /// <summary>
        /// Sets positions of child element based on our current state.
        /// </summary>
        protected override void PositionChildElements()
        {
            UltraGridGroupByRow row = GroupByRow;

            bool expansionIndicatorRightOfParent;
            Rectangle expansionIndicatorRect, groupByDescriptionRect, groupBySummariesRect;
            GroupByRowUIElement.PositionChildElementsHelper(row, this.RectInsideBorders, this, 
                out expansionIndicatorRect, out groupByDescriptionRect, out groupBySummariesRect,
                out expansionIndicatorRightOfParent);
            
            GroupByRowExpansionIndicatorUIElement expansionIndicator = null;
            GroupByRowDescriptionUIElement groupByDescription = null;
			SummaryFooterUIElement summaryFooter = null;

			if (!expansionIndicatorRect.IsEmpty) 
			{
				expansionIndicator = (GroupByRowExpansionIndicatorUIElement)UIElement.ExtractExistingElement(
					childElementsCollection, typeof(GroupByRowExpansionIndicatorUIElement), true);

				if (expansionIndicator == null) 
				{
                    expansionIndicator = new GroupByRowExpansionIndicatorUIElement(this);
				}

				expansionIndicator.Rect = expansionIndicatorRect;
			}


			if (!groupByDescriptionRect.IsEmpty) 
			{
                groupByDescription = (GroupByRowDescriptionUIElement)UIElement.ExtractExistingElement(
                    childElementsCollection, typeof(GroupByRowDescriptionUIElement), true);

                if (groupByDescription == null) 
				{
                    groupByDescription = new GroupByRowDescriptionUIElement(this);
				}

                groupByDescription.Rect = groupByDescriptionRect;
			}


			this.groupByRowSummaryFooter_ClipLeft = int.MinValue;


			if (!groupBySummariesRect.IsEmpty) 
			{

				summaryFooter = 
					(SummaryFooterUIElement)UIElement.ExtractExistingElement( childElementsCollection, typeof(SummaryFooterUIElement), true );

				SummaryDisplayAreaContext summaryDisplayAreaContext = 
					SummaryDisplayAreaContext.GetInGroupByRowsSummariesContext( row );

				if ( summaryFooter == null )
					summaryFooter = new SummaryFooterUIElement( this, row.Rows, summaryDisplayAreaContext );
				else
					summaryFooter.Initialize( row.Rows, summaryDisplayAreaContext );

				summaryFooter.Rect = groupBySummariesRect;

				if (!groupByDescriptionRect.IsEmpty && 
					!expansionIndicatorRightOfParent && 
					groupBySummariesRect.X < groupByDescriptionRect.Right )
					this.groupByRowSummaryFooter_ClipLeft = groupByDescriptionRect.Right;
			}
        
			
			this.ChildElements.Clear();
			
			
			if ( null != expansionIndicator )
				this.ChildElements.Add( expansionIndicator );

            if (null != groupByDescription)
                this.ChildElements.Add(groupByDescription);

			if ( null != summaryFooter )
				this.ChildElements.Add( summaryFooter );

            // Set up the element's tool tip.
            //
            GridUtils.SetupElementToolTip( this, row.ToolTipText, false );
        }


        /// <summary>
        /// Notification that the left mouse button has been depressed.
        /// </summary>
        /// <remarks>
        /// <para class="body">This method on the UIElement base class does nothing except propagating the notification to the parent element. You should override this method to provide custom handling of mouse down events. If you handle the event and do not need it propagated, override the SaveFocus property.</para>
        /// </remarks>
        /// <param name="e">A MouseEventArgs that contains information about the depressed button, click count, etc.</param>
        /// <param name="adjustableArea">Indicates if mouse is in an adjustable area. ie. header separators, etc.</param>
        /// <param name="captureMouseForElement">Element that should receive subsequent mouse message from MouseDown thru MouseUp.</param>
        /// <returns>True if the event was handled and does not need to be propagated to the parent element.</returns><seealso cref="Infragistics.Win.UIElement.OnMouseDown"/>
        protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // Context Menu support for GroupbyRows
            //
            this.lastMouseDownButton = e.Button;

            if ( MouseButtons.Right == e.Button )
                this.GroupByRow.ClickRight();

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        /// <summary>
        /// Notification that the OnDoubleClick event has fired.
        /// </summary>
        /// <remarks>
        /// <para class="body">This method on the UIElement base class passes the notification on to the parent UIElement. You should override this method if you need to perform special actions in response to the OnDoubleClick event.</para>
        /// </remarks>
        /// <param name="adjustableArea">Indicates if mouse is in an adjustable area. ie. header separators, etc.</param>
        protected override void OnDoubleClick( bool adjustableArea )
        {   
            UltraGridGroupByRow groupByRow = this.GroupByRow;

            if ( this.lastMouseDownButton == MouseButtons.Left )
            {
                bool handled = true;

                if ( null != groupByRow )
                {
					GroupByRowExpansionStyle expStyle = groupByRow.BandInternal.GroupByRowExpansionStyleResolved;

					handled = groupByRow.IsExpandable && 
						( expStyle == GroupByRowExpansionStyle.DoubleClick ||
						expStyle == GroupByRowExpansionStyle.ExpansionIndicatorAndDoubleClick );
				}

                if ( handled )
                {
                    if ( null != groupByRow.Layout.ActiveCell && groupByRow.Layout.ActiveCell.ExitEditMode( ) )
                        handled = false;

                    if ( handled )
                        groupByRow.Expanded = !groupByRow.ShowAsExpanded;
                }
            }

			if (groupByRow.BandInternal != null &&
				groupByRow.BandInternal.Layout != null)
			{
				UltraGrid dg = groupByRow.BandInternal.Layout.Grid as UltraGrid;

				if (dg != null)
					dg.FireEvent(GridEventIds.DoubleClickRow, new DoubleClickRowEventArgs(groupByRow, RowArea.GroupByRowArea));
			}


			// let the base class handle it
			//
            base.OnDoubleClick(adjustableArea);
        }


		/// <summary>
		/// Indicates the style of border to draw around the element
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.GroupByRow.BorderStyleResolved; }
		}

		/// <summary>
		/// Which sides of the edges of the element have a border.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get { return GroupByRow.ParentRow == null ? Border3DSide.Top : Border3DSide.Left | Border3DSide.Top; }
		}

		/// <summary>
		/// Gets the UIRole which can used to retrieve AppearanceData.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.GroupByRow.BandInternal, StyleUtils.Role.GroupByRow );
			}
		}
	}
 
	#endregion // GroupByRowUIElement

	#region GroupByRowDescriptionProvider Class

    internal class GroupByRowDescriptionProvider : TextProviderBase
    {
        /// <summary>
        /// Initializes a new instance of the GroupByRowDescriptionProvider class.
        /// </summary>
        /// <param name="element"></param>
         internal GroupByRowDescriptionProvider(UIElement element) : base(element)
        {
        }

         /// <summary>
         /// Gets resolved description.
         /// </summary>
         /// <param name="textElement"> </param>
         /// <returns>Description with summaries of the appropriate group by row.</returns>
         public override string GetText(DependentTextUIElement textElement)
        {
            UltraGridGroupByRow groupByRow = (UltraGridGroupByRow)textElement.GetContext(typeof(UltraGridGroupByRow), true);
            return groupByRow.DescriptionWithSummaries;
        }
    }

	#endregion // GroupByRowDescriptionProvider Class

    #region GroupByRowDescriptionUIElement

    /// <summary>
    /// A UIElement to represent the description portion of the group by row.
    /// </summary>
    public class GroupByRowDescriptionUIElement : UIElement
    {
        internal GroupByRowDescriptionUIElement( UIElement parent )
            : base ( parent )
        {
        }


        /// <summary>
        /// GroupByRow object.
        /// </summary>
        public UltraGridGroupByRow GroupByRow
        {
            // Get the description from the group by row regardless of where its 
            // GroupByRowDescriptionUIElement is.
            //
            get { return (UltraGridGroupByRow)this.Parent.GetContext(typeof(UltraGridGroupByRow), true); }
        }


        /// <summary>
        /// Indicates the style of border to draw around the element
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.None;
            }
        }

        /// <summary>
        /// Called to allow element to initialize its appearance data if needed.
        /// </summary>
        /// <param name="appData"></param>
        /// <param name="flags"></param>
        protected override void InitAppearance(	ref AppearanceData appData, 
            ref AppearancePropFlags flags)
        {
            this.GroupByRow.ResolveAppearance( ref appData, flags );

            // Center the text vertically.
            //
            appData.TextVAlign = VAlign.Middle;
        }

        internal static Size CalcImageSize( UltraGridGroupByRow row, int availableHeight )
        {
            Rectangle workRect = Rectangle.Empty;
            workRect.Height = availableHeight;
            return PositionImageHelper( row, ref workRect, null, null );
        }

        internal static Size PositionImageHelper(
            UltraGridGroupByRow row, ref Rectangle workRect,
            GroupByRowDescriptionUIElement containerElem, UIElementsCollection oldElements )
        {
            UltraGridLayout layout = row.Layout;

            AppearanceData appData = new AppearanceData( );
            AppearancePropFlags requestedProps = AppearancePropFlags.ImageHAlign
                | AppearancePropFlags.ImageVAlign | AppearancePropFlags.Image;
            row.ResolveAppearance( ref appData, ref requestedProps );

            if ( appData.HasPropertyBeenSet( AppearancePropFlags.Image ) )
            {
				RowColRegionIntersectionUIElement rowColRegionIntersectionUIElement = containerElem != null 
					? containerElem.GetAncestor( typeof( RowColRegionIntersectionUIElement ) ) as RowColRegionIntersectionUIElement
					: null;

                if ( rowColRegionIntersectionUIElement != null &&
                    workRect.Right > rowColRegionIntersectionUIElement.Rect.Right )
                {
                    RowScrollRegion rowScrollRegion = rowColRegionIntersectionUIElement.RowScrollRegion;

                    if ( rowScrollRegion != null && !rowScrollRegion.ScrollbarRect.IsEmpty )
                    {
                        workRect.Width -= SystemInformation.VerticalScrollBarWidth;
                    }
                }


                Size imageSize = Size.Empty;
                UIElement imageElement = null;

                if ( appData.Image is UltraGridGroupByRow.UseCellDataAsImage )
                {
                    if ( row.Column.Editor is EmbeddableImageRenderer )
                    {
                        EmbeddableImageRenderer imageRenderer = layout.GroupByRowImageRenderer;

                        UltraGridRow firstRegularRow = row.FindFirstRegularRow( );

                        if ( firstRegularRow != null )
                        {
                            EmbeddableEditorOwnerBase owner = new ValueEmbeddableEditorOwner( firstRegularRow.GetCellValue( row.Column ) );
                            object context = null;
                            
                            imageSize = imageRenderer.GetSize( owner, context, true, true, false);

                            if ( (! imageSize.IsEmpty) && containerElem != null )
                            {
                                imageElement = imageRenderer.GetEmbeddableElement( 
                                    containerElem, owner, context, false, false, false, false, CellUIElementBase.FindEmbeddableUIElement( oldElements, true ) );
                            }
                        }
                    }
                }
                else
                {
                    Image image = appData.GetImage( layout.Grid.ImageList );

                    if ( null != image )
                    {
                        imageSize = image.Size;

                        if ( containerElem != null )
                        {
                            ImageUIElement imageElem = (ImageUIElement)UIElement.ExtractExistingElement( oldElements, typeof(ImageUIElement), true );

                            if ( imageElem == null )
                            {
                                imageElem = new ImageUIElement( containerElem, image );
                            }
                            else
                            {
                                imageElem.Image = image;
                            }

                            imageElem.Scaled = true;

                            imageElement = imageElem;
                        }
                    }
                }
                

                if ( imageSize.Width > 0 && imageSize.Height > 0 )
                {
                    Rectangle imageRect = new Rectangle( workRect.Location, imageSize );

                    if ( imageRect.Height > workRect.Height )
                    {
                        double scale = (double)workRect.Height / (double)imageRect.Height;
                        imageRect.Height = workRect.Height;
                        imageRect.Width = (int)( imageRect.Width * scale );
                    }

                    switch ( appData.ImageHAlign )
                    {
                        case HAlign.Left:
                        case HAlign.Default:
                        {
                            int horzAdjust = ( 2 + imageRect.Right - workRect.X );
                            workRect.X += horzAdjust;
                            workRect.Width -= horzAdjust;
                            break;
                        }
                        case HAlign.Center:
                            imageRect.X += ( workRect.Width - imageRect.Width ) / 2;
                            break;
                        case HAlign.Right:
                            imageRect.X = workRect.Right - imageRect.Width;
                            workRect.Width = imageRect.Left - workRect.Left;
                            break;
                    }

                    switch ( appData.ImageVAlign )
                    {
                        case VAlign.Top:
                            break;
                        case VAlign.Middle:
                        case VAlign.Default:
                            imageRect.Y += ( workRect.Height - imageRect.Height ) / 2;
                            break;
                        case VAlign.Bottom:
                            imageRect.Y = workRect.Bottom - imageRect.Height;
                            break;
                    }

                    if ( containerElem != null && imageElement != null )
                    {
                        imageElement.Rect = imageRect;
                        containerElem.ChildElements.Add( imageElement );
                    }

                    return imageRect.Size;
                }
            }

            return Size.Empty;
        }

        
        /// <summary>
        /// Positions the rows child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            UltraGridGroupByRow row = this.GroupByRow;

            Rectangle rectToFillFrom = this.RectInsideBorders;

            // Save the child elements because we don't want to reuse them. The 
            // reason why we want to remove the child elements and not use the
            // content area is that GetEmbeddableElement will try to find the 
            // matching element and reposition it, which we don't want because 
            // the description image's size may be different.
            //
            UIElementsCollection oldChildElements = this.ChildElements;
            this.childElementsCollection = null;

            PositionImageHelper( row, ref rectToFillFrom, this, oldChildElements );

            DependentTextUIElement descriptionElem = (DependentTextUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof(DependentTextUIElement), true );

            if ( null == descriptionElem )
                descriptionElem = new DependentTextUIElement( this, new GroupByRowDescriptionProvider( this ) );
            
            this.ChildElements.Add( descriptionElem );

            Rectangle descriptionRect = rectToFillFrom;
            descriptionElem.Rect = descriptionRect;


            oldChildElements.DisposeElements( );
            oldChildElements.Clear( );		
        }

        /// <summary>
        /// Draws the background color of the element.
        /// </summary>
        /// <param name="drawParams">Structure containing information needed to draw the element.</param>
        /// <remarks>
        /// <p class="body">The element background is not drawn so that the borders above and below this element show up.</p>
        /// </remarks>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        { 
        }

        // Don't draw the image background since we don't want the background of this element
        // to be drawn in the image background area. 
        //
        protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
        {
        }
    }
    #endregion // GroupByRowDescriptionUIElement
}
