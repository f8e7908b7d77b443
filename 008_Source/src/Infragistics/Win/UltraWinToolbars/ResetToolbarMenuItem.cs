using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A <see cref="SpecialCommandMenuItemBase"/> associated with a context menu item on a toolbar
	/// whose selection will reset the toolbar to its original state, i.e. the state when it was first
	/// loaded or when the application was first instantiated.
	/// </summary>
	internal class ResetToolbarMenuItem : SpecialCommandMenuItemBase
	{
		private UltraToolbar toolbar;

		internal ResetToolbarMenuItem(UltraToolbar toolbar) : base()
		{
			this.toolbar = toolbar;
		}

		protected internal override void OnClick()
		{
			this.toolbar.ResetState();
		}

		#region GetMenuUIElement

		protected override UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement)
		{
			ResetToolbarUIElement menuItem = 
				(previousElement != null && previousElement.GetType() == typeof(ResetToolbarUIElement) &&
					previousElement.Parent == parentElement) ? previousElement as ResetToolbarUIElement : null;

			if (null == menuItem)
				menuItem = new ResetToolbarUIElement(parentElement, this);

			menuItem.InitializeElement(this);

			return menuItem;
		}
		#endregion //GetMenuUIElement

		#region GetMenuUIElementType
		protected internal override System.Type GetMenuUIElementType()
		{
			return typeof(ResetToolbarUIElement);
		}
		#endregion //GetMenuUIElementType	

		#region IsFirstInGroup

		protected internal override bool IsFirstInGroup
		{
			get
			{
				return true;
			}
		}
		#endregion //IsFirstInGroup

		#region IsSameMenuItem
		internal override bool IsSameMenuItem(MenuItemBase menuItem)
		{
			ResetToolbarMenuItem other = menuItem as ResetToolbarMenuItem;
			return (other != null && other.toolbar == this.toolbar);
		}
		#endregion //IsSameMenuItem

		#region Text

		protected internal override string Text
		{
			get
			{
				return UltraToolbarsManager.ResetToolbarLiteral;
			}

		}
		#endregion // Text


		#region UIRole
		/// <summary>
		/// Returns the UIRole to associate with a <see cref="MenuItemBase"/>.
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
