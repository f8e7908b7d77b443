using System;
using System.Collections;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Reference to a range of the cells of a column, e.g. [Price(0)]:[Price(4)] or [Price(-2)]:[Price].
	/// As created it only holds the two ends; resolved against a rows collection (and the row a formula is
	/// calculated for, for relative indexes) it enumerates the cell references of the rows between them.
	/// </summary>
	internal class RangeReference : UltraGridRefBase, IUltraCalcReferenceCollection
	{
		#region Member Variables

		private UltraGridColumn column;
		private RefParser fromParser;
		private RefParser toParser;
		private RefTuple fromTuple;
		private RefTuple toTuple;

		// Set on the references returned by GetResolvedRangeReference.
		//
		private RowsCollection rows;
		private int fromIndex;
		private int toIndex;

		#endregion // Member Variables

		#region Constructors

		/// <param name="column">The column of the cells.</param>
		/// <param name="fromParser">The parsed reference of the start of the range.</param>
		/// <param name="toParser">The parsed reference of the end of the range.</param>
		/// <param name="fromTuple">The tuple whose scope tells the row the range starts at.</param>
		/// <param name="toTuple">The tuple whose scope tells the row the range ends at.</param>
		internal RangeReference( UltraGridColumn column, RefParser fromParser, RefParser toParser, RefTuple fromTuple, RefTuple toTuple )
			: base( column.Layout, column )
		{
			this.column = column;
			this.fromParser = fromParser;
			this.toParser = toParser;
			this.fromTuple = fromTuple;
			this.toTuple = toTuple;
		}

		private RangeReference( RangeReference range, RowsCollection rows, int fromIndex, int toIndex )
			: this( range.column, range.fromParser, range.toParser, range.fromTuple, range.toTuple )
		{
			this.rows = rows;
			this.fromIndex = Math.Min( fromIndex, toIndex );
			this.toIndex = Math.Max( fromIndex, toIndex );
		}

		#endregion // Constructors

		#region ElementName, AbsoluteName, BaseParent

		public override string ElementName
		{
			get { return this.fromTuple.ToString( ) + RefUtils.RANGE_REFERENCE_SEPARATOR + this.toTuple.ToString( ); }
		}

		public override string AbsoluteName
		{
			get { return this.fromParser.ToString( ) + RefUtils.RANGE_REFERENCE_SEPARATOR + this.toParser.ToString( ); }
		}

		public override string NormalizedAbsoluteName
		{
			get { return this.AbsoluteName; }
		}

		public override RefBase BaseParent
		{
			get { return this.column.Band.CalcReference; }
		}

		/// <summary>
		/// A range is parsed as its start (the whole name is no single reference).
		/// </summary>
		protected override RefParser CreateParsedReference( )
		{
			return this.fromParser;
		}

		#endregion // ElementName, AbsoluteName, BaseParent

		#region GetResolvedRangeReference

		/// <summary>
		/// Returns the range of the cells of the rows of the collection between the ends of this range.
		/// </summary>
		/// <param name="rows">The rows the range is taken from.</param>
		/// <param name="rowContext">The row relative indexes are counted from, or null.</param>
		internal IUltraCalcReference GetResolvedRangeReference( RowsCollection rows, UltraGridRow rowContext )
		{
			if ( rows.Band != this.column.Band )
				return new UltraCalcReferenceError( this.AbsoluteName,
					string.Format( "Invalid column {0}. Row band does not match with the column band.", this.column.Key ) );

			int from = this.GetRowIndex( this.fromTuple, rows, rowContext, 0 );
			int to = this.GetRowIndex( this.toTuple, rows, rowContext, RefUtils.GetMaxCalcIndex( rows ) );

			if ( from < 0 || to < 0 )
				return new UltraCalcReferenceError( this.AbsoluteName, Infragistics.Shared.SR.GetString( "LER_Calc_InvalidReference", this.AbsoluteName ) );

			return new RangeReference( this, rows, from, to );
		}

		// The calc index of the row the scope of the tuple names; the default index when the tuple
		// names no row, -1 when the row is not found.
		//
		private int GetRowIndex( RefTuple tuple, RowsCollection rows, UltraGridRow rowContext, int defaultIndex )
		{
			switch ( tuple.Scope )
			{
				case RefTuple.RefScope.Index:
					return tuple.ScopeIndex;

				case RefTuple.RefScope.RelativeIndex:
					return null != rowContext ? RefUtils.GetRowCalcIndex( rowContext ) + tuple.ScopeIndex : -1;

				case RefTuple.RefScope.Identifier:
				{
					string exception;
					UltraGridRow row = RefUtils.FindRow( rows, rows.Band, tuple.ScopeID, out exception );
					return null != row ? RefUtils.GetRowCalcIndex( row ) : -1;
				}

				default:
					return defaultIndex;
			}
		}

		#endregion // GetResolvedRangeReference

		#region References, IsEnumerable, GetEnumerator

		/// <summary>
		/// A resolved range enumerates the references of its cells.
		/// </summary>
		public override IUltraCalcReferenceCollection References
		{
			get { return null != this.rows ? this : null; }
		}

		public override bool IsEnumerable
		{
			get { return null != this.rows; }
		}

		/// <summary>
		/// Enumerates the cell references of the rows in the range.
		/// </summary>
		public IEnumerator GetEnumerator( )
		{
			ArrayList cellReferences = new ArrayList( );

			if ( null != this.rows )
			{
				for ( int i = this.fromIndex; i <= this.toIndex; i++ )
				{
					UltraGridRow row = RefUtils.GetRow( this.rows, i );

					if ( null != row && ! row.IsGroupByRow )
						cellReferences.Add( RefUtils.GetCellReference( row.Cells[ this.column ] ) );
				}
			}

			return cellReferences.GetEnumerator( );
		}

		#endregion // References, IsEnumerable, GetEnumerator
	}
}
