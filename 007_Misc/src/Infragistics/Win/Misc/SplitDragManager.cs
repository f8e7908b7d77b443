/*
 * Lets the user drag a splitter bar to resize its owner's target, and owns every resource the drag
 * needs. DragStart records the pointer position and the bar's screen rectangle, creates a drag
 * indicator filled with the owner's color, and installs a keyboard message filter. Each DragMove
 * turns the pointer's distance from that start point into a new target extent, clamps it to the
 * owner's range, lets the owner adjust it, and moves the indicator to match. DragEnd applies the
 * last extent; DragCancel applies nothing. Both release the filter, indicator and bitmap, and then
 * raise the matching owner event.
 */
namespace Infragistics.Win.Misc
{
    using Infragistics.Shared;
    using Infragistics.Win;
    using System;
    using System.Drawing;
    using System.Security.Permissions;
    using System.Windows.Forms;

    /// <summary>
    /// Serves one drag at a time. Its fields are filled by DragStart, read by DragMove and DragEnd,
    /// and cleared by DisposeDragResources.
    /// </summary>
    internal class SplitDragManager : IDisposable
    {
        private UltraSplitterUIElement ultraSplitterUIElement;
        /// <summary>
        /// Pointer position at DragStart; every move measures its offset from this point rather
        /// than from the previous move.
        /// </summary>
        private Point mouseOffsetInControlCoords;
        /// <summary>
        /// Read from the element at DragStart and kept for the whole drag, so it picks which
        /// pointer axis counts.
        /// </summary>
        private bool vertical;
        /// <summary>
        /// Screen rectangle of the bar at DragStart. DragMove shifts a copy of it, so the indicator
        /// is always placed relative to the original position.
        /// </summary>
        private Rectangle splitterRectOnScreen;
        private DragDropIndicatorManager dragDropIndicatorManager;
        private Bitmap dragPreviewBitmap;
        private UltraSplitterMessageFilter ultraSplitterMessageFilter;
        /// <summary>
        /// Result of the latest calculation. DragStart sets it, so DragEnd has a value even when
        /// the pointer never moved.
        /// </summary>
        private SplitInfo splitInfo;

        internal SplitDragManager(UltraSplitterUIElement ultraSplitterUIElement)
        {
            this.ultraSplitterUIElement = ultraSplitterUIElement;
        }

        /// <summary>
        /// True from DragStart until the indicator manager is disposed by an end, a cancel, an
        /// Escape key or Dispose.
        /// </summary>
        public bool IsDragging
        {
            get
            {
                return (this.dragDropIndicatorManager != null);
            }
        }

        /// <summary>
        /// Adds the pointer offset to the starting extent, flipping its sign for Right and Bottom
        /// docks first.
        /// </summary>
        private int CalculateNewExtent(int originalExtent, int offset)
        {
            offset = this.ReverseOffSetIfNeccessary(offset);
            return (originalExtent + offset);
        }

        /// <summary>
        /// Turns the pointer's axis offset from the drag start into an extent clamped to the
        /// owner's MinExtent and MaxExtent. Left dock example: start X=100, pointer X=130 gives
        /// offset 30, and extent 200 becomes 230. With MaxExtent 220 the correction is -10, so
        /// offset 20 and extent 220. Right dock example: the same offset 30 gives 200-30=170. With
        /// MinExtent 180 the correction is 10, reversed to -10, so offset 20 and extent 200-20=180.
        /// </summary>
        private SplitInfo CalculateSplitInfo(ref Point pointInControlCoords)
        {
            int offset;
            if (this.vertical)
            {
                offset = (pointInControlCoords.X - this.mouseOffsetInControlCoords.X);
            }
            else
            {
                offset = (pointInControlCoords.Y - this.mouseOffsetInControlCoords.Y);
            }
            int orignalExtent = this.SplitterOwner.GetTargetExtent();
            int newExtent = this.CalculateNewExtent(orignalExtent, offset);
            int correction = 0;
            int minExtent = this.SplitterOwner.MinExtent;
            int maxExtent = this.SplitterOwner.MaxExtent;
            if (newExtent < minExtent)
            {
                correction = minExtent - newExtent;
            }
            else if (newExtent > maxExtent)
            {
                correction = maxExtent - newExtent;
            }
            // The correction is in extent terms, so it is reversed back into pointer terms before
            // it is added to the offset. The stored offset then matches the clamped extent.
            if (correction != 0)
            {
                correction = this.ReverseOffSetIfNeccessary(correction);
                offset += correction;
                newExtent = this.CalculateNewExtent(orignalExtent, offset);
            }
            return new SplitInfo(orignalExtent, newExtent, offset, minExtent, maxExtent);
        }

