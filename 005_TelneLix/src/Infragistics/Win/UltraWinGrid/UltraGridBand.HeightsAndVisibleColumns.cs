#region Using directives

using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Infragistics.Win.Layout;
using System.Security.Permissions;
using Infragistics.Shared.Serialization;

#endregion // Using directives
namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridBand
	public partial class UltraGridBand : 
		Infragistics.Shared.KeyedSubObjectBase,
		ISelectionStrategyProvider,
		ISerializable,
        Infragistics.Win.Layout.ILayoutGroup
	{		
		#region GetColumnHeaderHeight

		internal int GetColumnHeaderHeight( bool includeOverlappedBorders, bool singleHeaderHeight, bool ignoreHidden )
		{
			// Return 0 if we aren't showing column headers, unless the hidden state
			// of the column headers is to be ignored.
			//
			if ( ! ignoreHidden && ! singleHeaderHeight &&
				false == this.ColHeadersVisibleInSeparateAreaResolved )
				return 0;
			
			this.CacheColumnHeaderFontHeight();

			int		columnHeaderHeight	= 0;
			
			if ( this.WrapHeaderTextResolved )
			{
				foreach ( UltraGridColumn column in this.Columns )
				{
					if ( !column.Hidden &&
						! column.Header.HiddenResolved )
					{
						columnHeaderHeight = Math.Max(	columnHeaderHeight, 
														column.CardLabelSize.Height );
					}
				}

				// Make sure there is room for at least a single line of header text
				// when the column chooser button is displayed.
				if ( this.RowSelectorHeaderStyleResolved == RowSelectorHeaderStyle.ColumnChooserButtonFixedSize ||
					this.RowSelectorHeaderStyleResolved == RowSelectorHeaderStyle.ColumnChooserButton )
					columnHeaderHeight = Math.Max(	columnHeaderHeight,
													this.GetColumnHeaderHeightHelper( 1 ) );
			}
			else
			{
				columnHeaderHeight = this.cachedColHdrFontHeight * this.colHeaderLines;

				foreach ( UltraGridColumn column in this.Columns )
				{
					if (!column.Hidden && ! column.Header.HiddenResolved)
					{
						Infragistics.Win.TextOrientationInfo	headerOrientation = column.Header.TextOrientationResolved;

						if ( headerOrientation != null &&
							 !headerOrientation.Equals( Infragistics.Win.TextOrientationInfo.Horizontal ) )
						{
							Infragistics.Win.AppearanceData	tempAppData = new Infragistics.Win.AppearanceData();

							column.Header.ResolveAppearance( ref tempAppData, Infragistics.Win.AppearancePropFlags.FontData | Infragistics.Win.AppearancePropFlags.ForeColor );

							System.Drawing.Size size = this.layout.CalculateFontSize( ref tempAppData, column.Header.Caption, -1, headerOrientation );									
							
							columnHeaderHeight = Math.Max( columnHeaderHeight, size.Height );
						}	
					}
				}
		
				columnHeaderHeight = columnHeaderHeight + (2 * this.HeaderBorderThickness);
			}

			// Account for the header checkbox in the height as well.
			//
			if ( this.ContainsColumnWithVisibleHeaderCheckBoxOnTopOrBottom )
				columnHeaderHeight += Infragistics.Win.UIElementDrawParams.GetGlyphSize( Infragistics.Win.GlyphType.CheckBox, this.Layout.UIElementInternal ).Height + 3;
			
			// leave some margins above and below the text in the header
			columnHeaderHeight = columnHeaderHeight + 4;

			if ( singleHeaderHeight )
				return columnHeaderHeight;
			
			if ( this.UseRowLayoutResolved )
			{
				Size size = this.PreferredHeaderLayoutSize;
				return size.Height;
			}

			columnHeaderHeight = columnHeaderHeight * this.ActualColDisplayLevels;

			// if we aren't including the borders then subtract a one pixel border from last level
			if ( false == includeOverlappedBorders &&
				true == this.ShareRowBorders )
				columnHeaderHeight --;

			return columnHeaderHeight;

		}

		// Calculates the column header height for the specified number of lines of
		// header text without checking the individual columns.
		//
		private int GetColumnHeaderHeightHelper( int colHeaderLines )
		{
			this.CacheColumnHeaderFontHeight();

			int columnHeaderHeight = this.cachedColHdrFontHeight * colHeaderLines;

			columnHeaderHeight = columnHeaderHeight + ( 2 * this.HeaderBorderThickness );
				
			return columnHeaderHeight;
		}

		private void CacheColumnHeaderFontHeight( )
		{
			if (!this.isColHdrFontHeightCached)
			{
				int colFontHeight = 0;

				if ( null != this.columns )
					colFontHeight = this.columns.MaxHeaderFontHeight;

				int overrideAppFontHeight = this.GetBLOverrideAppearanceFontHeight( 
					UltraGridOverride.OverrideAppearanceIndex.Header, StyleUtils.Role.ColumnHeader, AppStyling.RoleState.Normal );

				this.cachedColHdrFontHeight = Math.Max( overrideAppFontHeight, colFontHeight );

				this.isColHdrFontHeightCached = true;
			}
		}

		#endregion // GetColumnHeaderHeight

		#region Consecutive Band Expansion

		internal bool IsDescendantOfBand( UltraGridBand ancestorBand )
		{
			if ( ancestorBand == this.parentBand )
				return true;
			
			if ( this.parentBand == null )
				return false;

			return this.parentBand.IsDescendantOfBand( ancestorBand );
		}
		
		/// <summary>
		/// Used in determining if expand and collapse paths are trivial. A path from A to B is trivial if <br></br>
		/// and only if A==B or A is a descendant of B or B is a descendant of A (depending on which band param is called on).
		/// </summary>
		internal bool	IsTrivialDescendantOf( UltraGridBand band )
		{
			return (this == band) || this.IsDescendantOfBand( band );
		}

		#endregion // Consecutive Band Expansion

		
		#region AdjustOrigin
		// Adjusts the origin of the band.
		// 
		internal void AdjustOrigin( int adjustment )
		{
			this.origin += adjustment;
		}

		#endregion

		#region ShareRowBorders

		internal bool ShareRowBorders
		{
			// Call layout's CanMergeAdjacentBorders to see if cell borders can be shared 
			// with row borders.
			//
			get
			{
				return this.Layout.CanMergeAdjacentBorders( BorderStyleRowResolved );
			}
		}

		#endregion // ShareRowBorders

		#region GroupsDisplayed

		internal bool GroupsDisplayed
		{
			get
			{
				return this.groups != null && this.RowLayoutStyle != RowLayoutStyle.ColumnLayout && this.groups.Count > 0;
			}
		}

		#endregion // GroupsDisplayed

		#region HasSiblingBands

		// Relevant when in horizontal view style.
		//
		internal bool HasSiblingBands
		{
			get
			{
				if ( this.layout.ViewStyleImpl.IsMultiBandDisplay == false ||
					this.parentBand == null )
					return false;

				// verify that none of the bands at the same level share the same parent band
				// as this band
				for (int i = 1; i < layout.SortedBands.Count; i++)
				{
					// check other bands not including us, that are visible (on the same level AND
					// in the same chain of bands) 
					if ( (layout.SortedBands[i]) != this &&
						layout.SortedBands[i].HiddenResolved == false &&
						layout.SortedBands[i].ParentBand == this.parentBand )
					{
						return true;	
					}
				}

				return false;
			}
		}

		#endregion // HasSiblingBands

		#region MinHeightRequiredByColumns

		internal int MinHeightRequiredByColumns
		{
			// get the min height required by editing the column
			get
			{
				if ( null != this.columns )
					return this.columns.MinHeightRequiredByColumns;

				return 0;
			}
		}

		#endregion // MinHeightRequiredByColumns

		internal void ResizeRow( UltraGridRow row, int newHeight, bool fireEvents)
		{

			UltraGrid grid = (this.Layout.Grid as UltraGrid);
			
			// fire BeforeRowResize
			//
			if (fireEvents && grid != null )
			{
				BeforeRowResizeEventArgs e = new BeforeRowResizeEventArgs(row, newHeight);
				grid.FireEvent(GridEventIds.BeforeRowResize, e);
				
				// unless cancel is set on the event object, execute the
				// default code otherwise we will return
				//
				if ( e.Cancel )
					return;
			}

			if ( false == this.isSynchronizingRowHeights &&
					RowSizing.Sychronized == this.RowSizingResolved )
			{
				// When the band size is sychronized, the synchronized row height is
				// the desired height of the row minus the auto-preview height of the row
				// (since auto-preview rows are not synchronized).
				//
				this.synchronizedRowHeight = newHeight - ( null != row ? row.AutoPreviewHeight : 0 );

				this.synchronizedRowHeightVersion ++;

				this.isSynchronizingRowHeights = true;

				try
				{
					if ( null != this.Layout.RowScrollRegions )					
					{
						foreach ( RowScrollRegion rowScrollRegion in this.Layout.RowScrollRegions )
						{
							if ( null != rowScrollRegion )
							{
								bool propagateSynchronizedRowHeightToInvisibleRows = true;

								foreach ( VisibleRow visibleRow in rowScrollRegion.VisibleRows )
								{
									if ( null != visibleRow && 
										 null != visibleRow.Row && 
										 this == visibleRow.Band )
									{
										visibleRow.Row.SetHeight( newHeight );

										// Once per row scroll region, synchronize the rows on the same
										// tier as the ancestors of the resized row.
										// 
										if ( propagateSynchronizedRowHeightToInvisibleRows )
										{
											UltraGridRow currentSynchRowParent = row;

											while ( null != currentSynchRowParent )
											{
												currentSynchRowParent = currentSynchRowParent.ParentRow;
												if ( null != currentSynchRowParent )
													currentSynchRowParent.SynchSameTierParentRows( newHeight );
											}

											propagateSynchronizedRowHeightToInvisibleRows = false;
										}
									}
								}
							}
						}

						this.synchronizedRowHeightVersion ++;

						this.layout.BumpGrandVerifyVersion();
						this.layout.RowScrollRegions.DirtyAllVisibleRows( false );
						this.layout.DirtyGridElement( false );
					}
				}
				catch (Exception)
				{
					// eat any exceptions
				}

				this.isSynchronizingRowHeights = false;
			}
			else
				row.SetHeight( newHeight );

			if ( fireEvents && grid != null )
				grid.FireEvent( GridEventIds.AfterRowResize, new RowEventArgs( row ) );
		}

		internal int OverrideMinRowHeight
		{
			// The MinRowHeight property of the override object overrides the one
			// that's on the layout object.
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeMinRowHeight( ) )
					return this.overrideObj.MinRowHeight;

				if ( this.layout.HasOverride &&
					this.layout.Override.ShouldSerializeMinRowHeight( ) )
					return this.layout.Override.MinRowHeight;

				return -1;
			}
		}

		internal int GetMinRowHeight( )
		{
			return this.GetMinRowHeightHelper( true );
		}

		private int CalcMinRowHeight( )
		{
			int normalFontHeight		= 0;
			int activeCellFontHeight	= 0;
			int editCellFontHeight		= 0;
			int activeRowFontHeight		= 0;
			int activeAFontHeight		= 0;
			int cellFontHeight			= 0;
			int rowFontHeight			= 0;
			int rowAlternateFontHeight	= 0;
			int columnHeight			= this.MinHeightRequiredByColumns;

			UltraGridOverride ovrd		= this.LowestLevelOverride;

			//get the minimum height of rows by calculating the always 
			//real font heights in each role; in disabled state,
			//
			if ( null != ovrd )
			{
				normalFontHeight		= this.GetBLOverrideAppearanceFontHeight( 
					UltraGridOverride.OverrideAppearanceIndex.SelectedRow, false, 
					StyleUtils.Role.Row, AppStyling.RoleState.Selected );

				activeCellFontHeight	= this.GetBLOverrideAppearanceFontHeight( 
					UltraGridOverride.OverrideAppearanceIndex.SelectedCell, false, 
					StyleUtils.Role.Cell, AppStyling.RoleState.Selected );

				editCellFontHeight		= this.GetBLOverrideAppearanceFontHeight( 
					UltraGridOverride.OverrideAppearanceIndex.EditCell, false,
					StyleUtils.Role.Cell, AppStyling.RoleState.InEdit );

				activeRowFontHeight		= this.GetBLOverrideAppearanceFontHeight( 
					UltraGridOverride.OverrideAppearanceIndex.ActiveRow, false, 
					StyleUtils.Role.Row, AppStyling.RoleState.Active );

				activeAFontHeight		= this.GetBLOverrideAppearanceFontHeight( 
					UltraGridOverride.OverrideAppearanceIndex.ActiveCell, false, 
					StyleUtils.Role.Cell, AppStyling.RoleState.Active );

				cellFontHeight			= this.GetBLOverrideAppearanceFontHeight( 
					UltraGridOverride.OverrideAppearanceIndex.Cell, false, 
					StyleUtils.Role.Cell, AppStyling.RoleState.Normal );

				rowFontHeight			= this.GetBLOverrideAppearanceFontHeight( 
					UltraGridOverride.OverrideAppearanceIndex.Row, false, 
					StyleUtils.Role.Row, AppStyling.RoleState.Normal );

				rowAlternateFontHeight	= this.GetBLOverrideAppearanceFontHeight( 
					UltraGridOverride.OverrideAppearanceIndex.RowAlternate, false, 
					StyleUtils.Role.Row, AppStyling.RoleState.RowAlternate );
			}

			// For rowFontHeight, if it's zero then it means its using the grid's font
			// which has already been taken into account by the Cells, so for the rowFontHeight
			// set the rowFontHeight to the layout's default font height.
			// 
			if ( 0 == rowFontHeight )
				rowFontHeight = this.layout.DefaultFontHeight;
			
			int minHeightRequired = 0;

			// now combine the separate minheightrequired values together to
			// calculate the combined height

			// first combine the normal and high-light states row heights
			minHeightRequired = Math.Max( minHeightRequired, normalFontHeight );
			minHeightRequired = Math.Max( minHeightRequired, activeCellFontHeight );
			minHeightRequired = Math.Max( minHeightRequired, editCellFontHeight );
			minHeightRequired = Math.Max( minHeightRequired, activeRowFontHeight );
			minHeightRequired = Math.Max( minHeightRequired, activeAFontHeight );
			minHeightRequired = Math.Max( minHeightRequired, cellFontHeight );
			minHeightRequired = Math.Max( minHeightRequired, rowFontHeight );
			minHeightRequired = Math.Max( minHeightRequired, rowAlternateFontHeight );
			minHeightRequired = Math.Max( minHeightRequired, columnHeight );
        
			return minHeightRequired;
		}



		internal int CalcMinGroupByRowHeight()
		{
			int normalFontHeight		= 0;
			int activeRowFontHeight		= 0;
			int rowFontHeight			= 0;
			int rowAlternateFontHeight	= 0;

			UltraGridOverride ovrd		= this.LowestLevelOverride;

			//get the minimum height of rows by calculating the always 
			//real font heights in each role; in disabled state,
			//
			if ( null != ovrd )
			{
				normalFontHeight		= this.GetBLOverrideAppearanceFontHeight( 
					UltraGridOverride.OverrideAppearanceIndex.SelectedRow, false, 
					StyleUtils.Role.Row, AppStyling.RoleState.Selected );

				activeRowFontHeight		= this.GetBLOverrideAppearanceFontHeight( 
					UltraGridOverride.OverrideAppearanceIndex.ActiveRow, false, 
					StyleUtils.Role.Row, AppStyling.RoleState.Active );

				rowFontHeight			= this.GetBLOverrideAppearanceFontHeight( 
					UltraGridOverride.OverrideAppearanceIndex.Row, false, 
					StyleUtils.Role.Row, AppStyling.RoleState.Normal );

				rowAlternateFontHeight	= this.GetBLOverrideAppearanceFontHeight( 
					UltraGridOverride.OverrideAppearanceIndex.RowAlternate, false, 
					StyleUtils.Role.Row, AppStyling.RoleState.RowAlternate );
			}

			// For rowFontHeight, if it's zero then it means its using the grid's font
			// which has already been taken into account by the Cells, so for the rowFontHeight
			// set the rowFontHeight to the layout's default font height.
			// 
			if ( 0 == rowFontHeight )
				rowFontHeight = this.layout.DefaultFontHeight;
			
			int minHeightRequired = 0;

			// now combine the separate minheightrequired values together to
			// calculate the combined height

			// first combine the normal and high-light states row heights
			minHeightRequired = Math.Max( minHeightRequired, normalFontHeight );
			minHeightRequired = Math.Max( minHeightRequired, activeRowFontHeight );
			minHeightRequired = Math.Max( minHeightRequired, rowFontHeight );
			minHeightRequired = Math.Max( minHeightRequired, rowAlternateFontHeight );
        
			return minHeightRequired;
		}

		private int cachedMinRowHeightValue;

		private int GetMinRowHeightHelper( bool synchronized )
		{
			// Let the value be dirty so other UltraGridBands can call it which
			// will affect the row height of other bands in the row.
			//
			if ( synchronized )
				this.isRowHeightDirty = true;

			if (!this.isRowFontHeightCached)
			{
				this.cachedRowFontHeight =  this.CalcMinRowHeight();

				this.isRowFontHeightCached = true;
			}

			if (this.isMinRowHeightCached == false)
			{
				int row	= 0;

				// Take the row layout into account and return the calculated row
				// height for the row layout case.
				// 
				if ( this.UseRowLayoutResolved )
				{
					row = this.GetLayoutRowHeight( true );
				}
				else
				{
					int cellSpacing			= this.CellSpacingResolved; 

					int cellBorderThickness	= this.Layout.GetBorderThickness( this.BorderStyleCellResolved );

					int rowTopBorderThickness = 0;
					int rowBottomBorderThickness = 0;


					if ( cellSpacing > 0 ||
						 false == this.Layout.CanMergeAdjacentBorders( this.BorderStyleCellResolved ) )
					{
						rowTopBorderThickness		= cellBorderThickness * 2;
						rowBottomBorderThickness	= cellBorderThickness * 2;							
					}
					else
					{
						rowTopBorderThickness   = cellBorderThickness; 

						// if the row borders are not shared then double the thickness of the
						// row bottom border
						if ( false == this.Layout.CanMergeAdjacentBorders( this.BorderStyleRowResolved ) )
							rowBottomBorderThickness		= cellBorderThickness * 2;							
					}

					// 1 pixel for top border plus one for bottom border 
					row  =  2                                                                   // 2 pixel
						// the pixel for the border of the row, if no border,
						// 0 pixel is added.
						+ ( this.cachedRowFontHeight                                 // cell
						+ this.CellPaddingResolved * 2                                         // cell
						+ cellSpacing * 2 );	   // cell

					int actualColDisplayLevels = this.ActualColDisplayLevels;

					if ( actualColDisplayLevels > 1 )
					{
						// if exclusive rows are present, we need to multiply all rows by
						// the number of levels.
						row = row * actualColDisplayLevels;

						// add the borders between the levels
						row = row + ( rowTopBorderThickness * ( actualColDisplayLevels - 1 ) );
					}

					// add in the top and bottom border thicness
					row  = row + ( rowBottomBorderThickness + ( this.Layout.GetBorderThickness( this.BorderStyleRowResolved ) * 2 ) );                                                                 // 2 pixel
				}
				
				if ( synchronized )
				{
					// Call GetMinRowHeightHelper on bands other than this one only if HasMultiRowTiers
					// is true.
					//
					ViewStyleBase viewStyleImpl = this.Layout.ViewStyleImpl;
					if ( viewStyleImpl.HasMultiRowTiers )
					{
						for ( int i = 0; i < this.layout.SortedBands.Count; i++ )
						{
							UltraGridBand oBand = this.layout.SortedBands[i];
						
							if (oBand != this &&
								false == oBand.HiddenResolved )
							{
								row = Math.Max( row, oBand.GetMinRowHeightHelper( false ) );
							}
						}
					}
				}

				this.cachedMinRowHeightValue = row;

				// now set the isMinRowHeightCached to true
				this.isMinRowHeightCached = true;

				return row;
			}

			return this.cachedMinRowHeightValue;
		}

		/// <summary>
		/// Determines if scrolltips should be activated based on the Override settings
		/// of the band and its ancestors.
		/// </summary>
		internal bool ScrollTipsEnabled
		{
			get 
			{
				if ( TipStyle.Hide != this.TipStyleScrollResolved( false ) )
					return true;

				if ( null != this.ParentBand )
					return this.ParentBand.ScrollTipsEnabled;
				
				return false;
			}
		}

		// store the HierarchicalLevel in band object
		internal int HierarchicalLevel   
		{
			get 
			{
				// Hierarchical level is static so there is no need to recalculate it every time it's requested. 
				// Cache the hierarchial level in the layout's cached band data. If caching is enabled and 
				// cached data exists for the given band then return that.
				//
				// ----------------------------------------------------------------------------------
				UltraGridLayout.CachedBandInfo cachedBand = null;
				System.Collections.Generic.Dictionary<UltraGridBand, UltraGridLayout.CachedBandInfo> cachedBandData = null;
				if ( this.layout.IsCachingBandInfo )
				{
					cachedBandData = this.layout.CachedBandData;
					if ( cachedBandData.TryGetValue( this, out cachedBand ) && cachedBand.HierarchicalLevel > -1 )
						return cachedBand.HierarchicalLevel;
				}
				// ----------------------------------------------------------------------------------

				UltraGridBand band = this.parentBand;
				int result = 0; 
				for(;band!=null;band=band.ParentBand)
				{
					++result;
				}				

				if ( null != cachedBandData )
				{
					if ( null != cachedBand )
					{
						cachedBand.HierarchicalLevel = result;
					}
					else
					{
						cachedBand = new UltraGridLayout.CachedBandInfo( );
						cachedBand.HierarchicalLevel = result;
						cachedBandData[ this ] = cachedBand;
					}
				}

				return result;
			}
		}

		#region SynchronizedRowHeightVersion

		internal int SynchronizedRowHeightVersion
		{
			get { return this.synchronizedRowHeightVersion; }
		}

		#endregion // SynchronizedRowHeightVersion

		// We use this to determine when we need to bump the grid verify
		// version for on border style changes.
		#region MajorRowHeightVersion

		internal int MajorRowHeightVersion
		{
			get { return this.majorRowHeightVersion; }
		}

		internal void BumpMajorRowHeightVersion()
		{
			this.synchronizedRowHeightVersion ++;
			this.majorRowHeightVersion = this.synchronizedRowHeightVersion;

			// The version of the grid should be bumped when a major row height version is changed
			// so the cached row heights of the view style get recalculated.
			// 
			if ( null != this.Layout )
			{
				this.Layout.BumpGrandVerifyVersion();
				this.Layout.DirtyGridElement( true );
			}
		}

		#endregion // MajorRowHeightVersion

		#region IsRowHeightDirty

		// This member is set to true whenever a synchronized band row calls GetMinRowHeightHelper
		// so the row can get recalculated again whenever the row height is requested again.
		// Getting the value resets it.
		// 
		internal bool IsRowHeightDirty
		{
			get
			{
				if ( this.isRowHeightDirty )
				{
					this.isRowHeightDirty = false;
					return true;
				}
				
				return false;
			}
		}

		#endregion // IsRowHeightDirty

		internal UltraGridColumn ScrollTipCol
		{
			get 
			{
				if ( null == this.columns || this.columns.Count < 1 )
					return null;

				UltraGridColumn col = ( null != this.ScrollTipField && this.ScrollTipField.Length > 0 ) ? this.Columns[ this.ScrollTipField ] : null;

				// if it isn't found, try using the display member
				//
				if ( null == col)
				{
					// try the display member
					//
					UltraDropDownBase dropDown = layout.Grid as UltraDropDownBase;
					if ( dropDown != null)
					{
						col = this.Columns[dropDown.DisplayMemberResolved];
					}
					
					// get the first visible col
					//
					else
						for ( int i = 0; i < this.Columns.Count; i++ )
						{
							UltraGridColumn tempCol = this.Columns[i];

							if ( false == tempCol.HiddenResolved )
							{
								col = tempCol;
								break;
							}
						}
				}

				return col;
			}
		}

		internal int GetSyncPosition( UltraGridColumn column )
		{
			if ( column.Band != this )
				return -1;

			int syncPosition = 0;

			ColScrollRegion csr = column.Header.ExclusiveColScrollRegion;

			HeadersCollection headers = this.OrderedHeaders;

			for ( int i = 0; i < headers.Count; i++ )
			{
				HeaderBase header = headers[i];
				

				if ( ! header.Hidden && header.ExclusiveColScrollRegion == csr )
				{
					if ( header.IsGroup )
					{
						if ( column.GroupResolved != header.Group )
						{
							syncPosition += header.GetTotalColSyncPositions( csr );
						}
						else
						{
							int pos = header.GetRelativeColSyncPosition( column );
							return pos >= 0 ? syncPosition + pos: -1;
						}
					}
					else
					{
						if ( column.Header == header )
						{
							int pos = header.GetRelativeColSyncPosition( column );
							return pos >= 0 ? syncPosition + pos : -1;
						}

						syncPosition += header.GetTotalColSyncPositions( csr );
					}
				}
			}

			return -1;
		}

		/// <summary>
		/// Returns a value of pixels representing the amount by
		/// which the band's origin was adjusted for a col synch 
		/// in which the starting width didn't syncup with the
		/// first band's width (as happens with groups)
		/// </summary>
		internal int OriginAdjustmentDuringColSynch
		{
			get { return this.synchronizationAdjustment; }
		}

		/// <summary>
		/// Used to assist with col synch when ShareColumns == true
		/// </summary>
		/// <param name="adjustment">The amount in pixels to add to the synchronization adjustment.</param>
		internal void AdjustWidthDuringColSynch(  int adjustment )
		{
			this.synchronizationAdjustment += adjustment;
		}

		// ActivationResolved returns Activation.Disabled when the header is null or disabled.
		//
		internal Activation ActivationResolved
		{
			get 
			{ 
				return null == this.header || ! this.header.Enabled ? Activation.Disabled : Activation.ActivateOnly;
			}
		}

		// Returns true if the RowSizingResolved is one of Fixed or AutoFixed.
		//
		internal bool IsRowSizingFixed
		{
			get
			{
				RowSizing rowSizingResolved = this.RowSizingResolved;
				return RowSizing.Fixed == rowSizingResolved || RowSizing.AutoFixed == rowSizingResolved;
			}
		}

		/// <summary>
		/// Used in moving columns to determine the column's
		/// new index based upon where the user dropped the 
		/// header button into the headers panel
		/// </summary>
		internal int GetVisiblePosition( UltraGridColumn column )
		{
			if ( column.Band != this )
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_14" ) );
			
			for ( int i = 0; i < this.OrderedColumnHeaders.Count; i++ )
			{
				if(orderedColumns[i] == column.Header) 
					return i;
			}

			// We should return -1 if the header is not found.
			//
			return -1;
		}
				

		/// <summary>
		/// Sets the visible position of a column
		/// </summary>
		/// <param name="column">The column whose position is being set.</param>
		/// <param name="newPos">The new visible position of the column.</param>
		/// <param name="changed">Set to true if the position of the column was changed.</param>
		internal void SetVisiblePosition( UltraGridColumn column, int newPos, out bool changed )
		{
			changed = false;

			// find out where it currently is
			// if it's in the same place, don't do anything
			int oldPos = this.GetVisiblePosition( column );
			if (newPos == oldPos)
				return;

			int count = this.OrderedColumnHeaders.Count;

			// if passed in index out of bounds, adjust the index
			if (newPos < 0 || newPos >= count) 
			{
				newPos = count - 1;
			}

			// NOTE: call InternalRemove() and InternalInsert() here, since this
			// call is the dest, not the source of a 'col drag/drop'
			orderedColumns.InternalRemove(column.Header);

			int insertionPoint = newPos;

			try 
			{
				orderedColumns.InternalInsert(insertionPoint,column.Header);
			}
			catch ( Exception ex )
			{
				throw new Exception( SR.GetString( "LER_Exception_325", ex.Message ) );
			}

			this.EnsureFixedHeadersBeforeNonFixed( );
			
			// Set the visible position to the actual position for all headers.
			this.SetVisiblePositionsToActual();

			changed = true;
		}

		/// <summary>
		/// Sets the visible position of a group
		/// </summary>
		/// <param name="group">The group whose position is being set.</param>
		/// <param name="newPos">The new visible position of the group.</param>
		/// <param name="changed">Set to true if the position of the group was changed.</param>
		internal void SetVisiblePosition( UltraGridGroup group, int newPos, ref bool changed )
		{
			changed = false;

			// if it's in the same place, don't do anything
			int oldPos = group.InternalGetVisiblePosition( );
			if ( newPos == oldPos )
				return;

			HeadersCollection groupHeaders = this.OrderedGroupHeaders;
			int count = groupHeaders.Count;

			// if passed in index out of bounds, adjust the index
			if ( newPos < 0 || newPos >= count )
				newPos = count - 1;

			groupHeaders.InternalRemove( group.Header );
			groupHeaders.InternalInsert( newPos, group.Header );

			this.EnsureFixedHeadersBeforeNonFixed( );

			// Set the visible position to the actual position for all headers.
			this.SetVisiblePositionsToActual();

			changed = true;
		}
		
		public UltraGridColumn GetFirstVisibleCol( ColScrollRegion csr, bool includeNonActivateable )
		{
			return this.GetFirstVisibleCol( csr, includeNonActivateable, false );
		}

		/// <summary>
		/// <b>Read-only:</b> Returns the first visible Column in relation to the specified <see cref="Infragistics.Win.UltraWinGrid.ColScrollRegion"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">The GetFirstVisibleCol method of the UltraGridBand object allows users to return the first visible column given a specific column scroll region.</p>
		/// </remarks>
		/// <param name="csr">The column scroll region.</param>
		/// <param name="includeNonActivateable"><b>True</b> to include non-activateable columns.</param>        
		/// <param name="useTabOrderedColumns"><b>True</b> to use the tab order of the columns.</param>
		public UltraGridColumn GetFirstVisibleCol( ColScrollRegion csr, bool includeNonActivateable, bool useTabOrderedColumns )
		{
			HeadersCollection	headerCollection;

			if ( false == this.UseRowLayoutResolved )
				headerCollection = this.OrderedHeaders;
			else
			{
				headerCollection = this.LayoutOrderedVisibleColumnHeaders;
			}

			if ( useTabOrderedColumns ) 
                headerCollection = this.TabOrderedColumns;

			if ( null == headerCollection )
				return null;

			ColScrollRegion	targetRegion = null != csr && csr.HasExclusiveItems ? csr.ExclusiveColScrollRegion : null;

			UltraGridColumn firstColumn = null;

			for(int i = 0; i < headerCollection.Count; i++)
			{
				HeaderBase header = headerCollection[i];

				if(header.Hidden)
					continue;
				
				if(csr == null || header.ExclusiveColScrollRegion == targetRegion )
				{
					if ( header.IsGroup )
						firstColumn = header.GetFirstVisibleCol( includeNonActivateable );
					else
						firstColumn = includeNonActivateable || ( false == header.IsDisabled ) ? header.Column : null;

					if(firstColumn != null)
						break;
				}
			}

			return firstColumn;
		}

		internal static NavigateType MapToNavigateType( VisibleRelation relation )
		{
			switch ( relation )
			{
				case VisibleRelation.First:
					return NavigateType.First;
				case VisibleRelation.Last:
					return NavigateType.Last;
				case VisibleRelation.Previous:
					return NavigateType.Prev;
				default:
					return NavigateType.Next;
			}
		}

		internal UltraGridColumn GetRelatedVisibleCol( UltraGridColumn column, NavigateType navType, 
			bool includeNonActivateable )
		{
			return this.GetRelatedVisibleCol( column, navType, includeNonActivateable, false );
		}

		internal UltraGridColumn GetRelatedVisibleCol( UltraGridColumn column, NavigateType navType, 
														bool includeNonActivateable, bool byTabKey )
		{
			HeadersCollection	headerCollection;

			if ( false == this.UseRowLayoutResolved )
				headerCollection = this.OrderedHeaders;
			else
			{
				headerCollection = this.LayoutOrderedVisibleColumnHeaders;
			}

			if ( byTabKey ) 
				headerCollection = this.TabOrderedColumns;

			if ( null == headerCollection )
				return null;

			bool groupColumn = column != null && this.GroupsDisplayed && this.RowLayoutStyle != RowLayoutStyle.GroupLayout;

			UltraGridGroup currColumnGroup	= groupColumn ? column.Group : null;

			UltraGridColumn			newActiveColumn		= null;
			ColScrollRegion	colScrollRegion		= null != column ? column.Header.ExclusiveColScrollRegionResolved : null;
			bool					currColumnEncountered;

			currColumnEncountered = false;

			// Special case an explicit navigation to the column above or below
			// the active column.
			//
			if ( NavigateType.Above == navType || NavigateType.Below == navType ||
				NavigateType.Topmost == navType || NavigateType.Bottommost == navType )
			{
				if ( null == column )
					throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_149"),SR.GetString("LE_ArgumentNullException_304") );

				// If it's a group column, then pass the call to the group.
				//
				if ( null != currColumnGroup )
					return currColumnGroup.Header.GetRelatedVisibleCol( column, navType, includeNonActivateable );
				else if ( this.UseRowLayoutResolved )
				{
					// When testing for the column above or below the active column we need to 
					// take into account the OriginY layout property.
					//
					// ------------------------------------------------------------------------
					headerCollection = this.LayoutOrderedVisibleColumnHeadersVertical;

					if ( null == headerCollection || headerCollection.Count <= 0 )
						return null;

					int indexOfColumn = headerCollection.IndexOf( column.Header );

					if ( indexOfColumn < 0 )
						return null;

					switch ( navType )
					{
						case NavigateType.Topmost:
						{
							while ( indexOfColumn > 0 &&
								headerCollection[ indexOfColumn ].Column.RowLayoutColumnInfo.OriginYResolved		< 
								column.RowLayoutColumnInfo.OriginYResolved )
								--indexOfColumn;

							return headerCollection[ indexOfColumn ].Column;
						}
						case NavigateType.Above:
							return indexOfColumn <= 0 ? null : 
								headerCollection[ indexOfColumn - 1 ].Column;

						case NavigateType.Below:
							return 1 + indexOfColumn >= headerCollection.Count ? null :
								headerCollection[ 1 + indexOfColumn ].Column;
						
						case NavigateType.Bottommost:
						{
							while ( indexOfColumn < headerCollection.Count &&
								headerCollection[ indexOfColumn ].Column.RowLayoutColumnInfo.OriginYResolved > 
								column.RowLayoutColumnInfo.OriginYResolved )
								++indexOfColumn;

							return headerCollection[ indexOfColumn ].Column;
						}
					}
					// ------------------------------------------------------------------------
				}

				return column.Header.GetRelatedVisibleCol( column, navType, includeNonActivateable );
			}

			for(int i = 0; i < headerCollection.Count; i++)
			{
				HeaderBase header = headerCollection[i];

				if(header.Hidden)
					continue;

				if(header.ExclusiveColScrollRegion == colScrollRegion)
				{
					if(navType == NavigateType.First)
					{
						newActiveColumn = header.GetFirstVisibleCol( includeNonActivateable );
	
						if(newActiveColumn != null)
							break;
					}
					else
					{
						if(navType == NavigateType.Next && currColumnEncountered)
						{
							newActiveColumn = header.GetFirstVisibleCol( includeNonActivateable );
	
							if(newActiveColumn != null)
								break;
						}
					}
					
					// Take into account the byTabKey param.
					//
					if ( ! byTabKey && groupColumn && currColumnGroup != null &&
						currColumnGroup == header.Group ||
						column == header.Column )
					{
						currColumnEncountered = true;

						if(navType == NavigateType.Next)
						{
							newActiveColumn = header.GetNextVisibleCol( column, includeNonActivateable );
	
							if(newActiveColumn != null)
								break;
						}
						else if(navType == NavigateType.Prev)
						{
							UltraGridColumn tmpColumn = header.GetPrevVisibleCol( column, includeNonActivateable );
								
							if ( null == tmpColumn )
								break;

							newActiveColumn = tmpColumn;

							break;
						}
					}
					
					if(navType == NavigateType.Last || navType == NavigateType.Prev)
					{
						UltraGridColumn	tmpColumn = header.GetLastVisibleCol( includeNonActivateable );

						if ( null != tmpColumn )
							newActiveColumn = tmpColumn;
					}
				}
			}

			return newActiveColumn;
		}


		/// <summary>
		/// Retrieves the last visible column in the band.
		/// </summary>
		/// <param name="csr">Column Scroll Region the columns belong to.</param>
		/// <param name="includeNonActivateable">Indicates whether columns that are not activateable should be considered.</param>
		/// <returns>The last visible column in the band.</returns>
		internal UltraGridColumn GetLastVisibleCol( ColScrollRegion csr, bool includeNonActivateable )
		{
			return this.GetLastVisibleCol( csr, includeNonActivateable, false );
		}

		/// <summary>
		/// Retrieves the last visible column in the band.
		/// </summary>
		/// <param name="csr">Column Scroll Region the columns belong to.</param>
		/// <param name="includeNonActivateable">Indicates whether columns that are not activateable should be considered.</param>
		/// <param name="useTabOrderedColumns">Indicates whether the tab order of the columns should be used.</param>
		/// <returns>The last visible column in the band.</returns>
		internal UltraGridColumn GetLastVisibleCol( ColScrollRegion csr, bool includeNonActivateable, bool useTabOrderedColumns )
		{
			HeadersCollection	headerCollection;

			if ( false == this.UseRowLayoutResolved )
				headerCollection = this.OrderedHeaders;
			else
			{
				headerCollection = this.LayoutOrderedVisibleColumnHeaders;
			}

			if ( useTabOrderedColumns ) 
                headerCollection = this.TabOrderedColumns;

			if ( null == headerCollection )
				return null;

			ColScrollRegion	targetRegion = null != csr && csr.HasExclusiveItems ? csr.ExclusiveColScrollRegion : null;

			UltraGridColumn lastColumn = null;

			for( int i = headerCollection.Count - 1; i >= 0; i-- )
			{
				HeaderBase header = headerCollection[ i ];

				if( header.Hidden )
					continue;
				
				if( csr == null || header.ExclusiveColScrollRegion == targetRegion )
				{
					if ( header.IsGroup )
						lastColumn = header.GetLastVisibleCol( includeNonActivateable );
					else
						lastColumn = includeNonActivateable || ( ! header.IsDisabled ) ? header.Column : null;

					if( lastColumn != null )
						break;
				}
			}

			return lastColumn;
		}
	
		// Returns the header of the last card label whose cell value is displayed in the card
		// of the specified row.
		// 
		internal HeaderBase GetLastDisplayableCardLabel( UltraGridRow row )
		{   
			HeaderBase lastHeader = null;            
			
			for ( int i = this.OrderedHeaders.Count - 1; i >= 0; i-- )
			{
				lastHeader = this.OrderedHeaders[ i ];
                
				if ( lastHeader != null && ! lastHeader.Hidden )
				{
					if ( lastHeader.IsGroup )
					{
						// Optimization. If the group doesn't have any columns, then
						// we don't have to do the following.
						//
						System.Collections.Generic.IEnumerable<UltraGridColumn> enumeration	= lastHeader.Group.ColumnsResolved;
						if ( null == enumeration )
							continue;
	
						UltraGridColumn column = null;

						foreach ( UltraGridColumn tmpCol in enumeration )
						{ 
							if ( ! tmpCol.Header.Hidden && tmpCol.ShouldCellValueBeDisplayedInCard( row ) )
								column = tmpCol;
						}

						if ( null != column )
							return column.Header;
					}
					else 
					{
						if ( lastHeader.Column.ShouldCellValueBeDisplayedInCard( row ) )
							return lastHeader;
					}
				}
			}

			return null;
		}

		internal bool IsBoundListReadOnly
		{
		    get
		    {
                if ( this.BindingList != null )
					return ! this.BindingList.AllowEdit;

				if ( null != this.List )
					return this.List.IsReadOnly;
				
                return false;
			}
		}
    
		internal int GetTotalColSyncPositions(ColScrollRegion exclusiveRegion)
		{
			HeadersCollection orderedHeaders = this.OrderedHeaders;

			int count = 0;

			if (orderedHeaders != null)
			{
				for (int i = 0; i < orderedHeaders.Count; i++)
				{
					HeaderBase header = orderedHeaders[i];

					if (header.Hidden)
						continue;

					count += header.GetTotalColSyncPositions(exclusiveRegion);
				}
			}

			return count;
		}
	}
	#endregion UltraGridBand
}
