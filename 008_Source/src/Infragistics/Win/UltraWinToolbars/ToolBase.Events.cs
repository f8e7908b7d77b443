using System;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
    #region ToolBase Class

    /// <summary>
    /// Contains all common properties and events for the underlying tool Toolbar and menu UIElements.
    /// </summary>
    /// <remarks>
    /// <para class="body">This is the abstract base class for the representation of tools and their characteristics.</para>
    /// <para class="body">For specific types of controls, use the <see cref="ButtonTool"/>, <see cref="StateButtonTool"/>, <see cref="PopupMenuTool"/>, <see cref="PopupColorPickerTool"/>, <see cref="ComboBoxTool"/>, <see cref="ControlContainerTool" />, <see cref="LabelTool"/> or <see cref="SubMenuTool"/>.</para>
    /// <para class="note">The designer's toolbars collection editor can be utilized either at design-time or run-time by a user to create and manage toolbars. Double-click this property in the <b>Properties</b> window to accomplish this.</para>
    /// </remarks>
    public abstract partial class ToolBase : KeyedSubObjectBase, IComparable, IKeyTipProvider, IProcessMnemonic
    {
        /// <summary>
        /// Determines if the tool is an editor that has its own appearances
        /// </summary>
        /// <param name="appearance">appearance structure</param>
        /// <param name="requestedProps">requested props</param>
        /// <param name="area">Text or Textarea</param>
        /// <param name="hotTracking">indicates it is hot tracked</param>
        /// <param name="customArea">not applicable</param>
        /// <returns>true or false</returns>
        protected internal virtual bool ResolveEditorAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
        {
                switch (area)
                {
                    case EmbeddableEditorArea.Text:
                    case EmbeddableEditorArea.TextArea:
                        this.ResolveAppearance(area == EmbeddableEditorArea.TextArea, ref appearance, ref requestedProps, this.IsActiveTool, false);
                        break;
                    default:
                        return false;
                }

            return true;
        }

        /// <summary>
        /// Called by a tool to set extra shared properties on its <see cref="ToolBase.SharedProps"/>.
        /// </summary>
        /// <param name="extraSharedProps">The extra properties object.</param>
        /// <param name="extraSharedPropsIndex">Index into the Tool's <see cref="SharedToolProps.ExtraSharedPropsInfos"/> array.</param>
        protected void SetExtraSharedProps(object extraSharedProps, int extraSharedPropsIndex)
        {
            this.SharedProps.SetExtraSharedProps(extraSharedProps, extraSharedPropsIndex, this.ExtraSharedPropsCount);
        }

        #region CacheInstanceIDInfo

        private void CacheInstanceIDInfo()
        {
            if (this.underlyingToolOwnerType != ToolOwnerType.Tool &&
                this.underlyingToolOwnerType != ToolOwnerType.ToolbarsManager)
            {
                Debug.Assert(false);
                return;
            }

            if (this.underlyingTool == null || this.underlyingTool.IsRootTool || this.underlyingTool.InstanceProps == null)
                return;

            object collectionOwner = this.underlyingTool.ParentCollectionOwner;

            this.underlyingToolOwnerType = ToolbarsManagerUtilities.GetToolOwnerType(collectionOwner);
            ToolsCollection toolsCollection;

            switch (this.underlyingToolOwnerType)
            {
                case ToolOwnerType.ApplicationMenuFooterToolbar:
                    toolsCollection = ((ApplicationMenuFooterToolbar)collectionOwner).Tools;
                    break;

                case ToolOwnerType.ApplicationMenuLeftArea:
                case ToolOwnerType.ApplicationMenuRightArea:
                    toolsCollection = ((ApplicationMenuArea)collectionOwner).Tools;
                    break;

                case ToolOwnerType.MiniToolbar:
                case ToolOwnerType.NavigationToolbar:
                case ToolOwnerType.QuickAccessToolbar:
                case ToolOwnerType.RibbonTabItemToolbar:
                    toolsCollection = ((UltraToolbarBase)collectionOwner).Tools;
                    break;

                case ToolOwnerType.PopupMenu:
                    this.underlyingToolOwnerKey = ((IKeyedSubObjectEx)collectionOwner).KeyLowercaseInterned;
                    toolsCollection = ((PopupMenuTool)collectionOwner).Tools;
                    break;

                case ToolOwnerType.RibbonGroup:
                    RibbonGroup ribbonGroup = (RibbonGroup)collectionOwner;
                    this.underlyingToolOwnerKey = ((IKeyedSubObjectEx)ribbonGroup.Tab).KeyLowercaseInterned + '\x08' + ((IKeyedSubObjectEx)ribbonGroup).KeyLowercaseInterned;
                    toolsCollection = ribbonGroup.Tools;
                    break;

                case ToolOwnerType.Toolbar:
                    this.underlyingToolOwnerKey = ((IKeyedSubObjectEx)collectionOwner).KeyLowercaseInterned;
                    toolsCollection = ((UltraToolbar)collectionOwner).Tools;
                    break;

                default:
                    Debug.Assert(false);
                    return;
            }

            this.underlyingToolOwnerOccurrence = toolsCollection.GetOccurrenceNumber(this.underlyingTool);
        }

        #endregion CacheInstanceIDInfo

        #region EnsureInstancePropsIsUniqueInParent

        [Conditional("DEBUG")]
        private void EnsureInstancePropsIsUniqueInParent()
        {
            // Provide some run-time checks to make sure we are using a 
            // different InstanceProps for all siblings clones.  We can't
            // check the full validity of this because we don't know for
            // sure if our parent is a clone group or exact clone.
            //
            if (this.parentCollection == null)
                return;

            foreach (ToolBase tool in this.parentCollection)
            {
                // We just want to trigger the hasInstanceProps property,
                // which does the check.
                //
                if (tool != this &&
                    tool.HasInstanceProps)
                {
                    Debug.Assert(false, "Tool " + this.Key + " and " + tool.Key + " have the same InstanceProps!");
                }
            }
        }

        #endregion //EnsureInstancePropsIsUniqueInParent

        #region GetOwnerElement

        private UIElement GetOwnerElement()
        {
            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

            if (toolbarsManager == null)
                return null;

            UIElement ownerElement = null;

            if (this.OwnerIsToolbarInternal)
            {
                if (this.IsSpecialTool && this.OwningToolbarInternal.IsFloating)
                {
                    // ControlContainerTools are not on a menu, but we need to give their
                    // controls a menu-like appearance.
                    //
                    FloatingToolbarWindowBase floatingWindow = toolbarsManager.GetFloatingWindow(this.OwningToolbarInternal as UltraToolbar);

                    if (floatingWindow != null)
                    {
                        ownerElement = floatingWindow.UIElement;
                    }
                }
                else
                {
                    ownerElement = toolbarsManager.GetUIElement(this.OwningToolbarInternal.UIElementType, this.OwnerInternal);
                }
            }
            else if (this.OwnerIsMenuInternal)
            {
                ownerElement = toolbarsManager.GetUIElement(typeof(PopupMenuItemAreaUIElement), this.OwnerInternal);
            }
            else if (this.OwnerIsRibbonGroup)
            {
                ownerElement = toolbarsManager.GetUIElement(typeof(RibbonGroupUIElement), this.OwnerInternal);
            }
            else if (this.OwnerIsApplicationMenuArea)
            {
                ownerElement = toolbarsManager.GetUIElement(typeof(MenuItemAreaUIElement), this.OwnerInternal);
            }

            return ownerElement;
        }

        #endregion GetOwnerElement

        #region GetUnderlyingTool

        private ToolBase GetUnderlyingTool()
        {
            UltraToolbarsManager toolbarsManager = this.ToolbarsManager.ActiveMdiChildManager;

            if (this.underlyingToolOwnerType == ToolOwnerType.Tool ||
                this.underlyingToolOwnerType == ToolOwnerType.ToolbarsManager)
            {
                int index = toolbarsManager.Tools.IndexOf(this.Key);

                if (0 <= index)
                    return toolbarsManager.Tools[index];
            }
            else
            {
                ToolsCollection toolsCollection;
                const char DELIMCHAR = '\x08';
                int index;
                PopupMenuTool popupMenuTool;
                string[] components;
                string toolKey;
                string ownerKey;
                switch (this.underlyingToolOwnerType)
                {
                    case ToolOwnerType.ApplicationMenuFooterToolbar:
                        toolsCollection = toolbarsManager.Ribbon.ApplicationMenu.FooterToolbar.Tools;
                        break;

                    case ToolOwnerType.ApplicationMenuLeftArea:
                        toolsCollection = toolbarsManager.Ribbon.ApplicationMenu.ToolAreaLeft.Tools;
                        break;

                    case ToolOwnerType.ApplicationMenuRightArea:
                        toolsCollection = toolbarsManager.Ribbon.ApplicationMenu.ToolAreaRight.Tools;
                        break;

                    case ToolOwnerType.MiniToolbar:
                        toolsCollection = toolbarsManager.MiniToolbar.Tools;
                        break;

                    case ToolOwnerType.NavigationToolbar:
                        toolsCollection = toolbarsManager.NavigationToolbar.Tools;
                        break;

                    case ToolOwnerType.PopupMenu:
                        index = toolbarsManager.Tools.IndexOf(this.underlyingToolOwnerKey);
                        if (index < 0)
                            return null;

                        popupMenuTool = toolbarsManager.Tools[index] as PopupMenuTool;
                        if (popupMenuTool == null)
                            return null;

                        toolsCollection = popupMenuTool.Tools;
                        break;

                    case ToolOwnerType.QuickAccessToolbar:
                        toolsCollection = toolbarsManager.Ribbon.QuickAccessToolbar.Tools;
                        break;

                    case ToolOwnerType.RibbonGroup:
                        components = this.underlyingToolOwnerKey.Split(DELIMCHAR);

                        if (components.Length != 2)
                            return null;

                        toolKey = components[0];
                        ownerKey = components[1];

                        index = toolbarsManager.Ribbon.Tabs.IndexOf(toolKey);
                        if (index < 0)
                            return null;

                        RibbonTab ribbonTab = toolbarsManager.Ribbon.Tabs[index];

                        index = ribbonTab.Groups.IndexOf(ownerKey);
                        if (index < 0)
                            return null;

                        toolsCollection = ribbonTab.Groups[index].Tools;
                        break;

                    case ToolOwnerType.RibbonTabItemToolbar:
                        toolsCollection = toolbarsManager.Ribbon.TabItemToolbar.Tools;
                        break;

                    case ToolOwnerType.Toolbar:
                        index = toolbarsManager.Toolbars.IndexOf(this.underlyingToolOwnerKey);
                        if (index < 0)
                            return null;

                        toolsCollection = toolbarsManager.Toolbars[index].Tools;
                        break;

                    default:
                        return null;
                }

                return toolsCollection.GetOccurrenceOfTool(((IKeyedSubObjectEx)this).KeyLowercaseInterned, this.underlyingToolOwnerOccurrence);
            }

            return null;
        }

        #endregion GetUnderlyingTool

        #region HookUnderlyingTool

        private void HookUnderlyingTool()
        {
            if (this.underlyingTool == null)
                return;

			this.underlyingTool.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            this.CacheInstanceIDInfo();
		}

		#endregion HookUnderlyingTool

        #region ResolveToolLevelAppearanceHelper

        private void ResolveToolLevelAppearanceHelper(AppearanceResolutionPhase phase, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool largeImages, bool onMenu, bool onRibbonGroup)
        {
            bool onToolbar = !onMenu && !onRibbonGroup;

            // First merge the InstanceProps, then the SharedProps, using the owner specific values.
            if (this.InstanceProps != null && ((long)requestedProps) != 0)
            {
                this.InstanceProps.MergeAppearance(phase, ref appearance, ref requestedProps, largeImages, onMenu, onToolbar, onRibbonGroup);
            }
            if (((long)requestedProps) != 0)
            {
                this.SharedProps.MergeAppearance(phase, ref appearance, ref requestedProps, largeImages, onMenu, onToolbar, onRibbonGroup);
            }

            // Now do the same thing for the Tool to merge over any inherited properties
            //
            if (this.InstanceProps != null && ((long)requestedProps) != 0)
            {
                this.InstanceProps.MergeAppearance(phase, ref appearance, ref requestedProps, largeImages, false, false, false);
            }
            if (((long)requestedProps) != 0)
            {
                this.SharedProps.MergeAppearance(phase, ref appearance, ref requestedProps, largeImages, false, false, false);
            }

            if (largeImages && ((long)requestedProps) != 0)
            {
                this.ResolveToolLevelAppearanceHelper(phase, ref appearance, ref requestedProps, false, onMenu, onRibbonGroup);
            }
        }

        #endregion ResolveToolLevelAppearanceHelper

        #region UnhookUnderlyingTool

        private void UnhookUnderlyingTool()
        {
            if (this.underlyingTool == null)
                return;

            if (this.underlyingTool.IsControlContainer &&
                this.underlyingTool.IsContainedControlShared)
            {
                this.SetToolWithContainedControl(false, null);
            }

            this.underlyingTool.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            if (this.underlyingTool.instanceProps == this.instanceProps)
                this.InternalSetInstanceProps(null);

            this.underlyingTool = null;
        }

        #endregion UnhookUnderlyingTool

        #region OnAfterToolActivate

        /// <summary>
        /// Called after this tool becomes the active tool.
        /// </summary>
        /// <param name="e">Event arguments needed for this event.</param>
        /// <exception cref="ArgumentException"><paramref name="e"/> is <see langword="null"/>.</exception>
        protected internal virtual void OnAfterToolActivate(ToolEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_95"));

            if (this.SharedProps != null && this.SharedProps.HasEvents)
			{
                ToolEventHandler eventHandler = (ToolEventHandler)this.SharedProps.Events[TOOLEVENT_AFTERTOOLACTIVATE];

				if (eventHandler != null)
					eventHandler(this, e);
			}
        }

        #endregion OnAfterToolActivate

        #region OnAfterToolCloseup

        /// <summary>
        /// Called after the closeup of a <see cref="PopupControlContainer"/> is complete.
        /// </summary>
        /// <param name="e">Event arguments needed for this event.</param>
        /// <exception cref="ArgumentException"><paramref name="e"/> is <see langword="null"/>.</exception>
        protected internal virtual void OnAfterToolCloseup(ToolDropdownEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_95"));

            if (this.SharedProps != null && this.SharedProps.HasEvents)
            {
                ToolDropdownEventHandler eventHandler = (ToolDropdownEventHandler)this.SharedProps.Events[TOOLEVENT_AFTERTOOLCLOSEUP];

                if (eventHandler != null)
                    eventHandler(this, e);
            }
        }

        #endregion OnAfterToolCloseup

        #region OnAfterToolDeactivate

        /// <summary>
        /// Called after this tool becomes the inactive tool.
        /// </summary>
        /// <param name="e">Event arguments needed for this event.</param>
        /// <exception cref="ArgumentException"><paramref name="e"/> is <see langword="null"/>.</exception>
        protected internal virtual void OnAfterToolDeactivate(ToolEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_95"));

            if (this.SharedProps != null && this.SharedProps.HasEvents)
			{
                ToolEventHandler eventHandler = (ToolEventHandler)this.SharedProps.Events[TOOLEVENT_AFTERTOOLDEACTIVATE];

				if (eventHandler != null)
					eventHandler(this, e);
			}
        }

        #endregion OnAfterToolDeactivate

        #region OnAfterToolDropdown

        /// <summary>
        /// Called after a a Tool has been dropped down.
        /// </summary>
        /// <param name="e">Event arguments needed for this event.</param>
        /// <exception cref="ArgumentException"><paramref name="e"/> is <see langword="null"/>.</exception>
        protected internal virtual void OnAfterToolDropdown(ToolDropdownEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_95"));

            if (this.SharedProps != null && this.SharedProps.HasEvents)
			{
                ToolDropdownEventHandler eventHandler = (ToolDropdownEventHandler)this.SharedProps.Events[TOOLEVENT_AFTERTOOLDROPDOWN];

				if (eventHandler != null)
					eventHandler(this, e);
			}
        }

        #endregion OnAfterToolDropdown

        #region OnAfterToolEnterEditMode

        /// <summary>
        /// Called after the underlying editor goes into edit mode.
        /// </summary>
        /// <param name="e">Event arguments needed for this event.</param>
        /// <exception cref="ArgumentException"><paramref name="e"/> is <see langword="null"/>.</exception>
        protected internal virtual void OnAfterToolEnterEditMode(AfterToolEnterEditModeEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_95"));

            if (this.SharedProps != null && this.SharedProps.HasEvents)
            {
                AfterToolEnterEditModeEventHandler eventHandler = (AfterToolEnterEditModeEventHandler)this.SharedProps.Events[TOOLEVENT_AFTERTOOLENTEREDITMODE];

                if (eventHandler != null)
                    eventHandler(this, e);
            }
        }

        #endregion OnAfterToolEnterEditMode

        #region OnAfterToolExitEditMode

        /// <summary>
        /// Called just after the underlying editor exits edit mode.
        /// </summary>
        /// <param name="e">Event arguments needed for this event.</param>
        /// <exception cref="ArgumentException"><paramref name="e"/> is <see langword="null"/>.</exception>
        protected internal virtual void OnAfterToolExitEditMode(AfterToolExitEditModeEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_95"));

            if (this.SharedProps != null && this.SharedProps.HasEvents)
            {
                AfterToolExitEditModeEventHandler eventHandler = (AfterToolExitEditModeEventHandler)this.SharedProps.Events[TOOLEVENT_AFTERTOOLEXITEDITMODE];

                if (eventHandler != null)
                    eventHandler(this, e);
            }
        }

        #endregion OnAfterToolExitEditMode

        #region OnBeforeToolActivate

        /// <summary>
        /// Called before this tool becomes the active tool.
        /// </summary>
        /// <param name="e">Event arguments needed for this event.</param>
        /// <exception cref="ArgumentException"><paramref name="e"/> is <see langword="null"/>.</exception>
        protected internal virtual void OnBeforeToolActivate(CancelableToolEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_95"));

            if (this.SharedProps != null && this.SharedProps.HasEvents)
			{
                CancelableToolEventHandler eventHandler = (CancelableToolEventHandler)this.SharedProps.Events[TOOLEVENT_BEFORETOOLACTIVATE];

				if (eventHandler != null)
					eventHandler(this, e);
			}
        }

        #endregion OnBeforeToolActivate

        #region OnBeforeToolDropdown

        /// <summary>
        /// Called before a tool is dropped down.
        /// </summary>
        /// <param name="e">Event arguments needed for this event.</param>
        /// <exception cref="ArgumentException"><paramref name="e"/> is <see langword="null"/>.</exception>
        protected internal virtual void OnBeforeToolDropdown(BeforeToolDropdownEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_95"));

            if (this.SharedProps != null && this.SharedProps.HasEvents)
			{
                BeforeToolDropdownEventHandler eventHandler = (BeforeToolDropdownEventHandler)this.SharedProps.Events[TOOLEVENT_BEFORETOOLDROPDOWN];

				if (eventHandler != null)
					eventHandler(this, e);
			}
        }

        #endregion OnBeforeToolDropdown

        #region OnBeforeToolEnterEditMode

        /// <summary>
        /// Called before the underlying editor enters edit mode.
        /// </summary>
        /// <param name="e">Event arguments needed for this event.</param>
        /// <exception cref="ArgumentException"><paramref name="e"/> is <see langword="null"/>.</exception>
        protected internal virtual void OnBeforeToolEnterEditMode(BeforeToolEnterEditModeEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_95"));

            if (this.SharedProps != null && this.SharedProps.HasEvents)
            {
                BeforeToolEnterEditModeEventHandler eventHandler = (BeforeToolEnterEditModeEventHandler)this.SharedProps.Events[TOOLEVENT_BEFORETOOLENTEREDITMODE];

                if (eventHandler != null)
                    eventHandler(this, e);
            }
        }

        #endregion OnBeforeToolEnterEditMode

        #region OnBeforeToolExitEditMode

        /// <summary>
        /// Called before the underlying editor exits edit mode.
        /// </summary>
        /// <param name="e">Event arguments needed for this event.</param>
        /// <exception cref="ArgumentException"><paramref name="e"/> is <see langword="null"/>.</exception>
        protected internal virtual void OnBeforeToolExitEditMode(BeforeToolExitEditModeEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_95"));

            if (this.SharedProps != null && this.SharedProps.HasEvents)
            {
                BeforeToolExitEditModeEventHandler eventHandler = (BeforeToolExitEditModeEventHandler)this.SharedProps.Events[TOOLEVENT_BEFORETOOLEXITEDITMODE];

                if (eventHandler != null)
                    eventHandler(this, e);
            }
        }

        #endregion OnBeforeToolExitEditMode

        #region OnToolClick

        /// <summary>
        /// Called when a tool has been clicked.
        /// </summary>
        /// <param name="e">Event arguments needed for this event.</param>
        /// <exception cref="ArgumentException"><paramref name="e"/> is <see langword="null"/>.</exception>
        protected internal virtual void OnToolClick(ToolClickEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_95"));

			if (this.SharedProps != null && this.SharedProps.HasEvents)
			{
                ToolClickEventHandler eventHandler = (ToolClickEventHandler)this.SharedProps.Events[TOOLEVENT_TOOLCLICK];

                if (eventHandler != null)
                    eventHandler(this, e);
			}
        }

        #endregion OnToolClick

        #region OnToolDoubleClick

        /// <summary>
        /// Called after the tool has been double clicked.
        /// </summary>
        /// <param name="e">Event arguments needed for this event.</param>
        /// <exception cref="ArgumentException"><paramref name="e"/> is <see langword="null"/>.</exception>
        protected internal virtual void OnToolDoubleClick(ToolEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_95"));

            if (this.SharedProps != null && this.SharedProps.HasEvents)
			{
                ToolEventHandler eventHandler = (ToolEventHandler)this.SharedProps.Events[TOOLEVENT_TOOLDOUBLECLICK];

				if (eventHandler != null)
					eventHandler(this, e);
			}
        }

        #endregion OnToolDoubleClick

        #region OnToolEditError

        /// <summary>
        /// Called when an edit field is enabled and the underlying editor raises an error.
        /// </summary>
        /// <param name="e">Event arguments needed for this event.</param>
        /// <exception cref="ArgumentException"><paramref name="e"/> is <see langword="null"/>.</exception>
        protected internal virtual void OnToolEditError(ToolEditErrorEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_95"));

            if (this.SharedProps != null && this.SharedProps.HasEvents)
            {
                ToolEditErrorEventHandler eventHandler = (ToolEditErrorEventHandler)this.SharedProps.Events[TOOLEVENT_TOOLEDITERROR];

                if (eventHandler != null)
                    eventHandler(this, e);
            }
        }

        #endregion OnToolEditError

        #region OnToolKeyDown

        /// <summary>
        /// Called when a key is pressed.
        /// </summary>
        /// <param name="e">Event arguments needed for this event.</param>
        /// <exception cref="ArgumentException"><paramref name="e"/> is <see langword="null"/>.</exception>
        protected internal virtual void OnToolKeyDown(ToolKeyEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_95"));

            if (this.SharedProps != null && this.SharedProps.HasEvents)
            {
                ToolKeyEventHandler eventHandler = (ToolKeyEventHandler)this.SharedProps.Events[TOOLEVENT_TOOLKEYDOWN];

                if (eventHandler != null)
                    eventHandler(this, e);
            }
        }

        #endregion OnToolKeyDown

        #region OnToolKeyPress

        /// <summary>
        /// Called when a key is pressed.
        /// </summary>
        /// <param name="e">Event arguments needed for this event.</param>
        /// <exception cref="ArgumentException"><paramref name="e"/> is <see langword="null"/>.</exception>
        protected internal virtual void OnToolKeyPress(ToolKeyPressEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_95"));

            if (this.SharedProps != null && this.SharedProps.HasEvents)
            {
                ToolKeyPressEventHandler eventHandler = (ToolKeyPressEventHandler)this.SharedProps.Events[TOOLEVENT_TOOLKEYPRESS];

                if (eventHandler != null)
                    eventHandler(this, e);
            }
        }

        #endregion OnToolKeyPress

        #region OnToolKeyUp

        /// <summary>
        /// Called when a key is released.
        /// </summary>
        /// <param name="e">Event arguments needed for this event.</param>
        /// <exception cref="ArgumentException"><paramref name="e"/> is <see langword="null"/>.</exception>
        protected internal virtual void OnToolKeyUp(ToolKeyEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_95"));

            if (this.SharedProps != null && this.SharedProps.HasEvents)
            {
                ToolKeyEventHandler eventHandler = (ToolKeyEventHandler)this.SharedProps.Events[TOOLEVENT_TOOLKEYUP];

                if (eventHandler != null)
                    eventHandler(this, e);
            }
        }

        #endregion OnToolKeyUp

        #region OnToolValueChanged

        /// <summary>
        /// Called after the value of a tool has changed.
        /// </summary>
        /// <param name="e">Event arguments needed for this event.</param>
        /// <exception cref="ArgumentException"><paramref name="e"/> is <see langword="null"/>.</exception>
        protected internal virtual void OnToolValueChanged(ToolEventArgs e)
        {
            if (e == null)
                throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_95"));

            if (this.SharedProps != null && this.SharedProps.HasEvents)
            {
                ToolEventHandler eventHandler = (ToolEventHandler)this.SharedProps.Events[TOOLEVENT_TOOLVALUECHANGED];

                if (eventHandler != null)
                    eventHandler(this, e);
			}
        }

        #endregion OnToolValueChanged

        #region Events

        #region AfterToolActivate

        /// <summary>
        /// Invoked after a tool is activated.
        /// </summary>
        /// <seealso cref="UltraToolbarsManager.ActiveTool"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolActivate")]
		public event ToolEventHandler AfterToolActivate
		{
			add { if (this.SharedProps != null) this.SharedProps.Events.AddHandler(TOOLEVENT_AFTERTOOLACTIVATE, value); }
			remove { if (this.SharedProps != null) this.SharedProps.Events.RemoveHandler(TOOLEVENT_AFTERTOOLACTIVATE, value); }
		}

        #endregion AfterToolActivate

        #region AfterToolCloseup

        /// <summary>
        /// Invoked after the closeup of a <see cref="PopupControlContainer"/> for a <see cref="PopupControlContainerTool"/> or <see cref="PopupGalleryTool"/> is complete.
        /// </summary>
        /// <seealso cref="PopupControlContainerTool"/>
        /// <seealso cref="PopupControlContainer"/>
        /// <seealso cref="PopupGalleryTool"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolCloseup")]
		public event ToolDropdownEventHandler AfterToolCloseup
		{
			add { if (this.SharedProps != null) this.SharedProps.Events.AddHandler(TOOLEVENT_AFTERTOOLCLOSEUP, value); }
			remove { if (this.SharedProps != null) this.SharedProps.Events.RemoveHandler(TOOLEVENT_AFTERTOOLCLOSEUP, value); }
		}

        #endregion AfterToolCloseup

        #region AfterToolDeactivate

        /// <summary>
        /// Invoked after a tool is deactivated.
        /// </summary>
        /// <seealso cref="UltraToolbarsManager.ActiveTool"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolDeactivate")]
		public event ToolEventHandler AfterToolDeactivate
		{
			add { if (this.SharedProps != null) this.SharedProps.Events.AddHandler(TOOLEVENT_AFTERTOOLDEACTIVATE, value); }
			remove { if (this.SharedProps != null) this.SharedProps.Events.RemoveHandler(TOOLEVENT_AFTERTOOLDEACTIVATE, value); }
		}

        #endregion AfterToolDeactivate

        #region AfterToolDropdown

        /// <summary>
        /// Invoked after a tool is dropped down.
        /// </summary>
        /// <seealso cref="SubMenuTool"/>
        /// <seealso cref="SubMenuToolGalleryItem"/>
        /// <seealso cref="MenuTool"/>
        /// <seealso cref="MenuToolGalleryItem"/>
        /// <seealso cref="PopupControlContainerTool"/>
        /// <seealso cref="PopupGalleryTool"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolDropdown")]
		public event ToolDropdownEventHandler AfterToolDropdown
		{
			add { if (this.SharedProps != null) this.SharedProps.Events.AddHandler(TOOLEVENT_AFTERTOOLDROPDOWN, value); }
			remove { if (this.SharedProps != null) this.SharedProps.Events.RemoveHandler(TOOLEVENT_AFTERTOOLDROPDOWN, value); }
		}

        #endregion AfterToolDropdown

        #region AfterToolEnterEditMode

        /// <summary>
        /// Invoked after the underlying editor has entered edit mode.
        /// </summary>
        /// <seealso cref="UltraToolbarsManager.AfterToolEnterEditMode"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolEnterEditMode")]
		public event AfterToolEnterEditModeEventHandler AfterToolEnterEditMode
		{
			add { if (this.SharedProps != null) this.SharedProps.Events.AddHandler(TOOLEVENT_AFTERTOOLENTEREDITMODE, value); }
			remove { if (this.SharedProps != null) this.SharedProps.Events.RemoveHandler(TOOLEVENT_AFTERTOOLENTEREDITMODE, value); }
		}

        #endregion AfterToolEnterEditMode

        #region AfterToolExitEditMode

        /// <summary>
        /// Invoked after the underlying editor exits edit mode.
        /// </summary>
        /// <seealso cref="UltraToolbarsManager.AfterToolExitEditMode"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolExitEditMode")]
		public event AfterToolExitEditModeEventHandler AfterToolExitEditMode
		{
			add { if (this.SharedProps != null) this.SharedProps.Events.AddHandler(TOOLEVENT_AFTERTOOLEXITEDITMODE, value); }
			remove { if (this.SharedProps != null) this.SharedProps.Events.RemoveHandler(TOOLEVENT_AFTERTOOLEXITEDITMODE, value); }
		}

        #endregion AfterToolExitEditMode

        #region BeforeToolActivate

        /// <summary>
        /// Invoked before a tool is activated.
        /// </summary>
        /// <remarks>
        /// Use this event to cancel the activation of this tool.
        /// </remarks>
        /// <seealso cref="UltraToolbarsManager.ActiveTool"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolActivate")]
		public event CancelableToolEventHandler BeforeToolActivate
		{
			add { if (this.SharedProps != null) this.SharedProps.Events.AddHandler(TOOLEVENT_BEFORETOOLACTIVATE, value); }
			remove { if (this.SharedProps != null) this.SharedProps.Events.RemoveHandler(TOOLEVENT_BEFORETOOLACTIVATE, value); }
		}

        #endregion BeforeToolActivate

        #region BeforeToolDropdown

        /// <summary>
        /// Invoked before a tool is dropped down.
        /// </summary>
        /// <remarks>
        /// Use this event to cancel the showing of a dropdown object, such as <see cref="SubMenuTool"/>, or to supply custom tools to the sub menu.
        /// </remarks>
        /// <seealso cref="SubMenuTool"/>
        /// <seealso cref="SubMenuToolGalleryItem"/>
        /// <seealso cref="MenuTool"/>
        /// <seealso cref="MenuToolGalleryItem"/>
        /// <seealso cref="PopupControlContainerTool"/>
        /// <seealso cref="PopupGalleryTool"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolDropdown")]
		public event BeforeToolDropdownEventHandler BeforeToolDropdown
		{
			add { if (this.SharedProps != null) this.SharedProps.Events.AddHandler(TOOLEVENT_BEFORETOOLDROPDOWN, value); }
			remove { if (this.SharedProps != null) this.SharedProps.Events.RemoveHandler(TOOLEVENT_BEFORETOOLDROPDOWN, value); }
		}

        #endregion BeforeToolDropdown

        #region BeforeToolEnterEditMode

        /// <summary>
        /// Invoked before the underlying editor enters edit mode.
        /// </summary>
        /// <remarks>
        /// <para class="body">Use this event to cancel the edit mode of the tool's underlying editor.</para>
        /// </remarks>
        /// <seealso cref="UltraToolbarsManager.BeforeToolEnterEditMode"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolEnterEditMode")]
		public event BeforeToolEnterEditModeEventHandler BeforeToolEnterEditMode
		{
			add { if (this.SharedProps != null) this.SharedProps.Events.AddHandler(TOOLEVENT_BEFORETOOLENTEREDITMODE, value); }
			remove { if (this.SharedProps != null) this.SharedProps.Events.RemoveHandler(TOOLEVENT_BEFORETOOLENTEREDITMODE, value); }
		}

        #endregion BeforeToolEnterEditMode

        #region BeforeToolExitEditMode

        /// <summary>
        /// Invoked before the underlying editor exits edit mode.
        /// </summary>
        /// <remarks>
        /// <para class="body">Use this event to cancel the exiting of edit mode of the tool's underlying editor.</para>
        /// </remarks>
        /// <seealso cref="UltraToolbarsManager.BeforeToolExitEditMode"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolExitEditMode")]
		public event BeforeToolExitEditModeEventHandler BeforeToolExitEditMode
		{
			add { if (this.SharedProps != null) this.SharedProps.Events.AddHandler(TOOLEVENT_BEFORETOOLEXITEDITMODE, value); }
			remove { if (this.SharedProps != null) this.SharedProps.Events.RemoveHandler(TOOLEVENT_BEFORETOOLEXITEDITMODE, value); }
		}

        #endregion BeforeToolExitEditMode

        #region ToolClick

        /// <summary>
        /// Invoked when a tool has been clicked.
        /// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_ToolClick")]
		public event ToolClickEventHandler ToolClick
		{
			add { if (this.SharedProps != null) this.SharedProps.Events.AddHandler(TOOLEVENT_TOOLCLICK, value); }
			remove { if (this.SharedProps != null) this.SharedProps.Events.RemoveHandler(TOOLEVENT_TOOLCLICK, value); }
		}

        #endregion ToolClick

        #region ToolDoubleClick

        /// <summary>
        /// Invoked when a tool has been double clicked.
        /// </summary>
        /// <seealso cref="UltraToolbar.DoubleClickAction"/>
        /// <seealso cref="UltraToolbarsManager.DoubleClickAction"/>
		[LocalizedDescription("LD_UltraToolbarsManager_E_ToolDoubleClick")]
		public event ToolEventHandler ToolDoubleClick
		{
			add { if (this.SharedProps != null) this.SharedProps.Events.AddHandler(TOOLEVENT_TOOLDOUBLECLICK, value); }
			remove { if (this.SharedProps != null) this.SharedProps.Events.RemoveHandler(TOOLEVENT_TOOLDOUBLECLICK, value); }
		}

        #endregion ToolDoubleClick

        #region ToolEditError

        /// <summary>
        /// Invoked when the underlying editor raises an error.
        /// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_ToolEditError")]
		public event ToolEditErrorEventHandler ToolEditError
		{
			add { if (this.SharedProps != null) this.SharedProps.Events.AddHandler(TOOLEVENT_TOOLEDITERROR, value); }
			remove { if (this.SharedProps != null) this.SharedProps.Events.RemoveHandler(TOOLEVENT_TOOLEDITERROR, value); }
		}

        #endregion ToolEditError

        #region ToolKeyDown

        /// <summary>
        /// Invoked when a key has been pressed while a tool has focus.
        /// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_ToolKeyDown")]
		public event ToolKeyEventHandler ToolKeyDown
		{
			add { if (this.SharedProps != null) this.SharedProps.Events.AddHandler(TOOLEVENT_TOOLKEYDOWN, value); }
			remove { if (this.SharedProps != null) this.SharedProps.Events.RemoveHandler(TOOLEVENT_TOOLKEYDOWN, value); }
		}

        #endregion ToolKeyDown

        #region ToolKeyPress

        /// <summary>
        /// Invoked when a key has been pressed while a tool has focus.
        /// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_ToolKeyPress")]
		public event ToolKeyPressEventHandler ToolKeyPress
		{
			add { if (this.SharedProps != null) this.SharedProps.Events.AddHandler(TOOLEVENT_TOOLKEYPRESS, value); }
			remove { if (this.SharedProps != null) this.SharedProps.Events.RemoveHandler(TOOLEVENT_TOOLKEYPRESS, value); }
		}

        #endregion ToolKeyPress

        #region ToolKeyUp

        /// <summary>
        /// Invoked when a key has been released while a tool has focus.
        /// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_ToolKeyUp")]
		public event ToolKeyEventHandler ToolKeyUp
		{
			add { if (this.SharedProps != null) this.SharedProps.Events.AddHandler(TOOLEVENT_TOOLKEYUP, value); }
			remove { if (this.SharedProps != null) this.SharedProps.Events.RemoveHandler(TOOLEVENT_TOOLKEYUP, value); }
		}

        #endregion ToolKeyUp

        #region ToolValueChanged

        /// <summary>
        /// Invoked when the value has changed.
        /// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_ToolValueChanged")]
		public event ToolEventHandler ToolValueChanged
		{
			add { if (this.SharedProps != null) this.SharedProps.Events.AddHandler(TOOLEVENT_TOOLVALUECHANGED, value); }
			remove { if (this.SharedProps != null) this.SharedProps.Events.RemoveHandler(TOOLEVENT_TOOLVALUECHANGED, value); }
		}

        #endregion ToolValueChanged

        #endregion Events

        #region IProcessMnemonic Members

        internal bool IsOnMainMenuBar
        {
            get { return this.Owner is UltraToolbar && this.OwningToolbar.IsMainMenuBar; }
        }

        bool IProcessMnemonic.IsActive
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManagerInControl;

                return manager == null ? false : this == manager.ActiveTool;
            }
        }

        bool IProcessMnemonic.Activate()
        {
            // Simulate the alt up down behavior by setting the tool owner 
            // capture and activating the tool.
            // 
            UltraToolbarsManager manager = this.ToolbarsManagerInControl;

            if ( null == manager )
                return false;

            if ( this.OwnerIsRibbonGroup )
                manager.ToolOwnerWithCapture = this.OwningRibbonGroup;
            else if ( this.OwnerIsApplicationMenuArea )
                manager.ToolOwnerWithCapture = this.OwningApplicationMenuArea;
            else
                manager.ToolOwnerWithCapture = this.OwningToolbarInternal;

            manager.InternalSetActiveTool( this, true, true );

            return this == manager.ActiveTool;
        }

        bool IProcessMnemonic.ProcessMnemonic()
        {
            return this.OnMnemonicPressed();
        }

        #endregion
    }

    #endregion Tool Base Class
}
