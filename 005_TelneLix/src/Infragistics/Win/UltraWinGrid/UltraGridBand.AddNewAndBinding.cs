using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Globalization;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// UltraGridBand provides the main interface for working with groups of columns in an UltraWinGrid.
	/// </summary>
	/// <remarks>
	/// <p class="body">An UltraGridBand object represents a group of related columns on the layout that are bound to the same data source and that are related to elements of the parent band.
	/// For example, an order entry grid might reference customers and orders, with the customer being the top band and the orders being the child band.
	/// The columns in the child band represent fields that reside in the data source associated with the orders. The items in the top band have one or more child rows in the child band 
	/// you can expand a particular the top band item to display the child band rows for that item.</p>
	/// <seealso cref="UltraGridColumn"/>
	/// <seealso cref="UltraGridLayout"/>
	/// <seealso cref="UltraGridRow"/>
	/// <seealso cref="UltraGrid"/>
	/// </remarks>
	public partial class UltraGridBand : Infragistics.Shared.KeyedSubObjectBase, ISelectionStrategyProvider, ISerializable, Infragistics.Win.Layout.ILayoutGroup
	{
		#region AddNew

		internal bool AllowAdd( IList dataList )
		{
			if ( AllowAddNew.No == this.AllowAddNewResolved )
				return false;

			IBindingList ibl = dataList as IBindingList;

			if ( null != ibl )
				return ibl.AllowNew;
			else if ( null != dataList )
				return !dataList.IsFixedSize;
			else
				return false;
		}

		// Overload of AllowDelete that takes a bool out parameter to determine whether
		// the row can be deleted from the data list.
		// 
		internal bool AllowDelete( out bool canDelete )
		{
			canDelete = false;

			if ( Infragistics.Win.DefaultableBoolean.False == this.AllowDeleteResolved )
			    return true;

			if ( null != this.BindingList )
			{
				canDelete = this.BindingList.AllowRemove;
				return true;
			}

			if ( null == this.List )
				return false;
			else
				canDelete = !this.List.IsFixedSize;

			return true;
		}

		// Overload that takes in a row specifically so appropriate data lists are 
		// used for rows belonging to different collections.
		// 
		internal bool AllowDelete( UltraGridRow row )
		{
			if ( null == row )
				return false;

            // Get the data list of the row's collection and simply return the fixed size
            // value off the data list.
            // 
            RowsCollection rows = row.ParentCollection;

            if ( null != rows )
            {
                if ( rows.BindingList != null )
                    return rows.BindingList.AllowRemove;
                else if ( rows.Data_List != null )
                    return !rows.Data_List.IsFixedSize;
            }

			return false;
		}

		internal void SetGroupByValues( UltraGridGroupByRow parentGroupByRow, UltraGridRow row )
		{
            object groupByValue = parentGroupByRow.Value;
			row.SetCellValue( parentGroupByRow.Column, groupByValue );

			UltraGridGroupByRow parentOfGroupByRow = parentGroupByRow.ParentRow as UltraGridGroupByRow;
			if ( null != parentOfGroupByRow )
                this.SetGroupByValues(parentOfGroupByRow, row);
		}

		private bool GetAddNewContext( out UltraGridGroupByRow groupByRow )
		{
			groupByRow = null;

			// If the active row is null then see if we can create a new row anyways.
			//
			UltraGrid ultraGrid = this.Layout.Grid as UltraGrid;
			if ( null != ultraGrid )
				ultraGrid.EnsureTempActiveRowAssigned( );

			UltraGridRow activeRow = this.Layout.ActiveRow;

			if ( null == activeRow && this.HasGroupBySortColumns )
				return false;

			if ( null == activeRow && ( null == this.ParentBand ) )
			{
				// To be able to get here, this band must not be in any
				// group-by's, therefore we just return true indicating
				// that we are in a context where AddNew is allowed.
				//
				return true;
			}

			if ( null == activeRow )
				return false;

			// Without group-by columns, adding is allowed when the active row's band is this band,
			// its parent band, or a sibling band under the same parent band.
			//
			if ( 
				!this.HasGroupBySortColumns &&
				((activeRow.Band == this || activeRow.Band == this.ParentBand || activeRow.Band.ParentBand == this.ParentBand )))
			{
				return true;
			}

			UltraGridRow r = activeRow;

			while ( null != r && r.Band != this )
				r = r.ParentRow;

			// If we never encounter this band then r would be null. Therefore, we need to 
			// check to make sure that r.Band is equal to this.
			//
			if ( null == r || r.Band != this )
				return false;
			else if ( this.HasGroupBySortColumns )
			{
				if ( !( r is UltraGridGroupByRow ) )
					groupByRow = r.ParentRow as UltraGridGroupByRow;
				else
				{
					UltraGridGroupByRow tempGroupByRow = (UltraGridGroupByRow)r;
					UltraGridColumn column = tempGroupByRow.Column;

					// Get the index of this column in SortedColumns collection.
					//
					int index = this.SortedColumns.IndexOf( column.Key );

					// Index of 'column' must be equal to the LastGroupByColIndex.
					// Also LastGroupByColIndex must be valid if we have a group-by
					// row in this band.
					//
					if ( index != this.SortedColumns.LastGroupByColIndex )
						return false;

					groupByRow = tempGroupByRow;
				}
			}

			return true;
		}

		internal UltraGridRow InternalAddNew( )
		{
			UltraGrid grid = this.layout.Grid as UltraGrid;

			if ( null == grid )
				return null;

			UltraGridRow activeRow = grid.ActiveRow;

			// It's ok if activeRow is null because we may be dropping into a blank grid.
			if ( null != activeRow && activeRow.IsUnModifiedAddRowFromTemplate && this == activeRow.Band )
			{
				// If an add-row is unmodified, return here, but first check to see if the active cell
				// is in edit mode. If it's not in edit mode then enter edit mode on it.
				//
				UltraGridCell cell = grid.ActiveCell;
				if ( null != cell && !object.ReferenceEquals( cell.Row, activeRow ) )
					cell = null;

				if ( null == cell || !cell.IsInEditMode )
				{
					// If current active cell can enter edit mode, then put it in edit mode. Otherwise,
					// enter the first cell in edit mode.
					//
					if ( null != cell && cell.CanEnterEditMode 
						// If the cell is not editable then don't try to enter edit mode on it.
						//
						&& cell.CanBeModified)
						cell.EnterEditMode( false );
					else
						activeRow.EnterFirstCellInEditMode( );
				}

				// Returning non-null lets the caller know that edit mode has been entered 
				// for an add-row and no AddNew call has been made.
				//
				return activeRow;
			}

			// Wrap the internal add new call in try catch otherwise the occuring exception will just
			// get thrown up the pipeline.
			//
			try
			{				
				// Make sure active cell, if still in edit mode, exits edit mode.
				//
				UltraGridCell cell = null != this.Layout ? this.Layout.ActiveCell : null;
				if ( null != cell && cell.IsInEditMode )
				{
					if ( cell.ExitEditMode( ) || cell.IsInEditMode )
						throw new InvalidOperationException( Shared.SR.GetString("LE_InvalidOperationException_4") );
				}
				
				UltraGridRow newRow = this.AddNew( false );			

				if ( null != newRow && null == grid.ActiveCell 
										&& this.Layout.ActiveRow == newRow )
					newRow.EnterFirstCellInEditMode( );
			}
			catch ( Exception ex )
			{
				DataErrorInfo dataError = new DataErrorInfo( 
					ex, null, null, null, DataErrorSource.RowAdd, Shared.SR.GetString( "DataErrorRowAddMessage", ex.Message ) ); 

				grid.InternalHandleDataError( dataError );
			}

			return null;
		}

		/// <summary>
		/// Attempts to add a row to the <see cref="UltraGrid"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method attempts to add a new row to the band by adding a new item to the underlying data source.</p>
		/// <seealso cref="UltraGrid.SyncWithCurrencyManager"/>
		/// </remarks>
		public UltraGridRow AddNew( )
		{
			return this.AddNew( true );
		}
		
		// Overload that takes in a parameter whether it's being called by application
		// or user (not by internal code).
		//
		internal UltraGridRow AddNew( bool calledFromAddNew )
		{
			UltraGridRow activeRow = this.layout.ActiveRow;

			UltraGrid grid = this.layout.Grid as UltraGrid;

			// AddNew should not assume that the underlying datasource will be updated when 
			// the UpdateMode is OnUpdate. The only way to update 'OnUpdate' datasources
			// is by calling UpdateData() explicitly.
			//
			if ( null != activeRow && ( null == grid || UpdateMode.OnUpdate != grid.UpdateMode ) )
			{
				if ( !activeRow.Update( ) &&
					!calledFromAddNew )
					return null;
			}

			UltraGridGroupByRow groupByRow = null;
			bool contextVerified = this.GetAddNewContext( out groupByRow );
			if ( ! contextVerified )
				throw new InvalidOperationException( Shared.SR.GetString( "LER_Exception_328" ) );
			
			if ( this.HasGroupBySortColumns && null == groupByRow )
				throw new InvalidOperationException( Shared.SR.GetString( "LER_Exception_329" ) );

			RowsCollection rows = this.GetCurrentParentRowsForAddNew( );

			UltraGridRow newRow = null;
			if ( null != rows && TemplateAddRowLocation.None != rows.TemplateRowLocationDefault )
				rows.AddTemplateAddRowToDataListHelper( true, out newRow );
			else
				newRow = this.AddNewHelper( rows );

			return newRow;
		}

		/// <summary>
		/// Adds a new row to the specified rows collection, or to the current parent rows when it is null.
		/// </summary>
		/// <returns></returns>
		internal UltraGridRow AddNewHelper( RowsCollection rows )
		{
			UltraGridLayout layout = this.layout;

			UltraGrid ultraGrid = layout.Grid as UltraGrid;

			if ( null == ultraGrid )
				throw new NotSupportedException( Shared.SR.GetString("LER_EXCEPTION_314") );

			if ( null != rows && rows.IsGroupByRows )
				throw new NotSupportedException( "Can't add a row to group-by rows collection." );

			if ( null == rows )
			{
				rows = this.GetCurrentParentRowsForAddNew( );

				UltraGridRow row = null != rows ? rows.GetRowWithListIndex( this.BindingManager.Position ) : null;
				rows = null != row ? row.ParentCollection: null;
			}

			UltraGridGroupByRow newGroupByRow = null;

			bool contextVerified = false;
			IList dataList = null;
			if ( null != rows )
			{
				newGroupByRow = rows.ParentRow as UltraGridGroupByRow;
				dataList = rows.ResolvedDataList;
				contextVerified = null != dataList;
			}

			if ( ! contextVerified )
				throw new InvalidOperationException( Shared.SR.GetString( "LER_Exception_328" ) );

			if ( !this.AllowAdd( dataList ) )
				throw new NotSupportedException( Shared.SR.GetString( "LE_NotSupportedException_6" ) );

			if ( this.HasGroupBySortColumns && null == newGroupByRow )
				throw new InvalidOperationException( Shared.SR.GetString( "LER_Exception_329" ) );

			// Check if the rows collection can accept additional rows since the maximum
			// root level rows limit may have been imposed in which case we don't want to
			// add more rows.
			//
			if ( null != rows && !rows.ContainsLessThanMaxRows )
				return null;

			// Make sure we are not entering AddNew in a collapsed parent row.
			//	
			if ( null != rows.ParentRow )
			{
				if ( ! rows.ParentRow.ExpandAncestors( ) )
					return null;

				rows.ParentRow.Expanded = true;

				if ( ! rows.ParentRow.Expanded )
					return null;
			}

			// Fire the BeforeRowInsert event before the row is inserted in the underlyinig data source.
			// 
			BeforeRowInsertEventArgs biArgs = new BeforeRowInsertEventArgs( this, rows.ParentRow );
			ultraGrid.FireEvent( GridEventIds.BeforeRowInsert, biArgs );
			if ( biArgs.Cancel )
				return null;

			UltraGridRow retRow= null;

			try
			{				
				this.inAddNew = true;
				this.addedRow = null;

				if ( dataList is IBindingList )
				{
					bool savedInAddingTemplateAddRow = rows.inAddingTemplateAddRow;
					rows.inAddingTemplateAddRow = false;

					try
					{
						// If the parent row is an add-row, then call EndEdit on the parent row and
						// fake a positon change on the parent band's binding manager so the new parent
						// item gets into the list before this new row is added.
						//
						UltraGridRow parentRow;
						RowsCollection tlRows = rows.TopLevelRowsCollection;
						if ( null != tlRows && null != tlRows.ParentRow )
							tlRows.ParentRow.EndEdit( );

						UltraGridBand parentBand = this.ParentBand;
						BindingManagerBase parentBindingManager = null == parentBand ? null : parentBand.BindingManager;
						if ( null != parentBindingManager )
							parentBindingManager.EndCurrentEdit( );

						if ( null != parentBindingManager )
						{
							parentRow = rows.TopLevelRowsCollection.ParentRow;

							if ( null != parentRow && 
								parentRow.InternalIsAddRow && 
								parentRow.AreAllAncestorsCurrentRows &&
								null != parentRow.ParentCollection )
							{
								if ( parentRow.ParentCollection.Count > 1 )
								{
									int newPosition = parentRow.ListIndex - 1;
									if ( newPosition < 0 )
										newPosition = parentRow.ListIndex + 1;

									int oldPosition = parentBindingManager.Position;

									bool oldIgnoreDataSourcePositionChange = this.layout.IgnoreDataSourePositionChange;
									this.layout.IgnoreDataSourePositionChange = true;

									try
									{
										parentBindingManager.Position = newPosition;
									}
									catch ( Exception ) { }
									finally
									{
										try
										{
											parentBindingManager.Position = oldPosition;
										}
										finally
										{
											this.layout.IgnoreDataSourePositionChange = oldIgnoreDataSourcePositionChange;
										}
									}
								}
								else
								{
									// Force the currency manager to refresh.
									CurrencyManager cm = parentBindingManager as CurrencyManager;
									if ( null != cm )
										cm.Refresh( );
								}
							}
						}
					}
					catch ( Exception anyExc )
					{
						// Wrap all the exceptions in InvalidOperationException instead
						// of throwing the raw exception.
						//
						throw new InvalidOperationException( Shared.SR.GetString( "LER_Exception_330", anyExc.Message ) );
					}
					finally
					{
						int count = rows.Count;
						
						rows.inAddingTemplateAddRow = savedInAddingTemplateAddRow;
					}

					if ( null != this.BindingManager 
						&& ( null == rows.ParentRow || rows.ParentRow.AreAllAncestorsCurrentRows ) )
					{
						this.BindingManager.AddNew( );

						try
						{
							if ( null != this.addedRow && null != this.BindingManager && this.BindingManager.Position != this.addedRow.ListIndex )
								this.BindingManager.Position = this.addedRow.ListIndex;
						}
						catch ( Exception ) { }
					}
					else
					{
						rows.DirtyDataList( ); 
						dataList = rows.ResolvedDataList;

						if ( dataList is IBindingList )
						{
							( (IBindingList)dataList ).AddNew( );
						}
						else
						{
							return null;
						}
					}
				}
				else
				{
					bool addedNewItem = false;

                    // Behave as though data source implemented IBindingList when there is only one
                    // bound column and it's of a simple known type.
                    // 
                    if (1 == this.Columns.BoundColumnsCount)
                    {
                        UltraGridColumn column = this.Columns[0];
                        if (column.PropertyDescriptor is ValuePropertyDescriptor
                            && DataBindingUtils.IsKnownType(column.PropertyDescriptor.PropertyType))
                        {
                            object newObject = UltraGridBand.CreateObjectOfKnownType(column.PropertyDescriptor.PropertyType);
                            dataList.Add(newObject);
                            rows.DirtyRows();
                            addedNewItem = true;
                            try
                            {
                                if (null != this.BindingManager && this.BindingManager.Position != dataList.Count - 1)
                                    this.BindingManager.Position = dataList.Count - 1;
                            }
                            catch (Exception) { }
                        }
                    }

                    if (!addedNewItem)
                        throw new NotSupportedException(Shared.SR.GetString("LE_NotSupportedException_7"));
				}

				if ( rows.IsRowsDirty )
					rows.SyncRows( );
			}
			finally
			{
				retRow = this.addedRow;
				this.inAddNew = false;
				this.addedRow = null;
			}

			if ( null == retRow )
				retRow = rows.GetRowWithListIndex( rows.Count - 1 );

			if ( null != retRow )
			{
                if ( null != ultraGrid && ( !ultraGrid.SyncWithCurrencyManager || null == this.BindingManager ) )
                    ultraGrid.SetTempActiveRow( retRow, false );

                // Set the data changed flag on the row so the empty add row is displayed as modified.
                //
                retRow.SetDataChanged(true);

                // Scroll the new row into view.
                //
                RowScrollRegion rsr = this.layout.ActiveRowScrollRegion;
                if (null == rsr && this.layout.RowScrollRegions.Count > 0)
                    rsr = this.layout.RowScrollRegions[0];
                if (null != rsr)
                {
                    if (null != ultraGrid)
                        ultraGrid.EnsureTempActiveRowAssigned();
                    // Regenerate the rows so scrolling the row into view will work correctly.
                    //
                    rsr.RegenerateVisibleRows();

                    rsr.ScrollRowIntoView(retRow);
                }
            }

            if ( null != retRow )
            {
                RowEventArgs riEvent = new RowEventArgs( retRow );
                ultraGrid.FireEvent( GridEventIds.AfterRowInsert, riEvent );
            }

            return retRow;
        }

        #endregion AddNew
        
		#region BindingManager

		internal BindingManagerBase BindingManager
		{
			get { return this.bindingManager; }
		}

		internal string DataMember
		{
			get { return this.dataMember; }
		}

		private void InitBandKey( )
		{
			string newKey = null;

			if ( null != this.parentColumn )
				newKey = this.parentColumn.PropertyDescriptor.Name;
			else if ( this.bindingManager is CurrencyManager && null != ( (CurrencyManager)this.bindingManager ).List )
			{
				CurrencyManager cm = (CurrencyManager)this.bindingManager;
	
				if ( cm.List is ITypedList )
				{
					// Use the member name to determine the key.
					//
					BindingSource bs = cm.List as BindingSource;
					if ( null != bs )
						newKey = bs.DataMember;

					if ( null == newKey || 0 == newKey.Length )
						newKey = ( (ITypedList)cm.List ).GetListName( null );
				}
				else
					newKey = cm.List.GetType( ).Name;
			}
			else
				newKey = this.dataMember;

			this.RemoveCalcReferences( );
			base.Key = newKey;
			this.AddCalcReferences( );
		}

		internal void InitListManager( BindingManagerBase bindingManager, string dataMember, UltraGridBand[] oldBands )
		{
			this.UnWireDataSource( );

			this.dataMember = dataMember;
			this.bindingManager = bindingManager;

			this.InitBandKey( );

			this.InitColumns( oldBands );

			this.hookIntoList = true;

			// We need to bind the rows seperately becuase if this is the topmost band,
			// then rows will not hit the hierarchal load of rows code path which binds
			// the rows.
			// 
			if ( this == this.Layout.Bands[0] )
				this.Layout.Rows.BindToList( );

			if (this.Layout != null && this.Layout.ExtractDataStructureOnly)
			{
				this.bindingManager = null;
				return;
			}

			this.WireDataSource( );
		}

		private static void EnsureBindingManagerLoaded( UltraGridColumn chapteredColumn, UltraGridBand band )
		{
			if (chapteredColumn != null && chapteredColumn.PropertyDescriptor != null)
			{
				string dataMember;

				BindingManagerBase childBindingManager = chapteredColumn.CreateChildBandBindingManagerHelper( out dataMember );

				if ( null != childBindingManager )
					chapteredColumn.InitPropertyDescriptor( chapteredColumn.PropertyDescriptor, null );
			}
		}

		private void EnsureChildBandsLoaded( )
		{
			// We use this method to make all of the top level bands 
			// load all of their children when accessing this property
			if ( this.GetChildBandCount( ) < this.Columns.ChapteredColumnsCount && 
				 null != this.layout &&	this.HierarchicalLevel < 
				 this.layout.MaxBandDepthEnforced - 1 ) 
			{
				// Loop through the column collection and walk through every column
				// that is chaptered. When a chapered column is found, get the band
				// associated with it and ensure it's loaded
				//
				for ( int i = 0; i < this.Columns.Count; i++ )
				{
					UltraGridColumn column = this.columns[i];

					if ( column.IsChaptered )
					{
						// Only call ensure chapter if the child band is not loaded
						//
						UltraGridBand childBand =
							GridUtils.GetBandAssociatedWithChapteredColumn( column );

						if ( null == childBand || null == childBand.BindingManager )
							EnsureBindingManagerLoaded( column, childBand );
					}
				}
			}
			else if ( null != this.layout && null != this.layout.SortedBands )
			{
				BandsCollection sortedBands = this.layout.SortedBands;
				for ( int i = 0; i < sortedBands.Count; i++ )
				{
					UltraGridBand band = sortedBands[i];

					if ( null != band && null == band.BindingManager )
						EnsureBindingManagerLoaded( band.ParentColumn, band );
				}
			}
		}

		internal bool IsBoundToIBindingList
		{
			get
			{
                return null != this.BindingList;
            }
		}

		/// <summary>
        /// The value types need to be handled in special ways since they can't have a null value 
        /// when added into the list. This code handles only a couple basic known value types.
        /// This method returns a default value for the specified type.
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		internal static object CreateObjectOfKnownType( Type type )
		{
			object ret = null;

			if ( typeof( DateTime ) == type )
				ret = DateTime.Now;
			else if ( typeof( char ) == type )
				return '\x0000';
			else if ( typeof( bool ) == type )
				return false;
			else if ( typeof( DayOfWeek ) == type )
			{
				DateTime dt = DateTime.Now;
				ret = dt.DayOfWeek;
			}
			else if ( typeof( int ) == type )
				ret = 0;
			else if ( typeof( uint ) == type )
				ret = (uint)0;
			else if ( typeof( short ) == type )
				ret = (short)0;
			else if ( typeof( ushort ) == type )
				ret = (ushort)0;
			else if ( typeof( long ) == type )
				ret = (long)0;
			else if ( typeof( ulong ) == type )
				ret = (ulong)0;
			else if ( typeof( float ) == type )
				ret = (float)0;
			else if ( typeof( double ) == type )
				ret = (double)0;
			else if ( typeof( decimal ) == type )
				ret = 0.00m;
			else if ( typeof( byte ) == type )
				ret = (byte)0;
			else if ( typeof( sbyte ) == type )
				ret = (sbyte)0;
			else if ( typeof( string ) == type )
				ret = string.Empty;
			else if ( typeof( System.Drawing.Color ) == type )
				ret = System.Drawing.Color.Empty;

			return ret;
		}

		internal PropertyDescriptorCollection GetItemPropertiesHelper( )
		{
			if ( null != this.bindingManager )
				return DataBindingUtils.GetItemProperties( this.bindingManager, 
					new DataBindingUtils.ValuePropertyDescriptorCreator( this.GetItemPropertiesCreator ) );

			if ( null != this.ParentColumn )
			{
				// Get the property descriptor collection by getting this band's ancestor list and getting the
				// list's properties.
				//
				UltraGridBand band = this;
				ITypedList typedList = null;
				List<PropertyDescriptor> parentProps = new List<PropertyDescriptor>( );
				while ( null != band )
				{
					typedList = band.List as ITypedList;
					if ( null != typedList )
						break;

					PropertyDescriptor prop = null != band.ParentColumn ? band.ParentColumn.PropertyDescriptor : null;
					if ( null == prop )
						break;

					parentProps.Add( prop );

					band = band.ParentBand;
				}

				// Reverse them
				parentProps.Reverse( );

				PropertyDescriptor[] props = parentProps.ToArray( );

				if ( null != typedList && props.Length > 0 )
					return typedList.GetItemProperties( props );

				PropertyDescriptor propDesc = null != this.ParentColumn ? this.ParentColumn.PropertyDescriptor : null;
				if ( null != propDesc )
				{
					Type type = null;

					if ( DataBindingUtils.ImplementsGenericIEnumerable( propDesc.PropertyType, out type ) )
					{
						if ( DataBindingUtils.IsKnownType( type ) )
							return new PropertyDescriptorCollection(
								new PropertyDescriptor[] { this.GetItemPropertiesCreator( type, "Value" ) } );
						else
						{
							PropertyDescriptorCollection pdc;

							pdc = TypeDescriptor.GetProperties( type );

							if ( null != pdc && pdc.Count > 0 )
								return pdc;
						}
					}
				}
			}

			// If none of the above worked then return null.
			return null;
		}

		private PropertyDescriptor GetItemPropertiesCreator( Type type, string name )
		{
			return new ValuePropertyDescriptor( type, this, name );
		}

		internal bool InitColumns( UltraGridBand[] oldBands )
		{
			int existingColCount = 0;
			if ( null != this.columns )
				existingColCount = this.columns.BoundColumnsCount;
			PropertyDescriptorCollection propColl = GetItemPropertiesHelper( );
			
			if ( ( null != propColl && propColl.Count > 0 ) || 0 != existingColCount )
			{
				ColumnsCollection columnsTemp = this.columns;
				
				// Unhook from the existing collection and set the columns member variable to null 
				// so a new ColumnsCollection gets created when we call the Columns accessor.
				//
				if ( null != this.columns )
				{
					this.columns.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

					this.columns = null;
				}

				// Check to see if we even need to reparse the columns -
				// if all the columns are still in the collection, then
				// we don't need to do anything.
				//
				bool columnsChanged = false;
				if ( null != columnsTemp && ( null == propColl ? 0 : propColl.Count ) != existingColCount )
					columnsChanged = true;
				
				if ( null != columnsTemp && !columnsChanged )
				{
					// Compare the names of corresponding columns and properties.
					// 
					for ( int i = 0; i < existingColCount; i++ )
					{
						UltraGridColumn column = columnsTemp[i];

						string columnKey = null != column.PropertyDescriptor ? column.PropertyDescriptor.Name : column.Key;
						if ( 0 != string.Compare( columnKey, propColl[i].Name, false, CultureInfo.CurrentCulture ) )
						{
							columnsChanged = true; 
							break;
						}
					}
				}

				if ( null != columnsTemp && !columnsChanged )
				{					
					// Use the saved copy of columns (columnsTemp).
					//
					this.columns = columnsTemp;

					this.columns.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

					// Reset the properties and binding to the underlying list
					//
					for ( int i = 0; i < existingColCount; i++ )
						this.columns[i].InitPropertyDescriptor( propColl[i], oldBands );

					this.layout.RowScrollRegions.DirtyAllVisibleRows( );
					this.layout.Rows.DirtyRows( );

					this.hookIntoList = true;

					this.layout.Rows.BindToList( );

					return false;
				}

				if ( null != propColl )
				{
					foreach ( PropertyDescriptor desc in propColl )
					{
						UltraGridColumn column = null;

						// Reuse an existing column with the same name.
						// 
						if ( null != columnsTemp )
						{
							for ( int i = 0; i < columnsTemp.Count; i++ )
							{
								UltraGridColumn tmpColumn = columnsTemp[i];

								string checkKeyTmp = null != tmpColumn.PropertyDescriptor
									? tmpColumn.PropertyDescriptor.Name
									: tmpColumn.Key;

								if ( 0 == string.Compare( checkKeyTmp, desc.Name, false, CultureInfo.CurrentCulture ) )
								{
									column = tmpColumn;
									break;
								}
							}

						}

						if ( null == column )
						{
							column = new UltraGridColumn( this );

							// Hide new columns if NewColumnLoadStyle is set to Hide.
							//
							if ( null != this.Layout && NewColumnLoadStyle.Hide == this.Layout.NewColumnLoadStyleInEffect )
								column.Hidden = true;
						}

						column.InitPropertyDescriptor( desc, oldBands );

						Columns.InternalAdd( column );
					}
				}

				// Preserve any unbound columns in the new columns collection.
				//
				if ( null != columnsTemp )
				{
					// If the layout is null then this is most likely being called by UltraGridBand ctor.
					//
					if ( null != this.Layout )
					{
						for ( int i = 0; i < columnsTemp.Count; i++ )
						{
							UltraGridColumn column = columnsTemp[i];

							// Remove the child bands of chaptered columns that are no longer
							// part of the columns collection.
							if ( null != column && column.IsChaptered && !Columns.Contains( column ) ) 
							{
								UltraGridBand band = this.Layout.Bands.GetChildBand( column );

								if ( null != band )
									this.Layout.Bands.InternalRemove( band );
							}
						}
					}
					
					for ( int i = existingColCount; i < columnsTemp.Count; i++ )
					{
						UltraGridColumn column = columnsTemp[i];

						if ( !Columns.Exists( column.Key ) ) 
							Columns.InternalAdd( column );
					}
				}

				this.orderedColumnsDirty = true;
				this.BumpColumnsVersion( );

				if ( columnsChanged && this.HasSortedColumns )
					this.SortedColumns.VerifyColumns( );
				
				this.Layout.RowScrollRegions.DirtyAllVisibleRows( );

				if ( this.Layout.IsRowsCollectionAllocated )
					this.Layout.Rows.DirtyRows( );

				this.hookIntoList = true;

				if ( this.Layout.IsRowsCollectionAllocated )
				{
					this.Layout.Rows.DirtyRows( );
					this.Layout.Rows.BindToList( );
				}

				// Need to dirty the ColScrollRegions metrics since band may have
				// moved to a new level.
				// 
				this.Layout.ColScrollRegions.DirtyMetrics( );

                this.DirtyRowLayoutCachedInfo( );

				return true;
			}
			return false;
		}

		#endregion	// BindingManager

		#region Misc

		internal void ColumnAddedRemovedChangedHandler( ListChangedEventArgs e )
		{
			// Get the typed property descriptor collection
			//
			PropertyDescriptorCollection columnColl = GetItemPropertiesHelper( );

			// Update the band's key.
			//
			this.InitBandKey( );

			// Reset the internal keys of all the columns.
			//
			for ( int i = 0; i < this.Columns.Count; i++ )
			{
				this.Columns[i].InternalResetInternedKey( );
			}

			bool hasChanges = false;

			if ( null != columnColl )
			{
				// Need to loop through the property collection here and make sure that
				// each property has it's own column (if a property isn't found in the
				// column collection, need to create and initialize it)
				//
				for ( int i = 0; i < columnColl.Count; i++ )
				{
					PropertyDescriptor desc = columnColl[i];

					if ( !this.Columns.Exists( desc.Name ) )
					{
						UltraGridColumn column = new UltraGridColumn( this );
							
						// Hide new columns if NewColumnLoadStyle is set to Hide.
						//
						if ( null != this.Layout && NewColumnLoadStyle.Hide == this.Layout.NewColumnLoadStyleInEffect )
							column.Hidden = true;
						
						column.InitPropertyDescriptor( desc, null );
						
						// Move new columns before unbound columns.
						// 
						this.Columns.InternalInsert( System.Math.Min( i, this.columns.BoundColumnsCount ), column );
						hasChanges = true;
					}
					else
					{
						UltraGridColumn column = this.Columns[ desc.Name ];
						column.InitPropertyDescriptor( desc, null );
						hasChanges = true;
					}
				}
			}
				
			// Remove bound columns whose properties no longer exist.
			//
			for ( int i = 0; i < this.Columns.Count; i++ )
			{
				UltraGridColumn column = this.Columns[i];

				if ( !column.IsBound )
					continue;
				
				PropertyDescriptor desc = null != columnColl ? columnColl.Find( column.Key, true ) : null;
				
				if ( null == desc )
				{
					// If this column happens to be a chaptered column, then remove the
					// band that is associated with this column because the band won't
					// be chaptered any more.
					//
					if ( null != this.Layout && column.IsChaptered )
					{
						UltraGridBand band = null != this.Layout.Bands ? this.Layout.Bands.FindBand( column ) : null;
						if ( null != band )
						{
							this.Layout.Bands.InternalRemove( band );
							
							this.Layout.BumpScrollableRowCountVersion( );
						}
					}

					// Use InternalRemoveColumn so the column is not removed from the sorted 
					// columns and row filters.
					// 
					this.Columns.InternalRemoveColumn( column );
					i--;
					hasChanges = true;
				}
			}

			this.orderedColumnsDirty = true;

			this.BumpColumnsVersion( );

			if ( hasChanges )
			{
				if ( this.HasSortedColumns )
					this.SortedColumns.VerifyColumns( );

                // Whenever columns are added/removed from the collection we need to update 
                // the row editing template.
                //
                if (null != this.RowEditTemplate)
                    this.RowEditTemplate.OnBandColumnsChanged();
			}

            // Also dirty the regions' visible rows, otherwise the hidden columns
            // will still appear.
            // 
            this.layout.SynchronizedColListsDirty = true;
			this.Layout.RowScrollRegions.DirtyAllVisibleRows( );

            this.layout.ColScrollRegions.DirtyMetrics();
            this.DirtyRowLayoutCachedInfo();
        }

		/// <summary>
		/// Called when either columns are added/removed from the bands collection or a column is moved 
		/// around within its band. Versioning is used as opposed to having notification up the 
		/// chain - versioned counters get checked and cached objects are updated accordingly.
		/// </summary>
		internal int ColumnsVersion
		{
			get { return this.columnsVersion; }
		}

		internal void BumpColumnsVersion( )
		{
			this.columnsVersion++;
			this.orderedColumnsDirty = true;
			this.DirtyTabOrderedColumns();

            this.ClearDrawCache();
        }

		#endregion // Misc
        
		#region Columns

		/// <summary>
		/// Returns the collection of UltraGridColumn objects contained by the UltraGridBand.
		/// </summary>
		/// <remarks>
		/// <p class="body">Each UltraGridColumn object represents a single column in the grid.</p>
		/// <p class="body"><b>Columns</b> collection will be automatically bound to the corresponding bands data.<b>Columns</b> with an IsBound property of true indicates that the column 
		/// was automatically created and is bound to a particular part of the data source. If a column does not find a corresponding part of the data source then 
		/// it will have an IsBound property of false, and will most likely contain an UnboundValue.</p>
		/// <p class="body">The IsBound property is not part of setting the data source, it is a result of the columns binding to data. If a column does not find a 
		/// match in the dataSource when initializing the grid then it will be set to IsBound=False. If you need to determine if a dataSource contains a certain part,
		/// you can check if it exists using the ColumnsCollection.Exists(string) method.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridBand_P_Columns")]
		[LocalizedCategory("LC_Collection")]
		[
			Editor("Infragistics.Win.UltraWinGrid.ColumnUITypeEditor", typeof(UITypeEditor)), 
			DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public ColumnsCollection Columns		
		{
			get
			{
				if ( null == this.columns )
				{
					this.columns = new ColumnsCollection( this );
					this.columns.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.columns;
			}
		}
		
		/// <summary>
		/// Returns true if the column collection has already been allocated.
		/// </summary>
		internal bool HasColumnsBeenAllocated
		{
			get
			{
				return null != this.columns;
			}
		}

		/// <summary>
		/// Indicates whether or not the designer should tag the property for serialization.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeColumns( )
		{
			if ( null != this.columns )
			if ( this.Columns.Count > 0 && null != this.layout
				 && this.Layout.AlwaysSerializeBandsAndColumns )
					return true;

			if ( null != this.columns )
			{
				foreach ( UltraGridColumn column in this.columns )
				{
					if ( column.ShouldSerialize( ) )
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Resets all the columns and clears the unbound columns.
		/// </summary>
		public void ResetColumns( )
		{
			if ( null != this.columns )
			{
				// Need to clear the unbound columns collection first.
				//
				this.columns.ClearUnbound( );

				// Reset each column
				//
				foreach ( UltraGridColumn column in this.columns )
				{
					column.Reset( );

					// Reset the visible position and mark the column order as dirty so it
					// gets recomputed.
					//
					if ( column.IsHeaderAllocated )
					{
						column.Header.InternalResetVisiblePos( );
						this.orderedColumnsDirty = true;
					}
				}
			}
		}

		#endregion // Columns
    }
}
