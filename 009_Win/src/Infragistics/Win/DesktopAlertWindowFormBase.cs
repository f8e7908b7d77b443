using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Drawing;

namespace Infragistics.Win
{

    #region DesktopAlertWindowFormBase

    /// <summary>
    /// A form that can act as a <see cref="DesktopAlert"/> window.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), Browsable(false), ToolboxItem(false)]
	public class DesktopAlertWindowFormBase : Form
	{
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="DesktopAlertWindowFormBase"/>
        /// </summary>
        /// <param name="desktopAlertWindow">The <see cref="System.Windows.Forms.Control"/> to display in the <see cref="DesktopAlertWindowFormBase"/> </param>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public DesktopAlertWindowFormBase(Control desktopAlertWindow)
		{
			if (desktopAlertWindow == null)
				throw new ArgumentNullException("desktopAlertWindow");

			this.AutoScaleBaseSize = new Size(5, 13);
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;

			this.Name = "DesktopAlertWindow";
			this.Text = "DesktopAlertWindow";
			this.ClientSize = Size.Empty;
			this.MinimumSize = new Size(1, 1);
			this.AllowTransparency = true;

			desktopAlertWindow.Dock = DockStyle.Fill;
			this.Controls.Add(desktopAlertWindow);
		}

        #endregion //Constructor

        #region Base Class Overrides

        /// <summary>
        /// Raises the <see cref="Form.Closed"/> event.
        /// </summary>
        /// <param name="e">Event data associated with the event.</param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        /// <summary>
        /// Called when the size of the control has changed
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Called when the location of the control has changed
        /// </summary>
        /// <param name="e">Receives event arguments that represent the parameters associated with the event.</param>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
        }

        #endregion //Base Class Overrides

        #region ShowWindow

        /// <summary>
		/// Shows the <see cref="DesktopAlert"/> window in the specified bounds.
		/// </summary>
        /// <param name="bounds">Specifies the bounds of the new window</param>
        /// <param name="opacity">The opacity</param>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public void ShowWindow(Rectangle bounds, float opacity)
		{
			// Initialize the opacity to 0 before calling into the internals of the form.
			if (!this.IsHandleCreated)
                this.Opacity = 0;

            Control desktopAlertWindow = this.DesktopAlertWindow;
            if (desktopAlertWindow != null)
            {
                desktopAlertWindow.Visible = true;
            }

            opacity = Math.Min(opacity, 1);
            opacity = Math.Max(opacity, 0);
            this.Opacity = opacity;

            this.SetBoundsCore(bounds.Left, bounds.Top, bounds.Width, bounds.Height, BoundsSpecified.All);

            if (!this.Visible)
                this.ShowNoActivate(bounds.Location, true);
		}

        private void ShowNoActivate(Point location, bool topMost)
        {
            IntPtr hWndInsertAfter = topMost ? NativeWindowMethods.HWND_TOPMOST : IntPtr.Zero;
            NativeWindowMethods.SetWindowPos(
                this.Handle, hWndInsertAfter,
                location.X, location.Y, 0, 0, (NativeWindowMethods.SWP_NOSIZE | NativeWindowMethods.SWP_NOACTIVATE));

            NativeWindowMethods.ShowWindow(this.Handle, (int)NativeWindowMethods.ShowWindowStyles.SW_SHOWNA);
        } 
		#endregion //ShowWindow

