using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Shared.Serialization;


namespace Infragistics.Win.UltraWinGrid
{
	internal abstract class ViewStyleBase
	{
		internal VisibleRow         lastVisibleRowHadHeaders;
        private	UltraGridLayout		layout;
        private bool isInRecreateRowList = false;

        internal abstract bool RecreateHeaderList( ColScrollRegion csr );                            

		internal ViewStyleBase( UltraGridLayout layout )
		{
			this.layout = layout;
		}            


		internal UltraGridLayout Layout
		{
			get { return this.layout; }
		}
          


		internal virtual void FitColumnsToWidth()
		{
			bool autoFit = this.layout.AutoFitAllColumns || this.layout.AutoFitExtendLastColumn;

			if ( !autoFit )
				return;
           
			if ( this.layout.Grid == null )
				return;

			if ( !this.layout.Grid.Created )
			{
				 // If we're dealing with a DropDownGrid, it is possible that the Created property is 
				 // false, yet the DSRControl is created (meaning we do need to recalculate) - this
				 // is actually needed because once the DSRControl for the DDG is created, we will
				 // not call FitColumnsToWidth again and thus the last column will not be extended
				 //
				if ( this.layout.Grid.ControlForGridDisplay == null || !this.layout.Grid.ControlForGridDisplay.Created )
				    return;
			}

			Rectangle rect = this.layout.Grid.GridClientAreaRectangle;

			if (this.Layout.IsPrintLayout && this.layout.Grid is UltraGrid)
			{
				PrintManager pm = ((UltraGrid)this.layout.Grid).PrintManager;
				if (pm != null)
				{
					int fitWidthToPages = pm.LogicalPageLayoutInfoHolder.FitWidthToPages;

					if (fitWidthToPages > 0)
					{
						double extentNeeded = this.Layout.BandsOverallExtent;
						Size pageMargin = pm.PhysicalPageMarginBoundsSize;
						double extentAvailable = pageMargin.Width * fitWidthToPages;
						if (extentNeeded <= extentAvailable)
						{
							rect.Width = (int)extentAvailable;
						}

					    if (this.layout.AutoFitExtendLastColumn)
						{
							rect.Width = (int)extentAvailable;
						}
					}
				}
			}

			bool haveVerticalScrollbar = false;

			if ( !this.Layout.IsPrintLayout )
			{
				// Iterate all row scroll regions to find out if the 
				// vertical scrollbar will appear in any one.
				for ( int i = 0; i < this.layout.RowScrollRegions.Count; i++ )
				{
					RowScrollRegion rsr = this.layout.RowScrollRegions[i];

					if ( rsr != null && rsr.WillScrollbarBeShown( ScrollbarVisibility.Check ) )
						haveVerticalScrollbar = true;
				}

				if ( this.Layout.IsDisplayLayout )
				{                   
					UIElement dataArea = this.Layout.DataAreaElement;

					if ( dataArea != null )
						((DataAreaUIElement)dataArea).HasDataAreaVerticalScrollbar = haveVerticalScrollbar;
				}
			}
			

			if ( this.Layout.Grid is UltraDropDownBase )
			{
				UltraDropDownBase dd = (UltraDropDownBase)this.Layout.Grid;

				int width  = dd.DropDownWidth;

				if ( !dd.PreferredDropDownSize.IsEmpty )
					width  = dd.PreferredDropDownSize.Width;

				if ( width > 0 )
					rect.Width = width;
			}
               

			if ( !rect.IsEmpty )
			{
				int rightMost = rect.Right;

				if ( !haveVerticalScrollbar )
					rightMost -= 0;
				else
					rightMost -= SystemInformation.VerticalScrollBarWidth;
                   

				rightMost -= this.Layout.GetBorderThickness( this.Layout.BorderStyleResolved ) * 2;                

				if ( rightMost > 0 )
				{
					for ( int i = 0; i < this.Layout.SortedBands.Count; i++ )
					{
						UltraGridBand band = this.Layout.SortedBands[i];
    
						if ( !band.HiddenResolved && !band.CardView)
							band.FitColumnsToWidth( rightMost );
					}
				}
			}
		}

        internal bool HasFixedHeaders
        {
            get
            {
                return this.BandHasFixedHeaders( null );
            }
        }

		internal virtual bool BandHasFixedHeaders( UltraGridBand band )
		{
			if ( this.layout.SortedBands.Count < 1
				|| this.layout.SortedBands[0].CardView )
				return false;

			return true;
		}

		internal virtual bool IsMultiBandDisplay
		{
			get { return false; }
		}

		internal virtual bool IsOutlookGroupBy
		{
			get { return false; }
		}

		internal virtual bool HasMultiRowTiers
		{
			get { return false; }
		}


		internal virtual void GetFixedHeaderBands( 
			VisibleRowsCollection visibleRows, 
			UltraGridBand[] headerBands, 
			ref int headerBandCount )
		{
			headerBandCount = 0;

			if ( this.HasFixedHeaders
				&& this.layout.SortedBands.Count > 0 )
			{
				headerBandCount = 1;
				headerBands[0] = this.layout.SortedBands[0];
			}
		}


		internal virtual int GetFixedHeaderHeight()
		{
			return this.GetFixedHeaderHeight(true);
		}

		internal virtual int GetFixedHeaderHeight(bool includeOverlappedBorders)
		{
			int fixedHeaderHeight = 0;

			if ( this.HasFixedHeaders )
			{
				BandsCollection bands = this.layout.SortedBands;

				if ( bands != null )
				{
					for ( int i = 0; i < bands.Count; i++ )
					{
						UltraGridBand band = bands[i];

						if ( !band.Hidden && 
							this.BandHasFixedHeaders( band ) )
						{
							int hh = band.GetTotalHeaderHeight( includeOverlappedBorders );

							if ( this.HasMultiRowTiers )
								fixedHeaderHeight = Math.Max( fixedHeaderHeight, hh );
							else
								fixedHeaderHeight += hh;
						}

						if ( !this.IsMultiBandDisplay )
							break;
					}
				}
			}

			return( fixedHeaderHeight );
		}

		internal UltraGridRow GetLastDescendantRow( UltraGridRow parentRow )
		{
			UltraGridRow dRow = null;

			if ( parentRow != null 
				&& parentRow.IsExpanded )
			{
				for ( int i = 0; i < this.Layout.SortedBands.Count; i++ )
				{
					UltraGridBand dBand = this.Layout.SortedBands[i];

					if ( dBand.Hidden )
						continue;

					bool isGroupBy = parentRow is UltraGridGroupByRow;

					if ( ( isGroupBy && parentRow.Band == dBand )
						||
						( !isGroupBy && parentRow.Band == dBand.ParentBand ) )
					{
						UltraGridRow lastChildRow = null;
						lastChildRow = parentRow.GetChild( ChildRow.Last, dBand, IncludeRowTypes.SpecialRows );

						if ( lastChildRow != null )
						{
							UltraGridRow lastVisibleRow = null;
							lastVisibleRow = lastChildRow.GetPrevVisibleRelative( false, false, true );

							if ( lastVisibleRow != null )
							{
								dRow = this.GetLastDescendantRow(lastVisibleRow);

								if ( dRow == null )
									dRow = lastVisibleRow;
							}
						}
					}
				}
			}

			return dRow;
		}

		internal static void OnAfterRowListCreated_ProcessBand(UltraGridBand band)
		{
			Infragistics.Win.CalcEngine.IUltraCalcManager calcManager = band.Layout != null ? band.Layout.CalcManager : null;

			if (calcManager == null || band.Layout.CalcManagerNotificationsSuspended)
				return;

			foreach (UltraGridColumn col in band.Columns)
			{
				if (col != null && col.CalcReference != null && col.CalcReference.RecalcDeferred && col.CalcReference.HasFormula && !col.CalcReference.HasFormulaSyntaxError)
					calcManager.RowsCollectionVisibilityChanged(col.CalcReference);
			}

			foreach (SummarySettings summary in band.Summaries)
			{
				if (summary != null && summary.CalcReference != null && summary.CalcReference.RecalcDeferred && summary.CalcReference.HasFormula && !summary.CalcReference.HasFormulaSyntaxError)
					calcManager.RowsCollectionVisibilityChanged(summary.CalcReference);
			}
		}

		/// <summary>
		/// Called after the VisibleRowsCollection is created within a RowScrollRegion.
		/// </summary>
		internal static void OnAfterRowListCreated(RowScrollRegion rsr)
		{
			var visibleRows = rsr?.VisibleRows;
			if (visibleRows == null)
				return;
			if (rsr.Layout == null)
				return;
			if (rsr.inGetMaxScrollPosition)
				return;
			if (rsr.Layout.CalcManagerNotificationsSuspended)
				return;

			var calcManager = rsr.Layout.CalcManager;
			if (calcManager == null)
				return;

			foreach (UltraGridBand band in rsr.Layout.SortedBands)
			{
				if (band.InternalSortedColumns != null && band.InternalSortedColumns.inProcessingNewSortedColumns)
					return;
			}
			var processedBands = new bool[rsr.Layout.SortedBands.Count];

			foreach (VisibleRow visibleRow in visibleRows)
			{
				var visibleRowRow = visibleRow.Row;
				var bandObj = visibleRowRow?.Band;
				var index = bandObj?.Index ?? -1;
				if (index >= 0 && index < processedBands.Length && !processedBands[index] && bandObj?.Columns != null)
				{
					OnAfterRowListCreated_ProcessBand(bandObj);
					processedBands[index] = true;
				}
			}
		}

		internal virtual void RecreateRowList( RowScrollRegion rsr )
		{
            bool wasInRecreateRowList = this.isInRecreateRowList;

            try
            {
                this.isInRecreateRowList = true;

                if (null != this.layout)
                    this.layout.BeginCaching();

                rsr.VisibleRows.InternalClear();

                // Get the first visible row based upon the FirstRowIndex property
                UltraGridRow    firstVisibleRow = rsr.FirstRow;

                // Walk up the parent chain of the firstVisibleRow
                //
                while ( firstVisibleRow != null )
                {
                    UltraGridRow    parentRow = firstVisibleRow.ParentRow;
                
                    if ( parentRow == null )
                        break;

					bool isVisibleRowHidden = firstVisibleRow.HiddenResolved;

					if ( isVisibleRowHidden && this.ShouldApplySpecialRowFiltersCode( ) )
					{
						bool recreateRowList;

						// Pass in the row scroll region so we don't have to keep
						// deriving it from the layout object and accessing the
						// active scroll region all the time
						//
						if ( !this.VerifyShouldRemoveHiddenRow( 
							rsr,
							firstVisibleRow, 
							out  recreateRowList ) )

						{
							isVisibleRowHidden = false;
						}
					}

					// Exit the loop when in a multi band display the row is not hidden 
					// and has all parents expanded, or when the parent is a group by row.
					//
					if ( ( this.IsMultiBandDisplay
							&& !isVisibleRowHidden 
							&& firstVisibleRow.AllAncestorsExpanded 
							&& ( !this.HasMultiRowTiers || null == parentRow || firstVisibleRow.HasPrevSibling( false, true, IncludeRowTypes.SpecialRows ) || firstVisibleRow.HasSiblingInPrevSiblingBand( true ) ) )
						|| parentRow is UltraGridGroupByRow )
						break;

					firstVisibleRow = parentRow;
				}

                if ( firstVisibleRow != null )
                {
                    if ( !firstVisibleRow.HiddenResolved )
						rsr.SetFirstRow(firstVisibleRow);

					// fill up the RowScrollRegion

                    VisibleRowFetchRowContext context = new VisibleRowFetchRowContext(rsr);
                    context.beginAtRow = firstVisibleRow;

                    // Use the CreateRowsList_FixedRowsFeature method if any of the rows are using
                    // FixedRows feature. 
                    //
					if ( this.Using_CreateRowsList_FixedRowsFeature )
						this.CreateRowsList_FixedRowsFeature( ref context, null, null );
					else
						this.AddSiblingRows( ref context, null, null );
                }

                ViewStyleBase.OnAfterRowListCreated(rsr);
            }
            finally 
            {
                this.isInRecreateRowList = wasInRecreateRowList;

                if ( null != this.layout )
                    this.layout.EndCaching();
            }
		}

		internal virtual void VerifyRowList( RowScrollRegion rsr )
		{
			if ( this.SupportsFixedRows )
			{
				this.RecreateRowList( rsr );
				return;
			}

			VisibleRowFetchRowContext forwardContext = new VisibleRowFetchRowContext(rsr);
			
			if ( !this.VerifyExistingRows( ref forwardContext ) )
				return;

			this.AdjustListToFillRegion( ref forwardContext );
				
		}

        

		internal int CalcGroupByConnectorsExtent( UltraGridBand band)
		{
			int extent = this.CalculateGroupByIndent(band);

			if (extent > 0)
			{
				extent += band.PreRowAreaExtent;
				if ( null != band.ParentBand )
					extent -= band.ParentBand.PreRowAreaExtent;
			}
		
			return extent;
		}

