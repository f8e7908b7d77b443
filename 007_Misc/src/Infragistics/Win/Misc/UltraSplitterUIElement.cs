/*
 * Draws a splitter bar and turns mouse input on it into drag operations. A single left click
 * starts a drag if the owner allows one, and captures the mouse. Later move and up events go to a
 * SplitDragManager created on first use, which is disposed after the drag ends or is cancelled.
 * Losing capture cancels the drag. The element also supplies default colors, gradients and cursors
 * for itself and its collapse button, and places that button when the owner asks for one. Nested
 * info classes carry orientation, pointer and extent data to the owner's drag events.
 */
namespace Infragistics.Win.Misc
{
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.AppStyling;
    using System.Drawing;
    using System.Windows.Forms;

    public class UltraSplitterUIElement : UIElement
    {
        /// <summary>
        /// Default collapse button extent, 35.
        /// </summary>
        internal const int DEFAULT_COLLAPSEBUTTON_EXTENT = 0x23;
        internal static readonly Color DEFAULT_DRAGINDICATOR_COLOR = SystemColors.WindowText;
        internal const double DEFAULT_DRAGINDICATOR_OPACITY = 0.5;
        private ISplitterOwner splitterOwner;
        private SplitDragManager splitDragManager;

        internal UltraSplitterUIElement(UIElement parent, ISplitterOwner splitterOwner) : base(parent)
        {
            this.splitterOwner = splitterOwner;
        }

        /// <summary>
        /// False when no manager exists yet, and also when a manager exists but its drag resources
        /// are already released.
        /// </summary>
        private bool IsDragging
        {
            get
            {
                return (this.splitDragManager != null) && this.splitDragManager.IsDragging;
            }
        }

        /// <summary>
        /// Left and Right docks count as vertical, Top and Bottom as horizontal. Any other dock
        /// value falls through to vertical.
        /// </summary>
        internal bool IsVertical
        {
            get
            {
                switch (this.SplitterOwner.SplitterDock)
                {
                    case DockStyle.Left:
                    case DockStyle.Right:
                        return true;

                    case DockStyle.Top:
                    case DockStyle.Bottom:
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Created on first use. DisposeSplitDragManager sets the field back to null, so each drag
        /// gets a new manager.
        /// </summary>
        private SplitDragManager SplitDragManager
        {
            get
            {
                if (this.splitDragManager == null)
                {
                    this.splitDragManager = new SplitDragManager(this);
                }
                return this.splitDragManager;
            }
        }

        /// <summary>
        /// An owner passed to the constructor wins. Otherwise the hosting control is used if it
        /// implements ISplitterOwner; if not, the result is null.
        /// </summary>
        public ISplitterOwner SplitterOwner
        {
            get
            {
                if (this.splitterOwner != null)
                {
                    return this.splitterOwner;
                }
                return this.Control as ISplitterOwner;
            }
        }

        /// <summary>
        /// When the owner refuses, this returns false, so OnMouseDown passes the click to the base
        /// class and does not capture the mouse.
        /// </summary>
        internal bool DragStart(Point mouseOffsetInControlCoords)
        {
            if (!this.SplitterOwner.CanStartDrag)
            {
                return false;
            }
            return this.SplitDragManager.DragStart(mouseOffsetInControlCoords);
        }

        /// <summary>
        /// Mouse moves outside a drag do nothing here; only the base handler sees them.
        /// </summary>
        internal void DragMove(Point mouseOffsetInControlCoords)
        {
            if (this.IsDragging)
            {
                this.splitDragManager.DragMove(mouseOffsetInControlCoords);
            }
        }

        internal void DragEnd(Point mouseOffsetInControlCoords)
        {
            if (this.IsDragging)
            {
                // The manager applies the extent and raises its event, then this element disposes
                // the manager and drops it.
                this.splitDragManager.DragEnd(mouseOffsetInControlCoords);
                this.DisposeSplitDragManager();
            }
        }

        internal void DragCancel()
        {
            if (this.IsDragging)
            {
                this.splitDragManager.DragCancel();
                this.DisposeSplitDragManager();
            }
        }

        private void DisposeSplitDragManager()
        {
            if (this.splitDragManager != null)
            {
                this.splitDragManager.Dispose();
                this.splitDragManager = null;
            }
        }

        /// <summary>
        /// Each default it supplies is cleared from requestedProps, so later stages of resolution
        /// do not overwrite it. Values already removed from the request by the owner are left
        /// alone.
        /// </summary>
        public void ResolveAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
            {
                appearance.BackColor = SystemColors.ControlLight;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }
            if ((requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2)
            {
                appearance.BackColor2 = SystemColors.ControlLightLight;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
            }
            // The gradient follows the bar's direction. Docks other than the four sides set
            // nothing and leave the flag requested.
            if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle)
            {
                switch (this.SplitterOwner.SplitterDock)
                {
                    case DockStyle.Left:
                    case DockStyle.Right:
                        appearance.BackGradientStyle = GradientStyle.GlassLeft50;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                        break;

                    case DockStyle.Top:
                    case DockStyle.Bottom:
                        appearance.BackGradientStyle = GradientStyle.GlassTop50;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                        break;
                }
            }
            if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
            {
                appearance.BorderColor = SystemColors.ActiveBorder;
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
            }
            // The cursor flag is not cleared. A split cursor is set only if no cursor was set
            // earlier and dragging is allowed, so a bar that cannot be dragged keeps the normal
            // cursor.
            if ((requestedProps & AppearancePropFlags.Cursor) == AppearancePropFlags.Cursor)
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.Cursor) && this.SplitterOwner.CanStartDrag)
                {
                    appearance.Cursor = this.IsVertical ? Cursors.VSplit : Cursors.HSplit;
                }
            }
        }

