using System;

namespace Infragistics.Win.UltraWinGrid
{
	// The ids a saved layout refers to the band's columns by (filter conditions that compare with another
	// column, column filters, summaries), and finding the column again from such an id when it is loaded.
	public partial class UltraGridBand
	{
		#region GetSerializedColumnId

		// Unbound columns are numbered after the bound columns, so their index is saved relative to them.
		//
		internal SerializedColumnID GetSerializedColumnId( UltraGridColumn column )
		{
			int index = column.Index;

			if ( !column.IsBound )
				index -= this.Columns.BoundColumnsCount;

			return new SerializedColumnID( index, column.IsBound, column.Key );
		}

		#endregion // GetSerializedColumnId

		#region GetMatchingColumn

		// The column of the saved key, else the column at the saved index.
		//
		internal UltraGridColumn GetMatchingColumn( SerializedColumnID columnId )
		{
			if ( null == columnId )
				return null;

			string key = columnId.Key;
			if ( null != key && key.Length > 0 && this.Columns.Exists( key ) )
				return this.Columns[key];

			int index = columnId.RelativeIndex;
			if ( !columnId.Bound )
				index += this.Columns.BoundColumnsCount;

			return index >= 0 && index < this.Columns.Count ? this.Columns[index] : null;
		}

		#endregion // GetMatchingColumn
	}
}
