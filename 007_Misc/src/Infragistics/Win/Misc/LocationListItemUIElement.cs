#region Using directives

using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc.UltraWinNavigationBar;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;
using IAccessibleEntity = Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity;

#endregion // Using directives


namespace Infragistics.Win.Misc
{
    /// <summary>
    /// A UI element for a <see cref="UltraNavigationBarLocation"/> that is displayed on a location in the expanded location's List pane.
    /// </summary>
    /// <seealso cref="UltraNavigationBarLocation"/> 
	public class LocationListItemUIElement : NavigationBarUIElementBase, IAccessibleEntity
    {
        #region Nested Types
        internal class LocationListItemUIElementAccessibleObject : UIElementAccessibleObject
        {
            #region Member Variables

            private LocationListItemUIElement listItemElement;

            #endregion // Member Variables

            #region Constructor

            public LocationListItemUIElementAccessibleObject(
                LocationListItemUIElement listItemElement,
                AccessibleRole role,
                string name, string description)
                : base(listItemElement, role, name, description)
            {
                if (listItemElement == null)
                    throw new ArgumentNullException("listItemElement");

                this.listItemElement = listItemElement;
            }

            #endregion // Constructor

            #region ChildElementRelatedMethods

            public override AccessibleObject GetChild(int index)
            {
                // The list item element has no child elements.
                return null;
            }

            public override int GetChildCount()
            {
                // The list item element has no child elements.
                return 0;
            }

            #endregion // ChildElementRelatedMethods

            #region GetFocused

            public override AccessibleObject GetFocused()
            {
                // Only return something if the element has focus
                if ((this.State & AccessibleStates.Focused) != AccessibleStates.Focused)
                    return null;

                // Return our self
                return this.AccessibleObject;
            }  

            #endregion // GetFocused

            #region GetSelected

            public override AccessibleObject GetSelected()
            {
                // Return based on focus
                return this.GetFocused();
            }

            #endregion // GetSelected

            #region Parent

            public override AccessibleObject Parent
            {
                get
                {
                    UltraNavigationBar bar = this.listItemElement.NavigationBar;

                    // If there is no nav bar, return null
                    if (bar == null)
                        return null;

                    // Return the nav bar
                    return bar.AccessibilityObject;
                }
            }

            #endregion // Parent

            #region Select

            public override void Select(AccessibleSelection flags)
            {
                UltraNavigationBar bar = this.listItemElement.NavigationBar;
                if (bar == null)
                    return;

                // If the take focus flag is set and this element is focusable, focus it
                if (flags == AccessibleSelection.TakeFocus || flags == AccessibleSelection.TakeSelection)
                {
                    bar.NavigationBarAccessibilityObject.SetFocused(this.AccessibleObject);
                }
            }

            #endregion // Select

            #region State

            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates state = AccessibleStates.None;

                    UltraNavigationBar bar = this.listItemElement.NavigationBar;
                    if (bar == null)
                        return state;

                    // Always set the focusable and selectable states
                    state |= AccessibleStates.Focusable;
                    state |= AccessibleStates.Selectable;

                    IAccessibleEntity accessibleEntity = this.listItemElement;

                    // Set various accessibility states based on properties of this instance
                    if (!this.listItemElement.Enabled)
                        state |= AccessibleStates.Unavailable;
                    if (!accessibleEntity.Visible)
                        state |= AccessibleStates.Invisible;
                    if (accessibleEntity.Focused)
                    {
                        state |= AccessibleStates.Focused;
                        state |= AccessibleStates.Selected;
                    }
                    if (accessibleEntity.Expanded)
                        state |= AccessibleStates.Expanded;
                    else if (accessibleEntity.Collapsed)
                        state |= AccessibleStates.Collapsed;
                    if (accessibleEntity.Pressed)
                        state |= AccessibleStates.Pressed;
                    if (accessibleEntity.HotTracked)
                        state |= AccessibleStates.HotTracked;

                    Rectangle rect = this.listItemElement.Rect;
                    Rectangle clipRect = this.listItemElement.ClipRect;

                    if (rect.Size.Width > clipRect.Size.Width ||
                        rect.Size.Height > clipRect.Size.Height)
                    {
                        state |= AccessibleStates.Offscreen;
                    }

                    return state;
                }
            }

            #endregion // State

