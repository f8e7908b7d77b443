using System;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Event arguments for the <see cref="UltraNavigationBar.InitializeLocations"/> event.
	/// </summary>
	/// <remarks>
	/// <p>The <see cref="UltraNavigationBar.InitializeLocations"/> event occurs whenever a new <see cref="UltraNavigationBarLocation"/> is going to be created and added to a parent location's collection of child locations.</p>
	/// </remarks>
    public class InitializeLocationsEventArgs : System.EventArgs
    {
        #region Instance Variables

		private UltraNavigationBarLocation parentLocation		= null;

		#endregion // Instance Variables

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parentLocation">Location that will be the parent of newly added locations.</param>
		public InitializeLocationsEventArgs( UltraNavigationBarLocation parentLocation )
		{
			this.parentLocation = parentLocation;
		}

		#endregion // Constructor

		#region Properties

		#region ParentLocation

		/// <summary>
		/// Returns a reference to the UltraNavigationBarLocation that will be the parent of any locations created and added during the event.
		/// </summary>
		public UltraNavigationBarLocation ParentLocation
		{
			get { return this.parentLocation; }
		}

		#endregion //ParentLocation		

		#endregion // Properties
    }
}
