/*
 * Lays out the locations drop-down list: an item container fills the area inside the borders, and
 * when the list needs it a vertical scroll bar bound to the control's scroll manager runs along
 * the right edge. The element also resolves the list's appearance, collects the item elements and
 * the accessible elements, maps a point to the list item under it, and turns vertical mouse
 * panning into one-item scroll steps. Layout is rebuilt from the control's ParentLocation each
 * time PositionChildElements runs, and nothing is laid out while there is no parent location.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    /// <summary>
    /// Control element of the drop-down list that shows the child locations of a location.
    /// </summary>
    public class UltraLocationsDropDownListControlUIElement : ControlUIElementBase
    {
        #region Private Member Variables

        /// <summary>
        /// The owning control, which supplies ParentLocation, NeedsScrollbar and the ScrollManager
        /// used by layout and panning.
        /// </summary>
        private UltraLocationsDropDownListControl locationsDropDownListControl;

        #endregion // Private Member Variables

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public UltraLocationsDropDownListControlUIElement(UltraLocationsDropDownListControl locationsDropDownListControl, UltraNavigationBar navigationBar)
            : base(locationsDropDownListControl, navigationBar)
        {
            this.locationsDropDownListControl = locationsDropDownListControl;
        }

        #endregion // Constructor

        #region Base class overrides

        #region PositionChildElements

        /// <summary>
        /// Positions child elements of this element.
        /// </summary>
        protected override void PositionChildElements()
        {
            UltraNavigationBarLocation parentLocation = this.locationsDropDownListControl.ParentLocation;
            // Returns before touching any children, so an element with no parent location keeps
            // its previous layout.
            if ( null == parentLocation )
                return;

            // The old children are set aside and the field cleared, so only elements added in this
            // pass become children; the old set is searched only for a scroll bar element to
            // reuse.
            UIElementsCollection currentChildElements = this.ChildElements;
            this.childElementsCollection = null;

            Rectangle bordersRect = this.RectInsideBorders;

            bool needsScrollbar = this.locationsDropDownListControl.NeedsScrollbar;

            UltraNavigationBar navigationBar = this.NavigationBar;
            int scrollBarWidth = SystemInformation.VerticalScrollBarWidth;

            // The item container is created anew on every layout pass.
            LocationListItemContainerUIElement locationListItemContainerUIElement = new LocationListItemContainerUIElement( this, parentLocation );
            Rectangle itemContainerRect = bordersRect;

            // The container gives up the system scroll bar width on the right. Example: borders
            // 200 wide and scroll bar 17 wide give a 183-wide container, and the scroll bar goes
            // at left + 183 with width 17.
            if ( needsScrollbar )
                itemContainerRect.Width -= scrollBarWidth;

            locationListItemContainerUIElement.Rect = itemContainerRect;

            this.ChildElements.Add( locationListItemContainerUIElement );

            
            if (needsScrollbar)
            {
                ScrollBarInfo vScrollBar = this.locationsDropDownListControl.ScrollManager.VScrollBarInfo;
                ScrollBarUIElement scrollBarUIElement =
                    UIElement.ExtractExistingElement(currentChildElements, typeof(ScrollBarUIElement), true) as ScrollBarUIElement;

                // An earlier scroll bar element is reused only if it is vertical; otherwise a new
                // one is bound to the manager's ScrollBarInfo.
                if (null == scrollBarUIElement || scrollBarUIElement.Orientation != Orientation.Vertical)
                    scrollBarUIElement = new ScrollBarUIElement(this, vScrollBar);

                Rectangle scrollBarRect = bordersRect;
                scrollBarRect.Width = SystemInformation.VerticalScrollBarWidth;
                scrollBarRect.X += itemContainerRect.Width;

                scrollBarUIElement.Rect = scrollBarRect;

                this.ChildElements.Add(scrollBarUIElement);
            }
        }

        #endregion // PositionChildElements

        #region NavigationBar

        /// <summary>
        /// Gets the navigation bar associated with this ui element.
        /// </summary>
        public UltraNavigationBar NavigationBar
        {
            get { return this.UltraControl as UltraNavigationBar; }
        }

        #endregion // NavigationBar

        #region BorderStyle

        /// <summary>
        /// Returns border style
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.Solid; }
        }

        #endregion // BorderStyle

        #region BorderSides

        /// <summary>
        /// Returns borders.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get { return Border3DSide.All; }
        }

        #endregion // BorderSides

        #region InitAppearance

        /// <summary>
        /// InitAppearance.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraNavigationBar navigationBar = this.NavigationBar;
            if (null == navigationBar)
                return;

            // Bits outside AppearancePropFlags are dropped from the request before the bar
            // resolves the drop-down list appearance.
            requestedProps = requestedProps & AppearancePropFlags;
            navigationBar.AppearanceManager.ResolveLocationsDropDownListAppearance(null, ref appearance, ref requestedProps);
        }

        #endregion // InitAppearance

        #region DrawImageBackground

        /// <summary>
        /// Draws image background.
        /// </summary>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // Don't draw image background - the items draw their own image.
            //
        }

        #endregion // DrawImageBackground

        #region DefaultToolTipDisplayStyle

        /// <summary>
        /// Returns the default tooltip display style.
        /// </summary>
        protected override ToolTipDisplayStyle DefaultToolTipDisplayStyle
        {
            get { return ToolTipDisplayStyle.Standard; }
        }

        #endregion // DefaultToolTipDisplayStyle

        #endregion // Base class overrides

        #region Interal Members

        #region AppearancePropFlags

        /// <summary>
        /// Returns the supported appearance flags.
        /// </summary>
        internal static AppearancePropFlags AppearancePropFlags
        {
            get
            {
                // A fixed set of flag bits, used as the mask in InitAppearance.
                return (AppearancePropFlags)13220544517L;
            }
        }

        #endregion // AppearancePropFlags

        #region LocationElements

        /// <summary>
        /// Builds a new list on every read from the container's children, skipping any that are not
        /// list items; before the first layout there is no container and the list is empty.
        /// </summary>
        internal List<LocationListItemUIElement> LocationElements
        {
            get
            {
                LocationListItemContainerUIElement locationListContainerElement = this.GetDescendant(typeof(LocationListItemContainerUIElement)) as LocationListItemContainerUIElement;
                UIElementsCollection locationElementsCollection = locationListContainerElement != null ? locationListContainerElement.ChildElements : null;

                int count = locationElementsCollection != null ? locationElementsCollection.Count : 0;
                List<LocationListItemUIElement> list = new List<LocationListItemUIElement>(count);

                for (int i = 0; i < count; i++)
                {
                    LocationListItemUIElement locationListItemUIElement = locationElementsCollection[i] as LocationListItemUIElement;
                    if (locationListItemUIElement != null)
                        list.Add(locationListItemUIElement);
                }

                return list;
            }
        }

        #endregion // LocationElements

        #region AccessibleElements

        /// <summary>
        /// Gives the list items in container order, followed by the scroll bar when one is present.
        /// </summary>
        internal List<UIElement> AccessibleElements
        {
            get
            {
                LocationListItemContainerUIElement locationListContainerElement = this.GetDescendant(typeof(LocationListItemContainerUIElement)) as LocationListItemContainerUIElement;
                UIElementsCollection locationElementsCollection = locationListContainerElement != null ? locationListContainerElement.ChildElements : null;

                int count = locationElementsCollection != null ? locationElementsCollection.Count : 0;
                List<UIElement> list = new List<UIElement>(count);

                for (int i = 0; i < count; i++)
                {
                    LocationListItemUIElement locationListItemUIElement = locationElementsCollection[i] as LocationListItemUIElement;
                    if (locationListItemUIElement != null)
                        list.Add(locationListItemUIElement);
                }

                ScrollBarUIElement scrollBarUIElement = this.GetDescendant(typeof(ScrollBarUIElement)) as ScrollBarUIElement;
                if (scrollBarUIElement != null)
                    list.Add(scrollBarUIElement);

                return list;
            }
        }

        #endregion // AccessibleElements

        #region LocationListItemElementFromPoint

        /// <summary>
        /// Hit-tests the point and then walks up through the parents to the nearest list item;
        /// returns null over the scroll bar, the borders, or any point outside the items.
        /// </summary>
        internal LocationListItemUIElement LocationListItemElementFromPoint(Point point)
        {
            UIElement uiElement = this.ElementFromPoint(point);
            LocationListItemUIElement HotTrackingListItem = null;

            while (uiElement != null)
            {
                HotTrackingListItem = uiElement as LocationListItemUIElement;
                if (HotTrackingListItem != null)
                    break;

                uiElement = uiElement.Parent;
            }

            return HotTrackingListItem;
        }

        #endregion // LocationListItemElementFromPoint

        #region MousePanning

        /// <summary>
        /// Determines whether the element supports autoscrolling.
        /// </summary>
        protected override bool SupportsVerticalMousePanning
        {
            // Panning is offered only while the scroll bar is shown, in step with
            // PositionChildElements.
            get { return this.locationsDropDownListControl.NeedsScrollbar; }
        }

        /// <summary>
        /// Called when the element is auto scrolling.
        /// </summary>
        /// <param name="delta">The distance to scroll.</param>
        protected override void OnMousePanVertical(int delta)
        {
            // Every nonzero delta moves exactly one item whatever its size: -40 becomes one
            // SmallDecrement and +3 one SmallIncrement.
            if (delta != 0)
            {
                LocationsListScrollManager scrollManager = locationsDropDownListControl.ScrollManager;
                ScrollEventType scrollEventType = delta < 0 ? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement;
                scrollManager.Scroll(scrollEventType);
            }
        }

        #endregion // MousePanning

        #region UIRole

        /// <summary>
        /// Returns the ui role for the locations drop-down list.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraNavigationBar navBar = this.NavigationBar;
                UltraNavigationBarRole calendarRole = navBar != null ? navBar.ComponentRole as UltraNavigationBarRole : null;
                // Null when there is no navigation bar or its component role is not an
                // UltraNavigationBarRole.
                return calendarRole != null ? calendarRole.FromRoleId(UltraNavigationBarApplicationStylingRole.NavigationBarLocationsDropDownList) : null;
            }
        }

        #endregion // UIRole

        #endregion // Interal Members
    }
}
