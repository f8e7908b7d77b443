/*
 * Keeps an ordered list of gallery item keys for a popup gallery tool or for one of its item
 * groups. Once the toolbars manager is initialized, it resolves those keys to the gallery's
 * GalleryToolItem objects, which are held in the keyed base collection. Until that happens (the
 * unhooked state), only the string keys in itemKeys are stored. HookupAllSubObjects resolves them,
 * and UnhookAllSubObjects drops the resolved items but keeps the keys. While hooked, itemKeys runs
 * parallel to the base list, and VerifyContents runs before counting, indexing and enumerating to
 * prune items that were disposed or left the gallery whenever the gallery's Items version changes.
 * Layout helpers flow items by ColumnSpan into rows of a given width to map items to cells and to
 * move between them by direction, and a nested modal UITypeEditor edits the collection at design
 * time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// FxCop recognizes that this Collection does not implement a Count method, but
    /// actually it does.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes")]
    [SuppressMessage("Microsoft.MaintainabilityRules", "CA1502:AvoidExcessiveComplexity")]
    [SuppressMessage("Microsoft.MaintainabilityRules", "CA1506:AvoidExcessiveClassCoupling")]

    [ListBindable(false)]
    [Editor(typeof(Infragistics.Win.UltraWinToolbars.GalleryToolItemKeysCollection.GalleryToolItemKeysCollectionUITypeEditor), typeof(UITypeEditor))]
    [Serializable()]
    public class GalleryToolItemKeysCollection : KeyedSubObjectsCollectionBase,
        ISerializable,
        IList
    {
        #region Main GalleryToolItemKeysCollection Implementation

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="GalleryToolItemKeysCollection"/>.
        /// </summary>
        /// <param name="owner"></param>
        public GalleryToolItemKeysCollection(PopupGalleryTool owner)
        {
            // This constructor sets the owner directly rather than going through Initialize. A
            // fresh instance has empty caches, so there is nothing to reset.
            this.owner = owner;

            // The collection starts hooked only if a manager exists and reports Initialized.
            // Otherwise Add and Insert only record key strings until HookupAllSubObjects resolves
            // them.
            UltraToolbarsManager manager = owner.ToolbarsManager;
            if ( manager != null && manager.Initialized )
			{
                this.isHookedToGallery = true;
			}
        }

        /// <summary>
        /// Initializes a new instance of <see cref="GalleryToolItemKeysCollection"/> owned by a group.
        /// </summary>
        /// <param name="owner"></param>
        public GalleryToolItemKeysCollection(GalleryToolItemGroup owner)
        {
            // Initialize resets the cached parents, stores the group as owner and decides the
            // initial hook state from the group's gallery tool.
            this.Initialize(owner);
        }

        /// <summary>
        /// Serialization Constructor 
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected GalleryToolItemKeysCollection( SerializationInfo info, StreamingContext context )
        {
            // Every entry whose value is a string is treated as an item key, whatever its name.
            // The index names written by GetObjectData are therefore not read back; keys are added
            // in the order the enumerator returns them.
            SerializationInfoEnumerator info_enum = info.GetEnumerator( );

            while ( info_enum.MoveNext( ) )
            {
                SerializationEntry entry = info_enum.Current;

                if ( entry.Value is String )
				{
					// No owner is set and isHookedToGallery is still false at this point, so the
					// Add below only appends the key to itemKeys. Hooking up happens later through
					// Initialize or HookupAllSubObjects.
					string itemKey = (string)Utils.DeserializeProperty( entry, typeof( string ), null );

					if ( itemKey != null )
						this.Add( itemKey );
				}
                else if (entry.Name == "Tag")
                {
                    this.DeserializeTag(entry);
                }
            }
        }

        /// <summary>
        /// Returns the object that this collection is associated with.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // When hooked, the keys are read from the resolved items. Reading Count runs
            // VerifyContents first, so pruned items are not written. When unhooked, the stored key
            // strings are written instead. Each key goes under its index as the entry name, for
            // example "0", "1", "2".
            int count = this.isHookedToGallery ? this.Count : this.itemKeys.Count;
            for ( int i = 0; i < count; i++ )
                Utils.SerializeProperty(info, i.ToString(), this.isHookedToGallery ? this[i].Key : this.itemKeys[i]);

            //	Serialize the Tag object.
            this.SerializeTag(info);
        }

        #endregion // Constructors

        #region Public Properties

        #region AllowDuplicateKeys
        /// <summary>
        /// Returns true if the collection allows duplicate keys.
        /// </summary>
        public override bool AllowDuplicateKeys
        {
            get { return false; }
        }
        #endregion AllowDuplicateKeys

        #region AllowEmptyKeys
        /// <summary>
        /// Returns true if the collection allows empty keys
        /// </summary>
        public override bool AllowEmptyKeys
        {
            get { return false; }
        }
        #endregion AllowEmptyKeys
        
        #region Count
        /// <summary>
        /// Returns the number of objects in the collection.
        /// </summary>
        public override int Count
        {
            get
            {
                // Pruning before reading the base count keeps Count consistent with the indexers.
                // It counts resolved items only: while unhooked, the base list is empty and the
                // keys live only in itemKeys.
                this.VerifyContents();
                return base.Count;
            }
        }
        #endregion Count

        #region InitialCapacity
        /// <summary>
        /// Counts of elements added when the first element is added.
        /// </summary>
        protected override int InitialCapacity
        {
            // This is the number of slots the base collection reserves when the first item is
            // added.
            get { return 5; }
        }
        #endregion InitialCapacity

        #region IsReadOnly
        /// <summary>
        /// Returns true if the collection is read-only.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return false; }
        }
        #endregion IsReadOnly

        #region OnDispose
        /// <summary>
        /// Called when the object is being disposed.
        /// </summary>
        protected override void OnDispose()
        {
            // The flag is cleared before clearing so that the collection ends up in the unhooked
            // state. InternalClear(false, true) detaches the property-change handler from each
            // item and drops both the items and the keys without raising a notification.
            PopupGalleryTool pgt = this.GalleryTool;
            if ( pgt != null )
                this.isHookedToGallery = false;

            this.InternalClear( false, true );

            base.OnDispose();
        }
        #endregion //OnDispose

        #region PreventSerialization

        /// <summary>
        /// Returns flag indicating whether collection should be serialized
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool PreventSerialization
        {
            // Serialization is suppressed when no resolved items remain. This checks Count, not
            // itemKeys.
            get { return this.Count == 0; }
        }

        #endregion //PreventSerialization 

        #region Add()

        /// <summary>
        /// Adds an item. A duplicate item may not be added.
        /// Note: New item will be hooked up.
        /// </summary>
        /// <param name="key">Key of the item</param>
        public GalleryToolItem Add(string key)
        {
            // When hooked, the key must name an item in the gallery tool's Items. A key missing
            // from the gallery throws ArgumentException and nothing is added.
            if (this.isHookedToGallery)
            {
                GalleryToolItem item = this.GalleryTool.Items[key];

                if (item != null)
                {
                    // Passing Count as the index appends the item at the end. InternalAdd also
                    // inserts the key at the same position in itemKeys.
                    this.InternalAdd(this.Count, item);
                    return item;
                }
                else
                    throw new ArgumentException("An item with the specified key does not exist in the gallery.");
            }
            else
                this.itemKeys.Add(key);

            // Null is returned only in unhooked mode, because no item object exists yet for the
            // key.
            return null;
        }

        #endregion Add()

        #region AddRange()

        /// <summary>
        /// Adds multiple items to the collection.
        /// </summary>
        /// <param name="keys">an array of the items to add</param>
        public void AddRange(string[] keys)
        {
            // Keys are added one at a time through Add. In hooked mode, an unknown key throws
            // after the earlier keys have already been added. A null array throws
            // NullReferenceException from the foreach.
            foreach (string k in keys)
                this.Add(k);
        }
        #endregion AddRange()

        #region Clear()

        /// <summary>
        /// Clears the collection.
        /// </summary>
        public void Clear()
        {
            // A public Clear prunes first, removes the keys as well as the items and raises the
            // Items notification.
            this.InternalClear( true, true );
        }
        #endregion  //Clear()

        #region Insert()

        /// <summary>
        /// Inserts an item into the collection.
        /// Note: New item will be hooked up.
        /// </summary>
        /// <param name="index">Index where to insert the item</param>
        /// <param name="key">Key of the item</param>
        /// <returns></returns>
        public void Insert(int index, string key)
        {
            // Insert follows the same rules as Add: it resolves the key against the gallery when
            // hooked and stores the raw key otherwise. The index is used for both the base list
            // and itemKeys, so the two stay aligned.
            if (this.isHookedToGallery)
            {
                GalleryToolItem item = this.GalleryTool.Items[key];

                if (item != null)
                    this.InternalAdd(index, item);
                else
                    throw new ArgumentException("An item with the specified key does not exist in the gallery.");
            }
            else
                this.itemKeys.Insert(index, key);
        }
        #endregion

        #region Remove

        /// <summary>
        /// Removes the item associated with the specified key.
        /// </summary>
        /// <param name="key"></param>
        public void Remove(string key)
        {
            // When hooked, the key is looked up in this collection, not in the gallery. A key that
            // is not present is ignored silently.
            if (this.isHookedToGallery)
            {
                GalleryToolItem item = this[key];
                if (item != null)
                    this.InternalRemove(item);
            }
            else
                this.itemKeys.Remove(key);
        }

        /// <summary>
        /// Removes the item at the specified index.
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            // When hooked, the index is resolved through the pruning indexer, so it refers to
            // positions after disposed or removed gallery items are dropped.
            if (this.isHookedToGallery)
            {
                GalleryToolItem item = this[index];
                if (item != null)
                    this.InternalRemove(item);
            }
            else
                this.itemKeys.RemoveAt(index);
        }
        #endregion // Remove

        #region Reset methods

        #region Reset

        /// <summary>
        /// Resets the Tag and all of the items.
        /// </summary>
        public void Reset()
        {
            // The Tag is reset first, then Clear removes items and keys and raises the Items
            // notification.
            this.ResetTag();
            this.Clear();
        }

        #endregion //Reset
        #endregion // Reset methods

        #region ShouldSerialize methods

        #region ShouldSerialize

        /// <summary>
        /// Returns true if any of the properties of the collection or its items need to be serialized.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerialize()
        {
            // itemKeys is checked as well because an unhooked collection has a Count of zero even
            // when it holds keys waiting to be resolved.
            return this.ShouldSerializeTag() || this.Count > 0 || this.itemKeys.Count > 0;
        }

        #endregion //ShouldSerialize
        #endregion // ShouldSerialize methods

        #endregion // Public Properties

        #region Indexers

        #region Indexer (int)
        /// <summary>
        /// Returns the item at the specified index.
        /// </summary>
        public GalleryToolItem this[int index]
        {
            get
            {
                // Pruning first means index i addresses the same item that Count and the
                // enumerator see.
                this.VerifyContents();
                return (GalleryToolItem)this.GetItem(index);
            }
        }
        #endregion Indexer (int)

        #region Indexer (string)

        /// <summary>
        /// Returns the item with the specified key.
        /// </summary>
        public GalleryToolItem this[string key]
        {
            get
            {
                this.VerifyContents();
                // The lookup is made against the resolved items in the base collection, so it
                // finds nothing while unhooked.
                return (GalleryToolItem)this.GetItem(key);
            }
        }

        #endregion Indexer (string)

        #endregion Indexers

        #region private Properties

        /// <summary>
        /// Returns the gallery tool associated with this collection.
        /// </summary>
        internal PopupGalleryTool GalleryTool
        {
            get
            {
                // The cache is cleared only by ResetCache, which Initialize calls when the owner
                // changes.
                if (null != this.cachedGalleryTool)
                    return this.cachedGalleryTool;

                // try casting as a PopupGalleryTool
                PopupGalleryTool galleryTool = this.owner as PopupGalleryTool;

                // if the owner was not a PopupGalleryTool, try casting owner as a GalleryToolItemGroup
                if ( galleryTool == null )
                    galleryTool = ((GalleryToolItemGroup)this.owner).GalleryTool;

                // set the cache
                this.cachedGalleryTool = galleryTool;

                // return
                return galleryTool;
            }
        }

        /// <summary>
        /// Returns the ToolbarsManager associated with this collection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public UltraToolbarsManager ToolbarsManager
        {
            get
            {
                // This returns null when no gallery tool can be found for the owner.
                if ( null != this.GalleryTool )
                    return this.GalleryTool.ToolbarsManager;

                return null;
            }
        }

        /// <summary>
        /// This returns the owning group, or null when the owner is a PopupGalleryTool. The result
        /// is cached until ResetCache runs.
        /// </summary>
        internal GalleryToolItemGroup Group
        {
            get
            {
                if ( null != this.cachedGroup )
                    return this.cachedGroup;

                this.cachedGroup = this.owner as GalleryToolItemGroup;

                return this.cachedGroup;
            }
        }

        #endregion Private Properties

        #region Private Methods

		#region ResetCache

        /// <summary>
        /// Resets the cached parent objects
        /// </summary>
        private void ResetCache()
        {
            // Both caches are cleared so that GalleryTool and Group re-derive their values from
            // the new owner on the next access.
            this.cachedGalleryTool = null;
            this.cachedGroup = null;
        }
        #endregion  //ResetCache

        #region InternalAdd()

		/// <summary>
		/// Adds an item. A duplicate item may not be added. 
		/// Item all subscribers will be notified of the new item.
		/// </summary>
		/// <param name="index">Index where to insert the item.</param>
		/// <param name="item">Item to add</param>
		internal void InternalAdd( int index, GalleryToolItem item )
		{
			// The item is checked for disposal and the collection is pruned before inserting.
			// Pruning first makes the index refer to the same slot in the base list and in
			// itemKeys.
			item.VerifyNotDisposed();
			this.VerifyContents();

			// Subscribing to the item's property changes lets changes to the item reach this
			// collection's handler. InternalClear, InternalRemove and UnhookAllSubObjects detach
			// it again.
			item.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			base.InternalInsert( index, item );

            // The key is inserted at the same index as the item. This keeps the rule that, while
            // hooked, itemKeys[i] equals this[i].Key, which InternalRemove and VerifyContents rely
            // on when they remove by index.
            this.itemKeys.Insert(index, item.Key);

            // Notify once here rather than for each item.
            this.NotifyPropChange(PropertyIds.Items);
		}
		#endregion InternalAdd()

        #region InternalClear()

		/// <summary>
		/// Clears the collection. Item all subscribers will be notified of the new
		/// item.
		/// </summary>
        /// <param name="notifyListeners"></param>
        /// <param name="removeKeys"></param>
		internal void InternalClear( bool notifyListeners, bool removeKeys )
		{
            // Pruning is skipped for the silent clears used by OnDispose and UnhookAllSubObjects.
            if (notifyListeners)
			    this.VerifyContents();

			// Enumerating uses the collection's own enumerator, which prunes on each step, so only
			// items still present have their handler detached.
			foreach( GalleryToolItem c in this )
			    c.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			base.InternalClear();

            // Unhooking passes false here, which keeps the key strings so that a later
            // HookupAllSubObjects can resolve them again.
            if ( removeKeys )
                this.itemKeys.Clear();

            if (notifyListeners)
                this.NotifyPropChange(PropertyIds.Items);
		}
		#endregion InternalClear()

		#region InternalRemove()

		/// <summary>
		/// Removes an item. not a subscriber will be notified of the new collection.
		/// </summary>
		/// <param name="item">Item to remove</param>
		internal void InternalRemove( GalleryToolItem item )
		{
			// A null item is ignored without raising any notification.
			if ( null == item )
				return;

			this.VerifyContents();

            // Pruning just before IndexOf makes the index valid for both the base list and
            // itemKeys.
            int index = this.IndexOf(item);

            if (index >= 0)
            {
                base.InternalRemove(item);

                // The key is removed by position rather than by value, which keeps itemKeys
                // parallel to the items.
                this.itemKeys.RemoveAt(index);
            }

			// The handler is detached and Items is notified even when the item was not in the
			// collection.
			item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            // Notify once here rather than for each item.
            this.NotifyPropChange(PropertyIds.Items);
		}
		#endregion InternalRemove()

        #region VerifyContents
        /// <summary>
        /// Removes items that were disposed or are no longer in the gallery.
        /// </summary>
        private void VerifyContents()
        {
            // Without a gallery tool there is nothing to compare against, so the contents are left
            // unchanged.
            PopupGalleryTool galleryTool = this.GalleryTool;

            if (null == galleryTool)
                return;

            GalleryToolItemCollection tempItems = galleryTool.Items;

            // The scan runs only when the gallery's Items version differs from the last one seen.
            // lastItemsVersion starts at -1, so the first call scans unless the gallery reports
            // that same version.
            if (tempItems.Version != this.lastItemsVersion)
            {
                this.lastItemsVersion = tempItems.Version;

                // In unhooked mode the base list is empty, so the loop does nothing apart from
                // recording the version.
                for (int i = 0; i < base.Count; i++)
                {
                    GalleryToolItem tempItem = base.GetItem(i) as GalleryToolItem;

                    if (tempItem.Disposed || !tempItems.Contains(tempItem))
                    {
                        // The item and its key are removed at the same index so the two lists stay
                        // aligned.
                        this.InternalRemoveAt(i);
                        this.itemKeys.RemoveAt(i);
                        // Stepping back revisits the slot that the next item shifted into. For
                        // example, with [A, B, C] where B has left the gallery, B is removed at i
                        // = 1, i drops to 0 and then rises to 1, so C is checked next.
                        i--;
                    }
                }
            }
        }
        #endregion // VerifyContents

        #endregion // Private methods

        #region Private Members

        /// <summary>
        /// While hooked, this list mirrors the keys of the base items in the same order. While
        /// unhooked, it is the only storage and holds keys that are not yet resolved.
        /// </summary>
        private List<string> itemKeys = new List<string>();
        /// <summary>
        /// When true, keys are resolved to gallery items on Add and Insert. It is set when the
        /// toolbars manager is initialized and cleared by UnhookAllSubObjects and OnDispose.
        /// </summary>
        private bool isHookedToGallery;
        /// <summary>
        /// The owner is either a PopupGalleryTool or a GalleryToolItemGroup. GalleryTool and Group
        /// branch on which one it is.
        /// </summary>
        private object owner;
        /// <summary>
        /// This is the gallery Items version seen at the last VerifyContents, used to skip scans
        /// when nothing has changed.
        /// </summary>
        private int lastItemsVersion = -1;
        private PopupGalleryTool cachedGalleryTool;
        private GalleryToolItemGroup cachedGroup;

        #endregion Private Members

        #region private Enumerator class

        /// <summary>
        /// This enumerator walks the resolved items by position and calls VerifyContents on every
        /// MoveNext and Current. If the gallery changes during enumeration, it reads the pruned
        /// list, so the items after the removed slot move down. It yields nothing while unhooked.
        /// </summary>
        private class GalleryToolItemKeysCollectionEnumerator : IEnumerator
        {
            private GalleryToolItemKeysCollection items;
			private int position  = -1;

            public GalleryToolItemKeysCollectionEnumerator(GalleryToolItemKeysCollection items)
            {
                this.items = items;
            }

            #region IEnumerator Implementation

            public bool MoveNext()
            {
                this.items.VerifyContents();

                // With three items, position moves through 0, 1 and 2. On the fourth call, 2 < 3 -
                // 1 is false, so the enumeration ends. Count is re-read each time, so items
                // removed mid-enumeration shorten the walk.
                if (this.position < this.items.Count - 1)
                {
                    this.position++;
                    return true;
                }

                return false;
            }

            public void Reset()
            {
                this.position = -1;
            }

            public object Current
            {
                get
                {
                    this.items.VerifyContents();

                    // The single-argument GetItem reads from the base collection at the current
                    // position.
                    return this.items.GetItem(this.position);
                }
            }

            #endregion // End of IEnumerator Implementation
        }
        #endregion private Enumerator Type

        #endregion Main GalleryToolItemKeysCollection Implementation

        #region IList Implementation

        int IList.Add(object value)
        {
            // A null value is rejected before the type tests.
            if (value == null)
                throw new ArgumentNullException("value", "Can't add a null value to a ItemKeys collection");

            // A string is treated as a key and goes through the public Add with its hook rules.
            string key = value as string;
            if (key != null)
            {
                this.Add(key);
                // The returned index assumes Add appended the item at the end.
                return this.Count - 1;
            }

			// A GalleryToolItem is added by its key. In hooked mode, the object added is the
			// gallery's item under that key.
			GalleryToolItem item = value as GalleryToolItem;
			if( item == null )
				throw new ArgumentException(string.Format("Can't add a '{0}' object to a ItemKeys collection", value.GetType().Name));

			this.Add(item.Key);
			return this.Count - 1;
        }

        void IList.Insert(int index, object value)
        {
            if (value == null)
                throw new ArgumentNullException("value", "Can't insert a null value into a ItemKeys collection");

            // As with IList.Add, a string is used as a key and a GalleryToolItem is inserted by
            // its key. Any other type throws ArgumentException.
            string key = value as string;
            if (key != null)
            {
                this.Insert(index, key);
                return;
            }

			GalleryToolItem item = value as GalleryToolItem;
			if( item == null )
				throw new ArgumentException(string.Format("Can't insert a '{0}' object to a ItemKeys collection", value.GetType().Name));

			this.Insert(index, item.Key);
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        void IList.Remove(object value)
        {
            if (value == null)
                throw new ArgumentNullException("Can't remove a null value from a ItemKeys collection");

            // A string removes by key and a GalleryToolItem removes by its key. An absent key is
            // ignored by Remove.
            string key = value as string;
            if (key != null)
            {
                this.Remove(key);
                return;
            }

			GalleryToolItem item = value as GalleryToolItem;
			if( item == null )
				throw new ArgumentException(string.Format("Can't remove a '{0}' object from a ItemKeys collection", value.GetType().Name));

			this.Remove(item.Key);
        }

        object IList.this[int index]
        {
            get { return this[index]; }
            // Items can only be added, inserted or removed through keys. Replacing an item at an
            // index always throws NotSupportedException.
            set { throw new NotSupportedException("Set not supported in ItemKeys collection"); }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The custom enumerator is returned so that foreach over the collection prunes stale
            // items as it goes.
            return new GalleryToolItemKeysCollectionEnumerator(this);
        }

        bool IList.Contains(object c)
        {
            // This asks the base collection of resolved items. Keys stored only in itemKeys are
            // not consulted.
            return base.Contains(c);
        }

        #endregion // IList Implementation

        #region internal Methods

        #region ResetHookup
        /// <summary>
        /// Called with a new owning group. It clears the cached parents first so that GalleryTool
        /// and Group are derived from the new owner.
        /// </summary>
        internal void Initialize(GalleryToolItemGroup owningGroup)
        {
            // reset the cached references
            this.ResetCache();

            // hold the new owner
            this.owner = owningGroup;

            // determine if the collection is hooked up initially
            PopupGalleryTool pgt = owningGroup.GalleryTool;
            // This sets the hooked state only to true, and only when the group has a gallery tool
            // whose manager exists and is initialized. A collection that is already hooked stays
            // hooked.
            if (pgt != null)
            {
                UltraToolbarsManager manager = pgt.ToolbarsManager;

                if (manager != null && manager.Initialized)
                    this.isHookedToGallery = true;
            }
        }
        #endregion // ResetHookup

        #region Clone
        internal GalleryToolItemKeysCollection Clone(GalleryToolItemGroup newGroup)
        {
            // The new collection's own Initialize may set a hook state from newGroup, but the flag
            // is then overwritten with this collection's state.
            GalleryToolItemKeysCollection clonedCollection = new GalleryToolItemKeysCollection(newGroup);
            clonedCollection.isHookedToGallery = this.isHookedToGallery;

            // if the collection is hooked, then clone it, item-by-item
            if (this.isHookedToGallery)
            {
                // The same GalleryToolItem objects are shared, not copied. Each InternalAdd
                // appends one, subscribes the clone's handler and mirrors its key. Enumerating
                // this collection prunes stale items, so they are not carried over.
                foreach (GalleryToolItem item in this)
                    clonedCollection.InternalAdd(clonedCollection.Count, item);

            }
            else // if it is unhooked, just clone the item keys
                clonedCollection.itemKeys = new List<string>(this.itemKeys);

            return clonedCollection;
        }
        #endregion // Clone

        #region HookupAllSubObjects
        internal void HookupAllSubObjects()
        {
            // Nothing is done until the manager exists and is initialized. Once hooked, repeated
            // calls return early.
            UltraToolbarsManager manager = this.GalleryTool.ToolbarsManager;

            if (manager == null || !manager.Initialized)
                return;

            if (this.isHookedToGallery)
                return;

            if (this.GalleryTool == null)
                throw new InvalidOperationException("This collection's associated owner does not belong to a gallery");

            // mark the collection as hooked to the gallery
            this.isHookedToGallery = true;

            // unhook the itemKeys collection so we can re-hook them
            string[] itemKeysBackup = this.itemKeys.ToArray();
            // itemKeys is emptied because InternalAdd re-inserts each key as its item is added. A
            // key that is no longer in the gallery makes Add throw, and the keys after it are not
            // re-added.
            this.itemKeys.Clear();

            // re-hook all the item keys
            this.AddRange(itemKeysBackup);
        }
        #endregion // HookupAllSubObjects

        #region UnhookAllSubObjects
        internal void UnhookAllSubObjects()
        {
            if (!this.isHookedToGallery)
                return;

            // mark the collection as unhooked
            this.isHookedToGallery = false;

            // This clears the resolved items and detaches their handlers silently, but keeps
            // itemKeys so the same keys can be resolved on the next hookup.
            this.InternalClear(false, false);
        }
        #endregion // HookupAllSubObjects

        #region GetItem
        /// <summary>
        /// Items are laid out left to right. An item moves to the next row when it would overflow
        /// layoutColumns and the current row is not empty, so an item wider than the layout sits
        /// alone at the start of a row. The result is the first item on the given row whose span
        /// reaches past column. Example with width 4 and spans [A2, B1, C3, D1]: row 0 holds A at
        /// 0–1 and B at 2, row 1 holds C at 0–2 and D at 3. GetItem(1, 2) gives C, and GetItem(0,
        /// 3) gives null.
        /// </summary>
        internal GalleryToolItem GetItem(int row, int column, int layoutColumns)
        {
            int tmpRow = 0;
            int tmpCol = 0;

            foreach (GalleryToolItem item in this)
            {
                if (tmpCol != 0 && tmpCol + item.ColumnSpan > layoutColumns)
                {
                    tmpCol = 0;
                    tmpRow++;
                }

                // Earlier items on the row end at or before column, so the first item with tmpCol
                // + ColumnSpan > column is the one covering that cell.
                if (tmpRow == row && tmpCol + item.ColumnSpan >= column + 1)
                    return item;

                tmpCol += item.ColumnSpan;
            }

            // This is reached when the row does not exist or the column lies past the row's
            // occupied width.
            return null;
        }
        #endregion // GetItem

        #region GetRows
        /// <summary>
        /// This counts rows with the same wrapping rule as GetItem. With width 4 and spans [2, 1,
        /// 3, 1], the third item wraps, giving 2 rows. An empty collection gives 0.
        /// </summary>
        internal int GetRows(int layoutColumns)
        {
            int rows = 0;

            if (this.Count > 0)
            {
                rows = 1;

                int col = 0;
                
                foreach (GalleryToolItem item in this)
                {
                    if (col != 0 && col + item.ColumnSpan > layoutColumns)
                    {
                        col = 0;
                        rows++;
                    }

                    col += item.ColumnSpan;
                }
            }

            return rows;
        }
        #endregion // GetRows

        #region GetColumnsInRow
        /// <summary>
        /// This returns the occupied width of a row, meaning the sum of its items' spans. With
        /// width 4 and spans [2, 1, 3, 1], row 0 gives 3 and row 1 gives 4.
        /// </summary>
        internal int GetColumnsInRow( int row, int layoutColumns )
        {
            int tmpRow = 0;
            int tmpCol = 0;

            foreach (GalleryToolItem item in this)
            {
                if (tmpCol != 0 && tmpCol + item.ColumnSpan > layoutColumns)
                {
                    // The target row's width is known only when the next item wraps past it, so
                    // that is the point where it is returned.
                    if (tmpRow == row)
                        return tmpCol;

                    tmpCol = 0;
                    tmpRow++;
                }

                tmpCol += item.ColumnSpan;
            }

            // The last row never wraps, so its width is returned here. A row number past the last
            // row also ends up here and gets the last row's width. An empty collection gives 0.
            return tmpCol;
        }
        #endregion // GetColumnsInRow

        #region GetVirtualLocation
        /// <summary>
        /// This returns the item's starting column as X and its row as Y, using the same wrapping
        /// rule as GetItem. With width 4 and spans [2, 1, 3, 1], the third item is at (0, 1) and
        /// the fourth at (3, 1).
        /// </summary>
        internal Point GetVirtualLocation( GalleryToolItem item, int layoutColumns )
        {
            if (!this.Contains(item))
                return Point.Empty;

            Point point = new Point(0, 0);
            foreach (GalleryToolItem tempItem in this)
            {
                if (point.X != 0 && point.X + tempItem.ColumnSpan > layoutColumns)
                {
                    point.X = 0;
                    point.Y += 1;
                }

                if (tempItem == item)
                    return point;

                point.X += tempItem.ColumnSpan;
            }

            return point;
        }
        #endregion // GetVirtualLocation

        #region NavigateFromItem
        internal GalleryToolItem NavigateFromItem(GalleryToolItem startItem, NavigationAction direction, bool wrapAround, int layoutColumns)
        {
            // The start item's own column becomes the target column, so vertical moves try to stay
            // in that column.
            return this.NavigateFromItem(startItem, direction, this.GetVirtualLocation(startItem, layoutColumns).X, wrapAround, layoutColumns);
        }

        internal GalleryToolItem NavigateFromItem(GalleryToolItem startItem, NavigationAction direction, int startingColumn, bool wrapAround, int layoutColumns)
        {
            Point newItemLocation;

            // A location of (-1, -1) marks that there is no current item. Each direction then
            // picks a sensible first target.
            if (startItem == null)
                newItemLocation = new Point(-1, -1);
            else
                newItemLocation = this.GetVirtualLocation(startItem, layoutColumns);

            switch (direction)
            {
                case NavigationAction.Up:
                    {
                        int maxRows = this.GetRows(layoutColumns);

                        int row = newItemLocation.Y;
                        // With no current item, moving Up starts below the last row. A negative
                        // startingColumn aims at the last occupied column of the last row.
                        if (row < 0)
                            row = maxRows;
                        if (startingColumn < 0)
                            startingColumn = this.GetColumnsInRow(maxRows - 1, layoutColumns) - 1;

                        // Rows too narrow to contain startingColumn are skipped, and moving above
                        // row 0 returns null. Example with width 4 and spans [2, 1, 3, 1]: Up from
                        // (3, 1) skips row 0, whose width is 3, and returns null.
                        do
                        {
                            row--;
                            if (row < 0)
                                return null;
                        }
                        while (startingColumn >= this.GetColumnsInRow(row, layoutColumns));

                        newItemLocation.Y = row;
                        newItemLocation.X = startingColumn;
                        break;
                    }
                case NavigationAction.Down:
                    {
                        int maxRows = this.GetRows(layoutColumns);

                        int row = newItemLocation.Y;
                        // With no current item, moving Down starts above row 0 and targets column
                        // 0. Narrow rows are skipped, and moving past the last row returns null.
                        if (row < 0)
                            row = -1;
                        if (startingColumn < 0)
                            startingColumn = 0;

                        do
                        {
                            row++;
                            if (row >= maxRows)
                                return null;
                        }
                        while (startingColumn >= this.GetColumnsInRow(row, layoutColumns));

                        newItemLocation.Y = row;
                        newItemLocation.X = startingColumn;
                        break;
                    }
                case NavigationAction.Left:
                    {
                        if (newItemLocation.Y < 0)
                            newItemLocation.Y = this.GetRows(layoutColumns) - 1;

                        // The target is the column just left of where the start item begins.
                        // Wrapping goes to the last column of the same row, not to the previous
                        // row; without wrapping the move clamps at column 0. With spans [2, 1, 3,
                        // 1], Left from (0, 1) wraps to column 3, which is the fourth item.
                        newItemLocation.X = startingColumn - 1;

                        if (newItemLocation.X < 0)
                        {
                            if (wrapAround)
                                newItemLocation.X = this.GetColumnsInRow(newItemLocation.Y, layoutColumns) - 1;
                            else
                                newItemLocation.X = 0;
                        }

                        break;
                    }
                case NavigationAction.Right:
                    {
                        if (newItemLocation.Y < 0)
                            newItemLocation.Y = 0;

                        // The target is the column just past the start item's span, or column 0
                        // with no start item. From the first item at (0, 0) with span 2, X becomes
                        // 2, which gives the second item.
                        if (startItem == null)
                            newItemLocation.X = 0;
                        else
                            newItemLocation.X = startingColumn + startItem.ColumnSpan;

                        // Moving past the row's occupied width either wraps to column 0 of the
                        // same row or stays on the row's last column.
                        if (newItemLocation.X >= this.GetColumnsInRow(newItemLocation.Y, layoutColumns))
                        {
                            if (wrapAround)
                                newItemLocation.X = 0;
                            else
                                newItemLocation.X = this.GetColumnsInRow(newItemLocation.Y, layoutColumns) - 1;
                        }

                        break;
                    }
                case NavigationAction.Home:
                    {
                        newItemLocation.Y = 0;
                        newItemLocation.X = 0;
                        break;
                    }
                case NavigationAction.End:
                    {
                        // End targets the last occupied column of the last row, which is the last
                        // item in the collection.
                        newItemLocation.Y = this.GetRows(layoutColumns) - 1;
                        newItemLocation.X = this.GetColumnsInRow(newItemLocation.Y, layoutColumns) - 1;
                        break;
                    }
                default:
                    return null;
            }

            // The computed cell is resolved to the item covering it. A cell that no item covers
            // gives null.
            return this.GetItem(newItemLocation.Y, newItemLocation.X, layoutColumns) as GalleryToolItem;
        }
        #endregion // NavigateFromItem

        #region GetKeys
        internal string[] GetKeys()
        {
            // This returns a copy of the key list. While hooked it mirrors the items' keys, and
            // while unhooked it holds the pending keys.
            return this.itemKeys.ToArray();
        }
        #endregion // GetKeys

        #endregion // Internal methods

        #region GalleryToolItemKeysCollectionUITypeEditor

        /// <summary>
        /// Default ui type editor for the GalleryToolItemKeysCollectionEditor
        /// </summary>
        public sealed class GalleryToolItemKeysCollectionUITypeEditor : UITypeEditor
        {
            /// <summary>
            /// The context is kept so that the change-service handlers can report changes against
            /// the edited property.
            /// </summary>
            private ITypeDescriptorContext context = null;
			/// <summary>
			/// These flags make each kind of change notification be forwarded at most once per
			/// dialog session.
			/// </summary>
			private bool ignoreChangedEvents = false;
			private bool ignoreChangingEvents = false;

            /// <summary>
            /// Returns the edit style
            /// </summary>
            /// <param name="context"></param>
            /// <returns></returns>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                // A modal style makes the property grid offer an ellipsis button that opens a
                // dialog.
                return UITypeEditorEditStyle.Modal;
            }

            /// <summary>
            /// Edits the value
            /// </summary>
            /// <param name="context"></param>
            /// <param name="provider"></param>
            /// <param name="value"></param>
            /// <returns></returns>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // Without a provider or an editor service, the value is returned unchanged.
                if (provider != null)
                {
                    IWindowsFormsEditorService editorService =
                        (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                    if (editorService == null)
                        return value;

                    this.context = context;

                    GalleryToolItemKeysCollection collection = value as GalleryToolItemKeysCollection;

                    if (collection == null)
                        return value;

                    // The keys of the current resolved items are copied so that a cancelled dialog
                    // can restore them. Reading Count and the indexer prunes stale items first.
                    string[] keysBackup = new string[collection.Count];

                    for (int i = 0; i < keysBackup.Length; i++)
                        keysBackup[i] = collection[i].Key;

                    // The dialog receives the live collection, which is why cancellation restores
                    // from the backup.
                    GalleryToolItemKeysCollectionEditorForm editorForm = new GalleryToolItemKeysCollectionEditorForm( collection );

                    // The flag becomes false only on a result other than OK. If ShowDialog throws,
                    // the flag stays true and no restore happens.
                    bool showDialogSucceeded = true;

                    // GalleryToolItemKeyCollection changes should be notified to the component so they can be
					// undoed at design time. Hook into the component change service.
					//
					IComponentChangeService changeService = null;
					try
					{
						// hook the IComponentChange service
						if ( this.context != null )
							changeService = (IComponentChangeService)this.context.GetService( typeof( IComponentChangeService ) );

						if (changeService != null)
						{
							// start listning to events
							this.ignoreChangingEvents = false;
							// Both flags are cleared at the start of each session so that the
							// first change and the first changing event of this dialog are
							// forwarded.
							this.ignoreChangedEvents = false;
							changeService.ComponentChanged += new ComponentChangedEventHandler( OnComponentChanged );
							changeService.ComponentChanging += new ComponentChangingEventHandler( OnComponentChanging );
						}
						
						// show the form
						if ( editorService.ShowDialog( editorForm ) == DialogResult.OK )
							return collection;
						else
							showDialogSucceeded = false;
					}
					finally
					{
						// Restore the values if showDialog() returned cancel.
						//
						if ( !showDialogSucceeded )
						{
							// Clear followed by AddRange rebuilds the original keys in their
							// original order. Clear also raises the Items notification.
							collection.Clear( );
							collection.AddRange( keysBackup );
						}
					
						// stop listning to events
						if ( changeService != null )
						{
							// Removing works with new delegate instances because delegates with
							// the same target and method compare equal.
							changeService.ComponentChanged -= new ComponentChangedEventHandler( OnComponentChanged );
							changeService.ComponentChanging -= new ComponentChangingEventHandler( OnComponentChanging );
						}

						// dispose the form
						editorForm.Dispose();
					}
                }

                // After a cancel, the same collection object is returned with its contents
                // restored in place.
                return value;
            }

			#region OnComponentChanged

			private void OnComponentChanged(object sender, ComponentChangedEventArgs e)
			{
				// An event whose sender is not the context's instance is forwarded once as a
				// change of the edited property, and later events during the same dialog are
				// ignored.
				if ( !this.ignoreChangedEvents && sender != this.context.Instance )
				{
					this.ignoreChangedEvents = true;
					this.context.OnComponentChanged( );
				}
			}
			#endregion // OnComponentChanged

			#region OnComponentChanging

			private void OnComponentChanging(object sender, ComponentChangingEventArgs e)
			{
				// The changing side mirrors OnComponentChanged: it forwards the first qualifying
				// event through context.OnComponentChanging and ignores the rest for this dialog.
				if ( !this.ignoreChangingEvents && sender != this.context.Instance )
				{
					this.ignoreChangingEvents = true;
					this.context.OnComponentChanging( );
				}
			}
			#endregion // OnComponentChanging			
        }

        #endregion // GalleryToolItemKeysCollectionUITypeEditor
    }
}
