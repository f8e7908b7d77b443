using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// The base class for all sub objects that are stored in collections requiring a key.
	/// </summary>
	public abstract class KeyedSubObjectBase : SubObjectBase, IKeyedSubObjectEx, IKeyedSubObject
	{
		#region Member Variables

		private string					key;
		private string					keyLowercaseInterned;
		private KeyedSubObjectsCollectionBase primaryCollection;

		#endregion //Member Variables

		#region Constructor
		/// <summary>
		/// Creates a new instance of the KeyedSubObjectBase class
		/// </summary>
		protected KeyedSubObjectBase( )
		{
		}

		/// <summary>
		/// Creates a new instance of the KeyedSubObjectBase class
		/// </summary>
			/// <param name="key">The key for this object which makes it unique within its owning collection(optional).  If a value is 
		/// not specified then the key will be the formated type.</param>
		protected KeyedSubObjectBase( string key )
		{
			this.key = key;
		}
		#endregion //Constructor

		#region Base Class Overrides

		#region Key

		/// <summary>
		/// The key for this object which makes it unique within its owning collection.  The default key is the formatted type name.
		/// </summary>
		[ MergableProperty( false )]
		[ LocalizedDescription("LD_KeyedSubObjectBase_P_Key") ]
		public virtual string Key 
		{
			get 
			{
				if( null == this.key )
					this.key = string.Empty;

				return this.key; 
			}

			set 
			{ 
				if( !object.Equals( this.key, value ) )
				{
					// ensure that if we have a primary collection,
					// it will allow us to change our key to a given value
					if ( this.primaryCollection != null )
					{
						this.primaryCollection.ValidateKey( value, this );

						// notify the collection that the key has changed
						this.primaryCollection.OnKeyChanging( this, this.key, value );
					}

					this.key = value;
					this.keyLowercaseInterned = null;

					this.NotifyPropChange( ( Enum )SubObjectBase.NotifyId.Key );
				}
			}
		}


		/// <summary>
		/// Called by the Infragistics serialization logic to determine if this object's <b>Key</b> property needs to be persisted.
		/// </summary>
		/// <returns>True if the Key property is not set to its default value.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual bool ShouldSerializeKey( )
		{
			string sz = this.Key;
			return ( null != sz && sz.Length > 0 );
		}

		/// <summary>
		/// Resets the key property to its default value.
		/// </summary>
		public virtual void ResetKey()
		{
			this.Key = null;
		}
		#endregion //Key

		#endregion //Base Class Overrides

		#region Properties

		#region PrimaryCollection
		/// <summary>
		/// The item's primary collection
		/// </summary>
		protected KeyedSubObjectsCollectionBase PrimaryCollection
		{
			get
			{
				return this.primaryCollection;
			}
			set
			{
				this.primaryCollection = value;
			}
		}
		#endregion	//PrimaryCollection

		#endregion	//Properties

		#region Methods

		#region OnRemovedFromCollection
		/// <summary>
		/// Called when the specified primary collection is removed from this item.
		/// </summary>
		/// <param name="primaryCollection">The primary collection</param>
		protected virtual void OnRemovedFromCollection( KeyedSubObjectsCollectionBase primaryCollection )
		{
			if ( this.primaryCollection == primaryCollection )
				this.primaryCollection = null;
		}
		#endregion //OnRemovedFromCollection

		#region OnAddedToCollection
		/// <summary>
		/// Called when the specified primary collection is added to this item.
		/// </summary>
		/// <param name="primaryCollection">The primary collection</param>
		protected virtual void OnAddedToCollection( KeyedSubObjectsCollectionBase primaryCollection )
		{
			if ( this.primaryCollection == null )
				this.primaryCollection = primaryCollection;
		}
		#endregion //OnAddedToCollection

		#region IKeyedSubObject implementation

		#region KeyLowercaseInterned
		string IKeyedSubObjectEx.KeyLowercaseInterned
		{
			get
			{
				return this.KeyLowercaseInterned;
			}
		}
		#endregion KeyLowercaseInterned

		#region OnAddedToCollection
		void IKeyedSubObject.OnAddedToCollection( KeyedSubObjectsCollectionBase primaryCollection )
		{
			this.OnAddedToCollection( primaryCollection );
		}
		#endregion OnAddedToCollection

		#region OnRemovedFromCollection
		void IKeyedSubObject.OnRemovedFromCollection( KeyedSubObjectsCollectionBase primaryCollection )
		{
			this.OnRemovedFromCollection( primaryCollection );
		}
		#endregion OnRemovedFromCollection

		#endregion IKeyedSubObject implementation

		#endregion Methods

		#region Private members

		#region KeyLowercaseInterned

		/// <summary>
		/// Resets the internal key
		/// </summary>
		protected void ResetInternedKey()
		{
			this.keyLowercaseInterned = null;
		}

		/// <summary>
		/// Returns an interned string representing the key of the item.
		/// </summary>
		protected virtual string KeyLowercaseInterned
		{
			get
			{
				if ( this.keyLowercaseInterned != null )
					return this.keyLowercaseInterned;

				string key = this.Key;

				if ( key == null || key.Length < 1 )
					return key;

				// Cache the interned string value for quick key comparisons.
				this.keyLowercaseInterned = string.Intern( key.ToLower( System.Globalization.CultureInfo.CurrentCulture ) );
				return this.keyLowercaseInterned;
			}
		}

		#endregion KeyLowercaseInterned

		#endregion private members
	}
}
