using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Value list item data value that stands for another column of the band, so that a filter condition
	/// can compare a cell with the cell of that column in the same row.
	/// </summary>
	internal class ColumnValueListDataValue
	{
		#region Member Variables

		internal UltraGridColumn column;

		#endregion // Member Variables

		#region Constructor

		internal ColumnValueListDataValue( UltraGridColumn column )
		{
			this.column = column;
		}

		#endregion // Constructor

		#region GetCaptionAsSingleLine

		// The header caption of the column on one line; the column key when the column has no caption.
		//
		internal static string GetCaptionAsSingleLine( UltraGridColumn column )
		{
			if ( null == column )
				return string.Empty;

			string caption = null != column.Header ? column.Header.Caption : null;
			if ( null == caption || 0 == caption.Length )
				caption = column.Key;

			if ( null == caption )
				return string.Empty;

			return caption.Replace( "\r\n", " " ).Replace( '\n', ' ' ).Replace( '\r', ' ' );
		}

		#endregion // GetCaptionAsSingleLine

		#region ToString

		// The text that names the column in the filter conditions and the operand list.
		//
		internal static string ToString( UltraGridColumn column )
		{
			return "[" + GetCaptionAsSingleLine( column ) + "]";
		}

		/// <summary>
		/// Returns the text that names the column in the operand list.
		/// </summary>
		public override string ToString( )
		{
			return ColumnValueListDataValue.ToString( this.column );
		}

		#endregion // ToString
	}
}
