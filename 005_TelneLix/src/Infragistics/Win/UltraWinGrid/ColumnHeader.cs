using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Security;

namespace Infragistics.Win.UltraWinGrid
{

	#region ColumnHeader

	/// <summary>
	/// Instances of this object encapsulate the configuration of a column header within an UltraGrid control.
	/// </summary>
	[Serializable()]
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    public sealed class ColumnHeader : HeaderBase, ISerializable
    {
		#region Constructors and Deinitializers

		internal ColumnHeader( UltraGridColumn column ) : base(  )
        {
			this.column = column;

			// mark the visible position as not yet set so that it is taken
			// from the column once the column is bound to the ColumnHeader
			//
			this.visiblePos = -1;

			if ( this.column != null )
				this.column.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
		}

		private ColumnHeader( SerializationInfo info, StreamingContext context )
			: base( (SerializationInfo)null, context )
		{
			// mark the visible position as not yet set so that it is taken
			// from the column once the column is bound to the ColumnHeader
			//
			this.visiblePos = -1;

			this.DeserializeHelper( info, context );

			// load the members of the object
			//
			SerializationInfoEnumerator myEnum = info.GetEnumerator();

			while (myEnum.MoveNext())
			{
				SerializationEntry entry = myEnum.Current;

                switch (entry.Name)
				{
					case "CheckBoxVisibility":
						this.checkBoxVisibility = (HeaderCheckBoxVisibility)Utils.DeserializeProperty( entry, typeof(HeaderCheckBoxVisibility), this.checkBoxVisibility);
						break;
					case "CheckBoxAlignment":
						this.checkBoxAlignment = (HeaderCheckBoxAlignment)Utils.DeserializeProperty( entry, typeof(HeaderCheckBoxAlignment), this.checkBoxAlignment);
						break;
					case "CheckBoxSynchronization":
						this.checkBoxSynchronization = (HeaderCheckBoxSynchronization)Utils.DeserializeProperty( entry, typeof(HeaderCheckBoxSynchronization), this.checkBoxSynchronization);
						break;
				}
			}
		}

		#endregion // Constructors and Deinitializers

		#region NonPublic

		#region OnSubObjectPropChanged

		/// <summary>
		/// Hooked into the SubObjectPropChanged event of the associated column. Used to allow elements to adjust their 
		/// positions based upon notifications that aassociated information has changed.
		/// </summary>
		/// <param name="propChange">A PropChangeInfo that describes the change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( propChange.Source == this.column ) 
			{
				// The column passes PropertyIds.Header when it notifies about a header change.
				// Return in that case to avoid an infinite recursion.
				// 
				if ( propChange.PropId is PropertyIds && (PropertyIds)propChange.PropId == PropertyIds.Header )
					return;

				base.NotifyPropChange( PropertyIds.Header, propChange);
			}
			else
				base.OnSubObjectPropChanged( propChange );
		}
		#endregion // OnSubObjectPropChanged
	
		/// <summary>
		/// OnDispose override.
		/// </summary>
		protected override void OnDispose()
		{
			Infragistics.Win.UltraWinGrid.Selected.RemoveItemFromCollectionHelper( this );
			base.OnDispose();
        }

        internal override string DefaultHeaderCaption
        {
            get
            {
                if (null == this.column)
                    return string.Empty;

                // First, check the data column
                System.Data.DataColumn dataColumn = this.column.GetDataColumn();
                string caption = null != dataColumn ? dataColumn.Caption : null;

                if (null != caption)
                    return caption;

                // Then the display name of the property descriptor
                PropertyDescriptor propertyDescriptor = this.column.PropertyDescriptor;
                caption = null != propertyDescriptor ? propertyDescriptor.DisplayName : null;

                if (null != caption)
                    return caption;

                // Lastly, look to the Key
                return this.column.Key;
            }
        }

		#endregion NonPublic

		#region Public

		#region Properties


        /// <summary>
        /// Returns the UltraGridBand associated with this column
        /// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public override UltraGridBand Band
        {
			get
			{
				return this.column != null ? this.column.Band : null;
			}
		}

		/// <summary>
		/// Called to determine whether or not a column header can be drag and dropped.
		/// </summary>
		internal protected override bool Draggable
		{
			get
			{
				UltraGridColumn col		=	this.Column;

				if (null == this.Band
					|| null == col)
					return false;

				if ( this.Band.UseRowLayoutResolved )
				{
					if ( this.Band.AllowRowLayoutColMovingResolved != Infragistics.Win.Layout.GridBagLayoutAllowMoving.None )
						return true;
				}
				else
				{
					if ( this.Band.AllowColMovingResolved != AllowColMoving.NotAllowed )
						return true;
				}

				// Column moving is not allowed. The header is still draggable at design time
				// and when it can be dropped onto the group-by box.
				//
				if ( this.Band.Layout == null || this.Band.Layout.Grid == null )
					return false;

				if ( this.Band.Layout.Grid.DesignMode )
					return true;

				Infragistics.Win.UIElement uiElement = col.Layout.UIElementInternal;
				if ( uiElement != null )
					uiElement = uiElement.GetDescendant(typeof(Infragistics.Win.UltraWinGrid.GroupByBoxUIElement));

				if ( uiElement != null
					&& col.AllowGroupByResolved == Infragistics.Win.DefaultableBoolean.True )
					return true;
				
				return false;
			}
		}

		internal void InitColumn( UltraGridColumn column )
		{
			// initialize the variable
			//
			this.column = column;

			// Initialize the appearance holder member with an IAppearanceStyle object.
			//
			this.InitAppearanceHolder();
		}

		/// <summary>
		/// Returns true if we should use the RowScrollRegion as
		/// the ExclusiveRowScrollRegion
		/// Derived classes should override to indicate which behavior is appropriate
		/// for that class
		/// </summary>
		internal override bool PivotOnRowScrollRegion 
		{ 
			get{ return false;} 
		}

		internal override bool PivotOnColScrollRegion 
		{ 
			get{ return true;	} 
		}

		/// <summary>
		/// Gets the group to which this ColumnHeader's column belongs.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override UltraGridGroup Group
		{
			get
			{
				return this.column != null ? this.column.GroupResolved : null;
			}
		}

		/// <summary>
		/// Returns the extent of the header, including the row selector extent where the header
		/// is the first item.
		/// </summary>
		internal override int Extent
		{
			get
			{
				if ( null == this.column )
					return 0;

                UltraGridColumn gridCol = Column;
                if (null != gridCol && null != gridCol.Band && gridCol.Band.UseRowLayoutResolved)
                {
                    Rectangle rect = gridCol.RowLayoutColumnInfo.CachedHeaderRect;
                    return rect.Width;
                }

				return this.column.Extent + this.RowSelectorExtent;
			}
		}

		/// <summary>
		/// if header placement is attached to groups return the 
		/// column's group widths, otherwise return the band's
		/// </summary>
		internal override int RowSelectorExtent
		{
			get
			{
				if ( this.FirstItem && 				
					( null == this.column.GroupResolved || this.column.GroupResolved.FirstItem ) )
					return this.Band.RowSelectorExtent;
				return 0;
			}
		}

		internal override int GetActualWidth( bool ignoreDraggingWidth )
		{
			return this.Column.GetActualWidth( ignoreDraggingWidth );
		}
		/// <summary>
		/// The uneffective height (in pixels) of the column header. This not the same
		/// as the Height of the ColumnHeaders area. It indicates the heights if it were
		/// the only column header row.
		/// Returns the height of a column header
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override int Height
		{
			get
			{
                int height;

                if (this.Band.UseRowLayoutResolved)
                {
                    Size labelSize = this.Column.CardLabelSize;
                    return labelSize.Height + 4;
                }

                height = this.column.Band.GetColumnHeaderHeightIgnoreHidden();

                // If there are more than one column headers rows (aka ColDisplayLayout has multiple
                // displayable column levels) then only return a percentage (often 1/n, if there
                // are n column header levels) of the height.
                //
                int levels = this.column.Band.ActualColDisplayLevels;
                if (levels > 1)
                {
                    int levelHeight = height / levels;

                    // if this column's LevelResolved is greater than the # of levels-1, it is 
                    // will only display the minimum height and take the remaining height for the
                    // bottom level's height. Otherwise, just divide the total height by the 
                    // # of levels to determine the height that the level will require
                    //
                    if (this.column.LevelResolved >= levels - 1)
                        height = height - (levelHeight * (levels - 1));
                    else
                        height = levelHeight;
                }

                return height;
			}
		}

		internal override UltraGridColumn GetFirstVisibleCol( bool includeNonActivateable )
		{
			if ( !this.column.HiddenResolved )
				return includeNonActivateable || !this.IsDisabled ? this.column : null;
			
			return null;
		}

		internal override UltraGridColumn GetNextVisibleCol( UltraGridColumn column, bool includeNonActivateable )
		{
			// A column header only holds its own column.
			//
			return null;
		}

		internal override UltraGridColumn GetPrevVisibleCol( UltraGridColumn column, bool includeNonActivateable )
		{
			// A column header only holds its own column.
			//
			return null;
		}
 
		internal override UltraGridColumn GetLastVisibleCol( bool includeNonActivateable )
		{
			// A column header only holds its own column, so the last one is the first one.
			//
			return this.GetFirstVisibleCol(includeNonActivateable);
		}

		internal override UltraGridColumn GetVisibleColAbove( UltraGridColumn column, bool topMost, bool includeNonActivateable )
		{
            if (topMost && !this.Hidden)
                return this.GetFirstVisibleCol(includeNonActivateable);

            return null;
        }

        internal override UltraGridColumn GetVisibleColBelow(UltraGridColumn column, bool bottomMost, bool includeNonActivateable)
        {
            if (bottomMost && !this.Hidden)
                return this.GetFirstVisibleCol(includeNonActivateable);

            return null;
        }

        internal override bool Hidden
        {
            get
            {
                return this.column.HiddenResolved;
            }
        }

		internal override void AdjustForCellLevel( ref Rectangle rect, UltraGridRow row )
		{
			int bottomBeforeAdjust = rect.Bottom;
			int columnLevel = this.column.GetDisplayLevel( );
			int offset		= row.GetLevelOffset( columnLevel, true );

			rect.Y += offset;
			rect.Height -= offset;

			// Make it so the height of the column doesn't exceed
			// the height of the level it's on
			//
			offset = Math.Min(bottomBeforeAdjust, rect.Top + row.GetLevelHeight(columnLevel));
			rect.Height = offset - rect.Top;
		}

