/*
 * Draws a two-pixel separator inside a location list item container as two adjacent one-pixel
 * lines, each in a color derived from the resolved back color. The orientation is kept in
 * PrimaryContext by Initialize and read back through Orientation, which falls back to Vertical.
 * The owning navigation bar is reached through the parent container, and without one nothing is
 * drawn.
 */
using System;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A simple UI element that draws a separator line.
	/// </summary>
	public class LocationListItemContainerSeparatorUIElement : NavigationBarUIElementBase
	{
		/// <summary>
		/// Initializes instance of the <see cref="LocationListItemContainerSeparatorUIElement"/> class.
		/// </summary>
		/// <param name="parentElement"></param>
		/// <param name="orientation"></param>
		public LocationListItemContainerSeparatorUIElement( LocationListItemContainerUIElement parentElement, System.Windows.Forms.Orientation orientation) : base( parentElement )
		{
			// The constructor sets orientation through Initialize, the same path a later
			// Initialize call takes.
			this.Initialize(orientation);
		}

		public void Initialize(System.Windows.Forms.Orientation orientation)
		{
			// PrimaryContext is the only place the orientation is stored; the Orientation property
			// reads it back.
			this.PrimaryContext = orientation;
		}
		
		#region NavigationBar

		/// <summary>
		/// Returns the <see cref="UltraNavigationBar"/> control containing this element.
		/// </summary>
		public override UltraNavigationBar NavigationBar
		{
			get
			{
				// Yields null whenever the parent is not a LocationListItemContainerUIElement.
				LocationListItemContainerUIElement containerElement = this.parentElement as LocationListItemContainerUIElement;

				if ( null == containerElement )
					return null;
				else
					return containerElement.NavigationBar;
			}
		}
		#endregion //NavigationBar
		
		#region RoleId

		internal override UltraWinNavigationBar.UltraNavigationBarApplicationStylingRole RoleId
		{
			get
			{
				return UltraWinNavigationBar.UltraNavigationBarApplicationStylingRole.NavigationBarLocationsDropDownList;
			}
		}
		
		#endregion //RoleId
		
		#region UIRole

		/// <summary>
		/// Gets the <see cref="AppStyling.UIRole"/> for this element.
		/// </summary>
		/// <remarks>
		/// <p class="body">The UIRole is used to identify the element for the purposes of applying StyleSettings.</p>
		/// </remarks>
		/// <seealso cref="AppStyling.AppStylingHelper.GetResolvedStyleSetting(Component,Type,UIRole,StyleSetting)"/> 
		/// <seealso cref="AppStyling.AppStylingHelper.HasStyleSetting(Component,UIRole,StyleSetting)"/> 
		/// <seealso cref="AppStyling.AppStylingHelper.SetStyleSetting(Component,UIRole,StyleSetting,object)"/>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return null;
			}
		}
		#endregion //UIRole
		
		#region Orientation
		public System.Windows.Forms.Orientation Orientation
		{
			get 
			{
				object primaryContext = this.PrimaryContext;
				// A null or non-Orientation PrimaryContext makes the separator vertical.
				return primaryContext is System.Windows.Forms.Orientation ? (System.Windows.Forms.Orientation)primaryContext : System.Windows.Forms.Orientation.Vertical;
			}
		}
		#endregion //Orientation

		#region DrawBackColor

		protected override void DrawBackColor(ref Infragistics.Win.UIElementDrawParams drawParams)
		{
			UltraNavigationBar navigationBar = this.NavigationBar;
			
			// Without a navigation bar the element paints nothing, not even its back color.
			if ( null == navigationBar )
				return;

			bool useVertical =  this.Orientation == System.Windows.Forms.Orientation.Vertical;

			AppearanceData appearance = drawParams.AppearanceData;
			AppearancePropFlags flags = AppearancePropFlags.BackColor;
			// Only BackColor is requested, and the resolved value is what the separator colors are
			// derived from.
			this.InitAppearance( ref appearance, ref flags );
			
			Color includeBorderColor = Color.Empty;
			Color excludeBorderColor = Color.Empty;

			// Both line colors come from the resolved back color; the exclude color is drawn first
			// and the include color beside it.
			UltraWinNavigationBar.VistaColorScheme._LocationsDropDownList.GetSeparatorColors( appearance.BackColor, out includeBorderColor, out excludeBorderColor );

			Rectangle innerRect = this.RectInsideBorders;
			
			Point start = innerRect.Location;
			// A vertical separator runs down the left edge and a horizontal one along the top. For
			// innerRect at (10,5) with size 4x20, the vertical line goes from (10,5) to (10,24).
			Point end = useVertical ? new Point(start.X, innerRect.Bottom - 1) : new Point(innerRect.Right - 1, start.Y);

			using ( Pen pen = new Pen( excludeBorderColor ) )
			{
				drawParams.Graphics.DrawLine( pen, start, end );
			}
	
			// The second line is moved one pixel across the separator. In the vertical example it
			// becomes (11,5) to (11,24), giving a two-pixel-wide separator.
			start.Offset( useVertical ? 1 : 0, useVertical ? 0 : 1 );
			end.Offset( useVertical ? 1 : 0, useVertical ? 0 : 1 );
			
			using ( Pen pen = new Pen( includeBorderColor ) )
			{
				drawParams.Graphics.DrawLine( pen, start, end );
			}
		}
		#endregion //DrawBackColor
	}
}
