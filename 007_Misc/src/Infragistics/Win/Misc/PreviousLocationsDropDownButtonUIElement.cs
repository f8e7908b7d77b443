/*
 * Draws and runs the drop-down button that sits inside the navigation bar element. Its State
 * property combines the mouse button state, the owning editor's dropped-down flag and the cursor
 * position into Pressed and HotTracked flags. That state is recomputed on every read and drives
 * the border inset, the border colours, the resolved appearance and where the image child is
 * placed. PositionChildElements resolves a foreground image through the appearance manager and
 * places one image child element. A left click, or the accessible default action, is passed on to
 * the navigation bar's OnPreviousLocationsDropDownButtonClick.
 */
using System;
using System.Drawing;


using System.Windows.Forms;
using Infragistics.Win;
using System.Drawing.Imaging;
using Infragistics.Win.Misc.UltraWinNavigationBar;
using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A UIElement within an UltraNavigationBarUIElement that represents the DropDown button
	/// which enables showing the Previous Locations DropDown used for logging navigation
	/// actions.
	/// </summary>
	public class PreviousLocationsDropDownButtonUIElement : NavigationBarButtonUIElementBase,
		UltraWinNavigationBar.IAccessibleEntity
	{
		public PreviousLocationsDropDownButtonUIElement( UltraNavigationBarUIElement parentElement )
			: base( parentElement )
		{
		}

		#region State

		/// <summary>
		/// Computed fresh on each read rather than cached. For example, with the editor dropped
		/// down and the cursor outside the button, the result is Pressed only, so the button keeps
		/// looking pressed while its drop-down is open.
		/// </summary>
		public NavigationBarButtonUIState State
		{
			get
			{
				UltraNavigationBar navigationBar = this.NavigationBar;
				if ( null == navigationBar )
					return NavigationBarButtonUIState.Normal;

				UIElementButtonState state = this.ButtonState;

				NavigationBarButtonUIState nbState = NavigationBarButtonUIState.Normal;


				// MouseDownAndOver is a combination of flags, so the test needs every one of its
				// bits to be set; a mouse that is down but has left the button does not count as
				// pressed.
				if ( ( state & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver ||
					navigationBar.EditorOwner.IsDroppedDown )
				{
					nbState |= NavigationBarButtonUIState.Pressed;
				}

				// Control.MousePosition is in screen coordinates, so it is converted to the
				// navigation bar's client coordinates before it is compared with Rect.
				Point cursorPos = navigationBar.PointToClient( Control.MousePosition );

				bool hotTracked = this.Rect.Contains( cursorPos );

				if ( hotTracked )
				{
					nbState |= NavigationBarButtonUIState.HotTracked;
				}

				return nbState;
			}
		}
		#endregion // State

		#region RoleId
		internal override UltraWinNavigationBar.UltraNavigationBarApplicationStylingRole RoleId
		{
			get
			{
				return UltraWinNavigationBar.UltraNavigationBarApplicationStylingRole.NavigationBarPreviousLocationsDropDownButton;
			}
		}
		#endregion // RoleId

		#region ButtonState

		/// <summary>
		/// Dirtying the children makes PositionChildElements run again, so the image picks up the
		/// appearance for the new state and the one-pixel pressed offset.
		/// </summary>
		protected override void OnButtonStateChange()
		{
			// need to reapply the image appearance
			this.DirtyChildElements( true );
		}
		#endregion // ButtonState

		#region Image
		/// <summary>
		/// The image size starts as the area inside the borders. A named image takes its size from
		/// the image manager and is recoloured through colour maps built from the foreground
		/// colour. A custom image is clamped to that area: with a 16x16 inner area, a 24x10 image
		/// gives 16x10. When no image resolves, no child is added.
		/// </summary>
		internal override void PositionChildElements( UIElementsCollection oldElements, Rectangle rectInsideBorders )
		{
			UltraNavigationBar navigationBar = this.NavigationBar;
			NavigationBarAppearanceManager appearanceManager = navigationBar.AppearanceManager;

			Image image = null;
			Size imageSize = rectInsideBorders.Size;
			ColorMap[] colorMap = null;
			
			ImageName imageName = ImageName.Undefined;

			NavigationBarButtonUIState state = this.State;
			ControlUIState controlState = navigationBar.State;

			// start by resolving the image
			AppearanceData appData = appearanceManager.GetPreviousLocationsDropDownButtonForegroundAppearanceData( 
				state, 
				controlState, 
				out imageName );
			image = appData.GetImage( null );

			// call getimages to pick up size and colormaps
			if ( imageName != ImageName.Undefined )
			{
				colorMap = NavigationBarImageManager.GetColorMaps( imageName, appData.ForeColor );
				imageSize = NavigationBarImageManager.GetImageSize( imageName );
			}
			else if ( null != image )
			{
				imageSize.Width = Math.Min( imageSize.Width, image.Width );
				imageSize.Height = Math.Min( imageSize.Height, image.Height );
			}

			// if the image is present, then add a new element representing the image
			if ( null != image )
			{
				// get the old element if possible
				NavigationBarImageUIElement imageElement = UIElement.ExtractExistingElement( 
					oldElements, typeof( NavigationBarImageUIElement ), true ) as NavigationBarImageUIElement;
				
				// An image element left over from the previous layout is reused and re-initialized
				// instead of being allocated again.
				if ( null == imageElement )
					imageElement = new NavigationBarImageUIElement( this, image, imageSize);
				else
					imageElement.Initialize( image, imageSize );

				if ( null != colorMap )
					imageElement.ColorMaps = colorMap;

				// position the image at the center of the rect
				Rectangle imageRect = rectInsideBorders;

				// Only the size is set here; AdjustRect then moves the rectangle so that it is
				// centred inside the element's Rect.
				imageRect.Size = imageSize;

				// now align the image rect within the rect representing the area within its borders
				NavigationBarUtilities.Draw.AdjustRect( ref imageRect, this.Rect, HAlign.Center, VAlign.Middle );

				// State is read again at this point, so the offset reflects the mouse and
				// drop-down state at layout time.
				bool pressed = (this.State & NavigationBarButtonUIState.Pressed) == NavigationBarButtonUIState.Pressed;

				// if we're pressed, then move the image down and right by one pixel
				if ( pressed )
				{
					imageRect.X += 1;
					imageRect.Y += 1;
				}

				imageElement.Rect = imageRect;

				// add the image element to the button's elements
				this.ChildElements.Add( imageElement );
			}
		}

		/// <summary>
		/// Without a navigation bar or an appearance manager the appearance is left untouched. The
		/// control state falls back to 0 when there is no bar.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraNavigationBar navigationBar = this.NavigationBar;

			ControlUIState controlState = (null != navigationBar ? navigationBar.State : 0);
			NavigationBarAppearanceManager appearanceManager = null != navigationBar ? navigationBar.AppearanceManager : null;

			if ( null != appearanceManager )
				appearanceManager.ResolvePreviousLocationsDropDownButtonAppearance( ref appearance, ref requestedProps, 
					this.State, controlState, true );
		}

		#endregion // Image

		#region Mouse Processing

		/// <summary>
		/// Right and middle clicks still go through base.OnClick but do not open the drop-down.
		/// </summary>
		protected override void OnClick()
		{
			// do this first since we can return after showing the dropdown
			base.OnClick();

			// only show the dropdown if we've left clicked
			if ( this.LastMouseButtonDown == MouseButtons.Left )
			{
				UltraNavigationBar navigationBar = this.NavigationBar;
				if ( null != navigationBar )
					navigationBar.OnPreviousLocationsDropDownButtonClick( );
			}
		}

		/// <summary>
		/// The tooltip is shown at the cursor location, shifted by the shared tooltip offset.
		/// </summary>
		internal override void DisplayToolTip()
		{
			UltraNavigationBar navigationBar = this.NavigationBar;

			if ( null != navigationBar )
				navigationBar.DisplayPreviousLocationsDropDownButtonToolTip( NavigationBarUtilities.CursorLocationWithToolTipOffset );
		}
		#endregion // Mouse Processing

		#region Border
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.Solid;
			}
		}

		#endregion // Border

		#region RectInsideBorders

		/// <summary>
		/// The inset depends on whether the button is pressed. For example, Rect (0,0,20,22) with
		/// margins Left 1, Top 1, Width 2 and Height 2 gives (1,1,18,20); Width and Height are
		/// subtracted as total horizontal and vertical amounts.
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
				UltraNavigationBar navigationBar = this.NavigationBar;

				if ( null == navigationBar )
					return base.RectInsideBorders;

				NavigationBarButtonUIState state = this.State;

				bool pressed = (state & NavigationBarButtonUIState.Pressed) == NavigationBarButtonUIState.Pressed;

				Infragistics.Win.Margins margins = navigationBar.Metrics.GetPreviousLocationsDropDownButtonBorders( pressed );

				Rectangle rectInside = this.Rect;

				rectInside.X += margins.Left;
				rectInside.Width -= margins.Width;
				rectInside.Y += margins.Top;
				rectInside.Height -= margins.Height;

				return rectInside;
			}
		}

		#endregion // RectInsideBorders

		#region DrawBorders

		/// <summary>
		/// Nothing is drawn when both border colours are transparent. The middle colour is only set
		/// while pressed and stays Color.Empty otherwise. The inner colour is derived from
		/// BorderColor2 with the pressed or hot-track variant.
		/// </summary>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// is we don't have access to the navigation bar, let the base 
			// class draw the border
			UltraNavigationBar navigationBar = this.NavigationBar;
			if ( null == navigationBar )
			{
				base.DrawBorders( ref drawParams );
				return;
			}

			AppearanceData appearance = drawParams.AppearanceData;
			Graphics graphics = drawParams.Graphics;

			// determine the colors
			Color borderColorMain = appearance.BorderColor;
			Color borderColorEdge = appearance.BorderColor2;

			if ( borderColorMain == Color.Transparent && borderColorEdge == Color.Transparent )
				return;

			NavigationBarButtonUIState state = State;

			bool pressed = (state & NavigationBarButtonUIState.Pressed) == NavigationBarButtonUIState.Pressed;
			bool hotTracked = (state & NavigationBarButtonUIState.HotTracked) == NavigationBarButtonUIState.HotTracked;

			Color colorMidle = pressed ? VistaColorScheme._LocationButton.GetPressedBorderColorMiddle( borderColorEdge )
									   : Color.Empty;

			Color colorInner = pressed ? VistaColorScheme._LocationButton.GetPressedBorderColorInner( borderColorEdge )
									   : VistaColorScheme._LocationButton.GetHotTrackBorderColorInner( borderColorEdge );

			// Whether the middle border is drawn is decided by the navigation bar, not by this
			// element.
			bool hasMiddleBorder = navigationBar.PreviousLocationsDropDownButtonHasInnerRightBorder;

			NavigationBarUtilities.Draw.DrawButtonBordersHelper( graphics, 
				this.Rect, borderColorMain, colorMidle, colorInner,
				pressed, hotTracked, false, hasMiddleBorder );
		}
		#endregion // DrawBorders

		#region IAccessibleEntity Members

		bool IAccessibleEntity.Collapsed
		{
			get { return false; }
		}

		bool IAccessibleEntity.Expanded
		{
			get { return false; }
		}

		bool IAccessibleEntity.Focused
		{
			get 
			{ 
				UltraNavigationBar navigationBar = this.NavigationBar;
				if ( null == navigationBar )
					return false;

				// The button counts as focused only when the bar's accessibility object reports
				// this element's accessibility instance as the focused one.
				return navigationBar.NavigationBarAccessibilityObject.GetFocused( ) == this.AccessibilityInstance;
			}
		}

		bool IAccessibleEntity.HotTracked
		{
			get 
			{
				return (this.State & NavigationBarButtonUIState.HotTracked) == NavigationBarButtonUIState.HotTracked;
			}
		}

		bool IAccessibleEntity.Pressed
		{
			get
			{
				return ( this.State & NavigationBarButtonUIState.Pressed ) == NavigationBarButtonUIState.Pressed;
			}
		}

		bool IAccessibleEntity.Visible
		{
			get 
			{
				UltraNavigationBar navigationBar = this.NavigationBar;
				if ( null == navigationBar )
					return false;

				// Visibility comes from the navigation bar's setting rather than from this
				// element's own layout.
				return navigationBar.PreviousLocationsDropDownButtonVisible;
			}
		}

		AccessibleRole IAccessibleEntity.AccessibleRole
		{
			get { return AccessibleRole.ButtonDropDown; }
		}

		string IAccessibleEntity.DisplayName
		{
			get { return SR.GetString("PreviousLocationsDropDownButtonUIElementAccessibleObject_DisplayName"); }
		}

		/// <summary>
		/// The cast to the interface is needed because DisplayName is implemented explicitly, so
		/// Name always returns the same text as DisplayName.
		/// </summary>
		string IAccessibleEntity.Name
		{
			get
			{
				UltraWinNavigationBar.IAccessibleEntity _this = this;
				return _this.DisplayName;
			}
		}

		string IAccessibleEntity.Description
		{
			get { return SR.GetString("PreviousLocationsDropDownButtonUIElementAccessibleObject_Description"); }
		}

		string IAccessibleEntity.DefaultAction
		{
			get { return SR.GetString( "NavigationBarButtonElementAccessibleObject_DefaultAction" ); }
		}

		/// <summary>
		/// Unlike OnClick, no mouse button is checked here, so an accessibility client opens the
		/// drop-down whenever a navigation bar is present.
		/// </summary>
		void IAccessibleEntity.DoDefaultAction()
		{
			base.OnClick( );

			UltraNavigationBar navigationBar = this.NavigationBar;
			if ( null != navigationBar )
				navigationBar.OnPreviousLocationsDropDownButtonClick( );
		}
		#endregion
	}
}
