using System;
using System.ComponentModel;
using System.Collections;
using Infragistics.Shared.Serialization;
using System.Windows.Forms;
using Infragistics.Win.Misc.UltraWinNavigationBar;
using System.Drawing.Design;
using Infragistics.Shared;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Represents a collection of locations.
	/// </summary>
	public class NavigationBarLocationsCollection : KeyedSubObjectsCollectionBase,
#region ISerializable Members

		ISerializable,
#endregion // ISerializable Members

		IList
	{
		#region Member Variables

		UltraNavigationBarLocation	parentLocation;
		bool						isInitialized;
		int							collectionVersion;
		int							initialCapacity		= 5;

		VisibleLocationsCollection	visibleMembers;
		#endregion // Member Variables

		#region Constructor

		internal NavigationBarLocationsCollection(UltraNavigationBarLocation parentLocation)
		{
			this.InitParent(parentLocation);
		}
        
		#endregion // Constructor

		#region Serialization

		#region CTor used for Deserialization

		/// <summary>
		/// CTor called during Deserialization. 
		/// </summary>
		/// <param name="info">The serialization data.</param>
		/// <param name="context">The serialization context.</param>
		protected NavigationBarLocationsCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			SerializationInfoEnumerator iEnum = info.GetEnumerator();
			SerializationEntry entry;

			while (iEnum.MoveNext())
			{
				entry = iEnum.Current;

				if (entry.Value is UltraNavigationBarLocation)
				{
					// serialize part of the collection

					// deserialize the object
					UltraNavigationBarLocation obj = Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(UltraNavigationBarLocation), null) as UltraNavigationBarLocation;

					if (obj != null)
						this.AddHelper(this.NavigationBar, obj, false);
				}
				else
				{
					switch (entry.Name)
					{
						case "Count":
						{
							this.initialCapacity = Math.Max(this.initialCapacity, (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity));
							break;
						}
						case "Tag":
						{
							this.DeserializeTag(info, "Tag");
							break;
						}
					}                    

				}
			}
		}
		#endregion // CTor used for Deserialization

		#region ISerializable Members
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// save the count of items so that the object can allocate the appropriate 
			// size collection when deserializing
			int listCount = this.Count;
			Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Count", listCount);

			for (int i = 0; i < listCount; i++)
			{
				// explicitly serialize the objects
				UltraNavigationBarLocation obj = this.GetItem(i) as UltraNavigationBarLocation;

				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, i.ToString(), obj);
			}

			// save the tag
			this.SerializeTag(info);
		}
		#endregion //ISerializable Members
		#endregion //Serialization

		#region Base class overrides    

		#region IsFixedSize

		/// <summary>
		/// Indicates whether this collection is fixed or not.
		/// </summary>
		public bool IsFixedSize
		{
			get { return false; }
		}

		#endregion //IsFixedSize

		#region InitialCapacity
		/// <summary>
		/// Returns the capacity of the contained collection. Initial capacity is also based on this value
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}
		#endregion //InitialCapacity

		#region IsReadOnly

		/// <summary>
		/// Returns true if this collection is read only.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override bool IsReadOnly
		{
			get { return false; }
		}
		#endregion //IsReadOnly

		#region Internal properties/methods
		#region Parent
		/// <summary>
		/// Returns the parent location of the collection
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraNavigationBarLocation Parent
		{
			get { return this.parentLocation; }
		}

		#endregion //Parent

		#region InitParent
		internal void InitParent(UltraNavigationBarLocation parentLocation)
		{
			this.parentLocation = parentLocation;
		}
		#endregion //InitParent

		#region NavigationBar

		/// <summary>
		/// Returns the navigation bar control associated with this collection
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraNavigationBar NavigationBar
		{
			get
			{
				if (null == this.parentLocation)
					return null;

				return this.parentLocation.NavigationBar;
			}
		}
		#endregion //NavigationBar

		#region Count

		/// <summary>
		/// Returns the number of locations in the collection.
		/// </summary>
		///<remarks>
		///<p class="body">Count is the number of locations in the collection.</p>
		///</remarks>
		public override int Count
		{
			get
			{
				this.Initialize();

				return base.Count;
			}
		}
		#endregion //Count

		#region Version

		internal int Version
		{
			get { return this.collectionVersion; }
		}

		#endregion //Version

		#region VisibleMembers

		/// <summary>
		/// Returns the collection of visible locations.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NavigationBarLocationsCollection.VisibleLocationsCollection VisibleMembers
		{
			get
			{
				if (this.visibleMembers == null)
					this.visibleMembers = new NavigationBarLocationsCollection.VisibleLocationsCollection(this);

				return this.visibleMembers;
			}
		}

		#endregion //VisibleMembers

		#region ResetVisibleMembers
		internal void ResetVisibleMembers()
		{
			this.VisibleMembers.Reset();
		}
		#endregion //ResetVisibleMembers

		#region VisibleCount

		internal int VisibleCount
		{
			get
			{
				if (0 == this.Count)
					return 0;
				return this.VisibleMembers.Count;
			}
		}
		#endregion //VisibleCount

		#region VisibleCountForDropDownList

		internal int VisibleCountForDropDownList
		{
			get
			{
				if (null != this.parentLocation && this.parentLocation.IsRootLocation)
					return this.VisibleMembers.VisibleMembersForDropDownList.Count;

				return this.VisibleCount;
			}
		}
		#endregion // VisibleCountForDropDownList


		#endregion //Internal properties/methods
		#region Indexer

		/// <summary>
		/// Returns a <see cref="UltraNavigationBarLocation"/> from its 'key'.
		/// </summary>
		///<param name="key">The key of the <see cref="UltraNavigationBarLocation"/> to be returned.</param>
		public UltraNavigationBarLocation this[string key]
		{
			get
			{
				this.Initialize();

				return base.GetItem(key) as UltraNavigationBarLocation;
			}
		}

		/// <summary>
		/// Returns a <see cref="UltraNavigationBarLocation"/> from its 'index'.
		/// </summary>
		///<param name="index">The index of the <see cref="UltraNavigationBarLocation"/> to be returned.</param>
		public UltraNavigationBarLocation this[int index]
		{
			get
			{
				this.Initialize();

				return base.GetItem(index) as UltraNavigationBarLocation;
			}
		}

		#endregion //Indexer

		#region Initialize
		private void Initialize()
		{
			if (!this.isInitialized)
			{
				UltraNavigationBar navigationBar = this.NavigationBar;
				if (null != navigationBar)
				{
					this.isInitialized = true;
					InitializeLocationsEventArgs e = new InitializeLocationsEventArgs(this.parentLocation);
					navigationBar.EventManager.FireEvent(UltraNavigationBarEventIds.InitializeLocations, e);
				}
			}
		}
		#endregion Initialize

		#region ShouldSerialize
		/// <summary>
		/// Serialize the collection if there is at least one item in it.
		/// </summary>
		/// <returns>True if the collection should be serialized.</returns>
		protected internal virtual bool ShouldSerialize()
		{
			return this.Count > 0 || this.ShouldSerializeTag();
		}
		#endregion //ShouldSerialize

		#region AddHelper

		internal int AddHelper(UltraNavigationBar navigationBar, UltraNavigationBarLocation location, bool notify)
		{
			this.InsertHelper(navigationBar, this.Count, location, notify);

			return this.Count - 1;
		}
		#endregion //AddHelper

		#region InsertHelper

		internal void InsertHelper(UltraNavigationBar navigationBar, int index, UltraNavigationBarLocation location, bool notify)
		{
			this.VerifyLocationCanBelongToCollection(location);

			if (null != navigationBar)
				NavigationBarLocationsCollection.VerifyAgainstPathSeparator(location, navigationBar);

			// Add the location to the inner collection
			base.InternalInsert(index, location);

			// hook up the propchange notifications
			location.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			location.InitParentCollection(this);
			this.OnCollectionChanged();

			if (notify)
				this.NotifyPropChange(NavigationBarPropertyIds.ItemAdded);
		}

		#endregion //InsertHelper

		#region RemoveHelper

		internal void RemoveHelper(int index, bool notify)
		{
			UltraNavigationBarLocation location = this[index];

			// stop monitoring for property changes
			location.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			// Remove the location from the inner collection
			base.InternalRemoveAt(index);

			location.OnRemovedFromCollection();

			this.OnCollectionChanged();
			
			if (notify)
				this.NotifyPropChange(NavigationBarPropertyIds.ItemRemoved);

		}
		#endregion //RemoveHelper

		#region VerifyLocationCanBelongToCollection
		private void VerifyLocationCanBelongToCollection( UltraNavigationBarLocation location )
		{
			if (null == location)
				throw new ArgumentNullException("location");

			// ROOT location cannot be a child of any collection
			//
			if (location.IsRootLocation)
				throw new Exception(Shared.SR.GetString("NavigationBarLocationsCollection_Exception_CannotAddRootLocationToCollection"));

			NavigationBarLocationsCollection parent = location.ParentCollection;

			// if the location is owned by a collection already, verify that
			// it isn't the same collection.
			if (null != parent)
			{
				if (parent == this)
				{
					if (this.Contains(location))
						throw new Exception(Shared.SR.GetString("NavigationBarLocationsCollection_Exception_CannotAddToSameCollection"));
				}
				else
					throw new Exception(Shared.SR.GetString("NavigationBarLocationsCollection_Exception_CannotAddToDifferentCollection"));
			}
		}
		#endregion //VerifyLocationCanBelongToCollection

		#region public Add member

		/// <summary>
		/// Adds an <see cref="UltraNavigationBarLocation"/> to the end of the <see cref="NavigationBarLocationsCollection"/>.
		/// </summary>
		/// <param name="location">The <see cref="UltraNavigationBarLocation"/> to be inserted.</param>
		/// <returns>The index at which the value has been added.</returns>
		public int Add(UltraNavigationBarLocation location)
		{
			return this.AddHelper(this.NavigationBar, location, true);
		}

		/// <summary>
		/// Returns a new <see cref="UltraNavigationBarLocation"/> and adds it to the end of the <see cref="NavigationBarLocationsCollection"/>.
		/// </summary>
		/// <param name="key">A <see cref="String"/> that specifies the key of the location that is being added. The key can be null or empty.</param>
		/// <returns>A new <see cref="UltraNavigationBarLocation"/> specified by its key.</returns>
		public UltraNavigationBarLocation Add(string key)
		{
			UltraNavigationBarLocation location = new UltraNavigationBarLocation(key);
			this.AddHelper(this.NavigationBar, location, true);

			return location;
		}

		/// <summary>
		/// Returns a new <see cref="UltraNavigationBarLocation"/> and adds it to the end of the <see cref="NavigationBarLocationsCollection"/>.
		/// </summary>
		/// <param name="key">A <see cref="String"/> that specifies the key of the location that is being added. The key can be null or empty.</param>
		/// <param name="text">A <see cref="String"/> that specifies the text that will be displayed in the navigation bar control.</param>
		/// <returns>Returns a new <see cref="UltraNavigationBarLocation"/> specified by its key and text.</returns>
		public UltraNavigationBarLocation Add(string key, string text)
		{
			UltraNavigationBarLocation location = new UltraNavigationBarLocation(key, text);
			this.AddHelper(this.NavigationBar, location, true);
			
			return location;
		}

		/// <summary>
		/// Adds an array of <see cref="UltraNavigationBarLocation"/>s to the end of the <see cref="NavigationBarLocationsCollection"/>.
		/// </summary>
		/// <param name="locations">An array of <see cref="UltraNavigationBarLocation"/>s to be inserted.</param>
		public void AddRange(UltraNavigationBarLocation[] locations)
		{
			UltraNavigationBar navigationBar = this.NavigationBar;

			for (int i = 0; i < locations.Length; i++)
			{
				UltraNavigationBarLocation sship = locations[i];
				this.AddHelper(navigationBar, sship, false);
			}

			// notify of a collection change
			this.NotifyPropChange(NavigationBarPropertyIds.ItemAdded);
		}
		#endregion //public Add member

		#region public Insert method

		/// <summary>
		/// Inserts a <see cref="UltraNavigationBarLocation"/> into the <see cref="NavigationBarLocationsCollection"/> at a specified position.
		/// </summary>
		/// <param name="index">The position where the location is to be inserted.</param>
		/// <param name="location">The <see cref="UltraNavigationBarLocation"/> to be inserted.</param>
		public void Insert(int index, UltraNavigationBarLocation location)
		{
			this.InsertHelper(this.NavigationBar, index, location, true);
		}
		#endregion public Insert method

		#region public Remove member

		/// <summary>
		/// Removes a <see cref="UltraNavigationBarLocation"/> from the <see cref="NavigationBarLocationsCollection"/>.
		/// </summary>
		/// <param name="value">The <see cref="UltraNavigationBarLocation"/> to be removed.</param>
		public void Remove(UltraNavigationBarLocation value)
		{
			this.RemoveHelper(value.Index, true);
		}
		#endregion public Remove member

		#region public RemoveAt method

		/// <summary>
		/// Removes a <see cref="UltraNavigationBarLocation"/> from the <see cref="NavigationBarLocationsCollection"/> at a specified position.
		/// </summary>
		/// <param name="index">The position of the location to be deleted.</param>
		public void RemoveAt(int index)
		{
			this.RemoveHelper(index, true);
		}
		#endregion public RemoveAt method

		#region public Clear method

		/// <summary>
		/// Removes all locations from the NavigationBarLocations list.
		/// </summary>
		public void Clear()
		{
			this.ClearHelper(true, false);
		}
		#endregion public Clear method

		#region ClearHelper
		private void ClearHelper(bool notify, bool dispose)
		{
			int count = this.Count;

			for (int index = count - 1; index >= 0; index--)
			{
				UltraNavigationBarLocation location = this[index];
				this.RemoveHelper(index, false);
				if (dispose)
					location.Dispose();
			}

			if (notify && count > 0)
				this.NotifyPropChange(NavigationBarPropertyIds.CollectionCleared);
		}
		#endregion //ClearHelper

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a notification is received that a property of one of the member items has changed. 
		/// Optional override to allow derived collections to add additional information about the notification.
		/// </summary>
		/// <param name="propChange">A <see cref="PropChangeInfo"/> structure that provides detailed information about the property change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(NavigationBarPropertyIds.Locations, propChange);
		}
		#endregion //OnSubObjectPropChanged

		#region OnCollectionChanged

		internal void OnCollectionChanged()
		{
			// increment the version counter.
			this.collectionVersion++;

			// overflow?
			if (this.collectionVersion == int.MaxValue)
				this.collectionVersion = 0;

			this.ResetVisibleMembers();
		}
		#endregion //OnCollectionChanged

		#region Reset
		/// <summary>
		/// Clears the collection.
		/// </summary>
		/// <param name="reInitialize">True to clear 'initialized' flag.</param>
		public void Reset(bool reInitialize)
		{
			this.Clear();

			if (reInitialize)
				this.isInitialized = false;
		}
		#endregion //Reset

		#region Sort
		/// <summary>
		/// Sorts the children locations for this location
		/// </summary>
		/// <param name="sortOrder">The order in which the locations are sorted.</param>
		public void Sort( SortOrder sortOrder )
		{
			if (SortOrder.None == sortOrder)
				return;

			IComparer<UltraNavigationBarLocation> comp = new DefaultSortComparer(sortOrder);

			this.Sort(comp);
		}

		/// <summary>
		/// Sorts the collection.
		/// </summary>
		/// <param name="sortComparer">Object with a Compare method.</param>
		public void Sort(IComparer<UltraNavigationBarLocation> sortComparer)
		{
			IComparer comparer = sortComparer as IComparer;
			if (null == comparer)
				comparer = Comparer<UltraNavigationBarLocation>.Create((x, y) => sortComparer.Compare(x, y));

			this.Sort(comparer);
		}

		/// <summary>
		/// Sorts the collection.
		/// </summary>
		/// <param name="sortComparer">Object with a Compare method.</param>
		public void Sort(IComparer sortComparer)
		{
			base.Sort(sortComparer);
		}

		#region IComparer<UltraNavigationBarLocation> Implementation
		/// <summary>
		/// Provides comparison for Sort method
		/// </summary>
		public class DefaultSortComparer : IComparer<UltraNavigationBarLocation>, IComparer
		{
			SortOrder sortOrder;

			/// <summary>
			/// Constructor of the comparer
			/// </summary>
			/// <param name="sortOrder">The order in which the locations are compared.</param>
			public DefaultSortComparer(SortOrder sortOrder)
			{
				this.sortOrder = sortOrder;
			}

			#region IComparer<UltraNavigationBarLocation> Members
			int IComparer<UltraNavigationBarLocation>.Compare(UltraNavigationBarLocation locationX, UltraNavigationBarLocation locationY)
			{
				if (SortOrder.None == this.sortOrder)
					return 0;

				return CompareLocations(this.sortOrder, locationX, locationY);
			}
			#endregion IComparer<UltraNavigationBarLocation> Members

			#region IComparer Members

			int System.Collections.IComparer.Compare(object x, object y)
			{
				if (SortOrder.None == this.sortOrder)
					return 0;

				UltraNavigationBarLocation gridX = x as UltraNavigationBarLocation;
				UltraNavigationBarLocation gridY = y as UltraNavigationBarLocation;

				return CompareLocations(this.sortOrder, gridX, gridY);
			}

		#endregion
		}
		/// <summary>
		/// Provides comparison for Sort method
		/// </summary>
		internal class InternalDefaultSortComparer : IComparer
		{
			SortOrder sortOrder;

			/// <summary>
			/// Constructor of the comparer
			/// </summary>
			/// <param name="sortOrder">The order in which the locations are compared.</param>
			public InternalDefaultSortComparer(SortOrder sortOrder)
			{
				this.sortOrder = sortOrder;
			}

			#region IComparer Members

			int System.Collections.IComparer.Compare(object x, object y)
			{
			if (SortOrder.None == this.sortOrder)
				return 0;

				UltraNavigationBarLocation loctionX = x as UltraNavigationBarLocation;
				UltraNavigationBarLocation locationY = y as UltraNavigationBarLocation;

				return CompareLocations(this.sortOrder, loctionX, locationY);
			}

			#endregion
		}
		#endregion //IComparer<UltraNavigationBarLocation> Implementation
		#endregion //Sort

		#region OnDispose
		/// <summary>
		/// Called when the collection is being disposed
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();
			this.ClearHelper(false, true);
		}
		#endregion //OnDispose

		#region VerifyAgainstPathSeparator
		internal static void VerifyAgainstPathSeparator(UltraNavigationBarLocation location, UltraNavigationBar navigationBar)
		{
			if (null != location && null != navigationBar)
			{
				location.VerifyTextAgainstPathSeparator(navigationBar);

				if (location.HasLocations)
				{
					NavigationBarLocationsCollection subLocations = location.Locations;
					for (int i = 0, count = subLocations.Count; i < count; i++)
					{
						UltraNavigationBarLocation childLocation = subLocations[i];
						NavigationBarLocationsCollection.VerifyAgainstPathSeparator(childLocation, navigationBar);
					}
				}
			}
		}
		#endregion //VerifyAgainstPathSeparator
		#endregion // Base class overrides

		#region IList Implementations

		// IList::Add
		//
		int IList.Add(object value)
		{
			UltraNavigationBarLocation location = value as UltraNavigationBarLocation;

			if (null == location)
				throw new ArgumentNullException("location");

			return this.AddHelper(this.NavigationBar, location, true);
		}

		// IList::Insert
		//		
		void IList.Insert(int index, object value)
		{
			UltraNavigationBarLocation location = value as UltraNavigationBarLocation;

			if (null == location)
				throw new ArgumentNullException("value");

			this.InsertHelper(this.NavigationBar, index, location, true);
		}

		// IList::Remove
		//
		void IList.Remove(object value)
		{
			UltraNavigationBarLocation location = value as UltraNavigationBarLocation;

			if (null == location)
				throw new ArgumentNullException("location");

			this.RemoveHelper(location.Index, true);
		}

		// IList::this
		//
		object IList.this[int index]
		{
			get { return this.GetItem(index); }
			set
			{
				UltraNavigationBarLocation location = value as UltraNavigationBarLocation;

				this.RemoveAt(index);
				this.InsertHelper(this.NavigationBar, index, location, true);
			}
		}

		// IList::Clear
		//
		void IList.Clear()
		{
			this.Clear();
		}

		void IList.RemoveAt(int index)
		{
			this.RemoveAt(index);
		}
		#endregion // IList Implementations

		#region UltraNavigationBarLocationEnumerator class derived from DisposableObjectEnumeratorBase

		/// <summary>
		/// The class that supports the call to foreach(UltraNavigationBarLocation x in UltraNavigationBarLocations)
		/// </summary>
		public class UltraNavigationBarLocationEnumerator : DisposableObjectEnumeratorBase
		{

			#region Constructors

			internal UltraNavigationBarLocationEnumerator(NavigationBarLocationsCollection items) : base(items)
			{
			}

			#endregion //Constructors

			#region Public Methods

			/// <summary>
			/// Returns an enumerated <see cref="UltraNavigationBarLocation"/>
			/// </summary>
			public UltraNavigationBarLocation Current { get { return (UltraNavigationBarLocation)((IEnumerator)this).Current; } }

			#endregion //Public Methods

		}
		#endregion UltraNavigationBarLocationEnumerator class derived from DisposableObjectEnumeratorBase

		#region Private/Internal members

		#region CompareLocations
		private static int CompareLocations(SortOrder sortOrder, UltraNavigationBarLocation locationX, UltraNavigationBarLocation locationY)
		{
			if (locationX == locationY)
				return 0;

			if (null == locationX)
				return -1;
			if (null == locationY)
				return 1;

			int ret = locationX.TextResolved.CompareTo(locationY.TextResolved);
			ret *= SortOrder.Descending == sortOrder ? -1 : 1;

			return ret;
		}
		#endregion //CompareLocations

		bool IList.Contains(object value)
		{
			return this.Contains(value);
		}
		#endregion //Private Members

		#region VisibleLocationsCollection Class
		/// <summary>
		/// Represents a collection of visible locations
		/// </summary>
		public class VisibleLocationsCollection : ReadOnlyCollectionBase
		{
			#region Member Variables

			List<UltraNavigationBarLocation>	visibleMembers;
			NavigationBarLocationsCollection	locationsCollection;
			SortOrder							lastSortOrder;
            VisibleLocationsEnumerator          enumerator;
			#endregion //Member Variables	

			#region Constructor
			/// <summary>
			/// Constructor. Initializes a new instance of the VisibleLocationsCollection class.
			/// </summary>
			/// <param name="locationsCollection">The collection whose visible locations are exposed.</param>
			internal VisibleLocationsCollection(NavigationBarLocationsCollection locationsCollection)
			{
				this.locationsCollection = locationsCollection;
			}
			#endregion //Constructor

			#region Indexer
			/// <summary>
			/// Returns a <see cref="UltraNavigationBarLocation"/> based on its position in the collection of visible locations.
			/// </summary>
			///<param name="index">The position of the location in the collection.</param>
			public UltraNavigationBarLocation this[int index]
			{
				get
				{
					this.VerifyCollection();

					return this.visibleMembers[index];
				}
			}
			#endregion //Indexer

			#region Count
			/// <summary>
			/// Returns the number of items in the collection.
			/// </summary>
			public override int Count
			{
				get
				{
					this.VerifyCollection();

					return this.visibleMembers.Count;
				}
			}
			#endregion //Count

			#region VerifyCollection
			private void VerifyCollection()
			{
				if (null == this.visibleMembers)
				{
					int count = this.locationsCollection.Count;

					this.visibleMembers = new List<UltraNavigationBarLocation>(count);

					for (int i = 0; i < count; i++)
					{
						UltraNavigationBarLocation location = this.locationsCollection[i];

						if (null != location && location.Visible)
							this.visibleMembers.Add(location);
					}
					
					// sort by text in ascending order by default
					this.visibleMembers.Sort(new NavigationBarLocationsCollection.DefaultSortComparer(SortOrder.Ascending));
				}
			}
			#endregion //VerifyCollection

			#region Reset
			internal void Reset( )
			{
				this.visibleMembers = null;
				this.lastSortOrder = SortOrder.None;
			}
			#endregion //Reset

			#region IndexOf

			internal int IndexOf(UltraNavigationBarLocation location)
			{
				this.VerifyCollection();
				return this.visibleMembers.IndexOf(location);
			}
			#endregion //IndexOf

			#region Sort
			/// <summary>
			/// Sorts the members of the VisibleLocations collection.
			/// </summary>
			///<param name="sortOrder">The <see cref="T:System.Windows.Forms.SortOrder"/> to be used for the sorting of the collection.</param>
			public void Sort(SortOrder sortOrder)
			{
				if (SortOrder.None == sortOrder || sortOrder == this.lastSortOrder)
					return;

				this.lastSortOrder = sortOrder;

				this.VerifyCollection();

				this.visibleMembers.Sort(new NavigationBarLocationsCollection.DefaultSortComparer(sortOrder));
			}

			/// <summary>
			/// Sorts the members of the VisibleLocations collection using the <see cref="System.Collections.Generic.IComparer{T}"/> provided.
			/// </summary>
			/// <param name="sortComparer">A <see cref="System.Collections.Generic.IComparer{T}"/> that specifies the comparer to use for the sorting of the collection.</param>
			public void Sort(IComparer<UltraNavigationBarLocation> sortComparer)
			{
				this.VerifyCollection();

				this.lastSortOrder = SortOrder.None;

				this.visibleMembers.Sort(sortComparer);
			}

			#endregion //Sort


            #region GetEnumerator

            /// <summary>
            /// Returns an enumerator that can iterate through the collection.
            /// </summary>
            /// <returns>A IEnumerator that can be used to iterate through the collection.</returns>
            public override IEnumerator GetEnumerator()
            {
                return new VisibleLocationsEnumerator(this);
            }

            private IEnumerator Enumerator
            {
                get
                {
                    if (this.enumerator == null)
                        this.enumerator = new VisibleLocationsEnumerator(this);

                    return enumerator;
                }
            }

            #endregion // Enumerator

			#region VisibleMembersForDropDownList
			internal List<UltraNavigationBarLocation> VisibleMembersForDropDownList
			{
				get
				{
					this.VerifyCollection();

					UltraNavigationBarLocation parentLocation = this.locationsCollection != null ? this.locationsCollection.Parent : null;

					bool navigationMode = null != parentLocation && parentLocation.IsRootLocation;

					if (!navigationMode)
						return this.visibleMembers;

					// In the navigation mode maintain the current location group (the root level group) to be
					// always at the top.
					// 
					UltraNavigationBar navBar = parentLocation.NavigationBar;
					List<UltraNavigationBarLocation> currentLocations = navBar.Metrics.NonVisibleSelectedLocations;

					if ( null == currentLocations || currentLocations.Count == 0 )
						return this.visibleMembers;

					List<UltraNavigationBarLocation> newList = new List<UltraNavigationBarLocation>( currentLocations.Count + this.visibleMembers.Count );
					newList.AddRange( currentLocations );					
					newList.AddRange( this.visibleMembers );

					return newList;
				}
			}
			#endregion //VisibleMembersForDropDownList

			#region VisibleLocationsEnumerator class
            private class VisibleLocationsEnumerator : IEnumerator
            {
                #region Private Variables

                private VisibleLocationsCollection collection = null;
                private int position = -1;

                #endregion //Private Variables

                #region Constructor

                internal VisibleLocationsEnumerator(VisibleLocationsCollection collection)
                {
                    this.collection = collection;
                }
                #endregion //Constructor

                #region IEnumerator implemenation

                // IEnumerator::MoveNext
                //
                bool IEnumerator.MoveNext()
                {
                    if (position < this.collection.Count - 1)
                    {
                        position++;
                        return true;
                    }

                    return false;
                }

                // IEnumerator::Reset
                //
                void IEnumerator.Reset()
                {
                    this.position = -1;
                }

                // IEnumerator::Current
                //
                object IEnumerator.Current
                {
                    get
                    {
                        if (this.position < 0)
                            return null;

                        return this.collection[this.position];
                    }
                }

                #endregion IEnumerator implemenation

            }

            #endregion // VisibleLocationsEnumerator class
		}
		#endregion // VisibleLocationsCollection Class
	}
}
