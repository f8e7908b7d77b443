#region Using directives

using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

#endregion // Using directives

namespace Infragistics.Win
{
    /// <summary>
    /// Represents a collection of <see cref="ValueList"/> objects.
    /// </summary>
	[ Serializable() ]
    [ListBindable(false) ]
	public class ValueListsCollection : KeyedSubObjectsCollectionBase, IList, ISerializable
	{
        private AppearancesCollection appearances;
        private int initialCapacity = 10;

        /// <summary>
        /// Creates a new ValueLists object.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public ValueListsCollection( AppearancesCollection appearances )
		{
            this.appearances = appearances;
		}

		/// <summary>
		/// Called when the object is disposed.
		/// </summary>
		protected override void OnDispose()
		{
            foreach ( ValueList info in this )
			{
				info.SubObjectPropChanged -= SubObjectPropChangeHandler;
				info.Dispose();
			}
			base.InternalClear();
        }

        /// <summary>
        /// Returns true if the collection is read-only
        /// </summary>
        public override bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the <see cref="ValueList"/> object at the specified index.
        /// </summary>
        /// <see cref="Add()"/>
        /// <see cref="Add(string)"/>
        /// <see cref="Remove(ValueList)"/>
        /// <see cref="Remove(int)"/>
        /// <see cref="Remove(string)"/>
        public ValueList this[ int index ]
		{
			get { return (ValueList)this.GetItem(index); }
		}

        /// <summary>
        /// Returns the <see cref="ValueList"/> object from the specified key.
        /// </summary>
        /// <see cref="Add()"/>
        /// <see cref="Add(string)"/>
        /// <see cref="Remove(ValueList)"/>
        /// <see cref="Remove(int)"/>
        /// <see cref="Remove(string)"/>
        public ValueList this[ string key ]
		{
			get { return (ValueList)this.GetItem(key); }
		}

		#region ISerializable Members
        
        /// <summary>
        /// Deserialization constructor
        /// </summary>
		protected ValueListsCollection(SerializationInfo info, StreamingContext context)
		{
			foreach ( SerializationEntry entry in info )
			{
				if ( typeof(ValueList) == entry.ObjectType ||
					entry.ObjectType.IsSubclassOf( typeof(ValueList)) )
				{
					ValueList sub_obj = (ValueList)Utils.DeserializeProperty( entry, typeof(ValueList), null );

					if (sub_obj != null)
						this.InternalAdd( sub_obj );
				}
				else
				{
					switch (entry.Name)
					{
						case "Count":
							initialCapacity = Math.Max( initialCapacity, (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(int), initialCapacity));
							break;
						case "Tag":
							base.DeserializeTag(entry);
							break;
					}

				}
			}
		}
     
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Utils.SerializeProperty(info, "Count", this.Count);

			int i = 0;

			foreach( object v in this )
			{		
				Utils.SerializeProperty(info, i.ToString(), v);
				i ++;
			}

			base.SerializeTag(info);

            this.GetObjectData( info, context );
		}


		#endregion 

        /// <summary>
        /// Adds a ValueList at the end of the collection. Returns the index of the added item.  
        /// See Also <see cref="Add()"/> and <see cref="Add(string)"/> 
        /// </summary>        
        public int Add( object value )
        {
            ValueList valueList = value as ValueList;

            if ( value == null )
                throw new ArgumentException( Shared.SR.GetString ("LE_ArgumentException_122") );

            if ( valueList == null )
                throw new ArgumentException( Shared.SR.GetString ("LER_ArgumentException_138", value.GetType().Name) );

            valueList.InitAppearances( this.appearances );

            return AddValueListHelper( valueList );
        }

        /// <exclude/>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
        public void AddRange( ValueList[] items )
        {
            foreach ( ValueList item in items )
            {
                this.Add( item );
            }
        }	

        /// <summary>
        /// Returns the index of the specified ValueList
        /// </summary>
        /// <param name="valueList"></param>
        /// <returns></returns>
        /// <see cref="Add()"/>
        /// <see cref="Add(string)"/>
        /// <see cref="Remove(ValueList)"/>
        /// <see cref="Remove(int)"/>
        /// <see cref="Remove(string)"/>
        public int IndexOf( ValueList valueList )
        {
            return base.IndexOf( valueList );
        }

        /// <summary>
        /// Returns true if the specified ValueList is in the collection
        /// </summary>
        /// <param name="valueList"></param>
        /// <returns></returns>
        public bool Contains( ValueList valueList )
        {
            return base.Contains( valueList );
        }

