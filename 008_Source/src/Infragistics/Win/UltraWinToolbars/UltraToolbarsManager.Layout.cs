// UltraToolbarsManager: dock areas, floating toolbar windows, pager controls and the controls the tools contain;
// written from its callers.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Pager;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager
	{
		#region Member Variables

		private readonly Dictionary<UltraToolbar, FloatingToolbarWindowBase>	floatingWindows = new Dictionary<UltraToolbar, FloatingToolbarWindowBase>();
		private readonly Dictionary<UltraToolbarBase, UltraPagerContentControl>	pagerControls = new Dictionary<UltraToolbarBase, UltraPagerContentControl>();
		private Timer															floatingToolbarFadeTimer;
		private Form															hookedForm;

		#endregion // Member Variables

		#region Dock Areas

		// Called by a dock area when it is given this manager.
		internal void RegisterDockArea( UltraToolbarsDockArea dockArea )
		{
			if ( this.dockAreas.Contains( dockArea ) )
				return;

			this.dockAreas.Add( dockArea );

			if ( this.initialized )
			{
				foreach ( UltraToolbar toolbar in this.toolbars )
				{
					if ( toolbar.VisibleResolved && toolbar.DockedPosition == dockArea.DockedPosition )
						this.AddToolbarToDockArea( toolbar );
				}
			}
		}

		// Called by a dock area when it leaves this manager or is disposed.
		internal void UnregisterDockArea( UltraToolbarsDockArea dockArea )
		{
			this.dockAreas.Remove( dockArea );
		}

		/// <summary>
		/// Returns the dock areas along the sides of the manager's container.
		/// </summary>
		internal UltraToolbarsDockArea[] GetDockAreas()
		{
			return this.dockAreas.ToArray();
		}

		/// <summary>
		/// Returns the usable dock area on the specified side, or null.
		/// </summary>
		internal UltraToolbarsDockArea GetValidDockArea( DockedPosition position )
		{
			foreach ( UltraToolbarsDockArea dockArea in this.dockAreas )
			{
				if ( dockArea.DockedPosition == position && !dockArea.IsDisposed && !dockArea.Disposing )
					return dockArea;
			}

			return null;
		}

		/// <summary>
		/// Returns the dock area the toolbar is shown in: the one on its side, or its floating window's.
		/// </summary>
		internal UltraToolbarsDockArea GetToolbarDockArea( UltraToolbarBase toolbar )
		{
			UltraToolbar ultraToolbar = toolbar as UltraToolbar;

			if ( null != ultraToolbar && ultraToolbar.DockedPosition == DockedPosition.Floating )
			{
				FloatingToolbarWindowBase window = this.GetFloatingWindow( ultraToolbar );
				return null != window ? window.DockArea : null;
			}

			foreach ( UltraToolbarsDockArea dockArea in this.dockAreas )
			{
				foreach ( DockRow row in dockArea.DockRows )
				{
					if ( row.Toolbars.Contains( toolbar ) )
						return dockArea;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the element of the first dock area, or null.
		/// </summary>
		internal ControlUIElementBase GetDockAreaControlElement()
		{
			return this.dockAreas.Count > 0 ? this.dockAreas[0].MainUIElement : null;
		}

		/// <summary>
		/// Shows the toolbar where its DockedPosition, DockedRow and DockedColumn say.
		/// </summary>
		internal void AddToolbarToDockArea( UltraToolbar toolbar )
		{
			this.AddToolbarToDockArea( toolbar, false );
		}

		/// <summary>
		/// Shows the toolbar; returnToRelativeLocation puts it back beside the toolbars it was next to when it was hidden.
		/// </summary>
		internal void AddToolbarToDockArea( UltraToolbar toolbar, bool returnToRelativeLocation )
		{
			if ( !this.initialized || this.initializing || null == toolbar || !toolbar.VisibleResolved )
				return;

			if ( toolbar.DockedPosition == DockedPosition.Floating )
			{
				this.RemoveToolbarFromDockArea( toolbar );
				this.ShowFloatingWindow( toolbar );
				return;
			}

			this.DestroyFloatingWindowForToolbar( toolbar );

			UltraToolbarsDockArea dockArea = this.GetValidDockArea( toolbar.DockedPosition );

			if ( null == dockArea )
				return;

			int row = toolbar.DockedRow;
			int column = toolbar.DockedColumn;

			if ( returnToRelativeLocation )
				this.GetRelativeReturnLocation( toolbar, dockArea, ref row, ref column );

			UltraToolbarsDockArea currentArea = this.GetToolbarDockArea( toolbar );

			if ( null != currentArea && currentArea != dockArea )
				currentArea.RemoveToolbar( toolbar );

			dockArea.AddToolbar( toolbar, row, column );
		}

		// Places a toolbar that was hidden beside a toolbar it was next to at the time (its RelativeHiddenToolbarInfo).
		private void GetRelativeReturnLocation( UltraToolbar toolbar, UltraToolbarsDockArea dockArea, ref int row, ref int column )
		{
			foreach ( DockRow dockRow in dockArea.DockRows )
			{
				foreach ( UltraToolbarBase rowToolbar in dockRow.Toolbars )
				{
					UltraToolbar other = rowToolbar as UltraToolbar;

					if ( null == other || other == toolbar )
						continue;

					RelativeHiddenToolbarInfo info = toolbar.GetRelativeHiddenToolbarInfo( other );

					if ( null == info )
						continue;

					switch ( info.RelativeLocation )
					{
						case RelativeHiddenToolbarLocation.HiddenToolbarIsOnSameRowWithLowerColumn:
							row = other.DockedRow;
							column = other.DockedColumn + 1;
							return;
						case RelativeHiddenToolbarLocation.HiddenToolbarIsOnSameRowWithHigherColumn:
							row = other.DockedRow;
							column = other.DockedColumn;
							return;
						case RelativeHiddenToolbarLocation.HiddenToolbarIsMoreOutside:
							row = other.DockedRow + 1;
							column = 0;
							return;
						case RelativeHiddenToolbarLocation.HiddenToolbarIsMoreInside:
							row = Math.Max( 0, other.DockedRow - 1 );
							column = 0;
							return;
					}
				}
			}
		}

		/// <summary>
		/// Takes the toolbar out of the dock area that shows it.
		/// </summary>
		internal void RemoveToolbarFromDockArea( UltraToolbarBase toolbar )
		{
			foreach ( UltraToolbarsDockArea dockArea in this.dockAreas )
				dockArea.RemoveToolbar( toolbar );
		}

		/// <summary>
		/// Moves the toolbar to the specified side, row and column.
		/// </summary>
		internal void RepositionToolbar( UltraToolbar toolbar, DockedPosition position, int row, int column, bool keepFloatingLocation, bool resetUserDragPosition )
		{
			this.RemoveToolbarFromDockArea( toolbar );

			if ( position != toolbar.DockedPosition )
				toolbar.SetDockedPosition( position, true );

			toolbar.InternalSetDockedRow( row, resetUserDragPosition );
			toolbar.InternalSetDockedColumn( column, resetUserDragPosition );

			this.AddToolbarToDockArea( toolbar );
		}

		/// <summary>
		/// True if the dock area on the specified side takes the form's resize border.
		/// </summary>
		internal bool ShouldIncludeResizeArea( DockedPosition position )
		{
			UltraToolbarsDockArea dockArea = this.GetValidDockArea( position );

			return null != dockArea && dockArea.ContainsResizingArea;
		}

		/// <summary>
		/// The bounds, in the container's coordinates, of the area inside the docked dock areas.
		/// </summary>
		internal Rectangle InnerDockedControlsBounds
		{
			get
			{
				if ( null == this.dockWithinContainer )
					return Rectangle.Empty;

				Rectangle bounds = this.dockWithinContainer.ClientRectangle;

				foreach ( UltraToolbarsDockArea dockArea in this.dockAreas )
				{
					if ( !dockArea.Visible )
						continue;

					switch ( dockArea.DockedPosition )
					{
						case DockedPosition.Top:
							bounds.Height -= Math.Max( 0, dockArea.Bottom - bounds.Top );
							bounds.Y = Math.Max( bounds.Y, dockArea.Bottom );
							break;
						case DockedPosition.Bottom:
							bounds.Height = Math.Min( bounds.Height, dockArea.Top - bounds.Top );
							break;
						case DockedPosition.Left:
							bounds.Width -= Math.Max( 0, dockArea.Right - bounds.Left );
							bounds.X = Math.Max( bounds.X, dockArea.Right );
							break;
						case DockedPosition.Right:
							bounds.Width = Math.Min( bounds.Width, dockArea.Left - bounds.Left );
							break;
					}
				}

				return bounds;
			}
		}

		/// <summary>
		/// Makes the elements of every dock area, floating window and open popup create their children again.
		/// </summary>
		internal void DirtyAllElements()
		{
			foreach ( UltraToolbarsDockArea dockArea in this.dockAreas )
				dockArea.DirtyChildElements();

			foreach ( FloatingToolbarWindowBase window in this.floatingWindows.Values )
				window.DirtyChildElements();

			foreach ( PopupControlBase popup in this.PopupControls )
			{
				popup.ControlElement.DirtyChildElements( true );
				popup.Invalidate();
			}
		}

		/// <summary>
		/// Redraws the dock area or floating window of the toolbar.
		/// </summary>
		internal void InvalidateToolbar( UltraToolbarBase toolbar )
		{
			UltraToolbarsDockArea dockArea = this.GetToolbarDockArea( toolbar );

			if ( null != dockArea )
				dockArea.DirtyChildElements();
		}

		// The dock areas, floating windows and open popups the manager draws in.
		private List<Control> GetManagedControls()
		{
			List<Control> controls = new List<Control>();

			controls.AddRange( this.dockAreas.ToArray() );

			foreach ( FloatingToolbarWindowBase window in this.floatingWindows.Values )
				controls.Add( window );

			foreach ( PopupControlBase popup in this.PopupControls )
				controls.Add( popup );

			return controls;
		}

		/// <summary>
		/// Returns the element of the specified type whose context is the specified object, from the controls the manager draws in.
		/// </summary>
		internal UIElement GetUIElement( Type elementType, object context )
		{
			foreach ( Control control in this.GetManagedControls() )
			{
				IUltraControlElement ultraControl = control as IUltraControlElement;

				if ( null == ultraControl || null == ultraControl.MainUIElement )
					continue;

				UIElement element = ultraControl.MainUIElement.GetDescendant( elementType, context );

				if ( null != element )
					return element;
			}

			return null;
		}

		/// <summary>
		/// Returns the element under the specified screen point in the controls the manager draws in.
		/// </summary>
		internal UIElement UIElementFromPoint( Point screenPoint )
		{
			foreach ( Control control in this.GetManagedControls() )
			{
				IUltraControlElement ultraControl = control as IUltraControlElement;

				if ( null == ultraControl || !control.Visible || !control.IsHandleCreated )
					continue;

				Point clientPoint = control.PointToClient( screenPoint );

				if ( !control.ClientRectangle.Contains( clientPoint ) )
					continue;

				return ultraControl.MainUIElement.ElementFromPoint( clientPoint );
			}

			return null;
		}

		#endregion // Dock Areas

		#region Floating Windows

		/// <summary>
		/// Returns the floating window showing the toolbar, or null.
		/// </summary>
		internal FloatingToolbarWindowBase GetFloatingWindow( UltraToolbar toolbar )
		{
			FloatingToolbarWindowBase window;

			if ( null != toolbar && this.floatingWindows.TryGetValue( toolbar, out window ) )
				return window;

			return null;
		}

		private void ShowFloatingWindow( UltraToolbar toolbar )
		{
			FloatingToolbarWindowBase window = this.GetFloatingWindow( toolbar );

			if ( null == window )
			{
				window = new FloatingToolbarWindow( toolbar );
				this.floatingWindows[toolbar] = window;
				window.DockArea.AddToolbar( toolbar, 0, 0 );
			}

			if ( !this.IsDesignMode && null != this.dockWithinContainer && this.dockWithinContainer.Visible )
				window.ShowNoActivate();
		}

		/// <summary>
		/// Closes the floating window of the toolbar.
		/// </summary>
		internal void DestroyFloatingWindowForToolbar( UltraToolbar toolbar )
		{
			FloatingToolbarWindowBase window = this.GetFloatingWindow( toolbar );

			if ( null == window )
				return;

			this.floatingWindows.Remove( toolbar );
			window.DockArea.RemoveToolbar( toolbar );
			window.Close();
			window.Dispose();

			this.CheckFloatingToolbarFadeTimerState();
		}

		private void DestroyAllFloatingWindows()
		{
			foreach ( UltraToolbar toolbar in new List<UltraToolbar>( this.floatingWindows.Keys ) )
				this.DestroyFloatingWindowForToolbar( toolbar );
		}

		/// <summary>
		/// The screen location of a floating toolbar's window: its FloatingLocation, or beside the container when unset.
		/// </summary>
		internal Point GetFloatingWindowLocation( UltraToolbar toolbar )
		{
			Point location = toolbar.FloatingLocation;

			if ( location != Point.Empty || null == this.dockWithinContainer )
				return location;

			Rectangle bounds = this.dockWithinContainer.RectangleToScreen( this.dockWithinContainer.ClientRectangle );

			return new Point( bounds.X + bounds.Width / 4, bounds.Y + bounds.Height / 4 );
		}

		// Called by a floating window once it is visible.
		internal void OnFloatingToolbarWindowShown( FloatingToolbarWindowBase window )
		{
			this.CheckFloatingToolbarFadeTimerState();
		}

		/// <summary>
		/// The timer that lets floating toolbars the mouse left fade.
		/// </summary>
		internal Timer FloatingToolbarFadeTimer
		{
			get
			{
				if ( null == this.floatingToolbarFadeTimer )
				{
					this.floatingToolbarFadeTimer = new Timer();
					this.floatingToolbarFadeTimer.Interval = 50;
					this.floatingToolbarFadeTimer.Tick += new EventHandler( this.OnFloatingToolbarFadeTimerTick );
				}

				return this.floatingToolbarFadeTimer;
			}
		}

		private void OnFloatingToolbarFadeTimerTick( object sender, EventArgs e )
		{
			foreach ( FloatingToolbarWindowBase window in new List<FloatingToolbarWindowBase>( this.floatingWindows.Values ) )
				window.OnFloatingToolbarFadeTimer();
		}

		/// <summary>
		/// Runs the fade timer while there are floating windows and a fade delay, and stops it otherwise.
		/// </summary>
		internal void CheckFloatingToolbarFadeTimerState()
		{
			bool run = this.floatingToolbarFadeDelay > 0 && this.floatingWindows.Count > 0 && !this.IsDesignMode;

			if ( run )
				this.FloatingToolbarFadeTimer.Enabled = true;
			else if ( null != this.floatingToolbarFadeTimer )
				this.floatingToolbarFadeTimer.Enabled = false;
		}

		/// <summary>
		/// Shows or hides the floating windows with the container.
		/// </summary>
		internal void SyncAssociatedObjectsVisibleState()
		{
			bool visible = null != this.dockWithinContainer && this.dockWithinContainer.Visible && this.Visible;

			foreach ( FloatingToolbarWindowBase window in this.floatingWindows.Values )
			{
				if ( visible )
					window.ShowNoActivate();
				else
					window.Hide();
			}

			if ( !visible )
				this.PopupManager.CloseAllPopups( true );
		}

		#endregion // Floating Windows

		#region Pager Controls

		/// <summary>
		/// Returns the pager control that scrolls the contents of the toolbar, or null.
		/// </summary>
		internal UltraPagerContentControl GetToolbarPagerControl( UltraToolbarBase toolbar )
		{
			UltraPagerContentControl control;
			return this.pagerControls.TryGetValue( toolbar, out control ) ? control : null;
		}

		/// <summary>
		/// Creates the pager control that scrolls the contents of the toolbar.
		/// </summary>
		internal UltraPagerContentControl CreateToolbarPagerControl( UltraToolbarBase toolbar )
		{
			UltraPagerContentControl control = this.GetToolbarPagerControl( toolbar );

			if ( null == control )
			{
				control = new UltraPagerContentControl();
				this.pagerControls[toolbar] = control;

				UltraToolbarsDockArea dockArea = this.GetToolbarDockArea( toolbar );

				if ( null != dockArea )
					dockArea.Controls.Add( control );
			}

			return control;
		}

		/// <summary>
		/// Removes and disposes of the pager control of the toolbar.
		/// </summary>
		internal void DestroyPagerControlForToolbar( UltraToolbarBase toolbar )
		{
			UltraPagerContentControl control = this.GetToolbarPagerControl( toolbar );

			if ( null == control )
				return;

			this.pagerControls.Remove( toolbar );

			if ( null != control.Parent )
				control.Parent.Controls.Remove( control );

			control.Dispose();
		}

		#endregion // Pager Controls

		#region Contained Controls

		/// <summary>
		/// Moves the control into the dock area, or back to the container when dockArea is null.
		/// </summary>
		internal void ReparentControl( Control control, UltraToolbarsDockArea dockArea, Control defaultParent )
		{
			if ( null == control )
				return;

			Control newParent = (Control)dockArea ?? defaultParent ?? this.dockWithinContainer;

			if ( control.Parent == newParent )
				return;

			if ( null != newParent && newParent.Contains( control ) )
				return;

			if ( null != control.Parent )
				control.Parent.Controls.Remove( control );

			if ( null != newParent )
			{
				newParent.Controls.Add( control );

				if ( newParent == this.dockWithinContainer )
					control.Visible = false;
			}
		}

		/// <summary>
		/// Makes the specified tool instance the one whose element shows the control of the root tool
		/// (null gives the control back to the container). Returns the instance now holding the control.
		/// </summary>
		internal ToolBase InternalSetToolWithControlHelper( ToolBase tool, ToolBase rootTool, UltraToolbarsDockArea dockArea )
		{
			if ( null == rootTool )
				return null;

			Control control = rootTool.Control;

			if ( null == tool )
			{
				if ( null != control )
					this.ReparentControl( control, null, null );

				return null;
			}

			if ( null == dockArea )
				dockArea = this.GetContainerDockArea( tool );

			if ( null != control )
			{
				this.ReparentControl( control, dockArea, null );
				control.Visible = tool.VisibleResolved;
			}

			return tool;
		}

		// The dock area that displays the tool instance.
		private UltraToolbarsDockArea GetContainerDockArea( ToolBase tool )
		{
			if ( tool.OwnerIsToolbarInternal )
				return this.GetToolbarDockArea( tool.OwningToolbarInternal );

			return null;
		}

		/// <summary>
		/// Returns the control with the specified name among the container's controls (searched in depth), or null.
		/// </summary>
		internal Control GetControlFromName( string name )
		{
			if ( null == name || name.Length == 0 || null == this.dockWithinContainer )
				return null;

			Control[] found = this.dockWithinContainer.Controls.Find( name, true );

			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// Returns the root tool whose contained control is the specified control or contains it, or null.
		/// </summary>
		internal ToolBase GetToolThatContainsControl( Control control )
		{
			if ( null == control )
				return null;

			foreach ( ToolBase tool in this.tools.All )
			{
				if ( !tool.IsControlContainer )
					continue;

				Control toolControl = tool.Control;

				if ( null != toolControl && ( toolControl == control || toolControl.Contains( control ) ) )
					return tool;
			}

			return null;
		}

		#endregion // Contained Controls

		#region Forms

		/// <summary>
		/// Returns the form the manager's container is on.
		/// </summary>
		internal Form FindForm()
		{
			return UltraToolbarsManager.FindFormHelper( this.dockWithinContainer );
		}

		/// <summary>
		/// Returns the form the control is on (the control itself if it is a form), or null.
		/// </summary>
		internal static Form FindFormHelper( Control control )
		{
			if ( null == control )
				return null;

			Form form = control as Form;

			return null != form ? form : control.FindForm();
		}

		/// <summary>
		/// The window dialogs of the manager are owned by: the form of the container, or the container itself.
		/// </summary>
		internal IWin32Window FindContainer()
		{
			Form form = this.FindForm();

			if ( null != form )
				return form;

			return this.dockWithinContainer;
		}

		/// <summary>
		/// Returns the control that has the focus on the form, going down through nested containers.
		/// </summary>
		internal static Control GetActiveControl( Form form )
		{
			if ( null == form )
				return null;

			Control active = form.ActiveControl;

			while ( active is ContainerControl && null != ( (ContainerControl)active ).ActiveControl )
				active = ( (ContainerControl)active ).ActiveControl;

			return active;
		}

		/// <summary>
		/// The Windows Forms main menu of the form, if it has one.
		/// </summary>
		internal MainMenu FormMainMenu
		{
			get
			{
				Form form = this.FindForm();
				return null != form ? form.Menu : null;
			}
		}

		/// <summary>
		/// The Windows Forms toolbars on the container.
		/// </summary>
		internal ToolBar[] FormToolbarControls
		{
			get
			{
				List<ToolBar> toolbars = new List<ToolBar>();

				if ( null != this.dockWithinContainer )
				{
					foreach ( Control control in this.dockWithinContainer.Controls )
					{
						ToolBar toolbar = control as ToolBar;

						if ( null != toolbar )
							toolbars.Add( toolbar );
					}
				}

				return toolbars.ToArray();
			}
		}

		private void HookContainer()
		{
			if ( null == this.dockWithinContainer )
				return;

			this.dockWithinContainer.VisibleChanged += new EventHandler( this.OnContainerVisibleChanged );

			this.hookedForm = this.FindForm();

			if ( null != this.hookedForm )
			{
				this.hookedForm.Activated += new EventHandler( this.OnFormActivationChanged );
				this.hookedForm.Deactivate += new EventHandler( this.OnFormActivationChanged );
				this.hookedForm.Resize += new EventHandler( this.OnFormResize );
			}
		}

		private void UnhookContainer()
		{
			if ( null != this.dockWithinContainer )
				this.dockWithinContainer.VisibleChanged -= new EventHandler( this.OnContainerVisibleChanged );

			if ( null != this.hookedForm )
			{
				this.hookedForm.Activated -= new EventHandler( this.OnFormActivationChanged );
				this.hookedForm.Deactivate -= new EventHandler( this.OnFormActivationChanged );
				this.hookedForm.Resize -= new EventHandler( this.OnFormResize );
				this.hookedForm = null;
			}
		}

		private void OnContainerVisibleChanged( object sender, EventArgs e )
		{
			this.SyncAssociatedObjectsVisibleState();
		}

		private void OnFormActivationChanged( object sender, EventArgs e )
		{
			if ( !this.IsFormActiveInternal )
				this.PopupManager.CloseAllPopups( true );

			this.RaiseIToolbarsManagerEvent( EVENT_FORMACTIVATIONCHANGED );
			this.DirtyAllElements();
		}

		private void OnFormResize( object sender, EventArgs e )
		{
			this.PopupManager.CloseAllPopups( true );
		}

		#endregion // Forms
	}
}
