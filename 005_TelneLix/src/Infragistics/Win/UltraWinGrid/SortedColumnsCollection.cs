namespace Infragistics.Win.UltraWinGrid
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;

    [Serializable]
    public class SortedColumnsCollection : KeyedSubObjectsCollectionBase, ISerializable
    {
        private UltraGridBand band;
        private bool firingBeforeSortChange;
        private bool isClone;
        private int sortVersion;
        private SerializedColumnID[] serializedColumnIDs;
        internal bool inProcessingNewSortedColumns;
        private int initialCapacity = 5;

        public SortedColumnsCollection(UltraGridBand band)
        {
            this.band = band;
        }

        public UltraGridBand Band
        {
            get
            {
                return band;
            }
        }

        internal UltraGridLayout Layout
        {
            get
            {
                return band.Layout;
            }
        }

        internal void VerifyColumns()
        {
            for (int i = 0; i < Count; i++)
            {
                if (band.Columns.IndexOf(this[i]) < 0)
                {
                    RemoveAt(i);
                    i--;
                }
            }
        }

        internal int SortVersion
        {
            get
            {
                return this.sortVersion;
            }
        }

        internal bool HasSerializedColumnIDs
        {
            get
            {
                return this.serializedColumnIDs != null && this.serializedColumnIDs.Length > 0;
            }
        }

        protected override int InitialCapacity
        {
            get
            {
                return initialCapacity;
            }
        }

        public UltraGridColumn this[int index]
        {
            get
            {
                return (UltraGridColumn)GetItem(index);
            }
        }

        public UltraGridColumn this[string key]
        {
            get
            {
                return (UltraGridColumn)GetItem(key);
            }
        }

        /// <summary>
        /// Adds a column to this collection. The item is added at the end of the list.
        /// </summary>
        /// <param name="column">The column to add</param>
        /// <returns>Index at which item was added</returns>
        internal int AddSortedColHelper(UltraGridColumn column)
        {
            column.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            return this.InternalAdd(column);
        }


        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.SerializeTag(info);

            if (this.HasSerializedColumnIDs
                // if something hasn't been converted yet, make sure we get it next time
                && this.Count == 0)
            {
                int count = 0;
                for (int i = 0; i < this.serializedColumnIDs.Length; i++)
                {
                    SerializedColumnID column = this.serializedColumnIDs[i];

                    if (column != null)
                        count++;
                }

                Utils.SerializeProperty(info, "Count", count);

                for (int i = 0; i < this.serializedColumnIDs.Length; i++)
                {
                    SerializedColumnID column = this.serializedColumnIDs[i];

                    if (column != null)
                        Utils.SerializeProperty(info, i.ToString(), column);
                }
                return;
            }

            Utils.SerializeProperty(info, "Count", this.Count);

            for (int i = 0; i < this.Count; i++)
            {
                // Save the bands column indexes instead of the collections column indexes. Save off
                // info to indicate whether or not column is bound.  When we deserialize we can
                // lookup the column based on these pieces of info and the bands column indexes.
                int index = this[i].Index;

                if (!this[i].IsBound)
                    index -= Band.Columns.BoundColumnsCount;

                {
                    SerializedColumnID column = new SerializedColumnID(index,
                        this[i].IsBound,
                        this[i].SortIndicator,
                        this[i].IsGroupByColumn,
                        this[i].Key);

                    Utils.SerializeProperty(info, i.ToString(), column);
                }

            }
        }



        /// <summary>
        /// Deserialization Constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected SortedColumnsCollection(SerializationInfo info, StreamingContext context)
        {
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;

                if (entry.ObjectType == typeof(SerializedColumnID))
                {
                    int i = Int32.Parse(entry.Name);

                    SerializedColumnID column = (SerializedColumnID)Utils.DeserializeProperty(entry, typeof(SerializedColumnID), null);

                    if (column != null && i >= 0 && i < this.serializedColumnIDs.Length)
                        this.serializedColumnIDs[i] = column;
                }
                else switch(entry.Name)
                {
                    case "Count":
                        int serItemCount = (int)Utils.DeserializeProperty(entry, typeof(int), 0);
                        this.initialCapacity = Math.Max(this.initialCapacity, serItemCount);
                        this.serializedColumnIDs = new SerializedColumnID[serItemCount];
                        break;

                    case "Tag":
                        this.DeserializeTag(entry);
                        break;
                }
            }
        }


        /// <summary>
        /// Removes a column from this collection.
        /// </summary>
		/// <param name="column">The column to remove</param>
		/// <remarks>
		/// <para class="body">An <see cref="UltraGridColumn"/> object that specifies the column to remove from the <b>SortedColumnsCollection</b>.</para>
		/// </remarks>
        public void Remove(UltraGridColumn column)
        {
            if (isClone)
            {
                this.InternalRemove(column);
                return;
            }

            this.SetSortedColumn(column, SortIndicator.None, column.IsGroupByColumn, false, true );
        }

        public bool IsFixedSize
        {
            get
            {
                return false;
            }
        }

        public void Insert(int insertIndex, UltraGridColumn column, bool groupBy)
        {
            if (insertIndex > this.LastGroupByColIndex + 1)
                throw new ArgumentOutOfRangeException(SR.GetString("LER_Exception_334"));

			if ( null != column && SortIndicator.Disabled == column.SortIndicator )
				throw new InvalidOperationException(SR.GetString("LER_Exception_335"));

            if (column == null)
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_268"));

            if (column.Band != this.band)
                throw new ArgumentException(SR.GetString("LE_ArgumentException_262"));			
			
            if (groupBy && DefaultableBoolean.False == column.AllowGroupByResolved)
                throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_263"));

            if (this.firingBeforeSortChange)
                throw new ArgumentException(SR.GetString("LE_ArgumentException_264"));
				
			if (column.SortIndicator == SortIndicator.Disabled)
			{
				return;
			}

            SortIndicator newSortIndicator = SortIndicator.None != column.SortIndicator ? column.SortIndicator : SortIndicator.Ascending;
            
            // we first need to initialize a clone of the current
            // sorted columns collection and then insert the column
            // into THAT collection. The column should be remove from this
            // collection afterwards to maintain any non-cloned events.
            //
            SortedColumnsCollection newSortedColumns = this.Clone();
            
            // Create a copy of the column so that we have one to 
            // insert into the cloned collection
            //			
            UltraGridColumn clonedColumn = column.Clone( PosChanged.NoChange );

            // Set the properties that will be needed to generate events in the
            // temprary cloned column
            //
			column.TempSortIndicator = newSortIndicator;
			if (groupBy)
			{
                if (newSortedColumns.GetColumnIndex(column) >= 0)
                {
                    int oldChartIndex = newSortedColumns.GetColumnIndex( column );
                    if ( oldChartIndex - 1 >= 0 )
                    {
                        UltraGridColumn tempColumn = this[oldChartIndex - 1];
                        tempColumn.BumpGroupByHierarchyVersion();
                        if ( null != tempColumn.ClonedFromColumn )
							tempColumn.ClonedFromColumn.BumpGroupByHierarchyVersion();
					}
					else
						this.Band.BumpGroupByHierarchyVersion();
				}
			}

            // If the column already exists in the collection, we 
            // need to get the index and then remove it from the sorted columns collection
            //
			try
			{
                if (newSortedColumns.GetColumnIndex( column ) >= 0)
                {
                    int i = newSortedColumns.GetColumnIndex( column );
					if ( i < insertIndex )
					{
						insertIndex-= 1;
					}
					if (i >= 0)
						newSortedColumns.Remove(i);
				}
			}
			catch (Exception)
			{}						
            
			switch (newSortIndicator)
			{
				case SortIndicator.None:
					// this is not a valid sort indicator
					break;
				case SortIndicator.Disabled:
					// this is not a valid sort indicator
					break;
				default :                                    
					if ( null != clonedColumn )
                    {
						clonedColumn.InitSortIndicator(newSortIndicator);
                        clonedColumn.TempSortIndicator = newSortIndicator;
                        clonedColumn.TempIsGroupByColumn = groupBy;
                        if (groupBy)
						{
                                                        
                            newSortedColumns.InternalInsert(insertIndex, clonedColumn);
                            

							if ( insertIndex - 1 >= 0 )
                                newSortedColumns[insertIndex - 1].BumpGroupByHierarchyVersion();
                            else
                                this.Band.BumpGroupByHierarchyVersion();
                        
                        }
						else
                            newSortedColumns.InternalAdd(clonedColumn);
					}
					break;
			}			

            this.ProcessNewSortedColumnsHelper(newSortedColumns, true, groupBy);
        }



       
        internal int GetColumnIndex( UltraGridColumn column )
        {
            int idx = this.IndexOf( column.Key );

            if ( idx < 0 )
                idx = this.IndexOf( column );

            if ( idx < 0 && null != column.ClonedFromColumn )
                idx = this.IndexOf( column.ClonedFromColumn );
            
			// Normally we would like to compare keys and only if those are the same then
			// check if the indexes in the collection are the same. However some tests
			// changed the column keys after they were added to the collection, therefore
			// we need to just compare indexes for those cases.
			// 
            if ( idx < 0 ) 
			{
				int columnIndex = column.Index;
				if ( columnIndex < 0 && null != column.ClonedFromColumn )
					columnIndex = column.ClonedFromColumn.Index;

				if ( columnIndex >= 0 )
				{
					for ( int i = 0; i < this.Count; i++ )
					{
						UltraGridColumn col = this[i];
						
						if ( column.Band == col.Band
							&& ( col.Index == columnIndex 
							|| null != col.ClonedFromColumn && col.ClonedFromColumn.Index == columnIndex ) )
						{
							idx = i;
							break;
						}
					}
				}
			}

            return idx;
        }        

        public void Insert(int index, object value)
        {
            if ( null == value )
                throw new ArgumentException( SR.GetString("LE_ArgumentException_265") );

            UltraGridColumn column = value as UltraGridColumn;

			if ( null == column )
				throw new ArgumentException( SR.GetString("LER_Exception_323", value.GetType().Name) );

            column.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if ( index <= this.LastGroupByColIndex )
            {
                column.SetGroupByColumnStatus(true);
				try
				{
                    int clnt = this.GetColumnIndex( column );
					if (clnt >= 0)
						this.Remove(clnt);
				}
				catch (Exception)
				{}

                base.InternalInsert(index, column);
            }
            else
                base.InternalInsert(index, column);            
        }

        /// <summary>
        /// Returns true if collection is read-only (returns false)
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Retrieves the index of the last column grouped by
        /// </summary>
        internal int LastGroupByColIndex
        {
            get
            {
                int i;
                for (i = 0; i < this.Count; i++)
                {
                    if ( !this[i].IsGroupByColumn ) 
                        return i - 1;
                }

                if ( i - 1 >= 0 && this[i-1].IsGroupByColumn )
                {
                    return i - 1;
                }

                return -1;
            }
        }

        internal UltraGridColumn LastGroupByColumn
        {
            get
            {
                int i = this.LastGroupByColIndex;

                if (i >= 0) 
                    return this[i];
                else
                    return null;
            }
        }
        internal void ClearGroupByColumns()
        {
            for (int i = 0; i < this.Count; i++)
            {
                UltraGridColumn column = this[i];

                if ( column.IsGroupByColumn )
                {
                    column.InternalSetIsGroupByColumn(false);
                    this.RemoveAt(i);
					i--;
                }
            }

			this.Band.BumpGroupByHierarchyVersion();
        }

        /// <summary>
        /// Adds a column to this collection. The item is added at the end of the list.
        /// </summary>
		/// <param name="column">The column to add</param>
        /// <param name="descending">If true the sort indicator is set to descending sort order.</param>
        /// <param name="groupBy">If true the UltraGridColumn is used as a group by column.</param>		
        /// <returns>Index at which item was added</returns>
        /// <returns>
        /// <para class="body">
        /// Call this method at the end of UltraGrid.InitializeLayout event or 
        /// AfterLayoutPersisted to specify initial rows-sorting pattern. 
        /// </para>
        /// </returns>
        public int Add(UltraGridColumn column, bool descending, bool groupBy)
        {

            // if the column is null, make an exception 
            //
            if ( column == null )
                throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_266") );		

            // if the column belogs to another band, make an exception
            //
            if (column.Band != this.band)			
                throw new ArgumentException( SR.GetString("LE_ArgumentException_267") );

            SortIndicator si = descending ? SortIndicator.Descending : SortIndicator.Ascending;

            // if this is a clone, modify it directly; otherwise set the sorted
            // column the usual way
            if ( this.isClone )
            {
                column.TempSortIndicator = si;
                column.TempIsGroupByColumn = groupBy;

                // if it's already there, remove it and reinsert with the appropriate
                // values - this will maintain existing events and notifications
                //
                if ( this.Contains( column ) )
                    this.InternalRemove( column );

                if (groupBy)
				{
					int index = 1 + this.LastGroupByColIndex;
                    base.InternalInsert(index, column);
					return index;
				}				
				else
					return base.InternalAdd( column );
            }

            this.SetSortedColumn(column, si, groupBy, false, true );

            return this.Contains( column ) ? this.IndexOf( column ) : -1;

            
        }

        public int Add(UltraGridColumn column, bool descending)
        {
            return this.Add(column, descending, false);

        }

        /// <summary>
        /// Adds the column with the specified key to this collection.
        /// </summary>
        /// <param name="key">The Key property of the column to add.</param>
        /// <param name="descending">If true the sort indicator is set to descending sort order.</param>
        /// <param name="groupBy">If true the UltraGridColumn is used as a group by column.</param>		
        /// <returns>Index at which item was added</returns>
        /// <returns>
        /// <para class="body">
        /// Call this method at the end of UltraGrid.InitializeLayout event or 
        /// AfterLayoutPersisted to specify initial rows-sorting pattern. 
        /// </para>
        /// </returns>
        public int Add(string key, bool descending, bool groupBy)
        {
            return this.Add(this.band.Columns[key], descending, groupBy);
        }

        /// <summary>
        /// Adds the column with the specified key to this collection.
        /// </summary>
        /// <param name="key">The [Key]" of the Column to add.</param>
        /// <param name="descending">If true the sort indicator is set to descending sort order.</param>
        /// <returns>Index at which item was added</returns>
        /// <returns>
        /// <para class="body">
        /// Call this method at the end of UltraGrid.InitializeLayout event or 
        /// AfterLayoutPersisted to specify initial rows-sorting pattern. 
        /// </para>
        /// </returns>
        public int Add(string key, bool descending)
        {
            return this.Add(this.band.Columns[key], descending);
        }
        public void Remove(int index)
        {
            this.Remove(this[index]);
        }

        public void Remove(string key)
        {
            this.Remove(this[key]);
        }

        public void RemoveAt(int index)
        {
            this.Remove(this[index]);
        }



        internal void InitBand(UltraGridBand band)
        {
            this.band = band;

            this.ProcessSerializedColumnIDs(this.serializedColumnIDs);
            this.serializedColumnIDs = null;


            for (int i = 0; i < this.Count; i++)
            {
                // Call private initialization on the column.
                //
                this[i].InitBand(this.band, false);

                this[i].SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }
        }

        private void ProcessSerializedColumnIDs(SerializedColumnID[] colids)
        {
            if (colids == null && this.band != null)
                return;

            UltraGridColumn column = null;

            for (int i = 0; i < colids.Length; i++)
            {
                column = null;

                try
                {
                    if (colids[i].Key.Length > 0)
                        column = this.band.Columns[colids[i].Key];
                }
                catch (Exception)
                { }

                if (column == null)
                {
                    int index = colids[i].RelativeIndex;

                    if (!colids[i].Bound)
                        index += this.Band.Columns.BoundColumnsCount;

                    try
                    {
                        column = this.band.Columns[index];
                    }
                    catch (Exception)
                    { }
                }

                if (column != null)
                {
                    column.InternalSetIsGroupByColumn(colids[i].IsGroupByColumn);
                    column.InitSortIndicator(colids[i].SortIndicator);

                    this.InternalAdd(column);
                }

            }

            this.Band.BumpGroupByHierarchyVersion();
        }

        internal void InitDuringDeserialization(UltraGridColumn[] sortedColumns)
        {
            // Call InternalClear to remove listeners.
            // 
            base.InternalClear();

            for (int i = 0; i < sortedColumns.Length; i++)
            {
                if (null != sortedColumns[i])
                {
                    this.InternalAdd(sortedColumns[i]);
                }
            }
        }

        internal bool HasGroupByColumns
        {
            get
            {
                if (this.Count > 0)
                    return this[0].IsGroupByColumn;

                return false;
            }
        }

        internal int GroupBySortColumnsCount
        {
            get
            {
                int count;
                for ( count = 0; count < this.Count && this[count].IsGroupByColumn; count++ ) { }

                return count;
            }
        }

        /// <summary>
        /// Clears the collection.
        /// </summary>
        internal void InternalClear()
        {
            bool hadGroupByCols = this.HasGroupByColumns;

            for (int i = 0; i < this.Count; i++)
            {
                UltraGridColumn column = this[i];

                if ( null != column )
                {
                    // If it's not a clone then clone columns have temporary sorting applied to them as
                    // a means of data hand-off (to other code that deals with events) so if we don't check
                    // this here then we could end up clearing them out.
                    //
                    if (!this.isClone || column.ClonedFromColumn != null)
                    {
                        column.InternalSetIsGroupByColumn(false);
                        column.InternalSetSortIndicator(SortIndicator.None);
                    }
                }
            }

			// Bump the group-by hierarchy version since the group-by columns are being removed.
			//
			if ( hadGroupByCols && ! this.isClone && ! this.inProcessingNewSortedColumns && null != this.Band )
				this.Band.BumpGroupByHierarchyVersion( );

            base.InternalClear();
        }

        /// <summary>
        /// Clears the collection.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This method removes all items from the collection. 
        /// Use this method at the end of UltraGrid.InitializeLayout event or 
        /// AfterLayoutPersisted to specify initial rows-sorting pattern.
        /// </para>
        /// </remarks>
        public void Clear()
        {
            if ( this.isClone )
            {
                this.InternalClear();
                return;
            }

			if ( 0 == this.Count )
				return;

            // The collection must not be modified while the BeforeSortChange event
            // is being fired.
            if ( this.firingBeforeSortChange )
                throw new ArgumentException( SR.GetString("LE_ArgumentException_264") );

            bool hadGroupByColumns = this.Count > 0 ? this[0].IsGroupByColumn : false;
            try
            {
                SortedColumnsCollection newSortedColumns = this.Clone();
                newSortedColumns.Clear();
                this.ProcessNewSortedColumnsHelper(newSortedColumns, true, false);
            }
            finally
            {
                // If there were group by columns then bump the groupbyhierarchy version.
                if ( hadGroupByColumns )
                    this.Band.BumpGroupByHierarchyVersion( );
            }
        }

        
        
        internal void SetSortedColumn(UltraGridColumn column, SortIndicator sortIndicator, bool groupBy, bool clearExistingNonGroupByColumns, bool fireEvents )
        {
            // if the column is null, make an exception 
            //
            if ( null == column )
                throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_268") );		

            // if the column belogs to another band, make an exception
            //
            if (column.Band != this.band)			
                throw new ArgumentException( SR.GetString("LE_ArgumentException_262") );

            // If we are firing the BeforeSortChange event, we do not want to accept any changes
            // during the event and want to throw an exception.
            if ( this.firingBeforeSortChange )
                throw new ArgumentException( SR.GetString("LE_ArgumentException_264") );            

            SortedColumnsCollection newSortedColumns = this.Clone();

            // Create a copy of the column so that we have one to 
            // insert into the cloned collection
            //
            UltraGridColumn clonedColumn = column.Clone( PosChanged.NoChange );

            // Set the properties that will be needed to generate events in the
            // temprary cloned column
            //
            column.TempSortIndicator = sortIndicator;
            
            // If the column being added is a group by and it also already exists as a group by column,
            // then we need to remove the existing column and add it again, otherwise we would
            // end up having two cloned columns with the same key in a collection.
            // 
            if (groupBy || column.IsGroupByColumn )
			{
                if (newSortedColumns.GetColumnIndex( column ) >= 0)
                {
                    int oldChartIndex = newSortedColumns.GetColumnIndex( column );
                    if ( oldChartIndex - 1 >= 0 )
                    {
                        UltraGridColumn tempColumn = this[oldChartIndex - 1];
                        tempColumn.BumpGroupByHierarchyVersion();
                        if ( null != tempColumn.ClonedFromColumn )
							tempColumn.ClonedFromColumn.BumpGroupByHierarchyVersion();
					}
					else
						this.Band.BumpGroupByHierarchyVersion();
						
					// If the column already exists in the collection, we 
					// need to get the index and then remove it from the sorted columns collection
					//
                    newSortedColumns.Remove( oldChartIndex );
				}
			}
            

            if (clearExistingNonGroupByColumns)
            {
                if (this.LastGroupByColIndex >= 0)
                {
                    // clear all the columns after the last of the group-by columns
                    int i = 1 + this.LastGroupByColIndex;
                    while (i < newSortedColumns.Count )
                    {
                        newSortedColumns.RemoveAt(i);					
                    }				
					
					// Remove the columns of this collection that follow that index.
					//
					for (int j = this.Count - 1; j > i; j--)
					{
						this.RemoveAt(j);
					}
                }
                else
                {
                    // if we're clearing all other columns, call the Clear method
                    newSortedColumns.Clear();                    
                }
            }
            else
            {
                // If the column already exists in the collection, we 
                // need to get the index and then remove it from the sorted columns collection
                //
                try
                {
                    // Use GetColumnIndex instead of IndexOf. The IndexOf method doesn't do the same
                    // levels of check as the GetColumnIndex.
                    // 
                    int columnIndex = newSortedColumns.GetColumnIndex( column );
                    if ( columnIndex >= 0 )
                        newSortedColumns.Remove( columnIndex );
                }
                catch (Exception)
                {}
            }


			switch (sortIndicator)
			{
				case SortIndicator.None:
					// this is not a valid sort indicator
					break;
				case SortIndicator.Disabled:
					// this is not a valid sort indicator
					break;
				default :                                    
					if ( null != clonedColumn )
					{
						clonedColumn.InitSortIndicator(sortIndicator);
                        clonedColumn.TempSortIndicator = sortIndicator;
                        clonedColumn.TempIsGroupByColumn = groupBy;
						if (groupBy)
						{
							// Ensure that the column does not currently exist in the sorted columns
							// collection before inserting it.
							//
							if ( newSortedColumns.Contains( clonedColumn ) )
								newSortedColumns.Remove( clonedColumn );

							int lastGroupByIndex = newSortedColumns.LastGroupByColIndex;
							if ( lastGroupByIndex >= 0 )
								this[lastGroupByIndex].BumpGroupByHierarchyVersion();
							else
								this.Band.BumpGroupByHierarchyVersion();

                            newSortedColumns.InternalInsert(1 + lastGroupByIndex, clonedColumn);
						}
						else
						{
							// Ensure that the column does not currently exist in the sorted columns
							// collection before adding it.
							//
							if ( newSortedColumns.Contains( clonedColumn ) )
								newSortedColumns.Remove( clonedColumn );

                            newSortedColumns.InternalAdd(clonedColumn);
						}
					}
					break;
			}
            if(!ProcessNewSortedColumnsHelper(newSortedColumns, fireEvents, groupBy))
            {
                if ((!this.Contains(column) && SortIndicator.None == sortIndicator) || SortIndicator.Disabled == sortIndicator)
                {
					column.InitSortIndicator(sortIndicator);
					column.TempSortIndicator = sortIndicator;
                }
            }
        }


        private bool ProcessNewSortedColumnsHelper(SortedColumnsCollection newSortedColumns, bool fireEvents, bool groupBy )
        {
            // Sort indicator changes of the columns are ignored while the new
            // sorted columns collection is being applied.
            //
            this.inProcessingNewSortedColumns = true;
            bool canceled = false;
            ProcessMode processMode = ProcessMode.Lazy;

            try
            {
                for (int i = 0; i < newSortedColumns.Count; i++)
                {
                    UltraGridColumn col = newSortedColumns[i];
                    col.InternalSetIsGroupByColumn( col.TempIsGroupByColumn );
                }

                UltraGridBase Grid = this.band.Layout.Grid;

                if (fireEvents)
                {
                    if (Grid == null)
                        fireEvents = false;
                    else if (Grid is UltraGrid)
                        fireEvents = !((UltraGrid)Grid).EventManager.InProgress(GridEventIds.InitializeLayout);
                    else if (Grid is UltraCombo)
                        fireEvents = !((UltraCombo)Grid).EventManager.InProgress(ComboEventIds.InitializeLayout);
                    else if (Grid is UltraDropDown)
                        fireEvents = !((UltraDropDown)Grid).EventManager.InProgress(DropDownEventIds.InitializeLayout);
                }
                
                if ( fireEvents )
                {
                    // Set the flag to true while we're firing the event so that we can throw an
                    // exception during the event if an attempt is made to Add/Insert/Clear
                    // from within the BeforeSortChange event
                    //
                    this.firingBeforeSortChange = true;

                    BeforeSortChangeEventArgs args = new BeforeSortChangeEventArgs( band, newSortedColumns );

                    fireEvents = Grid.FireCommonEvent( CommonEventIds.BeforeSortChange, args, true );

                    // populate the variables that we need to continue on
                    canceled = args.Cancel;
                    processMode = args.ProcessMode;

                    this.firingBeforeSortChange = false;
                }
    
            
                // Only perform these actions if the event wasn't canceled
                //
                if ( !canceled )
                {
                    Infragistics.Win.CalcEngine.IUltraCalcManager calcMngr = this.Layout.CalcManager;

                    if ( null != calcMngr )
                    {
						// Here we need to clear the dependencies of the formulas of the columns
						// we're about to re-sort.
						// 
			            List<UltraGridRefBase> alteredRefs = new List<UltraGridRefBase>( );
			            try
			            {
				            bool aFormulaIsActive = false;
							foreach ( UltraGridColumn col in newSortedColumns )
							{
								UltraGridColumn origCol = col.ClonedFromColumn;
								if ( null != origCol && origCol.HasActiveFormula )
								{
									aFormulaIsActive = true;
									ColumnReference colRef = origCol.CalcReference;
		                            if ( null != colRef && colRef.RecalcDeferredBase )
		                            {
		                            	RefUtils.RemoveFormulaHelper( calcMngr, colRef.Formula );

		                                colRef.disableRecalcDeferredOverride = true;
		                                alteredRefs.Add( colRef );

		                            	RefUtils.AddFormulaHelper( calcMngr, colRef.Formula );
		                            }
								}
							}
			            
							if ( aFormulaIsActive )
								calcMngr.PerformAction( Infragistics.Win.CalcEngine.UltraCalcAction.ClearDependencies, -1L );
			            }
			            finally
			            {
				            foreach ( UltraGridRefBase refBase in alteredRefs )
				            {
					            refBase.disableRecalcDeferredOverride = false;
				            }
			            }
                    }

					BandReference bandRef = this.Band.HasCalcReference ? this.Band.CalcReference : null;

					try
					{
						// Since we are clearing dependencies, bring the group-level summaries current
						// because if we didn't they would be left out of date.
						// 
						if ( null != bandRef )
							bandRef.SuspendVerifyGroupLevelSummaryFormulas( );
                    
						this.ApplyNewSortedColumns( newSortedColumns, groupBy );
					}
					finally
					{
						if ( null != bandRef )
							bandRef.ResumeVerifyGroupLevelSummaryFormulas( false );
					}

                    // Reset the processing flag
                    this.inProcessingNewSortedColumns = false;

                    if ( fireEvents )
					{
						// Call EnsureSortedAndFilteredHelper to apply Sort changes to the rows.
						// 
                        Grid.Rows.EnsureSortedAndFilteredHelper( processMode, this.Band );

                        BandEventArgs args = new BandEventArgs( this.band );

                        Grid.FireCommonEvent( CommonEventIds.AfterSortChange, args);
					}
                }
            }
            finally
            {
                this.inProcessingNewSortedColumns = false;
            }

            return canceled;
        }


		
        internal void ApplyNewSortedColumns(SortedColumnsCollection newSortedColumns, bool groupBy)
        {
            InternalClear();

            if (newSortedColumns.Count > 0)
            {
                UltraGridColumn column;
                for (int i = 0; i < newSortedColumns.Count; i++)
                {   
                    if ( newSortedColumns[i] != null )
                    {
                        column = newSortedColumns[i].ClonedFromColumn;
                        
                        if (null == column)
                            column = newSortedColumns[i];

						base.List.Add(column);

						// Set the group by and sort indicator settingsof the orginal column
						// after adding it to the SortedColumns collection;
						//																	
						column.InternalSetIsGroupByColumn( newSortedColumns[i].TempIsGroupByColumn );

						// Instead of setting the IsGroupByColumn and SortIndicator simple, call 
						// InternalSetIsGroupByColumn and InternalSortIndicator. This way we will be
						// able to avoid circular logic wrt the clone column and orignal columns interactions.
						// 
						column.InternalSetSortIndicator( newSortedColumns[i].TempSortIndicator );

						// Bump the group by hierarchy version if the new one is greater. This is
						// necessary because when dealing with the clones and its origianl
						// column where cloned column has the groupByHeirecharhyVersion of higher value,
						// and data node structure needs to be cleared (if needed). Have to wait
						// and bump this version until after the orignal column has been processesed.
						//									
                        int start = Math.Max(column.GroupByHierarchyVersion, newSortedColumns[i].GroupByHierarchyVersion);

                        if (start != column.GroupByHierarchyVersion)
                            column.BumpGroupByHierarchyVersion();
                    }
                }

                newSortedColumns.Clear();
            }

            // check GroupByColumns parameter for the Add method. If true, then the
            // groupbyhierarchy version should be changed, and thus the
            // rows and cells will be repopulated. Thus, we simply call onSortChanged
            // to simply ensure the rows are in their sorted order (with sorted columns).
            //			
			//
			if (!groupBy)
			{
				// Do Regenerate visible rows to make sure that in scrollable rows we do
				// propertly calculate what rows need to be visible.
				// Also bump the sort version to make the band recalc the fixed headers.
				//
				this.BumpSortVersion();
				this.OnSortChanged();
			}
            else
            {
	            this.OnSortChanged();		
            }				
        }


        internal void OnSortChanged()
        {
            this.OnSortChanged(null);
        }



        internal void OnSortChanged(UltraGridRow firstRow)
        {			
            // if the band has been deleted, exit
            //
            UltraGridBand band = this.Band;
            if ( null == band )
                return;

            UltraGridLayout layout = band.Layout;

            if ( null == layout )
                return;

            RowScrollRegionsCollection rowScrollRegions = layout.RowScrollRegions;

            // return if there are no row scroll regions
            if ( rowScrollRegions == null || rowScrollRegions.Count <= 0 )
                return;

            // If the grid is in the midst of initializing layout or if the scroll bounds
            // are set to scroll to the last item then just dirty the grid element.
            //
            UltraGridBase grid = layout.Grid;
            if ( grid == null || grid.InInitializeLayout || 
                this.Band.Layout.ScrollBoundsResolved == ScrollBounds.ScrollToLastItem )
            {
                band.Layout.DirtyGridElement( true );
                return;
            }

            bool prevInProcessingNewSortedColumns = this.inProcessingNewSortedColumns;

            try
            {
                if (this.Band.Layout.Grid != null && !this.Band.Layout.Grid.InInitializeLayout)
                {
                    bool[] oldAllVisibleRows = new bool[rowScrollRegions.Count];

                    for (int i = 0; i < rowScrollRegions.Count; i++)
                    {
                        RowScrollRegion rsr = rowScrollRegions[i];
                        if (rsr.InternalFirstRow == null)
                        {
                            oldAllVisibleRows[i] = false;
                            continue;
                        }


                        this.inProcessingNewSortedColumns = true;

                        oldAllVisibleRows[i] = rsr.IsFirstScrollableRowVisible() && rsr.IsLastScrollableRowVisible();

                        if ( !oldAllVisibleRows[i] )
                        {
							UltraGridRow savedFirstRow = rsr.FirstRow;

                        	if ( null != firstRow )
                        		rsr.FirstRow = firstRow;
                        	else
                                rsr.FirstRow = this.Band.Layout.Rows.GetFirstVisibleRow();

                            rsr.SetDestroyVisibleRows( true );
                            // Do not fire any events as that could cause us to 
                            // never get the updated row offsets.
                            rsr.RegenerateVisibleRows( false );

                            oldAllVisibleRows[i] = rsr.IsFirstScrollableRowVisible() && rsr.IsLastScrollableRowVisible();

							if ( !oldAllVisibleRows[i] )
								rsr.FirstRow = savedFirstRow;
                        }
                    }

                    for (int i = 0; i < rowScrollRegions.Count; i++)
                    {
                        RowScrollRegion rsr = rowScrollRegions[i];
                        bool oldAllVis = oldAllVisibleRows[i];
                        rsr.SetDestroyVisibleRows( true, oldAllVis );

						if ( oldAllVis )
						{
							this.inProcessingNewSortedColumns = false;
							rsr.FirstRow = null != firstRow ? firstRow : this.Band.Layout.Rows.GetFirstScrollableRow();
						}
					}
                }

                this.Band.Layout.ColScrollRegions.DirtyMetrics( );
                
            }
            catch (Exception)
            {}
            finally
            {
                this.inProcessingNewSortedColumns = prevInProcessingNewSortedColumns;
            }
        }

        internal void BumpSortVersion()
        {
            this.sortVersion++;

            // Bump the band's FixedHeadersVerifyVersion so the top fixed headers get recreated.
            if ( null != this.Band )
                this.Band.BumpFixedHeadersVerifyVersion( );

			// We only modify sort indicators when in OnSortChanged method and since we don't
			// dirty our layouts over there, we need to dirty the band's row layout here.
			// 
			if ( null != this.Band )
				this.Band.DirtyRowLayoutCachedInfo( );
        }

        public void RefreshSort(bool regroupBy)
        {
            if (regroupBy && this.Band != null)
                this.Band.BumpGroupByHierarchyVersion( );

            this.BumpSortVersion();
            this.OnSortChanged();
        }

        internal SortedColumnsCollection Clone()
        {
            SortedColumnsCollection cloneSCC = new SortedColumnsCollection(this.band);

            if ( cloneSCC == null )
                return null;

            cloneSCC.isClone = true;

            try
            {
                for (int i = 0; i < this.Count; i++)
                {								
                    object clonedColumn = this[i].Clone();
                                                        
                    cloneSCC.List.Add(clonedColumn);
                    this[i].TempSortIndicator = this[i].SortIndicator;
					// set temp properties so that we can compare and see what the changes were
					// when the columns are applied
					//
                    ((UltraGridColumn)clonedColumn).TempSortIndicator = this[i].SortIndicator;							
					this[i].TempIsGroupByColumn = this[i].IsGroupByColumn;
                    ((UltraGridColumn)clonedColumn).TempIsGroupByColumn = this[i].IsGroupByColumn;
                }				
                
            }
            catch (Exception)
            {
                cloneSCC = null;
            }
            
            return cloneSCC;
        }        


        // Used to initialize the sorted columns instead of a copy constructor.
        //		
        #region InitializeFrom

        internal void InitializeFrom( SortedColumnsCollection source, PropertyCategories categories )
        {
            if ( (categories & PropertyCategories.SortedColumns ) != PropertyCategories.SortedColumns )
                return;

			// Restore the tag property in the extracted layout elements.
			//
			if ( source.ShouldSerializeTag( ) )
				this.tagValue = source.Tag;

			// Remember the group-by columns of the source collection.
			//
			List<UltraGridColumn> grpByCols = new List<UltraGridColumn>( Math.Min( 5, source.Count ) );
			for ( int i = 0; i < source.Count; i++ )
			{
				if ( source[i].IsGroupByColumn )
					grpByCols.Add( source[i] );
			}

			// Clear out the current collection.
			//
			this.Clear( );

			// Restore the group-by status of the remembered columns.
			//
			for ( int i = 0; i < grpByCols.Count; i++ )
				grpByCols[i].InternalSetIsGroupByColumn( true );

            // serializedColumnIDs was originally added for the deserialization constructor.
			// We will use the ProcessSerializedColumnIDs method instead of looping through
			// the source collection.
			//
			if ( null != source.serializedColumnIDs )
			{				
				this.ProcessSerializedColumnIDs( source.serializedColumnIDs );
				return;
			}

			if ( source.Count < 1 )
				return;

			// Get the columns collection off the band of this collection.
			//
			ColumnsCollection cols = this.band.Columns;

			if ( null == cols )
				return;

			// Loop through the source collection and use the columns collection of this
			// band to hook-up the matching columns.
			//
			for ( int sccIdx = 0; sccIdx < source.Count; sccIdx++ )
			{				
				for ( int sc_bndIdx = 0; sc_bndIdx < cols.Count; sc_bndIdx++ )
				{
					if ( cols[ sc_bndIdx ].CanInitializeFrom( source[ sccIdx ] ) )
					{
                        // Only fire events when this is the display layout.
                        // 
                        this.SetSortedColumn(cols[sc_bndIdx], source[sccIdx].SortIndicator, source[sccIdx].IsGroupByColumn, false, this.Layout.IsDisplayLayout );
					}
				}
			}
		}


		public void CopyFrom( SortedColumnsCollection source )
		{
			this.InitializeFrom( source, PropertyCategories.All );
		}
		
		#endregion // InitializeFrom

        // Undo/Redo
		internal void InitializeFrom( System.Collections.Generic.List<string> columnKeys, System.Collections.Generic.List<SortIndicator> sortIndicators)
		{
			if ( columnKeys == null || 
				sortIndicators == null ||
				columnKeys.Count != sortIndicators.Count )
			{
				return;
			}

			//initialize the collection
			this.List.Clear();

			for (int i = 0; i < columnKeys.Count; ++i)
			{
				UltraGridColumn column = this.band.Columns[ columnKeys[i] ];

				this.InternalAdd( column );
				column.InternalSetSortIndicator( sortIndicators[i] );
			}		
		}
   }
}
