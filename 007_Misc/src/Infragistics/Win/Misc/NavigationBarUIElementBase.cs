using System;
using System.Drawing;

using Infragistics.Win;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Abstract base class derived from <see cref="UIElement"/> that provides common functionality
	/// for <see cref="UltraNavigationBar"/> UIElement classes.
	/// </summary>
	public abstract class NavigationBarUIElementBase : UIElement
	{
		#region RoleId

		internal abstract UltraWinNavigationBar.UltraNavigationBarApplicationStylingRole RoleId { get; }

		#endregion //RoleId

		#region Constructor
		
		/// <summary>
		/// Initializes a new instance of the <see cref="NavigationBarUIElementBase"/> class.
		/// </summary>
		/// <param name="parentElement">The parent UIElement</param>
		public NavigationBarUIElementBase(UIElement parentElement) : base(parentElement)
		{
		}
		#endregion //Constructor
						
		#region NavigationBar

		/// <summary>
		/// Returns the NavigationBar associated with this UIElement
		/// </summary>
		public virtual UltraNavigationBar NavigationBar
		{
			get
			{
				return this.Control as UltraNavigationBar;
			}
		}
		#endregion //NavigationBar

		#region ScreenRect
		/// <summary>
		/// Returns the screen rect of the this ui element.
		/// </summary>
		public Rectangle ScreenRect
		{
			get
			{
				UltraNavigationBar navigationBar = this.NavigationBar;
				{
					if ( null == navigationBar )
						return Rectangle.Empty;
					else
						return navigationBar.RectangleToScreen( this.Rect );
				}
			}
		}

		#endregion //ScreenRect
		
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
                UltraWinNavigationBar.UltraNavigationBarRole role = 
                    this.NavigationBar != null ? 
                        this.NavigationBar.ComponentRole as UltraWinNavigationBar.UltraNavigationBarRole : null;

                return null != role ? role.FromRoleId(this.RoleId) : null;
				
			}
		}
		
		#endregion //UIRole
	}
}