		internal override bool AdjustForCellPicture( ref Rectangle rect, ref Rectangle pictureRect, ref AppearanceData resolvedCellAppearance )
		{
			pictureRect = new Rectangle(0,0,0,0);
			bool isScaled = false;

			// Cell appearance may not have the image even though the actual appearance may
			// have it. For example, when groups are collapsed the first row is used to
			// resolve the row-appearance and in that case image won't be resolved. The 
			// row may contain the image in that case, but we do not render that image
			// because we use the resolved appearance.
			//
			if ( resolvedCellAppearance.Image == null )
				return false;

			Image img		= resolvedCellAppearance.GetImage(this.Band.Layout.Grid.ImageList);

			Size actualSize = new Size(0,0);

			if (null != img)
			{
				actualSize			=	img.Size;
			}
			else
				actualSize			=	this.Band.Layout.SizeOfImages;

			// check boundary conditions.  We need to make sure that there is
			// enough space to draw the image (Er..even part of the image). We
			// will leave a 1 pixel padding between other rendering elements.
			//
			// Also check for 0 size image.
			//
			if ( actualSize.Width < 1 || actualSize.Height < 1 )
				return false;

			if ( rect.Height > 2 && actualSize.Height > rect.Height - 2 )
			{
				isScaled = true;
				actualSize.Width = (int)((double)actualSize.Width * ((double)(rect.Height - 2) / (double)actualSize.Height));
				actualSize.Height = rect.Height - 2;
			}

			if ( rect.Width > 2 && actualSize.Width > rect.Width - 2 )
				actualSize.Width = rect.Width - 2;

			// Adjust pictureRect to the actualSize
			//
			pictureRect		=	rect;

			pictureRect.Width	=	actualSize.Width;
			pictureRect.Height	=	actualSize.Height;

			// Align the picture within the cell.
			//
			DrawUtility.AdjustHAlign( resolvedCellAppearance.ImageHAlign,
				ref pictureRect, rect );

			DrawUtility.AdjustVAlign( resolvedCellAppearance.ImageVAlign,
				ref pictureRect, rect );

			if (pictureRect.Top == rect.Top)
				pictureRect.Y = pictureRect.Y + 1;
			else if (pictureRect.Bottom == rect.Bottom)
				pictureRect.Y = pictureRect.Y - 1;

			if (pictureRect.Left == rect.Left)
				pictureRect.X = pictureRect.X + 1;
			else if (pictureRect.Right == rect.Right)
				pictureRect.X = pictureRect.X - 1;

			// Update the rect's left to make sure that the text of the content
			// doesn't overlap the image
			switch ( resolvedCellAppearance.ImageHAlign )
			{
				case HAlign.Left:
					// Adjust the rect to make room for a picture on the left
					rect.X += pictureRect.Width + 1;
					rect.Width -= pictureRect.Width + 1;
					break;
				case HAlign.Right:
					rect.Width -= pictureRect.Width + 1;
					break;
				default:
					break;
			}

			return isScaled;
		}

		internal override bool AllowSizing
		{
			get
			{
                if (!this.Enabled)
                    return false;

				AllowColSizing allow = this.Band.AllowColSizingResolved;

				// If in design mode, always allow sizing.
				//
				if ( this.Band.Layout.Grid.DesignMode )
					return true;

				if ( allow != AllowColSizing.None )
					return !this.column.LockedWidth;

				return false;
			}
		}
        
        internal override bool AllowRowSummaries
        {
            get
            {
                return this.Column.AllowRowSummariesResolved;
            }
        }

		internal override bool HasFilterIcons
		{
			get
			{
				if ( DefaultableBoolean.True != this.Column.AllowRowFilteringResolved )
					return false;

				return FilterUIType.HeaderIcons == this.Band.FilterUITypeResolved;
			}
		}

		internal bool AreFiltersActive( RowsCollection rows )
		{
			RowFilterMode rfm = this.Band.RowFilterModeResolved;

			ColumnFilter columnFilter = this.GetColumnFilter( rows );

			if ( columnFilter != null )
				return columnFilter.HasFilterConditions;

			return false;
		}

        // Gets the cached filter so it isn't recalculated every time
		internal ColumnFilter GetColumnFilter( RowsCollection rows, bool allocateIfNecessary )
		{
			UltraGridColumn theColumn = this.Column;
			UltraGridBand theBand = this.Band;

			if ( theColumn == null || theBand == null )
				return null;

			// If the row collection is not a part of this band, ignore it.
			if ( rows != null && rows.Band != theBand )
				return null;

			ColumnFilter columnFilter = null;

			if ( rows == null || RowFilterMode.AllRowsInBand == theBand.RowFilterModeResolved )
			{
				if ( theBand.HasColumnFilters && theBand.ColumnFilters.HasColumnFilter( theColumn ) || 
					allocateIfNecessary )
				{
					columnFilter = theBand.ColumnFilters[ theColumn ];
				}
			}
			else
			{
				if ( rows.HasColumnFilters || allocateIfNecessary )
					columnFilter = rows.ColumnFilters[ theColumn ];
			}

			return columnFilter; 
		}
        
		internal ColumnFilter GetColumnFilter( RowsCollection rows )
		{
			return this.GetColumnFilter( rows, false );
		}

