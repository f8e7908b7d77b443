/*
 * Builds and caches this band's row-layout state: grid-bag layout managers for the cell area, the
 * header area and summaries, plus their preferred and minimum sizes and per-item dimensions. The
 * cached accessors call VerifyRowLayoutCache first. It compares the last verified version with
 * RowLayoutCacheVersion, which is the band's own counter plus the layout's RowLayoutVersion, and
 * rebuilds the managers when the two differ. Property setters call DirtyRowLayoutCachedInfo, which
 * bumps the band counter so the next read rebuilds. Per-display-area summary managers are created
 * lazily from the main summary manager and dropped at every rebuild. The resolved properties fall
 * back from the band value to override objects to computed defaults.
 */
namespace Infragistics.Win.UltraWinGrid
{
    using System;

    public partial class UltraGridBand : Infragistics.Shared.KeyedSubObjectBase, ISelectionStrategyProvider, System.Runtime.Serialization.ISerializable, Infragistics.Win.Layout.ILayoutGroup
    {

    /// <summary>
    /// RowLayoutLabelPosition property
    /// </summary>
    [ Infragistics.Shared.LocalizedDescription("LDR_UltraGridBand_P_RowLayoutLabelPosition") ]
    public LabelPosition RowLayoutLabelPosition 
    {
        get
        {
            return this.rowLayoutLabelPosition;
        }
        
        set
        {
            // Only a real change does anything, so assigning the current value neither dirties the
            // caches nor raises a notification.
            if ( this.rowLayoutLabelPosition != value )
            {
                // Validation runs before the store, so a cast such as (LabelPosition)99 throws and
                // the field keeps its old value.
                if ( !System.Enum.IsDefined( typeof( LabelPosition ), value ) )
                    throw new System.ComponentModel.InvalidEnumArgumentException( "RowLayoutLabelPosition", (int)value, typeof( LabelPosition ) );

                this.rowLayoutLabelPosition = value;

                // The cache is dirtied before the notification goes out, so any listener that
                // reads RowLayoutManager or a size property sees the bumped version and triggers a
                // rebuild.
                this.DirtyRowLayoutCachedInfo();

                this.NotifyPropChange( PropertyIds.LabelPosition );
            }
        }
    }
    /// <summary>
    /// ResetUseRowLayout method
    /// </summary>
    public void ResetUseRowLayout()
    {
        // Resets to false through the no-warning setter rather than through the public property.
        this.SetUseRowLayoutNoWarning( false );
    }

    /// <summary>
    /// ResetRowLayouts method
    /// </summary>
    public void ResetRowLayouts()
    {
        // A null collection means none was ever created, so there is nothing to clear and none is
        // allocated just to reset.
        if ( this.rowLayouts != null )
            this.rowLayouts.Clear();
    }

    /// <summary>
    /// ResetRowLayoutLabelStyle method
    /// </summary>
    public void ResetRowLayoutLabelStyle()
    {
        // Separate is the value ShouldSerializeRowLayoutLabelStyle treats as default, so after a
        // reset that method returns false.
        this.RowLayoutLabelStyle = RowLayoutLabelStyle.Separate;
    }

    /// <summary>
    /// ResetRowLayoutLabelPosition method
    /// </summary>
    public void ResetRowLayoutLabelPosition()
    {
        // Default is the value ShouldSerializeRowLayoutLabelPosition treats as unset, and
        // GetRowLayoutLabelPositionResolved then falls through to its computed choice.
        this.RowLayoutLabelPosition = LabelPosition.Default;
    }

    /// <summary>
    /// Determines whether the property should be serialized. These are generally only invoked by the property grid.
    /// </summary>
    /// <returns></returns>
    protected bool ShouldSerializeUseRowLayout()
    {
        // Always false, so UseRowLayout is never persisted through this method whatever its value.
        return false;
    }

    /// <summary>
    /// Determines whether the property should be serialized. These are generally only invoked by the property grid.
    /// </summary>
    /// <returns></returns>
    protected bool ShouldSerializeRowLayouts()
    {
        // True only when the collection exists and holds at least one layout; null and empty both
        // give false.
        return ( null != this.rowLayouts && 0 < this.rowLayouts.Count );
    }

    /// <summary>
    /// Determines whether the property should be serialized. These are generally only invoked by the property grid.
    /// </summary>
    /// <returns></returns>
    protected bool ShouldSerializeRowLayoutLabelPosition()
    {
        // Any explicit position other than Default is serialized.
        return ( LabelPosition.Default != this.rowLayoutLabelPosition );
    }

    /// <summary>
    /// Determines whether the property should be serialized. These are generally only invoked by the property grid.
    /// </summary>
    /// <returns></returns>
    protected bool ShouldSerializeRowLayoutLabelStyle()
    {
        // Any style other than the Separate default is serialized.
        return ( RowLayoutLabelStyle.Separate != this.rowLayoutLabelStyle );
    }

    /// <summary>
    /// Returns UseRowLayout as it stands, with no further fallback.
    /// </summary>
    internal bool UseRowLayoutResolved
    {
        get
        {
            return this.UseRowLayout;
        }
    }

