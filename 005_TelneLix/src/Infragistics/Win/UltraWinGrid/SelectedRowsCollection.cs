using System; 
using System.Collections;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A collection of selected rows.
	/// </summary>
	// Using sparse collection to speed up operations and memory usage.
	//
	public class SelectedRowsCollection : SparseCollectionBase
	{
		// the Selected object which owns this collection
		//
		private Selected selected;

		/// <summary>
		/// Constructor.
		/// </summary>
		public SelectedRowsCollection()
		{
		}

		/// <summary>
		/// Returns false only for the grid's own selected rows collection.
		/// </summary>
		public override bool IsReadOnly
		{
			get 
			{ 
				// if the Selected object belongs to a grid and this is the grid's
				// own selected rows collection, then it can be modified through
				// the grid's API to select and deselect things
				//
				if (this.Grid != null && this.Selected == this.Grid.Selected)
					return this != this.Grid.Selected.Rows;

				return true;
			}
		}

		internal int InternalAdd( UltraGridRow selectedRow )
		{
			return this.InternalAdd( selectedRow, true );
		}

		internal int InternalAdd( UltraGridRow selectedRow, bool validateAlreadyExists )
		{
			if ( validateAlreadyExists )
			{
				// First verify that this already isn't in the collection. If it
				// already is then just return the existing index...
				int index = this.IndexOf(selectedRow);

				if ( index >= 0 )
					return index;
			}
			
			return base.InternalAdd( selectedRow );
		}

		internal void RemoveAt( int index )
		{
			base.InternalRemove( index );
			return;
		}

		internal void Remove( UltraGridRow selectedRow )
		{
			base.InternalRemove( selectedRow );
			return;
		}

		internal void InternalInsert( int index, UltraGridRow selectedRow )
		{
			if ( this.Contains(selectedRow) ) return;
			
			base.InternalInsert( index, selectedRow );

			return;
		}

		internal void InternalClear( )
		{
			base.InternalClear( );
			return;
		}

		/// <summary>
		/// Gets an enumerator for the collection.
		/// </summary>
		public RowEnumerator GetEnumerator( )
		{
			return new RowEnumerator( this );
		}

		/// <summary>
		/// Gets the row by its index in the collection.
		/// </summary>
		public UltraGridRow this[ int index ]
		{
			get
			{
				if ( null != this.selected )
					this.selected.VerifyRowsNotDirty( );

                return (UltraGridRow)this.GetItem(index);
			}
		}

		internal void InternalSetList( SelectedRowsCollection rows )
		{
			this.InternalClear( );
			base.InternalAddRange( rows );
			return;
		}

		/// <summary>
		/// Returns or set all the elements in the collection.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override object[] All
		{
			get
			{
				return base.All;
			}
			set
			{
				if ( this.IsReadOnly )
					throw new NotSupportedException( );
				
				this.Clear( );

				if ( value.Length <= 0 )
					return;

				UltraGridRow[] rows = new UltraGridRow[ value.Length ];

				for ( int i = 0; i < value.Length; i ++ )
					rows[i] = (UltraGridRow)value[i];

				this.AddRange( rows );
			}
		}

		internal void Initialize( Selected selected )
		{
			this.selected = selected;
		}

		internal Selected Selected
		{
			get
			{
				return this.selected;
			}
		}

		internal UltraGrid Grid
		{
			get
			{
				if ( this.selected == null )
					return null;

				return this.selected.Grid;			
			}
		}

		/// <summary>
		/// Clears the selection.
		/// </summary>
		public void Clear( )
		{
			UltraGrid grid = this.Grid;

			// if the Selected object doesn't have an associated grid, or if it is not the
			// grid's selected collection then the collection can't be cleared; otherwise
			// we have to go through the grid's APIs to force it to fire events and
			// refresh itself
			//
			if ( this.IsReadOnly == false )
				grid.ClearSelectedRows( );
			else
				throw new NotSupportedException( SR.GetString("LER_NotSupportedException_346") );
		}

		/// <summary>
		/// Selects a group of rows at once. 
		/// </summary>
		/// <param name="rows">The array of rows to select. Cannot be null.</param>
		public void AddRange( UltraGridRow[] rows )
		{
			this.AddRange( rows, true, true );
		}

		/// <summary>
		/// Selects a group of rows at once. 
		/// </summary>
		/// <param name="rows">The array of rows to select. Cannot be null.
		/// Depending on the <c>ensureRowsOrdered</c>
		/// parameter, it may be sorted to guarantee correct ordering.</param>
		/// <param name="ensureRowsOrdered">Specifies whether array needs to be checked
		/// for correct ordering. If <c>true</c> it will guarantee
		/// that elements are added correctly while potentially diminishing performance. 
		/// If the collection being modified is not empty (see <see cref="SelectedRowsCollection.Count"/>), 
		/// <c>ensureRowsOrdered</c> parameter is ignored (assumed <c>true</c>).</param>
		/// <param name="fireSlectionChangeEvent">Specifies whether <see cref="UltraGrid.AfterSelectChange"></see> event
		/// is fired when the collection is modified.</param>
		public void AddRange( UltraGridRow[] rows, bool ensureRowsOrdered, bool fireSlectionChangeEvent)
		{
			if ( rows.Length <= 0 )
				return;

			int i;

			UltraGrid grid = this.Grid;
			UltraGridBand newBand = rows[ 0 ].Band;

			// Make sure the rows are all in the same band. 
			//
			for ( i = 1; i < rows.Length; i ++ )
			{
				if ( rows[ i ].BandInternal != newBand )
					throw new ArgumentException( SR.GetString("LER_ArgumentException_8"), "rows" );
			}

			// Make sure this band is in fact part of the grid.
			//
			if ( newBand == null || newBand.Layout != grid.DisplayLayout )
				throw new ArgumentException( SR.GetString("LER_ArgumentException_9"), "rows" );

			// Check the proposed row's band's select type.  
			//
			// Get the select type of the band the row is in. We can do this using
			// the property and we don't need to use the explicit resolve method,
			// because we know that this band is disassociated from the grid.
			//
			SelectType st = newBand.SelectTypeRowResolved;

			if ( st == SelectType.None )
				throw new InvalidOperationException( SR.GetString("LER_InvalidOperationException7") );

			// If the select type for this band is either single or single auto drag, 
			// we can only have one row selected, so if the row isn't already selected 
			// and the select collection isn't already empty we need to throw an 
			// exception
			//
			if ( st == SelectType.Single || st == SelectType.SingleAutoDrag )
			{
				if ( rows.Length + this.Count > 1 )
					throw new InvalidOperationException( SR.GetString("LER_InvalidOperationException8") );
			}
			else if ( st != SelectType.Extended && st != SelectType.ExtendedAutoDrag )
				throw new InvalidOperationException( SR.GetString("LER_InvalidOperationException9") );

			// Clear selected cells if bumped into SelectBehavior property set to
			// OnlyOneAdvanced.
			// 
			if ( grid.ClearSelectedCells( ) )
				return;

			// We need to always ensure that the collection remains sorted,
			// unless user says via the ensureRowsOrdered flag not to. Sorting
			// is faster if the elements are already sorted.
			//
			// ---------------------------------------------------------------------------
			
			// If the current selection is not empty, add the current selection rows to the
			// rows array before sorting it.
			//
			object[] newSelection;

			// If this collection is not empty, the ordering is always ensured.
			//
			bool sortNeeded = ensureRowsOrdered || this.Count != 0;

			// If this collection is empty, we check if the rows are already sorted so
			// that we use the hash based sort only when needed. On large lists it
			// performs very fast, but it is also memory intensive because it involves
			// creating a hashtable out of the list.
			//
			if ( sortNeeded && this.Count == 0 )
			{
				sortNeeded = false;

				for ( i = 1; ! sortNeeded && i < rows.Length; i ++ )
					sortNeeded = Selected.SelectionPositionSortComparer.CompareRow( rows[ i - 1 ], rows[ i ] ) > 0;
			}

			if ( sortNeeded )
			{
				Hashtable hash = null;

				// Copy the rows themselves into the hashtable, because we will be modifying
				// the rows matrix. We definitely don't want to modify the passed in matrix;
				// rather we want to create a new object. Using a hashtable would be the
				// quickest way to remove duplicate entries in the collection.
				//
				hash = new Hashtable();
				object templateVal = new object();
				
				for ( i = 0; i < this.Count; i++ )
					hash[ this[i] ] = templateVal;

				for ( i = 0; i < rows.Length; i ++ )
					hash[ rows[i] ] = templateVal;

				newSelection = new object[ hash.Count ];
				hash.Keys.CopyTo( newSelection, 0 );

				// We no longer need the hashtable, so release it.
				//
				hash = null;

				Infragistics.Win.Utilities.SortMerge( newSelection, new Selected.SelectionPositionSortComparer() );
			}				
			else
			{
				newSelection = rows;
			}

			// ---------------------------------------------------------------------------

			if ( fireSlectionChangeEvent == false )
			{
				this.InternalClear( );
				base.InternalAddRange ( newSelection );

				// Set the row's selected state in case it's different from the grid's
				// selected state
				//
				foreach ( GridItemBase item in this )
					item.InternalSelect( true );
			}
			else
			{
				// Create a new selected object and set it as the grid's override. 
				//
				Selected newOverride = new Selected( );

				newOverride.Rows.InternalAddRange ( newSelection );
				newOverride.Columns.InternalSetList( grid.Selected.Columns );

				grid.SelectNewSelection( typeof( UltraGridRow ), newOverride );
			}
		}

		/// <summary>
		/// Selects a row.
		/// </summary>
		/// <param name="row">The row to add to the selection.</param>
		public void Add( UltraGridRow row )
		{
			this.AddRange( new UltraGridRow[ 1 ] { row } );
		}

		/// <summary>
		/// Copies the collection into an array.
		/// </summary>
		/// <param name="array">The target array.</param>
		/// <param name="index">The starting index at which to copy.</param>
		public void CopyTo( UltraGridRow[] array, int index )
		{
			
			base.CopyTo( array, index );
		}

		/// <summary>
		/// Sorts the collection.
		/// </summary>
		public void Sort( )
		{
			base.Sort( new Selected.SelectionPositionSortComparer() );
		}

		/// <summary>
		/// Returns the number of rows in the collection.
		/// </summary>
		public override int Count 
		{
			get 
			{ 
				int count = base.Count;

				// We keep a dirty list when rows are added/removed that are not visible.
				// Verify them here.
				//
				if ( count > 0 && null != this.selected )
				{
					if ( this.Selected.VerifyRowsNotDirty( ) )
						count = base.Count;
				}

				return count;
			}
		}
	}// End Infragistics.Win.UltraWinGrid.SelectedRowsCollection 
}
