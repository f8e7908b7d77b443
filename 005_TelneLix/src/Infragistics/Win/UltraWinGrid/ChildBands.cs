using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	#region ChildBandsCollection

	/// <summary>
	/// The child bands of a row: for a data row one entry per child band of its band, for a group-by
	/// row a single entry holding the grouped rows.
	/// </summary>
	public class ChildBandsCollection : SubObjectsCollectionBase
	{
		private UltraGridRow parentRow;

		internal ChildBandsCollection( UltraGridRow parentRow )
		{
			this.parentRow = parentRow;

			UltraGridBand band = parentRow.Band;
			UltraGridGroupByRow groupByRow = parentRow as UltraGridGroupByRow;

			if ( null != groupByRow )
			{
				// The rows of a group-by row are rows of the same band.
				//
				this.InternalAdd( new UltraGridChildBand( parentRow, band, true ) );
				return;
			}

			UltraGridLayout layout = band.Layout;
			if ( null == layout )
				return;

			foreach ( UltraGridBand childBand in layout.BandsInternal )
			{
				if ( childBand.ParentBand == band )
					this.InternalAdd( new UltraGridChildBand( parentRow, childBand, false ) );
			}
		}

		/// <summary>The child bands can't be added or removed.</summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}

		/// <summary>The initial capacity of the list.</summary>
		protected override int InitialCapacity
		{
			get { return 2; }
		}

		/// <summary>The row the child bands belong to.</summary>
		public UltraGridRow ParentRow
		{
			get { return this.parentRow; }
		}

		/// <summary>The child band at the index.</summary>
		public UltraGridChildBand this[ int index ]
		{
			get { return (UltraGridChildBand)this.List[ index ]; }
		}

		/// <summary>The child band of the band.</summary>
		public UltraGridChildBand this[ UltraGridBand band ]
		{
			get
			{
				foreach ( UltraGridChildBand childBand in this )
				{
					if ( childBand.Band == band )
						return childBand;
				}

				throw new ArgumentException( SR.GetString( "LER_ArgumentException_ChildBandNotFound" ), "band" );
			}
		}

		/// <summary>The child band of the band with the key.</summary>
		public UltraGridChildBand this[ string key ]
		{
			get
			{
				foreach ( UltraGridChildBand childBand in this )
				{
					if ( string.Equals( childBand.Band.Key, key, StringComparison.OrdinalIgnoreCase ) )
						return childBand;
				}

				throw new ArgumentException( SR.GetString( "LER_ArgumentException_ChildBandNotFound" ), "key" );
			}
		}

		/// <summary>True if the row has a child band for the band.</summary>
		public bool Exists( UltraGridBand band )
		{
			foreach ( UltraGridChildBand childBand in this )
			{
				if ( childBand.Band == band )
					return true;
			}

			return false;
		}

		/// <summary>True if the row has a child band for the band with the key.</summary>
		public bool Exists( string key )
		{
			foreach ( UltraGridChildBand childBand in this )
			{
				if ( string.Equals( childBand.Band.Key, key, StringComparison.OrdinalIgnoreCase ) )
					return true;
			}

			return false;
		}

		/// <summary>
		/// The number of scroll positions the visible child rows of the child bands take.
		/// </summary>
		internal int ScrollCount
		{
			get
			{
				int count = 0;
				foreach ( UltraGridChildBand childBand in this )
				{
					if ( !childBand.Band.HiddenResolved )
						count += childBand.Rows.ScrollCount;
				}

				return count;
			}
		}

		/// <summary>
		/// The row (or nested row) at the scroll index within the child bands.
		/// </summary>
		internal object GetItemAtScrollIndex( int scrollIndex )
		{
			foreach ( UltraGridChildBand childBand in this )
			{
				if ( childBand.Band.HiddenResolved )
					continue;

				RowsCollection rows = childBand.Rows;
				int count = rows.ScrollCount;
				if ( scrollIndex < count )
					return rows.GetRowAtScrollIndex( scrollIndex );

				scrollIndex -= count;
			}

			return null;
		}

		/// <summary>
		/// The last visible row of the last child band that has visible rows.
		/// </summary>
		internal UltraGridRow GetLastVisibleRow()
		{
			for ( int i = this.Count - 1; i >= 0; i-- )
			{
				UltraGridChildBand childBand = this[ i ];
				if ( childBand.Band.HiddenResolved )
					continue;

				UltraGridRow row = childBand.Rows.GetLastVisibleRow();
				if ( null != row )
					return row;
			}

			return null;
		}

		/// <summary>
		/// True if any child band has rows of the kinds asked for.
		/// </summary>
		internal bool HasChildRowsInternal( IncludeRowTypes includeRowTypes )
		{
			foreach ( UltraGridChildBand childBand in this )
			{
				if ( childBand.Band.HiddenResolved )
					continue;

				RowsCollection rows = childBand.Rows;
				if ( rows.Count > 0 )
					return true;

				if ( IncludeRowTypes.SpecialRows == includeRowTypes && rows.GetVisibleRowCount( true ) > 0 )
					return true;
			}

			return false;
		}

		/// <summary>
		/// The number of accessible children the child bands give the row: one per visible child row.
		/// </summary>
		internal int GetAccessibleChildCount()
		{
			int count = 0;
			foreach ( UltraGridChildBand childBand in this )
			{
				if ( !childBand.Band.HiddenResolved && childBand.HaveRowsBeenInitialized )
					count += childBand.Rows.VisibleRowCount;
			}

			return count;
		}

		internal AccessibleObject GetAccessibleChild( int index )
		{
			foreach ( UltraGridChildBand childBand in this )
			{
				if ( childBand.Band.HiddenResolved || !childBand.HaveRowsBeenInitialized )
					continue;

				RowsCollection rows = childBand.Rows;
				int count = rows.VisibleRowCount;
				if ( index < count )
				{
					UltraGridRow row = rows.GetRowAtVisibleIndex( index );
					return null != row ? row.AccessibilityObject : null;
				}

				index -= count;
			}

			return null;
		}

		/// <summary>Disposes the child bands (and their rows).</summary>
		protected override void OnDispose()
		{
			foreach ( UltraGridChildBand childBand in this )
				childBand.Dispose();

			base.OnDispose();
		}
	}

	#endregion // ChildBandsCollection

	#region UltraGridChildBand

	/// <summary>
	/// The rows of one child band of a row.
	/// </summary>
	public class UltraGridChildBand : SubObjectBase
	{
		private UltraGridRow parentRow;
		private UltraGridBand band;
		private bool isGroupByChildBand;
		private RowsCollection rows;

		internal UltraGridChildBand( UltraGridRow parentRow, UltraGridBand band, bool isGroupByChildBand )
		{
			this.parentRow = parentRow;
			this.band = band;
			this.isGroupByChildBand = isGroupByChildBand;
		}

		/// <summary>The band of the rows.</summary>
		public UltraGridBand Band
		{
			get { return this.band; }
		}

		/// <summary>The row the child band belongs to.</summary>
		public UltraGridRow ParentRow
		{
			get { return this.parentRow; }
		}

		/// <summary>The child rows (created when first asked for).</summary>
		public RowsCollection Rows
		{
			get
			{
				if ( null == this.rows )
					this.rows = new RowsCollection( this.band, this.parentRow );

				return this.rows;
			}
		}

		/// <summary>The top-level rows of the child band (the rows above their group-by levels).</summary>
		internal RowsCollection TopLevelRows
		{
			get
			{
				return this.Rows.TopLevelRowsCollection;
			}
		}

		internal bool HaveRowsBeenInitialized
		{
			get { return null != this.rows; }
		}

		/// <summary>
		/// True for the child band of a group-by row whose rows are group-by rows again (of the next
		/// group-by column); false when it holds the grouped rows themselves.
		/// </summary>
		internal bool IsGroupByChildBand
		{
			get { return this.isGroupByChildBand && this.Rows.IsGroupByRows; }
		}

		/// <summary>The accessible object of the card labels of the band.</summary>
		internal AccessibleObject CardLabelsAccessibilityObject
		{
			get
			{
				return this.band.ColHeadersAccessibilityObject;
			}
		}

		/// <summary>Disposes the rows.</summary>
		protected override void OnDispose()
		{
			if ( null != this.rows )
			{
				this.rows.Dispose();
				this.rows = null;
			}

			base.OnDispose();
		}
	}

	#endregion // UltraGridChildBand
}
