using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// <see cref="LocationExpansionManager"/> instances are used to manage the expanded locations portion of an <see cref="UltraNavigationBar"/>.
	/// </summary>
	internal class LocationExpansionManager
	{
		#region Members

		private UltraNavigationBar navigationBar;
		private EventHandler closeUpHandler;
		internal static LocationListItemUIElement hotTrackingItem = null;
		
		private bool isInCloseDropDown = false;
		private UltraNavigationBarLocation lastExpandedLocation = null;

		#endregion //Members		

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="LocationExpansionManager"/> class.
		/// </summary>
		/// <param name="navigationBar">The <see cref="UltraNavigationBar"/> that the manager should be associated with.</param>
		public LocationExpansionManager( UltraNavigationBar navigationBar )
		{
			this.navigationBar = navigationBar;
		}
		#endregion //Constructor

		#region Properties

		#region CloseUpHandler
		
		/// <summary>
		/// Returns the CloseUp event handler.
		/// </summary>
		public EventHandler CloseUpHandler
		{
			get
			{
				if ( null == this.closeUpHandler )
					this.closeUpHandler = new EventHandler( this.OnCloseUp );

				return this.closeUpHandler;
			}
		}
		
		#endregion //CloseUpHandler

		#region ExpandedLocation

		/// <summary>
		/// Returns the expanded <see cref="UltraNavigationBarLocation"/> or null if no location is currently expanded.
		/// </summary>
		public UltraNavigationBarLocation ExpandedLocation
		{
			get
			{
				if ( !this.IsExpanded() )
					return null;

				return this.navigationBar.LocationsDropDownListControl.ParentLocation;
			}
		}

		#endregion //ExpandedLocation

		#endregion //Properties

		#region Methods

		#region ExpandLocation
		/// <summary>
		/// Expands the <see cref="UltraNavigationBarLocation"/>.
		/// </summary>
		/// <param name="parentLocation">The location to expand.</param>
		/// <returns>True if the location was expanded.</returns>
		public bool ExpandLocation( UltraNavigationBarLocation parentLocation )
		{
			if ( null == parentLocation )
				throw new ArgumentNullException( "parentLocation" );

			LocationUIElement element = parentLocation.UIElement;

			if ( null == element )
			{
                // Make sure the location is selected before expanding
				this.navigationBar.SetSelectedLocationHelper( parentLocation, SelectedLocationChangeKind.Expanded, true, true );
				element = parentLocation.UIElement;
			}

			if ( null == element )
				return false;
		
			return this.ExpandLocation( parentLocation, element.DropDownLocation );
		}
		
		/// <summary>
		/// Expands the specified location.
		/// </summary>
		/// <param name="parentLocation">The <see cref="UltraNavigationBarLocation"/> that is the parent of the child locations to display in the drop down list.</param>
		/// <param name="screenLocation">The screen location where the drop down list that displays child locations should appear.</param>
		/// <returns>True if the location was successfully expanded, false if the expansion was cancelled or was otherwise unsuccessful.</returns>
		public bool ExpandLocation( UltraNavigationBarLocation parentLocation, Point screenLocation )
		{
			if ( null == parentLocation )
				throw new ArgumentNullException( "parentLocation" );

			if (this.ExpandedLocation == parentLocation)
				return true;

			//The active location applies to the locations in the drop down so we'll
			//clear it when we try to expand a new location
			this.navigationBar.SetActiveLocationHelper(null, true, true);

			LocationUIElement.ClearHighlightedLocation();

            LocationExpandingEventArgs expandingArgs = new LocationExpandingEventArgs( parentLocation );
            this.navigationBar.EventManager.FireEvent(UltraNavigationBarEventIds.LocationExpanding, expandingArgs);
			if ( expandingArgs.Cancel )
				return false;

            if ( this.IsExpanded() )
				this.Collapse(); 

			if ( false == parentLocation.HasLocations || parentLocation.Locations.VisibleCountForDropDownList == 0 )
				return false;

			NavigationBarMetrics metrics = this.navigationBar.Metrics;

			UltraLocationsDropDownListControl control = this.navigationBar.GetLocationsDropDownListControl(parentLocation);

			Size maxDisplayRect = metrics.GetLocationsDropDownListSize( parentLocation );

			DropDownManagerParameters ddmp = new DropDownManagerParameters( this.navigationBar,
				control, null, this.CloseUpHandler, Rectangle.Empty, maxDisplayRect, screenLocation, false );
			
			DropDownManager.DropDown( ddmp );

			bool success = DropDownManager.GetCurrentDropDownControl( this.navigationBar ) == control;

			if ( success )
			{
				this.lastExpandedLocation = parentLocation;

				control.ShowShadows();

				this.navigationBar.UIElement.DirtyChildElements( true );

                // Fire a LocationExpanded event
                LocationExpandedEventArgs locationExpandedEventArgs = new LocationExpandedEventArgs( parentLocation );
                    this.navigationBar.EventManager.FireEvent(UltraNavigationBarEventIds.LocationExpanded, locationExpandedEventArgs);

				this.navigationBar.NotifyExpandedLocationChanged();
			}
			
			return success;
		}
		#endregion //ExpandLocation

		#region IsExpanded

		/// <summary>
		/// Returns true if the specified <see cref="UltraNavigationBarLocation"/> is currently expanded.
		/// </summary>
		/// <param name="location">The location to check the expanded state of.</param>
		/// <returns>True if the specified location is expanded, false otherwise.</returns>
		public bool IsExpanded( UltraNavigationBarLocation location )
		{
			return ( null != location && this.ExpandedLocation == location );
		}

		/// <summary>
		/// Returns true if any <see cref="UltraNavigationBarLocation"/> in the <see cref="UltraNavigationBar"/> is expanded.
		/// </summary>
		/// <returns>True if any location is currently expanded, false otherwise.</returns>
		public bool IsExpanded()
		{
			UltraLocationsDropDownListControl control = this.navigationBar.LocationsDropDownListControl;
			return null != control && DropDownManager.GetCurrentDropDownControl( this.navigationBar ) == control;
		}
		#endregion //IsExpanded
		
		#region Dispose
		/// <summary>
		/// Cleans up the expansion manager.
		/// </summary>
		public void Dispose()
		{
			if ( this.IsExpanded() )
				DropDownManager.CloseDropDown( this.navigationBar );
		}
		#endregion //Dispose

		#region Collapse

		/// <summary>
		/// Collapses the currently expanded location.
		/// </summary>
		public void Collapse()
		{
            if ( this.IsExpanded() )
				this.CloseDropDown(true); 

			this.navigationBar.SetActiveLocationHelper( null, true, true );
		}
		#endregion //Collapse

		#region CloseDropDown
		/// <summary>
		/// Closes the currently dropped down location.
		/// </summary>
		/// <param name="closeDropDownManager">True to also close the drop down through the drop down manager.</param>
		public void CloseDropDown( bool closeDropDownManager )
		{
			if ( this.isInCloseDropDown )
				return;

			try
			{
				this.isInCloseDropDown = true;

				if ( closeDropDownManager )
					DropDownManager.CloseDropDown( this.navigationBar );

				UltraLocationsDropDownListControl control = this.navigationBar.LocationsDropDownListControl;
                // Clear the parent location when collapsing the location
                control.SetParentLocation(null);

                this.navigationBar.UIElement.DirtyChildElements( true );
                // Fire a LocationCollapsed event
                LocationCollapsedEventArgs locationCollapsedEventArgs = new LocationCollapsedEventArgs( this.lastExpandedLocation );
                    this.navigationBar.EventManager.FireEvent(UltraNavigationBarEventIds.LocationCollapsed, locationCollapsedEventArgs); 

				this.navigationBar.NotifyExpandedLocationChanged();
			}
			finally
			{
				this.lastExpandedLocation = null;

				this.isInCloseDropDown = false;
			}
		}
		#endregion //CloseDropDown

		#region OnCloseUp

		private void OnCloseUp( object sender, EventArgs e )
		{
			this.CloseDropDown( false );
		}

		#endregion //OnCloseUp

		#endregion //Methods
	}
}
