/*
 * Lays out a multi-band grid horizontally: each child band's headers and rows sit to the right of
 * its parent band, and rows are grouped into numbered tiers of rows that share one vertical
 * position. Band origins, column fitting and the header list work on band-level metrics from the
 * layout's SortedBands. The two Orient methods place one VisibleRow per call relative to
 * context.lastRowInserted, going down (forward) or up (backward). They record which band owns each
 * hierarchical level in context.headerBands, and this decides where a section header is drawn.
 * Each call needs lastRowInserted to be the row placed just before, because every placement rule
 * compares against it.
 */
namespace Infragistics.Win.UltraWinGrid
{
    using Infragistics.Win.Design;
    using Infragistics.Win.Misc;
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal class ViewStyleHorizontal : ViewStyleMultiBase
    {
        internal ViewStyleHorizontal(UltraGridLayout layout) : base(layout)
        {
        }

        /// <summary>
        /// The origin is 0 unless the band's parent is priorBand or one of priorBand's ancestors.
        /// In that case the band starts at the parent's right edge; for example, a parent at origin
        /// 0 with extent 200 puts the child at 200.
        /// </summary>
        internal override void AdjustBandOrigin(UltraGridBand band, UltraGridBand priorBand, ref int origin)
        {
            origin = 0;
            while (priorBand != null)
            {
                if (priorBand == band.ParentBand)
                {
                    origin = band.ParentBand.GetOrigin() + band.ParentBand.GetExtent();
                    break;
                }
                priorBand = priorBand.ParentBand;
            }
        }

        /// <summary>
        /// Only visible bands that come after band in SortedBands and have band as an ancestor are
        /// shifted, so descendants listed before band are not reached. If band itself is hidden it
        /// is never matched, and nothing is shifted.
        /// </summary>
        internal override void AdjustDescendantBandOrigins(UltraGridBand band, int adjustment)
        {
            UltraGridBand parentBand;
            bool bandFound = false;
            for (int i = 0; i < this.Layout.SortedBands.Count; i++)
            {
                if (!this.Layout.SortedBands[i].HiddenResolved)
                {
                    if (this.Layout.SortedBands[i] == band)
                    {
                        bandFound = true;
                    }
                    else if (bandFound)
                    {
                        for (parentBand = this.Layout.SortedBands[i].ParentBand; parentBand != null; parentBand = parentBand.ParentBand)
                        {
                            if (band == parentBand)
                            {
                                this.Layout.SortedBands[i].AdjustOrigin(adjustment);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The first header starts at 0. A header that follows a header of another band, where that
        /// band is not its own parent, starts at its parent band's right edge in this region; the
        /// header is not placed after the sibling's headers. Any other header continues right after
        /// the prior header's origin plus extent.
        /// </summary>
        internal override void AdjustExclusiveMetrics(ColScrollRegion csr, HeaderBase header, HeaderBase priorHeader)
        {
            int origin;
            if (priorHeader != null)
            {
                if ((header.Band != priorHeader.Band) && (header.Band.ParentBand != priorHeader.Band))
                {
                    origin = csr.GetBandOrigin(header.Band.ParentBand) + csr.GetBandExtent(header.Band.ParentBand);
                }
                else
                {
                    origin = priorHeader.Origin + priorHeader.Extent;
                }
            }
            else
            {
                origin = 0;
            }
            base.SetExclusiveMetrics(header, origin);
        }

        /// <summary>
        /// Scales every visible non-card band so that the right-most header edge meets the usable
        /// client width. Each band's target width is its cumulative per-level extent multiplied by
        /// one shared ratio.
        /// </summary>
        internal override void FitColumnsToWidth()
        {
            if ((this.Layout.AutoFitAllColumns && (this.Layout.Grid != null)) && this.Layout.Grid.Created)
            {
                Rectangle gridClientAreaRectangle = this.Layout.Grid.GridClientAreaRectangle;
                if (!gridClientAreaRectangle.IsEmpty)
                {
                    // Worked example: a client right of 800, a 17-pixel vertical scrollbar and a
                    // 1-pixel border give 800 - 17 - 2 = 781.
                    int availableWidth = (gridClientAreaRectangle.Right - SystemInformation.VerticalScrollBarWidth) - (2 * this.Layout.GetBorderThickness(this.Layout.BorderStyleResolved));
                    if (availableWidth > 0)
                    {
                        // Indexed by hierarchical level, not by band. Each slot keeps the largest
                        // pre-row-area extent among the non-card bands on that level.
                        int[] levelExtents = new int[this.Layout.SortedBands.Count];
                        int maxHeaderExtent = 0;
                        int maxBandDepth = -1;
                        int maxBandDepthNotCardView = -1;
                        for (int i = 0; i < this.Layout.SortedBands.Count; i++)
                        {
                            UltraGridBand band = this.Layout.SortedBands[i];
                            if (!band.HiddenResolved)
                            {
                                int hierarchicalLevel = band.HierarchicalLevel;
                                maxBandDepth = Math.Max(hierarchicalLevel, maxBandDepth);
                                if (!band.CardView)
                                {
                                    maxBandDepthNotCardView = Math.Max(hierarchicalLevel, maxBandDepthNotCardView);
                                    maxHeaderExtent = Math.Max(maxHeaderExtent, band.GetOrigin(BandOrigin.PreRowArea) + band.GetExtent(BandOrigin.PreRowArea));
                                    levelExtents[hierarchicalLevel] = Math.Max(levelExtents[hierarchicalLevel], band.GetExtent(BandOrigin.PreRowArea));
                                }
                            }
                        }
                        // Nothing is fitted when every visible band is a card view or no band is
                        // visible.
                        if (maxBandDepthNotCardView < 0)
                        {
                            return;
                        }
                        // Card-view levels deeper than any non-card level have no measured extent,
                        // so each one is charged the average non-card level extent. For example,
                        // levels of 300 and 200 with a card band two levels deeper add 250 * 2 =
                        // 500.
                        if (maxBandDepth > maxBandDepthNotCardView)
                        {
                            int totalExtent = 0;
                            for (int j = 0; j <= maxBandDepthNotCardView; j++)
                            {
                                totalExtent += levelExtents[j];
                            }
                            int averageExtent = totalExtent / (maxBandDepthNotCardView + 1);
                            maxHeaderExtent += averageExtent * (maxBandDepth - maxBandDepthNotCardView);
                        }
                        if (maxHeaderExtent != availableWidth)
                        {
                            // Ratio of wanted width to current width. For example, 1000 available
                            // over 500 measured gives 2.0.
                            double metricsToFill = ((double) availableWidth) / ((double) maxHeaderExtent);
                            for (int k = 0; k < this.Layout.SortedBands.Count; k++)
                            {
                                UltraGridBand fitBand = this.Layout.SortedBands[k];
                                if (!fitBand.HiddenResolved && !fitBand.CardView)
                                {
                                    int bandDepth = fitBand.HierarchicalLevel;
                                    int widthToFit = 0;
                                    // Bands at the deepest level reach the right edge and get the
                                    // full width. Shallower bands get the scaled sum of the levels
                                    // up to their own. With levels of 300 and 200 and a ratio of
                                    // 2, a level-0 band fits to 600 and a level-1 band at the
                                    // deepest level fits to 1000.
                                    if (bandDepth == maxBandDepth)
                                    {
                                        widthToFit = availableWidth;
                                    }
                                    else
                                    {
                                        int extentUpToLevel = 0;
                                        for (int m = 0; m <= bandDepth; m++)
                                        {
                                            extentUpToLevel += levelExtents[m];
                                        }
                                        widthToFit = (int) (metricsToFill * extentUpToLevel);
                                    }
                                    fitBand.FitColumnsToWidth(widthToFit);
                                    // Band origins are reset after each fit because a band's new
                                    // width moves the bands to its right.
                                    fitBand.ResetBandOrigins(true);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills headerBands by hierarchical level with the bands whose headers are shown fixed at
        /// the top, and sets headerBandCount to the number of filled slots.
        /// </summary>
        internal override void GetFixedHeaderBands(VisibleRowsCollection visibleRows, UltraGridBand[] headerBands, ref int headerBandCount)
        {
            headerBandCount = 0;
            if (this.Layout.SortedBands.Count >= 1)
            {
                int index = 0;
                // Starts from the last row of the first tier, stopping at a card area or a change
                // of tier. For example, a parent row and a child row on tier 0 followed by a
                // tier-1 row yield the child row.
                VisibleRow row = (visibleRows.Count > 0) ? visibleRows[0] : null;
                UltraGridBand parentBand = null;
                if (row != null)
                {
                    int tier = row.Tier;
                    for (int j = 0; j < visibleRows.Count; j++)
                    {
                        if (visibleRows[j].IsCardArea || (visibleRows[j].Tier != tier))
                        {
                            break;
                        }
                        row = visibleRows[j];
                    }
                }
                if (row != null)
                {
                    UltraGridRow gridRow = row.Row;
                    parentBand = gridRow.Band;
                    index = gridRow.Band.HierarchicalLevel;
                    // The chosen row's ancestors fill the slots from its level down to 0. A
                    // level-2 row fills slots 2, 1 and 0, giving a count of 3.
                    headerBandCount = index + 1;
                    while (gridRow != null)
                    {
                        headerBands[index] = gridRow.Band;
                        index--;
                        gridRow = gridRow.ParentRow;
                    }
                }
                // With no visible rows, the first sorted band alone supplies the header.
                if (headerBandCount < 1)
                {
                    headerBandCount = 1;
                    index = 0;
                    headerBands[index] = this.Layout.SortedBands[0];
                }
                else
                {
                    index = headerBandCount - 1;
                }
                int maxBandDepth = index;
                // Extends the chain to the right. A visible non-card band whose parent is the band
                // in the current deepest slot goes in the next slot. Each append moves the deepest
                // slot, so this step takes at most one child per level, and a grandchild is taken
                // only if it is sorted after its parent.
                if ((maxBandDepth + 1) < this.Layout.SortedBands.Count)
                {
                    for (int i = 0; i < this.Layout.SortedBands.Count; i++)
                    {
                        UltraGridBand childBand = this.Layout.SortedBands[i];
                        if (!childBand.HiddenResolved && !childBand.CardView)
                        {
                            int bandLevel;
                            if (childBand.ParentBand == headerBands[index])
                            {
                                index++;
                                headerBands[index] = childBand;
                                headerBandCount++;
                                bandLevel = index;
                            }
                            else
                            {
                                bandLevel = childBand.HierarchicalLevel;
                            }
                            maxBandDepth = Math.Max(maxBandDepth, bandLevel);
                        }
                    }
                }
                // A depth at or beyond the count means some visible band sits deeper than the
                // filled chain. The remaining empty slots are then filled from bands under the
                // starting row's band.
                if (maxBandDepth >= headerBandCount)
                {
                    for (int j = 0; j < this.Layout.SortedBands.Count; j++)
                    {
                        UltraGridBand band = this.Layout.SortedBands[j];
                        if (!band.HiddenResolved && ((parentBand == null) || band.IsDescendantOfBand(parentBand)))
                        {
                            int level = band.HierarchicalLevel;
                            // A level-0 band always qualifies. A deeper band needs the slot above
                            // it filled by one of its ancestors, which keeps each filled slot
                            // under the slot above it. An already filled slot is never replaced.
                            if ((level <= 0) || ((headerBands[level - 1] != null) && band.IsDescendantOfBand(headerBands[level - 1])))
                            {
                                if (headerBands[level] == null)
                                {
                                    headerBands[level] = band;
                                    headerBandCount++;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True because rows of different bands can share one tier side by side.
        /// </summary>
        internal override bool HasMultiRowTiers
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Rebuilds the region's visible header list. It returns true if at least one band added
        /// headers and false when there are no bands.
        /// </summary>
        internal override bool RecreateHeaderList(ColScrollRegion csr)
        {
            csr.VisibleHeaders.InternalClear();
            if (csr.Layout.SortedBands.Count < 1)
            {
                return false;
            }
            bool headersAdded = false;
            int position = csr.Position;
            // With fixed headers and no exclusive items, every visible band adds its headers
            // whatever the scroll position.
            if (csr.Layout.UseFixedHeaders && !csr.HasExclusiveItems)
            {
                for (int k = 0; k < csr.Layout.SortedBands.Count; k++)
                {
                    int bandOrigin;
                    int bandExtent;
                    UltraGridBand band = csr.Layout.SortedBands[k];
                    if (!band.HiddenResolved)
                    {
                        int bandPosition = csr.Position;
                        UltraGridBand.GetBandOriginExtent_HorizontalViewStyle(band, csr, ref bandPosition, out bandOrigin, out bandExtent);
                        if (this.AddBandHeaders(csr, band))
                        {
                            headersAdded = true;
                        }
                    }
                }
                return headersAdded;
            }
            for (int i = 0; i < csr.Layout.SortedBands.Count; i++)
            {
                int bandOrigin;
                int bandExtent;
                UltraGridBand band = csr.Layout.SortedBands[i];
                bandOrigin = csr.GetBandOrigin(band);
                bandExtent = csr.GetBandExtent(band);
                // Skips bands that lie wholly left of the scroll position. At position 300, a band
                // with origin 0 and extent 250 ends at 250 and is left out.
                if (!band.HiddenResolved && ((bandOrigin + bandExtent) >= position))
                {
                    if (this.AddBandHeaders(csr, band))
                    {
                        headersAdded = true;
                    }
                }
            }
            return headersAdded;
        }

        /// <summary>
        /// Records the row's band at its level only if that slot is empty. It then walks up
        /// ParentBand, filling empty slots above, until it meets a filled one. A level-2 row with
        /// slots 1 and 0 empty sets slot 1 to the parent band and slot 0 to the grandparent band.
        /// </summary>
        protected static void SetContextHeaderArray(ref VisibleRowFetchRowContext context, VisibleRow visibleRow)
        {
            int hierarchicalLevel = visibleRow.Band.HierarchicalLevel;
            if (context.headerBands[hierarchicalLevel] == null)
            {
                context.headerBands[hierarchicalLevel] = visibleRow.Band;
                for (int i = hierarchicalLevel; i > 0; i--)
                {
                    if (context.headerBands[i - 1] != null)
                    {
                        break;
                    }
                    context.headerBands[i - 1] = context.headerBands[i].ParentBand;
                }
            }
        }

        /// <summary>
        /// Places rows from the bottom of the region upward, so each new row goes above or beside
        /// the previously placed one.
        /// </summary>
        protected override void OrientVisibleRowBackward(ref VisibleRowFetchRowContext context, VisibleRow visibleRow)
        {
            SetHasHeaderHelper(ref context, visibleRow, false);
            visibleRow.PostRowSpacing = 0;
            if (context.lastRowInserted == null)
            {
                // Tiers count down while moving up, so the first row starts at a large tier
                // number. It is bottom-aligned: a region height of 400 and a row height of 20 give
                // a top of 380. It is then pushed down if it would overlap the fixed header area.
                visibleRow.Tier = 5000;
                visibleRow.SetTop(context.regionHeight - visibleRow.GetTotalHeight());
                if (GetFixedHeaderHeight(false) >= (visibleRow.OrigTop + context.rowScrollRegion.ScrollOffset))
                {
                    visibleRow.SetTop(GetFixedHeaderHeight() + context.rowScrollRegion.ScrollOffset);
                }
            }
            else
            {
                int tier = context.lastRowInserted.Tier;
                bool startsNewTier = false;
                bool hasInterBandSpacing = false;
                bool mayHaveSectionHeader = false;
                UltraGridRow row = visibleRow.Row;
                UltraGridRow lastRow = context.lastRowInserted.Row;
                // Another row of the same band stacks directly above the last one on a new tier,
                // clamped below the fixed headers.
                if (row.Band == lastRow.Band)
                {
                    startsNewTier = true;
                    visibleRow.SetTop(context.lastRowInserted.GetTop() - visibleRow.GetTotalHeight());
                    if (GetFixedHeaderHeight(false) >= (visibleRow.GetTop() + context.rowScrollRegion.ScrollOffset))
                    {
                        visibleRow.SetTop(GetFixedHeaderHeight() + context.rowScrollRegion.ScrollOffset);
                    }
                }
                else
                {
                    mayHaveSectionHeader = lastRow.Band.HasSiblingBands;
                    // When the row placed last is this row's child, the parent shares its top and
                    // tier and sits to its left.
                    if (context.lastRowInserted.ParentVisibleRow == visibleRow)
                    {
                        visibleRow.SetTop(context.lastRowInserted.GetTop());
                    }
                    else
                    {
                        startsNewTier = true;
                        hasInterBandSpacing = true;
                        visibleRow.SetTop(context.lastRowInserted.GetTop() - visibleRow.GetTotalHeight());
                        if (GetFixedHeaderHeight(false) >= (visibleRow.GetTop() + context.rowScrollRegion.ScrollOffset))
                        {
                            visibleRow.SetTop(GetFixedHeaderHeight() + context.rowScrollRegion.ScrollOffset);
                        }
                        // This row starts a new tier above, and the row placed earlier is pushed
                        // down. It is pushed below the lowest bottom of this row and of its
                        // ancestor rows up to the common parent, plus InterBandSpacing, so the two
                        // groups do not overlap.
                        UltraGridRow commonParent = lastRow.GetCommonParent(row);
                        int bottom = visibleRow.GetTop() + visibleRow.GetTotalHeight();
                        VisibleRow parentVisibleRow = visibleRow.ParentVisibleRow;
                        while (parentVisibleRow != null)
                        {
                            if (commonParent == parentVisibleRow.Row)
                            {
                                break;
                            }
                            bottom = Math.Max(bottom, parentVisibleRow.GetTop() + parentVisibleRow.GetTotalHeight());
                            parentVisibleRow = parentVisibleRow.ParentVisibleRow;
                        }
                        context.lastRowInserted.SetTop(bottom + this.Layout.InterBandSpacing);
                    }
                }
                if (startsNewTier)
                {
                    tier--;
                }
                visibleRow.Tier = tier;
                visibleRow.PostRowSpacing = hasInterBandSpacing ? this.Layout.InterBandSpacing : 0;
                // The earlier row gets a section header only if its band has sibling bands and its
                // top lies more than 1 pixel below the fixed header area.
                bool hasSectionHeader = mayHaveSectionHeader && (context.lastRowInserted.GetTop() > (GetFixedHeaderHeight(false) + 1));
                SetHasHeaderHelper(ref context, context.lastRowInserted, hasSectionHeader);
            }
            if (context.lastRowInserted != null)
            {
                AlignTopsOfSameTierRows(context.lastRowInserted);
            }
        }

        /// <summary>
        /// Acts only on a row with no earlier sibling, in its own band or in a previous sibling
        /// band. It gives that row and its same-tier ancestors one common top: the largest top
        /// among them. For example, a child at 100 and a parent at 104 both end at 104.
        /// </summary>
        protected static void AlignTopsOfSameTierRows(VisibleRow visibleRow)
        {
            if (!visibleRow.HasPrevSibling && !visibleRow.Row.HasSiblingInPrevSiblingBand(true))
            {
                int tier = visibleRow.Tier;
                int topOfRow = visibleRow.GetTopOfRow(false);
                bool alignedWithParent = false;
                VisibleRow parentVisibleRow = visibleRow.ParentVisibleRow;
                // The climb stops after an ancestor that has an earlier sibling, because rows
                // above it have their tops fixed by that sibling's group.
                while ((parentVisibleRow != null) && (parentVisibleRow.Tier == tier))
                {
                    alignedWithParent = true;
                    topOfRow = Math.Max(topOfRow, parentVisibleRow.GetTopOfRow(false));
                    if (parentVisibleRow.Row.HasPrevSibling(true, IncludeRowTypes.SpecialRows) || parentVisibleRow.Row.HasSiblingInPrevSiblingBand(true))
                    {
                        break;
                    }
                    parentVisibleRow = parentVisibleRow.ParentVisibleRow;
                }
                visibleRow.SetTopOfRow(topOfRow, false);
                parentVisibleRow = visibleRow.ParentVisibleRow;
                while ((parentVisibleRow != null) && (parentVisibleRow.Tier == tier))
                {
                    parentVisibleRow.SetTopOfRow(topOfRow, false);
                    if (parentVisibleRow.Row.HasPrevSibling(false, true, IncludeRowTypes.SpecialRows) || parentVisibleRow.Row.HasSiblingInPrevSiblingBand(true))
                    {
                        break;
                    }
                    parentVisibleRow = parentVisibleRow.ParentVisibleRow;
                }
                // When the top was shared with a parent, the row's height is reset to its
                // BaseHeight.
                if (alignedWithParent)
                {
                    visibleRow.Row.SetHeight(visibleRow.Row.BaseHeight, false);
                }
            }
        }

        /// <summary>
        /// Places rows from the top of the region downward. Tiers count up from 0, and the
        /// context's header bands are updated as rows arrive.
        /// </summary>
        protected override void OrientVisibleRowForward(ref VisibleRowFetchRowContext context, VisibleRow visibleRow)
        {
            SetHasHeaderHelper(ref context, visibleRow, false);
            visibleRow.PostRowSpacing = 0;
            if (context.lastRowInserted == null)
            {
                // The first row goes to tier 0, just under the fixed headers at the scroll offset.
                // Its ancestor rows move by the same amount so they stay level with it.
                int top = visibleRow.GetTop();
                visibleRow.Tier = 0;
                visibleRow.SetTop(GetFixedHeaderHeight(true) + context.rowScrollRegion.ScrollOffset);
                visibleRow.SpecialFlags = CalculateRowSpecialFlags(visibleRow, context.lastRowInserted);
                int adjustment = visibleRow.GetTop() - top;
                for (VisibleRow ancestorRow = visibleRow.ParentVisibleRow; (ancestorRow != null) && (adjustment != 0); ancestorRow = ancestorRow.ParentVisibleRow)
                {
                    ancestorRow.SetTop(ancestorRow.GetTop() + adjustment);
                }
                SetContextHeaderArray(ref context, visibleRow);
            }
            else
            {
                int tier = context.lastRowInserted.Tier;
                bool startsNewTier = false;
                bool hasInterBandSpacing = false;
                bool mayHaveSectionHeader = false;
                UltraGridRow row = visibleRow.Row;
                UltraGridRow lastRow = context.lastRowInserted.Row;
                // Another row of the same band starts a new tier directly below the previous row's
                // full height.
                if (row.Band == lastRow.Band)
                {
                    startsNewTier = true;
                    visibleRow.SetTop(context.lastRowInserted.OrigTop + context.lastRowInserted.GetTotalHeight(true));
                }
                else
                {
                    // A section header is possible only when the band has sibling bands. With
                    // headers fixed on top it is possible only if another visible sibling band
                    // under the same parent shows column headers; that scan starts at index 1.
                    mayHaveSectionHeader = row.Band.HasSiblingBands;
                    UltraGridBand band = row.Band;
                    if (mayHaveSectionHeader && (band.HeaderPlacementResolved == HeaderPlacement.FixedOnTop))
                    {
                        bool otherSiblingHasHeaders = false;
                        for (int i = 1; i < band.Layout.SortedBands.Count; i++)
                        {
                            if ((band.Layout.SortedBands[i] != band) && ((!band.Layout.SortedBands[i].HiddenResolved && (band.Layout.SortedBands[i].ParentBand == band.ParentBand)) && band.Layout.SortedBands[i].ColHeadersVisible))
                            {
                                otherSiblingHasHeaders = true;
                                break;
                            }
                        }
                        if (!otherSiblingHasHeaders)
                        {
                            mayHaveSectionHeader = false;
                        }
                    }
                    // Otherwise a header is still possible when another visible band on the same
                    // level shows column headers, or when a shallower band is not an ancestor of
                    // this row's band.
                    if (!mayHaveSectionHeader)
                    {
                        for (int j = 0; j < this.Layout.SortedBands.Count; j++)
                        {
                            UltraGridBand otherBand = this.Layout.SortedBands[j];
                            if (!otherBand.HiddenResolved && (otherBand != row.Band))
                            {
                                int otherLevel = otherBand.HierarchicalLevel;
                                int hierarchicalLevel = row.Band.HierarchicalLevel;
                                if ((otherLevel == hierarchicalLevel) && otherBand.ColHeadersVisible)
                                {
                                    mayHaveSectionHeader = true;
                                    break;
                                }
                                if ((otherLevel < hierarchicalLevel) && !row.Band.IsDescendantOfBand(otherBand))
                                {
                                    mayHaveSectionHeader = true;
                                    break;
                                }
                            }
                        }
                    }
                    // A first child right after its parent keeps the parent's top and tier and
                    // sits to its right.
                    if (visibleRow.ParentVisibleRow == context.lastRowInserted)
                    {
                        visibleRow.SetTop(visibleRow.ParentVisibleRow.OrigTop);
                    }
                    else
                    {
                        startsNewTier = true;
                        hasInterBandSpacing = true;
                        // The row starts a new tier below the lowest bottom of the previous row
                        // and of its ancestors up to the common parent. The gap before the row is
                        // dropped when the previous row shares a tier with its parent and is
                        // shallower than the new row.
                        UltraGridRow commonParent = row.GetCommonParent(lastRow);
                        int bottom = context.lastRowInserted.GetTop() + context.lastRowInserted.GetTotalHeight(true);
                        VisibleRow parentVisibleRow = context.lastRowInserted.ParentVisibleRow;
                        if ((parentVisibleRow != null) && ((parentVisibleRow.Tier == context.lastRowInserted.Tier) && (context.lastRowInserted.Band.HierarchicalLevel < visibleRow.Band.HierarchicalLevel)))
                        {
                            hasInterBandSpacing = false;
                        }
                        while (parentVisibleRow != null && commonParent != parentVisibleRow.Row)
                        {
                            bottom = Math.Max(bottom, parentVisibleRow.GetTop() + parentVisibleRow.GetTotalHeight(true));
                            parentVisibleRow = parentVisibleRow.ParentVisibleRow;
                        }
                        visibleRow.SetTop(bottom + (hasInterBandSpacing ? this.Layout.InterBandSpacing : 0));
                        // The previous row's PostRowSpacing is set to InterBandSpacing in this
                        // branch even when the top above left out the gap.
                        hasInterBandSpacing = true;
                    }
                }
                if (startsNewTier)
                {
                    tier++;
                }
                visibleRow.Tier = tier;
                context.lastRowInserted.PostRowSpacing = hasInterBandSpacing ? this.Layout.InterBandSpacing : 0;
                bool hasHeader = false;
                // A header needs room: the row's top must lie more than 1 pixel below the fixed
                // header area.
                if (mayHaveSectionHeader && (visibleRow.OrigTop > (GetFixedHeaderHeight(false) + 1)))
                {
                    int index = visibleRow.Band.HierarchicalLevel;
                    // The slot at this level is seeded with the first visible band on the level.
                    // For deeper levels, a candidate is skipped if it does not descend from the
                    // band of an earlier visible row at the level above that is not this row's
                    // ancestor.
                    if (context.headerBands[index] == null)
                    {
                        for (int k = 0; k < this.Layout.SortedBands.Count; k++)
                        {
                            UltraGridBand headerBand = this.Layout.SortedBands[k];
                            if (!headerBand.HiddenResolved && (headerBand.HierarchicalLevel == index))
                            {
                                if (index > 0)
                                {
                                    UltraGridBand otherParentBand = null;
                                    for (int m = index; m >= 0; m--)
                                    {
                                        for (int n = 0; n < context.rowScrollRegion.VisibleRows.Count; n++)
                                        {
                                            VisibleRow priorRow = context.rowScrollRegion.VisibleRows[n];
                                            if (priorRow == visibleRow)
                                            {
                                                break;
                                            }
                                            if (!row.IsDescendantOf(priorRow.Row) && (priorRow.Row.Band.HierarchicalLevel == (m - 1)))
                                            {
                                                otherParentBand = priorRow.Row.Band;
                                                break;
                                            }
                                        }
                                        if (otherParentBand != null)
                                        {
                                            break;
                                        }
                                    }
                                    if ((otherParentBand != null) && !headerBand.IsDescendantOfBand(otherParentBand))
                                    {
                                        continue;
                                    }
                                }
                                context.headerBands[index] = headerBand;
                                break;
                            }
                        }
                    }
                    // A header is drawn only when the band owning this level changes. The new band
                    // then takes over the slot.
                    if (context.headerBands[index] != visibleRow.Band)
                    {
                        context.headerBands[index] = visibleRow.Band;
                        hasHeader = true;
                    }
                }
                else if (tier == 0)
                {
                    SetContextHeaderArray(ref context, visibleRow);
                }
                // The row stored in lastVisibleRowHadHeaders keeps its header whatever was decided
                // above.
                if (visibleRow == lastVisibleRowHadHeaders)
                {
                    hasHeader = true;
                }
                SetHasHeaderHelper(ref context, visibleRow, hasHeader);
                visibleRow.SpecialFlags = CalculateRowSpecialFlags(visibleRow, context.lastRowInserted);
                // During a row-list rebuild, rows with children skip top alignment.
                if ((context.lastRowInserted != null) && (!IsInRecreateRowList || !visibleRow.Row.HasChild()))
                {
                    AlignTopsOfSameTierRows(visibleRow);
                }
                SetNextCrossBandSibling(ref context, visibleRow);
            }
        }

        /// <summary>
        /// False: this view style does not support fixed rows.
        /// </summary>
        internal override bool SupportsFixedRows
        {
            get
            {
                return false;
            }
        }
    }
}
