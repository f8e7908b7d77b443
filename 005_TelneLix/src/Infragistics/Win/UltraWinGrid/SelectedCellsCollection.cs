#region Using directives

using System;
using System.ComponentModel;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// This is a read-only collection of UltraGridCell objects. If you wish to modify the selected cells please use the methods available on the SelectedCellsCollection attached to the Selected object.
	/// </summary>
    public class SelectedCellsCollection : SparseCollectionBase
    {
		#region Private members

		private Selected selected = null;

        #endregion // Private members

		#region Constructor

		/// <summary>
		/// Constructor. This method initializes a new instance of the SelectedCellsCollection class.
		/// </summary>
		public SelectedCellsCollection( )
		{
		}

        #endregion Constructor

        #region IsReadOnly

        /// <summary>
		/// This property determines if the collection can be modified. [Read only member.]
		/// </summary>		
		public override bool IsReadOnly
		{
			get
			{
				UltraGrid grid = this.Grid;

				if ( null == grid )
					return true;

				if ( this.Selected != grid.Selected )
					return true;
				
				return this != grid.Selected.Cells;
			}
		}
		#endregion IsReadOnly

        #region InternalAdd
		
		/// <summary>
		/// [Internal] 
		/// </summary>
		/// <param name="selectedCell">[Internal]</param>
		/// <returns>[Internal]</returns>
		internal int InternalAdd( UltraGridCell selectedCell )
		{
			return this.InternalAdd( selectedCell, true );
		}

        // Adds a single object, optionally without checking to see if the collection
        // already contains it, for performace reasons.
        //
        internal int InternalAdd( UltraGridCell selectedCell, bool validateAlreadyExists )
        {
            if ( validateAlreadyExists )
            {
                int index = this.IndexOf( selectedCell );
                if ( index >= 0 )
                    return index;
            }

            return base.InternalAdd( selectedCell );
        }
		#endregion // InternalAdd

		#region InternalAdd

		/// <summary>
		/// [deprecated]
		/// </summary>
		internal int InternalAdd( object[] selectedCells )
		{
            int retVal=0; 

			for ( int i = 0; i < selectedCells.Length; i++ )
			{
				if ( selectedCells[ i ] is UltraGridCell ) 
                    retVal = base.InternalAdd( selectedCells[i] as UltraGridCell );
			}

            return retVal;
		}

		#endregion // InternalAdd

		#region InternalClear

		/// <summary>
		/// [Internal] 
		/// </summary>
		internal void InternalClear( )
		{
            base.InternalClear( );
		}

		#endregion // InternalClear
        
		#region Remove

		internal void Remove( UltraGridCell selectedCell )
		{
            base.InternalRemove( selectedCell );
		}

		#endregion // Remove

		#region GetEnumerator

		/// <summary>
		/// Returns a strongly-typed enumerator.
		/// </summary>
		/// <returns>A strongly-typed enumerator.</returns>
		public CellEnumerator GetEnumerator( )
		{
			return new CellEnumerator( this );
		} 
		
		#endregion // GetEnumerator

		#region this[int index]

		/// <summary>
		/// The Item property is the indexer for the SelectedCollectionBase class. The index of the desired row must be supplied. If SparseArray is false this index corresponds directly to the index at which the desired row resides within the collection and can range from 0 to (collection.count - 1). If SparseArray is true then the index can range from the RowScrollRegions First visible row to the last visible row and will not correspond to the index at which the desired row resides within the collection. This property is read only.
		/// </summary>
		public UltraGridCell this[ int index ]
		{
			get 
			{ 
				if ( this.selected != null )
				{
					this.selected.VerifyRowsNotDirty( );
				}
					
				return (UltraGridCell)base.GetItem(index); 
			}
		}

		#endregion // this[int index]
		
		#region Count

		/// <summary>
		/// Returns or sets the number of items in the collection.
		/// </summary>	
		public override int Count
		{
			get
			{
				int retVal = base.Count;

				if ( retVal > 0 && null != this.selected
					&& this.selected.VerifyRowsNotDirty( ) )
				{
					retVal = base.Count;
				}

				return retVal;
			}
		}

		#endregion // Count

        #region InternalSetList

        internal	void	InternalSetList( SelectedCellsCollection cells )
        {
            this.InternalClear( );
            base.InternalAddRange( cells );
        }

        #endregion // InternalSetList

		#region All

		/// <summary>
		/// [Read/Write member.] This property can be used to swap the contents of the collection. This property will throw an exception if the collection is read only.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override object[] All
		{
			get
			{
                return base.All;
			}
			set
			{
				if ( this.IsReadOnly )
					throw new System.NotSupportedException( );

				this.Clear( );

				if ( value.Length > 0 )
				{
					UltraGridCell[] cellsArray = new UltraGridCell[value.Length];
					for( int i = 0; i < value.Length; i++ )
					{
						cellsArray[i] = (UltraGridCell)value[i];
					}

					this.AddRange( cellsArray );
				}
			}
		}
		#endregion // All

		#region Initialize

		/// <summary>
		/// [Internal] 
		/// </summary>
		/// <param name="selected">[Internal]</param>
		internal void Initialize( Selected selected )
		{
			this.selected = selected;
		}

		#endregion // Initialize

		#region Selected

		/// <summary>
		/// [Internal] The Selected object that created this collection.
		/// </summary>
		internal Selected Selected 
		{
			get
			{
				return this.selected;
			}
		}

		#endregion // Selected

		#region Grid

		/// <summary>
		/// [Internal] The Grid that is the underlying component for this collection.
		/// </summary>
		internal UltraGrid Grid 
		{
			get
			{
				if ( this.selected == null )

					return null;
				
				return this.selected.Grid;
			}
		}

		#endregion // Grid

		#region Clear

		/// <summary>
		/// This method will remove all cells from the selected collection.
		/// </summary>
		public void Clear ( )
		{
			UltraGrid grid = this.Grid;

			if ( this.IsReadOnly )
				throw new NotSupportedException( SR.GetString("LER_NotSupportedException_346") );

			grid.ClearSelectedCells();
		}

		#endregion // Clear

		#region AddRange

		/// <summary>
		/// This method will add an array of new UltraGridCell objects to the selected collection. All cells must belong to the same band. You must enable cell selection for at least one band using the SelectType property or this method will throw an exception. If SelectType is single, only one cell can be added (at most) and if there are already any selected cells this method will remove them before adding the new cell. If SelectType is extended then multiple cells can be added to the selected collection.
		/// </summary>
		/// <param name="cells">Array of UltraGridCell objects to be added to the selected collection.</param>
		public void AddRange( UltraGridCell[] cells )
		{
			// if no cells/rows are added, then no need to go on
			if ( cells.Length <= 0 )
				return;

			UltraGrid grid = this.Grid;

			// all the cells must be from the same band
			//
			UltraGridBand band2Check = cells[ 0 ].Band;
			int i;

			for ( i = 1; i < cells.Length; i++ )
			{
				if ( cells[ i ].Band != band2Check )
					throw new ArgumentException( SR.GetString("LER_ArgumentException_4"),"cells");
			}

			// the cells must belong to a band that belongs to the grid's DisplayLayout
			//
            if ( band2Check == null || band2Check.Layout != grid.DisplayLayout )
				throw new ArgumentException( SR.GetString("LER_ArguementException_5"),"cells");
			
			// check to see if the band allows selection of at least cells
			//
			SelectType selTypeCell = band2Check.SelectTypeCellResolved;

			if ( SelectType.None == selTypeCell )
				throw new InvalidOperationException( SR.GetString("LER_InvalidOperationException1") );

			// check to see if the select type allows multiple rows to be selected
			//
			if ( SelectType.Single == selTypeCell ||
                 SelectType.SingleAutoDrag == selTypeCell )
			{
				if ( cells.Length > 1 )
					throw new InvalidOperationException( SR.GetString("LER_InvalidOperationException2") );
			}
            else if ( SelectType.Extended != selTypeCell && 
                      SelectType.ExtendedAutoDrag != selTypeCell )
            {
                // we only know how to handle 4 select types - the above 2 and extended and autodrag
				throw new InvalidOperationException( SR.GetString("LER_InvalidOperationException3") );
            }

			if ( grid.ClearSelectedRows() )
				return;

			// Add the newly added cells to the existing collection.
			// 
			System.Collections.Hashtable hash = new System.Collections.Hashtable( );
			object dummyValue = new object( );

			if ( SelectType.Extended == selTypeCell || SelectType.ExtendedAutoDrag == selTypeCell )
			{
				for ( i = 0; i < this.Count; i++ )
					hash[ this[i] ] = dummyValue;
			}

			for ( i = 0; i < cells.Length; i++ )
				hash[ cells[i] ] = dummyValue;

			object[] cellsArr = new object[ hash.Count ];
			hash.Keys.CopyTo( cellsArr, 0 );
			hash = null;

			// Sort the cells.
			//
			Infragistics.Win.Utilities.SortMerge( cellsArr, new Selected.SelectionPositionSortComparer( ) );

			// create a new Selected object, add the relevant selected columns,rows and cells to it
			// and currently we are not supporting the combination to row and cell selections, so
			// ignore that stuff
			//
			Selected newSel = new Selected( );

			newSel.Cells.InternalAddRange( cellsArr );
			newSel.Columns.InternalSetList( grid.Selected.Columns );

			grid.SelectNewSelection( typeof( UltraGridCell ), 
                                     newSel );
		}

		#endregion // AddRange

		#region Add

		/// <summary>
		/// This method will add a new UltraGridCell object to the selected collection. If SelectType is single any existing selected cells will be removed before adding the new cell. If SelectType is extended the new cell will be added to the existing selected collection.
		/// </summary>
		/// <param name="cell">UltraGridCell to be added to the selected collection.</param>
		public void Add( UltraGridCell cell )
		{

			this.AddRange( new UltraGridCell[] { cell } );
		}

		#endregion // Add

		#region CopyTo

        /// <summary>
        /// Copies the elements of the collection to the specified array.
        /// </summary>
        /// <param name="array">Array to receive the contents</param>
        /// <param name="index">Index of the first element to be copied.</param>
		public new void CopyTo( UltraGridCell[] array, int index )
		{
			base.CopyTo( array, index );
		}

		#endregion // CopyTo

		#region Sort

		/// <summary>
		/// Sorts the selected cells collection based on the cells order in the rows and rows order in the grid.
		/// </summary>
		public void Sort( )
		{
			base.Sort( new Selected.SelectionPositionSortComparer( ) );
		}

		#endregion // Sort
    }
}
