using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	// The core of the layout: its grid, bands, rows, scroll regions, override, appearances and the
	// simple layout-wide settings, with their defaults, copying and dirtying of the display.
	public partial class UltraGridLayout
	{
		#region Grid

		/// <summary>
		/// The grid, combo or drop-down the layout belongs to (null for a layout that is not displayed).
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraGridBase Grid
		{
			get
			{
				return this.grid;
			}
		}

		/// <summary>
		/// Attaches the layout to the control that displays it.
		/// </summary>
		internal void InitGrid( UltraGridBase grid )
		{
			this.grid = grid;

			if ( null != this.colScrollRegions )
				this.colScrollRegions.InitLayout( this );

			if ( null != this.rowScrollRegions )
				this.rowScrollRegions.InitLayout( this );
		}

		/// <summary>
		/// True when this is the layout the grid displays.
		/// </summary>
		internal bool IsDisplayLayout
		{
			get
			{
				return null != this.grid && this.grid.DisplayLayout == this;
			}
		}

		/// <summary>
		/// True when this is the layout the grid prints with.
		/// </summary>
		internal bool IsPrintLayout
		{
			get
			{
				UltraGrid ultraGrid = this.grid as UltraGrid;
				return null != ultraGrid && ultraGrid.PrintLayout == this;
			}
		}

		#endregion // Grid

		#region UIElement

		internal UltraGridUIElement UIElement
		{
			get
			{
				return this.UIElementInternal as UltraGridUIElement;
			}
		}

		internal bool HasUIElement
		{
			get
			{
				return null != this.element;
			}
		}

		internal DataAreaUIElement DataAreaElement
		{
			get
			{
				UIElement element = this.UIElementInternal;
				return null != element ? element.GetDescendant( typeof( DataAreaUIElement ) ) as DataAreaUIElement : null;
			}
		}

		internal Rectangle DataArea
		{
			get
			{
				UIElement dataArea = this.DataAreaElement;
				return null != dataArea ? dataArea.RectInsideBorders : Rectangle.Empty;
			}
		}

		/// <summary>
		/// Makes the grid element position its child elements again (and repaint).
		/// </summary>
		internal void DirtyGridElement()
		{
			this.DirtyGridElement( true );
		}

		internal void DirtyGridElement( bool invalidate )
		{
			this.DirtyGridElement( invalidate, true );
		}

		/// <summary>
		/// Dirties the grid element; when dirtyRowElements is true the cached child elements of the rows
		/// are dropped as well.
		/// </summary>
		internal void DirtyGridElement( bool invalidate, bool dirtyRowElements )
		{
			if ( dirtyRowElements )
				this.rowChildElementsCacheVersion++;

			// Anything that dirties the grid element may change how cells resolve their appearance.
			//
			this.cellAppearanceCacheVersion++;

			if ( null != this.element )
				this.element.DirtyChildElements( invalidate );
		}

		internal void DirtyDataAreaElement()
		{
			UIElement dataArea = this.DataAreaElement;
			if ( null != dataArea )
				dataArea.DirtyChildElements();
		}

		internal void DirtyDataAreaElement( bool dirtyGridElement, bool invalidate )
		{
			this.DirtyDataAreaElement( dirtyGridElement, invalidate, false );
		}

		/// <summary>
		/// Dirties the data area (or, with dirtyGridElement, the whole grid element); with dirtyRowElements
		/// the cached child elements of the rows and the cached cell appearances are dropped as well.
		/// </summary>
		internal void DirtyDataAreaElement( bool dirtyGridElement, bool invalidate, bool dirtyRowElements )
		{
			if ( dirtyGridElement )
			{
				this.DirtyGridElement( invalidate, dirtyRowElements );
				return;
			}

			if ( dirtyRowElements )
			{
				this.rowChildElementsCacheVersion++;
				this.cellAppearanceCacheVersion++;
			}

			UIElement dataArea = this.DataAreaElement;
			if ( null != dataArea )
				dataArea.DirtyChildElements( invalidate );
		}

		/// <summary>
		/// Repaints the edit area of a combo when its display (the selected row) changed.
		/// </summary>
		internal void DirtyComboArea()
		{
			if ( this.grid is UltraCombo && this.grid.IsHandleCreated )
				this.grid.Invalidate();
		}

		#endregion // UIElement

		#region Versions

		internal int GrandVerifyVersion
		{
			get
			{
				return this.grandVerifyVersion;
			}
		}

		/// <summary>
		/// Invalidates every value cached against the grand verify version.
		/// </summary>
		internal void BumpGrandVerifyVersion()
		{
			this.grandVerifyVersion++;
		}

		internal int RowChildElementsCacheVersion
		{
			get
			{
				return this.rowChildElementsCacheVersion;
			}
		}

		internal void BumpRowChildElementsCacheVersion()
		{
			this.rowChildElementsCacheVersion++;
		}

		internal void BumpCellChildElementsCacheVersion()
		{
			this.cellChildElementsCacheVersion++;
			this.rowChildElementsCacheVersion++;
			this.cellAppearanceCacheVersion++;
		}

		internal int CellChildElementsCacheVersion
		{
			get
			{
				return this.cellChildElementsCacheVersion;
			}
		}

		// Version the columns check their cached cell appearances against.
		//
		internal int CellAppearanceCacheVersion
		{
			get
			{
				return this.cellAppearanceCacheVersion;
			}
		}

		private int cellAppearanceCacheVersion;

		internal int ColumnHeaderHeightVersionNumber
		{
			get
			{
				return this.columnHeaderHeightVersionNumber;
			}
		}

		internal void BumpColumnHeaderHeightVersionNumber()
		{
			this.columnHeaderHeightVersionNumber++;
		}

		internal int RowFiltersVersion
		{
			get
			{
				return this.rowFiltersVersionNumber;
			}
		}

		internal void BumpRowFiltersVersion()
		{
			this.rowFiltersVersionNumber++;
			this.BumpGrandVerifyVersion();
		}

		internal void BumpFixedRowsCollectionsVersion()
		{
			this.fixedRowsCollectionsVersion++;
		}

		internal int ScrollToFillVersion
		{
			get
			{
				return this.scrollToFillVersion;
			}
		}

		/// <summary>
		/// The summaries are calculated again when they are next displayed.
		/// </summary>
		internal void BumpSummariesVersion()
		{
			if ( null != this.bands )
			{
				foreach ( UltraGridBand band in this.bands )
					band.BumpSummariesVersion();
			}

			this.DirtyGridElement();
		}

		/// <summary>
		/// The editors of the columns are resolved again (a column's editor settings changed).
		/// </summary>
		internal void BumpVerifyEditorVersionNumber( UltraGridColumn column )
		{
			if ( null != column )
				column.DirtyDefaultEditor();

			this.BumpCellChildElementsCacheVersion();
		}

		/// <summary>
		/// The editors of the band's columns are resolved again (an editor setting of the band's override changed).
		/// </summary>
		internal void BumpVerifyEditorVersionNumber( UltraGridBand band )
		{
			if ( null != band && null != band.Columns )
			{
				foreach ( UltraGridColumn column in band.Columns )
					column.DirtyDefaultEditor();
			}

			this.BumpCellChildElementsCacheVersion();
		}

		#endregion // Versions

		#region ViewStyleImpl

		/// <summary>
		/// The object that places the rows and headers for the current view style.
		/// </summary>
		internal ViewStyleBase ViewStyleImpl
		{
			get
			{
				Type wanted;
				if ( ViewStyleBand.OutlookGroupBy == this.viewStyleBand )
					wanted = ViewStyle.SingleBand == this.viewStyle ? typeof( ViewStyleOutlookGroupBySingle ) : typeof( ViewStyleOutlookGroupBy );
				else if ( ViewStyle.SingleBand == this.viewStyle )
					wanted = typeof( ViewStyleSingle );
				else if ( ViewStyleBand.Horizontal == this.viewStyleBand )
					wanted = typeof( ViewStyleHorizontal );
				else
					wanted = typeof( ViewStyleVertical );

				if ( null == this.viewStyleImpl || this.viewStyleImpl.GetType() != wanted )
				{
					if ( wanted == typeof( ViewStyleOutlookGroupBySingle ) )
						this.viewStyleImpl = new ViewStyleOutlookGroupBySingle( this );
					else if ( wanted == typeof( ViewStyleOutlookGroupBy ) )
						this.viewStyleImpl = new ViewStyleOutlookGroupBy( this );
					else if ( wanted == typeof( ViewStyleSingle ) )
						this.viewStyleImpl = new ViewStyleSingle( this );
					else if ( wanted == typeof( ViewStyleHorizontal ) )
						this.viewStyleImpl = new ViewStyleHorizontal( this );
					else
						this.viewStyleImpl = new ViewStyleVertical( this );
				}

				return this.viewStyleImpl;
			}
		}

		#endregion // ViewStyleImpl

		#region Bands, Rows

		/// <summary>
		/// The bands of the layout, in the order they were created.
		/// </summary>
		[LocalizedCategory( "LC_Collection" )]
		public BandsCollection Bands
		{
			get
			{
				if ( null == this.bands )
				{
					this.bands = new BandsCollection( this );
					this.bands.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					// band zero is always there; binding fills its columns
					this.bands.InternalAdd( null, null, null );
				}

				return this.bands;
			}
		}

		internal BandsCollection BandsInternal
		{
			get
			{
				return this.bands;
			}
		}

		internal BandsSerializer LoadedBandsInternal
		{
			get
			{
				return this.loadedBands;
			}
		}

		internal bool ShouldSerializeBands()
		{
			if ( null == this.bands )
				return false;

			foreach ( UltraGridBand band in this.bands )
			{
				if ( this.AlwaysSerializeBandsAndColumns || band.ShouldSerialize() )
					return true;
			}

			return false;
		}

		/// <summary>
		/// True at run time: a saved layout then keeps the whole band and column structure so that the
		/// column positions are restored when it is loaded.
		/// </summary>
		internal bool AlwaysSerializeBandsAndColumns
		{
			get
			{
				return null == this.grid || !this.grid.DesignMode;
			}
		}

		/// <summary>
		/// The rows of the first band.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public RowsCollection Rows
		{
			get
			{
				if ( null == this.rows )
					this.rows = new RowsCollection( this.BandZero, null );

				return this.rows;
			}
		}

		internal RowsCollection RowsIfAllocated
		{
			get
			{
				return this.rows;
			}
		}

		internal bool IsRowsCollectionAllocated
		{
			get
			{
				return null != this.rows;
			}
		}

		/// <summary>
		/// True when the rows show the data of the data source (the layout is displayed by a bound grid).
		/// </summary>
		internal bool ShouldDisplayDataFromDataSource
		{
			get
			{
				return null != this.grid && this.IsDisplayLayout && !this.extractDataStructureOnly;
			}
		}

		internal bool ExtractDataStructureOnly
		{
			get
			{
				return this.extractDataStructureOnly;
			}
			set
			{
				this.extractDataStructureOnly = value;
			}
		}

		/// <summary>
		/// Makes sure the bands and rows reflect the data source of the grid.
		/// </summary>
		internal void EnsureDataSourceAttached()
		{
			if ( this.in_EnsureDataSourceAttached || null == this.grid || !this.IsDisplayLayout )
				return;

			this.in_EnsureDataSourceAttached = true;
			try
			{
				this.grid.EnsureDataSourceAttached();
				this.dataSourceAttachedAtLeastOnce = true;
			}
			finally
			{
				this.in_EnsureDataSourceAttached = false;
			}
		}

		#endregion // Bands, Rows

		#region Scroll regions

		/// <summary>
		/// The row scroll regions of the layout.
		/// </summary>
		public RowScrollRegionsCollection RowScrollRegions
		{
			get
			{
				if ( null == this.rowScrollRegions )
				{
					this.rowScrollRegions = new RowScrollRegionsCollection( this );
					this.rowScrollRegions.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.rowScrollRegions;
			}
		}

		internal RowScrollRegionsCollection GetRowScrollRegions( bool verifyRows )
		{
			RowScrollRegionsCollection regions = this.RowScrollRegions;

			if ( verifyRows && null != this.grid && this.grid.IsHandleCreated )
			{
				foreach ( RowScrollRegion rsr in regions )
				{
					if ( rsr.DestroyVisibleRows )
						rsr.RegenerateVisibleRows();
				}
			}

			return regions;
		}

		internal bool ShouldSerializeRowScrollRegions()
		{
			return null != this.rowScrollRegions && ( this.rowScrollRegions.Count > 1 || this.rowScrollRegions[0].ShouldSerialize() );
		}

		/// <summary>
		/// The column scroll regions of the layout.
		/// </summary>
		public ColScrollRegionsCollection ColScrollRegions
		{
			get
			{
				if ( null == this.colScrollRegions )
				{
					this.colScrollRegions = new ColScrollRegionsCollection( this );
					this.colScrollRegions.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.colScrollRegions;
			}
		}

		internal bool ColScrollRegionsAllocated
		{
			get
			{
				return null != this.colScrollRegions;
			}
		}

		internal bool ShouldSerializeColScrollRegions()
		{
			return null != this.colScrollRegions && ( this.colScrollRegions.Count > 1 || this.colScrollRegions[0].ShouldSerialize() );
		}

		/// <summary>
		/// Recalculates the header positions and extents of the bands (in sorted order) and the overall extent.
		/// </summary>
		internal void InitializeBandMetrics()
		{
			this.bandsOverallExtent = this.SortedBands.CalculateBandMetrics();
		}

		internal void DirtyColumnMetrics()
		{
			if ( null != this.colScrollRegions )
				this.colScrollRegions.DirtyMetrics();
		}

		internal int BandsOverallExtent
		{
			get
			{
				this.GetColScrollRegions( true );
				return this.bandsOverallExtent;
			}
		}

		/// <summary>
		/// The width needed to show the bands in the column scroll region: all bands for a region without
		/// exclusive headers, otherwise the exclusive headers only.
		/// </summary>
		internal int GetOverallExtent( ColScrollRegion csr )
		{
			if ( null != csr && csr.HasExclusiveItems )
			{
				int extent = 0;
				foreach ( HeaderBase header in csr.ExclusiveItems )
				{
					if ( !header.Hidden )
						extent += header.Extent;
				}
				return extent;
			}

			return this.bandsOverallExtent;
		}

		internal int RowScrollRegionSplitterBarHeightResolved
		{
			get
			{
				return this.GetBorderThickness( this.BorderStyleSplitter ) * 2 + 2;
			}
		}

		internal int ColScrollRegionSplitterBarWidthResolved
		{
			get
			{
				return this.GetBorderThickness( this.BorderStyleSplitter ) * 2 + 2;
			}
		}

		internal int RowScrollRegionSplitBoxHeightResolved
		{
			get
			{
				return Math.Max( 4, SystemInformation.VerticalScrollBarArrowHeight / 2 );
			}
		}

		internal int ColScrollRegionSplitBoxWidthResolved
		{
			get
			{
				return Math.Max( 4, SystemInformation.HorizontalScrollBarArrowWidth / 2 );
			}
		}

		internal UIElementBorderStyle BorderStyleSplitter
		{
			get
			{
				return UIElementBorderStyle.RaisedSoft;
			}
		}

		internal bool colScrollbarsVisible
		{
			get
			{
				return null != this.colScrollRegions && this.colScrollRegions.AreScrollbarsVisible( ScrollbarVisibility.Check );
			}
		}

		internal ScrollBounds ScrollBoundsResolved
		{
			get
			{
				return this.scrollBounds;
			}
		}

		#endregion // Scroll regions

		#region Override

		/// <summary>
		/// The settings that apply to all bands unless a band's override sets them.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		public UltraGridOverride Override
		{
			get
			{
				if ( null == this.overrideObj )
				{
					this.overrideObj = new UltraGridOverride( this );
					this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.overrideObj;
			}
		}

		internal bool HasOverride
		{
			get
			{
				return null != this.overrideObj;
			}
		}

		internal UltraGridOverride OverrideInternal
		{
			get
			{
				return this.overrideObj;
			}
		}

		internal bool ShouldSerializeOverride()
		{
			return null != this.overrideObj && this.overrideObj.ShouldSerialize();
		}

		/// <summary>
		/// Resets the layout's override.
		/// </summary>
		public void ResetOverride()
		{
			if ( null != this.overrideObj )
				this.overrideObj.Reset();
		}

		/// <summary>
		/// A setting of the layout's override or of a band's override changed: the values resolved from
		/// them and the display are brought up to date.
		/// </summary>
		internal void OnOverrideChanged( PropChangeInfo propChange, UltraGridBand band )
		{
			StyleUtils.DirtyCachedPropertyVals( this );
			this.BumpGrandVerifyVersion();
			this.BumpColumnHeaderHeightVersionNumber();
			this.DirtyCachedCellAppearanceData();
			this.ClearBandRowHeightMetrics( band );
			this.BumpCellChildElementsCacheVersion();

			if ( null != this.colScrollRegions )
				this.colScrollRegions.DirtyMetrics( false );

			if ( null != this.rowScrollRegions )
				this.rowScrollRegions.DirtyAllVisibleRows();

			this.DirtyGridElement();
		}

		/// <summary>
		/// Drops the cached row heights of the band (of all bands when band is null).
		/// </summary>
		internal void ClearBandRowHeightMetrics( UltraGridBand band )
		{
			if ( null != band )
			{
				band.ClearCachedRowHeights();
				return;
			}

			if ( null != this.bands )
			{
				foreach ( UltraGridBand b in this.bands )
					b.ClearCachedRowHeights();
			}
		}

		#endregion // Override

		#region Default values the bands fall back to

		internal AllowRowSummaries AllowRowSummariesDefault
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeAllowRowSummaries() )
					return this.overrideObj.AllowRowSummaries;

				return AllowRowSummaries.False;
			}
		}

		internal RowFilterMode RowFilterModeDefault
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeRowFilterMode() )
					return this.overrideObj.RowFilterMode;

				return RowFilterMode.AllRowsInBand;
			}
		}

		internal RowFilterAction RowFilterActionDefault
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeRowFilterAction() )
					return this.overrideObj.RowFilterAction;

				return RowFilterAction.HideFilteredOutRows;
			}
		}

		internal FormulaRowIndexSource FormulaRowIndexSourceDefault
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeFormulaRowIndexSource() )
					return this.overrideObj.FormulaRowIndexSource;

				return FormulaRowIndexSource.VisibleIndex;
			}
		}

		internal bool SummaryFooterCaptionVisibleDefault
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeSummaryFooterCaptionVisible() )
					return DefaultableBoolean.False != this.overrideObj.SummaryFooterCaptionVisible;

				return true;
			}
		}

		/// <summary>
		/// The row selector width of the band when no override sets one: wide enough for the row
		/// selector images, or for the row numbers when they are shown.
		/// </summary>
		internal int GetRowSelectorWidthDefault( UltraGridBand band )
		{
			int width = 18;

			if ( null != band && RowSelectorNumberStyle.None != band.RowSelectorNumberStyleResolved )
			{
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.FontData;
				band.ResolveRowSelectorAppearance( ref appData, ref flags );
				Size size = this.CalculateFontSize( ref appData, "8888" );
				width = Math.Max( width, size.Width + 6 );
			}

			return width;
		}

		#endregion // Default values the bands fall back to

		#region Boxes and settings objects

		/// <summary>
		/// The box above the grid with buttons that add rows to the bands.
		/// </summary>
		public AddNewBox AddNewBox
		{
			get
			{
				if ( null == this.addNewBox )
				{
					this.addNewBox = new AddNewBox( this );
					this.addNewBox.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.addNewBox;
			}
		}

		internal bool ShouldSerializeAddNewBox()
		{
			return null != this.addNewBox && this.addNewBox.ShouldSerialize();
		}

		/// <summary>
		/// The box above the grid that groups the rows by the columns dropped onto it.
		/// </summary>
		public GroupByBox GroupByBox
		{
			get
			{
				if ( null == this.groupByBox )
				{
					this.groupByBox = new GroupByBox( this );
					this.groupByBox.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.groupByBox;
			}
		}

		internal bool HasGroupByBox
		{
			get
			{
				return null != this.groupByBox;
			}
		}

		internal bool ShouldSerializeGroupByBox()
		{
			return null != this.groupByBox && this.groupByBox.ShouldSerialize();
		}

		/// <summary>
		/// How the space below the last row is filled with empty rows.
		/// </summary>
		public EmptyRowSettings EmptyRowSettings
		{
			get
			{
				if ( null == this.emptyRowSettings )
				{
					this.emptyRowSettings = new EmptyRowSettings( this );
					this.emptyRowSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.emptyRowSettings;
			}
		}

		internal bool HasEmptyRowSettings
		{
			get
			{
				return null != this.emptyRowSettings;
			}
		}

		internal bool ShouldSerializeEmptyRowSettings()
		{
			return null != this.emptyRowSettings && this.emptyRowSettings.ShouldSerialize();
		}

		/// <summary>
		/// The look of the grid's scrollbars.
		/// </summary>
		public Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollBarLook
		{
			get
			{
				if ( null == this.scrollbarLook )
				{
					this.scrollbarLook = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook( this.Appearances );
					this.scrollbarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.scrollbarLook;
			}
		}

		internal bool ShouldSerializeScrollBarLook()
		{
			return null != this.scrollbarLook && this.scrollbarLook.ShouldSerialize();
		}

		/// <summary>
		/// The value lists the columns of the layout can use.
		/// </summary>
		public ValueListsCollection ValueLists
		{
			get
			{
				if ( null == this.valuelists )
				{
					this.valuelists = new ValueListsCollection( this.Appearances );
					this.valuelists.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.valuelists;
			}
		}

		internal bool ShouldSerializeValueLists()
		{
			return null != this.valuelists && this.valuelists.Count > 0;
		}

		#endregion // Boxes and settings objects

		#region Appearances

		/// <summary>
		/// The appearances of the layout, shared by the appearance properties of the layout's objects.
		/// </summary>
		public AppearancesCollection Appearances
		{
			get
			{
				if ( null == this.appearances )
				{
					this.appearances = new AppearancesCollection( this );
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances;
			}
		}

		internal bool ShouldSerializeAppearances()
		{
			return null != this.appearances && this.appearances.Count > 0;
		}

		internal AppearanceHolder[] AppearanceHolders
		{
			get
			{
				if ( null == this.appearanceHolders )
					this.appearanceHolders = new AppearanceHolder[ LastLayoutAppearanceIndex + 1 ];

				return this.appearanceHolders;
			}
		}

		internal AppearanceBase GetAppearance( LayoutAppearanceIndex index )
		{
			AppearanceHolder holder = this.AppearanceHolders[(int)index];

			if ( null == holder )
			{
				holder = new AppearanceHolder();
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.appearanceHolders[(int)index] = holder;
			}

			holder.Collection = this.Appearances;
			return holder.Appearance;
		}

		internal AppearanceBase GetAppearanceIfAllocated( LayoutAppearanceIndex index )
		{
			if ( null == this.appearanceHolders )
				return null;

			AppearanceHolder holder = this.appearanceHolders[(int)index];
			return null != holder && holder.HasAppearance ? holder.Appearance : null;
		}

		internal void SetAppearance( LayoutAppearanceIndex index, AppearanceBase appearance )
		{
			AppearanceHolder holder = this.AppearanceHolders[(int)index];

			if ( null == holder )
			{
				holder = new AppearanceHolder();
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.appearanceHolders[(int)index] = holder;
			}

			holder.Collection = this.Appearances;
			holder.Appearance = appearance;

			this.DirtyGridElement();
			this.NotifyPropChange( PropertyIds.Appearance );
		}

		internal void ResetAppearance( LayoutAppearanceIndex index )
		{
			if ( null != this.appearanceHolders && null != this.appearanceHolders[(int)index] )
			{
				this.appearanceHolders[(int)index].Reset();
				this.DirtyGridElement();
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		internal bool ShouldSerializeAppearance( LayoutAppearanceIndex index )
		{
			return null != this.appearanceHolders && null != this.appearanceHolders[(int)index]
				&& this.appearanceHolders[(int)index].ShouldSerialize();
		}

		/// <summary>
		/// The default appearance of the grid.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		public AppearanceBase Appearance
		{
			get
			{
				return this.GetAppearance( LayoutAppearanceIndex.Default );
			}
			set
			{
				this.SetAppearance( LayoutAppearanceIndex.Default, value );
			}
		}

		internal bool HasAppearance
		{
			get
			{
				return null != this.GetAppearanceIfAllocated( LayoutAppearanceIndex.Default );
			}
		}

		internal bool ShouldSerializeAppearance()
		{
			return this.ShouldSerializeAppearance( LayoutAppearanceIndex.Default );
		}

		/// <summary>
		/// Resets the default appearance of the grid.
		/// </summary>
		public void ResetAppearance()
		{
			this.ResetAppearance( LayoutAppearanceIndex.Default );
		}

		/// <summary>
		/// Stops listening to an appearance shared by several objects when one of them lets go of it.
		/// </summary>
		internal void RemoveMulticastAppearance( AppearanceBase appearance, object listener )
		{
			if ( null == this.multiCastAppearances || null == appearance )
				return;

			ArrayList listeners = this.multiCastAppearances[appearance] as ArrayList;
			if ( null == listeners )
				return;

			listeners.Remove( listener );

			if ( 0 == listeners.Count )
			{
				this.multiCastAppearances.Remove( appearance );

				if ( null != this.multicastAppearancePropChangeHandler )
					appearance.SubObjectPropChanged -= this.multicastAppearancePropChangeHandler;
			}
		}

		/// <summary>
		/// Resolves the layout-level appearance (the grid's default appearance and, when asked, the
		/// default colors of the control).
		/// </summary>
		internal void ResolveLayoutAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool resolveDefaultColors )
		{
			ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( UltraGridLayout ), requestedProps );
			context.Role = StyleUtils.GetRole( this, StyleUtils.GetControlAreaRole( this ), out context.ResolutionOrder );
			context.ResolveDefaultColors = resolveDefaultColors;
			this.ResolveAppearance( ref appData, ref context );
			requestedProps = context.UnresolvedProps;
		}

		/// <summary>
		/// The last pass of every appearance resolution: the layout's override appearance for the kind of
		/// object, the grid's default appearance and the font and colors of the control.
		/// </summary>
		internal void ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext context )
		{
			if ( 0 == context.UnresolvedProps )
				return;

			// A selected item takes the layout's selected colors (highlight). The passes for a state (active,
			// selected, in edit) end here: the default appearance and colors come with the normal pass after them.
			//
			if ( context.IsSelected && context.ResolveDefaultColors )
				this.ResolveColors( ref appData, ref context, this.DefaultSelectedBackColorResolved, Color.Empty, this.DefaultSelectedForeColorResolved, true );

			if ( context.IsSelected || context.IsActiveRow || context.IsActiveCell || context.IsInEdit )
				return;

			if ( context.IsCaption )
			{
				this.MergeLayoutAppearances( ref appData, ref context, LayoutAppearanceIndex.Caption,
					StyleUtils.GetRole( this, StyleUtils.Role.GridCaption ), RoleState.Normal );
			}

			this.MergeLayoutAppearances( ref appData, ref context, LayoutAppearanceIndex.Default,
				StyleUtils.GetRole( this, StyleUtils.GetControlAreaRole( this ) ), RoleState.Normal );

			if ( !context.ResolveDefaultColors )
				return;

			bool isHeader = typeof( HeaderBase ) == context.ObjectType || context.IsCaption || context.IsRowSelector;

			if ( isHeader )
				this.ResolveColors( ref appData, ref context, SystemColors.Control, SystemColors.ControlDark, SystemColors.ControlText, false );
			else
				this.ResolveColors( ref appData, ref context, SystemColors.Window, SystemColors.ControlDark, SystemColors.WindowText, false );

			if ( 0 != ( context.UnresolvedProps & AppearancePropFlags.FontData ) && null != this.grid )
			{
				appData.FontData.Name = this.grid.Font.Name;
				appData.FontData.SizeInPoints = this.grid.Font.SizeInPoints;
				context.UnresolvedProps &= ~AppearancePropFlags.FontData;
			}

			if ( 0 != ( context.UnresolvedProps & AppearancePropFlags.TextVAlign ) && !appData.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appData.TextVAlign = VAlign.Middle;
				context.UnresolvedProps &= ~AppearancePropFlags.TextVAlign;
			}
		}

		/// <summary>
		/// Makes the grid's back color follow the layout's default appearance.
		/// </summary>
		internal void SynchGridBackColor()
		{
			if ( null == this.grid || !this.IsDisplayLayout )
				return;

			AppearanceBase appearance = this.GetAppearanceIfAllocated( LayoutAppearanceIndex.Default );
			if ( null != appearance && !appearance.BackColor.IsEmpty && appearance.BackColor.A == 255 )
				this.grid.BackColor = appearance.BackColor;
		}

		#endregion // Appearances

		#region Resolved layout settings

		internal bool AutoFitAllColumns
		{
			get
			{
				return AutoFitStyle.ResizeAllColumns == this.autoFitStyle && !this.IsPrintLayout;
			}
		}

		internal bool AutoFitExtendLastColumn
		{
			get
			{
				return AutoFitStyle.ExtendLastColumn == this.autoFitStyle && !this.IsPrintLayout;
			}
		}

		internal UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				object val;
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.BorderStyleSplitBox, out val ) )
					val = StyleUtils.CacheBorderStylePropertyValue( this, StyleUtils.CachedProperty.BorderStyleSplitBox,
						StyleUtils.GetControlAreaRole( this ), this.borderStyle, UIElementBorderStyle.Solid );

				return (UIElementBorderStyle)val;
			}
		}

		internal UIElementBorderStyle BorderStyleCaptionResolved
		{
			get
			{
				return UIElementBorderStyle.Default != this.borderStyleCaption ? this.borderStyleCaption : UIElementBorderStyle.Solid;
			}
		}

		internal RowConnectorStyle RowConnectorStyleResolved
		{
			get
			{
				if ( RowConnectorStyle.Default != this.rowConnectorStyle )
					return this.rowConnectorStyle;

				return ViewStyle.SingleBand == this.viewStyle && ViewStyleBand.OutlookGroupBy != this.viewStyleBand
					? RowConnectorStyle.None : RowConnectorStyle.Dotted;
			}
		}

		internal UIElementBorderStyle RowConnectorBorderStyle
		{
			get
			{
				switch ( this.RowConnectorStyleResolved )
				{
					case RowConnectorStyle.Dashed:
						return UIElementBorderStyle.Dashed;
					case RowConnectorStyle.Solid:
						return UIElementBorderStyle.Solid;
					case RowConnectorStyle.Inset:
						return UIElementBorderStyle.Inset;
					case RowConnectorStyle.Raised:
						return UIElementBorderStyle.Raised;
					case RowConnectorStyle.None:
						return UIElementBorderStyle.None;
					default:
						return UIElementBorderStyle.Dotted;
				}
			}
		}

		internal Color RowConnectorColorResolved
		{
			get
			{
				return this.rowConnectorColor.IsEmpty ? SystemColors.ControlDark : this.rowConnectorColor;
			}
		}

		internal CellHottrackInvalidationStyle CellHottrackInvalidationStyleResolved
		{
			get
			{
				return CellHottrackInvalidationStyle.Default != this.cellHottrackInvalidationStyle
					? this.cellHottrackInvalidationStyle : CellHottrackInvalidationStyle.OnlyIfHottrackAppearance;
			}
		}

		internal string ClipboardCellDelimiterResolved
		{
			get
			{
				return null != this.clipboardCellDelimiter ? this.clipboardCellDelimiter : "\"";
			}
		}

		internal string ClipboardCellSeparatorResolved
		{
			get
			{
				return null != this.clipboardCellSeparator ? this.clipboardCellSeparator : "\t";
			}
		}

		internal string ClipboardRowSeparatorResolved
		{
			get
			{
				return null != this.clipboardRowSeparator ? this.clipboardRowSeparator : Environment.NewLine;
			}
		}

		internal NewColumnLoadStyle NewColumnLoadStyleInEffect
		{
			get
			{
				return this.newColumnLoadStyleOverride is NewColumnLoadStyle ? (NewColumnLoadStyle)this.newColumnLoadStyleOverride : this.newColumnLoadStyle;
			}
		}

		internal NewBandLoadStyle NewBandLoadStyleInEffect
		{
			get
			{
				return this.newBandLoadStyleOverride is NewBandLoadStyle ? (NewBandLoadStyle)this.newBandLoadStyleOverride : this.newBandLoadStyle;
			}
		}

		internal bool IsApplyingLayout
		{
			get
			{
				return this.isApplyingLayout;
			}
		}

		internal bool HasColSpan
		{
			get
			{
				if ( this.needToVerifyColSpan )
				{
					this.needToVerifyColSpan = false;
					this.hasColSpan = false;

					if ( null != this.bands )
					{
						foreach ( UltraGridBand band in this.bands )
						{
							if ( !band.HasColumnsBeenAllocated )
								continue;

							foreach ( UltraGridColumn column in band.Columns )
							{
								if ( column.ColSpan > 1 )
								{
									this.hasColSpan = true;
									break;
								}
							}
						}
					}
				}

				return this.hasColSpan;
			}
		}

		#endregion // Resolved layout settings

		#region Images from the resources

		/// <summary>
		/// Loads an image embedded in the assembly under the layout's namespace, or returns null if the
		/// assembly holds no such image.
		/// </summary>
		internal static Image GetImageFromResourse( string name )
		{
			Stream stream = typeof( UltraGridLayout ).Assembly.GetManifestResourceStream( typeof( UltraGridLayout ), name );
			if ( null == stream )
				return null;

			using ( stream )
			{
				Image image;
				using ( Image loaded = Image.FromStream( stream ) )
					image = new Bitmap( loaded );
				Bitmap bitmap = image as Bitmap;
				if ( null != bitmap && name.EndsWith( ".bmp", StringComparison.OrdinalIgnoreCase ) )
					bitmap.MakeTransparent( bitmap.GetPixel( 0, bitmap.Height - 1 ) );
				return image;
			}
		}

		internal Image DataErrorImageFromResource
		{
			get
			{
				if ( null == this.dataErrorImageFromResource )
					this.dataErrorImageFromResource = GetImageFromResourse( "Images.DataError.png" );

				return this.dataErrorImageFromResource;
			}
		}

		internal Image ColumnChooserButtonImageFromResource
		{
			get
			{
				if ( null == this.columnChooserButtonImageFromResource )
					this.columnChooserButtonImageFromResource = GetImageFromResourse( "Images.ColumnChooserButton.png" );

				return this.columnChooserButtonImageFromResource;
			}
		}

		#endregion // Images from the resources

		#region Cached graphics

		private Graphics cachedGraphics;
		private int cachedGraphicsCount;

		/// <summary>
		/// Returns a graphics object for measuring; release it with ReleaseCachedGraphics.
		/// </summary>
		internal Graphics GetCachedGraphics()
		{
			if ( null == this.cachedGraphics )
			{
				Control control = null != this.grid ? this.grid.ControlForGridDisplay : null;
				this.cachedGraphics = null != control && control.IsHandleCreated
					? control.CreateGraphics()
					: Graphics.FromImage( new Bitmap( 1, 1 ) );
			}

			this.cachedGraphicsCount++;
			return this.cachedGraphics;
		}

		internal void ReleaseCachedGraphics( Graphics graphics )
		{
			if ( graphics != this.cachedGraphics )
			{
				if ( null != graphics )
					graphics.Dispose();
				return;
			}

			if ( --this.cachedGraphicsCount <= 0 )
			{
				this.cachedGraphicsCount = 0;
				this.cachedGraphics.Dispose();
				this.cachedGraphics = null;
			}
		}

		#endregion // Cached graphics

		#region Caching of band and row metrics

		/// <summary>
		/// Starts caching band and row metrics while the rows are placed; calls nest.
		/// </summary>
		internal void BeginCaching()
		{
			if ( 0 == this.cacheListenerCount++ )
			{
				this.cachedBandData = new Dictionary<UltraGridBand, CachedBandInfo>();
				this.cachedChildBandsData = new Dictionary<ChildBandsCollection, CachedChildBandsInfo>();
				this.cachedRowData = new Dictionary<UltraGridRow, CachedRowInfo>();
			}
		}

		internal void EndCaching()
		{
			if ( this.cacheListenerCount > 0 && 0 == --this.cacheListenerCount )
			{
				this.cachedBandData = null;
				this.cachedChildBandsData = null;
				this.cachedRowData = null;
			}
		}

		internal bool IsCachingBandInfo
		{
			get
			{
				return this.cacheListenerCount > 0;
			}
		}

		internal Dictionary<UltraGridBand, CachedBandInfo> CachedBandData
		{
			get
			{
				return this.cachedBandData;
			}
		}

		internal Dictionary<UltraGridRow, CachedRowInfo> CachedRowData
		{
			get
			{
				return this.cachedRowData;
			}
		}

		#endregion // Caching of band and row metrics

		#region InitializeRow suspension

		/// <summary>
		/// Suspends the InitializeRow event for the row; returns true if it already was suspended.
		/// </summary>
		internal bool SuspendInitializeRowFor( UltraGridRow row )
		{
			if ( this.IsInitializeRowSuspendedFor( row ) )
				return true;

			if ( null == this.initializeRowSuspendedFor )
			{
				this.initializeRowSuspendedFor = row;
			}
			else
			{
				if ( null == this.initializeRowSuspendedFor_List )
					this.initializeRowSuspendedFor_List = new List<UltraGridRow>();

				this.initializeRowSuspendedFor_List.Add( row );
			}

			return false;
		}

		internal void ResumeInitializeRowFor( UltraGridRow row )
		{
			if ( this.initializeRowSuspendedFor == row )
				this.initializeRowSuspendedFor = null;
			else if ( null != this.initializeRowSuspendedFor_List )
				this.initializeRowSuspendedFor_List.Remove( row );
		}

		internal bool IsInitializeRowSuspendedFor( UltraGridRow row )
		{
			return null != row && ( this.initializeRowSuspendedFor == row
				|| ( null != this.initializeRowSuspendedFor_List && this.initializeRowSuspendedFor_List.Contains( row ) ) );
		}

		#endregion // InitializeRow suspension

		#region Calc manager

		/// <summary>
		/// The formula calculation manager of the grid, if it has one.
		/// </summary>
		internal IUltraCalcManager CalcManager
		{
			get
			{
				return null != this.grid ? this.grid.CalcManager : null;
			}
		}

		internal GridReference CalcReference
		{
			get
			{
				if ( null == this.calcReference )
					this.calcReference = new GridReference( this );

				return this.calcReference;
			}
		}

		internal bool CalcManagerNotificationsSuspended
		{
			get
			{
				return this.calcManagerNotificationsSuspended_Counter > 0;
			}
		}

		internal void SuspendCalcManagerNotifications()
		{
			this.calcManagerNotificationsSuspended_Counter++;
		}

		internal void ResumeCalcManagerNotifications()
		{
			if ( this.calcManagerNotificationsSuspended_Counter > 0 )
				this.calcManagerNotificationsSuspended_Counter--;
		}

		#endregion // Calc manager

		#region Editing

		internal EmbeddableUIElementBase EmbeddableElementBeingEdited
		{
			get
			{
				return this.embeddableElementBeingEdited;
			}
		}

		internal RowScrollRegion EmbeddableElementBeingEdited_RowScrollRegion
		{
			get
			{
				return this.embeddableElementBeingEdited_RowScrollRegion;
			}
		}

		internal ColScrollRegion EmbeddableElementBeingEdited_ColScrollRegion
		{
			get
			{
				return this.embeddableElementBeingEdited_ColScrollRegion;
			}
		}

		/// <summary>
		/// The cell being edited, or null.
		/// </summary>
		internal UltraGridCell CellInEditMode
		{
			get
			{
				UltraGrid ultraGrid = this.grid as UltraGrid;
				UltraGridCell activeCell = null != ultraGrid ? ultraGrid.ActiveCell : null;
				return null != activeCell && activeCell.IsInEditMode ? activeCell : null;
			}
		}

		/// <summary>
		/// Takes the cell being edited out of edit mode, keeping its value; returns false if that was
		/// cancelled.
		/// </summary>
		internal bool ExitEditModeHelper()
		{
			UltraGridCell cell = this.CellInEditMode;
			if ( null == cell )
				return true;

			return !cell.ExitEditMode( false, false );
		}

		internal EditorWithMask EditorWithMask
		{
			get
			{
				if ( null == this.editorWithMask )
					this.editorWithMask = new EditorWithMask();

				return this.editorWithMask;
			}
		}

		internal CancelableAutoSizeEditEventArgs LastAutoSizeEditEventArgs
		{
			get
			{
				return this.lastAutoSizeEditEventArgs;
			}
			set
			{
				this.lastAutoSizeEditEventArgs = value;
			}
		}

		internal ActionHistory ActionHistory
		{
			get
			{
				if ( null == this.actionHistory )
					this.actionHistory = new ActionHistory( new MultiCellOperationInfo( this ) );

				return this.actionHistory;
			}
		}

		#endregion // Editing

		#region ShouldSerialize, Reset

		/// <summary>
		/// Returns true if any setting of the layout differs from its default.
		/// </summary>
		internal bool ShouldSerialize()
		{
			return this.ShouldSerializeAppearance() ||
				this.ShouldSerializeAppearances() ||
				this.ShouldSerializeOverride() ||
				this.ShouldSerializeBands() ||
				this.ShouldSerializeColScrollRegions() ||
				this.ShouldSerializeRowScrollRegions() ||
				this.ShouldSerializeValueLists() ||
				this.ShouldSerializeAddNewBox() ||
				this.ShouldSerializeGroupByBox() ||
				this.ShouldSerializeEmptyRowSettings() ||
				this.ShouldSerializeScrollBarLook() ||
				this.ShouldSerializeAutoFitStyle() ||
				this.ShouldSerializeBorderStyle() ||
				this.ShouldSerializeBorderStyleCaption() ||
				this.ShouldSerializeInterBandSpacing() ||
				this.ShouldSerializeMaxColScrollRegions() ||
				this.ShouldSerializeMaxRowScrollRegions() ||
				this.ShouldSerializeRowConnectorColor() ||
				this.ShouldSerializeRowConnectorStyle() ||
				this.ShouldSerializeTabNavigation() ||
				this.ShouldSerializeViewStyle() ||
				this.ShouldSerializeViewStyleBand() ||
				this.ShouldSerializeScrollbars() ||
				this.ShouldSerializeScrollStyle() ||
				this.ShouldSerializeScrollBounds() ||
				this.ShouldSerializeUseFixedHeaders() ||
				this.ShouldSerializeCaptionVisible() ||
				this.ShouldSerializeTag();
		}

		/// <summary>
		/// Resets the layout's settings to their defaults.
		/// </summary>
		public void Reset()
		{
			this.autoFitStyle = AutoFitStyle.None;
			this.borderStyle = UIElementBorderStyle.Default;
			this.borderStyleCaption = UIElementBorderStyle.Default;
			this.interBandSpacing = 10;
			this.maxColScrollRegions = 10;
			this.maxRowScrollRegions = 10;
			this.rowConnectorColor = Color.Empty;
			this.rowConnectorStyle = RowConnectorStyle.Default;
			this.tabNavigation = TabNavigation.NextCell;
			this.viewStyle = ViewStyle.MultiBand;
			this.viewStyleBand = ViewStyleBand.Vertical;
			this.scrollbars = Scrollbars.Automatic;
			this.scrollStyle = ScrollStyle.Deferred;
			this.scrollBounds = ScrollBounds.ScrollToLastItem;
			this.loadStyle = LoadStyle.PreloadRows;
			this.newColumnLoadStyle = NewColumnLoadStyle.Show;
			this.newBandLoadStyle = NewBandLoadStyle.Show;
			this.columnChooserEnabled = DefaultableBoolean.Default;
			this.clipboardCellDelimiter = null;
			this.clipboardCellSeparator = null;
			this.clipboardRowSeparator = null;
			this.cellHottrackInvalidationStyle = CellHottrackInvalidationStyle.Default;
			this.allowCardPrinting = AllowCardPrinting.Never;
			this.useFixedHeaders = false;
			this.captionVisible = DefaultableBoolean.Default;
			this.columnScrollbarSmallChange = 30;
			this.fixedHeaderOnImage = null;
			this.fixedHeaderOffImage = null;
			this.fixedRowOnImage = null;
			this.fixedRowOffImage = null;

			this.scrollbarLook = null;
			this.addNewBox = null;
			this.groupByBox = null;
			this.emptyRowSettings = null;

			if ( null != this.appearanceHolders )
			{
				foreach ( AppearanceHolder holder in this.appearanceHolders )
				{
					if ( null != holder )
						holder.Reset();
				}
			}

			if ( null != this.overrideObj )
				this.overrideObj.Reset();

			this.viewStyleImpl = null;
			this.DirtyGridElement();
		}

		#endregion // ShouldSerialize, Reset

		#region InitializeFrom

		/// <summary>
		/// Copies the settings of another layout in the given categories (Clone, CopyFrom and Load go
		/// through here).
		/// </summary>
		internal void InitializeFrom( UltraGridLayout source, PropertyCategories categories )
		{
			if ( null == source || source == this )
				return;

			if ( 0 != ( categories & PropertyCategories.AppearanceCollection ) && null != source.appearances )
			{
				this.Appearances.Clear();
				foreach ( Infragistics.Win.Appearance appearance in source.appearances )
					this.Appearances.Add( appearance.Clone() );
			}

			if ( 0 != ( categories & PropertyCategories.General ) )
			{
				this.autoFitStyle = source.autoFitStyle;
				this.borderStyle = source.borderStyle;
				this.borderStyleCaption = source.borderStyleCaption;
				this.interBandSpacing = source.interBandSpacing;
				this.maxColScrollRegions = source.maxColScrollRegions;
				this.maxRowScrollRegions = source.maxRowScrollRegions;
				this.rowConnectorColor = source.rowConnectorColor;
				this.rowConnectorStyle = source.rowConnectorStyle;
				this.tabNavigation = source.tabNavigation;
				this.viewStyle = source.viewStyle;
				this.viewStyleBand = source.viewStyleBand;
				this.scrollbars = source.scrollbars;
				this.scrollStyle = source.scrollStyle;
				this.scrollBounds = source.scrollBounds;
				this.loadStyle = source.loadStyle;
				this.newColumnLoadStyle = source.newColumnLoadStyle;
				this.newBandLoadStyle = source.newBandLoadStyle;
				this.columnChooserEnabled = source.columnChooserEnabled;
				this.clipboardCellDelimiter = source.clipboardCellDelimiter;
				this.clipboardCellSeparator = source.clipboardCellSeparator;
				this.clipboardRowSeparator = source.clipboardRowSeparator;
				this.cellHottrackInvalidationStyle = source.cellHottrackInvalidationStyle;
				this.allowCardPrinting = source.allowCardPrinting;
				this.useFixedHeaders = source.useFixedHeaders;
				this.captionVisible = source.captionVisible;
				this.columnScrollbarSmallChange = source.columnScrollbarSmallChange;
				this.fixedHeaderOnImage = source.fixedHeaderOnImage;
				this.fixedHeaderOffImage = source.fixedHeaderOffImage;
				this.fixedRowOnImage = source.fixedRowOnImage;
				this.fixedRowOffImage = source.fixedRowOffImage;

				if ( null != source.appearanceHolders )
				{
					for ( int i = 0; i < source.appearanceHolders.Length; i++ )
					{
						AppearanceHolder sourceHolder = source.appearanceHolders[i];
						if ( null != sourceHolder && sourceHolder.HasAppearance )
						{
							this.GetAppearance( (LayoutAppearanceIndex)i );
							this.appearanceHolders[i].InitializeFrom( sourceHolder );
							this.appearanceHolders[i].Collection = this.Appearances;
						}
						else if ( null != this.appearanceHolders && null != this.appearanceHolders[i] )
						{
							this.appearanceHolders[i].Reset();
						}
					}
				}

				if ( source.HasOverride )
				{
					this.Override.InitializeFrom( source.overrideObj );
					this.overrideObj.InitLayout( this );
				}
				else if ( null != this.overrideObj )
				{
					this.overrideObj.Reset();
				}

				if ( null != source.addNewBox )
					this.AddNewBox.InitializeFrom( source.addNewBox, categories );
				if ( null != source.groupByBox )
					this.GroupByBox.InitializeFrom( source.groupByBox, categories );
				if ( null != source.emptyRowSettings )
					this.EmptyRowSettings.InitializeFrom( source.emptyRowSettings );

				this.tagValue = source.tagValue;
			}

			if ( 0 != ( categories & PropertyCategories.ValueLists ) && null != source.valuelists )
				this.ValueLists.InitializeFrom( source.valuelists );

			if ( 0 != ( categories & PropertyCategories.Bands ) && null != source.bands )
				this.Bands.InitializeFrom( source.bands, categories );

			StyleUtils.DirtyCachedPropertyVals( this );
			this.synchronizedColListsDirty = true;
			this.viewStyleImpl = null;
			this.BumpGrandVerifyVersion();
			this.BumpColumnHeaderHeightVersionNumber();
			this.DirtyColumnMetrics();

			if ( null != this.rowScrollRegions )
				this.rowScrollRegions.DirtyAllVisibleRows();

			this.DirtyGridElement();
		}

		#endregion // InitializeFrom

		#region Properties

		#region AutoFitStyle

		/// <summary>
		/// Gets or sets the layout setting for AutoFitStyle.
		/// </summary>
		public AutoFitStyle AutoFitStyle
		{
			get
			{
				return this.autoFitStyle;
			}
			set
			{
				if ( value != this.autoFitStyle )
				{
					GridUtils.ValidateEnum( typeof( AutoFitStyle ), value );
					this.autoFitStyle = value;
					this.DirtyGridElement();
					this.DirtyColumnMetrics();
					this.NotifyPropChange( PropertyIds.AutoFitStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if AutoFitStyle is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAutoFitStyle()
		{
			return this.autoFitStyle != AutoFitStyle.None;
		}

		/// <summary>
		/// Resets AutoFitStyle to its default value.
		/// </summary>
		public void ResetAutoFitStyle()
		{
			this.AutoFitStyle = AutoFitStyle.None;
		}

		#endregion // AutoFitStyle

		#region BorderStyle

		/// <summary>
		/// Gets or sets the layout setting for BorderStyle.
		/// </summary>
		public UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
			set
			{
				if ( value != this.borderStyle )
				{
					GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );
					this.borderStyle = value;
					this.DirtyGridElement();
					this.NotifyPropChange( PropertyIds.BorderStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if BorderStyle is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeBorderStyle()
		{
			return this.borderStyle != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets BorderStyle to its default value.
		/// </summary>
		public void ResetBorderStyle()
		{
			this.BorderStyle = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyle

		#region BorderStyleCaption

		/// <summary>
		/// Gets or sets the layout setting for BorderStyleCaption.
		/// </summary>
		public UIElementBorderStyle BorderStyleCaption
		{
			get
			{
				return this.borderStyleCaption;
			}
			set
			{
				if ( value != this.borderStyleCaption )
				{
					GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );
					this.borderStyleCaption = value;
					this.DirtyGridElement();
					this.NotifyPropChange( PropertyIds.BorderStyleCaption );
				}
			}
		}

		/// <summary>
		/// Returns true if BorderStyleCaption is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeBorderStyleCaption()
		{
			return this.borderStyleCaption != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets BorderStyleCaption to its default value.
		/// </summary>
		public void ResetBorderStyleCaption()
		{
			this.BorderStyleCaption = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyleCaption

		#region InterBandSpacing

		/// <summary>
		/// Gets or sets the layout setting for InterBandSpacing.
		/// </summary>
		public int InterBandSpacing
		{
			get
			{
				return this.interBandSpacing;
			}
			set
			{
				if ( value != this.interBandSpacing )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "InterBandSpacing", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.interBandSpacing = value;
					this.DirtyGridElement();
					this.NotifyPropChange( PropertyIds.InterBandSpacing );
				}
			}
		}

		/// <summary>
		/// Returns true if InterBandSpacing is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeInterBandSpacing()
		{
			return this.interBandSpacing != 10;
		}

		/// <summary>
		/// Resets InterBandSpacing to its default value.
		/// </summary>
		public void ResetInterBandSpacing()
		{
			this.InterBandSpacing = 10;
		}

		#endregion // InterBandSpacing

		#region MaxColScrollRegions

		/// <summary>
		/// Gets or sets the layout setting for MaxColScrollRegions.
		/// </summary>
		public int MaxColScrollRegions
		{
			get
			{
				return this.maxColScrollRegions;
			}
			set
			{
				if ( value != this.maxColScrollRegions )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "MaxColScrollRegions", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.maxColScrollRegions = value;
					this.NotifyPropChange( PropertyIds.MaxColScrollRegions );
				}
			}
		}

		/// <summary>
		/// Returns true if MaxColScrollRegions is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeMaxColScrollRegions()
		{
			return this.maxColScrollRegions != 10;
		}

		/// <summary>
		/// Resets MaxColScrollRegions to its default value.
		/// </summary>
		public void ResetMaxColScrollRegions()
		{
			this.MaxColScrollRegions = 10;
		}

		#endregion // MaxColScrollRegions

		#region MaxRowScrollRegions

		/// <summary>
		/// Gets or sets the layout setting for MaxRowScrollRegions.
		/// </summary>
		public int MaxRowScrollRegions
		{
			get
			{
				return this.maxRowScrollRegions;
			}
			set
			{
				if ( value != this.maxRowScrollRegions )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "MaxRowScrollRegions", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.maxRowScrollRegions = value;
					this.NotifyPropChange( PropertyIds.MaxRowScrollRegions );
				}
			}
		}

		/// <summary>
		/// Returns true if MaxRowScrollRegions is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeMaxRowScrollRegions()
		{
			return this.maxRowScrollRegions != 10;
		}

		/// <summary>
		/// Resets MaxRowScrollRegions to its default value.
		/// </summary>
		public void ResetMaxRowScrollRegions()
		{
			this.MaxRowScrollRegions = 10;
		}

		#endregion // MaxRowScrollRegions

		#region RowConnectorColor

		/// <summary>
		/// Gets or sets the layout setting for RowConnectorColor.
		/// </summary>
		public Color RowConnectorColor
		{
			get
			{
				return this.rowConnectorColor;
			}
			set
			{
				if ( value != this.rowConnectorColor )
				{
					this.rowConnectorColor = value;
					this.DirtyGridElement();
					this.NotifyPropChange( PropertyIds.RowConnectorColor );
				}
			}
		}

		/// <summary>
		/// Returns true if RowConnectorColor is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeRowConnectorColor()
		{
			return this.rowConnectorColor != Color.Empty;
		}

		/// <summary>
		/// Resets RowConnectorColor to its default value.
		/// </summary>
		public void ResetRowConnectorColor()
		{
			this.RowConnectorColor = Color.Empty;
		}

		#endregion // RowConnectorColor

		#region RowConnectorStyle

		/// <summary>
		/// Gets or sets the layout setting for RowConnectorStyle.
		/// </summary>
		public RowConnectorStyle RowConnectorStyle
		{
			get
			{
				return this.rowConnectorStyle;
			}
			set
			{
				if ( value != this.rowConnectorStyle )
				{
					GridUtils.ValidateEnum( typeof( RowConnectorStyle ), value );
					this.rowConnectorStyle = value;
					this.DirtyGridElement();
					this.NotifyPropChange( PropertyIds.RowConnectorStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if RowConnectorStyle is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeRowConnectorStyle()
		{
			return this.rowConnectorStyle != RowConnectorStyle.Default;
		}

		/// <summary>
		/// Resets RowConnectorStyle to its default value.
		/// </summary>
		public void ResetRowConnectorStyle()
		{
			this.RowConnectorStyle = RowConnectorStyle.Default;
		}

		#endregion // RowConnectorStyle

		#region TabNavigation

		/// <summary>
		/// Gets or sets the layout setting for TabNavigation.
		/// </summary>
		public TabNavigation TabNavigation
		{
			get
			{
				return this.tabNavigation;
			}
			set
			{
				if ( value != this.tabNavigation )
				{
					GridUtils.ValidateEnum( typeof( TabNavigation ), value );
					this.tabNavigation = value;
					this.NotifyPropChange( PropertyIds.TabNavigation );
				}
			}
		}

		/// <summary>
		/// Returns true if TabNavigation is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeTabNavigation()
		{
			return this.tabNavigation != TabNavigation.NextCell;
		}

		/// <summary>
		/// Resets TabNavigation to its default value.
		/// </summary>
		public void ResetTabNavigation()
		{
			this.TabNavigation = TabNavigation.NextCell;
		}

		#endregion // TabNavigation

		#region ViewStyle

		/// <summary>
		/// Gets or sets the layout setting for ViewStyle.
		/// </summary>
		public ViewStyle ViewStyle
		{
			get
			{
				return this.viewStyle;
			}
			set
			{
				if ( value != this.viewStyle )
				{
					GridUtils.ValidateEnum( typeof( ViewStyle ), value );
					this.viewStyle = value;
					this.DirtyGridElement();
					this.NotifyPropChange( PropertyIds.ViewStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if ViewStyle is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeViewStyle()
		{
			return this.viewStyle != ViewStyle.MultiBand;
		}

		/// <summary>
		/// Resets ViewStyle to its default value.
		/// </summary>
		public void ResetViewStyle()
		{
			this.ViewStyle = ViewStyle.MultiBand;
		}

		#endregion // ViewStyle

		#region ViewStyleBand

		/// <summary>
		/// Gets or sets the layout setting for ViewStyleBand.
		/// </summary>
		public ViewStyleBand ViewStyleBand
		{
			get
			{
				return this.viewStyleBand;
			}
			set
			{
				if ( value != this.viewStyleBand )
				{
					GridUtils.ValidateEnum( typeof( ViewStyleBand ), value );
					this.viewStyleBand = value;
					this.DirtyGridElement();
					this.NotifyPropChange( PropertyIds.ViewStyleBand );
				}
			}
		}

		/// <summary>
		/// Returns true if ViewStyleBand is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeViewStyleBand()
		{
			return this.viewStyleBand != ViewStyleBand.Vertical;
		}

		/// <summary>
		/// Resets ViewStyleBand to its default value.
		/// </summary>
		public void ResetViewStyleBand()
		{
			this.ViewStyleBand = ViewStyleBand.Vertical;
		}

		#endregion // ViewStyleBand

		#region Scrollbars

		/// <summary>
		/// Gets or sets the layout setting for Scrollbars.
		/// </summary>
		public Scrollbars Scrollbars
		{
			get
			{
				return this.scrollbars;
			}
			set
			{
				if ( value != this.scrollbars )
				{
					GridUtils.ValidateEnum( typeof( Scrollbars ), value );
					this.scrollbars = value;
					this.DirtyGridElement();
					this.NotifyPropChange( PropertyIds.Scrollbars );
				}
			}
		}

		/// <summary>
		/// Returns true if Scrollbars is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeScrollbars()
		{
			return this.scrollbars != Scrollbars.Automatic;
		}

		/// <summary>
		/// Resets Scrollbars to its default value.
		/// </summary>
		public void ResetScrollbars()
		{
			this.Scrollbars = Scrollbars.Automatic;
		}

		#endregion // Scrollbars

		#region ScrollStyle

		/// <summary>
		/// Gets or sets the layout setting for ScrollStyle.
		/// </summary>
		public ScrollStyle ScrollStyle
		{
			get
			{
				return this.scrollStyle;
			}
			set
			{
				if ( value != this.scrollStyle )
				{
					GridUtils.ValidateEnum( typeof( ScrollStyle ), value );
					this.scrollStyle = value;
					this.NotifyPropChange( PropertyIds.ScrollStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if ScrollStyle is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeScrollStyle()
		{
			return this.scrollStyle != ScrollStyle.Deferred;
		}

		/// <summary>
		/// Resets ScrollStyle to its default value.
		/// </summary>
		public void ResetScrollStyle()
		{
			this.ScrollStyle = ScrollStyle.Deferred;
		}

		#endregion // ScrollStyle

		#region ScrollBounds

		/// <summary>
		/// Gets or sets the layout setting for ScrollBounds.
		/// </summary>
		public ScrollBounds ScrollBounds
		{
			get
			{
				return this.scrollBounds;
			}
			set
			{
				if ( value != this.scrollBounds )
				{
					GridUtils.ValidateEnum( typeof( ScrollBounds ), value );
					this.scrollBounds = value;
					this.DirtyGridElement();
					this.NotifyPropChange( PropertyIds.ScrollBounds );
				}
			}
		}

		/// <summary>
		/// Returns true if ScrollBounds is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeScrollBounds()
		{
			return this.scrollBounds != ScrollBounds.ScrollToLastItem;
		}

		/// <summary>
		/// Resets ScrollBounds to its default value.
		/// </summary>
		public void ResetScrollBounds()
		{
			this.ScrollBounds = ScrollBounds.ScrollToLastItem;
		}

		#endregion // ScrollBounds

		#region LoadStyle

		/// <summary>
		/// Gets or sets the layout setting for LoadStyle.
		/// </summary>
		public LoadStyle LoadStyle
		{
			get
			{
				return this.loadStyle;
			}
			set
			{
				if ( value != this.loadStyle )
				{
					GridUtils.ValidateEnum( typeof( LoadStyle ), value );
					this.loadStyle = value;
					this.NotifyPropChange( PropertyIds.LoadStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if LoadStyle is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeLoadStyle()
		{
			return this.loadStyle != LoadStyle.PreloadRows;
		}

		/// <summary>
		/// Resets LoadStyle to its default value.
		/// </summary>
		public void ResetLoadStyle()
		{
			this.LoadStyle = LoadStyle.PreloadRows;
		}

		#endregion // LoadStyle

		#region NewColumnLoadStyle

		/// <summary>
		/// Gets or sets the layout setting for NewColumnLoadStyle.
		/// </summary>
		public NewColumnLoadStyle NewColumnLoadStyle
		{
			get
			{
				return this.newColumnLoadStyle;
			}
			set
			{
				if ( value != this.newColumnLoadStyle )
				{
					GridUtils.ValidateEnum( typeof( NewColumnLoadStyle ), value );
					this.newColumnLoadStyle = value;
					this.NotifyPropChange( PropertyIds.NewColumnLoadStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if NewColumnLoadStyle is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeNewColumnLoadStyle()
		{
			return this.newColumnLoadStyle != NewColumnLoadStyle.Show;
		}

		/// <summary>
		/// Resets NewColumnLoadStyle to its default value.
		/// </summary>
		public void ResetNewColumnLoadStyle()
		{
			this.NewColumnLoadStyle = NewColumnLoadStyle.Show;
		}

		#endregion // NewColumnLoadStyle

		#region NewBandLoadStyle

		/// <summary>
		/// Gets or sets the layout setting for NewBandLoadStyle.
		/// </summary>
		public NewBandLoadStyle NewBandLoadStyle
		{
			get
			{
				return this.newBandLoadStyle;
			}
			set
			{
				if ( value != this.newBandLoadStyle )
				{
					GridUtils.ValidateEnum( typeof( NewBandLoadStyle ), value );
					this.newBandLoadStyle = value;
					this.NotifyPropChange( PropertyIds.NewBandLoadStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if NewBandLoadStyle is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeNewBandLoadStyle()
		{
			return this.newBandLoadStyle != NewBandLoadStyle.Show;
		}

		/// <summary>
		/// Resets NewBandLoadStyle to its default value.
		/// </summary>
		public void ResetNewBandLoadStyle()
		{
			this.NewBandLoadStyle = NewBandLoadStyle.Show;
		}

		#endregion // NewBandLoadStyle

		#region ColumnChooserEnabled

		/// <summary>
		/// Gets or sets the layout setting for ColumnChooserEnabled.
		/// </summary>
		public DefaultableBoolean ColumnChooserEnabled
		{
			get
			{
				return this.columnChooserEnabled;
			}
			set
			{
				if ( value != this.columnChooserEnabled )
				{
					GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );
					this.columnChooserEnabled = value;
					this.NotifyPropChange( PropertyIds.ColumnChooserEnabled );
				}
			}
		}

		/// <summary>
		/// Returns true if ColumnChooserEnabled is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeColumnChooserEnabled()
		{
			return this.columnChooserEnabled != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets ColumnChooserEnabled to its default value.
		/// </summary>
		public void ResetColumnChooserEnabled()
		{
			this.ColumnChooserEnabled = DefaultableBoolean.Default;
		}

		#endregion // ColumnChooserEnabled

		#region ClipboardCellDelimiter

		/// <summary>
		/// Gets or sets the layout setting for ClipboardCellDelimiter.
		/// </summary>
		public string ClipboardCellDelimiter
		{
			get
			{
				return this.clipboardCellDelimiter;
			}
			set
			{
				if ( !object.Equals( value, this.clipboardCellDelimiter ) )
				{
					this.clipboardCellDelimiter = value;
					this.NotifyPropChange( PropertyIds.ClipboardCellDelimiter );
				}
			}
		}

		/// <summary>
		/// Returns true if ClipboardCellDelimiter is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeClipboardCellDelimiter()
		{
			return !object.Equals( this.clipboardCellDelimiter, null );
		}

		/// <summary>
		/// Resets ClipboardCellDelimiter to its default value.
		/// </summary>
		public void ResetClipboardCellDelimiter()
		{
			this.ClipboardCellDelimiter = null;
		}

		#endregion // ClipboardCellDelimiter

		#region ClipboardCellSeparator

		/// <summary>
		/// Gets or sets the layout setting for ClipboardCellSeparator.
		/// </summary>
		public string ClipboardCellSeparator
		{
			get
			{
				return this.clipboardCellSeparator;
			}
			set
			{
				if ( !object.Equals( value, this.clipboardCellSeparator ) )
				{
					this.clipboardCellSeparator = value;
					this.NotifyPropChange( PropertyIds.ClipboardCellSeparator );
				}
			}
		}

		/// <summary>
		/// Returns true if ClipboardCellSeparator is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeClipboardCellSeparator()
		{
			return !object.Equals( this.clipboardCellSeparator, null );
		}

		/// <summary>
		/// Resets ClipboardCellSeparator to its default value.
		/// </summary>
		public void ResetClipboardCellSeparator()
		{
			this.ClipboardCellSeparator = null;
		}

		#endregion // ClipboardCellSeparator

		#region ClipboardRowSeparator

		/// <summary>
		/// Gets or sets the layout setting for ClipboardRowSeparator.
		/// </summary>
		public string ClipboardRowSeparator
		{
			get
			{
				return this.clipboardRowSeparator;
			}
			set
			{
				if ( !object.Equals( value, this.clipboardRowSeparator ) )
				{
					this.clipboardRowSeparator = value;
					this.NotifyPropChange( PropertyIds.ClipboardRowSeparator );
				}
			}
		}

		/// <summary>
		/// Returns true if ClipboardRowSeparator is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeClipboardRowSeparator()
		{
			return !object.Equals( this.clipboardRowSeparator, null );
		}

		/// <summary>
		/// Resets ClipboardRowSeparator to its default value.
		/// </summary>
		public void ResetClipboardRowSeparator()
		{
			this.ClipboardRowSeparator = null;
		}

		#endregion // ClipboardRowSeparator

		#region CellHottrackInvalidationStyle

		/// <summary>
		/// Gets or sets the layout setting for CellHottrackInvalidationStyle.
		/// </summary>
		public CellHottrackInvalidationStyle CellHottrackInvalidationStyle
		{
			get
			{
				return this.cellHottrackInvalidationStyle;
			}
			set
			{
				if ( value != this.cellHottrackInvalidationStyle )
				{
					GridUtils.ValidateEnum( typeof( CellHottrackInvalidationStyle ), value );
					this.cellHottrackInvalidationStyle = value;
					this.NotifyPropChange( PropertyIds.CellHottrackInvalidationStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if CellHottrackInvalidationStyle is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeCellHottrackInvalidationStyle()
		{
			return this.cellHottrackInvalidationStyle != CellHottrackInvalidationStyle.Default;
		}

		/// <summary>
		/// Resets CellHottrackInvalidationStyle to its default value.
		/// </summary>
		public void ResetCellHottrackInvalidationStyle()
		{
			this.CellHottrackInvalidationStyle = CellHottrackInvalidationStyle.Default;
		}

		#endregion // CellHottrackInvalidationStyle

		#region AllowCardPrinting

		/// <summary>
		/// Gets or sets the layout setting for AllowCardPrinting.
		/// </summary>
		public AllowCardPrinting AllowCardPrinting
		{
			get
			{
				return this.allowCardPrinting;
			}
			set
			{
				if ( value != this.allowCardPrinting )
				{
					GridUtils.ValidateEnum( typeof( AllowCardPrinting ), value );
					this.allowCardPrinting = value;
					this.NotifyPropChange( PropertyIds.AllowCardPrinting );
				}
			}
		}

		/// <summary>
		/// Returns true if AllowCardPrinting is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAllowCardPrinting()
		{
			return this.allowCardPrinting != AllowCardPrinting.Never;
		}

		/// <summary>
		/// Resets AllowCardPrinting to its default value.
		/// </summary>
		public void ResetAllowCardPrinting()
		{
			this.AllowCardPrinting = AllowCardPrinting.Never;
		}

		#endregion // AllowCardPrinting

		#region UseFixedHeaders

		/// <summary>
		/// Gets or sets the layout setting for UseFixedHeaders.
		/// </summary>
		public bool UseFixedHeaders
		{
			get
			{
				return this.useFixedHeaders;
			}
			set
			{
				if ( value != this.useFixedHeaders )
				{
					this.useFixedHeaders = value;
					this.DirtyGridElement();
					this.DirtyColumnMetrics();
					this.NotifyPropChange( PropertyIds.UseFixedHeaders );
				}
			}
		}

		/// <summary>
		/// Returns true if UseFixedHeaders is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeUseFixedHeaders()
		{
			return this.useFixedHeaders != false;
		}

		/// <summary>
		/// Resets UseFixedHeaders to its default value.
		/// </summary>
		public void ResetUseFixedHeaders()
		{
			this.UseFixedHeaders = false;
		}

		#endregion // UseFixedHeaders

		#region CaptionVisible

		/// <summary>
		/// Gets or sets the layout setting for CaptionVisible.
		/// </summary>
		public DefaultableBoolean CaptionVisible
		{
			get
			{
				return this.captionVisible;
			}
			set
			{
				if ( value != this.captionVisible )
				{
					GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );
					this.captionVisible = value;
					this.DirtyGridElement();
					this.NotifyPropChange( PropertyIds.CaptionVisible );
				}
			}
		}

		/// <summary>
		/// Returns true if CaptionVisible is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeCaptionVisible()
		{
			return this.captionVisible != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets CaptionVisible to its default value.
		/// </summary>
		public void ResetCaptionVisible()
		{
			this.CaptionVisible = DefaultableBoolean.Default;
		}

		#endregion // CaptionVisible

		#region ColumnScrollbarSmallChange

		/// <summary>
		/// Gets or sets the layout setting for ColumnScrollbarSmallChange.
		/// </summary>
		public int ColumnScrollbarSmallChange
		{
			get
			{
				return this.columnScrollbarSmallChange;
			}
			set
			{
				if ( value != this.columnScrollbarSmallChange )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "ColumnScrollbarSmallChange", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.columnScrollbarSmallChange = value;
					this.NotifyPropChange( PropertyIds.ColumnScrollbarSmallChange );
				}
			}
		}

		/// <summary>
		/// Returns true if ColumnScrollbarSmallChange is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeColumnScrollbarSmallChange()
		{
			return this.columnScrollbarSmallChange != 30;
		}

		/// <summary>
		/// Resets ColumnScrollbarSmallChange to its default value.
		/// </summary>
		public void ResetColumnScrollbarSmallChange()
		{
			this.ColumnScrollbarSmallChange = 30;
		}

		#endregion // ColumnScrollbarSmallChange

		#region FixedHeaderOnImage

		/// <summary>
		/// Gets or sets the layout setting for FixedHeaderOnImage.
		/// </summary>
		public Image FixedHeaderOnImage
		{
			get
			{
				return this.fixedHeaderOnImage;
			}
			set
			{
				if ( !object.Equals( value, this.fixedHeaderOnImage ) )
				{
					this.fixedHeaderOnImage = value;
					this.DirtyGridElement();
					this.NotifyPropChange( PropertyIds.FixedHeaderOnImage );
				}
			}
		}

		/// <summary>
		/// Returns true if FixedHeaderOnImage is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFixedHeaderOnImage()
		{
			return !object.Equals( this.fixedHeaderOnImage, null );
		}

		/// <summary>
		/// Resets FixedHeaderOnImage to its default value.
		/// </summary>
		public void ResetFixedHeaderOnImage()
		{
			this.FixedHeaderOnImage = null;
		}

		#endregion // FixedHeaderOnImage

		#region FixedHeaderOffImage

		/// <summary>
		/// Gets or sets the layout setting for FixedHeaderOffImage.
		/// </summary>
		public Image FixedHeaderOffImage
		{
			get
			{
				return this.fixedHeaderOffImage;
			}
			set
			{
				if ( !object.Equals( value, this.fixedHeaderOffImage ) )
				{
					this.fixedHeaderOffImage = value;
					this.DirtyGridElement();
					this.NotifyPropChange( PropertyIds.FixedHeaderOffImage );
				}
			}
		}

		/// <summary>
		/// Returns true if FixedHeaderOffImage is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFixedHeaderOffImage()
		{
			return !object.Equals( this.fixedHeaderOffImage, null );
		}

		/// <summary>
		/// Resets FixedHeaderOffImage to its default value.
		/// </summary>
		public void ResetFixedHeaderOffImage()
		{
			this.FixedHeaderOffImage = null;
		}

		#endregion // FixedHeaderOffImage

		#region FixedRowOnImage

		/// <summary>
		/// Gets or sets the layout setting for FixedRowOnImage.
		/// </summary>
		public Image FixedRowOnImage
		{
			get
			{
				return this.fixedRowOnImage;
			}
			set
			{
				if ( !object.Equals( value, this.fixedRowOnImage ) )
				{
					this.fixedRowOnImage = value;
					this.DirtyGridElement();
					this.NotifyPropChange( PropertyIds.FixedRowOnImage );
				}
			}
		}

		/// <summary>
		/// Returns true if FixedRowOnImage is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFixedRowOnImage()
		{
			return !object.Equals( this.fixedRowOnImage, null );
		}

		/// <summary>
		/// Resets FixedRowOnImage to its default value.
		/// </summary>
		public void ResetFixedRowOnImage()
		{
			this.FixedRowOnImage = null;
		}

		#endregion // FixedRowOnImage

		#region FixedRowOffImage

		/// <summary>
		/// Gets or sets the layout setting for FixedRowOffImage.
		/// </summary>
		public Image FixedRowOffImage
		{
			get
			{
				return this.fixedRowOffImage;
			}
			set
			{
				if ( !object.Equals( value, this.fixedRowOffImage ) )
				{
					this.fixedRowOffImage = value;
					this.DirtyGridElement();
					this.NotifyPropChange( PropertyIds.FixedRowOffImage );
				}
			}
		}

		/// <summary>
		/// Returns true if FixedRowOffImage is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeFixedRowOffImage()
		{
			return !object.Equals( this.fixedRowOffImage, null );
		}

		/// <summary>
		/// Resets FixedRowOffImage to its default value.
		/// </summary>
		public void ResetFixedRowOffImage()
		{
			this.FixedRowOffImage = null;
		}

		#endregion // FixedRowOffImage

		#endregion // Properties
	}
}
