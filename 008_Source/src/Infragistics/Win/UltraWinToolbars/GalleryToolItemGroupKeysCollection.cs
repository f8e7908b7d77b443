/*
 * Keeps an ordered list of group keys for a filter and works in one of two modes. While unhooked,
 * keys live only as strings in groupKeys. Once the gallery's toolbars manager is initialized,
 * HookupAllSubObjects replays those strings through Add, which resolves each one to a
 * GalleryToolItemGroup from the gallery's Groups and stores it in the base keyed collection, with
 * groupKeys kept in step by index. Count, the indexers and the enumerator first call
 * VerifyContents, which prunes groups that are disposed or no longer in the gallery whenever the
 * Groups version changes. A nested modal type editor edits the collection in place and restores
 * the old keys on cancel.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Collections.Generic;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A collection of group keys that are used to define a GalleryToolItemGroupFilter
	/// </summary>
    [Serializable()]
    [ListBindable(false)]
	[Editor(typeof(GalleryToolItemGroupKeysCollection.GalleryToolItemGroupKeysCollectionUITypeEditor), typeof(UITypeEditor))]
    public class GalleryToolItemGroupKeysCollection : KeyedSubObjectsCollectionBase, ISerializable, IList, IEnumerable<GalleryToolItemGroup>
	{
		#region Memmbers
		/// <summary>
		/// True once keys have been resolved into group objects; it decides whether Add, Insert,
		/// Remove and GetObjectData work on the base collection or only on groupKeys.
		/// </summary>
		private bool isHookedToGallery = false;
		private GalleryToolItemGroupFilter owner;
		/// <summary>
		/// When hooked, each key sits at the same index as its group in the base collection. When
		/// unhooked, this list is the only store of keys.
		/// </summary>
		private List<string> groupKeys = new List<string>();
		/// <summary>
		/// Groups version seen at the last VerifyContents check. Starting at -1 makes the first
		/// check scan unless the gallery version is also -1.
		/// </summary>
		private int lastGroupsVersion = -1;
		#endregion Memmbers

		#region Constructors

		/// <summary>
		/// Creates a collection owned by the specified filter.
		/// </summary>
		/// <param name="owner"></param>
		public GalleryToolItemGroupKeysCollection( GalleryToolItemGroupFilter owner)
		{
			// If the owner's gallery already has an initialized manager, the collection starts
			// hooked, so later Add calls resolve keys at once.
			this.Initialize(owner);
		}

        /// <summary>
        /// Called when the collection is deserialized.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected GalleryToolItemGroupKeysCollection(SerializationInfo info, StreamingContext context)
        {
            // Initialize is not called here, so isHookedToGallery stays false and Add only appends
            // key strings. Key entries are recognised by their string value rather than by name,
            // because GetObjectData names them by index ("0", "1", ...).
            foreach (SerializationEntry serializationEntry in info)
            {
                if (serializationEntry.Value is string)
                {
                    string group = (string)Utils.DeserializeProperty(serializationEntry, typeof(string), null);
                    if (group != null)
                        this.Add(group);

                    continue;
                }

                // Of the non-string entries, only Tag is read; any other entry is ignored.
                switch (serializationEntry.Name)
                {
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
            // Hooked mode reads each key from the group itself; unhooked mode reads groupKeys. For
            // example, keys A and B are written as "0"=A and "1"=B.
            int count = this.isHookedToGallery ? this.Count : this.groupKeys.Count;
            for (int i = 0; i < count; i++)
            {
                Utils.SerializeProperty(info, i.ToString(), this.isHookedToGallery ? this[i].Key : this.groupKeys[i]);
            }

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
		/// Returns the number of items in the collection.
		/// </summary>
		public override int Count
		{
			get 
			{
				// Stale groups are pruned first, so the count never includes a group the gallery
				// has dropped. Unhooked, the base collection is empty and this returns 0 even when
				// keys are stored.
				this.VerifyContents();
				return base.Count; 
			} 
		}

        /// <summary>
        /// Called when the collection is about to grow, the collection may wish to set an ideal size for itself.
        /// </summary>
        protected override int InitialCapacity
        {
            get { return 5; }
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
		protected override void OnDispose( )
		{
			PopupGalleryTool tool = this.owner.GalleryTool;

			if ( this.isHookedToGallery && tool != null )
				this.isHookedToGallery = false;

            // Passing false skips VerifyContents and the change notification during disposal.
            // Passing true for removeKeys also empties groupKeys.
            this.InternalClear(false, true);
			base.OnDispose();
		}

		/// <summary>
		/// Called when one of the groups s property changes.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			base.OnSubObjectPropChanged(propChange);

			// When a member group's key is renamed, the old key (LastKey) is swapped for the new
			// one at the same position, which keeps groupKeys parallel. For example, ["A","B"]
			// with B renamed to C finds "B" at index 1 and becomes ["A","C"].
			if ( propChange.PropId.Equals( SubObjectBase.NotifyId.Key ))
			{
				GalleryToolItemGroup group = propChange.Source as GalleryToolItemGroup;

				if ( group == null )
					return;

				int index = this.groupKeys.IndexOf(group.LastKey);

				if (index >= 0)
				{
					this.groupKeys.RemoveAt(index);
					this.groupKeys.Insert(index, group.Key);
				}
			}
		}


        /// <summary>
        /// Returns whether the serialization of this collection should be skipped.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool PreventSerialization
        {
            get
            {
                // Relies on Count, which is 0 in unhooked mode even when keys are stored.
                return this.Count == 0;
            }
        }
        #endregion //Base class overrides

		#region Public methods

		/// <summary>
		/// Adds a group with the specified key.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public GalleryToolItemGroup Add(string key)
		{
			// Hooked: the key must name a group in the gallery's Groups, or ArgumentException is
			// thrown, and the group is appended at the end. Unhooked: the key is stored without
			// any check.
			if (this.isHookedToGallery)
			{
				GalleryToolItemGroup group = this.owner.GalleryTool.Groups[key];

				if (group != null)
				{
					this.InternalAdd(this.Count, group);
					return group;
				}
				else
					throw new ArgumentException("An group with the specified key does not exist in the gallery.");
			}
			else
				groupKeys.Add(key);

			// Only the unhooked path reaches this return, so callers get null when no group was
			// resolved.
			return null;
		}

        /// <summary>
        /// Adds an array of keys to the collection.
        /// </summary>
        /// <param name="keys"></param>
        public void AddRange(string[] keys)
        {
            // Each key goes through Add. In hooked mode an unknown key throws partway through, and
            // the keys added before it stay in the collection.
            foreach (string key in keys)
            {
                this.Add(key);
            }
        }

        /// <summary>
        /// Clears any keys from the collection.
        /// </summary>
        public void Clear()
        {
            // Notifies listeners and empties the stored keys as well as the groups.
            this.InternalClear(true, true);
        }

        /// <summary>
        /// Inserts a key at a particular index.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="key"></param>
        public void Insert(int index, string key)
        {
			// Follows the same hooked and unhooked rules as Add, but places the entry at index.
			if (this.isHookedToGallery)
			{
				GalleryToolItemGroup group = this.owner.GalleryTool.Groups[key];

				if (group != null)
				{
					this.InternalAdd(index, group);
					return;
				}
				else
					throw new ArgumentException("An item with the specified key does not exist in the gallery.");
			}
			else
				this.groupKeys.Insert(index, key);
        }

        /// <summary>
        /// Remove a key from the collection.
        /// </summary>
        /// <param name="key"></param>
        public void Remove(string key)
        {
			if (this.isHookedToGallery)
			{
				// The key lookup goes through the indexer, which prunes first. A key with no
				// matching group is ignored. In unhooked mode List.Remove drops the first matching
				// string and does nothing if the key is absent.
				GalleryToolItemGroup group = this[key];

				if (group != null)
					this.InternalRemove(group);
			}
			else
				this.groupKeys.Remove(key);
        }

        /// <summary>
        /// Removes a key at a particular index.
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
			if (this.isHookedToGallery)
			{
				GalleryToolItemGroup group = this[index];

				if (group != null)
					this.InternalRemove(group);
			}
			else
				this.groupKeys.RemoveAt(index);
		}

        /// <summary>
        /// Resets the TagVariant and clears all groups from the collection.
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
            // groupKeys.Count covers unhooked mode, where Count is 0 even though keys exist.
            return this.ShouldSerializeTag() || this.Count > 0 || this.groupKeys.Count > 0;
        }
        #endregion //Public methods

		#region Internal methods

		/// <summary>
		/// The constructor may already set the hooked flag from newFilter, so the flag is then
		/// copied from this collection. Hooked clones share the same group objects; unhooked clones
		/// get their own copy of the key list.
		/// </summary>
		internal GalleryToolItemGroupKeysCollection Clone(GalleryToolItemGroupFilter newFilter)
		{
			GalleryToolItemGroupKeysCollection clone = new GalleryToolItemGroupKeysCollection(newFilter);

			clone.isHookedToGallery = this.isHookedToGallery;

			if ( this.isHookedToGallery )
			{
				foreach (GalleryToolItemGroup group in this)
					clone.InternalAdd(clone.Count, group);
			}
			else
				clone.groupKeys = new List<string>(this.groupKeys);

			return clone;
		}

		internal GalleryToolItemGroup FindFirstGroup(bool mustHaveItems)
		{
			return this.FindGroup(0, 1, mustHaveItems);
		}

		/// <summary>
		/// Steps from startIndex by increment while the index is in range, and returns the first
		/// group, or the first group with items when mustHaveItems is true. A zero increment would
		/// never leave the range, so it is rejected.
		/// </summary>
		internal GalleryToolItemGroup FindGroup(int startIndex, int increment, bool mustHaveItems)
		{
			if (increment == 0)
				throw new ArgumentException("The search will never terminate with a zero increment", "increment");

			int groupCount = this.Count;

			for (int i = startIndex; 0 <= i && i < groupCount; i += increment)
			{
				GalleryToolItemGroup group = this[i];

				if (mustHaveItems == false || group.Items.Count > 0)
					return group;
			}

			return null;
		}

		internal GalleryToolItemGroup FindLastGroup(bool mustHaveItems)
		{
			// Example with 3 groups: the walk checks indexes 2, 1 and 0. On an empty collection it
			// starts at -1, the loop never runs, and the result is null.
			return this.FindGroup(this.Count - 1, -1, mustHaveItems);
		}

		internal string[] GetKeys()
		{
			// Returns a copy, so callers cannot change the stored keys.
			return this.groupKeys.ToArray();
		}

		internal void HookupAllSubObjects()
		{
			// Hooking needs an initialized manager. Until the manager is initialized, keys stay as
			// plain strings.
			UltraToolbarsManager manager = this.GalleryTool.ToolbarsManager;

			if ( manager == null || !manager.Initialized )
				return;

			if ( isHookedToGallery )
				return;

			// The flag is set before AddRange so that each Add resolves its key. groupKeys is
			// cleared first because InternalAdd inserts each key again next to its group. An
			// unknown key makes Add throw.
			this.isHookedToGallery = true;

			string[] keys = this.groupKeys.ToArray();
			this.groupKeys.Clear();

			this.AddRange(keys);
		}

		internal void Initialize( GalleryToolItemGroupFilter owningFilter )
		{
			this.owner = owningFilter;

			PopupGalleryTool galleryTool = this.owner.GalleryTool;

			if ( galleryTool != null )
			{
				UltraToolbarsManager manager = galleryTool.ToolbarsManager;

				if ( manager != null && manager.Initialized )
					this.isHookedToGallery = true;
			}
		}

		/// <summary>
		/// Rejects a disposed group and the gallery's default group. The subscription routes key
		/// renames to OnSubObjectPropChanged.
		/// </summary>
		internal void InternalAdd( int index, GalleryToolItemGroup group )
		{
			group.VerifyNotDisposed();

			if (group == this.GalleryTool.DefaultGroup)
				throw new InvalidOperationException("The default group cannot be added to a group filter");

			// Pruning before the insert makes index refer to the current, cleaned list.
			this.VerifyContents();

			group.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.InternalInsert(index, group);
			// The key goes in at the same index as the group, which keeps both lists aligned.
			this.groupKeys.Insert(index, group.Key);

			this.NotifyPropChange(PropertyIds.Groups);
		}

		/// <summary>
		/// With removeKeys false, the key strings survive so the groups can be resolved again
		/// later, which is how UnhookAllSubObjects uses it.
		/// </summary>
		internal void InternalClear( bool notifyListeners, bool removeKeys)
		{
			if( notifyListeners )
				this.VerifyContents();

			foreach (GalleryToolItemGroup group in this)
				group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.InternalClear();

			if( removeKeys )
				this.groupKeys.Clear();

			if( notifyListeners )
				this.NotifyPropChange(PropertyIds.Groups);
		}

		internal void InternalRemove( GalleryToolItemGroup group)
		{
			if (group == null)
				return;

			this.VerifyContents();

			// The index is taken before the base removal so that the key at the same position can
			// be removed too. Unsubscribing and notifying happen even when the group was not a
			// member.
			int index = this.IndexOf(group);

			if (index >= 0)
			{
				base.InternalRemove(group);
				this.groupKeys.RemoveAt(index);
			}

			group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.NotifyPropChange(PropertyIds.Groups);
		}

		/// <summary>
		/// Drops the group objects and their handlers without notifying, but keeps groupKeys so
		/// HookupAllSubObjects can rebuild the groups.
		/// </summary>
		internal void UnhookAllSubObjects()
		{
			if( !isHookedToGallery)
				return;

			this.isHookedToGallery = false;

			this.InternalClear( false, false );
		}

		private void VerifyContents()
		{
			PopupGalleryTool galleryTool = this.GalleryTool;

			//Groups collection is immutable so check the version to see if
			//it changed
			//
			if (galleryTool != null && galleryTool.Groups.Version != this.lastGroupsVersion)
			{
				// The version is stored before the loop, so the Count call inside the loop
				// re-enters this method, sees no change and returns without scanning again.
				this.lastGroupsVersion = galleryTool.Groups.Version;

				for ( int i = 0; i < this.Count; ++i )
				{
					GalleryToolItemGroup group = this.GetItem(i) as GalleryToolItemGroup;

					if ( group.Disposed || !galleryTool.Groups.Contains(group))
					{
						// Removes the same index from both lists, then steps i back so that the
						// item shifted into slot i is checked. For example, in [A,B,C] with B
						// gone, i=1 is removed and the next pass checks C at 1.
						this.InternalRemoveAt(i);
						this.groupKeys.RemoveAt(i);
						--i;
					}
				}
			}
		}

		#endregion Internal methods

        #region Indexers

        /// <summary>
        /// Returns the GalleryToolItem at the specified index.
        /// </summary>
        public GalleryToolItemGroup this[int index]
        {
            get 
			{
				this.VerifyContents();
				return (GalleryToolItemGroup)this.GetItem(index); 
			}
        }

        /// <summary>
        /// Returns the GalleryToolItem with the specified key.
        /// </summary>
        public GalleryToolItemGroup this[string key]
        {
            get 
			{
				this.VerifyContents();
				return (GalleryToolItemGroup)this.GetItem(key); 
			}
        }

		#endregion Indexers

		#region Internal Properties

		/// <summary>
		/// Returns the ultratoolbar manager.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				// Reached through the owner filter's parent collection. The result is null while
				// the filter is not in a collection.
				GalleryToolItemGroupFilterCollection filters = this.owner.ParentCollection;

				if ( filters != null )
					return filters.ToolbarsManager;

				return null;
			}
		}

		internal PopupGalleryTool GalleryTool
		{
			get 
			{
				GalleryToolItemGroupFilterCollection filters = this.owner.ParentCollection;

				if ( filters != null )
					return filters.GalleryTool; 

				return null;
			}
		}

		#endregion Internal Properties

		#region IList implementation

		#region IList.Add
		int IList.Add(object value)
        {
            if (value == null)
				throw new ArgumentNullException("value", "Can't add a null value to a GroupKeys collection");

            string key = value as string;

            if ( key != null )
            {
                this.Add(key);
                // Reports the last position as the index of the added entry.
                return this.Count - 1;
            }

            // A group object is accepted by passing its key, so hooked mode resolves it again from
            // the gallery's Groups.
            GalleryToolItemGroup group = value as GalleryToolItemGroup;

            if (group == null)
				throw new ArgumentException(string.Format("Can't add a '{0}' object to a GroupKeys collection", value.GetType().Name));

            this.Add(group.Key);
            return this.Count - 1;
        }
        #endregion // IList.Add

        #region IList.Insert
        void IList.Insert(int index, object value)
        {
            if (value == null)
				throw new ArgumentNullException("value", "Can't insert a null value into a GroupKeys collection");

            string key = value as string;

            if ( key != null )
            {
                this.Insert(index, key);
                return;
            }

            GalleryToolItemGroup group = value as GalleryToolItemGroup;

			if (group == null)
				throw new ArgumentException(string.Format("Can't insert a '{0}' object to a GroupKeys collection", value.GetType().Name));

            this.Insert(index, group.Key);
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
				throw new ArgumentNullException("Can't remove a null value from a GroupKeys collection");

            string key = value as string;

            if ( key != null )
            {
                this.Remove(key);
                return;
            }

            GalleryToolItemGroup group = value as GalleryToolItemGroup;

            if (group == null)
				throw new ArgumentException(string.Format("Can't remove a '{0}' object from a GroupKeys collection", value.GetType().Name));

            this.Remove(group.Key);
        }
        #endregion // IList.Remove

        #region IList.Item
        object IList.this[int index]
        {
            get{ return this[index]; }
			// Replacing an entry by index is not supported; use RemoveAt and Insert instead.
			set{ throw new NotSupportedException("Set not supported in GroupKeys collection"); }
        }
        #endregion // IList.Item


		#region GalleryToolItemGroupKeysCollectionEnumerator 

		/// <summary>
		/// Reads the live collection by position and prunes on every MoveNext and Current, so the
		/// range follows the current contents. In unhooked mode the base collection is empty and
		/// nothing is enumerated.
		/// </summary>
		private class GalleryToolItemGroupKeysCollectionEnumerator : IEnumerator<GalleryToolItemGroup>
		{
			GalleryToolItemGroupKeysCollection groups;
			private int position = -1;

			public GalleryToolItemGroupKeysCollectionEnumerator(GalleryToolItemGroupKeysCollection groups)
			{
				this.groups = groups;
			}

			public bool MoveNext()
			{
				this.groups.VerifyContents();
				// Example with Count 2: position moves -1→0 (true), then 0→1 (true), then stays at
				// 1 (false).
				if (position < this.groups.Count - 1)
				{
					position++;
					return true;
				}
				else
				{
					return false;
				}
			}

			public void Reset()
			{
				position = -1;
			}

			object IEnumerator.Current
			{
				get { return ((IEnumerator<GalleryToolItemGroup>)this).Current; }
			}

			GalleryToolItemGroup IEnumerator<GalleryToolItemGroup>.Current
			{
				get
				{
					this.groups.VerifyContents();
					return (GalleryToolItemGroup)this.groups.GetItem(position);
				}
			}

			void IDisposable.Dispose()
			{
			}
		}

		#endregion //GalleryToolItemGroupKeysCollectionEnumerator

        /// <summary>
        /// Returns an enumerator for enumerating all the items.
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]        
        public IEnumerator GetEnumerator()
        {
			return new GalleryToolItemGroupKeysCollectionEnumerator(this);
        }

		IEnumerator<GalleryToolItemGroup> IEnumerable<GalleryToolItemGroup>.GetEnumerator()
		{
			return new GalleryToolItemGroupKeysCollectionEnumerator(this);
		}

        #region IList.Contains
        bool IList.Contains(object c)
        {
            return base.Contains(c);
        }
        #endregion // IList.Contains

		#endregion IList implementation

		#region GalleryToolItemGroupKeysCollectionUITypeEditor

		/// <summary>
		/// Custom UITypeEditor for displaying a GalleryToolItemGroupKeysCollectionEditorForm type editor.
		/// </summary>
		public sealed class GalleryToolItemGroupKeysCollectionUITypeEditor : UITypeEditor
		{
			/// <summary>
			/// Kept so the change-event handlers can forward notifications through the editing
			/// context.
			/// </summary>
			private ITypeDescriptorContext context;
			/// <summary>
			/// These two flags make each kind of change event be forwarded at most once per edit
			/// session.
			/// </summary>
			private bool ignoreChangedEvents;
			private bool ignoreChangingEvents;

			/// <summary>
			/// Returns the type of edit UI that this editor uses
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/>.</param>
			/// <returns>An <see cref="UITypeEditorEditStyle"/>.</returns>
			public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
				{
				return UITypeEditorEditStyle.Modal;
				}

			/// <summary>
			/// Displays the <see cref="GalleryToolItemGroupKeysCollectionEditorForm"/>.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/>.</param>
			/// <param name="provider">An <see cref="IServiceProvider"/>.</param>
			/// <param name="value">The object to edit</param>
			/// <returns>A new value for the object being edited.</returns>
			public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
			{
				// With no provider, no editor service or a value of another type, the value comes
				// back unchanged.
				if (provider == null)
				{
					return value;
				}

				IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				if (editorService == null)
				{
					return value;
				}

				this.context = context;

				GalleryToolItemGroupKeysCollection toolItemGroupKeys = value as GalleryToolItemGroupKeysCollection;

				if (toolItemGroupKeys == null)
				{
					return value;
				}

				//Make a copy in case the user cancels the editor
				//
				string[] oldKeys = new string[toolItemGroupKeys.Count];
				
				int i;

				// Snapshots the current keys through the indexer so a cancelled dialog can restore
				// them.
				for (i = 0; i < oldKeys.Length; i++)
				{
					oldKeys[i] = toolItemGroupKeys[i].Key;
				}

				GalleryToolItemGroupKeysCollectionEditorForm groupKeysCollectionEditorForm = new GalleryToolItemGroupKeysCollectionEditorForm(toolItemGroupKeys);

				bool success = true;


				IComponentChangeService changeService = null;

				// subscribe to the component change events.
				//
				try
				{
					if (this.context != null)
					{
						changeService = (IComponentChangeService)this.context.GetService(typeof(IComponentChangeService));

						if ( changeService != null)
						{
							ignoreChangingEvents = false;
							ignoreChangedEvents = false;
							changeService.ComponentChanged += new ComponentChangedEventHandler(this.OnComponentChanged);
							changeService.ComponentChanging += new ComponentChangingEventHandler(this.OnComponentChanging);
						}
					}

					// Both branches return the same object because the form edits the collection
					// in place. Only the success flag differs.
					if ( editorService.ShowDialog( groupKeysCollectionEditorForm ) == DialogResult.OK)
					{
						return value;
					}
					else
					{
						success = false;
						return value;
					}
				}
				finally
				{
                    // On cancel, Clear followed by AddRange restores the previous keys in their
                    // old order, before the handlers are removed.
                    if( success == false )
					{
						toolItemGroupKeys.Clear();
						toolItemGroupKeys.AddRange(oldKeys);
					}

					if ( changeService != null)
					{
						// Removing a newly created delegate works because delegate equality
						// compares the target and the method.
						changeService.ComponentChanged -= new ComponentChangedEventHandler(this.OnComponentChanged);
						changeService.ComponentChanging -= new ComponentChangingEventHandler(this.OnComponentChanging);
					}

					groupKeysCollectionEditorForm.Dispose();
				}
				
			}

			private void OnComponentChanged(object sender, ComponentChangedEventArgs e)
			{
				// The first change from another component is forwarded to the context once, so the
				// designer sees the edited property as changed. Events from the context's own
				// instance are ignored.
				if (!this.ignoreChangedEvents && sender != this.context.Instance)
				{
					this.ignoreChangedEvents = true;
					this.context.OnComponentChanged();
				}
			}

			private void OnComponentChanging(object sender, ComponentChangingEventArgs e)
			{
				// Mirrors OnComponentChanged for the changing event, with its own one-time flag.
				if (!this.ignoreChangingEvents && sender != this.context.Instance)
				{
					this.ignoreChangingEvents = true;
					this.context.OnComponentChanging();
				}
			}
		}
		#endregion
	}			
}
