namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Event arguments for the <see cref="UltraNavigationBar.ActiveLocationChanging"/> event.
	/// </summary>
	/// <remarks>
	/// <p class="body">The event occurs whenever the <see cref="UltraNavigationBar.ActiveLocation"/> property value is going to change. Canceling this event will prevent the change.</p>
	/// </remarks>
	public class ActiveLocationChangingEventArgs : CancelableLocationEventArgs 
	{		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="location">Location that will be active.</param>
		public ActiveLocationChangingEventArgs(UltraNavigationBarLocation location) : base(location)
		{
		}
        
        #region Properties

		#region Location

		/// <summary>
		/// Returns a reference to the location that will become the new active location.  Read Only.
		/// </summary>
		public override UltraNavigationBarLocation Location
		{
			get { return base.Location; }
		}

		#endregion //Location

		#endregion // Properties
	}
}