		internal override void OnClickFilterDropDown( HeaderUIElement headerElem, bool shiftKeyDown  )
		{
            if (headerElem == null)
                return;

            UltraGridBase grid = this.Band.Layout.Grid;

            // If the grid is in design mode, don't show the dropdown
            if (this.Band == null || grid == null || grid.DesignMode)
                return;

            ColumnFiltersCollection columnFiltersCollection = null;
            RowsCollection rows = null;

            if (RowFilterMode.AllRowsInBand == this.Band.RowFilterModeResolved)
            {
                // Cache column filters
                columnFiltersCollection = this.Band.ColumnFilters;
            }
            else if ( RowFilterMode.SiblingRowsOnly == this.Band.RowFilterModeResolved )
            {
                // The header element supplies the context information for the rows.
                //
                rows = (RowsCollection)headerElem.GetContext(typeof(RowsCollection), true);
                if (null == rows)
                {
                    UltraGridRow row = (UltraGridRow)headerElem.GetContext(typeof(UltraGridRow), true);
                    if (null != row)
                        rows = row.ParentCollection;
                }


                if ( null == rows && null != this.Band && 0 == this.Band.Index )
                    rows = this.Band.Layout.Rows;

                if (null == rows)
                    return;

                // Cache column filters
                columnFiltersCollection = rows.ColumnFilters;
            }
            else
            {
                return;
            }


            ValueList selValueList = grid.FilterDropDown;

            IFilterUIProvider provider = this.Band == null ? null : this.Band.FilterUIProviderResolved;

            if (provider == null)
            {
                ((IValueList)selValueList).Activate(new RowFilterDropDownOwner(this, columnFiltersCollection, rows));
            }

            // We add a wait cursor because it can take a long time to load
            // the system.data.dll into memory the first time - flickering
            // of the cursor would be very annoying.
            //
            Cursor.Current = Cursors.WaitCursor;
            
            try
            {
                this.Band.LoadFilterValueList(
                    selValueList,
                    headerElem,
                    // If we are using a provider, the ValueListItems will be cached for a while,
                    // so we need to force a refresh, which the shift key down will do.
                    shiftKeyDown || provider != null,
                    (provider != null ? FilterValueListOptions.AlwaysCascade : FilterValueListOptions.Default));

                BeforeRowFilterDropDownEventArgs e = new BeforeRowFilterDropDownEventArgs(
                    this.column, rows, selValueList);

                grid.FireCommonEvent(CommonEventIds.BeforeRowFilterDropDown, e);

                // If the event was cancelled, exit
                if (e.Cancel)
                    return;

                if (provider != null)
                {
                    FilterDropDownButtonUIElement button = headerElem.GetDescendant(typeof(FilterDropDownButtonUIElement)) as FilterDropDownButtonUIElement;

                    if (button != null)
                    {
                        provider.Show(columnFiltersCollection[column], rows, grid.ControlForGridDisplay.RectangleToScreen(button.Rect), selValueList);
                    }
                }
                else
                {
                    // Before we drop it we have to convert the header rect to screen coords
                    Rectangle rPos = grid.ControlForGridDisplay.RectangleToScreen(headerElem.Rect);

                    ((IValueList)selValueList).DropDown( rPos, -1, null );
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

		internal override void OnClickSummaryRowsButton( HeaderUIElement headerElement )
		{
			UltraGrid grid		= this.Band.Layout.Grid as UltraGrid;

			if ( null == grid )
				return;

			UltraGridColumn col = this.Column;
			SummaryDialog dialog = null;

			try
			{
				// Ensure the dialog instance isn't a shared resource
				//
				dialog = new SummaryDialog( col );

				BeforeSummaryDialogEventArgs beforeArgs 
					= new BeforeSummaryDialogEventArgs( col, dialog );
				grid.FireEvent(	GridEventIds.BeforeSummaryDialog, beforeArgs );

				if ( ! beforeArgs.Cancel )
				{
					//	Position directly below headerElement.rect
					Point p				= new Point(headerElement.Rect.Location.X,
						headerElement.Rect.Location.Y + headerElement.Rect.Height + 5);
					((System.Windows.Forms.Form)dialog).Location  = grid.EditorContainerControl.PointToScreen(p);

					bool retVal			= dialog.ShowSummaryDialog();

					grid.FireEvent( GridEventIds.AfterSummaryDialog,
						new AfterSummaryDialogEventArgs( this.Column, retVal )  );

					if (null != grid.Rows)
						grid.Rows.MaintainScrollPositionHelper();
				}
			}
			finally
			{
				if (null != dialog)
					dialog.Dispose();

				dialog = null;
			}
		}

		internal override void Synchronize()
		{
			this.Column.Synchronize();
		}

		
		internal override int OverallOrigin
		{
			get
			{
				UltraGridColumn column = this.column;

				if ( column.Band.UseRowLayoutResolved )
					return base.OverallOrigin;

				UltraGridGroup group = column.GroupResolved;
				
				if (null == group)
					return base.OverallOrigin;

				if ( this.Hidden )
					return 0;

				return this.Origin + group.Header.OverallOrigin;
			}
		}

		/// <summary>
		/// Returns the range of widths that the ColumnHeader can be resized to.
		/// </summary>
		/// <param name="minWidth">Out parameter: If the header is sizable, the minimum width to size down to is copied into this out parameter. If the header is not sizeable, -1 is copied back into this out parameter.</param>
		/// <param name="maxWidth">Out parameter: If the header is sizable, the maximum width to size up to is copied into this out parameter. If the header is not sizeable, -1 is copied back into this out parameter.</param>
		internal override void GetResizeRange( ref int minWidth, ref int maxWidth )
		{
			UltraGridColumn column = this.Column;

			column.GetResizeRange( ref minWidth, ref maxWidth );
			
			// If the first column header extends over the row selectors then we need to
			// factor in the row selector width when returning the minWidth.
			// 
			int colExtent = column.Extent;
			int currExtent = this.Extent;
			if ( colExtent != currExtent 
				&& RowSelectorHeaderStyle.ExtendFirstColumn == this.Band.RowSelectorHeaderStyleResolved )
				minWidth += currExtent - colExtent;
		}

		/// <summary>
		/// Called by BandHeaders when it wants its headers to fix (reset) their synchronization 
		/// data before starting to traverse and set any new synchronized widths.
		/// </summary>
		internal override void InitSynchronization()
		{
			UltraGridColumn column = this.Column;
			column.synchronizedWidth = 0;
			column.isSynchronized = false;

			// Turning on Synchronized headers has an impact on column
			// header height. During this function, the column has a chance
			// to reconfigure its resolved properties and may compromise 
			// the height of the entire column header
			if ( column.Band.WrapHeaderTextResolved && null != column.Layout )
				column.Layout.BumpColumnHeaderHeightVersionNumber( );
		}

		/// <summary>
		/// Returns the relative sync position of the column within this header.
		/// </summary>
        /// <param name="column">The UltraGridColumn that is being checked.</param>
		/// <returns>The relative postion of the column if it belongs to this header and is visible, otherwise -1.</returns>
		internal override int GetRelativeColSyncPosition(UltraGridColumn column)
		{
			if (column != this.Column)
				return -1;

			// Also return -1 if the column is hidden.
			//
			if ( ! column.HiddenResolved )
				return column.ColSpan - 1;
			return -1;
		}

		internal override int GetTotalColSyncPositions(ColScrollRegion exclusiveRegion)
		{
			UltraGridColumn column = this.Column;

			if (column.HiddenResolved || this.ExclusiveColScrollRegion != exclusiveRegion)
				return 0;

			return column.ColSpan;
		}

		/// <summary>
		/// Internal method to set the width.  This method ensures that the first ColumnHeader (i.e., ColumnHeader actually displayed first) 
		/// adjusts for the row selector width if the band is configured for that.
		/// </summary>
		/// <param name="newWidth">The new width including the row selector extent.</param>
		/// <param name="autofit">True if the width is set by the auto fit logic.</param>
		internal override void InternalSetWidth( int newWidth, bool autofit )
		{
			if ( this.FirstItem )
				newWidth -= this.Band.RowSelectorExtent;

            if (autofit)
                this.column.SetWidth(newWidth, false, !autofit, true, true, true, false, true);
            else
                this.column.SetWidth(newWidth, true, !autofit, true, true, true);
		}

		internal override bool AllowSwapping
		{
			get
			{
				return this.column.AllowSwapping;
			}
		}

		internal override bool IsValidDropArea( DropLocationInfo dropLocationInfo, System.Drawing.Point point )
		{
			UltraGridLayout layout = this.Column.Layout;
			ColScrollRegionsCollection csrs = layout.GetColScrollRegions( false );
			if ( null != csrs )
			{				
				ColScrollRegion csr = this.ExclusiveColScrollRegionResolved;
				ColScrollRegion parentCsr = csrs.GetRegionFromOrigin( point.X );
				
				if ( null == parentCsr )
					return false;

				if ( null != csr )
				{
					if ( ! parentCsr.IsExclusive || parentCsr.SafeOrigin != csr.SafeOrigin )
						return false;
				}
				else if ( parentCsr.IsExclusive && ! this.Band.CardView && ! this.Band.Layout.AutoFitAllColumns )
					return false;
			}

			AllowColMoving allowColMoving = this.Band.AllowColMovingResolved;
			bool retVal = false;
			if ( dropLocationInfo.IsDropTargetColumn )
			{
				ColumnHeader columnHeader = dropLocationInfo.ColumnHeader;
				if ( null != columnHeader )
				{
					UltraGridGroup group = columnHeader.Group;

					// Even though AllowColMoving is set to not allow column movement,
					// allow swapping at design time anyways.
					//
					bool allowSwapping				=	
						layout.Grid != null && layout.Grid.DesignMode
						&& AllowColMoving.NotAllowed == allowColMoving;
						
					if ( allowColMoving == AllowColMoving.WithinGroup || allowSwapping )
					{
						if ( null != group )
							return group == this.Group;
					}

					if ( allowColMoving == AllowColMoving.WithinBand || 
						( allowColMoving == AllowColMoving.WithinGroup && null == group || allowSwapping ) )
					{
						retVal = this.Band == dropLocationInfo.GridItem.Band;

						// Allow column and group swapping only when they are both fixed.
						//
						if ( FixedHeaderIndicator.None == this.FixedHeaderIndicatorResolved )
							retVal = retVal && null != columnHeader 
								&& this.FixedResolved == columnHeader.FixedResolved;
					}
				}
			}
			else if ( dropLocationInfo.IsDropTargetGroup || dropLocationInfo.IsDropTargetEmptyLevel )
			{
				UltraGridGroup group = dropLocationInfo.GroupHeader.Group;
				if ( null != group && group.Band != this.Band )
					return false;

				if ( allowColMoving == AllowColMoving.WithinGroup && null != group )
				{
					if ( group == this.Group )
						retVal = true;
				}
				else if ( allowColMoving == AllowColMoving.WithinBand )
				{
					retVal = true;

					// Allow column and group swapping only when they are both fixed.
					//
					if ( FixedHeaderIndicator.None == this.FixedHeaderIndicatorResolved )
						retVal = retVal && null != group && null != group.Header 
							&& this.FixedResolved == group.Header.FixedResolved;
				}
			}

			return retVal;
		}

		internal override void CreateSwapList( ValueList swapDropDown )
		{
			this.column.CreateSwapList( swapDropDown );
		}

		internal override void Swap(HeaderBase swapItem)
		{
			this.column.Swap(swapItem.Column);
		}

		/// <summary>
		/// This function is exactly like StartDrag except that it keeps the existing selection intact.
		/// </summary>
		internal bool StartDragNoSelection()
		{
			return this.StartDragNoSelection(	false	);
		}

		internal bool StartDragNoSelection( bool isGroupByButton )
		{
			UltraGridColumn col = this.Column;
			UltraGrid grid = col.Layout.Grid as UltraGrid;
			UltraGridBand band = this.Band;

			if ( null == grid || this.IsDisabled )
				return false;

			if ( band.UseRowLayoutResolved )
			{
				grid.StartGridBagLayoutDrag( col, isGroupByButton );

				if ( band.Layout.GroupByBox.HiddenResolved )
				{
					grid.ColumnChooser_OnDragStart();
					return true;
				}
			}

			DragStrategyColumn dragStrategy = new DragStrategyColumn( band, grid, isGroupByButton );

			if ( dragStrategy.BeginDrag( this ) )
			{
				DragEffect effect = grid.DragEffect;

				if ( effect != null )
				{
					effect.Setup( dragStrategy );
					effect.Display();

					grid.ColumnChooser_OnDragStart();

					return true;
				}
			}

			return false;
		}

		internal bool StartDrag()
		{
			UltraGridColumn col = this.Column;
			UltraGrid grid = col.Layout.Grid as UltraGrid;
			UltraGridBand band = this.Band;

			if ( null == grid || this.IsDisabled )
				return false;

			Selected selected			= grid.Selected;

			if ( null == selected )
				return false;

			bool prevHeaderSelected	=	this.Band != null && SelectType.None != this.Band.SelectTypeColResolved;

			if ( band.UseRowLayoutResolved )
			{
				// For now do not allow drag and drop operation that does not involve a single 
				// selected header.
				// 
				if ( prevHeaderSelected )
				{
					// If the column headers are in a separate area then check the selected columns,
					// otherwise check the selected cells.
					//
					if ( band.AreColumnHeadersInSeparateLayoutArea )
					{
						if ( selected.Columns.Count != 1 )
							return false;
					}
					else
					{
						if ( selected.Cells.Count != 1 )
							return false;
					}
				}

				// Also call StartGridBagLayoutDrag irregardless of whether AllowRowLayoutColMovingResolved
				// since we still want to support hot tracking when it's not allowed.
				// 
				grid.StartGridBagLayoutDrag( col, false );

				if ( band.Layout.GroupByBox.HiddenResolved )
				{
					grid.ColumnChooser_OnDragStart();
					return true;
				}
			}

			if ( prevHeaderSelected )
			{
				if ( null == selected.Columns || selected.Columns.Count == 0 )
					return false;
			}

			DragStrategyColumn dragStrategy = new DragStrategyColumn( band, grid );

			if ( dragStrategy.BeginDrag( this ) )
			{
				DragEffect effect = grid.DragEffect;

				if ( effect != null )
				{
					effect.Setup( dragStrategy );
					effect.Display();

					grid.ColumnChooser_OnDragStart();

					return true;
				}
			}

			return false;
		}
		#endregion // Properties

		/// <summary>
		/// Method that sets the origin of a header and the relative origin of its column.
		/// </summary>
		/// <param name="origin">The new origin.</param>
		internal override void SetOrigin( int origin )
		{
			// set orig
			base.SetOrigin (origin);

			this.Column.RelativeOrigin = origin;
		}

		internal override void AddColsToSyncColsList( SynchedBandAbove synchedBandAbove )
		{
			if ( null == synchedBandAbove || this.Hidden )
				return;

			int syncPosition = this.Band.GetSyncPosition( this.column );

			UltraGridColumn synchColumn = null;
			for ( SynchedBandAbove tmp = synchedBandAbove; null != tmp && null == synchColumn; tmp = tmp.synchedBandAbove )
			{
				// Provide the exclusive column scroll region as well.
				//
				synchColumn = tmp.Band.GetColAtSyncPosition(
					syncPosition,
					this.column.LevelResolved,
					this.ExclusiveColScrollRegion);
			}

			if ( null != synchColumn )
				this.column.InsertAfterLinkedList( synchColumn );
		}

		internal override UltraGridColumn GetColAtRelativeSyncPosition( int nRelativeSyncPosition, 
			int nLevel, int nTotalSyncPositions, ColScrollRegion exclusiveRegion )
		{
			// Check to see if the relative sync position passed-in is equal to the
			// span - 1 of this column.
			// If so, the column that the group contains is the synchronized column.
			//
			if ( this.column.HiddenResolved 
				|| ( this.column.ColSpan - 1 != nRelativeSyncPosition ) 
				|| this.column.LevelResolved != nLevel 
				|| exclusiveRegion != this.column.Header.ExclusiveColScrollRegion )
				return null;

			return this.column;
		}

		internal override Activation ActivationResolved 
		{ 
			get 
			{ 
				return this.column.ActivationResolved; 
			} 
		}

		/// <summary>
		/// Indicates the state of the sort indicator of the column.
		/// </summary>
		internal override SortIndicator SortIndicator 
		{
			get 
			{ 
				return this.column.SortIndicator;
			}
		}

		internal override SelectChange SelectChangeType 
		{ 
			get 
			{ 
				return SelectChange.Col;
			}
		}

		internal ColumnHeader Clone( )
		{
			ColumnHeader columnHeader = (ColumnHeader)this.MemberwiseClone();
			columnHeader.appearanceHolder = null;
			return columnHeader;
		}

		#region ISerializable Members
		
		/// <summary>
		/// Added for ISerializable support
		/// </summary>
		/// <param name="info">The SerializationInfo to populate.</param>
		/// <param name="context">The destination of the serialization.</param>
		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData( info, context );

			// serialize the object
			//
			if (this.ShouldSerializeCheckBoxVisibility())
				Utils.SerializeProperty(info, "CheckBoxVisibility", this.CheckBoxVisibility);

			if (this.ShouldSerializeCheckBoxAlignment())
				Utils.SerializeProperty(info, "CheckBoxAlignment", this.CheckBoxAlignment);

			if (this.ShouldSerializeCheckBoxSynchronization())
				Utils.SerializeProperty(info, "CheckBoxSynchronization", this.CheckBoxSynchronization);
		}

		#endregion // ISerializable Members

		internal override ISelectionStrategy SelectionStrategyDefault
		{
			get
			{
				return ((ISelectionStrategyProvider)this.Band).SelectionStrategyColumn;
			}
		}

		internal override void AddToCollection( Selected selected )
		{
			if ( null == selected )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_112") );

			selected.Columns.InternalAdd( this );
		}

		internal override void RemoveFromCollection(Selected selected)
		{
			selected.Columns.Remove(this);
		}

		internal override void SetInitialSelection( Selected currentSelection, Selected initialSelection)
		{
			if ( null != currentSelection.Columns )
			{
				foreach ( ColumnHeader columnHeader in currentSelection.Columns )
					initialSelection.Columns.InternalAdd( columnHeader );
			}
		}

		/// <summary>
		/// Returns the column's visible position within its band as an integer.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int VisiblePositionWithinBand 
		{
			get 
			{
				int retVal = -1;

				UltraGridColumn col = this.Column;

				if ( this.Band.GroupsDisplayed &&
					this.Band.RowLayoutStyle != Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout )
				{
					// if column belongs to a group then return the visible position of
					// the column within the group.
					//
					if ( null != col.Group )
					{
						retVal = col.Group.Columns.IndexOf( col );

						// add the number of columns in the ordered group headers prior to
						// the position of the group the column belongs to.
						//
						for( int i = 0; i < this.Band.OrderedGroupHeaders.Count; i++ )
						{
							UltraGridGroup nextGroup = this.Band.OrderedGroupHeaders[i].Group;
							if ( nextGroup == col.Group )
								break;

							retVal += nextGroup.Columns.Count;
						}
					}
				}
				else
				{
					retVal = this.Band.OrderedColumnHeaders.IndexOf( col.Header );
				}
	
				return retVal;
			}
		}
		
		internal override void CalcSelectionRange(Selected newSelection, bool clearExistingSelection, bool select, Selected initialSelection )
		{
			GridItemBase pivotItem			=
				this.Band.Layout.Grid.ActiveColScrollRegion.GetPivotItem();

			UltraGridColumn thisColumn = this.Column;

			ColumnHeader pivotHeader		= pivotItem as ColumnHeader;

			if ( pivotItem is GroupHeader )
			{
				UltraGridGroup pivotGroup = ((GroupHeader)pivotItem).Group;

				UltraGridGroup thisGroup = thisColumn.GroupResolved;
				
				if ( pivotGroup != thisGroup )
				{
					// Use the visible position of the groups since they could be positioned
					// differently than their indexes.
					//
					UltraGridColumn pivotColumn;
					if ( pivotGroup.Header.VisiblePosition > thisGroup.Header.VisiblePosition )
						pivotColumn = pivotGroup.LastSelectableColumn;
					else 
						pivotColumn = pivotGroup.FirstSelectableColumn;

					if ( null != pivotColumn )
						pivotHeader = pivotColumn.Header;
				}
				else
				{
					UltraGridColumn pivotColumn = pivotGroup.FirstSelectableColumn;

					if ( null != pivotColumn )
						pivotHeader = pivotColumn.Header;
				}
			}

			if ( null == pivotHeader )
				return;

			if ( this.Band.UseRowLayoutResolved )
			{
				if ( !clearExistingSelection )
				{
					UltraGrid grid = this.Band.Layout.Grid as UltraGrid;
					Selected selected = null != grid && grid.HasSelectedBeenAllocated ? grid.Selected : null;

					if ( null != selected )
					{
						foreach ( UltraGridRow row in selected.Rows )
							newSelection.Rows.InternalAdd( row );
						foreach ( UltraGridCell cell in selected.Cells )
							newSelection.Cells.InternalAdd( cell );
					}

					foreach ( ColumnHeader itm in initialSelection.Columns )
						newSelection.Columns.InternalAdd( itm );
				}

				if ( pivotHeader == this )
				{
					if ( !newSelection.Columns.Contains( this ) )
						newSelection.Columns.InternalAdd( this );

					return;
				}

				// Select all the headers that intersect the rectangle spanned by the pivot
				// header and this header.
				//
				HeadersCollection layoutHeaders = this.Band.LayoutOrderedVisibleColumnHeaders;

				if ( null != layoutHeaders && layoutHeaders.Contains( pivotHeader ) && layoutHeaders.Contains( this ) )
				{
					Rectangle selectionRect = Rectangle.Union( 
						pivotHeader.Column.RowLayoutColumnInfo.CachedHeaderRect,
						this.Column.RowLayoutColumnInfo.CachedHeaderRect );

					for ( int i = 0; i < layoutHeaders.Count; i++ )
					{
						ColumnHeader header = (ColumnHeader)layoutHeaders[i];
						Rectangle headerRect = header.Column.RowLayoutColumnInfo.CachedItemRectHeader;
						headerRect.Inflate( -1, -1 );

						if ( !header.IsDisabled && selectionRect.IntersectsWith( headerRect )
							&& !newSelection.Columns.Contains( header ) )
							newSelection.Columns.InternalAdd( header );
					}
				}

				return;
			}

			HeadersCollection headers = this.GetHeadersForSelection( select, pivotHeader );

			for ( int i = 0; i < headers.Count; i++ )
				newSelection.Columns.InternalAdd( (ColumnHeader)headers[i] );

			headers = null;

			// Keep the columns of the initial selection that are outside the new range
			// along with the selected rows and cells.
			//
			if ( !clearExistingSelection )
			{
				int newPivotPos	= thisColumn.InternalGetVisiblePosition( );
				int prevPivotPos= pivotHeader.VisiblePosition;
				int itmPos;

				foreach ( ColumnHeader itm in initialSelection.Columns )
				{
					itmPos = itm.VisiblePosition;

					if ( newPivotPos > prevPivotPos )
					{
						if ( itmPos < prevPivotPos || itmPos > newPivotPos )
						{
							newSelection.Columns.InternalAdd( itm );
						}
					}
					else
					{
						if ( itmPos < newPivotPos || itmPos > prevPivotPos )
						{
							newSelection.Columns.InternalAdd( itm );
						}
					}
				}

				UltraGrid grid = this.Band.Layout.Grid as UltraGrid;
				if ( null != grid )
				{
					foreach ( UltraGridRow row in grid.Selected.Rows )
						newSelection.Rows.InternalAdd( row );
					foreach ( UltraGridCell cell in grid.Selected.Cells )
						newSelection.Cells.InternalAdd( cell );
				}
			}
		}
	
		/// <summary>
		/// Sets the selected state of the header and updates the group header and
		/// the column accordingly.
		/// </summary>
		internal override void InternalSelect( bool value )
		{
			if ( this.selectedValue != value )
			{
				this.selectedValue = value;
				
				UltraGridColumn column = this.Column;
				UltraGridGroup group = column.GroupResolved;
				if ( null != group )
				{
					if ( !value )
					{
						group.Header.SetSelectedFlag( value );
					}
					else
					{
						// If all columns in the group are selected then select the group header too.
						//
						bool allSelected = true;
						foreach ( UltraGridColumn col in group.ColumnsResolved )
						{
							if ( !col.Header.Selected )
							{
								allSelected = false;
								break;
							}
						}
						if ( allSelected )
							group.Header.SetSelectedFlag( value );
					}
				}

				// Fire the prop change so the hosted items will be
				// notified.
				//
				column.NotifyPropChange( PropertyIds.Selected );

				// Since the appearance for the cells may use a reference to the
				// header appearance, we need to mark the cells as dirty.
				//
				column.BumpCellChildElementsCacheVersion();
			}
		}

		internal override UltraGridColumn GetColumn()
		{
			return this.column;
		}

		internal override int DefaultVisiblePosition 
		{ 
			get 
			{ 
				if ( null == this.column || null == this.column.Band )
					return -1;
				
				UltraGridBase grid = this.column.GetGrid();
				if ( null != grid )
					return grid.GetDefaultColumnHeaderVisiblePosition( this.column );
			
				return this.column.Index;
			} 
		}
		
		/// <summary>
		/// Specifies the position in which the column will be displayed (left to right) in the grid.
		/// </summary>
		public override int VisiblePosition 
		{
			get
			{
				if ( null != this.column && null != this.column.Band )
				{
					int unused = this.SerializedVisiblePosition;
					int binVisiblePos = this.column.InternalGetVisiblePosition( );
					if ( binVisiblePos >= 0 )
						return binVisiblePos;
				}
				return this.visiblePos;
			}
			set
			{
				this.SetVisiblePosition( value, false );
			}
		}

        
		/// <summary>
		/// Sets the column's visible position.
		/// </summary>
		/// <param name="visiblePosition">The column's new VisiblePosition</param>
		/// <param name="raiseColPosChangedNotifications">If true the BeforeColPosChanged and  AfterColPosChanged events will be raised.</param>
		public void SetVisiblePosition( int visiblePosition, bool raiseColPosChangedNotifications )
		{
			if ( null == this.column || null == this.column.Band )
			{
				this.visiblePos = visiblePosition;
				return;
			}

			bool firevents		=	false;

			if ( raiseColPosChangedNotifications )
			{
				UltraGridBase grid = this.Layout		!= null 
										? this.Layout.Grid 
										: null;
				int oldPos	=	this.column.InternalGetVisiblePosition( );

				if ( oldPos != visiblePosition && null != grid )
				{
					BeforeColPosChangedEventArgs args = new BeforeColPosChangedEventArgs( PosChanged.Moved, new ColumnHeader[] { this } );
					grid.FireBeforeColPosChanged( args );
					firevents			=	true;
				}
			}
        	
			this.column.InternalSetVisiblePosition( visiblePosition );

			base.VisiblePosition = this.column.InternalGetVisiblePosition( );

			if ( firevents )
			{
				AfterColPosChangedEventArgs args = new AfterColPosChangedEventArgs( PosChanged.Moved, new ColumnHeader[] { this } );
				UltraGridBase grid = this.Layout		!= null 
										? this.Layout.Grid 
										: null;

				if ( null != grid )
					grid.FireAfterColPosChanged( args );
			}
		}

		/// <summary>
		/// Returns true if the VisiblePosition should be persisted.
		/// </summary>
		protected override bool ShouldSerializeVisiblePosition()
		{
			if ( null != this.column && ( null != this.column.Group || 0 != this.column.GroupId ) )
				return false;


			int defPos = this.DefaultVisiblePosition;

			if ( defPos < 0 )
				return this.SerializedVisiblePosition >= 0;

			return true;
		}

		/// <summary>
		/// Gets the size of the header.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property returns a <b>Size</b> that represents the Width and Height of the <b>HeaderBase</b>.</p>
		/// </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override System.Drawing.Size SizeResolved 
		{
			get 
			{ 
				UltraGridBand band = this.Band;

				if ( null == band )
					return System.Drawing.Size.Empty;

				if ( band.UseRowLayoutResolved )
				{
					Rectangle rect = this.Column.RowLayoutColumnInfo.CachedItemRectHeader;
					return rect.Size;
				}
				else
					return new Size( this.Column.Width, this.Height ); 
			}
		}

		/// <summary>
		/// The maximum size of the header's label in a row layout; 0 means no limit. The label
		/// gets no wider than its column may be.
		/// </summary>
		internal Size MaximumSize
		{
			get
			{
				return null != this.Column ? this.Column.MaximumSize : Size.Empty;
			}
		}

		#region HiddenResolved

		/// <summary>
		/// Indicates whether the headers will render or not
		/// </summary>
		internal bool HiddenResolved 
		{ 
			get 
			{ 
				UltraGridColumn colThis	=	this.Column;
				UltraGridBand bandThis	=	this.Band;

				// Ensure always that all references are good.
				if ( null != bandThis && null != colThis )
				{
					// Base hidden test is first... any form of hide occurs first.
					if ( this.Hidden )
						return true;

					if ( bandThis.UseRowLayoutResolved )
					{
						// In a row layout the label is only hidden if its position is "None".
						if ( colThis.RowLayoutColumnInfo.LabelPositionResolved != LabelPosition.None )
							return false;

						return true;
					}
					else
					{
						if ( false == bandThis.ColHeadersVisible )
							return true;
					}
				}
				
				return false; 
			} 
		}
        #endregion HiddenResolved

        internal override TextOrientationInfo DefaultTextOrientation
        {
            get
            {
                if (null == this.Band)
                    return null;

                return this.Band.ColumnHeaderTextOrientationResolved;
            }

        }

	    /// <summary>
        /// Returns true if the properties of this object are not set to their default values.
        /// </summary>
        protected internal override bool ShouldSerialize()
        {
            return base.ShouldSerialize() ||
				this.ShouldSerializeCheckBoxAlignment() ||
				this.ShouldSerializeCheckBoxSynchronization() ||
				this.ShouldSerializeCheckBoxVisibility();
        }

		/// <summary>
		/// Resets any properties to their default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			this.ResetCheckBoxAlignment();
			this.ResetCheckBoxSynchronization();
			this.ResetCheckBoxVisibility();
		}

		#region CheckBoxVisibility

		/// <summary>
		/// Determines when the header checkbox will be visible at runtime.  Header checkboxes are cell display only elements; therefore, they will not
		/// render in the headers of inseat cells.
		/// </summary>
		[LocalizedDescription("LD_HeaderCheckBoxVisibility")]
		public HeaderCheckBoxVisibility CheckBoxVisibility
		{
			get
			{
				return this.checkBoxVisibility;
			}
			set
			{
				if (this.checkBoxVisibility != value)
				{
					GridUtils.ValidateEnum(typeof(HeaderCheckBoxVisibility), value);

					this.checkBoxVisibility = value;

					this.DirtyHeaderUIElements( null );

					// Notify that the resolved property has changed.
					//
					this.NotifyPropChange(PropertyIds.HeaderCheckBoxVisibility);
				}
			}
		}
		#endregion CheckBoxVisibility

		#region CheckBoxAlignment

		/// <summary>
		/// Determines the alignment of the header checkbox within the header.  Header checkboxes are cell display only elements; therefore, they will not
		/// render in the headers of inseat cells.  The default value is to align the checkbox based upon the orietation of the text.
		/// </summary>
		[LocalizedDescription("LD_HeaderCheckBoxAlignment")]
		public HeaderCheckBoxAlignment CheckBoxAlignment
		{
			get
			{
				return this.checkBoxAlignment;
			}
			set
			{
				if (this.checkBoxAlignment != value)
				{
					GridUtils.ValidateEnum(typeof(HeaderCheckBoxAlignment), value);

					this.checkBoxAlignment = value;

                    StyleUtils.DirtyCachedPropertyVals( this.Band );
					this.DirtyHeaderUIElements( null );

					// Notify that the resolved property has changed.
					//
					this.NotifyPropChange(PropertyIds.HeaderCheckBoxAlignment);
				}
			}
		}
		#endregion CheckBoxAlignment

		#region CheckBoxSynchronization

		/// <summary>
		/// Determines how the checked state of the header checkbox and the underlying data will be synchronized.  Header checkboxes are cell display only elements; therefore, they will not
		/// render in the headers of inseat cells.
		/// </summary>
		[LocalizedDescription("LD_HeaderCheckBoxSynchronization")]
		public HeaderCheckBoxSynchronization CheckBoxSynchronization
		{
			get
			{
				return this.checkBoxSynchronization;
			}
			set
			{
				if (this.checkBoxSynchronization != value)
				{
					GridUtils.ValidateEnum(typeof(HeaderCheckBoxSynchronization), value);

					this.checkBoxSynchronization = value;
				
					// Notify that the resolved property has changed.
					//
					this.NotifyPropChange(PropertyIds.HeaderCheckBoxSynchronization);
				}
			}
		}
		#endregion CheckBoxSynchronization

		#region CheckBoxVisibilityResolved

		/// <summary>
		/// Returns the HeaderCheckboxVisibility.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HeaderCheckBoxVisibility CheckBoxVisibilityResolved
		{
			get
			{
				if (this.ShouldSerializeCheckBoxVisibility())
					return this.checkBoxVisibility;
				else if (null != this.Band)
					return this.Band.HeaderCheckBoxVisibilityResolved;
				else
					return HeaderCheckBoxVisibility.Never;
			}
		}
		#endregion CheckBoxVisibilityResolved

		#region CheckBoxAlignmentResolved

		/// <summary>
		/// Returns the resolved HeaderCheckBoxAlignment.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HeaderCheckBoxAlignment CheckBoxAlignmentResolved
		{
			get
			{
				HeaderCheckBoxAlignment resolvedAlignment = HeaderCheckBoxAlignment.Default;

				if (this.ShouldSerializeCheckBoxAlignment())
				{
					if ( HeaderCheckBoxAlignment.Center == this.checkBoxAlignment 
							&& this.Caption.Length > 0 )
						return this.DefaultHeaderCheckBoxAlignmentBasedOnTextOrientationResolved;
					else
						return this.checkBoxAlignment;
				}
				else if (null != this.Band)
				{
					resolvedAlignment = this.Band.HeaderCheckBoxAlignmentResolved;

					if ( HeaderCheckBoxAlignment.Default == resolvedAlignment )
						resolvedAlignment = this.DefaultHeaderCheckBoxAlignmentBasedOnTextOrientationResolved;

					if ( HeaderCheckBoxAlignment.Center == resolvedAlignment 
							&& this.Caption.Length > 0 )
						resolvedAlignment = this.DefaultHeaderCheckBoxAlignmentBasedOnTextOrientationResolved;


					return resolvedAlignment;
				}
				else
					return this.DefaultHeaderCheckBoxAlignmentBasedOnTextOrientationResolved;
			}
		}
		#endregion CheckBoxAlignmentResolved

		#region CheckBoxSynchronizationResolved

		/// <summary>
		/// Returns the resolved HeaderCheckBoxSynchronization.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HeaderCheckBoxSynchronization CheckBoxSynchronizationResolved
		{
			get
			{
				HeaderCheckBoxSynchronization resolvedSync = HeaderCheckBoxSynchronization.Default;

				if (false == this.IsHeaderCheckBoxVisible)
				{
					resolvedSync = HeaderCheckBoxSynchronization.None;
				}
				else if (this.ShouldSerializeCheckBoxSynchronization())
				{
					resolvedSync = this.checkBoxSynchronization;
				}
				else if (null != this.Band)
				{
					resolvedSync = this.Band.HeaderCheckBoxSynchronizationResolved;
				}

				if ( HeaderCheckBoxSynchronization.Default == resolvedSync )
				{
					if ( this.column != null && this.column.Editor is CheckEditor )
						resolvedSync = HeaderCheckBoxSynchronization.RowsCollection;
					else
						resolvedSync = HeaderCheckBoxSynchronization.None;
				}

				if ( HeaderCheckBoxSynchronization.RowsCollection == resolvedSync 
						&& HeaderPlacement.FixedOnTop == this.Band.HeaderPlacementResolved )
					resolvedSync = HeaderCheckBoxSynchronization.Band;

				return resolvedSync;
			}
		}
		#endregion CheckBoxSynchronizationResolved

		#region DefaultHeaderCheckBoxAlignmentBasedOnTextOrientationResolved

		private HeaderCheckBoxAlignment DefaultHeaderCheckBoxAlignmentBasedOnTextOrientationResolved
		{
			get
			{
				if ( this.Caption.Length == 0 )
					return HeaderCheckBoxAlignment.Center;

				if ( null == this.TextOrientationResolved ||
					this.TextOrientationResolved.FlowDirection == TextFlowDirection.Horizontal )
					return HeaderCheckBoxAlignment.Left;
				
				return HeaderCheckBoxAlignment.Top;
			}
		}
		#endregion DefaultHeaderCheckBoxAlignmentBasedOnTextOrientationResolved

		#region GetHeaderUIElements

		internal List<HeaderUIElement> GetHeaderUIElements( RowsCollection rows )
		{
			List<HeaderUIElement> headerUIElements = new List<HeaderUIElement>();
			if ( this.Layout == null || this.Layout.UIElementInternal == null || this.column == null )
				return headerUIElements;

			DataAreaUIElement dataAreaElem = this.Layout.UIElementInternal.GetDescendant( typeof( DataAreaUIElement ) ) as DataAreaUIElement;
			if ( dataAreaElem == null )
				return headerUIElements;

			foreach ( UIElement e in dataAreaElem.ChildElements )
			{

				RowColRegionIntersectionUIElement rowColRegionIntersectionElem = e as RowColRegionIntersectionUIElement;
				if ( rowColRegionIntersectionElem != null )
				{
					foreach ( UIElement el in rowColRegionIntersectionElem.ChildElements )
					{
						UltraGridBand uggB = this.Band;
						if ( uggB != null && uggB.ColHeadersVisibleInSeparateAreaResolved == false )
						{

							RowUIElement rowUIE = el as RowUIElement;
							if ( rowUIE == null )
								continue;

							if ( rows != null )
							{
								if ( rowUIE.GetContext( typeof( RowsCollection ) ) != rows )
									continue;
							}


							foreach ( UIElement ui in rowUIE.ChildElements )
							{
								RowCellAreaUIElement rowCellAreaElem = ui as RowCellAreaUIElement;

								if ( rowCellAreaElem != null )
								{
									foreach ( UIElement hdrEl in rowCellAreaElem.ChildElements )
									{
										HeaderUIElement cellAreaHeaderElem = hdrEl as HeaderUIElement;

										if ( cellAreaHeaderElem != null && cellAreaHeaderElem.Header.Column == this.column )
											headerUIElements.Add( cellAreaHeaderElem );
									}
								}
							}
						}
						else
						{
							BandHeadersUIElement uieBHs = el as BandHeadersUIElement;
							if ( uieBHs != null )
							{
								if ( rows != null )
								{
									if ( uieBHs.GetContext( typeof(RowsCollection) ) != rows )
										continue;
								}

								foreach ( UIElement ui in uieBHs.ChildElements )
								{
									HeaderUIElement uieH = ui as HeaderUIElement;

									if ( uieH != null && uieH.Header.Column == this.column )
										headerUIElements.Add( uieH );
								}
							}
							else
							{
								CardAreaUIElement uieCardArea = el as CardAreaUIElement;

								if ( uieCardArea != null )
								{
									foreach ( UIElement cardAreaScrollRegion in uieCardArea.ChildElements )
									{
										if ( cardAreaScrollRegion is CardAreaScrollRegionUIElement )
										{
											foreach ( UIElement cardLabelAreaElem in cardAreaScrollRegion.ChildElements )
											{
												if ( cardLabelAreaElem is CardLabelAreaUIElement )
												{
													foreach ( UIElement elem in cardLabelAreaElem.ChildElements )
													{
														CardLabelUIElement cardLabelUIElem = elem as CardLabelUIElement;
														if ( cardLabelUIElem != null && cardLabelUIElem.Header.Column == this.column )
															headerUIElements.Add( cardLabelUIElem );
													}
												}
											}
										}
									}
								}
							}
						}

					}
				}
			}

			return headerUIElements;
		}
		#endregion GetHeaderUIElements

		#region DirtyHeaderUIElements

		internal void DirtyHeaderUIElements( RowsCollection rows )
		{
			List<HeaderUIElement> headerUIElements = this.GetHeaderUIElements( rows );

			foreach ( HeaderUIElement headerUIElement in headerUIElements )
				headerUIElement.DirtyChildElements();
		}
		#endregion DirtyHeaderUIElements

		#region ContainsVisibleHeaderCheckBoxOnLeftOrRight

		internal bool ContainsVisibleHeaderCheckBoxOnLeftOrRight
		{
			get
			{
				HeaderCheckBoxAlignment align = this.CheckBoxAlignmentResolved;

				if ( this.HiddenResolved == false && this.IsHeaderCheckBoxVisible)
					if ( align == HeaderCheckBoxAlignment.Left || align == HeaderCheckBoxAlignment.Right || align == HeaderCheckBoxAlignment.Center )
						return true;

				return false;
			}
		}
		#endregion ContainsVisibleHeaderCheckBoxOnLeftOrRight

		#region IsHeaderCheckBoxVisible

		internal bool IsHeaderCheckBoxVisible
		{
			get
			{
				HeaderCheckBoxVisibility visibilty = this.CheckBoxVisibilityResolved;

				switch (visibilty)
				{
					case HeaderCheckBoxVisibility.Always:
						return true;
					case HeaderCheckBoxVisibility.WhenUsingCheckEditor:
						{
							if ( this.column != null && this.column.Editor is CheckEditor )
								return true;
						}
						break;
				}

				return false;
			}
		}
		#endregion IsHeaderCheckBoxVisible

		#region ResetCheckBoxAlignment

		/// <summary>
		/// Resets the CheckBoxAlignment property to its default value.
		/// </summary>
		public void ResetCheckBoxAlignment()
		{
			this.CheckBoxAlignment = HeaderCheckBoxAlignment.Default;
		}
		#endregion ResetCheckBoxAlignment

		#region ResetCheckBoxVisibility

		/// <summary>
		/// Resets the CheckBoxVisibility property to its default value.
		/// </summary>
		public void ResetCheckBoxVisibility()
		{
			this.CheckBoxVisibility = HeaderCheckBoxVisibility.Default;
		}
		#endregion ResetCheckBoxVisibility

		#region ResetCheckBoxSynchronization

		/// <summary>
		/// Resets the CheckBoxSynchronization property to its default value.
		/// </summary>
		public void ResetCheckBoxSynchronization()
		{
			this.CheckBoxSynchronization = HeaderCheckBoxSynchronization.Default;
		}
		#endregion ResetCheckBoxSynchronization

		#region ShouldSerialize CheckBoxX properties

		private bool ShouldSerializeCheckBoxVisibility()
		{
			return HeaderCheckBoxVisibility.Default != this.checkBoxVisibility;
		}

		private bool ShouldSerializeCheckBoxAlignment()
		{
			return HeaderCheckBoxAlignment.Default != this.checkBoxAlignment;
		}

		private bool ShouldSerializeCheckBoxSynchronization()
		{
			return HeaderCheckBoxSynchronization.Default != this.checkBoxSynchronization;
		}
		#endregion ShouldSerialize CheckBoxX properties

		#region InitializeFrom
		// Initializes the properites from an existing object
		internal override void InitializeFrom(HeaderBase source, PropertyCategories propertyCategories)
		{
			base.InitializeFrom(source, propertyCategories);

			ColumnHeader sourceAsColumnHeader = source as ColumnHeader;
			if (sourceAsColumnHeader != null)
			{
				this.checkBoxAlignment = sourceAsColumnHeader.checkBoxAlignment;
				this.checkBoxSynchronization = sourceAsColumnHeader.checkBoxSynchronization;
				this.checkBoxVisibility = sourceAsColumnHeader.checkBoxVisibility;
			}
		}
		#endregion InitializeFrom

		#endregion // Public

		#region Member Variables
		
		/// <summary>
		/// The column associated with this ColumnHeader.
		/// </summary>
		private UltraGridColumn				column				= null;

		private HeaderCheckBoxVisibility	checkBoxVisibility;
		private HeaderCheckBoxAlignment		checkBoxAlignment;
		private HeaderCheckBoxSynchronization checkBoxSynchronization;
        #endregion // Member Variables

        /// <summary>
        /// This class is constructed from the ValueList's Column Header and contains all information
        /// required to display the Column Header's xHeader filter valuelist.
        /// </summary>
        internal class RowFilterDropDownOwner : IValueListOwner
        {
            // Appearance properties that are excluded when resolving the list appearance.
            private const AppearancePropFlags IgnoredPropFlags = (AppearancePropFlags)0x800001100L;
            private const AppearancePropFlags PreResolvedPropFlags = (AppearancePropFlags)0x110000000L;

            private ColumnHeader		columnHeader		= null;
            private ColumnFiltersCollection	columnFilters	= null;
            private RowsCollection		rows				= null;

            internal RowFilterDropDownOwner( ColumnHeader columnHeader,
                ColumnFiltersCollection columnFilters, RowsCollection rows )
            {
                if ( null == columnHeader )
                    throw new ArgumentNullException( SR.GetString ("LE_ArgumentNullException_108"), SR.GetString ("LE_ArgumentNullException_321" ) );

                if ( null == columnFilters )
                    throw new ArgumentNullException( SR.GetString ("LE_ArgumentNullException_110"), SR.GetString ("LE_ArgumentNullException_322" ) );

                this.columnFilters	= columnFilters;
                this.columnHeader	= columnHeader;

                this.rows = rows;
            }

            /// <summary>
            /// Returns the ColumnHeader associated with the ValueList.
            /// </summary>
            internal ColumnHeader ColumnHeader
            {
                get
                {
                    return this.columnHeader;
                }
            }

            #region IValueListOwner Members

            /// <summary>
            /// IValueListOwner specific method. Returns the control associated with the drop down.
            /// </summary>
            System.Windows.Forms.Control IValueListOwner.Control
            {
                get 
                {
                    UltraGridBase grid = this.ColumnHeader.Band.Layout.Grid;
                    if (null == grid)
                        return null;

                    return grid.ControlForGridDisplay;
                }	
            }

            /// <summary>
            /// IValueListOwner specific method. Returns the control associated with the drop down.
            /// </summary>
            IUltraControl IValueListOwner.UltraControl
            {
                get 
                {	
                    UltraGridLayout layout = this.ColumnHeader.Layout;

                    return null != layout ? layout.Grid : null;
                }	
            }

            /// <summary>
            /// IValueListOwner specific method. Returns the control associated with the drop down's edit property.
            /// </summary>
            System.Windows.Forms.Control IValueListOwner.EditControl
            {
                get 
                {	
                    // Never want to do an inline edit so just return null.
                    return null;
                }	
            }

            /// <summary>
            /// IValueListOwner specific method. Returns the ImageList for the control.
            /// </summary>
            ImageList IValueListOwner.ImageList
            {
                get 
                {	
                    return this.ColumnHeader.Band.Layout.Grid.ImageList;
                }	
            }			

            /// <summary>
            /// IValueListOwner specific method. Returns the collecton of value lists for the control.
            /// </summary>
            ValueListsCollection IValueListOwner.ValueLists
            {
                get 
                {	
                    return null;
                }	
            }			

            /// <summary>
            /// IValueListOwner specific method. Gets called when the value list gets focus.
            /// </summary>
            void IValueListOwner.OnListGotFocus()
            {
            }			

            /// <summary>
            /// IValueListOwner specific method. Called when the control needs to resolve the appearance that should be used to render the list.
            /// </summary>
            void IValueListOwner.ResolveValueListAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps )
            {
                requestedProps &= ~IgnoredPropFlags;

                requestedProps &= ~PreResolvedPropFlags;

                ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( UltraGridLayout ), requestedProps );
                this.ColumnHeader.Band.Layout.ResolveColors( ref appData, ref context,
                    SystemColors.Window, SystemColors.WindowFrame, SystemColors.WindowText, false );
                this.ColumnHeader.Band.Layout.ResolveAppearance( ref appData, ref context );
            }			

