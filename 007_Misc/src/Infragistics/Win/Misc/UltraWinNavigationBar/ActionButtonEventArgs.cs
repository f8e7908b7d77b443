using System;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    /// <summary>
    /// Event arguments for firing the <see cref="UltraNavigationBar.ActionButtonClicked"/> event.
    /// </summary>
    public class ActionButtonEventArgs : System.EventArgs
    {
        #region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="button">The <see cref="UltraNavigationBarActionButton"/> associated with the event.</param>
		public ActionButtonEventArgs( UltraNavigationBarActionButton button )
		{
			this.button = button;
		}

		#endregion // Constructor

		#region Properties

		#region Button

		private UltraNavigationBarActionButton button = null;

		/// <summary>
		/// Returns the <see cref="UltraNavigationBarActionButton"/> associated with the event.
		/// </summary>
		public UltraNavigationBarActionButton Button
		{
			get { return this.button; }
		}

		#endregion //Button

		#endregion // Properties
    }
}
