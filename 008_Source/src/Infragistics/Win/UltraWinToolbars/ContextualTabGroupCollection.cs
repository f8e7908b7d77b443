using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Appearance = Infragistics.Win.Appearance;
using Infragistics.Win.UltraWinToolbars;
using System.Runtime.CompilerServices;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ContextualTabGroupCollection class

	/// <summary>
	/// Collection of <see cref="ContextualTabGroup"/> instances.
	/// </summary>
	[
	Editor("Infragistics.Win.UltraWinToolbars.ContextualTabGroupCollectionEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
	Serializable
	]
	public class ContextualTabGroupCollection : KeyedSubObjectsCollectionBase, IList, ISerializable, IDeserializationCallback
	{
		#region Private Vars

		private Ribbon ribbon = null;
		private bool isInCollectionEditorChange = false;

		//used for storing the visible tab groups (those that are not empty and their tabs are not empty)
		private int visibleTabGroupsCount = -1;
		private int initialCapacity = 2;

		#endregion //Private Vars

		#region Constructor
		internal ContextualTabGroupCollection(Ribbon ribbon)
		{
			this.Initialize(ribbon);
		}
		#endregion //Constructor

		#region Deserialization Constructor

		/// <summary>
		/// Constructor used when deserializing the collection.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The serialization context.</param>
		protected ContextualTabGroupCollection(SerializationInfo info, StreamingContext context)
		{
			SerializationInfoEnumerator serialEnum = info.GetEnumerator();

			while (serialEnum.MoveNext())
			{
				SerializationEntry entry = serialEnum.Current;

				if (entry.Value is ContextualTabGroup)
				{
					ContextualTabGroup value = (ContextualTabGroup)Utils.DeserializeProperty(entry, typeof(ContextualTabGroup), null);
					if (value != null)
						this.List.Add(value);
				}
				else
				{
					switch (entry.Name)
					{
						case "Count":
							this.initialCapacity = Math.Max(this.initialCapacity, (int)Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity));
							break;
						case "Tag":
							this.DeserializeTag(entry);
							break;
					}
				}
			}
		}

		#endregion //Deserialization Constructor

		#region Base class overrides

		/// <summary>
		/// Returns or sets a value indicating whether collection items may have null or empty keys.
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get { return false; }
		}

		/// <summary>
		/// Creates a new strongly typed array of <see cref="ContextualTabGroup"/>s whose length is equal to the collection's size
		/// </summary>
		/// <returns>Returns a new strongly typed array of <see cref="ContextualTabGroup"/>s</returns>
		protected override object[] CreateArray()
		{
			return new ContextualTabGroup[this.Count];
		}


		/// <summary>
		/// Return the collection's initial capacity.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

		/// <summary>
		/// Returns true if collection is read only
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Called from Dispose. This method will call the Dispose method on all elements contained in the collection and clear the collection.
		/// </summary>
		protected override void OnDispose()
		{
			this.DisposeCollectionItems();
			base.OnDispose();
		}

		/// <summary>
		/// Called after a property on a sub-object fires a PropChange event. This method will notify listeners that a property in the collection has changed.
		/// </summary>
		/// <param name="propChange">Provides information about the property change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.Source is ContextualTabGroup)
				this.NotifyPropChange(PropertyIds.ContextualTabGroup, propChange);
			else
				base.OnSubObjectPropChanged(propChange);
		}

		/// <summary>
		/// Returns true if the collection has no items and should not be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool PreventSerialization
		{
			get { return this.Count == 0; }
		}

		#endregion //Base class overrides

		#region Properties

		#region Ribbon

		/// <summary>
		/// Returns the <see cref="Ribbon"/> instance with which this collection is associated.
		/// </summary>
		public Ribbon Ribbon
		{
			get { return this.ribbon; }
		}
		#endregion //Ribbon

		#region this[int index]

		/// <summary>
		/// Indexer (VB: Default Property) that allows access to the collection contents by index.
		/// </summary>
		public ContextualTabGroup this[int index]
		{
			get
			{
				return this.GetItem(index) as ContextualTabGroup;
			}
		}
		#endregion // this[int index]

		#region this[string key]

		/// <summary>
		/// Indexer (VB: Default Property) that allows access to the collection contents by the key of the item.
		/// </summary>
		public ContextualTabGroup this[string key]
		{
			get
			{
				return this.GetItem(key) as ContextualTabGroup;
			}
		}
		#endregion // this[string key]

		#region IsInCollectionEditorChange
		internal bool IsInCollectionEditorChange
		{
			get { return this.isInCollectionEditorChange; }
			set { this.isInCollectionEditorChange = value; }
		}
		#endregion //IsInCollectionEditorChange

		#region VisibleTabGroupsCount

		internal int VisibleTabGroupsCount
		{
			get
			{
				if (this.visibleTabGroupsCount < 0)
					this.CalcVisibleTabGroupCount();

				return this.visibleTabGroupsCount;
			}
		}
		#endregion // VisibleTabGroupsCount

		#endregion //Properties

		#region Methods

		#region Public Methods

		#region Add

		/// <summary>
		/// Adds a new <see cref="ContextualTabGroup"/> to the collection.
		/// </summary>
		/// <param name="group">A <see cref="ContextualTabGroup" /> instance to add.</param>
		/// <returns>The index of the added <see cref="ContextualTabGroup"/></returns>			
		public int Add(ContextualTabGroup group)
		{
			// to enable the resevered key for the mditabs merged ctg, 
			// we need to have an internal add
			//
			return this.InternalAdd(group, false);
		}

		/// <summary>
		/// Adds a new <see cref="ContextualTabGroup"/> to the collection with the specified key.
		/// </summary>
		/// <param name="key">The tab group key.</param>
		/// <returns>The newly created <see cref="ContextualTabGroup"/> instance.</returns>
		public ContextualTabGroup Add(string key)
		{
			this.ValidateKey(key, null);
			ValidateKeyInternal(key);

			ContextualTabGroup ctg = new ContextualTabGroup(key);

			this.AddGroupHelper(ctg, this.Count, true, false);

			return ctg;
		}

		/// <summary>
		/// Adds an array of <see cref="ContextualTabGroup"/> instances.
		/// </summary>
		/// <param name="groups">The array of <see cref="ContextualTabGroup"/>s to be added to the collection.</param>
		public void AddRange(ContextualTabGroup[] groups)
		{
			if ( null == groups )
				throw new ArgumentNullException("groups");

			for (int i = 0; i < groups.Length; i++)
			{
				ContextualTabGroup tabGroup = groups[i];

				ValidateKeyInternal(tabGroup.Key);

				this.AddGroupHelper(tabGroup, this.Count, false, true);
			}

			this.NotifyPropChange(PropertyIds.ContextualTabGroup);
		}
		#endregion // Add

		#region AddGroupHelper

		/// <summary>
		/// Validates and adds a tab group to the collection.
		/// </summary>
		/// <param name="group"><see cref="ContextualTabGroup"/> to be added</param>
		/// <param name="index">The index where the item is to be added</param>
		/// <param name="notify">True if we need to notify property change after adding the group</param>
		/// <param name="validateKey">True if we need to validate the key</param>
		/// <returns></returns>
		internal int AddGroupHelper(ContextualTabGroup group, int index, bool notify, bool validateKey)
		{
			if ( null == group )
				throw new ArgumentNullException("group");

			if (validateKey)
				this.ValidateKey(group.Key, null);

			this.OnInserting(group);

			// Subscribe to property change for the tab
			group.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// add the group to the list
			this.List.Insert(index, group);

			((IKeyedSubObject)group).OnAddedToCollection(this);

			if (notify)
				this.NotifyPropChange(PropertyIds.ContextualTabGroup);

			return index;

		}
		#endregion //AddGroupHelper

		#region CalcVisibleTabGroupCount

		private void CalcVisibleTabGroupCount()
		{
			int i = 0;

			for (int j = 0, count = this.Count; j < count; j++)
			{
				// visibility also checks the visible tab count
				if (this[j].VisibleResolved)
					i++;
			}

			this.visibleTabGroupsCount = i;
		}
		#endregion // CalcVisibleTabGroupCount

		#region Clear

		/// <summary>
		/// Clears the collection.
		/// </summary>
		public void Clear()
		{
			if (this.Count > 0)
			{
				ContextualTabGroup[] tgs = this.All as ContextualTabGroup[];

				for (int i = 0; i < tgs.Length; i++)
				{
					tgs[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				}

				this.InternalClear();

				for (int i = 0; i < tgs.Length; i++)
				{
					this.OnRemoved(tgs[i]);
				}

				this.NotifyPropChange(PropertyIds.RibbonTab);
			}
		}
		#endregion // Clear

		#region DirtyVisibleTabGroups

		internal void DirtyVisibleTabGroups()
		{
			this.visibleTabGroupsCount = -1;

			this.ribbon.Metrics.Dirty(Ribbon.RibbonMetricsFlags.ContextualTabGroupVisibility);
		}
		#endregion // DirtyVisibleTabGroups

		#region GetObjectData

		/// <summary>
		/// Allows derived classes to serialize custom properties. You can override this method and call Utils.SetStreamingContextState
		/// to specify the appropriate serialization state for each non-standard serialization format support by the object.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The serialization context.</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}
		#endregion // GetObjectData

		#region Initialize

		internal void Initialize(Ribbon ribbon)
		{
			this.ribbon = ribbon;

			for (int i = 0; i < this.Count; i++)
				this[i].Initialize();

			this.DirtyVisibleTabGroups();
		}
		#endregion //Initialize

		#region InternalAdd

		internal int InternalAdd(ContextualTabGroup group, bool allowMdiTabReservedKeyName)
		{
			if (!allowMdiTabReservedKeyName)
				ValidateKeyInternal(group.Key);

			return this.AddGroupHelper(group, this.Count, true, true);
		}
		#endregion // InternalAdd

		#region OnDeserialization

		/// <summary>
		/// Called when binary or xml deserialization of the collection is complete.
		/// </summary>
		/// <param name="sender">The serialization instance.</param>
		protected virtual void OnDeserialization(object sender)
		{
		}
		#endregion //OnDeserialization

		#region OnInserting

		internal virtual void OnInserting(ContextualTabGroup group)
		{
			// The group's ToolbarsManager may be null so check for that first
			//
			if (null != group.ToolbarsManager &&
				group.ToolbarsManager != this.Ribbon.ToolbarsManager)
			{
				throw new ArgumentException(SR.GetString("ItemBelongsToDifferentToolbarsManager", "ContextualTabGroup"));
			}

			this.DirtyVisibleTabGroups();
		}
		#endregion // OnInserting

		#region OnRemoved

		internal virtual void  OnRemoved(ContextualTabGroup group)
		{
			this.visibleTabGroupsCount = -1;

			if (null != this.Ribbon)
			{
				this.DirtyVisibleTabGroups();

				if (this.isInCollectionEditorChange == false)
				{
					for (int i = group.Tabs.Count - 1; i >= 0; i--)
						Ribbon.RemoveTabFromContextualTabGroup(group.Tabs[i]);

					this.Ribbon.VerifySelectedTab();
				}
			}
		}
		#endregion //OnRemoved

		#region Remove

		/// <summary>
		/// Removes a <see cref="ContextualTabGroup" /> from the collection with the specified key.
		/// </summary>
		/// <param name="key">The item key</param>
		public void Remove (string key)
		{
			int index = IndexOf (key);
			RemoveAt (index);
		}


		/// <summary>
		/// Removes a <see cref="ContextualTabGroup" /> from the collection
		/// </summary>
		/// <param name="group">The <see cref="ContextualTabGroup" /> to be removed</param>
		public void Remove(ContextualTabGroup group)
		{
			int index = this.IndexOf(group);
			this.RemoveAt(index);
		}
	

		/// <summary>
		/// Removes a <see cref="ContextualTabGroup" /> through its index.
		/// </summary>
		/// <param name="index">Index of the the item in the collection.</param>
		public void RemoveAt(int index)
		{
			ContextualTabGroup group = this[index];

			group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.InternalRemoveAt(index);

			this.OnRemoved(group);

			this.NotifyPropChange(PropertyIds.ContextualTabGroup);
		}
		#endregion Remove

		#region Insert

		/// <summary>
		/// Inserts a <see cref="ContextualTabGroup"/> into the collection.
		/// </summary>
		/// <param name="index">The location in the collection where the item should be inserted</param>
		/// <param name="group">The <see cref="ContextualTabGroup"/> to insert in the collection.</param>
		public void Insert(int index, ContextualTabGroup group)
		{
			if ( null == group )
				throw new ArgumentNullException("group");

			ValidateKeyInternal(group.Key);

			this.AddGroupHelper(group, index, true, true);
		}

		/// <summary>
		/// Inserts a new <see cref="ContextualTabGroup"/> to the collection at the specified key.
		/// </summary>
		/// <param name="index">The location in the collection where the item should be inserted</param>
		/// <param name="key">The <see cref="ContextualTabGroup"/> key.</param>
		/// <returns>The newly created <see cref="ContextualTabGroup"/> instance.</returns>
		public ContextualTabGroup Insert(int index, string key)
		{
			this.ValidateKey(key, null);
			ValidateKeyInternal(key);

			ContextualTabGroup ctg = new ContextualTabGroup(key);

			this.AddGroupHelper(ctg, index, true, false);

			return ctg;
		}

		/// <summary>
		/// Inserts an array of <see cref="ContextualTabGroup"/> instances at the specified location in the collection.
		/// </summary>
		/// <param name="index">The location in the collection where the groups should be inserted.</param>
		/// <param name="groups">The array of <see cref="ContextualTabGroup"/>s to be inserted in the collection.</param>
		public void InsertRange(int index, ContextualTabGroup[] groups)
		{
			if ( null == groups )
				throw new ArgumentNullException("groups");

			for (int i = 0; i < groups.Length; i++)
			{
				ContextualTabGroup tabGroup = groups[i];

				ValidateKeyInternal(tabGroup.Key);

				this.AddGroupHelper(tabGroup, index + i, false, true);
			}

			this.NotifyPropChange(PropertyIds.ContextualTabGroup);
		}
		#endregion // Insert

		#region ValidateKeyInternal

		private static void ValidateKeyInternal(string key)
		{
			// no one should be able to add contextual tab groups with this key directly
			//
			if (null != key && key.StartsWith("_mdichild.merge.contextualtabgroup.key_"))
				throw new ArgumentException(SR.GetString("ContextualTabGroupKeyReserved"));
		}
		#endregion // ValidateKeyInternal

		#endregion //Public Methods

		#endregion //Methods

		#region ILIST Interface

		int IList.Add(object value)
		{
			int index = this.Count;
			((IList)this).Insert(index, value);
			return index;
		}

		void IList.Insert(int index, object value)
		{
			if (value == null) 
				throw new ArgumentNullException(nameof(value));

			ContextualTabGroup group = value as ContextualTabGroup;
			if (group == null ) 
				throw new ArgumentException(SR.GetString("InvalidArgumentType", "value", "ContextualTabGroup"));

			this.Insert(index, group);
		}

		bool IList.IsFixedSize { get { return false; } }

		void IList.Remove(object value)
		{
			if (value == null) 
				throw new ArgumentNullException(nameof(value));

			ContextualTabGroup group = value as ContextualTabGroup;
			if (group == null ) 
				throw new ArgumentException(SR.GetString("InvalidArgumentType", "value", "ContextualTabGroup"));

			this.Remove(group);
		}

		object IList.this[ int index ] 
		{ 
			get 
			{
				return this.GetItem(index);
			} 

			set 
			{
				throw new NotSupportedException();
			}
		}


		/// <summary>
		/// Returns true if the list contains the specified item.
		/// </summary>
		/// <param name="value">Value to check for</param>
		/// <returns>Returns true if the list contains the specific value.</returns>
		bool IList.Contains(object value)
		{
			return base.Contains(value);
		}

		#endregion // ILIST Interface	
    
		#region ISerializable methods

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Utils.SerializeProperty(info, "Count", this.Count);

			for (int i = 0; i < this.Count; i++)
				Utils.SerializeProperty(info, i.ToString(), this[i]);

			if (base.ShouldSerializeTag())
				this.SerializeTag(info);

			GetObjectData(info, context);
		}

		#endregion // ISerializable methods

		#region IDeserializationCallback methods

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			foreach (ContextualTabGroup group in this)
			{
				group.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				((IKeyedSubObject)group).OnAddedToCollection(this);
			}

			this.OnDeserialization(sender);
		}

		#endregion //IDeserializationCallback methods
	}
        
	#endregion // ContextualTabGroupCollection class

	#region NonInheritedContextualTabGroups class

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class NonInheritedContextualTabGroups : System.Collections.ICollection
	{
		ContextualTabGroupCollection contextualTabGroups;

		public NonInheritedContextualTabGroups(ContextualTabGroupCollection contextualTabGroups)
		{
			this.contextualTabGroups = contextualTabGroups;
		}

		#region ICollection Members

		public void CopyTo(Array array, int index)
		{
			for (int i = 0, count = this.contextualTabGroups.Count; i < count; i++)
			{
				ContextualTabGroup g = this.contextualTabGroups[i];

				if (!g.Inherited)
					array.SetValue(g, index++);
			}
		}

		public int Count
		{
			get 
			{ 
				int count = 0;

				for (int i = 0, countTabGroups = this.contextualTabGroups.Count; i < countTabGroups; i++)
				{
					if (!this.contextualTabGroups[i].Inherited)
						count++;
				}

				return count;
			}
		}

		public bool IsSynchronized
		{
			get { return this.contextualTabGroups.IsSynchronized; }
		}

		public object SyncRoot
		{
			get { return this.contextualTabGroups.SyncRoot; }
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return new NonInheritedContextualTabGroupEnumerator(this);
		}

		#endregion

		class NonInheritedContextualTabGroupEnumerator : IEnumerator
		{
			NonInheritedContextualTabGroups collection;
			int currentIndex = -1;

			public NonInheritedContextualTabGroupEnumerator(NonInheritedContextualTabGroups collection)
			{
				this.collection = collection;
			}

			#region IEnumerator Members

			public object Current
			{
				get 
				{  
					if (this.currentIndex == -1)
						return null;

					return this.collection[this.currentIndex]; 
				}
			}

			public bool MoveNext()
			{
				// move the current element to the next valid item (which is
				// one that isn't inherited) if there is one
				//
				if (this.currentIndex < this.collection.Count - 1)
				{
					this.currentIndex++;
					return true;
				}

				return false;
			}

			public void Reset()
			{
				this.currentIndex = -1;
			}

			#endregion
		}

		public void AddRange(ContextualTabGroup[] contextualTabGroups)
		{
			this.contextualTabGroups.AddRange(contextualTabGroups);
		}

		public void Clear()
		{
			for (int i = this.contextualTabGroups.Count - 1; i >= 0; i--)
			{
				if (!this.contextualTabGroups[i].Inherited)
					this.contextualTabGroups.RemoveAt(i);
			}
		}

		public ContextualTabGroup this[int index]
		{
			get
			{
				for (int i = 0, countTabGroups = this.contextualTabGroups.Count; i < countTabGroups; i++)
				{
					ContextualTabGroup tot = this.contextualTabGroups[i];

					if (!tot.Inherited)
					{
						if (index == 0)
							return tot;

						index--;
					}
				}

				return null;
			}
		}
	}
	#endregion // NonInheritedContextualTabGroups class
}
