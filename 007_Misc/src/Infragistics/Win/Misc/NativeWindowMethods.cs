/*
 * Declares the Win32 constants, structure layouts and user32 entry points used for scroll bars,
 * redraw, window messages, cursor, focus and window placement. Private imports are reached only
 * through the wrappers at the end, which take managed types such as Point or int handles. The
 * structures use sequential layout so that their field order matches the native layouts when
 * marshaled. SuppressUnmanagedCodeSecurity skips the runtime's stack walk for unmanaged-code
 * permission on each call.
 */
#region Using directives

using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;

#endregion // Using directives

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Wrappers for the native window api calls of the Infragistics.Win.Misc assembly.
	/// </summary>
	[ComVisible(false), SuppressUnmanagedCodeSecurity]
	internal static class NativeWindowMethods
	{
		#region Constants

		/// <summary>
		/// Index of the window style value for the GetWindowLong and SetWindowLong family of calls.
		/// </summary>
		internal const int GWL_STYLE				= -16;

		/// <summary>
		/// Picks which scroll bar a scroll call acts on; SB_BOTH (3) is accepted by ShowScrollBar
		/// to show or hide both bars at once.
		/// </summary>
		internal const int SB_HORZ					= 0;
		internal const int SB_VERT					= 1;
		internal const int SB_BOTH					= 3;

		/// <summary>
		/// Flags combined into SCROLLINFO.fMask to choose which fields are read or written; for
		/// example SIF_RANGE | SIF_POS is 0x0005 and covers nMin, nMax and nPos.
		/// </summary>
		internal const int SIF_RANGE				= 0x0001;
		internal const int SIF_PAGE					= 0x0002;
		internal const int SIF_POS					= 0x0004;
		internal const int SIF_TRACKPOS				= 0x0010;

		/// <summary>
		/// Window message ids, compared with a message's Msg value or passed to SendMessage.
		/// </summary>
		internal const int WM_SETREDRAW				= 0x000B;
		internal const int WM_STYLECHANGING			= 0x007C;
		internal const int WM_NCCALCSIZE			= 0x0083;
		internal const int WM_NCPAINT				= 0x0085;
		internal const int WM_HSCROLL				= 0x0114;
		internal const int WM_VSCROLL				= 0x0115;
		internal const int WM_MOUSEWHEEL			= 0x020A;

		#endregion // Constants

		#region Structures

		/// <summary>
		/// Holds the edges of a rectangle, so right and bottom are coordinates rather than width
		/// and height.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		/// <summary>
		/// Reached through lParam of WM_NCCALCSIZE when wParam is nonzero; on return, the first
		/// rectangle holds the new client area.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct NCCALCSIZE_PARAMS
		{
			public RECT rectProposed;
			public RECT rectBeforeMove;
			public RECT rectClientBeforeMove;
			public IntPtr ptrWindowPos;
		}

		/// <summary>
		/// cbSize must be set to the size of this structure, 28 bytes for seven ints, before it is
		/// passed to GetScrollInfo or SetScrollInfo.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct SCROLLINFO
		{
			public int cbSize;
			public int fMask;
			public int nMin;
			public int nMax;
			public int nPage;
			public int nPos;
			public int nTrackPos;
		}

		/// <summary>
		/// Reached through lParam of WM_STYLECHANGING; writing styleNew changes the style that will
		/// be applied.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct StyleStruct
		{
			public int styleOld;
			public int styleNew;
		}

		#endregion // Structures

		#region DllImports

		[DllImport("user32")]
		internal static extern bool GetScrollInfo( IntPtr hWnd, int fnBar, ref SCROLLINFO lpsi );

		[DllImport("user32")]
		internal static extern bool RedrawWindow( IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, uint flags );

		/// <summary>
		/// CharSet.Auto binds to the ANSI or Unicode export according to the platform.
		/// </summary>
		[DllImport("user32", CharSet = CharSet.Auto)]
		internal static extern IntPtr SendMessage( IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam );

		[DllImport("user32", EntryPoint = "SetCursorPos")]
		private static extern bool SetCursorPos( int x, int y );

		[DllImport("user32", EntryPoint = "SetFocus")]
		private static extern IntPtr SetFocus( IntPtr hWnd );

		[DllImport("user32")]
		internal static extern int SetScrollInfo( IntPtr hWnd, int fnBar, ref SCROLLINFO lpsi, bool fRedraw );

		/// <summary>
		/// Imported under a different managed name so that the wrapper below can use the name
		/// SetWindowPos.
		/// </summary>
		[DllImport("user32", EntryPoint = "SetWindowPos")]
		private static extern bool SetWindowPosNative( IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int uFlags );

		[DllImport("user32")]
		internal static extern bool ShowScrollBar( IntPtr hWnd, int wBar, bool bShow );

		#endregion // DllImports

		#region Wrappers

		/// <summary>
		/// Moves the cursor to the specified screen position.
		/// </summary>
		internal static bool SetCursorPosApi( Point screenPosition )
		{
			return SetCursorPos( screenPosition.X, screenPosition.Y );
		}

		/// <summary>
		/// Gives the keyboard focus to the specified window and returns the window that had it.
		/// </summary>
		internal static IntPtr SetFocusApi( IntPtr hWnd )
		{
			return SetFocus( hWnd );
		}

		/// <summary>
		/// Changes the size, position and z-order of the window with the specified handle.
		/// </summary>
		internal static bool SetWindowPos( int hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, int uFlags )
		{
			// The int handles are widened to IntPtr before the native call.
			return SetWindowPosNative( new IntPtr( hWnd ), new IntPtr( hWndInsertAfter ), x, y, cx, cy, uFlags );
		}

		#endregion // Wrappers
	}
}
