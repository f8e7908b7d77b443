/*
 * Bundles the inputs an appearance resolution pass needs into one value type: the manager, the
 * settings of the tool's owner, the resolution order, two UI roles, drawing state flags, image
 * size and an opaque context. The constructor fixes all of these. The only mutable part is the
 * current phase, which starts at Initial and moves on only through SetPhase. ManagerSettings,
 * OwnerParentSettings and OwnerGrandparentSettings test the runtime type of the owner settings to
 * find related settings further up, and return null whenever no case applies.
 */
using System;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
    public abstract partial class ToolBase : Infragistics.Shared.KeyedSubObjectBase, IComparable, IKeyTipProvider, IProcessMnemonic
    {
        #region Nested Type: ResolveAppearancePhaseInfo

        /// <summary/>
        protected internal struct ResolveAppearancePhaseInfo
        {
            #region Member Variables

            // SSP 12/18/07 ExcelStyle Scrollbars Appearance
            // Added Manager and OwnerSettings fields.
            // 
            private AppearanceResolutionPhase phase;
            /// <summary>
            /// May be null. Each derived settings lookup below checks it first and returns null
            /// without it.
            /// </summary>
            private UltraToolbarsManager manager;
            /// <summary>
            /// Its runtime type drives the typed views MenuSettings, ToolbarSettings and
            /// ToolbarSettingsBase, and the choice made in ManagerSettings.
            /// </summary>
            private SettingsBase ownerSettings;

            private ResolutionOrderInfo resolutionOrder;
            private UIRole uiRole, ownerUIRole;
            
            // SSP 4/17/09 - NAS9.2 Controls in the Tools collection
            // Added editArea.
            // 
            private bool editArea;
            private bool drawAsActive, drawAsPressed;
            private bool largeImages;
            private object context;
            #endregion // Member Variables

            #region Constructor

            // SSP 12/18/07 ExcelStyle Scrollbars Appearance
            // Added Manager and OwnerSettings fields.
            // 
            internal ResolveAppearancePhaseInfo(UIRole uiRole,
                UIRole ownerUIRole,
                UltraToolbarsManager manager,
                SettingsBase ownerSettings,
                ResolutionOrderInfo resolutionOrder,
                // SSP 4/17/09 - NAS9.2 Controls in the Tools collection
                // Added editArea.
                // 
                bool editArea,
                bool drawAsActive,
                bool drawAsPressed,
                bool largeImages,
                object context)
            {
                // Every new instance starts at Initial, whatever the caller passes; the phase
                // changes only through SetPhase.
                this.phase = AppearanceResolutionPhase.Initial;
                this.manager = manager;
                this.ownerSettings = ownerSettings;
                this.resolutionOrder = resolutionOrder;
                // SSP 4/17/09 - NAS9.2 Controls in the Tools collection
                // Added editArea.
                // 
                this.editArea = editArea;
                this.drawAsActive = drawAsActive;
                this.drawAsPressed = drawAsPressed;
                this.largeImages = largeImages;
                this.uiRole = uiRole;
                this.ownerUIRole = ownerUIRole;
                this.context = context;
            }

            #endregion // Constructor

            #region Methods

            /// <summary>
            /// Because this is a struct, the change lands only on the instance it is called on.
            /// Calling it on a copy, such as a value returned from a property or passed by value,
            /// leaves the original at its old phase.
            /// </summary>
            internal void SetPhase(AppearanceResolutionPhase phase)
            {
                this.phase = phase;
            }

            #endregion // Methods

            #region Props

            #region Phase

            /// <summary/>
            public AppearanceResolutionPhase Phase
            {
                get { return this.phase; }
            }

            #endregion // Phase

            // SSP 12/18/07 ExcelStyle Scrollbars Appearance
            // Added Manager, MenuSettings, ToolbarSettings and OwnerSettings properties.
            // 
            #region Manager

            /// <summary/>
            public UltraToolbarsManager Manager
            {
                get { return this.manager; }
            }

            #endregion // Manager

            #region MenuSettings

            /// <summary/>
            public MenuSettings MenuSettings
            {
                // Null when the owner settings are null or of another type; the same holds for the
                // two casts below.
                get { return ownerSettings as MenuSettings; }
            }

            #endregion // MenuSettings

            #region ToolbarSettings

            /// <summary/>
            public ToolbarSettings ToolbarSettings
            {
                get { return ownerSettings as ToolbarSettings; }
            }

            internal ToolbarSettingsBase ToolbarSettingsBase
            {
                get { return ownerSettings as ToolbarSettingsBase; }
            }

            #endregion // ToolbarSettings

            #region OwnerSettings

            /// <summary/>
            public SettingsBase OwnerSettings
            {
                get { return this.ownerSettings; }
            }

            #endregion // OwnerSettings

            #region OwnerParentSettings

            /// <summary>
            /// Yields the tab's group settings when the owner settings belong to a ribbon group,
            /// and null in every other case, including when there is no manager.
            /// </summary>
            internal SettingsBase OwnerParentSettings
            {
                get
                {
                    // Currently RibbonGroupSettings is the only one that has RibbonTab as the 
                    // parent settings.
                    // 
                    if (null != this.Manager && this.ownerSettings is RibbonGroupSettings
                        && this.ownerSettings.Owner is RibbonGroup)
                    {
                        // The check above guarantees the owner is a RibbonGroup, so this cast
                        // cannot fail. Its Tab can still be null.
                        RibbonTab ribbonTab = ((RibbonGroup)this.ownerSettings.Owner).Tab;
                        // Reads GroupSettings only when HasGroupSettings is true; a tab without
                        // group settings yields null.
                        if (null != ribbonTab && ribbonTab.HasGroupSettings)
                            return ribbonTab.GroupSettings;
                    }

                    return null;
                }
            }

            #endregion // OwnerParentSettings

            #region OwnerGrandparentSettings

            /// <summary>
            /// Uses the same ribbon group test as OwnerParentSettings but goes one level higher, to
            /// the contextual tab group of the group's tab.
            /// </summary>
            internal SettingsBase OwnerGrandparentSettings
            {
                get
                {
                    // Currently RibbonGroupSettings is only one that has Contextual Tab Group 
                    // as the grandparent settings.
                    // 
                    if ( null != this.Manager && this.ownerSettings is RibbonGroupSettings 
                        && this.ownerSettings.Owner is RibbonGroup )
                    {
                        RibbonTab ribbonTab = ((RibbonGroup)this.ownerSettings.Owner).Tab;
                        // Each link in the chain, the tab and then its contextual tab group, is
                        // null-checked. Settings are returned only when that group reports
                        // HasGroupSettings, so a tab outside any contextual group gives null.
                        if ( null != ribbonTab && null != ribbonTab.ContextualTabGroup && ribbonTab.ContextualTabGroup.HasGroupSettings )
                            return ribbonTab.ContextualTabGroup.GroupSettings;
                    }

                    return null;
                }
            }

            #endregion // OwnerGrandparentSettings

            #region ManagerSettings

            /// <summary/>
            public SettingsBase ManagerSettings
            {
                get
                {
                    SettingsBase ms = null;
                    if (null != this.Manager)
                    {
                        // Maps the owner settings type to the manager-wide settings of the same
                        // family. For example, MiniToolbarSettings resolves to the manager's
                        // ToolbarSettings, ApplicationMenuAreaSettings to its MenuSettings, and
                        // RibbonGroupSettings to the ribbon's GroupSettings. Quick access, tab
                        // item, application menu footer, MDI main menu and navigation settings
                        // leave ms null, as does any type not listed. The first matching test
                        // wins, which matters only where one listed type derives from another.
                        if (this.ownerSettings is MenuSettings)
                            ms = this.Manager.MenuSettings;
                        else if (this.ownerSettings is ToolbarSettings)
                            ms = this.Manager.ToolbarSettings;
                        else if (this.ownerSettings is MiniToolbarSettings )
                            ms = this.Manager.ToolbarSettings;
                        else if (this.ownerSettings is RibbonGroupSettings)
                            ms = this.manager.Ribbon.GroupSettings;
                            // JAS 2005 v2 XSD Extensions
                        else if (this.ownerSettings is QuickAccessToolbarSettings)
                            ms = null;
                            // JAS 2005 v3 - XDS Extensions - Add Spacing Below Tabs
                        else if (this.ownerSettings is RibbonTabItemToolbarSettings)
                            ms = null;
                            // JAS v5.2 Application Menus (Office2007 Beta2)
                        else if (this.ownerSettings is ApplicationMenuAreaSettings)
                            ms = manager.MenuSettings;
                            // JAS v5.2 Application Menus (Office2007 Beta2)
                        else if (this.ownerSettings is ApplicationMenuFooterToolbarSettings)
                            ms = null;
                            // JAS v5.2 Mdi Parent Main Menu
                        else if (this.ownerSettings is MdiParentMainMenuBarSettings)
                            ms = null;
                        else if (this.ownerSettings == null)
                            ms = null;
                            // JAS 2005 v1 Plan Navigation Toolbar
                        else if (this.ownerSettings is NavigationToolbarSettings)
                            ms = null;
                    }
                    // Also null when there is no manager.
                    return ms;
                }
            }

            #endregion // ManagerSettings


            #region ResolutionOrder

            /// <summary/>
            public ResolutionOrderInfo ResolutionOrder
            {
                get { return resolutionOrder; }
            }

            #endregion // ResolutionOrder

            #region UIRole

            /// <summary/>
            public UIRole UIRole
            {
                get { return this.uiRole; }
            }

            #endregion // UIRole

            #region OwnerUIRole

            /// <summary/>
            public UIRole OwnerUIRole
            {
                get { return this.ownerUIRole; }
            }

            #endregion // OwnerUIRole

            // SSP 4/17/09 - NAS9.2 Controls in the Tools collection
            // Added EditArea property.
            // 
            #region EditArea

            /// <summary/>
            public bool EditArea
            {
                get { return this.editArea; }
            }

            #endregion // EditArea

            #region DrawAsActive

            /// <summary/>
            public bool DrawAsActive
            {
                get { return this.drawAsActive; }
            }

            #endregion // DrawAsActive

            #region DrawAsPressed

            /// <summary/>
            public bool DrawAsPressed
            {
                get { return this.drawAsPressed; }
            }

            #endregion // DrawAsPressed

            #region UseLargeImages

            /// <summary/>
            public bool UseLargeImages
            {
                get { return this.largeImages; }
            }

            #endregion // UseLargeImages

            /// <summary>
            /// This struct does not interpret the context; it stores the reference and returns it
            /// as given.
            /// </summary>
            internal object Context { get { return this.context; } }

            #endregion // Props
        }

        #endregion // ResolveAppearancePhaseInfo
    }

}
