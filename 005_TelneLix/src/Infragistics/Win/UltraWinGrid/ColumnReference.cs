using System;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Reference to a column (//grid/band/column). It holds the column's formula and stands for all the
	/// cells of the column.
	/// </summary>
	internal class ColumnReference : FormulaRefBase
	{
		#region Member Variables

		private UltraGridColumn column;

		#endregion // Member Variables

		#region Constructor

		internal ColumnReference( UltraGridColumn column ) : base( column.Layout, column )
		{
			this.column = column;
		}

		#endregion // Constructor

		#region Column

		internal UltraGridColumn Column
		{
			get { return this.column; }
		}

		#endregion // Column

		#region FormulaHolder

		internal override FormulaHolder FormulaHolder
		{
			get { return this.column.FormulaHolder; }
		}

		#endregion // FormulaHolder

		#region BaseParent

		/// <summary>
		/// The reference of the column's band.
		/// </summary>
		public override RefBase BaseParent
		{
			get { return this.column.Band.CalcReference; }
		}

		#endregion // BaseParent

		#region References, IsEnumerable

		/// <summary>
		/// The references of all the cells of the column.
		/// </summary>
		public override IUltraCalcReferenceCollection References
		{
			get { return new RefCellCollection( this, this.column, this.ParsedReference ); }
		}

		public override bool IsEnumerable
		{
			get { return true; }
		}

		#endregion // References, IsEnumerable

		#region IsDisposedReference

		public override bool IsDisposedReference
		{
			get { return ! this.column.IsStillValid; }
		}

		#endregion // IsDisposedReference
	}
}
