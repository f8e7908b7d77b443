using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Shared
{
	/// <summary>
	/// Represents a collection of data stored in a sparse array.
	/// </summary>
	public abstract class SparseCollectionBase : System.Collections.ICollection
	{
		private SparseArray sparseArray;
		private Hashtable ownerDataTable;
		#region Constructor

		/// <summary>
		/// Represents a collection of data stored in a sparse array.
		/// </summary>
		protected SparseCollectionBase()
		{
			this.sparseArray = new SparseCollectionArray(this);
		}

		#endregion // Constructor

		#region ICollection Members

		/// <summary>
		/// Returns the object to synchronize access to the collection.
		/// </summary>
		public virtual object SyncRoot
		{
			get
			{
				return this.SparseArray.SyncRoot;
			}
		}

		#endregion

		#region IsSynchronized

		/// <summary>
		/// Returns a boolean that indicates if the ValueCollection is synchronized.
		/// </summary>
		public virtual bool IsSynchronized
		{
			get
			{
				return this.SparseArray.IsSynchronized;
			}
		}

		#endregion IsSynchronized

		#region Count

		/// <summary>
		/// Returns the number of items in the collection
		/// </summary>
		public virtual int Count
		{
			get
			{
				return this.SparseArray.Count;
			}
		}

		#endregion Count

		#region All

		/// <summary>
		/// Returns or sets all of the items in the collection as a single array.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public virtual object[] All
		{
			get
			{
				object[] items = this.CreateArray();
				this.SparseArray.CopyTo(items, 0);
				return items;
			}
			set
			{
				if (this.IsReadOnly)
					throw new NotSupportedException();

				this.SparseArray.Clear();
				this.OnCleared();
				this.SparseArray.AddRange(value);
			}
		}

		#endregion All
		
		#region CopyTo

		/// <summary>
		/// Copies this array to a compatible one-dimensional System.Array, 
		/// starting at the specified destination System.Array index
		/// </summary>
		public virtual void CopyTo(Array array, int index)
		{
			this.SparseArray.CopyTo(array, index);
		}

		#endregion CopyTo

		#region Contains
		
		/// <summary>
		/// Returns a boolean indicating if the collection contains the specified element.
		/// </summary>
		public bool Contains(object obj)
		{
			return this.IndexOf(obj) >= 0;
		}

		#endregion Contains

		#region GetItem

		/// <summary>
		/// Returns an item from the collection based on its index.
		/// </summary>
		public virtual object GetItem(int index)
		{
			return this.SparseArray[index];
		}

		#endregion GetItem
	
		#region IndexOf

		/// <summary>
		/// Returns the index of the specified object or -1 if it is not 
		/// in the collection.
		/// </summary>
		/// <param name="obj">Object who's index is requested.</param>
		public virtual int IndexOf(object obj)
		{
			return this.SparseArray.IndexOf(obj);
		}

		#endregion IndexOf
		
		#region GetEnumerator

		/// <summary>
		/// Returns an IEnumerator to allow iteration of the collection
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.SparseArray.GetEnumerator();
		}

		#endregion GetEnumerator

		#region CreateArray

		/// <summary>
		/// Creates an array of the same type as the objects in the collection
		/// </summary>
		protected virtual object[] CreateArray()
		{
			return new object[this.Count];
		}
			
		#endregion CreateArray

		#region InternalAdd

		/// <summary>
		/// Adds an object to the collection.
		/// </summary>
		protected int InternalAdd(object obj)
		{
			if (obj == null)
				throw new System.ArgumentNullException( SR.GetString("LE_ArgumentNullException_16") );
				   
			return this.SparseArray.Add(obj);
		}

		#endregion InternalAdd
        
		#region InternalInsert

		/// <summary>
		/// Inserts an object at a specified index.
		/// </summary>
		protected void InternalInsert(int index, object obj)
		{
			if (obj == null)
				throw new System.ArgumentNullException( SR.GetString("LE_ArgumentNullException_16") );
				   
			this.SparseArray.Insert(index, obj);
		}

		#endregion InternalInsert
        
		#region InternalClear

		/// <summary>
		/// Clears the collection
		/// </summary>
		protected void InternalClear()
		{
			this.SparseArray.Clear();

			this.OnCleared();
		}

		#endregion InternalClear

		#region InternalRemove

		/// <summary>
		/// Removes an item from the collection. This item has to be in the collection, otherwise
		/// an exception is thrown.
		/// </summary>
		protected void InternalRemove(object item)
		{
			this.SparseArray.Remove(item);

			this.OnItemRemoved(item);
		}

		#endregion InternalRemove
        
		#region InternalRemove

		/// <summary>
		/// Removes an item from the collection at the specified position.
		/// </summary>
		protected void InternalRemove(int index)
		{
			object item = this.SparseArray[index];

			this.SparseArray.RemoveAt(index);

			this.OnItemRemoved(item);
		}

		#endregion InternalRemove

		#region InternalAddRange

		/// <summary>
		/// Appends the elements of the specified ICollection to the end of this Collection.
		/// </summary>
		protected void InternalAddRange(ICollection collection)
		{
			this.SparseArray.AddRange(collection);
		}
		#endregion InternalAddRange

		#region Sort

		/// <summary>
		/// Sorts the collection using the specified comparer
		/// </summary>
		/// <param name="comparer">The comparer to be used for sorting the collection</param>
		/// <exception cref="System.ArgumentException">Thrown if either the comparer is null or the
		/// collection is read-only</exception>
		protected void Sort(IComparer comparer)
		{
			this.SparseArray.Sort( comparer );
		}

		#endregion Sort

		#region SparseArray

		private SparseArray SparseArray
		{
			get
			{
				return this.sparseArray;
			}
		}


		#endregion SparseArray

        #region IsReadOnly

        /// <summary>
        /// Returns a boolean indicating if the collection is read-only.
        /// </summary>
        public abstract bool IsReadOnly { get; }
        
        #endregion IsReadOnly

		#region class SparseCollectionArray

		private class SparseCollectionArray : SparseArray
		{
			#region Constructor

			internal SparseCollectionArray( SparseCollectionBase sparseCollection )
				: base( true )
			{
				this.sparseCollection = sparseCollection;
			}

			#endregion // Constructor

			#region Member variables

			private SparseCollectionBase sparseCollection;

			#endregion // Member variables

			#region Protected overrides


			/// <summary>
			/// Gets the owner data
			/// </summary>
			protected override object GetOwnerData( object item )
			{
				return this.sparseCollection.GetOwnerData(item);
			}

			/// <summary>
			/// Sets the owner data
			/// </summary>
			protected override void SetOwnerData( object item, object ownerData )
			{
				this.sparseCollection.SetOwnerData( item, ownerData );
			}

			#endregion // Protected overrides
		}

		#endregion // class SparseCollectionArray

		#region OwnerDataTable

		private Hashtable OwnerDataTable
		{
			get
			{
				if (this.ownerDataTable == null)
					this.ownerDataTable = new Hashtable();
				return this.ownerDataTable;
			}
		}
		
		internal object GetOwnerData( object item )
		{
			return this.OwnerDataTable[item];
		}

		internal void SetOwnerData( object item, object ownerData )
		{
			this.OwnerDataTable[item] = ownerData;
		}

		#endregion // OwnerDataTable

		#region Private

		#region Performs maintenance on data
		private void OnItemRemoved(object item)
		{
			if (this.ownerDataTable != null &&
				this.ownerDataTable.ContainsKey(item))
			{
				this.ownerDataTable.Remove(item);
			}
		}
		private void OnCleared()
		{
			if (this.ownerDataTable != null)
			{
				this.ownerDataTable.Clear();
				this.ownerDataTable = null;
			}
		}

		#endregion // Performs maintenance on data
		#endregion // Private
	}
}