            /// <summary>
            /// IValueListOwner specific method. Returns the size that the images should be scaled to.
            /// </summary>
            Size IValueListOwner.SizeOfImages
            {
                get 
                {	
                    return new Size( 0, 0 );
                }	
            }
        

            /// <summary>
            /// IValueListOwner specific method. This is used to determine whether up and down arrow keys can be used to change the value of the underlying object.
            /// </summary>
            bool IValueListOwner.IsDropDownList
            {
                get 
                {	
                    return true;
                }	
            }

            /// <summary>
            /// IValueListOwner specific method. This gets called when the drop down is closed up.
            /// </summary>
            void IValueListOwner.OnCloseUp()
            {
                // After the dropdown closes, give the grid the focus back
                //
                UltraGridBase grid = ((IValueListOwner)this).Control as UltraGridBase;

                if (null != grid)
                {
                    try
                    {
                        // Set the permission
                        //
                        if (DisposableObject.HasSamePublicKey(grid.GetType()))
                        {
                            UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
                            if (Utilities.CanAssert)
                                permission.Assert();
                        }

                        // Then focus it
                        //
                        grid.Focus();
                    }
                    catch
                    {
                    }
                }

                // Invalidate the header
                //
                if (null != this.ColumnHeader)
                {
                    this.ColumnHeader.InvalidateItem();
                }		
            }			

