#region Using directives

using System;
using System.Reflection;
using System.Drawing;
using Infragistics.Win;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;
using System.Runtime.CompilerServices;
using Infragistics.Win.Misc;
using System.Collections;
using Infragistics.Shared;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.ComponentModel.Design.Serialization;
using System.Collections.Generic;

#endregion // Using directives
namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// A portion of the grid containing a list of column <see cref="Infragistics.Win.UltraWinGrid.VisibleHeader">VisibleHeader</see> instances.
    /// </summary>
    /// <seealso cref="UltraGridLayout.ColScrollRegions"/>
    /// <seealso cref="ColScrollRegion.VisibleHeaders"/>
    /// <seealso cref="ColScrollRegion.ExclusiveItems"/>
    [Serializable]
    [TypeConverter( typeof( ColScrollRegion.ColScrollRegionTypeConverter ) )]
    public sealed partial class ColScrollRegion : ScrollRegionBase, ISerializable
    {
        #region REGIONs			

		#region Private Variables
		
        private const int COL_LINE_SCROLL_DELTA = 10;

		internal const int HORIZONTAL_SCROLLBAR_SMALL_CHANGE = 30;

		private VisibleHeadersCollection visibleHeaders;
		private bool destroyVisibleHeaders = true;

		/// <summary>
		/// For performance reasons, we have to keep track of the last header.
		/// We can only add them when the visibility property of each
		/// header is known (since the first, last, and middle flags
		/// have to be set according to visibility. This is only used
		/// when we generate the visible header collection for a region.
		/// </summary>
		private HeaderBase priorHeader;
		
		private int bandsTotalFixedHeadersExtentVerifiedVersion = -1;
		private int cachedMaxFixedHeadersRight;
		private int overallWidth;
		private Infragistics.Win.UltraWinGrid.UltraGridBand lastBand;
		private int lastBandOrigin;
		private int lastBandExtent;
		private int position;

		// Items that can be pivoted against.
		//
		private Infragistics.Win.UltraWinGrid.GridItemBase pivotItem;
		private Infragistics.Win.UltraWinGrid.UltraGridCell pivotCell;
		private GridItemBase lastPivotItem;
		internal bool fixedToNonFixedAreaBoundaryCrossed;

		#endregion // Private Variables

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="extent">The horizontal distance, in pixels, of the column scroll region</param>
        [EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
        public ColScrollRegion( int extent )
        {
            this.Extent = extent;
            
			this.destroyVisibleHeaders = true;
		}

		internal ColScrollRegion( ColScrollRegionsCollection colScrollRegions )
			: base( colScrollRegions )
		{
			this.destroyVisibleHeaders = true;
		}

		internal void SetDestroyVisibleHeaders( )
		{		
			this.SetDestroyVisibleHeaders( true );
		}

		internal void SetDestroyVisibleHeaders( bool destroy )
		{		
			this.SetDestroyVisibleHeaders( destroy, false );
		}

		internal void SetDestroyVisibleHeaders( bool destroy, bool setScrollToBeginning )
		{
			this.SetDestroyVisibleHeaders( destroy, setScrollToBeginning, true );
		}

		internal void SetDestroyVisibleHeaders( bool destroy, bool setScrollToBeginning, bool dirtyElement )
		{
			// Fist dirty the grid element if needed, then reset the flags.
			if ( dirtyElement && null != this.Layout )
				this.Layout.DirtyGridElement( false );
			
			this.destroyVisibleHeaders = destroy;

			if ( setScrollToBeginning )
				this.position = 0;
		}

		#region ISerializable

		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			PropertyCategories categories = context.Context is PropertyCategories 
				? (PropertyCategories)context.Context
				: PropertyCategories.All;

			if ( ( categories & PropertyCategories.ColScrollRegions ) == 0 )
				return;

			this.GetObjectData( info, context );
		}

		private ColScrollRegion( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}		

		#endregion // ISerializable

		#region CopyState

		internal static void CopyState( ColScrollRegion target, ColScrollRegion source )
		{
			target.Width = source.Width ;
			target.Origin = source.Origin ;
			target.Scrollbar = source.Scrollbar ;
			target.SizingMode = source.SizingMode ;
			target.Hidden = source.Hidden ;
		}

		#endregion // CopyState

		#region Clone

        internal ColScrollRegion Clone()
		{
			ColScrollRegion colRegion = (ColScrollRegion)this.MemberwiseClone();

			if ( colRegion == null )
				return null;

			// Initialize clonedFrom value.
			//
			colRegion.clonedFromRegion = this; 

			// Break the object references of the cloned object.
			//
			if ( this.VisibleHeaders == null )
				return null;
				
			colRegion.visibleHeaders = this.visibleHeaders.Clone( colRegion );
			colRegion.extentLastResize = this.extentLastResize;		
			
			colRegion.overallWidth = this.overallWidth;

			colRegion.tagValue = this.Tag;
			
			lastBand = null;
			lastBandExtent = 0;
			lastBandOrigin = 0;
			originCached = false;

			scrolling = false;
			regeneratedDuringScrolling = false;

			ColScrollRegion.CopyState( colRegion, this );

			return colRegion;
		}

		#endregion // Clone
		
		#region Misc (IsExclusive, Position, ClonedFrom, OverallWidth, ExclusiveColScrollRegion, SetSetPivotItem, SetOriginAndExtent )
		 
		internal bool IsExclusive
		{
			get
			{
				return this.HasExclusiveItems;
			}
		}

		/// <summary>		
		/// Indicates how many pixels the data area of a ColScrollRegion object has been scrolled horizontally		
		/// </summary>
		/// <remarks>
		/// <para class="body">The value of the Position property applies only to non-clipped areas, and is unrelated to origin; position 0 is the first pixel on the left that displays data from the leftmost column, regardless of the origin of the column scroll region.</para>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int Position 
		{ 
			get 
			{ 
				return this.position; 				
			}

			set
			{
				if ( value != this.position )
				{
					this.position = value;

					if ( !this.IsClone )					
						this.NotifyPropChange( PropertyIds.Position, null );
				}
			}
		}

		internal ColScrollRegion ClonedFrom
		{
			get
			{
				return (ColScrollRegion)base.ClonedFrom;
			}
		}

		internal int OverallWidth
		{
			get
			{
				return this.overallWidth;
			}
		}

		internal ColScrollRegion ExclusiveColScrollRegion
		{
			get
			{
				if ( this.IsClone )
					return this.ClonedFrom.ExclusiveColScrollRegion;

				if ( this.ExclusiveItems.Count > 0 )
					return this;

				return null;
			}
		}

		internal GridItemBase GetPivotItem( )
		{
			return this.pivotItem;
		}

		internal void SetPivotItem( GridItemBase gridItem )
		{
			this.pivotItem = gridItem;
			this.lastPivotItem = gridItem;
			this.fixedToNonFixedAreaBoundaryCrossed = false;
		}

		internal override void SetOriginAndExtent(int origin, int extent)
		{
			bool extentChanged = this.Extent != extent;

			base.SetOriginAndExtent( origin, extent );

			if ( extentChanged )
			{
				this.destroyVisibleHeaders = true;
				UltraGridLayout layout = this.Layout;
				if ( null != layout && layout.AutoFitAllColumns 
					&& layout.ColScrollRegionsAllocated )
					layout.ColScrollRegions.DirtyMetrics( );
			}
		}

		internal void SetPivotCell( UltraGridCell newPivotCell )
		{
			this.pivotCell = newPivotCell;
			this.lastPivotItem = newPivotCell;
			this.fixedToNonFixedAreaBoundaryCrossed = false;
		}

		internal UltraGridCell GetPivotCell( )
		{
			return this.pivotCell;
		}
		#endregion Misc (IsExclusive, Position, ClonedFrom, OverallWidth, ExclusiveColScrollRegion, SetSetPivotItem, SetOriginAndExtent )

		#region ResetExclusiveWidth, & AdjustExclusiveWidth 

		/// <summary>
		/// Resets the width associated with any headers added via the <see cref="ColScrollRegion.ExclusiveItems"/> property.
		/// </summary>
		/// <remarks>
		/// <para class="body">You can use this method to reset column width information associated with hierarchically-related bands to allow the grid to recalculate the data area based on the logical relationship of hierarchical.</para>
		/// </remarks>
		// This also resets the cached origin and extent for the bands.
		public void ResetExclusiveWidth( )
		{
			this.priorHeader		= null;
			this.overallWidth = 0;
			this.lastBand = null;
			this.lastBandExtent = 0;
			this.lastBandOrigin = 0;
			this.originCached = false;

			this.ExclusiveItems.InternalClear( );

			if ( null != this.visibleHeaders )
				this.visibleHeaders.InternalClear(  );

			this.destroyVisibleHeaders = true;
		}


		#endregion
 
        #region IsVerticalScrollbar, IsActiveScrollRegion 
        
        /// <summary>
		/// This scroll region's scrollbar is not vertical
		/// </summary>
		protected override bool IsVerticalScrollbar { get { return false; } }

        #endregion IsVerticalScrollbar, IsActiveScrollRegion 

        #region IsActiveScrollRegion

		/// <summary>
		/// Indicates whether this is the active column scroll region.
		/// </summary>
		public override bool IsActiveScrollRegion
		{
			get
			{
				if ( this.Layout != null )                    
						return this == this.Layout.ActiveColScrollRegion;

				return false;
			}
		}

		#endregion // IsActiveScrollRegion

		#region VisibleHeaders, OnHeaderPropChange
         

		/// <summary>
		/// Returns the collection of <see cref="Infragistics.Win.UltraWinGrid.VisibleHeader">VisibleHeader</see> instances being displayed by the associated <see cref="UltraGridLayout"/> object in this ColScrollRegion.
		/// </summary>
		/// <remarks>
		/// <para class="body">The VisibleHeaders collection is created as needed by the associated <see cref="UltraGridLayout"/> object, and it is regenerated whenever the properties that affect the display of individual headers, such as the <b>Width</b> or the <b>Hidden</b> property, are changed. To view column headers, use the read-only <see cref="UltraGridLayout.ViewStyle">ViewStyle</see> property to specify that the HeaderVisible property of each band is set to True.</para>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public VisibleHeadersCollection VisibleHeaders
		{
			get
			{	
				if ( null == this.visibleHeaders )
					this.visibleHeaders = new VisibleHeadersCollection( this );
			

				return this.visibleHeaders;
			}
		}

		internal void OnHeaderPropChange( VisibleHeader visibleHeader, PropChangeInfo propChange )
		{
			bool invalidateLayout		= false;
			bool invalidateRegion		= false;
			bool invalidateGridElement	= false;

			if ( propChange.PropId is PropertyIds )
			{
                PropertyIds propId = (PropertyIds)propChange.PropId;
				switch ( propId )
				{
					case PropertyIds.Hidden    :
                    case PropertyIds.Columns    :
					case PropertyIds.Level : 
					case PropertyIds.Width     :
						invalidateLayout		= true;
						break;
						
					case PropertyIds.ValueList : 
						if ( this.Layout.Bands != null )
							this.Layout.Bands.OnBaseFontChanged();
						invalidateGridElement		= true;
						break;

					case PropertyIds.Header    :
						invalidateLayout		= true;
						invalidateGridElement	= true;
						break;
				}
			}

			if ( invalidateGridElement )
			{
				this.Layout.SynchronizedColListsDirty = true;
				this.Layout.GetColScrollRegions( false ).DirtyMetrics( );
			}

			if ( invalidateLayout )
				this.Layout.DirtyGridElement( );
			
			if ( invalidateRegion )
				this.Invalidate( );
		}

		#endregion

		#region Rect, AdjustExlusiveWidth, UpdateExclusiveWidth, RegenerateVisibleHeaders, PositionScrollbar
		
		/// <summary>
		/// Returns region's rectangle.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override System.Drawing.Rectangle Rect
		{
			get
			{
				System.Drawing.Rectangle rect = this.Layout.DataArea;
				rect.Width = this.Extent ;
				rect.Offset( this.Origin - rect.Left, 0);
			
				return rect;
			}
		}
        
        internal void AdjustExclusiveWidth( HeaderBase header, ViewStyleBase viewStyle )
        {
            int extent = header.Extent;

            // We need to consider the last item (which may not be visible), so
            // use the prior header.
            header.FirstItem = (extent != 0) && (null == this.priorHeader || header.Band != this.priorHeader.Band);

            viewStyle.AdjustExclusiveMetrics( this, header, this.priorHeader );

            if ( extent > 0 )
            { 
                if(this.priorHeader != null && header.Band == this.priorHeader.Band)
                    this.priorHeader.LastItem = false; 

				// Assume this header to be the last item and later remove 
				// the 'LastItem' flag when the next header becomes the prior header.
                header.LastItem = true; 
                    
                this.priorHeader = header;

                this.UpdateExclusiveWidth( header ); 
            }

			// Reset lastBand member here since we have to recalculate the origin and
			// extent for this band based on the new visible columns.
			//
			this.lastBand = null;

            try
            {
                this.ExclusiveItems.InternalAdd( header );
            }
            catch ( Exception )
            { }
        }

		#region InitializeFrom
		
		internal void InitializeFrom( ColScrollRegion csr )
		{
			ColScrollRegion.CopyState( this, csr );

			if ( csr.ShouldSerializeTag() )
				this.tagValue = csr.Tag;
		}
		#endregion InitializeFrom

		internal void UpdateExclusiveWidth( HeaderBase header )
		{
            int acOrigin = header.Origin + header.Extent;

            this.overallWidth = Math.Max( this.overallWidth, acOrigin );
		}

		internal void UpdateExclusiveWidthWithCardBand( UltraGridBand band )
		{
			if ( band == null )
				return;

			if ( !band.CardView )
				return;
			
			// Do not include anything for the root band.
			//
			if ( !( band.ParentBand != null ) )
				return;

			int router;
			
			if ( this.Layout.ViewStyleImpl.HasMultiRowTiers )
			{
				int bandOrigin = this.GetBandOrigin( band.ParentBand );
				int bandExtent = this.GetBandExtent( band.ParentBand );
				router = bandOrigin + bandExtent
					+ band.CalculateRequiredCardAreaWidth( 1 ) + band.PreRowAreaExtent;
			}
			else
			{				
				// Set the overall column width to the largest band's origin + card area width
				router = band.GetOrigin( ) + band.CalculateRequiredCardAreaWidth( 1 );
			}

			this.overallWidth = Math.Max( this.overallWidth, router );
		}
		
		internal void RegenerateVisibleHeaders()
		{    
			if ( this.regenerating )
				return;

			// if the width for this region is out of date then regenerate the 
			// visible headers collection
			if ( this.destroyVisibleHeaders )
			{
				this.destroyVisibleHeaders = false;

				try
				{
					this.regenerating = true;

					// if not an exclusive area recalculate the overallWidth on each visit in case
					// columns are added or removed
					if ( !this.HasExclusiveItems )
						this.overallWidth = this.Layout.GetOverallExtent( this );

					this.ResetScrollInfo( );
				
					bool isScrollbarVisible = this.Layout.ViewStyleImpl.RecreateHeaderList( this );

					// We need to reposition the scrollbar any time the scrollbar gets
					// shown since the placement is based on the header origins.
					if ( isScrollbarVisible == true )
						this.PositionScrollbar( true );

					this.regenerating = false;
				}
				catch ( Exception )
				{
					this.regenerating = false;
					throw;
				}
			}
		}
		
		#endregion

		#region ShouldSerialize & Reset

		/// <summary>
		/// Returns true if the one of the members of the object has changed
		/// </summary>
		/// <returns></returns>
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize();
		}
		/// <summary>
		/// Resets all of its members back to their initial values
		/// </summary>
		public override void Reset()
		{
			base.Reset();
		}
		#endregion

		#region GetClientHeight, GetClientWidth, GetUIElement, ClippedExtent, Height & Width

        /// <summary>
        /// Returns the height that can be used to display data from row in the specified row region.
        /// </summary>
        /// <param name="rsr">The row region for which to get the height</param>
        /// <seealso cref="GetClientWidth"/>
        /// <returns>The height, in pixels, that can be used to display row data.</returns>
		public int GetClientHeight( RowScrollRegion rsr )
		{
            this.Layout.ValidateRowRegionParam( rsr );

			int acHeight = this.Height;

			bool willScrollbarBeShown = this.WillScrollbarBeShown();

			// space for scrollbar
			if ( willScrollbarBeShown )
				acHeight -= SystemInformation.HorizontalScrollBarHeight;

			if ( acHeight < 0 )
				acHeight = 0;

			return acHeight;
		}

		/// <summary>
		/// Returns the width in pixels of the data area within the specified row scroll region.
		/// </summary>
		/// <param name="rsr">The row scroll region for which to get the size of the data area.</param>
		/// <seealso cref="GetClientHeight"/>
		/// <returns>The width in pixels of the data area within the specified row scroll region.</returns>
		/// <remarks>
		/// <para class="body">If the specified row scroll region is null, the active row scroll region is used.</para>
		/// </remarks>
		public int GetClientWidth( RowScrollRegion rsr )
		{
			// If this is a clone colscrollregion then forward the call to the cloned from region.
			//
			if ( this.IsClone )
				return this.ClonedFrom.GetClientWidth( rsr );

			if ( rsr == null )
				rsr = this.Layout.Grid.ActiveRowScrollRegion;

			if ( null == rsr )
				throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_46" ) );
		
			// ClippedExtent checks against the bounds of the grid container
			// when necessary.
			int clientWidth = this.ClippedExtent;

			if ( this.IsLastVisibleRegion && rsr.WillScrollbarBeShown() )
				clientWidth -= SystemInformation.VerticalScrollBarWidth;

			if ( clientWidth < 0 )
				clientWidth = 0;

			return clientWidth;
		}

		/// <summary>
		/// The height of the column scroll region
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int Height
		{
			get
			{
				Rectangle gridClientArea = this.Layout.Grid.GridClientAreaRectangle;

				UIElement elem = this.Layout.GetUIElement( !this.scrolling && !this.IsClone );

				if ( null != elem )
				{
					DataAreaUIElement dataArea = (DataAreaUIElement)elem.GetDescendant( typeof( DataAreaUIElement ) );

					if ( null != dataArea )
						gridClientArea = Rectangle.Intersect( gridClientArea, dataArea.RectInsideBorders );
				}

				int height = gridClientArea.Height;

				return Math.Max( 0, height );
			}
		}

		/// <summary>
		/// The width of the ColScrollRegion.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int Width
		{
			get{ return this.Extent ; }			
			set
			{
				if ( value != this.Extent )
				{
					this.Extent = value;

					if ( null != this.Layout )
						this.Layout.DirtyGridElement( true );
					this.NotifyPropChange( PropertyIds.Width, null );
				}
			}
		}

		/// <summary>
		/// Returns the Origin of the ColScrollRegion. The Origin of a ColScrollRegion object is the left-most pixel in the control coordinates of the Grid object.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int Left { get { return this.Origin ; } }

		/// <summary>
		/// Indicates the range of available unclipped scrollable area.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int Range
		{
			get
			{
				// If any headers were exclusively added to the region (the card caption header for 
				// example) then use the overallWidth instead of re-calcing the width.
				//
				int acWidth;
				if ( this.ExclusiveItems.Count < 1 )
					acWidth = this.Layout.GetOverallExtent( this );
				else
					acWidth = this.OverallWidth;

				// Subtract the width of the scrollbar (if present)
				//
				int v = this.IsLastVisibleRegion && this.Layout.RowScrollRegions.AreScrollbarsVisible( ScrollbarVisibility.Check ) 
					? SystemInformation.VerticalScrollBarWidth 
					: 0;
				int acResult = acWidth - ( this.Extent - v );
				
				return acResult < 0 ? 0 : acResult ;
			}
		}

		/// <summary>
		/// Returns the UIElement for the row/column intersection with which the column scroll region ocurs in the display.
		/// </summary>
		/// <param name="rsr">The specified row scroll region.</param>
		/// <remarks>
		/// <para class="note"><b>Note: </b>If the row scroll region is no longer visible in the display layout, this method will return a null value instead of a UIElement</para>
		/// </remarks>
        public RowColRegionIntersectionUIElement GetUIElement( RowScrollRegion rsr )
		{
			UIElement elem = this.Layout.GetUIElement( !this.scrolling && !this.IsClone );

			RowScrollRegion rowRegion = null;
			rowRegion = this.Layout.ValidateRowRegionParam( rsr );

			return (RowColRegionIntersectionUIElement)elem.GetDescendant( typeof( RowColRegionIntersectionUIElement ), new object[] { rowRegion, this } );
		}
		#endregion

        #region Scroll, ScrollCellIntoView, ScrollColIntoView, ScrollGroupIntoView
		 
		/// <summary>
		/// Performs the specified scrolling action.
		/// </summary>
		/// <param name="action">A <see cref="ColScrollAction"/> that specifies the scrolling action that is to be performed.</param>
		public void Scroll( ColScrollAction action )
		{
			if ( this.IsClone )
				throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_47" ) );
			
			ScrollEventType st = ScrollEventType.SmallDecrement;				
			
			switch ( action ) 
			{
				case ColScrollAction.LineLeft:
					st = ScrollEventType.SmallDecrement;
					break;
				case ColScrollAction.LineRight:
					st = ScrollEventType.SmallIncrement;
					break;
				case ColScrollAction.PageLeft:
					st = ScrollEventType.LargeDecrement;
					break;
				case ColScrollAction.PageRight:
					st = ScrollEventType.LargeIncrement;
					break;
				case ColScrollAction.Left:
					st = ScrollEventType.First;
					break;
				case ColScrollAction.Right:
					st = ScrollEventType.Last;
					break;	
				default:
					throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString("LE_ArgumentException_48") );
			}

			this.OnScroll( this.ScrollBarInfo, st );
			this.lastScrollType = ScrollEventType.EndScroll;
		}

		/// <summary>
		/// Scrolls the specified cell into view in the specified row scroll region.
		/// </summary>
		/// <param name="cell">The <see cref="UltraGridCell"/> to be scrolled into view.</param>
		/// <param name="rowScrollRegion">The <see cref="RowScrollRegion"/> that contains row to be scrolled vertically</param>
		public void ScrollCellIntoView(UltraGridCell cell, RowScrollRegion rowScrollRegion)
		{
			this.ScrollCellIntoView( cell, rowScrollRegion, false );
		}

        
        /// <summary>
        /// Scrolls the specified cell into view in the specified row scroll region.
        /// </summary>
        /// <param name="cell">The <see cref="UltraGridCell"/> to be scrolled into view.</param>
        /// <param name="rowScrollRegion">The <see cref="RowScrollRegion"/> that contains row to be scrolled vertically</param>
        /// <param name="leftAlign">If true, the left edge of the cell will appear at the left edge of the column scroll region</param>
        public void ScrollCellIntoView(UltraGridCell cell, RowScrollRegion rowScrollRegion, bool leftAlign )
        {  
			if ( cell.Layout != this.Layout )
				throw new InvalidOperationException(  SR.GetString( "LE_InvalidOperationException_49" ) );

			if ( cell.InternalHidden )
				return;

			RowScrollRegion rowRegion = null;
			rowRegion = this.Layout.ValidateRowRegionParam( rowScrollRegion );

			// Scroll the row into view first.
			//
			rowRegion.ScrollRowIntoView( cell.Row );

			this.ScrollColIntoView( cell.Column	, leftAlign );
		}
			   
		/// <summary>
		/// Scrolls the specified column into view.
		/// </summary>
		/// <param name="column">The <see cref="UltraGridColumn"/> to be scrolled into view.</param>
		public void ScrollColIntoView( UltraGridColumn column )
		{
			this.ScrollColIntoView( column, false );
		}

		/// <summary>
		/// Scrolls the specified column into view.
		/// </summary>
		/// <param name="column">The <see cref="UltraGridColumn"/> to be scrolled into view.</param>
		/// <param name="leftAlign">If true, the left edge of the column or group will appear at the left edge of the ColScrollRegion.</param>
		public void ScrollColIntoView( UltraGridColumn column, bool leftAlign )
		{
			// If InInitializeLayout then set the ScrollColIntoViewPending flag.
			// This will force the scroll into view to take place on the
			// first pass through the column metrics after initialize layout
			// has been called.
			//
			if ( this.Layout.Grid.InInitializeLayout && AllowColSizing.Synchronized == column.Band.AllowColSizingResolved
				&& leftAlign )
			{
				this.Layout.ScrollColIntoViewPending	= true;
            }
            else
            {
				this.ScrollHeaderIntoView( column.Header, leftAlign );
            }
		}
		
		/// <summary>
		/// Scrolls the specified column group into view.
		/// </summary>
		/// <param name="group">The <see cref="UltraGridGroup"/> to be scrolled into view.</param>
		public void ScrollGroupIntoView( UltraGridGroup group )
		{
			this.ScrollGroupIntoView( group, false );
		}

		/// <summary>
		/// Scrolls the specified column group into view.
		/// </summary>
		/// <param name="group">The <see cref="UltraGridGroup"/> to be scrolled into view.</param>
		/// <param name="leftAlign">If true, the left edge of the column or group will appear at the left edge of the ColScrollRegion.</param>
		public void ScrollGroupIntoView( UltraGridGroup group, bool leftAlign )
		{
			this.ScrollHeaderIntoView( group.Header, leftAlign );
		}

		#endregion
		#region ClippedExtent & SafeOrigin
		internal int SafeExtent
		{
			get
			{				
				if ( this.Extent == 0 )
					this.Layout.GetUIElement( false, true );

				return this.Extent;
			}
		}

		internal int ClippedExtent
		{
			get
			{
				int extent = this.SafeExtent;

				if ( extent > 0 && this.Layout.IsDisplayLayout )
				{
					UIElement elem = this.Layout.GetUIElement( false );
					if ( null != elem )
					{
						elem = elem.GetDescendant( typeof( DataAreaUIElement ) );

						if ( null != elem )
						{
							Rectangle rect = elem.RectInsideBorders;

							if ( extent > rect.Right - this.SafeOrigin )
								extent = rect.Right - this.Origin;
						}
						else
							extent = 0;
					}
				}

				if ( extent < 0 )
					extent  = 0 ;

				return extent;
			}
		}

		internal int SafeOrigin
		{
			get
			{
				if ( this.Extent == 0 )
					this.Layout.GetUIElement( false, true );

				return this.Origin;
			}
		}
		#endregion
 
		#region Index
		/// <summary>
		/// Returns the index of the spcified item in the ColScrollRegions collection
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), MergableProperty(false)]
		public int Index
		{
			get{ return this.collectionValue == null ? -1 : ((ColScrollRegionsCollection)this.collectionValue).IndexOf( this ); }
		}
		#endregion

		#region GetBandsTotalFixedHeadersExtent

		// Returns the total extent of all the fixed headers occupied by all the bands.
		// This is needed to scroll a column into view. The result is cached per
		// verify version of the layout.
		//
		internal int GetBandsTotalFixedHeadersExtent( )
		{
			
			if ( null == this.Layout || null == this.Layout.SortedBands )
				return 0;

			if ( this.bandsTotalFixedHeadersExtentVerifiedVersion != this.Layout.GrandVerifyVersion )
			{
				int maxFixedHeadersRight = 0;

				if ( this.Layout.ViewStyleImpl.HasMultiRowTiers )
				{
					for ( int i = 0; i < this.Layout.SortedBands.Count; i++ )
					{
						UltraGridBand band = this.Layout.SortedBands[i];

						if ( band.UseFixedHeadersResolved( this ) )
						{
							int headersExtent 
								= band.PreRowAreaExtent
								+ band.RowSelectorExtent
								+ band.GetFixedHeadersExtent( this );

							maxFixedHeadersRight += headersExtent;
						}
					}
				}
				else
				{
					for ( int i = 0; i < this.Layout.SortedBands.Count; i++ )
					{
						UltraGridBand band = this.Layout.SortedBands[i];

						if ( band.GetExtent( BandOrigin.RowCellArea ) > this.overallWidth && band.UseFixedHeadersResolved( this ) )
						{
							int bandMaxFixedHeadersRight = band.GetOrigin( BandOrigin.RowSelector ) + band.GetFixedHeadersExtent( this );
							maxFixedHeadersRight = Math.Max( maxFixedHeadersRight, bandMaxFixedHeadersRight );
						}
					}
				}

				this.cachedMaxFixedHeadersRight = maxFixedHeadersRight;
				this.bandsTotalFixedHeadersExtentVerifiedVersion = this.Layout.GrandVerifyVersion;
			}

			return this.cachedMaxFixedHeadersRight;
		}

		#endregion // GetBandsTotalFixedHeadersExtent

		#region ResetScrollInfo

		/// <summary>
		/// re-initializes the values stored in the ScrollBarInfo class
		/// </summary>
		protected override void ResetScrollInfo( )
		{
			// don't recalc if this scroll region is empty since it will get called when the other
			// region repositions the origin of this one
			if ( this.overallWidth == 0 )
				return;

			if ( !this.scrollbarRectSet )
				return;
			
			if ( this.Layout == null || ! this.Layout.IsDisplayLayout )
				return;

			int newPosition;								// value to set horzontal scroll to 
			int newMax;										// maximum scrollable (horzontally)
			int newMin = 0;									// mimimun scrollable(almost alway 0)			

            // Get the width used by the vscrollbar in the row region.
			//
			int scrollWidth = this.IsLastVisibleRegion && this.Layout.RowScrollRegions.AreScrollbarsVisible( ScrollbarVisibility.Check )
				? SystemInformation.VerticalScrollBarWidth 
				: 0;

			int normalWidthLeft = this.Extent - scrollWidth;

			// Scroll horizontally up to a maximum of 90% of the width of columns in this region, or at least
			// one pixel. Subtract the total extent of all the fixed headers.
			//
			normalWidthLeft -= this.GetBandsTotalFixedHeadersExtent( );
			int scrollUnit = (int)( normalWidthLeft * 0.9f );
			scrollUnit = Math.Max( 1,  scrollUnit );

			int largeChange = scrollUnit;
			
			// Set horz scrollbar position.			
			// position of the scrollbar cannot be greater than overall width.
			//
			newPosition = Math.Max( 0, Math.Min( this.Position, this.overallWidth - largeChange ) );
			// Also should not exceed the Maximum, otherwise the call to scrollbar will fail.
			//
			newMax = Math.Max( newMin, 
				scrollUnit + ( this.overallWidth - ( this.Extent - scrollWidth ) ) - 1 );

			if ( newPosition > 0 && newPosition > 1 + newMax - largeChange )
			{
				newPosition = Math.Max( newMin, 1 + newMax - largeChange );

				this.destroyVisibleHeaders = true;
			}

			if ( this.IsClone )
			{
				this.position = newPosition;
			}
			else
			{
				this.ScrollBarInfo.Minimum = newMin ;				
				this.ScrollBarInfo.Maximum = newMax ;
				this.ScrollBarInfo.LargeChange = largeChange ;
				// Set the small change to the column scrollbar's small change otherwise
				// the small change is that of row scrollbar's.
				//
				if ( null != this.Layout )
					this.ScrollBarInfo.SmallChange = Math.Min( largeChange, this.Layout.ColumnScrollbarSmallChange );
				int v = this.position = newPosition;				
				this.ScrollBarInfo.Value	=	v;
			}
		}
		
		#endregion 

		#region ScrollHeaderIntoView & ScrollCardColIntoView
		
		/// <summary>
		/// Scrolls the specified header into view.
		/// </summary>
		/// <param name="header">The <see cref="HeaderBase"/> to scroll into view.</param>
		/// <param name="leftAlign">If true, the left edge of the column or group will appear at the left edge of the ColScrollRegion.</param>
		public void ScrollHeaderIntoView( HeaderBase header, bool leftAlign )
        {
			if ( header.Hidden )
				return;

			if ( header.Band.CardView )
			{
				CardAreaUIElement cardUIElem = header.Band.CardAreaUIElement;

				if ( null != cardUIElem && cardUIElem.HasVerticalScrollbar )
					ScrollCardColIntoView( header );

				return;
			}
			
			ColScrollRegion excColRegion = header.ExclusiveColScrollRegion;
			if ( null != excColRegion && excColRegion != this )
				throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_50" ) );

			// Fixed headers don't need to be scrolled, unless they belong to a child band
			// within multi row tiers.
			//
			if ( header.Band.IsHeaderFixed( this, header ) &&
				( ! header.Band.Layout.ViewStyleImpl.HasMultiRowTiers || null == header.Band.ParentBand ) )
				return;

			Rectangle region = new Rectangle( 0, 0, 0, 0 );
			this.GetRegionRect( ref region, this.Layout.Grid.ActiveRowScrollRegion );

			// If the extent of the keyed column (plus its spacing) is greater than
			// the width of the client viewing area then 
			//
			int area = region.Left + this.GetClientWidth( this.Layout.Grid.ActiveRowScrollRegion );

			if ( area < region.Right )
				region.Width = area - region.Left;

			Rectangle headerRect = region;

			int x = 0, width = 0;

			header.GetDimensions( PositionDimensions.InsidePreRowSelectors, DimOriginBase.Relative, ref x, ref width, this );
				x += this.Origin;
				headerRect.X = x;
				headerRect.Width = width;

			// check to see if its already in view
			if ( ! leftAlign )
			{
				Rectangle intersection = Rectangle.Intersect( headerRect, region );

				if ( ! intersection.IsEmpty && intersection.Equals( headerRect ) )
				{
					// If already completely within view and not covered by the fixed headers,
					// do not do anything.
					//
					bool coveredByFixedHeaders = false;
					if ( header.Band.UseFixedHeadersResolved( this ) )
					{
						int fixedHeadersRight = header.Band.GetLeftFixedHeadersAreaRight( this );
						int fixedHeadersLeft = header.Band.GetRightFixedHeadersAreaLeft( this );
						coveredByFixedHeaders = headerRect.X <= fixedHeadersRight || headerRect.Right > fixedHeadersLeft;
					}

					if ( ! coveredByFixedHeaders )
						return;
				}
			}

			if ( header.Band.UseFixedHeadersResolved( this ) )
			{
				this.InternalScroll( ScrollEventType.EndScroll, 0, headerRect, leftAlign, true, header );
			}
			else
			{
				this.InternalScroll( ScrollEventType.EndScroll, 0, headerRect, leftAlign );
			}
		}

		private static void ScrollCardColIntoView( HeaderBase header )
		{
			UltraGridBand band	= header.Band;			
 
			UltraGridColumn col = header.Column;

			if ( col == null || ! band.CardView )
				return;

			if (header.Hidden)
				return;
						
			// Column spacing
			//
			int v2 = band.CardCaptionHeight + band.CardSpacingVertical / 2;

			int y = v2;

			int   nBottom;

			if ( band.UseRowLayoutResolved )
			{
				RowLayoutColumnInfo ci = col.RowLayoutColumnInfo;
				y += ci.CachedItemRectCell.Top;
				nBottom = y + ci.CachedItemRectCell.Height;
			}
			else
			{
				// Get the ordered headers. When groups are displayed, use the columns
				// of the visible groups instead.
				// ----------------------------------------------------------------------------
				ICollection headers = band.OrderedHeaders;

				if ( band.GroupsDisplayed )
				{
					ArrayList newHeaders = new ArrayList( ); 

					for ( int i=0; i<band.OrderedHeaders.Count; i++ )
					{
						UltraGridGroup group = band.OrderedHeaders[i].Group;

						if ( group != null && !group.HiddenResolved )
                        {
                            foreach(UltraGridColumn column in group.ColumnsResolved)
                                newHeaders.Add( column.Header );
                        }
					}

					headers = newHeaders;
				}
				// ----------------------------------------------------------------------------

				foreach ( HeaderBase h in headers )
				{
					UltraGridColumn column = h.Column;
					if ( column == null )
						continue;
					if ( column.HiddenResolved == true )
						continue;
					if ( column == col )
						break;

					y += column.CardCellHeight;
				}

				nBottom = y + col.CardCellHeight;
			}

			CardAreaUIElement elem = band.CardAreaUIElement;

			if ( null == elem )
				return;

			CardAreaScrollRegionUIElement scrollRegionUIElem = 
				elem.GetDescendant( typeof( CardAreaScrollRegionUIElement ) ) as CardAreaScrollRegionUIElement;

			if ( null != scrollRegionUIElem )
			{
				Rectangle cardRegionRect = scrollRegionUIElem.RectInsideBorders;

				int top		= elem.CardAreaScrollRegionVerticalOffset;
				int bottom	= top + cardRegionRect.Height;

				if ( nBottom > bottom )
				{
					int newTop = nBottom - cardRegionRect.Height;

					elem.CardAreaScrollRegionVerticalOffset = newTop;
					
					return;
				}
			
				if ( y < top )
				{
					elem.CardAreaScrollRegionVerticalOffset = y;
				}
			}
		}


		#endregion ScrollHeaderIntoView & ScrollCardColIntoView

		#region ScrollRowIntoView
		/// <summary>
		/// Scrolls the specified row into view.
		/// </summary>
		/// <param name="row">The <see cref="UltraGridRow"/> to scroll into view.</param>
		public void ScrollRowIntoView( UltraGridRow row )
		{
			this.ScrollRowIntoView( row, this.Layout.ActiveRowScrollRegion );
		}
		/// <summary>
		/// Scrolls the specified row into view.
		/// </summary>
		/// <param name="row">The <see cref="UltraGridRow"/> to scroll into view.</param>
		/// <param name="rsr">The <see cref="RowScrollRegion"/> object that contains the row to be scrolled into view.</param>
		public void ScrollRowIntoView( UltraGridRow row, RowScrollRegion rsr )
		{
			Rectangle rect = rsr.Rect ;
			Rectangle newRect = rect;
            HeaderBase firstHeader = null;

			if ( this.ExclusiveItems.Count > 0 )
			{
				foreach ( HeaderBase h in this.ExclusiveItems )
				{
					if ( !h.Hidden && 
						 h.Band == row.Band && null != h.GetFirstVisibleCol(true) )
					{
						firstHeader = h;
						break;
					}
				}
			}
			else 
			{	
				HeadersCollection headers = row.Band.OrderedHeaders;

                if ( headers != null )
				{
					foreach ( HeaderBase h in headers )
					{
						if ( !h.Hidden && 
							// Skip headers that are exclusively added elsewhere.
							//
							h.ExclusiveColScrollRegion == null &&
							 null != h.GetFirstVisibleCol( true ) )
						{
							firstHeader = h;
							break;
						}
					}
				}
			}

			if ( null == firstHeader )
				return;

			UltraGridColumn col = firstHeader.GetFirstVisibleCol( true );
			
			// This can happen when the autofitting logic runs in which case we return
			// before creating the elements.
			//
			if ( null == col )
				return;

			// Match the last column to the last visible column in the band.
			UltraGridColumn lastCol = col.Band.Header.GetRelatedVisibleCol( col, NavigateType.Last, true );

			if ( null == lastCol )
				lastCol = col;

			newRect.X		= col.Header.OverallOrigin - this.Position;

			newRect.Width	= lastCol.Header.OverallOrigin + lastCol.Extent;
			
			newRect.Width  -= this.Position + newRect.X;

			Rectangle intersection = Rectangle.Intersect( newRect, rect );

			if ( intersection.IsEmpty && intersection.Equals( newRect ) )
				return;			

			this.InternalScroll( ScrollEventType.EndScroll, 0, newRect );
		}
		#endregion
        
        #region Scroll Methods

        internal override bool OnScroll( ScrollBarInfo scrollBar, ScrollEventType scrollType, bool exitEditMode, bool invalidateRegion )
        {
			if ( null != this.Layout.ActiveCell && this.Layout.ActiveCell.IsInEditMode && exitEditMode )
			{
				this.Layout.ActiveCell.ExitEditMode( );

				// If exiting the edit mode cancels, cancel the scroll as well.
				//
				if ( null != this.Layout.ActiveCell && this.Layout.ActiveCell.IsInEditMode )
				{
					scrollBar.CancelScroll( true );
					return false;
				}
			}

			return this.InternalScroll( scrollType, COL_LINE_SCROLL_DELTA );
		}

		internal bool InternalScroll( ScrollEventType scrollType, int lineDelta )
		{
			return this.InternalScroll( scrollType, lineDelta, new Rectangle( 0, 0, 0, 0 ), false, false, null );
		}

        internal bool InternalScroll( ScrollEventType scrollType, int lineDelta, Rectangle scrollIntoViewRect ) 
        {
            return this.InternalScroll( scrollType, lineDelta, scrollIntoViewRect, false );
        }

		// Overload of InternalScroll that takes in the leftAlign paramater.
		//
		internal bool InternalScroll( ScrollEventType scrollType, int lineDelta, Rectangle scrollIntoViewRect, bool leftAlign ) 
		{
			return this.InternalScroll( scrollType, lineDelta, scrollIntoViewRect, leftAlign, false, null );
		}

		internal bool InternalScroll(
			ScrollEventType scrollType,
			int lineDelta,
			Rectangle scrollIntoViewRect,
			bool leftAlign,
			bool takeIntoAccountFixedHeaders,
			HeaderBase headerBeingScrolled )
		{
			UltraGrid grid = this.Layout.Grid as UltraGrid;

			if ( null != grid && null != grid.EventManager
				&& grid.EventManager.InProgress( GridEventIds.BeforeColRegionScroll ) )
			{
				this.dirtyGridElement = true;
			}
			
			int pos = this.Position;

			ColScrollRegion csr = this.Clone();

			if ( null == csr )
				return false;

			this.regeneratedDuringScrolling = false;

			this.scrolling = true;

			bool isUpdating = this.Layout != null && this.Layout.Grid != null && this.Layout.Grid.IsUpdating;

			Control ctl = this.Layout == null || this.Layout.Grid == null
				? null
				: this.Layout.Grid.ControlForGridDisplay;

			bool updateAvail = !isUpdating && null != ctl && ctl.Created;

			if ( updateAvail )
				ctl.Update();

			csr.ScrollHeaders( scrollType, lineDelta, scrollIntoViewRect, leftAlign,
				takeIntoAccountFixedHeaders, headerBeingScrolled );

			this.scrolling = false;
			this.regeneratedDuringScrolling = false;

			if ( pos == this.Position )
			{
				this.lastScrollType = scrollType;
				return false;
			}

			this.ResetScrollInfo();

			Rectangle regionRect = new Rectangle(0,0,0,0);
			this.GetRegionRect( ref regionRect, null, false, true );

			if ( updateAvail ) 
			{
				// If the element tree gets dirtied during the following update, the whole
				// region will need to be repainted.
				//
				int oldDrawSequence = this.Layout.DrawSequence;

				ctl.Update();

				if ( oldDrawSequence != this.Layout.DrawSequence )
				{
					Rectangle rectangle = this.Layout.lastPaintRect;
					
					if ( rectangle.Width >= regionRect.Width && rectangle.Height >= regionRect.Height )
						updateAvail = false;
				}
			}

			if ( null != ctl && ctl.Created )
			{
				Control displayControl = this.Layout.Grid.ControlForGridDisplay;
				ColScrollRegionsCollection colregions = this.Layout.ColScrollRegions;
				RowScrollRegionsCollection rowregions = this.Layout.RowScrollRegions;

				if ( null != colregions && null != rowregions && this.IsLastVisibleRegion )
				{
					Rectangle vsbRect = regionRect;
					
					vsbRect.X = regionRect.Right - SystemInformation.VerticalScrollBarWidth;

					foreach ( RowScrollRegion rowregion in rowregions )
					{
						if ( rowregion.WillScrollbarBeShown() )
						{
							regionRect.Width = vsbRect.Left - regionRect.Left;
						}
						else
						{
							vsbRect.Y = rowregion.Origin;
							vsbRect.Height = rowregion.Extent ;
							
							if ( ! isUpdating )
								displayControl.Invalidate( vsbRect, false ) ;
						}
					}
				}

				short invalidStart = 0;

				// The part of the region that remains visible after scrolling.
				// 
				int databg_delta = pos - this.Position;
				Rectangle regRect2 = regionRect;
				if ( databg_delta < 0 )
				{
					regRect2.X -= databg_delta;
					regRect2.Width += databg_delta;
				}
				else
				{
					regRect2.Width -= databg_delta;
				}
				regRect2 = Rectangle.Intersect( regRect2, regionRect );

				if ( updateAvail && ! this.Layout.UseFixedHeaders
					&& this.Layout.IsBackgroundScrollable( false )
					&& ! regRect2.IsEmpty && ! this.Layout.RowScrollRegions.AreCardsInView )
				{
					Rectangle scrollRect = regRect2;
					Rectangle blankStrip = regRect2;
					scrollRect.Offset( databg_delta, 0 );

					if ( databg_delta < 0 )
					{
						int oldX = blankStrip.X;
						blankStrip.X = scrollRect.Right;
						blankStrip.Width -= blankStrip.X - oldX;
					}
					else
					{
						blankStrip.Width = scrollRect.Left - blankStrip.Left;
					}

					scrollRect = Rectangle.Intersect( scrollRect, regionRect );

					if ( ! scrollRect.IsEmpty )
					{
						blankStrip = Rectangle.Intersect( blankStrip, regionRect );

						this.cachedScrollOriginValue = this.cachedScrollOriginValue - databg_delta;

						Rectangle invalidRect = Rectangle.Empty;

						if ( ! isUpdating )
						{
							displayControl.Update();

							if ( null != this.Layout )
								this.Layout.IsScrolling = true;

							UltraGridBase asUltraGrid = displayControl as UltraGridBase;
							if ( asUltraGrid != null )
							{
								asUltraGrid.InternalScrollControl( 
									databg_delta, 0, regionRect, scrollRect, 
									ref invalidRect, false, true, true, invalidStart );
							}
							else
							{
								DrawUtility.ScrollControl( displayControl, databg_delta, 0, regionRect, scrollRect, 
									ref invalidRect, false, true, true, invalidStart );
							}

							if ( null != this.Layout )
								this.Layout.IsScrolling = false;
							
							displayControl.Invalidate( blankStrip, false );
						}
					}
					else
					{
						this.cachedScrollOriginValue = ColScrollRegion.SCROLL_ORIGIN_BASE;

						if ( ! isUpdating )
							displayControl.Invalidate( regionRect, false );
					}
				}
				else
				{   
					this.cachedScrollOriginValue = ColScrollRegion.SCROLL_ORIGIN_BASE ;

					// Since the header re-painting stuff happens inside the data area and
					// hence can overwrite fixed headers, we need to invalidate the whole
					// region.
					//
					if ( ! isUpdating )
						displayControl.Invalidate( regionRect, false );
				}

				UIElement dataareaElem = this.Layout.UIElementInternal.GetDescendant( typeof( DataAreaUIElement ) );
				if ( null != dataareaElem )
					dataareaElem.DirtyChildElements( false );

				if ( ! isUpdating )
				{
					// Set a flag on layout indicating that we are scrolling the columns.
					//
					this.Layout.ScrollingColumns = true;

					displayControl.Update();

					this.Layout.ScrollingColumns = false;
				}

				UltraGridCell cellInEditMode = this.Layout.CellInEditMode;
				if ( null != cellInEditMode )
				{
					try 
					{
						cellInEditMode.RepositionTextBoxCtl();
					}
					catch ( Exception ){}
				}
			}

			this.lastScrollType = scrollType;

			if ( null != grid )
				grid.FireEvent( GridEventIds.AfterColRegionScroll, new ColScrollRegionEventArgs( this ) );

			return true;
		}

		/// <summary>
		/// Scrolls the column and group headers within the specified <see cref="ColScrollRegion"/> and issues ColRegionScroll event notifications.
		/// </summary>
		/// <param name="scrollType">A <see cref="ScrollEventType"/> defining the type of scrolling occurring.</param>
		/// <param name="lineDelta">The number of pixels in which to scroll the data area.</param>
		/// <param name="scrollIntoViewRect">A <see cref="Rectangle"/> identifying the area of the column scroll region to scroll the header into view.</param>
		/// <param name="leftAlign">If true, the left edge of the column or group will appear at the left edge of the ColScrollRegion.</param>
		/// <param name="takeIntoAccountFixedHeaders">If true, take into account the extent of fixed headers.</param>
		/// <param name="headerBeingScrolled">The header being scrolled.</param>
		internal void ScrollHeaders( ScrollEventType scrollType, 
			int lineDelta,
			Rectangle scrollIntoViewRect,
			bool leftAlign,
			bool takeIntoAccountFixedHeaders,
			HeaderBase headerBeingScrolled )
		{
			if ( null == this.ClonedFrom )
				return;

			if ( !scrollIntoViewRect.IsEmpty )
			{
				Rectangle region = new Rectangle( 0, 0, 0, 0 );
				int delta = 0;

				this.GetRegionRect( ref region, this.Layout.Grid.ActiveRowScrollRegion, ! scrollIntoViewRect.IsEmpty );

				// Take into account the fact that fixed headers are in the same band as non-fixed headers
				// but the headers are displaced by the origin of the preceding fixed headers.
				//
				if ( takeIntoAccountFixedHeaders && null != headerBeingScrolled 
					&& headerBeingScrolled.Band.UseFixedHeadersResolved( this ) )
				{
					// ---------------------------------------------------------------------------------------
					int displacement = 0;
					if ( headerBeingScrolled.Band.Layout.ViewStyleImpl.HasMultiRowTiers )
					{
						if ( ! headerBeingScrolled.Band.IsHeaderFixed( this, headerBeingScrolled ) )
						{
							UltraGridBand band = headerBeingScrolled.Band;
							while ( null != band )
							{
								displacement += band.PreRowAreaExtent + band.RowSelectorExtent
									+ band.GetFixedHeadersExtent( this ) ;
							
								band = band.ParentBand;
							}
						}
					}
					else
					{
						displacement = headerBeingScrolled.Band.GetOrigin( BandOrigin.RowCellArea )
							+ headerBeingScrolled.Band.GetFixedHeadersExtent( this, false );
					}
					region.X += displacement;
					region.Width -= displacement;

					region.Width -= headerBeingScrolled.Band.GetFixedHeadersExtent( this, true );
					// ---------------------------------------------------------------------------------------
				}

				// If the extent of the supplied header is greater than
				// the width of the client viewing area then 
				//
				int area = region.Left + this.GetClientWidth( this.Layout.Grid.ActiveRowScrollRegion );

				if ( area < region.Right )
					region.Width = area - region.Left;

				// Now figure out what delta we need to scroll the position
				// in order to have the header occur right at the edge if necessary
				//
				if ( leftAlign )
				{
					delta = scrollIntoViewRect.Left - region.Left;
				}
				else
				{
					if ( scrollIntoViewRect.Right > region.Right )
						delta = scrollIntoViewRect.Right - region.Right;

					if ( scrollIntoViewRect.Left < region.Left + delta )
						delta = scrollIntoViewRect.Left - region.Left;
				}

				this.Position = Math.Max( 0, this.Position + delta );

				// make sure we don't scroll past the end
				//
				int aiMax = this.Range;

				this.Position = Math.Min( this.Position, aiMax );
			}
			else
			{
				// calculate maximum position to scroll to
				//
				int aiMax = 1 + this.ScrollBarInfo.Maximum - this.ScrollBarInfo.LargeChange;

				switch ( scrollType )
				{
					case ScrollEventType.SmallDecrement:
						this.Position = Math.Max( 0, this.Position - this.ScrollBarInfo.SmallChange );

						break;
					case ScrollEventType.SmallIncrement:
						this.Position = Math.Min( aiMax, this.Position + this.ScrollBarInfo.SmallChange );

						break;
					case ScrollEventType.LargeDecrement:
						this.Position = Math.Max( 0, this.Position - this.ScrollBarInfo.LargeChange );

						break;
					case ScrollEventType.LargeIncrement:
						this.Position = Math.Min( aiMax, this.Position + this.ScrollBarInfo.LargeChange );

						break;
					case ScrollEventType.ThumbTrack: case ScrollEventType.ThumbPosition:
						this.Position = this.ScrollBarInfo.Value;

						break;
					case ScrollEventType.First: 
						this.Position = 0;
						break;
					case ScrollEventType.Last: 
						this.Position = aiMax; 
						break;
					case ScrollEventType.EndScroll:
						return;
				}
			}


			this.ResetScrollInfo();

			if ( this.ClonedFrom.Position == this.Position )
				this.ClonedFrom.lastScrollType = scrollType;

			this.destroyVisibleHeaders = true;

			this.RegenerateVisibleHeaders( );

		
			// Fire the scroll event
			//
			UltraGridBase grid = this.Layout.Grid;

			if ( grid != null ) 
			{
				int thisPos = this.Position;
				BeforeColRegionScrollEventArgs e = new BeforeColRegionScrollEventArgs( this, this.ClonedFrom );
			
				grid.FireBeforeColRegionScroll( e );

				bool eCancel = e.Cancel;

				if ( this.ClonedFrom.dirtyGridElement )
				{
					this.Layout.DirtyGridElement( );
					this.dirtyGridElement = false;
				}
				if ( eCancel )
					return;

				if ( this.ClonedFrom.regeneratedDuringScrolling )
				{
					this.SetDestroyVisibleHeaders( true );

					// And call it reinitialize again
					//
					this.RegenerateVisibleHeaders( );
				}			
				// If user changed the position, regenerate the visible headers.
				// 
				else if ( thisPos != this.Position )
				{
					this.RegenerateVisibleHeaders( );
				}
			}

			this.ClonedFrom.position = this.Position;
			this.ClonedFrom.overallWidth = this.overallWidth;
			this.ClonedFrom.visibleHeaders = this.visibleHeaders;
		}

		#endregion // ScrollHeaders

		#region GetRegionRect (4 overloads)

		private void GetRegionRect( ref Rectangle regionRect )
		{
			this.GetRegionRect( ref regionRect, null, true, false );
		}

		private void GetRegionRect( ref Rectangle regionRect, RowScrollRegion rsr )
		{
			this.GetRegionRect( ref regionRect, rsr, true, false );
		}

		private void GetRegionRect( ref Rectangle regionRect, RowScrollRegion rsr, bool clipToParent )
		{
			this.GetRegionRect( ref regionRect, rsr, clipToParent, false );
		}

		private void GetRegionRect( ref Rectangle region, RowScrollRegion rowRegion, bool clipToParent, bool clipToDataArea )
		{
			Rectangle dataArea = new Rectangle( 0, 0, 0, 0 );
			UIElement dataElem = null;
			UIElement elem = this.Layout.UIElementInternal;

			if ( elem != null ) 
			{
			    dataElem = elem.GetDescendant( typeof( DataAreaUIElement ) );
				if ( dataElem != null )
					dataArea = dataElem.RectInsideBorders;
			}

			// looking for a specific ScrollRegion?  get its info here
			//
			if ( rowRegion != null )
			{
				region.Y		= rowRegion.Origin;
				region.Height	= rowRegion.Extent;
			}
			// if no elements then use the DataArea Info
			//
			else if ( dataElem != null )
			{
				region = dataElem.Rect;
			}
			else
			{
				region.Y = this.Layout.RowScrollRegions.GetNextVisibleRegion( null, false ).Origin;;
				RowScrollRegion last = this.Layout.RowScrollRegions.LastVisibleRegion;
				region.Height = last.Origin + last.Extent - region.Y;
			}

			// available region is the rect of the ColScrollRegion
			//
			region.X		= this.Origin;
			region.Width	= this.Extent;

			if ( clipToDataArea && dataElem != null )
				region = Rectangle.Intersect( region, dataArea );

            // Now adjust for potential scrollbars in the Scrollable Region
			//
			if ( rowRegion != null && rowRegion.WillScrollbarBeShown() )
				region.Width -= SystemInformation.VerticalScrollBarWidth ;

			if ( this.WillScrollbarBeShown() )
				region.Height -= SystemInformation.HorizontalScrollBarHeight;

			if ( clipToParent )
				this.Layout.ClipToParent( ref region, true );
		}


		#endregion // GetRegionRect (4 overloads)

		#region CheckIfSizeChanged

		/// <summary>
		///  Fires the AfterColRegionSize event.
		/// </summary>
		internal override void CheckIfSizeChanged()
		{
			UltraGrid grid = this.Layout.Grid as UltraGrid ;	

			if ( null == grid )
				return;

			if ( grid.IsEventInProgress( GridEventIds.AfterColRegionSize ) )
			{
				this.eventInterrupted = true;
				return;
			}
								
			if ( !grid.Visible || this.Hidden || grid.FirstDraw )
				return;

			int extent = this.ClippedExtent;

			if ( extent == this.extentLastResize )
				return;
 			
			this.extentLastResize = extent;

			ColScrollRegionEventArgs e = new ColScrollRegionEventArgs( this );
		
			grid.FireEvent( GridEventIds.AfterColRegionSize, e );

			if ( this.eventInterrupted )
				this.Layout.DirtyGridElement( false, true );
		}
		
		#endregion // CheckIfSizeChanged

		#region GetBandOrigin, GetBandExtent

		/// <summary>
		/// Returns the origin of the specified band taking into account the headers
		/// exclusively added to this region.
		/// </summary>
		/// <param name="band"></param>
		/// <returns></returns>
		internal int GetBandOrigin( UltraGridBand band )
		{
			if ( !this.HasExclusiveItems )
				return band.GetOrigin( );

			ViewStyleBase viewStyleImpl = this.Layout.ViewStyleImpl;

			if ( ! viewStyleImpl.HasMultiRowTiers )
				return band.GetOrigin( );

			if ( this.lastBand != band )
				GetBandExtent( band );

			if ( this.originCached )
				return this.lastBandOrigin;

			if ( null != band.ParentBand )
				return GetBandOrigin( band.ParentBand ) 
					+ GetBandExtent( band.ParentBand );

			return 0;
		}

		/// <summary>
		/// Returns the extent of the specified band taking into account only the visible
		/// headers of the band that are exclusively added to this region.
		/// </summary>
		/// <param name="band"></param>
		/// <returns></returns>
		internal int GetBandExtent( UltraGridBand band )
		{
			if ( !this.HasExclusiveItems || band.UseRowLayoutResolved )
				return band.GetExtent( );

			if ( this.lastBand == band )
				return this.lastBandExtent;

			this.lastBand = band;
			this.lastBandExtent = band.PreRowAreaExtent + band.RowSelectorExtent;
			this.lastBandOrigin = 0;
			this.originCached = false;

			for ( int i = 0; i < this.ExclusiveItems.Count; i++ )
			{
				HeaderBase header = this.ExclusiveItems[i];

				if ( ! header.Hidden && header.Band == band )
				{
					if ( ! this.originCached )
					{
						this.originCached = true;
						this.lastBandOrigin = header.OverallOrigin - header.Band.PreRowAreaExtent;
					}

					this.lastBandExtent += header.Extent - header.RowSelectorExtent;
				}
			}

			return this.lastBandExtent;
		}

		#endregion // GetBandOrigin, GetBandExtent
		
		#region Split

		/// <summary>
		/// Splits this <see cref="ColScrollRegion"/>.
		/// </summary>
		/// <returns>The newly created <see cref="ColScrollRegion"/>.</returns>
		public ColScrollRegion Split( )
		{
			return this.Split( 0 );
		}

		/// <summary>
		/// Splits this <see cref="ColScrollRegion"/>.
		/// </summary>
		/// <param name="extent">The extent in x direction for the new <see cref="ColScrollRegion"/> after the split.</param>
		/// <returns>The newly created <see cref="ColScrollRegion"/>.</returns>
		public ColScrollRegion Split( int extent )
		{
			UltraGrid grid = this.Layout.Grid as UltraGrid;

			if ( null == grid )
				throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_51" ) );

			if ( SizingMode.Fixed == this.SizingMode )
				throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_52" ) );

			if ( null != this.ClonedFrom )
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_53" ) );

			if ( extent < 0 )
				throw new ArgumentOutOfRangeException( SR.GetString( "LE_ArgumentOutOfRangeException_54" ) );

			if ( this.Layout.MaxColScrollRegions > 0 &&
				this.Layout.ColScrollRegions.Count >= this.Layout.MaxColScrollRegions )
			{
				throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_55" ) );
            }

			this.Layout.GetUIElement( true, true );

            int clippedExtent = this.ClippedExtent;
			int splitterBarWidth = this.Layout.ColScrollRegionSplitterBarWidthResolved;

			if ( 0 < extent && clippedExtent < extent + splitterBarWidth )
			{
				throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_56" ) );
			}

			int newExtent;

			if ( 0 >= extent || clippedExtent - extent <= splitterBarWidth )
			{
				newExtent			= clippedExtent;
				clippedExtent		= ( clippedExtent - splitterBarWidth ) / 2;
				extent				= newExtent - ( clippedExtent + splitterBarWidth );
			}
			else if ( extent < clippedExtent )
			{
				clippedExtent		= clippedExtent - ( extent + splitterBarWidth );
			}
			else
			{
				throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_56" ) );
			}

			if ( 0 >= clippedExtent || 0 >= extent )
			{
				throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_57" ) );
			}

			int splitInex = this.Index;

			ColScrollRegion newRegion = new ColScrollRegion( (ColScrollRegionsCollection)this.collectionValue);

			newRegion.SetOriginAndExtent( this.Origin, extent );

			// Only fire the events if there is an actual grid.
			//
			if ( null != this.Layout.Grid )
			{
				BeforeColRegionSplitEventArgs e = new BeforeColRegionSplitEventArgs( this, newRegion );

				// fire the event
				grid.FireEvent( GridEventIds.BeforeColRegionSplit, e );

				if ( e.Cancel )
					return null;
			}

			this.SetOriginAndExtent( this.Origin + extent + splitterBarWidth, clippedExtent );

			this.Layout.ColScrollRegions.InternalInsert( newRegion, splitInex );

			this.Layout.DirtyGridElement( );

			this.NotifyPropChange( PropertyIds.Width );

			return newRegion;
		}

		#endregion // Split

		#region HorizontalAdjustment

		internal int HorizontalAdjustment
		{
			get { return this.Origin - this.Position; }
		}

		#endregion // HorizontalAdjustment

		#region WillScrollbarBeShown

		internal override bool WillScrollbarBeShown( ScrollbarVisibility assumeRowScrollbarsVisible )
		{			
			// If there are no bands or the first band is in card view, do not show the scrollbar
			if ( this.Layout.SortedBands.Count < 1 ||
				this.Layout.SortedBands[0].CardView )
				return false;
                    
			switch ( this.ScrollbarResolved )
			{
				case Scrollbar.Show:
					return true;
				case Scrollbar.ShowIfNeeded:

					int scrollbarWidth = SystemInformation.VerticalScrollBarWidth;
					int vSbarWidth = 0;
					int overallwidth;
            
					if (this.ExclusiveItems.Count < 1)
						overallwidth = this.Layout.GetOverallExtent( this ) ;
					else
						overallwidth = this.OverallWidth;

					if ( overallwidth <= this.Extent && overallwidth > this.Extent - scrollbarWidth 
						&& this.IsLastVisibleRegion )
					{
						if ( ScrollbarVisibility.Visible == assumeRowScrollbarsVisible
							|| ( ScrollbarVisibility.Check == assumeRowScrollbarsVisible 
							&& this.Layout.RowScrollRegions.AreScrollbarsVisible( ScrollbarVisibility.Hidden ) ) )
						{
							vSbarWidth = scrollbarWidth;
						}
					}

						return overallwidth > ( this.Extent - vSbarWidth );
				case Scrollbar.Hide:
					return false;
				default:
					return true;
			}
		}

		#endregion // WillScrollbarBeShown

		#region PositionScrollbar

		/// <summary>
		/// Positions the scrollbar unless the user is in the middle of dragging its thumb.
		/// </summary>
		internal override void PositionScrollbar( bool resetScrollInfo )
		{
			// Don't adjust it as the user is dragging the scrollbar's thumb.
			//
			if ( null != this.scrollBarInfoValue && this.scrollBarInfoValue.IsThumbInDrag )
				return ;

			if ( !this.scrollbarRectSet )
				return ;

			if ( this.IsClone )
			{	
				this.ClonedFrom.PositionScrollbar( resetScrollInfo );
				return;
			}

			this.scrollbarPositionDirty = false;

			bool shouldScrollbarBeVisible = 
				!this.Hidden && this.WillScrollbarBeShown( ScrollbarVisibility.Check );

			this.ShowScrollbar( shouldScrollbarBeVisible, resetScrollInfo );
		}

		#endregion // PositionScrollbar

		#region AdjustWidthDuringColSynch

		/// <summary>
        /// Re-applies the exclusive metrics of the visible headers exclusively added to this region.
		/// </summary>
		/// <param name="headerParam"></param>
		/// <param name="adjustment"></param>
		internal void AdjustWidthDuringColSynch( HeaderBase headerParam, int adjustment )
		{
			ViewStyleBase viewStyle = this.Layout.ViewStyleImpl;

			HeaderBase priorHeader = null;
            
			// Use for loop instead of foreach since we are modifying the collection.
			//
			for ( int i = 0; i < this.ExclusiveItems.Count; i++ )
			{
				HeaderBase header = this.ExclusiveItems[i];

				if ( !header.Hidden )
				{
					viewStyle.AdjustExclusiveMetrics( this, header, priorHeader );

					priorHeader = header;
				}
			}
		}
		#endregion // AdjustWidthDuringColSynch

		#region GetNearestSameBandHeader

		internal VisibleHeader GetNearestSameBandHeader(
			Point point, GridItemBase lastGridItem )
		{
			Rectangle colRgnRect = new Rectangle( 0, 0, 0, 0 );
			this.GetRegionRect( ref colRgnRect );

			UltraGridBand band = lastGridItem.Band;
			
			Type lastItemType = lastGridItem.GetType( );

			HeaderBase primaryHeader = null;
			UltraGridColumn primaryColumn = null;
			UltraGridGroup primaryGroup = null;
			HeaderBase descdntHeader = null;
			UltraGridColumn descdntColumn = null;
			UltraGridGroup descdntGroup = null;

			if ( null != this.pivotItem )
			{
				if ( lastItemType == typeof( GroupHeader ) )
				{
					descdntGroup = ((GroupHeader)lastGridItem).Group;

					if ( ((GroupHeader)this.pivotItem).IsGroup )
						primaryGroup = ((GroupHeader)this.pivotItem).Group;
				}
				else if( lastItemType == typeof( ColumnHeader ) )
				{
					descdntColumn = ((ColumnHeader)lastGridItem).Column;

                    if( !((ColumnHeader)this.pivotItem).IsGroup )
                    	primaryColumn = ((ColumnHeader)this.pivotItem).Column;
				}
				else if( GridUtils.IsObjectOfType( lastItemType, typeof( UltraGridCell ) ) )
				{
					// We need to use the column of the cells involved.
					//
                    descdntColumn  = lastGridItem.GetColumn();
                    primaryColumn  = this.pivotItem.GetColumn();
                }
			}
			
			if ( null != primaryColumn )
				primaryGroup = primaryColumn.GroupResolved;

			if ( null != descdntColumn )
				descdntGroup = descdntColumn.GroupResolved;
			
			if ( null != primaryGroup )
				primaryHeader = primaryGroup.Header;
			else if ( null != primaryColumn )
				primaryHeader = primaryColumn.Header;

			if ( null != descdntGroup )
				descdntHeader = descdntGroup.Header;
			else if ( null != descdntColumn )
				descdntHeader = descdntColumn.Header;

			// The primary header is only relevant if it's in the same band.
			//
			if ( null != primaryHeader && primaryHeader.Band != lastGridItem.Band )
				primaryHeader = null;

			int primaryOrigin = 0;
			int primaryEnd = 0;
    
			if ( null != primaryHeader )
			{
				primaryOrigin = primaryHeader.OverallOrigin + this.Origin - this.Position;
				if ( primaryHeader.Band.UseFixedHeadersResolved( this ) )
				{
					if ( primaryHeader.Band.IsHeaderFixed( this, primaryHeader ) )
					{
						primaryOrigin += primaryHeader.Band.GetFixedHeaders_OriginDelta( this );
					}
					else
					{
						// Headers that are scrolled underneath the fixed headers don't get selected.
						//
						int fixedHeadersAreaRight = this.Origin + band.GetLeftFixedHeadersAreaRight( this );
						if ( primaryOrigin < fixedHeadersAreaRight )
							primaryOrigin = fixedHeadersAreaRight;
					}
				}
				primaryEnd = primaryOrigin + primaryHeader.Extent;
			}

			VisibleHeader primaryVisibleHeader = null;
			VisibleHeader nearestHeader = null;
			int hdrsOrigin = 0;
			int hdrsEnd = 0;

			// Search forward when the point is to the left of the primary header
			// (or there is none), otherwise search backwards from the last header.
			//
			bool iterateForward = point.X <= primaryOrigin || null == primaryHeader;
			bool isPivotFixed = false;
			bool fixedHeadersAreaScrolled = false;
			int fixedHeadersRight = 0;
			bool useVisibleHeaders = band.UseFixedHeadersResolved( this );
            VisibleHeader firstHeader = null;

			if ( useVisibleHeaders )
			{
				HeaderBase pivotHeader = this.lastPivotItem as HeaderBase;
				if ( null == pivotHeader && null != this.pivotCell )
					pivotHeader = this.pivotCell.Column.Header;

				isPivotFixed = null != pivotHeader && band.IsHeaderFixed( this, pivotHeader );
				fixedHeadersRight = this.Origin + band.GetLeftFixedHeadersAreaRight( this );
				fixedHeadersAreaScrolled = band.AreNonFixedHeadersScrolledUnderneathFixedHeaders( this );
			}
    
			for ( int curHeaderNum = iterateForward ? 0 : this.VisibleHeaders.Count - 1;
				0 <= curHeaderNum && curHeaderNum < this.VisibleHeaders.Count; 
				curHeaderNum += iterateForward ? 1 : -1 ) 
			{
				VisibleHeader vh = this.VisibleHeaders[curHeaderNum];

				if ( vh.Header.Hidden || vh.Header.Band != band )
					continue;

				hdrsOrigin = vh.Header.OverallOrigin + this.Origin - this.Position;
				hdrsEnd = hdrsOrigin + vh.Header.Extent;
                    
				if ( useVisibleHeaders )
				{
					bool isFixed = band.IsHeaderFixed( this, vh.Header );
					if ( isFixed )
					{
						int originDelta = band.GetFixedHeaders_OriginDelta( this );
						hdrsOrigin += originDelta;
						hdrsEnd += originDelta;
					}

					if ( ! isFixed && hdrsEnd < fixedHeadersRight )
					{
						// This is not a fixed header and it was scrolled entirely
						// underneath the fixed headers. Continue on.
						// 
						continue;
					}

					if ( ! isPivotFixed && hdrsOrigin >= fixedHeadersRight 
						&& point.X < fixedHeadersRight )
					{
						// Remember the first header to the right of the fixed headers area in case
						// no header is found by the regular logic.
						//
						if ( ! iterateForward || null == firstHeader )
							firstHeader = vh;
					}

					if ( isPivotFixed && hdrsOrigin >= fixedHeadersRight 
						&& point.X > hdrsOrigin 
						&& this.fixedToNonFixedAreaBoundaryCrossed )
					{
						// Similarly here, but only if the boundary of the fixed headers area
						// has been crossed.
						//
						if ( iterateForward || null == firstHeader )
							firstHeader = vh;
					}

					if ( ( isPivotFixed && ! isFixed && fixedHeadersAreaScrolled
						&& ! this.fixedToNonFixedAreaBoundaryCrossed )
						|| ( isFixed && ! isPivotFixed && fixedHeadersAreaScrolled ) )
					{
						// Headers on the other side of the fixed headers boundary are not
						// valid candidates in this case.
						//
						continue;
					}

					// If this is a non-fixed header, ignore the part of it that is behind
					// the fixed headers area.
					//
					if ( ! isFixed && hdrsOrigin < fixedHeadersRight )
					{
						hdrsOrigin = fixedHeadersRight;
					}
				}

				if ( point.X >= hdrsOrigin )
				{
					if ( point.X <= hdrsEnd )
                        return vh;

                    if ( null != primaryHeader && ! iterateForward && hdrsOrigin >= primaryEnd )
                    {
                        nearestHeader = vh;
                        break;
                    }
				}
				else if ( null != primaryHeader && iterateForward && hdrsOrigin <= primaryOrigin )
				{
					nearestHeader = vh;
					break;
				}

				if ( vh.Header == descdntHeader )
					primaryVisibleHeader = vh;
            }

			// If we are using fixed headers and the point doesn't fall on any header
			// because of the way the headers are organized, use the firstHeader.
			//
			if ( useVisibleHeaders && null == nearestHeader )
				nearestHeader = firstHeader;

			if ( nearestHeader == null )
				return primaryVisibleHeader;
			else
				return nearestHeader;
		}

		#endregion // GetNearestSameBandHeader

		#region IsPivotItemFixedHeaderItem

		internal void InternalSetLastPivotItem( GridItemBase pivotItem )
		{
			// Sets the last pivot item without causing any other side effects.
			//
			this.lastPivotItem = pivotItem;
			this.fixedToNonFixedAreaBoundaryCrossed = false;
		}
		
		internal bool IsPivotItemFixedHeaderItem( )
		{
			if ( this.lastPivotItem is HeaderBase ||
				this.lastPivotItem is UltraGridCell )
			{
				HeaderBase header = this.lastPivotItem as HeaderBase;
				if ( null == header )
					header = ( (UltraGridCell)this.lastPivotItem ).Column.Header;

				if ( header.Band.UseFixedHeadersResolved( this ) )
				{
					return header.Band.IsHeaderFixed( this, header );
				}
			}

			return false;
		}
		#endregion // IsPivotItemFixedHeaderItem

		#region FixedHeaders_DragSelectScrollHelper

		// --------------------------------------------------------------------------------------------
		internal bool FixedHeaders_DragSelectScrollHelper( Point mouseLoc, out bool doesNeedScroll,
			ref int timerInterval, bool performScroll )
		{
			Rectangle region = new Rectangle( 0, 0, 0, 0 );
			this.GetRegionRect( ref region, this.Layout.Grid.ActiveRowScrollRegion );

			doesNeedScroll = false;
			if ( this.lastPivotItem is HeaderBase ||
				this.lastPivotItem is UltraGridCell )
			{
				HeaderBase header = this.lastPivotItem as HeaderBase;
                if ( null == header )
					header = ( (UltraGridCell)this.lastPivotItem ).Column.Header;

				if ( header.Band.UseFixedHeadersResolved( this ) )
				{
					// ---------------------------------------------------------------
					int scrollDelta = 0;
					bool changeScrollInterval = false;
					int leftFixedheadersAreaRight = header.Band.GetLeftFixedHeadersAreaRight( this );
					int nonFixedStartX = region.Left
						+ header.Band.GetOrigin( BandOrigin.PreRowArea )
						- this.Position + header.Band.GetFixedHeaders_OriginDelta(this)
						+ header.Band.GetExtent( BandOrigin.PreRowArea )
						// This should get the sum total extent of all the fixed headers in all
						// the parent bands.
						- header.Band.GetFixedHeaders_ExtentDelta( this );
					bool scrolledUnderneath = header.Band.AreNonFixedHeadersScrolledUnderneathFixedHeaders( this );

					// If the header is part of fixed headers then scroll only when
					// moving outside the fixed headers area boundary.
					if ( header.Band.IsHeaderFixed( this, header ) )
					{
						if ( mouseLoc.X > region.Left + leftFixedheadersAreaRight )
						{
                            // Don't scroll when the mouse is on the boundry of the fixed headers
							// area. So only scroll when its crossed.
							// Also only perform the scroll by amount scrolled underneath
							// the fixed headers the first time the mouse crosses the fixed
							// headers area boundary.
							//
							if ( mouseLoc.X <= region.Right && scrolledUnderneath )
							{
								if ( ! this.fixedToNonFixedAreaBoundaryCrossed )
								{
									scrollDelta = -25;
									changeScrollInterval = true;
								}
							}
							else if ( mouseLoc.X > region.Right && nonFixedStartX > region.Right )
								scrollDelta = mouseLoc.X - region.Right;

							// Change this flag only when performing scroll.
							//
							if ( performScroll )
								this.fixedToNonFixedAreaBoundaryCrossed = true;
						}
						else if ( this.fixedToNonFixedAreaBoundaryCrossed && scrolledUnderneath &&
							mouseLoc.X < region.X + leftFixedheadersAreaRight )
							scrollDelta = mouseLoc.X - ( region.X + leftFixedheadersAreaRight );
					}
					else
					{
						if ( mouseLoc.X > region.Right && nonFixedStartX > region.Right )
							scrollDelta = mouseLoc.X - region.Right;
						else if ( scrolledUnderneath && mouseLoc.X < region.X + leftFixedheadersAreaRight )
							scrollDelta = mouseLoc.X - ( region.X + leftFixedheadersAreaRight );
					}

					if ( 0 != scrollDelta )
					{
						doesNeedScroll = true;
						int absDelta = Math.Abs( scrollDelta );
						if ( changeScrollInterval )
						{
							timerInterval = 1;
						}
						else
						{
							if ( absDelta > 100 )
								timerInterval = 40;
							else if ( absDelta > 80 )
								timerInterval = 65;
							else if ( absDelta > 60 )
								timerInterval = 80;
							else if ( absDelta > 50 )
								timerInterval = 100;
							else if ( absDelta > 40 )
								timerInterval = 150;
							else if ( absDelta > 20 )
								timerInterval = 200;
							else if ( absDelta > COL_LINE_SCROLL_DELTA )
								timerInterval = 300;
							else if ( absDelta > 6 )
								timerInterval = 400;
							else
								timerInterval = 500;
						}


						if ( performScroll )
						{
							// First get the current scroll position.
							//
							int origPosition = this.ScrollBarInfo.Value;
							int newPosition = origPosition;

							if ( changeScrollInterval )
							{
								if ( ! header.Band.Layout.ViewStyleImpl.HasMultiRowTiers )
									newPosition = 0;
								else if ( null == header.Band.ParentBand )
									newPosition = 0;
								else
								{
									int origin = this.Position;
									int bandOrigin, bandExtent;
									UltraGridBand.GetBandOriginExtent_HorizontalViewStyle(
										header.Band.ParentBand, this, ref origin, 
										out bandOrigin, out bandExtent );
									newPosition = this.Position - origin;
								}
							}
							else
							{
								int k = scrollDelta > 0 ? 1 : -1;
								int scrollScale;
								if ( timerInterval > 400 )
									scrollScale = COL_LINE_SCROLL_DELTA;
								else if ( timerInterval > 300 )
									scrollScale = 20;
								else if ( timerInterval > 200 )
									scrollScale = HORIZONTAL_SCROLLBAR_SMALL_CHANGE;
								else
									scrollScale = 40;

								newPosition = newPosition + k * scrollScale;
								newPosition = Math.Max( this.ScrollBarInfo.Minimum, 
									Math.Min( this.ScrollBarInfo.Maximum - 1, newPosition ) );
							}

							// Now change the scroll bar's position accordingly.
							//
							this.ScrollBarInfo.Value = newPosition;

							// And then perform the scrolling.					
							//
							this.InternalScroll( ScrollEventType.ThumbTrack, newPosition - origPosition );
						}
					}

					return true;
					// ---------------------------------------------------------------
				}
			}

			return false;
		}
		#endregion // FixedHeaders_DragSelectScrollHelper

		#region DoesDragNeedScroll

		// We shouldn't be scrolling for non-relevant mouse locations.
		//
		internal bool DoesDragNeedScroll( Point mouseLoc, ref int timerInterval )
		{
			UltraGridBase grid = this.Layout.Grid;

			// If cell drag mode is none then don't do anything.
			//
			if ( null != grid && ! grid.ShouldScrollGridOnDragMoveHelper( mouseLoc ) )
				return false;

			UltraGrid ultraGrid = this.Layout.Grid as UltraGrid;

			bool hasSelectedRows = null != ultraGrid && ultraGrid.HasSelectedBeenAllocated && ultraGrid.Selected.HasRows;

			bool doesNeedScroll2;
			if ( ! hasSelectedRows && this.FixedHeaders_DragSelectScrollHelper( mouseLoc, out doesNeedScroll2, ref timerInterval, false ) )
				return doesNeedScroll2;
			
			Rectangle region = new Rectangle( 0, 0, 0, 0 );
			this.GetRegionRect( ref region, this.Layout.Grid.ActiveRowScrollRegion );

			int dist = 0;

			// mouseLoc.x must be outside of this regions bounds, since otherwise the timer
			// will be stopped when they are scrolled to the maximum right or left position
			// 
			if ( ( mouseLoc.X >= region.Left ) && ( mouseLoc.X <= region.Right ) )
				return false;

			if ( mouseLoc.X < region.Left )
			{
				dist = region.Left - mouseLoc.X;
			}
			else
			{
				dist = mouseLoc.X - region.Right;
			}

			if ( dist > 100 )
				timerInterval = 40;
			else if ( dist > 80 )
				timerInterval = 65;
			else if ( dist > 60 )
				timerInterval = 80;
			else if ( dist > 50 )
				timerInterval = 100;
			else if ( dist > 40 )
				timerInterval = 150;
			else if ( dist > 20 )
				timerInterval = 200;
			else if ( dist > COL_LINE_SCROLL_DELTA )
				timerInterval = 300;
			else if ( dist > 6 )
				timerInterval = 400;
			else
				timerInterval = 500;

			return true;
		}

		#endregion // DoesDragNeedScroll

		#region DoDragScroll
		// Scrolls when the mouse is outside the region while dragging.
		// 
		internal void DoDragScroll( Point mouseLoc, int timerInterval )
		{
			UltraGrid ultraGrid = this.Layout.Grid as UltraGrid;

			bool hasSelectedRows = null != ultraGrid && ultraGrid.HasSelectedBeenAllocated && ultraGrid.Selected.HasRows;

			// The fixed headers helper performs the scrolling itself when it handles the drag.
			//
			bool doesNeedScroll2;
			if ( ! hasSelectedRows && this.FixedHeaders_DragSelectScrollHelper( mouseLoc, out doesNeedScroll2, ref timerInterval, true ) )
				return;

			Rectangle region = new Rectangle( 0, 0, 0, 0 );
			this.GetRegionRect( ref region, this.Layout.Grid.ActiveRowScrollRegion );

			ScrollEventType scrollType = ScrollEventType.SmallDecrement;

			if ( mouseLoc.X < region.Left )
				scrollType = ScrollEventType.SmallDecrement;
			else if ( mouseLoc.X > region.Right )
				scrollType = ScrollEventType.SmallIncrement;
			else
				return;

			int delta;

			if ( timerInterval > 400 )
				delta = COL_LINE_SCROLL_DELTA;
			else if ( timerInterval > 300 )
				delta = HORIZONTAL_SCROLLBAR_SMALL_CHANGE;
			else if ( timerInterval > 200 )
				delta = 50;
			else
				delta = 80;

			int newValue = this.ScrollBarInfo.Value + ( scrollType == ScrollEventType.SmallIncrement ? delta : -delta );

			this.ScrollBarInfo.Value = Math.Max( this.ScrollBarInfo.Minimum, Math.Min( this.ScrollBarInfo.Maximum - 1, Math.Max( 0, newValue ) ) );
                    
			this.InternalScroll( scrollType, delta );
		}
		#endregion DoDragScroll

		#region ColScrollRegionTypeConverter

		/// <summary>
		/// Provides a type converter that converts <see cref="ColScrollRegion"/> objects to an <see cref="InstanceDescriptor"/>. 
		/// </summary>
		public sealed class ColScrollRegionTypeConverter : ExpandableObjectConverter
		{
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					return true;
				}
				return base.CanConvertTo(context, destinationType);
			}
			
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == null)
				{
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_20"));
				}
				if ((destinationType == typeof(InstanceDescriptor)) && value is ColScrollRegion)
				{
					ColScrollRegion csr = (ColScrollRegion) value;

					ConstructorInfo info = typeof(ColScrollRegion).GetConstructor( new Type[] { typeof(Int32) } );
					
					if ( info != null )
						return new InstanceDescriptor( info, new object[] { csr.Extent }, false);						
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		#endregion ColScrollRegionTypeConverter
		
        #endregion // REGIONs

    }
}
