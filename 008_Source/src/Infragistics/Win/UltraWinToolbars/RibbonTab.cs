#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;

using System.Drawing.Design;
using System.Reflection;
using System.Security.Permissions;
using System.Globalization;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

using Infragistics.Win;
using Infragistics.Win.AppStyling;

using Infragistics.Win.UltraWinToolbars;
#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region RibbonTab class

	/// <summary>
	/// Represents a ribbon tab that will be added to a <see cref="Ribbon"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// You can typically think of the <tt>RibbonTab</tt> as an organizational 
	/// element within a <see cref="Ribbon"/>. Individual tools are typically 
	/// placed on groups which are themselves displayed within a tab.
	/// </para>
	/// <para class="body">
	/// You can add <tt>RibbonTabs</tt> to a <tt>Ribbon</tt> to act as containers for
	/// <see cref="RibbonGroup"/> elements. Optionally, you can
	/// organize the tabs into one or more <see cref="ContextualTabGroup"/>
	/// instances, that will make the tabs within the group visible only when appropriate.
	/// </para>
	/// </remarks>
	[Serializable()]
	[ TypeConverter( typeof( RibbonTab.RibbonTabConverter ) ) ]
	public class RibbonTab : 
		Shared.KeyedSubObjectBase,
		Infragistics.Win.UltraWinTabs.ITabItem,
		ISerializable,
		IDeserializationCallback,
		IKeyTipProvider,
		IKeyTipContainer
	{
		#region DefaultChecks

		private const string DefaultCaption = null;
		private const bool DefaultVisible = true;
		private const string DefaultKeyTip = null;
		private const int DEFAULT_MERGEORDER = 0;

		#endregion //DefaultChecks

		#region Private Vars
		

		private string caption;
		private ContextualTabGroup contextualTabGroup;
		private Infragistics.Win.UltraWinToolbars.RibbonGroupCollection groups;
		private RibbonGroupSettings groupSettings;
		private RibbonTabSettings settings;
		private bool visible = RibbonTab.DefaultVisible;		
		private int index;
		private int visibleIndex;
		private object tabItemTag;
		private int tabGroupIndex;
		private RibbonTabPageLayoutItem layout;
		private string contextualTabGroupKey;
		private int scrollPosition;
		private string keyTip;
		private bool inherited;
		private bool hasInheritedGroups;
		private Infragistics.Win.UltraWinToolbars.RibbonTab.RibbonTabItemAccessibleObject tabItemAccessibleObject;
		private bool isDefaultNonSelectedHotTrackedAppearance;
		private int mergeOrder;
		internal const string MDI_MERGE_RIBBONTAB_PREFIX_KEY = "_mdichild.merge.ribbontab.key_";
		private bool isMdiMergeTab;
		private RibbonTab underlyingTab;

		private RibbonTabCollection parentCollection;
		private RibbonTab cachedAttachedParentTab;
		private SubObjectPropChangeEventHandler underlyingRibbonTabPropChangedHandler;

		#endregion //Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <tt>RibbonTab</tt>.
		/// </summary>
		public RibbonTab( string key ) : this( key, key )
		{
		}
		
		/// <summary>
		/// Initializes a new instance of <tt>RibbonTab</tt> with the specified key and caption.
		/// </summary>
		public RibbonTab( string key, string caption ) : base( key )
		{
			this.caption = caption;
		}
		#endregion //Constructor

		#region Serialization Constructor

		/// <summary>
		/// Initializes a new <see cref="RibbonTab"/> instance by deserializing it from the specified
		/// <see cref="SerializationInfo"/> and <see cref="StreamingContext"/>.
		/// </summary>
		/// <param name="info">The SerializationInfo instance containing the data to be deserialized.</param>
		/// <param name="context">The StreamingContext specifying the context for the serialization operation.</param>
		protected RibbonTab( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Caption":						this.caption =		(string)Utils.DeserializeProperty( entry, typeof( string ), this.caption );	break;
					case "ContextualTabGroup":			this.contextualTabGroup = (ContextualTabGroup)Utils.DeserializeProperty( entry, typeof(ContextualTabGroup) , this.contextualTabGroup );	break;
					case "ContextualTabGroupKey":		this.contextualTabGroupKey =	(string)Utils.DeserializeProperty( entry, typeof( string ), this.contextualTabGroupKey );	break;
					case "GroupSettings":				this.groupSettings = (RibbonGroupSettings)Utils.DeserializeProperty( entry, typeof(RibbonGroupSettings) , this.groupSettings );	break;
					case "Settings":					this.settings = (RibbonTabSettings)Utils.DeserializeProperty( entry, typeof(RibbonTabSettings) , this.settings );	break;
					case "Groups":						this.groups = (Infragistics.Win.UltraWinToolbars.RibbonGroupCollection)Utils.DeserializeProperty( entry, typeof(Infragistics.Win.UltraWinToolbars.RibbonGroupCollection) , this.groups );	break;
					case "Visible":						this.visible = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.visible ); break;
					case "Key":									this.Key = (string)Utils.DeserializeProperty( entry, typeof(string), this.Key ); break;
					case "Tag":									this.DeserializeTag ( entry ); break;
					case "KeyTip":								this.keyTip = (string)Utils.DeserializeProperty( entry, typeof(String), this.keyTip ); break;
					case "MergeOrder":							this.mergeOrder = (int) Utils.DeserializeProperty( entry, typeof(int), this.mergeOrder); break;
					case "IsMdiMergeTab":						this.isMdiMergeTab = (bool) Utils.DeserializeProperty( entry, typeof(bool), this.isMdiMergeTab); break;
				}
			}
		}
		#endregion //Serialization Constructor

		#region Internal Constructor

		internal RibbonTab (string key, string caption, bool isMdiMergeTab) : this(key, caption)
		{
			this.isMdiMergeTab = isMdiMergeTab;
		}
		#endregion //Internal Constructor

		#region Base Class Overrides

		#region DisposeableObject

		/// <summary>
		/// Releases unmanaged resources and performs other cleanup operations before the <see cref="RibbonTab"/> is reclaimed by garbage collection.
		/// </summary>
		protected override void OnDispose()
		{
			// dispose of this objects disposable sub objects
			//
			if ( this.contextualTabGroup != null && 
				 this.contextualTabGroup.Disposed == false)
				this.ContextualTabGroup = null;

			if ( this.groups != null ) 
				this.groups.Dispose();
			
			if ( this.HasSettings  )
				this.Settings.Dispose();

			if ( this.HasGroupSettings  )
				this.GroupSettings.Dispose();

			base.OnDispose();
		}
		#endregion // DisposeableObject

		#region Key

		/// <summary>
		/// Returns or sets the key of this <see cref="RibbonTab"/>.
		/// </summary>
		[ LocalizedDescription( "LD_RibbonTab_P_Key" ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ MergableProperty( false ) ]
		[ LocalizedCategory( "LC_Data" ) ]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				if ( value != this.Key )
				{
					base.Key = value;

					// let the groups know that the key of their tab has changed
					for ( int i = 0, count = this.Groups.Count; i < count; i++ )
						this.Groups[i].OnTabKeyChanged();
				}
			}
		}
		#endregion //Key

		#region PrimaryCollection

		/// <summary>
		/// A callback that notifies this object that it's primary collection has changed. 
		/// </summary>
		/// <param name="primaryCollection"></param>
		protected override void OnAddedToCollection( Shared.KeyedSubObjectsCollectionBase primaryCollection )
		{
			// get the collection as the correct type
			RibbonTabCollection collection = primaryCollection as RibbonTabCollection;

			if ( collection != null )
			{
				// let the base do processing
				//
				base.OnAddedToCollection( primaryCollection );

				// cache the collection
				//
				this.parentCollection = collection;

				this.Initialize();

				// if we have a contextual tab group set and the value is not equal
				// then initialize the tab from the one that is in the collection.
				//
				if (null != this.contextualTabGroupKey)
					this.InitializeSerializedObjectsFromKey();

				// and make sure this entry is in the contextual tab group collection
				//
				if ( this.contextualTabGroup != null &&
					this.ContextualTabGroupIndex < 0 )
					this.contextualTabGroup.Tabs.Add( this );
			}
		}

		/// <summary>
		/// A callback that notifies this object that it has been removed from a collection.
		/// </summary>
		/// <param name="primaryCollection"></param>
		protected override void OnRemovedFromCollection( Shared.KeyedSubObjectsCollectionBase primaryCollection )
		{
			if ( primaryCollection == this.parentCollection )
				this.parentCollection = null;

			base.OnRemovedFromCollection( primaryCollection );
		}
		#endregion // PrimaryCollection

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a property changes on a subobject.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged( Shared.PropChangeInfo propChange)
		{
			int propID = (int)PropertyIds.NotFound;

			// groups collection or groups in the collection changed
			// so notify that the groups on the tab have changed
			//
			if (propChange.Source == this.groups)
				propID = (int)PropertyIds.Groups;
			else if (propChange.Source == this.groupSettings)
			{
				this.ProcessGroupSettingsChange(propChange.Trigger);

				propID = (int)PropertyIds.GroupSettings;
			}
			else if (propChange.Source == this.settings)
				propID = (int)PropertyIds.Settings;
			
			// notify that this object has changed
			this.NotifyPropChange( (PropertyIds)propID, propChange );  
		}
		#endregion // OnSubObjectPropChanged

		#region ToString

		/// <summary>
		/// Returns a string that represents the object..
		/// </summary>
		/// <returns>A string containing the caption and key.</returns>
		public override string ToString() 
		{
			// On inherited items prefix with '*'
			return string.Format("{0}[ {1} ] - {2}", Inherited ? "*" : string.Empty, this.Key, this.Caption);
		}

		#endregion //ToString

		#endregion Base Class Overrides

		/// <summary>
		/// Gets a reference to the <see cref="RibbonTab"/> that is active within the attached MDI parent's Ribbon.
		/// </summary>
		/// <remarks>
		/// This property returns null unless the <see cref="UltraToolbarsManager"/>
		/// that is attached to the <see cref="Infragistics.Win.UltraWinToolbars.Ribbon"/> of this <see cref="RibbonTab"/>
		/// is the active MDI child manager of its MDI parent manager.
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RibbonTab AttachedParentTab
		{
			get
			{
				if ( this.cachedAttachedParentTab == null )
				{
					UltraToolbarsManager ribbonManager = this.ToolbarsManager;
					if (ribbonManager == null)
						return null;

					UltraToolbarsManager parentManager = ribbonManager.MdiParentManager;
					if ( parentManager == null || parentManager.ActiveMdiChildManager != ribbonManager)
						return null;

					// match up using references first so we will always use the actual active tab
					// instance from the first tab that matches the child tab
					foreach ( RibbonTab tab in parentManager.Ribbon.Tabs )
					{
						if ( tab.UnderlyingTab == this  )
						{
							this.cachedAttachedParentTab = tab;
							break;
						}
					}

					if (this.cachedAttachedParentTab == null)
					{
						string keyKeyCompare = this.KeyLowercaseInterned;
						foreach ( RibbonTab tab in parentManager.Ribbon.Tabs )
						{
							if ( tab.KeyLowercaseInterned == keyKeyCompare )
							{
								this.cachedAttachedParentTab = tab;
								break;
							}
						}
					}
				}

				return this.cachedAttachedParentTab;
			}
		}

		#region Caption

		/// <summary>
		/// Returns or sets the caption to be used for this <see cref="RibbonTab"/>.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_RibbonTab_P_Caption" ) ]
		[ DefaultValue( RibbonTab.DefaultCaption ) ]
		[ Localizable( true )]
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
					this.VerifyCanBeModified();
				
					this.caption = value;

					this.DirtyTabItem( true, true, false );

					this.NotifyPropChange( PropertyIds.Caption );
				}
			}
		}

		#endregion // Caption
			
		#region ContextualTabGroup
		/// <summary>
		/// Returns/sets the RibbonTabGroup of which this RibbonTab is a member.
		/// </summary>
		/// <exception cref="ArgumentException">Thrown if the assigned <see cref="ContextualTabGroup"/> is not in the same <see cref="Ribbon"/> as the tab.</exception>
		[ LocalizedDescription( "LD_RibbonTab_P_ContextualTabGroup" ) ]
		[ Editor( typeof( ContextualTabGroupUITypeEditor ),typeof( UITypeEditor ) )]
		[DefaultValue((string)null)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ContextualTabGroup ContextualTabGroup
		{
			get{ return this.contextualTabGroup; }
			set
			{
                if (value != this.contextualTabGroup)
                {
                    if (value != null && value.Ribbon != this.Ribbon)
                    {
                        throw new ArgumentException(Infragistics.Shared.SR.GetString("RibbonTab_TabAndGroupMustBelongToSameInstance"));
                    }
                    
                    // Verify that this can be modified
                    this.VerifyCanBeModified();

                    //Remove the tab from the tab groups tabs if it's already there
                    if (this.ContextualTabGroupIndex >= 0)
                        this.contextualTabGroup.Tabs.RemoveAt(this.ContextualTabGroupIndex);
				
                    // Initialze the member var
                    this.contextualTabGroup = value;

                    // Add this tab to the contectual tab group
                    if ( this.contextualTabGroup != null && this.PrimaryCollection != null && this.ContextualTabGroupIndex < 0)
                        this.contextualTabGroup.Tabs.Add(this);
					
                    this.contextualTabGroupKey = null == value ? null : value.Key;

                    // notify of the change
                    if ( !this.Disposed )
                        this.NotifyPropChange( PropertyIds.ContextualTabGroup );
                }
			}
		}
		#endregion //ContextualTabGroup

		#region ContextualTabGroupKey
		/// <summary>
		/// Returns/sets the key for the associated <see cref="ContextualTabGroup"/>.
		/// </summary>
		/// <remarks>
		/// <br/>
		/// <p class="body">If this value is assigned either through serialization or code, the property will check the <see cref="Ribbon"/> to which this tab is assocated for a tab with a key a matching contextual tab group. If found, the <see cref="ContextualTabGroup"/> property will be assigned the corresponding property.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(null)]
		public string ContextualTabGroupKey
		{
			get
			{
				if (null != this.contextualTabGroup)
					this.contextualTabGroupKey = this.contextualTabGroup.Key;
				else 
					this.contextualTabGroupKey = null;
					
				return this.contextualTabGroupKey;
			}
			set
			{
				this.contextualTabGroupKey = value;
				this.InitializeSerializedObjectsFromKey();
			}
		}
		#endregion //ContextualTabGroupKey

		#region Groups
		/// <summary>
		/// Returns a collection of <see cref="RibbonGroup"/> elements that will be displayed within this tab.
		/// </summary>
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription( "LD_RibbonTab_P_Groups" ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public Infragistics.Win.UltraWinToolbars.RibbonGroupCollection Groups
		{
			get
			{
				if ( null == this.groups )
				{
					this.groups = new Infragistics.Win.UltraWinToolbars.RibbonGroupCollection( this );
					this.groups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.groups;
			}
		}

		#region HasGroups

		internal bool HasGroups
		{
			get { return null != this.groups && 0 < this.groups.Count; }
		}
		#endregion //HasGroups

		#region ShouldSerializeGroups

		/// <summary>
		/// Returns true if the groups collection has one or more members.
		/// </summary>
		public bool ShouldSerializeGroups() { return null != this.groups && 0 < this.groups.Count; }
		#endregion //ShouldSerializeGroups	
    
		#region ResetGroups

		/// <summary>
		/// Resets the collection to an empty state.
		/// </summary>
		public void ResetGroups() 
		{
			if ( null != this.Ribbon && this.Ribbon.IsDesignMode &&
				this.hasInheritedGroups)
			{
				for (int i = this.groups.Count - 1; i >= 0; i--)
				{
					if (!this.groups[i].Inherited)
						this.groups.RemoveAt(i);
				}
			}
			else
			{
				if (null != this.groups)
					this.groups.Clear();
			}
		}
		#endregion //ResetGroups	
    
		#endregion // Groups

		#region GroupSettings

		/// <summary>
		/// Returns the <see cref="RibbonGroupSettings"/> for this <see cref="RibbonTab"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <tt>RibbonGroupSettings</tt> on the tab should be used when you to set properties on the specific tab. Use the <i>ToolbarsManager.Ribbon.TabSettimgs</i> to set properties on all tabs.</p>
		/// </remarks>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_RibbonTab_P_GroupSettings" ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public RibbonGroupSettings GroupSettings
		{
			get
			{
				if (this.groupSettings == null)
				{
					this.groupSettings = new RibbonGroupSettings(this);
					this.groupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.groupSettings;
			}
		}		

		#region HasGroupSettings

		/// <summary>
		/// Returns true if this object has its own instance of a <see cref="RibbonGroupSettings"/> object.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasGroupSettings { get { return null != this.groupSettings; } }
		#endregion //HasGroupSettings	

		#region ShouldSerializeGroupSettings
		/// <summary>
		/// Indicates if the <see cref="GroupSettings"/> property should be serialized.
		/// </summary>
		public bool ShouldSerializeGroupSettings() { return null != this.groupSettings && this.groupSettings.Owner == this   && this.groupSettings.ShouldSerialize(); }
		#endregion //ShouldSerializeGroupSettings

		#region ResetGroupSettings
		/// <summary>
		/// Resets the <see cref="GroupSettings"/> property to its default value.
		/// </summary>
		public void ResetGroupSettings()
		{
			if (null != this.groupSettings)
				this.groupSettings.Reset();
		}
		#endregion //ResetGroupSettings	
    
		#endregion //GroupSettings

        #region Index

        /// <summary>
        /// Returns the index of this item in the <see cref="RibbonTabCollection"/> off the <see cref="UltraToolbarsManager.Ribbon"/> object.
        /// </summary>
        [Browsable(false)]
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Index
		{
			get
			{
				// Don't validate index if disposing of the control just return last cached value
				if (this.parentCollection != null)
				{
					// Revalidate the cached index by comparing it to the actual value in the 
					// list at that spot. If either of them fails then reset the index.
					if (this.index < 0 || this.index >= this.parentCollection.Count || this.parentCollection[this.index] != this)    
						this.index = this.parentCollection.IndexOf(this);
				}
				else
				{
					this.index = -1;
				}
				return this.index;
			}
		}

        #endregion //Index

        #region KeyTip

        /// <summary>
        /// Returns/sets the key that can be pressed to activate 
        /// the ribbon tab.
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_RibbonTab_P_KeyTip")]
        [Localizable(true)]
        [DefaultValue(RibbonTab.DefaultKeyTip)]
        public string KeyTip
        {
            get { return this.keyTip; }
            set
            {
                ToolbarsManagerUtilities.ValidateKeyTip(ref value);

                if (value != this.keyTip)
                {
                    this.VerifyCanBeModified();

                    this.keyTip = value;

                    this.NotifyPropChange(PropertyIds.KeyTip);
                }
            }
        }

        #endregion //KeyTip

        #region MergeOrder
        /// <summary>
        /// Returns/Sets a value used to determine relative position of this tab when MDI child tabs that contain this tab are merged with this tab.
        /// </summary>
		[LocalizedDescription("LD_RibbonTab_P_MergeOrder")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DEFAULT_MERGEORDER)]
        public int MergeOrder
        {
            get { return this.mergeOrder; }
            set
            {
                if (value != this.mergeOrder)
                {
                    this.VerifyCanBeModified();

                    this.mergeOrder = value;

                    this.NotifyPropChange(PropertyIds.MergeOrder);
                }
            }
        }
        #endregion //MergeOrder

        #region ParentCollection
		/// <summary>
		/// Returns a derived <see cref="Infragistics.Shared.KeyedSubObjectsCollectionBase"/> of <see cref="RibbonTab"/>s.
		/// </summary>
        [Browsable(false)]
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonTabCollection ParentCollection
		{
			get
			{
				return this.parentCollection;
			}
		}
		#endregion //ParentCollection
    
		#region Ribbon

		/// <summary>
		/// Returns the owning instance of <see cref="Ribbon"/> for this item.
		/// </summary>
		[Browsable(false)]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Ribbon Ribbon
		{
			get
			{
				if (null != this.parentCollection)
				{
					return this.parentCollection.Ribbon;
				}
				

				return null;
			}
		}
		#endregion //Ribbon

		#region Settings

		/// <summary>
		/// Returns the <see cref="RibbonTabSettings"/> for this <see cref="RibbonTab"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <tt>RibbonTabSettings</tt> on the tab should be used when you to set properties on the specific tab. Use the <i>ToolbarsManager.Ribbon.TabSettimgs</i> to set properties on all tabs.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_RibbonTab_P_Settings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RibbonTabSettings Settings
		{
			get
			{
				if (this.settings == null)
				{
					this.settings = new RibbonTabSettings( this );
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		#region HasSettings
		/// <summary>
		/// Returns true if this object has its own instance of a <see cref="RibbonTabSettings"/> object.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasSettings { get { return null != this.settings; } }
		#endregion //HasSettings	

		#region ShouldSerializeSettings
		/// <summary>
		/// Indicates if the <see cref="Settings"/> property should be serialized.
		/// </summary>
		public bool ShouldSerializeSettings() { return null != this.settings && this.settings.Owner == this   && this.settings.ShouldSerialize(); }
		#endregion //ShouldSerializeSettings	
    
		#region ResetSettings
		/// <summary>
		/// Resets the <see cref="Settings"/> property to its default value.
		/// </summary>
		public void ResetSettings()
		{
			if (null != this.settings)
				this.settings.Reset();
		}
		#endregion //ResetSettings	
    
		#endregion //Settings

		#region UIElement

		/// <summary>
		/// Returns the UIElement associated with this item.
		/// </summary>
		/// <remarks>Returns null if the element is not visible.</remarks>
		[Browsable(false)]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Infragistics.Win.UIElement UIElement
		{
			get
			{
				Ribbon ribbon = this.Ribbon;

				if (ribbon == null || ribbon.IsTabAreaVisible == false)
					return null;

				return ribbon.TabManager.GetUIElement( this );
			}
		}

		#endregion //UIElement

		#region UnderlyingTab
		/// <summary>
		/// Returns the MDI child tab that is merged into this tab.
		/// </summary>
		[Browsable(false)]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RibbonTab UnderlyingTab
		{
			get { return this.underlyingTab; }
		}
		#endregion //UnderlyingTab

		#region Visible

		/// <summary>
		/// Returns/sets a value that determines whether the <see cref="RibbonTab"/> will be shown.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Visible</b> property can be used to display or hide the tab. When 
		/// set to false, the entire tab will be hidden, even if the tab is the
		/// <see cref="Ribbon.SelectedTab"/>.</p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_RibbonTab_P_Visible")]
		[DefaultValue(RibbonTab.DefaultVisible)]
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
					this.VerifyCanBeModified();
					
					this.visible = value;
														
					this.NotifyPropChange ( PropertyIds.Visible );
				}
			}
		}
		#endregion //Visible

        #region VisibleIndex

        /// <summary>
        /// Returns the relative position of this tab when looking only at visible tabs.
        /// </summary>
        [Browsable(false)]
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int VisibleIndex
        {
            get
            {
                // Don't validate index if disposing of the control just return last cached value
                if (this.parentCollection != null)
                {
                    // Revalidate the cached index by comparing it to the actual value in the 
                    // list at that spot. If either of them fails then reset the index.
                    if (this.visibleIndex < 0 || this.visibleIndex >= this.parentCollection.VisibleTabs.Count || this.parentCollection.VisibleTabs[this.visibleIndex] != this)    
                        this.visibleIndex = this.parentCollection.VisibleTabs.IndexOf(this);
                }
                else
                {
                    this.visibleIndex = -1;
                }
                return this.visibleIndex;
            }
        }
        #endregion //VisibleIndex

        #region Methods
		
		#region BringIntoView

		/// <summary>
		/// Insures that this <see cref="RibbonTab"/> is visible, scrolling as necessary.
		/// </summary>
		public void BringIntoView( )
		{
			if(null == this.Ribbon)
				throw new InvalidOperationException(Infragistics.Shared.SR.GetString("RibbonTab_TabHasNotBeenAddedToRibbon"));

			this.Ribbon.BringIntoView(this);
		}

		#endregion //BringIntoView	

		#region Reposition
		/// <summary>
		/// Repositions this tab in relation to another tab.
		/// </summary>
		/// <param name="relativeTab">The <see cref="RibbonTab" /> relative to which the repositioning should be performed.</param>
		/// <param name="relativePosition">A <see cref="Infragistics.Win.RelativePosition"/> that determines the position of this tab relative to <paramref name="relativeTab"/> tab.</param>
		/// <exception cref="InvalidOperationException">Thrown when the tab does not belong to a ribbon.</exception> 
		public void Reposition(RibbonTab relativeTab, RelativePosition relativePosition)
		{
			if(null == this.Ribbon)
				throw new InvalidOperationException(Infragistics.Shared.SR.GetString("RibbonTab_TabHasNotBeenAddedToRibbon"));

			this.Ribbon.Tabs.RepositionTab(this, relativeTab, relativePosition);
		}
		#endregion //Reposition

		#region ResolveTabItemAppearance

		/// <summary>
		/// See <see cref="Infragistics.Win.UltraWinTabs.ITabItem.ResolveAppearance"/>.
		/// </summary>
		public void ResolveTabItemAppearance( ref AppearanceData appearance )
		{
			AppearancePropFlags flags = AppearancePropFlags.AllRenderAndCursor;

            this.ResolveTabItemAppearance(ref appearance, ref flags);
		}

		/// <summary>
		/// See <see cref="Infragistics.Win.UltraWinTabs.ITabItem.ResolveAppearance"/>.
		/// </summary>
		public void ResolveTabItemAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Infragistics.Win.UltraWinTabs.TabState state = this.Ribbon == null ? Infragistics.Win.UltraWinTabs.TabState.Normal :
				this.Ribbon.TabProvider.GetTabItemState( this );

			this.ResolveTabItemAppearance( ref appearance, ref requestedProps, state );
		}
		#endregion //ResolveTabItemAppearance	
    
		#region ShouldSerialize
		/// <summary>
		/// Returns true if any property has a value and therefore should be serialized.
		/// </summary>
		public bool ShouldSerialize()
		{
			return null != this.caption ||
				this.visible != RibbonTab.DefaultVisible || 
				null != this.contextualTabGroup ||
				this.ShouldSerializeGroups() ||
				this.ShouldSerializeTag() ||
				this.ShouldSerializeGroupSettings() ||
				this.ShouldSerializeSettings() ||
                null != this.keyTip ||
                this.mergeOrder != 0;
		}

		#endregion //ShouldSerialize

		#region Reset
		/// <summary>
		/// Resets the instance to its default values.
		/// </summary>
		public void Reset()
		{
			this.Caption = RibbonTab.DefaultCaption;
			this.Visible = RibbonTab.DefaultVisible;
			this.ContextualTabGroup = null;
			this.ResetTag();
			this.ResetGroupSettings();
			this.ResetGroups();
			this.ResetSettings();
            this.KeyTip = RibbonTab.DefaultKeyTip;
            this.MergeOrder = DEFAULT_MERGEORDER;
		}
		#endregion //Reset
		
		#endregion // Methods

		#region Methods (Virtual)

		/// <summary>
		/// Called when serializing this instance.
		/// </summary>
		/// <param name="info">The SerializationInfo instance containing the data to be serialized.</param>
		/// <param name="context">The StreamingContext specifying the context for the serialization operation.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
		}

		/// <summary>
		/// Called when the instance is being deserialized.
		/// </summary>
		/// <param name="sender">The source of the deserialization event.</param>
		protected virtual void OnDeserialization(object sender)
		{
		}
		#endregion //Methods (Virtual)

		#region Methods (Protected)

		#region ResolveTabItemAppearance

		/// <summary>
		/// Called when a tool's appearance needs to be resolved.
		/// </summary>
		protected void ResolveTabItemAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Infragistics.Win.UltraWinTabs.TabState tabState )
		{
			this.isDefaultNonSelectedHotTrackedAppearance = false;

			ContextualTabGroup tabGroup = this.ContextualTabGroup;
			bool hasSettings		= this.HasSettings;
			bool groupHasSettings   = tabGroup != null ? tabGroup.HasTabSettings : false;
			Ribbon ribbon			= this.Ribbon;
			bool hasRibbon			= ribbon != null;
			bool isDesignerAddTab	= ribbon != null && ribbon.DesignerAddTab == this;
			UltraToolbarsManager itemManager = this.ToolbarsManager;

			RibbonTabSettings s  = hasSettings ? this.Settings : null;
			RibbonTabSettings gs = groupHasSettings ? tabGroup.TabSettings : null;
			RibbonTabSettings ms = hasRibbon ? ribbon.TabSettings: null;

			UIRole role = this.UIRole;
			ResolutionOrderInfo resolveOrderInfo = StyleUtils.GetResolutionOrder(itemManager);

			if (isDesignerAddTab && itemManager != null)
			{
				if (0 != (requestedProps & AppearancePropFlags.Cursor))
				{
					appearance.Cursor = Cursors.Hand;
					requestedProps &= ~(AppearancePropFlags.Cursor);
				}

				if (0 != (requestedProps & AppearancePropFlags.ImageHAlign))
				{
					appearance.ImageHAlign = HAlign.Center;
					requestedProps &= ~(AppearancePropFlags.ImageHAlign);
				}

				if (0 != (requestedProps & AppearancePropFlags.Image))
				{
					appearance.Image = itemManager.GetNewRibbonTabImage();
					requestedProps &= ~(AppearancePropFlags.Image);
				}
			}            
			
			if (itemManager != null && itemManager.EnforceOffice2007Resolution)
			{
				if (	0 != ( requestedProps & AppearancePropFlags.TextHAlign) )
				{
					appearance.TextHAlign = Infragistics.Win.HAlign.Center;
					requestedProps &= ~(AppearancePropFlags.TextHAlign);
				}

				if (	0 != ( requestedProps & AppearancePropFlags.TextVAlign) )
				{
					appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
					requestedProps &= ~(AppearancePropFlags.TextVAlign);
				}
			}

			// check the tab's state
			bool isActive			= 0 < ( tabState & Infragistics.Win.UltraWinTabs.TabState.Active );
			bool isHotTracked		= 0 < ( tabState & Infragistics.Win.UltraWinTabs.TabState.Hot );
			bool isSelected			= 0 < ( tabState & Infragistics.Win.UltraWinTabs.TabState.Selected );
				
			if ( requestedProps != AppearancePropFlags.Empty  &&
				isHotTracked &&	isSelected )
				RibbonTab.ResolveTabItemAppearanceHelper( ref appearance, 
														ref requestedProps, 
														RibbonTab.AppearanceResolutionPhase.HotTrackSelected, 
														s, gs, ms, tabState,
														role, resolveOrderInfo);
					
				
			if ( requestedProps != AppearancePropFlags.Empty  &&
				isHotTracked)
				RibbonTab.ResolveTabItemAppearanceHelper( ref appearance, 
														ref requestedProps, 
														RibbonTab.AppearanceResolutionPhase.HotTrack, 
														s, gs, ms, tabState,
                                                        role, resolveOrderInfo);
					
				
			if ( requestedProps != AppearancePropFlags.Empty  &&
				isActive)
				RibbonTab.ResolveTabItemAppearanceHelper( ref appearance, 
														ref requestedProps, 
														RibbonTab.AppearanceResolutionPhase.Active, 
														s, gs, ms, tabState,
														role, resolveOrderInfo);
					
				
			if ( requestedProps != AppearancePropFlags.Empty  &&
				isSelected )
				RibbonTab.ResolveTabItemAppearanceHelper( ref appearance, 
														ref requestedProps, 
														RibbonTab.AppearanceResolutionPhase.Selected, 
														s, gs, ms, tabState,
														role, resolveOrderInfo);
					
				
			if ( requestedProps != AppearancePropFlags.Empty )
			{
				RibbonTab.ResolveTabItemAppearanceHelper( ref appearance, 
														  ref requestedProps, 
														  RibbonTab.AppearanceResolutionPhase.Tab, 
														  s, gs, ms, tabState,
														  role, resolveOrderInfo );
					
				// For scenic, if the color is unresolved then use the 'by style' color.
				//
				if (0 != (AppearancePropFlags.BorderColor & requestedProps) &&
					tabGroup != null &&
					ribbon != null &&
					RibbonStyle.Scenic == ribbon.Style)
				{
					appearance.BorderColor = tabGroup.GetScenicTabPageBorderColor();
					requestedProps ^= AppearancePropFlags.BorderColor;
				}

				// resolve the default values
				this.ResolveDefaultTabItemAppearance( ref appearance, ref requestedProps, this.Ribbon.TabManager.TabOrientationResolved, tabState );
			}
					
				
			// apply the application style
			if ( requestedProps != AppearancePropFlags.Empty )
			{
				resolveOrderInfo.UseStyleAfter = resolveOrderInfo.UseStyleBefore = false;

				RibbonTab.ResolveTabItemAppearanceHelper( ref appearance, 
														  ref requestedProps, 
														  RibbonTab.AppearanceResolutionPhase.Final, 
														  s, gs, ms, tabState,
														  role, resolveOrderInfo );
			}

			if (0 != (requestedProps & AppearancePropFlags.TextHAlign))
				{
					appearance.TextHAlign = HAlign.Center;
					requestedProps ^= AppearancePropFlags.TextHAlign;
				}

			if (0 != (requestedProps & AppearancePropFlags.TextVAlign))
				{
					appearance.TextVAlign = VAlign.Middle;
					requestedProps ^= AppearancePropFlags.TextVAlign;
				}

			// Always resolve the text trimming
			if ( (requestedProps & AppearancePropFlags.TextTrimming )!=0)
			{
				appearance.TextTrimming = TextTrimming.EllipsisCharacter;
				requestedProps ^= AppearancePropFlags.TextTrimming;
			}

			if ((requestedProps & AppearancePropFlags.ThemedElementAlpha) != 0)
			{
				appearance.ThemedElementAlpha = Alpha.UseAlphaLevel; 
				requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
			}

			// tabs that are only visible because of customize mode are drawn partially transparent
			if ((AppearancePropFlags.AlphaLevel & requestedProps) != 0 && this.IsVisible(false) == false && this.IsVisible(true) == true)
			{
				appearance.AlphaLevel = 125;
				requestedProps ^= AppearancePropFlags.AlphaLevel;
			}
		}
		#endregion //ResolveTabItemAppearance
    
		#endregion //Methods (Protected)

		#region Methods (Internal)
		#region ClearCachedMdiInfo
		private void ClearCachedMdiInfo()
		{
			this.cachedAttachedParentTab = null;
		}
		#endregion //ClearCachedMdiInfo

		#region GetParentGroupToMergeWith
		private RibbonGroup GetParentGroupToMergeWith(RibbonGroup childGroup)
		{
			int idxGroup = this.Groups.IndexOf(childGroup.Key);
				
			// must add the group or merge mdi tools
			if (idxGroup < 0)
			{
				// we know isMdiMergeGroup will always be true when called here since this function only gets called when a childGroup was found that doesn't exist in the merged group collection
				RibbonGroup mergedGroup = new RibbonGroup(childGroup.Key, childGroup.Caption, true);
				mergedGroup.InitializeMdiMergeGroupFromChild(childGroup);
				this.Groups.Add(mergedGroup);
				return mergedGroup;
			}

			return this.Groups[idxGroup];
		}
		#endregion //GetParentGroupToMergeWith

		#region HasTabImage
		private bool HasTabImage()
		{
			ResolutionOrderInfo resolveOrderInfo = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

			// Only check app styles if we have to, otherwise we can do a slow evaluation.
			//
			if (resolveOrderInfo.UseControlInfo)
			{
				if (this.HasSettings && HasTabImage(this.settings))
					return true;
				else if (this.ContextualTabGroup != null && this.ContextualTabGroup.HasTabSettings && HasTabImage(this.ContextualTabGroup.TabSettings))
					return true;
				else if (this.Ribbon != null && this.Ribbon.HasTabSettings && HasTabImage(this.Ribbon.TabSettings))
					return true;
			}

			if (resolveOrderInfo.UseStyleBefore || resolveOrderInfo.UseStyleAfter)
			{
				UIRole role = this.UIRole;

				if (role != null &&
					(role.HasAppearancePropertyBeenSet(RoleState.Normal, AppearancePropFlags.Image) ||
					role.HasAppearancePropertyBeenSet(RoleState.Selected, AppearancePropFlags.Image) ||
					role.HasAppearancePropertyBeenSet(RoleState.HotTrackedSelected, AppearancePropFlags.Image) ||
					role.HasAppearancePropertyBeenSet(RoleState.Active, AppearancePropFlags.Image) ||
					role.HasAppearancePropertyBeenSet(RoleState.HotTracked, AppearancePropFlags.Image)))
				{
					return true;
				}
			}

			return false;
		}

       /// <summary>
        /// Returns true if the specified tab settings has any tab image set.
        /// </summary>
        /// <param name="tabSettings">The tab settings have check.</param>
        /// <returns>True if any of the tab image properties are set.</returns>
		private static bool HasTabImage(RibbonTabSettings tabSettings)
		{
			if (tabSettings != null)
			{
				AppearancePropFlags flags = AppearancePropFlags.Image;

				if (tabSettings.HasAppearance && tabSettings.Appearance.HasPropertyBeenSet(flags))
					return true;
				else if (tabSettings.HasHotTrackSelectedTabItemAppearance && tabSettings.HotTrackSelectedTabItemAppearance.HasPropertyBeenSet(flags))
					return true;
				else if (tabSettings.HasHotTrackTabItemAppearance && tabSettings.HotTrackTabItemAppearance.HasPropertyBeenSet(flags))
					return true;
				else if (tabSettings.HasSelectedAppearance && tabSettings.SelectedAppearance.HasPropertyBeenSet(flags))
					return true;
				else if (tabSettings.HasSelectedTabItemAppearance && tabSettings.SelectedTabItemAppearance.HasPropertyBeenSet(flags))
					return true;
				else if (tabSettings.HasTabItemAppearance && tabSettings.TabItemAppearance.HasPropertyBeenSet(flags))
					return true;
				else if (tabSettings.HasActiveTabItemAppearance && tabSettings.ActiveTabItemAppearance.HasPropertyBeenSet(flags))
					return true;

			}

			return false;
		}
		#endregion //HasTabImage

		#region HookUnderlyingTab
		private void HookUnderlyingTab()
		{
			if (null == this.underlyingTab)
				return;

			// directly call the internal function since the underlying settings could
			// be null (but not the tab) so we can't use the members
			this.InternalSetSettings(this.underlyingTab.Settings, ref this.settings);
			this.InternalSetSettings(this.underlyingTab.GroupSettings, ref this.groupSettings);
			this.underlyingTab.SubObjectPropChanged += this.UnderlyingRibbonTabPropChangedHandler;
		}
		#endregion //HookUnderlyingTab

		#region InitializeSerializedObjectsFromKey
		private void InitializeSerializedObjectsFromKey()
		{
			if (null != this.Ribbon)
			{
				int idxContextualTabGroupKey = null != this.contextualTabGroupKey ? this.Ribbon.ContextualTabGroups.IndexOf(this.contextualTabGroupKey) : -1;

				if (0 <= idxContextualTabGroupKey)
					this.ContextualTabGroup = this.Ribbon.ContextualTabGroups[idxContextualTabGroupKey];
				else
					this.ContextualTabGroup = null;
			}		
		}
		#endregion //InitializeSerializedObjectsFromKey

		#region InternalSetSettings
		private void InternalSetSettings<T>(T newSettings, ref T settingsMember) where T : SubObjectBase
		{
			// clean up the previous settings object
			if (null != settingsMember)
				settingsMember.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			settingsMember = newSettings;
		}
		#endregion //InternalSetSettings

		#region OnUnderlyingRibbonTabPropChanged
		private void OnUnderlyingRibbonTabPropChanged(PropChangeInfo propChangeInfo)
		{
			if ( this.ToolbarsManager == null || this.ToolbarsManager.Initialized == false)
				return;

			// get the source
			RibbonTab underlyingTab = propChangeInfo.Source as RibbonTab;

			if ( underlyingTab == null)
				return;

			// get the property id
			switch ( (PropertyIds)propChangeInfo.PropId )
			{					
			case PropertyIds.Caption:	
				this.Caption = underlyingTab.Caption;
				break;
            case PropertyIds.KeyTip:
                this.KeyTip = underlyingTab.KeyTip;
                break;
			case PropertyIds.Visible:
				this.Visible = underlyingTab.Visible;
				break;
			}
		}
		#endregion //OnUnderlyingRibbonTabPropChanged

		#region ProcessGroupSettingsChange
		private void ProcessGroupSettingsChange( PropChangeInfo propChange )
		{
			if ( propChange == null || false == propChange.PropId is PropertyIds )
				return;
	
			PropertyIds propID = (PropertyIds)propChange.PropId;

			if (propID == PropertyIds.CanCollapse)
				this.InvalidateGroupLayouts(true);
		}
		#endregion //ProcessGroupSettingsChange

		#region ResolveTabItemAppearanceHelper

		/// <summary>
		/// Helper function to resolve the appearance of the <see cref="RibbonTab"/>..
		/// </summary>
		/// <param name="appearance">The appearance structure to be resolved.</param>
		/// <param name="requestedProps">The properties that are to be resolved.</param>
		/// <param name="phase">The specific phase that is to be resolved.</param>
		/// <param name="tabSettings">The settings for the tab which may have appearances that apply to this tab.</param>
		/// <param name="groupSettings">The settings for the tab's <see cref="ContextualTabGroup"/> which may have appearances that apply to this tab.</param>
		/// <param name="managerSettings">The settings off the <see cref="UltraToolbarsManager.Ribbon"/> object which may have appearances that apply to this tab.</param>
		/// <param name="tabState">Indicates the current state of the tab which can be used to determine specific appearance information.</param>
		/// <param name="role">The associated instance of the <see cref="UIRole"/> object</param>
		/// <param name="order">Structure that containes boolean values that indicate when certain style level appearance settings should be resolved.</param>
		private static void ResolveTabItemAppearanceHelper( 
            ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
            RibbonTab.AppearanceResolutionPhase phase, 
            RibbonTabSettings tabSettings, RibbonTabSettings groupSettings, RibbonTabSettings managerSettings, 
            Infragistics.Win.UltraWinTabs.TabState tabState,
            UIRole role, ResolutionOrderInfo order)
		{			
			 RoleState roleState = StyleUtils.GetRoleState(phase);

            bool useBefore = order.UseStyleBefore;

            // always try the app style before
            if (useBefore && role != null)
                role.ResolveAppearance(ref appearance, ref requestedProps, roleState);

            if (order.UseControlInfo)
            {

                // resolve the general tab item appearance - based upon first tab settings,
                // then bontextual tab group settings, then ribbon settings; all based on
                // the specified phase
                if (tabSettings != null)
                    RibbonTab.ResolveTabItemAppearancePhase(
                        ref appearance, ref requestedProps,
                        phase, tabSettings, true, false);

                if (groupSettings != null)
                    RibbonTab.ResolveTabItemAppearancePhase(
                        ref appearance, ref requestedProps,
                        phase, groupSettings, true, false);

                if (managerSettings != null)
                    RibbonTab.ResolveTabItemAppearancePhase(
                        ref appearance, ref requestedProps,
                        phase, managerSettings, true, false);

                // resolve the tab item appearance - based upon first tab settings,
                // then bontextual tab group settings, then ribbon settings; all based on
                // the specified phase
                if (tabSettings != null)
                    RibbonTab.ResolveTabItemAppearancePhase(
                        ref appearance, ref requestedProps,
                        phase, tabSettings, false, true);

                if (groupSettings != null)
                    RibbonTab.ResolveTabItemAppearancePhase(
                        ref appearance, ref requestedProps,
                        phase, groupSettings, false, true);

                if (managerSettings != null)
                    RibbonTab.ResolveTabItemAppearancePhase(
                        ref appearance, ref requestedProps,
                        phase, managerSettings, false, true);
            }

            // apply the app style settings as specified
            if (order.UseStyleAfter && role != null)
                role.ResolveAppearance(ref appearance, ref requestedProps, roleState);
        }
		#endregion //ResolveTabItemAppearanceHelper

		#region ResolveTabItemAppearancePhase

		private static void ResolveTabItemAppearancePhase( 
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			RibbonTab.AppearanceResolutionPhase phase, 
			RibbonTabSettings settings, bool tabItem, bool tab)
		{
			switch (phase)
			{
				case RibbonTab.AppearanceResolutionPhase.Active:
					if ( tabItem && settings != null && settings.HasActiveTabItemAppearance )
						settings.ActiveTabItemAppearance.MergeData( ref appearance, ref requestedProps);

					break;

				case RibbonTab.AppearanceResolutionPhase.HotTrackSelected:
					if ( tabItem && settings != null && settings.HasHotTrackSelectedTabItemAppearance )
						settings.HotTrackSelectedTabItemAppearance.MergeData( ref appearance, ref requestedProps);

					break;

				case RibbonTab.AppearanceResolutionPhase.HotTrack:
					if ( tabItem && settings != null && settings.HasHotTrackTabItemAppearance )
						settings.HotTrackTabItemAppearance.MergeData( ref appearance, ref requestedProps);


					break;

				case RibbonTab.AppearanceResolutionPhase.Selected:
					if ( tabItem && settings != null && settings.HasSelectedTabItemAppearance )
						settings.SelectedTabItemAppearance.MergeData( ref appearance, ref requestedProps);

					if ( tab && settings != null && settings.HasSelectedAppearance )
						settings.SelectedAppearance.MergeData( ref appearance, ref requestedProps);

					break;

				case RibbonTab.AppearanceResolutionPhase.Tab:
					if ( tabItem && settings != null && settings.HasTabItemAppearance )
						settings.TabItemAppearance.MergeData( ref appearance, ref requestedProps);

					if ( tab && settings != null && settings.HasAppearance )
						settings.Appearance.MergeData( ref appearance, ref requestedProps);

					break;

				case RibbonTab.AppearanceResolutionPhase.Final:

					UltraToolbarsManager itemManager = settings == null ? null : settings.Ribbon.ToolbarsManager;

					if ( tab && itemManager != null && itemManager.HasAppearance )
						itemManager.Appearance.MergeData( ref appearance, ref requestedProps);

					break;
			}
		}

		#endregion //ResolveTabItemAppearancePhase	
    
		#region ResolveDefaultTabItemAppearance

		private void ResolveDefaultTabItemAppearance( 
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, 
			Infragistics.Win.UltraWinTabs.TabOrientation orientation,
			Infragistics.Win.UltraWinTabs.TabState tabState )
		{
			// check the tab's state
			bool isActive		= 0 < ( tabState & Infragistics.Win.UltraWinTabs.TabState.Active );
			bool isHotTracked	= 0 < ( tabState & Infragistics.Win.UltraWinTabs.TabState.Hot );
			bool isSelected		= 0 < ( tabState & Infragistics.Win.UltraWinTabs.TabState.Selected );

			switch ( this.ToolbarsManager.StyleResolved )
			{
				case Infragistics.Win.UltraWinToolbars.ToolbarStyle.ScenicRibbon:
					if (isHotTracked)
					{
						if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
						{
							appearance.BorderColor = ScenicRibbonColorTable.Colors.TabHotTrackedBorderColor;
							requestedProps &= ~(AppearancePropFlags.BorderColor);
						}

						if ( 0 != (requestedProps & AppearancePropFlags.BorderColor2) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
						{
							appearance.BorderColor2 = ScenicRibbonColorTable.Colors.TabHotTrackedBorderColorLight;
							requestedProps &= ~(AppearancePropFlags.BorderColor2);
						}
					}

					if (isSelected)
					{
						if ( 0 != (requestedProps & AppearancePropFlags.BackColor) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							appearance.BackColor = ScenicRibbonColorTable.Colors.TabSelectedBackColor;
							requestedProps &= ~(AppearancePropFlags.BackColor);
						}

						if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
						{
							appearance.BorderColor = ScenicRibbonColorTable.Colors.TabSelectedBorderColor;
							requestedProps &= ~(AppearancePropFlags.BorderColor);
						}

						if ( 0 != (requestedProps & AppearancePropFlags.ForeColor) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
						{
							appearance.ForeColor = ScenicRibbonColorTable.Colors.SelectedTabForeColor;
							requestedProps &= ~(AppearancePropFlags.ForeColor);
						}
					}
					else if ( isHotTracked && 0 != (requestedProps & AppearancePropFlags.BackColor) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.TabNonSelectedHotTrackedBackColor;
						requestedProps &= ~(AppearancePropFlags.BackColor);
					}

					if ( 0 != (requestedProps & AppearancePropFlags.BackGradientStyle) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps &= ~(AppearancePropFlags.BackGradientStyle);
					}

					if (Utilities.IsHighContrast && 0 != (requestedProps & AppearancePropFlags.BorderColor))
					{
						appearance.BorderColor = Color.Transparent;
						requestedProps ^= AppearancePropFlags.BorderColor;
					}

					if ( 0 != (requestedProps & AppearancePropFlags.ForeColor) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appearance.ForeColor = ScenicRibbonColorTable.Colors.TabForeColor;
						requestedProps &= ~(AppearancePropFlags.ForeColor);
					}
					break;

				case Infragistics.Win.UltraWinToolbars.ToolbarStyle.VisualStudio2005:
				
					// if Not Selected, the Backcolor need not be set.					
					if ( 0 != (requestedProps & AppearancePropFlags.BackColor) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearance.BackColor =  isSelected ? Color.White : Color.Transparent;
						requestedProps &= ~(AppearancePropFlags.BackColor);
					}

					if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
						appearance.BorderColor = this.MSColors.PopupMenuBorder;
						requestedProps &= ~(AppearancePropFlags.BorderColor);
					}

					if ( 0 != (requestedProps & AppearancePropFlags.FontBold) && !appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) && isSelected )
					{
						appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;

						requestedProps &= ~(AppearancePropFlags.FontBold);
					}
					break;

				case ToolbarStyle.Office2003:
				{
					Color topLeftColor = Color.Empty;
					Color bottomRightColor = Color.Empty;


					if (isHotTracked)
					{
						topLeftColor = isSelected ? this.MSColors.HighlightMouseDownGradientDark : this.MSColors.HighlightNotPressedGradientLight;
						bottomRightColor = isSelected ? this.MSColors.HighlightMouseDownGradientLight : this.MSColors.HighlightNotPressedGradientDark;
					}
					else
					{
						topLeftColor = this.MSColors.ToolbarGradientLight;
						bottomRightColor = this.MSColors.ToolbarGradientDark;
					}

					this.AdjustAppearancePropertiesForTabOrientation(topLeftColor, bottomRightColor, ref appearance, ref requestedProps);

					// set the border if specified
					if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
						appearance.BorderColor = this.MSColors.ToolBorder;
						requestedProps &= ~(AppearancePropFlags.BorderColor);
					}

					break;
				}

				case Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007:
					if (isActive || null != this.contextualTabGroup && isSelected && isHotTracked)
					{
						Color topLeftColor;
						Color bottomRightColor;

						if (Utilities.IsHighContrast)
						{
							topLeftColor		= Office2007ColorTable.Colors.TabNonSelectedHotTrackedBackColor;
							bottomRightColor	= Office2007ColorTable.Colors.TabNonSelectedHotTrackedBackColor2;
						}
						else
						{
							topLeftColor		= DrawUtility.LightLight(Office2007ColorTable.Colors.ContextualTabGroupBackColorFirstDefault);
							bottomRightColor	= Color.FromArgb(topLeftColor.A, (topLeftColor.R+510)/3, (topLeftColor.G+510)/3, (topLeftColor.B+510)/3);
						}

						this.AdjustAppearancePropertiesForTabOrientation(topLeftColor, bottomRightColor, ref appearance, ref requestedProps);

						if (0 != (requestedProps & AppearancePropFlags.BorderColor) && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
						{
							if (null !=	this.contextualTabGroup)
								appearance.BorderColor = topLeftColor;
							else
								appearance.BorderColor = Office2007ColorTable.Colors.TabGlowBorderColor;

							requestedProps &= ~(AppearancePropFlags.BorderColor);
						}
					}
					else if (isSelected)
					{
						Color topLeftColor = Office2007ColorTable.Colors.TabSelectedGradientLight;
						Color bottomRightColor = Office2007ColorTable.Colors.TabSelectedGradientDark;

						// if the RibbonTab has a setting for the2 ContextualTabGroup, and the
						// category color is available, use it instead of the defaults
						if (null !=	this.ContextualTabGroup && !Utilities.IsHighContrast)
						{
							AppearanceData ap = new AppearanceData();
							AppearancePropFlags appearanceFlags = AppearancePropFlags.BackColor;

							this.ContextualTabGroup.ResolveCaptionAppearance(ref ap, ref appearanceFlags );

							topLeftColor		= Color.FromArgb( 255, Infragistics.Win.DrawUtility.LightLight(ap.BackColor) );
							bottomRightColor	= Color.FromArgb(topLeftColor.A, (topLeftColor.R+510)/3, (topLeftColor.G+510)/3, (topLeftColor.B+510)/3);

							if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
							{
								if (null !=	this.contextualTabGroup)
									appearance.BorderColor = topLeftColor;
								else
									appearance.BorderColor = Office2007ColorTable.Colors.RibbonGroupBorderColor;

								requestedProps &= ~(AppearancePropFlags.BorderColor);
							}
						}
						else if (Utilities.IsHighContrast)
						{
							if (isHotTracked && 0 != (requestedProps & AppearancePropFlags.BorderColor) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ))	
							{
								appearance.BorderColor = Office2007ColorTable.Colors.TabSelectedGradientDark;
								requestedProps &= ~(AppearancePropFlags.BorderColor);
							}
						}

						this.AdjustAppearancePropertiesForTabOrientation(topLeftColor, bottomRightColor, ref appearance, ref requestedProps);

					}
					else if ( isHotTracked && !isSelected )
					{
						// Default Appearance of a Nonselected HotTracked TabItem
						Color topLeftColor = Office2007ColorTable.Colors.TabNonSelectedHotTrackedBackColor;
						Color bottomRightColor = Office2007ColorTable.Colors.TabNonSelectedHotTrackedBackColor2;

						// if the RibbonTab has a setting for the2 ContextualTabGroup, and the
						// category color is available, use it instead of the defaults
						if (null !=	this.ContextualTabGroup && !Utilities.IsHighContrast)
						{
							AppearanceData ap = new AppearanceData();
							AppearancePropFlags appearanceFlags = AppearancePropFlags.BackColor;

							this.ContextualTabGroup.ResolveCaptionAppearance(ref ap, ref appearanceFlags );

							if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black )
							{
								topLeftColor = Color.FromArgb(150, topLeftColor);
								bottomRightColor = Color.FromArgb( 175, ap.BackColor );

								if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
								{
									appearance.BorderColor = Color.FromArgb( 255, topLeftColor);
									requestedProps &= ~(AppearancePropFlags.BorderColor);
								}

							}
							else
							{
								bottomRightColor = Color.FromArgb(150, ap.BackColor);
							}
						}

						this.isDefaultNonSelectedHotTrackedAppearance = !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 0 != ( requestedProps & AppearancePropFlags.BackColor ) &&
							!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) && 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) &&
							!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) && 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle );

						this.AdjustAppearancePropertiesForTabOrientation(topLeftColor, bottomRightColor, ref appearance, ref requestedProps);

						if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
						{
							appearance.BorderColor = Office2007ColorTable.Colors.TabNonSelectedHotTrackedBorderColor;
							requestedProps &= ~(AppearancePropFlags.BorderColor);
						}

						if ( 0 != (requestedProps & AppearancePropFlags.ForeColor) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
						{		
							if (Utilities.IsHighContrast)
							{
								appearance.ForeColor = SystemColors.HighlightText;
								requestedProps &= ~(AppearancePropFlags.ForeColor);
							}
						}
					}

				
					// Office2007 Resolution
					if (0 != (requestedProps & AppearancePropFlags.BorderColor) && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						if(Infragistics.Win.Utilities.IsHighContrast)
							appearance.BorderColor = SystemColors.HighlightText;
						else
							appearance.BorderColor = Office2007ColorTable.Colors.TabBorderColor;


						requestedProps &= ~(AppearancePropFlags.BorderColor);
					}

					if (0 != (requestedProps & AppearancePropFlags.BorderColor2)
						&& !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
					{
						if (isHotTracked)
							appearance.BorderColor2 = Office2007ColorTable.Colors.TabGlowBorderColor;
						else
							appearance.BorderColor2 = Office2007ColorTable.Colors.TabSelectedInnerBorderColor;

						requestedProps &= ~(AppearancePropFlags.BorderColor2);
					}

					if (0 != (AppearancePropFlags.ForeColor & requestedProps) &&
						!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) )
					{
						if ( isSelected )
							appearance.ForeColor = Office2007ColorTable.Colors.TabSelectedForeColor;
						else
							appearance.ForeColor = Office2007ColorTable.Colors.TabNonSelectedForeColor;

						requestedProps &= ~(AppearancePropFlags.ForeColor);
					}

					break;

				case Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2000:
				case Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP:
					if ( 0 != (requestedProps & AppearancePropFlags.BorderColor3DBase ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
					{
						appearance.BorderColor3DBase = SystemColors.Control;
						requestedProps &= ~(AppearancePropFlags.BorderColor3DBase);
					}

					break;

				case Infragistics.Win.UltraWinToolbars.ToolbarStyle.WindowsVista:
					break;
			}
		}
		#endregion //ResolveDefaultTabItemAppearance

		#region UnhookUnderlyingTab
		private void UnhookUnderlyingTab()
		{
			if (null == this.underlyingTab)
				return;

			this.InternalSetSettings(null, ref this.settings);
			this.InternalSetSettings(null, ref this.groupSettings);
			this.underlyingTab.SubObjectPropChanged -= this.UnderlyingRibbonTabPropChangedHandler;
			this.underlyingTab = null;
		}
		#endregion //UnhookUnderlyingTab

		#endregion //Methods (Internal)

		#region Methods (Private)

		#region AdjustAppearancePropertiesForTabOrientation
		internal void AdjustAppearancePropertiesForTabOrientation(Color topColor, Color bottomColor, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			AdjustAppearancePropertiesForTabOrientation(null != this.Ribbon ? this.Ribbon.TabManager.TabOrientationResolved : Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft, topColor, bottomColor, ref appearance, ref requestedProps);
		}

		internal static void AdjustAppearancePropertiesForTabOrientation(Infragistics.Win.UltraWinTabs.TabOrientation tabOrientation, Color topColor, Color bottomColor, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			Infragistics.Win.GradientStyle gradientStyle = Infragistics.Win.GradientStyle.None;
			Color backColor = topColor;
			Color backColor2 = bottomColor;

			switch (tabOrientation)
			{
                case Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft:
                case Infragistics.Win.UltraWinTabs.TabOrientation.TopRight:
					// top to bottom
					gradientStyle = Infragistics.Win.GradientStyle.Vertical;
					backColor = topColor;
					backColor2 = bottomColor;
					break;
                case Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft:
                case Infragistics.Win.UltraWinTabs.TabOrientation.BottomRight:
					// botton to top
					gradientStyle = Infragistics.Win.GradientStyle.Vertical;
					backColor = bottomColor;
					backColor2 = topColor;
					break;
                case Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop:
                case Infragistics.Win.UltraWinTabs.TabOrientation.LeftBottom:
					// left to right
					gradientStyle = Infragistics.Win.GradientStyle.Horizontal;
					backColor = topColor;
					backColor2 = bottomColor;
					break;
                case Infragistics.Win.UltraWinTabs.TabOrientation.RightTop:
                case Infragistics.Win.UltraWinTabs.TabOrientation.RightBottom:
					// right to left
					gradientStyle = Infragistics.Win.GradientStyle.Horizontal;
					backColor = bottomColor;
					backColor2 = topColor;
					break;
			}
			
			if ( 0 != (requestedProps & AppearancePropFlags.BackColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = backColor;
				requestedProps &= ~(AppearancePropFlags.BackColor);
			}
			
			if ( 0 != (requestedProps & AppearancePropFlags.BackColor2 ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
			{
				appearance.BackColor2 = backColor2;
				requestedProps &= ~(AppearancePropFlags.BackColor2);
			}

			if ( 0 != (requestedProps & AppearancePropFlags.BackGradientStyle) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{
                appearance.BackGradientStyle = gradientStyle;
                requestedProps &= ~(AppearancePropFlags.BackGradientStyle);
			}
		}
		#endregion //AdjustAppearancePropertiesForTabOrientation
    
		#region CloseAllOpenSubmenus
		internal void CloseAllOpenSubmenus( RibbonGroup groupToIgnore )
		{
			for ( int i = 0; i < this.Groups.Count; i++ )
			{
				if ( groupToIgnore != this.Groups[i] )
					this.Groups[i].CloseAllPopups();
			}
		}
		#endregion //CloseAllOpenSubmenus

		#region CloseAllOpenSubmenus
		internal void CloseAllOpenSubmenus( )
		{
			this.CloseAllOpenSubmenus( null );
		}
		#endregion //CloseAllOpenSubmenus
    
		#region DirtyAllMetrics
		internal void DirtyAllMetrics()
		{
			for (int i = 0; i < this.Groups.Count; i++)
			{
				this.Groups[i].DirtyAllMetrics();
			}

			this.Layout.InvalidateLayout();
		}
		#endregion //DirtyAllMetrics

		#region DisconnectMergedGroups
		
		internal void DisconnectMergedGroups()
		{
			if (IsMdiMergeTab) // remove the underlying tab
				InternalSetUnderlyingTab(null);

			foreach (RibbonGroup group in this.Groups)		
				group.DisconnectMergedTools();
		}
		#endregion //DisconnectMergedGroups

		#region GetFirstActivatableItem
		internal RibbonItem GetFirstActivatableItem(bool includeDialogBoxLauncher)
		{
			RibbonItem visibleTool = null;
			
			for (int i=0; i<this.Groups.Count; i++)
			{
				RibbonGroup group = this.Groups[i];

				if (!group.VisibleResolved)
					continue;

				visibleTool = group.Layout.GetFirstActivatableItem(includeDialogBoxLauncher);

				if (visibleTool != null)
					break;
			}

			return visibleTool;
		}
		#endregion //GetFirstActivatableItem

		#region GetGroupsThatMatchMnemonic
		internal void GetGroupsThatMatchMnemonic (char charCode, List<RibbonGroup> groupsForThisMnemonic)
		{
			foreach (RibbonGroup group in this.Groups)
			{
				if (group.IsVisibleResolved && group.Layout.IsCollapsed && group.IsMnemonic(charCode))
				{
					groupsForThisMnemonic.Add(group);
				}
			}

		}
		#endregion //GetGroupsThatMatchMnemonic
    
		#region GetLastActivatableItem

        internal RibbonItem GetLastActivatableItem(bool includeDialogBoxLauncher)
		{
            RibbonItem visibleTool = null;			
			
			for (int i=this.Groups.Count-1; i>=0; i--)
			{
				RibbonGroup group = this.Groups[i];

				if (!group.VisibleResolved)
					continue;

                visibleTool = group.Layout.GetLastActivatableItem(includeDialogBoxLauncher);

				if (visibleTool != null)
					break;
			}

			return visibleTool;
		}
		#endregion //GetLastActivatableItem

		#region GetNextRibbonGroup
		internal RibbonGroup GetNextRibbonGroup( RibbonGroup startingGroup, bool visibleOnly )
		{
			int index = startingGroup == null ? 0 : startingGroup.Index + 1;
			for ( int i = index, count = this.Groups.Count; i < count; i++ )
			{
				RibbonGroup group = this.groups[i];
				if ( !visibleOnly || group.VisibleResolved )
					return group;
			}
			return null;
		}
		#endregion //GetNextRibbonGroup

		#region GetPreviousRibbonGroup
		internal RibbonGroup GetPreviousRibbonGroup( RibbonGroup startingGroup, bool visibleOnly )
		{
			int index = startingGroup == null ? this.Groups.Count - 1 : startingGroup.Index - 1;
			for ( int i = index; i >= 0; i-- )
			{
				RibbonGroup group = this.groups[i];
				if ( !visibleOnly || group.VisibleResolved )
					return group;
			}
			return null;
		}
		#endregion //GetPreviousRibbonGroup

		#region GetToolsThatMatchMnemonic
		internal void GetToolsThatMatchMnemonic (char charCode, List<IProcessMnemonic> toolsForThisMnemonic)
		{
			foreach (RibbonGroup group in this.Groups)
			{
				if (group.IsVisibleResolved && !group.Layout.IsCollapsed)
				{
					group.GetToolsThatMatchMnemonic(charCode, toolsForThisMnemonic);
				}
			}

		}
		#endregion //GetToolsThatMatchMnemonic
    
		#region HideContainedControls
		internal void HideContainedControls()
		{
			for (int i=0; i < this.Groups.Count; i++)
			{
				this.Groups[i].HideContainedControls();
			}
		}
		#endregion //HideContainedControls
    
		#region HookupAllSubObjects
		internal void HookupAllSubObjects()
		{
			for (int i = 0; i< this.Groups.Count; i++)
			{
				this.Groups[i].HookupAllSubObjects();
			}

			// if we have a contextual tab group set and the value is not equal
			// then initialize the tab from the one that is in the collection.
			//
			if (null != this.contextualTabGroupKey)
				this.InitializeSerializedObjectsFromKey();
		}
		#endregion //HookupAllSubObjects
    
		#region Initialize
		internal void Initialize()
		{
			// if we don't have a manager then we can't initialize the member settings
			// (since they are either from the manager or the inherited tab) so wait until
			// the manager is attached before doing so here.
			if ( null != this.ToolbarsManager )
			{
				// initialize the groupSettings
				if (null != this.groupSettings)
					this.groupSettings.Initialize ( this );

				if (null != this.groups)
					this.groups.Initialize(this);

				if (null != this.settings)
					this.settings.Initialize( this );

				this.InitializeSerializedObjectsFromKey();
			}
		}
		#endregion //Initialize
    
		#region InitializeMdiMergeTabFromChild
		internal void InitializeMdiMergeTabFromChild(RibbonTab tab)
		{
			if (tab.caption != null)
				this.caption = tab.caption;

			if (tab.ShouldSerializeTag())
				this.Tag = tab.Tag;

			if (tab.keyTip != null)
				this.keyTip = tab.keyTip;

			if (tab.visible == false)
				this.visible = tab.visible;
		}
		#endregion //InitializeMdiMergeTabFromChild
    
		#region InternalSetUnderlyingTab
		internal void InternalSetUnderlyingTab(RibbonTab underlyingMdiChildTab)
		{
			if (underlyingMdiChildTab == this.underlyingTab)
				return;

			if (null != underlyingMdiChildTab && underlyingMdiChildTab.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager)
				return;

			this.UnhookUnderlyingTab();
			this.underlyingTab = underlyingMdiChildTab;
			this.HookUnderlyingTab();

			if ( this.ParentCollection != null )
				this.ParentCollection.DirtyVisibleTabs();
		}
		#endregion //InternalSetUnderlyingTab
    
		#region InvalidateGroupLayouts
		internal void InvalidateGroupLayouts( bool invalidateItems )
		{
			for ( int i = 0, count = this.Groups.Count; i < count; i++ )
			{
				if (invalidateItems)
					this.groups[i].InvalidateLayoutItems();
				else
					this.groups[i].InvalidateLayout();
			}
		}
		#endregion //InvalidateGroupLayouts

		#region InvalidateTabItem
		internal void InvalidateTabItem()
		{
			Ribbon ribbon = this.Ribbon;

			if (null != ribbon)
				ribbon.TabManager.InvalidateTabItem( this );
		}
		#endregion //InvalidateTabItem

		#region IsMnemonic
		internal bool IsMnemonic(char charCode)
		{
			if (!this.VisibleResolved)
				return false;

			return Control.IsMnemonic(charCode, this.Caption);
		}
		#endregion //IsMnemonic

		#region IsVisible
		internal bool IsVisible(bool considerCustomizeMode)
		{
			if (considerCustomizeMode)
			{
				Ribbon ribbon = this.Ribbon;

				if (ribbon != null && ribbon.Customizing && ribbon.IsDesignMode)
					return true;
			}

			if (!this.visible)
				return false;

			if (this.IsHiddenByMdiMerge)
				return false;
			
			if (null != this.ContextualTabGroup && false == this.ContextualTabGroup.VisibleResolved)
				return false;

			return true;
		}
		#endregion //IsVisible

		#region MergeMdiChildTab
		internal void MergeMdiChildTab(RibbonTab childTab)
		{
			if (childTab.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager)
				return;
			
			// create an arraylist that has all of the groups just so we can merge the tools associated with those not in the child
			ArrayList parentGroups = new ArrayList(this.Groups);

			// set the underlying tab if we can
			if (this.IsMdiMergeTab)
				this.InternalSetUnderlyingTab(childTab);

			// merge in the mdi child group
			if (childTab.HasGroups)
				foreach (RibbonGroup childGroup in childTab.Groups)
				{
					RibbonGroup parentGroup = this.GetParentGroupToMergeWith(childGroup);
					parentGroup.MergeMdiChildGroup(childGroup);
					parentGroups.Remove(parentGroup);
				}

			// merge in the mdi child tools not in the child group
			foreach (RibbonGroup parentGroup in parentGroups)
			{
				if (parentGroup.HasTools)
					parentGroup.Tools.MergeMdiChildTools(null);
			}

			// sort the groups
			if (this.HasGroups && this.Groups.Count > 1)
				this.Groups.Sort(new RibbonGroupMergeOrderComparer());
		}
		#endregion //MergeMdiChildTab

		#region OnCustomizeModeBegin
		internal void OnCustomizeModeBegin()
		{
			for (int i=0; i < this.Groups.Count; i++)
				this.Groups[i].OnCustomizeModeBegin();

			this.Layout.InvalidateLayoutItems();
		}
		#endregion //OnCustomizeModeBegin

		#region OnCustomizeModeEnd
		internal void OnCustomizeModeEnd()
		{
			for (int i=0; i < this.Groups.Count; i++)
				this.Groups[i].OnCustomizeModeEnd();

			this.Layout.InvalidateLayoutItems();
		}
		#endregion //OnCustomizeModeEnd
    
		#region OnMdiParentManagerDetached
        internal void OnMdiParentManagerDetached()
        {
			this.ClearCachedMdiInfo();

			if (this.groups == null)
				return;

			foreach (RibbonGroup group in this.groups)
				group.OnMdiParentManagerDetached();
		}
		#endregion //OnMdiParentManagerDetached

		#region ProcessArrowKey
		internal static RibbonItem ProcessArrowKey(Keys keyCode, RibbonItem itemWithFocus)
		{
			// if no item has focus, then we are done
			if (itemWithFocus == null)
				return null;
			
			RibbonItem newItemWithFocus = null;

			switch (itemWithFocus.ItemType)
			{
				case RibbonItemType.RibbonTool:
				case RibbonItemType.RibbonGroupDropDownButton:
				{
					// get the tool since this is the easiest
					ToolBase toolItem = itemWithFocus.Context as ToolBase;
					RibbonGroup itemGroup = toolItem != null ? toolItem.OwningRibbonGroup : itemWithFocus.Context as RibbonGroup;

					// if we couldn't locate the tool's group we are done
					if (itemGroup == null)
						break;

					// get the layout item for the tool in the group if we have valid 
					// information about the target tool
					RibbonToolLayoutItem sourceToolLayoutItem = toolItem != null ? itemGroup.Layout.FindToolLayoutItem(toolItem) : null;

					// the layout direction to check for targets is based upon the arrow key being pressed
					RibbonLayoutItemDirection direction = Ribbon.GetDirection(keyCode);

					// if we could not determine the direction, we are done since the keycode means 
					// something other than what we need to focus a tool
					if (direction == RibbonLayoutItemDirection.Unknown)
						break;
					
					// if we know that we are navigating to a tool in the same group, look for 
					// that tool to see if it is available; this avoids having to look around since 
					// within a group it is almost always better/clearer to continue within the bounds 
					// of the group while we know which tool we are currently in
					if (sourceToolLayoutItem != null)
					{
						// since we know that the tool should be in the group, don't allow traversal 
						// to another group since that could be confusing
						RibbonToolLayoutItem targetToolLayoutItem = itemGroup.Layout.FindClosestToolLayoutItem(sourceToolLayoutItem, direction, true, false);
						if (targetToolLayoutItem != null)
							newItemWithFocus = new RibbonItem(RibbonItemType.RibbonTool, targetToolLayoutItem.Tool);
					}

					// if we didn't yet find something, specifically look at extenal groups 
					// and tools
					if (newItemWithFocus == null)
					{
						switch (keyCode)
						{
							case Keys.Left:
							case Keys.Right:
								// in the direction specified, look for the tool that is closest to where we are starting from
								Rectangle itemRect = sourceToolLayoutItem != null ? sourceToolLayoutItem.LastPosition : itemGroup.Layout.LastPosition;

								// since we won't scroll the ribbon group, we want to avoid traversal to 
								// a group whose child tools are not completely in view horizontally 
								// (otherwise we could be navigating to a control that are not within the 
								// bounds of the ribbon's displayed tabs region)
								itemRect.Width = 1; // this is 1 since FindClosestToolLayoutItem actually checks for remainder of overlap before returning a tool

								// find the next group in the specified direction 
								RibbonGroupLayoutItem nextGroupLayoutItem = itemGroup.Tab.Layout.FindClosestLayoutItem(itemGroup.Layout, typeof(RibbonGroupLayoutItem), direction, false, true) as RibbonGroupLayoutItem;
								while (nextGroupLayoutItem != null && nextGroupLayoutItem.Group != itemGroup)
								{
									if (nextGroupLayoutItem.IsCollapsed)
									{
										// return the group itself
										newItemWithFocus = new RibbonItem(RibbonItemType.RibbonGroupDropDownButton, nextGroupLayoutItem.Group);
									}
									else
									{
										// adjust the x position of the item rect to be checked for overlap 
										// so that we are able to locate the closest item
										itemRect.X = keyCode == Keys.Left ? nextGroupLayoutItem.LastPosition.Right : nextGroupLayoutItem.LastPosition.Left - 1;
										RibbonToolLayoutItem targetToolLayoutItem = nextGroupLayoutItem.FindClosestToolLayoutItem(null, itemRect, direction, true);
										if (targetToolLayoutItem != null)
											newItemWithFocus = new RibbonItem(RibbonItemType.RibbonTool, targetToolLayoutItem.Tool);
										else if ( itemWithFocus.ItemType == RibbonItemType.RibbonGroupDropDownButton && 
												  nextGroupLayoutItem.Group.IsDialogBoxLauncherActivatable )
											newItemWithFocus = new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, nextGroupLayoutItem.Group);
									}

									// if we figured out a new location for focus, we are done
									if (newItemWithFocus != null)
										break;

									nextGroupLayoutItem = itemGroup.Tab.Layout.FindClosestLayoutItem(nextGroupLayoutItem, typeof(RibbonGroupLayoutItem), direction, false, true) as RibbonGroupLayoutItem;
								}

								// if we didn't yet find the target to focus, look in the tab wide tools
								if (newItemWithFocus == null && sourceToolLayoutItem != null)
								{
									// since we are at the far ends of the tab, allow traversal to continue 
									// to another group on the same tab
									RibbonToolLayoutItem targetToolLayoutItem = itemGroup.Layout.FindClosestToolLayoutItem(sourceToolLayoutItem, direction, true, true);
									if (targetToolLayoutItem != null)
										newItemWithFocus = new RibbonItem(RibbonItemType.RibbonTool, targetToolLayoutItem.Tool);
								}

								break;

							case Keys.Down:
								// if there is a dialog box launcher, allow it to be focusable instead
								if (!itemGroup.Layout.IsCollapsed && itemGroup.IsDialogBoxLauncherActivatable)
									newItemWithFocus = new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, itemGroup);
								break;
						}
					}
					break;
				}

				case RibbonItemType.RibbonGroupDialogBoxLauncher:
				{
					RibbonGroup itemGroup = itemWithFocus.Context as RibbonGroup;

					switch (keyCode)
					{
						case Keys.Down:
						{
							// nothing to do for now
							break;
						}

						case Keys.Left:
						case Keys.Right:
						{
							// figure out the direction to move
							bool isMovingLeft = keyCode == Keys.Left;
							int directionOffset = isMovingLeft ? -1 : 1;

							// we need to iterate backwards, so default to the end of the collection
							RibbonGroupCollection tabGroups = itemGroup.ParentCollection;
							int startingIndex = isMovingLeft ? itemGroup.Index + tabGroups.Count : itemGroup.Index;
							int endingIndex = isMovingLeft ? startingIndex - tabGroups.Count : startingIndex + tabGroups.Count;

							// start from the one after it and search until we wrap around
							startingIndex += directionOffset;
							for (int index = startingIndex; index != endingIndex; index += directionOffset)
							{
								RibbonGroup tabGroup = tabGroups[index % tabGroups.Count];

								// if the group is visible, try to find something - otherwise keep going
								if (tabGroup.VisibleResolved)
								{
									// if there is a group visible in our path with a collapsed tools area, 
									// it is the target since we would first navigate to it visually
									if (tabGroup.Layout.IsCollapsed)
									{
										newItemWithFocus = new RibbonItem(RibbonItemType.RibbonGroupDropDownButton, tabGroup);
										break;
									}

									// if we didn't find a collapsed group, maybe search for an uncollapsed 
									// group with a visible dialog
									if (tabGroup.IsDialogBoxLauncherActivatable)
									{
										newItemWithFocus = new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, tabGroup);
										break;
									}
								}
							}
							break;
						}

						case Keys.Up:
						{
							// look on the same tab for some tools
							RibbonToolLayoutItem targetToolLayoutItem = itemGroup.Layout.FindClosestToolLayoutItem(null, RibbonLayoutItemDirection.Above, true, false);
							if (targetToolLayoutItem != null)
								newItemWithFocus = new RibbonItem(RibbonItemType.RibbonTool, targetToolLayoutItem.Tool);
							break;
						}
					}

					break;
				}
			}

			return newItemWithFocus;
		}
		#endregion //ProcessArrowKey

		#region ResolveTabFontAppearance
		internal static AppearanceData ResolveTabFontAppearance(Infragistics.Win.UltraWinTabs.TabState tabState, 
																RibbonTabSettings managerSettings, 
																UIRole role, 
																ResolutionOrderInfo order )
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData;

			// check the tab's state
			bool isActive = 0 < ( tabState & Infragistics.Win.UltraWinTabs.TabState.Active );
			bool isHotTracked = 0 < ( tabState & Infragistics.Win.UltraWinTabs.TabState.Hot );
			bool isSelected = 0 < ( tabState & Infragistics.Win.UltraWinTabs.TabState.Selected );

			if (isHotTracked && isSelected)
			{
				RibbonTab.ResolveTabItemAppearanceHelper(ref appearance,
					ref requestedProps,
					RibbonTab.AppearanceResolutionPhase.HotTrackSelected,
					null, null, managerSettings, tabState, role, order);
			}

			if (isHotTracked)
			{
				RibbonTab.ResolveTabItemAppearanceHelper(ref appearance,
					ref requestedProps,
					RibbonTab.AppearanceResolutionPhase.HotTrack,
					null, null, managerSettings, tabState, role, order);
			}


			if (isActive)
			{
				RibbonTab.ResolveTabItemAppearanceHelper(ref appearance,
					ref requestedProps,
					RibbonTab.AppearanceResolutionPhase.Active,
					null, null, managerSettings, tabState, role, order);
			}


			if (isSelected)
			{
				RibbonTab.ResolveTabItemAppearanceHelper(ref appearance,
					ref requestedProps,
					RibbonTab.AppearanceResolutionPhase.Selected,
					null, null, managerSettings, tabState, role, order);
			}


			RibbonTab.ResolveTabItemAppearanceHelper(ref appearance,
				ref requestedProps,
				RibbonTab.AppearanceResolutionPhase.Tab,
				null, null, managerSettings, tabState, role, order);

			order.UseStyleAfter = order.UseStyleBefore = false;

			RibbonTab.ResolveTabItemAppearanceHelper(ref appearance,
				ref requestedProps,
				RibbonTab.AppearanceResolutionPhase.Final,
				null, null, managerSettings, tabState, role, order);

			return appearance;
		}
		#endregion //ResolveTabFontAppearance
    
		#region SetNestedItemWithFocus
		internal void SetNestedItemWithFocus(RibbonItem newItemWithFocus, bool bringIntoView)
		{
			// if this tab is in the minimized state, make sure the item is within
			// the bounds of the expanded tab popup
			if (this.Ribbon.IsMinimized)
			{
				// make sure the tabs popup is open
				if (bringIntoView && !this.Ribbon.IsTabPopupOpen)
				{
					// display the tabs popup
					if (this.Ribbon.SelectedTab != null)
						this.Ribbon.SetSelectedTab(this, true);
					
					// if the popup still is not opened, then we can't nest the focus
					// so just focus the tab within the tabs popped up
					if (!this.Ribbon.IsTabPopupOpen)
					{
						this.Ribbon.SetNestedItemWithFocus(new RibbonItem(RibbonItemType.TabItem, this), bringIntoView);
						return;
					}
				}
				
				// if the tabs popup is opened, check what item is focused within it
				if (this.Ribbon.IsTabPopupOpen)
				{
					// cache the target item
					this.Ribbon.TabMenuAgent.ItemWithFocus = newItemWithFocus;
				}
				
				// focus the tab within the tabs popup
				this.Ribbon.SetNestedItemWithFocus(new RibbonItem(RibbonItemType.TabItem, this), bringIntoView);
				
			}
			else
			{
				// set the tab to focus the new item
				this.Ribbon.SetItemWithFocus(newItemWithFocus);
			}
		}
		#endregion //SetNestedItemWithFocus

		#region VerifyCanBeModified
		internal void VerifyCanBeModified()
		{
			if ( !this.CanBeModified )
				throw new System.NotSupportedException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_113" ) );
		}
		#endregion //VerifyCanBeModified

		#endregion //Methods (Private)

		#region Properties (Internal)

		#region CanBeModified
		internal bool CanBeModified
		{
			get
			{
				// if we're read-only at runtime, and in designmode, and 
				// the injected tab, then it can't be changed.
				return !this.inherited ||
					null == this.ToolbarsManager ||
					false == this.ToolbarsManager.IsDesignMode;
			}
		}
		#endregion //CanBeModified

		#region ContextualTabGroupIndex
		internal int ContextualTabGroupIndex
		{
			get
			{
				// if we don't have a parent collection then don't continue
				if ( this.contextualTabGroup != null )
				{
					// validate the tabGroup index
					if (this.tabGroupIndex < 0 ||					
						this.tabGroupIndex >= this.contextualTabGroup.Tabs.Count ||
						this.contextualTabGroup.Tabs[this.tabGroupIndex] != this)
						
						this.tabGroupIndex = this.contextualTabGroup.Tabs.IndexOf(this);
					
				}
				else
					this.tabGroupIndex = -1;
				

				return this.tabGroupIndex;
			}
		}
		#endregion //ContextualTabGroupIndex
    
		#region DirtyTabItem
		internal void DirtyTabItem( bool invalidate, bool textChanged, bool imageChanged )
		{
			if ( this.Ribbon != null )
				this.Ribbon.DirtyTabItem( this, invalidate, textChanged, imageChanged );
		}
		#endregion //DirtyTabItem

		#region Inherited
		internal bool Inherited
		{
			get
			{
				return this.inherited;
			}
			set
			{
				this.inherited = value;

                if(value && groups != null && groups.Count > 0)
                {
                    this.hasInheritedGroups = true;
                    
                    for(int i = 0; i < this.Groups.Count; i++)
                    {
                        this.Groups[i].Inherited = true;
                    }
                }
			}
		}
		#endregion //Inherited
 
		#region IsDefaultNonSelectedHotTrackedAppearance
		internal bool IsDefaultNonSelectedHotTrackedAppearance
		{
			get { return this.isDefaultNonSelectedHotTrackedAppearance; }
		}
		#endregion //IsDefaultNonSelectedHotTrackedAppearance

		#region IsHiddenByMdiMerge
		internal bool IsHiddenByMdiMerge
		{
			get
			{
				// if the tab is a MDI merge tab, but there is no active tab, then it is not a match
				if (this.IsMdiMergeTab && this.UnderlyingTab == null)
					return true;

				return false;
			}
		}
		#endregion //IsHiddenByMdiMerge

		#region IsMdiMergeTab
		internal bool IsMdiMergeTab
		{
			get { return this.isMdiMergeTab; }
		}
		#endregion //IsMdiMergeTab

		#region Layout

		internal RibbonTabPageLayoutItem Layout
		{
			get
			{
				if (this.layout == null)
					this.layout = new RibbonTabPageLayoutItem(this);

				return this.layout;
			}
		}

		#endregion //Layout

		#region MergeOrderResolved
		internal int MergeOrderResolved
		{
			get
			{
				if ( null != this.UnderlyingTab )
					return this.UnderlyingTab.MergeOrder;

				return this.MergeOrder;
			}
		}
		#endregion //MergeOrderResolved

		#region MSColors

		internal Infragistics.Win.MicrosoftColorTable MSColors
		{
			get { return this.ToolbarsManager.MSColors; }
		}
		#endregion //MSColors

		#region ScrollPosition

		internal int ScrollPosition
		{
			get { return this.scrollPosition; }
			set
			{ 
				this.scrollPosition = value; 

			}
		}
		#endregion // ScrollPosition

		#region ToolbarsManager
		/// <summary>
		/// Returns the owning instance of <see cref="UltraToolbarsManager"/> for this item.
		/// </summary>
		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				Ribbon ribbon = this.Ribbon;

				if (ribbon == null)
					return null;

				return ribbon.ToolbarsManager;
			}
		}
		#endregion //ToolbarsManager

		#region UIRole
		internal Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if (manager == null)
					return null;

				return StyleUtils.GetRole(manager, StyleUtils.Role.RibbonTabItem);
			}
		}
		#endregion //UIRole

		#region VisibleResolved
		internal bool VisibleResolved
		{
			get
			{
				return this.IsVisible(true);
			}
		}
		#endregion //VisibleResolved

        #region UnderlyingRibbonTabPropChangedHandler

        /// <summary>
        /// Returns a handler to receive property change notifications from the underlying tab
        /// </summary>
        protected internal Shared.SubObjectPropChangeEventHandler UnderlyingRibbonTabPropChangedHandler
        {
            get
            {
                if (null == this.underlyingRibbonTabPropChangedHandler)
                    this.underlyingRibbonTabPropChangedHandler = new Shared.SubObjectPropChangeEventHandler(this.OnUnderlyingRibbonTabPropChanged);

                return this.underlyingRibbonTabPropChangedHandler;
            }
        }
		#endregion // UnderlyingRibbonTabPropChangedHandler

		#endregion //Properties (Internal)

		#region ITabItem

		System.Windows.Forms.AccessibleObject Infragistics.Win.UltraWinTabs.ITabItem.AccessibilityObject
		{
			get
			{
				if (this.tabItemAccessibleObject == null)
					this.tabItemAccessibleObject = new RibbonTabItemAccessibleObject(this.Ribbon, this);

				return this.tabItemAccessibleObject.AccessibleObject;
			}
		}

		bool Infragistics.Win.UltraWinTabs.ITabItem.AllowMoving
		{
			get
			{
				if (this.Ribbon != null && this.Ribbon.TabProvider.AllowTabMoving)
					return true;

				return false;
			}
		}

		bool Infragistics.Win.UltraWinTabs.ITabItem.Enabled
		{
			get { return true; }
		}

		int Infragistics.Win.UltraWinTabs.ITabItem.FixedWidth
		{
			get { return 0; }
		}

		bool Infragistics.Win.UltraWinTabs.ITabItem.HotTrack
		{
			get { return true; }
		}

		Size Infragistics.Win.UltraWinTabs.ITabItem.ImageSize
		{
			get
			{
				if (this.Ribbon != null && this.HasTabImage())
					return this.Ribbon.ImageSize;

				return Size.Empty;
			}
		}

		int Infragistics.Win.UltraWinTabs.ITabItem.Index
		{
			get { return this.VisibleIndex; }
		}

		void Infragistics.Win.UltraWinTabs.ITabItem.ResolveAppearance(Infragistics.Win.UltraWinTabs.TabState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveTabItemAppearance(ref appearance, ref requestedProps, state);
		}

		object Infragistics.Win.UltraWinTabs.ITabItem.Tag
		{
			get { return this.tabItemTag; }
			set { this.tabItemTag = value; }
		}

		string Infragistics.Win.UltraWinTabs.ITabItem.Text
		{
			get { return this.Caption; }
		}

		string Infragistics.Win.UltraWinTabs.ITabItem.ToolTipText
		{
			get { return null; }
		}

		bool Infragistics.Win.UltraWinTabs.ITabItem.Visible
		{
			get { return this.VisibleResolved; }
		}

		#endregion //ITabItem

		#region IDeserializationCallback

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			if (null != this.groupSettings)
				this.groupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (null != this.groups)
				this.groups.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (null != this.settings)
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.OnDeserialization(sender);
		}

		#endregion //IDeserializationCallback

		#region ISerializable

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (null != this.caption)
				Utils.SerializeProperty(info, "Caption", this.caption);

			if (null != this.ContextualTabGroupKey)
				Utils.SerializeProperty(info, "ContextualTabGroupKey", this.ContextualTabGroupKey);

			if (this.ShouldSerializeGroupSettings())
				Utils.SerializeProperty(info, "GroupSettings", this.groupSettings);

			if (this.ShouldSerializeGroups())
				Utils.SerializeProperty(info, "Groups", this.groups);

			if (this.ShouldSerializeSettings())
				Utils.SerializeProperty(info, "Settings", this.settings);

			if (!this.visible)
				Utils.SerializeProperty(info, "Visible", this.visible);

			if (this.ShouldSerializeKey())
				Utils.SerializeProperty(info, "Key", this.Key);

			this.SerializeTag(info);

			if (null != this.keyTip)
				Utils.SerializeProperty(info, "KeyTip", this.keyTip);

			if (this.mergeOrder != 0)
				Utils.SerializeProperty(info, "MergeOrder", this.mergeOrder);

			if (this.isMdiMergeTab)
				Utils.SerializeProperty(info, "IsMdiMergeTab", this.isMdiMergeTab);

			this.GetObjectData(info, context);
		}

		#endregion //ISerializable

		#region IKeyTipProvider

		bool IKeyTipProvider.Activate()
		{
			this.BringIntoView();

			bool wasNotSelected = this.Ribbon.SelectedTab != this;

			this.Ribbon.SetItemWithFocus(new RibbonItem(RibbonItemType.TabItem, this));
			this.Ribbon.SetSelectedTab(this, true);

			// make sure the elements of the newly selected tab are created
			if (wasNotSelected && this.Ribbon.SelectedTab == this)
			{
				Infragistics.Win.UIElement ribbonElement = this.Ribbon.UIElement;

				if (ribbonElement != null)
					ribbonElement.VerifyChildElements();
			}

			return this.Ribbon.SelectedTab == this;
		}

		ContentAlignment IKeyTipProvider.Alignment
		{
			get { return ContentAlignment.TopCenter; }
		}

		string IKeyTipProvider.AutoGeneratePrefix
		{
			get { return null; }
		}

		string IKeyTipProvider.Caption
		{
			get { return this.Caption; }
		}

		bool IKeyTipProvider.DeactivateParentContainersOnActivate
		{
			get { return true; }
		}

		bool IKeyTipProvider.Equals(IKeyTipProvider provider)
		{
			return this == provider;
		}

		IKeyTipContainer IKeyTipProvider.GetContainer()
		{
			return this;
		}

		bool IKeyTipProvider.IsEnabled
		{
			get { return true; }
		}

		bool IKeyTipProvider.IsVisible
		{
			get
			{
				Infragistics.Win.UIElement element = this.UIElement;

				if (element == null)
					return false;

				return !element.ClipRect.Size.IsEmpty;
			}
		}

		string IKeyTipProvider.KeyTipValue
		{
			get { return this.KeyTip; }
		}

		Point IKeyTipProvider.Location
		{
			get
			{
				Infragistics.Win.UIElement element = this.UIElement;

				if (element == null)
					return Point.Empty;

				ImageAndTextUIElement imageAndTextElement = element as ImageAndTextUIElement;
				TextUIElementBase textElement = null;

				if (imageAndTextElement != null)
					textElement = imageAndTextElement.TextElement;

				// without a text element, position the key tip below the center of the tab
				if (textElement == null)
				{
					Rectangle screenRect = element.Control.RectangleToScreen(element.Rect);
					return new Point((screenRect.Left + screenRect.Right) / 2, screenRect.Bottom);
				}

				// otherwise position it on the baseline of the text
				using (Graphics graphics = element.Control.CreateGraphics())
				{
					using (Font font = this.Ribbon.TabProvider.CreateMetricsFont())
					{
						FontFamily fontFamily = font.FontFamily;
						int cellDescent = fontFamily.GetCellDescent(font.Style);
						int emHeight = fontFamily.GetEmHeight(font.Style);
						float fontHeight = font.GetHeight(graphics);
						int descent = (int)Math.Ceiling(fontHeight * cellDescent / emHeight);

						Rectangle textRect = textElement.Control.RectangleToScreen(textElement.Rect);
						return new Point((textRect.Left + textRect.Right) / 2, textRect.Bottom - descent);
					}
				}
			}
		}

		char IKeyTipProvider.Mnemonic
		{
			get { return Infragistics.Win.Utilities.GetFirstMnemonicChar(this.Caption); }
		}

		#endregion //IKeyTipProvider

		#region IKeyTipContainer

		void IKeyTipContainer.Deactivate()
		{
			if (this.Ribbon.IsTabPopupOpen)
				this.Ribbon.TabMenuAgent.CloseDropDown(false, false);
		}

		IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders()
		{
			List<IKeyTipProvider> providers = new List<IKeyTipProvider>();
			List<IKeyTipProvider> collapsedGroups = new List<IKeyTipProvider>();

			foreach (RibbonGroup group in this.Groups)
			{
				providers.AddRange(group.Tools.GetKeyTipProviders());

				ButtonTool dialogBoxLauncher = group.DialogBoxLauncherTool;

				if (dialogBoxLauncher != null)
					providers.Add(new DialogBoxLauncherKeyTipProvider(dialogBoxLauncher, group));

				if (group.Layout.IsCollapsed)
					collapsedGroups.Add(group);
			}

			// the collapsed groups come after all the tools
			IKeyTipProvider[] allProviders = new IKeyTipProvider[providers.Count + collapsedGroups.Count];
			providers.CopyTo(allProviders, 0);
			collapsedGroups.CopyTo(allProviders, providers.Count);

			return allProviders;
		}

		bool IKeyTipContainer.ReuseParentKeyTips
		{
			get { return false; }
		}

		#endregion //IKeyTipContainer

		#region Enums

		internal enum AppearanceResolutionPhase
		{
			Active			= 0,
			Selected		= 1,
			HotTrack		= 2,
			HotTrackSelected= 3,
			Tab				= 4,
			Final			= 5,
		}
		#endregion //Enums
    
		#region Type Converter
		/// <summary>
		/// Summary description for RibbonTabConverter.
		/// </summary>
		public class RibbonTabConverter : System.ComponentModel.ExpandableObjectConverter
		{
			/// <summary>
			/// Determines if the specified type can be converted to another.
			/// </summary>
			/// <param name="context">The describing context.</param>
			/// <param name="destinationType">The destination type.</param>
			/// <returns>True if the test can be converted to the dest type, else false.</returns>
			public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType) 
			{
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}
			/// <summary>
			/// Converts the values to another.
			/// </summary>
			/// <param name="context">The describing context.</param>
			/// <param name="culture">The culture.</param>
			/// <param name="value">The value.</param>
			/// <param name="destinationType">The destination type.</param>
			/// <returns>Obj to destination type.</returns>
			/// <exception cref="ArgumentNullException">Thrown if the destinationType is null.</exception>
			public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) 
			{
				if (destinationType == typeof(InstanceDescriptor)) 
				{
					ConstructorInfo ctor = value.GetType().GetConstructor(new Type[] {typeof(string)});
					RibbonTab tab = (RibbonTab)value;
					return new InstanceDescriptor(ctor, new object[] { tab.Key }, false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion //RibbonTabConverter

		#region RibbonGroupMergeOrderComparer

		private class RibbonGroupMergeOrderComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				RibbonGroup groupX = x as RibbonGroup;
				RibbonGroup groupY = y as RibbonGroup;

				return groupX.MergeOrderResolved.CompareTo(groupY.MergeOrderResolved);
			}
		}
		#endregion //RibbonGroupMergeOrderComparer

		#region ContextualTabGroupUITypeEditor
		/// <summary>
		/// The editor associated with the <see cref="RibbonTab.ContextualTabGroup"/> property.
		/// </summary>
		public sealed class ContextualTabGroupUITypeEditor : UITypeEditor
		{
			private IWindowsFormsEditorService edSvc;

			/// <summary>
			/// Returns DropDownListBox
			/// </summary>
			/// <param name="context">The type descriptor context.</param>
			/// <returns>The UITypeEditorEditStyle to use.</returns>
			public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
			{
				return UITypeEditorEditStyle.DropDown;
			}

			/// <summary>
			/// Edits the given value using a DropDown interface.
			/// </summary>
			/// <param name="context">The describing context.</param>
			/// <param name="provider">The provider.</param>
			/// <param name="value">The value.</param>
			/// <returns>The new value.</returns>
			public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, Object value)
			{
				
				if (context != null && context.Instance != null && provider != null)
				{
					this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

					if (this.edSvc != null)
					{
						ArrayList data = new ArrayList();

						RibbonTab tab = context.Instance as RibbonTab;

						if ( tab == null)
							return value;

						Ribbon ribbon = tab.Ribbon;

						if ( ribbon == null ) return value;

						data.Add(Infragistics.Shared.SR.GetString("NoneLiteral"));

						foreach ( ContextualTabGroup group in ribbon.ContextualTabGroups)
							data.Add(group);

						object[] contextualGroups = data.ToArray();

						object valueToCompare = tab.ContextualTabGroup;

						// create a dropdownlistbox passing it the data and current value
						DropDownListBox lb = new DropDownListBox(contextualGroups, valueToCompare );
						lb.Click += new EventHandler(this.OnListClick);

						// limit the height of the listbox
						if (lb.PreferredHeight < lb.Height)
							lb.Height = lb.PreferredHeight;

						// show the list box
						this.edSvc.DropDownControl(lb);

						// if a new value has been selected, return it
						if (lb.SelectedItem != null && lb.WasItemClicked)
							value = lb.SelectedItem as ContextualTabGroup;
					}
				}
				return value;
			}
			private void OnListClick(object sender, EventArgs e)
			{
				// close the dropdown
				if (this.edSvc != null)
					this.edSvc.CloseDropDown();
			}
		}
		#endregion //ContextualTabGroupUITypeEditor

		#region RibbonTabItemAccessibleObject
		/// <summary>
		/// Summary description for RibbonTabItemAccessibleObject.
		/// </summary>
		public class RibbonTabItemAccessibleObject : Infragistics.Win.UltraWinTabs.TabManager.TabItemAccessibleObject
		{
			#region Member Variables

			private Infragistics.Win.UltraWinToolbars.Ribbon ribbon;
			#endregion // Member Variables

			#region Constructor
			/// <summary>
			/// Default constructor for RibbonTabItemAccessibleObject
			/// </summary>
			public RibbonTabItemAccessibleObject(Infragistics.Win.UltraWinToolbars.Ribbon ribbon, Infragistics.Win.UltraWinTabs.ITabItem tabItem) : base(tabItem, ribbon.TabManager)
			{
				this.ribbon = ribbon;
			}
			#endregion // Constructor

			#region Base Class Overrides
			
			#region GetChild

			/// <summary>
			/// Returns a child of this element.
			/// </summary>
			/// <param name="index">The zero-based index of the child to get.</param>
			/// <returns>An AccessibleObject which represents the Child.</returns>
			public override AccessibleObject GetChild(int index)
			{
				if (this.ribbon.IsMinimized && this.ribbon.IsTabPageInView)
					return this.ribbon.RibbonGroupAreaAccessibilityObject;

				return null;
			}
			#endregion // GetChild

			#region GetChildCount

			/// <summary>
			/// Gets the count of children for this item.
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount()
			{
				if (this.ribbon.IsMinimized && this.ribbon.IsTabPageInView)
					return 1;

				return 0;
			}
			#endregion // GetChildCount

			#region Navigate

			/// <summary>
			/// Provides the element that has the specified navigational relationship with this element.
			/// </summary>
			/// <param name="navdir">An AccessibleNavigation values that specifies the spatial relationship to the returned element. </param>
			/// <returns>The element that has the specified navigational relationship with this element; otherwise, null.</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch (navdir)
				{
					case AccessibleNavigation.FirstChild:
					case AccessibleNavigation.LastChild:
						return this.GetChild(0);
					case AccessibleNavigation.Next:
					{
						// determine if this tab item is the last visible item on the ribbon
						int lastVisibleIndex = this.ribbon.Tabs.VisibleTabs.Count - 1;

						if (lastVisibleIndex >= 0)
						{
							Infragistics.Win.UltraWinTabs.ITabItem tabItemLast = this.ribbon.Tabs.VisibleTabs[lastVisibleIndex] as Infragistics.Win.UltraWinTabs.ITabItem;

							if (tabItemLast == this.TabItem)
								return this.ribbon.RibbonTabPagerButtonLeftAccessibilityObject;
						}

						break;
					}
				}

				return base.Navigate(navdir);
			}
			#endregion // Navigate

			#endregion // Base Class Overrides
		}
		#endregion //RibbonTabItemAccessibleObject
	}
	#endregion //RibbonTab class
}
