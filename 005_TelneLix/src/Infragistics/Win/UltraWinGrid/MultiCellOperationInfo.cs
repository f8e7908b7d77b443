/*
 * Implements copy, cut, delete, paste, undo and redo over a block of grid cells. Cells are
 * gathered from the selected cells, the selected rows, or the active cell or row. They are sorted
 * by row and then by visible column position and laid into a row-major CellsCollection; gaps in
 * that table are allowed only for Delete. A CellValuesCollection pairs each cell with a
 * CellValueHolder. Copy turns the holders into display text and puts a serialized ClipboardData,
 * tab-separated text and clipboard HTML on the clipboard. Paste reads ClipboardData, or text
 * parsed by ParserTSV, into a rectangle anchored at the selection's top-left cell. Value changes
 * go through the layout's ActionHistory as one MultiCellValuesAction.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinGrid
{
    #region MultiCellOperationInfo Class

    /// <summary>
    /// Infragistics internal object responsible for handling multi cell operations
    /// </summary>
    public class MultiCellOperationInfo
    {
        #region Private Vars

        /// <summary>
        /// Every selection, clipboard separator and ActionHistory lookup below goes through this
        /// layout and its grid; it is set once by the constructor.
        /// </summary>
        private UltraGridLayout layout;

        #endregion Private Vars

        #region Constructor

        internal MultiCellOperationInfo( UltraGridLayout layout )
        {
            this.layout = layout;
        }

        #endregion Constructor

        #region Layout

        internal UltraGridLayout Layout
        {
            get { return this.layout; }
        }

        #endregion Layout

        #region CellValueHolder Class

        /// <summary>
        /// A class that holds a cell's value, and flag to check if the value assigned is display text.
        /// </summary>
        public class CellValueHolder
        {
            #region Private Vars

            /// <summary>
            /// Value holds either a data value or display text, and isValueDisplayText tells which;
            /// ConvertToDataValue and ConvertToDisplayText switch a holder between the two forms.
            /// </summary>
            private object			value;
			private bool			isValueDisplayText;
			private bool			ignore;
			private string			conversionError;
			private bool			hasSameValue;

			#endregion Private Vars

            #region CTORS

            /// <summary>
            /// Constructor that initializes the cell's value and a flag that indicates if its display text.
            /// </summary>
            /// <param name="value"></param>
            /// <param name="isValueDisplayText"></param>
            public CellValueHolder(object value, bool isValueDisplayText)
            {
                this.value = value;
                this.isValueDisplayText = true;
            }
			#endregion CTORS

			#region Public API

            /// <summary>
            /// The value of the cell.
            /// </summary>
            public object Value
            {
                get { return this.value; }
                set { this.value = value; }
            }

            /// <summary>
            /// Indicates whether True if the Value of the cell is display text.
            /// </summary>
            public bool IsValueDisplayText
            {
                get { return this.isValueDisplayText; }
                set { this.isValueDisplayText = value; }
            }

			/// <summary>
			/// A null ConversionError means no error. ConvertToDataValue sets it for read-only
			/// cells and failed conversions, and clears it when the grid chooses
			/// ClearCellAndContinue.
			/// </summary>
			internal string ConversionError
			{
				get { return this.conversionError;	}
                set { this.conversionError = value; }

            }

			internal bool HasConversionError
			{
				get { return null != this.ConversionError; }
            }

            /// <summary>
            /// ConvertToDataValue skips holders with Ignore set, so that cell keeps no conversion
            /// error and raises no error record.
            /// </summary>
            internal bool Ignore
			{
				get { return this.ignore; }
                set { this.ignore = value; }

            }

			/// <summary>
			/// Set by ConvertToDataValue when the text could not be converted but already matches
			/// the cell's current value, so the current value is kept rather than reported.
			/// </summary>
			internal bool HasSameValue
			{
				get { return this.hasSameValue; }
                set { this.hasSameValue = value; }
            }

			#endregion Public API

			#region Methods

			/// <summary>
			/// Replaces only the value and its text flag; Ignore, ConversionError and HasSameValue
			/// keep whatever they held before.
			/// </summary>
			internal void Initialize( object val, bool isDisplayText )
			{
				this.value = val;
				this.isValueDisplayText = isDisplayText;
			}

            #endregion Methods
        }
		#endregion CellValueHolder Class

		#region CellsCollection Class

		/// <summary>
		/// A collection of rectangularly placed cells.
		/// </summary>
		public class CellsCollection : ICollection
		{
			private UltraGridLayout layout;
			/// <summary>
			/// Row-major, so slot row * columnCount + column holds a cell; a slot is null where a
			/// Delete selection has a hole.
			/// </summary>
			private UltraGridCell[ ] table;

			private int rowCount, columnCount;
			/// <summary>
			/// Computed once from the table at construction; ICollection.Count reports it, so Count
			/// can be less than RowCount * ColumnCount.
			/// </summary>
			private int nonNullCount;

			internal CellsCollection( UltraGridLayout layout, UltraGridCell[ ] table, int rowCount, int columnCount )
			{
				this.layout = layout;
				this.table = table;
				this.rowCount = rowCount;
				this.columnCount = columnCount;
				this.nonNullCount = this.table.Length - GridUtils.GetElemCount( this.table, null );
			}

			internal UltraGridLayout Layout
			{
				get { return this.layout; }
			}

			/// <summary>
			/// The cell at the provided coordinates.
			/// </summary>
			public UltraGridCell this[ int row, int column ]
			{
				get
				{
					// With 3 columns, this[1, 2] reads slot 1 * 3 + 2 = 5; the result is null for
					// a hole, and no bounds are checked beyond the array's own.
					return this.table[ row * this.ColumnCount + column ];
				}
			}

			/// <summary>
			/// The number of rows in the collection.
			/// </summary>
			public int RowCount
			{
				get { return this.rowCount; }
			}

			/// <summary>
			/// The number of columns in the collection.
			/// </summary>
			public int ColumnCount
			{
				get { return this.columnCount; }
			}
			#region ICollection Interface

			/// <summary>
			/// Copies the raw table, null slots included, in row-major order.
			/// </summary>
			void ICollection.CopyTo( Array array, int index )
			{
				this.table.CopyTo( array, index );
			}

			int ICollection.Count
			{
				get { return this.nonNullCount; }
			}

			bool ICollection.IsSynchronized
			{
				get { return this.table.IsSynchronized; }
			}

			object ICollection.SyncRoot
			{
				get { return this.table; }
			}

			#endregion ICollection Interface
			#region IEnumerable Interface

			IEnumerator IEnumerable.GetEnumerator()
			{
				// The table's enumerator is wrapped with a non-null criteria, so foreach over this
				// collection visits the filled slots in row-major order.
				return new GridUtils.MeetsCriteriaEnumerator( this.table.GetEnumerator( ), new GridUtils.NonNullCriteria( ) );
			}
			#endregion IEnumerable Interface
			#region Private Properties

			/// <summary>
			/// Scans from the end for the last non-null slot; gives null only if every slot is
			/// null.
			/// </summary>
			internal UltraGridCell LastCell
			{
				get
				{
					UltraGridCell x = null;
					for ( int i = this.table.Length - 1; x == null && i >= 0; i-- )
						x = this.table[ i ];

					return x;
				}
			}
			#endregion Private Properties
		}

		#endregion CellsCollection Class

		#region CellValuesCollection Class

		/// <summary>
		/// A class that holds value holders corresponding to the cells of a cell collection.
		/// </summary>
		public class CellValuesCollection
		{
			/// <summary>
			/// Maps each non-null cell of the collection to its own CellValueHolder.
			/// </summary>
			private Hashtable table;
			private CellsCollection cells;

			internal CellValuesCollection( CellsCollection cells )
			{
				this.cells = cells;
				this.table = CreateTable( cells );
			}

			/// <summary>
			/// Fills only the overlap of the two grids: a 3x2 cell block receiving 2x4 clipboard
			/// data updates rows 0-1 and columns 0-1.
			/// </summary>
			internal void SetValues( ClipboardData values )
			{
				int min1 = Math.Min( cells.RowCount, values.RowCount );
				int min2 = Math.Min( cells.ColumnCount, values.ColumnCount );

				for ( int i = 0; i < min1; i++ )
				{
					for ( int k = 0; k < min2; k++ )
					{
						UltraGridCell cell = cells[ i, k ];
						if(cell == null)
							continue;

						object val = null;
						bool text = false;
						// Texts take precedence over values when both exist; with neither, the
						// holder gets a null non-text value.
						if ( values.HasCellTexts )
						{
							val = values.GetCellText( i, k );
							text = true;
						}
						else if ( values.HasCellValues )
						{
							val = values.GetCellValue( i, k );
							text = false;
						}

						this[ cell ].Initialize( val, text );
					}
				}
			}

			/// <summary>
			/// Enumeration skips holes, so only real cells get holders, each starting as a null
			/// data value.
			/// </summary>
			static private Hashtable CreateTable( CellsCollection cells )
			{
				Hashtable table = new Hashtable( );

				foreach ( UltraGridCell cell in cells )
					table.Add( cell, new CellValueHolder( null, false ) );

				return table;
			}

			/// <summary>
			/// Returns true if the passed in cell is contained in the collection.
			/// </summary>
			public bool Exists( UltraGridCell cell )
			{
				return this.table.ContainsKey( cell );
			}

			/// <summary>
			/// The indexer calls this so that asking for a cell outside the collection throws
			/// ArgumentException instead of returning null.
			/// </summary>
			private void ValidateCell( UltraGridCell cell )
			{
				if ( false == this.Exists( cell ) )
					throw new ArgumentException( "Invalid cell. Cell does not exist in the collection.", "cell" );
			}

			/// <summary>
			/// Value holder of the given cell.
			/// </summary>
			public CellValueHolder this[ UltraGridCell cell ]
			{
				get
				{
					this.ValidateCell( cell );
					return ( CellValueHolder )this.table[ cell ];
				}
			}

			internal CellsCollection Cells
			{
				get { return this.cells; }
			}

			#region Methods

			#region GetColumnDefaultValue

			/// <summary>
			/// The column's DefaultCellValue is used when set; otherwise the cell supplies its null
			/// value for multi-cell operations.
			/// </summary>
			internal static object GetColumnDefaultValue( UltraGridCell cell )
			{
				object v = cell.Column.DefaultCellValue;

				if ( null == v )
					v = cell.GetNullValueForMultiCellOperation( );

				return v;
			} 

			#endregion // GetColumnDefaultValue

			#region ConvertToDataValue

			/// <summary>
			/// Walks the cells in row-major order and turns display-text holders into data values,
			/// reporting each failure to the grid. Returns false only when the grid answers Revert;
			/// on Stop it returns true with stopCellExclusive set to the failing cell.
			/// </summary>
			internal bool ConvertToDataValue( MultiCellOperationInfo.MultiCellOperationContext context, out UltraGridCell stopCellExclusive, bool checkForReadOnlyCells )
			{
				stopCellExclusive = null;
				UltraGrid grid = this.Cells.Layout.Grid as UltraGrid;

				Hashtable errorColumns = new Hashtable( );
				// Computed once so that each cell can tell whether later cells remain; retry is
				// offered only for cells that are not the last.
				UltraGridCell lastCell = this.Cells.LastCell;

				foreach ( UltraGridCell cell in this.Cells )
				{					
					MultiCellOperationInfo.CellValueHolder cvh = this[  cell ];

					if ( cvh.Ignore )
						continue;

					MultiCellOperationErrorInfo errRec = null;

					bool firstTimeForColumnInThisCollection = true;
					// Retry is offered only when more cells follow this one.
					bool displayRetry = cell != lastCell;

					// Read-only cells are checked before conversion, so a read-only cell never
					// reaches the conversion step below.
					if ( checkForReadOnlyCells && ! cell.CanBeModified )
					{
						string err = SR.GetString( "Error_Cell_ReadOnly", GridUtils.ToSingleLine( cell.Column.Header.Caption ) );
						cvh.ConversionError = err;

						// Only columns flagged read-only are tracked. The second and later cells
						// of such a column are passed to the handler as repeats.
						if ( cell.Column.IsReadOnly )
						{
							if ( errorColumns.ContainsKey( cell.Column ) )
								firstTimeForColumnInThisCollection = false;
							else
								errorColumns[ cell.Column ] = null;

							// For a read-only column in a single-column block, retry is not
							// offered at all.
							displayRetry = displayRetry && this.Cells.ColumnCount >= 2;
						}

						errRec = new MultiCellOperationErrorInfo( context.operationBeingPerformed, cell,
							new InvalidOperationException( err ), null, displayRetry );
						// The default answer for a read-only cell is Continue; the grid's handler
						// may change it.
						errRec.Action = MultiCellOperationErrorInfo.ErrorAction.Continue;
					}

					// convert the value to data value
					if ( null == errRec && cvh.IsValueDisplayText && cvh.Value is string )
					{
						string displayText = (string)cvh.Value;
						string err = null;

						object dataValue;
						// An empty string in a nullable column becomes the cell's null value
						// without calling the converter.
						if ( 0 == displayText.Length && cell.Column.IsNullable )
							dataValue = cell.GetNullValueForMultiCellOperation( );
						else
						{
							dataValue = cell.Column.ConvertDisplayTextToDataValue( cell.Row, displayText, out err );

							// A null result with no message counts as failure unless the text was
							// empty: "abc" yielding null raises the generic invalid-value error,
							// while "" in a non-nullable column yields null without one.
							if ( null == dataValue && null == err && displayText.Length > 0 )
								err = SR.GetString("DataErrorCellUpdateInvalidDataValue");
						}

						if ( null != err ) 
						{
							object currentValue = cell.Value;

							// An unconvertible text that equals the current value, or empty text
							// over a null or DBNull value, is treated as no change and keeps the
							// current value.
							if ( displayText.Equals( currentValue ) ||
								( 0 == displayText.Length && ( DBNull.Value == currentValue || null == currentValue ) ) )
							{
								err = null;
								cvh.HasSameValue = true;
								dataValue = currentValue;
							}
							else
							{
								err = SR.GetString( "MultiCellOperation_Error_ConversionError", displayText, err );
								cvh.ConversionError = err;
								errRec = new MultiCellOperationErrorInfo( context.operationBeingPerformed, cell,
									new InvalidOperationException( err ), null, displayRetry );
							}
						}

						if ( null == err )
							cvh.Value = dataValue;
					}

					if ( null != errRec )
					{
						// A value that is not nullable can't be cleared, so continue instead.
						//
						if ( ! cell.Column.IsNullable && MultiCellOperationErrorInfo.ErrorAction.ClearCellAndContinue == errRec.Action )
							errRec.Action = MultiCellOperationErrorInfo.ErrorAction.Continue;

						// Without an UltraGrid, no handler runs and the action stays as set above,
						// which is Continue unless the record was created elsewhere.
						if ( null != grid )
							grid.InternalHandleMultiCellOperationError( errRec, ! firstTimeForColumnInThisCollection );

						// Continue leaves the conversion error on the holder; ClearCellAndContinue
						// swaps in the column default; Stop and Revert end the loop at once.
						switch ( errRec.Action )
						{
							case MultiCellOperationErrorInfo.ErrorAction.Continue:
								break;
							case MultiCellOperationErrorInfo.ErrorAction.ClearCellAndContinue:
								cvh.ConversionError = null;
								cvh.Value = GetColumnDefaultValue( cell );
                                break;
							case MultiCellOperationErrorInfo.ErrorAction.Stop:
								// If we stop, return cell that had an error.
								//
								stopCellExclusive = cell;
								return true;
							case MultiCellOperationErrorInfo.ErrorAction.Revert:
								return false;
						}
                    }
				}

                // Reached when every cell was processed with Continue or ClearCellAndContinue.
                return true;
			}
			#endregion ConvertToDataValue

			#region ConvertToDisplayText

			/// <summary>
			/// Holders already holding text are left unchanged. Data values are rendered with the
			/// column's GetCellText, so the copied text matches what the cell shows.
			/// </summary>
			internal void ConvertToDisplayText( MultiCellOperationInfo.MultiCellOperationContext context )
			{
				foreach ( UltraGridCell cell in this.Cells )
				{
					MultiCellOperationInfo.CellValueHolder cvh = this[ cell ];
					if ( cvh == null || cvh.IsValueDisplayText )
						continue;

					string displayText = cell.Column.GetCellText( cell.Row, cvh.Value );
					cvh.Value = displayText;
					cvh.IsValueDisplayText = true;
				}
			}
			#endregion ConvertToDisplayText

			#region ResetCellValues

			/// <summary>
			/// Used by Cut and Delete: each holder receives its column default as a data value, not
			/// text. This method always reports true.
			/// </summary>
			internal bool ResetCellValues( MultiCellOperationInfo.MultiCellOperationContext context )
			{
				foreach ( UltraGridCell cell in this.Cells )
					this[ cell ].Initialize( GetColumnDefaultValue( cell ), false );
				return true;
			}
			#endregion ResetCellValues

			#endregion Methods
		}

		#endregion CellValuesCollection Class

		#region ClipboardData Class

		/// <summary>
		/// A class that holds information for a grid selection.
		/// The information is generic and sharable and can be placed into the clipboard.
		/// </summary>
		[Serializable]
		internal class ClipboardData
		{
			#region Private Vars

			/// <summary>
			/// All three arrays, where present, are row-major with columnCount entries per row;
			/// columnKeys holds one key per column.
			/// </summary>
			private string[ ] columnKeys;
			private object[ ] cellValues;
			/// <summary>
			/// Parsed clipboard text fills only cellTexts, leaving columnKeys and cellValues null.
			/// </summary>
			private object[ ] cellTexts;

			private int rowCount, columnCount;

			#endregion Private Vars

			internal ClipboardData( string[ ] columnKeys, object[ ] cellValues, object[ ] cellTexts, 
				int rowCount, int columnCount )
			{
                this.columnKeys  = columnKeys;
				this.cellValues  = cellValues;
				this.cellTexts  = cellTexts;
				this.rowCount    = rowCount;
				this.columnCount = columnCount;
			}

			#region Methods

			/// <summary>
			/// Uses the same row-major layout as CellsCollection: with 4 columns, (2, 1) reads
			/// index 9.
			/// </summary>
			public object GetCellValue( int row, int column )
			{
				return this.CellValues[ row * this.columnCount + column ];
			}

			public object GetCellText( int row, int column )
			{
				return this.CellTexts[ row * this.columnCount + column ];
			}

			#endregion Methods

			#region Public Properties

			public string[] ColumnKeys
			{
				get { return this.columnKeys; }
				set { this.columnKeys = value; }

			}

			public object[] CellValues
			{
				get { return this.cellValues; }
				set { this.cellValues = value; }
            }

			public object[] CellTexts
			{
				get { return this.cellTexts; }
				set { this.cellTexts = value; }
            }

			/// <summary>
			/// Null arrays mark a missing form; SetValues checks these flags to choose between
			/// texts and values.
			/// </summary>
			internal bool HasCellValues
			{
				get { return null != this.cellValues; }
            }

			internal bool HasCellTexts
			{
				get { return null != this.cellTexts; }
            }

			public int RowCount
			{
				get { return this.rowCount; }
				set { this.rowCount = value; }

			}

			public int ColumnCount
			{
				get { return this.columnCount; }
				set { this.columnCount = value; }

            }

			#endregion Public Properties
		}
		#endregion Clipboard Class

        #region CellComparer Class

        internal class CellComparer : IComparer
        {
			/// <summary>
			/// Caches each column's position among the visible columns so repeated comparisons
			/// during sorting avoid rebuilding the column list.
			/// </summary>
			private Hashtable columnAbsoluteLocations;
			/// <summary>
			/// lastBand and lastOrderedColumns cache the ordered list for one band only; asking for
			/// another band rebuilds and replaces it.
			/// </summary>
			private UltraGridBand lastBand;
			private UltraGridColumn[] lastOrderedColumns;
			
			private UltraGridColumn[] GetOrderedVisibleColumns( UltraGridBand band )
			{
				if ( this.lastBand == band && null != this.lastOrderedColumns )
					return this.lastOrderedColumns;

				List<UltraGridColumn> list = new List<UltraGridColumn>( );

				// Walks from the first visible column of the active column scroll region to the
				// last, giving the left-to-right order used for column positions.
				UltraGridColumn col = band.GetFirstVisibleCol( band.Layout.ActiveColScrollRegion, true, true );
				while ( null != col ) 
				{
					list.Add( col );
					col = band.GetRelatedVisibleCol( col, NavigateType.Next, true, true );
				}

				this.lastOrderedColumns = list.ToArray( );
				this.lastBand = band;

				return this.lastOrderedColumns;
			}

			/// <summary>
			/// Returns null when location is past the last visible column, which
			/// GetRectangularSelection uses to stop collecting columns.
			/// </summary>
			internal UltraGridColumn GetColumnAt( UltraGridBand band, int location )
			{
				UltraGridColumn[] cols = this.GetOrderedVisibleColumns( band );
				if ( location >= cols.Length )
					return null;

				return cols[ location ];
			}

			/// <summary>
			/// Gives the column's index in the visible order, or -1 when it is not in that list;
			/// both results are cached.
			/// </summary>
			internal int GetAbsoluteLocation( UltraGridColumn column )
			{
                object o;
                if ( null != this.columnAbsoluteLocations )
                {
                    o = this.columnAbsoluteLocations[column];
                    if (o is int)
                        return (int)o;
                }

				UltraGridColumn[ ] cols = this.GetOrderedVisibleColumns( column.Band );
				int location = System.Array.IndexOf( cols, column );

				if ( null == this.columnAbsoluteLocations )
					this.columnAbsoluteLocations = new Hashtable( );

				this.columnAbsoluteLocations[ column ] = location;
				return location;
			}

            /// <summary>
            /// Orders cells by visible column position only; 0 means the same column.
            /// </summary>
            internal int CompareHorizLocation( UltraGridCell x, UltraGridCell y )
            {
				int col1 = this.GetAbsoluteLocation( x.Column );
				int col2 = this.GetAbsoluteLocation( y.Column );
				return col1.CompareTo( col2 );
            }

			/// <summary>
			/// Delegates row ordering to the selection sorter's row comparison.
			/// </summary>
			internal static int CompareVertLocation( UltraGridCell x, UltraGridCell y )
			{
				return Selected.SelectionPositionSortComparer.CompareRow( x.Row, y.Row );
            }

			/// <summary>
			/// Row order decides first, so sorting yields row-major order: all cells of the first
			/// row left to right, then the next row.
			/// </summary>
			internal int Compare( UltraGridCell xx, UltraGridCell yy )
			{
				int vertCompare = MultiCellOperationInfo.CellComparer.CompareVertLocation( xx, yy );
				if ( 0 != vertCompare )
					return vertCompare;

				return CompareHorizLocation( xx, yy );
			}

			int IComparer.Compare( object xObj, object yObj )
			{
				UltraGridCell xx = ( UltraGridCell )xObj;
				UltraGridCell yy = ( UltraGridCell )yObj;

				return this.Compare( xx, yy );
			}
		}

        #endregion CellComparer Class

        #region MultiCellOperationContext Class

        internal class MultiCellOperationContext
        {
            /// <summary>
            /// Carries the operation so that error records and ActionHistory.PerformAction can tell
            /// which operation is running.
            /// </summary>
            internal MultiCellOperation operationBeingPerformed;

            internal MultiCellOperationContext( MultiCellOperation operationBeingPerformed )
            {
                this.operationBeingPerformed = operationBeingPerformed;
            }
        }

        #endregion MultiCellOperationContext Class

        #region ParserTSV Class

        /// <summary>
        /// Class used to parse the tab delimited text and turn it into clipboard data.
        /// </summary>
        internal class ParserTSV
        {
            private ClipboardData data;
            private string text;
            /// <summary>
            /// The separators and delimiter come from the layout's resolved clipboard settings, the
            /// same ones GetTabSeparatedText writes with.
            /// </summary>
            private string cellSeparator, rowSeparator, cellDelimiter;

            private ParserTSV( string text, string cellSeparator, string rowSeparator, string cellDelimiter )
            {
                this.text = text;
                this.cellSeparator = cellSeparator;
                this.rowSeparator  = rowSeparator;
                this.cellDelimiter = cellDelimiter;
            }

            /// <summary>
            /// Trims whitespace, then strips one delimiter from each end when the text both starts
            /// and ends with it: with delimiter " the token "x" becomes x.
            /// </summary>
            internal string RemoveDelimiters( string text )
            {
                if ( null != text )
                {
                    text = text.Trim( );

                    string delimiter = cellDelimiter;
                    // The length test makes sure the text is long enough to hold two delimiters
                    // before they are stripped.
                    if ( text.Length >= 2 * delimiter.Length &&
                        text.StartsWith( delimiter ) && text.EndsWith( delimiter ) )
                    {
                        text = text.Substring( delimiter.Length, text.Length - 2 * delimiter.Length );
                    }
                }

                return text;
            }

            /// <summary>
            /// Returns null for null or empty text. Text with a null or empty separator comes back
            /// whole as one element.
            /// </summary>
            private static string[] Split( string text, string separator )
            {
                // Without a usable separator, non-empty text is a single token.
                if ( null == text || null == separator || 0 == separator.Length || 0 == text.Length )
                {
                    if ( null != text && text.Length > 0 )
                        return new string[ ] { text };
                    else
                        return null;
                }
                else if ( 1 == separator.Length )
                    return text.Split( separator[ 0 ] );
                else
                {
                    // Multi-character separators are escaped so that Regex.Split treats them
                    // literally.
                    separator = System.Text.RegularExpressions.Regex.Escape( separator );
                    string[] rv = System.Text.RegularExpressions.Regex.Split( text, separator, 
                        System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.Singleline );

                    // Trailing empty tokens are dropped: splitting "a\r\nb\r\n" on "\r\n" yields
                    // a, b, "" and is trimmed to a, b. All-empty input gives null.
                    int end = rv.Length - 1;
                    while ( end >= 0 && ( null == rv[ end ] || 0 == rv[ end ].Length ) )
                        end--;

                    if ( end < 0 )
                        rv = null;
                    else if ( end != rv.Length - 1 )
                    {
                        string[] rv2 = new string[ 1 + end ];
                        System.Array.Copy( rv, 0, rv2, 0, rv2.Length );
                        rv = rv2;
                    }

                    return rv;
                }
            }

            /// <summary>
            /// Splits into rows and then cells, and stores each cell under Point(column, row). Rows
            /// may differ in length, so the widest row sets the column count.
            /// </summary>
            private void Parse( )
            {
                data = null;

                Hashtable values = new Hashtable( );
                string[] tokens = Split( text, rowSeparator );
                int maxColumnCount = 0;
                int rowCount = 0;

                if ( null != tokens )
                {
                    rowCount = tokens.Length;
                    for ( int rr = 0; rr < tokens.Length; rr++ )
                    {
                        // A null row token or a row that splits to null adds no cells, but it
                        // still counts toward rowCount.
                        string[] cellValues = null == tokens[ rr ] ? null : Split( tokens[ rr ], cellSeparator );
                        if ( null != cellValues )
                        {
                            maxColumnCount = Math.Max( maxColumnCount, cellValues.Length );
                            for ( int cc = 0; cc < cellValues.Length; cc++ )
                                values[ new Point( cc, rr ) ] = this.RemoveDelimiters( cellValues[ cc ] );
                        }
                    }
                }

                // Zero rows or zero columns leave data null, which tells the caller there was
                // nothing to paste.
                if ( rowCount * maxColumnCount > 0 )
                {
                    object[] objs = new object[ rowCount * maxColumnCount ];

                    for ( int rr = 0; rr < rowCount; rr++ )
                    {
                        // Positions a short row never filled read as null from the Hashtable: rows
                        // "a\tb" and "c" give a, b, c, null with 2 columns.
                        for ( int cc = 0; cc < maxColumnCount; cc++ )
                            objs[ rr * maxColumnCount + cc ] = values[ new Point( cc, rr ) ];
                    }

                    this.data = new ClipboardData( null, null, objs, rowCount, maxColumnCount );
                }
            }

            /// <summary>
            /// Entry point: builds a parser from the layout's separators, runs it, and returns the
            /// resulting text-only ClipboardData or null.
            /// </summary>
            internal static ClipboardData Parse( string text, UltraGridLayout layout )
            {
                ParserTSV parser = new ParserTSV( text,
                    layout.ClipboardCellSeparatorResolved, layout.ClipboardRowSeparatorResolved,
                    layout.ClipboardCellDelimiterResolved );
                parser.Parse( );

                return parser.data;
            }
        }


        #endregion ParserTSV Class

        #region Methods

        #region Private/Internal Methods

        #region HasSelectionHelper

        /// <summary>
        /// The band whose settings govern the operation, checked in priority order: the first
        /// selected cell, the first selected row, the active cell, then the active row.
        /// </summary>
        internal UltraGridBand HasSelectionHelper( )
        {
            Selected selected = this.GetSelectedHelper( );
            if ( null != selected )
            {
				if ( selected.HasCells )
					return selected.Cells[ 0 ].Band;
				
                if ( selected.HasRows )
                    return selected.Rows[ 0 ].Band;

                if ( null != this.layout.ActiveCell )
                    return this.layout.ActiveCell.Band;

                if ( null != this.layout.ActiveRow )
                    return this.layout.ActiveRow.Band;
            }

            return null;
        }
        #endregion HasSelectionHelper

        #region HasGroupByRowSelection

        /// <summary>
        /// Selected group-by rows decide first. Otherwise any selected cells or rows, or an active
        /// cell, rule it out, and only an active group-by row counts.
        /// </summary>
        internal bool HasGroupByRowSelection
		{
			get
			{
				Selected selected = this.GetSelectedHelper( );
				if ( null != selected )
				{
					if ( selected.HasGroupByRows )
						return true;

					if ( selected.HasCells || selected.HasRows )
						return false;

					if ( null != this.layout.ActiveCell )
						return false;

					if ( null != this.layout.ActiveRow )
						return this.layout.ActiveRow.IsGroupByRow;
				}

				return false;
			}
        }
        #endregion HasGroupByRowSelection

        #region GetSelectedHelper

        /// <summary>
        /// Returns null when the grid has not allocated its selection yet, so callers check for
        /// null instead of forcing it to be created.
        /// </summary>
        internal Selected GetSelectedHelper( )
        {
            UltraGrid grid = this.layout.Grid as UltraGrid;

            if ( null == grid || ! grid.HasSelectedBeenAllocated )
                return null;

            return grid.Selected;
        }
        #endregion GetSelectedHelper

        #region ScrollAndSelect

        /// <summary>
        /// Selects the given cells and, when requested, activates the first one and scrolls it into
        /// view.
        /// </summary>
        internal void ScrollAndSelect( IList<UltraGridCell> cells, bool scrollIntoView,
			bool activateFirstCell )
        {
            UltraGrid grid = this.layout.Grid as UltraGrid;
            if ( null != grid )
            {
                // remove the disposed cells from the selection
                List<UltraGridCell> tmpCells = new List<UltraGridCell>( );
                foreach ( UltraGridCell cell in cells )
                {
                    if ( false == cell.Disposed )
                        tmpCells.Add( cell );
                }
                cells = tmpCells;

                // Activation and scrolling happen only when SelectNewSelection returns false and
                // at least one undisposed cell remains.
                bool selectionIsEmpty = ! grid.SelectNewSelection( cells );
                if ( selectionIsEmpty && cells.Count > 0 )
                {
                    UltraGridCell firstCell = cells[ 0 ];
			        
                    if ( activateFirstCell && null != firstCell )
				        firstCell.Activate( );

                    if ( scrollIntoView )
				        grid.ScrollActiveItemIntoView( );
                }
            }
        }
        #endregion ScrollAndSelect

        #region GetCurrentSelection

        /// <summary>
        /// Returns null with no error when the grid has no selection object; otherwise errors come
        /// from GetCellsCollection.
        /// </summary>
        internal MultiCellOperationInfo.CellsCollection GetCurrentSelection( MultiCellOperationInfo.MultiCellOperationContext context,
			out Exception error )
        {
            error = null;

            Selected selection = this.GetSelectedHelper( );
            if ( null == selection )
                return null;

            return this.GetCellsCollection( context, selection, out error );
        }
        #endregion GetCurrentSelection

        #region GetCellsCollection

        /// <summary>
        /// Gathers the cells by selection priority and then builds the table from them.
        /// </summary>
        internal MultiCellOperationInfo.CellsCollection GetCellsCollection( 
            MultiCellOperationInfo.MultiCellOperationContext context,
			Selected selection,
            out Exception error )
        {
            UltraGridCell[] cells = this.GetCellsForMultiCellOperation( context, selection );
            return this.GetCellsCollection( context, cells, out error );
        }

        internal MultiCellOperationInfo.CellsCollection GetCellsCollection( 
            MultiCellOperationInfo.MultiCellOperationContext context,
			UltraGridCell[] cells, 
            out Exception error )
        {
            // Empty input fails with the no-cells-selected message.
            if ( null == cells || 0 == cells.Length )
            {
                error = new InvalidOperationException( SR.GetString( "MultiCellOperation_Error_NoCellsSelected" ) );
                return null;
            }

			// A block may not span rows from different parent collections.
			if ( false == GridUtils.IsFromSameRowsCollection( cells ) )
            {
                error = new InvalidOperationException( SR.GetString( "MultiCellOperation_Error_CrossParentSelection" ) );
                return null;
            }

            // Sorting in row-major order comes before ConvertToSparseTable, because that method
            // numbers rows by watching the row change between neighbours.
            Utilities.SortMerge( cells, new MultiCellOperationInfo.CellComparer( ) );

            int rowCount, colCount;
            UltraGridCell[] tableOfCells = ConvertToSparseTable( cells, out rowCount, 
                out colCount, out error );

            if ( null != error )
                return null;

            // Only Delete accepts holes; every other operation needs a complete rectangle, and any
            // null slot triggers the non-rectangular error.
            if ( MultiCellOperation.Delete != context.operationBeingPerformed )
            {
                bool nonRectangular = -1 != Array.IndexOf( tableOfCells, null );
                if ( nonRectangular )
                {
                    error = new InvalidOperationException( SR.GetString( "MultiCellOperation_Error_NonRectangularSelection" ) );
                    return null;
                }
            }

            return new MultiCellOperationInfo.CellsCollection( this.layout, tableOfCells, rowCount, colCount );
        }
        #endregion GetCellsCollection

        #region GetRectangularSelection

        /// <summary>
        /// Builds the paste target: columnCount visible columns starting at the anchor's column,
        /// times rowCount visible data rows starting at the anchor's row.
        /// </summary>
        internal MultiCellOperationInfo.CellsCollection GetRectangularSelection( 
            UltraGridCell anchorCell, int rowCount, int columnCount,
			out Exception error )
        {
            error = null;

            // Find all the columns to the right.
            // 
            UltraGridBand band = anchorCell.Band;

            MultiCellOperationInfo.CellComparer comp = new MultiCellOperationInfo.CellComparer( );

            // An anchor column that is not in the visible order (-1) is rejected before any
            // columns are collected.
            int anchorIndex = comp.GetAbsoluteLocation( anchorCell.Column );
            if ( anchorIndex < 0 )
            {
                error = new Exception( "Invalid current selection." );
                return null;
            }

            List<UltraGridColumn> columns = new List<UltraGridColumn>( );
            // With the anchor at visible position 2 and columnCount 3, positions 2, 3 and 4 are
            // taken. If only 4 columns are visible, the loop stops after 2 columns.
            for ( int i = 0; i < columnCount; i++ )
			{
				UltraGridColumn column = comp.GetColumnAt( band, anchorIndex + i );
				if ( null == column )
					break;
				columns.Add( column );
			}

            // Find all rows including anchor cell's row and get as many rows as specified by the
			// row count parameter.
            // 
            UltraGridRow row = anchorCell.Row;
			RowsCollection rows = row.ParentCollection;
            List<UltraGridRow> selectedRows = new List<UltraGridRow>( rowCount );

            selectedRows.Add( row );
            // Rows come only from the anchor row's own collection and include data rows only, so
            // group-by and other special rows are skipped.
            while ( selectedRows.Count < rowCount && null != row )
            {
				row = rows.GetNextVisibleRow( row, IncludeRowTypes.DataRowsOnly );

				if ( null != row )
					selectedRows.Add( row );
            }

            // Too few rows is reported before too few columns, and either one returns null without
            // building any cells.
            if ( selectedRows.Count < rowCount )
            {
                error = new InvalidOperationException( SR.GetString(
                    "MultiCell_Paste_Error_TooManyRows", rowCount, selectedRows.Count ) );
                return null;
            }

            if ( columns.Count < columnCount )
            {
                error = new InvalidOperationException( SR.GetString(
                    "MultiCell_Paste_Error_TooManyColumns", columnCount, columns.Count ) );
                return null;
            }

            // Create the cells array from rows and columns computed above.
            // 
            UltraGridCell[ ] cells = new UltraGridCell[ selectedRows.Count * columns.Count ];
            int cellCount = 0;
            // Cells are laid out row-major to match CellsCollection's indexing.
            foreach ( UltraGridRow iterRow in selectedRows )
            {
                foreach ( UltraGridColumn column in columns )
                    cells[ cellCount++ ] = iterRow.Cells[ column ];
            }

            return new MultiCellOperationInfo.CellsCollection( this.layout, cells, selectedRows.Count, columns.Count );
        }


        #endregion GetRectangularSelection

        #region GetDataFromClipboard

        /// <summary>
        /// Only checks that a ClipboardData or string format is present; it neither parses nor
        /// loads the data.
        /// </summary>
        internal bool ClipboardHasSuitableData 
		{
			get
			{
				ClipboardData data;
				Exception err;
				return this.GetDataFromClipboardHelper( true, out data, out err );
			}
		}

		/// <summary>
		/// Prefers the grid's own ClipboardData format and falls back to string text. error is
		/// never set here; failures show up as a false result and null data.
		/// </summary>
		private bool GetDataFromClipboardHelper( bool justCheckForExistence, out ClipboardData data, out Exception error )
        {
			data = null;
			error = null;

			try
			{
				IDataObject iData = Clipboard.GetDataObject( );
            
				// With justCheckForExistence, the presence of the format alone counts, before any
				// data is read.
				if ( iData.GetDataPresent( typeof( ClipboardData ) ) )
				{
					if ( justCheckForExistence )
						return true;

					data = iData.GetData( typeof( ClipboardData ) ) as ClipboardData;
					if ( null != data )
						return true;
				}

				// Text is parsed with the layout's separators; the parsed data may still be null
				// when the text has no cells.
				if ( iData.GetDataPresent( typeof( string ) ) )
				{
					if ( justCheckForExistence )
						return true;

					string text = iData.GetData( typeof( string ) ) as string;
					if ( null != text && text.Length > 0 )
					{
						data = MultiCellOperationInfo.ParserTSV.Parse( text, this.layout );
						return true;
					}
				}
			}
			catch ( ExternalException )
			{
			}

            // Also reached when clipboard access throws ExternalException, which is caught and
            // ignored above.
            return false;
        }

        /// <summary>
        /// The helper's true or false result is dropped; callers test the returned data for null.
        /// </summary>
        internal MultiCellOperationInfo.ClipboardData GetDataFromClipboard( out Exception error )
        {
            ClipboardData data;
			this.GetDataFromClipboardHelper( false, out data, out error );
            return data;
        }

        #endregion GetDataFromClipboard

        #region GetClipboardDataObject

        /// <summary>
        /// Builds the clipboard payload for Copy and Cut, giving other applications several
        /// formats.
        /// </summary>
        private IDataObject GetClipboardDataObject( CellValuesCollection cellValues, bool fireBeforeMultiCellOperationEvent )
        {
            DataObject dataObject = new DataObject( );

            MultiCellOperationInfo.MultiCellOperationContext context = new MultiCellOperationInfo.MultiCellOperationContext( MultiCellOperation.Copy );

            UltraGrid grid = this.layout.Grid as UltraGrid;

            // The before-event is raised with a Copy context even during Cut. Cancelling it
            // returns null, so the caller neither copies nor clears anything.
            if ( fireBeforeMultiCellOperationEvent && null != grid )
            {
                BeforeMultiCellOperationEventArgs e = new BeforeMultiCellOperationEventArgs( context.operationBeingPerformed, cellValues );
                grid.FireEvent( GridEventIds.BeforeMultiCellOperation, e );
                if ( e.Cancel )
                    return null;
            }

            // This must run before CreateUltraGridClipboardData and the text and HTML builders,
            // because all three read the holder values as display text.
            cellValues.ConvertToDisplayText( context );

            // Three formats are set: the serialized ClipboardData, plain text, and HTML.
            dataObject.SetData( typeof( ClipboardData ), CreateUltraGridClipboardData( cellValues ) );
            dataObject.SetData( this.GetTabSeparatedText( cellValues ) );
            dataObject.SetData( DataFormats.Html, GetHtmlText( cellValues ) );

            return dataObject;
        }

        /// <summary>
        /// Tests the CopyWithHeaders bit of the band's resolved multi-cell setting.
        /// </summary>
        internal static bool IncludeColumnHeaders( UltraGridBand band )
        {
            // we do NOT include column headers in case of IncludeColumnHeaders setting is not set

            return 0 != ( (int)AllowMultiCellOperation.CopyWithHeaders & (int)band.AllowMultiCellOperationsResolved );
        }

        /// <summary>
        /// Assumes a full rectangle: column keys are read from row 0, and values and texts are
        /// filled in enumeration order, which is row-major.
        /// </summary>
        internal static ClipboardData CreateUltraGridClipboardData( CellValuesCollection cellValues )
        {
            CellsCollection cells = cellValues.Cells;

            string[ ] columnKeys = new string[ cells.ColumnCount ];
            object[ ] colValues  = new object[ cells.RowCount * cells.ColumnCount ];
            object[ ] colTexts   = new object[ cells.RowCount * cells.ColumnCount ];

            // cells[0, i] must be non-null here; Copy and Cut have already rejected any selection
            // with holes.
            for ( int i = 0; i < cells.ColumnCount; i++ )
                columnKeys[ i ] = cells[ 0, i ].Column.Key;

            int cellCount=0;
            // colValues take each cell's live Value, while colTexts take the holder, which now
            // holds display text.
            foreach ( UltraGridCell c in cells )
            {
                colValues[ cellCount ] = c.Value;
				// cvh.Value will be display text since we have already called
				// ConvertToDisplayText.
				//
                colTexts[ cellCount ] = cellValues[ c ].Value;                

                cellCount++;                
            }

            return new ClipboardData( columnKeys, colValues, colTexts, cells.RowCount, cells.ColumnCount );
        }

        #endregion GetClipboardDataObject

        #region CreateCellValues

        /// <summary>
        /// Snapshots each cell's current data value into its holder.
        /// </summary>
        internal static CellValuesCollection GetCellValues( CellsCollection cells )
        {
			CellValuesCollection cellValues = new CellValuesCollection( cells );

			foreach ( UltraGridCell cell in cells )
                // false here indicates IsValueDisplayText. We have to always get the real
                // data value and not converted display text.
                //
				cellValues[ cell ].Initialize( cell.Value, false );

            return cellValues;
        }
        #endregion CreateCellValues

        #region GetCellTextHelper

        /// <summary>
        /// Null becomes an empty string before the delimiter is applied; the HTML builder passes a
        /// null delimiter.
        /// </summary>
        internal static string GetCellTextHelper( CellValueHolder cvh, string delim )
        {
            object txtObj = cvh.Value;
            string txt = null != txtObj ? txtObj.ToString( ) : null;

            txt = txt != null ? txt : string.Empty;
            txt = GridUtils.ApplyDelimiters( txt, delim );

            return txt;
        }

        #endregion // GetCellTextHelper

        #region GetColumnHeaderText

		/// <summary>
		/// A null cell gives an empty caption; a multi-line caption is flattened to one line.
		/// </summary>
		internal static string GetColumnHeaderText( UltraGridCell cell, string delim )
		{
			string txt = null != cell ? GridUtils.ToSingleLine( cell.Column.Header.Caption ) : string.Empty;
			txt = GridUtils.ApplyDelimiters( txt, delim );

			return txt;
		}

		#endregion // GetColumnHeaderText

		#region GetTabSeparatedText

        /// <summary>
        /// Separators go only between items, with none after the last cell of a row or the last
        /// row. With separators T and R, a 2x2 block becomes a T b R c T d.
        /// </summary>
        internal object GetTabSeparatedText( CellValuesCollection cellValues )
        {
			StringBuilder sb = new StringBuilder( );

			CellsCollection cells = cellValues.Cells;

			string rowSeparator  = this.layout.ClipboardRowSeparatorResolved;
			string cellSeparator = this.layout.ClipboardCellSeparatorResolved;
			string delim		 = this.layout.ClipboardCellDelimiterResolved;

			// Include the column headers only if the band's multi cell operation settings allow it.
			//
            if ( IncludeColumnHeaders( cells[ 0, 0 ].Band ) )
			{
				// The optional header row uses the captions from row 0's cells and always ends
				// with a row separator, since data rows follow.
				for ( int i = 0; i < cells.ColumnCount; i++ )
				{
					string txt = GetColumnHeaderText( cells[ 0, i ], delim );
					sb.Append( txt );

					if ( 1 + i < cells.ColumnCount )
						sb.Append( cellSeparator );
				}

				sb.Append( rowSeparator );
			}

			// Each holder's text gets the cell delimiter through GetCellTextHelper.
			for ( int i = 0; i < cells.RowCount; i++ )
			{
				for ( int k = 0; k < cells.ColumnCount; k++ )
				{
					string text = GetCellTextHelper( cellValues[ cells[ i, k ] ], delim );
					sb.Append( text );

					if ( 1 + k < cells.ColumnCount )
						sb.Append( this.layout.ClipboardCellSeparatorResolved );
				}                

				if ( 1 + i < cells.RowCount )
					sb.Append( this.layout.ClipboardRowSeparatorResolved );
			}

            return sb.ToString( );                                    
        }
        #endregion GetTabSeparatedText

        #region GetHtmlText
        /// <summary>
        /// Produces the clipboard HTML format: a header of byte offsets, then a page whose table is
        /// marked as the fragment.
        /// </summary>
        static internal object GetHtmlText( CellValuesCollection cellValues )
        {
            Encoding encoding = Encoding.UTF8;

            CellsCollection cells = cellValues.Cells;

            StringBuilder sb = new StringBuilder( );

            // The clipboard HTML format starts with a header holding byte offsets. Write
            // it with zero offsets first and replace it once the offsets are known.
            // 
            string headerFormat = "Version:1.0\r\nStartHTML:{0:0000000000}\r\nEndHTML:{1:0000000000}\r\nStartFragment:{2:0000000000}\r\nEndFragment:{3:0000000000}\r\n";
            // Every offset is padded to ten digits, so the header written with zeros has the same
            // length as the final one and none of the counted offsets shift when it is replaced.
            string emptyHeader = string.Format( headerFormat, 0, 0, 0, 0 );
            sb.Append( emptyHeader );

            // Offsets are UTF-8 byte counts of everything written so far, matching the bytes
            // returned at the end.
            int startHtml = encoding.GetByteCount( sb.ToString( ) );
            sb.AppendFormat( "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html;charset={0}\" ></head>\r\n", encoding.WebName );
            sb.Append( "<body>\r\n" );

            // The fragment starts at the StartFragment comment, after the html, head and body
            // tags.
            int startFragment = encoding.GetByteCount( sb.ToString( ) );
            sb.Append( "<!--StartFragment-->\r\n" );
            sb.Append( "<table>" );

            if ( IncludeColumnHeaders( cells[ 0, 0 ].Band ) )
            {
                sb.Append( "<tr>" );
                for ( int i = 0; i < cells.ColumnCount; i++ )
                {
                    string txt = GetColumnHeaderText( cells[ 0, i ], null );
                    txt = GridUtils.HtmlEncode( txt );
                    sb.Append( "<th>" ).Append( txt ).Append( "</th>" );
                }
                sb.Append( "</tr>" );
            }

            for ( int i = 0; i < cells.RowCount; i++ )
            {
                sb.Append( "<tr>" );
                for ( int k = 0; k < cells.ColumnCount; k++ )
                {
                    string text = GetCellTextHelper( cellValues[ cells[ i, k ] ], null );
                    text = GridUtils.HtmlEncode( text );
                    sb.Append( "<td>" ).Append( text ).Append( "</td>" );
                }
                sb.Append( "</tr>" );
            }

            sb.Append( "</table>" );
            sb.Append( "\r\n<!--EndFragment-->" );

            // The fragment ends after the EndFragment comment and before the closing body and html
            // tags.
            int endFragment = encoding.GetByteCount( sb.ToString( ) );
            sb.Append( "\r\n</body></html>" );

            int endHtml = encoding.GetByteCount( sb.ToString( ) );

            string header = string.Format( headerFormat, startHtml, endHtml, startFragment, endFragment );
            // Only the first emptyHeader.Length characters are searched, so a matching string
            // elsewhere in the cell text cannot be replaced.
            sb.Replace( emptyHeader, header, 0, emptyHeader.Length );

            // Returned as a stream of UTF-8 bytes, matching the charset declared in the meta tag.
            return new MemoryStream( encoding.GetBytes( sb.ToString( ) ) );
        }
        #endregion GetHtmlText

        #region PerformMultiCellOperation

        /// <summary>
        /// Runs one operation and returns whether it completed. Any error is passed to the grid's
        /// multi-cell error handler at the end, not thrown.
        /// </summary>
        internal bool PerformMultiCellOperation( MultiCellOperation operation )
        {
			UltraGrid grid = this.layout.Grid as UltraGrid;

			Selected selection = null != grid ? grid.Selected : null;

            // if no selection return since there is nothing left to do
            if ( null == selection )
                return false;

            MultiCellOperationInfo.MultiCellOperationContext context = new MultiCellOperationInfo.MultiCellOperationContext( operation );
            Exception error = null;
            bool successful = false;

            // Delete, Cut and Copy work on the current selection; Paste works on a rectangle sized
            // to the clipboard data; Undo and Redo delegate to the action history.
            switch ( operation )
            {
                case MultiCellOperation.Delete:
                case MultiCellOperation.Cut:
                case MultiCellOperation.Copy:
                {
					CellsCollection currentSelection = this.GetCurrentSelection( context, out error );
                    CellValuesCollection values = null == currentSelection ? 
                        null : MultiCellOperationInfo.GetCellValues( currentSelection );

                    if ( null == error )
                    {
                        // Delete skips the clipboard entirely; a cancelled before-event leaves
                        // iData null, so Copy and Cut then do nothing.
                        IDataObject iData = MultiCellOperation.Delete == operation ? null : this.GetClipboardDataObject( values, true );
						
                        if ( null != iData )
                        {
                            try
                            {
								// A failed clipboard write is kept as the error, and leaving the
								// switch here means Cut never clears the cells.
								Utilities.CopyToClipboard( iData, true );
								successful = true;
							}
							catch ( Exception ex )
							{
              					error = ex;
								break;
							}
                        }

                        // for a Cut that copied the data into the clipboard, and for a Delete,
                        // clear the cells using the MultiCellValuesAction
                        if ( ( successful && null != iData && MultiCellOperation.Cut == operation ) || MultiCellOperation.Delete == operation )
                        {
                            // clear the values so that they can be assigned in the cells
                            if ( values.ResetCellValues( new MultiCellOperationInfo.MultiCellOperationContext( MultiCellOperation.Delete ) ) )
                                successful = this.PerformMultiCellValueActionHelper( context, values );
                        }
                    }
                    break;
                }
                case MultiCellOperation.Paste:
                {
                    ClipboardData data = this.GetDataFromClipboard( out error );
                    if ( null != data && null == error )
                    {
						// Only the selection's top-left cell is used; its extent is replaced by a
						// rectangle sized to the clipboard data.
						CellsCollection currentSelection = this.GetCurrentSelection( context, out error );

						if ( null == error && currentSelection.RowCount > 0 && currentSelection.ColumnCount > 0 )
						{
							UltraGridCell anchorCell = currentSelection[ 0, 0 ];

							// Get a rectangular region around the anchor cell that includes
							// all the cells that data needs to be pasted into.
							// 
							currentSelection = this.GetRectangularSelection( anchorCell,
								data.RowCount, data.ColumnCount, out error );
							// The rectangle may fail when too few rows or visible columns follow
							// the anchor; the error is then reported below.
							if ( null != currentSelection && null == error )
							{
								CellValuesCollection values = MultiCellOperationInfo.GetCellValues( currentSelection );
								if ( null != values )
								{
									// Values are copied into the rectangle's holders before they
									// are applied as a single action.
									values.SetValues( data );
									successful = this.PerformMultiCellValueActionHelper( context, values );
								}
							}
						}
                    }
                    break;
                }
                case MultiCellOperation.Undo:
                    successful = this.layout.ActionHistory.Undo( );
                    break;
                case MultiCellOperation.Redo:
                    successful = this.layout.ActionHistory.Redo( );
                    break;
                default:
                    return false;
            }

			// Errors from any branch are reported once here with no specific cell and no retry.
			if ( null != error )
			{
				MultiCellOperationErrorInfo eInfo = new MultiCellOperationErrorInfo( operation, null, error, null, false );
				grid.InternalHandleMultiCellOperationError( eInfo, false );
			}

			return successful;
        }

        /// <summary>
        /// All value changes from Cut, Delete and Paste are applied through this one action on the
        /// layout's history, the same history that Undo and Redo use.
        /// </summary>
        private bool PerformMultiCellValueActionHelper( MultiCellOperationInfo.MultiCellOperationContext context, CellValuesCollection newCellValues )
        {
            ActionHistory history = this.layout.ActionHistory;
            ActionFactory.MultiCellValuesAction action = new ActionFactory.MultiCellValuesAction( history, newCellValues );

            return history.PerformAction( context, action );
        }
        
        #endregion PerformMultiCellOperation

        #region GetUltraGridState

        /// <summary>
        /// Combines one capability flag per operation; each flag runs the same checks as
        /// CanPerformMultiCellOperation.
        /// </summary>
        internal UltraGridState GetMultiCellOperationRelatedState( )
        {
			UltraGridState dirtyState = 0;

			if ( this.CanPerformMultiCellOperation( MultiCellOperation.Copy ) )
				dirtyState |= UltraGridState.CanCopy;

			if ( this.CanPerformMultiCellOperation( MultiCellOperation.Cut ) )
				dirtyState |= UltraGridState.CanCut;

			if ( this.CanPerformMultiCellOperation( MultiCellOperation.Delete ) )
				dirtyState |= UltraGridState.CanDeleteCells;

			if ( this.CanPerformMultiCellOperation( MultiCellOperation.Paste ) )
				dirtyState |= UltraGridState.CanPaste;

			if ( this.CanPerformMultiCellOperation( MultiCellOperation.Redo ) )
				dirtyState |= UltraGridState.CanRedo;

			if ( this.CanPerformMultiCellOperation( MultiCellOperation.Undo ) )
				dirtyState |= UltraGridState.CanUndo;

			return dirtyState;
		}

		/// <summary>
		/// First checks that the selection's band allows the operation, then applies the rules
		/// specific to that operation.
		/// </summary>
		internal bool CanPerformMultiCellOperation( MultiCellOperation operation )
		{
			// Operations on the selection require a selection in a band that allows them.
			//
			switch ( operation )
			{
				case MultiCellOperation.Copy:
				case MultiCellOperation.Cut:
				case MultiCellOperation.Delete:
				case MultiCellOperation.Paste:
				{
					UltraGridBand band = this.HasSelectionHelper( );
					if ( null == band || ! band.IsMultiCellOperationAllowed( operation ) )
						return false;

					break;
				}
			}

			// Copy, Cut and Paste are refused over group-by selections; Undo and Redo depend only
			// on the history.
			switch ( operation )
			{
				case MultiCellOperation.Copy:
				case MultiCellOperation.Cut:
					if ( this.HasGroupByRowSelection )
						return false;

					break;
				case MultiCellOperation.Delete:
				{
                    Selected selected = this.GetSelectedHelper( );
					// Delete requires selected cells and no selected rows.
					if ( null == selected || selected.HasRows || ! selected.HasCells )
						return false;

					break;
				}
				case MultiCellOperation.Paste:

					if ( this.HasGroupByRowSelection )
						return false;

					// Paste answers from the clipboard check directly, since the last check is
					// whether a usable format is present.
					return ClipboardHasSuitableData;
				case MultiCellOperation.Undo:
					if ( ! this.layout.ActionHistory.CanUndo( ) )
						return false;
					break;
				case MultiCellOperation.Redo:
					if ( ! this.layout.ActionHistory.CanRedo( ) )
						return false;
					break;
				default:
					return false;
			}

			return true;
		}
        #endregion GetUltraGridState

        #region GetCellsForMultiCellOperation

		/// <summary>
		/// Only the first non-empty source is used, so selected cells win over selected rows even
		/// when both exist. Hidden cells are left out.
		/// </summary>
		private UltraGridCell[] GetCellsForMultiCellOperation( MultiCellOperationInfo.MultiCellOperationContext context, Selected selection )
        {
			// Get the cells for the multicell operation.
			// With priority to cells added to the selection first, then rows added
			// to the selection and finally the active cell and/or active row.
			List<UltraGridCell> cells = new List<UltraGridCell>( );
			if ( selection.Cells.Count > 0 )
			{
				foreach ( UltraGridCell cell in selection.Cells )
					MultiCellOperationInfo.AddCellsHelper( cells, cell );

			}
			else if ( selection.Rows.Count > 0 )
			{
				foreach ( UltraGridRow row in selection.Rows )
					MultiCellOperationInfo.AddCellsHelper( cells, row );
			}
			else
			{
				UltraGridRow row = this.layout.ActiveRow;
				UltraGridCell cell = this.layout.ActiveCell;

				// An active cell that is hidden falls back to all cells of the active row.
				if ( null != cell && CellQualifies( cell ) )
					MultiCellOperationInfo.AddCellsHelper( cells, cell );
				else if ( null != row )
					MultiCellOperationInfo.AddCellsHelper( cells, row );
			}

			return cells.ToArray( );
		}

		/// <summary>
		/// Numbers rows by order of appearance and columns by visible position, then compacts the
		/// column positions that are in use. If the cells fill every row and column, the sorted
		/// array is returned unchanged; otherwise a table with nulls in the gaps is returned.
		/// </summary>
		private static UltraGridCell[ ] ConvertToSparseTable( UltraGridCell[ ] sortedCells, 
			out int rowCount, out int columnCount, out Exception error )
		{
			rowCount = 0;
			columnCount = 0;
			error = null;

			Hashtable cellsTable = new Hashtable( sortedCells.Length );

			CellComparer comp = new MultiCellOperationInfo.CellComparer( );

			// Add all the cells for 2-d pt -> cell mapping
			UltraGridRow lastRow = null;
			for ( int i = 0; i < sortedCells.Length; i++ ) 
			{
				UltraGridCell cell = sortedCells[ i ];

				// Rows are numbered as they change in the sorted order, so three cells in rows A,
				// A, B get row indices 0, 0, 1.
				if ( cell.Row != lastRow )
				{
					rowCount++;
					lastRow = cell.Row;
				}

				int row = rowCount - 1;
				// Columns are keyed by visible position, not by index within the selection;
				// compacting happens below.
				int col = comp.GetAbsoluteLocation( cell.Column );

				cellsTable[ new Point( col, row ) ] = cell;
			}

			// Determine the bounds on the colIndex.
			int minColIndex = 0, maxColIndex = 0;

			// minColIndex starts at 0, so it only drops below zero for a column outside the
			// visible order (-1).
			foreach ( Point pt in cellsTable.Keys ) 
			{
				minColIndex = Math.Min( minColIndex, pt.X );
				maxColIndex = Math.Max( maxColIndex, pt.X );
			}

			// Determine if a given colIndex is present at least once in the cellsTable
			int[] colIndexMap = new int[ 1 + maxColIndex - minColIndex ];

			// -1 marks an unused position. Used positions are then renumbered 0, 1, 2 from left to
			// right.
			GridUtils.InitializeArray( colIndexMap, -1 );

			foreach ( Point pt in cellsTable.Keys ) 
				colIndexMap[ pt.X - minColIndex ] = 1;

			// Then create a map with valid col indices only
			columnCount = 0;
			// For cells at positions 1 and 3, map[1] becomes 0 and map[3] becomes 1, so
			// columnCount is 2.
			for ( int i = 0; i < colIndexMap.Length; i++ ) 
			{
				if ( colIndexMap[ i ] > 0 ) 
				{
					colIndexMap[ i ] = columnCount; 
					columnCount++;
				}
			}

			// A full rectangle is already row-major after sorting. For example, 2 rows x 3 columns
			// with 6 cells are returned as is.
			if ( columnCount * rowCount == sortedCells.Length )
				return sortedCells;

			if ( columnCount <= 0 || rowCount <= 0 ) 
			{
				error = new Exception( "Invalid selection." );
				return null;
			}
            			
            // we want to preserve the non-rectangularity of the selection
			UltraGridCell[ ] linearSparseTable = new UltraGridCell[ columnCount * rowCount ];
			
			// Continuing the example, cells at (row 0, pos 1), (row 0, pos 3) and (row 1, pos 1)
			// fill slots 0, 1 and 2 of a 2x2 table, leaving slot 3 null.
			foreach ( Point pt in cellsTable.Keys ) 
			{
				UltraGridCell cell = (UltraGridCell)cellsTable[ pt ];
				linearSparseTable[ pt.Y * columnCount + colIndexMap[ pt.X - minColIndex ] ] = cell;
			}

			return linearSparseTable;
		}
        
		private static void AddCellsHelper( List<UltraGridCell> list, UltraGridCell cell )
		{
				if ( MultiCellOperationInfo.CellQualifies( cell ) )
					list.Add( cell );
		}
        
		/// <summary>
		/// Rows without cells add nothing; other rows contribute each cell that is not hidden.
		/// </summary>
		private static void AddCellsHelper( List<UltraGridCell> list, UltraGridRow row )
		{
			if ( ! row.SupportsCells )
				return;

			foreach ( UltraGridCell cell in row.Cells )
				MultiCellOperationInfo.AddCellsHelper( list, cell );
		}
        
		/// <summary>
		/// A cell is left out when either its row or its column is hidden.
		/// </summary>
		private static bool CellQualifies( UltraGridCell cell )
		{
			if ( true == cell.Row.HiddenResolved ||
				true == cell.Column.HiddenResolved )
				return false;

			return true;
		}

		#endregion GetCellsForMultiCellOperation

        #endregion Private/Internal Methods

        #endregion Methods
    }

    #endregion MultiCellOperationInfo Class
}
