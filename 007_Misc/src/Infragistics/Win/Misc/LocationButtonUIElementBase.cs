using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// ButtonUIElementBase derived class that represents either a dropdown or text button for <see cref="LocationUIElement"/> UI elements.
	/// </summary>
	public abstract class LocationButtonUIElementBase : NavigationBarButtonUIElementBase, Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity
	{
		internal LocationButtonUIElementBase(LocationUIElement parentElement) : base( parentElement )
		{
			
		}
		#region LocationButtonUIElementBase Specific

		/// <summary>
		/// Returns the <see cref="LocationUIElement"/> that this element is associated with. Read-only.
		/// </summary>
		public LocationUIElement LocationElement 
		{
			get { return this.Parent as LocationUIElement; }
		}

		internal virtual bool DrawsOuterRightBorder
		{
			get { return true; }
		}
		
		/// <summary>
		/// Returns the <see cref="UltraNavigationBarLocation"/> instance that this element is associated with. Read-only.
		/// </summary>
		public UltraNavigationBarLocation Location
		{
			get
			{
				LocationUIElement locationElement = this.LocationElement;

				return locationElement == null ? null : locationElement.Location;
			}
		}

		/// <summary>
		/// Returns the combination of <see cref="LocationUIState"/> flags that describe the state of this element. Read-only.
		/// </summary>
		public LocationUIState State
		{
			get
			{
				LocationUIState uiState = LocationUIState.Normal;
				
				LocationUIElement locationElement = this.LocationElement;
				if ( locationElement == null )
					return LocationUIState.Normal;

				UltraNavigationBarLocation location = this.Location;

				uiState |= locationElement.HotTrackingState;
				uiState |= locationElement.PressedState;
				if ( location != null && location.IsButtonActive )
					uiState |= LocationUIState.ButtonActive;

				if ( location != null && location.IsExpanded )
					uiState |= LocationUIState.Expanded;

				return uiState;
			}
		}
		#endregion // LocationButtonUIElementBase Specific

		#region UIElementBase overridden members

		/// <summary>
		/// Returns <see cref="UIElementButtonStyle.WindowsVista"/>. Read-only.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get { return UIElementButtonStyle.WindowsVistaButton; }
		}

		#region LocationElementKind AppearanceResolutionContext

		private LocationElementKind AppearanceResolutionContext
		{
			get 
			{ 
				return this.ButtonKind != LocationButtonKind.Text ? LocationElementKind.DropDownButton : LocationElementKind.TextButton;
			}
		}
		#endregion //LocationElementKind AppearanceResolutionContext

		#region RoleId

		internal override Infragistics.Win.Misc.UltraWinNavigationBar.UltraNavigationBarApplicationStylingRole RoleId
		{
			get 
			{ 
				LocationElementKind context = this.AppearanceResolutionContext;
				return context == LocationElementKind.TextButton 
					? Infragistics.Win.Misc.UltraWinNavigationBar.UltraNavigationBarApplicationStylingRole.NavigationBarLocationTextButton  
					: Infragistics.Win.Misc.UltraWinNavigationBar.UltraNavigationBarApplicationStylingRole.NavigationBarLocationDropDownButton;
			}
		}

		#endregion //RoleId

		#region IsTextFullyVisible

		internal virtual bool IsTextFullyVisible
		{
			get { return false; }
		}

		#endregion //IsTextFullyVisible

		/// <summary>
		/// Initializes the appearance of the element.
		/// </summary>
		/// <param name="appearance">The AppearanceData to be modified.</param>
		/// <param name="requestedProps">Properties requested to be resolved.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref	AppearancePropFlags requestedProps)
		{
			UltraNavigationBar ultraNavigationBar = this.NavigationBar;

			Infragistics.Win.Misc.UltraWinNavigationBar.NavigationBarAppearanceManager appearanceManager = ultraNavigationBar != null ? ultraNavigationBar.AppearanceManager : null;

			Debug.Assert( appearanceManager != null );

			if ( appearanceManager != null )
				appearanceManager.ResolveLocationAppearance( this.Location, this.AppearanceResolutionContext , ref appearance, ref requestedProps, this.State, true );
		}

		#region OnMouseEnter

		/// <summary>
		/// Called when the mouse enters the element's rect.
		/// </summary>
		protected override void OnMouseEnter()
		{
			base.OnMouseEnter();

			LocationUIElement locationElement = this.LocationElement;
			if ( locationElement != null )
				locationElement.OnMouseEnterOrLeave( this, LocationUIElement.hotTrackingButton );
		}

		#endregion // OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves the element's rect.
		/// </summary>
		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();

			// clear the hot tracking state if the mouse is no longer over the button
			UltraNavigationBar ultraNavigationBar = this.NavigationBar;
			UltraNavigationBarUIElement ultraNavigationBarUIElement = ultraNavigationBar != null ? this.ControlElement as UltraNavigationBarUIElement : null;
			
			// this can happen if this element is visible when the control is disposed
			if ( ultraNavigationBarUIElement != null )
			{
				Point clientMousePosition = ultraNavigationBar.PointToClient( Control.MousePosition );

				LocationButtonUIElementBase newHotTrackedElement = ultraNavigationBarUIElement.LocationButtonElementFromPoint( clientMousePosition );

				LocationUIElement locationElement = this.LocationElement;
				if ( locationElement != null )
					locationElement.OnMouseEnterOrLeave( newHotTrackedElement, this );
			}
		}

		#endregion // OnMouseLeave

		#region OnButtonStateChange

		/// <summary>
		/// Called when the pressed or hot tracking state for this element changes.
		/// </summary>
		protected override void OnButtonStateChange()
		{
			// Call the base to raise the event for any cells attached to this element.
			base.OnButtonStateChange();

			LocationUIElement locationElement = this.LocationElement;
			if ( locationElement != null )
				locationElement.OnButtonStateChange( this );
		}

		#endregion // OnButtonStateChange

		#region DrawsFocusRect

		/// <summary>
		/// Indicates if the element has a focus rectangle drawn
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				UltraNavigationBar ultraNavigationBar = this.NavigationBar;

				// We only draw the focus rect if we're supposed to draw it.
				if ( null == ultraNavigationBar || !ultraNavigationBar.DrawsFocusRectResolved )
					return false;

				UltraNavigationBarLocation location = this.Location;
				LocationUIState locationState = this.Location.State;
				
				// only draw it if this element is supposed to have the focus.
				if ( (locationState & LocationUIState.ButtonActive) != LocationUIState.ButtonActive )
					return false;

				// if the location doesn't have a text button, then draw it no matter which element this is.
				if ( this.ButtonKind == LocationButtonKind.Text || !location.HasTextButton )
					return true;

				return false;
			}
		}

		#endregion // DrawsFocusRect

		#region DisplayToolTip

		internal override void DisplayToolTip()
		{
			LocationElementKind elementKind = this.ButtonKind == LocationButtonKind.Text ? LocationElementKind.TextButton : LocationElementKind.DropDownButton;

			this.Location.DisplayToolTip( elementKind, this.IsTextFullyVisible, Infragistics.Win.Misc.UltraWinNavigationBar.NavigationBarUtilities.CursorLocationWithToolTipOffset );
		}

		#endregion // DisplayToolTip

		#region BorderStyle

		/// <summary>
		/// Returns <see cref="UIElementBorderStyle.Solid"/>. Read-only.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		#endregion // BorderStyle

		#region RectInsideBorders

		/// <summary>
		/// Returns the area that is within the borders of the element. Read-only.
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
				LocationUIState state = this.State;

				bool isPressed = (state & LocationUIState.Pressed) == LocationUIState.Pressed;

				Margins buttonMargins = isPressed 
					? Infragistics.Win.Misc.UltraWinNavigationBar.NavigationBarMetrics.LocationButtonBordersPressed 
					: Infragistics.Win.Misc.UltraWinNavigationBar.NavigationBarMetrics.LocationButtonBordersHotTracked;

				Rectangle rectInsideBorders = this.Rect;

				bool drawsOuterRightBorder = this.DrawsOuterRightBorder;

				int leftMargin  = buttonMargins.Left;
				int rightMargin = drawsOuterRightBorder ? buttonMargins.Right : buttonMargins.Right - 1;

				// adjust the width by the left and right margins
				rectInsideBorders.X		 += leftMargin;
				rectInsideBorders.Width  -= leftMargin + rightMargin;
				
				// adjust the height by the top and bottom margins
				rectInsideBorders.Y		 += buttonMargins.Top;
				rectInsideBorders.Height -= buttonMargins.Height;

				return rectInsideBorders;
			}
		}

		#endregion // RectInsideBorders

		#region DrawBorders
		
		/// <summary>
		/// Draws the border of the element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			AppearanceData appearance = drawParams.AppearanceData;
			Graphics graphics = drawParams.Graphics;
			
			Color borderColor	  = appearance.BorderColor;
			Color borderInnerColor = appearance.BorderColor2;

			// skip drawing the borders if we're transparent
			if ( borderColor == Color.Transparent && borderInnerColor == Color.Transparent )
				return;
			
			LocationUIState state = this.State;

			bool isPressed			= (state & LocationUIState.Pressed) == LocationUIState.Pressed; 
			bool drawsInnerBorders	= (state & LocationUIState.TextButtonHotTracked) == LocationUIState.TextButtonHotTracked 
				|| (state & LocationUIState.DropDownButtonHotTracked) == LocationUIState.DropDownButtonHotTracked 
				|| (state & LocationUIState.ButtonActive) == LocationUIState.ButtonActive;
			
			bool drawsOuterRightBorder	= this.DrawsOuterRightBorder;

			Color innerColor2 = isPressed
				? Infragistics.Win.Misc.UltraWinNavigationBar.VistaColorScheme._LocationButton.GetPressedBorderColorMiddle( borderInnerColor )
				: Color.Empty;

			Color innerColor = isPressed 
				? Infragistics.Win.Misc.UltraWinNavigationBar.VistaColorScheme._LocationButton.GetPressedBorderColorInner( borderInnerColor ) 
				: Infragistics.Win.Misc.UltraWinNavigationBar.VistaColorScheme._LocationButton.GetHotTrackBorderColorInner( borderInnerColor );
			
			Infragistics.Win.Misc.UltraWinNavigationBar.NavigationBarUtilities.Draw.DrawButtonBordersHelper( graphics, this.Rect, borderColor, innerColor2, innerColor, isPressed, drawsInnerBorders, drawsOuterRightBorder );
		}

		#endregion // DrawBorders

		#endregion UIElementBase overridden members

		#region IAccessibleEntity
		
		bool Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.Collapsed
		{
			get { return ((this.State & LocationUIState.Expanded) == 0); }
		}

		bool Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.Expanded
		{
			get { return ((this.State & LocationUIState.Expanded) == LocationUIState.Expanded); }
		}

		bool Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.Focused
		{
			get
			{
				UltraNavigationBar ultraNavigationBar = this.NavigationBar;

				if ( ultraNavigationBar == null )
					return false;

				return ultraNavigationBar.NavigationBarAccessibilityObject.GetFocused() == this.AccessibilityInstance;
			}
		}

		bool Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.HotTracked
		{
			get { return LocationUIElement.hotTrackingButton == this; }
		}

		bool Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.Pressed
		{
			get { return ( (this.State & LocationUIState.Pressed) == LocationUIState.Pressed ); }
		}

		bool Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.Visible
		{
			get { return this.Location.VisibleResolved; }
		}

		AccessibleRole Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.AccessibleRole
		{
			get { return this.ButtonKind == LocationButtonKind.DropDown ? AccessibleRole.ButtonDropDown : AccessibleRole.PushButton; }
		}
		
		string Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.DisplayName
		{
			get 
			{
				string srKey = this.ButtonKind == LocationButtonKind.DropDown ? "LocationDropDownButtonUIElementAccessibleObject_DisplayName" : "LocationTextButtonUIElementAccessibleObject_DisplayName";

				return Shared.SR.GetString( srKey );
			}
		}

		string Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.Name
		{
			get { return this.Location.DisplayTextResolved; }
		}

		string Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.Description
		{
			get { return this.Location.GetFullPath( FullPathFormat.AllAncestors ); }
		}

		string Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.DefaultAction
		{
			get { return this.ButtonKind == LocationButtonKind.DropDown ? Shared.SR.GetString( "LocationDropDownButtonElementAccessibleObject_DefaultAction" ) : Shared.SR.GetString( "NavigationBarButtonElementAccessibleObject_DefaultAction" ); }
		}

		void Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.DoDefaultAction()
		{
			if ( this.ButtonKind == LocationButtonKind.Text )
			{
				base.OnClick();

				UltraNavigationBar navBar = this.NavigationBar;

				if ( navBar != null )
				{
					navBar.OnLocationElementClick( this.Location, LocationElementKind.TextButton, this );

					this.DirtyChildElements( true );
				}
			}
			else
			{
				UltraNavigationBar navBar = this.NavigationBar;

				if ( navBar != null )
				{
					navBar.OnLocationElementClick( this.Location, LocationElementKind.DropDownButton, this );

					this.DirtyChildElements( true );
				}
			}
		}
		#endregion // IAccessibleEntity
	
		#region Base Overrides

		internal abstract LocationButtonKind ButtonKind
		{
			get;
		}

		#endregion //Base Overrides
	}
}