        private Bitmap CreateDragPreviewImage()
        {
            // Any bitmap left from an earlier drag is released before a new one is made.
            this.DisposeDragPreviewImage();
            // The bitmap is the size of the bar's element rectangle and is filled with one solid
            // color.
            this.dragPreviewBitmap = new Bitmap(this.ultraSplitterUIElement.Rect.Size.Width, this.ultraSplitterUIElement.Rect.Size.Height);
            using (Graphics graphics = Graphics.FromImage(this.dragPreviewBitmap))
            {
                graphics.Clear(this.SplitterOwner.DragIndicatorColor);
            }
            return this.dragPreviewBitmap;
        }

        private void DisposeDragPreviewImage()
        {
            if (this.dragPreviewBitmap != null)
            {
                this.dragPreviewBitmap.Dispose();
            }
        }

        private void DisposeDragDropIndicatorManager()
        {
            if (this.dragDropIndicatorManager != null)
            {
                // The indicator is hidden before disposal so it does not stay on screen.
                this.dragDropIndicatorManager.HideDragIndicator();
                this.dragDropIndicatorManager.Dispose();
                this.dragDropIndicatorManager = null;
            }
        }

        private void DisposeDragResources()
        {
            // Removing the filter first stops further keyboard messages from reaching a manager
            // that is being torn down.
            this.DisposeMessageFilter();
            this.DisposeDragDropIndicatorManager();
            this.DisposeDragPreviewImage();
        }

        private void DisposeMessageFilter()
        {
            if (this.ultraSplitterMessageFilter != null)
            {
                Infragistics.Win.Utilities.RemoveMessageFilter(this.ultraSplitterMessageFilter);
                this.ultraSplitterMessageFilter = null;
            }
        }

        /// <summary>
        /// Discards the drag without calling SetTargetExtent, so the target keeps the extent it had
        /// before the drag.
        /// </summary>
        public void DragCancel()
        {
            this.DisposeDragResources();
            this.SplitterOwner.OnSplitterDragCancelled(new UltraSplitterUIElement.UltraSplitterUIElementDragCancelledInfo(this.SplitterOrientation));
        }

        /// <summary>
        /// Applies the extent from the last move, which may include the owner's change from
        /// OnSplitterDragging. Resources are released before the owner hears of completion. The
        /// completion info carries the original extent, not the new one.
        /// </summary>
        public void DragEnd(Point pointInControlCoords)
        {
            this.SplitterOwner.SetTargetExtent(this.splitInfo.NewExtent);
            this.DisposeDragResources();
            UltraSplitterUIElement.UltraSplitterUIElementDragCompletedInfo dragInfo = new UltraSplitterUIElement.UltraSplitterUIElementDragCompletedInfo(this.SplitterOrientation, pointInControlCoords, this.splitInfo.OrignalExtent, this.splitInfo.MinExtent, this.splitInfo.MaxExtent);
            this.SplitterOwner.OnSplitterDragCompleted(dragInfo);
        }

        /// <summary>
        /// Changes nothing on the target itself: it recalculates the extent, lets
        /// OnSplitterDragging change NewTargetExtent (the setter clamps it), and moves only the
        /// indicator.
        /// </summary>
        public void DragMove(Point pointInControlCoords)
        {
            Rectangle splitterRectOnScreen = this.splitterRectOnScreen;
            this.splitInfo = this.CalculateSplitInfo(ref pointInControlCoords);
            UltraSplitterUIElement.UltraSplitterUIElementDraggingInfo dragInfo = new UltraSplitterUIElement.UltraSplitterUIElementDraggingInfo(this.SplitterOrientation, pointInControlCoords, this.splitInfo.OrignalExtent, this.splitInfo.NewExtent, this.splitInfo.MinExtent, this.splitInfo.MaxExtent);
            this.SplitterOwner.OnSplitterDragging(dragInfo);
            this.splitInfo.NewExtent = dragInfo.NewTargetExtent;
            // The indicator follows the extent the owner accepted, not the raw pointer. The extent
            // change is turned back into a screen shift, with the sign flipped for Right and
            // Bottom docks.
            int offset = dragInfo.NewTargetExtent - dragInfo.OriginalTargetExtent;
            offset = this.ReverseOffSetIfNeccessary(offset);
            if (this.vertical)
            {
                splitterRectOnScreen.Offset(offset, 0);
            }
            else
            {
                splitterRectOnScreen.Offset(0, offset);
            }
            this.dragDropIndicatorManager.ShowDragIndicator(splitterRectOnScreen.Location);
        }

