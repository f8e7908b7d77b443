#region Using directives

using System;
using System.ComponentModel;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// This is a read-only collection of ColumnHeader objects. If you wish to modify the selected columns please use the methods available on the HeadersCollection attached to the Selected object.
	/// </summary>
    public class SelectedColsCollection : SubObjectsCollectionBase
    {
		#region Private members

		private Selected selected = null;
		private System.Collections.ArrayList list = null;

        #endregion // Private members

        #region Constructor

        /// <summary>
		/// Constructor. This method initializes a new instance of the SelectedColsCollection class.
		/// </summary>
		public SelectedColsCollection( )
		{
		}

		#endregion // Constructor

		#region InitialCapacity

		/// <summary>
		/// Gets the capacity initial setting for the underlying ArrayList
		/// </summary>	
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected override int InitialCapacity
		{
			get { return 20; }
		}

		#endregion // InitialCapacity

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
				
				return this != grid.Selected.Columns;
			}
		}

		#endregion IsReadOnly

		#region InternalAdd

		/// <summary>
		/// [Internal] 
		/// </summary>
		/// <param name="selectedCol">[Internal]</param>
		/// <returns>[Internal]</returns>
		internal int InternalAdd( ColumnHeader selectedCol )
		{
			// We cannot have the same column be in the selected columns collection 
			// more than once. So treat it as a set.
			// 
			if ( this.Contains( selectedCol ) )
				return this.IndexOf( selectedCol );

			return base.InternalAdd( selectedCol );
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

		internal void Remove( ColumnHeader selectedCol )
		{
            base.InternalRemove ( selectedCol );
		}

		#endregion // Remove

		#region GetEnumerator

		/// <summary>
		/// Returns a strongly-typed enumerator.
		/// </summary>
		/// <returns>A strongly-typed enumerator.</returns>
		public ColumnHeaderEnumerator GetEnumerator( )
		{
			return new ColumnHeaderEnumerator( this );
		} 
		
		#endregion // GetEnumerator

		#region this[int index]

		/// <summary>
		/// The Item property is the indexer for the SelectedColsCollection class. This property is read only.
		/// </summary>
		public ColumnHeader this[ int index ]
		{
			get 
			{ 
				return (ColumnHeader)this.GetItem( index ); 
			}
		}

		#endregion // this[int index]

		#region List

		/// <summary>
		/// Gets the list where this collection stores its items. [Read only.]
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected override System.Collections.ArrayList List 
		{
			get
			{
				if ( null == this.list )
				
					this.list = new System.Collections.ArrayList( this.InitialCapacity );
                
				return this.list;
			}
		}

		#endregion // List

		#region InternalSetList

		internal	void	InternalSetList( SelectedColsCollection selectedCols )
		{
			this.list = selectedCols.list;
		}

		#endregion // InternalSetList

		#region HasSameList

		internal bool HasSameList( SelectedColsCollection selectedCols )
		{
			return this.list == selectedCols.list;
		}
		#endregion HasSameList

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
				object[] allItems = this.CreateArray();
				if (this.Count > 0)
					this.List.CopyTo(allItems, 0);
                return allItems;
			}
			set
			{
				if ( this.IsReadOnly )
					throw new System.NotSupportedException( );

                this.Clear();
                if (value.Length > 0)
                {
                    ColumnHeader[] colsArray = new ColumnHeader[value.Length];
                    for (int i = 0; i < value.Length; i ++)
                    {
                        colsArray[i] = (ColumnHeader)value[i];
                    }
                    this.AddRange(colsArray);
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
		#endregion Initialize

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

		#endregion Selected

        #region Grid

		/// <summary>
		/// [Internal] The Grid that is the underlying component for this collection.
		/// </summary>
		internal UltraGrid Grid 
		{
			get
			{
				if ( null == this.selected )

					return null;
                
                return this.selected.Grid;
			}
		}

		#endregion // Grid

		#region Clear

		/// <summary>
		/// This method will remove all columns from the selected collection.
		/// </summary>
		public void Clear ( )
		{
			UltraGrid grid = this.Grid;

			if ( this.IsReadOnly )
				throw new NotSupportedException( SR.GetString("LER_NotSupportedException_346") );

			grid.ClearSelectedColumns();
		}

		#endregion // Clear

		#region AddRange

		/// <summary>
		/// This method will add an array of new ColumnHeader objects to the selected collection. All columns must belong to the same band. You must enable column selection for at least one band using the SelectType property or this method will throw an exception. If SelectType is single, only one column can be added (at most) and if there are already any selected columns this method will remove them before adding the new column. If SelectType is extended then multiple columns can be added to the selected collection.
		/// </summary>
		/// <param name="columnHeaders">Array of ColumnHeader objects to be added to the selected collection. All columns must belong to the same band.</param>
		public void AddRange( ColumnHeader[] columnHeaders )
		{
			// if no columns are added, then no need to go on
			if ( columnHeaders.Length <= 0 )
				return;
				
			UltraGrid grid = this.Grid;

			// all the columns must be from the same band
			//
			UltraGridBand band2Check = columnHeaders[ 0 ].Band;
			int i;

			for ( i = 1; i < columnHeaders.Length; i++ )
			{
				if ( columnHeaders[ i ].Band != band2Check )
					throw new ArgumentException( SR.GetString("LER_ArgumentException_6"),"columnHeaders");
			}

			// the columns must belong to a band that belongs to the grid's DisplayLayout
			//
            if ( band2Check == null || band2Check.Layout != grid.DisplayLayout )
				throw new ArgumentException( SR.GetString("LER_ArgumentException_7"),"columnHeaders");
			
			// check to see if the band allows selection of at least columns
			//
			SelectType selTypeCol = band2Check.SelectTypeColResolved;

			if ( SelectType.None == selTypeCol )
				throw new InvalidOperationException( SR.GetString("LER_InvalidOperationException4") );

			// check to see if the select type allows multiple columns to be selected
			//
			if ( SelectType.Single == selTypeCol ||
                 SelectType.SingleAutoDrag == selTypeCol )
			{
				if ( columnHeaders.Length > 1 )
					throw new InvalidOperationException( SR.GetString("LER_InvalidOperationException5") );
			}
			else if ( SelectType.Extended != selTypeCol && SelectType.ExtendedAutoDrag != selTypeCol )
			{
				throw new InvalidOperationException( "LER_InvalidOperationException6" );
			}

			// create a new Selected object, add the relevant selected columns,rows and cells to it
			//
			Selected newSel = new Selected( );

			// add the existing columns first, then the new ones
			//
			if ( SelectType.Extended == selTypeCol || SelectType.ExtendedAutoDrag == selTypeCol )
			{
				for( i = 0; i < this.Count; i++ )
					newSel.Columns.List.Add( this[i] );
			}
            
			for( i = 0; i < columnHeaders.Length; i++ )
				newSel.Columns.List.Add( columnHeaders[i] );

			newSel.Columns.List.Sort( new Selected.SelectionPositionSortComparer( ) );
			Selected.RemoveDuplicateObjects( newSel.Columns.List );

			newSel.Rows.InternalSetList( grid.Selected.Rows );
			newSel.Cells.InternalSetList( grid.Selected.Cells );

			grid.SelectNewSelection( typeof( ColumnHeader ), 
                                     newSel );
		}

		#endregion // AddRange

		#region Add

		/// <summary>
		/// This method will add a new ColumnHeader object to the selected collection. If SelectType is single any existing selected columns will be removed before adding the new column. If SelectType is extended the new column will be added to the existing selected collection.
		/// </summary>
		/// <param name="columnHeader">ColumnHeader to be added to the selected collection.</param>
		public void Add( ColumnHeader columnHeader )
		{
			this.AddRange( new ColumnHeader[] { columnHeader } );
		}

		#endregion // Add

		#region CopyTo

        /// <summary>
        /// Copies the elements of the collection to the specified array.
        /// </summary>
        /// <param name="array">Array to receive the contents</param>
        /// <param name="index">Index of the first element to be copied.</param>
		public new void CopyTo( ColumnHeader[] array, int index )
		{
			base.CopyTo( array, index );
		}

		#endregion // CopyTo

		#region Sort

		/// <summary>
		/// Sorts the selected columns based on their visible positions.
		/// </summary>
		public void Sort( )
		{
			object[] columnsArr = this.All;

			Array.Sort( columnsArr, new Selected.SelectionPositionSortComparer( ) );

			this.InternalClear( );
			foreach ( SubObjectBase item in columnsArr )
				base.InternalAdd( item );
		}

		#endregion // Sort
	}
}