            /// <summary>
            /// IValueListOwner specific method. This gets called when the selected item index changes.
            /// </summary>
            void IValueListOwner.OnSelectedItemChanged()
            {
            }			

            /// <summary>
            /// IValueListOwner specific method. This returns the resolved ScrollBarLook property for the underlying grid.
            /// </summary>
            UltraWinScrollBar.ScrollBarLook IValueListOwner.ScrollBarLook
            {
                get 
                {						
                    UltraGridLayout layout = ((IValueListOwner)this).Control is UltraGrid ? ((UltraGrid)((IValueListOwner)this).Control).DisplayLayout : null;
                    return null != layout ? layout.ScrollBarLook : null;
                }
            }

            /// <summary>
            /// IValueListOwner specific method. This returns the ScrollBarViewStyle for the drop down.
            /// </summary>
            UltraWinScrollBar.ScrollBarViewStyle IValueListOwner.ScrollBarViewStyle
            {
                get 
                {						
                    return default(UltraWinScrollBar.ScrollBarViewStyle);
                }
            }

            /// <summary>
            /// IValueListOwner specific method. Allows the usage of a custom display style.
            /// </summary>
            EmbeddableElementDisplayStyle IValueListOwner.DisplayStyle
            {
                get
                {
                    return default(EmbeddableElementDisplayStyle);
                }
            }

