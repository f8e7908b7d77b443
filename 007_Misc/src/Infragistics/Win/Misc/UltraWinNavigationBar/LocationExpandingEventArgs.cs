namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Event arguments for the <see cref="UltraNavigationBar.LocationExpanding"/> event.
	/// </summary>
	/// <remarks>
	/// <p>This event occurs whenever any <see cref="UltraNavigationBarLocation"/>'s 
	/// <see cref="UltraNavigationBarLocation.IsExpanded">IsExpanded</see> property is going to 
	/// get set to true either as a result of user interaction or by setting the property 
	/// through code. Canceling this event will prevent the expanded state of the location from 
	/// changing.</p>
	/// </remarks>
	public class LocationExpandingEventArgs : CancelableLocationEventArgs
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="location">The location that will be expanded.</param>
		public LocationExpandingEventArgs(UltraNavigationBarLocation location) : base(location)
        {
        }
        
        #region Properties

		#region Location

		/// <summary>
		/// Returns a reference to the <see cref="UltraNavigationBarLocation"/> that will be expanded. Read Only.
		/// </summary>
		public override UltraNavigationBarLocation Location {
			get { return base.Location; }
		}

		#endregion //Location

		#endregion // Properties
    }
}
