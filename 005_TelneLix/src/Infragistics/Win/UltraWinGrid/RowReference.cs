using System;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Reference to a data row (//grid/band(i), //grid/band(i)/childBand(j)).
	/// </summary>
	internal class RowReference : RowReferenceBase
	{
		#region Member Variables

		// True while a cell reference of the row writes a calculated value to its cell, so that the
		// change is not reported back to the calc manager.
		//
		internal bool inCellReferenceValueSet;

		#endregion // Member Variables

		#region Constructor

		internal RowReference( UltraGridRow row ) : base( row )
		{
		}

		#endregion // Constructor

		#region RowsName, AbsoluteName

		protected override string RowsName
		{
			get { return this.Row.Band.CalcReferenceName; }
		}

		/// <summary>
		/// The indexed band name takes the place of the band name of the row's collection.
		/// </summary>
		public override string AbsoluteName
		{
			get { return this.BaseParent.BaseParent.AbsoluteName + RefParser.RefSeperator + this.ElementName; }
		}

		#endregion // RowsName, AbsoluteName
	}
}
