namespace Infragistics.Win.UltraWinToolbars {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing;    
    using System.Drawing.Design;
    using System.Windows.Forms;
    using Infragistics.Win.Design;
    using Infragistics.Shared;
    using Infragistics.Win;
    using System.Reflection;
    using System.Globalization;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using Infragistics.Shared.Serialization;

    /// <summary>
    /// A tool that displays a list of items from which a single item can be selected.
    /// </summary>
    /// <remarks>
    /// <para class="body">When added to menus, the list items are displayed above the menu. When added to a toolbar or ribbon group, the currently selected item is rendered as a drop-down button, similar to a ComboBox with a DropDownList style.</para>
    /// </remarks>
    /// <seealso cref="ComboBoxTool"/>
    /// <seealso cref="ToolbarsManager.Tools"/>
    [TypeConverter(typeof(ListTool.ListToolConverter))]
    [Serializable()]
    public class ListTool : ToolBase, ISerializable
    {
        #region Private Members

        private ListTool.ListToolExtraSharedProps serializedProps;

        private int                                    commandsAddedToAgent;
        private int                                    itemsAddedToAgent;
        private bool                                   moreToolsItemAddedToAgent;
        private AccessibleObject                       moreToolsAccessibleObject;
        private AccessibleObject[]                     commandAccessibleObjects;

        // The accessible indices of the commands added to the agent
        private int[] commandsAddedIndices;

        // We need to be able to access the appearance info of a list tool item displayed on a menu
        // from the PopupMenuItemUIElement, so we re-resolve its appearance if its type is ListToolMenuItem
        // and we store the index of the tool to be re-resolved here.
        private int                                    itemToResolve = -1;
        #endregion //Private Members

        #region Constructor 

        /// <summary>
        /// Initializes a new <see cref="ListTool"/>
        /// </summary>
        /// <param name="key">The unique string key that identifies the instance in the <see cref="ToolbarsManager.Tools"/> collection once it is added.</param>
        public ListTool( string key )
            : base( key )
        {
        }

        /// <summary>
        /// Serialization constructor.
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        protected ListTool
        (
            SerializationInfo info,
            StreamingContext  context
        )
            : base( info, context )
        {
            foreach ( SerializationEntry entry in info )
            {
                switch ( entry.Name )
                {
                    case "ListToolItems":
                        this.SerializedProps.listToolItems = (ListToolItemsCollection)Utils.DeserializeProperty( entry, typeof( ListToolItemsCollection ), null );
                        break;
                    case "MaxItemsToDisplay":
                        this.SerializedProps.maxItemsToDisplay = (int)Utils.DeserializeProperty( entry, typeof( int ), this.MaxItemsToDisplay );
                        break;
                    case "MoreItemsText":
                        this.SerializedProps.moreItemsText = (string)Utils.DeserializeProperty( entry, typeof( string ), this.MoreItemsText );
                        break;
                    case "DisplayCheckmark":
                        this.SerializedProps.displayCheckmark = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.DisplayCheckmark );
                        break;
                }
            }
        }
        #endregion //Constructor

        #region ISerializable interface

        
        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization (must be passed to the caller by the formatter). </param>
        [SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
            this.GetObjectData( info, context );
        }

        #endregion //ISerializable interface

        #region Base Class Overrides

