using System;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win;
using System.Runtime.CompilerServices;
namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Provides acess to the row metrics that govern the layout of the grid.
	/// </summary>
	internal class ViewStyleVertical : ViewStyleMultiBase
	{
		internal ViewStyleVertical( UltraGridLayout layout ) : base( layout )
		{
		}

		internal override bool BandHasFixedHeaders( UltraGridBand band )
		{
			if ( null != band )
			{
				return HeaderPlacement.FixedOnTop == band.HeaderPlacementResolved &&
					   band.HeadersAreaVisible &&
					   !band.HiddenResolved;
			}
			else
			{
				foreach ( UltraGridBand b in this.Layout.SortedBands )
				{
					if ( this.BandHasFixedHeaders( b ) )
						return true;
				}
			}
			return false;
		}

		internal override void GetFixedHeaderBands( VisibleRowsCollection visibleRows, UltraGridBand[] headerBands, ref int headerBandCount )
		{
			headerBandCount = 0;

			foreach ( UltraGridBand b in this.Layout.SortedBands )
			{
				if ( this.BandHasFixedHeaders( b ) )
				{
					headerBands[headerBandCount++] = b;
				}
			}
		}

		internal override bool RecreateHeaderList( ColScrollRegion csr )
		{
			bool anyHeadersUpdated = false;

			csr.VisibleHeaders.InternalClear();

			if ( csr.Layout.SortedBands.Count < 1 )
				return false;

			int csrExtent = csr.Extent;
			int csrPosition = csr.Position;

			for ( int i = 0; i < csr.Layout.SortedBands.Count; i++ )
			{
				UltraGridBand band = csr.Layout.SortedBands[i];

				// Get the band origin and extent
				//
				int bandOrigin = csr.GetBandOrigin( band );
				int bandExtent = csr.GetBandExtent( band );

				// If the band has the original fixed header style, then we always
				// show the headers for any band that is in front of the current
				// scroll position and the bands that are after the current
				// scroll position but before the scroll extent, even if the 
				// scroll region is NOT scrollable.
				// 
				if ( !band.UseFixedHeaders )
				{
					// Skip bands that are no at least partially in view
					//
					if ( band.HiddenResolved || bandOrigin + bandExtent < csrPosition )
						continue;

					// Stop once we've gone past the end
					//
					if ( bandOrigin > csrPosition + csrExtent )
						break;					
				}
				else if ( band.HiddenResolved )
				{
					// There is no point in skipping bands with fixed headers
					// if they are not scrollable because all the headers for
					// such bands will be visible all the time
					//
					continue;
				}

				if ( this.AddBandHeaders( csr, band ) )
					anyHeadersUpdated = true;
			}

			return anyHeadersUpdated;
		}

		/// <summary>
		/// Returns the origin to to be used for a band. The priorBand is 
		/// relative to the fetch position for the band being fetched.
		/// </summary>
		/// <param name="band"></param>
		/// <param name="priorBand"></param>
		/// <param name="origin"></param>
		internal override void AdjustBandOrigin
			(
			UltraGridBand band,
			UltraGridBand priorBand,
			ref int origin
			)
		{
			if (null != band.ParentBand)
			{
				// Be sure we're accounting for pre-row fields if needed
				origin = band.ParentBand.GetOrigin() + band.ParentBand.PreRowAreaExtent;
			}
			else
			{
				origin = 0;
			}
		}

		internal override void AdjustExclusiveMetrics
			(
			ColScrollRegion csr,
			HeaderBase header,
			HeaderBase priorHeader
			)
		{
			int newOrigin = 0;

			if (header.FirstItem)
			{
				if (null != header.Band.ParentBand)
				{
					newOrigin = header.Band.ParentBand.GetOrigin() +
						header.Band.ParentBand.PreRowAreaExtent;
				}
				else
				{
					newOrigin = 0;
				}
			}
			else if (null != priorHeader)
				newOrigin = priorHeader.Extent + priorHeader.Origin;
			else
				newOrigin = 0;

			SetExclusiveMetrics(header, newOrigin);
		}

		protected override void OrientVisibleRowForward(ref VisibleRowFetchRowContext context, VisibleRow visibleRow)
		{
			if (null != context.lastRowInserted)
			{
				visibleRow.Tier = context.lastRowInserted.Tier + 1;

				bool isNewBand = visibleRow.Band != context.lastRowInserted.Band;

				SetHasHeaderHelper(ref context, visibleRow, isNewBand);

				// Add spacing between top level child bands
				//
				context.lastRowInserted.PostRowSpacing = isNewBand ? Layout.InterBandSpacing : 0;

				// if there is a last row then we use it to position the next row
				//
				visibleRow.SetTop(context.lastRowInserted.GetTop() +
					context.lastRowInserted.GetTotalHeight() +
					context.lastRowInserted.PostRowSpacing);

				// Check for cross band peers. This is used to determine
				// when to draw the cross band connectors on the first level child rows
				//
				SetNextCrossBandSibling(ref context, visibleRow);
			}
			else
			{
				// Always set the tier
				//
				visibleRow.Tier = 0;

				// Start off with the first row overlapping the fixed headers
				// by a single row.
				//
				visibleRow.SetTop(this.GetFixedHeaderHeight() + context.rowScrollRegion.scrollOffset);

				// Always set the has header flag for the first row
				//
				SetHasHeaderHelper(ref context, visibleRow, true);

				visibleRow.PostRowSpacing = 0;
			}

			visibleRow.SpecialFlags = this.CalculateRowSpecialFlags(visibleRow, context.lastRowInserted);
		}

		protected override void OrientVisibleRowBackward(ref VisibleRowFetchRowContext context, VisibleRow visibleRow)
		{
			if (null != context.lastRowInserted)
			{
				// Always set the tier
				//
				visibleRow.Tier = context.lastRowInserted.Tier - 1;

				bool isNewBand = visibleRow.Band != context.lastRowInserted.Band;

				// now check if the last row had a header. If it did
				// we have to leave room for it on the top
				//
				SetHasHeaderHelper(ref context, context.lastRowInserted, isNewBand);

				if (context.lastRowInserted.HasHeader)
				{
					context.lastRowInserted.SetTop(context.lastRowInserted.GetTop() -
						context.lastRowInserted.Band.GetTotalHeaderHeight());
				}

				// Add spacing between top level child bands
				//
				visibleRow.PostRowSpacing = isNewBand ? Layout.InterBandSpacing : 0;

				// Subtract this rows entire height (plus any post row spacing)
				//
				visibleRow.SetTop(context.lastRowInserted.GetTop() -
					(visibleRow.GetTotalHeight() + visibleRow.PostRowSpacing));

				// if the top of this row is above or equal to
				// the scroll offset then set the top to
				// the scroll offset and make sure that its
				// flagged as a header row
				//
				if (visibleRow.GetTop() + context.rowScrollRegion.ScrollOffset <= 0)
				{
					visibleRow.SetTop(context.rowScrollRegion.ScrollOffset);
					SetHasHeaderHelper(ref context, visibleRow, true);
				}
				else
				{
					SetHasHeaderHelper(ref context, visibleRow, false);
				}
			}
			else
			{
				// Always set the tier
				//
				visibleRow.Tier = 5000;

				// We need to position so that the bottom part of this row
				// is visible but the header isn't, and all remaining space,
				// scroll off the top. We want to start drawing at the same
				// y location as we would if we were scrolling backward through
				// the rows, so we can't more than halves of the header height.
				//
				visibleRow.SetTop(context.rowScrollRegion.Extent - visibleRow.GetTotalHeight());

				if (visibleRow.Band.GetTotalHeaderHeight() >= visibleRow.GetTop() +
						context.rowScrollRegion.ScrollOffset)
					visibleRow.SetTop(context.rowScrollRegion.ScrollOffset);

				// We need to bump the scroll down by the height of the
				// header less the existing gap between the first row
				// and the header.... but then we need
				// to add that back in because we flagged that the first
				// row has a header
				//
				SetHasHeaderHelper(ref context, visibleRow, 0 >= visibleRow.GetTop());

				visibleRow.PostRowSpacing = 0;
			}
		}

		protected override ViewStyleSpecialFlags CalculateRowSpecialFlags(VisibleRow visibleRow,
			VisibleRow lastVisibleRow)
		{
			ViewStyleSpecialFlags specialFlags = base.CalculateRowSpecialFlags(visibleRow,
				lastVisibleRow);

			// When using vertical view style we never want to draw parent
			// connectors to the right of our child rows
			//
			specialFlags &=~ViewStyleSpecialFlags.DrawShortParentConnector;

			// Set the DrawLongParentConnector flag 
			//			
			specialFlags |= ViewStyleSpecialFlags.DrawLongParentConnector;				

			return specialFlags;
		}
	}
	
	/// <summary>
	/// Represents an UltraGrid's ViewStyle.OutlookGroupByvertical ViewStyle
	/// </summary>
	internal class ViewStyleOutlookGroupBy : ViewStyleVertical
	{
		internal ViewStyleOutlookGroupBy( UltraGridLayout layout ) : base( layout )
		{
		}


		internal override bool IsOutlookGroupBy
		{
			get	{ return true; }
		}

		internal override void AdjustBandOrigin( UltraGridBand band, UltraGridBand priorBand, ref int origin )
		{
			if (null != band.ParentBand)
			{
				// Be sure we're accounting for pre-row fields if needed
				origin = band.ParentBand.GetOrigin() + band.ParentBand.PreRowAreaExtent;
			}
			else
			{
				origin = 0;
			}

			int indent = 0;

			if ( band.HasGroupBySortColumns )
				indent = this.CalculateGroupByIndent( band );


			origin += indent;
		}

		internal override void AdjustExclusiveMetrics
			(
			ColScrollRegion csr,
			HeaderBase header,
			HeaderBase priorHeader
			)
		{
			int newOrigin = 0;

			if (header.FirstItem)
			{
				newOrigin = this.CalculateGroupByIndent( header.Band );

				if (null != header.Band.ParentBand)
				{
					newOrigin += header.Band.ParentBand.GetOrigin() +
						header.Band.ParentBand.PreRowAreaExtent;
				}
			}
			else if (null != priorHeader)
				newOrigin += priorHeader.Extent + priorHeader.Origin;

			SetExclusiveMetrics(header, newOrigin);
		}

		protected override void OrientVisibleRowForward(ref VisibleRowFetchRowContext context, VisibleRow visibleRow)
		{
			HeaderPlacement headerPlacement = visibleRow.Band.HeaderPlacementResolved;

			bool isGroupByRow = visibleRow.Row.IsGroupByRow;

			if (null != context.lastRowInserted)
			{
				visibleRow.Tier = context.lastRowInserted.Tier + 1;

				bool isNewBand = visibleRow.Band != context.lastRowInserted.Band;

				bool hasHeader = HeaderPlacement.OncePerGroupedRowIsland == headerPlacement ?
					 isNewBand : 
					!isGroupByRow && ( isNewBand || visibleRow.Row.ParentRow != context.lastRowInserted.Row.ParentRow );
				
				SetHasHeaderHelper(ref context, visibleRow, hasHeader);

				// Add spacing between child row sets. Also, only add spacing between 
				// child bands that are siblings of the their parent rows
				//
				int postRowSpacing = 0;

				if ( isNewBand || !( visibleRow.Row.IsEmptyRow || visibleRow.Row.IsSummaryRow ) )
				{
					if ( hasHeader )
					{
						if ( !( context.lastRowInserted.Row is UltraGridGroupByRow  ) ||
							 context.lastRowInserted.Row != visibleRow.Row.ParentRow )
							 postRowSpacing = Layout.InterBandSpacing;
					}
					else 
					{
						if ( !( context.lastRowInserted.Row is UltraGridGroupByRow  ) &&
							 visibleRow.Row.ParentRow == context.lastRowInserted.Row )
							 postRowSpacing = Layout.InterBandSpacing;
					}
				}
				context.lastRowInserted.PostRowSpacing = postRowSpacing;

				// if there is a last row then we use it to position the next row
				//
				visibleRow.SetTop(context.lastRowInserted.GetTop() +
					context.lastRowInserted.GetTotalHeight() + context.lastRowInserted.PostRowSpacing);

				// Check for cross band peers. This is used to determine
				// when to draw the cross band connectors on the first level child rows
				//
				SetNextCrossBandSibling(ref context, visibleRow);
			}
			else
			{
				// Always set the tier
				//
				visibleRow.Tier = 0;

				// Start off with the first row overlapping the fixed headers
				// by a single row.
				//
				visibleRow.SetTop(this.GetFixedHeaderHeight() + context.rowScrollRegion.scrollOffset);

				// Always set the has header flag for the first row
				//
				this.SetHasHeaderHelper( ref context, visibleRow, 
					HeaderPlacement.OncePerGroupedRowIsland == headerPlacement || !isGroupByRow );

				visibleRow.PostRowSpacing = 0;
			}

			visibleRow.SpecialFlags = this.CalculateRowSpecialFlags(visibleRow, context.lastRowInserted);
		}

		protected override void OrientVisibleRowBackward(ref VisibleRowFetchRowContext context, VisibleRow visibleRow)
		{
			HeaderPlacement headerPlacement = visibleRow.Band.HeaderPlacementResolved;

			if (null != context.lastRowInserted)
			{
				// Always set the tier
				//
				visibleRow.Tier = context.lastRowInserted.Tier - 1;

				bool isNewBand = visibleRow.Band != context.lastRowInserted.Band;

				bool hasHeader = HeaderPlacement.OncePerGroupedRowIsland == headerPlacement 
					? isNewBand : !context.lastRowInserted.Row.IsGroupByRow &&
					   (isNewBand || ( visibleRow.Row.ParentRow != context.lastRowInserted.Row.ParentRow ) );

				// now check if the last row had a header. If it did
				// we have to leave room for it on the top
				//
				SetHasHeaderHelper(ref context, context.lastRowInserted, hasHeader );

				if (context.lastRowInserted.HasHeader)
				{
					context.lastRowInserted.SetTop(context.lastRowInserted.GetTop() -
						context.lastRowInserted.Band.GetTotalHeaderHeight());
				}

				// Add spacing between child row sets. Also, don't add spacing between 
				// child bands that are siblings of the their parent rows
				//
				int postRowSpacing = 0;

				if ( isNewBand || !( visibleRow.Row.IsEmptyRow || visibleRow.Row.IsSummaryRow ) )
				{
					if ( hasHeader )
					{
						if ( !( visibleRow.Row is UltraGridGroupByRow  ) ||
							 context.lastRowInserted.Row.ParentRow != visibleRow.Row )
							 postRowSpacing = Layout.InterBandSpacing;
					}
					else 
					{
						if ( !( context.lastRowInserted.Row is UltraGridGroupByRow  ) &&
							visibleRow.Row.ParentRow == context.lastRowInserted.Row )
							postRowSpacing = Layout.InterBandSpacing;
					}
				}

				visibleRow.PostRowSpacing = postRowSpacing;

				// Subtract this rows entire height (plus any post row spacing)
				//
				visibleRow.SetTop(context.lastRowInserted.GetTop() -
					(visibleRow.GetTotalHeight() + visibleRow.PostRowSpacing));

				// if the top of this row is above or equal to
				// the scroll offset then set the top to
				// the scroll offset and make sure that its
				// flagged as a header row
				//
				if (visibleRow.GetTop() + context.rowScrollRegion.ScrollOffset <= 0)
				{
					visibleRow.SetTop(context.rowScrollRegion.ScrollOffset);
					SetHasHeaderHelper(ref context, visibleRow, true);
				}
				else
				{
					SetHasHeaderHelper(ref context, visibleRow, false);
				}
			}
			else
			{
				// Always set the tier
				//
				visibleRow.Tier = 5000;

				// We need to position so that the bottom part of this row
				// is visible but the header isn't, and all remaining space,
				// scroll off the top. We want to start drawing at the same
				// y location as we would if we were scrolling backward through
				// the rows, so we can't more than halves of the header height.
				//
				visibleRow.SetTop(context.rowScrollRegion.Extent - visibleRow.GetTotalHeight());

				if (visibleRow.Band.GetTotalHeaderHeight() >= visibleRow.GetTop() +
						context.rowScrollRegion.ScrollOffset)
					visibleRow.SetTop(context.rowScrollRegion.ScrollOffset);

				// We need to bump the scroll down by the height of the
				// header less the existing gap between the first row
				// and the header.... but then we need
				// to add that back in because we flagged that the first
				// row has a header
				//
				SetHasHeaderHelper(ref context, visibleRow, 0 >= visibleRow.GetTop());

				visibleRow.PostRowSpacing = 0;
			}
		}

		protected override ViewStyleSpecialFlags CalculateRowSpecialFlags(VisibleRow visibleRow,
			VisibleRow lastVisibleRow)
		{
			ViewStyleSpecialFlags specialFlags = base.CalculateRowSpecialFlags(visibleRow,
				lastVisibleRow);

			// When using Outlook GroupBy view style we never want to draw parent
			// connectors to the right of our child rows
			//
			specialFlags &=~ViewStyleSpecialFlags.DrawShortParentConnector;

			// Set the DrawLongParentConnector flag 
			//
			specialFlags |= ViewStyleSpecialFlags.DrawLongParentConnector;				

			return specialFlags;
		}

		/// <summary>
		/// Indicates whether this view style instance supports grouping of rows. 
		/// </summary>
		internal override bool SupportsGroupByRows
		{
			get
			{
				return true;
			}
		}
	
	
	}
}
