using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;

using System.ComponentModel.Design.Serialization;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Represents a collection of band settings.
	/// </summary>
	public
		partial class UltraGridBand : 
		Infragistics.Shared.KeyedSubObjectBase, 
		ISelectionStrategyProvider, 
		ISerializable, Infragistics.Win.Layout.ILayoutGroup
	{
		#region CalcLayoutHelper

		private void CalcLayoutHelper( int bandExtent )
		{
			// Clear the caches in the preferred row layout size.
			//
			this.layoutItemDimensionsCellArea = null;

			// Clear the caches in the preferred header layout size.
			//
			this.layoutItemDimensionsHeaderArea = null;

			bool autoFit;
			bool onlyTopLevelGroups = false;
			UltraGridGroup[]	visibleGroups;
			int i;

			UltraGridColumn[] visibleColumns;

			if ( CardView )
			{
				#region CardView

				if ( this.AreColumnHeadersInSeparateLayoutArea )
				{
					Rectangle layoutLabelRect = new Rectangle( 0, 0, this.CardLabelWidthResolved, this.PreferredHeaderLayoutSize.Height );

					LayoutContainerCardLabelArea layoutCardLabelArea = this.GetCachedLayoutContainerCardLabelArea();

					layoutCardLabelArea.Initialize( this, layoutLabelRect );

					this.HeaderLayoutManager.LayoutContainer( layoutCardLabelArea, null );
					this.layoutItemDimensionsHeaderArea = this.gridBagHeaderLayoutManager.GetLayoutItemDimensions( layoutCardLabelArea, null );
				}

				int x = 0; 
				int y = 0; 
				int w = this.CardWidthResolved; 
				int h = this.PreferredRowLayoutSize.Height; 
			
				LayoutContainerCardCellArea cellArea = this.GetCachedLayoutContainerCardCellArea();
				
				cellArea.Initialize( this, new Rectangle( x, y, w, h ) );
				
				this.RowLayoutManager.LayoutContainer( cellArea, null );
				this.layoutItemDimensionsCellArea = this.gridBagRowLayoutManager.GetLayoutItemDimensions( cellArea, null );

				#endregion // CardView
			}
			else
			{
				#region Not CardView

				autoFit = (AutoFitStyle.None == this.Layout.AutoFitStyle) || 
						( bandExtent >= 0 );

				if ( bandExtent < 0 )
					bandExtent = this.GetExtentLayout( );

				if ( this.AreColumnHeadersInSeparateLayoutArea )
				{
					#region AreColumnHeadersInSeparateLayoutArea

					int x = 0;
					int y = 0;
					int w = bandExtent;
					int h = this.PreferredHeaderLayoutSize.Height;

					Rectangle layoutHeaderRect = new Rectangle( x, y, w, h );

					LayoutContainerHeaderArea layoutHeaderArea = this.GetCachedLayoutContainerHeaderArea();

					layoutHeaderArea.cacheHeaderRect = autoFit;

					layoutHeaderArea.Initialize( this, layoutHeaderRect );

					this.HeaderLayoutManager.LayoutContainer( layoutHeaderArea, null );
					this.layoutItemDimensionsHeaderArea = this.gridBagHeaderLayoutManager.GetLayoutItemDimensions( layoutHeaderArea, null );

					#endregion // AreColumnHeadersInSeparateLayoutArea
				}

				int x2 = 0;
				int y2 = 0;
				int w2 = bandExtent;
				int h2 = this.PreferredRowLayoutSize.Height;

				Rectangle layoutCellRect = new Rectangle( x2, y2, w2, h2 );

				LayoutContainerCellArea layoutCellArea = this.GetCachedLayoutContainerCellArea();

				layoutCellArea.Initialize( this, layoutCellRect );

				this.RowLayoutManager.LayoutContainer( layoutCellArea, null );
				this.layoutItemDimensionsCellArea = this.gridBagRowLayoutManager.GetLayoutItemDimensions( layoutCellArea, null );

				#endregion // Not CardView
			}
				
			#region Common
			
			visibleColumns = this.GetLayoutVisibleColumns( onlyTopLevelGroups );

			if ( null == this.layoutOrderedVisibleColumnHeaders )
				this.layoutOrderedVisibleColumnHeaders = new HeadersCollection( visibleColumns.Length );

			if ( null == this.layoutOrderedVisibleColumnHeadersVertical )
				this.layoutOrderedVisibleColumnHeadersVertical = new HeadersCollection( visibleColumns.Length );

			this.layoutOrderedVisibleColumnHeaders.InternalClear();
			this.layoutOrderedVisibleColumnHeadersVertical.InternalClear( );
				
			Infragistics.Win.Utilities.SortMerge( visibleColumns, 
				new UltraGridBand.LayoutColumnPositionComparer( true ) );
			for ( i = 0; i < visibleColumns.Length; i++ )
			{
				this.layoutOrderedVisibleColumnHeaders.InternalAdd( visibleColumns[i].Header );
			}
				
			Infragistics.Win.Utilities.SortMerge( visibleColumns, 
				new UltraGridBand.LayoutColumnPositionComparer( false ) );
				
			for ( i = 0; i < visibleColumns.Length; i++ )
			{
				this.layoutOrderedVisibleColumnHeadersVertical.InternalAdd( visibleColumns[i].Header );
			}


			// Do the same for group headers
			visibleGroups = this.GetLayoutVisibleGroups( onlyTopLevelGroups );

			if ( null == this.layoutOrderedVisibleGroupHeaders )
				this.layoutOrderedVisibleGroupHeaders = new HeadersCollection( visibleGroups.Length );

			this.layoutOrderedVisibleGroupHeaders.InternalClear();
				
			Infragistics.Win.Utilities.SortMerge( visibleGroups, 
				new UltraGridBand.LayoutGroupPositionComparer( true ) );
			for ( i = 0; i < visibleGroups.Length; i++ )
			{
				this.layoutOrderedVisibleGroupHeaders.InternalAdd( visibleGroups[i].Header );
			}
			
			for ( i = 0; i < this.Columns.Count; i++ )
			{
				UltraGridColumn column = this.Columns[i];

				if ( column.HasRowLayoutColumnInfo )
					column.RowLayoutColumnInfo.InternalSetSpansEntireLayoutHeight( false );
			}

			for ( i = 0; i < this.Groups.Count; i++ )
			{
				UltraGridGroup group = this.Groups[i];

				if ( group.HasRowLayoutGroupInfo )
					group.RowLayoutGroupInfo.InternalSetSpansEntireLayoutHeight( false );
			}

			Rectangle logicalLayoutBounds = LayoutUtility.GetLogicalGridBagLayoutRect( this.layoutItemDimensionsCellArea );

			for ( i = 0; i < visibleColumns.Length; i++ )
			{
				RowLayoutColumnInfo rlci = visibleColumns[i].RowLayoutColumnInfo;
				rlci.InternalSetSpansEntireLayoutHeight( rlci.SpanYResolved == logicalLayoutBounds.Height );
			}

			for ( i = 0; i < visibleColumns.Length; i++ )
			{
				Size cardLabelSize = visibleColumns[i].CardLabelSize;
			}

			this.BumpMajorRowHeightVersion();

			this.rowLayoutAutoSizeAutoHeightCacheVersion++;
			#endregion // Common
		}

		#endregion // CalcLayoutHelper
	
		#region LayoutOrderedVisibleColumnHeaders

		internal HeadersCollection LayoutOrderedVisibleColumnHeaders
		{
			get
			{
				this.VerifyRowLayoutCache();

				return this.layoutOrderedVisibleColumnHeaders;
			}
		}

		#endregion // LayoutOrderedVisibleColumnHeaders
	
		#region LayoutOrderedVisibleColumnHeadersVertical

		internal HeadersCollection LayoutOrderedVisibleColumnHeadersVertical
		{
			get
			{
				this.VerifyRowLayoutCache();

				return this.layoutOrderedVisibleColumnHeadersVertical;
			}
		}

		#endregion // LayoutOrderedVisibleColumnHeadersVertical
	
		#region GetLayoutRowHeight
		
		internal int GetLayoutRowHeight( bool minimum )
		{
			this.VerifyRowLayoutCache( );

			// Get either the minimum size or the preferred layout height.
			//
			int layoutHeight = minimum ? this.MinimumRowLayoutSize.Height : this.PreferredRowLayoutSize.Height;

			if ( 0 == layoutHeight )
			{
				// The minimum row height can be overridden while creating the row set.
				//
				int overrideMinRowHeight = this.OverrideMinRowHeight;
				if ( overrideMinRowHeight > 0 )
					layoutHeight = overrideMinRowHeight ;
				else
					layoutHeight = this.CalcMinRowHeight( );
			}

			// If cell spacing is 0 and border styles can be merged, then we don't want
			// to add the extra padding. This is because when the borders are merged
			// the extra border gets shaved off.
			//
			if ( this.CellSpacingResolved > 0 ||
				! this.Layout.CanMergeAdjacentBorders( this.BorderStyleRowResolved, 
				this.BorderStyleCellResolved ) )
			{
				// The border thickness is doubled because it is drawn twice by the row area 
				// border and the row border.
				//
				layoutHeight += 2 * this.Layout.GetBorderThickness( this.BorderStyleRowResolved );
			}

			return layoutHeight;
		}
		#endregion

		internal static double ArrSum(double[] arr, int startIndex, int len)
		{
			double val=0;
			for (int i=startIndex;arr!=null && i<arr.Length && i<(startIndex+len);i++)
				val+= arr[i];
			return val;
		}

		internal static int ArrSum(int[] arr)
		{
			return ArrSum(arr, 0, arr.Length);
		}

		internal static int ArrSum(int[] arr, int startIndex, int len)
		{
			int val=0;
			for (int i=startIndex;arr!=null && i<arr.Length && i<(startIndex+len);i++)
				val+= arr[i];
			return val;
		}
		
		#region GetLayoutResizeItems
		internal void GetLayoutResizeItems( UIElement elem, ref ILayoutItem resizeItem,
			System.Drawing.Size containerSize, out Infragistics.Win.Layout.GridBagLayoutManager gridBagLM, out Size preferredLayoutSize, 
			out Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection preferredItemDims, 
			out Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection actualItemDims,
			bool recalcPreferredItemDims )
		{
			preferredLayoutSize = Size.Empty;
			gridBagLM = null;
			preferredItemDims = null;
			actualItemDims = null;

			if ( ! ( resizeItem is HeaderBase
				|| resizeItem is UltraGridColumn
				|| resizeItem is RowAutoSizeLayoutManagerHolder.CellLayoutItem
				|| resizeItem is GroupLayoutItemBase ) )
			{
				return;
			}
			
			ILayoutItem layoutItem = null == elem ? null : this.GetLayoutItemFromElem( elem, out gridBagLM, resizeItem );

			// Figure out the preffered size being used for layout.
			// 
			if ( null != layoutItem && null != gridBagLM )
			{				
				resizeItem = layoutItem;

				// Since this method may be called when row layout is not regenerated, use
				// GetCachedLayoutContainerCalcSize.
				//
				preferredLayoutSize = gridBagLM.CalculatePreferredSize( this.GetCachedLayoutContainerCalcSize(), null );

				// Calculate preferredItemDims the same way as actualItemDims is calculated.
				// 
				preferredItemDims = gridBagLM.GetLayoutItemDimensions( 
					new LayoutContainerCalcSize( preferredLayoutSize ), null );					
			}
			else if ( resizeItem is HeaderBase && this.AreColumnHeadersInSeparateLayoutArea )
			{
				gridBagLM = this.gridBagHeaderLayoutManager;

				Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection layoutHeaderInfo =
					this.LayoutItemDimensionsHeaderArea;

				preferredItemDims = preferredItemDims = layoutHeaderInfo;
				actualItemDims = layoutHeaderInfo;

				preferredLayoutSize = this.PreferredHeaderLayoutSize;
			}
			else
			{
				gridBagLM = this.gridBagRowLayoutManager;

				Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection layoutRowInfo =
					this.LayoutItemDimensionsCellArea;

				preferredItemDims = preferredItemDims = layoutRowInfo;
				actualItemDims = layoutRowInfo;

				preferredLayoutSize = this.PreferredRowLayoutSize;
			}

			if ( recalcPreferredItemDims && null != gridBagLM )
			{
				preferredLayoutSize = gridBagLM.CalculatePreferredSize( this.GetCachedLayoutContainerCalcSize(), null );

				preferredItemDims = gridBagLM.GetLayoutItemDimensions( new LayoutContainerCalcSize( preferredLayoutSize ), null );

				actualItemDims = null;
			}

			if ( 0 == containerSize.Width ) containerSize.Width = preferredLayoutSize.Width;
			if ( 0 == containerSize.Height ) containerSize.Height = preferredLayoutSize.Height;


			// If there is a significant difference in the container size then might as
			// well recalculate the ones we've used for actual. Who knows... We may
			// loose some precision on the min/max range. Just to be safe always
			// refresh the layout if there is a large difference. Note that this will
			// affect column width calculations. Suppose we are suppose to use 100 but now
			// there is only 60 pixels. Scaling the layout down to this size will result
			// in some of the items getting smaller than they can be but the rest of the
			// items will get assigned their minumum seize all of which will bring
			// the total width of the layout over the total available size at which point
			// it will get scrolled.
			// 
			if ( Math.Abs( containerSize.Width - preferredLayoutSize.Width ) > 10
				|| Math.Abs( containerSize.Height - preferredLayoutSize.Height ) > 10
				|| null == actualItemDims )
			{
				actualItemDims = gridBagLM.GetLayoutItemDimensions( new LayoutContainerCalcSize( containerSize ), null );
			}
		}
		#endregion // GetLayoutResizeItems

		#region GetLayoutItemMaxSize
		private static System.Drawing.Size GetLayoutItemMaxSize( ILayoutItem item )
		{
			System.Drawing.Size maxSize = new System.Drawing.Size( 0, 0 );

			if ( item is ColumnHeader )
			{
				maxSize = ((ColumnHeader)item).MaximumSize;
			}
			else if ( item is UltraGridColumn )
			{
				maxSize = ((UltraGridColumn)item).MaximumSize;
			}

			return maxSize;
		}
		#endregion // GetLayoutItemMaxSize

		#region GetLayoutItemResizeRange

		internal void GetLayoutItemResizeRange( ILayoutItem resizeItem,
			System.Drawing.Size containerSize, ref int minWidth, ref int maxWidth,
			ref int minHeight, ref int maxHeight )
		{
			GetLayoutItemResizeRange( null, resizeItem, containerSize, ref minWidth, ref maxWidth, ref minHeight, ref maxHeight );
		}

		internal void GetLayoutItemResizeRange( UIElement elem, ILayoutItem resizeItem,
			System.Drawing.Size containerSize, ref int minWidth, ref int maxWidth,
			ref int minHeight, ref int maxHeight )
		{
			Size currSize;
			this.GetLayoutItemResizeRange( elem, resizeItem, containerSize, 
				ref minWidth, ref maxWidth, ref minHeight, ref maxHeight, out currSize );
		}

		internal void GetLayoutItemResizeRange( UIElement elem, ILayoutItem resizeItem,
			System.Drawing.Size containerSize, ref int minWidth, ref int maxWidth,
			ref int minHeight, ref int maxHeight, out Size currSize )
		{
			currSize = Size.Empty;
			minWidth = 0;
			maxWidth = 0;
			minHeight = 0; 
			maxHeight = 0;

			Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection preferredItemDims;
			Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection actualItemDims;

			Infragistics.Win.Layout.GridBagLayoutManager gridBagLM;
			Size preferredLayoutSize;

			this.GetLayoutResizeItems( elem, ref resizeItem, containerSize, out gridBagLM, 
				out preferredLayoutSize,
				out preferredItemDims,
				out actualItemDims, false );

			if ( null == gridBagLM || null == preferredItemDims || null == actualItemDims
				|| null == resizeItem || ! actualItemDims.Exists( resizeItem ) )
				return;

			Infragistics.Win.Layout.GridBagLayoutItemDimensions resizeItemDims = actualItemDims[resizeItem];
			int resizeItemOriginX = resizeItemDims.OriginX;
			int resizeItemSpanX = resizeItemDims.SpanX;
			int resizeItemOriginY = resizeItemDims.OriginY;
			int  resizeItemSpanY = resizeItemDims.SpanY;

			// Figure out the max right endge of items that are before the subjet items.
			// Subject item's minWidth shouldn't go past it.
			// 
			int minItemsRightEnd = resizeItemDims.Bounds.Left + resizeItem.MinimumSize.Width;
			int minItemsBottomEnd = resizeItemDims.Bounds.Top  + resizeItem.MinimumSize.Height;

			// Always store current size of the layout item.
			//
			currSize = resizeItemDims.Bounds.Size;

			// Figure out maxWidth based on the maximum size of the other layout items.
			// 
			minWidth = resizeItem.MinimumSize.Width;
			minHeight = resizeItem.MinimumSize.Height;

			Size resizeItemMaxSize = GetLayoutItemMaxSize( resizeItem );

			// Initialize the max right and bottom edges to int.MaxValue when there is no
			// maximum size.
			//
			int currMaxWidth = resizeItemMaxSize.Width > 0 ?
				resizeItemDims.Bounds.Left + resizeItemMaxSize.Width :
				int.MaxValue;
			int currMaxHeight = resizeItemMaxSize.Height > 0 ?
				resizeItemDims.Bounds.Top + resizeItemMaxSize.Height :
				int.MaxValue;

			for ( int i = 0; i < gridBagLM.LayoutItems.Count; i++ )
			{
				ILayoutItem layoutItem = gridBagLM.LayoutItems[i];

				Infragistics.Win.Layout.GridBagLayoutItemDimensions itemBounds =
					actualItemDims.Exists( layoutItem ) ? actualItemDims[layoutItem] : null;

				if ( null == itemBounds )
					continue;

				int originX = itemBounds.OriginX;
				int spanX = itemBounds.SpanX;
				int originY = itemBounds.OriginY;
				int spanY = itemBounds.SpanY;

				Infragistics.Win.Layout.Insets insets = RowLayoutColumnInfo.GetItemInsetsHelper( layoutItem );
				System.Drawing.Size maxSize = GetLayoutItemMaxSize( layoutItem );

				

				if ( ( originX + spanX ) == ( resizeItemOriginX + resizeItemSpanX ) )
				{
					minItemsRightEnd = Math.Max( minItemsRightEnd,
						itemBounds.Bounds.Left + layoutItem.MinimumSize.Width + insets.Right );

					// Make sure we update max value in the if block and not outside the if block
					// since it may get out of sync with minItemsRightEnd since the items that
					// end at the current item may not be the items located directly under or over
					// the ones that constraint our maximum size.
					//
					if ( maxSize.Width > 0 )					
						currMaxWidth = Math.Min( currMaxWidth, itemBounds.Bounds.Left + maxSize.Width + insets.Right );
				}
				else if ( ( originX + spanX ) < ( resizeItemOriginX + resizeItemSpanX ) &&
					( originX + spanX ) > resizeItemOriginX )
				{
					minItemsRightEnd = Math.Max( minItemsRightEnd, itemBounds.Bounds.Right + insets.Right );
				}

				

				if ( ( originY + spanY ) == ( resizeItemOriginY + resizeItemSpanY ) )
				{
					minItemsBottomEnd = Math.Max( minItemsBottomEnd,
						itemBounds.Bounds.Top + layoutItem.MinimumSize.Height + insets.Bottom );

					if ( maxSize.Height > 0 )					
						currMaxHeight = Math.Min( currMaxHeight, itemBounds.Bounds.Top + maxSize.Height + insets.Bottom );
				}
				else if ( ( originY + spanY ) < ( resizeItemOriginY + resizeItemSpanY )
					&& ( originY + spanY ) > resizeItemOriginY )
				{
					minItemsBottomEnd = Math.Max( minItemsBottomEnd, itemBounds.Bounds.Bottom + insets.Bottom );
				}
			}

			Infragistics.Win.Layout.Insets resizeItemInsets = RowLayoutColumnInfo.GetItemInsetsHelper( resizeItem );

			minWidth = Math.Max( 0, minItemsRightEnd - resizeItemDims.Bounds.Left - resizeItemInsets.Right );
			minHeight = Math.Max( 0, minItemsBottomEnd - resizeItemDims.Bounds.Top - resizeItemInsets.Bottom );

			if ( currMaxWidth != int.MaxValue )
				maxWidth = currMaxWidth - resizeItemDims.Bounds.Left - resizeItemInsets.Right;

			if ( currMaxHeight != int.MaxValue )
				maxHeight = currMaxHeight - resizeItemDims.Bounds.Top - resizeItemInsets.Bottom;
		}

		#endregion // GetLayoutItemResizeRange

		#region GetLayoutItemPreferredSize
		
		internal static System.Drawing.Size GetLayoutItemPreferredSize( ILayoutItem item )
		{
			return item.PreferredSize;
		}
		#endregion // GetLayoutItemPreferredSize	
    
		#region SetLayoutItemPreferredSize
		
		internal void SetLayoutItemPreferredSize( ILayoutItem item, System.Drawing.Size size,
			bool modifyWidth, bool modifyHeight )
		{
			this.SetLayoutItemPreferredSize( item, size, modifyWidth, modifyHeight, false );
		}

		internal void SetLayoutItemPreferredSize( ILayoutItem item, System.Drawing.Size size,
			bool modifyWidth, bool modifyHeight, bool onlySetAutoFitAllColumnsOverrideSize )
		{
			UltraGridColumn column = null;

			if ( item is HeaderBase )
			{
				RowLayoutColumnInfo rlci = ((HeaderBase)item).RowLayoutColumnInfo;

				if ( ! modifyWidth )
				{
					size.Width = rlci.PreferredLabelSize.Width;
				}

				if ( ! modifyHeight )
				{
					size.Height = rlci.PreferredLabelSize.Height;
				}

				// Store the the preferred sizes in the override properties not
				// the resolved ones so the changed sizes persist across layout
				// changes.
				//
				if ( onlySetAutoFitAllColumnsOverrideSize )
				{
					rlci.autoFitAllColumns_preferredLabelSizeOverride = size;
				}
				else
				{
					rlci.PreferredLabelSize = size;
				}

				// If headers are in a separate layout area, then we need
				// to set the cell size as well.
				if ( this.AreColumnHeadersInSeparateLayoutArea )
				{
					Size preferredCellSize = rlci.PreferredCellSize;

					if ( this.CardView )
					{
						// vertical if card view, horizontal otherwise
						if ( modifyHeight && preferredCellSize.Height > size.Height )
							// adjust the resolved PreferredCellSize if the size is too small.
							preferredCellSize.Height = size.Height;
					}
					else
					{
						if ( modifyWidth && preferredCellSize.Width > size.Width )
						// adjust the resolved PreferredCellSize if the size is too small.
						preferredCellSize.Width = size.Width;
					}

					if ( onlySetAutoFitAllColumnsOverrideSize )
					{
						rlci.autoFitAllColumns_preferredCellSizeOverride = preferredCellSize;
					}
					else
					{
						rlci.PreferredCellSize = preferredCellSize;
					}
				}
			}
			else if ( item is UltraGridColumn )
			{
				column = (UltraGridColumn)item;

				if ( ! modifyWidth )
				{
					size.Width = column.RowLayoutColumnInfo.PreferredCellSize.Width;
				}

				if ( ! modifyHeight )
				{
					size.Height = column.RowLayoutColumnInfo.PreferredCellSize.Height;
				}

				if ( onlySetAutoFitAllColumnsOverrideSize )
				{
					column.RowLayoutColumnInfo.autoFitAllColumns_preferredCellSizeOverride = size;
				}
				else
				{
					column.RowLayoutColumnInfo.PreferredCellSize = size;
				}

				// If the headers area has a separate layout area, then we need to
				// set the label size.
				if ( this.AreColumnHeadersInSeparateLayoutArea )
				{
					Size preferredLabelSize = column.RowLayoutColumnInfo.PreferredLabelSize;

					if ( this.CardView )
					{
						// vertical if card view, horizontal otherwise
						if ( modifyHeight && preferredLabelSize.Height > size.Height )
						{
							// adjust the resolved PreferredLabelSize if the size is too small.
							preferredLabelSize.Height = size.Height;
						}
					}
					else
					{
						if ( modifyWidth && preferredLabelSize.Width > size.Width )
						{
							// adjust the resolved PreferredLabelSize if the size is too small.
							preferredLabelSize.Width = size.Width;
						}
					}

					if ( onlySetAutoFitAllColumnsOverrideSize )
					{
						column.RowLayoutColumnInfo.autoFitAllColumns_preferredLabelSizeOverride = preferredLabelSize;
					}
					else
					{
						column.RowLayoutColumnInfo.PreferredLabelSize = preferredLabelSize;
					}
				}
			}
			else if ( item is RowAutoSizeLayoutManagerHolder.CellLayoutItem )
			{
				RowAutoSizeLayoutManagerHolder.CellLayoutItem cellLI = (RowAutoSizeLayoutManagerHolder.CellLayoutItem)item;
				
				// NOTE: We only need to store height resolved cell size. Width resolved cell size
				// would be the same as the column's resolved cell size. So we are intentionally
				// not storing the width resolved cell size since Column's RowLayoutColumnInfo
				// will contribute to the calculation. 
				// 
				if ( modifyHeight )
				{
					Size resolvedPreferredSize = cellLI.PreferredSizeOverride;
					resolvedPreferredSize.Height = size.Height;
					cellLI.PreferredSizeOverride = resolvedPreferredSize;
				}

				// Store this in the column's resolved cell size.
				// 
				if ( modifyWidth )
				{
					Size resolvedPreferredSize = cellLI.Column.RowLayoutColumnInfo.PreferredCellSize;
					resolvedPreferredSize.Width = size.Width;
					cellLI.Column.RowLayoutColumnInfo.PreferredCellSize = resolvedPreferredSize;
				}
			}
		}
		#endregion // SetLayoutItemPreferredSize

		#region GetLayoutItemFromElem
	
		internal Infragistics.Win.Layout.ILayoutItem GetLayoutItemFromElem( UIElement elem, 
			out Infragistics.Win.Layout.GridBagLayoutManager gridBagLayoutManager, 
			Infragistics.Win.Layout.ILayoutItem layoutItem )
		{
			gridBagLayoutManager = null;

			Infragistics.Win.Layout.LayoutManagerBase layoutManager = null;

			if ( null == layoutManager )
			{
				// Get the row from the row cell area element the element is in.
				//
				RowCellAreaUIElementBase rowCellAreaUIElement = 
					(RowCellAreaUIElementBase)elem.GetAncestor( typeof ( RowCellAreaUIElementBase ) );
				UltraGridRow row = null == rowCellAreaUIElement ? null : rowCellAreaUIElement.Row;

				if ( null != row )
				{
					if ( RowSizing.Sychronized != row.Band.RowSizingResolved )
					{	
						RowAutoSizeLayoutManagerHolder temp_holder = row.RowAutoSizeLayoutManagerHolder;
					}
					layoutManager = row.LayoutManager;
				}
			}

			if ( null == layoutManager )
			{
				BandHeadersUIElement bandHeadersUIElement = (BandHeadersUIElement)elem.GetAncestor( typeof ( BandHeadersUIElement ) );

				if ( null != bandHeadersUIElement && null != bandHeadersUIElement.Band )
				{
					layoutManager = bandHeadersUIElement.Band.HeaderLayoutManager;
				}
			}

			if ( null == layoutManager )
			{
				SummaryFooterUIElement summaryFooterUIElement = (SummaryFooterUIElement)elem.GetAncestor( typeof ( SummaryFooterUIElement ) );

				if ( null != summaryFooterUIElement )
				{
					layoutManager = null != summaryFooterUIElement.SummaryDisplayAreaContext 
						? GetSummaryLayoutManager( summaryFooterUIElement.SummaryDisplayAreaContext )
						: this.SummaryLayoutManager;
						
				}
			}

			layoutItem = null == layoutManager ? null : LayoutUtility.GetAssociatedLayoutItem( layoutManager, elem, layoutItem );

			gridBagLayoutManager = layoutManager as Infragistics.Win.Layout.GridBagLayoutManager;
			return layoutItem;
		}
		#endregion // GetLayoutItemFromElem

		#region SetAutoFitColumnsPreferredSizeOverrides
		
		private void SetAutoFitColumnsPreferredSizeOverrides( Infragistics.Win.Layout.GridBagLayoutManager gblm,
			Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection itemDims, ILayoutItem exception,
			bool modifyWidth, bool modifyHeight, bool onlySetAutoFitAllColumnsOverrideSize )
		{
			foreach ( ILayoutItem item in gblm.LayoutItems )
			{
				if ( item == exception )
					continue;

				Infragistics.Win.Layout.GridBagLayoutItemDimensions gbid =
					itemDims.Exists( item ) ? itemDims[item] : null;

				UltraGridColumn column = RowLayoutColumnInfo.GetColumnFromLayoutItem( item );

				RowLayoutColumnInfo rlci = null == column ? null : column.RowLayoutColumnInfo;

				// Call the refactored out method for setting the label and the cell size.
				//
				if ( null != rlci && null != gbid )
					SetLayoutItemPreferredSize( item, gbid.Bounds.Size, modifyWidth, modifyHeight,
						onlySetAutoFitAllColumnsOverrideSize );
			}
		}
		#endregion // SetAutoFitColumnsPreferredSizeOverrides

		#region ResizeLayoutItem

		internal void ResizeLayoutItem( Infragistics.Win.Layout.ILayoutItem resizeItem, System.Drawing.Size containerSize,
			System.Drawing.Point delta )
		{
			this.ResizeLayoutItem( null, resizeItem, containerSize, delta );
		}
		#endregion // ResizeLayoutItem
	}
}
