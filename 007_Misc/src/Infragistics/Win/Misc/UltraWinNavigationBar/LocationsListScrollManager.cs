/*
 * Keeps the vertical scroll bar of a locations drop-down list in step with the list's parent
 * location and repaints the list whenever the scroll position moves. VScrollBarInfo creates the
 * scroll bar on first use and wires its Scroll and ValueChanged events to handlers that clamp the
 * value and rebuild the control's element tree. Initialize sets the position back to zero and can
 * also recompute the range and page size from the parent location's visible child count and its
 * resolved maximum number of drop-down items. The two Scroll overloads move to a given position or
 * step by a ScrollEventType, and both clamp into Minimum..MaximumDragValue before assigning.
 */
using System;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    internal class LocationsListScrollManager
    {
        #region Private Members

        /// <summary>
        /// The drop-down list control being scrolled; its ParentLocation, NavigationBar and
        /// UIElement are read each time they are needed rather than cached.
        /// </summary>
        private UltraLocationsDropDownListControl listControl;
        /// <summary>
        /// Null until VScrollBarInfo first runs and again after Dispose; reading VScrollBarInfo
        /// after Dispose builds a fresh scroll bar.
        /// </summary>
        private ScrollBarInfo vScrollBar;

        #endregion // Private Members

        #region Constructor

        /// <summary>
        /// Initialize(true) runs here, so constructing the manager already creates the scroll bar,
        /// sets its value to 0 and computes metrics if the control has a parent location.
        /// </summary>
        internal LocationsListScrollManager(UltraLocationsDropDownListControl listControl)
        {
            this.listControl = listControl;
            this.Initialize(true);
        }

        #endregion // Constructor

        #region Methods

        internal ScrollBarInfo VScrollBarInfo
        {
            get
            {
                if (null == this.vScrollBar)
                {
                    // Needs listControl.NavigationBar to be set, because its Appearances
                    // collection is passed in on first access.
                    this.vScrollBar = new ScrollBarInfo(this.listControl, System.Windows.Forms.Orientation.Vertical, this.listControl.NavigationBar.Appearances);
                    this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnVerticalScroll);
                    this.vScrollBar.ValueChanged += new EventHandler(this.OnScrollValueChanged);
                }

                return this.vScrollBar;
            }
        }

        internal int ScrollPosition
        {
            get { return this.VScrollBarInfo.Value; }
        }

        /// <summary>
        /// Returns without changes when there is no parent location, so the previous range stays in
        /// place.
        /// </summary>
        private void RecalculateMetrics()
        {
            UltraNavigationBarLocation parentLocation = this.listControl.ParentLocation;
            if ( null == parentLocation )
                return;

            int visibleCountForDropDownList = parentLocation.Locations.VisibleCountForDropDownList;
            int maximumDropDownItemsResolved = parentLocation.MaximumDropDownItemsResolved;

            ScrollBarInfo vScrollBar = this.VScrollBarInfo;
            vScrollBar.Minimum = 0;
            vScrollBar.SmallChange = 1;
            // Maximum is the last visible item index, floored at 1: for 10 visible items it is 9,
            // and for 0 or 1 items it stays 1, so the range never collapses to a single value.
            vScrollBar.Maximum = Math.Max(1, (visibleCountForDropDownList - 1));
            // The page size equals the number of items shown at once, so a page step moves by one
            // screenful of items.
            vScrollBar.LargeChange = maximumDropDownItemsResolved;
        }

        /// <summary>
        /// Clamps the value the user is scrolling to before the scroll bar applies it, then
        /// repaints the list.
        /// </summary>
        private void OnVerticalScroll(object sender, System.Windows.Forms.ScrollEventArgs args)
        {
            int newValue = args.NewValue;
            this.VerifyScrollValue(ref newValue);
            args.NewValue = newValue;

            this.DirtyControlElement();
        }

        private void OnScrollValueChanged(object sender, EventArgs args)
        {
            this.DirtyControlElement();
        }

        /// <summary>
        /// Clamps to the upper bound first, then to the lower, so Minimum wins if the bounds ever
        /// cross; with Minimum 0 and MaximumDragValue 5, 8 becomes 5 and -2 becomes 0.
        /// </summary>
        private void VerifyScrollValue(ref int value)
        {
            ScrollBarInfo vScrollBar = this.VScrollBarInfo;
            value = Math.Min(value, vScrollBar.MaximumDragValue);
            value = Math.Max(value, vScrollBar.Minimum);
        }

        #endregion // Methods

        #region Internal Methods

        internal void Initialize(bool recalculateMetrics)
        {
            // The position is reset even when recalculateMetrics is false, so a reused list always
            // opens at the top.
            this.VScrollBarInfo.Value = 0;

            if (recalculateMetrics)
                this.RecalculateMetrics();
        }

        #region Dispose

        /// <summary>
        /// Unhooks both handlers before disposing; a second call finds the field null and does
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            if (null != this.vScrollBar)
            {
                this.vScrollBar.Scroll -= new System.Windows.Forms.ScrollEventHandler(this.OnVerticalScroll);
                this.vScrollBar.ValueChanged -= new EventHandler(this.OnScrollValueChanged);
                this.vScrollBar.Dispose();
                this.vScrollBar = null;
            }
        }

        #endregion // Dispose

        #region Scroll

        public void Scroll(int scrollPosition)
        {
            this.VerifyScrollValue(ref scrollPosition);
            this.VScrollBarInfo.Value = scrollPosition;
        }

        /// <summary>
        /// Steps from the current position; types not listed, such as ThumbTrack or EndScroll, only
        /// re-clamp it. Example: position 3 with LargeChange 5 and LargeDecrement gives -2, which
        /// is clamped to 0.
        /// </summary>
        public void Scroll(System.Windows.Forms.ScrollEventType scrollEventType)
        {
            int scrollPosition = this.ScrollPosition;

            switch (scrollEventType)
            {
                case System.Windows.Forms.ScrollEventType.SmallIncrement:
                    scrollPosition++;
                    break;

                case System.Windows.Forms.ScrollEventType.SmallDecrement:
                    scrollPosition--;
                    break;

                case System.Windows.Forms.ScrollEventType.LargeIncrement:
                    scrollPosition += this.VScrollBarInfo.LargeChange;
                    break;

                case System.Windows.Forms.ScrollEventType.LargeDecrement:
                    scrollPosition -= this.VScrollBarInfo.LargeChange;
                    break;

                case System.Windows.Forms.ScrollEventType.First:
                    scrollPosition = this.VScrollBarInfo.Minimum;
                    break;

                case System.Windows.Forms.ScrollEventType.Last:
                    scrollPosition = this.VScrollBarInfo.MaximumDragValue;
                    break;

            }

            this.VerifyScrollValue(ref scrollPosition);
            this.VScrollBarInfo.Value = scrollPosition;
        }

        /// <summary>
        /// Marks the root element's children dirty and has them verified again so the items are
        /// laid out at the new offset, then Refresh repaints the control immediately.
        /// </summary>
        private void DirtyControlElement()
        {
            UIElement uiElement = this.listControl.UIElement;
            uiElement.DirtyChildElements(false);
            uiElement.VerifyChildElements(true);

            this.listControl.Refresh();
        }

        #endregion // Scroll

        #endregion // Internal Methods
    }
}
