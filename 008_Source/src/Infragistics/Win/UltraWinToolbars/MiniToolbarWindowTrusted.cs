#region Using directives

using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;

using Infragistics.Win;

#endregion

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// MiniToolbarWindowTrusted encapsulates a MiniToolbar. It is fully trusted and
	/// uses message filtering.
	/// </summary>
	public sealed class MiniToolbarWindowTrusted : MiniToolbarWindow, IMessageFilter
	{
		#region Constants

		private const int WM_ACTIVATEAPP		= 0x001C;
		private const int WM_MOUSEACTIVATE		= 0x0021;
		private const int MA_NOACTIVATE			= 3;

		private const int WM_NCLBUTTONDOWN		= 0x00A1;
		private const int WM_NCLBUTTONUP		= 0x00A2;
		private const int WM_NCLBUTTONDBLCLK	= 0x00A3;
		private const int WM_NCRBUTTONDOWN		= 0x00A4;
		private const int WM_NCRBUTTONUP		= 0x00A5;
		private const int WM_NCRBUTTONDBLCLK	= 0x00A6;
		private const int WM_NCMBUTTONDOWN		= 0x00A7;
		private const int WM_NCMBUTTONUP		= 0x00A8;
		private const int WM_NCMBUTTONDBLCLK	= 0x00A9;

		private const int WM_KEYDOWN			= 0x0100;
		private const int WM_KEYUP				= 0x0101;
		private const int WM_SYSKEYDOWN			= 0x0104;

		private const int WM_LBUTTONDOWN		= 0x0201;
		private const int WM_LBUTTONUP			= 0x0202;
		private const int WM_LBUTTONDBLCLK		= 0x0203;
		private const int WM_RBUTTONDOWN		= 0x0204;
		private const int WM_RBUTTONUP			= 0x0205;
		private const int WM_RBUTTONDBLCLK		= 0x0206;
		private const int WM_MBUTTONDOWN		= 0x0207;
		private const int WM_MBUTTONUP			= 0x0208;
		private const int WM_MBUTTONDBLCLK		= 0x0209;
		private const int WM_MOUSEWHEEL			= 0x020A;

		private const int GWL_HWNDPARENT		= -8;

		#endregion // Constants

		#region Constructor

		internal MiniToolbarWindowTrusted( MiniToolbar miniToolbar ) 
			: base( miniToolbar )
		{
			try
			{
				SecurityPermission permission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				if ( Utilities.CanAssert )
					permission.Assert( );

				Utilities.AddMessageFilter( this );
			}
			catch ( System.Security.SecurityException )
			{ }
		}
		
		#endregion // Constructor

		#region OnClosed

		/// <summary>
		/// Raises the Closed event.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			try
			{
				// Assert unmanaged code.
				SecurityPermission permission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				if ( Utilities.CanAssert )
					permission.Assert( );

				Utilities.RemoveMessageFilter( this );

				CodeAccessPermission.RevertAssert();
			}
			catch ( System.Security.SecurityException )
			{ }
		
			base.OnClosed(e);
		}

		#endregion OnClosed	
	
		#region WndProc

		/// <summary>
		/// The WndProc method corresponds exactly to the Windows WindowProc function.
		/// For more information see the Windows SDK documentation.
		/// </summary>
		/// <param name="m">A Windows Messsage Message object. </param>
		[SecurityPermissionAttribute( SecurityAction.LinkDemand, UnmanagedCode=true )]
		protected override void WndProc(ref Message m)
		{
			switch ( m.Msg )
			{
			// Close the window when the application is activated or deactivated.
			//
			case WM_ACTIVATEAPP:
				this.Close( );
				break;

            // Don't activate the window when it is clicked.
            //
            case WM_MOUSEACTIVATE:
                m.Result = new IntPtr( MA_NOACTIVATE );
                return;
			}
			
            base.WndProc( ref m );
		}

		#endregion
		
		#region IMessageFilter Members

        [ SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode ) ]
		bool IMessageFilter.PreFilterMessage(ref Message m)
		{
			switch ( m.Msg )
			{
				case WM_KEYUP:
					// Close the mini toolbar when user presses the escape key.
					//
					if ( (int)m.WParam == (int)Keys.Escape )
						this.Close( );
					break;

				case WM_NCLBUTTONDOWN:
				case WM_NCLBUTTONUP:
				case WM_NCLBUTTONDBLCLK:
				case WM_NCRBUTTONDOWN:
				case WM_NCRBUTTONUP:
				case WM_NCRBUTTONDBLCLK:
				case WM_NCMBUTTONDOWN:
				case WM_NCMBUTTONUP:
				case WM_NCMBUTTONDBLCLK:

				case WM_KEYDOWN:
				case WM_SYSKEYDOWN:
				
				case WM_LBUTTONDOWN:
				case WM_LBUTTONUP:
				case WM_LBUTTONDBLCLK:		
				case WM_RBUTTONDOWN:
				case WM_RBUTTONUP:
				case WM_RBUTTONDBLCLK:
				case WM_MBUTTONDOWN:
				case WM_MBUTTONUP:
				case WM_MBUTTONDBLCLK:
				case WM_MOUSEWHEEL:
				{
					CloseIfControlIsNotOwned( m.HWnd );
					break;	
				}
			}

			return false;
		}

		private void CloseIfControlIsNotOwned( IntPtr hwnd )
		{
			if ( this.IsDisposed || this.Disposing )
				return;

			Control ctrl = ToolbarsManagerUtilities.ControlFromChildHandle( hwnd );
			// Win32 calls may fail for security reasons.
			//
			if ( null == ctrl )
			{
				try
				{
					IntPtr thisHWnd = this.Handle;
					IntPtr popupHWnd = IntPtr.Zero;
					if ( null != this.AssociatedPopup )
					{
						if ( this.AssociatedPopup.Handle == hwnd )
							return;

						Form form = UltraToolbarsManager.FindFormHelper( this.AssociatedPopup );
						if ( null != form )
							popupHWnd = form.Handle;
					}

					while ( true )
					{
						if ( hwnd == thisHWnd || hwnd == popupHWnd )
							return;

						IntPtr parentHWnd = NativeWindowMethods.GetParentApi( hwnd );
						IntPtr owner = NativeWindowMethods.GetWindowLong( hwnd, GWL_HWNDPARENT );

						if ( IntPtr.Zero != parentHWnd )
							hwnd = parentHWnd;
						else if ( IntPtr.Zero != owner )
							hwnd = owner;
						else
							break;
					}
				}
				catch ( System.Security.SecurityException )
				{}

				this.Close( );
				return;
			}

			// If the control under cursor is us, then return.
			//
			if ( ctrl == this )
				return;

			// If the control being hit is the associated popup, then
			// return without closing.
			//
			Form formBeingHit = null;
			if ( null != this.AssociatedPopup ) 
			{
				if ( ctrl == this.AssociatedPopup )
					return;

				formBeingHit = UltraToolbarsManager.FindFormHelper( this.AssociatedPopup );
				if ( formBeingHit == ctrl )
					return;
			}

			// Check to see if the hit control is in this form or in the same form as the
			// associated popup, or in a form owned by either.
			//
			{
				Form ctrlAsForm = ctrl as Form;
				if ( null == ctrlAsForm )
					ctrlAsForm = UltraToolbarsManager.FindFormHelper( ctrl );
				while ( null != ctrlAsForm )
				{
					if ( ctrlAsForm == this || ctrlAsForm == formBeingHit )
						return;

					ctrlAsForm = ToolbarsManagerUtilities.GetOwner( ctrlAsForm );
				}
			}

			this.Close( );
		}

		#endregion // IMessageFilter Members
	}
}
