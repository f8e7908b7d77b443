namespace Infragistics.Win.UltraWinGrid {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Threading;
    using System.Runtime.CompilerServices;
    using Microsoft.CSharp;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.Layout;
    
    /// <summary>
    /// A user interface element that represents a column header.  
    /// </summary>
    public class HeaderUIElement : HeaderUIElementBase {

        internal bool                   sortClickPending;
        private Point                   lastClickedPoint = Point.Empty;
        private bool                    dragging;
        private bool                    startDragging;
        private System.Windows.Forms.Timer dragScrollTimer;
        private bool                    wasShowingSpanCursor;
        private bool                    isHotTracking;
        private Rectangle               clipSelfRect = Rectangle.Empty;
		internal UIElementBorderStyle   borderStyle = UIElementBorderStyle.None;
        private bool                    isRightFixedHeaderSeparator;
        private bool                    forceMouseDownProcessing;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent"></param>
            public HeaderUIElement( UIElement parent ) : base( parent, true, true ) {
            }

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="parent"></param>
            /// <param name="header"></param>
			/// Provided for internal use in the HeaderBase method CreateUIElement().
			public HeaderUIElement( UIElement parent, HeaderBase header ) : this( parent, header, false ) {
            }

			internal HeaderUIElement( UIElement parent, HeaderBase header, bool isRightFixedHeaderSeparator ) : this( parent ) {
				this.InitializeHeader( header, isRightFixedHeaderSeparator );
			}

			internal void InitializeHeader( HeaderBase header ) {
				this.InitializeHeader( header, false );
			}

            
			internal void InitializeHeader( HeaderBase header, bool isRightFixedHeaderSeparator ) {
                this.PrimaryContext = header;
                this.clipSelfRect = Rectangle.Empty;
				this.isRightFixedHeaderSeparator = isRightFixedHeaderSeparator;
            }

        /// <summary>
        /// Gets a type specific object from the element's context 
        /// stack by searching for the specified type.
        /// </summary>
        /// <param name="type">Type of context object to return</param>
        /// <param name="checkParentElementContexts">Flag indicating whether to check the parent element's contexts</param>
            /// <returns></returns>
            public override object GetContext( Type type,
               bool checkParentElementContexts ) {
            object context = base.GetContext( type, checkParentElementContexts );

            if ( context != null )
                return context;

            if ( null != type ) 
                    if ( typeof( UltraGridColumn ) == type || type.IsAssignableFrom( typeof( UltraGridColumn ) ) ) {
                    // IsAssignableFrom isn't necessary for the PrimaryContext, but
                    // is necessary for derived classes returning call to base.
                    HeaderBase header = this.GetContext( typeof( HeaderBase )  ) as HeaderBase;
                        if ( null != header )
                            return header.Column;
                }

            return null;
        }

        /// <summary>
        /// Gets the header associated with this element.
        /// </summary>
            public HeaderBase Header => this.PrimaryContext as HeaderBase;

            /// <summary>
            /// Prepares the borders for this element to be drawn. Not
            /// relevant for non-bordered elements.
        /// <seealso cref="UIElement.BorderStyle"/>
        /// </summary>
        /// <param name="drawParams"><see cref="UIElementDrawParams"/> instance.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
			UltraGridBand band = this.Header.Band;
			if (band != null && ((band.UseFixedHeaders))) {

				Rectangle rect = this.Rect;

				// the elements are purposefully clipped to avoid them drawing into
				// e.g. the data area, but because we extend the header element 
				// rects beyond the clip rect we have to extended the borders to 
				// "clip" them
				int bandOrigin;
				Rectangle bandRect = this.Parent.Rect;
				bandOrigin = bandRect.X;

				if (rect.X < bandOrigin) {
					rect.Width += rect.X - bandOrigin;
					rect.X = bandOrigin;

					switch (this.HeaderStyle) 
					{
						case HeaderStyle.WindowsXPCommand:
							drawParams.DrawButtonBorders( UIElementButtonStyle.WindowsXPCommandButton, 
								this.HeaderState, BorderSides, rect, this.ClipRect );
							return;

						case HeaderStyle.Standard:
						case HeaderStyle.XPThemed:
						case HeaderStyle.WindowsVista:
							drawParams.DrawBorders( this.BorderStyle, BorderSides, rect );
							return;

						case HeaderStyle.Default:
						default: 
							return;
					}
				}					
			}

			base.DrawBorders(ref drawParams);
        }

        /// <summary>
        /// Returns a boolean indicating an element's clipping behavior. If
        /// true, then the element will be clipped to it's rect prior to 
        /// rendering. An element should override this property if it wishes 
        /// to ensure that its area will not draw outside of its rect. 
        /// </summary>
            protected override bool ClipSelf => isRightFixedHeaderSeparator || !this.clipSelfRect.IsEmpty;

            /// <summary>
		/// Retrieves the <see cref="UIElement"/> instance's clipping region.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the <b>UIElement</b> has been culled due to limited draw area, the clipping region will be empty.</p>
		/// <p class="body">Note that the value can differ from the <see cref="UIElement.Rect"/> property, such as when right side
		/// row/cell scrolling is used.</p>
		/// <p class="note"><b>Note:</b> The <see cref="UIElement.ClipSelf"/> property must be set to <b>true</b> for most custom elements in
		/// order to avoid drawing errors.</p>
		/// </remarks>
        public override Region Region {
            get {
				if ( this.isRightFixedHeaderSeparator )
				{
					Rectangle rect = this.Rect;
					rect.X = rect.Right - 1;
					rect.Width = 1;
					return new Region( rect );
				}
				else
				{
					if ( this.clipSelfRect.IsEmpty )
						return base.Region;
					else
						return new Region( this.clipSelfRect );
				}
			}
        }

        /// <summary>
        /// Returns the specified rect clipped by the element region's bounds.
        /// </summary>
        /// <param name="invalidRect">Invalidation rectangle</param>
        /// <returns>A rectangle representing the intersection region's bounds.</returns>
        protected override Rectangle IntersectInvalidRect(Rectangle invalidRect) {
            if (this.clipSelfRect.IsEmpty) {
                return base.IntersectInvalidRect(invalidRect);
            }
			return Rectangle.Intersect(base.IntersectInvalidRect(invalidRect), this.clipSelfRect);
        }
        
        /// <summary>
        /// Returns a boolean indicating whether the elements rect (or clipping region)
        /// contains the specified point.
        /// </summary>
        /// <param name="point">A point to check.</param>
        /// <param name="ignoreClipping">Flag indicating whether to consider clipping.</param>
        /// <returns>True if the specified point is contained within the element's rectangle or clipping region.</returns>
        public override bool Contains(Point point, bool ignoreClipping) {
            // The clipping region used to limit hit testing to the "visible" part of the
            // element
            if (!this.clipSelfRect.IsEmpty && !this.clipSelfRect.Contains(point)) {
                return false;
            }
            
            return base.Contains(point, ignoreClipping);
        }

        internal void InternalSetClipSelfRegion(Rectangle clipSelfRect) {
            this.clipSelfRect = clipSelfRect;
        }

        internal Rectangle InternalGetClipSelfRegion() {
            return this.clipSelfRect;
        }

        /// <summary>
        /// Positions the child elements of this element.
        /// </summary>
            protected override void PositionChildElements() {
            HeaderBase header = this.Header;

            BandHeadersUIElement bandHeadersElem = this.parentElement as BandHeadersUIElement;
                if ( null != bandHeadersElem ) {
			    this.borderStyle = bandHeadersElem.headerBorderStyle;
            }
            else {
                this.borderStyle = header.Band.BorderStyleHeaderResolved;
            }

            // If it is not a fixed header parent, clear any clipping region that the 
            // element may have.
            //
            if (null == bandHeadersElem || !(bandHeadersElem.usingFixedHeaders) ||
                // We also do not need to clip self if we're in RowLayouts, since we've cut out
                // regions for these header elements.
                header.Band.UseRowLayoutResolved) {
                this.clipSelfRect = Rectangle.Empty;
            }

			if ( this.isRightFixedHeaderSeparator )
			{
				if ( null != this.childElementsCollection )
					this.childElementsCollection.Clear();

				return;
			}

            TextUIElement			textE         = null;
			SortIndicatorUIElement  sortIndE      = null;
			SwapButtonUIElement     swapE         = null;
			ImageUIElement          imageE        = null;
            FilterDropDownButtonUIElement filterDropE = null;
            RowSummariesButtonUIElement   rowSummariesE = null;
			FixedHeaderIndicatorUIElement   fixedHeaderE = null;
			HeaderCheckBoxUIElement		checkPresentE = null;

            if ( null != this.childElementsCollection ) {
                textE   = (TextUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( TextUIElement ), true );
				sortIndE			= (SortIndicatorUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( SortIndicatorUIElement ), true );
				swapE				= (SwapButtonUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( SwapButtonUIElement ), true );
				imageE				= (ImageUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( ImageUIElement ), true );
				filterDropE			= (FilterDropDownButtonUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( FilterDropDownButtonUIElement ), true );
				fixedHeaderE		= (FixedHeaderIndicatorUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( FixedHeaderIndicatorUIElement ), true );
				checkPresentE		= (HeaderCheckBoxUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( HeaderCheckBoxUIElement ), true );

                this.childElementsCollection.Clear();
            }

            // initialize the header caption
			//
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags requestedProps;
            if ( null != header )
			{
                requestedProps = AppearancePropFlags.AllRenderAndCursor;
                // Make sure we resolve our own appearance. No point in 
                // getting it from cells, etc.
                //
				header.ResolveAppearance( ref appData, ref requestedProps, true, IsHotTracking );
			}

            if ( null == textE ) {
                textE = new TextUIElement( this, string.Empty  );
                textE.MultiLine = true;
            }

			textE.WrapText = header.Band.WrapHeaderTextResolved;

			Rectangle remainingRect = new Rectangle(this.RectInsideBorders.Location, this.RectInsideBorders.Size);

            Rectangle swapRect          = remainingRect;
			
			bool	useSortIndicator = false;

			// if we're in a row&cell region, then display the fixed header indicator
			if ( null != bandHeadersElem && 
				bandHeadersElem.usingFixedHeaders && 
				FixedHeaderIndicator.Button == header.FixedHeaderIndicatorResolved )
            {
            
                // initialize the fixed header image
                if ( null == fixedHeaderE ) {
                    fixedHeaderE = new FixedHeaderIndicatorUIElement( this );
                }

				// position the fixed header image in the right side of the header.
				const int BUTTON_WIDTH = 11;
				Rectangle rect = remainingRect;
				rect.Width = BUTTON_WIDTH;
				remainingRect.Width -= rect.Width;
				rect.X = remainingRect.Right;
				fixedHeaderE.Rect = rect;

				this.ChildElements.Add( fixedHeaderE );
            }
			
			// initialize the swap indicator
            bool allowSwapping = header.AllowSwapping;
            if (allowSwapping) {
				swapRect.X          = remainingRect.Right - 9;
                swapRect.Width      = 9;
                remainingRect.Width = swapRect.Left - remainingRect.Left;
             }

			// initialize the filter drop-down arrow
            if (header.HasFilterIcons) {
                if ( null == filterDropE ) 
                    filterDropE = new FilterDropDownButtonUIElement(this);

                Rectangle filterIconRect = remainingRect;
                filterIconRect.X = remainingRect.Right - FilterDropDownButtonUIElement.FILTER_DROPDOWN_BUTTON_WIDTH;
                filterIconRect.Width = FilterDropDownButtonUIElement.FILTER_DROPDOWN_BUTTON_WIDTH;
                remainingRect.Width -= FilterDropDownButtonUIElement.FILTER_DROPDOWN_BUTTON_WIDTH;

                filterDropE.Rect = filterIconRect;
				this.ChildElements.Add( filterDropE );
            }

            // initialize the row summaries icon
            if (header.AllowRowSummaries) {
                if ( null == rowSummariesE )
                    rowSummariesE = new RowSummariesButtonUIElement(this);

                Rectangle rowSummariesIconRect = remainingRect;
                rowSummariesIconRect.X = remainingRect.Right - RowSummariesButtonUIElement.ROW_SUMMARIES_BUTTON_WIDTH;
                rowSummariesIconRect.Width = RowSummariesButtonUIElement.ROW_SUMMARIES_BUTTON_WIDTH;
                remainingRect.Width -= RowSummariesButtonUIElement.ROW_SUMMARIES_BUTTON_WIDTH;

                rowSummariesE.Rect = rowSummariesIconRect;
				this.ChildElements.Add( rowSummariesE );
			}

            // initialize the sort indicator
            Rectangle sortIndRect = remainingRect;

			int minSortIndWidth = null != header.Column ? 
                                  header.Column.CalculateHeaderTextWidth( 1000, true ) + SortIndicatorUIElement.SORTIND_WIDTH :
                                  40;

            if ( remainingRect.Width > Math.Min( 40, minSortIndWidth ) ) {
                switch ( header.SortIndicator ) {
                      case SortIndicator.Ascending:
                      case SortIndicator.Descending: {
						useSortIndicator = true;

						// When showing the sort indicator, need to also offset 
						// the text so it is right aligned. 
                        sortIndRect.X       = remainingRect.Right - 10;
                        sortIndRect.Width   = 9;
                        remainingRect.Width = sortIndRect.Left - remainingRect.Left;
						break;
                    }
                }
            }

			#region COLUMN CHOOSER CHECK BOX
			UltraGridColumn column = this.Header.Column;
			
			bool columnHeaderHasCheckbox = false;

			if ( !this.IsColumnChooserHeader &&
				column != null &&
				column.IsHeaderCheckBoxVisible )
			{
			
				if ( checkPresentE == null )
					checkPresentE = new HeaderCheckBoxUIElement(this);

				HeaderCheckBoxSynchronization sync = column.HeaderCheckBoxSynchronizationResolved;
				HeaderCheckBoxAlignment align = column.HeaderCheckBoxAlignmentResolved;

				switch( sync )
				{
					case HeaderCheckBoxSynchronization.RowsCollection:

						// Sync with the rows collection
						//
						RowsCollection rows = this.GetContext( typeof(RowsCollection)) as RowsCollection;

						if ( rows != null)
						{
							CheckState state = rows.GetHeaderCheckState( column );
							checkPresentE.CheckState = state;
						}
						break;

					case HeaderCheckBoxSynchronization.Band:

						// Sync with the band
						//
						checkPresentE.CheckState = 
							column.Band.GetHeaderCheckState( column ); 
						break;

					case HeaderCheckBoxSynchronization.None:
						RowsCollection rowsCollection = this.GetContext( 
							typeof(RowsCollection)) as RowsCollection;

						if ( rowsCollection != null)
							checkPresentE.CheckState = rowsCollection.GetHeaderCheckState( column );
						break;
				}
			
				// get the rect for the checkbox 
				//
				Size checkSize = checkPresentE.CheckSize;

				if ( remainingRect.Height > 2 && checkSize.Height > (remainingRect.Height - 2) )
				{
					checkSize.Width		= (int)(checkSize.Width * ((double)(remainingRect.Height - 2) / checkSize.Height)); 
					checkSize.Height	= remainingRect.Height - 2;
				}

				if ( remainingRect.Width > 2 && checkSize.Width > (remainingRect.Width - 2) )
					checkSize.Width		= remainingRect.Width - 2;


				Rectangle checkRect = remainingRect;
				checkRect.Width		= checkSize.Width;
				checkRect.Height	= checkSize.Height;

				switch ( align )
				{
					case HeaderCheckBoxAlignment.Left:
						DrawUtility.AdjustHAlign( HAlign.Left, ref checkRect, remainingRect );
						DrawUtility.AdjustVAlign( VAlign.Middle, ref checkRect, remainingRect );
						break;

					case HeaderCheckBoxAlignment.Right:
						DrawUtility.AdjustHAlign( HAlign.Right, ref checkRect, remainingRect );
						DrawUtility.AdjustVAlign( VAlign.Middle, ref checkRect, remainingRect );
						break;

					case HeaderCheckBoxAlignment.Center:
						DrawUtility.AdjustHAlign( HAlign.Center, ref checkRect, remainingRect );
						DrawUtility.AdjustVAlign( VAlign.Middle, ref checkRect, remainingRect );
						break;
					
					case HeaderCheckBoxAlignment.Bottom:
						DrawUtility.AdjustHAlign( HAlign.Center, ref checkRect, remainingRect );
						DrawUtility.AdjustVAlign( VAlign.Bottom, ref checkRect, remainingRect );
						break;
					
					case HeaderCheckBoxAlignment.Top:
						DrawUtility.AdjustHAlign( HAlign.Center, ref checkRect, remainingRect );
						DrawUtility.AdjustVAlign( VAlign.Top, ref checkRect, remainingRect );
						break;
					default:
						break;
				}
		

				if ( checkRect.Top == remainingRect.Top )
					checkRect.Y ++;
				else if ( checkRect.Bottom == remainingRect.Bottom )
					checkRect.Y --;


				switch ( align )
				{
					case HeaderCheckBoxAlignment.Left:
						checkRect.X ++;
						remainingRect.Width -= checkRect.Width + 1;
						remainingRect.X += checkRect.Width + 1;
						break;

					case HeaderCheckBoxAlignment.Right:
						checkRect.X --;
						remainingRect.Width -= checkRect.Width + 1;
						break;

					case HeaderCheckBoxAlignment.Center:
						break;
					
					case HeaderCheckBoxAlignment.Bottom:
						checkRect.Y --;
						remainingRect.Height -= checkRect.Height + 1;
						break;
					
					case HeaderCheckBoxAlignment.Top:
						checkRect.Y ++;
						remainingRect.Height -= checkRect.Height + 1;
						remainingRect.Y += checkRect.Height + 1;
						break;

					default:
						break;
				}

				checkPresentE.Rect = checkRect;

				columnHeaderHasCheckbox = true;
			}

			#endregion //COLUMN CHOOSER CHECK BOX
			
            if ( null != appData.Image ) {
				ImageList imageList = null;
				imageList = header.Band.Layout.Grid.ImageList;
                Image image = appData.GetImage( imageList );

                if ( null != image ) {
                    if ( null == imageE )
                        imageE = new ImageUIElement( this, image  );
                    else
                        imageE.Image = image;

                    // Initialize scaled to true
                    //
                    imageE.Scaled = true;

                    Size imageSize = image.Size;
                    if ( remainingRect.Height > 2 && imageSize.Height > (remainingRect.Height - 2) ) {
						imageSize.Width = (int)( imageSize.Width * ((double)(remainingRect.Height - 2) / imageSize.Height) ); 
                        imageSize.Height = remainingRect.Height - 2;
                    }

                    if ( remainingRect.Width > 2 && imageSize.Width > (remainingRect.Width - 2) )
                        imageSize.Width = remainingRect.Width - 2;

                    Rectangle r = remainingRect;
                    r.Width = imageSize.Width;
                    r.Height = imageSize.Height;

                    DrawUtility.AdjustHAlign( appData.ImageHAlign, ref r, remainingRect );
                    DrawUtility.AdjustVAlign( appData.ImageVAlign, ref r, remainingRect );


                    // shove the image down or up a pixel so that the
                    // very edges of the header are still shown
                    //
                    if ( r.Top == remainingRect.Top )
                        r.Y ++;
                    else if ( r.Bottom == remainingRect.Bottom )
                        r.Y --;

                    switch ( appData.ImageHAlign ) {
                        default:
                        case HAlign.Left:
							r.X++ ;
                            remainingRect.Width -= r.Width + 1;
                            remainingRect.X += r.Width + 1;
                            break;

                        case HAlign.Center:
                            break;

                        case HAlign.Right:
						r.X--;
						remainingRect.Width -= r.Width +1;
                            break;
                    }
                    imageE.Rect = r;
                    this.ChildElements.Add( imageE );
                }
            }

            int top = remainingRect.Top;
            sortIndRect.Y   = swapRect.Y   = top;
            sortIndRect.Height  = swapRect.Height  = remainingRect.Height;

            if (useSortIndicator) {
                sortIndRect.Height -= 1;

                if ( null == sortIndE )
                    sortIndE = new SortIndicatorUIElement( this, header.SortIndicator == SortIndicator.Ascending );
                else
                    sortIndE.InitAscending( header.SortIndicator == SortIndicator.Ascending );

                sortIndE.Rect = sortIndRect;
                this.ChildElements.Add( sortIndE );
            }

			if ( allowSwapping )
			{
				if (null == swapE)
					swapE = new SwapButtonUIElement( this );

				swapE.Rect = swapRect;
                this.ChildElements.Add(swapE);
			}


            textE.Rect = remainingRect;
			textE.Text = header.Caption;
			textE.TextOrientation = header.TextOrientationResolved;
            this.ChildElements.Add( textE );

			if ( columnHeaderHasCheckbox )
				this.ChildElements.Add( checkPresentE );

			if (TipStyle.Show == header.TipStyleHeaderResolved)
				GridUtils.SetupElementToolTip( this, header.ToolTipText, true );
			else
				this.ToolTipItem = null;
        }

        /// <summary>
        ///  Returns or sets a boolean indicating whether the
        ///  element is enabled.  Elements that are disabled receive
        ///  no user input and are painted using their disabled
        ///  metrics
        /// </summary>
        public override bool Enabled {
            get {
				if ( !this.Header.Enabled )
                    return false;

                return ( base.Enabled );
            }
        }

        /// <summary>
		/// Initializes the appearance of the ui element.
        /// </summary>
        /// <param name="appearance">The appearance.</param>
        /// <param name="requestedProps">The requested properties.</param>
        protected override void InitAppearance(ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps) {

            // Make sure we resolve our own appearance. No point in 
            // getting it from cells, etc.
			HeaderBase header = this.Header;

			bool isHotTracking = this.IsHotTracking;

            header.ResolveAppearance( ref appearance, ref requestedProps, false, isHotTracking );

            // call the base class method
			//
            base.InitAppearance( ref appearance, ref requestedProps );

			header.ResolveAppearance( ref appearance, ref requestedProps, true, isHotTracking );
		}

        internal void InternalInitAppearance( ref AppearanceData appData, ref AppearancePropFlags flags ) {
            this.InitAppearance( ref appData, ref flags );
        }


        internal bool IsHotTracking =>  GridUtils.IsHotTracking( this, this.isHotTracking );

        /// <summary>
		/// Returns the border style to use
        /// </summary>
        public override UIElementBorderStyle BorderStyle => this.borderStyle;

        /// <summary>
		/// Returns the sides of the element on which borders are drawn.
        /// </summary>
        public override Border3DSide BorderSides => Border3DSide.All;

            /// <summary>
        /// <see cref="UIElement.GetAdjustableCursor"/>
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public override Cursor GetAdjustableCursor( Point point ) {
            if ( GridUtils.IsControlKeyDown && SupportsSpanSizing ) {
				if ( SupportsLeftRightSpanSizingFromPoint( point  ) ) {
					this.wasShowingSpanCursor = true;
                return this.SpanResizeCursorHoriz;
            }
				if ( SupportsUpDownSpanSizingFromPoint( point  ) ) {
					this.wasShowingSpanCursor = true;
					return this.SpanResizeCursorVert;
				}
			}

            this.wasShowingSpanCursor = false;

            // display the "autosize" cursor if we are hovering over a sizing point
            if (SupportsLeftRightAdjustmentsFromPoint(point) && 
                !SupportsUpDownAdjustmentsFromPoint(point)) {
                    if (SupportsAutoSizing) {
					    Cursor cursor = this.Header.Band.Layout.AutoSizeCursor;
					    if (cursor != null) {
						    return cursor;
					    }
				    }
				return Cursors.SizeWE;
			}

			return base.GetAdjustableCursor( point );
        }

        /// <summary>
        /// Returns whether the element can be adjusted.
        /// </summary>
            public override bool Adjustable {
            get {
					if ( this.Header != null )
					{
						UltraGridColumn column = this.Header.Column;

						if ( column != null )
						{
							if ( column.Band.UseRowLayoutResolved )
							{
								return RowLayoutSizing.None != column.RowLayoutColumnInfo.AllowLabelSizingResolved;
							}
							else if ( column.Band.CardView )
							{
							    return false;
							}
						}
						else if ( this.Header is GroupHeader )
						{
                            UltraGridGroup group = this.Header.Group;
                            if (group != null && group.Band.UseRowLayoutResolved) {
                                return RowLayoutSizing.None != group.RowLayoutGroupInfo.AllowLabelSizingResolved;
                            }
						}

						if ( this.Header.AllowSizing )
						{
							if ( column == null )
							{
								return true;
							}

							// return false if the column width can't be modified in the current sizing area.
							ColumnSizingArea sizingArea = this.Header.Band.ColumnSizingAreaResolved;
							if ( ColumnSizingArea.HeadersOnly == sizingArea ||
								 ColumnSizingArea.EntireColumn == sizingArea )
							{
								return true;
							}
						}
					}

					return false;
				}
			}

        /// <summary>
        ///  <see cref="UIElement.ApplyAdjustment"/>
        /// </summary>
		/// <param name="delta"></param>
        public override void ApplyAdjustment( Point delta ) 
        {
            // if there is no header then do nothing
            if ( null == this.Header  )
                return;

			HeaderBase header = this.Header;
			if ( null != header.Column && header.Column.HiddenResolved )
				return;
			else if ( null != header.Group && header.Group.HiddenResolved )
				return;

			if ( !header.IsGroup )
			{
				// If the last displayed column is a member of a group we actually modify the extent of the group, not the
				// column itself
				UltraGridColumn column = this.Header.Column;
				if ( column.Group != null && column.LastItemInLevel &&
					 column.ProportionalResize == false)
					header = column.Group.Header;
			}

			UltraGridLayout layout = this.Header.Band.Layout;

			// If the active cell is being edited, causing a re-sizing 
			// header to react to a mouse-down or drag will then cause
			// the drag to begin and exit editing after the first small
			// adjustment. This is because exiting edit mode changes
			// the rect of the header and causes a large drag to the right
			if ( layout.ActiveCell != null &&
				layout.ActiveCell.IsInEditMode )
				layout.ActiveCell.ExitEditMode();

			int newExtent = header.Extent;

			newExtent += delta.X;

			// Check the band's row layout setting
			UltraGridBand band = this.Header.Band;
			if (band != null && band.UseRowLayoutResolved)
			{
				// If we're in break-down mode, the drag strategy
				// handles resizing the elements.  Otherwise, we simply call
				// the band's resize method.
				if (this.Grid != null && this.Grid.gridBagLayoutDragStrategy != null)
				{
					Point point = this.Grid.EditorContainerControl.PointToClient(Control.MousePosition);
					IProvideRowLayoutColumnInfo provider = header.RowLayoutColumnInfoProvider;
					ILayoutItem item = provider.ResizeLayoutItem;

					Grid.DragSpanEnd(point, this, header, item);
				}
				else
				{
					Size containerSize = GetLayoutContainerSize();
					UIElement o = GridBagLayoutDragManager.GetContainerElement(this);
					if (o is BandHeadersUIElement || o is CardLabelAreaUIElement)
					{
						Point header_delta = new Point(delta.X, 0);
						Point label_delta = new Point(0, delta.Y);

						if (!band.CardView)
						{
							// Resize Multi-Band's Cells
							IProvideRowLayoutColumnInfo provider = header.RowLayoutColumnInfoProvider;
							ILayoutItem item = provider.ResizeLayoutItem;
							band.ResizeLayoutItem(item, new System.Drawing.Size(containerSize.Width, 0), header_delta);

							if (delta.X != 0 && delta.Y != 0)
								band.VerifyRowLayoutCache();

							// Resize (Multi-)Band's Headers
							band.ResizeLayoutItem(header, containerSize, label_delta);
						}
						else
						{
							// Resize (Vertical-)Band's Headers
							band.ResizeLayoutItem(header, containerSize, header_delta);

							if (delta.X != 0 && delta.Y != 0)
								band.VerifyRowLayoutCache();

							// Resize (Vertical-)Band's Cells
							IProvideRowLayoutColumnInfo provider = header.RowLayoutColumnInfoProvider;
							ILayoutItem item = provider.ResizeLayoutItem;
							band.ResizeLayoutItem(item, new System.Drawing.Size(0, containerSize.Height), label_delta);
						}
					}
					else
					{
						// Multi-Band, but not a header
						band.ResizeLayoutItem(this, this.Header, containerSize, delta);
					}
				}

				// Resize through row layout mechanism and return
				return;
			}

			ApplyAdjustmentNonRowLayoutMode(header, newExtent);
		}

		internal static void ApplyAdjustmentNonRowLayoutMode(HeaderBase header, int newWidth)
		{
			header.proportionalResizeOverride = DefaultableBoolean.False;

			try
			{
				header.InternalSetWidth(newWidth, false);

				if (null != header.Band)
					header.Band.Layout.ColScrollRegions.InitializeMetrics();
			}
			finally
			{
				header.proportionalResizeOverride = DefaultableBoolean.Default;
				if (null != header.Band)
					header.Band.Layout.ColScrollRegions.DirtyMetrics();
			}
		}

        /// <summary>
        ///  Returns the adjustment range for the current adjustment.
        /// </summary>
		/// <remarks>
		/// <p class="body">
        ///   This method will calculate the adjustment range in pixels for the
        ///   current adjustment.  The isVertical parameter indicates if the
        ///   adjustment is a vertical (up/down) or horizontal(left/right) 
        ///   adjustment.  The integer references that are passed in should be 
        ///   filled in with the allowable adjustment range.  When the adjustment 
        ///   is a horizontal adjustment, minAdjustment is the minimum amount that 
        ///   the element can be moved or resized to the left.  maxAdjustment is 
        ///   the minimum amount that the element can be moved to the right.  
        ///   For vertical adjustments the min and max adjustment values are applied 
        ///   to the up and bottom of the element.
        /// </p>
        /// <p class="body">
        ///   When an element moves or changes size, a visual indication should be
        ///   drawn that represents the current position of the element.  
        ///   BoundAdjustmentBar should contain an empty rectangle if such an indication should
        ///   not be displayed.
		///	</p>
        /// <p class="body">
        ///   If this element is being adjusted with the ControlPoint adjustment
        ///   action (vertical not relevant), this method will be called when the
        ///   adjustment begins even through the application doesn't allow
        ///   the element to be moved or resized.  In this case,
        ///   this method should fill in the adjustment range and the adjustment
        ///   bar, but <b>do not</b> modify the isVertical boolean.
        /// </p>
        /// </remarks>
        /// <param name="point"></param>
        /// <param name="range">
        /// Used to return the adjustment range information.  If changing an
        /// element's y position with the adjustment, set the isVertical
        /// reference to true; otherwise set the value to false.
        /// </param>
        /// <seealso cref="UIElement.Adjustable">UIElement.Adjustable</seealso>
        /// <seealso cref="Infragistics.Win.ElementAdjuster">ElementAdjuster</seealso>
        /// <seealso cref="Infragistics.Win.ElementAdjuster.AdjustableElement">ElementAdjuster.AdjustableElement</seealso>
        public override void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range ) {
            base.GetAdjustmentRange( point, out range );
            int       resizeExtent  = 0;
            int       resizeMaxEx   = 0;
			UltraGridBand band      = this.Header.Band;

			// Check the band's row layout setting
			if (band != null && band.UseRowLayoutResolved)
			{
				// We need to consider the extent of the item itself,
				// but also the viewable area that we can display the
				// element.
				Rectangle itemRect = this.Rect;
				AdjustForFirstItem(ref itemRect);
				UIElement rowColumnIntersectionElement = this.GetAncestor(typeof(RowColRegionIntersectionUIElement));
				UIElement dataAreaElement = this.GetAncestor(typeof(DataAreaUIElement));
				Rectangle controlRect = this.ControlElement.Rect;
				Rectangle boundingControlRect = controlRect;
				if (dataAreaElement != null)
				{
					boundingControlRect = dataAreaElement.RectInsideBorders;
				}

				Rectangle viewablerect = Rectangle.Intersect(controlRect, boundingControlRect);
				Rectangle intersectionRect = (rowColumnIntersectionElement == null) ? this.Grid.GridClientAreaRectangle : rowColumnIntersectionElement.Rect;

				Rectangle  arRect;
				Rectangle  dtWorkArea;

				arRect = new Rectangle(
					itemRect.Right - 1,
					itemRect.Top + (itemRect.Width / 2),
					1,
					1);

				arRect = this.Control.RectangleToScreen(arRect);
				dtWorkArea = UIElement.GetDeskTopWorkArea( arRect );

				int top = 0, bottom = 0;
				int left = 0, right = 0;
				Size maxSize = GetLayoutContainerSize();

				if (SupportsLeftRightAdjustmentsFromPoint(point))
				{
					if (band.AreColumnHeadersInSeparateLayoutArea && !band.CardView)
					{
						// Approximate with the Cells
						IProvideRowLayoutColumnInfo provider = this.Header.RowLayoutColumnInfoProvider;
						ILayoutItem item = provider.HeaderLayoutItem;
						band.GetLayoutItemResizeRange(item, new System.Drawing.Size(maxSize.Width, 0),
							ref resizeExtent, ref resizeMaxEx,
							ref left, ref right);
					}
					else
					{
						band.GetLayoutItemResizeRange(this, this.Header, maxSize,
							ref resizeExtent, ref resizeMaxEx,
							ref left, ref right);
					}

					range.maxDeltaLeft = Math.Min(0, itemRect.Left + resizeExtent - itemRect.Right);
					if (resizeMaxEx > 0)
					{
						range.maxDeltaRight = Math.Max(0, Math.Min(resizeMaxEx - itemRect.Width,
							dtWorkArea.Right - itemRect.Right));
					}
					else
					{
						range.maxDeltaRight = Math.Max(0,
							dtWorkArea.Right - itemRect.Right);
					}
					range.leftRightAdjustmentBar.Y = viewablerect.Top;
					range.leftRightAdjustmentBar.Height = viewablerect.Bottom - viewablerect.Top;
				}

				if (this.SupportsUpDownAdjustmentsFromPoint(point))
				{
					if (band.AreColumnHeadersInSeparateLayoutArea && band.CardView)
					{
						// Approximate with the Cells
						IProvideRowLayoutColumnInfo provider = this.Header.RowLayoutColumnInfoProvider;
						ILayoutItem item = provider.HeaderLayoutItem;
						band.GetLayoutItemResizeRange(item, new System.Drawing.Size(0, maxSize.Height),
							ref left, ref right,
							ref top, ref bottom);
					}
					else
					{
						band.GetLayoutItemResizeRange(this, this.Header, maxSize,
							ref left, ref right,
							ref top, ref bottom);
					}

					// If we're in break-down mode, the height doesn't
					// restrict resizing the item.
					if (this.Grid == null || this.Grid.gridBagLayoutDragStrategy == null)
						range.maxDeltaUp = Math.Min(0, itemRect.Top + top - itemRect.Bottom);

					if (bottom > 0)
					{
						range.maxDeltaDown = Math.Max(0, Math.Min(bottom - itemRect.Height, intersectionRect.Bottom - itemRect.Bottom));
					}
					else
					{
						range.maxDeltaDown = Math.Max(0, intersectionRect.Bottom - itemRect.Bottom);
					}
					range.upDownAdjustmentBar.X = viewablerect.Left;
					range.upDownAdjustmentBar.Width = viewablerect.Right - viewablerect.Left;
				}

				return;
			}

            // if we can't control anything then return immediately
            //
			if (SupportsLeftRightAdjustmentsFromPoint(point) == false)
                return;

			Rectangle       viewableArea    = base.GetAncestor( typeof( DataAreaUIElement ) ).Rect;
			Rectangle       regionRect      = base.GetAncestor( typeof( RowColRegionIntersectionUIElement ) ).Rect;
			int             scrollExtent = 0;
			int             resizingColumn = -1;

			
			// logic for shrinking extent
			this.Header.GetResizeRange( ref resizeExtent, ref resizeMaxEx );

			if ( this.Rect.Width > resizeExtent )
				range.maxDeltaLeft = -Math.Min( this.Rect.Right - regionRect.Left, this.Rect.Width - resizeExtent );
			else
				range.maxDeltaLeft = 0;
			
			// logic for increasing extent
			if( resizeMaxEx > 0) {
				if ( regionRect.Right > this.Rect.Right ) {
					// mini-optimization: bouncing out of loop at the exact time scrolling affects 
					// header extent is hard to code correctly so we use the non-expensive operations to 
					// determine whether or not scrolling affects header extent before attempting to extend the extent.
					resizingColumn = -1;
					scrollExtent = 0;

					resizingColumn = this.Header.VisiblePosition;
					if ( resizingColumn == 0 && this.Header.Band.HasRowSelectors ) 
						scrollExtent = this.Header.Band.RowSelectorExtent;
				
					range.maxDeltaRight = regionRect.Right - this.Rect.Right;
					if ( resizeMaxEx > 0 )
						range.maxDeltaRight = Math.Min( regionRect.Right - this.Rect.Right, resizeMaxEx - ( this.Rect.Width - scrollExtent ) );
				} else {
					range.maxDeltaRight = 0;
				}
			}
			else
			{
                // Return the maximum amount (distance to screen right edge) that this 
                // item could be grown by.
                Rectangle rect = new Rectangle( this.Rect.Right - 1, this.Rect.Top - 1, 0, 1 );
                rect = this.Control.RectangleToScreen( rect );
                Rectangle  workingRect = UIElement.GetDeskTopWorkArea( rect );
                range.maxDeltaRight = workingRect.Right - rect.Right;
            }
               
			range.leftRightAdjustmentBar.Y = viewableArea.Top;
			range.leftRightAdjustmentBar.Height = viewableArea.Height;
		}

        /// <summary>
        /// <see cref="UIElement.SupportsLeftRightAdjustmentsFromPoint"/>
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public override bool SupportsLeftRightAdjustmentsFromPoint( Point point ) {
            if ( !base.SupportsLeftRightAdjustmentsFromPoint( point ) )
                return false;

			if ( !this.Adjustable )
				return false;

			int minExtent = 0;
			int maxExtent = 0;
			HeaderBase header = this.Header;
			if (null != header)
			{
				IProvideRowLayoutColumnInfo provider = header.RowLayoutColumnInfoProvider;
				if (null != provider)
				{
					UltraGridBand band = provider.Band;
					if (null != band && band.UseRowLayoutResolved)
					{
						// Don't allow sizing if we're in design mode, and we 
						// are also holding down the control key
						if (this.RowLayoutDesignerElement && Keys.Control == Control.ModifierKeys)
							return false;

						// Check the Label's AllowLabelSizing resolved value
						if (provider.RowLayoutColumnInfo.AllowLabelSizingResolved != RowLayoutSizing.Horizontal &&
							provider.RowLayoutColumnInfo.AllowLabelSizingResolved != RowLayoutSizing.Both)
							return false;

						int origin = 0;
						int delayedMin = 0;

						// Check the restricted ranges
						Size maxSize = GetLayoutContainerSize();
						if (band.AreColumnHeadersInSeparateLayoutArea && !band.CardView)
						{
							// Approximate with the Cells
							ILayoutItem item = provider.ResizeLayoutItem;
							band.GetLayoutItemResizeRange(item, new System.Drawing.Size(maxSize.Width, 0),
								ref minExtent, ref maxExtent,
								ref origin, ref delayedMin);
						}
						else
						{
							band.GetLayoutItemResizeRange(this, this.Header, maxSize,
								ref minExtent, ref maxExtent,
								ref origin, ref delayedMin);
						}

						if (maxExtent != 0)
						{
							if (maxExtent == minExtent)
								return false;
						}

						return true;
					}
				}
			}

			this.Header.GetResizeRange(ref minExtent, ref maxExtent);

			if (minExtent == maxExtent)
			{
				if (this.Rect.Width <= minExtent)
					return false;
			}

            return true;
        }

        /// <summary>
        /// <see cref="UIElement.SupportsUpDownAdjustmentsFromPoint"/>
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public override bool SupportsUpDownAdjustmentsFromPoint( Point point ) {
            HeaderBase header = this.Header;

			UltraGridBand band = header.Band;
			if (null == band || !band.UseRowLayoutResolved)
				return false;

            if ( !base.SupportsUpDownAdjustmentsFromPoint( point ) )
                return false;

			if ( !this.Adjustable )
				return false;

            Rectangle       bottomAreaRect = this.Rect;

            bottomAreaRect.Y = bottomAreaRect.Bottom - 2;
            bottomAreaRect.Height = 4;

            if ( !bottomAreaRect.Contains( point ) )
                return false;

			int minExtent = 0;
			int maxExtent = 0;


			IProvideRowLayoutColumnInfo provider = header.RowLayoutColumnInfoProvider;
			RowLayoutSizing sizing = header.RowLayoutColumnInfo.AllowLabelSizingResolved;
			if (sizing != RowLayoutSizing.Vertical && sizing != RowLayoutSizing.Both)
				return false;

			// Don't allow sizing if we're in design mode, and we 
			// are also holding down the control key
			if (this.RowLayoutDesignerElement && Keys.Control == Control.ModifierKeys)
				return false;

			// Check the restricted ranges
			int dummy = 0;
			int dummy2 = 0;
			Size maxSize = GetLayoutContainerSize();
			if (band.AreColumnHeadersInSeparateLayoutArea && band.CardView)
			{
				// Approximate with the Cells
				ILayoutItem item = provider.HeaderLayoutItem;
				band.GetLayoutItemResizeRange(item, new System.Drawing.Size(0, maxSize.Height),
					ref dummy, ref dummy2,
					ref minExtent, ref maxExtent);
			}
			else
			{
				band.GetLayoutItemResizeRange(this, this.Header, maxSize,
					ref dummy, ref dummy2,
					ref minExtent, ref maxExtent);
			}

			if (maxExtent != 0)
			{
				if (maxExtent == minExtent)
					return false;
			}

            return true;
        }

		/// <summary>
		/// Returns true if the Layout is in RowLayoutDesignerElement mode.
		/// </summary>
		private bool RowLayoutDesignerElement
		{
			get
			{
				DataAreaUIElement dataArea = (DataAreaUIElement)this.GetAncestor( typeof( DataAreaUIElement ) );
				if (dataArea != null)
					return dataArea.RowLayoutDesignerElement;

				return false;
			}
		}

		/// <summary>
		/// Returns whether mouse down messages should be processed.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool ShouldProcessMouseDown { 
			get
			{
				if (this.forceMouseDownProcessing)
					return true;
				else
					return base.ShouldProcessMouseDown;
			}
		}

        /// <summary>
        ///  Processes mouse down messages
        /// </summary>
        /// <param name="e"></param>
        /// <param name="adjustableArea"></param>
        /// <param name="captureMouseForElement"></param>
        /// <returns></returns>
        protected override bool OnMouseDown( MouseEventArgs e, 
            bool adjustableArea, 
            ref UIElement captureMouseForElement ) 
        {
			if (this.RowLayoutDesignerElement)
			{
				bool wasForcingMouseDownProcessing = this.forceMouseDownProcessing;
				try
				{
					this.forceMouseDownProcessing = true;
					return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
				}
				finally
				{
					this.forceMouseDownProcessing = wasForcingMouseDownProcessing;
				}
			}

			if (this.Header is BandHeader)
			{
				// Exit editmode before going into the base classes's OnMouseDown(), because this
				// actually goes into ResizeMode for adjustable headers, which increments
				// internal refcounts and will cause other code to be confused when EnterEditMode can't
				// be called.
				if ( this.Header.Band.Layout.ActiveCell != null )
					this.Header.Band.Layout.ActiveCell.ExitEditMode();

				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
			}

			// Due to a constraint in our object model, select events
			// must fire before sort events.  The only way to guarantee
			// this is to fire selection events during mouse down and
			// sort events during mouse up.

			// handle the case where exiting edit mode fails validation
			if ( this.Header.Band.Layout.ActiveCell != null && this.Header.Band.Layout.ActiveCell.IsInEditMode )
			{
                UltraGridLayout layout = this.Header.Band.Layout;
				layout.ActiveCell.ExitEditMode();
                if ( layout.ActiveCell != null && layout.ActiveCell.IsInEditMode )
					return true;
			}

            this.lastClickedPoint = new Point( e.X, e.Y );
            this.startDragging = false;
			this.sortClickPending = false;

            bool wasDragging = this.dragging;

            this.dragging = false;

            ISelectionManager selectionManager = this.Header.Band.Layout.Grid as ISelectionManager;
	
            if ( wasDragging && selectionManager != null ) {
                selectionManager.OnDragEnd( true );

                // abandon the mouse capture
                if ( null != this.ControlElement )
                    this.ControlElement.TerminateCapture();

                // No need to invalidate if we are drawing right now, we get invalidated afterwards anyways.
                if (this.IsDrawing == false)
                    this.Invalidate();

                return true;
            }

			if ( e.Button == MouseButtons.Left && !SupportsLeftRightAdjustmentsFromPoint(new Point(e.X, e.Y)) && 
                !SupportsUpDownAdjustmentsFromPoint(new Point(e.X, e.Y)) ) {
				HeaderClickAction clickAction = this.Header.Band.HeaderClickActionResolved;

				bool isClickable =
					clickAction == HeaderClickAction.SortSingle   ||
                    clickAction == HeaderClickAction.SortMulti    ||
					this.IsColumnChooserHeader;

				if ( isClickable )
				{
					if ( this.Header is ColumnHeader )
						this.sortClickPending = true;

					// We want to get the drag mouse move events,
                    // so we need to capture the mouse
                    //
					captureMouseForElement = this;
					this.startDragging = true;

					return true;
				}
			}

			// otherwise call the base class
            return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
        }

        private bool SupportsAutoSizing
        {
            get
            {
                return this.Header is ColumnHeader && 
					   this.Adjustable &&
                       !this.Header.Band.CardView &&
                       !this.Header.Band.Layout.Grid.DesignMode &&
                       ColumnAutoSizeMode.None != Header.Column.AutoSizeModeResolved;
            }
        }

        /// <summary>
        ///  Processes double-click messages
        /// </summary>
		/// <param name="adjustableArea"></param>
        protected override void OnDoubleClick( bool adjustableArea ) {
            base.OnDoubleClick( adjustableArea );

            if (adjustableArea && 
                SupportsAutoSizing && 
                this.Control != null && 
                this.SupportsLeftRightAdjustmentsFromPoint(this.Control.PointToClient(Control.MousePosition))) {

				bool usingRowLayout = this.Header != null && this.Header.Band != null ? this.Header.Band.UseRowLayoutResolved : false;

				if (usingRowLayout)
				{
					RowsCollection rows = (RowsCollection)this.GetContext( typeof( RowsCollection ) );
					UltraGridBand band = this.Header.Band;

					band.AutoResizeLayoutItem(this.Header, rows, GetLayoutContainerSize(), this);
				}
				else
				{
					AutoResizeNonRowLayoutMode((ColumnHeader)this.Header, this);
				}

            }

            UltraGrid grid = this.Grid;

            if (grid != null && this.Header != null)
                grid.FireEvent(
                    Infragistics.Win.UltraWinGrid.GridEventIds.DoubleClickHeader,
                    new DoubleClickHeaderEventArgs(this.Header));

        }

        internal static void AutoResizeNonRowLayoutMode( ColumnHeader header, UIElement element  )
        {
            UltraGridColumn column = header.Column;

			ColumnAutoSizeMode autoSizeMode = column.AutoSizeModeResolved;
			if (ColumnAutoSizeMode.SiblingRowsOnly == autoSizeMode &&
				null != element.GetContext(typeof( RowsCollection) ) )
			{
				column.PerformAutoResizeHelper( (RowsCollection) element.GetContext( typeof( RowsCollection ), true ), 0 );
			}
			else if ( ColumnAutoSizeMode.AllRowsInBand == autoSizeMode )
			{
				column.PerformAutoResizeHelper( null, 0 );
			}
			else if (ColumnAutoSizeMode.None != autoSizeMode)
			{
				column.PerformAutoResize();
			}
        }

        private void OnTimerTick(object sender, EventArgs e) {

            if ( !this.dragging || this.Header == null || this.Header.Band == null || this.Header.Band.Layout == null || this.Header.Band.Layout.Grid == null ) {
                if ( this.dragScrollTimer != null ) {
                    this.dragScrollTimer.Enabled = false;
					this.dragScrollTimer.Dispose();
                    this.dragScrollTimer = null;
                }
                return;
            }

			UltraGridBase grid = this.Header.Band.Layout.Grid;
			
			ISelectionManager sm = grid as ISelectionManager;
			if (sm != null)
			{
				int interval = 0;
				if ( sm.DoesDragNeedScrollHorizontal( grid.ControlForGridDisplay.PointToClient( Control.MousePosition ), ref interval ) )
					sm.DoDragScrollHorizontal( interval );

				if ( this.Header.Band.CardView )
				{
					if ( sm.DoesDragNeedScrollVertical( grid.ControlForGridDisplay.PointToClient( Control.MousePosition ), ref interval ) )
						sm.DoDragScrollVertical( interval );
				}

				if ( this.dragScrollTimer != null && interval > 0 )
					this.dragScrollTimer.Interval = interval;
            }
        }

        private Point ToGridFromControlCoordinates(Point p)
        {
		    UltraGridBand band = this.Band;
			UltraGridBase grid = band == null ? null : band.Layout.Grid;
			
			if ( grid != this.Control && this.Control != null && grid != null )
			{
			    p = this.Control.PointToScreen( p );
				p = grid.EditorContainerControl.PointToClient( p );
			}

			return p;
        }

        internal virtual bool IsColumnChooserHeader => false;


        /// <summary>
        ///  Processes mouse move messages
        /// </summary>
        /// <param name="e"></param>
			protected override void OnMouseMove( MouseEventArgs e ) {
            Point p = new Point( e.X, e.Y );
            UltraGrid grid = null;
            UltraGridBand band = null;

            if ( null != this.Header ) {
                band = this.Header.Band;
                if ( null != band && null != band.Layout )
                    grid = this.Header.Band.Layout.Grid as UltraGrid;
            }
			p = this.ToGridFromControlCoordinates( p );

            if ( null != grid && this.dragging ) {
                ISelectionManager sm = grid as ISelectionManager;
            
                if ( sm != null ) {
                    bool needsScrolling = false;
					int scrollInterval = 200;

					if ( null == band || false == band.CardView ) {
						if ( sm.DoesDragNeedScrollHorizontal( p, ref scrollInterval ) ) {
							sm.DoDragScrollHorizontal( scrollInterval );
							needsScrolling = true;
						}
					}

					if ( null == band || true == band.CardView ) 
					{
                        if ( sm.DoesDragNeedScrollVertical( p, ref scrollInterval ) ) {
                            sm.DoDragScrollVertical( scrollInterval );
							needsScrolling = true;
						}
					}

					if ( needsScrolling ) {
						if ( null != this.dragScrollTimer ) {
							this.dragScrollTimer.Interval = scrollInterval;
							this.dragScrollTimer.Enabled = true;
						}
						else {
							this.dragScrollTimer = Utilities.CreateTimer();

							this.dragScrollTimer.Tick += new System.EventHandler(this.OnTimerTick);

							// enforce min interval of .5 sec
							this.dragScrollTimer.Interval = Math.Max( 500, scrollInterval );
							this.dragScrollTimer.Enabled = true;
						}
                    }
					else if ( null != this.dragScrollTimer ) {
						this.dragScrollTimer.Enabled = false;
					}
				}

                grid.DragMoveHelper( p );
                return;
            }

            // if not yet dragging, has mouse been dragged far enough for us to start dragging?
            else if ( this.startDragging ) {
                int x = e.X - this.lastClickedPoint.X;
                int y = e.Y - this.lastClickedPoint.Y;

                if ( Math.Sqrt(x * x + y * y) > 4 ) {
					HeaderClickAction clickAction = band.HeaderClickActionResolved;

					if ( null != grid &&
						this.Header.Draggable &&
						(
						clickAction == HeaderClickAction.SortSingle   ||
						clickAction == HeaderClickAction.SortMulti    ||
						this.IsColumnChooserHeader
						)
					   )
                    {
                        this.sortClickPending = false;

                        // remember whether the adjustment was started or not
                        bool didStartDrag = false;

                        if ( this.Header is ColumnHeader ) {
                            ColumnHeader column = (ColumnHeader)this.Header;
                            didStartDrag = column.StartDragNoSelection();
                        }
                        else if ( this.Header is GroupHeader ) {
                            GroupHeader group = (GroupHeader)this.Header;
                            didStartDrag = group.StartDragNoSelection();
                        }

                        if ( didStartDrag ) {
                            grid.ActiveColScrollRegion.InternalSetLastPivotItem( this.Header );
                            grid.DragMoveHelper( p );
                            this.startDragging = false;
                            this.dragging = true;

                            // No need to invalidate if we are drawing right now, we get invalidated afterwards anyways.
                            if (this.IsDrawing == false)
                                this.Invalidate();

                            return;
                        }
                    }
                }
            }

			base.OnMouseMove( e );
        }

        /// <summary>
        ///  Called when the element's capture has been aborted.
        /// </summary> 
        protected override void OnCaptureAborted() {
            if ( this.dragScrollTimer != null ) {
                this.dragScrollTimer.Stop();
				this.dragScrollTimer.Dispose();
                this.dragScrollTimer = null;
            }

            UltraGrid grid = null;

            if ( null != this.Header && null != this.Header.Band.Layout )
                grid = this.Header.Band.Layout.Grid as UltraGrid;

			if ( grid != null && grid.ActiveColScrollRegion != null )
				grid.ActiveColScrollRegion.InternalSetLastPivotItem( null );
            		
            this.startDragging = false;

            if ( this.dragging && null != grid ) {
                this.dragging = false;
                this.sortClickPending = false;
                ((ISelectionManager)grid).OnDragEnd( true );

                // No need to invalidate if we are drawing right now, we get invalidated afterwards anyways.
                if (this.IsDrawing == false)
                    this.Invalidate();
            }
			else
				base.OnCaptureAborted();
        }

        /// <summary>
        ///  Processes mouse up messages
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
		protected override bool OnMouseUp( MouseEventArgs e ) {
			if ( this.EndDragHelper( false ) )
				return true;

			return base.OnMouseUp( e );
		}

        private bool EndDragHelper( bool cancelled ) {
            if ( null != this.dragScrollTimer ) {
                this.dragScrollTimer.Stop();
				this.dragScrollTimer.Dispose();
                this.dragScrollTimer = null;
            }

            UltraGrid grid = null;

            if (this.Header != null && this.Header.Band.Layout != null)
                grid = this.Header.Band.Layout.Grid as UltraGrid;

			if ( grid != null && grid.ActiveColScrollRegion != null )
				grid.ActiveColScrollRegion.InternalSetLastPivotItem( null );
            		
            this.startDragging = false;


            if ( this.dragging && null != grid ) {
                this.dragging = false;
                this.sortClickPending = false;
                ((ISelectionManager)grid).OnDragEnd( cancelled );

                // No need to invalidate if we are drawing right now, we get invalidated afterwards anyways.
                if (this.IsDrawing == false)
                    this.Invalidate();

                return true;
            }

            if ( this.sortClickPending ) {
                this.sortClickPending = false;

                ColumnHeader columnHeader = this.Header as ColumnHeader;

                if (columnHeader != null) {
                    // perform sort
                    //
                    columnHeader.Column.ClickSortIndicator();
        
                    this.Invalidate();

                    return true;
                }
            }

            return false;

        }


        /// <summary>
        ///  <see cref="UIElementBase.RequiresSeparator"/>
        /// </summary>
        protected override bool RequiresSeparator =>  !(this.Header is BandHeader) ;

            /// <summary>
        ///  <see cref="UIElement.ActiveThemeMouseTracking"/>
        /// </summary>
        protected override bool ActiveThemeMouseTracking => !(this.Header is BandHeader);

            /// <summary>
        ///  <see cref="HeaderUIElementBase.HeaderState"/>
        /// </summary>
        protected override UIElementButtonState HeaderState {
            get {
                HeaderBase header = this.Header;

                if ( header is BandHeader )
                    return UIElementButtonState.Normal;

                if ( this.Header.Selected || this.HasCapture ) {
					if (!IsColumnChooserHeader)
						return UIElementButtonState.MouseDownAndOver;
					else
						return base.HeaderState;
				}

                return base.HeaderState;
            }
        }


        /// <summary>
        ///  <see cref="UIElement.SelectableItem"/>
        /// </summary>
        public override Infragistics.Shared.ISelectableItem SelectableItem {
            get {
				UltraGridColumn column = this.Header == null ? null : this.Header.Column;
				UltraGridBand band = column == null ? null : column.Band;

				
				if ( band != null && 
					band.UseRowLayoutResolved &&
					!band.AreColumnHeadersInSeparateLayoutArea)
				{
					// Rows are selectable items too
					UltraGridRow row = (UltraGridRow)this.GetContext(typeof( UltraGridRow ), true);
					if (null != row)
					{
						if ( CellClickAction.RowSelect == band.CellClickActionResolved || band.Layout != null && band.Layout.Grid is UltraDropDownBase)
							return row;
						else
							return row.Cells[column];
					}
				}

				return base.SelectableItem; 
			}
		}

        private void AdjustForFirstItem(ref Rectangle rect)
        {
			UltraGridColumn column = this.Header is ColumnHeader ? this.Header.Column : null;
			if (null != column && column.Band.AreColumnHeadersInSeparateLayoutArea && !column.Band.CardView)
			{
				// We may need to pad the left side if there is no space
				// between the column headers and cell area
				int leftPad;
				leftPad = column.RowLayoutColumnInfo.CachedItemRectCell.Left - column.RowLayoutColumnInfo.CachedItemRectHeader.Left;
				rect.X += leftPad;
				rect.Width -= leftPad;
			}
		}

        private Size GetLayoutContainerSize()
        {
			UltraGridBand band = this.Band;
			if (band != null && band.RowLayoutStyle == RowLayoutStyle.GroupLayout)
			{
				// We may have multiple groups per band, so we need to return
				// the rect for our particular group
				UltraGridColumn column = this.GetContext(typeof(UltraGridColumn)) as UltraGridColumn;
				if (column != null && column.RowLayoutColumnInfo.ParentGroup != null)
				{
					Rectangle r = column.RowLayoutColumnInfo.ParentGroup.RowLayoutGroupInfo.CachedItemRectCell;
					return r.Size;
				}
			}

			BandHeadersUIElement parent = (BandHeadersUIElement)this.GetAncestor(typeof(BandHeadersUIElement));
            if (null != parent)
            {
                // Make the rect equal to the BandHeadersUIElement rect, but...
                Rectangle containerRect = parent.Rect;
                int row_selector_extent = parent.Band.RowSelectorExtent;
                int band_header_height = null == parent.Band ? 0 : parent.Band.Header.GetBandHeaderHeight();
				int top_inset = RowLayoutDesignerElement ? 0 : band_header_height;

                // Exclude row selector width
                containerRect.Y += top_inset;
                containerRect.Height -= top_inset;
                containerRect.X += row_selector_extent;
                containerRect.Width -= row_selector_extent;

                // Don't forget the possible fixed headers area offset
                if (parent.usingFixedHeaders)
                {
                    ColScrollRegion region = (ColScrollRegion)this.GetContext(typeof(ColScrollRegion), true);
                    if (null != region && null != parent && null != parent.Band)
                    {
                        int adj = parent.Band.GetFixedHeaders_OriginDelta(region);
                        containerRect.X -= adj;
                        containerRect.Width += adj;
                    }
                }

                return containerRect.Size;
            }

            RowCellAreaUIElement area = (RowCellAreaUIElement)this.GetAncestor(typeof(RowCellAreaUIElement));
            if (null != area)
                return area.GetLayoutContainerSize();

            return Size.Empty;
        }

        private UltraGridBand Band
        {
            get
            {
                return this.Header.Band;
            }
        }

        private UltraGrid Grid
        {
            get
            {
                if (this.Band == null || this.Band.Layout == null)
                    return null;

                return this.Band.Layout.Grid as UltraGrid;
            }
        }

		private Cursor SpanResizeCursorVert =>  this.Grid == null ? null : this.Grid.SpanResizeCursorVert ;

			private Cursor SpanResizeCursorHoriz =>  this.Grid == null ? null : this.Grid.SpanResizeCursorHoriz ;

			private bool IsColumnHeader =>  this.Header is ColumnHeader ;

			private bool SupportsSpanSizing
		{
			get
			{
				// Only for columns and groups
				if (!this.IsColumnHeader && !this.IsGroupHeader)
					return false;

				// Ctrl+resize only
				if (!GridUtils.IsControlKeyDown)
					return false;

				// RowLayouts only
				if (!this.Band.UseRowLayoutResolved)
					return false;

				return true;
			}
		}

		internal bool SupportsLeftRightSpanSizingFromPoint(Point point)
		{
			if ( !base.SupportsLeftRightAdjustmentsFromPoint( point ) )
			    return false;

			// Label must allow horizontal sizing
			if (this.IsColumnHeader)
			{
			}
			else if (this.IsGroupHeader)
			{
				// Outer elements must be visible, not LabelOnly label either
				LabelPosition pos = this.Header.Group.RowLayoutGroupInfo.LabelPositionResolved;
				if (pos != LabelPosition.Left &&
					pos != LabelPosition.Right &&
					pos != LabelPosition.LabelOnly)
					return false;
			}
			else
				return false;

			if (this.Band == null)
				return false;
			// Check the band's resolved value
			GridBagLayoutAllowSpanSizing allowSpanSizing = this.Band.AllowRowLayoutLabelSpanSizingResolved;
			if (GridBagLayoutAllowSpanSizing.AllowAll != allowSpanSizing)
				return (GridBagLayoutAllowSpanSizing.AllowSpanXChange == allowSpanSizing);

			return true;
		}

		internal bool SupportsUpDownSpanSizingFromPoint(Point point)
		{
			if ( !base.SupportsUpDownAdjustmentsFromPoint( point ) )
			    return false;

			// Label must allow vertical sizing
			if (this.IsColumnHeader)
			{
			}
			else if (this.IsGroupHeader)
			{
				// Label must be visible, not LabelOnly
				LabelPosition pos = this.Header.Group.RowLayoutGroupInfo.LabelPositionResolved;
				if (pos != LabelPosition.Top &&
					pos != LabelPosition.Bottom &&
					pos != LabelPosition.LabelOnly)
					return false;
			}
			else
				return false;

			if (this.Band == null)
				return false;
			// Check the band's resolved value
			GridBagLayoutAllowSpanSizing allowSpanSizing = this.Band.AllowRowLayoutLabelSpanSizingResolved;
			if (GridBagLayoutAllowSpanSizing.AllowAll != allowSpanSizing)
				return (GridBagLayoutAllowSpanSizing.AllowSpanYChange == allowSpanSizing);

			return true;
		}

		internal void OnKeyToggled()
		{
			if (this.Grid != null && this.Band != null && this.Band.UseRowLayoutResolved)
			{
				// When the control is disposed, using Control.MousePosition will trigger
				// the creation of a new reference wrapper.
				System.Windows.Forms.Control ctrl = this.Grid;
				if (!ctrl.IsHandleCreated)
					return;

				Point point = this.Grid.EditorContainerControl.PointToClient(Control.MousePosition);

				if (wasShowingSpanCursor == this.WillShowSpanCursor(point))
					return;
			}

			// Push Mouse-Move event down the chain to be processed against the current element
			GridUtils.SetCursorPosition( System.Windows.Forms.Control.MousePosition );
		}

		private bool WillShowSpanCursor( Point point )
		{
			if ( GridUtils.IsControlKeyDown && this.SupportsSpanSizing )
			{
				if ( this.SupportsLeftRightSpanSizingFromPoint( point ) ||
					this.SupportsUpDownSpanSizingFromPoint( point ) )
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns whether an adjustment can be started for the specified mouse event.
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		protected override bool CanStartAdjustment( MouseEventArgs e )
		{
			Point point = new Point(e.X, e.Y);

			if (null != this.Grid && this.SupportsSpanSizing)
			{
				// Check if we can start a drag after a ctrl+click-drag, before calling the default implementation
				if (this.SupportsLeftRightSpanSizingFromPoint(point) ||
					this.SupportsUpDownSpanSizingFromPoint(point))
				{
					// Make sure we're calling this from a header
					if (!this.IsColumnHeader && !this.IsGroupHeader)
						return false;
					bool supportsLeftRightAdjustment = this.SupportsLeftRightAdjustmentsFromPoint(new Point(e.X, e.Y));
					bool supportsUpDownAdjustment = true;

					return this.Grid.StartRowLayoutSpanResizeDrag(this.Header.RowLayoutColumnInfoProvider,
						supportsLeftRightAdjustment, supportsUpDownAdjustment );
				}
			}

			return base.CanStartAdjustment(e);
		}

		/// <summary>
		/// Called when the horizontal adjustment delta changes.
		/// </summary>
		/// <param name="newDeltaX"></param>
		protected override void OnNewDeltaX(int newDeltaX)
		{
			// We need to resize those UIElements if another
			// drag operation is in-flight
			if (this.Grid != null && this.Grid.gridBagLayoutDragStrategy != null)
			{
				Point point = this.Grid.EditorContainerControl.PointToClient(Control.MousePosition);

				this.Grid.DragSpanMove(point, this, this.Header, this.Header.Column);
			}
			else
				base.OnNewDeltaX(newDeltaX);
		}

		/// <summary>
		/// Called when the vertical adjustment delta changes.
		/// </summary>
		/// <param name="newDeltaY"></param>
		protected override void OnNewDeltaY(int newDeltaY)
		{
			// We need to resize those UIElements if another
			// drag operation is in-flight
			if (this.Grid != null && this.Grid.gridBagLayoutDragStrategy != null)
			{
				Point point = this.Grid.EditorContainerControl.PointToClient(Control.MousePosition);

				this.Grid.DragSpanMove(point, this, this.Header, this.Header.Column);
			}
			else
				base.OnNewDeltaY(newDeltaY);
		}

		/// <summary>
		/// Returns whether the adjustment bar is drawn while sizing.
		/// </summary>
		protected override bool DrawAdjustmentBarWhileSizing
		{
			// If we're moving the columns around and breaking
			// down, we don't need to draw the adjustment bar.
			// That frees up the column headers that we need
			// for showing the drag-feedback.
			get
			{
				if (this.IsColumnHeader && this.Grid != null && this.Grid.gridBagLayoutDragStrategy != null)
					return false;

				return base.DrawAdjustmentBarWhileSizing;
			}
		}

		/// <summary>
		/// Called when the element adjustment has been aborted.
		/// </summary>
		public override void OnElementAdjustmentAborted()
		{
			if (this.Grid != null)
				this.Grid.ResetGridBagLayoutDragStrategy();
		}

		/// <summary>
		/// Returns the header style to use.
		/// </summary>
		protected override HeaderStyle HeaderStyle
		{
			get
			{
				UltraGridBand band = this.Band;
				if (band != null)
					return band.HeaderStyleResolved;

				return HeaderStyle.XPThemed;
			}
		}

		/// <summary>
		///  Moves the element and (optionally) it's descendants
		/// </summary>
		/// <remarks>
		///  the default implementation moves the element's rect and all its descendants.
		///  you can derive from this class to alter this behavior.
		/// </remarks>
		/// <param name="deltaX"></param>
		/// <param name="deltaY"></param>
		/// <param name="recursive"></param>
		public override void Offset( int deltaX, 
			int deltaY,
			bool recursive ) {

			if ( !this.clipSelfRect.IsEmpty )
				this.clipSelfRect.Offset( deltaX, deltaY );
			base.Offset( deltaX, deltaY, recursive );
		}

        private void OnMouseEnterLeave(bool enter)
        {
            this.isHotTracking = enter;
            HeaderBase header = this.Header;

            if ( header != null && header.HasHotTrackingAppearances )
            {
                // Use the CellHottrackInvalidationStyle because
                // that setting also applies to column/group headers.
                //
                CellHottrackInvalidationStyle invalidationStyle = header.Layout.CellHottrackInvalidationStyleResolved;

                // If it's set to Never then no need to invalidate.
                if ( CellHottrackInvalidationStyle.Never != invalidationStyle )
                {
                    this.DirtyChildElements(); 
                }
            }
        }

        internal bool InvalidateIfHotTracked()
        {
            if (this.isHotTracking)
            {
                this.OnMouseEnterLeave(this.isHotTracking);
                return true;
            }

            return false;
        }

		/// <summary>
		/// Called when the mouse pointer enters the element
		/// </summary>
		protected override void OnMouseEnter()
		{
            this.OnMouseEnterLeave(true);

			base.OnMouseEnter();
		}

		/// <summary>
		/// Called when the mouse pointer leaves the element
		/// </summary>
		protected override void OnMouseLeave()
		{
            this.OnMouseEnterLeave(false);

			base.OnMouseLeave();
		}

		/// <summary>
		/// Returns the UIRole of the element. The UIRole object's FallbackRole property determines the behavior for resolving properties of this UIElement.
		/// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                StyleUtils.Role rowRole = StyleUtils.GetHeaderRole( this.Header, false );
                return StyleUtils.GetRole( this.Band, rowRole );
            }
        }

		/// <summary>
		///  clean up
		/// </summary>
		protected override void OnDispose() {
            this.EndDragHelper( true ); 

			base.OnDispose();
		}

        private bool IsGroupHeader => this.Header is GroupHeader;

        private bool IsRightFixedHeader
        {
            get
            {
                if (!this.Header.FixOnRightResolved)
                    return false;

                ColScrollRegion colsrcRegion = (ColScrollRegion)GetContext(typeof(ColScrollRegion), true);
                return this.Band.IsHeaderFixed(colsrcRegion, this.Header);
            }
        }


        /// <summary>
        /// Returns whether the element can be adjusted from its left border.
        /// </summary>
        protected override bool SupportsLeftRightAdjustmentsFromLeftBorder
        {
            get
            {
                return base.SupportsLeftRightAdjustmentsFromLeftBorder;
            }
        }

        /// <summary>
        /// Returns whether the element can be adjusted from its right border.
        /// </summary>
        protected override bool SupportsLeftRightAdjustmentsFromRightBorder
        {
            get
            {
                return base.SupportsLeftRightAdjustmentsFromRightBorder;
            }
        }

        /// <summary>
        /// Returns whether the element wants to be notified of the specified input.
        /// </summary>
        /// <param name="inputType"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        protected override bool WantsInputNotification(UIElementInputType inputType, Point point)
        {
            if (this.isRightFixedHeaderSeparator)
                return false;

            if (this.Band.UseFixedHeaders && !this.IsRightFixedHeader)
            {
                ColScrollRegion colsrcRegion = (ColScrollRegion)GetContext(typeof(ColScrollRegion), true);
                HeaderBase firstRightFixedHeader = this.Band.GetFirstRightFixedHeader(colsrcRegion);
                if (firstRightFixedHeader != null && firstRightFixedHeader.GetOnScreenOrigin(colsrcRegion, false) < point.X)
                    return false;
            }

            return base.WantsInputNotification(inputType, point);
        }
    }
}
