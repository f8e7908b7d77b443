/*
 * Gathers the user32 and dwmapi calls this library needs behind internal static wrappers. Most
 * wrappers pass their arguments straight through and return the native result unchanged. A few do
 * more: CloseForm posts the system close command, GetWindowLong picks the 32- or 64-bit entry
 * point by pointer size, ToUnicodeApi turns the translated characters into UTF-16 bytes, and the
 * DWM members check that desktop composition is on first. The structures and constants copy Win32
 * layouts and values so they can be marshaled as they are, and the class keeps no state of its
 * own.
 */
#region Using directives

using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Wrappers for the native window, menu, keyboard and DWM api calls of the Infragistics.Win.UltraWinToolbars assembly.
	/// </summary>
	[ComVisible(false), SuppressUnmanagedCodeSecurity]
	internal static class NativeWindowMethods
	{
		#region Constants

		/// <summary>
		/// MF_BYCOMMAND is zero, so a flags value without MF_BYPOSITION makes menu calls such as
		/// GetMenuState treat the item argument as a command id rather than a position.
		/// </summary>
		internal const uint MF_BYCOMMAND			= 0x0000;
		internal const uint MF_GRAYED				= 0x0001;
		internal const uint MF_DISABLED				= 0x0002;

		/// <summary>
		/// SetWindowPos flags, combined with bitwise OR in the uFlags argument of SetWindowPosApi;
		/// SW_SHOWNA below is a ShowWindow command that shows a window without activating it.
		/// </summary>
		internal const int SWP_NOSIZE				= 0x0001;
		internal const int SWP_NOMOVE				= 0x0002;
		internal const int SWP_NOACTIVATE			= 0x0010;
		internal const int SWP_NOOWNERZORDER		= 0x0200;
		internal const int SWP_NOSENDCHANGING		= 0x0400;

		internal const int SW_SHOWNA				= 8;

		internal const int WM_SYSCOMMAND			= 0x0112;

		private const int SC_CLOSE					= 0xF060;

		/// <summary>
		/// Special hWndInsertAfter values for SetWindowPos: -1 puts the window above all
		/// non-topmost windows, and -2 moves it back behind them.
		/// </summary>
		internal static readonly IntPtr HWND_TOPMOST	= new IntPtr( -1 );
		internal static readonly IntPtr HWND_NOTOPMOST	= new IntPtr( -2 );

		/// <summary>
		/// An IntPtr holding 1, for message parameters that carry a Win32 BOOL.
		/// </summary>
		internal static readonly IntPtr TRUE			= new IntPtr( 1 );

		#endregion // Constants

		#region Enumerations

		internal enum DWMWINDOWATTRIBUTE
		{
			/// <summary>
			/// Asks DwmGetWindowAttribute for the bounds of the caption buttons, which it writes
			/// into a RECT, so cbAttribute should be the size of RECT.
			/// </summary>
			DWMWA_CAPTION_BUTTON_BOUNDS		= 5
		}

		#endregion // Enumerations

		#region Structures

		/// <summary>
		/// Sequential layout keeps the field order and sizes the same as the Win32 structure, so it
		/// can be passed by ref or embedded as in MINMAXINFO.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct POINT
		{
			public int X;
			public int Y;

			public POINT( int x, int y )
			{
				this.X = x;
				this.Y = y;
			}
		}

		/// <summary>
		/// Edges are stored as left, top, right and bottom, not as a size; width is right minus
		/// left.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct MINMAXINFO
		{
			public POINT ptReserved;
			public POINT ptMaxSize;
			public POINT ptMaxPosition;
			public POINT ptMinTrackSize;
			public POINT ptMaxTrackSize;
		}

		/// <summary>
		/// cbSize must hold the structure's marshaled size, and fMask selects which fields
		/// GetMenuItemInfo fills or SetMenuItemInfo applies.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct MENUITEMINFO
		{
			public uint cbSize;
			public uint fMask;
			public uint fType;
			public uint fState;
			public uint wID;
			public IntPtr hSubMenu;
			public IntPtr hbmpChecked;
			public IntPtr hbmpUnchecked;
			public IntPtr dwItemData;
			public IntPtr dwTypeData;
			public uint cch;
			public IntPtr hbmpItem;
		}

		#endregion // Structures

		#region user32

		[DllImport("user32")]
		internal static extern IntPtr GetFocus( );

		[DllImport("user32", EntryPoint = "GetMenuItemCount")]
		private static extern int GetMenuItemCount( IntPtr hMenu );

		/// <summary>
		/// The ANSI entry points are used for both GetMenuItemInfo and SetMenuItemInfo, so any text
		/// reached through dwTypeData is in the ANSI code page.
		/// </summary>
		[DllImport("user32", EntryPoint = "GetMenuItemInfoA")]
		private static extern bool GetMenuItemInfo( IntPtr hMenu, uint uItem, bool fByPosition, ref MENUITEMINFO lpmii );

		[DllImport("user32", EntryPoint = "GetMenuState")]
		private static extern uint GetMenuState( IntPtr hMenu, uint uId, uint uFlags );

		/// <summary>
		/// Two imports of the same function: the ANSI one writes into a raw buffer the caller
		/// allocates, the CharSet.Auto one writes into a StringBuilder and resolves to the Unicode
		/// entry point on NT systems.
		/// </summary>
		[DllImport("user32", EntryPoint = "GetMenuStringA")]
		private static extern int GetMenuStringAnsi( IntPtr hMenu, uint uIDItem, IntPtr lpString, int nMaxCount, int uFlag );

		[DllImport("user32", EntryPoint = "GetMenuString", CharSet = CharSet.Auto)]
		private static extern int GetMenuString( IntPtr hMenu, uint uIDItem, StringBuilder lpString, int nMaxCount, uint uFlag );

		[DllImport("user32", EntryPoint = "GetParent")]
		private static extern IntPtr GetParent( IntPtr hWnd );

		[DllImport("user32", EntryPoint = "GetSystemMenu")]
		private static extern IntPtr GetSystemMenu( IntPtr hWnd, bool bRevert );

		/// <summary>
		/// A 32-bit user32 does not export GetWindowLongPtr, so both entry points are declared and
		/// GetWindowLong below chooses one at run time.
		/// </summary>
		[DllImport("user32", EntryPoint = "GetWindowLong")]
		private static extern int GetWindowLong32( IntPtr hWnd, int nIndex );

		[DllImport("user32", EntryPoint = "GetWindowLongPtr")]
		private static extern IntPtr GetWindowLongPtr64( IntPtr hWnd, int nIndex );

		[DllImport("user32", EntryPoint = "MessageBeep")]
		private static extern bool MessageBeep( int uType );

		[DllImport("user32", EntryPoint = "PostMessage", CharSet = CharSet.Auto)]
		private static extern bool PostMessage( HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam );

		[DllImport("user32", EntryPoint = "RedrawWindow")]
		private static extern bool RedrawWindow( IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, uint flags );

		[DllImport("user32", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		private static extern IntPtr SendMessage( IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam );

		[DllImport("user32", EntryPoint = "SetCapture")]
		private static extern IntPtr SetCapture( IntPtr hWnd );

		[DllImport("user32", EntryPoint = "SetCursorPos")]
		private static extern bool SetCursorPos( int x, int y );

		[DllImport("user32", EntryPoint = "SetFocus")]
		private static extern IntPtr SetFocus( IntPtr hWnd );

		[DllImport("user32", EntryPoint = "SetForegroundWindow")]
		private static extern bool SetForegroundWindow( IntPtr hWnd );

		[DllImport("user32", EntryPoint = "SetMenuItemInfoA")]
		private static extern bool SetMenuItemInfo( IntPtr hMenu, uint uItem, bool fByPosition, ref MENUITEMINFO lpmii );

		[DllImport("user32", EntryPoint = "SetWindowPos")]
		private static extern bool SetWindowPos( IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int uFlags );

		[DllImport("user32", EntryPoint = "ShowWindow")]
		private static extern bool ShowWindow( IntPtr hWnd, int nCmdShow );

		[DllImport("user32", EntryPoint = "ToUnicode")]
		private static extern int ToUnicode( int wVirtKey, int wScanCode, byte[] lpKeyState,
			[Out] char[] pwszBuff, int cchBuff, int wFlags );

		/// <summary>
		/// Closes a form the way Alt+F4 does, through its system close command.
		/// </summary>
		internal static void CloseForm( Form form )
		{
			// PostMessage only queues the command, so the form closes after the current message is
			// handled, and it goes through the same closing steps as the system menu's Close.
			// Reading form.Handle creates the handle if it does not exist yet.
			PostMessage( new HandleRef( form, form.Handle ), WM_SYSCOMMAND, new IntPtr( SC_CLOSE ), IntPtr.Zero );
		}

		internal static IntPtr GetFocusApi( )
		{
			return GetFocus( );
		}

		internal static int GetMenuItemCountApi( IntPtr hMenu )
		{
			return GetMenuItemCount( hMenu );
		}

		internal static bool GetMenuItemInfoApi( IntPtr hMenu, uint uItem, bool fByPosition, ref MENUITEMINFO lpmii )
		{
			return GetMenuItemInfo( hMenu, uItem, fByPosition, ref lpmii );
		}

		internal static uint GetMenuStateApi( IntPtr hMenu, uint uId, uint uFlags )
		{
			return GetMenuState( hMenu, uId, uFlags );
		}

		/// <summary>
		/// Copies the ANSI text of a menu item into the specified buffer.
		/// </summary>
		internal static int GetMenuStringApi( IntPtr hMenu, uint uIDItem, IntPtr lpString, int nMaxCount, int uFlag )
		{
			// nMaxCount counts characters including the terminating null, and the buffer must have
			// room for that many ANSI bytes.
			return GetMenuStringAnsi( hMenu, uIDItem, lpString, nMaxCount, uFlag );
		}

		internal static int GetMenuStringApi( IntPtr hMenu, uint uIDItem, ref StringBuilder lpString, int nMaxCount, uint uFlag )
		{
			// Calls the CharSet.Auto import; the StringBuilder's capacity should be at least
			// nMaxCount.
			return GetMenuString( hMenu, uIDItem, lpString, nMaxCount, uFlag );
		}

		internal static IntPtr GetParentApi( IntPtr hWnd )
		{
			return GetParent( hWnd );
		}

		internal static IntPtr GetSystemMenuApi( IntPtr hWnd, bool bRevert )
		{
			return GetSystemMenu( hWnd, bRevert );
		}

		internal static IntPtr GetWindowLong( IntPtr hWnd, int nIndex )
		{
			// IntPtr.Size is 4 in a 32-bit process; the 32-bit result is widened into an IntPtr so
			// callers get one type on both sizes.
			if ( IntPtr.Size == 4 )
				return new IntPtr( GetWindowLong32( hWnd, nIndex ) );

			return GetWindowLongPtr64( hWnd, nIndex );
		}

		internal static bool MessageBeepApi( int uType )
		{
			return MessageBeep( uType );
		}

		internal static bool PostMessageApi( HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam )
		{
			return PostMessage( hWnd, msg, wParam, lParam );
		}

		internal static bool RedrawWindowApi( IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, uint flags )
		{
			return RedrawWindow( hWnd, lprcUpdate, hrgnUpdate, flags );
		}

		internal static IntPtr SendMessageApi( IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam )
		{
			return SendMessage( hWnd, msg, wParam, lParam );
		}

		internal static IntPtr SetCaptureApi( IntPtr hWnd )
		{
			return SetCapture( hWnd );
		}

		internal static bool SetCursorPosApi( Point screenPosition )
		{
			return SetCursorPos( screenPosition.X, screenPosition.Y );
		}

		internal static IntPtr SetFocusApi( IntPtr hWnd )
		{
			return SetFocus( hWnd );
		}

		internal static bool SetForegroundWindowApi( IntPtr hWnd )
		{
			return SetForegroundWindow( hWnd );
		}

		internal static bool SetMenuItemInfoApi( IntPtr hMenu, uint uItem, bool fByPosition, ref MENUITEMINFO lpmii )
		{
			return SetMenuItemInfo( hMenu, uItem, fByPosition, ref lpmii );
		}

		internal static bool SetWindowPosApi( IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int uFlags )
		{
			return SetWindowPos( hWnd, hWndInsertAfter, x, y, cx, cy, uFlags );
		}

		internal static bool ShowWindowApi( IntPtr hWnd, int nCmdShow )
		{
			return ShowWindow( hWnd, nCmdShow );
		}

		/// <summary>
		/// Translates a virtual key and keyboard state to Unicode characters; the characters are written
		/// into the buffer as UTF-16 bytes as far as it holds them.
		/// </summary>
		internal static int ToUnicodeApi( int wVirtKey, int wScanCode, byte[] lpKeyState, byte[] pwszBuff, int cchBuff, int wFlags )
		{
			// At least one character is allocated so the array is never empty even when cchBuff is
			// zero.
			char[] chars = new char[ Math.Max( cchBuff, 1 ) ];
			// ToUnicode returns the number of characters written, zero when the key has no
			// translation, or a negative value for a dead key.
			int result = ToUnicode( wVirtKey, wScanCode, lpKeyState, chars, cchBuff, wFlags );

			// The absolute value turns a dead key's negative result into a count, capped at the
			// array length; for example result 2 with cchBuff 4 encodes 2 chars into 4 bytes.
			byte[] bytes = Encoding.Unicode.GetBytes( chars, 0, Math.Min( Math.Abs( result ), chars.Length ) );
			// Copies only as many bytes as pwszBuff holds, so a short buffer gets a truncated
			// result; the native return value is passed back unchanged.
			Array.Copy( bytes, pwszBuff, Math.Min( bytes.Length, pwszBuff.Length ) );

			return result;
		}

		#endregion // user32

		#region dwmapi

		[DllImport("dwmapi", EntryPoint = "DwmGetWindowAttribute")]
		private static extern int DwmGetWindowAttribute( IntPtr hwnd, uint dwAttribute, ref RECT pvAttribute, uint cbAttribute );

		[DllImport("dwmapi")]
		private static extern int DwmIsCompositionEnabled( out bool enabled );

		[StructLayout( LayoutKind.Sequential )]
		private struct MARGINS
		{
			internal int cxLeftWidth;
			internal int cxRightWidth;
			internal int cyTopHeight;
			internal int cyBottomHeight;
		}

		[DllImport("dwmapi")]
		private static extern int DwmExtendFrameIntoClientArea( IntPtr hwnd, ref MARGINS margins );

		/// <summary>
		/// Extends the glass frame of the window by the specified margins; does nothing where composition is off or dwmapi does not exist.
		/// </summary>
		internal static void ExtendFrameIntoClientAreaApi( IntPtr hwnd, int left, int right, int top, int bottom )
		{
			// DwmExtendFrameIntoClientArea fails when composition is off, so the call is skipped
			// then; its HRESULT is ignored.
			if ( !NativeWindowMethods.IsDWMCompositionEnabled )
				return;

			// Field order matches Win32 MARGINS; negative margins ask DWM to extend the frame over
			// the whole client area.
			MARGINS margins = new MARGINS();
			margins.cxLeftWidth = left;
			margins.cxRightWidth = right;
			margins.cyTopHeight = top;
			margins.cyBottomHeight = bottom;

			DwmExtendFrameIntoClientArea( hwnd, ref margins );
		}

		internal static int DwmGetWindowAttributeApi( IntPtr hwnd, uint dwAttribute, ref RECT pvAttribute, uint cbAttribute )
		{
			return DwmGetWindowAttribute( hwnd, dwAttribute, ref pvAttribute, cbAttribute );
		}

		/// <summary>
		/// Returns whether desktop composition (Vista and later) is on; false where dwmapi does not exist.
		/// </summary>
		internal static bool IsDWMCompositionEnabled
		{
			get
			{
				// dwmapi ships only with Windows NT 6.0 and later, so older systems return false
				// without attempting the import.
				if ( Environment.OSVersion.Platform != PlatformID.Win32NT || Environment.OSVersion.Version.Major < 6 )
					return false;

				try
				{
					bool enabled;
					// An HRESULT of zero means success; only then is the reported flag trusted. A
					// missing DLL or entry point throws exceptions derived from TypeLoadException,
					// which the catch turns into false.
					return DwmIsCompositionEnabled( out enabled ) == 0 && enabled;
				}
				catch ( TypeLoadException )
				{
					// dwmapi or its entry point is missing
					return false;
				}
			}
		}

		#endregion // dwmapi
	}
}
