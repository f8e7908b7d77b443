namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for the <see cref="UltraGridBase.SummaryValueChanged"/> event.
	/// </summary>
	public class SummaryValueChangedEventArgs : System.EventArgs
	{
		private SummaryValue summaryValue;

		/// <summary>
		/// Constructor for the <b>SummaryValueChangedEventArgs</b>
		/// </summary>
		/// <param name="summaryValue">The changed <see cref="SummaryValue"/></param>
		public SummaryValueChangedEventArgs(SummaryValue summaryValue)
		{
			this.summaryValue = summaryValue;
		}

		/// <summary>
		/// The changed <see cref="SummaryValue"/>
		/// </summary>
		public SummaryValue SummaryValue
		{
			get { return this.summaryValue; }
		}

	}
}
