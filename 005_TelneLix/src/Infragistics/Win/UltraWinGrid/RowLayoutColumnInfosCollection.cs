using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A collection of <see cref="RowLayoutColumnInfo"/> objects.
	/// </summary>
	[TypeConverter(typeof(RowLayoutColumnInfosCollectionConverter))]
	[Serializable()]
	public class RowLayoutColumnInfosCollection : KeyedSubObjectsCollectionBase
		, ISerializable
	{
		#region Private Members
		private RowLayout rowLayout;
		#endregion // Private Members

		#region Constructor
		internal RowLayoutColumnInfosCollection( RowLayout rowLayout )
		{
			if ( rowLayout == null )
				throw new ArgumentNullException("rowLayout");

			this.rowLayout = rowLayout;
		}
		#endregion constructor

		#region Deserialization constructor
		/// <summary>
		/// Initializes a new instance of the class with serialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> object that holds the serialized object data.</param>
		/// <param name="context">The <see cref="StreamingContext"/> structure that contains the source and destination of the serialized stream associated with the object.</param>
		protected RowLayoutColumnInfosCollection( SerializationInfo info, StreamingContext context )
		{
			this.Reset( );

			foreach ( SerializationEntry entry in info )
			{
				if ( entry.ObjectType == typeof( RowLayoutColumnInfo ) )
				{
					RowLayoutColumnInfo rowLayoutColumnInfo = (RowLayoutColumnInfo)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( RowLayoutColumnInfo ), null );

					if ( null != rowLayoutColumnInfo )
						this.InternalAdd( rowLayoutColumnInfo );
				}
				else if ( String.Compare( "Tag", entry.Name, false ) == 0 )
					this.DeserializeTag( entry );
			}
		}
		#endregion // Deserialization constructor

		#region RowLayout
		private RowLayout RowLayout
		{
			get
			{
				return this.rowLayout;
			}
		}
		#endregion RowLayout

		#region Band

		internal UltraGridBand Band
		{
			get
			{
				if ( null == this.RowLayout )
					return null;

				return this.RowLayout.Band;
			}
		}

		#endregion // Band

		#region InitializeFrom
		internal void InitializeFrom( RowLayoutColumnInfosCollection ciColl )
		{
			this.InternalClear();

			// We need to 'reunite' our infos with the ones in the source collection.
			// This preserves their settings (i.e., OriginX).

			for ( int i = 0; i < this.Count; ++i )
			{
				RowLayoutColumnInfo ourCi = this[ i ];

				RowLayoutColumnInfo sourceCi = i >= ciColl.List.Count
					? null
					: ciColl.List[ i ] as RowLayoutColumnInfo;

				if ( sourceCi != null && ourCi.CanInitializeFrom( sourceCi ) )
					ourCi.InitializeFrom( sourceCi );
				else
				{
					for ( int j = 0; j < ciColl.List.Count; ++j )
					{
						sourceCi = ciColl.List[ j ] as RowLayoutColumnInfo;

						if ( sourceCi != null && ourCi.CanInitializeFrom( sourceCi ) )
						{
							ourCi.InitializeFrom( sourceCi );
							break;
						}
					}
				}
			}
		}
		#endregion InitializeFrom

		#region SynchronizeWithColumnsColection

		private bool inSynchronizeWithColumnsColection;
		private int columnsAndGroupsCollectionVersion = -1;

		private void SynchronizeWithColumnsColection()
		{
			if ( this.inSynchronizeWithColumnsColection )
				return;

			this.inSynchronizeWithColumnsColection = true;

			try
			{
				UltraGridBand band = this.Band;

				if ( null == band )
					return;

				ColumnsCollection columns = band.Columns;
				GroupsCollection groups = band.Groups;

				if ( null == columns && null == groups )
					return;

				int columnCount = columns == null ? 0 : columns.Count;
				int groupCount = groups == null ? 0 : groups.Count;

				int currentVersion = band.ColumnsVersion + band.GroupsVersion;
				int correctSize = columnCount + groupCount;

				if ( this.columnsAndGroupsCollectionVersion == currentVersion &&
					(correctSize == this.List.Count) )
					return;

				// Optimize the empty collection case
				//
				if ( columnCount == 0 && groupCount == 0 )
				{
					this.InternalClear();
					return;
				}

				Dictionary<UltraGridColumn, RowLayoutColumnInfo> columnInfos = new Dictionary<UltraGridColumn, RowLayoutColumnInfo>();
				Dictionary<UltraGridGroup, RowLayoutColumnInfo> groupInfos = new Dictionary<UltraGridGroup, RowLayoutColumnInfo>();

				// Copy column and group info into dictionaries
				//
				for (int i = 0; i < this.List.Count; ++i )
				{
					RowLayoutColumnInfo rowLayoutColumnInfo = (RowLayoutColumnInfo)this.List[i];
					if ( null == rowLayoutColumnInfo )
						continue;
					switch (rowLayoutColumnInfo.ContextType)
					{
						case RowLayoutColumnInfoContext.Column:
							columnInfos[rowLayoutColumnInfo.Column] = rowLayoutColumnInfo;
							break;

						case RowLayoutColumnInfoContext.Group:
							groupInfos[rowLayoutColumnInfo.Group] = rowLayoutColumnInfo;
							break;
					}

				}

				// Clear and resize so there's no slow growing
				//
				this.List.Clear();
				this.List.Capacity = correctSize;


				// Rebuild the collection in column and group order
				//
				for ( int i = 0; i < columnCount; ++i )
				{
					UltraGridColumn column = columns[ i ];
					RowLayoutColumnInfo rowLayoutColumnInfo = null;
					bool hasRowLayoutColumnInfo = columnInfos.TryGetValue( column, out rowLayoutColumnInfo );
				
					if ( hasRowLayoutColumnInfo )
						rowLayoutColumnInfo.InitColumn( column );

					this.List.Add( rowLayoutColumnInfo );
				}

				for ( int i = 0; i < groupCount; ++i )
				{
					UltraGridGroup group = groups[ i ];
					RowLayoutColumnInfo groupRowLayoutColumnInfo = null;
					bool hasGroupRowLayoutColumnInfo = groupInfos.TryGetValue( group, out groupRowLayoutColumnInfo );

					if ( hasGroupRowLayoutColumnInfo )
						groupRowLayoutColumnInfo.InitGroup( group );

					this.List.Add( groupRowLayoutColumnInfo );
				}

				this.columnsAndGroupsCollectionVersion = currentVersion;
			}
			finally
			{
				this.inSynchronizeWithColumnsColection = false;
			}
		}

		#endregion SynchronizeWithColumnsColection

		#region ShouldSerialize

		internal bool ShouldSerialize( )
		{
			return this.List.Count > 0;
		}

		#endregion ShouldSerialize

		#region All

		/// <summary>
		/// Returns an array of all the objects in the collection or sets the items in the collection to the objects in the array.
		/// </summary>
		/// <value>The array of objects from the collection.</value>
		public override object[] All
		{
			get
			{
				object[] returnArray = new object[ this.Count ];

				for ( int i = 0; i < this.Count; i++ )
					returnArray[ i ] = this[ i ];

				return returnArray;
			}
			set 
			{
				throw new NotSupportedException( );
			}
		}
		#endregion // All	

		#region IndexOf

		/// <summary>
		/// Returns the index of the specified keyed sub-object
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public override int IndexOf(string key)
		{
			if ( null != this.Band )
				return this.Band.Columns.IndexOf( key );

			return base.IndexOf (key);
		}
		#endregion //IndexOf

		#region GetItem
		
		/// <summary>
		/// returns a KeyedSubObject based on the key of the keyed subobject.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		protected override IKeyedSubObject GetItem(string key)
		{
			this.SynchronizeWithColumnsColection();

			int index = this.IndexOf (key);

			if (index < 0)
				throw new ArgumentException(Infragistics.Shared.SR.GetString("LE_ArgumentException_106"), Infragistics.Shared.SR.GetString("LE_ArgumentException_320"));

			return (IKeyedSubObject)this.GetItem (index);
		}

		#endregion GetItem

		#region GetItem

		/// <summary>
		/// Gets the item at the specified index
		/// </summary>
		/// <param name="index">Index of item to return</param>
		/// <returns></returns>
		public override object GetItem(int index)
		{
			this.SynchronizeWithColumnsColection();

			RowLayoutColumnInfo ci = (RowLayoutColumnInfo)this.List[index];

			if ( null == ci && null != this.Band )
			{
				ColumnsCollection columns = this.Band.Columns;

				int columnCount = columns == null ? 0 : columns.Count;

				if ( index < columnCount )
					ci = new RowLayoutColumnInfo( columns[ index ] );
				else
					ci = new RowLayoutColumnInfo( this.Band.Groups[ index - columnCount ] );

				this.List[ index ] = ci;
			}
			
			return ci;
		}

		#endregion GetItem

		#region Count

		/// <summary>
		/// Indicates the number of elements in the list.
		/// </summary>
		public override int Count
		{
			get
			{
				this.SynchronizeWithColumnsColection();

				return base.Count;
			}
		}

		#endregion Count

		#region InitialCapacity
		/// <summary>
		/// Initial capacity of internal collection (set to 5)
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return 5;
			}
		}
		#endregion // InitialCapacity

		#region IsReadOnly
		/// <summary>
		/// Returns true of the collection is readonly. (Always returns true).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}
		#endregion //IsReadOnly

		#region OnSubObjectPropChanged

		/// <summary>
		/// called when a sub object has changed.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(PropertyIds.RowLayoutColumnInfo, propChange);
		}
		#endregion OnSubObjectPropChanged

		#region OnDispose

		/// <summary>
		/// OnDispose
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();
		}
		#endregion OnDispose
	
		#region AllowDuplicateKeys
		/// <summary>
		/// Returns true since we allow duplicate keys.
		/// </summary>
		public override bool AllowDuplicateKeys
		{
			get
			{
				return true;
			}
		}
		#endregion // AllowDuplicateKeys

		#region this[ UltraGridColumn column ]

		/// <summary>
		/// Gets the column layout object associated with the specified column.
		/// </summary>
		/// <param name="column">The associated column.</param>
		public RowLayoutColumnInfo this[ UltraGridColumn column ]
		{
			get
			{
				return (RowLayoutColumnInfo)this.GetItem( column.Index );
			}
		}
		#endregion // this[ UltraGridColumn column ]

		#region this[ UltraGridGroup group ]

		/// <summary>
		/// Gets the column layout object associated with the specified group.
		/// </summary>
		/// <param name="group">The associated group.</param>
		public RowLayoutColumnInfo this[ UltraGridGroup group ]
		{
			get
			{
				ColumnsCollection columns = this.Band.Columns;
				int columnsCount = columns == null ? 0 : columns.Count;

				return (RowLayoutColumnInfo)this.GetItem( group.Index + columnsCount );
			}
		}
		#endregion // this[ UltraGridGroup group ]

		#region this[ string columnKey ]

		/// <summary>
		/// Gets the column layout object associated with the specified column key.
		/// </summary>
		/// <param name="columnKey">The key associated with a column in the owning band.</param>
		/// <remarks><para class="note"><b>Note:</b> If you have given two items the same key, then the
		/// <see cref="RowLayoutColumnInfosCollection"/>(the collection of <see cref="RowLayoutColumnInfo"/> objects) 
		/// will only add the first <see cref="RowLayoutColumnInfo"/> it finds with a key identical to the key 
		/// you have assiged to a column. Because the key "Key" has already been created for you in the underlying UltraDataSource, you should
		/// not create duplicate keys in the Key property on your columns. You should use the <b>Key</b> values  
		/// assigned for the <see cref="UltraGridColumn"/> objects created by the UltraDataSource</para></remarks>
		public new RowLayoutColumnInfo this[ string columnKey ]
		{
			get
			{
				return (RowLayoutColumnInfo)this.GetItem( columnKey );
			}
		}
		#endregion // this[ string columnKey ]
	
		#region this[ int index ]
		/// <summary>
		/// Gets the RowLayoutColumnInfo at a given index.
		/// </summary>
		/// <param name="index">The 0-based index identifying the <see cref="RowLayoutColumnInfo"/> to return.</param>
		public new RowLayoutColumnInfo this[ int index ]
		{
			get
			{
				this.SynchronizeWithColumnsColection();

				return (RowLayoutColumnInfo)this.GetItem( index );
			}
		}
		#endregion // this[ int index ]

		#region Reset

		/// <summary>
		/// Reset the layout by removing all the RowLayoutColumnInfos.
		/// </summary>
		public void Reset( )
		{
			for ( int i = 0; i < this.List.Count; ++i )
			{
				RowLayoutColumnInfo ci = this.List[ i ] as RowLayoutColumnInfo;
				
				if ( null != ci )
					ci.Reset();
			}
		}

		#endregion Reset

		#region AddRange
		/// <summary>
		/// Adds the specified RowLayoutColumnInfo objects to the collection.
		/// Supported only at design time or while the grid is initializing.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void AddRange( RowLayoutColumnInfo[] ciArr )
		{
			if ( this.Band != null && 
				 this.Band.Layout != null &&
				 this.Band.Layout.Grid != null &&
				 !this.Band.Layout.Grid.DesignMode &&
				 !this.Band.Layout.Grid.Initializing )
				throw new InvalidOperationException("AddRange is not supported during runtime.");

			for ( int i = 0; ciArr != null && i < ciArr.Length; i++ )
			{
				if ( ciArr[ i ] is ColumnLayoutInfo || ciArr[ i ] is UltraGridGroup.GroupLayoutInfo )
					throw new InvalidOperationException("Only RowLayoutColumnInfo objects can be added and not ColumnLayoutInfo or GroupLayoutInfo.");

				if ( ciArr[ i ] != null )
					this.InternalAdd( ciArr[ i ] );
			}
		}
		#endregion // AddRange

		#region ISerializable Members
		#region GetObjectData

		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.SerializeTag( info );

			for ( int i = 0; i < this.List.Count; ++i )
			{
				RowLayoutColumnInfo ci = this.List[ i ] as RowLayoutColumnInfo;

				if ( null != ci )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, i.ToString(), ci );
			}
		}
		#endregion // GetObjectData
		#endregion // ISerializable Members
	}
}
