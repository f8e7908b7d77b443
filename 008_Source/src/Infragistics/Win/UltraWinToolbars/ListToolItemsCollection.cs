using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms.Design;
using Infragistics.Shared;
using Infragistics.Win;




using Infragistics.Shared.Serialization;
namespace Infragistics.Win.UltraWinToolbars
{
	#region ListToolItemsCollection
	/// <summary>
	/// Collection of <see cref="ListToolItem"/> objects.
	/// </summary>
	[Editor("Infragistics.Win.UltraWinToolbars.ListToolItemsCollectionUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	[ListBindable(false)]
	[Serializable()]
	public class ListToolItemsCollection : KeyedSubObjectsCollectionBase, ISerializable, IList, ICollection, IEnumerable
	{
		private ListTool listTool = null;
		private List<ListToolItem> deserializedTools;
		private int initialCapacity = 5;

		#region Constructor
		internal ListToolItemsCollection( ListTool listTool )
		{
			this.listTool = listTool;
		}

		#endregion Constructor

		#region Derserialization Constructor

		/// <summary>
		/// Creates an instance of a <see cref="ListToolItemsCollection"/> object based on serialized data.
		/// </summary>
		protected ListToolItemsCollection( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				if ( entry.Value is ListToolItem )
				{
					ListToolItem item = (ListToolItem)Utils.DeserializeProperty( entry, typeof( ListToolItem ), null );

					if ( null != item )
						this.DeserializedTools.Add( item );
					
					continue;
				}
				
				switch (entry.Name)
				{
					case "Count":
					{
						int count = (int)Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity);
						this.initialCapacity = Math.Max(this.initialCapacity, count);
						if (count > 0)
							this.deserializedTools = new List<ListToolItem>(count);
						break;
					}
					case "Tag":
						this.DeserializeTag(entry);
						break;
				}
					
			}
		}
		#endregion	// Derserialization Constructor

		#region GetObjectData
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Utils.SerializeProperty(info, "Count", this.Count);
			for (int i=0; i < this.Count; i++)
			{
				Utils.SerializeProperty(info, i.ToString(), this[i]);
			}

			this.SerializeTag(info);
		}
		#endregion	//GetObjectData

		#region Overrides

		#region All

		/// <summary>
		/// All object in the collection.
		/// </summary>
		override public object[] All
		{
			set { throw new NotSupportedException(); }
		}

		#endregion	//All

		#region AllowDuplicateKeys

		/// <summary>
		/// Determines whether duplicate keys are allowed
		/// </summary>
		override public bool AllowDuplicateKeys { get { return false; } }

		#endregion //AllowDuplicateKeys

		#region AllowEmptyKeys

		/// <summary>
		/// Determines whether empty keys are allowed
		/// </summary>
		override public bool AllowEmptyKeys
		{
			get
			{
				return true;
			}
		}
		#endregion //AllowEmptyKeys

		#region Indexer [ int ]

		/// <summary>
		/// Indexed to set or get a specific <see cref="ListToolItem"/> object.
		/// </summary>
		/// <param name="index">The index.</param>
		public ListToolItem this[int index] { get { return (ListToolItem)this.GetItem(index); } }

		#endregion	//Indexer [ int ]

		#region Indexer [ string ]

		/// <summary>
		/// Indexed to retrieve a specific <see cref="ListToolItem"/> object by its key.
		/// </summary>
		/// <param name="key">The key to the item to be retrieved.</param>
		public ListToolItem this[string key] { get { return (ListToolItem)this.GetItem(key); } }

		#endregion	//Indexer [ string ]

		#region InitialCapacity

		/// <summary>
		/// Returns the initial capacity for the internal dictionary/array list.
		/// </summary>
		protected override int InitialCapacity{ get { return this.initialCapacity; } }

		#endregion InitialCapacity

		#region IsReadOnly

		/// <summary>
		/// Determines whether the collection is readonly.
		/// </summary>
		public override bool IsReadOnly { get { return this.ListTool.IsListItemsCollectionReadOnly; } }

		#endregion	//IsReadOnly

		#region ListTool
		/// <summary>
		/// Returns the item owner.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ListTool ListTool { get { return this.listTool; } }
		#endregion //ListTool




		#region ToolbarsManager

