/*
 * Arranges the visible layout items on a grid of columns and rows, using each item's grid
 * constraint: origin, span, weights, insets, fill and anchor. CalculateGridBagLayout turns
 * relative origins and spans into concrete cells and then works out a weight and a minimum and
 * preferred size for every column and row. The result lives in one cache object that
 * CalculateMinimumSize, CalculatePreferredSize, ColumnWidths, RowHeights and GridBagHelper all
 * share, until InvalidateLayout or a LayoutMode change discards it. GridBagHelper turns the cached
 * sizes into pixel edge coordinates for the container's current bounds, growing or shrinking
 * columns and rows by weight, and keeps those edges for reuse while the width and height stay the
 * same. It then positions each item inside its cell, or reports the item's dimensions.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Win.Layout
{
    /// <summary>
    /// GridBagLayoutManager - Provides functionality similar to the Java GridBagLayout utilizing the
    /// GridBagLayoutConstraints class. 
    /// </summary>
    public class GridBagLayoutManager : Infragistics.Win.Layout.LayoutManagerBase
    {

        // if this property is true, then the layout will expand the dimensions
        //   in the X direction to exactly occupy the full space given
        private bool expandToFitWidth = false;
        // if this property is true, then the layout will expand the dimensions
        //   in the Y direction to exactly occupy the full space given
        private bool expandToFitHeight = false;

        /// <summary>
        /// Built on demand by GetGridBagLayoutCache and set to null by InvalidateLayout. While it
        /// is null, the next size query or layout recomputes the whole grid from the current items.
        /// </summary>
        private GridBagLayoutCache gridBagLayoutCache = null;

        /// <summary>
        /// The ExpandToFitWidth property determines whether the layout manager will expand the
        /// size of its grid cells to fit the full width of the container's client area or not.
        /// </summary>
        public bool ExpandToFitWidth
        {
            get
            { 
                return this.expandToFitWidth; 
            }
            set
            {
                // Setting this does not invalidate the cache. GridBagHelper reads it only when it
                // rebuilds the column edges, which happens after the container width changes or
                // the cache is cleared. It has an effect only when there is spare width and every
                // column weight sums to zero.
                this.expandToFitWidth = value;
            }
        }

        /// <summary>
        /// The ExpandToFitHeight property determines whether the layout manage will expand the 
        /// size of its grid cells to fit the full height of the container's control area or not.
        /// </summary>
        public bool ExpandToFitHeight
        {
            get
            {
                return this.expandToFitHeight;
            }
            set
            {
                // Like ExpandToFitWidth, this is read only when the row edges are rebuilt, and
                // only when there is spare height and no row has weight.
                this.expandToFitHeight = value;
            }
        }


        /// <summary>
        /// Enumeration of GridBag Layout modes
        /// </summary>
        public enum GridBagLayoutMode
        {
            /// <summary>
            /// The standard mode (default)
            /// (arrangement is based on originX, originY, spanX, spanY).
            /// </summary>
            Standard,
            /// <summary>
            /// Layout from left to right
            /// (arrangement is based on originY, then originX, spanY, spanX).
            /// </summary>
            LeftToRight,
            /// <summary>
            /// The compact arrangement the grid's row layouts ask for: the items are packed by where they end,
            /// left to right (same as LeftToRight).
            /// </summary>
            Compact = LeftToRight
        }

        /// <summary>
        /// The mode changes only the order in which items are visited while weights and sizes are
        /// accumulated; the placement passes do not read it.
        /// </summary>
        private GridBagLayoutMode gridBagMode = GridBagLayoutMode.Standard;

        /// <summary>
        /// The mode for GridBag Layout.
        /// </summary>
        /// <remarks>
        /// Possible settings are as follows:
        /// <para>Standard - arrangement is based on originX, originY, spanX, spanY (default)</para>
        /// <para>LeftToRight - arrangement is based on originY, originX, spanY, spanX</para>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public GridBagLayoutMode LayoutMode
        {
            get
            {
                return this.gridBagMode;
            }
            set
            {
                // Assigning the current value does nothing, so the existing cache survives.
                if (this.gridBagMode != value)
                {
                    // Compact has the same numeric value as LeftToRight, so it passes this check.
                    // Any other integer cast to the enum that is not a member throws here.
                    if (!Enum.IsDefined(typeof(GridBagLayoutMode), value))
                        throw new InvalidEnumArgumentException("LayoutMode", (int)value, typeof(GridBagLayoutMode));


                    this.gridBagMode = value;
                    // Sort order affects the accumulated column and row sizes, so the cached grid
                    // has to be rebuilt.
                    this.InvalidateLayout();
                }
            }
        }

        /// <summary>
        /// Overriden. See <see cref="LayoutManagerBase.ValidateConstraintObject"/> for details.
        /// </summary>
        /// <param name="constraint"></param>
        protected override void ValidateConstraintObject(object constraint)
        {
            // A null constraint also fails the is test, so it is rejected with this same
            // exception.
            if (!(constraint is IGridBagConstraint))
                throw new System.ArgumentException("Constraint must be an instance of IGridBagConstraint or GridBagConstraint.", "constraint");
        }

        /// <summary>
        /// With minimum true, returns MinimumSize unchanged. Otherwise each dimension of
        /// PreferredSize is raised to at least the minimum: a minimum of 50x10 with a preferred
        /// size of 40x20 gives 50x20.
        /// </summary>
        static private Size GetItemSizeHelper(Infragistics.Win.Layout.ILayoutItem item, bool minimum)
        {
            Size min = item.MinimumSize;
            if (minimum)
                return min;
            Size pref = item.PreferredSize;
            return new Size(Math.Max(min.Width, pref.Width), Math.Max(min.Height, pref.Height));
        }

        /// <summary>
        /// Overriden. See <see cref="LayoutManagerBase.CalculateMinimumSize"/> for details.
        /// </summary>
        /// <param name="container"></param>
        /// <param name="containerContext"></param>
        /// <returns></returns>
        public override Size CalculateMinimumSize(Infragistics.Win.Layout.ILayoutContainer container, object containerContext)
        {
            // Works from the cached grid; the container bounds play no part.
            return this.CalculateSize(container, containerContext, true);
        }

        /// <summary>
        /// The container and context are not read. The result is the sum of the cached per-column
        /// widths by the sum of the per-row heights. Item insets are already included, because the
        /// sizing passes add them to each item's size.
        /// </summary>
        private Size CalculateSize(Infragistics.Win.Layout.ILayoutContainer container, object containerContext, bool minimum)
        {
            GridBagLayoutCache cache = this.GetGridBagLayoutCache();
            int[] colWidths = (minimum) ? cache.colWidthsMin : cache.colWidthsPref;
            int width = ArrSum(colWidths);
            int[] rowHeights = (minimum) ? cache.rowHeightsMin : cache.rowHeightsPref;
            int height = ArrSum(rowHeights);
            return new Size(width, height);
        }

        /// <summary>
        /// Holds one computed grid: the resolved item constraints in the items' original order, a
        /// weight and a size per column and per row, and the pixel edges that GridBagHelper last
        /// built, together with the container width and height they were built for.
        /// </summary>
        private class GridBagLayoutCache
        {
            /// <summary>
            /// Same order as LayoutItems, skipping hidden and rejected items. GridBagHelper
            /// positions items in this order.
            /// </summary>
            internal GridBagConstraintCache[] gccArr;
            internal float[] colWeights;
            internal float[] rowWeights;
            internal int[] colWidthsPref;
            internal int[] rowHeightsPref;
            internal int[] colWidthsMin;
            internal int[] rowHeightsMin;
            /// <summary>
            /// Compared with the current bounds to decide whether colCoordinates can be reused.
            /// Reuse also requires the stored edge arrays to exist and to have matching lengths.
            /// </summary>
            internal int lastContainerWidth = 0;
            internal int lastContainerHeight = 0;
            /// <summary>
            /// Column edges, one more entry than there are columns, starting at 0. Column i covers
            /// colCoordinates[i] up to colCoordinates[i + 1].
            /// </summary>
            internal int[] colCoordinates = null;
            internal int[] rowCoordinates = null;
            internal GridBagLayoutCache(GridBagConstraintCache[] gccArr,
                                        float[] colWeights,
                                        float[] rowWeights,
                                        int[] colWidthsPref,
                                        int[] rowHeightsPref,
                                        int[] colWidthsMin,
                                        int[] rowHeightsMin)
            {
                this.gccArr = gccArr;
                this.colWeights = colWeights;
                this.rowWeights = rowWeights;
                this.colWidthsPref = colWidthsPref;
                this.rowHeightsPref = rowHeightsPref;
                this.colWidthsMin = colWidthsMin;
                this.rowHeightsMin = rowHeightsMin;
            }
        }

        /// <summary>
        /// Per-item working record. The gc* fields keep the raw constraint values, which may be
        /// relative (-1 origin, 0 or -1 span). originX, originY, spanX and spanY hold the concrete
        /// cell that the placement passes resolve from them.
        /// </summary>
        private class GridBagConstraintCache
        {
            // these are the references to the original constraint information,
            //   they will not be modified
            internal IGridBagConstraint gc;
            internal Infragistics.Win.Layout.ILayoutItem item;

            // these are the modified, valid constraints.  We convert the gridX, gridY,
            // gridWidth and gridHeight constraint parameters into zero based, known values.
            // In addition, we make values valid so that complicated fill wait not need to
            // be resolved during the layout calculation.  A gridWidth which was set to
            // GridDimensionValue.FILLTOREMAINDER will recieve remainingWidth assuming
            // remainingWidth is greater than 0
            internal int gcOriginX, gcOriginY, gcSpanX, gcSpanY, originX, originY, spanX, spanY;
            /// <summary>
            /// Copied once from the constraint. The weight passes read them to build the column and
            /// row weights.
            /// </summary>
            internal float weightX, weightY;
            /// <summary>
            /// May be null. When it is set, the sizing passes add it to the item size and
            /// ApplyAnchorFill takes it back out of the cell.
            /// </summary>
            internal Insets insets;

            /// <summary>
            /// Item size plus insets from the most recent sizing loop. The last loop in
            /// CalculateGridBagLayout uses preferred sizes, so afterwards this holds the preferred
            /// size plus insets, which ApplyAnchorFill uses for dimensions that are not filled.
            /// </summary>
            internal int width = 0;
            internal int height = 0;



            internal GridBagConstraintCache(ILayoutItem item, IGridBagConstraint gc)
            {
                this.item = item;
                this.gc = gc;
                // The resolved values start equal to the raw ones. Each placement pass copies them
                // back from the gc* fields before resolving.
                this.originX = this.gcOriginX = gc.OriginX;
                this.originY = this.gcOriginY = gc.OriginY;
                this.spanX = this.gcSpanX = gc.SpanX;
                this.spanY = this.gcSpanY = gc.SpanY;
                this.weightX = gc.WeightX;
                this.weightY = gc.WeightY;
                this.insets = gc.Insets;

                this.width = 0;
                this.height = 0;
            }
        }

        /// <summary>
        /// Orders items along one axis for the weight and size passes. When two items tie on that
        /// axis, the other axis breaks the tie.
        /// </summary>
        private class LayoutItemComparer : IComparer<GridBagConstraintCache>
        {
            // if this flag is set, then we sort the columns with respect to Y
            internal LayoutItemComparer(GridBagLayoutManager gblm, bool yWise)
            {
                this.yWise = yWise;
                this.gblm = gblm;
            }

            /// <summary>
            /// Compares on the axis chosen by yWise. When flag is set and the two items tie, it
            /// compares once more on the other axis with flag cleared, so the recursion is at most
            /// one level deep. Returns 0 only when both axes tie.
            /// </summary>
            internal static int Compare(GridBagConstraintCache gcc1, GridBagConstraintCache gcc2, GridBagLayoutManager gblm, bool yWise, bool flag)
            {
                if (GridBagLayoutMode.LeftToRight == gblm.LayoutMode)
                {   // Y then X
                    if (yWise)
                    {
                        // LeftToRight orders by the row where the item ends (origin plus span),
                        // then by the row where it starts.
                        if ((gcc1.originY + gcc1.spanY) < (gcc2.originY + gcc2.spanY))
                            return -1;
                        else if ((gcc1.originY + gcc1.spanY) > (gcc2.originY + gcc2.spanY))
                            return 1;
                        if (gcc1.originY < gcc2.originY)
                            return -1;
                        else if (gcc1.originY > gcc2.originY)
                            return 1;
                    }
                    else
                    {
                        // For columns in LeftToRight: ends first, then starts. An item at column 2
                        // spanning 1 (end 3) comes before one at column 0 spanning 4 (end 4).
                        if ((gcc1.originX + gcc1.spanX) < (gcc2.originX + gcc2.spanX))
                            return -1;
                        else if ((gcc1.originX + gcc1.spanX) > (gcc2.originX + gcc2.spanX))
                            return 1;
                        if (gcc1.originX < gcc2.originX)
                            return -1;
                        else if (gcc1.originX > gcc2.originX)
                            return 1;
                    }
                }
                else
                {   // X then Y
                    if (yWise)
                    {
                        // Standard orders by span, then origin. Single-cell items are handled
                        // first, so they set their rows before wider items spread whatever
                        // shortfall is left.
                        if (gcc1.spanY < gcc2.spanY)
                            return -1;
                        else if (gcc1.spanY > gcc2.spanY)
                            return 1;
                        if (gcc1.originY < gcc2.originY)
                            return -1;
                        else if (gcc1.originY > gcc2.originY)
                            return 1;
                    }
                    else
                    {
                        // Narrower items come first. Among items of equal span, the one further
                        // left comes first.
                        if (gcc1.spanX < gcc2.spanX)
                            return -1;
                        else if (gcc1.spanX > gcc2.spanX)
                            return 1;
                        if (gcc1.originX < gcc2.originX)
                            return -1;
                        else if (gcc1.originX > gcc2.originX)
                            return 1;
                    }
                }


                // Tie on the primary axis: fall back to the other axis once.
                if (flag)
                    return GridBagLayoutManager.LayoutItemComparer.Compare(gcc1, gcc2, gblm, !yWise, false);

                return 0;
            }

            public int Compare(GridBagConstraintCache o1, GridBagConstraintCache o2)
            {
                GridBagConstraintCache gcc1 = o1;
                GridBagConstraintCache gcc2 = o2;
                // Always asks for the secondary-axis tie-break.
                return GridBagLayoutManager.LayoutItemComparer.Compare(gcc1, gcc2, gblm, yWise, true);
            }

            private bool yWise = true;
            private GridBagLayoutManager gblm;
        }

        /// <summary>
        /// Builds a new grid from the current items. It filters the visible items with usable
        /// constraints and resolves relative origins and spans over up to four placement passes. It
        /// then sorts the items by column to spread column weights and size the columns, first with
        /// minimum and then with preferred sizes, and repeats the same steps by row. All results go
        /// into a new GridBagLayoutCache. Hidden or rejected items take no space and are never
        /// positioned.
        /// </summary>
        private GridBagLayoutCache CalculateGridBagLayout()
        {
            int i, j, k;
            int columns = 0;
            int rows = 0;

            // Sized for every item. Only the first cnt slots are filled.
            GridBagConstraintCache[] rawList = new GridBagConstraintCache[this.LayoutItems.Count];
            GridBagConstraintCache[] secondaryList = null;
            int cnt = 0;
            for (i = 0; i < this.LayoutItems.Count; i++)
            {
                ILayoutItem li = this.LayoutItems[i];
                IGridBagConstraint gc = (IGridBagConstraint)this.LayoutItems.GetConstraint(li);


                if (li.IsVisible)
                {
                    GridBagConstraintCache gcc = new GridBagConstraintCache(li, gc);
                    // An item is kept only if each origin is non-negative or -1, and each span is
                    // at least 1, or 0 or -1. Any other value, such as -2, leaves the item out of
                    // the layout entirely.
                    if (gcc.gcOriginX >= 0 || gcc.gcOriginX == -1)
                        if (gcc.gcOriginY >= 0 || gcc.gcOriginY == -1)
                            if (gcc.gcSpanX >= 1 || gcc.gcSpanX == -1 || gcc.gcSpanX == 0)
                                if (gcc.gcSpanY >= 1 || gcc.gcSpanY == -1 || gcc.gcSpanY == 0)
                                    rawList[cnt++] = gcc;
                }
            }

            secondaryList = new GridBagConstraintCache[cnt];
            GridBagConstraintCache[] gccArr;

            // When items were dropped, rawList becomes an exact-length copy, and the longer array
            // becomes secondaryList, which the merge sorts later get as their second array. In
            // either case secondaryList has at least cnt slots.
            if (cnt != rawList.Length)
            {
                Array.Copy(rawList, secondaryList, cnt);
                gccArr = rawList;
                rawList = secondaryList;
                secondaryList = gccArr;
            }

            // columnMap[r] holds the next free column in row r, and rowMap[c] the next free row in
            // column c. Each is overwritten with the end of the last item placed across it.
            IntExpandableArray columnMap = new IntExpandableArray(64);
            IntExpandableArray rowMap = new IntExpandableArray(64);
            int passes;
            int col, row;
            int spanxChessationIndex, spanyChessationIndex;
            // Set by any item with a relative origin or span. Those raw values never change
            // between passes, so the loop either stops after its first pass or runs all four.
            bool needsProcessingPass = false;

            // we will usually exit this loop at or under the 3rd iteration
            for (passes = 0; passes < 4; passes++)
            {
                // Each pass starts with empty occupancy maps but keeps the column and row counts
                // found so far. This lets spans of 0 or -1 stretch across a grid whose size was
                // learned on earlier passes.
                ArrInit(columnMap, 0);
                ArrInit(rowMap, 0);
                col = columns;
                row = rows;
                // The row where the next item with both origins relative is placed, or -1 when
                // spanyChessationIndex takes over and supplies a column instead. Both start at 0,
                // so the first such item goes to row 0.
                spanxChessationIndex = 0;
                spanyChessationIndex = 0;

                // during the assignment pass we just try to assign every layout item into
                // a position in the grid and make note of what the correct maximum width
                // and/or height is.
                needsProcessingPass = false;
                for (i = 0; i < rawList.Length; i++)
                {
                    GridBagConstraintCache gcc = rawList[i];
                    // These raw values are the same on every pass, so the flag comes out the same
                    // on every pass.
                    if (gcc.gcOriginX < 0 || gcc.gcOriginY < 0 ||
                        gcc.gcSpanX <= 0 || gcc.gcSpanY <= 0)
                        needsProcessingPass = true;
                    gcc.originX = gcc.gcOriginX;
                    gcc.originY = gcc.gcOriginY;
                    gcc.spanX = gcc.gcSpanX;
                    gcc.spanY = gcc.gcSpanY;

                    //  if both originX and originY were set to relative we have to check the
                    //  chessation indices to see if there is somehting else we should base the
                    //  gridx on
                    if (gcc.originX < 0 && gcc.originY < 0)
                    {
                        // Three items with both origins -1 and span 1 fill row 0 at columns 0, 1
                        // and 2, because each one reads columnMap[0] after the previous item
                        // advanced it.
                        if (spanxChessationIndex >= 0)
                            gcc.originY = spanxChessationIndex;
                        else if (spanyChessationIndex >= 0)
                            gcc.originX = spanyChessationIndex;
                    }

                    // A relative column starts at the furthest free column across all the rows the
                    // item spans, so it never overlaps an item already placed in those rows.
                    if (gcc.originX < 0)
                    {
                        // The row span must be concrete before ArrMax can scan the rows the item
                        // covers.
                        if (gcc.gcSpanY <= 0)
                            gcc.spanY = Math.Max(1, rows - gcc.originY - (-1 == gcc.gcSpanY ? 1 : 0));
                        gcc.originX = ArrMax(columnMap, gcc.originY, gcc.spanY);
                    }
                    else if (gcc.originY < 0)
                    {
                        if (gcc.gcSpanX <= 0)
                            gcc.spanX = Math.Max(1, columns - gcc.originX - (-1 == gcc.gcSpanX ? 1 : 0));
                        // A relative row starts below the lowest item already placed in any of the
                        // columns the item covers.
                        gcc.originY = ArrMax(rowMap, gcc.originX, gcc.spanX);
                    }

                    if (gcc.gcSpanX <= 0)
                        gcc.spanX = Math.Max(1, columns - gcc.originX - (-1 == gcc.gcSpanX ? 1 : 0));
                    if (gcc.gcSpanY <= 0)
                        gcc.spanY = Math.Max(1, rows - gcc.originY - (-1 == gcc.gcSpanY ? 1 : 0));

                    col = Math.Max(col, gcc.originX + gcc.spanX);
                    row = Math.Max(row, gcc.originY + gcc.spanY);
                    // On the first three passes the counts grow while the items are being visited,
                    // so later items see the wider grid. On the fourth pass, relative spans use
                    // the counts from the previous pass, although col and row still record the
                    // final size.
                    if (passes < 3)
                    {
                        columns = col;
                        rows = row;
                    }

                    // Marks the cells the item covers as taken, by pointing those rows at the
                    // column after the item and those columns at the row below it.
                    ArrInit(columnMap, gcc.originX + gcc.spanX, gcc.originY, gcc.spanY);
                    ArrInit(rowMap, gcc.originY + gcc.spanY, gcc.originX, gcc.spanX);

                    // only update the index if were not doing a relative span
                    if (gcc.gcSpanX == 0 && gcc.gcSpanY == 0)
                        spanxChessationIndex = gcc.originY;
                    else if (gcc.gcSpanX == 0)
                        spanxChessationIndex = gcc.originY + gcc.spanY;
                    else if (gcc.gcSpanY == 0)
                    {
                        // An item whose row span is 0 sends the next item with both origins
                        // relative into the column just right of it, placed below whatever already
                        // occupies those columns. Setting -1 stops the row index from being used.
                        spanyChessationIndex = gcc.originX + gcc.spanX;
                        spanxChessationIndex = -1;
                    }
                }

                // columns and rows now cover the end of every resolved item, so each originX +
                // spanX fits within the column edges that GridBagHelper later builds.
                rows = row;
                columns = col;

                // if the column assignment worked in one pass then we should have no
                // relative values and can just exit, otherwise we have to repeat this
                // process.  The second (or third) passes will determine if we are helping
                // to squeeze the layout together as much as possible
                if (!needsProcessingPass)
                    break;
            }

            float[] rowWeights = new float[rows];
            float[] colWeights = new float[columns];
            // Despite their names, the colWidths* arrays get one slot per row and hold row
            // heights, and the rowHeights* arrays get one slot per column and hold column widths.
            // The return statement passes each one into the cache slot that matches its contents.
            int[] colWidthsPref = new int[rows];
            int[] rowHeightsPref = new int[columns];
            int[] colWidthsMin = new int[rows];
            int[] rowHeightsMin = new int[columns];

            ArrInit(rowWeights, 0, 0, rowWeights.Length);
            ArrInit(colWeights, 0, 0, colWeights.Length);
            ArrInit(colWidthsPref, 0, 0, colWidthsPref.Length);
            ArrInit(rowHeightsPref, 0, 0, rowHeightsPref.Length);
            ArrInit(colWidthsMin, 0, 0, colWidthsMin.Length);
            ArrInit(rowHeightsMin, 0, 0, rowHeightsMin.Length);

            // Shallow copy in the original item order, because the sorts below reorder rawList. It
            // shares the same record objects, so sizes computed later are visible through it.
            GridBagConstraintCache[] gccArrOrigOrder = (GridBagConstraintCache[])rawList.Clone();


            // sort the items for traversing the grid for the column weights
            Utilities.SortMergeGeneric<GridBagConstraintCache>(rawList, secondaryList,
                            new LayoutItemComparer(this, false));

            // go through the items in the sorted layout grid column ordering and increment number of
            // spanning columns in the weight map
            for (i = 0; i < rawList.Length; i++)
            {
                GridBagConstraintCache gcc = rawList[i];
                // Weight already given to the columns this item spans by items sorted earlier.
                float wx = ArrSum(colWeights, gcc.originX, gcc.spanX);

                if (wx < gcc.weightX)
                {
                    // When the item asks for more weight, the existing column weights are scaled
                    // up in proportion. With {1, 1} and weightX 4: wx 2, diff 2, each column gains
                    // 1*2/2, giving {2, 2}.
                    float diff = gcc.weightX - wx;
                    float totalWeight = 0;
                    if (wx > 0)
                    {
                        for (j = gcc.originX; j < gcc.originX + gcc.spanX; j++)
                        {
                            colWeights[j] += (colWeights[j] * diff) / wx;
                            totalWeight += colWeights[j];
                        }
                    }
                    // Covers weight lost to rounding and the case where the spanned columns had no
                    // weight at all. With {0, 0} and weightX 3, the last spanned column gets all
                    // 3.
                    if (totalWeight < gcc.weightX)
                    {
                        colWeights[gcc.originX + gcc.spanX - 1] +=
                            (gcc.weightX - totalWeight);
                    }
                }
            }

            // now we traverse the grid looking for the preferred and minimum sizes in each row
            // and column
            for (k = 0; k < 2; k++)
            {
                // k = 0 fills minimum widths and k = 1 preferred widths. arr has one slot per
                // column, indexed by originX.
                int[] arr = (0 == k) ? rowHeightsMin : rowHeightsPref;
                for (i = 0; i < rawList.Length; i++)
                {
                    GridBagConstraintCache gcc = rawList[i];
                    // Refreshes every item's size for this kind (minimum or preferred) before any
                    // column is grown.
                    Size size = GetItemSizeHelper(gcc.item, 0 == k);
                    gcc.width = size.Width;
                    gcc.height = size.Height;
                    //  This isn't completely correct, but it only marginaly
                    // affects the layout and when someone is dealing with
                    // the insets, they should probably be taking into account
                    // the layout behaviors, which in this case would be that
                    // the width and height would not matter and should be set to 0.
                    if (gcc.insets != null)
                    {
                        gcc.width += gcc.insets.Left + gcc.insets.Right;
                        gcc.height += gcc.insets.Top + gcc.insets.Bottom;
                    }
                }

                for (i = 0; i < rawList.Length; i++)
                {
                    GridBagConstraintCache gcc = rawList[i];
                    // Current total width of the columns the item spans, and their combined
                    // weight.
                    int width = ArrSum(arr, gcc.originX, gcc.spanX);
                    float wx = ArrSum(colWeights, gcc.originX, gcc.spanX);

                    if (width < gcc.width)
                    {
                        // The shortfall is spread by weight, truncating each share. With columns
                        // {10, 10}, weights {1, 3} and an item 35 wide: 15*1/4 adds 3 (13) and
                        // 15*3/4 adds 11 (21), a total of 34.
                        int diff = gcc.width - width;
                        int totalSize = 0;
                        if (wx > 0)
                        {
                            for (j = gcc.originX; j < gcc.originX + gcc.spanX; j++)
                            {
                                arr[j] += (int)((diff * colWeights[j]) / wx);
                                totalSize += arr[j];
                            }
                        }
                        else
                            totalSize = width;
                        // Whatever truncation leaves over goes to the last spanned column: 34 <
                        // 35, so it becomes 22. Without weights, totalSize equals width, so the
                        // whole shortfall lands there.
                        if (totalSize < gcc.width)
                        {
                            arr[gcc.originX + gcc.spanX - 1] += (gcc.width - totalSize);
                        }
                    }
                }
            }

            // traverse the list now with respect to y.  Calculating new row
            // weights.
            Utilities.SortMergeGeneric<GridBagConstraintCache>(rawList, secondaryList,
                            new LayoutItemComparer(this, true));

            // Same weight spreading as for columns, now along rows, with rawList re-sorted by row.
            for (i = 0; i < rawList.Length; i++)
            {
                GridBagConstraintCache gcc = rawList[i];
                float wy = ArrSum(rowWeights, gcc.originY, gcc.spanY);

                if (wy < gcc.weightY)
                {
                    float diff = gcc.weightY - wy;
                    float totalWeight = 0;
                    if (wy > 0)
                    {
                        for (j = gcc.originY; j < gcc.originY + gcc.spanY; j++)
                        {
                            rowWeights[j] += (rowWeights[j] * diff) / wy;
                            totalWeight += rowWeights[j];
                        }
                    }

                    if (totalWeight < gcc.weightY)
                    {
                        rowWeights[gcc.originY + gcc.spanY - 1] +=
                            (gcc.weightY - totalWeight);
                    }
                }
            }

            for (k = 0; k < 2; k++)
            {
                // k = 0 fills minimum heights and k = 1 preferred heights. arr has one slot per
                // row, indexed by originY.
                int[] arr = (0 == k) ? colWidthsMin : colWidthsPref;

                for (i = 0; i < rawList.Length; i++)
                {
                    GridBagConstraintCache gcc = rawList[i];
                    Size size = GetItemSizeHelper(gcc.item, 0 == k);
                    gcc.width = size.Width;
                    gcc.height = size.Height;
                    if (gcc.insets != null)
                    {
                        gcc.width += gcc.insets.Left + gcc.insets.Right;
                        gcc.height += gcc.insets.Top + gcc.insets.Bottom;
                    }
                }

                for (i = 0; i < rawList.Length; i++)
                {
                    GridBagConstraintCache gcc = rawList[i];
                    // Here width and wx hold the current height and the weight of the spanned
                    // rows, and the comparison is against the item height.
                    int width = ArrSum(arr, gcc.originY, gcc.spanY);
                    float wx = ArrSum(rowWeights, gcc.originY, gcc.spanY);

                    if (width < gcc.height)
                    {
                        int diff = gcc.height - width;
                        int totalSize = 0;
                        if (wx > 0)
                        {
                            for (j = gcc.originY; j < gcc.originY + gcc.spanY; j++)
                            {
                                arr[j] += (int)((diff * rowWeights[j]) / wx);
                                totalSize += arr[j];
                            }
                        }
                        else
                            totalSize = width;
                        if (totalSize < gcc.height)
                        {
                            // Truncation leftovers, or the whole shortfall when the rows have no
                            // weight, go to the last spanned row.
                            arr[gcc.originY + gcc.spanY - 1] += (gcc.height - totalSize);
                        }
                    }
                }
            }

            // Each local array goes into the parameter that matches its contents: per-column
            // widths into colWidthsPref and per-row heights into rowHeightsPref.
            return new GridBagLayoutCache(gccArrOrigOrder,
                                            colWeights,
                                            rowWeights,
                                            rowHeightsPref,
                                            colWidthsPref,
                                            rowHeightsMin,
                                            colWidthsMin);
        }



        /// <summary>
        /// Overriden. See <see cref="LayoutManagerBase.CalculatePreferredSize"/> for details.
        /// </summary>
        /// <param name="container"></param>
        /// <param name="containerContext"></param>
        /// <returns></returns>
        public override Size CalculatePreferredSize(Infragistics.Win.Layout.ILayoutContainer container, object containerContext)
        {
            // Sums of the preferred column widths and row heights, insets included.
            return this.CalculateSize(container, containerContext, false);
        }

        /// <summary>
        /// Overriden. See <see cref="LayoutManagerBase.LayoutContainer"/> for details.
        /// </summary>
        /// <param name="container"></param>
        /// <param name="containerContext"></param>
        public override void LayoutContainer(Infragistics.Win.Layout.ILayoutContainer container, object containerContext)
        {
            // Places every item without building the dimensions collection.
            this.GridBagHelper(container, containerContext, true, false);
        }

        /// <summary>
        /// Causes the layout cache to be cleared when it is not cleared in response to other layout events.
        /// </summary>
        public override void InvalidateLayout()
        {
            // Discards weights, sizes and the stored pixel edges together, so the next query
            // recomputes everything.
            this.gridBagLayoutCache = null;
        }

        /// <summary>
        /// Returns the final layout logical dimensions of the items this layout manager positions
        /// </summary>
        /// <param name="container"></param>
        /// <param name="containerContext"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions(Infragistics.Win.Layout.ILayoutContainer container, object containerContext)
        {
            // Computes the same rectangles as LayoutContainer without moving any item.
            return this.GridBagHelper(container, containerContext, false, true);
        }

        /// <summary>
        /// Gets the calculated column widths based on the last layout call.
        /// </summary>
        public int[] ColumnWidths
        {
            get
            {
                // These are preferred widths computed from item sizes; the container's bounds do
                // not affect them. The array is the cache's own, so writing to it changes the
                // cached sizes.
                GridBagLayoutCache cache = this.GetGridBagLayoutCache();
                return (null != cache) ? cache.colWidthsPref : null;
            }
        }

        /// <summary>
        /// Gets the calculated row heights based on the last layout call.
        /// </summary>
        public int[] RowHeights
        {
            get
            {
                // Preferred heights from item sizes, returned as the cache's own array.
                GridBagLayoutCache cache = this.GetGridBagLayoutCache();
                return (null != cache) ? cache.rowHeightsPref : null;
            }
        }

        /// <summary>
        /// Builds the grid on first use after the cache is cleared. CalculateGridBagLayout always
        /// returns an object.
        /// </summary>
        private GridBagLayoutCache GetGridBagLayoutCache()
        {
            if (null == this.gridBagLayoutCache)
                this.gridBagLayoutCache = this.CalculateGridBagLayout();
            return this.gridBagLayoutCache;
        }

        /// <summary>
        /// Turns the cached column and row sizes into pixel edges that fit the container bounds,
        /// reusing stored edges when the width or height is unchanged. It centers the grid when it
        /// is smaller than the bounds, then walks the items in their original order to compute each
        /// item's rectangle. Depending on the flags it positions the items, returns their
        /// dimensions, or both; the result is null when returnItemDimensions is false.
        /// </summary>
        private GridBagLayoutItemDimensionsCollection GridBagHelper(Infragistics.Win.Layout.ILayoutContainer container, object containerContext, bool layoutContainer, bool returnItemDimensions)
        {
            GridBagLayoutCache cache = this.GetGridBagLayoutCache();
            Rectangle bounds = container.GetBounds(containerContext);
            int[] colWidths = cache.colWidthsPref;
            int[] rowHeights = cache.rowHeightsPref;
            float[] colWeights = cache.colWeights;
            float[] rowWeights = cache.rowWeights;

            int[] colCoordinates = cache.colCoordinates;
            int[] rowCoordinates = cache.rowCoordinates;
            // Stored edges may be reused only if they exist and their lengths match the current
            // column and row counts.
            bool storedCoordsAreValid = null != colCoordinates && null != rowCoordinates
                        && colCoordinates.Length == 1 + colWidths.Length && rowCoordinates.Length == 1 + rowHeights.Length;
            int i;

            // Column edges depend only on the width, so a change in height alone keeps them.
            if (!storedCoordsAreValid || bounds.Width != cache.lastContainerWidth)
            {
                // Positive means spare width to hand out; negative means the columns must shrink.
                int remainder = bounds.Width - ArrSum(colWidths, 0, colWidths.Length);
                float columnWeightSum = ArrSum(colWeights, 0, colWeights.Length);

                // create X coordinate mappings;
                colCoordinates = new int[colWidths.Length + 1];
                // Growing: each column gets its weighted share of the spare width. Fractions are
                // carried in spareSize and paid out one pixel at a time.
                if (remainder >= 0)
                {
                    colCoordinates[0] = 0;
                    float spareSize = 0;
                    for (i = 0; i < colWidths.Length; i++)
                    {
                        int size = colWidths[i];
                        float leftover2 = 0;
                        if (0 != columnWeightSum)
                        {
                            // With preferred widths {20, 30}, weights {1, 1} and a width of 55,
                            // each column gets 2.5 extra: column 0 gets 2, then column 1 gets 2
                            // plus the carried pixel, giving edges 0, 22, 55.
                            leftover2 = (colWeights[i] * remainder) / columnWeightSum;
                        }
                        else if (this.ExpandToFitWidth)
                        {
                            // bounds.Width - remainder is the total preferred width, so spare
                            // space goes in proportion to each column's width: {20, 30} in 100
                            // gives 20 and 30 extra, ending at 40 and 60.
                            leftover2 = ((float)remainder * size) / (bounds.Width - remainder);
                        }
                        size += (int)leftover2;
                        spareSize += (leftover2 - (int)leftover2);
                        if (spareSize >= 1)
                        {
                            ++size;
                            --spareSize;
                        }
                        colCoordinates[i + 1] = colCoordinates[i] + size;
                    }

                    // A leftover above half a pixel widens only the last edge.
                    if (spareSize > 0.5)
                    {
                        ++colCoordinates[colCoordinates.Length - 1];
                    }
                }
                else
                {
                    // Shrinking: weighted columns give up their share of the deficit but never go
                    // below their minimum width. Columns without weight keep their preferred size
                    // in this loop.
                    colCoordinates[0] = 0;
                    int deltaSum = 0;
                    int lastSize = 0;
                    float neededSize = 0;
                    for (i = 0; i < colWidths.Length; i++)
                    {
                        int size = colWidths[i];
                        // The effective minimum never exceeds the preferred width. The length
                        // check treats a column with no recorded minimum as 0.
                        int minSize = Math.Min(size, (i >= cache.colWidthsMin.Length) ? 0 : cache.colWidthsMin[i]);
                        if (0 != columnWeightSum)
                        {
                            // Max with minSize - size stops the cut at the minimum. The fractional
                            // part of the cut builds up in neededSize.
                            float leftover2 = Math.Max(minSize - size, (colWeights[i] * remainder) / columnWeightSum);
                            neededSize += (leftover2 - (int)leftover2);
                            size += (int)leftover2;
                        }

                        // Once the carried loss reaches a whole pixel, this column gives up one
                        // more pixel.
                        if (neededSize <= -1)
                        {
                            --size;
                            ++neededSize;
                        }

                        // deltaSum is how much the columns, taken together, could still shrink
                        // before reaching their minimums.
                        deltaSum += (size - minSize);
                        colCoordinates[i + 1] = colCoordinates[i] + size;
                        lastSize += size;
                    }
                    remainder = bounds.Width - lastSize;
                    // Still too wide while some column remains above its minimum: a second pass
                    // cuts each column in proportion to its room above the minimum.
                    if (deltaSum > 0 && remainder < 0)
                    {
                        // if more than 1 component doesn't meet minimum, then
                        // perhaps try and provide some relief to the minimum size of
                        // the component through a more controlled redistribution of space
                        int[] newColCoordinates = new int[colCoordinates.Length];
                        newColCoordinates[0] = 0;
                        for (i = 0; i < colWidths.Length; i++)
                        {
                            int desiredWidth = colWidths[i];
                            int minWidth = Math.Min(desiredWidth, (i >= cache.colWidthsMin.Length) ? 0 : cache.colWidthsMin[i]);
                            int width = colCoordinates[i + 1] - colCoordinates[i];
                            int deltaSize = width - minWidth;
                            if (deltaSize > 0)
                            {
                                // Widths {40, 60} with minimums {30, 30} in 80: the deficit is 20
                                // and deltaSum is 40, so the columns lose 5 and 15, giving 35 and
                                // 45.
                                float extraSpace = Math.Max(minWidth - width, (float)remainder * deltaSize / deltaSum);
                                width += (int)extraSpace;
                                neededSize += (extraSpace - (int)extraSpace);
                            }
                            if (neededSize <= -1)
                            {
                                width += (int)neededSize;
                                neededSize -= (int)neededSize;
                            }

                            newColCoordinates[i + 1] = newColCoordinates[i] + width;
                        }
                        colCoordinates = newColCoordinates;
                    }
                    // A remaining loss beyond half a pixel pulls in only the last edge.
                    if (neededSize < -0.5)
                    {
                        --colCoordinates[colCoordinates.Length - 1];
                    }
                }
                // Records the width these edges were built for, so the next call at the same width
                // reuses them.
                cache.lastContainerWidth = bounds.Width;
                cache.colCoordinates = colCoordinates;
            }

            // Row edges follow the same growing and shrinking rules as the columns, keyed on the
            // height.
            if (!storedCoordsAreValid || bounds.Height != cache.lastContainerHeight)
            {
                int remainder = bounds.Height - ArrSum(rowHeights, 0, rowHeights.Length);
                float rowWeightSum = ArrSum(rowWeights, 0, rowWeights.Length);

                // create Y coordinate mappings;
                rowCoordinates = new int[rowHeights.Length + 1];
                if (remainder >= 0)
                {
                    rowCoordinates[0] = 0;
                    float spareSize = 0;
                    for (i = 0; i < rowHeights.Length; i++)
                    {
                        int size = rowHeights[i];
                        float leftover2 = 0;
                        if (0 != rowWeightSum)
                        {
                            leftover2 = (rowWeights[i] * remainder) / rowWeightSum;
                        }
                        else if (this.ExpandToFitHeight)
                        {
                            leftover2 = ((float)remainder * size) / (bounds.Height - remainder);
                        }
                        size += (int)leftover2;
                        spareSize += (leftover2 - (int)leftover2);
                        if (spareSize >= 1)
                        {
                            ++size;
                            --spareSize;
                        }
                        rowCoordinates[i + 1] = rowCoordinates[i] + size;
                    }

                    if (spareSize > 0.5)
                    {
                        ++rowCoordinates[rowCoordinates.Length - 1];
                    }
                }
                else
                {
                    rowCoordinates[0] = 0;
                    int deltaSum = 0;
                    int lastSize = 0;
                    float neededSize = 0;
                    for (i = 0; i < rowHeights.Length; i++)
                    {
                        int size = rowHeights[i];
                        int minSize = Math.Min(size, (i >= cache.rowHeightsMin.Length) ? 0 : cache.rowHeightsMin[i]);
                        // height starts from the preferred height and is adjusted here; size is
                        // only used to limit minSize.
                        int height = rowHeights[i];
                        if (0 != rowWeightSum)
                        {
                            float leftover2 = Math.Max(minSize - size, (float)(rowWeights[i] * remainder) / rowWeightSum);
                            height += (int)leftover2;
                            neededSize += (leftover2 - (int)leftover2);
                        }
                        if (neededSize <= -1)
                        {
                            --height;
                            ++neededSize;
                        }

                        deltaSum += (height - minSize);
                        rowCoordinates[i + 1] = rowCoordinates[i] + height;
                        lastSize += height;
                    }
                    remainder = bounds.Height - lastSize;
                    if (deltaSum > 0 && remainder < 0)
                    {
                        // if more than 1 component doesn't meet minimum, then
                        // perhaps try and provide some relief to the minimum size of
                        // the component through a more controlled redistribution of space
                        int[] newRowCoordinates = new int[rowCoordinates.Length];
                        newRowCoordinates[0] = 0;
                        for (i = 0; i < rowHeights.Length; i++)
                        {
                            int desiredHeight = rowHeights[i];
                            int minHeight = Math.Min(desiredHeight, (i >= cache.rowHeightsMin.Length) ? 0 : cache.rowHeightsMin[i]);
                            int height = rowCoordinates[i + 1] - rowCoordinates[i];
                            int deltaSize = height - minHeight;
                            if (deltaSize > 0)
                            {
                                // Each row is cut in proportion to its room above its minimum
                                // height, but not below that minimum.
                                float extraSpace = Math.Max(minHeight - height, (float)remainder * deltaSize / deltaSum);
                                height += (int)extraSpace;
                                neededSize += (extraSpace - (int)extraSpace);
                            }

                            if (neededSize <= -1)
                            {
                                --height;
                                ++neededSize;
                            }

                            newRowCoordinates[i + 1] = newRowCoordinates[i] + height;
                        }
                        rowCoordinates = newRowCoordinates;
                    }
                    if (neededSize < -0.5)
                    {
                        --rowCoordinates[rowCoordinates.Length - 1];
                    }
                }

                // Records the height these edges were built for, so the next call at the same
                // height reuses them.
                cache.lastContainerHeight = bounds.Height;
                cache.rowCoordinates = rowCoordinates;
            }

            int cx = bounds.X;
            int cy = bounds.Y;

            // Positive when the grid is narrower than the bounds, for example with no weights and
            // ExpandToFitWidth off. A grid 50 wide in 80 is shifted right by 15. A grid wider than
            // the bounds is not shifted.
            int cw = bounds.Width - (colCoordinates[colCoordinates.Length - 1] - colCoordinates[0]);
            int ch = bounds.Height - (rowCoordinates[rowCoordinates.Length - 1] - rowCoordinates[0]);

            if (cw > 0)
                cx += cw / 2;
            if (ch > 0)
                cy += ch / 2;

            GridBagLayoutItemDimensionsCollection returnDims = null;

            // Copies the edges and shifts them by the centering offset, so the reported dimensions
            // measure from the bounds origin rather than from the unshifted grid.
            if (returnItemDimensions)
            {
                returnDims = new GridBagLayoutItemDimensionsCollection((int[])colCoordinates.Clone(),
                                                                       (int[])rowCoordinates.Clone());
                int[] dims;
                dims = returnDims.ColumnDims;
                for (i = 0; i < dims.Length; i++)
                    dims[i] += cx - bounds.X;
                dims = returnDims.RowDims;
                for (i = 0; i < dims.Length; i++)
                    dims[i] += cy - bounds.Y;
            }

            // Walks the items in their original order. Each rectangle covers the edges from the
            // item's origin to origin plus span, which are always within the arrays because the
            // grid counts cover every item's end.
            for (i = 0; i < cache.gccArr.Length; i++)
            {
                GridBagConstraintCache gcc = cache.gccArr[i];
                int x = colCoordinates[gcc.originX];
                int y = rowCoordinates[gcc.originY];
                int width = colCoordinates[gcc.originX + gcc.spanX] - x;
                int height = rowCoordinates[gcc.originY + gcc.spanY] - y;
                x += cx;
                y += cy;
                // Cuts the cell down by the insets, then applies fill and anchor.
                Rectangle layoutBounds = ApplyAnchorFill(x, y, width, height, gcc);

                if (null != returnDims)
                    returnDims.Add(gcc.item, new GridBagLayoutItemDimensions(gcc.originX, gcc.originY,
                                                                            gcc.spanX, gcc.spanY,
                                                                            layoutBounds));

                // Positioning and reporting use the same rectangle, so GetLayoutItemDimensions
                // matches what LayoutContainer would do.
                if (layoutContainer)
                    container.PositionItem(gcc.item, layoutBounds, containerContext);
            }


            return returnDims;
        }

        /// <summary>
        /// Shrinks the cell by the insets, then sizes the item: the preferred size (the stored
        /// width and height minus the insets) for dimensions that are not filled, or the cell size
        /// for filled ones. The anchor then places the item inside the inner cell. If the preferred
        /// size is larger than the cell, the offsets become negative and the item overhangs the
        /// cell.
        /// </summary>
        static private Rectangle ApplyAnchorFill(int x, int y, int width, int height, GridBagConstraintCache constraints)
        {
            Insets insets = constraints.insets;

            //  This is the simpliest way to 
            // reserve this space in the cell for the insets
            if (null != insets)
            {
                // The insets reserve room inside the cell and reduce the space available to the
                // item.
                x += insets.Left;
                width -= insets.Left + insets.Right;
                y += insets.Top;
                height -= insets.Top + insets.Bottom;
            }

            // These were increased by the insets during sizing, so subtracting them gives back the
            // item's preferred size.
            int w = constraints.width;
            int h = constraints.height;
            if (null != insets)
            {
                w -= insets.Left + insets.Right;
                h -= insets.Top + insets.Bottom;
            }

            switch (constraints.gc.Fill)
            {
                case FillType.None:
                    break;
                case FillType.Horizontal:
                    w = width;
                    break;
                case FillType.Vertical:
                    h = height;
                    break;
                case FillType.Both:
                    // Filling both ways takes the whole inner cell, and the anchor is ignored.
                    return new Rectangle(x, y, width, height);
            }

            switch (constraints.gc.Anchor)
            {
                case AnchorType.Center:
                    // An inner cell 100x40 with a preferred size 60x20 puts the item 20 in from
                    // the left and 10 down.
                    x = x + ((width - w) / 2);
                    y = y + ((height - h) / 2);
                    break;
                case AnchorType.Left:
                    y = y + ((height - h) / 2);
                    break;
                case AnchorType.Top:
                    x = x + ((width - w) / 2);
                    break;
                case AnchorType.Right:
                    // Right-aligned and vertically centered. Integer halving rounds an odd gap
                    // toward the top-left.
                    x += (width - w);
                    y += (height - h) / 2;
                    break;
                case AnchorType.Bottom:
                    x = x + (width - w) / 2;
                    y = y + (height - h);
                    break;
                case AnchorType.TopLeft:
                    // no change
                    break;
                case AnchorType.TopRight:
                    x += (width - w);
                    break;
                case AnchorType.BottomLeft:
                    y += (height - h);
                    break;
                case AnchorType.BottomRight:
                    x += (width - w);
                    y += (height - h);
                    break;
            }

            // An anchor not matched above leaves the item at the cell's top-left.
            return new Rectangle(x, y, w, h);
        }

        static private int ArrSum(int[] arr)
        {
            return ArrSum(arr, 0, arr.Length);
        }

        static private int ArrSum(int[] arr, int startIndex, int len)
        {
            int sum = 0;
            for (int i = 0; i < len; i++)
                sum += arr[startIndex + i];
            return sum;
        }

        static private float ArrSum(float[] arr, int startIndex, int len)
        {
            float sum = 0;
            for (int i = 0; i < len; i++)
                sum += arr[startIndex + i];
            return sum;
        }

        /// <summary>
        /// Largest value across the len slots starting at startIndex, with at least one slot always
        /// read. Reading through the indexer also grows the array's Length.
        /// </summary>
        static private int ArrMax(IntExpandableArray arr, int startIndex, int len)
        {
            int max = arr[startIndex];
            for (int i = 1; i < len; i++)
                max = Math.Max(max, arr[startIndex + i]);
            return max;
        }

        /// <summary>
        /// Resets every slot touched so far, which is all that Length covers.
        /// </summary>
        static private void ArrInit(IntExpandableArray arr, int val)
        {
            ArrInit(arr, val, 0, arr.Length);
        }

        static private void ArrInit(IntExpandableArray arr, int val, int startIndex, int len)
        {
            for (int i = 0; i < len; i++)
                arr[startIndex + i] = val;
        }

        static private void ArrInit(int[] arr, int val, int startIndex, int len)
        {
            for (int i = 0; i < len; i++)
                arr[startIndex + i] = val;
        }

        static private void ArrInit(float[] arr, float val, int startIndex, int len)
        {
            for (int i = 0; i < len; i++)
                arr[startIndex + i] = val;
        }


        /// <summary>
        /// Reminant class of the core "IntExpandableArray" class used by the Grid Bag Layout algorithm,
        /// this is based on a list of integer arrays.
        /// </summary>
        private class IntExpandableArray
        {
            /// <summary>
            /// Values are stored in fixed chunks of 64 ints held in a list, so any non-negative
            /// index can be used without resizing a single array.
            /// </summary>
            const int ELEMS_PER_ARR = 64;
            List<int[]> list;
            int len;

            internal IntExpandableArray(int initialCapacity)
            {
                list = new System.Collections.Generic.List<int[]>();
                // Reserves list space for the chunks that cover initialCapacity elements: two
                // chunks for 64.
                list.Capacity = 1 + initialCapacity / ELEMS_PER_ARR;
            }

            /// <summary>
            /// Adds zero-filled chunks until the one holding index exists, so unwritten slots read
            /// as 0.
            /// </summary>
            int[] GetArr(int index)
            {
                int listIndex = index / ELEMS_PER_ARR;
                while (list.Count <= listIndex)
                {
                    int[] addArr = new int[ELEMS_PER_ARR];
                    addArr.Initialize();
                    list.Add(addArr);
                }
                return list[listIndex];
            }

            /// <summary>
            /// One more than the highest index ever read or written, not only written.
            /// </summary>
            internal int Length
            {
                get { return len; }
            }

            internal int this[int index]
            {
                get
                {
                    // Reads extend Length too, so an ArrMax scan over rows never written still
                    // counts them for the next full reset.
                    len = Math.Max(1 + index, len);
                    int[] arr = GetArr(index);
                    return arr[index % ELEMS_PER_ARR];
                }
                set
                {
                    len = Math.Max(1 + index, len);
                    int[] arr = GetArr(index);
                    arr[index % ELEMS_PER_ARR] = value;
                }
            }


        }
    }
}
