using System;
using System.Collections;

namespace Infragistics.Shared
{
	#region ICreateItemCallback Interface

	/// <summary>
	/// Interface for custom SparseArray class item creation.
	/// </summary>
	public interface ICreateItemCallback
	{
		object CreateItem( SparseArray array, int relativeIndex );
	}

	#endregion ICreateItemCallback Interface

	#region ISparseArrayItem Interface

	/// <summary>
	/// Items that are to be stored in the SparseArray must obey this interface.
	/// By having the item control its owner, we are able to minimize the memory
	/// usage.
	/// </summary>
	public interface ISparseArrayItem
	{
		object GetOwnerData( SparseArray context );

		void SetOwnerData( object ownerData, SparseArray context );
	}

	#endregion ISparseArrayItem Interface

	#region ISparseArrayMultiItem

	/// <summary>
	/// An item that when contained in a SparseArray or re-sizable CollectionBase will make 
	/// the item and all of its child items appear to CollectionManagerBase as individual items.
	/// </summary>
	public interface ISparseArrayMultiItem : ISparseArrayItem
	{
		/// <summary>
		/// Gets the count of all visible scroll rows controlled by this instance.
		/// This count will be one if the object is not expanded and equal the number
		/// of child objects that are visible when it is expanded.
		/// </summary>
		int ScrollCount { get;}

		/// <summary>
		/// Gets the item within this instance at the specified index.
		/// </summary>
		/// <param name="scrollIndex">A zero-based integer representing the relative index of the 
		/// item to retrieve. The index must be greater than or equal to zero and less than 
		/// ScrollCount. If value is 0 then this object should be returned.</param>
		object GetItemAtScrollIndex( int scrollIndex );
	}

	#endregion ISparseArrayMultiItem

	/// <summary>
	/// Interface for items that expose selection, dragging and tab stop state.
	/// </summary>
	public interface ISelectableItem
	{
		bool IsSelected
		{
			get;
		}

		bool IsSelectable
		{
			get;
		}

		bool IsDraggable
		{
			get;
		}

		bool IsTabStop
		{
			get;
		}
	}

	#region SparseArray Class

	/// <summary>
	/// A list whose slots may stay empty (null) until an item is created for them. Each item keeps,
	/// as its owner data, the position it was last seen at so that <see cref="IndexOf"/> does not
	/// have to search the list in the common case.
	/// </summary>
	public class SparseArray : IList
	{
		#region Member variables

		private ArrayList items = new ArrayList();
		private bool useOwnerData;

		#endregion // Member variables

		#region Constructor

		/// <summary>
		/// Creates a new SparseArray.
		/// </summary>
		/// <param name="useOwnerData">True to keep each item's position in its owner data (see <see cref="GetOwnerData"/>).</param>
		public SparseArray( bool useOwnerData )
		{
			this.useOwnerData = useOwnerData;
		}

		#endregion // Constructor

		#region Owner data

		/// <summary>
		/// Gets the owner data stored for the item. By default the item keeps it through <see cref="ISparseArrayItem"/>.
		/// </summary>
		protected virtual object GetOwnerData( object item )
		{
			ISparseArrayItem sparseItem = item as ISparseArrayItem;
			return null != sparseItem ? sparseItem.GetOwnerData( this ) : null;
		}

		/// <summary>
		/// Stores the owner data for the item. By default the item keeps it through <see cref="ISparseArrayItem"/>.
		/// </summary>
		protected virtual void SetOwnerData( object item, object ownerData )
		{
			ISparseArrayItem sparseItem = item as ISparseArrayItem;
			if ( null != sparseItem )
				sparseItem.SetOwnerData( ownerData, this );
		}

		private void OnItemPlaced( object item, int index )
		{
			if ( null != item && this.useOwnerData )
				this.SetOwnerData( item, index );
		}

		private void OnItemLeft( object item )
		{
			if ( null != item && this.useOwnerData )
				this.SetOwnerData( item, null );
		}

		/// <summary>
		/// Called after slots were added or removed.
		/// </summary>
		protected virtual void OnCountChanged()
		{
		}

		#endregion // Owner data

		#region Count, indexer

		/// <summary>
		/// Returns the number of slots in the array, empty ones included.
		/// </summary>
		public int Count
		{
			get { return this.items.Count; }
		}

		/// <summary>
		/// Gets or sets the item at the specified slot; an empty slot returns null.
		/// </summary>
		public object this[ int index ]
		{
			get { return this.items[ index ]; }
			set
			{
				object oldItem = this.items[ index ];
				if ( oldItem == value )
					return;

				this.OnItemLeft( oldItem );
				this.items[ index ] = value;
				this.OnItemPlaced( value, index );
			}
		}

		#endregion // Count, indexer

		#region Add, AddRange, Insert

		/// <summary>
		/// Appends the item and returns its index.
		/// </summary>
		public int Add( object item )
		{
			int index = this.items.Add( item );
			this.OnItemPlaced( item, index );
			this.OnCountChanged();
			return index;
		}

		/// <summary>
		/// Appends the items of the collection.
		/// </summary>
		public void AddRange( ICollection collection )
		{
			foreach ( object item in collection )
				this.Add( item );
		}

		/// <summary>
		/// Inserts the item at the specified index.
		/// </summary>
		public void Insert( int index, object item )
		{
			this.items.Insert( index, item );
			this.OnItemPlaced( item, index );
			this.OnCountChanged();
		}

