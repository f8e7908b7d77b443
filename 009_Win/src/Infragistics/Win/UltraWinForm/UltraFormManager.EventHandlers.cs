/*
 * Event handlers through which the form manager follows its form's lifetime (load, handle
 * creation, parent change, resize, close) and system-wide changes such as user preferences, themes
 * and color schemes, plus helpers for MDI repainting, glass removal and caption-button appearance
 * resolution. Handlers that can be raised off the UI thread re-enter themselves on the form's
 * thread through Invoke before touching state. MDI work is split between managers: a child's
 * manager reports itself through OnNewMdiChildInitializing, the parent's manager turns redraw off
 * and posts VerifyRedrawOn, and child layout and close events call back into the parent to restore
 * menus or recheck window state.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraMessageBox;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// <p class="body">The UltraFormManager component provides Infragistics styling to Forms in your project. UltraFormManager provides several properties and options to customize the appearance of your Form and its containing controls.</p>
	/// </summary>
	public partial class UltraFormManager
	{
		#region Event Handlers

		#region OnFormMdiChildActivated

		/// <summary>
		/// Layout stays suspended and isInMdiChildActivate stays raised while the size correction
		/// and the active-manager change run, so they act as one step. The finally block lowers the
		/// flag and flushes pending MDI parent invalidation even if a step throws. When the cached
		/// child state was Maximized, it is reset to Normal and CheckMdiChildWindowState evaluates
		/// it again.
		/// </summary>
		private void OnFormMdiChildActivated(object sender, EventArgs e)
		{
			if (this.form == null)
				return;

			Control ctrl = this.form;

			ctrl.SuspendLayout();
			this.isInMdiChildActivate = true;

			try
			{
				this.CorrectMaximizedMdiChildSize(this.form);
				this.InternalSetActiveMdiChildManager((UltraFormManager)null, true, true);

				if (this.cachedMdiChildWindowState == System.Windows.Forms.FormWindowState.Maximized)
				{
					this.cachedMdiChildWindowState = System.Windows.Forms.FormWindowState.Normal;
					this.CheckMdiChildWindowState();
				}
			}
			finally
			{
				this.isInMdiChildActivate = false;
				this.ProcessPendingInvalidation();
			}

			ctrl.ResumeLayout(true);
		}
		#endregion //OnFormMdiChildActivated
		
		#region OnFormLoad

        /// <summary>
        /// Graphics caching is on for the whole body. Only a Form sender unhooks the end-init form
        /// handler, resets the cached resolved style, refreshes sibling components and syncs the
        /// border style. A UserControl sender only unhooks its end-init handler. For any sender
        /// that is not a Form, the manager's own Form is used and the MDI client check is skipped.
        /// </summary>
        private void OnFormLoad(object sender, System.EventArgs e)
        {
            try
            {
                DrawUtility.BeginGraphicsCaching();

                Form form = sender as Form;

                if (sender is Form)
                {
                    this.UnhookEndInitForm();

                    this.FormStyleSettings.ResetCachedResolvedStyle();
                    this.RefreshPreferredViewStyleOnSiblingComponents();
                    this.SynchronizeFormBorderStyle(true);
                }
                else if (sender is UserControl)
                {
                    this.UnhookEndInitUserControl();
                }

                if (form == null)
                    form = this.Form;
                else
					this.CheckIfMdiClientSubclasserNeeded(form);

                this.HookFormEvents();

                this.DirtyAllElements();

                // Each of the four dock-area slots that holds an area is asked to cache its paint;
                // empty slots are skipped.
                for (int i = 0; i < 4; i++)
                {
                    UltraFormDockArea area = this.dockAreas[i];

                    if (area != null)
                        area.CachePaint();
                }

                this.RefreshGlass();
            }
            finally
            {
                DrawUtility.EndGraphicsCaching();
                // formLoadProcessingDone is set in finally, so it becomes true even when a step
                // above throws.
                this.formLoadProcessingDone = true;
            }
        }
		#endregion // OnFormLoad	

		#region OnFormParentChanged

		/// <summary>
		/// When no MDI parent manager is known yet, the handler hooks the events of the form's
		/// MdiParent. If the form now sits in an MdiClient whose handle exists, it also tells the
		/// parent's manager that a new child is initializing. Exceptions from these steps are
		/// swallowed. The finally block still syncs the border style, deferring to HandleCreated
		/// when the form has no handle yet.
		/// </summary>
		private void OnFormParentChanged(object sender, System.EventArgs e)
		{
			Form form = sender as Form;

			if (form != null)
			{
				try
				{
					UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
					if (Utilities.CanAssert)
						permission.Assert();

					if (this.mdiParentManager == null)
					{
						Form mdiParent = form.MdiParent;
						this.HookMdiParentEvents(mdiParent);

						// if we're a child mdi window that is getting its mdi parent
						// via a parent change, then subclass the window here
						if (form.Parent is MdiClient && form.Parent.IsHandleCreated == true && mdiParent != null)
						{
							UltraFormManager parentManager = UltraFormManager.FromForm(mdiParent);

							if (parentManager != null)
								parentManager.OnNewMdiChildInitializing(this, form.Parent.Handle);
						}
					}
				}
				catch
				{
				}
				finally
				{
					// Don't reset the form border style while the form manager
					// is hooked up to the events of a form.
					//
					if (this.hookedEndInitForm == null)
					{
						if (form.IsHandleCreated == true)
							this.SynchronizeFormBorderStyle(false);
						else
							form.HandleCreated += new EventHandler(this.OnFormHandleCreatedAfterParentChange);
					}
				}
			}			
		}

		#endregion //OnFormParentChanged	
	
		#region OnManagerAddedAfterLoad

		/// <summary>
		/// Design-time setup for a manager added to a form that has already loaded. It exits when a
		/// form is already attached, when there is no site, or while the designer host is loading.
		/// The first Form among the container's components becomes the target. If that form already
		/// has a toolbars manager or a form manager, a message is shown and this component is
		/// destroyed.
		/// </summary>
		private void OnManagerAddedAfterLoad()
		{
			if (this.Form != null)
				return;

            // This method references Site, so if the Site is null we can't continue.
            if (this.Site == null)
                return;

			Form form = null;

			IDesignerHost designerHost = this.DesignerHost;

			if (designerHost != null &&
				designerHost.Loading == false)
			{
				for (int i = 0; i < designerHost.Container.Components.Count; i++)
				{
					form = designerHost.Container.Components[i] as Form;

					if (form != null)
						break;
				}

				if (form == null)
					return;

				bool isIToolbarManagerReferred = false;

				isIToolbarManagerReferred = (null != UltraFormManager.GetIToolbarsManagerFromForm(form));

				if (isIToolbarManagerReferred == false && FromForm(form) != null)
					isIToolbarManagerReferred = true;

				if (isIToolbarManagerReferred == true)
				{
					UltraMessageBoxManager.Show(Shared.SR.GetString("UltraFormManager_Cannot_Be_Added"));

					designerHost.DestroyComponent(this);
					return;
				}

				// The form changes are wrapped in a designer transaction and a Controls change
				// notification so the designer records them together. OnComponentChanged runs in
				// finally so it pairs with OnComponentChanging even when a step throws.
				DesignerTransaction designerTransaction = designerHost.CreateTransaction();				
				MemberDescriptor controlsMember = TypeDescriptor.GetProperties(form)["Controls"];
				IComponentChangeService changeService = designerHost.GetService(typeof(IComponentChangeService)) as IComponentChangeService;

				if (changeService != null && controlsMember != null)
					changeService.OnComponentChanging(form, controlsMember);

				try
				{
					this.CheckForFillControl(form);

					if (this.ShouldCreateDockingAreas == true)
						this.CreateDockingAreas(form);

					this.InitializeForm(form);
					this.SynchronizeFormBorderStyle(false);
				}
				finally
				{
					if (changeService != null && controlsMember != null)
						changeService.OnComponentChanged(form, controlsMember, null, null);
				}

				if (designerTransaction != null)
					designerTransaction.Commit();
				
			}
		}
		#endregion //OnManagerAddedAfterLoad	
    
		#region OnMdiChildFormClosed

		/// <summary>
		/// Clears the tracked non-managed active MDI child only when that same form closes; closes
		/// of other forms are ignored.
		/// </summary>
		private void OnMdiChildFormClosed(object sender, EventArgs e)
		{
			if (sender == this.nonManagedActiveMdiChildForm)
			{
				this.SetNonManagedActiveMdiChildForm(null);
			}
		}
		#endregion //OnMdiChildFormClosed
    
		#region OnNewMdiChildInitializing

		/// <summary>
		/// Runs on the MDI parent's manager at a child manager's request. It records the child in
		/// newMdiChildInitializing, turns redraw off, and posts VerifyRedrawOn through BeginInvoke,
		/// so the redraw check runs after the messages already queued.
		/// </summary>
		private void OnNewMdiChildInitializing(UltraFormManager childManager, IntPtr mdiClientHandle)
		{
			this.newMdiChildInitializing = childManager;

			this.SetRedraw(false);

			if (this.mdiClientSubClasser == null)
				this.CheckIfMdiClientSubclasserNeeded(this.Form);

			if (this.form != null && this.form.IsDisposed == false && this.form.Disposing == false)
			{
				// make sure the handle exists so we can post the verification
				if (this.form.IsHandleCreated == false)
				{
					IntPtr formHandle = this.form.Handle;
				}

				this.form.BeginInvoke(new MethodInvoker(this.VerifyRedrawOn));
			}
		}

		#endregion //OnNewMdiChildInitializing	

		#region OnFormResize

		/// <summary>
		/// A resize can change both the form's region and its glass extent, so both are recomputed.
		/// </summary>
		private void OnFormResize(object sender, System.EventArgs e)
		{
			this.UpdateFormRegion();
			this.RefreshGlass();
		}

		#endregion // OnFormResize	

		#region OnFormPaddingChanged

		/// <summary>
		/// For any styled display (neither Standard nor Default), padding set on an attached form
		/// is cleared again, so Padding stays empty while styling is in effect.
		/// </summary>
		private void OnFormPaddingChanged(object sender, System.EventArgs e)
		{
			if (this.CurrentFormDisplayStyle == FormDisplayStyle.Standard || this.CurrentFormDisplayStyle == FormDisplayStyle.Default)
				return;

			if (this.Form == null)
				return;

			this.Form.Padding = System.Windows.Forms.Padding.Empty;
		}

		#endregion // OnFormPaddingChanged	
	
		#region OnFormTextChanged

		private void OnFormTextChanged(object sender, EventArgs e)
		{
			if (null != this.formStyleSettings)
			{
				this.formStyleSettings.OnFormCaptionChanged();
			}
		}

		#endregion // OnFormTextChanged	

		#region OnFormDeactivate

		private void OnFormDeactivate(object sender, System.EventArgs e)
		{
			this.InvalidateNonClientAreas();
		}

		#endregion //OnFormDeactivate	

		#region OnFormLayout

		/// <summary>
		/// Layout of the tracked non-managed child rechecks its window state directly. For a
		/// managed child, the parent's manager restores its menus if this child is the one still
		/// initializing. When no child is initializing, the parent rechecks window state only if
		/// this child's manager is the active one.
		/// </summary>
		private void OnFormLayout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			if (sender == this.nonManagedActiveMdiChildForm)
			{
				this.CheckMdiChildWindowState();
			}
			else if (null != this.mdiParentManager)
			{
				if (null != this.mdiParentManager.NewMdiChildInitializing)
				{
					if (this.mdiParentManager.NewMdiChildInitializing == this)
						this.mdiParentManager.RestoreMenus();
				}
				else
				{
					if (this.mdiParentManager.ActiveMdiChildManager == this)
					{
						this.mdiParentManager.CheckMdiChildWindowState();
					}
				}
			}
		}		

		#endregion //OnFormLayout	
	
		#region OnFormClosed

		/// <summary>
		/// A closing managed MDI child has its parent's manager restore the menus.
		/// </summary>
		private void OnFormClosed(object sender, System.EventArgs e)
		{
			if (this.nonManagedActiveMdiChildForm == sender)
			{
				this.SetNonManagedActiveMdiChildForm(null);
			}
			else if (this.MdiParentManagerInternal != null)
			{
				this.MdiParentManagerInternal.RestoreMenus();
			}
		}
		#endregion //OnFormClosed	
	
		#region OnFormHandleCreated

		/// <summary>
		/// The border-style sync on handle creation runs with preventSettingRoundedFormRegion
		/// forced true, which holds back the rounded region during this sync. The previous value is
		/// restored in finally, even if the sync throws.
		/// </summary>
		private void OnFormHandleCreated(object sender, System.EventArgs e)
		{
			bool preventRoundedRegion = this.preventSettingRoundedFormRegion;

			this.preventSettingRoundedFormRegion = true;

			try
			{
				this.SynchronizeFormBorderStyle(true);
			}
			finally
			{
				this.preventSettingRoundedFormRegion = preventRoundedRegion;
			}

			this.FormStyleSettings.ResetCachedResolvedStyle();
			this.RefreshPreferredViewStyleOnSiblingComponents();

			this.SynchronizeToolbarFormBorderStyle();
		}

		private void OnFormHandleCreatedAfterParentChange(object sender, System.EventArgs e)
		{
			Form form = sender as Form;

			if (form != null)
			{
				form.HandleCreated -= new System.EventHandler(this.OnFormHandleCreatedAfterParentChange);
			}

			this.SynchronizeFormBorderStyle(false);
		}
		#endregion //OnFormHandleCreated
			
		#region OnMdiParentFormActivationChanged

		/// <summary>
		/// Under a custom style, non-client areas repaint on every activation change. A manager
		/// with an MDI parent manager stops there. Otherwise, for a form that has an MdiParent, the
		/// caption element is dirtied when style settings exist.
		/// </summary>
		private void OnMdiParentFormActivationChanged(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Form form = null;

			if (this.currentFormDisplayStyle != FormDisplayStyle.Standard)
				this.InvalidateNonClientAreas();
									
			if (this.MdiParentManagerInternal != null)
			{
				return;
			}

			form = this.Form;

			if (form == null || form.MdiParent == null)
				return;

			if ( this.HasFormStyleSettings )
				this.FormStyleSettings.DirtyUltraFormCaptionAreaElement();
		}

        #endregion //OnMdiParentFormActivationChanged	

		#region OnOffice2007ColorSchemeChanged
		/// <summary>
		/// When raised off the form's thread, the handler re-enters itself through Invoke,
		/// swallowing failures. On the form's thread it dirties all elements, but only for the
		/// Office2007 and WindowsVista resolved styles.
		/// </summary>
		private void OnOffice2007ColorSchemeChanged(object sender, EventArgs e)
		{
			System.Windows.Forms.Control form = this.Form;

			if (form != null && form.InvokeRequired == true)
			{
				// We could get here on a shutdown
				try
				{
					form.Invoke(new EventHandler(this.OnOffice2007ColorSchemeChanged));
				}
				catch
				{
				}

				return;
			}

			if ( this.StyleResolved == UltraFormStyle.Office2007 || this.StyleResolved == UltraFormStyle.WindowsVista )
			{
				this.DirtyAllElements();
			}
		}
		#endregion //OnOffice2007ColorSchemeChanged	

		#region OnMaximizedMdiChildFormDisposed

		private void OnMaximizedMdiChildFormDisposed(object sender, System.EventArgs e)
		{
			this.RemoveMaximizedMdiChildForm(sender as Form);
		}

		#endregion //OnMaximizedMdiChildFormDisposed

		#region OnThemeChanged
		/// <summary>
		/// After the same cross-thread re-entry, and only at run time, a form that is not an MDI
		/// child has its handle recreated when glass is supported and its display style renders a
		/// custom glass area.
		/// </summary>
		private void OnThemeChanged(object sender, EventArgs e)
		{
			if (this.Form != null && this.Form.InvokeRequired == true)
			{
				// We could get here on a shutdown
				try
				{
					this.Form.Invoke(new EventHandler(this.OnThemeChanged));
				}
				catch
				{
				}

				return;
			}

			if (this.DesignMode == false &&
				this.FormStyleSettings.IsGlassSupported &&
				FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea(this.CurrentFormDisplayStyle))
			{
				Form parentForm = this.form;

				if (parentForm != null && !parentForm.IsMdiChild)
				{
					UltraFormManager.ForceRecreateHandle(parentForm);
				}
			}
		}
		#endregion // OnThemeChanged	
    
		#region OnUserPreferenceChanged

		/// <summary>
		/// With a form attached, the cached menu font is cleared and metrics are dirtied so they
		/// are computed again. Without a form, the menu font is read straight from
		/// SystemInformation.
		/// </summary>
		private void OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
		{
			// we only care about resetting the Window settings
			if (e.Category != Microsoft.Win32.UserPreferenceCategory.Window)
				return;

			System.Windows.Forms.Control form = this.Form;

			if (form != null)
			{
                // We can get this event on different threads so we need to 
                // call invoke to marshal the call across to the appropriate
                // thread
                if (form.InvokeRequired == true)
                {
                    // We could get here on a shutdown
                    try
                    {
                        form.Invoke(new Microsoft.Win32.UserPreferenceChangedEventHandler(this.OnUserPreferenceChanged), new object[] { sender, e });
                    }
                    catch
                    {
                    }
                    return;
                }

				this.menuFont = null;

				if ( null != this.formStyleSettings )
					this.formStyleSettings.Metrics.Dirty( FormStyleSettings.UltraFormMetricsFlags.UserPreferenceChanged );

                // force the metrics to be resynched
                this.DirtyAllElements();

				this.SynchronizeToolbarFormBorderStyle();
			}
			else
			{
				this.menuFont = System.Windows.Forms.SystemInformation.MenuFont;
			}
		}

        #endregion //OnUserPreferenceChanged	
        
		#endregion //Event Handlers

		#region ProcessPendingInvalidation

		/// <summary>
		/// Flushes the repaint events gathered in mdiParentInvalidateFlags into a single
		/// RedrawWindow call on the MDI parent. While PreventMdiParentPaintProcessing is set, the
		/// flags stay pending for a later call. They are cleared before the subclasser and form
		/// checks, so when either is missing the pending work is dropped. A SecurityException from
		/// the native call is swallowed.
		/// </summary>
		private void ProcessPendingInvalidation()
		{
			if (this.mdiParentInvalidateFlags == WmPaintEvents.None || this.PreventMdiParentPaintProcessing)
				return;

			WmPaintEvents pendingFlags = this.mdiParentInvalidateFlags;
			this.mdiParentInvalidateFlags = WmPaintEvents.None;

			if (this.mdiClientSubClasser == null || this.Form == null)
				return;

			try
			{
				IntPtr mdiParentHandle = this.MdiParentHandle;

				if (mdiParentHandle != IntPtr.Zero)
				{
					// RDW_INVALIDATE
					uint redrawFlags = 0x1;

					// RDW_FRAME
					if ((pendingFlags & WmPaintEvents.WM_NCPAINT) == WmPaintEvents.WM_NCPAINT)
						redrawFlags |= 0x400;

					// RDW_ERASE
					if ((pendingFlags & WmPaintEvents.WM_ERASEBKGND) == WmPaintEvents.WM_ERASEBKGND)
						redrawFlags |= 0x4;

					NativeWindowMethods.RedrawWindowApi(mdiParentHandle, IntPtr.Zero, IntPtr.Zero, redrawFlags);
				}
			}
			catch (System.Security.SecurityException)
			{
			}
		}

		#endregion //ProcessPendingInvalidation

		#region RegisterForm

		/// <summary>
		/// Registers the form with DockingAreaManager as a docking-area parent; nothing happens
		/// without a form.
		/// </summary>
		private void RegisterForm()
		{
			if (this.form != null)
				DockingAreaManager.RegisterDockingAreaParent(this.form);
		}

		#endregion //RegisterForm

		#region RemoveGlass
		/// <summary>
		/// Zero margins on all four sides remove any frame extension into the client area. Nothing
		/// happens for a zero handle or at design time. Afterwards haveExtendedGlass is false and
		/// lastGlassExtensionHeight is -1, so the next glass refresh treats the form as having no
		/// extension.
		/// </summary>
		internal void RemoveGlass (IntPtr handle)
		{
			// Only update the glass state when we previously extended it.
			//
			if (this.haveExtendedGlass == false)
				return;

			if (handle == IntPtr.Zero)
				return;

			if ( this.DesignMode )
				return;

			NativeWindowMethods.MARGINS margins = new NativeWindowMethods.MARGINS(0, 0, 0, 0);
			NativeWindowMethods.DwmExtendFrameIntoClientAreaApi(handle, ref margins);

			this.haveExtendedGlass = false;
			this.lastGlassExtensionHeight = -1;
		}
		#endregion //RemoveGlass	

		#region RemoveMaximizedMdiChildForm

		/// <summary>
		/// The Disposed handler is detached before the form leaves maximizedMdiChildren, so a later
		/// disposal does not call back for an untracked form. A null form or a missing list leaves
		/// everything unchanged.
		/// </summary>
		private void RemoveMaximizedMdiChildForm(Form form)
		{
			if (form == null || this.maximizedMdiChildren == null)
				return;

			form.Disposed -= new EventHandler(this.OnMaximizedMdiChildFormDisposed);
			this.maximizedMdiChildren.Remove(form);
		}
		#endregion //RemoveMaximizedMdiChildForm

		#region ResetDockContainerRedrawState

		/// <summary>
		/// Counterpart to SetRedraw(false) in OnNewMdiChildInitializing.
		/// </summary>
		private void ResetDockContainerRedrawState()
		{
            this.SetRedraw(true);
        }

		#endregion //ResetDockContainerRedrawState	

		#region ResolveCaptionButtonAppearancePhase

		/// <summary>
		/// Resolves one phase of a caption button's appearance. The component role's resolution
		/// order decides whether the app-style role is applied before the control's settings
		/// (UseStyleBefore), after them (UseStyleAfter), and whether control settings are used at
		/// all (UseControlInfo). Control settings come from either the maximized-MDI-child or the
		/// normal caption button appearances, then from the default caption button appearances, in
		/// that order.
		/// </summary>
		private void ResolveCaptionButtonAppearancePhase(ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ResolutionOrderInfo orderInfo = this.ComponentRole.GetResolutionOrderInfo();

			UIRole uiRole = phaseInfo.UIRole;

			// With the style applied first, a button that has a defined SystemButtonId takes only
			// its image from the role's normal state before the phase-specific steps.
			if (phaseInfo.Phase == AppearanceResolutionPhase.Initial &&
				orderInfo.UseStyleBefore == true &&
				phaseInfo.MenuId != SystemButtonId.Undefined)
			{
				// Apply the image only state
				//
				phaseInfo.UIRole.ResolveAppearance(ref appearance,
					ref requestedProps,
					RoleState.Normal,
					AppearancePropFlags.Image);
			}

			switch (phaseInfo.Phase)
			{
				case UltraFormManager.AppearanceResolutionPhase.Initial:
					
					// get the base caption area appearance based on isActive
					//
					this.ResolveCaptionButtonAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
					
					break;

				case UltraFormManager.AppearanceResolutionPhase.HotTrack:
					
					if (orderInfo.UseStyleBefore == true)
						uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);

					if ( orderInfo.UseControlInfo &&
						this.HasFormStyleSettings == true )
					{
						if ( phaseInfo.IsMaximizedMdiChild == true )
						{
							if ( this.FormStyleSettings.HasMaximizedMdiChildFormCaptionButtonsAppearances == true )
								this.FormStyleSettings.MaximizedMdiChildFormCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, UltraFormManager.AppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps );
						}
						else
						{
							if ( this.FormStyleSettings.HasCaptionButtonsAppearances == true )
								this.FormStyleSettings.CaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, UltraFormManager.AppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps );
						}

						if ( this.FormStyleSettings.HasDefaultCaptionButtonsAppearances == true )
							this.FormStyleSettings.DefaultCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, UltraFormManager.AppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps );
						
					}

					if (orderInfo.UseStyleAfter == true)
						uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);

					this.ResolveCaptionButtonAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
					break;

				case UltraFormManager.AppearanceResolutionPhase.Pressed:
					
					if (orderInfo.UseStyleBefore == true)
						uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Pressed);

					if ( orderInfo.UseControlInfo &&
						this.HasFormStyleSettings == true )
					{
						if ( phaseInfo.IsMaximizedMdiChild == true )
						{
							if ( this.FormStyleSettings.HasMaximizedMdiChildFormCaptionButtonsAppearances == true )
								this.FormStyleSettings.MaximizedMdiChildFormCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, UltraFormManager.AppearanceResolutionPhase.Pressed, ref appearance, ref requestedProps );
						}
						else
						{
							if ( this.FormStyleSettings.HasCaptionButtonsAppearances == true )
								this.FormStyleSettings.CaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, UltraFormManager.AppearanceResolutionPhase.Pressed, ref appearance, ref requestedProps );
						}

						if ( this.FormStyleSettings.HasDefaultCaptionButtonsAppearances == true )
							this.FormStyleSettings.DefaultCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, UltraFormManager.AppearanceResolutionPhase.Pressed, ref appearance, ref requestedProps );
					}

					if (orderInfo.UseStyleAfter == true)
						uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Pressed);

					this.ResolveCaptionButtonAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
					break;

				case UltraFormManager.AppearanceResolutionPhase.Tool:

					// The Tool phase applies the role's Active state first when the button draws
					// as active. It then applies the defaults, then the Normal state and control
					// settings in resolution order.
					if (phaseInfo.DrawAsActive == true)
					{
						if (orderInfo.UseStyleBefore == true ||
							orderInfo.UseStyleAfter == true)
						uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Active);
					}

					// get the base caption area appearance based on isActive
					//
					this.ResolveCaptionButtonAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);

					if (orderInfo.UseStyleBefore == true)
						uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

					if ( orderInfo.UseControlInfo &&
						this.HasFormStyleSettings == true )
					{
						if ( phaseInfo.IsMaximizedMdiChild == true )
						{
							if ( this.FormStyleSettings.HasMaximizedMdiChildFormCaptionButtonsAppearances == true )
								this.FormStyleSettings.MaximizedMdiChildFormCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, UltraFormManager.AppearanceResolutionPhase.Tool, ref appearance, ref requestedProps );
						}
						else
						{
							if ( this.FormStyleSettings.HasCaptionButtonsAppearances == true )
								this.FormStyleSettings.CaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, UltraFormManager.AppearanceResolutionPhase.Tool, ref appearance, ref requestedProps );
						}

						if ( this.FormStyleSettings.HasDefaultCaptionButtonsAppearances == true )
							this.FormStyleSettings.DefaultCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, UltraFormManager.AppearanceResolutionPhase.Tool, ref appearance, ref requestedProps );
					}

					if (orderInfo.UseStyleAfter == true)
						uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
					break;

				// The background-related flags are taken out of requestedProps before the owner
				// role resolves, so the owner role contributes only non-background properties. The
				// flags are put back afterwards, so they remain requested for later resolution.
				case UltraFormManager.AppearanceResolutionPhase.ToolOwner:
					
					if (orderInfo.UseStyleAfter == true)
						uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

					// get the base caption area appearance based on isActive
					//
					this.ResolveCaptionButtonAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);

					// Cache the current state
					//
					AppearancePropFlags cachedState = requestedProps & (AppearancePropFlags.BackColor | AppearancePropFlags.ImageBackgroundOrigin | AppearancePropFlags.ImageBackgroundStyle | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundAlpha | AppearancePropFlags.BackColorAlpha | AppearancePropFlags.BackColorDisabled | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackColorDisabled2 | AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackHatchStyle | AppearancePropFlags.BackGradientAlignment | AppearancePropFlags.ImageBackgroundStretchMargins | AppearancePropFlags.ImageBackgroundDisabled);

					// Remove the cached value from the requested states
					//
					requestedProps &= ~cachedState;

					if (orderInfo.UseStyleBefore == true && phaseInfo.OwnerUIRole != null)
						phaseInfo.OwnerUIRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

					if (orderInfo.UseStyleAfter == true && phaseInfo.OwnerUIRole != null)
						phaseInfo.OwnerUIRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

					// Reset the original requested state
					//
					requestedProps |= cachedState;
					break;

				// The final phase resolves from the defaults alone.
				case UltraFormManager.AppearanceResolutionPhase.Final:

					// get the base caption area appearance based on isActive
					//
					this.ResolveCaptionButtonAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
					break;
			}
		}

		#endregion //ResolveCaptionButtonAppearancePhase
	}
}