		/// <summary>
		/// Returns the nearest <see cref="UltraToolbarsManager"/> in the owner hierarchy...
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.listTool != null ? this.listTool.ToolbarsManager : null;
			}	
		}

		#endregion //ToolbarsManager

		#endregion	//Overrides

		#region Properties

		#region Private

		#region DeserializedTools
		private List<ListToolItem> DeserializedTools
		{
			get
			{
				if (this.deserializedTools == null)
					this.deserializedTools = new List<ListToolItem>(this.InitialCapacity);

				return this.deserializedTools;
			}
		}
		#endregion //DeserializedTools

		#endregion	//Private

		#endregion	//Properties

		#region Methods

		#region Public

		#region Add CAS Function
		/// <summary>
		/// Adds a new object to the collection.
		/// </summary>
		/// <param name="obj">An object</param>
		/// <returns>Index of the object if it has been added to the collection or -1 if it was rejected</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public int Add( object obj )
		{
			if ( null == obj )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_12" ) );

			
			ListToolItem item = obj as ListToolItem;
	
			if ( null == item )
				throw new ArgumentException( SR.GetString("LER_Exception_4", obj.GetType().Name ) );

			return this.InternalAdd(item);
		}
		#endregion // AddCAS

		#region Add(key)
		/// <summary>
		/// Adds a <see cref="ListToolItem"/> to the collection.
		/// </summary>
		/// <param name="key">The key of the new item.</param>
		/// <returns>The <see cref="ListToolItem"/> object that has been added or null if the object has been rejected.</returns>
		/// <remarks>
		/// <para class="body">For additional information about the reason why object may not be added, please see <see cref="KeyedSubObjectsCollectionBase.InternalInsert"/> method.</para>
		/// </remarks>
		public ListToolItem Add( string key )
		{
			ListToolItem item = new ListToolItem( key );

			try
			{
				this.InternalAdd(item);
			}
			catch
			{
				return null;
			}

			return item;
		}
		#endregion	//Add(key)

		#region Add(key, text)
		/// <summary>
		/// Adds a <see cref="ListToolItem"/> to the collection.
		/// </summary>
		/// <param name="key">The key of the new item.</param>
		/// <param name="text">The text of the new item.</param>
		/// <returns>The <see cref="ListToolItem"/> object that has been added or null if the object has been rejected.</returns>
		/// <remarks>
		/// <para class="body">For additional information about the reason why object may not be added, please see <see cref="KeyedSubObjectsCollectionBase.InternalInsert"/> method.</para>
		/// </remarks>
		public ListToolItem Add( string key, string text )
		{
			ListToolItem item = new ListToolItem( key, text, false );

			try
			{
				this.InternalAdd(item);
			}
			catch
			{
				return null;
			}

			return item;
		}
		#endregion	//Add(key, text)

		#region Add(key, text, isChecked)
		/// <summary>
		/// Adds a <see cref="ListToolItem"/> to the collection.
		/// </summary>
		/// <param name="key">The key of the new item.</param>
		/// <param name="text">The text of the new item.</param>
		/// <param name="isChecked">Specifies whether this item should be checked.</param>
		/// <returns>The <see cref="ListToolItem"/> object that has been added or null if the object has been rejected.</returns>
		/// <remarks>
		/// <para class="body">For additional information about the reason why object may not be added, please see <see cref="KeyedSubObjectsCollectionBase.InternalInsert"/> method.</para>
		/// </remarks>
		public ListToolItem Add( string key, string text, bool isChecked ) 
		{
			ListToolItem item = new ListToolItem( key, text, isChecked );
			int addedIndex = -1;

			try
			{				
				addedIndex = this.InternalAdd(item); 
			}
			catch
			{
				return null;
			}

			if ( isChecked && addedIndex > -1 )
				this.ListTool.SelectedItemIndex = addedIndex;
			
			return item;
		}
		#endregion	//Add(key, text, isChecked)

		#region Clear
		/// <summary>
		/// Removes all objects from the collection.
		/// </summary>
		public void Clear()
		{
			this.ClearHelper( true );
		}
		#endregion	//Clear

		#region GetEnumerator
		/// <summary>
		/// Returns an <see cref="ListToolItemsCollection.ListToolItemEnumerator"/> object that can
		/// be used to iterate through the members of the collection.
		/// </summary>
		/// <returns>An ListToolItemEnumerator instance</returns>
		/// <seealso cref="ListToolItemsCollection.ListToolItemEnumerator"/>
		public ListToolItemEnumerator GetEnumerator()
		{
			return new ListToolItemEnumerator( this );
		}
		#endregion	//GetEnumerator

		#region Insert(index, key)
		/// <summary>
		/// Inserts an object into the collection.
		/// </summary>
		/// <param name="index">Index where to insert the item</param>
		/// <param name="key">The key of the new item.</param>
		/// <returns>The object that has been inserted into the collection or null if the object has been rejected.</returns>
		/// <remarks>
		/// <para class="body">For additional information about the reason why object may not be added, please see <see cref="KeyedSubObjectsCollectionBase.InternalInsert"/> method.</para>
		/// </remarks>
		public ListToolItem Insert( int index, string key )
		{
			if ( index < 0 || index > this.Count )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_121") );


			ListToolItem item = new ListToolItem( key );

			try
			{ 
				this.InternalInsert( index, item );
			}
			catch
			{
				return null;
			}
			
			return item;
		}
		#endregion	//Insert(index, key)

		#region Insert(index, key, text)
		/// <summary>
		/// Inserts an object into the collection.
		/// </summary>
		/// <param name="index">Index where to insert the item</param>
		/// <param name="key">The key of the new item.</param>
		/// <param name="text">The text of the new item.</param>
		/// <returns>The object that has been inserted into the collection or null if the object has been rejected.</returns>
		/// <remarks>
		/// <para class="body">For additional information about the reason why object may not be added, please see <see cref="KeyedSubObjectsCollectionBase.InternalInsert"/> method.</para>
		/// </remarks>
		public ListToolItem Insert( int index, string key, string text )
		{
			if ( index < 0 || index > this.Count )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_121") );

			ListToolItem item = new ListToolItem( key, text, false );

			try
			{ 
				this.InternalInsert( index, item );
			}
			catch
			{
				return null;
			}
			
			return item;
		}
		#endregion	//Insert(key, text)

		#region Insert(index, key, text, isChecked)
		/// <summary>
		/// Inserts an object into the collection.
		/// </summary>
		/// <param name="index">Index where to insert the item</param>
		/// <param name="key">The key of the new item.</param>
		/// <param name="text">The text of the new item.</param>
		/// <param name="isChecked">Specifies whether this item should be checked.</param>
		/// <returns>The object that has been inserted into the collection or null if the object has been rejected.</returns>
		/// <remarks>
		/// <para class="body">For additional information about the reason why object may not be added, please see <see cref="KeyedSubObjectsCollectionBase.InternalInsert"/> method.</para>
		/// </remarks>
		public ListToolItem Insert( int index, string key, string text, bool isChecked ) 
		{ 
			if ( index < 0 || index > this.Count )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_121") );

			ListToolItem item = new ListToolItem( key, text, isChecked );

			try
			{
				this.InternalInsert( index, item );
			}
			catch
			{
				return null;
			}

			if ( isChecked && index > -1 )
				this.ListTool.SelectedItemIndex = index;
			
			return item;
		}
		#endregion	//Insert(index, key, text, isChecked)

		#region Remove
		/// <summary>
		/// Removes a specific element from the collection.
		/// </summary>
		/// <param name="listToolItem">Element to be removed from the collection</param>
		public void Remove( ListToolItem listToolItem ) 
		{
			if ( null == listToolItem )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_13" ) );

			this.InternalRemove(listToolItem);
		}
		#endregion	//Remove

		#region RemoveAt
		/// <summary>
		/// Removes an element from the collection at specific position.
		/// </summary>
		/// <param name="index">Position of the element to be removed from the collection.</param>
		public void RemoveAt( int index ) 
		{
			if ( index >= this.Count || index < 0 )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_8"));
			
			ListToolItem toRemove = this[index];

			if (toRemove!=null)
					this.InternalRemove(toRemove);
		}
		#endregion	//RemoveAt

		#endregion	//Public

		#region Internal

        #region ClearHelper
        internal void ClearHelper(bool notifyListeners)
		{
			foreach (ListToolItem item in this)
				item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            this.InternalClear();
			
			if (notifyListeners)
				this.NotifyPropChange( PropertyIds.ListToolItems );
		}
		#endregion	//ClearHelper

		#region Initialize
		internal void Initialize(ListTool listTool)
		{
			this.listTool = listTool;
			foreach (ListToolItem toAdd in this.DeserializedTools)
			{
				this.InternalAdd(toAdd);
				toAdd.Initialize(this);
			}
		}
		#endregion Intialize

		#region InternalAdd
		internal int InternalAdd( ListToolItem listToolItem )
		{
			if( null == listToolItem )
				throw new ArgumentNullException( "listToolItem" );

			listToolItem.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			int addedIndex = base.InternalAdd( listToolItem );

			this.NotifyPropChange( PropertyIds.ListToolItems );
			return addedIndex;
		}
		#endregion	//InternalAdd

		#region InternalInsert
		internal void InternalInsert( int index, ListToolItem listToolItem )
		{
			if( null == listToolItem )
				throw new ArgumentNullException( "listToolItem" );

			listToolItem.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			base.InternalInsert( index, listToolItem );

			this.NotifyPropChange( PropertyIds.ListToolItems );
		}
		#endregion	//InternalInsert

		#region InternalRemove
		internal void InternalRemove( ListToolItem listToolItem )
		{
			if( null == listToolItem )
				return;

			base.InternalRemove( listToolItem );
			listToolItem.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.NotifyPropChange( PropertyIds.ListToolItems );
		}
		#endregion	//InternalRemove

		#endregion //Internal

		#region Protected


		/// <summary>
		/// Called when collection is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			foreach ( ListToolItem item in this)
			{
				item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				item.Dispose( );
			}

			this.InternalClear();
		}

		/// <summary>
		/// Called when sub-object has changed.
		/// </summary>
		/// <param name="propChange">The change that occured and must be passed to toolbars manager.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.ListToolItem, propChange );
		}

		#endregion	//Protected

		#endregion	//Methods

		#region IList Interface

		#region IList.Add

		int System.Collections.IList.Add(object value)
		{
			if (value == null)
				throw new ArgumentException( SR.GetString("LE_V2_Exception_14") );

			ListToolItem item = value as ListToolItem;

			if ( null == item )
				throw new ArgumentException( SR.GetString("LER_Exception_4", value.GetType().Name ) );

			return this.Add(item);
		}

		#endregion //IList.Add

		#region IList.Insert

		void System.Collections.IList.Insert(int index, object value)
		{
			if ( null == value )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_16"));

			ListToolItem item = value as ListToolItem;
			if( null == item )
				throw new ArgumentException( SR.GetString("LER_Exception_4", value.GetType().Name ) );

			this.InternalInsert( index, item );
		}

		bool System.Collections.IList.IsFixedSize
		{ get { return false; } }

		#endregion //IList.Insert

		#region IList.Remove

		void System.Collections.IList.Remove(object value)
		{
			if ( null == value )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_18") );

			ListToolItem item = value as ListToolItem;

			if ( null == item )
				throw new ArgumentException( SR.GetString("LER_Exception_5", value.GetType().Name ) );

			this.Remove(item);
		}

		#endregion //IList.Remove

		#region IList.this[int]

		object System.Collections.IList.this[int index]
		{
			get { return this.GetItem( index ); }
			set { throw new NotSupportedException(SR.GetString("LE_V2_Exception_20")); }
		}

		#endregion //IList.this[int]

		#region IList.Contains

		bool System.Collections.IList.Contains(object value)
		{
			return base.Contains(value);
		}

		#endregion //IList.Contains

		#endregion //IList Interface

		#region ListToolItemEnumerator

		/// <summary>
		/// Enumerator for the <see cref="ListToolItemsCollection"></see> collection.
		/// </summary>
		/// <seealso cref="ListToolItemsCollection"/>
		public class ListToolItemEnumerator : DisposableObjectEnumeratorBase
		{

			/// <summary>
			/// Initializes a new instance of the <see cref="ListToolItemEnumerator"/> class.
			/// </summary>
			/// <param name="listToolItems">The <see cref="ListToolItemsCollection"/> to enumerate.</param>
			public ListToolItemEnumerator(ListToolItemsCollection listToolItems) : base( listToolItems )
			{
			}

			/// <summary>
			/// Gets the current element in the collection.
			/// </summary>
			public ListToolItem Current { get { return (ListToolItem)((IEnumerator)this).Current; } }
		}
		#endregion	//ListToolItemEnumerator
	}
	#endregion //ListToolItemsCollection
}
