using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.Win.WelviLia
{
	internal class ContextMenuPopupManager
	{
		#region Static Methods

		static ContextMenuPopupManager manager = null;

		private ContextMenuPopupManager ()
		{
		}

		private EventHandler destroyWindowHandler = null;
		private EventHandler DestroyWindowHandler
		{
			get 
			{
				if ( this.destroyWindowHandler == null )
				{
					this.destroyWindowHandler = new EventHandler( this.OnDestroyWindow );
				}

				return this.destroyWindowHandler; 
			}
		}

		private void OnDestroyWindow ( object sender, EventArgs e )
		{
			lock ( typeof( ContextMenuPopupManager ) )
			{
				NativeContextMenu nwTB = sender as NativeContextMenu;

				if ( nwTB != null )
				{
					this.Menus.Remove( nwTB.Handle );
				}
			}
		}

		private Hashtable menus = null;
		private Hashtable Menus
		{
			get
			{
				if ( this.menus == null )
				{
					this.menus = new Hashtable( 5 );
				}

				return this.menus;
			}
		}

		private void AddItem ( IGContextMenu contextMenu, IntPtr hwnd )
		{
			if ( !NativeWindowMethods.IsWindow( hwnd ) )
				return;
			
			NativeContextMenu ntbWS = manager.FindItem( hwnd );

			if ( ntbWS != null )
				return;
			
			ntbWS = new NativeContextMenu( contextMenu, hwnd );
				
			this.Menus.Add( hwnd, ntbWS );

			// delegate for destroying packge windows
			ntbWS.DestroyWindow  += this.DestroyWindowHandler;
		}

		private NativeContextMenu FindItem ( IntPtr hwnd )
		{
			if ( !this.Menus.ContainsKey( hwnd ) )
				return null;
			
			return this.Menus[ hwnd ] as NativeContextMenu;
		}

		private static ContextMenuPopupManager GetManager ()
		{
			if ( manager == null )
				manager = new ContextMenuPopupManager();

			return manager;
		}
		
		internal static void Subclass ( IGContextMenu contextMenu, IntPtr hwnd )
		{
			lock ( typeof( ContextMenuPopupManager ) )
			{
				ContextMenuPopupManager manager1 = ContextMenuPopupManager.GetManager();
				manager1.AddItem ( contextMenu, hwnd );
			}
		}

		#endregion
	}

	/// <summary>
	/// Native window provides core window classing functionality for <see cref="IGContextMenu"/>.
	/// </summary>
	internal sealed class NativeContextMenu : NativeWindow
	{
		#region Constants

		// Implemented work around for windows vista. See the WndProc for more information.
		//
		private const int IndexScrollButtonUp  = -3;
		private const int IndexScrollButtonDown = -4;
		private const int IndexNoWhere = -1;

		private const int WM_GETHMENU = 0x1e1;
		private const int InitializeMenu = 0x1e2;
		private const int SelectMenuItem = 0x1e5;

		#endregion // Constants

		#region Private Vars

		private IGContextMenu menu = null;

		private int extraX = 0;
		private int extraY = 0;
		private bool inWindowPosChanging = false;
        private bool wasWmPrintCalled = false;

		// Implemented work around for windows vista. See the WndProc for more information.
		//
		private NativeWindowMethods.WindowStyle originalWindowStyle = (NativeWindowMethods.WindowStyle)0;
		private NativeWindowMethods.WindowStyleEx originalWindowStyleEx = (NativeWindowMethods.WindowStyleEx)0;
		private int hotTrackIndex = -1;
		private bool forcePaintFrame = false;
		private bool initializingMenu = false;
		private bool invalidatingAll = false;
        #endregion // Private Vars

		internal event EventHandler DestroyWindow;

		internal NativeContextMenu ( IGContextMenu menu, IntPtr hwnd )
		{
			this.menu = menu;
			// Implemented work around for windows vista. See the WndProc for more information.
			//
			this.originalWindowStyle = NativeWindowMethods.UpdateWindowStyle( hwnd, NativeWindowMethods.WindowStyle.WS_OVERLAPPED, NativeWindowMethods.WindowStyle.WS_BORDER );
			this.originalWindowStyleEx = NativeWindowMethods.UpdateWindowStyleEx( hwnd, NativeWindowMethods.WindowStyleEx.WS_EX_LEFT, NativeWindowMethods.WindowStyleEx.WS_EX_DLGMODALFRAME | NativeWindowMethods.WindowStyleEx.WS_EX_WINDOWEDGE );

			// Calculate the extra width and height added by the original window
			// styles so that the window rect can be converted when SetWindowPos
			// is used to size/move the context menu.
			//
			NativeWindowMethods.RECT rect = new NativeWindowMethods.RECT();
			//
			NativeWindowMethods.AdjustWindowRectEx( ref rect, this.originalWindowStyle, false, this.originalWindowStyleEx );
			this.extraX = rect.right - rect.left;
			this.extraY = rect.bottom - rect.top;

			AssignHandle ( hwnd );
		}

		// Implemented work around for windows vista. See the WndProc for more information.
		//
		private Point Location
		{
			get
			{
				NativeWindowMethods.RECT rect = new NativeWindowMethods.RECT();
				NativeWindowMethods.GetWindowRect( this.Handle, ref rect );

				return new Point( rect.left, rect.top );
			}
		}

		// Implemented work around for windows vista. See the WndProc for more information.
		//
		private Size Size
		{
			get
			{
				NativeWindowMethods.RECT rect = new NativeWindowMethods.RECT();
				NativeWindowMethods.GetWindowRect( this.Handle, ref rect );

				return new Size ( rect.right - rect.left, rect.bottom - rect.top );
			}
		}

		// Implemented work around for windows vista. See the WndProc for more information.
		//
		private Rectangle DesktopBounds
		{
			get
			{
				NativeWindowMethods.RECT rect = new NativeWindowMethods.RECT();
				NativeWindowMethods.GetWindowRect( this.Handle, ref rect );

				return rect.Rect;
			}
		}

		// Implemented work around for windows vista. See the WndProc for more information.
		//
		private Rectangle DisplayRectangle
		{
			get
			{
				return new Rectangle( Point.Empty, this.Size );
			}
		}

		// Implemented work around for windows vista. See the WndProc for more information.
		//
		private Rectangle ClientRect
		{
			get
			{
				NativeWindowMethods.WINDOWINFO info = new NativeWindowMethods.WINDOWINFO();
				info.cbSize = Marshal.SizeOf( info );
				
				NativeWindowMethods.GetWindowInfo( this.Handle, ref info );

				Rectangle rect = info.rcClient.Rect;
				rect.Offset( -info.rcWindow.left, -info.rcWindow.top );
				
				return rect;
			}
		}

		// Implemented work around for windows vista. See the WndProc for more information.
		//
		private Rectangle ClientRectInScreen
		{
			get
			{
				NativeWindowMethods.WINDOWINFO info = new NativeWindowMethods.WINDOWINFO();
				info.cbSize = Marshal.SizeOf( info );

				NativeWindowMethods.GetWindowInfo( this.Handle, ref info );

				return info.rcClient.Rect;
			}
		}

		// Implemented work around for windows vista. See the WndProc for more information.
		//
		private IntPtr HMenu
		{
			get
			{
				Message hmenuMsg = Message.Create( this.Handle, WM_GETHMENU, IntPtr.Zero, IntPtr.Zero );
				base.WndProc( ref hmenuMsg );

				return hmenuMsg.Result;
			}
		}

		// Implemented work around for windows vista. See the WndProc for more information.
		//
		private bool HasScrollButtons
		{
			get
			{
				IntPtr hmenu = this.HMenu;
				bool hasScrollButtons = false;

				if ( hmenu != IntPtr.Zero )
				{
					int count = NativeWindowMethods.GetMenuItemCount( hmenu );

					NativeWindowMethods.RECT lastItemRect = new NativeWindowMethods.RECT();
					NativeWindowMethods.GetMenuItemRect( this.Handle, hmenu, count - 1, ref lastItemRect );

					Rectangle cr = this.ClientRectInScreen;

					hasScrollButtons = Rectangle.Intersect( cr, lastItemRect.Rect ) != lastItemRect.Rect;
				}

				return hasScrollButtons;
			}
		}

		private void OnDestroyWindow ( EventArgs e )
		{
            if (this.DestroyWindow == null)
                return;

			this.DestroyWindow ( this, e );
		}

		protected override void WndProc( ref Message m )
		{
			switch ( m.Msg )
			{
					// Implemented work around for windows vista.
					//
					#region Vista Work Area 1

					#region Pass through to Vista Work Area 2
				case NativeWindowMethods.WM_PAINT:
				case NativeWindowMethods.WM_ERASEBKGND:
				case NativeWindowMethods.WM_NCDESTROY:
				case InitializeMenu:
					break;
					#endregion // Pass through to Vista Work Area 2

					#region WM_WINDOWPOSCHANGING
				case NativeWindowMethods.WM_WINDOWPOSCHANGING:
					this.inWindowPosChanging = true;
					break;
					#endregion // WM_WINDOWPOSCHANGING

					#region WM_WINDOWPOSCHANGED
				case NativeWindowMethods.WM_WINDOWPOSCHANGED:
					this.inWindowPosChanging = false;
					break;
					#endregion // WM_WINDOWPOSCHANGED

					#region WM_NCCALCSIZE
				case NativeWindowMethods.WM_NCCALCSIZE:
					break;
					#endregion // WM_NCCALCSIZE

					#region WM_NCPAINT
				case NativeWindowMethods.WM_NCPAINT:
					if ( this.forcePaintFrame && !this.initializingMenu || !this.wasWmPrintCalled || !this.inWindowPosChanging )
						break;

					base.WndProc (ref m);
					return;
					#endregion // WM_NCPAINT

					#region MN_SELECTITEM
				case SelectMenuItem:
					break;
					#endregion // MN_SELECTITEM 

					#region WM_PRINT
				case NativeWindowMethods.WM_PRINT:
                    this.wasWmPrintCalled = true;
					break;
					#endregion // WM_PRINT

		
		default:
			{
				base.WndProc( ref m );
                
					return;
			}
					#endregion // Vista Work Area 1
			}

			switch ( m.Msg )
			{
					// Implemented work around for windows vista.
					//
					#region Vista Work Area 2

					#region WM_NCDESTROY

				case NativeWindowMethods.WM_NCDESTROY:
					this.OnDestroyWindow ( EventArgs.Empty );
					break;

					#endregion // WM_NCDESTROY

					#region WM_PRINT

				case NativeWindowMethods.WM_PRINT:
				{
					// Render the frame, background and scroll buttons into an off-screen
					// bitmap, let the menu render its client area into the same bitmap
					// and then copy the bitmap to the DC being printed to.
					//
					Rectangle displayRect = this.DisplayRectangle;
					Bitmap printBitmap = null;
					PaintEventArgs printArgs = null;
					Graphics bitmapGraphics = null;
					Graphics targetGraphics = null;
					IntPtr bitmapHdc = IntPtr.Zero;

					try
					{
						printBitmap = new Bitmap( displayRect.Width, displayRect.Height );
						bitmapGraphics = Graphics.FromImage( printBitmap );
						printArgs = new PaintEventArgs( bitmapGraphics, displayRect );

						this.menu.EraseBackground( printArgs );
						this.menu.NonClientPaint( printArgs, displayRect );
						this.DrawScrollButtons( printArgs );

						Rectangle clientRect = this.ClientRect;
						bitmapHdc = bitmapGraphics.GetHdc();

						NativeWindowMethods.POINT origin = new NativeWindowMethods.POINT();
						origin.X = clientRect.Left;
						origin.Y = clientRect.Top;
						NativeWindowMethods.SetViewportOrgEx( bitmapHdc, origin.X, origin.Y, ref origin );

						int printClientMessage = 0x318;
						NativeWindowMethods.IntersectClipRect( bitmapHdc, 0, 0, clientRect.Width, clientRect.Height );
						NativeWindowMethods.SendMessage( m.HWnd, printClientMessage, bitmapHdc, m.LParam );

						// Restore the previous viewport origin.
						//
						NativeWindowMethods.SetViewportOrgEx( bitmapHdc, origin.X, origin.Y, ref origin );

						Utilities.ReleaseGraphicsHdc( bitmapGraphics, bitmapHdc );
						bitmapHdc = IntPtr.Zero;

						targetGraphics = Utilities.GraphicsFromHdc( m.WParam );
						targetGraphics.DrawImage( printBitmap, displayRect, 0, 0, displayRect.Width, displayRect.Height, GraphicsUnit.Pixel );
						return;
					}
					catch
					{
					}
					finally
					{
						if ( bitmapHdc != IntPtr.Zero )
							Utilities.ReleaseGraphicsHdc( bitmapGraphics, bitmapHdc );

						if ( printArgs != null )
							printArgs.Dispose();

						if ( bitmapGraphics != null )
							bitmapGraphics.Dispose();

						if ( targetGraphics != null )
							targetGraphics.Dispose();

						if ( printBitmap != null )
							printBitmap.Dispose();
					}
					break;
				}

					#endregion // WM_PRINT

					#region WM_NCPAINT

				case NativeWindowMethods.WM_NCPAINT:
					IntPtr hdc = IntPtr.Zero;
					Graphics g = null;
					IntPtr hwnd = m.HWnd;

					try
					{
						// For WM_NCPAINT wParam specifies the clipping region that
						// identifies the part of the nonclient area that needs painting.
						// Also the hDC passed in seems to be invalid (i.e., has no
						// clipping region). So, get a copy of the DC and intersect it
						// with the given clipping region.
						//
						// Vista does not seem to do any clipping. It does not seem to cut
						// off the menu at the menu rect. So we have to clip it manually
						// here.
						//
						hdc = NativeWindowMethods.GetDCEx( hwnd, m.WParam, (uint)NativeWindowMethods.DCFlags.DCX_WINDOW | (uint)NativeWindowMethods.DCFlags.DCX_CACHE | (uint)NativeWindowMethods.DCFlags.DCX_INTERSECTRGN );

						// If we are being sent WM_NCPAINT, then wParam should specify
						// the clipping region. In such a case GetDCEx call shouldn't
						// return NULL. If it does return NULL, then ignore the wParam
						// and use the window DC.
						//
						if ( hdc == IntPtr.Zero )
							hdc = NativeWindowMethods.GetWindowDC( hwnd );
					
						Rectangle bounds;

						// Get the bounding rectangle of the clip region. We need to get
						// the bounding rectangle to intersect it with the desktop bounds.
						//
						NativeWindowMethods.RECT rect = new NativeWindowMethods.RECT();
						if ( 0 == NativeWindowMethods.GetRgnBox( m.WParam, ref rect ) )
						{
							bounds = this.DisplayRectangle;
						}
						else
						{
							bounds = rect.Rect;

							Rectangle desktopBounds = this.DesktopBounds;
							bounds.Intersect( desktopBounds );

							Point p = this.Location;
							bounds.Offset( -p.X, -p.Y );
						}

						// Create and raise the PaintEventArgs.
						//
						if ( hdc != IntPtr.Zero )
						{
							g = Utilities.GraphicsFromHdc( hdc );
							PaintEventArgs pe = new PaintEventArgs( g, bounds );

							bool paintedPart = this.menu.NonClientPaint( pe, this.DisplayRectangle );

							if ( paintedPart )
							{
								this.DrawScrollButtons ( pe );

								m.Result = IntPtr.Zero;
								return;
							}
						}
					}
					catch
					{
					}
					finally
					{
						// Release the resources.
						//
						if ( g != null )
							g.Dispose();

						if ( hdc != IntPtr.Zero )
							NativeWindowMethods.ReleaseDC ( hwnd, hdc );
					}
					break;

					#endregion // WM_NCPAINT

					#region WM_ERASEBKGND
				case NativeWindowMethods.WM_ERASEBKGND:
					Graphics gr = null;
					try
					{
						gr = Utilities.GraphicsFromHdc( m.WParam );

						Rectangle bounds = this.DisplayRectangle;

						PaintEventArgs pe = new PaintEventArgs( gr, bounds );

						if ( this.menu.EraseBackground( pe ) )
						{
							m.Result = (IntPtr)0;
							return;
						}
					}
					catch
					{
					}
					finally
					{
						if ( gr != null )
							gr.Dispose();
					}
					break;
					#endregion // WM_ERASEBKGND

					#region WM_WINDOWPOSCHANGING / WM_WINDOWPOSCHANGED
				case NativeWindowMethods.WM_WINDOWPOSCHANGING:
				case NativeWindowMethods.WM_WINDOWPOSCHANGED:
					NativeWindowMethods.WINDOWPOS wp = (NativeWindowMethods.WINDOWPOS)m.GetLParam( typeof( NativeWindowMethods.WINDOWPOS ) );

					// only allow size change. disallow change done by call to SetWindowPos
					if ( ( wp.flags & (uint) NativeWindowMethods.SetWindowPosEnum.SWP_NOSIZE ) != 0 )
						break;

					UIElementBorderWidths bw = this.menu.GetBorderWidth();
				
					
					wp.cx -= this.extraX;
					wp.cy -= this.extraY;

					wp.cx += bw.Left + bw.Right;
					wp.cy += bw.Top + bw.Bottom;

					Marshal.StructureToPtr( wp, m.LParam, false );
					break;
					#endregion // WM_WINDOWPOSCHANGING / WM_WINDOWPOSCHANGED

					#region WM_NCCALCSIZE
				case NativeWindowMethods.WM_NCCALCSIZE:
					if ( m.WParam.ToInt64() != 1 ) 
						break;

					NativeWindowMethods.NCCALCSIZE_PARAMS calcSizeParams = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam( typeof( NativeWindowMethods.NCCALCSIZE_PARAMS ) );

					UIElementBorderWidths bw1 = this.menu.GetBorderWidth();
					calcSizeParams.rectProposed.left = calcSizeParams.rectProposed.left + bw1.Left;
					calcSizeParams.rectProposed.right = calcSizeParams.rectProposed.right - bw1.Right;
					calcSizeParams.rectProposed.top = calcSizeParams.rectProposed.top + bw1.Top;
					calcSizeParams.rectProposed.bottom = calcSizeParams.rectProposed.bottom - bw1.Bottom;

					Marshal.StructureToPtr( calcSizeParams, m.LParam, false );

					break;
					#endregion // WM_NCCALCSIZE

					#region WM_PAINT
				case NativeWindowMethods.WM_PAINT:
					if ( this.invalidatingAll || !this.HasScrollButtons )
						break;

					this.invalidatingAll = true;
					this.forcePaintFrame = true;
					NativeWindowMethods.InvalidateRect( m.HWnd, IntPtr.Zero, false );

					// Hm for some reason vista refuses to repaint and causes the parts
					// of the context menu to disappear. Using SetWindowPos to repaint.
					//
					NativeWindowMethods.SetWindowPosEnum flags = NativeWindowMethods.SetWindowPosEnum.SWP_NOSIZE 
						| NativeWindowMethods.SetWindowPosEnum.SWP_NOMOVE | NativeWindowMethods.SetWindowPosEnum.SWP_NOZORDER | NativeWindowMethods.SetWindowPosEnum.SWP_NOACTIVATE
						| NativeWindowMethods.SetWindowPosEnum.SWP_FRAMECHANGED | NativeWindowMethods.SetWindowPosEnum.SWP_NOOWNERZORDER;

					NativeWindowMethods.SetWindowPos( m.HWnd, IntPtr.Zero, 0, 0, 0, 0, (int)flags );
					base.WndProc ( ref m );

					this.forcePaintFrame = false;
					this.invalidatingAll = false;
					return;
					#endregion // WM_PAINT

					#region MN_SELECTITEM
				case SelectMenuItem:
					
					// Vista march through the menu items as users hot track the items.
					// Because of this the menu item rects change and we end up repainting
					// the scroll button after each mouse move which causes flicker.
					// Work around for this is to paint only when hot tracking of a
					// scroll button changes.
					//
					int prevHotTrackIndex = this.hotTrackIndex;
					int newHotTrackIndex = (int)m.WParam.ToInt64();

					if ( prevHotTrackIndex == newHotTrackIndex )
						break;

					this.hotTrackIndex = newHotTrackIndex;
					if ( newHotTrackIndex > IndexScrollButtonUp && prevHotTrackIndex > IndexScrollButtonUp )
						break;

					// Temporarily remove the visible style so that the default processing
					// does not paint the menu, then restore it and force the frame to be
					// repainted so the scroll buttons are drawn in their new state.
					//
					IntPtr dwordValue = NativeWindowMethods.GetWindowLong( m.HWnd, NativeWindowMethods.GWLI.GWL_STYLE );
					NativeWindowMethods.SetWindowLong( m.HWnd, NativeWindowMethods.GWLI.GWL_STYLE, NativeWindowMethods.RemoveBits( dwordValue, (int)NativeWindowMethods.WindowStyle.WS_VISIBLE ) );

					base.WndProc ( ref m );
					
					NativeWindowMethods.SetWindowLong( m.HWnd, NativeWindowMethods.GWLI.GWL_STYLE, dwordValue );

					NativeWindowMethods.SetWindowPosEnum flags1 = NativeWindowMethods.SetWindowPosEnum.SWP_NOSIZE 
						| NativeWindowMethods.SetWindowPosEnum.SWP_NOMOVE | NativeWindowMethods.SetWindowPosEnum.SWP_NOZORDER | NativeWindowMethods.SetWindowPosEnum.SWP_NOACTIVATE
						| NativeWindowMethods.SetWindowPosEnum.SWP_FRAMECHANGED | NativeWindowMethods.SetWindowPosEnum.SWP_NOOWNERZORDER;

					this.forcePaintFrame = true;
					NativeWindowMethods.SetWindowPos( m.HWnd, IntPtr.Zero, 0, 0, 0, 0, (int)flags1 );
					this.forcePaintFrame = false;
					return;
					
					#endregion // MN_SELECTITEM

					#region Initialize Menu
				case InitializeMenu:
					System.Diagnostics.Debug.Assert ( !this.initializingMenu, "WM_INITMENU called while intializing in context menu!" );
					if ( !this.initializingMenu )
					{
						this.initializingMenu = true;

						IntPtr hmenu = this.HMenu;
					
						if ( hmenu != IntPtr.Zero )
						{
							NativeWindowMethods.MENUINFO mnuInfo = new NativeWindowMethods.MENUINFO();
							mnuInfo.cbSize = Marshal.SizeOf( mnuInfo );
							mnuInfo.fMask = (int)NativeWindowMethods.MIM.Background;
							mnuInfo.hbrBack = NativeWindowMethods.GetStockObject( (int)NativeWindowMethods.StockObjects.NULL_BRUSH );

							NativeWindowMethods.SetMenuInfo( hmenu, ref mnuInfo );
						}

						base.WndProc( ref m );

						this.initializingMenu = false;
						return;
					}

					break;
					#endregion // Initialize Menu

					#endregion // Vista Work Area 2
			}

			base.WndProc(ref m);
		}

		private void DrawScrollButtons ( PaintEventArgs pe )
		{
			if ( this.HasScrollButtons )
			{
				bool upEnabled, downEnabled;
				this.GetScrollButtonsEnabledState ( out upEnabled, out downEnabled );

				bool upHottracked = this.hotTrackIndex == IndexScrollButtonUp;
				Rectangle upRect = this.GetScrollButtonRect ( true );
				UIElementButtonState upState = GetButtonState ( upEnabled, upHottracked, false );
				this.menu.DrawScrollButton ( pe, upRect, true, upState );

				bool downHottracked = this.hotTrackIndex == IndexScrollButtonDown;
				UIElementButtonState downState = GetButtonState ( downEnabled, downHottracked, false );
				Rectangle downRect = this.GetScrollButtonRect ( false );
				this.menu.DrawScrollButton ( pe, downRect, false, downState );
			}
		}

		private static UIElementButtonState GetButtonState ( bool enabled, bool hottracked, bool isDown )
		{
			UIElementButtonState state = (UIElementButtonState)0;

			if ( !enabled )
				state |= UIElementButtonState.Inactive;

			if ( isDown && hottracked )
				state |= UIElementButtonState.MouseDownAndOver;
			else if ( hottracked )
				state |= UIElementButtonState.MouseOver;
			else if ( isDown )
				state |= UIElementButtonState.MouseDown;

			return state;
		}

		private Rectangle GetScrollButtonRect ( bool up )
		{
			Rectangle retVal = Rectangle.Empty;

			if ( this.HasScrollButtons )
			{
				Rectangle dr = this.DisplayRectangle;
				Rectangle clientRect = this.ClientRect;
				UIElementBorderWidths bw = this.menu.GetBorderWidth();

				if ( up )
				{
					retVal = new Rectangle ( clientRect.Left, dr.Top + bw.Top, clientRect.Width, clientRect.Top - bw.Top );
				}
				else
				{
					retVal = new Rectangle ( clientRect.Left, clientRect.Bottom, clientRect.Width, dr.Bottom - clientRect.Bottom - bw.Bottom );
				}
			}

			return retVal;
		}

		private void GetScrollButtonsEnabledState ( out bool scrollUp, out bool scrollDown )
		{
			if ( !this.HasScrollButtons )
			{
				scrollDown = scrollUp = false;
				return;
			}

			IntPtr hmenu = this.HMenu;
			Rectangle clientRect = this.ClientRectInScreen;
			Point topScrollPoint = new Point( clientRect.X + clientRect.Width / 2, clientRect.Top );

			int count = NativeWindowMethods.GetMenuItemCount( hmenu );
			NativeWindowMethods.RECT lastItemRect = new NativeWindowMethods.RECT();
			NativeWindowMethods.GetMenuItemRect( this.Handle, hmenu, count - 1, ref lastItemRect );

			Point bottomScrollPoint = new Point( clientRect.X + clientRect.Width / 2, clientRect.Bottom - lastItemRect.Rect.Height / 2 );

			int touIndex = NativeWindowMethods.MenuItemFromPoint( IntPtr.Zero, hmenu, NativeWindowMethods.POINT.FromPoint( topScrollPoint ) );
			int bosIndex = NativeWindowMethods.MenuItemFromPoint( IntPtr.Zero, hmenu, NativeWindowMethods.POINT.FromPoint( bottomScrollPoint ) );

			scrollUp = touIndex != 0;
			scrollDown = bosIndex != count - 1;
		}

		[System.Diagnostics.Conditional ( "DEBUG" )]
		private static void Log ( MethodBase callingMethod, string message )
		{
		}
	}
}
