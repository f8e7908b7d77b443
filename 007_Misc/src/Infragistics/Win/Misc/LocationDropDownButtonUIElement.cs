namespace Infragistics.Win.Misc
{
    #region Using directives

    using Infragistics.Win;
    using Infragistics.Win.Misc.UltraWinNavigationBar;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    #endregion	// Using directives

    /// <summary>
    /// UIElement that represents the drop down button of a location header
    /// </summary>
    public class LocationDropDownButtonUIElement : LocationButtonUIElementBase
	{
		#region Member Variables

		private LocationDropDownButtonUIElementAccessibleObject accessibleInstance;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Creates a new instance of the LocationDropDownButtonUIElement class.
		/// </summary>
		/// <param name="parentElement">UIElement's UIElement that is it's parent.</param>
		public LocationDropDownButtonUIElement(LocationUIElement parentElement)
			: base(parentElement)
		{
		}

		#endregion //Constructor 

		#region Properties

		#region Non-Public

		#region ButtonKind

		internal override LocationButtonKind ButtonKind
		{
			get { return LocationButtonKind.DropDown; }
		}

		#endregion //ButtonKind

		#endregion //Non-Public

		#endregion //Properties

		#region Methods

		#region Non-Public

		#region PositionChildElements

		internal override void PositionChildElements(UIElementsCollection oldElements, Rectangle rectInsideBorders)
		{
			UltraNavigationBarLocation location = this.Location;
			UltraNavigationBar navBar = this.NavigationBar;
			NavigationBarAppearanceManager appManager = navBar.AppearanceManager;

			Image image = null;
			ColorMap[] colorMaps = null;
			Size imageSize = rectInsideBorders.Size;
			LocationUIState uiState = this.State;
			ImageName imageName = ImageName.Undefined;
			AppearanceData appData = appManager.GetLocationDropDownButtonForegroundAppearanceData(location, uiState, out imageName);

			image = appData.GetImage(null);

			if (imageName != ImageName.Undefined)
			{
				colorMaps = NavigationBarImageManager.GetColorMaps(imageName, appData.ForeColor);
				imageSize = NavigationBarImageManager.GetImageSize(imageName);
			}
			else if (image != null)
			{
				imageSize.Width = Math.Min(imageSize.Width, image.Width);
				imageSize.Height = Math.Min(imageSize.Height, image.Height);
			}

			if (image != null)
			{
				// First see if there's an existing element in the 'oldElements' collection that can be re-used.
				// If not we need to create one.
				//
				NavigationBarImageUIElement imageUIElement = UIElement.ExtractExistingElement(oldElements, typeof(NavigationBarImageUIElement), true) as NavigationBarImageUIElement;
				if (imageUIElement == null)
					imageUIElement = new NavigationBarImageUIElement(this, image, imageSize);
				else
					imageUIElement.Initialize(image, imageSize);

				if (colorMaps != null)
					imageUIElement.ColorMaps = colorMaps;

				Rectangle imageUIElementRect = rectInsideBorders;
				imageUIElementRect.Size = imageSize;

				NavigationBarUtilities.Draw.AdjustRect(ref imageUIElementRect, rectInsideBorders, HAlign.Center, VAlign.Middle);
				imageUIElement.Rect = imageUIElementRect;

				// Add the element to the child elements collection
				//
				this.ChildElements.Add(imageUIElement);
			}
		}

		#endregion //PositionChildElements

		#endregion //Non-Public

		#region Protected

		#region OnMouseDown
		
		/// <summary>
		/// Called when the mouse is pressed (cursor is within the element or its
		/// adjustable area) until it is released. Typically you should not override this
		/// method unless the element is an <see cref="UIElement.BorderStyle"/> that can be
		/// resized (sizable), in which case you do not usually need to preserve the
		/// default behavior of this method and therefore you need not call the base
		/// method from the sizable border style element class.
		/// </summary>
		/// <param name="e">Event args</param>
		/// <param name="adjustableArea">Returns True if the coordinates are over the area of this element that is the adjustable region and does not contain any of the element's child elements.</param>
		/// <param name="captureMouseForElement">If the mouse is pressed over this element or its adjustable area, you can set this argument to the element for which mouse capture should be established until the mouse is released. If you had used any interim variables to capture the mouse, it is important that you use (return) this argument for capturing mouse instead of using ElementContainer.CaptureMouseForElement method. For example, if child element1 is capturing mouse for an interim element2 but in the end, if this parent element has to capture the mouse, if we use container.CaptureMouseForElement, it would call element2 which in turn would call element1 and still the parent element will not have captured the mouse.</param>
		/// <returns>True to terminate further processing of this event and stop the mouse from being captured, otherwise false. Typically you would return false since upon termination of this method, if captureMouseForElement is not null, the mouse is captured only till it is released, at which point the MouseUp method is invoked to allow you process that event.</returns>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button == MouseButtons.Left )
			{
				UltraNavigationBar navigationBar = this.NavigationBar;

				if ( null != navigationBar )
				{
					navigationBar.OnLocationElementClick( this.Location, LocationElementKind.DropDownButton, this );

					this.DirtyChildElements( true );

					return true;
				}
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		#endregion //OnMouseDown

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves the element's rect area, child element rect areas, and also the explicit adjustable areas of itself and its child elements.
		/// </summary>
		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();
		}

		#endregion //OnMouseLeave

		#endregion //Protected

		#endregion //Methods

		#region Accessibility

		/// <summary>
		/// Gets the AccessibleObject instance associated with this UIElement instance.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				if (this.accessibleInstance == null)
					this.accessibleInstance = new LocationDropDownButtonUIElementAccessibleObject(
						this,
						((IAccessibleEntity)this).AccessibleRole,
						((IAccessibleEntity)this).Name,
						((IAccessibleEntity)this).Description);

				return this.accessibleInstance.AccessibleObject;
			}
		}

		internal class LocationDropDownButtonUIElementAccessibleObject : NavigationBarButtonUIElementBase.NavigationBarButtonUIElementAccessibleObject
		{
			public LocationDropDownButtonUIElementAccessibleObject(LocationDropDownButtonUIElement dropDownButtonElement, AccessibleRole role, string name, string description)
				: base(dropDownButtonElement, role, name, description)
			{
				if (null == buttonElement) throw new ArgumentNullException("buttonElement");

				this.buttonElement = buttonElement;
			}

			public override AccessibleObject GetChild(int index)
			{
				List<UIElement> accessibleChildElements = this.AccessibleChildElements;

				if (accessibleChildElements == null ||
					index < 0 ||
					index >= accessibleChildElements.Count)
					return null;

				return accessibleChildElements[index].AccessibilityInstance;
			}

			public override int GetChildCount()
			{
				List<UIElement> accessibleChildElements = this.AccessibleChildElements;

				if (accessibleChildElements == null)
					return 0;

				return accessibleChildElements.Count;
			}

			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				bool childNavigation =
					navdir == AccessibleNavigation.FirstChild ||
					navdir == AccessibleNavigation.LastChild ||
					navdir == AccessibleNavigation.Down;

				List<UIElement> accessibleChildElements = childNavigation ? this.AccessibleChildElements : null;

				if (accessibleChildElements == null ||
					accessibleChildElements.Count == 0)
					return base.Navigate(navdir);

				int childIndex = navdir == AccessibleNavigation.LastChild ? accessibleChildElements.Count - 1 : 0;

				return accessibleChildElements[childIndex].AccessibilityInstance;
			}

			private List<UIElement> AccessibleChildElements
			{
				get
				{
					LocationDropDownButtonUIElement dropDownButtonElement = this.buttonElement as LocationDropDownButtonUIElement;
					UltraNavigationBarLocation location = dropDownButtonElement != null ? dropDownButtonElement.GetContext(typeof(UltraNavigationBarLocation)) as UltraNavigationBarLocation : null;

					if (location == null || location.IsExpanded == false)
						return null;

					UltraNavigationBar navBar = dropDownButtonElement.NavigationBar;
					UltraLocationsDropDownListControl listControl = navBar != null ? navBar.LocationsDropDownListControl : null;
					UltraLocationsDropDownListControlUIElement uiElement = listControl != null ? listControl.UIElement : null;

					if (uiElement == null)
						return null;

					return uiElement.AccessibleElements;
				}
			}
		}

		#endregion
	}
}
