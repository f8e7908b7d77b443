#region Using directives

using System;
using System.Runtime.InteropServices;
using System.Security;

#endregion // Using directives

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Wrappers for native window api calls
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal class NativeWindowMethods
	{
		#region SetFocus

		[DllImport("user32", EntryPoint = "SetFocus")]
		private static extern IntPtr SetFocus( IntPtr hWnd );

		/// <summary>
		/// gives the keyboard focus to the specified window
		/// </summary>
		/// <param name="hWnd">handle of the window to receive the focus</param>
		/// <returns>handle of the window that previously had the focus</returns>
		internal static IntPtr SetFocusApi( IntPtr hWnd )
		{
			return SetFocus( hWnd );
		}

		#endregion // SetFocus
	}
}
