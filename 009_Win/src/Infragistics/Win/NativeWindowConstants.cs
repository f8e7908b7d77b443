using System;

namespace Infragistics.Win
{
	#region NativeWindowMessages

	/// <summary>
	/// Hit test codes returned in response to a WM_NCHITTEST message.
	/// </summary>
	internal static class NativeWindowMessages
	{
		internal const int HTCLIENT			= 1;
		internal const int HTLEFT			= 10;
		internal const int HTRIGHT			= 11;
		internal const int HTTOP			= 12;
		internal const int HTTOPLEFT		= 13;
		internal const int HTTOPRIGHT		= 14;
		internal const int HTBOTTOM			= 15;
		internal const int HTBOTTOMLEFT		= 16;
		internal const int HTBOTTOMRIGHT	= 17;
	}

	#endregion //NativeWindowMessages

	#region WindowsMessages

	/// <summary>
	/// Window message identifiers handled by the native window hooks.
	/// </summary>
	internal enum WindowsMessages
	{
		ACTIVATEAPP		= 0x001C,
		GETMINMAXINFO	= 0x0024,
		NCHITTEST		= 0x0084,
		NCLBUTTONDOWN	= 0x00A1,
		NCRBUTTONDOWN	= 0x00A4,
		NCMBUTTONDOWN	= 0x00A7,
		LBUTTONDOWN		= 0x0201,
		RBUTTONDOWN		= 0x0204,
		MBUTTONDOWN		= 0x0207,
	}

	#endregion //WindowsMessages

	#region SafeNativeMethods

	/// <summary>
	/// System menu command identifiers (WM_SYSCOMMAND wParam values).
	/// </summary>
	internal static class SafeNativeMethods
	{
		internal const int SC_MINIMIZE		= 0xF020;
		internal const int SC_MAXIMIZE		= 0xF030;
		internal const int SC_CLOSE			= 0xF060;
		internal const int SC_RESTORE		= 0xF120;
		internal const int SC_CONTEXTHELP	= 0xF180;
	}

	#endregion //SafeNativeMethods
}
