using System;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Event arguments for the <see cref="UltraNavigationBar.EnteredEditMode"/> and <see cref="UltraNavigationBar.ExitedEditMode"/> events.
	/// </summary>
    public class EditModeEventArgs : System.EventArgs
    {
    	/// <summary>
		/// Constructor.
		/// </summary>
		public EditModeEventArgs()
    	{
    	}
    }
}
