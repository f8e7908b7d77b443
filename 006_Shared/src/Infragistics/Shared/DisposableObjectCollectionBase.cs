using System;
using System.ComponentModel;
using System.Collections;

namespace Infragistics.Shared
{
    #region Base Class for All Collections

    /// <summary>
    /// Abstract base class for all ICollection based Infragistics component collections.
    /// </summary>
    public abstract class DisposableObjectCollectionBase : SubObjectBase, ICollection
	{
		#region Member Variables

		private ArrayList list;

		#endregion // Member Variables

		#region Virtual Properties

        #region IsReadOnly

        /// <summary>
        /// Returns false if the collection is read/write, otherwise true. Default is read/write.
        /// </summary>
        abstract public bool IsReadOnly{ get; }

        #endregion // IsReadOnly

        #endregion // Virtual Properties

        #region Private Properties

        #region InitialCapacity

        /// <summary>
        /// Returns the initial capacity of the storage used by the collection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected abstract int InitialCapacity{ get; }

        #endregion // InitialCapacity

        #endregion // Private Properties

        #region Constructor

        /// <summary>
        /// Standard constructor.
        /// </summary>
        protected DisposableObjectCollectionBase()
        {
        }

        #endregion // Constructor

        #region Public Methods

        #region GetItem

        /// <summary>
        /// Returns the item at the specified index.
        /// </summary>
        /// <param name="index">The index of the item to return.</param>
        /// <returns>The item at the specified indexed position.</returns>
        public virtual object GetItem(int index)
		{
			return this.List[ index ];
		}

        #endregion // GetItem

        #endregion // Public Methods

        #region Base Class Overrides

        #region SyncRoot

        /// <summary>
		/// Returns an object that can be used to synchronize access to the collection, if it supports it.
		/// </summary>
		public virtual object SyncRoot
		{
			get	{ return this.List.SyncRoot; }
		}

		#endregion // SyncRoot

		#region IsSynchronized
		/// <summary>
		/// Returns true if the collection supports thread synchronization via the SyncRoot property.
		/// </summary>
		public virtual bool IsSynchronized
		{
			get	{ return this.List.IsSynchronized; }
		}

		#endregion // IsSynchronized

		#region DisposeCollectionItems

		/// <summary>
		/// Disposes the items of the collection that implement IDisposable.
		/// </summary>
		protected virtual void DisposeCollectionItems()
		{
			for (int i=0; i < this.List.Count; i++)
			{
				IDisposable item = this.List[ i ] as IDisposable;

				if (item != null)
					item.Dispose();
			}
		}

		#endregion // DisposeCollectionItems

		#endregion // Base Class Overrides

		#region Protected Properties and methods

		#region Count

		/// <summary>
		/// Gets the number of items in the collection.
		/// </summary>
		public virtual int Count
		{
			get { return this.List.Count; }
		}
		#endregion // Count
        
		#region List

		/// <summary>
		/// Returns the internal list that contains the items of the collection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected virtual ArrayList List
		{
			get
			{
				if ( list == null )
					list = new ArrayList( this.InitialCapacity );

				return list;
			}
		}

		#endregion // List

		#region CopyTo

		/// <summary>
		/// Copies the collection items to the specified array.
		/// </summary>
		/// <param name="array">The Array that is the destination of the elements copied from collection. </param>
		/// <param name="index">The zero-based relative index in the array at which copying begins. </param>
		public virtual void CopyTo(Array array, int index)
		{
			this.List.CopyTo( array, index );
		}

		#endregion // CopyTo

		#region Contains

		/// <summary>
		/// Determines whether the specified instance of an object is contained by the collection.
		/// </summary>
		/// <param name="obj">The object to search for.</param>
		/// <returns>True if the colleciton contains the object.</returns>
		public bool Contains( object obj )
		{
			return ( this.IndexOf( obj ) >= 0 );
		}

		#endregion // Contains

		#region IndexOf

		/// <summary>
		/// Returns the index of the specified object in the collection.
		/// </summary>
		/// <param name="obj">The object to search for.</param>
		/// <returns>The index of the instance if it was found; otherwise, returns -1.</returns>
		public virtual int IndexOf(object obj)
		{
			return this.List.IndexOf( obj );
		}

		#endregion // IndexOf

		#endregion // Protected Properties and methods

		#region IEnumerable Members

		/// <summary>
		/// Returns an enumerator that can iterate through the collection.
		/// </summary>
		/// <returns>An IEnumerator for the collection.</returns>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new DisposableObjectEnumeratorBase(this);
		}

		#endregion // IEnumerable Members
	}
	#endregion // Base Class for All Collections

}
