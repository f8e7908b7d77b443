using System.ComponentModel;


namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for the <see cref="UltraGridBase.BeforeSummaryDialog"/> event.
	/// </summary>
	public class BeforeSummaryDialogEventArgs : CancelEventArgs
	{
		private UltraGridColumn column;
		private SummaryDialog summaryDialog;

		/// <summary>
		/// Constructor for the <b>BeforeSummaryDialogEventArgs</b> object.
		/// </summary>
		/// <param name="column">The associated <see cref="UltraGridColumn"/> object.</param>
		/// <param name="summaryDialog">The <see cref="SummaryDialog"/>.</param>
		public BeforeSummaryDialogEventArgs(UltraGridColumn column, SummaryDialog summaryDialog) : base()
		{
			this.column = column;
			this.summaryDialog = summaryDialog;
		}

		/// <summary>
		/// Returns the associated <see cref="UltraGridColumn"/>.
		/// </summary>
		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		/// <summary>
		/// The associated <see cref="SummaryDialog"/> object.
		/// </summary>
		public SummaryDialog SummaryDialog
		{
			get { return this.summaryDialog; }
		}
	}
}