            internal static bool ShowCustomFilterDialogHelper(ColumnFilter columnFilter, RowsCollection rows)
            {
                bool retVal = true;

                UltraGridColumn column = columnFilter.Column;
                UltraGridBase grid = column.Layout.Grid;

                CustomRowFiltersDialog customRowFiltersDialog = null;
                try
                {
                    customRowFiltersDialog = new CustomRowFiltersDialog( grid );

                    customRowFiltersDialog.InitializeDialog( column, columnFilter, rows );
                    BeforeCustomRowFilterDialogEventArgs e = 
                        new BeforeCustomRowFilterDialogEventArgs( column, ( null == rows || RowFilterMode.AllRowsInBand == rows.Band.RowFilterModeResolved ) ? null : rows.TopLevelRowsCollection, customRowFiltersDialog );

                    grid.FireCommonEvent( CommonEventIds.BeforeCustomRowFilterDialog, e );
                    if ( e.Cancel == false )
                    {
                        if ( customRowFiltersDialog.Visible == false )
                        {
                            DialogResult result;

                            if (grid is UltraGrid)
                            {

                                result = customRowFiltersDialog.InternalShowDialog();
                            }
                            else
                            {

                                try
                                {
                                    DropDownManager.SuspendAutoCloseUp();
                                    result = customRowFiltersDialog.InternalShowDialog();

                                }
                                finally
                                {
                                    DropDownManager.ResumeAutoCloseUp();
                                }
                            }


                            if ( DialogResult.OK != result )
                                retVal = false;
                        }
                    }
                    else
                    {
                        retVal = false;
                    }
                }
                finally
                {
                    if (null != customRowFiltersDialog)
                        customRowFiltersDialog.Dispose();

                    customRowFiltersDialog = null;
                }

                return retVal;
            }

