using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Drawing;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	[Serializable()]
    public abstract class ApplicationMenuArea : SubObjectBase,							 
                                                IToolsCollectionOwner,
                                                ISerializable, IDeserializationCallback
    {
        #region Private Vars

        private const int	DEFAULT_MAXWIDTH	= 0;
		private const int	DEFAULT_MINWIDTH	= 0;

        private ApplicationMenu fileMenu;
        private int maxWidth = ApplicationMenuArea.DEFAULT_MAXWIDTH;
        private int minWidth = ApplicationMenuArea.DEFAULT_MINWIDTH;
        private ApplicationMenuAreaSettings settings = null;
        private ToolsCollection tools = null;          
        private ApplicationMenuAreaSettingsResolved settingsResolved = null;
                     
        private AccessibleObject accessibilityObject;
        private NonInheritedTools nonInheritedTools = null;

        #endregion // Private Vars

        #region Abstract Members

        /// <summary>
        /// Returns the UIRole used to resolve the appearance of this ApplicationMenuArea.
        /// </summary>
        [Browsable(false)]
        public abstract UIRole UIRole
        {
            get;
        }

        internal abstract int DefaultMinWidth
        {
            get;
        }

        internal abstract bool DefaultUseLargeImages
        {
            get;
        }

        internal abstract int FirstItemIndex
        {
            get;
        }

        internal abstract MenuItemsCollection MenuItems
        {
            get;
        }

        protected abstract UIElement UIElement
        {
            get;
        }

        internal abstract void ResolveAppearance(UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps);

        protected internal abstract UIElement GetUIElement(UIElement parent);

        #endregion // Abstract Members

        #region Constructor

        internal ApplicationMenuArea(ApplicationMenu fileMenu)
        {
            this.fileMenu = fileMenu;

        }
        #endregion // Constructor		

        #region Deserialization Constructor

        /// <summary>
        /// Constructor used when deserializing.
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        protected ApplicationMenuArea( SerializationInfo info, StreamingContext context )
        {
            SerializationEntry entry;
            SerializationInfoEnumerator infoEnum = info.GetEnumerator();
            while ( infoEnum.MoveNext() )
            {
                entry = infoEnum.Current;

                switch ( entry.Name )
                {
                    case "MaxWidth":
                        this.maxWidth = (int)Utils.DeserializeProperty( entry, typeof(int), this.maxWidth );
                        break;
                    case "MinWidth":
                        this.minWidth = (int)Utils.DeserializeProperty( entry, typeof(int), this.minWidth );
                        break;
                    case "Settings":
                        this.settings = (ApplicationMenuAreaSettings)Utils.DeserializeProperty( entry, typeof(ApplicationMenuAreaSettings), this.settings );
                        break;
                    case "Tools":
                        this.tools = (ToolsCollection)Utils.DeserializeProperty( entry, typeof(ToolsCollection), this.tools );
                        break;
                    case "Tag":
                        base.DeserializeTag( entry );
                        break;
                }
            }
        }

        #endregion // Deserialization Constructor

        #region ApplicationMenu

        /// <summary>
        /// Returns the ApplicationMenu object that contains this ApplicationMenuArea.
        /// </summary>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        public ApplicationMenu ApplicationMenu
        {
            get { return this.fileMenu; }
        }

        #endregion // ApplicationMenu

        #region MaxWidth

        /// <summary>
        /// The maximum width of the ApplicationMenu in pixels. Setting this property to 0 will cause MaxWidthResolved to return a value determined by the default.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">MaxWidth cannot be negative.</exception>
        [LocalizedDescription("LD_ApplicationMenuArea_P_MaxWidth")]
		[LocalizedCategory("LC_Behavior")]
        public int MaxWidth
        {
            get { return this.maxWidth; }
            set
            {
                if (this.maxWidth != value)
                {
                    if (value < 0)
                        throw new ArgumentOutOfRangeException("value", value, SR.GetString("ApplicationMenuArea_MaxWidthCannotBeNegative"));

                    this.maxWidth = value;

                    if (this.MinWidthResolved > this.MaxWidthResolved)
                        this.MinWidth = value;

                    this.NotifyPropChange(PropertyIds.MaxWidth);
                }
            }
        }

        /// <summary>
        /// Returns true if the MaxWidth property has been set to a non-default value.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeMaxWidth()
        {
            return this.MaxWidth != DEFAULT_MAXWIDTH;
        }

        /// <summary>
        /// Resets the MaxWidth property to its default value.
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetMaxWidth()
        {
            this.MaxWidth = DEFAULT_MAXWIDTH;
        }

        /// <summary>
        /// The MaxWidth in pixels of the ApplicationMenu that will be used for resolving appearances.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public int MaxWidthResolved
        {
            get
            {
                if ( this.maxWidth == 0 )
                {
                    return DefaultMaxWidth;
                }
                else
                {
                    return this.maxWidth;
                }
            }

        }
        #endregion // MaxWidth        

        #region MinWidth
        /// <summary>
        /// The minimum width of the ApplicationMenuArea in pixels. Setting this property to 0 will cause MinWidthResolved to return a value determined by the default.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">MinWidth cannot be negative.</exception>
        [LocalizedDescription("LD_ApplicationMenuArea_P_MinWidth")]
        [LocalizedCategory("LC_Behavior")]
        public int MinWidth
        {
            get { return this.minWidth; }
            set
            {
                if (this.minWidth != value)
                {
                    if (value < 0)
                        throw new ArgumentOutOfRangeException("value", value, SR.GetString("ApplicationMenuArea_MinWidthCannotBeNegative"));

                    this.minWidth = value;

                    if (this.MaxWidthResolved < this.MinWidthResolved)
                        this.MaxWidth = value;

                    this.NotifyPropChange(PropertyIds.MinWidth);
                }
            }
        }

        /// <summary>
        /// Returns true if the MinWidth property has been set to a non-default value.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeMinWidth()
        {
            return this.MinWidth != DEFAULT_MINWIDTH;
        }

        /// <summary>
        /// Resets the MinWidth property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMinWidth()
        {
            this.MinWidth = DEFAULT_MINWIDTH;
        }

        /// <summary>
        /// The minimum width in pixels of the ApplicationMenuArea that will be used for resolving appearances.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MinWidthResolved
        {
            get
            {
                if (this.minWidth == 0)
                {
                    return DefaultMinWidth;
                }
                else
                {
                    return this.minWidth;
                }
            }

        }
        #endregion // MinWidth      
      
        #region NonInheritedTools

        /// <summary>
        /// Returns an instance of the NonInheritedTools collection which represents a copy of the items in the Tools collection that do not directly inherit from ToolBase.
        /// </summary>
        /// <remarks>
        /// <p class="body">The non-inherited tools collection will not contain any canceled tools.</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public NonInheritedTools NonInheritedTools
        {
            get
            {
                if (this.nonInheritedTools == null)
                    this.nonInheritedTools = new NonInheritedTools(this.Tools);

                return this.nonInheritedTools;
            }
        }

        /// <summary>
        /// This method is used by the designer serializer via the <seealso cref="DesignerSerializationVisibility.Content">DesignerSerializationVisibility.Content</seealso> attribute on the <seealso cref="UltraToolbarsManager.NonInheritedTools"/> property.
        /// </summary>
        /// <returns>True if there are any items in the NonInheritedTools collection object.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeNonInheritedTools()
        {
            return this.ShouldSerializeTools() && this.NonInheritedTools.Count > 0;
        }

        /// <summary>
        /// This method is used by the designer serializer via the <seealso cref="DesignerSerializationVisibility.Content">DesignerSerializationVisibility.Content</seealso> attribute on the <seealso cref="UltraToolbarsManager.NonInheritedTools"/> property.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetNonInheritedTools()
        {
            this.NonInheritedTools.Clear();
        }
        #endregion // NonInheritedTools

        #region Settings

        /// <summary>
        /// Settings for this ApplicationMenuArea.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_ApplicationMenuArea_P_Settings")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ApplicationMenuAreaSettings Settings
        {
            get
            {
                if (this.settings == null)
                {
                    this.settings = new ApplicationMenuAreaSettings(this);
                    this.settings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                return this.settings;
            }
        }

        /// <summary>
        /// Returns true if the Settings object has been created.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasSettings
        {
            get { return null != this.settings; }
        }

        /// <summary>
        /// Indicates whether the <see cref="Settings"/> object should be persisted.
        /// </summary>
        /// <returns>True if the Settings object contains information that needs to be persisted</returns>
        public bool ShouldSerializeSettings()
        {
            return this.settings != null && this.settings.ShouldSerialize();
        }

        /// <summary>
        /// Reinitializes the settings property to its default value.
        /// </summary>
        public void ResetSettings()
        {
            if (this.settings != null)
                this.settings.Reset();
        }
        #endregion // Settings

        #region SettingsResolved

        /// <summary>
        /// Returns a new ApplicationMenuAreaSettingsResolved object that represents a version of the settings that has properties that have
        /// been resolved based on the UI Role. If a string based style is used then all the appearances will be resolved
        /// based on that role from the AppStyling Role definitions. The resolved settings object always returns a valid 
        /// object with all properties resolved, even if the settings object from which it was created does not exist.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable(false)]
        public ApplicationMenuAreaSettingsResolved SettingsResolved
        {
            get
            {
                if ( this.settingsResolved == null )
                    this.settingsResolved = new ApplicationMenuAreaSettingsResolved(this);

                return this.settingsResolved;
            }
        }
        #endregion //SettingsResolved

        #region Tools
        /// <summary>
        /// The <see cref="ToolsCollection">collection</see> of <see cref="ToolBase">Tools</see> contained by this ApplicationMenuArea.
		/// </summary>
        /// <remarks>
        /// <p class="body">The Tools collection should not be directly edited for building the structure of the menus at design-time or run-time.</p>
        /// <p class="body">Instead of directly adding and removing ButtonTools, PopupMenuTools, ListTools, and other ToolBase type objects from the Tools collection,
        /// they should be added to and removed from the <see cref="MenuItemsCollection">MenuItems</see> collection instead.</p>
        /// </remarks>
		/// <seealso cref="Settings"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_ApplicationMenuArea_P_Tools")]
        [LocalizedCategory("LC_Behavior")]
        public ToolsCollection Tools
		{
			get
			{
				if ( this.tools == null )
				{
					this.tools = new ToolsCollection( this );
                    this.tools.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.tools;
			}
		}

        internal bool HasTools
        {
            get { return this.tools != null && this.tools.HasTools; }
        }

        /// <summary>
        /// Indicates whether the tools collection object should be persisted.
        /// </summary>
        /// <returns>True if the collection contains any items that need to be persisted</returns>
        public bool ShouldSerializeTools()
        {
            return tools != null && tools.Count > 0;
        }

        /// <summary>
        /// Resets the tools.
        /// </summary>
        public void ResetTools()
        {
            if (tools != null)
                tools.Clear();
        }

        #endregion // Tools		    

        #region Base Overrides

        internal virtual Border3DSide BorderSides
        {
            get { return 0; }
        }

        internal virtual UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.None; }
        }

        internal virtual int DefaultMaxWidth
        {
            get { return SystemInformation.WorkingArea.Width; }
        }

        internal virtual bool DefaultShowIconArea
        {
            get { return true; }
        }
        #endregion // Base Overrides

        internal Rectangle DisplayRect
        {
            get { return (this.UIElement != null) ? this.UIElement.Rect : Rectangle.Empty; }
        }

        internal UltraToolbarsManager ToolbarsManager
        {
            get
            {
                UltraToolbarsManager manager = this.fileMenu.Ribbon.ToolbarsManager;

                return manager.Initializing ? null : this.fileMenu.Ribbon.ToolbarsManager;
            }
        }        

        #region Reset

        /// <summary>
        /// Reinitializes the MaxWidth, MinWidth, Settings and Tag properties to their default values.  
        /// </summary>
        public void Reset()
        {
            this.ResetMaxWidth();
            this.ResetMinWidth();
            this.ResetSettings();
            base.ResetTag();
            this.ResetTools();
        }
        #endregion // Reset

        #region ShouldSerialize

        /// <summary>
        /// Indicates whether the MaxWidth, MinWidth, Settings or Tag properties should be persisted.  
        /// </summary>
        /// <returns>True if at least one of these properties has been set to a non-default value</returns>
        public bool ShouldSerialize()
        {
            return this.ShouldSerializeMaxWidth() ||
                   this.ShouldSerializeMinWidth() ||
                   this.ShouldSerializeSettings() ||
                   base.ShouldSerializeTag() ||
                   this.ShouldSerializeTools();
        }
        #endregion // ShouldSerialize

        #region Internal

        internal Size CalculateRequiredSize()
        {
            bool ignored;
            Size offsets;
            Size value;
            this.ApplicationMenu.MenuAgent.CalculateSizeRequiredForMenuItems(this.MenuItems, this.FirstItemIndex, out ignored, out offsets, out offsets, out offsets, out value);

            if (value.Width < this.MinWidthResolved)
                value.Width = this.MinWidthResolved;

            if (value.Width > this.MaxWidthResolved)
                value.Width = this.MaxWidthResolved;

            UIElementBorderWidths border = ToolbarsManager.CalculateBorderWidths(this.BorderStyle, this.BorderSides);

            value.Width += border.Right + border.Left;
            value.Height += border.Top + border.Bottom;

            return value;
        }

        internal bool ContainsElement(UIElement element)
        {
            if (this.UIElement == null)
                return false;

            while (element != null)
            {
                if (element == this.UIElement)
                    return true;

                element = element.Parent;
            }

            return false;
        }

        internal void DisconnectMergedItems()
		{
			if ( this.HasTools )
				this.Tools.DisconnectMergedTools();
		}

        internal void GetToolsThatMatchMnemonic(char charCode, List<IProcessMnemonic> toolsForThisMnemonic)
		{
			foreach(MenuItemBase item in this.MenuItems)
			{
				if(item.IsMnemonic(charCode))
					toolsForThisMnemonic.Add(item);
			}
		}

        internal void HookupTools()
		{
			this.Tools.HookUpTools();
		}

        internal void Initialize(ApplicationMenu fileMenu)
        {
            this.fileMenu = fileMenu;

            if (this.settings != null)
                this.settings.Initialize(this);

            if (this.tools != null)
                this.tools.Initialize(this);
        }

        internal void MergeMdiChild(ApplicationMenuArea childApplicationMenuArea)
		{
			if ( this.HasTools || childApplicationMenuArea.HasTools )
				this.Tools.MergeMdiChildTools( childApplicationMenuArea.Tools );
		}

        #endregion // Internal

        #region OnDispose

        /// <summary>
        /// Called when this object is being disposed.
        /// </summary>
        protected override void OnDispose()
        {
            if ( this.settings != null )
                this.settings.Dispose();
            
            if ( this.tools != null )
                this.tools.Dispose();

            base.OnDispose();
        }
        #endregion // OnDispose

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when the property on one of the sub objects has changed.
        /// </summary>
        /// <param name="propChange">Information about the change that occurred</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            PropertyIds propertyId;

            if (propChange.Source == this.settings)
                propertyId = PropertyIds.Settings;
            else if (propChange.Source == this.tools)
                propertyId = PropertyIds.Tool;
            else
                propertyId = (PropertyIds)(-1);

            this.NotifyPropChange(propertyId, propChange);
        }
        #endregion // OnSubObjectPropChanged

        #region ToString

        /// <summary>
        /// Returns a string representation of the object.
        /// </summary>
        /// <returns>Always string.Empty</returns>
        public override string ToString()
        {
            return string.Empty;
        }
        #endregion // ToString

        #region IToolsCollectionOwner members

        UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
        {
            get { return this.ToolbarsManager; }
        }

        object IToolsCollectionOwner.Object
        {
            get { return this; }
        }

        bool IToolsCollectionOwner.CollectionIsReadOnly(ToolsCollectionBase toolsCollection)
        {
            return false;
        }

        AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection(ToolsCollectionBase toolsCollection)
        {
            return AllowDuplicates.Always;
        }

        bool IToolsCollectionOwner.AllowEmptyKeysInCollection(ToolsCollectionBase toolsCollection)
        {
            return false;
        }

        bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection(ToolsCollectionBase toolsCollection)
        {
            return true;
        }

        void IToolsCollectionOwner.OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {

        }

        void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {

        }

        void IToolsCollectionOwner.OnToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {

        }

        bool IToolsCollectionOwner.CanAddTool(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
            return tool != null;
        }
        #endregion // IToolsCollectionOwner members

        #region IDesialization Member	

        void IDeserializationCallback.OnDeserialization(Object sender)
        {
            if (this.settings != null)
                this.settings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

            if (this.tools != null)
                this.tools.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
        }
        #endregion // IDesialization Member

        #region ISerializable.GetObjectData

        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
            if ( this.ShouldSerializeMaxWidth() )
                Utils.SerializeProperty( info, "MaxWidth", this.maxWidth );

            if ( this.ShouldSerializeMinWidth() )
                Utils.SerializeProperty( info, "MinWidth", this.minWidth );

            if ( this.ShouldSerializeSettings() )
                Utils.SerializeProperty( info, "Settings", this.settings );

            if ( this.ShouldSerializeTools() )
                Utils.SerializeProperty( info, "Tools", this.tools );

            base.SerializeTag( info );
        }
        #endregion // ISerializable.GetObjectData

        #region Accessibility

        /// <summary>
        /// Returns the accessibility object for this control.
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Advanced)]
        public AccessibleObject AccessibilityObject
        {
            get
            {
                if (this.accessibilityObject == null)
                    this.accessibilityObject = this.ApplicationMenu.Ribbon.ToolbarsManager.CreateAccessibilityInstance(this);

                return this.accessibilityObject;
            }
        }

        public abstract class ApplicationMenuAreaAccessibleObject : AccessibleObjectWrapper
        {
            private ApplicationMenuArea applicationMenuArea;

            public ApplicationMenuAreaAccessibleObject(ApplicationMenuArea applicationMenuArea)
            {
                this.applicationMenuArea = applicationMenuArea;
            }

            #region Base overrides

            public override AccessibleRole Role
            {
                get { return AccessibleRole.Grouping; }
            }

            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates states = AccessibleStates.None;

                    if (this.MenuItemAreaUIElement == null)
                        states |= AccessibleStates.Invisible;

                    return states;
                }
            }

            public override Rectangle Bounds
            {
                get
                {
                    Rectangle rect = Rectangle.Empty;
                    MenuItemAreaUIElement miAreaElem = this.MenuItemAreaUIElement;

                    if (miAreaElem != null)
                    {
                        rect = miAreaElem.Rect;
                        rect = miAreaElem.Control.RectangleToScreen(rect);
                    }
                    else if (this.ApplicationMenuControl != null)
                    {
                        rect = this.ApplicationMenuControl.RectangleToScreen(rect);
                    }
                    return rect;
                }
            }

            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                switch (navdir)
                {
                    case AccessibleNavigation.FirstChild:
                        return this.GetChild(0);
                    case AccessibleNavigation.LastChild:
                        int i = this.GetChildCount() - 1;
                        if (i < 0)
                            return null;
                        return this.GetChild(i);
                    case AccessibleNavigation.Down:
                        return this.ApplicationMenuControl.ApplicationMenu.FooterToolbar.AccessibilityObject;
                }

                return null;
            }

            public override int GetChildCount()
            {
                int count = 0;

                count = this.ApplicationMenuArea.Tools.Count;

                return count;
            }

            public override AccessibleObject GetChild(int index)
            {
                if (index < this.ApplicationMenuArea.Tools.Count)
                    return this.ApplicationMenuArea.Tools[index].AccessibilityObject;

                return null;
            }

            public override AccessibleObject Parent
            {
                get
                {
                    ApplicationMenuControl appMenuControl = this.ApplicationMenuControl;

                    return appMenuControl != null ? appMenuControl.AccessibilityObject : null;
                }
            }

            protected override Control GetMarshallingControl()
            {
                UltraToolbarsManager ultraToolbarsManager = this.applicationMenuArea.ToolbarsManager;
                return (ultraToolbarsManager == null) ? null : ultraToolbarsManager.DockWithinContainer;
            }

            #endregion // Base overrides

            #region Utils

            /// <summary>
            /// Returns the applicationMenuArea for which this object is providing access-ability.
            /// </summary>
            public ApplicationMenuArea ApplicationMenuArea
            {
                get { return this.applicationMenuArea; }
            }

            /// <summary>
            /// Returns the appropriate UIELement associated with this area of the Toolbar.
            /// </summary>
            private MenuItemAreaUIElement MenuItemAreaUIElement
            {
                get { return this.applicationMenuArea.UIElement as MenuItemAreaUIElement; }
            }

            /// <summary>
            /// Returns the Control that represents the PopupControlContainer that hosts the FileMenu.
            /// </summary>
            private ApplicationMenuControl ApplicationMenuControl
            {
                get
                {
                    if (this.ApplicationMenuArea.ApplicationMenu == null ||
                         this.ApplicationMenuArea.ApplicationMenu.MenuAgent == null)
                        return null;

                    return this.ApplicationMenuArea.ApplicationMenu.MenuAgent.PopupControl as ApplicationMenuControl;
                }
            }
            #endregion // Utils
        }
        #endregion // Accessebility Support
    }
    
}
