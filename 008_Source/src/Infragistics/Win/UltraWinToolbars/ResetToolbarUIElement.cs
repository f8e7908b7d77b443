using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A <see cref="UIElement"/> associated with a <see cref="ResetToolbarMenuItem"/>.
	/// </summary>
	public class ResetToolbarUIElement : SpecialCommandMenuItemUIElement
	{
		#region Constructor
		internal ResetToolbarUIElement(UIElement parent, MenuItemBase menuItem)
			: base(parent, menuItem)
		{
		}		
		#endregion //Constructor	

		#region UIRole
		/// <summary>
		/// Returns the <see cref="UIRole"/> for the UIElement.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager tm = this.ToolbarsManager;

				if (null != tm)
					return StyleUtils.GetRole(tm, StyleUtils.Role.MenuItemResetToolbar);

				return null;
			}
		}
		#endregion //UIRole

	}
}
