#region Using directives

using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc.UltraWinNavigationBar;
using System.Collections.Generic;

#endregion	// Using directives

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// UIElement that positions the elements that represent the various parts of the Location (i.e. clickable text, drop down button, etc).
	/// </summary>
	public class LocationUIElement : NavigationBarUIElementBase
	{
		#region Member Variables

		internal static LocationButtonUIElementBase hotTrackingButton;

		private List<LocationButtonUIElementBase> buttonElements;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Creates a new instance of the LocationUIElement class.
		/// </summary>
		/// <param name="parentElement">Parent element</param>
		/// <param name="location">Location object</param>
		public LocationUIElement(UIElement parentElement, UltraNavigationBarLocation location)
			: base(parentElement)
		{
			this.Initialize(location);
		}

		#endregion //Constructor

		#region Properties

		#region Public

		#region Location

		/// <summary>
		/// Gets the <see cref="UltraNavigationBarLocation"/> object associated with this UIElement instance.
		/// </summary>
		public UltraNavigationBarLocation Location
		{
			get { return this.PrimaryContext as UltraNavigationBarLocation; }
		}

		#endregion //Location

		#region UIRole

		/// <summary>
		/// Gets the UIRole associated with this element.
		/// </summary>
		public override UIRole UIRole
		{
			get { return null; }
		}

		#endregion //UIRole

		#endregion //Public

		#region Non-Public

		#region HotTrackingState
		
		internal LocationUIState HotTrackingState
		{
			get
			{
				UltraNavigationBar navBar = this.NavigationBar;

				// While there is an expanded location button, then that location should be
				// drawn with its normal state only. The highlighted location is only set while
				// no location button is expanded.
				if (null != navBar && null != navBar.ExpandedLocation)
					return LocationUIState.Normal;

				if (LocationUIElement.hotTrackingButton != null &&
					LocationUIElement.hotTrackingButton.LocationElement == this)
					return LocationUIElement.hotTrackingButton is LocationTextButtonUIElement
						? LocationUIState.TextButtonHotTracked
						: LocationUIState.DropDownButtonHotTracked;

				return LocationUIState.Normal;
			}
		}

		#endregion //HotTrackingState

		#region PressedState
		
		internal LocationUIState PressedState
		{
			get
			{
				UltraNavigationBar navBar = this.NavigationBar;

				if (null != navBar && navBar.ExpandedLocation == this.Location)
					return LocationUIState.Pressed;

				if (null != this.buttonElements)
					for (int i = 0; i < this.buttonElements.Count; i++)
					{
						LocationButtonUIElementBase buttonElement = this.buttonElements[i];
						if (buttonElement.IsMouseDownAndOver)
							return LocationUIState.Pressed;
					}

				return LocationUIState.Normal;
			}
		}

		#endregion //PressedState

		#region DropDownLocation
		
		internal Point DropDownLocation
		{
			get
			{
				UltraNavigationBar navBar = this.NavigationBar;

				if (null == navBar)
					return Point.Empty;

				LocationDropDownButtonUIElement dropDownButton = this.GetDescendant(typeof(LocationDropDownButtonUIElement)) as LocationDropDownButtonUIElement;
				Rectangle dropDownButtonRect = null != dropDownButton ? dropDownButton.ScreenRect : this.ScreenRect;
				int additionalXOffset = null != dropDownButton ? navBar.Metrics.LocationsDropDownListHorizontalOffset : 0;
				int verticalOffset = dropDownButtonRect.Height;
				Point dropDownLocation = dropDownButtonRect.Location;

				dropDownLocation.Offset(additionalXOffset, verticalOffset);

				return dropDownLocation;
			}
		}

		#endregion //DropDownLocation

		#endregion //Non-Public

		#endregion //Properties

		#region Methods

		#region Public

		#region Initialize

		/// <summary>
		/// Initializes the UIElement.
		/// </summary>
		/// <param name="location">UltraNavigationBarLocation object.</param>
		public void Initialize(UltraNavigationBarLocation location)
		{
			this.PrimaryContext = location;
		}

		#endregion //Initialize

		#endregion //Public

		#region Non-Public

		#region RoleId

		internal override UltraNavigationBarApplicationStylingRole RoleId { get { return UltraNavigationBarApplicationStylingRole.NavigationBarButton; } }

		#endregion //RoleId

		#endregion //Non-Public

		#region Overrides

		#region DrawBackColor

		/// <summary>
		/// Override of DrawBackColor that doesn't do anything. Instead, each child button element has
		/// its own background color.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		#endregion //DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// Override of DrawImageBackground that doesn't do anything. These are handled by the child 
		/// elements' implementations.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}

		#endregion //DrawImageBackground

		#region OnMouseEnter

		/// <summary>
		/// Called when the mouse enters the element.
		/// </summary>
		protected override void OnMouseEnter()
		{
			base.OnMouseEnter();

			UltraNavigationBarLocation location = this.Location;
			UltraNavigationBar navBar = this.NavigationBar;
			UltraNavigationBarLocation expandedLocation = null != navBar ? navBar.ExpandedLocation : null;

			// If a location is not currently expanded, then don't do anything. When a location
			// is in a drop-down state, simply having the mouse be over a header should cause it to expand.
			if (null != expandedLocation && expandedLocation != location)
			{
				Point dropDownLocation = this.DropDownLocation;

				// Tell the manager to expand the new location
				navBar.ExpansionManager.ExpandLocation(location, dropDownLocation);
			}
		}

		#endregion //OnMouseEnter

		#endregion //Overrides

		#region Internal

		#region OnMouseEnterOrLeave

		internal void OnMouseEnterOrLeave(LocationButtonUIElementBase elementBeingEntered, LocationButtonUIElementBase elementBeingLeft)
		{
			UltraNavigationBar navBar = this.NavigationBar;

			if (null != navBar && navBar.ExpandedLocation == null)
				LocationUIElement.SetHighlightedLocation(elementBeingEntered, elementBeingLeft);
		}

		#endregion //OnMouseEnterOrLeave

		#region OnButtonStateChange
		
		internal void OnButtonStateChange(LocationButtonUIElementBase locationButton)
		{
			this.InvalidateButtonElements();
		}
		
		#endregion //OnButtonStateChange

		#endregion //Internal


		#region Non-Public

		#region InvalidateButtonElements

		private void InvalidateButtonElements()
		{
			if (null != this.buttonElements)
				for (int i = 0; i < this.buttonElements.Count; i++)
				{
					LocationButtonUIElementBase buttonElement = this.buttonElements[i];
					buttonElement.DirtyChildElements(true);
				}
		}

		#endregion //InvalidateButtonElements

		#region PositionChildElements

		/// <summary>
		/// Arranges the location's areas (clickable text, drop down button).
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;

			this.childElementsCollection = null;

			UltraNavigationBarLocation location = this.Location;
			Rectangle rectInsideBorders = this.RectInsideBorders;
			LocationTextButtonUIElement textButton = null;
			LocationDropDownButtonUIElement dropDownButton = null;
			this.buttonElements = new List<LocationButtonUIElementBase>(2);

			int textWidth = 0;
			int buttonWidth = 0;
			bool drawsTextButton = false;
			bool drawsDropDownButton = false;

			location.GetButtonSize(out textWidth, out buttonWidth);
			drawsTextButton = textWidth > 0;
			drawsDropDownButton = buttonWidth > 0;

			if (drawsTextButton)
			{
				Rectangle textButtonRect = rectInsideBorders;
				textButtonRect.Width = textWidth;

				// First see if there's an existing element in the 'oldElements' collection that can be re-used.
				// If not we need to create one.
				//
				textButton = UIElement.ExtractExistingElement(oldElements, typeof(LocationTextButtonUIElement), true) as LocationTextButtonUIElement;
				textButton = textButton ?? new LocationTextButtonUIElement(this);
				textButton.Rect = textButtonRect;

				// Add the element to the child elements collection
				//
				this.ChildElements.Add(textButton);
				this.buttonElements.Add(textButton);
			}

			if (drawsDropDownButton)
			{
				Rectangle dropDownButtonRect = rectInsideBorders;
				
				dropDownButtonRect.X += textWidth;
				dropDownButtonRect.Width = buttonWidth;

				// First see if there's an existing element in the 'oldElements' collection that can be re-used.
				// If not we need to create one.
				//
				dropDownButton = UIElement.ExtractExistingElement(oldElements, typeof(LocationDropDownButtonUIElement), true) as LocationDropDownButtonUIElement;
				dropDownButton = dropDownButton ?? new LocationDropDownButtonUIElement(this);

				dropDownButton.Rect = dropDownButtonRect;

				// Add the element to the child elements collection
				//
				this.ChildElements.Add(dropDownButton);
				this.buttonElements.Add(dropDownButton);
			}
		}

		#endregion //PositionChildElements

		#region SetHighlightedLocation
		
		private static void SetHighlightedLocation(LocationButtonUIElementBase elementBeingEntered, LocationButtonUIElementBase elementBeingLeft)
		{
			// Suppress hot tracking of the first location, because it will never be collapsed.
			if (elementBeingEntered is LocationTextButtonUIElement)
			{
				UltraNavigationBarLocation location = elementBeingEntered.GetContext(typeof(UltraNavigationBarLocation)) as UltraNavigationBarLocation;
				if (null != location && location.IsRootLocation)
					elementBeingEntered = null;
			}

			LocationUIElement.hotTrackingButton = elementBeingEntered;

			UltraNavigationBar navBar = null != elementBeingEntered ? elementBeingEntered.Control as UltraNavigationBar : null != elementBeingLeft ? elementBeingLeft.Control as UltraNavigationBar : null;

			if (null != navBar)
			{
				UltraNavigationBarLocation locationBeingEntered = null != elementBeingLeft ? elementBeingLeft.GetContext(typeof(UltraNavigationBarLocation)) as UltraNavigationBarLocation : null;
				UltraNavigationBarLocation locationBeingLeft = null != elementBeingEntered ? elementBeingEntered.GetContext(typeof(UltraNavigationBarLocation)) as UltraNavigationBarLocation : null;

				// If the same location, then don't do anything
				if (locationBeingLeft != locationBeingEntered)
					navBar.SetActiveLocationHelper(locationBeingLeft, true, true);
			}
		}
		
		#endregion //SetHighlightedLocation

		#region ClearHighlightedLocation
		
		internal static void ClearHighlightedLocation()
		{
			LocationUIElement.hotTrackingButton = null;
		}
		
		#endregion //ClearHighlightedLocation

		#endregion //Non-Public

		#endregion //Methods
	}
}
