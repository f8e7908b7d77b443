/*
 * Lets a design-time user drag one tool straight to another toolbar or ribbon.
 * EnterQuickCustomizeMode screens the tool and checks unmanaged-code permission. It then puts the
 * tool's manager into customize mode with this instance, marks the tool as being customized and
 * starts the drag. A Form created on first use serves as the capture control, and its mouse events
 * are relayed to the manager's customize-dialog handlers. Customize mode ends when the drag ends
 * or when a drop-down activates. Entering customize mode subscribes to
 * DropDownManager.ActivationChanged, and exiting it unsubscribes.
 */
using System;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	#region QuickToolCustomizer
	// Allows the user to quickly drag tools from one toolbar or a ribbon to another.
	//
	internal class QuickToolCustomizer : ToolbarCustomizerBase
	{
		#region DockWithinContainer
		/// <summary>
		/// Null until ControlToReceiveCapture or DockWithinContainer is first read, and null again
		/// after Dispose.
		/// </summary>
		private Control dockWithinContainer;
		private Control DockWithinContainer
		{
			get
			{
				// The IsDisposed test stops a new form from being created once Dispose has run, so
				// a read after disposal returns null.
				if ( null == this.dockWithinContainer && ! this.IsDisposed )
				{
					// We can't create since in the constructor we don't know
					// what the ManagerBeingDesigned is and so we do know what to
					// parent this lightweight control container to.
					//
					this.dockWithinContainer = new Form( );

					// These three handlers forward mouse input that reaches the capture form to
					// the manager; Dispose removes the same three before disposing the form.
					this.dockWithinContainer.MouseDown += new MouseEventHandler( this.OnDockWithinContainerMouseDown );
					this.dockWithinContainer.MouseUp += new MouseEventHandler( this.OnDockWithinContainerMouseUp );
					this.dockWithinContainer.MouseMove += new MouseEventHandler( this.OnDockWithinContainerMouseMove );
				}

				return this.dockWithinContainer;
			}
		}
		#endregion // DockWithinContainer

		#region ControlToReceiveCapture
		protected override Control ControlToReceiveCapture
		{
			get
			{
				// Reading this property is what creates the form and hooks its mouse events.
				return this.DockWithinContainer;
			}
		}
		#endregion // ControlToReceiveCapture
		
		#region Dispose
		public override void Dispose( )
		{
			if ( null != this.dockWithinContainer )
			{
				this.dockWithinContainer.MouseDown -= new MouseEventHandler( this.OnDockWithinContainerMouseDown );
				this.dockWithinContainer.MouseUp -= new MouseEventHandler( this.OnDockWithinContainerMouseUp );
				this.dockWithinContainer.MouseMove -= new MouseEventHandler( this.OnDockWithinContainerMouseMove );

				this.dockWithinContainer.Dispose( );
				// Clearing the field makes a second Dispose skip this block.
				this.dockWithinContainer = null;
			}

			base.Dispose( );
		}
		#endregion // Dispose

		#region DragItemEnd
		public override void DragItemEnd( DragItemType itemType  )
		{
			base.DragItemEnd( itemType );

			// Mode is exited only while the manager is still customizing with this instance as its
			// dialog, so another customizer that took over is left alone.
			if ( null != this.ManagerBeingDesigned
				&& this.ManagerBeingDesigned.Customizing 
				&& this.ManagerBeingDesigned.CustomizeDialog == this )
				this.ManagerBeingDesigned.ExitCustomizeMode( this );
		}
		#endregion // DragItemEnd
		
		#region OnEnterCustomizeMode
		public override void OnEnterCustomizeMode( UltraToolbarsManager managerBeingDesigned )
		{
			base.OnEnterCustomizeMode( managerBeingDesigned );

			// The permission is asserted only when Utilities.CanAssert allows it. A
			// SecurityException is swallowed, which leaves the handler unsubscribed, so a
			// drop-down opening will not end the mode.
			SecurityPermission sp = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

			try
			{

				if ( Utilities.CanAssert )
					sp.Assert( );

				DropDownManager.ActivationChanged += new DropDownManager.ActivationChangedEventHandler( OnActivationChanged );
			}
			catch ( SecurityException ){ }
		}
		#endregion // OnEnterCustomizeMode

		#region OnExitCustomizeMode
		public override void OnExitCustomizeMode( )
		{
			base.OnExitCustomizeMode( );

			SecurityPermission sp = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

			try
			{

				if ( Utilities.CanAssert )
					sp.Assert( );

				// Removing a freshly built delegate works because delegate removal matches on
				// target and method, not on instance.
				DropDownManager.ActivationChanged -= new DropDownManager.ActivationChangedEventHandler( OnActivationChanged );
			}
			catch ( SecurityException ){ }
		}
		#endregion // OnExitCustomizeMode

		#region ShowDialog
		public override DialogResult ShowDialog( Form form )
		{
			return DesignerUtilities.ShowDialog( this.ManagerBeingDesigned, form, false );
		}
		#endregion // ShowDialog

		#region OnDockWithinContainerMouseDown
		private void OnDockWithinContainerMouseDown( object sender, MouseEventArgs e )
		{
			this.ManagerBeingDesigned.OnCustomizeDialogMouseDown( e );
		}
		#endregion // OnDockWithinContainerMouseDown

		#region OnDockWithinContainerMouseUp
		private void OnDockWithinContainerMouseUp( object sender, MouseEventArgs e )
		{
			this.ManagerBeingDesigned.OnCustomizeDialogMouseUp( e );
		}
		#endregion // OnDockWithinContainerMouseUp

		#region OnDockWithinContainerMouseMove
		private void OnDockWithinContainerMouseMove( object sender, MouseEventArgs e )
		{
			this.ManagerBeingDesigned.OnCustomizeDialogMouseMove( e );
		}
		#endregion // OnDockWithinContainerMouseMove

		#region EnterQuickCustomizeMode
		/// <summary>
		/// Returns false without touching the manager for a null tool, a tool with no manager, or a
		/// special tool. It also returns false for a ribbon-group or application-menu tool when the
		/// customizer can't affect the ribbon, for a tool on a toolbar that disallows customizing,
		/// or when the permission check fails.
		/// </summary>
		internal bool EnterQuickCustomizeMode( ToolBase tool )
		{
			if ( null == tool )
				return false;

			UltraToolbarsManager tbMgr = tool.ToolbarsManager;
			if ( null == tbMgr )
				return false;			

			if ( tool.IsSpecialTool )
				return false;

			// Don't show quick tool customizer for ribbon groups that belong
			// to ribbon tabs that don't belong to this tool manager's Ribbon.
			//
			if ( tool.OwnerIsRibbonGroup && ! tbMgr.CanCustomizerAffectRibbon )
				return false;

            if (tool.OwnerIsApplicationMenuArea && !tbMgr.CanCustomizerAffectRibbon)
                return false;		

			// Don't allow tools on toolbars that don't allow customizing.
			//
            if ( tool.OwnerIsToolbarInternal && !tool.OwningToolbarInternal.AllowCustomizeResolved )
				return false;

			SecurityPermission sp = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

			try
			{
				// A SecurityException from the permission check is the only failure handled here,
				// and it returns before customize mode is entered.
				ToolbarsManagerUtilities.VerifyPermission( sp );
			}
			catch ( SecurityException )
			{
				return false;
			}

			// Customize mode is entered with this instance before the drag starts; DragItemEnd and
			// OnActivationChanged later leave it through ExitCustomizeMode(this).
			tbMgr.EnterCustomizeMode( this );

			tbMgr.ToolBeingCustomized = tool;

			tbMgr.OnDragToolBegin( tool );

			// True only if the manager accepted this tool as the one being dragged; on false,
			// customize mode has still been entered.
			return tbMgr.ToolBeingDragged == tool;
		}
		#endregion // EnterQuickCustomizeMode

		#region OnActivationChanged
		
		private void OnActivationChanged( object sender, DropDownManager.ActivationChangedEventArgs e )
		{
			// Only DropDown activations end customize mode; other activation types are ignored.
			if ( DropDownManager.ActivationChangeType.DropDown == e.Type && null != this.ManagerBeingDesigned )
				this.ManagerBeingDesigned.ExitCustomizeMode( this );
		}
		#endregion // OnActivationChanged
	}
	#endregion // QuickToolCustomizer
}
