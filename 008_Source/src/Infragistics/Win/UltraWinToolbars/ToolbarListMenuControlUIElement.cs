using System.Drawing.Drawing2D;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Element for ToolbarListMenuControl.
	/// </summary>
	public class ToolbarListMenuControlUIElement : PopupMenuControlUIElement
	{
		#region Constructor
		
		/// <summary>
		///  Constructor
		/// </summary>
		/// <param name="popupControl">Control used to supply context info</param>
		internal ToolbarListMenuControlUIElement( ToolbarListMenuControl popupControl ) : base( popupControl )
		{
		}
		#endregion Constructor

		#region ChildElementArrayCapacity

		protected override int ChildElementArrayCapacity
		{
			get
			{
				// Allow for shadow elements. Their elements are stored along with the menu item elements.
				//
				return 2 + this.ToolbarsManager.Toolbars.Count;
			}
		}

		#endregion // ChildElementArrayCapacity
	}
}
