/*
 * Wraps the Win32 calls the status bar needs: rich-edit text, length, line and position queries
 * through SendMessage, the window at a point, starting a frame resize, window styles, keyboard
 * state and desktop composition. Most internal methods pair a guarded wrapper with a private
 * method that makes the native call. The wrapper catches SecurityException, or any exception, and
 * then either falls back to a managed RichTextBox member or returns a sentinel such as -1,
 * IntPtr.Zero, null or false. GetLines builds on GetText, and GetText and the position helpers
 * build on GetTextLengthUnsafe.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Collections;
using System.Drawing;

namespace Infragistics.Win.UltraWinStatusBar
{
    /// <summary>
    /// SuppressUnmanagedCodeSecurity skips the runtime's permission stack walk on each native call
    /// this class declares.
    /// </summary>
    [ComVisible(false), SuppressUnmanagedCodeSecurity]
    internal class NativeWindowMethods
    {
		#region Constants

		private const int EM_LINEINDEX = 187;           // gets the character index of a line in a multiline edit control
		private const int WM_NCRBUTTONDOWN = 164;
		private const int WM_NCLBUTTONDOWN = 161;
		private const int WM_NCMOUSEMOVE = 160;
		private const int WM_USER = 0x400;
		/// <summary>
		/// Rich-edit messages, defined as offsets from WM_USER.
		/// </summary>
		private const int EM_GETTEXTEX = WM_USER + 94;
		private const int EM_GETTEXTLENGTHEX = WM_USER + 95;
		private const int EM_POSFROMCHAR = 214;
		private const int EM_CHARFROMPOS = 215;

		/// <summary>
		/// GT_DEFAULT is also written into GETTEXTLENGTHEX.flags, where its zero value has the same
		/// meaning as GTL_DEFAULT.
		/// </summary>
		private const int GT_DEFAULT = 0;
		private const int GT_USECRLF = 1;
		private const int GT_SELECTION = 2;

		private const int CP_ACP = 0;			// Code Page = Windows ANSI
		private const int CP_WINUNICODE = 1200;			// Code Page = Windows Unicode

		/// <summary>
		/// GetTextUnsafe compares the length reply with this value to detect a failed length query.
		/// </summary>
		private const int E_INVALIDARG = unchecked((int)0x80070057);	//invalid argument

		private const int GTL_DEFAULT = 0x00000000;     // do the default (return # of chars)
		private const int GTL_USECRLF = 0x00000001;     // compute answer using CRLFs for paragraphs
		private const int GTL_PRECISE = 0x00000002;     // compute a precise answer
		private const int GTL_CLOSE = 0x00000004;    // fast computation of a "close" answer
		private const int GTL_NUMCHARS = 0x00000008;    // return the number of characters for GetTextLengthEx.
		private const int GTL_NUMBYTES = 0x00000010;    // return the number of bytes; the count does not include the terminating null

		internal const int GWL_STYLE = -16;
		internal const int GWL_EX_STYLE = -20;

		internal const int WS_THICKFRAME = 0x00040000;

		/// <summary>
		/// StartContainerResize passes these hit-test codes as the wParam of WM_NCLBUTTONDOWN.
		/// GetLines also reuses HTTOP's value as a character code.
		/// </summary>
		internal const int HTNOWHERE = 0;
		internal const int HTCLIENT = 1;
		internal const int HTCAPTION = 2;
		internal const int HTSYSMENU = 3;
		internal const int HTGROWBOX = 4;
		internal const int HTLEFT = 10;
		internal const int HTRIGHT = 11;
		internal const int HTTOP = 12;
		internal const int HTTOPLEFT = 13;
		internal const int HTTOPRIGHT = 14;
		internal const int HTBOTTOM = 15;
		internal const int HTBOTTOMLEFT = 16;
		internal const int HTBOTTOMRIGHT = 17;
		internal const int HTBORDER = 18;


		#endregion // Constants

		#region DLLImports

		/// <summary>
		/// Generic SendMessage. The overloads below differ only in how wParam and lParam are
		/// marshaled: by reference to a struct, or as a StringBuilder buffer.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Fills the 256-byte array with one state byte per virtual-key code.
		/// </summary>
		[DllImport("user32.dll")]
		internal static extern int GetKeyboardState([In, Out, MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.I1, SizeConst=256)] byte[] lpKeyState);

		/// <summary>
		/// For a toggle key, the low-order bit of the result is set while the key is toggled on.
		/// </summary>
		[DllImport("user32.dll")]
		internal static extern short GetKeyState(int nVirtKey);
		#endregion // DLLImports
		#region Native DLLImports

		[DllImport("user32")]
		static extern IntPtr SendMessage(IntPtr hwnd, int wMsg, ref POINT wParam, IntPtr lParam);

		[DllImport("user32")]
		static extern IntPtr SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, ref POINT lParam);

		[DllImport("user32")]
		static extern IntPtr SendMessage(IntPtr hwnd, int wMsg, ref GETTEXTLENGTHEX wParam, IntPtr lParam);

		[DllImport("user32", CharSet = CharSet.Auto, BestFitMapping = false)]
		static extern IntPtr SendMessage(IntPtr hwnd, int wMsg, ref GETTEXTEX wParam, StringBuilder lParam);

		[DllImport("user32.dll")]
		private static extern IntPtr WindowFromPoint(POINT Point);
		
		[DllImport("dwmapi.dll")]
		private static extern int DwmIsCompositionEnabled([MarshalAs(UnmanagedType.Bool)]out bool enabled);

     	[DllImport("user32", CharSet = CharSet.Auto)]
		static extern int GetWindowLong(IntPtr hwnd, int nIndex);

		/// <summary>
		/// Field order and types mirror the native structure, because it is passed by reference to
		/// SendMessage with the default sequential layout.
		/// </summary>
		private struct GETTEXTEX
		{
			public int cb;
			public int flags;
			public int codepage;
			public IntPtr lpDefaultChar;
			public IntPtr lpUsedDefChar;
		}

		private struct GETTEXTLENGTHEX
		{
			public int flags;
			public int codepage;
		}

		private struct POINT
		{
			public int x;
			public int y;
		}

		#endregion


		#region NativeWindowMethods
		internal static int GetLineIndex(int lineNumber, System.Windows.Forms.RichTextBox richText)
		{
			// ***********************************************************************
			//	  Get the zero-based character index of a line in a multi-line (RichEdit) Windows Form control.
			// ***********************************************************************
			if (richText == null)
			{
				// This function returns -1 if the control is not RichText, just
				// as it does if there is no matching line number.				
				return -1;
			}

			// A line number of -1 asks the control for the line holding the caret. Reading Handle
			// creates the control's window if it does not exist yet.
			return SendMessage(richText.Handle, EM_LINEINDEX, new IntPtr(lineNumber), IntPtr.Zero).ToInt32();
		}

		/// <summary>
		/// Sending WM_NCLBUTTONDOWN with a hit-test code such as HTBOTTOMRIGHT makes the window
		/// react as though that part of its frame were pressed, which starts the system's sizing
		/// drag.
		/// </summary>
		internal static IntPtr StartContainerResize(System.Windows.Forms.Control container, int hitTestCode)
		{
			if (container == null)
			{
				// If container is null, we cannot claim ownership of absorbing WM_LBUTTONDOWNs.
				return new IntPtr(-1);
			}

			// Any exception, such as one raised while creating the handle, yields the same -1 as a
			// null container.
			try
			{

				return StartContainerResize(container.Handle, hitTestCode);
			}
			catch
			{
				return new IntPtr(-1);
			}
		}

		/// <summary>
		/// WindowFromPoint takes screen coordinates and returns IntPtr.Zero when no window is
		/// there. A SecurityException also yields IntPtr.Zero.
		/// </summary>
		internal static IntPtr GetWindowHandle(System.Drawing.Point point)
		{
			try
			{
				return GetWindowHandleUnsafe(point);
			}
			catch (System.Security.SecurityException)
			{
				// This function is not available in medium trust
			}

			return IntPtr.Zero;
		}
		
		internal static string GetText(RichTextBox rtf)
		{
			if (rtf == null)
				return null;

			// EM_GETTEXTEX is used only when the window already exists, so reading text never
			// forces handle creation. Otherwise, or when the native call is denied, the managed
			// Text property is used.
			if (rtf.IsHandleCreated)
			{
				try
				{
					return GetTextUnsafe(rtf);
				}
				catch (SecurityException)
				{
				}
			}

			return rtf.Text;
		}

		internal static int GetTextLength(RichTextBox rtf)
		{
			if (rtf == null)
				return -1;

			if (rtf.IsHandleCreated)
			{
				try
				{
					// Asserts unmanaged-code permission when Utilities.CanAssert allows it, so
					// callers without that permission still reach the native length query.
					SecurityPermission securityPerm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
					
					if ( Utilities.CanAssert )
						securityPerm.Assert();

					return GetTextLengthUnsafe(rtf);
				}
				catch (SecurityException)
				{
				}
			}

			return rtf.TextLength;
		}

		internal static Point GetPositionFromCharIndex(RichTextBox rtf, int index)
		{
			if (rtf == null)
				return Point.Empty;

			if (rtf.IsHandleCreated)
			{
				try
				{
					// Indices outside 0 to the length, with the end position included, give
					// Point.Empty without a native call. With 10 characters, index 10 is sent and
					// 11 is not.
					if (index < 0 || index > GetTextLengthUnsafe(rtf))
						return Point.Empty;

					return GetPositionFromCharIndexUnsafe(rtf, index);
				}
				catch (SecurityException)
				{
				}
			}

			// Reached when no handle exists or the native path threw SecurityException.
			return rtf.GetPositionFromCharIndex(index);
		}

		internal static int GetCharIndexFromPosition(RichTextBox rtf, Point position)
		{
			if (rtf == null)
				return -1;

			if (rtf.IsHandleCreated)
			{
				try
				{
					return GetCharIndexFromPositionUnsafe(rtf, position);
				}
				catch (SecurityException)
				{
				}
			}

			return rtf.GetCharIndexFromPosition(position);
		}

		/// <summary>
		/// Splits on CR, LF, CRLF or the HTTOP character code and drops the separators. A separator
		/// at the very end adds a final empty line. For "ab\r\ncd\n": "ab" ends at the CR and both
		/// CR and LF are skipped, "cd" ends at the LF, and the trailing LF adds "". The result is
		/// ["ab","cd",""]. Empty text gives an empty array.
		/// </summary>
		internal static string[] GetLines(RichTextBox rtf)
		{
			string text = GetText(rtf);
			ArrayList lines = new ArrayList();

			for (int i = 0; i < text.Length; )
			{
				int j;

				for (j = i; j < text.Length; j++)
				{
					char ch = text[j];

					if (ch == '\r' || ch == '\n' || ch == (char)HTTOP)
						break;
				}

				string line = text.Substring(i, j - i);

				lines.Add(line);

				// An HTTOP-code character is skipped on its own. A CR may be followed by one LF,
				// so CRLF counts as one break while LF then CR counts as two.
				if (j < text.Length && text[j] == (char)HTTOP)
				{
					j++;
				}
				else
				{
					if (j < text.Length && text[j] == '\r')
						j++;

					if (j < text.Length && text[j] == '\n')
						j++;
				}

				i = j;
			}

			if (text.Length > 0)
            {
                if (text[text.Length-1] == '\r' || text[text.Length-1] == '\n' || text[text.Length-1] == (char)HTTOP)
				{
					lines.Add("");
				}
			}

			return (string[])lines.ToArray(typeof(string));
		}
		#endregion //NativeWindowMethods

		#region Unsafe Methods
		/// <summary>
		/// lParam carries no cursor position, and the reply is whatever the window's handling of
		/// WM_NCLBUTTONDOWN returns.
		/// </summary>
		private static IntPtr StartContainerResize(IntPtr hWnd, int hitTestCode)
		{
			return SendMessage(hWnd, WM_NCLBUTTONDOWN, new IntPtr(hitTestCode), IntPtr.Zero);
		}

		
		private static IntPtr GetWindowHandleUnsafe(System.Drawing.Point point)
		{
			POINT pt;
			pt.x = point.X;
			pt.y = point.Y;
			
			return WindowFromPoint(pt);
		}

		private static int GetCharIndexFromPositionUnsafe(RichTextBox rtf, System.Drawing.Point position)
		{
			POINT posParam;
			posParam = new POINT();
			posParam.x = position.X;
			posParam.y = position.Y;
			// EM_CHARFROMPOS on a rich edit takes a pointer to the point in lParam and replies
			// with the nearest character index.
			int index = (int) SendMessage(rtf.Handle, EM_CHARFROMPOS, IntPtr.Zero, ref posParam).ToInt64();

			int max = GetTextLengthUnsafe(rtf);

			// A reply beyond the text length is pulled back to the last character. With 10
			// characters a reply of 12 becomes 9, and with no text it becomes 0.
			if (index > max)
				index = Math.Max(max - 1,0);
			
			return index;
		}

		private static System.Drawing.Point GetPositionFromCharIndexUnsafe(RichTextBox rtf, int index)
		{
			POINT posParam;
			posParam = new POINT();

			SendMessage(rtf.Handle, EM_POSFROMCHAR, ref posParam, new IntPtr(index));

			return new System.Drawing.Point(posParam.x, posParam.y);
		}

		private static int GetTextLengthUnsafe(RichTextBox rtf)
		{
			GETTEXTLENGTHEX getTextLengthParam;

			getTextLengthParam = new GETTEXTLENGTHEX();
			getTextLengthParam.flags = GT_DEFAULT;
			// Asks for a character count in the code page that matches the system's default
			// character size: ANSI for one-byte characters, otherwise Unicode.
			getTextLengthParam.codepage = Marshal.SystemDefaultCharSize == 1 ? CP_ACP : CP_WINUNICODE;

			return (int) SendMessage(rtf.Handle, EM_GETTEXTLENGTHEX, ref getTextLengthParam, IntPtr.Zero).ToInt64();
		}

		private static string GetTextUnsafe(RichTextBox rtf)
		{
			int length = GetTextLengthUnsafe(rtf);

			if (length == E_INVALIDARG)
			{
				return null;
			}

			// One extra slot is kept for the terminating null the control writes. cb is in bytes,
			// so 5 characters on a two-byte system give (5 + 1) * 2 = 12.
			length ++;

			// The capacity sets the size of the native buffer that the StringBuilder is marshaled
			// as.
			StringBuilder sb = new StringBuilder(length);

			GETTEXTEX getTextParam;
			getTextParam = new GETTEXTEX();
			getTextParam.cb = length * Marshal.SystemDefaultCharSize;
			getTextParam.flags = GT_DEFAULT;
			getTextParam.codepage = Marshal.SystemDefaultCharSize == 1 ? CP_ACP : CP_WINUNICODE;
			getTextParam.lpDefaultChar = IntPtr.Zero;
			getTextParam.lpUsedDefChar = IntPtr.Zero;

			// SendMessage returns the TOTAL number of bytes - not characters - it would have copied or if WParam is 0, the number required.
			int countCharCopied = (int)SendMessage(rtf.Handle, EM_GETTEXTEX, ref getTextParam, sb).ToInt64();

			return sb.ToString();
		}
		#endregion //Unsafe Methods


        #region IsDWMCompositionEnabled

        internal static bool IsDWMCompositionEnabled
        {
            get 
            {
                // dwmapi.dll exists only from Windows version 6 on, so earlier systems return
                // false before any native call.
                if ( System.Environment.OSVersion.Version.Major < 6 )
                    return false;

                // Any exception, such as a missing library or entry point, also reports
                // composition as off.
                try
                {
                    return IsDWMCompositionEnabledUnsafe();
                }
                catch
                {
                }
                
                return false; 
            }
        }

        private static bool IsDWMCompositionEnabledUnsafe()
        {
            bool enabled;
            int result = DwmIsCompositionEnabled(out enabled);
            
            // A failed HRESULT leaves enabled unreliable, so false is returned instead.
            if (result != 0)
                return false;

            return enabled;
        }
        #endregion IsDWMCompositionEnabled

        #region GetWindowLongAPI

        /// <summary>
        /// With GWL_STYLE the result holds the window's style bits, which can be tested against
        /// flags such as WS_THICKFRAME.
        /// </summary>
        internal static int GetWindowLongApi(IntPtr hwnd, int nIndex)
        {
            return GetWindowLong(hwnd, nIndex);
        }

        #endregion // GetWindowLongAPI
    }
}