            #region Navigate
            
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                UltraNavigationBar navigationBar = this.listItemElement.NavigationBar;
                UltraLocationsDropDownListControl dropDownList =
                    navigationBar != null ? listItemElement.Control as UltraLocationsDropDownListControl : null;
                UltraLocationsDropDownListControlUIElement ddlUIElement = dropDownList != null ? dropDownList.UIElement : null;
                if (ddlUIElement == null)
                    return null;

                ScrollBarUIElement scrollbarElement = null;
                scrollbarElement = ddlUIElement.GetDescendant(typeof(ScrollBarUIElement)) as ScrollBarUIElement;

                switch (navdir)
                {
                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Down:
                    case AccessibleNavigation.Next:
                    case AccessibleNavigation.Previous:
                        {
                            bool isPreviousDirection = navdir == AccessibleNavigation.Previous || navdir == AccessibleNavigation.Up;

                            UltraNavigationBarLocation parentLocation = navigationBar.ExpandedLocation;
                            List<UltraNavigationBarLocation> childLocations = parentLocation != null ?
                                parentLocation.Locations.VisibleMembers.VisibleMembersForDropDownList : null;
                            UltraNavigationBarLocation location = childLocations != null ? listItemElement.Location : null;
                            int index = location != null ? childLocations.IndexOf(location) : -1;
                            if (index >= 0 && childLocations != null)
                            {
                                int newIndex = index;

                                if (isPreviousDirection && index == 0)
                                {
                                    if (parentLocation != null)
                                    {
                                        LocationUIElement locationElement = parentLocation.UIElement;
                                        LocationDropDownButtonUIElement dropDownButton =
                                            locationElement != null ? locationElement.GetDescendant(typeof(LocationDropDownButtonUIElement)) as LocationDropDownButtonUIElement : null;

                                        if (dropDownButton != null)
                                        {
                                            navigationBar.ExpansionManager.Collapse();
                                            return dropDownButton.AccessibilityInstance;
                                        }

                                        newIndex = childLocations.Count - 1;
                                    }
                                }
                                else if (!isPreviousDirection && index == childLocations.Count - 1)
                                    newIndex = 0;
                                else
                                    newIndex = isPreviousDirection ? index - 1 : index + 1;

                                newIndex = Math.Max(0, newIndex);
                                newIndex = Math.Min(newIndex, childLocations.Count - 1);

                                UltraNavigationBarLocation newLocation = childLocations[newIndex];

                                LocationListItemUIElement newElement = ddlUIElement.GetDescendant(typeof(LocationListItemUIElement), newLocation) as LocationListItemUIElement;
                                
                                // If the new element is not there, we need to scroll it into view
                                if (newElement == null)
                                {
                                    dropDownList.BringIntoView(newLocation);

                                    // Get the new element
                                    newElement = ddlUIElement.GetDescendant(typeof(LocationListItemUIElement), newLocation) as LocationListItemUIElement;
                                }

                                if ( newElement == null )
                                    return null;

                                return newElement.AccessibilityInstance;
                            }
                        }
                        break;
                    case AccessibleNavigation.Right:
                        {
                            if (scrollbarElement != null)
                                return scrollbarElement.AccessibilityInstance;
                        }
                        break;
                }

