using System;
using System.Collections.Generic;
using Infragistics.Shared;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using ToolbarUtilities=Infragistics.Win.UltraWinToolbars.ToolbarsManagerUtilities;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Win.Misc;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using Infragistics.Win.AppStyling;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupMenuTool
	/// <summary>
	/// Definition of a tool that denotes a menu 
	/// </summary>
	/// <remarks>
	/// <p class="body">For more information about specific features of the PopupMenuTool see the following help topics:<br/>
	/// <a href="2ba06a2c-5fd0-41ee-8fc2-70f7f2c9c073">PopupMenuTool and its members</a>.
	/// </p>
	/// <seealso cref="ToolbarsManager.Tools"/>
	/// <seealso cref="ToolbarsManager.DisplayStyle"/>
	/// <seealso cref="ButtonTool"/>
	/// <seealso cref="ComboBoxTool"/>
	/// <seealso cref="LabelTool"/>
	/// <seealso cref="ControlContainerTool"/>
	/// <seealso cref="PopupControlContainerTool"/>
	/// <seealso cref="ProgressBarTool"/>
    /// <seealso cref="StateButtonTool"/>
    /// <seealso cref="SystemButtonTool"/>
    /// <seealso cref="PopupGalleryTool"/>
    /// <seealso cref="RecentlyUsedItemsTool"/>
    /// <seealso cref="UltraWinToolbars.SplitButtonTool"/>

	[Serializable]
    [TypeConverter(typeof(PopupMenuTool.PopupMenuToolConverter))]
    public class PopupMenuTool : TearawayToolBase, ISerializable, IToolsCollectionOwner
    {
        internal const int DEFAULT_SIDESTRIP_WIDTH = 24;
        internal const int DEFAULT_SIDESTRIP_IMAGE_PADDING = 2;

        // Tools contained by this tool
        private ToolsCollection tools;

        // we need this for serialization :(
        private MenuSettings serializedSettings;

        // SSP 2/6/05 BR02066
        // We need to defer initialization until LayoutLoaded event because when the toolbars are
        // deserialized, if we initialize the child tools before the parent menu is initialized,
        // things can break.
        //
        private bool initialized = false;

	    private int dropDownToolsVersion = 0;

        // SSP 9/4/06
		// BR14604
		// 
		private InstanceProps originalInstanceProps;

        // MRS 6/8/2007 - BR20240
        private UltraToolbarsDockArea controlContainerHost = null;


		
		#region Constructor


        /// <summary>
        /// Constructor. Initializes a new <see cref="PopupMenuTool"/>
        /// </summary>
        /// <param name="key">The key to use for this tool within its <see cref="ToolsCollection"/></param>
        public PopupMenuTool(string key) : base(key)
        {
		}


        #endregion Constructor

        #region Serialization/Deserialization

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="info">Serialization Infor.</param>
        /// <param name="context">Streaming Context.</param>
        protected PopupMenuTool( SerializationInfo info, StreamingContext context ) : base( info, context )
        {
			// Iterate through the values and deserialize the data contained.
			// 
			SerializationInfoEnumerator f = info.GetEnumerator( );
			while ( f.MoveNext( ) )
			{
				SerializationEntry currentEntry = f.Current;

				switch ( currentEntry.Name )
				{
					case "IsMdiChildMenu":
						this.IsMdiChildMenu = (bool)Utils.DeserializeProperty( currentEntry, typeof( bool ) 
                            , (this.MdiMergeState & MdiMergeState.CreatedInstanceAndRootToHostChildMenu) == MdiMergeState.CreatedInstanceAndRootToHostChildMenu ); 
						break;

					case "Settings":
						this.serializedSettings = (MenuSettings)Utils.DeserializeProperty( currentEntry, typeof( MenuSettings ), null );
						break;

					case "Tools":
						this.tools = (ToolsCollection)Utils.DeserializeProperty( currentEntry, typeof( ToolsCollection ), null );
						break;						
				}
			}
		}

		// SSP 1/24/06 BR09239
		// Implemented clone support.
		// 
		/// <summary>
		/// ISerializable.GetObjectData implementation. Not for user code use.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization streaming context.</param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		/// <summary>
		/// Called when this object is being serialized.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization context.</param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeSettings( ) )
				Utils.SerializeProperty( info, "Settings", this.Settings );

            if ( this.ShouldSerializeTools( ) )
				Utils.SerializeProperty( info, "Tools", this.tools );

			// SSP 1/5/06
			// 
			bool isMdiChildMenu = ( this.MdiMergeState & MdiMergeState.CreatedInstanceAndRootToHostChildMenu ) == 
                MdiMergeState.CreatedInstanceAndRootToHostChildMenu;
			if ( isMdiChildMenu )
				Utils.SerializeProperty( info, "IsMdiChildMenu", isMdiChildMenu );
		}

        #endregion Serialization/Deserialization

		#region PopupMenuToolExtraSharedProps

		private class PopupMenuToolExtraSharedProps : SubObjectBase
		{
			// SSP 12/20/05 BR08225
			// The appearances and such can be used in MdiChildMenus and the root tool. They need to
			// be shared.
			// 
			private PopupMenuTool owningTool = null;

			internal PopupMenuToolExtraSharedProps( PopupMenuTool owningTool )
			{
				this.owningTool = owningTool;
			}

			internal MenuSettings settings;

			internal MenuSettings Settings
			{
				get
				{
					if ( null == this.settings )
					{
						this.settings = new MenuSettings( this.owningTool );
						this.settings.SubObjectPropChanged += this.owningTool.GetSubObjectPropChangeHandler( );
					}

					return this.settings;
				}
			}

			internal bool HasSettings { get { return null != this.settings; } }

            // SSP 6/28/06 - AppStyling
            // 
			private MenuSettingsResolved settingsResolved = null;

			internal MenuSettingsResolved SettingsResolved
			{
				get
				{
					if ( null == this.settingsResolved )
						this.settingsResolved = new MenuSettingsResolved( owningTool );

					return this.settingsResolved;
				}
			}

			internal void VerifyOwnerIsRootTool( )
			{
				if ( null != this.owningTool && !this.owningTool.IsRootTool )
				{
					if ( null != this.settingsResolved && this.settingsResolved.OwningTool != this.owningTool )
						this.settingsResolved.InitializeOwningTool( this.owningTool );

					if ( null != this.settings && this.settings.Owner != this.owningTool )
						this.settings.Initialize( this.owningTool );
				}
			}
		}

		#endregion // PopupMenuToolExtraSharedProps

        #region Properties

            #region Public Properties

                #region Settings

        /// <summary>
        /// Object that contains persistable properties for such as the pop-up style as well as whether to display as a context menu.
        /// </summary>
        /// <remarks>
        /// <p class="body">For MDI merged tools the settings are shared with the underlying tool.</p>
        /// </remarks>
        /// <seealso cref="Tools"/>
        /// <seealso cref="ResetSettings()"/>
        /// <seealso cref="ShouldSerializeSettings()"/>
        /// <seealso cref="SettingsResolved"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory( "LC_Data" )]
		[LocalizedDescription("LD_PopupMenuTool_P_Settings")]
		public MenuSettings Settings
		{
			get 
			{
                // SSP 4/19/07 BR22157
                // 
				if ( this.IsSerializing && !this.ShouldSerializeSettings( ) )
					return null;

				ToolBase underlyingTool = this.UnderlyingTool;
				if ( null != underlyingTool && underlyingTool != this )
					// Settings need to be shared and are stored on the ExtraSharedProps of the RootTool.
					// 
					return ( (PopupMenuTool)underlyingTool ).Settings;

				return this.ExtraSharedProps.Settings; 
			}
		}

		/// <summary>
		/// Returns true if the Settings property should be serialized.
		/// </summary>
        /// <seealso cref="Tools"/>
        /// <seealso cref="ResetSettings()"/>
        /// <seealso cref="Settings"/>
        protected internal bool ShouldSerializeSettings( )
        {
            // SSP 7/9/07 BR24727
            // 
            if ( this is TaskPaneToolbarMenuTool )
                return this.ExtraSharedProps.HasSettings && this.ExtraSharedProps.Settings.ShouldSerialize( );
            else
            // Settings don't need to be serialized for MdiChildMenu's because they are the same
            // as the root tool which is serialized.
            // 
			return this.IsRootTool && this.ExtraSharedProps.HasSettings && this.ExtraSharedProps.Settings.ShouldSerialize( );
        }

        /// <summary>
        /// Resets the settings; causes the property to return it's default value.
        /// </summary>
        /// <seealso cref="Tools"/>
        /// <seealso cref="ShouldSerializeSettings()"/>
        /// <seealso cref="Settings"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetSettings( )
        {
            if ( this.ExtraSharedProps.HasSettings )
				this.ExtraSharedProps.Settings.Reset( );
        }

        /// <summary>
        /// Settings of the tool that are resolved.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> For MDI merged tools SettingsResolved may not return the resolved settings of the tool itself. It may return that of the underlying tool where the settings are the same.</p>
        /// </remarks>
        /// <seealso cref="Settings"/>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public MenuSettingsResolved SettingsResolved
        {
            get
            {
                // SSP 1/9/07 BR08887
                // Settings on root and child tools may be the same object and in such cases we
                // want to use settings on the underlying tool for child tools.
                // 
                if ( this.IsMdiChildMenu )
                {
					ToolBase underlyingTool = this.UnderlyingTool;
					if ( this != underlyingTool && null != underlyingTool )
						return ( (PopupMenuTool)underlyingTool ).SettingsResolved;
                } 

				return this.ExtraSharedProps.SettingsResolved;
            }
        }

                #endregion Settings

                #region Tools


        /// <summary>
        /// <p class="body">A <see cref="ToolsCollection"/> containing <see cref="ToolBase"/>-derived objects contained by the pop-up menu item.</p>
        /// </summary>
        /// <remarks>
        /// <p class="body">The contents of <b>Tools</b> are serialized only when <see cref="ShouldSerializeTools()"/> returns true.</p>
        /// </remarks>
        /// <seealso cref="Settings"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_PopupMenuTool_P_Tools")]
        public ToolsCollection Tools
        {
            get
            {
				if ( this.IsSerializing && !this.ShouldSerializeTools( ) )
					return null;

                if ( null == this.tools )
                {
                    this.tools = new ToolsCollection( this );

                    this.tools.SubObjectPropChanged += this.GetSubObjectPropChangeHandler( );
                }

                return this.tools;
            }
        }


		/// <summary>
		/// Returns true if it needs to serialize the tools.
		/// </summary>
		/// <returns>True if it should serialize the tools.</returns>
		/// <seealso cref="Tools"/>
        /// <seealso cref="ResetTools"/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeTools( )
		{
			bool isRootTool = this.IsRootTool;

			// For root tools that is easy. We just need to check if the Tools collection is not null
			// and is not empty.
			// 
			if ( isRootTool && null != this.tools )
			{
				// SSP 4/19/07 BR22157
				// Only want to serialize the Tools when the tools collection is not empty or 
				// uncustomized tools exist. We'll also want to check if there were any customizations
				// done on them.
				// 
				if ( this.tools.Count > 0 || this.tools.HasUncustomizedTools )
				{
					if ( ! this.IsMdiChildMenu || this.tools.HasCustomizations )
						return true;
				}
			}

			// If not root tool then serialize the tools when the menu is on a tearaway toolbar.
			// 
			return ! isRootTool && null != this.tools && this.tools.Count > 0 && ! this.IsMdiChildMenu
				&& this.IsTearawayToolbarAncestor( );
		}

        /// <summary>
        /// Resets the value; causes the property to return it's default value.
        /// </summary>
        /// <seealso cref="Tools"/>
        /// <seealso cref="ShouldSerializeSettings()"/>
        /// <seealso cref="Settings"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetTools( )
        {
            this.Tools.Clear( );
        }

                #endregion Tools

            #endregion Public Properties

			#region Protected/Internal Properties

		/// <summary>
		/// Returns true if the menu needs to display the pressed appearance if any of it's child
		/// tools are pressed.
		/// </summary>
		protected internal virtual bool DisplayAsPressedWhenAnyChildMenuItemIsPressed 
		{ 
			get
			{
				return false;
			}
		}

		// MRS 6/8/2007 - BR20240
		internal UltraToolbarsDockArea ControlContainerHost
		{
			get{ return this.controlContainerHost; }
			set{ this.controlContainerHost = value; }
		}

		internal virtual ImageList ImageListResolved
		{
			get
			{
				return this.ToolbarsManager.GetImageList(this.SettingsResolved.UseLargeImagesResolved);
			}
		}

        // SSP 1/2/06 BR08225
        // We don't need to check to see if this tool is a root tool. Based on the flag value,
        // return true or false.
        //
		internal bool IsMdiChildMenu
		{
			get 
			{ 
				if ( ( this.MdiMergeState & MdiMergeState.CreatedInstanceAndRootToHostChildMenu ) ==
					MdiMergeState.CreatedInstanceAndRootToHostChildMenu )
					return true;

				return this.IsReplacedByMdiChildMenu;
			}

            set
            {
                if ( value )
                    this.MdiMergeState |= MdiMergeState.CreatedInstanceAndRootToHostChildMenu;
                else
                    this.MdiMergeState &= ~MdiMergeState.CreatedInstanceAndRootToHostChildMenu;
            }
        }

        // SSP 7/5/07 BR23836
        // 
        internal bool IsReplacedByMdiChildMenu
        {
			get 
			{
				MdiMergeState state = this.MdiMergeState;

				if ( !this.IsRootTool )
				{
					ToolBase rootTool = this.SharedProps.RootTool;

					if ( null != rootTool )
						state = rootTool.MdiMergeState;
				}

				return ( state & MdiMergeState.ExistingParentReplacedByMdiChildMenu ) == 
					MdiMergeState.ExistingParentReplacedByMdiChildMenu;
			}
            set
            {
                if ( value )
                    this.MdiMergeState |= MdiMergeState.ExistingParentReplacedByMdiChildMenu;
                else
                    this.MdiMergeState &= ~MdiMergeState.ExistingParentReplacedByMdiChildMenu;
            }
        }

        // SSP 6/28/06 - AppStyling
        // 
		internal virtual UIRole MenuUIRole 
		{
			get 
			{
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;
                return null != manager ? StyleUtils.GetRole( manager, StyleUtils.Role.PopupMenu ) : null;
			}
		}


        #endregion Protected/Internal Properties

            #region Private Properties

		internal bool HasToolsCollectionBeenCreated
		{
			get
			{
				return null != this.tools;
			}
		}

        #endregion Private Properties

        #endregion Properties

		#region Methods

			#region Public Methods

				#region Reset

		/// <summary>
		/// Resets the properties and all sub-objects of this tool to their default values. 
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			this.ResetSettings( );
            this.ResetTools( );
		}

				#endregion Reset			

			#endregion Public Methods

            #region Protected/Internal Methods

		#region AllowPopupStyle

		/// <summary>
		/// Called to determine whether a popup style is allowed on this tool.
		/// </summary>
		/// <param name="popupStyle">The popup style to check.</param>
		/// <returns>true if it's okay to use the specified popup style.</returns>
		/// <remarks>
		/// <para class="body">This method is used when displaying/applying the popup 
		/// style. If the popup style is not equal to the resolved popup style (as determined 
		/// by a call to ResolvePopupStyle) and this method returns false, the popup style 
		/// will not be applied to the tool.</para>
		/// <para class="note"><b>Note:</b> This method is called possibly multiple times 
		/// passing different pop-up styles each time. Hence do not rely on the tool context 
		/// while filtering. Use ResolvePopupStyle if you want to override the pop-up style.</para>
		/// </remarks>
		/// <seealso cref="ResolvePopupStyle"/>
		protected internal virtual bool AllowPopupStyle( PopupStyle popupStyle )
		{
			return true;
		}

		#endregion AllowPopupStyle

		#region CreateMenuForMdiMerge

		/// <summary>
		/// Called when creating a child menu for menu merging across MDI child forms. The framework uses
		/// this method to get the instance of a menu to add as a child to the dynamically created root 
		/// menu.
		/// </summary>
		/// <returns>A menu to add as a child to the dynamically created root menu.</returns>
		/// <remarks>
		/// <p class="body">This method is called when the framework needs to create a menu item which 
		/// will be used as a child of a dynamically created root. For example when you merge a set of popup 
		/// menu's together using MdiMerge functionality, the framework will create a dynamic root item for 
		/// the merged item and create a child menu to place into the dynamically created root item. When
		/// it creates the child menu it will call this method to get an instance of a PopupMenuTool
		/// to use as a child item.</p>
		/// </remarks>
		protected internal virtual PopupMenuTool CreateMenuForMdiMerge( )
		{
			return new PopupMenuTool( this.Key );
		}

		#endregion  CreateMenuForMdiMerge

		#region InitializeMenuAgent

		// SSP 1/5/06 BR09245
		// MenuAgent implementations can override this method to initialize the menu agent.
		//
		internal virtual void InitializeMenuAgent( MenuAgentBase menuAgent )
		{
			// SSP 1/6/06 BR08504
			// We need to add menu items to the menu agent only if it's creating one of popup menu
			// tool.
			// 
			if ( ! ( menuAgent is PopupMenuAgent ) )
				return;

			if ( this.SettingsResolved.PopupStyleResolved == PopupStyle.Toolbar )
				return;

			this.AddMenuItemsToAgent( menuAgent );
		}

		#endregion InitializeMenuAgent

		#region OnPopulate

		/// <summary>
		/// Called just prior to the menu items being populated when a popup is about to be 
		/// displayed. You can override this method to populate the Tools collection.
		/// </summary>
		/// <seealso cref="PopulateMenuItems"/>
		protected virtual void OnPopulate( )
		{
		}

		#endregion OnPopulate

		#region PopulateMenuItems

		/// <summary>
		/// Populates the menu items of the menu agent from the Tools collection.
		/// </summary>
		/// <param name="menuAgent">The active instance of a menu agent object.</param>
		/// <param name="oldMenuItems">The menu items that existed before the menu agent was re-populated.</param>
        /// <seealso cref="OnPopulate"/>
        internal
            virtual void PopulateMenuItems( MenuAgentBase menuAgent, MenuItemBase[] oldMenuItems )
		{
			ToolbarsManagerUtilities.PopulateMenuItemsCollection( menuAgent.MenuItems, this.Tools, oldMenuItems );
		}

		#endregion PopulateMenuItems

		#region ResolvePopupStyle

		/// <summary>
		/// Determines the style, which in turn determines the user interface behavior, that is resolved to the <see cref="MenuSettings.PopupStyle"/> property..
		/// </summary>
		/// <param name="popupStyle">The initial popup style resolved by the Framework.</param>
		/// <returns>The popup style.</returns>
		protected internal virtual PopupStyle ResolvePopupStyle( PopupStyle popupStyle )
		{
			return popupStyle;
		}

		#endregion ResolvePopupStyle

		#region GetDrawAsActiveHelper

		internal bool GetDrawAsActiveHelper( bool checkOtherTools )
		{
			if ( ! this.EnabledResolved )
				return false;

			object owner = this.OwnerInternal;
			UltraToolbarBase toolbar = owner as UltraToolbarBase;

			if ( this.IsOpen && null != toolbar && this.ButtonStyle != (UIElementButtonStyle)19 )
				return false;

			UltraToolbarsManager manager = this.ToolbarsManager;
			if ( null != toolbar && null != manager && toolbar.AutoDropDownMode && ! manager.AllowToolbarCaptureRelease )
				return false;

			if ( this.ForceDrawAsActive )
				return true;

			if ( this.IsActiveTool )
				return true;

			PopupMenuTool parentMenu = owner as PopupMenuTool;
			if ( null != parentMenu && this.IsOpen )
			{
				if ( checkOtherTools && parentMenu.IsAnyOtherToolOnMenuActive( this ) )
					return false;

				return true;
			}

			ApplicationMenuArea applicationMenuArea = this.OwningApplicationMenuArea;
			if ( null != applicationMenuArea && this.IsOpen )
			{
				if ( checkOtherTools && applicationMenuArea.ApplicationMenu.IsAnyOtherToolOnMenuActive( this ) )
					return false;

				return true;
			}

			return false;
		}

		#endregion // GetDrawAsActiveHelper

        #endregion Protected/Internal Methods

		#region Private Methods

        #region AddMenuItemsToAgent

		private void AddMenuItemsToAgent( MenuAgentBase menuAgent )
		{
			this.AddMenuItemsToAgent( menuAgent, null );
		}

		private void AddMenuItemsToAgent( MenuAgentBase menuAgent, MenuItemBase[] oldMenuItems )
		{
			if ( null == menuAgent || this.SettingsResolved.PopupStyleResolved != PopupStyle.Menu )
				return;

			// call the Populate method.
			//
			this.OnPopulate( );

			// Since we are adding new menu items, clear the existing ones.
			//
			menuAgent.MenuItems.Clear( );

			// Populate the menu items based on the contents of the new Tools collection
			//
			this.PopulateMenuItems( menuAgent, oldMenuItems );
			this.dropDownToolsVersion = this.Tools.Version;
		}


		#endregion AddMenuItemsToAgent

        #region OnToolbarsManagerInitialized

        // SSP 7/25/05
        // Hook in this.Tools up to the UltraToolbarsManager.Tools.
        //
        internal override void OnToolbarsManagerInitialized( )
        {
            this.HookupToolsSharedProps( );

            base.OnToolbarsManagerInitialized( );
        }

        #endregion // OnToolbarsManagerInitialized

		#endregion Private Methods

        #region Overrides

            #region AccessibleChildCount

        /// <summary>
        /// Returns the number of child accessibility objects.
        /// </summary>
        protected internal override int AccessibleChildCount
        {
            get
            {
                return this.Tools.Count;
            }
        }

            #endregion AccessibleChildCount	

			#region CanSetDisplayStyle

        /// <summary>
        /// CanSetDisplayStyle
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        protected internal override bool CanSetDisplayStyle
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManagerInControl;
                return null != manager && manager.IsDesignMode ?
					base.CanSetDisplayStyle
					:
					this.IsSegmentedDropDownArrowStyle;
            }
        }

			#endregion CanSetDisplayStyle

			#region Clone

        /// <summary>
		/// Creates a new instance of this tool and copies the properties from this tool to the new instance.
		/// </summary>
		/// <param name="cloneNewInstance">True if a new instance is being cloned.</param>
		/// <returns>The new PopupMenuTool instance.</returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
            PopupMenuTool clone = new PopupMenuTool( this.Key );
			clone.InitializeFrom( this, cloneNewInstance );
			return (ToolBase)clone;
		}

			#endregion Clone

			#region ContainsAllDisabledItems

		/// <summary>
        /// True if all the items are disabled.
        /// </summary>
        internal override bool ContainsAllDisabledItems
		{
			get
			{
				if ( 0 == this.Tools.Count )
					return false;

				for ( int i = 0, count = this.Tools.Count; i < count; i++ )
				{
					ToolBase tool = this.Tools[i];
					if ( tool.SharedProps.RootTool != this.SharedProps.RootTool &&
						 tool.EnabledResolved )
						return false;
				}

				return true; 
			}
		}

			#endregion ContainsAllDisabledItems

			#region CreateMenuAgent

		/// <summary>
		/// Creates an instance of a <see cref="MenuAgentBase"/> that operates on this tool. If this tool cannot create a
		/// <see cref="MenuAgentBase"/>, it should return a null reference.
		/// </summary>
		/// <returns>The created <see cref="MenuAgentBase"/>, or a null reference if this tool does not create menus</returns>
		[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1")]
		internal override MenuAgentBase CreateMenuAgent( )
		{
			PopupMenuAgent menuAgent = new PopupMenuAgent( this );
			this.InitializeMenuAgent( menuAgent );
			return menuAgent;
		}

			#endregion CreateMenuAgent

			#region CreateMergeToolHelper

        /// <summary>
        /// Helper method for creating merge tools to merge with other tools with the same key.
        /// </summary>
		internal override ToolBase CreateMergeToolHelper( UltraToolbarsManager parentManager, 
			bool createRootTool )
        {
            PopupMenuTool popupMenu = this.CreateMenuForMdiMerge( );

			if ( createRootTool )
			{
				// SSP 1/5/06 BR08225
				// We need to mark this tool as an MdiChildMenu tool.
				//
				popupMenu.IsMdiChildMenu = true;
			}
			else
			{
				if ( this.HasInstanceProps )
					popupMenu.InstanceProps.InitializeFrom( this.InstanceProps );

                PopupMenuTool rootTool = null;

                if ( this.SharedProps.MergeType == MenuMergeType.Add )
                {
                    popupMenu.IsMdiChildMenu = true;

                    rootTool = parentManager.GetRootTool( popupMenu ) as PopupMenuTool;
                }
                else
                {
                    rootTool = parentManager.GetRootTool( popupMenu ) as PopupMenuTool;

                    // If there isn't one as a regular tool, then look for it as an mdi child menu.
                    //
                    if ( null == rootTool )
                    {
                        popupMenu.IsMdiChildMenu = true;

                        rootTool = parentManager.GetRootTool( popupMenu ) as PopupMenuTool;
                    }
                }

				if ( null != rootTool )
				{
					popupMenu.InternalSetSharedProps( rootTool.SharedProps );
					popupMenu.IsMdiChildMenu = rootTool.IsMdiChildMenu;
				}
				else
				{
                    // Make this an MdiChild menu in the case when there is no root tool corresponding to this tool.
                    // 
                    popupMenu.IsMdiChildMenu = true;
				}
			}

			return popupMenu;
		}

			#endregion CreateMergeToolHelper

        #region DefaultAccessibleRole

        /// <summary>
        /// DefaultAccessibleRole
        /// </summary>
        protected override System.Windows.Forms.AccessibleRole DefaultAccessibleRole
        {
            get
            {
                return System.Windows.Forms.AccessibleRole.MenuItem;
            }
        }

        #endregion DefaultAccessibleRole

			#region DefaultDropDownArrowStyle

        /// <summary>
        /// DefaultDropDownArrowStyle
        /// </summary>
		protected override DropDownArrowStyle DefaultDropDownArrowStyle
        {
            get
            {
                // SSP 3/24/06 BR09195
                // Changed the default for drop down arrow style to standard.
                //
                return DropDownArrowStyle.Standard;
            }
        }

			#endregion DefaultDropDownArrowStyle

            #region DefaultInstanceDisplaysTextOnToolbars

        /// <summary>
        /// DefaultInstanceDisplaysTextOnToolbars
        /// </summary>
        protected internal override bool DefaultInstanceDisplaysTextOnToolbars
        {
            get
            {
                return !this.IsSegmentedDropDownArrowStyle;
            }
        }

            #endregion DefaultInstanceDisplaysTextOnToolbars			

            #region DefaultInstanceDisplaysImageOnToolbars

        /// <summary>
        /// DefaultInstanceDisplaysImageOnToolbars
        /// </summary>
        protected internal override bool DefaultInstanceDisplaysImageOnToolbars
        {
            get 
            { 
                return this.IsSegmentedDropDownArrowStyle || 
                    !this.InstanceDisplaysText; 
            }
        }

            #endregion DefaultInstanceDisplaysImageOnToolbars
        			
			#region DefaultMergeType

		/// <summary>
		/// Specifies what happens by default when an item from one form is merged with the pre-existing item.
		/// </summary>
		protected internal override MenuMergeType DefaultMergeType
		{
			get
			{
				return MenuMergeType.MergeItems;
			}
		}

			#endregion DefaultMergeType			

			#region DrawAsActive

		/// <summary>
		/// Gets a value determining if this tool should be drawn in an active state. Read-only.
		/// </summary>
		/// <remarks>
		/// <p class="body">If true the object will be drawn in a manner indicating it is 'active'. An 'active' appearance for a tool is essentially a 'hot-tracking' 
		/// appearance. </p>
		/// </remarks>
		protected internal override bool DrawAsActive
		{
			get
			{
				return this.GetDrawAsActiveHelper( true );
			}
		}

        #endregion DrawAsActive

        #region GetAccessibleChild

        /// <summary>
        /// Returns the child accessibity object at the specified index.
        /// </summary>
        /// <param name="index">The index of the accessibility object to return.</param>
        /// <returns>The child accessibility object.</returns>
        protected internal override System.Windows.Forms.AccessibleObject GetAccessibleChild( int index )
        {
            if ( index < 0 || index >= this.Tools.Count )
                return null;

            return this.Tools[index].AccessibilityObject;
        }
        
		#endregion GetAccessibleChild

        // SSP 7/31/05 BR05283
        // Overrode GetKeyTipsInDropDown in popup menu tool.
        //
        #region GetKeyTipsInDropDown

        /// <summary>
		/// Returns key tips from the drop down that belongs to the tool.
		/// </summary>
		/// <returns></returns>
		[SuppressMessage( "Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "Implementation detail" )]
		internal override IKeyTipProvider[] GetKeyTipsInDropDown()
		{
			if( !this.IsOpen )
				return this.Tools.GetKeyTipProviders();

			List<IKeyTipProvider> keyTipProviders = new List<IKeyTipProvider>();

			foreach( MenuItemBase menuItem in this.MenuAgent.MenuItems )
				keyTipProviders.AddRange( menuItem.GetKeyTipProviders() );

			return keyTipProviders.ToArray();
		}

        #endregion // GetKeyTipsInDropDown

            #region GetTools

        /// <summary>
		/// Returns tools of the tool if any.
		/// </summary>
		/// <returns>Returns tools of the tool if any. Returns null if no tools.</returns>
		internal override ToolsCollectionBase GetTools( )
		{
			return this.Tools;
		}

			#endregion GetTools			

            #region Initialize

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="parentCollection"></param>
        protected internal override void Initialize( ToolsCollectionBase parentCollection )
        {
            base.Initialize ( parentCollection );

			// SSP 2/6/05 BR02066
			// We need to defer initialization until LayoutLoaded event because when the toolbars are
			// deserialized, if we initialize the child tools before the parent menu is initialized,
			// things can break.          
			// 
			if ( null != this.tools && ! this.initialized )
			{
				this.initialized = true;

				this.tools.Initialize( this );
				this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.tools.BumpVersion( );
			}

            // SSP 7/5/07 BR23836
            // 
            if ( null != this.tools && ( this.MdiMergeState & MdiMergeState.CreatedInstanceAndRootToHostChildMenu ) == 
                MdiMergeState.CreatedInstanceAndRootToHostChildMenu )
                this.Tools.BumpVersion( );

			// Hook up the deserialized settings.
			//
			if ( null != this.serializedSettings )
			{
				// SSP 6/28/06 - AppStyling
				// The settings are stored on the ExtraSharedProps.
				// 
				this.ExtraSharedProps.settings = this.serializedSettings;

				this.ExtraSharedProps.settings.Initialize( this );
				this.ExtraSharedProps.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.serializedSettings = null;
			}
        }

			#endregion Initialize

            #region InitializeFrom

        /// <summary>
        /// Called when a tool has to be initialized from another tool.
        /// </summary>
        /// <param name="sourceTool">Tool from which to load the properties from.</param>
        /// <param name="cloneNewInstance">Set to true if cloning and not a binary load.</param>
        /// <remarks><para class="note"><b>Warning:</b> Also called when the tools collection is deserialized from binary state.</para></remarks>
        protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
        {
			PopupMenuTool popupSource = sourceTool as PopupMenuTool;
			if ( null != popupSource )
			{
				this.IsMdiChildMenu = ( popupSource.MdiMergeState & MdiMergeState.CreatedInstanceAndRootToHostChildMenu )
					== MdiMergeState.CreatedInstanceAndRootToHostChildMenu;
			}

            base.InitializeFrom( sourceTool, cloneNewInstance );

            if ( ! cloneNewInstance && null != popupSource )
				this.ExtraSharedProps.settings = (MenuSettings)popupSource.ExtraSharedProps.Settings.Clone( this );

			PopupMenuTool popupMenu = sourceTool as PopupMenuTool;

			if ( ! cloneNewInstance && null != popupMenu )
			{
				for ( int i = 0; i < popupMenu.Tools.Count; i++ )
					this.Tools.Add( popupMenu.Tools[i].Clone( true ) );
			}
        }
        #endregion InitializeFrom

        #region IsMdiMergeTool

        /// <summary>
        /// <para>If true, this tool represents a tool which will be created at runtime at 
        /// the ToolbarsManager level to accomodate multiple copies of this tool in child 
        /// forms.</para>
        /// </summary>
        internal override bool IsMdiMergeTool
        {
            get
            {
                return this.IsMdiChildMenu;
            }
        }

        #endregion IsMdiMergeTool

		#region IsPressed

		/// <summary>
		/// returns whether the tool should be pressed or not.
		/// </summary>
		protected internal override bool IsPressed
		{
			get
			{
				if ( base.IsPressed )
					return true;

				if ( this.DisplayAsPressedWhenAnyChildMenuItemIsPressed )
				{
					foreach ( MenuItemBase childMenuItem in this.MenuAgent.MenuItems )
					{
						if ( childMenuItem.DrawAsPressed )
							return true;
					}
				}

				return false;
			}
		}

		#endregion // IsPressed

			#region IsToolsContainer

		/// <summary>
		/// Returns true if this tool is a tools container such as menu tool or popup control container tool.
		/// </summary>
		internal override bool IsToolsContainer
		{
			get
			{
				return true;
			}
		}

			#endregion IsToolsContainer

			#region MergeWithChildRootTool

		// SSP 4/11/06 BR11175
		// With merge type Replace, the child root tool replaces the underlying tool of this menu.
		//
		internal override void MergeWithChildRootTool( MenuMergeType mergeType, ToolBase childRootTool, out bool isMergeToolRequired )
		{
			if ( MenuMergeType.Replace == mergeType )
			{
				this.IsHiddenByMdiMerge = false;
				// Replace the underlying tool.
				//
				this.IsReplacedByMdiChildMenu = true;
				this.InternalSetUnderlyingTool( childRootTool );
				isMergeToolRequired = false;
				return;
			}

			base.MergeWithChildRootTool( mergeType, childRootTool, out isMergeToolRequired );
		}

			#endregion // MergeWithChildRootTool

            #region OnSubObjectPropChanged

        /// <summary>
        /// OnSubObjectPropChanged
        /// </summary>
        protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
        {
			if ( propChange.Source is MenuSettings && propChange.Source == this.ExtraSharedProps.Settings )
			{
				PropChangeInfo popupStylePropChange = propChange.FindPropId( PropertyIds.PopupStyle );
				if ( null != popupStylePropChange )
				{
					// SSP 11/19/06 BR17259
					// Close down the other tools' drop downs in case this is a menu merged tool.
					// 
					foreach ( ToolBase tool in this.SharedProps.ToolInstances )
					{
						PopupMenuTool pt = tool as PopupMenuTool;
						if ( null != pt )
							pt.CloseDropDown( );
					}
				}

				this.NotifyPropChange( PropertyIds.MenuSettings, propChange );
				return;
			}

			if ( propChange.Source == this.tools )
			{
				// SSP 7/5/07 BR23836
				// 
				if ( this.IsRootTool )
					this.tools.BumpVersion( );

				this.NotifyPropChange( PropertyIds.Tools, propChange );
				return;
			}

            base.OnSubObjectPropChanged( propChange );
        }

            #endregion OnSubObjectPropChanged

            #region RefreshDropDownContents

        /// <summary>
        /// For menus, re-populates the drop down from the <see cref="Tools"/> collection.
        /// </summary>
        protected internal override void RefreshDropDownContents()
        {
		    try
		    {
                if ( this.SettingsResolved.PopupStyleResolved == PopupStyle.Menu )
                {
                    // SSP 11/19/06 BR17394
                    // If it was open, refresh active tool.
                    // 
                    // ------------------------------------------------------------------------------
                    MenuItemBase activeMenuItem = this.MenuAgent.ActiveMenuItem;
                    object context = null != activeMenuItem ? (object)activeMenuItem : this.MenuAgent.DefaultContext;

                    MenuItemBase[] oldMenuItems = this.MenuAgent.HasMenuItems( context ) 
                        ? (MenuItemBase[])this.MenuAgent.MenuItems.All : null;

                    this.MenuAgent.ReInitialize( );                    

                    this.AddMenuItemsToAgent( this.MenuAgent, oldMenuItems );

                    if ( this.IsOpen )
                    {
                        // Restore the active menu item.
                        // 
                        if ( null != activeMenuItem && null == this.MenuAgent.ActiveMenuItem )
                        {
                            foreach ( MenuItemBase mi in this.MenuAgent.MenuItems )
                            {
                                if ( mi.IsSameMenuItem( activeMenuItem ) )
                                {
                                    mi.Activate( );
                                    break;
                                }
                            }
                        }

						// MRS 6/8/2007 - BR20240
						// Sync the control container host again, in case a new control container tool was needed.
						PopupMenuAgent popupMenuAgent = this.MenuAgent as PopupMenuAgent;
						if (popupMenuAgent != null)
						    popupMenuAgent.SyncControlContainerHost(this.MenuAgent.PopupControl);
					
						// now do the layout and repainting so the new items get displayed
                        this.MenuAgent.RecalculateDropdownSize();
						this.MenuAgent.PopupControl.ControlElement.DirtyChildElements(true);
						this.MenuAgent.PopupControl.Update();
                    }
                    // ------------------------------------------------------------------------------
                }
                else if ( this.IsOpen )
                {
                    PopupMenuAgent popupMenuAgent = this.MenuAgent as PopupMenuAgent;
                    if ( null != popupMenuAgent )
                    {
                        this.MenuAgent.ReInitialize( );
                        popupMenuAgent.RefreshContentsForPopupStyleToolbar( );
                    }
                }
		    }
		    catch { }
        }

			#endregion RefreshDropDownContents			

			#region ResetParentMergeState

        // SSP 7/3/07 BR23765
        // Overrode ResetParentMergeState to also clear the replaced state and the underlying tool.
        // 
        // ------------------------------------------------------------------------------------------
        internal override void ResetParentMergeState()
        {
            this.IsReplacedByMdiChildMenu = false;
            this.InternalSetUnderlyingTool( null );
            
            base.ResetParentMergeState();
        }
        // ------------------------------------------------------------------------------------------

			#endregion // ResetParentMergeState

            #region UIRoleOnRibbonGroups

            /// <summary>
            /// Returns the role used to render tools in the ribbon.
            /// </summary>
            /// <remarks>
            /// <para class="note"><b>Note: </b>This method may return null.</para>
            /// </remarks>
            [ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
            public override UIRole UIRoleOnRibbonGroups
            {
                get
                {
                    UltraToolbarsManager manager = this.ToolbarsManagerInControl;
                    return null != manager ? StyleUtils.GetRole( manager, StyleUtils.Role.RibbonGroupItemPopupMenu ) : null;
                }
            }

            #endregion // UIRoleOnRibbonGroups

            #region UIRoleOnToolbars

            /// <summary>
            /// Returns the role used to render tools on toolbars.
            /// </summary>
            /// <remarks>
            /// <para class="note"><b>Note: </b>This method may return null.</para>
            /// </remarks>
            [ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
            public override UIRole UIRoleOnToolbars
            {
                get
                {
                    UltraToolbarsManager manager = this.ToolbarsManagerInControl;
                    return null != manager
                         ? StyleUtils.GetRole( manager, this.IsVertical ? StyleUtils.Role.ToolbarItemPopupMenuVertical : StyleUtils.Role.ToolbarItemPopupMenu )
                         : null;
                }
            }

            #endregion // UIRoleOnToolbars

            #region UIRoleOnMenus

            /// <summary>
            /// Returns the role used to render tools on menus.
            /// </summary>
            /// <remarks>
            /// <para class="note"><b>Note: </b>This method may return null.</para>
            /// </remarks>
            [ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
            public override UIRole UIRoleOnMenus
            {
                get
                {
                    UltraToolbarsManager manager = this.ToolbarsManagerInControl;
                    return null != manager ? StyleUtils.GetRole( manager, StyleUtils.Role.MenuItemPopupMenu ) : null;
                }
            }

            #endregion // UIRoleOnMenus

        #endregion Overrides

        #region ExtraSharedProps

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		protected override int ExtraSharedPropsCount
		{
			get
			{
				return base.ExtraSharedPropsCount + 1;
			}
		}

		private PopupMenuToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				PopupMenuToolExtraSharedProps esp =
					this.GetExtraSharedProps( base.ExtraSharedPropsCount ) as PopupMenuToolExtraSharedProps;

				if ( null == esp )
				{
					// SSP 12/20/05 BR08225 BR08234
					// Store the extra shared properties with the root tool as their owner so they are
					// shared between the root tool and its child tools.
					// 
					// ------------------------------------------------------------------------------
					if ( null != this.SharedProps.RootTool )
						esp = new PopupMenuToolExtraSharedProps( this.SharedProps.RootTool as PopupMenuTool );
					else
						esp = new PopupMenuToolExtraSharedProps( this );
					// ------------------------------------------------------------------------------
					
					this.SetExtraSharedProps( esp, base.ExtraSharedPropsCount );
				}

				return esp;
			}
		}

		#endregion // ExtraSharedProps

        #region PopupMenuToolConverter

        // MRS NAS v9.1 - Header UI
        /// <summary>
        /// PopupMenuToolConverter
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note: </b>This class supports serialization and deserialization of the <b>PopupMenuTool</b>.</para>
        /// </remarks>
        public class PopupMenuToolConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// CanConvertTo
            /// </summary>
            /// <param name="context"></param>
            /// <param name="destinationType"></param>
            /// <returns></returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if ( destinationType == typeof( InstanceDescriptor ) )
                    return true;

                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// ConvertTo
            /// </summary>
            /// <param name="context"></param>
            /// <param name="culture"></param>
            /// <param name="value"></param>
            /// <param name="destinationType"></param>
            /// <returns></returns>
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if ( destinationType == typeof( InstanceDescriptor ) )
                {
                    ConstructorInfo ci = typeof( PopupMenuTool ).GetConstructor( new Type[] { typeof( string ) } );
                    PopupMenuTool pmt = (PopupMenuTool)value;
                    return new InstanceDescriptor( ci, new object[] { pmt.Key }, false );
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }

        }

            #endregion PopupMenuToolConverter

        #region IToolsCollectionOwner

        AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection( ToolsCollectionBase toolsCollection )
        {
            return AllowDuplicates.Always;
        }

        bool IToolsCollectionOwner.AllowEmptyKeysInCollection( ToolsCollectionBase toolsCollection )
        {
            return false;
        }

        bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection( ToolsCollectionBase toolsCollection )
        {
            return true;
        }

        bool IToolsCollectionOwner.CollectionIsReadOnly( ToolsCollectionBase toolsCollection )
        {
            return false;
        }

        UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
        {
            get { return this.ToolbarsManager; }
        }

        object IToolsCollectionOwner.Object
        {
            get { return this; }
        }

        void IToolsCollectionOwner.OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection ) { }

        void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection ) { }

        void IToolsCollectionOwner.OnToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection ) { }

        bool IToolsCollectionOwner.CanAddTool( ToolBase tool, ToolsCollectionBase toolsCollection )
        {
            return null != tool;
        }

        #endregion IToolsCollectionOwner

		#region InternalSetTools

		internal void InternalSetTools( ToolsCollection tools )
		{
			if ( null != this.tools )
				this.tools.SubObjectPropChanged -= this.GetSubObjectPropChangeHandler( );

			this.tools = tools;

			this.tools.SubObjectPropChanged += this.GetSubObjectPropChangeHandler( );
		}

		#endregion // InternalSetTools

		#region InternalSetMenuSettings

		internal void InternalSetMenuSettings( MenuSettings settings, bool initializeOwner )
		{
			// SSP 6/28/06 - AppStyling
			// Use the ExtraSharedProps instead since the MenuSettings are stored there.
			// 
			if ( null != this.ExtraSharedProps.settings )
				this.ExtraSharedProps.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.ExtraSharedProps.settings = settings;
			
			if ( initializeOwner )
			{
				this.ExtraSharedProps.settings.Initialize( this );
				this.ExtraSharedProps.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		#endregion // InternalSetMenuSettings

		#region BringIntoView

		internal void BringIntoView( ToolBase tool )
		{
			if ( ! this.IsOpen )
				this.DropDown( );

			if ( ! this.IsOpen )
				return;

			MenuItemBase menuItem = this.MenuAgent.GetMenuItemFromTool( tool );
			if ( null == menuItem )
				return;
			if ( menuItem == MenuAgent.ActiveMenuItem )
				return;

			this.MenuAgent.ActivateMenuItem( menuItem );
		}

		#endregion // BringIntoView

		#region IsAnyOtherToolOnMenuActive

		// SSP 5/5/05 BR03652
		// When the mouse moves from a tool such as split button tool to a 
		// popup control container tool such as color tool, the split button
		// tool remains active. Check whether some item other than the 
		// excluded item is active.
		//
		internal bool IsAnyOtherToolOnMenuActive( ToolBase excludeTool )
		{
			foreach ( ToolBase tool in this.Tools )
			{
				if ( ! tool.Equals( excludeTool ) )
				{
					// If there are some popup menus opened which are the children of this popup menu
					// item and are open and active, we want to just leave it alone.
					//
					PopupMenuTool childPopupMenu = tool as PopupMenuTool;
					if ( null != childPopupMenu )
					{
						if ( childPopupMenu.GetDrawAsActiveHelper( false ) )
							return true;
					}
					else
					{
						if ( tool.DrawAsActive )
						{
							MenuItemBase menuItem = this.MenuAgent.GetMenuItemFromTool( tool );
						
							// MenuItem will be null for other types of tools.
							//
							if ( null == menuItem || menuItem.IsActive )
								return true;
						}
					}
				}
			}

			return false;
		}

		#endregion // IsAnyOtherToolOnMenuActive

		#region HookupToolsSharedProps

		// SSP 12/10/05 BR08172
		// Hook up the tools in this.Tools to the root tools of the UltraToolbarsManager so they
		// share the same SharedProps.
		//
		internal void HookupToolsSharedProps()
		{
			// ------------------------------------------------------------------------------------
			this.Tools.CacheUnCustomizedToolInfoOnTools( );

			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( null == manager )
				return;

			for ( int i = 0; i < this.Tools.Count; i++ )
			{
				ToolBase tool = this.Tools[i];
				ToolBase managerTool = manager.GetRootTool( tool );

				if ( null != managerTool )
				{
					// Hookup the tool instances. We need to make sure that the tools in the
					// Tools collections have the same tool instances (the root tool instances).

					tool.InternalSetSharedProps( managerTool.SharedProps );

					// SSP 2/5/06 BR08655
					// 
					if ( ! this.IsRootTool )
					{
						PopupMenuTool rootTool = this.SharedProps.RootTool as PopupMenuTool;
						if ( null != rootTool )
						{
							ToolBase rootChildTool = rootTool.Tools[i];

							// Make the tools in the collection of this root tool and their instance
							// props be the same.
							//
							if ( rootChildTool.SharedProps == tool.SharedProps &&
								rootChildTool.InstanceProps != tool.InstanceProps )
							{
								// If the instance props of this tool itself are customized, then perserve those
								// instance props by moving them over into the root tools instance props. Otherwise
								// move the root instance props into this tool's instance props.
								//
								if ( null != tool.InstanceProps && tool.InstanceProps.ShouldSerialize( ) 
									&& ! rootChildTool.InstanceProps.ShouldSerialize( ) )
									rootChildTool.InternalSetInstanceProps( tool.InstanceProps );
								else
									tool.InternalSetInstanceProps( rootChildTool.InstanceProps );
							}
						}
					}
				}
				else
				{
					this.Tools.RemoveAt( i );
					i--;
				}
			}

			this.Tools.BumpVersion( );
			// ------------------------------------------------------------------------------------
		}

		#endregion // HookupToolsSharedProps
    
        #region OnBeforeSetUnderlyingTool

        // SSP 9/4/06 BR14604
        // 
        internal override void OnBeforeSetUnderlyingTool( ToolBase underlyingTool )
        {
            base.OnBeforeSetUnderlyingTool( underlyingTool );

            if ( null != underlyingTool )
            {
                if ( null == this.originalInstanceProps && this.HasInstanceProps )
                {
                    this.originalInstanceProps = this.InstanceProps;
                }
            }
            else
            {
                this.InternalSetInstanceProps( this.originalInstanceProps );
                this.originalInstanceProps = null;
            }
        }

		#endregion // OnBeforeSetUnderlyingTool

		#region SyncDropDownToMenuContents

		internal void RefreshDropDownIfToolsWereChanged( )
		{
			int toolCount = this.Tools.Count;
			if ( this.dropDownToolsVersion != this.Tools.Version )
				this.RefreshDropDownContents( );
		}

		#endregion // SyncDropDownToMenuContents

		#region ResetDropDownVersion

		internal void ResetDropDownVersion( )
		{
			this.dropDownToolsVersion = -1;
		}

		#endregion // ResetDropDownVersion

		#region VerifySettingsToolOwner

		internal void VerifySettingsToolOwner( )
		{
			// Verify that owner of the settings and sub-objects is the root tool.
			// 
			if ( null != this.GetExtraSharedProps( base.ExtraSharedPropsCount ) )
				this.ExtraSharedProps.VerifyOwnerIsRootTool( );
		}

		#endregion // VerifySettingsToolOwner

		#endregion Methods
	}
    #endregion PopupMenuTool
}
