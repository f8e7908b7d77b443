namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Text;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.Runtime.Serialization;
	using System.Reflection;
	using System.Security.Permissions;

	using Infragistics.Shared.Serialization;
	using Infragistics.Win.Pager;
	using Infragistics.Shared;
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// Represents an UltraTaskPaneToolbar
	/// </summary>
	[Serializable()]
	[TypeConverter( typeof( UltraTaskPaneToolbar.TaskPaneToolbarConverter ) )]
	public class UltraTaskPaneToolbar : UltraToolbar, IToolsCollectionOwner, IDeserializationCallback
	{
		#region Private Const Members

		internal const int SplitterExtent = 3;		

		private const int DockedContentExtentDefault = 125;
		private const int DockedContentExtentMinMaxDefault = 0;		

		private const bool AllowResizeDefault = true;
		
		private const int MaxHorizontalDockedMenuWidth = 200;

		private const int CachedValueIsNotSet = 0;

		internal const int PreContentAreaPaddingY = 1;

		internal const int PreNavigationButtonPadding = 3;
		internal const int PostNavigationButtonPadding = 5;

		internal const int PreNavigationSeparatorSpacing = 3;
		internal const int PostNavigationSeparatorSpacing = 3;

		internal const int NavigationSeparatorWidth = 2;

		internal const int PreNavigationToolSpacing = 2;

		#endregion //Private Const Members

		#region Private Member Vars

		private AppearanceHolder activeCaptionAppearanceHolder;
		private AppearanceHolder appearanceHolder;
		private AppearanceHolder hotTrackScrollButtonAppearanceHolder;
		private AppearanceHolder navigationButtonAreaAppearanceHolder;
		private AppearanceHolder scrollButtonAppearanceHolder;

		private int dockedContentExtent = DockedContentExtentDefault;
		private int dockedContentExtentMin;

		// Since Size is a struct, we are going to use this cached static instance here so that
		// we don't have to allocate a new Size everytime.
		// 
		private static readonly Size FloatingContentSizeDefault = Size.Empty;
		private Size floatingContentSize = FloatingContentSizeDefault;
		private Size floatingContentSizeMin = FloatingContentSizeDefault;
		private Size floatingContentSizeMax = FloatingContentSizeDefault;
		private int dockedContentExtentMax;
		private ToolBase homeTaskPaneTool;
		private ToolBase selectedTaskPaneTool;
		private NavigationButtonStyle navigationButtonStyle = NavigationButtonStyle.Default;
		
		
		private bool allowResize = AllowResizeDefault;
		private TaskPaneToolbarMenuTool navigationMenuTool;
		private TaskPaneToolbarLabelTool navigationLabelTool;

		private DefaultableBoolean allowNavigationViaMenu = DefaultableBoolean.Default;
		
		private DefaultableBoolean showHomeButton = DefaultableBoolean.Default;
		
		private bool wasEnterInvokedForContentControl;

		private UltraToolbar headerToolbar;

		private ToolbarCloseButtonTool closeButtonTool;

		private TaskPaneNavigationTool navigateHomeTool;
		private TaskPaneNavigationTool navigatePreviousTool;
		private TaskPaneNavigationTool navigateNextTool;		

		PagerInfo pagerInfo;


		private int cachedMinimumHeaderWidth = CachedValueIsNotSet;
		private int cachedHeaderHeight = CachedValueIsNotSet;

		private HistoryList history;

		// Temporary variables to store the selected and home tasks pane tools 
		// to be used during serialization.
		// 
		private string selectedTaskPaneToolKey;
		private string homeTaskPaneToolKey;

		// Temp serialized menu settings object.
		// 
		private MenuSettings serializedMenuSettings;

		// We need to snapshot and restore histories for MDI merging.
		//
		private HistoryList snapShotMdiMergedHistoryList;
		private HistoryList snapShotNonMdiMergeHistoryList;

		private TaskPaneToolResizeMode toolResizeMode = TaskPaneToolResizeMode.Default;

		#endregion //Private Member Vars

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraTaskPaneToolbar"/>
		/// </summary>
		/// <param name="key">Key of the new UltraTaskPaneToolbar object</param>
		public UltraTaskPaneToolbar(string key)
			: base(key)
		{
		}

		#endregion //Constructor

		#region Protected Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraTaskPaneToolbar"/>
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/></param>
		/// <param name="context"><see cref="StreamingContext"/></param>
		protected UltraTaskPaneToolbar(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			SerializationInfoEnumerator e = info.GetEnumerator();

			while(e.MoveNext())
			{
				SerializationEntry entry = e.Current;
				switch ( entry.Name )
				{
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;						

					case "NavigationButtonAreaAppearance":
						this.navigationButtonAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;						

					case "ActiveCaptionAppearance":
						this.activeCaptionAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;												

					case "ScrollButtonAppearance":
						this.scrollButtonAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;						

					case "HotTrackScrollButtonAppearance":
						this.hotTrackScrollButtonAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null ); 
						break;						

					case "AllowResize":
						this.allowResize = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.allowResize );
						break;

					case "AllowNavigationViaMenu":
						this.allowNavigationViaMenu = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowNavigationViaMenu );
						break;

					case "DockedContentExtent":
						this.dockedContentExtent= (int)Utils.DeserializeProperty( entry, typeof( int ), this.dockedContentExtent);
						break;
														
					case "DockedContentExtentMin":
						this.dockedContentExtentMin= (int)Utils.DeserializeProperty( entry, typeof( int ), this.dockedContentExtentMin);
						break;
						
					case "DockedContentExtentMax":
						this.dockedContentExtentMax= (int)Utils.DeserializeProperty( entry, typeof( int ), this.dockedContentExtentMax);
						break;

					case "FloatingContentSize":
						this.floatingContentSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), this.floatingContentSize );
						break;

					case "FloatingContentSizeMin":
						this.floatingContentSizeMin = (Size)Utils.DeserializeProperty( entry, typeof( Size ), this.floatingContentSizeMin );
						break;

					case "FloatingContentSizeMax":
						this.floatingContentSizeMax = (Size)Utils.DeserializeProperty( entry, typeof( Size ), this.floatingContentSizeMax );
						break;
						
					// Set these as temporary variables so that we could set the actual properties
					// once we know the collection of tools on the toolbar and the containing workspace.
					// 
					case "HomeTaskPaneToolKey":
						this.homeTaskPaneToolKey = (string)Utils.DeserializeProperty( entry, typeof( string ), this.homeTaskPaneToolKey );
						break;

					case "SelectedTaskPaneToolKey":
						this.selectedTaskPaneToolKey = (string)Utils.DeserializeProperty( entry, typeof( string ), this.selectedTaskPaneToolKey );
						break;

					case "NavigationButtonStyle":
						this.navigationButtonStyle = (NavigationButtonStyle)Utils.DeserializeProperty( entry, typeof( NavigationButtonStyle ), this.navigationButtonStyle );
						break;

					// Deserialize this into a temporary variable as ResetTools will remove all sub objects.
					// 
					case "NavigationMenuSettings":
						this.serializedMenuSettings = (MenuSettings)Utils.DeserializeProperty( entry, typeof( MenuSettings ), this.serializedMenuSettings );
						break;

					case "ShowHomeButton":
						this.showHomeButton = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.showHomeButton );
						break;

					case "ToolResizeMode":
						this.toolResizeMode = (TaskPaneToolResizeMode)Utils.DeserializeProperty( entry, typeof(TaskPaneToolResizeMode), this.toolResizeMode);
						break;

					case "MdiMergedHistoryList":
						this.snapShotMdiMergedHistoryList = (HistoryList)Utils.DeserializeProperty( entry, typeof( HistoryList ), this.snapShotMdiMergedHistoryList );
						break;
					case "HistoryList":
						this.history = (HistoryList)Utils.DeserializeProperty(entry, typeof(HistoryList), this.history);
						break;
					default:
						{
							Debug.Fail( "Invalid entry in UltraTaskPaneToolbar: " + entry.Name );
							break;
						}
				}
			}
		}
		#endregion //Protected Constructor

		#region Properties

		#region Public Browsable Properties


		/// <summary>
		/// Returns or sets the appearance for task pane displayed in the control
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
					this.CreateAppearanceHolder( ref this.appearanceHolder );

				return this.appearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.appearanceHolder, value );
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}
		
		/// <summary>
		/// Indicates whether an instance of the <see cref="AppearanceBase"/> class is assigned to the <see cref="UltraTaskPaneToolbar.Appearance"/> property.
		/// </summary>
		/// <value>true if a the Appearance is assigned, otherwise false.</value>
		[ Browsable( false ) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns a value indicating whether the control's Appearance property needs to be serialized.
		/// </summary>
		/// <returns>true if the appearance needs to be serialized; otherwise, false.</returns>
		protected bool ShouldSerializeAppearance()
		{
			return null != this.appearanceHolder && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Restores the Appearance to its default state and causes deletion of the appearance object.
		/// </summary>
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Returns or sets the appearance for navigation button area of the task pane toolbar
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_NavigationButtonAreaAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase NavigationButtonAreaAppearance
		{
			get
			{
				if (null == this.navigationButtonAreaAppearanceHolder)
					this.CreateAppearanceHolder(ref this.navigationButtonAreaAppearanceHolder);

				return this.navigationButtonAreaAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder(ref this.navigationButtonAreaAppearanceHolder, value);
				this.NotifyPropChange(PropertyIds.NavigationButtonAreaAppearance);
			}
		}

		/// <summary>
		/// Indicates whether an instance of the <see cref="AppearanceBase"/> class is assigned to the <see cref="UltraTaskPaneToolbar.NavigationButtonAreaAppearance"/> property.
		/// </summary>
		/// <value>true if a the Appearance is assigned, otherwise false.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNavigationButtonAreaAppearance
		{
			get { return null != this.navigationButtonAreaAppearanceHolder && this.navigationButtonAreaAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns a value indicating whether the control's NavigationButtonAreaAppearance property needs to be serialized.
		/// </summary>
		/// <returns>true if the appearance needs to be serialized; otherwise, false.</returns>
		protected bool ShouldSerializeNavigationButtonAreaAppearance()
		{
			return null != this.navigationButtonAreaAppearanceHolder && this.navigationButtonAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Restores the NavigationButtonAreaAppearance to its default state and causes deletion of the appearance object.
		/// </summary>
		public void ResetNavigationButtonAreaAppearance()
		{
			if (this.HasNavigationButtonAreaAppearance)
			{
				this.navigationButtonAreaAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.NavigationButtonAreaAppearance);
			}
		}

		/// <summary>
		/// Returns or sets the appearance for active caption of the task pane toolbar
		/// </summary>
		[DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_ActiveCaptionAppearance")]
		public AppearanceBase ActiveCaptionAppearance
		{
			get
			{
				if ( null == this.activeCaptionAppearanceHolder )
					this.CreateAppearanceHolder( ref this.activeCaptionAppearanceHolder );

				return this.activeCaptionAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.activeCaptionAppearanceHolder, value );
				this.NotifyPropChange( PropertyIds.ActiveCaptionAppearance );
			}
		}

		/// <summary>
		/// Indicates whether an instance of the <see cref="AppearanceBase"/> class is assigned to the <see cref="UltraTaskPaneToolbar.ActiveCaptionAppearance"/> property.
		/// </summary>
		/// <value>true if a the Appearance is assigned, otherwise false.</value>
		[DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden ),
		Browsable( false )]
		public bool HasActiveCaptionAppearance
		{
			get { return null != this.activeCaptionAppearanceHolder && this.activeCaptionAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns a value indicating whether the control's ActiveCaptionAppearance property needs to be serialized.
		/// </summary>
		/// <returns>true if the appearance needs to be serialized; otherwise, false.</returns>
		protected bool ShouldSerializeActiveCaptionAppearance()
		{
			return null != this.activeCaptionAppearanceHolder && this.activeCaptionAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Restores the ActiveCaptionAppearance to its default state and causes deletion of the appearance object.
		/// </summary>
		public void ResetActiveCaptionAppearance()
		{
			if ( this.HasActiveCaptionAppearance )
			{
				this.activeCaptionAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.ActiveCaptionAppearance );
			}
		}

		/// <summary>
		/// Returns or sets the appearance for scroll buttons in the task pane toolbars
		/// </summary>
		[DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_ScrollButtonAppearance")]
		public AppearanceBase ScrollButtonAppearance
		{
			get
			{
				if ( null == this.scrollButtonAppearanceHolder )
					this.CreateAppearanceHolder( ref this.scrollButtonAppearanceHolder );

				return this.scrollButtonAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.scrollButtonAppearanceHolder, value );
				this.NotifyPropChange( PropertyIds.ScrollButtonAppearance );
			}
		}

		/// <summary>
		/// Indicates whether an instance of the <see cref="AppearanceBase"/> class is assigned to the <see cref="UltraTaskPaneToolbar.ScrollButtonAppearance"/> property.
		/// </summary>
		/// <value>true if a the Appearance is assigned, otherwise false.</value>
		[DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden ),
		Browsable( false )]
		public bool HasScrollButtonAppearance
		{
			get { return null != this.scrollButtonAppearanceHolder && this.scrollButtonAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns a value indicating whether the control's ScrollButtonAppearance property needs to be serialized.
		/// </summary>
		/// <returns>true if the appearance needs to be serialized; otherwise, false.</returns>
		protected bool ShouldSerializeScrollButtonAppearance()
		{
			return null != this.scrollButtonAppearanceHolder && this.scrollButtonAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Restores the ScrollButtonAppearance to its default state and causes deletion of the appearance object.
		/// </summary>
		public void ResetScrollButtonAppearance()
		{
			if ( this.HasScrollButtonAppearance )
			{
				this.scrollButtonAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.ScrollButtonAppearance );
			}
		}

		/// <summary>
		/// Returns or sets the appearance for spin area hot tracked scroll button in the task pane toolbars
		/// </summary>
		[DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_HotTrackScrollButtonAppearance")]
		public AppearanceBase HotTrackScrollButtonAppearance
		{
			get
			{
				if ( null == this.hotTrackScrollButtonAppearanceHolder )
					this.CreateAppearanceHolder( ref this.hotTrackScrollButtonAppearanceHolder );

				return this.hotTrackScrollButtonAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.hotTrackScrollButtonAppearanceHolder, value );
				this.NotifyPropChange( PropertyIds.HotTrackScrollButtonAppearance );
			}
		}

		/// <summary>
		/// Indicates whether an instance of the <see cref="AppearanceBase"/> class is assigned to the <see cref="UltraTaskPaneToolbar.HotTrackScrollButtonAppearance"/> property.
		/// </summary>
		/// <value>true if a the Appearance is assigned, otherwise false.</value>
		[DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden ),
		Browsable( false )]
		public bool HasHotTrackScrollButtonAppearance
		{
			get { return null != this.hotTrackScrollButtonAppearanceHolder && this.hotTrackScrollButtonAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns a value indicating whether the control's HotTrackScrollButtonAppearance property needs to be serialized.
		/// </summary>
		/// <returns>true if the appearance needs to be serialized; otherwise, false.</returns>
		protected bool ShouldSerializeHotTrackScrollButtonAppearance()
		{
			return null != this.hotTrackScrollButtonAppearanceHolder && this.hotTrackScrollButtonAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Restores the HotTrackScrollButtonAppearance to its default state and causes deletion of the appearance object.
		/// </summary>
		public void ResetHotTrackScrollButtonAppearance()
		{
			if ( this.HasHotTrackScrollButtonAppearance )
			{
				this.hotTrackScrollButtonAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.HotTrackScrollButtonAppearance );
			}
		}
		

		/// <summary>
		/// Returns or sets if should allow the end user to navigate between different task panes using a drop down/menu. By default the drop down is displayed when there are two or more visible task panes. For details see <see cref="DefaultableBoolean"/>.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_AllowNavigationViaMenu")]
		public DefaultableBoolean AllowNavigationViaMenu
		{
			get
			{
				return this.allowNavigationViaMenu;
			}
			set
			{
				if (value == this.allowNavigationViaMenu)
					return;

				this.VerifyCanBeModified();

				this.allowNavigationViaMenu = value;

				this.NotifyPropChange(PropertyIds.AllowNavigationViaMenu);
			}
		}

		/// <summary>
		/// Returns whether the AllowNavigationViaMenu property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeAllowNavigationViaMenu()
		{
			return this.allowNavigationViaMenu != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the AllowNavigationViaMenu on the UltraTaskPaneToolbar to the default value of Default.
		/// </summary>
		public void ResetAllowNavigationViaMenu()
		{
			this.AllowNavigationViaMenu = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resolves the AllowNavigationViaMenu setting of the UltraTaskPaneToolbar. Read-only.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AllowNavigationViaMenuResolved
		{
			get
			{
				if (this.ToolbarsManager == null || this.ToolbarsManager.IsDesignMode)
					return true;

				switch (this.allowNavigationViaMenu)
				{
					case DefaultableBoolean.True:
						return true;

					case DefaultableBoolean.False:
						return false;

					default:
					case DefaultableBoolean.Default:
						return HasMultipleVisibleTaskPaneTools;
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the end user can resize the task pane
		/// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_AllowResize")]
		public bool AllowResize
		{
			get
			{
				return this.allowResize;
			}
			set
			{
				if ( value == this.allowResize )
					return;

				this.VerifyCanBeModified();

				this.allowResize = value;	

				this.NotifyPropChange( PropertyIds.AllowResize );
			}
		}


		/// <summary>
		/// Returns whether the AllowResize property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeAllowResize()
		{
			return AllowResizeDefault != this.allowResize;
		}

		/// <summary>
		/// Resets the AllowResize on the UltraTaskPaneToolbar to the default value of True.
		/// </summary>
		public void ResetAllowResize()
		{
			this.AllowResize = AllowResizeDefault;
		}

		internal bool AllowResizeResolved
		{
			get
			{
				bool isDesignMode = null != this.ToolbarsManager && this.ToolbarsManager.IsDesignMode;
				if ( isDesignMode )
					return !this.Inherited;

				return this.allowResize;
			}
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the currently visible docked content extent in the task pane. This specifies the width for left or Right docked toolbars and the height for top or bottom docked toolbars.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_DockedContentExtent")]
		public int DockedContentExtent
		{
			get
			{
				return this.dockedContentExtent;
			}
			set
			{
				if ( value == this.dockedContentExtent )
					return;

				this.VerifyCanBeModified();

				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "DockedContentExtentMax", value,
						string.Format( SR.GetString("LE_ArgumentOutOfRange_ValueTooLow"), "DockedContentExtentMax", 0 ) );


				this.dockedContentExtent = value;	

				this.NotifyPropChange( PropertyIds.DockedContentExtent );
			}
		}
		
		/// <summary>
		/// Returns whether the DockedContentExtent property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeDockedContentExtent()
		{
			return DockedContentExtentDefault != this.dockedContentExtent;
		}

		/// <summary>
		/// Resets the DockedContentExtent on the UltraTaskPaneToolbar to the default value of 125.
		/// </summary>
		public void ResetDockedContentExtent()
		{
			this.DockedContentExtent = DockedContentExtentDefault;
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the minimum allowable docked width for the left and right WinTaskPanes and minimum allowable docked height for the top and bottom WinTaskPanes
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_DockedContentExtentMin")]
		public int DockedContentExtentMin
		{
			get
			{
				return this.dockedContentExtentMin;
			}
			set
			{
				this.VerifyCanBeModified();

				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "DockedContentExtentMax", value,
						string.Format( SR.GetString("LE_ArgumentOutOfRange_ValueTooLow"), "DockedContentExtentMax", 0 ) );


				this.dockedContentExtentMin = value;

				this.NotifyPropChange( PropertyIds.DockedContentExtentMin );
			}
		}

		/// <summary>
		/// Returns whether the DockedContentExtentMin property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeDockedContentExtentMin()
		{
			return DockedContentExtentMinMaxDefault != this.dockedContentExtentMin;
		}

		/// <summary>
		/// Resets the DockedContentExtentMin on the UltraTaskPaneToolbar to the default value of 0.
		/// </summary>
		public void ResetDockedContentExtentMin()
		{
			this.DockedContentExtentMin = DockedContentExtentMinMaxDefault;
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the maximum allowable docked width for the left and right WinTaskPanes and maximum allowable docked height for the top and bottom WinTaskPanes
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_DockedContentExtentMax")]
		public int DockedContentExtentMax
		{
			get
			{
				return this.dockedContentExtentMax;
			}
			set
			{
				this.VerifyCanBeModified();

				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "DockedContentExtentMax", value,
						string.Format( SR.GetString("LE_ArgumentOutOfRange_ValueTooLow"), "DockedContentExtentMax", 0 ) );


				this.dockedContentExtentMax = value;

				this.NotifyPropChange( PropertyIds.DockedContentExtentMax );
			}
		}

		/// <summary>
		/// Returns whether the DockedContentExtentMax property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeDockedContentExtentMax()
		{
			return DockedContentExtentMinMaxDefault != this.dockedContentExtentMax;
		}

		/// <summary>
		/// Resets the DockedContentExtentMax on the UltraTaskPaneToolbar to the default value of 0.
		/// </summary>
		public void ResetDockedContentExtentMax()
		{
			this.DockedContentExtentMax = DockedContentExtentMinMaxDefault;
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the size  of the WinTaskPane object when floating. This is assumed to contain the WinTaskPane's embedded control.
		/// </summary>
		/// <remarks>
		/// <p  class="note"><b>Note:</b> This property is not applicable at design-time and will return empty.</p>		
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_FloatingContentSize")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Size FloatingContentSize
		{
			get
			{
				return this.floatingContentSize;
			}
			set
			{
				this.VerifyCanBeModified();

				if ( value.Width < 0 || value.Height < 0 )
					throw new ArgumentOutOfRangeException("FloatingContentSize", value,
						string.Format( SR.GetString("LE_ArgumentOutOfRange_ValueTooLow"), "FloatingContentSize", Size.Empty ) );

				// Set the value to zero because it's being overridded by the value
				// we are setting to FloatingContentSize
				//
				base.InternalSetFloatingSize( Size.Empty );

				this.floatingContentSize = value;

				this.NotifyPropChange( PropertyIds.FloatingContentSize );
			}
		}
		
		/// <summary>
		/// Returns whether the FloatingContentSize property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		/// <remarks>
		/// <p  class="note"><b>Note:</b> This property is not applicable at design-time and will return empty.</p>		
		/// </remarks>
		protected bool ShouldSerializeFloatingContentSize()
		{
			return this.floatingContentSize != FloatingContentSizeDefault;
		}

		/// <summary>
		/// Resets the FloatingContentSize on the UltraTaskPaneToolbar to the default value of 0 x 0.
		/// </summary>
		public void ResetFloatingContentSize()
		{
			this.FloatingContentSize = FloatingContentSizeDefault;
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the minimum allowable size for the WinTaskPane when floating
		/// </summary>
		[ LocalizedCategory( "LC_Behavior" ),
		LocalizedDescription("LD_UltraTaskPaneToolbar_P_FloatingContentSizeMin") ]
		public Size FloatingContentSizeMin
		{
			get
			{
				return this.floatingContentSizeMin;
			}
			set
			{
				if ( value == this.floatingContentSizeMin )
					return;

				if ( value.Width < 0 || value.Height < 0 )
					throw new ArgumentOutOfRangeException( "FloatingContentSizeMin", value,
						string.Format( SR.GetString("LE_ArgumentOutOfRange_ValueTooLow"), "FloatingContentSizeMin", Size.Empty ) );


				this.floatingContentSizeMin = value;

				this.NotifyPropChange( PropertyIds.FloatingContentSizeMin );
			}
		}
		
		/// <summary>
		/// Returns whether the FloatingContentSizeMin property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeFloatingContentSizeMin()
		{
			return FloatingContentSizeDefault != this.floatingContentSizeMin;
		}

		/// <summary>
		/// Resets the FloatingContentSizeMin on the UltraTaskPaneToolbar to the default value of 0 x 0.
		/// </summary>
		public void ResetFloatingContentSizeMin()
		{
			this.FloatingContentSizeMin = FloatingContentSizeDefault;
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the maximum allowable size for the WinTaskPane when floating
		/// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_FloatingContentSizeMax")]
		public Size FloatingContentSizeMax
		{
			get
			{
				return this.floatingContentSizeMax;
			}
			set
			{
				if ( value == this.floatingContentSizeMax )
					return;

				if ( value.Width < 0 || value.Height < 0 )
					throw new ArgumentOutOfRangeException( "FloatingContentSizeMax", value,
						string.Format( SR.GetString("LE_ArgumentOutOfRange_ValueTooLow"), "FloatingContentSizeMax", Size.Empty ) );


				this.floatingContentSizeMax = value;

				this.NotifyPropChange( PropertyIds.FloatingContentSizeMax );
			}
		}

		/// <summary>
		/// Returns whether the FloatingContentSizeMax property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeFloatingContentSizeMax()
		{
			return FloatingContentSizeDefault != this.floatingContentSizeMax;

		}

		/// <summary>
		/// Resets the FloatingContentSizeMax on the UltraTaskPaneToolbar to the default value of 0 x 0.
		/// </summary>
		public void ResetFloatingContentSizeMax()
		{
			this.FloatingContentSizeMax = FloatingContentSizeDefault;
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Returns the WinTaskPane or WinUltraWinTaskPaneCollection that represents the WinTaskPanes currently visible
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_HomeTaskPaneTool")]
		[TypeConverter( typeof( TaskPaneToolPropertyTypeConverter ) )]
		[Editor( typeof( TaskPaneToolPropertyUITypeEditor ), typeof( UITypeEditor ) )]
		public ToolBase HomeTaskPaneTool
		{
			get
			{
				return this.homeTaskPaneTool;
			}
			set
			{
				if ( value == this.homeTaskPaneTool )
					return;

				// For MDI merging purposes we may have to consider underlying tools. When merging task panes the mdi child task
				// pane tool will be the underlying tool.
				// 
				if ( null != value && ! ( value is TaskPaneTool ) && ! ( value.UnderlyingTool is TaskPaneTool ) )
				{
					if ( ! ( value is MdiMergePlaceholderTool ) || value.UnderlyingTool != null )
						throw new ArgumentException( SR.GetString("LE_V2_Exception_125", "HomeTaskPaneTool") );
				}

				// Make sure that the tool exists in the toolbar's tool collection.
				if ( value != null )
				{
					int index = Tools.IndexOf( value.Key );
					if ( index < 0 && null != this.ToolbarsManager )
						throw new ArgumentException( SR.GetString("LE_V2_Exception_126") );

					value = Tools[index];
				}

				// Set the home task pane tool before calling VerifyNavigateButtonState. 



				this.homeTaskPaneTool = value;

				this.homeTaskPaneToolKey = null;

				this.VerifyNavigateButtonState( );



				this.NotifyPropChange( PropertyIds.HomeTaskPaneTool );
			}
		}

		/// <summary>
		/// Returns whether the HomeTaskPaneTool property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeHomeTaskPaneTool()
		{
			return null != this.HomeTaskPaneTool;
		}

		/// <summary>
		/// Loads/Saves the key for HomeTaskPaneTool. It's essentially a proxy around the 
		/// HomeTaskPaneTool property. The serialization engine need this to serialize the
		/// HomeTaskPaneTool so it can be re-assosiated with the new instance of the task
		/// pane tool when serialiation is being undone when the control gets undone
		/// and re-initialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
		[DefaultValue( null )]
		public string HomeTaskPaneToolKey
		{
			get	
			{
				if ( null != this.homeTaskPaneTool )
					return this.homeTaskPaneTool.Key;

				return this.homeTaskPaneToolKey; 
			}
			set
			{ 
				this.homeTaskPaneToolKey = value;
				this.InitializeSerializedToolsFromKey( );
			}
		}


		/// <summary>
		/// Indicates whether the task pane is currently active
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> This property is not applicable at design-time and will return false.</p>
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool IsActive
		{
			get
			{
				if ( null == this.ToolbarsManager )
					return false;

				return this.ToolbarsManager.IsTaskPaneToolbarActive( this );
			}
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the style of navigation buttons in the caption area.
		/// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_NavigationButtonStyle")]
		public NavigationButtonStyle NavigationButtonStyle
		{
			get
			{
				return this.navigationButtonStyle;
			}
			set
			{
				if ( this.navigationButtonStyle == value )
					return;

				if ( ! Enum.IsDefined( typeof( NavigationButtonStyle ), value ) )
					throw new InvalidEnumArgumentException( "NavigationButtonStyle", (int)value, typeof( NavigationButtonStyle ) );

				this.navigationButtonStyle = value;

				this.VerifyNavigateButtonState( );

				this.NotifyPropChange( PropertyIds.NavigationButtonStyle );
			}
		}

		/// <summary>
		/// Returns the resovled navigation button style
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public NavigationButtonStyle NavigationButtonStyleResolved
		{
			get
			{
				if ( this.navigationButtonStyle != NavigationButtonStyle.Default )
					return this.navigationButtonStyle;

				if ( null != this.ToolbarsManager && ! this.ToolbarsManager.IsDesignMode
					&& ! this.HasMultipleVisibleTaskPaneTools )
				{
					return NavigationButtonStyle.None;
				}

				return NavigationButtonStyle.History;
			}
		}

		/// <summary>
		/// Returns whether the NavigationButtonStyle property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeNavigationButtonStyle()
		{
			return this.NavigationButtonStyle != NavigationButtonStyle.Default;
		}

		/// <summary>
		/// Resets the NavigationButtonStyle on the UltraTaskPaneToolbar to the default value of Default.
		/// </summary>
		public void ResetNavigationButtonStyle()
		{
			this.NavigationButtonStyle = NavigationButtonStyle.Default;
		}

		/// <summary>
		/// Returns the settings of the navigation menu.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_NavigationMenuSettings")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public MenuSettings NavigationMenuSettings
		{
			get
			{
				return this.NavigationMenuTool.Settings;
			}
		}

		/// <summary>
		/// Determines whether the NavigationMenuSettings property should be persisted. 
		/// </summary>
		/// <returns>True if the property value should be persisted.</returns>
		protected bool ShouldSerializeNavigationMenuSettings()
		{
			return null != this.navigationMenuTool
				&& this.navigationMenuTool.ShouldSerializeSettings();
		}

		/// <summary>
		/// Called by the designer to reset the property.
		/// </summary>
		public void ResetNavigationMenuSettings()
		{
			if ( null != this.navigationMenuTool )
				this.navigationMenuTool.ResetSettings();
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the scroll position.
		/// </summary>
		/// <remarks>
		/// <p  class="note"><b>Note:</b> This property is not applicable at design-time and will return 0.</p>		
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int ScrollPosition
		{
			get
			{
				if ( null == this.pagerInfo )
					return 0;

				return this.PagerInfo.Position;
			}
			set
			{
				if ( this.PagerInfo.Position == value )
					return;

				this.PagerInfo.Position = value;

				if ( null != this.ToolbarsManager )
				{
					UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetToolbarDockArea( this );
					dockArea.DirtyChildElements( );
				}
			}
		}

		/// <summary>
		/// Gets the minimum scroll position.
		/// </summary>
		/// <remarks>
		/// <p  class="note"><b>Note:</b> This property is not applicable at design-time and will return 0.</p>		
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int ScrollPositionMinimum
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Gets the maximum scroll position.
		/// </summary>
		/// <remarks>
		/// <p  class="note"><b>Note:</b> This property is not applicable at design-time and will return 0.</p>		
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int ScrollPositionMaximum
		{
			get
			{
				return this.PagerInfo.MaximumScrollPosition;
			}
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the WinTaskPane that represents the WinTaskPanes active WinTaskPaneCollection
		/// </summary>
		/// <remarks>
		/// <p  class="note"><b>Note:</b> This property is not applicable at design-time and will return null.</p>		
		/// </remarks>
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_SelectedTaskPaneTool")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[TypeConverter( typeof( TaskPaneToolPropertyTypeConverter ) )]
		[Editor( typeof( TaskPaneToolPropertyUITypeEditor ), typeof( UITypeEditor ) )]
		public ToolBase SelectedTaskPaneTool
		{
			get
			{
				return this.selectedTaskPaneTool;
			}
			set
			{
				this.SetSelectedTaskPaneTool( value, true );
			}
		}

		/// <summary>
		/// Returns whether the SelectedTaskPaneTool property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeSelectedTaskPaneTool()
		{
			return null != this.SelectedTaskPaneTool;
		}

		/// <summary>
		/// Loads/Saves the key for SelectedTaskPaneTool. It's essentially a proxy around the 
		/// SelectedTaskPaneTool property. The serialization engine need this to serialize the
		/// SelectedTaskPaneTool so it can be re-assosiated with the new instance of the task
		/// pane tool when serialiation is being undone when the control gets undone
		/// and re-initialized.
		/// </summary>
		[DefaultValue( null )]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public string SelectedTaskPaneToolKey
		{
			get
			{
				if ( null != this.selectedTaskPaneTool )
					return this.selectedTaskPaneTool.Key;

				return this.selectedTaskPaneToolKey;
			}
			set
			{
				this.selectedTaskPaneToolKey = value;
				this.InitializeSerializedToolsFromKey( );
			}
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Returns or sets if the home button should be displayed in the task pane toolbar.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_ShowHomeButton")]
		public DefaultableBoolean ShowHomeButton
		{
			get
			{
				return this.showHomeButton;
			}
			set
			{
				if ( this.showHomeButton == value )
					return;

				this.VerifyCanBeModified();

				if ( ! Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException( "ShowHomeButton", (int)value, typeof( DefaultableBoolean ) );

				this.showHomeButton = value;	

				this.NotifyPropChange( PropertyIds.ShowHomeButton );
			}
		}
		
		/// <summary>
		/// Returns whether the ShowHomeButton property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeShowHomeButton()
		{
			return ShowHomeButton != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the ShowHomeButton on the UltraTaskPaneToolbar to the default value of Default.
		/// </summary>
		public void ResetShowHomeButton()
		{
			this.ShowHomeButton = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns the resolved showhomebutton value
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool ShowHomeButtonResolved
		{
			get
			{
				if ( this.showHomeButton == DefaultableBoolean.True )
					return true;

				if ( this.showHomeButton == DefaultableBoolean.False )
					return false;

				if ( null == this.ToolbarsManager )
					return false;

				if ( ! this.ToolbarsManager.IsDesignMode
					&& this.HasMultipleVisibleTaskPaneTools == false )
				{
					return false;
				}

				ToolbarStyle style = this.ToolbarsManager.StyleResolved;

				if ( ToolbarStyle.Office2000 == style ||
					ToolbarStyle.OfficeXP == style )
				{
					return false;
				}

				return true;
			}
		}
		
		/// <summary>
		/// Returns or sets the mode that controls how tool's being displayed in the task pane are sized.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraToolbarsManager.TaskPaneToolResize"/>
		/// </remarks>
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_ToolResizeMode")]
		public TaskPaneToolResizeMode ToolResizeMode
		{
			get
			{
				return this.toolResizeMode;
			}
			set
			{
				if ( this.toolResizeMode == value )
					return;

				this.VerifyCanBeModified();

				if ( ! Enum.IsDefined( typeof( TaskPaneToolResizeMode ), value ) )
					throw new InvalidEnumArgumentException("ToolResizeMode", (int)value, typeof( TaskPaneToolResizeMode ));


				this.toolResizeMode = value;

				this.NotifyPropChange( PropertyIds.ToolResizeMode );
			}
		}
		
		/// <summary>
		/// Returns whether the ToolResizeMode property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		internal protected bool ShouldSerializeToolResizeMode()
		{
			return this.ToolResizeMode != TaskPaneToolResizeMode.Default;
		}

		/// <summary>
		/// Resets the ToolResizeMode on the UltraTaskPaneToolbar to the default value of Default.
		/// </summary>
		public void ResetToolResizeMode()
		{
			this.ToolResizeMode = TaskPaneToolResizeMode.Default;
		}
		#endregion Public Browsable Properties

		#region Internal Properties

		internal ToolbarCloseButtonTool CloseButtonTool
		{
			get
			{
				if ( null == this.closeButtonTool )
					this.closeButtonTool = new ToolbarCloseButtonTool( this );

				return this.closeButtonTool;
			}
		}

		internal bool WasEnterInvokedForContentControl
		{
			get { return this.wasEnterInvokedForContentControl; }
		}

		
		internal string HeaderMenuCaption
		{
			get { return this.ShowHeaderLabelInToolbar ? null : this.SelectedToolHeaderCaption; }
		}

		internal string HeaderLabelCaption
		{
			get
			{
				if (!this.ShowHeaderLabelInToolbar)
					return null;

				if (null != this.ToolbarsManager && this.ToolbarsManager.IsDesignMode
					&& this.Tools.Count == 0)
				{
					return SR.GetString("NewToolPlaceHolderCaption");
				}

				return this.SelectedToolHeaderCaption; 
			}
		}

		internal static string HeaderMenuToolToolTipText
		{
			get { return SR.GetString("TaskPaneNavigationMenuToolTip"); }	
		}

		internal UltraToolbar HeaderToolbar
		{
			get
			{
				if (null == this.headerToolbar)
				{
					this.headerToolbar = new UltraToolbar(this);
					this.headerToolbar.InternalSetToolbarSettings(this.Settings);
				}

				return this.headerToolbar;
			}
		}

		internal int HeaderToolbarHeight
		{
			get
			{
				if ( 0 != this.cachedHeaderHeight )
					return this.cachedHeaderHeight;

				int height = this.HeaderToolbar.Height;

                if ( null != this.ToolbarsManager && null != this.ToolbarsManager.MSColors )
                    height = Math.Max( 25, height );
                
                return height;
			}
		}

		internal int HeaderAreaHeight
		{
			get
			{
				int height = this.HeaderToolbarHeight + PreContentAreaPaddingY;

				if (this.ShowNavigationArea)
					height += this.NavigationAreaHeight;

				return height;
			}
		}

		internal int InternalDockedContentExtent
		{
			get { return this.dockedContentExtent; }
		}

		internal int NavigationAreaHeight
		{
			get { return this.NavigateHomeTool.MinimumSize.Height; }
		}

		internal int NavigationAreaWidth
		{
			get
			{
				int width = 0;

				if (this.ShowNextPreviousButtons)
				{
					width += PreNavigationToolSpacing + this.NavigatePreviousTool.CalculateLogicalSizeOfToolInstanceHelper().Width;

                    if (this.NavigateNextTool.IsFirstInGroupResolved)
					    width += PreNavigationSeparatorSpacing + NavigationSeparatorWidth + PostNavigationSeparatorSpacing;

					width += PreNavigationToolSpacing + this.NavigateNextTool.CalculateLogicalSizeOfToolInstanceHelper().Width;
				}

				if (this.ShowHomeButtonResolved)
				{
                    if (width != 0 && this.NavigateHomeTool.IsFirstInGroupResolved)
					    width += PreNavigationSeparatorSpacing + NavigationSeparatorWidth + PostNavigationSeparatorSpacing;

					width += PreNavigationToolSpacing + this.NavigateHomeTool.CalculateLogicalSizeOfToolInstanceHelper().Width;
				}

				width += PreNavigationButtonPadding + PostNavigationButtonPadding;

				return width;
			}
		}

		internal TaskPaneNavigationTool NavigateHomeTool
		{
			get
			{
				if ( null == this.navigateHomeTool )
				{
					this.navigateHomeTool = new TaskPaneNavigationTool( this, TaskPaneNavigationToolType.Home );
					this.navigateHomeTool.InstanceProps.IsFirstInGroup = true;
					this.navigateHomeTool.SharedProps.Enabled = CanNavigateToHomeTool;
				}

				return this.navigateHomeTool;
			}
		}

		internal TaskPaneNavigationTool NavigatePreviousTool
		{
			get
			{
				if ( null == this.navigatePreviousTool )
				{
					this.navigatePreviousTool = new TaskPaneNavigationTool( this, TaskPaneNavigationToolType.Back );
					this.navigatePreviousTool.InstanceProps.IsFirstInGroup = true;
					this.navigatePreviousTool.SharedProps.Enabled = this.History.CanMoveBack;
				}

				return this.navigatePreviousTool;
			}
		}

		internal TaskPaneNavigationTool NavigateNextTool
		{
			get
			{
				 if ( null == this.navigateNextTool )
				 {
					 this.navigateNextTool = new TaskPaneNavigationTool( this, TaskPaneNavigationToolType.Forward );
					 this.navigateNextTool.InstanceProps.IsFirstInGroup = true;
					 this.navigateNextTool.SharedProps.Enabled = this.History.CanMoveForward;
				 }

				 if(null != this.ToolbarsManager)
                 {
                     if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 ||
                          this.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP )
                     {
                         this.navigateNextTool.InstanceProps.IsFirstInGroup = false;
                     }
                     else
                        this.navigateNextTool.InstanceProps.IsFirstInGroup = true;
                 }

                 return this.navigateNextTool;
			}
		}

		internal TaskPaneToolbarLabelTool NavigationLabelTool
		{
			get
			{
				if ( null == this.navigationLabelTool )
				{
					this.navigationLabelTool = new TaskPaneToolbarLabelTool( this );
					this.navigationLabelTool.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.navigationLabelTool.SharedProps.Spring = true;
				}

				return this.navigationLabelTool;
			}
		}

		internal TaskPaneToolbarMenuTool NavigationMenuTool
		{
			get
			{
				if ( null == this.navigationMenuTool )
				{
					this.navigationMenuTool = new TaskPaneToolbarMenuTool( this );
					this.navigationMenuTool.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.navigationMenuTool.SharedProps.Spring = true;

					switch ( this.DockedPosition )
					{
						case DockedPosition.Bottom:
						case DockedPosition.Top:
							this.navigationMenuTool.SharedProps.MaxWidth = MaxHorizontalDockedMenuWidth;
							break;
					}

					this.navigationMenuTool.InstanceProps.IsFirstInGroup = true;

					// Initialize menu settings.
					//
					this.navigationMenuTool.InternalSetTools( this.Tools );
				}

				return this.navigationMenuTool;
			}
		}

		internal int MaximumDockedExtent
		{
			get
			{
				if ( 0 == this.dockedContentExtentMax )
					return Int32.MaxValue;

				int totalExtent = 0;

				switch ( this.DockedPosition	)
				{						
					case DockedPosition.Top:
					case DockedPosition.Bottom:
					{
						totalExtent += this.HeaderToolbarHeight;

						break;
					}
				}
		
				// ... and the resize bar. Don't include extra pixels with sizebars since we want the two
				// to be at the same relative location
				//
				if ( this.AllowResize )
					totalExtent += SplitterExtent;


				totalExtent += this.dockedContentExtentMax;
		
				return totalExtent;
			}
		}

		internal int MinimumDockedExtent
		{
			get
			{
				int minimumExtent = this.dockedContentExtentMin;

				switch ( this.DockedPosition )
				{					
					case DockedPosition.Top:
					case DockedPosition.Bottom:
					{						
						minimumExtent += this.HeaderToolbarHeight;

						break;
					}

					case DockedPosition.Left:
					case DockedPosition.Right:
					{
						minimumExtent = Math.Max(minimumExtent, this.MinimumHeaderToolbarWidth);

						if (this.ShowNavigationArea)
						{
							minimumExtent = Math.Max(minimumExtent, this.NavigationAreaWidth);
						}
						break;
					}
				}
		
				// ... and the resize bar. Don't include extra pixels with sizebars since we want the two
				// to be at the same relative location
				//
				if ( this.AllowResize )
					minimumExtent += SplitterExtent;

				return minimumExtent;
			}
		}

		internal UltraPagerContentControl PagerContentControl
		{
			get
			{
				if (null == this.ToolbarsManager)
					return null;

				return this.ToolbarsManager.GetToolbarPagerControl( this );
			}
		}

		internal PagerInfo PagerInfo
		{
			get
			{
				if ( null == this.pagerInfo )
				{
					this.pagerInfo = new PagerInfo( );
					this.pagerInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.pagerInfo.PositionInfoChanged += new EventHandler( this.OnPagerPositionChanged );
					this.pagerInfo.Scrolling += new CancelEventHandler( this.OnPagerScrolling );					
					this.pagerInfo.PagerControlResize += new PagerControlResizeEventHandler( this.OnPagerInitializeControlSize );
					this.pagerInfo.PaintContentArea += new PaintEventHandler( this.OnPagerContentAreaPaint );
					this.pagerInfo.ScrollButtonResolveCallback = new Infragistics.Win.ResolveAppearanceCallback( this.OnResolvePagerScrollButtonAppearance );
					this.pagerInfo.HotTrackScrollButtonResolveCallback = new Infragistics.Win.ResolveAppearanceCallback( this.OnResolvePagerHotTrackScrollButtonAppearance );
				}

				if ( null != this.ToolbarsManager )
				{
					switch ( this.ToolbarsManager.StyleResolved )
					{
						case ToolbarStyle.Office2000:
							this.pagerInfo.DisplayStyle = PagerDisplayStyle.Standard;
							break;
						case ToolbarStyle.OfficeXP:
							this.pagerInfo.DisplayStyle = PagerDisplayStyle.OfficeXP;
							break;
						case ToolbarStyle.Office2003:
							this.pagerInfo.DisplayStyle = PagerDisplayStyle.Office2003;
							break;
						case ToolbarStyle.VisualStudio2005:
							this.pagerInfo.DisplayStyle = PagerDisplayStyle.VisualStudio2005;
							break;
						case ToolbarStyle.Office2007:
							this.pagerInfo.DisplayStyle = PagerDisplayStyle.Office2007;
							break;
						case ToolbarStyle.ScenicRibbon:
						this.pagerInfo.DisplayStyle = PagerDisplayStyle.ScenicRibbon;
							break;
					    case ToolbarStyle.WindowsVista:
						    this.pagerInfo.DisplayStyle = PagerDisplayStyle.WindowsVista;
						    break;
					}
				}

				return pagerInfo;
			}
		}

		internal bool ShowHeaderLabelInToolbar
		{
			get
			{
				if ( ! this.AllowNavigationViaMenuResolved )
					return true;

				if (null == this.ToolbarsManager)
					return true;

				if (this.ShowInsertNewToolMessage)
					return true;

				ToolbarStyle style = this.ToolbarsManager.StyleResolved;

				if (ToolbarStyle.Office2000 == style ||
					ToolbarStyle.OfficeXP == style)
				{
					return true;
				}

				return false;
			}
		}

		internal bool ShowInsertNewToolMessage
		{
			get
			{
				return null != this.ToolbarsManager
					&& this.ToolbarsManager.IsDesignMode
					&& this.Tools.Count == 0;
			}

		}

		internal bool ShowNavigationMenuInToolbar
		{
			get
			{
				return this.AllowNavigationViaMenuResolved;
			}
		}


		internal bool ShowHomeButtonInToolbar
		{
			get
			{
				if (false == this.ShowHomeButtonResolved)
					return false;

				return !this.ShowNavigationArea;
			}
		}

		internal bool ShowNavigationArea
		{
			get
			{
				// Home and Back/Forward navigation buttons don't
				// show when docked along the top or bottom.
				switch (this.DockedPosition)
				{
					case DockedPosition.Bottom:
					case DockedPosition.Top:
						return false;
				}

				if (null == this.ToolbarsManager || null == this.ToolbarsManager.MSColors)
					return false;

				return this.ShowHomeButtonResolved || this.ShowNextPreviousButtons;
			}
		}

		internal bool ShowNextPreviousButtons
		{
			get
			{
				return this.NavigationButtonStyleResolved != NavigationButtonStyle.None;
			}
		}

		internal bool ShowNextPreviousButtonInToolbar
		{
			get
			{
				if (false == this.ShowNextPreviousButtons)
					return false;

				return !this.ShowNavigationArea;
			}
		}

		internal UltraTaskPaneToolbar UnderlyingTaskPaneToolbar
		{
			get
			{
				// If the underlying toolbar is the same instance then there is no underlying toolbar.
				// 
				if ( null == this.UnderlyingToolbar || this.UnderlyingToolbar == this )
					return null;

				return this.UnderlyingToolbar as UltraTaskPaneToolbar;
			}
		}

		#endregion Internal Properties

		#region Private Properties

		private int ActualDockedExtent
		{
			get
			{
				int result = this.InternalDockedContentExtent;

				if ( this.AllowResize )
					result += SplitterExtent;

				switch (this.DockedPosition)
				{
					case DockedPosition.Top:
					case DockedPosition.Bottom:
						result += this.HeaderToolbarHeight;
						break;
				}

				return result;
			}
		}

		private bool CanNavigateToHomeTool
		{
			get
			{
				if ( null == this.homeTaskPaneTool )
					return false;

				return true;
			}
		}

		private bool HasMultipleVisibleTaskPaneTools
		{
			get
			{
				int visibleCount = 0;

				for (int i = 0; i < this.Tools.Count; i++)
				{
					if ( this.Tools[i].VisibleResolved )
					{
						visibleCount++;

						if ( visibleCount > 1 )
							return true;
					}
				}

				return false;
			}
		}

		private HistoryList History
		{
			get
			{
				if (null == this.history)
					this.history = new HistoryList();

				return this.history;
			}
		}

		private int MinimumHeaderToolbarWidth
		{
			get
			{
				if (this.cachedMinimumHeaderWidth != 0)
					return this.cachedMinimumHeaderWidth;

				return this.CalculateMinimumHeaderToolbarWidth();
			}
		}
		
		private string SelectedToolHeaderCaption
		{
			get
			{
				if (null == this.selectedTaskPaneTool)
					return null;

				TaskPaneTool tptTool = this.selectedTaskPaneTool.UnderlyingTool as TaskPaneTool;

				if (null != tptTool && tptTool.HeaderCaption != null)
					return tptTool.HeaderCaption;

				return this.selectedTaskPaneTool.CaptionResolved;
			}		
		}

		#endregion Private Properties

		#endregion Properties

		#region Methods

		#region Public Methods

		#region Reset

		/// <summary>
		/// Resets all property values on the object to their default value.
		/// </summary>
		public override void Reset()
		{
			this.ResetAppearance();
			this.ResetNavigationButtonAreaAppearance();
			this.ResetActiveCaptionAppearance();
			this.ResetScrollButtonAppearance();
			this.ResetHotTrackScrollButtonAppearance();
			this.ResetAllowResize();
			this.ResetDockedContentExtent();
			this.ResetDockedContentExtentMin();
			this.ResetDockedContentExtentMax();
			this.ResetFloatingContentSize();
			this.ResetFloatingContentSizeMin();
			this.ResetFloatingContentSizeMax();
			this.ResetNavigationButtonStyle();
			this.ResetNavigationMenuSettings();
			this.ResetShowHomeButton();
			this.ResetToolResizeMode();
			this.ResetAllowNavigationViaMenu();

			base.Reset();
		}
	
		#endregion Reset

		#endregion Public Methods

		#region Private Methods

		private void AddToHistory( ToolBase tool )
		{
			// During design-time, ignore setting the history.
			if ( null == this.ToolbarsManager || this.ToolbarsManager.IsDesignMode )
				return;

			if ( null != tool && this.History.CurrentItem != tool.Key )
				this.History.Add( tool.Key );
		}

		private Size CalculateFloatingSizeHelper( Size floatingContentSize )
		{
			floatingContentSize.Height += this.HeaderAreaHeight;
			floatingContentSize.Width = Math.Max(floatingContentSize.Width, this.MinimumHeaderToolbarWidth);

			if (ShowNavigationArea)
			{
				floatingContentSize.Width = Math.Max(floatingContentSize.Width, this.NavigationAreaWidth);
			}

			return floatingContentSize;
		}
	
		private int CalculateMinimumHeaderToolbarWidth()
		{
			int width = 0;

			int toolSpacing = this.SettingsResolved.ToolSpacingResolved;

			foreach (ToolBase tool in this.HeaderToolbar.ExtraTools)
			{
				if ( false == tool.IsVisible(false) )
					continue;

				// minimum distance between tools
				if ( width > 0 )
				{
					width += toolSpacing;

					// tools with first in group set should be added an extra
					// few pixels.
					if (tool.IsFirstInGroupResolved)
					{
						// separators use 3 on each side
						width += PreNavigationSeparatorSpacing + PostNavigationSeparatorSpacing;
					}
				}

				if (tool.SpringResolved)
					width += tool.MinimumSize.Width;
				else
					width += tool.WidthResolved;
			}

			UIElementBorderWidths borderWidths = this.ToolbarsManager.CalculateBorderWidths( this.SettingsResolved.BorderStyleDockedResolved, Border3DSide.Left | Border3DSide.Right );
			width += 1 + borderWidths.Left + borderWidths.Right;

			if ( this.HeaderToolbar.GrabHandleWidth > 0 )
				width += 4 + this.HeaderToolbar.GrabHandleWidth;

			width += this.SettingsResolved.PaddingLeftResolved + this.SettingsResolved.PaddingRightResolved;

			if (null != ToolbarsManager && this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
				width += 2;

			return width;
		}

		private void CreateAppearanceHolder( ref AppearanceHolder appearanceHolder )
		{
			if ( null == appearanceHolder )
			{
				appearanceHolder = new AppearanceHolder( );
				appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		private void DisposeAppearanceHolder( ref AppearanceHolder appearanceHolder )
		{
			if ( null != appearanceHolder )
			{
				appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				appearanceHolder.Reset( );
				appearanceHolder = null;
			}
		}

		// Since the item will be removed from the collection and the parent collection will have
		// already been set toward the end of the method, we need to ignore the tool to be removed
		// to avoid endless recursion.
		// 
		private ToolBase FindTaskPaneToolHelper( ToolBase toolToIgnore, string preferredToolKey, bool ignoreMdiPlaceHolders )
		{
			if ( null != preferredToolKey )
			{
				foreach ( ToolBase tool in this.Tools )
				{
					if ( tool.VisibleResolved && tool != toolToIgnore )
					{
						if ( !ignoreMdiPlaceHolders || !( tool is MdiMergePlaceholderTool ) )
						{
							if ( tool.Key == preferredToolKey )
								return tool;
						}
					}
				}
			}
			
			foreach ( ToolBase tool in this.Tools )
			{
				if ( tool.VisibleResolved && tool != toolToIgnore )
				{
					if ( !ignoreMdiPlaceHolders || !( tool is MdiMergePlaceholderTool ) )
						return tool;
				}
			}

			return null;
		}

		private void InitializeSerializedToolsFromKey( )
		{
			if ( null != this.ToolbarsManager )
			{
				if ( null != this.homeTaskPaneToolKey && this.Tools.Exists( this.homeTaskPaneToolKey ) )
					this.HomeTaskPaneTool = this.Tools[ this.homeTaskPaneToolKey ];

				if ( null != this.selectedTaskPaneToolKey && this.Tools.Exists( this.selectedTaskPaneToolKey ) )
					this.SelectedTaskPaneTool = this.Tools[ this.selectedTaskPaneToolKey ];
			}
		}
		
		private void OnPagerContentControlEnter(object sender, EventArgs e)
		{
			this.wasEnterInvokedForContentControl = true;

			if (null != this.ToolbarsManager)
				this.ToolbarsManager.OnTaskPaneContentControlEnter(this);
		}

		private void OnPagerContentControlLeave(object sender, EventArgs e)
		{
			this.wasEnterInvokedForContentControl = false;

			if (null != this.ToolbarsManager)
				this.ToolbarsManager.OnTaskPaneContentControlLeave(this);
		}

		private void OnPagerContentControlDisposed(object sender, EventArgs e)
		{
			this.wasEnterInvokedForContentControl = false;

			Control control = sender as Control;

			control.Enter -= new EventHandler(this.OnPagerContentControlEnter);
			control.Leave -= new EventHandler(this.OnPagerContentControlLeave);
			control.Disposed -= new EventHandler(this.OnPagerContentControlDisposed);
		}

		private void OnPagerContentAreaPaint(object sender, PaintEventArgs e)
		{
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

			if ( null == toolbarsManager || !toolbarsManager.IsDesignMode)
				return;

			UltraToolbarsDockArea dockArea = toolbarsManager.GetToolbarDockArea(this);

			if ( null == dockArea )
				return;

			PagerInfo pagerInfo = sender as PagerInfo;

			if ( null == pagerInfo || null == pagerInfo.ActiveElement)
				return;


			string caption;

			if ( null == this.SelectedTaskPaneTool )
				caption = SR.GetString("TaskPane_SelectedTaskPaneNotSet");
			else if ( null == this.SelectedTaskPaneTool.Control )
				caption = SR.GetString("TaskPane_SelectedTaskPaneControlNotSet");
			else
				caption = SR.GetString("TaskPane_ControlWillDisplayAtRuntime", this.SelectedTaskPaneTool.Control.Name, this.SelectedTaskPaneTool.Control.GetType().Name);

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRenderAndCursor;
			this.PagerInfo.ResolveContentAreaAppearance(ref appData, ref flags);

			Color foreColor = appData.ForeColor;

			if (foreColor.IsEmpty)
				foreColor = SystemColors.ControlText;

	
			Font containerFont = dockArea.Font;
			Font font = null;
			SolidBrush tb = null;
			StringFormat format = null;

			try
			{
				// resolve and return a the font
				font = appData.CreateFont(containerFont);

				if (null == font)
					font = containerFont;

				// allocate a brush to draw the text with
				tb = Utilities.CreateSolidBrush(foreColor);

				format = new StringFormat();
				format.LineAlignment = StringAlignment.Center;
				format.Alignment = StringAlignment.Center;

				Rectangle contentRect = pagerInfo.ActiveElement.Rect;

				// draw the text on the screen
				DrawUtility.DrawString(e.Graphics,
					caption,
					font,
					tb,
					new RectangleF(contentRect.X, contentRect.Y, contentRect.Width, contentRect.Height),
					format,
					toolbarsManager.GdiDrawStringFlags
					);
			}
			finally
			{
				if (null != tb)
					tb.Dispose();

				if (font != containerFont)
					font.Dispose();

				if (null != format)
					format.Dispose();
			}
		}

		private void OnPagerInitializeControlSize( object sender, PagerControlResizeEventArgs pagerControlResizeEventArgs )
		{
			
			if ( null == this.SelectedTaskPaneTool )
				return;			
			

			TaskPaneTool task_pane_tool = this.SelectedTaskPaneTool is TaskPaneTool ? this.SelectedTaskPaneTool as TaskPaneTool : this.SelectedTaskPaneTool.UnderlyingTool as TaskPaneTool;

			if ( null == task_pane_tool )
				return;

			if ( task_pane_tool.ResizeModeResolved == TaskPaneToolResizeMode.AutoSizeBothDimensions )
			{
				if ( pagerControlResizeEventArgs.Orientation == Orientation.Vertical )
					pagerControlResizeEventArgs.NewControlSize = new Size( pagerControlResizeEventArgs.NewControlSize.Width, pagerControlResizeEventArgs.AvailableSize.Height );
				else
					pagerControlResizeEventArgs.NewControlSize = new Size( pagerControlResizeEventArgs.AvailableSize.Width, pagerControlResizeEventArgs.NewControlSize.Height );
			}
		
			TaskPaneToolResizeEventArgs taskPaneToolResizeEventArgs =  new TaskPaneToolResizeEventArgs( task_pane_tool, pagerControlResizeEventArgs.Control, pagerControlResizeEventArgs.AvailableSize, pagerControlResizeEventArgs.NewControlSize );

			task_pane_tool.ToolbarsManager.FireEvent( ToolbarEventIds.TaskPaneToolResize, taskPaneToolResizeEventArgs );

			pagerControlResizeEventArgs.NewControlSize = taskPaneToolResizeEventArgs.NewControlSize;
		}

		private void OnPagerPositionChanged( object sender, EventArgs e )
		{
		}

		private void OnPagerScrolling( object sender, CancelEventArgs e )
		{
			if (	null == this.ToolbarsManager
					|| this.ToolbarsManager.ToolbarBeingDragged != null				
					|| this.ToolbarsManager.ToolbarWithCapture != null			
					|| this.ToolbarsManager.ToolBeingDragged != null
			         || this.ToolbarsManager.ToolBeingEdited != null )			
			{
				e.Cancel = true;
			}
		}
	
		private void OnResolvePagerScrollButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( StyleUtils.GetResolutionOrder( this.ToolbarsManager ).UseControlInfo )
			{
				// The MDI placeholder task pane tool would have an underlying toolbar to reference so only
				// need to check for the child toolbar.
				// 
				if ( null != this.UnderlyingTaskPaneToolbar && this.UnderlyingTaskPaneToolbar.HasScrollButtonAppearance )
					this.UnderlyingTaskPaneToolbar.ScrollButtonAppearance.MergeData( ref appearance, ref requestedProps );

				if ( this.HasScrollButtonAppearance )
					this.ScrollButtonAppearance.MergeData( ref appearance, ref requestedProps );
			}
		}

		private void OnResolvePagerHotTrackScrollButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( StyleUtils.GetResolutionOrder( this.ToolbarsManager ).UseControlInfo )
			{
				// The MDI placeholder task pane tool would have an underlying toolbar to reference so only
				// need to check for the child toolbar.
				// 
				if ( null != this.UnderlyingTaskPaneToolbar && this.UnderlyingTaskPaneToolbar.HasHotTrackScrollButtonAppearance )
					this.UnderlyingTaskPaneToolbar.HotTrackScrollButtonAppearance.MergeData( ref appearance, ref requestedProps );

				if ( this.HasHotTrackScrollButtonAppearance )
					this.HotTrackScrollButtonAppearance.MergeData( ref appearance, ref requestedProps );
			}
		}

		private void SetAppearanceHolder( ref AppearanceHolder appearanceHolder, AppearanceBase value )
		{
			if ( null == appearanceHolder || false == appearanceHolder.HasAppearance || value != appearanceHolder.Appearance )
			{
				if ( null == appearanceHolder )
					this.CreateAppearanceHolder(ref appearanceHolder);

				appearanceHolder.Appearance = value;
			}
		}

		private static bool ContainsSelectableControl( Control control )
		{
			if ( null == control || false == control.HasChildren || false == control.Visible || false == control.Enabled )
				return false;

			foreach ( Control childControl in control.Controls )
			{
				if ( true == childControl.CanSelect )
					return true;

				if ( true == childControl.HasChildren && UltraTaskPaneToolbar.ContainsSelectableControl( childControl ) )
					return true;
			}

			return false;
		}

		private void SetSelectedTaskPaneTool( ToolBase newTool, bool allowCancel )
		{
			// Under normal circumstances we decide whether the underlying control should be
			// activated or not based on whether the toolbar is active.
			// 
			this.SetSelectedTaskPaneTool( newTool, allowCancel, this.IsActive );
		}

		private void SetSelectedTaskPaneTool(ToolBase newTool, bool allowCancel, bool activateControl )
		{
			if ( newTool != null )
				newTool = newTool.ToolBeingDisplayed;

			bool toolChanged = ! object.ReferenceEquals( newTool, this.SelectedTaskPaneTool );

			// If the tool being displayed in the button is the same as the one in the tool collection then
			// no need to propagate its instance. Just set it to the one in the tool collection.
			// 
			if ( toolChanged && null != newTool && null != this.selectedTaskPaneTool && newTool.Key == this.selectedTaskPaneTool.Key )
				toolChanged = false;
			

			if ( toolChanged )
			{
				this.selectedTaskPaneToolKey = null;

				// For MDI merging purposes we may have to consider underlying tools. When merging task panes the mdi child task
				// pane tool will be the underlying tool.
				// 
				if ( null != newTool && ! ( newTool is TaskPaneTool ) && ! ( newTool.UnderlyingTool is TaskPaneTool ) )
				{
					if ( ! ( newTool is MdiMergePlaceholderTool ) || newTool.UnderlyingTool != null )
						throw new ArgumentException( SR.GetString("LE_V2_Exception_125", "SelectedTaskPaneTool") );
				}

				// Make sure that the tool exists in the toolbar's tool collection.
				if ( newTool != null )
				{
					int index = Tools.IndexOf( newTool.Key );
					if ( index < 0 && null != this.ToolbarsManager )
						throw new ArgumentException( SR.GetString("LE_V2_Exception_126") );

					newTool = Tools[index];
				}

				// Fire the BeforeTaskPaneToolSelected event
				//
				if ( null != this.ToolbarsManager )
				{
					BeforeTaskPaneToolSelectedEventArgs e = new BeforeTaskPaneToolSelectedEventArgs( newTool, this );
					
					this.ToolbarsManager.FireEvent(ToolbarEventIds.BeforeTaskPaneToolSelected, e);

					// If the event is cancelled, then stop the tool selection process
					//
					if ( e.Cancel && allowCancel )
					{
						return;
					}


				}

				UltraPagerContentControl contentControl = this.PagerContentControl;
				if ( null != contentControl )
					contentControl.SuspendLayout( );

				if ( null != this.selectedTaskPaneTool )
				{
					// Only call SetToolWithContainedControl on the task pane tool or the underlying tool. Since for 
					// mdi merging, SelectedTaskPaneTool might reference an mdi tool.
					// 
					if ( this.selectedTaskPaneTool is TaskPaneTool || null != this.selectedTaskPaneTool.UnderlyingTool as TaskPaneTool )
                            this.selectedTaskPaneTool.SetToolWithContainedControl(false, this.ToolbarsManager.GetToolbarDockArea(this));
				}

				this.selectedTaskPaneTool = newTool;	

				this.AddToHistory( newTool );

				// We are ensuring that the selected task pane tool is visible so we also need to
				// verify the state of the navigation buttons whenever the visiblity of the task
				// panes might change. We do that by calling this method whenever a task pane tool
				// is selected.
				// 
				this.VerifyNavigateButtonState( );

				this.EnsureSelectedToolControlIsParented( );

				if ( null != contentControl )
					contentControl.ResumeLayout( true );
			}
			
			if ( activateControl )
				this.Activate( true );
		    
			if ( toolChanged )
			{
				if ( null != this.ToolbarsManager )
				{
					this.ToolbarsManager.FireEvent(
						ToolbarEventIds.AfterTaskPaneToolSelected,
						new TaskPaneToolbarEventArgs( this ) );
				}

				this.NotifyPropChange( PropertyIds.SelectedTaskPaneTool );
			}
		}

		// We are ensuring that the selected task pane tool is visible so we also need to
		// verify the state of the navigation buttons whenever the visiblity of the task
		// panes might change. We will call this method whenever a task pane tool is selected.
		// 
		private void VerifyNavigateButtonState( )
		{
			if ( null == this.ToolbarsManager )
				return;

			this.NavigateHomeTool.SharedProps.Enabled = this.CanNavigateToHomeTool;

			switch (this.NavigationButtonStyleResolved)
			{
				case NavigationButtonStyle.Linear:
					this.NavigatePreviousTool.SharedProps.Enabled = null != this.SelectedTaskPaneTool &&
						null != this.Tools.GetPreviousTool(this.SelectedTaskPaneTool, true, true, false, false);
					this.NavigateNextTool.SharedProps.Enabled	  = null != this.SelectedTaskPaneTool &&
						null != this.Tools.GetNextTool(this.SelectedTaskPaneTool, true, true, false, false);
					break;

				case NavigationButtonStyle.History:
					this.NavigateNextTool.SharedProps.Enabled = this.History.CanMoveForward;
					this.NavigatePreviousTool.SharedProps.Enabled = this.History.CanMoveBack;
					break;

				case NavigationButtonStyle.None:
					this.NavigateNextTool.SharedProps.Enabled = false;
					this.NavigatePreviousTool.SharedProps.Enabled = false;
					break;
			}

		}
		#endregion Private Methods		

		#region Internal Methods

		internal void Activate( bool honorAutoActivate )
		{
			if ( null != this.selectedTaskPaneTool && null != this.selectedTaskPaneTool.Control
				&&  ! this.selectedTaskPaneTool.Control.ContainsFocus )
			{
				bool activateControl;

                TaskPaneTool selectedTask = (this.selectedTaskPaneTool is TaskPaneTool
                    ? this.selectedTaskPaneTool
                    : this.selectedTaskPaneTool.UnderlyingTool) as TaskPaneTool;


				if ( ! honorAutoActivate )
					activateControl = true;
                else if (selectedTask.AutoActivateControl == DefaultableBoolean.False)
					activateControl = false;
                else if (selectedTask.AutoActivateControl == DefaultableBoolean.True)
					activateControl = true;
				else
				{
					activateControl = this.selectedTaskPaneTool.Control.CanSelect || ContainsSelectableControl( this.selectedTaskPaneTool.Control );
				}

				if ( activateControl )
					ToolbarsManagerUtilities.FocusControl(selectedTaskPaneTool.Control);
			}
		}

		// Returns a clone of the toolbar.
		//		
		internal override UltraToolbarBase Clone(  )
		{
			UltraToolbar toolbar = new UltraTaskPaneToolbar( this.Key );
            
			toolbar.InitializeFrom( this );

			return toolbar;
		}

		internal Size EnforceFloatingSizeMinMax( Size currentSize, Size newSize )
		{
			int headerHeight = this.HeaderAreaHeight;

			newSize.Height -= headerHeight;
			currentSize.Height -= headerHeight;

			if (this.floatingContentSizeMax.Width > 0)
				newSize.Width = Math.Min(newSize.Width, Math.Max(currentSize.Width, this.floatingContentSizeMax.Width));

			if (this.floatingContentSizeMax.Height > 0)
				newSize.Height = Math.Min(newSize.Height, Math.Max(currentSize.Height, this.floatingContentSizeMax.Height));

			if (this.floatingContentSizeMin.Width > 0)
				newSize.Width = Math.Max(newSize.Width, Math.Min(currentSize.Width, this.floatingContentSizeMin.Width));

			if (this.floatingContentSizeMin.Height > 0)
				newSize.Height = Math.Max(newSize.Height, Math.Min(currentSize.Height, this.floatingContentSizeMin.Height));

			newSize.Width = Math.Max( newSize.Width, this.MinimumHeaderToolbarWidth );

			if (this.ShowNavigationArea)
			{
				newSize.Width = Math.Max(newSize.Width, this.NavigationAreaWidth);
			}

			if (newSize.Height < 0)
				newSize.Height = 0;

			newSize.Height += headerHeight;

			return newSize;
		}
		
		internal void EnsureSelectedToolControlIsParented()
		{
			UltraPagerContentControl contentControl = this.PagerContentControl;

			if (null == contentControl)
				return;

			UltraToolbarsManager mgr = this.ToolbarsManager;

			if ( null == mgr )
				return;

			if (null == this.selectedTaskPaneTool)
			{
				if (null == this.pagerInfo.Control)
					return;

				mgr.ReparentControl( this.pagerInfo.Control, null, null);
				return;
			}
			
			if ( this.pagerInfo.Control == this.selectedTaskPaneTool.Control )
				return;

			// Don't reparent if the control is actually being used by another task pane
			//
			if (this.selectedTaskPaneTool.ToolWithContainedControl == this.selectedTaskPaneTool )
				return;

			if (null != this.pagerInfo.Control)
				mgr.ReparentControl(this.pagerInfo.Control, null, null);

			if (null != this.selectedTaskPaneTool)	
			{
				// Only call SetToolWithContainedControl on the task pane tool or the underlying tool. Since for 
				// mdi merging, SelectedTaskPaneTool might reference an mdi tool.
				// 
				if ( this.selectedTaskPaneTool is TaskPaneTool || null != this.selectedTaskPaneTool.UnderlyingTool as TaskPaneTool )
					this.selectedTaskPaneTool.SetToolWithContainedControl(true, mgr.GetToolbarDockArea(this));
			}
		}

		internal override void InitializeFrom(UltraToolbarBase toolbar)
		{
			// call base method first
			base.InitializeFrom( toolbar );

			UltraTaskPaneToolbar taskPaneToolbar = toolbar as UltraTaskPaneToolbar;

			if ( null == taskPaneToolbar )
				return;

			this.dockedContentExtent = taskPaneToolbar.dockedContentExtent;
			this.dockedContentExtentMin = taskPaneToolbar.dockedContentExtentMin;
			this.dockedContentExtentMax = taskPaneToolbar.dockedContentExtentMax;
			this.floatingContentSize = taskPaneToolbar.floatingContentSize;
			this.floatingContentSizeMax = taskPaneToolbar.floatingContentSizeMax;
			this.floatingContentSizeMin = taskPaneToolbar.floatingContentSizeMin;
			this.homeTaskPaneToolKey = taskPaneToolbar.HomeTaskPaneToolKey;
			this.selectedTaskPaneToolKey = taskPaneToolbar.SelectedTaskPaneToolKey;
			this.navigationButtonStyle = taskPaneToolbar.navigationButtonStyle;
			this.allowResize = taskPaneToolbar.allowResize;
			this.allowNavigationViaMenu = taskPaneToolbar.allowNavigationViaMenu;
			this.showHomeButton = taskPaneToolbar.showHomeButton;
			
			this.toolResizeMode = taskPaneToolbar.toolResizeMode;
		}

		internal void InternalSetNavigationMenuSettings( MenuSettings menuSettings )
		{
			this.NavigationMenuTool.InternalSetMenuSettings( menuSettings, false );
		}

		internal bool IsToolDisplayedInNavigationArea(ToolBase tool)
		{
			ToolBase tb = tool is MdiMergePlaceholderTool ? tool.UnderlyingTool : tool;

			TaskPaneNavigationTool navTool = tb as TaskPaneNavigationTool;

			switch(navTool.ToolType)
			{
				case TaskPaneNavigationToolType.Home:
					return !this.ShowHomeButtonInToolbar;

				case TaskPaneNavigationToolType.Back:
				case TaskPaneNavigationToolType.Forward:
					return !this.ShowNextPreviousButtonInToolbar;

				default:
					return true;
			}
		}

		internal void OnPagerControlCreated(UltraPagerContentControl contentControl)
		{
			this.PagerInfo.ContentControl = contentControl;



			contentControl.Enter += new EventHandler(this.OnPagerContentControlEnter);
			contentControl.Leave += new EventHandler(this.OnPagerContentControlLeave);
			contentControl.Disposed += new EventHandler(this.OnPagerContentControlDisposed);

		}

		internal void OnTaskPaneToolClick( ToolBase tool )
		{
			this.SetSelectedTaskPaneTool( tool, true, true );
		}

		internal void ProcessNavigationButton(TaskPaneNavigationToolType toolType)
		{
			bool linearNavigation = NavigationButtonStyle.Linear == this.NavigationButtonStyle;

			ToolBase tool = null;

			switch(toolType)
			{
				case TaskPaneNavigationToolType.Home:
					if (this.CanNavigateToHomeTool)
						tool = this.homeTaskPaneTool;
					break;

				case TaskPaneNavigationToolType.Back:
					if (linearNavigation)
					{
						if (null != this.SelectedTaskPaneTool)
							tool = this.Tools.GetPreviousTool(this.SelectedTaskPaneTool, true, true, false, false);
					}
					else
					{
						if (this.History.CanMoveBack)
						{
							this.History.MoveBack();
							tool = this.Tools[this.History.CurrentItem];
						}
					}
					break;

				case TaskPaneNavigationToolType.Forward:
					if (linearNavigation)
					{
						if (null != this.SelectedTaskPaneTool)
							tool = this.Tools.GetNextTool(this.SelectedTaskPaneTool, true, true, false, false);
					}
					else
					{
						if (this.History.CanMoveForward)
						{
							this.History.MoveForward();
							tool = this.Tools[this.History.CurrentItem];
						}
					}
					break;
			}


			if ( null != tool )
				this.SetSelectedTaskPaneTool( tool, true , true );
		}

		internal void ReparentPagerControl( UltraToolbarsDockArea dockArea, bool createIfNull )
		{
			if ( null == this.ToolbarsManager || this.ToolbarsManager.IsDesignMode )
				return;

			// If no dock area is specified, we can delay creating the pager control
			// until we actually need it.
			//
			if (null == dockArea)
			{
				if (createIfNull)
					createIfNull = false;
			}

			UltraPagerContentControl control = this.PagerContentControl;

			if (null == control)
			{
				if ( createIfNull )
					control = this.ToolbarsManager.CreateToolbarPagerControl( this );

				if (null == control)
					return;
			}
			
			// parent the pager control on the dock area
			if (null != dockArea)
				this.ToolbarsManager.ReparentControl(control, dockArea, null);
		}

		internal void ResolveNavigationAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraToolbarsManager tm = this.ToolbarsManager;
			if ( null == tm )
				return;

			AppStyling.ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder( tm );
			AppStyling.UIRole thisRole = StyleUtils.GetRole( tm, StyleUtils.Role.TaskPaneNavigationButtonArea );

			// Take style settings into account for resolution order.
			// 
			if ( resOrder.UseStyleBefore )
				thisRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

			if ( resOrder.UseControlInfo )
			{
				// resolve against underlying toolbar first
				if ((null != this.UnderlyingTaskPaneToolbar && this.UnderlyingTaskPaneToolbar.HasNavigationButtonAreaAppearance ))
				{
					this.UnderlyingTaskPaneToolbar.NavigationButtonAreaAppearance.MergeData( ref appearance, ref requestedProps );
				}

				// Now see if we have our own appearance
				// 
				if (this.HasNavigationButtonAreaAppearance)
					this.NavigationButtonAreaAppearance.MergeData(ref appearance, ref requestedProps);
			}

			if ( resOrder.UseStyleAfter )
				thisRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

			// if not resolved the fall back on the manager
			MicrosoftColorTable mscolors = tm.MSColors;
			if (	(null != mscolors)
				&&	UltraToolbarsManager.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor))
			{
				appearance.BackColor = mscolors.TaskPaneNavigationArea;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		internal void ResolveTaskPaneAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			if ( null == manager )
				return;

			AppStyling.ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder( manager );
			AppStyling.UIRole role = this.UIRole;

			// Take style settings into account for resolution order.
			// 
			if ( resOrder.UseStyleBefore )
				role.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

			if ( resOrder.UseControlInfo )
			{
				// resolve against underlying toolbar first
				//
				if (null != this.UnderlyingTaskPaneToolbar && this.UnderlyingTaskPaneToolbar.HasAppearance)
				{
					this.UnderlyingTaskPaneToolbar.Appearance.MergeData( ref appearance, ref requestedProps );
				}

				// Now see if we have our own appearance
				// 
				if (this.HasAppearance)
					this.Appearance.MergeData(ref appearance, ref requestedProps);
			}

			
			if ( resOrder.UseStyleAfter )
				role.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

			// Since we're using the toolbar, we need to set
			// the default using the ToolbarsManager.
			//
			if (UltraToolbarsManager.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor))
			{
				Infragistics.Win.MicrosoftColorTable msColors = manager.MSColors;

				if (msColors != null)
				{
					appearance.BackColor = msColors.TaskPaneContentArea;
				}
				else if (this.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP)
				{
					appearance.BackColor = Infragistics.Shared.XPItemColor.MenuDroppedBackColor;
				}
				else
				{
					appearance.BackColor = SystemColors.Control;
				}

				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

		}

		#endregion Internal Methods

		#region Protected Methods

		/// <summary>
		/// Called when the toolbar has been deserialized.
		/// </summary>
		/// <param name="sender">The object that initiated the callback.</param>
		protected virtual void OnDeserialization( object sender )
		{
		}
		
		/// <summary>
		/// This method gets called by the serialization engine when the 
		/// overwritten object gets serialized..
		/// </summary>		
		/// <param name="info"><see cref="SerializationInfo"/> object containing the information required to deserialize the<see cref="UltraTaskPaneToolbar"/></param>	
		/// <param name="context"><see cref="StreamingContext"/> object containing the source and destination of the serialized stream associated with the<see cref="UltraTaskPaneToolbar"/></param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// call base method first
			//
			base.GetObjectData( info, context );

			bool serializingMdi = context.Context is Boolean
				? (bool)context.Context
				: false;


			if ( this.ShouldSerializeAppearance( ) )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if ( this.ShouldSerializeNavigationButtonAreaAppearance( ) )
				Utils.SerializeProperty( info, "NavigationButtonAreaAppearance", this.navigationButtonAreaAppearanceHolder );

			if ( this.ShouldSerializeActiveCaptionAppearance( ) )
				Utils.SerializeProperty( info, "ActiveCaptionAppearance", this.activeCaptionAppearanceHolder );			

			if ( this.ShouldSerializeScrollButtonAppearance( ) )
				Utils.SerializeProperty( info, "ScrollButtonAppearance", this.scrollButtonAppearanceHolder);

			if ( this.ShouldSerializeHotTrackScrollButtonAppearance( ) )
				Utils.SerializeProperty( info, "HotTrackScrollButtonAppearance", this.hotTrackScrollButtonAppearanceHolder );

			if ( this.ShouldSerializeAllowResize( ) )
				Utils.SerializeProperty( info, "AllowResize", this.allowResize );

			if (this.ShouldSerializeAllowNavigationViaMenu())
				Utils.SerializeProperty(info, "AllowNavigationViaMenu", this.allowNavigationViaMenu);

			if ( this.ShouldSerializeDockedContentExtent( ) )
				Utils.SerializeProperty( info, "DockedContentExtent", this.dockedContentExtent );

			if ( this.ShouldSerializeDockedContentExtentMin( ) )
				Utils.SerializeProperty( info, "DockedContentExtentMin", this.dockedContentExtentMin);

			if ( this.ShouldSerializeDockedContentExtentMax( ) )
				Utils.SerializeProperty( info, "DockedContentExtentMax", this.dockedContentExtentMax);

			if ( this.ShouldSerializeFloatingContentSize( ) )
				Utils.SerializeProperty( info, "FloatingContentSize", this.floatingContentSize );

			if ( this.ShouldSerializeFloatingContentSizeMin( ) )
				Utils.SerializeProperty( info, "FloatingContentSizeMin", this.floatingContentSizeMin );

			if ( this.ShouldSerializeFloatingContentSizeMax( ) )
				Utils.SerializeProperty( info, "FloatingContentSizeMax", this.floatingContentSizeMax );
			
			if ( this.ShouldSerializeHomeTaskPaneTool( ) )
				Utils.SerializeProperty( info, "HomeTaskPaneToolKey", this.HomeTaskPaneToolKey );

			if ( this.ShouldSerializeSelectedTaskPaneTool( ) )
				Utils.SerializeProperty( info, "SelectedTaskPaneToolKey", this.SelectedTaskPaneToolKey );
			
			if ( this.ShouldSerializeNavigationButtonStyle( ) )
				Utils.SerializeProperty( info, "NavigationButtonStyle", this.NavigationButtonStyle );

			if ( this.ShouldSerializeNavigationMenuSettings( ) )
				Utils.SerializeProperty( info, "NavigationMenuSettings", this.NavigationMenuSettings );

			if ( this.ShouldSerializeShowHomeButton( ) )
				Utils.SerializeProperty( info, "ShowHomeButton", this.ShowHomeButton);

			if (this.ShouldSerializeToolResizeMode())
				Utils.SerializeProperty(info, "ToolResizeMode", this.ToolResizeMode);

			if ( serializingMdi )
			{
				// The history is serialized even if it doesn't have
				// differences if the serialization is for an mdi child copy
				if ( null != this.snapShotMdiMergedHistoryList )
					Utils.SerializeProperty( info, "MdiMergedHistoryList", this.snapShotMdiMergedHistoryList );

				if ( null != this.snapShotNonMdiMergeHistoryList )
					Utils.SerializeProperty( info, "HistoryList", this.snapShotNonMdiMergeHistoryList );
				else if (	null != this.history &&
							this.history.Count > 0)
					Utils.SerializeProperty( info, "HistoryList", this.history );
			}
		}

		#endregion Protected Methods

		#region Overrides

		#region Public Browsable Overrides

		#region Height
		/// <summary>
		/// Gets or sets the height of the toolbars, in pixels
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is only applicable when the <see cref="UltraToolbar.DockedPosition"/> property is set to <see cref="Infragistics.Win.UltraWinToolbars.DockedPosition.Top"/> or <see cref="Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom"/>.</p>
		/// <p class="body">The Height is limited to a min. height of 25 pixels on Office XP or 30 on Office 2000, anything smaller will be set to the minimum required by the ToolbarsManager auto-magically.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int Height
		{
			get
			{
				switch (this.DockedPosition)
				{
					case DockedPosition.Top:
					case DockedPosition.Bottom:
					case DockedPosition.Left:
					case DockedPosition.Right:
					case DockedPosition.Floating:
						return this.ActualDockedExtent;
				}

				return 100;
			}
		}
		#endregion Height		

		#region Width
		/// <summary>
		/// Returns the width of the toolbar. Not used by the task pane toolbar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int Width
		{
			get
			{
				return 0;
			}
		}
		#endregion Width

		#region UIRole
		/// <summary>
		/// Returns the role used to resolve the appearance of the task pane.
		/// </summary>
		public override AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.ToolbarsManager, StyleUtils.Role.TaskPane );
			}
		}
		#endregion UIRole

		#endregion Public Browsable Overrides

		#region Non-Browsable

		internal override Size CalculateFloatingWindowSize()
		{
			Size size = this.FloatingSize;

			if ( size.IsEmpty )
			{
				if ( this.floatingContentSize.IsEmpty )
				{
					size = new Size( 200, 350 );

					if ( this.floatingContentSizeMax.Width > 0 )
						size.Width = Math.Min( size.Width, this.floatingContentSizeMax.Width );

					if ( this.floatingContentSizeMax.Height > 0 )
						size.Height = Math.Min( size.Height, this.floatingContentSizeMax.Height );

					if ( this.floatingContentSizeMin.Width > 0 )
						size.Width = Math.Max( size.Width, this.floatingContentSizeMin.Width );

					if ( this.floatingContentSizeMin.Height > 0 )
						size.Height = Math.Max( size.Height, this.floatingContentSizeMin.Height );
				}
				else
				{
					size = this.floatingContentSize;
				}

				size = this.CalculateFloatingSizeHelper( size );
			}

			return size;
		}

		internal override Size GetMinimumFloatingSize()
		{
			Size size = this.FloatingContentSizeMin;

			size.Height += this.HeaderAreaHeight;
			size.Width = Math.Max( size.Width, this.MinimumHeaderToolbarWidth );

			size.Height += 8;
			size.Width += 6;

			return size;
		}

		internal override void Initialize(object owner)
		{
			base.Initialize( owner );

			if (null != this.ToolbarsManager)
			{
				if ( null != this.appearanceHolder)
					this.appearanceHolder.Collection = this.ToolbarsManager.Appearances;

				if ( null != this.activeCaptionAppearanceHolder)
					this.activeCaptionAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

				if ( null != this.hotTrackScrollButtonAppearanceHolder)
					this.hotTrackScrollButtonAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

				if ( null != this.scrollButtonAppearanceHolder)
					this.scrollButtonAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

				if ( null != this.navigationButtonAreaAppearanceHolder)
					this.navigationButtonAreaAppearanceHolder.Collection = this.ToolbarsManager.Appearances; 

			}

			this.InitializeSerializedToolsFromKey( );

			this.VerifyNavigateButtonState( );
		}
	
		internal override void InternalSetFloatingSize(Size size)
		{
			if (null != this.ToolbarsManager)
			{
				Size contentSize = size;
				contentSize.Height = Math.Max(0, contentSize.Height - this.HeaderToolbarHeight);
				this.floatingContentSize = contentSize;
			}

			base.InternalSetFloatingSize (size);
		}

		internal override void InternalSetToolbarSettings(ToolbarSettings settings)
		{
			base.InternalSetToolbarSettings (settings);

			if (null != this.headerToolbar)
				this.headerToolbar.InternalSetToolbarSettings(settings);
		}

		internal sealed override bool IsTaskPaneToolbar
		{
			get { return true; }
		}
		
		internal override void MergeWithChildToolbar( UltraToolbar childToolbar )
		{
			if ( this.IsMdiMergeToolbar )
			{
				UltraTaskPaneToolbar taskPaneToolbar = childToolbar as UltraTaskPaneToolbar;

				if (null != taskPaneToolbar)
					this.InternalSetNavigationMenuSettings( taskPaneToolbar.NavigationMenuSettings );
			}

			// always do this afterwards in case this one is not being
			// reused based on the menu operations
			//
			base.MergeWithChildToolbar( childToolbar );
		}

		internal override int MinimumWidth
		{
			get 
			{
				int minimumWidth = this.MinimumHeaderToolbarWidth;
				
				if (this.ShowNavigationArea)
				{
					minimumWidth = Math.Max(minimumWidth, this.NavigationAreaWidth);
				}

				return minimumWidth;
			}
		}

		internal override bool ShowFloatingWindowCaption
		{
			get { return false; }
		}

		internal override Type UIElementType
		{
			get { return typeof( TaskPaneToolbarUIElement ); }
		}

		#endregion Non-Browsable

		#region Protected

		/// <summary>
		/// Called when the toolbar has been added to the toolbar's collection
		/// </summary>
		/// <param name="primaryCollection">The collection the toolbar was added to</param>
		protected override void OnAddedToCollection(KeyedSubObjectsCollectionBase primaryCollection)
		{
			base.OnAddedToCollection (primaryCollection);

			if (primaryCollection == this.PrimaryCollection)
			{
				this.InitializeSerializedToolsFromKey( );
				this.VerifyNavigateButtonState( );
			}
		}
			   
		internal override void OnAfterMdiMergeChildTools()
		{
			base.OnAfterMdiMergeChildTools();

			// Set the selected/home task pane tools after the mdi merging is complete, selecting visible task pane tools.
			// 
			this.SetSelectedTaskPaneTool( this.FindTaskPaneToolHelper( null, this.History.CurrentItem, false ), false );
			this.HomeTaskPaneTool = this.FindTaskPaneToolHelper( null, this.HomeTaskPaneToolKey, false );

			this.VerifyNavigateButtonState( );
		}

		internal override void OnAfterMdiMergeDisconnect()
		{
			base.OnAfterMdiMergeDisconnect();


			this.VerifyNavigateButtonState( );
		}

		internal override void OnAfterSetUnderlyingToolbar()
		{
			base.OnAfterSetUnderlyingToolbar();

			// must delay checking this until after calling the base since the method checks the
			// menu settings which will check the child toolbar
			if (null == this.UnderlyingToolbar && this.IsMdiMergeToolbar )
				this.InternalSetNavigationMenuSettings( null );
		}

		internal override void OnBeforeMdiMerge()
		{
			base.OnBeforeMdiMerge();

			// Save the current history only once b/c the mdi code can merge and umerge
			// more than once (i.e. floating, undock, merge, merge, ...)
			//
			if ( null == this.snapShotMdiMergedHistoryList )
				this.snapShotMdiMergedHistoryList = (HistoryList)this.History.Clone();

			this.snapShotNonMdiMergeHistoryList = this.History;

			this.history = this.snapShotMdiMergedHistoryList;
		}

		internal override void OnBeforeMdiMergeDisconnect()
		{
			base.OnBeforeMdiMergeDisconnect();

			// Restore the history to the snap shot before we went into MDI merge mode.
			//
			this.history = this.snapShotNonMdiMergeHistoryList;

			// Set the selected/home task pane tools, ignoring MDI place holders.
			// 
			this.SetSelectedTaskPaneTool( this.FindTaskPaneToolHelper( null, this.History.CurrentItem, true ), false );
			this.HomeTaskPaneTool = this.FindTaskPaneToolHelper( null, this.HomeTaskPaneToolKey, true );

			this.VerifyNavigateButtonState( );
		}

		internal override void OnBeforeSetUnderlyingToolbar()
		{
			base.OnBeforeSetUnderlyingToolbar();

			// only check this if we are actually resetting the current child toolbar
			if (null == this.UnderlyingToolbar)
				return;

			this.HeaderToolbar.InternalSetToolbarSettings(null);
			UltraTaskPaneToolbar ultratptb = this.UnderlyingToolbar as UltraTaskPaneToolbar;

			// Clear the menu settings if this toolbar is configured to use menu 
			// settings from another toolbar.
			if (	null != ultratptb && 
					this.NavigationMenuSettings == ultratptb.NavigationMenuSettings)
			{
				this.InternalSetNavigationMenuSettings(null);
			}
		}

		internal override void OnBeforeToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
            History.Remove(tool.Key, true);

			if ( tool == this.SelectedTaskPaneTool )
			{
				// Set the selected tool before the tool gets removed from the collection.
				// 
				ToolBase newTool = this.FindTaskPaneToolHelper( tool, this.history.CurrentItem, false );
				this.SetSelectedTaskPaneTool( newTool, false );
			}

			if ( tool == this.HomeTaskPaneTool )
			{
				// Set the home tool before the tool gets removed from the collection.
				// 
				ToolBase newTool = this.FindTaskPaneToolHelper( tool, null, false );
				this.HomeTaskPaneTool = newTool;
			}

			base.OnBeforeToolRemovedFromCollection(tool, toolsCollection);
		}

		/// <summary>
		/// Called when the toolbar is being disposed
		/// </summary>
		protected override void OnDispose()
		{
			this.DisposeAppearanceHolder( ref this.activeCaptionAppearanceHolder );
			this.DisposeAppearanceHolder( ref this.appearanceHolder );
			this.DisposeAppearanceHolder( ref this.hotTrackScrollButtonAppearanceHolder );
			this.DisposeAppearanceHolder( ref this.navigationButtonAreaAppearanceHolder );
			this.DisposeAppearanceHolder( ref this.scrollButtonAppearanceHolder );

			// delete the PagerInfo object
			if (null != this.pagerInfo )
			{
				this.pagerInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.pagerInfo.PositionInfoChanged -= new EventHandler( this.OnPagerPositionChanged );
				this.pagerInfo.Scrolling -= new CancelEventHandler( this.OnPagerScrolling );
				this.pagerInfo.PagerControlResize -= new PagerControlResizeEventHandler( this.OnPagerInitializeControlSize );
				this.pagerInfo.PaintContentArea -= new PaintEventHandler( this.OnPagerContentAreaPaint );
				this.pagerInfo.Dispose();
				this.pagerInfo = null;
			}

			base.OnDispose();
		}

		/// <summary>
		/// This method gets called from the notification dispatcher when a 
		/// property notification needs to be fired for the current 
		/// overwritten object.
		/// </summary>
		/// <param name="propChange">The <see cref="PropChangeInfo"/> that identifies the source and the property that has been changed.</param>
		/// <remarks>
		/// <p class="body">This method gets called from the notification dispatcher which relies on the information contained in the <see cref="PropChangeInfo"/> to call the appropriate method of the Listener. Notifications are usually fired on the main UI thread and all Listeners are notified regardless of whether they uses the objects involved in the notification. You can override this method to call a specific function so you can handle notification child objects such as the styles.</p>
		/// </remarks>
		protected override void OnObjectPropChanged(PropChangeInfo propChange)
		{
            // If UltraTaskPaneToolbars Dock is changed reset the menu width.
			// 
            if ( propChange.PropId is PropertyIds )
            {
                PropertyIds propId = (PropertyIds)propChange.PropId;
                switch ( propId )
                {
                    case PropertyIds.DockedPosition:
                        switch ( this.DockedPosition )
                        {
                            case DockedPosition.Bottom:
                            case DockedPosition.Top:
                                this.NavigationMenuTool.SharedProps.MaxWidth = MaxHorizontalDockedMenuWidth;
                                break;
                            default:
                                this.NavigationMenuTool.SharedProps.ResetMaxWidth();
                                break;
                        }
                        break;
                }
            }

			// Call the base function
			//
			base.OnObjectPropChanged(propChange);
		}

		/// <summary>
		/// Called when a resize operation begins
		/// </summary>
		internal override void OnResizeBegin()
		{
			this.cachedHeaderHeight = this.HeaderToolbarHeight;
			this.cachedMinimumHeaderWidth = this.CalculateMinimumHeaderToolbarWidth();

			base.OnResizeBegin();
		}

		/// <summary>
		/// Called when a resize operation ends
		/// </summary>
		internal override void OnResizeEnd()
		{
			this.cachedMinimumHeaderWidth = CachedValueIsNotSet;
			this.cachedHeaderHeight = CachedValueIsNotSet;

			base.OnResizeEnd();
		}

		/// <summary>
		/// Called when the base object has detected a change on an object
		/// owned by the it. These object can be anything that is a subclass 
		/// from base object such as styles.		
		/// </summary>
		/// <param name="propChange"><see cref="PropChangeInfo"/> object that contains the source.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (	(propChange.Source == this.headerToolbar) ||
				(propChange.Source == this.navigationMenuTool) ||
				(propChange.Source == this.navigationLabelTool ) )
			{
				return;
			}

			if (propChange.Source == this.pagerInfo)
			{
				return;
			}

			if (this.HasAppearance && propChange.Source == this.appearanceHolder.RootAppearance)
			{
				base.NotifyPropChange( PropertyIds.Appearance, propChange );
				return;
			}

			if (this.HasActiveCaptionAppearance && propChange.Source == this.activeCaptionAppearanceHolder.RootAppearance)
			{
				base.NotifyPropChange( PropertyIds.ActiveCaptionAppearance, propChange );
				return;
			}

			if (this.HasNavigationButtonAreaAppearance && propChange.Source == this.navigationButtonAreaAppearanceHolder.RootAppearance)
			{
				base.NotifyPropChange(PropertyIds.NavigationButtonAreaAppearance, propChange);
				return;
			}			

			if (this.HasScrollButtonAppearance && propChange.Source == this.scrollButtonAppearanceHolder.RootAppearance)
			{
				base.NotifyPropChange( PropertyIds.ScrollButtonAppearance, propChange );
				return;
			}

			if (this.HasHotTrackScrollButtonAppearance && propChange.Source == this.hotTrackScrollButtonAppearanceHolder.RootAppearance)
			{
				base.NotifyPropChange( PropertyIds.HotTrackScrollButtonAppearance, propChange );
				return;
			}

			base.OnSubObjectPropChanged(propChange);
		}
		#endregion Protected

		#region Internal

		internal override void OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			if (null != this.ToolbarsManager) 
			{
				// Set the selected tool after the tool has been added to the collection.
				// 
				if ( null == this.SelectedTaskPaneTool )
					this.SelectedTaskPaneTool = tool;

				if ( null == this.HomeTaskPaneTool )
					this.HomeTaskPaneTool = tool;
			}

			base.OnToolAddedToCollection(tool, toolsCollection);
		}

		/// <summary>
		/// called when a property has been changed on a toolbar's underlying toolbar (e.g. main windows' toolbar).
		/// </summary>
		/// <param name="propChangeInfo">Contains information about the property that was modified.</param>
		internal override void OnUnderlyingToolbarPropChanged(PropChangeInfo propChangeInfo)
		{
			if (	null == this.ToolbarsManager ||
					this.ToolbarsManager.Initialized == false)
			{
				return;
			}

			// We are only interested with but not limited to enum toolbar property changes,
			// reset the relevant property on the menu tool accordingly.
			if ( !( propChangeInfo.Source is UltraToolbar) )
				return;

			UltraTaskPaneToolbar tptb = propChangeInfo.Source as UltraTaskPaneToolbar;

			PropertyIds id = (PropertyIds)propChangeInfo.PropId;

			switch ( id )
			{
				case PropertyIds.DockedContentExtent:
					if ( null != tptb )
						 this.DockedContentExtent = tptb.DockedContentExtent;
					break;								
				case PropertyIds.DockedContentExtentMin:
					if ( null != tptb )
						this.DockedContentExtentMin = tptb.DockedContentExtentMin;
					break;					
				case PropertyIds.DockedContentExtentMax:	
					if ( null != tptb )
						this.DockedContentExtentMax = tptb.DockedContentExtentMax;
					break;								
				case PropertyIds.FloatingContentSize:	
					if ( null != tptb )
						this.FloatingContentSize = tptb.FloatingContentSize;
					break;								
				case PropertyIds.FloatingContentSizeMin:
					if ( null != tptb )
						this.FloatingContentSizeMin = tptb.FloatingContentSizeMin;
					break;								
				case PropertyIds.FloatingContentSizeMax:	
					if ( null != tptb )
						this.FloatingContentSizeMax = tptb.FloatingContentSizeMax;
					break;					
				case PropertyIds.SelectedTaskPaneTool:
					if (null != tptb )
					 this.SelectedTaskPaneToolKey = tptb.SelectedTaskPaneToolKey;
					break;								
				case PropertyIds.HomeTaskPaneTool:
					if ( null != tptb )
						 this.HomeTaskPaneToolKey = tptb.HomeTaskPaneToolKey;
					break;				
				case PropertyIds.AllowResize:
					if ( null != tptb )
						this.AllowResize = tptb.AllowResize;
					break;				
				case PropertyIds.NavigationButtonStyle:
					if ( null != tptb )
						this.NavigationButtonStyle = tptb.NavigationButtonStyle;
					break;
				case PropertyIds.ShowHomeButton:
					if ( null != tptb )
						this.ShowHomeButton = tptb.ShowHomeButton;
					break;

				// we want to track the underlying properties for all others
				default:
					base.OnUnderlyingToolbarPropChanged(	propChangeInfo );
					break;
			} 
		}
		#endregion Internal
		#endregion Overrides

		#region Interface Implementations

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			if ( null != this.appearanceHolder )
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.activeCaptionAppearanceHolder )
				this.activeCaptionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.hotTrackScrollButtonAppearanceHolder )
				this.hotTrackScrollButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.scrollButtonAppearanceHolder )
				this.scrollButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.navigationButtonAreaAppearanceHolder )
				this.navigationButtonAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.headerToolbar )
				this.headerToolbar.InternalSetToolbarSettings( this.Settings );

			// Apply the menu settings that were deserialized into the temporary variable.
			//
			if ( null != this.serializedMenuSettings )
			{
				this.NavigationMenuTool.InternalSetMenuSettings( this.serializedMenuSettings, true );
				this.serializedMenuSettings = null;
			}

			this.OnDeserialization( sender );
		}

		AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			return AllowDuplicates.AllowMergePlaceholderDuplicates;
		}

		bool IToolsCollectionOwner.CanAddTool( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			return tool is TaskPaneTool || tool is MdiMergePlaceholderTool;
		}

		#endregion Interface Implementations
		#endregion Methods

		#region HistoryList Nested Class

		[Serializable()]
		internal class HistoryList : ICloneable, ISerializable
		{
			#region Constants

			private const int PositionDefault = -1;
			private const int	CountDefault = 0;
			private const int MaxDepthDefault = 0;

			private const int DefaultCapacity = 16;
			#endregion Constants

			#region Member Vars

			private string[] items;

			private int count;

			private int maxDepth;

			#endregion Member Vars

			#region Constructor
			internal HistoryList() : this(HistoryList.DefaultCapacity) {}

			#endregion Constructor

			int position = PositionDefault;

			#region Constructor (internal)
			internal HistoryList(int capacity)
			{
				this.Capacity = capacity;
			}

			#endregion Constructor (internal)

			#region Constructor (protected)

			/// <summary>
			/// Deserialization constructor.
			/// </summary>
			protected HistoryList( SerializationInfo info, StreamingContext context )
			{
                SerializationEntry entry;

                SerializationInfoEnumerator e = info.GetEnumerator();

                while (e.MoveNext())
                {
                    entry = e.Current;

                    switch (entry.Name)
                    {
                        case "Items":
                            this.items = (string[])Utils.DeserializeProperty(entry, typeof(string[]), this.items);
                            break;

                        case "MaxDepth":
                            this.maxDepth = (int)Utils.DeserializeProperty(entry, typeof(int), this.maxDepth);
                            break;

                        case "Count":
                            this.count = (int)Utils.DeserializeProperty(entry, typeof(int), this.count);
                            break;

                        case "Position":
                            this.position = (int)Utils.DeserializeProperty(entry, typeof(int), this.position);
                            break;
                    }
                }

				if ( null == this.items )
					this.items = new string[DefaultCapacity];
			}

			#endregion Constructor (protected)

			#region Properties (Public)

			public bool CanMoveBack
			{
				get { return this.position > 0; }
			}

			public bool CanMoveForward
			{
				get { return this.position < this.count - 1; }
			}

			public int Capacity
			{
				get
				{
					return this.items.Length;
				}
				set
				{
					if (null != this.items)
					{
						if (value == this.items.Length)
							return;
					}

					if (value < this.count)
						throw new ArgumentOutOfRangeException();

					if (value > 0)
					{
						string[] newItems = new string[value];
						if (this.count > 0)
							System.Array.Copy(this.items, 0, newItems, 0, this.count);

						this.items = newItems;
					}
					else
					{
						this.items = new string[HistoryList.DefaultCapacity];
					}
				}
			}

			public int Count
			{
				get
				{
					return this.count;
				}
			}

			public string CurrentItem
			{
				get
				{
					if (this.position >= 0)

						return this.items[this.position];
					return null;
				}
			}

			public int MaxDepth
			{
				get
				{
					return this.maxDepth;
				}
				set
				{
					if (value < 0)
						throw new ArgumentOutOfRangeException();

					this.maxDepth = value;
					this.EnforceMaxDepth();
				}
			}

			#endregion Properties (Public)

			#region Methods (Public)

			public int Add(string item)
			{
				if (this.position == this.count - 1 && this.count == this.items.Length)
					this.EnsureCapacity(this.count + 1);
				else if (this.position < this.count - 1)
				{
					// Clear the stuff above the position...
					System.Array.Clear(this.items, this.position + 1, this.count - 1 - this.position);
					this.count = this.position + 1;
				}

				this.position++;
				this.count = this.position+1;
				this.items[this.position] = item;

				this.EnforceMaxDepth();

				return this.position;
			}

			public void Clear()
			{
				System.Array.Clear(this.items, 0, this.count);
				this.count = 0;
			}

			public object Clone()
			{
				return new HistoryList()
					{
						items = (string[])this.items.Clone(),
						count = this.count,
						maxDepth = this.maxDepth,
						position = this.position
					};
			}

			private void EnforceMaxDepth()
			{
				if (this.maxDepth == 0 || this.maxDepth >= this.count)
					return;

				int trimCount = this.count - this.maxDepth;

				int trimFlag = Math.Min(this.position, trimCount);

				string[] newItems = new string[this.maxDepth];
				Array.Copy(this.items, trimFlag, newItems, 0, Math.Min(this.maxDepth, this.count - trimFlag));

				this.position -= trimFlag;

				this.items = newItems;

				this.count = this.maxDepth;
			}

			private void EnsureCapacity(int min)
			{
				if (this.items.Length >= min)
					return;

				int newCapacity = (this.items.Length == 0) ? HistoryList.DefaultCapacity : this.items.Length * 2;
				if (newCapacity < min)
					newCapacity = min;

				this.Capacity = newCapacity;
			}

			public void MoveBack()
			{
				if (this.position > 0)
					this.position--;
			}

			public void MoveForward()
			{
				if (this.position < this.count - 1)
					this.position++;
			}

			public void TrimToSize()
			{
				this.Capacity = this.count;
			}

			public void Remove(string text, bool removeDuplicateConsecutiveItems)
			{
				if (this.count == 0)
					return;

				int offset = 0;

				for (int i = 0; i < this.count; i++)
				{
					// We need to remove the item if it matches the input,
				    // or if it matches the previous item when removing duplicate consecutive items
					bool removeItem = this.items[i] == text;

                    if (removeItem == false )
                    {
                        if (removeDuplicateConsecutiveItems && offset > 0)
                        {
                            removeItem = this.items[offset - 1] == this.items[i];
                        }
                    }

					if (removeItem)
					{
						this.items[i] = null;

                        if (this.position == i)
                            this.position = offset;
					}
					else
					{
						if (i != offset)
							this.items[offset] = this.items[i];

                        if (this.position == i)
                            this.position = offset;

						offset++;
					}
				}

				this.count = offset;

				if (this.position > this.count - 1)
					this.position = this.count - 1;
			}


			#region ISerializable Members
	 
			void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
			{
                if (this.items.Length > 0)
                    Utils.SerializeProperty(info, "Items", this.items);

                if (this.maxDepth != 0)
                    Utils.SerializeProperty(info, "MaxDepth", this.maxDepth);

                if (this.count != 0)
                    Utils.SerializeProperty(info, "Count", this.count);

                if (this.position != -1)
                    Utils.SerializeProperty(info, "Position", this.position);
			}
	
			#endregion // ISerializable Members

			#endregion Methods (Public)
		} 

		#endregion HistoryList Nested Class

		#region TaskPaneToolPropertyUITypeEditor

		/// <summary>
		/// Typed editor used to select a tab from the parent dock object's tab collection.
		/// </summary>
		public sealed class TaskPaneToolPropertyUITypeEditor : Infragistics.Shared.UITypeEditorListBase
		{
			/// <summary>
			/// Returns the list of items to be displayed in the dropdown list of the property grid
			/// </summary>
			/// <param name="context">The context info that can be used to retrieve object being edited</param>
			/// <param name="provider">That service provider object which can be used to obtain additional services</param>
			/// <param name="value">The value of the field being edited</param>
			/// <param name="currentEntry">The current value that should be set</param>
			/// <returns>An object array containing the items to be displayed in the drop down list</returns>
			protected override object[] GetListItems(ITypeDescriptorContext context, IServiceProvider provider, object value, ref object currentEntry)
			{
				UltraTaskPaneToolbar taskPaneToolbar = context == null ? null : context.Instance as UltraTaskPaneToolbar;

				if ( null == taskPaneToolbar )
					return new object[] {};


                List<ToolBase> visibleTaskPaneTools = new List<ToolBase>();
				foreach ( ToolBase task in taskPaneToolbar.Tools )
				{
					if ( task.VisibleResolved )
					{
						visibleTaskPaneTools.Add( task );

						if ( task == taskPaneToolbar.SelectedTaskPaneTool )
							currentEntry = task;

					}
				}

				return visibleTaskPaneTools.ToArray();
			}

			/// <summary>
			/// Used to validate the item selected from the dropdown
			/// </summary>
			/// <param name="context">The context info that can be used to retrieve object being edited</param>
			/// <param name="provider">That service provider object which can be used to obtain additional services</param>
			/// <param name="value">The value of the field being edited</param>
			/// <param name="selectedEntry">The selected entry from the dropdown</param>
			/// <returns>Either the selected entry or the value that the property should be set to</returns>
			protected override object ValidateEditItem(ITypeDescriptorContext context, IServiceProvider provider, object value, object selectedEntry)
			{
				return selectedEntry;
			}
		}
		#endregion //TaskPaneToolPropertyUITypeEditor

		#region TaskPaneToolPropertyTypeConverter

		/// <summary>
		/// Class used to provide a custom type converter for the SelectedTaskPaneTool and the 
		/// HomeTaskPaneTool properties
		/// </summary>
		public sealed class TaskPaneToolPropertyTypeConverter : TypeConverter
		{
			
		}
		#endregion // TaskPaneToolPropertyTypeConverter

		#region TaskPaneToolbarConverter

		/// <summary>
		/// Type converter for the UltraTaskPaneToolbar that filters the 
		/// Properties list shown in the property grid.
		/// Filtered out Properties: IsMainMenuBar
		/// </summary>
		public class TaskPaneToolbarConverter : UltraToolbar.ToolbarConverter
		{
			#region FilterOutProperty

			private static bool FilterOutProperty( PropertyDescriptor pd )
			{
				string szDisplayName = pd.DisplayName;

				switch ( szDisplayName )
				{
					case "IsMainMenuBar": return true;
				}

				return false;
			}
			#endregion // FilterOutProperty
		
			#region GetProperties

			/// <summary>
			/// Overridden. Returns information on all the properties of the UltraWinTaskPaneToolBar except those which are not supposed to be exposed.
			/// </summary>
			/// <param name="context">Context Info</param>
			/// <param name="value">The object for which the Properties are required</param>
			/// <param name="attributes">Not Used</param>
			/// <returns>Collection of Properties Descriptors for the UltraWinTaskPaneToolbar except those which are to be filtered</returns>
			public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, System.Attribute[] attributes )
			{   
				PropertyDescriptorCollection properties = base.GetProperties( context, value, attributes );

				// Get rid of the properties that needs to be hidden from the users 
				// in the property grid.
				// 
				int removed = 0;

				for ( int i = 0; i < properties.Count; i++ )
				{
					if ( FilterOutProperty( properties[i] ) )
						removed++;
				}
                
				PropertyDescriptor[] pdc = new PropertyDescriptor[ properties.Count - removed ];
				int j = 0;
				for ( int i = 0; i < properties.Count; i++ )
				{
					if ( ! FilterOutProperty( properties[i] ) )
					{
						pdc[j] = properties[i];
						j++;
					}
				}

				return new PropertyDescriptorCollection(pdc);
			}
			#endregion GetProperties
		}
		#endregion //TaskPaneToolbarConverter
	}
}
