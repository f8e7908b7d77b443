using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A printed (logical) page: the row it starts with, how far that row is scrolled and the page settings
	/// it was laid out with.
	/// </summary>
	internal class LogicalPageInfo
	{
		private UltraGridRow firstRow;
		private LogicalPageLayoutInfo logicalPageLayoutInfo;
		private int scrollOffset;

		internal LogicalPageInfo( UltraGridRow firstRow, LogicalPageLayoutInfo logicalPageLayoutInfo, int scrollOffset )
		{
			this.firstRow = firstRow;
			this.logicalPageLayoutInfo = logicalPageLayoutInfo;
			this.scrollOffset = scrollOffset;
		}

		/// <summary>The first row printed on the page (null for an empty grid).</summary>
		internal UltraGridRow FirstRow
		{
			get { return this.firstRow; }
		}

		/// <summary>The header, footer and clipping settings of the page.</summary>
		internal LogicalPageLayoutInfo LogicalPageLayoutInfo
		{
			get { return this.logicalPageLayoutInfo; }
		}

		/// <summary>The part of the first row that was printed on the page before.</summary>
		internal int ScrollOffset
		{
			get { return this.scrollOffset; }
		}
	}
}
