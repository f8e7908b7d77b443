namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for the <see cref="UltraGridBase.BeforeRowFilterDropDownPopulate"/> event.
	/// </summary>
	public class BeforeRowFilterDropDownPopulateEventArgs : System.EventArgs
	{
		private UltraGridColumn column;
		private RowsCollection rows;
		private Infragistics.Win.ValueList valueList;
		private bool handled;

		/// <summary>
		/// Constructor for the <b>BeforeRowFilterDropDownPopulateEventArgs</b> object.
		/// </summary>
		/// <param name="column">The associated <see cref="UltraGridColumn"/> object.</param>
		/// <param name="rows">The associated <see cref="RowsCollection"/>.</param>
		/// <param name="filterDropDown">The associated <see cref="Infragistics.Win.ValueList"/> for the drop down list.</param>
		public BeforeRowFilterDropDownPopulateEventArgs(UltraGridColumn column, RowsCollection rows, Infragistics.Win.ValueList filterDropDown) : base()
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
			get  { return this.valueList; }
		}

		/// <summary>
		/// Returns the associated <see cref="RowsCollection"/>.
		/// </summary>
		public RowsCollection Rows
		{
			get { return this.rows; }
		}

		/// <summary>
		/// Returns or sets whether the drop down will pre-populated or populated on demand.
		/// <p class="body">
		/// To pre-populate the drop down you should set this flag to true and then add all the items you would like to have in the drop down to the
		/// <see cref="ValueList"/> property of the event.
		/// </p>
		/// <p class="body">
		/// To populate the drop down on demand you should set this flag to true and handle the <see cref="UltraGridBase.AfterRowFilterDropDownPopulate"/>
		/// event. In the event handler you can add appropriate items to the drop down as needed.
		/// </p>
		/// <p class="body">
		/// If you wish to allow the grid to gather the values automatically, set this flag to false.
		/// </p>
		/// </summary>
		public bool Handled
		{
			get { return this.handled; }
			set { this.handled = value; }
		}
	}
}