		/// <summary>
		/// Appends empty slots until the array has the specified number of slots.
		/// </summary>
		public void Expand( int count )
		{
			if ( this.items.Count >= count )
				return;

			while ( this.items.Count < count )
				this.items.Add( null );
			this.OnCountChanged();
		}

		#endregion // Add, AddRange, Insert

		#region Remove, RemoveAt, Clear

		/// <summary>
		/// Removes the item from the array; nothing happens if it is not in the array.
		/// </summary>
		public void Remove( object item )
		{
			int index = this.IndexOf( item );
			if ( index >= 0 )
				this.RemoveAt( index );
		}

		/// <summary>
		/// Removes the slot at the specified index.
		/// </summary>
		public void RemoveAt( int index )
		{
			object item = this.items[ index ];
			this.items.RemoveAt( index );
			this.OnItemLeft( item );
			this.OnCountChanged();
		}

		/// <summary>
		/// Removes all slots.
		/// </summary>
		public void Clear()
		{
			foreach ( object item in this.items )
				this.OnItemLeft( item );

			this.items.Clear();
			this.OnCountChanged();
		}

		#endregion // Remove, RemoveAt, Clear

		#region NonNullItems, Contains

		/// <summary>
		/// Returns the items of the array, passing over the empty slots.
		/// </summary>
		public IEnumerable NonNullItems
		{
			get
			{
				foreach ( object item in this.items )
				{
					if ( null != item )
						yield return item;
				}
			}
		}

		/// <summary>
		/// Returns whether the item is in the array.
		/// </summary>
		public bool Contains( object item )
		{
			return this.IndexOf( item ) >= 0;
		}

		bool IList.IsReadOnly
		{
			get { return false; }
		}

		bool IList.IsFixedSize
		{
			get { return false; }
		}

		#endregion // NonNullItems, Contains

		#region IndexOf

		/// <summary>
		/// Returns the index of the item, or -1 if it is not in the array.
		/// </summary>
		public int IndexOf( object item )
		{
			if ( null == item )
				return -1;

			if ( this.useOwnerData )
			{
				object ownerData = this.GetOwnerData( item );
				if ( ownerData is int )
				{
					int hint = (int)ownerData;
					if ( hint >= 0 && hint < this.items.Count && this.items[ hint ] == item )
						return hint;
				}
			}

			for ( int i = 0; i < this.items.Count; i++ )
			{
				if ( this.items[ i ] == item )
				{
					this.OnItemPlaced( item, i );
					return i;
				}
			}

			return -1;
		}

		#endregion // IndexOf

		#region Sort, Reverse

		/// <summary>
		/// Sorts the slots using the specified comparer.
		/// </summary>
		public void Sort( IComparer comparer )
		{
			this.items.Sort( comparer );
		}

		/// <summary>
		/// Reverses the order of the slots.
		/// </summary>
		public void Reverse()
		{
			this.items.Reverse();
		}

		#endregion // Sort, Reverse

		#region ToArray, CopyTo

		/// <summary>
		/// Returns the slots in an array of the specified element type; empty slots are null.
		/// </summary>
		public Array ToArray( Type type )
		{
			return this.items.ToArray( type );
		}

		/// <summary>
		/// Copies the slots to the array starting at the specified index.
		/// </summary>
		public void CopyTo( Array array, int index )
		{
			this.items.CopyTo( array, index );
		}

		#endregion // ToArray, CopyTo

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator over the slots; empty slots give null.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.GetEnumerator( null );
		}

		/// <summary>
		/// Returns an enumerator over the slots that asks the callback for the item of each empty slot.
		/// </summary>
		public IEnumerator GetEnumerator( ICreateItemCallback createItemCallback )
		{
			return new Enumerator( this, createItemCallback );
		}

		#endregion // GetEnumerator

		#region SyncRoot, IsSynchronized

		/// <summary>
		/// Returns the object to synchronize access to the array.
		/// </summary>
		public object SyncRoot
		{
			get { return this.items.SyncRoot; }
		}

		/// <summary>
		/// Returns false: the array is not synchronized.
		/// </summary>
		public bool IsSynchronized
		{
			get { return this.items.IsSynchronized; }
		}

		#endregion // SyncRoot, IsSynchronized

		#region Enumerator Class

		private class Enumerator : IEnumerator
		{
			private SparseArray array;
			private ICreateItemCallback createItemCallback;
			private int index = -1;
			private object current;

			internal Enumerator( SparseArray array, ICreateItemCallback createItemCallback )
			{
				this.array = array;
				this.createItemCallback = createItemCallback;
			}

			public bool MoveNext()
			{
				if ( this.index + 1 >= this.array.Count )
				{
					this.index = this.array.Count;
					this.current = null;
					return false;
				}

				this.index++;
				this.current = this.array[ this.index ];

				if ( null == this.current && null != this.createItemCallback )
					this.current = this.createItemCallback.CreateItem( this.array, this.index );

				return true;
			}

			public object Current
			{
				get
				{
					if ( this.index < 0 || this.index >= this.array.Count )
						throw new InvalidOperationException();

					return this.current;
				}
			}

			public void Reset()
			{
				this.index = -1;
				this.current = null;
			}
		}

		#endregion // Enumerator Class
	}

	#endregion // SparseArray Class
}
