#region Using directives
using System;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;
using System.ComponentModel;

using System.Drawing;

using System.Data;
using System.Collections.Generic;
using Infragistics.Win.Misc;
using Infragistics.Shared;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using Infragistics.Win.Layout;
using System.Diagnostics.CodeAnalysis;
#endregion Using directives



namespace Infragistics.Win.UltraWinGrid
{
    #region UltraGridBand
    /// <summary>
	/// Represents one level in the hierarchical structure of rows displayed by the UltraWinGrid. Each band has an associated set of properties that define the appearance and behavior of a specified level of rows displayed by the UltraWinGrid.
	/// </summary>
	/// <remarks>
	/// <para class="body">A UltraGridBand object determines the properties for its corresponding level in the row and column structure of an UltraWinGrid. UltraGridBand objects are members of a <see cref="BandsCollection">BandsCollection</see> of the <see cref="UltraGridLayout">UltraGridLayout</see> object. When the grid loads data each UltraGridBand within the <b>BandsCollection</b> object corresponds to data at an associated level of the data structure. For example, in the data structure defined by the dataset created by the following code: <c>DataRelation.Add("relation", masterTable, detailTable)</c>, UltraGridBand[0] is created from the masterTable and UltraGridBand[1] is created from detailTable.</para>
	/// <para class="body">You can add new bands to the BandsCollection by calling the <see cref="BandsCollection.Add()">Add</see> method.</para>
	/// <para class="body">You use the <b>UltraGridBand</b> object to select the level to for which you are specifying properties. When you enable the property pages with a particular level selected, the property pages display only properties available for the level you selected.</para>
	/// <para class="body">The first level you specify the appearance for is the lowest level (also called <b>Band 0</b>) Normally, Band 0 is what you see when you first display an UltraWinGrid. To specify the appearance of the other levels in the header and row group in the UltraWinGrid, you select the UltraGridBand whose object corresponds to the group.</para>
	/// <para class="body">The descriptions of the UltraWinGrid property pages use  the term the term <i>active band</i> to specify the currently active object in the <b>BandsCollection</b> of the <b>UltraWinGridLayout</b> object. You select the active band through its UltraGridBand object.</para>
	/// </remarks>
	public partial class UltraGridBand : KeyedSubObjectBase, ISelectionStrategyProvider,     
	ISerializable, Infragistics.Win.Layout.ILayoutGroup
	{
		#region Construction

		#region BuildSynchronizedColLists
		internal void BuildSynchronizedColLists( SynchedBandAbove pSynchedBandAbove )
		{
			if ( this.CardView )
				return;
	
			BandsCollection sortedBands = this.Layout.SortedBands;
			if ( null == sortedBands || sortedBands.Count <= 1 )
				return;

			ViewStyleBase style = this.layout.ViewStyleImpl;

			// Exclude silbling bands if gorups are displayed.
			// 
			bool isFirstBandAndOpen = this.AllowColSizingResolved == AllowColSizing.Synchronized && ! this.GroupsDisplayed;

			bool addColsToSyncColsList = isFirstBandAndOpen;

			HeadersCollection ordHeaders = this.OrderedHeaders;
			
			// If synchronized colsizing is set then go through the headers collection
			// and synchronize it. This is done so that if row layout is used then
			// all the merged cells within a row are synchronized with each other.
			// 
			if ( null != ordHeaders && isFirstBandAndOpen )
			{
				for ( int i = 0; i < ordHeaders.Count; i++ )
				{
					HeaderBase header = ordHeaders[ i ];					
					if ( ! header.Hidden )
						header.AddColsToSyncColsList( pSynchedBandAbove );
				}
			}

			// Header heights can be different in the bands at the same level if
			// some of them are multi-line. In this case we need to place all
			// these headers in the sorted band list next to each other and also
			// sort them by their level.
			// 
			List<UltraGridBand> bands = new List<UltraGridBand>( this.Layout.SortedBands.Count );
			for ( int i = 0; i < sortedBands.Count; i++ )
			{
				// Such bands will not have parent bands and thus GetSiblingBands 
				// method will not work correctly.
				// 
				if ( sortedBands[i].CardView )
					continue;

				if ( style.HasMultiRowTiers )
				{
					int xLevel = sortedBands[i].HierarchicalLevel;

					int insertAt;
					for ( insertAt = 0; insertAt < bands.Count; insertAt++ )
					{
						UltraGridBand bnd = bands[ insertAt ];
						if ( bnd.HierarchicalLevel > xLevel ||
							( bnd.HierarchicalLevel == xLevel && bnd.Index > i ) )
						{
							break;
						}
					}

					bands.Insert( insertAt, sortedBands[i] );
				}
				else
				{
					bands.Add( sortedBands[i] );
				}
			}

			// Now we just have to synchronize bands. We need to synchronize them
			// based on their order so just go through the headers collection and
			// synchronize the corresponding headers that are above.
			// The first column whose header is above the first headers
			// is used as the synch master.
			//
			if ( style.IsMultiBandDisplay && null != sortedBands )
			{	
				bool foundFirstBand = false;

				// Create a synced band linked list to keep track of bands that should be in the
				// same synced list.
				// 
				SynchedBandAbove synchedBandThis = new SynchedBandAbove( this, pSynchedBandAbove );

				for ( int i = 0; i < bands.Count; i++ )
				{
					UltraGridBand band = bands[i];
                
					if ( band.HiddenResolved )
						continue;

					if ( ! foundFirstBand )
					{
						foundFirstBand = this == band;
						continue;
					}

					// If row layout functionality is used (HasMultiRowTiers) then
					// build a different list of bands that will then check whether it needs to be
					// synchronized or not base on overlap of row heights instead of overlap of column
					// widths.
					//
					if ( style.HasMultiRowTiers )
					{
						if ( band.ParentBand == this.ParentBand )
						{
							band.BuildSynchronizedColLists( addColsToSyncColsList ? synchedBandThis : pSynchedBandAbove );

							// Return out of the loop since we have already taken care of 
							// splitt headers and we don't want to mess with it again.
							//
							return;
						}
						else
						{
							band.BuildSynchronizedColLists( null );

							// Return out of the loop since we have already taken care of 
							// splitt headers and we don't want to mess with it again.
							//
							return;
						}
					}

					band.BuildSynchronizedColLists( addColsToSyncColsList ? synchedBandThis : pSynchedBandAbove );
						return;
				}
			}
			return;
		}
		#endregion // BuildSynchronizedColLists

		#region GetColAtSyncPosition
		/// <summary>
		/// Given the sync position returns the column whose [SyncPosition,SyncPosition + Width] range contains this value.
		/// Use the VisibleColHeader's TotalColSyncPositions to get the sync position.
		/// </summary>
		internal UltraGridColumn GetColAtSyncPosition( int nSyncPosition, int nLevel, ColScrollRegion exclusiveRegion )
		{
			UltraGridColumn col = null;

			int totalSyncPositions = 0;
			int totalPositions = 0;
			for ( int i = 0; i < this.OrderedHeaders.Count; i++ )
			{
				HeaderBase header = this.OrderedHeaders[ i ];	

				if ( ! header.Hidden && header.ExclusiveColScrollRegion == exclusiveRegion )
				{
					totalPositions = header.GetTotalColSyncPositions( exclusiveRegion ); 
					
					if ( totalPositions > 0 && totalPositions + totalSyncPositions > nSyncPosition )
					{
						return header.GetColAtRelativeSyncPosition(
							nSyncPosition - totalSyncPositions, 
							nLevel, totalPositions,
							exclusiveRegion );
					}
					else
					{
						totalSyncPositions += totalPositions;
					}
				}
			}		
			return col;
		}
		#endregion // GetColAtSyncPosition		
    
		#endregion // Construction

		#region Sorted Columns

		#region SetSortedColumn

		// SortedColumnsCollection also needs to know if the sorted column is a group-by
		internal void SetSortedColumn(UltraGridColumn column, SortIndicator sortIndicator, bool clearExisting)
		{
			this.SortedColumns.SetSortedColumn(column, sortIndicator, column.IsGroupByColumn, clearExisting, true);
		}

		internal bool HasGroupBySortColumns
		{
			get
			{
				if (this.Layout != null && this.Layout.ViewStyleBand != ViewStyleBand.OutlookGroupBy)
					return false;

				if (this.sortedColumns == null || this.sortedColumns.Count <= 0)
					return false;

				return this.sortedColumns[0].IsGroupByColumn;
			}
		}

		internal void SetSortedColumn(UltraGridColumn column, SortIndicator sortIndicator, bool isGroupBy, bool clearExisting)
		{
			this.SortedColumns.SetSortedColumn(column, sortIndicator, isGroupBy, clearExisting, true);
		}

		#endregion // SetSortedColumn
    
		#region SetOrderedCols

		internal void SetOrderedCols( List<HeaderBase> newOrderedColHeaders, HeaderBase[] movedHeaderClones )
		{
			// reorder the columns
			this.OrderedColumnHeaders.InternalClear();
            
			for ( int i = 0; i < newOrderedColHeaders.Count; i++ )
				orderedColumns.InternalAdd( newOrderedColHeaders[ i ].Column.Header );

			// We should be sending notifications when we are reordering the columns.
			// 
			for ( int i = 0; i < this.OrderedColumnHeaders.Count; i++ )
			{
				UltraGridColumn column = this.OrderedColumnHeaders[i].Column;
				column.NotifyPropChange( PropertyIds.VisiblePosition );
			}

			if ( this.UseFixedHeaders && null != movedHeaderClones )
				this.OnHeadersDropped( movedHeaderClones );
			else
				this.SetVisiblePositionsToActual( );
		}

		internal bool SetOrderedGroups( List<HeaderBase> newOrderedGroupsHeaders, HeaderBase[] movedHeaderClones )
		{	
			// reorder the columns
			this.OrderedGroupHeaders.InternalClear();
            
			for ( int i = 0; i < newOrderedGroupsHeaders.Count; i++ )
				orderedGroups.InternalAdd( newOrderedGroupsHeaders[ i ].Group.Header );

			// We should be sending notifications when we are reordering the groups.
			// 
			for ( int i = 0; i < this.OrderedGroupHeaders.Count; i++ )
				this.OrderedGroupHeaders[i].NotifyPropChange( PropertyIds.VisiblePosition );

			if ( this.UseFixedHeaders && null != movedHeaderClones )
				this.OnHeadersDropped( movedHeaderClones );
			else
				this.SetVisiblePositionsToActual( );
			
			return true;
		}

		#endregion

		#region SortedColumns

		/// <summary>
		/// Returns the collection of columns that are currently sorted.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[Browsable(false)]
		public SortedColumnsCollection SortedColumns
		{
			get
			{
				if ( null == this.sortedColumns )
					this.sortedColumns = new SortedColumnsCollection( this );
					
				return this.sortedColumns; 
			}
		}
		
		/// <summary>
		/// Indicates whether the UltraWinGrid has any sorted columns.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasSortedColumns
		{
			get
			{
				return (this.sortedColumns != null && this.sortedColumns.Count > 0);
			}
		}

		/// <summary>
		/// Resets the sorted columns by removing all the columns from the 
		/// <b>SortedColumns</b> collection.
		/// </summary>
		/// <remarks>
		/// <para class="body">The ResetSortedCols method is equivalent to removing all sorted columns. This action unsorts all columns in the current sort order.</para>
		/// </remarks>
		public void ResetSortedColumns()
		{
			if ( this.sortedColumns != null )
				this.sortedColumns.InternalClear( );
		}

		internal bool IsSortedColumnsCollectionCreated
		{
			get{ return null != this.sortedColumns; }
		}

		internal SortedColumnsCollection InternalSortedColumns
		{
			get{ return this.sortedColumns; }
		}

		#endregion // SortedColumns

        #endregion // Sorted Columns

		#region ISerializable Implementation

		/// <summary>
		/// For internal use only.
		/// Implementation of the ISerializable interface.
		/// </summary>
		[SecurityPermissionAttribute( SecurityAction.Demand,
									  Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info,
										  StreamingContext context )
		{
			PropertyCategories propertyCategories = context.Context is PropertyCategories ? (PropertyCategories)context.Context : PropertyCategories.All;           
  
			if ( this.ShouldSerializeAddButtonCaption() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AddButtonCaption", this.addButtonCaption );
			
			if ( this.ShouldSerializeAddButtonToolTipText() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AddButtonToolTipText", this.addButtonToolTipText );
			
			if ( this.ShouldSerializeAutoPreviewField() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AutoPreviewField", this.autoPreviewField );
			
			if ( this.ShouldSerializeAutoPreviewEnabled() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AutoPreviewEnabled", this.autoPreviewEnabled );
			
			if ( this.ShouldSerializeAutoPreviewMaxLines() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AutoPreviewMaxLines", this.autoPreviewMaxLines );
			
			if ( this.ShouldSerializeCardView() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "CardView", this.cardView );
			
			if ( this.ShouldSerializeColHeaderLines() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ColHeaderLines", this.colHeaderLines );
			
			if ( this.ShouldSerializeColHeadersVisible() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ColHeadersVisible", this.colHeadersVisible );

			if ( this.ShouldSerializeExpandable() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Expandable", this.expandable );

			if ( this.ShouldSerializeIndentation() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Indentation", this.indentation );

			if ( this.ShouldSerializeGroupHeaderLines() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "GroupHeaderLines", this.GroupHeaderLines );
			
			if ( this.ShouldSerializeGroupHeadersVisible() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "GroupHeadersVisible", this.groupHeadersVisible );
			
			if ( this.ShouldSerializeHeaderVisible() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "HeaderVisible", this.headerVisible );
			
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Key", this.Key );
			
			base.SerializeTag( info );

			if ( this.ShouldSerializeLevelCount() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "LevelCount", this.levelCount );
			
			if ( this.ShouldSerializeScrollTipField() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ScrollTipField", this.scrollTipField );
			
			if ( this.ShouldSerializeOverride() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Override", this.Override);
			
			if ( this.ShouldSerializeCardSettings() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "CardSettings", this.cardSettings );
			
			if ( this.ShouldSerializeAutoPreviewIndentation() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AutoPreviewIndentation", this.autoPreviewIndentation );			
			
			if ( null != this.parentBand )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ParentIndex", this.parentBand.Index );
			else if ( -1 != this.parentIndex )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ParentIndex", this.parentIndex );
			
			if ( this.ShouldSerializeColumns() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Columns", this.columns );
			
			if ( ( propertyCategories & PropertyCategories.Groups ) == PropertyCategories.Groups
				 && this.ShouldSerializeGroups()  )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Groups", this.groups );
			
			if ( ( propertyCategories & PropertyCategories.SortedColumns ) == PropertyCategories.SortedColumns &&
				this.ShouldSerializeSortedColumns() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "SortedCols", this.sortedColumns );
			
			if ( this.Header.ShouldSerialize() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Header", this.Header );
			
			if ( this.ShouldSerializeHidden() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Hidden", this.Hidden );

			if ( this.ShouldSerializeSummaryFooterCaption() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "SummaryFooterCaption", this.summaryFooterCaption );
			
			if ( this.ShouldSerializeSummaries() &&
				( PropertyCategories.Summaries == ( propertyCategories & PropertyCategories.Summaries ) ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Summaries", this.Summaries );

			if ( ( propertyCategories & PropertyCategories.ColumnFilters ) == PropertyCategories.ColumnFilters &&
				this.ShouldSerializeColumnFilters( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ColumnFilters", this.ColumnFilters );

			if ( this.ShouldSerializeMinRows() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MinRows", this.MinRows );

			if ( this.ShouldSerializeMaxRows() )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MaxRows", this.MaxRows );

			if ( this.XsdSuppliedConstraints != 0 )
				Utils.SerializeProperty( info, "XsdSuppliedConstraints", this.XsdSuppliedConstraints );

			if ( this.ShouldSerializeRowLayoutLabelPosition() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "RowLayoutLabelPosition", this.RowLayoutLabelPosition );

			if ( this.ShouldSerializeRowLayoutLabelStyle() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "RowLayoutLabelStyle", this.RowLayoutLabelStyle );

			if (this.ShouldSerializeRowLayouts())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "RowLayouts", this.rowLayouts);

			if (this.ShouldSerializeIndentationGroupByRow())
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "IndentationGroupByRow", this.IndentationGroupByRow );

			if (this.ShouldSerializeIndentationGroupByRowExpansionIndicator())
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "IndentationGroupByRowExpansionIndicator", this.IndentationGroupByRowExpansionIndicator );

			if ( this.ShouldSerializeExcludeFromColumnChooser() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ExcludeFromColumnChooser", this.excludeFromColumnChooser );

			if ( this.ShouldSerializeSpecialRowPromptField() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "SpecialRowPromptField", this.specialRowPromptField );

			if ( this.ShouldSerializeRowEditTemplate() )
			{
				string name = this.rowEditTemplate != null 
					? ( (System.Windows.Forms.Control)this.rowEditTemplate ).Name
					: this.rowEditTemplateControlName;			  

				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "RowEditTemplateControlName", name );
			}

			if ( this.ShouldSerializeVisiblePosition( ) )
				Utils.SerializeProperty( info, "VisiblePosition", this.VisiblePosition );

            if (this.ShouldSerializeRowLayoutStyle()) 
                Utils.SerializeProperty(info, "RowLayoutStyle", this.RowLayoutStyle);
		}		
		#endregion // ISerializable Implementation

		#region UltraGridBand (constructor)

		/// <summary>
		/// For internal use only.  
		/// Constructor used when deserializing.
		/// </summary>
		protected UltraGridBand( SerializationInfo info, StreamingContext context )
		{          
			this.parentIndex = -1;

			// Initialize the row layout related properties to appropriate default values.
			//
			this.verifiedRowLayoutCacheVersion = -1;
            this.preferredRowLayoutSize = Size.Empty;
			this.preferredHeaderLayoutSize = Size.Empty;
			this.minimumRowLayoutSize = Size.Empty;
			this.minimumHeaderLayoutSize = Size.Empty;

			this.verifiedFixedHeadersVersion = -1;
			this.verifiedIsFilterUIEnabledVersionNumber = -1;

			this.maxRows = int.MaxValue;

			this.indentationGroupByRow = -1;
			this.indentationGroupByRowExpansionIndicator = -1;

			excludeFromColumnChooser = ExcludeFromColumnChooser.Default;

			this.cachedAddButtonCaptionResolved = null;

            this.propertyCache = new Infragistics.Win.AppStyling.StylePropertyCache( 82 );

			this.synchronizedColListsDirty = true;

			this.groupsVersion = -1;

			this.autoFit_columnLastAdjustmentFullyAppliedToIndex = -1;

			this.verifiedGrandVerifyVersion = -1;

			this.cachedRowSelectorNumberWidth = -1;
			this.cachedRowSelectorNumberWidth_VerifiedVersion = -1;

			this.checkStateCache = new Dictionary<UltraGridColumn, CheckState>();
			this.checkStateCacheValidHashTable = new Dictionary<UltraGridColumn, bool>();


			PropertyCategories propertyCategories = context.Context is PropertyCategories ? (PropertyCategories)context.Context : PropertyCategories.All;

			this.Reset();  

			this.layout		= null;
			this.parentBand = null;
			this.parentColumn = null;

			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				SerializationEntry entry = enumerator.Current;

				switch ( entry.Name )       
				{
					case "AddButtonCaption":
						this.addButtonCaption = (string)Utils.DeserializeProperty( entry, typeof( string ), this.addButtonCaption );
						break;
					case "AddButtonToolTipText":
						this.addButtonToolTipText = (string)Utils.DeserializeProperty( entry, typeof( string ), this.addButtonToolTipText );
						break;
					case "AutoPreviewField":
						this.autoPreviewField = (string)Utils.DeserializeProperty( entry, typeof( string ), this.autoPreviewField );
						break;
					case "AutoPreviewEnabled":
						this.autoPreviewEnabled = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.autoPreviewEnabled );
						break;
					case "AutoPreviewIndentation":
						this.autoPreviewIndentation = (int)Utils.DeserializeProperty( entry, typeof( int ), this.autoPreviewIndentation );
						break;
					case "AutoPreviewMaxLines":
						this.autoPreviewMaxLines = (int)Utils.DeserializeProperty( entry, typeof( int ), this.autoPreviewMaxLines );
						break;
					case "CardView":
						this.cardView = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.cardView );
						break;
					case "ColHeaderLines":
						this.colHeaderLines = (int)Utils.DeserializeProperty( entry, typeof( int ), this.colHeaderLines );
						break;
					case "ColHeadersVisible":
						this.colHeadersVisible = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.colHeadersVisible );
						break;
					case "Expandable":
						this.expandable = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.expandable );
						break;
					case "Indentation":
						this.indentation = (int)Utils.DeserializeProperty( entry, typeof( int ), this.indentation );
						break;
					case "GroupHeaderLines":
						this.GroupHeaderLines = (int)Utils.DeserializeProperty( entry, typeof( int ), this.GroupHeaderLines );
						break;
					case "GroupHeadersVisible":
						this.groupHeadersVisible = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.groupHeadersVisible );
						break;
					case "HeaderVisible":
						this.headerVisible = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.headerVisible );
						break;
					case "Key":
						this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), this.Key );
						break;
					case "Tag":
						base.DeserializeTag( entry );
						break;
					case "LevelCount":
						this.levelCount = (int)Utils.DeserializeProperty( entry, typeof( int ), this.levelCount );
						break;
					case "ScrollTipField":
						this.scrollTipField = (string)Utils.DeserializeProperty( entry, typeof( string ), this.scrollTipField );
						break;
					case "Override":
						this.overrideObj = (UltraGridOverride)Utils.DeserializeProperty( entry, typeof( UltraGridOverride ), null );
						break;
					case "CardSettings":
						this.cardSettings = (UltraGridCardSettings)Utils.DeserializeProperty( entry, typeof( UltraGridCardSettings ), null );
						break;
					case "ParentIndex":
						this.parentIndex = (int)Utils.DeserializeProperty( entry, typeof( int ), this.parentIndex );
						break;
					case "Columns":
						this.columns = (ColumnsCollection)Utils.DeserializeProperty( entry, typeof( ColumnsCollection ), null );
						break;
					case "Groups":
						if ( PropertyCategories.Groups != ( propertyCategories & PropertyCategories.Groups ) )
						{
							break;
						}
						this.groups = (GroupsCollection)Utils.DeserializeProperty( entry, typeof( GroupsCollection ), null );
						break;
					case "SortedCols":
						if ( PropertyCategories.SortedColumns != ( propertyCategories & PropertyCategories.SortedColumns ) )
						{
							break;
						}
						this.sortedColumns = (SortedColumnsCollection)Utils.DeserializeProperty( entry, typeof( SortedColumnsCollection ), null );
						break;
					case "Header":
						this.header = (BandHeader)Utils.DeserializeProperty( entry, typeof( BandHeader ), null );  
						break;
					case "Hidden":
						this.hidden = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.hidden );
						break;
					case "SummaryFooterCaption":
						this.summaryFooterCaption = (string)Utils.DeserializeProperty( entry, typeof( string ), this.summaryFooterCaption );
						break;
					case "Summaries":
						this.summaries = (SummarySettingsCollection)Utils.DeserializeProperty( entry, typeof( SummarySettingsCollection ), null );
						break;

					case "ColumnFilters":
						this.columnFilters = (ColumnFiltersCollection)Utils.DeserializeProperty( entry, typeof( ColumnFiltersCollection ), null );
						break;

					case "UseRowLayout":
						// Deserialization order doesn't guarantee that set_UseRowLayout be getting called
						// before the columns deserialization and thus the column format info gets removed
						// as 'standard' grid.
						// 
						bool useRowLayout = (bool)Utils.DeserializeProperty( entry, typeof( bool ), false );
						this.rowLayoutStyle = useRowLayout ? RowLayoutStyle.ColumnLayout : RowLayoutStyle.None;
						break;
					case "MinRows":
						this.minRows = (int)Utils.DeserializeProperty( entry, typeof( int ), 0 );
						break;

					case "MaxRows":
						// Use a deafult to is int.MaxValue.
						// 
						this.maxRows = (int)Utils.DeserializeProperty( entry, typeof( int ), int.MaxValue );
						break;

					case "XsdSuppliedConstraints":
						this.xsdSuppliedConstraints = (XsdConstraintFlags)Utils.DeserializeProperty( entry, typeof(XsdConstraintFlags), this.xsdSuppliedConstraints );
						break;

					case "RowLayouts":
						this.rowLayouts = (RowLayoutsCollection)Utils.DeserializeProperty( entry, typeof( RowLayoutsCollection ), null );
						break;
					case "RowLayoutLabelPosition":
						this.rowLayoutLabelPosition = (LabelPosition)Utils.DeserializeProperty( entry, typeof( LabelPosition ), this.rowLayoutLabelPosition );
						break;
					case "RowLayoutLabelStyle":
						this.rowLayoutLabelStyle = (RowLayoutLabelStyle)Utils.DeserializeProperty( entry, typeof( RowLayoutLabelStyle ), this.rowLayoutLabelStyle );
						break;
					case "SpecialRowPromptField":
						this.specialRowPromptField = (string)Utils.DeserializeProperty( entry, typeof( string ), this.specialRowPromptField );
						break;
					case "IndentationGroupByRow":
						this.indentationGroupByRow = (int)Utils.DeserializeProperty( entry, typeof( int ), this.indentationGroupByRow );
						break;
					case "IndentationGroupByRowExpansionIndicator":
						this.indentationGroupByRowExpansionIndicator = (int)Utils.DeserializeProperty( entry, typeof( int ), this.indentationGroupByRowExpansionIndicator );
						break;
						
					case "ExcludeFromColumnChooser":
						this.excludeFromColumnChooser = (ExcludeFromColumnChooser)Utils.DeserializeProperty( entry, typeof( ExcludeFromColumnChooser ), this.excludeFromColumnChooser );
						break;
						
						// Keeps track of name of the row edit template control so after 
						// serialization we can deserialize it.
						// 
					case "RowEditTemplateControlName":
						this.rowEditTemplateControlName = (string)Utils.DeserializeProperty( entry, typeof( string ), this.rowEditTemplateControlName );
						break;
						
					case "VisiblePosition":
						this.visiblePosition = (int)Utils.DeserializeProperty( entry, typeof( int ), this.visiblePosition );
						break;
                    
                    case "RowLayoutStyle":                        
                        this.rowLayoutStyle = (RowLayoutStyle)Utils.DeserializeProperty( entry, typeof( RowLayoutStyle ), RowLayoutStyle.None );
                        break;
				}
			}
		}
		#endregion // UltraGridBand (constructor)

		#region InitSortedColumnsOnDeserialization
		private void InitSortedColumnsOnDeserialization( )
		{
			// Count the columns that have been sorted.
			//
			int nSortedCount = 0;
			int nMaximumSortedIndex = 0;

			if( null != this.columns )
			{
				foreach (UltraGridColumn column in this.columns)
				{
					if ( column.SortIndex >= 0 )
					{
						nSortedCount++;
						nMaximumSortedIndex = Math.Max( nMaximumSortedIndex, column.SortIndex ); 
					}
				}
			}

			// If nothing to do, just return.
			//
			if ( nSortedCount < 1 )
				return;

			// If the sort indexes are not sequential, just
			// exit
			//
			if ( nMaximumSortedIndex != nSortedCount - 1 )
				return;

			// Match sort indexes to the columns. This is for
			// backwards compatibility to version 1.0 and 2.0
			//
			UltraGridColumn[] sortedColumns = new UltraGridColumn[ nSortedCount ];

			foreach (UltraGridColumn col in this.columns)
			{
				if ( col.SortIndex >= 0 )
				{
					// To be more safe, check to see if otherwise if the column 
					// already exists in the sorted indexes.
					//
					if ( null != sortedColumns[ col.SortIndex ] )
						return;

					sortedColumns[ col.SortIndex ] = col;
				}
			}

			if ( null == this.sortedColumns )
				this.sortedColumns = new SortedColumnsCollection( this );
			
			this.sortedColumns.InitDuringDeserialization( sortedColumns );
		}
		#endregion // InitSortedColumnsOnDeserialization
	}
	#endregion // UltraGridBand
}