        /// <summary>
        /// Inserts a ValueList at the specified index
        /// </summary>
        /// <param name="index"></param>
        /// <param name="valueList"></param>
        /// <see cref="Add()"/>
        /// <see cref="Add(string)"/>
        /// <see cref="Remove(ValueList)"/>
        /// <see cref="Remove(int)"/>
        /// <see cref="Remove(string)"/>
        public void Insert( int index, ValueList valueList )
        {
            ((IList)this).Insert( index, valueList );
        }

        void IList.Insert( int index, object value)
        {
            ValueList valueList = value as ValueList;

            if ( value == null )
                throw new ArgumentException( Shared.SR.GetString ("LE_ArgumentException_122") );

            if ( valueList == null )
                throw new ArgumentException( Shared.SR.GetString ("LER_ArgumentException_138", value.GetType().Name) );

            valueList.InitAppearances( this.appearances );

            valueList.Collection = this;

            valueList.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            this.InternalInsert( index, valueList );

            this.NotifyPropChange( ValueListPropIds.Add );
        }

        /// <summary>
        /// Removes the specified ValueList from the collection
        /// </summary>
        /// <see cref="Add()"/>
        /// <see cref="Add(string)"/>
        /// <see cref="Remove(ValueList)"/>
        /// <see cref="Remove(int)"/>
        /// <see cref="Remove(string)"/>
        public void Remove( ValueList valueList )
        {
            ((IList)this).Remove( valueList );
        }

        void IList.Remove( object valueList )
        {

            if ( valueList == null )
            {
                throw new ArgumentException( Shared.SR.GetString ("LE_ArgumentException_130") );
            }

            ValueList info = valueList as ValueList;

            if ( info == null )
            {
                throw new ArgumentException( Shared.SR.GetString ("LE_ArgumentException_125",  valueList.GetType().Name )  );
            }

            info.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            this.InternalRemove( info );

            this.NotifyPropChange( ValueListPropIds.Remove );
        }

        /// <summary>
        /// Removes a ValueList from the collection by index
        /// </summary>
        /// <see cref="Add()"/>
        /// <see cref="Add(string)"/>
        /// <see cref="Remove(ValueList)"/>
        /// <see cref="Remove(int)"/>
        /// <see cref="Remove(string)"/>
        public void RemoveAt( int index )
        {
            if (index >= this.Count || index < 0)
            {
                throw new ArgumentException( Shared.SR.GetString ("LE_ArgumentException_126") );
            }

            ValueList info = this[ index ];
			
            this.InternalRemoveAt( index );
			
			if ( info != null )
                info.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
        }

        /// <summary>
        /// Used internally by the designer to initialize the reference to the appearances collection.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void InitAppearances( AppearancesCollection appearances )
        {
            this.appearances = appearances;
            for ( int i = 0, count = this.Count; i < count; i++ )
            {
                this[i].InitAppearances( this.appearances );
                this[i].SubObjectPropChanged += this.SubObjectPropChangeHandler;
                this[i].Collection = this;
            }
        }

        object IList.this[ int index ] 
        {
            get 
            { 
                return this.GetItem( index ); 
            }
            set
            { 
                throw new NotSupportedException( Shared.SR.GetString ("LE_NotSupportedException_131") ); 
            }
        }

        /// <summary>
        /// Returns false.
        /// </summary>

        public bool IsFixedSize
        {
            get { return false; }
        }
        /// <summary>
        /// Returns the initial capacity.
        /// </summary>
        protected override int InitialCapacity
        {
            get
            {
                return this.initialCapacity; 
            }
        }

