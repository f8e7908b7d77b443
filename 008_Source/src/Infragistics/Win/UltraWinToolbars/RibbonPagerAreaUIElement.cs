/*
 * Implements a ribbon pager: a strip that shows one child element larger than the space it has and
 * scrolls it in pages with a pair of arrow buttons at its ends. The pager area element holds the
 * content element, the orientation and the current scroll position. It creates two pager buttons
 * and a content area element on first use and lays them out in PositionChildElements. A button
 * click goes back to ProcessScrollButtonClick, which computes a new position, clamps it in
 * SetPosition, reports it through the scroll callback and dirties the children. On the next layout
 * the content area shifts the content element's rectangle back by the position and clips it, while
 * each button draws an arrow in colors taken from the ribbon's pager button style.
 */
using System;
using Infragistics.Shared;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
    public class RibbonPagerAreaUIElement : Infragistics.Win.UIElement
    {
        #region Member Variables

        /// <summary>
        /// Delay before the first repeat while a pager button is held down; the button base
        /// constructor and every Initialize call in InitializeScrollButtonElements receive it
        /// together with RepeatScrollDelay.
        /// </summary>
        internal const int InitialScrollDelay = 500;
        /// <summary>
        /// Delay between repeated scrolls while a pager button stays pressed.
        /// </summary>
        internal const int RepeatScrollDelay = 150;

        /// <summary>
        /// Element being scrolled; its Rect size along the orientation is the full content extent,
        /// and the content area element moves it on each layout.
        /// </summary>
        private UIElement contentElement;
        /// <summary>
        /// Null until LeftTopScrollElement first runs, so the comparisons in GetButtonCorners and
        /// GetArrowOrientation treat any other button as the right/bottom one.
        /// </summary>
        private RibbonPagerButtonUIElement leftTopScrollElement;
        private RibbonPagerButtonUIElement rightBottomScrollElement;
        /// <summary>
        /// Created by ContentAreaElement on first access; in layout it is added after the buttons
        /// and gets whatever space they leave.
        /// </summary>
        private RibbonPagerContentAreaUIElement contentAreaElement;
        /// <summary>
        /// Border style shared with the buttons: with a rounded style they clip to a rounded region
        /// and round only their outer corners.
        /// </summary>
        private UIElementBorderStyle borderStyleRegion;

        /// <summary>
        /// Scroll offset along the orientation, in the same pixel units as the rectangles;
        /// SetPosition clamps it to 0..MaxScrollPosition while a content element is set.
        /// </summary>
        private int position;
        private Orientation orientation;
        /// <summary>
        /// Called by SetPosition with the stored position after each change; it is optional and
        /// skipped when null.
        /// </summary>
        private ScrollPositionCallback scrollHandler;
        private Ribbon ribbon;
        #endregion // Member Variables

        #region Constructor

        /// <summary>
        /// The ribbon supplies the pager button extent; MaxScrollPosition, IsScrollButtonVisible,
        /// ProcessScrollButtonClick and PositionChildElements read its Metrics without a null
        /// check.
        /// </summary>
        internal RibbonPagerAreaUIElement(UIElement parent, Ribbon ribbon)
            : 
            base(parent)
        {
            this.ribbon = ribbon;
        }
        #endregion // Constructor

        #region Properties

        internal UIElementBorderStyle BorderStyleRegion
        {
            get { return this.borderStyleRegion; }
            set { this.borderStyleRegion = value; }
        }

        /// <summary>
        /// Created on first access and reused, so the same instance is positioned on every layout.
        /// </summary>
        internal RibbonPagerContentAreaUIElement ContentAreaElement
        {
            get
            {
                if (this.contentAreaElement == null)
                    this.contentAreaElement = new RibbonPagerContentAreaUIElement(this);

                return this.contentAreaElement;
            }
        }

        /// <summary>
        /// Returns or set the element that will be displayed in the content area
        /// and which this <see cref="RibbonPagerAreaUIElement"/> will scroll to
        /// display.
        /// </summary>
        internal UIElement ContentElement
        {
            get
            {
                return this.contentElement;
            }
            set
            {
                // Stored before clamping because MaxScrollPosition reads the extent of the new
                // element.
                this.contentElement = value;

                // Adjust our position property in case it was pointing out of range.
                // This will cause the position to move to the end
                //
                this.SetPosition(Math.Max(0, Math.Min(this.position, this.MaxScrollPosition)));
            }
        }

        /// <summary>
        /// Size of the content element along the orientation: its width when horizontal, otherwise
        /// its height, and 0 when there is no content element.
        /// </summary>
        internal int ContentExtent
        {
            get
            {
                if (this.contentElement != null)
                {
                    if (this.orientation == Orientation.Horizontal)
                        return this.contentElement.Rect.Width;
                    else
                        return this.contentElement.Rect.Height;
                }

                return 0;
            }
        }

        /// <summary>
        /// Creating the button calls InitializeScrollButtonElements, so the new button gets the
        /// direction for the current orientation instead of the Left default from its constructor.
        /// </summary>
        internal RibbonPagerButtonUIElement LeftTopScrollElement
        {
            get
            {
                if (this.leftTopScrollElement == null)
                {
                    this.leftTopScrollElement = new RibbonPagerButtonUIElement(this);
                    this.InitializeScrollButtonElements();
                }

                return this.leftTopScrollElement;
            }
        }

        /// <summary>
        /// Largest position allowed: how far the content overhangs this element's Rect (not the
        /// inside-borders rectangle), plus one button extent. Example: width 300, content 500,
        /// button 20 gives 500 - (300 - 20) = 220; content that fits gives 0.
        /// </summary>
        private int MaxScrollPosition
        {
            get
            {
                if (this.contentElement == null)
                    return 0;

                int availableExtent = 
                    (this.Orientation == Orientation.Horizontal) 
                    ? this.Rect.Width 
                    : this.Rect.Height;

                int contentExtent   = this.ContentExtent;

                if (availableExtent < contentExtent)
                {
                    // Subtract an amount necessary for a scroll button since once we
                    // know the amount of overhang we have to get that amount back from
                    // the space to which we are clipping.
                    //
                    availableExtent -= this.ribbon.Metrics.PagerButtonExtentResolved;

                    return contentExtent - availableExtent;
                }

                return 0;
            }
        }

        /// <summary>
        /// Changing the orientation re-initializes any buttons already created as Left/Right or
        /// Up/Down.
        /// </summary>
        internal Orientation Orientation
        {
            get { return this.orientation; }
            set
            {
                this.orientation = value;

                this.InitializeScrollButtonElements();
            }
        }

        /// <summary>
        /// Setting goes through SetPosition, so the value is clamped and the scroll callback runs.
        /// </summary>
        internal int Position
        {
            get { return this.position; }
            set
            {
                this.SetPosition(value);
            }
        }

        /// <summary>
        /// Created on first use like LeftTopScrollElement and set up for the current orientation
        /// when created.
        /// </summary>
        internal RibbonPagerButtonUIElement RightBottomScrollElement
        {
            get
            {
                if (this.rightBottomScrollElement == null)
                {
                    this.rightBottomScrollElement = new RibbonPagerButtonUIElement(this);
                    this.InitializeScrollButtonElements();
                }

                return this.rightBottomScrollElement;
            }
        }

        internal ScrollPositionCallback ScrollHandler
        {
            get { return this.scrollHandler; }
            set { this.scrollHandler = value; }
        }

        #endregion // Properties

        #region Methods



        #region GetButtonCorners

        /// <summary>
        /// Rounds only the button's outer corners: the left/top button gets Left or Top, any other
        /// button gets Right or Bottom, and no corners are rounded when the region's border style
        /// is not rounded.
        /// </summary>
        internal Corners GetButtonCorners(RibbonPagerButtonUIElement button)
        {
            if (DrawUtility.IsRoundedBorderStyle(this.borderStyleRegion) == false)
                return Infragistics.Win.Corners.None;

            if (button == this.leftTopScrollElement)
            {
                if (this.orientation != Orientation.Horizontal)
                    return Corners.Top;
                else
                    return Corners.Left;
            }

            if (this.orientation != Orientation.Horizontal)
                return Corners.Bottom;
            else
                return Corners.Right;
        }
        #endregion // GetButtonCorners

        #region GetArrowOrientation

        /// <summary>
        /// Follows the same rule as GetButtonCorners: the left/top button points Left or Up, any
        /// other points Right or Down, and any orientation other than Horizontal counts as
        /// vertical.
        /// </summary>
        internal ArrowUIElement.ArrowOrientation GetArrowOrientation(RibbonPagerButtonUIElement button)
        {
            if (button == this.leftTopScrollElement)
            {
                if (this.orientation != Orientation.Horizontal)
                    return ArrowUIElement.ArrowOrientation.Up;
                else
                    return ArrowUIElement.ArrowOrientation.Left;
            }

            if (this.orientation != Orientation.Horizontal)
                return ArrowUIElement.ArrowOrientation.Down;
            else
                return ArrowUIElement.ArrowOrientation.Right;
        }
        #endregion // GetArrowOrientation

        #region InitializeScrollButtonElements

        /// <summary>
        /// Skips buttons not yet created; it runs when a button is created and when Orientation
        /// changes, which keeps both buttons matched to the orientation.
        /// </summary>
        private void InitializeScrollButtonElements()
        {
            // Initialize the scroll button elements.
            //
            if (this.leftTopScrollElement != null)
                this.leftTopScrollElement.Initialize(this.orientation == Orientation.Horizontal ? ScrollButton.Left : ScrollButton.Up, RepeatScrollDelay, InitialScrollDelay);

            if (this.rightBottomScrollElement != null)
                this.rightBottomScrollElement.Initialize(this.orientation == Orientation.Horizontal ? ScrollButton.Right : ScrollButton.Down, RepeatScrollDelay, InitialScrollDelay);
        }

        #endregion // InitializeScrollButtonElements

        #region IsScrollButtonVisible

        /// <summary>
        /// The left/top button shows whenever the position is past the start. The right/bottom
        /// button shows only if the content beyond the position is longer than the space left after
        /// a visible left/top button, and, once scrolled, more than one button extent of it is
        /// still hidden. Example with content 500, size 300, button 20: position 0 compares 300
        /// with 500 and shows it; position 220 gives 280 &gt;= 280 and hides it; position 205 hides
        /// it as well, since only 15 remain.
        /// </summary>
        internal bool IsScrollButtonVisible(bool leftTop, Size sizeAvailable, bool isFlatMode)
        {
            if (this.ContentElement == null)
                return false;

            if (leftTop)
                return this.Position > 0;

            int contentExtent = this.ContentExtent;

            // Adjust the available size down by the scroll button extent.
            //
            if (this.IsScrollButtonVisible(true, sizeAvailable, isFlatMode))
            {
                if (this.Orientation == Orientation.Vertical)
                    sizeAvailable.Height -= this.ribbon.Metrics.PagerButtonExtentResolved;
                else
                    sizeAvailable.Width  -= this.ribbon.Metrics.PagerButtonExtentResolved;
            }

            int horzVertContentExtent = 
                (this.Orientation == Orientation.Vertical) 
                ? sizeAvailable.Height 
                : sizeAvailable.Width;

            if (horzVertContentExtent >= contentExtent - this.Position)
                return false;

            // Make sure that the extra content would require more than one button
            // to display the extra content.
            //
            if (this.Position > 0 && 
                 contentExtent - (horzVertContentExtent + this.Position) <= 
                 this.ribbon.Metrics.PagerButtonExtentResolved)
                    return false;

            return true;
        }

        #endregion // IsScrollButtonVisible

        #region ProcessScrollButtonClick

        /// <summary>
        /// Pages by the space between the two buttons. Example: width 300, button 20 gives a page
        /// of 260; from 0 the right button asks for 20 + 260 = 280, which SetPosition clamps to
        /// MaxScrollPosition; the left button from 280 gives 20, which snaps to 0.
        /// </summary>
        internal void ProcessScrollButtonClick(RibbonPagerButtonUIElement scrollButton)
        {
            if (scrollButton == null)
                return;

            int position    = this.Position;

            int newPosition = position;

            bool forwardScrolling = false;

            // Determine whether this is the left top button or not.
            //
            bool leftTopButton = scrollButton == this.leftTopScrollElement;
            int buttonExtent = this.ribbon.Metrics.PagerButtonExtentResolved;

            // Determine the amount of space between the scroll buttons.
            // This is also the amount to shift the position by.
            //
            int scrollButtonCollectiveExtent =
                (this.Orientation == Orientation.Horizontal)
                ? this.Rect.Width
                : this.Rect.Height;

            // Both button extents are taken out whether or not both buttons are currently shown.
            scrollButtonCollectiveExtent -= (buttonExtent * 2);

            if (leftTopButton)
            {
                newPosition -= scrollButtonCollectiveExtent;
            }
            else
            {
                // From a position under one button extent, the first forward page adds a button
                // extent so the left/top button that then appears does not cover content, and a
                // backward page comes back to the same view.
                forwardScrolling = true;

                // If the current position is less than the button extent, that means that
                // we have to reposition to the end, so the new position should equal the
                // button extent plus the amount of space between the buttons so that
                // backward scrolling places the content that was seen in the same position.
                //
                if (position < buttonExtent)
                    newPosition = buttonExtent + scrollButtonCollectiveExtent;
                else
                    newPosition += scrollButtonCollectiveExtent;
            }

            // If the position is near enough to the start, go all the way to the start.
            //
            if (!forwardScrolling &&
                 newPosition <= buttonExtent)
                newPosition = 0;

            // SetPosition turns a negative result from the left button into 0 and an overshoot
            // from the right button into MaxScrollPosition.
            this.SetPosition(newPosition);

            // Mark our child elements as dirty if the position was changed.
            //
            if (this.Position != position)
                this.DirtyChildElements(true);
        }
        #endregion // ProcessScrollButtonClick

        #region SetPosition

        /// <summary>
        /// Returns at once when the value is unchanged, so no callback runs then. Without a content
        /// element the value is stored as given, with no clamping; with one it is clamped to
        /// 0..MaxScrollPosition first. The callback receives the stored value, which after clamping
        /// can equal the old one.
        /// </summary>
        private void SetPosition(int newPosition)
        {
            if (this.position == newPosition)
                return;

            if (this.ContentElement == null)
                this.position = newPosition;
            else
            {
                newPosition = Math.Min(this.MaxScrollPosition, newPosition);
                newPosition = Math.Max(0, newPosition);

                this.position = newPosition;
            }

            if (this.scrollHandler != null)
                this.scrollHandler(this.position);
        }
        #endregion // SetPosition

        #region NonPublic

        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // Do not draw our background color because the content area draws behind our border
            // and we don't want to over-draw the content area.
            //
        }

        #region PositionChildElements

        /// <summary>
        /// Lays out within the inside-borders rectangle: the left/top button takes the first button
        /// extent, the right/bottom button the last, and the content area gets the rest. The child
        /// list is rebuilt each time, so a button that is not visible is simply not added again.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Clear the child elements list and let's position the scroll buttons and
            // the content area elements.
            //
            this.ChildElements.Clear();

            Rectangle rectInsideBorders = this.RectInsideBorders;

            ControlUIElementBase controlElement = this.ControlElement;

            // Without a control element nothing is laid out and the content area drops its
            // children, which leaves this element with no children.
            if (null == controlElement)
            {
                this.ContentAreaElement.ChildElements.Clear();
                return;
            }

            bool isVertical = this.Orientation == Orientation.Vertical;

            int scrollButtonExtent = this.ribbon.Metrics.PagerButtonExtentResolved;
            bool isFlatMode = controlElement.UltraControl.IsFlatMode;

            // The right/bottom check below is given the rectangle after this button's space has
            // been taken out.
            if (this.IsScrollButtonVisible(true, rectInsideBorders.Size, isFlatMode))
            {
                // Position the left/top button in its dedicated space..
                //
                if (isVertical)
                {
                    this.LeftTopScrollElement.Rect = new Rectangle(rectInsideBorders.X, rectInsideBorders.Y, rectInsideBorders.Width, scrollButtonExtent);

                    rectInsideBorders.Height -= scrollButtonExtent;
                    rectInsideBorders.Y += scrollButtonExtent;
                }
                else
                {
                    this.LeftTopScrollElement.Rect = new Rectangle(rectInsideBorders.X, rectInsideBorders.Y, scrollButtonExtent, rectInsideBorders.Height);

                    rectInsideBorders.Width -= scrollButtonExtent;
                    rectInsideBorders.X += scrollButtonExtent;
                }
                this.ChildElements.Add(this.LeftTopScrollElement);
            }
            // If we're removing the left/top scroll element, we must tell 
            // the control that it is no longer inside the element it's hot tracking.
            //
            else if (controlElement.ElementWithMouseCapture == this.LeftTopScrollElement)
                controlElement.TerminateCapture();


            if (true == this.IsScrollButtonVisible(false, rectInsideBorders.Size, isFlatMode))
            {
                // Position the right/bottom button in its dedicated space..
                //
                if (isVertical)
                {
                    // Anchored to the bottom edge; only the height shrinks, because the content
                    // area starts at the current Y.
                    this.RightBottomScrollElement.Rect = new Rectangle(rectInsideBorders.X, rectInsideBorders.Bottom - scrollButtonExtent, rectInsideBorders.Width, scrollButtonExtent);

                    rectInsideBorders.Height -= scrollButtonExtent;
                }
                else
                {
                    // Anchored to the right edge; only the width shrinks, because the content area
                    // starts at the current X.
                    this.RightBottomScrollElement.Rect = new Rectangle(rectInsideBorders.Right - scrollButtonExtent, rectInsideBorders.Y, scrollButtonExtent, rectInsideBorders.Height);

                    rectInsideBorders.Width -= scrollButtonExtent;
                }
                this.ChildElements.Add(this.RightBottomScrollElement);
            }
            // If we're removing the right/bottom scroll element, we must tell 
            // the control that it is no longer inside the element it's hot tracking.
            //
            else if (controlElement.ElementWithMouseCapture == this.RightBottomScrollElement)
                controlElement.TerminateCapture();

            // Let's position the content area.
            //
            this.ContentAreaElement.Rect = rectInsideBorders;
            // Gets the space left after the buttons, the full inside-borders rectangle when
            // neither button shows.
            this.ChildElements.Add(this.ContentAreaElement);
        }
        #endregion // PositionChildElements
        #endregion // NonPublic
        #endregion // Methods

        #region Delegates

        /// <summary>
        /// Receives the stored scroll position after SetPosition changes it.
        /// </summary>
        internal delegate void ScrollPositionCallback(int newScrollPosition);

        #endregion //Delgates
    }

    /// <summary>
    /// Arrow button at one end of the pager; a click scrolls the parent pager area, and its look
    /// depends on the ribbon's pager button style.
    /// </summary>
    public class RibbonPagerButtonUIElement : ScrollButtonUIElement
    {
        #region Member Variables

        private ArrowUIElement arrowElement;

        #endregion // Member Variables

        #region Constructor

        /// <summary>
        /// Starts as a Left button; the pager area's getters call Initialize right after creating
        /// it to set the actual direction.
        /// </summary>
        internal RibbonPagerButtonUIElement(RibbonPagerAreaUIElement parent) : 
            base(parent, ScrollButton.Left, RibbonPagerAreaUIElement.RepeatScrollDelay, RibbonPagerAreaUIElement.InitialScrollDelay)
        {
        }
        #endregion // Constructor

        #region Properties

        /// <summary>
        /// Created once with a Left arrow; PositionChildElements resets its direction on every
        /// layout.
        /// </summary>
        private ArrowUIElement ArrowElement
        {
            get
            {
                if (this.arrowElement == null)
                {
                    // Can be null when no Ribbon is found in the element context.
                    UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

                    this.arrowElement = new ArrowUIElement(this, toolbarsManager, ArrowUIElement.ArrowOrientation.Left, ArrowUIElement.ArrowSize.Small);
                }

                return this.arrowElement;
            }
        }

        private RibbonPagerAreaUIElement PagerArea
        {
            // Relies on the parent passed to the constructor, which is typed as a pager area.
            get { return (RibbonPagerAreaUIElement)this.parentElement; }
        }

        private Ribbon Ribbon
        {
            // Found through the element context; ButtonStyle and ToolbarsManager check for null.
            get { return this.GetContext(typeof(Ribbon)) as Ribbon; }
        }

        private UltraToolbarsManager ToolbarsManager
        {
            get
            {
                Ribbon ribbon = this.Ribbon;
                if (ribbon == null)
                    return null;

                return ribbon.ToolbarsManager;
            }
        }

        #endregion // Properties

        #region Methods



        #region ButtonClick

        /// <summary>
        /// Forwards the click to the pager area, which does the scrolling, and returns true in
        /// every case.
        /// </summary>
        protected override bool ButtonClick()
        {
            (this.parentElement as RibbonPagerAreaUIElement).ProcessScrollButtonClick(this);
            return true;
        }

        #endregion // ButtonClick
        #region ButtonStyle

        /// <summary>
        /// Falls back to the base style when no ribbon is found.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                Ribbon ribbon = this.Ribbon;
                if (ribbon == null)
                    return base.ButtonStyle;

                return ribbon.Metrics.PagerButtonStyle;
            }
        }
        #endregion // ButtonStyle

        #region ClipSelf

        /// <summary>
        /// Clips to its own region only for rounded border styles, matching the rounded Region
        /// below.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                return DrawUtility.IsRoundedBorderStyle(this.PagerArea.BorderStyleRegion);
            }
        }

        #endregion // ClipSelf
        #region DrawBorders
        /// <summary>
        /// For the Office 2007 ribbon style, the outer border is drawn with a pen built on a
        /// vertical gradient from BorderColor to BorderColor2 and the inner line with
        /// BorderColor3DBase, using the pager's border style and this button's corners; other
        /// styles use the base drawing. The brush and both pens are disposed in the finally block.
        /// </summary>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            if (this.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton)
            {
                AppearanceData appData = drawParams.AppearanceData;

                UIElementBorderStyle borderStyle = this.PagerArea.BorderStyleRegion;
                Corners borderCorners = this.PagerArea.GetButtonCorners(this);

                System.Windows.Forms.Border3DSide sides = System.Windows.Forms.Border3DSide.All;

                LinearGradientBrush brush = null;
                Pen pen = null;
                Pen outlinePen = new Pen(appData.BorderColor3DBase);

                try
                {
                    brush = new LinearGradientBrush(
                        this.Rect,
                        appData.BorderColor,
                        appData.BorderColor2,
                        LinearGradientMode.Vertical);

                    pen = new Pen(brush);

                    drawParams.DrawBorders(
                        borderStyle,
                        sides,
                        borderCorners,
                        pen,
                        pen,
                        outlinePen,
                        outlinePen,
                        this.Rect,
                        drawParams.InvalidRect);
                }
                finally
                {
                    if (brush != null)
                        brush.Dispose();
                    if (pen != null)
                        pen.Dispose();
                    if (outlinePen != null)
                        outlinePen.Dispose();
                }
            }
            else
                base.DrawBorders(ref drawParams);
        }
        #endregion // DrawBorders

        #region DrawForeground

        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            // Do nothing since we aren't displaying text
        }

        #endregion // DrawForeground

        #region InitAppearance

        /// <summary>
        /// Resolves colors by state, where pressed (mouse down) takes priority over hot tracked.
        /// Styling roles are applied first when the resolution order allows style use, the state
        /// role before Normal. Then, for the two ribbon button styles, each requested property not
        /// yet set is filled from that style's color table and its flag cleared, so the base does
        /// not replace it.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
        {
            bool isSelected = this.IsMouseDown;

            bool hotTracked =this.IsMouseOver;

            AppStyling.ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

            // UIRole is null for Up and Down buttons, so no role is resolved in a vertical pager.
            AppStyling.UIRole uiRole = this.UIRole;
            if (null != uiRole)
            {
                if (isSelected)
                {
                    if (resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter)
                        uiRole.ResolveAppearance(ref appearanceData, ref requestedProps, AppStyling.RoleState.Pressed);
                }
                else
                {
                    if (hotTracked)
                    {
                        if (resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter)
                            uiRole.ResolveAppearance(ref appearanceData, ref requestedProps, AppStyling.RoleState.HotTracked);
                    }
                }

                if (resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter)
                    uiRole.ResolveAppearance(ref appearanceData, ref requestedProps, AppStyling.RoleState.Normal);
            }

            switch (this.ButtonStyle)
            {
                // Sets the back gradient plus the border, second border and inner border colors;
                // the last three are what DrawBorders paints with.
                case UIElementButtonStyle.Office2007RibbonButton:
                    if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor &&
                        !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        if (isSelected)
                            appearanceData.BackColor = Office2007ColorTable.Colors.PagerButtonPressedGradientDark;
                        else if (hotTracked)
                            appearanceData.BackColor = Office2007ColorTable.Colors.PagerButtonHotTrackedGradientDark;
                        else
                            appearanceData.BackColor = Office2007ColorTable.Colors.PagerButtonGradientDark;

                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2 &&
                        !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                    {
                        if (isSelected)
                            appearanceData.BackColor2 = Office2007ColorTable.Colors.PagerButtonPressedGradientLight;
                        else if (hotTracked)
                            appearanceData.BackColor2 = Office2007ColorTable.Colors.PagerButtonHotTrackedGradientLight;
                        else
                            appearanceData.BackColor2 = Office2007ColorTable.Colors.PagerButtonGradientLight;

                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle &&
                        !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    {
                        appearanceData.BackGradientStyle = GradientStyle.Vertical;

                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
                        !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    {
                        if (isSelected)
                            appearanceData.BorderColor = Office2007ColorTable.Colors.PagerButtonPressedBorderColor;
                        else if (hotTracked)
                            appearanceData.BorderColor = Office2007ColorTable.Colors.PagerButtonHotTrackedBorderColor;
                        else
                            appearanceData.BorderColor = Office2007ColorTable.Colors.PagerButtonBorderColor;

                        requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BorderColor2) == AppearancePropFlags.BorderColor2 &&
                        !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
                    {
                        if (isSelected)
                            appearanceData.BorderColor2 = Office2007ColorTable.Colors.PagerButtonPressedBorderColor2;
                        else if (hotTracked)
                            appearanceData.BorderColor2 = Office2007ColorTable.Colors.PagerButtonHotTrackedBorderColor2;
                        else
                            appearanceData.BorderColor2 = Office2007ColorTable.Colors.PagerButtonBorderColor2;

                        requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
                    }

                    if ((requestedProps & AppearancePropFlags.BorderColor3DBase) == AppearancePropFlags.BorderColor3DBase &&
                        !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
                    {
                        if (isSelected)
                            appearanceData.BorderColor3DBase = Office2007ColorTable.Colors.PagerButtonPressedBorderInner;
                        else if (hotTracked)
                            appearanceData.BorderColor3DBase = Office2007ColorTable.Colors.PagerButtonHotTrackedBorderInner;
                        else
                            appearanceData.BorderColor3DBase = Office2007ColorTable.Colors.PagerButtonBorderInner;

                        requestedProps = requestedProps & ~AppearancePropFlags.BorderColor3DBase;
                    }
                    break;

                // Sets only the back colors, a glass gradient and the first border color; other
                // properties are left to the base.
                case UIElementButtonStyle.ScenicRibbonButton:
                    if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor &&
                        !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        if (isSelected)
                            appearanceData.BackColor = ScenicRibbonColorTable.Colors.PagerButtonPressedGradientDark;
                        else if (hotTracked)
                            appearanceData.BackColor = ScenicRibbonColorTable.Colors.PagerButtonHotTrackedGradientDark;
                        else
                            appearanceData.BackColor = ScenicRibbonColorTable.Colors.PagerButtonGradientDark;

                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2 &&
                        !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                    {
                        if (isSelected)
                            appearanceData.BackColor2 = ScenicRibbonColorTable.Colors.PagerButtonPressedGradientLight;
                        else if (hotTracked)
                            appearanceData.BackColor2 = ScenicRibbonColorTable.Colors.PagerButtonHotTrackedGradientLight;
                        else
                            appearanceData.BackColor2 = ScenicRibbonColorTable.Colors.PagerButtonGradientLight;

                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle &&
                        !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                    {
                        appearanceData.BackGradientStyle = GradientStyle.GlassVertical;

                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
                        !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    {
                        if (isSelected)
                            appearanceData.BorderColor = ScenicRibbonColorTable.Colors.PagerButtonPressedBorderColor;
                        else if (hotTracked)
                            appearanceData.BorderColor = ScenicRibbonColorTable.Colors.PagerButtonHotTrackedBorderColor;
                        else
                            appearanceData.BorderColor = ScenicRibbonColorTable.Colors.PagerButtonBorderColor;

                        requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
                    }
                    break;
            }

            base.InitAppearance(ref appearanceData, ref requestedProps);

            // If the themed element alpha is still requested, resolve it to opaque.
            //
            if ((AppearancePropFlags.ThemedElementAlpha & requestedProps) != 0)
            {
                // The flag was found set just above, so the XOR clears it.
                appearanceData.ThemedElementAlpha = Alpha.Opaque;

                requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
            }
        }

        #endregion // InitAppearance

        #region PositionChildElements

        /// <summary>
        /// Centers the arrow in the button with integer division. Example: a 20 by 60 button at the
        /// origin with a 7 by 4 arrow puts the arrow at (6, 28).
        /// </summary>
        protected override void PositionChildElements()
        {
            // Clear the child elements list.
            //
            this.ChildElements.Clear();

            // Position our arrow element.
            //
            Rectangle rect = this.rectValue;

            Size sizeArrow = this.ArrowElement.Image.Size;

            Rectangle rectArrow  = new Rectangle(Point.Empty, sizeArrow);
                      rectArrow.Offset(
                                        rect.Left + (rect.Width - rectArrow.Width) / 2,
                                        rect.Top  + (rect.Height - rectArrow.Height) / 2);

            // The direction is read again on each layout, so it follows later orientation changes.
            this.ArrowElement.Initialize(this.PagerArea.GetArrowOrientation(this), ArrowUIElement.ArrowSize.Small);
            this.ArrowElement.Rect = rectArrow;
            this.ChildElements.Add(this.ArrowElement);
        }

        #endregion // PositionChildElements

        #region Region

        /// <summary>
        /// Built from the rectangle, the pager's border style and the corners GetButtonCorners
        /// picks for this button.
        /// </summary>
        public override System.Drawing.Region Region
        {
            get
            {
                return DrawUtility.CreateBorderRegion(this.Rect, this.PagerArea.BorderStyleRegion, this.PagerArea.GetButtonCorners(this));
            }
        }

        #endregion // Region

        #region UIRole

        /// <summary>
        /// Only horizontal directions map to roles; Up and Down return null, as does a missing
        /// toolbars manager.
        /// </summary>
        public override AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarsManager tbManager = this.ToolbarsManager;
                if (null == tbManager)
                    return null;

                switch (this.PagerArea.GetArrowOrientation(this))
                {
                    case ArrowUIElement.ArrowOrientation.Left:   return StyleUtils.GetRole(tbManager, StyleUtils.Role.RibbonPagerButtonLeft);
                    case ArrowUIElement.ArrowOrientation.Right:  return StyleUtils.GetRole(tbManager, StyleUtils.Role.RibbonPagerButtonRight);
                }

                return null;
            }
        }

        #endregion // UIRole



        #endregion // Methods
    }

    /// <summary>
    /// Viewport between the pager buttons that holds the scrolled content element.
    /// </summary>
    public class RibbonPagerContentAreaUIElement : Infragistics.Win.UIElement
    {
        #region Constructor

        internal RibbonPagerContentAreaUIElement(RibbonPagerAreaUIElement parent) :
            base(parent)
        {
        }
        #endregion // Constructor

        #region ClipChildren

        /// <summary>
        /// Keeps the shifted content from drawing outside this element's rectangle, over the
        /// buttons or past the pager.
        /// </summary>
        protected override bool ClipChildren
        {
            get
            {
                return true;
            }
        }

        #endregion // ClipChildren

        #region NonPublic

        /// <summary>
        /// Left empty so no background is painted behind the content.
        /// </summary>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
        }

        /// <summary>
        /// A press on the content inside a dock area that is not a popup area closes an open ribbon
        /// tab popup, then the base handling runs.
        /// </summary>
        protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            UltraToolbarsDockAreaUIElement element = (UltraToolbarsDockAreaUIElement)
                this.GetAncestor(typeof(UltraToolbarsDockAreaUIElement));

            if (element != null && element.IsPopupArea == false)
            {
                Ribbon ribbon = (Ribbon)this.GetContext(typeof(Ribbon));

                if (ribbon != null && ribbon.IsTabPopupOpen)
                    ribbon.TabMenuAgent.CloseDropDown(false);
            }

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        /// <summary>
        /// Places the content element at its full size, shifted back along the orientation by the
        /// pager's position and centered on the other axis.
        /// </summary>
        protected override void PositionChildElements()
        {
            this.ChildElements.Clear();

            RibbonPagerAreaUIElement pagerAreaElement = (RibbonPagerAreaUIElement)this.parentElement;

            UIElement contentElement = pagerAreaElement.ContentElement;
            if (null == contentElement)
                return;

            bool isVertical = pagerAreaElement.Orientation == Orientation.Vertical;

            Rectangle rectInsideBorders = this.RectInsideBorders;
            Size      visibleSizeOfContent = rectInsideBorders.Size;
            Size      fullSizeOfContent    = contentElement.Rect.Size;
            int       position             = pagerAreaElement.Position;

            int maxVertHorzContentExtent = isVertical
                                               ? fullSizeOfContent.Height
                                               : fullSizeOfContent.Width;

            // Offset the content element so that it shifted by the position.
            //
            Rectangle rectContent = new Rectangle(rectInsideBorders.Location, fullSizeOfContent);
            
            if (isVertical)
            {
                // The shift is clamped to 0..(full extent - visible extent). Example: content 500
                // wide, visible 260, position 220 gives min(220, 240) = 220, so X moves left by
                // 220; when the content fits, the shift is 0.
                rectContent.Y -= Math.Max(0, Math.Min(position, maxVertHorzContentExtent - visibleSizeOfContent.Height));
            }
            else
            {
                rectContent.X -= Math.Max(0, Math.Min(position, maxVertHorzContentExtent - visibleSizeOfContent.Width));
            }

            // Align the element the way we want it..
            //
            if (isVertical)
            {
                // A vertical pager centers the content horizontally; the horizontal branch below
                // centers it vertically.
                DrawUtility.AdjustHAlign( HAlign.Center, ref rectContent, rectInsideBorders );
            }
            else
            {
                DrawUtility.AdjustVAlign( VAlign.Middle, ref rectContent, rectInsideBorders );			
            }

            contentElement.Rect = rectContent;
            this.ChildElements.Add(contentElement);
        }

        #endregion // NonPublic
    }
}
