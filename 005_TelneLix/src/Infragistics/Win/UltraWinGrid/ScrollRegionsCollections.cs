using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	#region RowScrollRegionsCollection

	/// <summary>
	/// The row scroll regions of a layout, top to bottom. There is always at least one.
	/// </summary>
	[Serializable]
	public class RowScrollRegionsCollection : SubObjectsCollectionBase, ISerializable
	{
		private UltraGridLayout layout;

		#region Constructors

		internal RowScrollRegionsCollection( UltraGridLayout layout )
		{
			this.layout = layout;
			this.InternalAdd( new RowScrollRegion( this ) );
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		protected RowScrollRegionsCollection( SerializationInfo info, StreamingContext context )
		{
			ScrollRegionsCollectionHelper.Deserialize( this, info, typeof( RowScrollRegion ) );
		}

		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			ScrollRegionsCollectionHelper.Serialize( this, info );
		}

		#endregion // Constructors

		#region Base overrides

		/// <summary>
		/// The regions are added by splitting.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// The initial capacity.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return 2;
			}
		}

		#endregion // Base overrides

		#region Layout

		internal UltraGridLayout Layout
		{
			get
			{
				return this.layout;
			}
		}

		/// <summary>
		/// Attaches the (deserialized) regions to the layout.
		/// </summary>
		internal void InitLayout( UltraGridLayout layout )
		{
			this.layout = layout;

			if ( 0 == this.Count )
				this.InternalAdd( new RowScrollRegion( this ) );

			foreach ( RowScrollRegion rsr in this )
				rsr.InitCollection( this );
		}

		#endregion // Layout

		#region Indexer, enumerator

		/// <summary>
		/// Returns the region at the index.
		/// </summary>
		public RowScrollRegion this[int index]
		{
			get
			{
				return (RowScrollRegion)this.GetItem( index );
			}
		}

		/// <summary>
		/// Returns a typed enumerator of the regions.
		/// </summary>
		public RowScrollRegionEnumerator GetEnumerator()
		{
			return new RowScrollRegionEnumerator( this );
		}

		internal int InternalAdd( RowScrollRegion region )
		{
			region.InitCollection( this );
			region.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			return base.InternalAdd( region );
		}

		internal void InternalInsert( RowScrollRegion region, int index )
		{
			region.InitCollection( this );
			region.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			base.InternalInsert( Math.Max( 0, Math.Min( index, this.Count ) ), region );
		}

		/// <summary>
		/// Typed enumerator of the row scroll regions.
		/// </summary>
		public class RowScrollRegionEnumerator : DisposableObjectEnumeratorBase
		{
			internal RowScrollRegionEnumerator( RowScrollRegionsCollection regions ) : base( regions )
			{
			}

			/// <summary>
			/// The current region.
			/// </summary>
			public RowScrollRegion Current
			{
				get
				{
					return (RowScrollRegion)( (IEnumerator)this ).Current;
				}
			}
		}

		#endregion // Indexer, enumerator

		#region Visible regions

		internal RowScrollRegion FirstVisibleRegion
		{
			get
			{
				return this.GetNextVisibleRegion( null, false );
			}
		}

		internal RowScrollRegion LastVisibleRegion
		{
			get
			{
				return this.GetPreviousVisibleRegion( null, false );
			}
		}

		/// <summary>
		/// The region the grid starts with as the active one: the first visible region.
		/// </summary>
		internal RowScrollRegion DefaultActiveRegion
		{
			get
			{
				RowScrollRegion region = this.FirstVisibleRegion;
				return null != region || 0 == this.Count ? region : this[0];
			}
		}

		/// <summary>
		/// Returns the next visible region after the given one (the first one for null), wrapping to the
		/// first visible region when asked.
		/// </summary>
		internal RowScrollRegion GetNextVisibleRegion( RowScrollRegion region, bool wrap )
		{
			int start = null == region ? 0 : this.IndexOf( region ) + 1;

			for ( int i = start; i < this.Count; i++ )
			{
				if ( !this[i].Hidden )
					return this[i];
			}

			return wrap && null != region ? this.GetNextVisibleRegion( null, false ) : null;
		}

		/// <summary>
		/// Returns the previous visible region before the given one (the last one for null), wrapping to
		/// the last visible region when asked.
		/// </summary>
		internal RowScrollRegion GetPreviousVisibleRegion( RowScrollRegion region, bool wrap )
		{
			int start = null == region ? this.Count - 1 : this.IndexOf( region ) - 1;

			for ( int i = start; i >= 0; i-- )
			{
				if ( !this[i].Hidden )
					return this[i];
			}

			return wrap && null != region ? this.GetPreviousVisibleRegion( null, false ) : null;
		}

		/// <summary>
		/// Whether the split box above the row scrollbar is shown: more regions may be added.
		/// </summary>
		internal bool IsSplitBoxVisible
		{
			get
			{
				return null != this.layout && this.Count < this.layout.MaxRowScrollRegions
					&& null != this.layout.Grid && !( this.layout.Grid is UltraDropDownBase );
			}
		}

		internal bool AreScrollbarsVisible( ScrollbarVisibility assumeColScrollbarsVisible )
		{
			foreach ( RowScrollRegion rsr in this )
			{
				if ( !rsr.Hidden && rsr.WillScrollbarBeShown( assumeColScrollbarsVisible ) )
					return true;
			}

			return false;
		}

		internal bool AreCardsInView
		{
			get
			{
				foreach ( RowScrollRegion rsr in this )
				{
					if ( !rsr.Hidden && rsr.AreCardsInView( false ) )
						return true;
				}

				return false;
			}
		}

		#endregion // Visible regions

		#region Operations

		internal void DirtyAllVisibleRows()
		{
			this.DirtyAllVisibleRows( false );
		}

		/// <summary>
		/// Makes every region build its visible rows again, optionally scrolled back to the top.
		/// </summary>
		internal void DirtyAllVisibleRows( bool scrollToBeginning )
		{
			foreach ( RowScrollRegion rsr in this )
				rsr.SetDestroyVisibleRows( true, scrollToBeginning );
		}

		internal void CheckIfSizeChanged()
		{
			foreach ( RowScrollRegion rsr in this )
				rsr.CheckIfSizeChanged();
		}

		/// <summary>
		/// Makes sure no region starts with a row of the rows collection or one of its descendants (when the
		/// rows are created again).
		/// </summary>
		internal void ResetFirstRowIfDescendantOf( RowsCollection rows )
		{
			foreach ( RowScrollRegion rsr in this )
				rsr.ResetFirstRowIfDescendantOf( rows );
		}

		/// <summary>
		/// Resizes a region by the delta, taking the space from (or giving it to) the next visible region.
		/// </summary>
		internal void OnResize( RowScrollRegion region, int delta )
		{
			RowScrollRegion next = this.GetNextVisibleRegion( region, false );
			if ( null == region || 0 == delta )
				return;

			ScrollRegionsCollectionHelper.Resize( region, next, delta );

			if ( null != this.layout )
				this.layout.DirtyGridElement();

			this.NotifyPropChange( PropertyIds.RowScrollRegions );
		}

		/// <summary>
		/// The split box was dragged down to the point: splits the first visible region there.
		/// </summary>
		internal void OnSplitBoxDrop( Point point )
		{
			RowScrollRegion region = this.FirstVisibleRegion;
			if ( null == region )
				return;

			int extent = point.Y - region.Origin;
			if ( extent > 0 && extent < region.Extent )
				region.Split( extent );
		}

		#endregion // Operations

		#region OnSubObjectPropChanged

		/// <summary>
		/// Passes a region's change on to the layout.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.RowScrollRegions, propChange );
		}

		#endregion // OnSubObjectPropChanged
	}

	#endregion // RowScrollRegionsCollection

	#region ColScrollRegionsCollection

	/// <summary>
	/// The column scroll regions of a layout, left to right. There is always at least one.
	/// </summary>
	[Serializable]
	public class ColScrollRegionsCollection : SubObjectsCollectionBase, ISerializable
	{
		private UltraGridLayout layout;
		private bool metricsDirty = true;
		private bool initializingMetrics;

		#region Constructors

		internal ColScrollRegionsCollection( UltraGridLayout layout )
		{
			this.layout = layout;
			this.InternalAdd( new ColScrollRegion( this ) );
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		protected ColScrollRegionsCollection( SerializationInfo info, StreamingContext context )
		{
			ScrollRegionsCollectionHelper.Deserialize( this, info, typeof( ColScrollRegion ) );
		}

		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			ScrollRegionsCollectionHelper.Serialize( this, info );
		}

		#endregion // Constructors

		#region Base overrides

		/// <summary>
		/// The regions are added by splitting.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// The initial capacity.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return 2;
			}
		}

		#endregion // Base overrides

		#region Layout

		internal UltraGridLayout Layout
		{
			get
			{
				return this.layout;
			}
		}

		internal void InitLayout( UltraGridLayout layout )
		{
			this.layout = layout;

			if ( 0 == this.Count )
				this.InternalAdd( new ColScrollRegion( this ) );

			foreach ( ColScrollRegion csr in this )
				csr.InitCollection( this );

			this.metricsDirty = true;
		}

		#endregion // Layout

		#region Indexer, enumerator

		/// <summary>
		/// Returns the region at the index.
		/// </summary>
		public ColScrollRegion this[int index]
		{
			get
			{
				return (ColScrollRegion)this.GetItem( index );
			}
		}

		/// <summary>
		/// Returns a typed enumerator of the regions.
		/// </summary>
		public ColScrollRegionEnumerator GetEnumerator()
		{
			return new ColScrollRegionEnumerator( this );
		}

		internal int InternalAdd( ColScrollRegion region )
		{
			region.InitCollection( this );
			region.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			return base.InternalAdd( region );
		}

		internal void InternalInsert( ColScrollRegion region, int index )
		{
			region.InitCollection( this );
			region.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			base.InternalInsert( Math.Max( 0, Math.Min( index, this.Count ) ), region );
			this.metricsDirty = true;
		}

		/// <summary>
		/// Typed enumerator of the column scroll regions.
		/// </summary>
		public class ColScrollRegionEnumerator : DisposableObjectEnumeratorBase
		{
			internal ColScrollRegionEnumerator( ColScrollRegionsCollection regions ) : base( regions )
			{
			}

			/// <summary>
			/// The current region.
			/// </summary>
			public ColScrollRegion Current
			{
				get
				{
					return (ColScrollRegion)( (IEnumerator)this ).Current;
				}
			}
		}

		#endregion // Indexer, enumerator

		#region Visible regions

		internal ColScrollRegion FirstVisibleRegion
		{
			get
			{
				return this.GetNextVisibleRegion( null, false );
			}
		}

		internal ColScrollRegion LastVisibleRegion
		{
			get
			{
				return this.GetPreviousVisibleRegion( null, false );
			}
		}

		internal ColScrollRegion DefaultActiveRegion
		{
			get
			{
				ColScrollRegion region = this.FirstVisibleRegion;
				return null != region || 0 == this.Count ? region : this[0];
			}
		}

		internal ColScrollRegion GetNextVisibleRegion( ColScrollRegion region, bool wrap )
		{
			int start = null == region ? 0 : this.IndexOf( region ) + 1;

			for ( int i = start; i < this.Count; i++ )
			{
				if ( !this[i].Hidden )
					return this[i];
			}

			return wrap && null != region ? this.GetNextVisibleRegion( null, false ) : null;
		}

		internal ColScrollRegion GetPreviousVisibleRegion( ColScrollRegion region, bool wrap )
		{
			int start = null == region ? this.Count - 1 : this.IndexOf( region ) - 1;

			for ( int i = start; i >= 0; i-- )
			{
				if ( !this[i].Hidden )
					return this[i];
			}

			return wrap && null != region ? this.GetPreviousVisibleRegion( null, false ) : null;
		}

		/// <summary>
		/// Returns the visible region that contains the horizontal position.
		/// </summary>
		internal ColScrollRegion GetRegionFromOrigin( int x )
		{
			foreach ( ColScrollRegion csr in this )
			{
				if ( !csr.Hidden && x >= csr.Origin && x < csr.Origin + csr.Extent )
					return csr;
			}

			return null;
		}

		internal bool IsSplitBoxVisible
		{
			get
			{
				return null != this.layout && this.Count < this.layout.MaxColScrollRegions
					&& null != this.layout.Grid && !( this.layout.Grid is UltraDropDownBase );
			}
		}

		internal bool AreScrollbarsVisible( ScrollbarVisibility assumeRowScrollbarsVisible )
		{
			foreach ( ColScrollRegion csr in this )
			{
				if ( !csr.Hidden && csr.WillScrollbarBeShown( assumeRowScrollbarsVisible ) )
					return true;
			}

			return false;
		}

		#endregion // Visible regions

		#region Metrics

		/// <summary>
		/// True while the regions are recalculating which headers they show.
		/// </summary>
		internal bool InitializingMetrics
		{
			get
			{
				return this.initializingMetrics;
			}
		}

		/// <summary>
		/// Marks the column metrics (header origins, band extents) as needing recalculation.
		/// </summary>
		internal void DirtyMetrics()
		{
			this.DirtyMetrics( true );
		}

		internal void DirtyMetrics( bool dirtyGridElement )
		{
			this.metricsDirty = true;

			foreach ( ColScrollRegion csr in this )
				csr.SetDestroyVisibleHeaders( true, false, false );

			if ( dirtyGridElement && null != this.layout )
				this.layout.DirtyGridElement();
		}

		/// <summary>
		/// Recalculates the header positions of every band and the headers each region shows, if dirty.
		/// </summary>
		internal void InitializeMetrics()
		{
			if ( !this.metricsDirty || this.initializingMetrics || null == this.layout )
				return;

			this.initializingMetrics = true;

			try
			{
				foreach ( ColScrollRegion csr in this )
					csr.ResetExclusiveWidth();

				this.layout.InitializeBandMetrics();

				this.metricsDirty = false;
			}
			finally
			{
				this.initializingMetrics = false;
			}
		}

		internal void CheckIfSizeChanged()
		{
			foreach ( ColScrollRegion csr in this )
				csr.CheckIfSizeChanged();
		}

		#endregion // Metrics

		#region Operations

		/// <summary>
		/// Resizes a region by the delta, taking the space from (or giving it to) the next visible region.
		/// </summary>
		internal void OnResize( ColScrollRegion region, int delta )
		{
			ColScrollRegion next = this.GetNextVisibleRegion( region, false );
			if ( null == region || 0 == delta )
				return;

			ScrollRegionsCollectionHelper.Resize( region, next, delta );

			if ( null != this.layout )
				this.layout.DirtyGridElement();

			this.NotifyPropChange( PropertyIds.ColScrollRegions );
		}

		/// <summary>
		/// The split box was dragged right to the point: splits the first visible region there.
		/// </summary>
		internal void OnSplitBoxDrop( Point point )
		{
			ColScrollRegion region = this.FirstVisibleRegion;
			if ( null == region )
				return;

			int extent = point.X - region.Origin;
			if ( extent > 0 && extent < region.Extent )
				region.Split( extent );
		}

		#endregion // Operations

		#region OnSubObjectPropChanged

		/// <summary>
		/// Passes a region's change on to the layout.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.ColScrollRegions, propChange );
		}

		#endregion // OnSubObjectPropChanged
	}

	#endregion // ColScrollRegionsCollection

	#region ScrollRegionsCollectionHelper

	// Stores and reads the regions of a scroll regions collection, and resizes them.
	internal static class ScrollRegionsCollectionHelper
	{
		// Resizes a region by the delta (each region keeps at least 1), taking the space from (or giving it to) the next.
		internal static void Resize( ScrollRegionBase region, ScrollRegionBase next, int delta )
		{
			int newExtent = Math.Max( 1, region.Extent + delta );
			delta = newExtent - region.Extent;

			if ( null != next )
			{
				int nextExtent = Math.Max( 1, next.Extent - delta );
				delta = next.Extent - nextExtent;
				next.SetOriginAndExtent( next.Origin + delta, nextExtent );
			}

			region.SetOriginAndExtent( region.Origin, region.Extent + delta );
		}

		internal static void Serialize( SubObjectsCollectionBase regions, SerializationInfo info )
		{
			Utils.SerializeProperty( info, "Count", regions.Count );

			for ( int i = 0; i < regions.Count; i++ )
				Utils.SerializeProperty( info, i.ToString(), regions.GetItem( i ) );
		}

		internal static void Deserialize( SubObjectsCollectionBase regions, SerializationInfo info, Type regionType )
		{
			SortedList loaded = new SortedList();

			foreach ( SerializationEntry entry in info )
			{
				int index;
				if ( entry.ObjectType == regionType && int.TryParse( entry.Name, out index ) )
				{
					object region = Utils.DeserializeProperty( entry, regionType, null );
					if ( null != region )
						loaded[index] = region;
				}
			}

			foreach ( object region in loaded.Values )
			{
				RowScrollRegion rsr = region as RowScrollRegion;
				if ( null != rsr )
					( (RowScrollRegionsCollection)regions ).InternalAdd( rsr );
				else
					( (ColScrollRegionsCollection)regions ).InternalAdd( (ColScrollRegion)region );
			}
		}
	}

	#endregion // ScrollRegionsCollectionHelper
}
