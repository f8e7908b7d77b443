using System;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	public sealed partial class ColScrollRegion
	{
		#region Member Variables

		private HeadersCollection exclusiveItems;

		// The origin and extent of the band last asked for are cached until the exclusive items change.
		private bool originCached;

		// Set while the region scrolls, and when the grid element had to be regenerated meanwhile.
		private bool scrolling;
		private bool regeneratedDuringScrolling;
		private bool dirtyGridElement;

		// Set while the visible headers are regenerated, to avoid doing it recursively.
		private bool regenerating;

		#endregion // Member Variables

		#region ExclusiveItems

		/// <summary>
		/// The headers shown only in this region (those whose ExclusiveColScrollRegion is this region).
		/// </summary>
		internal HeadersCollection ExclusiveItems
		{
			get
			{
				if ( null == this.exclusiveItems )
					this.exclusiveItems = new HeadersCollection();

				return this.exclusiveItems;
			}
		}

		internal bool HasExclusiveItems
		{
			get
			{
				return null != this.exclusiveItems && this.exclusiveItems.Count > 0;
			}
		}

		#endregion // ExclusiveItems
	}
}