		internal int CalculateGroupByIndent( UltraGridBand band )
		{
			int indent = 0;
			if ( band.HasGroupBySortColumns )
			{
				// We have to base the indent upon whether we have PreRowAreaExtent
				// or the Expansion indicator.
				// 
				indent = ( 1 + band.SortedColumns.LastGroupByColIndex ) * band.IndentationGroupByRowResolved;
				if ( band.PreRowAreaExtent > 0 )
				{
					bool has_exp_ind = true;
					switch ( band.ExpansionIndicatorResolved )
					{
						case ShowExpansionIndicator.Default:
							// If we are showing the multi-band display then show the
							// expansion indicator too
							has_exp_ind = this.IsMultiBandDisplay;
							break;
						case ShowExpansionIndicator.Always:
							has_exp_ind = true;
							break;
						case ShowExpansionIndicator.Never:
							has_exp_ind = false;
							break;	
					}

					// If we have expansion indicator then subtract 5 (indentation for 
					// the expansion indicator region).
					//
					if ( has_exp_ind )
						indent -= 5;
				}

				// add the pre row area extent of the parent band (if any) since
				// normally they'd be rendered underneath our pre row area
				//
				if ( null != band.ParentBand )
					indent += band.ParentBand.PreRowAreaExtent;
			}

			return indent;
		}
		

		/// <summary>
		/// Adds band headers to the csr.
		/// </summary>
		/// <param name="csr">Col scroll region in which to add headers.</param>
		/// <param name="band">The band whose headers to be added.</param>
		/// <returns></returns>
		protected bool AddBandHeaders(ColScrollRegion csr, UltraGridBand band)
		{
			if ( band.HiddenResolved )
				return false;

			bool addHeader = false;

			int csrOffset = csr.Position;

			// Make sure the starting point of the headers within 
			// the clip rect. This point will be adjusted as we
			// iterate the headers in the logic below
			//
			int origin;

			int loopEnd = csr.Extent;

			#region If we are the last visible col scroll region, take scrollbar width into account
			bool    adjustForVerticalScrollbar = false;
	
			if ( csr.IsLastVisibleRegion )
			{
				RowScrollRegionsCollection rsrs	= this.Layout != null ? this.Layout.RowScrollRegions : null; 

				if ( rsrs != null )
					adjustForVerticalScrollbar  =  rsrs.Count > 0;				

				// Check the row scroll regions for as long as each one
				// shows its vertical scrollbar.
				//
				for ( int j = 0; adjustForVerticalScrollbar && j < rsrs.Count; j++ )
					adjustForVerticalScrollbar = rsrs[j].WillScrollbarBeShown( );


				if ( adjustForVerticalScrollbar )
					loopEnd -= SystemInformation.VerticalScrollBarWidth;
			}
			#endregion
            
			if ( band.HiddenResolved )
				return false;

            bool useFixedHeaders = band.UseFixedHeadersResolved( csr );

            if ( !useFixedHeaders && !band.UseRowLayoutResolved )
            {
				if ( csr.IsExclusive )
					origin = csr.GetBandOrigin( band );
				else
					origin = band.GetOrigin( BandOrigin.RowSelector );

				foreach ( HeaderBase header in band.OrderedHeaders)
				{
					if ( header.Hidden )
						continue;

					if ( csr.IsExclusive )
					{
						// check the exclusive flags to see if the column
						// belongs to this csr
						//
						if ( header.ExclusiveColScrollRegion != csr.ExclusiveColScrollRegion)
							continue;
					}
					else 
					{
						if ( null != header.ExclusiveColScrollRegion )
							continue;
					}

					// if the origin is beyond the end of the clip
					// rect there is no point in processing futher
					//
					if ( origin > csrOffset + loopEnd )
						break;

					int headerExtent = GetHeaderExtent_AutoFitExtendLastColumn_NonRowLayout( header ); 

					if ( origin + headerExtent >= csrOffset )
					{
						csr.VisibleHeaders.AddVisibleHeaderFromCache(header, origin);
						addHeader = true;
					}									
					origin += headerExtent;
					
				}

				return addHeader;
			}

			// if any tiers have fixed headers
			// we need to go through this logic

			bool hasMultiRowTiers = this.HasMultiRowTiers;

			if ( hasMultiRowTiers && useFixedHeaders)
			{
				int bandPos = csrOffset;
				int bandExtent;

				UltraGridBand.GetBandOriginExtent_HorizontalViewStyle(
					band,
					csr,
					ref bandPos,
					out origin,
					out bandExtent );
			}
			else
				origin = band.GetOrigin( BandOrigin.RowSelector );

			int fixedHeaderOrigin = origin;

            if ( band.UseRowLayoutResolved )
            {
                HeadersCollection vertHeaders = band.LayoutOrderedVisibleColumnHeadersVertical;

                if ( vertHeaders != null )
                {
                    int originDelta = band.GetFixedHeaders_OriginDelta(csr);

                    int vertOrigin = origin + originDelta - csrOffset;
					
					foreach ( HeaderBase header in vertHeaders)
					{
                        int start = vertOrigin + header.Origin;

                        if ( useFixedHeaders )
                        {
                            if ( !band.IsHeaderFixed( csr, header ) )
                                start -= csrOffset;
                        }

                        int end = start + header.Extent;
							
						if (  end > 0 && end > vertOrigin && start < loopEnd ||
								band.Layout.AutoFitAllColumns )
						{
							csr.VisibleHeaders.AddVisibleHeaderFromCache(header, start);
							addHeader = true;
						}
					}
                }

                return addHeader;
            }
            

            foreach ( HeaderBase header in band.OrderedHeaders)
			{
				if ( header.Hidden )
					continue;
				

				bool fixHeader = band.IsHeaderFixed( csr, header );
			
				if ( fixHeader )
				{
					// checking for FixOnRightResolved;

					if ( header.FixOnRightResolved )
					{
						int headerExtent = GetHeaderExtent_AutoFitExtendLastColumn_NonRowLayout( header ); 

						csr.VisibleHeaders.AddVisibleHeaderFromCache(header, origin);
						addHeader = true;
						origin += headerExtent;

					}
					else
					{
						if ( origin - csrOffset + band.GetFixedHeaders_OriginDelta( csr ) > loopEnd )
							break;

						csr.VisibleHeaders.AddVisibleHeaderFromCache(header, origin);
						addHeader = true;

						int headerExtent = GetHeaderExtent_AutoFitExtendLastColumn_NonRowLayout( header ); 

						origin += headerExtent;
						fixedHeaderOrigin = origin;
					}
				}
				else 
				{
					int headerExtent = GetHeaderExtent_AutoFitExtendLastColumn_NonRowLayout( header ); 

					if ( origin - csrOffset + headerExtent > fixedHeaderOrigin - csrOffset + band.GetFixedHeaders_OriginDelta( csr )  )
					{
						csr.VisibleHeaders.AddVisibleHeaderFromCache( header, origin );
						addHeader = true;
					}

					origin += headerExtent;
				}								
			}

			return addHeader;
		}

		private static int GetHeaderExtent_AutoFitExtendLastColumn_NonRowLayout( HeaderBase header )
		{
			// If the header represents last column (the last column before we extended it
			// due to the auto fit option), just add the adjustment to the header's extent.
			// 
			int width_delta = 0;
			ColumnHeader col_header = header as ColumnHeader;
			if ( null != col_header )
				width_delta = col_header.Column.AutoFitExtendLastColumn_WidthDelta;

			return header.Extent + width_delta;
		}

		internal virtual void AdjustBandOrigin( UltraGridBand band,
			UltraGridBand priorBand, ref int origin )
		{
			origin = 0;
		}

		internal virtual void AdjustDescendantBandOrigins( UltraGridBand band, int adjustment )
		{
			
		}

		internal virtual void AdjustExclusiveMetrics( ColScrollRegion csr,
			HeaderBase header, HeaderBase priorHeader )
		{
			int priorEnd = 0;

			if ( null != priorHeader )
				priorEnd = priorHeader.Extent + priorHeader.Origin;

			this.SetExclusiveMetrics( header, priorEnd );
		}

        internal virtual void SetExclusiveMetrics( HeaderBase header, int origin )
        {
            if ( null != header.ExclusiveColScrollRegion && header.FirstItem )
				origin += header.Band.PreRowAreaExtent;

            header.SetOrigin( origin );
        }

        
		/// <summary>
		/// Returns true if the visibleRow is the first visible row
		/// within its horizontal band.
		/// </summary>
		/// <param name="visibleRow"></param>
		/// <returns></returns>
		internal virtual bool IsFirstRow( VisibleRow visibleRow )
		{
			return null == visibleRow.Row.ParentRow &&
					!visibleRow.Row.HasPrevSibling( false, IncludeRowTypes.SpecialRows );
		}

		private void OnScrollTop(ref ScrollRowsContext scrollContext)
		{
			VisibleRowsCollection visRows = scrollContext.VisibleRows;
			
			if ( visRows.Count > 0 && visRows[0].IsAbsoluteFirstRow )
				return;
			
			UltraGridRow aRow = null;
			
			// Get the first visible absolute row
			//
            UltraGridLayout layout = this.Layout;
            if ( null != layout )
                aRow = layout.Rows.GetFirstVisibleRow();

			scrollContext.rowScrollRegion.SetFirstRow( aRow );
			
			this.RecreateRowList (scrollContext.rowScrollRegion);
			
			scrollContext.invalidate = true;
			scrollContext.scrollDelta = 0;
		}


		protected bool CanScrollDownMore( ref ScrollRowsContext scrollContext, UltraGridBand oldTopHeaderBand )
		{
			int newTopRowCutoff = 0;
			return this.CanScrollDownMore( ref scrollContext, oldTopHeaderBand, ref newTopRowCutoff );
		}

		protected bool CanScrollDownMore( ref ScrollRowsContext scrollContext, UltraGridBand oldTopHeaderBand, ref int newTopRowCutoff )
		{
			VisibleRowsCollection visRows = scrollContext.VisibleRows;

			if ( visRows.Count < 1 )
				return false;

			// If the topmost row is already at the maximum scroll position
			// then there is nothing more to scroll.
			//
			if ( null != this.Layout && ScrollBounds.ScrollToLastItem == this.Layout.ScrollBoundsResolved )
			{
				UltraGridRow topmostRowAssociatedWithRsr = visRows[ 0 ].Row;
				if ( null != topmostRowAssociatedWithRsr 
					&& null != scrollContext.rowScrollRegion 
					&& topmostRowAssociatedWithRsr.ScrollPosition >= scrollContext.rowScrollRegion.GetMaxScrollPosition( ) )
                    return false;
			}

            return true;
		}

		internal virtual UltraGridRow LastRow
		{
			get
			{
				UltraGridRow aRow = null;
				UltraGridBase grid = this.Layout.Grid;

				if ( grid == null )
					throw new InvalidOperationException( SR.GetString("LE_InvalidOperationException_302") );

				
				// Get the last absolute row
				//
				UltraGridRow lastRow = grid.GetRow( ChildRow.Last );

				if (lastRow != null)
					aRow = lastRow.GetPrevVisibleRelative();

				return aRow;
			}
		}

		internal virtual bool SupportsGroupByRows
		{
			get
			{
				return false;
			}
		}

        internal virtual bool SupportsFixedRows
        {
            get
            {
                return true;
            }
        }

		internal bool ShouldApplySpecialRowFiltersCode()
		{
			if ( this.IsMultiBandDisplay )
				return true;

			UltraGridLayout layout = this.layout;
			UltraGridBand   band0  = layout != null ? layout.BandZero : null;

			if ( null != band0 && RowFilterMode.AllRowsInBand == band0.RowFilterModeResolved )
				return false;

			return true;
		}

		protected bool EndOfRegion( ref VisibleRowFetchRowContext context )
		{
			if ( context.lastRowInserted == null || context.VisibleRows.Count < 2)
				return( false );

			if ( this.ShouldApplySpecialRowFiltersCode( ) 
				&& context.VisibleRows.Count == 1 
				&& context.VisibleRows[0].Row.HiddenInternal )
				return false;

			// if we are supporting tiering we want to add the
			// maximum number of tiers to our list
			if ( context.maxTiersToAdd > 0)
			{
				if (context.lastTierAdded != context.lastRowInserted.Tier)
				{
					context.lastTierAdded = context.lastRowInserted.Tier;
					++context.tiersAdded;
				}

				if ( context.tiersAdded >= context.maxTiersToAdd)
				{
					if (this.HasMultiRowTiers)
					{
						if ( context.lastRowInserted.ParentVisibleRow != null && !context.lastRowInserted.Row.HasPrevSibling( false, IncludeRowTypes.SpecialRows ) )
						{
							return context.lastRowInserted.Row.HasSiblingInPrevSiblingBand( true );
						}
						else
							return( true );
					}

					return( true );
				}

			}

			if ( context.fetchBackward )
			{
				bool success;

				if ( !this.HasFixedHeaders )
				{
					success = context.lastRowInserted.OrigTop <=
						context.rowScrollRegion.ScrollOffset;
				}
				else
				{
					success = context.lastRowInserted.OrigTop <=
						this.GetFixedHeaderHeight() + context.rowScrollRegion.ScrollOffset;
				}

				if ( !success )
					return false;


				if (this.HasMultiRowTiers)
				{
					if ( context.lastRowInserted.ParentVisibleRow != null && !context.lastRowInserted.Row.HasPrevSibling( false, IncludeRowTypes.SpecialRows ) )
					{
						return context.lastRowInserted.Row.HasSiblingInPrevSiblingBand( true );
					}
					else
						return( true );
				}

				return( true );
			}

			return context.lastRowInserted.OrigTop > context.regionHeight;
		}

