using Infragistics.Win;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.UltraWinToolbars
{
    #region CustomizeMenuItemUIElement Class

    /// <summary>
    /// This UI Element represents the Customize menu item.
    /// </summary>
    public class CustomizeMenuItemUIElement : SpecialCommandMenuItemUIElement
    {
        #region Constructor
        internal CustomizeMenuItemUIElement(UIElement parent, MenuItemBase menuItem) 
            : base(parent, menuItem)
        {
        }
        #endregion Constructor

        /// <summary>
        /// Returns the role that is defining the look of the item.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                if (manager == null)
                    return null;

                return StyleUtils.GetRole(manager, StyleUtils.Role.MenuItemCustomize);
            }
        }
    }
    #endregion // CustomizeMenuItemUIElement Class
}
