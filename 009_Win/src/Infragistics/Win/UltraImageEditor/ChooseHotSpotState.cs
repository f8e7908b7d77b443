/*
 * Tracks one hot-spot point that the user picks by clicking or dragging over the magnified view,
 * and raises the owner's hot-spot event on each change. hotSpot follows the mouse, while
 * originalHotSpot keeps the value from before the gesture, so MouseUp commits only when the point
 * actually moved. PopulateEditInfo stores originalHotSpot in a nested CHSSEditInfo on the
 * EditInfo. When that record is applied, AfterEditInfoApplied reads the point back into both
 * fields.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraImageEditor
{
    internal class ChooseHotSpotState : EditStateBase
    {
        #region Private Members

        /// <summary>
        /// (-1, -1) means no hot spot has been chosen yet. Both fields start equal, so a first
        /// click on any pixel counts as a change.
        /// </summary>
        private Point hotSpot = new Point(-1, -1);
        private Point originalHotSpot = new Point(-1, -1);

        #endregion //Private Members

        #region Constructor

        public ChooseHotSpotState(UltraImageEditor owner) : base(owner) { }

        #endregion //Constructor

        #region Public Properties

        public Point HotSpot
        {
            get { return this.hotSpot; }
            set { this.hotSpot = value; }
        }

        #endregion //Public Properties

        #region Base Class Method Overrides

        public override void AfterEditInfoApplied(EditInfo ei)
        {
            // AdditionInfo may be null or hold some other payload; the as-cast then yields null
            // and both fields are left unchanged.
            CHSSEditInfo chIEi = ei.AdditionInfo as CHSSEditInfo;
            if (chIEi != null)
            {
                this.hotSpot = this.originalHotSpot = chIEi.HotSpot;
            }

            base.AfterEditInfoApplied(ei);
        }

        public override void BeforeEditInfoApplied()
        {
            // Brings originalHotSpot up to the live value before a stored record replaces them.
            this.originalHotSpot = this.hotSpot;

            base.BeforeEditInfoApplied();
        }

        /// <summary>
        /// Left empty so Escape does not cancel a hot-spot drag. The base KeyDown still resets the
        /// edit image and updates the cursor around this call.
        /// </summary>
        protected override void EscapeKeyPressed()
        {
        }

        public override void MouseDown(Point virtualPosition)
        {
            // Saves the value from before the press so MouseUp can tell whether the press and any
            // drag changed it.
            this.originalHotSpot = this.hotSpot;
            UpdateHotSpot(virtualPosition);
        }

        public override void MouseMove(Point virtualPosition)
        {
            // Only do something if this is in action
            if (Control.MouseButtons != MouseButtons.None)
            {
                UpdateHotSpot(virtualPosition);
            }
        }

        public override void MouseUp(Point virtualPosition)
        {
            // Runs only once every button is up, so releasing one of two held buttons keeps the
            // gesture open.
            if (Control.MouseButtons == MouseButtons.None)
            {
                if (!isCancelled)
                {
                    // Example: clicking again on the current hot spot leaves both values equal, so
                    // nothing is committed.
                    if (this.originalHotSpot != this.hotSpot)
                    {
                        this.owner.CommitChanges();
                        // Updated after CommitChanges, so originalHotSpot still holds the pre-drag
                        // value while the commit runs.
                        this.originalHotSpot = this.hotSpot;
                    }
                }
                // Clears any cancel so the next press starts fresh.
                this.isCancelled = false;
            }
        }

        public override void PopulateEditInfo(EditInfo ei)
        {
            // Stores the value from before the gesture, not the live hotSpot.
            ei.AdditionInfo = new CHSSEditInfo(this.originalHotSpot);

            base.PopulateEditInfo(ei);
        }

        public override bool Undo()
        {
            // There is no real way to undo in this edit state
            return false;
        }

        public override void ShowMousedOverPixel(Point oldVirtualPosition, Point virtualPosition)
        {
            // Don't need to reverse lines, just show a darkened pixel
            if (this.owner.IsMouseOverBlowUp)
            {
                // A 1x1 rectangle darkens just the hovered pixel. Empty removes the mark when the
                // mouse leaves the magnified area.
                this.owner.DarkRect = new Rectangle(virtualPosition, new Size(1, 1));
            }
            else
            {
                this.owner.DarkRect = Rectangle.Empty;
            }

            this.owner.RepaintMagView();
        }

        /// <summary>
        /// Positions outside the blow-up are ignored, so dragging off it keeps the last hot spot
        /// chosen inside.
        /// </summary>
        private void UpdateHotSpot(Point virtualPosition)
        {
            if (!isCancelled)
            {
                if (this.owner.IsMouseOverBlowUp)
                {
                    this.hotSpot = virtualPosition;
                    this.owner.FireHotSpotChangedEvent();
                }
            }
        }

        public override ImageEditMode EditMode
        {
            get { return ImageEditMode.ChooseHotSpot; }
        }

        #endregion //Base Class Method Overrides

        /// <summary>
        /// Read-only payload that carries one hot-spot point inside EditInfo.AdditionInfo.
        /// </summary>
        private class CHSSEditInfo
        {
            #region Private Members

            private Point hotSpot;

            #endregion //Private Members

            #region Constructor

            public CHSSEditInfo(Point hotSpot)
            {
                this.hotSpot = hotSpot;
            }

            #endregion //Constructor

            #region Public Properties

            public Point HotSpot
            {
                get
                {
                    return this.hotSpot;
                }
            }

            #endregion //Public Properties 
        }
    }
}
