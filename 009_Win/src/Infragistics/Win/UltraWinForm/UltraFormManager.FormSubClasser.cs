/*
 * Implements the window procedure of the form's NativeWindow subclass. While the subclass is
 * active it intercepts Win32 messages so that default processing runs with the caption style bits
 * temporarily removed. It also rewrites non-client size calculations, hit-test results, minimum
 * track sizes and system menu requests to match the manager's own frame. Several messages
 * cooperate through fields of the subclass. WM_CREATE and WM_DESTROY switch the WM_NCCALCSIZE size
 * correction on and off. WM_NCCALCSIZE records a height correction that the next
 * WM_WINDOWPOSCHANGING after a restore applies. WM_SYSCOMMAND and WM_WINDOWPOSCHANGED set flags
 * that a nested WM_WINDOWPOSCHANGING reads. The design-time ClientSize change handler arms a
 * one-shot size fix through FixSizeOnNextWindowPosChanging.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinForm
{
    public partial class UltraFormManager : 
        UltraComponentControlManagerBase, 
        Infragistics.Shared.IUltraLicensedComponent,
        ISupportInitialize,
        IToolbarsManager,
        IHandleUserPreferenceChanged
	{
		#region FormSubClasser

        private partial class FormSubClasser : NativeWindow
        {
            /// <summary>
            /// Each case either handles the message and returns, possibly after calling
            /// base.WndProc itself, or breaks so the single base.WndProc call after the switch
            /// runs. A case that has already called base must return, or default processing would
            /// run twice for the same message.
            /// </summary>
            private void WndProcImpl( ref Message m )
            {
                // When the subclass is not active, every message goes straight to default
                // processing and none of the cases below apply.
                if (this.active == false)
                {
                    base.WndProc( ref m );
                    return;
                }

                switch ( m.Msg )
                {
                    #region WM_MDIACTIVATE
                    // In an MDI child the wParam of WM_MDIACTIVATE is the handle of the child
                    // being deactivated, so this test matches when this window is losing MDI
                    // activation. The test only applies when the manager treats the form as a
                    // tabbed MDI child.
                    case NativeWindowMethods.WM_MDIACTIVATE:
                    {
                        // A tabbed MDI child lets the default processing run without the caption bits
                        // when the message refers to this window.
                        //
                        if ( this.formManager.IsTabbedMdiChild && m.WParam == m.HWnd )
                        {
                            // The caption bit is removed only for the length of the base call, and
                            // the method returns so default processing does not run a second time.
                            this.CallWndProcBaseWithoutCaption( ref m );
                            return;
                        }

                        break;
                    }
                    #endregion //WM_MDIACTIVATE

                    #region WM_NCACTIVATE
                    case NativeWindowMethods.WM_NCACTIVATE:
                    {
                        // A nonzero wParam means the frame is being drawn as active. The flag is
                        // recorded before the early breaks, so it stays current even for minimized
                        // or glass forms.
                        this.formManager.IsApplicationActive = ( m.WParam != IntPtr.Zero );

                        // Minimized forms and forms with a glass area keep the original lParam, so
                        // their frame is repainted by default processing as usual.
                        if ( this.form.WindowState == FormWindowState.Minimized )
                            break;

                        if ( this.formManager.FormStyleSettings.HasGlassArea )
                            break;

                        // Setting the lParam to -1 keeps the default processing
                        // from repainting the non-client area.
                        m.LParam = new IntPtr( -1 );
                        
                        break;
                    }
				    #endregion //WM_NCACTIVATE

                    #region WM_PAINT
                    // The message code is written as a literal here; it is the WM_PAINT value.
                    case 0x000F: // WM_PAINT
                    {
                        // When painting of the MDI parent has to be prevented,
                        // report the message as handled.
                        //
                        if ( this.formManager.PreventMdiParentPaintProcessing )
                        {
                            // No base call is made, so neither the form's own painting nor the
                            // default painting runs for this message.
                            m.Result = IntPtr.Zero;
                            return;
                        }

                        break;
                    }
                    #endregion //WM_PAINT

                    #region WM_ERASEBKGND
                    case NativeWindowMethods.WM_ERASEBKGND:
                    {
                        if (this.formManager.PreventMdiParentPaintProcessing)
                        {
                            // Unlike WM_PAINT, a suppressed erase is first reported to
                            // UpdateMdiParentInvalidationFlags, and only then is it answered as
                            // handled with a zero result.
                            this.formManager.UpdateMdiParentInvalidationFlags(WmPaintEvents.WM_ERASEBKGND);
                            m.Result = IntPtr.Zero;
                            return;
                        }

                        break;
                    }
                    #endregion //WM_ERASEBKGND

                    #region WM_NCHITTEST
                    // Three sources can decide the hit-test code, in order: default processing,
                    // DwmDefWindowProc for glass forms, and a code the manager's non-client
                    // elements stored in LastNCHitTestCode.
                    case NativeWindowMethods.WM_NCHITTEST:
                    {
                        // These local constants are the standard Win32 hit-test codes that the
                        // glass branch distinguishes.
                        const int HTMINBUTTON = 8;
                        const int HTMAXBUTTON = 9;
                        const int HTLEFT = 10;
                        const int HTRIGHT = 11;
                        const int HTTOP = 12;
                        const int HTTOPLEFT = 13;
                        const int HTTOPRIGHT = 14;
                        const int HTBOTTOM = 15;
                        const int HTBOTTOMLEFT = 16;
                        const int HTBOTTOMRIGHT = 17;
                        const int HTBORDER = 18;
                        const int HTCLOSE = 20;
                        const int HTHELP = 21;

                        // Default processing runs first, so m.Result already holds the system's
                        // hit-test code before any override below.
                        base.WndProc( ref m );

                        Form form = this.formManager.Form;

                        if (this.formManager.FormStyleSettings.HasGlassArea == true)
                        {
                            Int32 returnValue;
                            // DwmDefWindowProc writes its own hit-test code through returnValue. A
                            // zero from it means the desktop window manager did not claim the
                            // point.
                            NativeWindowMethods.DwmDefWindowProc(this.Handle, (UInt32)m.Msg, m.WParam, m.LParam, out returnValue);

                            // As Message.Result is an IntPtr, Dwm can not set it properly to an integer value.
                            // For now, just use Result to hold the Message's Result.
                            Int32 lResults = returnValue;
                            // Example: DWM returns 0 and default processing returned HTTOPLEFT
                            // (13), so lResults becomes 13 and the sizing border case below
                            // applies.
                            if (lResults == 0 && m.Result != IntPtr.Zero)
                            {
                                lResults = m.Result.ToInt32();
                            }

                            switch (lResults)
                            {
                                #region Caption button cases
                                // Caption button codes end processing here. They are returned
                                // ahead of the LastNCHitTestCode override further down.
                                case HTMINBUTTON:
                                case HTMAXBUTTON:
                                case HTCLOSE:
                                case HTHELP:
                                    {
                                        m.Result = new IntPtr(lResults);
                                        return;
                                    }
                                #endregion //Caption button cases

                                #region Sizing border cases
                                // Sizing codes are only changed for the StandardWithRibbon display
                                // style on a form with a fixed border. They become HTBORDER so the
                                // edge cannot be dragged. In every other case the code falls
                                // through to the override logic below.
                                case HTLEFT:
                                case HTRIGHT:
                                case HTTOP:
                                case HTTOPLEFT:
                                case HTTOPRIGHT:
                                case HTBOTTOM:
                                case HTBOTTOMLEFT:
                                case HTBOTTOMRIGHT:
                                    {
                                        if (this.formManager.currentFormDisplayStyle == FormDisplayStyle.StandardWithRibbon)
                                        {
                                            // Fixed borders can not be used to size the form.
                                            FormBorderStyle borderStyle = form.FormBorderStyle;
                                            switch (borderStyle)
                                            {
                                                case FormBorderStyle.FixedSingle:
                                                case FormBorderStyle.Fixed3D:
                                                case FormBorderStyle.FixedDialog:
                                                case FormBorderStyle.FixedToolWindow:
                                                    {
                                                        m.Result = new IntPtr(HTBORDER);
                                                        return;
                                                    }
                                                default:
                                                    break;
                                            }
                                        }

                                        // This break leaves only the inner switch, so control
                                        // continues to the LastNCHitTestCode check below.
                                        break;
                                    }
                                #endregion //Sizing border cases
                            }
                        }  
                        
                        // If a non-client element handled the hit test, return its code.
                        Int32 lastNCHitTestCode = this.formManager.LastNCHitTestCode;
                        // The stored code is read and cleared in one step, so a value set by a
                        // non-client element is used for at most one hit test. Example: a stored
                        // value of 2 becomes the result once, and the next hit test sees 0 unless
                        // an element sets it again.
                        this.formManager.LastNCHitTestCode = 0;
                        FormDisplayStyle formDisplayStyleResolved = this.formManager.currentFormDisplayStyle;
                        // With the Standard display style, no stored code, or a tabbed MDI child,
                        // the result left by the steps above is returned unchanged.
                        if ( formDisplayStyleResolved == FormDisplayStyle.Standard ||
                            lastNCHitTestCode == 0 || 
                            this.formManager.IsTabbedMdiChild )
                            return;

						// Without a form, the result from default processing is kept.
						if ( null == form )
						{
							 return;
						}

                        m.Result = new IntPtr(lastNCHitTestCode);
                        return;
                    }
                    #endregion //WM_NCHITTEST

                    #region WM_NCCALCSIZE
                    // Handling runs in two stages. The first is an optional shrink of the window
                    // size by the non-client size; it is controlled by
                    // correctFormSizeInNCCalcSize, which WM_CREATE sets and WM_DESTROY clears. The
                    // second, for any non-Standard display style, adjusts the client rectangle
                    // produced by default processing.
                    case NativeWindowMethods.WM_NCCALCSIZE:
                    {
                        if (this.correctFormSizeInNCCalcSize && this.formManager.FormStyleSettings.FormDisplayStyleResolved != FormDisplayStyle.Standard)
                        {
                            // When wParam is zero, lParam points to a single RECT rather than
                            // NCCALCSIZE_PARAMS. Example: a 300x200 rectangle with a non-client
                            // size of 16x39 becomes 284x161; that value is written back and also
                            // assigned as the form's Size.
                            if (m.WParam == IntPtr.Zero)
                            {
                                NativeWindowMethods.RECT r = (NativeWindowMethods.RECT)m.GetLParam(typeof(NativeWindowMethods.RECT));
                                Size nonClientSize = this.GetNonClientSize(r.Rect.Size);
                                r.right -= nonClientSize.Width;
                                r.bottom -= nonClientSize.Height;
                                Marshal.StructureToPtr(r, m.LParam, false);

                                // correctFormSizeInWindowPosChanging is turned off while form.Size
                                // is assigned. This stops the resulting WM_WINDOWPOSCHANGING from
                                // subtracting the non-client size a second time. The finally block
                                // restores the flag even if the assignment throws.
                                bool oldCorrectFormSizeInWindowPosChanging = this.correctFormSizeInWindowPosChanging;
                                try
                                {
                                    this.correctFormSizeInWindowPosChanging = false;
                                    this.form.Size = r.Rect.Size;

                                    // A CenterScreen form that is not yet created is moved by half
                                    // the removed size so it stays centred. Removing 16x39 moves
                                    // it 8 pixels right and 19 down, because the division is
                                    // integer division.
                                    if (this.form.StartPosition == FormStartPosition.CenterScreen && !this.form.Created)
                                    {
                                        Point location = this.form.Location;
                                        location.X += nonClientSize.Width / 2;
                                        location.Y += nonClientSize.Height / 2;

                                        this.form.Location = location;
                                    }
                                }
                                finally
                                {
                                    this.correctFormSizeInWindowPosChanging = oldCorrectFormSizeInWindowPosChanging;
                                }
                            }
                            else if (this.DesignMode == false)
                            {
                                NativeWindowMethods.NCCALCSIZE_PARAMS nccalcsize = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));
                                NativeWindowMethods.WINDOWPOS windowPos = (NativeWindowMethods.WINDOWPOS)(Marshal.PtrToStructure(nccalcsize.ptrWindowPos, typeof(NativeWindowMethods.WINDOWPOS)));

                                Size nonClientSize = this.GetNonClientSize(new Size(windowPos.cx, windowPos.cy));
                                windowPos.cx -= nonClientSize.Width;
                                windowPos.cy -= nonClientSize.Height;
                                Marshal.StructureToPtr(windowPos, nccalcsize.ptrWindowPos, false);
                            }
                        }

                        // This second stage runs for any non-Standard display style, whether or
                        // not the first stage applied.
                        if (this.formManager.currentFormDisplayStyle != FormDisplayStyle.Standard)
                        {
                            Form form = this.formManager.Form;
                            FormWindowState windowState = NativeWindowMethods.GetWindowState(form);

                            // Without a form, the break hands the message to the shared default
                            // processing after the switch.
                            if (form == null)
                            {
                                break;
                            }

                            // Calling the base wndproc alone will shift the size and break
                            // maximized forms as well as minimize and restore functionality.
                            // If we are minimized, we don't need to do any client shifting as its irrelevant.
                            if ( m.WParam.ToInt64() != 1 || windowState == FormWindowState.Minimized )
                            {
                                break;
                            }

                            // capture the nccSize structure before the default processing
                            NativeWindowMethods.NCCALCSIZE_PARAMS originalNCCalcSize = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam( typeof( NativeWindowMethods.NCCALCSIZE_PARAMS ) );
                            // The original copy is kept so the top edge can be restored after
                            // default processing has moved it.
                            NativeWindowMethods.NCCALCSIZE_PARAMS nccalcsize = originalNCCalcSize;

                            // Default processing now fills in the client rectangle. The branches
                            // below each adjust it and write it back; the MDI branch relies on the
                            // shared write at the end of the case.
                            base.WndProc( ref m );

                            // If the form is maximized & an MDI child, and the caption bits have been stripped we need 
                            // to pull out the client size manipulation put by default
                            if ( form.IsMdiChild && windowState == FormWindowState.Maximized )
                            {
                                // The structure is read again because default processing has
                                // changed it in place.
                                nccalcsize = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam( typeof( NativeWindowMethods.NCCALCSIZE_PARAMS ) );

                                // isCaptionBitStrippedFromStyle is set only while
                                // CallWndProcBaseWithoutCaption runs. It is therefore true only
                                // when this message arrives during such a call.
                                if ( this.isCaptionBitStrippedFromStyle )
                                {
                                    // reset the proposed client rect back to what it
                                    // was before calling base wnd proc.
                                    nccalcsize.rectProposed = nccalcsize.rectClientBeforeMove;
                                }
                                else
                                {                                        
                                    // Example: with a rounded border width of 4, the left edge
                                    // moves 4 outward, the right and bottom edges move 4 outward,
                                    // and the top is left as default processing set it.
                                    int borderSizeNC = this.formManager.RoundedFormBorderWidth;
                                    nccalcsize.rectProposed.left  -= borderSizeNC;
                                    nccalcsize.rectProposed.right += borderSizeNC;
                                    nccalcsize.rectProposed.bottom += borderSizeNC;
                                }
                            }
                            else if (this.formManager.FormStyleSettings.HasGlassArea)
                            {
                                // capture the nccSize structure as set by the default processing
                                nccalcsize = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam( typeof( NativeWindowMethods.NCCALCSIZE_PARAMS ) );
                                // For a normal-state glass form, this records how far default
                                // processing pushed the top edge down. Example: an original top of
                                // 100 and a processed top of 130 give 30. WM_WINDOWPOSCHANGING
                                // later subtracts this value once after a restore.
                                if (windowState == FormWindowState.Normal)
                                {
                                    // Account for the caption when Restoring the Form from a Maximized or Minimized state
                                    this.windowHeightCorrectionAfterRestore = nccalcsize.rectProposed.top - originalNCCalcSize.rectProposed.top;
                                }
                                    
                                // Resetting the top to the pre-processing value makes the client
                                // area extend up over the band that default processing reserved
                                // for the caption.
                                nccalcsize.rectProposed.top = originalNCCalcSize.rectProposed.top;
                                    
                                // Keep the bottom of a maximized full screen form one pixel above the screen edge.
                                if (windowState == FormWindowState.Maximized && UltraFormManager.IsFullScreen(nccalcsize.rectProposed.Rect))
                                    nccalcsize.rectProposed.bottom -= 1;

                                // The case returns here so the shared write at the end of the case
                                // does not overwrite this result.
                                Marshal.StructureToPtr( nccalcsize, m.LParam, false );
                                return;
                            }

                            // This branch handles a maximized top-level form and rebuilds the
                            // rectangle from the values left by default processing.
                            if (windowState == FormWindowState.Maximized && !form.IsMdiChild)
                            {
                                NativeWindowMethods.NCCALCSIZE_PARAMS calc = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));

                                // First calculate the size of the form with a normal window state
                                Size borderSize = this.GetNonClientSize(calc.rectProposed.Rect.Size);
                                // Half the non-client width is added on each of three sides.
                                // Example: a non-client width of 16 widens the left, right and
                                // bottom edges by 8 each.
                                int haldBorderSize = borderSize.Width / 2;
                                calc.rectProposed.left -= haldBorderSize;
                                calc.rectProposed.right += haldBorderSize;
                                calc.rectProposed.bottom += haldBorderSize;

                                // Then set the top position to the one proposed before the default processing
                                calc.rectProposed.top = originalNCCalcSize.rectProposed.top;

                                // When IsFullScreen reports the rectangle as covering the screen,
                                // the bottom is pinned one pixel above the bottom of the screen
                                // that contains it.
                                if (UltraFormManager.IsFullScreen(calc.rectProposed.Rect))
                                {
                                    // required to avoid focus rect issues with a maximized form
                                    Screen screen = Utilities.ScreenFromRectangle(calc.rectProposed.Rect);
                                    calc.rectProposed.bottom = screen.Bounds.Bottom - 1;
                                }

                                Marshal.StructureToPtr(calc, m.LParam, false);

                                return;
                            }

                            // This write is reached from the MDI branch or when no branch applied.
                            // In the second case nccalcsize still holds the copy taken before
                            // default processing, so writing it back undoes the default client
                            // computation and leaves the proposed rectangle as it was.
                            Marshal.StructureToPtr( nccalcsize, m.LParam, false );
                        }
                        
                        return;
                    }
                    #endregion //WM_NCCALCSIZE

                    #region WM_GETMINMAXINFO
                    // Default processing fills MINMAXINFO first, and only then is the minimum
                    // track size raised. Math.Max keeps the larger value per axis. Example: a
                    // system minimum of 136x39 and a computed 200x30 give 200x39.
                    case NativeWindowMethods.WM_GETMINMAXINFO:
                    {
                        base.WndProc( ref m );

                        Form form = this.formManager.Form;

                        // Set the minimum tracksize for the form based on the calculated size
                        // of the form's content. This only applies when the form is in its
                        // normal state.
                        //
                        if (form != null)
                        {
                            // MINMAXINFO is read directly from lParam, changed, and written back
                            // in place.
                            NativeWindowMethods.MINMAXINFO mmi = (NativeWindowMethods.MINMAXINFO)Marshal.PtrToStructure(m.LParam, typeof(NativeWindowMethods.MINMAXINFO));

                            // The content-based minimum only applies in the Normal state;
                            // maximized and minimized forms keep the system values.
                            if (FormWindowState.Normal == NativeWindowMethods.GetWindowState(form))
                            {
                                Size ptMinTrackSize = CalculateMinSize();

                                mmi.ptMinTrackSize.X = Math.Max(mmi.ptMinTrackSize.X, ptMinTrackSize.Width);
                                mmi.ptMinTrackSize.Y = Math.Max(mmi.ptMinTrackSize.Y, ptMinTrackSize.Height);
                            }
                            
                            // The structure is written back in every state; outside the Normal
                            // state it is unchanged.
                            Marshal.StructureToPtr(mmi, m.LParam, false);
                        }

                        return;
                    }
                    #endregion // WM_GETMINMAXINFO

                    #region WM_NCUAHDRAWCAPTION
                    #region WM_NCUAHDRAWFRAME
                    // Both messages are answered with zero and reach neither default processing
                    // nor the form.
                    case 0x00AE: // WM_NCUAHDRAWCAPTION
                    case 0x00AF: // WM_NCUAHDRAWFRAME
                        {
                            m.Result = IntPtr.Zero;
                            return;
                        }
                    #endregion WM_NCUAHDRAWFRAME
                    #endregion WM_NCUAHDRAWCAPTION

                    #region WM_NCLBUTTONDOWN
                    #region WM_POPUPSYSTEMMENU
                    case NativeWindowMethods.WM_NCLBUTTONDOWN:
                    case 0x0313: // WM_POPUPSYSTEMMENU
                        {
                            // A minimized form keeps its caption style for these messages and
                            // takes the shared default path.
                            if (NativeWindowMethods.GetWindowState(this.form) != FormWindowState.Minimized)
                            {
                                this.CallWndProcBaseWithoutCaption( ref m );
                                return;
                            }
                            break;
                        }
                    #endregion WM_POPUPSYSTEMMENU
                    #endregion WM_NCLBUTTONDOWN

                    #region WM_NCRBUTTONUP
                    // Default processing runs first. Then, for a right click on the caption
                    // (hit-test code 2) of a rounded form, the manager shows its own system menu
                    // at the point decoded from lParam.
                    case 0x00A5: // WM_NCRBUTTONUP
                        {
                            base.WndProc(ref m);

                            // Show our own system menu when the caption is right clicked.
                            if (m.WParam.ToInt32() == 2 && this.formManager.IsFormRounded) // HTCAPTION
                            {
                                Point p = FormManagerUtilities.PointFromLParam(m.LParam);

                                formManager.ShowSystemMenu(p, false, this.formManager.Form);
                            }
                            return;
                        }
                    #endregion WM_NCRBUTTONUP

                    #region WM_SYSCOMMAND
                    // For a minimized form, the restore test compares the full wParam with
                    // SC_RESTORE. The later menu test compares wParam only after masking it.
                    case NativeWindowMethods.WM_SYSCOMMAND:
                        {
                            // Always pass restore commands through when the form is minimized
                            if (NativeWindowMethods.GetWindowState(this.form) == FormWindowState.Minimized && m.WParam.ToInt32() == NativeWindowMethods.SC_RESTORE)
                            {
                                // Since we may be handling a system menu command while the form is Minimized, and we make the
                                // assumptions that SC_SIZE, SC_CLOSE, and SC_MOVE are not allowed, we need to set this flag
                                // to skip those conditions
                                bool oldRestoringFromMinimizedState = this.restoringFromMinimizedState;
                                // The flag is true only while base.WndProc handles the restore.
                                // WM_WINDOWPOSCHANGING reads it together with
                                // processingWM_WINDOWPOSCHANGED, and restoring the old value in
                                // finally keeps nested restores consistent.
                                try
                                {
                                    this.restoringFromMinimizedState = true;
                                    base.WndProc( ref m );
                                }
                                finally
                                {
                                    this.restoringFromMinimizedState = oldRestoringFromMinimizedState;
                                }

                                return;
                            }

                            // The low four bits of a WM_SYSCOMMAND wParam are used internally by
                            // the system, so they are masked off before comparing. Example: 0xF101
                            // becomes 0xF100.
                            int wparam = m.WParam.ToInt32() & 0xfff0;

                            // if the user is trying to perform one of these operations, intercept the command; we need to show our menu
                            if ((wparam == NativeWindowMethods.SC_KEYMENU || wparam == NativeWindowMethods.SC_MOUSEMENU) &&
                                (this.form != null && this.form.WindowState == FormWindowState.Minimized))
                            {
                                // Show our menu
                                Rectangle formRect = form.RectangleToScreen(new Rectangle(Point.Empty, form.Size));
                                // The menu is anchored at the top-left of a rectangle of the
                                // form's size, placed at the client origin in screen coordinates.
                                Point formLocation = formRect.Location;
                                this.formManager.ShowSystemMenu(formLocation, false, this.form, formRect, true);

                                // Suppress the default window behavior
                                m.Result = IntPtr.Zero;
                                return;
                            }

                            break;
                        }
                    #endregion //WM_SYSCOMMAND

                    #region WM_STYLECHANGED
                    // CallWndProcBaseWithoutBits sets the two in-progress flags while it changes
                    // the style. The WM_STYLECHANGED notifications raised by those changes are
                    // ignored here, so the temporary removal does not dirty the caption layout.
                    case NativeWindowMethods.WM_STYLECHANGED:
                        {
                            // WS_SYSMENU | WS_MINIMIZEBOX | WS_MAXIMIZEBOX
                            const int captionButtonBits = 0xB0000;
                            const int systemMenuBit = 0x80000;

                            // to avoid stack overflow do not process this message if there is already
                            // an operation in progress.
                            if (this.areStyleBitsBeingReAdded || this.areStyleBitsBeingRemoved)
                                break;

                            // lParam carries the old and new style values. Work is done only when
                            // the GWL_STYLE style changed and the caption button bits differ
                            // between the two.
                            NativeWindowMethods.STYLESTRUCT styleStruct = (NativeWindowMethods.STYLESTRUCT)m.GetLParam( typeof(NativeWindowMethods.STYLESTRUCT) );

                            // Window Style Changed ... 
                            if ( NativeWindowMethods.AreBitsPresent(m.WParam,NativeWindowMethods.GWL_STYLE ) && (styleStruct.styleOld & captionButtonBits) != (styleStruct.styleNew & captionButtonBits) )
                            {
								// The caption area is dirtied for every such change, before the
								// test below that may skip the metric recalculation.
								this.formManager.FormStyleSettings.DirtyCaptionArea();
								this.formManager.FormStyleSettings.DirtyUltraFormCaptionAreaElement();

                                #region Skip when the system menu bits remain present
                                // When the caption button bits and the system menu bit are present both before 
                                // and after the change, the caption metrics don't need to be recalculated.
                                if ( ( styleStruct.styleOld & captionButtonBits ) != 0 &&
                                    ( styleStruct.styleNew & captionButtonBits ) != 0 &&
                                    ( styleStruct.styleOld & systemMenuBit ) != 0 &&
                                    ( styleStruct.styleNew & systemMenuBit ) != 0 )
                                {
                                    // Example: removing only the maximize box turns 0xB0000 into
                                    // 0xA0000. Both values still have caption button bits and the
                                    // system menu bit, so processing stops here after the caption
                                    // area was dirtied.
                                    break;
                                }
                                #endregion //Skip when the system menu bits remain present

								// The caption buttons have to be updated if the style bits were 
								// changed after the form has been shown.
								this.formManager.FormStyleSettings.Metrics.Dirty(
									FormStyleSettings.UltraFormMetricsFlags.CaptionAreaHeight);
								// After the caption height metric is dirtied, the caption
								// container's child elements are dirtied too, unless the manager
								// is in an update.
								UltraFormDockArea captionArea = this.formManager.FormStyleSettings.CaptionContainer;
								if ( captionArea != null && this.formManager.IsUpdating == false )                                    
									captionArea.DirtyChildElements();
                            }

                            break;
                        }
					#endregion //WM_STYLECHANGED

                    #region WM_SETICON
                    case 0x0080: // WM_SETICON
                    {
                        // Both branches pass the icon change through without the caption bit. A
                        // rounded form also marks its system menu and caption area dirty so they
                        // are rebuilt with the new icon.
                        if ( this.formManager.IsFormRounded )
                        {
                            this.CallWndProcBaseWithoutCaption( ref m );
                            this.formManager.isSystemMenuDirty = true;

                            this.formManager.FormStyleSettings.DirtyCaptionArea();
                            this.formManager.FormStyleSettings.DirtyUltraFormCaptionAreaElement();
                        }
                        else
                        {
                            this.CallWndProcBaseWithoutCaption( ref m );
                        }

                        return;
                    }
                    #endregion //WM_SETICON

					#region WM_SETCURSOR
                    case 0x0020: // WM_SETCURSOR
                        {
                            // The low word of lParam holds the hit-test code, and 1 is HTCLIENT.
                            // The cast to short keeps only those 16 bits.
                            short hitTest = (short)(m.LParam.ToInt32() & 0xffff);

                            // Outside of the client area (HTCLIENT) of a normal form let the default processing run
                            // without the caption bits unless the non-client area is themed.
                            if (m.WParam == m.HWnd &&
                                hitTest != 1 &&
                                this.form.WindowState == FormWindowState.Normal &&
                                (XPThemes.IsThemeActive && XPThemes.NonClientAreaThemed) == false)
                            {
                                this.CallWndProcBaseWithoutCaption( ref m );
                                return;
                            }

                            break;
                        }
                    #endregion //WM_SETCURSOR

					#region WM_NCPAINT
                    case NativeWindowMethods.WM_NCPAINT:
                    {
                        // Default non-client painting is skipped for a tabbed MDI child and for a
                        // rounded form without glass, as long as the form is not minimized.
                        if ( ( this.formManager.IsTabbedMdiChild ||
                               ( this.formManager.IsFormRounded && this.formManager.FormStyleSettings.HasGlassArea == false ) ) &&
                            NativeWindowMethods.GetWindowState( this.form ) != FormWindowState.Minimized )
                        {
                            m.Result = IntPtr.Zero;
                            return;
                        }

                        break;
                    }
					#endregion //WM_NCPAINT

                    #region WM_PRINT
                    case 0x0317: // WM_PRINT
                    {
                        // PRF_NONCLIENT is the WM_PRINT flag asking for the non-client area to be
                        // drawn.
                        const int PRF_NONCLIENT = 2;

                        // Don't let the non-client area be printed by the default processing.
                        //
                        if ( NativeWindowMethods.AreBitsPresent( m.LParam, PRF_NONCLIENT ) && 
                            this.form.WindowState != FormWindowState.Minimized )
                        {
                            // Only the non-client flag is cleared, so any other requested parts
                            // still print. Example: lParam 6 becomes 4.
                            m.LParam = NativeWindowMethods.RemoveBits( m.LParam, PRF_NONCLIENT );
                        }
                        
                        break;
                    }
                    #endregion // WM_PRINT

					#region WM_SETTEXT
                    case NativeWindowMethods.WM_SETTEXT:
                    {
                        // For a maximized MDI child, the style change is made on the MDI parent
                        // when the parent's manager draws a rounded form. Otherwise the child gets
                        // full default processing. Every other form has the caption bit removed
                        // from its own window.
                        if (this.form.IsMdiChild &&
                            NativeWindowMethods.GetWindowState(this.form) == FormWindowState.Maximized)
                        {
                            Form mdiParent = FormManagerUtilities.GetMdiParent( this.form );
                            UltraFormManager mdiParentFormManager = UltraFormManager.FromForm( mdiParent );

                            if ( mdiParentFormManager != null && mdiParentFormManager.IsFormRounded )
                            {
                                // This overload works on the parent's handle. It bypasses
                                // CallWndProcBaseWithoutCaption, so isCaptionBitStrippedFromStyle
                                // is not set on this path.
                                CallWndProcBaseWithoutBits(ref m, mdiParent.Handle, NativeWindowMethods.WS_CAPTION );
                                return;
                            }

                            base.WndProc(ref m);
                            return;
                        }

                        this.CallWndProcBaseWithoutCaption( ref m );
                        return;
                    }
					#endregion //WM_SETTEXT

                    #region WM_INITMENUPOPUP
                    #region WM_UNINITMENUPOPUP
                    case 0x0117: // WM_INITMENUPOPUP
                    case 0x0125: // WM_UNINITMENUPOPUP
                    {
                        // The high word of lParam is extracted. Example: lParam 0x20000005 gives
                        // 0x2000, which takes the caption-stripped path; any other value uses the
                        // shared default path.
                        int menuFlags = ( m.LParam.ToInt32() >> 16 ) & 0xffff;

                        if ( menuFlags == 0x2000 || menuFlags == 0x1000 )
                        {
                            this.CallWndProcBaseWithoutCaption( ref m );
                            return;
                        }

                        break;
                    }
                    #endregion //WM_UNINITMENUPOPUP
                    #endregion //WM_INITMENUPOPUP

					#region WM_ENTERSIZEMOVE

                    case NativeWindowMethods.WM_ENTERSIZEMOVE:
                    {
                        this.formManager.isInResize = true;
						
                        // Call RefreshEnteredElementsOnDockAreas after setting isInResize since
						// it can alter the UI
                        this.formManager.RefreshEnteredElementsOnDockAreas();

                        // isInResize stays true from here until WM_EXITSIZEMOVE, so it covers the
                        // whole move or size loop.
                        break;
                    }
					#endregion	// WM_ENTERSIZEMOVE

					#region WM_EXITSIZEMOVE

                    case NativeWindowMethods.WM_EXITSIZEMOVE:
                    {
                        this.formManager.isInResize = false;

                        // Call RefreshEnteredElementsOnDockAreas after setting isInResize since
						// it can alter the UI
                        this.formManager.RefreshEnteredElementsOnDockAreas();

                        // The break lets default processing see the end of the move or size loop
                        // after the flag has been cleared.
                        break;
                    }
                    #endregion // WM_EXITSIZEMOVE

					#region WM_CREATE
                    case NativeWindowMethods.WM_CREATE:
                        {
                            // From creation onward, WM_NCCALCSIZE may apply its first-stage size
                            // correction.
                            this.correctFormSizeInNCCalcSize = true;

                            bool oldInWMCreate = this.inWMCreate;
                            try
                            {
                                // inWMCreate is true only while default processing handles
                                // creation, and the finally block restores the previous value.
                                this.inWMCreate = true;
                                base.WndProc(ref m);
                            }
                            finally
                            {
                                this.inWMCreate = oldInWMCreate;
                            }
                            return;
                        }
                    #endregion WM_CREATE

					#region WM_DESTROY
                    case NativeWindowMethods.WM_DESTROY:
                        {
                            // Both correction flags are cleared so no further non-client size
                            // adjustments happen while the window is torn down.
                            this.correctFormSizeInNCCalcSize = false;
                            this.correctFormSizeInWindowPosChanging = false;
							
							// If the delayDeactiveUntilDestroyed flag is set, we need to delay
							// the deactivation until after the form is actually destroyed
							if (this.delayDeactiveUntilDestroyed)
							{
								// Default processing runs first, then Deactivate(false), and the
								// return keeps base from running a second time.
								base.WndProc(ref m);
								this.Deactivate(false);
								return;
							}
                            break;
                        }
                    #endregion WM_DESTROY

					#region WM_DWMCOMPOSITIONCHANGED
                    case 0x031E: // WM_DWMCOMPOSITIONCHANGED
                        {
                            // When glass is supported and the manager draws its own glass area,
                            // the handle is recreated. Otherwise only the window frame is updated.
                            // RefreshGlass runs in both cases.
                            if (!this.formManager.DesignMode &&
                                this.formManager.FormStyleSettings.IsGlassSupportedResolved &&
                                FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea(this.formManager.CurrentFormDisplayStyle) == true)
                            {
                                // Force the Handle to be recreated to enable the desktop window manager to do render the form.
                                UltraFormManager.ForceRecreateHandle(this.form);
                            }
                            else
                            {
                                this.UpdateWindowFrame();
                            }

                            this.formManager.RefreshGlass();

                            break;
                        }
                    #endregion WM_DWMCOMPOSITIONCHANGED

					#region WM_WINDOWPOSCHANGING
                    // Up to four adjustments are applied in order to the same WINDOWPOS. Each one
                    // reads lParam again, so it sees the writes of the adjustments before it.
                    case NativeWindowMethods.WM_WINDOWPOSCHANGING:
                        {
                            if (this.correctFormSizeInWindowPosChanging &&
                                this.formManager.updatingFormRegion == false &&
                                this.formManager.FormStyleSettings.FormDisplayStyleResolved != FormDisplayStyle.Standard)
                            {
                                // The flag is replaced before the adjustment. Whether a later
                                // message is also corrected depends on
                                // ShouldFixSizeOnNextWindowPosChanging, not on this message.
                                this.correctFormSizeInWindowPosChanging = this.ShouldFixSizeOnNextWindowPosChanging;

                                NativeWindowMethods.WINDOWPOS windowPos = (NativeWindowMethods.WINDOWPOS)m.GetLParam(typeof(NativeWindowMethods.WINDOWPOS));

                                // Only moves that change the size are corrected. Example: cx 300
                                // and cy 200 with a non-client size of 16x39 become 284x161.
                                if ((windowPos.flags & NativeWindowMethods.SWP_NOSIZE) == 0)
                                {
                                    Size nonClientSize = this.GetNonClientSize(new Size(windowPos.cx, windowPos.cy));
                                    windowPos.cx -= nonClientSize.Width;
                                    windowPos.cy -= nonClientSize.Height;
                                    Marshal.StructureToPtr(windowPos, m.LParam, false);
                                }
                            }

                            FormWindowState windowState = NativeWindowMethods.GetWindowState(this.form);
                            if (this.formManager.FormStyleSettings.HasGlassArea)
                            {
                                NativeWindowMethods.WINDOWPOS windowPos = (NativeWindowMethods.WINDOWPOS)m.GetLParam(typeof(NativeWindowMethods.WINDOWPOS));
                                // When a glass form returns to Normal from another state, the
                                // first branch is armed for the next message. That message, if its
                                // height is positive, subtracts the
                                // windowHeightCorrectionAfterRestore recorded by WM_NCCALCSIZE
                                // once, provided the height exceeds it. Example: cy 400 with a
                                // correction of 30 becomes 370. The flag is cleared even when
                                // nothing is subtracted.
                                if (windowPos.cy > 0 && this.nextSizeChangeIndicatesFormRestoringWindowBounds == true)
                                {
                                    this.nextSizeChangeIndicatesFormRestoringWindowBounds = false;
                                    if (this.windowHeightCorrectionAfterRestore > 0 &&
                                        windowPos.cy > this.windowHeightCorrectionAfterRestore)
                                    {
                                        windowPos.cy -= this.windowHeightCorrectionAfterRestore;
                                        Marshal.StructureToPtr(windowPos, m.LParam, false);
                                    }
                                }
                                else if (windowState == FormWindowState.Normal &&
                                    this.lastWindowStateInWM_WINDOWPOSCHANGING != FormWindowState.Normal)
                                {
                                    this.nextSizeChangeIndicatesFormRestoringWindowBounds = true;
                                }
                            }

                            // If we are updating the glass area, we do not want the window to resize. Our update methods will do all the work for us.
                            if (this.formManager.updatingFormRegion)
                            {
                                NativeWindowMethods.WINDOWPOS windowPos = (NativeWindowMethods.WINDOWPOS)m.GetLParam(typeof(NativeWindowMethods.WINDOWPOS));
                                if ((windowPos.flags & NativeWindowMethods.SWP_NOSIZE) == 0)
                                {
                                    windowPos.flags |= NativeWindowMethods.SWP_NOSIZE;
                                    Marshal.StructureToPtr(windowPos, m.LParam, false);
                                }
                            }

                            // Both flags are true only when this message is nested inside a
                            // WM_WINDOWPOSCHANGED that is itself inside an SC_RESTORE from the
                            // minimized state. In that case a non-glass form has its non-client
                            // size subtracted.
                            if (this.restoringFromMinimizedState && this.processingWM_WINDOWPOSCHANGED && this.formManager.FormStyleSettings.HasGlassArea == false)
                            {
                                NativeWindowMethods.WINDOWPOS windowPos = (NativeWindowMethods.WINDOWPOS)m.GetLParam(typeof(NativeWindowMethods.WINDOWPOS));
                                Size nonClientSize = this.GetNonClientSize(new Size(windowPos.cx, windowPos.cy));
                                windowPos.cx -= nonClientSize.Width;
                                windowPos.cy -= nonClientSize.Height;
                                Marshal.StructureToPtr(windowPos, m.LParam, false);
                            }

                            base.WndProc( ref m );
                            // The state is stored after default processing, so the next message
                            // compares against the state seen here.
                            this.lastWindowStateInWM_WINDOWPOSCHANGING = windowState;
                            return;
                        }
                    #endregion WM_WINDOWPOSCHANGING

					#region WM_WINDOWPOSCHANGED
					case NativeWindowMethods.WM_WINDOWPOSCHANGED:
                    {
                        bool oldProcessingWM_WINDOWPOSCHANGED = this.processingWM_WINDOWPOSCHANGED;
                        try
                        {
                            // processingWM_WINDOWPOSCHANGED is true only during default processing
                            // of this message, and the finally block restores the previous value.
                            this.processingWM_WINDOWPOSCHANGED = true;
                            base.WndProc( ref m );
                        }
                        finally
                        {
                            this.processingWM_WINDOWPOSCHANGED = oldProcessingWM_WINDOWPOSCHANGED;
                        }

                        // At design time the form region is updated whenever the move changed the
                        // size.
                        if (this.formManager.IsDesignMode)
                        {
                            NativeWindowMethods.WINDOWPOS windowPos = (NativeWindowMethods.WINDOWPOS)m.GetLParam(typeof(NativeWindowMethods.WINDOWPOS));
                            if ((windowPos.flags & NativeWindowMethods.SWP_NOSIZE) == 0)
                            {
                                // Update the form region on resize at design time
                                this.formManager.UpdateFormRegion();
                            }
                        }

                        // A pending layout is performed once the form is no longer minimized. The
                        // flag is cleared first, so a nested WM_WINDOWPOSCHANGED raised by the
                        // layout does not repeat it.
                        if (this.needsLayoutWhenRestored && this.form.WindowState != FormWindowState.Minimized)
                        {
                            this.needsLayoutWhenRestored = false;
                            this.form.PerformLayout();
                        }

                        return;
                    }
                    #endregion WM_WINDOWPOSCHANGED

                    #region WM_SHOWWINDOW
					case NativeWindowMethods.WM_SHOWWINDOW:
                        {
                            // When a form that inherits the manager from a base form is shown in
                            // the designer, the WM_WINDOWPOSCHANGING correction is armed. During
                            // designer load, both counters are also set to 1.
                            if (m.WParam != IntPtr.Zero && this.DesignMode && this.IsManagerDefinedOnBaseForm)
                            {
                                this.correctFormSizeInWindowPosChanging = true;

                                if (this.IsDesignerLoading)
                                {
                                    this.correctFormSizeInWindowPosChangingCount = 1;
                                    this.performAutoScaleBaseSizeCheckCount = 1;
                                }
                            }

                            break;
                        }
                    #endregion WM_SHOWWINDOW

                    #region WM_QUERYUISTATE
					case 0x0129: // WM_QUERYUISTATE
                        {
                            // During designer load of a form that inherits the manager, this
                            // message also arms the WM_WINDOWPOSCHANGING correction.
                            if (this.DesignMode && this.IsDesignerLoading && this.IsManagerDefinedOnBaseForm)
                            {
                                this.correctFormSizeInWindowPosChanging = true;
                            }

                            break;
                        }
                    #endregion WM_QUERYUISTATE
                }

                // This is the shared default processing for every case that breaks and for every
                // message the switch does not handle.
                base.WndProc( ref m );
            }

            /// <summary>
            /// This overload removes the bits from the style of the window the message was sent to.
            /// </summary>
            private void CallWndProcBaseWithoutBits( ref Message m, int excludedBits )
            {
                this.CallWndProcBaseWithoutBits( ref m, m.HWnd, excludedBits );    
            }

            private void CallWndProcBaseWithoutBits( ref Message m, IntPtr hwnd, int excludedBits )
            {
                // Glass forms get plain default processing, with no style change at all.
                if ( this.formManager.FormStyleSettings.HasGlassArea )
                {
                    base.WndProc( ref m );
                    return;
                }

                IntPtr formStyleHwnd = NativeWindowMethods.GetWindowLong( hwnd, NativeWindowMethods.GWL_STYLE );
                // If the style already lacks every excluded bit, the two values are equal and no
                // SetWindowLong calls are made.
                IntPtr formStyleNoSize = NativeWindowMethods.RemoveBits( formStyleHwnd, excludedBits );

                // Remove the bits so the default processing doesn't paint
                // the parts of the frame they stand for.
                //
                if ( formStyleNoSize != formStyleHwnd )
                {
                    bool oldAreStyleBitsBeingRemoved = this.areStyleBitsBeingRemoved;
                    try
                    {
                        // The flag is true only during SetWindowLong, so the WM_STYLECHANGED case
                        // ignores the notification this change raises.
                        this.areStyleBitsBeingRemoved = true;
                        IntPtr result = NativeWindowMethods.SetWindowLong( hwnd, NativeWindowMethods.GWL_STYLE, formStyleNoSize );
                    }
                    finally
                    {
                        this.areStyleBitsBeingRemoved = oldAreStyleBitsBeingRemoved;
                    }
                }

                // Default processing runs while the reduced style is in place.
                base.WndProc( ref m );

                // Now replace the style to original state.
                //
                if ( formStyleNoSize != formStyleHwnd )
                {
                    bool oldAreStyleBitsBeingReAdded = this.areStyleBitsBeingReAdded;
                    try
                    {
                        this.areStyleBitsBeingReAdded = true;
                        // The whole style value read before the call is written back, not just the
                        // removed bits.
                        NativeWindowMethods.SetWindowLong( hwnd, NativeWindowMethods.GWL_STYLE, formStyleHwnd );
                    }
                    finally
                    {
                        this.areStyleBitsBeingReAdded = oldAreStyleBitsBeingReAdded;
                    }
                }
            }


            private void CallWndProcBaseWithoutCaption(ref Message m)
            {
                bool oldIsCaptionBitStrippedFromStyle = this.isCaptionBitStrippedFromStyle;
                try
                {
                    // The flag marks that the caption bit is stripped for the length of this call.
                    // WM_NCCALCSIZE reads it when it handles a maximized MDI child.
                    this.isCaptionBitStrippedFromStyle = true;
                    this.CallWndProcBaseWithoutBits(ref m, NativeWindowMethods.WS_CAPTION);
                }
                finally
                {
                    this.isCaptionBitStrippedFromStyle = oldIsCaptionBitStrippedFromStyle;
                }
            }

			/// <summary>
			/// Visible top-docked control heights and bottom-docked control heights are summed
			/// separately, and the larger of the two sums is used; widths are handled the same way
			/// for left and right. The rounded border width is then added, and the width is raised
			/// to at least the minimum caption area width. Controls with other dock styles are
			/// ignored. Example: top heights 30 and 20 against a bottom height of 40 give 50, plus
			/// a border of 4, for 54.
			/// </summary>
			private Size CalculateMinSize()
			{
				Size controlSize = new Size();
				Size itemSize = new Size();

				#region code that iterates the controls in a form
				Control.ControlCollection frmControls = form.Controls;
				int localFormControlsCount = frmControls.Count;
				// Only direct children of the form are counted; nested controls do not contribute.
				for ( int i = 0; i < localFormControlsCount; i++ )
				{
					Control qfrm = frmControls[ i ];
					if ( qfrm.Visible )
						switch ( qfrm.Dock )
						{
							case DockStyle.Top:
								controlSize.Height += qfrm.Size.Height;
								continue;
							case DockStyle.Bottom:
								itemSize.Height += qfrm.Size.Height;
								continue;
							case DockStyle.Left:
								controlSize.Width += qfrm.Size.Width;
								continue;
							case DockStyle.Right:
								itemSize.Width += qfrm.Size.Width;
								continue;
							default:
								continue;
						}
				}

				Size resultSize = new Size();
				#endregion // code that iterates the controls in a form

				// Now account for my added border size
				//
				int borderSizeNC = this.formManager.RoundedFormBorderWidth;
				// The border width is added once to each dimension.
				resultSize.Width = Math.Max( controlSize.Width, itemSize.Width ) +  borderSizeNC;
				resultSize.Height = Math.Max( controlSize.Height, itemSize.Height  ) +  borderSizeNC;


				// Ensure the form is big enough to draw the caption
				//
				int minimumCaptionAreaWidth = this.formManager.FormStyleSettings.Metrics.MinimumCaptionAreaWidth;
				// The minimum caption width raises only the width; the height is left as computed.
				resultSize.Width = Math.Max( resultSize.Width, minimumCaptionAreaWidth );
				return resultSize;
			}

            /// <summary>
            /// If a correction is already armed, the counter is incremented; otherwise the flag is
            /// armed. A request is therefore never lost when one is already pending.
            /// </summary>
            private void FixSizeOnNextWindowPosChanging()
            {
                if (this.correctFormSizeInWindowPosChanging)
                    this.correctFormSizeInWindowPosChangingCount++;
                else
                    this.correctFormSizeInWindowPosChanging = true;
            }

            /// <summary>
            /// AdjustWindowRectEx is applied to a rectangle of the client size, using the form's
            /// current style, extended style and menu flag. The growth of that rectangle is the
            /// non-client size. Example: 300x200 adjusted to 316x239 gives 16x39.
            /// </summary>
            private Size GetNonClientSize(Size clentSize)
            {
                NativeWindowMethods.RECT r = new NativeWindowMethods.RECT(0, 0, clentSize.Width, clentSize.Height);

                try
                {
                    IntPtr formStyleHwnd = NativeWindowMethods.GetWindowLong(form.Handle, NativeWindowMethods.GWL_STYLE);
                    // The value is read through ToInt64 and then cast to int, so only its low 32
                    // bits are kept.
                    int formStyle = (int)formStyleHwnd.ToInt64();
                    IntPtr formExStyleHwnd = NativeWindowMethods.GetWindowLong(form.Handle, NativeWindowMethods.GWL_EXSTYLE);
                    int formExStyle = (int)formExStyleHwnd.ToInt64();

                    NativeWindowMethods.AdjustWindowRectExApi(ref r, formStyle, this.FormHasMenu, formExStyle);
                }
                catch (SecurityException)
                {
                    // When the style cannot be read, an empty size is returned and callers
                    // subtract nothing.
                    return Size.Empty;
                }

                return new Size(r.Rect.Size.Width - clentSize.Width, r.Rect.Size.Height - clentSize.Height);
            }

            private void OnComponentChanging(object sender, ComponentChangingEventArgs e)
            {
                PropertyDescriptor pd = e.Member as PropertyDescriptor;

                // Only changes to this form's ClientSize property matter here.
                if (e.Component == this.form && 
					pd != null && pd.Name == "ClientSize")
                {
					// Outside a designer transaction, or when there is no designer host, the next
					// WM_WINDOWPOSCHANGING is armed to correct the size.
					IDesignerHost host = this.DesignerHost;

					// Don't do this if the form is in the midst of a transaction 
					// because it is occurring because a new size has been restored
					if (host == null || host.InTransaction == false)
						this.FixSizeOnNextWindowPosChanging();
                }
            }

			private IDesignerHost DesignerHost
			{
				get 
				{ 
					ISite site = this.form.Site;

					// A form that is not sited returns null, and callers treat that as having no
					// designer host.
					return site == null ? null : (IDesignerHost)site.GetService(typeof(IDesignerHost));
				}
			}

			private IComponentChangeService ComponentChangeService
			{
				get 
				{ 
					ISite site = this.form.Site; 
					// Returns null when the form has no site; otherwise the service is obtained
					// from the site.
					return null == site ? null : (IComponentChangeService)site.GetService(typeof(IComponentChangeService)); 
				} 
			}

            protected override void OnHandleChange()
            {
                // When the form's handle is gone but neither the form nor the manager is disposed,
                // the subclass records that a handle must be assigned again and the manager
                // reinstalls its hook. This happens before base.OnHandleChange runs.
                if (this.form.IsHandleCreated == false && this.form.IsDisposed == false && this.formManager.IsDisposed == false)
                {
                    this.assignHandleNeeded = true;
                    this.formManager.InstallHook();
                }

                base.OnHandleChange();
            }
		}
		#endregion // FormSubClasser
    }
}
