#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
    /// A UltraGridBand object represents a collection of data rows and their columns in an UltraGridLayout object in an UltraGrid control.
	/// </summary>
    /// <remarks>
    /// <para class="body">An <b>UltraGridBand</b> represents a collection of UltraGridRows and their associated UltraGridColumns in an UltraGridLayout object in UltraGrid control. It has properties that determine what the data in the grid looks like and also how it behaves at design time and run time.</para>
    /// <para class="body">The Bands collection of the UltraGridLayout object contains all UltraGridBand objects in an UltraGrid control.</para>
    /// </remarks>
    /// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.Override"/>
    /// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.Columns"/>
    /// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.Header"/>
    /// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.Hidden"/>
    /// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.Key"/>
    /// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridLayout.Bands"/>
    /// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridColumn"/>
    /// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridGroup"/>
    /// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridLayout"/>
	public partial class UltraGridBand : KeyedSubObjectBase, ISelectionStrategyProvider, ISerializable
		, Infragistics.Win.Layout.ILayoutGroup
	{
#region GetExtent

		/// <summary>
		/// Returns the width extent (in pixels) of the cells in the band
		/// </summary>
        /// <param name="area">Area to include in calculating the width</param>
        /// <remarks>
        /// <para class="body">The GetExtent method returns the width <b>in pixels</b> based on the values of the passed-in constant value from the BandOrigin enumeration.</para>
        /// </remarks>
		public int GetExtent( BandOrigin area )
		{
			int returnExtent = this.extent;
			
			switch ( area )
			{
				case BandOrigin.PreRowArea:
					break;
				case BandOrigin.RowSelector:
					returnExtent -= this.PreRowAreaExtent;
					break;
				case BandOrigin.RowCellArea:
					returnExtent -= ( this.PreRowAreaExtent + this.RowSelectorExtent );
					break;
				default:
					Debug.Assert( false );
					break;
			}

			return returnExtent;
		}


		internal int GetActualWidth( bool ignoreDraggingWidth )
		{
			return this.GetExtent( );
		}


		/// <summary>
		/// Returns the width extent of this band measured from the pre-row area.
		/// </summary>
		public int GetExtent()
		{
			return this.GetExtent(BandOrigin.PreRowArea);
		}

#endregion GetExtent

		#region GroupByHierarchyVersion

		// ---------------------------------------------------------------------------------------
		internal void BumpGroupByHierarchyVersion( )
		{
			this.groupByHierarchyVersion++;
			if ( null != this.Layout )
			{
				this.Layout.BumpGrandVerifyVersion( );

				this.Layout.BumpScrollableRowCountVersion( );
			}
		}

		internal int GroupByHierarchyVersion
		{
			get
			{
				return this.groupByHierarchyVersion;
			}
		}
		// ---------------------------------------------------------------------------------------

		#endregion // GroupByHierarchyVersion

		#region AllowRowSummariesResolved
		
		internal AllowRowSummaries AllowRowSummariesResolved
		{
			get
			{
				if ( this.HasOverride && this.Override.ShouldSerializeAllowRowSummaries( ) )
					return this.Override.AllowRowSummaries;

                return this.Layout.AllowRowSummariesDefault;
			}
		}

		#endregion // AllowRowSummariesResolved

		#region Band Filtering

		#region IsFilterUIEnabled
		
		internal bool IsFilterUIEnabled
		{
            get
            {
                if (this.layout != null)
                {
                    if (this.layout.GrandVerifyVersion == this.verifiedIsFilterUIEnabledVersionNumber)
                        return this.cachedIsFilterUIEnabled;

                    this.verifiedIsFilterUIEnabledVersionNumber = this.layout.GrandVerifyVersion;
                }

                cachedIsFilterUIEnabled = false;

				for ( int i = 0; i < this.Columns.Count; i++ )
				{
					UltraGridColumn column = this.Columns[i];

					if ( ! column.HiddenResolved && DefaultableBoolean.True == column.AllowRowFilteringResolved )
					{
						this.cachedIsFilterUIEnabled = true;
						break;
					}
				}

				return this.cachedIsFilterUIEnabled;
			}
		}

		#endregion // IsFilterUIEnabled

		#region ShouldAddFilteredOutFirstChildRow

		internal bool ShouldAddFilteredOutFirstChildRow( ViewStyleBase viewStyle, RowsCollection rows, out UltraGridRow childRowToAdd )
		{
			childRowToAdd = null;

			if ( ! viewStyle.ShouldApplySpecialRowFiltersCode( ) )
				return false;

			// The first row is only used in the display layout, never when printing or exporting.
			// If the rows don't have any visible rows, the first row is added so that the user
			// can still access the filter UI to clear the filter.
			//
			if ( this.IsFilterUIEnabled && RowFilterAction.HideFilteredOutRows == this.RowFilterActionResolved
				&& this.Layout.IsDisplayLayout 
				&& ! rows.HasAnyVisibleRows( ) )
			{
                childRowToAdd = rows.Count > 0 ? rows[0] : null;

                return null != childRowToAdd;
            }

            return false;
		}

		internal bool ShouldAddFilteredOutRow( ViewStyleBase viewStyle, UltraGridRow row )
		{
			UltraGridRow tmp = null;
			if ( this.ShouldAddFilteredOutFirstChildRow( viewStyle, row.ParentCollection, out tmp )
				&& tmp == row )
			{
				return true;
			}

			return false;
		}

		#endregion // ShouldAddFilteredOutFirstChildRow

		#region ColumnFilters

		/// <summary>
		/// Returns a ColumnFiltersCollection of all the column filters applied to rows in
		/// this band.
		/// </summary>
		/// <remarks>
		/// <para class="body">Returns a ColumnFiltersCollection of all the column filters applied to rows in this band. You can use a ColumnFilter object in this collection to set a condition on the data in an UltraGridRow to determine whether the row should be filtered out or not.</para>
		/// </remarks>
		/// <seealso cref="RowFilterMode"/>
		/// <seealso cref="RowFilterAction"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ Browsable( false ) ]		
		public ColumnFiltersCollection ColumnFilters
		{
			get
			{
				if ( null == this.columnFilters )
				{
					this.columnFilters = new ColumnFiltersCollection( this );
					((SubObjectBase)this.columnFilters).SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}

				return this.columnFilters;
			}
		}

        // Returns the column filters without creating them, unless an auto-complete
        // filter condition is set on the layout.
        // 
        internal ColumnFiltersCollection ColumnFiltersInternal
        {
            get 
            {
                if ( null != this.layout && null != layout.AutoCompleteFilterCondition )
                    return this.ColumnFilters;

                return this.columnFilters;
            }
        }


		internal bool HasColumnFilters
		{
			get { return null != this.columnFilters; }
		}

		/// <summary>
		/// Used internally by the serialization process
		/// </summary>
		internal bool ShouldSerializeColumnFilters( )
		{
			if ( this.HasColumnFilters )
				return this.ColumnFilters.InternalShouldSerialize( );
			
			return false;
		}
		
		/// <summary>
		/// Clears out the ColumnFilters. Unapplies (removes) all the column filters that have
		/// been applied and also clears out the collection itself. Same as the ClearAllFilter
		/// method of the ColumnFilters collection.
		/// </summary>
		/// <seealso cref="ColumnFiltersCollection.ClearAllFilters"/>
		internal void ResetColumnFilters( )
		{
			if ( null != this.columnFilters )
				this.columnFilters.ClearAllFilters( );
		}
		#endregion // ColumnFilters

		#region RowFilterModeResolved

		/// <summary>
		/// On which row the filtering settings, ColumnFilters and RowFilters, is evaluated.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public RowFilterMode RowFilterModeResolved
		{
			get
			{
				if ( null == this.ParentBand )
					return RowFilterMode.AllRowsInBand;

				// Filtering must not unhide rows, so bands with fixed headers always
				// filter on all rows in the band.
				//
                ViewStyleBase viewStyle = this.Layout.ViewStyleImpl;
                if ( null != viewStyle && viewStyle.BandHasFixedHeaders( this ) )
					return RowFilterMode.AllRowsInBand;

				if ( this.HasOverride && this.overrideObj.ShouldSerializeRowFilterMode( ) )
					return this.overrideObj.RowFilterMode;

                return this.Layout.RowFilterModeDefault;
            }
        }

		#endregion //RowFilterModeResolved

		#region AllowRowFilteringResolved

		internal DefaultableBoolean AllowRowFilteringResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeAllowRowFiltering( ) )
					return this.overrideObj.AllowRowFiltering;

				if ( this.layout.HasOverride && this.layout.OverrideInternal.ShouldSerializeAllowRowFiltering( ) )
					return this.layout.OverrideInternal.AllowRowFiltering;

				if ( FilterUIType.Default == this.FilterUITypeResolvedDefault )
					return DefaultableBoolean.False;

				return DefaultableBoolean.True;
			}
		}

		#endregion // AllowRowFilteringResolved

		#region RowFilterActionResolved

		/// <summary>
		/// Resolved value of the property based on the property value of the layout and the property value of the override.		
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public RowFilterAction RowFilterActionResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeRowFilterAction( ) )
					return this.overrideObj.RowFilterAction;

				return this.Layout.RowFilterActionDefault;
			}
		}

		#endregion // RowFilterActionResolved

		#region RowFiltersVersion

		// Combines the band's own row filters version with the layout's row filters version.
		//
		internal int RowFiltersVersion
		{
			get
			{
				return this.rowFiltersVersion + ( null != this.layout ? this.layout.RowFiltersVersion : 0 );
			}
		}

		internal void BumpRowFiltersVersion( )
		{
			this.rowFiltersVersion++;
			if ( null != this.Layout )
			{
				// Bump the child elements cache version so the child element collections get rebuilt.
				// 
				this.Layout.BumpCellChildElementsCacheVersion( );

                this.Layout.BumpGrandVerifyVersion();
			}
		}

		#endregion // RowFiltersVersion

		#endregion // Band Filtering

		#region Row and Cell Value Comparison Utilities

		internal static object GetValueForFilterComparision( UltraGridRow row, UltraGridColumn column )
		{
			bool forceGetDisplayValue = false;
			return GetValueForFilterComparision( row, column, ref forceGetDisplayValue );
		}

		internal static object GetValueForFilterComparision( UltraGridRow row, UltraGridColumn column, ref bool forceGetDisplayValue )
		{
			object val = row.GetCellValue( column );

			EmbeddableEditorBase editor = column.GetEditor( row );

			if ( null != editor )
			{
				val = editor.GetDataFilteredDestinationValue( val,
					Infragistics.Win.ConversionDirection.DataSourceToEditor, column.EditorOwnerInfo, row );

				if ( forceGetDisplayValue || ! editor.ComparesByValue( column.EditorOwnerInfo, row ) )
				{
					val = editor.DataValueToText( val, column.EditorOwnerInfo, row );
					forceGetDisplayValue = true;
				}
			}

			return null != val ? val : DBNull.Value;
		}

		#endregion // Row and Cell Value Comparison Utilities

		#region Filter Static Text

		internal static string FilterCustomText
		{
			get
			{
				return SR.GetString( "RowFilterDropDownCustomItem" );
			}
		}

		internal static string FilterAllText
		{
			get
			{
				return SR.GetString( "RowFilterDropDownAllItem" );
			}
		}

		internal static string FilterBlanks
		{
			get
			{
				return SR.GetString( "RowFilterDropDownBlanksItem" );
			}
		}

		internal static string FilterNonBlanks
		{
			get
			{
				return SR.GetString( "RowFilterDropDownNonBlanksItem" );
			}
		}

		internal static string FilterErrors
		{
			get
			{
				return SR.GetString( "RowFilterDropDownErrorsItem" );
			}
		}

		internal static string FilterNonErrors
		{
			get
			{
				return SR.GetString( "RowFilterDropDownNonErrorsItem" );
			}
		}

		#endregion // Filter Static Text

		#region LoadFilterValueListHelper

		internal bool LoadFilterValueListHelper( Infragistics.Win.ValueList valueList,
			RowsCollection rows, UltraGridColumn column, bool includeFilteredOutRows,
			FilterValueListOptions options )
		{
			return this.LoadFilterValueListHelper( valueList, rows, column, includeFilteredOutRows, options, true );
		}

		internal bool LoadFilterValueListHelper( Infragistics.Win.ValueList valueList,
			RowsCollection rows, UltraGridColumn column, bool includeFilteredOutRows,
			FilterValueListOptions options, bool fireRowFilterDropDownPopulateEvents )
		{
			valueList.ValueListItems.Clear( );

			FilterOperandDropDownItems filterOperandDropDownItems;

			if ( null != column )
				filterOperandDropDownItems = column.FilterOperandDropDownItemsResolved;
			else
			{
				filterOperandDropDownItems = 
					FilterOperandDropDownItems.Blanks | 
					FilterOperandDropDownItems.NonBlanks | 
					FilterOperandDropDownItems.Custom |
					FilterOperandDropDownItems.CellValues | 
					FilterOperandDropDownItems.All;
			}

			switch ( options )
			{
				case FilterValueListOptions.None:
				{
					if ( FilterUIType.HeaderIcons == this.FilterUITypeResolved
						&& ( FilterOperandDropDownItems.All & filterOperandDropDownItems )
						== FilterOperandDropDownItems.All  )
					{
						valueList.ValueListItems.Add( FilterAllText, FilterAllText );
					}

					if ( ( FilterOperandDropDownItems.Custom & filterOperandDropDownItems ) 
						== FilterOperandDropDownItems.Custom )
					{
						if ( FilterUIType.FilterRow == this.FilterUITypeResolved )
							// The row filter drop-down recognizes an item with a plain object
							// as its value as the custom item.
							//
							valueList.ValueListItems.Add( new object( ), FilterCustomText );
						else
							valueList.ValueListItems.Add( FilterCustomText, FilterCustomText );
					}

					if ( ( FilterOperandDropDownItems.Blanks & filterOperandDropDownItems ) 
						== FilterOperandDropDownItems.Blanks  )
					{
						valueList.ValueListItems.Add( FilterBlanks, FilterBlanks );
					}

					if ( ( FilterOperandDropDownItems.NonBlanks & filterOperandDropDownItems ) 
						== FilterOperandDropDownItems.NonBlanks  )
					{
						valueList.ValueListItems.Add( FilterNonBlanks, FilterNonBlanks );
					}
				}
					break;
				case FilterValueListOptions.CellValuesOnly:
					break;
				case FilterValueListOptions.FilterUIProvider:
				{
					if ( ( FilterOperandDropDownItems.All & filterOperandDropDownItems ) 
						== FilterOperandDropDownItems.All )
					{
						valueList.ValueListItems.Add( FilterAllText, FilterAllText );
					}

					if ( ( FilterOperandDropDownItems.Blanks & filterOperandDropDownItems ) 
						== FilterOperandDropDownItems.Blanks )
					{
						valueList.ValueListItems.Add( FilterBlanks, FilterBlanks );
					}
				}
					break;
			}

			// The Errors and NonErrors items are only added when the band supports
			// data error info on cells.
			// ----------------------------------------------------------------------
			if ( options != FilterValueListOptions.CellValuesOnly 
				&& this.SupportsDataErrorInfoOnCellsResolved )
			{
				if ( ( FilterOperandDropDownItems.Errors & filterOperandDropDownItems ) 
					== FilterOperandDropDownItems.Errors )
				{
					valueList.ValueListItems.Add( FilterErrors, FilterErrors );
				}

				if ( ( FilterOperandDropDownItems.NonErrors & filterOperandDropDownItems ) 
					== FilterOperandDropDownItems.NonErrors  )
				{
					valueList.ValueListItems.Add( FilterNonErrors, FilterNonErrors );
				}
			}
			// ----------------------------------------------------------------------

			if ( ( FilterOperandDropDownItems.CellValues & filterOperandDropDownItems ) 
				!= FilterOperandDropDownItems.CellValues )
				return true;

			// Fire the BeforeRowFilterDropDownPopulate event.
			// 
			if ( fireRowFilterDropDownPopulateEvents )
			{
                UltraGridBase grid = (null == this.Layout) ? null : this.Layout.Grid;
				if ( null != grid )
				{
					BeforeRowFilterDropDownPopulateEventArgs eventArgs = new BeforeRowFilterDropDownPopulateEventArgs( column, rows, valueList ); 
					grid.FireCommonEvent( CommonEventIds.BeforeRowFilterDropDownPopulate, eventArgs );
					if ( eventArgs.Handled )
						return true;
				}
			}

			#region Rest of the filter dd items

			// we're going to use a hashtable to catch the uniqueness
			Hashtable	hash    = new Hashtable();

			TraverseRowsCallback callback;

			if ( null != rows )
			{
				// If we are passed a subset of rows then we only look at the rows of the
				// top level collection of the specified rows.
				//
				callback = new TraverseRowsCallback( this, column, hash, includeFilteredOutRows, rows );
				rows.TopLevelRowsCollection.InternalTraverseRowsHelper( this, callback, true );
			}
			else
			{
				callback = new TraverseRowsCallback( this, column, hash, includeFilteredOutRows, rows );
				this.Layout.Rows.InternalTraverseRowsHelper( this, callback, true );
			}

			// OK, now put the hash table into an array
			DictionaryEntry[] items = new DictionaryEntry[hash.Count];
			hash.CopyTo( items, 0 );

			if ( !callback.hasImagesInTable )
			{
				// Sort the items by the display text.
				Array.Sort( items, new FilterDropDownItemComparer( true, column ) );

				// Append the key to items whose text duplicates the text of an adjacent item
				// so that they can be told apart.
				//
				DictionaryEntry[] itemsCopy = (DictionaryEntry[])items.Clone( );
				for ( int i = 0; i < items.Length; i++ )
				{
					if ( i > 0 && itemsCopy[i].Value.ToString( ) == itemsCopy[i - 1].Value.ToString( ) )
						(items[i].Value) = items[i].Value + " ("+items[i].Key+")";
					else if ( i < items.Length - 1 && itemsCopy[i].Value.ToString( ) == itemsCopy[i + 1].Value.ToString( ) )
						(items[i].Value) = items[i].Value + " ("+items[i].Key+")";
				}
			}

			bool isAutoDescSortingNecessary;
			if ( null != column )
				isAutoDescSortingNecessary = ! column.Editor.ComparesByValue( column.EditorOwnerInfo, null );
			else
				isAutoDescSortingNecessary = true;
			
			if ( callback.hasImagesInTable )
				isAutoDescSortingNecessary = false;

			valueList.DisplayStyle = callback.hasImagesInTable 
				? Infragistics.Win.ValueListDisplayStyle.DisplayTextAndPicture 
				: Infragistics.Win.ValueListDisplayStyle.Default;

			Array.Sort( items, new FilterDropDownItemComparer( isAutoDescSortingNecessary, column ) );

			// add the text items
			ValueListItemsCollection valueListItems = valueList.ValueListItems;

			// ----------------------------------------------------------------------
			for ( int i = 0; i < items.Length; i++ )
			{
				object lookup = items[i].Value;
				TraverseRowsCallback.ImageAndDisplayText iadt
					= lookup as TraverseRowsCallback.ImageAndDisplayText;
				ValueListItem newItem = valueListItems.Add(
					items[i].Key, 
					iadt != null ? iadt.displayText : lookup.ToString( ) );
				if ( iadt != null && iadt.image != null )
					newItem.Appearance.Image = iadt.image;
			}
			// ----------------------------------------------------------------------

			valueList.BumpContentsVersion();


			#endregion // Rest of the filter dd items

			// Fire the AfterRowFilterDropDownPopulate event.
			// 
			if ( fireRowFilterDropDownPopulateEvents )
			{
                UltraGridBase grid = (null == this.Layout) ? null : this.Layout.Grid;
				if ( null != grid )
				{
					AfterRowFilterDropDownPopulateEventArgs eventArgs = new AfterRowFilterDropDownPopulateEventArgs( column, rows, valueList ); 
					grid.FireCommonEvent( CommonEventIds.AfterRowFilterDropDownPopulate, eventArgs );
				}
			}

			// Return true to indicate success
			return true;
		}

		internal bool LoadFilterValueList( Infragistics.Win.ValueList valueList, HeaderUIElement headerElement
			, bool includeFilteredOutRows, FilterValueListOptions options )
		{
			valueList.ValueListItems.Clear( );
			RowFilterMode rowFilterMode = this.RowFilterModeResolved;

			ColumnHeader columnHeader = (ColumnHeader)headerElement.GetContext( typeof( ColumnHeader ), true );
			if ( null == columnHeader )
				return false;

			UltraGridColumn column = columnHeader.Column;
			if ( null == column )
				return false;

			bool ret = false;

			if ( RowFilterMode.AllRowsInBand == rowFilterMode )
			{
				// Pass in null for rows since we want to include entire band.
				//
				ret = LoadFilterValueListHelper( valueList, null, column, includeFilteredOutRows, options );
			}
			else if ( RowFilterMode.SiblingRowsOnly == rowFilterMode )
			{
				RowsCollection rows = (RowsCollection)headerElement.GetContext( typeof( RowsCollection ), true );
				
				if ( null != rows ) 
				{
					ret = LoadFilterValueListHelper( valueList, rows, column, includeFilteredOutRows, options );
				}
				else
				{
					ret = false;
				}
			}
			else
				return false;

			return ret;
		}

		#endregion // LoadFilterValueListHelper

		/// <summary>
		/// Returns true if any band filters or the auto-complete filter is active.
		/// </summary>
		internal bool AreAnyBandFiltersActive
		{
			get
			{
				RowFilterMode rowFilterMode = this.RowFilterModeResolved;

				if ( this.HasColumnFilters
					&& RowFilterMode.AllRowsInBand == rowFilterMode )
				{
					return this.ColumnFilters.IsAnyColumnFilterActive;
				}

                if (layout != null && layout.AutoCompleteFilterCondition != null)
					return true;

				return false;
			}
		}


		#region Summaries
		
		/// <summary>
		/// Collection of summary column calculation that are to be performed on this band's		
		/// rows or on the rows within the groups in this band.
		/// </summary>
		/// <remarks>
		/// <para class="body">Summaries collection holds SummarySettings objects each of which defines a calculation to be performed on the rows this band or on the band's groups.</para>
		/// <para class="body">If a band does not have a SummarySettings object in its collection, its rows collection will not have any summary values calculated.</para>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content ), LocalizedDescription("LD_UltraGridBand_P_Summaries")]
		public SummarySettingsCollection Summaries
		{
			get 
			{ 
				if ( this.summaries == null )
				{
					this.summaries = new SummarySettingsCollection( this );
					((SubObjectBase)this.summaries).SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}

				return this.summaries; 
			}
		}

		internal bool SummaryFooterCaptionVisibleResolved
		{
			get
			{
				if ( this.HasOverride && this.Override.ShouldSerializeSummaryFooterCaptionVisible( ) )
					return DefaultableBoolean.False != this.Override.SummaryFooterCaptionVisible;

				if ( null == this.Layout )
					return true;

                return this.Layout.SummaryFooterCaptionVisibleDefault;
            }
        }

		/// <summary>
		/// Caption that appears in SummaryFooter's cell corresponding to the band's header cell.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Caption that appears in the SummaryFooter. UltraGridBand.SummaryFooterCaption specifies the caption to be displayed in the cell corresponding to the band header cell.
		/// </para>
		/// </remarks>
		[ Localizable( true ), LocalizedDescription("LDR_SummaryFooterCaption") ]
		public string SummaryFooterCaption
		{
			get
			{
				if ( null == this.summaryFooterCaption )
				{
					if ( null == this.ParentBand )
						return SR.GetString("SummaryFooterCaption_RootRows");
					else
						return SR.GetString("SummaryFooterCaption_ChildBandNonGroupByRows");
				}

				return this.summaryFooterCaption;
			}

			set
			{
				// Trigger the OnPropChange because the the objects that draw footer
				// caption need to know when this value changes.
				if ( string.Compare( this.summaryFooterCaption, value, false, System.Globalization.CultureInfo.CurrentCulture ) != 0 )
				{
					this.summaryFooterCaption = value;
					this.NotifyPropChange( PropertyIds.SummaryFooterCaption );
				}
			}
		}

		internal string SummaryFooterCaptionInternal
		{
			get
			{
				return this.summaryFooterCaption;
			}
		}

		/// <summary>
		/// Used internally by the serialization process
		/// </summary>
		protected bool ShouldSerializeSummaryFooterCaption( ) 
		{
			return null != this.summaryFooterCaption;
		}
		
		/// <summary>
		/// Resets the SummaryFooterCaption to initial default value.
		/// </summary>
		public void ResetSummaryFooterCaption( ) 
		{
			this.SummaryFooterCaption = null;
		}
		internal bool HasSummaries
		{
			get
			{
				return null != this.summaries && this.summaries.Count > 0;
			}
		}

		/// <summary>
		/// Used internally by the serialization process
		/// </summary>
		protected bool ShouldSerializeSummaries( ) 
		{
			return this.HasSummaries;
		}
		
		/// <summary>
		/// Clears out the summaries.
		/// </summary>
		public void ResetSummaries( ) 
		{
			if ( null != this.summaries )
				this.summaries.Clear( );
		}

		// Dirties the summaries of this band and its ancestor bands so that they get
		// recalculated, and repaints the grid if any summary values changed.
		internal void InternalRefreshSummaries( )
		{
			// Bands before this one can affect the summaries of this band. 
			// Iterate up the band hierarchy to find these bands.
			UltraGridBand band = this; 
			bool isSummaryDisplayDirty = false;
			while ( null != band )
			{
				if ( band.HasSummaries )
				{
					isSummaryDisplayDirty = band.Summaries.DirtySummarySettings( this ) || isSummaryDisplayDirty;
				}
				band = band.ParentBand;
			}

			// Repaint the display area if necessary.
			if ( isSummaryDisplayDirty && null != this.Layout )
				this.Layout.DirtyGridElement( );
		}
		#endregion // Summaries

		#region OrderedColumnHeaders

		
		private void InitializeOrderedColumns( ) 
		{
			this.orderedColumnsDirty = false;

			int	count = this.Columns.Count;

			if ( count < 10 )
				count = 10;

			// Create the headers collection if needed
			if ( this.orderedColumns == null )
			{
				this.orderedColumns = new HeadersCollection( count );
			}
			else
			{
				this.orderedColumns.InternalClear();
				this.orderedColumns.Capacity = count;
			}


			for ( int j = 0; j < this.Columns.Count; j++ )
			{
				this.orderedColumns.InternalAdd( this.Columns[j].Header );
			}

			// Sort the column headers based on the
			// VisiblePosition properties
			if ( this.orderedColumns.Count > 1 )
				this.orderedColumns.Sort( new HeaderComparer() );

			// Assign VisiblePosition values to the columns
			SetVisiblePositionsToActual( this.orderedColumns );

			// now that we have the headers in the correct order
			// set the flag to make it read only
			this.orderedColumns.SetReadOnly( true );

			// dirty elements that depend on the tab order
			this.DirtyTabOrderedColumns();
		}

		private void InitializeOrderedGroups( ) 
		{
			this.orderedGroupsDirty = false;

			int	count = this.Groups.Count;

			if ( count < 10 )
				count = 10;

			// Create the headers collection if needed
			if ( this.orderedGroups == null )
			{
				this.orderedGroups = new HeadersCollection( count );
			}
			else
			{
				this.orderedGroups.InternalClear();
				this.orderedGroups.Capacity = count;
			}


			for ( int j = 0; j < this.Groups.Count; j++ )
			{
				this.orderedGroups.InternalAdd( this.Groups[j].Header );
			}

			// Sort the group headers based on the
			// VisiblePosition properties
			if ( this.orderedGroups.Count > 1 )
				this.orderedGroups.Sort( new HeaderComparer() );

			// Assign VisiblePosition values to the groups
			SetVisiblePositionsToActual( this.orderedGroups );

			// now that we have the headers in the correct order
			// set the flag to make it read only
			this.orderedGroups.SetReadOnly( true );

			// dirty elements that depend on the tab order
			this.DirtyTabOrderedColumns();
		}

		// accessor method for the header array that contains
		// the columns in their sorted order
		internal HeadersCollection OrderedColumnHeaders 
		{
			get 
			{
				if ( this.orderedColumns == null ||
					 this.orderedColumns.Count != this.Columns.Count ||
					 this.orderedColumnsDirty )
					this.InitializeOrderedColumns();

				return this.orderedColumns;
			}
		}

		// accessor method for the header array that contains
		// the groups in their sorted order
		internal HeadersCollection OrderedGroupHeaders 
		{
			get 
			{
				if ( orderedGroups == null ||
					orderedGroups.Count != Groups.Count ||
					this.orderedGroupsDirty )
					InitializeOrderedGroups();

                return orderedGroups; 
			}
		}

		internal bool HasOrderedGroups
		{
			get { return null != this.orderedGroups && this.orderedGroups.Count > 0; }
		}

		internal bool HasGroups
		{
			get { return null != this.groups && this.groups.Count > 0; }
		}

		internal HeadersCollection OrderedHeaders
		{
			get
			{
				return this.GroupsDisplayed ? this.OrderedGroupHeaders : this.OrderedColumnHeaders;
			}
		}

		internal List<HeaderBase> GetOrderedGroupHeadersClone( )
		{
			List<HeaderBase> list = new List<HeaderBase>( this.OrderedGroupHeaders.Count );
			for ( int i = 0; i < this.OrderedGroupHeaders.Count; i++ )
				list.Add( this.OrderedGroupHeaders[i] );
			
			return list;
		}

		// Returns the ordered column headers in a list.
		// 
		internal List<HeaderBase>	OrderedColsClone
		{
			get
			{
				List<HeaderBase> list = new List<HeaderBase>( this.OrderedColumnHeaders.Count );

				if ( null != list )
				{
					for ( int i = 0; i < this.OrderedColumnHeaders.Count; i++ )
					{
						ColumnHeader col = this.OrderedColumnHeaders[i] as ColumnHeader;
						
						if ( null != col )
							list.Add( col );
					}
				}

				return list;
			}
		}

		#endregion //OrderedColumnHeaders

		#region GetChildBandCount

		internal int GetChildBandCount( )
		{
			return this.GetChildBandCount( false );
		}

		internal int GetChildBandCount( bool excludeHidden )
		{
			if ( excludeHidden )
			{
				if ( this.hidden || ! this.layout.ViewStyleImpl.IsMultiBandDisplay )
					return 0;
			}

			int childBandCount = 0;

			BandsCollection bands = this.layout.SortedBands;

			// loop thru the sorted band list and ++ 
			// the count for each band that has this 
			// band as a parent
			//
			int band_count = bands.Count;

			if ( band_count > 1 )
			{
				int startIndex = bands.IndexOf( this );

				if ( startIndex >= 0 )
				{
					for ( int i = 1 + startIndex; i < band_count; i++ )
					{
						UltraGridBand band = bands[i];

						if ( band.ParentBand == this )
						{
							if ( excludeHidden )
							{
								if ( band.HiddenResolved )
									continue;
							}

							childBandCount++;
						}
					}
				}
			}

			return childBandCount;
		}
		#endregion //GetChildBandCount

		#region List And BindingList

		internal IBindingList BindingList
		{
			get
			{
                return this.List as IBindingList;
			}
		}

		internal IList List
		{
			get
			{
				CurrencyManager currencyManager = this.bindingManager as CurrencyManager;

				if ( null != currencyManager )
				{
					cachedList = null;
					return currencyManager.List;
				}

                Type type;

				if ( null == this.cachedList && null == this.ParentBand
					&& null != this.Layout && null != this.Layout.Grid )
				{
					object dataSource = this.Layout.Grid.DataSource;

					if ( dataSource != null && Infragistics.Win.DataBindingUtils.ImplementsGenericIEnumerable( dataSource.GetType(), out type ) )
						this.cachedList = Activator.CreateInstance(typeof(List<>).MakeGenericType(type), new object[]{ dataSource }) as IList;
				}

				return this.cachedList;
			}
		}

		#endregion //List And BindingList

		#region GetCurrentParentRows

		internal RowsCollection GetCurrentParentRows( bool initializeIfNeeded )
		{
			return GetCurrentParentRows( initializeIfNeeded, false );
		}

		internal RowsCollection GetCurrentParentRows( bool initializeIfNeeded, bool dontSyncRows )
		{
            if (null == this.parentBand)
				return this.layout.Rows;

            UltraGridRow parentRow = parentBand.GetCurrentRow( false, dontSyncRows );

            if (null == parentRow || null == parentRow.ChildBands)
				return null;

			// Only expose child rows once they've been initialized unless asked to
			// initialize them.
			//
			if ( ! initializeIfNeeded && ! parentRow.ChildBands[this].HaveRowsBeenInitialized )
				return null;

			return parentRow.ChildBands[this].TopLevelRows;
		}

		#endregion //GetCurrentParentRows
		
		#region GetCurrentParentRowsForAddNew

		// Returns the rows collection a new row of this band should be added to, based
		// on the active row of the layout.
		//
		internal RowsCollection GetCurrentParentRowsForAddNew( )
		{
			UltraGrid grid = null != this.Layout ? this.Layout.Grid as UltraGrid : null;

			if ( null == grid || this.IsRootBand )
				return this.GetCurrentParentRows( true );

			UltraGridRow row = this.Layout.ActiveRow;

			if ( null == row )
				return null;

			UltraGridBand band = row.Band;

			if ( band == null )
				return null;

			if ( band.IsTrivialDescendantOf( this ) )
			{
				row = row.GetAncestorRow( this );
				return null != row ? row.ParentCollection : null;
			}

            // Walk up the ancestors of the active row looking for a row of the parent band
            // that has this band as a child band.

			UltraGridBand parent_band = this.ParentBand;
			UltraGridRow rowAlongHierarchy = row ;

			do
			{
				if ( rowAlongHierarchy.Band == parent_band )
				{
					ChildBandsCollection collection = rowAlongHierarchy.ChildBands;
					
					if ( null != collection && collection.Exists( this ) )
					{
						return collection[ this ].Rows;
					}
				}
				rowAlongHierarchy = rowAlongHierarchy.ParentRow;
			}
			while ( null != rowAlongHierarchy );
			
			return null;
		}
				
		#endregion GetCurrentParentRowsForAddNew

		#region OnListChanged

		/// <summary>
		/// The ListChanged event handler
		/// </summary>
		/// 
		private void OnListChanged (object sender, ListChangedEventArgs e)
		{
			if ( binding_debug )
			{
				if ( this.ParentBand != null )
					Debug.WriteLine( "OnListChanged on band: " + this.ParentBand.Index.ToString( ) + " Hashcode:" + this.ParentBand.GetHashCode( ).ToString( ) );
			}

            this.BumpHeaderCheckBoxSynchronizationVersion();

			switch (e.ListChangedType)
			{
				case ListChangedType.ItemAdded :
				case ListChangedType.ItemDeleted :
					if ( IsCurrentRowRowsCollectionCreated( ) )
					{
						RowsCollection rowsColl = GetCurrentParentRows(false);
						if (rowsColl != null)
							rowsColl.OnListChangedHelper(e, true);
					}
					break;
			}

			switch ( e.ListChangedType )
			{
				case ListChangedType.PropertyDescriptorAdded :
				case ListChangedType.PropertyDescriptorDeleted :
				case ListChangedType.PropertyDescriptorChanged :
					// If the PropertyDescriptorChanged notification has no property descriptor,
					// bubble it up to the parent band.
					//
					if ( e.ListChangedType == ListChangedType.PropertyDescriptorChanged
						&& null != this.parentColumn && e.PropertyDescriptor == null 
						&& null != this.parentBand  )
					{
						this.parentBand.OnListChanged( sender, e );
						return;
					}					

					if ( e.ListChangedType == ListChangedType.PropertyDescriptorChanged )
					{
                        // Recognize when a rename maps to another key-based reference
                        int columnIndex = e.OldIndex;
                        if (columnIndex >= 0 && columnIndex<this.Columns.Count)
						{
                            UltraGridColumn renamedColumn = Columns[columnIndex];

                            // Has the reference to this column been changed to reference a different column?
                            if (renamedColumn.FormulaHolder.CalcReference.ElementName != renamedColumn.Key)
                            {
                                Columns[columnIndex].FormulaHolder.RemoveReferenceFromCalcNetwork();
                                Columns[columnIndex].FormulaHolder.AddReferenceToCalcNetwork();
                            }
                        }
					} 

					ColumnAddedRemovedChangedHandler( e );
					break;
			}
		}
		#endregion // OnListChanged
	}
}