            /// <summary>
            /// IValueListOwner specific method. Gets called when the selection has changed and been committed.
            /// </summary>
            void IValueListOwner.OnSelectionChangeCommitted()
            {
                UltraGridBase grid = this.Grid;
                if (null == grid)
                    return;

                // Retrieve the value of the item.
                //
                int index = ((IValueList)grid.FilterDropDown).SelectedItemIndex;
                if (index < 0 || index >= grid.FilterDropDown.ValueListItems.Count)
                    return;

                ValueListItem selectedItem = grid.FilterDropDown.ValueListItems[index];

                // Make sure we have a place to put the filters
                //
                if (null != this.columnFilters)
                {
                    // Use the data value for the special (All), (Blanks), (NonBlanks)
                    // and (Custom) items.
                    //
                    string displayText = selectedItem.DisplayText;
                    string dataValue = selectedItem.DataValue as string;

                    if (!string.IsNullOrEmpty(dataValue))
                    {
                        if (0 == string.Compare(dataValue, UltraGridBand.FilterAllText, true, System.Globalization.CultureInfo.CurrentCulture)
                            || 0 == string.Compare(dataValue, UltraGridBand.FilterBlanks, true, System.Globalization.CultureInfo.CurrentCulture)
                            || 0 == string.Compare(dataValue, UltraGridBand.FilterNonBlanks, true, System.Globalization.CultureInfo.CurrentCulture)
                            || 0 == string.Compare(dataValue, UltraGridBand.FilterCustomText, true, System.Globalization.CultureInfo.CurrentCulture))
                        {
                            displayText = dataValue;
                        }
                    }

                    if (null == displayText)
                        displayText = "";

                    ColumnFilter columnFilter = this.columnFilters[this.ColumnHeader.Column];

                    ProcessColumnFilterSelection(columnFilter, this.rows, displayText, selectedItem.DataValue);
                }

                // Close up the dropdown
                //
                if (null != grid)
                {
                    IValueList valueList = grid.FilterDropDown;

                    if (null != valueList && false == valueList.IsDroppedDown)
                        ((IValueListOwner)this).OnCloseUp();
                }

                // Invalidate the header
                //
                if (null != this.ColumnHeader)
                {
                    this.ColumnHeader.InvalidateItem();
                }

            }
            #endregion // IValueListOwner Members

            #region Grid

            private UltraGridBase Grid
            {
                get
                {
                    ColumnHeader columnHeader = this.ColumnHeader;
                    if ( null == columnHeader )
                        return null;

                    UltraGridBand band = columnHeader.Band;
                    if ( null == band )
                        return null;

                    UltraGridLayout layout = band.Layout;
                    if ( null == layout )
                        return null;

                    return layout.Grid;

                }
            }
            #endregion // Grid