        #region GetObjectData

        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The member to populate with data.</param>
        /// <param name="context">The destination for this serialization (must be passed to the caller by the formatter). </param>
        [SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        protected override void GetObjectData
        (
            SerializationInfo info,
            StreamingContext  context
        )
        {
            // base first
            //
            base.GetObjectData( info, context );

            if ( this.ShouldSerializeListToolItemsInternal() )
                Utils.SerializeProperty( info, "ListToolItems", this.ListToolItems );

            if ( this.ShouldSerializeMaxItemsToDisplay() )
                Utils.SerializeProperty( info, "MaxItemsToDisplay", this.MaxItemsToDisplay );

            if ( this.ShouldSerializeMoreItemsText() )
                Utils.SerializeProperty( info, "MoreItemsText", this.MoreItemsText );

            if ( this.ShouldSerializeDisplayCheckmark() )
                Utils.SerializeProperty( info, "DisplayCheckmark", this.DisplayCheckmark );
        }
        #endregion GetObjectData

        #region Initialize

        /// <summary>
        /// Initializes the instance based on the information taken from the globally registered tool with the specified key.
        /// </summary>		
        /// <param name="parentCollection">The collection to which the instance belongs.</param>
        /// <remarks>
        /// <p class="body">Calling Initialize will initialize additional settings from a globally registered tool created by calling the static RegisterTool method..</p>
        /// <p class="note"><b>Note:</b> The parentCollection will be null when dropping a tool on a custom toolbar or menu. In this case you can obtain a reference to the collection from the base class' OwnerCollection property. Also, the UltraToolbarManager will call the Initialize method automatically if a supporting collection is available, however the same OwnerCollection property can be used to get the parent collection and call initialize manually.</p>
        /// </remarks>
        protected internal override void Initialize( ToolsCollectionBase parentCollection )
        {
            base.Initialize( parentCollection );

            if ( this.serializedProps != null )
            {
                this.ExtraSharedProps.maxItemsToDisplay = this.serializedProps.maxItemsToDisplay;
                this.ExtraSharedProps.moreItemsText = this.serializedProps.moreItemsText;

                if ( this.serializedProps.listToolItems != null )
                {
                    if ( this.ExtraSharedProps.listToolItems != null )
                        this.ExtraSharedProps.listToolItems.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                    this.ExtraSharedProps.listToolItems = this.serializedProps.listToolItems;
                    this.ExtraSharedProps.listToolItems.Initialize( this );
                    this.ExtraSharedProps.listToolItems.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                this.ExtraSharedProps.displayCheckmark = this.serializedProps.displayCheckmark;

                this.serializedProps = null;
            }
        }
        #endregion Initialize

        #region InitializeFrom

        /// <summary>
        /// Initializes the property settings based on another instance.
        /// </summary>
        /// <param name="sourceTool">Reference to the source tool that is being cloned</param>
        /// <param name="cloneNewInstance">If this is being called as a part of the tool cloning process</param>
        protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance )
        {
            base.InitializeFrom( sourceTool, cloneNewInstance );
            
            ListTool sourceListTool = sourceTool as ListTool;

            if ( !cloneNewInstance && sourceListTool != null )
            {
                this.ExtraSharedProps.maxItemsToDisplay = sourceListTool.ExtraSharedProps.MaxItemsToDisplay;
                this.ExtraSharedProps.moreItemsText = sourceListTool.ExtraSharedProps.MoreItemsText;
                this.ExtraSharedProps.displayCheckmark = sourceListTool.ExtraSharedProps.DisplayCheckmark;

                for ( int i = 0; i < sourceListTool.ExtraSharedProps.ListToolItems.Count; i++ )
                    this.ExtraSharedProps.ListToolItems.Add( sourceListTool.ExtraSharedProps.ListToolItems[i].Clone() );
            }
        }
        #endregion InitializeFrom

        #region AccessibleChildCount


        /// <summary>
        /// The number of accessible children
        /// </summary>
        protected internal override int AccessibleChildCount
        {
            get
            {
                int childCount = this.commandsAddedToAgent + this.itemsAddedToAgent;
                if ( this.moreToolsItemAddedToAgent )
                    childCount++;

                return childCount;
            }
        } 
        #endregion AccessibleChildCount

        #region AddMenuItems
        /// <summary>
        /// Method used by derived tools to add their content to a menu. 
        /// </summary>
        /// <param name="tool">The tool that should be used for the <see cref="MenuItemBase.Tool"/> property.</param>
        /// <param name="menuItems">The collection where logical menu items can be added.</param>
        /// <param name="oldMenuItems">The array of logical menu items that existed before the expand button was pressed. Only relevant if an <see cref="ExpandableToolBase"/>.</param>
        internal override void AddMenuItems( ToolBase tool, MenuItemsCollection menuItems, MenuItemBase[] oldMenuItems )
        {
            UltraToolbarsManager manager = tool.ToolbarsManager;										

            if ( manager == null || manager.Customizing )
            {
                base.AddMenuItems( tool, menuItems, oldMenuItems );
                return;
            }

            this.AddListItemsToAgent( menuItems, tool, this is MdiWindowListTool && manager.IsTabbedMdi);
        }
        #endregion AddMenuItems

        #region Bounds

        /// <summary>
        /// Gets the bounds of the tool relative to the screen.
        /// </summary>
        public override System.Drawing.Rectangle Bounds
        {
            get
            {
                UIElement parentElement = this.UIElement;

                if ( parentElement == null )
                    return Rectangle.Empty;

                Rectangle parentRect = parentElement.Rect;

                foreach ( UIElement childElement in parentElement.Parent.ChildElements)
                {
                    if ( childElement != parentElement )
                    {
                        ToolBase childTool = childElement.GetContext( typeof( ToolBase ), false ) as ToolBase;
                        if ( childTool != null && childTool.UnderlyingTool == this )
                            parentRect = Rectangle.Union( parentRect, childElement.Rect ); 
                    }
                }

                if (parentRect.IsEmpty)
                    return parentRect;

                try
                {
                    return parentElement.Control.RectangleToScreen( parentRect );
                }
                catch
                {
                    return Rectangle.Empty;
                }
            }
        }
        #endregion

        #region ButtonStyle

        internal override UIElementButtonStyle ButtonStyle
        {
            get
            {
                // If the tools style is Office2007, make the button UIElement consider
                // it as such.
                //
                UltraToolbarsManager m = this.ToolbarsManager;

                if ( m != null )
                {
                    switch ( m.StyleResolved )
                    {					
                        case ToolbarStyle.Office2007:
                            return UIElementButtonStyle.Office2007RibbonButton;
						case ToolbarStyle.WindowsVista:
							return UIElementButtonStyle.WindowsVistaToolbarButton;
						case ToolbarStyle.ScenicRibbon:
							return UIElementButtonStyle.ScenicRibbonButton;
                    }
                }

                return base.ButtonStyle;
            }
        }
        #endregion //ButtonStyle

        #region Clone

        /// <summary>
        /// Creates and returns a copy of this tool.
        /// </summary>
        /// <returns>The cloned <see cref="ToolBase"/></returns>
        protected internal override ToolBase Clone(bool cloneNewInstance)
        {
            ListTool clone = new ListTool(this.Key);
            clone.InitializeFrom(this, cloneNewInstance);
            return clone;
        }
        #endregion // Clone

        #region DefaultAccessibleRole

        /// <summary>
        /// Gets the default accessible role of the tool.
        /// </summary>
        protected override AccessibleRole DefaultAccessibleRole
        {
            get
            {
                return AccessibleRole.List;
            }
        }
        #endregion DefaultAccessibleRole

        #region DefaultAction

        /// <remarks>
        /// <p class="note">Please note: The <b>DefaultAction</b> should be a static (Shared) value in relation to the type of object - not an instance value. For example, a Button's <b>DefaultAction</b> might be Press. Because every button has the same action, the DefaultAction property might be implemented to return the static string value "Press".</p>
        /// </remarks>
        /// <value>A string describing the default action of an accessible object. The default action describes what happens when the <see cref="AccessibleObject.DoDefaultAction"/> method on an object is invoked.</value>
        protected override string DefaultAction { get { return null; } }
        #endregion //DefaultAction

        #region DefaultIsFirstInGroup

        /// <summary>
        /// Returns true if first in group by default.
        /// 
        /// </summary>
        protected internal override bool DefaultIsFirstInGroup
        {
            get
            {
                return true;
            }
        }
        #endregion DefaultIsFirstInGroup

        #region GetAccessibleChild

        /// <summary>
        /// Returns the child object at the specified index, or null if the index isn't valid.
        /// 
        /// </summary>
        /// <param name="index">Index to retrieve the accessible object for</param>
        /// <returns>Returns the child object at the specified index, or null if the index isn't valid.</returns>
        protected internal override AccessibleObject GetAccessibleChild(int index)
        {
            if ( index < 0 )
                return null;

            if ( index < this.commandsAddedToAgent )
            {
                // The indices of the items may not be continuous, so we store the the indicies of added 
                // items in an array and get the type of command from there.
                int commandIndex = 0;
                if ( this.commandsAddedIndices != null )
                    commandIndex = this.commandsAddedIndices[index];
                // If the command index is less than -2, it's a command, otherwise,
                // it's not a command (more items button, or a real list item), so 
                // we'll return null
                if ( commandIndex < -2 )
                {
                    if ( this.commandAccessibleObjects == null )
                        this.commandAccessibleObjects = new AccessibleObject[6];

                    // Our command indices range from -3 to -8
                    // -3 -> 0
                    // -4 -> 1
                    // so we change it into what we want, by calculating the 
                    // absolute value of the command index and subtracting 3
                    int idx = Math.Abs( commandIndex ) - 3;
                    if ( this.commandAccessibleObjects[ idx ] == null )
                        this.commandAccessibleObjects[ idx ] = new ListTool.ListToolItemAccessibleObject( this, commandIndex ).AccessibleObject;

                    return this.commandAccessibleObjects[ idx ];
                }

                return null;
            }

            index -= this.commandsAddedToAgent;
            if ( index < this.itemsAddedToAgent && index < ListToolItems.Count )
                return this.ListToolItems[ index ].GetAccessibilityObject( this );

            if ( this.moreToolsItemAddedToAgent )
            {
                if ( this.moreToolsAccessibleObject == null )
                    this.moreToolsAccessibleObject = new ListTool.ListToolItemAccessibleObject( this, -2 ).AccessibleObject;

                return this.moreToolsAccessibleObject;
            }

            return null;
        }
        #endregion GetAccessibleChild

        #region GetKeyTipProviders

        /// <summary>
        /// For tools that display sub-tools, returns the subtools that should be displaying key tips. This is done since not 
        /// all subtools will be added to the menu (such as embeddable tools that have no text set).
        /// </summary>
        /// <returns></returns>
        internal override IKeyTipProvider[] GetKeyTipProviders()
        {
            return new IKeyTipProvider[ 0 ];
        }

        #endregion

        #region GetToolbarUIElementType

        /// <summary>
        /// Returns the type of uielement that should be created when sized for regular toolbars
        /// </summary>
        protected internal override Type GetToolbarUIElementType( )
        {
            return null;
        }
        #endregion GetToolbarUIElementType

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when a notification of a property change is received.
        /// 
        /// </summary>
        /// <param name="propChange">Property change reference</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            if ( propChange.Source == this.ExtraSharedProps.listToolItems )
            {
                this.ExtraSharedProps.VefirySelectedItem();

                if ( this.SharedProps != null )
                {
                    foreach ( ToolBase tool in this.SharedProps.ToolInstances )
                    {                        
                        if ( tool.OwnerIsMenuInternal )
                            tool.OwningMenuInternal.ResetDropDownVersion( );
                        else if ( tool.OwnerIsApplicationMenuArea )
                            tool.OwningApplicationMenuArea.ApplicationMenu.ResetDropDownVersion( );
                    }
                }

                this.NotifyPropChange( PropertyIds.ListToolItems, propChange );
                return;
            }

            base.OnSubObjectPropChanged( propChange );
        }
        #endregion OnSubObjectPropChanged

        #region ResolveAppearance

