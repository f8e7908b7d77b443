using System;
using System.Drawing;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinToolbars
{
	#region NavigationToolbarButtonAreaUIElement

	/// <summary>
	/// This class represents the <see cref="NavigationToolbar"/> navigation buttons area
	/// </summary>
	public class NavigationToolbarButtonAreaUIElement : UIElement
	{
		#region Constants

		private const int NAVIGATION_BUTTON_SPACING = 3;
		private const int NAVIGATION_BUTTON_PADDING = 2;
		private static readonly Size NavigationButtonSize = new Size( 25, 25 );

		#endregion Constants

		private NavigationToolbarButtonUIElement backButton;
		private NavigationToolbarButtonUIElement forwardButton;

		#region Constructor

		internal NavigationToolbarButtonAreaUIElement( UIElement parent ) : base( parent )
		{

		}
		#endregion Constructor

		#region Private Properties

		#region BackButton
		/// <summary>
		/// Returns the UIElement used to react on back navigation button
		/// </summary>
		private NavigationToolbarButtonUIElement BackButton
		{
			get
			{
				if ( this.backButton == null )
					this.backButton = new NavigationToolbarButtonUIElement( this, NavigationToolbarButtonType.Back );

				return this.backButton;
			}
		}
		#endregion BackButton

		#region BackgroundRegion
		
		private Region BackgroundRegion
		{
			get
			{
				int arrowX = (int)( 0.875f * NavigationButtonSize.Width ) // Scaled button size
						+ this.Rect.Left + NAVIGATION_BUTTON_PADDING;

				
				Rectangle middleRect = new Rectangle
					( arrowX,
					this.Rect.Top + 4,
					12, 
					NavigationButtonSize.Height - 6 );


				Region backgroundRegion = this.BackButton.Region;
				backgroundRegion.Union( this.ForwardButton.Region );
				backgroundRegion.Union( middleRect );

				return backgroundRegion;
			}
		}
		#endregion BackgroundRegion

		#region BorderRegion
		private Region BorderRegion
		{
			get
			{
				Region buttonBorderRegion = this.Region;

				buttonBorderRegion.Xor( this.BackgroundRegion );

				buttonBorderRegion.Union( new Rectangle(
					this.Rect.Left, this.Rect.Top, 
					this.rectValue.Width, 2 ) );

				return buttonBorderRegion;
			}
		}
		#endregion BorderRegion

		#region ForwardButton
		/// <summary>
		/// Returns the UIElement used to react on forward navigation button
		/// </summary>
		private NavigationToolbarButtonUIElement ForwardButton
		{
			get
			{
				if ( this.forwardButton == null )
					this.forwardButton = new NavigationToolbarButtonUIElement( this, NavigationToolbarButtonType.Forward );

				return this.forwardButton;
			}
		}
		#endregion ForwardButton

		#region NavigationToolbar
		private NavigationToolbar NavigationToolbar
		{
			get
			{
				return this.GetContext( typeof( NavigationToolbar ) ) as NavigationToolbar;
			}
		}
		#endregion NavigationToolbar

		#endregion Private Properties

		/// <summary>
		/// Determines whether we should set the clip region to the element's rect when rendering
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				return true;
			}
		}

		#region DrawBorders

		/// <summary>
		/// Take care of drawing the borders area for this element
		/// </summary>
		/// <param name="drawParams">Object encapsulating parameters for painting this element</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			Region borderRegion = this.BorderRegion;

			RectangleF buttonBorderRectF = borderRegion.GetBounds( drawParams.Graphics );

			LinearGradientBrush brush = new LinearGradientBrush( 
				buttonBorderRectF, 
				drawParams.AppearanceData.BorderColor, 
				drawParams.AppearanceData.BorderColor2,
				LinearGradientMode.Vertical );


			SmoothingMode oldSmoothingMode = 
				drawParams.Graphics.SmoothingMode;

			drawParams.Graphics.SmoothingMode = SmoothingMode.AntiAlias;				

			drawParams.Graphics.FillRegion( brush, borderRegion );

			drawParams.Graphics.SmoothingMode = oldSmoothingMode;
		}
		#endregion DrawBorders

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance struct passed in
		/// </summary>
		/// <param name="appearance">Structure containing appearance properties to be set</param>
		/// <param name="requestedProps">Flags indicating which properties need to be resolved.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			NavigationToolbar navigationToolbar = this.NavigationToolbar;

			if ( null != navigationToolbar )
				navigationToolbar.ResolveNavigationButtonAreaAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Create the child UI elements within the button
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			Rectangle rect = this.RectInsideBorders;

			// Calculate the rect assigned to back button element
			NavigationToolbarButtonUIElement backButton = this.BackButton;
			rect.X += NAVIGATION_BUTTON_PADDING;
			rect.Y += Math.Abs( rect.Height - NavigationButtonSize.Height ) / 2;
			backButton.Rect = new Rectangle( rect.Location, NavigationButtonSize );

			// Insert newly created back button element into parent's child list
			this.ChildElements.Add( backButton );

			// Calculate the rect assigned to forward button element
			NavigationToolbarButtonUIElement forwardButton = this.ForwardButton;
			rect.X += backButton.Rect.Width + NAVIGATION_BUTTON_SPACING;
			forwardButton.Rect = new Rectangle( rect.Location, NavigationButtonSize );

			// Insert newly created forward button element into parent's child list
			this.ChildElements.Add( forwardButton );
		}
		#endregion PositionChildElements

		#region UIRole

		/// <summary>
		/// Returns the UIRole this element takes from.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				NavigationToolbar navigationToolbar = this.NavigationToolbar;

				if ( null != navigationToolbar )
				{
					UltraToolbarsManager manager = navigationToolbar.ToolbarsManager;

					if ( null != manager )
					{
						return StyleUtils.GetRole( manager, StyleUtils.Role.NavigationToolbarButtonArea );
					}
				}

				return null;
			}
		}
		#endregion UIRole
	}
	#endregion NavigationToolbarButtonAreaUIElement

	#region NavigationToolbarButtonUIElement

	/// <summary>
	/// This class represents the UI element within toolbars button and provides drawing facilities.
	/// </summary>
	public class NavigationToolbarButtonUIElement : ImageAndTextButtonUIElement
	{
		#region Private Vars

		private NavigationToolbarButtonType navigationButtonType;

		#endregion Private Vars

		#region Constructor

		public NavigationToolbarButtonUIElement( UIElement parent, NavigationToolbarButtonType type )
			: base( parent )
		{
			this.navigationButtonType = type;
			this.PrimaryContext = type;
		}
		#endregion Constructor

		#region Private Properties

		#region NavigationToolbar

		private NavigationToolbar NavigationToolbar
		{
			get
			{
				return this.GetContext( typeof( NavigationToolbar ) ) as NavigationToolbar;
			}
		}
		#endregion NavigationToolbar

		#endregion Private Properties

		#region Base Class Overrides

		#region ButtonStyle
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				return (UIElementButtonStyle)9;
			}
		}
		#endregion ButtonStyle

		#region DrawImage
		
		/// <summary>
		/// Draws the image of the button. Overridden.
		/// </summary>
		/// <param name="drawParams">Contains the infromation required to draw the UI element.</param>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			Image image = drawParams.AppearanceData.GetImage( 
				this.NavigationToolbar.ImageListResolved );

			if ( null != image )
			{
				drawParams.DrawImage( image, this.Rect, true, null );
			}
		}
		#endregion DrawImage

		#region DrawTheme

		/// <summary>
		/// Draws the theme for this element
		/// </summary>
		/// <param name="drawParams">Object encapsulating parameters for painting this element</param>
		/// <returns>Returns false if the default button rendering should not occur</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			return false;
		}
		#endregion DrawTheme

		#region Enabled
		
		/// <summary>
		/// Determines wether control should receive input events based on control's Enable property. Overridden.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				switch ( navigationButtonType )
				{
					case NavigationToolbarButtonType.Back:
						if ( null != this.NavigationToolbar )
							return this.NavigationToolbar.CanNavigateBack;
						break;
					case NavigationToolbarButtonType.Forward:
						if ( null != this.NavigationToolbar )
							return this.NavigationToolbar.CanNavigateForward;
						break;
				}

				return base.Enabled;
			}
		}
		#endregion Enabled

		#region InitAppearance
		/// <summary>
		/// Initializes the appearance struct passed in. Overridden.
		/// </summary>
		/// <param name="appearance">Structure containing appearance properties to be set.</param>
		/// <param name="requestedProps">Flags indicating which properties need to be resolved.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.NavigationToolbar )
			{
				// Determine whether we need to apply the mouse down appearances

				RoleState state;
				if ( true == this.IsMouseDown )
					state = RoleState.Pressed;
				else if ( true == this.IsHotTracked )
					state = RoleState.HotTracked;
				else
					state = RoleState.Normal;

				this.NavigationToolbar.ResolveNavigationButtonAppearance( ref appearance, ref requestedProps, state, this.navigationButtonType );
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion InitAppearance

		#region OnClick

		/// <summary>
		/// Take care of the hot-tracking and pressed states after a mouse up event
		/// </summary>
		protected override void OnClick()
		{
			if ( null != this.NavigationToolbar
				&& true == this.Enabled )
			{
				switch ( this.navigationButtonType )
				{
					case NavigationToolbarButtonType.Back:
						this.NavigationToolbar.NavigateBackInternal( 1, true, NavigationSource.BackButton );
						break;
					case NavigationToolbarButtonType.Forward:
						this.NavigationToolbar.NavigateForwardInternal( 1, true, NavigationSource.ForwardButton );
						break;
				}
			}

			base.OnClick();
		}
		#endregion OnClick
		#endregion Base Class Overrides

		#region UIRole
		/// <summary>
		/// Returns the UIRole this element takes from.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				if ( null != this.NavigationToolbar )
				{
					switch ( this.navigationButtonType )
					{
						case NavigationToolbarButtonType.Back:
							return StyleUtils.GetRole( this.NavigationToolbar.ToolbarsManager, StyleUtils.Role.NavigationToolbarBackButton );

						case NavigationToolbarButtonType.Forward:
							return StyleUtils.GetRole( this.NavigationToolbar.ToolbarsManager, StyleUtils.Role.NavigationToolbarForwardButton );
					}
				}

				return null;
			}
		}
		#endregion UIRole
	}
	#endregion NavigationToolbarButtonUIElement
}
