/*
 * Works out how wide this column must be to show its header, its cells and its summaries, and
 * turns values into display text and back. The public CalculateAutoResizeWidth overloads and the
 * internal callers all reach the last PerformAutoResizeHelper overload. That overload reads option
 * flags, gets the header width from CalculateHeaderTextWidth and the cell width from
 * CalculateMaxCellTextWidth. The cell width comes either from the visible rows of each row scroll
 * region or from a TraverseRowsCallback walk, and both paths call CalculateCellTextWidth and
 * CalculateMaxSummaryTextWidth. The measuring methods borrow the layout's cached Graphics and must
 * release it, and they dispose any font they create from an appearance. GetCellText,
 * FormatDisplayText, ApplyDataFilter and ConvertDisplayTextToDataValue run values through the
 * editor's data filter in both directions.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Layout;
using System.Globalization;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridColumn Class

    public partial class UltraGridColumn : KeyedSubObjectBase, System.Runtime.Serialization.ISerializable, IValueListsCollectionProvider, ILayoutChildItem, IEditType, IGridBagConstraint, IFormulaProviderEx, IProvideRowLayoutColumnInfo
	{
		#region Methods

        #region CalculateAutoResizeWidth
        /// <summary>
        /// Returns the minimum width required to display this column depending on the specified AutoSizeType.
        /// </summary>
        /// <param name="autoSizeType"><see cref="PerformAutoSizeType"/> enumerated value indicating which rows to base the calculations from.</param>
        /// <param name="includeHeader">Boolean value indicating whether to also calculate the necessary width to display the column header text.</param>
        public int CalculateAutoResizeWidth( PerformAutoSizeType autoSizeType, bool includeHeader )
        {
			// With None no rows are measured. Asking for the header measures only the header
			// (nRows 0, cells off); otherwise the current Width comes back unchanged.
			if ( PerformAutoSizeType.None == autoSizeType )
				return includeHeader ? this.PerformAutoResizeHelper( null, 0, false, true, false ) : this.Width;

			// AllRowsInBand becomes nRows 0, which takes the traversal branch of
			// CalculateMaxCellTextWidth where a row limit of 0 means none. Every other type
			// becomes -1, which measures only rows visible in the row scroll regions. applyWidth
			// is false, so the column is not changed.
			return this.PerformAutoResizeHelper( null, PerformAutoSizeType.AllRowsInBand == autoSizeType ? 0 : -1,
												false, includeHeader, true );
        }

        /// <summary>
        /// Returns the minimum width required to display this column based on the specified maximum number of rows.
        /// </summary>
        /// <param name="nRows">Maximum number of rows to calculate the autosize width from</param>
        /// <param name="includeHeader">Boolean value indicating whether to also calculate the necessary width to display the column header text.</param>
        public int CalculateAutoResizeWidth(int nRows, bool includeHeader)
        {
            // Only a positive count is accepted here, because 0 would mean every row and a
            // negative value would mean only visible rows.
            if (nRows <= 0)
                throw new ArgumentOutOfRangeException("nRows", nRows, SR.GetString("LER_ArgumentException_3") );

            // A positive nRows takes the traversal branch, which stops after that many non-summary
            // rows have been measured.
            return this.PerformAutoResizeHelper(null, nRows, false, includeHeader, false);
        }

        /// <summary>
        /// Returns the minimum width required to display this column using the specified <see cref="PerformAutoSizeType"/> and <see cref="AutoResizeColumnWidthOptions"/> parameters.
        /// </summary>
        /// <param name="autoSizeType"><see cref="PerformAutoSizeType"/> enumerated value indicating which rows to base the calculations from.</param>
        /// <param name="autoResizeColumnWidthOptions"><see cref="AutoResizeColumnWidthOptions"/> enumerated value indicating what parts of a column are included in the calculations.</param>
        public int CalculateAutoResizeWidth( PerformAutoSizeType autoSizeType, AutoResizeColumnWidthOptions autoResizeColumnWidthOptions )
        {
			// A zero options value means none were given, so the band supplies its defaults for
			// the size type.
			if ( 0 == autoResizeColumnWidthOptions ) 
				autoResizeColumnWidthOptions = this.band.GetAutoResizeColumnWidthOptionsDefault( autoSizeType );
            
			// With None only the IncludeHeader flag matters; IncludeCells and IncludeSummaryRows
			// are not looked at.
			if ( PerformAutoSizeType.None == autoSizeType )
				return 0 != ( autoResizeColumnWidthOptions & AutoResizeColumnWidthOptions.IncludeHeader ) 
					? this.PerformAutoResizeHelper( null, 0, false, true, false ) : this.Width;

			// The last argument is a rows-collection limit, and 0 means the traversal may visit
			// any number of collections.
			return this.PerformAutoResizeHelper( null, PerformAutoSizeType.AllRowsInBand == autoSizeType ? 0 : -1,
												false, autoResizeColumnWidthOptions, 0 );
        }
        #endregion CalculateAutoResizeWidth

        #region PerformAutoResizeHelper
        /// <summary>
        /// Adjusts the width of the column based on the appropriate
        /// resizeType setting.
        /// </summary>
        /// <param name="rows">Collection of rows to get the data from</param>
        /// <param name="nRows">Number of rows to get the data from  or -1 if all rows</param>
        internal void PerformAutoResizeHelper(RowsCollection rows, int nRows)
        {
			// Passing 0 as the rows-collection limit leaves the number of collections unbounded.
			this.PerformAutoResizeHelper( rows, nRows, 0 );
        }

        internal void PerformAutoResizeHelper(RowsCollection rows, int nRows, int maxRowsCollections)
        {
			// The band picks the default options for this row count, and applyWidth is true, so
			// the column's Width is changed.
			AutoResizeColumnWidthOptions options = this.band.GetAutoResizeColumnWidthOptionsDefault( nRows );
			this.PerformAutoResizeHelper( rows, nRows, true, options, maxRowsCollections );
        }

		/// <summary>
		/// Converts the two booleans into option flags through the band, then defers to the
		/// flag-based overload without a collection limit.
		/// </summary>
		internal int PerformAutoResizeHelper(RowsCollection rows, int nRows, bool applyWidth, bool includeHeader, bool includeCells )
		{
			AutoResizeColumnWidthOptions options = this.band.GetAutoResizeColumnWidthOptionsDefault( 
				nRows, includeHeader, includeCells );

			return this.PerformAutoResizeHelper( rows, nRows, applyWidth, options, 0 );
		}

        /// <summary>
        /// Result is the larger of header and cell width, plus row borders outside row-layout mode.
        /// When applyWidth is true the result is also written to Width and, in row-layout mode, to
        /// the preferred sizes. A disposed column, a missing band, a missing or disposed layout, or
        /// a missing grid all give 0 with no change.
        /// </summary>
        internal int PerformAutoResizeHelper(RowsCollection rows, int nRows, bool applyWidth, AutoResizeColumnWidthOptions options, int maxRowsCollections )
        {
			// Bail out if the column, layout or grid is no longer available.
			// 
			if ( this.Disposed || null == this.band 
				|| null == this.Layout || this.Layout.Disposed 
				|| null == this.Layout.Grid )
				return 0;

			// The three flags are read separately, so any mix may be set; with none set, both
			// measured widths stay 0.
			bool includeHeader = 0 != ( options & AutoResizeColumnWidthOptions.IncludeHeader );
			bool includeCells = 0 != ( options & AutoResizeColumnWidthOptions.IncludeCells );
			bool includeSummaryRows = 0 != ( options & AutoResizeColumnWidthOptions.IncludeSummaryRows );

			// The measuring limit is at least 10000 pixels, and grows only when the active column
			// scroll region's clipped extent is wider.
			const int MAX_COLUMN_WIDTH = 10000;
            // Don't take into account the clipped width of the screen since it may change
            // if a vertical scrollbar shows up.
            int availableWidth = Math.Max(MAX_COLUMN_WIDTH, this.Layout.ActiveColScrollRegion.ClippedExtent);

            // Get the header width.
            //
			int headerTextWidth = 0;
			// A hidden header adds nothing, even when IncludeHeader is set.
			if ( includeHeader && !this.Header.HiddenResolved )
				headerTextWidth = this.CalculateHeaderTextWidth( availableWidth );
        
			// Get max cell text widths.
			//
            int maxCellWidth = includeCells || includeSummaryRows 
				? this.CalculateMaxCellTextWidth( availableWidth, rows, nRows, maxRowsCollections, options ) : 0;

            // If the style is EditButton, increase width by the the width of
            // the vertical scrollbar. However keep in mind that we don't know
            // if the vertical scrollbar is going to be visible in the
            // layout.
            //
            if ( ColumnStyle.EditButton == this.Style )
                maxCellWidth += SystemInformation.VerticalScrollBarWidth;

            // Whichever's bigger - header or cell
            int retWidth = Math.Max( headerTextWidth, maxCellWidth );

            // Row borders are added only outside row-layout mode. For example, with a border
            // thickness of 1, a column that is both first and last item gains 2, a middle column
            // gains 0, and any card-view column gains 2.
            if ( ! this.Band.UseRowLayoutResolved && null != this.Band.Layout )
            {
                int borderWidth = this.Band.Layout.GetBorderThickness( this.Band.BorderStyleRowResolved );

                // Column within a band always have a border, only need to add the border
                // thickness to the first and last coulmn.
                //
                bool needLeftBorder = this.FirstItem || this.Band.CardView;
                bool needRightBorder = this.LastItem || this.Band.CardView;

                retWidth += ( needLeftBorder ? borderWidth : 0 ) + ( needRightBorder ? borderWidth : 0 );
            }

            // Calculate-only callers stop here, so nothing about the column is changed.
            if ( !applyWidth )
				return retWidth;

			// The row-layout step below reads the Width property back rather than retWidth, so it
			// uses whatever the setter stored.
			this.Width = retWidth;

			// In row-layout mode only the parts that were measured get the new width; each
			// preferred size keeps its old height.
			if ( this.Band.UseRowLayoutResolved )
			{
				int width = this.Width;
				RowLayoutColumnInfo colInfo = this.RowLayoutColumnInfo;

				if ( includeCells )
					colInfo.PreferredCellSize = new Size( width, colInfo.PreferredCellSize.Height );
				if ( includeHeader )
					colInfo.PreferredLabelSize = new Size( width, colInfo.PreferredLabelSize.Height );			
			}
            // The same width is returned whether or not it was applied.
            return retWidth;
        }
        #endregion PersformAutoResizeHelper

        #region CalculateHeaderTextWidth
        /// <summary>
        /// Full header width, including buttons, indicators and the checkbox.
        /// </summary>
        internal int CalculateHeaderTextWidth(int maxColWidth)
        {
            return CalculateHeaderTextWidth( maxColWidth, false );
        }

        /// <summary>
        /// Returns either the full header width (text, borders, sort indicator, buttons, image,
        /// checkbox) or, with includeOnlyTextandImage, just the text width plus the image width.
        /// The cached Graphics and any font created here are released in the finally block, also on
        /// the early return.
        /// </summary>
        internal int CalculateHeaderTextWidth( int maxColWidth, bool includeOnlyTextandImage )
        {
            // Borrowed from the layout; the finally block hands it back through
            // ReleaseCachedGraphics.
            Graphics gr = this.Layout.GetCachedGraphics();
            AppearanceData appData = new AppearanceData();
            
			this.Header.ResolveAppearance( ref appData );
            UltraGridLayout layout = this.Layout; // optimization

			// The grid's font is only borrowed. A font built from the header appearance is owned
			// here and disposed in the finally block.
			Font lastFont = layout.Grid.Font;
            Font newFont = null;

			if ( appData.HasFontData )
			{
				newFont = appData.CreateFont( lastFont );
				if ( null != newFont )
					lastFont = newFont;
			}

            int headerWidth;
            int rt;

            try
            {
                int borderWidth   = this.Band.HeaderBorderThickness;
                              
                // Measured with the header's resolved text orientation, so a rotated caption gives
                // the extent that orientation needs.
                Size textSize   = layout.MeasureString( gr ,this.Header.Caption, lastFont, maxColWidth, (StringFormat)null, this.Header.TextOrientationResolved );   
                
                headerWidth = textSize.Width;  
        
                // rt keeps the bare text width for the text-and-image result; the borders, buttons
                // and indicators below go into headerWidth only.
                rt = headerWidth;   

                // One border on each side of the header.
                headerWidth += 2 * borderWidth;

                // Increase to accomodate the sort indicator.	
                //
                bool sortIndicatorShown = false;

            // SortedColumns reserves space only when this column's key is among the band's sorted
            // columns. Sortable reserves it whenever the column can be sorted. Any other setting
            // reserves none.
            switch( this.ReserveSortIndicatorSpaceWhenAutoSizingResolved )
                {
                    case ReserveSortIndicatorSpaceWhenAutoSizing.SortedColumns:
                        sortIndicatorShown = this.Band.HasSortedColumns && this.Band.SortedColumns.Exists( this.Key );
                        break;
                    case ReserveSortIndicatorSpaceWhenAutoSizing.Sortable:
                        sortIndicatorShown = this.IsSortable;
                        break;
                }

                // Reserves the sort indicator's width plus 2 pixels.
                if ( sortIndicatorShown )
                    headerWidth += SortIndicatorUIElement.SORTIND_WIDTH + 2;

				// Each button or indicator that the header shows adds its own fixed width: 9 for
				// swapping, the filter and row-summary button widths, and 11 for the fixed-header
				// indicator.
				if ( null != this.Header )
				{
					if ( this.Header.AllowSwapping )
						headerWidth += 9;

					// Also reserve room for the filter button UI element. 
					if ( null != this.Header && this.Header.HasFilterIcons )
						headerWidth += FilterDropDownButtonUIElement.FILTER_DROPDOWN_BUTTON_WIDTH;

					// Also reserve room for the row summary button UI element. 
					if ( this.Header.AllowRowSummaries  )
						headerWidth += RowSummariesButtonUIElement.ROW_SUMMARIES_BUTTON_WIDTH;
					
					// Reserve room for the fixed header indicator.
					if ( this.Band.UseFixedHeaders && FixedHeaderIndicator.None != this.Header.FixedHeaderIndicatorResolved )
						headerWidth += 11;

                    // The image comes from the resolved header appearance, which may index into
                    // the grid's ImageList.
                    Image image = appData.GetImage( this.Layout.Grid.ImageList );

                    if(image != null)
                    {
                        // If the image is taller than the header then scale its width
                        // down accordingly.
                        //
                        Size imgSize = image.Size;
                        int headerHeight = this.Header.Height;
                        // Example: with a header 22 high and a 32×32 image, 32 > 20, so the width
                        // becomes 32 × 20 / 32 = 20, and the step below makes it 21. Headers 2
                        // pixels high or less skip the scaling.
                        if ( headerHeight > 2 && imgSize.Height > headerHeight - 2 )
                            imgSize.Width = (int)( imgSize.Width * ( (double)( headerHeight - 2 ) / (double)( imgSize.Height ) ) );

                        imgSize.Width = imgSize.Width + 1;

                        headerWidth += imgSize.Width;

                        // The image counts toward both results, unlike the buttons above.
                        rt += imgSize.Width;
                    }
                }

                // When only the text and image are wanted, don't account for the checkbox.
                // 
                if ( includeOnlyTextandImage )
                    return rt;

                // If the header checkbox is displayed next to the caption then account
                // for it.
                //
                if ( this.ContainsVisibleHeaderCheckBoxOnLeftOrRight )
                {
                    // A checkbox beside the caption adds its glyph width plus 6 pixels; this is
                    // skipped when only text and image were asked for.
                    Size sz = UIElementDrawParams.GetGlyphSize( GlyphType.CheckBox, layout.UIElementInternal );
                    headerWidth += sz.Width + 6;
                }
            }
            finally
            {
				// Runs on every exit path, including the early text-and-image return.
				if ( null != newFont )
					newFont.Dispose( );

                layout.ReleaseCachedGraphics( gr );
            }

            return headerWidth;
        }
        #endregion CalculateHeaderTextWidth

		#region CalculateCellTextWidth
		/// <summary>
		/// Width one cell of this column needs in the given row. Group-by rows and rows of another
		/// band give 0. Without an editor the text is measured with the cell's resolved font, plus
		/// padding on both sides. With an editor the editor's preferred width is used instead.
		/// </summary>
		private int CalculateCellTextWidth( UltraGridRow row, Graphics gr, StringFormat stringFormat, int maxColWidth )
		{
			if ( row is UltraGridGroupByRow )
				return 0;

			if ( row.Band != this.Band )
				return 0;

            int rt = 0;

			EmbeddableEditorBase editor = this.GetEditor( row );
			
			if ( null == editor )
			{
                // Cell padding is added on both sides of the measured text.
                int borderWidth = this.band.CellPaddingResolved;
	            System.Drawing.Font lastFont = this.Layout.Grid.Font;
                System.Drawing.Font newFont = null;

                // The same text the cell shows, so formatting, data filters and null text are
                // included in the measurement.
                string cellTx = this.GetCellText( row );

				AppearanceData appData = new AppearanceData( );
				row.ResolveCellAppearance( this, ref appData );

				if ( appData.HasFontData )
				{
					// A font made from the cell appearance is owned here and disposed after
					// measuring; the grid font is not.
					newFont = appData.CreateFont( lastFont );
					if ( null != newFont )
						lastFont = newFont;
				}

                Size textSize = this.Layout.MeasureString( gr, cellTx, lastFont, maxColWidth, stringFormat );

                rt = 2* borderWidth + textSize.Width;

                // An image that is not centered is displayed beside the text.
                if ( null != appData.Image && appData.ImageHAlign != HAlign.Center )
                {
                    // The room for a side image is taken as the Height of the rectangle that
                    // GetCellRect fills in.
                    Rectangle boundsResolved = new Rectangle();
                    row.GetCellRect(this, ref boundsResolved,ref appData);
                    rt += boundsResolved.Height;
                }

                if ( newFont != null )
                    newFont.Dispose( );
            }
            else
            {
				// The editor is told how much height it has: the row's inside height minus any
				// auto-preview area.
				int totalHeight = row.HeightInsideRowBorders - row.AutoPreviewHeight;

				// Only the width of the editor's preferred size is used.
				rt = editor.GetSize( row.GetEditorOwnerInfo( this ), row, false, true, false, 0, totalHeight ).Width; 
            }

            return rt;
		}
		#endregion // CalculateCellTextWidth

		#region CalculateSummaryTextWidth
		/// <summary>
		/// Width of one summary value's text plus its border on both sides. Only font and text
		/// alignment are resolved from its appearance.
		/// </summary>
		internal int CalculateSummaryTextWidth( int maxColWidth, SummaryValue summaryValue )
		{
			Graphics gr = this.Layout.GetCachedGraphics();

			AppearanceData appData = new AppearanceData();
			
			// Only get font and text horiz alignment from the appearance
			AppearancePropFlags flags = AppearancePropFlags.FontData |
				AppearancePropFlags.TextHAlign | AppearancePropFlags.FontData | AppearancePropFlags.FontName;

			// The flags limit the resolution to font and horizontal alignment, which are all the
			// measurement needs.
			summaryValue.ResolveAppearance( ref appData, ref flags );
			
			Font lastFont = this.Layout.Grid.Font;
			Font newFont = null;

			if ( appData.HasFontData )
			{
				newFont = appData.CreateFont( lastFont );
				if ( null != newFont )
					lastFont = newFont;
			}

			int borderWidth = this.Layout.GetBorderThickness( summaryValue.BorderStyleResolved );

			int summaryTextWidth;

			Size textSize = this.Layout.MeasureString( gr ,summaryValue.SummaryText, lastFont, maxColWidth );
			summaryTextWidth = textSize.Width;
			summaryTextWidth += 2 * borderWidth;	
		
			if ( newFont != null )
				newFont.Dispose( );

			// The cached Graphics is released here, after the font is disposed.
			this.Layout.ReleaseCachedGraphics( gr );

			return summaryTextWidth;		
		}
		#endregion // CalculateSummaryTextWidth CalculateMaxSummaryTextWidth
			
		#region CalculateMaxSummaryTextWidth
		/// <summary>
		/// Widest summary text among this column's summaries in the row's parent collection. It
		/// asks for index 0, 1, 2 and so on across all listed display areas until no summary is
		/// returned; with no summaries it returns 0.
		/// </summary>
		internal int CalculateMaxSummaryTextWidth( int maxColWidth, UltraGridRow row )
		{
			int valueIndex = 0;
			int maxWidth = 0;

			SummaryValue summary = 
				row.ParentCollection.SummaryValues.GetSummaryValueFromPosition(SummaryPosition.UseSummaryPositionColumn, 
				this, valueIndex, SummaryDisplayAreas.Top | SummaryDisplayAreas.TopFixed | SummaryDisplayAreas.Bottom | SummaryDisplayAreas.BottomFixed
				| SummaryDisplayAreas.InGroupByRows | SummaryDisplayAreas.GroupByRowsFooter | SummaryDisplayAreas.RootRowsFootersOnly);

			// The loop ends on the first index that has no summary, so indexes must be contiguous
			// from 0.
			while ( summary != null )
			{
				int width = CalculateSummaryTextWidth( maxColWidth, summary );
				maxWidth = System.Math.Max( maxWidth, width );
				valueIndex++;

				summary = row.ParentCollection.SummaryValues.GetSummaryValueFromPosition(SummaryPosition.UseSummaryPositionColumn, 
					this, valueIndex, SummaryDisplayAreas.Top | SummaryDisplayAreas.TopFixed | SummaryDisplayAreas.Bottom | SummaryDisplayAreas.BottomFixed
					| SummaryDisplayAreas.InGroupByRows | SummaryDisplayAreas.GroupByRowsFooter | SummaryDisplayAreas.RootRowsFootersOnly);
			}
			
			return maxWidth;
		}
		#endregion // CalculateMaxSummaryTextWidth CalculateMaxSummaryTextWidth
			
		#region CalculateMaxCellTextWidth
		/// <summary>
		/// Widest cell or summary width for this column over the chosen rows, including cell
		/// spacing and borders, and never more than maxColWidth. Negative nRows measures rows
		/// visible in each row scroll region; otherwise a TraverseRowsCallback walks the rows. The
		/// graphics-caching scope opened first is closed in the finally block.
		/// </summary>
		internal int CalculateMaxCellTextWidth( int maxColWidth, RowsCollection rows, int nRows, int maxRowsCollections, AutoResizeColumnWidthOptions options)
		{
			DrawUtility.BeginGraphicsCaching();
			
            Graphics gr = null;
            
            int rt = 0;            
            try
            {
				gr = this.Layout.GetCachedGraphics();

                StringFormatFlags options_0 = 0;

                // Single-line cells are measured with NoWrap, so long text yields its full width
                // instead of wrapping to fit the limit.
                if (!this.IsCellMultiLine)
                    options_0 = StringFormatFlags.NoWrap;

                StringFormat	STRINGFORMAT = new StringFormat( options_0 );

                // Spacing applies on both sides, hence the factor 2.
                int cellSpacing = 2 * this.band.CellSpacingResolved;
            
                int borderWidth = this.Layout.GetBorderThickness( this.band.BorderStyleCellResolved );

                // Since any row can have artificial small width, we need to make room 
                // for horizontal scrollbar if we have to                                     
                int newMaxColWidth = maxColWidth - cellSpacing + 2 * borderWidth;
                                
                // Negative nRows: only rows currently in each row scroll region's visible list are
                // measured.
                if ( nRows < 0 )
                {
                    for( int j = 0 ; j < this.Layout.RowScrollRegions.Count ; j++)
                    {
                        RowScrollRegion rsr = this.Layout.RowScrollRegions[j];
                        
                        for (int i = 0; i < rsr.VisibleRows.Count; i++)
                        {
                            UltraGridRow r = rsr.VisibleRows[i].Row;
                            // A summary row is measured through its summaries only when
                            // IncludeSummaryRows is set; otherwise it is skipped. Ordinary rows
                            // are always measured.
                            if ( r.IsSummaryRow && 0 != ( options & AutoResizeColumnWidthOptions.IncludeSummaryRows ) )
								rt = Math.Max(rt, this.CalculateMaxSummaryTextWidth(newMaxColWidth, r));
                            else if ( ! r.IsSummaryRow )
								rt = Math.Max(rt, this.CalculateCellTextWidth(r, gr, STRINGFORMAT, newMaxColWidth));

                            // Once the limit is passed, the width is clamped and the rest of that
                            // scroll region is skipped; later regions are still visited.
                            if (rt > newMaxColWidth)
                            {
                                rt = newMaxColWidth;
                                break;
                            }
                        }
                    }
                    
                    // Example: widest cell 120, spacing 4, border 1 give 120 + 4 + 2 = 126, capped
                    // at maxColWidth.
                    rt = Math.Min( maxColWidth, rt + cellSpacing + 2 * borderWidth );
                }
                else
                {
                    // One object serves as both the row callback and the rows-collection callback,
                    // so the width and both counters are kept across the whole walk.
                    UltraGridColumn.TraverseRowsCallback callback = new UltraGridColumn.TraverseRowsCallback(
                        this, gr, STRINGFORMAT, nRows, newMaxColWidth, maxRowsCollections, options );

					// With no collection given, the walk starts from the layout's root rows.
					RowsCollection theRows = null != rows ? rows : this.Layout.Rows;

					theRows.InternalTraverseRowsHelper( this.Band, callback, callback, true, true );

					// The callback's width is already clamped to the per-cell limit; spacing and
					// borders are added and the result capped at maxColWidth.
					rt = Math.Min( maxColWidth, callback.width + cellSpacing + 2 * borderWidth );
                }
                    
                if (STRINGFORMAT != null)
                STRINGFORMAT.Dispose();
                STRINGFORMAT = null;
            }
            finally
            {
                // gr stays null if GetCachedGraphics threw, so release is skipped then;
                // EndGraphicsCaching always runs to match BeginGraphicsCaching.
                if (gr != null)
					this.Layout.ReleaseCachedGraphics(gr);
                
                gr = null;
                DrawUtility.EndGraphicsCaching();
            }

            return rt;
		}
		#endregion // CalculateMaxCellTextWidth CalculateMaxCellTextWidth
			
		#region ShouldCellValueBeDisplayedInCard
		/// <summary>
		/// Decides whether a card shows this column's cell. In compressed card style it follows the
		/// row's compressed state. Any style other than VariableHeight shows every cell. In
		/// VariableHeight, add rows show and other cells show only when they hold a non-empty
		/// value.
		/// </summary>
		internal bool ShouldCellValueBeDisplayedInCard( UltraGridRow row )
		{
			if ( null != row && row.IsCardStyleCompressed )
				return ! row.IsCardCompressed;

			if ( this.Band.CardSettings.StyleResolved != CardStyle.VariableHeight )
				return true;

			// If there is no row then return false when the card style is
			// VariableHeight.
			if ( null == row )
				return false;

			// Add rows and template add rows always show their cells, so empty fields stay
			// available for input.
			if (row.IsAddRow || row.IsAddRowFromTemplate || row.IsTemplateAddRow)
				return true;

			object val = row.GetCellValue( this );

			// Null and DBNull count as empty.
			if (val == null || val is System.DBNull)
				return false;

			// Strings count when non-blank after trimming; numbers and chars count when not zero.
			// For example, "  " and 0.0 are hidden.
			if ( val is String )
				return ((String)val).Trim().Length > 0;
			else if (val is int)
				return (int)val != 0;
			else if (val is uint)
				return (uint)val != 0;
			else if (val is short)
				return (short)val != 0;
			else if (val is ushort)
				return (ushort)val != 0;
			else if (val is long)
				return (long)val != 0;
			else if (val is ulong)
				return (ulong)val != 0;
			else if (val is decimal)
				return (decimal)val != 0;
			else if (val is float)
				return (float)val != 0;
			else if (val is double)
				return (double)val != 0;
			else if (val is byte)
				return (byte)val != 0;
			else if (val is sbyte)
				return (sbyte)val != 0;
			else if (val is char)
				return (char)val != 0;
			
			// Any other type counts when its trimmed ToString is non-empty. For example, a bool
			// false gives "False" and is shown. A throwing ToString counts as empty.
			bool retVal;
			try
			{
				retVal = val.ToString( ).Trim( ).Length > 0;
			}
			catch
			{
				retVal = false;
			}

			return retVal;
		}
		#endregion // ShouldCellValueBeDisplayedInCard
		
		#region ApplyDataFilter
		/// <summary>
		/// Without a resolved editor the value is returned unchanged with no error; otherwise the
		/// row serves as the owner context for the editor's conversion.
		/// </summary>
		internal object ApplyDataFilter( UltraGridRow row, object value,
			ConversionDirection direction, out string error )
		{
			error = null;

            EmbeddableEditorBase editor = row.GetEditorResolved( this );
            EmbeddableEditorOwnerBase owner = row.GetEditorOwnerInfo( this );
            object ownerContext = row; 

            if ( null == editor )
                return value;

            return ApplyDataFilter( editor, owner, ownerContext, value, direction, out error ); 
		}
        
        /// <summary>
        /// Runs one conversion step through the editor's data filter. When the editor reports no
        /// conversion, the result is null and error is filled: the editor's own message if it gave
        /// one, otherwise a localized message naming the value's type (or "null") and the column's
        /// DataType, and a literal text as a last resort.
        /// </summary>
        internal object ApplyDataFilter( 
            EmbeddableEditorBase editor,
            EmbeddableEditorOwnerBase owner,
            object ownerContext,
            object value,
			ConversionDirection direction, out string error )
        {
			error = null;

			bool converted;
			object newValue = editor.GetDataFilteredDestinationValue( value, direction, 
				out converted,
			 	owner, ownerContext, out error );
			if ( ! converted )
			{
				if ( null == error || 0 == error.Length )
					error = SR.GetString("DataErrorCellUpdateUnableToConvert", (null != value ? value.GetType( ).Name : "null"), this.DataType);

				if ( null == error )
					error = "Error converting.";

				newValue = null;
			}

			return newValue;
        }

		#endregion // ApplyDataFilter 

		#region ConvertDisplayTextToDataValue
		
		/// <summary>
		/// Turns typed text into a value of the column's data type in three steps. First
		/// DisplayToEditor, then EditorToOwner (only if the first gave no error), then
		/// ConvertValueToDataType. A null result from the filters with no error returns null with
		/// error null. Any error returns null.
		/// </summary>
		internal object ConvertDisplayTextToDataValue( UltraGridRow row, string displayText, out string error )
		{
			object newVal = null;
			error = null;

			newVal = this.ApplyDataFilter( row, displayText, ConversionDirection.DisplayToEditor, out error );
			if ( GridUtils.IsEmpty( error ) )
				newVal = this.ApplyDataFilter( row, newVal, ConversionDirection.EditorToOwner, out error );

			// Conversion to the data type runs only on a non-null value, so a null from the
			// filters is not reported as an error.
			if ( null != newVal && GridUtils.IsEmpty( error ) )
			{
				newVal = this.ConvertValueToDataType( newVal );

				if ( null == newVal )
					error = SR.GetString("DataErrorCellUpdateUnableToConvert", "String", this.DataType);
			}

			if ( !GridUtils.IsEmpty( error ) )
			{
				newVal = null;                        
			}
			else
			{
				// An empty error string is normalized to null.
				error = null;
			}

            return newVal;
		}
		#endregion // ConvertDisplayTextToDataValue
		
		#region GetCellText

		/// <summary>
		/// Gets the text to be displayed for the given cell value.
		/// </summary>
		/// <param name="row"> Row to get the cell text from</param>
		/// <param name="cellVal"> Value of the cell</param>
		/// <returns>Converted string based on FormatType and FormatInfo properties</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string GetCellText( UltraGridRow row, object cellVal )
		{
			// Editor path: the value is first converted OwnerToEditor. If the editor has a
			// DataFilter and its EditorToDisplay step both converted and attempted parsing, a
			// string result is returned as is, without password char or casing. Otherwise
			// DataValueToText gives the text, and a password char replaces casing when it applies.
			// With no editor text, FormatDisplayText is used for a non-null value, and
			// NullTextResolved covers every remaining null.
			GridEmbeddableEditorOwnerInfoBase editorOwnerInfo = row.GetEditorOwnerInfo( this );
			string strAddonVal = null;

			EmbeddableEditorBase editor = this.GetEditor( row );
			if ( editor != null )
			{
				object val = editor.GetDataFilteredDestinationValue( cellVal, ConversionDirection.OwnerToEditor, editorOwnerInfo, row );
				if ( editor.DataFilter != null )
				{
					bool converted;
					bool parsingAttempted;
					string error;
					object val2 = editor.GetDataFilteredDestinationValue( val, ConversionDirection.EditorToDisplay, out converted,
						editorOwnerInfo, row, out error, false, false, out parsingAttempted );
					if ( converted && parsingAttempted )
					{
						string val2Str = val2 as string;
						if ( null != val2Str )
							return val2Str;
					}
				}
				strAddonVal = editor.DataValueToText( val, editorOwnerInfo, row );

				// Casing is applied only when ApplyPasswordChar returns false, so masked text is
				// never recased.
				if ( !EditorWithText.ApplyPasswordChar( editorOwnerInfo, row, ref strAddonVal ) )
					EditorWithText.ApplyCharacterCasing( editorOwnerInfo, row, ref strAddonVal );
			}

			if ( strAddonVal == null )
				strAddonVal = null != cellVal ? this.FormatDisplayText( cellVal ) : null;


			return null == strAddonVal ? this.NullTextResolved : strAddonVal;
		}

		/// <summary>
		/// A null row gives an empty string. For data rows with an active formula, the formula's
		/// calc value is shown; otherwise the stored cell value goes through the overload above.
		/// </summary>
		internal string GetCellText( UltraGridRow row )
		{
			if ( null == row )
				return string.Empty;
			
			// Return the calc value of the cell in case of data rows.
			//
            if ( this.HasActiveFormula && row.IsDataRow )
			{
				UltraGridCell cell = row.Cells[this];
				bool hasCalcValue;
				object calcVal = RefUtils.GetFormulaCalcValue( cell.CalcReference, out hasCalcValue, this.FormatInfo );
				// Without a calc value, whatever the helper returned is formatted like an ordinary
				// cell value.
				if ( ! hasCalcValue )
					return this.GetCellText( row, calcVal );

				// A calc value is shown through its plain ToString, not through this column's
				// formatting; null and DBNull show NullTextResolved.
				if ( null != calcVal && DBNull.Value != calcVal )
					return calcVal.ToString( );
				else
					return NullTextResolved;
			}

			object val = row.GetCellValue( this );

			return this.GetCellText( row, val );
		}
		#endregion GetCellText

		#region IsDataFormattingStipulated

		/// <summary>
		/// True when a FormatInfo is set, or when a format string is set and non-empty.
		/// </summary>
		private bool IsDataFormattingStipulated
		{
			get
			{
				if ( null != this.formatInfo )
					return true;

				if ( null != this.format )
					return this.format.Length > 0;

				return false;
			}
		}

		#endregion // IsDataFormattingStipulated		
        
        #region FormatDisplayText
        //
        /// <summary> 
        /// Forms a string based on FormatInfo and FormatType
        /// </summary>
        /// <returns>Converted string based on FormatInfo and FormatType</returns>
		private string FormatDisplayText( object dataValue )
        {
            // Formats a non-null value by its exact runtime type, compared with ReferenceEquals,
            // so enums other than DayOfWeek and derived types fall to ToString. Any exception from
            // formatting, such as a bad format string, is swallowed, and val then falls back to
            // plain ToString.
            string val = null;

            try
            {
		        // Default formatting when neither format nor format info is set.
		        if ( ( null == this.format || this.format.Length < 1 ) &&
			         null == this.formatInfo &&
			         ! object.ReferenceEquals( dataValue.GetType( ), typeof( System.DateTime ) ) )
		        {
			        return dataValue.ToString();
		        }

                // Strings use only the format provider; the format string is ignored.
                if ( object.ReferenceEquals( dataValue.GetType( ), typeof( System.String ) ) )
                {
                    if ( null != this.formatInfo )
                        val = ((System.String)dataValue).ToString( this.formatInfo );
                    else
                        val = (dataValue as System.String);
                }
                else if ( object.ReferenceEquals( dataValue.GetType( ), typeof( System.Int32 ) ) )
                    val = ((System.Int32)dataValue).ToString( this.format, this.formatInfo );
                else if ( object.ReferenceEquals( dataValue.GetType( ), typeof( System.DateTime ) ) )
                {
                    // A DateTime with no format string uses the short date pattern of FormatInfo
                    // when it is a CultureInfo, otherwise of the current culture.
                    if ( null == this.format || this.format.Length < 1 )
                    {
                        System.Globalization.CultureInfo ci = this.FormatInfo as CultureInfo;
                        if ( null == ci )
                            ci = System.Globalization.CultureInfo.CurrentCulture;

                            val = ((System.DateTime)dataValue).ToString( ci.DateTimeFormat.ShortDatePattern, this.formatInfo );
                    }
                    else
                        val = ((System.DateTime)dataValue).ToString( this.format, this.formatInfo );
                }
                else if ( object.ReferenceEquals( dataValue.GetType( ), typeof( System.DayOfWeek ) ) )
                    val = ((System.DayOfWeek)dataValue).ToString( this.format );
                else if ( object.ReferenceEquals( dataValue.GetType( ), typeof( System.UInt32 ) ) )
                    val = ((System.UInt32)dataValue).ToString( this.format, this.formatInfo );
                else if ( object.ReferenceEquals( dataValue.GetType( ), typeof( System.Int64 ) ) )
                    val = ((System.Int64)dataValue).ToString( this.format, this.formatInfo );
                else if ( object.ReferenceEquals( dataValue.GetType( ), typeof( System.UInt64 ) ) )
                    val = ((System.UInt64)dataValue).ToString( this.format, this.formatInfo );
                else if ( object.ReferenceEquals( dataValue.GetType( ), typeof( System.Int16 ) ) )
                    val = ((System.Int16)dataValue).ToString( this.format, this.formatInfo );
                else if ( object.ReferenceEquals( dataValue.GetType( ), typeof( System.UInt16 ) ) )
                    val = ((System.UInt16)dataValue).ToString( this.format, this.formatInfo );
                else if ( object.ReferenceEquals( dataValue.GetType( ), typeof( System.Double ) ) )
                    val = ((System.Double)dataValue).ToString( this.format, this.formatInfo );
                else if ( object.ReferenceEquals( dataValue.GetType( ), typeof( System.Single ) ) )
                    val = ((System.Single)dataValue).ToString( this.format, this.formatInfo );
                else if ( object.ReferenceEquals( dataValue.GetType( ), typeof( System.Decimal ) ) )
                    val = ((System.Decimal)dataValue).ToString( this.format, this.formatInfo );
                else if ( object.ReferenceEquals( dataValue.GetType( ), typeof( System.Byte ) ) )
                    val = ((System.Byte)dataValue).ToString( this.format, this.formatInfo );
                else if ( object.ReferenceEquals( dataValue.GetType( ), typeof( System.SByte ) ) )
                    val = ((System.SByte)dataValue).ToString( this.format, this.formatInfo );
                else if ( object.ReferenceEquals( dataValue.GetType( ), typeof( System.Guid ) ) )
                    val = ((System.Guid)dataValue).ToString( this.format, this.formatInfo );
					// Color.ToString doesn't handle the formatting args.
				else if ( typeof( Color ) == dataValue.GetType( ) )
					val = ((System.Drawing.Color)dataValue).ToString();
				else if ( typeof( Boolean ) == dataValue.GetType( ) )
					val = ((Boolean)dataValue).ToString( this.formatInfo );
            }
            catch (Exception)
            {
            }
                
            // Fallback for unmatched types and for failed formatting.
            if ( val == null )
				val = dataValue.ToString();

            return val;		
            
        }
        #endregion FormatDisplayText

		#region GetDefaultHorizontalTextAlignment

		/// <summary>
		/// Columns with a value list are always left aligned. Otherwise the listed signed numeric,
		/// float, double and decimal types align right. Types not in the list, such as the unsigned
		/// integers and Byte, fall to Left.
		/// </summary>
		internal Infragistics.Win.HAlign GetDefaultHorizontalTextAlignment( UltraGridRow row )
		{
			IValueList valueList = this.GetValueList(row);
					
			if(valueList == null)
			{
				// Right align the numeric values
				//
				if ( typeof( Decimal ) == DataType				||
					 typeof( Double )  == DataType				||
					 typeof( System.Int16 )  == DataType		||
					 typeof( System.Int32 )  == DataType		||
					 typeof( System.Int64 )  == DataType		||
					 typeof( float )   == DataType				||
					 typeof( Single )  == DataType				||
					 typeof( System.SByte )  == DataType )
				{
					return Infragistics.Win.HAlign.Right;
				}
			}

			return Infragistics.Win.HAlign.Left;
		}

		#endregion GetDefaultHorizontalTextAlignment	
		
		#region ShouldBtnElementSpaceBeReserved
		/// <summary>
		/// Space is reserved only for EditButton-style cells. Then it is reserved when the button
		/// element will be created, or when text aligned center or right could overlap the button,
		/// or when the cell is multiline.
		/// </summary>
		internal bool ShouldBtnElementSpaceBeReserved( UltraGridRow row, ref AppearanceData appResolved,
			RowScrollRegion rowScrollRegion, ColScrollRegion colScrollRegion )
		{
			if ( ! this.IsColumnStyleEditButton( row ) )
				return false;

			// If the button would be created than no need to reserve space.
			//
			if ( this.ShouldBtnElementBeCreated( row, rowScrollRegion, colScrollRegion ) )
				return true;
		
			// Reserve space for multi line editor, eds that would be displayed vertically or
			// with the horizontal alignment that would mean text editor could be overlapping 
			// with the btn element.
			//
			HAlign textHAlign = appResolved.TextHAlign;
			// A Default alignment is resolved the same way cells are drawn, so numeric columns
			// count as right aligned here.
			if ( textHAlign == HAlign.Default )
				textHAlign = this.GetDefaultHorizontalTextAlignment( row );

			switch( textHAlign )
			{
				case HAlign.Center:
				case HAlign.Right:
					return true;
			}

			return this.IsCellMultiLine;
		}
		#endregion // ShouldBtnElementSpaceBeReserved	

		#region IsCursorOverCell

		/// <summary>
		/// Uses the active row and column scroll regions.
		/// </summary>
		internal bool IsCursorOverCell( UltraGridRow row )
		{
			return this.IsCursorOverCell( row, null, null );
		}

		/// <summary>
		/// True only when the element under the mouse belongs to a cell of this column and this
		/// row, its clip rectangle holds the cursor, and it sits in the intersection of the given
		/// regions. The region check matters because one cell can appear in several scroll-region
		/// intersections.
		/// </summary>
		internal bool IsCursorOverCell( UltraGridRow row, RowScrollRegion rowScrollRegion, ColScrollRegion colScrollRegion )
		{
			Point cursorPt = Cursor.Position;
			// Cursor.Position is in screen coordinates and is mapped into the editor container
			// control's client space before hit testing.
			cursorPt = this.Layout.Grid.EditorContainerControl.PointToClient( cursorPt );

			// Take into account the row and column scroll regions.
			//
			if ( null == rowScrollRegion )
				rowScrollRegion = this.Layout.ActiveRowScrollRegion;
			if ( null == colScrollRegion )
				colScrollRegion = this.Layout.ActiveColScrollRegion;

			// With no main grid element there is nothing to hit test, so the answer is false.
			UIElement mainGridElement = this.Layout.GetUIElement( false, false );
			if ( null != mainGridElement )
			{
				UIElement element = mainGridElement.ElementFromPoint( cursorPt );

				// The hit element may be a child, such as text or a button, so the code climbs to
				// the cell element that owns it.
				if ( null != element && ! ( element is CellUIElementBase ) )
					element = element.GetAncestor( typeof( CellUIElementBase ) );

				CellUIElementBase cellElem = element as CellUIElementBase;

				if ( null != cellElem && this == cellElem.Column && row == cellElem.Row &&
					cellElem.ClipRect.Contains( cursorPt ) )
				{
					RowColRegionIntersectionUIElement intersection = (RowColRegionIntersectionUIElement)
						cellElem.GetAncestor( typeof( RowColRegionIntersectionUIElement ) );
					if ( null != intersection && colScrollRegion == intersection.ColScrollRegion
						&& rowScrollRegion == intersection.RowScrollRegion )
						return true;
				}
			}

			return false;
		}

		#endregion // IsCursorOverCell

		#endregion Methods

		#region TraverseRowsCallback class

		/// <summary>
		/// Walks the rows of the band for CalculateMaxCellTextWidth and keeps the widest cell text
		/// (and, when asked for, summary text) of the column, up to the given numbers of rows and
		/// rows collections (0 for no limit).
		/// </summary>
		internal class TraverseRowsCallback : IRowCallback, IRowsCollectionCallback
		{
			/// <summary>
			/// Fields set once by the constructor and read through the walk; the limits use 0 or
			/// less for none.
			/// </summary>
			private UltraGridColumn column;
			private Graphics gr;
			private StringFormat stringFormat;
			private int maxRows;
			private int maxColWidth;
			private int maxRowsCollections;
			private AutoResizeColumnWidthOptions options;
			/// <summary>
			/// Counts measured non-summary rows for the maxRows check.
			/// </summary>
			private int rowCount;
			/// <summary>
			/// Counts visited rows collections for the maxRowsCollections check.
			/// </summary>
			private int rowsCollectionCount;

			/// <summary>
			/// The running maximum, read by CalculateMaxCellTextWidth after the walk.
			/// </summary>
			internal int width;

			internal TraverseRowsCallback( UltraGridColumn column, Graphics gr, StringFormat stringFormat,
				int maxRows, int maxColWidth, int maxRowsCollections, AutoResizeColumnWidthOptions options )
			{
				this.column = column;
				this.gr = gr;
				this.stringFormat = stringFormat;
				this.maxRows = maxRows;
				this.maxColWidth = maxColWidth;
				this.maxRowsCollections = maxRowsCollections;
				this.options = options;
			}

			// Keeps the larger width; returns false once the column can not get any wider.
			private bool TakeWidth( int newWidth )
			{
				// Example: with limit 9998 and a measured 12000, width becomes 9998 and false is
				// returned, which ProcessRow hands back to the traversal.
				this.width = Math.Max( this.width, newWidth );
				if ( this.width < this.maxColWidth )
					return true;

				this.width = this.maxColWidth;
				return false;
			}

			bool IRowCallback.ProcessRow( UltraGridRow row )
			{
				// Summaries are measured once per rows collection.
				//
				if ( row.IsSummaryRow )
					return true;

				// A row only ends the walk through TakeWidth when the column has reached the
				// limit.
				if ( ! this.TakeWidth( this.column.CalculateCellTextWidth( row, this.gr, this.stringFormat, this.maxColWidth ) ) )
					return false;

				this.rowCount++;
				// Example: with maxRows 5, the fifth measured row sets rowCount to 5 and the
				// method returns false; maxRows 0 never stops on count.
				return this.maxRows <= 0 || this.rowCount < this.maxRows;
			}

			bool IRowsCollectionCallback.ProcessRowsCollection( RowsCollection rows )
			{
				// Collections past the limit are refused before they are counted.
				if ( this.maxRowsCollections > 0 && this.rowsCollectionCount >= this.maxRowsCollections )
					return false;

				this.rowsCollectionCount++;

				// The first row only serves to reach the collection, because
				// CalculateMaxSummaryTextWidth reads its parent collection's summaries; an empty
				// collection has no row to use and is skipped.
				if ( 0 != ( this.options & AutoResizeColumnWidthOptions.IncludeSummaryRows ) && rows.Count > 0 )
					return this.TakeWidth( this.column.CalculateMaxSummaryTextWidth( this.maxColWidth, rows[0] ) );

				return true;
			}
		}

		#endregion // TraverseRowsCallback class
	}

	#endregion // UltraGridColumn Class
}
