using System;
using System.Collections;
using System.Resources;
using Infragistics.Shared;
using System.ComponentModel;

using System.Runtime.CompilerServices;
namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Encapsulates information about a particular visible header including its offset from the left hand
	/// side of the coordinate system.
	/// </summary>
	public sealed class VisibleHeader : SubObjectBase
	{
		#region Private Vars

		private int origin;
		private HeaderBase header;
		private ColScrollRegion colScrollRegion;

		#endregion // Private Vars

		#region Constructor

		internal VisibleHeader( ColScrollRegion colScrollRegion )
		{
			this.colScrollRegion = colScrollRegion;
		}

		#endregion //Constructor

		#region Methods

		
		
		#region Internal Methods

		internal void Initialize( HeaderBase header, int origin )
		{
			if ( null != this.header )
				this.header.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.header = header;
			this.origin = origin;

			if ( null != this.header )
				this.header.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#endregion // Internal Methods

		#endregion // Methods

		#region Properties
		
		/// <summary>
		/// Returns the HeaderBase for this VisibleHeader.
		/// </summary>
		public HeaderBase Header
		{
			get { return this.header; }
		}

		/// <summary>
		/// the left most position of the header in the col scroll region coordinate system.
		/// </summary>
		public int Origin
		{
			get { return this.origin; }
		}
		
		/// <summary>
		/// The extent of the header in pixels
		/// </summary>
		public int Extent
		{
			get { return this.header.Extent; }
		}
		
		#endregion //Properties
	        
		#region Base Class Overrides

		#region OnSubObjectPropChanged

		/// <summary>
		/// This method is called when the property of a sub object has changed. Derived classes should
		/// implement this method in order to be called when the owner object has changed. The client should use
		/// propChange to check the type of the change and the source
		/// that triggered the changed. If the dervied object contains sub objects of its own and wishes
		/// to forward change notification to its own owner, it should use SubObjectPropChangeHandler
		/// as the source and forward the the propChange object.
		/// </summary>
		/// <param name="propChange">PropChange object that desribes the change that occurred</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange) 
		{
			this.colScrollRegion.OnHeaderPropChange( this, propChange );
		}

		#endregion // OnSubObjectPropChanged
		
		#endregion // Base Class Overrides
	}

	/// <summary>
	/// Used to access a collection of VisibleHeader elements.
	/// </summary>
	///	<seealso cref="VisibleHeader"/>
	public class VisibleHeadersCollection : SubObjectsCollectionBase
	{
		#region Private Vars

		private ColScrollRegion colScrollRegion;
		
		private Stack visibleHeaderCache;

		private bool dirty = true;

		#endregion // Private Vars

		#region Constructor

		/// <summary>
		/// Creates an instance of the VisibleHeadersCollection collection.
		/// </summary>		
		public VisibleHeadersCollection( ColScrollRegion colScrollRegion )
		{
			this.colScrollRegion = colScrollRegion;
		}

		#endregion // Constructor

		#region Methods

		#region Internal Methods

		internal VisibleHeader GetVisibleHeaderFromCache()
		{
			if ( this.VisibleHeaderCache.Count > 0 )
				return (VisibleHeader)this.VisibleHeaderCache.Pop();

			else
				return new VisibleHeader( this.ColScrollRegion );
		}

		internal VisibleHeader AddVisibleHeaderFromCache( HeaderBase header, int origin )
		{
			VisibleHeader visibleHeader = this.GetVisibleHeaderFromCache();

			visibleHeader.Initialize( header, origin );

			this.InternalAdd( visibleHeader );

			return visibleHeader;
		}

		internal void InternalClear()
		{
			foreach ( VisibleHeader visibleHeader in this )
				this.CacheVisibleHeaderForRecycling( visibleHeader );

			this.List.Clear();
		}

		#endregion // Internal Methods

		#region Private Methods

		internal int InternalAdd(VisibleHeader visibleHeader)
		{	
			return this.List.Add( visibleHeader );
		}

		#endregion // Private Methods

		#region Protected Methods

		protected void CacheVisibleHeaderForRecycling( VisibleHeader visibleHeader )
		{
			this.VisibleHeaderCache.Push( visibleHeader );

			visibleHeader.Initialize( null, 0 );
		}

		#endregion // Protected Methods

		#region public Methods


		/// <summary>
		/// Returns an enumerator for the elements of this collection.
		/// </summary>
		/// <returns>An enumerator for the elements of this collection</returns>
		public VisibleHeaderEnumerator GetEnumerator()
		{
			return new VisibleHeaderEnumerator( this );
		}

		/// <summary>
		/// Copies the elements of this control to a compatible one-dimensional array.
		/// </summary>
		/// <param name="array">One-dimensional array of type <see cref="VisibleHeader"></see> that is the destination of the elements. The array must have zero-based indexing.</param>
		/// <param name="index">Index in array at which copying begins.</param>
		public void CopyTo(VisibleHeader[] array, int index)
		{	
			base.CopyTo( array, index );
		}

		#endregion public Methods
		#endregion Methods

		#region Internal Methods

		#region Clone

		internal VisibleHeadersCollection Clone( ColScrollRegion owningColScrollRegion )
		{
			VisibleHeadersCollection clonedCollection = new VisibleHeadersCollection( owningColScrollRegion);

			foreach ( VisibleHeader visibleHeader in this )
			{
				VisibleHeader clonedVisibleHeader = new VisibleHeader( owningColScrollRegion );
				clonedVisibleHeader.Initialize( visibleHeader.Header, visibleHeader.Origin );

				// add to the cloned collection
				clonedCollection.List.Add(clonedVisibleHeader);
			}

			// return the cloned collection
			return clonedCollection;
		}

		#endregion // Clone

		#endregion // Internal Methods


		#region Properties

		#region Visible Headers

		/// <summary>
		/// Used to return the VisibleHeader that represents the cell header information for the specified index
		/// </summary>
		/// <returns>The VisibleHeader object located at the specified index </returns>
		public VisibleHeader this[int index]
		{
			get
			{
				return (VisibleHeader)((DisposableObjectCollectionBase)this).GetItem( index );
			}
		}
		#endregion // Visible Headers

		#region ColScrollRegion

		/// <summary>
		/// Used to return the ColScrollRegion that these visible headers are associated with.
		/// </summary>
		public ColScrollRegion ColScrollRegion
		{
			get { return this.colScrollRegion; }
		}

		#endregion // ColScrollRegion
		
		#region InitialCapacity

		/// <summary>
		/// Returns the initial number of headers we will start with
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int InitialCapacity
		{
			get { return 30; }
		}
	
		#endregion // InitialCapacity

        #region Dirty
 
        /// <summary>
        /// Returns true if the list is dirty
        /// </summary>
        public bool Dirty 
        { 
            get { return this.dirty; }
            set { this.dirty = value; } 
        }
		
		#endregion // Dirty

        #region VisibleHeaderCache

        protected Stack VisibleHeaderCache
        {
            get
            {
                if (null == this.visibleHeaderCache)
                    this.visibleHeaderCache = new Stack(100);
                return this.visibleHeaderCache;
            }
        }

        #endregion // VisibleHeaderCache

		#region IsReadOnly
		/// <summary>
		/// Returns true if the collection is read-only and cannot be modified.
		/// </summary>
		public override bool IsReadOnly { get { return true; } }
		#endregion //IsReadOnly

		#endregion //Properties

		#region Nested Data Structures

		#region VisibleHeaderEnumerator
		/// <summary>
		/// A strongly-typed enumerator for the VisibleHeadersCollection collection.	
		/// </summary>
		public class VisibleHeaderEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new instance of the VisibleHeadersCollection.VisibleHeaderEnumerator enumerator.
			/// </summary>
			/// <param name="visibleHeaders">The ordinal VisibleHeaders that the instance will enumerate.</param>
			public VisibleHeaderEnumerator(VisibleHeadersCollection visibleHeaders) : base( visibleHeaders )
			{
			}

			/// <summary>
			/// Gets the current element in the collection.
			/// </summary>
			public VisibleHeader Current { get { return (VisibleHeader)base.Current; } }
		}
		#endregion // VisibleHeaderEnumerator

		#endregion // Nested Data Structures
	}
}
