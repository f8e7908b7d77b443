/*
 * Attaches the form manager to its host form or user control and detaches it again, builds and
 * tears down its four dock areas, and links an MDI parent's manager to the manager of its active
 * child. The hook methods first unhook any earlier subscription, so each handler is attached once,
 * and they keep the hooked controls in fields for later unhooking. CreateDockingAreas and
 * DestroyDockingAreas work through the designer host when one exists, so the areas become designer
 * components, and use plain controls otherwise. InternalSetActiveMdiChildManager records the
 * active child, hooks its events and merges the child's form style settings into the parent's. The
 * remaining helpers cache caption button images, extend the glass frame into the caption and relay
 * design-time change notifications.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabs;

using Infragistics.Win.UltraWinDock;
using System.Reflection;

namespace Infragistics.Win.UltraWinForm
{
	#region UltraFormManager Class

	public partial class UltraFormManager : UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, ISupportInitialize, IToolbarsManager, IHandleUserPreferenceChanged
	{
		#region Private Methders

		private void DeactivateMdiSubClassers()
		{
			// Each subclasser field is cleared before Deactivate is called, so code reached during
			// deactivation already sees null; a field holding an object of another type is left as
			// it is because the as-cast yields null.
			UltraFormManager.MdiClientSubClasser mdiClientSubClasser = this.mdiClientSubClasser as UltraFormManager.MdiClientSubClasser;

			if (mdiClientSubClasser != null)
			{
				this.mdiClientSubClasser = null;
				mdiClientSubClasser.Deactivate();
			}

			UltraFormManager.MdiParentSubClasser mdiParentSubClasser = this.mdiParentSubClasser as UltraFormManager.MdiParentSubClasser;

			if (mdiParentSubClasser != null)
			{
				this.mdiParentSubClasser = null;
				mdiParentSubClasser.Deactivate();
			}
		}

		private static void DisposeToolTipHelper(ToolTip toolTip)
		{
			// A null tooltip is ignored, so callers can pass a field that was never created.
			if (toolTip != null)
				toolTip.Dispose();
		}
		/// <summary>
		/// Disposes the control box image.
		/// </summary>
		private void DisposeControlBoxImage()
		{
			// The image is disposed before its stream is closed, because an image loaded from a
			// stream can need the stream for as long as it lives; both fields are nulled, so a
			// second call does nothing.
			if (this.controlBoxImage != null)
			{
				this.controlBoxImage.Dispose();
				this.controlBoxImage = null;
			}
			if (this.controlBoxImageStream != null)
			{
				this.controlBoxImageStream.Close();
				this.controlBoxImageStream = null;
			}		
		}

		/// <summary>
		/// Disposes the mdi child control box image.
		/// </summary>
		private void DisposeMdiChildControlBoxImage()
		{
			// Same release order as for the main control box image; nulling both fields makes
			// repeated calls harmless.
			if (this.mdiChildControlBoxImage != null)
			{
				this.mdiChildControlBoxImage.Dispose();
				this.mdiChildControlBoxImage = null;
			}
			if (this.mdiChildControlBoxImageStream != null)
			{
				this.mdiChildControlBoxImageStream.Close();
				this.mdiChildControlBoxImageStream = null;
			}
		}

		/// <summary>
		/// Create docking areas
		/// </summary>
		/// <param name="control"></param>
		private void CreateDockingAreas(System.Windows.Forms.Control control)
		{
			//Create the docking areas if necessary
			IDesignerHost host = this.DesignerHost;
			// Slots stay null for positions whose existing area is still valid, and the whole
			// array, null entries included, is later passed to AddRange.
			UltraFormDockArea[] newlyCreatedAreas = new UltraFormDockArea[4];
			// Example: a control named MainForm gives the prefix _MainForm followed by
			// DOCK_AREA_NAME_SUFFIX, and each area then appends Left, Right, Top or Bottom.
			string nameSuffix = "_" + control.Name + DOCK_AREA_NAME_SUFFIX;

			if (host != null)
			{
				ComponentCollection components = host.Container.Components;
				string nsOrig = nameSuffix;
				int numberedSuffix = 1;
				// Designer component names must be unique in the container, so while any of the
				// four candidate names is taken a counter is inserted: the prefix becomes the
				// original plus 1_, then plus 2_, and so on, until all four names are free.
				while (components[nameSuffix + "Left"] != null ||
					 components[nameSuffix + "Right"] != null ||
					 components[nameSuffix + "Top"] != null ||
					 components[nameSuffix + "Bottom"] != null)
				{
					nameSuffix = nsOrig + numberedSuffix++ + "_";
				}
			}
            
			// Each position is checked on its own; IsDockAreaValid also reparents a surviving area
			// to control, so only missing, disposed or foreign areas are replaced.
			if (!this.IsDockAreaValid(this.dockAreas[(int)DockedPosition.Left], control))
			{
				if (host != null)
				{
					// Creating through the designer host sites the area in the container under the
					// unique name so it appears as a component in the designer; without a host a
					// plain instance is used.
					newlyCreatedAreas[0] = (UltraFormDockArea)host.CreateComponent(typeof(UltraFormDockArea), nameSuffix + "Left") as UltraFormDockArea;
				}
				else
				{
					newlyCreatedAreas[0] = new UltraFormDockArea();
				}
				newlyCreatedAreas[0].Initialize(DockedPosition.Left);
				newlyCreatedAreas[0].FormManager = this;
			}

			if (!this.IsDockAreaValid(this.dockAreas[(int)DockedPosition.Right], control))
			{
				if (host != null)
				{
					newlyCreatedAreas[1] = (UltraFormDockArea)host.CreateComponent(typeof(UltraFormDockArea), nameSuffix + "Right") as UltraFormDockArea;
				}
				else
				{
					newlyCreatedAreas[1] = new UltraFormDockArea();
				}
				newlyCreatedAreas[1].Initialize(DockedPosition.Right);
				newlyCreatedAreas[1].FormManager = this;
			}

			if (!this.IsDockAreaValid(this.dockAreas[(int)DockedPosition.Top], control))
			{
				
				if (host != null)
				{
					newlyCreatedAreas[2] = (UltraFormDockArea)host.CreateComponent(typeof(UltraFormDockArea), nameSuffix + "Top") as UltraFormDockArea;
				}
				else
				{
					newlyCreatedAreas[2] = new UltraFormDockArea();
				}
				newlyCreatedAreas[2].Initialize(DockedPosition.Top);
				newlyCreatedAreas[2].FormManager = this;
			}

			if (!this.IsDockAreaValid(this.dockAreas[(int)DockedPosition.Bottom], control))
			{
				if (host != null)
				{
					newlyCreatedAreas[3] = (UltraFormDockArea)host.CreateComponent(typeof(UltraFormDockArea), nameSuffix + "Bottom") as UltraFormDockArea;
				}
				else
				{
					newlyCreatedAreas[3] = new UltraFormDockArea();
				}
				newlyCreatedAreas[3].Initialize(DockedPosition.Bottom);
				newlyCreatedAreas[3].FormManager = this;
			}

			// All new areas are parented in one call after each already has its position and
			// owning manager set.
			control.Controls.AddRange(newlyCreatedAreas);
		}

		private void DelayedRefreshGlass()
		{
			// Runs a glass refresh that was deferred by setting delayedRefreshGlassRequired; the
			// flag is cleared only after RefreshGlass returns, so if it throws the refresh stays
			// pending.
			if (this.delayedRefreshGlassRequired == false)
				return;

			this.RefreshGlass();

			this.delayedRefreshGlassRequired = false;
		}

		private void DestroyDockingAreas()
		{
			IDesignerHost host = this.DesignerHost;
			UltraFormDockArea area;
			// At design time a transaction groups the removal of all four areas into one undoable
			// unit; it is committed only when every step succeeds, and cancelled, with the
			// exception swallowed, if any step throws.
			System.ComponentModel.Design.DesignerTransaction transaction = null;
			if (host != null)
			{
				transaction = host.CreateTransaction();
			}
			try
			{
				for (int i = 0; i < 4; i++)
				{
					area = this.dockAreas[i];
					if (area != null)
					{
						// With a host, FormManager is cleared and the host destroys the component,
						// removing it from the container; without one the area is removed from the
						// form's Controls, detached and disposed.
						if (host != null)
						{
							area.FormManager = null;
							host.DestroyComponent(area);
						}
						else
						{
							this.form.Controls.Remove(area);
							area.FormManager = null;
							area.Dispose();
						}
						// Clearing the slot keeps later calls from touching a destroyed area and
						// makes a repeated call skip this position.
						this.dockAreas[i] = null;
					}
				}
				if (transaction != null)
				{
					transaction.Commit();
				}
			}
			catch
			{
				if (transaction != null)
					transaction.Cancel();
			}		
		}

		private void DisposeUserPrefChanged()
		{
			// Nulling the field after disposing makes a second call do nothing.
			if (this.userPreferenceChangedTracker != null)
			{
				this.userPreferenceChangedTracker.Dispose();
				this.userPreferenceChangedTracker = null;
			}
		}

		private void ExtendGlass( IntPtr handle, int height )
		{
			// A zero handle means there is no window to extend the frame into.
			if ( handle == IntPtr.Zero )
				return;

			// avoid calling native methods at design time
			if ( this.IsDesignMode == true )
				return;

			// Only the third margin is set to height; the value recorded afterwards is read back
			// from margins.Top.
			NativeWindowMethods.MARGINS	margins = new NativeWindowMethods.MARGINS( 0, 0, height, 0 );

			// DwmExtendFrameIntoClientArea returns an HRESULT: zero (S_OK) marks the glass as
			// extended, any other result clears haveExtendedGlass, and lastGlassExtensionHeight is
			// recorded either way.
			int hr = NativeWindowMethods.DwmExtendFrameIntoClientAreaApi( handle, ref margins );
			this.haveExtendedGlass = ( hr == 0 ) ;
			this.lastGlassExtensionHeight = margins.Top;
		}

		private void ExtendGlassIntoCaption( IntPtr handle )
		{
			if ( handle == IntPtr.Zero )
				return;

			// avoid calling native methods at design time
			if ( this.IsDesignMode == true )
				return;

			// Only display styles for which the manager draws its own glass area get the
			// extension; for any other style the frame is left unchanged.
			if ( FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea( this.FormStyleSettings.FormDisplayStyleResolved ) == false )
				return;

			
			// The glass height equals the resolved caption area height, so the glass covers
			// exactly the caption the manager renders.
			this.ExtendGlass( handle, this.FormStyleSettings.Metrics.CaptionAreaHeight  );
		}

		/// <summary>
		/// Forcibly recreates the form's handle
		/// </summary>
		/// <param name="form">Form to recreate</param>
		internal static bool ForceRecreateHandle( Form form )
		{
			try
			{
				// Calls the form's non-public RecreateHandle through reflection; true is returned
				// only on this path, and exceptions other than the two caught types propagate to
				// the caller.
				BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod;
				form.GetType().InvokeMember( "RecreateHandle", flags, null, form, null );
				return true;
			}
			catch (System.Security.SecurityException)
			{
				/* This happens if we don't have full trust. */
			}
			catch (MissingMethodException)
			{
				/* This happens if we are running under the compact framework. */
			}

			// Fall back to toggling ShowInTaskbar twice, which recreates the handle
			form.ShowInTaskbar  =  !form.ShowInTaskbar;
			// The second assignment returns ShowInTaskbar to its starting value, so the form keeps
			// its taskbar setting.
			form.ShowInTaskbar  =  !form.ShowInTaskbar;

			// false tells the caller that the ShowInTaskbar fallback ran instead of the direct
			// recreate.
			return false;
		}

		private Image GetCachedBitmap(CachedBitmapIndex index)
		{
			// Images are loaded lazily per index; once loading succeeds each file is read at most
			// once.
			if (this.cachedBitmaps[(int)index] == null)
			{
				string filename;
				switch (index)
				{
					case CachedBitmapIndex.CloseWindow:
						filename = "CloseWindow.ico";
						break;
					case CachedBitmapIndex.RestoreWindow:
						filename = "RestoreWindow.ico";
						break;
					case CachedBitmapIndex.MinimizeWindow:
						filename = "MinimizeWindow.ico";
						break;
					case CachedBitmapIndex.MaximizeWindow:
						filename = "MaximizeWindow.ico";
						break;

					case CachedBitmapIndex.CloseWindow2007Blue:
						filename = "CaptionClose2007Blue.png";
						break;
					case CachedBitmapIndex.MinimizeWindow2007Blue:
						filename = "CaptionMinimize2007Blue.png";
						break;
					case CachedBitmapIndex.RestoreWindow2007Blue:
						filename = "CaptionRestore2007Blue.png";
						break;
					case CachedBitmapIndex.MinimizeWindowMdi2007Blue:
						filename = "MdiCaptionMinimize2007Blue.png";
						break;
					case CachedBitmapIndex.MaximizeWindow2007Blue:
						filename = "CaptionMaximize2007Blue.png";
						break;
					case CachedBitmapIndex.MaximizeWindowMdi2007Blue:
						filename = "MdiCaptionMaximize2007Blue.png";
						break;
					case CachedBitmapIndex.RestoreWindowMdi2007Blue:
						filename = "MdiCaptionRestore2007Blue.png";
						break;
					case CachedBitmapIndex.CloseWindowMdi2007Blue:
						filename = "MdiCaptionClose2007Blue.png";
						break;

					case CachedBitmapIndex.CloseWindow2007Black:
						filename = "CaptionClose2007Black.png";
						break;
					case CachedBitmapIndex.MinimizeWindow2007Black:
						filename = "CaptionMinimize2007Black.png";
						break;
					case CachedBitmapIndex.RestoreWindow2007Black:
						filename = "CaptionRestore2007Black.png";
						break;
					case CachedBitmapIndex.MinimizeWindowMdi2007Black:
						filename = "MdiCaptionMinimize2007Black.png";
						break;
					case CachedBitmapIndex.MaximizeWindow2007Black:
						filename = "CaptionMaximize2007Black.png";
						break;
					case CachedBitmapIndex.MaximizeWindowMdi2007Black:
						filename = "MdiCaptionMaximize2007Black.png";
						break;
					case CachedBitmapIndex.RestoreWindowMdi2007Black:
						filename = "MdiCaptionRestore2007Black.png";
						break;
					case CachedBitmapIndex.CloseWindowMdi2007Black:
						filename = "MdiCaptionClose2007Black.png";
						break;

					case CachedBitmapIndex.CloseWindow2007Silver:
						filename = "CaptionClose2007Silver.png";
						break;
					case CachedBitmapIndex.MinimizeWindow2007Silver:
						filename = "CaptionMinimize2007Silver.png";
						break;
					case CachedBitmapIndex.RestoreWindow2007Silver:
						filename = "CaptionRestore2007Silver.png";
						break;
					case CachedBitmapIndex.MinimizeWindowMdi2007Silver:
						filename = "MdiCaptionMinimize2007Silver.png";
						break;
					case CachedBitmapIndex.MaximizeWindow2007Silver:
						filename = "CaptionMaximize2007Silver.png";
						break;
					case CachedBitmapIndex.MaximizeWindowMdi2007Silver:
						filename = "MdiCaptionMaximize2007Silver.png";
						break;
					case CachedBitmapIndex.RestoreWindowMdi2007Silver:
						filename = "MdiCaptionRestore2007Silver.png";
						break;
					case CachedBitmapIndex.CloseWindowMdi2007Silver:
						filename = "MdiCaptionClose2007Silver.png";
						break;

					case CachedBitmapIndex.ContextHelp2007Blue:
						filename = "ContextHelp2007Blue.png";
						break;
					case CachedBitmapIndex.ContextHelp2007Black:
						filename = "ContextHelp2007Black.png";
						break;
					case CachedBitmapIndex.ContextHelp2007Silver:
						filename = "ContextHelp2007Silver.png";
						break;

					case CachedBitmapIndex.MdiCaptionCloseButton:
						filename = "MdiCaptionCloseRibbon.png";
						break;

					case CachedBitmapIndex.MdiCaptionRestoreButton:
						filename = "MdiCaptionRestoreRibbon.png";
						break;

					case CachedBitmapIndex.MdiCaptionMinimizeButton:
						filename = "MdiCaptionMinimizeRibbon.png";
						break;

					case CachedBitmapIndex.ContextHelp:
						filename = "ContextHelp.png";
						break;
					// Indexes with no file mapping return null and cache nothing, so they are
					// looked up again on every call.
					default:
						return null;
				}
				// GetManifestResourceStream(Type, string) scopes the name by the namespace of
				// UltraComponentBase; for example MaximizeWindow resolves to that namespace
				// followed by UltraWinForm.Images.MaximizeWindow.ico.
				Type type = typeof(UltraComponentBase);
				filename = "UltraWinForm.Images." + filename;
				// The stream is stored next to the image because an image created from a stream
				// can need the stream to stay open.
				this.cachedBitmapStreams[(int)index] = type.Module.Assembly.GetManifestResourceStream(type, filename);
				Stream imageStream = this.cachedBitmapStreams[(int)index];
				// A missing resource leaves the cached image null, so the caller gets null and the
				// lookup is retried on the next call.
				if (imageStream != null)
					this.cachedBitmaps[(int)index] = Image.FromStream(imageStream);
			}
			return this.cachedBitmaps[(int)index];
		}

		private Control GetParentForHiddenContainedControls()
		{
            // While the manager is disposed or disposing the dock areas are skipped and the
            // container control is returned directly.
            if (this.IsDisposed || this.IsDisposing)
                return this.FindContainer();

			Control parent;
			// Dock areas are tried in the order Top, Left, Bottom, Right; the first live one
			// decides, and the container control is the fallback when none exists.
			if (this.GetParentForHiddenContainedControlsHelper(DockedPosition.Top, out parent))
				return parent;
			if (this.GetParentForHiddenContainedControlsHelper(DockedPosition.Left, out parent))
				return parent;
			if (this.GetParentForHiddenContainedControlsHelper(DockedPosition.Bottom, out parent))
				return parent;
			if (this.GetParentForHiddenContainedControlsHelper(DockedPosition.Right, out parent))
				return parent;
			return this.FindContainer();
		}

		private bool GetParentForHiddenContainedControlsHelper(DockedPosition dockedPosition, out Control parent)
		{
			// A missing, disposed or disposing area returns false so the caller moves on to the
			// next position; once an area qualifies its answer is used even if it is null.
			parent = null;
			UltraFormDockArea dockArea = this.dockAreas[(int)dockedPosition];
			if (dockArea == null)
				return false;
			if (dockArea.IsDisposed || dockArea.Disposing)
				return false;
			parent = dockArea.GetParentForHiddenContainedControls(true);
			return true;
		}

		private void HookComponentChangeService()
		{
			// The flag prevents double subscription; it is set only when the service is found, so
			// a call made before the service is available can succeed later.
			if (this.hookedIntoComponentChangeService)
				return;
			IComponentChangeService svc = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (svc != null)
			{
				this.hookedIntoComponentChangeService = true;
				svc.ComponentRemoving += new ComponentEventHandler(this.OnComponentRemoving);
				svc.ComponentRename += new ComponentRenameEventHandler(this.OnComponentRename);
				svc.ComponentAdded += new ComponentEventHandler(this.OnComponentAdded);
				svc.ComponentChanged += new ComponentChangedEventHandler(this.OnComponentChanged); 
                svc.ComponentChanging += new ComponentChangingEventHandler(this.OnComponentChanging);
			}
		}

		private void HookFormEvents()
		{
			// While initializing is true nothing is hooked and no state is changed.
			if (this.initializing)
				return;

			ContainerControl f = this.FindContainer();
			// Old subscriptions are removed before the new container is stored, so calling twice
			// or switching containers leaves a single set of handlers; a null container only
			// unhooks.
			this.UnhookFormEvents();
			this.hookedContainerControl = f;
			if (f != null)
			{
				f.Layout += new LayoutEventHandler(this.OnFormLayout);
				f.Resize += new EventHandler(this.OnFormResize);
				f.ParentChanged += new EventHandler(this.OnFormParentChanged);
				f.PaddingChanged += new EventHandler(this.OnFormPaddingChanged);
			}
			// The form-only events and MDI parent hooks apply only when the container is a Form; a
			// UserControl container gets just the layout, resize, parent and padding handlers.
			if (f is Form)
			{
				Form form = (Form)f;
				form.Activated += new EventHandler(this.OnFormActivated);
				form.Closed += new EventHandler(this.OnFormClosed);
				form.Deactivate += new EventHandler(this.OnFormDeactivate);
				form.MdiChildActivate += new EventHandler(this.OnFormMdiChildActivated);
				form.SizeChanged += new EventHandler(this.OnFormSizeChanged);
				form.TextChanged += new EventHandler(this.OnFormTextChanged);

				try
				{
					// The UI permission is asserted when allowed before MdiParent is read; a
					// SecurityException here skips MDI parent hooking, but the rest of the method
					// still runs.
					UIPermission perms = new UIPermission(UIPermissionWindow.AllWindows);
					if (Utilities.CanAssert)
						perms.Assert();
					if (form.MdiParent != null)
						this.HookMdiParentEvents(form.MdiParent);

                    // Revert the assert made above so that it does not stay in effect
                    System.Security.CodeAccessPermission.RevertAssert();
				}
				catch (System.Security.SecurityException)
				{
				}

				// The window state is cached so OnFormSizeChanged can tell a real state change
				// from a plain resize.
				this.cachedFormWindowState = form.WindowState;

				// Calling the text handler directly syncs the caption with the form's current text
				// without waiting for a change event.
				this.OnFormTextChanged(form, EventArgs.Empty);
			}
		}

		private void HookActiveMdiChildEvents(Form activeMdiChild)
		{
			// Only one active child is hooked at a time: the previous one is unhooked first, and
			// passing null only unhooks.
			this.UnhookActiveMdiChildEvents();
			if (activeMdiChild != null)
			{
				activeMdiChild.Resize += new EventHandler(this.OnActiveMdiChildResize);
				activeMdiChild.Disposed += new EventHandler(this.OnActiveMdiChildDisposed);
				activeMdiChild.Closed += new EventHandler(this.OnActiveMdiChildClosed);
				activeMdiChild.TextChanged += new EventHandler(this.OnActiveMdiChildTextChanged);
				this.hookedActiveMdiChild = activeMdiChild;
			}
		}

		private void HookEndInitForm(Form form)
		{
			this.UnhookEndInitForm();
			// The form is stored before the null check, so passing null replaces the stored form
			// with null after the old one is unhooked.
			this.hookedEndInitForm = form;
			if (form != null)
			{
				form.Load += new EventHandler(this.OnFormLoad);
				form.HandleCreated += new EventHandler(this.OnFormHandleCreated);
				form.MdiChildActivate += new EventHandler(this.OnFormMdiChildActivated);

				try
				{
					UIPermission perms = new UIPermission(UIPermissionWindow.AllWindows);
					if (Utilities.CanAssert)
						perms.Assert();
					// Unlike HookFormEvents, this call is made even when MdiParent is null, in
					// which case HookMdiParentEvents only unhooks the previous parent.
					this.HookMdiParentEvents(form.MdiParent);
				}
				catch (System.Security.SecurityException)
				{
				}
			}
		}
		private void HookEndInitUserControl(UserControl userControl)
		{
			UnhookEndInitUserControl();
			this.hookedUserControl = userControl;
			if (userControl != null)
			{
				// A UserControl uses the same load and handle-created handlers as a form, so both
				// container kinds finish setup through the same path.
				userControl.Load += new EventHandler(this.OnFormLoad);
				userControl.HandleCreated += new EventHandler(this.OnFormHandleCreated);
			}
		}

		private void HookMdiParentEvents(Form mdiParent)
		{
			UnhookMdiParentEvents();
			if (mdiParent != null)
			{
				this.hookedMdiParent = mdiParent;
				// All three events go to one handler, so child activation and the parent's own
				// activation and deactivation are handled alike.
				this.hookedMdiParent.MdiChildActivate += new EventHandler(this.OnMdiParentFormActivationChanged);
				this.hookedMdiParent.Activated += new EventHandler(this.OnMdiParentFormActivationChanged);
				this.hookedMdiParent.Deactivate += new EventHandler(this.OnMdiParentFormActivationChanged);
			}
		}

		/// <summary>
		/// Hooks up deserialized objects
		/// </summary>
		private void HookupDeserializedObjects()
		{
			if (this.formStyleSettings != null)
			{
				// Deserialized settings receive this manager as owner and are subscribed for
				// sub-object property changes, so later changes to them reach the manager.
				this.formStyleSettings.Initialize(this);				
				this.formStyleSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			
			if (this.formStyleSettings != null)
				this.formStyleSettings.Initialize(this);
		}

		private void Initialize()
		{
			try
			{
				// Any failure creating the preference tracker is swallowed, leaving the manager
				// without preference change notifications instead of propagating the exception.
				this.InitUserPreferenceChanged();
			}
			catch
			{
			}
		}

		private void InitializeForm(Form newForm)
		{
			// Assigning the same form again returns early, so services and events are not hooked
			// twice.
			if (this.form == newForm)
				return;

			this.form = newForm;

			if( this.IsDesignMode )
			{
				// The form's runtime type is recorded only in design mode; at run time
				// formBaseType keeps whatever it held.
				this.formBaseType = (newForm == null)
					? null
					: newForm.GetType();
			}

			// Registration happens before hooking and receives the new form even when it is null.
			DockingAreaManager.RegisterDockingAreaParent( this.form );

			this.HookComponentChangeService();
			this.HookFormEvents();

		}

		private void InitUserPreferenceChanged()
		{
			this.userPreferenceChangedTracker = new UserPreferenceChangedTracker(this);
		}

		private void InternalSetActiveMdiChildManager(UltraFormManager newActiveMdiChildManager, bool calledFromMdiChildActivate)
		{
			InternalSetActiveMdiChildManager(newActiveMdiChildManager, calledFromMdiChildActivate, false);
		}

		private void InternalSetActiveMdiChildManager(UltraFormManager newActiveMdiChildManager, bool calledFromMdiChildActivate, bool remergeIfUnchanged)
		{
			// Called two ways: directly with a new child manager, or from MDI child activation,
			// where the manager argument is ignored and the active child form is read from the MDI
			// parent; the previous manager is kept so an unchanged manager is not merged again
			// unless remergeIfUnchanged is set.
			UltraFormManager previousActiveMdiChildManager = this.activeMdiChildManager;

			bool activeMdiChildManagerChanged = false;
			Form form = this.Form;
			Form activeMdiChildForm = null;
			if (form != null && form.IsMdiContainer)
			{
				activeMdiChildForm = form.ActiveMdiChild;

				// Form load processing runs first if it has not happened yet, so merging never
				// comes before load setup.
				if ( ! this.formLoadProcessingDone )
					this.OnFormLoad( form, EventArgs.Empty );
			}

			// The current changing flag is saved here and restored in finally, so a nested call
			// leaves the outer value intact.
			bool childrenAreMerged =
				this.isActiveMdiChildManagerChanging;

			try
			{
				this.isActiveMdiChildManagerChanging = true;

				if ( ! calledFromMdiChildActivate )
				{
					this.activeMdiChildManager = newActiveMdiChildManager;
				}
				else if ( null == activeMdiChildForm )
				{
					// There is no active mdi child anymore.
					this.SetNonManagedActiveMdiChildForm( null );
					// With no active child left the menus are restored and the method returns;
					// finally still clears newMdiChildInitializing but dirties nothing.
					this.RestoreMenus();
					return;
				}

				// A child form without its own manager is tracked as non-managed and only the
				// window state check runs.
				if ( this.activeMdiChildManager == null )
				{
					this.SetNonManagedActiveMdiChildForm( activeMdiChildForm );
					this.CheckMdiChildWindowState();
					return;
				}

				// On the activation path the child form is recorded as non-managed; on the direct
				// path its resize, close, dispose and text events are hooked instead.
				if ( calledFromMdiChildActivate )
					this.SetNonManagedActiveMdiChildForm( activeMdiChildForm );
				else
					this.HookActiveMdiChildEvents( activeMdiChildForm );

				// Nothing to merge if the active mdi child manager didn't change.
				if ( this.activeMdiChildManager == previousActiveMdiChildManager && ! remergeIfUnchanged )
				{
					this.CheckMdiChildWindowState();
					return;
				}

				// The child manager learns its parent before the window state check and merge, and
				// its elements are dirtied after the merge.
				this.activeMdiChildManager.InternalSetMdiParentManager(this);
				
				this.CheckMdiChildWindowState();

				this.MergeMdiChild( this.activeMdiChildManager );

				this.activeMdiChildManager.DirtyChildElements( );

				activeMdiChildManagerChanged = true;
			}
			finally
			{
				this.isActiveMdiChildManagerChanging = childrenAreMerged;

				// Only after a completed merge is the parent's element tree dirtied and a pending
				// child form's layout resumed.
				if ( activeMdiChildManagerChanged )
				{
					this.DirtyChildElements( );

					if ( null != this.newMdiChildInitializing && null != this.newMdiChildInitializing.Form )
					{
						this.newMdiChildInitializing.Form.ResumeLayout( true );

						ITabbedMdiManager tabbedMdiManager = null == this.Form
							? null
							: Infragistics.Win.UltraWinTabs.MdiParentManager.GetTabbedMdiManager( this.Form );

						// With an enabled tabbed MDI manager the redraw reset is posted through
						// BeginInvoke to run after current message processing; otherwise redraw is
						// turned back on at once.
						if ( null != tabbedMdiManager && tabbedMdiManager.Enabled )
							this.Form.BeginInvoke(new MethodInvoker(ResetDockContainerRedrawState));
						else
							this.SetRedraw( true );
					}
				}

				// The pending child is cleared on every exit, including early returns and
				// exceptions.
				this.newMdiChildInitializing = null;
			}
		}

		internal void InvalidateNonClientAreas()
		{
			// In the standard display style only the caption area element is dirtied, and only if
			// settings exist; in other styles each dock area invalidates its own non-client
			// region.
			if (this.currentFormDisplayStyle == FormDisplayStyle.Standard)
			{
				if (this.HasFormStyleSettings)
					this.FormStyleSettings.DirtyUltraFormCaptionAreaElement();
			}
			else
			{
				if (this.dockAreas != null)
				{
					for (int i = 0; i < this.dockAreas.Length; i++)
					{
						this.dockAreas[i].InvalidateNonClientAreas();
					}
				}
			}
		}

		private void InvalidateOverlayControl()
		{
			// Runs only in design mode, where it makes the designer refresh the selection around
			// the form.
			if (!this.IsDesignMode)
			{
				return;
			}
			try
			{
				// The selection UI service interface is loaded by name and SyncSelection is
				// invoked through reflection; any failure of that invoke is ignored.
				Type svc = Type.GetType("System.Windows.Forms.Design.ISelectionUIService, System.Design");
				if (svc != null)
				{
					object selectionUIService = this.GetService(svc);
					if (selectionUIService != null)
					{
						try
						{
							MethodInfo syncSelectionMethod = svc.GetMethod("SyncSelection");
							if (syncSelectionMethod != null)
							{
								syncSelectionMethod.Invoke(selectionUIService, new object[0]);
							}
						}
						catch
						{
						}
					}
				}
			}
			finally
			{
				// In finally, so the reselect runs even when the reflection lookup fails; removing
				// and re-adding the form refreshes the selection, and a Click selection makes the
				// form primary again if it was primary before.
				ISelectionService service = this.GetService(typeof(ISelectionService)) as ISelectionService;
				if ((service != null) && service.GetComponentSelected(this.Form))
				{
					object[] selectedComponents = new Object[1] { this.Form };
					bool isPrimarySelection = service.PrimarySelection == this.Form;
					service.SetSelectedComponents( selectedComponents, SelectionTypes.Remove );
					service.SetSelectedComponents(selectedComponents, SelectionTypes.Add);

					if (isPrimarySelection)
					{
						service.SetSelectedComponents(selectedComponents, SelectionTypes.Click);
					}
				}
			}
		}

		/// <summary>
		/// Used internally to validate dock area
        /// </summary>
        /// <param name="dockArea">Dock area to validate</param>
        /// <param name="parent">Control that should contain the dock area</param>
        /// <returns>True if the dock area is valid</returns>
		private bool IsDockAreaValid(UltraFormDockArea dockArea, Control parent)
		{
			if (dockArea == null)
			{
				return false;
			}
			// An area attached to another manager counts as invalid, so it gets replaced rather
			// than shared.
			if (dockArea.FormManager != this)
			{
				return false;
			}
			if (dockArea.IsDisposed)
			{
				return false;
			}

			// Validation also repairs parenting: a live area owned by this manager but missing
			// from parent's controls is moved into parent before true is returned.
			if (parent.Controls.Contains(dockArea) == false)
				dockArea.Parent = parent;

			return true;
		}

        private static bool IsFullScreen(Rectangle clientRect)
        {
            // Only heights are compared: the rectangle counts as full screen when its overlap with
            // its screen spans the screen's full height, whatever the width. Example: on a
            // 1080-pixel-high screen a 500-pixel-wide rectangle from y 0 to 1080 qualifies.
            Screen screen = Utilities.ScreenFromRectangle(clientRect);

            Rectangle intersection = Rectangle.Intersect(screen.Bounds, clientRect);

            return intersection.Height == screen.Bounds.Height;
        }

        /// <summary>
        /// Merges the active mdi child.
		/// </summary>
		/// <param name="childFormManager">The form manager of the active mdi child.</param>
		private void MergeMdiChild(UltraFormManager childFormManager)
		{
			// BeginUpdate and EndUpdate are paired only when no update was already in progress, so
			// an outer update batch is not ended early.
			bool isUpdating = this.IsUpdating;

			if ( !isUpdating )
				this.BeginUpdate();

			// The flag is saved and restored rather than reset to false, so a nested merge leaves
			// the outer state intact.
			bool savedIsMergingMdiChild = this.isMergingMdiChild;
			this.isMergingMdiChild = true;
			try
			{
				// Merging runs when either the parent or the child has form style settings.
				if (this.HasFormStyleSettings ||
					childFormManager.HasFormStyleSettings)
					this.FormStyleSettings.MergeMdiChild();
			}
			finally
			{
				this.isMergingMdiChild = savedIsMergingMdiChild;

				if ( !isUpdating )
					this.EndUpdate();
			}
		}

		private void NotifyDesignEnvironmentOfComponentChanging(object changingValue)
		{
			IComponentChangeService svc = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (svc != null)
			{
				// The value itself is passed as the component with no member, which reports a
				// general change to that object.
				svc.OnComponentChanging(changingValue, null);
			}
		}

		private void NotifyDesignEnvironmentOfComponentChanged(object changedValue)
		{
			IComponentChangeService svc = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (svc != null)
				svc.OnComponentChanged(changedValue, null, null, null);
		}

		#region Event Handlers

		/// <summary>
		/// Called when mdi child form is resized.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnActiveMdiChildResize( object sender, System.EventArgs e )
		{
			// Any resize of the active child can change its window state, so the state is checked
			// again.
			this.CheckMdiChildWindowState();
		}

		/// <summary>
		/// Called when the mdi child form is closed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnActiveMdiChildClosed( object sender, System.EventArgs e )
		{
			// Only a child cached as maximized triggers the notification; closing a normal or
			// minimized child does nothing here.
			if ( null != this.formStyleSettings && FormWindowState.Maximized == this.cachedMdiChildWindowState )
				this.formStyleSettings.OnMdiChildMaximizedStateChanged( );
		}

		/// <summary>
		/// Called when the mdi child form is disposed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnActiveMdiChildDisposed( object sender, System.EventArgs e )
		{
			// Disposal goes through the activation path, which reads the MDI parent's current
			// active child instead of the disposed form.
			this.InternalSetActiveMdiChildManager( null, true );
		}

		/// <summary>
		/// Called when mdi child form's Text changes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnActiveMdiChildTextChanged( object sender, System.EventArgs e )
		{
            // A child's text change is forwarded to the caption only while the child is cached as
            // maximized.
            if ( null != this.formStyleSettings && FormWindowState.Maximized == this.cachedMdiChildWindowState )
				this.formStyleSettings.OnFormCaptionChanged( );
		}

		private void OnComponentAdded(object sender, ComponentEventArgs e)
		{
			// Refresh the sibling components when a status bar is added.
			if (e.Component is IStatusBar && this.form != null && form.IsHandleCreated)
				this.form.BeginInvoke(new MethodInvoker(this.RefreshPreferredViewStyleOnSiblingComponents));
		}

		private void OnComponentChanged(object sender, ComponentChangedEventArgs e)
		{
			// Only changes to the managed form matter here.
			if (e.Component != this.Form)
				return;

			if (this.Form == null)
				return;

			// A null member means an unspecified change and is treated the same as a change to
			// Text.
			if (e.Member == null || e.Member.Name == "Text")
			{
                if (this.formStyleSettings != null)
					this.formStyleSettings.OnFormCaptionChanged();
			}
		}

		private void OnComponentChanging(object sender, ComponentChangingEventArgs e)
		{
			PropertyDescriptor member = e.Member as PropertyDescriptor;
			// A property whose component type is neither a base nor a derived type of
			// UltraFormManager triggers NotifyDesignEnvironmentOfChange; the manager's own
			// properties do not.
			if (e.Component == this && member != null && 
				!typeof(UltraFormManager).IsAssignableFrom(member.ComponentType) &&
				!member.ComponentType.IsAssignableFrom(typeof(UltraFormManager)))
				this.NotifyDesignEnvironmentOfChange();
		}

		private void OnComponentRemoving(object sender, ComponentEventArgs e)
		{
			if (e.Component == this)
			{
                // Designer and form events are unhooked first, so no handler runs during the
                // teardown that follows.
                this.UnhookDesignerEvents();
				this.UnhookFormEvents();

				// When the undo engine is disabled (e.g. while an undo is performed),
				// the dock areas are only unhooked instead of being destroyed.
                bool undoEngineDisabled = false;

                try
                {
                    // The undo engine type is loaded by name and its Enabled property read through
                    // reflection; any failure leaves undoEngineDisabled false, so the dock areas
                    // are destroyed.
                    System.Type undoEnginType = System.Type.GetType( "System.ComponentModel.Design.UndoEngine, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false );

                    if ( null != undoEnginType )
                    {
                        object undoEngine = this.GetService( undoEnginType );

                        if ( null != undoEngine )
                        {
                            System.Reflection.PropertyInfo enabledProperty = undoEnginType.GetProperty( "Enabled" );
                            if ( null != enabledProperty &&
                                false == (bool)enabledProperty.GetValue( undoEngine, new object[0] ) )
                            {
                                undoEngineDisabled = true;
                            }
                        }
                    }
                }
                catch ( Exception )
                {
                }

                if ( undoEngineDisabled )
                {
                    this.UnhookDockAreas();
                }
                else
                {
                    this.DestroyDockingAreas();
                }
				
				this.UnregisterForm();

				// Reset the FormBorderStyle of a rounded form so that the
				// designer does not render it with its corners cut off.
                if (this.IsFormRounded && this.Form != null && this.Form.IsHandleCreated && !this.Form.Disposing && this.Form != null)
				{
					// forceStandardDisplayStyle is set only around SynchronizeFormBorderStyle and
					// restored in finally, so the standard border applies to this one call.
					bool saved = this.forceStandardDisplayStyle;
					this.forceStandardDisplayStyle = true;
					try
					{
						this.SynchronizeFormBorderStyle(false);
					}
					finally
					{
						this.forceStandardDisplayStyle = saved;
					}
				}

				// The form reference is dropped last, after every step that still reads Form.
				this.form = null;
			}
		}

		private void OnComponentRename(object sender, ComponentRenameEventArgs e)
		{
			if (e.Component == this.form)
			{
				if (this.dockAreas != null)
				{
					for (int i = 0; i < 4; i++)
					{
                        // Rebuilds each area's name from the new form name in the
                        // CreateDockingAreas pattern; renaming to OrderForm makes the Left area
                        // _OrderForm plus DOCK_AREA_NAME_SUFFIX plus Left, and any uniqueness
                        // counter added at creation is not kept.
                        string dockAreaName = string.Format("_{0}{1}{2}", this.form.Name, DOCK_AREA_NAME_SUFFIX, this.dockAreas[i].Dock.ToString());
						
						this.dockAreas[i].Site.Name = dockAreaName;
					}
				}
			}
		}

		private void OnFormActivated(object sender, EventArgs e)
		{
			// Each activation invalidates either the caption element or the dock area borders,
			// depending on the display style chosen in InvalidateNonClientAreas.
			this.InvalidateNonClientAreas();
		}

		private void OnFormSizeChanged(object sender, EventArgs e)
		{
			// Notify the form style settings of window state changes since 
			// the settings object caches the window state.
			Form form = sender as Form;
			
			// Plain resizes leave the cache untouched; only a state different from the cached one
			// updates it and notifies the settings.
			if (null != form && this.cachedFormWindowState != form.WindowState)
			{
				this.cachedFormWindowState = form.WindowState;
				if ( null != this.formStyleSettings )
					this.formStyleSettings.OnFormWindowStateChanged( );
			}
        }

		#endregion // Event Handlers
		#endregion Private Methders
	}
	#endregion //UltraFormManager Class
}