    /// <summary>
    /// Resolution order: an explicit band position wins; otherwise, if headers are hidden for the
    /// given context, the result is None; otherwise card view gives Left and regular view gives
    /// Top. Example: position Default, context Column, ColHeadersVisible false gives None. With
    /// ColHeadersVisible true and CardView false, the same call gives Top. Contexts other than
    /// Column and Group skip the header check.
    /// </summary>
    internal LabelPosition GetRowLayoutLabelPositionResolved( RowLayoutColumnInfoContext contextType )
    {
        if ( LabelPosition.Default != this.RowLayoutLabelPosition )
            return this.RowLayoutLabelPosition;

        switch ( contextType )
        {
            case RowLayoutColumnInfoContext.Column: if ( !this.ColHeadersVisible ) return LabelPosition.None; break;
            case RowLayoutColumnInfoContext.Group: if ( !this.GroupHeadersVisible ) return LabelPosition.None; break;
        }

        return this.CardView ? LabelPosition.Left : LabelPosition.Top;
    }

    /// <summary>
    /// Resolves cell sizing in the row layout. Example: with no overrides, column sizing allowed, a
    /// sizing area other than HeadersOnly and RowSizing Fixed, the result is Horizontal. The same
    /// setup with HeadersOnly gives None.
    /// </summary>
    internal RowLayoutSizing AllowRowLayoutCellSizingResolved
    {
        get
        {
            // An override counts only when it reports a serializable, non-default value. The band
            // override is checked before the layout override, so a default-valued override never
            // masks the next level.
            if ( this.HasOverride &&
                 this.overrideObj.ShouldSerializeAllowRowLayoutCellSizing() )
                return this.overrideObj.AllowRowLayoutCellSizing;

            if ( this.Layout.HasOverride &&
                 this.Layout.Override.ShouldSerializeAllowRowLayoutCellSizing() )
                return this.Layout.Override.AllowRowLayoutCellSizing;

            // When column sizing is off entirely, cells can't be sized in either direction,
            // whatever the row sizing is.
            if ( AllowColSizing.None == this.AllowColSizingResolved )
                return RowLayoutSizing.None;

            RowSizing rowSizing = this.RowSizingResolved;

            // With HeadersOnly, width can't be dragged from cells, so at most vertical sizing
            // remains, and that is removed too when rows have fixed height.
            if ( ColumnSizingArea.HeadersOnly == this.ColumnSizingAreaResolvedDefault )
            {
                if ( RowSizing.Fixed == rowSizing ||
                     RowSizing.AutoFixed == rowSizing )
                    return RowLayoutSizing.None;

                return RowLayoutSizing.Vertical;
            }
            else
            {
                if ( RowSizing.Fixed == rowSizing ||
                    RowSizing.AutoFixed == rowSizing )
                    return RowLayoutSizing.Horizontal;

                return RowLayoutSizing.Both;
            }
        }
    }

    /// <summary>
    /// Same override chain as cell sizing, applied to labels. Without overrides: column sizing None
    /// gives None, a CellsOnly area gives Vertical, and anything else gives Both.
    /// </summary>
    internal RowLayoutSizing AllowRowLayoutLabelSizingResolved
    {
        get
        {
            if ( this.HasOverride &&
                 this.overrideObj.ShouldSerializeAllowRowLayoutLabelSizing() )
                return this.overrideObj.AllowRowLayoutLabelSizing;

            if ( this.Layout.HasOverride &&
                 this.Layout.Override.ShouldSerializeAllowRowLayoutLabelSizing() )
                return this.Layout.Override.AllowRowLayoutLabelSizing;

            if ( AllowColSizing.None == this.AllowColSizingResolved )
                return RowLayoutSizing.None;

            if ( ColumnSizingArea.CellsOnly == this.ColumnSizingAreaResolvedDefault )
                return RowLayoutSizing.Vertical;

            return RowLayoutSizing.Both;
        }
    }



    /// <summary>
    /// Verifies the cache before returning the field, so a read after the cache was dirtied
    /// rebuilds first. During a rebuild, or while dontVerifyRowLayoutCache is set, the current
    /// field is returned unchanged.
    /// </summary>
    internal Infragistics.Win.Layout.LayoutManagerBase RowLayoutManager
    {
        get
        {
            this.VerifyRowLayoutCache();

            return this.gridBagRowLayoutManager;
        }
    }

    /// <summary>
    /// Header-area manager from the last rebuild; it holds the headers only when headers sit in a
    /// separate layout area.
    /// </summary>
    internal Infragistics.Win.Layout.LayoutManagerBase HeaderLayoutManager
    { 
        get
        {
            this.VerifyRowLayoutCache();

            return this.gridBagHeaderLayoutManager;
        }
    }

    /// <summary>
    /// Preferred size of the cell-area layout, computed at the end of VerifyRowLayoutCache.
    /// </summary>
    internal System.Drawing.Size PreferredRowLayoutSize
    { 
        get
        {
            this.VerifyRowLayoutCache();

            return this.preferredRowLayoutSize;
        }
    }

