using System;
using System.Collections;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The cell references of a column a column reference stands for: the cells of the column in all the
	/// rows under the reference's rows collection (the layout's rows for a column reference, the nested
	/// rows for a nested column reference), group-by rows and child bands included.
	/// </summary>
	internal class RefCellCollection : IUltraCalcReferenceCollection
	{
		#region Member Variables

		private RowsCollection rows;
		private UltraGridColumn column;

		#endregion // Member Variables

		#region Constructor

		/// <param name="reference">The column reference the collection belongs to.</param>
		/// <param name="column">The column of the cells.</param>
		/// <param name="scopeRP">The parsed reference the collection is scoped by (the reference's own).</param>
		internal RefCellCollection( UltraGridRefBase reference, UltraGridColumn column, RefParser scopeRP )
		{
			NestedReference nestedReference = reference as NestedReference;

			this.rows = null != nestedReference ? nestedReference.Rows : reference.Layout.Rows;
			this.column = column;
		}

		#endregion // Constructor

		#region GetEnumerator

		public IEnumerator GetEnumerator( )
		{
			ArrayList cellReferences = new ArrayList( );

			if ( null != this.rows )
				this.AddCellReferences( this.rows, cellReferences );

			return cellReferences.GetEnumerator( );
		}

		private void AddCellReferences( RowsCollection rows, ArrayList cellReferences )
		{
			UltraGridBand columnBand = this.column.Band;

			if ( rows.Band != columnBand && ! columnBand.IsDescendantOfBand( rows.Band ) )
				return;

			foreach ( UltraGridRow row in rows )
			{
				if ( row.IsGroupByRow )
				{
					this.AddCellReferences( ((UltraGridGroupByRow)row).Rows, cellReferences );
				}
				else if ( row.Band == columnBand )
				{
					cellReferences.Add( RefUtils.GetCellReference( row.Cells[ this.column ] ) );
				}
				else
				{
					// Go down the child band of the row on the way to the column's band.
					//
					UltraGridBand childBand = columnBand;
					while ( null != childBand && childBand.ParentBand != row.Band )
						childBand = childBand.ParentBand;

					if ( null != childBand )
						this.AddCellReferences( row.ChildBands[ childBand ].Rows, cellReferences );
				}
			}
		}

		#endregion // GetEnumerator
	}
}