		protected bool InsertRow(ref VisibleRowFetchRowContext context, VisibleRow visibleRow, bool insertDescendantRows)
		{
			bool rowInserted	= false;

			bool setBeginAtRh = context.beginAtRow == null;

			bool isVisible = !visibleRow.Row.HiddenResolved;

			if ( !isVisible && this.ShouldApplySpecialRowFiltersCode( ) )
			{
                // Perform our "ShouldAddFilteredOutRow" check as defined by the MultiBandDisplayStrategy
                //
                if (visibleRow.Band.ShouldAddFilteredOutRow(this, visibleRow.Row))
					isVisible = true;
			}

			if ( this.EndOfRegion( ref context ) || !isVisible ) 
				return(false);
			
			// if we are filling forward then insert the new
			// row at the end (there is a seperate process for
			// setting the scroll pos going backward)
			//
			if (!context.fetchBackward && setBeginAtRh) 
			{	
				context.VisibleRows.InternalInsert(visibleRow, context.insertBefore);
                rowInserted = true;
			}

			if ( setBeginAtRh && !context.fetchBackward )
			{
				this.OrientVisibleRowForward( ref context, visibleRow );
				context.lastRowInserted = visibleRow;
			}
            
			if ( insertDescendantRows && visibleRow.Row.Expanded )
			{
                bool rowFilteredOutAndSpecialRowFilterCode =  visibleRow.Row.HiddenResolved && false == visibleRow.Row.Band.ShouldAddFilteredOutRow(this, visibleRow.Row);
				if ( (false == rowFilteredOutAndSpecialRowFilterCode) )
				{
					if ( !this.EndOfRegion ( ref context ) )
						rowInserted = this.AddAllDescendants ( ref context, visibleRow ) || rowInserted;
				}
			}

			if ( context.fetchBackward )
			{
				if (setBeginAtRh && !EndOfRegion(ref context))
				{
					this.OrientVisibleRowBackward ( ref context, visibleRow );
					context.lastRowInserted = visibleRow;

					context.VisibleRows.InternalInsert(visibleRow, context.insertBefore);
					rowInserted = true;

					context.insertBefore = visibleRow;
				}
			}
			return( rowInserted );
		}


		protected bool AddAllDescendants( ref VisibleRowFetchRowContext context, VisibleRow parentVisibleRow )
		{
			if ( !parentVisibleRow.Row.Expanded || parentVisibleRow.Row.IsCard )
				return( false );

			// For outlook group by rows, just call AddChildRows. 
			// 
			if ( parentVisibleRow.Row is UltraGridGroupByRow )
				return AddChildRows( ref context, parentVisibleRow, null );

			if (!this.IsMultiBandDisplay)
				return false;

			bool bandIsExpanded;
			bool rowInserted	= false;
			
			BandsCollection bands = this.layout.SortedBands;
			
			int start;
			int end;
			int dir;

			if ( context.fetchBackward )
			{
				start	= bands.Count - 1;
				end		= 0;
				dir		= -1;
			}
			else
			{
				start	= 0;
				end		= bands.Count - 1;
				dir		= 1;
			}
			
			for (int b = start; dir >= 0 ? b <= end : b >= end; b+= dir)
			{
				UltraGridBand	band = bands[b];

				if ( band.HiddenResolved || band.ParentBand != parentVisibleRow.Band )
					continue;

				// iterate until we find the band we are inserting relative to
				//
				if ( context.beginAtRow != null )
				{
					UltraGridBand childBand = context.beginAtRow.Band;

					bandIsExpanded = false;
					
					while ( childBand != null )
					{
						if ( childBand == band )
						{
							bandIsExpanded = true;
							break;
						}
						childBand	= childBand.ParentBand;
					}
				}
				else
					bandIsExpanded = true;

				// Allow adding of rows even if the first row is hidden
				//
				if ( bandIsExpanded )
					rowInserted = this.AddChildRows( ref context, parentVisibleRow, band ) || rowInserted;
			}

			return( rowInserted );	
		}


		protected virtual bool AddChildRows(ref VisibleRowFetchRowContext context, VisibleRow parentVisibleRow, UltraGridBand childBand)
		{
			UltraGridRow childRow = parentVisibleRow.Row.GetChild( context.fetchBackward ? ChildRow.Last : ChildRow.First, childBand, IncludeRowTypes.SpecialRows );

			// If the child row is hidden get the next if fetching
			// forward or the prev if going backward
			//
			if ( childRow != null && childRow.HiddenResolved )
			{
				childRow = context.fetchBackward
					? childRow.ParentCollection.GetPrevVisibleRow(childRow)
					: childRow.ParentCollection.GetNextVisibleRow(childRow);
			}

            // Do the following only if we are appliying special row filters.
            // 
			if ( null == childRow && this.ShouldApplySpecialRowFiltersCode( ) )
			{
                // If no child row was found get the 1st child row if
                // its band should always be added
                // 
				childRow = parentVisibleRow.Row.GetChild( ChildRow.First, childBand, IncludeRowTypes.SpecialRows );

                // Perform our "ShouldAddFilteredOutRow" check as defined by the MultiBandDisplayStrategy
                //
                if (childRow != null && !childRow.Band.ShouldAddFilteredOutRow(this, childRow))
					childRow = null;
			}

			bool rowInserted = false;

			if ( childRow != null )
				rowInserted = this.AddSiblingRows ( ref context, parentVisibleRow, childRow );

			return( rowInserted );
		}

		
		
		/// <summary>
		/// Add sibling rows.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="parentVisibleRow"></param>
		/// <param name="firstSibling">The first sibling. If the first sibling is null, then it's assumed to get the toplevel row siblings.</param>
		/// <returns></returns>
		protected bool AddSiblingRows( ref VisibleRowFetchRowContext context, VisibleRow parentVisibleRow, UltraGridRow firstSibling )
		{
			VisibleRow visibleRow	= null;
			RowsCollection rows = firstSibling == null ? this.layout.Rows : firstSibling.ParentCollection;

			
			bool backTunnelAsser	= false;
			bool rowInserted		= false;
			bool setBeginAtRh		= true;
			
			if ( this.EndOfRegion ( ref context ) )
				return(false);
            
			// Try to find the parent that has an Expanded or Collapsed parent
			// by deriving up from the beginAtRow;
			//
			if ( context.beginAtRow != null  ) 
			{
				if ( context.beginAtRow.ParentCollection == rows )
				{
					// since the beginning row is on the level
					// we are filling up the region with we will reset
					// firstSibling to the begining row
					//
					firstSibling	= context.beginAtRow;

					// Reset beginAtRow since it hasn't been used yet.
					context.beginAtRow = null;
					
					// set the visible row as well
					//
					visibleRow = context.beginAtVisibleRow;
					if ( visibleRow != null )
						visibleRow.Initialize( visibleRow.ParentVisibleRow, visibleRow.Row );

					// if filling backwards don't insert the descendant rows
					//
					if ( context.fetchBackward )
						setBeginAtRh = false;
				}
				else
				{
					UltraGridRow parentRow = context.beginAtRow.ParentRow;

					if ( context.beginAtVisibleRow != null )
						visibleRow = context.beginAtVisibleRow.ParentVisibleRow;

					while (parentRow != null)
					{
						if (parentRow.ParentCollection == rows)
						{
							// since the beginning row's ancestor is on the level
							// we are filling up the region with we will reset
							// firstSibling to that ancestor
							//
							firstSibling = parentRow;

							if (context.fetchBackward)
								backTunnelAsser = true;

							break;
						}

						// Also walk up the appropriate visible row parent
						parentRow = parentRow.ParentRow;

						if ( visibleRow != null )
							visibleRow = visibleRow.ParentVisibleRow;
					}
				}
			}
			if ( firstSibling == null )
			    return(false);

			if ( visibleRow == null ) 
			{
				visibleRow	= context.VisibleRows.VisibleRowFromCache;
				visibleRow.Initialize(parentVisibleRow, firstSibling);
			}

            if ( !this.InsertRow ( ref context, visibleRow, setBeginAtRh ) )
                return false;

            if ( this.EndOfRegion ( ref context ) )
                return true;

            rowInserted = true;

            // insert the visibleRow that corresponds to the parent again
            // if fetching backwards because we want to start with the parent first.
            //
            if ( backTunnelAsser && !this.InsertRow( ref context, visibleRow, false ) )
                return rowInserted;

            if ( firstSibling.IsCard )
                return true;

            UltraGridRow prevSibling = firstSibling;

            bool iSDSSRFC = this.ShouldApplySpecialRowFiltersCode( );
            while ( !this.EndOfRegion ( ref context ) )
            {
                UltraGridRow siblingRow = context.fetchBackward ? 
                    prevSibling.ParentCollection.GetPrevVisibleRow(prevSibling) : 
                    prevSibling.ParentCollection.GetNextVisibleRow(prevSibling);

                if ( iSDSSRFC && null == siblingRow 
                    && 0 == prevSibling.ParentCollection.VisibleRowCount )
                {
                    siblingRow = prevSibling.ParentCollection.Count > 0 
                        ? prevSibling.ParentCollection[0] : null;

                    if ( prevSibling == siblingRow )
                        siblingRow = null;
                }

                prevSibling = siblingRow;

                if ( prevSibling == null )
                    break;

                // Allow siblings to get added even if the
                // first sibling was hidden
                //
				bool isVisible = !prevSibling.HiddenResolved;

				if ( !isVisible && iSDSSRFC && prevSibling.Band.ShouldAddFilteredOutRow(this, prevSibling ) )
					isVisible = true;

                if (isVisible)
                {
                    visibleRow	= context.VisibleRows.VisibleRowFromCache;
                    visibleRow.Initialize(parentVisibleRow, prevSibling);

                    if ( !this.InsertRow ( ref context, visibleRow, true ) )
                        return false;
                }
            }
			return( rowInserted );
		}
		
		private void OnScrollBottom(ref ScrollRowsContext scrollContext)
		{
			VisibleRowsCollection visRows = scrollContext.VisibleRows;
			UltraGridBand oldTopHeaderBand = visRows[0] != null && visRows[0].HasHeader ?
				visRows[0].Band : null;

			if (!scrollContext.forceScroll &&
				!this.CanScrollDownMore( ref scrollContext, oldTopHeaderBand ) )
				return;
			
			UltraGridRow aRow = this.LastRow;

			if ( aRow == null )
				return;

			scrollContext.rowScrollRegion.ClearVisibleRows();

			VisibleRowFetchRowContext context = new VisibleRowFetchRowContext(scrollContext.rowScrollRegion, true);
			context.beginAtRow = aRow;
			
			this.AddSiblingRows(ref context, null, null);

			if (visRows.Count >= 1) 
			{ 

				// fetch any missing rows
				//
				this.VerifyRowList (scrollContext.rowScrollRegion);

				System.Drawing.Rectangle invalidRect = scrollContext.invalidRect;

				// use the OnEndScroll to get us into the most efficient position
				// for the last row
				scrollContext.rowScrollRegion.lastScrollType = ScrollEventType.EndScroll;
				this.OnScrollUp( ref scrollContext );
				this.OnScrollDown( ref scrollContext );

				VisibleRow firstVisibleRow;
				firstVisibleRow = visRows[visRows.Count - 1];

				while  (visRows.Count > 1)
				{
					int tempTop = firstVisibleRow.GetTop();

					// do a down scroll to try to make the second to the bottom row the
					// 1st visible row again
					scrollContext.rowScrollRegion.lastScrollType = ScrollEventType.EndScroll;

					this.OnScrollDown(ref scrollContext);

					// we want to exit, if the distance between
					// one scroll up and one down ended up in the same place.
					if ((firstVisibleRow == visRows[visRows.Count -1] ||
						(firstVisibleRow != null && visRows[visRows.Count -1] != null &&
						firstVisibleRow.Row == visRows[visRows.Count -1].Row)) &&
						(firstVisibleRow.GetTop() == tempTop) ) 
							break;

					firstVisibleRow = visRows[visRows.Count - 1];
				}

				scrollContext.rowScrollRegion.lastScrollType = ScrollEventType.EndScroll;
				scrollContext.invalidRect = invalidRect;

				// Update the FirstRow member because VerifyRowList and
				// RecreateRowList rely on the FirstRow being set.
				scrollContext.rowScrollRegion.SetFirstRow( visRows[0].Row );
			}

			scrollContext.invalidate = true;
			scrollContext.scrollDelta = 0;

		}

