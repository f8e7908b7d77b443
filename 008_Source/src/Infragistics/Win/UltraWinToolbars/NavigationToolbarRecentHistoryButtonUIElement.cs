using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// This class represents the recent history navigation button
	/// </summary>
	public class NavigationToolbarRecentHistoryButtonUIElement : DropDownButtonUIElement
	{
		#region Constructor
		public NavigationToolbarRecentHistoryButtonUIElement( UIElement parent ) : base( parent )
		{
			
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

		#region ClipSelf
		protected override bool ClipSelf
		{
			get
			{
				return true;
			}
		}
		#endregion ClipSelf

		#region DrawImage
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			Image image = drawParams.AppearanceData.GetImage( this.NavigationToolbar.ImageListResolved );

			if ( null != image )
				drawParams.DrawImage( image, this.Rect, image.Height > this.Rect.Height || image.Width > this.Rect.Width, null );
		}
		#endregion DrawImage

		#region DrawForeground
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
		}
		#endregion DrawForeground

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
		public override bool Enabled
		{
			get
			{
				if ( null != this.NavigationToolbar )
					return this.NavigationToolbar.CanNavigateBack 
						|| this.NavigationToolbar.CanNavigateForward;
					

				return base.Enabled;
			}
		}
		#endregion Enabled

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance struct passed in
		/// </summary>
		/// <param name="appearanceData">Structure to initialize with appearance settings</param>
		/// <param name="requestedProps">Indicates the properties whose resolved values are needed</param>		
		protected override void InitAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			if ( this.NavigationToolbar != null )
			{
				// Determine whether we need to apply the mouse down appearances
				RoleState state;
				if ( true == this.IsPressed || this.NavigationToolbar.IsRecentHistoryMenuShown )
					state = RoleState.Pressed;
				else if ( true == this.IsHotTracked )
					state = RoleState.HotTracked;
				else
					state = RoleState.Normal;

				this.NavigationToolbar.ResolveRecentHistoryButtonAppearance( ref appearanceData, ref requestedProps, state, this.Enabled );
			}

			base.InitAppearance( ref appearanceData, ref requestedProps );

		}
		#endregion InitAppearance

		#region OnClick

		protected override void OnClick()
		{
			if ( this.Enabled )
			{
				// If the drop-down is already shown, then hide it
				//
				if ( null != this.NavigationToolbar
					&& this.NavigationToolbar.IsRecentHistoryMenuShown )
				{
					this.NavigationToolbar.CloseRecentHistoryMenu();

					// No further actions, thanks
					return;
				}

				// Ok, let's show it
				this.NavigationToolbar.ShowRecentHistoryMenu( this.Rect );
			}
		}
		#endregion OnClick
		#endregion Base Class Overrides

		#region Properties
		#region UIRole

		public override UIRole UIRole
		{
			get 
			{ 
				if ( null != this.NavigationToolbar )
				{
					UltraToolbarsManager manager = this.NavigationToolbar.ToolbarsManager;

					if ( null != manager )
						return StyleUtils.GetRole( manager, StyleUtils.Role.NavigationToolbarRecentHistoryButton );
				}

				return null;
			}
		}
		#endregion UIRole
		#endregion Properties
	}
}
