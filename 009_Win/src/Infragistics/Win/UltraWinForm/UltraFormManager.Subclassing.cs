using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using Infragistics.Shared;
using Infragistics.Win;
using System.Threading;

namespace Infragistics.Win.UltraWinForm
{
	#region UltraFormManager Class

	/// <summary>
	/// Component used to manage the display of customizable caption bars for forms on the current thread.
	/// </summary>
	/// <remarks>
	/// Component used to manage the display of customizable caption bars for forms on the current thread.
	/// </remarks>
	public partial class UltraFormManager : UltraComponentControlManagerBase,
		Infragistics.Shared.IUltraLicensedComponent,
		ISupportInitialize,
		Infragistics.Win.UltraWinToolbars.IToolbarsManager, 
		IHandleUserPreferenceChanged
	{
		#region Private Members

		/// <summary>
		/// EVENT_FORMACTIVATIONCHANGED event constant
		/// </summary>
		private static readonly object EVENT_FORMACTIVATIONCHANGED = new object();

		/// <summary>
		/// EVENT_FORMDISPLAYSTYLECHANGED event constant
		/// </summary>
		private static readonly object EVENT_FORMDISPLAYSTYLECHANGED = new object();

		/// <summary>
		/// EVENT_DISPOSED event constant
		/// </summary>
		private static readonly object EVENT_DISPOSED = new object();

		/// <summary>
		/// EVENT_TOOLBARFORMBORDERSTYLECHANGED event constant
		/// </summary>
		private static readonly object EVENT_TOOLBARFORMBORDERSTYLECHANGED = new object();

		internal static readonly string DOCK_AREA_NAME_SUFFIX = SR.GetString("DockAreaNameSuffix");

		internal static Size MdiParentMainMenuBarControlBoxToolSize = new Size(16, 16);

		/// <summary>
		/// Object used to synchronize the installing and removing of the hook
		/// </summary>
		private static readonly object HookSyncObject = new object();

		/// <summary>
		/// Objects used to implement our own subclasser since none of the ones written
		/// in .NET worked
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		private class MdiClientSubClasser : NativeWindow
		{
			private UltraFormManager formManager = null;
			private bool active = false;
			private System.Windows.Forms.MdiClient mdiClient = null;
			private bool isInMdiDestroy = false;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="formManager"></param>
			/// <param name="mdiClient"></param>
			internal MdiClientSubClasser(UltraFormManager formManager, System.Windows.Forms.MdiClient mdiClient)
			{
				this.formManager = formManager;
				this.mdiClient = mdiClient;
				this.AssignHandle(mdiClient.Handle);
				this.active = true;
			}

			/// <summary>
			/// Deactivates the subclasser
			/// </summary>
			internal void Deactivate()
			{
				this.active = false;
				this.UnhookControlEvents();
			}

			/// <summary>
			/// Overriden. Called to listen for window messages
			/// </summary>
			/// <param name="m"></param>
			[SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
			protected override void WndProc(ref Message m)
			{
				if (this.active)
				{
					switch (m.Msg)
					{
						case NativeWindowMethods.WM_MDIACTIVATE:
						case NativeWindowMethods.WM_MDIDESTROY:
						{
							// do not bother if we are processing a sys command. this means we are either
							// handling a restore or a minimize
							if (formManager.ProcessingSysCommand ||
								!this.formManager.IsFormRounded ||
								this.formManager.form == null)
								break;

							try
							{
								// We need to handle setting up the menu merging when the form is dragged into
								// another one.
								//
								IntPtr mdiParentHwnd = NativeWindowMethods.GetParentApi(m.HWnd);

								if (m.Msg == NativeWindowMethods.WM_MDIACTIVATE &&	
									this.formManager.ActiveMdiChildForm != null &&
									this.formManager.ActiveMdiChildForm.Handle == m.WParam)
								{
									// the active child is activated again so let the default processing handle it
									break;
								}

								if (m.Msg == NativeWindowMethods.WM_MDIDESTROY &&
									this.formManager.ActiveMdiChildForm != null &&
									this.formManager.ActiveMdiChildForm.Handle != m.WParam)
								{
									// a child other than the active one is destroyed so let the default processing handle it
									break;
								}

								// We have to keep track of the fact that a syscommand is being processed
								// so we will ignore these messages received while the syscommand is being processed
								// because default processing is going to hide the system menu as they are
								// sent to re-evaluate the sysmenu and draw the titelbar
								//
								this.formManager.ProcessingSysCommand = true;

								this.formManager.RestoreMenus();

								// Remember that the mdi child is being destroyed while the default
								// processing of the message takes place.
								//
								bool oldIsInMdiDestroy = this.isInMdiDestroy;
								if (m.Msg == NativeWindowMethods.WM_MDIDESTROY)
									this.isInMdiDestroy = true;

								try
								{
									base.WndProc(ref m);
								}
								finally
								{
									this.isInMdiDestroy = oldIsInMdiDestroy;
								}
								this.formManager.ProcessingSysCommand = false;

								NativeWindowMethods.SendMessageApi(
									mdiParentHwnd, 
									NativeWindowMethods.WM_SETREDRAW, 
									NativeWindowMethods.TRUE, 
									IntPtr.Zero);

								NativeWindowMethods.RedrawWindowApi(
									mdiParentHwnd, 
									IntPtr.Zero, 
									IntPtr.Zero, 
									NativeWindowMethods.RDW_FRAME |
									NativeWindowMethods.RDW_INVALIDATE |
									NativeWindowMethods.RDW_INTERNALPAINT |
									NativeWindowMethods.RDW_ERASE |
									NativeWindowMethods.RDW_ALLCHILDREN |
									NativeWindowMethods.RDW_ERASENOW);

								// base processed the message
								return;
							}
							catch
							{
								// ignore errors from the api calls and let the default processing handle the message
							}
							finally
							{
								this.formManager.ProcessingSysCommand = false;
							}

							break;
						}
					}
				}

				// pass all messages except the ones being handled
				base.WndProc(ref m);
			}

			/// <summary>
			/// Called when the control's handle changes
			/// </summary>
			protected override void OnHandleChange()
			{
				if (this.active &&
					this.mdiClient != null &&
					this.mdiClient.IsDisposed == false &&
					this.mdiClient.IsHandleCreated == false)
				{
					this.mdiClient.HandleCreated += new EventHandler(this.OnControlHandleCreated);
					this.mdiClient.Disposed += new EventHandler(this.OnControlDisposed);
				}

				base.OnHandleChange();
			}

			/// <summary>
			/// Removes event handlers
			/// </summary>
			private void UnhookControlEvents()
			{
				this.mdiClient.HandleCreated -= new EventHandler(this.OnControlHandleCreated);
				this.mdiClient.Disposed -= new EventHandler(this.OnControlDisposed);
				this.mdiClient.Disposed -= new EventHandler(this.OnMdiClientDisposed);
				this.mdiClient.ControlRemoved -= new ControlEventHandler(this.OnMdiClientControlRemoved);
			}

			/// <summary>
			/// Called when the control is disposed
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void OnControlDisposed(object sender, EventArgs e)
			{
				this.UnhookControlEvents();
			}

			/// <summary>
			/// Called when the mdiclient gets a new handle
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void OnControlHandleCreated(object sender, EventArgs e)
			{
				this.UnhookControlEvents();
				this.AssignHandle(this.mdiClient.Handle);
			}

			/// <summary>
			/// Notification from the form manager that we should now hook up MdiClient events
			/// </summary>
			internal void OnMaximizedMdiChildrenCollectionCreated()
			{
				this.mdiClient.Disposed += new EventHandler(this.OnMdiClientDisposed);
				this.mdiClient.ControlRemoved += new ControlEventHandler(this.OnMdiClientControlRemoved);
			}

			/// <summary>
			/// Invoked when a child is removed from the mdiclient
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void OnMdiClientControlRemoved(object sender, ControlEventArgs e)
			{
				this.formManager.RemoveMaximizedMdiChildForm(e.Control as System.Windows.Forms.Form);
			}

			/// <summary>
			/// Invoked when the mdi client is going away. We need to clear the children
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void OnMdiClientDisposed(object sender, EventArgs e)
			{
				this.UnhookControlEvents();
				this.formManager.ClearMaximizedMdiChildren();
			}
		}

		/// <summary>
		/// Subclasser to only allow painting
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
        [System.Security.SuppressUnmanagedCodeSecurity]
		private class MdiParentSubClasser : NativeWindow
		{
			private UltraFormManager formManager = null;
			private bool active = false;
			private System.Windows.Forms.Form form = null;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="formManager"></param>
			/// <param name="form"></param>
			internal MdiParentSubClasser(UltraFormManager formManager, System.Windows.Forms.Form form)
			{
				IntPtr hWnd = form.Handle;
				this.form = form;
				this.formManager = formManager;
				this.AssignHandle(hWnd);
				this.active = true;
			}

			/// <summary>
			/// Deactivates the subclasser
			/// </summary>
			internal void Deactivate()
			{
				this.active = false;
				this.UnhookControlEvents();

				// clear reference
				this.form = null;
			}

			/// <summary>
			/// Overriden. Called to listen for window messages
			/// </summary>
			/// <param name="m"></param>
			[SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
			protected override void WndProc(ref Message m)
			{
				if (this.active)
					switch (m.Msg)
					{
						case NativeWindowMethods.WM_PAINT:
						case NativeWindowMethods.WM_ERASEBKGND:
						case NativeWindowMethods.WM_NCPAINT:
						{
							// Unlike form wrapped by the manager there are some cases where we need
							// to allow painting if the dwm is composition enabled and we are invalidating
							// just to trigger a redraw
							if (this.formManager.PreventMdiParentPaintProcessing)
							{
								if (m.Msg == NativeWindowMethods.WM_PAINT)
								{
									// don't allow the form to paint
									if (m.WParam == IntPtr.Zero)
									{
										// If we don't do this we will get a continual loop.
										NativeWindowMethods.PAINTSTRUCT ps = new NativeWindowMethods.PAINTSTRUCT();
										NativeWindowMethods.BeginPaint(m.HWnd, out ps);
										NativeWindowMethods.EndPaint(m.HWnd, ref ps);
									}
								}
								else if (m.Msg == NativeWindowMethods.WM_NCPAINT)
								{
									// we are suppressing the paint so that the topmost
									// form doesn't get updated. we'll hope that the wparam is the hrgn
									// and remember the flag so we can manually paint the caption area
									this.formManager.UpdateMdiParentInvalidationFlags(WmPaintEvents.WM_NCPAINT);

									// We are getting our defwindowproc message when defwindowproc can't 
									// handle a "real" paint of the region and single buffer the output so 
									// we need to allow the mdi parent to "paint" the non-client area.
									// without it, we end up drawing on the client area which can be fairly 
									// noticeable in apps that don't completely block out the area.
									// It also causes a different set of problems when we have the 
									// WM_NCPAINT modal. The main drawback there is that we are not 
									// drawing the title bar as active as we should so we will need
									// to update the title area when we call our update. Unfortunately
									// we can't just always defwndproc.
									if (NativeWindowMethods.IsDWMCompositionEnabled)
										base.WndProc(ref m);
								}
								else if (m.Msg == NativeWindowMethods.WM_ERASEBKGND)
									this.formManager.UpdateMdiParentInvalidationFlags(WmPaintEvents.WM_ERASEBKGND);

								m.Result = IntPtr.Zero;
								return;
							}
							break;
						}	
					}

				// pass all messages except the ones being handled
				base.WndProc(ref m);
			}

			/// <summary>
			/// Called when the control's handle changes
			/// </summary>
			protected override void OnHandleChange()
			{
				if (this.active &&
					this.form != null &&
					this.form.IsDisposed == false &&
					this.form.IsHandleCreated == false)
				{
					this.form.HandleCreated += new EventHandler(this.OnControlHandleCreated);
					this.form.Disposed += new EventHandler(this.OnControlDisposed);
				}

				base.OnHandleChange();
			}

			/// <summary>
			/// Removes event handlers
			/// </summary>
			private void UnhookControlEvents()
			{
				this.form.HandleCreated -= new EventHandler(this.OnControlHandleCreated);
				this.form.Disposed -= new EventHandler(this.OnControlDisposed);				
			}

			/// <summary>
			/// Called when the control is disposed
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void OnControlDisposed(object sender, EventArgs e)
			{
				this.UnhookControlEvents();
			}

			/// <summary>
			/// Called when the mdiclient gets a new handle
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void OnControlHandleCreated(object sender, EventArgs e)
			{
				this.UnhookControlEvents();
				this.AssignHandle(this.form.Handle);
			}
		}

		/// <summary>
		/// Subclassed
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		private partial class FormSubClasser : NativeWindow
		{
			private UltraFormManager formManager = null;
			private Form form = null;
			private bool active = false;
			private bool assignHandleNeeded = false;
			private bool needsLayoutWhenRestored = false;
			private bool correctFormSizeInNCCalcSize = true;
			private bool correctFormSizeInWindowPosChanging = false;
			
			private int performAutoScaleBaseSizeCheckCount = 0;
			private int correctFormSizeInWindowPosChangingCount = 0;

			private System.Windows.Forms.FormWindowState lastWindowStateInWM_WINDOWPOSCHANGING = System.Windows.Forms.FormWindowState.Normal;

			private bool nextSizeChangeIndicatesFormRestoringWindowBounds = false;

			private int windowHeightCorrectionAfterRestore = 0;

			private bool isCaptionBitStrippedFromStyle = false;
			private bool areStyleBitsBeingRemoved = false;
			private bool areStyleBitsBeingReAdded = false;

			/// <summary>
			/// signals that WM_CREATE has been processed so we don't change
			/// the non-theme, caption button locations
			/// </summary>
			internal bool inWMCreate = false;

			private bool restoringFromMinimizedState = false;

			/// <summary>
			/// Flag set to indicate when wm_windowposchgged is being processed
			/// </summary>
			private bool processingWM_WINDOWPOSCHANGED = false;

			/// <summary>
			/// Flag indicating whether deactivation can be delayed when we are 
			/// notified that we should deactivate when the form is fully
			/// maximized
			/// </summary>
			private bool delayDeactiveUntilDestroyed = false;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="formManager"></param>
			/// <param name="form"></param>
			/// <param name="handle"></param>
			internal FormSubClasser(UltraFormManager formManager, Form form, IntPtr handle)
			{
				this.formManager = formManager;
				this.form = form;
				this.AssignHandle(handle);
				this.active = true;
				this.needsLayoutWhenRestored = form.WindowState == System.Windows.Forms.FormWindowState.Minimized;
				
				// Hook into the ComponentChanging event so we don't get exceptions
				// when changing the active mdichild manager property of the
				// mdiparent from the designer.
				//
				IComponentChangeService cs = this.ComponentChangeService;
				if (null != cs)
					cs.ComponentChanging += new System.ComponentModel.Design.ComponentChangingEventHandler(OnComponentChanging);
			}

			/// <summary>
			/// Assigns the handle. Used to bring a plain subclasser online when the
			/// appropriate manager is loaded
			/// </summary>
			internal void Activate()
			{
				this.active = true;

				if (this.assignHandleNeeded && this.form.IsHandleCreated)
				{
					this.assignHandleNeeded = false;
					this.AssignHandle(this.form.Handle);
				}

				this.UpdateWindowFrame();
			}

			/// <summary>
			/// Deactivates the subclasser
			/// </summary>
			internal void Deactivate(bool delayUntilDestroyed)
			{
				if (delayUntilDestroyed)
				{
					delayDeactiveUntilDestroyed = true;
					return;
				}

				this.active = false;
				this.UpdateWindowFrame();
				delayDeactiveUntilDestroyed = false;
			}

			private void UpdateWindowFrame()
			{
				if (this.form == null || this.form.Disposing || this.formManager.isDisposing || this.form.IsHandleCreated == false)
					return;

				// Don't force the window frame to update while WM_CREATE is processed.
				// This was causing some problems in web browser control scenarios
				// and devenv.
				//
				if (this.inWMCreate)
					return;

				NativeWindowMethods.SetWindowPosApi(
					this.Handle,
					IntPtr.Zero,
					0, 0, 0, 0,
					NativeWindowMethods.SWP_FRAMECHANGED |
					NativeWindowMethods.SWP_NOSIZE |
					NativeWindowMethods.SWP_NOMOVE |
					NativeWindowMethods.SWP_NOZORDER |
					NativeWindowMethods.SWP_NOACTIVATE |
					NativeWindowMethods.SWP_NOOWNERZORDER);
			}

			/// <summary>
			/// Overriden. Called to listen for window messages
			/// </summary>
			/// <param name="m"></param>
			[SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
			protected override void WndProc(ref Message m)
			{
				WndProcImpl(ref m);
			}

		} 

		#endregion Private Members

		#region Base Class Overrides

		#region VerifyNotAlreadyManaged

		private void VerifyNotAlreadyManaged(Form form)
		{
			// check the container 1st
			// Do not use ISite.Container because it may be null when the component
			// gets dropped on to the form.
			//
			bool found = false;

			if (null != container)
			{
				foreach (IComponent component in container.Components)
				{
					Infragistics.Win.UltraWinToolbars.IToolbarsManager manager = component as Infragistics.Win.UltraWinToolbars.IToolbarsManager;

					if (manager != null && manager != this &&
						manager.DockWithinContainer == form)
					{
						found = true;
						break;
					}
				}
			}

			if (!found)
			{
				// if not, also check the design host
				IDesignerHost designHost = this.DesignerHost;

				if (designHost != null)
				{
					for (int i = 0; i < designHost.Container.Components.Count; i++)
					{
						Infragistics.Win.UltraWinToolbars.IToolbarsManager manager = designHost.Container.Components[i] as UltraFormManager;

						if (manager != null &&	manager != this &&
							manager.DockWithinContainer == form)
						{
							found = true;
							break;
						}
					}
				}
			}

			if (found)
				// explain the situation
				throw new NotSupportedException(SR.GetString("LE_V2_Exception_110"));
		}

		#endregion VerifyNotAlreadyManaged

		#region VerifyRedrawOn

		private void VerifyRedrawOn()
		{
			if (this.setRedrawPending)
			{
				// set the redraw back on
				this.SetRedraw(true);

				// If the active mdi child manager is maximized, resume its layout.
				//
				UltraFormManager mdiChildManager = this.ActiveMdiChildManager;
				if ( null != mdiChildManager )
				{
					System.Windows.Forms.Form mdiChildForm = mdiChildManager.Form;
					if ( null != mdiChildForm && System.Windows.Forms.FormWindowState.Maximized == mdiChildForm.WindowState )
						mdiChildForm.ResumeLayout( true );
				}
			}
		}

		#endregion VerifyRedrawOn	
    
		#endregion Base Class Overrides

		#region Subclasses

		#region SubObjectPropChangeHandler
        
		// Sub objects notify us of property changes through this delegate.
		//
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get 
			{
				if ( null == this.subObjectPropChangeHandler )
				{
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				}

				return this.subObjectPropChangeHandler;
			}
		}	
    
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			// don't set any of the dirty flags during initialization
			if ( this.Initialized )
			{
				// We need to ignore the props that may be changed in support of design mode
				// serialization.
				//
				if ( !this.Loading && !this.isActiveMdiChildManagerChanging )
				{
					this.DirtyChildElements();
				}

				// we only care about our objects				
				if (propChangeInfo.Source == this.appearances)
				{
					this.NotifyPropChange( UltraFormManagerPropertyIds.Appearances , propChangeInfo );
					return;
				}

				// now check the formStyleSettings object
				if ( propChangeInfo.Source == this.formStyleSettings )
				{
					FormStyleSettingsPropertyIds propId = (FormStyleSettingsPropertyIds)propChangeInfo.PropId;

					switch ( propId )
					{
						case FormStyleSettingsPropertyIds.Style:
							// When the FormDisplayStyle is changed to Standard, all the metrics
							// need to be dirtied so they can fetch their normal value rather
							// than the one appropriate for Standard form display style.
							// 
							this.FormStyleSettings.DirtyAllMetrics( );
							break;
					}

					this.NotifyPropChange( UltraFormManagerPropertyIds.FormStyleSettings , propChangeInfo );
				}
			}
		}

		#endregion // SubObjectPropChangeHandler

		#endregion // Subclasses

		#region IToolbarsManager Members

		#region FormDisplayStyle

		Infragistics.Win.UltraWinToolbars.FormDisplayStyle Infragistics.Win.UltraWinToolbars.IToolbarsManager.FormDisplayStyle
		{
			get { return this.CurrentFormDisplayStyle; }
		}

		#endregion // FormDisplayStyle

		#region IsFormActive

		bool Infragistics.Win.UltraWinToolbars.IToolbarsManager.IsFormActive
		{
			get { return this.DrawCaptionAsActive; }
		}

		#endregion //IsFormActive

		#region GetFormDisplayStyle

		Infragistics.Win.UltraWinToolbars.FormDisplayStyle Infragistics.Win.UltraWinToolbars.IToolbarsManager.GetFormDisplayStyle(Form mdiCildForm)
		{
			UltraFormManager ufm = FromForm(mdiCildForm);
			
			if (ufm == null)
				return Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard;

			return ufm.FormStyleSettings.FormDisplayStyleResolved;
		}

		#endregion //GetFormDisplayStyle		
	
		#region Disposed

		event EventHandler Infragistics.Win.UltraWinToolbars.IToolbarsManager.Disposed
		{
			add { this.Events.AddHandler(UltraFormManager.EVENT_DISPOSED, value);}
			remove{ this.Events.RemoveHandler(UltraFormManager.EVENT_DISPOSED, value);}
		}

		#endregion //Disposed

		#region FormDisplayStyleChanged

		event EventHandler Infragistics.Win.UltraWinToolbars.IToolbarsManager.FormDisplayStyleChanged
		{
			add { this.Events.AddHandler(UltraFormManager.EVENT_FORMDISPLAYSTYLECHANGED, value);}
			remove{ this.Events.RemoveHandler(UltraFormManager.EVENT_FORMDISPLAYSTYLECHANGED, value);}
		}		

		#endregion //FormDisplayStyleChanged

		#region FormActivationChanged
		event EventHandler Infragistics.Win.UltraWinToolbars.IToolbarsManager.FormActivationChanged
		{
			add { this.Events.AddHandler(UltraFormManager.EVENT_FORMACTIVATIONCHANGED, value);}
			remove{ this.Events.RemoveHandler(UltraFormManager.EVENT_FORMACTIVATIONCHANGED, value);}
		}
		#endregion 

		#region ResolveFormBorderAppearance
		void Infragistics.Win.UltraWinToolbars.IToolbarsManager.ResolveFormBorderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			Infragistics.Win.AppStyling.ResolutionOrderInfo order;
			Infragistics.Win.AppStyling.UIRole formBorderRole = UltraFormStyleUtils.GetRole(this, UltraFormStyleUtils.Role.UltraFormBorder, out order);

			if ( formBorderRole != null && order.UseStyleBefore )
			{
				if ( this.DrawCaptionAsActive )
					formBorderRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Active );

				formBorderRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
			}

			if ( formBorderRole != null && order.UseControlInfo && null != this.formStyleSettings )
			{
				if ( this.FormStyleSettings.HasFormBorderAppearance )
					this.FormStyleSettings.FormBorderAppearance.MergeData(ref appearance, ref requestedProps);
				
				if ( this.DrawCaptionAsActive && this.FormStyleSettings.HasCaptionAreaActiveAppearance )
					this.FormStyleSettings.CaptionAreaActiveAppearance.MergeData(ref appearance, ref requestedProps);
				
				if ( this.FormStyleSettings.HasCaptionAreaAppearance )
					this.FormStyleSettings.CaptionAreaAppearance.MergeData(ref appearance, ref requestedProps);
			}

			if ( formBorderRole != null && order.UseStyleAfter )
			{
				if ( this.DrawCaptionAsActive )
					formBorderRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Active );

				formBorderRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
			}