		private void CalcScrollUpAmount( 
			ref ScrollRowsContext scrollContext,
			VisibleRow oldTopRow,
			int origTopOfRow,
			int origBottom)
		{
			this.CalcScrollUpAmount ( ref scrollContext, oldTopRow, origTopOfRow, origBottom, false);
		}

		private void CalcScrollUpAmount( 
			ref ScrollRowsContext scrollContext,
			VisibleRow oldTopVisibleRow,
			int origTopOfRow,
			int origBottom,
			bool pixelScroll)
		{		
			int pixelsScrolled = oldTopVisibleRow.Bottom - origBottom;

			// now see how much we must scroll up to show the previously visible row
			scrollContext.scrollDelta = pixelsScrolled;

			if (this.HasFixedHeaders)
			{
				if ( this.HasMultiRowTiers)
				{
					scrollContext.scrollRect.Y += Math.Max(origTopOfRow, this.GetFixedHeaderHeight()) + 1;

					scrollContext.invalidRect.Height = oldTopVisibleRow.GetTopOfRow( false );
					scrollContext.invalidate = true;
				}
				else
				{
					scrollContext.scrollRect.Y += this.GetFixedHeaderHeight();
					scrollContext.scrollRect.Height -= this.GetFixedHeaderHeight();
				}
			}
			else if ( !oldTopVisibleRow.HasHeader )
			{					
				scrollContext.scrollRect.Y += origTopOfRow + 1;
				scrollContext.invalidRect.Height = scrollContext.scrollRect.Top - scrollContext.invalidRect.Top;
				scrollContext.invalidate = true;
			}
			scrollContext.scrollRect.Height -= scrollContext.scrollDelta;

			
		}

		private void OnScrollUp(ref ScrollRowsContext scrollContext)
		{
			VisibleRowsCollection visRows = scrollContext.VisibleRows;
			VisibleRow topRow = visRows[0];
			VisibleRow aRow = null;

			// if its the absolute first row scrolling will correctly result
			// in no change
			if (topRow.IsAbsoluteFirstRow)
				return;

			int origTopOfRow = topRow.GetTopOfRow();
			int origTier = topRow.Tier;
			int origBottom = topRow.Bottom;
									
			// Push all the visible rows down by the extent of the region to make
			// room for the rows that will be added above them.
			for (int i = 0; i < visRows.Count; ++i)
			{
				aRow = visRows[i];
				aRow.SetTop(aRow.GetTop() + scrollContext.rowScrollRegion.Extent);
				aRow.Tier += 1;
			}

			scrollContext.rowScrollRegion.PopFrontVisibleRow();
			
			// Arrange to allow back tunneling.
			// Note: we are passing true for the fetchBackward parameter.
			// This is the key to implementing back tunneling as all
			// the new code is driven off of that flag
			VisibleRowFetchRowContext context = new VisibleRowFetchRowContext(scrollContext.rowScrollRegion, true);
			context.beginAtRow = topRow.Row;
			context.beginAtVisibleRow = topRow;
			context.insertBefore = visRows.Count > 0 ? visRows[0] : null;
			context.lastRowInserted = context.insertBefore;
			context.lastTierAdded = context.lastRowInserted == null ? origTier : context.lastRowInserted.Tier;

            if ( !this.HasMultiRowTiers || origTier != context.lastTierAdded || context.lastRowInserted == null )
				context.maxTiersToAdd = 2;
			else
				context.maxTiersToAdd = 1;

			// if the lastRowInserted is null because we are
			// at the 1st row, but the beginAtRow is not we want to limit the tiers
			// we can add so that we exit the loop when we have the last
			// row
			if ( context.lastRowInserted == null && context.beginAtVisibleRow != null &&
				this.IsLastRow( context.beginAtVisibleRow.Row ) )
				context.maxTiersToAdd = 1;

			this.AddSiblingRows(ref context, null, null);

			// verify that we didn't scroll off the end of the list
			// IE that we have the maximum number of rows we could display
			// backwards
			this.VerifyRowList( scrollContext.rowScrollRegion );


			// may need to recalc here depending upon whether we
			// had to bunch up rows at the end
			this.VerifyRowList( scrollContext.rowScrollRegion );

			if ( null != topRow )
				this.CalcScrollUpAmount ( ref scrollContext, topRow, origTopOfRow, origBottom, false);

            scrollContext.rowScrollRegion.SetFirstRow(visRows[0].Row);
		}

		

            
		#region IsLastRow

		internal virtual bool IsLastRow( UltraGridRow row )
		{
			return !row.HasNextSibling( false, IncludeRowTypes.SpecialRows );
		}

		#endregion // IsLastRow

		#region CalculateRowSpecialFlags

		/// <summary>
		/// Calculates the ViewStyleSpecialFlags of the VisibleRow.
		/// </summary>
		/// <param name="visibleRow"></param>
		/// <param name="lastVisibleRow"></param>
		/// <returns></returns>
		protected virtual ViewStyleSpecialFlags CalculateRowSpecialFlags( VisibleRow visibleRow, VisibleRow lastVisibleRow )
		{
			// If we have a border around each row, then we will end up having two lines in
			// between rows which we don't want. To address this, we signal the row
			// rendering code to not render the top border of the row by setting 
			// the ViewStyleSpecialFlags.SkipTopBorder flag on the VisibleRow in which case
			// the RowUIElement will skip rendering the top border.
			// 
			ViewStyleSpecialFlags specialFlags = (ViewStyleSpecialFlags)0;

			switch ( visibleRow.Band.BorderStyleRowResolved )
			{
				case UIElementBorderStyle.Inset:
				case UIElementBorderStyle.Raised:
				case UIElementBorderStyle.InsetSoft:
				case UIElementBorderStyle.RaisedSoft:
				case UIElementBorderStyle.None:
					break;
				default:
					if ( visibleRow.HasHeader 
						|| visibleRow.GetTop( ) <= this.GetFixedHeaderHeight() && visibleRow.Band.GetTotalHeaderHeight( ) > 0 )
					{
						// We don't have to do this for any of the bands except the highest level
						// band but rather than doing something fancy here, we will just do the
						// same thing for all the bands so things are simpler.
						specialFlags |= ViewStyleSpecialFlags.SkipTopBorder;
					}
					else if ( null != lastVisibleRow && lastVisibleRow.Row.ParentCollection == visibleRow.Row.ParentCollection
						&& 0 == lastVisibleRow.PostRowSpacing && 0 == lastVisibleRow.Row.RowSpacingAfterResolvedBase 
						&& 0 == visibleRow.Row.RowSpacingBeforeResolvedBase )
						specialFlags |= ViewStyleSpecialFlags.SkipTopBorder;
					break;
			}

			visibleRow.SpecialFlags = specialFlags;

			return specialFlags;
		}

		#endregion // CalculateRowSpecialFlags

		#region SetNextCrossBandSibling

		/// <summary>
		/// Called from different methods that add rows to the visible rows collections of the rsr.
		/// Walks up the parent chain of the last inserted row until it reaches a row whose band is
		/// at the same or a higher level than the band of the new visibleRow.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="visibleRow"></param>
		protected static void SetNextCrossBandSibling( ref VisibleRowFetchRowContext context, VisibleRow visibleRow )
		{
			if ( null == context.lastRowInserted )
				return;

			int visibleRowHirarchyLevel = visibleRow.Band.HierarchicalLevel;
			for ( VisibleRow chainVisibleRow = context.lastRowInserted; chainVisibleRow != null; chainVisibleRow = chainVisibleRow.ParentVisibleRow )
			{
				int chainVisibleRowHirarchyLevel = chainVisibleRow.Band.HierarchicalLevel;

				// If we find a row whose band is at the same or a higher level than the band
				// of the row to be inserted, then we stop.
				// 
				if ( chainVisibleRowHirarchyLevel <= visibleRowHirarchyLevel )
					return;

            }
		}

		#endregion // SetNextCrossBandSibling

		// OrientVisibleRowForward
		//
		protected virtual void OrientVisibleRowForward(ref VisibleRowFetchRowContext context, VisibleRow visibleRow)
		{
			visibleRow.PostRowSpacing = 0;
	
			int fixedRowHeight;
			if (context.lastRowInserted == null)
			{
				visibleRow.Tier = 0;
                fixedRowHeight = context.isBottomFixedRowsContext ? 0 : this.GetFixedHeaderHeight();                
				visibleRow.SetTop(fixedRowHeight + context.rowScrollRegion.scrollOffset);
                this.SetHasHeaderHelper( ref context, visibleRow, !this.BandHasFixedHeaders( visibleRow.Band ) );
				
				visibleRow.SpecialFlags = this.CalculateRowSpecialFlags( visibleRow, context.lastRowInserted );
			
				return;
			}

			visibleRow.Tier = context.lastRowInserted.Tier + 1;
			visibleRow.SetTop(context.lastRowInserted.GetTop() + context.lastRowInserted.GetTotalHeight( ) );
			bool showHeader	= false;

			if (this.BandHasFixedHeaders(visibleRow.Band))
				showHeader	= false;
			else
				showHeader = !visibleRow.Row.HasPrevSibling( false, IncludeRowTypes.SpecialRows );

			this.SetHasHeaderHelper( ref context, visibleRow, showHeader );

			visibleRow.SpecialFlags = this.CalculateRowSpecialFlags( visibleRow, context.lastRowInserted );

			SetNextCrossBandSibling( ref context, visibleRow );
		}

		// OrientVisibleRowBackward
		//
		// Set the offsets for a row being added at the beginning of the list. This routine also
		// takes into account whether fixed headers are being used.
		//
		protected virtual void OrientVisibleRowBackward(ref VisibleRowFetchRowContext context, VisibleRow visibleRow)
		{
			visibleRow.PostRowSpacing = 0;

			if ( context.lastRowInserted == null )
			{
				visibleRow.Tier = 5000;
				visibleRow.SetTop(context.regionHeight - visibleRow.GetTotalHeight() );
				// if showing headers we need to make sure we are showing the bottom
				// part on the last row other wise we will not show the bottom part of the headers
				if ( visibleRow.Band.GetTotalHeaderHeight() >= visibleRow.GetTop() + context.rowScrollRegion.ScrollOffset ||
					this.GetFixedHeaderHeight() >= visibleRow.GetTop() + context.rowScrollRegion.ScrollOffset ) 
					visibleRow.SetTop(this.GetFixedHeaderHeight() + context.rowScrollRegion.ScrollOffset);

				
                this.SetHasHeaderHelper( ref context, visibleRow, !this.BandHasFixedHeaders( visibleRow.Band ) );
			
				return;
			}

			visibleRow.Tier = context.lastRowInserted.Tier - 1;
			visibleRow.SetTop(context.lastRowInserted.GetTop() - visibleRow.GetTotalHeight() );
			// if showing headers we need to make sure we are showing the bottom
			// part on the last row other wise we will not show the bottom part of the headers
			if ( visibleRow.Band.GetTotalHeaderHeight() >= visibleRow.GetTop() + context.rowScrollRegion.ScrollOffset ||
				this.GetFixedHeaderHeight() >= visibleRow.GetTop() + context.rowScrollRegion.ScrollOffset ) 
				visibleRow.SetTop(this.GetFixedHeaderHeight() + context.rowScrollRegion.ScrollOffset);

			bool showHeader	= false;

			if (this.BandHasFixedHeaders(visibleRow.Band))
				showHeader	= false;
			else
				showHeader = !visibleRow.Row.HasPrevSibling( false, IncludeRowTypes.SpecialRows );

			this.SetHasHeaderHelper( ref context, visibleRow, showHeader );
		}

		internal bool VerifyShouldRemoveHiddenRow( 
			RowScrollRegion rowScrollRegion,
			UltraGridRow row, 
			out bool recreateRowList )
		{
			recreateRowList = false;

			if ( null == row || !row.IsStillValid )
				return true;

			bool isVisibleRowHidden = row.HiddenResolved;
			if ( isVisibleRowHidden && this.ShouldApplySpecialRowFiltersCode ( ) )
			{
                // Perform our "ShouldAddFilteredOutRow" check as defined by the MultiBandDisplayStrategy
                //
                if ( row.Band.ShouldAddFilteredOutRow(this, row) )
					return false;

				recreateRowList = true;
				return true;
			}

			return isVisibleRowHidden;
		}


