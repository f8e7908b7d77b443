namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Event arguments for the <see cref="UltraNavigationBar.SelectedLocationChanging"/> event.
	/// </summary>
	public class SelectedLocationChangingEventArgs : System.ComponentModel.CancelEventArgs
    {
        #region Instance Variables
		private UltraNavigationBarLocation	newSelectedLocation	= null;
		private SelectedLocationChangeKind	changeKind;
		#endregion // Instance Variables

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="newSelectedLocation">Location that will become the new selected location.</param>
		/// <param name="changeKind">Value indicating why the change in selection is occurring.</param>
		public SelectedLocationChangingEventArgs( UltraNavigationBarLocation newSelectedLocation, SelectedLocationChangeKind changeKind )
		{
			this.newSelectedLocation	= newSelectedLocation;
			this.changeKind				= changeKind;
		}

		#endregion // Constructor
		#region Properties

		#region NewSelectedLocation

		/// <summary>
		/// Returns the <see cref="UltraNavigationBarLocation"/> that will become the <see cref="UltraNavigationBar.SelectedLocation"/>.  Read Only.
		/// </summary>
		public UltraNavigationBarLocation NewSelectedLocation
		{
			get { return this.newSelectedLocation; }
		}
		#endregion //NewSelectedLocation

		#region ChangeKind

		/// <summary>
		/// Returns a value indicating why the UltraNavigationBar.SelectedLocation is changing. Read Only.
		/// </summary>
		public SelectedLocationChangeKind ChangeKind
		{
			get { return this.changeKind; }
		}

		#endregion //ChangeKind

		#endregion //Properties
	}
}
