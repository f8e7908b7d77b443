#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Win.Layout;

#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Specifies a set of columns, and the header for the set of columns. 
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// A band has a header (exposed through the <see cref="UltraGridBand.Header"/> property) and a collection
	/// of columns (exposed through the <see cref="UltraGridBand.Columns"/> property). A band can be the 
	/// child band of another band.
	/// </p>
	/// </remarks>
	[Serializable]
	[TypeConverter( typeof( UltraGridBand.UltraGridBandTypeConverter ) )]
	public partial class UltraGridBand : Infragistics.Shared.KeyedSubObjectBase, ISelectionStrategyProvider, ISerializable, Infragistics.Win.Layout.ILayoutGroup		
	{

		#region Constants

		internal const int EXPANSION_INDICATOR_WIDTH = 9;
		internal const int ROW_SELECTOR_WIDTH = 19;
		internal const int ROW_SELECTOR_ROW_ICON_WIDTH = 15;
		internal const int PRE_ROW_SELECTOR_WIDTH = 19;
		internal const int MAX_BAND_DEPTH = 100;
		internal const int INTER_SUMMARY_FOOTER_SPACING = 4;
		private const int SPECIAL_ROW_SEPARATOR_HEIGHT = 6;
		internal const int EXTRA_HEADER_HEIGHT_PADDING = 4;
		private const int SUMMARY_LAYOUT_MANAGER_CACHE_LENGTH = 32;

		#endregion // Constants

		#region Private Vars
 
		// UltraGridBand data members
		//
		// Sub objects
		internal ColumnsCollection		columns;
		private GroupsCollection		groups;
		private UltraGridOverride		overrideObj;
		private UltraGridCardSettings	cardSettings;

		// References
		//
		private UltraGridLayout			layout;
		private int						parentIndex = -1;
		private System.Windows.Forms.BindingManagerBase bindingManager;
		private HeadersCollection		orderedColumns;   // columns ordered by origin.
		private HeadersCollection		orderedGroups;		// groups ordered by origin.
		private UltraGridBand			parentBand;
		private UltraGridColumn 		parentColumn;
		private BandHeader				header = null;
		private int verifiedRowLayoutCacheVersion = -1;


		// Metrics
		//
		private int					origin;
		private int					extent;
		private System.Drawing.Size preferredRowLayoutSize = System.Drawing.Size.Empty;
		private System.Drawing.Size preferredHeaderLayoutSize = System.Drawing.Size.Empty;
		private System.Drawing.Size minimumRowLayoutSize = System.Drawing.Size.Empty;
		private System.Drawing.Size minimumHeaderLayoutSize = System.Drawing.Size.Empty;

        int fixedHeadersVerifyVersion;
        private int verifiedFixedHeadersVersion = -1;
        private HeaderBase[] leftFixedHeadersCached;
        private HeaderBase[] rightFixedHeadersCached;

		// Properties
		//
		private string		    addButtonCaption;	
		private string			addButtonToolTipText;
        private string          autoPreviewField;
        private string          scrollTipField;
        
		// Default value cache
		//
        private int              autoPreviewIndentation;
        private bool             autoPreviewEnabled;
        private int              autoPreviewMaxLines;
		private bool			 cardView;
		private int				colHeaderLines;
		private bool			colHeadersVisible;
		private string			dataMember;
		private bool			expandable;
		private int				groupHeaderLines;
		private bool			groupHeadersVisible;
		private bool			headerVisible;
		private int				levelCount;
		private bool			hidden;
		private int				indentation;

		// Behind the scenes related members
		//
		private bool			isSynchronizingRowHeights;
		private int				synchronizationAdjustment;
		private int		        synchronizedRowHeight;
		private int				synchronizedRowHeightVersion = 0;
		private int 		    majorRowHeightVersion;
		private SortedColumnsCollection sortedColumns;
		private bool			orderedColumnsDirty;
		private bool			orderedGroupsDirty;
		private System.EventHandler			positionChangedHandler;
		private System.EventHandler			currentChangedHandler;
		private System.Windows.Forms.ItemChangedEventHandler			itemChangedHandler;
		private System.ComponentModel.CollectionChangeEventHandler		bindingsChangedHandler;
		private System.ComponentModel.ListChangedEventHandler			listChangedHandler;

		// Cached data
		//
		private int				cachedColHdrFontHeight;
		private int				cachedGroupHdrFontHeight;
		private int				cachedRowFontHeight;
		private int				cachedCardLabelFontHeight;
		private int				cachedCardCaptionFontHeight;
		private int				cachedCardHeight;
		private int				cachedCardLabelAreaWidth;
		private	int				cachedCardCellAreaWidth;
		private bool			isColHdrFontHeightCached;
		private bool			isGroupHdrFontHeightCached;
		private bool			isRowFontHeightCached;
		private bool			isMinRowHeightCached;
		private bool			isCardLabelFontHeightCached;
		private bool			isCardCaptionFontHeightCached;
		private bool			isColumnCardFontCacheDirty;
		private bool			isRowHeightDirty;
		private int				cachedRowSelectorNumberWidth = -1;
		private int				cachedRowSelectorNumberWidth_VerifiedVersion = -1;

		// Misc
		//
		private int				groupByHierarchyVersion;
		private int				groupsVersion = -1;
		private int				columnsVersion;
		internal bool			inAddNew;
		internal UltraGridRow	addedRow;
		private bool			hookIntoList;
		private System.ComponentModel.IBindingList lastBindingList;
		private UltraGridRow	lastAddedRow;
		private int				autoFit_columnLastAdjustmentFullyAppliedToIndex = -1;

		internal bool			lastAddedRowAddedThroughGrid;
		private int				rowFiltersVersion;

		// Referenced Collections
		//
		private ColumnFiltersCollection columnFilters;

		// Summaries
		//
		private int verifiedGrandVerifyVersion = -1;
		private SummarySettingsCollection summaries;
		private System.Collections.IList lastBoundList;
		private string summaryFooterCaption;

		// Row layout stuff
		//
		private GridBagLayoutManager gridBagRowLayoutManager;
		private GridBagLayoutManager gridBagHeaderLayoutManager;
		private GridBagLayoutManager gridBagLayoutManagerHelper;
		private GridBagLayoutManager	gridBagSummaryLayoutManager;
		private int						rowLayoutCacheVersion ;
		private GridBagLayoutItemDimensionsCollection	layoutItemDimensions;
		private GridBagLayoutItemDimensionsCollection	layoutItemDimensionsHeaderArea;
		private GridBagLayoutItemDimensionsCollection	layoutItemDimensionsCellArea;
		private HeadersCollection		layoutOrderedVisibleColumnHeaders;
		/// <summary>
		/// This data member is for 'vertical' labels.
		/// </summary>
		private HeadersCollection		layoutOrderedVisibleColumnHeadersVertical;

		private RowLayoutsCollection	rowLayouts;
		private LabelPosition			rowLayoutLabelPosition;
		private RowLayoutLabelStyle		rowLayoutLabelStyle;
		private	bool					inVerifyRowLayoutCache;
		internal bool					dontVerifyRowLayoutCache = false;
		private LayoutContainerCellArea	layoutContainerCellArea;
		private LayoutContainerHeaderArea layoutContainerHeaderArea;
		private LayoutContainerCardCellArea layoutContainerCardCellArea;
		private LayoutContainerCardLabelArea layoutContainerCardLabelArea;
		private LayoutContainerCalcSize	layoutContainerCalcSize;
        private bool			        cachedIsFilterUIEnabled;
        private int			            verifiedIsFilterUIEnabledVersionNumber = -1;
        internal bool			        addedInBandsSerializer;

		private AccessibleObject		colHeadersAccessibilityObject;
		private BandReference			calcReference;

		private int minRows;
		private int maxRows = System.Int32.MaxValue;

		private XsdConstraintFlags		xsdSuppliedConstraints;

		private int mergedCellVersion;
		private string specialRowPromptField;
		private int indentationGroupByRow = -1;
		private int indentationGroupByRowExpansionIndicator = -1;
		private ExcludeFromColumnChooser excludeFromColumnChooser;
		private HeadersCollection tabOrderedColumns;
        internal int  bandExtent_BeforeAutoFitExtendLastColumn;
		private UltraGridRowEditTemplate rowEditTemplate;
		private Image rowEditTemplateRowSelectorImageDefault;
		private string rowEditTemplateControlName;
		private int visiblePosition;

		internal Infragistics.Win.AppStyling.StylePropertyCache propertyCache = 
			new Infragistics.Win.AppStyling.StylePropertyCache(82);

		private System.Collections.IList cachedList;

		private RowLayoutStyle rowLayoutStyle;

		internal Infragistics.Win.Layout.GridBagLayoutManager groupedGridBagRowLayoutManager;
		internal Infragistics.Win.Layout.GridBagLayoutManager groupedGridBagHeaderLayoutManager;
		internal Infragistics.Win.Layout.GridBagLayoutManager groupedGridBagSummaryLayoutManager;
		private int rowLayoutItemCacheVersion;
		private HeadersCollection		layoutOrderedVisibleGroupHeaders;
		internal int rowLayoutAutoSizeAutoHeightCacheVersion;
		private int cachedRowConnectorLineOffset;

		private Infragistics.Win.Layout.LayoutManagerBase[] cachedSummaryLayoutManagers = null;
		private System.Drawing.Size[]		cachedSummaryLayoutManagerSizes = null;
		private string cachedCalcReferenceName = null;
		private string cachedNormalizedCalcReferenceName = null;

		private string lastKey = null;

		// Header check box support
		//
		private bool isCachedContainsCheckboxOnTopOrBottomValid;
		private bool cachedContainsCheckboxOnTopOrBottom;
		private int headerCheckBoxSynchronizationVersion;
		private Dictionary<UltraGridColumn, CheckState> checkStateCache = new Dictionary<UltraGridColumn, CheckState>();
		internal Dictionary<UltraGridColumn, bool> checkStateCacheValidHashTable = new Dictionary<UltraGridColumn, bool>();

        #endregion // Private Vars

		#region Constructors

		internal UltraGridBand( UltraGridLayout layout, UltraGridBand parentBand, UltraGridColumn parentColumn )
		{
            if (null == layout)
            {
                throw new System.ArgumentNullException(Infragistics.Shared.SR.GetString("LE_ArgumentNullException_2"));
            }

			this.layout			= layout;
			this.parentBand		= parentBand;
			this.parentColumn	= parentColumn;
			this.Initialize( );
		}

		/// <summary>
		/// Constructor used when bands are deserialized.
		/// Creates a band that is not attached to a layout.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public UltraGridBand( string key, int parentBandIndex )
		{
			this.Initialize( );

			this.Key = key;
			this.parentIndex = parentBandIndex;
		}

		private void Initialize( )
		{
			// never changes, so construct once for all of our instances instead of constructing a 
			// new one each time we attach data
			//
			this.currentChangedHandler	= new EventHandler( this.DataSource_CurrentChanged );
			this.positionChangedHandler	= new EventHandler( this.DataSource_PositionChanged );
			
			this.itemChangedHandler		= new ItemChangedEventHandler(this.DataSource_ItemChanged);
			this.bindingsChangedHandler	= new CollectionChangeEventHandler(this.DataSource_BindingsChanged);
			this.listChangedHandler		= new ListChangedEventHandler(this.OnListChanged);

			this.Reset();

			// Reset Cache
			//
			this.cachedColHdrFontHeight		= 0;
			this.cachedGroupHdrFontHeight		= 0;
			this.isColHdrFontHeightCached   = false;
			this.isGroupHdrFontHeightCached   = false;

			this.isRowFontHeightCached		= false;
			this.isMinRowHeightCached		= false;
			this.isCardCaptionFontHeightCached = false;
			this.isCardLabelFontHeightCached = false;
		}

		#endregion Constructors

		#region Methods

        #region FitColumnsToWidth

        internal void FitColumnsToWidth( int right )
		{
			int width = right - GetOrigin( BandOrigin.RowSelector );

			if ( width < 1 || 
				this.extent < 1 ) 
				return;

			int difference = width + this.PreRowAreaExtent - this.extent;

			if ( difference == 0 )
				return;

			int minWidth = 0;
			int maxWidth = 0;

			if ( this.Layout.AutoFitExtendLastColumn )
			{
				// check the print layout to see if we should be extending our
				// columns if we are fitting width to pages
				//
				bool fitToPages = true;

				PrintManager printManager = this.layout.Grid is UltraGrid
					? ((UltraGrid)this.layout.Grid).PrintManager
					: null;

				if (null != printManager &&
					0 == printManager.LogicalPageLayoutInfoHolder.FitWidthToPages )
				{
					fitToPages = false;
				}

				HeaderBase lastColumnHeader = this.OrderedHeaders.LastVisibleHeader;

				if ( difference > 0 && 
					null != lastColumnHeader &&
					fitToPages )
				{
					if ( false == this.UseRowLayoutResolved )
					{
						minWidth = 0;
						maxWidth = 0;

						lastColumnHeader.GetResizeRange( ref minWidth, ref maxWidth );

						if ( maxWidth > 0 )
						{
							// Limit the amount of growth to what the max size of the
							// column would be with the added pixels.
							//
							int lastColumnExtent = lastColumnHeader.Extent - lastColumnHeader.RowSelectorExtent;

							if ( lastColumnExtent + difference > maxWidth )
								difference = System.Math.Max( 0, maxWidth - lastColumnExtent );
						}

						this.extent = this.extent + difference;
					}
					else
					{
						// just increase the extent
						//
						this.extent = this.extent + difference;

						// make sure we update the rects as soon as we change the extents
						//
						this.RecalcCachedLayoutItemRects();
					}
				}

				this.BumpMajorRowHeightVersion();

				return;
			}
			else if ( this.UseRowLayoutResolved )
			{
				// since we aren't extending the last visible column we can just adjust
				// the extent.
				//
				this.extent = this.extent + difference;

				this.extent = Math.Max(this.extent, GetExtentLayout(true, BandOrigin.PreRowArea));

				// make sure we update the rects as soon as we change the extents
				//
				this.RecalcCachedLayoutItemRects();
				return;
			}

			minWidth		= 0;
			maxWidth		= 0;
			int OriginalDifference = difference;
			
			// Otherwise, add the difference to all unsized headers
			//
			int columnCount = 0;
			int totalSpan = 0;
			int i = 0;
			
			for ( i =   0; i < this.OrderedHeaders.Count; i++ )
			{
				// Skip over headers that aren't visible
				//
				if ( this.OrderedHeaders[i].Hidden )
					continue;
				
				// Resizing checks
				if ( this.OrderedHeaders[i] is GroupHeader )
				{
					UltraGridGroup group = this.OrderedHeaders[i].Group;

					if ( group != null )
					{
						if ( false == group.ProportionalResizeResolved )
							continue;
					}
				}
				else
				{
					UltraGridColumn column = this.OrderedHeaders[i].Column;

					if ( column != null )
					{
						if ( false == column.ProportionalResizeResolved )
							continue;
					}
				}

				this.OrderedHeaders[i].GetResizeRange( ref minWidth, ref maxWidth );

				int headerSpanIndex = this.OrderedHeaders[i].Extent;	

				if( difference < 0 )
				{
					// If the header can't be shrunk any further skip over it
					if ( headerSpanIndex <= minWidth )
						continue;
				}
				else
				{
					// If the header can't be resized any further skip over it
					if( maxWidth > 0 && headerSpanIndex >= maxWidth )
						continue;
				}

				totalSpan += (headerSpanIndex - this.OrderedHeaders[i].RowSelectorExtent);

				columnCount++;
			}
			
			// If we couldn't find any, return
			//
			if( columnCount < 1 )
				return;

			double coeff = (difference + totalSpan) / (double)totalSpan;

			this.ApplyAdjustmentToColumns( ref difference, coeff );

			if ( difference != 0 )
				this.ApplyAdjustmentToColumns( ref difference, 0 );

			// Adjust the extent
			//
			this.extent = this.extent + ( OriginalDifference - difference );
		}

		internal void ResetAutoFit_ColumnLastAdjustmentFullyAppliedToIndex()
		{
			this.autoFit_columnLastAdjustmentFullyAppliedToIndex = -1;
		}

		private void ApplyAdjustmentToColumns( ref int adjustment, double factor )
		{
			// when no factor is passed in the remaining adjustment is applied column by column,
			// and a second pass starts over at the first column
			int minWidth = 0;
			int maxWidth = 0;

			for ( int pass = 0; pass < ( factor == 0 ? 2 : 1 ); pass++ )
			{
				for ( int i = 0; i < this.OrderedHeaders.Count; i++ ) 
				{				
					// If that's all, return
					if( adjustment == 0 )
						return;

					// Skip over headers that aren't visible
					//
					if ( this.OrderedHeaders[i].Hidden )
						continue;
					
					// only adjust columns if allowed
					//
					if ( this.OrderedHeaders[i] is GroupHeader )
					{
						UltraGridGroup group = this.OrderedHeaders[i].Group;

						if ( group != null )
						{
							if ( false == group.ProportionalResizeResolved )
								continue;
						}
					}
					else
					{
						UltraGridColumn column = this.OrderedHeaders[i].Column;

						if ( column != null )
						{
							if ( false == column.ProportionalResizeResolved )
								continue;
						}
					}

					this.OrderedHeaders[i].GetResizeRange( ref minWidth, ref maxWidth );
					
					int headerSpanIndex = this.OrderedHeaders[i].Extent;

					int change;
					if (factor == 0)
					{
						if (pass == 0 && i <= this.autoFit_columnLastAdjustmentFullyAppliedToIndex)
							continue;
						this.autoFit_columnLastAdjustmentFullyAppliedToIndex = i;
                        change = adjustment;
					}
					else
					{
						int headerExtentWithoutRowSelectorExtent =
							headerSpanIndex - this.OrderedHeaders[i].RowSelectorExtent;
						change = (int)(factor * headerExtentWithoutRowSelectorExtent -
							headerExtentWithoutRowSelectorExtent);
						// Use the same sign as passed adjustment. That is, either positive or negative.
						if (adjustment < 0)
							change = Math.Max(change, adjustment);
						else
							change = Math.Min(change, adjustment);
					}

					int headerExtent = headerSpanIndex + change;

					if ( maxWidth > 0 )
						headerExtent = System.Math.Min( maxWidth, headerExtent );

					headerExtent = System.Math.Max( minWidth, headerExtent );

					if( headerExtent != headerSpanIndex )
					{
                        this.OrderedHeaders[i].InternalSetWidth(headerExtent, true);
						change = this.OrderedHeaders[i].Extent - headerSpanIndex;

						// Adjust all proceeding headers to the right
						//
						for ( int cnt = i + 1; cnt < this.OrderedHeaders.Count; cnt++ )
						{
							if ( false == this.OrderedHeaders[cnt].Hidden )
								this.OrderedHeaders[cnt].SetOrigin ( this.OrderedHeaders[cnt].Origin + change );
						}
							

						// Decrement the diff check point
						//
						adjustment = adjustment - change;
					}
				}
			}
		}

		#endregion FitColumnsToWidth

		#region GetColumnAtOverallPosition

		/// <summary>
		/// Gets the column that is contained at a given overall postition
		/// </summary>
		/// <param name="position">the position to search for</param>
		/// <returns>
		/// The <see cref="UltraGridColumn"/> at the specified position, or null
		/// </returns>
		internal UltraGridColumn GetColumnAtOverallPosition( int position )
		{
			// make sure there is a valid position.
			//
			if ( position < 0 )
				return null;

			if ( this.GroupsDisplayed && RowLayoutStyle != RowLayoutStyle.GroupLayout )
			{
				for ( int i = 0; i < this.OrderedGroupHeaders.Count; i++ )
				{
					// Get the group's columns. Check whether they contain the position
					GroupColumnsCollection groupColumns = this.OrderedGroupHeaders[i].Group.Columns;

					if ( position < groupColumns.Count )
					{
						return groupColumns[position];
					}
					position -= groupColumns.Count;
				}

				return null;
			}

			HeadersCollection ordHeaders = this.OrderedColumnHeaders;
			if ( position >= ordHeaders.Count )
				return null;
			return ordHeaders[position].Column;
		}

		#endregion // GetColumnAtOverallPosition

		#region HookIntoList

		internal bool HookIntoList
		{
			get
			{
				if ( null == this.Layout || null == this.Layout.Grid || this.Layout.Grid.DesignMode )
					return false;

				return this.hookIntoList;
			}
			set
			{
				this.hookIntoList = value;
			}
		}

		#endregion HookIntoList

		#region InternalSetLastAddedRow

		internal void InternalSetLastAddedRow( UltraGridRow row )
		{
			// Let go of the prev one
			//
			if ( lastAddedRow != row )
			{
				if ( lastAddedRow != null )
					lastAddedRow.InternalSetIsAddRow( false );

				lastAddedRow = row;

				if ( lastAddedRow != null )
					lastAddedRowAddedThroughGrid = this.inAddNew;
				else
					lastAddedRowAddedThroughGrid = false;
			}
		}

		#endregion InternalSetLastAddedRow

		#region ToString

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			if ( this.Key == null ||
				this.Key.Length == 0 )
			{
				builder.Append( "Band[" );
				builder.Append( this.Index );
				builder.Append( "]" );
			}
			else
				builder.Append( this.Key );

			if ( this.Hidden )
				builder.Append( " [hidden]" );

			return builder.ToString( );
		}

		#endregion // ToString
		
		#region Dispose

		/// <summary>
		/// Called when this object is being disposed.
		/// </summary>
		protected override void OnDispose( )
		{
			// UnWire from the old bindings
			//
			this.UnWireDataSource( );

			// if this band has a header then dispose of it. Since we intercept the get it's
			// possible that it doesn't. If it doesn't then there is no point in allocating
			// it here
			//
			if ( null != this.header )
			{
				this.header.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.header.Dispose( );
				this.header = null;
			}

			// and override
			//
			if ( null != this.overrideObj )
			{
				this.overrideObj.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.overrideObj.Dispose( );
				this.overrideObj = null;
			}

			// dispose of the columns collection
			//
			if ( null != this.columns )
			{
				this.columns.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.columns.Dispose( );
				this.columns = null;
			}

			// and the groups collection
			//
			if ( null != this.groups )
			{
				this.groups.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.groups.Dispose( );
				this.groups = null;
			}


			if ( null != this.rowLayouts )
			{
				this.rowLayouts.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.rowLayouts.Dispose( );
				this.rowLayouts = null;
			}

			this.orderedColumns = null;

			this.orderedGroups = null;


			// call the base class's version of this method
			//
			base.OnDispose();
		}

		#endregion OnDispose

		#region ShouldSerialize

		/// <summary>
		/// Returns true if one or more of the other ShouldSerialize* methods return true.
		/// </summary>
		/// <returns>true if <see cref="UltraGridBand"/> is to be serialized; otherwise, false.</returns>
		protected internal bool ShouldSerialize(  )
		{
			if ( this.ShouldSerializeAddButtonCaption()		||
				this.ShouldSerializeAddButtonToolTipText()	||
				this.ShouldSerializeAutoPreviewField()		||
				this.ShouldSerializeAutoPreviewEnabled()	||
				this.ShouldSerializeAutoPreviewMaxLines()	||
				this.ShouldSerializeColHeaderLines()		||
				this.ShouldSerializeColHeadersVisible()		||
				this.ShouldSerializeExpandable()			||
				this.ShouldSerializeIndentation()			||
				this.ShouldSerializeGroupHeaderLines()		||
				this.ShouldSerializeGroupHeadersVisible()	||
				this.ShouldSerializeHeaderVisible()			||
				this.ShouldSerializeLevelCount()			||
				this.ShouldSerializeScrollTipField()		||
				this.ShouldSerializeOverride()				||
				this.ShouldSerializeColumns()				||
				this.ShouldSerializeGroups()				||
				this.ShouldSerializeHeader()				||
				this.ShouldSerializeHidden()				||
				this.ShouldSerializeSortedColumns()			||
				this.ShouldSerializeCardView()				||
				this.ShouldSerializeCardSettings()			||
				this.ShouldSerializeAutoPreviewIndentation()||
				this.ShouldSerializeTag()					||
				this.ShouldSerializeSummaryFooterCaption()			||
				this.ShouldSerializeColumnFilters()			||
				this.ShouldSerializeSummaries()				||
				this.ShouldSerializeMinRows()				||
				this.ShouldSerializeMaxRows() || 
				this.ShouldSerializeUseRowLayout() || 
				this.ShouldSerializeRowLayoutLabelPosition()|| 
				this.ShouldSerializeRowLayoutLabelStyle()||
				this.ShouldSerializeRowLayouts() ||  
				this.ShouldSerializeSpecialRowPromptField() ||
				this.ShouldSerializeIndentationGroupByRow() ||
				this.ShouldSerializeIndentationGroupByRowExpansionIndicator() ||
				this.ShouldSerializeExcludeFromColumnChooser() ||
				this.ShouldSerializeRowEditTemplate() ||
				ShouldSerializeRowLayoutStyle()
				)
			{
				return true;
			}
			
			// otherwise return false 
			//
			return false;
		}

		#endregion ShouldSerialize

		#region ShouldSerializeHeader

		/// <summary>
		/// Indicates if the header is to be serialized.
		/// </summary>
		/// <returns>true if the header is to be serialized; otherwise, false.</returns>
		protected bool ShouldSerializeHeader( )
		{
			if ( null != this.header )
				return this.header.ShouldSerialize( );
			else
				return false;
		}

		#endregion ShouldSerializeHeader

		#region ResetHeader

		/// <summary>
		/// Resets the header to its default state.
		/// </summary>
		public void ResetHeader( )
		{
			if ( null != this.header )
				this.header.Reset( );
		}

		#endregion ResetHeader

		#region Reset

		/// <summary>
		/// Resets all user-modifiable properties to their default value.
		/// </summary>
		public void Reset( )
		{
			this.ResetAddButtonCaption( );

			this.ResetAddButtonToolTipText( );

			this.ResetAutoPreviewField( );

			this.ResetAutoPreviewEnabled( );

			this.ResetAutoPreviewMaxLines( );

			this.ResetColHeaderLines( );

			this.ResetColHeadersVisible( );

			this.ResetExpandable( );

			this.ResetIndentation( );

			this.ResetGroupHeaderLines( );

			this.ResetGroupHeadersVisible( );

			this.ResetHeaderVisible( );

			this.ResetLevelCount();

			this.ResetScrollTipField( );

			this.ResetOverride( );

			this.ResetSortedColumns( );

			this.ResetGroups();

			this.ResetColumns( );
			
			this.ResetHeader( );

			this.ResetHidden( );

			this.ResetLevelCount();

			this.ResetAutoPreviewIndentation();

			this.ResetCardView();
			
			this.ResetCardSettings(); 

			this.ResetSummaryFooterCaption();

			this.orderedColumns	= null;

			this.orderedGroups		= null;

			this.ResetColumnFilters();

			this.ResetSummaries();

			this.ResetMinRows();
			
			this.ResetMaxRows();

            this.XsdSuppliedConstraints = XsdConstraintFlags.None;

			this.ResetUseRowLayout();
			
			this.ResetRowLayouts();

			this.ResetRowLayoutLabelPosition();
			
			this.ResetRowLayoutLabelStyle();

			this.ResetSpecialRowPromptField();

			this.ResetIndentationGroupByRow();

			this.ResetIndentationGroupByRowExpansionIndicator();

			this.ResetExcludeFromColumnChooser();

			this.ResetRowEditTemplate();
			
			this.ResetVisiblePosition();

			this.ResetRowLayoutLabelStyle();
		}

		#endregion Reset

		#region Header

		/// <summary>
		/// Gets a reference to the header of the band.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The header is created the first time this property is accessed. Once created the instance is 
		/// maintained by the band.
		/// </p>
		/// </remarks>
		/// <seealso cref="UltraGridGroup.Header"/>
		/// <seealso cref="UltraGridColumn.Header"/>
		[ LocalizedDescription("LD_UltraGridBand_P_Header")]
		[LocalizedCategory("LC_Display")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BandHeader Header 
		{ 
			get 
			{ 
				if ( null == this.header )
				{
					this.header = new BandHeader( this ); 
					this.header.SubObjectPropChanged += this.SubObjectPropChangeHandler; 
				}

				return this.header; 
			}
		}

		#endregion Header

		#region SelectionStrategy...

        #region ISelectionStrategyProvider Implementation
        #region SelectionStrategyCell

		Infragistics.Win.SelectionStrategyBase ISelectionStrategyProvider.SelectionStrategyCell 
		{ 
			get
			{
				SelectionStrategyBase selectionStrategyBase = null;

				if ( this.HasOverride ) 
					selectionStrategyBase = ((ISelectionStrategyProvider)this.overrideObj).SelectionStrategyCell;

				if ( null == selectionStrategyBase )
					selectionStrategyBase = ((ISelectionStrategyProvider)this.layout).SelectionStrategyCell;

				return selectionStrategyBase;
			}
		}

		#endregion // SelectionStrategyCell

		#region SelectionStrategyRow

		Infragistics.Win.SelectionStrategyBase ISelectionStrategyProvider.SelectionStrategyRow 
		{ 
			get
			{
				SelectionStrategyBase selectionStrategyBase = null;
				
				// If an override has been applied then get the selection strategy
				// from that.
				//
				if ( this.HasOverride ) 
					selectionStrategyBase = ((ISelectionStrategyProvider)this.overrideObj).SelectionStrategyRow;

				// otherwise use the layout's default
				//
				if ( null == selectionStrategyBase )
					selectionStrategyBase = ((ISelectionStrategyProvider)this.layout).SelectionStrategyRow;

				return selectionStrategyBase;
			}
		}

		#endregion // SelectionStrategyRow

		#region SelectionStrategyGroupByRow

		Infragistics.Win.SelectionStrategyBase ISelectionStrategyProvider.SelectionStrategyGroupByRow 
		{ 
			get
			{
				SelectionStrategyBase selectionStrategyBase = null;
				
				// If an override has been applied then get the selection strategy
				// from that.
				//
				if ( this.HasOverride ) 
					selectionStrategyBase = ((ISelectionStrategyProvider)this.overrideObj).SelectionStrategyGroupByRow;

				// otherwise use the layout's default
				//
				if ( null == selectionStrategyBase )
					selectionStrategyBase = ((ISelectionStrategyProvider)this.layout).SelectionStrategyGroupByRow;

				return selectionStrategyBase;
			}
		}

		#endregion // SelectionStrategyGroupByRow

		#region SelectionStrategyColumn

		Infragistics.Win.SelectionStrategyBase ISelectionStrategyProvider.SelectionStrategyColumn																			
		{ 
			get
			{
				SelectionStrategyBase selectionStrategyBase = null;

				if ( this.HasOverride ) 
					selectionStrategyBase = ((ISelectionStrategyProvider)this.overrideObj).SelectionStrategyColumn;

				if ( null == selectionStrategyBase )
					selectionStrategyBase = ((ISelectionStrategyProvider)this.layout).SelectionStrategyColumn;

				return selectionStrategyBase;
			}
		}

		#endregion // SelectionStrategyColumn
        #endregion // ISelectionStrategyProvider Implementation
		#endregion // SelectionStrategy...

		#region Layout

		/// <summary>
		/// Returns the <see cref="UltraGridLayout"/> instance that this band belongs to.
		/// </summary>
		/// <seealso cref="UltraGridBand.Index"/>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public UltraGridLayout Layout 
		{ 
			get	{ return this.layout; }
		}

		#endregion Layout

		#region Key

		/// <summary>
		/// The key of this band.
		/// </summary>
		/// <remarks>
		/// Setting this property on a bound display, print or export layout is not supported.
		/// </remarks>
		/// <seealso cref="UltraGridBand.ToString"/>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public override string Key 
		{ 
			get
			{
				return base.Key;
			}
			set 
			{
				// check to see if binding is already established...
				//
				if (null != this.Layout && null != this.Layout.Grid &&
					null != this.Layout.Grid.DataSource )
				{
					if ( this.Layout.IsDisplayLayout || layout.IsPrintLayout || layout.IsExportLayout )
						// throw a nice exception, in this case
						//
						throw new NotSupportedException( Infragistics.Shared.SR.GetString("LE_NotSupportedException_3" ) );
				}

				// we need to clear out the calc mgr nodes before
				// we change the key.
				this.RemoveCalcReferences();

				base.Key  = value;

				// now that it's changed, re-add it.
				this.AddCalcReferences();
			}
		}
		#endregion Key

		#region ResetKey

		// Overrode ResetKey and ShouldSerializeKey because we don't want to 
		// serialize the keys.
		//
		/// <summary>
		/// Does nothing; the key is not reset.
		/// </summary>
		public override void ResetKey( )
		{
		}

		/// <summary>
		/// Returns false.
		/// </summary>
		/// <returns>False.</returns>
		public override bool ShouldSerializeKey( )
		{
			return false;
		}

		#endregion ResetKey

		#region ParentBand

		/// <summary>
		/// Returns the parent band for this band (if this band is a child band).
		/// </summary>
		/// <remarks>
		/// The ParentBand property returns null for root bands.
		/// </remarks>
		/// <seealso cref="UltraGridBand.Index"/>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public UltraGridBand ParentBand
		{ 
			get 
			{ 
				return this.parentBand; 
			}
		}
		
		internal bool IsRootBand
		{ 
			get 
			{ 
				return null == this.parentBand; 		
			}
		}

		#endregion ParentBand
		
		#region The method that actually sets ParentBand
		internal void SetParentBand( UltraGridBand band ) 
		{
			this.parentBand = band; 
		}
		#endregion The method that actually sets ParentBand
		
		#region ParentIndex

		internal int ParentIndex
		{
			get
			{
				if ( null != (object)this.parentBand )
					return this.parentBand.Index;
				
				return this.parentIndex;
			}
		}

		#endregion ParentBand

		#region ParentColumn

		/// <summary>
		/// Returns the parent column for this band (if this band is a child band).
		/// </summary>
		/// <remarks>
		/// If no parent column was supplied, the column of the parent band whose key matches 
		/// the key of this band is returned.
		/// </remarks>
		/// <seealso cref="UltraGridBand.ParentBand"/>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public UltraGridColumn ParentColumn 
		{ 
			get
			{
				if ( null == this.parentColumn &&
					null != this.parentBand )
				{
					foreach( UltraGridColumn column in this.parentBand.Columns )
					{
						// They key of the column object being the key of the child band
						//
						if ( column.Key == this.Key )
						{
							this.parentColumn = column;
							break;
						}
						
					}
				}

				return this.parentColumn;	
			}
		}

		#endregion ParentColumn

		#region data binding

        #region DataSource_BindingsChanged

        private void DataSource_BindingsChanged(object sender, CollectionChangeEventArgs e)
        {
        }

        #endregion DataSource_BindingsChanged

        #region DataSource_ItemChanged
        /// <summary>
		/// Handles the ItemChanged event of the data source.
		/// </summary>
		/// <param name="sender">The object that originated the event.</param>
		/// <param name="ea">Argument associated with the event.</param>
        private void DataSource_ItemChanged(object sender, ItemChangedEventArgs ea)
        {
			this.EnsureProperlyHookedIntoBindingListListChanged();

			if ( UltraGridBand.binding_debug )
			{
				UltraGridBand parent = this.ParentBand;
			}

            if (!this.IsCurrentRowRowsCollectionCreated())
            {
                return;
            }


			if ( ! this.IsBoundToIBindingList )
			    this.InternalRefreshSummaries( );

			// if we have a parent band and the layout doesn't support multiband display
			// then none of the child bands require any maintenance
			// 
            if ( null != this.parentBand && !this.layout.ViewStyleImpl.IsMultiBandDisplay )
                return;

            // Similar to above, if the band is hidden.
            // 
            if ( this.HiddenResolved )
                return;

			// get a reference to the rows collection whose data list we
			// are bound to
			//
			RowsCollection rows = this.GetCurrentParentRows( false, true );

			if ( this.List != this.lastBoundList )
			{
				this.lastBoundList = this.List;

				if ( null == this.ParentBand )
				{
					if ( rows != null && this.Layout != null )
					{
						rows.DirtyRows( );

						if (this.Layout != null)
						{
							this.Layout.DirtyGridElement();
							this.Layout.DirtyComboArea();
						}

						return;
					}
				}
				else
				{
					if ( null != rows )
						rows.DirtyDataList( );
				}
			}

			bool rowCountMismatch = false;

            if ( null != this.BindingManager && null != rows && !rows.IsRowsDirty )
            {
				if ( this.BindingManager.Count != rows.ActualRowsCount || ea.Index < 0 && this.BindingManager.Position < 0)
				{
					rowCountMismatch = true;

					if ( !( this.HookIntoList && this.BindingManager.Count != 0 && rows.ActualRowsCount != 0 ) )
						rows.DirtyRows( );
				}
            }

            if ( !rowCountMismatch && null != rows && ea.Index >= 0 &&
                false == this.Layout.Grid.RowSynchronizationSuspended && 
                false == rows.IsRowsDirty && ea.Index < rows.ActualRowsCount )
            {
                UltraGridRow row = rows.GetRowWithListIndex( ea.Index );

                if ( null != row )
                {
					row.InternalDecrementVerifiedVersion( );

					row.ParentCollection.NotifyCalcManager_ValueChanged( row );

					// Fire the InitializeRow event so that an associated edit template
					// gets updated as well
					//
					row.FireInitializeRow();
                }
            }

			if (this.layout != null && this.layout.Grid is UltraCombo)
			{
				UltraCombo ucvlPopup = (UltraCombo)this.layout.Grid;
				((UIElement)ucvlPopup.UIElement).DirtyChildElements();
			}
		}
        #endregion DataSource_ItemChanged

        #region IsCurrentRowRowsCollectionCreated
        private bool IsCurrentRowRowsCollectionCreated()
        {
            if (this.ParentBand != null)
            {
                if (false == this.ParentBand.IsCurrentRowRowsCollectionCreated())
                {
                    return false;
                }
                UltraGridRow parentRow = this.ParentBand.GetCurrentRow(false, true);
                if (parentRow != null && parentRow.HaveChildRowsBeenCreated(this))
                {
                    return true;
                }
                return false;
            }
            return true;
        }
        #endregion IsCurrentRowRowsCollectionCreated
        
		private void EnsureProperlyHookedIntoBindingListListChanged()
		{
			System.ComponentModel.IBindingList list = this.BindingList;
			if ( this.lastBindingList != list )
			{
                if (this.lastBindingList != null)
					this.lastBindingList.ListChanged -= this.listChangedHandler;

				if ( list != null )
                    list.ListChanged += this.listChangedHandler;
			}

			this.lastBindingList = list;
		}
		private void UnHookFromBindingList()
		{
			if ( this.lastBindingList != null )
                this.lastBindingList.ListChanged -= this.listChangedHandler;

			this.lastBindingList = null;	
		}
		#endregion data binding

		#endregion Methods
    }
}
