using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections.Generic;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A collection of the GalleryToolItemGroupFilter objects
	/// </summary>
	[Serializable()]
    [Editor("Infragistics.Win.UltraWinToolbars.GalleryToolItemGroupFilterCollectionUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
    [ListBindable(false)]
    public class GalleryToolItemGroupFilterCollection : KeyedSubObjectsCollectionBase, ISerializable, IList
	{
		#region Memmbers

        private PopupGalleryTool owningGallery;
        private List<GalleryToolItemGroupFilter> deserializedFilters;
        private int initialCapacity = 5;
        int version = 0;

        #endregion Memmbers

		#region Constructors

		/// <summary>
		/// Called from PopupGalleryTool constructor.
		/// </summary>
		/// <param name="owningGallery"></param>
		public GalleryToolItemGroupFilterCollection(PopupGalleryTool owningGallery)
		{
			this.owningGallery = owningGallery;
		}

        /// <summary>
        /// Called when the collection is deserialized.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected GalleryToolItemGroupFilterCollection(SerializationInfo info, StreamingContext context)
        {
            foreach (SerializationEntry serializationEntry in info)
            {
                if (serializationEntry.Value is GalleryToolItemGroupFilter)
                {
                    GalleryToolItemGroupFilter filter = (GalleryToolItemGroupFilter)Utils.DeserializeProperty(serializationEntry, typeof(GalleryToolItemGroupFilter), null);
                    if (filter != null)
                        this.DeserializedFilters.Add(filter);

                    continue;
                }

                switch (serializationEntry.Name)
                {
                    case "Count":
                        int count = (int)Utils.DeserializeProperty(serializationEntry, typeof(int), this.initialCapacity);
                        // Because this.InitialCapacity is read-only, we have to modify
                        // a member variable directly.
                        this.initialCapacity = Math.Max(this.initialCapacity, count);

                        if (count > 0)
							this.deserializedFilters = new List<GalleryToolItemGroupFilter>(count);
                        break;
                    case "Tag":
                        this.DeserializeTag(serializationEntry);
                        break;
                }
            }
        }
        #endregion //Constructors

        #region ISerializable implementation

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Utils.SerializeProperty(info, "Count", this.Count);

            for (int i = 0; i < this.Count; i++)
                Utils.SerializeProperty(info, i.ToString(), this[i]);

            this.SerializeTag(info);
        }
        #endregion //ISerializable implementation

        #region Base class overrides

        /// <summary>
        /// Returns whether multiple sub-objects may have the same key.
        /// </summary>
        public override bool AllowDuplicateKeys
        {
            get { return false; }
        }

        /// <summary>
        /// Returns whether a sub-object with a null or empty key may be added to the collection.
        /// </summary>
        public override bool AllowEmptyKeys
        {
            get { return false; }
        }

        /// <summary>
        /// Called when the collection is about to grow, the collection may wish to set an ideal size for itself.
        /// </summary>
        protected override int InitialCapacity
        {
            get { return this.initialCapacity; }
        }

        /// <summary>
        /// Returns true if the collection is readonly and items cannot be added, removed, or inserted for any reason.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Called when the collection is being disposed.
        /// </summary>
        protected override void OnDispose()
        {
            this.InternalClear(true);
            base.OnDispose();
        }

        /// <summary>
        /// Called when one of the filters s property changes.
        /// </summary>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            this.version++;
            this.NotifyPropChange(PropertyIds.Filters, propChange);
            base.OnSubObjectPropChanged(propChange);
        }

        /// <summary>
        /// Returns whether the serialization of this collection should be skipped.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool PreventSerialization
        {
            get
            {
                return this.Count == 0;
            }
        }
        #endregion //Base class overrides

        #region Public methods

        /// <summary>
        /// Adds a new GalleryToolItemGroupFilter object.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns>Index of the added item.</returns>
        public int Add(GalleryToolItemGroupFilter filter)
        {
            int count = this.Count;
            this.InternalAdd(count, filter);
            return count;
        }

        /// <summary>
        /// Adds a new Gallery Tool ItemFilterItem with the specified key.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public GalleryToolItemGroupFilter Add(string key)
        {
            GalleryToolItemGroupFilter filter = new GalleryToolItemGroupFilter(key);
            this.Add(filter);
            return filter;
        }

        /// <summary>
        /// Adds an array of filters to the collection
        /// </summary>
        /// <param name="filters"></param>
        public void AddRange(GalleryToolItemGroupFilter[] filters)
        {
            foreach (GalleryToolItemGroupFilter filter in filters)
            {
                this.Add(filter);
            }
        }

        /// <summary>
        /// Clears any filters in the collection.
        /// </summary>
        public void Clear()
        {
            this.InternalClear(false);
        }

        /// <summary>
        /// Inserts a filter at a particular index.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="filter"></param>
        public void Insert(int index, GalleryToolItemGroupFilter filter)
        {
            this.InternalAdd(index, filter);
        }

        /// <summary>
        /// Inserts a filter at a particular index.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="key"></param>
        public GalleryToolItemGroupFilter Insert(int index, string key)
        {
            GalleryToolItemGroupFilter filter = new GalleryToolItemGroupFilter(key);
            this.Insert(index, filter);
            return filter;
        }

        /// <summary>
        /// Remove a filter from the collection.
        /// </summary>
        /// <param name="filter"></param>
        public void Remove(GalleryToolItemGroupFilter filter)
        {
            this.InternalRemove(filter);
        }

        /// <summary>
        /// Removes a filter at a particular index.
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            GalleryToolItemGroupFilter filter = this[index];

            if (filter != null)
                this.InternalRemove(filter);
        }
        /// <summary>
        /// Resets the TagVariant and clears all filters from the collection.
        /// </summary>
        public void Reset()
        {
            this.ResetTag();
            this.Clear();
        }

        /// <summary>
        /// Returns true if the collection has been modified and needs to be serialized.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerialize()
        {
            return this.ShouldSerializeTag() || this.Count > 0;
        }
        #endregion //Public methods

        #region Internal methods

        #region Clone
        internal GalleryToolItemGroupFilterCollection Clone(PopupGalleryTool newOwner)
        {
            GalleryToolItemGroupFilterCollection clone = new GalleryToolItemGroupFilterCollection(newOwner);

            foreach (GalleryToolItemGroupFilter filter in this)
                clone.Add(filter.Clone());

            return clone;
        }

        internal void HookupAllSubObjects()
        {
            foreach (GalleryToolItemGroupFilter filter in this)
                filter.HookupAllSubObjects();
        }

        #endregion //Clone

        internal void Initialize(PopupGalleryTool galleryTool)
        {
            this.owningGallery = galleryTool;

            foreach (GalleryToolItemGroupFilter filter in this.DeserializedFilters)
                this.InternalAdd(filter);
        }

		/// <summary>
		/// Internal method for adding members.
		/// </summary>
		/// <param name="index">Index to render the member at.</param>
		/// <param name="filter">Filter to add to the collection.</param>
        internal void InternalAdd(int index, GalleryToolItemGroupFilter filter)
		{
			if (filter == null)
				throw new ArgumentNullException("filter");

			filter.VerifyNotDisposed();

			filter.VerifyNotOwned();

            this.version++;

			filter.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.InternalInsert(index, filter);

			filter.HookupAllSubObjects();

            this.NotifyPropChange(PropertyIds.GroupFilters);
        }

		/// <summary>
		/// Internal method for clearing the collection
		/// </summary>
		/// <param name="isDisposing"></param>
		internal void InternalClear(bool isDisposing )
		{
            this.version++;

			foreach (GalleryToolItemGroupFilter filter in this)
			{
				filter.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				if (isDisposing)
					filter.Dispose();
				else
					filter.UnhookAllSubObjects();
			}
			base.InternalClear();
            if (!isDisposing)
                this.NotifyPropChange(PropertyIds.GroupFilters);
        }

		/// <summary>
		/// Internal method for removing
		/// </summary>
		/// <param name="filter">Filter to remove from the collection.</param>
        internal void InternalRemove(GalleryToolItemGroupFilter filter)
		{
			if (filter == null)
				return;
            this.version++;
			base.InternalRemove(filter);

			filter.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			filter.UnhookAllSubObjects();

            this.NotifyPropChange(PropertyIds.GroupFilters);
        }

        internal PopupGalleryTool GalleryTool { get { return this.owningGallery; } }
        #endregion //Internal methods

        #region Indexers

        /// <summary>
        /// Returns the filter at the specified index.
        /// </summary>
        public GalleryToolItemGroupFilter this[int index]
        {
            get { return (GalleryToolItemGroupFilter)this.GetItem(index); }
        }

        /// <summary>
        /// Returns the filter with the specified key.
        /// </summary>
        public GalleryToolItemGroupFilter this[string key]
        {
            get { return (GalleryToolItemGroupFilter)this.GetItem(key); }
        }
        #endregion Indexers

		#region Internal Properties

		/// <summary>
		/// Returns the toolbars manager.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager { get { return this.owningGallery.ToolbarsManager; } }

		#endregion Internal Properties

        internal int Version { get { return this.version; } }

        #region Private Properties

        private List<GalleryToolItemGroupFilter> DeserializedFilters
        {
            get
            {
                if (this.deserializedFilters == null)
					this.deserializedFilters = new List<GalleryToolItemGroupFilter>(this.InitialCapacity);

                return this.deserializedFilters;
            }
        }
        #endregion //Private Properties

		#region IList implementation

		#region IList.Add
		int IList.Add(object value)
        {
            if (value == null)
				throw new ArgumentNullException("value", "Can't add a null value to a GroupFilters collection");

            GalleryToolItemGroupFilter filter = value as GalleryToolItemGroupFilter;

            if (filter == null)
				throw new ArgumentException(string.Format("Can't add a '{0}' object to a GroupFilters collection", value.GetType().Name));

            return this.Add(filter);
        }
        #endregion // IList.Add

        #region IList.Insert
        void IList.Insert(int index, object value)
        {
            if (value == null)
				throw new ArgumentNullException("value", "Can't insert a null value into a GroupFilters collection");

			GalleryToolItemGroupFilter filter = value as GalleryToolItemGroupFilter;

            if (filter == null)
				throw new ArgumentException(string.Format("Can't insert a '{0}' object to a GroupFilters collection", value.GetType().Name));

			this.Insert(index, filter);
        }
        #endregion // IList.Insert

        #region IList.IsFixedSize
        bool IList.IsFixedSize
        {
            get{ return false; }
        }
        #endregion // IList.IsFixedSize

        #region IList.Remove
        void IList.Remove(object value)
        {
            if (value == null)
				throw new ArgumentNullException("Can't remove a null value from a GroupFilters collection");

			GalleryToolItemGroupFilter filter = value as GalleryToolItemGroupFilter;

            if (filter == null)
				throw new ArgumentException(string.Format("Can't remove a '{0}' object from a GroupFilters collection", value.GetType().Name));

            this.Remove(filter);
        }
        #endregion // IList.Remove

        #region IList.Item
        object IList.this[int index]
        {
            get{ return this[index]; }
            set{ throw new NotSupportedException("Set not supported in GroupFilters collection"); }
        }
        #endregion // IList.Item

        #region IList.Contains
        bool IList.Contains(object c)
        {
            return base.Contains(c);
        }
        #endregion // IList.Contains

		#endregion IList implementation
	}
}
