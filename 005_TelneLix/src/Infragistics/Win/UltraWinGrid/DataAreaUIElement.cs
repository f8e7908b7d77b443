namespace Infragistics.Win.UltraWinGrid
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Shared;
    using Infragistics.Win;

	public class DataAreaUIElement : UIElement
	{
		private System.Windows.Forms.AccessibleObject accessibilityObject;

		// While scrolling or resizing the row scroll region, the whole row scroll region
		// in some cases gets scrolled or resized and the rows within the row scroll
		// region don't get repositioned correctly. This flag indicates that the use of
		// ScrollWindow should be skipped.
		//
		internal bool dontUseUseScrollWindow;

		internal bool haDDDDVerticalScrollbar = true;
		private bool haSSSSVerticalScrollbar = true;

		private UltraGridLayout layout;
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="layout">Grid Layout</param>
		public DataAreaUIElement( UIElement parent, UltraGridLayout layout ) : base( parent ) 
		{
			this.layout = layout;
			this.PrimaryContext = layout;
		}

		// DataAreaUIElement should not search into the group-by box, the add-new box
		// or the caption area because their headers aren't really in the grid's column
		// headers hierarchy but still show up as contexts to elements. 
		//
		/// <summary>
		/// Indicates whether to continue a search for an element with a matching context
		/// </summary>
		/// <param name="type">The type of the element to search for</param>
		/// <param name="contexts">An array of objects that should not be searched into for matches.</param>
		/// <returns>A Boolean indicating whether to continue searching</returns>
		protected override bool ContinueDescendantSearch(Type type, object[] contexts)
		{
			if (typeof(GroupByBoxUIElement) == type ||
				typeof(AddNewBoxUIElement) == type)
			{
				return false;
			} 
			
			if (typeof(CaptionAreaUIElement) == type)
				return false;

			if (null != contexts)
			{
				for (int i = 0; i < contexts.Length; i++)
				{
					object o = contexts[i];

					if (null != o)
					{
						if (o is GroupByBox ||
							o is AddNewBox)
						{
							return false;
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Grid Layout
		/// </summary>
		public UltraGridLayout Layout
		{
			// The layout is not taken from the parent, because the parent is not
			// always the grid element.
			//
			get
			{
				return this.layout;
			}
		}

		// The view style records whether the row scroll regions show a vertical scroll bar
		// when it computes the column scroll region metrics.
		//
		internal bool HasDataAreaVerticalScrollbar
		{
			set
			{
				this.haDDDDVerticalScrollbar = value;
			}
		}

		/// <summary>
		/// VerifyChildElements overridden.
		/// </summary>
		/// <param name="controlElement">Control element.</param>
		/// <param name="recursive">Recursive flag.</param>
		protected override void VerifyChildElements( ControlUIElementBase controlElement, bool recursive )
		{
			if ( recursive )
			{
				base.VerifyChildElements( controlElement, false );

				// iterate through the scroll regions and tell them
				// to verify their columns/rows
				//
				UltraGridLayout layout = this.Layout;

				for ( int i = 0; i < layout.RowScrollRegions.Count; i++ )
				{
					RowScrollRegion rsr = layout.RowScrollRegions[i];

					if ( !rsr.Hidden )
						rsr.RegenerateVisibleRows( );
				}

				for ( int i = 0; i < layout.ColScrollRegions.Count; i++ )
				{
					ColScrollRegion csr = layout.ColScrollRegions[i];

					if ( !csr.Hidden )
						csr.RegenerateVisibleHeaders( );
				}

			}

			// Calling base will recursively call each of the children's VerifyChildElements()
			// method and position the children.
			base.VerifyChildElements( controlElement, recursive );
		}

		/// <summary>
		/// PositionChildElements overridden.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Resize the row scroll regions which we have to do first
			// since it is used to start the column scroll regions below
			//
			this.dontUseUseScrollWindow = false;

			this.haSSSSVerticalScrollbar = false;

			this.ResizeRowScrollRegions( );

			this.ResizeColScrollRegions( );

			UltraGridLayout layout = this.Layout;
			layout.ColScrollRegions.InitializeMetrics();

			UIElementsCollection oldElements = this.ChildElements;
			// Explicitly set the collection to null rather than calling Clear()
			// since we don't need to dispose the elements in Clear() and we want
			// to save collecting them in the case where the collection is needed.
			//
			this.childElementsCollection = null;
			Rectangle rect = this.RectInsideBorders;

			// for each scroll region, for each column, create row/column
			// intersection element and position it appropriately
			//
			RowScrollRegion rsr;
			ColScrollRegion csr;
			RowScrollRegion rsrPrevious = null;
			ColScrollRegion csrPrevious = null;

			RowScrollRegion lastVisibleRsr = layout.RowScrollRegions.LastVisibleRegion;
			ColScrollRegion lastVisibleCsr = layout.ColScrollRegions.LastVisibleRegion;

			// When printing, just add intersection between one row region and one column region.
			// 
			if ( this.Layout.IsPrintLayout )
			{
				rsr    = this.Layout.RowScrollRegions[ 0 ];
				csr    = this.Layout.ColScrollRegions[ 0 ];

				RowColRegionIntersectionUIElement rowColRegionIntersectionElem = 
					(RowColRegionIntersectionUIElement)UIElement.ExtractExistingElement(
					oldElements, typeof( RowColRegionIntersectionUIElement ), true );

				if ( null == rowColRegionIntersectionElem )
					rowColRegionIntersectionElem = new RowColRegionIntersectionUIElement( this );

				rowColRegionIntersectionElem.Initialize( rsr, csr );

				this.ChildElements.Add( rowColRegionIntersectionElem );

				// Position at the left top corner.
				// 
				Rectangle rectInsideBorders  = this.RectInsideBorders;

				Rectangle reg = rectInsideBorders;
				reg.Offset( csr.Origin - rectInsideBorders.Left, 
					rsr.Origin - rectInsideBorders.Top );
				reg.Width  = csr.Extent; 
				reg.Height = rsr.Extent;
				reg.Intersect( rectInsideBorders );
				rowColRegionIntersectionElem.Rect = reg;

				return;
			}

			for ( int i = 0; i < layout.RowScrollRegions.Count; i++ )
			{
				rsr = layout.RowScrollRegions[i];

				if ( rsr.Hidden )
					continue;

				if ( rsr.Origin >= rect.Bottom )
					// this rsr isn't visible
					break;

				bool isBottomRsr = false;
				RowScrollRegion bottomRsr = null;

				if ( 1 + i < layout.RowScrollRegions.Count )
					bottomRsr = layout.RowScrollRegions[1 + i];

				if ( null != bottomRsr && bottomRsr.Origin >= rect.Bottom )
					isBottomRsr = true;

				csrPrevious = null;

				for ( int j = 0; j < layout.ColScrollRegions.Count; j++ )
				{
					csr = layout.ColScrollRegions[j];

					if ( csr.Hidden )
						continue;

					if ( csr.Origin >= rect.Right )
						// this csr isn't visible
						break;

					bool isRightCsr = false;
					ColScrollRegion rightCsr = null;

					if ( 1 + j < layout.ColScrollRegions.Count )
						rightCsr = layout.ColScrollRegions[1 + j];

					if ( null != rightCsr && rightCsr.Origin >= rect.Right )
						isRightCsr = true;

					this.AddIntersectionHelper( oldElements, rsr, csr, rsrPrevious, 
						csrPrevious, 
						// If the region is the last visible one always set it to true
						//
						( isBottomRsr == true || lastVisibleRsr == rsr ),
						( isRightCsr == true || lastVisibleCsr == csr ) );

					csrPrevious = csr;
				}

				rsrPrevious = rsr;
			}

			// If we get here and the child list is null, then
			// we did not add any intersections above, so
			// create one for the first visible row/headers region.
			// The subsequent iteration below uses the child list.
			//
			if (null == this.childElementsCollection)
			{
				this.AddIntersectionHelper( oldElements,
					layout.RowScrollRegions.FirstVisibleRegion, 
					layout.ColScrollRegions.FirstVisibleRegion,
					null, 
					null,
					true, 
					true );
			}

			// Create the intersection area for columns and rows splitters,
			// reusing existing elements where possible.
			//
			for ( int i = 0; i < this.ChildElements.Count; i++ )
			{
				if ( this.ChildElements[i].GetType() == typeof( RowSplitterBarUIElement ) )
				{
					for ( int j = 0; j < this.ChildElements.Count; j++ )
					{
						if ( this.ChildElements[j].GetType() == typeof( ColSplitterBarUIElement ) )
						{
							Infragistics.Win.SplitterIntersectionUIElement splitterIntersectionElem =
								(Infragistics.Win.SplitterIntersectionUIElement)UIElement.ExtractExistingElement( oldElements, 
								typeof( Infragistics.Win.SplitterIntersectionUIElement ), true );

							if ( null == splitterIntersectionElem )
								splitterIntersectionElem = new RowColSplitterIntersectionUIElement( this, 
									this.ChildElements[j] as Infragistics.Win.SplitterUIElement,
									this.ChildElements[i] as Infragistics.Win.SplitterUIElement );
							else
								splitterIntersectionElem.Initialize( this.ChildElements[j] as Infragistics.Win.SplitterUIElement,
									this.ChildElements[i] as Infragistics.Win.SplitterUIElement );

							this.ChildElements.Add( splitterIntersectionElem );
						}
					}
				}

			}

			// Listed elements that are no longer needed will not be disposed if 
			// we don't explicitly dispose them.
			//
			oldElements.DisposeElements();

			// Call this after the above element loop because above loop 
			// calculates the value of the haSSSSVerticalScrollbar flag.
			// The flag in turn determines whether the row scroll regions
			// are displaying a vertical scroll bar or not.
			//
			if ( this.haDDDDVerticalScrollbar != this.haSSSSVerticalScrollbar )
			{
				// We may have to notify col scroll regions since depending on
				// whether the row scroll regions are displaying vertical 
				// scroll bars or not, this the col scroll regions will have
				// to reserve the space to the right of row scroll regions.
				layout.ColScrollRegions.DirtyMetrics( false );
			}

			this.haDDDDVerticalScrollbar = this.haSSSSVerticalScrollbar;
		}

		/// <summary>
		/// AddIntersectionHelper
		/// </summary>
		/// <param name="oldElements">Old elements</param>
		/// <param name="rsr">Row scroll region</param>
		/// <param name="csr">Col scroll region</param>
		/// <param name="rsrPrevious">Previous row scroll region.</param>
		/// <param name="csrPrevious">Previous col scroll region.</param>
		/// <param name="lastVisibleRsr">Indicator of last visible row.</param>
		/// <param name="lastVisibleCsr">Indicator of last visible column.</param>
		/// <returns></returns>
		private RowColRegionIntersectionUIElement AddIntersectionHelper(
			UIElementsCollection oldElements,
			RowScrollRegion rsr, 
			ColScrollRegion csr, 
			RowScrollRegion rsrPrevious,
			ColScrollRegion csrPrevious,
			bool lastVisibleRsr,
			bool lastVisibleCsr )
		{
			if ( rsr == null )
				return null;
			if ( csr == null )
				return null;
			UltraGridLayout layout = this.Layout;
			if ( layout == null )
				return null;

			RowColRegionIntersectionUIElement intersect = (RowColRegionIntersectionUIElement)UIElement.ExtractExistingElement( oldElements, typeof( RowColRegionIntersectionUIElement ), true );

			if ( intersect == null )
			{
				intersect = new RowColRegionIntersectionUIElement( this );
			}

			intersect.Initialize( rsr, csr );

			this.ChildElements.Add( intersect );

			Rectangle rectInsideBorders = this.RectInsideBorders;
			Rectangle rect = rectInsideBorders;

			// position at the upper left
			rect.Offset( csr.Origin - rectInsideBorders.Left, rsr.Origin - rectInsideBorders.Top );
			rect.Width = csr.Extent;
			rect.Height = rsr.Extent;

			if (lastVisibleCsr) 
				rect.Width = rectInsideBorders.Right - rect.Left;
			if (lastVisibleRsr) 
				rect.Height = rectInsideBorders.Bottom - rect.Top;

			rect.Intersect( rectInsideBorders );

			int splitBoxWidth = 0, splitBoxHeight = 0,
				colSplitterBarWidth = 0, rowSplitterBarHeight = 0 ;

			// Add split boxes and splitter bars for rows and columns.
			//
			if ( layout.Grid is UltraGrid )
			{
				splitBoxWidth  = layout.ColScrollRegionSplitBoxWidthResolved;
				splitBoxHeight = layout.RowScrollRegionSplitBoxHeightResolved;

				// Add splitter bars for row scroll regions and col scroll regions.
				//
				colSplitterBarWidth  = layout.ColScrollRegionSplitterBarWidthResolved;
				rowSplitterBarHeight = layout.RowScrollRegionSplitterBarHeightResolved;

				// In the first visible row scroll region, create a col splitter bar
				// to the left of every col scroll region but the first.
				if ( null == rsrPrevious && null != csrPrevious )
				{
					ColSplitterBarUIElement splitterBar = 
						(ColSplitterBarUIElement)UIElement.ExtractExistingElement( oldElements, 
						typeof( ColSplitterBarUIElement ), true );

					if ( null == splitterBar )
						splitterBar = new ColSplitterBarUIElement( this );

					splitterBar.initialize( csrPrevious );

					this.ChildElements.Add( splitterBar );

					splitterBar.Rect = new Rectangle( 
						rect.Left - colSplitterBarWidth, rect.Top,
						colSplitterBarWidth, Rect.Height );
				}

				// In the first visible col scroll region, create a row splitter bar
				// above every row scroll region but the first.
				if ( null == csrPrevious && null != rsrPrevious )
				{
					RowSplitterBarUIElement splitterBar = 
						(RowSplitterBarUIElement)UIElement.ExtractExistingElement( oldElements, 
						typeof( RowSplitterBarUIElement ), true );

					if ( null == splitterBar )
						splitterBar = new RowSplitterBarUIElement( this );

					splitterBar.initialize( rsrPrevious );

					this.ChildElements.Add( splitterBar );

					splitterBar.Rect = new Rectangle( rect.Left, rect.Top - rowSplitterBarHeight,
						Rect.Width, rowSplitterBarHeight );
				}
			}

			Rectangle scrollbarRect    = new Rectangle( 0, 0, 0, 0 );
			Rectangle rowScrollbarRect = new Rectangle( 0, 0, 0, 0 );

			// Determine whether each of the scrollbars will be displayed.
			bool hsb = false;
			if ( lastVisibleRsr )
				hsb = csr.WillScrollbarBeShown();

			bool vsb = false;
			if ( lastVisibleCsr )
				vsb = rsr.WillScrollbarBeShown();

			if ( vsb )
			{
				this.haSSSSVerticalScrollbar = true;
			}

			// if this scrollregion is going to show its scroll bar, then reserve the strip at the right side
			// in which the scroll bar will be displayed for the vertical scroll bar and the strip at the 
			// bottom for the horizontal scrollbar
			//
			if ( hsb == true )
			{
				// save the scrollbar rect
				scrollbarRect = rect;

				// chop off from bottom
				rect.Height -= SystemInformation.HorizontalScrollBarHeight;

				scrollbarRect.Height = SystemInformation.HorizontalScrollBarHeight;
				scrollbarRect.Offset( 0, rect.Height );

				// If this is the first visible col scroll region, and split box for 
				// columns is visible then chop off left side.
				//
				if ( null == csrPrevious && csr.Layout.ColScrollRegions.IsSplitBoxVisible )
				{
					Rectangle splitBoxRect = scrollbarRect;

					splitBoxRect.Width = splitBoxWidth;
					scrollbarRect.Width -= splitBoxWidth;
					scrollbarRect.Offset( splitBoxWidth, 0 );

					// Try to reuse existing element if possible.
					ColSplitBoxUIElement splitBoxElem = 
						(ColSplitBoxUIElement)UIElement.ExtractExistingElement( oldElements, 
						typeof( ColSplitBoxUIElement ), true );

					if ( null == splitBoxElem )
						splitBoxElem = new ColSplitBoxUIElement( this, csr.Layout.ColScrollRegions );

					this.ChildElements.Add( splitBoxElem );

					splitBoxElem.Rect = splitBoxRect;
				}
			}

			// do the same for row scroll region with respect to vertical scrollbar
			//
			if ( vsb == true )
			{
				// save the scrollbar rect
				rowScrollbarRect = rect;

				// chop off from right
				rect.Width -= SystemInformation.VerticalScrollBarWidth;

				// position the row scroll bar
				//
				rowScrollbarRect.Width = SystemInformation.VerticalScrollBarWidth;
				rowScrollbarRect.Offset( rect.Width, 0 );

				// If the col region is also showing a scrollbar then the col
				// scrollbar should only go up to the row scrollbar
				// position
				//
				if ( hsb )
				{
					scrollbarRect.Width -= rowScrollbarRect.Width;
				}

				// The GridScrollbarIntersectionUIElement is only needed when both the
				// horizontal and vertical scrollbars are shown.
				if ( true == hsb )
				{
					Rectangle hsbRect = new Rectangle( scrollbarRect.Right, rowScrollbarRect.Bottom, 
						rowScrollbarRect.Width, scrollbarRect.Height );

					GridScrollbarIntersectionUIElement intsect = (GridScrollbarIntersectionUIElement)UIElement.ExtractExistingElement( oldElements, typeof( GridScrollbarIntersectionUIElement ), true );

					if ( intsect == null )
					{
						intsect = new GridScrollbarIntersectionUIElement( this );
					}

					// Add the intersection element first so it won't be clipped by the children of
					// the rowscrollbarui element
					this.ChildElements.Add( intsect );
					intsect.Rect = hsbRect;
				}

				// Add split boxes for rows.
				// 
				if ( null == rsrPrevious && csr.Layout.RowScrollRegions.IsSplitBoxVisible )
				{
					Rectangle splitBoxRect = rowScrollbarRect;

					splitBoxRect.Height = splitBoxHeight;
					rowScrollbarRect   .Height -= splitBoxHeight;
					rowScrollbarRect   .Offset( 0, splitBoxHeight );

					// Try to reuse existing element if possible.
					RowSplitBoxUIElement splitBoxElem = 
						(RowSplitBoxUIElement)UIElement.ExtractExistingElement( oldElements, 
						typeof( RowSplitBoxUIElement ), true );

					if ( null == splitBoxElem )
						splitBoxElem = new RowSplitBoxUIElement( this, csr.Layout.RowScrollRegions );

					this.ChildElements.Add( splitBoxElem );

					splitBoxElem.Rect = splitBoxRect;
				}
			}

			// Create and position the scrollbar elements immediately so that the
			// scroll thumbs don't get out of sync with the scroll position.
			//
			if ( hsb )
			{
				ColScrollbarUIElement su = (ColScrollbarUIElement)UIElement.ExtractExistingElement( 
					oldElements, typeof( ColScrollbarUIElement ), true );

				if ( null == su )
					su = new ColScrollbarUIElement( this, csr.ScrollBarInfo );

				su.initialize( csr, csr.ScrollBarInfo );
				this.ChildElements.Add( su );

				su.Rect = scrollbarRect;
				csr.ScrollbarRect = scrollbarRect;
			}
			else if ( null != csr && lastVisibleRsr )
			{
				csr.ScrollbarRect = new Rectangle( 0, 0, 0, 0 );
			}

			if ( vsb == true )
			{
				RowScrollbarUIElement su = (RowScrollbarUIElement)UIElement.ExtractExistingElement( 
					oldElements, typeof( RowScrollbarUIElement ), true );

				if ( null == su )
					su = new RowScrollbarUIElement( this, rsr.ScrollBarInfo );

				su.initialize( rsr, rsr.ScrollBarInfo );
				this.ChildElements.Add( su );

				su.Rect = rowScrollbarRect;
				rsr.ScrollbarRect = rowScrollbarRect;
			}
			else if ( null != csr && lastVisibleCsr )
			{
				rsr.ScrollbarRect = new Rectangle( 0, 0, 0, 0 );
			}


			intersect.Rect = rect;

			return intersect;
		}

		/// <summary>
		/// DataAreaUIElement is clipped to its own client rect to prevent the scrollbars
		/// from being drawn outside of the data area.
		/// </summary>
		protected override bool ClipSelf
		{
			get { return true; }
		}

		/// <summary>
		/// Rect overridden.
		/// </summary>
		public override Rectangle Rect
		{
			get
			{
				return this.rectValue;
			}
			set
			{
				base.Rect = value;

				// verify child elements immediately after setting the rect.
				// This will allow the grid to repeatedly resize without leaving
				// partally dirty elements
				//
				this.VerifyChildElements( this.ControlElement, false );
			}
		}

		/// <summary>
		/// Resizes row scroll regions.
		/// </summary>
		protected void ResizeRowScrollRegions()
		{
			UltraGridLayout layout = this.Layout;
			int origin;
			int length = 0;
			int splitterBarHeight = layout.RowScrollRegionSplitterBarHeightResolved;
			RowScrollRegion currRSR;

			origin = this.Rect.Top;

			RowScrollRegionsCollection.RowScrollRegionEnumerator rsrEnumerator = 
				layout.RowScrollRegions.GetEnumerator( );
			while ( rsrEnumerator.MoveNext( ) ) 
			{
				currRSR = rsrEnumerator.Current;

				if ( currRSR.Hidden )
				{
					currRSR.SetOriginAndExtent( 0, 0 );
				}
				else
				{
					RowScrollRegion rsr = currRSR;

					length += rsr.Extent;

					if ( currRSR.IsLastVisibleRegion  )
					{
						currRSR.SetOriginAndExtent( origin, currRSR.Extent + this.Rect.Height - length );
					}
					else
						currRSR.SetOriginAndExtent( origin, currRSR.Extent);

					origin += currRSR.Extent + splitterBarHeight;
					length += splitterBarHeight;
				}
			}
		}

		/// <summary>
		/// Resizes col scroll regions.
		/// </summary>
		protected void ResizeColScrollRegions()
		{
			UltraGridLayout layout = this.Layout;
			int origin;
			int length = 0;
			int splitterBarWidth = layout.ColScrollRegionSplitterBarWidthResolved;
			ColScrollRegion currCSR;

			origin = this.Rect.Left;

			ColScrollRegionsCollection.ColScrollRegionEnumerator csrEnumerator =
				layout.ColScrollRegions.GetEnumerator( );
			while ( csrEnumerator.MoveNext( ) )
			{
				currCSR = csrEnumerator.Current;

				if ( currCSR.Hidden )
				{
					currCSR.SetOriginAndExtent( 0, 0 );
				}
				else
				{
					ColScrollRegion csr = currCSR;

					length += csr.Extent;

					// If this is the last visible region expand it to take up the
					// rest of the data area.
					//
					if ( currCSR.IsLastVisibleRegion )
					{
						currCSR.SetOriginAndExtent( origin, currCSR.Extent + this.Rect.Width - length );
					}
					else
						currCSR.SetOriginAndExtent( origin, currCSR.Extent );

					origin += ( currCSR.Extent + splitterBarWidth );
					length += splitterBarWidth;
				}
			}
		}	

		/// <summary>
		/// DrawBackColor overridden. Dont do anything.
		/// </summary>
		/// <param name="drawParams">Draw params</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>
		/// DrawImageBackground overridden. Dont do anything.
		/// </summary>
		/// <param name="drawParams">Draw params</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}		

		/// <summary>
		/// Indicates that no border should be drawn for the element
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Indicates that no border sides are drawn.
		/// </summary>		
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Returns true if this data area element is the one used in the layout designer view
		/// </summary>
		protected internal virtual bool RowLayoutDesignerElement
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Returns true if the UIElement is an accessible element.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Returns an AccessibleObject for the element
		/// </summary>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				if ( this.accessibilityObject == null )
				{
					UltraGridUIElement gridElement = this.GetAncestor( typeof( UltraGridUIElement ) ) as UltraGridUIElement;

					if ( gridElement != null )
					{
						UltraGridBase grid = gridElement.Grid;

						if ( grid != null )
							this.accessibilityObject = grid.CreateAccessibilityInstance( this );
					}
				}

				return this.accessibilityObject;
			}
		}



		/// <summary>
		/// Accessibility class that represents this UIElement
		/// </summary>
		public class DataAreaAccessibleObject : Infragistics.Win.UIElementAccessibleObject
		{
			/// <summary>
			/// Constructor for DataAreaAccessibleObject
			/// </summary>
			/// <param name="dataAreaElement">UIElement that corresponds to this AccessibleObject</param>
			public DataAreaAccessibleObject( DataAreaUIElement dataAreaElement ) 
				: base( dataAreaElement, System.Windows.Forms.AccessibleRole.Grouping, Shared.SR.GetString( "AccessibleName_DataArea" ) )
			{
			}

			/// <summary>
			/// Retrieves the object that has the keyboard focus.
			/// </summary>
			/// <returns>An AccessibleObject for the currently selected element, or null if there is no selected element.</returns>
			public override System.Windows.Forms.AccessibleObject GetSelected()
			{
				return null;
			}

			/// <summary>
			/// Requests that an element be selected, placed in a selection or focused.
			/// </summary>
			/// <param name="flags">An AccessibleSelection value. These are listed in the AccessibleSelection enumeration.</param>
			public override void Select(System.Windows.Forms.AccessibleSelection flags)
			{
				// We need to overide this because the base implementation
				// sets the focus away from the current selection.
				// The focus is only changed when the user clicks on the grid.
				//
			}


			/// <summary>
			/// Gets the associated grid.
			/// </summary>
			public UltraGridBase Grid
			{
				get
				{
					UltraGridUIElement gridElement = this.UIElement.GetAncestor( typeof( UltraGridUIElement ) ) as UltraGridUIElement;
			
					if ( gridElement != null )
						return gridElement.Grid;
			
					return null;
				}
			}
		}
	}
}
