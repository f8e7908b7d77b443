// Written for this assembly: the popup menu window PopupMenuControl.Create makes when the code may
// handle all windows' keys; like PopupGalleryControlTrusted and ApplicationMenuControlTrusted it
// processes its dialog keys itself.

using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Popup menu window that processes its dialog keys itself.
	/// </summary>
	[ToolboxItem( false )]
	public class PopupMenuControlTrusted : PopupMenuControl
	{
		internal PopupMenuControlTrusted( MenuAgentBase menuAgent ) : base( menuAgent )
		{
		}

		/// <summary>
		/// Escape closes the open menu and the navigation keys move in the menus; the form's main
		/// menu does not get the keys of an open popup (it would try to reset the menu the popup belongs to).
		/// </summary>
		[UIPermission( SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows )]
		protected override bool ProcessDialogKey( Keys keyData )
		{
			Keys keyPressed = keyData & ~( Keys.Alt | Keys.Control | Keys.Shift );

			switch ( keyPressed )
			{
				case Keys.Escape:
					if ( this.MenuAgent.IsOpen )
						return this.MenuAgent.ToolbarsManager.ProcessEscapeKey( false );
					break;

				case Keys.Enter:
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
					return this.MenuAgent.ToolbarsManager.ProcessNavigationKey( keyPressed, false );
			}

			return base.ProcessDialogKey( keyData );
		}
	}
}
