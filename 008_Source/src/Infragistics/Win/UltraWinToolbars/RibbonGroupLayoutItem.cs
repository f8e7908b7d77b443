/*
 * Arranges the tools of one ribbon group into nested grid-bag layout items, and reports the
 * group's sizes, navigation end points and key tip rows from that arrangement.
 * InitializeLayoutItems sorts the group's tools with LayoutToolComparer and rebuilds the item tree
 * with one of two builders. The vertical builder stacks tools into columns of up to three rows.
 * The horizontal builder puts Large-preferring tools in a leading vertical block and packs the
 * rest into up to two or three rows. DirtyLayoutIfNecessary invalidates the items when the
 * manager's ToolLayoutVersion moves, and both ToolSize and LayoutContainer run it first. A
 * collapsed group keeps no child items and is measured as one large caption button.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.Collections;
    using System.Drawing;

    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.Layout;
    using Infragistics.Win.UltraWinToolbars.Design;

    /// <summary>
    /// A layout item representing a ribbon group.
    /// </summary>
    internal class RibbonGroupLayoutItem : RibbonContainerLayoutItem, Infragistics.Win.AppStyling.IRoleStateContext
    {
        #region Fields

        /// <summary>
        /// The margin between tools laid out horizontally in a ribbon group.
        /// </summary>
        private const int IntraHorizontalToolItemSpacing = 3;

        /// <summary>
        /// Maximum number of small tools stacked in one column of the vertical layout. It is also
        /// the row count the horizontal packer aims for in phases up to Compressed, and the span
        /// given to a lone centred tool.
        /// </summary>
        private const int MaxToolsInVerticalColumn = 3;

        /// <summary>
        /// The ribbon group whose tools this item lays out; every size, layout and navigation query
        /// reads through it.
        /// </summary>
        private RibbonGroup group;
        /// <summary>
        /// Raw collapsed flag stored by SetIsCollapsed; IsCollapsed combines it with the layout
        /// phase and the group's CanCollapse setting before it takes effect.
        /// </summary>
        private bool isCollapsed;
        /// <summary>
        /// Current ribbon layout phase. It decides whether separators are shown, how many rows the
        /// horizontal packer fills and whether shrunken Large-preferring tools start their own
        /// column.
        /// </summary>
        private RibbonLayoutPhase layoutPhase = RibbonLayoutPhase.PreferredSize;
        /// <summary>
        /// ToolLayoutVersion seen at the last invalidation, -1 before any and whenever the group
        /// had no manager; DirtyLayoutIfNecessary compares the manager's version against it.
        /// </summary>
        private int layoutMetricsVersion = -1;

        /// <summary>
        /// One row of a candidate packing in the horizontal layout: Count entries of the
        /// container's item list starting at StartIndex, and the summed column width of the entries
        /// kept in the row.
        /// </summary>
        private struct ItemRow
        {
            public int StartIndex;
            public int Count;
            public int Width;
            public ItemRow(int startIndex, int count, int width)
            {
                this.StartIndex = startIndex;
                this.Count = count;
                this.Width = width;
            }
        }

        /// <summary>
        /// One candidate packing strategy, with a row slot for each row being filled; the last slot
        /// always takes whatever the earlier rows left.
        /// </summary>
        private struct ItemRowGrouping
        {
            public ItemRow[] Rows;

            internal ItemRowGrouping(int rowCount)
            {
                this.Rows = new ItemRow[rowCount];
            }
        }

        #endregion //Fields

        #region Constructor

        /// <summary>
        /// Initializes an instance of the RibbonGroupLayoutItem class.
        /// </summary>
        internal RibbonGroupLayoutItem(RibbonGroup group) : base(System.Windows.Forms.Orientation.Vertical)
        {
            // Only the group is stored here; child items are built later by InitializeLayoutItems
            // from the group's tools.
            this.group = group;
        }

        #endregion //Constructor

        #region Methods

        #region GetContentRect

        /// <summary>
        /// Shrinks the group's bounds to the tool area by removing the border on all four sides and
        /// the default caption height from the height, leaving the caption space below. For
        /// example, a 100 x 80 rectangle at (0, 0) with 1-pixel borders and a 20-pixel caption
        /// yields (1, 1, 98, 58).
        /// </summary>
        internal override System.Drawing.Rectangle GetContentRect(Rectangle rect)
        {
            UIElementBorderWidths borderWidths = this.Group.Ribbon.GetGroupBorderWidths();

            rect.X += borderWidths.Left;
            rect.Width -= borderWidths.Left + borderWidths.Right;
            rect.Y += borderWidths.Top;
            rect.Height -= borderWidths.Bottom + borderWidths.Top;
            rect.Height -= this.group.Ribbon.Metrics.DefaultGroupCaptionHeight;
            return rect;
        }

        #endregion //GetContentRect

        #region IsVisible

        protected override bool IsVisible
        {
            get { return this.group.VisibleResolved; }
        }

        #endregion //IsVisible

        #region InitializeLayoutItems

        /// <summary>
        /// Builds the array handed to the builders: the group's tools followed by the new-tool
        /// placeholder when one exists, which makes the array one slot longer.
        /// </summary>
        protected override void InitializeLayoutItems()
        {
            int count = this.group.Tools.Count;

            if (null != this.group.Tools.NewToolPlaceHolder)
                count++;

            ToolBase[] tools = new ToolBase[count];

            this.group.Tools.CopyTo(tools, 0);

            // The placeholder takes the slot after the copied tools; the comparer also keeps it
            // last when the builders sort the array.
            if (this.group.Tools.NewToolPlaceHolder != null)
                tools[count - 1] = this.group.Tools.NewToolPlaceHolder;

            // A collapsed group, or one without tools, keeps no child items; otherwise the group's
            // layout direction picks the builder and the resolved alignment is passed along.
            if (tools.Length > 0 && this.IsCollapsed == false)
            {
                if (this.group.LayoutDirection == RibbonGroupToolLayoutDirection.Vertical)
                    InitializeLayoutItemsVertical(this, tools, this.layoutPhase, this.Group.LayoutAlignmentResolved);
                else
                    RibbonGroupLayoutItem.InitializeLayoutItemsHorizontal(this, tools, this.layoutPhase, this.Group.LayoutAlignmentResolved);
            }
            else
                this.Items.Clear();
        }

        #endregion //InitializeLayoutItems

        #region LayoutContainer

        internal override void LayoutContainer(Rectangle layoutRect, Infragistics.Win.UIElement layoutElement, ArrayList oldElements)
        {
            // The version check runs before the base layout, so items left from an older
            // ToolLayoutVersion are invalidated rather than positioned.
            this.DirtyLayoutIfNecessary();

            base.LayoutContainer(layoutRect, layoutElement, oldElements);
        }

        #endregion //LayoutContainer

        #region MinimumSize

        protected override System.Drawing.Size MinimumSize
        {
            get
            {
                // An expanded group's minimum is its tool size plus borders and default caption
                // height, without the caption width and tool area height floor that PreferredSize
                // adds. A collapsed group cannot shrink below its collapsed button, so both sizes
                // are equal then.
                if (this.IsCollapsed == false)
                {
                    System.Drawing.Size toolSize = this.ToolSize;
                    Ribbon ribbon = this.group.Ribbon;
                    // Without a ribbon the caption height is 0 and default border widths are used,
                    // leaving only the tool size.
                    int captionHeight = ribbon != null ? ribbon.Metrics.DefaultGroupCaptionHeight : 0;
                    UIElementBorderWidths borderWidths = ribbon != null ? ribbon.GetGroupBorderWidths() : new UIElementBorderWidths();
                    int width = toolSize.Width + borderWidths.Left + borderWidths.Right;
                    int height = toolSize.Height + captionHeight + borderWidths.Bottom + borderWidths.Top;
                    return new System.Drawing.Size(width, height);
                }
                else 
                    return this.PreferredSize;
            }
        }

        #endregion //MinimumSize

        #region PreferredSize

        /// <summary>
        /// Expanded groups are measured from their child items plus caption and borders; collapsed
        /// groups are measured as a single large button showing the caption.
        /// </summary>
        protected override System.Drawing.Size PreferredSize
        {
            get
            {
                // Expanded: width is the wider of tools and caption plus the left and right
                // borders. Height is the tools' height raised to the ribbon's tool area height,
                // plus caption and borders. For example, tools of 120 x 60, a 90 x 18 caption,
                // 2-pixel borders and a tool area height of 66 give 124 x 88.
                if (this.IsCollapsed == false)
                {
                    // Determine the size of the content region of the group.
                    System.Drawing.Size size = this.ToolSize;

                    // Determine size for caption area of the group.
                    System.Drawing.Size captionSize = this.group.CaptionSize;


                    // Get a reference to the Ribbon control.
                    Ribbon ribbon = this.group.Ribbon;

                    // Get the border widths of the group element.
                    UIElementBorderWidths borderWidths = ribbon != null ? ribbon.GetGroupBorderWidths() : new UIElementBorderWidths();

                    // Determine the overall width of the group
                    int width = System.Math.Max(size.Width, captionSize.Width) + borderWidths.Left + borderWidths.Right;

                    // The floor keeps a group with short tools at least as tall as the ribbon's
                    // tool area.
                    if (ribbon != null)
                        size.Height = System.Math.Max(size.Height, ribbon.Metrics.GroupToolAreaHeight);

                    // Determine the overall height of the group
                    int height = size.Height + captionSize.Height + borderWidths.Bottom + borderWidths.Top;

                    // Return the overall width of the group.
                    return new System.Drawing.Size(width, height);
                }
                else
                {
                    RibbonGroup ribbonGroup = this.Group;
                    Ribbon ribbon = ribbonGroup.Ribbon;
                    string caption = ribbonGroup.Caption;
                    System.Drawing.Size imageSize = ribbon.ToolbarsManager.ImageSizeLarge;

                    // Starting size of 50 by the tool area height, replaced below by the computed
                    // button size once the text cache has been built.
                    System.Drawing.Size result = new System.Drawing.Size(50, ribbon.Metrics.GroupToolAreaHeight);

                    System.Drawing.Font font = null;
                    System.Windows.Forms.Control container = ribbon.RibbonContainer;
                    // The caption font falls back to the ribbon container's font, or to the
                    // default control font when the ribbon has no container.
                    System.Drawing.Font defaultFont = container != null ? container.Font : System.Windows.Forms.Control.DefaultFont;

                    ToolBase.LargeRibbonButtonTextInfoCache buttonCache = null;
                    // A cached Graphics is borrowed for text measurement and must be handed back
                    // in the finally block, even if measuring throws.
                    System.Drawing.Graphics graphics = Infragistics.Win.DrawUtility.GetCachedGraphics(ribbon.RibbonContainer);

                    try
                    {
                        AppearanceData appearanceData = new AppearanceData();
                        AppearancePropFlags flags = AppearancePropFlags.AllRender | AppearancePropFlags.Image;

                        // The group's normal-state button appearance supplies the font used to
                        // measure the caption.
                        ribbonGroup.ResolveButtonAppearance(UIElementButtonState.Normal, ref appearanceData, ref flags);

                        // When the appearance gives no font, the default font is used as is, which
                        // the disposal check below relies on.
                        font = appearanceData.CreateFont(defaultFont);

                        if (font == null)
                            font = defaultFont;

                        System.Drawing.Size dropDownButtonArrowSize = ribbon.ToolbarsManager.GetArrowBitmap(ArrowUIElement.ArrowOrientation.Down, ArrowUIElement.ArrowSize.Small).Size;

                        buttonCache = new ToolBase.LargeRibbonButtonTextInfoCache(caption, imageSize, graphics, font, dropDownButtonArrowSize);

                        // The cache is also stored on the group, so reading this size replaces the
                        // group's LargeRibbonButtonTextInfo as a side effect.
                        ribbonGroup.LargeRibbonButtonTextInfo = buttonCache;
                    }
                    finally
                    {
                        if (graphics != null)
                            DrawUtility.ReleaseCachedGraphics(graphics);

                        // Only a font created from the appearance is disposed; the default font
                        // belongs to the container or the framework and must stay alive.
                        if (font != null && font != defaultFont)
                            font.Dispose();
                    }

                    
                    if (buttonCache != null)
                    {
                        System.Drawing.Size textSize = buttonCache.TotalTextSize;
                        System.Drawing.Size buttonPadding = textSize;

                        // The size comes from ButtonTool's helper with the text below the large
                        // image, the ribbon's collapsed-group button style and the manager's
                        // shadow-space setting. The measured text size is passed as both text size
                        // and padding.
                        result = ButtonTool.CalculateLogicalSizeOfToolInstanceHelper(
                            imageSize,
                            textSize,
                            TextPlacement.BelowImage,
                            buttonPadding,
                            ribbon.Metrics.CollapsedRibbonGroupButtonStyle,
                            ribbon.ToolbarsManager.ShouldToolImagesReserveShadowSpace);
                    }

                    return result;
                }
            }
        }

        #endregion //PreferredSize

        #region ToString

        public override string ToString()
        {
            return "Group:" + this.group.ToString();
        }

        #endregion //ToString

        #endregion //Methods

        #region Properties

        #region Public Properties

        #region Group

        /// <summary>
        /// Active while the active tool of the toolbars manager is one of the group's tools.
        /// </summary>
        Infragistics.Win.AppStyling.RoleState Infragistics.Win.AppStyling.IRoleStateContext.RoleState
        {
            get
            {
                // With no manager or no active tool, the state is None.
                UltraToolbarsManager manager = this.group.ToolbarsManager;
                ToolBase activeTool = null != manager ? manager.ActiveTool : null;

                return null != activeTool && activeTool.OwnerIsRibbonGroup && activeTool.OwningRibbonGroup == this.group
                    ? Infragistics.Win.AppStyling.RoleState.Active
                    : Infragistics.Win.AppStyling.RoleState.None;
            }
        }

        /// <summary>
        /// Returns the <see cref="RibbonGroup"/> associated with this layout item.
        /// </summary>
        public RibbonGroup Group
        {
            get { return this.group; }
        }

        #endregion //Group

        #endregion //Public Properties

        #region Internal Properties

        /// <summary>
        /// True only when SetIsCollapsed set the flag, the phase value is no greater than
        /// Collapsed, and the group's settings allow collapsing. A later phase or CanCollapse false
        /// keeps the group expanded whatever the flag says.
        /// </summary>
        internal bool IsCollapsed
        {
            get 
            { 
                return this.isCollapsed
                    && this.layoutPhase <= RibbonLayoutPhase.Collapsed 
                    && this.group.SettingsResolved.CanCollapse; 
            }
        }

        /// <summary>
        /// The setter only stores the phase and does not invalidate the items, so a new phase shows
        /// in the item tree once the items are next rebuilt.
        /// </summary>
        internal RibbonLayoutPhase LayoutPhase
        {
            get
            {
                return this.layoutPhase;
            }
            set
            {
                if (value != this.layoutPhase)
                {
                    this.layoutPhase = value;
                }
            }
        }

        /// <summary>
        /// Size the child items prefer before borders and caption are added; stale items are
        /// dropped against the manager's ToolLayoutVersion first.
        /// </summary>
        internal System.Drawing.Size ToolSize
        {
            get
            {
                this.DirtyLayoutIfNecessary();

                return base.PreferredSize;
            }
        }

        /// <summary>
        /// Invalidates the child items whenever the manager's ToolLayoutVersion differs from the
        /// cached one; with no manager it invalidates on every call and caches -1. For example, a
        /// cached 4 and a manager version of 5 invalidate once and cache 5, so later calls do
        /// nothing until the version moves again.
        /// </summary>
        private void DirtyLayoutIfNecessary()
        {
            UltraToolbarsManager manager = this.group.ToolbarsManager;

            if (manager == null || manager.ToolLayoutVersion != this.layoutMetricsVersion)
            {
                this.layoutMetricsVersion = manager != null ? manager.ToolLayoutVersion : -1;
                this.InvalidateLayoutItems();
            }
        }

        #endregion //Internal Properties

        #endregion //Properties

        #region Internal Methods

        #region GetFirstActivatableItem

        /// <summary>
        /// A collapsed group is reached only through its drop-down button. Otherwise the result is
        /// the first tool found from the start, and only when no tool qualifies, the dialog box
        /// launcher if requested and activatable; null when nothing qualifies.
        /// </summary>
        internal RibbonItem GetFirstActivatableItem(bool includeDialogBoxLauncher)
        {
            if (this.IsCollapsed)
                return new RibbonItem(RibbonItemType.RibbonGroupDropDownButton, this.group);

            RibbonToolLayoutItem toolItem = this.GetNextToolLayoutItem(null, true, true);
            if (toolItem != null)
                return new RibbonItem(RibbonItemType.RibbonTool, toolItem.Tool);

            if (includeDialogBoxLauncher && this.Group.IsDialogBoxLauncherActivatable)
                return new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, this.Group);

            return null;
        }

        #endregion //GetFirstActivatableItem

        #region GetLastActivatableItem

        /// <summary>
        /// Mirror of GetFirstActivatableItem. The dialog box launcher is checked before the tools
        /// because the forward order reaches it last; then the last tool is found searching
        /// backwards from the end.
        /// </summary>
        internal RibbonItem GetLastActivatableItem(bool includeDialogBoxLauncher)
        {
            if (this.IsCollapsed)
                return new RibbonItem(RibbonItemType.RibbonGroupDropDownButton, this.group);

            if (includeDialogBoxLauncher && this.Group.IsDialogBoxLauncherActivatable)
                return new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, this.Group);

            RibbonToolLayoutItem toolItem = this.GetPrevToolLayoutItem(null, true, true);
            if (toolItem != null)
                return new RibbonItem(RibbonItemType.RibbonTool, toolItem.Tool);


            return null;
        }

        #endregion //GetLastActivatableItem

        #region GetKeyTipToolRowNumber

        /// <summary>
        /// Maps a tool to row 0, 1 or 2 of a three-row column, using the constraints the builders
        /// and AlignVerticalLayoutItems gave its layout item; 0 when the tool has no layout item.
        /// </summary>
        internal int GetKeyTipToolRowNumber(ToolBase tool)
        {
            this.VerifyLayoutItems();

            System.Collections.Queue itemQueue = new System.Collections.Queue();
            // FindToolLayoutItem also fills itemQueue; the code below treats the first dequeued
            // entry as the item's direct container and later entries as further ancestors.
            RibbonToolLayoutItem item = this.FindToolLayoutItem(tool, itemQueue);

            int rowNumber = 0;

            if (item != null)
            {
                // A tool currently shown at Large size gets row 2 whatever its position.
                if (ToolBase.RibbonToolSizeInfo.Large.Equals(item.Tool.CurrentToolSizeInfo))
                {
                    rowNumber = 2;
                }
                else
                {
                    RibbonLayoutItemBase currentItem = item;
                    RibbonContainerLayoutItem parent = itemQueue.Dequeue() as RibbonContainerLayoutItem;

                    // A SpanY of three is set by AlignVerticalLayoutItems when centring a lone
                    // small tool, which places it on the middle row.
                    if (item.Constraint.SpanY == RibbonGroupLayoutItem.MaxToolsInVerticalColumn)
                    {
                        rowNumber = 1;
                    }
                    else if (item.Constraint.OriginY == (RibbonGroupLayoutItem.MaxToolsInVerticalColumn - 1))
                    {
                        // OriginY 2 is a column's last row, reached by a third stacked tool or by
                        // Far alignment shifting tools down.
                        rowNumber = 2;
                    }
                    else
                    {
                        // Walk up the container chain until we find the vertically laid out container
                        while (parent != null && parent.LayoutOrientation == System.Windows.Forms.Orientation.Horizontal)
                        {
                            // Horizontal containers, such as the rows built by the horizontal
                            // builder, are stepped over so currentItem ends up as the entry
                            // sitting directly in the vertical container.
                            currentItem = parent;
                            parent = itemQueue.Dequeue() as RibbonContainerLayoutItem;
                        }

                        if (parent != null)
                        {
                            // These start values are replaced by any real OriginY; maxYOrigin
                            // stays negative when no sibling in the column has a non-negative
                            // OriginY.
                            int minYOrigin = int.MaxValue;
                            int maxYOrigin = int.MinValue;

                            // First compute min and max values
                            int calculatedOriginY;
                            int tempRowNumber = 0;

                            // Scans the siblings sharing currentItem's OriginX, that is the same
                            // column. It takes the lowest and highest OriginY over all of them but
                            // counts only tool and container entries, so placeholders do not add
                            // rows.
                            for (int i = 0, count = parent.Items.Count; i < count; i++)
                            {
                                RibbonLayoutItemBase currentLayoutItem = parent.Items[i] as RibbonLayoutItemBase;

                                if (currentLayoutItem.Constraint.OriginX == currentItem.Constraint.OriginX)
                                {
                                    maxYOrigin = System.Math.Max(currentLayoutItem.Constraint.OriginY, maxYOrigin);
                                    minYOrigin = System.Math.Min(currentLayoutItem.Constraint.OriginY, minYOrigin);

                                    if (currentLayoutItem is RibbonContainerLayoutItem ||
                                        currentLayoutItem is RibbonToolLayoutItem)
                                    {
                                        tempRowNumber++;
                                    }
                                }
                            }

                            // With no non-negative OriginY in the column, the position becomes the
                            // number of tool and container entries ahead of currentItem in the
                            // parent's order, and the range becomes 0 to count - 1. For example,
                            // an entry preceded by one row container gets position 1.
                            if (maxYOrigin < 0)
                            {
                                calculatedOriginY = 0;
                                minYOrigin = 0;
                                maxYOrigin = tempRowNumber - 1;

                                for (int i = 0, count = parent.Items.Count; i < count; i++)
                                {
                                    RibbonLayoutItemBase currentLayoutItem = parent.Items[i] as RibbonLayoutItemBase;

                                    if (currentLayoutItem is RibbonContainerLayoutItem ||
                                        currentLayoutItem is RibbonToolLayoutItem)
                                    {
                                        if ((object)currentLayoutItem == (object)currentItem)
                                            break;

                                        calculatedOriginY++;
                                    }
                                }
                            }
                            else
                            {
                                calculatedOriginY = currentItem.Constraint.OriginY;
                            }

                            // A column with three counted entries uses the position directly as
                            // the row.
                            if (tempRowNumber == 3)
                            {
                                rowNumber = calculatedOriginY;
                            }
                            else
                            {
                                // Only vertical groups use their alignment; horizontal groups are
                                // read as Center. Near: first entry row 0, others 1. Center: a
                                // lone entry 1, the last 2, others 0. Far: the last 2, others 1.
                                // For example, a horizontal group with two rows gives its top row
                                // 0 and bottom row 2.
                                RibbonGroupLayoutAlignment alignment = this.Group.LayoutDirection == RibbonGroupToolLayoutDirection.Vertical ? this.Group.LayoutAlignmentResolved : RibbonGroupLayoutAlignment.Center;

                                switch (alignment)
                                {
                                    case RibbonGroupLayoutAlignment.Near:
                                        if (calculatedOriginY == minYOrigin)
                                            rowNumber = 0;
                                        else
                                            rowNumber = 1;
                                        break;
                                    case RibbonGroupLayoutAlignment.Center:
                                        if (tempRowNumber == 1)
                                            rowNumber = 1;
                                        else if (calculatedOriginY == maxYOrigin)
                                            rowNumber = 2;
                                        else
                                            rowNumber = 0;

                                        break;
                                    case RibbonGroupLayoutAlignment.Far:
                                        if (calculatedOriginY == maxYOrigin)
                                            rowNumber = 2;
                                        else
                                            rowNumber = 1;
                                        break;
                                    // Any other alignment leaves the row at 0.
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }

            return rowNumber;
        }

        #endregion //GetKeyTipToolRowNumber

        #region InitializeLayoutItemsHorizontal
        /// <summary>
        /// Builds the horizontal arrangement. Large-preferring tools go into a vertical block at
        /// column 0, followed by an optional separator column. The remaining tools are packed into
        /// up to two or three horizontal rows, choosing the split whose widest row is narrowest,
        /// with vertical fill placeholders around and between the rows.
        /// </summary>
        private static void InitializeLayoutItemsHorizontal(RibbonContainerLayoutItem container, ToolBase[] tools, RibbonLayoutPhase layoutPhase, RibbonGroupLayoutAlignment alignment)
        {
            // The array is sorted in place so Large-preferring tools come first and button group
            // members sit together; everything from largeToolInstanceIndex on forms the packed
            // part.
            System.Array.Sort(tools, RibbonGroupLayoutItem.LayoutToolComparer.Horizontal);

            int columnNumber = 0;
            int buttonCount = 0;
            // Separators are only added in phases after Wrapped.
            bool visibleSeparatorItems = layoutPhase > RibbonLayoutPhase.Wrapped;

            Hashtable oldLayoutItems = new Hashtable();
            // Existing items are gathered before the container is emptied, so both builders can
            // look them up by tool and reuse them instead of creating new ones.
            container.AddLayoutItems(oldLayoutItems);
            container.Items.Clear();

            // Find LargeSize ToolInfo index
            int largeToolInstanceIndex = -1;
            int lastSmallToolInstanceIndex = -1;

            int i;
            // largeToolInstanceIndex receives the first visible tool whose preferred size is not
            // Large, and lastSmallToolInstanceIndex the first visible Large-preferring tool before
            // it; either stays -1 when none exists. For example, sorted tools L1, L2, S1, S2 give
            // 0 and 2.
            for (i = 0; i < tools.Length; i++)
            {
                ToolBase instance = tools[i];

                if (instance.IsVisibleOnRibbonGroup)
                {
                    if (!ToolBase.RibbonToolSizeInfo.Large.Equals(instance.PreferredRibbonToolSizeInfoResolved))
                    {
                        largeToolInstanceIndex = i;
                        break;
                    }

                    if (lastSmallToolInstanceIndex < 0)
                    {
                        lastSmallToolInstanceIndex = i;
                    }
                }
            }

            // Layout all button tool instances
            if (largeToolInstanceIndex >= 0)
            {
                for (i = largeToolInstanceIndex; i < tools.Length; i++)
                {
                    // Set up instance
                    ToolBase instance = tools[i];

                    // Tools hidden by their resolved visibility are skipped and take no column.
                    if (false == instance.VisibleResolved)
                    {
                        continue;
                    }

                    // Check IsFirstInGroup and add a vertical separator.
                    if (visibleSeparatorItems &&
                        instance.IsFirstInGroupResolved &&
                        buttonCount > 0)
                    {
                        // A separator takes its own column ahead of a tool that starts a new
                        // group, but never ahead of the first laid-out item.
                        RibbonToolSeparatorLayoutItem itemSep = new RibbonToolSeparatorLayoutItem();

                        itemSep.Constraint.OriginX = columnNumber;

                        columnNumber++;
                        container.Add(itemSep);
                    }

                    // get layout item from old collection or create a new one
                    RibbonLayoutItemBase itemBase;
                    if (instance.HasInstanceProps &&
                        instance.InstanceProps.ShouldSerializeButtonGroup())
                    {
                        // A tool with a button group takes the following members into one
                        // ButtonGroupLayoutItem; the out parameter moves i past them.
                        itemBase = ButtonGroupLayoutItem.CreateButtonGroupLayoutItem(tools, i, oldLayoutItems, out i);

                        // Since the step above increments the index passed to it, decrement it by one here
                        // so the next time this method loop is hit it will start at the correct index.
                        i--;
                    }
                    else
                    {
                        // Reuses this tool's item from the previous build when one exists.
                        itemBase = oldLayoutItems[instance] as RibbonToolLayoutItem;
                        if (itemBase == null)
                        {
                            itemBase = new RibbonToolLayoutItem(instance);
                        }
                    }

                    // Set layout item constraints
                    GridBagConstraint constraint = itemBase.Constraint;
                    // Reset clears any constraint from an earlier build before the item gets its
                    // own column, a centre anchor and a right gap of
                    // IntraHorizontalToolItemSpacing.
                    constraint.Reset();
                    constraint.OriginX = columnNumber;
                    constraint.Anchor = AnchorType.Center;
                    constraint.Insets.Right = RibbonGroupLayoutItem.IntraHorizontalToolItemSpacing;

                    // Add the new ButtonLayoutItem to the group layout item container.
                    container.Add(itemBase);

                    columnNumber++;
                    buttonCount++;
                }
            }

            // Remove right inset from last button layout item
            if (container.Items.Count > 0)
            {
                // The last item has no neighbour on its right, so its gap is removed before the
                // container's widths are measured below.
                RibbonLayoutItemBase lastItem = container.Items[container.Items.Count - 1] as RibbonLayoutItemBase;
                lastItem.Constraint.Insets.Right = 0;
            }

            // Perform a simple heuristic to evaluate the best row packing layout for small layout items
            int dimensionCount = layoutPhase > RibbonLayoutPhase.Compressed
                ? 2 // preferred and wrapped
                : RibbonGroupLayoutItem.MaxToolsInVerticalColumn;

            // At most two rows after the Compressed phase, otherwise up to three, and never more
            // than the laid-out items; separators are not counted. For example, 5 items after
            // Compressed give 2 rows, and a single item gives 1 row.
            int rowCount = System.Math.Min(buttonCount, dimensionCount);
            RibbonGroupLayoutItem.ItemRowGrouping[] packingStrategies;
            int bestPackingStrategyIndex = 0;

            if (rowCount > 0)
            {
                // Get the ideal width of the container.
                Size idealContainerSize = ((ILayoutItem)container).PreferredSize;
                int itemCount = container.Items.Count;
                // Each item and separator got its own column above, so ColumnWidths is indexed the
                // same way as Items. The target width per row is the ideal total width divided by
                // rowCount.
                int[] columnWidths = container.ColumnWidths;

                // Get the equal distribution amount.
                int equalRowDistributionAmount = idealContainerSize.Width / rowCount;

                // Compute the number of packing strategies we should check
                int packingStrategyCount = (int)System.Math.Pow(2, rowCount - 1);

                // Create groupings to examine
                packingStrategies = new RibbonGroupLayoutItem.ItemRowGrouping[packingStrategyCount];

                // Compute the best row packing strategy
                int minimalWidth = int.MaxValue;

                // Tries 2^(rowCount - 1) strategies. Bit row of packingIndex decides, for every
                // row but the last, whether the row may grow past the target width (set) or must
                // stop before exceeding it (clear). With 3 rows, indexes 0 to 3 cover the four
                // combinations.
                for (int packingIndex = 0; packingIndex < packingStrategyCount; packingIndex++)
                {
                    packingStrategies[packingIndex] = new RibbonGroupLayoutItem.ItemRowGrouping(rowCount);

                    int itemMarker = 0;
                    // Starts at the ideal width and loses every entry placed in earlier rows, so
                    // what remains is the last row's width.
                    int remainingTotalWidth = idealContainerSize.Width;
                    int remainingItemCount = buttonCount;

                    for (int row = 0; row < rowCount - 1; row++)
                    {
                        int rowWidth = 0;
                        int rowItems = 0;
                        int oldItemMarker = itemMarker;
                        bool drawEvenlyBalanced = (packingIndex & (1 << row)) > 0;

                        for (; itemMarker < itemCount; itemMarker++)
                        {
                            // If the current item is a separator, do not count its width towards the 
                            // equal row distribution. Separator's won't be drawn until we have worked
                            // out the equal distribution amounts for the non-separator tools.
                            bool itemIsSeparator = container.Items[itemMarker] as RibbonToolSeparatorLayoutItem != null;

                            // A separator at the start of a row is dropped: its width leaves the
                            // remainder and the row's start index moves past it.
                            if (itemIsSeparator && rowItems == 0)
                            {
                                remainingTotalWidth -= columnWidths[itemMarker];
                                oldItemMarker++;
                                continue;
                            }

                            // The row closes once it has an entry and one of three holds: a
                            // balanced row already exceeds the target; an unbalanced row would
                            // exceed it with the next entry, unless that is the final one; or only
                            // as many entries remain as later rows need. For example, widths 30 x
                            // 4 with target 60 give an unbalanced row two entries, a balanced one
                            // three.
                            if (rowItems > 0 &&
                                ((drawEvenlyBalanced && rowWidth > equalRowDistributionAmount) ||
                                 (drawEvenlyBalanced == false && itemMarker < itemCount - 1 &&
                                   rowWidth + columnWidths[itemMarker] > equalRowDistributionAmount) ||
                                 remainingItemCount == rowCount - 1 - row))
                            {
                                break;
                            }

                            rowItems++;
                            remainingItemCount--;
                            rowWidth += columnWidths[itemMarker];
                            remainingTotalWidth -= columnWidths[itemMarker];
                        }

                        // Entries from the row's start up to the break, shortened next when the
                        // row ends on a separator.
                        int row_endIndex = itemMarker - oldItemMarker;

                        // If the end of this row is a separator, remove it from the row
                        if (container.Items[itemMarker - 1] as RibbonToolSeparatorLayoutItem != null)
                        {
                            // A trailing separator is left out of the row's count and width.
                            row_endIndex--;
                            rowWidth -= columnWidths[itemMarker - 1];
                        }

                        // Remove the right inset of the last layout item from the row width
                        if (row_endIndex > 0)
                        {
                            // The last entry's right inset does not count towards the row width.
                            rowWidth -= ((RibbonLayoutItemBase)container.Items[itemMarker - 1]).Constraint.Insets.Right;
                        }

                        // Add new layout row.
                        packingStrategies[packingIndex].Rows[row] = new RibbonGroupLayoutItem.ItemRow(oldItemMarker, row_endIndex, rowWidth);
                    }

                    // Place remaining items on bottom row
                    int lastRowWidth = remainingTotalWidth;
                    // The last row takes every entry still unplaced, minus a leading separator.
                    int lastRowItemCount = itemCount - itemMarker;

                    // If the beginning of this row is a separator, remove it from the layout
                    if (itemMarker < itemCount)
                    {
                        if (container.Items[itemMarker] as RibbonToolSeparatorLayoutItem != null)
                        {
                            lastRowItemCount--;
                            lastRowWidth -= columnWidths[itemMarker];
                            itemMarker++;
                        }
                    }

                    packingStrategies[packingIndex].Rows[rowCount - 1] = new RibbonGroupLayoutItem.ItemRow(itemMarker, lastRowItemCount, lastRowWidth);

                    // Evaluate strategy
                    int maxWidth = 0;
                    // A strategy's score is its widest row; the lowest wins and ties keep the
                    // earlier index. In the 30, 30, 30, 30 example with insets left aside, the
                    // unbalanced split scores 60 and the balanced one 90, so index 0 wins.
                    for (int j = 0; j < rowCount; j++)
                    {
                        maxWidth = System.Math.Max(maxWidth, packingStrategies[packingIndex].Rows[j].Width);
                    }

                    if (maxWidth < minimalWidth)
                    {
                        minimalWidth = maxWidth;
                        bestPackingStrategyIndex = packingIndex;
                    }
                }
            }
            else
                packingStrategies = null;

            // Now initialize column rows
            int arraysize = rowCount > 0 ? rowCount * 2 + 1 : 0;
            // Column offset for the rows: 1 when a leading Large block exists, and 2 when a
            // separator also follows the block because the first packed tool starts a new group.
            int numberOfHorizontalPlaceholders = 0;
            if (lastSmallToolInstanceIndex >= 0)
            {
                numberOfHorizontalPlaceholders++;
                if (largeToolInstanceIndex >= 0 && tools[largeToolInstanceIndex].IsFirstInGroupResolved)
                    numberOfHorizontalPlaceholders++;

            }

            AnchorType anchor;
            // The alignment becomes the rows' anchor: Near to top, Center to centre, Far to
            // bottom, and anything else to top.
            switch (alignment)
            {
                case RibbonGroupLayoutAlignment.Near: anchor = AnchorType.Top; break;
                case RibbonGroupLayoutAlignment.Center: anchor = AnchorType.Center; break;
                case RibbonGroupLayoutAlignment.Far: anchor = AnchorType.Bottom; break;
                default: anchor = AnchorType.Top; break;
            }

            RibbonLayoutItemBase[] vertContainerItemsArray = new RibbonLayoutItemBase[arraysize];
            // Fills the array as placeholder, row, placeholder, and so on, ending with a
            // placeholder, 2 * rowCount + 1 entries. Rows pick their items from the container by
            // index, so the container is only cleared after every row is built.
            for (int j = 0; j < rowCount; j++)
            {
                vertContainerItemsArray[j * 2] = RibbonPlaceholderLayoutItem.CreateVerticalFillPlaceholder(numberOfHorizontalPlaceholders);
                RibbonContainerLayoutItem rowItem = new RibbonContainerLayoutItem(System.Windows.Forms.Orientation.Horizontal);

                // Exclusive end of the chosen strategy's row within the container's item list.
                int itemEnd = packingStrategies[bestPackingStrategyIndex].Rows[j].StartIndex + packingStrategies[bestPackingStrategyIndex].Rows[j].Count;

                for (int k = packingStrategies[bestPackingStrategyIndex].Rows[j].StartIndex; k < itemEnd; k++)
                    rowItem.Add(container.Items[k] as RibbonLayoutItemBase);

                if (rowItem.Items.Count > 0)
                {
                    // The last entry of each row drops its right inset, as nothing follows it in
                    // that row.
                    RibbonLayoutItemBase lastItem = rowItem.Items[rowItem.Items.Count - 1] as RibbonLayoutItemBase;
                    lastItem.Constraint.Insets.Right = 0;
                }

                rowItem.Constraint.Anchor = anchor;
                // Rows sit in the column after the Large block and its separator.
                rowItem.Constraint.OriginX = numberOfHorizontalPlaceholders;

                vertContainerItemsArray[j * 2 + 1] = rowItem;
            }

            if (rowCount > 0)
                vertContainerItemsArray[rowCount * 2] = RibbonPlaceholderLayoutItem.CreateVerticalFillPlaceholder(numberOfHorizontalPlaceholders);

            // Clear the group container just in time
            container.Items.Clear();

            // The tools before largeToolInstanceIndex, or all tools when none is smaller, are laid
            // out in a sub-container at column 0. They go through the vertical builder with Near
            // alignment and the shared old-item table, so their items are reused too.
            if (lastSmallToolInstanceIndex >= 0)
            {
                RibbonContainerLayoutItem thickToolContainer = new RibbonContainerLayoutItem(System.Windows.Forms.Orientation.Vertical);

                thickToolContainer.Constraint.OriginX = 0;
                thickToolContainer.Constraint.SpanY = 0;

                int numberOfSmallToolsToLayout = largeToolInstanceIndex < 0 ? tools.Length : largeToolInstanceIndex;
                ToolBase[] smallTools = new ToolBase[numberOfSmallToolsToLayout];
                System.Array.Copy(tools, 0, smallTools, 0, numberOfSmallToolsToLayout);
                InitializeLayoutItemsVertical(thickToolContainer, smallTools, layoutPhase, RibbonGroupLayoutAlignment.Near, oldLayoutItems);

                container.Add(thickToolContainer);

                if (largeToolInstanceIndex >= 0)
                {
                    // This separator is added whenever the first packed tool starts a new group,
                    // regardless of the layout phase.
                    if (tools[largeToolInstanceIndex].IsFirstInGroupResolved)
                    {
                        RibbonToolSeparatorLayoutItem itemSep = new RibbonToolSeparatorLayoutItem();
                        itemSep.Constraint.OriginX = 1;
                        itemSep.Constraint.SpanY = 0;

                        container.Add(itemSep);
                    }
                }
            }

            // Placeholders and rows are added last, after the Large block and separator.
            for (int v = 0; v < vertContainerItemsArray.Length; v++)
                container.Add(vertContainerItemsArray[v]);
        }
        #endregion //InitializeLayoutItemsHorizontal

        #region InitializeLayoutItemsVertical

        /// <summary>
        /// Entry used for a whole group: gathers the container's current items for reuse, then runs
        /// the main vertical builder.
        /// </summary>
        private static void InitializeLayoutItemsVertical(RibbonContainerLayoutItem container, ToolBase[] tools, RibbonLayoutPhase layoutPhase, RibbonGroupLayoutAlignment alignment)
        {
            Hashtable oldLayoutItems = new Hashtable();
            container.AddLayoutItems(oldLayoutItems);
            RibbonGroupLayoutItem.InitializeLayoutItemsVertical(container, tools, layoutPhase, alignment, oldLayoutItems);
        }
        /// <summary>
        /// Builds the vertical arrangement as grid-bag columns. OriginX, held in
        /// placeholderRowNumber, advances one column at a time; OriginY, held in columnNumber, is
        /// the row within a column of up to three. Fill placeholders open and close the columns,
        /// Large tools take a column of their own, and small tools stack until three fill the
        /// column or a new column is forced.
        /// </summary>
        private static void InitializeLayoutItemsVertical(RibbonContainerLayoutItem container, ToolBase[] tools, RibbonLayoutPhase layoutPhase, RibbonGroupLayoutAlignment alignment, Hashtable oldLayoutItems)
        {
            // The vertical sort keeps index order, with button group members pulled together and
            // new-tool placeholders last; unlike the horizontal sort, Large tools are not moved
            // forward.
            System.Array.Sort(tools, RibbonGroupLayoutItem.LayoutToolComparer.Vertical);

            int columnNumber = 0;
            int buttonCount = 0;
            int placeholderRowNumber = 0;

            // Old items were gathered into oldLayoutItems before this call, so emptying the
            // container here loses nothing that can be reused.
            container.Clear();
            // Separators appear only after the Wrapped phase; up to the Reduced phase, shrunken
            // Large-preferring tools start a new column.
            bool visibleSeparatorItems = layoutPhase > RibbonLayoutPhase.Wrapped;

            // True when the previous tool was a shrunken Large-preferring tool, so a run of them
            // shares one column instead of each starting its own.
            bool largeToolPrecededByLarge = false;
            bool showLargeRibbonButtonRows = layoutPhase <= RibbonLayoutPhase.Reduced;
            // Set once any small tool or button group is placed; together with hasFullColumn it
            // decides whether a column of tool placeholders is added at the end.
            bool forceToolPlaceholdersInGroup = false;
            bool hasFullColumn = false;

            // LEADING HORIZONTAL PLACEHOLDERS
            container.Add(RibbonPlaceholderLayoutItem.CreateHorizontalFillPlaceholder(placeholderRowNumber));
            // The leading placeholder owns column 0, so the first tool column is 1.
            placeholderRowNumber++;

            for (int i = 0; i < tools.Length; i++)
            {
                // Setup instance
                ToolBase instance = tools[i];

                // Ensure visibility
                if (instance.VisibleResolved == false)
                {
                    continue;
                }

                // Set for this tool when it prefers Large but currently has another size and the
                // phase value is no greater than Reduced.
                bool buttonPrecededByThick = false;

                // Check IsFirstInGroup and add a horizontal separator.
                if (visibleSeparatorItems &&
                    instance.IsFirstInGroupResolved &&
                    buttonCount > 0)
                {
                    // The open column is aligned and closed before the separator gets its own
                    // column.
                    if (columnNumber > 0)
                    {
                        // The last button in the group's first column is out of the group.
                        RibbonGroupLayoutItem.AlignVerticalLayoutItems(container, columnNumber, alignment);

                        placeholderRowNumber++;
                    }

                    // The separator takes a column of its own at OriginY 0, and the next tool
                    // starts a fresh column after it.
                    RibbonToolSeparatorLayoutItem itemHorizSep = new RibbonToolSeparatorLayoutItem();
                    itemHorizSep.Constraint.OriginX = placeholderRowNumber;
                    itemHorizSep.Constraint.OriginY = 0;
                    itemHorizSep.Constraint.SpanY = 0;

                    container.Add(itemHorizSep);
                    placeholderRowNumber++;
                    columnNumber = 0;
                }

                // get layout item from old collection or create a new one
                RibbonLayoutItemBase itemBase;
                bool isLargeButtonTool;
                if (instance.HasInstanceProps &&
                    instance.InstanceProps.ShouldSerializeButtonGroup())
                {
                    // Button groups count as small items and occupy one row of a column as a
                    // single entry.
                    forceToolPlaceholdersInGroup = true;
                    isLargeButtonTool = false;

                    itemBase = ButtonGroupLayoutItem.CreateButtonGroupLayoutItem(tools, i, oldLayoutItems, out i);

                    // Since the step above increments the index passed to it, decrement it by one here
                    // so the next time this method loop is hit it will start at the correct index.
                    i--;
                }
                else
                {
                    // Uses the current size, not the preferred one, so a shrunken Large-preferring
                    // tool is placed as a small tool.
                    isLargeButtonTool = ToolBase.RibbonToolSizeInfo.Large.Equals(instance.CurrentToolSizeInfo);

                    if (isLargeButtonTool == false)
                    {
                        forceToolPlaceholdersInGroup = true;
                    }

                    if (showLargeRibbonButtonRows &&
                        isLargeButtonTool == false &&
                        ToolBase.RibbonToolSizeInfo.Large.Equals(instance.PreferredRibbonToolSizeInfoResolved))
                    {
                        buttonPrecededByThick = true;
                    }

                    if (columnNumber > 0)
                    {
                        // A new column starts before a Large tool, and before the first of a run
                        // of shrunken Large-preferring tools; a following tool of that run stays
                        // in the same column.
                        if (isLargeButtonTool || (buttonPrecededByThick && largeToolPrecededByLarge == false))
                        {
                            RibbonGroupLayoutItem.AlignVerticalLayoutItems(container, columnNumber, alignment);

                            columnNumber = 0;
                            placeholderRowNumber++;
                        }
                    }


                    // Reuses this tool's item from the previous build when one exists.
                    itemBase = oldLayoutItems[instance] as RibbonToolLayoutItem;
                    if (itemBase == null)
                    {
                        itemBase = new RibbonToolLayoutItem(instance);
                    }
                    else
                    {
                        // Clear the old item's constraint, so when we set the up below, the parent collection
                        // doesn't complain because it can't remove it from its existing parent.
                        itemBase.Constraint.Reset();
                    }
                }

                GridBagConstraint constraint = itemBase.Constraint;
                // The item goes at the current column and row within it, anchored to the top.
                constraint.OriginX = placeholderRowNumber;
                constraint.OriginY = columnNumber;
                constraint.Anchor = AnchorType.Top;

                if (isLargeButtonTool)
                {
                    // Large tools get SpanY 0 and fill horizontally, and their column is closed
                    // right after they are added.
                    constraint.SpanY = 0;
                    constraint.Fill = FillType.Horizontal;
                }
                else
                {
                    constraint.SpanY = 1;

                    RibbonToolLayoutItem toolItem = itemBase as RibbonToolLayoutItem;

                    if (toolItem != null)
                    {
                        ToolBase toolInstance = toolItem.Tool;

                        // Small tools stretch in both directions when they spring, or when they
                        // are text editor tools showing a non-empty caption; other small tools and
                        // button groups keep their size.
                        bool allowSpringing = false;
                        if (toolInstance.SpringResolved)
                            allowSpringing = true;
                        else
                        if ((toolInstance as TextEditorToolBase) != null &&
                            toolInstance.InstanceDisplaysText && String.IsNullOrEmpty(toolInstance.CaptionResolved) == false)
                        {
                            allowSpringing = true;
                        }

                        if (allowSpringing)
                            constraint.Fill = FillType.Both;
                        else
                            constraint.Fill = FillType.None;
                    }
                    else
                    {
                        constraint.Fill = FillType.None;
                    }

                    // Equal vertical weight makes the small rows of a column share spare height
                    // alike.
                    constraint.WeightY = 1.0f;
                }

                // Add to the container.
                container.Add(itemBase);

                columnNumber++;
                buttonCount++;

                // Wrap text button containers to two rows
                if (isLargeButtonTool ||
                    columnNumber == RibbonGroupLayoutItem.MaxToolsInVerticalColumn)
                {
                    // For example, three small tools in a row of the sort fill rows 0, 1 and 2 of
                    // one column; the third closes it and sets hasFullColumn.
                    if (columnNumber == RibbonGroupLayoutItem.MaxToolsInVerticalColumn)
                    {
                        hasFullColumn = true;
                    }

                    // A Large tool always stands alone in its column, and AlignVerticalLayoutItems
                    // leaves a lone item whose SpanY is not 1 unchanged, so only short small
                    // columns are altered.
                    RibbonGroupLayoutItem.AlignVerticalLayoutItems(container, columnNumber, alignment);

                    // Reset the buttonCountInColumn back to buttonCount containers that are small.
                    columnNumber = 0;
                    placeholderRowNumber++;
                }

                // Carried to the next tool's column decision.
                largeToolPrecededByLarge = buttonPrecededByThick;
            }

            // Wrap remaining items starting with the column of the first item in the group
            RibbonGroupLayoutItem.AlignVerticalLayoutItems(container, columnNumber, alignment);

            // Moves past the last tool column, even when it was empty.
            placeholderRowNumber++;

            // With no full column, a column holding one tool placeholder for each of the three
            // rows is added when small tools or button groups were placed; the ribbon for them
            // comes from the first tool in the sorted array.
            if (forceToolPlaceholdersInGroup && hasFullColumn == false)
            {
                ToolBase firstInstance = tools[0];
                Ribbon ribbon = firstInstance.ToolbarsManagerInControl.Ribbon;
                for (int j = 0; j < RibbonGroupLayoutItem.MaxToolsInVerticalColumn; j++)
                    container.Add(RibbonToolPlaceHolderItem.Create(ribbon, placeholderRowNumber, j, 0f, 1f));
                placeholderRowNumber++;
            }

            // TRAILING HORIZONTAL PLACEHOLDERS
            container.Add(RibbonPlaceholderLayoutItem.CreateHorizontalFillPlaceholder(placeholderRowNumber));
            placeholderRowNumber++;
        }

        #endregion //InitializeLayoutItemsVertical

        #region AlignVerticalLayoutItems

        /// <summary>
        /// Aligns the column just closed, which is the last numberOfItemsInColumn entries of the
        /// container. Empty, full and Near-aligned columns are left as they are.
        /// </summary>
        private static void AlignVerticalLayoutItems(RibbonContainerLayoutItem container, int numberOfItemsInColumn, RibbonGroupLayoutAlignment alignment)
        {
            if (numberOfItemsInColumn > 0 && numberOfItemsInColumn < RibbonGroupLayoutItem.MaxToolsInVerticalColumn && alignment != RibbonGroupLayoutAlignment.Near)
            {
                int startIndex = container.Items.Count - numberOfItemsInColumn;

                if (alignment == RibbonGroupLayoutAlignment.Center)
                {
                    // Center with one small tool whose SpanY is 1: the tool spans all three rows;
                    // a Large tool or another span is untouched.
                    if (numberOfItemsInColumn == 1)
                    {
                        RibbonLayoutItemBase item = (RibbonLayoutItemBase)container.Items[startIndex];

                        if (item.Constraint.SpanY == 1)
                            item.Constraint.SpanY = RibbonGroupLayoutItem.MaxToolsInVerticalColumn;
                    }
                    else
                    {
                        // Center with two tools: they move into a vertical sub-container at the
                        // column's OriginX, as placeholder, tool, placeholder, tool, placeholder.
                        // Each tool's constraint is reset and given only OriginX 0 and a top
                        // anchor.
                        RibbonContainerLayoutItem centerAlignmentContainer = new RibbonContainerLayoutItem(System.Windows.Forms.Orientation.Vertical);

                        centerAlignmentContainer.Constraint.OriginX = ((RibbonLayoutItemBase)container.Items[startIndex]).Constraint.OriginX;
                        centerAlignmentContainer.Constraint.OriginY = 0;
                        centerAlignmentContainer.Constraint.SpanY = 0;
                        centerAlignmentContainer.Constraint.WeightY = 1.0f;
                        centerAlignmentContainer.Constraint.Fill = FillType.Horizontal;

                        for (int i = 0; i < numberOfItemsInColumn; i++)
                        {
                            centerAlignmentContainer.Add(RibbonPlaceholderLayoutItem.CreateVerticalFillPlaceholder(0));

                            int itemIndex = i + startIndex;
                            RibbonLayoutItemBase item = (RibbonLayoutItemBase)container.Items[itemIndex];

                            item.Constraint.Reset();
                            item.Constraint.OriginX = 0;
                            item.Constraint.Anchor = AnchorType.Top;

                            centerAlignmentContainer.Add(item);
                        }

                        centerAlignmentContainer.Add(RibbonPlaceholderLayoutItem.CreateVerticalFillPlaceholder(0));

                        for (int i = 0; i < numberOfItemsInColumn; i++)
                        {
                            // The moved tools are the container's last entries, so removing at
                            // startIndex the same number of times takes out exactly those.
                            container.Items.RemoveAt(startIndex);
                        }

                        container.Add(centerAlignmentContainer);
                    }
                }
                else // Far
                {
                    // Far: a lone item whose SpanY is not 1 is left alone; otherwise the tools
                    // move down so the column ends on row 2. For example, two tools get OriginY 1
                    // and 2, and one tool gets OriginY 2.
                    if (numberOfItemsInColumn == 1)
                    {
                        RibbonLayoutItemBase item = (RibbonLayoutItemBase)container.Items[startIndex];

                        if (item.Constraint.SpanY != 1)
                            return;
                    }

                    int topMarginInColumnCount = RibbonGroupLayoutItem.MaxToolsInVerticalColumn - numberOfItemsInColumn;
                    for (int i = 0; i < numberOfItemsInColumn; i++)
                    {
                        ((RibbonLayoutItemBase)container.Items[i + startIndex]).Constraint.OriginY = i + topMarginInColumnCount;
                    }
                }
            }
        }
        #endregion //AlignVerticalLayoutItems

        #region OnLayoutItemOutOfView

        /// <summary>
        /// Moves the controls contained in the group's tools to the last position of the group.
        /// </summary>
        internal void OnLayoutItemOutOfView()
        {
            foreach (ToolBase tool in this.Group.Tools)
            {
                ControlContainerTool controlContainer = tool as ControlContainerTool;
                if (controlContainer != null && controlContainer.ToolWithContainedControl == controlContainer)
                    controlContainer.Control.Location = this.LastPosition.Location;
            }
        }

        #endregion //OnLayoutItemOutOfView

        #region ResetToolsToPreferredSize

        /// <summary>
        /// Sets every tool's current size back to its resolved preferred size, the new-tool
        /// placeholder included. The vertical builder reads the current size while the horizontal
        /// sort reads the preferred size, so this brings both into line.
        /// </summary>
        internal void ResetToolsToPreferredSize()
        {
            for (int i = 0, count = this.group.Tools.Count; i < count; i++)
            {
                ToolBase tool = this.group.Tools[i];
                tool.SetCurrentToolSize(tool.PreferredRibbonToolSizeInfoResolved);
            }

            if (this.group.Tools.NewToolPlaceHolder != null)
                this.group.Tools.NewToolPlaceHolder.SetCurrentToolSize(this.group.Tools.NewToolPlaceHolder.PreferredRibbonToolSizeInfoResolved);
        }

        #endregion //ResetToolsToPreferredSize

        #region SetIsCollapsed

        /// <summary>
        /// Only stores the flag; IsCollapsed still requires a suitable phase and CanCollapse, and
        /// the items follow the new state once they are next rebuilt.
        /// </summary>
        internal void SetIsCollapsed(bool isCollapsed)
        {
            this.isCollapsed = isCollapsed;
        }

        #endregion //SetIsCollapsed

        #endregion //Internal Methods

        #region RibbonGroupLayoutItem.LayoutToolComparer Class

        /// <summary>
        /// Orders tools for the builders. The horizontal and vertical instances are shared and
        /// differ only in whether Large-preferring tools are moved first.
        /// </summary>
        private class LayoutToolComparer : System.Collections.IComparer
        {
            private bool isHorizontal;

            private static RibbonGroupLayoutItem.LayoutToolComparer horizontal = new RibbonGroupLayoutItem.LayoutToolComparer(true);
            private static RibbonGroupLayoutItem.LayoutToolComparer vertical = new RibbonGroupLayoutItem.LayoutToolComparer(false);

            private LayoutToolComparer(bool isHorizontal)
            {
                this.isHorizontal = isHorizontal;
            }


            internal static IComparer Horizontal
            {
                get { return RibbonGroupLayoutItem.LayoutToolComparer.horizontal; }
            }

            internal static IComparer Vertical
            {
                get { return RibbonGroupLayoutItem.LayoutToolComparer.vertical; }
            }

            int System.Collections.IComparer.Compare(object x, object y)
            {
                // Assumptions: x,y are ToolBase objects.

                ToolBase instanceX = x as ToolBase;
                ToolBase instanceY = y as ToolBase;

                // The same reference, or two nulls, compare equal; a null sorts before any tool.
                if (Object.ReferenceEquals(instanceX, instanceY))
                    return 0;

                if (instanceY == null)
                    return 1;

                if (instanceX == null)
                    return -1;


                // make sure tool place holders come last after sort
                if (instanceX is NewToolPlaceHolderTool)
                    return 1;
                // New-tool placeholders sort after every other tool, keeping them at the end of
                // the array.
                if (instanceY is NewToolPlaceHolderTool)
                    return -1;


                if (this.isHorizontal)
                {
                    // HORIZONTAL SORT

                    // Large instances always appear first.
                    bool xIsLarge = ToolBase.RibbonToolSizeInfo.Large.Equals(instanceX.PreferredRibbonToolSizeInfoResolved);
                    bool yIsLarge = ToolBase.RibbonToolSizeInfo.Large.Equals(instanceY.PreferredRibbonToolSizeInfoResolved);
                    // Horizontal only: a tool preferring Large goes before one that does not,
                    // before button groups or indexes are considered.
                    if (xIsLarge != yIsLarge)
                    {
                        return xIsLarge
                            ? -1 // return x is higher precedence than y
                            : 1; // return x is lower precedence than y
                    }
                }



                // determine if buttongroup arrangement is relevant
                string buttonGroupX = instanceX.HasInstanceProps ? instanceX.InstanceProps.ButtonGroup : string.Empty;
                string buttonGroupY = instanceY.HasInstanceProps ? instanceY.InstanceProps.ButtonGroup : string.Empty;

                // get current index values
                int currentIndexX = instanceX.Index;
                int currentIndexY = instanceY.Index;

                // verify button groups are different
                if (buttonGroupX != buttonGroupY)
                {
                    // With different button groups, x's parent collection is scanned from index 0
                    // up to the first position of either tool. A member of x's group puts x first;
                    // a member of y's group puts y first. For example, with A and C in group g and
                    // B ungrouped at indexes 0 to 2, comparing B and C meets A first, giving A, C,
                    // B.
                    bool groupNameNotEmptyX = (buttonGroupX == null || buttonGroupX.Length <= 0) == false;
                    bool groupNameNotEmptyY = (buttonGroupY == null || buttonGroupY.Length <= 0) == false;

                    // check if buttongroup needs to be arranged
                    ToolsCollectionBase tempTools = instanceX.ParentCollection;
                    for (int i = 0, count = tempTools.Count; i < count; i++)
                    {
                        ToolBase tool = tempTools[i];
                        string bGroup = tool.HasInstanceProps ? tool.InstanceProps.ButtonGroup : string.Empty;

                        // if current Index becomes one of the instance tool Indexes then arrangement is irrelevant
                        if (currentIndexX == i || currentIndexY == i)
                            break;

                        // try to order the instances relative to the buttongroup's first occurrance
                        if (groupNameNotEmptyX && string.Compare(bGroup, buttonGroupX, true) == 0)
                            return -1; // pull x to the left of y

                        if (groupNameNotEmptyY && string.Compare(bGroup, buttonGroupY, true) == 0)
                            return 1; // push x to the right of y.
                    }
                }

                // order based on current index value
                if (currentIndexX >= currentIndexY)
                    return 1;

                // Otherwise Index decides: the tool with the lower Index goes first, and an equal
                // Index places x after y.
                return -1;
            }
        }
        #endregion
    }
}