        /// <summary>
        /// Resolves the appearance for the specified part of the UI element
        /// </summary>
        /// <param name="phaseInfo">What the appearance is going to be used for</param>
        /// <param name="appearance">Appearance being resolved</param>
        /// <param name="requestedProps">Specifies what needs to be resolved</param>
        protected override void ResolveAppearancePhase( ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
			#region Base Code

			// Cache the resolution order info
			AppStyling.ResolutionOrderInfo resolutionOrder = phaseInfo.ResolutionOrder;

            if (phaseInfo.Phase == ToolBase.AppearanceResolutionPhase.Tool)
            {
                if (phaseInfo.DrawAsActive)
                {
                    if (phaseInfo.Manager.IsNonOffice2000Style)
                    {
                        if (resolutionOrder.UseStyleBefore)
						{
                            phaseInfo.UIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.HotTracked,
                                AppearancePropFlags.BackColor | AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BorderColor);
						}

                        if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                        {
                            // OfficeXP uses diffrent colors for highlight.
                            //
                            if ( phaseInfo.Manager.StyleResolved == ToolbarStyle.OfficeXP )                            
                                appearance.BackColor = XPItemColor.HighlightMouseOver;
                            else
								appearance.BackColor = ToolbarsManager.MSColors.HighlightPopupMenuItem;
							//Turn off
							requestedProps &= ~AppearancePropFlags.BackColor;
                        }

                        if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                        {
                            appearance.BackGradientStyle = GradientStyle.None;
                            //Turn off
                            requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                        }

                        if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                        {
                            appearance.BorderColor = XPItemColor.HighlightBorder;
                            //Turn off
                            requestedProps &= ~AppearancePropFlags.BorderColor;
                        }
                    }
					else if (phaseInfo.MenuSettings != null ||					
							this.OwnerIsApplicationMenuArea)
					{
						if (resolutionOrder.UseStyleBefore)
                            phaseInfo.UIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.HotTracked,
                                AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.BackGradientStyle);

                        if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                        {
                            appearance.BackColor = SystemColors.Highlight;
                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }

                        if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
                        {
                            appearance.ForeColor = SystemColors.HighlightText;
                            requestedProps &= ~AppearancePropFlags.ForeColor;
                        }

                        if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                        {
                            appearance.BackGradientStyle = GradientStyle.None;
                            requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                        }
                    }
                }