        /// <summary>
        /// Disposes the object
        /// </summary>
        /// <param name="disposing">If true, performs cleanup in addition to unhooking controls.</param>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                Control desktopAlertWindow = this.DesktopAlertWindow;
                if (desktopAlertWindow != null)
                {
                    this.Controls.Remove(desktopAlertWindow);
                }
			}

			base.Dispose(disposing);
		}

        #region Properties

            #region Protected

        /// <summary>
        /// Returns the default size of the form.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        protected override Size DefaultSize
        {
            get { return Size.Empty; }
        }

            #endregion //Protected

            #region Protected Internal

        /// <summary>
        /// Returns a boolean flag indicating if the security manager is satisfied.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// <b>IsFullTrust</b> is used to determine if certain <see cref="DesktopAlert"/> settings should be applied (e.g. transparency). The SecurityManager can not be called when in partial trust; this property returns a static flag with the info.
        /// </p>
        /// </remarks>
        protected internal virtual bool IsFullTrust
        {
            get { return false; }
        }

            #endregion //Protected Internal

            #region Internal

        internal Control DesktopAlertWindow
        {
            get
            {
                Control.ControlCollection controls = this.Controls;

                return controls != null && controls.Count > 0
                    ? controls[0]
                    : null;
            }
        } 
            #endregion //Internal

        #region Protected Overrides

        /// <summary>
        /// Specifies the characteristics of a new window that is being created.
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams
		{
			get
			{	
				CreateParams cp = base.CreateParams;
                                                cp.ExStyle |= NativeWindowMethods.WS_EX_TOOLWINDOW;
				   return cp;
			}
		}
            #endregion //Protected Overrides

        #endregion //Properties
	}
    #endregion //DesktopAlertWindowFormBase

    #region DesktopAlertWindowForm

    /// <summary>
    /// A form that can act as a <see cref="DesktopAlertWindow"/> window.
    /// </summary>
	[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), ToolboxItem(false)]
	public class DesktopAlertWindowForm : DesktopAlertWindowFormBase
	{
        #region Constants

        private const int WM_MOUSEACTIVATE = 0x0021;
        private const int MA_NOACTIVATE = 3;
        private const int CS_SAVEBITS = 0x0800;

        #endregion //Constants

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="DesktopAlertWindowForm"/>
        /// </summary>
        /// <param name="desktopAlertWindow">The <see cref="System.Windows.Forms.Control"/> to display in the <see cref="DesktopAlertWindowFormBase"/> </param>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public DesktopAlertWindowForm(Control desktopAlertWindow) : base(desktopAlertWindow)
		{
		}

        #endregion //Constructor

        #region Base Class Overrides

		#region WndProc

        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode=true)]
		/// <summary>
		/// Called by the common language runtime each time a Windows message is sent to the control.
		/// </summary>
		/// <param name="message">Receives a <see cref="Message"/>, which represents the Windows message to process.</param>
		protected override void WndProc(ref Message message)
		{
            #region MOUSEACTIVATE

            if (message.Msg == WM_MOUSEACTIVATE)
            {
                // the window must not be activated when it is clicked
                message.Result = new IntPtr(MA_NOACTIVATE);
                return;
            } 
            #endregion //MOUSEACTIVATE

            #region GETMINMAXINFO

            if (message.Msg == NativeWindowMethods.WM_GETMINMAXINFO)
            {
                base.WndProc(ref message);

                NativeWindowMethods.MINMAXINFO minMaxInfo = (NativeWindowMethods.MINMAXINFO)Marshal.PtrToStructure(message.LParam, typeof(NativeWindowMethods.MINMAXINFO));

                minMaxInfo.ptMinTrackSize = new NativeWindowMethods.POINT(1, 1);

                Marshal.StructureToPtr(minMaxInfo, message.LParam, true);

                message.Result = IntPtr.Zero;
                return;
            }
            #endregion //GETMINMAXINFO	

            #region NCCALCSIZE

            if (message.Msg == NativeWindowMethods.WM_NCCALCSIZE)
            {
                IntPtr wParam1 = message.WParam;
                if (wParam1.ToInt64() == 1 && this.WindowState != FormWindowState.Minimized)
                {
                    NativeWindowMethods.NCCALCSIZE_PARAMS size = (NativeWindowMethods.NCCALCSIZE_PARAMS)message.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));

                    base.WndProc(ref message);
                    Marshal.StructureToPtr(size, message.LParam, false);

                    return;
                } // if (message.Msg == NativeWindowMethods.WM_NCCALCSIZE)
            }
            // (fall through)
            #endregion //NCCALCSIZE

			base.WndProc (ref message);
		}

		#endregion //WndProc

        #endregion //Base Class Overrides

        #region Properties

            #region Protected

        /// <summary>
        /// Specifies the characteristics of a new window that is being created.
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams
		{
            [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
			get
			{	
				CreateParams cp = base.CreateParams;

                cp.ClassStyle |= CS_SAVEBITS;
                cp.ExStyle |= NativeWindowMethods.WS_EX_TOOLWINDOW;

				   return cp;
			}
		}

            #endregion //Protected

            #region Protected Internal

        /// <summary>
        /// Returns a boolean flag indicating if the security manager is satisfied.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// <b>IsFullTrust</b> is used to determine if certain <see cref="DesktopAlert"/> settings should be applied (e.g. transparency). The SecurityManager can not be called when in partial trust; this property returns a static flag with the info.
        /// </p>
        /// </remarks>
        protected internal override bool IsFullTrust
        {
            get { return true; }
        }

            #endregion //Protected Internal

        #endregion //Properties
    }
    #endregion //DesktopAlertWindowForm
}
