using System;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Event arguments for an event involving an <see cref="UltraNavigationBarLocation"/>.
	/// </summary>
    public class LocationEventArgs : System.EventArgs
	{
		private UltraNavigationBarLocation location = null;
		
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="location">Location that may be involved in the event.</param>
		public LocationEventArgs( UltraNavigationBarLocation location )
		{
			this.location = location;
		}

		#endregion // Constructor

		#region Properties

		#region Location

		/// <summary>
		/// Returns the <see cref="UltraNavigationBarLocation"/> involved in the event.
		/// </summary>
		public virtual UltraNavigationBarLocation Location
		{
			get { return this.location; }
		}

		#endregion //Location

		#endregion // Properties
	}
}
