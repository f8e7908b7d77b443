/*
 * Resizes a band's row-layout items, either by a requested size change or by auto-sizing a column
 * to its content, and resolves several band settings from the band override, then the layout
 * override, then a default. ResizeLayoutItemHelper reads preferred and actual dimensions through
 * GetLayoutResizeItems and turns the requested change into new preferred sizes via
 * SetLayoutItemPreferredSize, repeating while AutoFitAllColumns stretches the layout.
 * AutoResizeLayoutItem measures the items that share the column's right edge and applies their
 * widths directly or through ResizeLayoutItemHelper. Both suppress row-layout cache verification
 * and designer notifications until a finally block, and raise the Before/After
 * RowLayoutItemResized events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;
using System.Xml.Serialization;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Layout;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
    #region UltraGridBand
    /// <summary>
    /// Represents a layout or structure of data cells, headers, summaries, and other cells that are displayed at a given level. A reference to a specific  UltraGridBand object is exposed by the Band property of each Column object in a Columns  collection. It can also be returned by using  the array syntax on the Bands  collection (avail. in UltraGridLayout). For example, Me.UltraGrid1.DisplayLayout.Bands(0) returns the first  band in the grid.
    /// </summary>
	public partial class UltraGridBand : KeyedSubObjectBase
        , ISelectionStrategyProvider, ISerializable, Infragistics.Win.Layout.ILayoutGroup
	{
        #region Band Properties

        #region RowLayoutCellNavigationVerticalResolved
        
        /// <summary>
        /// Resolves vertical cell navigation in a row layout. The band override wins unless it is
        /// Default, then the layout override is used, and Snaking is used when both are Default or
        /// absent.
        /// </summary>
        internal RowLayoutCellNavigation RowLayoutCellNavigationVerticalResolved
        {
            get
            {
                RowLayoutCellNavigation nav = this.HasOverride ? this.overrideObj.RowLayoutCellNavigationVertical : RowLayoutCellNavigation.Default;

                if ( RowLayoutCellNavigation.Default == nav )
                {
                    if ( this.layout.HasOverride )
                        nav = this.layout.Override.RowLayoutCellNavigationVertical;

                    if ( RowLayoutCellNavigation.Default == nav )
                        nav = RowLayoutCellNavigation.Snaking;
                }

                return nav;
            }
        }
        #endregion // RowLayoutCellNavigationVerticalResolved

        #endregion // Band Properties

        #region Methods

        #region ReSize

        #region ResizeLayoutItem

        /// <summary>
        /// Core resize routine. When itemTargetSize is not empty it is the absolute size wanted for
        /// resizeItem; otherwise delta is added to the item's current actual size. Only the
        /// dimensions flagged by modifyWidthDimension and modifyHeightDimension change.
        /// raiseResizeNotification decides whether the Before/After grid events fire, and a Before
        /// handler may cancel the resize or replace the target.
        /// </summary>
        internal void ResizeLayoutItemHelper( UIElement elem, ILayoutItem resizeItem,
            Size containerSize, Size itemTargetSize, Point delta, bool raiseResizeNotification,
            bool modifyWidthDimension, bool modifyHeightDimension )
        {
            // Nothing can change when neither dimension may be modified, so the method returns
            // before any event is raised.
            if ( !modifyHeightDimension && !modifyWidthDimension )
                return;

            // origItemDims receives the item dimensions at the preferred layout size and
            // newItemDims those at the actual container size; the distribution loop below scales
            // between the two.
            GridBagLayoutItemDimensionsCollection origItemDims = null,
                newItemDims = null;
            GridBagLayoutManager layoutManager = null;
            
            Size origContainerSize; 

            // Passing false keeps the cached dimensions, so this first read reflects the layout as
            // it is currently displayed.
            this.GetLayoutResizeItems( elem, ref resizeItem, containerSize, out layoutManager, 
                out origContainerSize, out origItemDims, out newItemDims, false );

            // With synchronized row heights, every item's current actual height is first written
            // into its preferred height. The layout is then invalidated and the dimensions are
            // re-read with freshly computed preferred dims, so the height change starts from what
            // is on screen rather than from older preferred heights.
            if ( modifyHeightDimension && this.synchronizedRowHeight > 0 )
            {
                this.SetAutoFitColumnsPreferredSizeOverrides(
                    layoutManager, newItemDims, null, false, true, false );

                layoutManager.InvalidateLayout( );

                this.GetLayoutResizeItems( elem, ref resizeItem, containerSize, out layoutManager, 
                    out origContainerSize, out origItemDims, out newItemDims, true ); 

                // Runs after the preferred heights are rewritten and before the resize item's own
                // size is changed.
                this.ResizeRow( null, 0, false );
            }
            
            // Stop quietly when the element maps to no grid-bag manager or the item has no
            // dimensions in the actual layout; no event has been raised at this point.
            if ( null == layoutManager || null == origItemDims 
                || null == newItemDims  || null == resizeItem
                || !newItemDims.Exists( resizeItem ) )
                return;

            // The origin and span captured here stay fixed for every pass. Other items are matched
            // against this original right and bottom edge even after origCellDim is refreshed
            // inside the loop.
            GridBagLayoutItemDimensions origCellDim = newItemDims[resizeItem];

            int origOriginX = origCellDim.OriginX, origSpanX = origCellDim.SpanX,
                origOriginY = origCellDim.OriginY, origSpanY = origCellDim.SpanY;

            Size origCellElementSize = origCellDim.Bounds.Size;

            // Example: an actual width of 80 and a delta.X of 15 give a target width of 95.
            if ( itemTargetSize.IsEmpty )
            {
                itemTargetSize.Width = origCellElementSize.Width + delta.X;
                itemTargetSize.Height = origCellElementSize.Height + delta.Y;
            }

            // An unmodified dimension keeps its current size, so a stray delta cannot leak into
            // it.
            if ( !modifyWidthDimension )
                itemTargetSize.Width = origCellElementSize.Width;

            if ( !modifyHeightDimension )
                itemTargetSize.Height = origCellElementSize.Height;


            UltraGridLayout layout = this.Layout;

            UltraGrid grid = layout.Grid as UltraGrid;
            if ( null != grid && raiseResizeNotification )
            {
                // Handlers see the current size and the proposed size. Cancel aborts before any
                // state has been touched, and NewSize replaces the target.
                BeforeRowLayoutItemResizedEventArgs args = new BeforeRowLayoutItemResizedEventArgs( resizeItem, origCellElementSize, itemTargetSize );
                grid.FireEvent( GridEventIds.BeforeRowLayoutItemResized, args );
                if ( args.Cancel )
                    return;

                itemTargetSize = args.NewSize;
            }


            UltraGridBase gridBase = layout.Grid;
            // The designer flag is remembered so the finally block restores its earlier value
            // instead of simply turning it back on.
            bool origDesignerChangeNotificationsDisabled = null != gridBase && gridBase.DesignerChangeNotificationsDisabled;
            if ( null != gridBase )
                gridBase.DesignerChangeNotificationsDisabled = true;

            // Set this flag here so that the calls to GetLayoutResizeItems below
            // do not result in re-verification of the row layout caches.
            //
            this.dontVerifyRowLayoutCache = true;

            try
            {
                // This copy of the requested size is what every pass aims for. itemTargetSize
                // itself is passed unchanged to the After event.
                Size myRealOrigCellElementSize = itemTargetSize;
            
                bool autoFitAllColumns = layout.AutoFitAllColumns;

                // With AutoFitAllColumns the layout stretches items to fill the container, so a
                // single preferred-size change does not give the requested actual width. Up to 20
                // passes are made, each measuring the gap that remains. Height-only resizes and
                // resizes without auto-fit use one pass.
                int numIterations = modifyWidthDimension && autoFitAllColumns ? 20 : 1;
                // Deltas are measured in actual pixels. Example: a target of 95 against an actual
                // width of 80 gives a targetWidthDelta of 15.
                int targetWidthDelta = modifyWidthDimension 
                    ? myRealOrigCellElementSize.Width - origCellDim.Bounds.Width : 0;
                int targetHeightDelta = modifyHeightDimension 
                    ? myRealOrigCellElementSize.Height - origCellDim.Bounds.Height : 0;

                for ( int itr = 0; itr < numIterations; itr++ )
                {
                    // oldItemDims holds the dimensions from before this pass recalculates them,
                    // and the distribution loop measures each item against them.
                    GridBagLayoutItemDimensionsCollection oldItemDims = newItemDims;
                    // Later passes re-read the layout with preferred dims recomputed (the true
                    // argument), so the preferred sizes set in the previous pass take effect.
                    if ( itr > 0 )
                    {
                        layoutManager.InvalidateLayout( );
                        
                        this.GetLayoutResizeItems( elem, ref resizeItem, containerSize, out layoutManager, 
                            out origContainerSize, out origItemDims, out newItemDims, true );

                        // Auto-fit copies every item's current actual width into its auto-fit
                        // override size and then re-reads the layout, so the next delta is
                        // measured against the widths the grid actually shows.
                        if ( autoFitAllColumns )
                        {
                            this.SetAutoFitColumnsPreferredSizeOverrides(
                                layoutManager, newItemDims, null, true, false, true );

                            layoutManager.InvalidateLayout( );

                            this.GetLayoutResizeItems( elem, ref resizeItem, containerSize, out layoutManager, 
                                out origContainerSize, out origItemDims, out newItemDims, true );
                        }

                        origCellDim = newItemDims[resizeItem];
                        
                        // Stop once the item reaches the requested width, or on the final pass,
                        // which only re-measures and makes no further change.
                        if ( myRealOrigCellElementSize.Width == origCellDim.Bounds.Width 
                            || 1 + itr == numIterations )
                            break;

                        // If the last pass left the gap unchanged, the delta is doubled to push
                        // harder. Example: a target of 200 that is still at 180 after a pass with
                        // delta 20 gets a delta of 40 in the next pass.
                        int newTargetWidthDelta = myRealOrigCellElementSize.Width - origCellDim.Bounds.Width;
                        if ( newTargetWidthDelta == targetWidthDelta )
                                newTargetWidthDelta = targetWidthDelta * 2;

                        // Height deltas are re-measured as well, although only the width decides
                        // when the iteration stops.
                        targetWidthDelta = modifyWidthDimension ? newTargetWidthDelta : 0;
                        targetHeightDelta = modifyHeightDimension ? myRealOrigCellElementSize.Height - origCellDim.Bounds.Height : 0;
                    }

                    // we distribute the width delata for all the columns proportionally. 
                    for ( int i = 0; i < layoutManager.LayoutItems.Count; i++ )
                    {
                        ILayoutItem item = layoutManager.LayoutItems[i];
                        // Items missing from the previous dimensions are not part of the actual
                        // layout and are left alone.
                        GridBagLayoutItemDimensions currentItemDim =  oldItemDims.Exists( item ) ? oldItemDims[item] : null;

                        if ( null != currentItemDim )
                        {
                            int currentOriginX = currentItemDim.OriginX, currentSpanX = currentItemDim.SpanX,
                                currentOriginY = currentItemDim.OriginY, currentSpanY = currentItemDim.SpanY;

                            float widthScale = 1.0f, heightScale = 1.0f;

                            // width and height come from the preferred-size layout, while
                            // currentWidth and currentHeight come from the actual layout.
                            Size elemSize = origItemDims[ item ].Bounds.Size, currentElementSize = currentItemDim.Bounds.Size;
                            int width = elemSize.Width, height = elemSize.Height, 
                                currentWidth = currentElementSize.Width,
                                currentHeight = currentElementSize.Height;
                            
                            // The scale turns an actual-pixel delta into preferred-size units.
                            // Example: preferred 100, actual 150 and delta 30 give a scale of
                            // 0.667, so the new preferred width is 100 + 20 = 120.
                            if ( width != currentWidth )
                                widthScale = (float)width / (float)currentWidth;

                            // Heights use the same conversion. The scale stays 1 when both layouts
                            // agree on the size.
                            if ( height != currentHeight )
                                heightScale = (float)height / (float)currentHeight;

                            // Update the items that share the boundary of the item being resized
                            // along the dimension being resized.
                            //
                            bool shouldCalculateAndSetPref_Width = 
                                ( 0 != targetWidthDelta ) && 
                                ( currentOriginX + currentSpanX == origOriginX + origSpanX );
                            // Only items whose bottom edge lines up with the resized item's
                            // original bottom edge get a new preferred height, so the items
                            // stacked above it keep their size.
                            bool shouldCalculateAndSetPref_Height = 
                                ( 0 != targetHeightDelta ) && 
                                ( currentOriginY + currentSpanY == origOriginY + origSpanY );
                            if ( shouldCalculateAndSetPref_Width || shouldCalculateAndSetPref_Height )
                            {
                                // The item's own current preferred size is the starting point, so
                                // a growing delta never shrinks it and a shrinking delta never
                                // grows it.
                                Size prefSize = UltraGridBand.GetLayoutItemPreferredSize( item );

                                Size minSize = item.MinimumSize;

                                // For a positive delta the larger of the current preference and
                                // the scaled target wins. For a negative delta the smaller one
                                // wins. The result is then clamped up to the item's minimum width.
                                if ( shouldCalculateAndSetPref_Width )
                                {
                                    // targetWidthDelta can be negative.
                                    if ( 0 <= targetWidthDelta )
                                        prefSize.Width = Math.Max(
                                        prefSize.Width, (int)( width + targetWidthDelta *widthScale ) );
                                    else
                                        prefSize.Width = Math.Min(
                                        prefSize.Width, (int)( width + targetWidthDelta * widthScale ) );

                                    if ( prefSize.Width < minSize.Width )
                                        prefSize.Width = minSize.Width;
                                }
                                // Heights follow the same rule, including the clamp to the minimum
                                // height.
                                if ( shouldCalculateAndSetPref_Height )
                                {
                                    // targetHeightDelta can be negative.
                                    if ( 0 <= targetHeightDelta )
                                        prefSize.Height = Math.Max(
                                        prefSize.Height, (int)( height + targetHeightDelta *heightScale ) );
                                    else
                                        prefSize.Height = Math.Min(
                                        prefSize.Height, (int)( height + targetHeightDelta * heightScale ) );

                                    if ( prefSize.Height < minSize.Height )
                                        prefSize.Height = minSize.Height;
                                }

                                // Only the flagged dimensions are written.
                                // SetLayoutItemPreferredSize fills the other dimension from the
                                // stored preference and keeps label and cell sizes in step when
                                // headers have their own layout area.
                                SetLayoutItemPreferredSize( item, prefSize,
                                    shouldCalculateAndSetPref_Width, shouldCalculateAndSetPref_Height );
                            }
                        }
                    }
                }

                // origContainerSize is the preferred layout size returned by the most recent
                // GetLayoutResizeItems call. Comparing it with the freshly computed preferred size
                // shows how much the whole layout grew or shrank.
                Size origPreferredSize = origContainerSize;
                Size newPreferredSize = layoutManager.CalculatePreferredSize(
                    this.GetCachedLayoutContainerCalcSize( ), null );

                // if this is a card view, get the newer label size.
                //
                if ( this.CardView )
                {                    
                    // In card view, an explicitly set and sizable label width absorbs the change
                    // in preferred width. Example: a preferred width going from 300 to 320 adds 20
                    // to LabelWidth.
                    if ( this.CardSettings.LabelWidth > 0 && this.CardSettings.AllowLabelSizing )
                        this.CardSettings.LabelWidth += newPreferredSize.Width - origPreferredSize.Width;
                }
                else
                {
                    // If the element being modified belongs to a row then
                    // adjust row's height as well.
                    //
                    if ( modifyHeightDimension && null != elem )
                    {
                        // The row's height follows only when the resized element sits inside a
                        // row's cell area.
                        RowCellAreaUIElementBase ptr = (RowCellAreaUIElementBase)
                            elem.GetAncestor( typeof( RowCellAreaUIElementBase ) );
                        UltraGridRow row = null != ptr ? ptr.Row : null;

                        if ( null != row )
                        {
                            RowSizing rowSizing = this.RowSizingResolved;

                            // if we're synchronized there's no sense in resizing
                            // the row height because row height is dependant
                            // on the calculated row height when synchronized.
                            //
                            if ( RowSizing.Sychronized != rowSizing )
                            {
                                // A row whose height was never set by hand simply recalculates. A
                                // manually sized row grows by the change in preferred height
                                // unless row sizing is Fixed. Example: preferred height 40
                                // becoming 55 on a 60-pixel manual row gives 75.
                                if ( !row.heightSetManually )
                                {
                                    row.InternalDirtyRowHeight();
                                }
                                else if ( RowSizing.Fixed != rowSizing )
                                {
                                    // Increase the Height by the same amount as
                                    // the preferred height changed.
                                    //
                                    row.Height += newPreferredSize.Height - origPreferredSize.Height;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // The flag is reset and designer notifications are restored even when a handler or
                // a layout call throws.
                this.dontVerifyRowLayoutCache = false;

                if ( null != gridBase )
                    gridBase.DesignerChangeNotificationsDisabled = origDesignerChangeNotificationsDisabled;
            }

            // The After event reports the requested target size, which may differ from the size
            // the item actually reached.
            if ( null != grid && raiseResizeNotification )
            {
                grid.FireEvent( GridEventIds.AfterRowLayoutItemResized,
                    new AfterRowLayoutItemResizedEventArgs( resizeItem, RowLayoutItemResizeType.SizeChange, itemTargetSize ) );
            }
        }

        /// <summary>
        /// Drag entry point in which the delta alone decides which dimensions change. Example: a
        /// delta of (5, 0) resizes only the width, and (0, 0) returns without doing anything.
        /// </summary>
        internal void ResizeLayoutItem( UIElement elem, ILayoutItem resizeItem,
            Size containerSize, Point delta )
        {
            this.ResizeLayoutItemHelper( elem, resizeItem, containerSize, Size.Empty, delta, 
                true, 0 != delta.X, 0 != delta.Y );
        }

        #endregion // ResizeLayoutItem

        #region AutoResizeLayoutItem

        /// <summary>
        /// Auto-sizes the width of a column's cell or header item to its content. It works on the
        /// cell layout area and, when headers have their own area, on the header area too,
        /// measuring every visible item whose right edge matches the column's.
        /// </summary>
        internal void AutoResizeLayoutItem( ILayoutItem autoResizeItem, RowsCollection rowsContext,
            Size containerSize, UIElement elem )
        {
            // Hidden or null items are ignored, as are items that do not map to a column.
            if ( null == autoResizeItem || !autoResizeItem.IsVisible )
                return;

            UltraGridColumn column = null;
            if ( autoResizeItem is UltraGridColumn )
                column = (UltraGridColumn)autoResizeItem;
            else if ( autoResizeItem is ColumnHeader )
                column = ((ColumnHeader)autoResizeItem).Column;

            if ( null == column )
                return;

            // The caches are verified now because dontVerifyRowLayoutCache is set below, and reads
            // made after that would not refresh them.
            this.VerifyRowLayoutCache( );

            bool anyChanges = false;
            
            UltraGridBase gridBase = this.Layout.Grid;

            GridBagLayoutItemDimensionsCollection origItemDims = null,
                newItemDims = null;
            GridBagLayoutManager layoutManager = null;
            
            Size origContainerSize; 

            this.GetLayoutResizeItems( elem, ref autoResizeItem, containerSize, out layoutManager, 
                out origContainerSize, out origItemDims, out newItemDims, false );

            // The item's actual dimensions; their size is what the Before event reports as the
            // current size.
            GridBagLayoutItemDimensions cellDim = newItemDims[autoResizeItem];
            
            Size origCellElementSize = cellDim.Bounds.Size;

            List<RowLayoutColumnInfoWidthHelper> widthHelpers = new List<RowLayoutColumnInfoWidthHelper>( );

            // A width of -1 marks a target that is not yet known. Without auto-fit it is replaced
            // by the widest auto-sized extent once that has been measured.
            Size targetCellElementSize = new Size( -1, origCellElementSize.Height );

            bool autoFitAllColumns = this.Layout.AutoFitAllColumns;

            UltraGrid grid = gridBase as UltraGrid;
            // With auto-fit the Before event fires up front with the unknown width. Without
            // auto-fit it fires later, once the target width is known.
            if ( null != grid && autoFitAllColumns )
            {
                BeforeRowLayoutItemResizedEventArgs e1 = new BeforeRowLayoutItemResizedEventArgs( autoResizeItem, origCellElementSize, targetCellElementSize );
                grid.FireEvent( GridEventIds.BeforeRowLayoutItemResized, e1 );
                if ( e1.Cancel )
                    return;
            }

            bool dirglsvOrig = null != gridBase && gridBase.DesignerChangeNotificationsDisabled;
            if ( null != gridBase )
                gridBase.DesignerChangeNotificationsDisabled = true;

            // Cache re-verification is suppressed while preferred sizes are rewritten, and the
            // flag is cleared again in the finally block.
            this.dontVerifyRowLayoutCache = true;

            try
            {
                // Pass 0 handles cells and pass 1 handles headers. The header pass runs only when
                // headers are in a separate layout area.
                for ( int itr = 0; itr < 2; itr++ )
                {
                    bool isHeader = 1 == itr;
                    
                    // If column headers are not in a separate layout area then
                    // there is no need to do the same thing for column headers.
                    //
                    if ( isHeader && !this.AreColumnHeadersInSeparateLayoutArea )
                        continue;
                    
                    LayoutManagerBase itemsLayoutManager = isHeader
                        ? this.HeaderLayoutManager : this.RowLayoutManager;
                    GridBagLayoutItemDimensionsCollection layoutItemDims = isHeader
                        ? this.LayoutItemDimensionsHeaderArea : this.LayoutItemDimensionsCellArea;

                    if ( null == layoutItemDims )
                        continue;

                    // With separate areas, the column itself is the cell item and its Header is
                    // the header item. Otherwise the item passed in is used for both passes.
                    ILayoutItem columnItem;
                    if ( this.AreColumnHeadersInSeparateLayoutArea )
                        columnItem = isHeader ? (ILayoutItem)column.Header : column;
                    else
                        columnItem = autoResizeItem;

                    if ( !layoutItemDims.Exists( columnItem ) )
                        continue;

                    // int.MinValue means that no item has been measured yet; it is checked before
                    // the auto-fit resize.
                    int maxWidth = int.MinValue;

                    GridBagLayoutItemDimensions columnDim = layoutItemDims[ columnItem ];

                    // Loop through the layout items and compute autosizes of the items
                    // on the right hand end of the column being autosized.
                    // 
                    for ( int i = 0; i < itemsLayoutManager.LayoutItems.Count; i++ )
                    {
                        ILayoutItem headerItem = itemsLayoutManager.LayoutItems[i];

                        if ( null == headerItem || !layoutItemDims.Exists( headerItem ) || !headerItem.IsVisible )
                            continue;

                        GridBagLayoutItemDimensions headerItemDim = layoutItemDims[headerItem];

                        // skip this item if it's not on the right hand end of the column being
                        // autosized.
                        //
                        if ( columnDim.OriginX + columnDim.SpanX != headerItemDim.OriginX + headerItemDim.SpanX )
                            continue;

                        UltraGridColumn col = headerItem is UltraGridColumn
                            ? (UltraGridColumn)headerItem : headerItem is ColumnHeader
                            ? ((ColumnHeader)headerItem).Column : null;

                        if ( null == col )
                            continue;

                        // Items whose cell or label element is not positioned are skipped and
                        // contribute no width.
                        if ( ( headerItem is UltraGridColumn ) && !col.RowLayoutColumnInfo.ShouldPositionCellElement )
                            continue;

                        if ( ( headerItem is HeaderBase ) && !col.RowLayoutColumnInfo.ShouldPositionLabelElement )
                            continue;

                        bool isCell = headerItem is UltraGridColumn;
                        bool isHeaderObj = headerItem is ColumnHeader;

                        int autoSizedWidth = -1;

                        // The auto-size mode of the column being auto-sized, not the mode of the
                        // measured item's column, decides how every item is measured.
                        ColumnAutoSizeMode columnAutoSizeMode = column.AutoSizeModeResolved;
                                        
                        // SiblingRowsOnly measures the given rows only when a rows context exists;
                        // without one it falls through to the last branch.
                        if ( ColumnAutoSizeMode.SiblingRowsOnly == columnAutoSizeMode && null != rowsContext )
                        {
                            autoSizedWidth = col.PerformAutoResizeHelper( rowsContext, 0, false,
                                isHeaderObj, isCell );
                        }
                        else if ( columnAutoSizeMode == ColumnAutoSizeMode.AllRowsInBand )
                        {
                            autoSizedWidth = col.PerformAutoResizeHelper( null, 0, false,
                                isHeaderObj, isCell );
                        }
                        else if ( columnAutoSizeMode != ColumnAutoSizeMode.None )
                        {
                            autoSizedWidth = col.PerformAutoResizeHelper( null, -1, false,
                                isHeaderObj, isCell );
                        }

                        if ( autoSizedWidth > 0 )
                        {
                            // maxWidth tracks the rightmost auto-sized edge. Example: items at
                            // left 50 and left 0 auto-sized to 120 and 140 give edges of 170 and
                            // 140, so maxWidth is 170.
                            maxWidth = Math.Max( maxWidth,
                                headerItemDim.Bounds.Left + autoSizedWidth );
                            
                            RowLayoutColumnInfo info = col.RowLayoutColumnInfo;

                            // Auto-fit writes the new widths immediately because the iterative
                            // resize below must see them. Otherwise the widths are queued and
                            // applied only if the Before event is not cancelled.
                            if ( autoFitAllColumns )
                            {
                                if ( headerItem is ColumnHeader )
                                    info.PreferredLabelSize = 
                                        new Size( autoSizedWidth,
                                        info.PreferredLabelSize.Height );
                                else if ( headerItem is UltraGridColumn )
                                    info.PreferredCellSize = 
                                        new Size( autoSizedWidth,
                                        info.PreferredCellSize.Height );
                            }
                            else
                            {
                                if ( headerItem is ColumnHeader )
                                    widthHelpers.Add( new RowLayoutColumnInfoWidthHelper( false, info, autoSizedWidth ) );
                                else if ( headerItem is UltraGridColumn )
                                    widthHelpers.Add( new RowLayoutColumnInfoWidthHelper( true, info, autoSizedWidth ) );
                            }

                            anyChanges = true;
                        }
                    }

                    // This is the width the auto-sized item needs to reach the rightmost edge.
                    // Continuing the example with the column at left 50, it is 170 - 50 = 120.
                    int autoSizedItemWidth = maxWidth - columnDim.Bounds.Left;

                    if ( anyChanges && autoSizedItemWidth > targetCellElementSize.Width && !autoFitAllColumns )
                        targetCellElementSize = new Size( autoSizedItemWidth, targetCellElementSize.Height );

                    // Auto-fit pushes the width through the iterative resize without raising the
                    // events again and changes only the width.
                    if ( anyChanges && int.MinValue < maxWidth && autoFitAllColumns )
                    {
                        Size itemTargetSize = new Size( maxWidth - columnDim.Bounds.Left, columnDim.Bounds.Height );

                        this.ResizeLayoutItemHelper( elem, autoResizeItem, containerSize, itemTargetSize,
                            Point.Empty, false, true, false );
                    }
                }

                // Without auto-fit, the Before event receives the measured target and the queued
                // widths are applied only when it is not cancelled. Returning here still runs the
                // finally block.
                if ( anyChanges && null != grid && !autoFitAllColumns )
                {
                    BeforeRowLayoutItemResizedEventArgs e = new BeforeRowLayoutItemResizedEventArgs( autoResizeItem, origCellElementSize, targetCellElementSize );
                    grid.FireEvent( GridEventIds.BeforeRowLayoutItemResized, e );
                    if ( e.Cancel )
                        return;

                    foreach ( RowLayoutColumnInfoWidthHelper widthHelper in widthHelpers )
                        widthHelper.ApplyNewWidth( );
                }
            }
            finally
            {
                this.dontVerifyRowLayoutCache = false;
                if ( null != gridBase )
                    gridBase.DesignerChangeNotificationsDisabled = dirglsvOrig;
            }

            // The After event fires only when at least one item was measured.
            if ( anyChanges && null != grid )
                grid.FireEvent( GridEventIds.AfterRowLayoutItemResized,
                    new AfterRowLayoutItemResizedEventArgs( autoResizeItem ) );
        }
        #endregion // AutoResizeLayoutItem

        #endregion // ReSize

        #region GetCachedLayoutContainerCellArea
         
        /// <summary>
        /// Grid-bag managers for the band expand to fill both dimensions and use compact layout
        /// mode.
        /// </summary>
        internal static GridBagLayoutManager CreateGridBagLayoutManager( )
        {
            GridBagLayoutManager mgr = new GridBagLayoutManager( );
            mgr.ExpandToFitWidth = true;
            mgr.ExpandToFitHeight = true;
            mgr.LayoutMode = GridBagLayoutManager.GridBagLayoutMode.Compact;

            return mgr;
        }

        /// <summary>
        /// The container objects are created once and reused. CalcLayoutHelper re-initializes them
        /// with the band and the current bounds before each layout pass.
        /// </summary>
        internal LayoutContainerCellArea GetCachedLayoutContainerCellArea( )
        {
            if ( null == this.layoutContainerCellArea )
                this.layoutContainerCellArea = LayoutContainerCellArea.CreateEmpty( );

            return this.layoutContainerCellArea;
        }
        #endregion // GetCachedLayoutContainerCellArea

        #region GetCachedLayoutContainerHeaderArea

        internal LayoutContainerHeaderArea GetCachedLayoutContainerHeaderArea( )
        {
            if ( null == this.layoutContainerHeaderArea )
                this.layoutContainerHeaderArea = LayoutContainerHeaderArea.CreateEmpty( );

            return this.layoutContainerHeaderArea;
        }
        #endregion // GetCachedLayoutContainerHeaderArea

        #region GetCachedLayoutContainerCardCellArea

        internal LayoutContainerCardCellArea GetCachedLayoutContainerCardCellArea( )
        {
            if ( null == this.layoutContainerCardCellArea )
                this.layoutContainerCardCellArea = LayoutContainerCardCellArea.CreateEmpty( );

            return this.layoutContainerCardCellArea;
        }
        #endregion // GetCachedLayoutContainerCardCellArea

        #region GetCachedLayoutContainerCardLabelArea

        internal LayoutContainerCardLabelArea GetCachedLayoutContainerCardLabelArea( )
        {
            if ( null == this.layoutContainerCardLabelArea )
                this.layoutContainerCardLabelArea = LayoutContainerCardLabelArea.CreateEmpty( );

            return this.layoutContainerCardLabelArea;
        }
        #endregion // GetCachedLayoutContainerCardLabelArea

        #region GetCachedLayoutContainerCalcSize

        /// <summary>
        /// Shared calc-size container that GetLayoutResizeItems and ResizeLayoutItemHelper pass to
        /// CalculatePreferredSize.
        /// </summary>
        internal LayoutContainerCalcSize GetCachedLayoutContainerCalcSize( )
        {
            if ( null == this.layoutContainerCalcSize )
                this.layoutContainerCalcSize = new LayoutContainerCalcSize( );

            return this.layoutContainerCalcSize;
        }
        #endregion // GetCachedLayoutContainerCalcSize

        #endregion // Methods

        #region BorderStyleTemplateAddRowResolved

        /// <summary>
        /// Template add-row border style. The band override is used first, then the layout override
        /// when the band's value is Default. The value is resolved and cached through StyleUtils
        /// with the row role, and BorderStyleRowResolved is passed as the row-level style.
        /// </summary>
        internal UIElementBorderStyle BorderStyleTemplateAddRowResolved
		{
			get
			{
                object val;
                // When a cached value exists, resolution is skipped entirely.
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStyleTemplateAddRow, out val))
                {
                    UIElementBorderStyle borderStyleTemplateAddRow = 
                        this.overrideObj == null ? UIElementBorderStyle.Default : this.overrideObj.BorderStyleTemplateAddRow;

                    UIElementBorderStyle borderStyle = borderStyleTemplateAddRow;

                    if (borderStyle == UIElementBorderStyle.Default && this.layout.HasOverride)
                        borderStyle = this.layout.Override.BorderStyleTemplateAddRow;

                    val = StyleUtils.CacheBorderStylePropertyValue(this,
                        StyleUtils.CachedProperty.BorderStyleTemplateAddRow,
                        StyleUtils.Role.Row,
                        borderStyle,
                        this.BorderStyleRowResolved);
                }

                return (UIElementBorderStyle)val;
			}
		}
		#endregion // BorderStyleTemplateAddRowResolved

        #region TemplateAddRowSpacingAfterDefault

        /// <summary>
        /// A band override is used only when it reports that the value should be serialized, then
        /// the layout override under the same test, and otherwise the ordinary row spacing after
        /// default.
        /// </summary>
        internal int TemplateAddRowSpacingAfterDefault
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeTemplateAddRowSpacingAfter() )
					return this.overrideObj.TemplateAddRowSpacingAfter;

				if ( this.layout.HasOverride && this.layout.Override.ShouldSerializeTemplateAddRowSpacingAfter() )
					return this.layout.Override.TemplateAddRowSpacingAfter;

				return this.RowSpacingAfterDefault;
			}
		}
		#endregion // TemplateAddRowSpacingAfterDefault

        #region TemplateAddRowSpacingBeforeDefault

        /// <summary>
        /// Same resolution order as the after spacing, falling back to the row spacing before
        /// default.
        /// </summary>
        internal int TemplateAddRowSpacingBeforeDefault
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeTemplateAddRowSpacingBefore() )
					return this.overrideObj.TemplateAddRowSpacingBefore;

				if ( this.layout.HasOverride && this.layout.Override.ShouldSerializeTemplateAddRowSpacingBefore() )
					return this.layout.Override.TemplateAddRowSpacingBefore;

				return this.RowSpacingBeforeDefault;
			}
		}
		#endregion // TemplateAddRowSpacingBeforeDefault

        #region ColHeadersAccessibilityObject

        /// <summary>
        /// Accessible object for the band's column headers, or null when there are no such headers
        /// to expose.
        /// </summary>
        internal System.Windows.Forms.AccessibleObject ColHeadersAccessibilityObject
		{
			get
			{
                if ( this.HiddenResolved )
                    return null;

                if ( this.CardView )
                {
                    // Cards carry their own labels; only the first band's merged labels act as column headers.
                    //
                    if ( 0 != this.Index || CardStyle.MergedLabels != this.CardSettings.StyleResolved )
                        return null;
                }
                else
                {
                    // Regular view requires column headers that are visible and that the view
                    // style shows as fixed for this band.
                    if ( !this.ColHeadersVisible || !this.Layout.ViewStyleImpl.BandHasFixedHeaders( this ) )
                        return null;
                }

                // The object is created once and kept, but the visibility checks above still run
                // on every read.
                if ( null == this.colHeadersAccessibilityObject )
                    // Create an accessibility instance that is derived from the grid's
                    // accessibility object.
                    //
                    this.colHeadersAccessibilityObject = 
                        this.Layout.Grid.CreateAccessibilityInstance( new HeadersCollection.HeadersAccessibleObject( this ) );

				return this.colHeadersAccessibilityObject;
			}
		}
		#endregion // ColHeadersAccessibilityObject

        #region CardScrollbarAccessibilityObject
		
        /// <summary>
        /// Only the first band in card view exposes a card scrollbar. It is taken from this band's
        /// card area element inside the intersection of the active row and column scroll regions,
        /// or null is returned when no such element is displayed.
        /// </summary>
        internal System.Windows.Forms.AccessibleObject CardScrollbarAccessibilityObject
		{
			get
			{
                if ( this.HiddenResolved )
                    return null;

                if ( !this.CardView || 0 != this.Index )
                    return null;

				UIElement elemsRoot = this.layout.UIElementInternal;
                
                RowColRegionIntersectionUIElement rowColElem = 
                    elemsRoot.GetDescendant( typeof(RowColRegionIntersectionUIElement), 
                        this.layout.ActiveRowScrollRegion, this.layout.ActiveColScrollRegion ) as RowColRegionIntersectionUIElement;

                if ( null != rowColElem )
                {
                    foreach ( UIElement tmpElem in rowColElem.ChildElements )
                    {
                        Infragistics.Win.UltraWinGrid.CardAreaUIElement cardElem = tmpElem as Infragistics.Win.UltraWinGrid.CardAreaUIElement;

                        if ( cardElem != null && cardElem.Band == this )
                            return cardElem.ScrollbarAccessibilityObject;
                    }
                }
                
                return null;
			}
		}
        #endregion // CardScrollbarAccessibilityObject

        #region CalcReference
        
        /// <summary>
        /// Created lazily, and only once the band belongs to a layout; until then the getter
        /// returns null.
        /// </summary>
        internal BandReference CalcReference
        {
            get
            {
                if ( null == this.calcReference && null != this.Layout )
                {
                    this.calcReference = new BandReference( this );
                }

                return this.calcReference;
            }
        }
        #endregion // CalcReference

        #region CalcReferenceName
        
        /// <summary>
        /// The names are recomputed when none is cached or when Key now refers to a different
        /// string instance, so renaming the band refreshes them.
        /// </summary>
        private void EnsureCalcReferenceNameInitialized()
        {
            if ( null == this.cachedCalcReferenceName || !object.ReferenceEquals( this.lastKey, this.Key ) )
            {
                string referenceName = this.Key;

                // A band without a key gets the first unused name in the sequence _Band_0, _Band_1
                // and so on. Example: if _Band_0 already names a band, the result is _Band_1.
                if (null == referenceName || 0 == referenceName.Length)
                {
                    int i = 0;
                    do
                    {
                        referenceName = "_Band_" + i++;
                    } while( null != this.Layout && this.Layout.SortedBands.Exists( referenceName ) );
                }

                // The name is escaped for the reference parser. The normalized form is its
                // lowercase in the calc culture.
                this.cachedCalcReferenceName = RefParser.EscapeString( referenceName, false );
                this.cachedNormalizedCalcReferenceName = this.cachedCalcReferenceName.ToLower( RefUtils.UltraCalcCulture );
                this.lastKey = this.Key;
            }
        }
        
        internal string CalcReferenceName
        {
            get
            {
                EnsureCalcReferenceNameInitialized();
                return this.cachedCalcReferenceName;
            }
        }
        #endregion // CalcReferenceName

        #region NomralizedCalcReferenceName
        
        internal string NormalizedCalcReferenceName
        {
            get
            {
                EnsureCalcReferenceNameInitialized();
                return this.cachedNormalizedCalcReferenceName;
            }
        }
        #endregion // NomralizedCalcReferenceName

        #region HasCalcReference

        /// <summary>
        /// Tests for the reference without creating it, unlike CalcReference.
        /// </summary>
        internal bool HasCalcReference 
        {
            get { return null != this.calcReference; }
        }
        #endregion // HasCalcReference

        #region IsStillValid
		/// <summary>
		/// True while the band is not disposed, belongs to a layout, has an index of zero or more,
		/// and that layout is not disposed.
		/// </summary>
		internal bool IsStillValid
		{
			get
			{
                // NOTE: It is important that we base the value of this
                // property on the reset state rather than on the dispose 
                // this is because both the clients and the collections themselves
                // cache references to objects that they've created and
                // rely on being able to call IsStillValid and have it
                // work until they've had a chance to remove the object
                // from the collection and thus clear their cache.
                //
                if ( !this.Disposed && ( null != this.layout ) && 
                    this.Index >= 0 )
                    return !((DisposableObject)this.layout).Disposed;

                return false;
			}
		}
		#endregion // IsStillValid

        #region FormulaRowIndexSourceResolved

        /// <summary>
        /// Determines the index source for row formulas on the DataRow. This is only applicable in the 
        /// situations where a formula is being evaluated against a DataRow that has a Source of type System.Data.DataRow.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public FormulaRowIndexSource FormulaRowIndexSourceResolved
        {
            // Band override when it is set, otherwise the layout's default.
            get
            {
                UltraGridOverride o = this.overrideObj;
                
                if ( null != o && o.ShouldSerializeFormulaRowIndexSource( ) )
                    return o.FormulaRowIndexSource;

                return this.layout.FormulaRowIndexSourceDefault;
            }
        }
        #endregion // FormulaRowIndexSourceResolved

        #region ColumnSizingAreaResolvedDefault

        /// <summary>
        /// Unresolved value: the band override when it is set, else the layout override even if
        /// that is Default, else Default.
        /// </summary>
        internal ColumnSizingArea ColumnSizingAreaResolvedDefault
        {
            get
            {
                if ( this.HasOverride && this.Override.ShouldSerializeColumnSizingArea( ) )
                    return this.overrideObj.ColumnSizingArea;

                if ( !this.Layout.HasOverride )
                    return ColumnSizingArea.Default;

                return this.Layout.Override.ColumnSizingArea;
            }
        }
        #endregion // ColumnSizingAreaResolvedDefault

        #region ColumnSizingAreaResolved

        internal ColumnSizingArea ColumnSizingAreaResolved
        {
            get
            {
                ColumnSizingArea area = this.ColumnSizingAreaResolvedDefault;
                // Default resolves to HeadersOnly.
                if ( ColumnSizingArea.Default == area )
                    return ColumnSizingArea.HeadersOnly;

                return area;
            }
        }
        #endregion // ColumnSizingAreaResolved

        #region MergedCellVersion

        /// <summary>
        /// Counter that changes each time BumpMergedCellVersion runs.
        /// </summary>
        internal int MergedCellVersion
        {
            get
            {
                return this.mergedCellVersion;
            }
        }
        #endregion // MergedCellVersion

        #region BumpMergedCellVersion

        internal void BumpMergedCellVersion()
        {
            this.mergedCellVersion++;

            // Dirty the grid layout which will dirty the caches, preferred sizes
            // in the scrollbars, etc...
            // 
            if ( null != this.layout )
            {
                // Besides the counter, the grand verify version and the cell child element cache
                // version are bumped, the grid element is dirtied and the column scroll region
                // metrics are dirtied.
                this.layout.BumpGrandVerifyVersion( );
                this.layout.BumpCellChildElementsCacheVersion( );
                this.layout.DirtyGridElement( true );
                if ( null != this.layout.ColScrollRegions )
                    this.layout.ColScrollRegions.DirtyMetrics( );
            }
        }
        #endregion // BumpMergedCellVersion

        #region SupportsDataErrorInfoResolved

        /// <summary>
        /// Resolves the SupportDataErrorInfo to be used for rows/cells either from the band or the layout overrides.
        /// </summary>
        internal SupportDataErrorInfo SupportsDataErrorInfoResolved
        {
            // Band override, then layout override, each only when set; None otherwise.
            get
            {
                if ( this.HasOverride && this.overrideObj.ShouldSerializeSupportDataErrorInfo( ) )
                    return this.overrideObj.SupportDataErrorInfo;

                if ( this.layout.HasOverride && this.layout.Override.ShouldSerializeSupportDataErrorInfo() )
                    return this.layout.Override.SupportDataErrorInfo;

                return SupportDataErrorInfo.None;
            }
        }

        /// <summary>
        /// Returns true if the rows are supporting the underlying IDataErrorInfo.
        /// </summary>
        internal bool SupportsDataErrorInfoOnRowsResolved
        {
            get
            {
                // Rows use error info for the RowsAndCells and RowsOnly settings.
                SupportDataErrorInfo b = this.SupportsDataErrorInfoResolved;
                return SupportDataErrorInfo.RowsAndCells == b || SupportDataErrorInfo.RowsOnly == b;
            }
        }

        /// <summary>
        /// Returns true if the cells are supporting the underlying IDataErrorInfo.
        /// </summary>
        internal bool SupportsDataErrorInfoOnCellsResolved
        {
            get
            {
                // Cells use error info for the RowsAndCells and CellsOnly settings.
                SupportDataErrorInfo b = this.SupportsDataErrorInfoResolved;
                return SupportDataErrorInfo.RowsAndCells == b || SupportDataErrorInfo.CellsOnly == b;
            }
        }
        #endregion // SupportsDataErrorInfoResolved

        #region SpecialRowPromptField

        /// <summary>
        /// Banded SpecialRowPromptField property. This property determines what column's prompt to display in the special row prompt. If set to null (Nothing in VB), the grid will display the prompt of the first visible column in the band. The column specified by this property does not necessarily have to have its Hidden property set to false.
        /// </summary>
        [LocalizedDescription("LD_UltraGridBand_P_SpecialRowPromptField")]
        public string SpecialRowPromptField
        {
            get
            {
                return this.specialRowPromptField;
            }
            set
            {
                // String inequality compares content, so assigning the same text raises no
                // property change.
                if ( value != this.specialRowPromptField )
                {
                    this.specialRowPromptField = value;
                    this.NotifyPropChange( PropertyIds.SpecialRowPromptField );
                }
            }
        }

        /// <summary>
        /// Returns whether to serialize the SpecialRowPromptField property.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeSpecialRowPromptField()
        {
            // Null and empty are both treated as unset.
            return null != this.specialRowPromptField && this.specialRowPromptField.Length > 0;
        }

        /// <summary>
        /// Sets the SpecialRowPromptField property to null.
        /// </summary>
        public void ResetSpecialRowPromptField( )
        {
            // Goes through the setter, so a change notification is raised when the value was set.
            this.SpecialRowPromptField = null;
        }

        internal UltraGridColumn SpecialRowPromptFieldResolved
        {
            get
            {
                string colKey = this.SpecialRowPromptField;

                // Null when the key is null, empty, or not an existing column key.
                if ( null == colKey || colKey.Length <= 0 || !this.Columns.Exists( colKey ) )
                    return null;

                return this.Columns[ colKey ];
            }
        }
        #endregion // SpecialRowPromptField
	}
    #endregion
}
