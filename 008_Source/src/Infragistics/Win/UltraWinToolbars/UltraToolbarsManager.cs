// UltraToolbarsManager: the component that owns the tools, toolbars, menus and ribbon of a form and hosts them in its
// dock areas; written from its callers (this file: construction, initialization, collections, settings, events and
// saving/loading the layout).

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Component that manages the tools, toolbars, popup menus and ribbon of a form.
	/// </summary>
	[ToolboxItem( true )]
	[DefaultEvent( "ToolClick" )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[UltraLicense( "UltraToolbarsManager" )]
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase,
		IUltraLicensedComponent,
		ISupportInitialize,
		IToolsCollectionOwner,
		IToolbarsManager,
		IImageListProvider,
		IToolProvider
	{
		#region Member Variables

		private UltraLicense					license;
		private Control							dockWithinContainer;
		private readonly List<UltraToolbarsDockArea>	dockAreas = new List<UltraToolbarsDockArea>();

		private RootToolsCollection				tools;
		private MergedToolsCollection			mergedTools;
		private ToolbarsCollection				toolbars;
		private OptionSetsCollection			optionSets;
		private AppearancesCollection			appearances;
		private AppearanceHolder				appearanceHolder;
		private AppearanceHolder				dockAreaAppearanceHolder;
		private AppearanceHolder				dockAreaVerticalAppearanceHolder;
		private AppearanceHolder				horizontalToolbarGrabHandleAppearanceHolder;
		private AppearanceHolder				verticalToolbarGrabHandleAppearanceHolder;
		private MenuSettings					menuSettings;
		private ToolbarSettings					toolbarSettings;
		private Ribbon							ribbon;
		private MiniToolbar						miniToolbar;
		private NavigationToolbar				navigationToolbar;
		private ToolbarsEventManager			eventManager;

		private ImageList						imageListSmall;
		private ImageList						imageListLarge;
		private Size							imageSizeSmall = new Size( 16, 16 );
		private Size							imageSizeLarge = new Size( 32, 32 );
		private Color							imageTransparentColor = Color.Empty;

		private ToolbarStyle					style = ToolbarStyle.Default;
		private DefaultableBoolean				alwaysShowMenusExpanded = DefaultableBoolean.Default;
		private DefaultableBoolean				rightAlignedMenus = DefaultableBoolean.Default;
		private DefaultableBoolean				showMenuShadows = DefaultableBoolean.Default;
		private MenuAnimationStyle				menuAnimationStyle = MenuAnimationStyle.None;
		private bool							menuAnimationEnabled = true;
		private int								showFullMenusDelay = 5000;
		private int								floatingToolbarFadeDelay;
		private bool							lockToolbars;
		private bool							mdiMergeable = true;
		private bool							showFontNamesInFont = true;
		private bool							showQuickCustomizeButton = true;
		private bool							showShortcutsInToolTips;
		private bool							showToolTips = true;
		private bool							useLargeImagesOnMenu;
		private bool							useLargeImagesOnToolbar;
		private int								horizontalToolbarGrabHandleWidth;
		private int								verticalToolbarGrabHandleHeight;
		private RuntimeCustomizationOptions		runtimeCustomizationOptions = RuntimeCustomizationOptions.All;
		private ToolTipDisplayStyle				toolTipDisplayStyle = ToolTipDisplayStyle.Standard;
		private FormDisplayStyle				formDisplayStyle = FormDisplayStyle.Default;
		private TransitionAreas			transitionAreas = TransitionAreas.None;
		private bool							autoGenerateKeyTips = true;
		private bool							office2007UICompatibility = true;
		private bool							showBuiltInToolTypesInCustomizer = true;

		private bool							initializing;
		private bool							initialized;
		private bool							loading;
		private bool							isDisposing;
		private bool							designerChangeNotificationsEnabled = true;
		private bool							isCustomizerToolbarManager;
		private int								toolLayoutVersion;
		private int								toolMetricsVersion;
		private int								settingsSequence;

		// set while SaveAsXml/SaveAsBinary write the layout: every property is written, not just the changed ones
		private bool							saveAllProperties;

		private static readonly object			EVENT_TOOLCLICK			= new object();
		private static readonly object			EVENT_AFTERTOOLDROPDOWN	= new object();
		private static readonly object			EVENT_AFTERTOOLCLOSEUP	= new object();

		// the managers by the container they dock within, for FromContainer
		private static readonly List<WeakReference>	managers = new List<WeakReference>();

		private SubObjectPropChangeEventHandler childToolbarPropChangeHandler;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Creates a toolbars manager.
		/// </summary>
		public UltraToolbarsManager()
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraToolbarsManager ), this ) as UltraLicense;
			}
			catch ( FileNotFoundException )
			{
			}

			this.tools			= new RootToolsCollection( this );
			this.mergedTools	= new MergedToolsCollection( this );
			this.toolbars		= new ToolbarsCollection( this );
			this.optionSets		= new OptionSetsCollection( this );
			this.eventManager	= new ToolbarsEventManager( this );

			this.toolbars.SubObjectPropChanged += this.ChildToolbarPropChangeHandler;

			lock ( UltraToolbarsManager.managers )
				UltraToolbarsManager.managers.Add( new WeakReference( this ) );
		}

		/// <summary>
		/// Creates a toolbars manager and adds it to the specified container.
		/// </summary>
		public UltraToolbarsManager( IContainer container ) : this()
		{
			if ( null != container )
				container.Add( this );
		}

		#endregion // Constructors

		#region Events

		/// <summary>
		/// Occurs when a tool is clicked.
		/// </summary>
		public event ToolClickEventHandler ToolClick
		{
			add { this.Events.AddHandler( EVENT_TOOLCLICK, value ); }
			remove { this.Events.RemoveHandler( EVENT_TOOLCLICK, value ); }
		}

		/// <summary>
		/// Occurs after the popup of a tool has dropped down.
		/// </summary>
		public event ToolDropdownEventHandler AfterToolDropdown
		{
			add { this.Events.AddHandler( EVENT_AFTERTOOLDROPDOWN, value ); }
			remove { this.Events.RemoveHandler( EVENT_AFTERTOOLDROPDOWN, value ); }
		}

		/// <summary>
		/// Occurs after the popup of a tool has closed.
		/// </summary>
		public event ToolDropdownEventHandler AfterToolCloseup
		{
			add { this.Events.AddHandler( EVENT_AFTERTOOLCLOSEUP, value ); }
			remove { this.Events.RemoveHandler( EVENT_AFTERTOOLCLOSEUP, value ); }
		}

		#endregion // Events

		#region FireEvent

		/// <summary>
		/// Raises the specified event, first on the tool (for tool events) and then on the manager.
		/// </summary>
		/// <returns>False if the event is cancelable and was cancelled.</returns>
		internal bool FireEvent( ToolbarEventIds id, EventArgs e )
		{
			if ( !this.eventManager.IsEnabled( id ) )
				return true;

			this.eventManager.BeginEvent( id );

			try
			{
				switch ( id )
				{
					case ToolbarEventIds.ToolClick:
					{
						ToolClickEventArgs args = (ToolClickEventArgs)e;

						if ( null != args.Tool )
							args.Tool.OnToolClick( args );

						ToolClickEventHandler handler = (ToolClickEventHandler)this.Events[EVENT_TOOLCLICK];

						if ( null != handler )
							handler( this, args );

						break;
					}

					case ToolbarEventIds.AfterToolDropdown:
					case ToolbarEventIds.AfterToolCloseup:
					case ToolbarEventIds.AfterToolCloseUp:
					{
						ToolDropdownEventArgs args = (ToolDropdownEventArgs)e;

						if ( id == ToolbarEventIds.AfterToolDropdown )
						{
							if ( null != args.Tool )
								args.Tool.OnAfterToolDropdown( args );

							ToolDropdownEventHandler handler = (ToolDropdownEventHandler)this.Events[EVENT_AFTERTOOLDROPDOWN];

							if ( null != handler )
								handler( this, args );
						}
						else
						{
							if ( null != args.Tool )
								args.Tool.OnAfterToolCloseup( args );

							ToolDropdownEventHandler handler = (ToolDropdownEventHandler)this.Events[EVENT_AFTERTOOLCLOSEUP];

							if ( null != handler )
								handler( this, args );
						}

						break;
					}
				}
			}
			finally
			{
				this.eventManager.EndEvent( id );
			}

			CancelEventArgs cancelArgs = e as CancelEventArgs;

			return null == cancelArgs || !cancelArgs.Cancel;
		}

		#endregion // FireEvent

		#region Collections

		/// <summary>
		/// The root tools of the manager; every tool on a toolbar, menu or ribbon is an instance of one of them.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public RootToolsCollection Tools
		{
			get { return this.tools; }
		}

		/// <summary>
		/// The tools merged in from the active MDI child's manager.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public MergedToolsCollection MergedTools
		{
			get { return this.mergedTools; }
		}

		/// <summary>
		/// The toolbars of the manager.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ToolbarsCollection Toolbars
		{
			get { return this.toolbars; }
		}

		/// <summary>
		/// The option sets (groups of state buttons of which only one is checked).
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public OptionSetsCollection OptionSets
		{
			get { return this.optionSets; }
		}

		/// <summary>
		/// The shared appearances the tools and toolbars refer to.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( null == this.appearances )
					this.appearances = new AppearancesCollection( this );

				return this.appearances;
			}
		}

		/// <summary>
		/// The main menu bar, the toolbar flagged IsMainMenuBar; null if there is none.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraToolbar MainMenuBar
		{
			get
			{
				foreach ( UltraToolbar toolbar in this.toolbars )
				{
					if ( toolbar.IsMainMenuBar )
						return toolbar;
				}

				return null;
			}
		}

		#endregion // Collections

		#region Appearances

		private AppearanceHolder GetHolder( ref AppearanceHolder holder )
		{
			if ( null == holder )
			{
				holder = new AppearanceHolder();
				holder.Collection = this.Appearances;
				holder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnAppearancePropChanged );
			}

			return holder;
		}

		private void OnAppearancePropChanged( PropChangeInfo propChange )
		{
			this.DirtyAllElements();
		}

		/// <summary>
		/// The default appearance of the toolbars and menus.
		/// </summary>
		public AppearanceBase Appearance
		{
			get { return this.GetHolder( ref this.appearanceHolder ).Appearance; }
			set { this.GetHolder( ref this.appearanceHolder ).Appearance = value; }
		}

		/// <summary>
		/// True if an appearance object has been created or assigned.
		/// </summary>
		[Browsable( false )]
		public bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		internal AppearanceBase HorizontalToolbarGrabHandleAppearance
		{
			get { return this.GetHolder( ref this.horizontalToolbarGrabHandleAppearanceHolder ).Appearance; }
		}

		internal bool HasHorizontalToolbarGrabHandleAppearance
		{
			get { return null != this.horizontalToolbarGrabHandleAppearanceHolder && this.horizontalToolbarGrabHandleAppearanceHolder.HasAppearance; }
		}

		internal AppearanceBase VerticalToolbarGrabHandleAppearance
		{
			get { return this.GetHolder( ref this.verticalToolbarGrabHandleAppearanceHolder ).Appearance; }
		}

		internal bool HasVerticalToolbarGrabHandleAppearance
		{
			get { return null != this.verticalToolbarGrabHandleAppearanceHolder && this.verticalToolbarGrabHandleAppearanceHolder.HasAppearance; }
		}

		#endregion // Appearances

		#region Settings Objects

		/// <summary>
		/// The settings every popup menu uses unless the menu sets its own.
		/// </summary>
		public MenuSettings MenuSettings
		{
			get
			{
				if ( null == this.menuSettings )
				{
					this.menuSettings = new MenuSettings( this );
					this.menuSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnSettingsPropChanged );
				}

				return this.menuSettings;
			}
		}

		/// <summary>
		/// The settings every toolbar uses unless the toolbar sets its own.
		/// </summary>
		public ToolbarSettings ToolbarSettings
		{
			get
			{
				if ( null == this.toolbarSettings )
				{
					this.toolbarSettings = new ToolbarSettings( this );
					this.toolbarSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnSettingsPropChanged );
				}

				return this.toolbarSettings;
			}
		}

		private void OnSettingsPropChanged( PropChangeInfo propChange )
		{
			this.settingsSequence++;
			this.BumpToolLayoutVersion();
		}

		/// <summary>
		/// The ribbon of the manager, created on first use.
		/// </summary>
		public Ribbon Ribbon
		{
			get
			{
				if ( null == this.ribbon )
				{
					this.ribbon = new Ribbon( this );

					if ( this.initialized )
						this.ribbon.Initialize( this );
				}

				return this.ribbon;
			}
		}

		internal bool HasRibbon
		{
			get { return null != this.ribbon; }
		}

		/// <summary>
		/// The mini toolbar of the manager, created on first use.
		/// </summary>
		public MiniToolbar MiniToolbar
		{
			get
			{
				if ( null == this.miniToolbar )
					this.miniToolbar = new MiniToolbar( this );

				return this.miniToolbar;
			}
		}

		internal bool HasMiniToolbar
		{
			get { return null != this.miniToolbar; }
		}

		/// <summary>
		/// The navigation (back/forward) toolbar of the manager, created on first use.
		/// </summary>
		public NavigationToolbar NavigationToolbar
		{
			get
			{
				if ( null == this.navigationToolbar )
					this.navigationToolbar = new NavigationToolbar( this );

				return this.navigationToolbar;
			}
		}

		internal bool HasNavigationToolbar
		{
			get { return null != this.navigationToolbar; }
		}

		/// <summary>
		/// Turns the raising of the manager's events on and off.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ToolbarsEventManager EventManager
		{
			get { return this.eventManager; }
		}

		#endregion // Settings Objects

		#region Simple Properties

		/// <summary>
		/// The look of the toolbars and menus.
		/// </summary>
		[DefaultValue( ToolbarStyle.Default )]
		public ToolbarStyle Style
		{
			get { return this.style; }
			set
			{
				if ( value == this.style )
					return;

				this.style = value;
				StyleUtils.DirtyCachedPropertyVals( this );
				this.OnStyleChanged();
				this.NotifyPropChange( PropertyIds.Style );
			}
		}

		/// <summary>
		/// The image list of the small tool images.
		/// </summary>
		[DefaultValue( null )]
		public ImageList ImageListSmall
		{
			get { return this.imageListSmall; }
			set
			{
				this.imageListSmall = value;
				this.BumpToolLayoutVersion();
			}
		}

		/// <summary>
		/// The image list of the large tool images.
		/// </summary>
		[DefaultValue( null )]
		public ImageList ImageListLarge
		{
			get { return this.imageListLarge; }
			set
			{
				this.imageListLarge = value;
				this.BumpToolLayoutVersion();
			}
		}

		ImageList IImageListProvider.ImageList
		{
			get { return this.imageListSmall; }
		}

		/// <summary>
		/// The size small tool images are drawn in.
		/// </summary>
		public Size ImageSizeSmall
		{
			get { return this.imageSizeSmall; }
			set
			{
				this.imageSizeSmall = value;
				this.BumpToolLayoutVersion();
			}
		}

		/// <summary>
		/// The size large tool images are drawn in.
		/// </summary>
		public Size ImageSizeLarge
		{
			get { return this.imageSizeLarge; }
			set
			{
				this.imageSizeLarge = value;
				this.BumpToolLayoutVersion();
			}
		}

		/// <summary>
		/// The color of tool images that is drawn transparent.
		/// </summary>
		public Color ImageTransparentColor
		{
			get { return this.imageTransparentColor; }
			set
			{
				this.imageTransparentColor = value;
				this.DirtyAllElements();
			}
		}

		internal bool ShouldSerializeImageTransparentColor()
		{
			return !this.imageTransparentColor.IsEmpty;
		}

		/// <summary>
		/// True if tool tips are shown for the tools.
		/// </summary>
		[DefaultValue( true )]
		public bool ShowToolTips
		{
			get { return this.showToolTips; }
			set { this.showToolTips = value; }
		}

		/// <summary>
		/// True if the toolbars cannot be moved.
		/// </summary>
		[DefaultValue( false )]
		public bool LockToolbars
		{
			get { return this.lockToolbars; }
			set
			{
				if ( value == this.lockToolbars )
					return;

				this.lockToolbars = value;
				this.BumpToolLayoutVersion();
			}
		}

		/// <summary>
		/// True if the toolbars show the quick customize button.
		/// </summary>
		[DefaultValue( true )]
		public bool ShowQuickCustomizeButton
		{
			get { return this.showQuickCustomizeButton; }
			set
			{
				this.showQuickCustomizeButton = value;
				this.BumpToolLayoutVersion();
			}
		}

		/// <summary>
		/// How popup menus are animated when they open.
		/// </summary>
		[DefaultValue( MenuAnimationStyle.None )]
		public MenuAnimationStyle MenuAnimationStyle
		{
			get { return this.menuAnimationStyle; }
			set { this.menuAnimationStyle = value; }
		}

		// turned off while a menu must open at once
		internal bool MenuAnimationEnabled
		{
			get { return this.menuAnimationEnabled; }
			set { this.menuAnimationEnabled = value; }
		}

		/// <summary>
		/// Milliseconds after which a menu showing its recently used items only shows all of them.
		/// </summary>
		[DefaultValue( 5000 )]
		public int ShowFullMenusDelay
		{
			get { return this.showFullMenusDelay; }
			set { this.showFullMenusDelay = value; }
		}

		/// <summary>
		/// Milliseconds after which a floating toolbar the mouse left fades; 0 for never.
		/// </summary>
		[DefaultValue( 0 )]
		public int FloatingToolbarFadeDelay
		{
			get { return this.floatingToolbarFadeDelay; }
			set
			{
				this.floatingToolbarFadeDelay = value;
				this.CheckFloatingToolbarFadeTimerState();
			}
		}

		/// <summary>
		/// Which parts of the user interface fade in and out.
		/// </summary>
		[DefaultValue( TransitionAreas.None )]
		public TransitionAreas TransitionAreas
		{
			get { return this.transitionAreas; }
			set { this.transitionAreas = value; }
		}

		internal TransitionAreas TransitionAreasResolved
		{
			get
			{
				if ( this.IsDesignMode || !this.IsNonOffice2000Style )
					return TransitionAreas.None;

				return this.transitionAreas;
			}
		}

		/// <summary>
		/// True if the key tips of tools without one are generated from their captions.
		/// </summary>
		[DefaultValue( true )]
		public bool AutoGenerateKeyTips
		{
			get { return this.autoGenerateKeyTips; }
			set { this.autoGenerateKeyTips = value; }
		}

		internal bool AutoGenerateKeyTipsResolved
		{
			get { return this.autoGenerateKeyTips; }
		}

		/// <summary>
		/// True if the toolbars offer the Office 2007 look (ribbon) to the user.
		/// </summary>
		[DefaultValue( true )]
		public bool Office2007UICompatibility
		{
			get { return this.office2007UICompatibility; }
			set
			{
				if ( value == this.office2007UICompatibility )
					return;

				this.office2007UICompatibility = value;
				this.BumpToolLayoutVersion();
			}
		}

		/// <summary>
		/// Which customizations the user may make at run time.
		/// </summary>
		[DefaultValue( RuntimeCustomizationOptions.All )]
		public RuntimeCustomizationOptions RuntimeCustomizationOptions
		{
			get { return this.runtimeCustomizationOptions; }
			set { this.runtimeCustomizationOptions = value; }
		}

		internal bool IsCustomizeOptionEnabled( RuntimeCustomizationOptions option )
		{
			return ( this.runtimeCustomizationOptions & option ) == option;
		}

		/// <summary>
		/// How tool tips are drawn.
		/// </summary>
		[DefaultValue( ToolTipDisplayStyle.Standard )]
		public ToolTipDisplayStyle ToolTipDisplayStyle
		{
			get { return this.toolTipDisplayStyle; }
			set { this.toolTipDisplayStyle = value; }
		}

		/// <summary>
		/// How the manager draws the border and caption of its form.
		/// </summary>
		[DefaultValue( FormDisplayStyle.Default )]
		public FormDisplayStyle FormDisplayStyle
		{
			get { return this.formDisplayStyle; }
			set
			{
				if ( value == this.formDisplayStyle )
					return;

				this.formDisplayStyle = value;
				this.DirtyAllElements();
			}
		}

		/// <summary>
		/// True if menus always show all their items.
		/// </summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AlwaysShowMenusExpanded
		{
			get { return this.alwaysShowMenusExpanded; }
			set { this.alwaysShowMenusExpanded = value; }
		}

		internal bool AlwaysShowMenusExpandedResolved
		{
			get { return this.alwaysShowMenusExpanded != DefaultableBoolean.False; }
		}

		// True while menus showing their recently used items only have not been expanded yet
		internal bool HideNonRecentlyUsedItems
		{
			get { return this.hideNonRecentlyUsedItems && !this.AlwaysShowMenusExpandedResolved; }
			set { this.hideNonRecentlyUsedItems = value; }
		}

		private bool hideNonRecentlyUsedItems = true;

		/// <summary>
		/// True if popup menus drop down to the left of their tools.
		/// </summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean RightAlignedMenus
		{
			get { return this.rightAlignedMenus; }
			set { this.rightAlignedMenus = value; }
		}

		internal bool RightAlignedMenusResolved
		{
			get
			{
				if ( this.rightAlignedMenus != DefaultableBoolean.Default )
					return this.rightAlignedMenus == DefaultableBoolean.True;

				return SystemInformation.RightAlignedMenus;
			}
		}

		/// <summary>
		/// True if popup menus cast a shadow.
		/// </summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean ShowMenuShadows
		{
			get { return this.showMenuShadows; }
			set { this.showMenuShadows = value; }
		}

		internal bool ShowMenuShadowsResolved
		{
			get
			{
				if ( this.showMenuShadows != DefaultableBoolean.Default )
					return this.showMenuShadows == DefaultableBoolean.True;

				return this.IsNonOffice2000Style;
			}
		}

		/// <summary>
		/// True if toolbars use the large images.
		/// </summary>
		[DefaultValue( false )]
		public bool UseLargeImagesOnToolbar
		{
			get { return this.useLargeImagesOnToolbar; }
			set
			{
				this.useLargeImagesOnToolbar = value;
				this.BumpToolLayoutVersion();
			}
		}

		internal bool UseLargeImagesOnToolbarResolved
		{
			get { return this.useLargeImagesOnToolbar; }
		}

		/// <summary>
		/// True if menus use the large images.
		/// </summary>
		[DefaultValue( false )]
		public bool UseLargeImagesOnMenu
		{
			get { return this.useLargeImagesOnMenu; }
			set
			{
				this.useLargeImagesOnMenu = value;
				this.BumpToolLayoutVersion();
			}
		}

		internal bool UseLargeImagesOnMenuResolved
		{
			get { return this.useLargeImagesOnMenu; }
		}

		internal int HorizontalToolbarGrabHandleWidthResolved
		{
			get { return this.horizontalToolbarGrabHandleWidth > 0 ? this.horizontalToolbarGrabHandleWidth : 3; }
		}

		internal int VerticalToolbarGrabHandleHeightResolved
		{
			get { return this.verticalToolbarGrabHandleHeight > 0 ? this.verticalToolbarGrabHandleHeight : 3; }
		}

		/// <summary>
		/// True if the customize dialog offers the built in tool types for new tools.
		/// </summary>
		[DefaultValue( true )]
		public bool ShowBuiltInToolTypesInCustomizer
		{
			get { return this.showBuiltInToolTypesInCustomizer; }
			set { this.showBuiltInToolTypesInCustomizer = value; }
		}

		#endregion // Simple Properties

		#region State Properties

		/// <summary>
		/// True between BeginInit and EndInit.
		/// </summary>
		internal bool Initializing
		{
			get { return this.initializing; }
		}

		/// <summary>
		/// True once EndInit has hooked the tools and toolbars up.
		/// </summary>
		internal bool Initialized
		{
			get { return this.initialized; }
		}

		/// <summary>
		/// True while a saved layout is being loaded.
		/// </summary>
		internal bool Loading
		{
			get { return this.loading; }
		}

		internal bool IsDisposing
		{
			get { return this.isDisposing; }
		}

		/// <summary>
		/// True when the manager is sited in a designer.
		/// </summary>
		internal bool IsDesignMode
		{
			get { return null != this.Site && this.Site.DesignMode; }
		}

		internal IDesignerHost DesignerHost
		{
			get { return this.InternalGetService( typeof( IDesignerHost ) ) as IDesignerHost; }
		}

		internal object InternalGetService( Type serviceType )
		{
			return this.GetService( serviceType );
		}

		// turned off while the customizer makes a series of changes the designer should see as one
		internal bool DesignerChangeNotificationsEnabled
		{
			get { return this.designerChangeNotificationsEnabled; }
			set { this.designerChangeNotificationsEnabled = value; }
		}

		// set on the internal manager the customizer uses for its context menus
		internal bool IsCustomizerToolbarManager
		{
			get { return this.isCustomizerToolbarManager; }
			set { this.isCustomizerToolbarManager = value; }
		}

		/// <summary>
		/// Changes whenever anything that affects the size of tools changes; cached layouts compare against it.
		/// </summary>
		internal int ToolLayoutVersion
		{
			get { return this.toolLayoutVersion; }
		}

		internal int ToolMetricsVersion
		{
			get { return this.toolMetricsVersion; }
		}

		internal int SettingsSequence
		{
			get { return this.settingsSequence; }
		}

		internal void BumpToolLayoutVersion()
		{
			this.toolLayoutVersion++;
			this.toolMetricsVersion++;
			this.DirtyAllElements();
		}

		/// <summary>
		/// The handler hooked to the property changes of toolbars the manager shows (its own and
		/// the underlying toolbars of mdi merged toolbars): a change lays the tools out again.
		/// </summary>
		internal SubObjectPropChangeEventHandler ChildToolbarPropChangeHandler
		{
			get
			{
				if ( null == this.childToolbarPropChangeHandler )
					this.childToolbarPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnChildToolbarPropChanged );

				return this.childToolbarPropChangeHandler;
			}
		}

		private void OnChildToolbarPropChanged( PropChangeInfo propChange )
		{
			if ( this.initialized && !this.isDisposing )
				this.BumpToolLayoutVersion();
		}

		#endregion // State Properties

		#region DockWithinContainer

		/// <summary>
		/// The form or container control the manager's dock areas dock within.
		/// </summary>
		[DefaultValue( null )]
		public Control DockWithinContainer
		{
			get { return this.dockWithinContainer; }
			set
			{
				if ( value == this.dockWithinContainer )
					return;

				if ( null != value && !UltraToolbarsManager.CanControlBeDockWithinContainer( value, false ) )
					throw new ArgumentException( SR.GetString( "LE_InvalidDockWithinContainer" ) );

				this.UnhookContainer();
				this.dockWithinContainer = value;
				this.HookContainer();

				// A manager made in code (outside BeginInit/EndInit) is ready once it has its container.
				if ( null != value && !this.initializing )
					this.InitializeManager();
			}
		}

		Control IToolbarsManager.DockWithinContainer
		{
			get { return this.dockWithinContainer; }
		}

		/// <summary>
		/// True if the specified object can be the manager's DockWithinContainer: a form, user control or panel.
		/// </summary>
		internal static bool CanControlBeDockWithinContainer( object value, bool allowNull )
		{
			if ( null == value )
				return allowNull;

			return value is ContainerControl || value is Panel;
		}

		/// <summary>
		/// Returns the manager docking within the specified container, or null.
		/// </summary>
		public static UltraToolbarsManager FromContainer( Control container )
		{
			if ( null == container )
				return null;

			lock ( UltraToolbarsManager.managers )
			{
				for ( int i = UltraToolbarsManager.managers.Count - 1; i >= 0; i-- )
				{
					UltraToolbarsManager manager = UltraToolbarsManager.managers[i].Target as UltraToolbarsManager;

					if ( null == manager )
					{
						UltraToolbarsManager.managers.RemoveAt( i );
						continue;
					}

					if ( manager.dockWithinContainer == container )
						return manager;
				}
			}

			return null;
		}

		#endregion // DockWithinContainer

		#region ISupportInitialize

		/// <summary>
		/// Starts the initialization done by the designer's generated code.
		/// </summary>
		public void BeginInit()
		{
			this.initializing = true;
		}

		/// <summary>
		/// Ends the initialization: hooks the tools and toolbars up and docks the toolbars.
		/// </summary>
		public void EndInit()
		{
			this.initializing = false;
			this.InitializeManager();
		}

		// Hooks the tools of the menus and toolbars to their root tools and puts the toolbars in the dock areas.
		private void InitializeManager()
		{
			if ( this.initialized )
				return;

			this.initialized = true;

			this.optionSets.Initialize( this );
			this.toolbars.Initialize( this );

			foreach ( ToolBase tool in this.tools.All )
			{
				PopupMenuTool popupTool = tool as PopupMenuTool;

				if ( null != popupTool )
					popupTool.Tools.HookUpTools();
			}

			foreach ( UltraToolbar toolbar in this.toolbars )
				toolbar.HookupTools();

			if ( null != this.ribbon )
				this.ribbon.Initialize( this );

			this.toolbars.AddToolbarsToDockAreas();

			this.BumpToolLayoutVersion();
		}

		#endregion // ISupportInitialize

		#region IToolsCollectionOwner

		AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			return toolsCollection == this.mergedTools ? AllowDuplicates.Always : AllowDuplicates.Never;
		}

		bool IToolsCollectionOwner.AllowEmptyKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		bool IToolsCollectionOwner.CanAddTool( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			return null != tool;
		}

		bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		bool IToolsCollectionOwner.CollectionIsReadOnly( ToolsCollectionBase toolsCollection )
		{
			return toolsCollection == this.mergedTools;
		}

		object IToolsCollectionOwner.Object
		{
			get { return this; }
		}

		void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			if ( tool == this.activeTool )
				this.InternalSetActiveTool( (ToolBase)null, false, false );

			if ( tool == this.toolBeingEdited )
				this.ForceExitEditMode( false );
		}

		void IToolsCollectionOwner.OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			// A new root tool sets up its shared properties and (for a menu) its own tools collection.
			if ( toolsCollection == this.tools || toolsCollection == this.mergedTools )
				tool.Initialize( toolsCollection );

			this.BumpToolLayoutVersion();
		}

		void IToolsCollectionOwner.OnToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			this.BumpToolLayoutVersion();
		}

		UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
		{
			get { return this; }
		}

		#endregion // IToolsCollectionOwner

		#region Root Tools

		/// <summary>
		/// Returns the root tool (the one in <see cref="Tools"/>) with the key of the specified tool, or null.
		/// </summary>
		internal ToolBase GetRootTool( ToolBase tool )
		{
			if ( null == tool || null == tool.Key || tool.Key.Length == 0 )
				return null;

			if ( this.tools.Exists( tool.Key ) )
				return this.tools[tool.Key];

			return null;
		}

		/// <summary>
		/// Returns the root tool of the popup menu holding the specified tool, or null for a tool on a toolbar.
		/// </summary>
		internal ToolBase GetParentRootTool( ToolBase tool )
		{
			if ( null == tool || !tool.OwnerIsMenuInternal )
				return null;

			PopupMenuTool owningMenu = tool.OwningMenuInternal;

			return null == owningMenu ? null : this.GetRootTool( owningMenu );
		}

		#endregion // Root Tools

		#region IToolbarsManager

		FormDisplayStyle IToolbarsManager.FormDisplayStyle
		{
			get { return this.FormDisplayStyleResolved; }
		}

		bool IToolbarsManager.IsFormActive
		{
			get { return this.IsFormActiveInternal; }
		}

		FormDisplayStyle IToolbarsManager.GetFormDisplayStyle( Form mdiChildForm )
		{
			UltraToolbarsManager childManager = UltraToolbarsManager.FromContainer( mdiChildForm );

			return null != childManager ? childManager.FormDisplayStyleResolved : FormDisplayStyle.Standard;
		}

		void IToolbarsManager.ResolveFormBorderAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveDockAreaAppearance( null, ref appearance, ref requestedProps );
		}

		event EventHandler IToolbarsManager.FormDisplayStyleChanged
		{
			add { this.Events.AddHandler( EVENT_FORMDISPLAYSTYLECHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_FORMDISPLAYSTYLECHANGED, value ); }
		}

		event EventHandler IToolbarsManager.FormActivationChanged
		{
			add { this.Events.AddHandler( EVENT_FORMACTIVATIONCHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_FORMACTIVATIONCHANGED, value ); }
		}

		ToolbarFormBorderStyle IToolbarsManager.ToolbarFormBorderStyle
		{
			get { return this.CurrentToolbarFormBorderStyle; }
		}

		event EventHandler IToolbarsManager.ToolbarFormBorderStyleChanged
		{
			add { this.Events.AddHandler( EVENT_TOOLBARFORMBORDERSTYLECHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_TOOLBARFORMBORDERSTYLECHANGED, value ); }
		}

		int IToolbarsManager.RoundedFormBorderWidth
		{
			get { return this.RoundedFormBorderWidth; }
		}

		private static readonly object EVENT_FORMDISPLAYSTYLECHANGED		= new object();
		private static readonly object EVENT_FORMACTIVATIONCHANGED			= new object();
		private static readonly object EVENT_TOOLBARFORMBORDERSTYLECHANGED	= new object();

		private void RaiseIToolbarsManagerEvent( object key )
		{
			EventHandler handler = this.Events[key] as EventHandler;

			if ( null != handler )
				handler( this, EventArgs.Empty );
		}

		#endregion // IToolbarsManager

		#region UltraComponentControlManagerBase Overrides

		/// <summary>
		/// Invalidates the dock areas and open popups.
		/// </summary>
		protected override void InvalidateControls()
		{
			foreach ( Control control in this.GetManagedControls() )
				control.Invalidate();
		}

		/// <summary>
		/// Makes the elements of the dock areas and popups create their children again.
		/// </summary>
		protected override void DirtyChildElements()
		{
			this.DirtyAllElements();
		}

		/// <summary>
		/// Shows or hides the dock areas with the manager.
		/// </summary>
		protected override void ChangeControlsVisibleState()
		{
			foreach ( UltraToolbarsDockArea dockArea in this.dockAreas )
				dockArea.Visible = this.Visible;
		}

		/// <summary>
		/// Enables or disables the dock areas with the manager.
		/// </summary>
		protected override void ChangeControlsEnabledState()
		{
			foreach ( Control control in this.GetManagedControls() )
				control.Enabled = this.Enabled;
		}

		/// <summary>
		/// Creates the application styling role of the manager.
		/// </summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new UltraToolbarsManagerRole( this );
		}

		/// <summary>
		/// Closes the popups and floating windows and lets go of the container.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && !this.isDisposing )
			{
				this.isDisposing = true;

				try
				{
					this.PopupManager.CloseAllPopups( true );
					this.DestroyAllFloatingWindows();
					this.UnhookContainer();

					foreach ( ToolBase tool in this.tools.All )
						tool.OnToolbarManagerDisposing();

					lock ( UltraToolbarsManager.managers )
					{
						for ( int i = UltraToolbarsManager.managers.Count - 1; i >= 0; i-- )
						{
							if ( UltraToolbarsManager.managers[i].Target == this )
								UltraToolbarsManager.managers.RemoveAt( i );
						}
					}

					if ( null != this.license )
					{
						this.license.Dispose();
						this.license = null;
					}
				}
				finally
				{
					this.isDisposing = false;
				}
			}

			base.Dispose( disposing );
		}

		#endregion // UltraComponentControlManagerBase Overrides

		#region IUltraLicensedComponent

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion // IUltraLicensedComponent

		#region Save and Load

		/// <summary>
		/// Writes the tools, toolbars and settings to the stream as SOAP XML.
		/// </summary>
		/// <param name="stream">The stream written to.</param>
		/// <param name="saveAllProperties">True to write every property; false to write only the ones that differ from their defaults.</param>
		public void SaveAsXml( Stream stream, bool saveAllProperties )
		{
			this.SaveHelper( stream, new SoapFormatter(), saveAllProperties );
		}

		/// <summary>
		/// Writes the tools, toolbars and settings to the file as SOAP XML.
		/// </summary>
		public void SaveAsXml( string filename )
		{
			using ( FileStream stream = new FileStream( filename, FileMode.Create ) )
				this.SaveAsXml( stream, false );
		}

		/// <summary>
		/// Writes the tools, toolbars and settings to the stream in binary form.
		/// </summary>
		/// <param name="stream">The stream written to.</param>
		/// <param name="saveAllProperties">True to write every property; false to write only the ones that differ from their defaults.</param>
		public void SaveAsBinary( Stream stream, bool saveAllProperties )
		{
			this.SaveHelper( stream, new BinaryFormatter(), saveAllProperties );
		}

		/// <summary>
		/// Writes the tools, toolbars and settings to the file in binary form.
		/// </summary>
		public void SaveAsBinary( string filename )
		{
			using ( FileStream stream = new FileStream( filename, FileMode.Create ) )
				this.SaveAsBinary( stream, false );
		}

		/// <summary>
		/// Replaces the tools, toolbars and settings by the ones saved as XML in the stream.
		/// </summary>
		public void LoadFromXml( Stream stream )
		{
			this.LoadHelper( stream, new SoapFormatter() );
		}

		/// <summary>
		/// Replaces the tools, toolbars and settings by the ones saved as XML in the file.
		/// </summary>
		public void LoadFromXml( string filename )
		{
			using ( FileStream stream = new FileStream( filename, FileMode.Open, FileAccess.Read ) )
				this.LoadFromXml( stream );
		}

		/// <summary>
		/// Replaces the tools, toolbars and settings by the ones saved in binary form in the stream.
		/// </summary>
		public void LoadFromBinary( Stream stream )
		{
			this.LoadHelper( stream, new BinaryFormatter() );
		}

		/// <summary>
		/// Replaces the tools, toolbars and settings by the ones saved in binary form in the file.
		/// </summary>
		public void LoadFromBinary( string filename )
		{
			using ( FileStream stream = new FileStream( filename, FileMode.Open, FileAccess.Read ) )
				this.LoadFromBinary( stream );
		}

		private void SaveHelper( Stream stream, IFormatter formatter, bool saveAllProperties )
		{
			if ( null == stream )
				throw new ArgumentNullException( "stream" );

			this.saveAllProperties = saveAllProperties;

			try
			{
				formatter.Serialize( stream, new UltraToolbarsStreamer( this ) );
			}
			finally
			{
				this.saveAllProperties = false;
			}
		}

		private void LoadHelper( Stream stream, IFormatter formatter )
		{
			if ( null == stream )
				throw new ArgumentNullException( "stream" );

			formatter.Binder = new Infragistics.Win.UltraWinToolbars.Serialization.Binder();

			UltraToolbarsStreamer streamer = (UltraToolbarsStreamer)formatter.Deserialize( stream );

			this.loading = true;

			try
			{
				this.ApplyStreamer( streamer );
			}
			finally
			{
				this.loading = false;
			}

			this.BumpToolLayoutVersion();
		}

		// Writes the manager's layout; called by UltraToolbarsStreamer's GetObjectData.
		internal void SerializationHelper( SerializationInfo info, StreamingContext context )
		{
			bool all = this.saveAllProperties;

			if ( this.HasAppearance )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if ( null != this.appearances && this.appearances.Count > 0 )
				Utils.SerializeProperty( info, "Appearances", this.appearances );

			if ( all || this.alwaysShowMenusExpanded != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "AlwaysShowMenusExpanded", this.alwaysShowMenusExpanded );

			if ( null != this.dockAreaAppearanceHolder && this.dockAreaAppearanceHolder.HasAppearance )
				Utils.SerializeProperty( info, "DockAreaAppearance", this.dockAreaAppearanceHolder );

			if ( null != this.dockAreaVerticalAppearanceHolder && this.dockAreaVerticalAppearanceHolder.HasAppearance )
				Utils.SerializeProperty( info, "DockAreaVerticalAppearance", this.dockAreaVerticalAppearanceHolder );

			if ( all || this.floatingToolbarFadeDelay != 0 )
				Utils.SerializeProperty( info, "FloatingToolbarFadeDelay", this.floatingToolbarFadeDelay );

			if ( all || this.formDisplayStyle != FormDisplayStyle.Default )
				Utils.SerializeProperty( info, "FormDisplayStyle", this.formDisplayStyle );

			if ( this.HasHorizontalToolbarGrabHandleAppearance )
				Utils.SerializeProperty( info, "HorizontalToolbarGrabHandleAppearance", this.horizontalToolbarGrabHandleAppearanceHolder );

			if ( all || this.horizontalToolbarGrabHandleWidth != 0 )
				Utils.SerializeProperty( info, "HorizontalToolbarGrabHandleWidth", this.horizontalToolbarGrabHandleWidth );

			if ( all || this.ShouldSerializeImageTransparentColor() )
				Utils.SerializeProperty( info, "ImageTransparentColor", this.imageTransparentColor );

			if ( all || this.lockToolbars )
				Utils.SerializeProperty( info, "LockToolbars", this.lockToolbars );

			if ( all || !this.mdiMergeable )
				Utils.SerializeProperty( info, "MdiMergeable", this.mdiMergeable );

			if ( all || this.menuAnimationStyle != MenuAnimationStyle.None )
				Utils.SerializeProperty( info, "MenuAnimationStyle", this.menuAnimationStyle );

			if ( null != this.menuSettings && ( all || this.menuSettings.ShouldSerialize() ) )
				Utils.SerializeProperty( info, "MenuSettings", this.menuSettings );

			if ( this.optionSets.Count > 0 )
				Utils.SerializeProperty( info, "OptionSets", this.optionSets );

			if ( null != this.ribbon && ( all || this.ribbon.ShouldSerialize() ) )
				Utils.SerializeProperty( info, "Ribbon", this.ribbon );

			if ( all || this.rightAlignedMenus != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "RightAlignedMenus", this.rightAlignedMenus );

			if ( all || this.runtimeCustomizationOptions != RuntimeCustomizationOptions.All )
				Utils.SerializeProperty( info, "RuntimeCustomizationOptions", this.runtimeCustomizationOptions );

			if ( all || !this.showFontNamesInFont )
				Utils.SerializeProperty( info, "ShowFontNamesInFont", this.showFontNamesInFont );

			if ( all || this.showFullMenusDelay != 5000 )
				Utils.SerializeProperty( info, "ShowFullMenusDelay", this.showFullMenusDelay );

			if ( all || this.showMenuShadows != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "ShowMenuShadows", this.showMenuShadows );

			if ( all || !this.showQuickCustomizeButton )
				Utils.SerializeProperty( info, "ShowQuickCustomizeButton", this.showQuickCustomizeButton );

			if ( all || this.showShortcutsInToolTips )
				Utils.SerializeProperty( info, "ShowShortcutsInToolTips", this.showShortcutsInToolTips );

			if ( all || !this.showToolTips )
				Utils.SerializeProperty( info, "ShowToolTips", this.showToolTips );

			if ( all || this.style != ToolbarStyle.Default )
				Utils.SerializeProperty( info, "Style", this.style );

			if ( this.toolbars.Count > 0 )
				Utils.SerializeProperty( info, "Toolbars", this.toolbars );

			if ( null != this.toolbarSettings && ( all || this.toolbarSettings.ShouldSerialize() ) )
				Utils.SerializeProperty( info, "ToolbarSettings", this.toolbarSettings );

			if ( this.tools.Count > 0 )
				Utils.SerializeProperty( info, "Tools", this.tools );

			if ( all || this.useLargeImagesOnMenu )
				Utils.SerializeProperty( info, "UseLargeImagesOnMenu", this.useLargeImagesOnMenu );

			if ( all || this.useLargeImagesOnToolbar )
				Utils.SerializeProperty( info, "UseLargeImagesOnToolbar", this.useLargeImagesOnToolbar );

			if ( this.HasVerticalToolbarGrabHandleAppearance )
				Utils.SerializeProperty( info, "VerticalToolbarGrabHandleAppearance", this.verticalToolbarGrabHandleAppearanceHolder );

			if ( all || this.verticalToolbarGrabHandleHeight != 0 )
				Utils.SerializeProperty( info, "VerticalToolbarGrabHandleHeight", this.verticalToolbarGrabHandleHeight );

			if ( all || this.toolTipDisplayStyle != ToolTipDisplayStyle.Standard )
				Utils.SerializeProperty( info, "ToolTipDisplayStyle", this.toolTipDisplayStyle );

			if ( all || this.transitionAreas != TransitionAreas.None )
				Utils.SerializeProperty( info, "TransitionAreas", this.transitionAreas );

			if ( all || !this.autoGenerateKeyTips )
				Utils.SerializeProperty( info, "AutoGenerateKeyTips", this.autoGenerateKeyTips );

			if ( all || !this.office2007UICompatibility )
				Utils.SerializeProperty( info, "Office2007UICompatibility", this.office2007UICompatibility );

			if ( null != this.miniToolbar && ( all || this.miniToolbar.ShouldSerialize() ) )
				Utils.SerializeProperty( info, "MiniToolbar", this.miniToolbar );

			if ( null != this.navigationToolbar && ( all || this.navigationToolbar.ShouldSerialize() ) )
				Utils.SerializeProperty( info, "NavigationToolbar", this.navigationToolbar );
		}

		// Replaces the layout by the one read into the streamer.
		private void ApplyStreamer( UltraToolbarsStreamer streamer )
		{
			this.PopupManager.CloseAllPopups( true );
			this.ForceExitEditMode( false );
			this.InternalSetActiveTool( (ToolBase)null, false, false );

			// take the current toolbars out of the dock areas before they are replaced
			foreach ( UltraToolbar toolbar in this.toolbars )
			{
				this.DestroyFloatingWindowForToolbar( toolbar );
				this.RemoveToolbarFromDockArea( toolbar );
			}

			this.appearances = null;

			if ( null != streamer.appearances )
			{
				this.appearances = streamer.appearances;
				this.appearances.Initialize( this );
			}

			this.appearanceHolder = UltraToolbarsManager.InitializeHolder( streamer.appearanceHolder, this.Appearances );
			this.dockAreaAppearanceHolder = UltraToolbarsManager.InitializeHolder( streamer.dockAreaAppearanceHolder, this.Appearances );
			this.dockAreaVerticalAppearanceHolder = UltraToolbarsManager.InitializeHolder( streamer.dockAreaVerticalAppearanceHolder, this.Appearances );
			this.horizontalToolbarGrabHandleAppearanceHolder = UltraToolbarsManager.InitializeHolder( streamer.horizontalToolbarGrabHandleAppearanceHolder, this.Appearances );
			this.verticalToolbarGrabHandleAppearanceHolder = UltraToolbarsManager.InitializeHolder( streamer.verticalToolbarGrabHandleAppearanceHolder, this.Appearances );

			this.alwaysShowMenusExpanded			= streamer.alwaysShowMenusExpanded;
			this.floatingToolbarFadeDelay			= streamer.floatingToolbarFadeDelay;
			this.imageTransparentColor				= streamer.imageTransparentColor;
			this.lockToolbars						= streamer.lockToolbars;
			this.mdiMergeable						= streamer.mdiMergeable;
			this.menuAnimationStyle					= streamer.menuAnimationStyle;
			this.rightAlignedMenus					= streamer.rightAlignedMenus;
			this.showFontNamesInFont				= streamer.showFontNamesInFont;
			this.showFullMenusDelay					= streamer.showFullMenusDelay;
			this.showMenuShadows					= streamer.showMenuShadows;
			this.showQuickCustomizeButton			= streamer.showQuickCustomizeButton;
			this.showShortcutsInToolTips			= streamer.showShortcutsInToolTips;
			this.showToolTips						= streamer.showToolTips;
			this.style								= streamer.style;
			this.useLargeImagesOnMenu				= streamer.useLargeImagesOnMenu;
			this.useLargeImagesOnToolbar			= streamer.useLargeImagesOnToolbar;
			this.horizontalToolbarGrabHandleWidth	= streamer.horizontalToolbarGrabHandleWidth;
			this.verticalToolbarGrabHandleHeight	= streamer.verticalToolbarGrabHandleHeight;
			this.runtimeCustomizationOptions		= streamer.runtimeCustomizationOptions;
			this.toolTipDisplayStyle				= streamer.toolTipDisplayStyle;
			this.formDisplayStyle					= streamer.formDisplayStyle;
			this.transitionAreas					= streamer.transitionAreas;
			this.autoGenerateKeyTips				= streamer.autoGenerateKeyTips;
			this.office2007UICompatibility			= streamer.Office2007UICompatibility;

			StyleUtils.DirtyCachedPropertyVals( this );

			this.menuSettings = null;

			if ( null != streamer.menuSettings )
			{
				this.menuSettings = streamer.menuSettings;
				this.menuSettings.Initialize( this );
				this.menuSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnSettingsPropChanged );
			}

			this.toolbarSettings = null;

			if ( null != streamer.toolbarSettings )
			{
				this.toolbarSettings = streamer.toolbarSettings;
				this.toolbarSettings.Initialize( this );
				this.toolbarSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnSettingsPropChanged );
			}

			// The saved root tools replace the current ones; tools on menus and toolbars hook up to them again.
			this.tools.Clear();

			if ( null != streamer.tools )
			{
				ToolBase[] savedTools = new ToolBase[streamer.tools.Count];

				for ( int i = 0; i < savedTools.Length; i++ )
					savedTools[i] = streamer.tools[i];

				// Added as during initialization, so a menu does not make root tools for its tools
				// before the saved root tools are in (they are hooked up below).
				bool wasInitializing = this.initializing;
				this.initializing = true;

				try
				{
					this.tools.AddRange( savedTools );
				}
				finally
				{
					this.initializing = wasInitializing;
				}

				foreach ( ToolBase tool in savedTools )
				{
					PopupMenuTool popupTool = tool as PopupMenuTool;

					if ( null != popupTool )
						popupTool.Tools.HookUpTools();
				}
			}

			this.optionSets.Clear();

			if ( null != streamer.optionSets )
			{
				foreach ( OptionSet optionSet in streamer.optionSets )
					this.optionSets.Add( optionSet.AllowAllUp, optionSet.Key );
			}

			this.toolbars.Clear();

			if ( null != streamer.toolbars )
			{
				foreach ( UltraToolbar toolbar in streamer.toolbars )
				{
					toolbar.InternalSetParentCollection( null );
					this.toolbars.Add( toolbar );
				}
			}

			if ( null != streamer.ribbon )
			{
				this.ribbon = streamer.ribbon;
				this.ribbon.Initialize( this );
			}

			if ( null != streamer.miniToolbar )
			{
				this.miniToolbar = streamer.miniToolbar;
				this.miniToolbar.Initialize( this );
			}

			if ( null != streamer.navigationToolbar )
			{
				this.navigationToolbar = streamer.navigationToolbar;
				this.navigationToolbar.Initialize( this );
			}
		}

		private static AppearanceHolder InitializeHolder( AppearanceHolder holder, AppearancesCollection appearances )
		{
			if ( null != holder )
				holder.Collection = appearances;

			return holder;
		}

		#endregion // Save and Load
	}
}
