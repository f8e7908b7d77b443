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
	internal class ViewStyleSingle : ViewStyleBase
	{
		internal ViewStyleSingle( UltraGridLayout layout ) : base( layout )
		{
		}

		protected override bool AddChildRows(ref VisibleRowFetchRowContext context, VisibleRow parentVisibleRow,
			UltraGridBand childBand)
		{
			if ( parentVisibleRow.Row is UltraGridGroupByRow )
				return base.AddChildRows(ref context, parentVisibleRow, null);

			return false;
		}
		

		/// <summary>
		/// Recreates the HeaderInfo list any time the band's header information has been updated
		/// </summary>
		/// <returns>True if any headers have been updated</returns>
		internal override bool RecreateHeaderList(ColScrollRegion csr)
		{
			csr.VisibleHeaders.InternalClear();

			if (csr.Layout.SortedBands.Count < 1)
				return false;

			// Single band view style doesn't have any stacked headers. There
			// can be headers for only one band.
			//
			for (int i = 0; i < csr.Layout.SortedBands.Count; i++)
			{
				if ( csr.Layout.SortedBands[i].HiddenResolved )
					continue;

				this.AddBandHeaders( csr, csr.Layout.SortedBands[i] );
				return true;
			}

			return false;
		}
	}

	/// <summary>
	/// Represents an UltraGrid's ViewStyle.OutlookGroupByvertical ViewStyle
	/// </summary>
	internal class ViewStyleOutlookGroupBySingle : ViewStyleSingle
	{
		internal ViewStyleOutlookGroupBySingle( UltraGridLayout layout ) : base( layout )
		{
		}

		internal override bool IsOutlookGroupBy
		{
			get	{ return true; }
		}

		internal override bool IsLastRow( UltraGridRow row )
		{
			if ( row.HasNextSibling( false, true, IncludeRowTypes.SpecialRows ) )
				return false;

			// If this row has expanded child group by rows, then check whether
			// there are child group by rows left and if so then we consider
			// this row not the last row because in outlook group by mode
			// group by row's child expanded rows are indented. So we check
			// for that here.
			//
			if ( row.Expanded && row.HasChild( true, IncludeRowTypes.SpecialRows ) )
				return false;

			while ( null != row.ParentRow )
			{
				if ( row.ParentRow.HasNextSibling( false, true, IncludeRowTypes.SpecialRows ) )
					return false;

				row = row.ParentRow;
			}

			return true;
		}

		internal override void AdjustExclusiveMetrics
			(
			ColScrollRegion csr,
			HeaderBase header,
			HeaderBase priorHeader
			)
		{
			int newOrigin;

			if ( null != priorHeader )
				newOrigin = priorHeader.Extent + priorHeader.Origin;
			else
				newOrigin = this.CalculateGroupByIndent( header.Band );

			SetExclusiveMetrics(header, newOrigin);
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
			// Take into account the group-by indent.
			//
			origin = 0;
			if ( band.HasGroupBySortColumns )
				origin += CalculateGroupByIndent( band );
		}

		internal override bool SupportsGroupByRows
		{
			get
			{
				return true;
			}
		}
	}
}
