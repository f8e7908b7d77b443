namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Event arguments for the <see cref="UltraNavigationBar.ActiveLocationChanged"/> event.
	/// </summary>
	/// <remarks>
	/// <p class="body">The event occurs whenever the <see cref="UltraNavigationBar.ActiveLocation"/> property value has been changed.</p>
	/// </remarks>
	public class ActiveLocationChangedEventArgs : LocationEventArgs
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="location">Location associated with the event.</param>
		public ActiveLocationChangedEventArgs(UltraNavigationBarLocation location) : base(location)
		{
		}
        
        #region Properties

		#region Location

		/// <summary>
		/// Return a reference to the <see cref="UltraNavigationBarLocation"/> instance that has become the active location. Read Only.
		/// </summary>
		public override UltraNavigationBarLocation Location
		{
			get { return base.Location; }
		}

		#endregion //Location

		#endregion // Properties
	}
}
