using System;


namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Event arguments for the <see cref="UltraNavigationBar.SelectedLocationChanged"/> event.
	/// </summary>
    public class SelectedLocationChangedEventArgs : System.EventArgs
    {
		private UltraNavigationBarLocation selectedLocation = null;

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="selectedLocation">Location that has become the new selected location.</param>
		public SelectedLocationChangedEventArgs(UltraNavigationBarLocation selectedLocation)
		{
			this.selectedLocation = selectedLocation;
		}

		#endregion // Constructor

    	#region Properties

		#region SelectedLocation

		/// <summary>
		/// Returns a reference to the <see cref="UltraNavigationBarLocation"/> that has become the new selected location. Read Only.
		/// </summary>
		public UltraNavigationBarLocation SelectedLocation
		{
			get { return this.selectedLocation; }
		}

		#endregion //SelectedLocation

		#endregion // Properties
    }
}
