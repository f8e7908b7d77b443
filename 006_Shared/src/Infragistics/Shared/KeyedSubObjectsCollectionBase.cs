using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Shared
{
    /// <summary>
    /// Summary description for KeyedSubObjectsCollectionBase
    /// </summary>
    [DesignerSerializer("Infragistics.Shared.KeyedSubObjectsCollectionCodeDomSerializer, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public abstract class KeyedSubObjectsCollectionBase : SubObjectsCollectionBase
	{
		#region Member Variables

        private Dictionary<string, IKeyedSubObject> keyDictionary;
        private bool cachedKeysDictionaryNeedsRebuilding = true;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="KeyedSubObjectsCollectionBase"/> class.
		/// </summary>
		protected KeyedSubObjectsCollectionBase() : base()
		{
		}

		#endregion // Constructor

		#region Base Class Overrides

		#region AllowDuplicateKeys

		/// <summary>
		/// Gets whether the collection allows duplicate keys.
		/// </summary>
		public virtual bool AllowDuplicateKeys
		{
			get
			{
				return false;
			}
		}

		#endregion // AllowDuplicateKeys

		#region AllowEmptyKeys

		/// <summary>
		/// Returns whether the collection allows empty keys.  
		/// </summary>
		public virtual bool AllowEmptyKeys
		{
			get
			{
				return true;
			}
		}

        /// <summary>
        /// Returns true if multiple items can have the same empty key
        /// </summary>
        protected virtual bool AllowMultipleEmptyKeys
        {
            get { return this.AllowEmptyKeys; }
        }

		#endregion // AllowEmptyKeys

		#region IndexOf
		private int IndexOf( string key, bool useStringInternment )
		{
			if (key == null || key.Length < 1)
				return -1;

            string lowerCaseKeyInterned = null;
            if ( useStringInternment )
                lowerCaseKeyInterned = string.Intern( key.ToLower( System.Globalization.CultureInfo.CurrentCulture ) );

            for (int i = 0; i < this.List.Count; i++)
			{
                IKeyedSubObject keyedSubObject = (IKeyedSubObject)this.GetItem(i);

                // Comparing the interned lowercase keys by reference is much
                // faster than a culture-aware string comparison.
                //
                if (useStringInternment &&
                    keyedSubObject is IKeyedSubObjectEx)
                {
                    if ( object.ReferenceEquals( lowerCaseKeyInterned, ((IKeyedSubObjectEx)keyedSubObject).KeyLowercaseInterned ) )
                        return i;
                }
                else if (string.Compare(((IKeyedSubObject)this.GetItem(i)).Key, key, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
				{
					return i;
				}
			}
			return -1;
		}
		/// <summary>
		/// Returns the index of the item in this collection which has the specified key.
		/// Returns -1 if the key can't be found.
		/// </summary>
		/// <param name="key">The Key for the object to find in the collection.</param>
		/// <returns></returns>
		public virtual int IndexOf(string key)
		{
			return this.IndexOf(key, this.InternStrings);
		}
		#endregion		// IndexOf

		#region GetItem

		/// <summary>
		/// Returns the item in this collection which has the specified key.
		/// </summary>
		/// <param name="key">The Key for the object to retrieve from the collection</param>
		/// <returns>The object with the specified key</returns>
        protected virtual IKeyedSubObject GetItem(string key)
		{
            if (this.UseCachedKeysResolved)
                return this.GetItemUsingCachedKeys(key, true);

            int index = this.IndexOf(key);

			if (index < 0)
				throw new ArgumentException(SR.GetString("LE_ArgumentException_10"), SR.GetString("LE_ArgumentException_11"));

            return (IKeyedSubObject)this.List[index];
		}

		#endregion // GetItem

		#region Exists

		/// <summary>
		/// Returns a boolean indicating whether an item with the specified Key exists within this collection or not.
		/// </summary>
		/// <param name="key">The key to find.</param>
		/// <returns>A boolean indicating if the key exists in the collection.</returns>
		public virtual bool Exists( string key )
		{
            if (this.UseCachedKeysResolved)
            {
                IKeyedSubObject item = this.GetItemUsingCachedKeys(key, false);
                return item != null;
            }
            
            
			return this.IndexOf(key) >= 0;
		}
		#endregion // Exists

		#region ValidateKey
		
		/// <summary>
		/// Validates that the specified key is allowed for the collection for the specified items.
		/// </summary>
		/// <param name="key">The key to validate</param>
		/// <exception cref="System.ArgumentException">If AllowEmptyKeys is false, and a null or empty key is specified.</exception>
		protected internal void ValidateKey( string key )
		{
			this.ValidateKey( key, (IKeyedSubObject)null );
		}
		
		/// <summary>
		/// Validates that the specified key is allowed for the collection for the specified items.
		/// </summary>
		/// <param name="key">The key to validate</param>
		/// <param name="ignoreObject">An instance of a KeyedSubObjectBase derived class in the collection that the validation should be ignored on.</param>
		/// <exception cref="System.ArgumentException">If AllowEmptyKeys is false, and a null or empty key is specified.</exception>
		protected internal void ValidateKey(string key, IKeyedSubObject ignoreObject)
		{
			if ( key == null || key.Length < 1 )
				if (!this.AllowEmptyKeys)
					throw new ArgumentException(SR.GetString("LE_ArgumentException_12"), SR.GetString("LE_ArgumentException_14"));

			if ( false == this.AllowDuplicateKeys )
				this.ValidateKeyDoesNotExist( key, ignoreObject );


		}

		#endregion // ValidateKey
		
		#region ValidateKeyDoesNotExist

		/// <summary>
		/// Validates that the specified key has not already been assigned within this collection.
		/// </summary>
		/// <param name="key">The key to verify</param>
		protected internal void ValidateKeyDoesNotExist( string key )
		{
			this.ValidateKeyDoesNotExist( key, (IKeyedSubObject)null );
		}

		/// <summary>
		/// Validates that the specified key has not already been assigned within this collection.
		/// </summary>
		/// <param name="key">The key to verify</param>
		/// <param name="ignoreObject">An instance of a KeyedSubObjectBase derived class in the collection that the validation should be ignored on.</param>
		protected internal virtual void ValidateKeyDoesNotExist( string key, IKeyedSubObject ignoreObject )
		{
            if (this.UseCachedKeysResolved)
            {
                this.ValidateKeyDoesNotExistUsingCachedKeys(key, ignoreObject);
                return;
            }

			// If the user has added more than 1 object with an empty key, then
			// throw an exception.
            if ( !this.AllowMultipleEmptyKeys && (key == null || key.Length == 0) )
			{
				// iterate over all objects
				for ( int i = 0, count = this.List.Count; i < count; i++ )
				{
					string keyCurrent = ( (KeyedSubObjectBase) this.List[ i ] ).Key;
					if ( null == keyCurrent || keyCurrent.Length <= 0 )
					{
						if ( (KeyedSubObjectBase)this.List[ i ] != ignoreObject ) 
							throw new ArgumentException(SR.GetString("LE_ArgumentException_15")); 
					}
				}
				return;
			}


			int index = this.IndexOf( key, false );
			if (index < 0 )
				return;


			if ( ignoreObject != null ) 
			{
				try
				{
					if ( index == this.IndexOf( ignoreObject ) )
						return;	// The key that is already set is just for the "ignoreObject" object.
				}
				catch ( Exception ) 
				{
				}
			}

			// Since an ArgumentException was not thrown in the loop above, we're 
			// dealing with a duplicate key, so throw an exception
			throw new ArgumentException(SR.GetString("LE_ArgumentException_13"), SR.GetString("LE_ArgumentException_14")); 

        }


		#endregion // ValidateKeyDoesNotExist
		
		/// <summary>
		/// A collection containing the sub objects of this collection for serialization
		/// purposes. To set the collection of sub objects the Clear method would be called first
		/// to clear the contents of this collection and then CopyTo would be called to set the values
		/// of this collection.
		/// </summary>
		[Browsable( false ) ]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public override  object[] All
		{
			get 
			{ 
				return base.All; 			
			}
			set 
			{ 
				if ( this.IsReadOnly ) 
					throw new NotSupportedException( );	

				this.InternalClear( );

				if ( value != null && value.Length > 0 )
					foreach( IKeyedSubObject obj in value )
						this.InternalAdd( obj );
			}
		}

		#region CreateArray

		/// <summary>
		/// Creates an array used to return a snapshot of the collection.
		/// </summary>
		/// <returns>An array of objects.</returns>
		protected override  object[] CreateArray( )
		{
			return new IKeyedSubObject[ this.Count ];
		}
		#endregion // CreateArray

		#region CopyTo

		/// <summary>
		/// Copies the items of this collection into the specified array, starting at the specified index of the array.
		/// </summary>
		/// <param name="array">The array to which the items will be copied.</param>
		/// <param name="index">The index in the array at which copying begins.</param>
		public virtual void CopyTo( IKeyedSubObject [] array, int index)
		{
			this.List.CopyTo( array, index );
		}

		#endregion //CopyTo

		#region Contains

		/// <summary>
		/// Determines if an item is within this collection.
		/// </summary>
		/// <param name="value">The item to check.</param>
		/// <returns>True if the item is contained in this collection; otherwise False</returns>
		public bool Contains( IKeyedSubObject value )
		{
			return this.List.Contains( value );
		}

		#endregion // Contains

		#region IndexOf

		/// <summary>
		/// Returns the index of the the item within this collection.
		/// </summary>
		/// <param name="value">The item to check</param>
		/// <returns>The index of the specified item if it is in the collection; otherwise -1</returns>
		public int IndexOf( IKeyedSubObject value )
		{
			return this.List.IndexOf( value );
		}

		#endregion // IndexOf

		#region InternalAdd

		/// <summary>
		/// Method provided to enable derived classes to add items to the collection without using the 
		/// public Add which will result in a NonSupportedException.
		/// </summary>
		/// <param name="obj">The IKeyedSubObject to add.</param>
		/// <returns>The position into which the new element was inserted.</returns>
		protected int InternalAdd(IKeyedSubObject obj)
		{
			if ( obj == null )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_15") );

			this.ValidateKey( obj.Key );

			int index = this.List.Add( obj );

			obj.OnAddedToCollection( this );

            if (this.UseCachedKeysResolved)
                this.AddItemToCache(obj);

			return index;
		}

		#endregion // InternalAdd

		#region InternalInsert


		/// <summary>
		/// Method provided to enable derived classes to insert items into the collection without using the 
		/// public Insert which will result in a NonSupportedException.
		/// </summary>
		/// <param name="index">Index of the item in the list</param>
		/// <param name="value">The IKeyedSubObject to insert.</param>
		protected void InternalInsert( int index, IKeyedSubObject value )
		{
			this.ValidateKey( value.Key );

			this.List.Insert( index, value );

			value.OnAddedToCollection( this );

            if (this.UseCachedKeysResolved)
                this.AddItemToCache(value);		
		}

		#endregion // InternalInsert

		#region InternalClear

		/// <summary>
		/// Method provided to enable derived classes to clear the collection without using the 
		/// public method which will result in a NotSupportedException.
		/// </summary>
		protected void InternalClear( )
		{
			for (int i = 0; i < this.Count; i++)
			{
                IKeyedSubObject item = (IKeyedSubObject)this.GetItem(i);

				item.OnRemovedFromCollection( this );
			}

            this.List.Clear();

            if (this.UseCachedKeysResolved)
                this.OnListChanged();
		}
		#endregion // InternalClear

		#region InternalRemove

		/// <summary>
		/// Method provided to enable derived classes to remove items from the collection without using the 
		/// public RemoveAt which will result in a NonSupportedException.
		/// </summary>
		/// <param name="value">The IKeyedSubObject to remove.</param>
		protected void InternalRemove( IKeyedSubObject value ) 
		{
			value.OnRemovedFromCollection( this );

			this.List.Remove( value );

            if (this.UseCachedKeysResolved)
                this.RemoveItemFromCache(value);
		}


		/// <summary>
		/// Method provided to enable derived classes to remove items from the collection without using the 
		/// public RemoveAt which will result in a NonSupportedException.
		/// </summary>
		/// <param name="index">Index of the item to remove in the list</param>
		protected void InternalRemoveAt( int index ) 
		{
            IKeyedSubObject item = (IKeyedSubObject)this.GetItem(index);

			item.OnRemovedFromCollection( this );

			this.List.RemoveAt( index );

            if (this.UseCachedKeysResolved)
                this.RemoveItemFromCache(item);
		}
		#endregion // InternalRemove

		#region InternStrings

		/// <summary>
		/// Returns or sets a flag indicating if string internment (i.e. string.Intern) should be used
		/// for key comparisons.  Defaults to true.
		/// </summary>
		/// <remarks>
		/// <p class="body">The intern pool will prevent multiple string objects with the same value from being added to the pool, 
		/// thus saving memory overhead, and increases string comparison speed.  It does this by checking
		/// to see if a string object's reference is already in the pool, such that reference comparison
		/// can be used instead of performing more overhead value comparisons.  Additionally, this prevent
		/// objects kept alive purely for an old reference.</p>
		/// </remarks>
		protected virtual bool InternStrings
		{
			get
			{ 
				return true; 
			}
		}
		#endregion // InternStrings

        #region PreventSerialization

        /// <summary>
        /// Returns or sets a value indicating that serialization of this collection should be prevented.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected internal virtual bool PreventSerialization
        {
            get { return false; }
        }
		#endregion // PreventSerialization

		#region Cache keys

		#region AddItemToCache

   
        private void AddItemToCache( IKeyedSubObject item )
        {
            string key = this.GetItemKey(item);

            this.AddItemToCache(item, key);
        }

        private void AddItemToCache( IKeyedSubObject item, string key )
        {
            if (key == null)
                key = string.Empty;

            if (this.AllowMultipleEmptyKeys && key.Length == 0)
                return;

            this.keyDictionary[key] = item;
        }

        #endregion // AddItemToCache

        #region CacheKeys

        /// <summary>
        /// Determines whether caching of keys should be used for faster string lookups.
        /// </summary>
        /// <remarks>
        /// <p class="body">If this method returns true, one will be able to use the Exists and GetItem methods
        /// to faster retrieval of items by key (in exchange for some temporary memory). Use this with
        /// caution. If caching is being used, don't keep the pointers to the items in the cache in local
        /// variables as the cache may be rebuilt even when you're holding on to the old cache.</p>
        /// </remarks>
        protected virtual bool CacheKeys
        {
            get { return false; }
        }

        #endregion // CacheKeys

        #region GetItemKey

        private string GetItemKey( IKeyedSubObject item )
        {
            string itemKey;

            if (this.InternStrings && item is IKeyedSubObjectEx)
            {
                IKeyedSubObjectEx subObj = (IKeyedSubObjectEx)item;
                itemKey = subObj.KeyLowercaseInterned;
            }
            else
            {
                itemKey = item.Key;
            }

            return itemKey;
        }

        #endregion // GetItemKey

        #region GetItemUsingCachedKeys

        private IKeyedSubObject GetItemUsingCachedKeys(string key, bool throwException)
        {
            IKeyedSubObject item = null;

            bool isFound = false;

            if (key != null && key.Length > 0)
                isFound = this.KeyDictionary.TryGetValue(key, out item);

            if (isFound)
                return item;

            if (throwException)
                throw new ArgumentException(SR.GetString("LE_ArgumentException_10"), SR.GetString("LE_ArgumentException_11"));

            return null;
        }

        #endregion // GetItemUsingCachedKeys

        #region OnKeyChanging

        // The old and new key are passed in so the item's old key
        // doesn't have to be stored in the cache.
        internal protected void OnKeyChanging( IKeyedSubObject item, string oldKey, string newKey )
        {
			if (!this.UseCachedKeysResolved)
				return;

			this.RemoveItemFromCache(oldKey);
			this.AddItemToCache(item, newKey);
        }

        #endregion // OnKeyChanging

        #region OnListChanged

        /// <summary>
        /// Should be called anytime the list changes in order to have the cache verified
        /// on the next use of the cache.
        /// </summary>
        protected void OnListChanged()
        {
            this.cachedKeysDictionaryNeedsRebuilding = true;
        }

        #endregion // OnListChanged

        #region RemoveItemFromCache

        private void RemoveItemFromCache( IKeyedSubObject item )
        {
            string key = this.GetItemKey(item);

            this.RemoveItemFromCache(key);
        }

        private void RemoveItemFromCache( string key )
        {
            if (key == null)
                key = string.Empty;

            if (this.AllowMultipleEmptyKeys && key.Length == 0)
                return;

            this.keyDictionary.Remove(key);
        }

        #endregion // RemoveItemFromCache

        #region VerifyCachedKeys

        private void VerifyCachedKeys()
        {

            if (!this.cachedKeysDictionaryNeedsRebuilding)
                return;

            this.cachedKeysDictionaryNeedsRebuilding = false;

            if (!this.UseCachedKeysResolved)
                return;

            this.keyDictionary = new Dictionary<string, IKeyedSubObject>(this.Count, StringComparer.CurrentCultureIgnoreCase);

            for (int i = 0; i < this.List.Count; i++)
            {
                IKeyedSubObject item = (IKeyedSubObject)this.GetItem(i);
                this.AddItemToCache(item);
            }
        }

        #endregion // VerifyCachedKeys

        #region ValidateKeyDoesNotExistUsingCachedKeys

        private void ValidateKeyDoesNotExistUsingCachedKeys(string key, IKeyedSubObject ignoreObject)
        {
            if (key == null)
                key = string.Empty;

            IKeyedSubObject existingItem = null;
            bool isFound = this.KeyDictionary.TryGetValue(key, out existingItem);

            if (isFound == false)
                return;

            if (existingItem == ignoreObject)
                return;

            throw new ArgumentException( SR.GetString("LE_ArgumentException_13"), SR.GetString("LE_ArgumentException_14") );
        }

        #endregion // ValidateKeyDoesNotExistUsingCachedKeys

        #region KeyDictionary

        private Dictionary<string, IKeyedSubObject> KeyDictionary
        {
            get
            {
                this.VerifyCachedKeys();
                return this.keyDictionary;
            }
        }

        #endregion // KeyDictionary

        #region UseCachedKeysResolved

        private bool UseCachedKeysResolved
        {
            get
            {
                // Keys are not cached when duplicate keys are allowed.
                //
                if (this.AllowDuplicateKeys)
                    return false;

                return this.CacheKeys;
            }
        }

        #endregion // UseCachedKeysResolved

		#endregion'Cache keys'

		#endregion Base Class Overrides
	}
}
