using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Event arguments for UltraWinGrid click Events
    /// </summary>
    public class CancelableDropDownEventArgs : System.ComponentModel.CancelEventArgs
    {
		private Control owner;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owner">The associated control</param>
		public CancelableDropDownEventArgs(Control owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// The associated control
		/// </summary>
		public Control Owner
		{
			get { return this.owner; }
		}
	}
}
