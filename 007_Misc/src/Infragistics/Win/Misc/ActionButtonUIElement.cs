using Infragistics.Win.Misc.UltraWinNavigationBar;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Win.AppStyling;
using System.Windows.Forms;
using ScreenTip = Infragistics.Win.ToolTip;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Element that represents an action button that typically appears in the header of the active location group.
	/// </summary>
	public class ActionButtonUIElement : NavigationBarButtonUIElementBase,IAccessibleEntity
	{
		#region Constructor

        /// <summary>
        /// Initializes a new <see cref="ActionButtonUIElement"/>.
        /// </summary>
        /// <param name="parentElement">The parent element, which must be another <b>UIElement</b>.</param>
        /// <param name="actionButton">The <see cref="UltraNavigationBarActionButton"/>.</param>
        public ActionButtonUIElement(UIElement parentElement, UltraNavigationBarActionButton actionButton)
            : base(parentElement)
        {
			this.Initialize(actionButton);
        }

		/// <summary>
		/// Initializes the element
		/// </summary>
		/// <param name="actionButton">The action button associated with this element</param>
		public void Initialize(UltraNavigationBarActionButton actionButton)
		{
			this.PrimaryContext = actionButton;
		}

		#endregion //Constructor

		#region Properties

		#region State

		/// <summary>
		/// Gets the state of the button.
		/// </summary>
		/// <value>A <see cref="NavigationBarButtonUIState"/> value.</value>
		public NavigationBarButtonUIState State
		{
			get
			{
				UIElementButtonState state = this.ButtonState;
				NavigationBarButtonUIState value = NavigationBarButtonUIState.Normal;

                // is pressed?
                if ((state & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
                {
                    value |= NavigationBarButtonUIState.Pressed;
                }

                // is hot tracked
                if ((state & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
                {
                    value |= NavigationBarButtonUIState.HotTracked;
                }

				return value;
			}
		}
		#endregion // State

        #region ActionButton

        /// <summary>
        /// Returns the bound <see cref="UltraNavigationBarActionButton"/>.
        /// </summary>
        public UltraNavigationBarActionButton ActionButton
        {
            get
            {
                return this.PrimaryContext as UltraNavigationBarActionButton;
            }
        }
        #endregion //ActionButton

		#region RoleId

		internal override UltraNavigationBarApplicationStylingRole RoleId
		{
			get { return UltraNavigationBarApplicationStylingRole.NavigationBarActionButton; }
		}
		#endregion //RoleId

		#endregion //Properties

		#region Methods

		#region OnButtonStateChange
		/// <summary>
        /// Invoked when the button state changes.
        /// </summary>
        protected override void OnButtonStateChange()
        {
			// Dirty our child elements so they are adjusted to
			// the new button state
			//
			this.DirtyChildElements(true);
        }
		#endregion //OnButtonStateChange

		#region PositionChildElements 

		internal override void PositionChildElements(UIElementsCollection oldElements, Rectangle rectInsideBorders)
		{
			UltraNavigationBar navigationBar = this.NavigationBar;

			NavigationBarAppearanceManager manager = navigationBar.AppearanceManager;

			// Get the image
			//
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.Image;
			this.InitAppearance(ref appearance, ref requestedProps);
			Image image = appearance.GetImage(null);

			Size size = navigationBar.ImageSizeResolved;

			// Only display an element if the image exists
			//
			if (image != null)
			{
				// Reuse the element
				//
				NavigationBarImageUIElement imageElement = UIElement.ExtractExistingElement(oldElements, typeof(NavigationBarImageUIElement), true) as NavigationBarImageUIElement;

				if (null == imageElement)
					imageElement = new NavigationBarImageUIElement(this, image, size);
				else
					imageElement.Initialize(image, size);

				// Position the element
				//
				Rectangle rect = rectInsideBorders;
				rect.Size = size;

				NavigationBarUtilities.Draw.AdjustRect(ref rect, 
					this.Rect, 
					HAlign.Center, VAlign.Middle);

				// If pressed, adjust position
				//
				NavigationBarButtonUIState state = this.State;
				if ((state & NavigationBarButtonUIState.Pressed) == NavigationBarButtonUIState.Pressed)
				{
					rect.X += 1;
					rect.Y += 1;
				}

				imageElement.Rect = rect;

				// Add the image element to the child elements
				//
				this.ChildElements.Add(imageElement);
			}

		}

		#endregion //PositionChildElements

		#region InitAppearance
		/// <summary>
		/// Provides an opportunity for derived element classes to determine final appearance, eg. add in state-specific settings for formattable properties like color, image, etc.
		/// </summary>
		/// <param name="appearance">Appearance to be customized</param>
		/// <param name="requestedProps">Optimization opportunity to resolve only specificed properties.</param>
		/// <remarks>
		/// <p class="body">The appearance passed into this method will have already been initialized by any explicit AppearanceHolder overriding that the client has chosen to perform. The <b>ButtonUIElementBase</b> class has chosen not to include an AppearanceHolder, but /b>NavigationBarButtonUIElementBase</b> class overrides and adds an AppearanceHolder for this purpose.</p>
		/// </remarks>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraNavigationBar navigationBar = this.NavigationBar;

			if ( null != navigationBar )
			{
				// Resolve the current appearance
				//
				NavigationBarButtonUIState buttonState = this.State;
				ControlUIState navState = navigationBar.State;
			
				NavigationBarAppearanceManager manager = navigationBar.AppearanceManager;

				if ( null != manager )
					manager.ResolveActionButtonAppearance(this.ActionButton, ref appearance, ref requestedProps, buttonState, true);
			}
		}
		#endregion //InitAppearance

		#region OnClick

		/// <summary>
		/// Called when the element is clicked.
		/// </summary>
		protected override void OnClick()
        {
			base.OnClick();

			if ( this.LastMouseButtonDown == MouseButtons.Left )
			{
				UltraNavigationBar navigationBar = this.NavigationBar;

				if (null != navigationBar)
					navigationBar.OnActionButtonClick(this.ActionButton);
			}
        } 

		#endregion // OnClick

		#region DisplayToolTip

		internal override void DisplayToolTip()
		{
			this.ActionButton.DisplayToolTip(NavigationBarUtilities.CursorLocationWithToolTipOffset);
		} 

		#endregion //DisplayToolTip
		#endregion //Methods

		#region BorderStyle

		/// <summary>
		/// Specifies the border style of this UI element. 
		/// </summary>
		/// <remarks>
		/// <p class="body">The default is <b>Solid</b>, meaning this UI element will be drawn with borders. <b>None</b> means no borders.</p>
		/// </remarks>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.Solid;
			}
		}

		#endregion //BorderStyle
		#region RectInsideBorders

		/// <summary>
		/// Returns or sets the Rectangle object that this element occupies in client window's logical coordinates, less any space taken up by borders of the element. 
		/// </summary>
		/// <remarks>
		/// <p class="body">Typically, this is the Rect less any space occupied by border drawing and active mouse resize area. This property is provided for performance benefits. This way functions such as DrawElement need not call resource-intensive routines such as ResizeUITestElements.</p>
		/// </remarks>
		public override Rectangle RectInsideBorders
		{
			get
			{
				UltraNavigationBar navigationBar = this.NavigationBar;

				if (null == navigationBar)
					return base.RectInsideBorders;

				NavigationBarButtonUIState state = this.State;
				bool isPressed = (state & NavigationBarButtonUIState.Pressed) == NavigationBarButtonUIState.Pressed;

				// Get the drawing metrics
				//
				Margins borderMargins = navigationBar.Metrics.GetPreviousLocationsDropDownButtonBorders(isPressed);
				Rectangle rect = this.Rect;

					rect.X += borderMargins.Left;
					rect.Width -= borderMargins.Width;

					rect.Y += borderMargins.Top;

					rect.Height -= borderMargins.Height;

				return rect;
			}
		}
		#endregion //RectInsideBorders

		#region DrawBorders 

		/// <summary>
		/// Draws the element 
		/// </summary>
		/// <param name="drawParams">Provides info about the draw parameters for this operation</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			UltraNavigationBar navigationBar = this.NavigationBar;

			// Use the default behavior if something went wrong
			//
			if (null == navigationBar)
			{
				base.DrawBorders (ref drawParams);
				return;
			}


			AppearanceData appearance = drawParams.AppearanceData;
			Graphics graphics = drawParams.Graphics;

			// Get resolved colors
			//
			Color borders1 = appearance.BorderColor;
			Color borders2 = appearance.BorderColor2;

			// We can't draw if both colors are transparent
			//
			if (borders1 == Color.Transparent && borders2 == Color.Transparent)
				return;

			NavigationBarButtonUIState state = this.State;
			bool isPressed = (state & NavigationBarButtonUIState.Pressed) == NavigationBarButtonUIState.Pressed;
			bool isHotTracked = (state & NavigationBarButtonUIState.HotTracked) == NavigationBarButtonUIState.HotTracked;

			// Get the color to 'push around' the border
			//
			Color borderMiddleColor = isPressed ? VistaColorScheme._LocationButton.GetPressedBorderColorMiddle(borders2) : Color.Empty;
			Color borderInnerColor = isPressed ? VistaColorScheme._LocationButton.GetPressedBorderColorInner(borders2) : VistaColorScheme._LocationButton.GetHotTrackBorderColorInner(borders2);

			// Determine if the button has an inner right border
			//
			ActionButtonUIElement buttonElement = this;
			UltraNavigationBarActionButton actionButton = buttonElement != null ? buttonElement.ActionButton : null;
			bool hasInnerRightBorder = actionButton != null ? actionButton.HasInnerRightBorder : false;

			// Draw the full border
			//
			NavigationBarUtilities.Draw.DrawButtonBordersHelper(graphics,
					this.Rect,
					borders1,
					borderMiddleColor, borderInnerColor,
					isPressed, isHotTracked, false,
					hasInnerRightBorder, true);
		}
		#endregion //DrawBorders

		#region IAccessibleEntity implementation

		#region Collapsed

		bool IAccessibleEntity.Collapsed
		{
			get { return false; }
		}

		#endregion //Collapsed

		#region Expanded

		bool IAccessibleEntity.Expanded
		{
			get { return false; }
		}

		#endregion //Expanded

		#region Focused

		bool IAccessibleEntity.Focused
		{
			get
			{
				UltraNavigationBar navBar = this.NavigationBar;

				if (navBar == null)
				{
					return false;
				}

				return navBar.NavigationBarAccessibilityObject.GetFocused() == this.AccessibilityInstance;
			}
		}

		#endregion //Focused

		#region HotTracked

		bool IAccessibleEntity.HotTracked
		{
			get 
			{
				NavigationBarButtonUIState state = this.State;
				return (state & NavigationBarButtonUIState.HotTracked) == NavigationBarButtonUIState.HotTracked;
			}
		}

		#endregion //HotTracked

		#region Pressed

		bool IAccessibleEntity.Pressed
		{
			get
			{
				NavigationBarButtonUIState state = this.State;
				return (state & NavigationBarButtonUIState.Pressed) == NavigationBarButtonUIState.Pressed;
			}
		}

		#endregion //Pressed

		#region Visible

		bool IAccessibleEntity.Visible
		{
			get
			{
				return this.ActionButton.Visible;
			}
		}

		#endregion //Visible

		#region AccessibleRole

		AccessibleRole IAccessibleEntity.AccessibleRole
		{
			get { return AccessibleRole.PushButton; }
		}

		#endregion //AccessibleRole

		#region DisplayName

		string IAccessibleEntity.DisplayName
		{
			get { return Shared.SR.GetString("ActionButtonUIElementAccessibleObject_DisplayName"); }
		}

		#endregion //DisplayName

		#region Name

		string IAccessibleEntity.Name
		{
			get 
			{
				IAccessibleEntity entity = this as IAccessibleEntity;
				string name = entity.DisplayName;
				string customName = this.ActionButton.ToolTipText;

                if (customName.Length > 0)
                {
                    return string.Format("{0} '{1}'", name, customName);
                }
 
				return name;
			}
		}

		#endregion //Name

		#region Description

		string IAccessibleEntity.Description
		{
			get { return Shared.SR.GetString("ActionButtonUIElementAccessibleObject_Description"); }
		}

		#endregion //Decription

		#region DefaultAction

		string IAccessibleEntity.DefaultAction
		{
			get { return Shared.SR.GetString( "NavigationBarButtonElementAccessibleObject_DefaultAction" ); }
		}

		#endregion // DefaultAction

		#region DoDefaultAction

		void IAccessibleEntity.DoDefaultAction()
		{
			base.OnClick();

			UltraNavigationBar navigationBar = this.NavigationBar;

			if (null != navigationBar)
				navigationBar.OnActionButtonClick(this.ActionButton);
		}

		#endregion // DoDefaultAction

		#endregion //IAccessibleEntity implementation
	}
}