		private bool VerifyExistingRows(ref VisibleRowFetchRowContext forwardContext)
		{
			RowScrollRegion rowScrollRegion = forwardContext.rowScrollRegion;
			VisibleRowsCollection visRows = forwardContext.VisibleRows;

			bool adjustRowfirstRowIndex			= false;
			bool recreateRowList				= false;
			bool restart;

			VisibleRow v;
			UltraGridRow aRow, parentRow;

			bool remove;

			do
			{
				restart = false;

				// skip any initial hidden rows
				while (visRows.Count > 0 && visRows[0].Row.HiddenResolved)
				{
					// Pass in the row scroll region so we don't have to keep
					// deriving it from the layout object and accessing the
					// active scroll region all the time
					//
					bool removeRow = this.VerifyShouldRemoveHiddenRow(
						rowScrollRegion,
						visRows[0].Row, 
						out  recreateRowList );

					if ( recreateRowList )
					{
						visRows.InternalClear();
						break;
					}

					if ( !removeRow )
						break;

					rowScrollRegion.PopFrontVisibleRow();

					adjustRowfirstRowIndex = true;
				}
			

				if ( visRows.Count <= 0 )
				{
					this.RecreateRowList(rowScrollRegion);
					return false;
				}
			
				for (int i = 0; i < visRows.Count; ++i)
				{				
					v = visRows[i];
					remove = false;

					aRow		= v.Row;
					parentRow	= aRow.ParentRow;

					if (aRow.HiddenResolved)
					{
						bool removeHiddenRow = this.VerifyShouldRemoveHiddenRow (
							rowScrollRegion,
							aRow, 
							out  recreateRowList );

						if (recreateRowList)
						{						
							visRows.InternalClear();
							break;
						}

						if ( removeHiddenRow )
							remove = true;
					}

					if ( !remove && null != parentRow )
					{
						if ( !parentRow.Expanded )
							remove = true;
						// The filtered out row flag should not neccessarily say if we should remove the row; we should
						// consult our view style to decide if it can be an exception to the rule.
						//
						else if ( parentRow.HiddenResolved && false == parentRow.Band.ShouldAddFilteredOutRow(this, parentRow) )
							remove = true;
					}

					if ( remove )
					{
						rowScrollRegion.RemoveVisibleRow( v );
						restart = true;
						break;
					}

					this.OrientVisibleRowForward ( ref forwardContext, v );
					forwardContext.lastRowInserted		= v;
					forwardContext.insertAfter			= v;
				}
			}
			while ( restart );

			if ( recreateRowList )
			{
				this.RecreateRowList( rowScrollRegion );
				return false;
			}

			if ( adjustRowfirstRowIndex )
				ResetStartRow ( rowScrollRegion );

			return true;
		}

		private static void ResetStartRow ( RowScrollRegion rowScrollRegion )
		{
			VisibleRowsCollection visibleRows = rowScrollRegion.VisibleRows;

			if ( visibleRows.Count <= 0 ) 
				return; 

			rowScrollRegion.SetFirstRow( visibleRows[0].Row );
		}



		private void AdjustListToFillRegion(ref VisibleRowFetchRowContext forwardContext)
		{
			RowScrollRegion rowScrollRegion = forwardContext.rowScrollRegion;
			VisibleRowsCollection visRows = forwardContext.VisibleRows;

			if (forwardContext.lastRowInserted.OrigTop >= forwardContext.regionHeight)
			{
				// Now shift the rows at the end of the list to the end if required
				while (visRows.Count > 1
					&& visRows.LastRow.OrigTop >= 
					forwardContext.regionHeight + visRows.LastRow.GetTotalHeight() )
				{
					rowScrollRegion.PopBackVisibleRow();
				}
			}
			else
			{
				// we are missing rows at the end of the region
				// add them starting at the last visible row

				VisibleRow lastVisibleRow = forwardContext.lastRowInserted;
				rowScrollRegion.PopBackVisibleRow();

				forwardContext.beginAtRow = lastVisibleRow.Row;
				forwardContext.beginAtVisibleRow = lastVisibleRow;

				forwardContext.insertAfter = visRows.Count > 0 ? visRows.LastRow : null;
				forwardContext.lastRowInserted = forwardContext.insertAfter;

                // Set the last row that actually had headers so the hasHeader flag 
                // gets set properly in RecalculateFixedHeaders (if necessary)
				// 
				if ( lastVisibleRow != null && lastVisibleRow.HasHeader )
					lastVisibleRowHadHeaders = lastVisibleRow;

				// attempt to repopulate it
                // Reset lastVisibleRowHadHeaders afterwards otherwise if this is the last visible row and the next
                // won't have any fixed headers,then when RecalculateFixedHeaders method is called for the
                // last row without the headers, it will go ahead and set the HasHeader flag.
                // 
                try
                {
				    this.AddSiblingRows( ref forwardContext, null, null );
                }
                finally
                {
                    lastVisibleRowHadHeaders = null;
                }
			}			

		}


        private void CalcScrollDownAmount(
			ref ScrollRowsContext scrollContext,
			VisibleRow newTopRow,
			int origBottom)
		{
			this.CalcScrollDownAmount ( ref scrollContext, newTopRow, origBottom, false );
		}

		private void CalcScrollDownAmount(
			ref ScrollRowsContext scrollContext,
			VisibleRow newTopRow,
			int origBottom,
			bool pixelScroll)
		{		
			scrollContext.scrollDelta = newTopRow.Bottom - origBottom;

			if (this.HasFixedHeaders)
			{
				// we need to scroll this element up by the  fixed header height
				// compared with the amount it was scrolled, since it was really
				// showing the headers over a region it shouldn't have.
				//
				scrollContext.scrollRect.Y += this.GetFixedHeaderHeight() - scrollContext.scrollDelta;
				scrollContext.invalidate = true;
				if ( this.HasMultiRowTiers )
				{               
					scrollContext.invalidRect.Height = 2 + Math.Max (this.GetFixedHeaderHeight(), newTopRow.GetTopOfRow() );
				}
				else
				{
					//invalidate the space for the headers that we added 
					//leave some space for the extra border as we scroll down so its removed
					//properly when at the end of the scroll
					if ( pixelScroll )
						scrollContext.invalidRect.Height = this.GetFixedHeaderHeight() + 2;
					else
					{
						scrollContext.invalidRect.Y += this.GetFixedHeaderHeight();
						scrollContext.invalidRect.Height = 2;
					}
				}
			}
			else
			{
				if ( newTopRow.GetTopOfRow() > 0 )
				{					
					scrollContext.invalidRect.Height = newTopRow.GetTopOfRow( false ) + 2;
					scrollContext.invalidate = true;
				}
				scrollContext.scrollRect.Y += newTopRow.GetTopOfRow() - scrollContext.scrollDelta;
			}
		}
		
		protected void OnScrollDown (ref ScrollRowsContext scrollContext)
		{
			VisibleRowsCollection visRows = scrollContext.VisibleRows;

			VisibleRow firstVisibleRow = visRows[0];
			VisibleRow origTopRow = firstVisibleRow;
			VisibleRow newTopRow = null;

			int origBottom		= firstVisibleRow.Bottom;
			int origTier		= firstVisibleRow.Tier;
			int topBandExtent	= 0;
			UltraGridBand oldTopHeaderBand = firstVisibleRow.HasHeader ? firstVisibleRow.Band : null;
			bool verified		= false;
			bool pixelScroll	= false;
			
			if ( this.HasFixedHeaders 
				&& scrollContext.rowScrollRegion.lastScrollType == scrollContext.scrollType )
			{
				if ( 0 == scrollContext.rowScrollRegion.lastScrollDelta )
					scrollContext.rowScrollRegion.lastScrollDelta = -this.layout.MinRowHeight * 19 / 20;

				// If we are scrolling less then half-way through the
				// region then scroll by pixels
				//
				if ( scrollContext.rowScrollRegion.Extent / 2 > -scrollContext.rowScrollRegion.lastScrollDelta )
					pixelScroll = true;
			}
			else
			// if the previous scroll type was different
			// reset the scroll amounts
			{
				scrollContext.rowScrollRegion.scrollOffset = 0;
				scrollContext.rowScrollRegion.lastScrollDelta = 0;
			}

			// If the last row is already in view, make sure we can still scroll
			VisibleRow lastVisibleRow = visRows[visRows.Count - 1];
			if ( null != lastVisibleRow && this.IsLastRow( lastVisibleRow.Row ) )
			{
				if ( !this.CanScrollDownMore( ref scrollContext, oldTopHeaderBand ) )
					return;

				scrollContext.rowScrollRegion.scrollOffset = 0;
				scrollContext.rowScrollRegion.lastScrollDelta = 0;
				pixelScroll = false;
			}

			bool scrollToNewTopRow = false;

			while (true) 
			{ 
				for (int i = 0; i < visRows.Count; i++) 
				{
					firstVisibleRow = visRows[i];

					if ( firstVisibleRow.Tier > origTier )
					{
						newTopRow = firstVisibleRow;
						origBottom = firstVisibleRow.Bottom;
						break;
					}

					topBandExtent = Math.Max(topBandExtent, firstVisibleRow.GetTop() + 
						firstVisibleRow.GetTotalHeight() + firstVisibleRow.PostRowSpacing);
				}

				if ( pixelScroll )
				{
					RowScrollRegion rsr = scrollContext.rowScrollRegion;

					// use the recorded scroll amount
					scrollContext.scrollDelta = rsr.lastScrollDelta;
					rsr.scrollOffset += rsr.lastScrollDelta;

					scrollToNewTopRow = topBandExtent + rsr.lastScrollDelta < this.GetFixedHeaderHeight();

					if ( scrollToNewTopRow )
					{
						rsr.scrollOffset = topBandExtent - this.GetFixedHeaderHeight() + rsr.lastScrollDelta;

						if ( !this.HasFixedHeaders )
							rsr.scrollOffset -= origTopRow.Band.GetTotalHeaderHeight();

						// add in the needed header band height
						if ( null != newTopRow && newTopRow.HasHeader )
							rsr.scrollOffset += newTopRow.Band.GetTotalHeaderHeight();
					}
				}
				else
					scrollToNewTopRow = true;

				if ( !scrollToNewTopRow )
				{
					// keep the current top row and just scroll by pixels
					newTopRow = origTopRow;
					origBottom = origTopRow.Bottom;
					break;
				}

				if ( null != newTopRow )
				{
					// scroll the rows above the new top row off of the
					// visibleRows collection
					while ( newTopRow != visRows[0] )
						scrollContext.rowScrollRegion.PopFrontVisibleRow();

					break;
				}

				if ( verified || null == origTopRow )
				{
					this.RecreateRowList( scrollContext.rowScrollRegion );
					scrollContext.invalidate = true;
					scrollContext.scrollDelta = 0;
					return;
				}

				// if we made it through all the existing visible rows without encountering a newTopRow,
				// we have to retrieve some more rows and try again
				//
				verified = true;

				VisibleRowFetchRowContext forwardContext = new VisibleRowFetchRowContext(scrollContext.rowScrollRegion);
				forwardContext.regionHeight = forwardContext.regionHeight + forwardContext.regionHeight * origTopRow.Row.TotalHeight;

				if (!this.VerifyExistingRows( ref forwardContext ))
				{
					scrollContext.invalidate = true;
					scrollContext.scrollDelta = 0;
					return;
				}

				this.AdjustListToFillRegion(ref forwardContext);
			}

			this.VerifyRowList( scrollContext.rowScrollRegion );

			if ( null != newTopRow )
				this.CalcScrollDownAmount( ref scrollContext, newTopRow, origBottom, pixelScroll );

			if ( scrollToNewTopRow )
				scrollContext.rowScrollRegion.SetFirstRow( newTopRow.Row );
		}

		private void OnScrollPageUp(ref ScrollRowsContext scrollContext)
		{
			VisibleRowsCollection visRows = scrollContext.VisibleRows;
			VisibleRow aRow;
			VisibleRow firstVisibleRow = visRows[0];

			// if its the absolute first row scrolling will correctly result
			// in no change
			if (firstVisibleRow.IsAbsoluteFirstRow)
				return;

			int origTop = firstVisibleRow.GetTop();
			int origTopOfRow = firstVisibleRow.GetTopOfRow();
			int origTier = firstVisibleRow.Tier;
			int origBottom = firstVisibleRow.Bottom;

			// make our scroll amount at least the height of the row
			int scrollAmount = Math.Max ( firstVisibleRow.Row.TotalHeight, scrollContext.rowScrollRegion.Extent - (origTop +  firstVisibleRow.GetTotalHeight()));

			// scroll down all the visible rows so that the first visible row can go back to
			// the top
			for (int i = 0; i < visRows.Count; ++i)
			{
				aRow = visRows[i];

				aRow.SetTop(aRow.GetTop() + scrollAmount);
				aRow.Tier += 500;
			}

			scrollContext.rowScrollRegion.PopFrontVisibleRow();

			// Arrange to allow back tunneling.  
			// Note: we are passing true for the fetchBackward parameter.
			// This is the key to implementing back tunneling as all
			// the new code is driven off of that flag
			VisibleRowFetchRowContext context = new VisibleRowFetchRowContext(scrollContext.rowScrollRegion, true);
			context.beginAtRow = firstVisibleRow.Row;
			context.beginAtVisibleRow = firstVisibleRow;
			context.insertBefore = visRows.Count > 0 ? visRows[0] : null;
			context.lastRowInserted = context.insertBefore;
			context.lastTierAdded = context.lastRowInserted == null ? origTier : context.lastRowInserted.Tier;

			this.AddSiblingRows(ref context, null, null);

			// verify that we didn't scroll off the end of the list
			// IE that we have the maximum number of rows we could display
			// backwards
			this.VerifyRowList(scrollContext.rowScrollRegion);

			if ( null != firstVisibleRow ) 
				this.CalcScrollUpAmount ( ref scrollContext, firstVisibleRow, origTopOfRow, origBottom );

            scrollContext.rowScrollRegion.SetFirstRow(visRows[0].Row);
		}

