using System;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// Simple base class for toolbar customizers.
	/// </summary>
	internal abstract class ToolbarCustomizerBase : IToolbarCustomizer, IDisposable
	{
		#region Private Members

		private UltraToolbarsManager	managerBeingDesigned;
		private bool					isDisposed;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Protected constructor.
		/// </summary>
		protected ToolbarCustomizerBase()
		{
		}

		#endregion Constructor

		#region Base Class Overrides

		#region ManagerBeingDesigned

        /// <summary>
        /// Returns the toolbars manager that is being designed.
        /// </summary>
        protected internal virtual UltraToolbarsManager ManagerBeingDesigned
        {
			get { return this.managerBeingDesigned; }
		}

        #endregion ManagerBeingDesigned

        #region IsDisposed

        /// <summary>
        /// Gets whether dispose has been called.
        /// </summary>
        protected internal bool IsDisposed
        {
            get { return this.isDisposed; }
        }

        #endregion IsDisposed

        #region InternalManager

        /// <summary>
        /// Returns the internal manager used when the customize dialog is popped off.
        /// </summary>
        protected virtual UltraToolbarsManager InternalManager
        {
            get { return null; }
        }

        #endregion InternalManager

        #region CloseToolContextMenus

        /// <summary>
        /// Closes all new tool and customization context menus.
        /// </summary>
        public virtual void CloseToolContextMenus()
        {
            if (this.InternalManager != null)
            {
                this.InternalManager.PopupManager.CloseAllPopups();
            }
        }

        #endregion CloseToolContextMenus

        #region DisplayNewToolContextMenu

        /// <summary>
        /// Displays a context menu that allows the designer to add a new tool.
        /// </summary>
        /// <param name="placeHolder">Tool for which to display the menu.</param>
        /// <param name="screenPt">Screen point where the menu should be displayed.</param>
        public virtual void DisplayNewToolContextMenu(NewToolPlaceHolderTool placeHolder, Point screenPt)
        {
            return;
        }

        #endregion DisplayNewToolContextMenu

        #region DisplayToolContextMenu (Tool, Point)

        /// <summary>
        /// Displays a context menu that allows the designer to customize the tool.
        /// </summary>
        /// <param name="tool">Tool for which to display the menu.</param>
        /// <param name="pt">Screen point where the menu should be displayed.</param>
        public void DisplayToolContextMenu(ToolBase tool, Point pt)
        {
            this.DisplayToolContextMenu(tool, pt, Rectangle.Empty, DropDownPosition.BelowExclusionRect);
        }

        #endregion DisplayToolContextMenu (Tool, Point)

        #region DisplayToolContextMenu (Tool, Point, Rectangle)

        /// <summary>
        /// Displays a context menu that allows the designer to customize the tool.
        /// </summary>
        /// <param name="tool">Tool for which to display the menu.</param>
        /// <param name="pt">Screen point where the menu should be displayed.</param>
        /// <param name="exclusionRect">Screen rectangle that the popup menu should not cover.</param>
        /// <param name="dropdownPosition">One of the <see cref="DropDownPosition"/> values</param>
        public virtual void DisplayToolContextMenu(ToolBase tool, Point pt, Rectangle exclusionRect, DropDownPosition dropdownPosition)
        {
            return;
        }

        #endregion DisplayToolContextMenu (Tool, Point, Rectangle)

        #region DisplayToolbarList

        /// <summary>
        /// Displays a context menu that allows the designer to pick a toolbar.
        /// </summary>
        /// <param name="screenPt">Screen point where the menu should be displayed.</param>
        public virtual void DisplayToolbarList(Point screenPt)
        {
            return;
        }

        #endregion DisplayToolbarList

        #region IsCustomizeDialogHandle

        /// <summary>
        /// Returns whether the specified handle is that of customize dialog.
        /// </summary>
        /// <param name="handle">Handle to be compared.</param>
        public virtual bool IsCustomizeDialogHandle(IntPtr handle)
        {
            return false;
        }

        #endregion IsCustomizeDialogHandle

        #region IsEnabled

        /// <summary>
        /// Returns whether the customizer is enabled.
        /// </summary>
        public virtual bool IsEnabled
        {
            get { return true; }
        }

        #endregion IsEnabled

        #region IsPointInCurrentOpenSubForm

        /// <summary>
        /// Returns whether the specified screen point is within a submenu that is currently open for a dialog.
        /// </summary>
        /// <param name="screenPt">Screen point to test.</param>
        public virtual bool IsPointInCurrentOpenSubForm(Point screenPt)
        {
            return false;
        }

        #endregion IsPointInCurrentOpenSubForm

        #region IsPointOverCustomizer

        /// <summary>
        /// Returns whether the specified screen point is over a customization dialog.
        /// </summary>
        /// <param name="screenPt">Screen point to test.</param>
        public virtual bool IsPointOverCustomizer(Point screenPt)
        {
            return false;
        }

        #endregion IsPointOverCustomizer

        #region IsPointOverPopupMenu

        /// <summary>
        /// Returns whether the specified screen point is over a popup associated with the toolbars manager.
        /// </summary>
        /// <param name="screenPt">Screen point to test.</param>
        public virtual bool IsPointOverPopupMenu(Point screenPt)
        {
            if (this.InternalManager != null)
            {
                foreach (PopupControlBase control in this.InternalManager.PopupControls)
                {
					if (DesignerUtilities.IsPointOverControl(control, screenPt))
						return true;
                }
            }
            return false;
        }

        #endregion IsPointOverPopupMenu

        #region OnExistingToolsInserted

        /// <summary>
        /// Notifies the customizer that existing tools were inserted in the collection.
        /// </summary>
        /// <param name="destination">Owning collection that tools were added to.</param>
        public virtual void OnExistingToolsInserted(ToolsCollectionBase destination)
        {
            return;
        }

        #endregion OnExistingToolsInserted

        #region OnApplicationMenuButtonClicked

        /// <summary>
        /// Notifies the customizer that the application menu button was clicked.
        /// </summary>
        public virtual void OnApplicationMenuButtonClicked()
        {
            return;
        }

        #endregion OnApplicationMenuButtonClicked

        #region OnContextualTabGroupClicked

        /// <summary>
        /// Notifies the customizer that a contextual tab group was clicked.
        /// </summary>
        /// <param name="group">Group that was clicked.</param>
        public virtual void OnContextualTabGroupClicked(ContextualTabGroup group)
        {
            return;
        }

        #endregion OnContextualTabGroupClicked

        #region OnGalleryFilterClicked

        /// <summary>
        /// Notifies the customizer that a gallery filter was clicked.
        /// </summary>
        /// <param name="filter">Filter that was clicked.</param>
        public virtual void OnGalleryFilterClicked(GalleryToolItemGroupFilter filter)
        {
            return;
        }

        #endregion OnGalleryFilterClicked

        #region OnGalleryGroupClicked

        /// <summary>
        /// Notifies the customizer that a gallery group was clicked.
        /// </summary>
        /// <param name="group">Group that was clicked.</param>
        public virtual void OnGalleryGroupClicked(GalleryToolItemGroup group)
        {
            return;
        }

        #endregion OnGalleryGroupClicked

        #region OnGalleryItemClicked

        /// <summary>
        /// Notifies the customizer that a gallery item was clicked.
        /// </summary>
        /// <param name="item">Item that was clicked.</param>
        public virtual void OnGalleryItemClicked(GalleryToolItem item)
        {
            return;
        } // OnGalleryItemClicked

        #endregion OnGalleryItemClicked

        #region OnNewCustomizeToolSelected

        /// <summary>
        /// Notifies the customizer that an editable tool was clicked.
        /// </summary>
        /// <param name="tool">Tool that was clicked.</param>
        /// <param name="mousePoint">Mouse position when tool was clicked.</param>
        public virtual void OnNewCustomizeToolSelected(ToolBase tool, Point mousePoint)
        {
            return;
        }

        #endregion OnNewCustomizeToolSelected

        #region OnNewToolAdded

        /// <summary>
        /// Notifies the customizer that a new tool was added.
        /// </summary>
        /// <param name="tool">Tool that was added.</param>
        public virtual void OnNewToolAdded(ToolBase tool)
        {
            return;
        }

        #endregion OnNewToolAdded

        #region OnRibbonGroupClicked

        /// <summary>
        /// Notifies the customizer that a ribbon group was clicked.
        /// </summary>
        /// <param name="group">Group that was clicked.</param>
        public virtual void OnRibbonGroupClicked(RibbonGroup group)
        {
            return;
        }

        #endregion OnRibbonGroupClicked

        #region OnTabClicked

        /// <summary>
        /// Notifies the customizer that a tab was clicked.
        /// </summary>
        /// <param name="tab">Tab that was clicked.</param>
        public virtual void OnTabClicked(RibbonTab tab)
        {
            return;
        }

        #endregion OnTabClicked

        #region OnToolbarClicked

        /// <summary>
        /// Notifies the customizer that a toolbar was clicked.
        /// </summary>
        /// <param name="toolbar">Toolbar that was clicked.</param>
        public virtual void OnToolbarClicked(UltraToolbarBase toolbar)
        {
            return;
        }

        #endregion OnToolbarClicked

        #region OnToolbarsManagerInitialized

        /// <summary>
        /// Notifies the customizer that the toolbars manager has been initialized.
        /// </summary>
        /// <param name="manager">Manager that was initialized.</param>
        public virtual void OnToolbarsManagerInitialized(UltraToolbarsManager manager)
        {
            return;
        }

        #endregion OnToolbarsManagerInitialized

        #region SelectedObject

        /// <summary>
        /// Returns the selected object.
        /// </summary>
        public virtual object SelectedObject
        {
            get { return null; }
        }

        #endregion SelectedObject

        #region ShouldDisplayInsertionPoint

        /// <summary>
        /// Returns a value indicating whether the customizer should display an insertion point next to the
        /// specified tool.
        /// </summary>
        /// <param name="tool">Tool for which to test.</param>
        /// <param name="toolElement">Tool UI element for which to test.</param>
        public virtual bool ShouldDisplayInsertionPoint(ToolBase tool, UIElement toolElement)
        {
            return false;
        }

        #endregion ShouldDisplayInsertionPoint

        #region ShouldDisplayRibbonAddButtons

        /// <summary>
        /// Returns a value indicating whether the customizer should display extra design-time tabs and
        /// groups for adding ribbon elements.
        /// </summary>
        public virtual bool ShouldDisplayRibbonAddButtons
        {
            get { return true; }
        }

        #endregion ShouldDisplayRibbonAddButtons

        #region ShouldDisplayToolbarList

        /// <summary>
        /// Returns whether the toolbar list menu is shown.
        /// </summary>
        public virtual bool ShouldDisplayToolbarList
        {
            get { return false; }
        }

        #endregion ShouldDisplayToolbarList

        #region ShouldDisplayDesignerButtons

        /// <summary>
        /// Returns whether the customizer should display tools that can be used when customizing using the context menu.
        /// For example the Reset and Close buttons.
        /// </summary>
        public virtual bool ShouldDisplayDesignerButtons
        {
            get { return false; }
        }

        #endregion ShouldDisplayDesignerButtons

        #region ShouldDisplayNewToolPlaceHolder

        /// <summary>
        /// Returns whether the customizer should display a tool at the end of the specified collection that allows
        /// users to add tools.
        /// </summary>
        /// <param name="toolsOwner">Owner of the tools collection.</param>
        public virtual bool ShouldDisplayNewToolPlaceHolder(object toolsOwner)
        {
            return false;
        }

        #endregion ShouldDisplayNewToolPlaceHolder

        #region OnEnterCustomizeMode

        /// <summary>
        /// Notifies the customizer to enter customize mode.
        /// </summary>
        /// <param name="managerBeingDesigned">Manager that is being designed.</param>
        public virtual void OnEnterCustomizeMode(UltraToolbarsManager managerBeingDesigned)
		{
            SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            try
            {
                // since we're a user control running in the local zone,
                // we cannot call unmanaged code without asserting first
                // 
                if (Utilities.CanAssert)
                    permission.Assert();
                this.managerBeingDesigned = managerBeingDesigned;
                KeyboardHookManager.KeyHook += new KeyHookEventHandler(this.OnKeyboardHookCallback);
            }
            catch (System.Security.SecurityException)
            {
                // swallow
            }
        }

        #endregion OnEnterCustomizeMode

        #region OnExitCustomizeMode

        /// <summary>
        /// Notifies the customizer to exit customize mode.
        /// </summary>
        public virtual void OnExitCustomizeMode()
		{
            SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            try
            {
                // since we're a user control running in the local zone,
                // we cannot call unmanaged code without asserting first
                // 
                if (Utilities.CanAssert)
                    permission.Assert();

                this.managerBeingDesigned = null;
                KeyboardHookManager.KeyHook -= new KeyHookEventHandler(this.OnKeyboardHookCallback);
            }
            catch (System.Security.SecurityException)
            {
                // swallow
            }
        }

        #endregion OnExitCustomizeMode

        #region SetCapture

        /// <summary>
        /// Sets or releases mouse capture.
        /// </summary>
        /// <param name="capture">True if capture should be enabled.</param>
        public virtual void SetCapture(bool capture)
        {
            Control control = this.ControlToReceiveCapture;
            if (control != null)
            {
                ToolbarsManagerUtilities.SetControlCapture(control, capture);
            }
        }

        #endregion SetCapture

        #region DragItemStart

        /// <summary>
        /// Notifies the customizer that a tool or toolbar has been picked up to be dragged.
        /// </summary>
        /// <param name="itemType">One of the <see cref="DragItemType"/> values.</param>
        public virtual void DragItemStart(DragItemType itemType)
        {
            this.CloseToolContextMenus();
            if (itemType == DragItemType.Toolbar)
            {
                this.ManagerBeingDesigned.PopupManager.CloseAllPopups();
            }
        }

        #endregion DragItemStart

        #region DragItemEnd

        /// <summary>
        /// Notifies the customizer that a tool or toolbar has been dropped.
        /// </summary>
        /// <param name="itemType">One of the <see cref="DragItemType"/> values.</param>
        public virtual void DragItemEnd(DragItemType itemType)
        {
        }

        #endregion DragItemEnd

        #region ExpandToolbarsToDisplayAllTools

        /// <summary>
        /// Returns whether toolbars should be expanded so that all tools can be displayed.
        /// </summary>
        public virtual bool ExpandToolbarsToDisplayAllTools
        {
            get { return false; }
        }

        #endregion ExpandToolbarsToDisplayAllTools

        #region DialogOwner

        /// <summary>
        /// Returns the owner of the customize dialog.
        /// </summary>
        public virtual IWin32Window DialogOwner
        {
            get 
            {
                return this.ManagerBeingDesigned.DockWithinContainer;
            }
        }

        #endregion DialogOwner

        #region AllowToolCustomization

        /// <summary>
        /// Returns whether popup menus should be displayed to allow customizing tools.
        /// </summary>
        public virtual bool AllowToolCustomization
        {
            get { return true; }
        }

        #endregion AllowToolCustomization

        #region Dispose

        /// <summary>
        /// Releases resources.
        /// </summary>
        public virtual void Dispose()
		{
			this.isDisposed = true;

            if (this.ManagerBeingDesigned != null && this.ManagerBeingDesigned.Customizing && 
				this.ManagerBeingDesigned.CustomizeDialog == this)
			{
				this.ManagerBeingDesigned.ExitCustomizeMode( this );
			}
		}

		#endregion Dispose

        #endregion Base Class Overrides

        #region Abstract/Virtual Properties

        #region ControlToReceiveCapture

        /// <summary>
        /// Returns the internal toolbar manager if one is displayed.
        /// </summary>
        protected abstract Control ControlToReceiveCapture { get; }

        #endregion ControlToReceiveCapture

        #region ShowDialog

        /// <summary>
        /// Displays the customizer as a dialog.
        /// </summary>
        /// <param name="form">Form used when displaying the dialog.</param>
        public abstract DialogResult ShowDialog(Form form);

        #endregion ShowDialog

        #endregion Abstract/Virtual Properties

        #region Private/Internal Methods

        #region ShouldProcessKeyHookMessage

        /// <summary>
        /// Returns whether we should proceess the key event.
        /// </summary>
        /// <param name="e">Key event args.</param>
        protected virtual bool ShouldProcessKeyHookMessage(KeyHookEventArgs e)
        {
            if (e.Handled)
                return false;

            if (!this.IsEnabled)
                return false;

            // we're only interested in KeyDown or KeyUp events
            if (e.HookCode != KeyHookMethods.HC_ACTION)
                return false;

            if (this.ManagerBeingDesigned == null)
                return false;

            IntPtr focusHWND = NativeWindowMethods.GetFocus();
            Control ctrl = Control.FromHandle(focusHWND);
            if (null == ctrl)
                ctrl = Control.FromChildHandle(focusHWND);

            if (null != ctrl)
            {
                // if the focus is on a managed control of another thread, ignore the message
                if (!ctrl.InvokeRequired)
                {
                    while (null != ctrl)
                    {
                        // textboxes interfere with navigation/dropdown toggling
                        // so bypass the navigation check
                        if (ctrl is System.Windows.Forms.TextBox)
                            return false;

                        ctrl = ctrl.Parent;
                    }
                }
                else
                    return false;
            }

            return true;
        }
        #endregion ShouldProcessKeyHookMessage

        #region OnKeyboardHookCallback

        /// <summary>
        /// Notification from Infragistics.KeyboardHookManager.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An KeyHookEventArgs that contains the event data.</param>
        protected virtual void OnKeyboardHookCallback(object sender, KeyHookEventArgs e)
        {
            if (!this.ShouldProcessKeyHookMessage(e))
                return;

            if (e.EventType == KeyEventType.KeyDown)
            {
                switch (e.KeyData)
                {
                    case Keys.Escape:
                        if (this.ManagerBeingDesigned.ToolBeingDragged != null)
                            this.ManagerBeingDesigned.DragToolCancelled();

                        if (this.InternalManager != null)
                            this.InternalManager.ProcessEscapeKey(true, false);

                        e.Handled = true;
                        return;

                    case Keys.Return:
                    case Keys.Up:
                    case Keys.Down:
                    case Keys.Left:
                    case Keys.Right:

                        if (this.InternalManager != null &&
							this.InternalManager.ProcessNavigationKey(e.KeyCode, true, false))
						{
							e.Handled = true;
							return;
						}
						break;

					case Keys.ControlKey:
						if (this.ManagerBeingDesigned.ToolbarBeingDragged != null ||
							this.ManagerBeingDesigned.ToolBeingDragged != null)
						{
							ToolbarsManagerUtilities.SetCursorPosition(Cursor.Position);
						}
						break;

					default:
						return;
				}
			}
			else if (e.EventType == KeyEventType.KeyUp)
			{
				switch (e.KeyData)
				{
					case Keys.ControlKey:
						if (this.ManagerBeingDesigned.ToolbarBeingDragged != null ||
							this.ManagerBeingDesigned.ToolBeingDragged != null)
						{
							ToolbarsManagerUtilities.SetCursorPosition(Cursor.Position);
						}
						break;
					default:
						return;
				}
			}
		}

        #endregion OnKeyboardHookCallback

        #endregion Private/Internal Methods
    }

	/// <summary>
	/// Base class for all design-time customizers.
	/// </summary>
	internal abstract class DesignTimeToolbarCustomizerBase : ToolbarCustomizerBase
	{
		#region Private Members

		private ToolBase						toolBeingEdited;
		private NewToolPlaceHolderTool			placeHolderTool;
		private UltraToolbarsManager			internalToolbarsManager;
		private bool							isProcessingNewToolMenuClick;
        private ToolbarListMenuAgent            toolbarListAgent;

		private object lastSelectedObject;

        #endregion Private Members

 		#region Abstract/Virtual Properties

		#region IsDesignMode

        /// <summary>
        /// Returns whether we are in design mode in VS.
        /// </summary>
		protected abstract bool IsDesignMode { get; }

		#endregion IsDesignMode

		#region DockWithinContainer

        /// <summary>
        /// Returns the control to be used as the dock within container by the internal manager.
        /// </summary>
		protected abstract Control DockWithinContainer { get; }

		#endregion DockWithinContainer

		#endregion Abstract/Virtual Properties

		#region Base class overrides

		#region InternalManager

		/// <summary>
		/// Returns the internal manager used when the customize dialog is popped off.
		/// </summary>
		protected override UltraToolbarsManager InternalManager
		{
			get 
			{
				if (this.internalToolbarsManager == null && !this.IsDisposed)
				{
					this.internalToolbarsManager = new UltraToolbarsManager();
					this.internalToolbarsManager.IsCustomizerToolbarManager = true;
					this.internalToolbarsManager.DockWithinContainer = this.DockWithinContainer;
					this.internalToolbarsManager.AfterToolCloseup	+= new ToolDropdownEventHandler(this.OnToolContextMenuCloseup);
					this.internalToolbarsManager.ToolClick			+= new ToolClickEventHandler(this.OnToolContextMenuClick);
					this.internalToolbarsManager.AfterToolDropdown	+= new ToolDropdownEventHandler(this.OnToolContextMenuDropDown);
				}

				if (this.ManagerBeingDesigned != null && this.internalToolbarsManager != null)
				{
					this.internalToolbarsManager.Style = this.ManagerBeingDesigned.StyleResolved;
					this.internalToolbarsManager.UseAppStyling = this.ManagerBeingDesigned.ComponentRole.Enabled;
					this.internalToolbarsManager.StyleSetName = this.ManagerBeingDesigned.ComponentRole.StyleSetNameResolved;
				}
			
				return this.internalToolbarsManager;
			}
		}

		#endregion InternalManager

		#region DisplayNewToolContextMenu

        /// <summary>
        /// Displays a context menu that allows the designer to add a new tool.
        /// </summary>
        /// <param name="placeHolder">Tool for which to display the menu.</param>
        /// <param name="screenPt">Screen point where the menu should be displayed.</param>
		public override void DisplayNewToolContextMenu( NewToolPlaceHolderTool placeHolder, Point screenPt )
		{
            if (this.InternalManager == null)
                return;

			this.CloseToolContextMenus();

			this.ManagerBeingDesigned.ToolBeingCustomized = null;

            this.PlaceHolderTool = placeHolder;
			DesignerUtilities.InitializeNewToolPopupMenu(this.InternalManager, this.ManagerBeingDesigned, true);
			// the popup menu will be displayed off of the new tool button unless there is not enough space - then it
			// will be displayed somewhere without covering the tool button
			this.InternalManager.ShowPopup("new_tool_menu", screenPt, (Control)null, Rectangle.Empty, DropDownPosition.BelowExclusionRect, (Control)null);
		}

		#endregion DisplayNewToolContextMenu

		#region DisplayToolContextMenu

        /// <summary>
        /// Displays a context menu that allows the designer to customize the tool.
        /// </summary>
        /// <param name="tool">Tool for which to display the menu.</param>
        /// <param name="pt">Screen point where the menu should be displayed.</param>
        /// <param name="exclusionRect">Screen rectangle that the popup menu should not cover.</param>
        /// <param name="dropdownPosition">One of the <see cref="DropDownPosition"/> values</param>
        public override void DisplayToolContextMenu(ToolBase tool, Point pt, Rectangle exclusionRect, DropDownPosition dropdownPosition)
        {
			((IToolbarCustomizer)this).CloseToolContextMenus();

            if (tool == null)
                return;

            if (this.InternalManager == null)
                return;

            if (!tool.CanBeModified)
                return;

            this.ToolBeingEdited = tool;

			DesignerUtilities.InitializeEditToolPopupMenu(this.InternalManager, this.ToolBeingEdited, true, this.IsDesignMode);
			this.InternalManager.ShowPopup("context_menu", pt, (Control)null, exclusionRect, dropdownPosition, (Control)null);
		}

		#endregion DisplayToolContextMenu

		#region DisplayToolbarList

        /// <summary>
        /// Displays a context menu that allows the designer to pick a toolbar.
        /// </summary>
        /// <param name="screenPt">Screen point where the menu should be displayed.</param>
        public override void DisplayToolbarList(Point screenPt)
        {
            ((IToolbarCustomizer)this).CloseToolContextMenus();

            if (!this.ShouldDisplayToolbarList)
                return;

            this.ToolbarListAgent.MenuItems.Clear();

            foreach (UltraToolbar toolbar in this.ManagerBeingDesigned.Toolbars)
            {
                if (toolbar.IsMainMenuBar)
                    continue;

                this.ToolbarListAgent.MenuItems.Add(new ToolbarListMenuItem(toolbar));
            }

			this.ToolbarListAgent.DropDown(this.DockWithinContainer, screenPt, Rectangle.Empty, DropDownPosition.BelowExclusionRect, false, true, false, true);
        }

        #endregion DisplayToolbarList

        #region ExpandToolbarsToDisplayAllTools

        /// <summary>
        /// Returns whether toolbars should be expanded so that all tools can be displayed.
        /// </summary>
        public override bool ExpandToolbarsToDisplayAllTools
        {
            get { return true; }
        }

        #endregion ExpandToolbarsToDisplayAllTools

        #region OnEnterCustomizeMode

        /// <summary>
        /// Notifies the customizer to enter customize mode.
        /// </summary>
        /// <param name="managerBeingDesigned">Manager that is being designed.</param>
        public override void OnEnterCustomizeMode(UltraToolbarsManager managerBeingDesigned)
        {
            base.OnEnterCustomizeMode(managerBeingDesigned);
            this.LastSelectedObject = null;
        }

        #endregion OnEnterCustomizeMode

        #region OnExitCustomizeMode

        /// <summary>
        /// Notifies the customizer to exit customize mode.
        /// </summary>
        public override void OnExitCustomizeMode()
		{
			base.OnExitCustomizeMode();
            this.LastSelectedObject = null;
		}

		#endregion OnExitCustomizeMode

		#region OnExistingToolsInserted

        /// <summary>
        /// Notifies the customizer that existing tools were inserted in the collection.
        /// </summary>
        /// <param name="destination">Owning collection that tools were added to.</param>
		public override void OnExistingToolsInserted(ToolsCollectionBase destination)
		{
			if (destination != null)
			{
				if (destination.OwnerIsPopupMenu)
					((PopupMenuTool)destination.Owner).RefreshDropDownContents();
				else if (destination.Owner is UltraTaskPaneToolbar)
					((UltraTaskPaneToolbar)destination.Owner).NavigationMenuTool.RefreshDropDownContents();
				else if (destination.Owner is ApplicationMenuArea)
					((ApplicationMenuArea)destination.Owner).ApplicationMenu.RefreshDropDownContents();
				else if (destination.Owner is UltraToolbarBase)
				{
					UltraToolbarBase toolbar = destination.Owner as UltraToolbarBase;

					if (toolbar.IsAnyToolOpen &&
						toolbar.ToolbarsManager != null &&
						toolbar.QuickCustomizeTool != null &&
						toolbar.QuickCustomizeTool.IsOpen)
					{
						if (toolbar is QuickAccessToolbar)
						{
							UltraToolbarsDockArea hostArea = ((QuickAccessToolbar)toolbar).Ribbon.RibbonContainer;

							// we need to verify the elements in order to pick up the added
							// tool so it will be incorporated into the display
							//
							if (hostArea != null)
								hostArea.MainUIElement.VerifyChildElements();
						}

						toolbar.QuickCustomizeTool.RefreshDropDownContents();

						// We need to refresh the currently selected objects because refreshing the UI
						// elements may have re-created the tools. The recreation process clones the
						// tools which causes the original tools' (which are the ones being customized)
						// ClonedFromTool property to be set to the new internal tool.
						//
						if ( this.SelectedObject is ToolBase )						
						{
							ToolBase selectedTool  = (ToolBase)this.SelectedObject;
							if ( selectedTool.OwnerIsToolbarInternal && selectedTool.OwningToolbarInternal.IsBumpedToolsToolbar && 
                                ( selectedTool.OwningToolbarInternal.MainRootToolbar == toolbar) )
							{
                                QuickCustomizeAgentBase quickMenu = toolbar.QuickCustomizeTool.MenuAgent as QuickCustomizeAgentBase;
								if ( null != quickMenu && null != quickMenu.BumpedToolsToolbar )
								{
									foreach ( ToolBase bumpedTool in quickMenu.BumpedToolsToolbar.Tools )
									{
										if ( bumpedTool.ClonedFromTool == selectedTool.ClonedFromTool )
										{
											this.ToolBeingEdited = bumpedTool;
											bumpedTool.ToolbarsManager.ToolBeingCustomized = bumpedTool;
											break;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		#endregion OnExistingToolsInserted

		#region OnNewToolAdded

        /// <summary>
        /// Notifies the customizer that a new tool was added.
        /// </summary>
        /// <param name="tool">Tool that was added.</param>
        public override void OnNewToolAdded(ToolBase tool)
		{
			ToolBase toolBeingDesigned = this.ToolBeingCustomized;

            if (toolBeingDesigned != null && 
                toolBeingDesigned.OwnerIsToolbarInternal &&
                toolBeingDesigned.OwningToolbarInternal.IsBumpedToolsToolbar)
            {
                toolBeingDesigned = toolBeingDesigned.ClonedFromTool;
            }

            if (toolBeingDesigned == null)
                return;

			int targetIndex = toolBeingDesigned.ParentCollection.IndexOf(toolBeingDesigned);
			if (targetIndex < 0)
				targetIndex = toolBeingDesigned.ParentCollection.Count;

			// Add the new tool to the collection using InternalInsertAt.
			// 
			toolBeingDesigned.ParentCollection.InternalInsertAt(tool, targetIndex, false);

			// We want to move the new group status to the tool to the right of the existing tool.
			//
			if (toolBeingDesigned.InstanceProps.IsFirstInGroup)
			{
				toolBeingDesigned.InstanceProps.IsFirstInGroup = false;
				toolBeingDesigned.ParentCollection[targetIndex].InstanceProps.IsFirstInGroup = true;
			}

			// notifies the customizer that more tools were added to the tools collection. The
			// customizer may have hold of the UI element of the tool so it can invalidate the 
			// toolbar to update it if it needs to be updated.
			// 
			this.OnExistingToolsInserted( toolBeingDesigned.ParentCollection );
		}

		#endregion OnNewToolAdded

		#region OnToolbarsManagerInitialized

        /// <summary>
        /// Notifies the customizer that the toolbars manager has been initialized.
        /// </summary>
        /// <param name="manager">Manager that was initialized.</param>
        public override void OnToolbarsManagerInitialized(UltraToolbarsManager manager)
        {
			this.LastSelectedObject = null;

			base.OnToolbarsManagerInitialized(manager);
		}

		#endregion OnToolbarsManagerInitialized

		#region SelectedObject

        /// <summary>
        /// Returns the selected object.
        /// </summary>
        public override object SelectedObject
        {
            get { return this.LastSelectedObject; }
        }

		#endregion SelectedObject

		#region ShouldDisplayInsertionPoint

        /// <summary>
        /// Returns a value indicating whether the customizer should display an insertion point next to the
        /// specified tool.
        /// </summary>
        /// <param name="tool">Tool for which to test.</param>
        /// <param name="toolElement">Tool UI element for which to test.</param>
        public override bool ShouldDisplayInsertionPoint(ToolBase tool, UIElement toolElement)
        {
            return this.isProcessingNewToolMenuClick &&
                tool != null && 
                 tool == this.ToolBeingCustomized &&
                 tool.ParentCollection.GetOccurrenceNumber(tool) == this.ToolBeingCustomized.ParentCollection.GetOccurrenceNumber(this.ToolBeingCustomized);
        }

		#endregion ShouldDisplayInsertionPoint

		#region Dispose

        /// <summary>
        /// Releases resources.
        /// </summary>
        public override void Dispose()
		{
			if (this.internalToolbarsManager != null)
			{
				this.internalToolbarsManager.Dispose();
				this.internalToolbarsManager = null;
			}

			base.Dispose();
		}

		#endregion Dispose

		#endregion Base class overrides

		#region Properties

		#region PlaceHolderTool

        /// <summary>
        /// Accessor for property backer.
        /// </summary>
        protected NewToolPlaceHolderTool PlaceHolderTool
        {
			get { return this.placeHolderTool; }
			set
			{
				this.placeHolderTool = value;
				toolBeingEdited = null;
			}
        }

		#endregion PlaceHolderTool

		#region ToolBeingEdited

        /// <summary>
        /// Accessor for property backer.
        /// </summary>
        protected ToolBase ToolBeingEdited
        {
			get { return this.toolBeingEdited; }
			set
			{
				this.toolBeingEdited = value;
				placeHolderTool = null;
			}
        }

        #endregion ToolBeingEdited

		#region LastSelectedObject

        /// <summary>
        /// The instance being edited.
        /// </summary>
        protected internal object LastSelectedObject
        {
            get { return this.lastSelectedObject; }
            set
            {
				if ( value == this.lastSelectedObject )
					return;

				// When we were storing the tool instead of the toolbar instance,
				// we could have a toolbar instance but there is nothing to invalidate.
				//
				if (this.lastSelectedObject is UltraToolbarBase && 
					!((UltraToolbarBase)this.lastSelectedObject).Disposed && 
					((UltraToolbarBase)this.lastSelectedObject).UIElement != null)
					((UltraToolbarBase)this.lastSelectedObject).UIElement.Invalidate(false);

				// invalidate the old one even though we will do so again after making sure
				// we have a valid one below just so we don't invalidate an invalid element
				//
				if (this.lastSelectedObject is RibbonTab)
					(this.lastSelectedObject as RibbonTab).InvalidateTabItem();

				if (this.lastSelectedObject is RibbonGroup)
					(this.lastSelectedObject as RibbonGroup).InvalidateElements();

				if (this.lastSelectedObject is ApplicationMenu)
					(this.lastSelectedObject as ApplicationMenu).Ribbon.InvalidateApplicationMenuButton();

				if (this.lastSelectedObject is ContextualTabGroup)
					(this.lastSelectedObject as ContextualTabGroup).InvalidateCaption();


				// do not set the tool instance being customized to null if the newly selected object is a tool.
				//
				if (value != null &&
					!(value is ToolBase) )
					this.ManagerBeingDesigned.ToolBeingCustomized = null;

                this.lastSelectedObject = value;

				if (value is UltraToolbarBase && ((UltraToolbarBase)value).UIElement != null)
					((UltraToolbarBase)value).UIElement.Invalidate(false);

				if (this.lastSelectedObject is RibbonTab)
					(this.lastSelectedObject as RibbonTab).InvalidateTabItem();

				if (this.lastSelectedObject is RibbonGroup)
					(this.lastSelectedObject as RibbonGroup).InvalidateElements();

				if (this.lastSelectedObject is ApplicationMenu)
					(this.lastSelectedObject as ApplicationMenu).Ribbon.InvalidateApplicationMenuButton();

				if (this.lastSelectedObject is ContextualTabGroup)
					(this.lastSelectedObject as ContextualTabGroup).InvalidateCaption();

				// There is no need to pass along inherited instances to the customizer
				// since we will not allow changes to the definition of them anyway.
				//
				if (value is UltraToolbarBase && ((UltraToolbarBase)value).Inherited)
					this.lastSelectedObject = null;
				else if (value is ToolBase && ((ToolBase)value).Inherited)
					this.lastSelectedObject = null;
				else if (value is RibbonGroup && !((RibbonGroup)value).CanBeModified)
					this.lastSelectedObject = null;
				else if (value is RibbonTab && !((RibbonTab)value).CanBeModified)
					this.lastSelectedObject = null;


				// Mini toolbar designer listens to the selection service to show and position the mini toolbar.
				// When a tool is selected, we would like to position/show the mini toolbar one last time.
				// Once the focus has been shifted back to the app, then we can hide the mini toolbar.
				// 
				if ( value is ToolBase )
				{
					MiniToolbarDesigner miniToolbarDesigner = this.ManagerBeingDesigned.MiniToolbarDesigner;
					if ( null != miniToolbarDesigner )
						miniToolbarDesigner.ActiveControl = miniToolbarDesigner.MiniToolbarWindow;
				}


                System.ComponentModel.TypeDescriptor.Refresh( this.ManagerBeingDesigned );
            }
        }

        #endregion LastSelectedObject

        #region ToolbarListAgent

        private ToolbarListMenuAgent ToolbarListAgent
        {
            get
            {
                if (this.toolbarListAgent == null)
                {
                    if (!this.IsDisposed)
                    {
                        if (ShouldDisplayToolbarList)
                        {
                            this.toolbarListAgent = new ToolbarListMenuAgent(this.InternalManager);
                        }
                    }
                }
                return this.toolbarListAgent;
            }
        }

        #endregion ToolbarListAgent

        #region ToolBeingCustomized

        /// <summary>
        /// Returns the tool instance being customized.
        /// </summary>
        protected ToolBase ToolBeingCustomized
        {
            get
            {
                if (this.toolBeingEdited != null)
                    return this.toolBeingEdited;

                return this.placeHolderTool;
            }
        }

        #endregion ToolBeingCustomized

		#endregion Properties

        #region Methods

		#region OnContextMenuDropDown
		protected virtual void OnToolContextMenuDropDown(object sender, ToolDropdownEventArgs e)
		{
			if (e.Tool.Key == "new_tool_menu")
			{
				DesignerUtilities.InitializeNewToolPopupMenu(this.InternalManager, this.ManagerBeingDesigned, false);
			}
		}
		#endregion //OnContextMenuDropDown	
    
		#region OnContextMenuCloseup

		/// <summary>
		/// Invoked when a tool's popup window or menu item dropdown portion is about to close up.
		/// </summary>
		/// <param name="sender">Object that sends the event.</param>
		/// <param name="e">Event arguments</param>
		protected virtual void OnToolContextMenuCloseup(object sender, ToolDropdownEventArgs e)
		{
			DesignerUtilities.ProcessEditToolPopupMenuCloseUp(this.ToolBeingEdited,
				this.IsDesignMode, e);
		}

		#endregion OnContextMenuCloseup

		#region OnContextMenuClick
		protected virtual void OnToolContextMenuClick(object sender, ToolClickEventArgs e)
		{
			// process control list (Gallery or Combo) items
			if( DesignerUtilities.ProcessControlListPopupMenuClick( this.toolBeingEdited, this.IsDesignMode, e ) )
				return;

			// process the ribbon size items
			if( DesignerUtilities.ProcessRibbonSizeMenuClick( this.toolBeingEdited, this.IsDesignMode, e ) )
				return;

            if (DesignerUtilities.ProcessToolImagesMenuClick(this.toolBeingEdited, this.IsDesignMode, e))
                return;

			// process any tools added to the tools menu
			if ( DesignerUtilities.ProcessEditToolPopupMenuClick(this.toolBeingEdited, this.IsDesignMode, e) )
				return;

			ToolBase tool = this.ToolBeingCustomized;

			// Track while the new tool popup menu click is processed so that the
			// insertion indicator is displayed after the appropriate tool.
			// 
			bool oldIsProcessingNewToolMenuClick = this.isProcessingNewToolMenuClick;
			this.isProcessingNewToolMenuClick = true;
			try
			{
				UIElement uiElement = tool.UIElement;
				if ( null != uiElement && null != uiElement.Parent )
					// Invalidate the parent instead that way all the siblings (including the toolbar
					// into which the tool was added to) as well as the tool itself get invalidated.
					// This way the indicator will be drawn appropriately.
					// 
					uiElement.Parent.Invalidate( false );

				if ( DesignerUtilities.ProcessNewToolPopupMenuClick( this.ManagerBeingDesigned, this, tool, e ) )
					return;
			}
			finally
			{
				this.isProcessingNewToolMenuClick = oldIsProcessingNewToolMenuClick;
				UIElement uiElement = tool.UIElement;
				if ( null != uiElement && null != uiElement.Parent )
					// Invalidate the parent instead that way all the siblings (including the toolbar
					// into which the tool was added to) as well as the tool itself get invalidated.
					// This way the indicator will be drawn appropriately.
					// 
					uiElement.Parent.Invalidate( false );
			}
		}
		#endregion //OnContextMenuClick

		#endregion Methods

    }
}
