// PopupManager, DropdownCloseupManager and ToolbarsEditorOwner: helpers of the toolbars manager written from their
// callers (the open popups; popups opened and closed after the menu delay; the owner of the editors of editor tools).

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupManager

	/// <summary>
	/// Keeps the menu agents whose popups are open, in the order they opened; while one is open, the
	/// keys pressed reach the popup opened last first (it does not take the focus from the form).
	/// </summary>
	internal sealed class PopupManager : IMessageFilter
	{
		private readonly UltraToolbarsManager		manager;
		private readonly List<MenuAgentBase>		openAgents = new List<MenuAgentBase>();
		private bool								filteringKeys;

		internal PopupManager( UltraToolbarsManager manager )
		{
			this.manager = manager;
		}

		/// <summary>
		/// Called by a menu agent when its popup opens.
		/// </summary>
		internal void PopupOpened( MenuAgentBase agent, PopupToolBase tool )
		{
			if ( null == agent )
				return;

			this.openAgents.Remove( agent );
			this.openAgents.Add( agent );
			this.FilterKeys();
		}

		/// <summary>
		/// Called by a menu agent when its popup closed (or failed to open).
		/// </summary>
		internal void PopupClosed( MenuAgentBase agent, PopupToolBase tool )
		{
			if ( null == agent || !this.openAgents.Remove( agent ) )
				return;

			this.FilterKeys();

			if ( this.openAgents.Count == 0 && null == this.manager.ToolbarWithCapture )
				this.manager.InternalSetActiveTool( (ToolBase)null, false, true );
		}

		// The message filter is in place while popups are open.
		private void FilterKeys()
		{
			bool filter = this.openAgents.Count > 0;

			if ( filter == this.filteringKeys )
				return;

			this.filteringKeys = filter;

			if ( filter )
				Utilities.AddMessageFilter( this );
			else
				Utilities.RemoveMessageFilter( this );
		}

		// A key goes to the control with the focus; the popup opened last processes it first, as it
		// would with the focus (its Escape closes it).
		bool IMessageFilter.PreFilterMessage( ref Message m )
		{
			PopupControlBase popup = this.CurrentPopupControl;

			return 0x0100 == m.Msg // WM_KEYDOWN
				&& null != popup && !popup.ContainsFocus && popup.PreProcessMessage( ref m );
		}

		internal bool HasOpenPopups
		{
			get { return this.openAgents.Count > 0; }
		}

		/// <summary>
		/// The control of the popup opened last, or null.
		/// </summary>
		internal PopupControlBase CurrentPopupControl
		{
			get
			{
				for ( int i = this.openAgents.Count - 1; i >= 0; i-- )
				{
					PopupControlBase control = this.openAgents[i].PopupControl;

					if ( null != control )
						return control;
				}

				return null;
			}
		}

		/// <summary>
		/// The controls of the open popups, outermost first.
		/// </summary>
		internal List<PopupControlBase> PopupControls
		{
			get
			{
				List<PopupControlBase> controls = new List<PopupControlBase>();

				foreach ( MenuAgentBase agent in this.openAgents )
				{
					if ( null != agent.PopupControl )
						controls.Add( agent.PopupControl );
				}

				return controls;
			}
		}

		/// <summary>
		/// Closes the popup opened last; returns false if none was open.
		/// </summary>
		internal bool CloseInnermostPopup()
		{
			if ( this.openAgents.Count == 0 )
				return false;

			this.openAgents[this.openAgents.Count - 1].CloseDropDown( false );
			return true;
		}

		/// <summary>
		/// Closes every open popup.
		/// </summary>
		internal void CloseAllPopups()
		{
			this.CloseAllPopups( false );
		}

		/// <param name="exitMenuMode">True to also release the toolbars' capture and deactivate the active tool.</param>
		internal void CloseAllPopups( bool exitMenuMode )
		{
			this.manager.DropdownCloseupManager.ClearPendingRequests();

			for ( int i = this.openAgents.Count - 1; i >= 0; i-- )
			{
				if ( i >= this.openAgents.Count )
					continue;

				MenuAgentBase agent = this.openAgents[i];

				if ( agent.IsOpen )
					agent.CloseDropDown( false );
				else
					this.openAgents.RemoveAt( i );
			}

			this.FilterKeys();

			if ( exitMenuMode )
			{
				this.manager.ToolOwnerWithCapture = null;
				this.manager.InternalSetActiveTool( (ToolBase)null, false, true );
			}
		}
	}

	#endregion // PopupManager

	#region DropdownCloseupManager

	/// <summary>
	/// Opens and closes the submenus the mouse hovers over after the system's menu show delay.
	/// </summary>
	internal sealed class DropdownCloseupManager
	{
		private readonly UltraToolbarsManager		manager;
		private readonly List<DropDownRequest>		dropdownRequests = new List<DropDownRequest>();
		private readonly List<MenuAgentBase>		closeupRequests = new List<MenuAgentBase>();
		private Timer								timer;

		internal DropdownCloseupManager( UltraToolbarsManager manager )
		{
			this.manager = manager;
		}

		internal void AddDropdownRequest( DropDownRequest request )
		{
			this.CancelPendingDropdownRequest( request.menuAgent );
			this.dropdownRequests.Add( request );
			this.StartTimer();
		}

		internal void AddCloseupRequest( MenuAgentBase agent )
		{
			if ( !this.closeupRequests.Contains( agent ) )
				this.closeupRequests.Add( agent );

			this.StartTimer();
		}

		internal void CancelPendingDropdownRequest( MenuAgentBase agent )
		{
			this.dropdownRequests.RemoveAll( delegate( DropDownRequest request ) { return request.menuAgent == agent; } );
		}

		internal void CancelPendingCloseup( MenuAgentBase agent )
		{
			this.closeupRequests.Remove( agent );
		}

		internal bool IsDropdownPending( MenuAgentBase agent )
		{
			return this.dropdownRequests.Exists( delegate( DropDownRequest request ) { return request.menuAgent == agent; } );
		}

		internal bool IsCloseUpPending( MenuAgentBase agent )
		{
			return this.closeupRequests.Contains( agent );
		}

		internal void ClearPendingRequests()
		{
			this.dropdownRequests.Clear();
			this.closeupRequests.Clear();

			if ( null != this.timer )
				this.timer.Stop();
		}

		private void StartTimer()
		{
			if ( null == this.timer )
			{
				this.timer = new Timer();
				this.timer.Tick += new EventHandler( this.OnTimerTick );
			}

			this.timer.Interval = Math.Max( 1, SystemInformation.MenuShowDelay );
			this.timer.Stop();
			this.timer.Start();
		}

		// The delay is over: close the popups asked to close, then open the ones asked to open.
		private void OnTimerTick( object sender, EventArgs e )
		{
			this.timer.Stop();

			MenuAgentBase[] closeups = this.closeupRequests.ToArray();
			DropDownRequest[] dropdowns = this.dropdownRequests.ToArray();

			this.closeupRequests.Clear();
			this.dropdownRequests.Clear();

			foreach ( MenuAgentBase agent in closeups )
				agent.CloseDropDown( false );

			foreach ( DropDownRequest request in dropdowns )
			{
				request.menuAgent.DropDown( request.owningControl, request.point, request.exclusionRect, request.dropDownPosition,
					false, request.closeIfAlreadyOpen, request.alignRight, request.autocloseDropdown, request.splitMonitorAction, request.showMiniToolbar );
			}
		}
	}

	#endregion // DropdownCloseupManager

	#region ToolbarsEditorOwner

	/// <summary>
	/// The owner of the editors the text box, combo box and other editor tools edit with: the owner context is the
	/// tool, or an element of the tool.
	/// </summary>
	internal sealed class ToolbarsEditorOwner : EmbeddableEditorOwnerBase
	{
		private readonly UltraToolbarsManager manager;

		internal ToolbarsEditorOwner( UltraToolbarsManager manager )
		{
			this.manager = manager;
		}

		private static ToolBase GetTool( object ownerContext )
		{
			ToolBase tool = ownerContext as ToolBase;

			if ( null == tool )
			{
				UIElement element = ownerContext as UIElement;

				if ( null != element )
					tool = element.GetContext( typeof( ToolBase ), true ) as ToolBase;
			}

			return tool;
		}

		public override bool DesignMode
		{
			get { return this.manager.IsDesignMode; }
		}

		public override object GetValue( object ownerContext )
		{
			ToolBase tool = ToolbarsEditorOwner.GetTool( ownerContext );

			return null != tool ? tool.EditValue : null;
		}

		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			ToolBase tool = ToolbarsEditorOwner.GetTool( ownerContext );

			return null != tool ? tool.Editor : null;
		}

		public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
		{
			ToolBase tool = ToolbarsEditorOwner.GetTool( ownerContext );
			UIElement element = ownerContext as UIElement;

			if ( null == element && null != tool )
				element = tool.UIElement;

			if ( null == element )
				return null;

			EmbeddableUIElementBase editorElement = element as EmbeddableUIElementBase;

			return null != editorElement ? editorElement : element.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
		}
	}

	#endregion // ToolbarsEditorOwner
}