		private void OnScrollPageDown(ref ScrollRowsContext scrollContext)
		{
			VisibleRowsCollection visRows = scrollContext.VisibleRows;
			VisibleRowFetchRowContext forwardContext = new VisibleRowFetchRowContext(scrollContext.rowScrollRegion);
			forwardContext.regionHeight = forwardContext.regionHeight * 2; //twice the visible amount

			if (!this.VerifyExistingRows(ref forwardContext))
			{
				scrollContext.invalidate = true;
				scrollContext.scrollDelta = 0;
				return;
			}

			this.AdjustListToFillRegion(ref forwardContext);

			VisibleRow firstVisibleRow = visRows[0];

			UltraGridBand oldTopHeaderBand = firstVisibleRow != null && firstVisibleRow.HasHeader ?
				firstVisibleRow.Band : null;

			// Allow the row to scroll off the end if this is not the last scroll
			// region
			bool disallowLastRowToScrollOffEnd = true;
			if (
				!scrollContext.rowScrollRegion.IsLastVisibleRegion
				|| ( null != scrollContext.rowScrollRegion.Layout.ColScrollRegions
				     && null != scrollContext.rowScrollRegion.Layout.ColScrollRegions.LastVisibleRegion
				     && !scrollContext.rowScrollRegion.Layout.ColScrollRegions.LastVisibleRegion.WillScrollbarBeShown( ScrollbarVisibility.Visible ) )
			   )
				disallowLastRowToScrollOffEnd = false;

			// Compute the scroll down location.
			int cutoff = Math.Max( 1, scrollContext.rowScrollRegion.Extent - ( disallowLastRowToScrollOffEnd ? SystemInformation.HorizontalScrollBarHeight : 0 ) );

			if ( !this.CanScrollDownMore( ref scrollContext, oldTopHeaderBand, ref cutoff ) )
				return;

			// Remove rows from the top of the collection until the first row 
			// reaches the cutoff. We turn around and reset the first row after we 
			// verify the row list again.
			for ( int tiers = 0 ; visRows.Count > 1 && ( tiers == 0 || visRows[0].OrigTop + visRows[0].GetTotalHeight() <= cutoff ); tiers++ ) 
			{ 
				if ( !this.CanScrollDownMore( ref scrollContext, oldTopHeaderBand ) )
					break;

				scrollContext.rowScrollRegion.PopFrontVisibleRow();
			}
			
			// Always use the first visible row of the visible rows collection.
			//
			VisibleRow candRh = visRows[0];

			scrollContext.rowScrollRegion.SetFirstRow( candRh.Row );
			int origBottom = candRh.Bottom;

            VerifyRowList (scrollContext.rowScrollRegion);

			if ( null != candRh )
				this.CalcScrollDownAmount ( ref scrollContext, candRh, origBottom );
		}

		private void OnEndScroll(ref ScrollRowsContext scrollContext)
		{
			if (scrollContext.rowScrollRegion.scrollOffset != 0 )
			{
				Rectangle   invalidRect = scrollContext.invalidRect;

				switch (scrollContext.rowScrollRegion.lastScrollType)
				{
					case ScrollEventType.SmallDecrement:
						this.OnScrollUp(ref scrollContext);
						break;

					case ScrollEventType.SmallIncrement:
						VisibleRowsCollection visRows = scrollContext.VisibleRows;
						
						VisibleRow lastRow = visRows[0];
						while (lastRow != null &&
								lastRow.GetTop() + lastRow.GetTotalHeight() + lastRow.PostRowSpacing < this.GetFixedHeaderHeight())
						{
							scrollContext.rowScrollRegion.PopFrontVisibleRow();
							this.VerifyRowList( scrollContext.rowScrollRegion );
							lastRow = visRows.Count > 0 ? visRows[0] : null;
							scrollContext.rowScrollRegion.scrollOffset = 0;
							scrollContext.rowScrollRegion.lastScrollDelta = 0;
							scrollContext.scrollDelta = 0;
						}

						this.OnScrollDown(ref scrollContext);

						scrollContext.invalidate = true;
						scrollContext.invalidRect = invalidRect;
						break;
				}
			}

			scrollContext.rowScrollRegion.scrollOffset = 0;
			scrollContext.rowScrollRegion.lastScrollDelta = 0;
		}
        
        internal UltraGridRow ScrollRows_PageUpHelper( ref ScrollRowsContext scrollContext, ScrollbarVisibility colScrollbarVisibility, int maxIteration, UltraGridRow targetLastRow, bool returnWhenTargetRowFullyVisible )
        {
            UltraGridRow prevFirstRow = null;
            while ( maxIteration <= 0 || --maxIteration != 0 )
            {
                this.ScrollRowsHelper( ref scrollContext );
                RecreateRowList( scrollContext.rowScrollRegion );
                if ( returnWhenTargetRowFullyVisible && scrollContext.VisibleRows.IsFullyVisible( targetLastRow, colScrollbarVisibility ) )
                    return scrollContext.rowScrollRegion.InternalFirstRow;

                VisibleRow lastVisRow = scrollContext.VisibleRows.GetFirstLastScrollableRow( false, true, colScrollbarVisibility );
                if ( null == lastVisRow )
                    break;

                if ( ! scrollContext.VisibleRows.HasAssociatedVisibleRow( targetLastRow ) && ScrollEventType.SmallIncrement != scrollContext.scrollType )
                    break;

                if ( targetLastRow == lastVisRow.Row || prevFirstRow == scrollContext.rowScrollRegion.InternalFirstRow )
                    return scrollContext.rowScrollRegion.InternalFirstRow;

                prevFirstRow = scrollContext.rowScrollRegion.InternalFirstRow;
            }

            return null;
        }


		internal void ScrollRowsHelper( ref ScrollRowsContext scrollContext )
		{
			UltraGridLayout layout = this.Layout;
			RowScrollRegion rsr = scrollContext.rowScrollRegion;

			int scrollTrackPos = scrollContext.scrollTrackPos;
			int scrollPosition = rsr.GetMaxScrollPosition( );
			ScrollbarVisibility colScrollbarVisibility = ScrollbarVisibility.Check;
			UltraGridRow firstRowAssociatedWithRsr = rsr.FirstRow;

			int findRowPosition = -1;
			UltraGridRow candidateFirstRow = null;

			scrollContext.findScrollableArea = scrollContext.findScrollableArea
				&& ( ScrollEventType.SmallIncrement == scrollContext.scrollType
				|| ScrollEventType.SmallDecrement == scrollContext.scrollType
				|| ScrollEventType.ThumbTrack == scrollContext.scrollType );

			ScrollableAreaFinder.VisibleRowInfo[] oldVisibleRows = 
				scrollContext.findScrollableArea ? ScrollableAreaFinder.GetVisibleRowInfos( ref scrollContext ) : null;

			switch (scrollContext.scrollType)
			{
				case ScrollEventType.SmallDecrement:
				case ScrollEventType.SmallIncrement:

					UltraGridRow aRow = firstRowAssociatedWithRsr;

					if (aRow != null)
					{
                        int aRowScrollPosition = aRow.ScrollPosition;
						int offset = ScrollEventType.SmallIncrement == scrollContext.scrollType ? 1 : -1;

						findRowPosition = offset + (aRowScrollPosition < 0 ? scrollTrackPos : aRowScrollPosition);

						findRowPosition = Math.Max(0, findRowPosition);
					}

					break;
				case ScrollEventType.LargeDecrement:
				case ScrollEventType.LargeIncrement:

					// if the scrollbar visibility wasn't specified get it from the col scroll regions
					if (colScrollbarVisibility == ScrollbarVisibility.Check)
						colScrollbarVisibility = layout.ColScrollRegions.AreScrollbarsVisible( ScrollbarVisibility.Visible ) ?
							ScrollbarVisibility.Visible : ScrollbarVisibility.Hidden;

					bool forward = (ScrollEventType.LargeDecrement == scrollContext.scrollType);

					// Iterate the visible rows to find the first visible scrollable row
					// If the row is found then based on the scroll event type
					// use it to find the new first row.
					//
					VisibleRow firstScrollableRow = scrollContext.VisibleRows.GetFirstLastScrollableRow( forward, true, colScrollbarVisibility );
		
					if ( firstScrollableRow != null )
					{
						// if we are scrolling by one large increment we can just
						// use the first scrollable row
						if (ScrollEventType.LargeIncrement == scrollContext.scrollType)
						{
							candidateFirstRow = firstScrollableRow.Row;
						}
						else // LargeDecrement
						{
							try 
							{
								// First store away the first scrollable row's scroll position
								//
								int priorScrollPosition	= firstScrollableRow.Row.ScrollPosition;

								// Go back by the number of rows we currently display.
								int deltaRows	=  Math.Max ( 1, scrollContext.VisibleRows.Count - 1 );

								// Get the row that should be the new top row if we were
								// to scroll backward by the calculated number of rows. 
								// Then reset this rsr's top row to this candidate and see
								// where it lands us in the list.
								// 
								UltraGridRow tmpMarkerRow	= layout.GetRowAtScrollPos( priorScrollPosition - deltaRows );

								if ( tmpMarkerRow != null )
								{
									rsr.SetFirstRow(tmpMarkerRow, false, false);

									this.RecreateRowList ( rsr );

									// Retrieve our first scrollable row (based upon where our
									// first row landed us.
									//
									VisibleRow newFirstScrollableRow	= scrollContext.VisibleRows.GetFirstLastScrollableRow( false, true, colScrollbarVisibility );

									if ( null != newFirstScrollableRow )
									{
										if ( newFirstScrollableRow.Row == firstScrollableRow.Row )
										{
											candidateFirstRow = rsr.InternalFirstRow;
										}
										else if ( newFirstScrollableRow.Row.ScrollPosition < priorScrollPosition )
										{
											// Keep scrolling down until the previous first row is fully visible
											scrollContext.scrollType = ScrollEventType.SmallIncrement;
											candidateFirstRow = this.ScrollRows_PageUpHelper( ref scrollContext, colScrollbarVisibility, deltaRows, firstScrollableRow.Row, true );
										}
									}
								}

								if ( candidateFirstRow == null )
								{
									// go back to the previous first row and scroll back by small decrements
									rsr.SetFirstRow( firstScrollableRow.Row, false, false );
									this.RecreateRowList( scrollContext.rowScrollRegion );
									scrollContext.scrollType = ScrollEventType.SmallDecrement;
									candidateFirstRow = this.ScrollRows_PageUpHelper( ref scrollContext, colScrollbarVisibility, 0, firstScrollableRow.Row, false );
								}
							}
							finally 
							{
								// Set the scroll type back to its original value
								scrollContext.scrollType = ScrollEventType.LargeDecrement;
							}
						
						}
					}
				
					// if we got passed the end just scroll by a small
					// increment or decrement instead.
					if ( firstScrollableRow == null || null == candidateFirstRow || candidateFirstRow  == firstRowAssociatedWithRsr )
					{
						candidateFirstRow = null;

						ScrollEventType origScrollType	= scrollContext.scrollType;

						scrollContext.scrollType		= ScrollEventType.LargeDecrement == origScrollType
							? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement;

						try
						{
							this.ScrollRowsHelper( ref scrollContext );
						}
						finally
						{
							// Restore the scroll type
							scrollContext.scrollType = origScrollType;
						}
					}
					break;

				case ScrollEventType.ThumbPosition:
					break;

				case ScrollEventType.ThumbTrack:

					findRowPosition = scrollContext.scrollTrackPos * scrollContext.rowScrollRegion.scrollbarFactor;

					break;

				case ScrollEventType.First:
					findRowPosition = 0;
					break;

				case ScrollEventType.Last:
					findRowPosition = scrollPosition;
					break;

				case ScrollEventType.EndScroll:
					this.OnEndScroll(ref scrollContext);
					break;
			}

			// we have calculated a candidate row so use it
			// if its null then we are at the end of the row
			// list
			if ( candidateFirstRow != null )
				findRowPosition = candidateFirstRow.ScrollPosition;


			findRowPosition = Math.Min( findRowPosition, scrollPosition );
			
			if ( findRowPosition >= 0 )
                candidateFirstRow = layout.GetRowAtScrollPos( findRowPosition );

			if ( candidateFirstRow != null )
				rsr.SetFirstRow( candidateFirstRow, false, false );

			this.RecreateRowList ( rsr );

			// In the simple SmallDecrement or SmallIncrement case find out which
			// areas can be scrolled, otherwise invalidate everything.
			// 
			if ( scrollContext.findScrollableArea )
			{
				try
				{
					ScrollableAreaFinder.FindAreasToScrollHelper( ref scrollContext, oldVisibleRows );
				}
				catch
				{
					scrollContext.invalidate = true;
					scrollContext.invalidRect = new Rectangle( 0, rsr.Origin, 0, rsr.Extent );
				}
			}
			else
			{
				scrollContext.invalidate = true;
				scrollContext.scrollDelta = 0;
			}
		}


