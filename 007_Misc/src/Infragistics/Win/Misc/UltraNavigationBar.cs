#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc.UltraWinNavigationBar;

#endregion	// Using directives

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// An address bar in the style of the Windows Vista explorer: it shows the path from its root location to
	/// its selected location as buttons, drops down the child locations of a location, and lets the user type
	/// a path or pick one of the previous locations.
	/// </summary>
	[ToolboxItem( true )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[UltraLicense( "UltraNavigationBar" )]
	[DefaultEvent( "SelectedLocationChanged" )]
	[LocalizedDescription( "UltraNavigationBar_ClassDescription" )]
	public class UltraNavigationBar : UltraControlBase, ISubObjectOwner, IUltraLicensedComponent
	{
		#region Constants

		private const string DefaultPathSeparator = "\\";

		private static readonly Size DefaultImageSize = new Size( 16, 16 );

		#endregion // Constants

		#region Member Variables

		// The version numbers the locations and the previous locations compare their caches against.
		internal NavigationBarVersionManager versionManager = new NavigationBarVersionManager( );

		private UltraNavigationBarUIElement controlElement;
		private UltraNavigationBarRootLocation rootLocation;
		private UltraNavigationBarLocation selectedLocation;
		private UltraNavigationBarLocation activeLocation;
		private NavigationBarSelectedLocationsCollection selectedLocations;
		private NavigationBarActionButtonsCollection actionButtons;
		private NavigationBarPreviousLocationsCollection previousLocations;

		private UltraNavigationBarLocationSettings locationSettings;
		private UltraNavigationBarActionButtonSettings actionButtonSettings;
		private UltraNavigationBarPreviousLocationsSettings previousLocationsSettings;

		private AppearancesCollection appearances;
		private AppearanceHolder[] appearanceHolders = new AppearanceHolder[ (int)AppearanceIndex.Count ];

		private string pathSeparator = UltraNavigationBar.DefaultPathSeparator;
		private Size imageSize = Size.Empty;
		private DefaultableBoolean drawsFocusRect = DefaultableBoolean.Default;
		private DefaultableBoolean selectedLocationImageVisible = DefaultableBoolean.Default;

		private NavigationBarAppearanceManager appearanceManager;
		private NavigationBarMetrics metrics;
		private NavigationBarImageManager imageManager;
		private NavigationBarEditorOwner editorOwner;
		private LocationExpansionManager expansionManager;
		private UltraLocationsDropDownListControl locationsDropDownListControl;
		private UltraNavigationBarEventManager eventManager;
		private UltraNavigationBarKeyActionMappings keyActionMappings;
		private NavigationBarKeyActionManager keyActionManager;
		private VistaColorScheme defaultColors;
		private Infragistics.Win.ToolTip toolTip;

		private enum AppearanceIndex
		{
			Appearance, HotTrack, EditMode, Count,
		}

		private UltraLicense license;

		/// <summary>
		/// Implementation of IUltraLicensedComponent.License
		/// </summary>
		UltraLicense IUltraLicensedComponent.License { get { return this.license; } }

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraNavigationBar"/>.
		/// </summary>
		public UltraNavigationBar()
		{
			// verify the UltraNavigationBar license at design time and runtime
			this.license = Utilities.ValidateLicense( typeof( UltraNavigationBar ), this );

			this.SetStyle( ControlStyles.Selectable, true );

			this.rootLocation = new UltraNavigationBarRootLocation( this );
			this.rootLocation.SubObjectPropChanged += this.OnSubObjectPropChanged;
			this.selectedLocation = this.rootLocation;
		}

		#endregion // Constructor

		#region Events

		/// <summary>Occurs when an action button was clicked.</summary>
		public event ActionButtonClickedHandler ActionButtonClicked
		{
			add { this.EventsOptimized.AddHandler( UltraNavigationBarEventManager.EVENT_ACTIONBUTTONCLICKED, value ); }
			remove { this.EventsOptimized.RemoveHandler( UltraNavigationBarEventManager.EVENT_ACTIONBUTTONCLICKED, value ); }
		}

		/// <summary>Occurs before the tooltip of an action button is shown; the handler may change or cancel it.</summary>
		public event ActionButtonToolTipDisplayingHandler ActionButtonToolTipDisplaying
		{
			add { this.EventsOptimized.AddHandler( UltraNavigationBarEventManager.EVENT_ACTIONBUTTONTOOLTIPDISPLAYING, value ); }
			remove { this.EventsOptimized.RemoveHandler( UltraNavigationBarEventManager.EVENT_ACTIONBUTTONTOOLTIPDISPLAYING, value ); }
		}

		/// <summary>Occurs after the active location changed.</summary>
		public event ActiveLocationChangedHandler ActiveLocationChanged
		{
			add { this.EventsOptimized.AddHandler( UltraNavigationBarEventManager.EVENT_LOCATIONACTIVELOCATIONCHANGED, value ); }
			remove { this.EventsOptimized.RemoveHandler( UltraNavigationBarEventManager.EVENT_LOCATIONACTIVELOCATIONCHANGED, value ); }
		}

		/// <summary>Occurs before the active location changes; the handler may cancel it.</summary>
		public event ActiveLocationChangingHandler ActiveLocationChanging
		{
			add { this.EventsOptimized.AddHandler( UltraNavigationBarEventManager.EVENT_LOCATIONACTIVELOCATIONCHANGING, value ); }
			remove { this.EventsOptimized.RemoveHandler( UltraNavigationBarEventManager.EVENT_LOCATIONACTIVELOCATIONCHANGING, value ); }
		}

		/// <summary>Occurs after the bar entered edit mode.</summary>
		public event EnteredEditModeHandler EnteredEditMode
		{
			add { this.EventsOptimized.AddHandler( UltraNavigationBarEventManager.EVENT_ENTEREDEDITMODE, value ); }
			remove { this.EventsOptimized.RemoveHandler( UltraNavigationBarEventManager.EVENT_ENTEREDEDITMODE, value ); }
		}

		/// <summary>Occurs before the bar enters edit mode; the handler may change the path shown or cancel it.</summary>
		public event EnteringEditModeHandler EnteringEditMode
		{
			add { this.EventsOptimized.AddHandler( UltraNavigationBarEventManager.EVENT_ENTERINGEDITMODE, value ); }
			remove { this.EventsOptimized.RemoveHandler( UltraNavigationBarEventManager.EVENT_ENTERINGEDITMODE, value ); }
		}

		/// <summary>Occurs after the bar left edit mode.</summary>
		public event ExitedEditModeHandler ExitedEditMode
		{
			add { this.EventsOptimized.AddHandler( UltraNavigationBarEventManager.EVENT_EXITEDEDITMODE, value ); }
			remove { this.EventsOptimized.RemoveHandler( UltraNavigationBarEventManager.EVENT_EXITEDEDITMODE, value ); }
		}

		/// <summary>Occurs before the bar leaves edit mode; the handler may cancel it.</summary>
		public event ExitingEditModeHandler ExitingEditMode
		{
			add { this.EventsOptimized.AddHandler( UltraNavigationBarEventManager.EVENT_EXITINGEDITMODE, value ); }
			remove { this.EventsOptimized.RemoveHandler( UltraNavigationBarEventManager.EVENT_EXITINGEDITMODE, value ); }
		}

		/// <summary>Occurs when the child locations of a location are first needed, so they can be added on demand.</summary>
		public event InitializeLocationsHandler InitializeLocations
		{
			add { this.EventsOptimized.AddHandler( UltraNavigationBarEventManager.EVENT_INITIALIZELOCATIONS, value ); }
			remove { this.EventsOptimized.RemoveHandler( UltraNavigationBarEventManager.EVENT_INITIALIZELOCATIONS, value ); }
		}

		/// <summary>Occurs after the list of child locations of a location closed.</summary>
		public event LocationCollapsedHandler LocationCollapsed
		{
			add { this.EventsOptimized.AddHandler( UltraNavigationBarEventManager.EVENT_LOCATIONCOLLAPSED, value ); }
			remove { this.EventsOptimized.RemoveHandler( UltraNavigationBarEventManager.EVENT_LOCATIONCOLLAPSED, value ); }
		}

		/// <summary>Occurs after the list of child locations of a location dropped down.</summary>
		public event LocationExpandedHandler LocationExpanded
		{
			add { this.EventsOptimized.AddHandler( UltraNavigationBarEventManager.EVENT_LOCATIONEXPANDED, value ); }
			remove { this.EventsOptimized.RemoveHandler( UltraNavigationBarEventManager.EVENT_LOCATIONEXPANDED, value ); }
		}

		/// <summary>Occurs before the list of child locations of a location drops down; the handler may cancel it.</summary>
		public event LocationExpandingHandler LocationExpanding
		{
			add { this.EventsOptimized.AddHandler( UltraNavigationBarEventManager.EVENT_LOCATIONEXPANDING, value ); }
			remove { this.EventsOptimized.RemoveHandler( UltraNavigationBarEventManager.EVENT_LOCATIONEXPANDING, value ); }
		}

		/// <summary>Occurs before the tooltip of a location is shown; the handler may change or cancel it.</summary>
		public event LocationToolTipDisplayingHandler LocationToolTipDisplaying
		{
			add { this.EventsOptimized.AddHandler( UltraNavigationBarEventManager.EVENT_LOCATIONTOOLTIPDISPLAYING, value ); }
			remove { this.EventsOptimized.RemoveHandler( UltraNavigationBarEventManager.EVENT_LOCATIONTOOLTIPDISPLAYING, value ); }
		}

		/// <summary>Occurs when a typed path names no location.</summary>
		public event NavigationPathParseErrorHandler NavigationPathParseError
		{
			add { this.EventsOptimized.AddHandler( UltraNavigationBarEventManager.EVENT_NAVIGATIONPATHPARSEERROR, value ); }
			remove { this.EventsOptimized.RemoveHandler( UltraNavigationBarEventManager.EVENT_NAVIGATIONPATHPARSEERROR, value ); }
		}

		/// <summary>Occurs before the tooltip of the previous locations button is shown; the handler may change or cancel it.</summary>
		public event ToolTipDisplayingHandler PreviousLocationsDropDownButtonToolTipDisplaying
		{
			add { this.EventsOptimized.AddHandler( UltraNavigationBarEventManager.EVENT_PREVIOUSLOCATIONSDROPDOWNBUTTONTOOLTIPDISPLAYING, value ); }
			remove { this.EventsOptimized.RemoveHandler( UltraNavigationBarEventManager.EVENT_PREVIOUSLOCATIONSDROPDOWNBUTTONTOOLTIPDISPLAYING, value ); }
		}

		/// <summary>Occurs after the selected location changed.</summary>
		public event SelectedLocationChangedHandler SelectedLocationChanged
		{
			add { this.EventsOptimized.AddHandler( UltraNavigationBarEventManager.EVENT_SELECTEDLOCATIONCHANGED, value ); }
			remove { this.EventsOptimized.RemoveHandler( UltraNavigationBarEventManager.EVENT_SELECTEDLOCATIONCHANGED, value ); }
		}

		/// <summary>Occurs before the selected location changes; the handler may cancel it.</summary>
		public event SelectedLocationChangingHandler SelectedLocationChanging
		{
			add { this.EventsOptimized.AddHandler( UltraNavigationBarEventManager.EVENT_SELECTEDLOCATIONCHANGING, value ); }
			remove { this.EventsOptimized.RemoveHandler( UltraNavigationBarEventManager.EVENT_SELECTEDLOCATIONCHANGING, value ); }
		}

		#endregion // Events

		#region Properties

		#region ActionButtons

		/// <summary>
		/// The buttons shown at the right of the bar.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription( "UltraNavigationBar_P_ActionButtons" )]
		[LocalizedCategory( "LC_Behavior" )]
		public NavigationBarActionButtonsCollection ActionButtons
		{
			get
			{
				if ( this.actionButtons == null )
				{
					this.actionButtons = new NavigationBarActionButtonsCollection( this );
					this.actionButtons.SubObjectPropChanged += this.OnSubObjectPropChanged;
				}

				return this.actionButtons;
			}
		}

		#endregion // ActionButtons

		#region ActionButtonSettings

		/// <summary>
		/// The appearances shared by all action buttons.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription( "UltraNavigationBar_P_ActionButtonSettings" )]
		[LocalizedCategory( "LC_Appearance" )]
		public UltraNavigationBarActionButtonSettings ActionButtonSettings
		{
			get
			{
				if ( this.actionButtonSettings == null )
				{
					this.actionButtonSettings = new UltraNavigationBarActionButtonSettings( this );
					this.actionButtonSettings.SubObjectPropChanged += this.OnSubObjectPropChanged;
				}

				return this.actionButtonSettings;
			}
		}

		internal bool HasActionButtonSettings
		{
			get { return this.actionButtonSettings != null && this.actionButtonSettings.ShouldSerializeHelper( ); }
		}

		#endregion // ActionButtonSettings

		#region ActiveLocation

		/// <summary>
		/// The location that has the keyboard focus: a location button, or an item of the dropped down list.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraNavigationBarLocation ActiveLocation
		{
			get { return this.activeLocation; }
		}

		#endregion // ActiveLocation

		#region Appearances

		/// <summary>
		/// The appearances the appearances of the bar and its settings may share.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription( "UltraNavigationBar_P_Appearances" )]
		[LocalizedCategory( "LC_Appearance" )]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( this.appearances == null )
					this.appearances = new AppearancesCollection( null );

				return this.appearances;
			}
		}

		/// <summary>The appearance of the bar.</summary>
		[LocalizedDescription( "UltraNavigationBar_P_Appearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		public AppearanceBase Appearance
		{
			get { return this.GetAppearance( AppearanceIndex.Appearance ); }
			set { this.SetAppearance( AppearanceIndex.Appearance, value, NavigationBarPropertyIds.Appearance ); }
		}

		internal bool HasAppearance
		{
			get { return this.HasAppearanceAt( AppearanceIndex.Appearance ); }
		}

		/// <summary>The appearance of the bar while the mouse is over it.</summary>
		[LocalizedDescription( "UltraNavigationBar_P_HotTrackAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		public AppearanceBase HotTrackAppearance
		{
			get { return this.GetAppearance( AppearanceIndex.HotTrack ); }
			set { this.SetAppearance( AppearanceIndex.HotTrack, value, NavigationBarPropertyIds.HotTrackAppearance ); }
		}

		internal bool HasHotTrackAppearance
		{
			get { return this.HasAppearanceAt( AppearanceIndex.HotTrack ); }
		}

		/// <summary>The appearance of the bar while the path is edited.</summary>
		[LocalizedDescription( "UltraNavigationBar_P_EditModeAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		public AppearanceBase EditModeAppearance
		{
			get { return this.GetAppearance( AppearanceIndex.EditMode ); }
			set { this.SetAppearance( AppearanceIndex.EditMode, value, NavigationBarPropertyIds.EditModeAppearance ); }
		}

		internal bool HasEditModeAppearance
		{
			get { return this.HasAppearanceAt( AppearanceIndex.EditMode ); }
		}

		private AppearanceBase GetAppearance( AppearanceIndex index )
		{
			AppearanceHolder holder = this.appearanceHolders[ (int)index ];

			if ( holder == null )
			{
				holder = new AppearanceHolder( );
				holder.SubObjectPropChanged += this.OnSubObjectPropChanged;
				this.appearanceHolders[ (int)index ] = holder;
			}

			holder.Collection = this.appearances;

			return holder.Appearance;
		}

		private void SetAppearance( AppearanceIndex index, AppearanceBase value, NavigationBarPropertyIds propId )
		{
			this.GetAppearance( index );
			this.appearanceHolders[ (int)index ].Appearance = value;
			this.OnTextSizesChanged( );
			this.NotifyPropChange( propId );
		}

		private bool HasAppearanceAt( AppearanceIndex index )
		{
			AppearanceHolder holder = this.appearanceHolders[ (int)index ];

			return holder != null && holder.HasAppearance;
		}

		#endregion // Appearances

		#region AppearanceManager

		internal NavigationBarAppearanceManager AppearanceManager
		{
			get
			{
				if ( this.appearanceManager == null )
					this.appearanceManager = new NavigationBarAppearanceManager( this );

				return this.appearanceManager;
			}
		}

		#endregion // AppearanceManager

		#region ControlUIElement / UIElement

		/// <summary>
		/// Returns the main element of the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.UIElement; }
		}

		/// <summary>
		/// The main element of the control.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraNavigationBarUIElement UIElement
		{
			get
			{
				if ( this.controlElement == null )
					this.controlElement = new UltraNavigationBarUIElement( this );

				return this.controlElement;
			}
		}

		#endregion // ControlUIElement / UIElement

		#region CurrentState

		/// <summary>
		/// The state the key action mappings of the bar are compared against.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraNavigationBarStates CurrentState
		{
			get
			{
				UltraNavigationBarStates state = UltraNavigationBarStates.None;

				bool isInEditMode = this.IsInEditMode;
				UltraNavigationBarLocation active = this.activeLocation;
				UltraNavigationBarLocation expanded = this.ExpandedLocation;

				if ( isInEditMode )
				{
					state |= UltraNavigationBarStates.InEditMode;

					EmbeddableEditorBase editor = this.EditorOwner.EditorWithCombo;
					string text = editor.CurrentEditText;

					if ( text != null && text.Length > 0 )
						state |= UltraNavigationBarStates.EditorHasText;

					if ( this.EditorOwner.IsDroppedDown )
					{
						state |= UltraNavigationBarStates.PreviousLocationsDropDownVisible;

						if ( this.EditorOwner.ValueList.SelectedItem != null )
							state |= UltraNavigationBarStates.PreviousLocationsDropDownHasSelectedItem;
					}
				}

				if ( expanded != null )
				{
					state |= UltraNavigationBarStates.LocationExpanded;

					if ( expanded.SelectedLocation != null )
						state |= UltraNavigationBarStates.ExpandedLocationHasSelectedLocation;
				}

				if ( active != null )
				{
					state |= UltraNavigationBarStates.LocationActive;

					if ( active.HasDropDownButton )
						state |= UltraNavigationBarStates.ActiveLocationHasDropDownButton;

					List<UltraNavigationBarLocation> locations = this.GetActivatableLocations( );
					int index = locations.IndexOf( active );

					if ( index >= 0 )
					{
						bool first = index == 0;
						bool last = index == locations.Count - 1;

						if ( expanded != null )
						{
							if ( first )
								state |= UltraNavigationBarStates.FirstLocationListItemActive;

							if ( last )
								state |= UltraNavigationBarStates.LastLocationListItemActive;
						}
						else
						{
							if ( first )
								state |= UltraNavigationBarStates.FirstLocationButtonActive;

							if ( last )
								state |= UltraNavigationBarStates.LastLocationButtonActive;
						}
					}
				}

				if ( this.previousLocations != null && this.previousLocations.Count > 0 )
					state |= UltraNavigationBarStates.HasPreviousLocations;

				if ( this.controlElement != null && this.controlElement.IsHotTracking )
					state |= UltraNavigationBarStates.HotTracking;

				return state;
			}
		}

		#endregion // CurrentState

		#region DefaultColors

		internal VistaColorScheme DefaultColors
		{
			get
			{
				if ( this.defaultColors == null )
					this.defaultColors = new VistaColorScheme( VistaColorization.Default );

				return this.defaultColors;
			}
		}

		#endregion // DefaultColors

		#region DrawsFocusRect

		/// <summary>
		/// Whether the active location shows a focus rectangle; the default is true.
		/// </summary>
		[DefaultValue( DefaultableBoolean.Default )]
		[LocalizedDescription( "UltraNavigationBar_P_DrawsFocusRect" )]
		[LocalizedCategory( "LC_Behavior" )]
		public DefaultableBoolean DrawsFocusRect
		{
			get { return this.drawsFocusRect; }
			set
			{
				if ( value != this.drawsFocusRect )
				{
					this.drawsFocusRect = value;
					this.NotifyPropChange( NavigationBarPropertyIds.DrawsFocusRect );
					this.DirtyElements( );
				}
			}
		}

		internal bool DrawsFocusRectResolved
		{
			get { return this.drawsFocusRect != DefaultableBoolean.False; }
		}

		#endregion // DrawsFocusRect

		#region EditorOwner / IsInEditMode

		internal NavigationBarEditorOwner EditorOwner
		{
			get
			{
				if ( this.editorOwner == null )
					this.editorOwner = new NavigationBarEditorOwner( this );

				return this.editorOwner;
			}
		}

		/// <summary>
		/// Returns true while the path is edited as text.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsInEditMode
		{
			get { return this.editorOwner != null && this.editorOwner.IsInEditMode; }
		}

		#endregion // EditorOwner / IsInEditMode

		#region EventManager

		/// <summary>
		/// Enables and disables the events of the bar.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraNavigationBarEventManager EventManager
		{
			get
			{
				if ( this.eventManager == null )
					this.eventManager = new UltraNavigationBarEventManager( this );

				return this.eventManager;
			}
		}

		#endregion // EventManager

		#region ExpandedLocation / ExpansionManager

		/// <summary>
		/// The location whose list of child locations is dropped down, or null.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraNavigationBarLocation ExpandedLocation
		{
			get { return this.expansionManager != null ? this.expansionManager.ExpandedLocation : null; }
			set
			{
				if ( value == this.ExpandedLocation )
					return;

				if ( value == null )
					this.ExpansionManager.Collapse( );
				else
					this.ExpansionManager.ExpandLocation( value );
			}
		}

		internal LocationExpansionManager ExpansionManager
		{
			get
			{
				if ( this.expansionManager == null )
					this.expansionManager = new LocationExpansionManager( this );

				return this.expansionManager;
			}
		}

		#endregion // ExpandedLocation / ExpansionManager

		#region ImageManager

		internal NavigationBarImageManager ImageManager
		{
			get
			{
				if ( this.imageManager == null )
					this.imageManager = new NavigationBarImageManager( );

				return this.imageManager;
			}
		}

		#endregion // ImageManager

		#region ImageSize

		/// <summary>
		/// The size of the images of the locations and buttons; empty means 16 by 16 pixels.
		/// </summary>
		[LocalizedDescription( "UltraNavigationBar_P_ImageSize" )]
		[LocalizedCategory( "LC_Appearance" )]
		public Size ImageSize
		{
			get { return this.imageSize; }
			set
			{
				if ( value != this.imageSize )
				{
					this.imageSize = value;
					this.OnTextSizesChanged( );
					this.NotifyPropChange( NavigationBarPropertyIds.ImageSize );
				}
			}
		}

		internal Size ImageSizeResolved
		{
			get { return this.imageSize.IsEmpty ? UltraNavigationBar.DefaultImageSize : this.imageSize; }
		}

		#endregion // ImageSize

		#region IsDesignMode

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		#endregion // IsDesignMode

		#region KeyActionMappings / KeyActionManager

		/// <summary>
		/// The keys the bar responds to, and in which states.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "UltraNavigationBar_P_KeyActionMappings" )]
		[LocalizedCategory( "LC_Behavior" )]
		public UltraNavigationBarKeyActionMappings KeyActionMappings
		{
			get
			{
				if ( this.keyActionMappings == null )
					this.keyActionMappings = new UltraNavigationBarKeyActionMappings( );

				return this.keyActionMappings;
			}
		}

		internal NavigationBarKeyActionManager KeyActionManager
		{
			get
			{
				if ( this.keyActionManager == null )
					this.keyActionManager = new NavigationBarKeyActionManager( this );

				return this.keyActionManager;
			}
		}

		#endregion // KeyActionMappings / KeyActionManager

		#region LocationSettings

		/// <summary>
		/// The settings shared by all locations; the settings of a location take precedence.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription( "UltraNavigationBar_P_LocationSettings" )]
		[LocalizedCategory( "LC_Appearance" )]
		public UltraNavigationBarLocationSettings LocationSettings
		{
			get
			{
				if ( this.locationSettings == null )
				{
					this.locationSettings = new UltraNavigationBarLocationSettings( this );
					this.locationSettings.SubObjectPropChanged += this.OnSubObjectPropChanged;
				}

				return this.locationSettings;
			}
		}

		internal bool HasLocationSettings
		{
			get { return this.locationSettings != null && this.locationSettings.ShouldSerialize( ); }
		}

		#endregion // LocationSettings

		#region LocationsDropDownListControl

		// The control that shows the child locations of the expanded location; null until a location was expanded.
		internal UltraLocationsDropDownListControl LocationsDropDownListControl
		{
			get { return this.locationsDropDownListControl; }
		}

		#endregion // LocationsDropDownListControl

		#region Metrics

		internal NavigationBarMetrics Metrics
		{
			get
			{
				if ( this.metrics == null )
					this.metrics = new NavigationBarMetrics( this );

				return this.metrics;
			}
		}

		#endregion // Metrics

		#region NavigationBarAccessibilityObject

		internal UltraNavigationBarAccessibleObject NavigationBarAccessibilityObject
		{
			get { return (UltraNavigationBarAccessibleObject)this.AccessibilityObject; }
		}

		#endregion // NavigationBarAccessibilityObject

		#region PathSeparator

		/// <summary>
		/// The string between the locations of a path; the default is a backslash.
		/// </summary>
		[DefaultValue( UltraNavigationBar.DefaultPathSeparator )]
		[LocalizedDescription( "UltraNavigationBar_P_PathSeparator" )]
		[LocalizedCategory( "LC_Behavior" )]
		public string PathSeparator
		{
			get { return this.pathSeparator; }
			set
			{
				if ( value == null || value.Length == 0 )
					throw new ArgumentException( SR.GetString( "UltraNavigationBar_Exception_InvalidPathSeparator" ), "value" );

				if ( value != this.pathSeparator )
				{
					this.pathSeparator = value;
					this.NotifyPropChange( NavigationBarPropertyIds.PathSeparator );
				}
			}
		}

		#endregion // PathSeparator

		#region PreviousLocations

		/// <summary>
		/// The locations the user navigated to by typing or picking a path, the latest first.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public NavigationBarPreviousLocationsCollection PreviousLocations
		{
			get
			{
				if ( this.previousLocations == null )
				{
					this.previousLocations = new NavigationBarPreviousLocationsCollection( this );
					this.previousLocations.SubObjectPropChanged += this.OnSubObjectPropChanged;
				}

				return this.previousLocations;
			}
		}

		#endregion // PreviousLocations

		#region PreviousLocationsSettings

		/// <summary>
		/// The settings of the previous locations and of the button that drops them down.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription( "UltraNavigationBar_P_PreviousLocationsSettings" )]
		[LocalizedCategory( "LC_PreviousLocations" )]
		public UltraNavigationBarPreviousLocationsSettings PreviousLocationsSettings
		{
			get
			{
				if ( this.previousLocationsSettings == null )
				{
					this.previousLocationsSettings = new UltraNavigationBarPreviousLocationsSettings( this );
					this.previousLocationsSettings.SubObjectPropChanged += this.OnSubObjectPropChanged;
				}

				return this.previousLocationsSettings;
			}
		}

		internal bool HasPreviousLocationsSettings
		{
			get { return this.previousLocationsSettings != null && this.previousLocationsSettings.ShouldSerialize( ); }
		}

		internal bool PreviousLocationsDropDownButtonVisible
		{
			get { return this.PreviousLocationsSettings.DropDownButtonVisibleResolved; }
		}

		// The previous locations button draws the border between itself and the action buttons after it.
		internal bool PreviousLocationsDropDownButtonHasInnerRightBorder
		{
			get { return this.actionButtons != null && this.actionButtons.VisibleCount > 0; }
		}

		internal int PreviousLocationsMaxItems
		{
			get { return this.PreviousLocationsSettings.MaximumItems; }
		}

		internal int PreviousLocationsMaxDropDownItems
		{
			get { return this.PreviousLocationsSettings.MaximumDropDownItems; }
		}

		#endregion // PreviousLocationsSettings

		#region RootLocation

		/// <summary>
		/// The location at the start of every path; the locations of the bar are added to its locations.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription( "UltraNavigationBar_P_RootLocation" )]
		[LocalizedCategory( "LC_Behavior" )]
		public UltraNavigationBarRootLocation RootLocation
		{
			get { return this.rootLocation; }
		}

		#endregion // RootLocation

		#region SelectedLocation / SelectedLocations

		/// <summary>
		/// The location at the end of the path the bar shows.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraNavigationBarLocation SelectedLocation
		{
			get { return this.selectedLocation; }
			set { this.SetSelectedLocationHelper( value, SelectedLocationChangeKind.Programmatic, true, true ); }
		}

		internal NavigationBarSelectedLocationsCollection SelectedLocations
		{
			get
			{
				if ( this.selectedLocations == null )
					this.selectedLocations = new NavigationBarSelectedLocationsCollection( this );

				return this.selectedLocations;
			}
		}

		#endregion // SelectedLocation / SelectedLocations

		#region SelectedLocationImage

		/// <summary>
		/// Whether the image of the selected location is shown at the left of the bar; the default is true.
		/// </summary>
		[DefaultValue( DefaultableBoolean.Default )]
		[LocalizedDescription( "UltraNavigationBar_P_SelectedLocationImageVisible" )]
		[LocalizedCategory( "LC_Appearance" )]
		public DefaultableBoolean SelectedLocationImageVisible
		{
			get { return this.selectedLocationImageVisible; }
			set
			{
				if ( value != this.selectedLocationImageVisible )
				{
					this.selectedLocationImageVisible = value;
					this.Metrics.DirtyNavigationPathFullyVisible( );
					this.NotifyPropChange( NavigationBarPropertyIds.SelectedLocationImageVisible );
					this.DirtyElements( );
				}
			}
		}

		internal bool SelectedLocationImageVisibleResolved
		{
			get { return this.selectedLocationImageVisible != DefaultableBoolean.False; }
		}

		// The image of the selected location as its list item shows it, with the styling of the image area.
		internal Image SelectedLocationImage
		{
			get
			{
				AppearanceData appData = new AppearanceData( );
				AppearancePropFlags flags = AppearancePropFlags.Image;

				NavigationBarAppearanceManager manager = this.AppearanceManager;
				manager.ResolveSelectedLocationImageForAppStyling( ref appData, ref flags, true, false );

				if ( ( flags & AppearancePropFlags.Image ) != 0 )
					manager.ResolveLocationAppearance( this.SelectedLocation, LocationElementKind.ListItem, ref appData, ref flags, LocationUIState.Normal );

				manager.ResolveSelectedLocationImageForAppStyling( ref appData, ref flags, false, true );

				return appData.GetImage( null );
			}
		}

		#endregion // SelectedLocationImage

		#region State

		/// <summary>
		/// Whether the bar is edited, under the mouse, or neither.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ControlUIState State
		{
			get
			{
				if ( this.IsInEditMode )
					return ControlUIState.EditMode;

				if ( this.controlElement != null && this.controlElement.IsHotTracking )
					return ControlUIState.HotTracked;

				return ControlUIState.Normal;
			}
		}

		#endregion // State

		#endregion // Properties

		#region Methods

		#region Active / Selected Location

		internal bool SetActiveLocationHelper( UltraNavigationBarLocation location, bool fireEvents, bool invalidate )
		{
			return this.SetActiveLocationHelper( location, fireEvents, invalidate, LocationElementKind.None, true );
		}

		/// <summary>
		/// Makes the location the active one. A list item that becomes active by the keyboard is scrolled
		/// into view; one the mouse moves over is not.
		/// </summary>
		internal bool SetActiveLocationHelper( UltraNavigationBarLocation location, bool fireEvents, bool invalidate,
			LocationElementKind elementKind, bool bringIntoView )
		{
			if ( location == this.activeLocation )
				return true;

			if ( fireEvents && location != null )
			{
				ActiveLocationChangingEventArgs changing = new ActiveLocationChangingEventArgs( location );
				this.EventManager.FireEvent( UltraNavigationBarEventIds.ActiveLocationChanging, changing );

				if ( changing.Cancel )
					return false;
			}

			this.activeLocation = location;

			UltraLocationsDropDownListControl listControl = this.locationsDropDownListControl;

			if ( location != null && bringIntoView && elementKind != LocationElementKind.TextButton
				&& listControl != null && listControl.ParentLocation == location.Parent )
			{
				listControl.BringIntoView( location );
			}

			this.NotifyPropChange( NavigationBarPropertyIds.ActiveLocation );

			if ( invalidate )
			{
				this.DirtyElements( );

				if ( listControl != null && listControl.ParentLocation != null )
					listControl.UIElement.DirtyChildElements( true );
			}

			if ( fireEvents )
				this.EventManager.FireEvent( UltraNavigationBarEventIds.ActiveLocationChanged, new ActiveLocationChangedEventArgs( location ) );

			return true;
		}

		/// <summary>
		/// Makes the location the selected one, after the SelectedLocationChanging event did not cancel it.
		/// </summary>
		internal bool SetSelectedLocationHelper( UltraNavigationBarLocation location, SelectedLocationChangeKind changeKind,
			bool fireEvents, bool dirtyElements )
		{
			if ( location == null )
				location = this.rootLocation;

			if ( location.NavigationBar != this )
				throw new ArgumentException( SR.GetString( "UltraNavigationBar_Exception_LocationNotInNavigationBar" ), "location" );

			if ( location == this.selectedLocation )
				return true;

			if ( fireEvents )
			{
				SelectedLocationChangingEventArgs changing = new SelectedLocationChangingEventArgs( location, changeKind );
				this.EventManager.FireEvent( UltraNavigationBarEventIds.SelectedLocationChanging, changing );

				if ( changing.Cancel )
					return false;
			}

			this.selectedLocation = location;
			this.SelectedLocations.Reset( );
			this.Metrics.DirtyNavigationPathFullyVisible( );

			// The active location belongs to the old path.
			this.SetActiveLocationHelper( null, fireEvents, false );

			this.NotifyPropChange( NavigationBarPropertyIds.SelectedLocation );

			if ( dirtyElements )
				this.DirtyElements( );

			if ( fireEvents )
				this.EventManager.FireEvent( UltraNavigationBarEventIds.SelectedLocationChanged, new SelectedLocationChangedEventArgs( location ) );

			return true;
		}

		#endregion // Active / Selected Location

		#region FromFullPath

		/// <summary>
		/// Returns the location the path names, or null. The path is compared without regard to case, and
		/// locations that are not part of paths (see <see cref="UltraNavigationBarLocation.IncludeTextInFullPath"/>)
		/// are looked through.
		/// </summary>
		public UltraNavigationBarLocation FromFullPath( string fullPath )
		{
			if ( fullPath == null )
				return null;

			string path = fullPath.Trim( );
			UltraNavigationBarLocation root = this.rootLocation;

			if ( path.Length == 0 )
				return root.GetFullPath( FullPathFormat.EditMode ).Length == 0 ? root : null;

			// The path of the root location may start with a network prefix.
			string prefix = string.Empty;
			const string networkPrefix = "\\\\";

			if ( path.StartsWith( networkPrefix ) )
			{
				prefix = networkPrefix;
				path = path.Substring( networkPrefix.Length );
			}

			string[] parts = path.Split( new string[] { this.PathSeparator }, StringSplitOptions.None );
			int count = parts.Length;

			// A separator at the end names no further location.
			if ( count > 1 && parts[ count - 1 ].Length == 0 )
				count--;

			UltraNavigationBarLocation current = root.LocationFromText( prefix + parts[ 0 ], true );

			for ( int i = 1; current != null && i < count; i++ )
			{
				NavigationBarLocationsCollection locations = current.Locations;
				UltraNavigationBarLocation next = null;

				for ( int j = 0; next == null && j < locations.Count; j++ )
					next = locations[ j ].LocationFromText( parts[ i ], true );

				current = next;
			}

			return current;
		}

		#endregion // FromFullPath

		#region GetLocationsDropDownListControl

		// Returns the control that shows the child locations, set up for the given location.
		internal UltraLocationsDropDownListControl GetLocationsDropDownListControl( UltraNavigationBarLocation parentLocation )
		{
			if ( this.locationsDropDownListControl == null )
				this.locationsDropDownListControl = new UltraLocationsDropDownListControl( this );

			this.locationsDropDownListControl.SetParentLocation( parentLocation );

			return this.locationsDropDownListControl;
		}

		#endregion // GetLocationsDropDownListControl

		#region Element Notifications

		/// <summary>
		/// A location button or list item was clicked: a text button or list item selects its location, a
		/// drop down button drops down the child locations of its location or closes them.
		/// </summary>
		internal void OnLocationElementClick( UltraNavigationBarLocation location, LocationElementKind elementKind, UIElement element )
		{
			if ( location == null )
				return;

			switch ( elementKind )
			{
				case LocationElementKind.DropDownButton:
					if ( this.ExpandedLocation == location )
						this.ExpansionManager.Collapse( );
					else
						this.ExpansionManager.ExpandLocation( location );
					break;

				case LocationElementKind.TextButton:
					this.ExpansionManager.Collapse( );
					this.SetSelectedLocationHelper( location, SelectedLocationChangeKind.TextButtonClicked, true, true );
					break;

				case LocationElementKind.ListItem:
					this.ExpansionManager.Collapse( );
					this.SetSelectedLocationHelper( location, SelectedLocationChangeKind.ChildLocationSelected, true, true );
					break;
			}
		}

		/// <summary>
		/// The empty area after the locations was clicked: the path is edited as text.
		/// </summary>
		internal void OnEditModeClickAreaClick()
		{
			this.EditorOwner.BeginEdit( this.SelectedLocation );
		}

		/// <summary>
		/// The previous locations button was clicked: the list of previous locations drops down (entering
		/// edit mode first), or closes if it is dropped down.
		/// </summary>
		internal void OnPreviousLocationsDropDownButtonClick()
		{
			NavigationBarEditorOwner owner = this.EditorOwner;

			if ( owner.IsInEditMode )
				owner.DropDown( !owner.IsDroppedDown );
			else
				owner.BeginEdit( this.SelectedLocation, true );
		}

		/// <summary>
		/// An action button was clicked.
		/// </summary>
		internal void OnActionButtonClick( UltraNavigationBarActionButton button )
		{
			this.EventManager.FireEvent( UltraNavigationBarEventIds.ActionButtonClicked, new ActionButtonEventArgs( button ) );
		}

		/// <summary>
		/// The list of child locations dropped down or closed.
		/// </summary>
		internal void NotifyExpandedLocationChanged()
		{
			this.NotifyPropChange( NavigationBarPropertyIds.ExpandedLocation );
			this.DirtyElements( );
		}

		// Redraws the previous locations button after its list closed.
		internal void RefreshPreviousLocationsDropDownButton()
		{
			UIElement element = this.controlElement != null
				? this.controlElement.GetDescendant( typeof( PreviousLocationsDropDownButtonUIElement ) )
				: null;

			if ( element != null )
				element.Invalidate( );
		}

		#endregion // Element Notifications

		#region ToolTips

		internal void DisplayToolTip( string text, Point screenLocation )
		{
			if ( text == null || text.Length == 0 )
				return;

			if ( this.toolTip == null )
				this.toolTip = new Infragistics.Win.ToolTip( this, this.ComponentRole );

			this.toolTip.ToolTipText = text;
			this.toolTip.Show( screenLocation );
		}

		internal void HideToolTip()
		{
			if ( this.toolTip != null )
				this.toolTip.Hide( );
		}

		internal void DisplayPreviousLocationsDropDownButtonToolTip( Point screenLocation )
		{
			ToolTipDisplayingEventArgs args = new ToolTipDisplayingEventArgs(
				this.PreviousLocationsSettings.DropDownButtonToolTipText, screenLocation );

			this.EventManager.FireEvent( UltraNavigationBarEventIds.PreviousLocationsDropDownButtonToolTipDisplaying, args );

			if ( !args.Cancel )
				this.DisplayToolTip( args.ToolTipText, args.ScreenLocation );
		}

		#endregion // ToolTips

		#region Keyboard

		/// <summary>
		/// Returns true for the keys the key action mappings handle in the current state.
		/// </summary>
		protected override bool IsInputKey( Keys keyData )
		{
			if ( this.KeyActionManager.IsInputKey( keyData ) )
				return true;

			return base.IsInputKey( keyData );
		}

		// The editor and the list of child locations pass their keys on to the bar.
		internal void InternalOnKeyDown( KeyEventArgs e )
		{
			this.OnKeyDown( e );
		}

		internal void InternalOnKeyPress( KeyPressEventArgs e )
		{
			this.OnKeyPress( e );
		}

		internal void InternalOnKeyUp( KeyEventArgs e )
		{
			this.OnKeyUp( e );
		}

		/// <summary>
		/// Performs the action of a key action mapping.
		/// </summary>
		internal bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			if ( !( actionCode is UltraNavigationBarAction ) )
				return false;

			if ( !this.KeyActionMappings.IsActionAllowed( actionCode, (long)this.CurrentState ) )
				return false;

			UltraNavigationBarAction action = (UltraNavigationBarAction)actionCode;
			NavigationBarEditorOwner owner = this.EditorOwner;

			switch ( action )
			{
				case UltraNavigationBarAction.ActivateFirstLocation:
				case UltraNavigationBarAction.ActivateLastLocation:
				case UltraNavigationBarAction.ActivateNextLocation:
				case UltraNavigationBarAction.ActivatePreviousLocation:
					return this.ActivateLocation( action );

				case UltraNavigationBarAction.ExpandActiveLocation:
					return this.activeLocation != null && this.ExpansionManager.ExpandLocation( this.activeLocation );

				case UltraNavigationBarAction.SelectActiveLocation:
				{
					UltraNavigationBarLocation location = this.activeLocation;

					if ( location == null )
						return false;

					bool wasExpanded = this.ExpandedLocation != null;

					this.ExpansionManager.Collapse( );

					return this.SetSelectedLocationHelper( location, wasExpanded
						? SelectedLocationChangeKind.ChildLocationSelected
						: SelectedLocationChangeKind.TextButtonClicked, true, true );
				}

				case UltraNavigationBarAction.OpenPreviousLocationsDropDownList:
					return owner.IsInEditMode ? owner.DropDown( true ) : owner.BeginEdit( this.SelectedLocation, true );

				case UltraNavigationBarAction.CloseLocationsDropDownList:
					this.ExpansionManager.Collapse( );
					return true;

				case UltraNavigationBarAction.ClosePreviousLocationsDropDownList:
					return owner.DropDown( false );

				case UltraNavigationBarAction.PageUp:
				case UltraNavigationBarAction.PageDown:
				{
					UltraLocationsDropDownListControl listControl = this.locationsDropDownListControl;

					if ( this.ExpandedLocation == null || listControl == null )
						return false;

					UltraNavigationBarLocation location = this.activeLocation;
					ScrollEventType scrollType = action == UltraNavigationBarAction.PageUp
						? ScrollEventType.LargeDecrement
						: ScrollEventType.LargeIncrement;

					if ( listControl.Scroll( ref location, scrollType ) )
						this.SetActiveLocationHelper( location, true, true, LocationElementKind.ListItem, true );

					return true;
				}

				case UltraNavigationBarAction.EnterEditMode:
					return owner.BeginEdit( this.SelectedLocation );

				case UltraNavigationBarAction.ExitEditModeCommit:
					return owner.EndEdit( false, true );

				case UltraNavigationBarAction.ExitEditModeCancel:
					return owner.EndEdit( false, false );
			}

			return false;
		}

		// Moves the active location among the location buttons, or among the items of the dropped down list.
		private bool ActivateLocation( UltraNavigationBarAction action )
		{
			List<UltraNavigationBarLocation> locations = this.GetActivatableLocations( );
			int count = locations.Count;

			if ( count == 0 )
				return false;

			int index = this.activeLocation != null ? locations.IndexOf( this.activeLocation ) : -1;

			switch ( action )
			{
				case UltraNavigationBarAction.ActivateFirstLocation:
					index = 0;
					break;
				case UltraNavigationBarAction.ActivateLastLocation:
					index = count - 1;
					break;
				case UltraNavigationBarAction.ActivateNextLocation:
					index = index < 0 ? 0 : Math.Min( index + 1, count - 1 );
					break;
				case UltraNavigationBarAction.ActivatePreviousLocation:
					index = index < 0 ? count - 1 : Math.Max( index - 1, 0 );
					break;
			}

			LocationElementKind kind = this.ExpandedLocation != null
				? LocationElementKind.ListItem
				: LocationElementKind.TextButton;

			return this.SetActiveLocationHelper( locations[ index ], true, true, kind, true );
		}

		// The locations the keyboard moves among: the items of the dropped down list, or else the location
		// buttons the bar shows.
		private List<UltraNavigationBarLocation> GetActivatableLocations()
		{
			UltraNavigationBarLocation expanded = this.ExpandedLocation;

			if ( expanded != null )
				return expanded.Locations.VisibleMembers.VisibleMembersForDropDownList;

			NavigationBarMetrics metrics = this.Metrics;
			int extraWidth;
			List<UltraNavigationBarLocation> shown = metrics.GetVisibleSelectedLocations(
				metrics.GetWidthAvailableForSelectedLocations( this.UIElement.RectInsideBorders.Width ), out extraWidth );

			List<UltraNavigationBarLocation> locations = new List<UltraNavigationBarLocation>( shown.Count );

			for ( int i = 0; i < shown.Count; i++ )
			{
				UltraNavigationBarLocation location = shown[ i ];

				if ( location.HasTextButton || location.HasDropDownButton )
					locations.Add( location );
			}

			return locations;
		}

		#endregion // Keyboard

		#region Event Raisers

		/// <summary>Raises the <see cref="ActionButtonClicked"/> event.</summary>
		protected internal virtual void OnActionButtonClicked( ActionButtonEventArgs e )
		{
			ActionButtonClickedHandler handler = (ActionButtonClickedHandler)this.EventsOptimized[ UltraNavigationBarEventManager.EVENT_ACTIONBUTTONCLICKED ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>Raises the <see cref="ActionButtonToolTipDisplaying"/> event.</summary>
		protected internal virtual void OnActionButtonToolTipDisplaying( ActionButtonToolTipDisplayingEventArgs e )
		{
			ActionButtonToolTipDisplayingHandler handler = (ActionButtonToolTipDisplayingHandler)this.EventsOptimized[ UltraNavigationBarEventManager.EVENT_ACTIONBUTTONTOOLTIPDISPLAYING ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>Raises the <see cref="ActiveLocationChanged"/> event.</summary>
		protected internal virtual void OnActiveLocationChanged( ActiveLocationChangedEventArgs e )
		{
			ActiveLocationChangedHandler handler = (ActiveLocationChangedHandler)this.EventsOptimized[ UltraNavigationBarEventManager.EVENT_LOCATIONACTIVELOCATIONCHANGED ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>Raises the <see cref="ActiveLocationChanging"/> event.</summary>
		protected internal virtual void OnActiveLocationChanging( ActiveLocationChangingEventArgs e )
		{
			ActiveLocationChangingHandler handler = (ActiveLocationChangingHandler)this.EventsOptimized[ UltraNavigationBarEventManager.EVENT_LOCATIONACTIVELOCATIONCHANGING ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>Raises the <see cref="EnteredEditMode"/> event.</summary>
		protected internal virtual void OnEnteredEditMode( EditModeEventArgs e )
		{
			EnteredEditModeHandler handler = (EnteredEditModeHandler)this.EventsOptimized[ UltraNavigationBarEventManager.EVENT_ENTEREDEDITMODE ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>Raises the <see cref="EnteringEditMode"/> event.</summary>
		protected internal virtual void OnEnteringEditMode( CancelableEditModeEventArgs e )
		{
			EnteringEditModeHandler handler = (EnteringEditModeHandler)this.EventsOptimized[ UltraNavigationBarEventManager.EVENT_ENTERINGEDITMODE ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>Raises the <see cref="ExitedEditMode"/> event.</summary>
		protected internal virtual void OnExitedEditMode( EditModeEventArgs e )
		{
			ExitedEditModeHandler handler = (ExitedEditModeHandler)this.EventsOptimized[ UltraNavigationBarEventManager.EVENT_EXITEDEDITMODE ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>Raises the <see cref="ExitingEditMode"/> event.</summary>
		protected internal virtual void OnExitingEditMode( ExitingEditModeEventArgs e )
		{
			ExitingEditModeHandler handler = (ExitingEditModeHandler)this.EventsOptimized[ UltraNavigationBarEventManager.EVENT_EXITINGEDITMODE ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>Raises the <see cref="InitializeLocations"/> event.</summary>
		protected internal virtual void OnInitializeLocations( InitializeLocationsEventArgs e )
		{
			InitializeLocationsHandler handler = (InitializeLocationsHandler)this.EventsOptimized[ UltraNavigationBarEventManager.EVENT_INITIALIZELOCATIONS ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>Raises the <see cref="LocationCollapsed"/> event.</summary>
		protected internal virtual void OnLocationCollapsed( LocationCollapsedEventArgs e )
		{
			LocationCollapsedHandler handler = (LocationCollapsedHandler)this.EventsOptimized[ UltraNavigationBarEventManager.EVENT_LOCATIONCOLLAPSED ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>Raises the <see cref="LocationExpanded"/> event.</summary>
		protected internal virtual void OnLocationExpanded( LocationExpandedEventArgs e )
		{
			LocationExpandedHandler handler = (LocationExpandedHandler)this.EventsOptimized[ UltraNavigationBarEventManager.EVENT_LOCATIONEXPANDED ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>Raises the <see cref="LocationExpanding"/> event.</summary>
		protected internal virtual void OnLocationExpanding( LocationExpandingEventArgs e )
		{
			LocationExpandingHandler handler = (LocationExpandingHandler)this.EventsOptimized[ UltraNavigationBarEventManager.EVENT_LOCATIONEXPANDING ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>Raises the <see cref="LocationToolTipDisplaying"/> event.</summary>
		protected internal virtual void OnLocationToolTipDisplaying( LocationToolTipDisplayingEventArgs e )
		{
			LocationToolTipDisplayingHandler handler = (LocationToolTipDisplayingHandler)this.EventsOptimized[ UltraNavigationBarEventManager.EVENT_LOCATIONTOOLTIPDISPLAYING ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>Raises the <see cref="NavigationPathParseError"/> event.</summary>
		protected internal virtual void OnNavigationPathParseError( NavigationPathParseErrorEventArgs e )
		{
			NavigationPathParseErrorHandler handler = (NavigationPathParseErrorHandler)this.EventsOptimized[ UltraNavigationBarEventManager.EVENT_NAVIGATIONPATHPARSEERROR ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>Raises the <see cref="PreviousLocationsDropDownButtonToolTipDisplaying"/> event.</summary>
		protected internal virtual void OnPreviousLocationsDropDownButtonToolTipDisplaying( ToolTipDisplayingEventArgs e )
		{
			ToolTipDisplayingHandler handler = (ToolTipDisplayingHandler)this.EventsOptimized[ UltraNavigationBarEventManager.EVENT_PREVIOUSLOCATIONSDROPDOWNBUTTONTOOLTIPDISPLAYING ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>Raises the <see cref="SelectedLocationChanged"/> event.</summary>
		protected internal virtual void OnSelectedLocationChanged( SelectedLocationChangedEventArgs e )
		{
			SelectedLocationChangedHandler handler = (SelectedLocationChangedHandler)this.EventsOptimized[ UltraNavigationBarEventManager.EVENT_SELECTEDLOCATIONCHANGED ];

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>Raises the <see cref="SelectedLocationChanging"/> event.</summary>
		protected internal virtual void OnSelectedLocationChanging( SelectedLocationChangingEventArgs e )
		{
			SelectedLocationChangingHandler handler = (SelectedLocationChangingHandler)this.EventsOptimized[ UltraNavigationBarEventManager.EVENT_SELECTEDLOCATIONCHANGING ];

			if ( handler != null )
				handler( this, e );
		}

		#endregion // Event Raisers

		#region Changes

		private void DirtyElements()
		{
			if ( this.controlElement != null )
				this.controlElement.DirtyChildElements( true );
		}

		// Something that decides the sizes of the location texts changed.
		private void OnTextSizesChanged()
		{
			this.versionManager.DirtyLocationTextSizeVersion( );

			if ( this.metrics != null )
				this.metrics.DirtyNavigationPathFullyVisible( );

			this.DirtyElements( );
		}

		private void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( propChange.Source == this.rootLocation )
			{
				bool collectionChanged = propChange.FindPropId( NavigationBarPropertyIds.ItemAdded ) != null
					|| propChange.FindPropId( NavigationBarPropertyIds.ItemRemoved ) != null
					|| propChange.FindPropId( NavigationBarPropertyIds.CollectionCleared ) != null;

				if ( collectionChanged )
				{
					this.versionManager.DirtyLocationsCollectionVersion( );

					// The selected or active location may have been removed from the bar.
					if ( this.activeLocation != null && this.activeLocation.NavigationBar != this )
						this.activeLocation = null;

					this.SelectedLocations.Reset( );

					if ( this.selectedLocation.NavigationBar != this )
						this.SetSelectedLocationHelper( this.rootLocation, SelectedLocationChangeKind.Programmatic, true, false );
				}

				if ( this.metrics != null )
					this.metrics.DirtyNavigationPathFullyVisible( );

				this.NotifyPropChange( NavigationBarPropertyIds.RootLocation, propChange );
				this.DirtyElements( );
				return;
			}

			if ( propChange.Source == this.previousLocations )
			{
				this.NotifyPropChange( NavigationBarPropertyIds.PreviousLocations, propChange );
				return;
			}

			NavigationBarPropertyIds propId = NavigationBarPropertyIds.Undefined;

			if ( propChange.Source == this.actionButtons )
			{
				propId = NavigationBarPropertyIds.ActionButtons;
			}
			else if ( propChange.Source == this.actionButtonSettings )
			{
				propId = NavigationBarPropertyIds.ActionButtonSettings;
			}
			else if ( propChange.Source == this.locationSettings )
			{
				propId = NavigationBarPropertyIds.LocationSettings;
			}
			else if ( propChange.Source == this.previousLocationsSettings )
			{
				propId = NavigationBarPropertyIds.PreviousLocationsSettings;
			}
			else
			{
				for ( int i = 0; i < this.appearanceHolders.Length; i++ )
				{
					AppearanceHolder holder = this.appearanceHolders[ i ];

					if ( holder != null && propChange.Source == holder.RootAppearance )
					{
						propId = i == (int)AppearanceIndex.Appearance ? NavigationBarPropertyIds.Appearance
							: i == (int)AppearanceIndex.HotTrack ? NavigationBarPropertyIds.HotTrackAppearance
							: NavigationBarPropertyIds.EditModeAppearance;
						break;
					}
				}
			}

			// Appearances and settings may change the fonts and sizes of the locations.
			this.OnTextSizesChanged( );

			if ( propId != NavigationBarPropertyIds.Undefined )
				this.NotifyPropChange( propId, propChange );
		}

		#endregion // Changes

		#region Base Class Overrides

		/// <summary>
		/// Returns the application styling role of the bar.
		/// </summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new UltraNavigationBarRole( this );
		}

		/// <summary>
		/// Returns the accessible object that tracks which element of the bar has the focus.
		/// </summary>
		protected override AccessibleObject CreateAccessibilityInstance()
		{
			return new UltraNavigationBarAccessibleObject( this );
		}

		/// <summary>
		/// The sizes of the location texts depend on the font.
		/// </summary>
		protected override void OnFontChanged( EventArgs e )
		{
			this.OnTextSizesChanged( );
			base.OnFontChanged( e );
		}

		/// <summary>
		/// The number of location buttons that fit depends on the width.
		/// </summary>
		protected override void OnResize( EventArgs e )
		{
			if ( this.metrics != null )
				this.metrics.DirtyNavigationPathFullyVisible( );

			base.OnResize( e );
		}

		/// <summary>
		/// Releases the resources of the bar.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( this.editorOwner != null )
				{
					this.editorOwner.Dispose( );
					this.editorOwner = null;
				}

				if ( this.expansionManager != null )
				{
					this.expansionManager.Dispose( );
					this.expansionManager = null;
				}

				if ( this.locationsDropDownListControl != null )
				{
					this.locationsDropDownListControl.Dispose( );
					this.locationsDropDownListControl = null;
				}

				if ( this.toolTip != null )
				{
					this.toolTip.Dispose( );
					this.toolTip = null;
				}

				if ( this.imageManager != null )
				{
					( (IDisposable)this.imageManager ).Dispose( );
					this.imageManager = null;
				}

				if ( this.metrics != null )
					this.metrics.Dispose( );

				for ( int i = 0; i < this.appearanceHolders.Length; i++ )
				{
					AppearanceHolder holder = this.appearanceHolders[ i ];

					if ( holder != null )
					{
						holder.SubObjectPropChanged -= this.OnSubObjectPropChanged;
						holder.Reset( );
						this.appearanceHolders[ i ] = null;
					}
				}

				if ( this.actionButtons != null )
				{
					this.actionButtons.SubObjectPropChanged -= this.OnSubObjectPropChanged;
					this.actionButtons.Dispose( );
				}

				if ( this.previousLocations != null )
				{
					this.previousLocations.SubObjectPropChanged -= this.OnSubObjectPropChanged;
					this.previousLocations.Dispose( );
				}

				this.rootLocation.SubObjectPropChanged -= this.OnSubObjectPropChanged;
				this.rootLocation.Dispose( );
			}

			base.Dispose( disposing );
		}

		#endregion // Base Class Overrides

		#endregion // Methods

		#region ISubObjectOwner Members

		UltraNavigationBar ISubObjectOwner.Control
		{
			get { return this; }
		}

		void ISubObjectOwner.DirtyLocationTextButtonMetrics()
		{
			this.OnTextSizesChanged( );
		}

		#endregion // ISubObjectOwner Members

		#region UltraNavigationBarAccessibleObject Class

		/// <summary>
		/// The accessible object of the bar: it remembers which element (location button, list item, button)
		/// was given the focus through accessibility.
		/// </summary>
		internal class UltraNavigationBarAccessibleObject : UltraControlBase.UltraControlAccessibleObject
		{
			private AccessibleObject focusedObject;

			public UltraNavigationBarAccessibleObject( UltraNavigationBar navigationBar ) : base( navigationBar )
			{
			}

			/// <summary>
			/// Returns the element given the focus while the bar has the focus.
			/// </summary>
			public override AccessibleObject GetFocused()
			{
				if ( this.focusedObject != null && this.Owner.ContainsFocus )
					return this.focusedObject;

				return base.GetFocused( );
			}

			internal void SetFocused( AccessibleObject accessibleObject )
			{
				this.focusedObject = accessibleObject;

				if ( accessibleObject != null && !this.Owner.ContainsFocus && this.Owner.CanFocus )
					this.Owner.Focus( );
			}
		}

		#endregion // UltraNavigationBarAccessibleObject Class

		#region NavigationBarVersionManager Class

		/// <summary>
		/// The version numbers of the locations of the bar and of the sizes of their texts. A cache made for
		/// an older version is stale; 0 is never a current version, so a cache reset to 0 is always stale.
		/// </summary>
		internal class NavigationBarVersionManager
		{
			private int locationsCollectionVersion = 1;
			private int locationTextSizeVersion = 1;

			internal int LocationsCollectionVersion
			{
				get { return this.locationsCollectionVersion; }
			}

			internal int LocationTextSizeVersion
			{
				get { return this.locationTextSizeVersion; }
			}

			internal void DirtyLocationsCollectionVersion()
			{
				this.locationsCollectionVersion = NavigationBarVersionManager.Next( this.locationsCollectionVersion );
			}

			internal void DirtyLocationTextSizeVersion()
			{
				this.locationTextSizeVersion = NavigationBarVersionManager.Next( this.locationTextSizeVersion );
			}

			private static int Next( int version )
			{
				return version == int.MaxValue ? 1 : version + 1;
			}
		}

		#endregion // NavigationBarVersionManager Class
	}

	#region NavigationBarKeyActionManager Class

	/// <summary>
	/// Tells which keys the <see cref="UltraNavigationBar"/> handles itself in its current state.
	/// </summary>
	internal class NavigationBarKeyActionManager
	{
		private UltraNavigationBar navigationBar;

		internal NavigationBarKeyActionManager( UltraNavigationBar navigationBar )
		{
			this.navigationBar = navigationBar;
		}

		/// <summary>
		/// Returns true if a key action mapping applies to the key in the current state of the bar.
		/// </summary>
		internal bool IsInputKey( Keys keyData )
		{
			return this.navigationBar.KeyActionMappings.IsKeyMapped( keyData, (long)this.navigationBar.CurrentState );
		}
	}

	#endregion // NavigationBarKeyActionManager Class
}
