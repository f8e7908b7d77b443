/*
 * A borderless form that never appears in the taskbar draws a tooltip through the tooltip's
 * metrics object and hides when a mouse button is pressed. When it loads, when its handle is
 * created and whenever it becomes visible, it tries to register itself as an application message
 * filter, so button presses anywhere in the application also hide it. The filter is removed when
 * the form hides (deferred through BeginInvoke), closes or loses its handle. ToolTipFormEx adds
 * topmost placement, an optional drop shadow through the window class style, click-through hit
 * testing and a 1x1 minimum track size.
 */
using System;

using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
    #region ToolTipForm Class

    internal class ToolTipForm : Form, IMessageFilter
    {
        private ToolTip toolTip;
        private Control owningControl;
        /// <summary>
        /// True only between a successful AddFilter and the next RemoveFilter, so the several
        /// events that call AddFilter register the form once.
        /// </summary>
        private bool filterAdded;
        /// <summary>
        /// Cleared on the first failed registration, after which AddFilter never retries;
        /// ToolTipFormEx also reads it to decide how to answer NCHITTEST.
        /// </summary>
        protected bool canAddMessageFilter = true;

        public ToolTipForm(ToolTip toolTip, System.Windows.Forms.Control owningControl)
        {
            this.AccessibleRole = AccessibleRole.ToolTip;
            // The accessible name is read from the tooltip text once, at construction.
            this.AccessibleName = toolTip.ToolTipText;

            this.toolTip = toolTip;
            this.owningControl = owningControl;

            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ControlBox = false;

            // IsFullTrust is false here and true in ToolTipFormEx, so only the base form clears
            // MinimumSize; the derived form lowers the minimum through GETMINMAXINFO instead.
            if (IsFullTrust == false)
                this.MinimumSize = System.Drawing.Size.Empty;

            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.Selectable, false);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.Visible = false;
            // Associate a control handle.
            //
            this.CreateControl();
            this.Hide();
        }

        internal Infragistics.Win.ToolTip ToolTip
        {
            get { return this.toolTip; }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The whole tooltip is drawn in the background pass, which is why OnPaint is empty;
            // AllPaintingInWmPaint and double buffering keep both passes in one buffered paint.
            this.toolTip.ToolTipMetrics.DrawToolTip(e.Graphics,
                this.toolTip.ToolTipMetrics.GetDrawToolTipInfo(false));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A press over the form asks the owning tooltip to hide rather than only hiding the
            // form.
            if (this.toolTip != null)
                this.toolTip.Hide();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // do nothing since we've already painted the background.
        }

        public Control OwningControl { get { return this.owningControl; } }

        /// <summary>
        /// Does nothing if already registered, after an earlier failure, or while the form is
        /// disposing or disposed.
        /// </summary>
        private void AddFilter()
        {
            if (this.filterAdded)
                return;

            if (!this.canAddMessageFilter)
                return;

            if (this.IsDisposed || this.Disposing)
                return;

            try
            {
				// The UnmanagedCode assertion lets registration proceed for partially trusted
				// callers; any exception from the assert or the registration lands in the catch
				// and disables filtering for good.
				System.Security.Permissions.SecurityPermission permission = new System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);
				permission.Assert();

                Utilities.AddMessageFilter(this);
            }
            catch
            {
                this.canAddMessageFilter = false;
                return;
            }

            // Set only after registration succeeded, so a failure leaves the flag false.
            this.filterAdded = true;
        }

        private void RemoveFilter()
        {
            if (!this.filterAdded)
                return;

            // The flag is cleared before removal, so a second queued or repeated call returns
            // early.
            this.filterAdded = false;
            Utilities.RemoveMessageFilter(this);
        }

        #region IMessageFilter Members

        /// <summary>
        /// Sees messages from the whole application's message loop, including clicks on other
        /// controls; returning false lets every message continue to its target, so the filter only
        /// observes.
        /// </summary>
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case (int)WindowsMessages.NCLBUTTONDOWN:
                case (int)WindowsMessages.NCRBUTTONDOWN:
                case (int)WindowsMessages.NCMBUTTONDOWN:
                case (int)WindowsMessages.LBUTTONDOWN:
                case (int)WindowsMessages.RBUTTONDOWN:
                case (int)WindowsMessages.MBUTTONDOWN:
                    // Hide the tooltip when a mouse button is pressed.
                    //
                    this.Hide();
                    break;
            }

            return false;
        }
        #endregion //IMessageFilter Members

        protected override void OnClosed(EventArgs e)
        {
            this.RemoveFilter();

            base.OnClosed(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            this.AddFilter();

            base.OnLoad(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (this.Visible)
                this.AddFilter();
            else
            {
                // BeginInvoke needs a window handle; without one the filter stays registered until
                // the form closes or its handle is destroyed.
                if (this.filterAdded && this.IsHandleCreated)
                {
                    // Remove the filter asynchronously.
                    this.BeginInvoke(new MethodInvoker(this.RemoveFilter));
                }
            }

            base.OnVisibleChanged(e);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Unregisters so a form without a window no longer reacts to application-wide clicks.
            this.RemoveFilter();
            base.OnHandleDestroyed(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // The base runs first so the handle exists before the filter is added.
            base.OnHandleCreated(e);

            this.AddFilter();
        }

        protected virtual bool IsFullTrust
        {
            get { return false; }
        }

        /// <summary>
        /// The base form ignores shadows; ToolTipFormEx stores the value and applies it through
        /// CreateParams.
        /// </summary>
        protected internal virtual bool DisplayShadow 
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
            
        protected override void CreateHandle()
        {
            base.CreateHandle();

            // Initialize the region and opacity when the handle is
            // first created.
            //
            if (false == this.RecreatingHandle)
            {
                try
                {
                    // Balloon, Office 2007 and Vista styles get the non-rectangular region from
                    // the metrics; other styles use a null region, which is the full rectangle.
                    if (this.toolTip.IsBalloon ||
                        this.toolTip.IsOffice2007 ||
                        this.toolTip.IsWindowsVista)
                    {
                        this.Region = this.toolTip.ToolTipMetrics.GetToolTipRegion();
                    }
                    else
                        this.Region = null;
                }
                    // Guard against the error so that the styles which
                    // don't need a region work without full trust.
                    //
                catch (System.Security.SecurityException)
                {
                }

                this.Opacity = this.toolTip.Opacity;
            }
        }
    }
    #endregion //ToolTipForm Class

    #region ToolTipFormEx Class

    // Since the ToolTipForm is currently a base class and we don't want
    // to create a public api at this point for supporting the shadow
    // feature, we can just add an override for the create params that
    // inherits from the base.
    //

    internal class ToolTipFormEx : ToolTipForm
    {
        /// <summary>
        /// The Win32 class style that gives a window a drop shadow.
        /// </summary>
        private const int CS_DROPSHADOW = 0x00020000;
        private bool displayShadow;

        public ToolTipFormEx(ToolTip toolTip, Control owningControl)
            : base(toolTip, owningControl)
        {
        }

        // Make the form topmost.
        //
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // Runs after the base handler, so the filter is already registered when the window is
            // made topmost.
            NativeWindowMethods.MakeTopMost(this, true, false);
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                // Hide the tooltip when the application is activated or
                // deactivated.
			    case (int)WindowsMessages.ACTIVATEAPP:
					// Hides first, then lets default processing handle activation as usual.
					this.Hide( );
					base.WndProc(ref m);
					break;

                // Hide the tooltip when a mouse button is pressed over it.
                //
                case (int)WindowsMessages.NCLBUTTONDOWN:
                case (int)WindowsMessages.NCRBUTTONDOWN:
                case (int)WindowsMessages.NCMBUTTONDOWN:
                case (int)WindowsMessages.LBUTTONDOWN:
                case (int)WindowsMessages.RBUTTONDOWN:
                case (int)WindowsMessages.MBUTTONDOWN:
                    this.Hide();
                    // Returns without base processing, so these presses never reach the form's
                    // OnMouseDown.
                    return;
                case (int)WindowsMessages.NCHITTEST:
                    // Once the message filter can no longer be added,
                    // use the default hit testing.
                    //
                    if (false == this.canAddMessageFilter)
                    {
                        base.WndProc(ref m);
                        return;
                    }

                    // -1 is HTTRANSPARENT, so clicks pass through to the window underneath, where
                    // the message filter sees them and hides the tooltip.
                    m.Result = (IntPtr)(-1);
                    return;
                case (int)WindowsMessages.GETMINMAXINFO:
                    base.WndProc(ref m);

                    // The native window doesn't respect our minimum size
                    // when we are trying to force a region on it.
                    //
                    NativeWindowMethods.MINMAXINFO m1 =
                        (NativeWindowMethods.MINMAXINFO)
                        System.Runtime.InteropServices.Marshal.PtrToStructure(
                        m.LParam, typeof(NativeWindowMethods.MINMAXINFO));

                    // The default processing fills in the system minimum; replacing it with 1x1
                    // lets a small tooltip keep its size instead of being enlarged.
                    m1.ptMinTrackSize = new NativeWindowMethods.POINT(1, 1);
                    // The modified structure is written back into the caller's buffer, and a zero
                    // result reports the message as handled.
                    System.Runtime.InteropServices.Marshal.StructureToPtr(m1, m.LParam, true);
                    m.Result = IntPtr.Zero;

                    return;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        protected override bool IsFullTrust
        {
            get { return true; }
        }

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                CreateParams initParams = base.CreateParams;
   
                // Requires an NT platform at version 5.1 or later: 5.0 fails because its minor
                // version is below 1, 5.1 passes, and 6.0 passes on the major version alone.
                if (this.displayShadow)
                {
                    System.OperatingSystem os = System.Environment.OSVersion;

                    if (os.Platform == System.PlatformID.Win32NT &&
                        (os.Version.Major > 5 || (os.Version.Major == 5 && os.Version.Minor >= 1)))
                    {
                        // Turns on shadows for rectangular top-level windows.
                        initParams.ClassStyle |= CS_DROPSHADOW;
                    }
                }

                return initParams;
            }
        }

        protected internal override bool DisplayShadow
        {
            get { return displayShadow; }
            set
            {
                // Setting the same value returns early, avoiding a needless handle recreation.
                if (displayShadow == value)
                    return;

                this.displayShadow = value;

                // The class style only takes effect when the window
                // handle is recreated.
                //
                if (this.IsHandleCreated)
                    this.RecreateHandle();
            }
        }
    }
    #endregion // ToolTipFormEx Class
    
}
