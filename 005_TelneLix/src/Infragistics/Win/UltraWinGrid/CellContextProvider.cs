using System;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The context a value-based appearance evaluates its conditions in: the cell of the row and column.
	/// The cell is only created when a condition asks for the context (a formula condition does).
	/// </summary>
	internal class CellContextProvider : IConditionContextProvider
	{
		#region Member Variables

		private UltraGridRow row;
		private UltraGridColumn column;

		#endregion // Member Variables

		#region Constructor

		internal CellContextProvider( UltraGridRow row, UltraGridColumn column )
		{
			this.row = row;
			this.column = column;
		}

		#endregion // Constructor

		#region IConditionContextProvider

		/// <summary>
		/// The cell of the row and column.
		/// </summary>
		public object Context
		{
			get { return this.row.Cells[ this.column ]; }
		}

		#endregion // IConditionContextProvider
	}
}
