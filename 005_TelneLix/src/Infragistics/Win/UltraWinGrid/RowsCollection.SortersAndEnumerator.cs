using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	#region RowsCollection Class

	/// <summary>
	/// A collection of rows that is associated with an UltraGridBand or the UltraGrid, itself.
	/// </summary>
	/// <remarks>
	/// <p class="body">The collection contains rows corresponding to the supplied data set where one row is generated for each record within the data set.</p>
	/// <seealso cref="UltraGridBand.Rows"/>
	/// <seealso cref="UltraGrid.Rows"/>
	/// </remarks>
	public partial class RowsCollection : Infragistics.Shared.SubObjectsCollectionBase, IComparer, IEnumerable<UltraGridRow>
	{
		#region DataChanged

		internal event CheckedListSettings.DataChangedHandler DataChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.t += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.t -= value;
			}
		}

		internal void FireDataChanged( CheckedListSettings.DataChangedEventArgs args )
		{
			if ( this.t != null )
				this.t( this, args );
		}

		internal void RaiseDataChangedEvent( string columnKey )
		{
			CheckedListSettings.DataChangedEventArgs args = new CheckedListSettings.DataChangedEventArgs( null, columnKey, null );
			this.FireDataChanged( args );
		}

		#endregion DataChanged

		/// <summary>
		/// Returns a new <see cref="T:RowEnumerator"/> that allows iteration of the <see cref="UltraGridRow"/> objects contained in this <see cref="RowsCollection"/>
		/// </summary>
		/// <returns></returns>
		IEnumerator<UltraGridRow> IEnumerable<UltraGridRow>.GetEnumerator()
		{
			foreach (UltraGridRow row in this)
				yield return row;
		}

		private class ListObjectHolder
		{
			internal UltraGridRow row;
			internal object listObject;
			internal object comparisionListObject;
			internal ListObjectHolder(object listObject, object comparisionListObject, int listIndex)
			{
				this.listIndex = listIndex;
				this.listObject = listObject;
				this.comparisionListObject = comparisionListObject;
			}

			internal ListObjectHolder(UltraGridRow row, object listObject, object comparisionListObject, int listIndex) 
                : this(listObject, comparisionListObject, listIndex)
			{
				this.row = row;
			}

			internal int listIndex = -1;

			public override int GetHashCode ()
			{
				return this.comparisionListObject.GetHashCode();
			}

			public override bool Equals (object o)
			{
                RowsCollection.ListObjectHolder holder = o as RowsCollection.ListObjectHolder;

                if ( holder != null )
                    return holder.comparisionListObject == this.comparisionListObject;

                return false;
			}
		}
 
		internal abstract class RowsSortComparerBase : IComparer
		{
			// track the RowsCollection being compared (faster access)
			//
			
			protected RowsCollection rows		= null;
			protected UltraGridBand band		= null;

			// track the columns being sorted
			//
			protected UltraGridColumn[]	sortColumns = null;

			protected bool groupingRows = false;

			// track the IGroupByEvaulators we have per column
			//
			protected IGroupByEvaluator[] groupByEvaluators = null;

			// track whether we have used a groupByEvaluatorEx
			//
			internal bool groupByEvaluatorExUsed = false;

			#region Constructor

			internal RowsSortComparerBase( RowsCollection rows ) : this( rows, false )
			{
			}

			internal RowsSortComparerBase( RowsCollection rows, bool groupingRows )
			{
				this.groupingRows = groupingRows;
				this.rows = rows;
				this.band = rows.band;

				// determine what the sort will be on
				//
				HeaderClickAction resolvedAction = this.band.GetHeaderClickActionResolved(false);
				

				// determine if any sorting needs to be done
				//
				if ( this.band.HasSortedColumns && 
					( HeaderClickAction.ExternalSortSingle != resolvedAction &&
					  HeaderClickAction.ExternalSortMulti != resolvedAction ) )
				{
					// then get the sorted columns collection
					//
					SortedColumnsCollection cols = this.band.SortedColumns;

					// collect the sorted columns that have a valid index
					//
					System.Collections.Generic.List<UltraGridColumn> list = new System.Collections.Generic.List<UltraGridColumn>();

					for ( int i = 0; i < cols.Count; i++ )
					{
						UltraGridColumn column = cols[i];

						if ( column.Index >= 0 )
							list.Add( column );
					}

					this.sortColumns = list.ToArray();
				}
				else
				{
					this.sortColumns = new UltraGridColumn[ 0 ];
				}

				// create the array of GroupByEvaluators
				//
				this.groupByEvaluators = new IGroupByEvaluator[ this.sortColumns.Length ];

				// populate the evaluators
				//
                for ( int i = 0; i < this.groupByEvaluators.Length; i++ )
                    this.groupByEvaluators[ i ] = this.sortColumns[ i ].GroupByEvaluatorResolved;
			}
			#endregion //Constructor

			#region Abstract Compare Method

			protected abstract int Compare( object x, object y );

			#endregion Abstract Compare Method

			int IComparer.Compare(object x, object y)
			{
				return this.Compare( x, y );
			}


		}	// end of class RowsSortComparerBase


		// BLOCK: RowsSortComparer
		// ********** ********** ********** ********** **********
		internal class RowsSortComparer : RowsSortComparerBase, IComparer<UltraGridRow>
		{
			// track the current add row
			//
			private UltraGridRow currentAddRow = null;

			// track the hashtable that holds the comparison values
			//
			private System.Collections.Hashtable[] cellComparisonValues = null;


			#region Constructor

			internal RowsSortComparer( RowsCollection rows ) : this( rows, false )
			{
			}


			internal RowsSortComparer( RowsCollection rows, bool groupingRows ) : base(rows, groupingRows)
			{
				// get the row that is being added
				this.currentAddRow = this.rows.CurrentAddRow;
				
				// initialize the hashtable
				//
				this.cellComparisonValues = new System.Collections.Hashtable[sortColumns.Length];

				for (int i = 0; i < sortColumns.Length; i++)
				{
					this.cellComparisonValues[i] = new System.Collections.Hashtable(rows.Count);
				}
			}
			#endregion //Constructor


			#region DefaultCompare Functions

			internal static int DefaultCompare(object x, object y, UltraGridColumn column)
			{
				return DefaultCompare(x, y, true, column);
			}

			internal static int DefaultCompare(object x, object y, bool duringSort, UltraGridColumn column)
			{
				return DefaultCompare(x, y, duringSort, (column != null) ? SortComparisonType.CaseInsensitive == column.SortComparisonTypeResolved : false);
			}

			internal static int DefaultCompare(object x, object y, bool duringSort, bool caseInSensitive)
			{
				return Utilities.DefaultCompare(x, y, duringSort, caseInSensitive);
			}
			#endregion //DefaultCompare Functions

			#region Compare ( IComparer implementation )

			protected override int Compare( object x, object y )
			{
				// define local variables to hold typed data
				//
				UltraGridRow rowX = x as UltraGridRow;
				UltraGridRow rowY = y as UltraGridRow;

				return this.CompareHelper( rowX, rowY );
			}

			// we need to do this typed so we can use it for both
			// IComparer and IComparer<T>
			//
			private int CompareHelper( UltraGridRow rowX, UltraGridRow rowY )
			{
				// take care of equals and nulls
				//
				if ( rowX == rowY ) return 0;
				if ( rowX == null )
				{
					// descending indicates the default container comparer must be reversed
					//
					if ( this.sortColumns.Length > 0
						&& SortIndicator.Descending == this.sortColumns[0].SortIndicator )
						return 1;

					return -1;
				}
				else if ( rowY == null )
				{
					// descending indicates the default container comparer must be reversed
					//
					if ( this.sortColumns.Length > 0
						&& SortIndicator.Descending == this.sortColumns[0].SortIndicator )
						return -1;

					return 1;
				}

				// move the current add row to the top or bottom as appropriate
				//
				if ( this.currentAddRow != null )
				{
					if ( rowX == this.currentAddRow || rowY == this.currentAddRow )
					{
						TemplateAddRowLocation templateLocation = this.rows.TemplateRowLocationDefault;

						if ( TemplateAddRowLocation.Top == templateLocation )
							return rowX != this.currentAddRow ? 1 : -1;
						else if ( TemplateAddRowLocation.Bottom == templateLocation )
							return rowX != this.currentAddRow ? -1 : 1;
					}
				}

				int compareResult = 0;

				// we'll track the column comparison values in case we need to compare by
				// listindex for unspecified columns
				CellComparisonValue xCached = null;

				CellComparisonValue yCached = null;

				int steps = this.groupingRows ? 1 : 2;

				for ( int step = 0; step < steps; step++ )
				{
					for ( int i = 0; i < sortColumns.Length; i++ )
					{
						UltraGridColumn column = sortColumns[i];

						// perform groupby specific processing
						//
						if ( steps == 2 )
						{
							switch ( step )
							{
								case 0:
									if ( column.IsGroupByColumn )
										continue;
									break;
								case 1:
									if ( false == column.IsGroupByColumn )
										continue;
									break;
							}
						}

						// use the column's extended group by evaluator when grouping
						//
						if ( this.groupingRows && column.IsGroupByColumn
							&& this.groupByEvaluators[i] is IGroupByEvaluatorEx )
						{
							IGroupByEvaluatorEx evaluatorEx = (IGroupByEvaluatorEx)groupByEvaluators[i];

							compareResult = evaluatorEx.Compare( rowX.Cells[column], rowY.Cells[column] );
							this.groupByEvaluatorExUsed = true;
						}
						else if ( column.SortComparer != null )
						{
							compareResult = column.SortComparer.Compare( rowX.Cells[column], rowY.Cells[column] );
						}
						else
						{
							System.Collections.Hashtable columnCache = this.cellComparisonValues[i];

							xCached = columnCache[ rowX ] as CellComparisonValue;
							yCached = columnCache[ rowY ] as CellComparisonValue;
						
							if ( null == xCached )
								columnCache[ rowX ] = xCached = new CellComparisonValue( rowX, column );
						
							if ( null == yCached )
								columnCache[ rowY ] = yCached = new CellComparisonValue( rowY, column );

							object valX, valY;

							if ( xCached.comparesByValue && yCached.comparesByValue )
							{
								valX = xCached.value;
								valY = yCached.value;
							}
							else
							{
								if ( null == xCached.text )
									xCached.text = rowX.GetCellText(column);

								if ( null == yCached.text )
									yCached.text = rowY.GetCellText(column);

								valX = xCached.text;
								valY = yCached.text;
							}
						
							// do the comparison
							//
							compareResult = DefaultCompare( valX, valY, column );
						}
						
						// if we have a result stop
						//
						if ( compareResult != 0 )
						{
							// descending indicates the default container comparer must be reversed
							//
							if ( column.SortIndicator == SortIndicator.Descending )
								compareResult *= -1;

							return compareResult;
						}
					}
				}
				
				if ( 0 == compareResult )
				{
					// if no column decided the order then fall back to the list index
					//
					compareResult = ( xCached == null ? ( rowX.ListIndex ) : xCached.ListIndex ) 
						>= ( yCached == null ? rowY.ListIndex : yCached.ListIndex) ? 1 : -1;
				}

				return compareResult;

			}

			int IComparer<UltraGridRow>.Compare( UltraGridRow rowX, UltraGridRow rowY )
			{
				return this.CompareHelper( rowX, rowY );
			}

			#endregion Compare ( IComparable implementation )

			// define internal class to resolve the general value/text of a column/row value
			//
			private class CellComparisonValue 
			{
				private UltraGridRow row = null;
				internal object		value = null;
				internal object		text = null;
				internal bool		comparesByValue = false;

				private int cachedListIndex = -1;

				internal CellComparisonValue(UltraGridRow row, UltraGridColumn column)
				{
					this.row = row;
					this.value = row.GetCellValue(column);

					EmbeddableEditorBase editor = column.GetEditor(row);
					this.comparesByValue = editor != null 
						? editor.ComparesByValue(column.EditorOwnerInfo, row) 
						: true;
				}

				internal int ListIndex
				{
					get
					{
						// cache the list index of the row
						// 
						if ( cachedListIndex < 0 )							
							this.cachedListIndex = this.row.ListIndex;						

						return this.cachedListIndex;
					}
				}
			}
		}	// end of class RowsSortComparer


		internal class ListIndexComparer : IComparer 
		{
			#region IComparer Members

			public int Compare(object x, object y)
			{
				UltraGridRow rowX = (UltraGridRow)x;
				UltraGridRow rowY = (UltraGridRow)y;

				int xIndex = rowX == null ? -1 : rowX.ListIndex;
				int yIndex = rowY == null ? -1 : rowY.ListIndex;

				if (xIndex < yIndex)
					return -1;

				return xIndex > yIndex ? 1 : 0;
			}
			#endregion
		}
		// END BLOCK: RowsSortComparer
		// ********** ********** ********** ********** **********

		// This RowsSortComparer is used for sorting GroupByRow's.
		//
		internal class GroupByRowsSortComparer : RowsSortComparerBase, IComparer<UltraGridGroupByRow>
		{
			#region Constructor

			internal GroupByRowsSortComparer( RowsCollection rows ) : this( rows, false )
			{
			}


			internal GroupByRowsSortComparer( RowsCollection rows, bool groupingRows ) : base(rows, groupingRows)
			{
			}
			#endregion //Constructor

			#region Compare ( IComparer implementation )

			protected override int Compare( object x, object y )
			{
				// define local variables to hold typed data
				//
				UltraGridGroupByRow rowX = x as UltraGridGroupByRow;
				UltraGridGroupByRow rowY = y as UltraGridGroupByRow;

				return this.CompareHelper( rowX, rowY );

			}

			// we need to do this typed so we can use it for both
			// IComparer and IComparer<T>
			//
			private int CompareHelper( UltraGridGroupByRow rowX, UltraGridGroupByRow rowY )
			{
				// take care of equals and nulls
				//
				if ( rowX == rowY ) 
					return 0;

				if ( rowX == null )
				{
					// descending indicates the default container comparer must be reversed
					//
					if ( this.sortColumns.Length > 0
						&& SortIndicator.Descending == this.sortColumns[0].SortIndicator )
						return 1;

					return -1;
				}
				else if ( rowY == null )
				{
					// descending indicates the default container comparer must be reversed
					//
					if ( this.sortColumns.Length > 0
						&& SortIndicator.Descending == this.sortColumns[0].SortIndicator )
						return -1;

					return 1;
				}

				int compareResult = 0;

				int steps = this.groupingRows ? 1 : 2;

				for ( int step = 0; step < steps; step++ )
				{
					for ( int i = 0; i < sortColumns.Length; i++ )
					{
						UltraGridColumn column = sortColumns[i];
						// as you cannot compare different columns
						if ( column == rowX.Column )
						{

							// perform groupby specific processing
							//
							if ( steps == 2 )
							{
								switch ( step )
								{
									case 0:
										if ( column.IsGroupByColumn )
											continue;
										break;
									case 1:
										if ( false == column.IsGroupByColumn )
											continue;
										break;
								}
							}

							if ( groupingRows && column.IsGroupByColumn && this.groupByEvaluators[i] is IGroupByEvaluatorEx )
							{
								IGroupByEvaluatorEx evaluatorEx = (IGroupByEvaluatorEx)groupByEvaluators[i];

								compareResult = evaluatorEx.Compare( rowX.Cells[column], rowY.Cells[column] );
								this.groupByEvaluatorExUsed = true;
							}
							// check for column dependant comparer, otherwise use the default compare
							//
							else if ( column.SortComparer != null )
								compareResult = column.SortComparer.Compare( rowX.Cells[column], rowY.Cells[column] );
							else
								compareResult = RowsSortComparer.DefaultCompare( rowX.Value, rowY.Value, column );

							// if we have a result then stop
							//
							if ( compareResult != 0 )
							{
								// descending indicates the default container comparer must be reversed
								//
								if ( column.SortIndicator == SortIndicator.Descending )
									compareResult *= -1;

								return compareResult;
							}
						}
					}
				}

				if ( compareResult == 0 )
				{
					// if we didn't find a column routine to handle the data then 
					// sort the rows by their list index
					//
					compareResult =  rowX.ListIndex >= rowY.ListIndex ? 1 : -1;
				}
				
				return compareResult;
			}

			// need the row to be of type UltraGridGroupByRow
			int IComparer<UltraGridGroupByRow>.Compare( UltraGridGroupByRow rowX, UltraGridGroupByRow rowY )
			{
				return this.CompareHelper( rowX, rowY );
			}

			#endregion Compare ( IComparable implementation )
		}
		// This RowsSparseArray derives from SparseArray and overrides the GetOwnerData and
		// SetOwnerData methods to store the owner data on the row.
		//

		internal class RowsSparseArray : SparseArray
		{
			#region Member Variables

			private RowsCollection ownerRowsCollection;

			#endregion Member Variables

			#region Constructor

			internal RowsSparseArray( RowsCollection rows )
				: base( true )
			{
				this.ownerRowsCollection = rows;
			}

			#endregion Constructor

			#region Base Overrides

			protected override object GetOwnerData( object item )
			{
				return ((UltraGridRow)item).unsortedRows_SparseArrayOwnerData;
			}

			protected override void SetOwnerData( object item, object ownerData )
			{
				((UltraGridRow)item).unsortedRows_SparseArrayOwnerData = ownerData;
			}

			#endregion Base Overrides

			#region GetItem

			internal UltraGridRow GetItem( int index, bool create )
			{
				bool t;
				return this.GetItem( index, create, false, out t );
			}

			internal UltraGridRow GetItem( int index, bool create, bool calledFromScrollCountManagerSparseArray, 
				out bool newRowCreated )
			{
				newRowCreated = false;

				UltraGridRow retVal = (UltraGridRow)this[ index ];

				if ( null == retVal && create )
				{
					retVal = this.ownerRowsCollection.AllocateNewRow( index );
					newRowCreated = true;

					this[ index ] = retVal;

					// When called from the scroll count manager sparse array, the row is not
					// put into the sorted sparse array and InitializeRow is not fired here.
					// 
					if ( ! calledFromScrollCountManagerSparseArray )
					{
						UltraGridRow prevRow = (UltraGridRow)this.ownerRowsCollection.SparseArray[ index ];
						this.ownerRowsCollection.SparseArray[ index ] = retVal;

						retVal.FireInitializeRow( );
					}
				}

				return retVal;
			}
			#endregion GetItem

			#region ToArray

			// Returns the rows in this sparse array, allocating the missing row objects
			// when create is true.
			//
			internal UltraGridRow[] ToArray( bool create, bool syncWithSortedSparseArray )
			{
				return this.ToArray( create, syncWithSortedSparseArray, false );
			}

			internal UltraGridRow[] ToArray( bool create, bool syncWithSortedSparseArray,
				bool dontFireInitializeRowOnNewRows )
			{
				// get the objects from the base
				//
				UltraGridRow[] rows = (UltraGridRow[])this.ToArray( typeof( UltraGridRow ) );

				// if create is true then parse the array that is filled
				//
				if ( create )
				{
					for ( int i = 0; i < rows.Length; i++ )
					{
						// if the object is null then allocate it
						//
						if ( null == rows[i] )
						{
							if ( syncWithSortedSparseArray )
							{
								bool t;
								rows[i] = this.GetItem( i, create, false, out t );
							}
							else
							{
								UltraGridRow newlyCreatedRow = this.ownerRowsCollection.AllocateNewRow(i);
								rows[i] = newlyCreatedRow;
								this[i] = newlyCreatedRow;

								// don't fire InitializeRow events if so requested
								// 
								if ( ! dontFireInitializeRowOnNewRows )
									newlyCreatedRow.FireInitializeRow();
							}
						}
					}
				}

				// return the results
				//
				return rows;
			}
			#endregion ToArray
		}

		// track the event arg info for the last change event processed
		//
		private class LastListChangedEventInfo 
		{
			internal LastListChangedEventInfo( ListChangedEventArgs info )
			{
				this.newIndex = info.NewIndex;
			}

			internal int newIndex = -1;
			internal bool fireInitializeRowInItemMoved = false;
		}

		internal class MeetsCriteriaGridRowType : IMeetsCriteria
		{
			// Is a bit mask of GridRowType.
			private GridRowType rowTypes;
			private UltraGridBand bandToMatch;

			internal MeetsCriteriaGridRowType( GridRowType rowTypes, UltraGridBand bandToMatch )
			{
				this.rowTypes = rowTypes;
				this.bandToMatch = bandToMatch;
			}

			private bool DoesRowMatchRowType( UltraGridRow row )
			{
				if ( 0 != ( (int)GridRowType.DataRow & (int)this.rowTypes ) && row.IsDataRow )
					return true;

				if ( 0 != ( (int)GridRowType.GroupByRow & (int)this.rowTypes ) && row.IsGroupByRow )
					return true;

				return false;
			}

			#region IMeetsCriteria Members

			public bool MeetsCriteria( object item )
			{
				UltraGridRow row = (UltraGridRow)item;

				if ( null != this.bandToMatch && this.bandToMatch != row.BandInternal )
					return false;

				return this.DoesRowMatchRowType( row );
			}

			#endregion
		}

		#region ShouldByPassCalcManagerNotifications

		private bool ShouldByPassCalcManagerNotifications( )
		{
			if ( null == this.CalcManger )
				return true;

			if ( this.Layout.CalcManagerNotificationsSuspended )
				return true;

			// While the top-level rows collection is syncing with the data source or
			// initializing its group-by rows, don't notify the calc manager.
			//
			if ( this.TopLevelRowsCollection.inInitGroupByRows || this.TopLevelRowsCollection.inSyncRows )
				return true;

			return false;
		}

		#endregion // ShouldByPassCalcManagerNotifications
	}
	#endregion RowsCollection Class

	#region RowEnumerator Class
	/// <summary>
	/// An enumeration of <see cref="UltraGridRow"/>s contained with a <see cref="RowsCollection"/> collection.
	/// </summary>
	/// <remarks>
	/// <para class="body"><see cref="RowEnumerator"/>s are used to navigate through the rows contained within a 
	/// <see cref="RowsCollection"/>.  Unlike simple arrays, the number of rows contained within a collection can change dynamically, so the <see cref="RowEnumerator"/> does not have a reference to a particular element of the collection.  Instead, the <see cref="RowEnumerator"/> is initialized to
	/// refer to a location before the first element of the collection; the index of the <see cref="RowEnumerator"/> is required to be relative to its position within the collection.
	/// Its property Current is undefined until MoveNext is called to advance the <see cref="RowEnumerator"/> to the first <see cref="UltraGridRow"/> item in the collection.</para>
	/// </remarks>
	/// <seealso cref="RowsCollection"/>
	/// <seealso cref="SelectedRowsCollection"/>
	/// <seealso cref="UltraGridBand.Rows"/>
	/// <seealso cref="UltraGrid.Rows"/>
	/// <seealso cref="UltraGrid.Selected"/>
	/// <seealso cref="RowsCollection.GetEnumerator"/>
	/// <seealso cref="SelectedRowsCollection.GetEnumerator"/>
	public class RowEnumerator : System.Collections.IEnumerator
	{
        System.Collections.IEnumerator enumerator;

		/// <summary>
		/// Initializes a new <see cref="RowEnumerator"/> instance which can be used to iterate
		/// over the <see cref="UltraGridRow"/> objects in the <see cref="RowsCollection"/>.
		/// </summary>
		/// <param name="rows">The collection to iterate</param>
		public RowEnumerator( RowsCollection rows ) 
		{
			this.enumerator = rows.SparseArray.GetEnumerator(rows.SparseArray);
		}

		/// <summary>
		/// Initializes a new <see cref="RowEnumerator"/> instance which can be used to iterate
		/// over the <see cref="UltraGridRow"/> objects in the <see cref="SelectedRowsCollection"/>.
		/// </summary>
		/// <param name="rows">The collection to iterate</param>
		public RowEnumerator( SelectedRowsCollection rows ) 
		{
			this.enumerator = ((System.Collections.IEnumerable)rows).GetEnumerator();
		}


		/// <summary>
		/// Sets the enumerator to its initial position, which is before the first element in the collection.
		/// </summary>
		public void Reset()
		{
			this.enumerator.Reset();
		}

		object System.Collections.IEnumerator.Current 
		{
			get 
			{
				return this.enumerator.Current;
			}
		}

		/// <summary>
		/// Gets the current element in the collection.
		/// </summary>
		public UltraGridRow Current 
		{
			get 
			{
				return (UltraGridRow)this.enumerator.Current;
			}
		}
		
		/// <summary>
		/// Advances the enumerator to the next element of the collection.
		/// </summary>
		/// <returns>True if the enumerator was successfully advanced to the next element; false if the enumerator has passed the end of the collection.</returns>
		/// <remarks>
		/// <para class="body">After an enumerator is created or after the Reset method is called, MoveNext must be called to advance the enumerator to the first element of the collection before reading the value of I.  If the last call to MoveNext returned false, calling I again will throw an <see cref="System.InvalidOperationException"/> which signifies that the enumerator has been positioned after the last element of the collection.</para>
		/// </remarks>
		/// <exception cref="System.InvalidOperationException">The rows have been sorted since the enumerator or the collection was created. 
		/// For example:
		/// <code>
		///	// Assume that columns[1] contains the information that you want to sort on.
		///	//
		///	RowsCollection rows = ugMessaging.DisplayLayout.Bands[0].Rows;
		///	RowEnumerator yourEnumerator = rows.GetEnumerator();
		/// 
		///	while ( yourEnumerator.MoveNext() )
		///	{
		///		<b>ugMessaging.DisplayLayout.Bands[0].SortedColumns.Add(ugMessaging.DisplayLayout.Bands[0].Columns[1], false);</b>
		///		MessageBox.Show( yourEnumerator.Current.ToString() );
		///	}
		/// </code>
		///</exception>
		public bool MoveNext() 
		{
			return this.enumerator.MoveNext();
		}
	}
	#endregion RowEnumerator Class

	#region RowScrollbarUIElement Class
	/// <summary>
	/// Represents the <see cref="Infragistics.Win.UltraWinGrid.UltraGrid"/>'s scroll bars.
	/// </summary>
	/// <seealso cref="UltraGrid"/>
	/// <seealso cref="UIElement"/>
	public class RowScrollbarUIElement : Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement
	{
		#region Private vars

		private RowScrollRegion rowScrollRegion;

		#endregion Private vars

		#region Constructor

		internal RowScrollbarUIElement( Infragistics.Win.UIElement parent, Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollInfo ) : base( parent, scrollInfo )
		{
		}

		#endregion Constructor

		#region Initialize

		internal void initialize( RowScrollRegion rowScrollRegion, Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollInfo )
		{
			this.rowScrollRegion = rowScrollRegion;
			this.PrimaryContext  = rowScrollRegion;

			// reset the row ScrollButtonData state flags on InitializeLayout
			//
			this.Reset( scrollInfo );
		}
		#endregion Initialize

		#region RowScrollRegion

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UltraWinGrid.RowScrollRegion"/> associated with this UIElement.
		/// </summary>
		public RowScrollRegion RowScrollRegion { get { return this.rowScrollRegion; } }

		#endregion RowScrollRegion
	}
	#endregion RowScrollbarUIElement Class
}
