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

        internal override void AdjustDescendantBandOrigins(UltraGridBand band, int adjustment)
        {
            UltraGridBand parentBand;
            bool flag = false;
            for (int i = 0; i < this.Layout.SortedBands.Count; i++)
            {
                if (!this.Layout.SortedBands[i].HiddenResolved)
                {
                    if (this.Layout.SortedBands[i] == band)
                    {
                        flag = true;
                    }
                    else if (flag)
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

        internal override void FitColumnsToWidth()
        {
            if ((this.Layout.AutoFitAllColumns && (this.Layout.Grid != null)) && ((Control) this.Layout.Grid).Created)
            {
                Rectangle gridClientAreaRectangle = this.Layout.Grid.GridClientAreaRectangle;
                if (!gridClientAreaRectangle.IsEmpty)
                {
                    int num = (gridClientAreaRectangle.Right - SystemInformation.VerticalScrollBarWidth) - (2 * this.Layout.GetBorderThickness(this.Layout.BorderStyleResolved));
                    if (num > 0)
                    {
                        int[] numArray = new int[this.Layout.SortedBands.Count];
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
                                    numArray[hierarchicalLevel] = Math.Max(numArray[hierarchicalLevel], band.GetExtent(BandOrigin.PreRowArea));
                                }
                            }
                        }
                        if (maxBandDepthNotCardView < 0)
                        {
                            return;
                        }
                        if (maxBandDepth > maxBandDepthNotCardView)
                        {
                            int num5 = 0;
                            for (int j = 0; j <= maxBandDepthNotCardView; j++)
                            {
                                num5 += numArray[j];
                            }
                            int num7 = num5 / (maxBandDepthNotCardView + 1);
                            maxHeaderExtent += num7 * (maxBandDepth - maxBandDepthNotCardView);
                        }
                        if (maxHeaderExtent != num)
                        {
                            double metricsToFill = ((double) num) / ((double) maxHeaderExtent);
                            for (int k = 0; k < this.Layout.SortedBands.Count; k++)
                            {
                                UltraGridBand band2 = this.Layout.SortedBands[k];
                                if (!band2.HiddenResolved && !band2.CardView)
                                {
                                    int bandDepth = band2.HierarchicalLevel;
                                    int widthToFit = 0;
                                    if (bandDepth == maxBandDepth)
                                    {
                                        widthToFit = num;
                                    }
                                    else
                                    {
                                        int num12 = 0;
                                        for (int m = 0; m <= bandDepth; m++)
                                        {
                                            num12 += numArray[m];
                                        }
                                        widthToFit = (int) (metricsToFill * num12);
                                    }
                                    band2.FitColumnsToWidth(widthToFit);
                                    band2.ResetBandOrigins(true);
                                }
                            }
                        }
                    }
                }
            }
        }

        internal override void GetFixedHeaderBands(VisibleRowsCollection visibleRows, UltraGridBand[] headerBands, ref int headerBandCount)
        {
            headerBandCount = 0;
            if (this.Layout.SortedBands.Count >= 1)
            {
                int index = 0;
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
                    UltraGridRow row2 = row.Row;
                    parentBand = row2.Band;
                    index = row2.Band.HierarchicalLevel;
                    headerBandCount = index + 1;
                    while (row2 != null)
                    {
                        headerBands[index] = row2.Band;
                        index--;
                        row2 = row2.ParentRow;
                    }
                }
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
                if ((maxBandDepth + 1) < this.Layout.SortedBands.Count)
                {
                    for (int i = 0; i < this.Layout.SortedBands.Count; i++)
                    {
                        UltraGridBand childBand = this.Layout.SortedBands[i];
                        if (!childBand.HiddenResolved && !childBand.CardView)
                        {
                            int num5;
                            if (childBand.ParentBand == headerBands[index])
                            {
                                index++;
                                headerBands[index] = childBand;
                                headerBandCount++;
                                num5 = index;
                            }
                            else
                            {
                                num5 = childBand.HierarchicalLevel;
                            }
                            maxBandDepth = Math.Max(maxBandDepth, num5);
                        }
                    }
                }
                if (maxBandDepth >= headerBandCount)
                {
                    for (int j = 0; j < this.Layout.SortedBands.Count; j++)
                    {
                        UltraGridBand band4 = this.Layout.SortedBands[j];
                        if (!band4.HiddenResolved && ((parentBand == null) || band4.IsDescendantOfBand(parentBand)))
                        {
                            int num6 = band4.HierarchicalLevel;
                            if ((num6 <= 0) || ((headerBands[num6 - 1] != null) && band4.IsDescendantOfBand(headerBands[num6 - 1])))
                            {
                                if (headerBands[num6] == null)
                                {
                                    headerBands[num6] = band4;
                                    headerBandCount++;
                                }
                            }
                        }
                    }
                }
            }
        }

        internal override bool HasMultiRowTiers
        {
            get
            {
                return true;
            }
        }

        internal override bool RecreateHeaderList(ColScrollRegion csr)
        {
            csr.VisibleHeaders.InternalClear();
            if (csr.Layout.SortedBands.Count < 1)
            {
                return false;
            }
            bool flag = false;
            int position = csr.Position;
            if (csr.Layout.UseFixedHeaders && !csr.HasExclusiveItems)
            {
                for (int k = 0; k < csr.Layout.SortedBands.Count; k++)
                {
                    int num;
                    int num3;
                    UltraGridBand band = csr.Layout.SortedBands[k];
                    if (!band.HiddenResolved)
                    {
                        int num1 = csr.Position;
                        UltraGridBand.GetBandOriginExtent_HorizontalViewStyle(band, csr, ref num1, out num, out num3);
                        if (this.AddBandHeaders(csr, band))
                        {
                            flag = true;
                        }
                    }
                }
                return flag;
            }
            for (int i = 0; i < csr.Layout.SortedBands.Count; i++)
            {
                int num5;
                int num6;
                UltraGridBand band2 = csr.Layout.SortedBands[i];
                num5 = csr.GetBandOrigin(band2);
                num6 = csr.GetBandExtent(band2);
                if (!band2.HiddenResolved && ((num5 + num6) >= position))
                {
                    if (this.AddBandHeaders(csr, band2))
                    {
                        flag = true;
                    }
                }
            }
            return flag;
        }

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

        protected override void OrientVisibleRowBackward(ref VisibleRowFetchRowContext context, VisibleRow visibleRow)
        {
            SetHasHeaderHelper(ref context, visibleRow, false);
            visibleRow.PostRowSpacing = 0;
            if (context.lastRowInserted == null)
            {
                visibleRow.Tier = 0x1388;
                visibleRow.SetTop(context.regionHeight - visibleRow.GetTotalHeight());
                if (GetFixedHeaderHeight(false) >= (visibleRow.OrigTop + context.rowScrollRegion.ScrollOffset))
                {
                    visibleRow.SetTop(GetFixedHeaderHeight() + context.rowScrollRegion.ScrollOffset);
                }
            }
            else
            {
                int tier = context.lastRowInserted.Tier;
                bool flag = false;
                bool flag2 = false;
                bool flag3 = false;
                UltraGridRow row = visibleRow.Row;
                UltraGridRow row2 = context.lastRowInserted.Row;
                if (row.Band == row2.Band)
                {
                    flag = true;
                    visibleRow.SetTop(context.lastRowInserted.GetTop() - visibleRow.GetTotalHeight());
                    if (GetFixedHeaderHeight(false) >= (visibleRow.GetTop() + context.rowScrollRegion.ScrollOffset))
                    {
                        visibleRow.SetTop(GetFixedHeaderHeight() + context.rowScrollRegion.ScrollOffset);
                    }
                }
                else
                {
                    flag3 = row2.Band.HasSiblingBands;
                    if (context.lastRowInserted.ParentVisibleRow == visibleRow)
                    {
                        visibleRow.SetTop(context.lastRowInserted.GetTop());
                    }
                    else
                    {
                        flag = true;
                        flag2 = true;
                        visibleRow.SetTop(context.lastRowInserted.GetTop() - visibleRow.GetTotalHeight());
                        if (GetFixedHeaderHeight(false) >= (visibleRow.GetTop() + context.rowScrollRegion.ScrollOffset))
                        {
                            visibleRow.SetTop(GetFixedHeaderHeight() + context.rowScrollRegion.ScrollOffset);
                        }
                        UltraGridRow commonParent = row2.GetCommonParent(row);
                        int num2 = visibleRow.GetTop() + visibleRow.GetTotalHeight();
                        VisibleRow parentVisibleRow = visibleRow.ParentVisibleRow;
                        while (parentVisibleRow != null)
                        {
                            if (commonParent == parentVisibleRow.Row)
                            {
                                break;
                            }
                            num2 = Math.Max(num2, parentVisibleRow.GetTop() + parentVisibleRow.GetTotalHeight());
                            parentVisibleRow = parentVisibleRow.ParentVisibleRow;
                        }
                        context.lastRowInserted.SetTop(num2 + this.Layout.InterBandSpacing);
                    }
                }
                if (flag)
                {
                    tier--;
                }
                visibleRow.Tier = tier;
                visibleRow.PostRowSpacing = flag2 ? this.Layout.InterBandSpacing : 0;
                bool hasSectionHeader = flag3 && (context.lastRowInserted.GetTop() > (GetFixedHeaderHeight(false) + 1));
                SetHasHeaderHelper(ref context, context.lastRowInserted, hasSectionHeader);
            }
            if (context.lastRowInserted != null)
            {
                AlignTopsOfSameTierRows(context.lastRowInserted);
            }
        }

        protected static void AlignTopsOfSameTierRows(VisibleRow visibleRow)
        {
            if (!visibleRow.HasPrevSibling && !visibleRow.Row.HasSiblingInPrevSiblingBand(true))
            {
                int tier = visibleRow.Tier;
                int num2 = visibleRow.GetTopOfRow(false);
                bool flag = false;
                VisibleRow parentVisibleRow = visibleRow.ParentVisibleRow;
                while ((parentVisibleRow != null) && (parentVisibleRow.Tier == tier))
                {
                    flag = true;
                    num2 = Math.Max(num2, parentVisibleRow.GetTopOfRow(false));
                    if (parentVisibleRow.Row.HasPrevSibling(true, IncludeRowTypes.SpecialRows) || parentVisibleRow.Row.HasSiblingInPrevSiblingBand(true))
                    {
                        break;
                    }
                    parentVisibleRow = parentVisibleRow.ParentVisibleRow;
                }
                visibleRow.SetTopOfRow(num2, false);
                parentVisibleRow = visibleRow.ParentVisibleRow;
                while ((parentVisibleRow != null) && (parentVisibleRow.Tier == tier))
                {
                    parentVisibleRow.SetTopOfRow(num2, false);
                    if (parentVisibleRow.Row.HasPrevSibling(false, true, IncludeRowTypes.SpecialRows) || parentVisibleRow.Row.HasSiblingInPrevSiblingBand(true))
                    {
                        break;
                    }
                    parentVisibleRow = parentVisibleRow.ParentVisibleRow;
                }
                if (flag)
                {
                    visibleRow.Row.SetHeight(visibleRow.Row.BaseHeight, false);
                }
            }
        }

        protected override void OrientVisibleRowForward(ref VisibleRowFetchRowContext context, VisibleRow visibleRow)
        {
            SetHasHeaderHelper(ref context, visibleRow, false);
            visibleRow.PostRowSpacing = 0;
            if (context.lastRowInserted == null)
            {
                int top = visibleRow.GetTop();
                visibleRow.Tier = 0;
                visibleRow.SetTop(GetFixedHeaderHeight(true) + context.rowScrollRegion.ScrollOffset);
                visibleRow.SpecialFlags = CalculateRowSpecialFlags(visibleRow, context.lastRowInserted);
                int adjustment = visibleRow.GetTop() - top;
                for (VisibleRow row2 = visibleRow.ParentVisibleRow; (row2 != null) && (adjustment != 0); row2 = row2.ParentVisibleRow)
                {
                    row2.SetTop(row2.GetTop() + adjustment);
                }
                SetContextHeaderArray(ref context, visibleRow);
            }
            else
            {
                int tier = context.lastRowInserted.Tier;
                bool flag = false;
                bool flag2 = false;
                bool flag3 = false;
                UltraGridRow row = visibleRow.Row;
                UltraGridRow row2 = context.lastRowInserted.Row;
                if (row.Band == row2.Band)
                {
                    flag = true;
                    visibleRow.SetTop(context.lastRowInserted.OrigTop + context.lastRowInserted.GetTotalHeight(true));
                }
                else
                {
                    flag3 = row.Band.HasSiblingBands;
                    UltraGridBand band = row.Band;
                    if (flag3 && (band.HeaderPlacementResolved == HeaderPlacement.FixedOnTop))
                    {
                        bool flag4 = false;
                        for (int i = 1; i < band.Layout.SortedBands.Count; i++)
                        {
                            if ((band.Layout.SortedBands[i] != band) && ((!band.Layout.SortedBands[i].HiddenResolved && (band.Layout.SortedBands[i].ParentBand == band.ParentBand)) && band.Layout.SortedBands[i].ColHeadersVisible))
                            {
                                flag4 = true;
                                break;
                            }
                        }
                        if (!flag4)
                        {
                            flag3 = false;
                        }
                    }
                    if (!flag3)
                    {
                        for (int j = 0; j < this.Layout.SortedBands.Count; j++)
                        {
                            UltraGridBand band2 = this.Layout.SortedBands[j];
                            if (!band2.HiddenResolved && (band2 != row.Band))
                            {
                                int num5 = band2.HierarchicalLevel;
                                int hierarchicalLevel = row.Band.HierarchicalLevel;
                                if ((num5 == hierarchicalLevel) && band2.ColHeadersVisible)
                                {
                                    flag3 = true;
                                    break;
                                }
                                if ((num5 < hierarchicalLevel) && !row.Band.IsDescendantOfBand(band2))
                                {
                                    flag3 = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (visibleRow.ParentVisibleRow == context.lastRowInserted)
                    {
                        visibleRow.SetTop(visibleRow.ParentVisibleRow.OrigTop);
                    }
                    else
                    {
                        flag = true;
                        flag2 = true;
                        UltraGridRow commonParent = row.GetCommonParent(row2);
                        int num6 = context.lastRowInserted.GetTop() + context.lastRowInserted.GetTotalHeight(true);
                        VisibleRow parentVisibleRow = context.lastRowInserted.ParentVisibleRow;
                        if ((parentVisibleRow != null) && ((parentVisibleRow.Tier == context.lastRowInserted.Tier) && (context.lastRowInserted.Band.HierarchicalLevel < visibleRow.Band.HierarchicalLevel)))
                        {
                            flag2 = false;
                        }
                        while (parentVisibleRow != null && commonParent != parentVisibleRow.Row)
                        {
                            num6 = Math.Max(num6, parentVisibleRow.GetTop() + parentVisibleRow.GetTotalHeight(true));
                            parentVisibleRow = parentVisibleRow.ParentVisibleRow;
                        }
                        visibleRow.SetTop(num6 + (flag2 ? this.Layout.InterBandSpacing : 0));
                        flag2 = true;
                    }
                }
                if (flag)
                {
                    tier++;
                }
                visibleRow.Tier = tier;
                context.lastRowInserted.PostRowSpacing = flag2 ? this.Layout.InterBandSpacing : 0;
                bool flag5 = false;
                if (flag3 && (visibleRow.OrigTop > (GetFixedHeaderHeight(false) + 1)))
                {
                    int index = visibleRow.Band.HierarchicalLevel;
                    if (context.headerBands[index] == null)
                    {
                        for (int k = 0; k < this.Layout.SortedBands.Count; k++)
                        {
                            UltraGridBand band4 = this.Layout.SortedBands[k];
                            if (!band4.HiddenResolved && (band4.HierarchicalLevel == index))
                            {
                                if (index > 0)
                                {
                                    UltraGridBand band5 = null;
                                    for (int m = index; m >= 0; m--)
                                    {
                                        for (int n = 0; n < context.rowScrollRegion.VisibleRows.Count; n++)
                                        {
                                            VisibleRow row4 = context.rowScrollRegion.VisibleRows[n];
                                            if (row4 == visibleRow)
                                            {
                                                break;
                                            }
                                            if (!row.IsDescendantOf(row4.Row) && (row4.Row.Band.HierarchicalLevel == (m - 1)))
                                            {
                                                band5 = row4.Row.Band;
                                                break;
                                            }
                                        }
                                        if (band5 != null)
                                        {
                                            break;
                                        }
                                    }
                                    if ((band5 != null) && !band4.IsDescendantOfBand(band5))
                                    {
                                        continue;
                                    }
                                }
                                context.headerBands[index] = band4;
                                break;
                            }
                        }
                    }
                    if (context.headerBands[index] != visibleRow.Band)
                    {
                        context.headerBands[index] = visibleRow.Band;
                        flag5 = true;
                    }
                }
                else if (tier == 0)
                {
                    SetContextHeaderArray(ref context, visibleRow);
                }
                if (visibleRow == lastVisibleRowHadHeaders)
                {
                    flag5 = true;
                }
                SetHasHeaderHelper(ref context, visibleRow, flag5);
                visibleRow.SpecialFlags = CalculateRowSpecialFlags(visibleRow, context.lastRowInserted);
                if ((context.lastRowInserted != null) && (!IsInRecreateRowList || !visibleRow.Row.HasChild()))
                {
                    AlignTopsOfSameTierRows(visibleRow);
                }
                SetNextCrossBandSibling(ref context, visibleRow);
            }
        }

        internal override bool SupportsFixedRows
        {
            get
            {
                return false;
            }
        }
    }
}
