using System;
using System.Windows.Forms;


using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// LockToolbarsMenuItem class.
	/// </summary>
	internal class LockToolbarsMenuItem : Infragistics.Win.UltraWinToolbars.SpecialCommandMenuItemBase
	{
        private bool isFirstInGroup;

        internal LockToolbarsMenuItem(bool isFirstInGroup)
		{
            this.isFirstInGroup = isFirstInGroup;
		}

		/// <summary>
		/// Determines whether menu item is checked as visible and should be drawn with pushed state.
		/// </summary>
		protected internal override bool IsCheckedAsVisible
		{ 
			get
			{
				return this.ToolbarsManager.LockToolbars;
			}
		}	

		#region GetMenuUIElement

		/// <summary>
		/// Returns UIElement.
		/// </summary>
		/// <param name="parentElement">Parent element.</param>
        /// <param name="previousElement">Previous element...</param>
		/// <returns>LockToolbarsUIElement object.</returns>
        protected override UIElement GetMenuUIElement( UIElement parentElement, UIElement previousElement )
		{
			LockToolbarsUIElement uiElement = null;
            
            if ( null != previousElement && previousElement.GetType() == typeof( LockToolbarsUIElement )
                          && previousElement.Parent == parentElement )
            {
                uiElement = (LockToolbarsUIElement) previousElement;
            }
            
            if ( null == uiElement )
			    uiElement = new LockToolbarsUIElement( parentElement, this );
    
			uiElement.InitializeElement(this, parentElement);

			return uiElement;
		}

		#endregion	//GetMenuUIElement

		#region GetMenuUIElementType

		/// <summary>
		/// Returns type of the UIElement for the menu item.
		/// </summary>
		/// <returns>Type of the UIElement for the menu item.</returns>
		protected internal override Type GetMenuUIElementType()
		{
			return typeof(LockToolbarsUIElement);
		}

		#endregion	//GetMenuUIElementType

        #region IsFirstInGroup

        /// <summary>
        /// Determines whether it's first menu item in the group.
        /// </summary>
        protected internal override bool IsFirstInGroup
        {
            get { return this.isFirstInGroup; }
        }
        #endregion //IsFirstInGroup

		#region IsSameMenuItem

		internal override bool IsSameMenuItem(MenuItemBase menuItem)
		{
			LockToolbarsMenuItem lockMenuItem = menuItem as LockToolbarsMenuItem;
			return null != lockMenuItem;
		}

		#endregion // IsSameMenuItem

		#region OnClick

		/// <summary>
		/// Invokes ToolClick event for the tool. 
		/// </summary>
		protected internal override void OnClick()
		{
            this.MenuAgent.CloseDropDown( false );
			this.ToolbarsManager.LockToolbars = !this.ToolbarsManager.LockToolbars;
		}

		#endregion	//OnClick

		#region Text

		/// <summary>
		/// Text displayed for the item.
		/// </summary>
		protected internal override string Text { get { return UltraToolbarsManager.LockToolbarsLiteral; } }

		#endregion	//Text

        #region UIRole

       public override UIRole UIRole
        {
            get
            {
                if (this.ToolbarsManager is object)
                    return StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.MenuItemLockToolbars);
                return null;
            }
        }
		#endregion // UIRole
    }
}