    /// <summary>
    /// Stays Size.Empty after a rebuild in which headers share the cell area.
    /// </summary>
    internal System.Drawing.Size PreferredHeaderLayoutSize
    { 
        get
        {
            this.VerifyRowLayoutCache();

            return this.preferredHeaderLayoutSize;
        }
    }

    internal System.Drawing.Size MinimumRowLayoutSize
    { 
        get
        {
            this.VerifyRowLayoutCache();

            return this.minimumRowLayoutSize;
        }
    }

    /// <summary>
    /// Also Size.Empty when headers aren't in a separate area, so GetExtentLayout's Math.Max then
    /// falls back to the row minimum.
    /// </summary>
    internal System.Drawing.Size MinimumHeaderLayoutSize
    { 
        get
        {
            this.VerifyRowLayoutCache();

            return this.minimumHeaderLayoutSize;
        }
    }

    /// <summary>
    /// In card view, headers are separate only for the MergedLabels card style. In regular view,
    /// they are separate only when RowLayoutLabelStyle is Separate.
    /// </summary>
    internal bool AreColumnHeadersInSeparateLayoutArea
    { 
        get
        {
            if ( this.CardView )
            {
                if ( CardStyle.MergedLabels == this.CardSettings.StyleResolved )
                    return true;
            }
            else
            {
                if ( RowLayoutLabelStyle.Separate == this.RowLayoutLabelStyle )
                    return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Dimensions from the helper manager's first pass over groups and columns, taken at their
    /// declared constraints before any weights are reset.
    /// </summary>
    internal Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection LayoutItemDimensions
    { 
        get
        {
            this.VerifyRowLayoutCache();

            return this.layoutItemDimensions;
        }
    }

    internal Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection LayoutItemDimensionsHeaderArea
    { 
        get
        {
            this.VerifyRowLayoutCache();

            return this.layoutItemDimensionsHeaderArea;
        }
    }

    internal Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection LayoutItemDimensionsCellArea
    { 
        get
        {
            this.VerifyRowLayoutCache();

            return this.layoutItemDimensionsCellArea;
        }
    }

    /// <summary>
    /// Bumping either the band counter or the layout's RowLayoutVersion changes this sum and forces
    /// a rebuild. Example: band 3 and layout 5 give 8; one band bump gives 9. With no layout, the
    /// band counter is used alone.
    /// </summary>
    internal int RowLayoutCacheVersion
    {
        get
        {
            return this.rowLayoutCacheVersion + (null != this.layout ? this.layout.RowLayoutVersion : 0);
        }
    }

    /// <summary>
    /// Adds the item counter, which VerifyRowLayoutCache bumps when it flattens group layouts, so
    /// item-level consumers see a change even when the base version alone would match.
    /// </summary>
    internal int RowLayoutCacheVersionForLayoutItems
    {
        get
        {
            return this.RowLayoutCacheVersion + this.rowLayoutItemCacheVersion;
        }
    }

    internal Infragistics.Win.Layout.LayoutManagerBase SummaryLayoutManager
    {
        get
        {
            // Returns null without touching the cache when the band has no summaries.
            if ( false == this.HasSummaries )
                return null;

            this.VerifyRowLayoutCache();

            return this.gridBagSummaryLayoutManager;
        }
    }

    /// <summary>
    /// Maps a display-area bit set to the index of its lowest set bit within the cache length.
    /// Example: a DisplayArea value of binary 0100 gives 2. A null context, a value of 0, or a
    /// value with set bits only at or above the cache length gives -1.
    /// </summary>
    private static int GetSummaryLayoutManagerCacheIndex( SummaryDisplayAreaContext context )
    {
        if ( null == context )
            return -1;

        int bits = (int)context.DisplayArea;

        int j;

        for ( j = 0; j < SUMMARY_LAYOUT_MANAGER_CACHE_LENGTH; j++ )
        {
            if ( 0 != ( bits >> j & 1 ) )
                break;
        }

        if ( SUMMARY_LAYOUT_MANAGER_CACHE_LENGTH <= j )
            return -1;

        return j;
    }

    /// <summary>
    /// Returns the summary manager for one display area. It verifies the cache, then creates a
    /// manager for the area's index on first use and fills it only while it has no items. Column
    /// widths are copied from the main summary manager so the area lines up with the main summary
    /// layout, and the preferred size is cached for GetSummaryLayoutPreferredSize. It returns null
    /// when there is no main summary manager or the index is -1.
    /// </summary>
    internal Infragistics.Win.Layout.LayoutManagerBase GetSummaryLayoutManager( SummaryDisplayAreaContext context )
    {
        this.VerifyRowLayoutCache();

        Infragistics.Win.Layout.GridBagLayoutManager gridBagSummaryLayoutManager = 
            (Infragistics.Win.Layout.GridBagLayoutManager)this.SummaryLayoutManager;
        Infragistics.Win.Layout.GridBagLayoutManager retValue = null;

        if ( null != gridBagSummaryLayoutManager )
        {
            int index = GetSummaryLayoutManagerCacheIndex( context );

            if ( index >= 0 )
            {
                // The array is created here on demand, because VerifyRowLayoutCache sets it to
                // null at each rebuild so every display area gets a fresh manager.
                if ( null == this.cachedSummaryLayoutManagers )
                {
                    this.cachedSummaryLayoutManagers = new Infragistics.Win.Layout.LayoutManagerBase[ SUMMARY_LAYOUT_MANAGER_CACHE_LENGTH ];
                }

                retValue = (Infragistics.Win.Layout.GridBagLayoutManager)this.cachedSummaryLayoutManagers[ index ];

                // create and cache the specifc layout manager if it hasn't been created yet
                if ( null == retValue )
                    this.cachedSummaryLayoutManagers[ index ] = retValue = CreateGridBagLayoutManager();
            }
    
            // initialize the summary layout manager that we found
            if ( null != retValue && 0 == retValue.LayoutItems.Count )
            {
                GetSummaryLayoutManagerHelper( context, gridBagSummaryLayoutManager, retValue );
    
                // transfer the cached column widths
                int[] widths = gridBagSummaryLayoutManager.ColumnWidths;
                int[] widths2 = retValue.ColumnWidths;
                // Copies only the overlapping length. Example: 5 source widths and 3 target widths
                // copy 3, and the rest of the target keeps its own values.
                System.Array.Copy( widths, widths2, System.Math.Min( widths.Length, widths2.Length ) );

                if ( null == this.cachedSummaryLayoutManagerSizes )
                    this.cachedSummaryLayoutManagerSizes = new System.Drawing.Size[ SUMMARY_LAYOUT_MANAGER_CACHE_LENGTH ];

                // The size uses the band's shared calc-size context, the same one
                // VerifyRowLayoutCache initializes.
                this.cachedSummaryLayoutManagerSizes[ index ] = 
                    retValue.CalculatePreferredSize( this.GetCachedLayoutContainerCalcSize(), null );
            }
        }

        return retValue;
    }

    internal System.Drawing.Size GetSummaryLayoutPreferredSize( SummaryDisplayAreaContext context )
    {
        // Called for its side effect: it fills the size cache for this index before the cache is
        // read below.
        this.GetSummaryLayoutManager( context );
        int index = GetSummaryLayoutManagerCacheIndex( context );

        // A context with no usable bit returns an empty size instead of indexing the array.
        if ( index < 0 )
            return System.Drawing.Size.Empty;

        return this.cachedSummaryLayoutManagerSizes[ index ];
    }

    /// <summary>
    /// Invalidates everything that depends on the row layout. With a layout, it bumps the layout's
    /// verify and cell-child versions, drops the cached row heights, dirties the grid element and
    /// column lists, and dirties the scroll-region metrics. The tab order and the band counter are
    /// dirtied in every case.
    /// </summary>
    internal void DirtyRowLayoutCachedInfo()
    { 
        if ( null != this.layout )
        {
            this.layout.BumpGrandVerifyVersion();		
			this.isMinRowHeightCached = false;
            this.isRowFontHeightCached = false;
            this.isRowHeightDirty = true;
            this.ClearCachedHeightValues();
            this.layout.BumpCellChildElementsCacheVersion();

            this.layout.DirtyGridElement( true, true );
            this.layout.SynchronizedColListsDirty = true;

            // When entering or leaving CardView, and when changing settings
            // for the horizontal scrollbars, they may show or hide, so
            // dirty the metrics.
            // 
            this.layout.GetColScrollRegions( false ).DirtyMetrics();
        }

        this.DirtyTabOrderedColumns();

        // This bump changes RowLayoutCacheVersion, so the next cached accessor sees a mismatch and
        // rebuilds.
        this.rowLayoutCacheVersion++;
    }

    /// <summary>
    /// Returns columns in collection order, skipping null entries, columns not visible in the
    /// layout, and columns ShouldIncludeInLayout rejects. Callers sort the result themselves.
    /// </summary>
    private UltraGridColumn[] GetLayoutVisibleColumns( bool getRootColumnsOnly )
    {
        ColumnsCollection itemsToSort = this.Columns;
        System.Collections.Generic.List<UltraGridColumn> result = new System.Collections.Generic.List<UltraGridColumn>( itemsToSort.Count );

        for ( int i = 0, count = itemsToSort.Count; i < count; i++ )
        {
            UltraGridColumn column = itemsToSort[i];

            if ( null != column &&
                 column.IsVisibleInLayout &&
                 this.ShouldIncludeInLayout( column, getRootColumnsOnly ) )
            {
                result.Add( column );
            }
        }

        return result.ToArray();
    }

    /// <summary>
    /// Rebuilds the row-layout cache when its version is stale. Groups verify themselves first. A
    /// helper manager then positions groups and columns to record resolved origins. Weights are
    /// reset for autofit, and the row, header and summary managers are refilled according to label
    /// position. In group-layout style these managers are flattened. Finally the shared widths are
    /// aligned and the sizes are computed.
    /// </summary>
    internal void VerifyRowLayoutCache()
    {
        if ( this.verifiedRowLayoutCacheVersion == this.RowLayoutCacheVersion )
            return;

        if ( this.inVerifyRowLayoutCache )
            return;

        if ( this.dontVerifyRowLayoutCache )
            return;

        this.inVerifyRowLayoutCache = true;

        // Set this now to prevent reentrant calls.
        // 
        this.verifiedRowLayoutCacheVersion = this.RowLayoutCacheVersion;

        // Clear cached layout managers
        this.cachedSummaryLayoutManagers = null;
        this.cachedSummaryLayoutManagerSizes = null;


        LayoutContainerCalcSize ctx = this.GetCachedLayoutContainerCalcSize();
        ctx.Initialize();

        try
        {
            int i;

            // Necessary for column header to be within the group header
            //
            bool headersInSeparateLayoutArea = this.AreColumnHeadersInSeparateLayoutArea;
            //

            // Get only group descendants of the root band
            UltraGridGroup[] groups = this.GetLayoutVisibleGroups( true );

            // sort the groups by vis order to ensure they get created 
            // in the same order they were scanned in. This will ensure
            // a consistent starting point for GetNextDirtyItem
            Infragistics.Win.Utilities.SortMerge( groups, new GroupVisiblePositionComparer() );

            // Each group verifies its own row-layout cache first, so its group info is current
            // before it becomes an item here.
            for ( i = 0; i < groups.Length; i++ )
            {
                UltraGridGroup group = groups[i];

                group.VerifyRowLayoutCache();
            }

            // get the visible column collection
            UltraGridColumn[] columns = this.GetLayoutVisibleColumns( true );

            // SORT the columns so that the span information gets computed in order
            Infragistics.Win.Utilities.SortMerge( columns, new ColumnVisiblePositionComparer() );

            // CREATE our helper gridbag manager used for calculation
            //
            if ( null == this.gridBagLayoutManagerHelper )
                this.gridBagLayoutManagerHelper = CreateGridBagLayoutManager();

            // The helper is reused across rebuilds, so it is emptied rather than recreated.
            this.gridBagLayoutManagerHelper.LayoutItems.Clear();

            // first just add all the groups and columns
            for ( i = 0; i < groups.Length; i++ )
            {
                UltraGridGroup group = groups[i];
                RowLayoutColumnInfo info = group.RowLayoutGroupInfo;
                // Groups get a constraint built from their origin and resolved spans. Columns
                // below pass their info as both item and constraint.
                Infragistics.Win.Layout.GridBagConstraint constraint = new Infragistics.Win.Layout.GridBagConstraint( info.OriginX, info.OriginY, info.SpanXResolved, info.SpanYResolved );

                this.gridBagLayoutManagerHelper.LayoutItems.Add( info, constraint );
            }

            for ( i = 0; i < columns.Length; i++ )
            {
                UltraGridColumn column = columns[i];
                RowLayoutColumnInfo info = column.RowLayoutColumnInfo;

                this.gridBagLayoutManagerHelper.LayoutItems.Add( info, info );
            }

            // calculate the initial positions using the add constraints
            this.layoutItemDimensions = this.gridBagLayoutManagerHelper.GetLayoutItemDimensions( ctx, null );

            // store these results in case we need them for autofit below
            for ( i = 0; i < groups.Length; i++ )
            {
                UltraGridGroup group = groups[i];
                RowLayoutColumnInfo info = group.RowLayoutGroupInfo;

                // The resolved origins are saved on each group's info so later code can read them
                // after the weights below change.
                info.cachedOriginXResolved = this.layoutItemDimensions[info].OriginX;
                info.cachedOriginYResolved = this.layoutItemDimensions[info].OriginY;
            }

            // now clear the weight so that we can use extra space below
            for ( i = 0; i < columns.Length; i++ )
            {
                UltraGridColumn column = columns[i];
                RowLayoutColumnInfo info = column.RowLayoutColumnInfo;

                info.WeightXDefault = 0;
            }

            for ( i = 0; i < groups.Length; i++ )
            {
                UltraGridGroup group = groups[i];

                RowLayoutColumnInfo info = group.RowLayoutGroupInfo;

                info.WeightXDefault = 0;
            }

            // When autofit extends the last column and no item has a positive WeightX, the item
            // with the greatest OriginX gets default weight 1 and absorbs the extra width.
            // Example: unweighted columns at OriginX 0, 2 and 4 leave the one at 4 weighted.
            // Columns are scanned before groups, and the strict greater-than keeps the earlier
            // item on ties.
            if ( this.Layout.AutoFitExtendLastColumn && !this.CardView )
            {
                RowLayoutColumnInfo colWeighted = null;

					bool isWeighted = false;

					Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection localDimensions = this.layoutItemDimensions;

					// find an element with the greatest origin and a weight
					for ( i = 0; !isWeighted && i < columns.Length; i++ )
					{
						UltraGridColumn column = columns[i];
						RowLayoutColumnInfo info = column.RowLayoutColumnInfo;

						// Items missing from the first-pass dimensions have no origin to compare,
						// so they are skipped.
						if ( !localDimensions.Exists( info ) )
							continue;

						if ( null == colWeighted || localDimensions[info].OriginX > localDimensions[colWeighted].OriginX )
						{
							colWeighted = info;
						}

						isWeighted = info.WeightX > 0;
					}

					for ( i = 0; !isWeighted && i < groups.Length; i++ )
					{
						UltraGridGroup group = groups[i];

						RowLayoutColumnInfo info = group.RowLayoutGroupInfo;

						if ( !localDimensions.Exists( info ) )
							continue;

						if ( null == colWeighted || localDimensions[info].OriginX > localDimensions[colWeighted].OriginX )
						{
							colWeighted = info;
						}

						isWeighted = info.WeightX > 0;
					}

					if ( !isWeighted && null != colWeighted )
					{
						// Since this is the last column, we'll want to push the weight
						// to the group's last column so that the columns auto adjust 
						// since that is what happens on a rowlayout as well
						if ( null == colWeighted.Column && null != colWeighted.Group )
						{
							UltraGridColumn lastInGroup = colWeighted.Group.GetRightMostColumn();

							if ( null != lastInGroup )
								lastInGroup.RowLayoutColumnInfo.WeightXDefault = 1;
							else
								colWeighted.WeightXDefault = 1;
						}
						else
							colWeighted.WeightXDefault = 1;
					}
            }

            // create the actual gridbag layout managers if the haven't been cached yet
            if ( null == this.gridBagRowLayoutManager )
                this.gridBagRowLayoutManager = CreateGridBagLayoutManager();

            this.gridBagRowLayoutManager.LayoutItems.Clear();

            if ( null == this.gridBagHeaderLayoutManager )
                this.gridBagHeaderLayoutManager = CreateGridBagLayoutManager();

            this.gridBagHeaderLayoutManager.LayoutItems.Clear();

            // A summary manager exists only for bands with summaries outside card view; otherwise
            // it is cleared and released, and SummaryLayoutManager then yields null.
            if ( this.HasSummaries && false == this.CardView )
            {
                if ( null == this.gridBagSummaryLayoutManager )
                    this.gridBagSummaryLayoutManager = CreateGridBagLayoutManager();

                this.gridBagSummaryLayoutManager.LayoutItems.Clear();
            }
            else
            {
                if ( null != this.gridBagSummaryLayoutManager )
                {
                    this.gridBagSummaryLayoutManager.LayoutItems.Clear();
                }

                this.gridBagSummaryLayoutManager = null;
            }

            // Now if either the groups, columns, or row selectors
            // are in the header area, place all items in the header
            // area.
            //
            if ( headersInSeparateLayoutArea )
            {
                for ( i = 0; i < groups.Length; i++ )
                {
                    UltraGridGroup group = groups[i];

                    this.gridBagRowLayoutManager.LayoutItems.Add( group.GroupLayoutItemCellContent, group.GroupLayoutItemCellContent );

                    bool addGroupHeader = ShouldAddGroupHeaderToCellArea( group );

                    if ( addGroupHeader )
                        this.gridBagRowLayoutManager.LayoutItems.Add( group.Header, group.Header );

                    this.gridBagHeaderLayoutManager.LayoutItems.Add( group.GroupLayoutItemHeaderContent, group.GroupLayoutItemHeaderContent );
                    this.gridBagHeaderLayoutManager.LayoutItems.Add( group.Header, group.Header );

                    if ( null != this.gridBagSummaryLayoutManager )
                    {
                        this.gridBagSummaryLayoutManager.LayoutItems.Add( group.GroupLayoutItemSummaryContent, group.GroupLayoutItemSummaryContent );

                        if ( addGroupHeader )
                            this.gridBagSummaryLayoutManager.LayoutItems.Add( group.Header, group.Header );
                    }
                }

                for ( i = 0; i < columns.Length; i++ )
                {
                    UltraGridColumn column = columns[i];

                    this.gridBagRowLayoutManager.LayoutItems.Add( column, column );
                    this.gridBagHeaderLayoutManager.LayoutItems.Add( column.Header, column.Header );

                    if ( null != this.gridBagSummaryLayoutManager )
                        this.gridBagSummaryLayoutManager.LayoutItems.Add( new SummaryLayoutItem( column ), column );
                }
            }
            else
            {
                // With shared areas, add order follows the label position. LabelOnly, Left and Top
                // headers go before the content, Right and Bottom headers go after it, and
                // LabelOnly adds no content. Example: a Bottom column adds its cell and then its
                // header, while None adds only the cell.
                for ( i = 0; i < groups.Length; i++ )
                {
                    UltraGridGroup group = groups[i];
                    LabelPosition groupPos = group.RowLayoutGroupInfo.LabelPositionResolved;

                    // add the header if necessary
                    if ( LabelPosition.LabelOnly == groupPos ||
                         LabelPosition.Left == groupPos ||
                         LabelPosition.Top == groupPos )
                    {
                        this.gridBagRowLayoutManager.LayoutItems.Add( group.Header, group.Header );

                        if ( null != this.gridBagSummaryLayoutManager )
                            this.gridBagSummaryLayoutManager.LayoutItems.Add( group.Header, group.Header );
                    }

                    // add the cell content area if necessary
                    if (LabelPosition.LabelOnly != groupPos )
                    {
                        this.gridBagRowLayoutManager.LayoutItems.Add( group.GroupLayoutItemCellContent, group.GroupLayoutItemCellContent );

                        if ( null != this.gridBagSummaryLayoutManager )
                            this.gridBagSummaryLayoutManager.LayoutItems.Add( group.GroupLayoutItemSummaryContent, group.GroupLayoutItemSummaryContent );
                    }

                    // add the header is its on the right or bottom
                    if ( LabelPosition.Right == groupPos || LabelPosition.Bottom == groupPos )
                    {
                        this.gridBagRowLayoutManager.LayoutItems.Add( group.Header, group.Header );

                        if ( null != this.gridBagSummaryLayoutManager )
                            this.gridBagSummaryLayoutManager.LayoutItems.Add( group.Header, group.Header );
                    }
                }

                for ( i = 0; i < columns.Length; i++ )
                {
                    UltraGridColumn column = columns[i];
                    LabelPosition colPos = column.RowLayoutColumnInfo.LabelPositionResolved;

                    // add the header if necessary
                    if ( LabelPosition.LabelOnly == colPos ||
                        LabelPosition.Left == colPos ||
                        LabelPosition.Top == colPos )
                    {
                        this.gridBagRowLayoutManager.LayoutItems.Add( column.Header, column.Header );

                        if ( null != this.gridBagSummaryLayoutManager )
                            this.gridBagSummaryLayoutManager.LayoutItems.Add( column.Header, column.Header );
                    }

                    // add the cell content area if necessary
                    if (LabelPosition.LabelOnly != colPos )
                    {
                        this.gridBagRowLayoutManager.LayoutItems.Add( column, column );

                        if ( null != this.gridBagSummaryLayoutManager )
                            this.gridBagSummaryLayoutManager.LayoutItems.Add( new SummaryLayoutItem( column ), column );
                    }

                    // add the header is its on the right or bottom
                    if ( LabelPosition.Right == colPos || LabelPosition.Bottom == colPos )
                    {
                        this.gridBagRowLayoutManager.LayoutItems.Add( column.Header, column.Header );

                        if ( null != this.gridBagSummaryLayoutManager )
                            this.gridBagSummaryLayoutManager.LayoutItems.Add( column.Header, column.Header );
                    }
                }
            }

            // In group-layout style, the nested managers are kept in the grouped fields and the
            // working fields get flattened managers. The order flags and the item version are
            // bumped because the grid element isn't rebuilt.
            if ( this.RowLayoutStyle == RowLayoutStyle.GroupLayout )
            {
                this.groupedGridBagHeaderLayoutManager = this.gridBagHeaderLayoutManager;
                this.groupedGridBagRowLayoutManager = this.gridBagRowLayoutManager;
                this.groupedGridBagSummaryLayoutManager = this.gridBagSummaryLayoutManager;

                if ( null != this.gridBagHeaderLayoutManager )
                    this.gridBagHeaderLayoutManager = (Infragistics.Win.Layout.GridBagLayoutManager)GridUtils.GetFlattenedLayoutManager( this.groupedGridBagHeaderLayoutManager );

                if ( null != this.gridBagRowLayoutManager )
                    this.gridBagRowLayoutManager = (Infragistics.Win.Layout.GridBagLayoutManager)GridUtils.GetFlattenedLayoutManager( this.groupedGridBagRowLayoutManager );

                if ( null != this.gridBagSummaryLayoutManager )
                    this.gridBagSummaryLayoutManager = (Infragistics.Win.Layout.GridBagLayoutManager)GridUtils.GetFlattenedLayoutManager( this.groupedGridBagSummaryLayoutManager );

                // if we are flattening we need to cause a reorder since the 
                // grid element won't be recreated
                this.orderedColumnsDirty = true;
                this.orderedGroupsDirty = true;
                this.rowLayoutItemCacheVersion++;
            }
            else
            {
                this.groupedGridBagHeaderLayoutManager = null;
                this.groupedGridBagRowLayoutManager = null;
                this.groupedGridBagSummaryLayoutManager = null;
            }

            // Make the header layout and the row layout share the same positions.
            if ( headersInSeparateLayoutArea )
            {
                // Each shared slot takes the larger of the row and header values. Example: row
                // widths [40,60] and header widths [50,30] both become [50,60]. Card view aligns
                // heights instead, because labels stack vertically there.
                int[] rowWidths = gridBagRowLayoutManager.ColumnWidths;
                int[] groupWidths = gridBagHeaderLayoutManager.ColumnWidths;
                int[] rowHeights = gridBagRowLayoutManager.RowHeights;
                int[] groupHeights = gridBagHeaderLayoutManager.RowHeights;

                if ( null != rowWidths &&
                    null != rowHeights &&
                    null != groupWidths &&
                    null != groupHeights )
                {
                    int[] primary = null;
                    int[] secondary = null;

                    // In card-view, unlike regular view, columns are positioned vertically,
                    // so we need to use the 'heights' instead of the 'widths'. 
                    if ( this.CardView )
                    {
                        primary = rowHeights;
                        secondary = groupHeights;
                    }
                    else
                    {
                        primary = rowWidths;
                        secondary = groupWidths;
                    }

                    int loopCount = System.Math.Min( primary.Length, secondary.Length );

                    // make sure the header layout manager's elements are positioned properly
                    for ( int j = 0; j < loopCount; j++ )
                        secondary[j] = primary[j] = System.Math.Max( primary[j], secondary[j] );
                }
            }

            if ( null != this.gridBagSummaryLayoutManager )
            {
                int[] colWidths = gridBagRowLayoutManager.ColumnWidths;
                int[] rowHeights = gridBagRowLayoutManager.RowHeights;

                int[] colWidthsSummary = gridBagSummaryLayoutManager.ColumnWidths;
                int[] rowHeightsSummary = gridBagSummaryLayoutManager.RowHeights;

                // copy over the column widths so that we share positions 
                // over the rowcelllayout
                for ( int j = System.Math.Min( colWidths.Length, colWidthsSummary.Length ) - 1; j >= 0; j-- )
                {
                    colWidthsSummary[j] = colWidths[j];
                }
            }

            // Header sizes are computed only when headers have their own area; otherwise they are
            // left empty.
            this.preferredRowLayoutSize = gridBagRowLayoutManager.CalculatePreferredSize( ctx, null );
            this.preferredHeaderLayoutSize = 
                headersInSeparateLayoutArea ?
                    gridBagHeaderLayoutManager.CalculatePreferredSize( ctx, null ) :
                    System.Drawing.Size.Empty;
            this.minimumRowLayoutSize = gridBagRowLayoutManager.CalculateMinimumSize( ctx, null );
            this.minimumHeaderLayoutSize =
                headersInSeparateLayoutArea ?
                    gridBagHeaderLayoutManager.CalculateMinimumSize( ctx, null ) :
                    System.Drawing.Size.Empty;

            // Runs last, after every manager and size has been set for this rebuild.
            this.CalcLayoutHelper();
        }
        finally
        {
            // Clearing the flag in finally means an exception doesn't leave the band locked out of
            // future rebuilds.
            this.inVerifyRowLayoutCache = false;
        }
    }

    internal int GetExtentLayout()
    {
        // The preferred width measured from the row selector.
        return this.GetExtentLayout( false, BandOrigin.RowSelector );
    }

    /// <summary>
    /// Computes the band width from the cached sizes. Example: a preferred width of 300, a row
    /// selector of 20, mergeable row and cell borders, and no cell spacing give 299 and then 319 at
    /// the RowSelector origin. Unmergeable borders with a thickness of 1 add 2. Any other origin
    /// also adds PreRowAreaExtent.
    /// </summary>
    internal int GetExtentLayout( bool minimum, BandOrigin bandOrigin )
    {
        // Calculate the band's width based on the new DL layout.
        //
        int width = minimum ? System.Math.Max( this.MinimumRowLayoutSize.Width, this.MinimumHeaderLayoutSize.Width ) : this.PreferredRowLayoutSize.Width;

        if ( BandOrigin.RowCellArea == bandOrigin )
            return width;

        int rowSelectorWidth    = this.RowSelectorExtent;
        bool canMergeRow        = this.Layout.CanMergeAdjacentBorders( this.BorderStyleRowResolved );
        bool canMergeCell       = this.Layout.CanMergeAdjacentBorders( this.BorderStyleCellResolved );

        // A mergeable row border shares one pixel with the row selector, so one is taken off.
        if ( rowSelectorWidth > 0 && canMergeRow )
            width--;

        if ( !canMergeRow || !canMergeCell || this.CellSpacingResolved > 0 )
            width += 2 * this.Layout.GetBorderThickness( this.BorderStyleRowResolved );

        width += rowSelectorWidth;

        if ( BandOrigin.RowSelector == bandOrigin )
            return width;

        width += this.PreRowAreaExtent;

        return width;
    }

    internal void RecalcCachedLayoutItemRects()
    {
        // Passes the band's current extent from the row selector instead of the -1 that the
        // parameterless overload uses.
        this.CalcLayoutHelper( this.GetExtent( BandOrigin.RowSelector ) );
    }

    /// <summary>
    /// Falls back to the row container when headers share the cell area. Otherwise the height is
    /// the preferred header height and the width is the band extent, or the card label width in
    /// card view.
    /// </summary>
    internal System.Drawing.Size GetActualHeaderLayoutContainerSize()
    {
        if ( !this.AreColumnHeadersInSeparateLayoutArea )
            return this.GetActualRowLayoutContainerSize();

        System.Drawing.Size size = this.PreferredHeaderLayoutSize;

        if ( !this.CardView )
        {
            size.Width = this.GetExtent( BandOrigin.RowSelector );
        }
        else
        {
            size.Width = this.CardLabelWidthResolved;
        }

        return size;
    }

    /// <summary>
    /// The height is the preferred row-layout height. The width is replaced by the band extent in
    /// regular view, or by the resolved card width in card view.
    /// </summary>
    internal System.Drawing.Size GetActualRowLayoutContainerSize()
    {
        System.Drawing.Size size = this.PreferredRowLayoutSize;

        if ( !this.CardView )
        {
            size.Width = this.GetExtent( BandOrigin.RowSelector );
        }
        else
        {
            size.Width = this.CardWidthResolved;
        }

        return size;
    }

    private void CalcLayoutHelper()
    {
        // Passes -1 where RecalcCachedLayoutItemRects supplies the band extent.
        this.CalcLayoutHelper( -1 );
    }
 
}
}