        /// <summary>
        /// Returns or sets a collection of the objects contained in obj.
        /// </summary>
        public override object[] All
        {
            get { return base.All; }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Called when [sub object prop changed].
        /// </summary>
        /// <param name="propChange">The property change.</param>
        protected override void OnSubObjectPropChanged(Shared.PropChangeInfo propChange)
        {
            this.NotifyPropChange( ValueListPropIds.ValueList,  propChange );
        }

        /// <summary>
        /// Adds a ValueList to the collection. Returns the new ValueList. See Also <see cref="Remove(string)"/>
        /// </summary>
        /// <returns></returns>
		public ValueList Add()
		{
            ValueList valueList = new ValueList( this.appearances, null );

            this.AddValueListHelper( valueList );

            return valueList;
		}

        /// <summary>
        /// Adds a ValueList to the collection with the specified key. Returns the new ValueList.  See Also <see cref="Remove(string)"/>
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
		public ValueList Add( string key )
		{
            base.ValidateKeyDoesNotExist( key );

            ValueList valueList = new ValueList( this.appearances, key );

            this.AddValueListHelper( valueList );
			return valueList;
		}

        private int AddValueListHelper( ValueList valueList )
        {
            valueList.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            int result = this.InternalAdd( valueList );
            valueList.Collection = this;
            this.NotifyPropChange( ValueListPropIds.Add );
            return result;
        }

        /// <summary>
        /// Removes a ValueList from the collection by index.
        /// </summary>
        /// <see cref="Add()"/>
        /// <see cref="Add(string)"/>
        /// <see cref="Remove(ValueList)"/>
        /// <see cref="Remove(int)"/>
        /// <see cref="Remove(string)"/>
        public void Remove( int index )
		{
			this.Remove( this[index] );
		}

        /// <summary>
        /// Removes a ValueList from the collection by key.
        /// </summary>
        /// <see cref="Add()"/>
        /// <see cref="Add(string)"/>
        /// <see cref="Remove(ValueList)"/>
        /// <see cref="Remove(int)"/>
        /// <see cref="Remove(string)"/>
        public void Remove( string key )
		{
			this.Remove( this[ key ] );
		}

        /// <summary>
        /// Removes all items from the collection.
        /// </summary>
        public void Clear()
        {
            foreach ( ValueList valueList in this )
            {
                valueList.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            }

            this.InternalClear( );

            this.NotifyPropChange( ValueListPropIds.Clear );
        }

        /// <summary>
        /// Returns a new instance of an Enumerator object for this collection.
        /// </summary>
        /// <returns></returns>
        public ValueListEnumerator GetEnumerator()
		{
			return new ValueListEnumerator( this );
		}

		internal void OnAddItem( ValueList item, int nIndex, Object context )
		{	
			this.NotifyPropChange( ValueListPropIds.Add );
		}
        
        internal void OnClear( bool isInternal, bool isInDestructor )
        {
            if ( isInDestructor )
                this.NotifyPropChange( ValueListPropIds.Clear );
        }

		/// <summary>
		/// Called when an item is removed from the collection
		/// </summary>
		/// <param name="item">The item being removed.</param>
		/// <param name="isInternal">True if this item is being removed internally rather than thru the public api (InternalRemove)</param>
		/// <param name="isInDestructor">True if we're in the destructor</param>
		/// <param name="isInClear">True if we're clearing the entire collection.</param>
		protected virtual void OnRemoveItem( ValueList item, bool isInternal, bool isInDestructor, bool isInClear )
        {
            if ( !isInDestructor )
                this.NotifyPropChange( ValueListPropIds.Remove );
        }

        /// <summary>
        /// Used internally to initialize the collection from another collection.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void InitializeFrom ( ValueListsCollection source )
		{
			this.Clear();

			for ( int i = 0; i < source.Count; i++ )
			{
				ValueList newValueList = new ValueList( this.appearances, source[i].Key );

				newValueList.InitializeFrom ( source[i] );
				newValueList.Collection = this;

				this.AddValueListHelper( newValueList );
			}

            if ( source.ShouldSerializeTag() )
				this.tagValue = source.Tag;
		}

        /// <summary>
        /// Used internally by the designer to initial the appearance holders.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void InitAppearanceHolders()
        {
            for ( int i = 0, count = this.Count; i < count; i++ ) 
            {
                this[i].InitAppearanceHolders();
            }
        }

        /// <summary>
        /// returns an unique id.
        /// </summary>
        /// <returns></returns>
        internal int GetUniqueID()
        {
            int nextID = System.Environment.TickCount;

            do
            {
                if ( nextID == 0 || nextID == Int32.MaxValue )
                    nextID = 1;
                else
                    nextID++;

            }
            while ( null != GetValueListFromInternalID( nextID ));

            return nextID;
        }

        /// <summary>
        /// Used internally by the designer to retrieve a specific valuelist via its internalID.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public ValueList GetValueListFromInternalID( int id )
        {
            for ( int i = 0, count = this.Count; i < count; i++ )
            {
                if ( id == this[i].InternalID )
                    return this[i];
            }

            return null;
        }

		/// <summary>
		/// Populates a serialization information object with the data necessary to serialize this object.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}

		bool IList.Contains(object a)
		{
			return base.Contains(a);
		}
	}

    /// <summary>
    /// Enumerator interface that provides strongly-typed ValueList iteration of the collections.
    /// </summary>
    /// <see cref="ValueListsCollection"/>
	public class ValueListEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Creates an Enumerator instance for the specified ValueList collection.
		/// </summary>
        /// <param name="valueLists">The collection to enumerate.</param>
		public ValueListEnumerator( ValueListsCollection valueLists ) : base( valueLists )
		{
		}

		/// <summary>
		/// Strongly-typed access to the current item referred to by the enumerator.
		/// </summary>
		public ValueList Current
		{
			get
			{
				return (ValueList)base.Current;
			}
		}
	}
}
