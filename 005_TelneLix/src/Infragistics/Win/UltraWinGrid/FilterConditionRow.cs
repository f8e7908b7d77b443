using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// One condition of the custom filter dialog: the list it binds its grid to holds these,
	/// and their properties are the grid's "Operator" and "Operand" columns.
	/// </summary>
	internal class FilterConditionRow
	{
		#region Member Variables

		private object filterOperator;
		private object operand;

		#endregion // Member Variables

		#region Operator

		/// <summary>
		/// The comparison operator, a <see cref="FilterComparisionOperator"/> value once one is chosen.
		/// </summary>
		public object Operator
		{
			get { return this.filterOperator; }
			set { this.filterOperator = value; }
		}

		#endregion // Operator

		#region Operand

		/// <summary>
		/// The operand: a value, a column, a pattern or one of the blanks, DBNull, empty text and errors items.
		/// </summary>
		public object Operand
		{
			get { return this.operand; }
			set { this.operand = value; }
		}

		#endregion // Operand
	}
}
