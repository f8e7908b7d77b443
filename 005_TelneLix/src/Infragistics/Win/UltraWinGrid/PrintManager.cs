using System;
using System.Data;
using System.Globalization;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	#region PrintManager Class

	/// <summary>
	/// manages printing the grid
	/// </summary>
    internal class PrintManager
    {

        private static int PAGE_WIDTHS_ARRAY_MAX = 10000;


		#region Private Members		

		private Size					logicalPageDimensions;

        
		// grid ref
		//
		private UltraGrid			grid;
		private	long []				pageHOrigin;
		private LogicalPageInfo []  logicalPageList;
		private PrintDocument       printDocument;
		private Page				currentPrintingPage;
		private Size				physicalPageMarginBoundsSize;
		private bool				hasCalculatedPageDimensions;
		private LogicalPageLayoutInfo logicalPageLayoutInfoHolder;
		private bool				calledFromPrint;
		private LogicalPageLayoutInfo defaultLayoutInfo;
		private double				scaleFactor;
		private PrintDocument		cachedPrintDocument;
		private LogicalPageLayoutInfo cachedLogicalPageLayoutInfo;
		private string []			printerClipError;
		private bool				textNeedsClipping;

        private PrintPreviewSettings printPreviewSettings;

        private bool                physicalPaperSizeDirtyFlag;

        private Graphics            printerMetricsGraphics;

        private static Type[] typesToExcludeFromClippingInCardViewPrinting = new Type[] {                
                                                                                    typeof(RowUIElement),
                                                                                    typeof(CardLabelAreaUIElement),
                                                                                    typeof(RowCellAreaUIElement),
                                                                                    typeof(CardAreaScrollRegionUIElement)
                                                                                };
		#endregion


        #region Constructor


        internal PrintManager( UltraGrid grid )
		{
			this.logicalPageDimensions = Size.Empty;
			this.pageHOrigin = new long[PAGE_WIDTHS_ARRAY_MAX];
			this.logicalPageList = new LogicalPageInfo[PAGE_WIDTHS_ARRAY_MAX];
			this.physicalPageMarginBoundsSize = Size.Empty;
			this.printerClipError = new string[] { "HP LaserJet 4Si", "HP LaserJet 6L", "Hewlett Packard LaserJet 6L", "HP LaserJet 6L (PCL)", "HP DeskJet 870cxi"};
            this.physicalPaperSizeDirtyFlag = true;

			this.grid = grid;
		}
		#endregion	//Constructor

		#region Properties

		internal PrintDocument PrintDocument
		{
			get
			{
				if ( this.printDocument == null )
				{
					this.printDocument = new PrintDocument();
					this.printDocument.PrinterSettings.FromPage = 1;
					this.printDocument.PrinterSettings.ToPage = 1;
					this.printDocument.PrinterSettings.MinimumPage = 1;					
				}
				return this.printDocument;
			}
			set
			{
				if ( this.printDocument != value )
				{
					this.printDocument = value;
				}
				if ( this.printDocument.PrinterSettings.FromPage == 0 )
				{
					this.printDocument.PrinterSettings.FromPage = 1;
					this.printDocument.PrinterSettings.MinimumPage = 1;
				}
				if ( this.printDocument.PrinterSettings.ToPage == 0 )
				{
					this.printDocument.PrinterSettings.ToPage = 1;
				}

                this.physicalPaperSizeDirtyFlag = true;
			}
		}

		internal bool CalledFromPrint
		{
			set
			{
				if ( this.calledFromPrint != value )
				{
					this.calledFromPrint = value;
				}
			}
		}

		internal Page CurrentPrintingPage
		{
			get
			{
				if ( this.currentPrintingPage == null )
					this.currentPrintingPage = new Page(0,0);
				return this.currentPrintingPage;
			}
		}

		#endregion // Properties

		internal LogicalPageInfo GetLogicalPageInfo ( int logicalPage )
		{
			return this.logicalPageList[logicalPage];
		}

		private void SetPageHOrigin ( int page, long origin )
		{
			this.pageHOrigin[page] = origin;
		}

		private long GetPageHOrigin ( int page )
		{
			return this.pageHOrigin[page];
		}

		private int AdjustScrollOffsetForWholeCells ( VisibleRow vr, int scrollOffset )
		{
			UltraGridRow row = vr.Row;
			UltraGridLayout printLayout = this.grid.PrintLayout;
			ColScrollRegion scrollRegion = printLayout != null ? printLayout.ActiveColScrollRegion : null;
			GridBagLayoutManager layoutManager = (row != null ? row.LayoutManager : null) as GridBagLayoutManager;

			if ( scrollRegion == null || row == null || printLayout == null || layoutManager == null ||
				 false == row.UseRowLayoutResolved )
				return 0;
			
			Rectangle rect = vr.GetDimensions( scrollRegion, VisibleRowDimensions.OutsideRow, DimOriginBase.Normalized);
			LayoutContainerCalcSize lcSize = row.Band.GetCachedLayoutContainerCalcSize();

			lcSize.Initialize( rect.Size );

			GridBagLayoutItemDimensionsCollection dimensions = layoutManager.GetLayoutItemDimensions( lcSize, null );
			int cutOffPoint = -scrollOffset;
			GridBagLayoutItemDimensions dimension = null;

			foreach ( ILayoutItem item in layoutManager.LayoutItems )
			{
				GridBagLayoutItemDimensions dim = dimensions.Exists( item ) ? dimensions[item] : null;

				if ( dim != null )
				{
					Rectangle bounds = dim.Bounds;

					if ( bounds.Top < cutOffPoint && bounds.Bottom > cutOffPoint )
					{
						if ( dimension != null && bounds.Top >= dimension.Bounds.Top )
							continue;

						dimension = dim;
					}
				}
			}

			if ( dimension != null )
				return Math.Max( 0, cutOffPoint - dimension.Bounds.Top );

			return 0;
		}

		internal ClipRowBehavior ClipRowBehaviorResolved
		{
			get
			{
                ClipRowBehavior behavior = this.LogicalPageLayoutInfoHolder == null ? ClipRowBehavior.Default : this.LogicalPageLayoutInfoHolder.ClipRowBehavior;

				if ( behavior == ClipRowBehavior.Default )
					behavior = ClipRowBehavior.PixelBased;

				return behavior;
			}
		}

		private void CalculateFirstRows()
		{
            if (this.IsPrintingCards)
            {
                this.CalculateFirstCards();
                return;
            }

			if ( this.grid.PrintLayout.Rows.VisibleRowCount <=0 )
			{
				this.AddLogicalPrintPage(null);
				return;
			}
			UltraGridRow row		= this.grid.PrintLayout.Rows.GetFirstVisibleRow();		
			RowScrollRegion rr		= this.grid.PrintLayout.RowScrollRegions[0];
			bool  addednewPage = true;
			addednewPage = this.AddLogicalPrintPage(row);
			if( addednewPage	== false)
				return;
			int scrollOffset	= 0;
			
            ClipRowBehavior clippingBehavior = this.ClipRowBehaviorResolved;			
			

			do
			{				
				int	 bottompos	    = this.LogicalPageLayoutInfoHolder.PageFooterHeight == -1 ? 0 : LogicalPageLayoutInfoHolder.PageFooterHeight;
				int headerHeight	= this.LogicalPageLayoutInfoHolder.PageHeaderHeight == -1 ? 0 : 

									this.LogicalPageLayoutInfoHolder.PageHeaderHeight;

				headerHeight = headerHeight +
							   this.grid.PrintLayout.GetBorderThickness(LogicalPageLayoutInfoHolder.PageHeaderBorderStyle) * 2;

				bottompos    = bottompos + 
							   this.grid.PrintLayout.GetBorderThickness(LogicalPageLayoutInfoHolder.PageFooterBorderStyle) * 2;

				// convert margin bounds to total extent and set up rr appropriately
				//
                double totalExtent = this.PhysicalPageMarginBoundsSize.Height;
                totalExtent = totalExtent / scaleFactor;
                totalExtent = totalExtent - (bottompos + headerHeight);


				rr.Origin = headerHeight;
				rr.Height = (int)totalExtent;
				rr.SetFirstRow ( row );
				rr.scrollOffset = scrollOffset;	
				
				// skip the usual fix up
				//
				rr.SetDestroyVisibleRows();

				// generate the visible rows
				//
				rr.RegenerateVisibleRows();

				// get them
				//
				VisibleRowsCollection vrc = rr.VisibleRows;

				int count = vrc.Count;

				if ( count == 0 )
				{
					this.AddLogicalPrintPage(null);
					return;
				}

				int numRowsForThisPage = 0;

				for ( int i = 0; i < count; i ++ )
				{
					numRowsForThisPage++;
					
					// last visible row 
					//
					VisibleRow vr = vrc[i];

					// last visible row
					row = vr.Row;

					int pos = vr.Top;
					int ext = vr.GetTotalHeight();

					// check if that is off the page
					//
					int extent = rr.Extent;
					if ( pos > extent && i == 0 )
					{
						//  the headers are too tall to print so give up.
						ErrorEventArgs e = new ErrorEventArgs( ErrorType.Printing, Shared.SR.GetString( "HeadersAreTooTallToPrint_Text" ));

						this.grid.FireEvent( GridEventIds.Error, e );

						if ( !e.Cancel )
						{
							Form parentForm	= this.grid.PrintLayout.Form;

							MessageBoxButtons buttons = MessageBoxButtons.OK;
							Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( parentForm, e.ErrorText, Shared.SR.GetString( "PrintingError_Dialog_Title" ),
								buttons, System.Windows.Forms.MessageBoxIcon.Error);
						}

						return;
					}

					if ( pos + ext > extent )
					{
						if ( numRowsForThisPage == 1 )
						{
							scrollOffset = pos - extent;

							if ( clippingBehavior == ClipRowBehavior.CellBased )
							{
                                int adjustedScrollOffset = this.AdjustScrollOffsetForWholeCells(vr, scrollOffset);

                                // Only adjust the offset if the adjustment is less than the extent;
                                // otherwise the row can't be clipped at a cell boundary.
                                //
								if ( adjustedScrollOffset < extent )
									scrollOffset += adjustedScrollOffset;
							}
						}
						else
						{
							scrollOffset = 0;
						}

						rr.SetFirstRow( row );
						rr.scrollOffset = scrollOffset;
						rr.RegenerateVisibleRows();
						addednewPage = this.AddLogicalPrintPage( row, scrollOffset);
						break;
					}
					else
						addednewPage = false;
				}
			}while ( addednewPage );

		}



        private void CalculateHorizontalOrigins()
        {
            if (!this.IsPrintingCards)
            {
                this.GetBandsOverallWidth(true);
                return;
            }
            this.CalculateCardViewHorizontalOrigins();
        }

		private void SetScaleFactor()
		{
            this.physicalPaperSizeDirtyFlag = true;

            int pagesToFitTo = this.logicalPageLayoutInfoHolder.FitWidthToPages;
			this.scaleFactor = 1.0;

			if ( pagesToFitTo > 0 )
			{
				double	totalColsWidth = this.grid.PrintLayout.BandsOverallExtent;

				double allowedWidth = this.PhysicalPageMarginBoundsSize.Width * pagesToFitTo;
				
				double bandsOverallWidth = this.GetBandsOverallWidth( false );
				if (bandsOverallWidth > allowedWidth)
				{
                    this.scaleFactor = allowedWidth / totalColsWidth;

					bandsOverallWidth = this.GetBandsOverallWidth(false);
					while (bandsOverallWidth > allowedWidth)
					{
						// reduce the scale factor in 0.001 steps until the bands fit.
						this.scaleFactor -= 0.001;
						bandsOverallWidth = this.GetBandsOverallWidth(false);
					}
				}
			}
		}

		internal LogicalPageLayoutInfo DefaultLayoutInfo
		{
			get
			{
				if ( this.defaultLayoutInfo == null )
				{
					this.defaultLayoutInfo = new LogicalPageLayoutInfo( this.grid );
				}
				return this.defaultLayoutInfo;
			}
		}

		internal PrintPreviewSettings PrintPreviewSettings
		{
			get
			{
				if (this.printPreviewSettings == null )
					this.printPreviewSettings = new PrintPreviewSettings();

				return this.printPreviewSettings;
			}
		}

		private void CalculatePageDimensions()
		{
			// setup the cursor
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// calculate logical page width and height 
			ResetLayoutInfoHolder();
			SetScaleFactor();
			CalculateHorizontalOrigins();
			CalculateFirstRows();
			this.hasCalculatedPageDimensions = true;

			// reset the cursor
			Cursor.Current = oldCursor;
		}


		private bool HasCalculatedPageDimensions
		{
			get {return this.hasCalculatedPageDimensions;}
		}
		internal LogicalPageLayoutInfo LogicalPageLayoutInfoHolder
		{
			get
			{
				if ( this.logicalPageLayoutInfoHolder == null )
				{
					this.logicalPageLayoutInfoHolder = new LogicalPageLayoutInfo( this.grid );
				}
				return this.logicalPageLayoutInfoHolder;
			}
		}

		internal LogicalPageInfo CurrentPrintingLogicalPageInfo
		{
            get { return this.GetLogicalPageInfo(this.currentPrintingPage.y); }
		}

		private void ResetLayoutInfoHolder()
		{
			if ( this.defaultLayoutInfo == null )
				this.LogicalPageLayoutInfoHolder.Reset();
			else
			{
				if ( this.LogicalPageLayoutInfoHolder != null )
					this.logicalPageLayoutInfoHolder = this.defaultLayoutInfo.Copy();
			}
		}

		// starts a new page
		private bool AddLogicalPrintPage( UltraGridRow row )
		{
			return AddLogicalPrintPage ( row, 0 );
		}

		// starts a new page
		private bool AddLogicalPrintPage( UltraGridRow row, int scrollOffset )
		{			
			this.ResetLayoutInfoHolder();

			// fire cancelable LogicalPrintPage event
			CancelableLogicalPrintPageEventArgs e = new CancelableLogicalPrintPageEventArgs ( this.printDocument, 
				logicalPageLayoutInfoHolder, this.logicalPageDimensions.Height + 1);

			this.grid.FireEvent( GridEventIds.InitializeLogicalPrintPage, e );
			if ( e.Cancel )
				return false; 
			
			CalculateHeaderFooterHeights();

			this.logicalPageList[this.logicalPageDimensions.Height] = new LogicalPageInfo ( row, this.logicalPageLayoutInfoHolder, scrollOffset);

			this.logicalPageDimensions.Height++;

			// If we are printing all the pages just return true to let the
			// logical pages stack up until we have all of the pages in the doc.
			if ( (this.PrintDocument.PrinterSettings.PrintRange == PrintRange.AllPages ) )
				return true;

			// just return true if we haven't hit our last page 
			if ( (this.logicalPageDimensions.Height * 
				this.logicalPageDimensions.Width)  
				<= this.printDocument.PrinterSettings.ToPage )
				return true;

			return false; 
		}


		private void CalculateHeaderFooterHeights()
		{
			// Calculate header and footer. create the cached fonts
			// first.
			//
			if ( this.logicalPageLayoutInfoHolder.PageFooterHeight == -1 && 
				this.logicalPageLayoutInfoHolder.PageFooter != null  &&
				this.logicalPageLayoutInfoHolder.PageFooter.Length > 0)
			{
				Infragistics.Win.AppearanceData appData = new Infragistics.Win.AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.AllRender | AppearancePropFlags.ImageVAlign;

				this.ResolveSpecifiedAppearance(ref appData,
					ref flags,
					this.logicalPageLayoutInfoHolder.HasPageFooterAppearanceBeenModified	? 
					this.logicalPageLayoutInfoHolder.PageFooterAppearance	: null,
					StyleUtils.Role.PageFooter);
				
				// calc the heights of the three sections
				string[] sections = (this.logicalPageLayoutInfoHolder.PageFooter == null ? 
					"" : this.logicalPageLayoutInfoHolder.PageFooter).Split(new char[] {'\t'});

				Size sLeft = this.grid.PrintLayout.CalculateFontSize( ref appData, sections.Length >= 1 && sections[0].Length > 0  ? sections[0] : "lWg");
				Size sCenter = this.grid.PrintLayout.CalculateFontSize( ref appData, sections.Length >= 2 && sections[1].Length > 0 ? sections[1] : "lWg");
				Size sRight  = this.grid.PrintLayout.CalculateFontSize( ref appData, sections.Length >= 3 && sections[2].Length > 0 ? sections[2] : "lWg");

				this.logicalPageLayoutInfoHolder.PageFooterHeight = Math.Max(Math.Max(sLeft.Height, sCenter.Height), sRight.Height);

				// add the margin that will be added in drawing the rect
				// 
				this.logicalPageLayoutInfoHolder.PageFooterHeight +=4;
			}

			if ( this.logicalPageLayoutInfoHolder.PageHeaderHeight == -1 && 
				this.logicalPageLayoutInfoHolder.PageHeader != null  &&
				this.logicalPageLayoutInfoHolder.PageHeader.Length > 0)
			{
				Infragistics.Win.AppearanceData appData = new Infragistics.Win.AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.AllRender | AppearancePropFlags.ImageVAlign;

				this.ResolveSpecifiedAppearance(ref appData,
					ref flags,
					this.logicalPageLayoutInfoHolder.HasPageHeaderAppearanceBeenModified	? 
					this.logicalPageLayoutInfoHolder.PageHeaderAppearance	: null,
					StyleUtils.Role.PageHeader);
				
				
				// calc the heights of the three sections
				string[] sections = (this.logicalPageLayoutInfoHolder.PageHeader == null ? 
					"" : this.logicalPageLayoutInfoHolder.PageHeader).Split(new char[] {'\t'});

				Size sLeft = this.grid.PrintLayout.CalculateFontSize( ref appData, sections.Length >= 1 && sections[0].Length > 0  ? sections[0] : "lWg");
				Size sCenter = this.grid.PrintLayout.CalculateFontSize( ref appData, sections.Length >= 2 && sections[1].Length > 0 ? sections[1] : "lWg");
				Size sRight  = this.grid.PrintLayout.CalculateFontSize( ref appData, sections.Length >= 3 && sections[2].Length > 0 ? sections[2] : "lWg");

				this.logicalPageLayoutInfoHolder.PageHeaderHeight = 
					Math.Max(Math.Max(sLeft.Height, sCenter.Height), sRight.Height);

				// add the margin that will be added in drawing the rect
				// 
				this.logicalPageLayoutInfoHolder.PageHeaderHeight += 4;
			}
            

        }

		

        internal void InternalResolveHeaderAppearance( ref Infragistics.Win.AppearanceData appData,
			ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			this.ResolveSpecifiedAppearance( ref appData, ref requestedProps,
                CurrentPrintingLogicalPageInfo.LogicalPageLayoutInfo.HasPageHeaderAppearanceBeenModified				?
				CurrentPrintingLogicalPageInfo.LogicalPageLayoutInfo.PageHeaderAppearance				: null,
				StyleUtils.Role.PageHeader);
		}

		internal void InternalResolveFooterAppearance( ref Infragistics.Win.AppearanceData appData,
			ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			this.ResolveSpecifiedAppearance( ref appData, ref requestedProps,
				CurrentPrintingLogicalPageInfo.LogicalPageLayoutInfo.HasPageFooterAppearanceBeenModified				?
				CurrentPrintingLogicalPageInfo.LogicalPageLayoutInfo.PageFooterAppearance				: null,
				StyleUtils.Role.PageFooter);
		}

		internal void ResolveSpecifiedAppearance( ref Infragistics.Win.AppearanceData appData,
			ref Infragistics.Win.AppearancePropFlags requestedProps, Infragistics.Win.Appearance app, StyleUtils.Role role )
		{
			//general property need to fall back on the layout
			//

			ResolveAppearanceContext context =
				new ResolveAppearanceContext( typeof( UltraGridLayout ), requestedProps );

			context.Role = StyleUtils.GetRole( this.grid.PrintLayout, role, out context.ResolutionOrder );

			AppStyling.RoleState state = AppStyling.RoleState.Normal;

			// check the context's resolution order structure
			//
			if ( context.ResolutionOrder.UseStyleBefore )
				StyleUtils.ResolveAppearance( state, ref appData, ref context );

			// render the local or style-based border color after the style, if specified
			//
			if ( app != null &&
				 context.ResolutionOrder.UseControlInfo )
				app.MergeData( ref appData, ref context.UnresolvedProps );
						
			if ( context.ResolutionOrder.UseStyleAfter )
				StyleUtils.ResolveAppearance( state, ref appData, ref context );

			if ( context.UnresolvedProps == 0 )
				return;

			// Setting Transparency to true should affect only cell colors. 
			// Row, band, and layout appearances' image backcolor is not transparency sensitive.
			// 
			//If backcolor's alpha is 0, continue setting back colors. BackColor can 
			// be transparent and still have a valid appearance.
			//
			AppearancePropFlags unresolvedColorProps = requestedProps &
									(AppearancePropFlags.BackColor | AppearancePropFlags.BackHatchStyle);
			requestedProps &= ~unresolvedColorProps;
			
			this.grid.PrintLayout.ResolveAppearance( ref appData, ref context );
			
			//Restore the flags back to resolve BackColor of image if Transparent is true
			requestedProps |= unresolvedColorProps;
			
		}


		internal void ShowPrintPreviewDialog()
		{
			this.physicalPaperSizeDirtyFlag = true;
			
			using ( PrintPreviewDialog ppdialog = new PrintPreviewDialog() )
			{
				ppdialog.Document = this.PrintDocument;

				//since its a new instance of the dialog...
				//re-set the zoom and dialog size from the previous one.		
				if ( this.printPreviewSettings != null && this.printPreviewSettings.Zoom != -1.0 && ppdialog.PrintPreviewControl != null )
					ppdialog.PrintPreviewControl.Zoom = this.printPreviewSettings.Zoom;

				ppdialog.Height = 500;
				ppdialog.Width  = 400;
				if ( this.PrintPreviewSettings.DialogLeft != -1 
					|| this.PrintPreviewSettings.DialogTop != -1 )
					ppdialog.StartPosition = FormStartPosition.Manual;
				if ( this.PrintPreviewSettings.DialogLeft != -1 )
					ppdialog.Left = this.PrintPreviewSettings.DialogLeft;
				if ( this.PrintPreviewSettings.DialogTop != -1 )
					ppdialog.Top = this.PrintPreviewSettings.DialogTop;
				if ( this.PrintPreviewSettings.DialogHeight != -1 )
					ppdialog.Height = this.PrintPreviewSettings.DialogHeight;
				if ( this.PrintPreviewSettings.DialogWidth != -1 )
					ppdialog.Width = this.PrintPreviewSettings.DialogWidth;
				if ( this.PrintPreviewSettings.DialogCaption != null )
					ppdialog.Text = this.PrintPreviewSettings.DialogCaption;
				if ( this.PrintPreviewSettings.DialogIcon != null )
					ppdialog.Icon = this.PrintPreviewSettings.DialogIcon;

				ppdialog.ShowDialog();
				
				ppdialog.Document = null;
			}
		}		
		
		private void SetStartPage()
		{
			// AllPages or CurrentPage
			if (this.PrintDocument.PrinterSettings.PrintRange == PrintRange.AllPages ) 
			{
				// pagenumber = 0 should be the first page to print
				this.CurrentPrintingPage.Reset();
			}
			else // PrintRange.SomePages
			{  
				// for ranges, we use the start page
				int firstPageToPrint = PrintDocument.PrinterSettings.FromPage;
				ConvertPhysicalToLogicalPage(this.CurrentPrintingPage,firstPageToPrint);
			}
		}
		private void ConvertPhysicalToLogicalPage(Page LogicalPage,int PhysicalPage)
		{
			if ( PhysicalPage == 1 )
			{
				LogicalPage.x = 0;
				LogicalPage.y = 0;
			}
			else
			{
				// set logical page x and y equal to the remainder and quotient 
				// of the division of the physical page by the number of logical 
				// pages in the x direction
				//
				PhysicalPage = PhysicalPage - 1;
				LogicalPage.x = PhysicalPage % this.logicalPageDimensions.Width;
				LogicalPage.y = PhysicalPage / this.logicalPageDimensions.Width;
			}
		}

		// loop through all the bands and cols checking union of extents.
		// return the widest total extent of all the bands
		//
		private double GetBandsOverallWidth(bool addPageHOrgin)
		{
			if ( this.grid.PrintLayout != null)
			{
				this.grid.PrintLayout.ColScrollRegions.DirtyMetrics();

				UltraGridBand band			= null;
                UltraGridBand maxBand       = null;
                double maxTotalExtent = 0;
				double pageExtent			= 0;
				double totalExtent			= 0;
                int totalBandsCount = this.grid.PrintLayout.SortedBands.Count;
                
                for (int i = 0; i < totalBandsCount; i++)
				{
                    band = this.grid.PrintLayout.SortedBands[i];
                    pageExtent = 0;
                    totalExtent = 0;
                    GetBandOverallWidth(ref pageExtent, ref totalExtent, band, false);
                    if (totalExtent > maxTotalExtent)
                    {
                        maxTotalExtent = totalExtent;
                        maxBand = band;
                    }
				}

                this.logicalPageDimensions.Width = 1;
                this.logicalPageDimensions.Height = 0;
                pageExtent = 0;
                totalExtent = 0;
                GetBandOverallWidth(ref pageExtent, ref totalExtent, maxBand, addPageHOrgin);
                
                return maxTotalExtent;
            }
            return 0;
        }

		private void GetBandOverallWidth( ref double pageExtent, 
            ref double totalExtent, UltraGridBand band, bool addPageHOrigin)
		{
			// check for null band and number of columns in the band
			//
			if(band == null || 
                band.Columns == null || 
                this.grid.PrintLayout == null || 
                this.grid.PrintLayout.SortedBands == null)
				return;

			Size pageMarginBoundsSize = this.PhysicalPageMarginBoundsSize;

			
			// return if the band is hidden
			//
			if ( band.HiddenResolved )
				return;


			// get the headers
			//
			HeadersCollection headers = band.OrderedHeaders;

			// get the col scrol regions
			ColScrollRegionsCollection csrs = this.grid.PrintLayout.GetColScrollRegions(false);
			csrs.InitializeMetrics();


			if ( headers != null )
			{
				int i;

				// create an array of ranges
				//
				List<Range> columnWidthRanges = new List<Range>();
				int totalEndOrigin = 0;

				// iterate over the columns
				//
                for (i = 0; i < band.Columns.Count; i++)
				{    
					// get the col
					//
                    UltraGridColumn col = band.Columns[i];

					// it could have been hidden
					//
					if ( col == null || col.HiddenResolved )
						continue;

					int headerOverallOrigin = col.Header.OverallOrigin;
					int headerExtent = col.Header.Extent;
                    if (band.GroupsDisplayed && band.RowLayoutStyle != RowLayoutStyle.GroupLayout
                        && col.Group != null && col.LastItemInLevel)
					{
						Rectangle headerRectangle = Rectangle.Empty;
						Rectangle dummy = Rectangle.Empty;
						col.Group.CalculateHeaderRect( ref headerRectangle, ref dummy );
						headerExtent = headerRectangle.Width - col.RelativeOrigin;
					}

					// check the total extent
					//
                    totalEndOrigin = Math.Max(totalEndOrigin, headerOverallOrigin + headerExtent);
					
					// add the range
					//
                    columnWidthRanges.Add(new Range(headerOverallOrigin, headerOverallOrigin + headerExtent));
				}


				// sort
				//
                columnWidthRanges.Sort();

				// add the total
				//
                columnWidthRanges.Add(new Range(totalEndOrigin, totalEndOrigin));
			
				// for each range, if it fits nicely with the remaining page space, cool.
				// if that does not fit, then fill up this page. continue until you finish
				// all the ranges.
				double currentRangeOrigin	= pageExtent;
                ColumnClipMode ccm = this.LogicalPageLayoutInfoHolder == null ? ColumnClipMode.Default : this.LogicalPageLayoutInfoHolder.ColumnClipMode;

                //Check if the band is caption group layout and UseRowLayout to Standard
                //If yes then do not allow repeatable columns .These two layouts does not work with that
                if (ccm == ColumnClipMode.Default)
                    ccm = band.GroupsDisplayed == false && band.UseRowLayoutResolved == false ? ColumnClipMode.RepeatClippedColumns : ColumnClipMode.CutOffColumns;
                
                
				for ( i = 0; i <  columnWidthRanges.Count; i++ )
				{
					// get the current range
					Range currentRange = columnWidthRanges[i];
					
					//While a range fits, just fill up the page 
					while ( ( this.scaleFactor * ( currentRange.start - currentRangeOrigin ) ) > 
						pageMarginBoundsSize.Width )
					{
                        
						currentRangeOrigin			= currentRangeOrigin + ( pageMarginBoundsSize.Width - 2 )
							/ this.scaleFactor;

                        // circular repeatable columns have a width of 0
                        StartNewPage(ref pageExtent, ref totalExtent, (long)currentRangeOrigin, 0, addPageHOrigin);
                        
					}

					// if the setting is set to repeat clipped headers, check if the header
					// at the current range includes the entire header. if it does not, then
					// manually start a new page and set up the current range correctly.
					//
                    if (ColumnClipMode.RepeatClippedColumns == ccm &&
                        ( this.scaleFactor * ( currentRange.end - currentRangeOrigin ) >
                        pageMarginBoundsSize.Width ) )
					{
						// if the range is bigger than a page do not create a new page
						//
						bool exceedsPage = ( this.scaleFactor * (currentRange.end - currentRange.start) > 
							pageMarginBoundsSize.Width );

                        // the row selector range isn't moved to a new page
                        //
                        if (!exceedsPage && Math.Abs(band.GetOrigin(BandOrigin.RowSelector) - currentRange.start) <= 2)
                        {
                            if ( band.Index == 0 || !band.Layout.ViewStyleImpl.HasMultiRowTiers )
                                exceedsPage = true;                            
                        }

						if ( !exceedsPage )
						{
							StartNewPage( ref pageExtent, ref totalExtent, (long)currentRange.start, (long)( currentRange.end - currentRange.start ), addPageHOrigin);
							currentRangeOrigin = currentRange.start;
						}
					}


					// if this is the last range (last column) add any space left, since we keep adjusting the 
					// orgin appropriately instead of extent
					//
                    if ( columnWidthRanges.Count - 1 == i )
					{
						// subtract the pageextent from the page content width for space left
						//
						double spaceLeft = this.scaleFactor	* ( currentRange.end - currentRangeOrigin ) - pageExtent;
						
						
						// add it to the page extent
						//
						if ( spaceLeft > 0 )
						{
							pageExtent += spaceLeft;
							totalExtent += spaceLeft;
						}
					}

				}
			}

		}

        internal Size PhysicalPageMarginBoundsSize
        {
            get
            {
                if (this.physicalPaperSizeDirtyFlag)
                {
                    this.physicalPageMarginBoundsSize = new Size(printDocument.DefaultPageSettings.PaperSize.Width, printDocument.DefaultPageSettings.PaperSize.Height);

                    if (this.printDocument != null && this.printDocument.DefaultPageSettings != null && this.printDocument.DefaultPageSettings.Landscape)
                    {
                        this.physicalPageMarginBoundsSize = new Size(this.physicalPageMarginBoundsSize.Height, this.physicalPageMarginBoundsSize.Width);
                    }


                    if (this.printDocument is Infragistics.Win.Printing.UltraPrintDocument)
                        this.physicalPageMarginBoundsSize = ((Infragistics.Win.Printing.UltraPrintDocument)this.printDocument).CalculateAvailablePageSize(this.physicalPageMarginBoundsSize);
                    
                    this.physicalPageMarginBoundsSize.Width -= (this.printDocument.DefaultPageSettings.Margins.Right + this.printDocument.DefaultPageSettings.Margins.Left);
                    this.physicalPageMarginBoundsSize.Height -= (this.printDocument.DefaultPageSettings.Margins.Bottom + this.printDocument.DefaultPageSettings.Margins.Top);

                    // subtract any borders that the print layout needs to print
                    UltraGridLayout printLayout = this.grid.PrintLayout;
                    this.physicalPageMarginBoundsSize.Height -= printLayout.GetBorderThickness(printLayout.BorderStyle) * 2;
                    this.physicalPageMarginBoundsSize.Width -= printLayout.GetBorderThickness(printLayout.BorderStyle) * 2;

                    this.physicalPaperSizeDirtyFlag = false;
                }

                return this.physicalPageMarginBoundsSize;
            }
        }

        private void StartNewPage(ref double pageExtent, ref double totalExtent, long origin, double colWidth, bool addPageHOrigin)
		{
			// pageSpaceLeft
			//
			totalExtent += ( this.PhysicalPageMarginBoundsSize.Width - pageExtent );
			pageExtent += ( this.PhysicalPageMarginBoundsSize.Width - pageExtent );

            colWidth = colWidth * this.scaleFactor;

            pageExtent = pageExtent + colWidth;
			totalExtent = totalExtent + colWidth;

			if ( addPageHOrigin )
			{
                long pg = origin;

                this.SetPageHOrigin( this.logicalPageDimensions.Width, pg );
                this.logicalPageDimensions.Width++;

			}

            pageExtent = colWidth;
			
		}
        
		internal void PrintPage (object sender, PrintPageEventArgs ev )
		{
			
			// get the graphics
			//
            Graphics graphics = ev.Graphics;

            if (this.scaleFactor != 1)
            {
                graphics.PageScale = (float)this.scaleFactor;
            }

			// set the flag to avoid row elements resolving their width 
			// after proportional colums
			//
			this.grid.IsPrinting = true;

			System.Drawing.Rectangle marginBounds = ev.MarginBounds;

            if (this.scaleFactor != 1)
            {
                marginBounds.X = (int)((double)marginBounds.X / this.scaleFactor);
                marginBounds.Y = (int)((double)marginBounds.Y / this.scaleFactor);
                marginBounds.Width = (int)((double)marginBounds.Width / this.scaleFactor);
                marginBounds.Height = (int)((double)marginBounds.Height / this.scaleFactor);
            }

			// set up print layout elements rect
			//
			this.grid.PrintLayout.UIElementInternal.Rect = marginBounds;
		
			// get the horizontal origin
			//
			long hOrigin = this.GetPageHOrigin(this.CurrentPrintingPage.x );		
			

			// If no pages are stored, just exit.
			if (this.logicalPageList.Length == 0)
				return;

			// get the first visible row for the current printing page
			//
			LogicalPageInfo lpi	= this.GetLogicalPageInfo( this.CurrentPrintingPage.y );

			if ( this.IsPrintingCards )
			{
				// Set up the first printed row.
				//
				UltraGridLayout layout = this.grid.PrintLayout;
				layout.Rows.FirstVisibleCardRow = lpi.FirstRow;

				// We need to have our element tree created before we can set up
				// the scroll position and sizes. So call VerifyChildElements so that
				// the child elements are initialized.				
				layout.UIElementInternal.VerifyChildElements(true);
				
				// Get hold of the card area ui element.
				CardAreaUIElement cardAreaUIElement = layout.UIElementInternal.GetDescendant(typeof(CardAreaUIElement)) as CardAreaUIElement;
				if ( null != cardAreaUIElement )
				{					
					// Set up scroll offsets.
					//
					cardAreaUIElement.CardAreaScrollRegionVerticalOffset = lpi.ScrollOffset;
					layout.UIElementInternal.DirtyChildElements(true);
					layout.UIElementInternal.VerifyChildElements(true);

					CardAreaScrollRegionUIElement scrollRegionUIElement =
						cardAreaUIElement.GetDescendant(typeof(CardAreaScrollRegionUIElement)) as CardAreaScrollRegionUIElement;
					if ( scrollRegionUIElement != null )
					{												
						// Set up the horizontal page offset
						//
                        AdjustCardElementHorizontalPositions(cardAreaUIElement, (int)-hOrigin);

                        // If the clip row behavior is cell-based, then remove all the partially displayed
						// elements so as not to print them.
						//
						ClipRowBehavior clipRowBehavior = this.ClipRowBehaviorResolved;
						if ( ClipRowBehavior.CellBased == clipRowBehavior )
						{
							int borderThickness = layout.GetBorderThickness(layout.BorderStyleResolved);

							if (IsAnyCardClipped(scrollRegionUIElement, cardAreaUIElement.Rect.Bottom, true))
							{
								// Get the available page height	
								int availablePageHeight = (int)this.GetAvailablePageHeight(borderThickness);

								// Apply the cutoff mechanism.
								GetPartiallyClippedElements(cardAreaUIElement, 
															cardAreaUIElement.Rect.Bottom,
															availablePageHeight,
															true, 
															ClippedElementAction.Replace, 
                                                            PrintManager.typesToExcludeFromClippingInCardViewPrinting
                                                            );
							}


							if (IsAnyCardClipped(scrollRegionUIElement, cardAreaUIElement.Rect.Right, false))
							{
								// Get the available page width
								int availablePageWidth = (int)this.GetAvailablePageWidth(borderThickness);

								// Apply the cutoff mechanism.
								GetPartiallyClippedElements(cardAreaUIElement, 
															cardAreaUIElement.Rect.Right,
															availablePageWidth,
															false,
															ClippedElementAction.Replace,
                                                            typesToExcludeFromClippingInCardViewPrinting
                                                            );
							}
							
						}
					}
				}
			}
			else
			{
				// set up row scroll region appropriately
				//
				this.grid.PrintLayout.RowScrollRegions[0].scrollOffset	= lpi.ScrollOffset;
				this.grid.PrintLayout.RowScrollRegions[0].SetFirstRow( lpi.FirstRow );

				// skip the usual fix up
				//
				this.grid.PrintLayout.RowScrollRegions[0].SetDestroyVisibleRows();

				// set up the colscrollregion's position appropriately
				//
				this.grid.PrintLayout.ColScrollRegions[0].Position = (int)hOrigin;
				this.grid.PrintLayout.ColScrollRegions[0].SetDestroyVisibleHeaders();

			}

			// draw the grid's UIElements onto the supplied Graphics instance
			//
			this.grid.PrintLayout.UIElementInternal.Print(graphics, this.textNeedsClipping);

			// reset the flag to avoid row elements resolving their width 
			// after proportional colums
			//
			this.grid.IsPrinting = false;						

			// next page
			//
			ev.HasMorePages = this.NextPageHelper();

			if ( ev.HasMorePages == false )
			{
				this.textNeedsClipping = false;
			}
		}

		private bool NextPageHelper()
		{
			bool hasMorePages = false;			
			
			// move the x up
			//
			this.CurrentPrintingPage.x++;			
			
			// exceeded x range ?
			//
			if ( this.CurrentPrintingPage.x >= this.logicalPageDimensions.Width )
			{
				// reset x
				this.CurrentPrintingPage.x = 0;

				// move the y up
				//
				this.CurrentPrintingPage.y++;

				// check for end of pages
				//
				if ( this.CurrentPrintingPage.y < this.logicalPageDimensions.Height )
					hasMorePages = this.MorePages();
			}
			else
				hasMorePages = this.MorePages();

			// return
			//
			return hasMorePages;
		}

        internal bool HasMorePages
        {
            get
            {
                if (this.printDocument == null) return false;

                // still have rows to process
                if (this.CurrentPrintingPage.y >= this.logicalPageDimensions.Height)
                    return false;

                // moving to next page - but still more pages ?
                return this.MorePages();
            }
        }
		
		internal void BeginPrint (object sender, PrintEventArgs e)
		{
			if ( this.calledFromPrint )
			{
				this.SaveToCache();
                
				CancelablePrintEventArgs args = new CancelablePrintEventArgs (this.PrintDocument,this.DefaultLayoutInfo,this.grid.PrintLayout);
				
				this.grid.FireEvent(GridEventIds.BeforePrint,args);
				if ( args.Cancel )
				{
					e.Cancel = true;
					return;
				}

				if ( this.hasCalculatedPageDimensions && this.HaveCacheValuesChanged() )
					this.hasCalculatedPageDimensions = false;


				this.textNeedsClipping = this.ShouldClipText();
				
			}

			if ( !this.HasCalculatedPageDimensions )

			{
				this.CalculatePageDimensions();				
				this.calledFromPrint = true;			
			}

			if ( (this.PrintDocument.PrinterSettings.PrintRange != PrintRange.AllPages ) &&
				this.PrintDocument.PrinterSettings.FromPage <= 0 )
				this.PrintDocument.PrinterSettings.FromPage = 1;

			if ( ( (this.PrintDocument.PrinterSettings.PrintRange != PrintRange.AllPages ) 
				&& this.PrintDocument.PrinterSettings.FromPage > this.TotalNumberOfPages ) ||
				( this.logicalPageList == null || this.logicalPageList[0] == null ) )
			{
				e.Cancel = true;
				return;
			}
			
			// If printing all pages, start with page 0			
            this.SetStartPage();			
		}


		internal void EndPrint(object sender, PrintEventArgs e)
		{
			// Dispose the printerMetricsGraphics variable.
			this.DisposePrinterMetricsGraphicsHelper();
		}

        internal void DisposePrinterMetricsGraphicsHelper()
        {
            if (this.printerMetricsGraphics != null)
            {
                this.printerMetricsGraphics.Dispose();
                this.printerMetricsGraphics = null;
            }
        }

		private bool ShouldClipText()
		{
		
			bool returnValue = false;
			// clipping behavior set by user
			//  
			if ( this.defaultLayoutInfo.ClippingOverride == ClippingOverride.Default )
			{
				// get printer's name and check against known printers
				//		

				for ( int i = 0; i < this.printerClipError.Length; i++ )
				{
					// get the strings
					string temp1 = this.printDocument.PrinterSettings.PrinterName.ToUpper(CultureInfo.CurrentCulture);
					string temp2 = this.printerClipError[i].ToUpper(CultureInfo.CurrentCulture);

					if ( temp1.IndexOf( temp2 ) != -1 )
						returnValue = true;
				}
			}
			else if ( this.defaultLayoutInfo.ClippingOverride == ClippingOverride.Yes )
			{
				returnValue = true;
			}

			return returnValue;
		}

		private void SaveToCache()
		{
			this.cachedLogicalPageLayoutInfo							   = new LogicalPageLayoutInfo(this.grid);
			this.cachedPrintDocument									   = new PrintDocument();
			this.cachedLogicalPageLayoutInfo.FitWidthToPages				   = this.defaultLayoutInfo.FitWidthToPages;
			this.cachedLogicalPageLayoutInfo.PageFooter					   = this.defaultLayoutInfo.PageFooter;
			this.cachedLogicalPageLayoutInfo.PageFooterBorderStyle			   = this.defaultLayoutInfo.PageFooterBorderStyle;
			this.cachedLogicalPageLayoutInfo.PageFooterHeight				   = this.defaultLayoutInfo.PageFooterHeight;
			this.cachedLogicalPageLayoutInfo.PageHeader					   = this.defaultLayoutInfo.PageHeader;
			this.cachedLogicalPageLayoutInfo.PageFooterBorderStyle			   = this.defaultLayoutInfo.PageHeaderBorderStyle;
			this.cachedLogicalPageLayoutInfo.PageHeaderHeight				   = this.defaultLayoutInfo.PageHeaderHeight;
			this.cachedPrintDocument.DefaultPageSettings					   = (PageSettings) this.PrintDocument.DefaultPageSettings.Clone();
		}

		private bool HaveCacheValuesChanged()
		{
			if ( this.cachedLogicalPageLayoutInfo.FitWidthToPages == this.defaultLayoutInfo.FitWidthToPages &&
				this.cachedLogicalPageLayoutInfo.PageFooter				   == this.defaultLayoutInfo.PageFooter &&
				this.cachedLogicalPageLayoutInfo.PageFooterBorderStyle == this.defaultLayoutInfo.PageFooterBorderStyle &&
				this.cachedLogicalPageLayoutInfo.PageFooterHeight		   == this.defaultLayoutInfo.PageFooterHeight &&
				this.cachedLogicalPageLayoutInfo.PageHeader				   == this.defaultLayoutInfo.PageHeader &&
				this.cachedLogicalPageLayoutInfo.PageFooterBorderStyle == this.defaultLayoutInfo.PageHeaderBorderStyle &&
				this.cachedLogicalPageLayoutInfo.PageHeaderHeight		   == this.defaultLayoutInfo.PageHeaderHeight &&
				!this.defaultLayoutInfo.HasAppearanceChanged &&
				//these are some of the PrintDocument backed by the DefaultPageSettings hence the condition added.
				this.cachedPrintDocument.DefaultPageSettings.Bounds	   == this.PrintDocument.DefaultPageSettings.Bounds &&
				this.cachedPrintDocument.DefaultPageSettings.Landscape	   == this.PrintDocument.DefaultPageSettings.Landscape && 
				this.cachedPrintDocument.DefaultPageSettings.Margins.Equals(this.PrintDocument.DefaultPageSettings.Margins) )
			{
                // When all the conditions are true, only a different paper size indicates a change.
				return (object)this.cachedPrintDocument.DefaultPageSettings.PaperSize != (object)this.PrintDocument.DefaultPageSettings.PaperSize;
			}
			return true;
		}

		private bool MorePages()
		{
			// all pages 
			//
			if (this.PrintDocument.PrinterSettings.PrintRange == PrintRange.AllPages)
			{
                return true;
			}

			// some pages
			//
			
			return this.CurrentPrintingPageNumber <=
				this.PrintDocument.PrinterSettings.ToPage;
		}
		internal int CurrentPrintingPageNumber
		{
			get
			{
				return this.currentPrintingPage.x + 1 + 
					this.currentPrintingPage.y * this.logicalPageDimensions.Width;
			}
		}
		internal int TotalNumberOfPages
		{
			get
			{
				return this.logicalPageDimensions.Height * this.logicalPageDimensions.Width;
			}
		}
		

		internal Graphics PrinterMetricsGraphics
		{
			get
			{
				if ( this.printerMetricsGraphics == null )					
					this.printerMetricsGraphics = this.PrintDocument.PrinterSettings.CreateMeasurementGraphics();

				return this.printerMetricsGraphics;
			}
		}


        internal class BlankUIElement : UIElement
        {
            internal BlankUIElement(UIElement parent)
                : base(parent)
            {
            }
            protected override void DrawBackColor(ref UIElementDrawParams drawParams)
            {
                drawParams.Graphics.FillRectangle(Brushes.White, drawParams.Element.Rect);
            }
        }

        /// <summary>
        /// Defines how the <see cref="GetPartiallyClippedElements"/> method handles the 
        /// element if it's clipped.
        /// </summary>
        private enum ClippedElementAction
        {
            /// <summary>
            /// Don't handle partially clipped elements.
            /// </summary>
            None,

            /// <summary>
            /// Replace the clipped element with a blank control that doesn't draw anything.
            /// </summary>
            Replace,

            /// <summary>
            /// Remove it from the child elements collection.
            /// </summary>
            Remove
        }

        #region IsPrintingCards

        private bool IsPrintingCards
        {
            get
            {
                return this.grid.PrintLayout.SortedBands[0].CardView;
            }
        }

        #endregion //IsPrintingCards        

        #region IsObjectOfType

        private static bool IsObjectOfType(object o, Type[] types)
        {
            foreach (Type type in types)
            {
                if (o.GetType().IsAssignableFrom(type))
                    return true;
            }

            return false;
        }

        #endregion // IsObjectOfType

        #region GetTemporaryCardAreaUIElement
        
        private static CardAreaUIElement GetTemporaryCardAreaUIElement(UltraGridLayout printLayout, Size size, UltraGridRow firstRow)
        {
            // Create card area ui element object.

            UIElement intersectElement = 
                printLayout.UIElementInternal.GetDescendant(typeof(RowColRegionIntersectionUIElement));

            CardAreaUIElement cardAreaUIElement = new CardAreaUIElement(intersectElement, firstRow);
            
            // Set its rectangle.
            cardAreaUIElement.Rect = new Rectangle(0, 0, size.Width, size.Height);
            
            // Build cards.
            cardAreaUIElement.VerifyChildElements(true);

            return cardAreaUIElement;
        }
        #endregion // GetTemporaryCardAreaUIElement

        #region IsAnyCardClipped
        
        private static bool IsAnyCardClipped(CardAreaScrollRegionUIElement cardAreaScrollRegionUIElement, int limit, bool vertical)
        {
            foreach (UIElement element in cardAreaScrollRegionUIElement.ChildElements)
            {
                if ( IsCardElementClipped(element, limit, vertical) )
                    return true;
            }
            return false;
        }
        #endregion // IsAnyCardClipped

        #region IsCardElementClipped
        private static bool IsCardElementClipped(UIElement element, int limit, bool vertical)
        {   
            int extent		= vertical ? element.Rect.Bottom : element.Rect.Right;
            return (extent > limit);
        }
        #endregion // IsCardElementClipped

        #region CalculateFirstCards
        private void CalculateFirstCards()
        {
            UltraGridLayout layout = this.grid.PrintLayout;
             
            if (layout.Rows.VisibleRowCount <= 0)
            {   
                this.AddLogicalPrintPage(null);
                return;
            }
            
            UltraGridRow row = layout.Rows.GetFirstVisibleRow();
            bool addedNewPage = true;
            int visibleIndex = row.VisibleIndex;

            addedNewPage = this.AddLogicalPrintPage(row);
            if (addedNewPage == false)
                return;

            int scrollOffset = 0;
            ClipRowBehavior clippingBehavior = this.ClipRowBehaviorResolved;

            // Create the resuable card area ui element object. This is reused
            // to figure out the details about a card on a page and to dtermine
            // based on that, we can start a new page.
            CardAreaUIElement cardAreaUIElement = null;

            // Get the row colregion intersection element.
            //
            UIElement intersectionElement = layout.UIElementInternal
                .GetDescendant(typeof(RowColRegionIntersectionUIElement) );

            do
            {
                Size availablePageSize = this.GetAvailablePageSize(layout);
                row.ParentCollection.FirstVisibleCard = row;

                // If the card area ui element object used for calulating the dimensions
                // and new pages doesn't exist, get one.
                if (cardAreaUIElement == null)
                    cardAreaUIElement = PrintManager.GetTemporaryCardAreaUIElement(layout, availablePageSize, row);

                int cardsThatCanBeVisible = cardAreaUIElement.TotalVisibleCards;
                int viewAreaHeight = cardAreaUIElement.HeightAvailableForCards;

                // Calulate the height of a card. This should never change.
                int cardheight = cardAreaUIElement.Rect.Height;

                scrollOffset = cardheight;

                // Check the clip behavior setting and if it is set to cell based,
                // reposition the cards appropriately.
                                
                CardAreaScrollRegionUIElement cardAreaScrollRegionUIElement = 
                cardAreaUIElement.GetDescendant(typeof(CardAreaScrollRegionUIElement)) as CardAreaScrollRegionUIElement;

                if (null != cardAreaScrollRegionUIElement )
                {
                                        
                    bool moreCardsRemainToBePrinted = PrintManager.IsAnyCardClipped(cardAreaScrollRegionUIElement, scrollOffset, true);

                    while (moreCardsRemainToBePrinted)
                    {
                        // Adjust the height accordingly.
                        if (clippingBehavior == ClipRowBehavior.CellBased)
                        {
                            scrollOffset = PrintManager.AdjustOffsetForCellBasedCutOffPoint(cardAreaUIElement, scrollOffset, scrollOffset, true, scrollOffset);
                        }
                        
                        addedNewPage = this.AddLogicalPrintPage(row, scrollOffset);

                        scrollOffset += cardheight;

                        moreCardsRemainToBePrinted = PrintManager.IsAnyCardClipped(cardAreaScrollRegionUIElement, scrollOffset, true);

                    }
                }

                row = layout.Rows.GetRowAtVisibleIndexOffset(row, cardsThatCanBeVisible);

                if (row == null)
                    addedNewPage = false;
                else
                    addedNewPage = this.AddLogicalPrintPage(row);


            } while (addedNewPage);
        }
        #endregion // CalculateFirstCards

        #region AdjustOffsetForCellBasedCutOffPoint

        private static int AdjustOffsetForCellBasedCutOffPoint(CardAreaUIElement cardAreaUIElement, int limit, 
                                                                int maxExtent, bool vertical, int scrollOffset)
        {
            
            UIElement[] clippedElements = GetPartiallyClippedElements(cardAreaUIElement, limit, maxExtent, vertical, 
                                                ClippedElementAction.None, typesToExcludeFromClippingInCardViewPrinting);


            int minAlongVert = Int32.MaxValue;

            foreach (UIElement element in clippedElements)
            {
                int alongVert = vertical ? element.Rect.Top : element.Rect.Left;
                
                minAlongVert = Math.Min(alongVert, minAlongVert);
            }

            if (minAlongVert != Int32.MaxValue)
            {
                // Adjust the scroll offset.
                int cutOffPoint = maxExtent - minAlongVert;

                // Adjust the limit.
                if (cutOffPoint > 0 && cutOffPoint < maxExtent )
                {
                    scrollOffset = scrollOffset - cutOffPoint;
                }
            }
            return scrollOffset;

            
        }

        #endregion //AdjustOffsetForCellBasedCutOffPoint

        #region GetPartiallyClippedElements

        /// <summary>
        /// Returns the elements that are clipped. 
        /// </summary>
        /// <param name="containingElement">
        /// Containing element in which <paramref name="limit"/> lies.
        /// </param>
        /// <param name="limit"></param>
        /// <param name="maxExtent">Maximum allowable extent for the card</param>
        /// <param name="vertical">true along y-axis and false along x-axis</param>
        /// <param name="action"></param>
        /// <param name="excludedTypes"></param>
        private static UIElement[] GetPartiallyClippedElements(UIElement containingElement, int limit, 
                                                                int maxExtent, bool vertical, 
                                                                ClippedElementAction action, Type[] excludedTypes)
        {
            List<UIElement> clippedElements = new List<UIElement>();
            PrintManager.GetPartiallyClippedElementsHelper(containingElement, limit, maxExtent, vertical, 
                                                            action, clippedElements, excludedTypes);
            
            return clippedElements.ToArray(); 
        }

        /// <summary>
        /// Helper method for <see cref="GetPartiallyClippedElements"/>
        /// </summary>
        /// <param name="containingElement">
        /// Containing element in which <paramref name="limit"/> lies.
        /// </param>
        /// <param name="limit"></param>
        /// <param name="maxExtent">Maximum allowable extent for the card</param>
        /// <param name="vertical">true along y-axis and false along x-axis</param>
        /// <param name="action"></param>
        /// <param name="clippedElementsList"></param>
        /// <param name="excludedTypes"></param>
        private static void GetPartiallyClippedElementsHelper(UIElement containingElement, int limit, 
                                                                int maxExtent, bool vertical, 
                                                                ClippedElementAction action, 
                                                                List<UIElement> clippedElementsList,  
                                                                Type[] excludedTypes)
        {   
            
            // Since we will be removing elements while traversing, we need to copy the list.
            UIElement[] currentChildElements = ((ArrayList)containingElement.ChildElements).ToArray(typeof(UIElement)) as UIElement[];
            
            foreach (UIElement element in currentChildElements)
            {
                if (element is CellUIElement)
                {
                    UltraGridCell cell = element.GetContext(typeof(UltraGridCell)) as UltraGridCell;
                }

                bool partiallyClipped = !IsObjectOfType(element, excludedTypes) && 
                                            IsElementClipped(element, limit, maxExtent, vertical);

                if (partiallyClipped)
                {
                    clippedElementsList.Add(element);

                    switch (action)
                    {
                        case ClippedElementAction.None:
                            continue;

                        case ClippedElementAction.Replace:
                            // Replace the element with a blank one
                            containingElement.ChildElements.Remove(element);
                            BlankUIElement blankUIElement = new BlankUIElement(containingElement);
                            blankUIElement.Rect =  element.Rect;
                            
                            containingElement.ChildElements.Add(blankUIElement);
                            continue;

                        case ClippedElementAction.Remove:
                            containingElement.ChildElements.Remove(element);
                            continue;
                    }
                }
                else
                {
                    PrintManager.GetPartiallyClippedElementsHelper(element, limit, maxExtent, vertical, action, clippedElementsList, excludedTypes);
                }

                
            }
        }

        #endregion //GetPartiallyClippedElements
        
        #region IsElementClipped

        private static bool IsElementClipped(UIElement element, int limit, int maxExtent, bool vertical)
        {
            #region Checks if card can fit in the page area.
            // If taller card is being printed

            int elementExtent = vertical ? element.Rect.Height : element.Rect.Width;

            if (elementExtent > maxExtent)
                return false;
            #endregion
            
            // top is above the limit
            // but bottom could be below the limit
            // Also ignore element above origin 
            //
            int x = vertical ? element.Rect.Top : element.Rect.Left;
            if ( x < 0 )
                return false;

            int y = vertical ? element.Rect.Bottom : element.Rect.Right;

            if (x < limit)
                return (y > limit);
            return false;
        }

        #endregion //IsElementClipped
        
        #region GetAvailablePageSize

        private Size GetAvailablePageSize()
        {
            UltraGridLayout printLayout = this.grid.PrintLayout;
            return this.GetAvailablePageSize(printLayout);
        }

        private Size GetAvailablePageSize(UltraGridLayout printLayout)
        {
            int borderThickness = printLayout.GetBorderThickness(printLayout.BorderStyleResolved);
            int availablePageWidth = (int)this.GetAvailablePageWidth(borderThickness);
            int availablePageHeight = (int)this.GetAvailablePageHeight(borderThickness);
            return new Size(availablePageWidth, availablePageHeight);
        }

        #endregion // GetAvailablePageSize

        #region GetAvailablePageHeight
        
        private double GetAvailablePageHeight(int borderThickness)
        {
            // Get the available page height            
            double pageFooterHeight = this.LogicalPageLayoutInfoHolder.PageFooterHeight == -1 ?
                                        0 : LogicalPageLayoutInfoHolder.PageFooterHeight;

            double pageHeaderHeight = this.LogicalPageLayoutInfoHolder.PageHeaderHeight == -1 ? 
                                        0 : this.LogicalPageLayoutInfoHolder.PageHeaderHeight;

            pageHeaderHeight += (double)this.grid.PrintLayout.GetBorderThickness(LogicalPageLayoutInfoHolder.PageHeaderBorderStyle) * 2;
            pageFooterHeight += (double)this.grid.PrintLayout.GetBorderThickness(LogicalPageLayoutInfoHolder.PageFooterBorderStyle) * 2;

    
            double availablePageHeight = (double)this.PhysicalPageMarginBoundsSize.Height;
            availablePageHeight = availablePageHeight / this.scaleFactor;
            availablePageHeight -= pageFooterHeight + pageHeaderHeight;

            // Subtract borders that print layout needs to print
            availablePageHeight -= borderThickness * 2;
            return availablePageHeight;
        }

        #endregion // GetAvailablePageHeight
        
        #region GetAvailablePageWidth
        
        private double GetAvailablePageWidth(int borderThickness)
        {
            // Get the available page width
            double availablePageWidth = (double)this.PhysicalPageMarginBoundsSize.Width;
            availablePageWidth = availablePageWidth / this.scaleFactor;
            // Subtract borders that print layout needs to print
            availablePageWidth -= borderThickness * 2;

            return availablePageWidth;
        }

        #endregion // GetAvailablePageWidth

        #region AdjustCardElementHorizontalPositions
        
        private static void AdjustCardElementHorizontalPositions(CardAreaUIElement cardAreaUIElement, int hScrollOffset)
        {
            CardAreaScrollRegionUIElement cardAreaScrollRegionUIElement =
                        cardAreaUIElement.GetDescendant(typeof(CardAreaScrollRegionUIElement)) as CardAreaScrollRegionUIElement;

            if (null != cardAreaScrollRegionUIElement)
            {
                if (hScrollOffset != 0)
                {
                    foreach (UIElement cardElement in cardAreaScrollRegionUIElement.ChildElements)
                    {
                        cardElement.Offset(hScrollOffset, 0);
                        cardElement.DirtyChildElements(true);
                        cardElement.VerifyChildElements(true);
                    }

                    
                }
            }
        }

        #endregion // AdjustCardElementHorizontalPositions      

        #region CalculateCardViewHorizontalOrigins
        
        private void CalculateCardViewHorizontalOrigins()
        {
            
            UltraGridLayout printLayout	= this.grid.PrintLayout;
            if (printLayout.Rows.VisibleRowCount <=0 )
            {
              return;
            }
            
            // Calculate available page width
            Size availablePageSize = this.GetAvailablePageSize(printLayout);

            UltraGridRow row		= printLayout.Rows.GetFirstVisibleRow();		
            CardAreaUIElement cardAreaUIElement =
                            PrintManager.GetTemporaryCardAreaUIElement(printLayout, availablePageSize, row);

            UIElement cardAreaScrollRegionUIElement = cardAreaUIElement.GetDescendant(typeof(RowUIElement));
            
            if (null == cardAreaScrollRegionUIElement )
                return;
                

            int totalDimensionElementDimension, cutOffDimension;
            totalDimensionElementDimension = cardAreaScrollRegionUIElement.Rect.Right;
            this.logicalPageDimensions.Width = 0;
            this.logicalPageDimensions.Height = 0;

            // If the elements can become clipped             
            if (totalDimensionElementDimension > availablePageSize.Width)
            {
                ClipRowBehavior clippingBehavior = this.ClipRowBehaviorResolved;

                // Add the first horizontal page origin.
                cutOffDimension = 0;
                this.SetPageHOrigin(this.logicalPageDimensions.Width, cutOffDimension);
                this.logicalPageDimensions.Width ++;

                cutOffDimension = availablePageSize.Width;

                while (cutOffDimension < totalDimensionElementDimension)
                {
                    if (clippingBehavior == ClipRowBehavior.CellBased)
                    {
                        cutOffDimension = PrintManager.AdjustOffsetForCellBasedCutOffPoint(cardAreaUIElement, availablePageSize.Width, availablePageSize.Width, false, cutOffDimension);
                    }
                    this.SetPageHOrigin(this.logicalPageDimensions.Width, cutOffDimension);
                    this.logicalPageDimensions.Width ++;


                    // Adjust the horizontal position of all the child elements of the scroll region ui
                    // element.
                    PrintManager.AdjustCardElementHorizontalPositions(cardAreaUIElement, -cutOffDimension);

                    cutOffDimension = cutOffDimension + availablePageSize.Width;
                }
            }
            else
            {
                // everything fits in one page across
                this.logicalPageDimensions.Width = 1;
            }
        }

        #endregion // CalculateCardViewHorizontalOrigins

        #region Range Class

        private class Range: IComparable
        {
            internal Range(int start, int end)
            {
                this.start = start;
                this.end = end;
            }

            public int CompareTo(object x)
            {
                if (x == null) return 1;

                int comparison = start.CompareTo(((Range)x).start);

                if (comparison == 0)
                {
                    comparison = end.CompareTo(((Range)x).end);
                }

                return comparison;
            }

            internal int start;
            internal int end;

        } 
        #endregion	// Range Class 
    }
}
#endregion	// PrintManager Class	
