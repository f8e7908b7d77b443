#region Using directives






using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Misc;



#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid 
{
	#region RowScrollRegion
	/// <summary>
	/// Represents an area of a UltraGrid that can contain
	/// rows.
	/// </summary>
	/// <remarks>
	/// <para class="body">RowScrollRegion objects can be added to a
	/// UltraGrid's RowScrollRegions collection to display multiple sets
	/// of rows.</para>
	/// </remarks>
	[Serializable]
    [TypeConverter(typeof(RowScrollRegion.RowScrollRegionTypeConverter))]
    public sealed partial class RowScrollRegion 
		: ScrollRegionBase, ISerializable
	{
        #region RowScrollRegionTypeConverter Class.

        /// <summary>
        /// A RowScrollRegion specific TypeConverter
        /// </summary>
        public sealed class RowScrollRegionTypeConverter : ExpandableObjectConverter
        {
            #region CanConvertTo

            /// <summary>
            /// Can convert to method.
            /// </summary>
            /// <param name="context">Type description context.</param>
            /// <param name="destinationType">The destination type for conversion.</param>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                    return true; 

                return base.CanConvertTo(context, destinationType);
            }

            #endregion //CanConvertTo
            
            #region ConvertTo

            /// <summary>
            /// Convert to method.
            /// </summary>
            /// <param name="context">Type description context.</param>
            /// <param name="culture">Culture to convert.</param>
            /// <param name="value">Value to convert.</param>
            /// <param name="destinationType">The destination type for conversion.</param>
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == null)
                    throw new ArgumentNullException("destinationType");

                if (destinationType == typeof(InstanceDescriptor) && value is RowScrollRegion)
                {
                    RowScrollRegion scrollRegion = (RowScrollRegion)value;

                    ConstructorInfo ctor = typeof(RowScrollRegion).GetConstructor(new Type[] { typeof(Int32) });

                    if (ctor != null)
                        return new InstanceDescriptor(ctor, new object[] { scrollRegion.Extent }, false);
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }

            #endregion // ConvertTo 
        }

        #endregion //RowScrollRegionTypeConverter Class.

        // RowScrollRegion members
		//
		internal int scrollbarFactor = 1;
		private VisibleRowsCollection visibleRows = null;
		private UltraGridRow firstRow = null;
		private bool destroyVisibleRows = true;
		private bool forceScroll = false;
		private bool isScrollTipActive = false;
		internal int lastScrollDelta = 0;
		internal int scrollOffset = 0;
		private int afterSortScrollPositionToMaintain = -1;
		private Rectangle scrollTipRect;
		private GridItemBase pivotItem = null;
		private int rowsScrolledDuringDrag = 0;
		private int cachedMaxScrollPosition = -1;
		private int verifiedMaxScrollPositionVersion = -1;
		private bool regeneratingRows = false;
		internal bool dontUpdateInOnScroll = false;
		private bool inScrollRowIntoView = false;
		private bool verifyGridRectAndVisibleRows = false;
		internal bool inGetMaxScrollPosition = false;

		internal RowScrollRegion ( RowScrollRegionsCollection rowScrollRegions )
			: base ( rowScrollRegions )
		{
			this.scrollTipRect = Rectangle.Empty;
		}

		/// <summary>
        /// Constructor
        /// </summary>
        /// <param name="extent">Width on form</param>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ Browsable( false ) ]
		public RowScrollRegion( int extent )
		{
			this.Extent = extent;
			this.scrollTipRect = Rectangle.Empty;
		}

		#region Private Constructor for ISerializable
		private RowScrollRegion( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}
		#endregion Private Constructor for ISerializable

		/// <summary>
		/// Returns the Scroll tip rectangle.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note</b>: the RowScrollRegion.ScrollTipRect property should never be accessed on a clone, since the ScrollTip only applies to the 
		/// rsr that actually exists.</para>
		/// </remarks>
		internal Rectangle ScrollTipRect 		
		{
			get
			{
				return this.scrollTipRect;
			}
		}

		internal void InitializeFrom( RowScrollRegion rsr )
		{
			RowScrollRegion.CopyState( this, rsr );
			this.destroyVisibleRows = true;
			this.visibleRows = null;

			if ( rsr.ShouldSerializeTag( ) )
				tagValue = rsr.Tag;
		}


		[SecurityPermissionAttribute(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData ( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		internal RowScrollRegion ClonedFrom
		{
			get
			{
				return (RowScrollRegion)base.ClonedFrom;
			}
		}

		/// <summary>
		/// Evaluates which of the properties, if any, cause the object to be serialized.
		/// </summary>
		/// <returns>True if the object should be serialized.</returns>
        public override bool ShouldSerialize()
        {
            return base.ShouldSerialize();
        }

		/// <summary>
		/// Resets all of the properties of this object to their default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
		}

		/// <summary>
		/// Returns true if this scroll region is for the vertical scrollbar.
		/// </summary>
		protected override bool IsVerticalScrollbar
		{
			get {return true;}
		}

		/// <summary>
		/// Determines if this is the active row scrolling region.
		/// </summary>
		public override bool IsActiveScrollRegion
		{
			get
			{
				return this.Layout == null ? false : this == this.Layout.ActiveRowScrollRegion;
			}
		}

		internal bool VerifyGridRectAndVisibleRows
		{
			get { return this.verifyGridRectAndVisibleRows; }
			set { this.verifyGridRectAndVisibleRows = value; }
		}

		/// <summary>
		/// Gets a collection of visible rows in this scroll region.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VisibleRowsCollection VisibleRows
		{
			get 
			{
				if ( null == this.visibleRows )
				{
					this.visibleRows = new VisibleRowsCollection( this );				
				}

				#region Support for taking advantage of the odd positioning of initial load process of grid's elements

				// When requested, initialize the grid element's rect and regenerate the
				// visible rows once the layout is ready for it.
				//
				if ( this.verifyGridRectAndVisibleRows )
				{
					this.verifyGridRectAndVisibleRows = false;

					UltraGridLayout layout = this.Layout;
					if (null != layout		&&
						layout.HasUIElement && 
						!layout.Disposed && 
						layout.IsDisplayLayout &&
						null != layout.Grid && 
						 !layout.Grid.Disposing && 
						!layout.Grid.IsDisposed)
					{		
						layout.InternalInitializeUltraGridUIElementRect( true );
						this.RegenerateVisibleRows( );
					}
				}
				#endregion Support for taking advantage of the odd positioning of initial load process of grid's elements

				return this.visibleRows;
			}
		}

		internal void OnRowPropChange ( VisibleRow vr, PropChangeInfo propChange )
		{
			UltraGridRow row = vr.Row;

			bool invalidateRowHeight = false;
			bool invalidateCachedScrollPos = false;
			bool invalidateRows = true;
			bool invalidateRowRegion = false;
			bool bumpCellChildElementsCacheVersion = false;
			bool setDirty = false;

			UltraGridCell cell = null;
			bool onlyInvalidateCellData = false;

			if ( propChange.PropId is PropertyIds )
			{
				PropertyIds propId = (PropertyIds) propChange.PropId;

				switch ( propId )
				{
					case PropertyIds.Expanded:
						invalidateRowHeight = true;
						invalidateCachedScrollPos = true;
						break;

					case PropertyIds.Height:
						invalidateRowHeight = true;
						invalidateRowRegion = true;
						break;

					case PropertyIds.Hidden:
					case PropertyIds.AutoPreviewHidden:
					case PropertyIds.RowSpacingBefore:
					case PropertyIds.RowSpacingAfter:
					case PropertyIds.Description:
					case PropertyIds.AutoPreviewMaxLines:
					case PropertyIds.Width:
						invalidateCachedScrollPos = true;
						bumpCellChildElementsCacheVersion = true;
						this.verifiedMaxScrollPositionVersion --;
						break;

					case PropertyIds.Activation:
					case PropertyIds.Selected:
						row.InvalidateItemAllRegions( true );
						invalidateRows = false;
						break;

					case PropertyIds.DataChanged:					
					case PropertyIds.ToolTipText:
					case PropertyIds.AllowFixing:
						setDirty = true;
						break;

					case PropertyIds.Cells:
						PropChangeInfo subPropInfo = propChange.FindPropId( PropertyIds.Cell );
						if ( null != subPropInfo )
						{
							cell = (UltraGridCell)subPropInfo.FindSource( typeof( UltraGridCell ) );
							if (cell == null)
								cell = (UltraGridCell)subPropInfo.FindSource(typeof(UltraGridFilterCell));

							if (cell == null)
								return;

							if (subPropInfo.PropId is PropertyIds && (PropertyIds)subPropInfo.PropId == PropertyIds.TabStop)
							{
								cell = null;
								invalidateRows = false;
							}

							PropChangeInfo triggerChange = subPropInfo.FindTrigger( null );

							if ( triggerChange.PropId is PropertyIds )
								onlyInvalidateCellData = onlyInvalidateCellData || (PropertyIds)triggerChange.PropId == PropertyIds.Appearance;
						}

						break;

					default:
						break;
				}
			}
			
			if ( bumpCellChildElementsCacheVersion && null != this.Layout )			
				this.Layout.BumpCellChildElementsCacheVersion( );

			if ( invalidateRowHeight )
			{				
				this.SetDestroyVisibleRows( true );
			}
			
			if ( invalidateCachedScrollPos )
			{
				this.Layout.DirtyGridElement();
				this.SetDestroyVisibleRows( true );
			}
			else if ( invalidateRowRegion )
			{
				Rectangle regionRect = new Rectangle( 0, 0, 0, 0 );
				this.GetRegionRect( ref regionRect );
				regionRect.X += vr.OrigTop;
				regionRect.Height -= vr.OrigTop;

				this.Invalidate(regionRect);

				this.Layout.DirtyGridElement();
				this.SetDestroyVisibleRows( true );
			}
			else if ( invalidateRows )
			{
				if ( null != cell )
				{
					// Invalidate the data area of the cell.
					//
					cell.InvalidateItem( this, onlyInvalidateCellData );
				}
				else
				{
					row.InvalidateItem( this, setDirty );
				}
			}
		}

		internal bool DestroyVisibleRows
		{
			get { return this.destroyVisibleRows; }
		}

		internal override bool WillScrollbarBeShown( ScrollbarVisibility assumeColScrollbarsVisible )
		{
			if ( this.Layout.SortedBands.Count < 1 )
				return false;


			UltraGridBand band = this.Layout.SortedBands[ 0 ];

			if ( band.CardView )
			{
				if ( !band.HasGroupBySortColumns ||
					 !band.Layout.ViewStyleImpl.SupportsGroupByRows)
					return false;
			}

			Scrollbar scrollbarValue = this.ScrollbarResolved;

			switch (scrollbarValue) 
			{
				case Scrollbar.Show:
				case Scrollbar.ShowIfNeeded:

					if ( this.DestroyVisibleRows )
						this.RegenerateVisibleRows( );

					return ( Scrollbar.Show == scrollbarValue ||

							// If we don't have any visible rows, there's no scrolling anyway.
							this.VisibleRows.Count >= 1 && (
									!this.IsFirstScrollableRowVisible( assumeColScrollbarsVisible ) ||
									!this.IsLastScrollableRowVisible( assumeColScrollbarsVisible )
								)
							); 

				case Scrollbar.Hide:

					return false;
			}

			return true;
		}

		/// <summary>
		/// Called to get the pivot item when an item is being dragged
		/// over it's row scrolling area.
		/// </summary>
		/// <param name="gridItem">The item that is being dragged</param>
		public void SetPivotItem( GridItemBase gridItem )
		{
			this.pivotItem = gridItem;
			this.rowsScrolledDuringDrag = 0;
		}		

		#region Rect

		/// <summary>
		/// Returns the bounding rectangle of the actual the RowScrollRegion. The coordinates are relative to UltraGrid's client area.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Drawing.Rectangle Rect
		{
			get
			{
				Rectangle regionRect = this.Layout.DataArea;
				regionRect.Height = this.Extent;
				regionRect.Offset( 0, this.Origin - regionRect.Top );

				return regionRect;
			}
		} //Rect

		#endregion // Rect

		internal void ScrollToEnd( )
		{
			bool savedForceScroll = this.forceScroll;
			this.forceScroll = true;

			try
			{
				this.OnScroll( this.ScrollBarInfo, System.Windows.Forms.ScrollEventType.Last );
			}
			catch ( Exception )
			{
			}

			this.forceScroll = savedForceScroll;
		}

		internal void RegenerateVisibleRows(  )
		{ 

			this.RegenerateVisibleRows(true);

		}

		internal void RegenerateVisibleRows( bool resetScrollInfo )
		{ 
			// Check to see if we are already in the middle of rebuilding the visible rows
			//
			if ( this.regeneratingRows )
				return;

			if ( this.destroyVisibleRows )
			{


				this.Layout.ColScrollRegions.InitializeMetrics( );
				this.destroyVisibleRows = false;

				// Set flag indicating that we are in the middle of rebuilding the rows
				//
				this.regeneratingRows = true;

                try
                {
                    this.Layout.BeginCaching();

					this.EnsureScrollRegionFilled( true );

					this.Layout.ViewStyleImpl.RecreateRowList( this );

					if ( this.scrollbarPositionDirty )
						this.PositionScrollbar( true );	

					if ( resetScrollInfo )
						this.ResetScrollInfo();
				}
				finally
				{
                    this.Layout.EndCaching();

					// Reset flag indicating that we are done rebuilding the rows
					//
					this.regeneratingRows = false;
				}

			}
		}

		// Called when a row is being deleted so that the first row can be
		// moved off of it before the underlying data is deleted.
		//
		internal void AdjustFirstRow( UltraGridRow rowBeingDeleted )
		{
			if ( null != rowBeingDeleted && rowBeingDeleted.ParentCollection.ParentRow is UltraGridGroupByRow
				)
			{
				// If the parent group by row only has one child row which is the one being
				// deleted then we need to delete the whole parent group by row since it
				// can't exist without any child rows when in group-by mode. Also if the
				// parent group by row had to be deleted, then its parents too have to be
				// deleted if the parent group by row only has one child row and so forth.
				// Essentially what we're doing is that before deleting the child row, we
				// look to see if we've to delete the parent.
				//
				
				UltraGridGroupByRow groupByRow = (UltraGridGroupByRow)rowBeingDeleted.ParentCollection.ParentRow;
				if ( 1 == groupByRow.Rows.Count && groupByRow.Rows[ 0 ] == rowBeingDeleted )
				{
					UltraGridGroupByRow iterGR = groupByRow.ParentRow as UltraGridGroupByRow;
					while ( null != iterGR && 1 == iterGR.Rows.Count )
					{
						groupByRow = iterGR;
						iterGR = groupByRow.ParentRow as UltraGridGroupByRow;
					}

					// Instead of rowBeingDeleted, use the grow by row that needs to be deleted
					//
					rowBeingDeleted = groupByRow;
				}
			}


			if (this.firstRow != null)
			{
				if ( this.firstRow == rowBeingDeleted ||
					this.firstRow.IsDescendantOf(rowBeingDeleted))
				{
					UltraGridRow newFirstRow = null;

					if ( null != this.firstRow.ParentCollection		&&
						TemplateAddRowLocation.None != this.firstRow.ParentCollection.TemplateRowLocationDefault &&				
						this.firstRow == this.firstRow.ParentCollection.CurrentAddRow)
						newFirstRow = this.firstRow.ParentCollection.TemplateAddRow;
					
					if (newFirstRow == null)
					{
						newFirstRow = this.firstRow.GetNextVisibleRow(true);

						if (newFirstRow == null)
							newFirstRow = this.firstRow.GetPrevVisibleRow();
					}

					if (newFirstRow != null)
					{
						this.firstRow = newFirstRow;
					}
				}
			}

		}

		internal int AfterSortScrollPositionToMaintain
		{
			get
			{
				return this.afterSortScrollPositionToMaintain;
			}
			set
			{
				this.afterSortScrollPositionToMaintain = value;
			}
		}

		/// <summary>
		/// Returns or sets the scrollbar's current position. Setting the value to an invalid value generates an exception.
		/// </summary>
		public int ScrollPosition
		{ 
			get
			{
				return this.HasScrollBarInfo ? this.ScrollBarInfo.Value :  0;
			}
			set
			{
				ScrollBarInfo scrollBar = this.ScrollBarInfo;

				if ( null != scrollBar )
				{
					int pos = Math.Max( scrollBar.Minimum, Math.Min( scrollBar.Maximum, value ) );
					scrollBar.Value = pos;
					this.OnScroll( scrollBar, ScrollEventType.ThumbPosition );
				}
			}
		}

		/// <summary>
		/// Returns or sets the first row in a row scrolling area.
		/// </summary>
		public UltraGridRow FirstRow
		{
			get
			{
				if (this.AfterSortScrollPositionToMaintain >= 0 && this.Layout != null && !this.inGetMaxScrollPosition)
				{
					UltraGridRow savedFirstRow = this.Layout.GetRowAtScrollPos(this.AfterSortScrollPositionToMaintain);

					if (savedFirstRow != null)
						this.firstRow = savedFirstRow;

					this.afterSortScrollPositionToMaintain = -1;
				}

				while (this.firstRow != null)
				{
					// The row may have been deleted or hidden, so check to make sure it's still valid
					// and if it isn't, back up to the parent until its valid again.
					//
					bool shouldBeHidden = this.firstRow.HiddenResolved;
					if ( shouldBeHidden &&
						 this.Layout.ViewStyleImpl != null )
					{
						bool removedDueToFilterOrFixing = false;
						shouldBeHidden = this.Layout.ViewStyleImpl.VerifyShouldRemoveHiddenRow( this, this.firstRow, out removedDueToFilterOrFixing );
					}

					if (this.firstRow.AllAncestorsExpanded	&& 
						this.firstRow.IsStillValid			&&
						!shouldBeHidden )
						break;

					this.firstRow = this.firstRow.ParentRow;
				}

				// If has null return last element
				//
				if (this.firstRow == null)
					this.firstRow = this.Layout.Rows.GetFirstVisibleRow();

				if ( null == this.firstRow )
				{
                    UltraGridLayout layout = this.Layout;
					if ( null != layout && null != layout.SortedBands && layout.SortedBands.Count > 0 && null != layout.Rows && layout.Rows.Count > 0 )
					{
						UltraGridRow row = layout.Rows[ 0 ];

						bool removedDueToFilterOrFixing = false;
						if ( !this.Layout.ViewStyleImpl.VerifyShouldRemoveHiddenRow( this, row, out removedDueToFilterOrFixing ) )
							this.firstRow = row;
					}
				}

				return this.firstRow;
			}
			

			set
			{
				
				if (value != this.firstRow)
				{
					if (value != null && value.Band.Layout != this.Layout)
						throw new ArgumentException(SR.GetString("LE_ArgumentException_247"));

					if( null != this.Layout && null != this.Layout.Grid && this.Layout.IsDisplayLayout 
						&& null != this.Layout.Grid.TempActiveRow && 
						this.Layout.Grid.ActiveRow != this.Layout.Grid.TempActiveRow)
					{
						this.Layout.Grid.PaintTimer_Tick(null,null);
					}

					this.firstRow = value;

					// make sure that the first row and its ancestors are expanded
					//
					if ( null != this.firstRow )
						this.firstRow.ExpandAncestors();

					if ( this.firstRow != null				&&
						 this.firstRow.ScrollPosition > this.cachedMaxScrollPosition )
						this.verifiedMaxScrollPositionVersion --;

					this.SetDestroyVisibleRows( );
					this.VisibleRows.Dirty = true;
					this.Invalidate( );
				}
			}
		}

		/// <summary>
		/// Internal FirstRow property. Doesn't verify if the specified row is valid or not i.e. isn't hidden due to 
		/// row filtering or hidden groupby rows.
		/// </summary>
		internal UltraGridRow InternalFirstRow
		{
			get { return this.firstRow; }
			set { this.firstRow = value; }
		}

		internal GridItemBase GetPivotItem()
		{
			if ( null == this.pivotItem )
				return null;

			this.VerifyPivotItem();
				
			return this.pivotItem;
		}

		internal void VerifyPivotItem()
		{
			if ( null == this.pivotItem )
				return;

			UltraGridRow row = this.pivotItem.GetRow();

			if ( null != row && !row.IsStillValid )
				this.pivotItem = null;
		}

		internal GridItemBase PivotItemInternal
		{
			get
			{
				return this.pivotItem;
			}
		}

		/// <summary>
		/// Returns or sets the height of the scroll region.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Height
		{
			get 
			{ 
				return GetClippedExtent(); 
			}
			set
			{
				if ( value != this.Extent )
				{
					this.Extent = value;

					if ( null != this.Layout )
						this.Layout.DirtyGridElement( true );

					this.NotifyPropChange( PropertyIds.Height );
				}
			}
		}

		internal int GetClippedExtent()
		{
			int height = this.Extent;

			// Adjust height to accomodate column scroll bar
			if(height > 0)
			{
				if ( this.Layout.IsDisplayLayout  || this.Layout.IsPrintLayout || this.Layout.IsExportLayout)
				{
					UIElement pUIElement = this.Layout.GetUIElement( false );

					// If the layout element doesn't exist, just assume 0 length.
					//
					if (pUIElement != null)
					{
						pUIElement = pUIElement.GetDescendant( typeof( DataAreaUIElement ) );

                        if ( null != pUIElement )
					    {
						    Rectangle insideRect = pUIElement.RectInsideBorders;

						    if ( height > insideRect.Bottom - this.Origin )
							    height = ( insideRect.Bottom - this.Origin );
					    }
                    }
					else
						height = 0;
				}
			}

			if (height < 0)
				height = 0;

			return height;
		}
		
		/// <summary>
		/// Returns the width of the RowScrollRegion.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  int Width
		{ 
			get 
			{       
				Rectangle intersection = this.Layout.ClientRect;
				UIElement mainElement = this.Layout.GetUIElement( true );

				if ( null != mainElement )
				{
					mainElement = mainElement.GetDescendant( typeof( DataAreaUIElement ) );

					if ( null != mainElement )
					{
						intersection = Rectangle.Intersect( intersection, mainElement.RectInsideBorders );
					}
				}

				int width = intersection.Width;

				if (width < 0)
					width = 0;

				return width;
			}
		}

		/// <summary>
		/// Scrolls the scroll region
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>Scroll</b> method scrolls this RowScrollRegion as specified by the <b>action</b> parameter. This has the same effect as clicking a scroll button in a UltraGrid control.</para>
		/// </remarks>
		/// <param name="action">Specifies how much and in which direction to scroll the region.</param>
		public void Scroll( RowScrollAction action )
		{
			if ( this.IsClone )
				throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_248"));

			ScrollEventType scrollType = ScrollEventType.SmallDecrement;

			switch (action)
			{
				case RowScrollAction.LineUp:
					scrollType = ScrollEventType.SmallDecrement;
					break;

				case RowScrollAction.LineDown:
					scrollType = ScrollEventType.SmallIncrement;
					break;

				case RowScrollAction.PageUp:
					scrollType = ScrollEventType.LargeDecrement;
					break;

				case RowScrollAction.PageDown:
					scrollType = ScrollEventType.LargeIncrement;
					break;

				case RowScrollAction.Top:
					scrollType = ScrollEventType.First;
					break;

				case RowScrollAction.Bottom:
					scrollType = ScrollEventType.Last;
					break;

				default:
					throw new InvalidEnumArgumentException();
			}

			this.OnScroll( this.ScrollBarInfo, scrollType );
			this.lastScrollType = ScrollEventType.EndScroll;
		}

		/// <summary>
		/// Scrolls the specified cell into view.
		/// </summary>
		/// <param name="cell">The cell to be scrolled into view.</param>
		/// <param name="colScrollRegion">The column scrolling region to scroll.</param>
		public void ScrollCellIntoView( UltraGridCell cell, ColScrollRegion colScrollRegion )
		{
            if (!cell.InternalHidden)
            {
                ColScrollRegion csr = this.Layout.ValidateColRegionParam(colScrollRegion);

                this.ScrollRowIntoView(cell.Row);

                if (cell.Row.IsCard)
                    cell.Row.ParentCollection.ScrollCardIntoView(cell.Row, csr);
                else
                    csr.ScrollColIntoView(cell.Column);
            }
		}

        /// <summary>
        /// Helper function for code that runs into
        /// the problem of clip rect when hidden
        /// </summary>
        internal int SafeExtent
        {
            get
            {
                if (this.Extent == 0)
                    this.Layout.GetUIElement(false, true);
                return this.Extent;
            }
        }

		// If the size of the scroll region changes
		// we need to destroy the visible rows.
		//
		internal override void SetOriginAndExtent( int origin, int extent )
		{
            bool changedExtent = this.Extent != extent;

			base.SetOriginAndExtent ( origin, extent );

			// Reset the destroyVisibleRows flag only if the size changed.
			//
            if (changedExtent)
			{
				this.SetDestroyVisibleRows ( );
				this.verifiedMaxScrollPositionVersion --;
			}
		}

        /// <summary>
        /// Helper function for code that runs into
        /// the problem of clip rect when hidden
        /// </summary>
        private int SafeOrigin
        {
            get
            {
                if (this.Extent == 0)
                    this.Layout.GetUIElement(false);
                return this.Origin;
            }
        }

        /// <summary>
        /// Get the clipped extent
        /// </summary>
        internal int ClippedExtent 
        {
            get 
            {
                int height = this.SafeExtent;

                // Adjust height to accomodate column scroll bar
                if ( height > 0 && this.Layout.IsDisplayLayout )
                {
                    UIElement pUIElement = this.Layout.GetUIElement( false );
                    if (pUIElement != null)
                    {
                        pUIElement = pUIElement.GetDescendant(typeof(DataAreaUIElement));

                        if (null != pUIElement)
                        {
                            Rectangle insideRect = pUIElement.RectInsideBorders;

                            if (height > insideRect.Bottom - this.SafeOrigin)
                                height = (insideRect.Bottom - this.Origin);
                        }
                        else
                            height = 0;
                    }
                }

                if (height < 0)
                    height = 0;

                return height;
            }
        }

		/// <summary>
		/// Returns the zero-based position of the RowScrollRegion in the <see cref="RowScrollRegionsCollection"/>.
		/// </summary>
		[MergableProperty(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Index
		{
			get
			{
				return null != this.collectionValue ?

					((RowScrollRegionsCollection)this.collectionValue).IndexOf( this ) :
					-1;
			}
		}
		
		/// <summary>
		/// Splits this RowScrollRegion and creates a new RowScrollRegion that is docked to the bottom of this region. The newly created RowScrollRegion is then added to the <see cref="RowScrollRegionsCollection"/>.
		/// </summary>
		/// <returns>The newly created RowScrollRegion.</returns>
		/// <remarks>
		/// <para class="body">Attempting to split a clone causes an ArgumentException.</para>
		/// <para class="body">If this object is not attached to a grid then an InvalidOperationException is thrown.</para>
		/// </remarks>
		public RowScrollRegion Split( )
		{
			return this.Split( 0 );
		}

		/// <summary>
		/// Splits this RowScrollRegion and creates a new RowScrollRegion that is docked to the bottom of this region.
		/// The specified extent is the height of the newly created region.If you don't specify an extent then the 
		/// RowScrollRegion is divided evenly between the two regions. The newly created RowScrollRegion is then added
		///  to the <see cref="RowScrollRegionsCollection"/>.
		/// </summary>
		/// <param name="extent">The height in pixels for the newly created RowScrollRegion.</param>
		/// <returns>The newly created RowScrollRegion.</returns>
		public RowScrollRegion Split( int extent )
		{ 
			UltraGrid grid = this.Layout.Grid as UltraGrid;
			if ( null == grid )
				throw new NotSupportedException(SR.GetString("LE_NotSupportedException_51"));	

			if (this.SizingMode == SizingMode.Fixed)
				throw new NotSupportedException(SR.GetString("LE_NotSupportedException_52"));

			if ( null != this.ClonedFrom )
				throw new ArgumentException(SR.GetString("LE_ArgumentException_249"));				

			if ( extent < 0 )
				throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_250")); 

			// Make sure the maximum number of row scroll regions isn't exceeded
			if ( this.Layout.MaxRowScrollRegions > 0 && 
				this.Layout.RowScrollRegions.Count >= this.Layout.MaxRowScrollRegions)
				throw new InvalidOperationException( 
					SR.GetString("LE_InvalidOperationException_251") ); 

			// Make sure the ui elements are up to date
			// 
			this.Layout.GetUIElement( true, true );

			int currHeight		= this.ClippedExtent;
			int newHeight		= extent;
			int newSplitterSize = this.Layout.RowScrollRegionSplitterBarHeightResolved;

			// verify that we didn't exceed the height of the region
			//
			if ( extent > 0 && currHeight < newHeight + newSplitterSize )
				throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_56"));

			if (newHeight <= 0 || currHeight - newHeight <= newSplitterSize)
			{
				int saveCurrHeight = currHeight;
				currHeight = (currHeight - newSplitterSize) / 2;
				newHeight = saveCurrHeight - (currHeight + newSplitterSize);
			}
			else if (newHeight < currHeight)
				currHeight = currHeight - (newHeight + newSplitterSize);
			else
				throw new InvalidOperationException( SR.GetString("LE_InvalidOperationException_56") );

			if (currHeight <= 0 || newHeight <= 0)
				throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_57"));

			// save off the index of this row scroll region
			//
			int thisRsrIndex = this.Index;

			RowScrollRegion newRowScrollRegion = new RowScrollRegion( (RowScrollRegionsCollection)this.collectionValue );

			newRowScrollRegion.SetOriginAndExtent( this.Origin, newHeight );

			// give an oppurtunity to cancel the split
			// get the info to pass to the event
			BeforeRowRegionSplitEventArgs args
				= new BeforeRowRegionSplitEventArgs( this, newRowScrollRegion );

			// fire the event
			grid.FireEvent( GridEventIds.BeforeRowRegionSplit, args );

			// if canceled then return null
			if ( args.Cancel )
				return null;

			// set the new extent and origin
			//
			this.SetOriginAndExtent( this.Origin + newHeight + newSplitterSize, currHeight );

			// add the new region at the index of this one
			//
			this.Layout.RowScrollRegions.InternalInsert( newRowScrollRegion, thisRsrIndex );

			this.Layout.DirtyGridElement( );

			this.NotifyPropChange( PropertyIds.Width );

			return newRowScrollRegion;
		}

		/// <summary>
		/// Returns the RowColRegionIntersectionUIElement representing the intersection of this RowScrollingRegion
		/// and the passed in column scrolling region.
		/// </summary>
		/// <param name="csr"></param>
		/// <returns></returns>
		public RowColRegionIntersectionUIElement GetUIElement( ColScrollRegion csr )
		{
			UIElement mainElement = this.Layout.GetUIElement( true );
			ColScrollRegion validatedCsr = this.Layout.ValidateColRegionParam( csr );

			mainElement = mainElement.GetDescendant( typeof( RowColRegionIntersectionUIElement ), 
				new object[] { validatedCsr, this } );

			return (RowColRegionIntersectionUIElement)mainElement;
		}


		#region Top

		/// <summary>
		/// Gets the distance in pixels from top of the row scrolling region to the top of data area. 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Top
		{
			get
			{ 
				return this.SafeOrigin; 
			}
		} //Top

		#endregion //Top

		/// <summary>
		/// Returns the height of the client area. I.e. without any visible scroll bars.
		/// </summary>
		internal int GetClientHeight( ColScrollRegion csr )
		{
			if ( this.IsClone )
				return this.ClonedFrom.GetClientHeight( csr );

			
			if ( null == csr )
				csr = this.Layout.GetActiveColScrollRegion( true );

			if ( null == csr )
				throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_252"));


			int clientHeight = this.ClippedExtent;

			// Only the last visible region has the horizontal scroll bar.
			//
			if ( this.IsLastVisibleRegion && csr.WillScrollbarBeShown( ) )
			{
				clientHeight -= SystemInformation.HorizontalScrollBarHeight;

				if ( clientHeight < 0 )
					clientHeight = 0;
			}

			return clientHeight;
		}

		/// <summary>
		/// Scrolls a specified row into view.
		/// </summary>
		/// <param name="row">The row to be scrolled into view</param>
		public void ScrollRowIntoView( UltraGridRow row )
		{
			this.ScrollRowIntoView( row , true );
		}

		internal void ScrollRowIntoView( UltraGridRow row, bool exitEditMode )
		{
			this.ScrollRowIntoView( row, exitEditMode, false );
		}

		internal void ScrollRowIntoView( UltraGridRow row, bool exitEditMode, 
			bool dontUpdateGridControl )
		{
			this.ScrollRowIntoView( row, exitEditMode, dontUpdateGridControl,
				true );
		}

		internal void ScrollRowIntoView( UltraGridRow row, bool exitEditMode, bool dontUpdateGridControl,
			bool maintainClosestScrollPosition )
		{ 
			if ( this.inScrollRowIntoView )
				return;

			this.inScrollRowIntoView = true;

			UltraGridBase grid = Layout.Grid;
			grid.tempActiveRow_ScrollIntoView = false;

			try
			{
				bool selfUsed = false;
				this.ScrollRowIntoViewHelper( row, exitEditMode, dontUpdateGridControl, maintainClosestScrollPosition, ref selfUsed );
			}
			finally
			{
				this.inScrollRowIntoView = false;
			}
		}

		private void ScrollRowIntoViewHelper( UltraGridRow row, bool exitEditMode, bool dontUpdateGridControl,
			bool maintainClosestScrollPosition, ref bool selfUsedFlag )
		{
			this.RegenerateVisibleRows( );
			UltraGridRow origFirstRow = this.FirstRow;

			// Row is not in this layout
			//
			if ( row.Layout != this.Layout )
				throw new ArgumentException(SR.GetString("LE_ArgumentException_253"));

			// If row is hidden than no need to scroll
			// 
			if ( row.HiddenResolved )
				return;

			// If row is card then do simple scroll card into view
			// 
			if ( row.IsCard )
			{
				row.ParentCollection.ScrollCardIntoView( row, this );
				return;
			}

			// Get the client window rect without scroll bars
			//

			ColScrollRegion activeColScrollRegion = this.Layout.GetActiveColScrollRegion( false );

			// get the client height
			int clientHeight = this.GetClientHeight( activeColScrollRegion );

			if ( clientHeight == 0  )
			{
				this.SetFirstRow( row, false );
				this.SetDestroyVisibleRows( true );
				return;
			}		


			// First try to get the row by scrolling the grid one position
			// at a time without invalidating the row scrolling region. If
			// the specified row is in the region then everything is ok.
			//  
			VisibleRowsCollection visibleRowsColl;
			int count;
			VisibleRow visibleRow;
			bool retryScroll;

			do
			{
				retryScroll = false;

				clientHeight = this.GetClientHeight( activeColScrollRegion );
				this.Layout.ViewStyleImpl.VerifyRowList( this );

				visibleRowsColl = this.VisibleRows;
				count = visibleRowsColl.Count;

				// go thru the visible row list to see if the row is there
				for (int index = 0; index < count; index++)
				{
					visibleRow = visibleRowsColl[index];

					if ( visibleRow.Row == row )
					{			
						// Check if the current row is at the top, if yes just get out
						//
						if ( visibleRowsColl[0] == visibleRow )
							return;

						// Check if the current row is the first scrollable row, we don't
						// need to go any further.
						//
						if ( visibleRowsColl.GetFirstScrollableRow() == visibleRow ||

							row.FixedResolved )
							return;

						// Check if the current row is fully visible. i.e. the whole row is visible
						//
						if ( IsRowFullyVisible( visibleRow ) )
							return;

						bool saveDontUpdateInOnScroll = this.dontUpdateInOnScroll;
						
						try
						{
							if (this.inGetMaxScrollPosition || dontUpdateGridControl)
							{
								this.dontUpdateInOnScroll = true;
							}

							UltraGridRow prevFirstRow = this.firstRow;

							// If we cannot scroll anymore, get out of here.
							//  
							if ( !this.OnScroll( this.ScrollBarInfo, ScrollEventType.SmallIncrement, exitEditMode, false ) )
								return;

							// If the scroll is successful and the first row in the region stays
							// the same then exit the loop.
							//
							if ( prevFirstRow == this.firstRow )
								break;

							this.lastScrollType = ScrollEventType.EndScroll;
							retryScroll = true;
							break;
						}
						finally
						{
							this.dontUpdateInOnScroll = saveDontUpdateInOnScroll;
						}
					}
				}
			}
			while ( retryScroll );

			// If no then scroll the top row to the rect
			//
			this.SetFirstRow( row, false, true );

			// If the first row couldn't be changed (the scroll was cancelled), exit
			if ( this.firstRow != row )
				return; 			

			// Destroy the rows and redisplay
			this.SetDestroyVisibleRows( );

			RegenerateVisibleRows( false );

			if (maintainClosestScrollPosition && 
				origFirstRow != null &&
				row != null)
			{
				int origScrollPos = origFirstRow.ScrollPosition;
				int newScrollPos = row.ScrollPosition;

				if (origScrollPos >= 0 && origScrollPos < newScrollPos)
				{
					Rectangle regionRect = new Rectangle( 0, 0, 0, 0 );
					this.GetRegionRect( ref regionRect, null, 
						false, true);

					ScrollRowsContext src = new ScrollRowsContext( ScrollEventType.LargeDecrement, this, 
						this.ScrollBarInfo.Value, this.ScrollBarInfo.Minimum, this.ScrollBarInfo.Maximum,
						regionRect );

					src.findScrollableArea = false;

					this.Layout.ViewStyleImpl.ScrollRows( ref src );
					selfUsedFlag = false;
					this.ScrollRowIntoViewHelper( row, exitEditMode, true, false, ref selfUsedFlag );
					
					if ( selfUsedFlag )
						return;
				}
			}

			if ( ScrollBounds.ScrollToLastItem != this.Layout.ScrollBoundsResolved || !( this.Layout.Grid is UltraGrid ) )
				if ( this.IsLastScrollableRowVisible( true ) )
				{
					bool saveDontUpdateInOnScroll = this.dontUpdateInOnScroll;
					this.dontUpdateInOnScroll = true;

					try
					{
						UltraGridRow lastRow = null;
						do
						{
							lastRow = this.FirstRow;
							this.OnScroll( this.ScrollBarInfo,  ScrollEventType.SmallDecrement, exitEditMode, false );
						} while ( lastRow != this.FirstRow && this.IsLastScrollableRowVisible( false ) );

						if ( null != lastRow )
						{
							row = lastRow;
							this.SetFirstRow( row, false, true );

							// Destroy the rows and redisplay
							this.SetDestroyVisibleRows( );

							this.RegenerateVisibleRows( false );
						}
					}
					finally
					{
						this.dontUpdateInOnScroll = saveDontUpdateInOnScroll;
					}
				}
								
			#region Bring Top Scrollable Row To The Top Of The Scroll Area If Fixed Headers Present

			// If the original first row is the first scrollable row after the fixed rows
			// then scroll back by one to bring the origFirstRow into view.
			//
			int firstScrollableRowIndex = 1;

			#region Find Index Of FirstScrollable Row
			for( int index = 0; index < visibleRowsColl.Count; index++)
			{
				if ( visibleRowsColl[index].Row.FixedResolved == false )
					break;

				firstScrollableRowIndex++;
			}
			#endregion

			// Only if there are any scrollable rows do the following:
			//
			if ( visibleRowsColl.Count > firstScrollableRowIndex		&&
				 origFirstRow == visibleRowsColl[ firstScrollableRowIndex ].Row )
			{
					this.SetFirstRow( origFirstRow, false );

					// Destroy the rows and redisplay
					//
					this.SetDestroyVisibleRows();
					this.RegenerateVisibleRows( false );

					this.OnScroll( this.ScrollBarInfo, 
						ScrollEventType.SmallDecrement, 
						exitEditMode, false );
				
					return;
			}
			#endregion Bring Top Scrollable Row To The Top Of The Scroll Area If Fixed Headers Present

			this.Invalidate();

			this.ResetScrollInfo();
			selfUsedFlag = true;
		}

		/// <summary>
		/// This functions will scroll a row into view and will make sure that all parts of the row are visible.
		/// For example if the row element is larger than the client area on the screen, then you will be able
		/// to view the end of the element
		/// </summary>
		/// <param name="row"></param>
		/// <param name="exitEditMode"></param>
		internal void EnsureRowIsFullyInView( UltraGridRow row, bool exitEditMode )
		{
			this.EnsureRowIsFullyInView( row, exitEditMode, true );
		}

		/// <summary>
		/// This functions will scroll a row (and it's children if a card) into view.
		/// </summary>
		/// <param name="row"></param>
		/// <param name="exitEditMode"></param>
		/// <param name="scrollWholeCardArea">False to use only the height of the card instead of the whole card area.</param>
		internal void EnsureRowIsFullyInView( UltraGridRow row, bool exitEditMode, bool scrollWholeCardArea)
		{
			VisibleRowsCollection visibleRows   = this.VisibleRows;
			int				  visibleRowCount = visibleRows.Count;
			int               i               = 0;

			int				rowHeight		= 0;
			int				forwardScroll	= 0;
			bool			windowComparison = false;

			VisibleRow		visibleRow;

			int				clientHeight = this.GetClientHeight( this.Layout.GetActiveColScrollRegion( false ) );

			#region Find the current height of the row and whether is is fully in the window

			// Search thru the list of visible rows to find the row and compute its height
			//
			for( i = 0; i < visibleRowCount; i++ )
			{

				visibleRow = visibleRows[i];

				if ( row.IsCard)
				{
					if( row.ParentCollection == visibleRow.Row.ParentCollection )
					{
						windowComparison = true;

						if ( scrollWholeCardArea == false )
						{
							rowHeight = row.CardHeight;
						}
						else
						{
							rowHeight = visibleRow.Band.CalculateRequiredCardAreaHeight( 1 );
						}
					}
				}
				else
				{
					if ( visibleRow.Row == row )
					{
						windowComparison = true;

						rowHeight = row.TotalHeight;
					}
				}

                if (windowComparison)
                {
					if ( i == 0 || visibleRow.Tier == 0 )
						return;

                    int bottomOfClipRect = clientHeight - visibleRow.GetTopOfRow( true );

                    // Check to see if the row passed is already fully in view.
                    //
                    if ( bottomOfClipRect >= rowHeight )
                        break;

                    forwardScroll = rowHeight - bottomOfClipRect;
                    break;
                }
			}

			#endregion Find the current height of the row and whether is is fully in the window
			
			// Row is not visible at all
			//
			if( windowComparison == false )
			{
				// exit edit mode if requested
				//
				if ( exitEditMode && null != this.Layout.ActiveCell ) 
					this.Layout.ActiveCell.ExitEditMode();

				// We need to scroll
				//
				this.SetFirstRow( row, true );
				this.SetDestroyVisibleRows();

				return;
			}


			// We are done if no forward scrolling is necessary
			//
			if ( forwardScroll < 1 )
				return;

			// Exit edit mode if requested
			//
			if ( exitEditMode && null != this.Layout.ActiveCell )
				this.Layout.ActiveCell.ExitEditMode();

			int fixedHeaderHeight = this.Layout.ViewStyleImpl.GetFixedHeaderHeight();

			windowComparison = false;		// reset just to make sure we won't exit the for loop below

			// Skip over fixed rows
			for( i = 1; i < visibleRowCount; i++ )
			{
				visibleRow = visibleRows[i];

				if( row.IsCard )
				{
					if( row.ParentCollection == visibleRow.Row.ParentCollection )
					{
						windowComparison = true;
					}
				}
				else
				{
					if ( visibleRow.Row == row )
					{
						windowComparison = true;
					}
				}

				// Stop at the first place where we need an actual scroll
				//
				if ( windowComparison || visibleRow.GetTop() >= forwardScroll + fixedHeaderHeight)
				{
					if ( visibleRow.Tier < 2 )
					{
						// Do a single forward scroll
						//
						if ( this.OnScroll ( this.ScrollBarInfo , 
							ScrollEventType.SmallIncrement,
							exitEditMode, false ) )
						{
							this.lastScrollType = ScrollEventType.EndScroll;
						}
					}
					else
					{
						// We need to scroll
						//
						this.SetFirstRow( visibleRow.Row, true );

						this.SetDestroyVisibleRows();
					}

					return;
				}
			}
		}

		internal void SetDestroyVisibleRows()
		{
			this.SetDestroyVisibleRows( true, false );
		}

		internal void SetDestroyVisibleRows( bool Set )
		{
			this.SetDestroyVisibleRows( Set, false );
		}

		internal void SetDestroyVisibleRows( bool Set, bool setScrollToBeginning )
		{
			if ( null != this.Layout )
				this.Layout.DirtyGridElement(false, false);

			this.destroyVisibleRows = Set;

			if (setScrollToBeginning)
			{
				this.SetPivotItem( null );
				this.SetFirstRow( null );
			}
		}

		private void GetRegionRect( ref Rectangle regionRect )
		{
			this.GetRegionRect( ref regionRect, null, true, false );
		}

		#region GetRegionRect

        private void GetRegionRect(ref Rectangle regionRect, ColScrollRegion csr)
		{
			this.GetRegionRect( ref regionRect, csr, true, false );
		}

		/// <summary>
        /// Determines the bounding rectangle of the region. This
        /// can be clipped to the parent/max size of the grid.
        /// </summary>
        /// <param name="regionRect"></param>
        /// <param name="csr"></param>
        /// <param name="clipToParent"></param>
		private void GetRegionRect( ref Rectangle regionRect, ColScrollRegion csr, bool clipToParent )
		{
			this.GetRegionRect( ref regionRect, csr, clipToParent, false );
		}

		private void GetRegionRect( ref Rectangle regionRect, ColScrollRegion colRegion, bool clipToParent, bool clipToDataArea )
        {
			if ( null != this.ClonedFrom )
			{
				this.ClonedFrom.GetRegionRect( ref regionRect );
				return;
			}

			Rectangle mainElemRect = new Rectangle( 0, 0, 0, 0 );

			// We need to take scroll bars into consideration.
			//
			UIElement parentElement = null;
			UIElement uiElement = this.Layout.GetUIElement( false );

			if ( null != uiElement )
			{
				parentElement = uiElement.GetDescendant( typeof( DataAreaUIElement) );

                if ( null != parentElement )
			        mainElemRect = parentElement.RectInsideBorders;
			}

			if ( null != colRegion )
			{
				regionRect.X = colRegion.Origin;
				regionRect.Width = colRegion.Extent;
			}
            else if (null != parentElement)
                regionRect = parentElement.Rect;
            else
            {
                ColScrollRegionsCollection regions = this.Layout.GetColScrollRegions(false);

                regionRect.X = regions.GetNextVisibleRegion(null, false).Origin;

                ColScrollRegion lastVisibleRegion = regions.LastVisibleRegion;
                regionRect.Width = (lastVisibleRegion.Origin + lastVisibleRegion.Extent) - regionRect.X;
            }

			regionRect.Y = this.Origin;
			regionRect.Height = this.Extent;

			if ( clipToDataArea && null != parentElement )
				regionRect = Rectangle.Intersect( regionRect, mainElemRect );

			if ( null != colRegion && colRegion.WillScrollbarBeShown() )
				regionRect.Height -= SystemInformation.HorizontalScrollBarHeight;

			if (this.WillScrollbarBeShown())
			{
				regionRect.Width -= SystemInformation.VerticalScrollBarWidth;
			}
			
			if ( clipToParent)
			{
				this.Layout.ClipToParent(ref regionRect, true);
			}

		} //GetRegionRect

		#endregion GetRegionRect

		// Returns false if the scroll did not take place, in which case
		// the caller still needs to do some cleanup.
		//
		internal bool ScrollRows( ScrollEventType scrollType, ref ScrollRowsContext src )
		{
			if ( !this.IsClone )
				return false;

			UltraGridLayout layout = this.Layout;
			ViewStyleBase viewStyleImpl = layout.ViewStyleImpl;

			if (viewStyleImpl == null)
				return false;

			UltraGridRow toRow;

			switch ( scrollType )
			{
				case ScrollEventType.ThumbPosition:
				{
					int maxScrollPos = layout.RowScrollRange - 1; 
					int pos = src.scrollTrackPos * this.scrollbarFactor;

					if (pos > maxScrollPos)
						pos = maxScrollPos;

					toRow = layout.GetRowAtScrollPos( pos );

					bool rowChanged = (this.firstRow != toRow);
					this.SetFirstRow( toRow );
					
					if (rowChanged)
						viewStyleImpl.RecreateRowList( this );

					(this.ClonedFrom).SetDestroyVisibleRows( true );
					
					src.invalidate = true;
					src.scrollDelta = 0;
				}
					break;

				case ScrollEventType.ThumbTrack:
				{
					int maxScrollPos;

					maxScrollPos = layout.RowScrollRange - 1; 
					int pos = src.scrollTrackPos * this.scrollbarFactor;

					if (pos > maxScrollPos)
						pos = maxScrollPos;

					toRow = layout.GetRowAtScrollPos( pos );

					if ( null != toRow && toRow.Band.ScrollTipsEnabled )
					{
						// OK, so this row wants a scroll tip
						Infragistics.Win.ToolTip tool = layout.Grid.TooltipTool;

						// Make sure the tool exists
						// 
						if ( null != tool )
						{
							// Calculate the rect for the scroll bar so that
							// we can position the tool window there
							// 
							Rectangle scrollbarRect = this.ClonedFrom.ScrollbarRect;

							scrollbarRect.X -= SystemInformation.VerticalScrollBarWidth;
							scrollbarRect.Width += 2 * SystemInformation.VerticalScrollBarWidth;
							scrollbarRect = layout.Grid.ControlForGridDisplay.RectangleToScreen( scrollbarRect );
							Point pt = System.Windows.Forms.Cursor.Position;

							// Only reset what we are showing the ToolTip for if we aren't
							// currently showing a ToolTip.
							//
							if (!this.ClonedFrom.isScrollTipActive)
							{
								Rectangle scrollTipRect = this.ClonedFrom.scrollTipRect;
								scrollTipRect.X = scrollbarRect.X;
								scrollTipRect.Y = Math.Max( pt.Y, scrollbarRect.Y );
								
								scrollTipRect.Size = System.Drawing.Size.Empty;
								this.ClonedFrom.scrollTipRect = scrollTipRect;

								this.ClonedFrom.isScrollTipActive = true;
							}

							//Get the tooltip text
							int scrollTipTextSize = 0;

							string scrollTipText = toRow.GetScrollTip(ref scrollTipTextSize, false);
							
							if ( null != scrollTipText && scrollTipText.Length > 0 )
							{
								tool.SetMargin( 3, 3, 0, 0 );
								tool.ToolTipText = scrollTipText;
								Size calcSize = tool.CalcRequiredSize( );
                                Rectangle frsRect = this.ClonedFrom.ScrollTipRect;

								// Make sure we're not off the right side of the scroll bar
								if (frsRect.X + calcSize.Width > scrollbarRect.Left)
								{
									Rectangle stRect = this.ClonedFrom.scrollTipRect;

									stRect.Offset( -(stRect.X + calcSize.Width - scrollbarRect.Left ), 0 );
									this.ClonedFrom.scrollTipRect = stRect;
								}

                                Rectangle frsRect1 = this.ClonedFrom.ScrollTipRect;
                                if (frsRect1.Width < calcSize.Width)
								{
									Rectangle stRect = this.ClonedFrom.scrollTipRect;
									stRect.Width = calcSize.Width;
									this.ClonedFrom.scrollTipRect = stRect;
								}

                                Rectangle frsRect2 = this.ClonedFrom.ScrollTipRect;
                                if (frsRect2.Height < calcSize.Height)
								{
									Rectangle stRect = this.ClonedFrom.scrollTipRect;
									stRect.Height = calcSize.Height;
									this.ClonedFrom.scrollTipRect = stRect;
								}

								tool.AutoPopDelay = 0;

								tool.Font = layout.Grid.Font;

								// show the tool window
								if (!tool.Control.Visible ||
                                    !tool.Control.Bounds.Contains(this.ClonedFrom.scrollTipRect))


									tool.Show( this.ClonedFrom.scrollTipRect, 0, true, true, 
										true, scrollbarRect, true, false );
							}
						}
					}

					if ( ScrollStyle.Immediate != layout.ScrollStyle )
						return false;

					// For view styles that support fixed rows, let the view style
					// scroll the rows so that the existing visible rows are used.
					//
					if ( viewStyleImpl.SupportsFixedRows )
					{
						viewStyleImpl.ScrollRows( ref src );
						break;
					}

					toRow = layout.GetRowAtScrollPos( pos );

					bool rowChanged = this.firstRow != toRow;

					this.SetFirstRow( toRow );
					if ( rowChanged )
						viewStyleImpl.RecreateRowList( this );

					// Force the scroll region to recreate its visible rows
					//
					(this.ClonedFrom).SetDestroyVisibleRows( true );
					
					src.invalidate = true;
					src.scrollDelta = 0;
				}
					break;

				case ScrollEventType.EndScroll:
				{
					if ( this.ClonedFrom.isScrollTipActive )
					{
						this.ClonedFrom.isScrollTipActive = false;

						Infragistics.Win.ToolTip tool = layout.Grid.TooltipTool;

						if ( null != tool )
						{
							tool.Hide();
						}
					}

					viewStyleImpl.ScrollRows(ref src);
					break;
				}
				default:
				{
					// Fall thru to the view style to take care of the rest
					viewStyleImpl.ScrollRows(ref src);
					break;
				}
			}

			if ( !this.InternalScrollToNewFirstRow( false ) )
			{
				if ( this.scrollOffset != 0 )
				{
					Rectangle regionRect = new Rectangle( 0, 0, 0, 0 );
					this.ClonedFrom.GetRegionRect( ref regionRect, null, false );

					viewStyleImpl.ScrollRowsCancelled( ref src );

					if ( null != this.Layout.Grid )
						this.Layout.Grid.ControlForGridDisplay.Invalidate( regionRect, false );
				}
                
				return false;
			}

			return true;

		}

        #region Scroll PopupWindow
        internal override bool OnScroll(ScrollBarInfo scrollBar, System.Windows.Forms.ScrollEventType scrollType, bool exitEditMode, bool invalidateRegion)
        {
            UltraGridLayout layout = this.Layout;

            if (null == layout)
                return true;

            if ( layout.ActiveCell != null && exitEditMode )
            {
                layout.ActiveCell.ExitEditMode( );

                if ( layout.ActiveCell != null && layout.ActiveCell.IsInEditMode )
                {
                    scrollBar.CancelScroll( true );
                    return false;
                }
            }

            RowScrollRegion scrollRegion = this.Clone( );

            try
            {
                if ( null == scrollRegion )
                    return false;

                bool updating = ( layout != null && layout.Grid != null ) ? layout.Grid.IsUpdating : false;

                bool suspendPainting = !updating &&
                                      !this.dontUpdateInOnScroll &&
                                       ScrollEventType.LargeDecrement != scrollType &&
                                       ScrollEventType.LargeIncrement != scrollType &&
                                       ScrollEventType.ThumbPosition != scrollType;

                Control control = ( layout == null || layout.Grid == null ) ? null : layout.Grid.ControlForGridDisplay;

                if ( suspendPainting && !updating && layout.Grid != null && control != null && control.Created )
                {
                    control.Update( );
                    control.Update( );
                }

                UltraGridRow savedFirstRow = this.firstRow;

                Rectangle clipRect = new Rectangle( 0, 0, 0, 0 );
                int currScrollBarValue = this.ScrollBarInfo.Value;
                this.GetRegionRect( ref clipRect, null, false, true);

                bool savedIsCard = this.AreCardsInView(true);

                ScrollRowsContext src = new ScrollRowsContext(scrollType, scrollRegion, currScrollBarValue,
                        this.ScrollBarInfo.Minimum, this.ScrollBarInfo.Maximum, clipRect);
                src.forceScroll = this.forceScroll;
                this.forceScroll = false;

                bool okToContinue = scrollRegion.ScrollRows( scrollType, ref src );
				
				if ( !okToContinue )
                    return false;

                this.ResetScrollInfo();

                // Repaint the scroll regions
                //
                try
                {
                    if ( suspendPainting && control != null && control.Created )
                    {
                        layout.UIElementInternal.ControlElement.SuspendSyncMouseEnter();

                        int drawSequence = layout.DrawSequence;
                        control.Update();

                        if (drawSequence != layout.DrawSequence)
                        {
                            Rectangle lastPaintRect = layout.lastPaintRect;
                            if (lastPaintRect.Width >= clipRect.Width && lastPaintRect.Height >= clipRect.Height)
                                suspendPainting = false;
                        }
                    }

                    if ( null != control && control.Created )
                    {
                        // If there are multiple col regions, then clear the area underneath the scrollbar instead
                        // of scrolling it.
                        RowScrollRegionsCollection rowScrollRegions = layout.RowScrollRegions;


                        if ( null != rowScrollRegions && this.IsLastVisibleRegion )
                        {
                            Rectangle hsbRect = clipRect;
                            hsbRect.Y = clipRect.Bottom - SystemInformation.HorizontalScrollBarHeight;
                            hsbRect.Height = clipRect.Bottom - hsbRect.Y;

                            ColScrollRegionsCollection regions = layout.GetColScrollRegions(false);
                            int colRegionsWithVisibleTabs = 0;
                            for (int i = 0; i < regions.Count; i++)
                            {
                                if (regions[i].WillScrollbarBeShown())
                                    colRegionsWithVisibleTabs++;
                            }

                            if (colRegionsWithVisibleTabs > 0)
                            {
                                clipRect.Height = hsbRect.Top - clipRect.Top;

                                if (colRegionsWithVisibleTabs != regions.Count && !updating)
                                {
                                    control.Invalidate( hsbRect, false );

                                    if ( suspendPainting )
                                        control.Update( );
                                }
                            }
                        }

                        // Re-calculate whether we're showing cards now that we've scrolled
                        //
                        savedIsCard = savedIsCard || this.AreCardsInView(true);

                        if (src.scrollDelta != 0 || savedIsCard)
                        {
                            short flags = 0;

                            // make sure that all the dimesions of the scrollrect match the clipect, also make
                            // sure the scrollrect is still contained w/i the cliprect.
                            src.scrollRect.X		= clipRect.Left;
                            src.scrollRect.Width 	= clipRect.Width;
                            src.scrollRect          = Rectangle.Intersect(src.scrollRect, clipRect);

                            if (ScrollEventType.LargeDecrement == scrollType || ScrollEventType.LargeIncrement == scrollType)
                                invalidateRegion = true;

                            if (!suspendPainting)
                                invalidateRegion = true;

                            if (!savedIsCard && layout.IsBackgroundScrollable(true) && !src.scrollRect.IsEmpty && !invalidateRegion)
                            {
                                Rectangle destRect = src.scrollRect;
                                Rectangle paintRect = src.scrollRect;

                                destRect.Offset(0, src.scrollDelta);

                                destRect = Rectangle.Intersect(destRect, clipRect);

                                if (!destRect.IsEmpty)
                                {
                                    if (src.invalidate)
                                    {
                                        // make sure that the horizontal dimensions of the invalid rect match the clip rect
                                        //
                                        src.invalidRect.X		= clipRect.Left;
                                        src.invalidRect.Width	= clipRect.Right - src.invalidRect.X;

                                        if ( !src.invalidRect2.IsEmpty )
                                        {
                                            src.invalidRect2.X		= src.invalidRect.X;
                                            src.invalidRect2.Width	= src.invalidRect.Width;
                                        }

                                        src.invalidRect = Rectangle.Intersect(src.invalidRect, clipRect);
                                        Rectangle overlapRect = Rectangle.Intersect(src.invalidRect, destRect);

                                        if (!overlapRect.IsEmpty)
                                        {
                                            if (overlapRect.Top == destRect.Top)
                                            {
                                                destRect.Y = overlapRect.Bottom;
                                                destRect.Height -= overlapRect.Height;
                                            }
                                            else if (overlapRect.Bottom == destRect.Bottom)
                                            {
                                                destRect.Height = overlapRect.Top - destRect.Top;
                                            }
                                        }
                                    }

                                    if (src.scrollDelta < 0)
                                    {
                                        paintRect.Y = destRect.Bottom;
                                        paintRect.Height = clipRect.Bottom - paintRect.Top;
                                    }
                                    else
                                    {
                                        paintRect.Height = destRect.Top - paintRect.Top;
                                    }

                                    paintRect = Rectangle.Intersect(paintRect, clipRect);

                                    this.cachedScrollOriginValue -= src.scrollDelta;

                                    Rectangle	scrollRect	= Rectangle.Empty;

                                    if ( !updating )
                                    {
                                        if ( null != layout )
                                            layout.IsScrolling = true;	

                                        if ( control is UltraGridBase )
                                        {
                                            ( ( UltraGridBase ) control ).InternalScrollControl( 0, src.scrollDelta, clipRect,
                                                destRect, ref scrollRect, false, true, true, flags );
                                        }
                                        else
                                        {
                                            DrawUtility.ScrollControl( control, 0, src.scrollDelta, clipRect,
                                                destRect, ref scrollRect, false, true, true, flags );
                                        }

                                        if ( null != layout )
                                            layout.IsScrolling = false;	

                                        // If we are invalidating a second rect then that rect covers the
                                        // newly scrolled in area, so we don't need to invalidate it here.
                                        //
                                        if ( src.invalidRect2.IsEmpty )
                                        {
                                            // Invalidate the newly scrolled in rect and paint it
                                            //
                                            control.Invalidate( paintRect, false );
                                            control.Update();
                                        }
                                    }
                                }
                                else
                                {
                                    src.invalidRect = clipRect;
                                    src.invalidate	= true;
                                    cachedScrollOriginValue	= SCROLL_ORIGIN_BASE;
                                }
                            }
                            else
                            {
                                src.invalidRect = clipRect;
                                src.invalidate	= true;
                                cachedScrollOriginValue	= SCROLL_ORIGIN_BASE;
                            }
                        }

                        if ( src.invalidate )
                        {
                            src.invalidRect	= Rectangle.Intersect( src.invalidRect, clipRect );
                            src.invalidRect2 = Rectangle.Intersect( src.invalidRect2, clipRect );

                            if (src.invalidRect.IntersectsWith(src.invalidRect2))
                            {
                                src.invalidRect = Rectangle.Union(src.invalidRect, src.invalidRect2);
                                src.invalidRect2 = Rectangle.Empty;
                            }

                            // Do the second invalidation first
                            if ( !src.invalidRect2.IsEmpty && !updating)
                            {
                                control.Invalidate( src.invalidRect2, false );

                                if ( suspendPainting )
                                    control.Update();
                            }

                            if ( !src.invalidRect.IsEmpty && !updating )
                            {
                                control.Invalidate( src.invalidRect, false );
                            }
                        }

                        if ( suspendPainting && !updating )
                            control.Update();
                    }

                }
                finally
                {
                    if ( control != null && control.Created && layout.UIElementInternal.ControlElement.IsSyncMouseEnterSuspended )
                    {
                        layout.UIElementInternal.ControlElement.ResumeSyncMouseEnter();

                        if ( suspendPainting )
                            control.Update();
                    }
                }

                // Fire the scroll event if the first row changed
                // 
                if ( this.firstRow != savedFirstRow && null != layout.Grid )
                    layout.Grid.FireAfterRowRegionScroll( new RowScrollRegionEventArgs( this ) );

                return true;
            }
            finally
            {
                // Release the visible rows held by the temporary clone
                //
                if ( null != scrollRegion && null != scrollRegion.visibleRows && this.visibleRows != scrollRegion.visibleRows )
                    scrollRegion.visibleRows.InternalClear();
            }
        }
        #endregion //Scroll PopupWindow

		internal RowScrollRegion Clone()
		{
			RowScrollRegion clone = (RowScrollRegion) this.MemberwiseClone();

			if ( null == clone )
				return null;
			
			clone.clonedFromRegion = this;
			clone.visibleRows = null;
			
			// This statement makes sure that clone.visibleRows is set to a new instance that
			// is local to clone.
			if ( null == clone.VisibleRows  )
				return null;

			clone.extentLastResize  = this.extentLastResize;
			clone.scrollOffset      = this.ScrollOffset;
			clone.lastScrollDelta   = this.lastScrollDelta;
			clone.lastScrollType    = this.lastScrollType;
			clone.tagValue           = this.Tag;

			RowScrollRegion.CopyState( clone, this );

			clone.SetFirstRow( firstRow );
			
			return clone;
		}

		internal static void CopyState ( RowScrollRegion target, RowScrollRegion source )
		{
			target.Extent			= source.Extent;
			target.Origin			= source.Origin;
			target.Scrollbar		= source.Scrollbar;
			target.SizingMode		= source.SizingMode;
			target.Hidden			= source.Hidden;
		}

		private int GetScrollPosition( ) 
		{
			return (null == this.firstRow) ? 0 : this.firstRow.ScrollPosition;
		}

		internal int GetMinScrollPosition ( )
		{
			UltraGridRow[] fixedRows = this.Layout.Rows.GetFixedRows(true);

			return ( null != fixedRows ) ? fixedRows.Length : 0;
		}

		internal int GetMaxScrollPosition ( )
		{
			return this.GetMaxScrollPosition(false);
		}

		internal int GetMaxScrollPosition ( bool scrollToFill )
		{
			return this.GetMaxScrollPosition(scrollToFill, false);
		}

		internal int GetMaxScrollPosition ( bool scrollToFill, bool ignoreScrollBoundsResolved )
		{
			UltraGridLayout layout = this.Layout;

			if (null == layout || (layout.ScrollBoundsResolved == ScrollBounds.ScrollToLastItem && !ignoreScrollBoundsResolved))
			{

				int scrollPosition = 0;

				if (layout != null)
				{				
					scrollPosition = layout.RowScrollRange - 1;

					if (layout.ViewStyleImpl.HasMultiRowTiers)
					{
						UltraGridRow lastScrollPosRow = scrollPosition < 0 ? null : layout.GetRowAtScrollPos(scrollPosition);
						
						// If the scroll position was the last row in a group by, we don't need to be able to scroll to such an
						// advanced position, so walk back while the row is the only visible row of its collection.
						while (scrollPosition > 0 && lastScrollPosRow != null &&  
							lastScrollPosRow.ParentCollection != null &&
							lastScrollPosRow.ParentCollection.VisibleRowCount == 1)
						{
							scrollPosition--;
							lastScrollPosRow = lastScrollPosRow.ParentRow;
						}

					}
				}
				
				return scrollPosition;
			}
					
			if (this.cachedMaxScrollPosition < 0 || this.verifiedMaxScrollPositionVersion != layout.ScrollToFillVersion)
			{
				#region Special case to return from re-entrant calls to this method

				// Re-entrant calls made while the max scroll position is being calculated
				// simply return layout.RowScrollRange - 1.
				//
				if ( this.inGetMaxScrollPosition )
					return layout.RowScrollRange - 1;

				#endregion // Special case to return from re-entrant calls to this method

                #region Infragistics Standard Algorithm
				
				bool saveDontUpdateInOnScroll = this.dontUpdateInOnScroll;
				bool saveRegenerateVisibleRows = this.destroyVisibleRows;

				// within this function we should never regenerate if for no other reason that
				// we don't want to change FirstRow. We will restore the old version later
				//
				this.dontUpdateInOnScroll = true;
				this.destroyVisibleRows = false;

				// this flag is for reentrant calls to this function so that we don't
				// end up making several wasted recursive calls
				//
				this.inGetMaxScrollPosition = true;

				// The first row is restored when exiting.
				UltraGridRow saveFirstRow = this.FirstRow;

				try
				{
					int scrollRange = layout.RowScrollRange;

					// when scroll range reaches 1 or 0 that means all the rows fit inside the client area.
					// so in that case simply return scroll range - 1 that allows for at least one visible row
					//
					if ( scrollRange <= 1 )
					{
						this.cachedMaxScrollPosition = Math.Max( 0, scrollRange - 1 );
						this.verifiedMaxScrollPositionVersion = layout.ScrollToFillVersion;
					}
					else
					{
						ScrollbarVisibility colScrollbarsVisible =
							layout.ColScrollRegions.AreScrollbarsVisible( ScrollbarVisibility.Visible ) ?
							ScrollbarVisibility.Visible : ScrollbarVisibility.Hidden;

						UltraGridRow maxRow = null;
						bool foundCurrentRow = false;

						// walk back from the last scroll position until the last scrollable
						// row is no longer fully visible
						//
						for ( int i = 1; i <= layout.RowScrollRange; i++ )
						{
							UltraGridRow lastScrollPosRow = layout.GetRowAtScrollPos( layout.RowScrollRange - i );

							if ( null == lastScrollPosRow )
								break;

							// retrieving non fixed max rows is all we're concerned about.
							//
							if ( FixedRowStyle.Bottom != lastScrollPosRow.FixedResolvedLocation )
							{
								// set first row, regenerate, and check the distance between last visible
								// row and the last row.
								//
								this.firstRow = lastScrollPosRow;
								layout.ViewStyleImpl.RecreateRowList( this );

								if ( !this.IsLastScrollableRowVisible( colScrollbarsVisible ) )
									break;

								maxRow = this.firstRow;

							}

							// remember where we started from, that way we can re calc the row visiblities
							//
							if ( saveFirstRow == lastScrollPosRow )
								foundCurrentRow = true;

						} //for

						this.cachedMaxScrollPosition = null != maxRow ? maxRow.ScrollPosition : layout.RowScrollRange - 1;

						// always restore the old first row, since we switched it above
						//
						this.firstRow = saveFirstRow;
						layout.ViewStyleImpl.RecreateRowList( this );

						// if scroll to fill is false, always leave the first row intact, do not perform the following
						// re evaluation of visibiles
						//
						if ( scrollToFill && null != maxRow && foundCurrentRow )
						{
							if ( saveFirstRow != maxRow )
							{
								// the first row restored on exit is the max row
								//
								saveFirstRow = maxRow;

								this.SetFirstRow( maxRow, true, true );
							}

							this.firstRow = maxRow;

							if (this.afterSortScrollPositionToMaintain > this.cachedMaxScrollPosition)
								this.afterSortScrollPositionToMaintain = this.cachedMaxScrollPosition;

							layout.ViewStyleImpl.RecreateRowList( this );
						}
					}
					
					this.verifiedMaxScrollPositionVersion = layout.ScrollToFillVersion;
				}
				finally
				{
					// turn off re entrancy flag
					//
					this.inGetMaxScrollPosition = false;
					//
					// restore previous states
					//
					this.dontUpdateInOnScroll = saveDontUpdateInOnScroll;
					this.destroyVisibleRows = saveRegenerateVisibleRows;

					// restore firstrow, very important!!!
					this.firstRow = saveFirstRow;
				}
                #endregion // Infragistics Standard Algorithm
			}
			return this.cachedMaxScrollPosition;
		}

		internal void EnsureScrollRegionFilled()
		{
			this.EnsureScrollRegionFilled( false );
		}

		internal void EnsureScrollRegionFilled( bool calledFromRegenerateVisibleRows )
		{
			if (null != this.Layout && 
				ScrollBounds.ScrollToFill == this.Layout.ScrollBoundsResolved)
			{
				if (false == calledFromRegenerateVisibleRows)
				{
					this.verifiedMaxScrollPositionVersion--;
				}

				GetMaxScrollPosition(true);

				return;
			}

			UltraGridLayout layout = this.Layout;

			if ( null != layout && layout.IsDisplayLayout )
			{
				if ( 0 == this.GetMaxScrollPosition( false, true ) )
				{
					UltraGridRow newFirstRow = layout.GetRowAtScrollPos( 0 );

					if (null != newFirstRow)
						this.SetFirstRow( newFirstRow, true, true );
				}
			}
		}	

		/// <summary>
		/// Recalculates the range, position and enabled state of the scrollbar.
		/// </summary>
		protected override void ResetScrollInfo()
		{
			if ( this.IsClone )
			{				
				this.ClonedFrom.ResetScrollInfo();
				return;
			}

			if ( null == this.scrollBarInfoValue )
				return;

			// Don't reset the scroll info while the user is dragging the scroll thumb.
			if (this.scrollBarInfoValue.IsThumbInDrag)
				return;
	
			UltraGridLayout layout = this.Layout;

			// if no sorted bands exit now
			//
			if ( layout.SortedBands.Count < 1 )
				return;

			int maxScrollPos = this.GetMaxScrollPosition( );

			int largeChange = Math.Max( layout.BandZero.RowHeightResolved, layout.BandZero.GetMinRowHeight() ); 

			if ( largeChange <= 0 )
				largeChange = layout.DefaultFontHeight;

			// calculate an approximation of two thirds of the rows that can be displayed
			//
			largeChange = (int)( (double)this.Extent / (double)largeChange * ( 2.0 / 3.0 ) );

			// make sure that there's always atleast one new one at the end
			//
			largeChange = Math.Max( 1, largeChange );

			int lastScrollPos		= this.GetScrollPosition();

			// Subtract one so as to avoid scroll region showing an empty space after a large
			// scroll.
			// 
			maxScrollPos		+= ( largeChange - 1 );

			scrollbarFactor = 1;

			int minScrollPosition = this.GetMinScrollPosition( );
			int maxScrollPosition = maxScrollPos;
			int val = lastScrollPos;

			if (((System.Windows.Forms.Control)layout.Grid).Enabled == false)
				return;

			#region Determine whether or not the scrollbar should be enabled.
			//
			bool scrollbarShouldBeEnabled;
			if (this.VisibleRows.Count < 1)
				scrollbarShouldBeEnabled = false;
			else
				scrollbarShouldBeEnabled = !this.IsFirstScrollableRowVisible()
					|| !this.IsLastScrollableRowVisible();
			#endregion

			try 
			{
				minScrollPosition = Math.Max(0, minScrollPosition);
				maxScrollPosition = Math.Max(minScrollPosition, maxScrollPosition);

				this.ScrollBarInfo.Minimum		= minScrollPosition;
				this.ScrollBarInfo.Maximum		= maxScrollPosition;
				this.ScrollBarInfo.LargeChange	= largeChange;
				this.ScrollBarInfo.Value		= Math.Max( minScrollPosition, Math.Min( maxScrollPosition, val ) );
			} 
			catch (Exception)
			{
			}

			this.ScrollBarInfo.Enabled = scrollbarShouldBeEnabled;
		}

		internal bool IsFirstScrollableRowVisible()
		{
            return this.IsFirstScrollableRowVisible( ScrollbarVisibility.Check );
		}

		internal bool IsFirstScrollableRowVisible( ScrollbarVisibility colScrollbarVisibility )
		{
			UltraGridRow row = this.Layout.Rows.GetFirstScrollableRow( );
			if ( null == row )
				return true;

			VisibleRow visibleRow = this.VisibleRows.GetAssociatedVisibleRow( row );

			return visibleRow != null && 
				this.IsRowFullyVisible( colScrollbarVisibility, visibleRow );
		}

		internal bool IsLastScrollableRowVisible()
		{
			return this.IsLastScrollableRowVisible( Layout.colScrollbarsVisible );
		}

		internal bool IsLastScrollableRowVisible( bool assumeColScrollbarsVisible )
		{
			return this.IsLastScrollableRowVisible( 
				assumeColScrollbarsVisible ? ScrollbarVisibility.Visible : ScrollbarVisibility.Hidden );
		}

		internal bool IsLastScrollableRowVisible( ScrollbarVisibility colScrollbarVisibility )
		{
			// The last row may not have been allocated yet, in which case
			// it can't be visible.
			//
			if (this.Layout.Rows.IsLastScrollableRowNotAllocatedYet)
				return false;

			UltraGridRow row = this.Layout.Rows.GetLastScrollableRow( );

			if ( null == row )
				return true;

			VisibleRow visibleRow = this.VisibleRows.GetAssociatedVisibleRow( row );

			return visibleRow != null && 
				this.IsRowFullyVisible( colScrollbarVisibility, visibleRow );
		}

		internal bool IsRowFullyVisible( VisibleRow visibleRow )
		{
			return this.IsRowFullyVisible( ScrollbarVisibility.Check, visibleRow );
		}

		internal bool IsRowFullyVisible(ScrollbarVisibility colScrollbarVisibility,
			VisibleRow visibleRow)
		{
			int activeRegionHeight = this.Extent;

			int rowBottom = (visibleRow.GetTop() + visibleRow.GetTotalHeight());

			// If there's only one visible row, that's always considered fully visible.
			//
			if ( 1 == this.VisibleRows.Count && visibleRow == this.VisibleRows[ 0 ] )
				return true;

			// Honor an override of the fully visible state of the row.
			//
			if ( DefaultableBoolean.Default != visibleRow.IsFullyVisibleOverride )
				return DefaultableBoolean.True == visibleRow.IsFullyVisibleOverride;

			// If the bottom of the rect is not visible at all, that means that its not fully visible.
			//
			if ( activeRegionHeight < rowBottom )
				return false;

			// Check the column scroll regions to see if we need to subtract the width of the scroll bar.
			// If a horizontal scroll bar is present, we need to make sure it's not cutting off
			// rows.
			//
			if (this.IsLastVisibleRegion)
			{
				bool scrollbarsVisibleNow;

				if ( ScrollbarVisibility.Visible == colScrollbarVisibility )
					scrollbarsVisibleNow = true;
				else if ( ScrollbarVisibility.Hidden == colScrollbarVisibility )
					scrollbarsVisibleNow = false;
				else
				{
					ColScrollRegionsCollection colScrollRegions = this.Layout.GetColScrollRegions( false );

					scrollbarsVisibleNow = colScrollRegions.AreScrollbarsVisible( ScrollbarVisibility.Check );
				}

				// If there's a scroll bar and the last row comes within the bottom of it,
				// consider it not fully visible.
				//
				if (scrollbarsVisibleNow)
				{
					activeRegionHeight -= SystemInformation.HorizontalScrollBarHeight;
					if (activeRegionHeight < rowBottom)
						return false;
				}
			}

			return true;
		}

		private bool InternalScrollToNewFirstRow( bool invalidate )
		{
			if ( !this.IsClone )
				return false;

			bool fireEvents = false;

			if ( this.ClonedFrom.firstRow != this.firstRow )
			{
				fireEvents = true;

				UltraGridBase grid = this.Layout.Grid;

				if ( null != grid )
				{
					BeforeRowRegionScrollEventArgs args = new BeforeRowRegionScrollEventArgs( this, this.ClonedFrom );
					grid.FireBeforeRowRegionScroll( args );

					bool cancel = args.Cancel;

					if ( cancel )
						return false;
				}
			}

			this.ClonedFrom.scrollOffset			= this.scrollOffset;
			this.ClonedFrom.lastScrollDelta			= this.lastScrollDelta;
			this.ClonedFrom.lastScrollType			= this.lastScrollType;

			if ( null != this.visibleRows )
			{
				this.ClonedFrom.VisibleRows.CopyRowsFromHelper( this.VisibleRows );
			}
			else
			{
				this.ClonedFrom.VisibleRows.InternalClear( );
			}

			this.ClonedFrom.SetFirstRow( this.firstRow, invalidate );

			if ( fireEvents )
				this.ClonedFrom.SetDestroyVisibleRows( true );
			else
			{
				if ( this.lastScrollDelta != 0 && null != this.Layout )
					this.Layout.DirtyDataAreaElement( false, false );
			}

			return true;
		}

		internal void SetFirstRow ( UltraGridRow newFirstRow )
		{
			this.SetFirstRow( newFirstRow, true );
		}

		internal void SetFirstRow ( UltraGridRow newFirstRow, bool invalidate )
		{
			this.SetFirstRow( newFirstRow, invalidate, false );
		}

		internal void SetFirstRow ( UltraGridRow newFirstRow, bool invalidate, bool fireScrollEvents )
		{
			if ( this.firstRow == newFirstRow )
				return;

			if ( fireScrollEvents )
			{
				RowScrollRegion region;
                if (!this.IsClone)
                    region = this.Clone();
                else
                    region = this;

                if (null != region)
                {
                    region.firstRow = newFirstRow;
                    bool success = region.InternalScrollToNewFirstRow(invalidate);

                    if (success)
                    {
                        UltraGridBase grid = this.Layout.Grid;
                        if (null != grid)
                            grid.FireAfterRowRegionScroll(new RowScrollRegionEventArgs(this));
                    }

                    return;
                }
			}

            if (invalidate && !this.IsClone)
                this.Layout.DirtyGridElement(false);

			this.firstRow = newFirstRow;
		}

		internal ScrollEventType LastScrollType
		{ 
			get 
			{ 
				return this.lastScrollType; 
			}

			set
			{ 
				this.lastScrollType = value; 
			}
		}

        internal int ScrollOffset
		{ 
			get { return this.scrollOffset; }
			set { this.scrollOffset = value; }
		}

		internal void ClearVisibleRows( )
		{
			visibleRows.InternalClear();
		}

		internal void PopFrontVisibleRow( )
		{
			VisibleRow visibleRow = this.VisibleRows[ 0 ];
			if ( null != visibleRow )
				this.VisibleRows.InternalRemove( visibleRow );
		}

		internal override void CheckIfSizeChanged()
		{
			UltraGrid grid = this.Layout.Grid as UltraGrid;
			if ( null == grid )
				return;

			if ( grid.IsEventInProgress( GridEventIds.AfterColRegionSize ) )
			{
				// if an event is already in progress just return leaving
				// the current state intact so that we can check it again
				// when the outer most event has fired.
				//
				this.eventInterrupted = true;
				return;
			}

			if ( !grid.Visible || this.Hidden || grid.FirstDraw )
				return;

			// If extents are still the same, then just return.
			if ( this.ClippedExtent == this.extentLastResize )
				return;

			this.extentLastResize = this.ClippedExtent;
			RowScrollRegionEventArgs args = new RowScrollRegionEventArgs( this );
			grid.FireEvent( GridEventIds.AfterRowRegionSize, args );
			
			// If the event was interrupted, than make sure to dirty the grid
			// element, so that it's recalculated.
			//
			if ( this.eventInterrupted)
			{
				this.Layout.DirtyGridElement( false, true ); 
			}
		}

		internal void RemoveVisibleRow ( VisibleRow visibleRow )
		{
			this.visibleRows.InternalRemove ( visibleRow );
		}

		internal void PopBackVisibleRow( )
		{
			VisibleRow visibleRow = this.visibleRows.LastRow;

			if (null != visibleRow)
				this.visibleRows.InternalRemove(visibleRow);
		}

		/// <summary>
		/// Positions the scroll region's internal scroll bar. This updates the scrollbar's
		/// bounds.
		/// </summary>
		internal override void PositionScrollbar( bool resetScrollInfo )
		{
			if ( null != this.scrollBarInfoValue && this.scrollBarInfoValue.IsThumbInDrag )
				return;

			// don't try to reset scrollbar if scrollbar rect isn't set yet.. i.e. doesn't have a 
			// parent.
			//
			if ( !this.scrollbarRectSet )
			{
				// remember that we need to re-position later.
				//
				this.scrollbarPositionDirty = true;
				return;
			}

			if ( this.IsClone )
			{			
				this.clonedFromRegion.PositionScrollbar( resetScrollInfo );
				return;
			}

			this.scrollbarPositionDirty = false;

			// Determines if the scroll bars is showing or not.
			bool scrollbarShouldBeShown = this.WillScrollbarBeShown() && !this.Hidden;

			// see if the visible state has changed for the scrollbar.
			//
			if ( scrollbarShouldBeShown != ( !this.ScrollbarRect.IsEmpty ) )
			{
				this.scrollbarRectSet = false;
				this.scrollbarPositionDirty = true;
				this.Layout.DirtyGridElement();
				scrollbarShouldBeShown = !scrollbarShouldBeShown;
			}
			else
			{
				if ( resetScrollInfo )
					ResetScrollInfo();
			}

			this.ShowScrollbar( scrollbarShouldBeShown, resetScrollInfo );
		}

		internal UltraGridRow GetLastVisibleRow( UltraGridBand band, bool nonGroupByRowsOnly, bool scrollableRowsOnly )
		{
			if ( null == this.visibleRows || this.visibleRows.Count <= 0 )
				return null;

			int clientHeight = this.GetClientHeight( this.Layout.GetActiveColScrollRegion( false ) );

			for (int i = this.visibleRows.Count - 1; i >= 0; i--)
			{
				VisibleRow visibleRow	= this.visibleRows[i] ;
				UltraGridRow row		= visibleRow.Row;

				if ( this.IsRowFullyVisible( visibleRow ) && 
					visibleRow.Bottom <= clientHeight && row.Band == band )
					if ( !nonGroupByRowsOnly || !( row is UltraGridGroupByRow ) )
						if ( !scrollableRowsOnly || row == null || !row.FixedResolved )
							return row;
			}
			return null;
		}

		internal VisibleRow GetVisibleRow ( UltraGridRow row )
		{
			if ( null == this.VisibleRows )
				return null;

			for (int i = 0; i < this.VisibleRows.Count; i++)
			{
				if (row == this.VisibleRows[i].Row)
				{
					return this.VisibleRows[i];
				}
			}
			return null;
		}

		internal UltraGridRow GetFirstVisibleRow( UltraGridBand band, bool nonGroupByRowsOnly, bool scrollableRowsOnly )
		{
			if ( null == this.visibleRows || this.visibleRows.Count <= 0 )
				return null;

			Rectangle mainClipRect = new Rectangle( 0, 0, 0, 0 );
			this.GetRegionRect( ref mainClipRect, this.Layout.GetActiveColScrollRegion( false ) );

			for (int i = 0; i < this.visibleRows.Count ; i ++)
			{
				VisibleRow visibleRow		= this.visibleRows[i];
				int        visibleRowTop	= visibleRow.GetTopOfRow() + this.Origin;

				// If it's too low, then return null.
				//
				if ( visibleRowTop >= mainClipRect.Bottom )
					return null;

				if ( this.IsRowFullyVisible( visibleRow ) )
				{
					UltraGridRow row = this.visibleRows[i].Row;

					// If we find a row that is within the bounds then return it.
					//
					if ( visibleRowTop >= mainClipRect.Top && row.Band == band )
						if ( !nonGroupByRowsOnly || !( row is UltraGridGroupByRow ) )
							if ( !scrollableRowsOnly || row == null || !row.FixedResolved )
								return row;
				}
			}
			return null;
		}

		internal void KybdScroll ( ScrollEventType scrollType )
		{
			Scrollbars scrollbars = this.Layout.Scrollbars;

			if ( Scrollbars.Horizontal != scrollbars &&
			    Scrollbars.None != scrollbars &&
				!this.WillScrollbarBeShown( ) )
				return;

			this.OnScroll( this.ScrollBarInfo, scrollType );
			this.lastScrollType = ScrollEventType.EndScroll;

		}

		internal static bool AreRowsSelectionCompatible( UltraGridRow row1, UltraGridRow row2 )
		{
			if ( row1.Band != row2.Band )
				return false;

			if ( row1 is UltraGridGroupByRow && !( row2 is UltraGridGroupByRow ) )
				return false;

			if ( row2 is UltraGridGroupByRow && !( row1 is UltraGridGroupByRow ) )
				return false;

			if ( row1 is UltraGridGroupByRow && row2 is UltraGridGroupByRow
				&& ((UltraGridGroupByRow)row1).Column != ((UltraGridGroupByRow)row2).Column )
				return false;

			if ( !row1.Selectable || !row2.Selectable 
				|| row1.IsUnModifiedAddRowFromTemplate || row2.IsUnModifiedAddRowFromTemplate )
				return false;

			return true;
		}
	
		internal bool AreCardsInView( bool nonScrollableCardsOnly )
		{
			if ( this.Hidden )
				return false;

			if ( null != this.visibleRows )
			{
				for (int i = 0; i < this.visibleRows.Count; i++)
				{
					if ( this.visibleRows[i].IsCardArea )
					{
						if ( nonScrollableCardsOnly )
						{
                            // If the card style is compressed and the band is showing the group-by rows
                            // then consider it as cards in view.
                            //
                            if ( null != this.visibleRows[i].Row && this.visibleRows[i].Row.Band.CardView && this.visibleRows[i].Row.Band.HasCardSettings &&
                                 CardStyle.Compressed == this.visibleRows[i].Row.Band.CardSettings.StyleResolved )
                                return true;

							int activeRegionHeight = this.Extent;

							if ( !this.Layout.AutoFitAllColumns && this.IsLastVisibleRegion )
								activeRegionHeight -= SystemInformation.HorizontalScrollBarHeight;

							if ( this.VisibleRows[i].Band.CalculateRequiredCardAreaHeight( 1 ) < this.VisibleRows[i].GetTotalHeight() )
								return true;

							// If the card area ends within the region, keep looking.
							//
							if ( this.visibleRows[i].Bottom < activeRegionHeight )
								continue;
						}

						return true;
					}
				}
			}

			return false;
		}

		internal VisibleRow GetNearestSameBandRow( System.Drawing.Point point, GridItemBase LastGridItem)
		{
			if ( this.VisibleRows.Count < 1 || null == LastGridItem )
				return null;

			Rectangle clipRect = new Rectangle( 0, 0, 0, 0 );
			this.GetRegionRect( ref clipRect, this.Layout.Grid.ActiveColScrollRegion );
			
			
			UltraGridRow pivotRow = null;
			UltraGridRow dragItemRow = LastGridItem.GetRow();

			if ( null != this.pivotItem && this.pivotItem.GetType() == LastGridItem.GetType())
			{
				pivotRow = ( pivotItem ).GetRow( );

				if ( null != pivotRow && !AreRowsSelectionCompatible( pivotRow, dragItemRow ) )
					pivotRow = null;
			}
			
			VisibleRow findActiveRow = null, lastVisibleRow = null;
			UltraGridRow visibleGridRow;
			VisibleRow visibleRow;
			int visibleRowTop = 0;
			int visibleRowBottom = 0;

			// There is a pivot row. We will scroll only when he pivot is visible
			//
			bool pivotVisible = false;

			// Find the pivot row or the row of the dragged item
			//
			for (int i = 0; i < this.visibleRows.Count; i++ )		
			{
				visibleRow = this.visibleRows[ i ];
				
				if (  visibleRow.Row != null && !visibleRow.Row.HiddenResolved )
				{
					if ( null != pivotRow )
					{
						if ( pivotRow != visibleRow.Row )
							continue;

						visibleRowTop = this.Origin + visibleRow.GetTopOfRow();
						visibleRowBottom = visibleRowTop + visibleRow.Row.TotalHeight;

						pivotVisible = true;
						break;
					}
					else
					{
						if ( dragItemRow == visibleRow.Row )
						{
							lastVisibleRow = visibleRow;							
							break;
						}
					}
				}
			}


			if ( !pivotVisible )
			{
				if ( this.rowsScrolledDuringDrag > 0 )
				{
					visibleRowTop = clipRect.Top;
					visibleRowBottom = clipRect.Top;
				}

				if ( this.rowsScrolledDuringDrag < 0)
				{
					visibleRowTop = clipRect.Bottom;
					visibleRowBottom = clipRect.Bottom;
				}
			}

			if ( point.Y < clipRect.Top && AreRowsSelectionCompatible( dragItemRow, this.VisibleRows[ 0 ].Row ) )
				return this.VisibleRows[ 0 ];

			if ( point.Y > clipRect.Bottom )
			{
				// start at the last row and check to see if the last row in the clip rect
				// can support two selections
				//
				for ( int i = this.VisibleRows.Count - 1; i >= 0; i-- )
				{
					visibleRow = this.VisibleRows[ i ];

					if ( clipRect.Bottom >= visibleRow.Bottom )
					{
						if ( !AreRowsSelectionCompatible( dragItemRow, visibleRow.Row ) ||
						     visibleRow.Row.HiddenResolved )
						 {
							break;
						 }

						return visibleRow;
					}
				}			
			}

			bool traverseDown       = null == pivotRow || point.Y <= visibleRowTop;
			int startIndex			= traverseDown ? 0 : this.VisibleRows.Count - 1; 
			
			// this stop condition changes depending on whether or not we're traversing up or down
			//
			int stopTest			= traverseDown ? this.VisibleRows.Count : -1; 
			int increment			= traverseDown ? 1: -1;

			for ( int i = startIndex; i != stopTest; i += increment)
			{
				visibleRow = this.VisibleRows[ i ];

				visibleGridRow = visibleRow.Row;

				if( visibleGridRow.HiddenResolved || !AreRowsSelectionCompatible( visibleRow.Row, dragItemRow ) )
					continue;
		
				int rowTop		= this.Origin + visibleRow.GetTopOfRow();
				int rowBottom	= rowTop + visibleGridRow.TotalHeight;

				// skip rows outside of the cliprect
				//
				if ( rowTop >= clipRect.Bottom || rowBottom < clipRect.Top ) 
					continue;
					
				if ( point.Y >= rowTop )
				{
					if ( point.Y <= rowBottom )
					{
						// containing visiblerow found
						findActiveRow		 = visibleRow;
						break;
					}

					if ( null != pivotRow && !traverseDown && rowTop >= visibleRowBottom ) 
					{
						findActiveRow		 = visibleRow;
						break;
					}
				}
				else if ( null != pivotRow && traverseDown && rowTop <= visibleRowTop )
				{
					findActiveRow		 = visibleRow;
					break;
				}
			}
			
			return findActiveRow == null ? lastVisibleRow : findActiveRow;
		}
		
		#region DoesDragNeedScroll

		/// <summary>
		/// Determines whether the scroll region needs to scroll
		/// during a drag and drop operation.
		/// </summary>
		/// <param name="mouseLoc">The location of the mouse (in control client coords).</param>
		/// <param name="timerInterval">What should the timer be set to if we scroll.</param>
		internal bool DoesDragNeedScroll( System.Drawing.Point mouseLoc, 
			ref int timerInterval )
		{
			Rectangle rect = new Rectangle( 0, 0, 0, 0 );
			this.GetRegionRect( ref rect, this.Layout.Grid.ActiveColScrollRegion );

			if ( mouseLoc.Y >= rect.Top && mouseLoc.Y <= rect.Bottom )
				return false;

			// Ask the grid whether it needs to scroll when dragging over it.
			//
			UltraGridBase grid = this.Layout.Grid;
			if ( null != grid && ! grid.ShouldScrollGridOnDragMoveHelper( mouseLoc ) )
				return false;

			int yDist = 0;
			
			if ( mouseLoc.Y < rect.Top )
				yDist = rect.Top - mouseLoc.Y;
			else if ( rect.Bottom < mouseLoc.Y ) 
				yDist = mouseLoc.Y - rect.Bottom;

			// Set the scroll speed based on the y distance from the row region
			//
			if ( yDist > 120 )
				timerInterval = 1;
			else if ( yDist > 100 )
				timerInterval = 40;
			else if ( yDist > 80 )
				timerInterval = 65;
			else if ( yDist > 60 )
				timerInterval = 80;
			else if ( yDist > 50 )
				timerInterval = 100;
			else if ( yDist > 40 )
				timerInterval = 150;
			else if ( yDist > 20 )
				timerInterval = 200;
			else if ( yDist > 10 )
				timerInterval = 300;
			else if ( yDist > 6 )
				timerInterval = 400;
			else
				timerInterval = 500;

			// Now take the monitor edge into consideration as well.
			//
			Control control = this.Layout.Grid.ControlForGridDisplay;
			if ( null != control )
			{
				// Convert the row rect to screen coordinates
				//
				Rectangle rectInScreenCoords = control.RectangleToScreen( rect );

				// Get the screen area the row region is on in screen coordinates
				//
				Rectangle workingArea = Utilities.ScreenFromRectangle( rectInScreenCoords ).Bounds;

				// Mouse loc is in control's client coordinates. Convert it to screen coordinates.
				//
				Point mouseLocInScreenCoords = control.PointToScreen( mouseLoc );

				if ( mouseLocInScreenCoords.Y + 1 >= workingArea.Bottom
					|| mouseLocInScreenCoords.Y <= workingArea.Y )
					timerInterval = 1;
				else
				{
					// Get the distance between row region edge and the monitor's working area
					//
					int extraDist;
					if ( mouseLocInScreenCoords.Y > rectInScreenCoords.Y ) 
						extraDist = workingArea.Bottom - rectInScreenCoords.Bottom;
					else
						extraDist = rectInScreenCoords.Y - workingArea.Y;
                    
					if ( extraDist > 0 && extraDist < 120 )
						timerInterval = Math.Max( 1, (int)( timerInterval * extraDist / 120.0 ) );
				}
			}
			
			// No reason for a scroll if we're over the last scrollable row
			//
			if ( mouseLoc.Y > rect.Bottom && this.IsLastScrollableRowVisible() )
				return false;

			// No reason for a scroll if we're over the first scrollable row
			//
			if ( mouseLoc.Y < rect.Top && this.IsFirstScrollableRowVisible() )
				return false;

			return true;
		}

		#endregion //DoesDragNeedScroll

		#region DoDragScroll

		/// <summary>
		/// Does the dragscroll.
		/// </summary>
		/// <param name="mouseLoc">The location of the mouse.</param>
		/// <param name="timerInterval">The timer interval.</param>
		internal void DoDragScroll( System.Drawing.Point mouseLoc, int timerInterval ) 
		{
			Rectangle rect = new Rectangle( 0, 0, 0, 0 );
			this.GetRegionRect( ref rect, this.Layout.Grid.ActiveColScrollRegion );

			ScrollEventType scrollType = ScrollEventType.SmallDecrement;

			if ( mouseLoc.Y < rect.Top )
				scrollType = ScrollEventType.SmallDecrement;
			else if ( mouseLoc.Y > rect.Bottom ) 
				scrollType = ScrollEventType.SmallIncrement;
			else
				return;

			bool cancelled = !this.OnScroll( this.ScrollBarInfo, scrollType );
			this.LastScrollType = ScrollEventType.EndScroll;


			if ( !cancelled )
			{
				// Keep track of the number of rows scrolled by the drag
				//
				if ( ScrollEventType.SmallDecrement == scrollType )
					this.rowsScrolledDuringDrag--;

				if ( ScrollEventType.SmallIncrement == scrollType )
					this.rowsScrolledDuringDrag++;
			}
		}

		#endregion //DoDragScroll

		/// <summary>
		/// Releases non-visual (not drawable/measureable) resources managed by this instance
		/// if any.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();

			if ( null != this.visibleRows )
				this.visibleRows.InternalClear();
		}
	}

	#endregion // RowScrollRegion
}
