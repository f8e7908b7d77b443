using System;
using System.Collections.Generic;
using Infragistics.Win.WelviLia;

namespace Infragistics.Win
{
    /// <summary>
    /// Defines the structure of a custom <see cref="IGContextMenu"/>.
    /// </summary>
    public abstract class MenuItemDefinition
    {
        private string displayText;
        private MenuItemDefinition[] subMenuItems;

        /// <summary>
        /// Performs the action when the item has been clicked.
        /// </summary>
        public abstract void OnClick();

        /// <summary>
        /// Gets or sets the text displayed by the menu item. 
        /// </summary>
        public string DisplayText
        {
            get { return this.displayText; }
            set { this.displayText = value; }
        }

        /// <summary>
        /// Gets or sets the sub menu items of the context menu.
        /// </summary>
        public MenuItemDefinition[] SubMenuItems
        {
            get { return this.subMenuItems; }
            set { this.subMenuItems = value; }
        }

        /// <summary>
        /// Creates <see cref="IGMenuItem"/> instances given the specified <see cref="MenuItemDefinition"/> instances.
        /// </summary>
        /// <param name="items">Array of <see cref="MenuItemDefinition"/> instances from which to create the <see cref="IGMenuItem"/> instances.</param>
        /// <param name="clickHandler">The event handler that handles the <see cref="IGMenuItem.Click"/> event of the menu item.</param>
        /// <returns>An array of <see cref="IGMenuItem"/> instances that can be used to create a <see cref="IGContextMenu"/> instance.</returns>
        public static IGMenuItem[] CreateMenuItems ( MenuItemDefinition[] items, EventHandler clickHandler )
        {
            List<IGMenuItem> menuItemList = new List<IGMenuItem>();

            foreach ( MenuItemDefinition mid in items )
            {
                IGMenuItem[] iia = null;

                if ( mid.SubMenuItems != null &&
                     mid.SubMenuItems.Length > 0 )
                {
                    iia = MenuItemDefinition.CreateMenuItems( mid.SubMenuItems, clickHandler );
                }

                IGMenuItem imi;

                if ( iia != null )
                {
                    imi = new IGMenuItem( mid.DisplayText, iia );
                }
                else
                {
                    imi = new IGMenuItem( mid.DisplayText, clickHandler );
                }

                imi.Tag = mid;
                menuItemList.Add( imi );
            }

            return menuItemList.ToArray();
        }
    }
}
