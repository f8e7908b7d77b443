using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A sub object of an UltraGrid that represents a group of column headers.
	/// </summary>
	/// <remarks>
	/// <para class="body">When the UltraGrid binds to a data structure that consists of multiple levels of hierarchical data,
	/// each UltraGridBand object typically corresponds to data in a different level in the hierarchy.</para>
	/// <para class="body">For layout and formatting purposes, all columns in a given band have common attributes. For example,
	/// all columns in a given band may be part of a single column header within a column header section,
	/// all columns within a given band might have a common background color, and all fonts of data cells in
	/// a given band may be displayed in the same font, etc.</para>
	/// <para class="body">UltraGridBand objects may have child bands. Each parent band may be expanded to show one child band,
	/// made up of columns from the child data source, for each data row from the parent data source. The entire tree of
	/// child bands may be created from just the data source reference of the top-level band and the name of
	/// the relation specified by the data source.</para>
	/// <para class="body">One of many reasons you may want to add extra bands to your UltraGrid layout is that it allows
	/// you to group columns together, so that border lines, in addition to highlighting, can be managed independently from
	/// column to column, group to group, or band to band.</para>
	/// <para class="body">A band also lets you control attributes, such as frozen column positions, independently from other bands.
	/// And you could even tell a band to base its layout on columns in a band other than its parent.</para>
	/// <para class="body">You can add bands or control their layout a number of ways. Besides the obvious situation where you are binding
	/// to a data source that contains hierarchical data, you can easily control the layout of an UltraGrid yourself using
	/// the UltraGrid's Display Layout Editor, just by configuring bands in your code. Look for the Bands
	/// collection and the Band object pages in the UltraWinGrid section of the documentation for more details.</para>
	/// </remarks>
	public partial class UltraGridBand : KeyedSubObjectBase, ISelectionStrategyProvider, System.Runtime.Serialization.ISerializable, Infragistics.Win.Layout.ILayoutGroup
	{
		#region Currency Manager Stuff

		private void DataSource_CurrentChanged( object sender, System.EventArgs ea )
		{
			if ( UltraGridBand.binding_debug )
				System.Diagnostics.Debug.WriteLine( "In DataSource_CurrentChanged for band \"" + this.Key + "\"" );

			if ( this.lastBoundList is Infragistics.Win.UltraWinDataSource.IUltraDataRowsCollection )
				return;

			// If the current band's rows collection has not been created, we don't have to do anything.
			//
			if ( false == this.IsCurrentRowRowsCollectionCreated() )
				return;

			if ( this.Layout.IgnoreDataSourePositionChange )
				return;

			// Since this band doesn't appear in the display multiple times (because
			// it isn't expanded for each parent record and it doesn't span multiple rows).
			// the data source position applies to all parent rows. So this band's currency manager
			// could not have gotten out of synch with its parent's.
			//
			if ( null != this.parentBand && !this.layout.ViewStyleImpl.IsMultiBandDisplay )
				return;

			// If the band is hidden, there's no point in doing this.
			// 
			if ( this.HiddenResolved )
				return;

			// Get the parent rows for the current position but don't create if they are not created
			// yet and don't synchronize the rows collection.
			// 
			RowsCollection rows = this.GetCurrentParentRows( false, true );

			// If the parent rows/row is not expanded, then we don't care about resetting the 
			// position because the child rows collection created for the current position is
			// not visible anywhere.
			//
			if ( null != rows && null != rows.ParentRow && ! rows.ParentRow.Expanded )
				return;

			UltraGridRow row = this.GetCurrentRow( false, true );

			if ( null != row )
				row.InvalidateItemAllRegions( );
		}

		internal void DataSource_PositionChanged( object sender, System.EventArgs ea )
		{
			if ( UltraGridBand.binding_debug )
			{
				UltraGridBand parent = this.ParentBand;
				System.Diagnostics.Debug.WriteLine( "In DataSource_PositionChanged for band \"" + parent + "." + this.Key + "\"" );
			}

			// Since this could not have come as a result of data row addition, check whether
			// the last added row had indeed been added.
			// 
			if ( null != this.lastAddedRow && ! this.inAddNew && this.lastAddedRow.ListIndex != this.BindingManager.Position )
			{
				this.lastAddedRow.InternalSetIsAddRow( false );
				this.lastAddedRow = null;
			}

			this.EnsureChildBandsLoaded( );

			// If the current band's rows collection has not been created, we don't have to do anything.
			//
			if ( false == this.IsCurrentRowRowsCollectionCreated() )
				return;

			if ( this.Layout.IgnoreDataSourePositionChange )
				return;

			// Since this band doesn't appear in the display multiple times (because
			// it isn't expanded for each parent record and it doesn't span multiple rows).
			// the data source position applies to all parent rows. So this band's currency manager
			// could not have gotten out of synch with its parent's.
			//
			if ( null != this.parentBand && !this.layout.ViewStyleImpl.IsMultiBandDisplay )
				return;

			// If the band is hidden, there's no point in doing this.
			// 
			if ( this.HiddenResolved )
				return;

			// Get the parent rows for the current position but don't create if they are not created
			// yet and don't synchronize the rows collection.
			// 
			RowsCollection rows = this.GetCurrentParentRows( false, true );

			// If the rows collection is not dirty, check the binding manager count against
			// the proper rows collection's row count.
			//
			if ( null != this.BindingManager && null != rows && ! rows.IsRowsDirty && this.BindingManager.Count != rows.ActualRowsCount )
			{
				if ( ! this.HookIntoList )
				{
					if ( null != rows.ParentRow && !rows.ParentRow.Expanded )
					{
						// If the parent row is not expanded then dirty the child rows instead of 
						// the parent row because we don't want the parent row to expand.
						//
						rows.DirtyRows( );
					}
					else
						rows.DirtyRows( );
				}

				this.layout.Grid.Invalidate( );
			}

			// If this position changed happened as a result of a data source change. If
			// so then sync the active row as well.
			//
			UltraGrid grid = this.Layout.Grid as UltraGrid;
			if ( grid != null && grid.SyncWithCurrencyManager &&
				this.BindingManager != null && this.BindingManager.Position >= 0 && 
				( null == rows || ! rows.IsRowsDirty ) )
			{
				UltraGridRow row = this.Layout.Grid.RowSynchronizationSuspended
					? this.GetCurrentRow( false, true )
					// The child bands were already loaded by the call to EnsureChildBandsLoaded
					// above.
					//
					: this.GetCurrentRow( false );

				if ( null != row )
				{
					// Set forceTemplateCloseOnActionRowChanged to true when the active row is assigned
					// as a result of a data change.
					//
					if ( null != this.Layout.Grid.ActiveRow )
						this.Layout.Grid.ActiveRow.forceTemplateCloseOnActionRowChanged = true;

					// Use TempActiveRow so multi-select rows won't be collapsed when we
					// drag selection the grid down to change rows (this happens when shift 
					// key is depressed).
					//
					this.Layout.Grid.TempActiveRow = row;
				}
			}

			// This is for UltraCombo. We need to manually sync the selected item with the
			// binding manager position.
			//
			if ( this.Layout.Grid is UltraCombo )
				((UltraCombo)this.Layout.Grid).SyncSelectedRowWithCurrencyManager( true );
		}

		internal UltraGridRow GetCurrentRow( bool ensureExpanded )
		{
			return this.GetCurrentRow( ensureExpanded, false );
		}

		internal UltraGridRow GetCurrentRow( bool ensureExpanded, bool dontSyncRows )
		{
			// If the binding manager isn't hooked up yet, the return null.
			if ( null == this.bindingManager )
				return null;

			// If it's a top level band, we can just use the ListIndex to get to the row we want.
			//
			if ( null == this.parentBand )
			{
				int count = dontSyncRows 
					? this.layout.Rows.ActualRowsCount_NoSync
					: this.layout.Rows.ActualRowsCount;

				if ( this.bindingManager.Position < count )
					return this.layout.Rows.GetRowWithListIndexHelper( this.bindingManager.Position, dontSyncRows );
				else
					return null;
			}

			UltraGridRow parentRow = this.parentBand.GetCurrentRow( ensureExpanded, dontSyncRows );

			if ( null != parentRow )
			{
				if ( ensureExpanded && ! parentRow.Expanded )
				{
					parentRow.Expanded = true;

					// It may have not been able to expand because of the settings. So we need to check.
					if ( ! parentRow.Expanded )
						return null;
				}

				UltraGridChildBand childBand = parentRow.ChildBands[ this ];

				if ( null != childBand && this.bindingManager.Position >= 0 )
				{
					RowsCollection rows = childBand.TopLevelRows;

					int rowCount = dontSyncRows 
						? rows.ActualRowsCount_NoSync 
						: rows.ActualRowsCount;

					if ( this.bindingManager.Position < rowCount )
						return rows.GetRowWithListIndexHelper( this.bindingManager.Position, dontSyncRows );
				}
			}

			return null;
		}

		internal void UnWireDataSource()
		{
			if (this.bindingManager != null)
			{
				if ( UltraGridBand.binding_debug )
					System.Diagnostics.Debug.WriteLine( "In UnWireDataSource for band \"" + this.Key + "\"");

				System.Windows.Forms.CurrencyManager currencyMgr = this.BindingManager as System.Windows.Forms.CurrencyManager;

				if ( null != currencyMgr )
				{
					currencyMgr.CurrentChanged -= this.currentChangedHandler;
					currencyMgr.PositionChanged -= this.positionChangedHandler;
					currencyMgr.ItemChanged -= this.itemChangedHandler;
				}

				this.bindingManager.Bindings.CollectionChanged -= this.bindingsChangedHandler;
				this.UnHookFromBindingList( );

				this.bindingManager = null;

				this.lastBoundList = null;

				if ( null != this.rowEditTemplate )
				{
					this.rowEditTemplate.Initialize( null );
					this.rowEditTemplate = null;
				}
			}
			
			// Also reset the cached API list of rows and the underlying data list.
			// 
			this.cachedList = null;
		}

		private void WireDataSource()
		{
			if (this.bindingManager != null)
			{
				if ( null != this.Layout && this.Layout.ExtractDataStructureOnly )
					return;

				if ( UltraGridBand.binding_debug )
					System.Diagnostics.Debug.WriteLine( "In WireDataSource for band \"" + this.Key + "\"");

				System.Windows.Forms.CurrencyManager currencyMgr = this.BindingManager as System.Windows.Forms.CurrencyManager;

				if ( null != currencyMgr )
				{
					currencyMgr.CurrentChanged += this.currentChangedHandler;
					currencyMgr.PositionChanged += this.positionChangedHandler;
					currencyMgr.ItemChanged += this.itemChangedHandler;
				}

				this.bindingManager.Bindings.CollectionChanged += this.bindingsChangedHandler;

				this.EnsureProperlyHookedIntoBindingListListChanged( );
				this.lastBoundList = this.List;

				if ( null != this.rowEditTemplate )
					this.rowEditTemplate.Initialize( this );
			}
		}

		#endregion // Currecy Manager Stuff

		internal void CalculateBandMetrics( UltraGridBand priorBand )
		{
			int nextOrigin = 0;
			int spanExtent;
			bool isFirstItem = true;

			// This is used for auto fit extending the last column when AutoFitAllColumns is true.
			// We need to adjust the band origins by as much we auto extend the last column. This
			// will ultimately determine the overall band width which is therefore important to be
			// correct.
			//
			this.bandExtent_BeforeAutoFitExtendLastColumn = 0;

			int oldExtent = this.extent;

			this.Layout.ValidateSynchronizedColLists( );

			this.synchronizationAdjustment = 0;

			ColScrollRegion colScrollRegion = null;

			HeaderBase lastHeader = null;
			HeaderBase header;

			// Use all the ordered headers and not just the ones in the col scroll regions so
			// headers that are not in any col scroll region are taken into account when 
			// calculating the extent of the band.
			//
			List<HeaderBase> headersList = this.GetAllOrderedHeaders( );

			ViewStyleBase viewStyleImpl = this.Layout.ViewStyleImpl;

			foreach ( HeaderBase tmp in headersList )
			{
				header = tmp;

				header.InitSynchronization( );

				// Hidden headers don't occupy any space.
				//
				if ( header.Hidden )
				{
					header.SetOrigin( 0 );
					continue;
				}

				// Calculate the exact origin as prescribed by the RowLayout.
				//
				if ( this.UseRowLayoutResolved )
				{
					Rectangle headerRect = ((IProvideRowLayoutColumnInfo)header).RowLayoutColumnInfo.CachedHeaderRect;
					header.SetOrigin( headerRect.Left );

					GroupHeader groupHdr = header as GroupHeader;
					if ( null != groupHdr )
						groupHdr.Group.SetWidth( ((IProvideRowLayoutColumnInfo)header).RowLayoutColumnInfo.CachedHeaderRect.Width, false, false, false, false );

					continue;
				}

				colScrollRegion = header.ExclusiveColScrollRegion;

				if ( null != colScrollRegion )
				{
				    colScrollRegion.AdjustExclusiveWidth( header, viewStyleImpl );
				}
				else
				{	// Calculate the overall band extent here cause otherwise the extent gets
					// messed up in the optimized mode (where band.Hidden is true) when there
					// is no order left for any colscrollregion.(ie in row selector area).
					//
					spanExtent = header.Extent;

					header.FirstItem = isFirstItem;

					header.SetOrigin( nextOrigin );

					header.LastItem = false; // always check and set on last valid one if zero width also

					// Don't overwrite the last header with a header that has no extent.
					//
					if ( spanExtent > 0 )
					{
						nextOrigin += header.Extent;
						isFirstItem = false;
						lastHeader = header;
					}
				}
			}

			// Indicated that this is the last header.
			// 
			if ( null != lastHeader )
				lastHeader.LastItem = true;

			if ( this.CardView )
				this.extent = 1;
			else if ( this.UseRowLayoutResolved )
				this.extent = this.GetExtentLayout( );
			else
				this.extent = nextOrigin;

			// When no columns are visible, we still must have a band of at least
			// extent 1 or else row counting will be off.  Also, we must add one to the extent 
			//
			if ( this.extent < 1 )
				this.extent += ( this.RowSelectorExtent + this.PreRowAreaExtent );
			else
				this.extent += this.PreRowAreaExtent;

			// In design mode when you select a band layout that has a hidden band,
			// we don't want the hidden band to occupy the col area width.
			// 
			if ( this.HiddenResolved && this.UseRowLayoutResolved && null != this.Layout.Grid && this.Layout.Grid.DesignMode )
			{
				if ( this.UseRowLayoutResolved )
					return;
			}

			viewStyleImpl.AdjustBandOrigin( this, priorBand, ref this.origin );

			UltraDropDownBase dropDownGrid = this.Layout.Grid as UltraDropDownBase;
			// For drop down grids, keep re-calculating the drop down size since,
			// if AutofitDropDown is set to true, we need to re-calc the drop down size.
			// ColScrollRegions.InitializingMetrics flag is to ensure that we don't get into
			// infinite loop.
			//
			if ( null != dropDownGrid && oldExtent != this.extent &&
				!this.Layout.ColScrollRegions.InitializingMetrics )
			{
				dropDownGrid.ReCalculateDropDownSize( true, false );
			}

			this.bandExtent_BeforeAutoFitExtendLastColumn = this.extent;
		}

		internal void ResetBandOrigins( bool adjustChildBandsAlso )
		{
			this.layout.ViewStyleImpl.AdjustBandOrigin( this, this.parentBand, ref this.origin );

			if ( ! adjustChildBandsAlso )
				return;

			// Adjust the child bands also. The child bands are the bands with parent band being 
			// this band.
			//
			for ( int i = this.Index + 1; i < this.Layout.SortedBands.Count; i++ )
			{
				UltraGridBand band = this.Layout.SortedBands[i];

				if ( this == band.ParentBand )
					band.ResetBandOrigins( adjustChildBandsAlso );
			}
		}

		/// <summary>
		/// Returns the overall width (or height if the layout's Orientation is vertical) that the band occupies.
		/// The extent includes the combined widths of the visible columns and <see cref="RowSelectorExtent"/> where applicable.
		/// </summary>
		internal int OverallWidth
		{
			get { return this.extent; }
		}

		/// <summary>
		/// Synchronizes the Width property of all visible columns in the band. When synchronization takes place,
		/// the row selector and header origins are adjusted.
		/// </summary>
		internal void SynchronizeColWidths()
		{
			HeadersCollection headers = this.OrderedHeaders;			
			ViewStyleBase viewStyleImpl = this.Layout.ViewStyleImpl;

			for ( int i=0; i< headers.Count; i++ )
			{
				HeaderBase header = headers[i];

				header.Synchronize( );
			}

			// If the synchronizationAdjustment is not zero, then make adjustments to the band's
			// extent and also the pre and post band origins.
			//
			if ( 0 != this.synchronizationAdjustment )
			{
				// Apply the synchronization adjustment to the extent.
				//
				this.extent += this.synchronizationAdjustment;

				// Also adjust pre/post band origins. This is done by resetting 
				// the band origins for the descendant bands.
				//
				if ( null != viewStyleImpl )
					viewStyleImpl.AdjustDescendantBandOrigins( this, this.synchronizationAdjustment );

				this.synchronizationAdjustment = 0;
			}
		}

		internal void UpdateExclusizeColRegionWidths()
		{
			if ( this.CardView )
			{
				foreach ( ColScrollRegion colScrollRegion in this.Layout.ColScrollRegions )
				{
					if ( ! colScrollRegion.IsExclusive )
						continue;

					colScrollRegion.UpdateExclusiveWidthWithCardBand( this );
				}

				return;
			}

			HeadersCollection headers = this.OrderedHeaders;

			for ( int i=0; i<headers.Count; i++ )
			{
				HeaderBase header = headers[i];

				if ( header.Hidden )
					continue;

				ColScrollRegion exclusiveRegion = header.ExclusiveColScrollRegion;

				if ( null != exclusiveRegion )
					exclusiveRegion.UpdateExclusiveWidth( header );
			}
		}

		#region Card View Metrics

		/// <summary>
		/// Whether the band has child bands.
		/// </summary>
		internal bool HasChildBands( )
		{
			return HasChildBands( true );
		}

		/// <summary>
		/// Whether the band has child bands.
		/// </summary>
		internal bool HasChildBands( bool visibleBandsOnly )
		{
			// Check for the visible bands only.
			return this.GetChildBandCount( visibleBandsOnly ) > 0;
		}

		internal Size GetIdealCompressedCardViewButtonSize( )
		{
			bool themesBeingUsed = this.Layout.ThemesBeingUsed;

			if ( themesBeingUsed )
			{
				Graphics graphics = this.Layout.GetCachedGraphics( );

				if ( null != graphics )
				{
					Size collapseSize = XPThemes.Explorer.GetButtonSize( 
						Infragistics.Win.ThemedExplorer.ExplorerButtonType.NormalGroupCollapse, 
						Infragistics.Win.ThemedExplorer.ExplorerButtonState.Normal, graphics );
					Size expandSize = XPThemes.Explorer.GetButtonSize( 
						Infragistics.Win.ThemedExplorer.ExplorerButtonType.NormalGroupExpand, 
						Infragistics.Win.ThemedExplorer.ExplorerButtonState.Normal, graphics );

					this.Layout.ReleaseCachedGraphics( graphics );
					graphics = null;

					return new Size( Math.Max( collapseSize.Width, expandSize.Width ), Math.Max( collapseSize.Height, expandSize.Height ) );
				}

				return new Size( 18, 18 );
			}

			return new Size( 12, 12 );
		}

		internal int CardCaptionHeight
		{
			get
			{
				if ( ! this.CardSettings.ShowCaption )
					return 0;

				if ( ! this.isCardCaptionFontHeightCached )
				{
					int fontHeight = 0;

					UltraGridOverride lowestLevelOverride = this.LowestLevelOverride;

					if ( null != lowestLevelOverride )
					{
						fontHeight = this.GetBLOverrideAppearanceFontHeight( UltraGridOverride.OverrideAppearanceIndex.CardCaption, false, 
							StyleUtils.Role.CardCaption, Infragistics.Win.AppStyling.RoleState.Normal );

						int selectedFontHeight = this.GetBLOverrideAppearanceFontHeight( UltraGridOverride.OverrideAppearanceIndex.SelectedCardCaption, false, 
							StyleUtils.Role.CardCaption, Infragistics.Win.AppStyling.RoleState.Selected );
						fontHeight = Math.Max( selectedFontHeight, fontHeight );

						int activeFontHeight = this.GetBLOverrideAppearanceFontHeight( UltraGridOverride.OverrideAppearanceIndex.ActiveCardCaption, false, 
							StyleUtils.Role.CardCaption, Infragistics.Win.AppStyling.RoleState.Active );
						fontHeight = Math.Max( activeFontHeight, fontHeight );
					}

					if ( 0 == fontHeight )
						fontHeight = this.layout.DefaultFontHeight;

					// Make sure the caption is tall enough to hold the compressed card view button.
					//
					fontHeight = Math.Max( fontHeight, 4 + this.GetIdealCompressedCardViewButtonSize( ).Height );

					this.cachedCardCaptionFontHeight = fontHeight;
					this.isCardCaptionFontHeightCached = true;
				}

				return this.cachedCardCaptionFontHeight * this.CardSettings.CaptionLines;
			}
		}

		internal int CardHeightCompressed
		{
			get
			{
				int borderThickness = this.Layout.GetBorderThickness( this.BorderStyleRowResolved );

				return this.CardCaptionHeight + 2 * borderThickness;
			}
		}

		internal int CardHeight
		{
			get
			{
				if ( this.UseRowLayoutResolved )
				{
					if ( this.AreColumnHeadersInSeparateLayoutArea )
						this.cachedCardHeight = Math.Max( this.PreferredHeaderLayoutSize.Height, this.PreferredRowLayoutSize.Height );
					else
						this.cachedCardHeight = this.PreferredRowLayoutSize.Height;
				}

				if ( this.cachedCardHeight < 1 )
				{
					int height = 0;

					for ( int i = 0; i < this.OrderedHeaders.Count; i++ )
					{
						HeaderBase header = this.OrderedHeaders[i];

						if ( header.Hidden )
							continue;

						GroupHeader groupHeader = header as GroupHeader;

						if ( null != groupHeader )
						{
							foreach ( UltraGridColumn column in groupHeader.Group.ColumnsResolved )
							{
								if ( ! column.HiddenResolved )
									height += column.CardCellHeight;
							}

							continue;
						}

						ColumnHeader columnHeader = header as ColumnHeader;

						if ( null != columnHeader )
							height += columnHeader.Column.CardCellHeight;
					}

					this.cachedCardHeight = height;
				}

				int borderThickness = this.Layout.GetBorderThickness( this.BorderStyleRowResolved );

				return this.cachedCardHeight + this.CardCaptionHeight + 2 * borderThickness;
			}
		}

		internal int CardLabelWidthResolvedHelper( bool forWrapHeaderTextCalculations )
		{
			if ( ! this.ColHeadersVisible )
			{
				if ( this.RowLayoutStyle != Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout || ! this.GroupHeadersVisible )
					return 0;
			}

			if ( this.CardSettings.LabelWidth > 0 )
				return this.CardSettings.LabelWidth;

			if ( this.UseRowLayoutResolved )
				return this.PreferredHeaderLayoutSize.Width;

			int width = this.cachedCardLabelAreaWidth;

			if ( width < 1 || forWrapHeaderTextCalculations )
			{
				int availableWidth = 0;

				if ( null != this.Layout.Grid && null != this.Layout.Grid.ControlForGridDisplay
					&& this.Layout.Grid.ControlForGridDisplay.Created 
					&& this.Layout.Grid.ControlForGridDisplay.IsHandleCreated )
				{
					availableWidth = this.Layout.Grid.ControlForGridDisplayClientAreaRectangle.Width 
						- 2 * this.Layout.GetBorderThickness( this.Layout.BorderStyleResolved );

					if ( this.layout.AutoFitAllColumns )
						availableWidth -= this.GetOrigin( BandOrigin.RowSelector );

					if ( availableWidth < 10 )
						return 10;
				}

				if ( ! forWrapHeaderTextCalculations )
				{
					for ( int i = 0; i < this.OrderedHeaders.Count; i++ )
					{
						HeaderBase header = this.OrderedHeaders[i];

						if ( header.Hidden )
							continue;

						GroupHeader groupHeader = header as GroupHeader;

						if ( null != groupHeader )
						{
							foreach ( UltraGridColumn column in groupHeader.Group.ColumnsResolved )
							{
								if ( ! column.HiddenResolved )
									width = Math.Max( width, column.CardLabelSize.Width );
							}

							continue;
						}

						ColumnHeader columnHeader = header as ColumnHeader;

						if ( null != columnHeader )
							width = Math.Max( width, columnHeader.Column.CardLabelSize.Width );
					}
				}

				// Don't let the labels take up more than three quarters of the available width.
				//
				if ( availableWidth > 0 )
					width = Math.Min( width, availableWidth * 3 / 4 );

				if ( ! forWrapHeaderTextCalculations )
					this.cachedCardLabelAreaWidth = width;
			}

			return width;
		}

		/// <summary>
		/// Returns the resolved width of the labels area of the cards in card view.
		/// </summary>
		[Browsable( false ), EditorBrowsable( EditorBrowsableState.Advanced )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int CardLabelWidthResolved
		{
			get
			{
				return this.CardLabelWidthResolvedHelper( false );
			}
		}

		private int CardCellAreaWidth
		{
			get
			{
				if ( this.UseRowLayoutResolved )
					return this.PreferredRowLayoutSize.Width;

				if ( this.cachedCardCellAreaWidth < 1 )
				{
					int width = 0;
					int availableWidth = 0;

					if ( null != this.Layout.Grid && null != this.Layout.Grid.ControlForGridDisplay
						&& this.Layout.Grid.ControlForGridDisplay.Created 
						&& this.Layout.Grid.ControlForGridDisplay.IsHandleCreated )
					{
						availableWidth = this.Layout.Grid.ControlForGridDisplayClientAreaRectangle.Width 
							- 2 * this.Layout.GetBorderThickness( this.Layout.BorderStyleResolved );

						if ( this.layout.AutoFitAllColumns )
							availableWidth -= this.GetOrigin( BandOrigin.RowSelector );

						availableWidth -= this.CardLabelWidthResolved;

						if ( availableWidth < 10 )
							return 10;
					}

					for ( int i = 0; i < this.OrderedHeaders.Count; i++ )
					{
						HeaderBase header = this.OrderedHeaders[i];

						if ( header.Hidden )
							continue;

						GroupHeader groupHeader = header as GroupHeader;

						if ( null != groupHeader )
						{
							foreach ( UltraGridColumn column in groupHeader.Group.ColumnsResolved )
							{
								if ( ! column.HiddenResolved )
									width = Math.Max( width, column.CellWidthDefault );
							}

							continue;
						}

						ColumnHeader columnHeader = header as ColumnHeader;

						if ( null != columnHeader )
							width = Math.Max( width, columnHeader.Column.CellWidthDefault );
					}

					if ( availableWidth > 0 )
						width = Math.Min( width, availableWidth );

					this.cachedCardCellAreaWidth = Math.Max( 1, width );
				}

				return this.cachedCardCellAreaWidth;
			}
		}

		/// <summary>
		/// Returns the resolved width of the cards in card view.
		/// </summary>
		[Browsable( false ), EditorBrowsable( EditorBrowsableState.Advanced )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int CardWidthResolved
		{
			get
			{
				if ( this.CardSettings.Width > 0 )
					return this.CardSettings.Width;

				// With merged labels, the labels are shown once for the whole card area and
				// not as part of each card.
				//
				if ( this.UseRowLayoutResolved || CardStyle.MergedLabels == this.CardSettings.StyleResolved )
					return this.CardCellAreaWidth;

				return this.CardCellAreaWidth + this.CardLabelWidthResolved;
			}
		}

		internal int CardMergedLabelAreaWidth
		{
			get
			{
				if ( CardStyle.MergedLabels == this.CardSettings.StyleResolved )
					return this.CardLabelWidthResolved;

				return 0;
			}
		}

		internal int CardSpacingVertical
		{
			get
			{
				return this.CardSpacingResolved * 2;
			}
		}

		internal int CardSpacingHorizontal
		{
			get
			{
				return this.CardSpacingResolved;
			}
		}

		internal int GetHeightAvailableForCards( int totalCardAreaHeight )
		{
			int borderThickness = this.Layout.GetBorderThickness( this.BorderStyleCardAreaResolved );

			return totalCardAreaHeight - 2 * ( this.CardAreaMarginsResolved + borderThickness ) - this.CardAreaHorizontalScrollbarHeightResolved;
		}

		internal int GetWidthAvailableForCards( int totalCardAreaWidth )
		{
			int borderThickness = this.Layout.GetBorderThickness( this.BorderStyleCardAreaResolved );

			return totalCardAreaWidth - 2 * ( this.CardAreaMarginsResolved + borderThickness ) - this.CardMergedLabelAreaWidth;
		}

		internal int GetTotalRowsInCardArea( int totalCardAreaHeight )
		{
			int cardHeight = this.CardHeight;
			int remainingHeight = this.GetHeightAvailableForCards( totalCardAreaHeight ) - cardHeight;

			// There is always at least one row of cards.
			//
			int rows = 1;

			if ( remainingHeight > 0 )
				rows += remainingHeight / Math.Max( 1, cardHeight + this.CardSpacingVertical );

			if ( this.CardSettings.MaxCardAreaRows > 0 )
				rows = Math.Min( this.CardSettings.MaxCardAreaRows, rows );

			return rows;
		}

		internal int GetTotalColsInCardArea( int totalCardAreaWidth )
		{
			int cardWidth = this.CardWidthResolved;
			int remainingWidth = this.GetWidthAvailableForCards( totalCardAreaWidth ) - cardWidth;

			// There is always at least one column of cards.
			//
			int cols = 1;

			if ( remainingWidth > 0 )
				cols += remainingWidth / Math.Max( 1, cardWidth + this.CardSpacingHorizontal );

			if ( this.CardSettings.MaxCardAreaCols > 0 )
				cols = Math.Min( this.CardSettings.MaxCardAreaCols, cols );

			return cols;
		}

		internal int CalculateRequiredCardAreaWidth( int cardColumns )
		{
			cardColumns = Math.Max( cardColumns, 1 );

			int cardWidth = this.CardWidthResolved;
			int spacing = this.CardSpacingHorizontal;
			int borderThickness = this.Layout.GetBorderThickness( this.BorderStyleCardAreaResolved );

			int width = 2 * ( this.CardAreaMarginsResolved + borderThickness );
			width += this.CardMergedLabelAreaWidth;
			width += spacing;
			width += cardColumns * cardWidth;
			width += ( cardColumns - 1 ) * spacing;

			return width;
		}

		internal int CalculateRequiredCardAreaHeight( int cardRows )
		{
			cardRows = Math.Max( cardRows, 1 );

			int cardHeight = this.CardHeight;
			int spacing = this.CardSpacingVertical;
			int borderThickness = this.Layout.GetBorderThickness( this.BorderStyleCardAreaResolved );

			int height = 2 * ( this.CardAreaMarginsResolved + borderThickness );
			height += this.CardAreaHorizontalScrollbarHeightResolved;
			height += cardRows * cardHeight;
			height += ( cardRows - 1 ) * spacing;

			return height;
		}

		internal void ClearCachedHeightValues( )
		{
			this.BumpMajorRowHeightVersion( );

			this.isMinRowHeightCached = false;
			this.isColHdrFontHeightCached = false;
			this.isGroupHdrFontHeightCached = false;
			this.isRowFontHeightCached = false;
			this.isCardCaptionFontHeightCached = false;
			this.isCardLabelFontHeightCached = false;
			this.isColumnCardFontCacheDirty = true;

			if ( null != this.Layout )
				this.Layout.BumpColumnHeaderHeightVersionNumber( );
		}

		internal void ValidateColumnCardFontCache( )
		{
			if ( this.isColumnCardFontCacheDirty )
			{
				this.isColumnCardFontCacheDirty = false;
				this.cachedCardHeight = 0;

				if ( null != this.columns )
				{
					for ( int i = 0; i < this.columns.Count; i++ )
						this.columns[i].ClearFontCache( false );
				}
			}
		}

		internal void ClearCachedHeaderFontHeights( )
		{
			this.isColHdrFontHeightCached = false;
			this.isGroupHdrFontHeightCached = false;
			this.isColumnCardFontCacheDirty = true;

			if ( null != this.Layout && null != this.Layout.ColScrollRegions )
			{
				this.Layout.DirtyGridElement( true );
				this.Layout.ColScrollRegions.DirtyMetrics( );
			}

			if ( null != this.Layout )
				this.Layout.BumpGrandVerifyVersion( );
		}

		internal void ClearDrawCache( )
		{
			this.cachedCardHeight = 0;
			this.cachedCardLabelAreaWidth = 0;
			this.cachedCardCellAreaWidth = 0;

			if ( null != this.columns )
				this.columns.ClearDrawCache( );
		}

		#endregion // Card View Metrics


		#region Row Selector Related Methods
		// Methods concerned with row selectors are placed here.
		//
		#region PreRowAreaExtent
		// If the indentation property is not set (ie. -1), then this property calculates 
		// the extent based on the expansion indicators.
		//
		/// <summary>
		/// Returns the overall width of the area left of the columns before the row selector area of the band.
		/// This includes what's returned by <see cref="Infragistics.Win.UltraWinGrid.UltraGridBand.RowSelectorExtent"/>
		/// </summary>
		/// <returns>The combined widths outside of the col area and to the left of it but to the right of the group by description area. 
		/// RowSelectors will return zero as this region is made up of only row selectors.</returns>
		internal int PreRowAreaExtent
		{
			get
			{
				int extent;

				if ( this.CardView )
				{
					extent = 0;

					// Only used when Indentation is non default.
					//
					if ( -1 != this.indentation )
						return this.indentation;				

					// If the band has a parent band, then we need to reserve more space than for the
					// expansion indicator for other sibling bands. This extra space is used to draw
					// connectinos and shrunken card indentations.
					//
					if ( null != this.parentBand )
					{
						// Start with a small indentation.
						//
						extent = 8;

						// Find all the bands that have the same parent band as this band, and that 
						// way find the maximum pre row area extent.
						//
						for ( int i = 1; i < this.Layout.SortedBands.Count; i++ )
						{
							UltraGridBand tmpBand = this.Layout.SortedBands[i];

							if ( tmpBand.ParentBand == this.parentBand && ! tmpBand.CardView )
								extent = Math.Max( extent, tmpBand.PreRowAreaExtent );
						}
					}

					return extent;
				}

				if ( ! (this.Layout.Grid is UltraGrid) )
					return 0;

				extent = 0;

				ShowExpansionIndicator tmpUseIndicator = this.ExpansionIndicatorResolved;
				if ( tmpUseIndicator == ShowExpansionIndicator.Always
					|| ShowExpansionIndicator.CheckOnDisplay == tmpUseIndicator 
					|| ShowExpansionIndicator.CheckOnExpand == tmpUseIndicator )
				{
					extent = 19;	// Size of the spot for the expansion indicator
				}
				else if ( this.layout.ViewStyleImpl.IsMultiBandDisplay )
				{
					if ( null != this.ParentBand 
						&& ! this.HasGroupBySortColumns
						)
					{
						// Always reserve the space for the expansion indicator in child bands
						// whether or not the indicators are shown.
						//
						extent = 19;	// Size of the spot for the expansion indicator
					}
					else if ( this.GetChildBandCount(true) > 0 )
					{
						extent = 19;	// Size of the spot for the expansion indicator
					}
				}

				int tmpIndentation = this.indentation;
				if ( tmpIndentation == -1 )
					return extent;
				else
					return tmpIndentation;
			}

		}

		// Calculates the offset used by the RowConnectorLineOffset.
		//
		private int CalcRowConnectorLineOffsetHelper( )
		{
			int size = 19;

			if ( - 1 != this.indentation && this.indentation < size )
				size = this.indentation;
			
			return size / 2;
		}

		private bool HasIndependentRowConnectorsFromSiblingBands
		{
			get
			{
				return null == this.parentBand || this.HasGroupBySortColumns || this.CardView;
			}
		}

		// Calculates the offset used by the RowConnectorLineOffset.
		//
		private int CalcRowConnectorLineOffset( )
		{
			int basicOffset = this.CalcRowConnectorLineOffsetHelper( );

			// The row connectors of sibling bands need to start connecting from the same 
			// horizontal origin.
			// 
			if ( ! this.HasIndependentRowConnectorsFromSiblingBands )
			{
				BandsCollection sortedBands = this.Layout == null ? null : this.Layout.SortedBands;
				int index = Index;
				if ( index > 0 && null != sortedBands )
				{
					// Start with previous sibling bands and then move on to next sibling bands.
					// Compare the row connector line offset of this band with all the preceeding
					// and succeeding sibling bands and pick the one that is the least. Keep going
					// until we find a band that has independent row connectors.
					//
					for ( int i = index - 1; i >= 0; i-- )
					{
						UltraGridBand tmpBand = sortedBands[i];
						if ( tmpBand.parentBand == parentBand )
						{
							// If the sibling band has independent row connectors then abort 
							// the loop.
							//
							if ( tmpBand.HasIndependentRowConnectorsFromSiblingBands )
								break;

							basicOffset = Math.Min( basicOffset, tmpBand.CalcRowConnectorLineOffsetHelper( ) );
						}
					}

					for ( int i = index + 1; i < sortedBands.Count; i++ )
					{
						UltraGridBand tmpBand = sortedBands[i];
						if ( tmpBand.parentBand == parentBand )
						{
							if ( tmpBand.HasIndependentRowConnectorsFromSiblingBands )
								break;

							basicOffset = Math.Min( basicOffset, tmpBand.CalcRowConnectorLineOffsetHelper( ) );
						}
					}
				}
			}

			return basicOffset;
		}

		internal int RowConnectorLineOffset
		{
			get
			{
				if ( null == this.layout || this.verifiedGrandVerifyVersion != this.layout.GrandVerifyVersion )
				{
					this.cachedRowConnectorLineOffset = this.CalcRowConnectorLineOffset( );
					if ( null != this.layout )
						this.verifiedGrandVerifyVersion = this.layout.GrandVerifyVersion;
				}

				return this.cachedRowConnectorLineOffset;
			}
		}
		#endregion // PreRowAreaExtent

		#region RowSelectorExtent
		/// <summary>
		/// Returns the overall width of the row selector area of the band. The overall width is the number of pixels a row selector will occupy
		/// when drawn, including the regions to the left and right of the selector indicator.
		/// </summary>
		/// <returns>Zero if <see cref="Infragistics.Win.UltraWinGrid.UltraGridBand.HasRowSelectors"/> returns false.
		/// <p class="body">If <b>HasRowSelectors</b> returns true this property will either return RowSelectorWidth or, 
		/// if RowSelectorWidth is not explicitly set, the value returned by <see cref="Infragistics.Win.UltraWinGrid.UltraGridLayout.GetRowSelectorWidthDefault"/>.</p></returns>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.RowSelectorWidthResolved"/>
		internal int RowSelectorExtent
		{
			get
			{
				return this.RowSelectorWidthResolved;
			}
		}

		/// <summary>
		/// Gets the resolved value of the <see cref="Infragistics.Win.UltraWinGrid.UltraGridOverride.RowSelectorWidth"/> property for this band.
		/// </summary>
		/// <value>
		/// Returns the resolved RowSelectorWidth as an integer whenever <see cref="Infragistics.Win.UltraWinGrid.UltraGridBand.HasRowSelectors"/> returns true and
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGrid">UltraGrid</seealso> is the hosted control; otherwise returns zero.
		/// </value>
		/// <remarks>
		/// <p class="body">To determine if row selectors should be displayed for this band, use the <see cref="Infragistics.Win.UltraWinGrid.UltraGridBand.HasRowSelectors"/> property.</p>
		/// <p class="body"><b>Resolved</b> means that this property returns the appropriate value depending on the property settings. If the value for this band has not been changed from the default, then this property returns the current 
		/// value for the UltraGridLayout. If the value for this band has been changed so that it contains a valid value (i.e. not Default), then this property returns the band’s value.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridOverride.RowSelectorsResolved"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridOverride.RowSelectorWidth"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridOverride.ShouldSerializeRowSelectorWidth"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridOverride.ResetRowSelectorWidth"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridLayout.GetRowSelectorWidthDefault"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable( false )]
			[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int RowSelectorWidthResolved
		{	
			// Since DesignerSerializationVisibility.Hidden is being used above, the
			// RowSelectorWidthResolved property won't be serialized at the design-time.
			//
			get
			{
				if ( this.HasRowSelectors && ( this.Layout.Grid is UltraGrid ) )
				{
					if ( this.HasOverride && this.overrideObj.ShouldSerializeRowSelectorWidth( ) )
						return this.overrideObj.RowSelectorWidth;
					else
						return this.Layout.GetRowSelectorWidthDefault( this );
				}
				else
				{
					return 0;
				}
			}
		}

		#endregion // RowSelectorExtent

		#region HasRowSelectors
		/// <summary>
		/// Determines whether or not to show the RowSelector area for this band.
		/// </summary>
		/// <value>True whenever <see cref="RowSelectorsResolved"/> equals Yes and 
		/// the hosted control is an <seealso cref="Infragistics.Win.UltraWinGrid.UltraGrid">UltraGrid</seealso>.</value>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridOverride.RowSelectors"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridOverride.RowSelectorsResolved"/>
		internal bool HasRowSelectors
		{
			get
			{
				// Card area never reserves area for row selectors.
				//
				if ( this.CardView )
					return false;

				return DefaultableBoolean.True == this.RowSelectorsResolved;
			}
		}
		#endregion // HasRowSelectors

		#endregion // Row Selector Related Methods

		#region GetOrigin

		/// <summary>
		/// Returns column-related metrics or positioning information about the band.
		/// </summary>
		/// <param name="area">The area of the band’s layout for which you want to return positioning info. Origin is always in window coordinates, unscrolled, measured in pixels. PreRowAreaExtent and RowSelectorExtent are added together to yield Row Areas.</param>
		/// <returns>The origin of the specified area. Origin is always in window coordinates, unscrolled, measured in pixels. </returns>
		public int GetOrigin( BandOrigin area )
		{
			int o = this.origin;

			BandOrigin origin = area;

			switch ( origin )
			{
				case BandOrigin.RowSelector :
				{
					o += this.PreRowAreaExtent;
					break;
				}
				case BandOrigin.RowCellArea :
				{
					o += this.PreRowAreaExtent + this.RowSelectorExtent;
					break;
				}
			};

			return o;
		}
	
		#endregion // GetOrigin

		#region GetOrigin w/o params

		/// <summary>
		/// Returns the postion of the band.
		/// </summary>
		/// <returns>Returns Integer interpretation position parameter</returns>
		/// <remarks>Call this method directly to obtain the position.</remarks>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.GetOrigin(BandOrigin)"/>
		public int GetOrigin()
		{
			return GetOrigin( BandOrigin.PreRowArea );
		}

		#endregion // GetOrigin w/o params
	}

}
