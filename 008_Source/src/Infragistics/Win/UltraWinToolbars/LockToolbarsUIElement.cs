/*
 * A popup menu item UI element that adds no behavior of its own beyond its base class.
 */
using System.Windows.Forms;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// LockToolbarsUIElement class.
	/// </summary>
	public class LockToolbarsUIElement : PopupMenuItemUIElement
	{
		/// <summary>
		/// Passes parent and menuItem unchanged to the base constructor.
		/// </summary>
		internal LockToolbarsUIElement( UIElement parent, MenuItemBase menuItem) : base( parent, menuItem )
        {
        }
    }
}
