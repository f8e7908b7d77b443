using System;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.ComponentModel.Design.Serialization;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
	#region Ribbon
	/// <summary>
	/// The <see cref="Ribbon"/> is the UI element, similar to the <b>MenuStrip</b> of the <see cref="UltraToolbarsManager"/>
	/// that serves as the container for <see cref="RibbonTab "/>s.
	/// </summary>
	/// <seealso cref="Ribbon.Tabs"/>
	/// <seealso cref="RibbonTab "/>
	/// <seealso cref="UltraToolbarsManager"/>
	[Serializable()]
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public partial class Ribbon : Infragistics.Shared.SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer
	{
		#region Member Variables

		// Defaults
		private const string			DefaultCaption				= null;
		
		private const bool              DefaultIsMinimized          = false;
		private const bool              DefaultVisible				= false;

		// Internal members
		//
		internal const DockedPosition RibbonDockedPosition = DockedPosition.Top;
		internal const int GroupPaddingVertical = 1;
		internal const int GroupPaddingHorizontal = 1;
		internal const int PreDialogBoxLauncherPadding = 2;
		internal const RibbonLayoutItemDirection NoDirection = unchecked ( (RibbonLayoutItemDirection)( -1 ) );

		// Auto-collapsing thresholds
		//
		private const int OfficeAutoCollapseThresholdVertical = 250;
		private const int OfficeAutoCollapseThresholdHorizontal = 300;
		private const int DefaultAutoCollapseThreshold = -1;
		private int autoCollapseThresholdVertical = -1;
		private int autoCollapseThresholdHorizontal = -1;

		// KeyTip members
		private bool reserveMenuBarKeyTips = true;
		private bool minimizeButtonVisible = true;
		private const bool DefaultReserveMenuBarKeyTips = true;
		private const string DefaultReservedKeyTipToolTipText = null;
		private const string DefaultReservedKeyTipToolTipTitle = null;

		// Member variables
		//
		private string caption;
		private string captionInactive;
		private bool isMinimized;
		private bool visible;
		private ContextualTabGroupCollection contextualTabGroups;
		private ApplicationMenu applicationMenu;
		private QuickAccessToolbar quickAccessToolbar;
		private RibbonGroupSettings groupSettings;
		private RibbonTabCollection tabs;
		private RibbonTabSettings tabSettings;
		private UIElementBorderStyle groupBorderStyle;

		private Image applicationMenuButtonImage;

		private string accessibleDescription;
		private AccessibleObject accessibleObject;
		private AccessibleObject ribbonCaptionAreaAccessibilityObject;
		private AccessibleObject ribbonCaptionMinimizeButtonAccessibilityObject;
		private AccessibleObject ribbonCaptionMaximizeButtonAccessibilityObject;
		private AccessibleObject ribbonCaptionCloseButtonAccessibilityObject;
		private AccessibleObject ribbonTabItemAreaAccessibilityObject;
		private AccessibleObject ribbonGroupAreaAccessibilityObject;
		private AccessibleObject ribbonTabPagerButtonLeftAccessibilityObject;
		private AccessibleObject ribbonTabPagerButtonRightAccessibilityObject;
		private AccessibleObject ribbonGroupAreaPagerButtonLeftAccessibilityObject;
		private AccessibleObject ribbonGroupAreaPagerButtonRightAccessibilityObject;

		private string reservedKeyTipToolTipText;
		private string reservedKeyTipToolTipTitle;

		private NonInheritedRibbonTabs nonInheritedRibbonTabs;
		private NonInheritedContextualTabGroups nonInheritedContextualTabGroups;

		private RibbonMetrics metrics;

		// The manager we are associated with
		private UltraToolbarsManager toolbarsManager;

		// Provides tab data.
		private ITabProvider tabProvider;
		private TabManager tabManager;

		private RibbonTab selectedTab;

		private bool isSettingSelectingTab = false;

		private AppearancesManager appearances = null;

		private bool wasHiddenOnLastContainerExtentChange;

		private RibbonTabMenuAgent tabMenuAgent;

		private RibbonTab designerAddTab = null;

		private int lastRibbonContainerExtent = -1;

		private RibbonTabItemToolbar tabItemToolbar;

		private bool suppressTabManagerSelectEvents;

		private bool refreshingDockAreaSize;

		// Keep track of the scroll positions of left and right pager buttons of ribbon areas.
		// 
		private RibbonPagerAreaUIElement.ScrollPositionCallback scrollPositionChangedCallback;
		private RibbonPagerAreaUIElement.ScrollPositionCallback tabItemAreaScrolledCallback;
		private int tabItemAreaScrollPos;
		private Infragistics.Win.SplitMonitorAction pendingDropDownSplitMonitorAction = SplitMonitorAction.ReturnFalse;
		private bool allowMinimizeRibbonDropDown = true;

		// Since we want to execute the dropdown procedure on the mouse up, keep track of
		// the last item that got the mouse down and if the item gets the mouse up without
		// loosing mouse capture then execute the dropdown procedure in response to mouse up.
		// 
		private RibbonItem itemWithFocus;


		// keyTipManager is used to manage all of the KeyTips being displayed
		// by this ribbon.
		private KeyTipManager keyTipManager = null;

		private string lastDockWithinContainerText;

		private bool hasInheritedTabs;
		private bool hasInheritedContextualTabGroups;

		#endregion //Member Variables

		#region Constructor

		internal Ribbon(UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;
		}

		#endregion //Constructor
		#region Constructor for Serialization

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		protected Ribbon( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator siEnum = info.GetEnumerator();

			while ( siEnum.MoveNext() )
			{
				SerializationEntry entry = siEnum.Current;

				switch ( entry.Name )
				{
					case "Tag":
						
						this.DeserializeTag( entry );
						break;
					case "AccessibleDescription":
						this.accessibleDescription = (string)Utils.DeserializeProperty( entry, typeof(string), this.accessibleDescription );
						break;
					case "Appearances":
						this.appearances = (AppearancesManager)Utils.DeserializeProperty( entry, typeof( AppearancesManager ), this.appearances );
						break;
					case "AutoCollapseThresholdHorizontal":
						this.autoCollapseThresholdHorizontal = (int)Utils.DeserializeProperty( entry, typeof( int ), this.autoCollapseThresholdHorizontal );
						break;
					case "AutoCollapseThresholdVertical":
						this.autoCollapseThresholdVertical = (int)Utils.DeserializeProperty( entry, typeof( int ), this.autoCollapseThresholdVertical );
						break;
					case "Caption":
						this.caption = (string)Utils.DeserializeProperty( entry, typeof( string ), this.caption );
						break;
					case "CaptionInactive":
						this.captionInactive = (string)Utils.DeserializeProperty( entry, typeof( string ), this.captionInactive );
						break;
					case "ContextualTabGroups":

						this.contextualTabGroups = (ContextualTabGroupCollection)Utils.DeserializeProperty( entry, typeof( ContextualTabGroupCollection ), this.contextualTabGroups );
						break;
					case "ApplicationMenu":
						this.applicationMenu = (ApplicationMenu)Utils.DeserializeProperty( entry, typeof( ApplicationMenu ), this.applicationMenu );
						break;
					case "ApplicationMenuButtonImage":
						this.applicationMenuButtonImage = (Image)Utils.DeserializeProperty( entry, typeof( Image ), this.applicationMenuButtonImage );
						break;
					case "GroupBorderStyle":
						this.groupBorderStyle = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.groupBorderStyle );
						break;
					case "GroupSettings":
						this.groupSettings = (RibbonGroupSettings)Utils.DeserializeProperty( entry, typeof( RibbonGroupSettings ), this.groupSettings );
						break;
					case "IsMinimized":
						this.isMinimized = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.isMinimized );
						break;
					case "QuickAccessToolbar":
						this.quickAccessToolbar = (QuickAccessToolbar)Utils.DeserializeProperty( entry, typeof( QuickAccessToolbar ), this.quickAccessToolbar );
						break;
					case "ReservedKeyTipToolTipText":
						this.reservedKeyTipToolTipText = (string)Utils.DeserializeProperty( entry, typeof( string ), this.reservedKeyTipToolTipText );
						break;
					case "ReservedKeyTipToolTipTitle":
						this.reservedKeyTipToolTipTitle = (string)Utils.DeserializeProperty( entry, typeof( string ), this.reservedKeyTipToolTipTitle );
						break;
					case "ReserveMenuBarKeyTips":
						this.reserveMenuBarKeyTips = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.reserveMenuBarKeyTips );
						break;
					case "SelectedTab":
						this.selectedTab = (RibbonTab)Utils.DeserializeProperty( entry, typeof( RibbonTab ), this.selectedTab );
						break;
					case "TabItemToolbar":
						this.tabItemToolbar = (RibbonTabItemToolbar)Utils.DeserializeProperty( entry, typeof( RibbonTabItemToolbar ), this.tabItemToolbar );
						break;
					case "Tabs":
						this.tabs = (RibbonTabCollection)Utils.DeserializeProperty( entry, typeof( RibbonTabCollection ), this.tabs );
						break;
					case "TabSettings":
						this.tabSettings = (RibbonTabSettings)Utils.DeserializeProperty( entry, typeof( RibbonTabSettings ), this.tabSettings );
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.visible );
						break;
					default:
						Debug.Assert( false, "Unknown serialization entry encountered : " + entry.Name );
						break;
				}
			}
		}

		#endregion //Constructor for Serialization

		#region BaseOverride: AccessibleDescription

		/// <summary>
		/// Gets or sets the description of the <see cref="Ribbon"/> that the accesibility object exposes.
		/// </summary>
		[LocalizedDescription("LD_Ribbon_P_AccessibleDescription")]
		[LocalizedCategory("LC_Accessibility")]
		public string AccessibleDescription
		{
			get { return this.accessibleDescription; }

			set
			{
				if (value != this.accessibleDescription)
				{
					this.accessibleDescription = value;

					this.NotifyPropChange(PropertyIds.AccessibleDescription);
				}
			}
		}

		/// <summary>
		/// Determines whether the <see cref="AccessibleDescription"/> should be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAccessibleDescription()
		{
			return this.accessibleDescription != null && this.accessibleDescription.Length > 0;
		}

		/// <summary>
		/// Resets the <see cref="AccessibleDescription"/> back to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAccessibleDescription()
		{
			this.AccessibleDescription = null;
		}

		#endregion //BaseOverride: AccessibleDescription

		#region ToolbarsManager.CreateAccessibilityInstance & SubObject.GetAccessibilityObject

		/// <summary>
		/// Returns a System.Windows.Forms.AccessibleObject based on the Ribbon.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.AccessibleObject AccessibilityObject
		{
			get
			{
				if (this.accessibleObject == null)
				{
					if (this.ToolbarsManager != null)
						this.accessibleObject = this.ToolbarsManager.CreateAccessibilityInstance(this);
					else
						this.accessibleObject = new RibbonAccessibleObject(this).AccessibleObject;
				}

				return this.accessibleObject;
			}
		}

		#endregion ToolbarsManager.CreateAccessibilityInstance & SubObject.GetAccessibilityObject

		#region AutoCollapseThresholdHorizontal

		/// <summary>
		/// Specifies the threshold in number of pixels for horizontal resizing when a ribbon docked within a container should
		/// automatically collapse into a single row of tabs. Once the ribbon is collapsed it will automatically expand back when
		/// the space available for it exceeds the threshold.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is on the <see cref="Ribbon"/> object.</p>
		/// <p class="body">
		/// This property specifies the threashold for when a ribbon with the <see cref="UltraToolbarsManager.DockWithinContainer"/> should
		/// automatically collapse (hide) the ribbon area. This property specifies the threashold in the horizontal direction, that is resizing
		/// the width of the container. This comes in effect only when the <see cref="UltraToolbarsManager.DockWithinContainer"/> is set.
		/// Once a ribbon collapsed the user can click on a tab to temporarily bring the ribbon area into view. 
		/// </p>
		/// <p class="body">The <see cref="AutoCollapseThresholdVertical"/> property specifies the threashhold in the vertical direction.</p>		
		/// </remarks>
		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_Ribbon_P_AutoCollapseThresholdHorizontal")]
		[DefaultValue(-1)]
		public int AutoCollapseThresholdHorizontal
		{
			get
			{
				return this.autoCollapseThresholdHorizontal;
			}
			set
			{
				if (value != this.autoCollapseThresholdHorizontal)
				{
					if (value < -1)
						throw new ArgumentOutOfRangeException(SR.GetString("Ribbon_MinimumThreshold_Exception"));
					
					this.autoCollapseThresholdHorizontal = value;

					this.VerifyAutoCollapseState( );

					this.NotifyPropChange( PropertyIds.AutoCollapseThresholdHorizontal );
				}
			}
		}

		/// <summary>
		/// Returns the resolved horizontal threshold used to automatically collapse the ribbon.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int AutoCollapseThresholdHorizontalResolved
		{
			get
			{
				bool enforceOffice2007Resolution = null != this.toolbarsManager
					&& null != this.toolbarsManager.DockWithinContainer
					&& this.toolbarsManager.DockWithinContainer is Form;

				bool enforceOffice2007ResolutionAndIsForm = enforceOffice2007Resolution
					&& this.toolbarsManager.EnforceOffice2007Resolution;

				if (enforceOffice2007ResolutionAndIsForm)
					return Ribbon.OfficeAutoCollapseThresholdHorizontal;

				if (this.autoCollapseThresholdHorizontal != -1)
					return this.autoCollapseThresholdHorizontal;

				if (enforceOffice2007Resolution)
					return Ribbon.OfficeAutoCollapseThresholdHorizontal;

				return 0;
			}
		}

		#endregion //AutoCollapseThresholdHorizontal

		#region AutoCollapseThresholdVertical

		/// <summary>
		/// Specifies the threshold in number of pixels for vertical resizing when a ribbon docked within a container should
		/// automatically collapse into a single row of tabs. Once the ribbon is collapsed it will automatically expand back when
		/// the space available for it exceeds the threshold.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is on the <see cref="Ribbon"/> object.</p>
		/// <p class="body">
		/// This property specifies the threashold for when a ribbon with the <see cref="UltraToolbarsManager.DockWithinContainer"/> should
		/// automatically collapse (hide) the ribbon area. This property specifies the threashold in the vertical direction, that is resizing
		/// the height of the container. This comes in effect only when the <see cref="UltraToolbarsManager.DockWithinContainer"/> is set.
		/// Once a ribbon collapsed the user can click on a tab to temporarily bring the ribbon area into view. 
		/// </p>
		/// <p class="body">The <see cref="AutoCollapseThresholdHorizontal"/> property specifies the threashhold in the horizontal direction.</p>		
		/// </remarks>
		[LocalizedDescription("LD_Ribbon_P_AutoCollapseThresholdVertical")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(-1)]
		public int AutoCollapseThresholdVertical
		{
			get
			{
				return this.autoCollapseThresholdVertical;
			}
			set
			{
				if (value != this.autoCollapseThresholdVertical)
				{
					if (value < -1)
						throw new ArgumentOutOfRangeException(SR.GetString("Ribbon_MinimumThreshold_Exception"));

					if ( value != Ribbon.OfficeAutoCollapseThresholdVertical && value != -1 &&
						this.toolbarsManager != null && this.toolbarsManager.EnforceOffice2007Resolution )
					{
						throw new InvalidOperationException( SR.GetString( "CannotChangeAutoThresholdWhenCompatibilityIsEnabled" ) );
					}
					
					this.autoCollapseThresholdVertical = value;

					this.VerifyAutoCollapseState( );

					this.NotifyPropChange( PropertyIds.AutoCollapseThresholdVertical );
				}
			}
		}

		/// <summary>
		/// Returns the resolved vertical threshold used to automatically collapse the ribbon.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int AutoCollapseThresholdVerticalResolved
		{
			get
			{
				bool enforceOffice2007Resolution = null != this.toolbarsManager
					&& null != this.toolbarsManager.DockWithinContainer
					&& this.toolbarsManager.DockWithinContainer is Form;

				bool enforceOffice2007ResolutionAndIsForm = enforceOffice2007Resolution
					&& this.toolbarsManager.EnforceOffice2007Resolution;

				if (enforceOffice2007ResolutionAndIsForm)
					return Ribbon.OfficeAutoCollapseThresholdVertical;

				if (this.autoCollapseThresholdVertical != -1)
					return this.autoCollapseThresholdVertical;

				if (enforceOffice2007Resolution)
					return Ribbon.OfficeAutoCollapseThresholdVertical;

				return 0;
			}
		}

		#endregion //AutoCollapseThresholdVertical

		#region Caption

		/// <summary>
		/// Determines the caption of the Ribbon.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// <b>Note</b> The caption is displayed only when the associated <b>UltraToolbarsManager</b>'s <see cref="UltraToolbarsManager.DockWithinContainer"/> is set.
		/// </p>
		/// <seealso cref="UltraToolbarsManager.DockWithinContainer"/> <seealso cref="CaptionInactive"/>
		/// </remarks>
		[LocalizedDescription("LD_Ribbon_P_Caption")]
		[LocalizedCategory("LC_Appearance")]
		[Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DefaultValue(DefaultCaption)]
		public string Caption
		{
			get
			{
				return this.caption;
			}
			set
			{
				if (value != this.caption)
				{
					this.caption = value;

					this.Metrics.Dirty(RibbonMetricsFlags.RibbonCaptionChanged);

					this.NotifyPropChange( PropertyIds.Caption );
				}
			}
		}

		#endregion //Caption

		#region CaptionInactive

		/// <summary>
		/// Determines the caption of the Ribbon when it is inactive.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// <b>Note</b> The caption is displayed only when the associated <b>UltraToolbarsManager</b>'s <see cref="UltraToolbarsManager.DockWithinContainer"/> is set.
		/// </p>
		/// <seealso cref="UltraToolbarsManager.DockWithinContainer"/> <seealso cref="Caption"/>
		/// </remarks>
		[LocalizedDescription("LD_Ribbon_P_CaptionInactive")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		[Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string CaptionInactive
		{
			get
			{
				return this.captionInactive;
			}
			set
			{
				if (value != this.captionInactive)
				{
					this.captionInactive = value;

					this.Metrics.Dirty(RibbonMetricsFlags.RibbonCaptionChanged);

					this.NotifyPropChange( PropertyIds.CaptionInactive );
				}
			}
		}

		internal string CaptionActiveResolved
		{
			get
			{
				string retVal = this.caption;

				if (null == retVal)
					retVal = this.captionInactive;

				if (null == retVal)
					retVal = this.DockWithinContainerCaption;

				return retVal;
			}
		}

		internal string CaptionInactiveResolved
		{
			get
			{
				string retVal = this.captionInactive;

				if (null == retVal)
					retVal = this.caption;

				if (null == retVal)
					retVal = this.DockWithinContainerCaption;

				return retVal;
			}
		}

		internal string DockWithinContainerCaption
		{
			get
			{
				string result = string.Empty;

				if (null != this.toolbarsManager && null != this.toolbarsManager.DockWithinContainer)
				{
					Form dockWithinForm = this.toolbarsManager.DockWithinContainer as Form;

					// In design mode we still have to get the text
					// from the the dock area since it may be an inactive mdi child.
					//
					if ( this.toolbarsManager.IsDesignMode && null != dockWithinForm
						// We shouldn't get the text in embeddable ui elements mode.
						// 
						&& this.toolbarsManager.FormDisplayStyle != FormDisplayStyle.None
						)
					{
						PropertyDescriptor textPropDesc = TypeDescriptor.GetProperties( 
							this.toolbarsManager.DockWithinContainer )["Text"];

						if ( null != textPropDesc )
							result = textPropDesc.GetValue( this.toolbarsManager.DockWithinContainer ) as string;
					}
					else
					{
						// Put the Text on the ribbon caption area only when the form is not
						// a maximized mdi child.
						//
						if ( this.toolbarsManager.IsFormRounded && null != dockWithinForm )
						{
							if ( ! dockWithinForm.IsMdiChild || dockWithinForm.WindowState != FormWindowState.Maximized )
								result = this.toolbarsManager.DockWithinContainer.Text;
						}
					}
				}

				// Since we want to return a non-null text from the Caption properties,
				// we need to keep track of the last text of the dock within container so
				// that we can notify the metrics as the text changes.
				//
				this.lastDockWithinContainerText = result;

				return result;
			}
		}

		internal ParsedFormattedTextValue CurrentCaptionValue
		{
			get
			{
				if ( ! this.DrawCaptionAsActive )
					return this.Metrics.ParsedRibbonCaptionInactive;

				return this.Metrics.ParsedRibbonCaption;
			}
		}

		#endregion //CaptionInactive

		#region CaptionAreaAppearance, CaptionAreaActiveAppearance 

		/// <summary>
		/// Returns or sets the Appearance of the ribbon's caption area.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Ribbon_P_CaptionAreaAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CaptionAreaAppearance
		{
			get
			{
				return this.AppearanceManager.GetAppearance( (int) AppearanceIds.CaptionArea );
			}

			set
			{
				this.AppearanceManager.SetAppearance( (int) AppearanceIds.CaptionArea, value );
			}
		}

		/// <summary>
		/// Indicates whether the Appearance property of any of the appearance objects exposed by this instance should be serialized.
		/// This method is used with the DefaultSerializationVisibility attribute.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCaptionAreaAppearance
		{
			get
			{
				return this.AppearanceManager.HasAppearance( (int) AppearanceIds.CaptionArea );
			}
		}

		/// <summary>
		/// Indicates whether the Appearance property of any of the appearance objects exposed by this instance should be serialized.
		/// This method is used with the DefaultSerializationVisibility attribute.
		/// </summary>
		protected bool ShouldSerializeCaptionAreaAppearance() 
		{
			return this.AppearanceManager.ShouldSerializeAppearance( (int) AppearanceIds.CaptionArea );
		}

		/// <summary>
		/// Resets the Appearance property of appearance objects exposed by this instance to it's default values. This method is used with the DefaultSerializationVisibility attribute.
		/// </summary>
		public void ResetCaptionAreaAppearance() 
		{
			this.AppearanceManager.ResetAppearance( (int) AppearanceIds.CaptionArea );
		}

		#region CaptionAreaActiveAppearance

		/// <summary>
		/// Returns or sets the Appearance of the ribbon's caption area when its the active ribbon.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Ribbon_P_CaptionAreaActiveAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CaptionAreaActiveAppearance
		{
			get
			{
				return this.AppearanceManager.GetAppearance( (int) AppearanceIds.CaptionAreaActive );
			}

			set
			{
				this.AppearanceManager.SetAppearance( (int) AppearanceIds.CaptionAreaActive, value );
			}
		}

		/// <summary>
		/// Indicates whether the Appearance property of any of the appearance objects exposed by this instance should be serialized.
		/// This method is used with the DefaultSerializationVisibility attribute.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCaptionAreaActiveAppearance
		{
			get
			{
				return this.AppearanceManager.HasAppearance( (int) AppearanceIds.CaptionAreaActive );
			}
		}

		/// <summary>
		/// Indicates whether the Appearance property of any of the appearance objects exposed by this instance should be serialized.
		/// This method is used with the DefaultSerializationVisibility attribute.
		/// </summary>
		protected bool ShouldSerializeCaptionAreaActiveAppearance() 
		{
			return this.AppearanceManager.ShouldSerializeAppearance( (int) AppearanceIds.CaptionAreaActive );
		}

		/// <summary>
		/// Resets the Appearance property of appearance objects exposed by this instance to it's default values. This method is used with the DefaultSerializationVisibility attribute.
		/// </summary>
		public void ResetCaptionAreaActiveAppearance() 
		{
			this.AppearanceManager.ResetAppearance( (int) AppearanceIds.CaptionAreaActive );
		}

		#endregion //CaptionAreaActiveAppearance

		#endregion //CaptionAreaAppearance, CaptionAreaActiveAppearance 
		
		#region ContextualTabGroups

		/// <summary>
		/// Returns the collection of the contextual tab groups.
		/// </summary>
		/// <remarks>
		/// A ContextualTabGroup contains the RibbonTabs that specify the criteria for when the group
		/// is visible, as a whole.
		/// </remarks>		
		[LocalizedDescription("LD_Ribbon_P_ContextualTabGroups")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ContextualTabGroupCollection ContextualTabGroups
		{
			get
			{
				if ( null == this.contextualTabGroups )
				{
					this.contextualTabGroups = new ContextualTabGroupCollection( this );
					this.contextualTabGroups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.contextualTabGroups;
			}
		}

		/// <summary>
		/// Returns true if there are any contextual tab groups.
		/// </summary>
		public bool ShouldSerializeContextualTabGroups() 
		{
			return ( null != this.contextualTabGroups && this.contextualTabGroups.Count > 0 );
		}

		/// <summary>
		/// ResetProperty methods
		/// </summary>
		public void ResetContextualTabGroups() 
		{
			if ( this.IsDesignMode && this.hasInheritedContextualTabGroups )
			{
				for ( int i = this.contextualTabGroups.Count - 1; i >= 0; i-- )
				{
					if ( ! this.contextualTabGroups[i].Inherited )
						this.contextualTabGroups.RemoveAt( i );
				}
			}
			else
			{
				if ( null != this.contextualTabGroups )
					this.contextualTabGroups.Clear();
			}
		}
		
		#endregion //ContextualTabGroups

		#region ApplicationMenu

		/// <summary>
		/// Returns the object that manages the application menu. Application menu is the menu displayed
		/// in the large button in the upper left corner of the screen. If the tools on the menu operate
		/// on documents (such as new, open, save, print etc...), it's better to set <see cref="ApplicationMenu.DocumentMode"/>
		/// to DocumentsListing which will cause the application menu to show all of the documents or by setting
		/// the <see cref="ApplicationMenu.DocumentsToolbarDockedPosition"/> to Left, which will cause the tools to be displayed
		/// adjacent to the menu to make it appear as if those tools are related to the menu.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_Ribbon_P_ApplicationMenu")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ApplicationMenu ApplicationMenu
		{
			get
			{
				if ( null == this.applicationMenu )
				{
					this.applicationMenu = new ApplicationMenu( this );
					this.applicationMenu.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.applicationMenu;
			}
		}

		/// <summary>
		/// Returns true if the ApplicationMenu property should be serialized otherwise false.
		/// </summary>
		public bool ShouldSerializeApplicationMenu() 
		{
			return this.HasApplicationMenu && this.applicationMenu.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the ApplicationMenu property
		/// </summary>
		public void ResetApplicationMenu() 
		{
			if ( this.HasApplicationMenu )
				this.ApplicationMenu.Reset();
		}

		internal bool HasApplicationMenu
		{
			get
			{
				return null != this.applicationMenu;
			}
		}

		#endregion //ApplicationMenu

		#region ApplicationMenuButtonImage

		/// <summary>
		/// Returns or sets image to be displayed in the button representing the application menu.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When this property is set to a not null value, 
		/// it replaces the default image with the image you specify.
		/// </p>
		/// </remarks>
		[Editor(typeof(Infragistics.Win.Design.ImageEditorEx), typeof(UITypeEditor))]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Ribbon_P_ApplicationMenuButtonImage")]
		[DefaultValue(null)]
		public Image ApplicationMenuButtonImage
		{
			get { return this.applicationMenuButtonImage; }
			set 
			{
				if ( value != this.applicationMenuButtonImage )
				{
					this.applicationMenuButtonImage = value;
					this.NotifyPropChange( PropertyIds.ApplicationMenuButtonImage );
				}
			}
		}

		#endregion // ApplicationMenuButtonImage

		#region GroupBorderStyle

		/// <summary>
		/// Returns or sets the 3d effect for the border of the groups in the ribbon.
		/// </summary>
		[LocalizedDescription("LD_Ribbon_P_GroupBorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle GroupBorderStyle
		{
			get
			{
				return this.groupBorderStyle;
			}
			set
			{
				if ( value != this.groupBorderStyle )
				{
					this.groupBorderStyle = value;

					this.Metrics.Dirty( RibbonMetricsFlags.GroupBorderStyle );

					this.InvalidateGroupLayouts( false );

					this.NotifyPropChange( PropertyIds.GroupBorderStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if the GroupBorderStyle property is set.
		/// </summary>
		public bool ShouldSerializeGroupBorderStyle() 
		{
			return ( UIElementBorderStyle.Default != this.GroupBorderStyle );
		}

		/// <summary>
		/// Resets the GroupBorderStyle property.
		/// </summary>
		public void ResetGroupBorderStyle() 
		{
			this.GroupBorderStyle = UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Returns the resolved group border style.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Infragistics.Win.UIElementBorderStyle GroupBorderStyleResolved
		{
			get
			{
				UIElementBorderStyle borderStyle = this.groupBorderStyle;

				if ( borderStyle == UIElementBorderStyle.Default )
				{
					switch ( this.ToolbarsManager.StyleResolved )
					{
						case ToolbarStyle.ScenicRibbon:
							if ( Utilities.IsHighContrast )
							{
								borderStyle = UIElementBorderStyle.Solid;

							}
							else
							{
								borderStyle = UIElementBorderStyle.None;
							}
							break;
						case ToolbarStyle.Office2007:

							if ( Utilities.IsHighContrast )
							{
								borderStyle = UIElementBorderStyle.Solid;
							}
							else
							{
								borderStyle = UIElementBorderStyle.Rounded1Etched;
							}
							break;
						case ToolbarStyle.Office2003:
						case ToolbarStyle.WindowsVista:
							borderStyle = UIElementBorderStyle.Rounded1;
							break;
						case ToolbarStyle.VisualStudio2005:
							borderStyle = UIElementBorderStyle.Rounded1;
							break;
						case ToolbarStyle.OfficeXP:
							borderStyle = UIElementBorderStyle.Etched;
							break;
						case ToolbarStyle.Office2000:
							borderStyle = UIElementBorderStyle.RaisedSoft; 
							break;
					}
				}

				return borderStyle;
			}
		}

		#endregion //GroupBorderStyle

		#region GroupSettings

		/// <summary>
		/// Returns an object that exposes properties controlling various aspects of groups in the ribbon.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_Ribbon_P_GroupSettings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RibbonGroupSettings GroupSettings
		{
			get
			{
				if ( this.groupSettings == null )
				{
					this.groupSettings = new RibbonGroupSettings( this );
					this.groupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.groupSettings;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="GroupSettings"/> object has been created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasGroupSettings
		{
			get
			{
				return null != this.groupSettings;
			}
		}

		/// <summary>
		/// Returns true if any properties of <see cref="GroupSettings"/> should be serialized.
		/// </summary>
		/// <returns>True if any properties of <see cref="GroupSettings"/> should be serialized.</returns>
		public bool ShouldSerializeGroupSettings() 
		{
			return null != this.groupSettings && this.groupSettings.ShouldSerialize();
		}

		/// <summary>
		/// Reset's the <see cref="GroupSettings"/> reference if it was created.
		/// </summary>
		public void ResetGroupSettings()
		{
			if ( null != this.groupSettings )
				this.groupSettings.Reset();
		}
	
		#endregion //GroupSettings

		#region IsMinimized

		/// <summary>
		/// Determines whether the ribbon is in minimized state. A minimized ribbon only shows tab headers
		/// and hides tab pages.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_Ribbon_P_IsMinimized")]
		public bool IsMinimized
		{
			get
			{
				return this.isMinimized;
			}
			set
			{
				if ( this.isMinimized != value )
				{
					if ( value && null != this.ToolbarsManager && ! this.ToolbarsManager.ExitEditMode( ) )
						return;
		
					this.isMinimized = value;

					this.Metrics.Dirty( RibbonMetricsFlags.RibbonMinimizedChanged );

					// Since we want to execute the dropdown procedure on the mouse up, keep track of
					// the last item that got the mouse down and if the item gets the mouse up without
					// loosing mouse capture then execute the dropdown procedure in response to mouse up.
					// 
					this.ClearItemWithFocus( );

					if ( this.isMinimized )
					{
						if ( null != this.selectedTab )
							this.selectedTab.HideContainedControls( );

						this.ToolbarsManager.InternalSetActiveTool( null, false, true );

						this.ToolbarsManager.ToolOwnerWithCapture = null;

						this.InitializeTabManagerSelectedTab( null, true );
					}
					else 
					{
						// If the dropdown is visible, close it.
						if ( this.HasTabMenuAgent && this.TabMenuAgent.IsOpen )
							this.TabMenuAgent.CloseDropDown( false );

						if ( this.TabManager.SelectedTabItem != this.selectedTab )
							this.InitializeTabManagerSelectedTab( this.selectedTab, true );
					}

					this.NotifyPropChange( PropertyIds.IsMinimized );
				}
			}
		}

		/// <summary>
		/// Returns true if the IsMinimized property should be serialized.
		/// We don't serialize if it has been set to false.
		/// </summary>
		protected bool ShouldSerializeIsMinimized()
		{
			return this.isMinimized && ( ! this.IsDesignMode 
				|| null == this.ToolbarsManager || ! this.ToolbarsManager.EnforceOffice2007Resolution );
		}

		/// <summary>
		/// Resets the IsMinimized property
		/// </summary>
		public void ResetIsMinimized()
		{
			this.IsMinimized = DefaultIsMinimized;
		}

		#endregion //IsMinimized

		#region NonInheritedContextualTabGroups

		/// <summary>
		/// Returns the NonInherited collection of the contextual tab groups.
		/// </summary>
		/// <remarks>
		/// A ContextualTabGroup contains the RibbonTabs that specify the criteria for when the group
		/// is visible, as a whole.
		/// </remarks>		
		[EditorBrowsable(EditorBrowsableState.Never)]		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		public NonInheritedContextualTabGroups NonInheritedContextualTabGroups
		{
			get
			{
				if ( null == this.nonInheritedContextualTabGroups )
					this.nonInheritedContextualTabGroups = new NonInheritedContextualTabGroups( this.ContextualTabGroups );

				return this.nonInheritedContextualTabGroups;
			}
		}

		/// <summary>
		/// Returns true if there are any contextual tab groups.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeNonInheritedContextualTabGroups() 
		{
			return ShouldSerializeTabs( ) && this.NonInheritedContextualTabGroups.Count > 0;
		}

		/// <summary>
		/// ResetProperty methods
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNonInheritedContextualTabGroups() 
		{
			this.NonInheritedContextualTabGroups.Clear( );
		}
		
		#endregion //NonInheritedContextualTabGroups

		#region NonInheritedRibbonTabs

		/// <summary>
		/// Returns the NonInherited collection of <see cref="RibbonTab "/>s on this ribbon.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		public NonInheritedRibbonTabs NonInheritedRibbonTabs
		{
			get
			{
				if ( null == this.nonInheritedRibbonTabs )
					this.nonInheritedRibbonTabs = new NonInheritedRibbonTabs( this.Tabs );

				return this.nonInheritedRibbonTabs;
			}
		}

		/// <summary>
		/// Returns true if any tab has been has been added.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeNonInheritedRibbonTabs() 
		{
			return ShouldSerializeTabs( ) && this.NonInheritedRibbonTabs.Count > 0;
		}

		/// <summary>
		/// ResetProperty methods
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNonInheritedRibbonTabs() 
		{
			this.NonInheritedRibbonTabs.Clear( );
		}

		#endregion //NonInheritedRibbonTabs
	}
	#endregion // Ribbon
}
