using System;
using Infragistics.Win.Layout;
using Infragistics.Win;
using System.Drawing;
using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Holds a row layout manager that lays out a row based on the ideal positions of cells
	/// for explicit "AutoSize this row" request in RowSizing=Free or Sync which can't be handled
	/// with straightforward us of GridBag.LayoutManager.CalculatePreferredSize due to constraints.
	/// </summary>
	internal class RowAutoSizeLayoutManagerHolder
	{
		private UltraGridRow row;
		private LayoutManagerBase rowLayoutManager;
		private RowAutoSizeCalculator rowAutoSizeCalculator;
		private int verifiedRowLayoutVersion = -1;
		private Size cachedRowLayoutPreferredSize = Size.Empty;

		public RowAutoSizeLayoutManagerHolder( UltraGridRow row)
		{
			this.row = row;
		}

		private void VerifyCachedLayoutManager( )
		{
			UltraGridBand band = this.row.BandInternal;

			// first do this to re-cache cell bounds if needed at the band/layout level.
			band.VerifyRowLayoutCache();

			int currentVersion = 
				band.RowLayoutCacheVersion + // changes when the band's row layout cache changes
				band.rowLayoutAutoSizeAutoHeightCacheVersion; // changes when the band's auto size / auto height cache changes

			if (this.verifiedRowLayoutVersion != currentVersion)
			{
				if (!band.dontVerifyRowLayoutCache ||
					this.rowLayoutManager == null)
				{	// band cache is dirty, new row-specific row layout manager needed too.
					Hashtable oldItemsByColumnTable = null;
						
					// first build a hashtable of current columns with their cell layout items
					if (this.rowLayoutManager != null)
					{
						oldItemsByColumnTable = new Hashtable(this.rowLayoutManager.LayoutItems.Count);
						foreach (ILayoutItem item in this.rowLayoutManager.LayoutItems)
						{
							// this is of course where we're split from just using band.RowLayoutManager as row layout manager.
							CellLayoutItem column = item as CellLayoutItem;
							if (column != null)
								oldItemsByColumnTable[column.Column] = item;
						}
					}

					// now copy from the band's cached rowLayoutManager to a new cached row-specific one
					GridBagLayoutManager newLm = UltraGridBand.CreateGridBagLayoutManager();
					this.rowLayoutManager = newLm;
					GridBagLayoutManager bandLayoutManager = 
						(GridBagLayoutManager)band.RowLayoutManager; // hope this has been cached at the layout item level already

					if (bandLayoutManager != null)
					{
						foreach (ILayoutItem item in bandLayoutManager.LayoutItems)
						{
							object itemCon = bandLayoutManager.LayoutItems.GetConstraint( item);

							if (item is UltraGridColumn)
							{
								// here's where we diverge from just using the band.RowLayoutManager as cached row layout manager
								// and copy them as our own LM specific CellLayoutItem column reprensentations.
								CellLayoutItem cellItem = oldItemsByColumnTable == null ? null : (CellLayoutItem)oldItemsByColumnTable[item];
								if (cellItem == null)
									cellItem = new CellLayoutItem( this, (UltraGridColumn)item);

								// The constraint objects themselves should be the same between the
								// layout managers so just use the one in the dest.
								//
								newLm.LayoutItems.Add( cellItem, itemCon );
							}
							else
								newLm.LayoutItems.Add( item, itemCon );
						}

						this.rowAutoSizeCalculator = null;
					}

					this.cachedRowLayoutPreferredSize = Size.Empty; // invalidate

					this.verifiedRowLayoutVersion = currentVersion;
				}
			}

			if (this.cachedRowLayoutPreferredSize.IsEmpty)
			{
				// sync widths from band row layout cache in case expanding summaries have changed adjacent columns' column width)
				GridBagLayoutManager bandLm = (GridBagLayoutManager) band.RowLayoutManager;
				GridBagLayoutManager thisLm = (GridBagLayoutManager) this.rowLayoutManager;
				if (bandLm != null && thisLm != null)
				{
					Array.Copy(bandLm.ColumnWidths, thisLm.ColumnWidths, Math.Min( bandLm.ColumnWidths.Length,  thisLm.ColumnWidths.Length));
				}

				// now go ahead and calc the prefsize of this lm (the cell items use the RowAutoSizeCalculator for ideal size)
				// Use the cached LayoutContainerCalcSize so we don't hose the cached layout stuff.
				//
				Size lmPrefSize = this.rowLayoutManager.CalculatePreferredSize( band.GetCachedLayoutContainerCalcSize(), null );

				this.cachedRowLayoutPreferredSize = lmPrefSize;
			}
		}

		private RowAutoSizeCalculator CachedRowAutoSizeCalculator
		{
			get
			{
				if (this.rowAutoSizeCalculator == null)
					this.rowAutoSizeCalculator = new RowAutoSizeCalculator( this.row );

				return this.rowAutoSizeCalculator;
			}
		}

		// holds the state necessary to calculate the ideal size of a cell, for a specific row. Includes caching.
		internal class RowAutoSizeCalculator
		{
			private UltraGridRow row;
			private int cellBorderThickness;
			private int autoMaxLines;
			// cache to speed up appearance and font-height calc
			private AppearanceData lastCellAppearance;
			private int lastlastCellAppearanceLineHeight;
			private UltraGridBand band;
			private UltraGridLayout layout;
			public RowAutoSizeCalculator( UltraGridRow row)
			{
				this.row = row;
				this.band = row.BandInternal;
				this.layout = this.band.Layout;
				this.cellBorderThickness = this.layout.GetBorderThickness( row.BorderStyleCellResolved);

				RowSizing rowSizing = this.band.RowSizingResolved;
				this.autoMaxLines = rowSizing == RowSizing.AutoFixed || rowSizing == RowSizing.AutoFree ?
					this.band.RowSizingAutoMaxLinesResolved : 0; // may be unlimited (-1) 

				this.lastCellAppearance = new AppearanceData();
				this.lastlastCellAppearanceLineHeight = -1;
			}

			/// <summary>
			/// gets the ideal (height and width) of a cell on the row that this calculator was created for
			/// </summary>
			/// <param name="column">the column for whose cell we are to get the idea size</param>
			/// <returns>preferred size of the column (not including spacing))</returns>
			internal Size GetIdealCellSize( UltraGridColumn column )
			{
				Size preferredCellSize = Size.Empty;

				if (column.IsChaptered)
					return preferredCellSize;

				// include colspan to determine width
				int prefCellWidth = Math.Max( column.MinWidth, column.CellSizeResolved.Width - 2*this.cellBorderThickness);
				if (column.IsColumnBorderMerged)
					prefCellWidth += this.cellBorderThickness; // see comment in GridBagLayoutManager.cs GetPreferredLength()

				// calc., height and width needs please
				EmbeddableEditorBase editor = column.GetEditor( this.row);
				if (editor != null)
				{
					preferredCellSize = 
						editor.GetSize(this.row.GetEditorOwnerInfo( column), this.row, 
						/*Expand*/false, /*PreserveWidth*/true, /*AllowIndentation*/false, prefCellWidth);
				}

				// limit the height to the maximum number of lines
				if (this.autoMaxLines > 0)
				{
					AppearanceData appearance = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.FontData;

					// resolve appearance with font.
					this.row.ResolveCellAppearance( column, ref appearance, flags);

					// make sure point 'lastlastCellApp...' at height of appearance in arg
					if (this.lastlastCellAppearanceLineHeight < 0 || !this.lastCellAppearance.IsSameFont(ref appearance))
					{
						this.lastCellAppearance = appearance;
						this.lastlastCellAppearanceLineHeight = 
							this.layout.CalculateFontHeight( ref appearance);
					}

					// all we do is limit the height if that exceeds the lines * line height, since we don't want to wrap further if ER isn't allowed
					preferredCellSize.Height = Math.Min( preferredCellSize.Height, autoMaxLines * this.lastlastCellAppearanceLineHeight);
				}

				// add on cellspacing and borderslop only AFTER we've done calc with cell content
				preferredCellSize.Height += 2*(this.cellBorderThickness + this.band.CellSpacingResolved);

				return preferredCellSize;
			}

		}

		internal LayoutManagerBase RowLayoutManager
		{
			get
			{
				this.VerifyCachedLayoutManager();
				return this.rowLayoutManager;
			}
		}
		internal Size RowLayoutPreferredSize
		{
			get
			{
				this.VerifyCachedLayoutManager();
				return this.cachedRowLayoutPreferredSize;
			}
		}

		/// <summary>
		/// - sets all CellLayoutItems to "FOR THE FIRST TIME" calculation baselines
		/// - dirty invalidates layout manager
		/// - sets PreferredSizeOverride to Size.Empty (not changing the fixed cell size)
		/// </summary>
		internal void PrepareForExplicitPerformAutoSize()
		{
			if (this.rowLayoutManager != null)
			{
				foreach (ILayoutItem item in this.rowLayoutManager.LayoutItems)
				{
					CellLayoutItem cell = item as CellLayoutItem;
					if (cell != null)
						cell.PrepareForExplicitPerformAutoSize();
				}
			}

			this.DirtyCachedSize();
		}

		internal void DirtyCachedSize()
		{
			this.cachedRowLayoutPreferredSize = Size.Empty;
			if (this.rowLayoutManager != null)
				this.rowLayoutManager.InvalidateLayout();

			this.row.InvalidateItemAllRegions( true); 
		}

		/// <summary>
		/// column item in a row layout manager, calculating idaea size not largest cell but a single cell's size
		/// </summary>
		internal class CellLayoutItem : ILayoutItem
		{
			private UltraGridRow row;
			private UltraGridColumn column;
			private RowAutoSizeLayoutManagerHolder lmHolder;
			private bool autoSizingExplicitly = false;
			private Size preferredSizeOverride = Size.Empty;
			private int verifiedRowLayoutColumnInfo_PreferredCellSizeVersion = -1;

			internal CellLayoutItem( RowAutoSizeLayoutManagerHolder lmHolder, UltraGridColumn column )
			{
				GridUtils.ValidateNull( lmHolder);
				GridUtils.ValidateNull( column);

				this.lmHolder = lmHolder;
				this.row = this.lmHolder.row;

				this.column = column;
				this.verifiedRowLayoutColumnInfo_PreferredCellSizeVersion = this.column.RowLayoutColumnInfo.preferredCellSizeHeightVersion;
			}

			internal UltraGridColumn Column { get {	return this.column;	} }
			internal ILayoutItem ColumnAsLayoutItem { get { return this.column; } }

			internal void PrepareForExplicitPerformAutoSize() 
			{ 
				this.autoSizingExplicitly = true;
				this.PreferredSizeOverride = Size.Empty;
			}

			/// <summary>
			/// allows us to set an override - for instnace with zero values to allow individua columns with 'RowSizingAutoMaxLines=EntireRow' resize to
			/// by remoing almost all constraints (exception: other ColumnLayoutItems) - but we have to check the RowLayoutColumnInfo version and
			/// act accordingly.
			/// </summary>
			internal Size PreferredSizeOverride
			{
				get
				{
					RowLayoutColumnInfo colInf = this.column.RowLayoutColumnInfo;

					if (this.verifiedRowLayoutColumnInfo_PreferredCellSizeVersion != colInf.preferredCellSizeHeightVersion)
						this.preferredSizeOverride = Size.Empty ;

					return this.preferredSizeOverride;
				}
				set
				{
					RowLayoutColumnInfo colInf = this.column.RowLayoutColumnInfo;

					this.verifiedRowLayoutColumnInfo_PreferredCellSizeVersion = colInf.preferredCellSizeHeightVersion;

					if (this.preferredSizeOverride != value)
					{
						this.preferredSizeOverride = value;
						this.lmHolder.DirtyCachedSize();
					}
				}
			}

			/// <summary>
			/// returns ideal size, atop of stuff from the cached PreferedCellSizeVersion
			/// </summary>
			public Size PreferredSize
			{
				get
				{
					// get preferred size from grid metrics
					Size prefSize = this.ColumnAsLayoutItem.PreferredSize;
					Size sizeOverride = this.PreferredSizeOverride;

					// we allow to set override regardless of row layouts cell
					if (sizeOverride.Width > 0)
						prefSize.Width = sizeOverride.Width;
					
					RowLayoutColumnInfo rli = this.Column.RowLayoutColumnInfo;

					// RowLayoutFormat.LabelOnly is the only way we know of (so far) to have LabelPosition.LabelOnly (lp...grr)
					if (LabelPosition.LabelOnly == rli.LabelPositionResolved)
					{
						return prefSize;
					}
					else
					{
						if (sizeOverride.Height > 0)
							prefSize.Height = sizeOverride.Height;
						else
						{
							/* 
							 * this is where the ideal, calculated size comes into play.
							 *
							 * cases where we block ourselves to side step this: 
							 *  floating summaries: no datarow, summares we handle differently
							 *  regular summares: actual height reflects summarie's height that might be larger, and property should be ignored anyway
							 *  fixed columns: we're either fixed (can only remember one height) or need to recache each time we're dirty, or both
							 *  autoheight: since autoheight is largest and we handle that differently, it shouldn't be hit and left for "ideal size" purposes
							 */
							if (this.row.IsDataRow)
							{
								RowSizing rowSizing = this.row.BandInternal.RowSizingResolved;

								if ((rowSizing == RowSizing.AutoFree || rowSizing == RowSizing.AutoFixed || this.autoSizingExplicitly) && 
									this.verifiedRowLayoutColumnInfo_PreferredCellSizeVersion == rli.preferredCellSizeHeightVersion) // fixed columns 
								{
									// get the ideal height
									Size idealCellSize = this.lmHolder.CachedRowAutoSizeCalculator.GetIdealCellSize(this.Column);

									// when explicitly autosizing, forces heights to vary according to cells' heights, otherwise expand only
									if (this.autoSizingExplicitly)
										prefSize.Height = idealCellSize.Height; // let cells vary each time it's recalced
									else
										prefSize.Height = Math.Max(prefSize.Height, idealCellSize.Height);
								}
							}
							else if (this.row.IsFilterRow)
							{
								// for filter rows get the height for the column's filter cell
								UltraGridFilterRow filterRow = (UltraGridFilterRow)this.row;

								// add to the ideal height for the cell
								prefSize.Height = Math.Max(prefSize.Height, filterRow.GetIdealFilterCellHeight(this.column));
							}
						}

						return prefSize;
					}						
				}
			}
			public Size MinimumSize { get { return this.ColumnAsLayoutItem.MinimumSize; } }
			public bool IsVisible	{ get { return this.ColumnAsLayoutItem.IsVisible; } }

			internal UltraGridRow Row { get { return row;} }
		}
	}
}
