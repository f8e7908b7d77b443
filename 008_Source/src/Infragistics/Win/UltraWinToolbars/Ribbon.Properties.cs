/*
 * Exposes the ribbon's public and internal properties and turns them into the state that layout,
 * rendering, accessibility and serialization use. Sub-objects such as the Quick Access Toolbar,
 * tab collection, tab settings and tab item toolbar are created on first access. At creation each
 * one subscribes to SubObjectPropChangeHandler, so its changes bubble up through the ribbon.
 * Appearances live in an AppearancesManager under fixed integer slots, and setters that change
 * layout mark RibbonMetrics dirty before calling NotifyPropChange. The "Resolved" and "Is…"
 * properties derive the effective visibility, glass, caption and tab-area state from the owning
 * UltraToolbarsManager and its container form. The file ends with hit-testing helpers, the
 * minimized-ribbon DropDown, and a ShouldSerialize that combines every non-default value.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Windows.Forms;
    
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win.Design;
    using Infragistics.Win.UltraWinTabs;
	using Infragistics.Win.AppStyling;

    using Infragistics.Win.UltraWinToolbars.Serialization;
	

    /// <summary>
    /// Represents a ribbon.
    /// </summary>
    public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer
    {
        /// <summary>
        /// Gets the <see cref="UltraWinToolbars.QuickAccessToolbar"/> instance that provides single click access to 
        /// frequently used tools.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>QuickAccessToolbar</b> can be placed above or below the <see cref="UltraWinToolbars.Ribbon"/> by
        /// setting the <see cref="UltraWinToolbars.QuickAccessToolbar.Location"/> property to a value of
        /// the <see cref="QuickAccessToolbarLocation"/> enumeration.</p>
        /// </remarks>
        /// <seealso cref="UltraWinToolbars.QuickAccessToolbar"/>
        /// <seealso cref="QuickAccessToolbarLocation"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_Ribbon_P_QuickAccessToolbar")]
        [LocalizedCategory("LC_Behavior")]
        public QuickAccessToolbar QuickAccessToolbar
        {
            get
            {
                // Created on first read, so reading this property always yields an instance.
                // HasQuickAccessToolbar, ShouldSerializeQuickAccessToolbar and
                // ResetQuickAccessToolbar test the field instead, so they avoid creating a toolbar
                // only to inspect it.
                if (this.quickAccessToolbar == null)
                {
                    this.quickAccessToolbar = new QuickAccessToolbar(this);
                    // The handler is attached once, at creation. Any later property change on the
                    // toolbar is routed through the ribbon's SubObjectPropChangeHandler for as
                    // long as this instance lives.
                    this.quickAccessToolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                return this.quickAccessToolbar;
            }
        }
        /// <summary>
        /// Reads the field rather than the property, so a false result never triggers the lazy
        /// creation above.
        /// </summary>
        internal bool HasQuickAccessToolbar { get { return (this.quickAccessToolbar != null);  } }
        /// <summary>
        /// Determines if the <see cref="QuickAccessToolbar"/> property needs to be serialized.
        /// </summary>
        public bool ShouldSerializeQuickAccessToolbar() { return this.quickAccessToolbar != null && this.quickAccessToolbar.ShouldSerialize(); }
        /// <summary>
        /// Resets the <see cref="QuickAccessToolbar"/> property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1726:UsePreferredTerms", MessageId = "Reset"),
        SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Reset", Justification = "Public Method on a component - OK")]
        public void ResetQuickAccessToolbar()
        {
            // When no toolbar was ever created there is nothing to reset. Otherwise the existing
            // instance resets itself in place, which keeps the event subscription made at
            // creation.
            if (this.quickAccessToolbar != null) { this.quickAccessToolbar.Reset(); }
        }

        /// <summary>
        /// Gets or sets the appearance for the tab area.
        /// </summary>
        /// <remarks>
        /// <p class="body">The system uses the appearance of type <see cref="TabAreaAppearance"/> for the tab area. 
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_Ribbon_P_TabAreaAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase TabAreaAppearance
        {
            // Slot 1 matches the TabArea entry of the AppearanceIds enum and the TabAreaAppearance
            // entry of AppearanceManagerPropIds. These literal indexes and both lists must stay in
            // the same order.
            get { return this.AppearanceManager.GetAppearance(1); }
            set { this.AppearanceManager.SetAppearance(1, value); }
        }
        /// <summary>
        /// Indicates if the TabAreaAppearance is not initialized.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasTabAreaAppearance { get { return this.AppearanceManager.HasAppearance(1); } }
        /// <summary>
        /// Returns true if we should serialize the TabAreaAppearance property.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeTabAreaAppearance()
        {
            // The serialization decision for slot 1 is left entirely to the appearances manager.
            // It creates the manager if it does not exist yet.
            return this.AppearanceManager.ShouldSerializeAppearance(1);
        }
        /// <summary>
        /// Resets this object's TabAreaAppearance to it's default state.
        /// </summary>
        public void ResetTabAreaAppearance()
        {
            this.AppearanceManager.ResetAppearance(1);
        }

        /// <summary>
        /// Gets or sets the tooltip text that appears when the user mouses over the KeyTip that displays on the main menu.
        /// </summary>
        /// <remarks>
        /// <p class="body">When this property is null, <see cref="ReservedKeyTipToolTipTextResolved"/> returns a default value.
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_Ribbon_P_ReservedKeyTipToolTipText")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(null), 
         Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public string ReservedKeyTipToolTipText
        {
            get { return this.reservedKeyTipToolTipText; }
            set
            {
                // String != compares contents, so assigning an equal string raises no
                // notification. An empty string counts as a set value, so the Resolved property
                // then returns it instead of the resource default.
                if (this.reservedKeyTipToolTipText != value)
                {
                    this.reservedKeyTipToolTipText = value;
                    this.NotifyPropChange(PropertyIds.ReservedKeyTipToolTipText);
                }
            }
        }
        /// <summary>
        /// Returns the value of the <see cref="ReservedKeyTipToolTipText"/>, or a default value from resources if the
        /// the <b>ReservedKeyTipToolTipText</b> is null.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ReservedKeyTipToolTipTextResolved
        {
            get
            {
                // Only null selects the default. The default is built by formatting a resource
                // string with the application name, so it follows the running application rather
                // than being stored.
                if (this.ReservedKeyTipToolTipText != null)
                    return this.ReservedKeyTipToolTipText;

                return string.Format(
                    SR.GetString("DefaultReservedKeyTipToolTipText"),
                    ToolbarsManagerUtilities.ApplicationName);
            }
        }

        /// <summary>
        /// Gets or sets the tooltip title of the tooltip that appears when user mouses over the key tip of the main menu button.
        /// </summary>
        [LocalizedDescription("LD_Ribbon_P_ReservedKeyTipToolTipTitle")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(null)]
        public string ReservedKeyTipToolTipTitle
        {
            get { return this.reservedKeyTipToolTipTitle; }
            set
            {
                if (this.reservedKeyTipToolTipTitle != value)
                {
                    this.reservedKeyTipToolTipTitle = value;
                    this.NotifyPropChange(PropertyIds.ReservedKeyTipToolTipTitle);
                }
            }
        }

        /// <summary>
        /// Returns the <see cref="ReservedKeyTipToolTipTitle"/> value or default resource if null.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ReservedKeyTipToolTipTitleResolved
        {
            get
            {
                // Same null-means-default rule as ReservedKeyTipToolTipTextResolved, using a
                // separate resource string for the title.
                if (this.ReservedKeyTipToolTipTitle != null)
                    return this.ReservedKeyTipToolTipTitle;

                return string.Format(
                    SR.GetString("DefaultReservedKeyTipToolTipTitle"),
                    ToolbarsManagerUtilities.ApplicationName);
            }
        }

        /// <summary>
        /// Gets or sets whether the Ribbon will reserve key tips for the MenuBar interface elements 
        /// when the menu bar is visible and merged.
        /// </summary>
        [LocalizedDescription("LD_Ribbon_P_ReserveMenuBarKeyTips")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(true)]
        public bool ReserveMenuBarKeyTips
        {
            get
            {
                return this.reserveMenuBarKeyTips;
            }
            set
            {
                // Notification is raised only on an actual change. No metrics are dirtied here,
                // unlike MinimizeButtonVisible, so this flag does not by itself trigger a caption
                // relayout.
                if (this.reserveMenuBarKeyTips != value)
                {
                    this.reserveMenuBarKeyTips = value;
                    this.NotifyPropChange(PropertyIds.ReserveMenuBarKeyTips);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the caption area of the ribbon shows the button that minimizes the form.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(true)]
        public bool MinimizeButtonVisible
        {
            get
            {
                return this.minimizeButtonVisible;
            }
            set
            {
                if (this.minimizeButtonVisible != value)
                {
                    this.minimizeButtonVisible = value;
                    // The caption area's buttons depend on this flag, so caption metrics are
                    // marked stale first. Any layout triggered by the notification on the next
                    // line then recomputes them.
                    this.Metrics.Dirty(RibbonMetricsFlags.RibbonCaptionChanged);
                    this.NotifyPropChange(PropertyIds.MinimizeButtonVisible);
                }
            }
        }

        /// <summary>
        /// Determines if the <see cref="MinimizeButtonVisible"/> property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeMinimizeButtonVisible()
        {
            // The default is true, so only a false value is persisted.
            return !this.minimizeButtonVisible;
        }

        /// <summary>
        /// Resets the <see cref="MinimizeButtonVisible"/> property.
        /// </summary>
        public void ResetMinimizeButtonVisible()
        {
            // Goes through the property setter, so a reset dirties metrics and notifies exactly
            // like a user change. When the value is already true it does nothing.
            this.MinimizeButtonVisible = true;
        }

        /// <summary>
        /// Gets or sets the appearance for the Ribbon area.
        /// </summary>
        /// <remarks>
        /// <p class="body">The system uses the appearance of type <see cref="RibbonAreaAppearance"/> for the ribbon area. 
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_Ribbon_P_RibbonAreaAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase RibbonAreaAppearance
        {
            // Slot 0 matches RibbonArea in AppearanceIds and RibbonAreaAppearance in
            // AppearanceManagerPropIds.
            get { return this.AppearanceManager.GetAppearance(0); }
            set { this.AppearanceManager.SetAppearance(0, value); }
        }
        /// <summary>
        /// Indicates if the RibbonAreaAppearance is not initialized.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasRibbonAreaAppearance { get { return this.AppearanceManager.HasAppearance(0); } }
        /// <summary>
        /// Returns true if we should serialize the RibbonAreaAppearance property.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeRibbonAreaAppearance()
        {
            return this.AppearanceManager.ShouldSerializeAppearance(0);
        }
        /// <summary>
        /// Resets this object's RibbonAreaAppearance to it's default state.
        /// </summary>
        public void ResetRibbonAreaAppearance()
        {
            this.AppearanceManager.ResetAppearance(0);
        }

        /// <summary>
        /// Gets or sets the ribbon's currently selected tab.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// <seealso cref="RibbonTab.Index"/>
        /// </p>
        /// </remarks>
        /// <value>A <see cref="RibbonTab"/> instance that represents the ribbon's currently active tab, or null if no tabs are visible.</value>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonTab SelectedTab
        {
            get
            {
                return this.selectedTab;
            }
            set
            {
                // A tab owned by another ribbon is rejected. Null is allowed and clears the
                // selection.
                if (value != null && value.Ribbon != this)
                    throw new ArgumentException(SR.GetString("RibbonTab_TabMemberOfDifferentRibbon"));

                // Reassigning the current tab is a no-op. Any real change is handed to
                // SetSelectedTab, which does the work.
                if (value != this.SelectedTab)
                    this.SetSelectedTab(value, false);
            }
        }

        /// <summary>
        /// Returns a collection of <see cref="RibbonTab"/> instances.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_Ribbon_P_Tabs")]
        [LocalizedCategory("LC_Behavior")]
        public RibbonTabCollection Tabs
        {
            get
            {
                // Lazily created, like QuickAccessToolbar. ShouldSerializeTabs checks the field
                // and Count, so an empty collection is not serialized.
                if (this.tabs == null)
                {
                    this.tabs = new RibbonTabCollection(this);
                    this.tabs.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                return this.tabs;
            }
        }
        /// <summary>
        /// Determines if the <see cref="Tabs"/> property needs to be serialized.
        /// </summary>
        public bool ShouldSerializeTabs() { return this.tabs != null && this.tabs.Count > 0; }
        /// <summary>
        /// Resets the layout so that there are no <see cref="RibbonTab"/> instances in the <see cref="Tabs"/> collection.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1726:UsePreferredTerms", MessageId = "Reset"),
        SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Reset", Justification = "Public method on a component - OK")]
        public void ResetTabs()
        {
            // At design time with inherited tabs, only the tabs added locally are removed. The
            // loop runs from the end so RemoveAt does not shift indexes that are still to be
            // visited. Example: [A inherited, B, C inherited] gives i=2 keep, i=1 remove B, i=0
            // keep, leaving [A, C].
            if (this.IsDesignMode && this.hasInheritedTabs)
            {
                for (int i = this.tabs.Count - 1; i >= 0; i--)
                {
                    if (!this.tabs[i].Inherited)
                        this.tabs.RemoveAt(i);
                }

                // Returning here keeps the Clear below from also removing the inherited tabs.
                return;
            }

            // A null field means the collection was never created, so there is nothing to clear
            // and none is allocated.
            if (this.tabs != null)
                this.tabs.Clear();
        }

        /// <summary>
        /// Gets the <see cref="RibbonTabSettings"/> instance that represents the settings that are applied to the tabs in the 
        /// <see cref="Tabs"/> collection.
        /// </summary>
        /// <remarks>
        /// <p class="body">When properties such as enablement, caption, etc. are set for the <see cref="RibbonTab"/> objects in the
        /// <b>Tabs</b> collection, the <b>RibbonTab</b> assumes the value of the corresponding property of type <see cref="RibbonTabSettings"/>,
        /// <b>RibbonTab.SettingsResolved</b> and returns that value.  If settings are set for the <b>RibbonTab.Settings</b>, these
        /// take priority over the <b>TabSettings</b>settings
        /// </p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_Ribbon_P_TabSettings")]
        [LocalizedCategory("LC_Behavior")]
        public RibbonTabSettings TabSettings
        {
            get
            {
                // Lazily created and subscribed once, like the other sub-objects. HasTabSettings
                // and ResetTabSettings test the field so they do not allocate.
                if (this.tabSettings == null)
                {
                    this.tabSettings = new RibbonTabSettings(this);
                    this.tabSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                return this.tabSettings;
            }
        }
        /// <summary>
        /// Indicates if any settings have been made for this object
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool HasTabSettings { get { return this.tabSettings != null; } }
        /// <summary>
        /// Determines if the <see cref="TabSettings"/> property needs to be serialized.
        /// </summary>
        public bool ShouldSerializeTabSettings() { return this.tabSettings != null && this.tabSettings.ShouldSerialize(); }
        /// <summary>
        /// Resets the <see cref="TabSettings"/> property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1726:UsePreferredTerms", MessageId = "Reset"),
        SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Reset", Justification = "Public method on a component - OK")]
        public void ResetTabSettings() { if (this.tabSettings != null) { this.tabSettings.Reset(); } }

        /// <summary>
        /// Returns the <see cref="UltraToolbarsManager"/> in which the  <see cref="Ribbon"/> is displayed.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraToolbarsManager ToolbarsManager
        {
            // Returns the field only. It stays null until the ribbon is attached to a manager, and
            // many members below check for that.
            get { return this.toolbarsManager; }
        }

        /// <summary>
        /// Gets or sets if the Ribbon is visible.
        /// </summary>
        [DefaultValue(false)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_Ribbon_P_Visible")]
        public bool Visible
        {
            get { return this.visible; }
            set
            {
                // Every check below runs only on a real change. Once the manager has an MDI parent
                // manager or has merged, both showing and hiding the ribbon throw.
                if (value != this.visible)
                {
                    // Ribbons do not currently support merging.
                    if (this.toolbarsManager != null)
                    {
                        if (this.toolbarsManager.HasMdiParentManagerBeenSet ||
                            this.toolbarsManager.HasBeenMergedAtLeastOnce)
                        {
                            throw new InvalidOperationException(SR.GetString("RibbonNotSupportedWhenMerging"));
                        }
                    }

                    // With Office2007UICompatibility the ribbon can only be shown on a Form. At
                    // run time that form must also be top level, while at design time a
                    // non-top-level form is accepted.
                    if (value == true &&
                        this.toolbarsManager != null &&
                        this.toolbarsManager.Office2007UICompatibility &&
                        this.toolbarsManager.DockWithinContainer != null)
                    {
                        Form form = this.toolbarsManager.DockWithinContainer as Form;
                        if (form == null || (!this.IsDesignMode && form.TopLevel == false))
                        {
                            throw new InvalidOperationException(SR.GetString("RibbonCannotBeShownInContainer"));
                        }
                    }

                    // The view-style check is skipped while the manager is initializing, so a
                    // deserialized true is stored either way. VisibleResolved still returns false
                    // later if SupportsOffice2007ViewStyle is false.
                    if (value == true && this.toolbarsManager != null && !this.toolbarsManager.Initializing)
                    {
                        if (!this.toolbarsManager.SupportsOffice2007ViewStyle)
                            throw new InvalidOperationException(SR.GetString("LE_Exception_2"));
                    }

                    // EnforceOffice2007Resolution is read before and after the visibility change.
                    // The comparison below raises OnEnforceOffice2007ResolutionChanged only when
                    // toggling the ribbon changed that value.
                    bool originalEnforceOffice2007Setting = this.toolbarsManager != null ? this.toolbarsManager.EnforceOffice2007Resolution : false;

                    // Captured before the change because IsOnGlassArea requires VisibleResolved.
                    // After hiding, it would read false and the else branch could not detect that
                    // the container had been on glass.
                    bool tempIsOnGlassArea = this.IsOnGlassArea;

                    this.visible = value;

                    // RibbonVisibility is one bit, but many composite flags in RibbonMetricsFlags,
                    // such as RibbonHeight, include it, so dependent metrics are invalidated too.
                    this.Metrics.Dirty(RibbonMetricsFlags.RibbonVisibility);

                    bool newEnforceOffice2007Setting = this.toolbarsManager != null ? this.toolbarsManager.EnforceOffice2007Resolution : false;
                    // With no manager both values are false, so the dereference inside this branch
                    // is not reached.
                    if (newEnforceOffice2007Setting != originalEnforceOffice2007Setting)
                        this.toolbarsManager.OnEnforceOffice2007ResolutionChanged();

                    if (this.toolbarsManager != null)
                        this.toolbarsManager.OnRibbonVisibleChanged();

                    // When the ribbon is drawn on a custom glass area, the container's transparent
                    // region is rebuilt to match the new visibility.
                    if (this.toolbarsManager != null && this.toolbarsManager.IsGlassSupportedResolved &&
                        this.RibbonContainer != null &&
                        ToolbarsManagerUtilities.ShouldToolbarsManagerRenderCustomGlassArea(this.toolbarsManager.FormDisplayStyleResolved))
                    {
                        ((ISupportGlass)this.RibbonContainer).UpdateTransparentRegion();

                        // SetWindowPos with FrameChanged and the DoNotMove, DoNotSize,
                        // DoNotActivate and z-order flags only makes Windows recompute the
                        // non-client frame. The zero coordinates are ignored, and a form without a
                        // handle is skipped.
                        Form form = this.toolbarsManager.DockWithinContainer as Form;
                        if (form != null && form.IsHandleCreated)
                        {
                            // Force the form to recalc its non-client area when showing and hiding the ribbon
                            NativeWindowMethods.SetWindowPosApi(form.Handle, IntPtr.Zero, 0, 0, 0, 0,
                                (int)(SetWindowPosFlags.FrameChanged) |
                                (int)(SetWindowPosFlags.DoNotActivate) |
                                (int)(SetWindowPosFlags.DoNotChangeOwnerZOrder) |
                                (int)(SetWindowPosFlags.DoNotChangeZOrder) |
                                (int)(SetWindowPosFlags.DoNotMove) |
                                (int)(SetWindowPosFlags.DoNotSize)
                            );
                        }
                    }
                    else if (tempIsOnGlassArea)
                    {
                        // Reached when glass rendering no longer applies but the ribbon was on
                        // glass before the change, so the container's transparent region is
                        // cleared.
                        UltraToolbarsDockArea ribbonContainer = this.RibbonContainer;

                        if (ribbonContainer != null)
                        {
                            ribbonContainer.ResetTransparentRegion();
                        }
                    }

                    // Raised last, after metrics, manager callbacks and glass state are all
                    // updated.
                    this.NotifyPropChange(PropertyIds.Visible);
                }
            }
        }
        internal bool VisibleResolved
        {
            get
            {
                // Requires the stored flag, an attached manager and no MDI parent manager. Those
                // failing return false, whatever the other settings are.
                if (this.visible && this.toolbarsManager != null && !this.toolbarsManager.HasMdiParentManagerBeenSet)
                {
                    // The result starts as the manager's view-style support and can only be
                    // lowered further by the enforcement check below.
                    bool returnValue = this.toolbarsManager.SupportsOffice2007ViewStyle;

                    if (this.toolbarsManager.EnforceOffice2007Resolution)
                    {
                        Form form = this.toolbarsManager.DockWithinContainer as Form;
                        // With enforcement, the container must be a Form, and a non-top-level form
                        // only passes in design mode, judged by the manager or the form's site.
                        // Example: an MDI child form at run time has TopLevel false, so the result
                        // is false.
                        if (form == null ||
                            (!form.TopLevel &&
                            !this.toolbarsManager.IsDesignMode &&
                            (form.Site == null || !form.Site.DesignMode)))
                        {
                            returnValue = false;
                        }
                    }

                    return returnValue;
                }

                return false;
            }
        }

        private AppearancesManager AppearanceManager
        {
            get
            {
                // The manager is created once. The Appearances holder is reassigned on every
                // access so it follows the manager's current collection. Without a manager,
                // whatever holder was assigned before is kept.
                if (this.appearances == null)
                    this.CreateAppearancesManager();
                    
                // we need to set the appearances holder here because the manager does not
                // have any reference to us
                if (this.toolbarsManager != null)
                    this.appearances.Appearances = this.toolbarsManager.Appearances;

                return this.appearances;
            }
        }

        private static Enum[] AppearanceManagerPropIds
        {
            get 
            {
                // A new array on each call. Its order is the slot order used by the GetAppearance
                // and SetAppearance indexes above and by the AppearanceIds enum.
                return new Enum[] 
                {
                    PropertyIds.RibbonAreaAppearance,
                    PropertyIds.TabAreaAppearance,
                    PropertyIds.CaptionAreaAppearance,
                    PropertyIds.CaptionAreaActiveAppearance,
                };
            }
        }

        private bool Initializing
        {
            // A ribbon with no manager is treated as still initializing.
            get { return this.toolbarsManager == null || this.toolbarsManager.Initializing; }
        }
        
        private bool IsOnInactiveMdiChild
        {
            get
            {
                Form ownerForm = this.ToolbarsManager != null ? this.ToolbarsManager.DockWithinContainer as Form : null;

                // True only for an MDI child that has a parent and is not that parent's active
                // child. Non-MDI forms and non-form containers give false.
                return ownerForm != null && ownerForm.IsMdiChild &&
                    ownerForm.MdiParent != null && ownerForm.MdiParent.ActiveMdiChild != ownerForm;
            }
        }

        private bool NeedsTabLineIndent
        {
            // A tab line indent applies only while the ribbon is expanded.
            get { return this.IsMinimized == false; }
        }

        internal UltraToolbarsDockArea RibbonContainer
        {
            get
            {
                // Without a manager there is no dock area. Otherwise the ribbon lives in the top
                // dock area that the manager returns.
                if (this.toolbarsManager == null)
                    return null;

                return this.toolbarsManager.GetValidDockArea(DockedPosition.Top);
            }
        }

        private Size ContainingFormSize
        {
            get
            {
                Control container = this.toolbarsManager.DockWithinContainer;

                // With no container the size is int.MaxValue in both dimensions, so size
                // comparisons against it never fail for lack of room.
                if (container == null)
                    return new Size(int.MaxValue, int.MaxValue);

                return container.Size;
            }
        }

        internal bool AreTransitionsEnabled
        {
            // Bit test: transitions are on only when the manager's resolved TransitionAreas
            // include the RibbonTools flag.
            get { return this.toolbarsManager != null && (this.toolbarsManager.TransitionAreasResolved & TransitionAreas.RibbonTools) != (TransitionAreas)0; }
        }

        internal int CurrentGroupAreaScrollPosition
        {
            get
            {
                // With no selected tab the group area is treated as unscrolled.
                if (this.SelectedTab == null)
                    return 0;

                return this.SelectedTab.ScrollPosition;
            }
        }

        internal bool Customizing
        {
            get { return null != this.toolbarsManager && this.toolbarsManager.Customizing; }
        }

        internal RibbonTab DesignerAddTab
        {
            get 
            {
                // The designer "add tab" placeholder exists only in design mode, while
                // customizing, and when the customize dialog asks for ribbon add buttons.
                // Otherwise the result is null, but an instance already cached is kept.
                if (this.toolbarsManager != null && this.toolbarsManager.IsDesignMode && this.toolbarsManager.Customizing &&
                    this.toolbarsManager.CustomizeDialog.ShouldDisplayRibbonAddButtons)
                {
                    if (this.designerAddTab == null)
                    {
                        // Created once and cached. It is given an empty caption and is linked to
                        // Tabs through IKeyedSubObject.OnAddedToCollection, which is not a call to
                        // Tabs.Add.
                        this.designerAddTab = new RibbonTab("AddTab");
                        this.designerAddTab.Caption = string.Empty;
                        ((IKeyedSubObject)this.designerAddTab).OnAddedToCollection(this.Tabs);
                    }
                    return this.designerAddTab;
                }
                return null;
            }
        }

        internal bool DrawCaptionAsActive 
        {
            get { return this.toolbarsManager != null && this.toolbarsManager.DrawCaptionAsActive; }
        }

        internal bool DrawCaptionTextWithGlow
        {
            get
            {
                // No glow unless we are on the glass area
                if (this.IsOnGlassArea == false)
                    return false;

                Form theForm = ToolbarsManager != null ? ToolbarsManager.DockWithinContainer as Form : null;
                if (theForm == null)
                    return false;

                // On OS Windows 7 and higher, the glow text is always displayed
                Version osVersion = Environment.OSVersion.Version;
                // Windows 7 reports version 6.1. Examples: 6.0 gives false and falls through to
                // the maximized check, while 6.1 or 10.0 gives true.
                bool isWindows7OrLater = osVersion.Major > 6 || (osVersion.Major == 6 && osVersion.Minor >= 1);
                if (isWindows7OrLater)
                    return true;

                // Maximized forms do not glow
                return (theForm.WindowState != FormWindowState.Maximized);
            }
        }

        internal UIElementBorderStyle GroupButtonBorderStyleResolved
        {
            get
            {
                // The Scenic style always uses Rounded1 group buttons, whatever the group border
                // setting. Other styles use GroupBorderStyleResolved.
                if (this.ToolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon)
                    return UIElementBorderStyle.Rounded1;

                return this.GroupBorderStyleResolved;
            }
        }

        internal bool HasTabMenuAgent
        {
            get { return this.tabMenuAgent != null; }
        }

        /// <summary>
        /// Ribbon images come from the manager's small image list and small image size, and both
        /// dereference ToolbarsManager without a null check.
        /// </summary>
        internal ImageList ImageList
        {
            get { return this.ToolbarsManager.ImageListSmall; }
        }

        internal Size ImageSize
        {
            get { return this.ToolbarsManager.ImageSizeSmall; }
        }

        internal bool IsCaptionAreaVisible 
        { 
            get 
            {
                if (this.toolbarsManager == null)
                    return false;

                // Contextual tab groups, a Fluent application menu or a Quick Access Toolbar above
                // the ribbon force the caption area visible. This is tested before the tabbed-MDI
                // check, so it wins even there.
                if (this.VisibleResolved)
                {
                    if (this.ContextualTabGroups.Count > 0 ||
                        this.IsFluentApplicationMenuVisible ||
                        this.IsQatAboveRibbon)
                    {
                        return true;
                    }
                }

                // Otherwise a tabbed MDI child never shows a caption area.
                if (this.toolbarsManager.IsTabbedMdiChild)
                    return false;

                if (this.toolbarsManager.IsFormRounded)
                {
                    Form ownerForm = this.toolbarsManager.DockWithinContainer as Form;

                    // On a rounded form the caption area is shown unless the form is a maximized
                    // MDI child. A container that is not a Form counts as shown.
                    return ownerForm == null || !ownerForm.IsMdiChild || ownerForm.WindowState != FormWindowState.Maximized;
                    
                }

                return false;
            } 
        }

        internal bool IsDesignMode
        {
            get { return this.toolbarsManager != null && this.toolbarsManager.IsDesignMode; }
        }

        internal bool IsApplicationMenuVisible
        {
            get { return this.ApplicationMenu.VisibleResolved; }
        }

        internal bool IsFluentApplicationMenuVisible
        {
            // The application menu counts as Fluent or Scenic depending only on whether the
            // resolved style is ScenicRibbon. At most one of these two properties is true at a
            // time.
            get { return this.IsApplicationMenuVisible && this.toolbarsManager.StyleResolved != ToolbarStyle.ScenicRibbon; }
        }

        internal bool IsScenicApplicationMenuVisible
        {
            get { return this.IsApplicationMenuVisible && this.toolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon; }
        }

        internal bool IsOnGlassArea
        {
            get
            {
                // Requires glass support, custom glass rendering for the resolved form display
                // style, a visible ribbon and a container. The container must also report a
                // transparent region.
                if (this.toolbarsManager != null && this.toolbarsManager.IsGlassSupportedResolved &&
                    (ToolbarsManagerUtilities.ShouldToolbarsManagerRenderCustomGlassArea(this.toolbarsManager.FormDisplayStyleResolved)) &&
                    this.VisibleResolved &&
                    this.RibbonContainer != null)
                {
                    UltraToolbarsDockArea container = this.RibbonContainer;
                    if (container != null && ((ISupportGlass)container).HasTransparentRegion)
                        return true;
                }

                return false;
            }
        }

        internal bool IsTabAreaVisible 
        {
            // HideRibbonArea comes from the metrics, so this can be false even while the ribbon
            // itself is visible.
            get { return this.VisibleResolved && !this.Metrics.HideRibbonArea; }
        }

        internal bool IsTabItemToolbarVisible
        {
            get
            {
                if (!this.IsTabAreaVisible)
                    return false;

                // Tools or a new-tool placeholder make the toolbar visible. Reading TabItemToolbar
                // here creates it if needed.
                if (this.TabItemToolbar.Tools.Count > 0 || this.TabItemToolbar.Tools.NewToolPlaceHolder != null)
                    return true;

                Form container = this.toolbarsManager != null ? this.toolbarsManager.DockWithinContainer as Form : null;
                // With no tools, the toolbar still appears in an MDI container whose active child
                // is maximized. That matches TabItemAreaButtons, which then reports that child's
                // caption buttons.
                if (container != null && container.IsMdiContainer)
                {
                    Form activeChild = container.ActiveMdiChild;
                    return activeChild != null && 
                           activeChild.WindowState == FormWindowState.Maximized;
                }

                return false;
            }
        }

        internal bool IsTabPageVisibleInTabArea
        {
            // The tab page is shown in the tab area only when the ribbon is visible and expanded,
            // has at least one visible tab, and its ribbon area is not hidden by the metrics.
            get { return this.VisibleResolved && !this.IsMinimized && this.Tabs.VisibleTabsCount > 0 && !this.Metrics.HideRibbonArea; }
        }

        /// <summary>
        /// Tests the field, so asking whether a popup is open never creates the agent.
        /// </summary>
        internal bool IsTabPopupOpen { get { return this.tabMenuAgent != null && this.tabMenuAgent.IsOpen; } }

        internal bool IsQatAboveRibbon
        {
            // Reading QuickAccessToolbar creates it if needed. Both location checks also require
            // the toolbar's resolved visibility.
            get { return this.QuickAccessToolbar.VisibleResolved && this.QuickAccessToolbar.Location == QuickAccessToolbarLocation.AboveRibbon; }
        }

        internal bool IsQatBelowRibbon
        {
            get { return this.QuickAccessToolbar.VisibleResolved && this.QuickAccessToolbar.Location == QuickAccessToolbarLocation.BelowRibbon; }
        }

        internal bool IsTabPageInView 
        {
            // When minimized, a tab page is in view only while its popup is open. The accessible
            // objects in this class use this to choose where to find the page element.
            get { return this.VisibleResolved && (!this.IsMinimized || this.IsTabPopupOpen); }
        }

        internal RibbonItem ItemWithFocus
        {
            get { return this.itemWithFocus; }
        }

        internal KeyTipManager KeyTipManager
        {
            get
            {
                // Created with the manager present at first access, and kept after that.
                if (this.keyTipManager == null)
                    this.keyTipManager = new KeyTipManager(this, this.ToolbarsManager);

                return this.keyTipManager;
            }
        }

        internal bool HasKeyTipManager
        {
            get { return this.keyTipManager != null; }
        }

        internal RibbonMetrics Metrics 
        {
            get 
            {
                // Created once per ribbon. Setters elsewhere call Dirty on this instance with
                // RibbonMetricsFlags to invalidate cached sizes.
                if (this.metrics == null)
                    this.metrics = new RibbonMetrics(this);

                return this.metrics;
            }
        }

        internal MicrosoftColorTable MSColors 
        {
            get { return this.ToolbarsManager.MSColors; }
        }

        internal int RibbonContainerExtent
        {
            get
            {
                UltraToolbarsDockArea container = this.RibbonContainer;
                if (container == null)
                    return 0;

                // Uses the client area width of the top dock area, and gives 0 when there is no
                // container.
                return container.ClientAreaRect.Width;
            }
        }

        internal RibbonPagerAreaUIElement.ScrollPositionCallback ScrollPositionChangedCallback
        {
            get 
            {
                // Cached, so every caller gets the same delegate instance bound to
                // OnGroupAreaScrollPositionChanged.
                if (this.scrollPositionChangedCallback == null)
                {
                    this.scrollPositionChangedCallback = new RibbonPagerAreaUIElement.ScrollPositionCallback(this.OnGroupAreaScrollPositionChanged);
                }

                return this.scrollPositionChangedCallback;
            }
        }

        internal RibbonStyle Style
        {
            get
            {
                // Scenic only when the manager's resolved style is ScenicRibbon. Everything else,
                // including having no manager, gives Fluent.
                if (this.ToolbarsManager != null && this.ToolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon)
                    return RibbonStyle.Scenic;

                return RibbonStyle.Fluent;
            }
        }

        /// <summary>
        /// Gets the toolstrip area for the Ribbon.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_Ribbon_P_TabItemToolbar")]
        [LocalizedCategory("LC_Behavior")]
        public RibbonTabItemToolbar TabItemToolbar
        {
            get
            {
                // Lazily created and subscribed once. HasTabItemToolbar,
                // ShouldSerializeTabItemToolbar and ResetTabItemToolbar check the field so they do
                // not allocate.
                if (this.tabItemToolbar == null)
                {
                    this.tabItemToolbar = new RibbonTabItemToolbar(this);
                    this.tabItemToolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                return this.tabItemToolbar;
            }
        }
        internal bool HasTabItemToolbar { get { return (this.tabItemToolbar != null); } }
        /// <summary>
        /// Determines if the <see cref="TabItemToolbar"/> property needs to be serialized.
        /// </summary>
        public bool ShouldSerializeTabItemToolbar() { return this.tabItemToolbar != null && this.tabItemToolbar.ShouldSerialize(); }
        /// <summary>
        /// Resets the <see cref="TabItemToolbar"/> property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1726:UsePreferredTerms", MessageId = "Reset"),
        SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Reset", Justification = "Public method on a component - OK")]
        public void ResetTabItemToolbar() { if (this.tabItemToolbar != null) { this.tabItemToolbar.Reset(); } }

        internal FormCaptionButtons TabItemAreaButtons
        {
            get
            {
                Form containerForm = this.ToolbarsManager.DockWithinContainer as Form;

                FormCaptionButtons captionButtons = 0;

                // Buttons are reported only for a maximized active MDI child of an MDI container
                // form. In every other case the result is no flags (0).
                if (containerForm != null && containerForm.IsMdiContainer)
                {
                    Form activeMdiChild = containerForm.ActiveMdiChild;

                    if (activeMdiChild != null && activeMdiChild.WindowState == FormWindowState.Maximized)
                    {
                        if (activeMdiChild.ControlBox)
                            captionButtons |= FormCaptionButtons.Close;

                        // The child is already maximized, so its maximize box shows as a Restore
                        // button. Example: ControlBox true, MaximizeBox true, MinimizeBox false
                        // gives Close | Restore.
                        if (activeMdiChild.MaximizeBox)
                            captionButtons |= FormCaptionButtons.Restore;

                        if (activeMdiChild.MinimizeBox)
                            captionButtons |= FormCaptionButtons.Minimize;
                    }
                }

                return captionButtons;
            }
        }

        internal RibbonPagerAreaUIElement.ScrollPositionCallback TabItemAreaScrolledCallback
        {
            get 
            {
                if (this.tabItemAreaScrolledCallback == null)
                {
                    this.tabItemAreaScrolledCallback = new RibbonPagerAreaUIElement.ScrollPositionCallback(this.OnTabItemAreaScrollPositionChanged);
                }

                return this.tabItemAreaScrolledCallback;
            }
        }

        internal int TabItemElementHorizontalInsetLeft
        {
            get
            {
                int elementLeft;

                // A visible application menu button takes up the left inset. The Fluent button
                // uses a fixed static width, the Scenic button a width from the metrics, and with
                // no button the expanded inset is used.
                if (this.IsFluentApplicationMenuVisible)
                {
                    elementLeft = RibbonMetrics.ApplicationMenuButtonSize.Width;
                }
                else if (this.IsScenicApplicationMenuVisible)
                {
                    elementLeft = this.Metrics.ScenicApplicationMenuButtonWidth;
                }
                else
                {
                    elementLeft = this.Metrics.TabItemAreaHorizontalInsetExpanded;
                }

                return elementLeft;
            }
        }

        internal int TabItemElementHorizontalInsetRight
        {
            get
            {
                int retValue;
                // A visible tab item toolbar reserves its full width on the right. Otherwise the
                // same expanded inset is used as on the left.
                if (this.IsTabItemToolbarVisible)
                    retValue = this.Metrics.TabItemToolbarWidth;  
                else
                    retValue = this.Metrics.TabItemAreaHorizontalInsetExpanded;

                return retValue;
            }
        }

        internal Infragistics.Win.UltraWinTabs.TabManager TabManager
        {
            get
            {
                if (this.tabManager == null)
                {
                    this.tabManager = new RibbonTabManager(this);

                    // A minimized ribbon starts with no selected tab item in the tab manager, even
                    // if the ribbon has a selected tab.
                    if (this.selectedTab != null && !this.isMinimized)
                        this.tabManager.SelectedTabItem = this.selectedTab;

                    // The handlers are attached after the initial SelectedTabItem assignment, so
                    // that assignment is made before any ribbon handler is listening.
                    this.tabManager.SelectedTabItemChanging += this.OnSelectedTabItemChanging;
                    this.tabManager.SelectedTabItemChanged += this.OnSelectedTabItemChanged;
                    this.tabManager.TabScrolling += this.OnTabScrolling;
                    this.tabManager.TabScrolled += this.OnTabScrolled;
                    this.tabManager.TabItemMoving += this.OnTabItemMoving;
                }

                return this.tabManager;
            }
        }

        internal RibbonTabMenuAgent TabMenuAgent
        {
            get
            {
                // Created on first use. HasTabMenuAgent and IsTabPopupOpen test the field, so they
                // never create it.
                if (this.tabMenuAgent == null)
                    this.tabMenuAgent = new RibbonTabMenuAgent(this);

                return this.tabMenuAgent;
            }
        }

        internal ITabProvider TabProvider
        {
            get
            {
                // Created once and returned through the ITabProvider interface.
                if (this.tabProvider == null)
                    this.tabProvider = new RibbonTabProvider(this);

                return this.tabProvider;
            }
        }

        /// <summary>
        /// The <see cref="UIElement"/> for the Ribbon
        /// </summary>
        /// <remarks>
        /// <p class="body">The UIElement is the root object (<see cref="RibbonAreaUIElement"/>) in the UIElement heirarchy of this instance.</p>
        /// </remarks>
        internal UIElement UIElement
        {
            // The root element is found by GetRibbonElement by type on every read, not cached.
            get { return this.GetRibbonElement(typeof(RibbonAreaUIElement)); }
        }

        /// <summary>
        /// Returns the <see cref="UIRole"/> of this element
        /// </summary>
        internal UIRole UIRole { get { return StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.Ribbon); } }

        /// <summary>
        /// Drops down the ribbon if the ribbon is minimized.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// if the <b>Ribbon</b> is not visible or the RibbonTabs area is not minimized.
        /// </exception>
        public void DropDown()
        {
            // Dropping down is only valid for a visible ribbon that is minimized. Anything else
            // throws.
            if (this.IsMinimized == false || this.VisibleResolved == false)
                throw new InvalidOperationException("InvalidRibbonDropdownState");

            Control placementControl = this.RibbonContainer;

            // Without a top dock area there is nowhere to place the popup, so the call silently
            // does nothing.
            if (placementControl == null)
                return;

            UIElement mainElement = ((IUltraControlElement)placementControl).MainUIElement;
            // Child elements are verified first so the descendant searches below see an up-to-date
            // element tree.
            mainElement.VerifyChildElements();

            UIElement tabArea = mainElement.GetDescendant(typeof(RibbonTabAreaUIElement));
            UIElement groupAreaElement = tabArea == null ? null : tabArea.GetDescendant(typeof(RibbonPagerContentAreaUIElement));

            // If there is no selected tabpage, the group area element will be null, so just return without doing anything
            if (groupAreaElement == null)
                return;

            // Element rectangles are in the container's client coordinates and are converted to
            // screen coordinates for the popup.
            Rectangle screenRect = placementControl.RectangleToScreen(groupAreaElement.Rect);

            Rectangle tabAreaScreenRect = placementControl.RectangleToScreen(tabArea.Rect);
            // The placement point is shifted one pixel right and set one pixel above the tab
            // area's bottom edge.
            tabAreaScreenRect.X += 1;

            // Pass the second parameter so the menu is placed at the bottom left of the tab area.
            Point placementToolLocation = new Point(tabAreaScreenRect.X, tabAreaScreenRect.Bottom - 1);

            RibbonTabMenuAgent tabMenuPopupManager = this.TabMenuAgent;            
                
            // The tab area's children are dirtied just before the popup opens, so the tab area is
            // laid out again for the dropped-down state.
            tabArea.DirtyChildElements(true);
            // The stored pendingDropDownSplitMonitorAction is passed through to the agent, along
            // with the exclusion rectangle covering the group area.
            tabMenuPopupManager.DropDown(placementControl, placementToolLocation, screenRect, DropDownPosition.BelowExclusionRect, 
                                         false,
                                         true,
                                         false,                                         
                                         true,
                                         this.pendingDropDownSplitMonitorAction );
        }

        /// <summary>
        /// Returns a reference to the tab that is at the specified point
        /// </summary>
        /// <param name="point">A point in screen coordinates</param>
        public RibbonTab TabFromPoint(Point point)
        {
            RibbonTab retTab = null;

            Control control = this.RibbonContainer;
            IUltraControlElement ctellement = control as IUltraControlElement;

            // A hit is possible only when the container exists, has a handle and has a main
            // element. Otherwise the result is null.
            if (null != control && control.IsHandleCreated && null != ctellement.MainUIElement)
            {
                // The screen point is converted to the container's client coordinates before
                // element hit-testing.
                point = control.PointToClient(point);
                UIElement elementUnderMouse = ctellement.MainUIElement.ElementFromPoint(point);

                // Uses the ITabItem context of the element that was hit. Points over other areas,
                // or over tab items that are not RibbonTab, give null.
                if (null != elementUnderMouse)
                    retTab = elementUnderMouse.GetContext(typeof(ITabItem), true) as RibbonTab;
            }

            return retTab;
        }

        /// <summary>
        /// Returns a reference to the group that is at the specified point
        /// </summary>
        /// <param name="point">A point in screen coordinates</param>
        public RibbonGroup GroupFromPoint(Point point)
        {
            RibbonGroup retGroup = null;

            if (this.ToolbarsManager != null)
            {
                // The screen point is passed unchanged to the manager's hit-testing. Without a
                // manager the result is null.
                UIElement element = this.ToolbarsManager.UIElementFromPoint(point);

                if (null != element)
                {
                    // The group is taken from the nearest RibbonGroupUIElement ancestor of the
                    // element that was hit. Points outside any group give null.
                    RibbonGroupUIElement groupElement = element.GetAncestor(typeof(RibbonGroupUIElement)) as RibbonGroupUIElement;

                    if (groupElement != null)
                        retGroup = groupElement.Group;
                }
            }

            return retGroup;
        }
        
        #region Infrastructure

        /// <summary>
        /// Determines if this object needs to be serialized.
        /// </summary>
        /// <returns>true when this object needs to be serialized.</returns>
        public override bool ShouldSerialize()
        {
            // True as soon as any value differs from its default. The defaults are: caption null,
            // Default group border style, Visible false, both auto-collapse thresholds -1,
            // ReserveMenuBarKeyTips true, and the key tip tooltip strings null.
            return this.caption != null ||
                this.groupBorderStyle != UIElementBorderStyle.Default ||
                base.ShouldSerializeTag() ||
                this.ShouldSerializeApplicationMenu() ||
                this.ShouldSerializeContextualTabGroups() ||
                this.ShouldSerializeGroupSettings() ||
                this.ShouldSerializeIsMinimized() ||
                this.ShouldSerializeMinimizeButtonVisible() ||
                this.ShouldSerializeQuickAccessToolbar() ||
                this.ShouldSerializeTabs() ||
                this.visible ||
                this.ShouldSerializeTabSettings() ||
                this.AutoCollapseThresholdHorizontal != -1 ||
                this.AutoCollapseThresholdVertical != -1 || 
                (this.appearances != null && this.appearances.ShouldSerialize()) ||
                this.applicationMenuButtonImage != null ||
                this.reservedKeyTipToolTipText != null ||
                this.reservedKeyTipToolTipTitle != null ||
                this.reserveMenuBarKeyTips != true ||
                this.ShouldSerializeTabItemToolbar() ||
                this.captionInactive != null ||
                this.ShouldSerializeAccessibleDescription()
                ;
        }

        #endregion Infrastructure
    }
}