        /// <summary>
        /// The order matters. The indicator and filter exist before OnSplitterDragStart is raised.
        /// The initial calculation uses the start point itself, so the offset is 0 and the extent
        /// is the current one, clamped if it is out of range.
        /// </summary>
        public bool DragStart(Point mouseOffsetInControlCoords)
        {
            this.mouseOffsetInControlCoords = mouseOffsetInControlCoords;
            this.splitterRectOnScreen = this.ultraSplitterUIElement.Control.RectangleToScreen(this.ultraSplitterUIElement.Rect);
            this.vertical = this.ultraSplitterUIElement.IsVertical;
            this.dragDropIndicatorManager = new DragDropIndicatorManager(Point.Empty, new UIElement[] { this.ultraSplitterUIElement }, this.vertical ? System.Windows.Forms.Orientation.Vertical : System.Windows.Forms.Orientation.Horizontal, this.ultraSplitterUIElement.Control, this.SplitterOwner.DragIndicatorOpacity);
            Bitmap dragPreviewImage = this.CreateDragPreviewImage();
            this.dragDropIndicatorManager.InitializeDragIndicator(dragPreviewImage);
            this.ultraSplitterMessageFilter = new UltraSplitterMessageFilter(this);
            Infragistics.Win.Utilities.AddMessageFilter(this.ultraSplitterMessageFilter);
            this.SplitterOwner.OnSplitterDragStart(new UltraSplitterUIElement.UltraSplitterUIElementDragStartInfo(this.SplitterOrientation));
            this.splitInfo = this.CalculateSplitInfo(ref mouseOffsetInControlCoords);
            return true;
        }

        public void Dispose()
        {
            this.DisposeDragResources();
        }

        /// <summary>
        /// For Right and Bottom docks the sign is flipped, so pointer movement toward the left or
        /// top increases the extent.
        /// </summary>
        private int ReverseOffSetIfNeccessary(int offset)
        {
            switch (this.ultraSplitterUIElement.SplitterOwner.SplitterDock)
            {
                case DockStyle.Right:
                case DockStyle.Bottom:
                    return -offset;
            }
            return offset;
        }

        private ISplitterOwner SplitterOwner
        {
            get
            {
                return this.ultraSplitterUIElement.SplitterOwner;
            }
        }

        /// <summary>
        /// Read from the element on each call, unlike the vertical field, which is fixed at
        /// DragStart.
        /// </summary>
        private System.Windows.Forms.Orientation SplitterOrientation
        {
            get
            {
                return (this.ultraSplitterUIElement.IsVertical ? System.Windows.Forms.Orientation.Vertical : System.Windows.Forms.Orientation.Horizontal);
            }
        }

        /// <summary>
        /// Holds the numbers from one calculation. DragMove replaces NewExtent with the owner's
        /// clamped value.
        /// </summary>
        private class SplitInfo
        {
            private int orignalExtent;
            private int newExtent;
            private int offset;
            private int minExtent;
            private int maxExtent;

            internal SplitInfo(int orignalExtent, int newExtent, int offset, int minExtent, int maxExtent)
            {
                this.orignalExtent = orignalExtent;
                this.newExtent = newExtent;
                this.offset = offset;
                this.minExtent = minExtent;
                this.maxExtent = maxExtent;
            }

            public int MinExtent
            {
                get
                {
                    return this.minExtent;
                }
                set
                {
                    this.minExtent = value;
                }
            }

            public int MaxExtent
            {
                get
                {
                    return this.maxExtent;
                }
                set
                {
                    this.maxExtent = value;
                }
            }

            public int NewExtent
            {
                get
                {
                    return this.newExtent;
                }
                set
                {
                    this.newExtent = value;
                }
            }

            public int Offset
            {
                get
                {
                    return this.offset;
                }
                set
                {
                    this.offset = value;
                }
            }

            public int OrignalExtent
            {
                get
                {
                    return this.orignalExtent;
                }
                set
                {
                    this.orignalExtent = value;
                }
            }
        }

        /// <summary>
        /// Placed in the message loop only for the length of a drag, so keystrokes do not reach
        /// other controls while dragging.
        /// </summary>
        private class UltraSplitterMessageFilter : IMessageFilter
        {
            private Infragistics.Win.Misc.SplitDragManager splitDragManager;

            internal UltraSplitterMessageFilter(Infragistics.Win.Misc.SplitDragManager splitDragManager)
            {
                this.splitDragManager = splitDragManager;
            }

            [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
            bool IMessageFilter.PreFilterMessage(ref Message m)
            {
                // Messages outside the Win32 keyboard range, WM_KEYFIRST to WM_KEYLAST, pass
                // through untouched.
                if ((m.Msg < 0x100) || (m.Msg > 0x109))
                {
                    return false;
                }
                // A key-down of Escape cancels the drag, and that call removes this filter. Every
                // keyboard message in the range, Escape included, is swallowed by returning true.
                if ((m.Msg == 0x100) && ((int) Keys.Escape == ((int) (long) m.WParam)))
                {
                    this.splitDragManager.DragCancel();
                }
                return true;
            }
        }
    }
}
