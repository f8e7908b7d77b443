using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Class NativeWindowMethods : Provides static access to native window methods.
	/// </summary>
	[System.Security.SuppressUnmanagedCodeSecurity()]
    static internal class NativeWindowMethods
    {
		[DllImportAttribute("user32", EntryPoint = "SetFocus")]
		private static extern IntPtr SetFocus(IntPtr hWnd);

        [DllImportAttribute("user32", EntryPoint = "SetCursorPos")]
        internal static extern bool SetCursorPos(int x, int y);		
		
		/// <summary>
		/// Marks the specified window as having the focus.
        /// Returns a <see cref="IntPtr" /> that represents the handle of the window that had the focus before this call.
		/// </summary>
        /// <param name="hWnd">The handle of the window to set the focus on.</param>
        /// <returns>Returns a <see cref="IntPtr" /> that represents the handle of the window that had the focus before this call.</returns>
		static internal IntPtr SetFocusApi(IntPtr hWnd)
		{
			return SetFocus(hWnd);
		}		

		/// <summary>
		/// Moves the cursor to the specified screen coordinates. 
		/// If the new position is not within the rectangle set by the most recent ClipCursor function call, 
		/// the system automatically adjusts the position to keep the cursor inside the rectangular area.
		/// </summary>
		/// <param name="screenPosition">The new cursor position in screen coordinates.</param>
		/// <returns>True if the cursor was moved.</returns>
		static internal bool SetCursorPosApi(Point screenPosition)
		{
			//call the win32 SetCursorPos method and pass in the coordinates of the point
			return NativeWindowMethods.SetCursorPos(screenPosition.X, screenPosition.Y);
		}
	}
}
