using System;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Class used to control the firing of events that are attached to an UltraNavigationBar instance and its subobjects.
	/// </summary>
	public class UltraNavigationBarEventManager : Infragistics.Shared.EventManagerBase
	{
		private UltraNavigationBar navigationBar = null;

		private static int[] beforeEvents = null;
		private static int[] afterEvents = null;

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="navigationBar">The parent UltraNavigationBar instance that this instance will manage the events for.</param>
		public UltraNavigationBarEventManager( UltraNavigationBar navigationBar ) : base( 19 )
		{
			this.navigationBar = navigationBar;
		}

		#endregion // Constructor

		#region Properties

		#region NavigationBar

		internal UltraNavigationBar NavigationBar
		{
			get { return this.navigationBar; }
		}

		#endregion //NavigationBar

		#region Groups

		#region AfterEvents

		/// <summary>
		/// Returns an array of Ids of the Events that fire after a corresponding BeforeXXX Event. Read-only.
		/// </summary>
		public int[] AfterEvents
		{
			get
			{
				if (UltraNavigationBarEventManager.afterEvents == null)
					UltraNavigationBarEventManager.afterEvents = new int[] {
						(int)UltraNavigationBarEventIds.EnteredEditMode,
						(int)UltraNavigationBarEventIds.ExitedEditMode,
						(int)UltraNavigationBarEventIds.EnteredEditMode,
						(int)UltraNavigationBarEventIds.ActiveLocationChanged,
						(int)UltraNavigationBarEventIds.LocationExpanded,
						(int)UltraNavigationBarEventIds.SelectedLocationChanged
					};

				return UltraNavigationBarEventManager.afterEvents;
			}
		}

		#endregion //AfterEvents

		#region BeforeEvents

		/// <summary>
		/// Returns an array of Ids of the BeforeXXX Events that have a corresponding AfterXXXEvent. Read-only.
		/// </summary>
		/// <para><b>Note: </b>Events other than the BeforeXXX events are included in the array returned by this property, to make them able to be enabled or disabled as a group.</para>
		public int[] BeforeEvents
		{
			get
			{
				if (UltraNavigationBarEventManager.beforeEvents == null)
					UltraNavigationBarEventManager.beforeEvents = new int[] {
						(int)UltraNavigationBarEventIds.EnteringEditMode,
						(int)UltraNavigationBarEventIds.ExitingEditMode,
						(int)UltraNavigationBarEventIds.EnteringEditMode,
						(int)UltraNavigationBarEventIds.ActiveLocationChanging,
						(int)UltraNavigationBarEventIds.LocationExpanding,
						(int)UltraNavigationBarEventIds.SelectedLocationChanging,
						(int)UltraNavigationBarEventIds.LocationToolTipDisplaying,
						(int)UltraNavigationBarEventIds.ActionButtonToolTipDisplaying,
						(int)UltraNavigationBarEventIds.PreviousLocationsDropDownButtonToolTipDisplaying
					};

				return UltraNavigationBarEventManager.beforeEvents;
			}
		}

		#endregion //BeforeEvents
		#endregion // Groups

		#endregion // Properties

		#region Methods

		#region Public Methods
		/// <summary>
		/// Returns a boolean indicating whether the specified event is currently being fired.
		/// </summary>
		/// <param name="eventId">Event Id</param>
		/// <returns>A boolean indicating whether the event is currently being fired</returns>
		public bool InProgress(UltraNavigationBarEventIds eventId) 
		{
			return base.InProgress((int)eventId);
		}

		/// <summary>
		/// Returns a boolean indicating whether the specified event is Enabled.
		/// </summary>
		/// <param name="eventId">Event Id</param>
		/// <returns>A boolean value indicating whether the specified event is enabled.</returns>
		public bool IsEnabled(UltraNavigationBarEventIds eventId) 
		{
			return base.IsEnabled((int)eventId);
		}

		/// <summary>
		/// Enables the specified event.
		/// </summary>
		/// <param name="eventId"></param>
		public void Enable(UltraNavigationBarEventIds eventId) 
		{
			base.SetEnabled((int)eventId, true);
		}

		/// <summary>
		/// Disables the specified event.
		/// </summary>
		/// <param name="eventId"></param>
		public void Disable(UltraNavigationBarEventIds eventId) 
		{
			base.SetEnabled((int)eventId, false);
		}
		
		/// <summary>
		/// Returns a boolean indicating whether the specified group of events is enabled.
		/// </summary>
		/// <param name="eventGroup">Member of the <see cref="EventGroups"/> enumeration</param>
		/// <returns>A boolean indicating whether the specified group of events is enabled</returns>
		public bool IsEnabled(EventGroups eventGroup)
		{
			switch (eventGroup)
			{
				case EventGroups.AllEvents:
					return base.AllEventsEnabled;

				case EventGroups.BeforeEvents:
					return base.IsEnabled(this.BeforeEvents);
				
				case EventGroups.AfterEvents:
					return base.IsEnabled(this.AfterEvents);
						
				default:
					return false;
			}
		}

		/// <summary>
		/// Enables a specified group of events.
		/// </summary>
		/// <param name="eventGroup">Member of the <see cref="EventGroups"/> enumeration.</param>
		public void Enable(EventGroups eventGroup)
		{
			switch (eventGroup)
			{
				case EventGroups.AllEvents:
					base.AllEventsEnabled = true;
					break;

				case EventGroups.BeforeEvents:
					base.SetEnabled(this.BeforeEvents, true);
					break;
                
				case EventGroups.AfterEvents:
					base.SetEnabled(this.AfterEvents, true);
					break;
			}
		}

		/// <summary>
		/// Disables a specified group of events.
		/// </summary>
		/// <param name="eventGroup">Member of the <see cref="EventGroups"/> enumeration.</param>
		public void Disable(EventGroups eventGroup)
		{
			switch (eventGroup)
			{
				case EventGroups.AllEvents:
					base.AllEventsEnabled = false;
					break;

				case EventGroups.BeforeEvents:
					base.SetEnabled(this.BeforeEvents, false);
					break;
                
				case EventGroups.AfterEvents:
					base.SetEnabled(this.AfterEvents, false);
					break;
			}
		}
		#endregion // Public Methods

		#region Private/Internal Methods

		/// <summary>
		/// Increments the event counter for the specified event.
		/// </summary>
		/// <param name="eventId">Event Id</param>
		internal void IncrementInProgress(UltraNavigationBarEventIds eventId)
		{
			base.IncrementInProgress((int)eventId);
		}

		/// <summary>
		/// Decrements the event counter for the specified event.
		/// </summary>
		/// <param name="eventId">Event Id</param>
		internal void DecrementInProgress(UltraNavigationBarEventIds eventId)
		{
			base.DecrementInProgress((int)eventId);
		}


		/// <summary>
		/// Returns a boolean indicating whether the specified event can be fired.
		/// </summary>
		/// <param name="eventId">One of the supported event ids</param>
		/// <returns>A boolean indicating whether the event can be fired</returns>
		internal bool CanFireEvent(UltraNavigationBarEventIds eventId)
		{
			return this.IsEnabled(eventId);
		}


		/// <summary>
		/// Fires the specified event.
		/// </summary>
		/// <param name="id">Event ID</param>
		/// <param name="e">Event Arg for the Event</param>
		internal void FireEvent(UltraNavigationBarEventIds id, System.EventArgs e) 
		{
			if (!this.CanFireEvent(id))
				return;
			else if (!Enum.IsDefined(typeof(UltraNavigationBarEventIds), id))
				return;
  
			this.IncrementInProgress(id);

			try 
			{
				switch (id)
				{
					case UltraNavigationBarEventIds.ActionButtonClicked:
						this.navigationBar.OnActionButtonClicked((ActionButtonEventArgs)e);
						break;
					case UltraNavigationBarEventIds.EnteringEditMode:
						this.navigationBar.OnEnteringEditMode((CancelableEditModeEventArgs)e);
						break;
					case UltraNavigationBarEventIds.EnteredEditMode:
						this.navigationBar.OnEnteredEditMode((EditModeEventArgs)e);
						break;
					case UltraNavigationBarEventIds.ExitingEditMode:
						this.navigationBar.OnExitingEditMode((ExitingEditModeEventArgs)e);
						break;
					case UltraNavigationBarEventIds.ExitedEditMode:
						this.navigationBar.OnExitedEditMode((EditModeEventArgs)e);
						break;
					case UltraNavigationBarEventIds.InitializeLocations:
						this.navigationBar.OnInitializeLocations((InitializeLocationsEventArgs)e);
						break;
					case UltraNavigationBarEventIds.ActiveLocationChanging:
						this.navigationBar.OnActiveLocationChanging((ActiveLocationChangingEventArgs)e);
						break;
					case UltraNavigationBarEventIds.ActiveLocationChanged:
						this.navigationBar.OnActiveLocationChanged((ActiveLocationChangedEventArgs)e);
						break;
					case UltraNavigationBarEventIds.LocationExpanding:
						this.navigationBar.OnLocationExpanding((LocationExpandingEventArgs)e);
						break;
					case UltraNavigationBarEventIds.LocationExpanded:
						this.navigationBar.OnLocationExpanded((LocationExpandedEventArgs)e);
						break;
					case UltraNavigationBarEventIds.SelectedLocationChanging:
						this.navigationBar.OnSelectedLocationChanging((SelectedLocationChangingEventArgs)e);
						break;
					case UltraNavigationBarEventIds.SelectedLocationChanged:
						this.navigationBar.OnSelectedLocationChanged((SelectedLocationChangedEventArgs)e);
						break;
					case UltraNavigationBarEventIds.NavigationPathParseError:
						this.navigationBar.OnNavigationPathParseError((NavigationPathParseErrorEventArgs)e);
						break;
					case UltraNavigationBarEventIds.LocationCollapsed:
						this.navigationBar.OnLocationCollapsed((LocationCollapsedEventArgs)e);
						break;
					case UltraNavigationBarEventIds.LocationToolTipDisplaying:
						this.navigationBar.OnLocationToolTipDisplaying((LocationToolTipDisplayingEventArgs)e);
						break;
					case UltraNavigationBarEventIds.ActionButtonToolTipDisplaying:
						this.navigationBar.OnActionButtonToolTipDisplaying((ActionButtonToolTipDisplayingEventArgs)e);
						break;
					case UltraNavigationBarEventIds.PreviousLocationsDropDownButtonToolTipDisplaying:
						this.navigationBar.OnPreviousLocationsDropDownButtonToolTipDisplaying((ToolTipDisplayingEventArgs)e);
						break;
				}
			} 
			finally 
			{
				this.DecrementInProgress(id);
			}
		}

		internal void FireNavigationPathParseErrorEvent( NavigationPathParseErrorEventArgs args )
		{
			this.FireEvent( UltraNavigationBarEventIds.NavigationPathParseError, args );

			if ( args.DisplayErrorMessage )
			{
				Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( args.ErrorMessage, args.ErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}
		
		#endregion // Private/Internal Methods

		#endregion // Methods

		#region Event Registration/Invocation

		internal static readonly object EVENT_MOUSEENTERELEMENT		= new object();
		internal static readonly object EVENT_MOUSELEAVEELEMENT		= new object();
		
		#region UltraNavigationBar Events

		#region ActionButtonClicked
		internal static readonly object EVENT_ACTIONBUTTONCLICKED = new object();
		#endregion // ActionButtonClicked
		
		#region EnteringEditMode
		internal static readonly object EVENT_ENTERINGEDITMODE = new object();
		#endregion // EnteringEditMode
		
		#region EnteredEditMode
		internal static readonly object EVENT_ENTEREDEDITMODE = new object();
		#endregion // EnteredEditMode
		
		#region ExitingEditMode
		internal static readonly object EVENT_EXITINGEDITMODE = new object();
		#endregion // ExitingEditMode
		
		#region ExitedEditMode
		internal static readonly object EVENT_EXITEDEDITMODE = new object();
		#endregion // ExitedEditMode
		
		#region InitializeLocations
		internal static readonly object EVENT_INITIALIZELOCATIONS = new object();
		#endregion // InitializeLocations
		
		
		#region ActiveLocationChanging
		internal static readonly object EVENT_LOCATIONACTIVELOCATIONCHANGING = new object();
		#endregion // ActiveLocationChanging
		
		#region ActiveLocationChanged
		internal static readonly object EVENT_LOCATIONACTIVELOCATIONCHANGED = new object();
		#endregion // ActiveLocationChanged
		
		#region LocationExpanding
		internal static readonly object EVENT_LOCATIONEXPANDING = new object();
		#endregion // LocationExpanding
		
		#region LocationExpanded
		internal static readonly object EVENT_LOCATIONEXPANDED = new object();
		#endregion // LocationExpanded
		
		#region SelectedLocationChanging
		internal static readonly object EVENT_SELECTEDLOCATIONCHANGING = new object();
		#endregion // SelectedLocationChanging
		
		#region SelectedLocationChanged
		internal static readonly object EVENT_SELECTEDLOCATIONCHANGED = new object();
		#endregion // SelectedLocationChanged
		
		#region NavigationPathParseError
		internal static readonly object EVENT_NAVIGATIONPATHPARSEERROR = new object();
		#endregion // NavigationPathParseError
		#endregion // UltraNavigationBar Events

		#region LocationCollapsed
		internal static readonly object EVENT_LOCATIONCOLLAPSED = new object();
		#endregion // LocationCollapsed

		#region LocationToolTipDisplaying
		internal static readonly object EVENT_LOCATIONTOOLTIPDISPLAYING = new object();
		#endregion // LocationToolTipDisplaying
		
		#region ActionButtonToolTipDisplaying
		internal static readonly object EVENT_ACTIONBUTTONTOOLTIPDISPLAYING = new object();
		#endregion // ActionButtonToolTipDisplaying
		
		#region PreviousLocationsDropDownButtonToolTipDisplaying
		internal static readonly object EVENT_PREVIOUSLOCATIONSDROPDOWNBUTTONTOOLTIPDISPLAYING = new object();
		#endregion // PreviousLocationsDropDownButtonToolTipDisplaying
		
		#endregion
	}
}
