using System.ComponentModel;


namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for the <see cref="UltraGridBase.BeforeCustomRowFilterDialog"/> event.
	/// </summary>
	public class BeforeCustomRowFilterDialogEventArgs : CancelEventArgs
	{
		private UltraGridColumn column;
		private RowsCollection rows;
		private CustomRowFiltersDialog customRowFiltersDialog;

		/// <summary>
		/// Constructor for the <b>BeforeCustomRowFilterDialogEventArgs</b> object.
		/// </summary>
		/// <param name="column">The associated <see cref="UltraGridColumn"/> object.</param>
		/// <param name="rows">The associated <see cref="RowsCollection"/></param>
		/// <param name="customRowFiltersDialog">The associated <see cref="CustomRowFiltersDialog"/></param>
		public BeforeCustomRowFilterDialogEventArgs(UltraGridColumn column, RowsCollection rows, CustomRowFiltersDialog customRowFiltersDialog) : base()
		{
			this.column = column;
			this.rows = rows;
			this.customRowFiltersDialog = customRowFiltersDialog;
		}

		/// <summary>
		/// Returns the associated <see cref="UltraGridColumn"/>.
		/// </summary>
		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		/// <summary>
		/// Returns the associated <see cref="RowsCollection"/>.
		/// </summary>
		public RowsCollection Rows
		{
			get { return this.rows; }
		}

		/// <summary>
		/// The associated <see cref="CustomRowFiltersDialog"/> object.
		/// </summary>
		public CustomRowFiltersDialog CustomRowFiltersDialog
		{
			get { return this.customRowFiltersDialog; }
		}
	}
}
