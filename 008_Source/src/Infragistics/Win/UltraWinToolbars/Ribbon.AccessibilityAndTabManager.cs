/*
 * Supplies the ribbon's serialization hooks, its key tip container, its cached accessible objects
 * and its tab-strip behaviour. After deserialization, each restored sub-object is reattached to
 * the ribbon's change handler. Serialization writes only values that differ from their defaults,
 * each under a fixed string key. Key tips are gathered from visible tabs, the application menu,
 * toolbars, quick access tools and the tab item toolbar. Accessible objects are built through the
 * toolbars manager on first request and then kept. The nested RibbonTabManager adapts the shared
 * tab manager for ribbon tabs: it groups them by contextual tab group, toggles minimize on
 * double-click and picks Office 2007 glow and Scenic border colours.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.WelviLia;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Shared.Serialization;
using System.Collections.Generic;
using WindowsApp = System.Windows.Forms.Application;
using Infragistics.Win.UltraWinTabs;
using System.Windows.Forms.VisualStyles;
using System.Runtime.Serialization.Formatters;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    public partial class Ribbon : SubObjectBase, System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback, IKeyTipContainer
    {
        /// <summary>
        /// Called when deserialization is complete.
        /// </summary>        
        void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(Object sender)
        {
            // Each sub-object that came back from the stream is hooked to
            // SubObjectPropChangeHandler, so its later property changes reach the ribbon. A null
            // field is simply skipped.
            if (null != this.contextualTabGroups)
                this.contextualTabGroups.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

            if (null != this.applicationMenu)
                this.applicationMenu.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

            if (null != this.quickAccessToolbar)
                this.quickAccessToolbar.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

            if (null != this.groupSettings)
                this.groupSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

            if (null != this.tabs)
                this.tabs.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

            if (null != this.tabSettings)
                this.tabSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

            if (null != this.appearances)
            {
                this.appearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                // Unlike the other sub-objects, the appearances collection is also initialized
                // with the ribbon's appearance property ids once it is restored.
                this.appearances.Initialize(null, Ribbon.AppearanceManagerPropIds);
            }

            if (null != this.tabItemToolbar)
                this.tabItemToolbar.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

            // This runs after all the hooks are attached, so any sub-object change it causes
            // already reaches SubObjectPropChangeHandler.
            this.OnDeserialization(sender);
        }

        /// <summary>		
        /// Required by the ISerializable interface which is used by the Microsoft's serialization 
        /// engine to serialize an object.
        /// </summary>
        /// <param name="context"><see cref="StreamingContext" /> for the serialization.</param>
        /// <param name="info"><see cref="SerializationInfo" /> for the serialization.</param>
        [System.Security.Permissions.SecurityPermissionAttribute( System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {            
            // Each value is written only when it differs from its default, or when its
            // ShouldSerialize method says so. The string keys are the stored names, so renaming
            // one changes the saved data.
            if (this.ShouldSerializeAccessibleDescription())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "AccessibleDescription", this.accessibleDescription);
			
			if (null != this.appearances && this.appearances.ShouldSerialize())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Appearances", this.appearances);
						
			// A value of -1 is treated as the unset threshold and is not written.
			if (this.autoCollapseThresholdHorizontal != -1)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "AutoCollapseThresholdHorizontal", this.autoCollapseThresholdHorizontal);
						
			if (this.autoCollapseThresholdVertical != -1)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "AutoCollapseThresholdVertical", this.autoCollapseThresholdVertical);

            if (this.caption != null)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Caption", this.caption);

            if (this.captionInactive != null)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "CaptionInactive", this.captionInactive);

            if (this.ShouldSerializeContextualTabGroups())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "ContextualTabGroups", this.contextualTabGroups);

            if (this.ShouldSerializeApplicationMenu())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "ApplicationMenu", this.applicationMenu);
			
			if (this.applicationMenuButtonImage != null)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "ApplicationMenuButtonImage", this.applicationMenuButtonImage);
						
			if (this.groupBorderStyle != UIElementBorderStyle.Default)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "GroupBorderStyle", this.groupBorderStyle);

            if (this.ShouldSerializeGroupSettings())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "GroupSettings", this.groupSettings);

            if (this.ShouldSerializeIsMinimized())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "IsMinimized", this.isMinimized);

            if (this.ShouldSerializeQuickAccessToolbar())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "QuickAccessToolbar", this.quickAccessToolbar);
			
			if (this.reservedKeyTipToolTipText != null)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "ReservedKeyTipToolTipText", this.reservedKeyTipToolTipText);
						
			if (this.reservedKeyTipToolTipTitle != null)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "ReservedKeyTipToolTipTitle", this.reservedKeyTipToolTipTitle);
						
			// Defaults to true, so only a false value is stored.
			if (this.reserveMenuBarKeyTips != true)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "ReserveMenuBarKeyTips", this.reserveMenuBarKeyTips);			
			
			if (this.selectedTab != null)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "SelectedTab", this.selectedTab);

            if (this.ShouldSerializeTabItemToolbar())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "TabItemToolbar", this.tabItemToolbar);
						
			if (this.ShouldSerializeTabs())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Tabs", this.tabs);
						
			if (this.ShouldSerializeTabSettings())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "TabSettings", this.tabSettings);
						
			if (this.visible)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Visible", this.visible);

            // The tag and the shared data are written after the ribbon's own properties, through
            // the other GetObjectData overload.
            this.SerializeTag(info);
            
            this.GetObjectData(info, context);
        }

        #region IKeyTipContainer Members

        void IKeyTipContainer.Deactivate()
        {
            // No expected action for the Ribbon object.
            // Method is required by IKeyTipContainer interface.
        }

        /// <summary>
        /// Builds the key tip providers in this order: visible tabs, then the application menu,
        /// toolbars, quick access tools and tab item toolbar tools. Hidden items are left out.
        /// </summary>
        IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders()
        {
            List<IKeyTipProvider> keyTipProviderList = new List<IKeyTipProvider>();

            if (null != this.tabs)
            {
                foreach (RibbonTab tab in this.tabs)
                {
                    if (tab.VisibleResolved)
                        keyTipProviderList.Add(tab);
                }
            }

            if (this.IsApplicationMenuVisible)
                keyTipProviderList.Add(this.ApplicationMenu);

            foreach (UltraToolbar toolbar in this.ToolbarsManager.Toolbars)
            {
                if (toolbar.VisibleResolved)
                    keyTipProviderList.Add(toolbar);
            }

            // The field is checked before the property is used, so a ribbon with no quick access
            // toolbar adds nothing here.
            if (null != quickAccessToolbar && this.QuickAccessToolbar.VisibleResolved)
            {
                for (int i = 0; i < this.QuickAccessToolbar.Tools.Count; i++)
                {
                    ToolBase tool = this.QuickAccessToolbar.Tools[i];

                    if (tool.IsVisible(false))
                        keyTipProviderList.Add(tool);
                }

                // When tools have been bumped off the quick access toolbar, its quick customize
                // tool gets a key tip too, so the hidden tools stay reachable.
                if (this.QuickAccessToolbar.ToolsHaveBeenBumped)
                    keyTipProviderList.Add(this.QuickAccessToolbar.QuickCustomizeTool);
            }

            if (this.IsTabItemToolbarVisible)
            {
                // Each tool may yield several providers, so they are added as a flat range rather
                // than one per tool.
                foreach (ToolBase toolBase in this.TabItemToolbar.Tools)
                    keyTipProviderList.AddRange(toolBase.GetKeyTipProviders());
            }
            
            return keyTipProviderList.ToArray();   
        }

        /// <summary>
        /// False means this container always assigns its own key tips rather than reusing its
        /// parent's.
        /// </summary>
        bool IKeyTipContainer.ReuseParentKeyTips
        {
            get { return false; }
        }

        #endregion

        #region Method used by RibbonAccessibilityObject

        /// <summary>
        /// Gets the AccessibleOject for the RibbonCaptionArea.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Gets the Microsoft .NET Framework's AccessibleOject for the RibbonCaptionArea.
        /// </para>
        /// </remarks>
        [Browsable    ( false )]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleObject RibbonCaptionAreaAccessibilityObject
        {
            get
            {
                // Created only on the first get and then cached in the field, so every later get
                // returns the same instance. The args array tells CreateAccessibilityInstance
                // which part of the ribbon the object stands for.
                if (this.ribbonCaptionAreaAccessibilityObject == null)
                {
                    object[] args = { RibbonAccessibleObjectContext.CaptionArea, this };

                    this.ribbonCaptionAreaAccessibilityObject = this.ToolbarsManager.CreateAccessibilityInstance(args);
                }

                return this.ribbonCaptionAreaAccessibilityObject;
            }
        }

        /// <summary>
        /// Gets the AccessibleOject for the DisplayStyle == Minimize Caption button
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Gets the Microsoft .NET Framework's AccessibleOject for the RibbonCaption Minimize button.
        /// </para>
        /// </remarks>
        [Browsable    ( false )]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleObject RibbonCaptionMinimizeButtonAccessibilityObject
        {
            get
            {
                if (this.ribbonCaptionMinimizeButtonAccessibilityObject == null)
                {
                    // Caption buttons pass a third argument, the system command the button
                    // performs. The minimize, maximize and close getters differ only in that value
                    // and their cache field.
                    object[] args = { RibbonAccessibleObjectContext.CaptionButton, this, 0xF020 }; // SC_MINIMIZE

                    this.ribbonCaptionMinimizeButtonAccessibilityObject = this.ToolbarsManager.CreateAccessibilityInstance(args);
                }

                return this.ribbonCaptionMinimizeButtonAccessibilityObject;
            }
        }

        /// <summary>
        /// Gets the AccessibleOject for the DisplayStyle == Maximize Caption button
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Gets the Microsoft .NET Framework's AccessibleOject for theRibbonCaption Maximize button.
        /// </para>
        /// </remarks>
        [Browsable    ( false )]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleObject RibbonCaptionMaximizeButtonAccessibilityObject
        {
            get
            {
                if (this.ribbonCaptionMaximizeButtonAccessibilityObject == null)
                {
                    object[] args = { RibbonAccessibleObjectContext.CaptionButton, this, 0xF030 }; // SC_MAXIMIZE

                    this.ribbonCaptionMaximizeButtonAccessibilityObject = this.ToolbarsManager.CreateAccessibilityInstance(args);
                }

                return this.ribbonCaptionMaximizeButtonAccessibilityObject;
            }
        }

        /// <summary>
        /// Gets the AccessibleOject for the DisplayStyle == Close Caption button
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Gets the Microsoft .NET Framework's AccessibleOject for the RibbonCaption Close button.
        /// </para>
        /// </remarks>
        [Browsable    ( false )]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleObject RibbonCaptionCloseButtonAccessibilityObject
        {
            get
            {
                if (this.ribbonCaptionCloseButtonAccessibilityObject == null)
                {
                    object[] args = { RibbonAccessibleObjectContext.CaptionButton, this, 0xF060 }; // SC_CLOSE

                    this.ribbonCaptionCloseButtonAccessibilityObject = this.ToolbarsManager.CreateAccessibilityInstance(args);
                }

                return this.ribbonCaptionCloseButtonAccessibilityObject;
            }
        }

        /// <summary>
        /// Gets the AccessibleOject for the RibbonTabItemArea.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Gets the Microsoft .NET Framework's AccessibleOject for the RibbonTabItemArea.
        /// </para>
        /// </remarks>
        [Browsable    ( false )]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleObject RibbonTabItemAreaAccessibilityObject
        {
            get
            {
                if (this.ribbonTabItemAreaAccessibilityObject == null)
                {
                    // Area objects pass only the context and the ribbon.
                    object[] args = { RibbonAccessibleObjectContext.TabItemArea, this  };

                    this.ribbonTabItemAreaAccessibilityObject = this.ToolbarsManager.CreateAccessibilityInstance(args);
                }

                return this.ribbonTabItemAreaAccessibilityObject;
            }
        }

        /// <summary>
        /// Gets the AccessibleOject for the RibbonGroupArea.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Gets the Microsoft .NET Framework's AccessibleOject for the RibbonGroupArea.
        /// </para>
        /// </remarks>
        [Browsable    ( false )]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleObject RibbonGroupAreaAccessibilityObject
        {
            get
            {
                if (this.ribbonGroupAreaAccessibilityObject == null)
                {
                    object[] args = { RibbonAccessibleObjectContext.GroupArea, this  };

                    this.ribbonGroupAreaAccessibilityObject = this.ToolbarsManager.CreateAccessibilityInstance(args);
                }

                return this.ribbonGroupAreaAccessibilityObject;
            }
        }

        /// <summary>
        /// Gets the AccessibleOject for the RibbonTabPagerButtonLeft.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Gets the Microsoft .NET Framework's AccessibleOject for the RibbonTabPagerButtonLeft.
        /// </para>
        /// </remarks>
        [Browsable    ( false )]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleObject RibbonTabPagerButtonLeftAccessibilityObject
        {
            get
            {
                if (this.ribbonTabPagerButtonLeftAccessibilityObject == null)
                {
                    // Pager buttons pass the scroll direction as the third argument. Left and
                    // right each get their own cached object.
                    object[] args = { RibbonAccessibleObjectContext.TabItemAreaPagerButton, this, System.Windows.Forms.ScrollButton.Left };

                    this.ribbonTabPagerButtonLeftAccessibilityObject = this.ToolbarsManager.CreateAccessibilityInstance(args);
                }

                return this.ribbonTabPagerButtonLeftAccessibilityObject;
            }
        }

        /// <summary>
        /// Gets the AccessibleOject for the RibbonTabPagerButtonRight.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Gets the Microsoft .NET Framework's AccessibleOject for the RibbonTabPagerButtonRight.
        /// </para>
        /// </remarks>
        [Browsable    ( false )]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleObject RibbonTabPagerButtonRightAccessibilityObject
        {
            get
            {
                if (this.ribbonTabPagerButtonRightAccessibilityObject == null)
                {
                    object[] args = { RibbonAccessibleObjectContext.TabItemAreaPagerButton, this, System.Windows.Forms.ScrollButton.Right };

                    this.ribbonTabPagerButtonRightAccessibilityObject = this.ToolbarsManager.CreateAccessibilityInstance(args);
                }

                return this.ribbonTabPagerButtonRightAccessibilityObject;
            }
        }

        /// <summary>
        /// Gets the AccessibleOject for the RibbonGroupAreaPagerButtonLeft.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Gets the Microsoft .NET Framework's AccessibleOject for the RibbonGroupAreaPagerButtonLeft.
        /// </para>
        /// </remarks>
        [Browsable    ( false )]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleObject RibbonGroupAreaPagerButtonLeftAccessibilityObject
        {
            get
            {
                if (this.ribbonGroupAreaPagerButtonLeftAccessibilityObject == null)
                {
                    object[] args = { RibbonAccessibleObjectContext.GroupAreaPagerButton, this, System.Windows.Forms.ScrollButton.Left };

                    this.ribbonGroupAreaPagerButtonLeftAccessibilityObject = this.ToolbarsManager.CreateAccessibilityInstance(args);
                }

                return this.ribbonGroupAreaPagerButtonLeftAccessibilityObject;
            }
        }

        /// <summary>
        /// Gets the AccessibleOject for the RibbonGroupAreaPagerButtonRight.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Gets the Microsoft .NET Framework's AccessibleOject for the RibbonGroupAreaPagerButtonRight.
        /// </para>
        /// </remarks>
        [Browsable    ( false )]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleObject RibbonGroupAreaPagerButtonRightAccessibilityObject
        {
            get
            {
                if (this.ribbonGroupAreaPagerButtonRightAccessibilityObject == null)
                {
                    object[] args = { RibbonAccessibleObjectContext.GroupAreaPagerButton, this, System.Windows.Forms.ScrollButton.Right };

                    this.ribbonGroupAreaPagerButtonRightAccessibilityObject = this.ToolbarsManager.CreateAccessibilityInstance(args);
                }

                return this.ribbonGroupAreaPagerButtonRightAccessibilityObject;
            }
        }

        /// <summary>
        /// Gets the AccessibleObject associated with the specified navdir and AccessibleChildItem.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This method is used to override the native Navigate method of the Microsoft .NET Framework's AccessibleObject.
        /// Uses the same code path as the Navigate code for the Toolbar.
        /// </para>
        /// </remarks>
        [EditorBrowsable( EditorBrowsableState.Advanced )]        
        internal AccessibleObject Navigate(RibbonAccessibleChildItem ribbonAccessibleChildItem, AccessibleNavigation navdir)
        {
            // The navigation for the Toolbar is handled in the ToolbarAccessibilityObject.
            // Use the same logic to change the RibbonAccessibleChildId.

            int newId = (int)ribbonAccessibleChildItem;

            // Next and Previous shift the child index by one. For example, item 2 with Next gives
            // 3 and with Previous gives 1. Every directional and first/last-child request returns
            // null at once.
            switch (navdir)
            {
                case AccessibleNavigation.Next:
                    ++newId;
                    break;

                case AccessibleNavigation.Previous:
                    --newId;
                    break;

                //The below navigation is not done for the Toolbar - no need to add it.
                case AccessibleNavigation.Up:
                case AccessibleNavigation.Down:
                case AccessibleNavigation.Left:
                case AccessibleNavigation.Right:
                    return null;

                //The below navigation is not done for the Toolbar - no need to add it.
                case AccessibleNavigation.FirstChild:
                case AccessibleNavigation.LastChild:
                    return null;
            }

            // The shifted index must fall within the ribbon's accessible children. With 3
            // children, maxId is 2, so Next from 2 gives 3 and returns null.
            int maxId = this.AccessibilityObject.GetChildCount() - 1;

            if (newId < 0 || newId > maxId)
                return null;

            return this.AccessibilityObject.GetChild(newId);
        }

        #endregion

        #region Method used by CaptionAreaUIElement

        internal GdiDrawStringFlags GetGdiDrawStringFlagsForCaption( GdiDrawStringFlags baseFlags )
        {
            // Flags are changed only when the manager has a glass area and the dock container is a
            // Form. Otherwise baseFlags comes back unchanged.
            if ( this.ToolbarsManager != null && this.ToolbarsManager.HasGlassArea )
            {
                Form form = this.ToolbarsManager.DockWithinContainer as Form;

                if ( null != form )
                {
                    bool setNoPrefix = true;

                    // on Windows 7 and later the flag is always set; on earlier versions
                    // it is only set when the form is not maximized.
                    //
                    if ( Environment.OSVersion.Version.Major < 6 || ( Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor < 1 ) )
                        setNoPrefix = form.WindowState != FormWindowState.Maximized;

                    if ( setNoPrefix )
                        baseFlags |= GdiDrawStringFlags.NoPrefix;
                }
            }

            return baseFlags;
        }

        #endregion

        #region Nested type: RibbonTabManager

        private partial class RibbonTabManager : TabManager
        {
            /// <summary>
            /// Returned by MaximumSizeToFitAdjustment below.
            /// </summary>
            internal const int MaxSizeToFitAdjustment = 18;
            private Ribbon ribbon;

            /// <summary>
            /// Wraps the ribbon's own tab provider and keeps the ribbon for the style, selection
            /// and minimize state that the overrides read.
            /// </summary>
            internal RibbonTabManager(Ribbon ribbon) 
                : base(ribbon.TabProvider)
            {
                this.ribbon = ribbon;
            }

            #region TabManager Overrides

            protected override bool AfterMouseDownTab(UIElement element, ITabItem tab, MouseEventArgs e)
            {
                // The base runs, but true is returned whatever the base reports.
                base.AfterMouseDownTab(element, tab, e);

                return true;
            }

            protected override Infragistics.Win.UltraWinTabs.TabGroupUIElement CreateNewTabAreaElement(UIElement parentElement)
            {
                // The tab area is the ribbon-specific element, built for this ribbon.
                return new RibbonTabItemAreaUIElement
                                            ( 
                                                parentElement,
                                                this.ribbon
                                            );
            }

            protected override void DoubleClickTab(UIElement element, ITabItem tab)
            {
                // At design time a double-click leaves IsMinimized as it is. Otherwise each
                // double-click toggles it, and the base handling runs in both cases.
                if (!ribbon.ToolbarsManager.IsDesignMode)
                    ribbon.IsMinimized = !ribbon.IsMinimized;

                base.DoubleClickTab(element, tab);
            }

            protected override bool DrawTabBorders(ITabItem tab, ref UIElementDrawParams drawParams)
            {
                // A selected tab under Office 2007 reports its borders as already drawn, so no
                // flat border is added. Every other tab falls back to the base.
                bool selected = (TabState.Selected & TabProvider.GetTabItemState(tab)) != 0;

                // if it's selected and we're office 2007 return true to indicate that we've drawn the borders, to avoid drawing flat borders
                //
                if ( selected && ribbon.ToolbarsManager.StyleResolved == ToolbarStyle.Office2007 )
                    return true;
                else
                    return base.DrawTabBorders( tab, ref drawParams );
            }

            protected override object GetGroupId(ITabItem tabItem)
            {
                // For a ribbon tab, the group id is its contextual tab group, which may be null
                // for an ordinary tab. Only items that are not ribbon tabs use the base id.
                RibbonTab ribbonTab = tabItem as RibbonTab;
                if (ribbonTab != null)
                    return ribbonTab.ContextualTabGroup;

                return base.GetGroupId(tabItem);
            }

            protected override int GetGroupPreferredExtent(object groupId)
            {
                ContextualTabGroup ctg = groupId as ContextualTabGroup;

                // A contextual group reports the width it calculates for itself. Any other id uses
                // the base extent.
                if (ctg != null)
                    return ctg.CalculatePreferredWidth();

                return base.GetGroupPreferredExtent(groupId);
            }

            protected override UIElement GetTabItemUIElement(ITabItem tab, UIElement parentElement, 
                UIElement previousElement, TabState state)
            {
                RibbonTab ct = tab as RibbonTab;

                // The previous element is reused when it is a RibbonTabItemUIElement. Otherwise a
                // new one is built for this tab.
                RibbonTabItemUIElement tabElement = previousElement as RibbonTabItemUIElement;
                if (tabElement == null)
                    tabElement = new RibbonTabItemUIElement(parentElement, ct);

                return tabElement;
            }

            protected override System.Type GetTabItemUIElementType(ITabItem tab)
            {
                return typeof(RibbonTabItemUIElement);
            }

            protected override bool IsPriorityTab(ITabItem tab)
            {
                RibbonTab ribbonTab = tab as RibbonTab;
                // Tabs in a contextual tab group count as priority tabs. Ordinary ribbon tabs and
                // non-ribbon items do not.
                return ribbonTab != null && ribbonTab.ContextualTabGroup != null;
            }

            protected override int MaximumSizeToFitAdjustment 
            { 
                get { return MaxSizeToFitAdjustment; } 
            }

            protected override void MouseLeaveTab(ITabItem tab)
            {
                base.MouseLeaveTab(tab);

                // When transitions are on, leaving a tab starts the hot-track-back transition. A
                // tab with no UI element is skipped by the null-conditional call.
                if (ribbon.AreTransitionsEnabled)
                {
                    UIElement tabUIElement = this.GetUIElement(tab);
                    tabUIElement?.InitiateTransition(UltraToolbarsManager.DefaultTransitionSettings, UIElementTransitionType.HotTrackBack);
                }
            }

            protected override void ResolveTabLineAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
            {
                // Only the Scenic style with a border colour request is handled here. Clearing the
                // flag from requestedProps marks the colour as resolved, so the base call below
                // does not replace it.
                if (this.ribbon.Style == RibbonStyle.Scenic &&
                    0 != (requestedProps & AppearancePropFlags.BorderColor))
                {
                    // In high contrast the tab line border is transparent.
                    if (Utilities.IsHighContrast)
                    {
                        appearanceData.BorderColor = Color.Transparent;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }
                    else
                    {
                        RibbonTab selectedTab = this.ribbon.SelectedTab;
                        ContextualTabGroup ctg = selectedTab != null ? selectedTab.ContextualTabGroup : null;
                        // If the selected tab has no contextual group, the flag stays set and the
                        // base resolves the colour.
                        if (ctg != null)
                        {
                            appearanceData.BorderColor = ctg.GetScenicTabPageBorderColor();
                            requestedProps &= ~AppearancePropFlags.BorderColor;
                        }
                    }
                }

                base.ResolveTabLineAppearance ( ref appearanceData, ref requestedProps );
            }

            protected override void ShouldDrawGlow (Infragistics.Win.UltraWinTabs.ITabItem tab, out bool shouldDraw,
                out Color glowColor, out GlowOrientation glowOrientation, out int circleExtentPercentage,
                out int firstFalloff, out int secondFalloff, out bool drawAmbientGlow)
            {
                // The Office 2007 glow is used only for a hot-tracked tab that is hot but neither
                // active nor selected. Every other case goes to the base at the end.
                if (this.ribbon.ToolbarsManager.StyleResolved == ToolbarStyle.Office2007 &&
                    tab.HotTrack &&
                    (TabState.Hot & TabProvider.GetTabItemState(tab)) != 0 &&
                    (TabState.Active & TabProvider.GetTabItemState(tab)) == 0 &&
                    (TabState.Selected & TabProvider.GetTabItemState(tab)) == 0)
                {
                    shouldDraw = true;
                    glowColor = Office2007ColorTable.Colors.TabNonSelectedHotTrackedGlowColor;
                    RibbonTab ribbonTab = tab as RibbonTab;
                    bool pressed = ((TabState.Active & this.TabProvider.GetTabItemState(tab)) != 0);
                    drawAmbientGlow = false;

                    // The custom glow also requires the default hot-track appearance and no high
                    // contrast. Otherwise the base values overwrite the outputs already set above.
                    if (ribbonTab.IsDefaultNonSelectedHotTrackedAppearance &&
                        !Utilities.IsHighContrast)
                    {
                        bool isContextualTab = false;

                        if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
                        {
                            if (ribbonTab != null && ribbonTab.ContextualTabGroup != null)
                                isContextualTab = true;
                        }

                        // Blue, or a contextual tab under Silver, takes the tighter glow: 40%
                        // circle with falloffs 5 and 100. Any other scheme gets 80% with falloffs
                        // 50 and 90.
                        if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue ||
                            isContextualTab)
                        {
                            // A contextual tab gets no glow at all. Every out value is set before
                            // the early return, since the method must assign them all.
                            if (ribbonTab != null && ribbonTab.ContextualTabGroup != null)
                            {
                                // if we have a look, we don't want to draw a hot tracked glow
                                shouldDraw = false;
                                glowColor = Color.Empty;
                                glowOrientation = GlowOrientation.Bottom;
                                circleExtentPercentage = 0;
                                firstFalloff = 0;
                                secondFalloff = 0;
                                return;
                            }

                            drawAmbientGlow = false;
                            circleExtentPercentage = 40;
                            firstFalloff = 5;
                            secondFalloff = 100;

                            // The ambient glow is turned on only for the Blue scheme.
                            if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue &&
                                pressed == false)
                                drawAmbientGlow = true;
                        }
                        else
                        {
                            circleExtentPercentage = 80;
                            firstFalloff = 50;
                            secondFalloff = 90;
                        }

                        // Black, or Silver on a non-contextual tab, places the glow on the same
                        // side the tabs face. Other schemes use the opposite side. For example,
                        // TopLeft tabs glow on Top under Black and on Bottom under Blue.
                        switch ( this.TabOrientationResolved )
                        {
                            case TabOrientation.BottomLeft:
                            case TabOrientation.BottomRight:

                                if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black ||
                                    (!isContextualTab && Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver))
                                    glowOrientation = GlowOrientation.Bottom;
                                else
                                    glowOrientation = GlowOrientation.Top;

                                break;

                            case TabOrientation.LeftTop:
                            case TabOrientation.LeftBottom:

                                if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black ||
                                    (!isContextualTab && Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver))
                                    glowOrientation = GlowOrientation.Left;
                                else
                                    glowOrientation = GlowOrientation.Right;

                                break;

                            case TabOrientation.RightTop:
                            case TabOrientation.RightBottom:

                                if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black ||
                                    (!isContextualTab && Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver))
                                    glowOrientation = GlowOrientation.Right;
                                else
                                    glowOrientation = GlowOrientation.Left;

                                break;

                            case TabOrientation.TopLeft:
                            default:

                                if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black ||
                                    (!isContextualTab && Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver))
                                    glowOrientation = GlowOrientation.Top;
                                else
                                    glowOrientation = GlowOrientation.Bottom;

                                break;
                        }

                        // Returns here so the base does not overwrite the values chosen above.
                        return;
                    }
                }

                base.ShouldDrawGlow ( tab, out shouldDraw, out glowColor, out glowOrientation, out circleExtentPercentage,
                    out firstFalloff, out secondFalloff, out drawAmbientGlow);
            }

            protected override bool ShouldSuppressTabHighlightGlow(ITabItem tab)
            {
                // do NOT draw the HotTracked glow in ribbon for selected tabs,
                // nor for pressed tabs which belong to a 'ContextualTabGroup'.
                //

                RibbonTab ribbonTab = tab as RibbonTab;

                if ((ribbonTab != null
                     && ribbonTab.ContextualTabGroup != null &&
                     (this.GetTabItemState(tab) & TabState.Active) != 0
                    )
                    ||
                    (this.GetTabItemState(tab) & TabState.Selected) != 0
                    )
                    return true;

                // Tabs not covered by the rule above fall back to the base decision.
                return base.ShouldSuppressTabHighlightGlow(tab);
            }

            protected override bool ShowTabSeparators 
            { 
                get 
                {
                    // The Office 2007 ribbon tab style always shows separators. Other styles
                    // follow the base.
                    return this.TabProvider.Style == TabStyle.Office2007Ribbon || base.ShowTabSeparators;
                } 
            }

            protected override void TabClick(ITabItem tab)
            {
                // The base click is bracketed by these two split-monitor states: leaving before
                // the click and entering after it.
                ribbon.pendingDropDownSplitMonitorAction = SplitMonitorAction.LeavingContainer;

                // The popup state is captured before the base click so it can be compared
                // afterwards.
                bool wasPopupOpenOnSelectedTab = ribbon.IsTabPopupOpen && ribbon.SelectedTab == tab;

                base.TabClick(tab);

                if (ribbon.IsMinimized)
                {
                    // see if the tab has not changed, meaning same tab was selected, therefore drop the pdown
                    if (wasPopupOpenOnSelectedTab == (ribbon.IsTabPopupOpen && ribbon.SelectedTab == tab))
                        ribbon.DropDown();
                }

                ribbon.pendingDropDownSplitMonitorAction = SplitMonitorAction.EnteringContainer;
            }
            
            protected override Color TabItemSeparatorColor
            {
                // Separators use the light and dark ribbon separator colours from the Office 2007
                // colour table.
                get { return Office2007ColorTable.Colors.RibbonTabItemSeparatorLight; }
            }

            protected override Color TabItemSeparatorColor2
            {
                get { return Office2007ColorTable.Colors.RibbonTabItemSeparatorDark; }
            }

            protected override MenuStyle TabListContextMenuStyle
            {
                get 
                {
                    if (this.ribbon.ToolbarsManager != null)
                    {
                        // The tab list menu follows the manager's resolved toolbar style. Styles
                        // with no matching menu style, or no manager, use the base.
                        switch (this.ribbon.ToolbarsManager.StyleResolved)
                        {
                            case ToolbarStyle.Office2000:
                                return MenuStyle.Office2000;
                            case ToolbarStyle.Office2003:
                                return MenuStyle.Office2003;
                            case ToolbarStyle.Office2007:
                                return MenuStyle.Office2007;
                            case ToolbarStyle.OfficeXP:
                                return MenuStyle.OfficeXP;
                            case ToolbarStyle.VisualStudio2005:
                                return MenuStyle.VisualStudio2005;
                        }
                    }

                    return base.TabListContextMenuStyle; 
                }
            }

            protected override bool UsesTabGroups
            {
                // Always true, which goes with the group ids and group widths supplied by
                // GetGroupId and GetGroupPreferredExtent above.
                get { return true; }
            }
            #endregion //TabManager Overrides

            #region Properties

            /// <summary>
            /// Exposes the base class's protected border widths to the rest of the ribbon code.
            /// </summary>
            internal UIElementBorderWidths TabItemBorderWidths { get { return this.TabBorderWidths; } }

            #endregion //Properties
        }

        #endregion //Nested type: RibbonTabManager
    }
}
