/*
 * Models the MDI parent's main menu bar, which belongs to a single toolbars manager. It reports
 * itself as the main menu bar and refuses customizing, dragging and cloning. Its dock area is the
 * manager's ribbon container, and accessibility parent, navigation and notifications are passed to
 * that container. Close, minimize and restore system action tools are created once and cached, but
 * only when the manager has a system menu. Minimize and restore also need a maximized active MDI
 * child with a minimize or maximize box.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using System;
	using System.Drawing.Design;
	using System.Security.Permissions;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows.Forms;
	using System.Drawing;
	using Infragistics.Win.AppStyling;
	#region MdiParentMainMenuBar

	internal class MdiParentMainMenuBar : UltraToolbarBase
	{
		#region Constructor

		internal MdiParentMainMenuBar(UltraToolbarsManager toolbarsManager)
		{
			// The settings object is built with this bar and returned through SettingsInternal.
			this.toolbarsManager = toolbarsManager;

			this.settings = new Infragistics.Win.UltraWinToolbars.MdiParentMainMenuBarSettings(this);
		}

		#endregion Constructor

		#region Methods

		#region AccessibleParent

		internal override AccessibleObject AccessibleParent
		{
			get
			{
				UltraToolbarsDockArea dockArea = this.DockArea;
				// A null dock area yields a null accessible parent.
				return null != dockArea ? dockArea.AccessibilityObject : null;
			}
		}

		#endregion // AccessibleParent

		#region AllowCustomizeResolved

		internal override bool AllowCustomizeResolved
		{
			get
			{
				// Fixed at false, so a customize check such as the one in EnterQuickCustomizeMode
				// rejects tools owned by this bar.
				return false;
			}
		}

		#endregion // AllowCustomizeResolved

		#region CanBeDragged

		internal override bool CanBeDragged
		{
			get
			{
				return false;
			}
		}

		#endregion // CanBeDragged

		#region SettingsInternal

		internal override ToolbarSettingsBase SettingsInternal
		{
			get
			{ 
				return this.settings;
			}
		}

		#endregion // SettingsInternal

		#region IsMainMenuBarInternal

		internal override bool IsMainMenuBarInternal
		{
			get
			{
				return true;
			}
		}

		#endregion // IsMainMenuBarInternal

		#region ToolbarsManager

		public override UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.toolbarsManager;
			}
		}

		#endregion // ToolbarsManager

		#region ToolbarType

		internal override ToolbarType ToolbarType
		{
			get
			{
				return ToolbarType.MdiParentMenuBar;
			}
		}

		#endregion // ToolbarType

		#region UIElementType

		internal override Type UIElementType
		{
			get
			{
				return typeof(ToolbarUIElement);
			}
		}

		#endregion // UIElementType

		#region UIRole

		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole(this.toolbarsManager, StyleUtils.Role.MdiParentMenuBar);
			}
		}

		#endregion // UIRole

		#region AccessibilityNotifyClientsInternal

		internal override void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
		{
			UltraToolbarsDockArea dockArea = this.DockArea;

			// Notifications are dropped when there is no dock area.
			if (dockArea != null)
				dockArea.AccessibilityNotifyClientsInternal(accEvent, childID);
		}

		#endregion //AccessibilityNotifyClientsInternal

		#region Clone

		/// <summary>
		/// Throws NotSupportedException, so any code that clones toolbars must skip this bar.
		/// </summary>
		internal override UltraToolbarBase Clone()
		{
			//We shouldn't be cloning this bar. It should be unique to the UltraToolbarsManager
			throw new NotSupportedException();
		}

		#endregion // Clone

		#region Navigate

		internal override AccessibleObject Navigate(AccessibleNavigation navdir)
		{
			UltraToolbarsDockArea dockArea = this.DockArea;

			// Without a dock area, navigation returns null.
			if (dockArea != null)
				return dockArea.NavigateToolbar(this, navdir);

			return null;
		}
		
		#endregion // Navigate

		#endregion // Methods

		#region Properties

		#region Private/Internal Properties

		#region CloseWindowTool

		internal override SystemActionTool CloseWindowTool
		{
			get
			{
				// Close needs only a manager and a system menu; unlike minimize and restore, it
				// does not depend on the active MDI child's state.
				if ( null == this.ToolbarsManager )
					return null;

				if ( null == this.ToolbarsManager.SystemMenu )
					return null;

				// Created on the first qualifying read and reused afterwards.
				if ( null == this.closeWindowTool )
					this.closeWindowTool = new SystemActionTool( "", this, ActionType.CloseWindow, false, null );

				return this.closeWindowTool;
			}
		}

		#endregion // CloseWindowTool

		#region MinimizeWindowTool

		internal override SystemActionTool MinimizeWindowTool
		{
			get
			{
				if ( null == this.ToolbarsManager )
					return null;

				if ( null == this.ToolbarsManager.SystemMenu )
					return null;
				
				// Example: a maximized child with MinimizeBox false and MaximizeBox true gets a
				// tool. If both boxes are false, or the child is not maximized, the result is
				// null.
				if ( null == this.ToolbarsManager.ActiveMdiChildForm 
					|| FormWindowState.Maximized != this.ToolbarsManager.ActiveMdiChildForm.WindowState
					|| ( ! this.ToolbarsManager.ActiveMdiChildForm.MinimizeBox && ! this.ToolbarsManager.ActiveMdiChildForm.MaximizeBox ) )
					return null;

				// The cached tool survives later reads that return null, and is handed out again
				// once the conditions hold.
				if ( null == this.minimizeWindowTool )
					this.minimizeWindowTool = new SystemActionTool( "", this, ActionType.MinimizeWindow, false, null );

				return this.minimizeWindowTool;
			}
		}

		#endregion // MinimizeWindowTool

		#region RestoreWindowTool

		internal override SystemActionTool RestoreWindowTool
		{
			get
			{
				if ( null == this.ToolbarsManager )
					return null;

				if ( null == this.ToolbarsManager.SystemMenu )
					return null;
				
				// Same conditions as MinimizeWindowTool, so restore and minimize appear together
				// or not at all.
				if ( null == this.ToolbarsManager.ActiveMdiChildForm 
					|| FormWindowState.Maximized != this.ToolbarsManager.ActiveMdiChildForm.WindowState
					|| ( ! this.ToolbarsManager.ActiveMdiChildForm.MinimizeBox && ! this.ToolbarsManager.ActiveMdiChildForm.MaximizeBox ) )
					return null;

				if ( null == this.restoreWindowTool )
					this.restoreWindowTool = new SystemActionTool( "", this, ActionType.RestoreWindow, false, null );

				return this.restoreWindowTool;
			}
		}

		#endregion // RestoreWindowTool

		#region ShowSystemMenu

		internal override bool ShowSystemMenu 
		{
			get 
			{
				// False while customizing, with no active MDI child, or when the manager's
				// SystemMenuToolbar is a different toolbar; the comparison is by reference.
				if ( null == this.ToolbarsManager || this.ToolbarsManager.Customizing 
					|| null == this.ToolbarsManager.ActiveMdiChildForm
					|| !object.ReferenceEquals( this.ToolbarsManager.SystemMenuToolbar, this ) )
					return false;

				return null != this.ToolbarsManager.SystemMenu;
			}
		}

		#endregion // ShowSystemMenu

		#region SystemMenuToolSize

		internal override System.Drawing.Size SystemMenuToolSize
		{
            get
            {
                // SystemMenu is dereferenced only after ShowSystemMenu is true, which already
                // required it to be non-null.
                if (!this.ShowSystemMenu)
                    return Size.Empty;

                return this.ToolbarsManager.SystemMenu.CalculateLogicalSizeOfToolInstanceHelper();
            }
		}

		#endregion // SystemMenuToolSize

		#region DockArea
		internal UltraToolbarsDockArea DockArea
		{
			get
			{
				// The dock area is read from the ribbon's container on every access rather than
				// stored, so it follows whatever container the ribbon currently has.
				return this.toolbarsManager.Ribbon.RibbonContainer;
			}
		}
		#endregion //DockArea

		#endregion // Private/Internal Properties

		#endregion // Properties

		#region Data

		private UltraToolbarsManager toolbarsManager;

		/// <summary>
		/// Cached system action tools, filled lazily by the matching properties.
		/// </summary>
		private SystemActionTool closeWindowTool;
		private SystemActionTool restoreWindowTool;
		private SystemActionTool minimizeWindowTool;

		private MdiParentMainMenuBarSettings settings;

		#endregion Data
	}

	#endregion // MdiParentMainMenuBar
}