            internal static void ProcessColumnFilterSelection(ColumnFilter origColumnFilter, RowsCollection rows, string text, object dataValue)
            {
                // Clone filter
                ColumnFilter currentCF = origColumnFilter.Clone();
                bool showFilterList = true;

                if (dataValue is FilterCondition)
                {
                    currentCF.ClearFilterConditions();
                    currentCF.FilterConditions.Add((FilterCondition)dataValue);
                }
                else if (dataValue is ColumnFilter)
                {
                    currentCF.InitializeFrom((ColumnFilter)dataValue);
                }
                else if (0 == string.Compare(text, UltraGridBand.FilterAllText, true, System.Globalization.CultureInfo.CurrentCulture))
                {
                    currentCF.ClearFilterConditions();
                }
                else if (0 == string.Compare(text, UltraGridBand.FilterBlanks, true, System.Globalization.CultureInfo.CurrentCulture))
                {
                    currentCF.ClearFilterConditions();
                    currentCF.FilterConditions.Add(FilterComparisionOperator.Equals, DBNull.Value);
                    currentCF.FilterConditions.Add(FilterComparisionOperator.Equals, (SpecialFilterOperand)null);
                    currentCF.FilterConditions.Add(FilterComparisionOperator.Equals, "");
                    currentCF.LogicalOperator = FilterLogicalOperator.Or;
                }
                else if (0 == string.Compare(text, UltraGridBand.FilterNonBlanks, true, System.Globalization.CultureInfo.CurrentCulture))
                {
                    currentCF.ClearFilterConditions();
                    currentCF.FilterConditions.Add(FilterComparisionOperator.NotEquals, DBNull.Value);
                    currentCF.FilterConditions.Add(FilterComparisionOperator.NotEquals, (SpecialFilterOperand)null);
                    currentCF.FilterConditions.Add(FilterComparisionOperator.NotEquals, "");
                    currentCF.LogicalOperator = FilterLogicalOperator.And;
                }
                else if (0 == string.Compare(text, UltraGridBand.FilterCustomText, true, System.Globalization.CultureInfo.CurrentCulture))
                {
                    showFilterList = ShowCustomFilterDialogHelper(currentCF, rows);
                }
                else if (0 == string.Compare(text, UltraGridBand.FilterErrors, true, System.Globalization.CultureInfo.CurrentCulture))
                {
                    currentCF.ClearFilterConditions();
                    currentCF.FilterConditions.Add(new DataErrorFilterCondition(true));
                    currentCF.LogicalOperator = FilterLogicalOperator.Or;
                }
                else if (0 == string.Compare(text, UltraGridBand.FilterNonErrors, true, System.Globalization.CultureInfo.CurrentCulture))
                {
                    currentCF.ClearFilterConditions();
                    currentCF.FilterConditions.Add(new DataErrorFilterCondition(false));
                    currentCF.LogicalOperator = FilterLogicalOperator.Or;
                }
                else
                {
                    // Set the currentCF to only equal this filtercondition
                    currentCF.ClearFilterConditions();
                    currentCF.FilterConditions.Add(FilterComparisionOperator.Equals, dataValue);
                }
                if (showFilterList)
                {
                    // Apply the new filters to the original filter.
                    UltraGridFilterRow.ApplyNewFiltersHelper(origColumnFilter, currentCF, null == rows ? null : rows.FilterRow);
                }
            }
        }

		#region ColumnHeaderAccessibleObject class
		/// <summary>
		/// Accessible object that corresponds to the ColumnHeader object.
		/// </summary>	
		public class ColumnHeaderAccessibleObject : HeaderBase.HeaderAccessibleObjectBase
		{
			#region ColumnHeaderAccessibleObject

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="columnHeader">The column header this object represents.</param>
			/// <param name="parent">The accessible object of the headers collection.</param>
			public ColumnHeaderAccessibleObject( 
				ColumnHeader columnHeader, 
				HeadersCollection.HeadersAccessibleObject parent )
				: base( columnHeader, parent )
			{
			}

			#endregion // Constructor

			#region DefaultAction

			/// <summary>
			/// Returns the default action of the column header.
			/// </summary>
			public override string DefaultAction 
			{
				get 
				{
					if ( this.IsSortingAllowed )
						return SR.GetString( "DefaultAction_SortColumn" );

					return null;
				}
			}

			#endregion // DefaultAction

			#region DoDefaultAction

			/// <summary>
			/// Performs the default action, which sorts the column.
			/// </summary>
			public override void DoDefaultAction() 
			{
				if ( this.IsSortingAllowed )
				{
					this.Column.ClickSortIndicator();

					// Since sorting doesn't cause repaint right away, call Invalidate on the parent control, 
					// so that the grid repaints for the column headers to reflect sorting changes.
					//
					this.GetMarshallingControl( ).Invalidate( );
				}
			}

			#endregion // DoDefaultAction

			#region GetChild
			
			/// <summary>
			/// Returns null since a column header has no children.
			/// </summary>
			public override System.Windows.Forms.AccessibleObject GetChild( int index ) 
			{
				return null;
			}

			#endregion // GetChild

			#region GetChildCount

			/// <summary>
			/// Returns 0 since a column header has no children.
			/// </summary>
			public override int GetChildCount() 
			{
				return 0;
			}

			#endregion // GetChildCount

			#region GetFocused

			/// <summary>
			/// Returns null.
			/// </summary>
			public override System.Windows.Forms.AccessibleObject GetFocused() 
			{
				return null;
			}

			#endregion // GetFocused

			#region GetSelected

			/// <summary>
			/// Returns null.
			/// </summary>
			public override System.Windows.Forms.AccessibleObject GetSelected() 
			{
				return null;
			}

			#endregion // GetSelected

			#region Navigate

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">The direction of the navigation.</param>
			/// <returns>The accessible object in the given direction or null.</returns>
			public override System.Windows.Forms.AccessibleObject Navigate( System.Windows.Forms.AccessibleNavigation navdir) 
			{
				NavigateType navType = NavigateType.Topmost;

				switch ( navdir )
				{
					case AccessibleNavigation.FirstChild:
					case AccessibleNavigation.LastChild:
						return null;
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:

						HeaderBase parentHeader = null;

						// Check the invocation requirements to avoid an exception.
						//
						if ( this.Header.Band.GroupsDisplayed 					
							&& this.Header.Band.RowLayoutStyle != 
							Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout &&
							null != this.Column.Group )
						{					
							UltraGridGroup theGroup = this.Column.Group;

							int maxIntrs = 0;
							int colOrigin = this.Column.RelativeOrigin;
							int colOriginEnd = colOrigin + this.Column.Group.OverallWidth;

							for ( int i = 0; i < theGroup.Columns.Count; i++ )
							{
								UltraGridColumn tmpCol = theGroup.Columns[i];

								if ( ( System.Windows.Forms.AccessibleNavigation.Up == navdir
									&& tmpCol.Level < this.Column.Level )
									|| ( System.Windows.Forms.AccessibleNavigation.Down == navdir 
									&& tmpCol.Level > this.Column.Level ) )
								{
									int tmpColOrigin = tmpCol.RelativeOrigin;

									int tmpColOriginEnd = tmpColOrigin + tmpCol.Group.OverallWidth;

									int nIntersections =
										System.Math.Min(tmpColOriginEnd,colOriginEnd) -
										System.Math.Max(tmpColOrigin,colOrigin);

									if ( nIntersections > maxIntrs )
									{
										maxIntrs = nIntersections;
										parentHeader = tmpCol.Header;
									}
								}
							}

							if ( null != parentHeader )
								return this.ParentInternal.GetAccessibleObjectFor( parentHeader );

							if ( System.Windows.Forms.AccessibleNavigation.Up == navdir 
								&& ! this.Column.Group.Header.Hidden )
								return this.ParentInternal.GetAccessibleObjectFor( this.Column.Group.Header );

							return null;
						}

						if ( this.Column.Band.UseRowLayoutResolved )
						{
							HeadersCollection lovCols = this.Column.Band.LayoutOrderedVisibleColumnHeadersVertical;

							int visibleColIndex = lovCols != null ? lovCols.IndexOf( this.Column.Header ) : -1;
							int i = visibleColIndex;

							if ( System.Windows.Forms.AccessibleNavigation.Up == navdir && i > 0 )
								parentHeader = lovCols[ i - 1 ];

							if ( System.Windows.Forms.AccessibleNavigation.Down == navdir
								&& i >= 0 && ( 1 + i ) < lovCols.Count )
								parentHeader = lovCols[ 1 + i ];

							if ( null != parentHeader )
							{
								// the column headers are stacked, so the neighbouring header has
								// to overlap this one horizontally
								RowLayoutColumnInfo thisRLCI		= this.Column.RowLayoutColumnInfo;
								RowLayoutColumnInfo parentRLCI	= parentHeader.Column.RowLayoutColumnInfo;

								int nIntersections =
									System.Math.Min(thisRLCI.OriginXResolved + thisRLCI.SpanXResolved,
									parentRLCI.OriginXResolved + parentRLCI.SpanXResolved) -
									System.Math.Max(thisRLCI.OriginXResolved, parentRLCI.OriginXResolved );

								if ( 0 >= nIntersections )
									parentHeader = null;
							}
						}

						// Is this the top-most element?
						//
						if ( System.Windows.Forms.AccessibleNavigation.Up == navdir
							&& null == parentHeader && ! this.Column.Band.Header.Hidden )
							parentHeader = this.Column.Band.Header;

						if ( null == parentHeader )
							return null;

						return this.ParentInternal.GetAccessibleObjectFor( parentHeader );
					case AccessibleNavigation.Left:

						if ( this.Header.Band.GroupsDisplayed 					
							&& this.Header.Band.RowLayoutStyle != 
							Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout &&

							// There are no matching headers if this
							// column is not in a group or has not even got groups.
							//
							null != this.Column.Group &&
							this.Column.FirstItemInLevel )
						{
							UltraGridGroup theGroup = this.Column.Group.GetRelatedVisibleGroup( VisibleRelation.Previous );

							if ( null != theGroup )
							{
								for ( int i = 0; i < theGroup.Columns.Count; i++ )
								{
									UltraGridColumn tmpCol = theGroup.Columns[i];

									if ( ! tmpCol.Header.Hidden && 
										tmpCol.LastItemInLevel && tmpCol.Level == this.Column.Level )
									{
										return this.ParentInternal.GetAccessibleObjectFor( 
											tmpCol.Header );
									}
								}
							}

							return null;
						}
						
						navType = NavigateType.Prev;
						break;
					case AccessibleNavigation.Right:

						if ( this.Header.Band.GroupsDisplayed 					
							&& this.Header.Band.RowLayoutStyle != 
							Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout &&

							// There are no matching headers if this
							// column is not in a group or has not even got groups.
							//
							null != this.Column.Group &&
							this.Column.LastItemInLevel )
						{
							UltraGridGroup theGroup = this.Column.Group.GetRelatedVisibleGroup( VisibleRelation.Next );

							if ( null != theGroup )
							{
								for ( int i = 0; i < theGroup.Columns.Count; i++ )
								{
									UltraGridColumn tmpCol = theGroup.Columns[i];

									if ( ! tmpCol.Header.Hidden && 
										tmpCol.Level == this.Column.Level )
									{
										return this.ParentInternal.GetAccessibleObjectFor( 
											tmpCol.Header );
									}
								}
							}

							return null;
						}
						
						navType = NavigateType.Next;
						break;

					case AccessibleNavigation.Next:
						int thisIndex = this.ParentInternal.Headers.IndexOf( this.Header );
						if ( thisIndex < 0 || thisIndex + 1 >= this.ParentInternal.Headers.Count )
							return null;

						return this.ParentInternal.GetAccessibleObjectFor( 
							this.ParentInternal.Headers[ thisIndex + 1 ] );
					case AccessibleNavigation.Previous:
						int thatIndex = this.ParentInternal.Headers.IndexOf( this.Header );
						if ( thatIndex <= 0 )
							return null;

						return this.ParentInternal.GetAccessibleObjectFor( 
							this.ParentInternal.Headers[ thatIndex - 1 ] );
				}

				System.Windows.Forms.AccessibleObject retVal = null;

				if ( navType != NavigateType.Topmost )
				{
					UltraGridColumn col = this.Column.Band.GetRelatedVisibleCol( this.Column, 
						navType, true );

					if ( null == col )
						return null;

					retVal = this.ParentInternal.GetAccessibleObjectFor( col.Header );

					// Check that the logical left-right connection of the columns and their
					// bounds follow the same logic.
					//
					if ( null != retVal )
					{
                        Rectangle tmpBounds = this.Bounds;
                        Rectangle newBounds = retVal.Bounds;						

                        if (!tmpBounds.IsEmpty)
                        {
							if ( ! newBounds.IsEmpty )
							{
								if ( navdir == AccessibleNavigation.Left )
								{
                                    if (newBounds.Right > tmpBounds.Left)
                                        return null;
								}

								if ( navdir == AccessibleNavigation.Right )
								{
                                    if (newBounds.Left < tmpBounds.Right)
                                        retVal = null;
								}											
							}
                        }
					}
				}

				return retVal;
			}

			#endregion // Navigate

			#region Role

			/// <summary>
			/// Returns the role of the accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleRole Role 
			{
				get 
				{
					return System.Windows.Forms.AccessibleRole.ColumnHeader;
				}
			}

			#endregion // Role

			#region Column

			/// <summary>
			/// Returns the column of the header.
			/// </summary>
			public UltraGridColumn Column
			{
				get
				{
					return ((ColumnHeader)this.Header).Column;
				}
			}

			#endregion // Column

			#region IsSortingAllowed

			private bool IsSortingAllowed 
			{
				get 
				{
					return ! this.Column.Header.Hidden &&
						! this.Column.Header.IsDisabled &&
						this.Column.Header.SortIndicator != Infragistics.Win.UltraWinGrid.SortIndicator.Disabled &&
						( this.Column.Band.HeaderClickActionResolved == HeaderClickAction.SortSingle ||
						this.Column.Band.HeaderClickActionResolved == HeaderClickAction.SortMulti );
				}
			}

			#endregion // IsSortingAllowed

		}
		#endregion ColumnHeaderAccessibleObject class
    }

	#endregion // ColumnHeader
}
