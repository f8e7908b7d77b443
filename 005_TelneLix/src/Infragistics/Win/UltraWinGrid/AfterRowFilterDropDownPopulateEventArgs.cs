namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for the <see cref="UltraGridBase.AfterRowFilterDropDownPopulate"/> event.
	/// </summary>
	public class AfterRowFilterDropDownPopulateEventArgs : System.EventArgs
	{
		private UltraGridColumn column;
		private RowsCollection rows;
		private Infragistics.Win.ValueList valueList;

		/// <summary>
		/// Constructor for the <b>AfterRowFilterDropDownPopulateEventArgs</b> object.
		/// </summary>
		/// <param name="column">The associated <see cref="UltraGridColumn"/> object.</param>
		/// <param name="rows">The associated <see cref="RowsCollection"/>.</param>
		/// <param name="filterDropDown">The associated <see cref="Infragistics.Win.ValueList"/> for the drop down list.</param>
		public AfterRowFilterDropDownPopulateEventArgs(UltraGridColumn column, RowsCollection rows, Infragistics.Win.ValueList filterDropDown) : base()
		{
			this.column = column;
			this.rows = rows;
			this.valueList = filterDropDown;
		}

		/// <summary>
		/// Returns the associated <see cref="UltraGridColumn"/>.
		/// </summary>
		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.ValueList"/> that will be used to populate the drop down list.
		/// </summary>
		public Infragistics.Win.ValueList ValueList
		{
			get { return this.valueList; }
		}

		/// <summary>
		/// Returns the associated <see cref="RowsCollection"/>.
		/// </summary>
		public RowsCollection Rows
		{
			get { return this.rows; }
		}
	}
}
