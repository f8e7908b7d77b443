using System;
using System.Collections.Generic;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A run of adjacent visible rows of a rows collection whose cells in a column are merged into one.
	/// </summary>
	internal class MergedCell
	{
		/// <summary>
		/// The changes that make the merged cells of a collection be computed again.
		/// </summary>
		internal enum State
		{
			Inserted,
			Deleted,
			Hidden,
			Value,
			Expanded,
			Invalidate
		}

		private MergedCellsCollection parentCollection;
		private UltraGridRow startRow;
		private UltraGridRow endRow;
		private List<UltraGridRow> rows;

		internal MergedCell( MergedCellsCollection parentCollection, List<UltraGridRow> rows )
		{
			this.parentCollection = parentCollection;
			this.rows = rows;
			this.startRow = rows[0];
			this.endRow = rows[ rows.Count - 1 ];
		}

		internal MergedCellsCollection ParentCollection
		{
			get { return this.parentCollection; }
		}

		internal UltraGridColumn Column
		{
			get { return this.parentCollection.Column; }
		}

		internal UltraGridBand Band
		{
			get { return null != this.Column ? this.Column.Band : null; }
		}

		internal UltraGridRow StartRow
		{
			get { return this.startRow; }
		}

		internal UltraGridRow EndRow
		{
			get { return this.endRow; }
		}

		internal bool Contains( UltraGridRow row )
		{
			return this.rows.Contains( row );
		}

		/// <summary>
		/// The height of the merged cell: the rows it spans, with the spacing between them.
		/// </summary>
		internal int Height
		{
			get
			{
				int height = 0;
				for ( int i = 0; i < this.rows.Count; i++ )
				{
					UltraGridRow row = this.rows[i];
					height += row.BaseHeight;
					if ( i > 0 )
						height += row.RowSpacingBeforeResolved;
					if ( i < this.rows.Count - 1 )
						height += row.RowSpacingAfterResolved;
				}

				return height;
			}
		}

		/// <summary>
		/// The top of the merged cell relative to the top of the row (0 or negative).
		/// </summary>
		internal int GetTopRelativeTo( UltraGridRow row )
		{
			int offset = 0;
			for ( int i = 0; i < this.rows.Count; i++ )
			{
				UltraGridRow r = this.rows[i];
				if ( r == row )
					return -offset;

				offset += r.BaseHeight + r.RowSpacingAfterResolved;
				if ( i + 1 < this.rows.Count )
					offset += this.rows[ i + 1 ].RowSpacingBeforeResolved;
			}

			return 0;
		}

		/// <summary>
		/// Resolves the appearance of the merged cell from its first row.
		/// </summary>
		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, CellState state )
		{
			this.startRow.ResolveMergedCellAppearance( this.Column, ref appData, ref flags, state );
		}
	}

	/// <summary>
	/// The merged cells of a column in a rows collection.
	/// </summary>
	internal class MergedCellsCollection
	{
		private RowsCollection rows;
		private UltraGridColumn column;
		private List<MergedCell> cells = new List<MergedCell>();

		// The index of the column's cell element among the cell elements of a row, remembered by the
		// merged cell element so it finds the cells it spans quickly.
		//
		internal int likelyCellElementIndex = -1;

		internal MergedCellsCollection( RowsCollection rows, UltraGridColumn column )
		{
			this.rows = rows;
			this.column = column;
			this.Compute();
		}

		internal UltraGridColumn Column
		{
			get { return this.column; }
		}

		internal RowsCollection Rows
		{
			get { return this.rows; }
		}

		// Groups the adjacent visible rows whose cells the column merges.
		//
		private void Compute()
		{
			if ( !this.column.MergedCellEnabledResolved )
				return;

			List<UltraGridRow> run = null;
			UltraGridRow prev = null;
			int count = this.rows.GetVisibleRowCount( false );

			for ( int i = 0; i < count; i++ )
			{
				UltraGridRow row = this.rows.GetRowAtVisibleIndex( i, false );
				if ( null == row )
					continue;

				if ( null != prev && this.column.AreCellsMerged( prev, row ) )
				{
					if ( null == run )
					{
						run = new List<UltraGridRow>();
						run.Add( prev );
					}
					run.Add( row );
				}
				else
				{
					this.AddRun( run );
					run = null;
				}

				prev = row;
			}

			this.AddRun( run );
		}

		private void AddRun( List<UltraGridRow> run )
		{
			if ( null != run && run.Count > 1 )
				this.cells.Add( new MergedCell( this, run ) );
		}

		/// <summary>
		/// The merged cell the row's cell is part of, null if it is not merged.
		/// </summary>
		internal MergedCell GetMergedCell( UltraGridRow row )
		{
			foreach ( MergedCell cell in this.cells )
			{
				if ( cell.Contains( row ) )
					return cell;
			}

			return null;
		}
	}
}
