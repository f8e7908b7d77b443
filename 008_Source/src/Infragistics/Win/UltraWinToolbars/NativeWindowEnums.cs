// Win32 message, menu, redraw, hit test and window position values the Infragistics.Win.UltraWinToolbars files use by name,
// written from their callers (the values are those of the Windows API).

namespace Infragistics.Win.UltraWinToolbars
{
	using System;

	internal enum WinMessages
	{
		WM_SETREDRAW		= 0x000B,
		WM_SYSCOMMAND		= 0x0112,
		WM_INITMENUPOPUP	= 0x0117
	}

	[Flags]
	internal enum RedrawWindowFlags : uint
	{
		Invalidate			= 0x0001,
		InternalPaint		= 0x0002,
		Erase				= 0x0004,
		AllChildren			= 0x0080,
		EraseNow			= 0x0200,
		Frame				= 0x0400
	}

	[Flags]
	internal enum MenuFlags : uint
	{
		MF_GRAYED			= 0x0001,
		MF_DISABLED			= 0x0002,
		MFT_BITMAP			= 0x0004,
		MF_CHECKED			= 0x0008,
		MFT_SEPARATOR		= 0x0800,
		MF_BYPOSITION		= 0x0400
	}

	[Flags]
	internal enum MenuItemInfoMask : uint
	{
		MIIM_STATE			= 0x0001,
		MIIM_ID				= 0x0002,
		MIIM_SUBMENU		= 0x0004,
		MIIM_CHECKMARKS		= 0x0008,
		MIIM_TYPE			= 0x0010,
		MIIM_DATA			= 0x0020
	}

	internal enum NonClientArea
	{
		Client				= 1,
		Left				= 10,
		Right				= 11,
		Top					= 12,
		TopLeft				= 13,
		TopRight			= 14,
		Bottom				= 15,
		BottomLeft			= 16,
		BottomRight			= 17
	}

	[Flags]
	internal enum SetWindowPosFlags
	{
		DoNotSize				= 0x0001,
		DoNotMove				= 0x0002,
		DoNotChangeZOrder		= 0x0004,
		DoNotActivate			= 0x0010,
		FrameChanged			= 0x0020,
		DoNotChangeOwnerZOrder	= 0x0200
	}

	internal enum SystemButtonId
	{
		ButtonIdSize		= 0xF000,
		ButtonIdMove		= 0xF010,
		ButtonIdMinimize	= 0xF020,
		ButtonIdMaximize	= 0xF030,
		ButtonIdNext		= 0xF040,
		ButtonIdClose		= 0xF060,
		ButtonIdRestore		= 0xF120,
		ButtonIdHelp		= 0xF180,
		Minimize			= ButtonIdMinimize,
		Maximize			= ButtonIdMaximize,
		Close				= ButtonIdClose,
		Restore				= ButtonIdRestore,
		ContextHelp			= ButtonIdHelp
	}

	// The action a system action tool performs on the (MDI child) window: the system command it sends.
	internal enum ActionType
	{
		CloseWindow			= SystemButtonId.ButtonIdClose,
		MinimizeWindow		= SystemButtonId.ButtonIdMinimize,
		RestoreWindow		= SystemButtonId.ButtonIdRestore
	}
}