		internal virtual void ScrollRows(ref ScrollRowsContext scrollContext)
		{
			// Sometimes we can get in to a state where we don't have any rows added
			// which makes the stuff after it not work. VerifyRowList will return without
			// doing any work if we have all the rows.
			//
			this.VerifyRowList( scrollContext.rowScrollRegion );

			VisibleRowsCollection visRows = scrollContext.VisibleRows;
			if ( visRows.Count == 0 )
			{
				this.RecreateRowList( scrollContext.rowScrollRegion );
				scrollContext.invalidate = true;
				scrollContext.scrollDelta = 0;
				return;
			}

            if ( this.SupportsFixedRows )
                this.ScrollRowsHelper( ref scrollContext );
            else
			switch ( scrollContext.scrollType )
			{
				case ScrollEventType.SmallDecrement:
					this.OnScrollUp(ref scrollContext);
					break;
				case ScrollEventType.SmallIncrement:
					this.OnScrollDown(ref scrollContext);
					break;
				case ScrollEventType.LargeDecrement:
					this.OnScrollPageUp(ref scrollContext);
					break;
				case ScrollEventType.LargeIncrement:
					this.OnScrollPageDown(ref scrollContext);
					break;
				case ScrollEventType.ThumbPosition:
					break;
				case ScrollEventType.ThumbTrack:
					break;
				case ScrollEventType.First:
					this.OnScrollTop(ref scrollContext);
					break;
				case ScrollEventType.Last:
					this.OnScrollBottom(ref scrollContext);
					break;
				case ScrollEventType.EndScroll:
					this.OnEndScroll(ref scrollContext);
					break;
			}

			scrollContext.rowScrollRegion.LastScrollType = scrollContext.scrollType;
		}

		internal virtual void ScrollRowsCancelled(ref ScrollRowsContext scrollContext)
		{
			// Reset the scrolloffset. We don't want to do it unconditionally
			// because that may cause others things to blow up when users are relying on
			// the scrolloffset to do certain things.
			// 
			if ( 0 != scrollContext.rowScrollRegion.ScrollOffset )
			{
				scrollContext.rowScrollRegion.ScrollOffset = 0;
				this.VerifyRowList( scrollContext.rowScrollRegion );
			}
		}

        #region Using_CreateRowsList_FixedRowsFeature
        
        internal bool Using_CreateRowsList_FixedRowsFeature
        {
            get
            {
                bool using_CreateRowsList_FixedRowsFeature = false;

                BandEnumerator bandsEnum = this.Layout.SortedBands.GetEnumerator();
                try
                {
                    while (bandsEnum.MoveNext())
                    {
                        UltraGridBand band = bandsEnum.Current;
                        if (!band.HiddenResolved && HeaderPlacement.RepeatOnBreak != band.HeaderPlacementResolved)
                        {
                            using_CreateRowsList_FixedRowsFeature = true;
                            break;
                        }
                    }
                }
                finally
                {
                    IDisposable disposable = bandsEnum as IDisposable;
                    if (disposable != null)
                        disposable.Dispose();
                }

                if (using_CreateRowsList_FixedRowsFeature ||
                    this.SupportsFixedRows && (
                    this.Layout.Rows.HasFixedRows(true) || this.Layout.Rows.HasFixedRows(false)))
                    using_CreateRowsList_FixedRowsFeature = true;

                return using_CreateRowsList_FixedRowsFeature;
            }
        }

        #endregion // Using_CreateRowsList_FixedRowsFeature

        #region CreateRowsList_FixedRowsFeature

        protected bool CreateRowsList_FixedRowsFeature( ref VisibleRowFetchRowContext context,
            VisibleRow parentVisibleRow, UltraGridRow firstSibling )
        {
            VisibleRowFetchRowContext bottomFixedContext = context;
            bottomFixedContext.isBottomFixedRowsContext = true;
            this.AddBottomFixedRows( ref bottomFixedContext );

            // Decrease the region height so we account for any rows that may have been added
            // at the bottom which we can't scroll past.
            if ( null != bottomFixedContext.lastRowInserted )
                context.regionHeight -= bottomFixedContext.lastRowInserted.BottomOverall;

            VisibleRowsCollection visibleRows = context.VisibleRows;
            int indexBeforeAdding = visibleRows.Count;

            this.AddTopFixedRows( ref context );


            UltraGridRow itRow = context.beginAtRow;
            int position = itRow.ScrollPosition;

            do
            {
                if ( !itRow.FixedResolved )
                    this.AddVisibleRow( ref context, itRow );

                position++;
                itRow = context.rowScrollRegion.Layout.GetRowAtScrollPos( position );
            } while ( null != itRow && !this.EndOfRegion( ref context ) );


            // If rows from the bottom visible row collection were added, then move those
            // rows to the end.
            if ( indexBeforeAdding > 0 && visibleRows.Count >= indexBeforeAdding )
            {
                visibleRows.InternalMoveRowsToEnd( 0, indexBeforeAdding );

                OffsetRows( ref context, visibleRows.Count - indexBeforeAdding, indexBeforeAdding,
                    context.regionHeight );

                VisibleRow firstRow = visibleRows[ visibleRows.Count - indexBeforeAdding ];

                // First try to remove rows with the row area showing as much area as possible.
                bool removedRows = ViewStyleBase.RemoveScrollableRowsBelowLocation( ref context, firstRow.Top );

                if ( ! removedRows && ! context.rowScrollRegion.IsFirstScrollableRowVisible( ScrollbarVisibility.Hidden ) )
                    removedRows = true;

                // Remove any rows that aren't showing just because the scrollbar is in the way.
                if ( this.Layout.ColScrollRegions.AreScrollbarsVisible( removedRows ? ScrollbarVisibility.Visible : ScrollbarVisibility.Hidden ) )
                {
                    OffsetRows( ref context, visibleRows.Count - indexBeforeAdding,	// Index
                        indexBeforeAdding,	// Count
                        -SystemInformation.HorizontalScrollBarHeight );// Offset amount

                    ViewStyleBase.RemoveScrollableRowsBelowLocation( ref context, firstRow.Top );
                }


                // When the bottom fixed rows are moved to the end, the first of them may belong
                // to a different rows collection than the row above it without having a header.
                // In that case flag it as having the header and reposition it so that its
                // bottom edge stays where it was.
                if ( !firstRow.HasHeader && visibleRows.Count > indexBeforeAdding
                    && visibleRows[ visibleRows.Count - indexBeforeAdding - 1 ].Row.ParentCollection != firstRow.Row.ParentCollection
                    && !firstRow.Row.IsGroupByRow )
                {
                    // Before flaging the row for having a header, save away the bottom edge.
                    int oldBottomOverall = firstRow.BottomOverall;

                    this.SetHasHeaderHelper( ref context, firstRow, true );

                    // Get the new bottom edge.
                    int newBottomOverall = firstRow.BottomOverall;

                    // Offset the row by the difference of the bottom egdes so the bottom edge
                    // remains pinned down.
                    ViewStyleBase.OffsetRow( firstRow, oldBottomOverall - newBottomOverall );

                    // After adjustment, remove any rows that should not be visible.
                    ViewStyleBase.RemoveScrollableRowsBelowLocation( ref context, firstRow.Top );
                }
            }

            VisibleRow firstScrollableRow = context.VisibleRows.GetFirstScrollableRow( );
            if ( null != firstScrollableRow )
                context.rowScrollRegion.SetFirstRow( firstScrollableRow.Row, false, false );

            return true;
        }

        internal static bool RemoveScrollableRowsBelowLocation( ref VisibleRowFetchRowContext context, int location )
        {
            bool removedRows = false;
            VisibleRowsCollection visibleRows = context.VisibleRows;
            for ( int i = visibleRows.Count - 1; i >= 0; i-- )
            {
                VisibleRow vri = visibleRows[i];
                if ( vri.Row.FixedResolved )
                    continue;

                // If whole of the vertical extent of the visible row is below the location,
                // then remove that row.
                //
                if ( vri.Top > location )
                {
                    removedRows = true;
                    context.VisibleRows.InternalRemoveAt( i );
                }
                else if ( vri.BottomOverall > location )
                {
                    // If we get here, then that means the row is partially visible. To handle this,
                    // set ClipBottomTo to the location. And also set the IsFullyVisibleOverride
                    // to false so the row shows up as partially visible (because clip bottom is set).
                    //
                    vri.IsFullyVisibleOverride = DefaultableBoolean.False;
                    vri.ClipBottomTo = location - vri.Top;
                    removedRows = true;
                    break;
                }
            }

            return removedRows;
        }

        private static void OffsetRow( VisibleRow vr, int amountToOffset )
        {
            vr.SetTop( vr.Top + amountToOffset );
        }

        private static void OffsetRows( ref VisibleRowFetchRowContext context, int index, int count, int amountToOffset )
        {
            VisibleRowsCollection visibleRows = context.VisibleRows;
            for ( int i = 0; i < count; i++ )
                OffsetRow( visibleRows[ i + index ], amountToOffset );
        }

        private VisibleRow GetParentVisibleRowHelper( ref VisibleRowFetchRowContext context, UltraGridRow childRow )
        {
            UltraGridRow parentRow = childRow.ParentRow;
            VisibleRow parentVisibleRow = null != parentRow ?
                (VisibleRow)context.ParentVisibleRowMap[ parentRow ] : null;

            if ( null != parentRow && null == parentVisibleRow )
            {
                parentVisibleRow = context.VisibleRows.VisibleRowFromCache;
                parentVisibleRow.Initialize( this.GetParentVisibleRowHelper( ref context, parentRow ), parentRow );
                context.ParentVisibleRowMap[ parentRow ] = parentVisibleRow;
            }

            return parentVisibleRow;
        }

        private VisibleRow AddHeadersHelper( ref VisibleRowFetchRowContext context, UltraGridRow row )
        {
            if ( row is HeadersRow )
                return null;

            bool scrollingForwardAfterStartingFromBegining_Or_ScrollingBackwards =
                null == context.lastRowInserted || row.Band.IsTrivialDescendantOf( context.lastRowInserted.Band );

            if ( !scrollingForwardAfterStartingFromBegining_Or_ScrollingBackwards )
                return null;

            int rowAncestorDepth = null != context.lastRowInserted ? 1 + context.lastRowInserted.Row.OverallHierarchyLevel : 0;

            List<HeadersRow> headerRows = new List<HeadersRow>( );

            for ( UltraGridRow parentRow = row.ParentRow; null != parentRow && parentRow.OverallHierarchyLevel >= rowAncestorDepth; parentRow = parentRow.ParentRow )
            {
                UltraGridBand parentBand = parentRow.Band;

                HeaderPlacement headerPlacement = parentBand.HeaderPlacementResolved;

                bool shouldCreateHeadersRow = false;

                if ( HeaderPlacement.OncePerRowIsland == headerPlacement )
                {
                    if ( !parentRow.IsGroupByRow )
                        shouldCreateHeadersRow = true;
                }
                else if ( HeaderPlacement.OncePerGroupedRowIsland == headerPlacement )
                {
                    // Create header rows only if the parent collection is a top level one.
                    //
                    if (parentRow.ParentCollection.IsTopLevel)
                        shouldCreateHeadersRow = true;
                }

                if ( shouldCreateHeadersRow )
                {
                    HeadersRow headersRow = new HeadersRow( parentRow.ParentCollection, true );
                    headerRows.Add( headersRow );
                }
            }

            // Headers rows were gathered from bottom up to the top, so begin the attaching
            // header process from the top by reversing the list.
            //
            headerRows.Reverse( );
            VisibleRow attachedVisibleRow = null;
            foreach ( HeadersRow headersRow in headerRows )
            {
                this.AddVisibleRow( ref context, headersRow );
                if ( null != context.lastRowInserted )
                    context.lastRowInserted.AttachedHeadersRow = attachedVisibleRow;
                attachedVisibleRow = context.lastRowInserted;
            }

            return attachedVisibleRow;
        }

        internal void AddVisibleRow( ref VisibleRowFetchRowContext context, UltraGridRow row )
        {
            // Add the header rows of the ancestors of the row, if any, before the row itself.
            //
            VisibleRow firstParentHeadersRow = this.AddHeadersHelper( ref context, row );

            VisibleRow parentVisibleRow = this.GetParentVisibleRowHelper( ref context, row );

            VisibleRow newVisibleRow = context.VisibleRows.VisibleRowFromCache;
            newVisibleRow.Initialize( parentVisibleRow, row );

            context.ParentVisibleRowMap[ row ] = newVisibleRow;

            // Attached headers rows are not added to the visible rows collection.
            // 
            HeadersRow headersRow = newVisibleRow.Row as HeadersRow;

            if (headersRow == null || !headersRow.IsAttachedHeader)
                context.VisibleRows.InternalAdd(newVisibleRow);

            if (context.fetchBackward)
                this.OrientVisibleRowBackward(ref context, newVisibleRow);
            else
                this.OrientVisibleRowForward(ref context, newVisibleRow);

            context.lastRowInserted = newVisibleRow;

            newVisibleRow.AttachedHeadersRow = firstParentHeadersRow;
        }

