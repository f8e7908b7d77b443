using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A row that stands for the column headers of a band shown above an island of child rows (header
	/// placements OncePerRowIsland and OncePerGroupedRowIsland): it belongs to the collection of the parent
	/// row whose headers it shows, has no cells and takes no height of its own; only its headers show.
	/// </summary>
	internal class HeadersRow : UltraGridSpecialRowBase
	{
		#region Member Variables

		private bool isAttachedHeader;

		#endregion // Member Variables

		#region Constructor

		internal HeadersRow( RowsCollection parentCollection, bool isAttachedHeader ) : base( parentCollection )
		{
			this.isAttachedHeader = isAttachedHeader;
		}

		#endregion // Constructor

		#region IsAttachedHeader

		/// <summary>
		/// True when the headers are attached to the visible row below them rather than being a row of the
		/// visible rows themselves.
		/// </summary>
		internal bool IsAttachedHeader
		{
			get { return this.isAttachedHeader; }
		}

		#endregion // IsAttachedHeader

		#region Base class overrides

		// Only the headers take room: the row itself has no height and no spacing.
		//
		internal override int BaseHeight
		{
			get { return 0; }
		}

		internal override int RowSpacingBeforeResolvedBase
		{
			get { return 0; }
		}

		internal override int RowSpacingAfterResolvedBase
		{
			get { return 0; }
		}

		// The headers are always shown above the row.
		//
		internal override DefaultableBoolean HasHeadersOverride
		{
			get { return DefaultableBoolean.True; }
		}

		#endregion // Base class overrides
	}
}
