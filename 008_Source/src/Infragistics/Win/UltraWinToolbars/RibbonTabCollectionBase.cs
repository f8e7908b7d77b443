using System;
using System.Collections;
using System.Text;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Security.Permissions;


namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Abstract collection class for a collection fo <see cref="Infragistics.Win.UltraWinToolbars.RibbonTab"/> instances.
	/// </summary>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.RibbonTab"/>
	/// <seealso cref="Infragistics.Win.UltraWinToolbars.RibbonTabsCollection"/>
	[Serializable()]
	public abstract class RibbonTabCollectionBase : Shared.KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback
	{
		#region Member Vars

		private object owner;

		private int initialCapacity = 3;

		#endregion // Member Vars

		#region Constructors

		internal RibbonTabCollectionBase( object owner )
		{
			this.Initialize( owner );
		}

		#endregion // Constructors

		#region Constructor used for deserialization

		/// <summary>
		/// Serialization constructor.
		/// </summary>
		/// <param name="info">The SerializationInfo object.</param>
		/// <param name="context">The StreamingContext object.</param>
		protected RibbonTabCollectionBase( System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context )
		{
			SerializationInfoEnumerator serInfoEnumerator = info.GetEnumerator();

			// Get the number of items to deserialize.
			while ( serInfoEnumerator.MoveNext( ) )
			{
				SerializationEntry entry = serInfoEnumerator.Current;

				if ( entry.Value is RibbonTab )
				{
					RibbonTab tab = (RibbonTab)Utils.DeserializeProperty( entry, typeof( RibbonTab ), null );
					if ( null != tab )
						this.List.Add( tab );
				}
				else
				{
					switch ( entry.Name )
					{
						case "Count":
							this.initialCapacity = Math.Max( this.initialCapacity, (int)Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
							break;

						case "Tag":
							this.DeserializeTag( entry );
							break;
					}
				}
			}
		}

		#endregion // Constructor used for deserialization

		#region InitialCapacity

		/// <summary>
		/// Returns the intial capacity of the list
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		#endregion // InitialCapacity

		#region IsReadOnly

		/// <summary>
		/// Implementation of IsReadOnly interface method required by <see cref="System.Collections.IList"/>
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		#endregion // IsReadOnly

		#region AllowEmptyKeys

		/// <summary>
		/// Returns true if empty string or null string keys are allowed. In case sensitive collection empty string is different from null string key.
		/// </summary>
		public override bool AllowEmptyKeys
		{ 
			get
			{
				return false;
			}
		}

		#endregion // AllowEmptyKeys

		#region CreateArray

		/// <summary>
		/// Called when trying to get a collection of all the keyed sub objects in the collection.
		/// Returns an array that can be populated with the keyed sub objects that belong in this collection.
		/// </summary>
		/// <returns>Array of IKeyedSubObject objects that belong in this collection.</returns>
		protected override object[] CreateArray( )
		{
			return new RibbonTab[this.Count];
		}

		#endregion // CreateArray

		#region OnSubObjectPropChanged

		/// <summary>
		/// Propagates sub object property changed notification to the listeners of this collection class.
		/// </summary>
		/// <param name="propChange">Contains info about property that has changed, reference to the object
		/// that has changed, and the reason for the change.</param>
		/// <remarks>
		/// <para class="body">Derived classes should implement this method to notify their owners of the
		/// property changes of this collection. NotifyPropChange method should be called to initiate the
		/// property changed notification chain which would result in calling the owner's
		/// ListChanged or SubObjectPropChanged method to dispatch the notification to the owner of the collection
		/// such as UltraWinGrid, Combo, DropDown, UltraTabControl, UltraToolbarsManager, etc... 
		/// Derived classes should implement OnListChanged method to be infromed about the changes that
		/// are being applied to the collection.
		/// </para>
		/// </remarks>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( propChange.Source is RibbonTab )
				this.NotifyPropChange( PropertyIds.RibbonTab, propChange );
			else
				base.OnSubObjectPropChanged( propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region PreventSerialization

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected override bool PreventSerialization
		{
			get
			{
				return 0 == this.Count;
			}
		}

		#endregion // PreventSerialization

		#region Public Methods

		#region this[int]

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UltraWinToolbars.RibbonTab"/> instance at the specified index.
		/// </summary>
		public RibbonTab this[int index]
		{
			get
			{
				return this.GetItem( index ) as RibbonTab;
			}
		}

		#endregion // this[int]

		#region this[string]

		/// <summary>
		/// Returns the tab with the specified key or null if the key is not found in the collection.
		/// </summary>
		public RibbonTab this[string key]
		{
			get
			{
				return this.GetItem( key ) as RibbonTab;
			}
		}

		#endregion // this[string]

		#region Add

		/// <summary>
		/// Adds the specified tab to the collection.
		/// </summary>
		/// <param name="tab">The tab instance to be added to the ribbon.</param>
		/// <returns>The index in the collection of the newly added item.</returns>
		/// <exception cref="System.ArgumentNullException">if tab is null.</exception>
		/// <exception cref="System.NotSupportedException">If collection is readonly.</exception>
		/// <exception cref="System.ArgumentException">If the collection already contains key of tab.</exception>
		public int Add( RibbonTab tab )
		{
			return this.InternalAdd( tab, tab.IsMdiMergeTab );
		}

		#endregion // Add

		#region AddRange

		/// <summary>
		/// Adds a range of tabs to the collection.
		/// </summary>
		/// <param name="tabs">An array of zero or more tabs to be added to the collection.</param>
		/// <exception cref="ArgumentNullException">If tabs parameter is null.</exception>
		/// <exception cref="NotSupportedException">If collection is readonly.</exception>
		/// <exception cref="ArgumentException">If collection already contains key of a tab to be added.</exception>
		public void AddRange( RibbonTab[] tabs )
		{
			if ( tabs == null )
				throw new ArgumentNullException( "tabs" );

			for ( int i = 0; i < tabs.Length; i++ )
			{
				RibbonTab tab = tabs[i];

				ValidateKeyInternal( tab.Key );
				this.AddTabHelper( tab, this.Count, false, true );
			}

			this.NotifyPropChange( PropertyIds.RibbonTab );
		}

		#endregion // AddRange

		#region Clear

		/// <summary>
		/// Clears the collection.
		/// </summary>
		public new void Clear( )
		{
			this.ClearHelper( true );
		}

		#endregion // Clear

		#region Clear (internal)

		internal void ClearHelper( bool notify )
		{
			if ( this.Count > 0 )
			{
				this.VerifyNotReadOnly( );

				RibbonTab[] all = this.All as RibbonTab[];

				for ( int i = 0; i < all.Length; i++ )
					all[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.InternalClear( );

				for ( int i = 0; i < all.Length; i++ )
					this.OnRemoved( all[i] );

				if ( notify )
					this.NotifyPropChange( PropertyIds.RibbonTab );
			}
		}

		#endregion // Clear (internal)

		#region OnRemoved

		internal virtual void OnRemoved( RibbonTab tab )
		{
		}

		#endregion // OnRemoved

		#region Remove

		/// <summary>
		/// Removes the tab with the specified key from the collection.
		/// </summary>
		/// <param name="key">The key of the tab to remove</param>
		/// <exception cref="NotSupportedException">If the collection is read only.</exception>
		public void Remove( string key )
		{
			int index = this.IndexOf( key );
			this.RemoveAt( index );
		}

		/// <summary>
		/// Removes the specified tab from the collection.
		/// </summary>
		/// <param name="tab"></param>
		/// <exception cref="NotSupportedException">If the collection is read only.</exception>
		public void Remove( RibbonTab tab )
		{
			int index = this.IndexOf( tab );
			this.RemoveAt( index );
		}

		#endregion // Remove

		#region RemoveAt

		/// <summary>
		/// Removes the tab at the specified index.
		/// </summary>
		/// <param name="index"></param>
		/// <exception cref="NotSupportedException">If the collection is read only.</exception>
		public void RemoveAt( int index )
		{
			this.VerifyNotReadOnly( );

			RibbonTab item = this[index];

			item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.InternalRemoveAt( index );

			this.OnRemoved( item );

			this.NotifyPropChange( PropertyIds.RibbonTab );
		}

		#endregion // RemoveAt 

		#endregion // Public Methods

		#region Private/Internal Methods

		#region AddTabHelper

		internal int AddTabHelper( RibbonTab tab, int index, bool notify, bool validateKey )
		{
			this.VerifyNotReadOnly();
			if ( tab == null )
				throw new ArgumentNullException("tab");
			// Only validate keys if it's a normal insert operation and not deseriazation or
			// when adding all the items in this collection.
			//
			if ( validateKey )
				this.ValidateKey( tab.Key, null );
			
			OnInserting(tab);
			
			tab.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			
			this.List.Insert(index, tab);
			
			OnInserted(tab);

			if (notify)
				this.NotifyPropChange( PropertyIds.RibbonTab );

			return index;
		}

		#endregion // AddTabHelper

		#region Initialize

		internal virtual void Initialize( object owner )
		{
			this.owner = owner;
		}

		#endregion // Initialize

		#region InternalAdd

		internal int InternalAdd( RibbonTab tab, bool allowMdiTabReservedKeyName )
		{
			if ( !allowMdiTabReservedKeyName )
				ValidateKeyInternal( tab.Key );
			
			return this.AddTabHelper( tab, this.Count, true, true );
		}

		#endregion // InternalAdd

		#region OnInserting/OnInserted

		internal virtual void OnInserting( RibbonTab tab )
		{
		}

		internal virtual void OnInserted( RibbonTab tab )
		{
		}

		#endregion // OnInserting/OnInserted

		#region VerifyNotReadOnly

		internal void VerifyNotReadOnly( )
		{
			if ( this.IsReadOnly )
				throw new NotSupportedException( );
		}

		#endregion // VerifyNotReadOnly

		#endregion // Private/Internal Methods

		#region ISerializable Members

		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		protected virtual void GetObjectData( System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context )
		{
		}

		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		void ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info, StreamingContext context )
		{
			Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0 ; i < this.Count; i++ )
				Utils.SerializeProperty( info, i.ToString(), this[i] );

			if ( this.ShouldSerializeTag() )
				this.SerializeTag( info );

			this.GetObjectData( info, context );
		}

		#endregion // ISerializable Members

		#region OnDeserialization

		/// <summary>
		/// Called when the entire object graph has been deserialized.
		/// </summary>
		/// <param name="sender">The object that the callback is associated with. The deserialization runtime will initialize that callback for each instance of a serializable type.</param>
		/// <remarks>
		/// <p class="body">The sender parameter represents the object associated with the callback. Often, an IDeserializationCallback callback will need to register event handlers with deserialized objects. However, if the objects are deserialized out of sequence by the runtime deserializer, callbacks that attempt to register event handlers may find that the object on which they are trying to register, although already deserialized, has not yet received its OnDeserialization callback. To avoid this problem, IDeserializationCallback callbacks should register event handlers only on the sender object.</p>
		/// </remarks>
		protected virtual void OnDeserialization( object sender )
		{
		}

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			foreach ( RibbonTab item in this )
				item.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.OnDeserialization( sender );
		}

		#endregion // OnDeserialization

		#region Helper Methods

		#region ValidateKeyInternal

		private static void ValidateKeyInternal( string key )
		{
			if ( null != key &&
				key.StartsWith( "_mdichild.merge.ribbontab.key_" ) )
				throw new ArgumentException( Shared.SR.GetString( "RibbonTabKeyReserved" ) );
		}

		#endregion // ValidateKeyInternal

		#endregion //Helper Methods

		#region Properties

		#region Owner

		internal object Owner
		{
			get
			{
				return this.owner;
			}
		}

		#endregion // Owner
	
		#endregion // Properties
	}
}