                return base.Navigate(navdir);
            }

            #endregion // Navigate

            #region IAccessibleEntityMethodsAndProperties

            public override string DefaultAction
            {
                get
                {
                    IAccessibleEntity accessibleEntity = this.listItemElement;

                    return accessibleEntity.DefaultAction;
                }
            }

            public override void DoDefaultAction()
            {
                IAccessibleEntity accessibleEntity = this.listItemElement;

                accessibleEntity.DoDefaultAction();
            }

            public override string Name
            {
                get
                {
                    IAccessibleEntity accessibleEntity = this.listItemElement;

                    if (accessibleEntity == null)
                        return base.Name;
                    else
                        return accessibleEntity.Name;
                }
                set
                {
                    base.Name = value;
                }
            }

            public override string Description
            {
                get
                {
                    IAccessibleEntity accessibleEntity = this.listItemElement;

                    if (accessibleEntity == null)
                        return base.Description;
                    else
                        return accessibleEntity.Description;
                }
            }

            #endregion // IAccessibleEntityMethodsAndProperties

            #region GetMarshallingControl

            protected override System.Windows.Forms.Control GetMarshallingControl()
            {
                return this.listItemElement.NavigationBar;
            }

            #endregion // GetMarshallingControl
        }
        #endregion // Nested Types

        #region Member Variables

        private const int OUTER_BORDER_OPACITY = 144;
        private const int INNER_BORDER_OPACITY = 32;

        private LocationListItemUIElementAccessibleObject accessibleInstance;
        private System.Windows.Forms.MouseButtons lastButtonDown;
        private bool isNonVisibleSelectedLocation;
        private bool textIsFullyVisible = true;

        #endregion // Member Variables

        #region Constructor

        /// <summary>
        /// Creates a new LocationListItemUIElement instance.
        /// </summary>
        /// <param name="parentElement">The parent element for this location element.</param>
        /// <param name="location">The associated UltraNavigationBarLocation.</param>
        /// <param name="isNonVisibleSelectedLocation">Indicates if the location is not visible on the location pane.</param>
        public LocationListItemUIElement(UIElement parentElement, UltraNavigationBarLocation location, bool isNonVisibleSelectedLocation)
            : base(parentElement)
        {
            this.Initialize(location, isNonVisibleSelectedLocation);
        }

        #endregion // Constructor

        #region Base class overrides

            #region NavigationBar

        /// <summary>
        /// Returns the parent <see cref="UltraNavigationBar"/> or null if the <see cref="UltraNavigationBar"/> isn't currently being displayed.
        /// </summary>
        /// <value>The associated <see cref="UltraNavigationBar"/> or null.</value>
        /// <remarks>
        /// <p class="body">
        /// The NavigationBar will return null if the associated <see cref="UltraNavigationBar"/> isn't displayed. When loading the UIElements in
        /// the method <see cref="NavigationPaneUIElement.LazyElementCreationHelper(ArrayList,bool)"/> you will need to set
        /// the Location property directly.
        /// </p>
        /// <p class="body">
        /// For example, this code will return null when called in the method <see cref="NavigationPaneUIElement.LazyElementCreationHelper(ArrayList,bool)"/>.
        /// <code>
        /// return this.NavigationBar.GraphicsContext;
        /// </code>
        /// While the following code will work as desired.
        /// <code>
        /// return element.Location.GraphicsContext;
        /// </code>
        /// </p>
        /// </remarks>
        /// <seealso cref="UltraNavigationBarLocation"/>
        /// <seealso cref="UltraNavigationBar"/>
		public override UltraNavigationBar NavigationBar
        {
            get 
            {
                UltraLocationsDropDownListControl control = this.Control as UltraLocationsDropDownListControl;
                return control != null ? control.NavigationBar : null; 
            }
        }

            #endregion //NavigationBar

            #region Location

        /// <summary>
        /// Returns the associated <see cref="UltraNavigationBarLocation"/>.
        /// </summary>
        /// <value>The <see cref="UltraNavigationBarLocation"/> associated with the Element.</value>
        /// <seealso cref="UltraNavigationBarLocation"/>
        /// <seealso cref="NavigationBarUIElementBase.Location"/>
        /// <seealso cref="LocationUIElement" />
        public UltraNavigationBarLocation Location
        {
            get { return this.PrimaryContext as UltraNavigationBarLocation; }
        }

            #endregion //Location

            #region IsHotTracking

        /// <summary>
        /// Indicates if the location is currently in the HotTracking mode.
        /// </summary>
        public bool IsHotTracking
        {
            get
            {
                return LocationExpansionManager.hotTrackingItem == this;
            }
        }

            #endregion //IsHotTracking

            #region State

        /// <summary>
        /// Returns the current state of the location associated with the element.
        /// </summary>
        public LocationUIState State
        {
            get
            {
                LocationUIState state = LocationUIState.Normal;
                UltraNavigationBarLocation location = this.Location;

                if(this.IsHotTracking)
                    state |= LocationUIState.ListItemHotTracked;

                if(this.isNonVisibleSelectedLocation == false &&
                    location != null && location.IsSelected == true)
                    state |= LocationUIState.Selected;

                if (location != null && location.IsListItemActive == true)
                    state |= LocationUIState.ListItemActive;

                return state;
            }
        }

        #endregion //State

            #region RoleId

		/// <summary>
		/// Role ID of the UIElement for this instance, used to get acutal role.
		/// </summary>
		internal override UltraNavigationBarApplicationStylingRole RoleId
		{
			get
			{
				return UltraNavigationBarApplicationStylingRole.NavigationBarLocationListItem;
			}
		}

			#endregion //RoleId

            #region DrawsFocusRect

		/// <summary>
		/// Indicates if a focus rectangle will be drawn when the element has focus.
		/// </summary>
		protected override bool DrawsFocusRect
        {
			get
			{
				UltraNavigationBar navigationBar = this.NavigationBar;

                if (navigationBar == null || navigationBar.DrawsFocusRectResolved == false)
                    return false;

				LocationUIState state = this.Location.State;
                return (state & LocationUIState.ListItemActive) == LocationUIState.ListItemActive;
            }
        }
			#endregion //DrawsFocusRect

            #region InitAppearance

		/// <summary>
		/// Initializes the appearance for this element.
		/// </summary>
		/// <param name="appearance">The appearance structure to initialize.</param>
		/// <param name="requestedProps">The properties that are needed.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.NavigationBar.AppearanceManager.ResolveLocationAppearance(this.Location, LocationElementKind.ListItem, ref appearance, ref requestedProps, this.State);
		}

            #endregion //InitAppearance
        #endregion //Base class overrides
        #region public methods
            #region Initialize

        /// <summary>
        /// Initializes this instance with the given <see cref="UltraNavigationBarLocation"/>.
        /// </summary>
        /// <param name="location">The associated <see cref="UltraNavigationBarLocation"/> for this drop down list item.</param>
        /// <param name="isNonVisibleSelectedLocation">Indicates if the location is not visible on the location pane.</param>
        public void Initialize(UltraNavigationBarLocation location, bool isNonVisibleSelectedLocation)
        {
            this.PrimaryContext = location;

            this.textIsFullyVisible = true;

            this.isNonVisibleSelectedLocation = isNonVisibleSelectedLocation;
        }

            #endregion //Initialize
        #endregion //public methods
        #region Events Related Methods

        #region OnMouseEnter
        /// <summary>
        /// Invoked when the mouse pointer enters the area of the control occupied by the element. 
        /// </summary>
        protected override void OnMouseEnter()
        {
            base.OnMouseEnter();

            // Hot track this element
            // This will instantly change the active location of the NavigationBar without waiting for the timer
            // to do the work.
            LocationListItemUIElement.SetHighlightedLocation(this, LocationExpansionManager.hotTrackingItem);

            // Need to do this to redirty areas of hole cell (it's drawn by container element).
            this.DirtyChildElements(true);
        }

        #endregion //OnMouseEnter
            #region OnMouseLeave
        /// <summary>
        /// Invoked when the mouse pointer leaves the area of the control occupied by the element. 
        /// </summary>
        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();

            UltraNavigationBar navigationBar = this.NavigationBar;

            // remove the tool tip window.
            if (navigationBar != null)
                navigationBar.HideToolTip();

            UltraLocationsDropDownListControl dropDownControl = this.Control as UltraLocationsDropDownListControl;
            UltraLocationsDropDownListControlUIElement uiElement = dropDownControl != null ? this.ControlElement as UltraLocationsDropDownListControlUIElement : null;

            // Hot track the list item the mouse is now over, if any.
            if (uiElement != null)
            {
                Point mousePos = dropDownControl.PointToClient(Control.MousePosition);
                LocationListItemUIElement hotTrackingItemElement = uiElement.LocationListItemElementFromPoint(mousePos);

                // This will instantly change the active location of the NavigationBar without waiting for the timer
                // to do the work.
                LocationListItemUIElement.SetHighlightedLocation(hotTrackingItemElement, LocationExpansionManager.hotTrackingItem);
            }

            // Need to do this to redirty areas of hole cell (it's drawn by container element).
            this.DirtyChildElements(true);
        }

        #endregion //OnMouseLeave

            #region SetHighlightedLocation

        private static void SetHighlightedLocation(LocationListItemUIElement elementBeingEntered, LocationListItemUIElement elementBeingLeft)
        {
            LocationExpansionManager.hotTrackingItem = elementBeingEntered;

            UltraNavigationBar navigationBar = elementBeingEntered != null
                ? elementBeingEntered.NavigationBar
                : (elementBeingLeft != null ? elementBeingLeft.NavigationBar : null);

            if (navigationBar == null)
                return;

            UltraNavigationBarLocation locationBeingLeft = elementBeingLeft != null
                ? elementBeingLeft.GetContext(typeof(UltraNavigationBarLocation)) as UltraNavigationBarLocation
                : null;
            UltraNavigationBarLocation locationBeingEntered = elementBeingEntered != null
                ? elementBeingEntered.GetContext(typeof(UltraNavigationBarLocation)) as UltraNavigationBarLocation
                : null;

            // Only change the active location when the highlighted location changes
            if (locationBeingEntered != locationBeingLeft)
                navigationBar.SetActiveLocationHelper(locationBeingEntered, true, true, LocationElementKind.ListItem, false);
        }

            #endregion //SetHighlightedLocation

		/// <summary>
		/// Called after the mouse has remained stationary in the client area of the control for <see cref="P:System.Windows.Forms.Control.MouseHoverTime"/>.
		/// </summary>
		/// <seealso cref="P:System.Windows.Forms.Control.MouseHoverTime"/>
		protected override void OnMouseHover()
		{
			base.OnMouseHover();
			
			// The drop down is hosted in its own control, so get the control directly.
			UltraLocationsDropDownListControl dropDownControl = this.Control as UltraLocationsDropDownListControl;
			if (dropDownControl == null)
				return;
			
			TextUIElement textElem = this.GetDescendant(typeof(TextUIElement)) as TextUIElement;
			Point toolTipPoint;

			if (null == textElem)
			{
				Rectangle elemRect = this.Rect;
				toolTipPoint = elemRect.Location;
			}
			else
			{
				toolTipPoint = textElem.Rect.Location;
			}

			// Needs to be in screen coordinates.
			toolTipPoint = dropDownControl.PointToScreen(toolTipPoint);

			this.Location.DisplayToolTip(LocationElementKind.ListItem, this.textIsFullyVisible, toolTipPoint);
		}

		/// <summary>
		/// Indicates that the element wants to be notified when the mouse hovers over it.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				return true;
			}
		}

		internal string ToolTipText
		{
			get
			{
				if (this.textIsFullyVisible)
					return this.Location.ToolTipText;

				return this.Location.DisplayTextResolved;
			}
		}

        #endregion //Events Related Methods
		#region DrawElement Methods

		#region PositionChildElements

		/// <summary>
		/// Method to position child elements. Should be overridden in non-leaf elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection charElements = this.ChildElements;
			this.childElementsCollection = null;

			UltraNavigationBar navBar = this.NavigationBar;
			NavigationBarMetrics metrics = navBar.Metrics;

			UltraNavigationBarLocation location = this.Location;
			
			Rectangle rectInsideBorders = this.RectInsideBorders;

			Size imageSize = navBar.ImageSizeResolved;

			Margins imagePadding = NavigationBarMetrics.LocationListItemImagePadding;
			Margins textPadding = NavigationBarMetrics.LocationListItemTextPadding;

			int spacing = 2;

			string text = location.DisplayTextResolved;

			AppearanceData appearance = new AppearanceData();
			// Don't resolve animation appearances because the animation appearances may have been cleaned up 
			// by the time we do this. The animations will dirty the element and it will get called again later.
			AppearancePropFlags flags = AppearancePropFlags.ImageAlpha | AppearancePropFlags.Image | AppearancePropFlags.TextVAlign | AppearancePropFlags.DoNotResolveAnimations;

			this.InitAppearance(ref appearance, ref flags);

			// Get the image.
			//
			Image image = appearance.GetImage(null);
			Rectangle rect = rectInsideBorders;

			Rectangle rectImage = rect;
			rectImage.Width = imageSize.Width + imagePadding.Width;

			if (image != null)
			{
				NavigationBarImageUIElement imageElem = ExtractExistingElement(charElements, typeof(NavigationBarImageUIElement), true) as NavigationBarImageUIElement;

				if (imageElem == null)
					imageElem = new NavigationBarImageUIElement(this, image, imageSize);
				else
					imageElem.Initialize(image, imageSize);

				// Adjust for padding.
				//
				Rectangle rectScaledImage = rectImage;
				rectScaledImage.X += imagePadding.Left;
				rectScaledImage.Width = imageSize.Width;

				// position it vertically within the image rect. this may shift it down
				// a pixel if the rect height is odd
				NavigationBarUtilities.Draw.AdjustRect( ref rectScaledImage, rectImage, HAlign.Default, appearance.ImageVAlign );

				imageElem.Rect = rectScaledImage;

				this.ChildElements.Add(imageElem);
			}

			rect.X     += rectImage.Width + spacing;
			rect.Width -= rectImage.Width + spacing;

			// Add the text.
			//
			Rectangle rectText = rect;

			if (text != null)
			{
				TextUIElement textElem = ExtractExistingElement(charElements, typeof(TextUIElement), true) as TextUIElement;

				if (textElem == null)
					textElem = new TextUIElement(this, text);
				else
					textElem.Text = text;

				Rectangle rectScaledText = rectText;

				rectScaledText.Height = metrics.LocationListItemTextHeight;

				// adjust the rect for spacing.
				//
				rectScaledText.Height += NavigationBarMetrics.LocationListItemTextPadding.Height;

				rectScaledText.Height = Math.Min(rectScaledText.Height, rectInsideBorders.Height);

				// Determine whether the full width item rect will accommodate the text.
				//
				int textWidth = 0;

				location.GetListItemSize(out textWidth);

				rectScaledText.X += textPadding.Left;
				rectScaledText.Width -= textPadding.Width;

				this.textIsFullyVisible = textWidth <= rectText.Width;

				// position it vertically within the text rect if the height is
				// different
				NavigationBarUtilities.Draw.AdjustRect( ref rectScaledText, rectText, HAlign.Default, appearance.TextVAlign );

				textElem.Rect = rectScaledText;
				this.ChildElements.Add(textElem);
			}
		}

		#endregion PositionChildElements

		#endregion DrawElement Methods
        #region Events Related Methods

        #region OnClick
        /// <summary>
        /// Invoked when the user clicks on the element.
        /// </summary>
        protected override void OnClick()
        {
            base.OnClick();

            this.OnClickHelper(this.lastButtonDown);
        }

        internal void OnClickHelper(MouseButtons lastButtonDown)
        {
            if (lastButtonDown == MouseButtons.Left)
            {
                UltraNavigationBar navigationBar = this.NavigationBar;
                if (navigationBar != null)
                    navigationBar.OnLocationElementClick(this.Location, LocationElementKind.ListItem, this);
            }
        }

        #endregion //OnClick

			#region OnMouseDown

		/// <summary>
		/// Called when the user presses the mouse button over the element.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		/// <param name="adjustableArea">Indicates if the element is an adjustable area (groupbox or frame) and mouse coordinates have to be adjusted</param>
		/// <param name="captureMouseForElement">Set this parameter to an object derived from UIElement to capture the mouse for the specified element</param>
		/// <returns>true to exit the UltraWinNavigationBar.OnMouseDown(MouseEventArgs e) method, false otherwise</returns>
		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Save which button was pressed to use when the click event is fired
			// later, so it knows whether to process the click.
			this.lastButtonDown = e.Button;

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

			#endregion //OnMouseDown

        #endregion //Events Related Methods
        #region Drawing related Methods/members

			#region RectInsideBorders

		/// <summary>
		/// Rect that the child elements should be positioned into (Client area of the element).
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{	// Adjust for borders
			    //
			    Rectangle rect = this.Rect;
			    Margins margins = NavigationBarMetrics.LocationListItemBorders;

			    rect.X += margins.Left;
			    rect.Width -= margins.Width;
			    rect.Y += margins.Top;
			    rect.Height -= margins.Height;

			    return rect;
			}
		}

			#endregion //RectInsideBorders

			#region DrawBorders

		/// <summary>
		/// Draw the Element's Borders.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            AppearanceData appearance = drawParams.AppearanceData;

            Graphics graphics = drawParams.Graphics;

            Color color = appearance.BorderColor;
            Color color2 = appearance.BorderColor2;

            // Abort if both colors are transparent.
            //
            if ( color == Color.Transparent && color2 == Color.Transparent )
                return;

            Rectangle rect = this.Rect;

            rect.Width  -= 1;
            rect.Height -= 1;

            Rectangle rect2 = rect;
            rect2.Inflate(-1, -1);

            int opacity1 = OUTER_BORDER_OPACITY;
            int opacity2 = INNER_BORDER_OPACITY;

            Color outerColor = Color.FromArgb(opacity1, color);
            Color innerColor = Color.FromArgb(opacity2, color2);

			NavigationBarUtilities.Draw.DrawLocationListItemBorders( graphics, rect, outerColor, true );
			NavigationBarUtilities.Draw.DrawLocationListItemBorders( graphics, rect2, innerColor, false );
        }
        #endregion //DrawBorders

			#region BorderStyle

		/// <summary>
		/// Returns the border style used for this element.
		/// </summary>
		/// <remarks>
		/// <p class="body">Solid.</p>
		/// </remarks>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

			#endregion //BorderStyle

		#endregion //Drawing related Methods/members

            #region DrawBackColor

		// NOTE: This is already existing however it is overridden here in order to use
		// the RectInsideBorders property (as opposed to the default implementation which
		// uses the RectInsideBorder3D property).
		//
		/// <summary>
		/// Draw the element's BackColor.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			AppearanceData appearance = drawParams.AppearanceData;

			Rectangle rectInsideBorders = this.RectInsideBorders;

			Graphics graphics = drawParams.Graphics;

			DrawUtility.DrawBackColor(this.NavigationBar,
				drawParams.Graphics,
				ref appearance,
				rectInsideBorders,
				drawParams.InvalidRect,
				this.Enabled);
		}

            #endregion //DrawBackColor

		#region IAccessibleEntity Members

            #region AccessibilityInstance

        /// <summary>
        /// Returns the object that provides accessibility information for the element.
        /// </summary>
        public override System.Windows.Forms.AccessibleObject AccessibilityInstance
        {
            get
            {
                if (this.accessibleInstance == null)
                {
                    IAccessibleEntity accessibleEntity = this;

                    AccessibleRole accessibleRole = accessibleEntity != null ? accessibleEntity.AccessibleRole : 0;

                    string description = accessibleEntity != null ? accessibleEntity.Description : string.Empty;
                    string name = accessibleEntity != null ? accessibleEntity.Name : string.Empty;

                    this.accessibleInstance = new LocationListItemUIElementAccessibleObject(this, accessibleRole, name, description);
                }

                return this.accessibleInstance.AccessibleObject;
            }
        }

            #endregion // AccessibilityInstance

            #region IsAccessibleElement

		/// <summary>
		/// Indicates whether or not the element is an accessible element.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}

            #endregion // IsAccessibleElement

            #region IAccessibleEntityMethodsAndProperties
		
            #region Collapsed

		bool IAccessibleEntity.Collapsed
		{
			get
			{
                return false;
			}
		}

            #endregion // Collapsed

            #region Expanded

		bool IAccessibleEntity.Expanded
		{
			get
			{
                return false;
			}
		}

            #endregion // Expanded

            #region Focused

		bool IAccessibleEntity.Focused
		{
			get
			{
                UltraNavigationBar bar = this.NavigationBar;
				if (bar == null)
					return false;
                return bar.NavigationBarAccessibilityObject.GetFocused() == this.AccessibilityInstance;
			}
		}

            #endregion // Focused

            #region HotTracked

		bool IAccessibleEntity.HotTracked
		{
			get
			{
                return LocationExpansionManager.hotTrackingItem == this;
			}
		}

            #endregion // HotTracked

            #region Pressed

		bool IAccessibleEntity.Pressed
		{
            get
            {
                return false;
            }
		}

            #endregion // Pressed

            #region Visible

		bool IAccessibleEntity.Visible
		{
			get
			{
                return this.Location.VisibleResolved;
			}
		}

            #endregion // Visible

            #region AccessibleRole

		AccessibleRole IAccessibleEntity.AccessibleRole
		{
			get
			{
                return AccessibleRole.ListItem;
			}
		}

            #endregion // AccessibleRole

            #region DisplayName

		string IAccessibleEntity.DisplayName
		{
			get
			{
                return SR.GetString("LocationListItemUIElementAccessibleObject_DisplayName");
			}
		}

            #endregion // DisplayName

            #region Name

		string IAccessibleEntity.Name
		{
			get
			{
                return this.Location.DisplayTextResolved;
			}
		}

            #endregion // Name

            #region Description

		string IAccessibleEntity.Description
		{
			get
			{
				return this.Location.GetFullPath( FullPathFormat.EditMode);
			}
		}

            #endregion // Description

            #region DefaultAction

		string IAccessibleEntity.DefaultAction
		{
			get
			{
				return SR.GetString("NavigationBarButtonElementAccessibleObject_DefaultAction");
			}
		}

            #endregion // DefaultAction

            #region DoDefaultAction

		void IAccessibleEntity.DoDefaultAction()
		{
            this.OnClickHelper(MouseButtons.Left);
		}

            #endregion // DoDefaultAction

            #endregion // IAccessibleEntityMethodsAndProperties

		#endregion // IAccessibleEntity Members
    }
}
