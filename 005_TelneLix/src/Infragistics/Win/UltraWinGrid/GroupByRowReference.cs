using System;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Reference to a group-by row (//grid/band/groupByColumn(i)): its child rows are reached by the
	/// band's name, its summaries are those of its child rows.
	/// </summary>
	internal class GroupByRowReference : RowReferenceBase
	{
		#region Constructor

		internal GroupByRowReference( UltraGridGroupByRow row ) : base( row )
		{
		}

		#endregion // Constructor

		#region GroupByRow

		private UltraGridGroupByRow GroupByRow
		{
			get { return (UltraGridGroupByRow)this.Row; }
		}

		#endregion // GroupByRow

		#region RowsName

		protected override string RowsName
		{
			get { return this.GroupByRow.Column.FormulaHolder.ReferenceName; }
		}

		#endregion // RowsName

		#region FindItem, FindSummaryItem

		/// <summary>
		/// The band's name gives the rows under the group-by row; other names are looked up in them.
		/// </summary>
		public override IUltraCalcReference FindItem( string name )
		{
			RowsCollection rows = this.GroupByRow.Rows;

			if ( rows.Band.NormalizedCalcReferenceName == name )
				return RefUtils.GetRowsReference( rows );

			return RefUtils.GetRowsReference( rows ).FindItem( name );
		}

		public override IUltraCalcReference FindSummaryItem( string name )
		{
			return RefUtils.GetSummaryValueReference( this.GroupByRow.Rows, name );
		}

		/// <summary>
		/// A row under the group-by row found by its identifier.
		/// </summary>
		public override IUltraCalcReference FindItem( string name, string index )
		{
			RowsCollection rows = this.GroupByRow.Rows;
			return RefUtils.FindRowReference( rows, rows.Band, index, name );
		}

		/// <summary>
		/// The row under the group-by row at the index.
		/// </summary>
		public override IUltraCalcReference FindItem( string name, int index, bool isRelative )
		{
			if ( isRelative )
				return base.FindItem( name, index, isRelative );

			return RefUtils.GetRowReference( this.GroupByRow.Rows, index, name );
		}

		#endregion // FindItem, FindSummaryItem
	}
}
