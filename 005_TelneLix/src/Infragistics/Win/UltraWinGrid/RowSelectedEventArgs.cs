using Infragistics.Win;


namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event args for the <see cref="UltraGridBase.RowSelected"/> event.
	/// </summary>
	public class RowSelectedEventArgs : System.EventArgs
	{
		private System.Windows.Forms.Control owner;
		private UltraGridRow row;

		/// <summary>
		/// Constructor for <b>RowSelectedEventArgs</b>
		/// </summary>
		/// <param name="owner">The owner associated with the object.</param>
		/// <param name="row">The associated <see cref="UltraGridRow"/>.</param>
		public RowSelectedEventArgs(System.Windows.Forms.Control owner, UltraGridRow row)
		{
			this.owner = owner;
			this.row = row;
		}

		/// <summary>
		/// The associated control.
		/// </summary>
		public System.Windows.Forms.Control Owner
		{
			get { return this.owner; }
		}

		/// <summary>
		/// The associated <see cref="UltraGridRow"/> object.
		/// </summary>
		public UltraGridRow Row
		{
			get { return this.row; }
		}
	}
}
