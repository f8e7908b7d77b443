/*
 * Lays ribbon tools, separators, groups and button groups out in nested grid-bag containers, and
 * turns the resulting rectangles into UI elements or into stored positions for keyboard
 * navigation. RibbonContainerLayoutItem owns a GridBagLayoutManager whose items are
 * RibbonLayoutItemBase objects, and each item keeps its last assigned rectangle in LastPosition.
 * There are three container paths: LayoutContainerCalcSize only measures; the private
 * PositionLayoutContainer only records rectangles; and the container's own ILayoutContainer
 * implementation both records rectangles and creates or reuses child elements under the UI element
 * passed to LayoutContainer. The FindClosest and Get*ToolLayoutItem methods then walk those stored
 * rectangles and item orders to move between tools.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win.Layout;
using Infragistics.Win.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	#region Infrastructure

	/// <summary>
	/// Singleton container used only to measure a layout manager: it places nothing, and its bounds
	/// come straight from the context argument.
	/// </summary>
	internal class LayoutContainerCalcSize : ILayoutContainer
	{
		private static LayoutContainerCalcSize instance;

        static LayoutContainerCalcSize()
        {
            LayoutContainerCalcSize.instance = new LayoutContainerCalcSize();
        }
		private LayoutContainerCalcSize()
		{
		}

		/// <summary>
		/// Returns the layout manager's preferred size for the bounds, with no layout item moved.
		/// </summary>
		public static Size CalcPreferredSize(LayoutManagerBase layoutMgr, Rectangle bounds)
		{
			return layoutMgr.CalculatePreferredSize(LayoutContainerCalcSize.instance, bounds);
		}

		public static Size CalcMinimumSize(LayoutManagerBase layoutMgr, Rectangle bounds)
		{
			return layoutMgr.CalculateMinimumSize( LayoutContainerCalcSize.instance, bounds );
		}

		#region ILayoutContainer Members

		/// <summary>
		/// Measuring must not move anything, so positioning is ignored.
		/// </summary>
		void ILayoutContainer.PositionItem(ILayoutItem item, Rectangle rect, object containerContext)
		{
			// no-op
		}

		/// <summary>
		/// The context is unboxed as a Rectangle, so this container works only where the layout
		/// manager is handed the bounds rectangle as its context; any other context type throws an
		/// InvalidCastException.
		/// </summary>
		Rectangle ILayoutContainer.GetBounds(object containerContext)
		{
			return (Rectangle)containerContext;
		}

		#endregion
	}

    #endregion // Infrastructure

    #region RibbonLayoutItemBase

    /// <summary>
    /// Base of every ribbon layout item: it supplies a grid-bag constraint for the item's cell and
    /// keeps the rectangle the item was last given.
    /// </summary>
    internal abstract class RibbonLayoutItemBase : ILayoutItem
    {
        /// <summary>
        /// Created once in the constructor and handed to the layout manager when the item is added,
        /// so changing the constraint's values after Add changes where the item lands.
        /// </summary>
        private GridBagConstraint   constraint;
        /// <summary>
        /// Set by both positioning containers. The navigation searches compare these rectangles, so
        /// they hold only values from the most recent layout pass.
        /// </summary>
        private Rectangle           lastPosition;

        protected RibbonLayoutItemBase()
        {
            this.constraint = new GridBagConstraint();
        }

        #region Properties

        #region IsVisible

        /// <summary>
        /// Items that report false here are skipped by the layout manager and by the navigation
        /// searches.
        /// </summary>
        protected virtual bool IsVisible { get { return true; } }

        #endregion // IsVisible

        #region Constraints

        internal GridBagConstraint Constraint
        {
            get { return this.constraint; }
        }

        #endregion // Constraints
        
        #region LastPosition

        internal Rectangle LastPosition
        {
            get { return this.lastPosition; }
            set { this.lastPosition = value; }
        }

        #endregion // LastPosition

		#region MinimumSize

		protected abstract Size MinimumSize { get; }

		#endregion MinimumSize

		#region PreferredSize

		protected abstract Size PreferredSize { get; }

		#endregion PreferredSize

        #endregion // Properties

        #region ILayoutItem Implementation

        #region ILayoutItem.IsVisible

        /// <summary>
        /// The explicit ILayoutItem members just forward to the protected members, so subclasses
        /// override those instead.
        /// </summary>
        bool ILayoutItem.IsVisible { get { return this.IsVisible; } }

        #endregion // ILayoutItem.IsVisible

        #region ILayoutItem.MinimumSize

        Size ILayoutItem.MinimumSize { get { return this.MinimumSize; } }

        #endregion // ILayoutItem.MinimumSize

        #region ILayoutItem.PreferredSize

        Size ILayoutItem.PreferredSize { get { return this.PreferredSize; } }

        #endregion // ILayoutItem.PreferredSize

        #endregion // ILayoutItem Implementation

        #region ResetCachedSizes

        /// <summary>
        /// Clears any cached measurement so that the next size request measures again.
        /// </summary>
        protected internal abstract void ResetCachedSizes();

        #endregion // ResetCachedSizes
    }

    #endregion // RibbonLayoutItemBase
    
    #region RibbonToolLayoutItem

    /// <summary>
    /// Layout item for one ribbon tool. Its preferred and minimum sizes are cached and measured
    /// again only after a reset or when a metrics version changes.
    /// </summary>
    internal class RibbonToolLayoutItem : RibbonLayoutItemBase
    {
        #region Member Vars

        /// <summary>
        /// Sentinel marking a cached size as not yet computed. ResetCachedSizes stores it back into
        /// both caches.
        /// </summary>
        private static Size UncachedSize = new Size(-1, -1);

        private ToolBase    tool;
        private Size        cachedPreferredSize = UncachedSize;
        private Size        cachedMinimumSize   = UncachedSize;
        /// <summary>
        /// Extra space added to both sizes to cover the padding between tools. AddLayoutItems
        /// resets it to Size.Empty.
        /// </summary>
        private Size        sizeAdjustment      = Size.Empty;
        /// <summary>
        /// Metrics versions recorded at the last measurement. If either version has moved since,
        /// the cached sizes are stale.
        /// </summary>
        private int         toolMetricsVersion;
        private int         toolbarsMetricsVersion;

        #endregion // Member Vars

        #region Constructor

        internal RibbonToolLayoutItem(ToolBase tool)
        {
            this.tool = tool;
        }

        #endregion // Constructor

        #region Properties

        #region HasMetricsChanged

        /// <summary>
        /// True when the tool's shared metrics version or the manager's tool metrics version
        /// differs from the recorded one. Without a toolbars manager it is always true, so nothing
        /// is cached in that case.
        /// </summary>
        private bool HasMetricsChanged
        {
            get
            {
                if (this.tool.SharedProps.MetricsVersion != this.toolMetricsVersion)
                    return true;

                UltraToolbarsManager tbsMgr = this.tool.ToolbarsManager;
                if (tbsMgr == null || tbsMgr.ToolMetricsVersion != this.toolbarsMetricsVersion)
                    return true;

                return false;
            }
        }

        #endregion // HasMetricsChanged

        #region SizeAdjustment

        internal Size SizeAdjustment
        {
            get { return this.sizeAdjustment; }
            set { this.sizeAdjustment = value; }
        }

        #endregion // SizeAdjustment

        #region Tool

        public ToolBase Tool
        {
            get { return this.tool; }
        }

        #endregion // Tool

        #endregion // Properties

        #region Base class overrides

        #region ResetCachedSizes

        protected internal override void ResetCachedSizes()
        {
            this.cachedPreferredSize = this.cachedMinimumSize = UncachedSize;
        }

        #endregion // ResetCachedSizes

        #region IsVisible

        protected override bool IsVisible { get { return this.tool.VisibleResolved; } }

        #endregion // IsVisible

        #region MinimumSize

        /// <summary>
        /// Starts from the unadjusted preferred size and replaces the width with the tool's minimum
        /// width only when the tool's width properties are set. Example: a logical size of 50x22
        /// with a 4x0 adjustment gives a PreferredSize of 54x22, so 50x22 before adjustment; a
        /// MinWidthResolved of 30 gives 30x22, and adding the adjustment back gives 34x22.
        /// </summary>
        protected override Size MinimumSize
        {
            get
            {
                if (this.cachedMinimumSize == UncachedSize || this.HasMetricsChanged)
                {
                    // PreferredSize already includes the adjustment, so it is subtracted here to
                    // get the bare size before the minimum width is applied.
                    this.cachedMinimumSize = this.PreferredSize - this.sizeAdjustment;

                    // only use the explicit minimum width when the width properties are set
                    if (this.tool.ShouldSerializeWidthProperties)
                        this.cachedMinimumSize.Width = this.tool.MinWidthResolved;

                    // adjust for the total padding between the tools
                    this.cachedMinimumSize += this.sizeAdjustment;
                }

                return this.cachedMinimumSize;
            }
        }

        #endregion // MinimumSize

        #region PreferredSize

        /// <summary>
        /// Measures the tool's logical size, uses the resolved width when it is positive, then
        /// fixes the height to the ribbon metrics. Large tools take the whole tool area height, and
        /// other tools are capped at the small tool height. Example: a small tool measuring 26 high
        /// with a small tool height of 22 becomes 22 high, while one measuring 18 high stays at 18.
        /// </summary>
        protected override Size PreferredSize
        {
            get
            {
                if (this.cachedPreferredSize == UncachedSize || this.HasMetricsChanged)
                {
                    // get the preferred logical size
                    Size size = this.tool.CalculateLogicalSizeOfToolInstance();

                    // use the resolved width when one is available
                    int width = this.tool.CalculateWidthResolved(false);

                    // A resolved width of zero or less means no explicit width, so the measured
                    // width is kept.
                    if (width > 0)
                        size.Width = width;

                    // get the height constraint
                    UltraToolbarsManager tbsMgr = this.tool.ToolbarsManagerInControl;
                    if (tbsMgr != null)
                    {
                        Ribbon ribbon = tbsMgr.Ribbon;

                        if (ToolBase.RibbonToolSizeInfo.Large.Equals(this.tool.CurrentToolSizeInfo))
                            size.Height = ribbon.Metrics.GroupToolAreaHeight;
                        else if (size.Height > ribbon.Metrics.SmallGroupToolHeight)
                            size.Height = ribbon.Metrics.SmallGroupToolHeight;

                        // The manager's version is recorded only when a manager is in control.
                        // HasMetricsChanged also compares against the manager version, so the
                        // cache holds only while both versions stay the same.
                        this.toolbarsMetricsVersion = tbsMgr.ToolMetricsVersion;
                    }
                    
                    this.toolMetricsVersion = this.tool.SharedProps.MetricsVersion;

                    this.cachedPreferredSize = size;

                    // adjust for the total padding between the tools
                    this.cachedPreferredSize += this.sizeAdjustment;
                }

                return this.cachedPreferredSize;
            }
        }

        #endregion // PreferredSize

        #region ToString

        public override string ToString()
        {
            return "Tool:" + this.tool.ToString();
        }

        #endregion
        
        #endregion // Base class overrides
    }

    #endregion // RibbonToolLayoutItem

    #region RibbonToolPlaceHolderItem

    /// <summary>
    /// Invisible zero-width item that keeps a grid-bag cell at the height of a small tool, for
    /// example to reserve a row with no tool in it.
    /// </summary>
    internal class RibbonToolPlaceHolderItem : RibbonLayoutItemBase
    {
        private Ribbon ribbon;

        internal RibbonToolPlaceHolderItem(Ribbon ribbon)
        {
            this.ribbon = ribbon;
        }

        #region MinimumSize

        /// <summary>
        /// The size is fixed by the ribbon metrics, so the minimum equals the preferred size and
        /// nothing needs caching.
        /// </summary>
        protected override Size MinimumSize
        {
            get { return this.PreferredSize; }
        }

        #endregion MinimumSize

        #region PreferredSize

        protected override Size PreferredSize
        {
            get { return new System.Drawing.Size(0, this.ribbon.Metrics.SmallGroupToolHeight); }
        }

        #endregion PreferredSize

        #region ResetMinimumSize

        protected internal override void ResetCachedSizes() { }

        #endregion ResetMinimumSize

        /// <summary>
        /// The nested initializer sets values on the existing Constraint, which has no setter,
        /// placing the placeholder at the given origin with the given weights.
        /// </summary>
        internal static RibbonLayoutItemBase Create(Ribbon ribbon, int originX, int originY, float weightX, float weightY)
        {
            return new RibbonToolPlaceHolderItem(ribbon) { Constraint = { OriginX = originX, OriginY = originY, WeightX = weightX, WeightY = weightY } };
        }
    }

    #endregion // RibbonToolPlaceHolderItem
    
    #region RibbonToolSeparatorLayoutItem

    /// <summary>
    /// Fixed-width item that becomes a RibbonToolSeparatorUIElement when the container positions
    /// it.
    /// </summary>
    internal class RibbonToolSeparatorLayoutItem : RibbonLayoutItemBase
    {
        private const int SeparatorWidth = 8;

        private bool visible;

        internal RibbonToolSeparatorLayoutItem ()
        {
            this.visible = true;
            // Vertical fill stretches the separator over the full height of its cell, even though
            // its own height is only 4.
            this.Constraint.Fill = FillType.Vertical;
        }

        #region IsVisible

        protected override bool IsVisible { get { return this.visible; } }

        #endregion // IsVisible

        #region MinimumSize

        /// <summary>
        /// The separator is 8 wide and at least 4 high. Its preferred size equals this minimum, so
        /// it never widens.
        /// </summary>
        protected override System.Drawing.Size MinimumSize { get { return new System.Drawing.Size(SeparatorWidth, 4); } }

        #endregion // MinimumSize

        #region PreferredSize

        protected override System.Drawing.Size PreferredSize { get { return this.MinimumSize; } }

        #endregion // PreferredSize

        #region ResetMinimumSize

        protected internal override void ResetCachedSizes() { }

        #endregion // ResetMinimumSize
    }
    #endregion // RibbonToolSeparatorLayoutItem

    #region RibbonPlaceholderLayoutItem
    
    /// <summary>
    /// Zero-size item whose only job is to soak up spare space through its weight.
    /// </summary>
    internal class RibbonPlaceholderLayoutItem : RibbonLayoutItemBase
    {
        public RibbonPlaceholderLayoutItem()
        {
        }

        #region MinimumSize

        protected override Size MinimumSize { get { return new Size(0, 0); } }

        #endregion // MinimumSize

        #region PreferredSize

        protected override System.Drawing.Size PreferredSize { get { return new Size(0, 0); } }

        #endregion // PreferredSize

        #region ResetMinimumSize

        protected internal override void ResetCachedSizes() { }

        #endregion // ResetMinimumSize

        /// <summary>
        /// A horizontal weight of 1 lets this item take the spare width in its row, which pushes
        /// the items after it toward the far edge.
        /// </summary>
        internal static RibbonLayoutItemBase CreateHorizontalFillPlaceholder(int originX)
        {
            RibbonLayoutItemBase item = new RibbonPlaceholderLayoutItem();
            item.Constraint.WeightX = 1;
            item.Constraint.OriginX = originX;
            return item;
        }

        internal static RibbonLayoutItemBase CreateHorizontalFillPlaceholder()
        {
            // Uses -1 as the horizontal origin value of the constraint.
            return CreateHorizontalFillPlaceholder(-1);
        }

        /// <summary>
        /// A vertical weight of 1 lets this item take the spare height at the given column.
        /// </summary>
        internal static RibbonLayoutItemBase CreateVerticalFillPlaceholder(int originX)
        {
            RibbonLayoutItemBase item = new RibbonPlaceholderLayoutItem();
            item.Constraint.OriginX = originX;
            item.Constraint.WeightY = 1;
            return item;
        }
    }

    #endregion // RibbonPlaceholderLayoutItem

    #region RibbonContainerLayoutItem

    /// <summary>
    /// Ribbon layout item that holds other layout items in a GridBagLayoutManager. Subclasses fill
    /// it in InitializeLayoutItems, which runs lazily after the items are invalidated.
    /// </summary>
    internal class RibbonContainerLayoutItem : RibbonLayoutItemBase, ILayoutContainer
    {
        private GridBagLayoutManager    layoutManager;
        /// <summary>
        /// The fields from layoutRect through layoutClipRect are valid only during a
        /// LayoutContainer call. The ILayoutContainer callbacks read them to size the layout and to
        /// build elements under layoutElement.
        /// </summary>
        private Rectangle               layoutRect;
        private UIElement               layoutElement;
        private ArrayList               layoutOldElements;
        private Rectangle               layoutClipRect;
        private Orientation             layoutOrientation;
        /// <summary>
        /// Starts true, so the first access through LayoutManager builds the items.
        /// </summary>
        private bool                    areItemsDirty  = true;

        internal RibbonContainerLayoutItem(Orientation layoutOrientation)
        {
            this.layoutManager = this.CreateLayoutManager();
            this.layoutOrientation = layoutOrientation;
        }

        #region AreLayoutItemsDirty

        internal bool AreLayoutItemsDirty { get { return this.areItemsDirty; } }

        #endregion // AreLayoutItemsDirty

        #region Bounds

        /// <summary>
        /// Bounds used when measuring. The default is effectively unlimited, so the measured sizes
        /// are not clipped.
        /// </summary>
        protected virtual Rectangle Bounds { get { return new Rectangle(0, 0, int.MaxValue, int.MaxValue); } }

        #endregion // Bounds

        #region ColumnWidths

        protected internal int[] ColumnWidths { get { return this.LayoutManager.ColumnWidths; } }

        #endregion // ColumnWidths

        #region Items

        /// <summary>
        /// Reads the manager field directly, so unlike LayoutManager it does not rebuild dirty
        /// items first.
        /// </summary>
        protected internal LayoutItemsCollection Items { get { return this.layoutManager.LayoutItems; } }

        #endregion // Items

        #region LayoutManager

        /// <summary>
        /// Every internal use that needs current items goes through here, so stale items are
        /// rebuilt before the manager is used.
        /// </summary>
        private GridBagLayoutManager LayoutManager
        {
            get
            {
                if (this.layoutManager == null)
                    this.layoutManager = this.CreateLayoutManager();

                this.VerifyLayoutItems();

                return this.layoutManager;
            }
        }

        #endregion // LayoutManager

        #region LayoutOrientation

        internal Orientation LayoutOrientation { get { return this.layoutOrientation; } }

        #endregion // LayoutOrientation

        /// <summary>
        /// The item's own constraint is registered with it, which is why constraints must be
        /// configured on the item itself.
        /// </summary>
        protected internal void Add(RibbonLayoutItemBase layoutItem)
        {
            if (this.layoutManager != null)
                this.layoutManager.LayoutItems.Add(layoutItem, layoutItem.Constraint);
        }

        /// <summary>
        /// Walks this container and any nested containers and maps each tool to its layout item,
        /// clearing each tool item's SizeAdjustment along the way. Hashtable.Add throws if the same
        /// tool is reached twice, so a tool may appear only once in the tree.
        /// </summary>
        internal virtual void AddLayoutItems(System.Collections.Hashtable layoutItems)
        {
            LayoutItemsCollection items = this.Items;

            for (int i = 0, count = items.Count; i < count; i++)
            {
                ILayoutItem item = items[i];

                if (item is RibbonToolLayoutItem)
                {
                    RibbonToolLayoutItem toolItem = (RibbonToolLayoutItem)item;

                    toolItem.SizeAdjustment = System.Drawing.Size.Empty;
                    layoutItems.Add(toolItem.Tool, item);
                }
                else if (item is RibbonContainerLayoutItem)
                {
                    ((RibbonContainerLayoutItem)item).AddLayoutItems(layoutItems);
                }
            }
        }

        /// <summary>
        /// Records positions only: every item, including those in nested non-group containers, gets
        /// its LastPosition and no UI element is created. The context is this container, so the
        /// bounds come from its own LastPosition.
        /// </summary>
        internal void CalculateItemPositions()
        {
            this.LayoutManager.LayoutContainer(PositionLayoutContainer.Instance, this);
        }

        protected internal void Clear()
        {
            if (this.layoutManager != null)
                this.layoutManager.LayoutItems.Clear();
        }

        /// <summary>
        /// Expanding to fit lets the grid fill the whole bounds rather than keep only its preferred
        /// size.
        /// </summary>
        protected virtual GridBagLayoutManager CreateLayoutManager()
        {
            return new GridBagLayoutManager() { ExpandToFitWidth = true, ExpandToFitHeight = true };
        }

        internal RibbonToolLayoutItem FindClosestToolLayoutItem(RibbonToolLayoutItem startingItem, RibbonLayoutItemDirection direction, bool requireSelectable, bool wrap)
        {
            return (RibbonToolLayoutItem)this.FindClosestLayoutItem(startingItem, typeof(RibbonToolLayoutItem), direction, requireSelectable, wrap);
        }

        internal RibbonToolLayoutItem FindClosestToolLayoutItem(RibbonToolLayoutItem itemToExclude, Rectangle startingRect, RibbonLayoutItemDirection direction, bool requireSelectable)
        {
            return (RibbonToolLayoutItem)this.FindClosestLayoutItem(itemToExclude, typeof(RibbonToolLayoutItem), startingRect, direction, requireSelectable);
        }

        /// <summary>
        /// Picks the start rectangle. With a start item it is that item's last position; without
        /// one it is a 1-pixel strip just outside the container on the side opposite the direction,
        /// so every item inside the container lies in that direction.
        /// </summary>
        internal RibbonLayoutItemBase FindClosestLayoutItem(RibbonLayoutItemBase startingItem, Type requiredLayoutItemType, RibbonLayoutItemDirection direction, bool requireSelectable, bool wrap)
        {
            Rectangle r;

            if (startingItem != null)
            {
                r = startingItem.LastPosition;
            }
            else
            {
                r = this.LastPosition;

                switch (direction)
                {
                    // Moving up from nothing: the strip sits at the container's bottom edge, so
                    // any item whose top is above it qualifies.
                    case RibbonLayoutItemDirection.Above:
                        r = new Rectangle(r.Left, r.Bottom, r.Width, 1);
                        break;
                    case RibbonLayoutItemDirection.Below:
                        r = new Rectangle(r.Left, r.Top - 1, r.Width, 1);
                        break;
                    // Moving left from nothing: the strip sits at the container's right edge, so
                    // any item that starts left of it qualifies.
                    case RibbonLayoutItemDirection.Left:
                        r = new Rectangle(r.Right, r.Top, 1, r.Height); 
                        break;
                    case RibbonLayoutItemDirection.Right:
                        r = new Rectangle(r.Left - 1, r.Top, 1, r.Height); 
                        break;
                }
            }

            RibbonLayoutItemBase item = this.FindClosestLayoutItem(startingItem, requiredLayoutItemType, r, direction, requireSelectable);

            // Wrapping applies only when a start item was given and nothing lies beyond it.
            if (startingItem != null && item == null)
            {
                if (wrap)
                {
                    // Wraps by moving the strip to the opposite outside edge of the container
                    // while keeping the start item's other axis. Example: moving right from a tool
                    // at x 100 to 120 in a container at x 0 to 200 puts the strip at x -1, so the
                    // search finds the leftmost tool that overlaps the same rows.
                    Rectangle bounds = this.LastPosition;

                    switch (direction)
                    {
                        case RibbonLayoutItemDirection.Above:
                            r.Y = bounds.Bottom;
                            r.Height = 1;
                            break;
                        case RibbonLayoutItemDirection.Below:
                            r.Y = bounds.Top - 1;
                            r.Height = 1;
                            break;
                        case RibbonLayoutItemDirection.Left:
                            r.X = bounds.Right;
                            r.Width = 1;
                            break;
                        case RibbonLayoutItemDirection.Right:
                            r.X = bounds.Left - 1;
                            r.Width = 1;
                            break;
                    }

                    item = this.FindClosestLayoutItem(startingItem, requiredLayoutItemType, r, direction, requireSelectable);
                }
            }

            return item;
        }

        /// <summary>
        /// Scans the items, recursing into nested containers that are not of the required type. It
        /// keeps only candidates beyond the start rectangle that overlap it on the other axis, and
        /// returns the one nearest in the direction. Equal distances are settled by how close an
        /// edge is to the start rectangle's centre, and on an exact tie the earlier item wins.
        /// </summary>
        internal RibbonLayoutItemBase FindClosestLayoutItem(RibbonLayoutItemBase itemToExclude, Type requiredLayoutItemType, Rectangle startingRect, RibbonLayoutItemDirection direction, bool requireSelectable)
        {
            RibbonLayoutItemBase closestMatch = null;

            for (int i = 0, count = this.Items.Count; i < count; i++)
            {
                RibbonLayoutItemBase item = this.Items[i] as RibbonLayoutItemBase;

                if (item != null)
                {
                    // The starting item itself is never a result.
                    if (item == itemToExclude)
                    {
                        item = null;
                    }
                    else if (requiredLayoutItemType == null || requiredLayoutItemType.IsAssignableFrom(item.GetType()))
                    {
                        // With a null required type any item matches, including containers, so in
                        // that case nested containers are returned as items and not searched.
                        bool validItem = true;

                        // when selectable items are required, a tool is only valid
                        // if it is enabled and can be activated
                        //
                        if (requireSelectable && item is RibbonToolLayoutItem &&
                            (!((RibbonToolLayoutItem)item).Tool.EnabledResolved || !((RibbonToolLayoutItem)item).Tool.CanActivate))
                        {
                            validItem = false;
                        }

                        // only valid if it is visible
                        //
                        if (validItem && ((ILayoutItem)item).IsVisible == false)
                            validItem = false;

                        if (validItem)
                        {
                            Rectangle r = item.LastPosition;

                            switch (direction)
                            {
                                case RibbonLayoutItemDirection.Above:
                                    // The candidate must start strictly above the start rectangle
                                    // and overlap it horizontally.
                                    validItem = r.Top < startingRect.Top && RectangleIntersectsWith(r, startingRect, Orientation.Horizontal);
                                    break;
                                case RibbonLayoutItemDirection.Below:
                                    validItem = r.Bottom > startingRect.Bottom && RectangleIntersectsWith(r, startingRect, Orientation.Horizontal);
                                    break;
                                case RibbonLayoutItemDirection.Left:
                                    validItem = r.Left < startingRect.Left && RectangleIntersectsWith(r, startingRect, Orientation.Vertical);
                                    break;
                                case RibbonLayoutItemDirection.Right:
                                    validItem = r.Right > startingRect.Right && RectangleIntersectsWith(r, startingRect, Orientation.Vertical);
                                    break;
                            }
                        }

                        if (!validItem)
                            item = null;
                    }
                    else if (item is RibbonContainerLayoutItem)
                    {
                        // The nested result has already been filtered, so it only needs to be
                        // compared with the current best.
                        item = ((RibbonContainerLayoutItem)item).FindClosestLayoutItem(itemToExclude, requiredLayoutItemType, startingRect, direction, requireSelectable);
                    }
                    else
                        item = null;
                }

                if (item != null)
                {
                    if (closestMatch == null)
                    {
                        closestMatch = item;
                    }
                    else
                    {
                        Rectangle closestMatchRect = closestMatch.LastPosition;
                        Rectangle itemRect = item.LastPosition;

                        bool itemNewIsCloser = false;
                        bool coincide = false;
                        bool coincideX = false;

                        // initially consider only elements which are positioned furthest 
                        // in the direction we are shifting
                        switch (direction)
                        {
                            // Moving up, a larger bottom is nearer. Equal bottoms are settled by
                            // horizontal distance.
                            case RibbonLayoutItemDirection.Above:
                                if (closestMatchRect.Bottom < itemRect.Bottom)
                                    itemNewIsCloser = true;
                                else if (closestMatchRect.Bottom == itemRect.Bottom)
                                    coincide = true;
                                break;
                            // Moving down, a smaller top is nearer.
                            case RibbonLayoutItemDirection.Below:
                                if (closestMatchRect.Top > itemRect.Top)
                                    itemNewIsCloser = true;
                                else if (closestMatchRect.Top == itemRect.Top)
                                    coincide = true;
                                break;
                            // Moving left, a larger left edge is nearer. Equal lefts are settled
                            // by vertical distance.
                            case RibbonLayoutItemDirection.Left:
                                if (closestMatchRect.Left < itemRect.Left)
                                    itemNewIsCloser = true;
                                else if (closestMatchRect.Left == itemRect.Left)
                                    coincideX = true;
                                break;
                            // Moving right, a smaller left edge is nearer.
                            case RibbonLayoutItemDirection.Right:
                                if (closestMatchRect.Left > itemRect.Left)
                                    itemNewIsCloser = true;
                                else if (closestMatchRect.Left == itemRect.Left)
                                    coincideX = true;
                                break;
                        }

                        if (!itemNewIsCloser)
                        {
                            // Compares the nearer edge of each candidate with the centre of the
                            // start rectangle. Example: with the start centred at x 50, an item
                            // spanning 40 to 59 scores 9 and one spanning 60 to 79 scores 10, so
                            // the first is kept. Right - 1 is the last pixel column inside the
                            // item.
                            if (coincide)
                            {
                                // get the x coord to compare to
                                int compareTo = startingRect.Left + startingRect.Width / 2;

                                int newCloser = Math.Min(
                                    Math.Abs(itemRect.Left - compareTo),
                                    Math.Abs(itemRect.Right - 1 - compareTo));

                                int currentCloser = Math.Min(
                                    Math.Abs(closestMatchRect.Left - compareTo),
                                    Math.Abs(closestMatchRect.Right - 1 - compareTo));

                                // A strict comparison, so on an exact tie the item found first
                                // stays.
                                itemNewIsCloser = newCloser < currentCloser;
                            }
                            else if (coincideX)
                            {
                                // get the y coord to compare to
                                int compareTo = startingRect.Top + startingRect.Height / 2;

                                int newCloser = Math.Min(
                                    Math.Abs(itemRect.Top - compareTo),
                                    Math.Abs(itemRect.Bottom - 1 - compareTo));

                                int currentCloser = Math.Min(
                                    Math.Abs(closestMatchRect.Top - compareTo),
                                    Math.Abs(closestMatchRect.Bottom - 1 - compareTo));

                                itemNewIsCloser = newCloser < currentCloser;
                            }
                        }

                        if (itemNewIsCloser)
                            closestMatch = item;
                    }
                }
            }

            return closestMatch;
        }

        internal RibbonToolLayoutItem FindToolLayoutItem(ToolBase tool)
        {
            return this.FindToolLayoutItem(tool, null);
        }

        /// <summary>
        /// Searches depth-first for the tool's layout item. When a queue is given, each container
        /// on the path is enqueued as the search unwinds, so the queue holds the innermost
        /// container first and this container last.
        /// </summary>
        internal RibbonToolLayoutItem FindToolLayoutItem(ToolBase tool, Queue parentQueue)
        {
            for (int i = 0, count = this.Items.Count; i < count; i++)
            {
                RibbonLayoutItemBase layoutItem = (RibbonLayoutItemBase)this.Items[i];
                RibbonToolLayoutItem toolLayoutItem;

                if (layoutItem is RibbonContainerLayoutItem)
                    toolLayoutItem = ((RibbonContainerLayoutItem)layoutItem).FindToolLayoutItem(tool, parentQueue);
                else
                    toolLayoutItem = layoutItem as RibbonToolLayoutItem;

                if (toolLayoutItem != null && tool == toolLayoutItem.Tool)
                {
                    if (parentQueue != null)
                        parentQueue.Enqueue(this);

                    return toolLayoutItem;
                }
            }

            return null;
        }

        /// <summary>
        /// Used to adjust the rect used for positioning.
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        internal virtual Rectangle GetContentRect(Rectangle rect)
        {
            return rect;
        }

        internal RibbonToolLayoutItem GetNextToolLayoutItem(RibbonToolLayoutItem startingItem, bool requireSelectable, bool requireVisible)
        {
            return this.GetToolLayoutItemHelper(ref startingItem, requireSelectable, requireVisible, true);
        }

        internal RibbonToolLayoutItem GetPrevToolLayoutItem(RibbonToolLayoutItem startingItem, bool requireSelectable, bool requireVisible)
        {
            return this.GetToolLayoutItemHelper(ref startingItem, requireSelectable, requireVisible, false);
        }

        /// <summary>
        /// Walks the items in order, or in reverse, descending into containers. Passing
        /// startingItem by ref lets a nested call clear it when it finds the start, so the outer
        /// loops keep going and return the next qualifying item after it. Example: with items A,
        /// [B, C], D, the item after C is D; the item after B is C. A null start returns the first
        /// or last qualifying item, and a start that is never found gives null.
        /// </summary>
        private RibbonToolLayoutItem GetToolLayoutItemHelper(ref RibbonToolLayoutItem startingItem, bool requireSelectable, bool requireVisible, bool forward)
        {
            LayoutItemsCollection items = this.Items;
            int start = forward ? 0 : items.Count - 1;
            int end = forward ? items.Count : -1;
            int increment = forward ? 1 : -1;

            while (start != end)
            {
                ILayoutItem item = items[start];
                RibbonToolLayoutItem toolItem = item as RibbonToolLayoutItem;

                // The index is advanced before any continue, so skipped items cannot stall the
                // loop.
                start += increment;

                if (item is RibbonContainerLayoutItem)
                    toolItem = ((RibbonContainerLayoutItem)item).GetToolLayoutItemHelper(ref startingItem, requireSelectable, requireVisible, forward);

                if (toolItem != null)
                {
                    // The start item itself is never returned; from here on every later item is a
                    // candidate.
                    if (toolItem == startingItem)
                    {
                        // found the item to start on
                        startingItem = null;
                    }
                    else if (startingItem == null)
                    {
                        // The visibility and selectable checks apply only to items after the
                        // start; items before it are passed over regardless.
                        if (requireVisible && !((ILayoutItem)toolItem).IsVisible)
                            continue;

                        if (requireSelectable)
                        {
                            if (!toolItem.Tool.EnabledResolved)
                                continue;

                            if (!toolItem.Tool.CanActivate)
                                continue;
                        }

                        return toolItem;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Marks the items for a rebuild on the next LayoutManager access and drops the layout that
        /// was calculated.
        /// </summary>
        public void InvalidateLayoutItems()
        {
            this.areItemsDirty = true;
            this.InvalidateLayout();
        }

        public void InvalidateLayout()
        {
            this.InvalidateLayout(false);
        }

        /// <summary>
        /// A recursive invalidation also clears the layout of nested containers. Measurements
        /// cached in tool items are untouched; ResetCachedSizes clears those.
        /// </summary>
        public void InvalidateLayout(bool recursive)
        {
            if (this.layoutManager != null)
                this.layoutManager.InvalidateLayout();

            if (recursive)
            {
                for (int i = 0, count = this.Items.Count; i < count; i++)
                {
                    RibbonContainerLayoutItem childContainer = this.Items[i] as RibbonContainerLayoutItem;

                    if (childContainer != null)
                        childContainer.InvalidateLayout(true);
                }
            }
        }

        /// <summary>
        /// Subclasses override this to refill the items with Clear and Add. It runs at most once
        /// per invalidation.
        /// </summary>
        protected virtual void InitializeLayoutItems() { }

        /// <summary>
        /// Stores the rectangle, the parent element, the old children and the clip rectangle, then
        /// runs the layout with this object as the container. Each item then comes back through
        /// PositionItem below, which reads these fields.
        /// </summary>
        internal virtual void LayoutContainer(Rectangle layoutRect, UIElement layoutElement, ArrayList oldElements)
        {
            this.layoutRect = layoutRect;
            this.layoutElement = layoutElement;
            this.layoutOldElements = oldElements;
            // Items whose rectangle falls outside this clip get no element.
            this.layoutClipRect = layoutElement.ClipRect;

            this.LayoutManager.LayoutContainer(this, null);
        }

        /// <summary>
        /// Compares overlap on one axis only by copying the other coordinate of rect2 into rect1.
        /// Example: horizontally, (10,0,20,5) against (25,40,10,1) becomes (10,40,20,5); x 10 to 30
        /// overlaps x 25 to 35, so the result is true whatever the original rows were.
        /// </summary>
        internal static bool RectangleIntersectsWith(Rectangle rect1, Rectangle rect2, Orientation orientation)
        {
            if ( orientation == Orientation.Horizontal )
                rect1.Y = rect2.Y;
            else
                rect1.X = rect2.X;

            return rect1.IntersectsWith(rect2);
        }

        internal void VerifyLayoutItems()
        {
            if (this.areItemsDirty)
            {
                // The flag is cleared before InitializeLayoutItems, so a subclass that reaches
                // LayoutManager during initialization does not start the rebuild again.
                this.areItemsDirty = false;
                this.InitializeLayoutItems();
            }
        }

        #region MinimumSize

        protected override Size MinimumSize
        {
            get { return LayoutContainerCalcSize.CalcMinimumSize(this.LayoutManager, this.Bounds); }
        }

        #endregion // MinimumSize

        #region PreferredSize

        protected override Size PreferredSize
        {
            get { return LayoutContainerCalcSize.CalcPreferredSize(this.LayoutManager, this.Bounds); }
        }

        #endregion // PreferredSize

        #region ResetMinimumSize

        /// <summary>
        /// Resets the direct children only. Nested containers pass the reset on to their own
        /// children in turn.
        /// </summary>
        protected internal override void ResetCachedSizes()
        {
            for (int i = 0, count = this.Items.Count; i < count; i++)
            {
                RibbonLayoutItemBase itemLayoutItem = this.Items[i] as RibbonLayoutItemBase;

                if (itemLayoutItem != null)
                    itemLayoutItem.ResetCachedSizes();
            }
        }

        #endregion // ResetMinimumSize

        #region PositionLayoutContainer

        /// <summary>
        /// Positions items without creating elements. CalculateItemPositions uses it so that
        /// navigation can work from LastPosition.
        /// </summary>
        private class PositionLayoutContainer : ILayoutContainer
        {
            private static PositionLayoutContainer instance;

            static PositionLayoutContainer()
            {
                PositionLayoutContainer.instance = new PositionLayoutContainer();
            }

            private PositionLayoutContainer()
            {
            }

            internal static ILayoutContainer Instance { get { return PositionLayoutContainer.instance; } }

            #region ILayoutContainer Members

            /// <summary>
            /// The context is the container being laid out, and its bounds are the content area of
            /// the rectangle it was last given.
            /// </summary>
            Rectangle ILayoutContainer.GetBounds(object containerContext)
            {
                RibbonContainerLayoutItem container = containerContext as RibbonContainerLayoutItem;
                return container.GetContentRect(container.LastPosition);
            }

            void ILayoutContainer.PositionItem(ILayoutItem item, Rectangle rect, object containerContext)
            {
                RibbonLayoutItemBase itemInfo = item as RibbonLayoutItemBase;

                if (itemInfo != null)
                    itemInfo.LastPosition = rect;

                // Nested containers are laid out within the rectangle just recorded, but group
                // layout items are not descended into here.
                if (itemInfo is RibbonContainerLayoutItem && ((itemInfo is RibbonGroupLayoutItem) == false))
                    ((RibbonContainerLayoutItem)itemInfo).LayoutManager.LayoutContainer(this, itemInfo);
            }

            #endregion
        }

        #endregion // PositionLayoutContainer

        #region ILayoutContainer Members

        /// <summary>
        /// Uses the rectangle passed to LayoutContainer.
        /// </summary>
        Rectangle ILayoutContainer.GetBounds(object containerContext)
        {
            return this.layoutRect;
        }

        void ILayoutContainer.PositionItem(ILayoutItem item, Rectangle rect, object containerContext)
        {
            // In a button group made only of buttons, every item except the last is widened by one
            // pixel.
            if (this is ButtonGroupLayoutItem &&
                    ((ButtonGroupLayoutItem)this).HasOnlyButtons &&
                    item != this.Items[this.Items.Count - 1])
            {
                rect.Width += 1;
            }

            // The position is recorded before the clip test, so navigation still has rectangles
            // for items that are scrolled out of view.
            if (item is RibbonLayoutItemBase)
                ((RibbonLayoutItemBase)item).LastPosition = rect;

            if (!this.layoutClipRect.IntersectsWith(rect))
            {
                // in the case of a group we want to release its elements when it is
                // scrolled out of view
                //
                RibbonGroupLayoutItem group = item as RibbonGroupLayoutItem;
                if (group != null)
                    group.OnLayoutItemOutOfView();

                return;
            }

            if (item is RibbonToolLayoutItem)
            {
                RibbonToolLayoutItem actualItem = (RibbonToolLayoutItem)item;
                ToolBase tool = actualItem.Tool;

                // Reuses an old child of the tool's element type with the tool as context; the
                // tool then builds or updates the element and may return null, in which case
                // nothing is added.
                UIElement element = RibbonGroupUIElement.ExtractExistingElement(this.layoutOldElements, tool.GetRibbonToolUIElementType(), tool);
                element = tool.GetRibbonToolUIElement(this.layoutElement, element, tool.DrawAsActive, tool.IsPressed);

                if (element != null)
                {
                    element.Enabled = tool.EnabledResolved;
                    element.Rect = rect;
                    this.layoutElement.ChildElements.Add(element);
                }
            }
            else if (item is RibbonToolSeparatorLayoutItem)
            {
                // Separators have no context, so any old separator element can be reused.
                UIElement seperatorElement = RibbonGroupUIElement.ExtractExistingElement(this.layoutOldElements, typeof(RibbonToolSeparatorUIElement), null);

                if (seperatorElement == null)
                    seperatorElement = new RibbonToolSeparatorUIElement(this.layoutElement);

                seperatorElement.Rect = rect;
                this.layoutElement.ChildElements.Add(seperatorElement);
            }
            else if (item is RibbonGroupLayoutItem)
            {
                UIElement parent = this.layoutElement;
                RibbonGroupLayoutItem groupItem = (RibbonGroupLayoutItem)item;
                RibbonGroup group = groupItem.Group;

                UIElement groupElement;

                // A collapsed group is shown as a button element and an expanded one as a
                // RibbonGroupUIElement, each looked up by type with the group as context so the
                // other kind is never reused for it.
                if (groupItem.IsCollapsed)
                {
                    groupElement = RibbonGroupUIElement.ExtractExistingElement(this.layoutOldElements, typeof(RibbonGroupButtonUIElement), group);

                    if (groupElement == null)
                        groupElement = new RibbonGroupButtonUIElement(parent, group);
                }
                else
                {
                    groupElement = RibbonGroupUIElement.ExtractExistingElement(this.layoutOldElements, typeof(RibbonGroupUIElement), group);

                    if (groupElement == null)
                        groupElement = new RibbonGroupUIElement(parent, group);
                }

                groupElement.Rect = rect;
                parent.ChildElements.Add(groupElement);
            }
            else if (item is RibbonTabPageLayoutItem)
            {
                // no-op
            }
            else if (item is ButtonGroupLayoutItem)
            {
                ButtonGroupLayoutItem actualItem = (ButtonGroupLayoutItem)item;
                RibbonButtonGroupUIElement buttonGroupElement = RibbonGroupUIElement.ExtractExistingElement(this.layoutOldElements, typeof(RibbonButtonGroupUIElement), actualItem.ButtonGroup) as RibbonButtonGroupUIElement;

                if (buttonGroupElement == null)
                {
                    buttonGroupElement = new RibbonButtonGroupUIElement(this.layoutElement, (ButtonGroupLayoutItem)item);
                }
                else
                    buttonGroupElement.Initialize(actualItem);

                buttonGroupElement.Rect = rect;
                this.layoutElement.ChildElements.Add(buttonGroupElement);
            }
            else if (item is RibbonContainerLayoutItem)
            {
                ((RibbonContainerLayoutItem)item).LayoutContainer(rect, this.layoutElement, this.layoutOldElements);
            }
            else if ( item is NewRibbonGroupLayoutItem )
            {
                // The design-time add-group button is reused when one exists, and its text, style
                // and alignment are set again on every pass.
                UltraWinToolbars.Design.NewRibbonGroupButtonUIElement element = RibbonGroupUIElement.ExtractExistingElement( this.layoutOldElements, typeof(UltraWinToolbars.Design.NewRibbonGroupButtonUIElement), null ) as UltraWinToolbars.Design.NewRibbonGroupButtonUIElement;

				if ( element == null )
                    element = new UltraWinToolbars.Design.NewRibbonGroupButtonUIElement(this.layoutElement, ((NewRibbonGroupLayoutItem)item).Tab);
                else
                    element.Initialize(((NewRibbonGroupLayoutItem)item).Tab);

                element.ImageAndTextElement.Text = Infragistics.Shared.SR.GetString( "AddRibbonGroupButtonCaption" );
                element.Style = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
                element.ImageAndTextElement.UseTextPlacement = false;
                element.ImageAndTextElement.TextHAlign = Infragistics.Win.HAlign.Center;
                element.ImageAndTextElement.TextVAlign = Infragistics.Win.VAlign.Middle;
                element.ImageAndTextElement.ImageHAlign = Infragistics.Win.HAlign.Left;
                element.ImageAndTextElement.ImageVAlign = Infragistics.Win.VAlign.Middle;
                element.ButtonState |= UIElementButtonState.ForceFlat;
                element.ImageAndTextElement.MultiLine = true;
                element.ImageAndTextElement.WrapText = true;
                element.Rect = rect;
                this.layoutElement.ChildElements.Add(element);
            }
        }

        #endregion
    }

    #endregion // RibbonContainerLayoutItem
}
