#region Using directives

using System;
using System.Drawing;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;

#endregion // Using directives
namespace Infragistics.Win
{
    /// <summary>
    /// Infragistics panel class. Provides more functionality over the System.Windows.Forms.Panel.
    /// Fixes problems with setting AutoScroll to false and AutoScrollMinSize to (0,0).
    /// <seealso cref="UltraPanel"/>
    /// </summary>
	[System.ComponentModel.ToolboxItem( false ), System.Windows.Forms.Docking( System.Windows.Forms.DockingBehavior.Never )]
	public class IGPanel : System.Windows.Forms.Panel
	{
		#region class PanelSubClasser

		// We need to subclass to fix an isuse with AutoScrollMinSize
		// and AutoScroll = false
		[System.Security.SuppressUnmanagedCodeSecurity]
        [ComVisible(false)]
		private class PanelSubClasser : System.Windows.Forms.NativeWindow
		{
			private const int WM_SETREDRAW = 0x000B;
			private const int WM_HSCROLL = 0x0114;
			private const int WM_VSCROLL = 0x0115;
			private const int WM_MOUSEWHEEL = 0x020A;

			// RDW_INVALIDATE | RDW_INTERNALPAINT | RDW_ERASE | RDW_ALLCHILDREN | RDW_UPDATENOW | RDW_FRAME
			private const uint RedrawFlags = 0x0587;

			private IGPanel panel;
			private bool active;

			internal PanelSubClasser( IGPanel panel )
			{
				// assign our stabndard native window class members
				this.panel			= panel;
				base.AssignHandle( panel.Handle );

				// activate the subclass after we assigned the handle
				this.active			= true;
			}

			internal bool Active
			{
				get { return this.active; }
				set { this.active = value; }
			}


            #region WndProc
            /// <summary>
            /// Called to allow handling of a Window procedure message.
            /// </summary>
            /// <param name="m">(ref Message) Windows Message Object</param>
            [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode = true)]
            protected override void WndProc( ref Message m )
			{
				if (this.active)
				{
					NativeWindowMethods.RECT rect;

					switch ( m.Msg )
					{
						case WM_HSCROLL:
						case WM_VSCROLL:
						case WM_MOUSEWHEEL:
							if ( m.Msg != WM_MOUSEWHEEL || 0 != (NativeWindowMethods.GetWindowStyle(m.HWnd) & (NativeWindowMethods.WindowStyle.WS_VSCROLL | NativeWindowMethods.WindowStyle.WS_HSCROLL)) )
							{
								// turn off redraw just for the basecall.
								NativeWindowMethods.SendMessageApi( m.HWnd, WM_SETREDRAW, NativeWindowMethods.FALSE, IntPtr.Zero );
								base.WndProc( ref m );
								NativeWindowMethods.SendMessageApi( m.HWnd, WM_SETREDRAW, NativeWindowMethods.TRUE, IntPtr.Zero );

								rect = NativeWindowMethods.RECT.FromXYWH( 0, 0, panel.Width, panel.Height );
								NativeWindowMethods.RedrawWindowApi( m.HWnd, ref rect, IntPtr.Zero, RedrawFlags );
								return;
							}
							break;
					}
				}

				base.WndProc( ref m );
			}


            #endregion //WndProc
		}
		#endregion // class PanelSubClasser

		#region Member Variables

		private object		subClasser;
		private bool		securityExceptionEncountered;
		private Point		lastAutoScrollPoint;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="IGPanel"/> class.
		/// </summary>
		public IGPanel()
		{
			// Set styles that we always want
			this.SetStyle( ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true );
		}

		#endregion // Constructor

		#region Base Class Overrides

			#region AutoScroll
		/// <summary>
		/// Determines if AutoScrolling should be enabled.
		/// </summary>
		public override bool AutoScroll
		{
			get { return base.AutoScroll; }

			set
			{
				base.AutoScroll = value;
				this.VerifyAutoScroll();
			}
		}
			#endregion // AutoScroll