        internal void AddTopFixedRows( ref VisibleRowFetchRowContext context )
        {
            UltraGridLayout layout = this.Layout;
            RowsCollection rows = layout.Rows;

            UltraGridRow[] topFixedRows = rows.GetFixedRows( true );

            if ( null != topFixedRows && topFixedRows.Length > 0 )
            {
                for ( int i = 0; i < topFixedRows.Length; i++ )
                {
                    UltraGridRow fixedRow = topFixedRows[i];
                    this.AddVisibleRow( ref context, fixedRow );
                }
            }
        }

        internal void AddBottomFixedRows( ref VisibleRowFetchRowContext context )
        {
            UltraGridLayout layout = this.Layout;
            RowsCollection rows = layout.Rows;

            UltraGridRow[] bottomFixedRows = rows.GetFixedRows( false );

            if ( null != bottomFixedRows )
            {
                for ( int i = 0; i < bottomFixedRows.Length; i++ )
                {
                    UltraGridRow fixedRow = bottomFixedRows[i];
                    this.AddVisibleRow( ref context, fixedRow );

                    // If this is the first row in the list, then set the has header flag to false
                    // on first bottom fixed row since we want the solid line that divides the fixed
                    // area from the scrolling area to show at the top of the fixed rows.
                    //
                    if ( 0 == i && null != context.lastRowInserted )
                        this.SetHasHeaderHelper( ref context, context.lastRowInserted, false );
                }
            }
        }

        #endregion // CreateRowsList_FixedRowsFeature

        internal void InternalOrientVisibleRowForward( ref VisibleRowFetchRowContext context, VisibleRow visibleRow )
        {
            this.OrientVisibleRowForward( ref context, visibleRow );
        }

        internal void SetHasHeaderHelper( ref VisibleRowFetchRowContext context, VisibleRow vr, bool hasHeader )
        {
            vr.HasHeader = hasHeader;

            if ( !this.HasMultiRowTiers )
            {
                HeaderPlacement headerPlacement = vr.Band.HeaderPlacementResolved;
                object key = null;

                if ( HeaderPlacement.OncePerRowIsland == headerPlacement
                    || HeaderPlacement.OncePerGroupedRowIsland == headerPlacement )
                {
                    vr.HasHeader = false;

                    key = HeaderPlacement.OncePerRowIsland == headerPlacement
                        ? (object)vr.Row.ParentCollection
                        : (object)vr.Row.ParentCollection.TopLevelRowsCollection;

                    if ( !context.CurrentHeaders.ContainsKey( key ) )
                    {
                        context.CurrentHeaders[ key ] = System.DBNull.Value;
                        vr.HasHeader = hasHeader;
                    }
                }
                else if ( HeaderPlacement.FixedOnTop == headerPlacement )
                    vr.HasHeader = false;
            }
        }

        #region IsInRecreateRowList

        internal bool IsInRecreateRowList { get { return isInRecreateRowList; } }

        #endregion // IsInRecreateRowList
        
        #region ScrollableAreaFinder

        // Determines which areas of the row scroll region can be scrolled after
        // the visible rows have changed. Any exceptions that occur while determining
        // what can be scrolled are caught by the caller which then simply invalidates everything.
        // 
        #region ScrollableAreaFinder Class

        private class ScrollableAreaFinder
        {
            #region VisibleRowInfo Class

            internal class VisibleRowInfo
            {
                internal UltraGridRow row;
                internal int top;
                internal int bottom;

                internal VisibleRowInfo( VisibleRow vr )
                {
                    this.row = vr.Row;
                    this.top = vr.Top;
                    this.bottom = vr.Bottom;
                }

                public override int GetHashCode( )
                {
                    return this.row.GetHashCode( ) ^ this.bottom - this.top;
                }

                public override bool Equals( object o )
                {
                    VisibleRowInfo other = o as VisibleRowInfo;
                    return null != other && this.row == other.row && this.bottom - this.top == other.bottom - other.top;
                }
            }

            #endregion // VisibleRowInfo Class

            private VisibleRowInfo[] oo;
            private VisibleRowInfo[] nn;
            private int rsrExtent;

            private ScrollableAreaFinder( ref ScrollRowsContext scrollContext, VisibleRowInfo[] oldVisibleRows, VisibleRowInfo[] newVisibleRows )
            {
                this.oo = oldVisibleRows;
                this.nn = newVisibleRows;

                this.rsrExtent = GetRsrExtent( scrollContext.rowScrollRegion );
            }

            private static int GetRsrExtent( RowScrollRegion rsr )
            {
                int extent = rsr.Extent;
                bool adjustForVerticalScrollbar = rsr.IsLastVisibleRegion;
                UltraGridLayout layout = rsr.Layout;
                if ( adjustForVerticalScrollbar && null != layout && null != layout.DataAreaElement )
                    adjustForVerticalScrollbar = null != GridUtils.GetChild( layout.DataAreaElement, typeof( ColScrollbarUIElement ) );

                if ( adjustForVerticalScrollbar )
                    extent = extent - SystemInformation.HorizontalScrollBarHeight;

                return extent;
            }

            internal static VisibleRowInfo[] GetVisibleRowInfos( ref ScrollRowsContext scrollContext )
            {
                VisibleRowsCollection visibleRows = scrollContext.VisibleRows;
                List<VisibleRowInfo> ret = new List<VisibleRowInfo>( visibleRows.Count );

                int rsrExtent = GetRsrExtent( scrollContext.rowScrollRegion );
                for ( int i = 0, count = visibleRows.Count; i < count; i++ )
                {
                    VisibleRow vr = visibleRows[i];
                    VisibleRowInfo vri = new VisibleRowInfo( vr );
                    if ( vri.top >= 0 && vri.bottom <= rsrExtent && ! vr.IsClipBottomToSet )
                        ret.Add( vri );
                }

                return ret.ToArray( );
            }

            internal static void FindAreasToScrollHelper( ref ScrollRowsContext scrollContext, VisibleRowInfo[] oldVisibleRows )
            {
                VisibleRowInfo[] newVisibleRows = GetVisibleRowInfos( ref scrollContext );
                ScrollableAreaFinder finder = new ScrollableAreaFinder( ref scrollContext, oldVisibleRows, newVisibleRows );
                finder.FindAreasToScroll( ref scrollContext );
            }

            internal static bool Matches( VisibleRowInfo oldVr, VisibleRowInfo newVr, int ooDelta )
            {
                return oldVr.row == newVr.row && ooDelta + oldVr.top == newVr.top && ooDelta + oldVr.bottom == newVr.bottom;
            }

            /// <summary>
            /// Given the starting indexes in OldOld and New New list, iterates forward if forward is true
            /// or otherwise backward, for as long as the rows match.
            /// </summary>
            /// <param name="ooStart">Starting index in OldOld (oo) list.</param>
            /// <param name="nnStart">Starting index in New New (nn) list.</param>
            /// <param name="forward">Iterates forward if true, backwards otherwise.</param>
            /// <param name="ooDelta">When comparing the OldOld and New New lists, add OldOld list's rows between top and bottom by this amount.</param>
            /// <returns>Number of rows that matched.</returns>
            internal int GetMatchingRowsCount( int ooStart, int nnStart, bool forward, int ooDelta )
            {
                int matchingRowsCount = 0;

                if ( forward )
                {
                    for ( int cnt = 0; cnt < Math.Min( this.oo.Length - ooStart, this.nn.Length - nnStart ); cnt++ )
                    {
                        bool match = Matches( this.oo[ooStart + cnt], this.nn[nnStart + cnt], ooDelta );
                        if ( !match )
                            break;
                        matchingRowsCount++;
                    }
                }
                else
                {
                    for ( int cnt = 0; cnt <= Math.Min( ooStart, nnStart ); cnt++ )
                    {
                        bool match = Matches( this.oo[ooStart - cnt], this.nn[nnStart - cnt], ooDelta );
                        if ( !match )
                            break;
                        matchingRowsCount++;
                    }
                }

                return matchingRowsCount;
            }

            internal void FindAreasToScroll( ref ScrollRowsContext scrollContext )
            {
                // First we'll find if a set of matching elements exists at the top or at the bottom between
                // the two sets of lists. From top we'll go for as long as the items match. From the bottom we'll
                // do the same. If there are elements in between the matching sets we'll find an item from outside
                // the comparison area at the top or at the bottom and use that to deduce the difference between
                // the two sets.

                int matchingRowsAtTopCount = this.GetMatchingRowsCount( 0, 0, true, 0 );
                int matchingRowsAtBottomCount = this.GetMatchingRowsCount( oo.Length - 1, nn.Length - 1, false, 0 );

                bool defaultScrolling = true;

                if ( matchingRowsAtTopCount + matchingRowsAtBottomCount < nn.Length )
                {
                    Rectangle scrollRect = Rectangle.Empty;
                    Rectangle invalidRect = Rectangle.Empty;
                    Rectangle invalidRect2 = Rectangle.Empty;

                    int ooDelta = 0;

                    int ooCount = matchingRowsAtTopCount;
                    int ooInvalidBottomStart = this.oo.Length - matchingRowsAtBottomCount - 1;

                    int nnInvalidTopStart = matchingRowsAtTopCount > 0 ? this.nn[matchingRowsAtTopCount - 1].bottom : 0;
                    int nnInvalidBottomStart = matchingRowsAtBottomCount > 0 ? this.nn[this.nn.Length - matchingRowsAtBottomCount].top : this.rsrExtent;

                    if ( ooCount >= 0 && ooInvalidBottomStart >= 0 )
                    {
                        int index = Array.IndexOf( this.nn, this.oo[ooCount] );
                        if ( index < 0 && this.nn.Length > 1 + ooCount && this.oo.Length > 1 + ooCount )
                        {
                            ooCount++;
                            index = Array.IndexOf( this.nn, this.oo[ooCount] );
                            if ( index < ooCount )
                                index = -1;
                        }

                        if ( index >= 0 )
                        {
                            ooDelta = this.nn[index].top - this.oo[ooCount].top;
                            int matchCount = this.GetMatchingRowsCount( ooCount, index, true, ooDelta );

                            if ( matchCount > 0 )
                            {
                                // We found matching tail.
                                scrollRect.Y = this.nn[index].top - ooDelta;
                                scrollRect.Height = this.nn[index + matchCount - 1].bottom - this.nn[index].top;
                            }
                        }
                        else
                        {
                            index = Array.IndexOf( nn, oo[ooInvalidBottomStart] );
                            if ( index >= 0 )
                            {
                                ooDelta = this.nn[index].bottom - this.oo[ooInvalidBottomStart].bottom;
                                int matchCount = this.GetMatchingRowsCount( ooInvalidBottomStart, index, false, ooDelta );

                                if ( matchCount > 0 )
                                {
                                    scrollRect.Y = this.nn[index - matchCount + 1].top - ooDelta;
                                    scrollRect.Height = this.nn[index].bottom - this.nn[index - matchCount + 1].top;
                                }
                            }
                        }
                    }

                    if ( ! scrollRect.IsEmpty )
                    {
                        scrollContext.scrollDelta = ooDelta;

                        invalidRect.Y = nnInvalidTopStart;
                        invalidRect.Height = scrollRect.Y + ooDelta - invalidRect.Y;
                        invalidRect2.Y = scrollRect.Bottom + ooDelta;
                        invalidRect2.Height = nnInvalidBottomStart - invalidRect2.Y;

                        if ( ooDelta > 0 )
                        {
                            Rectangle r;
                            r = invalidRect;
                            invalidRect = invalidRect2;
                            invalidRect2 = r;
                        }

                        int pos = scrollContext.rowScrollRegion.Origin;
                        scrollRect.Offset( 0, pos );
                        invalidRect.Offset( 0, pos );
                        invalidRect2.Offset( 0, pos );

                        scrollContext.scrollRect = scrollRect;
                        scrollContext.invalidRect = invalidRect;
                        scrollContext.invalidRect2 = invalidRect2;
                        scrollContext.invalidate = true;

                        defaultScrolling = false;
                    }
                }
                else if ( matchingRowsAtTopCount == matchingRowsAtBottomCount && matchingRowsAtTopCount == nn.Length
                    && nn.Length > 0 && nn[0].top == oo[0].top )
                {
                    // If all the rows match, then don't do any scrolling and don't invalidate anything.
                    defaultScrolling = false;
                }

                // If default scrolling should take place because no area could be determined, then
                // just invalidate everything.
                // 
                if ( defaultScrolling )
                {
                    scrollContext.scrollDelta = -1;
                    scrollContext.invalidate = true;
                }
            }
        }

        #endregion // ScrollableAreaFinder Class

        #endregion // ScrollableAreaFinder
	}
}
