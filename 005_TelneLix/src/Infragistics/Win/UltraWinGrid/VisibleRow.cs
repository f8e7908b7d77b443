using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	#region VisibleRow

	/// <summary>
	/// A row as it is placed in a row scroll region: its top within the region, whether the band's
	/// headers are shown above it, the spacing after it and the visible row of its parent row.
	/// </summary>
	public class VisibleRow : IDisposable
	{
		#region Member Variables

		private RowScrollRegion rowScrollRegion;
		private UltraGridRow row;
		private VisibleRow parentVisibleRow;
		private VisibleRow attachedHeadersRow;
		private int top;
		private int tier;
		private int postRowSpacing;
		private bool hasHeader;
		private int clipBottomTo = -1;
		private DefaultableBoolean isFullyVisibleOverride = DefaultableBoolean.Default;
		private ViewStyleSpecialFlags specialFlags = ViewStyleSpecialFlags.None;

		#endregion // Member Variables

		#region Constructor

		internal VisibleRow( RowScrollRegion rowScrollRegion )
		{
			this.rowScrollRegion = rowScrollRegion;
		}

		#endregion // Constructor

		#region Initialize

		/// <summary>
		/// Makes this visible row stand for the row under the parent visible row, forgetting its previous placement.
		/// </summary>
		internal void Initialize( VisibleRow parentVisibleRow, UltraGridRow row )
		{
			this.parentVisibleRow = parentVisibleRow;
			this.SetRow( row );
			this.attachedHeadersRow = null;
			this.top = 0;
			this.tier = 0;
			this.postRowSpacing = 0;
			this.hasHeader = false;
			this.clipBottomTo = -1;
			this.isFullyVisibleOverride = DefaultableBoolean.Default;
			this.specialFlags = ViewStyleSpecialFlags.None;
		}

		// The row counts the visible rows that stand for it (UltraGridRow.IsPotentiallyVisibleOnScreen).
		private void SetRow( UltraGridRow row )
		{
			if ( null != this.row )
				this.row.DecrementVisibleRowCounter();

			this.row = row;

			if ( null != row )
				row.IncrementVisibleRowCounter();
		}

		#endregion // Initialize

		#region Properties

		internal RowScrollRegion RowScrollRegion
		{
			get
			{
				return this.rowScrollRegion;
			}
		}

		internal UltraGridRow Row
		{
			get
			{
				return this.row;
			}
		}

		internal UltraGridBand Band
		{
			get
			{
				return null != this.row ? this.row.Band : null;
			}
		}

		internal VisibleRow ParentVisibleRow
		{
			get
			{
				return this.parentVisibleRow;
			}
		}

		/// <summary>
		/// The visible row of the headers row shown above this one (for header placements that repeat
		/// the headers of the ancestor bands).
		/// </summary>
		internal VisibleRow AttachedHeadersRow
		{
			get
			{
				return this.attachedHeadersRow;
			}
			set
			{
				this.attachedHeadersRow = value;
			}
		}

		/// <summary>
		/// Whether the band's headers are shown above the row (as the row's HasHeadersOverride says when it
		/// is not Default: never above the empty rows, always above a headers row).
		/// </summary>
		internal bool HasHeader
		{
			get
			{
				DefaultableBoolean hasHeadersOverride = null != this.row ? this.row.HasHeadersOverride : DefaultableBoolean.Default;
				if ( DefaultableBoolean.Default != hasHeadersOverride )
					return DefaultableBoolean.True == hasHeadersOverride;

				return this.hasHeader;
			}
			set
			{
				this.hasHeader = value;
			}
		}

		internal int Tier
		{
			get
			{
				return this.tier;
			}
			set
			{
				this.tier = value;
			}
		}

		/// <summary>
		/// Extra space left below the row (between bands in horizontal view styles).
		/// </summary>
		internal int PostRowSpacing
		{
			get
			{
				return this.postRowSpacing;
			}
			set
			{
				this.postRowSpacing = value;
			}
		}

		internal ViewStyleSpecialFlags SpecialFlags
		{
			get
			{
				return this.specialFlags;
			}
			set
			{
				this.specialFlags = value;
			}
		}

		/// <summary>
		/// When set, decides whether the row counts as fully visible regardless of its position.
		/// </summary>
		internal DefaultableBoolean IsFullyVisibleOverride
		{
			get
			{
				return this.isFullyVisibleOverride;
			}
			set
			{
				this.isFullyVisibleOverride = value;
			}
		}

		/// <summary>
		/// The height (from the top of the visible row) below which it is clipped, or -1.
		/// </summary>
		internal int ClipBottomTo
		{
			get
			{
				return this.clipBottomTo;
			}
			set
			{
				this.clipBottomTo = value;
			}
		}

		internal bool IsClipBottomToSet
		{
			get
			{
				return this.clipBottomTo >= 0;
			}
		}

		/// <summary>
		/// True when the row is shown as a card, so the visible row stands for the card area of its rows.
		/// </summary>
		internal bool IsCardArea
		{
			get
			{
				return null != this.row && this.row.IsCard;
			}
		}

		internal bool HasPrevSibling
		{
			get
			{
				return null != this.row && this.row.HasPrevSibling( false, IncludeRowTypes.SpecialRows );
			}
		}

		/// <summary>
		/// True when the row is the first scrollable row of the whole grid.
		/// </summary>
		internal bool IsAbsoluteFirstRow
		{
			get
			{
				if ( null == this.row || null != this.row.ParentRow )
					return false;

				return !this.row.HasPrevSibling( true, IncludeRowTypes.SpecialRows );
			}
		}

		#endregion // Properties

		#region Top and heights

		/// <summary>
		/// The top of the visible row (its headers included) relative to the region.
		/// </summary>
		internal int Top
		{
			get
			{
				return this.top;
			}
		}

		/// <summary>
		/// The top as it was set when the row was placed.
		/// </summary>
		internal int OrigTop
		{
			get
			{
				return this.top;
			}
		}

		internal int GetTop()
		{
			return this.top;
		}

		internal void SetTop( int top )
		{
			this.top = top;
		}

		/// <summary>
		/// The top of the visible row in the coordinates of the grid's client area.
		/// </summary>
		internal int GetTopInClient()
		{
			return this.top + ( null != this.rowScrollRegion ? this.rowScrollRegion.Origin : 0 );
		}

		private int HeaderHeight
		{
			get
			{
				UltraGridBand band = this.Band;
				return this.HasHeader && null != band ? band.GetTotalHeaderHeight() : 0;
			}
		}

		private int RowSpacingBefore
		{
			get
			{
				return null != this.row ? this.row.RowSpacingBeforeResolved : 0;
			}
		}

		/// <summary>
		/// The top of the row itself, below the headers and the spacing before the row.
		/// </summary>
		internal int GetTopOfRow()
		{
			return this.GetTopOfRow( true );
		}

		internal int GetTopOfRow( bool includeSpacingBefore )
		{
			return this.top + this.HeaderHeight + ( includeSpacingBefore ? this.RowSpacingBefore : 0 );
		}

		/// <summary>
		/// Places the visible row so that the row itself starts at the given top.
		/// </summary>
		internal void SetTopOfRow( int topOfRow, bool includesSpacingBefore )
		{
			this.top = topOfRow - this.HeaderHeight - ( includesSpacingBefore ? this.RowSpacingBefore : 0 );
		}

		/// <summary>
		/// The height of the headers (when shown) and the row with its spacing.
		/// </summary>
		internal int GetTotalHeight()
		{
			return this.GetTotalHeight( false );
		}

		internal int GetTotalHeight( bool includePostRowSpacing )
		{
			int height = this.HeaderHeight + ( null != this.row ? this.row.TotalHeight : 0 );

			if ( includePostRowSpacing )
				height += this.postRowSpacing;

			return height;
		}

		internal int Bottom
		{
			get
			{
				return this.top + this.GetTotalHeight( false );
			}
		}

		internal int BottomOverall
		{
			get
			{
				return this.top + this.GetTotalHeight( true );
			}
		}

		internal int BottomInClientOverall
		{
			get
			{
				return this.GetTopInClient() + this.GetTotalHeight( true );
			}
		}

		/// <summary>
		/// Returns the rectangle of the row (the band's whole width, the row's height without spacing).
		/// </summary>
		internal Rectangle GetDimensions( ColScrollRegion csr, VisibleRowDimensions dimensions, DimOriginBase originBase )
		{
			UltraGridBand band = this.Band;
			if ( null == band )
				return Rectangle.Empty;

			int x = band.GetOrigin( BandOrigin.PreRowArea );
			int y = this.GetTopOfRow( true );

			switch ( originBase )
			{
				case DimOriginBase.OnScreen:
					if ( null != csr )
						x += csr.Origin - csr.Position;
					if ( null != this.rowScrollRegion )
						y += this.rowScrollRegion.Origin;
					break;
				case DimOriginBase.Normalized:
					if ( null != csr )
						x -= csr.Position;
					break;
			}

			int height = null != this.row ? this.row.BaseHeight : 0;

			return new Rectangle( x, y, band.GetExtent( BandOrigin.PreRowArea ), height );
		}

		/// <summary>
		/// True when the row's top border is drawn over the bottom border of what is above it (the
		/// headers or the previous row), so that the two borders show as one.
		/// </summary>
		internal bool SkipDblTopBorderDisplay()
		{
			UltraGridBand band = this.Band;
			if ( null == band || null == band.Layout || null == this.row )
				return false;

			if ( 0 != this.RowSpacingBefore || !band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) )
				return false;

			if ( this.HasHeader )
				return true;

			if ( null == this.rowScrollRegion )
				return false;

			VisibleRowsCollection visibleRows = this.rowScrollRegion.VisibleRows;
			int index = visibleRows.IndexOf( this );
			if ( index <= 0 )
				return false;

			VisibleRow prev = visibleRows[index - 1];
			return prev.BottomOverall == this.top && 0 == prev.Row.RowSpacingAfterResolved;
		}

		#endregion // Top and heights

		#region Dispose

		/// <summary>
		/// Lets go of the row.
		/// </summary>
		public void Dispose()
		{
			this.SetRow( null );
			this.parentVisibleRow = null;
			this.attachedHeadersRow = null;
		}

		#endregion // Dispose
	}

	#endregion // VisibleRow

	#region VisibleRowsCollection

	/// <summary>
	/// The rows placed in a row scroll region, top to bottom. Visible rows that leave the list are kept
	/// for reuse.
	/// </summary>
	public class VisibleRowsCollection : IEnumerable
	{
		#region Member Variables

		private RowScrollRegion rowScrollRegion;
		private List<VisibleRow> list = new List<VisibleRow>();
		private Stack<VisibleRow> cache = new Stack<VisibleRow>();
		private Dictionary<UltraGridRow, VisibleRow> rowMap;
		private bool dirty = true;

		#endregion // Member Variables

		#region Constructor

		internal VisibleRowsCollection( RowScrollRegion rowScrollRegion )
		{
			this.rowScrollRegion = rowScrollRegion;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The number of visible rows.
		/// </summary>
		public int Count
		{
			get
			{
				return this.list.Count;
			}
		}

		/// <summary>
		/// Returns the visible row at the index, or null.
		/// </summary>
		public VisibleRow this[int index]
		{
			get
			{
				return index >= 0 && index < this.list.Count ? this.list[index] : null;
			}
		}

		internal VisibleRow LastRow
		{
			get
			{
				return this.list.Count > 0 ? this.list[this.list.Count - 1] : null;
			}
		}

		/// <summary>
		/// Set when the rows of the list changed; the lookup of a row's visible row is rebuilt then.
		/// </summary>
		internal bool Dirty
		{
			get
			{
				return this.dirty;
			}
			set
			{
				this.dirty = value;
			}
		}

		/// <summary>
		/// Returns a visible row to fill: a released one if there is any, otherwise a new one.
		/// </summary>
		internal VisibleRow VisibleRowFromCache
		{
			get
			{
				return this.cache.Count > 0 ? this.cache.Pop() : new VisibleRow( this.rowScrollRegion );
			}
		}

		#endregion // Properties

		#region List handling

		internal int IndexOf( VisibleRow visibleRow )
		{
			return this.list.IndexOf( visibleRow );
		}

		internal void InternalAdd( VisibleRow visibleRow )
		{
			this.list.Add( visibleRow );
			this.dirty = true;
		}

		/// <summary>
		/// Inserts the visible row before another one, or at the end when that one is null or not in the list.
		/// </summary>
		internal void InternalInsert( VisibleRow visibleRow, VisibleRow insertBefore )
		{
			int index = null != insertBefore ? this.list.IndexOf( insertBefore ) : -1;

			if ( index < 0 )
				this.list.Add( visibleRow );
			else
				this.list.Insert( index, visibleRow );

			this.dirty = true;
		}

		internal void InternalRemove( VisibleRow visibleRow )
		{
			if ( this.list.Remove( visibleRow ) )
				this.Release( visibleRow );

			this.dirty = true;
		}

		internal void InternalRemoveAt( int index )
		{
			VisibleRow visibleRow = this.list[index];
			this.list.RemoveAt( index );
			this.Release( visibleRow );
			this.dirty = true;
		}

		internal void InternalClear()
		{
			List<VisibleRow> rows = new List<VisibleRow>( this.list );
			this.list.Clear();

			foreach ( VisibleRow visibleRow in rows )
				this.Release( visibleRow );

			this.dirty = true;
		}

		/// <summary>
		/// Moves count rows starting at index to the end of the list.
		/// </summary>
		internal void InternalMoveRowsToEnd( int index, int count )
		{
			List<VisibleRow> moved = this.list.GetRange( index, count );
			this.list.RemoveRange( index, count );
			this.list.AddRange( moved );
			this.dirty = true;
		}

		// A row that is still referenced as parent or attached header of a row in the list is not reused.
		private void Release( VisibleRow visibleRow )
		{
			foreach ( VisibleRow vr in this.list )
			{
				if ( vr != visibleRow && ( vr.ParentVisibleRow == visibleRow || vr.AttachedHeadersRow == visibleRow ) )
					return;
			}

			if ( !this.cache.Contains( visibleRow ) )
				this.cache.Push( visibleRow );
		}

		/// <summary>
		/// Makes this list hold the same placements as the source list (used when a cloned region is applied).
		/// </summary>
		internal void CopyRowsFromHelper( VisibleRowsCollection source )
		{
			this.InternalClear();

			Dictionary<VisibleRow, VisibleRow> copies = new Dictionary<VisibleRow, VisibleRow>();

			foreach ( VisibleRow sourceRow in source.list )
				this.list.Add( this.CopyRow( sourceRow, copies ) );

			this.dirty = true;
		}

		private VisibleRow CopyRow( VisibleRow sourceRow, Dictionary<VisibleRow, VisibleRow> copies )
		{
			if ( null == sourceRow )
				return null;

			VisibleRow copy;
			if ( copies.TryGetValue( sourceRow, out copy ) )
				return copy;

			copy = this.VisibleRowFromCache;
			copies[sourceRow] = copy;

			copy.Initialize( this.CopyRow( sourceRow.ParentVisibleRow, copies ), sourceRow.Row );
			copy.SetTop( sourceRow.Top );
			copy.Tier = sourceRow.Tier;
			copy.HasHeader = sourceRow.HasHeader;
			copy.PostRowSpacing = sourceRow.PostRowSpacing;
			copy.SpecialFlags = sourceRow.SpecialFlags;
			copy.ClipBottomTo = sourceRow.ClipBottomTo;
			copy.IsFullyVisibleOverride = sourceRow.IsFullyVisibleOverride;
			copy.AttachedHeadersRow = this.CopyRow( sourceRow.AttachedHeadersRow, copies );

			return copy;
		}

		#endregion // List handling

		#region Lookups

		internal VisibleRow GetAssociatedVisibleRow( UltraGridRow row )
		{
			if ( null == row )
				return null;

			if ( this.dirty || null == this.rowMap )
			{
				this.rowMap = new Dictionary<UltraGridRow, VisibleRow>();
				foreach ( VisibleRow vr in this.list )
				{
					if ( null != vr.Row && !this.rowMap.ContainsKey( vr.Row ) )
						this.rowMap[vr.Row] = vr;
				}
				this.dirty = false;
			}

			VisibleRow visibleRow;
			return this.rowMap.TryGetValue( row, out visibleRow ) ? visibleRow : null;
		}

		internal bool HasAssociatedVisibleRow( UltraGridRow row )
		{
			return null != this.GetAssociatedVisibleRow( row );
		}

		/// <summary>
		/// Returns the first (or last) visible row that scrolls (not a fixed row nor a headers row),
		/// optionally only among the fully visible ones.
		/// </summary>
		internal VisibleRow GetFirstLastScrollableRow( bool first, bool fullyVisibleOnly )
		{
			return this.GetFirstLastScrollableRow( first, fullyVisibleOnly, ScrollbarVisibility.Check );
		}

		internal VisibleRow GetFirstLastScrollableRow( bool first, bool fullyVisibleOnly, ScrollbarVisibility colScrollbarVisibility )
		{
			int count = this.list.Count;

			for ( int i = 0; i < count; i++ )
			{
				VisibleRow vr = this.list[first ? i : count - 1 - i];

				if ( null == vr.Row || vr.Row.FixedResolved || vr.Row is HeadersRow )
					continue;

				if ( fullyVisibleOnly && null != this.rowScrollRegion
					&& !this.rowScrollRegion.IsRowFullyVisible( colScrollbarVisibility, vr ) )
					continue;

				return vr;
			}

			return null;
		}

		internal VisibleRow GetFirstScrollableRow()
		{
			return this.GetFirstLastScrollableRow( true, false );
		}

		/// <summary>
		/// True if the row is in the list and shown entirely.
		/// </summary>
		internal bool IsFullyVisible( UltraGridRow row, ScrollbarVisibility colScrollbarVisibility )
		{
			VisibleRow vr = this.GetAssociatedVisibleRow( row );
			return null != vr && null != this.rowScrollRegion && this.rowScrollRegion.IsRowFullyVisible( colScrollbarVisibility, vr );
		}

		#endregion // Lookups

		#region IEnumerable

		/// <summary>
		/// Enumerates the visible rows top to bottom.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		#endregion // IEnumerable
	}

	#endregion // VisibleRowsCollection
}