		#region Dispose

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="IGPanel"/> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (this.subClasser != null)
				{
					try
					{
						// We don't want to cache this but using a new one is fine.
						SecurityPermission permission = new SecurityPermission( System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode );

						if (Utilities.CanAssert)
							permission.Assert();
	                
						this.DeactivateSubClasser();

						this.subClasser = null;

						System.Security.CodeAccessPermission.RevertAssert();
					}
					catch (System.Security.SecurityException)
					{
					}
				}
			}
				
			base.Dispose( disposing );
		}

		#endregion // Dispose

			#region OnCreateControl
		/// <summary>
		/// OnCreateControl override that ensures any settings that won't take effect on control creation are
		/// applied.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			this.VerifyAutoScroll();
		}
			#endregion // OnCreateControl

			#region ScrollToControl
		/// <summary>
		/// Scrolls to control specified
		/// </summary>
		protected override System.Drawing.Point ScrollToControl( Control activeControl )
		{
			Point pt = base.ScrollToControl( activeControl );

			if ( this.LastAutoScrollPoint != pt )
			{
				this.LastAutoScrollPoint = pt;

				this.Invalidate( );
			}

			return pt;
		}
			#endregion // ScrollToControl

			#region OnVisibleChanged
		/// <summary>
		/// OnVisibleChanged override that ensures any settings that won't take effect before the control was
		/// visible are applied.
		/// </summary>
		protected override void OnVisibleChanged( EventArgs e )
		{
			base.OnVisibleChanged( e );

			this.VerifyAutoScroll();
		}
			#endregion // OnVisibleChanged

		#endregion // Base Class Overrides
	
		#region Methods

		#region CanScroll
		/// <summary>
		/// Determines if autoscrolling is enabled in this instance.
		/// </summary>
		protected virtual bool CanScroll
		{
			get
			{
				return !this.DesignMode && 
						!this.IsDisposed &&
						!this.Disposing &&
						this.Visible &&
						this.IsHandleCreated &&
						this.AutoScroll;
			}
		}
		#endregion // CanScroll

		#region CanSubclass
		/// <summary>
		/// Returns true if subclassing is allowed.
		/// </summary>
		protected bool CanSubclass
		{
			get
			{
				return !this.securityExceptionEncountered;
			}
		}
		#endregion // CanSubclass

        #region LastAutoScrollPoint

        internal Point LastAutoScrollPoint
        {
            get { return this.lastAutoScrollPoint; }
            set { this.lastAutoScrollPoint = value; }
        }

        #endregion //LastAutoScrollPoint

        #region VerifyAutoScroll
		/// <summary>
		/// Performs the necessary actions to ensure that autoscrolling properly works when AutoScroll is disabled.
		/// </summary>
		protected void VerifyAutoScroll()
		{
			if ( this.securityExceptionEncountered )
				return;

			bool canScroll = this.CanScroll;

			// there is no need to do anything if we can't scroll and we don't have a sub
			// class active
			if ( !canScroll && this.subClasser == null )
				return;

			try
			{
				// create a permissions set that we will use to assert
				System.Security.PermissionSet permissionSet = new PermissionSet(null);
				permissionSet.AddPermission(new SecurityPermission( System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode ));
				permissionSet.AddPermission(new UIPermission(UIPermissionWindow.SafeTopLevelWindows) );

				// only assert if highly trusted
				if (Utilities.CanAssert)
					permissionSet.Assert();

				// deactivate the subclass if we shouldn't scroll
				if ( !canScroll )
					this.DeactivateSubClasser();
				else
					this.ActivateSubClasser();

				System.Security.CodeAccessPermission.RevertAssert();
				System.Security.CodeAccessPermission.RevertAssert();
			}
			catch ( System.Security.SecurityException )
			{
				// if we encounter a security exception while creating the subclass,
				// ignore subclassing
				this.securityExceptionEncountered = true;
			}
		}
		#endregion // VerifyAutoscroll

			#region ActivateSubClasser
		/// <summary>
		/// Activates the subclass, creating it if necessary.
		/// </summary>
		private void ActivateSubClasser()
		{
			if ( this.subClasser == null )
				this.subClasser = new IGPanel.PanelSubClasser( this );
			
			PanelSubClasser subClasser = this.subClasser as PanelSubClasser;

			subClasser.Active = true;
		}
			#endregion // ActivateSubClasser

			#region DeactivateSubClasser
		/// <summary>
		/// deactivates the subclasser.
		/// </summary>
		private void DeactivateSubClasser()
		{
			PanelSubClasser subClasser = this.subClasser as PanelSubClasser;

			if ( subClasser != null )
				subClasser.Active = false;
		}
			#endregion // DeactivateSubClasser

			#region PaintTransparentBackground
		/// <summary>
		/// Called to paint any transparent regions.
		/// </summary>
		/// <param name="g">Graphics used during the painting operation</param>
		/// <param name="clipRectangle">Clipping rectangle.</param>
		protected void PaintTransparentBackground(System.Drawing.Graphics g, System.Drawing.Rectangle clipRectangle)
		{
			Color backColor = this.BackColor;

			// Make sure our BackColor property was not transparent.
			if (backColor.A == 255)
			{
				GraphicsState oldState = g.Save();

				Matrix transform = g.Transform;

				try
				{
					Rectangle offsetRect = clipRectangle;
					offsetRect.X			+= this.Left;
					offsetRect.Y			+= this.Top;

					using (PaintEventArgs ev = new PaintEventArgs( g, offsetRect ))
					{
						g.TranslateTransform( (float)-this.Left, (float)-this.Top, MatrixOrder.Prepend );
						this.InvokePaintBackground( this.Parent, ev );
						
						// re-establish the transform before the TranslateTransform call
						// switched out cause we dont want to modify the underlying graphic's
						// transform.
						g.Transform	= transform;
						g.TranslateTransform( (float)-this.Left, (float)-this.Top, MatrixOrder.Prepend );
						this.InvokePaint( this.Parent, ev );        
					}
				}
				finally
				{
					g.Transform = transform;
					transform.Dispose();
					g.Restore( oldState );
				}
			}
			else
			{
				using ( PaintEventArgs ev = new PaintEventArgs( g, clipRectangle ) )
				{
					base.OnPaintBackground( ev );
				}
			}
		}
		#endregion // PaintTransparentBackground


		#endregion // Methods
	}
}