                if (resolutionOrder.UseControlInfo &&					
					this.itemToResolve >= 0 && this.itemToResolve < this.ListToolItems.Count)
                {
                    ListToolItem item = this.ListToolItems[ this.itemToResolve ];
                    if (item != null && item.HasAppearance)
                        item.Appearance.MergeData(ref appearance, ref requestedProps);
                }
            }
            base.ResolveAppearancePhase(ref phaseInfo, ref appearance, ref requestedProps);
            if (phaseInfo.Phase == ToolBase.AppearanceResolutionPhase.Tool)
            {
                if ( this.itemToResolve >= 0 && this.itemToResolve < this.ListToolItems.Count 
                    && !appearance.HasPropertyBeenSet( AppearancePropFlags.TextTrimming ) 
                    && ( 0 != ( requestedProps & AppearancePropFlags.TextTrimming ) ) )
                {
                    appearance.TextTrimming = TextTrimming.EllipsisCharacter;
                    requestedProps &= ~AppearancePropFlags.TextTrimming;
                }
			}
			#endregion // Base Code
        }
        #endregion //ResolveAppearance

        #region ResolveAppearancePhaseDefaults

		/// <summary>
		/// Resolves the appearance for the specified part of the UI element
		/// </summary>
		/// <param name="phaseInfo">What the appearance is going to be used for</param>
		/// <param name="appearance">Appearance being resolved</param>
		/// <param name="requestedProps">Specifies what needs to be resolved</param>
		internal override void ResolveAppearancePhaseDefaults( ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( phaseInfo.Phase == ToolBase.AppearanceResolutionPhase.Final )
			{
				if (phaseInfo.MenuSettings != null || this.OwnerIsApplicationMenuArea)
				{
					#region Base Code

					ListToolItem item = null;

					if ( this.itemToResolve >= 0 && this.itemToResolve < this.ListToolItems.Count )
						item = this.ListToolItems[ this.itemToResolve ];

					if ( (requestedProps & AppearancePropFlags.FontData) != 0 )
					{
						// Cheat, and set Bold if formatted and non-null
						appearance.FontData.Bold = ( item != null && item.FormattedDescriptionOnMenu != null 
							? Infragistics.Win.DefaultableBoolean.True 
							: Infragistics.Win.DefaultableBoolean.Default );
						requestedProps &= ~AppearancePropFlags.FontData;
					}

					#endregion // Base Code
				}
			}

			base.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
		}
        #endregion //ResolveAppearancePhaseDefaults

        #region ShouldSerializeWidthProperties

        /// <summary>
        /// Returns true if serialization of the height and width properties should be performed.
        /// 
        /// </summary>
        protected internal override bool ShouldSerializeWidthProperties
        {
            get
            {
                return true;
            }
        }
        #endregion ShouldSerializeWidthProperties
        #region IsVisibleOnToolbars

        /// <summary>
        /// Returns true if this instance is visible on toolbars.
        /// </summary>
        protected internal override bool IsVisibleOnToolbars
        {
            get { return false; }
        }
        #endregion //IsVisibleOnToolbars

        #region UIRoleOnRibbonGroups

        /// <summary>
        /// Returns the default role used for resolving appearance on ribbon groups if the Style property of the 
        /// <see cref="UltraToolbarsManager.RibbonSettings"/> is set to 'Office2007' and the applied <see cref="AppStyling.StyleSet"/> is based on the 'Office2007' style.
        /// </summary>
        /// <remarks>By default, this property does not have a custom <see cref="Infragistics.Win.AppStyling.UIRole"/>, because it is not used when the <see cref="ToolBase"/> object is placed on a toolbar. If you would like this object to have a unique appearance set the <see cref="Infragistics.Win.AppStyling.UIRole.HasOverrides"/> property to true, and any properties set on the UIRole will override the default logic during appearance resolution. This can be accomplished in the ToolbarsManager.InitializeToolbarsAterStyleApplied event.</remarks> 
        /// <seealso cref="UltraToolbarsManager.Style"/>
        /// <seealso cref="RibbonSettings.Style"/>
        /// <seealso cref="UltraToolbarsManager.Style"/>
        /// <seealso cref="UltraToolbarsManager.StyleResolved"/>
        /// <seealso cref="UltraToolbarsManager.RibbonSettings"/>		
        /// <seealso cref="ToolBase.UIRoleOnMenus"/>
        /// <seealso cref="ToolBase.UIRole"/>
        public override AppStyling.UIRole UIRoleOnRibbonGroups
        {
            get
            {
                return null;
            }
        } 
        #endregion //UIRoleOnRibbonGroups

        #region UIRoleOnMenus

        public override AppStyling.UIRole UIRoleOnMenus
        {
            get
            {
                UltraToolbarsManager m = this.ToolbarsManagerInControl;

                if (m == null)
                    return null;

                return StyleUtils.GetRole(ToolbarsManagerInControl, StyleUtils.Role.MenuItemListItem);
            }
        }
        #endregion // UIRoleOnMenus

        #region UIRoleOnToolbars

        public override AppStyling.UIRole UIRoleOnToolbars
        {
            get
            {
                UltraToolbarsManager m = this.ToolbarsManagerInControl;

                if (m == null)
                    return null;

                return StyleUtils.GetRole(ToolbarsManagerInControl, StyleUtils.Role.MenuItemButton);
            }
        }
        #endregion // UIRoleOnToolbars

        #region OnDispose

        /// <summary>
        /// Cleanup that will only occur if a tool is confirmed to be destryoed.
        /// </summary>
        protected override void OnDispose( )
        {
            // Unhook from list tool items list
            //
            if ( this.ExtraSharedProps.listToolItems != null )
            {
                this.ExtraSharedProps.listToolItems.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.ExtraSharedProps.listToolItems.Dispose( );
            }

            base.OnDispose( );
        }
        #endregion // OnDispose
        
        #endregion //Base Class Overrides 

		// Made the list tool's properties take precedence over the shared props.
		//
		#region ExtraSharedPropsCount
		
		/// <summary>
		/// Return total number of extra shared props (those that are stored in ExtraSharedProps)
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected override int ExtraSharedPropsCount
		{
			get
			{
				return base.ExtraSharedPropsCount + 1;
			}
		}

		#endregion // ExtraSharedPropsCount

		#region ExtraSharedProps
		
		private ListToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				ListToolExtraSharedProps custom = this.GetExtraSharedProps( base.ExtraSharedPropsCount ) as ListToolExtraSharedProps;

				if ( null == custom )
				{
					if ( this.SharedProps.RootTool != null )
						custom = new ListToolExtraSharedProps( this.SharedProps.RootTool as ListTool );
					else
						custom = new ListToolExtraSharedProps( this );

					this.SetExtraSharedProps( custom, base.ExtraSharedPropsCount );
				}

				return custom;
			}
		}

		#endregion // ExtraSharedProps

        #region  Public Properties

        #region DisplayCheckmark

        /// <summary>
        /// For list tools, returns or sets a value indicating whether to display the check-mark indicator of a <see cref="ListToolItem" />. 
        /// </summary>
        /// <remarks>
        /// <p class="body">For ribbon and toolbars, when DisplayCheckmark is True, the check-mark is placed about button icon. On menu's, the checkmark is placed under left side of the menu. When DisplayCheckmark is False, for ribbon and toolbars, the check-mark is placed at about the lower right of the button icon, for menues the checkmark is not displayed.</p>
		/// <p class="note">Note: When DisplayCheckmark is set to True explicitly on the ListTool some menu items may not have the column where the checkmarks are normally displayed if there are no list items that are selected currently. To get around the extra column showing up you can insert an invisible spacer tool. Please refer to the Styling help topic for more information.</p>
        /// </remarks>
        /// <returns>
        /// Returns a value indicating whether to display the check-mark indicator of the <see cref="ListToolItem" />.
        /// </returns>
        /// <value>
        /// Set if the check-mark indicator of the <see cref="ListToolItem" />.
        /// </value>
        /// <seealso cref="ListToolItem" />
        /// <seealso cref="ListTool.SelectedItemIndex" />
        [LocalizedDescription("LD_ListTool_P_DisplayCheckmark")]
        [LocalizedCategory("LC_Appearance")]
        public bool DisplayCheckmark
        {
            get
            {
                return this.ExtraSharedProps.DisplayCheckmark;
            }
            set
            {
                this.ExtraSharedProps.DisplayCheckmark = value;
            }
        }
        /// <summary>
        /// Returns true if <see cref="DisplayCheckmark"/> property should be serialized.
        /// </summary>
        protected bool ShouldSerializeDisplayCheckmark()
        {
            return this.IsRootTool &&
                ( false == this.DisplayCheckmark );
        }

        /// <summary>
        /// Resets the <see cref="DisplayCheckmark"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDisplayCheckmark()
        {
            this.DisplayCheckmark = true;
        }
        #endregion // DisplayCheckmark

        #region ListToolItems

        /// <summary>
        /// Gets the <see cref="ListToolItemsCollection"/> that contains the <see cref="ListToolItem"/> instances displayed by the Tool instance. Use the Add method to add additional items.
        /// </summary>
        /// <returns>An instance of the <see cref="ListToolItemsCollection"/> that contains the <see cref="ListToolItem"/> instances displayed by the Tool instance.</returns>
        /// <value>Use the Add method on <see cref="ListToolItems"/> collection to add additional items to the collection.</value>
        /// <seealso cref="ListToolItem"/>
        /// <seealso cref="SelectedItemIndex"/>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [LocalizedDescription("LD_ListTool_P_ListToolItems")]
        [LocalizedCategory("LC_Data")]
        public ListToolItemsCollection ListToolItems
        {
            get
            {
                return this.ExtraSharedProps.ListToolItems;
            }
        }
        /// <summary>
        /// Returns true if <see cref="ListToolItems"/> property should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeListToolItems()
        {
            ListToolItemsCollection items = this.ExtraSharedProps.listToolItems;
            if ( null != items && items.Count > 0 )
                return true;

            return false;
        }

        /// <summary>
        /// Resets the <see cref="ListToolItems"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetListToolItems()
        {
            this.VerifyCanBeModified();
            this.ExtraSharedProps.ListToolItems.Clear();
        }
        #endregion // ListToolItems

        #region ListToolItemsInternal

        /// <summary>
        /// Internal property used for serialization purposes.
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        public ListToolItemsCollection ListToolItemsInternal
        {
            get
            {
                if ( this.IsSerializing && !this.ShouldSerializeListToolItemsInternal() )
                    return null;

                return this.ListToolItems;
            }
        }

        /// <summary>
        /// Returns true if <see cref="ListToolItemsInternal"/> property should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeListToolItemsInternal()
        {
            return this.IsRootTool && this.ShouldSerializeListToolItems();
        }
        #endregion // ListToolItemsInternal

        #region MaxItemsToDisplay

        /// <summary>
        /// Returns or sets the maximum number of items that can be displayed in a menu or ribbon group selection list.
        /// </summary>
        /// <remarks>
        /// <p class="body">When MaxItemsToDisplay is greater than 0, and the number of <see cref="ListToolItem"/> elements in the <see cref="ListToolItems"/> exceeds the value of the MaxItemsToDisplay, the UltraWinToolbars add a 'More Items..' selection that when selected, chows a <see cref="MoreItemsDialog"/> instance.</p>
        /// <p class="body">Setting the MaxItemsToDisplay to 0 disables the More Items feature, and displays all items in the <see cref="ListToolItems"/> collection when the tool is displayed as a ribbon drop down or menu.</p>
        /// </remarks>
        /// <seealso cref="ListToolItems"/>
        /// <seealso cref="ListToolItem"/>
        [LocalizedDescription("LD_ListTool_P_MaxItemsToDisplay")]
        [LocalizedCategory("LC_Appearance")]
        public int MaxItemsToDisplay
        {
            get
            {
                return this.ExtraSharedProps.MaxItemsToDisplay;
            }
            set
            {
                this.ExtraSharedProps.MaxItemsToDisplay = value;
            }
        }
        /// <summary>
        /// Returns true if <see cref="MaxItemsToDisplay"/> property should be serialized.
        /// </summary>
        protected bool ShouldSerializeMaxItemsToDisplay()
        {
            return this.IsRootTool && ( 0 != this.MaxItemsToDisplay );
        }
        /// <summary>
        /// Resets the <see cref="MaxItemsToDisplay"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMaxItemsToDisplay()
        {
            this.MaxItemsToDisplay = 0;
        }
        #endregion // MaxItemsToDisplay

        #region MoreItemsText

        /// <summary>
        /// Returns or sets the text displayed in the 'More Items' selection item when the <see cref="MaxItemsToDisplay"/> property is set to a non-zero value and the count of the <see cref="ListToolItems"/> collection exceeds the specified MaxItemsToDisplay value.
        /// </summary>
        [LocalizedDescription("LD_ListTool_P_MoreItemsText")]
        [LocalizedCategory("LC_Data")]
        public string MoreItemsText
        {
            get
            {
                return this.ExtraSharedProps.MoreItemsText;
            }
            set
            {
                this.ExtraSharedProps.MoreItemsText = value;
            }
        }
        /// <summary>
        /// Returns true if <see cref="MoreItemsText"/> property should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeMoreItemsText()
        {
            return this.IsRootTool && ( this.MoreItemsText != this.DefaultMoreItemsText );
        }
        /// <summary>
        /// Resets the <see cref="MoreItemsText"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMoreItemsText()
        {
            this.MoreItemsText = this.DefaultMoreItemsText;
        }
        #endregion // MoreItemsText

        #region SelectedItem

        /// <summary>
        /// Returns the currently selected <see cref="ListToolItem"/> object.
        /// </summary>
        /// <remarks>
        /// <p class="body">The SelectedItem property returns the <see cref="ListToolItem"/> that is currently selected. The selected item can be changed either by selecting directly from the drop down or by setting the <see cref="SelectedItemIndex"/> property of the tool instance.</p>
        /// <p class="body">When the <see cref="DisplayCheckmark"/> property is set to True, the SelectedItem will always be null.</p>
        /// </remarks>
        /// <value>The <see cref="ListToolItem"/> that is currently selected in the <see cref="ListTool"/>.</value>
        /// <seealso cref="ListTool.ListToolItems"/>
        /// <seealso cref="ListTool.SelectedItemIndex"/>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public ListToolItem SelectedItem
        {
            get
            {
                int idx = this.SelectedItemIndex;
                if ( idx > -1 && idx < this.ListToolItems.Count )
                    return this.ListToolItems[ idx ];

                this.SelectedItemIndex = -1;
                
                return null;
            }
        }

        #endregion // SelectedItem

        #region SelectedItemIndex
        
        /// <summary>
        /// Returns or sets the index of the currently selected <see cref="ListToolItem"/> instance in the <see cref="ListToolItems"/> collection.
        /// </summary>
        /// <remarks>
        /// <p class="body">The SelectedItemIndex property returns the index of the <see cref="ListToolItem"/> that is currently selected. The selected item index can be changed either by selecting directly from the drop down or by setting the SelectedItemIndex property of the tool instance.</p>
        /// <p class="body">When the <see cref="DisplayCheckmark"/> property is set to True, the SelectedItemIndex will always return -1.</p>
        /// </remarks>
        /// <value>The index into the <see cref="ListToolItems"/> collection of the <see cref="ListToolItem"/> that is currently selected in the <see cref="ListTool"/>.</value>
        /// <returns>A zero based integer value indicating the index of the currently selected item in the <see cref="ListToolItems"/> collection. If no item is selected for the tool -1 is returned.</returns>
        /// <exception cref="ArgumentOutOfRangeException"> is thrown if the value assigned is less than -1 or greater than or equal to the count of the <see cref="ListToolItems"/> collection.</exception>
        /// <seealso cref="ListTool.ListToolItems"/>
        /// <seealso cref="ListTool.SelectedItem"/>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public virtual int SelectedItemIndex
        {			
            get
            {
                return this.ExtraSharedProps.SelectedItemIndex;
            }
            set
            {
                this.SetSelectedItemIndex( value, true );
            }
        }
		#endregion // SelectedItemIndex

        #endregion //Public Properties

        #region Protected Properties

        #region DefaultMoreItemsText

        /// <summary>
        /// Returns the default value of the <see cref="MoreItemsText"/> property.
        /// </summary>
        /// <seealso cref="MoreItemsText"/>
        protected internal virtual string DefaultMoreItemsText
        {
            get
            {
                return Shared.SR.GetString( "MoreItemsPrompt" );
            }
        }
        #endregion // DefaultMoreItemsText

        #region IsListItemsCollectionReadOnly

        /// <summary>
        /// Returns a value indicating if the collection returned by <see cref="ListToolItems"/> property is read-only.
        /// </summary>
        /// <seealso cref="ListToolItems"/>
        protected internal virtual bool IsListItemsCollectionReadOnly
        {
            get
            {
                return false;
            }
        }
        #endregion // IsListItemsCollectionReadOnly

		#region SerializedProps
		
		private ListToolExtraSharedProps SerializedProps
		{
			get
			{
				if ( null == this.serializedProps )
					this.serializedProps = new ListToolExtraSharedProps( this );

				return this.serializedProps;
			}
		}

		#endregion // SerializedProps

        #endregion //Protected Properties

        #region Public Methods

        #region Reset

        /// <summary>
        /// Restores the tool back to it default appearance and behavior.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            this.ResetListToolItems();
            this.ResetMaxItemsToDisplay();
            this.ResetMoreItemsText();
        }
        #endregion //Reset

        #region ResolveAppearance

        /// <summary>
        /// Overload of the ResolveAppearance that accepts a index of the <see cref="ListToolItem"/> to resolve appearance for
        /// </summary>
        /// <param name="listItemIndex">Index of the <see cref="ListToolItem"/> to resolve appearance for</param>
        /// <param name="appearance">Appearance data</param>
        /// <param name="requestedProps">Specifies what needs to be resolved</param>
        /// <param name="drawAsActive">True if it should be drawn as active (as in it is drawn as if the mouse is in it</param>
        /// <param name="drawAsPressed">True if it should be drawn as pressed (as in it is pressed, either being clicked, or it is down state, as in ToggleButton)</param>
        public void ResolveAppearance
        (
            int listItemIndex,
            ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps,
            bool drawAsActive,
            bool drawAsPressed
        )
        {
            this.itemToResolve = listItemIndex;

            this.ResolveAppearance( ref appearance, ref requestedProps, drawAsActive, drawAsPressed );

            this.itemToResolve = -1;
        }
        #endregion //ResolveAppearance

        #endregion //Public Methods 

        #region Internal Methods

        #region AddListItemsToAgent

        internal void AddListItemsToAgent(MenuAgentBase menuAgent, ToolBase toolInMenu, bool isTabbedMdi)
        {
            if (menuAgent == null)
                return;
            AddListItemsToAgent(menuAgent.MenuItems, toolInMenu, isTabbedMdi);
        }

        internal void AddListItemsToAgent(MenuItemsCollection menuItems , ToolBase toolInMenu, bool isTabbedMdi)
        {
            MenuItemBase item = null;
            this.moreToolsItemAddedToAgent = false;
            this.commandsAddedToAgent = 0;
            this.itemsAddedToAgent = 0;

            if (this is MdiWindowListTool)
            {
                MdiWindowListTool mdiListTool = this as MdiWindowListTool;
                mdiListTool.RefreshWindowList();

                // Add Arrange Icons
                if (!isTabbedMdi) // with tabbed MDI the arrange icons, cascade and tile commands are not shown
                    if (mdiListTool.DisplayArrangeIconsCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu ||
                        mdiListTool.DisplayArrangeIconsCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog)
                        AddCommandToAgentHelper(menuItems, toolInMenu, -3);

                // Cascade
                if (!isTabbedMdi)
                    if (mdiListTool.DisplayCascadeCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu ||
                        mdiListTool.DisplayCascadeCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog)
                        AddCommandToAgentHelper(menuItems, toolInMenu, -4);

                // Close windows
                if (mdiListTool.DisplayCloseWindowsCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu ||
                    mdiListTool.DisplayCloseWindowsCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog)
                    AddCommandToAgentHelper(menuItems, toolInMenu, -5);

                // Tile Horizontal
                if (!isTabbedMdi)
                    if (mdiListTool.DisplayTileHorizontalCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu ||
                        mdiListTool.DisplayTileHorizontalCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog)
                        AddCommandToAgentHelper(menuItems, toolInMenu, -6);

                // Tile Vertical
                if (!isTabbedMdi)
                    if (mdiListTool.DisplayTileVerticalCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu ||
                        mdiListTool.DisplayTileVerticalCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog)
                        AddCommandToAgentHelper(menuItems, toolInMenu, -7);
                
                // Minimize All
                if (!isTabbedMdi)
                    if (mdiListTool.DisplayMinimizeCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu ||
                        mdiListTool.DisplayMinimizeCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog)
                        AddCommandToAgentHelper(menuItems, toolInMenu, -8);
            }

            int maxItemsToDisplay = this.MaxItemsToDisplay == 0 ? this.ListToolItems.Count : this.MaxItemsToDisplay;
            int count = Math.Min(maxItemsToDisplay, this.ListToolItems.Count);

            for (int i = 0; i < count; i++)
            {
                item = new ListToolMenuItem(toolInMenu, i);
                menuItems.Add(item);
                itemsAddedToAgent++;
            }

            if ( this.ListToolItems.Count > maxItemsToDisplay )
            {
                item = new ListToolMenuItem( toolInMenu, -2 );
                menuItems.Add( item );
                this.moreToolsItemAddedToAgent = true;
            }
		}
        #endregion //AddListItemsToAgent

        #region AddCommandToAgentHelper

        private void AddCommandToAgentHelper(MenuItemsCollection menuItems, ToolBase toolInMenu, int commandIndex)
        {
            MenuItemBase item;
            item = new ListToolMenuItem( toolInMenu, commandIndex );

            // If we haven't added a Command yet && it is first in its group,
            // make sure our menu item is the first in its group.
            ((ListToolMenuItem)item).ForceFirstInGroup = commandsAddedToAgent == 0 && this.IsFirstInGroupResolved;

            menuItems.Add(item);

            if ( this.commandsAddedIndices == null )
                this.commandsAddedIndices = new int[6];
            else if ( this.commandsAddedToAgent == 0 )
            {	
                // If we wrapped around to 0, clear out the array
                for ( int i = 0; i < 6; i++ )
                    this.commandsAddedIndices[ i ] = 0;
            }

            this.commandsAddedIndices[ this.commandsAddedToAgent ] = commandIndex;

            this.commandsAddedToAgent++;			
        }

        #endregion // AddCommandToAgentHelper

        #region DoDefaultActionForItem

        internal virtual void DoDefaultActionForItem( int itemIndex )
        {
            if ( itemIndex >= 0 )
            {
                if ( itemIndex < this.ListToolItems.Count )
                    this.SelectedItemIndex = itemIndex;
                return;
            }

            switch ( itemIndex )
            {
                case -2:
                {
                    CancelableToolEventArgs e = new CancelableToolEventArgs( this );
                    this.ToolbarsManager.FireEvent( ToolbarEventIds.BeforeDisplayMoreItemsDialog, e );
                    if ( !e.Cancel )
                    {
                        MoreWindowsDialog moreWindowsDialog;
                        if ( this.UnderlyingTool != null && this.UnderlyingTool is MdiWindowListTool )
                        {
                            moreWindowsDialog = new MoreWindowsDialog( this.ToolbarsManagerInControl, this.UnderlyingTool as MdiWindowListTool );
                            moreWindowsDialog.StartPosition = FormStartPosition.CenterParent;
                            moreWindowsDialog.ShowDialog( this.ToolbarsManagerInControl.FindContainer() );
                            if ( moreWindowsDialog.IndexToActivate != -1 )
                            {
                                this.SelectedItemIndex = moreWindowsDialog.IndexToActivate; 
                                this.DoDefaultActionForItem( moreWindowsDialog.IndexToActivate );
                            }
                            moreWindowsDialog.Dispose( );
                        }
                        else
                        {
                            MoreItemsDialog moreItemsDialog = new MoreItemsDialog( this );
                            moreItemsDialog.StartPosition = FormStartPosition.CenterParent;
                            moreItemsDialog.ShowDialog( this.ToolbarsManagerInControl.FindContainer() );
                            moreItemsDialog.Dispose( );
                        }
                    }
                    return;
                }
                default:
                {
                    MdiWindowListTool listTool = this.UnderlyingTool as MdiWindowListTool;
                    if ( listTool != null )
                    {
                        switch ( itemIndex )
                        {
                            case -3:
                                listTool.ArrangeIcons( );
                                return;
                            case -4:
                                listTool.CascadeWindows( );
                                return;
                            case -5:
                                listTool.CloseAllWindows( );
                                return;
                            case -6:
                                listTool.TileWindowsHorizontally( );
                                return;
                            case -7:
                                listTool.TileWindowsVertically( );
                                return;
                            case -8:
                                listTool.MinimizeAllWindows( );
                                return;
                        }
                    }

                    break;
                }
            }
        }
        #endregion // DoDefaultActionForItem

        #region GetAccessibleIndex

        internal int GetAccessibleIndex( int listItemIndex )
        {
            if ( listItemIndex >= 0 )
                return listItemIndex + this.commandsAddedToAgent;

            if ( listItemIndex == -2 )
                return this.commandsAddedToAgent + this.itemsAddedToAgent;

            if ( this.commandsAddedIndices == null )
                return 0;

            for ( int i = 0; i < this.commandsAddedIndices.Length; i++ )
            {
                if ( this.commandsAddedIndices[ i ] == listItemIndex )
                    return i;
            }
            return 0;
        }
        #endregion // GetAccessibleIndex

        #region GetItemText

        internal string GetItemText( int itemIndex )
        {
            if ( itemIndex >= 0 )
            {
                if ( itemIndex < this.ListToolItems.Count )
                    return this.ListToolItems[ itemIndex ].Text;
                return string.Empty;
            }

            switch ( itemIndex )
            {
                case -3:
                    return Shared.SR.GetString( "MdiCommandArrangeIcons" );
                case -4:
                    return Shared.SR.GetString( "MdiCommandCascade" );
                case -5:
                    return Shared.SR.GetString( "MdiCommandCloseWindows" );
                case -6:
                    return Shared.SR.GetString( "MdiCommandTileHorizontal" );
                case -7:
                    return Shared.SR.GetString( "MdiCommandTileVertical" );
                case -8:
                    return Shared.SR.GetString( "MdiCommandMinimizeWindows" );
                case -2:
                    return this.MoreItemsText;
            }

            return string.Empty;
        }
        #endregion // GetItemText

        #region IsDisplayed

        internal bool IsDisplayed( ListToolItem listToolItem )
        {
            int index = this.ListToolItems.IndexOf( listToolItem );
            if ( index < 0 )
                return false;

            return ( this.MaxItemsToDisplay == 0 || index < this.MaxItemsToDisplay )
                && this.GetUIElementForItem( listToolItem ) != null;
        }
        #endregion // IsDisplayed

        #region GetKeyTipLocation

        internal Point GetKeyTipLocation(ListToolItem listToolItem)
        {
            PopupMenuItemUIElement uiElement = this.GetUIElementForItem(listToolItem);
            return GetKeyTipLocation(uiElement);
        }
        #endregion // GetKeyTipLocation

        #region GetKeyTipLocation

        internal static Point GetKeyTipLocation( PopupMenuItemUIElement menuItemUIElement )
        {
            if ( null == menuItemUIElement )
				return Point.Empty;

			Rectangle imageRect = menuItemUIElement.GetImageRect();

			Rectangle screenMidPointRect;

			if (imageRect.IsEmpty)
				screenMidPointRect = menuItemUIElement.Control.RectangleToScreen( menuItemUIElement.Rect );
			else
				screenMidPointRect = menuItemUIElement.Control.RectangleToScreen(imageRect);

			return new Point( (screenMidPointRect.Left + screenMidPointRect.Right) / 2,
				(screenMidPointRect.Top + screenMidPointRect.Bottom) / 2);
        }
        #endregion // GetKeyTipLocation

        #region SetSelectedItem

        internal void SetSelectedItem( ListToolItem listToolItem )
        {
            if ( this.SelectedItem == listToolItem )
                return;

            int index = this.ListToolItems.IndexOf( listToolItem );
            if ( index < 0 )
                return;

            this.SelectedItemIndex = index;
        }
        #endregion // SetSelectedItem

        #region SetSelectedItemIndex
        internal void SetSelectedItemIndex( int value, bool fireEvents )
        {
            if ( this.DisplayCheckmark )
            {
                if ( this.ExtraSharedProps.SelectedItemIndex == value )
                    this.ExtraSharedProps.SelectedItemIndex = -1;
                else
                    this.ExtraSharedProps.SelectedItemIndex = value;
            }
            else
            {
                this.ExtraSharedProps.SelectedItemIndex = value;
            }

            if (fireEvents)
            {
                UltraToolbarsManager mgr = this.ToolbarsManager;
                if (mgr != null && mgr.Initialized)
                {
                    if (value > -1 && value < this.ListToolItems.Count)
                    {
                        ToolClickEventArgs tce = new ToolClickEventArgs(this, this.ListToolItems[value]);
                        mgr.FireEvent(ToolbarEventIds.ToolClick, tce);
                    }
                }
            }
        }
		#endregion // SetSelectedItemIndex
        
        #endregion //Internal Methods 

        #region Utility Items

        #region GetUIElementForItem

        private PopupMenuItemUIElement GetUIElementForItem( ListToolItem listToolItem )
        {
            MenuAgentBase menuAgent = null;

            // get the tool being displayed
            ToolBase parentTool = ToolBeingDisplayed;

            if ( parentTool.OwnerIsMenuInternal )
                menuAgent = parentTool.OwningMenuInternal.MenuAgent;
            else if ( parentTool.OwnerIsApplicationMenuArea )
                menuAgent = parentTool.OwningApplicationMenuArea.ApplicationMenu.MenuAgent;

            if ( menuAgent == null )
                return null;

            MenuItemsCollection menuItems = menuAgent.GetMenuItems( parentTool );
            if ( menuItems == null )
                return null;

            ListToolMenuItem foundMenuItem = null;

            foreach ( MenuItemBase item in menuItems )
            {
                foundMenuItem = item as ListToolMenuItem;
                if ( foundMenuItem == null )
                    continue;

                if ( ( foundMenuItem.ListToolItemIndex >= 0 )
                    && ( this.ListToolItems[ foundMenuItem.ListToolItemIndex ] == listToolItem ) )
                    break;

                foundMenuItem = null;
            }

            if ( foundMenuItem == null )
                return null;

            return foundMenuItem.UIElement as PopupMenuItemUIElement;
        }
        #endregion // GetUIElementForItem

        #endregion Utility Items

        #region Private Methods

        #region ListToolExtraSharedProps

        private class ListToolExtraSharedProps : SubObjectBase
        {		
			#region Member Vars

			private ListTool owningTool;

			internal ListToolItemsCollection listToolItems;
			internal int  maxItemsToDisplay;
			internal string moreItemsText;
			private ListToolItem cachedSelectedItem;
			private int  selectedItemIndex = -1;
			internal bool displayCheckmark = true;

			#endregion // Member Vars

            #region Constructor

            internal ListToolExtraSharedProps( ListTool owningTool )
            {
                this.owningTool = owningTool;

                this.moreItemsText = this.owningTool.DefaultMoreItemsText;
            }

            #endregion // Constructor

            #region Methods

            internal void VefirySelectedItem()
            {
                if ( null == this.cachedSelectedItem )
                    return;

                this.selectedItemIndex = this.ListToolItems.IndexOf( cachedSelectedItem );
                if ( this.selectedItemIndex < 0 )
                    this.cachedSelectedItem = null;
            }
            #endregion // Methods

            #region Properties
			
            #region DisplayCheckmark

            internal bool DisplayCheckmark
            {
                get
                {
                    return this.displayCheckmark;
                }
                set
                {
                    if ( value != this.displayCheckmark )
                    {						
                        this.owningTool.VerifyCanBeModified( );

                        this.displayCheckmark = value;
                        this.owningTool.CallNotifyPropChange( PropertyIds.DisplayCheckmark );
                    }
                }
            }
            #endregion // DisplayCheckmark

            #region ListToolItems

            internal ListToolItemsCollection ListToolItems
            {
                get
                {
                    if ( null == this.listToolItems )
                    {
                        this.listToolItems = new ListToolItemsCollection( this.owningTool );						
                        this.listToolItems.SubObjectPropChanged += this.owningTool.GetSubObjectPropChangeHandler( );
                    }

                    return this.listToolItems;
                }
            }
            #endregion // ListToolItems

            #region MaxItemsToDisplay

            internal int MaxItemsToDisplay
            {
                get
                {					
                    return this.maxItemsToDisplay;
                }
                set
                {					
                    if ( value != this.maxItemsToDisplay )
                    {
                        this.owningTool.VerifyCanBeModified( );
						
                        this.maxItemsToDisplay = value;
                        this.owningTool.CallNotifyPropChange( PropertyIds.MaxItemsToDisplay );
                    }
                }
            }
            #endregion // MaxItemsToDisplay

            #region MoreItemsText

            public string MoreItemsText
            {
                get
                {					
                    return this.moreItemsText;
                }
                set
                {					
                    if ( this.moreItemsText != value )
                    {
                        this.owningTool.VerifyCanBeModified( );

                        this.moreItemsText = value;
                        this.owningTool.CallNotifyPropChange( PropertyIds.MoreItemsText );
                    }
                }
            }
            #endregion // MoreItemsText

            #region SelectedItemIndex

            internal int SelectedItemIndex
            {
                get
                {					
                    if ( this.selectedItemIndex > this.ListToolItems.Count - 1 )
                        this.selectedItemIndex = this.ListToolItems.Count - 1;

                    return this.selectedItemIndex;
                }
                set
                {					
                    if ( value != this.selectedItemIndex )
                    {
                        this.owningTool.VerifyCanBeModified( );

                        if ( value < 0 )
                        {
                            this.selectedItemIndex = -1;
                            this.cachedSelectedItem = null;

                            return;
                        }

                        if ( value > this.ListToolItems.Count - 1 )
                            throw new ArgumentOutOfRangeException( Shared.SR.GetString( "LE_V2_Exception_11" ) );

                        this.selectedItemIndex = value;
                        this.cachedSelectedItem = this.ListToolItems[ value ];
                    }
                }
            }
            #endregion // SelectedItemIndex

            #endregion // Properties
        }
        #endregion // ListToolExtraSharedProps

        #region class ListToolConverter

        /// <summary>
        /// Type converter for the <see cref="ListTool"/>.
        /// </summary>
        public class ListToolConverter : ExpandableObjectConverter
        {
            #region CanConvertTo

            public override bool CanConvertTo
            (
                ITypeDescriptorContext context,
                Type               destinationType
            )
            {
                if (destinationType == typeof(InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }
            #endregion // CanConvertTo

            #region ConvertTo

            public override object ConvertTo
            (
                ITypeDescriptorContext context,
                CultureInfo            culture,
                object                 value,
                Type                   destinationType
            )
            {
                if (destinationType == typeof(InstanceDescriptor))
                {
                    ConstructorInfo constructor = typeof(ListTool).GetConstructor(new Type[] { typeof(String) });
                    ListTool tool = (ListTool)value;
                    return new InstanceDescriptor(constructor, new object[] { tool.Key }, false);
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }
            #endregion // ConvertTo

        }
        #endregion // class ListToolConverter

        #region class ListToolItemAccessibleObject

        /// <summary>
        /// AccessibleObject representing an item in a ListTool
        /// </summary>
        public class ListToolItemAccessibleObject : AccessibleObjectWrapper
        {
			#region Private Vars

			private ListTool	tool = null;
			private int itemIndex = -1;

			#endregion // Private Vars

			#region Constructor

			/// <summary>
			/// Creates a new instance of the ListToolItemAccessibleObject class.
			/// </summary>
			/// <param name="tool">The ListTool to which the ListToolItemAccessibleObject is attached</param>
			/// <param name="itemIndex">The index of the ListToolItem to which the ListToolItemAccessibleObject is attached.</param>
			public ListToolItemAccessibleObject(ListTool tool, int itemIndex)
			{
				this.tool = tool;
				this.itemIndex = itemIndex;
			}

			#endregion // Constructor

			#region Base Class Override

			#region Bounds

			/// <summary>
			/// Returns the bounds of the such as a menu item in screen coordinates.
			/// 
			/// </summary>
			public override System.Drawing.Rectangle Bounds
			{
				get
				{
					UIElement parentElement = tool.UIElement;

					if ( parentElement == null )
						return Rectangle.Empty;

					Rectangle parentRect = parentElement.Rect;

					foreach ( UIElement childElement in parentElement.Parent.ChildElements)
					{
						PopupMenuItemUIElement menuItemUIElement = childElement as PopupMenuItemUIElement;

						if ( menuItemUIElement == null 
							|| ( !( menuItemUIElement.MenuItem is ListToolMenuItem ) ) 
							|| ( !tool.IsSameLogicalTool( menuItemUIElement.MenuItem.Tool.UnderlyingTool ) )
							)
							continue;
													
						ListToolMenuItem lmi = menuItemUIElement.MenuItem as ListToolMenuItem;

						if ( lmi.ListToolItemIndex == itemIndex )
						{
							parentRect = menuItemUIElement.Rect;
							break;
						}
					}

					if (parentRect.IsEmpty)
						return parentRect;

					try
					{
						return parentElement.Control.RectangleToScreen( parentRect );
					}
					catch
					{
						return Rectangle.Empty;
					}
				}
			}

			#endregion // Bounds

			#region DefaultAction
			/// <summary>
			/// Returns the default action (maps to IAccessible's IA_Default_Action)
			/// 
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					return Shared.SR.GetString( "DefaultAction_Item_On_Menu" );
				}
			} 
			#endregion //DefaultAction
			#region Description
			/// <summary>
			/// Returns the object description (maps to IAccessible's IA_Description)
			/// 
			/// </summary>
			public override string Description
			{
				get
				{
					return null;
				}
			} 
			#endregion //Description


			#region DoDefaultAction

			/// <summary>
			/// Does the default action on the accessible object
			/// 
			/// </summary>
			public override void DoDefaultAction()
			{
				tool.DoDefaultActionForItem( itemIndex );
			}
			#endregion DoDefaultAction

			#region GetChild

			/// <summary>
			/// Returns the specified child
			/// 
			/// </summary>
			/// <param name="index">Index of the child to retrieve</param>
			/// <returns>The specified child</returns>
			public override AccessibleObject GetChild(int index)
			{
				return null;
			} 
			#endregion GetChild

			#region GetChildCount

			/// <summary>
			/// Retrieves the number of children (maps to IAccessible's IA_ChildCount)
			/// 
			/// </summary>
			/// <returns>number of children</returns>
			public override int GetChildCount()
			{
				return 0;
			} 
			#endregion //GetChildCount

			#region GetFocused

			/// <summary>
			/// Returns the focused child. Will always return this instance if focused since children will never be returned. You must always return this instance if this is the accessible object that is focused.
			/// 
			/// </summary>
			/// <returns>returns the focused child accessible object </returns>		
			public override AccessibleObject GetFocused()
			{
				AccessibleObject ao = this.Parent.GetFocused();
				return ao == this.AccessibleObject ? this.AccessibleObject : null;
			}
			#endregion GetFocused

			#region GetMarshallingControl

			/// <summary>
			/// Gets the marshalling control used to get an ILocalizer instance for the C++ accessible objects as well as the root accessible object.
			/// 
			/// </summary>
			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				UltraToolbarsManager m = this.tool.ToolbarsManagerInControl;

				if (m == null)
					return null;

				return m.DockWithinContainer;
			}
			#endregion GetMarshallingControl

			#region GetSelected

			/// <summary>
			/// Returns the selected child (maps to IAccessible's IA_Selection)
			/// 
			/// </summary>
			/// <returns></returns>
			public override AccessibleObject GetSelected()
			{
				return this.GetFocused();
			} 
			#endregion GetSelected

			#region HitTest
			/// <summary>
			/// Returns an AccessibleObject using the specified x/y coordinates of the physical representation of the control.
			/// 
			/// </summary>
			/// <param name="x">X coordinate</param>
			/// <param name="y">Y coordinate</param>
			/// <returns>AccessibleObject at the given coordinates.</returns>
			public override AccessibleObject HitTest( int x, int y )
			{
				return base.HitTest (x, y);
			}
			#endregion

			#region KeyboardShortcut

			/// <summary>
			/// Returns the object's keyboard shortcut (maps to IAccessible's IA_KeyboardShortcut)
			/// 
			/// </summary>
			public override string KeyboardShortcut
			{
				get
				{
					char mnemonic = Utilities.GetFirstMnemonicChar( tool.GetItemText( itemIndex ) );

					if ( object.Equals( mnemonic, '\0' ) )
						return null;

					return new string( mnemonic, 1 );
				}
			} 

			#endregion //KeyboardShortcut

			#region Name

			/// <summary>
			/// Gets the name of the control.
			/// 
			/// </summary>
			public override System.String Name
			{
				get
				{
					string base_name = base.Name;
					if ( base_name != null && base_name.Length > 0 )
						return base_name;

					return Utilities.StripMnemonics( tool.GetItemText( itemIndex ) );
				}
				set
				{
					base.Name = value;
				}
			}			

			#endregion
			#region Navigate

			/// <summary>
			/// Navigates in the specified direction
			/// 
			/// </summary>
			/// <param name="navdir">The direction </param>
			/// <returns>The IAccessible object in the specified direction</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch (navdir)
				{
					case AccessibleNavigation.Down:
						navdir = AccessibleNavigation.Next;
						break;
					case AccessibleNavigation.Up:
						navdir = AccessibleNavigation.Previous;
						break;
					case AccessibleNavigation.Next:
					case AccessibleNavigation.Previous:
						break;
					default:
						return null;
				}

				UIElement parentElement = tool.UIElement;
				
				if ( parentElement == null )
					return null;

				bool foundThisItem = false;
				ListToolMenuItem  previousMenuItem = null;
				ListToolMenuItem  itemDistant = null;

				foreach ( UIElement childElement in parentElement.Parent.ChildElements)
				{
					PopupMenuItemUIElement menuItemUIElement = childElement as PopupMenuItemUIElement;

					if ( menuItemUIElement == null 
						|| ( !( menuItemUIElement.MenuItem is ListToolMenuItem ) ) 
						|| ( !tool.IsSameLogicalTool( menuItemUIElement.MenuItem.Tool.UnderlyingTool ) )
						)
						continue;

					ListToolMenuItem lmi = menuItemUIElement.MenuItem as ListToolMenuItem;

					if ( lmi.ListToolItemIndex == itemIndex )
					{
						if ( navdir == AccessibleNavigation.Previous )
						{
							itemDistant = previousMenuItem;
							break;
						}
						foundThisItem = true;
					}
					else
					{
						if ( foundThisItem && navdir == AccessibleNavigation.Next )
						{
							itemDistant = lmi ;
							break;
						}
						previousMenuItem = lmi;
					}
				}

				if ( itemDistant != null )
				{
					int accessibleIndex = this.tool.GetAccessibleIndex( itemDistant.ListToolItemIndex );
					if ( accessibleIndex >= 0 )
					{
						return this.tool.GetAccessibleChild( accessibleIndex );
					}
				}
				return null;
			} 

			#endregion //Navigate

			#region Parent

			/// <summary>
			/// Retrieves the IAccessible object's parent (maps to IAccessible's IA_Parent)
			/// 
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.tool.AccessibilityObject;
				}
			} 

			#endregion //Parent

			#region Role
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.ListItem;
				}
			} 

			#endregion

			#region Select

			/// <summary>
			/// Modifies the selection or moves the keyboard focus of the accessible object.
			/// 
			/// </summary>
			/// <param name="flags">Specifies the accessible object selection flags to perform</param>
			public override void Select(AccessibleSelection flags)
			{
				MenuAgentBase menuAgent = null;

				if ( this.tool.OwnerIsMenuInternal )
				{
					if ( !tool.OwningMenuInternal.IsMenuAgentCreated || !tool.OwningMenuInternal.IsOpen )
						return;
					menuAgent = tool.OwningMenuInternal.MenuAgent;
				}
				else if ( this.tool.OwnerIsApplicationMenuArea )
				{
					if ( !tool.OwningApplicationMenuArea.ApplicationMenu.IsOpen )
						return;

					menuAgent = tool.OwningApplicationMenuArea.ApplicationMenu.MenuAgent;
				}
				else
					return;

				ListToolMenuItem foundItem = menuAgent.ActiveMenuItem as ListToolMenuItem;				

				if ( (flags & (AccessibleSelection.TakeFocus | AccessibleSelection.TakeSelection| AccessibleSelection.ExtendSelection | AccessibleSelection.AddSelection)) != 0 )
				{
					if ( foundItem != null && foundItem.ListToolItemIndex == itemIndex )
						return;

					foreach ( ListToolMenuItem menuItem in menuAgent.GetMenuItems( this.Tool ) )
					{
						if ( menuItem.ListToolItemIndex == itemIndex )
						{
							if ( menuItem.Enabled )
							{
								menuAgent.CloseOpenSubmenuTools( null, false );
								menuItem.Activate();
							}
							return;
						}
					}
				}						
				else if ( (flags & AccessibleSelection.RemoveSelection) != 0 )
				{
					if ( foundItem == null || foundItem.ListToolItemIndex != itemIndex )
						return;

					menuAgent.CloseOpenSubmenuTools( null, false );

					foundItem.Deactivate();			
				}
			}
			#endregion Select

			#region State

			/// <summary>
			/// Gets the state of the object (maps to IAccessible's IA_State)
			/// 
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates s =  AccessibleStates.Selectable;
					if ( tool.SelectedItemIndex == itemIndex )
					{
						s |=  AccessibleStates.Selected | AccessibleStates.Checked;
					}

					return s;
				}
			} 
			#endregion //State

			#endregion // Base Class Override

			#region Properties

			/// <summary>
			/// Returns the associated tool.
			/// </summary>
			internal ListTool Tool
			{
				get 
				{
					return this.tool;
				}
			}

			/// <summary>
			/// Gets the associated item index.
			/// </summary>
			internal int ItemIndex
			{
				get 
				{
					return this.itemIndex;
				}
			}

			#endregion // Properties
        }
        #endregion // class ListToolItemAccessibleObject
	
        #endregion Private Methods
	}
}