        /// <summary>
        /// The order gives precedence. A hot button takes BackColor first; a checked one then fills
        /// whatever is still requested; general fallbacks fill the rest. Hot and checked gives
        /// BackColor ControlDark and BackColor2 ControlDark. Neither gives Control and GrayText.
        /// </summary>
        public virtual void ResolveButtonAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState buttonState)
        {
            // Bit 2 of the state is read as checked and bit 1 as hot.
            bool checkedState = (((int) buttonState) & 2) == 2;
            bool hotState = (((int) buttonState) & 1) == 1;
            if (hotState && ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor))
            {
                appearance.BackColor = SystemColors.ControlDark;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }
            if (checkedState)
            {
                if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
                {
                    appearance.BackColor = SystemColors.Control;
                    requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                }
                if ((requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2)
                {
                    appearance.BackColor2 = SystemColors.ControlDark;
                    requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
                }
            }
            if ((requestedProps & AppearancePropFlags.ImageVAlign) == AppearancePropFlags.ImageVAlign)
            {
                appearance.ImageVAlign = VAlign.Middle;
                requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
            }
            if ((requestedProps & AppearancePropFlags.ImageHAlign) == AppearancePropFlags.ImageHAlign)
            {
                appearance.ImageHAlign = HAlign.Center;
                requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
            }
            if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
            {
                appearance.BackColor = SystemColors.Control;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }
            if ((requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2)
            {
                appearance.BackColor2 = SystemColors.GrayText;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
            }
            if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle)
            {
                switch (this.SplitterOwner.SplitterDock)
                {
                    case DockStyle.Left:
                    case DockStyle.Right:
                        appearance.BackGradientStyle = GradientStyle.Horizontal;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                        break;

                    case DockStyle.Top:
                    case DockStyle.Bottom:
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                        break;
                }
            }
            // As with the bar, a cursor set earlier is kept; otherwise the button shows the
            // default arrow instead of the bar's split cursor.
            if ((requestedProps & AppearancePropFlags.Cursor) == AppearancePropFlags.Cursor)
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.Cursor))
                {
                    appearance.Cursor = Cursors.Default;
                }
            }
        }

        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.SplitterOwner.SplitterBorderStyle;
            }
        }

        /// <summary>
        /// The owner resolves first, so its values take precedence over the base class defaults.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.SplitterOwner.ResolveSplitterAppearance(ref appearance, ref requestedProps);
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// The old children are detached and the collection is set to null. When the collapse UI is
        /// not a button, no children are added back.
        /// </summary>
        protected override void PositionChildElements()
        {
            base.PositionChildElements();
            UIElementsCollection oldElements = this.childElementsCollection;
            this.childElementsCollection = null;
            if (this.SplitterOwner.CollapseUIType == CollapseUIType.Button)
            {
                // An existing button is reused and reinitialized rather than recreated on each
                // layout.
                SplitterButtonUIElement buttonElement = (SplitterButtonUIElement) UIElement.ExtractExistingElement(oldElements, typeof(SplitterButtonUIElement), true);
                if (buttonElement == null)
                {
                    buttonElement = new SplitterButtonUIElement(this, this.SplitterOwner);
                }
                else
                {
                    buttonElement.Initialize(this.SplitterOwner);
                }
                // The button spans the bar's full thickness and ButtonExtent along its length. It
                // is then aligned to the center and middle of the inner rectangle.
                Rectangle buttonRect = this.RectInsideBorders;
                if (this.IsVertical)
                {
                    buttonRect.Height = this.SplitterOwner.ButtonExtent;
                }
                else
                {
                    buttonRect.Width = this.SplitterOwner.ButtonExtent;
                }
                DrawUtility.AdjustHAlign(HAlign.Center, ref buttonRect, this.RectInsideBorders);
                DrawUtility.AdjustVAlign(VAlign.Middle, ref buttonRect, this.RectInsideBorders);
                buttonElement.Rect = buttonRect;
                this.ChildElements.Add(buttonElement);
            }
        }

        /// <summary>
        /// Cancelling here removes the indicator and keyboard filter when capture is lost in the
        /// middle of a drag.
        /// </summary>
        protected override void OnCaptureAborted()
        {
            this.DragCancel();
            base.OnCaptureAborted();
        }

        protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // Only a single left click starts a drag. Double clicks and other buttons go to the
            // base class.
            if ((e.Button == MouseButtons.Left) && (e.Clicks == 1) && this.DragStart(new Point(e.X, e.Y)))
            {
                // Capturing routes the following move and up events to this element even when the
                // pointer leaves the bar.
                captureMouseForElement = this;
                return true;
            }
            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            this.DragMove(new Point(e.X, e.Y));
            base.OnMouseMove(e);
        }

        protected override bool OnMouseUp(MouseEventArgs e)
        {
            this.DragEnd(new Point(e.X, e.Y));
            return base.OnMouseUp(e);
        }

        public override UIRole UIRole
        {
            get
            {
                return this.SplitterOwner.SplitterElementUIRole;
            }
        }

        /// <summary>
        /// Shared base for every drag event argument; it holds only the splitter orientation.
        /// </summary>
        public abstract class UltraSplitterUIElementDragInfoBase
        {
            private System.Windows.Forms.Orientation splitterOrientation;

            public UltraSplitterUIElementDragInfoBase(System.Windows.Forms.Orientation splitterOrientation)
            {
                this.splitterOrientation = splitterOrientation;
            }

            public System.Windows.Forms.Orientation SplitterOrientation
            {
                get
                {
                    return this.splitterOrientation;
                }
            }
        }

        /// <summary>
        /// Adds the pointer location and the original, minimum and maximum target extents. All of
        /// them are read-only.
        /// </summary>
        public abstract class UltraSplitterUIElementDragInProgressInfoBase : Infragistics.Win.Misc.UltraSplitterUIElement.UltraSplitterUIElementDragInfoBase
        {
            private Point mouseLocation;
            private int originalTargetExtent;
            private int minTargetExtent;
            private int maxTargetExtent;

            public UltraSplitterUIElementDragInProgressInfoBase(System.Windows.Forms.Orientation splitterOrientation, Point mouseLocation, int originalTargetExtent, int minTargetExtent, int maxTargetExtent) : base(splitterOrientation)
            {
                this.mouseLocation = mouseLocation;
                this.originalTargetExtent = originalTargetExtent;
                this.minTargetExtent = minTargetExtent;
                this.maxTargetExtent = maxTargetExtent;
            }

            public Point MouseLocation
            {
                get
                {
                    return this.mouseLocation;
                }
            }

            public int OriginalTargetExtent
            {
                get
                {
                    return this.originalTargetExtent;
                }
            }

            public int MinTargetExtent
            {
                get
                {
                    return this.minTargetExtent;
                }
            }

            public int MaxTargetExtent
            {
                get
                {
                    return this.maxTargetExtent;
                }
            }
        }

        public class UltraSplitterUIElementDragStartInfo : Infragistics.Win.Misc.UltraSplitterUIElement.UltraSplitterUIElementDragInfoBase
        {
            public UltraSplitterUIElementDragStartInfo(System.Windows.Forms.Orientation splitterOrientation) : base(splitterOrientation)
            {
            }
        }

        public class UltraSplitterUIElementDraggingInfo : Infragistics.Win.Misc.UltraSplitterUIElement.UltraSplitterUIElementDragInProgressInfoBase
        {
            private int newTargetExtent;

            public UltraSplitterUIElementDraggingInfo(System.Windows.Forms.Orientation splitterOrientation, Point mouseLocation, int originalTargetExtent, int newTargetExtent, int minTargetExtent, int maxTargetExtent) : base(splitterOrientation, mouseLocation, originalTargetExtent, minTargetExtent, maxTargetExtent)
            {
                this.newTargetExtent = newTargetExtent;
            }

            /// <summary>
            /// The setter clamps to the min and max range. With min 50 and max 300, setting 400
            /// stores 300. The constructor value is stored without clamping.
            /// </summary>
            public int NewTargetExtent
            {
                get
                {
                    return this.newTargetExtent;
                }
                set
                {
                    this.newTargetExtent = value;
                    if (this.newTargetExtent < base.MinTargetExtent)
                    {
                        this.newTargetExtent = base.MinTargetExtent;
                    }
                    if (this.newTargetExtent > base.MaxTargetExtent)
                    {
                        this.newTargetExtent = base.MaxTargetExtent;
                    }
                }
            }
        }

        /// <summary>
        /// Carries the original extent only. By the time this info is raised, the new extent has
        /// already been applied to the target through SetTargetExtent.
        /// </summary>
        public class UltraSplitterUIElementDragCompletedInfo : Infragistics.Win.Misc.UltraSplitterUIElement.UltraSplitterUIElementDragInProgressInfoBase
        {
            public UltraSplitterUIElementDragCompletedInfo(System.Windows.Forms.Orientation splitterOrientation, Point mouseLocation, int originalTargetExtent, int minTargetExtent, int maxTargetExtent) : base(splitterOrientation, mouseLocation, originalTargetExtent, minTargetExtent, maxTargetExtent)
            {
            }
        }

        public class UltraSplitterUIElementDragCancelledInfo : Infragistics.Win.Misc.UltraSplitterUIElement.UltraSplitterUIElementDragInfoBase
        {
            public UltraSplitterUIElementDragCancelledInfo(System.Windows.Forms.Orientation splitterOrientation) : base(splitterOrientation)
            {
            }
        }
    }
}
