using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{
	/// <summary>
	/// A collection of Appearance objects.
	/// </summary>
	[Serializable]
	[ListBindable( false )]
	public class AppearancesCollection : KeyedSubObjectsCollectionBase, ISerializable, ICloneable, IList, ICollection, IEnumerable 
	{
		#region Member Variables

		private IImageListProvider imagelistProvider = null;
        
		private int initialCapacity = 10;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Default constructor for the collection
		/// </summary>
		public AppearancesCollection( IImageListProvider imagelistProvider )
		{
			this.imagelistProvider = imagelistProvider;
		}

		/// <summary>
		/// Constructor for the collection
		/// </summary>
		/// <param name="imagelistProvider">The image list provider Owner Provider</param>
		/// <param name="initialCapacity">The initial capacity of the collection</param>
		public AppearancesCollection( IImageListProvider imagelistProvider, int initialCapacity )
		{
			this.imagelistProvider = imagelistProvider;

			this.initialCapacity = initialCapacity;
		}

		/// <summary>
		/// Used for Lazy Initialization of the Collection
		/// </summary>
		public void Initialize( IImageListProvider imagelistProvider )
		{
			this.imagelistProvider = imagelistProvider;
		}

		#endregion // Constructor

		#region ImagelistProvider

		/// <summary>
		/// Returns the input image list provider
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public IImageListProvider ImagelistProvider
		{
			get
			{
				return imagelistProvider;
			}
		}

		#endregion // ImagelistProvider

		#region Clone

		/// <summary>
		/// Creates a copy of this collection along with its appearance objects.
		/// </summary>
		/// <returns>A copy of the collection.</returns>
		public object Clone( )
		{
			AppearancesCollection apps = new AppearancesCollection( imagelistProvider, Math.Max( initialCapacity, 10 ) );            
            
			// Go through the list and clone each one
			//
			for ( int i = 0; i < this.Count; i++ )
				apps.AddAppearanceHelper( (Appearance)((ICloneable)this[i]).Clone( ) );            

			return apps;
		}

		/// <summary>
		/// Clones this appearances collection and it's contents and
		/// appends it to the passed in collection.
		/// </summary>
		/// <param name="source">Collection whose contents will be appended to.</param>
		public void CloneAndAppendContents( AppearancesCollection source )
		{
			// Go through the list and clone each one
			//
			for ( int i = 0; i < source.Count; i++ )
				this.AddAppearanceHelper( source[i].Clone(true) );  
		}

		#endregion // Clone

		#region GetUniqueAppearanceID

		internal int GetUniqueAppearanceID() 
		{
			int candidate = System.Environment.TickCount;

			do
			{
				if ( candidate == 0 || candidate == int.MaxValue )
					candidate = 1;
				else
					++candidate;
			}
			while ( null != this.GetAppearanceFromInternalID( candidate ) );

			return candidate;
		}

		#endregion // GetUniqueAppearanceID

		#region GetAppearanceFromID

		internal Appearance GetAppearanceFromInternalID( int id )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
                if( id == this[i].InternalID )
                    return this[i];
			}
			return null;
		}

		#endregion // GetAppearanceFromID
	
		#region Serialization code
        
		#region ISerializable Implementation

		/// <summary>
		/// Initializes a new instance of the <see cref="AppearancesCollection"/> class with 
		/// serialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> object that holds the serialized 
		/// object data.</param>
		/// <param name="context">The source and destination of the serialized stream.</param>
		protected AppearancesCollection(SerializationInfo info, StreamingContext context)                 
		{

			SerializationInfoEnumerator e = info.GetEnumerator( );
			while( e.MoveNext( ) )
			{
				SerializationEntry entry = e.Current;
				// try to deserialize the appearance
				//
				if ( entry.ObjectType == typeof(Appearance) ||
					entry.ObjectType.IsSubclassOf( typeof(Appearance) ) )
				{
					// now desrialize the Appearance
					//
					Appearance appearance = (Appearance) Utils.DeserializeProperty( entry, typeof(Appearance), null );
					if( appearance != null )
						this.Add( appearance );
				}
				else
				{
					// get the property name
					//
					switch ( entry.Name )
					{                        
						case "Count":
                        
							// Even if the serialized count is 0, make sure the
							// initialCapacity is at least its default.
							//
							this.initialCapacity = Math.Max( this.initialCapacity, (int) Utils.DeserializeProperty( entry, typeof(int), this.initialCapacity ) );
							break;

						case  "Tag":
                        
							base.DeserializeTag( entry );
							break;    
				    
						default:
							break;
					}   
				}   
			}
		}

		/// <summary>
		/// Retrieves the serialization information
		/// </summary>
		[ SecurityPermissionAttribute( SecurityAction.LinkDemand,
		  Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		void ISerializable.GetObjectData( SerializationInfo info , StreamingContext context )
		{
			// Use our Utils.SerializeProperty rather than the default info.AddValue()
			// When serializing using info.AddValue() the values that the entry returns
			// contain the assembly version and public key too. We want to ignore it if its 
			// from our assembly.
			//
			Utils.SerializeProperty( info, "Count", this.Count );                                   

			for ( int i = 0; i < this.Count; i++ )
				Utils.SerializeProperty( info, i.ToString( ), this[i] );

			base.SerializeTag( info );
			this.GetObjectData( info , context );
		}

		#endregion 

		#endregion Serialization code
		
		#region Base Class Overrides

		#region IsReadOnly

		/// <summary>
		/// Returns if the collection is read-only. If true the collection will notify its containing object when any of its 
		/// members are about to change.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				// It would be better if this were read-only. We could do this if we had a way
				// to remove all the appearances from the collection, and then recopy them over.
				return false;
			}
		}

		#endregion // IsReadOnly

		#region ICollection Interface Implementation
		
		#region IList.this[]

		object IList.this[int index]
		{ 
			get
			{
				return GetItem( index );
			}
			set
			{
				// If the value being assigned is not an appearance
				// then we throw an exception.
				//
				Appearance appearanceCasted = AppearancesCollection.GetAppearanceFromObject( value );

				this.RemoveAt( index );
				this.InsertAppearanceHelper( index, appearanceCasted );
			}
		}

		#endregion Base class overrides for IList interface

		#region ICollection.IsFixedSize

		/// <summary>
		/// Returns false since the collection is not of fixed size.
		/// </summary>
		public bool IsFixedSize
		{
			get
			{
				// It would be better if this were read-only. We could do this if we had a way
				// to remove all the appearances from the collection, and then recopy them over.
				return false;
			}
		}

		#endregion IsFixedSize

		#region Add
		
		/// <summary>
		/// Adds the specified value to the collection
		/// </summary>
		/// <param name="value">An instance of an appearance</param>
		/// <returns>The index of the position of added object.</returns>
		public int Add( object value )
		{
			return this.AddAppearanceHelper( AppearancesCollection.GetAppearanceFromObject( value ) );
		}
		
		#endregion Base class overrides for Add interface
		
		#region Remove

		/// <summary>
		/// Removes the specified value from the collection
		/// </summary>
		/// <param name="value">Object to remove.</param>		
		void IList.Remove( object value )
		{
			this.Remove( AppearancesCollection.GetAppearanceFromObject( value ) ); 
		}

		/// <summary>
		/// Removes the appearance at the specified index.
		/// </summary>
		/// <param name="index">The position of the object to be removed.</param>
		public void RemoveAt( int index )
		{
			this.Remove( this[ index ] );
		}


		private static Appearance GetAppearanceFromObject( object value ) 
		{
			Appearance appearance = value as Appearance;
            
			if ( null == appearance )
				throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_3") );

			return appearance;
		}

		#endregion Base class overrides for Remove

		#region Insert

		/// <summary>
		/// Inserts the appearance at the specified index.
		/// </summary>
		/// <param name="index">Index to add the object to</param>
		/// <param name="value">object to insert, must be of type Appearance</param>
		void IList.Insert( int index, object value )
		{
			this.InsertAppearanceHelper( index, AppearancesCollection.GetAppearanceFromObject( value ) );
		}

		/// <summary>
		/// Inserts the appearance at the specified index.
		/// </summary>
		/// <param name="index">Index to add the appearance to</param>
		/// <param name="value">The appearance to insert</param>
		public void Insert( int index, Appearance value )
		{
			this.InsertAppearanceHelper( index, AppearancesCollection.GetAppearanceFromObject( value ) );
		}

		#endregion Base class overrides for Insert
			
		#region this[ ]

		/// <summary>
		/// Allows access to the items in the collection by index
		/// </summary>
		public Appearance this[ int index ]
		{
			get
			{
				// Call our base class implementation
				return (Appearance)this.GetItem( index );
			}
		}

		#endregion this[]

		#region this[string]

		/// <summary>
		/// Allows access to the items in the collection by key
		/// </summary>
		public Appearance this[ string key ]
		{
			get
			{
				// Call our base class implementation
				return (Appearance)this.GetItem( key );
			}
		}
		#endregion
		
		#region All
		
		/// <summary>
		/// Returns the items of the collection. Setting is not supported.
		/// </summary>
		public override object[] All
		{
			get
			{
				return base.All;
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}
		#endregion All		
	
		#endregion // ICollection Interface Implementation

		#endregion // Base Class Overrides

		#region Exposed Methods (for collections)

		#region Add Methods

		/// <summary>
		/// Adds a new appearance to the collection
		/// </summary>
		public Appearance Add( )
		{
			// Create a new appearance object
			//
			Appearance appearance = new Appearance( );			
			this.AddAppearanceHelper( appearance );
			return appearance;
		}

		/// <summary>
		/// Adds a new appearance to the collection
		/// </summary>
		/// <param name="key">The key associated with the item</param>
		/// <exception cref="System.IndexOutOfRangeException" />
		/// <exception cref="System.ArgumentException" />
		public Appearance Add( string key )
		{
			this.ValidateKeyDoesNotExist( key );

			// Create a new Appearance object
			//
			Appearance appearance = new Appearance( key );			
			this.AddAppearanceHelper( appearance );
			return appearance;
		}


		/// <summary>
		/// Helper method to add the passed in appearance to the collection.
		/// </summary>
		/// <param name="appearance">The appearance to add.</param>
		/// <returns>The index in the collecntion of the newly added item.</returns>
		private int AddAppearanceHelper( Appearance appearance )
		{
			appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			appearance.Collection = this;

            // add the prop to the collection
            //
			int index = base.InternalAdd( appearance );
			
			// call base class to send notification
			//
			this.NotifyPropChange( AppearancePropIds.AppearancesCollection );

			return index;
		}


		/// <summary>
		/// Helper method to insert the passed in appearance at the specified index.
		/// </summary>
		/// <param name="index">The zero-based position of the appearance.</param>
		/// <param name="appearance">The appearance to insert.</param>
		private void InsertAppearanceHelper( int index, Appearance appearance )
		{
			appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			appearance.Collection = this;

            // add the prop to the collection
            //
			base.InternalInsert( index , appearance );
			
			// call base class to send notification
			//
			this.NotifyPropChange( AppearancePropIds.AppearancesCollection );
		}

		#endregion Add Methods
		
		#region Clear Method

		/// <summary>
		/// Removes all appearance objects from the collection
		/// </summary>
		public void Clear( )
		{
			// Reset the Collection in each of the Appearances to be removed.
			//
			for ( int i = 0; i < this.Count; i++ )
			{
				this[i].Collection = null;
				this[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}

			base.InternalClear();            
			
			NotifyPropChange( (Enum)AppearancePropIds.AppearancesCollection );  
            
		}
		
		#endregion Clear Method	
		
		#region Remove Method

		/// <summary>
		/// Removes the specified appearance
		/// </summary>
		/// <param name="value">The appearance to remove</param>
		public void Remove( Appearance value )
		{
			if ( value != null )
			{				
				value.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				value.Collection = null;

				// Remove it from its position in the array list
				//
				this.InternalRemove( value );
                
				// Send out notifications
				//
				this.NotifyPropChange( (Enum)AppearancePropIds.AppearancesCollection );
			}                 
		}

		/// <summary>
		/// Removes an appearance in the collection
		/// </summary>
		/// <param name="key">Key of the object to remove <see cref="Add"/></param>
		/// <exception cref="System.ArgumentOutOfRangeException"/>
		public void Remove( string key )
		{
			this.Remove( this[key] );
		}


		/// <summary>
		/// Removes an appearance in the collection
		/// </summary>
		/// <param name="index">Index of the object to remove <see cref="Add"/></param>
		/// <exception cref="System.ArgumentOutOfRangeException"/>
		public void Remove( int index )
		{
			this.Remove(this[index]);
		}

		#endregion Remove Method

		#endregion Exposed Methods (for collections)

		#region Non-Public and Virtual Overrides

		/// <summary>
		/// The initial capacity to create the collection
		/// </summary>
		protected override int InitialCapacity
		{
			get 
			{
                return this.initialCapacity;
			}
		}		

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator that can iterate through the members of the collection.
		/// </summary>
		public AppearanceEnumerator GetEnumerator() // non-IEnumerable version
		{
			return new AppearanceEnumerator( this );
		}

		#endregion // GetEnumerator

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when the properties of a sub object in the collection gets modified.
		/// </summary>
		/// <param name="propChange">PropChangeInfo as received by the sub object being modified</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			base.NotifyPropChange( (Enum)AppearancePropIds.AppearancesCollection, propChange );
		}
		
		#endregion OnSubObjectPropChanged

		#region GetObjectData
		/// <summary>
		/// Adds additional serialization information in derived classes.
		/// </summary>
		[SecurityPermissionAttribute( SecurityAction.LinkDemand,
		 SerializationFormatter = true )]
		protected virtual void GetObjectData(  SerializationInfo info , StreamingContext context )
		{
		}
		#endregion // GetObjectData

		#endregion // Non-Public and Virtual Overrides

		#region IList Members

		bool IList.Contains(object a)
		{
			return this.List.Contains( a );
		}

		#endregion
	}

	#region AppearanceEnumerator class

	/// <summary>
	/// Class used to implement the strongly typed enumator of the AppearancesCollection
	/// </summary>
	public class AppearanceEnumerator : DisposableObjectEnumeratorBase
	{
		internal AppearanceEnumerator( AppearancesCollection appearances ) : base( appearances )
		{
		}

		/// <summary>
		/// Current Item
		/// </summary>
		public Appearance Current
		{
			get { return (Appearance)((IEnumerator)this).Current; }
		}
	}
    
	#endregion
}
