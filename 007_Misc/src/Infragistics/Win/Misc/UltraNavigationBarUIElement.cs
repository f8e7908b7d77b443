namespace Infragistics.Win.Misc
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win;
    using System.Security.Permissions;
    using System.Collections.Generic;
    using Infragistics.Win.Misc.UltraWinNavigationBar;
    using Infragistics.Win.AppStyling;
    using Infragistics.Shared;

    /// <summary>
    /// The UIElement for the <see cref="UltraNavigationBar"/> object.
    /// </summary>
    public class UltraNavigationBarUIElement : ControlUIElementBase
    {
        #region Private Constants

        private const int OUTER_BORDER_OPACITY      = 96;
        private const int MIDDLE_BORDER_OPACITY_LIGHT = 40;
        private const int MIDDLE_BORDER_OPACITY_DARK  = 144;
        private const int INNER_BORDER_OPACITY      = 240;

        #endregion Private Constants

        #region Private Variables 

        private UltraNavigationBar          navigationBar;
        private bool                        isMouseOver = false;

        #endregion Private Variables 

        #region Constructors

        internal UltraNavigationBarUIElement(UltraNavigationBar navigationBar)
            : base(navigationBar, navigationBar)
        {
            this.navigationBar = navigationBar;
        }

        #endregion Constructors

        #region Protected Properties

        /// <summary>
        /// Gets a value that indicates if elements of this UI element will be internally clipped by the base implementation.
        /// </summary>
        protected override bool ClipChildren
        {
            get { return true; }
        }

		#endregion Protected Properties

        #region Public Properties

			#region UIRole

		/// <summary>
		/// Gets the <see cref="UIRole"/> with which the UIElement is associated. The UIRole is used to resolve statically configured appearance information from the associated IUIElementCreationFilter/IAppStyleUpdateManager.
		/// </summary>
		/// <remarks><para class="body">This property is only consumed by a UIElement if it's held by an aggregated part of a Control/Component, and will be ignored otherwise.</para>
		/// <para class="note"><b>Note: </b>Inheriting classes should override this property to return their most descriptive role, and the UIElement will take care of resolving derived UIRoles if an exact match doesn't exist.</para>
		/// </remarks>
		public override UIRole UIRole
		{
			get
			{
				UltraNavigationBarRole role = this.navigationBar != null
					? this.navigationBar.ComponentRole as UltraNavigationBarRole
					: null;

				if (role == null)
					return null;
				return role.FromRoleId(UltraNavigationBarApplicationStylingRole.NavigationBarControlArea);
			}
		}
			#endregion //UIRole

			#region IsHotTracking

		internal bool IsHotTracking
		{
			get { return this.isMouseOver; }
		}
			#endregion //IsHotTracking

			#region LocationElements

		/// <summary>
		/// Returns a list of the <see cref="LocationUIElement"/> elements that represent the currently visible selected locations.
		/// </summary>
		internal List<LocationUIElement> LocationElements
		{
			get
			{
				UIElementsCollection elements = base.ChildElements;
				int								count			= elements.Count;
				List<LocationUIElement>			list			= new List<LocationUIElement>( this.navigationBar.SelectedLocations.Count );

				for( int i = 0; i < count; i++ )
				{
					LocationUIElement element = elements[i] as LocationUIElement;

					if( element != null )
						list.Add( element );
				}

				return list;
			}
		}
			#endregion //LocationElements		
    
			#region AccessibleElements

		internal List<UIElement> AccessibleElements 
		{
			get
			{
				UIElementsCollection			elements		= base.ChildElements;
				bool							isInEditMode	= this.navigationBar.IsInEditMode;
				UltraNavigationBarLocation		expandedLocation = this.navigationBar.ExpandedLocation;
				int								count			= elements.Count;
				int								capacity		= (isInEditMode == true)
																	? 1
																	: this.navigationBar.SelectedLocations.Count * 2;

				capacity += navigationBar.ActionButtons.Count;
				capacity += (navigationBar.PreviousLocationsDropDownButtonVisible == true) ? 1 : 0;

				int visibleCountForDropDownList = 0;
				int maximumDropDownItemsResolved = 0;
				if (null != expandedLocation)
				{
					visibleCountForDropDownList = expandedLocation.Locations.VisibleCountForDropDownList;
					maximumDropDownItemsResolved = expandedLocation.MaximumDropDownItemsResolved;

					capacity += Math.Min(visibleCountForDropDownList, maximumDropDownItemsResolved);
					capacity += (visibleCountForDropDownList > maximumDropDownItemsResolved
									? 1
									: 0);
				}

				List<UIElement>					list			= new List<UIElement>( capacity );

				for( int i = 0; i < count; i++ )
				{
					if (isInEditMode == true 
						&& elements[i] is EmbeddableUIElementBase)
					{
						list.Add( elements[i] );
					}
					else if( !isInEditMode )
					{
						LocationUIElement element = elements[i] as LocationUIElement;

						if (null != element)
						{
							LocationTextButtonUIElement textElement = element.GetDescendant( typeof( LocationTextButtonUIElement ) ) 
								as LocationTextButtonUIElement;
							LocationDropDownButtonUIElement dropElement = element.GetDescendant( typeof( LocationDropDownButtonUIElement ) ) 
								as LocationDropDownButtonUIElement;

							if( textElement != null )
								list.Add( textElement );

							if( dropElement != null )
								list.Add( dropElement );

							//If this element is the expanded location, add its accessible elements.
							if (expandedLocation != null 
								&& expandedLocation == element.Location)
							{
								UltraLocationsDropDownListControl control = this.navigationBar.LocationsDropDownListControl;
								UltraLocationsDropDownListControlUIElement controlUI = control != null ? control.UIElement : null;
                            
								if (controlUI != null)
								{
									List<UIElement> accessibleElements = controlUI.AccessibleElements;
									if (null != accessibleElements)
										list.AddRange(accessibleElements);
								}
							}

							continue;
						}
					}

					PreviousLocationsDropDownButtonUIElement prevElement = elements[i] as 
						PreviousLocationsDropDownButtonUIElement;

					if( prevElement != null )
						list.Add( prevElement );

					ActionButtonUIElement actionElement = elements[i] as ActionButtonUIElement;

					if (null != actionElement)
					{
						list.Add(actionElement);
					}
				}

				return list;
			}
		}
			#endregion //AccessibleElements
			
			#region BorderStyle
        
		/// <summary>
        /// Always returns a <see cref="UIElementBorderStyle.Solid"/>.
        /// </summary>
        public override UIElementBorderStyle  BorderStyle
        {
            get { return UIElementBorderStyle.Solid; }
        }
			#endregion //BorderStyle
			
			#region RectInsideBorders
        
		/// <summary>
        /// Resolves the constant border width and height.
        /// </summary>
        public override Rectangle RectInsideBorders
        {
            get
            {
                Rectangle		rect	= this.Rect;
                Margins			margins	= NavigationBarMetrics.ControlBorders;

                rect.X += margins.Left;
                rect.Width -= margins.Width;

                rect.Y += margins.Top;
                rect.Height -= margins.Height;

                return rect;
            }
        }
			#endregion //RectInsideBorders
		#endregion //Public Properties

        #region Methods 

        #region Protected Methods 

        #region DrawBorders 

        /// <summary>
        /// Manually draws the borders for the navigation bar.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            AppearanceData	appData	= drawParams.AppearanceData;
            Graphics		g		= drawParams.Graphics;
            Rectangle		rect	= this.Rect;

            // Modify default size to be drawn for the outer border.
            rect.Width -= 1;
            rect.Height -= 1;

            Rectangle outerBorder = rect;
            
            // Resize the rectangle for the second border to be drawn.
            outerBorder.Inflate(-1, -1);
            Rectangle middleBorder = outerBorder;
            
            // Resize the rectangle for the third border to be drawn.
            middleBorder.Inflate(-1, -1);

            Color	strongColor = appData.BorderColor;
            Color	lightColor = appData.BorderColor2;

            //Initialize opacity for the different borders.
            int outerBorderOpacity = OUTER_BORDER_OPACITY;
            int middleBorderOpacityLight = MIDDLE_BORDER_OPACITY_LIGHT;
            int middleBorderOpacityDark = MIDDLE_BORDER_OPACITY_DARK;
            int innerBorderOpacity = INNER_BORDER_OPACITY;

            // 1. Draw the outer border around the primary area of the control UI element.
            NavigationBarUtilities.Draw.DrawControlBorders(g, rect, strongColor, outerBorderOpacity, 
                Color.Empty, 2, true);
            using (Pen pen = new Pen(Color.FromArgb(outerBorderOpacity, strongColor)))
                g.DrawRectangle(pen, outerBorder);

            // 2. Draw the middle border around the control.
            Color separaterColor = Color.FromArgb(middleBorderOpacityLight, lightColor);
            NavigationBarUtilities.Draw.DrawControlBorders(g, outerBorder, lightColor, 
                middleBorderOpacityDark, separaterColor, 2, false);
            using (Pen pen = new Pen(Color.FromArgb(innerBorderOpacity, strongColor)))
            {
                Point topLeft = new Point(middleBorder.Left, middleBorder.Top + 1);
                Point bottomLeft = new Point(middleBorder.Left, middleBorder.Bottom - 1);
                g.DrawLine(pen, topLeft, bottomLeft);

                topLeft.Offset(middleBorder.Width, 0);
                bottomLeft.Offset(middleBorder.Width, 0);
                g.DrawLine(pen, topLeft, bottomLeft);
            }
        }
        #endregion DrawBorders

        #region DrawBackColor 
        
        /// <summary>
        /// Draws the back color of the udnerlying control.
        /// </summary>
        /// <param name="drawParams">The <see cref="UIElementDrawParams"/> used to draw the element.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
            AppearanceData appData = drawParams.AppearanceData;
            Rectangle rect = this.RectInsideBorders;
            rect.Inflate(1, 1);

            DrawUtility.DrawBackColor(this.navigationBar, drawParams.Graphics, ref appData, rect, 
                drawParams.InvalidRect, this.Enabled);
		}

        #endregion DrawBackColor

        #region InitAppearance 

        /// <summary>
        /// Creates a copy of the navigation bar's appearance, and merges it with the components appearance.
        /// </summary>
        /// <param name="appearance">The <see cref="AppearanceData"/> structure to be populated with resolved property values.</param>
        /// <param name="requestedProps">The structure used to inform the UIElement which subset of properties will be overriden.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            this.navigationBar.AppearanceManager.ResolveControlAppearance(ref appearance, ref requestedProps);
		}

        #endregion InitAppearance

        #region PositionChildElements 

        /// <summary>
        /// Vertically sizes the location buttons to match the height of the navigation bar.
        /// </summary>
        protected override void PositionChildElements()
        {
            UIElementsCollection childElements = this.ChildElements;

            // Reuse the existing elements so we don't create new ones every time, on Dirty.
            this.childElementsCollection = null;

			NavigationBarMetrics	metrics		= navigationBar.Metrics;
            Rectangle				rect        = this.RectInsideBorders;

            #region Initialize variables
            Rectangle				childRect	= rect;
            int                     previousButtonWidth = metrics.PreviousLocationsDropDownButtonWidth;
			int                     actionButtonWidth = metrics.ActionButtonAreaWidth;

            NavigationBarEditorOwner	owner		= this.navigationBar.EditorOwner;
            bool                        isInEditMode = owner.IsInEditMode;
            UltraNavigationBarLocation  selectedLocation = this.navigationBar.SelectedLocation;

			bool						showSelectedLocationImageArea = this.navigationBar.SelectedLocationImageVisibleResolved;
            #endregion Initialize variables

            #region Selected Location Image Area

			if (showSelectedLocationImageArea)
			{
				// We want a reusable element, so don't create a new element every time on Dirty.
				SelectedLocationImageAreaUIElement imageElement = ExtractExistingElement( childElements, 
					typeof( SelectedLocationImageAreaUIElement ), true ) as SelectedLocationImageAreaUIElement;

                if (null == imageElement)
                    imageElement = new SelectedLocationImageAreaUIElement(this);


                Size imageSize = metrics.SelectedLocationImageAreaSize;
                imageSize.Height = Math.Max(imageSize.Height, rect.Height);

                Rectangle childElementLocation = childRect;
                childElementLocation.Size = imageSize;

                imageElement.Rect = childElementLocation;


                base.ChildElements.Add(imageElement);

                childRect.X += imageSize.Width;
                childRect.Width -= imageSize.Width;
			}
            #endregion Selected Location Image Area

            if (isInEditMode)
            {
                #region Location Editor

                int editControlWidth = childRect.Width - (previousButtonWidth + actionButtonWidth);
                Size editControlSize = new Size(editControlWidth, rect.Height);

                //Initialize the size and location for the editor.
                Rectangle editControlLocation = childRect;
                editControlLocation.Size = editControlSize;

				EditorWithCombo editorWithCombo = owner.EditorWithCombo;
				EmbeddableUIElementBase editControlElement = owner.GetEmbeddableElement( selectedLocation );
				
				//Position the edit control
				editControlElement.Rect = editControlLocation;

                base.ChildElements.Add(editControlElement);

                // Modify the UI element's stored rects.
                childRect.X += editControlWidth;
                childRect.Width -= editControlWidth;
                #endregion Location Editor
            }
            else
            {
                #region Selected Locations
                
				int widthAvailableForSelectedLocations = metrics.GetWidthAvailableForSelectedLocations( rect.Width );
				int extraWidth = 0;
				List<UltraNavigationBarLocation> visibleSelectedLocations = metrics.GetVisibleSelectedLocations(
					widthAvailableForSelectedLocations, out extraWidth );

                // Foreach location in the navigation bar's SelectedLocations, add a UIElement to the heirarchy that contains a
                // preferred UI element (e.g.- a button); otherwise, simply pass in the location to a default
                // LocationUIElement.
				for ( int i = 0; i < visibleSelectedLocations.Count; i++ )
				{
					UltraNavigationBarLocation location = visibleSelectedLocations[i];
					
                    Size elementSize = location.Size;
                    elementSize.Height = rect.Height;

                    Rectangle childElementLocation = childRect;
                    childElementLocation.Size = elementSize;

                    // Reuse existing elements before creating new ones.

                    // Create a default location UI element if we didn't hit any presenty elements.
                    LocationUIElement locationElement = ExtractExistingElement( childElements, 
						typeof( LocationUIElement ), true, location ) as LocationUIElement;

                    if (null == locationElement)
                    {
                        locationElement = new LocationUIElement(this, location);
                    }
                    else
                    {
                        // Associate the element with the new location.
                        locationElement.Initialize(location);
                    }

                    locationElement.Rect = childElementLocation;

                    // Added the located element to the heirarchy.
                    base.ChildElements.Add(locationElement);

                    // Modify the UI element's stored rects.
                    childRect.X += elementSize.Width;
                    childRect.Width -= elementSize.Width;
                }

                #region Edit Mode Click Area

                NavigationBarEditModeClickAreaUIElement editModeClickArea = UIElement.ExtractExistingElement(childElements,
                                                                  typeof(NavigationBarEditModeClickAreaUIElement), true) as NavigationBarEditModeClickAreaUIElement;

                if (null == editModeClickArea)
                    editModeClickArea = new NavigationBarEditModeClickAreaUIElement(this);

                Rectangle editModeClickLocation = childRect;

                editModeClickLocation.Width -= previousButtonWidth;
                editModeClickLocation.Width -= actionButtonWidth;

                editModeClickArea.Rect = editModeClickLocation;

                base.ChildElements.Add(editModeClickArea);

                childRect.X += editModeClickLocation.Width;
                childRect.Width -= editModeClickLocation.Width;

                #endregion Edit Mode Click Area

                #endregion Selected Locations
            }                       

            #region Previous Locations Button
            bool previousButtonVisible = this.navigationBar.PreviousLocationsDropDownButtonVisible;

            if (previousButtonVisible)
            {
                // We want a default element, so don't create a new element every time on a Dirty.
                PreviousLocationsDropDownButtonUIElement previousButtonElement = ExtractExistingElement( childElements, 
                    typeof( PreviousLocationsDropDownButtonUIElement ), true ) as PreviousLocationsDropDownButtonUIElement;

                if (null == previousButtonElement)
                {
                    previousButtonElement = new PreviousLocationsDropDownButtonUIElement(this);
                }

                Size previousButtonSize = new Size(previousButtonWidth, rect.Height);
                Rectangle childElementLocation = childRect;
                childElementLocation.Size = previousButtonSize;

                previousButtonElement.Rect = childElementLocation;

                base.ChildElements.Add(previousButtonElement);

                childRect.X += previousButtonSize.Width;
                childRect.Width -= previousButtonSize.Width;
            }
            #endregion Previous Locations Button

            NavigationBarActionButtonsCollection actionButtons = this.navigationBar.ActionButtons;            

            bool actionButtonsVisible = 0 < actionButtons.VisibleCount;
            if (actionButtonsVisible)
            {
                #region Action Buttons
                Size imageSize = this.navigationBar.ImageSizeResolved;
                Margins imagePadding = NavigationBarMetrics.ActionButtonImagePadding;
                Size buttonBorders = NavigationBarMetrics.ButtonBorders;

                imageSize.Width += imagePadding.Width;
                imageSize.Width += buttonBorders.Width;

                imageSize.Height = rect.Height;
                
				NavigationBarActionButtonsCollection.VisibleActionButtonsCollection visibleButtons = actionButtons.VisibleMembers;
				for (int j = 0; j < visibleButtons.Count; j++)
				{
					UltraNavigationBarActionButton button = visibleButtons[j];
                    // We want a default element, so don't create a new element every time on a Dirty.
                    ActionButtonUIElement buttonElement = ExtractExistingElement( childElements, 
						typeof( ActionButtonUIElement ), true ) as ActionButtonUIElement;

                    if (null == buttonElement)
                    {
                        buttonElement = new ActionButtonUIElement(this, button);
                    }
                    else
						buttonElement.Initialize(button);

                    Rectangle childElementLocation = childRect;
                    childElementLocation.Size = imageSize;

                    buttonElement.Rect = childElementLocation;

                    base.ChildElements.Add(buttonElement);

                    childRect.X += imageSize.Width;
                    childRect.Width -= imageSize.Width;
				}
                #endregion Action Buttons
            }
        }

        #endregion PositionChildElements 

        #region OnPreMouseDown
		
		/// <summary>
        /// Focuses the control whenever a user clicks on the bar (provided the bar is enabled).
        /// </summary>
        protected override bool OnPreMouseDown( ref Infragistics.Win.MouseMessageInfo msgInfo )
        {

            // The code below allows for arrow key strokes to function (via the Focus() method).
            UltraNavigationBar navigationBar = (UltraNavigationBar)this.Control;
            if (!navigationBar.Enabled)
                return false;
            if (!navigationBar.ContainsFocus)
            {
				try
                {
                    if (DisposableObject.HasSamePublicKey(navigationBar.GetType()))
                        Utilities.FocusControl(navigationBar);
                    else
                        navigationBar.Focus();
                }    
                catch {/* don't do anything */    }
            }

            return false;
        }
		#endregion //OnPreMouseDown
		
		#region PerformKeyAction

		/// <summary>
		/// Intercept to delegate handling to the owning control.
		/// </summary>
		protected override bool PerformKeyAction(System.Enum actionCode, bool shiftKeyDown, bool ctlKeyDown)
		{
			return this.navigationBar.PerformKeyAction( actionCode, shiftKeyDown, ctlKeyDown );
		}
		#endregion //PerformKeyAction
		
		#region KeyActionMappings

		/// <summary>
		/// Intercept to delegate key actions to the owning control.
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get { return this.navigationBar.KeyActionMappings; }
		}
		#endregion //KeyActionMappings
		
		#region CurrentState


		/// <summary>
		/// Intercept to delegate the state to the owning control.
		/// </summary>
		protected override long CurrentState
		{
			get { return (long)( navigationBar.CurrentState ); }
		}
			#endregion //CurrentState

			#region OnMouseEnter
		
		/// <summary>
		///  Toggles on hot tracking of location buttons.
		/// </summary>
		protected override void OnMouseEnter()
		{
			this.isMouseOver = true;
			base.OnMouseEnter();
			// a call to UltraNavigationBar.Invalidate() will not paint the client borders, so invalidate the UI element also.
			this.Invalidate( true );
        }
			#endregion //OnMouseEnter

			#region OnMouseLeave
		
            /// <summary>
            /// Toggles off hot tracking by setting <see cref="isMouseOver"/> to false.
            /// </summary>
        protected override void OnMouseLeave()
        {
            this.isMouseOver = false;
            base.OnMouseLeave();
			// a call to UltraNavigationBar.Invalidate() will not paint the client borders, so invalidate the UI element also.
			this.Invalidate( true );
        }
            #endregion //OnMouseLeave
        #endregion Method Overrides

        #region Internal Methods

            #region LocationButtonElementFromPoint

        internal LocationButtonUIElementBase LocationButtonElementFromPoint(Point point)
        {
            UIElement currElement = this.ElementFromPoint(point);
            LocationButtonUIElementBase currElementAsButton = null;

            while (null != currElement)
            {
                currElementAsButton = currElement as LocationButtonUIElementBase;

                if (null != currElementAsButton)
                    break;

                currElement = currElement.Parent;
            }

            return currElementAsButton;
        }

            #endregion //LocationButtonElementFromPoint

        #endregion Internal Methods 

        #endregion Methods 
    }
}
