namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Event arguments for the <see cref="UltraNavigationBar.LocationExpanded"/> event.
	/// </summary>
	/// <remarks>
	/// <p>This event gets fired 
	/// whenever an <see cref="UltraNavigationBarLocation">Location's</see> 
	/// <see cref="UltraNavigationBarLocation.IsExpanded">IsExpanded</see> property gets set to
	/// true</p>
	/// </remarks>
	public class LocationExpandedEventArgs : LocationEventArgs
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="location">The expanded location</param>
		public LocationExpandedEventArgs(UltraNavigationBarLocation location) : base(location)
        {
        }
        
        #region Properties

		#region Location

		/// <summary>
		/// Returns a reference to the <see cref="UltraNavigationBarLocation"/> that has become expanded. Read Only.
		/// </summary>
		public override UltraNavigationBarLocation Location
		{
			get { return base.Location; }
		}

		#endregion //Location

		#endregion // Properties
    }
}
