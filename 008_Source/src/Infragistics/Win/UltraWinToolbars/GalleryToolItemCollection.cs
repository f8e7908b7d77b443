using System;
using System.Collections;
using System.ComponentModel;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
    [Editor("Infragistics.Win.UltraWinToolbars.GalleryToolItemCollectionUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
    [Serializable()]
    [ListBindable(false)]
    public class GalleryToolItemCollection : KeyedSubObjectsCollectionBase, ISerializable, IList
    {
        private PopupGalleryTool owner;
        private List<GalleryToolItem> deserializedItems;
        private int initialCapacity = 5;
        private int version;

        #region Constructor

        public GalleryToolItemCollection(PopupGalleryTool owner)
        {
            this.owner = owner;
        }

        #endregion Constructor

        #region ISerializable

        protected GalleryToolItemCollection(SerializationInfo info, StreamingContext context)
        {
            foreach (SerializationEntry entry in info)
            {
                if (entry.Value is GalleryToolItem)
                {
                    GalleryToolItem item = (GalleryToolItem)Utils.DeserializeProperty(entry, typeof(GalleryToolItem), null);
                    if (item != null)
                        this.DeserializedItems.Add(item);
                    continue;
                }

                switch (entry.Name)
                {
                    case "Count":
                        int count = (int)Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity);
                        this.initialCapacity = Math.Max(this.initialCapacity, count);
                        if (count > 0 && this.deserializedItems == null)
                            this.deserializedItems = new List<GalleryToolItem>(count);
                        break;
                    case "Tag":
                        base.DeserializeTag(entry);
                        break;
                }
            }
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Utils.SerializeProperty(info, "Count", this.Count);
            for (int i = 0; i < this.Count; i++)
            {
                Utils.SerializeProperty(info, i.ToString(), this[i]);
            }

            base.SerializeTag(info);
        }
        #endregion ISerializable

        #region KeyedSubObjectsCollectionBase Overrides

        public override bool AllowDuplicateKeys { get { return false; } }
        public override bool AllowEmptyKeys { get { return false; } }
		protected override int InitialCapacity { get { return this.initialCapacity; } }
        public override bool IsReadOnly { get { return false; } }

		/// <summary>
		/// Called when the component is disposed.
		/// </summary>
		protected override void OnDispose()
		{
            this.InternalClear(true);

			// Always call the base class at the end!
			base.OnDispose();
		}

		/// <summary>
		/// Occurs when one of the sub objects properties is changed.
		/// </summary>
		/// <param name="propChange">Provides information about the property change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
            this.version++;
            this.NotifyPropChange(PropertyIds.GalleryToolItem, propChange);

			// Always call the base class at the end!
			base.OnSubObjectPropChanged(propChange);
		}

        /// <summary>
        /// Indicates whether the collection should be serialized. Used at design-time by the PropertySerializer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool PreventSerialization
		{
			get
			{
				// don't serialize the collection if it is empty
				return (0 == this.Count);
			}
		}

        #endregion KeyedSubObjectsCollectionBase Overrides

        #region GalleryToolItemCollection Properties

        #region ToolbarsManager

        /// <summary>
        /// Returns the ToolbarsManager control.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraToolbarsManager ToolbarsManager { get { return this.owner.ToolbarsManager; } }

        #endregion ToolbarsManager

        #region GalleryTool

        internal PopupGalleryTool GalleryTool { get { return this.owner; } }

        #endregion GalleryTool

        #region Version

        internal int Version { get { return this.version; } }

        #endregion Version

        #region DeserializedItems

        private List<GalleryToolItem> DeserializedItems
        {
            get
            {
                if (this.deserializedItems == null)
                    this.deserializedItems = new List<GalleryToolItem>(this.InitialCapacity);

                return this.deserializedItems;
            }
        }

        #endregion DeserializedItems

        #endregion GalleryToolItemCollection Properties

        #region GalleryToolItemCollection Methods

        #region Add

        /// <summary>
        /// Adds a <see cref="GalleryToolItem"/> to the collection.
        /// </summary>
        /// <param name="item">The <see cref="GalleryToolItem"/> to be added to the collection.</param>
        /// <returns>The index of the newly added object</returns>
        public int Add(GalleryToolItem item)
        {
            int insertLocation = this.Count;
            this.InternalAdd(insertLocation, item);

            return insertLocation;
        }

        /// <summary>
        /// Adds <see cref="GalleryToolItem"/> objects to the collection.
        /// </summary>
        /// <param name="key">Adds a new <see cref="GalleryToolItem"/> with the specified key to the end of the collection.</param>
        /// <returns>The added object</returns>
        public GalleryToolItem Add(string key)
        {
            GalleryToolItem item = new GalleryToolItem(key);
            this.Add(item);

            return item;
        }

        /// <summary>
        /// Adds a set of <see cref="GalleryToolItem"/> objects to the collection.
        /// </summary>
        /// <param name="items">The <see cref="GalleryToolItem"/> objects to be added to the collection.</param>
        public void AddRange(GalleryToolItem[] items)
        {
            if (items == null)
                throw new ArgumentNullException("items");

            foreach (GalleryToolItem item in items)
                this.Add(item);
        }
        #endregion Add

        #region Clear
        /// <summary>
		/// Clears all items from the collection.
		/// </summary>
		public void Clear()
		{   
			this.InternalClear(false);
		}
        #endregion Clear

        #region Insert

        /// <summary>
        /// Inserts a <see cref="GalleryToolItem"/> into the collection at the specified index.
        /// </summary>
        /// <param name="index">Index at which to insert the <see cref="GalleryToolItem"/>.</param>
        /// <param name="item">The <see cref="GalleryToolItem"/> to be inserted in the collection.</param>
        public void Insert(int index, GalleryToolItem item)
        {
            this.InternalAdd(index, item);
        }

        /// <summary>
        /// Inserts a <see cref="GalleryToolItem"/> into the collection at the specified index.
        /// </summary>
        /// <param name="index">Index at which to insert the <see cref="GalleryToolItem"/>.</param>
        /// <param name="key">The key of the <see cref="GalleryToolItem"/> to be inserted in the collection.</param>
        /// <returns>The added object</returns>
        public GalleryToolItem Insert(int index, string key)
        {
            GalleryToolItem item = new GalleryToolItem(key);
            this.Insert(index, item);

            return item;
        }

		#endregion Insert

        #region Remove

        /// <summary>
		/// Removes a <see cref="GalleryToolItem"/> from the collection.
		/// </summary>
		/// <param name="item">The <see cref="GalleryToolItem"/> to be removed from the collection.</param>
		public void Remove(GalleryToolItem item)
		{
			this.InternalRemove(item);
		}

		/// <summary>
		/// Removes a <see cref="GalleryToolItem"/> from the collection at the specified index.
		/// </summary>
		/// <param name="index">Index of the <see cref="GalleryToolItem"/> to be removed.</param>
		public void RemoveAt(int index)
        {
            GalleryToolItem item = this[index];
            if (item != null)
			    this.InternalRemove(item);
		}

		#endregion Remove

        #region Reset

        /// <summary>
        /// Resets the collection to its default state.
        /// </summary>
        public void Reset()
        {
            this.ResetTag();
            this.Clear();
        }

        #endregion Reset

        #region ShouldSerialize

        /// <summary>
        /// Used by the designer to determine at design time if the collection should be persisted.
        /// </summary>
        /// <returns>True if the collection contains items or has a tag; otherwise returns false.</returns>
        public bool ShouldSerialize()
        {
            return this.ShouldSerializeTag() || this.Count > 0;
        }

        #endregion ShouldSerialize

        #region Clone
        internal GalleryToolItemCollection Clone(PopupGalleryTool newOwner)
        {
            GalleryToolItemCollection retValue = new GalleryToolItemCollection(newOwner);

            foreach (GalleryToolItem item in this)
                retValue.Add(item.Clone());

            return retValue;
        }
        #endregion Clone

        #region Initialize

        internal void Initialize(PopupGalleryTool galleryTool)
        {
            this.owner = galleryTool;
            foreach (GalleryToolItem item in this.DeserializedItems)
            {
                item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                base.InternalAdd(item);
            }

            this.version++;
            this.deserializedItems = null;
        }
        #endregion Initialize

        #region InternalAdd

        internal void InternalAdd(int index, GalleryToolItem item)
        {
            if (item == null)
				throw new ArgumentNullException("item");
            
            item.VerifyNotDisposed();
            item.VerifyNotOwned();

            this.version++;

            item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            
            this.InternalInsert(index, item);

            this.NotifyPropChange(PropertyIds.Items);
        }

        #endregion InternalAdd

        #region InternalClear

        internal void InternalClear(bool isDisposing)
        {
            this.version++;

            foreach (GalleryToolItem item in this)
            {
                item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                if (isDisposing)
                {
                    item.Dispose();
                }
            }

            base.InternalClear();

			if (!isDisposing)
				this.NotifyPropChange(PropertyIds.Items);
        }

        #endregion InternalClear

        #region InternalRemove

        internal void InternalRemove(GalleryToolItem item)
        {
            if (item == null)
				return;

            this.version++;

            base.InternalRemove(item);
            item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            item.Dispose();

			this.NotifyPropChange(PropertyIds.Items);
        }
        #endregion InternalRemove

        #endregion GalleryToolItemCollection Methods

        #region System.Collections.IList

		int IList.Add(object value)
		{
			if (value == null)
				throw new ArgumentNullException("value", "Can't add a null value to a Items collection");
			else if (value is GalleryToolItem == false)
				throw new ArgumentException(string.Format("Can't add a '{0}' object to a Items collection", value.GetType().Name));

			return this.Add((GalleryToolItem)value);
		}

		void IList.Insert(int index, object value)
		{
			if (value == null)
				throw new ArgumentNullException("value", "Can't insert a null value into a Items collection");
			else if (value is GalleryToolItem == false)
				throw new ArgumentException(string.Format("Can't insert a '{0}' object to a Items collection", value.GetType().Name));

			this.Insert(index, (GalleryToolItem)value);
		}

		bool IList.IsFixedSize { get { return false; } }

		void IList.Remove(object value)
		{
			if (value == null)
				throw new ArgumentNullException("Can't remove a null value from a Items collection");
			else if (value is GalleryToolItem == false)
				throw new ArgumentException(string.Format("Can't remove a '{0}' object from a Items collection", value.GetType().Name));

			this.Remove((GalleryToolItem)value);
		}

		object IList.this[int index]
		{
			get { return this[index]; }
			set { throw new NotSupportedException("Set not supported in Items collection"); }
		}
        bool IList.Contains(object c)
        {
            return base.Contains(c);
        }
        #endregion System.Collections.IList

        #region GalleryToolItemCollection Indexers

        #region this[int]
        /// <summary>
        /// Returns the <see cref="GalleryToolItem"/> at the specified index.
        /// </summary>
        public GalleryToolItem this[int index]
        {
            get { return (GalleryToolItem)this.GetItem(index); }
        }
        #endregion this[int]

        #region this[string]
        /// <summary>
        /// Returns the <see cref="GalleryToolItem"/> with the specified key.
        /// </summary>
        public GalleryToolItem this[string key]
        {
            get { return (GalleryToolItem)this.GetItem(key); }
        }
        #endregion this[string]

        #endregion GalleryToolItemCollection Indexers
    }
}
