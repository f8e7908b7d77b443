using System;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Reference to a cell (//grid/band(i)/column). Its value is the cell's value; for a column with a
	/// formula the calc manager sets the calculated value, which is written to the cell.
	/// </summary>
	internal class CellReference : FormulaTargetRefBase
	{
		#region Member Variables

		private UltraGridCell cell;

		#endregion // Member Variables

		#region Constructor

		internal CellReference( UltraGridCell cell ) : base( cell.Layout, cell )
		{
			this.cell = cell;
		}

		#endregion // Constructor

		#region Cell

		internal UltraGridCell Cell
		{
			get { return this.cell; }
		}

		#endregion // Cell

		#region ContainingFormulaRef

		/// <summary>
		/// The reference of the cell's column.
		/// </summary>
		internal override FormulaRefBase ContainingFormulaRef
		{
			get { return this.cell.Column.CalcReference; }
		}

		#endregion // ContainingFormulaRef

		#region ColumnContext

		internal override UltraGridColumn ColumnContext
		{
			get { return this.cell.Column; }
		}

		#endregion // ColumnContext

		#region ElementName, BaseParent

		public override string ElementName
		{
			get { return this.cell.Column.FormulaHolder.ReferenceName; }
		}

		/// <summary>
		/// The reference of the cell's row.
		/// </summary>
		public override RefBase BaseParent
		{
			get { return RefUtils.GetRowReference( this.cell.Row ); }
		}

		#endregion // ElementName, BaseParent

		#region Value

		/// <summary>
		/// The value of the cell. The value the calc manager sets is kept as the formula's result and
		/// written to the cell unless it is an error.
		/// </summary>
		public override UltraCalcValue Value
		{
			get
			{
				return RefUtils.GetCalcValue( this.cell.Value, this );
			}
			set
			{
				base.Value = value;

				bool isError;
				object cellValue = RefUtils.GetValueFormCalcValue( value, RefUtils.UltraCalcCulture, out isError, this );

				if ( isError || object.Equals( cellValue, this.cell.Value ) )
					return;

				// The row does not tell the calc manager of the change it is being told of.
				//
				RowReference rowRef = this.cell.Row.CalcReference as RowReference;
				if ( null != rowRef )
					rowRef.inCellReferenceValueSet = true;

				try
				{
					this.cell.SetValueInternal( cellValue, true, false, false );
				}
				finally
				{
					if ( null != rowRef )
						rowRef.inCellReferenceValueSet = false;
				}
			}
		}

		#endregion // Value

		#region IsDisposedReference

		public override bool IsDisposedReference
		{
			get { return this.cell.Disposed || this.cell.Row.CalcReference.IsDisposedReference; }
		}

		#endregion // IsDisposedReference
	}
}
