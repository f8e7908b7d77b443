namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Event arguments for the <see cref="UltraNavigationBar.LocationCollapsed"/> event.
	/// </summary>
	public class LocationCollapsedEventArgs : LocationEventArgs
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="location">The collapsed Location</param>
		public LocationCollapsedEventArgs(UltraNavigationBarLocation location) : base(location)
        {
        }
        
        #region Properties

		#region Location

		/// <summary>
		/// Returns a reference to the <see cref="UltraNavigationBarLocation"/> that has become collapsed. Read Only.
		/// </summary>
		public override UltraNavigationBarLocation Location
		{
			get { return base.Location; }
		}

		#endregion //Location

		#endregion // Properties
    }
}
