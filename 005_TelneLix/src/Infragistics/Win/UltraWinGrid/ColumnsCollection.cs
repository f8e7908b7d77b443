using System;
using System.Collections;
using System.Collections.Generic;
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
	#region ColumnsCollection

	/// <summary>
	/// The columns of a band: the bound columns (one per property of the band's list, in the list's
	/// order) followed by the unbound columns added through <see cref="Add(string,string)"/>.
	/// </summary>
	[Serializable, ListBindable( false )]
	public class ColumnsCollection : KeyedSubObjectsCollectionBase, ISerializable, IEnumerable<UltraGridColumn>
	{
		#region Member Variables

		private UltraGridBand band;
		private int initialCapacity = 10;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Creates the columns collection of the band.
		/// </summary>
		public ColumnsCollection( UltraGridBand band )
		{
			this.band = band;
		}

		/// <summary>
		/// Deserialization constructor. The columns are read as they were stored; the band attaches
		/// them when it is initialized.
		/// </summary>
		protected ColumnsCollection( SerializationInfo info, StreamingContext context )
		{
			List<KeyValuePair<int, UltraGridColumn>> loaded = new List<KeyValuePair<int, UltraGridColumn>>();

			foreach ( SerializationEntry entry in info )
			{
				if ( entry.ObjectType == typeof( UltraGridColumn ) )
				{
					int index;
					UltraGridColumn column = (UltraGridColumn)Utils.DeserializeProperty( entry, typeof( UltraGridColumn ), null );
					if ( null != column && int.TryParse( entry.Name, out index ) )
						loaded.Add( new KeyValuePair<int, UltraGridColumn>( index, column ) );
					continue;
				}

				switch ( entry.Name )
				{
					case "Count":
						this.initialCapacity = Math.Max( this.initialCapacity, (int)Utils.DeserializeProperty( entry, typeof( int ), 0 ) );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}

			loaded.Sort( delegate( KeyValuePair<int, UltraGridColumn> x, KeyValuePair<int, UltraGridColumn> y ) { return x.Key.CompareTo( y.Key ); } );

			foreach ( KeyValuePair<int, UltraGridColumn> pair in loaded )
			{
				base.InternalAdd( pair.Value );
				pair.Value.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		#endregion // Constructors

		#region Band

		/// <summary>
		/// The band the columns belong to.
		/// </summary>
		public UltraGridBand Band
		{
			get
			{
				return this.band;
			}
		}

		/// <summary>
		/// Attaches deserialized columns to the band.
		/// </summary>
		internal void InitBand( UltraGridBand band )
		{
			this.band = band;
		}

		#endregion // Band

		#region Base overrides

		/// <summary>
		/// Returns false: columns are added through <see cref="Add(string,string)"/>.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// The initial capacity of the list.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		#endregion // Base overrides

		#region Indexers

		/// <summary>
		/// Returns the column at the index.
		/// </summary>
		public UltraGridColumn this[int index]
		{
			get
			{
				return (UltraGridColumn)this.GetItem( index );
			}
		}

		/// <summary>
		/// Returns the column with the key.
		/// </summary>
		public UltraGridColumn this[string key]
		{
			get
			{
				return (UltraGridColumn)this.GetItem( key );
			}
		}

		#endregion // Indexers

		#region Counts

		/// <summary>
		/// The number of columns bound to a property of the band's list; they come first in the collection.
		/// </summary>
		internal int BoundColumnsCount
		{
			get
			{
				int count = 0;
				for ( int i = 0; i < this.Count; i++ )
				{
					if ( this[i].IsBound )
						count++;
				}
				return count;
			}
		}

		/// <summary>
		/// The number of chaptered columns (columns holding a child list).
		/// </summary>
		internal int ChapteredColumnsCount
		{
			get
			{
				int count = 0;
				for ( int i = 0; i < this.Count; i++ )
				{
					if ( this[i].IsChaptered )
						count++;
				}
				return count;
			}
		}

		internal UltraGridColumn GetFirstNonChapteredColumn()
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( !this[i].IsChaptered )
					return this[i];
			}
			return null;
		}

		/// <summary>
		/// The bound column of the property: the column holding the property descriptor, else the bound
		/// column of the same name; null if there is none.
		/// </summary>
		internal UltraGridColumn FindColumn( PropertyDescriptor propertyDescriptor )
		{
			if ( null == propertyDescriptor )
				return null;

			UltraGridColumn byName = null;
			for ( int i = 0; i < this.Count; i++ )
			{
				UltraGridColumn column = this[i];
				if ( !column.IsBound )
					continue;

				if ( column.PropertyDescriptor == propertyDescriptor )
					return column;

				if ( null == byName && null != column.PropertyDescriptor && column.PropertyDescriptor.Name == propertyDescriptor.Name )
					byName = column;
			}

			return byName;
		}

		#endregion // Counts

		#region Add

		/// <summary>
		/// Adds an unbound column with the key.
		/// </summary>
		public UltraGridColumn Add( string key )
		{
			return this.Add( key, null );
		}

		/// <summary>
		/// Adds an unbound column with the key and header caption.
		/// </summary>
		public UltraGridColumn Add( string key, string caption )
		{
			this.ValidateKeyDoesNotExist( key );

			UltraGridColumn column = new UltraGridColumn( this.band, key );

			if ( null != caption )
				column.Header.Caption = caption;

			this.InternalAdd( column );

			if ( null != this.band )
				this.band.OnColumnAdded( column );

			this.NotifyPropChange( PropertyIds.Add );

			return column;
		}

		/// <summary>
		/// Adds a column: a bound column after the last bound column, an unbound one at the end.
		/// </summary>
		internal int InternalAdd( UltraGridColumn column )
		{
			if ( column.IsBound )
			{
				int index = this.BoundColumnsCount;
				this.InternalInsert( index, column );
				return index;
			}

			column.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			return base.InternalAdd( column );
		}

		internal void InternalInsert( int index, UltraGridColumn column )
		{
			column.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			base.InternalInsert( Math.Max( 0, Math.Min( index, this.Count ) ), column );
		}

		#endregion // Add

		#region Remove

		/// <summary>
		/// Removes an unbound column.
		/// </summary>
		public void Remove( UltraGridColumn column )
		{
			if ( null == column )
				throw new ArgumentNullException( "column" );

			if ( column.IsBound )
				throw new NotSupportedException( SR.GetString( "LER_NotSupportedException_RemoveBoundColumn" ) );

			this.InternalRemoveColumn( column );
			this.NotifyPropChange( PropertyIds.Remove );
		}

		/// <summary>
		/// Removes the column and lets the band forget it (ordered headers, sorted columns, groups).
		/// </summary>
		internal void InternalRemoveColumn( UltraGridColumn column )
		{
			if ( !this.Contains( column ) )
				return;

			column.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemove( column );

			if ( null != this.band )
				this.band.OnColumnRemoved( column );

			column.Dispose();
		}

		/// <summary>
		/// Removes the unbound columns.
		/// </summary>
		public void ClearUnbound()
		{
			for ( int i = this.Count - 1; i >= 0; i-- )
			{
				if ( !this[i].IsBound )
					this.InternalRemoveColumn( this[i] );
			}

			this.NotifyPropChange( PropertyIds.ClearUnbound );
		}

		#endregion // Remove

		#region Metrics

		/// <summary>
		/// The largest font height of the headers that have their own appearance.
		/// </summary>
		internal int MaxHeaderFontHeight
		{
			get
			{
				int max = 0;
				UltraGridLayout layout = null != this.band ? this.band.Layout : null;
				if ( null == layout )
					return 0;

				for ( int i = 0; i < this.Count; i++ )
				{
					UltraGridColumn column = this[i];
					if ( !column.IsHeaderAllocated || !column.Header.HasAppearance || column.Hidden )
						continue;

					AppearanceData appData = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.FontData;
					column.Header.ResolveAppearance( ref appData, flags );
					max = Math.Max( max, layout.CalculateFontHeight( ref appData ) );
				}

				return max;
			}
		}

		/// <summary>
		/// The largest minimum cell height set on the visible columns.
		/// </summary>
		internal int MinHeightRequiredByColumns
		{
			get
			{
				int max = 0;
				for ( int i = 0; i < this.Count; i++ )
				{
					UltraGridColumn column = this[i];
					if ( column.Hidden || !column.HasRowLayoutColumnInfo )
						continue;

					max = Math.Max( max, column.RowLayoutColumnInfo.MinimumCellSize.Height );
				}
				return max;
			}
		}

		/// <summary>
		/// Drops the cached metrics and fonts of the columns.
		/// </summary>
		internal void ClearDrawCache()
		{
			for ( int i = 0; i < this.Count; i++ )
				this[i].ClearFontCache();
		}

		#endregion // Metrics

		#region IEnumerable<UltraGridColumn>

		IEnumerator<UltraGridColumn> IEnumerable<UltraGridColumn>.GetEnumerator()
		{
			for ( int i = 0; i < this.Count; i++ )
				yield return this[i];
		}

		#endregion // IEnumerable<UltraGridColumn>

		#region OnSubObjectPropChanged

		/// <summary>
		/// Passes a column's change on to the band.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.Columns, propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region ISerializable

		/// <summary>
		/// Stores the columns that have settings to keep, with their positions.
		/// </summary>
		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			bool all = null != this.band && null != this.band.Layout && this.band.Layout.AlwaysSerializeBandsAndColumns;

			Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0; i < this.Count; i++ )
			{
				UltraGridColumn column = this[i];
				if ( all || !column.IsBound || column.ShouldSerialize() )
					Utils.SerializeProperty( info, i.ToString(), column );
			}

			this.SerializeTag( info );
		}

		#endregion // ISerializable
	}

	#endregion // ColumnsCollection
}
