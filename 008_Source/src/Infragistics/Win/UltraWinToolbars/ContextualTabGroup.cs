using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;


namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A class containing a collection of ribbon tabs that have been merged with the toolbars manager.
	/// </summary>
	[ Serializable, TypeConverter( typeof( Infragistics.Win.UltraWinToolbars.ContextualTabGroup.ContextualTabGroupConverter ) ) ]
	public class ContextualTabGroup : Infragistics.Shared.KeyedSubObjectBase, System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback
	{
		#region Private Members

		private const string DefaultCaption = null;
		private const bool DefaultVisible = true;

		/// <summary>
		/// The prefix for the key.
		/// </summary>
		internal const string MDI_MERGE_CONTEXTUALTABGROUP_PREFIX_KEY = "_mdichild.merge.contextualtabgroup.key_";

		private string caption = DefaultCaption;
		private Infragistics.Win.UltraWinToolbars.RibbonGroupSettings groupSettings = null;
		private Infragistics.Win.UltraWinToolbars.ContextualTabsCollection tabs = null;
		private Infragistics.Win.UltraWinToolbars.RibbonTabSettings tabSettings = null;
		private Infragistics.Win.AppearanceHolder captionAppearanceHolder = null;
		private int index;
		private Infragistics.Win.UltraWinToolbars.ContextualTabGroup.ContextualTabGroupAccessibleObject contextualTabGroupAccessibilityObject = null;
		private bool inherited = false;

		private bool isMdiMergeContextualTabGroup;
		private ContextualTabGroup underlyingContextualTabGroup;
		private SubObjectPropChangeEventHandler underlyingContextualTabGroupPropChangedHandler;

		private bool visible = DefaultVisible;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Creates a new <b>ContextualTabGroup</b> instance.
		/// </summary>
		/// <param name="key">The key for the contextual tab group.</param>
		public ContextualTabGroup( string key ) : this( key, key )
		{
		}


		/// <summary>
		/// Creates a new <b>ContextualTabGroup</b> instance.
		/// </summary>
		/// <param name="key">The key for the contextual tab group.</param>
		/// <param name="caption">Text that describes the contextual tab group. Typically, grouped tabs are built to represent a particular feature set.</param>
		public ContextualTabGroup( string key, string caption ) : base( key )
		{
			this.caption = caption;
		}

		#endregion // Constructor

		#region Additional Constructor(s) For Serialization
		
		/// <summary>
		/// Initializes an instance of the <see cref="Infragistics.Win.UltraWinToolbars.ContextualTabGroup"/> class using serialization constructors.
		/// </summary>
		/// <param name="info">The data necessary to serialize or deserialize an object.</param>
		/// <param name="context">Description of the source and destination of a given serialized stream, and provides an additional caller-defined context.</param>
		protected ContextualTabGroup( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			System.Runtime.Serialization.SerializationEntry entry;
			System.Runtime.Serialization.SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while( enumerator.MoveNext() )
			{
				entry = enumerator.Current;

				switch( entry.Name )
				{
					#region members
					
					case "Caption":
						this.caption = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.caption );
						break;
					case "CaptionAppearance":
						this.captionAppearanceHolder = (Infragistics.Win.AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Infragistics.Win.AppearanceHolder ), this.captionAppearanceHolder );
						break;
					case "GroupSettings":
						this.groupSettings = (Infragistics.Win.UltraWinToolbars.RibbonGroupSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Infragistics.Win.UltraWinToolbars.RibbonGroupSettings ), this.groupSettings );
						break;
					case "TabSettings":
						this.tabSettings = (Infragistics.Win.UltraWinToolbars.RibbonTabSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Infragistics.Win.UltraWinToolbars.RibbonTabSettings ), this.tabSettings );
						break;
					case "Visible":
						this.visible = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.visible );
						break;
					case "Key":
						this.Key = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.Key );
						break;
					 case "IsMdiMergeContextualTabGroup":
						this.isMdiMergeContextualTabGroup = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.isMdiMergeContextualTabGroup );
						break;
					case "Tag":
						this.DeserializeTag(entry);
						break;
						
					#endregion //members
				}
			}            
		}

		#endregion Additional Constructor(s)

		internal ContextualTabGroup(string key, string caption, bool isMdiMergeContextualTabGroup)
			: this(key, caption)
		{
			this.isMdiMergeContextualTabGroup = isMdiMergeContextualTabGroup;
		}


		#region Caption


		/// <summary>
		/// Text that describes the contextual tab group. Typically, grouped tabs are built to represent a particular feature set.
		/// </summary>
		[ LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_ContextualTabGroup_P_Caption")
		, DefaultValue(DefaultCaption), Localizable(true)]
		public string Caption
		{
			get
			{
				return this.caption;
			}
			set
			{
				if ( value != this.caption )
				{
					this.VerifyCanBeModified( );

					this.caption = value;
					this.NotifyPropChange( PropertyIds.Caption );
				}
			}
		}

		#endregion Caption

		#region CaptionAppearance

		/// <summary>
		/// Returns or sets the Appearance of the caption area used to display this contextualtab group caption.
		/// </summary>
		/// <remarks>
		/// <para class="body">If <b>Appearance</b> has already been assigned to add or more Infragistics controls, any property changes you make to this instance of the Appearance object will affect all of the  other controls sharing this Appearance. This sharing of Appearance objects is done for the sake of eff iciency.</para>
		/// </remarks>
		[ LocalizedDescription("LD_ContextualTabGroup_P_CaptionAppearance")
		, LocalizedCategory("LC_Appearance")
		,DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public Infragistics.Win.AppearanceBase CaptionAppearance
		{
			get
			{
				// Initialize the appearance holder.
				//
				if ( null == this.captionAppearanceHolder )
					CreateAppearanceHolder( ref this.captionAppearanceHolder );

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.captionAppearanceHolder, this.ToolbarsManager);

				return this.captionAppearanceHolder.Appearance;
			}

			set
			{
				this.SetAppearanceHolder(ref this.captionAppearanceHolder, value);

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.captionAppearanceHolder, this.ToolbarsManager);

				this.NotifyPropChange( Infragistics.Win.UltraWinToolbars.PropertyIds.CaptionAppearance );
			}
		}

		/// <summary>
		/// Returns true if this object has an Appearance
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasCaptionAppearance
		{
			get
			{
				return ( null != this.captionAppearanceHolder && this.captionAppearanceHolder.HasAppearance );
			}
		}

		/// <summary>
		/// Indicates if the appearance should be serialized.
		/// </summary>
		/// <returns>A boolean indicating whether or not the caption appearance should be serialized.</returns>
		protected bool ShouldSerializeCaptionAppearance()
		{
			return null != this.captionAppearanceHolder && this.captionAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the caption appearance.
		/// </summary>
		public void ResetCaptionAppearance( )
		{
			if ( this.HasCaptionAppearance )
			{
				this.captionAppearanceHolder.Reset( );
				this.NotifyPropChange( Infragistics.Win.UltraWinToolbars.PropertyIds.CaptionAppearance );
			}
		}

		#endregion // CaptionAppearance

		#region GroupSettings

		/// <summary>
		/// Returns an instance of the <see cref="RibbonGroupSettings"/> class that contains various settings for every group associated with this contextual group.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ), 
		LocalizedDescription("LD_ContextualTabGroup_P_GroupSettings"), 
		LocalizedCategory("LC_Behavior")]
		public RibbonGroupSettings GroupSettings              
		{
			get
			{
				if ( null == this.groupSettings )
				{
					this.groupSettings = new Infragistics.Win.UltraWinToolbars.RibbonGroupSettings( this );
					this.groupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				
				return this.groupSettings;
			}
		}

		/// <summary>
		/// Indicates if the group settings have been created.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		  Browsable( false )  ]
		public bool HasGroupSettings
		{
			get { return null != this.groupSettings; }
		}

		/// <summary>
		/// Indicates if the group settings should be serialized.
		/// </summary>
		/// <returns>A boolean that indicates if the group settings should be serialized</returns>
		public bool ShouldSerializeGroupSettings()
		{
			return this.groupSettings != null && this.groupSettings.Owner == this && this.groupSettings.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the group settings serializable properties
		/// </summary>
		public void ResetGroupSettings()
		{
			if ( null != this.groupSettings )
				this.groupSettings.Reset();
		}

		#endregion // GroupSettings

		#region ParentCollection

		/// <summary>
		/// Returns the collection that contains this contextual tab group.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public ContextualTabGroupCollection ParentCollection
		{
			get
			{
				return (ContextualTabGroupCollection)base.PrimaryCollection;
			}
		}

		#endregion // Collection

		#region Ribbon

		/// <summary>
		/// Returns the parent <see cref="Ribbon"/>.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public Ribbon Ribbon
		{
			get 
			{ 
				ContextualTabGroupCollection parentCollection = this.ParentCollection;

				return parentCollection != null 
					? parentCollection.Ribbon 
					: null;
			}
		}

		#endregion // Ribbon

		#region Tabs

		/// <summary>
		/// Returns a collection of <see cref="RibbonTab"/>s.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		, Browsable( false ) ]
		public ContextualTabsCollection Tabs
		{
			get
			{
				if ( this.tabs == null )
				{
					this.tabs = new ContextualTabsCollection( this );
					this.tabs.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.tabs;
			}
		}
		#region ShouldSerializeTabs

		/// <summary>
		/// Indicates if the tabs collection should be seialized. Set if there are tabs in the collection.
		/// </summary>
		public bool ShouldSerializeTabs()
		{
			return this.tabs != null && this.tabs.Count > 0;
		}

		#endregion // ShouldSerializeTabs

		#region ResetTabs

		/// <summary>
		/// Clears the collection of tabs.
		/// </summary>
		public void ResetTabs()
		{
			if ( this.tabs != null )
				this.tabs.Clear();
		}

		#endregion //ResetTabs

		#endregion // Tabs
	
		#region TabSettings

		/// <summary>
		/// Returns an instance of the <see cref="RibbonTabSettings"/> class that contains various settings for every tab in this group.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		LocalizedDescription("LD_ContextualTabGroup_P_TabSettings"), 
		LocalizedCategory("LC_Behavior")]
		public RibbonTabSettings TabSettings
		{
			get
			{
				if ( null == this.tabSettings )
				{
					this.tabSettings = new RibbonTabSettings( this );
					this.tabSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				
				return this.tabSettings;
			}
		}

		/// <summary>
		/// Indicates if the tab settings have been created.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		  Browsable( false )  ]
		public bool HasTabSettings
		{
			get { return null != this.tabSettings; }
		}

		/// <summary>
		/// Indicates if the tab settings should be serialized.
		/// </summary>
		/// <returns>A boolean that indicates if the tab settings should be serialized.</returns>
		public bool ShouldSerializeTabSettings()
		{
			return (null != this.tabSettings) && (this.tabSettings.Owner == this) && this.tabSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the serializable tab ssettings properties
		/// </summary>
		public void ResetTabSettings()
		{
			if ( null != this.tabSettings )
				this.tabSettings.Reset();
		}

		#endregion // TabSettings

		#region UIElement

		/// <summary>
		/// Returns the UIElement associated with this UltraToolbarsManager.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note:</b> This property is available regardless of whether the control is currently visible on the screen.
		/// This means that it may not be possible to get the correct UIElement for the given object. For example, at initialization this property 
		/// will only be able to return the UIElement corresponding to the object in the topmost row of the topmost toolbar. This is because the UIElements 
		/// corresponding to Toolbars other than the topmost toolbar in the UltraToolbarsManager have not yet been generated at the time when this property is called.
		/// </para>
		/// </remarks>
		/// <returns>Returns null if no associated UIElement is found.</returns>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		internal UIElement UIElement
		{
			get
			{
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

				if ( toolbarsManager == null )
					return null;

				
				return toolbarsManager.GetUIElement( typeof(ContextualTabGroupCaptionUIElement), this );
			}
		}
		#endregion // UIElement
	
		#region UnderlyingContextualTabGroup

		/// <summary>
		/// Returns the contextual tab group of the MDI child that this group is merged with.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public ContextualTabGroup UnderlyingContextualTabGroup
		{
			get
			{
				return this.underlyingContextualTabGroup;
			}
		}
		#endregion //UnderlyingContextualTabGroup

		#region Visible

		/// <summary>
		/// Indicates whether this tab group is visible.
		/// </summary>
		[ LocalizedDescription("LD_ContextualTabGroup_P_Visible")
		, LocalizedCategory("LC_Behavior"), DefaultValue(DefaultVisible)]
		public bool Visible
		{
			get
			{
				return this.visible;
			}           
			set
			{
				if ( value != this.visible )
				{
					this.VerifyCanBeModified( );

					this.visible = value;
					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

		internal bool VisibleResolved
		{
			get { return this.IsVisible(true); }
		}

		#endregion // Visible

		#region Internal

		internal bool CanBeModified
		{
			get
			{
				return false == this.inherited ||
					null == this.ToolbarsManager ||
					false == this.ToolbarsManager.IsDesignMode;
			}
		}

		internal Color DefaultBackColor
		{
			get
			{
				switch ( this.Index % 6 )
				{
					case 0:
						return Office2007ColorTable.Colors.ContextualTabGroupBackColorFirstDefault;
					case 1:
						return Office2007ColorTable.Colors.ContextualTabGroupBackColorSecondDefault;
					case 2:
						return Office2007ColorTable.Colors.ContextualTabGroupBackColorThirdDefault;
					case 3:
						return Office2007ColorTable.Colors.ContextualTabGroupBackColorFourthDefault;
					case 4:
						return Office2007ColorTable.Colors.ContextualTabGroupBackColorFifthDefault;
					case 5:
						return Office2007ColorTable.Colors.ContextualTabGroupBackColorSixthDefault;
					default:
						return Color.Transparent;
				}
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		internal int Index
		{
			get
			{
				if ( null != this.ParentCollection )
				{
					if ( this.index < 0 ||
						 this.index >= ParentCollection.Count ||
						 ParentCollection[this.index] != this )
					{
						this.index = ParentCollection.IndexOf( this );
					}
				}
				else
				{
					this.index = -1;
				}
				return this.index;
			}
		}

		internal bool Inherited
		{
			get
			{
				return this.inherited;
			}

			set
			{
				this.inherited = value;
			}
		}

		internal bool IsHiddenByMdiMerge
		{
			get
			{
				// Convenience method used to determine whether or not a tab
				// has been hidden by a parent UltraToolbarsManager.
				if ( this.isMdiMergeContextualTabGroup && null == this.underlyingContextualTabGroup )
				{
					return true;
				}

				return false;
			}
		}

		internal bool IsMdiMergeContextualTabGroup
		{
			get { return this.isMdiMergeContextualTabGroup; }
		}

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return null == this.Ribbon 
					? null 
					: this.Ribbon.ToolbarsManager;
			}
		}


		internal Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager tm = this.ToolbarsManager;

				return tm == null
					? null
					: StyleUtils.GetRole( tm, StyleUtils.Role.RibbonContextualTabGroupCaption );
			}
		}

		internal protected SubObjectPropChangeEventHandler UnderlyingContextualTabGroupPropChangedHandler
		{
			get
			{
				if ( null == this.underlyingContextualTabGroupPropChangedHandler )
					this.underlyingContextualTabGroupPropChangedHandler = new SubObjectPropChangeEventHandler( this.OnUnderlyingContextualTabGroupPropChanged );

				return this.underlyingContextualTabGroupPropChangedHandler;
			}
		}

		#endregion // Internal

		#region ShouldSerialize

		/// <summary>
		/// Indicates whether the object has changed from its default state and needs to be serialized.
		/// </summary>
		public bool ShouldSerialize()
		{
			return this.caption != DefaultCaption || 
				this.ShouldSerializeCaptionAppearance() ||			
				this.ShouldSerializeTag() ||
				this.ShouldSerializeGroupSettings() || 
				this.visible != DefaultVisible || 
				this.ShouldSerializeTabs() ||
				this.ShouldSerializeTabSettings();
		}

		#endregion // ShouldSerialize

		#region Reset

		/// <summary>
		/// Resets the object's serializable properties to their default values.
		/// </summary>
		public void Reset()
		{
			this.Caption = DefaultCaption;
			this.ResetCaptionAppearance();			
			this.ResetTag();
			this.ResetGroupSettings();
			this.ResetTabs();
			this.Visible = DefaultVisible;
			this.ResetTabSettings();
		}

		#endregion // Reset

		#region Methods

		internal int CalculatePreferredWidth()
		{
			if ( this.Ribbon == null )
				return 0;

			AppearanceData appearance = new AppearanceData();

			AppearancePropFlags flags = DrawUtility.AllRibbonCaptionProps;

			this.ResolveCaptionAppearance(
				ref appearance,
				ref flags);

			Font font = null;

			if (this.Ribbon.RibbonContainer != null ) 
				font = this.Ribbon.RibbonContainer.Font;

			return this.Ribbon.ToolbarsManager.MeasureString(
				ref appearance,
				font,
				this.Caption
				).Width;

		}

		internal Color GetScenicTabPageBorderColor()
		{
			AppearanceData appearance = new AppearanceData();

			AppearancePropFlags flags = AppearancePropFlags.BorderColor | AppearancePropFlags.BackColor2;

			this.ResolveCaptionAppearance(
				ref appearance,
				ref flags);

			if ( !appearance.BorderColor.IsEmpty )
				return appearance.BorderColor;

			return this.DefaultBackColor;
		}

		internal RibbonTab GetFirstTab( bool visibleOnly )
		{
			RibbonTab first = null;

			for ( int i = 0; i < this.Tabs.Count; i++ )
			{
				// Call VisibleResolved rather than Visible, as
				// Visible doesn't always reflect the actual visibility of the tab.
				if ( !visibleOnly || this.Tabs[i].VisibleResolved )
				{
					if ( first == null ||
						 this.Tabs[i].Index < first.Index )
					{
						first = this.Tabs[i];
					}
				}
			}

			return first;
		}

		internal void Initialize()
		{
			if ( this.ToolbarsManager != null )
			{
				if ( this.groupSettings != null )
					this.groupSettings.Initialize( this );
               
				if( this.tabs != null )
					this.tabs.Initialize( this );

				if (this.tabSettings != null)
					this.tabSettings.Initialize( this );

				if ( this.captionAppearanceHolder != null)
					this.captionAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
			}
		}

		internal void InitializeMdiMergeTabGroupFromChild( ContextualTabGroup group )
		{
			// Initializes a merged tab group from a supplied child tab group.

			if ( group.caption != DefaultCaption )
				this.caption = group.caption;
			
			if ( group.ShouldSerializeCaptionAppearance() )
				this.CaptionAppearance = (AppearanceBase)group.CaptionAppearance.Clone();

			if ( group.ShouldSerializeTag() )
				this.Tag = group.Tag;

			if ( group.visible != DefaultVisible )
				this.visible = group.visible;
		}

		internal void InternalSetUnderlyingTabGroup( ContextualTabGroup underlyingMdiChildTabGroup )
		{
			// Reassigns the underlying reference to the child tab group.
			if ( underlyingMdiChildTabGroup == this.underlyingContextualTabGroup )
				return;

			if (null != underlyingMdiChildTabGroup && underlyingMdiChildTabGroup.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager)
				return;

			this.UnhookUnderlyingContextualTabGroup();

			this.underlyingContextualTabGroup = underlyingMdiChildTabGroup;

			this.HookUnderlyingContextualTabGroup();

			if ( null != this.underlyingContextualTabGroup )
			{
				this.Visible = this.underlyingContextualTabGroup.Visible;
				this.Caption = this.underlyingContextualTabGroup.Caption;
				this.CaptionAppearance = this.underlyingContextualTabGroup.CaptionAppearance;
			}
		}

		internal void InvalidateCaption()
		{
			UIElement element = this.UIElement;

			if (element != null)
				element.Invalidate();
		}

		internal void InvalidateGroupLayouts( bool invalidateItems )
		{
			int count = this.Tabs.Count;

			for ( int i = 0; i < count; i++ )
				this.tabs[i].InvalidateGroupLayouts( invalidateItems );
		}

		internal bool IsVisible( bool considerCustomizeMode )
		{
			if (considerCustomizeMode)
			{
				Ribbon ribbon = this.Ribbon;

				if (ribbon != null &&
					ribbon.Customizing &&
					ribbon.IsDesignMode)
				{
					return true;
				}
			}
			
			return !this.IsHiddenByMdiMerge && this.visible;
		}

		/// <summary>
		/// Returns the resolved appearance of the object based on the supplied context.
		/// </summary>
		/// <param name="appearance">The AppearanceData object that will be modified based upon this instance's appearance property and the default and current theme.</param>
		/// <param name="requestedProps">The properties that should be resolved.</param>
		internal void ResolveCaptionAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ToolbarStyle style = this.ToolbarsManager == null ? ToolbarStyle.Default : this.ToolbarsManager.StyleResolved;
            ResolutionOrderInfo roInfo = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
            Infragistics.Win.AppStyling.UIRole role = this.UIRole;
            
            if (this.ToolbarsManager != null && this.ToolbarsManager.EnforceOffice2007Resolution)
			{
				if ((requestedProps & AppearancePropFlags.TextHAlign) != 0)
				{
					appearance.TextHAlign = HAlign.Left;
					requestedProps &= ~AppearancePropFlags.TextHAlign;
				}
				if ((requestedProps & AppearancePropFlags.TextVAlign) != 0)
				{
					appearance.TextVAlign = VAlign.Middle;
					requestedProps &= ~AppearancePropFlags.TextVAlign;
				}
				if ((requestedProps & AppearancePropFlags.Image) != 0)
				{
					appearance.Image = null;
					requestedProps &= ~AppearancePropFlags.Image;
				}
			}   

            if (roInfo.UseStyleBefore && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            if (roInfo.UseControlInfo && this.HasCaptionAppearance)
				this.CaptionAppearance.MergeData(ref appearance, ref requestedProps);

			if (roInfo.UseStyleAfter && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if ((requestedProps & AppearancePropFlags.TextTrimming) != 0) 
			{
				appearance.TextTrimming = TextTrimming.Word;
				requestedProps ^= AppearancePropFlags.TextTrimming;
			}
			if ((requestedProps & AppearancePropFlags.TextHAlign) != 0) 
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps ^= AppearancePropFlags.TextHAlign;
			}
			if ((requestedProps & AppearancePropFlags.TextVAlign) != 0) 
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps ^= AppearancePropFlags.TextVAlign;
			}
			if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0) 
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps ^= AppearancePropFlags.ImageHAlign;
			}
			
			if ((requestedProps & AppearancePropFlags.ImageVAlign) != 0) 
			{
				appearance.ImageVAlign = VAlign.Bottom;
				requestedProps ^= AppearancePropFlags.ImageVAlign;
			}
										
			if (style == ToolbarStyle.Office2007)
			{
				if ( (requestedProps & AppearancePropFlags.ForeColor) != 0 )
				{
					if (this.Ribbon.IsOnGlassArea)
					{
						Version ver = Environment.OSVersion.Version;
						bool isVistaOrHigher = ver.Major > 6 || ( ver.Major == 6 && ver.Minor >= 1 );

						Form form = this.ToolbarsManager.DockWithinContainer as Form;

						if ( false == isVistaOrHigher && null != form && FormWindowState.Maximized == form.WindowState )
							appearance.ForeColor = Color.White;
						else
							appearance.ForeColor = Color.Black;
					}
					else if (Utilities.IsHighContrast)
					{
						appearance.ForeColor = SystemColors.ActiveCaptionText;
					}
					else
					{
						appearance.ForeColor = Office2007ColorTable.Colors.TabNonSelectedForeColor;
					}
				
					requestedProps ^= AppearancePropFlags.ForeColor;
				}
			
				if ( (requestedProps & AppearancePropFlags.BackColor) != 0 )
				{
					if (Utilities.IsHighContrast)
					{
						appearance.BackColor = SystemColors.ActiveCaption;
					}
					else
					{
						appearance.BackColor = this.DefaultBackColor;
					}
				
					requestedProps ^= AppearancePropFlags.BackColor;
				}

				if ( (requestedProps & AppearancePropFlags.BackColor2) != 0 )
				{
					appearance.BackColor2 = Color.Transparent;
					requestedProps ^= AppearancePropFlags.BackColor2;
				}
				if (Utilities.IsHighContrast && (requestedProps & AppearancePropFlags.BorderColor) != 0)
				{
					appearance.BorderColor = this.DefaultBackColor;
					requestedProps ^= AppearancePropFlags.BorderColor;
				}
			}
			else if ( style == ToolbarStyle.ScenicRibbon )
			{
				if ( (requestedProps & AppearancePropFlags.ForeColor) != 0 )
				{
					appearance.ForeColor = ScenicRibbonColorTable.Colors.TabForeColor;
				
					requestedProps ^= AppearancePropFlags.ForeColor;
				}

				// compute background colors
				Color BackColor = this.DefaultBackColor;

				if ( (requestedProps & AppearancePropFlags.BackColor2) != 0 )
				{
					appearance.BackColor2 = BackColor;
					requestedProps ^= AppearancePropFlags.BackColor2;
				}

				Color BackColor2 = appearance.BackColor2;

				if ( BackColor2.IsEmpty )
					BackColor2 = BackColor;

				if ( (requestedProps & AppearancePropFlags.BackColor) != 0 )
				{
					appearance.BackColor = Color.FromArgb( 128,
						ControlPaint.Dark( BackColor2, 0.01f ) );
					
					requestedProps ^= AppearancePropFlags.BackColor;
				}
			
				if ( (requestedProps & AppearancePropFlags.BorderColor) != 0 )
				{
					appearance.BorderColor = ControlPaint.Dark( BackColor2, 0.01f );
					requestedProps ^= AppearancePropFlags.BorderColor;
				}
			}
			else
			{
				if ( (requestedProps & AppearancePropFlags.ForeColor) != 0 )
				{
					// get a copy of the caption area's appearance
					AppearanceData tmpAppData = new AppearanceData();
					AppearancePropFlags tmpRequestedProps = AppearancePropFlags.ForeColor;
					this.Ribbon.ResolveCaptionAreaAppearance(ref tmpAppData, ref tmpRequestedProps );

					if (tmpAppData.ForeColor.IsEmpty == false &&
						tmpAppData.ForeColor != Color.Empty)
					{
						appearance.ForeColor = tmpAppData.ForeColor;
						requestedProps ^= AppearancePropFlags.ForeColor;
					}
				}

				// The Ribbon will draw these themselves.
				if ((requestedProps & AppearancePropFlags.BackColor) != 0 )
				{
					appearance.BackColor = Color.Transparent;
					requestedProps ^= AppearancePropFlags.BackColor;
				}

				if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
				{
					appearance.BackColor2 = this.DefaultBackColor;
					requestedProps ^= AppearancePropFlags.BackColor2;
				}
			}

			if ( (requestedProps & AppearancePropFlags.BackGradientStyle) != 0 )
			{
				if (Utilities.IsHighContrast)
					appearance.BackGradientStyle = GradientStyle.None;
				else
					appearance.BackGradientStyle = GradientStyle.Vertical;

				requestedProps ^= AppearancePropFlags.BackGradientStyle;
			}

			if ( ( requestedProps & AppearancePropFlags.AlphaLevel ) != 0 &&
				!this.visible && this.VisibleResolved )
			{
				appearance.AlphaLevel = (short)125;                
                requestedProps ^= AppearancePropFlags.AlphaLevel;
			}

			// clear all unused props
			requestedProps &= ~(DrawUtility.AllRibbonCaptionProps);
		}

		internal void VerifyCanBeModified()
		{
			if ( !this.CanBeModified )
				throw new NotSupportedException( SR.GetString( "LE_V2_Exception_113" ) );
		}

		private void CreateAppearanceHolder( ref AppearanceHolder appearanceHolder )
		{
			if ( null == appearanceHolder )
			{
				appearanceHolder = new AppearanceHolder();

				appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		private void DisposeAppearanceHolder( ref AppearanceHolder appearanceHolder )
		{
			if ( appearanceHolder != null )
			{
				appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				appearanceHolder.Reset();
				appearanceHolder = null;
			}
		}

		private void HookUnderlyingContextualTabGroup()
		{
			if (null == this.underlyingContextualTabGroup)
				return;

			// We need to allow sharing of the RibbonGroupSettings and RibbonTabSettings.
			//
			this.InternalSetSettings(this.underlyingContextualTabGroup.GroupSettings, ref this.groupSettings);
			this.InternalSetSettings(this.underlyingContextualTabGroup.TabSettings, ref this.tabSettings);

			this.underlyingContextualTabGroup.SubObjectPropChanged += this.UnderlyingContextualTabGroupPropChangedHandler;
		}

		private void InternalSetSettings<T>(T newSettings, ref T settingsMember) where T : SubObjectBase
		{
			if (null != settingsMember)
				settingsMember.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			settingsMember = newSettings; 
		}

		private void OnUnderlyingContextualTabGroupPropChanged(PropChangeInfo propChangeInfo)
		{
			if (null == this.ToolbarsManager || this.ToolbarsManager.Initialized == false)
				return;

			ContextualTabGroup group = propChangeInfo.Source as ContextualTabGroup;
			if (null == group)
				return;

			// if we can't convert to the appropriate ids there is nothing 
			// to do here.
			if (false == propChangeInfo.PropId is PropertyIds)
				return;

			switch ((PropertyIds)propChangeInfo.PropId)
			{
				case PropertyIds.Caption:
					this.Caption = group.Caption;
					return;
				case PropertyIds.CaptionAppearance:
					this.CaptionAppearance = group.CaptionAppearance;
					return;
				case PropertyIds.Visible:
					this.Visible = group.Visible;
					break;
			}
		}

		private void ProcessGroupSettingsChange( PropChangeInfo propChange )
		{
			if ( null == propChange || !(propChange.PropId is PropertyIds) )
				return;

			PropertyIds id = (PropertyIds)propChange.PropId;

			switch ( id )
			{
				case PropertyIds.CanCollapse:
					this.InvalidateGroupLayouts(true);
					break;
			}
		}

		private void UnhookUnderlyingContextualTabGroup()
		{
			if (null == this.underlyingContextualTabGroup)
				return;

			this.InternalSetSettings<RibbonGroupSettings>(null, ref this.groupSettings);
			this.InternalSetSettings<RibbonTabSettings>(null, ref this.tabSettings);

			this.underlyingContextualTabGroup.SubObjectPropChanged -= this.UnderlyingContextualTabGroupPropChangedHandler;
			this.underlyingContextualTabGroup = null;
		}

		private void SetAppearanceHolder(ref AppearanceHolder appearanceHolder, AppearanceBase value)
		{
			// If the AppearanceHolder is null or it does not have an Appearance or the value
			// supplied is not the same as the appearance associated with the AppearanceHolder...
			//
			if ( null == appearanceHolder || false == appearanceHolder.HasAppearance || value != appearanceHolder.Appearance )
			{
				// ... create the holder if needed and set the value
				//
				if ( null == appearanceHolder )
					CreateAppearanceHolder(ref appearanceHolder);

				appearanceHolder.Appearance = value;
			}
		}

		#endregion // Methods

		#region ISerializable.GetObjectData	
		
			/// <summary>
			/// Called when an instance of this class is serialized.
			/// </summary>
			/// <param name="info">An instance of SerializationInfo that will receive the serialized property values for this column.</param>
			/// <param name="context">An instance of StreamingContext containing the serialization options.</param>
		[ SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}
	
		#endregion	// ISerializable.GetObjectData
    
		#region IDeserializationCallback implementation

		/// <summary>
		/// Invoked when a deserialize operation completes.
		/// </summary>
		/// <param name="sender">The object that initiated the callback.</param>
		protected virtual void OnDeserialization(object sender)
		{
		}

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			if ( null != this.groupSettings )
				this.groupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( this.tabs != null )
				this.tabs.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.tabSettings )
				this.tabSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.captionAppearanceHolder )
				this.captionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.OnDeserialization(sender);
		}

		#endregion
    
		#region ISerializable.GetObjectData

		[ SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context)
		{
			if (this.caption != DefaultCaption)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Caption", this.caption );
			
			if ( null != this.captionAppearanceHolder )
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "CaptionAppearance", this.captionAppearanceHolder);
			
			if (this.ShouldSerializeGroupSettings())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "GroupSettings", this.groupSettings);
			
			if (this.ShouldSerializeTabSettings())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "TabSettings", this.tabSettings);
			
			if (this.visible != DefaultVisible)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Visible", this.visible);
			
			if ( this.ShouldSerializeKey() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Key", this.Key);

			// This will call the appropriate methods of the derived class.
			//
			this.SerializeTag( info );

			if (this.isMdiMergeContextualTabGroup)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "IsMdiMergeContextualTabGroup", this.isMdiMergeContextualTabGroup);



			this.GetObjectData( info, context );
		}
	
		#endregion	// ISerializable.GetObjectData

		#region OnAddedToCollection

		/// <summary>
		/// Called when the object has just been added to a collection.
		/// </summary>
		/// <param name="primaryCollection">The collection to which the 
		/// object has just been added.</param>
		protected override void OnAddedToCollection(KeyedSubObjectsCollectionBase primaryCollection)
		{
			if ( primaryCollection is ContextualTabGroupCollection )
			{
				base.OnAddedToCollection(primaryCollection);
				this.Initialize();
			}
		}

		#endregion // OnAddedToCollection

		#region OnDispose

		/// <summary>
		/// Invoked when the obejct is being disposed of.
		/// </summary>
		protected override void OnDispose()
		{
			this.DisposeAppearanceHolder( ref this.captionAppearanceHolder );

			if (this.HasTabSettings)
				this.TabSettings.Dispose();

			if (this.HasGroupSettings)
				this.GroupSettings.Dispose();

			if (null != this.tabs)
				this.tabs.Dispose();

			base.OnDispose();
		}

		#endregion // OnDispose

		#region OnRemovedFromCollection

		/// <summary>
		/// Called when the object has just been removed from a collection.
		/// </summary>
		/// <param name="primaryCollection">The collection from which the 
		/// object has just been removed.</param>
		protected override void OnRemovedFromCollection(KeyedSubObjectsCollectionBase primaryCollection)
		{
			base.OnRemovedFromCollection(primaryCollection);
		}

		#endregion // OnRemovedFromCollection

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when one of the object's sub objects notifies it that 
		/// one of its properties have changed.
		/// </summary>
		/// <param name="propChange">Contains information about the change.</param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{			
			PropertyIds propId;
			
			if ( this.tabs == propChange.Source )
			{
                if( null != propChange.Trigger )
					return;

                propId = PropertyIds.Tabs;			
			}
            else if ( this.tabSettings == propChange.Source )
				propId = PropertyIds.TabSettings;

            // if the source of the property change
            // was the group settings then invalidate
            // the group layout
			else if ( this.groupSettings == propChange.Source )
			{
				this.ProcessGroupSettingsChange(propChange.Trigger);

                propId = PropertyIds.GroupSettings;
			}
			else if ( null != this.captionAppearanceHolder && this.captionAppearanceHolder.RootAppearance == propChange.Source )
				propId = PropertyIds.CaptionAppearance;
			else
				propId = (PropertyIds)(-1);			

            this.NotifyPropChange( propId, propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region ToString

		/// <summary>
		/// Returns the string representation of the object.
		/// </summary>
		/// <returns>The string representation of the object.</returns>
		public override string ToString( )
		{
			return string.Format("{0}[ {1} ] - {2}", (this.Inherited ? "*" : string.Empty), this.Key, this.Caption);
		}

		#endregion // ToString

		#region ContextualTabGroupAccessibilityObject

		/// <summary>
		/// Returns the accessible object representing the caption of this contextual tab group.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public AccessibleObject ContextualTabGroupAccessibilityObject
		{
			get
			{
				if ( this.contextualTabGroupAccessibilityObject == null )
					this.contextualTabGroupAccessibilityObject = new ContextualTabGroupAccessibleObject( this );

				return this.contextualTabGroupAccessibilityObject.AccessibleObject;
			}
		}

		#endregion // ContextualTabGroupAccessibilityObject

		#region ContextualTabGroupAccessibleObject

		/// <summary>
		///  This class represents the caption of contextual tab group in <see cref="ContextualTabGroup"/> class from the standpoint of accessibility.
		/// </summary>
		public class ContextualTabGroupAccessibleObject : AccessibleObjectWrapper
		{
			#region Constructor

			/// <summary>
			///  This constructor creates a new instance of the <see cref="ContextualTabGroupAccessibleObject"/> class. 
			/// </summary>
			/// <param name="contextualTabGroup"><see cref="ContextualTabGroup"/> that this class represents</param>
			public ContextualTabGroupAccessibleObject( ContextualTabGroup contextualTabGroup )
			{
				this.contextualTabGroup = contextualTabGroup;
			}

			#endregion //Constructor

			#region Properties

				#region Public

			/// <summary>
			/// The boundaries of the contextual tab group in the screen coordinate.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					Rectangle rect = Rectangle.Empty;

					ContextualTabGroupCaptionUIElement element = this.ContextualTabGroupCaptionUIElement;
					if ( element != null )
						rect = element.Rect;
					Control control = this.Ribbon.RibbonContainer;

					if ( control == null )
						return Rectangle.Empty;
					rect = control.RectangleToScreen( rect );
					return rect;		
				}
			}

			#endregion //Public

				#region Protected

			/// <summary>
			/// Returns the control that is used by the accessibility object to marshall calls to the control's thread.
			/// </summary>
			protected override Control GetMarshallingControl()
			{
				UltraToolbarsManager ultraToolbarManager = this.Ribbon.ToolbarsManager;

				if ( ultraToolbarManager == null )
					return null;

				return ultraToolbarManager.DockWithinContainer;
			}

			#endregion //Protected

				#region Public

			/// <summary>
			/// The name of the contextual tab group.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;
					if ( name != null && name.Length > 0 )
						return name;

					return this.contextualTabGroup.Caption;
				}
		
				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Navigates the container.
			/// </summary>
			/// <param name="navdir">Enumerated value that indicates the next accessible object. </param>
			/// <returns>The next accessible object in the specified direction.</returns>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				int numberOfTabGroup = this.contextualTabGroup.ParentCollection.Count - 1;
				switch( navdir )
				{
					case AccessibleNavigation.FirstChild:
					case AccessibleNavigation.LastChild:
						return null;

					case AccessibleNavigation.Left:
						if ( this.contextualTabGroup.index > 0 )
							navdir = AccessibleNavigation.Previous;
						else
							return this.Parent.Navigate( navdir );
						break;
					case AccessibleNavigation.Right:
						if ( this.contextualTabGroup.index < numberOfTabGroup )
							navdir = AccessibleNavigation.Next;
						else
							return this.Parent.Navigate( navdir );
						break;
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
						return this.Parent.Navigate( navdir );
				}

				int tgIndex = this.contextualTabGroup.Index;
				switch( navdir )
				{
					case AccessibleNavigation.Next:
						tgIndex++;
						break;
					case AccessibleNavigation.Previous:
						tgIndex--;
						break;
				}
				if ( tgIndex < 0 || tgIndex > numberOfTabGroup )
					return null;
				return this.contextualTabGroup.ParentCollection[tgIndex].ContextualTabGroupAccessibilityObject;
			}

			/// <summary>
			/// Parent of the contextual tab group.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.Ribbon.RibbonCaptionAreaAccessibilityObject;
				}
			}

			/// <summary>
			/// Role of the contextual tab group.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.PushButton;
				}
			}

			/// <summary>
			/// State of the contextual tab group.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;
					if ( this.ContextualTabGroupCaptionUIElement == null )
						state |= AccessibleStates.Invisible;
					if ( this.contextualTabGroup.VisibleResolved == false )
						state |= AccessibleStates.Invisible;
					return state;
				}
			}

				#endregion //Public

			#endregion //Properties

			#region Methods

				#region Private

			private ContextualTabGroupCaptionUIElement ContextualTabGroupCaptionUIElement
			{
				get
				{

					return this.Ribbon.GetRibbonElement( typeof(ContextualTabGroupCaptionUIElement), this.contextualTabGroup ) as ContextualTabGroupCaptionUIElement;
				}
			}

			private Ribbon Ribbon
			{
				get
				{
					return this.contextualTabGroup.Ribbon;
				}
			}

				#endregion //Private

			#endregion //Methods
	
			#region Internal Methods

			/// <summary>
			/// ContextualTabGroup that this accessibility object is pointing to.
			/// </summary>
			public ContextualTabGroup ContextualTabGroup
			{
				get
				{
					return this.contextualTabGroup;
				}
			}
	
			#endregion //Internal Methods
		
			#region Private Members

			private ContextualTabGroup contextualTabGroup;

			#endregion //Private Members
		}
		#endregion //ContextualTabGroupAccessibleObject
	
        #region ContextualTabGroupConverter

		
		/// <summary>
		///  <para class="body">The <b>ContextualTabGroupConverter</b> is the converter for <see cref="ContextualTabGroup"/>.</para>
		/// </summary>
		public class ContextualTabGroupConverter :System.ComponentModel.ExpandableObjectConverter
		{
			#region CanConvertTo

			/// <summary>
			/// Only converts to an instance descriptor.
			/// </summary>
			/// <param name="context"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			#endregion // CanConvertTo

			#region ConvertTo

			/// <summary>
			/// Only convert to instance descriptor.
			/// </summary>
			/// <param name="context"></param>
			/// <param name="culture"></param>
			/// <param name="value"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{   
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
				{
					ConstructorInfo ctor = value.GetType().GetConstructor( new Type[] { typeof(string) } );
                    ContextualTabGroup tabGroup = (ContextualTabGroup)value;
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ctor, new object[] { tabGroup.Key }, false );
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}

			#endregion // ConvertTo
		}
		#endregion // ContextualTabGroupConverter

    }
}
