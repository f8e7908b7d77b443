using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// A component that can be used to provide additional display capabilities for the owner <see cref="Form"/>.
	/// </summary>
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[Designer("Infragistics.Win.UltraWinForm.Design.UltraFormManagerDesigner, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow)]
	[ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraFormManager.bmp")]
	[UltraLicense("UltraFormManager")]
	[LocalizedDescription("LD_UltraFormManager")]
	[DesignerSerializer("Infragistics.Win.UltraWinForm.UltraFormManagerCodeDomSerializer, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	[DefaultProperty("FormDisplayStyle")]
	public partial class UltraFormManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, IToolbarsManager, IHandleUserPreferenceChanged
	{
		internal const ControlStyles DoubleBufferControlStyle = ControlStyles.OptimizedDoubleBuffer;

		#region AppearancePropFlags enum

		internal const AppearancePropFlags BackgroundProps = AppearancePropFlags.BackColor |
			AppearancePropFlags.BackColorAlpha |
			AppearancePropFlags.BackColorDisabled |
			AppearancePropFlags.BackColor2 |
			AppearancePropFlags.BackColorDisabled2 |
			AppearancePropFlags.BackGradientStyle |
			AppearancePropFlags.BackHatchStyle |
			AppearancePropFlags.BackGradientAlignment;

		internal const AppearancePropFlags ImageBackgroundProps =
			AppearancePropFlags.AllImageBackgroundProps;

		#endregion AppearancePropFlags enum

		#region Member Variables

		private FormWindowState cachedFormWindowState;

		private FormWindowState cachedMdiChildWindowState;

		private IntPtr cachedParentMenu = IntPtr.Zero;

		private UltraLicense license;

		private Image[] cachedBitmaps = new Image[ 34 ];
		private Stream[] cachedBitmapStreams = new Stream[ 34 ];
		private bool initializing = false;
		private bool hookedIntoComponentChangeService = false;
		private bool showToolTips = true;
		private bool processingSysCommand = false;
		private bool formEventsAlreadyHooked = false;
		private bool loading = false;
		private Size imageSizeSmall = new Size( 16, 16 );

		// Container the form manager is added to.
		//
		private IContainer container				= null;

		private AppearancesCollection appearances = null;

		private Form form = null;
		private UltraFormDockArea[] dockAreas = new UltraFormDockArea[ 4 ];

		private UltraFormManager mdiParentManager = null;
		private UltraFormManager activeMdiChildManager = null;

		private UltraFormManager newMdiChildInitializing = null;
		private object mdiClientSubClasser = null;
		private object formSubClasser = null;

		private bool regionSet = false;
		private bool isApplicationActive = false;

		private object mdiParentSubClasser = null;

		private bool setRedrawPending = false;

		private ToolTip toolTip;

		private Form nonManagedActiveMdiChildForm;

		private Font menuFont;

		private UserPreferenceChangedTracker userPreferenceChangedTracker;

		private Form onParentChangedForm;
		private bool containerSetOnAncestorForm;
		private bool designModeBeginInitCalled;
		private bool formLoadProcessingDone;
		private Form hookedActiveMdiChild;

		private bool isInMdiChildActivate;

		private Blend gradientBlend;

		private int lastGlassExtensionHeight = -1;
		private bool isInDirtyChildElements;
		private bool isMergingMdiChild;

		private ContainerControl hookedContainerControl;
		private Form hookedMdiParent;
		private UserControl hookedUserControl;
		private Form hookedEndInitForm;

		private WmPaintEvents mdiParentInvalidateFlags;

		private IntPtr lastRestoredParentMenu = IntPtr.Zero;

		private bool isDisposed;		
		private FormStyleSettings formStyleSettings;

		private int lastNCHitTestCode;
		private FormDisplayStyle currentFormDisplayStyle = FormDisplayStyle.Standard;
		private WeakReference formDisplayStyleForm;
		private ITabbedMdiManager tabbedMdiManager;
		private bool lastIsFormActive;
		private bool forceDrawCaptionAsActive;
		private bool isSystemMenuDirty;
		private ToolbarFormBorderStyle currentToolbarFormBorderStyle;		
		private bool isDisposing;
		internal bool forceStandardDisplayStyle;
		private bool haveExtendedGlass;
		private bool isInResize;
		private Type formBaseType;
		private bool deserializedObjectsNeedToBeHookedUp;
		private Dictionary<Form, Object> maximizedMdiChildren;
		private bool delayedRefreshGlassRequired;
		private bool preventSettingRoundedFormRegion;
		private FormWindowState systemMenuCachedWindowState;
		private bool isActiveMdiChildManagerChanging;

		private Image controlBoxImage;
		private Stream controlBoxImageStream;
		private Image mdiChildControlBoxImage;
		private Stream mdiChildControlBoxImageStream;
		private Timer controlBoxTimer;
		private bool updatingFormRegion;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		private NativeWindowMethods.HookProc hookCallBack;
		private IntPtr hookHandle = IntPtr.Zero;

		#endregion Member Variables
		
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraFormManager"/>.
		/// </summary>
		public UltraFormManager( ) : base( )
		{
			// create the license
			//
			try
			{
				this.license = System.ComponentModel.LicenseManager.Validate( typeof( UltraFormManager ), this ) as UltraLicense;
			}
			catch ( FileNotFoundException )
			{
			}

			this.Initialize();

			XPThemes.ThemeChanged += new EventHandler( this.OnThemeChanged );

			Office2007ColorSchemeChangedNotifier.ColorSchemeChanged += new EventHandler( this.OnOffice2007ColorSchemeChanged );
			WindowsVistaColorTable.ColorSchemeChanged += new EventHandler( this.OnOffice2007ColorSchemeChanged );
		}

		/// <summary>
		/// Initializes a new <see cref="UltraFormManager"/> 
		/// </summary>
		/// <param name="container">Container control.</param>
		public UltraFormManager( IContainer container ) : this( )
		{
			this.container	= container;

			if ( null != this.container )
				this.container.Add( this );
		}


		#endregion //Constructor

		#region Properties

		#region About

		[LocalizedCategory( "LC_Design" )]
		[LocalizedDescription( "LD_UltraFormManager_P_About" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignOnly( true )]
		[Editor( typeof( AboutDialogEditor ), typeof( UITypeEditor ) )]
		[ParenthesizePropertyName( true )]
		public object About
		{
			// this is here only to associate the about editor.
			//
			get { return null; }
		}

		#endregion About

		#region License

		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion License

		#endregion Properties

		#region Methods

		#region BeginUpdate

		/// <summary>
		/// Prevents the associated control from drawing until the EndUpdate method is called.
		/// </summary>
		public override void BeginUpdate()
		{
			base.BeginUpdate();

			if ( null != this.dockAreas )
			{
				foreach( UltraFormDockArea area in this.dockAreas )
				{
					if ( null != area )
						area.BeginUpdate();
				}
			}		
		}
		#endregion //BeginUpdate

		#region CreateComponentRole

		protected override ComponentRole CreateComponentRole()
		{
			return new UltraFormManagerRole( this );
		}

		#endregion //CreateComponentRole

		#region ChangeControlsEnabledState

		/// <summary>
		/// Method for changing the enabled state for controls on the control
		/// </summary>
		protected override void ChangeControlsEnabledState()
		{
			this.SyncAssociatedObjectsEnabledState( );
		}

		#endregion ChangeControlsEnabledState

		#region ChangeControlsVisibleState

		/// <summary>
		/// Method for changing the visible state for controls on the control
		/// </summary>
		protected override void ChangeControlsVisibleState()
		{
			this.SyncAssociatedObjectsVisibleState();
		}

		#endregion ChangeControlsVisibleState

		#region DirtyChildElements

		protected override void DirtyChildElements()
		{
			if ( this.isInDirtyChildElements )
				return;
				
			this.isInDirtyChildElements = true;

			this.FormStyleSettings.ResetCachedResolvedStyle( );

			try
			{				
				DrawUtility.BeginGraphicsCaching( );

				if ( null != this.form && !this.IsUpdating )
				{
					for ( int i = 0 ; i < this.dockAreas.Length; i++ )
					{
						if ( null != this.dockAreas[i] )
							this.dockAreas[i].DirtyChildElements( );
					}
				}			
			}
			finally
			{
				DrawUtility.EndGraphicsCaching( );

				this.isInDirtyChildElements = false;
			}
		}

		#endregion DirtyChildElements

		#region Dispose

		/// <summary>
		/// Overridden. Releases the unmanaged resources used by the UltraFormManager and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				this.isDisposing = true;

				if ( null != this.controlBoxTimer )
				{
					this.controlBoxTimer.Stop( );
					this.controlBoxTimer.Dispose( );
					this.controlBoxTimer = null;
				}

				this.SetNonManagedActiveMdiChildForm( null );

				try
				{
					SecurityPermission permission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
					if ( Utilities.CanAssert )
						permission.Assert( );

					DeactivateMdiSubClassers();
					this.DeactivateFormSubClasser( true );

					CodeAccessPermission.RevertAssert( );
				}
				catch ( Exception ex )
				{
					GC.KeepAlive( ex );
				}

				try
				{
					this.DisposeUserPrefChanged();

				}
				catch
				{
				}

				this.ClearBitmapCache( true );

				this.UnhookFormEvents( );
				this.UnhookDesignerEvents();
				this.UnhookEndInitForm( );
				this.UnhookEndInitUserControl();

				if ( null != this.form )
				{
					this.UnregisterForm( );
					this.form = null;
				}

				// Detach from events.
				//
				XPThemes.ThemeChanged -= new EventHandler( this.OnThemeChanged );
				Office2007ColorSchemeChangedNotifier.ColorSchemeChanged -= new EventHandler( this.OnOffice2007ColorSchemeChanged );
				WindowsVistaColorTable.ColorSchemeChanged -= new EventHandler( this.OnOffice2007ColorSchemeChanged );


				if( null != this.tabbedMdiManager )
				{
					this.tabbedMdiManager.EnabledChanging -= new EventHandler( this.OnTabbedMdiManagerEnabledChanging );
					this.tabbedMdiManager.EnabledChanged -= new EventHandler( this.OnTabbedMdiManagerEnabledChanged );
					this.tabbedMdiManager = null;
				}

				if ( null != this.formStyleSettings )
					this.formStyleSettings.Metrics.UnhookUserPreferenceChanged( );

				// Mark that we are disposed.
				this.isDisposed = true;

				this.RemoveHook();
			}
			else
			{
				this.RemoveHook();
			}

			this.DisposeControlBoxImage( );
			this.DisposeMdiChildControlBoxImage( );

			if ( null != this.formStyleSettings )
			{
				this.formStyleSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.formStyleSettings.Dispose();
			}

			base.Dispose( disposing );

			if ( disposing )
			{
				// Raise the 'Disposed' event.
				EventHandler handler = (EventHandler)Events[ UltraFormManager.EVENT_DISPOSED ];
				if ( null != handler )
					handler( this, EventArgs.Empty );
			}			
		}
		#endregion //Dispose

		#region EndUpdate

		/// <summary>
		/// Causes the associated object to redraw itself
		/// Any changes made since calling BeginUpdate are now displayed.
		/// </summary>
		/// <param name="invalidate">if true the associated object will be invalidated</param>
		public override void EndUpdate(bool invalidate)
		{
			base.EndUpdate( invalidate );

			if ( invalidate )
			{
				if ( null != this.formStyleSettings )
					this.formStyleSettings.DirtyAllMetrics( );

				this.DirtyChildElements( );
			}

			if ( null != this.dockAreas )
			{
				foreach( UltraFormDockArea area in this.dockAreas )
				{
					if ( null != area )
						area.EndUpdate( invalidate );
				}
			}
		}

		#endregion EndUpdate

		#region InvalidateControls

		/// <summary>
		/// Causes the docking ares to draw themselves.
		/// </summary>
		protected override void InvalidateControls()
		{
			if ( null == this.form )
				return;

			for ( int i = 0; i < this.dockAreas.Length; i++ )
			{
				if ( null != this.dockAreas[i] )
					this.dockAreas[i].Invalidate();
			}
		}

		#endregion //InvalidateControls
	
		#region OnPropertyChanged

		/// <summary>
		/// Called when a property changes on the manager.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			// we are only concerned with property changes 
			// caused by other objects...not ourselves
			//
			if ( e.ChangeInfo.Source == this )
			{
				if ( null != this.formStyleSettings )
					this.formStyleSettings.ProcessManagerPropertyChange( e.ChangeInfo );

				// check to see if it is one we are interested in
				//
				if ( e.ChangeInfo.PropId is FormStyleSettingsPropertyIds )
				{
					switch ( (FormStyleSettingsPropertyIds)e.ChangeInfo.PropId )
					{
						case FormStyleSettingsPropertyIds.Style:
						{
							UltraFormStyleUtils.DirtyCachedPropertyVals( this );

							this.DirtyChildElements();

							this.RefreshPreferredViewStyleOnSiblingComponents( );

							break;
						}
					}
				}
				else if ( e.ChangeInfo.PropId is UltraControlPropIds )
				{
					// cause the form to redraw itself
					//
					this.DirtyChildElements();

					UltraControlPropIds propId = (UltraControlPropIds)e.ChangeInfo.PropId;
					switch ( propId )
					{
						case UltraControlPropIds.UseOsThemes:
						case UltraControlPropIds.SupportThemes:
							this.SynchronizeToolbarFormBorderStyle( );
							break;
					}
				}
			}
			base.OnPropertyChanged (e);
		}
		#endregion //OnPropertyChanged

		#endregion Methods

		#region Properties

		#region Site

		/// <summary>
		/// Gets/sets the <see cref="System.ComponentModel.ISite"/> associated with the <see cref="System.ComponentModel.Component"/>.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override ISite Site
		{
			get
			{
				return base.Site;
			}
			set
			{
				//  we need to unhook our designer events when the site is cleared
				if ( null == value )
				{
					this.UnhookDesignerEvents();
					this.UnregisterForm( );
				}

				base.Site = value;

				if ( null != value && value.DesignMode )
				{
					IDesignerHost host = value.GetService( typeof( IDesignerHost ) ) as IDesignerHost;
					if ( null != host && !host.Loading && null != host.Container && host.Container.Components.Count > 0 )
					{
						ContainerControl control = host.Container.Components[0] as ContainerControl;

						// Can't use Control.Invoke since if it is cut and pasted, the form might not be
						// visible and then it can't find the method to invoke.
						// 
						if ( control != null )
							control.BeginInvoke( new MethodInvoker(this.OnManagerAddedAfterLoad) );
					}
				}
			}
		}
		#endregion

		#region Visible
		/// <summary>
		/// Gets/sets a value indicating whether the UI elements appear on the form. Default is True.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraFormManager_P_Visible")]
		public override bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				if ( value != base.Visible )
				{
					base.Visible = value;

					this.SynchronizeFormBorderStyle( false );
				}
			}
		}
		#endregion


		#region ActiveMdiChildManager
		#region ActiveMdiChildManager property

		/// <summary>
		/// Returns or sets the active MDI child manager.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal UltraFormManager ActiveMdiChildManager
		{
			get
			{
				return this.activeMdiChildManager;
			}
			set
			{
				if ( value == this )
					throw new InvalidOperationException( SR.GetString( "LE_V2_Exception_119" ) );

				// Suspend redrawing while the active child manager changes.
				//
				this.SetRedraw( false );

				try
				{
					UltraFormManager oldManager = this.activeMdiChildManager;
					this.InternalSetActiveMdiChildManager( value, false );

					if ( null != oldManager )
					{
						if ( oldManager.MdiParentManagerInternal == this )
							oldManager.InternalSetMdiParentManager( null );

						oldManager.DirtyAllElements( );
					}
				}
				finally
				{
					this.SetRedraw( true );
				}
			}
		}
		#endregion //ActiveMdiChildManager property
		#endregion //ActiveMdiChildManager

		#region Appearances
		[LocalizedDescription("LD_UltraFormManager_P_Appearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( null == this.appearances )
				{
					this.appearances = new AppearancesCollection( null );
					appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.appearances;
			}
		}

		/// <summary>
		/// Indicates if the property is set and the appearances need to be persisted
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAppearances()
		{
			if ( null != this.appearances && appearances.Count > 0 )
				return true;

			return false;
		}

		/// <summary>
		/// Resets the appearance to its default
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetAppearances()
		{
			if ( null != this.appearances )
			{
				appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearances = null;
			}
		}
		#endregion

		#region # Form

		/// <summary>
		/// Returns or sets the form managed by this component.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Form Form
		{
			get
			{ return this.form; }
			set
			{
				// only proceed if the form is different
				if ( value != this.form )
				{
					// If this form manager's container is set on an ancestor (i.e. base) form
					// then the form can't be changed.
					//
					if ( this.containerSetOnAncestorForm )
						throw new NotSupportedException( SR.GetString( "LE_V2_Exception_112" ) );

					if ( null != value )
					{
						try
						{
							this.VerifyNotAlreadyManaged( value );
						}
						catch
						{
							if ( this.DesignMode )
								return;

							throw;
						}
					}

					Control newContainer = this.FindContainer( );

					Control oldContainer = this.GetParentForHiddenContainedControls( );

					// The parent container control and the holder of the hidden contained controls
					// may be the same control. In that case the holder must not be detached.
					//
					if ( oldContainer == newContainer )
						oldContainer = null;
					else
						oldContainer.Parent = null;

					if ( null != this.form )
					{
						this.UnhookFormEvents();

						this.DestroyDockingAreas( );

						this.UnregisterForm();

						// Remove the rounded region set on the old form.
						//
						if ( this.IsFormRounded )
						{
							bool oldForceStandardDisplayStyle = this.forceStandardDisplayStyle;
							this.forceStandardDisplayStyle = true;
							try
							{
								this.SynchronizeFormBorderStyle( false );
							}
							finally
							{
								this.forceStandardDisplayStyle = oldForceStandardDisplayStyle;
							}
						}

						this.form = null;
					}
					else if ( ! this.initializing )
					{
						this.DestroyDockingAreas( );
					}

					// The docking areas must no longer refer to the old holder of the hidden controls.
					//
					for ( int i = 0; i < this.dockAreas.Length; i++ )
					{
						UltraFormDockArea area = this.dockAreas[i];
						if ( null != area )
						{
							Control hiddenControlsParent = area.GetParentForHiddenContainedControls( false );
							if ( hiddenControlsParent == oldContainer )
								area.ClearParentForHiddenContainedControls( );
						}
					}

					this.InitializeForm( value );

					if ( this.Initialized && null != value )
					{
						this.CheckForFillControl( value );

						// create docking areas
						//
						if ( this.ShouldCreateDockingAreas )
							this.CreateDockingAreas( value );

						newContainer = this.GetParentForHiddenContainedControls( );
					}
					else if ( null != value )
					{
						newContainer = this.FindContainer( );
					}

					// Move the hidden controls over to the new container.
					//
					if ( null != oldContainer )
					{
						if ( null != newContainer )
						{
							newContainer.SuspendLayout( );

							for ( int i = oldContainer.Controls.Count - 1; i >= 0; i-- )
							{
								Control oldChild = oldContainer.Controls[i];
								oldChild.Parent = newContainer;
							}

							newContainer.ResumeLayout( false );
						}

						oldContainer.Dispose( );
					}

					this.CheckIfMdiClientSubclasserNeeded( this.Form );

					if ( null != this.formStyleSettings )
						this.formStyleSettings.Metrics.Dirty( FormStyleSettings.UltraFormMetricsFlags.Form );

					this.SynchronizeFormBorderStyle( false );

					if ( null != value )
					{
						if ( ! value.IsHandleCreated )
							this.InstallHook( );
					}
					else
						this.RemoveHook( );
				}
			}
		}

		/// <summary>
		/// Indicates whether the Form property should be serialized.
		/// </summary>
		/// <returns>True if a form is set.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeForm()
		{
			return null != this.form;
		}

		/// <summary>
		/// Resets the Form property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetForm()
		{
			if ( null != this.form )
				this.Form = null;
		}

		#endregion //Form

		#region MdiParentManagerInternal

		internal UltraFormManager MdiParentManagerInternal
		{
			get
			{
				return this.mdiParentManager;
			}
			set
			{
				if ( value != this.mdiParentManager )
				{
					if ( value == this )
						throw new InvalidOperationException( SR.GetString( "LE_V2_Exception_119" ) );

					if ( null != this.mdiParentManager )
						this.mdiParentManager.ActiveMdiChildManager = null;

					if ( null != value )
						value.ActiveMdiChildManager = this;
				}
			}
		}

		#endregion //MdiParentManagerInternal

		#region # FormStyleSettings
		/// <summary>
		/// Returns or sets the object that contains formatting properties dealing with the style of the form and associated ui elements
		/// <seealso cref="HasFormStyleSettings"/>
		/// <seealso cref="ShouldSerializeFormStyleSettings"/>
		/// </summary>
		[LocalizedDescription("LD_MouseHookEventArgs_P_FormStyleSettings")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public FormStyleSettings FormStyleSettings
		{
			get
			{
				if ( null == this.formStyleSettings )
				{
					this.formStyleSettings = new FormStyleSettings( this );
					this.formStyleSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.formStyleSettings;
			}
		}


		internal bool HasFormStyleSettings
		{
			get
			{
				return null != this.formStyleSettings;
			}
		}

		/// <summary>
		/// Indicates whether the object should be persisted
		/// </summary>
		/// <returns>true if the object should be persisted</returns>
		internal bool ShouldSerializeFormStyleSettings( )
		{
			if ( !this.HasFormStyleSettings )
				return false;

			return this.formStyleSettings.ShouldSerialize( );
		}
		#endregion //FormStyleSettings

		#region ShowToolTips

		/// <summary>
		/// Returns or sets if tooltips are displayed for the manager UI elements and owner form's DisplayStyle selection tools.
		/// </summary>
		[LocalizedDescription("LD_UltraFormManager_P_ShowToolTips")]
		[LocalizedCategory("LC_Behavior")]
		public bool ShowToolTips
		{
			get
			{
				return this.showToolTips;
			}
			set
			{
				if ( this.showToolTips != value )
				{
					this.showToolTips = value;
					this.NotifyPropChange( UltraFormManagerPropertyIds.ShowToolTips );
				}
			}
		}

		/// <summary>
		/// Indicates whether the ShowToolTips should be serialized.
		/// </summary>
		/// <returns>True if ShowToolTips property should be serialized.</returns>
		protected bool ShouldSerializeShowToolTips()
		{
			// persist if non-default value
			//
			return ( false == this.showToolTips );
		}

		/// <summary>
		/// Resets the ShowToolTips to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowToolTips()
		{
			this.ShowToolTips = true;
		}


		#endregion //ShowToolTips
		#endregion //Properties

		#region Internal Properties

		#region ShouldCreateDockingAreas

		internal protected virtual bool ShouldCreateDockingAreas
		{
			get
			{
				// always create them
				//
				return true;
			}
		}
		#endregion //ShouldCreateDockingAreas

		#region ActiveMdiChildForm
		internal Form ActiveMdiChildForm
		{
			get
			{
				Form form = this.Form;
				return null != form ? form.ActiveMdiChild : null;
			}
		}
		#endregion //ActiveMdiChildForm

		#region ContainersMdiParentFormManager

		/// <summary>
		/// If the form's parent is an MDI parent form this returns the manager associated with the MdiParent.
		/// </summary>
		internal UltraFormManager ContainersMdiParentFormManager
		{
			get
			{
				Form thisForm = this.form;
				if ( null == thisForm || !thisForm.IsHandleCreated )
					return null;

				Form parentForm = FormManagerUtilities.GetMdiParent( thisForm );

				return null != parentForm ? UltraFormManager.FromForm( parentForm ) : null;
			}
		}
		#endregion //ContainersMdiParentFormManager

		#region CurrentFormDisplayStyle
		/// <summary>
		/// Display style of the containing form.
		/// </summary>
		internal FormDisplayStyle CurrentFormDisplayStyle
		{
			get
			{
				return this.currentFormDisplayStyle;
			}
		}
		#endregion //CurrentFormDisplayStyle

		#region DefaultBackColor

		/// <summary>
		/// Returns the forms back color or SystemColors.Control if the Form isn't hooked up yet.
		/// </summary>
		internal Color DefaultBackColor
		{
			get
			{
				return null == this.form ? SystemColors.Control : this.form.BackColor;
			}
		}

		#endregion //DefaultBackColor

		#region DefaultForeColor

		/// <summary>
		/// Returns the forms fore color or SystemColors.ControlText if the Form isn't hooked up yet.
		/// </summary>
		internal Color DefaultForeColor
		{
			get
			{
				return null == this.form ? SystemColors.ControlText : this.form.ForeColor;
			}
		}
		#endregion //DefaultForeColor

		#region DesignerHost

		internal IDesignerHost DesignerHost
		{
			get
			{
				return this.GetService( typeof( IDesignerHost )) as IDesignerHost;
			}
		}

		#endregion //DesignerHost

		#region DesignModeBeginInitCalled
		internal bool DesignModeBeginInitCalled
		{
			get
			{
				return this.designModeBeginInitCalled;
			}

			set
			{
				if ( this.designModeBeginInitCalled )
					return;

				this.designModeBeginInitCalled = true;

				if ( null != this.form )
					this.containerSetOnAncestorForm = true;
			}
		}
		#endregion //DesignModeBeginInitCalled

		#region DesignerEventService
		internal IDesignerEventService DesignerEventService
		{
			get
			{
				return
					this.GetService( typeof( IDesignerEventService ) ) as
					IDesignerEventService;
			}
		}
		#endregion //DesignerEventService

		#region ForceDrawCaptionAsActive

		/// <summary>
		/// Returns if the caption area should be drawn as active or inactive.
		/// </summary>
		internal bool DrawCaptionAsActive
		{
			get
			{
				if ( this.forceDrawCaptionAsActive )
					return true;
				else if ( !this.IsFormActiveInternal )
					return false;

				return true;
			}
		}

		/// <summary>
		/// Indicates if the caption area should always be drawn as active.
		/// </summary>
		internal bool ForceDrawCaptionAsActive
		{
			get
			{
				return this.forceDrawCaptionAsActive;
			}

			set
			{
				this.forceDrawCaptionAsActive = value;
			}
		}
		#endregion //ForceDrawCaptionAsActive

		#region CurrentFormWindowState

		internal FormWindowState CurrentFormWindowState
		{
			get
			{
				return this.cachedFormWindowState;
			}
		}

		#endregion CurrentFormWindowState

		#region Initialized

		/// <summary>
		/// Indicates whether the component is initialized.
		/// </summary>
		internal bool Initialized
		{
			get
			{
				return ! this.initializing;
			}
		}
		#endregion //Initialized

		#region Initializing

		/// <summary>
		/// Indicates whether the component is being initialized.
		/// </summary>
		internal bool Initializing
		{
			get
			{
				return this.initializing;
			}
		}
		#endregion Initializing

		#region IsApplicationActive
		internal bool IsApplicationActive
		{
			get
			{
				return this.isApplicationActive;
			}

			set
			{
				if ( value != this.isApplicationActive )
				{
					this.isApplicationActive = value;

					this.InvalidateControls();

					// If the application activation state changes then we need to dirty the caption area elements
					// as they need to be repainted.
					// 
					this.FormStyleSettings.DirtyUltraFormCaptionAreaElement( );
				}
			}
		}
		#endregion //IsApplicationActive

		#region IsDisposed

		/// <summary>
		/// Indicates whether this UltraFormManager has been disposed.
		/// </summary>
		/// <remarks>
		/// IsDisposed is set to True once the Disposed method has been called for an UltraFormManager.
		/// This property may be useful to determine if any cleanup associated with a control should be performed.
		/// Once this property is set to true, the control UltraFormManager should no longer be referenced.
		/// </remarks>
		internal bool IsDisposed
		{
			get
			{
				return this.isDisposed;
			}
		}
		#endregion // IsDisposed

		#region IsDisposing
		internal bool IsDisposing
		{
			get
			{
				return this.isDisposing;
			}
		}
		#endregion //IsDisposing

		#region IsFormRounded

		internal bool IsFormRounded
		{
			get
			{
				FormDisplayStyle formDisplayStyle = this.IsFormBeingDesigned ? this.FormStyleSettings.FormDisplayStyleResolved : this.CurrentFormDisplayStyle;
				switch ( formDisplayStyle )
				{
					case FormDisplayStyle.Standard:						
						return false;
					default:
						return ! this.IsTabbedMdiChild;
				}
			}
		}

		#endregion //IsFormRounded

		#region IsInherited

		/// <summary>
		/// Indicates if the component is an inherited component.
		/// </summary>
		/// <remarks>
		/// This property is designed for internal use.
		/// </remarks>
		internal bool IsInherited
		{
			get
			{
				IInheritanceService iSvc = GetService( typeof(IInheritanceService) ) as IInheritanceService;
				if( null != iSvc 
					&& null != iSvc.GetInheritanceAttribute( this )
					&& iSvc.GetInheritanceAttribute( this ).Equals( InheritanceAttribute.Inherited )  )
						return true;

				return false;
			}
		}
		#endregion //IsInherited

		#region IsInResize
		internal bool IsInResize
		{
			get
			{
				return this.isInResize;
			}
		}

		#endregion // IsInResize

		#region IsNonOffice2000Style

		internal bool IsNonOffice2000Style
		{
			get
			{
				return !(this.StyleResolved == UltraFormStyle.Office2000);
			}
		}
		#endregion //IsNonOffice2000Style

		#region IsTabbedMdi
		internal bool IsTabbedMdi
		{
			get
			{
				if ( null != this.mdiParentManager )
					return this.mdiParentManager.IsTabbedMdi;

				ITabbedMdiManager temp = null;
				if ( null != this.form )
				{
					Form parentForm = this.Form;
					if ( null != parentForm && parentForm.IsMdiChild )
						parentForm = parentForm.MdiParent;

					if ( null != parentForm && parentForm.IsMdiContainer )
						temp = MdiParentManager.GetTabbedMdiManager( parentForm );
				}

				if ( this.tabbedMdiManager != temp )
				{
					if ( null != this.tabbedMdiManager )
					{
						this.tabbedMdiManager.EnabledChanging -= new EventHandler( this.OnTabbedMdiManagerEnabledChanging );
						this.tabbedMdiManager.EnabledChanged -= new EventHandler( this.OnTabbedMdiManagerEnabledChanged );
					}
					
					this.tabbedMdiManager = temp;

					if ( null != this.tabbedMdiManager )
					{
						this.tabbedMdiManager.EnabledChanging += new EventHandler( this.OnTabbedMdiManagerEnabledChanging );
						this.tabbedMdiManager.EnabledChanged += new EventHandler( this.OnTabbedMdiManagerEnabledChanged );
					}
				}

				return null != this.tabbedMdiManager ? this.tabbedMdiManager.Enabled : false;
			}
		}
		#endregion //IsTabbedMdi

		#region IsTabbedMdiChild
		internal bool IsTabbedMdiChild
		{
			get
			{
				Form form = this.form;

				if ( null == form )
					return false;

				if ( !form.IsMdiChild )
					return false;


				return this.IsTabbedMdi;
			}
		}
		#endregion //IsTabbedMdiChild

		#region LastNCHitTestCode
		internal int LastNCHitTestCode
		{
			get
			{
				return this.lastNCHitTestCode;
			}
			set
			{
				this.lastNCHitTestCode = value;
			}
		}
		#endregion //LastNCHitTestCode

		#region Loading
		/// <summary>
		/// Indicates whether the window is being loaded.
		/// </summary>
		internal bool Loading
		{
			get
			{
				return this.loading;
			}
		}
		#endregion //Loading

		#region MenuFont
		/// <summary>
		/// Used for drawing the form caption text.
		/// </summary>
		internal Font MenuFont
		{
			get
			{
				if ( null == this.menuFont )
					this.menuFont = SystemInformation.MenuFont;

				return this.menuFont;
			}
		}
		#endregion //MenuFont

		#region NewMdiChildInitializing

		internal UltraFormManager NewMdiChildInitializing
		{
			get
			{
				return this.newMdiChildInitializing;
			}
		}
		#endregion NewMdiChildInitializing

		#region ProcessingSysCommand

		internal bool ProcessingSysCommand
		{
			get
			{
				return this.processingSysCommand;
			}
			set
			{
				this.processingSysCommand = value;

				this.ProcessPendingInvalidation( );
			}
		}
		#endregion //ProcessingSysCommand

		#region RoundedFormBorderWidth

		int IToolbarsManager.RoundedFormBorderWidth
		{
			get
			{
				return this.RoundedFormBorderWidth;
			}
		}

		internal int RoundedFormBorderWidth
		{
			get
			{
				if ( this.FormStyleSettings.HasGlassArea )
					return 0;

				if ( this.IsFormRounded )
				{
					Size size = SystemInformation.FrameBorderSize;
					return size.Width;
				}
				return 0;
			}
		}
		#endregion //RoundedFormBorderWidth

		#region ShouldToolImagesReserveShadowSpace

		internal bool ShouldToolImagesReserveShadowSpace
		{
			get
			{
				// Do not reserve shadow space in Office2000 style.
				//
				return UltraFormStyle.OfficeXP == this.StyleResolved;
			}
		}
		#endregion //ShouldToolImagesReserveShadowSpace

		#region ShowToolTipsResolved

		internal bool ShowToolTipsResolved
		{
			get
			{
				return this.ShowToolTips && !this.IsDesignMode;
			}
		}
		#endregion //ShowToolTipsResolved

		#region StyleResolved

		internal UltraFormStyle StyleResolved
		{
			get
			{
				return this.FormStyleSettings.StyleResolved;
			}
		}

		#endregion //StyleResolved

		#region ToolTip

		internal ToolTip ToolTip
		{
			get
			{
				if ( null == this.toolTip )
					this.toolTip = new ToolTip( ( Control ) this.Form, this.ComponentRole );
	
				return this.toolTip;
			}
		}
		#endregion //ToolTip

		#region GradientBlend
		internal Blend GradientBlend
		{
			get
			{
				if ( UltraFormStyle.VisualStudio2005 == this.StyleResolved && this.ThemesActive )
				{
					if ( null == this.gradientBlend )
					{
						this.gradientBlend = new Blend( );
						float[] factors = { 0.0f, 0.1f, 0.35f, 1.0f, 1.0f };
						float[] positions = { 0f, 0.5f, 0.6f, 0.95f, 1.0f };
						this.gradientBlend.Factors = factors;
						this.gradientBlend.Positions = positions;
					}

					return this.gradientBlend;
				}

				return null;
			}
		}
		#endregion // GradientBlend

		#endregion //Internal Properties
	}
}
