namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Event arguments for a cancelable event for an <see cref="UltraNavigationBarLocation"/>.
	/// </summary>
    public class CancelableLocationEventArgs : System.ComponentModel.CancelEventArgs
    {
		private UltraNavigationBarLocation location = null;
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="location">Location involved in the event.</param>
		public CancelableLocationEventArgs( UltraNavigationBarLocation location )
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