			if ( this.CurrentToolbarFormBorderStyle == UltraWinToolbars.ToolbarFormBorderStyle.Office2007 )
			{
				bool active = this.DrawCaptionAsActive;

				if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
				{
					if ( active )
						appearance.BackColor = Office2007ColorTable.Colors.RoundedFormBorderInnermost;
					else
						appearance.BackColor = Office2007ColorTable.Colors.RoundedFormBorderInnermostInactive;

					requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
				}

				if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
				{
					if ( active )
						appearance.BorderColor = Office2007ColorTable.Colors.RoundedFormBorderOuter;
					else
						appearance.BorderColor = Office2007ColorTable.Colors.RoundedFormBorderOuterInactive;
					requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
				}

				if ((requestedProps & AppearancePropFlags.BorderColor2) == AppearancePropFlags.BorderColor2)
				{
					if ( active )
						appearance.BorderColor2 = Office2007ColorTable.Colors.RoundedFormBorderMiddle;
					else
						appearance.BorderColor2 = Office2007ColorTable.Colors.RoundedFormBorderMiddleInactive;
					
					requestedProps = requestedProps ^ AppearancePropFlags.BorderColor2;
				}

				if ((requestedProps & AppearancePropFlags.BorderColor3DBase) == AppearancePropFlags.BorderColor3DBase)
				{
					if ( active )
						appearance.BorderColor3DBase = Office2007ColorTable.Colors.RoundedFormBorderInner;
					else
						appearance.BorderColor3DBase = Office2007ColorTable.Colors.RoundedFormBorderInnerInactive;

					requestedProps = requestedProps ^ AppearancePropFlags.BorderColor3DBase;
				}
			}
			else if ( this.CurrentToolbarFormBorderStyle == UltraWinToolbars.ToolbarFormBorderStyle.NonThemed )
			{
				if ((requestedProps & AppearancePropFlags.BorderColor3DBase) == AppearancePropFlags.BorderColor3DBase)
				{
					appearance.BorderColor3DBase = this.Form.BackColor;

					requestedProps = requestedProps ^ AppearancePropFlags.BorderColor3DBase;
				}
			}
		}
		#endregion //ResolveFormBorderAppearance

		#region ToolbarFormBorderStyle
		Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle Infragistics.Win.UltraWinToolbars.IToolbarsManager.ToolbarFormBorderStyle
		{
			get { return this.CurrentToolbarFormBorderStyle;}
		}
		#endregion 

		#region ToolbarFormBorderStyleChanged
		event EventHandler Infragistics.Win.UltraWinToolbars.IToolbarsManager.ToolbarFormBorderStyleChanged
		{
			add { this.Events.AddHandler(UltraFormManager.EVENT_TOOLBARFORMBORDERSTYLECHANGED, value);}
			remove{ this.Events.RemoveHandler(UltraFormManager.EVENT_TOOLBARFORMBORDERSTYLECHANGED, value);}
		}
		#endregion ToolbarFormBorderStyleChanged

		#region DockWithinContainer
		Control  Infragistics.Win.UltraWinToolbars.IToolbarsManager.DockWithinContainer
		{
			get { return this.Form;}
		}
		#endregion 
		#endregion //IToolbarsManager Members

		#region OnToolbarFormBorderStyleChanged

		/// <summary>
		/// Notifies listeners when the <see cref="UltraFormManager.ToolbarFormBorderStyle"/> has changed
		/// </summary>
		protected virtual void OnToolbarFormBorderStyleChanged()
		{
			EventHandler eventHandler = (EventHandler)this.Events[UltraFormManager.EVENT_TOOLBARFORMBORDERSTYLECHANGED];
			if (eventHandler != null) 
				eventHandler(this, EventArgs.Empty);
		}
		#endregion //OnToolbarFormBorderStyleChanged

		#region SynchronizeToolbarFormBorderStyle

		internal void SynchronizeToolbarFormBorderStyle()
		{
			if (this.Form == null || this.Form.IsHandleCreated == false)
				return;

			Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle toolbarFormBorderStyle = this.GetResolvedToolbarFormBorderStyle();

			if (this.currentToolbarFormBorderStyle == toolbarFormBorderStyle)
				return;

			this.currentToolbarFormBorderStyle = toolbarFormBorderStyle;

			this.UpdateFormRegion();

			// notify objact listening
			this.OnToolbarFormBorderStyleChanged();
		}
		#endregion //SynchronizeToolbarFormBorderStyle

		#region CurrentToolbarFormBorderStyle

		internal Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle CurrentToolbarFormBorderStyle { get { return this.currentToolbarFormBorderStyle; } }

		#endregion // CurrentToolbarFormBorderStyle

		#region GetResolvedToolbarFormBorderStyle

		internal Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle GetResolvedToolbarFormBorderStyle()
		{
			if (this.FormStyleSettings.HasGlassArea)
				if (this.StyleResolved == UltraFormStyle.ScenicRibbon)
					return UltraWinToolbars.ToolbarFormBorderStyle.ScenicRibbon;
				else
				return UltraWinToolbars.ToolbarFormBorderStyle.Office2007;

			switch (this.StyleResolved)
			{
				case UltraFormStyle.Office2007:
				if (this.FormStyleSettings.FormDisplayStyleResolved != UltraWinToolbars.FormDisplayStyle.StandardWithRibbon)
					return UltraWinToolbars.ToolbarFormBorderStyle.Office2007;
					break;
			}

			if (!IsFormRounded)
				return UltraWinToolbars.ToolbarFormBorderStyle.None;

			if (this.ThemesActive)
				return UltraWinToolbars.ToolbarFormBorderStyle.Themed;

			return UltraWinToolbars.ToolbarFormBorderStyle.NonThemed;
		}
		#endregion //GetResolvedToolbarFormBorderStyle

		#region ISupportInitialize members

		void ISupportInitialize.BeginInit()
		{
			// if initialized, reset	
			this.BeginUpdate();			
		
			//Remember that we're now initializing.
			this.initializing = true;

			if (this.DesignMode && this.designModeBeginInitCalled == false)
				this.DesignModeBeginInitCalled = true;

			this.OnBeginInit();
		}

		void ISupportInitialize.EndInit()
		{
			// Call BeginGraphicsCaching/EndGraphicsCaching so all logic
			// is encapsulated
			//
			try
			{
				// Call this to ensure the cache is emptied if no one else
				// is using it.
				//
				DrawUtility.BeginGraphicsCaching();

				this.EndInitImpl();
			}
			finally
			{
				DrawUtility.EndGraphicsCaching();

				this.EndUpdate();
			}
		}

		private void EndInitImpl()
		{
			// Call HookComponentChangeService when controls is being dropped at design time
			//
			if (this.DesignMode && this.form != null)
			{
				this.HookComponentChangeService();

				// When controls are being deserialized, the region gets cut off because the form
				// isn't sized correctly and we are not updating the region when WM_WINDOWPOSCHANGING
				// is hit. Also when controls are pasted into a designer, the toolbar dock controls
				// don't get added to the designer. Basically when we are deserializing, we need to
				// hook up the manager on to the form because this may not have been done since
				// BeginInit may not have been successfully called which normally does that stuff.
				//
				this.RegisterForm();
			}

			// now we are no longer initializing
			this.initializing = false;

			UltraFormManager.LoadEventWatcher loadWatcher = new LoadEventWatcher(this);

			try
			{
				if (this.deserializedObjectsNeedToBeHookedUp)
				{
					this.deserializedObjectsNeedToBeHookedUp = false;
					this.HookupDeserializedObjects();
				}
				
				this.DelayedRefreshGlass();

				// If not in design mode, call additional methods that need to be initialized
				// after setting the Manager property
				//
				if (!this.DesignMode)
				{
					// The SystemMetricsChanged event hooking is done here.
					//
					if (this.FormStyleSettings.FormDisplayStyleResolved != Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard)
						this.InstallHook();

					if ( !this.formEventsAlreadyHooked )
					{
						// When a form or usercontrol is added to a parent and
						// it's manager is also being deserialized, the manager maintains a reference
						// to the form and uses it when it is not supposed to or should have
						// gotten the parent from the parent properties which are set later.
						// A parentchanged hook handles this scenario.
						//           
						if ( this.form != null )
						{
							formEventsAlreadyHooked = true;

							// first unhook it just in case
							this.onParentChangedForm = this.form;
							this.form.ParentChanged -= new EventHandler(this.OnFormParentChanged);

							// and now hook it up
							this.form.ParentChanged += new EventHandler(this.OnFormParentChanged);
						}

						Form ownerForm = this.Form;

						if (ownerForm != null)
						{
							this.formEventsAlreadyHooked = true;

							// HookForm/UnhookForm methods only unhook load/activated/formclosed events
							// when not in design mode because they are not used any where else.
							//
							this.HookEndInitForm( ownerForm );	

							// We can't rely on the form load event being raised because it could have already been
							// raised before we hooked into the events like when a user control hosting a form manager
							// is dropped on to a form. In such a case the usercontrol may be visible. The form load event
							// may also not be raised when the user has handled the form load event and takes a	bit to load
							// all the data and the manager and EndInit may be called before the form becomes loaded.
							// In that case also the form load event will not be raised.
							//
							if ( loadWatcher.WasLoadFired )
								this.OnFormLoad( ownerForm, EventArgs.Empty );
						}
						else
						{
							UserControl ownerUC = this.FindContainer() as UserControl;
							if ( null != ownerUC )
							{
								this.formEventsAlreadyHooked = true;

								// HookForm/UnhookForm methods only unhook load/activated/formclosed events
								// when not in design mode because they are not used any where else.
								//
								this.HookEndInitUserControl( ownerUC );

								// We can't rely on the form load event being raised because it could have already been
								// raised before we hooked into the events like when a user control hosting a form manager
								// is dropped on to a form. In such a case the usercontrol may be visible. The form load event
								// may also not be raised when the user has handled the form load event and takes a bit to load
								// all the data and the manager and EndInit may be called before the form becomes loaded.
								// In that case also the form load event will not be raised.
								//
								if ( loadWatcher.WasLoadFired )
									this.OnFormLoad( ownerUC, EventArgs.Empty );
							}
						}
					}
				}

				this.SyncAssociatedObjectsVisibleState();

				// Synchronize the enabled states.
				//
				this.SyncAssociatedObjectsEnabledState();

				// Reset the cached resolved style because this change notification may not
				// have been hooked up when the style change occurred. This may happen in devenv.
				//
				this.FormStyleSettings.ResetCachedResolvedStyle( );

				// Since we now support multiple style libraries, we need to
				// be able to allow the preferred look and feel to be applied to
				// controls.
				//
				this.RefreshPreferredViewStyleOnSiblingComponents();

				this.OnEndInit();
			}
			finally
			{
				if (loadWatcher != null)
					((IDisposable)loadWatcher).Dispose();
			}
		}
		#endregion ISupportInitialize members

		#region InstallHook

		private bool InstallHook()
		{
			if ( null == this.form )
				return false;

			bool retVal;

			try
			{
				this.InstallHookUnsafe();
				retVal = true;
			}
			catch
			{
				retVal = false;
			}

			return retVal;
		}

		#endregion // InstallHook

		#region RemoveHook

		private void RemoveHook()
		{
			try
			{
				this.RemoveHookUnsafe();
			}
			catch
			{
				// Ignore.
			}
		}

		#endregion // RemoveHook

		#region InstallHookUnsafe

		/// <summary>
		/// hook the CallWndProc
		/// </summary>
		private void InstallHookUnsafe()
		{
			// Made the code thread safe.
			//
			Monitor.Enter( HookSyncObject );

			try
			{
				if (this.hookHandle != IntPtr.Zero)
					this.RemoveHookUnsafe();

				if (this.hookCallBack == null)
					this.hookCallBack = new NativeWindowMethods.HookProc (this.HookProc);

				// Added an event handler for the Application.ThreadExit event to unhook
				// the hook for each thread. The hook is set up on a thread level so that
				// we can get the focus messages in order to correctly sync up the caption
				// active colors and so forth.
				//
				System.Windows.Forms.Application.ThreadExit += new EventHandler( OnApplicationThreadExit );

				this.hookHandle = NativeWindowMethods.SetWindowsHookExApi(NativeWindowMethods.WH_CALLWNDPROC,
					this.hookCallBack, IntPtr.Zero, NativeWindowMethods.GetCurrentThreadIdApi());
			}
			finally
			{
				Monitor.Exit( HookSyncObject );
			}
		}

		#endregion //InstallHookUnsafe

		#region RemoveHookUnsafe

		private void RemoveHookUnsafe()
		{
			// Made the code thread safe.
			//
			Monitor.Enter( HookSyncObject );

			try
			{
				if (this.hookHandle != IntPtr.Zero)
				{
					// Added an event handler for the Application.ThreadExit event to unhook
					// the hook for each thread. The hook is set up on a thread level so that
					// we can get the focus messages in order to correctly sync up the caption
					// active colors and so forth.
					//
					System.Windows.Forms.Application.ThreadExit -= new EventHandler( OnApplicationThreadExit );

					NativeWindowMethods.UnhookWindowsHookExApi(this.hookHandle);
					this.hookHandle = IntPtr.Zero;
				}
			}
			finally
			{
				Monitor.Exit( HookSyncObject );
			}
		}

		#endregion //RemoveHookUnsafe	
    
		#region HookProc

		private IntPtr HookProc (int ncode, IntPtr wParam, IntPtr lParam)
		{
			NativeWindowMethods.CWPSTRUCT msg = (NativeWindowMethods.CWPSTRUCT) Marshal.PtrToStructure(lParam, typeof(NativeWindowMethods.CWPSTRUCT));

			Form formWithHandle = null;

			switch (msg.message)
			{
				case NativeWindowMethods.WM_NCCALCSIZE:

					if (msg.wParam == IntPtr.Zero)
					{
						// make sure the message is being passed to our form
						formWithHandle = FormManagerUtilities.ControlFromHandle(msg.hwnd) as Form;

						// if the formWithHandle is not our form, just move on
						if ( null != formWithHandle && formWithHandle == this.form )
						{
							if (this.FormStyleSettings.FormDisplayStyleResolved != UltraWinToolbars.FormDisplayStyle.Standard)
							{
								this.CheckIfFormSubclasserNeeded();

								// We have to wait until the form's wndproc method is called because on some OS
								// they send a WM_CANCELMODE when activating another form/process (i.e. clicking on an icon
								// on the task bar). If we catch it too soon then we will create the ncregion but when the
								// form handles the wm_cancelmode, it will change the styles and wipe out the wm_ncregion 
								// and leave the caption blank.
								this.form.BeginInvoke(new SynchronizeFormDisplayStyleDelegate(this.SynchronizeFormBorderStyle), new object[]{false});
							}

							// pass the message on and then remove the hook
							IntPtr result = NativeWindowMethods.CallNextHookExApi (this.hookHandle, ncode, wParam, lParam);
							this.RemoveHook();
							return result;
						}
					}

					break;
			}

			// let all messages pass through
			return NativeWindowMethods.CallNextHookExApi (this.hookHandle, ncode, wParam, lParam);

		}

		#endregion //HookProc

		#region OnApplicationThreadExit

		private void OnApplicationThreadExit( object sender, EventArgs e )
		{
			this.RemoveHook( );
		}

		#endregion // OnApplicationThreadExit

		#region UserPreferenceChanged
		/// <summary>
		///  Called when [user preference changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Microsoft.Win32.UserPreferenceChangedEventArgs"/> instance containing the event data.</param>
		void IHandleUserPreferenceChanged.OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
		{
			this.OnUserPreferenceChanged(sender, e);
		}

		#endregion //	UserPreferenceChanged
	}

	#endregion UltraFormManager Class
}
