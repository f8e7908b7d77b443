/*
 * Exposes the GDI GetDeviceCaps function through an internal wrapper that reports a device
 * context's capabilities.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Infragistics.Shared
{
	/// <summary>
	/// Summary description for NativeWindowMethods.
	/// </summary>
	[ComVisible(false), SuppressUnmanagedCodeSecurity]
	internal static class NativeWindowMethods
	{
		/// <summary>
		/// Pass as nIndex to ask for color bits per pixel.
		/// </summary>
		internal const int BITSPIXEL = 12; 

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetDeviceCapsApi(IntPtr hDC, int nIndex)
		{
			return NativeWindowMethods.GetDeviceCaps( hDC, nIndex );
		}


		/// <summary>
		/// ExactSpelling binds to GetDeviceCaps by that exact name, adding no A or W suffix.
		/// </summary>
		[DllImport("gdi32", CharSet = CharSet.Auto, ExactSpelling = true)]
		private static extern int GetDeviceCaps(IntPtr hDC, int nIndex);
	}
}
