/*
 * Subclasses the toolbar customize dialog to set its minimum tracking size when Windows requests
 * sizing limits. It starts at 384 by 374 and raises either axis to the position of a sizing label
 * when that label sits beyond the form's MinimumSize, so captions in large fonts are not clipped.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinToolbars
{
    internal class CustomizeDialogEx : CustomizeDialog
    {
        internal CustomizeDialogEx(UltraToolbarsManager toolbarsManager, bool designMode)
            : base(toolbarsManager, designMode)
        {
        }

        protected override void WndProc(ref Message message)
        {
            if (message.Msg == 0x0024) // WM_GETMINMAXINFO
            {
                // Base runs first so the structure already holds its values, and only the minimum
                // track size is then replaced.
                base.WndProc(ref message);

                NativeWindowMethods.MINMAXINFO mmi = (NativeWindowMethods.MINMAXINFO)Marshal.PtrToStructure(message.LParam, typeof(NativeWindowMethods.MINMAXINFO));

                // Example: a label Left of 420 with a MinimumSize width of 384 yields a width of
                // 420, while a Left of 300 keeps 384.
                Size minSize = new Size(384, 374);

                // If the mmi is not expanded due to longer captions, expand it here to prevent clipping.
                if (this.lblForSizingMinWidthWhenUsingLargeFonts.Left > this.MinimumSize.Width)
                    minSize.Width = this.lblForSizingMinWidthWhenUsingLargeFonts.Left;

                if (this.lblForSizingMinHeightWhenUsingLargeFonts.Top > this.MinimumSize.Height)
                    minSize.Height = this.lblForSizingMinHeightWhenUsingLargeFonts.Top;

                mmi.ptMinTrackSize = new NativeWindowMethods.POINT(minSize.Width, minSize.Height);

                // The edited structure is written back into the buffer Windows supplied, and a
                // zero result marks the message handled.
                Marshal.StructureToPtr(mmi, message.LParam, true);
                message.Result = IntPtr.Zero;
            }
            else
                base.WndProc(ref message);
        }

        protected override bool IsFullTrust 
        { 
            get { return true; } 
        }
    }
}
