using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
	using Infragistics.Shared;

	/// <summary>
	/// Collection of the most recently used font names of a <see cref="FontListTool"/>.
	/// </summary>
	[Serializable]
	public class FontListMruItemsCollection : SubObjectsCollectionBase, ISerializable
	{
		#region Private Members

		private FontListTool	fontListTool;
		private int				initialCapacity = 5;

		#endregion //Private Members

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="fontListTool">The font list tool that owns the collection</param>
		public FontListMruItemsCollection( FontListTool fontListTool )
		{
			this.fontListTool = fontListTool;
		}

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Streaming context</param>
		protected FontListMruItemsCollection( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				if ( entry.Value is FontListMruItem )
				{
					FontListMruItem item = (FontListMruItem)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( FontListMruItem ), null );

					if ( null != item )
						this.InternalAdd( item );
				}
				else
				{
					switch ( entry.Name )
					{
						case "Count":
							this.initialCapacity = Math.Max( this.initialCapacity, (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
							break;

						case "Tag":
							this.DeserializeTag( entry );
							break;

						default:
							if ( entry.Value is string )
								this.InternalAdd( new FontListMruItem( (string)entry.Value ) );
							break;
					}
				}
			}
		}

		#endregion //Constructors

		#region ISerializable Members

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0; i < this.Count; i++ )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, i.ToString(), this[i] );

			this.SerializeTag( info );
		}

		#endregion //ISerializable Members

		#region Properties

		/// <summary>
		/// Gets or sets all the items of the collection.
		/// </summary>
		public override object[] All
		{
			get
			{
				object[] items = this.CreateArray();

				for ( int i = 0; i < this.Count; i++ )
					items[i] = this[i];

				return items;
			}
			set
			{
				this.Clear();

				if ( null != value && value.Length > 0 )
					this.AddRange( value );
			}
		}

		/// <summary>
		/// Returns the font name at the specified index.
		/// </summary>
		public string this[int index]
		{
			get { return this.GetItem( index ).ToString(); }
		}

		/// <summary>
		/// Returns the initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

		/// <summary>
		/// Returns false since the collection can be modified.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Returns the font list tool that owns the collection.
		/// </summary>
		public FontListTool FontListTool
		{
			get { return this.fontListTool; }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Adds an item to the collection.
		/// </summary>
		/// <param name="obj">The item to add</param>
		/// <returns>The index of the added item</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public int Add( object obj )
		{
			if ( null == obj )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_6" ) );

			FontListMruItem item = obj as FontListMruItem;

			if ( null == item )
				throw new ArgumentException( SR.GetString( "LER_Exception_3", new object[] { obj.GetType().Name } ) );

			return this.InternalAdd( item );
		}

		/// <summary>
		/// Adds a font name to the collection.
		/// </summary>
		/// <param name="fontListMruItem">The font name to add</param>
		/// <returns>The index of the added item</returns>
		public int Add( string fontListMruItem )
		{
			if ( null == fontListMruItem )
				throw new ArgumentNullException( SR.GetString( "LE_V2_Exception_17" ) );

			FontListMruItem item = new FontListMruItem( fontListMruItem );

			return this.InternalAdd( item );
		}

		/// <summary>
		/// Adds a collection of font names to the collection.
		/// </summary>
		/// <param name="c">The font names to add</param>
		public void AddRange( ICollection c )
		{
			if ( null == c )
				throw new ArgumentNullException( SR.GetString( "LE_V2_Exception_17" ) );

			if ( c.Count < 1 )
				return;

			FontListMruItem[] items = new FontListMruItem[c.Count];
			int index = 0;

			foreach ( object obj in c )
			{
				if ( null == obj )
					throw new ArgumentNullException( SR.GetString( "LE_V2_Exception_17" ) );

				items[index] = new FontListMruItem( obj.ToString() );
				index++;
			}

			this.List.AddRange( items );
			this.NotifyPropChange( PropertyIds.MruItems );
		}

		internal void Clear()
		{
			this.InternalClear();
			this.NotifyPropChange( PropertyIds.MruItems );
		}

		/// <summary>
		/// Copies the font names to a string array.
		/// </summary>
		/// <param name="array">The destination array</param>
		/// <param name="arrayIndex">The index in the destination array at which copying starts</param>
		public void CopyTo( string[] array, int arrayIndex )
		{
			object[] items = this.All;
			items.CopyTo( array, arrayIndex );
		}

		/// <summary>
		/// Copies the font names to an array.
		/// </summary>
		/// <param name="array">The destination array</param>
		/// <param name="arrayIndex">The index in the destination array at which copying starts</param>
		public override void CopyTo( Array array, int arrayIndex )
		{
			object[] items = this.All;
			items.CopyTo( array, arrayIndex );
		}

		/// <summary>
		/// Creates an array large enough to hold the items of the collection.
		/// </summary>
		/// <returns>A new string array</returns>
		protected override object[] CreateArray()
		{
			return new string[this.Count];
		}

		/// <summary>
		/// Returns a type safe enumerator.
		/// </summary>
		/// <returns>An enumerator over the font names</returns>
		public FontListMruItemEnumerator GetEnumerator()
		{
			return new FontListMruItemEnumerator( this );
		}

		/// <summary>
		/// Removes the item at the specified index.
		/// </summary>
		/// <param name="index">The index of the item to remove</param>
		public void RemoveAt( int index )
		{
			if ( index >= this.Count || index < 0 )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_8" ) );

			this.InternalRemove( index );
			this.NotifyPropChange( PropertyIds.MruItems );
		}

		internal int InternalAdd( FontListMruItem fontListMruItem )
		{
			int index = base.InternalAdd( fontListMruItem );
			this.NotifyPropChange( PropertyIds.MruItems );
			return index;
		}

		/// <summary>
		/// Called when the collection is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			this.InternalClear();
		}

		#endregion //Methods

		#region FontListMruItemEnumerator

		/// <summary>
		/// Type safe enumerator for the <see cref="FontListMruItemsCollection"/>.
		/// </summary>
		public class FontListMruItemEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="fontListMruItems">The collection to enumerate</param>
			public FontListMruItemEnumerator( FontListMruItemsCollection fontListMruItems ) : base( fontListMruItems )
			{
			}

			/// <summary>
			/// Returns the current font name.
			/// </summary>
			public string Current
			{
				get { return ((IEnumerator)this).Current.ToString(); }
			}
		}

		#endregion //FontListMruItemEnumerator

		#region FontListMruItem

		/// <summary>
		/// An entry in the list of the most recently used fonts.
		/// </summary>
		public class FontListMruItem : SubObjectBase, ISerializable
		{
			private string itemText = string.Empty;

			internal FontListMruItem( string itemText )
			{
				this.itemText = itemText;
			}

			/// <summary>
			/// Constructor used during deserialization.
			/// </summary>
			/// <param name="info">Serialization information</param>
			/// <param name="context">Streaming context</param>
			protected FontListMruItem( SerializationInfo info, StreamingContext context )
			{
				foreach ( SerializationEntry entry in info )
				{
					switch ( entry.Name )
					{
						case "ItemText":
							this.itemText = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.itemText );
							break;
					}
				}
			}

			[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
			void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
			{
				if ( null != this.itemText && this.itemText.Length > 0 )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ItemText", this.itemText );
			}

			/// <summary>
			/// Returns the font name of the item.
			/// </summary>
			public string ItemText
			{
				get { return this.itemText; }
			}

			/// <summary>
			/// Returns the font name of the item.
			/// </summary>
			/// <returns>The font name</returns>
			public override string ToString()
			{
				return this.itemText;
			}
		}

		#endregion //FontListMruItem
	}
}
