using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarsEventManager Class

	/// <summary>
	/// EventManager class for the <see cref="UltraToolbarsManager"/>
	/// </summary>
	public class ToolbarsEventManager : EventManagerBase
	{
		private static int[] beforeEventIndexes;      		
		private static int[] afterEventIndexes;	

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="ToolbarsEventManager"/>
		/// </summary>
		public ToolbarsEventManager(UltraToolbarsManager manager) : base( 55 ) 
		{
		}

		#endregion Constructor

		#region Public Methods

		/// <summary>
		/// Determines if events in the specified <paramref name="eventid"/> are 
		/// currently being raised.
		/// </summary>
		/// <param name="eventid">Event id to check</param>
		/// <returns>True if events are being fired</returns>
		public bool InProgress( ToolbarEventIds eventid )
		{
			return base.InProgress( (int)eventid );
		}

		/// <summary>
		/// Returns true if the specified <paramref name="eventid"/> if enabled
		/// </summary>
		/// <param name="eventid">Event id to check</param>
		/// <returns>Returns true if the event specified by <paramref name="eventid"/> can be fired.</returns>
		public bool IsEnabled( ToolbarEventIds eventid )
		{
			return base.IsEnabled( (int)eventid );
		}
		/// <summary>
		/// Enables/disables the specified <paramref name="eventid"/>
		/// </summary>
		/// <param name="eventid">Event id to check</param>
		/// <param name="enabled">Flag indicating if event should be enabled/disabled</param>
		public void SetEnabled( ToolbarEventIds eventid, bool enabled )
		{
			base.SetEnabled( (int)eventid, enabled );
		}

		// Marks the event as being raised (FireEvent), so InProgress reports it.
		internal void BeginEvent( ToolbarEventIds eventid )
		{
			this.IncrementInProgress( (int)eventid );
		}

		internal void EndEvent( ToolbarEventIds eventid )
		{
			this.DecrementInProgress( (int)eventid );
		}

		/// <overloads>
		/// <summary>
		/// Returns or sets the enabled state of an event group
		/// </summary>
		/// </overloads>
		/// <summary>
		/// Returns true if the specified <paramref name="group"/> if enabled
		/// </summary>
		/// <param name="group">Event Group to check</param>
		/// <returns>Returns true if the events in the <paramref name="group"/> can be fired.</returns>
		public bool IsEnabled( EventGroups group )
		{
			switch ( group )
			{
				case EventGroups.AllEvents:
					return this.AllEventsEnabled;
				case EventGroups.BeforeEvents:
					return this.IsEnabled( BeforeEventIndexes );
				case EventGroups.AfterEvents:
					return this.IsEnabled( AfterEventIndexes );
			}
			return false;
		}
		/// <summary>
		/// Enables/disables the specified <paramref name="group"/>
		/// </summary>
		/// <param name="group">Event id to check</param>
		/// <param name="enabled">Flag indicating if events in group should be enabled/disabled</param>
		public void SetEnabled( EventGroups group, bool enabled )
		{
			switch ( group )
			{
				case EventGroups.AllEvents:
					this.AllEventsEnabled = enabled;
					break;
				case EventGroups.BeforeEvents:
					this.SetEnabled( BeforeEventIndexes, enabled );
					break;
				case EventGroups.AfterEvents:
					this.SetEnabled( AfterEventIndexes, enabled );
					break;
			}
		}
		#endregion Public Methods

		#region Private Properties
		private static int[] AfterEventIndexes
		{
			get
			{
				if ( afterEventIndexes == null )
				{
					afterEventIndexes = new int [] {
							(int)ToolbarEventIds.AfterToolDrag,
							(int)ToolbarEventIds.AfterToolbarListDropdown,
							(int)ToolbarEventIds.AfterShortcutKeyProcessed,
							(int)ToolbarEventIds.AfterToolDropdown,
							(int)ToolbarEventIds.AfterToolEnterEditMode,
							(int)ToolbarEventIds.AfterToolExitEditMode,
							(int)ToolbarEventIds.AfterToolCloseUp,
							(int)ToolbarEventIds.AfterGalleryFilterChange,
							(int)ToolbarEventIds.AfterMiniToolbarShown,
							(int)ToolbarEventIds.AfterMiniToolbarHidden,
							(int)ToolbarEventIds.AfterRibbonGroupCollapsed,
							(int)ToolbarEventIds.AfterRibbonGroupExpanded,
							(int)ToolbarEventIds.AfterRibbonGroupDropDown,
							(int)ToolbarEventIds.AfterTaskPaneToolSelected,
							(int)ToolbarEventIds.AfterTaskPaneToolbarShown,
							(int)ToolbarEventIds.AfterTaskPaneToolbarClosed,
							(int)ToolbarEventIds.AfterRibbonTabDropDown,
							(int)ToolbarEventIds.AfterNavigation
					};

				}
				return afterEventIndexes;
			}
		}

		private static int[] BeforeEventIndexes
		{
			get
			{
				if ( beforeEventIndexes == null ) 
				{
                    beforeEventIndexes = new int[]{  
							(int)ToolbarEventIds.BeforeDisplayCustomizeDialog,
							(int)ToolbarEventIds.BeforeToolbarListDropdown,
							(int)ToolbarEventIds.BeforeShortcutKeyProcessed,
							(int)ToolbarEventIds.BeforeToolDropdown,
							(int)ToolbarEventIds.BeforeToolEnterEditMode,
							(int)ToolbarEventIds.BeforeToolExitEditMode,
							(int)ToolbarEventIds.BeforeToolValueChanged,
							(int)ToolbarEventIds.BeforeGalleryFilterChange,
							(int)ToolbarEventIds.BeforeMiniToolbarShown,
							(int)ToolbarEventIds.BeforeRibbonGroupDropDown,
                            (int)ToolbarEventIds.BeforeToolValueDropDown,
                            (int)ToolbarEventIds.BeforeTaskPaneToolSelected,
                            (int)ToolbarEventIds.BeforeToolbarExpandedStateChanged,
                            (int)ToolbarEventIds.BeforeRibbonTabSelected,
                            (int)ToolbarEventIds.BeforeNavigation,
                            (int)ToolbarEventIds.BeforeRibbonTabDropDown
					};
				}
				return beforeEventIndexes;
			}
		}

		#endregion Private Properties

		#region Internal Methods

		internal void IncrementInProgress( ToolbarEventIds eventid )
		{
			base.IncrementInProgress( (int)eventid );
		}

		internal void DecrementInProgress( ToolbarEventIds eventid )
		{
			base.DecrementInProgress( (int)eventid );
		}

		internal bool CanFireEvent( ToolbarEventIds eventid )
		{
			return this.IsEnabled( eventid );
		}


		#endregion Internal Methods

	}
	#endregion ToolbarsEventManager Class

	#region AfterMiniToolbarHiddenEventArgs
	/// <summary>
	/// Event arguments for the <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.AfterMiniToolbarHidden"/> event.
	/// </summary>
	public class AfterMiniToolbarHiddenEventArgs : EventArgs    
	{
		/// <summary>
		/// Initializes a new <see cref="AfterMiniToolbarHiddenEventArgs"/> 
		/// </summary>		
		public AfterMiniToolbarHiddenEventArgs() : base() {}
	}
	#endregion AfterMiniToolbarHiddenEventArgs

	#region AfterMiniToolbarShownEventArgs
	/// <summary>
	/// Event arguments for the <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.AfterMiniToolbarShown"/> event.
	/// </summary>
	public class AfterMiniToolbarShownEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new <see cref="AfterMiniToolbarShownEventArgs"/> 
		/// </summary>		
		public AfterMiniToolbarShownEventArgs() : base() {}
	}
	#endregion AfterMiniToolbarShownEventArgs

	#region AfterNavigationEventArgs
	/// <summary>
	/// Event arguments for the <see cref="UltraToolbarsManager.AfterNavigation"/> event.
	/// </summary>
	public class AfterNavigationEventArgs : EventArgs
	{
		private NavigationHistoryItem currentItem;
		private NavigationSource source;

		/// <summary>
		/// Initializes a new <see cref="AfterNavigationEventArgs"/> 
		/// </summary>		
		public AfterNavigationEventArgs( NavigationHistoryItem currentItem, NavigationSource source ) : base() 
		{
			this.currentItem = currentItem;
			this.source = source;
		}

		/// <summary>
		/// Returns the <see cref="NavigationHistoryItem"/> representing the new current position in the navigation history.
		/// </summary>
		public NavigationHistoryItem CurrentItem
		{
			get
			{
				return this.currentItem;
			}
		}

		/// <summary>
		/// Returns the source of the navigation.
		/// </summary>
		public NavigationSource Source
		{
			get
			{
				return this.source;
			}
		}
	}
	#endregion AfterNavigationEventArgs

	#region ToolEventArgs

	/// <summary>
	/// Provides data for events associated with the <see cref="ToolBase"/> class.
	/// </summary>
	public class ToolEventArgs : EventArgs    
	{
		private ToolBase tool;

		/// <summary>
		/// Initializes a new instance of this class with the specified tool.
		/// </summary>
		/// <param name="tool">ToolBase that is the target for the event.</param>
		public ToolEventArgs(ToolBase tool)
		{
			this.tool = tool;
		}

		/// <summary>
		/// The tool being acted upon.
		/// </summary>
		public ToolBase Tool
		{
			get 
			{ 
				return this.tool.UnderlyingTool;
			}
		}
	}
	#endregion ToolEventArgs

	#region AfterToolDragEventArgs

	/// <summary>
	/// Provides data for the <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.AfterToolDrag"/> event.
	/// </summary>
	public class AfterToolDragEventArgs : ToolEventArgs
	{
		/// <summary>
		/// The action taken by the drag.
		/// </summary>
		private ToolDragAction dragAction;

		/// <summary>
		/// Initialzes a new instance of this class.
		/// </summary>
		/// <param name="tool">ToolBase that this event is being raised for.</param>
		/// <param name="dragAction">Indicates the action taken the drag.</param>
		public AfterToolDragEventArgs(ToolBase tool, ToolDragAction dragAction) : base(tool)
		{
			this.dragAction = dragAction;
		}

		/// <summary>
		/// Returns the action that triggered the event.
		/// </summary>
		public ToolDragAction DragAction
		{
			get { return this.dragAction; }
		}
	}
	#endregion AfterToolDragEventArgs

	#region CancelableToolEventArgs

	/// <summary>
	/// Provides data for events associated with the <see cref="ToolBase"/> class.
	/// </summary>
	public class CancelableToolEventArgs : CancelEventArgs    
	{
		private ToolBase tool;

		/// <summary>
		/// Initializes a new instance of this class with the specified tool.
		/// </summary>
		/// <param name="tool">ToolBase that is the target for the event.</param>
		public CancelableToolEventArgs(ToolBase tool)
		{
			this.tool = tool;
		}
		/// <summary>
		/// The tool being acted upon.
		/// </summary>
		public ToolBase Tool
		{
			get 
			{ 
				// Protect against the tool being null as some of the Released events require that.
				// 
				if ( null == this.tool )
				{
					Debug.Assert( false, "Unexpected! Must be using the underlying tools with Released events." );
					return null;
				}

				return this.tool.UnderlyingTool;
			}
		}

	}
	#endregion CancelableToolEventArgs

	#region AfterToolExitEditModeEventArgs

	/// <summary>
	/// Provides data for the  <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.AfterToolExitEditMode"/> event.
	/// </summary>
	public class AfterToolExitEditModeEventArgs : CancelableToolEventArgs
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="editorTool">Underlying <see cref="ToolBase"/> instance.</param>
		public AfterToolExitEditModeEventArgs(ToolBase editorTool) : base(editorTool)
		{
		}
	}
	#endregion AfterToolExitEditModeEventArgs

	#region AfterToolEnterEditModeEventArgs

	/// <summary>
	/// Provides data for the  <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.AfterToolEnterEditMode"/> event.
	/// </summary>
	public class AfterToolEnterEditModeEventArgs : CancelableToolEventArgs
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="editorTool">Underlying <see cref="ToolBase"/> instance.</param>
		public AfterToolEnterEditModeEventArgs(ToolBase editorTool) : base(editorTool)
		{
		}
	}
	#endregion AfterToolEnterEditModeEventArgs

	#region BeforeDisplayCustomizeDialogEventArgs

	/// <summary>
	/// Provides data for the <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.BeforeDisplayCustomizeDialog"/> event.
	/// </summary>
	public class BeforeDisplayCustomizeDialogEventArgs : CancelEventArgs    
	{
		private System.Windows.Forms.Form customizerForm;

		/// <summary>
		/// Initializes a new instance of <see cref="BeforeDisplayCustomizeDialogEventArgs"/> with the specified form.
		/// </summary>
		/// <param name="customizerForm">The customizer form about to be displayed</param>
		public BeforeDisplayCustomizeDialogEventArgs(System.Windows.Forms.Form customizerForm) 
		{
			this.customizerForm = customizerForm;
		}

		/// <summary>
		/// Returns the customzier form about to be displayed.
		/// </summary>
		public System.Windows.Forms.Form CustomizerForm
		{
			get{ return this.customizerForm; }
		}
	}
	#endregion BeforeDisplayCustomizeDialogEventArgs

	#region BeforeMiniToolbarShownEventArgs
	/// <summary>
	/// EventArgs for the <b>BeforeMiniToolbarShown</b> event.
	/// </summary>
	public class BeforeMiniToolbarShownEventArgs : CancelEventArgs
	{
		/// <summary>
		/// The popup tool whose dropdown is to be displayed.
		/// </summary>		
		private PopupToolBase popupTool;
		/// <summary>
		/// The control from which the mini toolbar is shown.
		/// </summary>
		private Control sourceControl;

		/// <summary>
		/// Initializes a new <see cref="BeforeMiniToolbarShownEventArgs"/>
		/// </summary>
		/// <param name="popupTool">The popup tool whose dropdown is to be displayed</param>
		/// <param name="sourceControl">The control from which the mini toolbar is shown</param>
		public BeforeMiniToolbarShownEventArgs(PopupToolBase popupTool, Control sourceControl)
		{
			this.popupTool = popupTool;
			this.sourceControl = sourceControl;
		}

		/// <summary>
		/// Returns the tool of the dropdown that is to be displayed.
		/// </summary>
		public PopupToolBase PopupTool
		{
			get{ return this.popupTool; }
		}

		/// <summary>
		/// Returns the control from which the mini toolbar is shown.
		/// </summary>			
		public Control SourceControl
		{
			get{ return this.sourceControl; }
		}
	}
	#endregion BeforeMiniToolbarShownEventArgs

	#region BeforeNavigationEventArgs

    /// <summary>
	/// Event arguments for the <see cref="UltraToolbarsManager.BeforeNavigation"/> event.
	/// </summary>
	public class BeforeNavigationEventArgs : CancelEventArgs
	{
		private NavigationHistoryItem newItem;
		private NavigationHistoryItem currentItem;
		private NavigationSource source;

		/// <summary>
		/// Initializes a new <see cref="BeforeNavigationEventArgs"/> 
		/// </summary>	
		public BeforeNavigationEventArgs(NavigationHistoryItem currentItem, NavigationHistoryItem newItem, NavigationSource source) : base() 
		{
			this.currentItem = currentItem;
			this.newItem = newItem;
			this.source = source;
		}

		/// <summary>
		/// Returns the <see cref="NavigationHistoryItem"/> representing the current position in the navigation history.
		/// </summary>
		public NavigationHistoryItem CurrentItem
		{
			get
			{
				return this.currentItem;
			}
		}

		/// <summary>
		/// Returns the <see cref="NavigationHistoryItem"/> representing the position being navigated to in the navigation history.
		/// </summary>
		public NavigationHistoryItem NewItem
		{
			get
			{
				return this.newItem;
			}
		}

		/// <summary>
		/// Returns the source of the navigation.
		/// </summary>
		public NavigationSource Source
		{
			get
			{
				return this.source;
			}
		}
	}
	#endregion BeforeNavigationEventArgs

	#region CancelableRibbonGroupEventArgs

	/// <summary>
	/// Event args used for events that provide access to the RibbonGroup instance directly.
	/// </summary>
	public class CancelableRibbonGroupEventArgs : System.ComponentModel.CancelEventArgs
	{
		private RibbonGroup group;

		/// <summary>
		/// Initializes a new <see cref="CancelableRibbonGroupEventArgs"/>
		/// </summary>
		/// <param name="group">The associated ribbon group</param>
		public CancelableRibbonGroupEventArgs(RibbonGroup group)
		{
			this.group = group;
		}

		/// <summary>
		/// Returns the <see cref="RibbonGroup"/> associated with the activity.
		/// </summary>
		public RibbonGroup Group 
		{ 
			get 
			{
				return this.group;
			}
		}
	}
	#endregion // CancelableRibbonGroupEventArgs

	#region BeforeRibbonGroupDropDownEventArgs
	/// <summary>
	/// Event args for the 'BeforeRibbonGroupDropDown' event.
	/// </summary>
	public class BeforeRibbonGroupDropDownEventArgs : CancelableRibbonGroupEventArgs
	{
		/// <summary>
		/// Initializes a new <see cref="BeforeRibbonGroupDropDownEventArgs"/>
		/// </summary>
		/// <param name="group">The associated ribbon group</param>
		public BeforeRibbonGroupDropDownEventArgs(RibbonGroup group) : base(group)
		{
		}
	}
	#endregion // BeforeRibbonGroupDropDownEventArgs

	#region CancelableRibbonTabEventArgs
	/// <summary>
	/// Event arguments used for ribbon tab related events.
	/// </summary>
	public class CancelableRibbonTabEventArgs : System.ComponentModel.CancelEventArgs
	{
		private RibbonTab tab;

		/// <summary>
		/// Initializes a new <see cref="CancelableRibbonTabEventArgs"/>
		/// </summary>
		/// <param name="tab">The associated tab in the ribbon</param>
		public CancelableRibbonTabEventArgs(RibbonTab tab)
		{
			this.tab = tab;
		}

		/// <summary>
		/// Returns the tab in the ribbon associated with the event.
		/// </summary>
		public RibbonTab Tab
		{
			get { return this.tab; }
		}
	}
	#endregion //CancelableRibbonTabEventArgs

	#region BeforeRibbonTabSelectedEventArgs
	/// <summary>
	/// Event arguments used for the <see cref="UltraToolbarsManager.BeforeRibbonTabSelected"/>
	/// </summary>
	public class BeforeRibbonTabSelectedEventArgs : CancelableRibbonTabEventArgs
	{
		/// <summary>
		/// Initializes a new <see cref="BeforeRibbonTabSelectedEventArgs"/>
		/// </summary>
		/// <param name="tab">The newly selected tab</param>
		public BeforeRibbonTabSelectedEventArgs(RibbonTab tab) : base(tab)
		{
		}
	}
	#endregion //BeforeRibbonTabSelectedEventArgs

	#region BeforeRibbonTabDropDownEventArgs
	/// <summary>
	/// Event arguments used for the <see cref="UltraToolbarsManager.BeforeRibbonTabDropDown"/>
	/// </summary>
	public class BeforeRibbonTabDropDownEventArgs : CancelableRibbonTabEventArgs
	{
		/// <summary>
		/// Initializes a new <see cref="BeforeRibbonTabDropDownEventArgs"/>
		/// </summary>
		/// <param name="tab">The tab being dropped down</param>
		public BeforeRibbonTabDropDownEventArgs(RibbonTab tab) : base(tab)
		{
		}
	}
	#endregion //BeforeRibbonTabDropDownEventArgs

	#region BeforeShortcutKeyProcessedEventArgs
	/// <summary>
	/// Event arguments used for the <see cref="UltraToolbarsManager.BeforeShortcutKeyProcessed"/>
	/// </summary>
	public class BeforeShortcutKeyProcessedEventArgs : CancelableToolEventArgs
	{
		/// <summary>
		/// Initialzes a new instance of <see cref="BeforeShortcutKeyProcessedEventArgs"/>
		/// </summary>
		/// <param name="tool">ToolBase that is the target for the event</param>
		public BeforeShortcutKeyProcessedEventArgs(ToolBase tool) : base( tool )
		{
		}
	} // BeforeShortcutKeyProcessedEventArgs
	#endregion //BeforeShortcutKeyProcessedEventArgs

	#region BeforeTaskPaneToolSelectedEventArgs

    /// <summary>
    /// Event arguments used for the <see cref="UltraToolbarsManager.BeforeTaskPaneToolSelected"/>
    /// </summary>
    public class BeforeTaskPaneToolSelectedEventArgs : CancelableToolEventArgs
    {
        #region Member Variables

        private UltraTaskPaneToolbar taskPane;        

        #endregion // Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="BeforeTaskPaneToolSelectedEventArgs"/>
        /// </summary>
        public BeforeTaskPaneToolSelectedEventArgs(ToolBase toolBeingSelected, UltraTaskPaneToolbar toolbar)
            : base(toolBeingSelected)
        {
            this.taskPane = toolbar;
        } 

        #endregion // Constructor

        #region Properties

        /// <summary>
        /// Gets the <see cref="UltraTaskPaneToolbar"/> used to display the specified tool.
        /// </summary>
        public UltraTaskPaneToolbar TaskPaneToolbar
        {
            get { return this.taskPane; }
        } 

        #endregion // Properties
    }

	#endregion // BeforeTaskPaneToolSelectedEventArgs	
    
    #region BeforeToolbarListDropdownEventArgs
	/// <summary>
	/// This class defines the argument of the 
	/// <see cref="UltraToolbarsManager.BeforeToolbarListDropdown"/> event.
	/// </summary>
	public class BeforeToolbarListDropdownEventArgs : CancelEventArgs
	{
		private Point screenPoint;
		private bool showLockToolbarsMenuItem;
		private bool showCustomizeMenuItem;
		private ToolBase tool;

		private bool showQuickAccessToolbarAddRemoveMenuItem;
		private bool showQuickAccessToolbarPositionMenuItem;
		private bool showMinimizeRibbonMenuItem;
		private bool showToolbarMenuItems;

		/// <summary>
		/// Initializes a new <see cref="BeforeToolbarListDropdownEventArgs"/>.
		/// </summary>
		/// <param name="screenPoint"><see cref="Point"/> in screen coordinates</param>
		public BeforeToolbarListDropdownEventArgs(Point screenPoint) : this(screenPoint, null)
		{
		}

		/// <summary>
		/// Initializes a new <see cref="BeforeToolbarListDropdownEventArgs"/>.
		/// </summary>
		/// <param name="screenPoint"><see cref="Point"/> in screen coordinates</param>
		/// <param name="tool">The tool associated with the context menu</param>
		public BeforeToolbarListDropdownEventArgs(Point screenPoint, ToolBase tool)
		{
			this.screenPoint = screenPoint;
			this.showCustomizeMenuItem = true;
			this.showLockToolbarsMenuItem = true;
			this.tool = tool;
		}

		/// <summary>
		/// Returns the screen <see cref="Point"/>
		/// </summary>
		public Point ScreenPoint
		{
			get{ return this.screenPoint; }
		}

		/// <summary>
		/// Indicates whether the customize menu item should be displayed.  The default is true.
		/// </summary>	
		public bool ShowCustomizeMenuItem
		{
			get{ return this.showCustomizeMenuItem; }
			set{ this.showCustomizeMenuItem = value; }
		}

		/// <summary>
		/// Indicates whether the Lock Toolbars menu item should be displayed.  The default is true.
		/// </summary>
		public bool ShowLockToolbarsMenuItem
		{
			get{ return this.showLockToolbarsMenuItem; }
			set{ this.showLockToolbarsMenuItem = value; }
		}

		/// <summary>
		/// Indicates whether the show/hide toolbar menu items should be displayed.
		/// </summary>
		public bool ShowToolbarMenuItems
		{
			get { return this.showToolbarMenuItems; }
			set { this.showToolbarMenuItems = value; }
		}

		/// <summary>
		/// Indicates whether the 'Add/Remove' menu item for the quick access toolbar should be displayed.
		/// </summary>
		public bool ShowQuickAccessToolbarAddRemoveMenuItem
		{
			get { return this.showQuickAccessToolbarAddRemoveMenuItem; }
			set { this.showQuickAccessToolbarAddRemoveMenuItem = value; }
		}

		/// <summary>
		/// Indicates whether the 'Position' menu item for the quick access toolbar should be displayed.
		/// </summary>
		public bool ShowQuickAccessToolbarPositionMenuItem
		{
			get { return this.showQuickAccessToolbarPositionMenuItem; }
			set { this.showQuickAccessToolbarPositionMenuItem = value; }
		}

		/// <summary>
		/// Indicates whether the 'Minimize the Ribbon' menu item should be displayed.
		/// </summary>
		public bool ShowMinimizeRibbonMenuItem
		{
			get { return this.showMinimizeRibbonMenuItem; }
			set { this.showMinimizeRibbonMenuItem = value; }
		}

		/// <summary>
		/// Returns the tool associated with event, if one is applicable.
		/// </summary>
		public ToolBase Tool
		{
			get { return this.tool; }
		}
	}

	#endregion BeforeToolbarListDropdownEventArgs

	#region BeforeToolDropdownEventArgs
	/// <summary>
	/// This class defines the argument of the <see cref="UltraToolbarsManager.BeforeToolDropdown"/> event.
	/// </summary>
	public class BeforeToolDropdownEventArgs : CancelableToolEventArgs
	{
		/// <summary>
		/// The Control on which the dropdown will be displayed.
		/// </summary>
		private Control sourceControl;

		/// <summary>
		/// Initializes a new instance of the <b>BeforeToolDropdownEventArgs</b> class.
		/// </summary>
		/// <param name="tool">ToolBase the event is from.</param>
		/// <param name="sourceControl">Control the event originates from.</param>
		public BeforeToolDropdownEventArgs(ToolBase tool, Control sourceControl) : base(tool)
		{
			this.sourceControl = sourceControl;
		}

		/// <summary>
		/// The Control on which the dropdown will be displayed.
		/// </summary>
		public Control SourceControl
		{
			get
			{
				return this.sourceControl;
			}
		}

	}
	#endregion BeforeToolDropdownEventArgs

	#region BeforeToolExitEditModeEventArgs
	/// <summary>
	/// Provides data for the  <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.BeforeToolExitEditMode"/> event.
	/// </summary>
	public class BeforeToolExitEditModeEventArgs : CancelableToolEventArgs
	{
		/// <summary>
		/// Whether this tool is being exited forcibly in response to an external event, such as another editor tool exiting edit mode.
		/// </summary>
		private bool forceExit;

		/// <summary>
		/// Whether the edit mode operation is being canceled.
		/// </summary>
		private bool cancelingEditMode;

		/// <summary>
		/// Whether to restore the original, prior to edit mode, value of the tool.
		/// </summary>
		private bool restoreOriginalValue;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="editorTool">Underlying <see cref="ToolBase"/> instance.</param>
		/// <param name="forceExit">Indicates whether this tool is being exited forcibly in response to an external event, such as another editor tool exiting edit mode.</param>
		/// <param name="cancelingEditMode">If true then the edit mode operation is being canceled.</param>
		public BeforeToolExitEditModeEventArgs(ToolBase editorTool, bool forceExit, bool cancelingEditMode)
			: base(editorTool)
		{
			this.forceExit = forceExit;
			this.cancelingEditMode = cancelingEditMode;
		}

		/// <summary>
		/// Indicates whether this tool is being exited forcibly in response to an external event, such as another editor tool exiting edit mode.
		/// </summary>
		public bool ForceExit { get { return this.forceExit; } }

		/// <summary>
		/// If true then the edit mode operation is being canceled.
		/// </summary>
		public bool CancelingEditMode { get { return this.cancelingEditMode; } }

		/// <summary>
		/// Indicates whether to restore the tool's value to the original value before edit mode was entered.
		/// </summary>
		public bool RestoreOriginalValue
		{
			get { return this.restoreOriginalValue; }
			set { this.restoreOriginalValue = value; }
		}
	}
	#endregion BeforeToolExitEditModeEventArgs

	#region BeforeToolEnterEditModeEventArgs
	/// <summary>
	/// Provides data for the  <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.BeforeToolEnterEditMode"/> event.
	/// </summary>
	public class BeforeToolEnterEditModeEventArgs : CancelableToolEventArgs
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="editorTool">Underlying <see cref="ToolBase"/> instance.</param>
		public BeforeToolEnterEditModeEventArgs(ToolBase editorTool) : base(editorTool)
		{
		}
	}
	#endregion BeforeToolEnterEditModeEventArgs

	#region CancelableToolbarEventArgs

	/// <summary>
	/// Provides data for cancelable events associated with an <see cref="UltraToolbar"/>.
	/// </summary>
	public class CancelableToolbarEventArgs : CancelEventArgs    
	{
		private UltraToolbar toolbar;

		/// <summary>
		/// Initializes a new instance of <see cref="CancelableToolbarEventArgs"/>
		/// </summary>
		/// <param name="toolbar">The toolbar associated with the event</param>
		public CancelableToolbarEventArgs(UltraToolbar toolbar)
		{
			this.toolbar = toolbar;
		}

		/// <summary>
		/// Returns a <see cref="UltraToolbar"/>
		/// </summary>
		public UltraToolbar Toolbar
		{
			get{ return this.toolbar; }
		}
	}
	#endregion CancelableToolbarEventArgs

    #region GalleryToolFilterChangeEventArgs

	/// <summary>
	/// Event arguments for <see cref="UltraToolbarsManager.BeforeGalleryFilterChange"/> and 
	/// <see cref="UltraToolbarsManager.AfterGalleryFilterChange"/> events.
	/// </summary>
	public class GalleryToolFilterChangeEventArgs : ToolEventArgs
	{
		private GalleryToolItemGroupFilter filter;

		/// <summary>
		/// Initialize a new <see cref="GalleryToolFilterChangeEventArgs"/>.
		/// </summary>
		public GalleryToolFilterChangeEventArgs( PopupGalleryTool tool, GalleryToolItemGroupFilter filter)
			: base(tool)
		{
			this.filter = filter;
		}

		/// <summary>
		/// Returns the <see cref="PopupGalleryTool"/> associated with the event.
		/// </summary>
		public PopupGalleryTool GalleryTool
		{
			get { return this.Tool as PopupGalleryTool; }
		}

		/// <summary>
		/// Returns the <see cref="GalleryToolItemGroupFilter"/> representing the new active filter.
		/// </summary>
		public GalleryToolItemGroupFilter Filter
		{
			get { return this.filter; }
		}

		/// <summary>
		/// Returns the tool from which the event is raised.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new ToolBase Tool { get { return base.Tool; } }

	}

	#endregion // GalleryToolFilterChangeEventArgs
}
