/*
 * Wraps native Windows calls from user32, gdi32, msimg32, comctl32, kernel32, winmm, imm32,
 * uxtheme and dwmapi behind one static class, together with the message ids, flags and structures
 * they take. Many wrappers pass their arguments straight through. A few adapt: GetWindowLong and
 * SetWindowLong choose the 32 or 64 bit entry point by pointer size, and the style helpers build
 * on them to read, change and write style bits. SetWindowPos, ShowWindow and GetAncestorApi catch
 * the load failure of the native call and work on the managed Control of the handle instead.
 * IsDWMCompositionEnabled checks the OS version before it touches dwmapi. The class holds no state
 * apart from its constants.
 */
#region Using directives

using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;

#endregion // Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// Wrappers for the native window, GDI, IME and DWM api calls of the Infragistics.Win assembly.
	/// </summary>
	/// <remarks>
	/// <p class="body">Where user32 does not exist (Mono), SetWindowPos, ShowWindow and GetAncestorApi
	/// act on the managed control of the window handle instead. Mono maps user32 to its libMonoSupportW,
	/// which lacks GetAncestor and ShowWindow: the EntryPointNotFoundException of those calls is taken the same way.</p>
	/// </remarks>
	[ComVisible(false), SuppressUnmanagedCodeSecurity]
	internal static class NativeWindowMethods
	{
		#region Constants

		/// <summary>
		/// Byte values for BLENDFUNCTION. AC_SRC_OVER is the only blend operation. AC_SRC_ALPHA
		/// makes the source's own per-pixel alpha count, so the source must be 32 bit premultiplied
		/// pixels, such as those of a bitmap made by CreateDibSection.
		/// </summary>
		internal const byte AC_SRC_OVER					= 0x00;
		internal const byte AC_SRC_ALPHA				= 0x01;

		/// <summary>
		/// BITSPIXEL is an index for GetDeviceCaps, not a flag. SRCCOPY is the BitBlt raster
		/// operation that copies source pixels unchanged. ULW_ALPHA tells UpdateLayeredWindow to
		/// blend with the BLENDFUNCTION it is given.
		/// </summary>
		internal const int BITSPIXEL					= 12;
		internal const int SRCCOPY						= 0x00CC0020;
		internal const int ULW_ALPHA					= 0x00000002;

		/// <summary>
		/// DrawText format flags. DT_CALCRECT only measures and writes back the rectangle the text
		/// needs, without drawing. DT_NOPREFIX stops an ampersand from being read as a mnemonic
		/// underline.
		/// </summary>
		internal const int DT_SINGLELINE				= 0x00000020;
		internal const int DT_NOCLIP					= 0x00000100;
		internal const int DT_CALCRECT					= 0x00000400;
		internal const int DT_NOPREFIX					= 0x00000800;

		/// <summary>
		/// These indices are negative on purpose. GetWindowLong and SetWindowLong read them as
		/// system fields, while zero or positive values address extra window bytes.
		/// </summary>
		internal const int GWL_EXSTYLE					= -20;
		internal const int GWL_STYLE					= -16;

		/// <summary>
		/// Results of WM_NCHITTEST. HTTRANSPARENT passes the mouse message on to the window
		/// underneath in the same thread.
		/// </summary>
		internal const int HTTRANSPARENT				= -1;
		internal const int HTCLIENT						= 1;

		/// <summary>
		/// Bits of a mouse message's wParam that tell which buttons are held while the message is
		/// sent.
		/// </summary>
		internal const int MK_LBUTTON					= 0x0001;
		internal const int MK_RBUTTON					= 0x0002;
		internal const int MK_MBUTTON					= 0x0010;

		/// <summary>
		/// Month calendar message that asks which view the control currently shows.
		/// </summary>
		internal const int MCM_GETCURRENTVIEW			= 0x1000 + 22;	// MCM_FIRST + 22

		/// <summary>
		/// RedrawWindow flags as plain uint values. The RDW enum below holds the same values plus
		/// RDW_UPDATENOW, for call sites that want typed flags.
		/// </summary>
		internal const uint RDW_INVALIDATE				= 0x0001;
		internal const uint RDW_INTERNALPAINT			= 0x0002;
		internal const uint RDW_ERASE					= 0x0004;
		internal const uint RDW_ALLCHILDREN				= 0x0080;
		internal const uint RDW_ERASENOW				= 0x0200;
		internal const uint RDW_FRAME					= 0x0400;

		/// <summary>
		/// wParam values of WM_SYSCOMMAND. The system uses the low four bits of that wParam, so a
		/// handler compares wParam &amp; 0xFFF0 with these values.
		/// </summary>
		internal const int SC_MOUSEMENU					= 0xF090;
		internal const int SC_KEYMENU					= 0xF100;
		internal const int SC_RESTORE					= 0xF120;

		/// <summary>
		/// SetWindowPos flags. SWP_NOMOVE makes it ignore x and y, and SWP_NOSIZE makes it ignore
		/// cx and cy. MakeTopMost relies on this when it passes zeros for all four.
		/// </summary>
		internal const int SWP_NOSIZE					= 0x0001;
		internal const int SWP_NOMOVE					= 0x0002;
		internal const int SWP_NOZORDER					= 0x0004;
		internal const int SWP_NOACTIVATE				= 0x0010;
		internal const int SWP_FRAMECHANGED				= 0x0020;
		internal const int SWP_NOOWNERZORDER			= 0x0200;
		/// <summary>
		/// Private because only the managed fallback of SetWindowPos reads them, to show or hide
		/// the control.
		/// </summary>
		private const int SWP_SHOWWINDOW				= 0x0040;
		private const int SWP_HIDEWINDOW				= 0x0080;

		/// <summary>
		/// Hook type for SetWindowsHookEx. The hook procedure sees each message sent to a window
		/// before that window handles it, and its lParam points at a CWPSTRUCT.
		/// </summary>
		internal const int WH_CALLWNDPROC				= 4;

		/// <summary>
		/// Window message ids. WM_SETREDRAW with a wParam of FALSE stops a window from repainting
		/// until it is sent again with TRUE, and the two IntPtr constants below can serve as those
		/// values.
		/// </summary>
		internal const int WM_CREATE					= 0x0001;
		internal const int WM_DESTROY					= 0x0002;
		internal const int WM_SIZE						= 0x0005;
		internal const int WM_KILLFOCUS					= 0x0008;
		internal const int WM_SETREDRAW					= 0x000B;
		internal const int WM_SETTEXT					= 0x000C;
		internal const int WM_PAINT						= 0x000F;
		internal const int WM_ERASEBKGND				= 0x0014;
		internal const int WM_SHOWWINDOW				= 0x0018;
		internal const int WM_GETMINMAXINFO				= 0x0024;
		internal const int WM_WINDOWPOSCHANGING			= 0x0046;
		internal const int WM_WINDOWPOSCHANGED			= 0x0047;
		internal const int WM_STYLECHANGED				= 0x007D;
		internal const int WM_NCDESTROY					= 0x0082;
		internal const int WM_NCCALCSIZE				= 0x0083;
		internal const int WM_NCHITTEST					= 0x0084;
		internal const int WM_NCPAINT					= 0x0085;
		internal const int WM_NCACTIVATE				= 0x0086;
		internal const int WM_NCLBUTTONDOWN				= 0x00A1;
		internal const int WM_IME_STARTCOMPOSITION		= 0x010D;
		internal const int WM_IME_ENDCOMPOSITION		= 0x010E;
		internal const int WM_IME_COMPOSITION			= 0x010F;
		internal const int WM_SYSCOMMAND				= 0x0112;
		internal const int WM_MOUSEMOVE					= 0x0200;
		internal const int WM_LBUTTONDOWN				= 0x0201;
		internal const int WM_LBUTTONUP					= 0x0202;
		internal const int WM_RBUTTONDOWN				= 0x0204;
		internal const int WM_RBUTTONUP					= 0x0205;
		internal const int WM_MBUTTONDOWN				= 0x0207;
		internal const int WM_MBUTTONUP					= 0x0208;
		internal const int WM_EXITMENULOOP				= 0x0212;
		internal const int WM_MDIDESTROY				= 0x0221;
		internal const int WM_MDIACTIVATE				= 0x0222;
		internal const int WM_ENTERSIZEMOVE				= 0x0231;
		internal const int WM_EXITSIZEMOVE				= 0x0232;
		internal const int WM_IME_SETCONTEXT			= 0x0281;
		internal const int WM_IME_REQUEST				= 0x0288;
		internal const int WM_PRINT						= 0x0317;

		/// <summary>
		/// WS_CAPTION is made of two bits, the border and the dialog frame. A test for it must
		/// therefore require both bits, as AreBitsPresent does, not just a non-zero result.
		/// </summary>
		internal const int WS_CAPTION					= 0x00C00000;
		/// <summary>
		/// Private because only GetWindowState reads them.
		/// </summary>
		private const int WS_MAXIMIZE					= 0x01000000;
		private const int WS_MINIMIZE					= 0x20000000;
		/// <summary>
		/// WS_EX_LAYERED must be set on a window before UpdateLayeredWindow can draw it.
		/// WS_EX_TOOLWINDOW keeps the window off the taskbar.
		/// </summary>
		internal const int WS_EX_TOOLWINDOW				= 0x00000080;
		internal const int WS_EX_LAYERED				= 0x00080000;

		// IME
		internal const int GCS_COMPREADSTR				= 0x0001;
		/// <summary>
		/// GCS flags choose which part of the IME composition ImmGetCompositionString returns:
		/// GCS_COMPSTR gives the text still being composed, GCS_RESULTSTR the finished text, and
		/// GCS_CURSORPOS the caret position in characters.
		/// </summary>
		internal const int GCS_COMPSTR					= 0x0008;
		internal const int GCS_COMPATTR					= 0x0010;
		internal const int GCS_COMPCLAUSE				= 0x0020;
		internal const int GCS_CURSORPOS				= 0x0080;
		internal const int GCS_DELTASTART				= 0x0100;
		internal const int GCS_RESULTREADSTR			= 0x0200;
		internal const int GCS_RESULTSTR				= 0x0800;
		internal const int GCS_RESULTCLAUSE				= 0x1000;
		/// <summary>
		/// CS_INSERTCHAR and CS_NOMOVECARET come in the lParam of WM_IME_COMPOSITION together with
		/// the GCS bits, and describe how the composed character should be shown.
		/// </summary>
		internal const int CS_INSERTCHAR				= 0x2000;
		internal const int CS_NOMOVECARET				= 0x4000;
		/// <summary>
		/// CFS_CANDIDATEPOS is the CANDIDATEFORM style that places the candidate list at
		/// ptCurrentPos. NI_COMPOSITIONSTR is the ImmNotifyIME action; with CPS_COMPLETE it
		/// finishes the composition and with CPS_CANCEL it drops it.
		/// </summary>
		internal const int CFS_CANDIDATEPOS				= 0x0040;
		internal const int NI_COMPOSITIONSTR			= 0x0015;
		internal const int CPS_COMPLETE					= 0x0001;
		internal const int CPS_CANCEL					= 0x0004;
		/// <summary>
		/// The WM_IME_REQUEST code for which the IME passes an IMECHARPOSITION. The window fills it
		/// with a character's screen position.
		/// </summary>
		internal const int IMR_QUERYCHARPOSITION		= 0x0006;

		/// <summary>
		/// Private values used only within this class. GA_PARENT and GA_ROOT are the two ancestor
		/// kinds the GetAncestorApi fallback can answer. SW_HIDE is the only command the ShowWindow
		/// fallback treats as hiding.
		/// </summary>
		private const int GA_PARENT						= 1;
		private const int GA_ROOT						= 2;
		private const int SW_HIDE						= 0;
		/// <summary>
		/// BI_RGB means uncompressed pixels, and DIB_RGB_COLORS means any colour table holds RGB
		/// values. CreateDibSection passes both to CreateDIBSection.
		/// </summary>
		private const int BI_RGB						= 0;
		private const int DIB_RGB_COLORS				= 0;

		/// <summary>
		/// Special hWndInsertAfter values for SetWindowPos. The managed fallback compares the
		/// handle against both to set Form.TopMost, so any other insert-after handle changes no
		/// z-order there.
		/// </summary>
		internal static readonly IntPtr HWND_TOPMOST	= new IntPtr( -1 );
		private static readonly IntPtr HWND_NOTOPMOST	= new IntPtr( -2 );

		/// <summary>
		/// Pointer-sized true and false, used as message wParam and lParam values or as window
		/// procedure results.
		/// </summary>
		internal static readonly IntPtr TRUE			= new IntPtr( 1 );
		internal static readonly IntPtr FALSE			= IntPtr.Zero;

		#endregion // Constants

		#region Enumerations

		/// <summary>
		/// Passed together, AW_HIDE and AW_BLEND fade a window out. AW_BLEND alone fades a hidden
		/// window in.
		/// </summary>
		[Flags]
		internal enum AnimateWindowFlags
		{
			AW_HIDE					= 0x00010000,
			AW_BLEND				= 0x00080000
		}

		/// <summary>
		/// GetDCEx flags. DCX_WINDOW returns a DC for the whole window, including the non-client
		/// area that WM_NCPAINT painting needs. DCX_INTERSECTRGN clips that DC to the region passed
		/// in.
		/// </summary>
		[Flags]
		internal enum DCFlags : uint
		{
			DCX_WINDOW				= 0x00000001,
			DCX_CACHE				= 0x00000002,
			DCX_INTERSECTRGN		= 0x00000080
		}

		/// <summary>
		/// DTTOPTS.dwFlags bits that tell DrawThemeTextEx which fields to honour: crText,
		/// iGlowSize, and DTT_COMPOSITED, which draws text that keeps its alpha on a glass frame.
		/// </summary>
		[Flags]
		internal enum DTT_FLAGS : uint
		{
			DTT_TEXTCOLOR			= 0x00000001,
			DTT_GLOWSIZE			= 0x00000800,
			DTT_COMPOSITED			= 0x00002000
		}

		/// <summary>
		/// A typed index for the GetWindowLong and SetWindowLong overloads that take GWLI. Its
		/// single value equals the GWL_STYLE constant.
		/// </summary>
		internal enum GWLI
		{
			GWL_STYLE				= -16
		}

		/// <summary>
		/// Set in MENUINFO.fMask so that SetMenuInfo applies hbrBack as the menu's background
		/// brush.
		/// </summary>
		[Flags]
		internal enum MIM
		{
			Background				= 0x00000002	// MIM_BACKGROUND
		}

		/// <summary>
		/// Typed form of the RDW constants. RDW_UPDATENOW makes RedrawWindow paint before it
		/// returns, instead of waiting for a queued WM_PAINT.
		/// </summary>
		[Flags]
		internal enum RDW : uint
		{
			RDW_INVALIDATE			= 0x0001,
			RDW_INTERNALPAINT		= 0x0002,
			RDW_ERASE				= 0x0004,
			RDW_ALLCHILDREN			= 0x0080,
			RDW_UPDATENOW			= 0x0100,
			RDW_ERASENOW			= 0x0200,
			RDW_FRAME				= 0x0400
		}

		[Flags]
		internal enum SetWindowPosEnum : uint
		{
			SWP_NOSIZE				= 0x0001,
			SWP_NOMOVE				= 0x0002,
			SWP_NOZORDER			= 0x0004,
			SWP_NOACTIVATE			= 0x0010,
			SWP_FRAMECHANGED		= 0x0020,
			SWP_NOOWNERZORDER		= 0x0200
		}

		[Flags]
		internal enum SetWindowPosFlags
		{
			SWP_NOSIZE				= 0x0001,
			SWP_NOACTIVATE			= 0x0010
		}

		/// <summary>
		/// SW_SHOWNA shows a window in its current state without activating it. The ShowWindow
		/// fallback checks for this value and for ShowNoActivate to decide whether to keep the
		/// focus.
		/// </summary>
		internal enum ShowWindowCommand
		{
			SW_SHOWNA				= 8
		}

		/// <summary>
		/// SW_SHOWNOACTIVATE shows a window at its most recent size and position without activating
		/// it.
		/// </summary>
		internal enum ShowWindowEnum
		{
			ShowNoActivate			= 4		// SW_SHOWNOACTIVATE
		}

		internal enum ShowWindowStyles
		{
			SW_SHOWNA				= 8
		}

		/// <summary>
		/// The GetStockObject index of a brush that paints nothing. Stock objects must not be
		/// passed to DeleteObject.
		/// </summary>
		internal enum StockObjects
		{
			NULL_BRUSH				= 5
		}

		[Flags]
		internal enum WindowStyle
		{
			WS_OVERLAPPED			= 0x00000000,
			WS_HSCROLL				= 0x00100000,
			WS_VSCROLL				= 0x00200000,
			WS_BORDER				= 0x00800000,
			WS_VISIBLE				= 0x10000000
		}

		/// <summary>
		/// Extended style bits for AdjustWindowRectEx and UpdateWindowStyleEx. WS_EX_LEFT is zero,
		/// so adding or removing it changes nothing.
		/// </summary>
		[Flags]
		internal enum WindowStyleEx
		{
			WS_EX_LEFT				= 0x00000000,
			WS_EX_DLGMODALFRAME		= 0x00000001,
			WS_EX_WINDOWEDGE		= 0x00000100
		}

		#endregion // Enumerations

		#region Structures

		/// <summary>
		/// Stores edges, not a size, with right and bottom lying just outside the area. A Rectangle
		/// at (10, 20) of size 30 by 40 becomes left 10, top 20, right 40, bottom 60.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;

			public RECT( int left, int top, int right, int bottom )
			{
				this.left	= left;
				this.top	= top;
				this.right	= right;
				this.bottom	= bottom;
			}

			public RECT( Rectangle rect ) : this( rect.Left, rect.Top, rect.Right, rect.Bottom )
			{
			}

			/// <summary>
			/// Converts back through Rectangle.FromLTRB, so an inverted RECT whose right is less
			/// than its left gives a negative width instead of an error.
			/// </summary>
			public Rectangle Rect
			{
				get { return Rectangle.FromLTRB( this.left, this.top, this.right, this.bottom ); }
			}

			public static RECT FromRectangle( Rectangle rect )
			{
				return new RECT( rect );
			}

			/// <summary>
			/// Performs the same conversion from raw numbers: FromXYWH(10, 20, 30, 40) gives right
			/// 40 and bottom 60.
			/// </summary>
			public static RECT FromXYWH( int x, int y, int width, int height )
			{
				return new RECT( x, y, x + width, y + height );
			}
		}

		/// <summary>
		/// X comes before Y, as in the native POINT. MenuItemFromPoint and LBItemFromPt take it by
		/// value, in screen coordinates.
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

			public POINT( Point point ) : this( point.X, point.Y )
			{
			}

			public static POINT FromPoint( Point point )
			{
				return new POINT( point );
			}
		}

		/// <summary>
		/// Width goes in cx and height in cy, the shape UpdateLayeredWindow takes for the layered
		/// window's size.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct SIZE
		{
			public int cx;
			public int cy;

			public static SIZE FromSize( Size size )
			{
				SIZE s;
				s.cx = size.Width;
				s.cy = size.Height;
				return s;
			}
		}

		/// <summary>
		/// Four bytes in native order. AlphaBlend takes the same bytes packed into an int with
		/// BlendOp lowest, so SourceConstantAlpha 255 with AC_SRC_ALPHA packs to 0x01FF0000.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct BLENDFUNCTION
		{
			public byte BlendOp;
			public byte BlendFlags;
			public byte SourceConstantAlpha;
			public byte AlphaFormat;
		}

		/// <summary>
		/// Passed to ImmSetCandidateWindow. dwIndex chooses which candidate window, 0 to 3, and
		/// dwStyle says how ptCurrentPos and rcArea are read.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct CANDIDATEFORM
		{
			public int dwIndex;
			public int dwStyle;
			public POINT ptCurrentPos;
			public RECT rcArea;
		}

		/// <summary>
		/// Fields are in native order with lParam first. The lParam of a WH_CALLWNDPROC hook points
		/// at one, so it can be read with Marshal.PtrToStructure.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct CWPSTRUCT
		{
			public IntPtr lParam;
			public IntPtr wParam;
			public int message;
			public IntPtr hwnd;
		}

		/// <summary>
		/// dwSize must hold the struct's own size before DrawThemeTextEx reads it, and dwFlags
		/// (DTT_FLAGS) says which of the other fields count.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct DTTOPTS
		{
			public int dwSize;
			public int dwFlags;
			public uint crText;
			public uint crBorder;
			public uint crShadow;
			public int iTextShadowType;
			public POINT ptShadowOffset;
			public int iBorderSize;
			public int iFontPropId;
			public int iColorPropId;
			public int iStateId;
			/// <summary>
			/// A bool field marshals by default as a four byte Win32 BOOL, which keeps the fields
			/// after it at their native offsets.
			/// </summary>
			public bool fApplyOverlay;
			public int iGlowSize;
			public IntPtr pfnDrawTextCallback;
			public IntPtr lParam;

			public DTTOPTS( int dwSize, int dwFlags, uint crText, uint crBorder, uint crShadow,
				int iTextShadowType, POINT ptShadowOffset, int iBorderSize, int iFontPropId, int iColorPropId,
				int iStateId, bool fApplyOverlay, int iGlowSize, int pfnDrawTextCallback, IntPtr lParam )
			{
				this.dwSize					= dwSize;
				this.dwFlags				= dwFlags;
				this.crText					= crText;
				this.crBorder				= crBorder;
				this.crShadow				= crShadow;
				this.iTextShadowType		= iTextShadowType;
				this.ptShadowOffset			= ptShadowOffset;
				this.iBorderSize			= iBorderSize;
				this.iFontPropId			= iFontPropId;
				this.iColorPropId			= iColorPropId;
				this.iStateId				= iStateId;
				this.fApplyOverlay			= fApplyOverlay;
				this.iGlowSize				= iGlowSize;
				// The callback arrives as an int and is widened to a pointer, so this constructor
				// can pass only values that fit in 32 bits, such as zero for no callback.
				this.pfnDrawTextCallback	= new IntPtr( pfnDrawTextCallback );
				this.lParam					= lParam;
			}
		}

		/// <summary>
		/// Filled by the window in answer to IMR_QUERYCHARPOSITION. pt is the screen position of
		/// character dwCharPos, cLineHeight is its line height and rcDocument is the editing area.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct IMECHARPOSITION
		{
			public int dwSize;
			public int dwCharPos;
			public POINT pt;
			public uint cLineHeight;
			public RECT rcDocument;
		}

		/// <summary>
		/// A class rather than a struct, so ImmSetCompositionFont receives it by reference through
		/// [In]. Its fields follow the native LOGFONT order.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		internal class LOGFONT
		{
			public int lfHeight;
			public int lfWidth;
			public int lfEscapement;
			public int lfOrientation;
			public int lfWeight;
			public byte lfItalic;
			public byte lfUnderline;
			public byte lfStrikeOut;
			public byte lfCharSet;
			public byte lfOutPrecision;
			public byte lfClipPrecision;
			public byte lfQuality;
			public byte lfPitchAndFamily;
			/// <summary>
			/// The face name is marshalled into a fixed inline buffer of 32 characters, so a longer
			/// name is cut to fit along with its terminating null.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string lfFaceName = string.Empty;

			public LOGFONT( bool bold )
			{
				// FW_BOLD : FW_NORMAL
				this.lfWeight = bold ? 700 : 400;
			}
		}

		/// <summary>
		/// The order is left, right, top, bottom, as DwmExtendFrameIntoClientArea expects, not the
		/// left, top, right, bottom order of RECT. The constructor takes its arguments in that same
		/// order.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct MARGINS
		{
			public int Left;
			public int Right;
			public int Top;
			public int Bottom;

			public MARGINS( int left, int right, int top, int bottom )
			{
				this.Left	= left;
				this.Right	= right;
				this.Top	= top;
				this.Bottom	= bottom;
			}
		}

		/// <summary>
		/// cbSize must be the struct's size, and fMask (MIM) must name the fields SetMenuInfo
		/// should apply.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct MENUINFO
		{
			public int cbSize;
			public int fMask;
			public int dwStyle;
			public int cyMax;
			public IntPtr hbrBack;
			public int dwContextHelpID;
			public IntPtr dwMenuData;
		}

		/// <summary>
		/// The lParam of WM_GETMINMAXINFO points at one. Changing ptMinTrackSize or ptMaxTrackSize
		/// limits how far the user can size the window.
		/// </summary>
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
		/// A queued native message. pt is the cursor position in screen coordinates when the
		/// message was posted.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct MSG
		{
			public IntPtr hwnd;
			public int message;
			public IntPtr wParam;
			public IntPtr lParam;
			public int time;
			public POINT pt;
		}

		/// <summary>
		/// The lParam of WM_NCCALCSIZE when its wParam is true. On entry rectProposed is the new
		/// window rectangle, and the handler replaces it with the client rectangle.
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
		/// Filled by BeginPaint, where rcPaint is the area to repaint. Each BeginPaint must be
		/// matched by EndPaint on the same window with the same struct.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct PAINTSTRUCT
		{
			public IntPtr hdc;
			public bool fErase;
			public RECT rcPaint;
			public bool fRestore;
			public bool fIncUpdate;
			/// <summary>
			/// Reserved bytes of fixed length that make the managed layout as large as the native
			/// one.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public byte[] rgbReserved;
		}

		/// <summary>
		/// Header of a reconversion buffer exchanged through WM_IME_REQUEST. The offsets count
		/// bytes from the start of this struct to text that follows it in the same buffer.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct RECONVERTSTRING
		{
			public int dwSize;
			public int dwVersion;
			public int dwStrLen;
			public int dwStrOffset;
			public int dwCompStrLen;
			public int dwCompStrOffset;
			public int dwTargetStrLen;
			public int dwTargetStrOffset;
		}

		/// <summary>
		/// The lParam of WM_STYLECHANGED points at one, holding the style before and after the
		/// change.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct STYLESTRUCT
		{
			public int styleOld;
			public int styleNew;
		}

		/// <summary>
		/// A class so that GetTextMetrics can fill it in place through [In, Out]. With CharSet.Auto
		/// the char fields marshal as Unicode on NT systems.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		internal class TextMetric
		{
			public int tmHeight;
			public int tmAscent;
			public int tmDescent;
			public int tmInternalLeading;
			public int tmExternalLeading;
			public int tmAveCharWidth;
			public int tmMaxCharWidth;
			public int tmWeight;
			public int tmOverhang;
			public int tmDigitizedAspectX;
			public int tmDigitizedAspectY;
			public char tmFirstChar;
			public char tmLastChar;
			public char tmDefaultChar;
			public char tmBreakChar;
			public byte tmItalic;
			public byte tmUnderlined;
			public byte tmStruckOut;
			public byte tmPitchAndFamily;
			public byte tmCharSet;
		}

		/// <summary>
		/// rcExclude is a screen area that TrackPopupMenuEx keeps the menu from covering. cbSize
		/// must be set to the struct's size.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct TPMPARAMS
		{
			public int cbSize;
			public RECT rcExclude;
		}

		/// <summary>
		/// cbSize must be set to the struct's size before GetWindowInfo fills the rest.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct WINDOWINFO
		{
			public int cbSize;
			public RECT rcWindow;
			public RECT rcClient;
			public int dwStyle;
			public int dwExStyle;
			public int dwWindowStatus;
			public uint cxWindowBorders;
			public uint cyWindowBorders;
			public ushort atomWindowType;
			public ushort wCreatorVersion;
		}

		/// <summary>
		/// The lParam of WM_WINDOWPOSCHANGING and WM_WINDOWPOSCHANGED. During WM_WINDOWPOSCHANGING
		/// a handler can change x, y, cx, cy or flags to alter the move that follows.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct WINDOWPOS
		{
			public IntPtr hwnd;
			public IntPtr hwndInsertAfter;
			public int x;
			public int y;
			public int cx;
			public int cy;
			public int flags;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct BITMAPINFOHEADER
		{
			public int biSize;
			public int biWidth;
			public int biHeight;
			public short biPlanes;
			public short biBitCount;
			public int biCompression;
			public int biSizeImage;
			public int biXPelsPerMeter;
			public int biYPelsPerMeter;
			public int biClrUsed;
			public int biClrImportant;
		}

		#endregion // Structures

		#region Delegates

		/// <summary>
		/// Signature of a hook procedure. The delegate handed to SetWindowsHookEx must stay
		/// referenced from managed code until the hook is removed, or the garbage collector can
		/// free it while native code still calls it.
		/// </summary>
		internal delegate IntPtr HookProc( int nCode, IntPtr wParam, IntPtr lParam );

		#endregion // Delegates

		#region user32

		/// <summary>
		/// Grows a client rectangle in place into the window rectangle that the given style, menu
		/// and extended style need around it.
		/// </summary>
		[DllImport("user32", EntryPoint = "AdjustWindowRectEx")]
		internal static extern bool AdjustWindowRectEx( ref RECT lpRect, WindowStyle dwStyle, bool bMenu, WindowStyleEx dwExStyle );

		/// <summary>
		/// Takes the styles as plain ints and casts them to the typed enums, so bits outside the
		/// listed members still pass through.
		/// </summary>
		internal static bool AdjustWindowRectExApi( ref RECT lpRect, int dwStyle, bool bMenu, int dwExStyle )
		{
			return AdjustWindowRectEx( ref lpRect, (WindowStyle)dwStyle, bMenu, (WindowStyleEx)dwExStyle );
		}

		[DllImport("user32", EntryPoint = "AnimateWindow")]
		private static extern bool AnimateWindow( IntPtr hWnd, int dwTime, AnimateWindowFlags dwFlags );

		internal static bool AnimateWindowApi( IntPtr hWnd, int dwTime, AnimateWindowFlags dwFlags )
		{
			return AnimateWindow( hWnd, dwTime, dwFlags );
		}

		[DllImport("user32")]
		internal static extern IntPtr BeginPaint( IntPtr hWnd, out PAINTSTRUCT lpPaint );

		[DllImport("user32")]
		internal static extern bool EndPaint( IntPtr hWnd, ref PAINTSTRUCT lpPaint );

		/// <summary>
		/// A hook procedure passes each event on through this call, giving it the handle
		/// SetWindowsHookEx returned, so that other hooks still see it.
		/// </summary>
		[DllImport("user32")]
		internal static extern IntPtr CallNextHookEx( IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam );

		internal static IntPtr CallNextHookExApi( IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam )
		{
			return CallNextHookEx( hhk, nCode, wParam, lParam );
		}

		/// <summary>
		/// With a zero hMod and the id of the calling thread, as GetCurrentThreadIdApi returns it,
		/// the hook covers only that thread's windows.
		/// </summary>
		[DllImport("user32")]
		internal static extern IntPtr SetWindowsHookEx( int idHook, HookProc lpfn, IntPtr hMod, int dwThreadId );

		internal static IntPtr SetWindowsHookExApi( int idHook, HookProc lpfn, IntPtr hMod, int dwThreadId )
		{
			return SetWindowsHookEx( idHook, lpfn, hMod, dwThreadId );
		}

		/// <summary>
		/// Removes a hook installed by SetWindowsHookEx. Only after this may the HookProc delegate
		/// be released.
		/// </summary>
		[DllImport("user32")]
		internal static extern bool UnhookWindowsHookEx( IntPtr hhk );

		internal static bool UnhookWindowsHookExApi( IntPtr hhk )
		{
			return UnhookWindowsHookEx( hhk );
		}

		#region Caret

		/// <summary>
		/// A thread has at most one caret. CreateCaret replaces any existing caret and starts the
		/// new one hidden, so ShowCaret has to follow it.
		/// </summary>
		[DllImport("user32")]
		private static extern bool CreateCaret( IntPtr hWnd, IntPtr hBitmap, int nWidth, int nHeight );

		[DllImport("user32")]
		private static extern bool DestroyCaret( );

		[DllImport("user32")]
		private static extern bool HideCaret( IntPtr hWnd );

		[DllImport("user32")]
		private static extern bool SetCaretPos( int x, int y );

		[DllImport("user32")]
		private static extern bool ShowCaret( IntPtr hWnd );

		/// <summary>
		/// No bitmap is passed, so the caret is a solid block of width by height pixels. A zero
		/// width or height uses the system border size instead.
		/// </summary>
		internal static bool CreateCaretApi( IntPtr hWnd, int width, int height )
		{
			return CreateCaret( hWnd, IntPtr.Zero, width, height );
		}

		internal static bool DestroyCaretApi( )
		{
			return DestroyCaret( );
		}

		internal static bool HideCaretApi( IntPtr hWnd )
		{
			return HideCaret( hWnd );
		}

		/// <summary>
		/// x and y are client coordinates of the window that owns the caret.
		/// </summary>
		internal static bool SetCaretPosApi( int x, int y )
		{
			return SetCaretPos( x, y );
		}

		internal static bool ShowCaretApi( IntPtr hWnd )
		{
			return ShowCaret( hWnd );
		}

		/// <summary>
		/// The time in milliseconds between caret blinks; 0 or less when the caret does not blink.
		/// </summary>
		internal static int CaretBlinkTime
		{
			get { return SystemInformation.CaretBlinkTime; }
		}

		#endregion // Caret

		#region Device contexts

		/// <summary>
		/// Each DC from GetDC, GetDCEx or GetWindowDC must be returned with ReleaseDC on the same
		/// window handle.
		/// </summary>
		[DllImport("user32")]
		internal static extern IntPtr GetDC( IntPtr hWnd );

		[DllImport("user32")]
		internal static extern IntPtr GetDCEx( IntPtr hWnd, IntPtr hrgnClip, uint flags );

		/// <summary>
		/// GetDC of the desktop window handle gives a DC covering the whole screen.
		/// </summary>
		[DllImport("user32")]
		internal static extern IntPtr GetDesktopWindow( );

		[DllImport("user32")]
		internal static extern IntPtr GetWindowDC( IntPtr hWnd );

		[DllImport("user32")]
		internal static extern int ReleaseDC( IntPtr hWnd, IntPtr hDC );

		#endregion // Device contexts

		#region Menus

		/// <summary>
		/// Returns the previous state of the item, or -1 if the item does not exist.
		/// </summary>
		[DllImport("user32", EntryPoint = "EnableMenuItem")]
		private static extern int EnableMenuItem( IntPtr hMenu, int uIDEnableItem, int uEnable );

		[DllImport("user32", EntryPoint = "GetMenu")]
		private static extern IntPtr GetMenu( IntPtr hWnd );

		[DllImport("user32")]
		internal static extern int GetMenuItemCount( IntPtr hMenu );

		[DllImport("user32")]
		internal static extern bool GetMenuItemRect( IntPtr hWnd, IntPtr hMenu, int uItem, ref RECT lprcItem );

		[DllImport("user32", EntryPoint = "GetMenuState")]
		private static extern uint GetMenuState( IntPtr hMenu, uint uId, uint uFlags );

		[DllImport("user32", EntryPoint = "GetMenuString", CharSet = CharSet.Auto)]
		private static extern int GetMenuString( IntPtr hMenu, uint uIDItem, StringBuilder lpString, int nMaxCount, uint uFlag );

		/// <summary>
		/// With bRevert false, returns the window's own copy of the system menu, which may be
		/// changed. With true, resets that copy to the default menu.
		/// </summary>
		[DllImport("user32", EntryPoint = "GetSystemMenu")]
		private static extern IntPtr GetSystemMenu( IntPtr hWnd, bool bRevert );

		[DllImport("user32")]
		internal static extern int MenuItemFromPoint( IntPtr hWnd, IntPtr hMenu, POINT ptScreen );

		[DllImport("user32", EntryPoint = "RemoveMenu")]
		private static extern bool RemoveMenu( IntPtr hMenu, uint uPosition, uint uFlags );

		[DllImport("user32", EntryPoint = "SetMenu")]
		private static extern bool SetMenu( IntPtr hWnd, IntPtr hMenu );

		[DllImport("user32")]
		internal static extern bool SetMenuInfo( IntPtr hmenu, ref MENUINFO lpcmi );

		/// <summary>
		/// With TPM_RETURNCMD in fuFlags, returns the chosen command id instead of posting it, and
		/// returns zero when the menu is dismissed.
		/// </summary>
		[DllImport("user32", EntryPoint = "TrackPopupMenuEx")]
		private static extern uint TrackPopupMenuEx( IntPtr hmenu, uint fuFlags, int x, int y, IntPtr hwnd, IntPtr lptpm );

		internal static int EnableMenuItemApi( IntPtr hMenu, int uIDEnableItem, int uEnable )
		{
			return EnableMenuItem( hMenu, uIDEnableItem, uEnable );
		}

		internal static IntPtr GetMenuApi( IntPtr hWnd )
		{
			return GetMenu( hWnd );
		}

		internal static uint GetMenuStateApi( IntPtr hMenu, uint uId, uint uFlags )
		{
			return GetMenuState( hMenu, uId, uFlags );
		}

		/// <summary>
		/// The StringBuilder is taken by reference only by this wrapper. The native call writes
		/// into its buffer, whose capacity must be at least nMaxCount.
		/// </summary>
		internal static int GetMenuStringApi( IntPtr hMenu, uint uIDItem, ref StringBuilder lpString, int nMaxCount, uint uFlag )
		{
			return GetMenuString( hMenu, uIDItem, lpString, nMaxCount, uFlag );
		}

		internal static IntPtr GetSystemMenuApi( IntPtr hWnd, bool bRevert )
		{
			return GetSystemMenu( hWnd, bRevert );
		}

		internal static bool RemoveMenuApi( IntPtr hMenu, uint uPosition, uint uFlags )
		{
			return RemoveMenu( hMenu, uPosition, uFlags );
		}

		internal static bool SetMenuApi( IntPtr hWnd, IntPtr hMenu )
		{
			return SetMenu( hWnd, hMenu );
		}

		internal static uint TrackPopupMenuExApi( IntPtr hmenu, uint fuFlags, int x, int y, IntPtr hwnd, IntPtr lptpm )
		{
			return TrackPopupMenuEx( hmenu, fuFlags, x, y, hwnd, lptpm );
		}

		#endregion // Menus

		#region Messages

		/// <summary>
		/// The HandleRef keeps the object that owns the handle reachable until the call returns.
		/// PostMessage queues the message and returns at once, unlike SendMessage.
		/// </summary>
		[DllImport("user32", EntryPoint = "PostMessage", CharSet = CharSet.Auto)]
		private static extern bool PostMessage( HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam );

		/// <summary>
		/// Returns the same id for the same string across processes, in the range 0xC000 to 0xFFFF.
		/// </summary>
		[DllImport("user32", CharSet = CharSet.Auto)]
		internal static extern int RegisterWindowMessage( string lpString );

		[DllImport("user32", CharSet = CharSet.Auto)]
		internal static extern IntPtr SendMessage( IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam );

		internal static bool PostMessageApi( HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam )
		{
			return PostMessage( hWnd, msg, wParam, lParam );
		}

		internal static IntPtr SendMessageApi( IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam )
		{
			return SendMessage( hWnd, msg, wParam, lParam );
		}

		/// <summary>
		/// Encodes a size as the lParam of a WM_SIZE message (width in the low word, height in the high word).
		/// </summary>
		internal static IntPtr EncodeSize( Size size )
		{
			// Width goes in the low word and height in the high word. For 300 by 200: 200 << 16 is
			// 13107200, OR 300 gives 13107500. Only the width is masked to 16 bits, so a negative
			// height gives a negative value.
			return new IntPtr( ( size.Height << 16 ) | ( size.Width & 0xFFFF ) );
		}

		#endregion // Messages

		#region Windows

		[DllImport("user32", EntryPoint = "GetAncestor")]
		private static extern IntPtr GetAncestor( IntPtr hWnd, int gaFlags );

		/// <summary>
		/// Writes at most nMaxCount characters, including the terminating null, and returns the
		/// length copied.
		/// </summary>
		[DllImport("user32", CharSet = CharSet.Auto)]
		internal static extern int GetClassName( IntPtr hWnd, StringBuilder lpClassName, int nMaxCount );

		[DllImport("user32", EntryPoint = "GetForegroundWindow")]
		private static extern IntPtr GetForegroundWindow( );

		[DllImport("user32", EntryPoint = "GetParent")]
		private static extern IntPtr GetParent( IntPtr hWnd );

		[DllImport("user32", EntryPoint = "GetWindow")]
		private static extern IntPtr GetWindow( IntPtr hWnd, int uCmd );

		[DllImport("user32")]
		internal static extern bool GetWindowInfo( IntPtr hwnd, ref WINDOWINFO pwi );

		/// <summary>
		/// The result is in screen coordinates and includes the non-client area.
		/// </summary>
		[DllImport("user32")]
		internal static extern bool GetWindowRect( IntPtr hWnd, ref RECT lpRect );

		/// <summary>
		/// An lpRect of IntPtr.Zero invalidates the whole client area.
		/// </summary>
		[DllImport("user32")]
		internal static extern bool InvalidateRect( IntPtr hWnd, IntPtr lpRect, bool bErase );

		[DllImport("user32")]
		internal static extern bool IsWindow( IntPtr hWnd );

		/// <summary>
		/// Two entry points for one function. The IntPtr overload takes zero to redraw the whole
		/// window, and the ref RECT overload redraws a part of it.
		/// </summary>
		[DllImport("user32", EntryPoint = "RedrawWindow")]
		private static extern bool RedrawWindow( IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, uint flags );

		[DllImport("user32", EntryPoint = "RedrawWindow")]
		private static extern bool RedrawWindow( IntPtr hWnd, ref RECT lprcUpdate, IntPtr hrgnUpdate, uint flags );

		[DllImport("user32", EntryPoint = "ScrollWindowEx")]
		private static extern int ScrollWindowEx( IntPtr hWnd, int dx, int dy, ref RECT prcScroll, ref RECT prcClip, IntPtr hrgnUpdate, ref RECT prcUpdate, int flags );

		[DllImport("user32", EntryPoint = "SetCapture")]
		private static extern IntPtr SetCapture( IntPtr hWnd );

		[DllImport("user32", EntryPoint = "SetFocus")]
		private static extern IntPtr SetFocus( IntPtr hWnd );

		[DllImport("user32", EntryPoint = "SetForegroundWindow")]
		private static extern bool SetForegroundWindow( IntPtr hWnd );

		[DllImport("user32", EntryPoint = "SetWindowPos")]
		private static extern bool SetWindowPosNative( IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int uFlags );

		[DllImport("user32", EntryPoint = "ShowWindow")]
		private static extern bool ShowWindowNative( IntPtr hWnd, int nCmdShow );

		[DllImport("user32")]
		internal static extern bool UpdateLayeredWindow( IntPtr hwnd, IntPtr hdcDst, ref POINT pptDst, ref SIZE psize,
			IntPtr hdcSrc, ref POINT pptSrc, int crKey, ref BLENDFUNCTION pblend, int dwFlags );

		/// <summary>
		/// user32 of a 32 bit process exports only GetWindowLong and SetWindowLong, and
		/// GetWindowLongPtr is a macro there. The GetWindowLong and SetWindowLong methods below
		/// pick between these pairs by pointer size.
		/// </summary>
		[DllImport("user32", EntryPoint = "GetWindowLong")]
		private static extern int GetWindowLong32( IntPtr hWnd, int nIndex );

		[DllImport("user32", EntryPoint = "GetWindowLongPtr")]
		private static extern IntPtr GetWindowLongPtr64( IntPtr hWnd, int nIndex );

		[DllImport("user32", EntryPoint = "SetWindowLong")]
		private static extern int SetWindowLong32( IntPtr hWnd, int nIndex, int dwNewLong );

		[DllImport("user32", EntryPoint = "SetWindowLongPtr")]
		private static extern IntPtr SetWindowLongPtr64( IntPtr hWnd, int nIndex, IntPtr dwNewLong );

		/// <summary>
		/// Returns the ancestor of a window. Without user32 (Mono) the parent (GA_PARENT) or top level
		/// control (GA_ROOT) of the managed control is returned; a top level window has no parent there.
		/// </summary>
		internal static IntPtr GetAncestorApi( IntPtr hWnd, int gaFlags )
		{
			try
			{
				// A load failure of user32 or of its GetAncestor entry point is a
				// TypeLoadException, so both fall through to the managed path.
				return GetAncestor( hWnd, gaFlags );
			}
			catch ( TypeLoadException )
			{
				// The handle is resolved to its managed control, so a window not created by
				// Windows Forms gives null and the result is IntPtr.Zero.
				Control control = Control.FromHandle( hWnd );
				Control ancestor = null;

				// Only GA_PARENT and GA_ROOT are answered. Any other flag leaves ancestor null and
				// returns IntPtr.Zero.
				if ( control != null && gaFlags == GA_PARENT )
					ancestor = control.Parent;
				else if ( control != null && gaFlags == GA_ROOT )
					ancestor = control.TopLevelControl;

				// Reading Control.Handle creates the handle if the ancestor does not have one yet.
				return ancestor != null ? ancestor.Handle : IntPtr.Zero;
			}
		}

		internal static IntPtr GetForegroundWindowApi( )
		{
			return GetForegroundWindow( );
		}

		internal static IntPtr GetParentApi( IntPtr hWnd )
		{
			return GetParent( hWnd );
		}

		internal static IntPtr GetWindowApi( IntPtr hWnd, int uCmd )
		{
			return GetWindow( hWnd, uCmd );
		}

		internal static IntPtr GetWindowLong( IntPtr hWnd, int nIndex )
		{
			// A pointer size of 4 means a 32 bit process. The int result is widened to IntPtr
			// there, keeping its sign.
			if ( IntPtr.Size == 4 )
				return new IntPtr( GetWindowLong32( hWnd, nIndex ) );

			return GetWindowLongPtr64( hWnd, nIndex );
		}

		internal static IntPtr GetWindowLong( IntPtr hWnd, GWLI nIndex )
		{
			return GetWindowLong( hWnd, (int)nIndex );
		}

		internal static IntPtr SetWindowLong( IntPtr hWnd, int nIndex, IntPtr dwNewLong )
		{
			// In a 32 bit process the value is narrowed with ToInt32, and the previous value comes
			// back widened.
			if ( IntPtr.Size == 4 )
				return new IntPtr( SetWindowLong32( hWnd, nIndex, dwNewLong.ToInt32() ) );

			return SetWindowLongPtr64( hWnd, nIndex, dwNewLong );
		}

		internal static IntPtr SetWindowLong( IntPtr hWnd, GWLI nIndex, IntPtr dwNewLong )
		{
			return SetWindowLong( hWnd, (int)nIndex, dwNewLong );
		}

		internal static WindowStyle GetWindowStyle( IntPtr hWnd )
		{
			// The pointer-sized value is cut to its low 32 bits, which is where style bits live.
			return (WindowStyle)(int)GetWindowLong( hWnd, GWL_STYLE ).ToInt64();
		}

		/// <summary>
		/// Sets and clears bits of the style of a window and returns the style it had before.
		/// </summary>
		internal static WindowStyle UpdateWindowStyle( IntPtr hWnd, WindowStyle bitsToAdd, WindowStyle bitsToRemove )
		{
			WindowStyle oldStyle = GetWindowStyle( hWnd );
			// Removal is applied after addition, so a bit named in both is cleared. For example,
			// old WS_BORDER | WS_VISIBLE, adding WS_VSCROLL and removing WS_BORDER gives
			// WS_VISIBLE | WS_VSCROLL.
			WindowStyle newStyle = ( oldStyle | bitsToAdd ) & ~bitsToRemove;

			// The style is written only when it changes, so a no-op call sends nothing to the
			// window.
			if ( newStyle != oldStyle )
				SetWindowLong( hWnd, GWL_STYLE, new IntPtr( (int)newStyle ) );

			// Returns the style from before the change, so the caller can restore it later by
			// passing it back in.
			return oldStyle;
		}

		/// <summary>
		/// Sets and clears bits of the extended style of a window and returns the extended style it had before.
		/// </summary>
		internal static WindowStyleEx UpdateWindowStyleEx( IntPtr hWnd, WindowStyleEx bitsToAdd, WindowStyleEx bitsToRemove )
		{
			// Works the same way as UpdateWindowStyle, on GWL_EXSTYLE.
			WindowStyleEx oldStyle = (WindowStyleEx)(int)GetWindowLong( hWnd, GWL_EXSTYLE ).ToInt64();
			WindowStyleEx newStyle = ( oldStyle | bitsToAdd ) & ~bitsToRemove;

			if ( newStyle != oldStyle )
				SetWindowLong( hWnd, GWL_EXSTYLE, new IntPtr( (int)newStyle ) );

			return oldStyle;
		}

		/// <summary>
		/// Returns the window state of a form from the style bits of its window.
		/// </summary>
		internal static FormWindowState GetWindowState( Form form )
		{
			if ( form == null )
				return FormWindowState.Normal;

			// Without a handle there are no style bits to read, so the form's own WindowState
			// property is returned.
			if ( ! form.IsHandleCreated )
				return form.WindowState;

			// Reading the window's style bits reflects the state the window is actually in, even
			// during a change Windows Forms has not yet seen.
			int style = (int)GetWindowLong( form.Handle, GWL_STYLE ).ToInt64();

			// Minimized is tested first, so a style with both bits set reads as minimized.
			if ( ( style & WS_MINIMIZE ) != 0 )
				return FormWindowState.Minimized;

			if ( ( style & WS_MAXIMIZE ) != 0 )
				return FormWindowState.Maximized;

			return FormWindowState.Normal;
		}

		internal static bool AreBitsPresent( IntPtr value, int bits )
		{
			// Every bit must be set. A value of 0x13 holds bits 0x03 but not 0x05, because 0x13 &
			// 0x05 is 0x01. Bits of zero always give true.
			return ( value.ToInt64() & bits ) == bits;
		}

		internal static IntPtr RemoveBits( IntPtr value, int bits )
		{
			// Clears the bits in a 64 bit copy. Removing 0x00C00000 from 0x00C80000 leaves
			// 0x00080000.
			return new IntPtr( value.ToInt64() & ~(long)bits );
		}

		internal static bool RedrawWindowApi( IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, uint flags )
		{
			return RedrawWindow( hWnd, lprcUpdate, hrgnUpdate, flags );
		}

		internal static bool RedrawWindowApi( IntPtr hWnd, ref RECT lprcUpdate, IntPtr hrgnUpdate, uint flags )
		{
			return RedrawWindow( hWnd, ref lprcUpdate, hrgnUpdate, flags );
		}

		internal static int ScrollWindowExApi( IntPtr hWnd, int dx, int dy, ref RECT prcScroll, ref RECT prcClip, IntPtr hrgnUpdate, ref RECT prcUpdate, int flags )
		{
			return ScrollWindowEx( hWnd, dx, dy, ref prcScroll, ref prcClip, hrgnUpdate, ref prcUpdate, flags );
		}

		internal static IntPtr SetCaptureApi( IntPtr hWnd )
		{
			return SetCapture( hWnd );
		}

		internal static IntPtr SetFocusApi( IntPtr hWnd )
		{
			return SetFocus( hWnd );
		}

		internal static bool SetForegroundWindowApi( IntPtr hWnd )
		{
			return SetForegroundWindow( hWnd );
		}

		/// <summary>
		/// Changes the size, position and z-order of a window. Without user32 (Mono) the managed control
		/// of the handle is moved, sized, made top most and shown instead.
		/// </summary>
		internal static bool SetWindowPos( IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int uFlags )
		{
			try
			{
				// When user32 itself cannot be loaded, the handle's managed control is changed
				// instead.
				return SetWindowPosNative( hWnd, hWndInsertAfter, x, y, cx, cy, uFlags );
			}
			catch ( DllNotFoundException )
			{
				Control control = Control.FromHandle( hWnd );

				// A handle with no managed control cannot be changed, so the result is false, as
				// if the native call had failed.
				if ( control == null )
					return false;

				// The flag tests mirror the native call: position and size are applied only when
				// their SWP_NO flag is absent.
				if ( ( uFlags & SWP_NOMOVE ) == 0 )
					control.Location = new Point( x, y );

				if ( ( uFlags & SWP_NOSIZE ) == 0 )
					control.Size = new Size( cx, cy );

				Form form = control as Form;

				// Only a Form has TopMost, and it is set only when z-order is not suppressed and
				// the insert-after handle is one of the two top most values.
				if ( form != null && ( uFlags & SWP_NOZORDER ) == 0 &&
					( hWndInsertAfter == HWND_TOPMOST || hWndInsertAfter == HWND_NOTOPMOST ) )
					form.TopMost = hWndInsertAfter == HWND_TOPMOST;

				// SWP_SHOWWINDOW is checked first, so if both show and hide flags are given the
				// control is shown.
				if ( ( uFlags & SWP_SHOWWINDOW ) != 0 )
					control.Visible = true;
				else if ( ( uFlags & SWP_HIDEWINDOW ) != 0 )
					control.Visible = false;

				// The fallback reports success once the control has been changed.
				return true;
			}
		}

		internal static bool SetWindowPosApi( IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int uFlags )
		{
			return SetWindowPos( hWnd, hWndInsertAfter, x, y, cx, cy, uFlags );
		}

		/// <summary>
		/// Shows or hides a window. Without user32 (Mono) the managed control of the handle is shown or hidden.
		/// </summary>
		internal static bool ShowWindow( IntPtr hWnd, int nCmdShow )
		{
			try
			{
				return ShowWindowNative( hWnd, nCmdShow );
			}
			catch ( TypeLoadException )
			{
				Control control = Control.FromHandle( hWnd );

				if ( control == null )
					return false;

				// The native ShowWindow returns whether the window was visible before the call, so
				// the fallback records that state to return at the end.
				bool wasVisible = control.Visible;

				// SW_SHOWNOACTIVATE and SW_SHOWNA leave the focus where it is (a drag indicator is shown while
				// the grid holds the mouse capture); Mono focuses a form it shows unless the form is disabled.
				bool keepFocus = control is Form && ( (int)ShowWindowEnum.ShowNoActivate == nCmdShow || (int)ShowWindowCommand.SW_SHOWNA == nCmdShow );
				// The previous Enabled value is kept so that the temporary disabling below can be
				// undone exactly.
				bool enabled = control.Enabled;
				if ( keepFocus )
					control.Enabled = false;

				// Any command other than SW_HIDE makes the control visible, including commands
				// that would minimize or maximize it natively.
				control.Visible = nCmdShow != SW_HIDE;

				// Enabled is restored only after the control has been shown, so the show happens
				// while the form is disabled and cannot take the focus.
				if ( keepFocus )
					control.Enabled = enabled;

				return wasVisible;
			}
		}

		internal static bool ShowWindow( IntPtr hWnd, ShowWindowEnum nCmdShow )
		{
			return ShowWindow( hWnd, (int)nCmdShow );
		}

		/// <summary>
		/// Makes a window top most (or no longer top most) without moving or sizing it.
		/// </summary>
		internal static void MakeTopMost( Control control, bool topMost, bool activate )
		{
			if ( control == null || ! control.IsHandleCreated )
				return;

			// Position and size are suppressed, so the zeros passed below are ignored and only the
			// z-order changes.
			int flags = SWP_NOMOVE | SWP_NOSIZE;

			// Without SWP_NOACTIVATE the window is activated as it is moved in the z-order.
			if ( ! activate )
				flags |= SWP_NOACTIVATE;

			// Goes through SetWindowPos, so the managed fallback applies here too and sets
			// Form.TopMost instead.
			SetWindowPos( control.Handle, topMost ? HWND_TOPMOST : HWND_NOTOPMOST, 0, 0, 0, 0, flags );
		}

		/// <summary>
		/// The offset from the cursor position at which a tool tip is shown: below the part of the
		/// cursor that lies under its hot spot.
		/// </summary>
		internal static Point ToolTipOffset
		{
			get
			{
				// Uses the system cursor size. For a cursor 32 pixels high with its hot spot at Y
				// 0 the offset is 32, and with the hot spot at Y 16 it is 16.
				int height = SystemInformation.CursorSize.Height;
				Cursor cursor = Cursor.Current;

				// With no current cursor the full cursor height is used.
				if ( cursor != null )
					height -= cursor.HotSpot.Y;

				return new Point( 0, height );
			}
		}

		#endregion // Windows

		#region Keyboard and resources

		[DllImport("user32", CharSet = CharSet.Auto)]
		internal static extern uint MapVirtualKey( uint uCode, uint uMapType );

		/// <summary>
		/// lParam has the layout of a WM_KEYDOWN lParam, with the scan code in bits 16 to 23.
		/// </summary>
		[DllImport("user32", CharSet = CharSet.Auto)]
		internal static extern int GetKeyNameText( int lParam, StringBuilder lpString, int nSize );

		/// <summary>
		/// Returns the number of characters copied, without the null, and zero when the id has no
		/// string.
		/// </summary>
		[DllImport("user32", EntryPoint = "LoadString", CharSet = CharSet.Auto)]
		private static extern int LoadString( IntPtr hInstance, uint uID, StringBuilder lpBuffer, int nBufferMax );

		internal static int LoadStringApi( IntPtr hInstance, uint uID, StringBuilder lpBuffer, int nBufferMax )
		{
			return LoadString( hInstance, uID, lpBuffer, nBufferMax );
		}

		#endregion // Keyboard and resources

		#endregion // user32

		#region gdi32 / msimg32

		/// <summary>
		/// blendFunction is a BLENDFUNCTION packed into an int, as described above the struct.
		/// </summary>
		[DllImport("msimg32", ExactSpelling = true)]
		internal static extern bool AlphaBlend( IntPtr hdcDest, int xDest, int yDest, int cxDest, int cyDest,
			IntPtr hdcSrc, int xSrc, int ySrc, int cxSrc, int cySrc, int blendFunction );

		[DllImport("gdi32")]
		internal static extern bool BitBlt( IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight,
			IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop );

		internal static bool BitBltApi( IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight,
			IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop )
		{
			return BitBlt( hdcDest, nXDest, nYDest, nWidth, nHeight, hdcSrc, nXSrc, nYSrc, dwRop );
		}

		/// <summary>
		/// Pass a screen or window DC here, not a fresh memory DC, whose default bitmap is
		/// monochrome and would make this bitmap monochrome too.
		/// </summary>
		[DllImport("gdi32")]
		internal static extern IntPtr CreateCompatibleBitmap( IntPtr hdc, int nWidth, int nHeight );

		[DllImport("gdi32")]
		internal static extern IntPtr CreateCompatibleDC( IntPtr hdc );

		[DllImport("gdi32", EntryPoint = "CreateDIBSection")]
		private static extern IntPtr CreateDIBSection( IntPtr hdc, ref BITMAPINFOHEADER pbmi, int iUsage, out IntPtr ppvBits, IntPtr hSection, int dwOffset );

		/// <summary>
		/// Creates a 32 bits per pixel device independent bitmap for the specified dc. A negative height
		/// creates a top-down bitmap. When a graphics object is given, the bitmap takes its resolution.
		/// </summary>
		internal static IntPtr CreateDibSection( IntPtr hdc, int width, int height, Graphics graphics )
		{
			BITMAPINFOHEADER header = new BITMAPINFOHEADER();
			// biSize must hold the header's own size, which tells CreateDIBSection which header
			// version it is reading.
			header.biSize			= Marshal.SizeOf( typeof( BITMAPINFOHEADER ) );
			header.biWidth			= width;
			header.biHeight			= height;
			header.biPlanes			= 1;
			header.biBitCount		= 32;
			header.biCompression	= BI_RGB;

			// Without a graphics object both resolutions stay zero. At 96 dpi each becomes 96 /
			// 0.0254 = 3779.5, which is truncated to 3779.
			if ( graphics != null )
			{
				// dots per inch to pixels per meter
				header.biXPelsPerMeter = (int)( graphics.DpiX / 0.0254f );
				header.biYPelsPerMeter = (int)( graphics.DpiY / 0.0254f );
			}

			IntPtr bits;
			// The pixel pointer is dropped, so the pixels can be reached only by selecting the
			// bitmap into a DC. The caller frees the bitmap with DeleteObject.
			return CreateDIBSection( hdc, ref header, DIB_RGB_COLORS, out bits, IntPtr.Zero, 0 );
		}

		/// <summary>
		/// DeleteDC is for DCs from CreateCompatibleDC, while DCs from GetDC go back through
		/// ReleaseDC. DeleteObject must not be given an object still selected into a DC.
		/// </summary>
		[DllImport("gdi32")]
		internal static extern bool DeleteDC( IntPtr hdc );

		[DllImport("gdi32")]
		internal static extern bool DeleteObject( IntPtr hObject );

		[DllImport("gdi32")]
		internal static extern int GetDeviceCaps( IntPtr hdc, int nIndex );

		/// <summary>
		/// Returns the region's complexity and writes its bounding rectangle to lprc.
		/// </summary>
		[DllImport("gdi32")]
		internal static extern int GetRgnBox( IntPtr hrgn, ref RECT lprc );

		[DllImport("gdi32")]
		internal static extern IntPtr GetStockObject( int fnObject );

		[DllImport("gdi32", CharSet = CharSet.Auto)]
		internal static extern bool GetTextMetrics( HandleRef hdc, [In, Out] TextMetric lptm );

		[DllImport("gdi32")]
		internal static extern int IntersectClipRect( IntPtr hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect );

		[DllImport("gdi32", EntryPoint = "SelectClipRgn")]
		private static extern int SelectClipRgn( IntPtr hdc, IntPtr hrgn );

		/// <summary>
		/// A zero region removes the clipping. The region is copied into the DC, so the caller
		/// still owns and deletes it.
		/// </summary>
		internal static int SelectClipRgnApi( IntPtr hdc, IntPtr hrgn )
		{
			return SelectClipRgn( hdc, hrgn );
		}

		/// <summary>
		/// Returns the object that was selected before. It should be selected back before the new
		/// object is deleted.
		/// </summary>
		[DllImport("gdi32")]
		internal static extern IntPtr SelectObject( IntPtr hdc, IntPtr hgdiobj );

		[DllImport("gdi32")]
		internal static extern IntPtr SelectObject( HandleRef hdc, HandleRef hgdiobj );

		/// <summary>
		/// Writes the previous viewport origin into lpPoint, so the caller can restore it later.
		/// </summary>
		[DllImport("gdi32")]
		internal static extern bool SetViewportOrgEx( IntPtr hdc, int x, int y, ref POINT lpPoint );

		#endregion // gdi32 / msimg32

		#region comctl32

		/// <summary>
		/// Returns the index of the list box item at a screen point, or -1 when no item is there.
		/// </summary>
		[DllImport("comctl32")]
		internal static extern int LBItemFromPt( IntPtr hLB, POINT pt, bool bAutoScroll );

		#endregion // comctl32

		#region kernel32 / winmm

		[DllImport("kernel32", EntryPoint = "GetCurrentThreadId")]
		private static extern int GetCurrentThreadId( );

		[DllImport("kernel32", EntryPoint = "LoadLibrary", CharSet = CharSet.Auto)]
		private static extern IntPtr LoadLibrary( string lpFileName );

		/// <summary>
		/// The native thread id, which differs from the managed thread id and is what
		/// SetWindowsHookEx needs for a thread hook.
		/// </summary>
		internal static int GetCurrentThreadIdApi( )
		{
			return GetCurrentThreadId( );
		}

		internal static IntPtr LoadLibraryApi( string lpFileName )
		{
			return LoadLibrary( lpFileName );
		}

		[DllImport("winmm", CharSet = CharSet.Unicode)]
		internal static extern bool PlaySoundW( StringBuilder pszSound, IntPtr hmod, int fdwSound );

		#endregion // kernel32 / winmm

		#region imm32

		/// <summary>
		/// Called with a null buffer and a zero length, returns the byte count the data needs. This
		/// W version counts UTF-16 bytes, so the character count is half of it.
		/// </summary>
		[DllImport("imm32", EntryPoint = "ImmGetCompositionStringW")]
		internal static extern int ImmGetCompositionString( IntPtr hIMC, int dwIndex, byte[] lpBuf, int dwBufLen );

		/// <summary>
		/// Each context from ImmGetContext must be given back with ImmReleaseContext for the same
		/// window.
		/// </summary>
		[DllImport("imm32")]
		internal static extern IntPtr ImmGetContext( IntPtr hWnd );

		[DllImport("imm32")]
		internal static extern IntPtr ImmGetDefaultIMEWnd( IntPtr hWnd );

		[DllImport("imm32")]
		internal static extern bool ImmNotifyIME( IntPtr hIMC, int dwAction, int dwIndex, int dwValue );

		[DllImport("imm32")]
		internal static extern bool ImmReleaseContext( IntPtr hWnd, IntPtr hIMC );

		[DllImport("imm32")]
		internal static extern bool ImmSetCandidateWindow( IntPtr hIMC, ref CANDIDATEFORM lpCandidate );

		[DllImport("imm32", EntryPoint = "ImmSetCompositionFontW", CharSet = CharSet.Unicode)]
		internal static extern bool ImmSetCompositionFont( IntPtr hIMC, [In] LOGFONT lplf );

		#endregion // imm32

		#region uxtheme

		/// <summary>
		/// Returns an HRESULT, zero on success. pOptions.dwSize must be set before the call.
		/// </summary>
		[DllImport("uxtheme", EntryPoint = "DrawThemeTextEx", CharSet = CharSet.Unicode)]
		private static extern int DrawThemeTextEx( IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId,
			string pszText, int iCharCount, uint dwFlags, ref RECT pRect, ref DTTOPTS pOptions );

		[DllImport("uxtheme", EntryPoint = "GetThemeTextExtent", CharSet = CharSet.Unicode)]
		private static extern int GetThemeTextExtent( IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId,
			string pszText, int iCharCount, int dwTextFlags, ref RECT pBoundingRect, out RECT pExtentRect );

		internal static int DrawThemeTextExApi( IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId,
			string pszText, int iCharCount, uint dwFlags, ref RECT pRect, ref DTTOPTS pOptions )
		{
			return DrawThemeTextEx( hTheme, hdc, iPartId, iStateId, pszText, iCharCount, dwFlags, ref pRect, ref pOptions );
		}

		internal static int GetThemeTextExtentApi( IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId,
			string pszText, int iCharCount, int dwTextFlags, ref RECT pBoundingRect, out RECT pExtentRect )
		{
			return GetThemeTextExtent( hTheme, hdc, iPartId, iStateId, pszText, iCharCount, dwTextFlags, ref pBoundingRect, out pExtentRect );
		}

		#endregion // uxtheme

		#region dwmapi

		[DllImport("dwmapi", EntryPoint = "DwmDefWindowProc")]
		private static extern bool DwmDefWindowProcNative( IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam, out IntPtr plResult );

		[DllImport("dwmapi", EntryPoint = "DwmExtendFrameIntoClientArea")]
		private static extern int DwmExtendFrameIntoClientArea( IntPtr hWnd, ref MARGINS pMarInset );

		[DllImport("dwmapi")]
		private static extern int DwmIsCompositionEnabled( out bool enabled );

		/// <summary>
		/// Lets the desktop window manager hit test the caption buttons of a glass frame.
		/// </summary>
		internal static bool DwmDefWindowProc( IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam, out int result )
		{
			IntPtr lResult;
			bool handled = DwmDefWindowProcNative( hWnd, msg, wParam, lParam, out lResult );

			// The pointer-sized result is cut to 32 bits for callers that work with int message
			// results.
			result = (int)lResult.ToInt64();

			return handled;
		}

		internal static int DwmExtendFrameIntoClientAreaApi( IntPtr hWnd, ref MARGINS pMarInset )
		{
			return DwmExtendFrameIntoClientArea( hWnd, ref pMarInset );
		}

		/// <summary>
		/// Returns whether desktop composition (Vista and later) is on; false where dwmapi does not exist.
		/// </summary>
		internal static bool IsDWMCompositionEnabled
		{
			get
			{
				// Desktop composition needs NT version 6 or later, so older systems return false
				// without loading dwmapi at all.
				if ( Environment.OSVersion.Platform != PlatformID.Win32NT || Environment.OSVersion.Version.Major < 6 )
					return false;

				try
				{
					bool enabled;
					// True only when the call succeeds (HRESULT zero) and reports composition as
					// enabled.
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
