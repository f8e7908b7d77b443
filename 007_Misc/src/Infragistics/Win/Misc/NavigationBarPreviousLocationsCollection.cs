using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Collections;


using Infragistics.Shared;
using System.Collections.Generic;


using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Permissions;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Misc.UltraWinNavigationBar;

namespace Infragistics.Win.Misc
{

	/// <summary>
	/// An ordered collection of <see cref="UltraNavigationBarLocation"/> objects representing previously visited locations.
	/// </summary>
	[Serializable]
	[LocalizedDescription("NavigationBarPreviousLocationsCollection_ClassDescription")]
	public class NavigationBarPreviousLocationsCollection : SubObjectsCollectionBase
	{
		#region Private Vars

		private UltraNavigationBar navigationBar;
		private int collectionVersion;
		private int locationsCollectionVersion;
		private int initialCapacity = 5;
		
		#endregion // Private Vars

		#region Constructor

		internal NavigationBarPreviousLocationsCollection( UltraNavigationBar navigationBar )
		{
			this.InitNavigationBar( navigationBar );
		}
		#endregion //Constructor

		#region Base Class Overrides

		#region IList Members

		/// <summary>
		/// Returns a value indicating if the collection has a fixed size.  This member is not actually supported in this context
		/// since the collection can grow beyond its initialized size.
		/// </summary>
		public bool IsFixedSize
		{
			get
			{ 
				// always returns false since we can also be a binary or XML persisted
				// collection as well who has not been initialized yet and  so doesn't know 
				// how many items it currently has
				return false; 
			}
		}
		#region InitialCapacity


		/// <summary>
		/// Returns the initial capacity of the underlying arraylist.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		protected override int InitialCapacity 
		{
			get { return this.initialCapacity; }
		}
		#endregion // InitialCapacity

		#region IsReadOnly


		/// <summary>
		/// Returns a value indicating if the collection is read-only, always false.
		/// </summary>
		/// <value>Always returns false since the NavigationBar indexer has a setter</value>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		} 
		#endregion // IsReadOnly

		#endregion // IList Members

		#region ICollection Members

		internal UltraNavigationBar NavigationBar
		{
			get { return this.navigationBar; }
		}

		#endregion // ICollection Members

		#endregion // Base Class Overrides

		#region Methods

		internal void InitNavigationBar( UltraNavigationBar navigationBar )
		{
			this.navigationBar = navigationBar;	
		}


		internal int Version
		{
			get { return this.collectionVersion; }
		}

		#endregion // Methods	

		#region Properties



		/// <summary>
		/// Returns the number of items in the collection.
		/// </summary>
		public override int Count
		{
			get 
			{ 
				this.VerifyCollection();

				return base.Count; 
			}
		}

		/// <summary>
		/// Returns the <see cref="UltraNavigationBarLocation"/> with the specified path as determined by the <see cref="UltraNavigationBar.FromFullPath"/> method
		/// </summary>
		public UltraNavigationBarLocation this[ string fullPath ]
		{
			get
			{ 
				this.VerifyCollection();

				UltraNavigationBarLocation location = this.navigationBar != null ? this.navigationBar.FromFullPath( fullPath ) : null;

				if ( null == location || !base.Contains( location ) )
				{
					throw new IndexOutOfRangeException();
				}

				return location;
			}
		}

		/// <summary>
		/// Returns the <see cref="UltraNavigationBarLocation"/> at the specified index. 
		/// </summary>
		public UltraNavigationBarLocation this[ int index ]
		{
			get { 
				this.VerifyCollection();

				return base.GetItem( index ) as UltraNavigationBarLocation; 
			}
		}

		#endregion // Properties

		#region Base Class Overrides

		#region AddHelper


		private void VerifyCollection()
		{
			if ( null == this.navigationBar )
				return;

			int locationsCollectionVersion = this.navigationBar.versionManager.LocationsCollectionVersion;

			if ( this.locationsCollectionVersion != locationsCollectionVersion )
			{
				this.locationsCollectionVersion = locationsCollectionVersion;

				// iterate over the collection checking for orphaned locations. this will
				// probably only occur after multiple controls are bound to the same list
				ArrayList items = this.List;

				// backwards so we can delete from the end
				for ( int i = items.Count - 1; i >= 0; i-- )
				{
					UltraNavigationBarLocation location = items[i] as UltraNavigationBarLocation;

					if ( null != location &&
						location.NavigationBar != this.navigationBar )
					{
						items.RemoveAt( i );
					}
				}
			}
		}

		internal void VerifyCollectionSize()
		{
			// Enforce PreviousLocationsMaxItems for the binary/xml deserialized locations as well.
			//
			if ( null != this.navigationBar )
			{
				this.VerifyCollection( );

				int count = this.Count;
				int maxItems = this.navigationBar.PreviousLocationsMaxItems;
			
				if ( maxItems > 0 )
				{
					for ( int i = count - 1; i >= maxItems; i-- )
					{
						this.RemoveAt( i );
					}
				}
			}
		}

		/// <summary>
		/// Returns true if the collection, or any of its items, differs from its default state.
		/// </summary>
		protected internal virtual bool ShouldSerialize()
		{
			return 0 < this.Count || this.ShouldSerializeTag();
		}

		internal int AddHelper( UltraNavigationBarLocation location, bool notify )
		{
			this.InsertHelper( this.Count, location, notify );
			return this.Count - 1; 
		}

		internal void InsertHelper( int index, UltraNavigationBarLocation location, bool notify )
		{
			if ( this.Contains( location ) )
			{
				this.Remove( location );
				index = System.Math.Min( index, this.Count );
			}

			this.VerifyLocationCanBelongToCollection( location );

			this.InternalInsert( index, location );
			this.VerifyCollectionSize();
			this.OnCollectionChanged( );

			if ( notify )
				this.NotifyPropChange( NavigationBarPropertyIds.ItemAdded );
		}

		internal void RemoveHelper( UltraNavigationBarLocation location, bool notify )
		{
			this.InternalRemove( location );
			this.OnCollectionChanged( );

			if ( notify )
				this.NotifyPropChange( NavigationBarPropertyIds.ItemRemoved );
		}

		private void VerifyLocationCanBelongToCollection( UltraNavigationBarLocation location )
		{
			if ( null == location )
				throw new ArgumentNullException( "location" );

			UltraNavigationBar navigationBar = location.NavigationBar;

			if ( navigationBar != this.NavigationBar )
				throw new Exception( SR.GetString( "NavigationBarPreviousLocationsCollection_Exception_MustBeAssociatedWithSameControl" ) );
		}

		/// <summary>
		/// Adds a location object to the collection
		/// </summary>
		public int Add( UltraNavigationBarLocation location )
		{
			return this.AddHelper( location, true );
		}

		/// <summary>
		/// Adds a new location to the collection.
		/// </summary>
		/// <param name="fullPath"></param>
		/// <returns></returns>
		public UltraNavigationBarLocation Add( string fullPath )
		{
			UltraNavigationBarLocation location = this.NavigationBar.FromFullPath( fullPath );

			if ( null == location )
			{
				throw new Exception( SR.GetString( "UltraNavigationBarPreviousLocationsCollection_Exception_CannotParsePathIntoLocation" ) );
			}

			this.AddHelper( location, true );

			return location;
		}
		#endregion // AddHelper

		#region Insert

		/// <summary>
		/// Inserts a location object into the collection at the specified index.
		/// </summary>
		public void Insert( int index, UltraNavigationBarLocation location )
		{
			this.InsertHelper( index, location, true );
		}
		#endregion // Insert

		#region Remove

		/// <summary>
		/// Removes a <see cref="UltraNavigationBarLocation"/> object from the collection.
		/// </summary>
		public void Remove( UltraNavigationBarLocation value )
		{
			this.RemoveHelper( value, true );
		}
		#endregion // Remove

		#region RemoveAt

		/// <summary>
		/// Removes a <see cref="UltraNavigationBarLocation"/> object from the collection at the specified position.
		/// </summary>
		public void RemoveAt( int index )
		{
			this.RemoveHelper( this[ index ], true );
		}

		#endregion // RemoveAt

		#region Clear

		/// <summary>
		/// Removes all items from the collection.
		/// </summary>
		public void Clear()
		{
			this.ClearHelper( true );
		}

		private void ClearHelper( bool notify )
		{
			int count = this.Count;

			for ( int i = count - 1; i >= 0; i-- )
			{
				this.RemoveHelper( this[ i ], false );
			}

			if ( notify )
				this.NotifyPropChange( NavigationBarPropertyIds.CollectionCleared );
		}
		#endregion // Clear

		#region OnSubObjectPropChanged


		/// <summary>
		/// Called when the sub object notifies of a property change
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( NavigationBarPropertyIds.PreviousLocations, propChange);
		}

		#endregion // OnSubObjectPropChanged

		internal void OnCollectionChanged( )
		{
			this.collectionVersion++;

			if ( this.collectionVersion == int.MaxValue )
				this.collectionVersion = 0;
		}


		internal void PopulateValueList( ValueList valueList, ref int previousLocationsCollectionVersion )
		{
			if ( null == valueList ||
				previousLocationsCollectionVersion == this.collectionVersion )
			{
				return;
			}

			previousLocationsCollectionVersion = this.collectionVersion;

			ValueListItemsCollection valueListItems = valueList.ValueListItems;

			// clear the existing items
			valueListItems.Clear( );

			AppearanceData appData = new AppearanceData( );
			appData.ImageHAlign = HAlign.Left;

			AppearancePropFlags flags = AppearancePropFlags.Image;

			NavigationBarAppearanceManager appearanceManager = this.navigationBar.AppearanceManager;

			for ( int i = 0; i < this.Count; i ++ )
			{
				UltraNavigationBarLocation nbLocation = this[ i ];

				string text = nbLocation.GetFullPath( FullPathFormat.EditMode );
				text = text.Length > 0 ? text : nbLocation.DisplayTextResolved;

				ValueListItem item = valueListItems.Add( nbLocation, text );

				appData.Image = null;
				flags = AppearancePropFlags.Image;

				appearanceManager.ResolveLocationAppearance( nbLocation,
					LocationElementKind.ListItem, ref appData, ref flags,
					LocationUIState.Normal );

				if ( null != appData.Image )
				{
					AppearanceBase itemAppearance = item.Appearance;
					itemAppearance.Image = appData.Image;
					itemAppearance.ImageHAlign = appData.ImageHAlign;
				}
			}
		}

		#region OnDispose

		/// <summary>
		/// Called when the collection is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();
			this.ClearHelper( false );
		}

		#endregion // OnDispose

		#endregion // Base Class Overrides

		#region Enumerator

		/// <summary>
		/// This class is used internally to enumerate the <see cref="UltraNavigationBarLocation"/> objects in a <see cref="NavigationBarPreviousLocationsCollection"/> collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">Typically, people who are using .Net 1.1 or older version of .Net use this class's users should note that the collection enumerator does not allow elements of the collection to be added, deleted, or moved while enumerating.
		/// </p>
		/// </remarks>
		/// <seealso cref="NavigationBarPreviousLocationsCollection"/>
		public class UltraNavigationBarLocationEnumerator : DisposableObjectEnumeratorBase
		{
			internal UltraNavigationBarLocationEnumerator( NavigationBarPreviousLocationsCollection items )
				: base( items )
			{
			}

			/// <summary>
			/// Gets the current element in the collection.
			/// </summary>
			public UltraNavigationBarLocation Current { get { return (UltraNavigationBarLocation)((System.Collections.IEnumerator)this).Current; } }
		}

		#endregion Enumerator

		#region Nested Class PreviousLocationsStreamer

		[Serializable]
		internal class PreviousLocationsStreamer : ISerializable
		{
			#region Private members

			private System.Collections.Generic.List<string> fullPaths;

			private int count;

			#endregion // Private members

			#region Constructor

			internal PreviousLocationsStreamer( NavigationBarPreviousLocationsCollection previousLocations )
			{
				if ( null == previousLocations )
					throw new ArgumentNullException( "previousLocations" );

				int count = previousLocations.Count;

				this.fullPaths = new System.Collections.Generic.List<string>( count );
				
				for ( int i = 0; i < count; i++ )
				{
					UltraNavigationBarLocation previousLocation = previousLocations[i];
					this.fullPaths.Add( previousLocation.GetFullPath( FullPathFormat.EditMode ) );
				}

				this.count = count;
			}

			protected PreviousLocationsStreamer( SerializationInfo info, StreamingContext context )
			{
				// clear the collection so we don't accumlate during a double deserialization
				if ( null != this.fullPaths )
				{
					this.fullPaths.Clear( );
				}

				SerializationInfoEnumerator lenum = info.GetEnumerator( );

				while( lenum.MoveNext() )
				{
					#region Switch Against SerializationEntry.Name

					SerializationEntry entry = lenum.Current;

					if ( entry.Name.StartsWith( "FullPath" ) )
					{
						if ( null == this.fullPaths )
							this.fullPaths = new System.Collections.Generic.List<string>( this.count );

						string fullPath = Utils.DeserializeProperty( entry, typeof( string ), null ) as string;
						if ( null != fullPath )
							this.fullPaths.Add( fullPath );
					}
					else
					{
						switch( entry.Name )
						{
							#region Case Count

							case "Count":
							{
								count = Math.Max( count, (int)Utils.DeserializeProperty( entry, typeof( int ), count ) );
								break;
							}

							#endregion // Case Count
						}
					}

					#endregion // Switch Against SerializationEntry.Name
				}
			}

			#endregion // Constructor

			#region ISerializable Members

			[SecurityPermission( SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter )]
			void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
			{
				Debug.Assert( this.fullPaths.Count == this.count, "Full path count and count differ" );

				Utils.SerializeProperty( info, "Count", this.count );

				// serialize the full path
				for ( int i = 0; i < this.fullPaths.Count; i++ )
				{
					string fullPath = this.fullPaths[i];

					string itemName = string.Format( "FullPath_{0}", i );

					Utils.SerializeProperty( info, itemName, fullPath );
				}
			}

			#endregion
		
			#region FullPaths

			internal System.Collections.Generic.List<string> FullPaths
			{
				get { return this.fullPaths; }
			}

			#endregion // FullPaths
		}

		#endregion // Nested Class PreviousLocationsStreamer

		#region Nested Class PreviousLocationsBinder

		private sealed class PreviousLocationsBinder : SerializationBinder
		{
			public override Type BindToType( string assemblyName, string typeName )
			{
				Type streamerType = typeof( PreviousLocationsStreamer );

				if ( typeName == streamerType.FullName )
					return streamerType;

				Type type = Type.GetType( string.Format( "{0}, {1}", typeName, assemblyName ), false );

				if ( null != type && ( type.IsPrimitive || type == typeof( string ) ) )
					return type;

				throw new SerializationException( typeName );
			}
		}

		#endregion // Nested Class PreviousLocationsBinder

		#region Save/Load

		#region SaveHelper

		private void SaveHelper( Stream stream, bool saveAsBinary )
		{
			PreviousLocationsStreamer streamer = new PreviousLocationsStreamer( this );

			if ( saveAsBinary )
			{
				BinaryFormatter serializer = new BinaryFormatter( null, new StreamingContext( StreamingContextStates.Persistence ) );
				serializer.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
				try
				{
					serializer.Serialize( stream, streamer );
				}
				catch ( Exception e )
				{					
					throw new ApplicationException( SR.GetString( "LE_V2_Exception_43" ) , e );
				}
			}
			else
			{
				SoapFormatter serializer = new SoapFormatter( null, new StreamingContext( StreamingContextStates.Persistence ) );
				serializer.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
				try
				{
					serializer.Serialize( stream, streamer );
				}
				catch ( Exception e )
				{					
					throw new ApplicationException(SR.GetString("LE_V2_Exception_43"), e );
				}
			}
		}

		#endregion // SaveHelper

		#region LoadHelper

		private void LoadHelper( Stream stream, bool loadAsBinary )
		{
			IFormatter serializer = null;

			if ( loadAsBinary )
			{
				BinaryFormatter binaryFormatter = new BinaryFormatter( );
				binaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
				binaryFormatter.Binder = new PreviousLocationsBinder( );
				serializer = binaryFormatter;
			}	
			else
			{
				SoapFormatter soapFormatter = new SoapFormatter( );
				soapFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
				soapFormatter.Binder = new PreviousLocationsBinder( );
				serializer = soapFormatter;
			}

			PreviousLocationsStreamer streamer = null;

			try
			{
				streamer = serializer.Deserialize( stream ) as PreviousLocationsStreamer;
			}
			catch ( Exception e )
			{
				throw new ApplicationException( SR.GetString( "LE_V2_Exception_42" ), e );	
			}

			if ( null != streamer )
			{
				this.InitializeFrom( streamer );

				// Enforce PreviousLocationsMaxItems for the binary deserialized locations as well.
				// 
				this.VerifyCollectionSize( );
			}
		}

		#endregion // LoadHelper

		#region InitializeFrom

		private void InitializeFrom( PreviousLocationsStreamer streamer )
		{
			this.ClearHelper( false );

			if ( null != this.navigationBar )
			{
				System.Collections.Generic.List<string> fullPaths = streamer.FullPaths;

				if ( null != fullPaths && 0 < fullPaths.Count )
				{
					for( int i = 0; i < fullPaths.Count; i ++ )
					{
						string fullPath = fullPaths[i];

						UltraNavigationBarLocation location = this.navigationBar.FromFullPath( fullPath );

						if ( null != location )
						{
							this.AddHelper( location, false );
						}
					}
				}

				if ( 0 < this.Count )
					this.NotifyPropChange( NavigationBarPropertyIds.ItemAdded );
			}
		}

		#endregion // InitializeFrom

		#region Public Methods

		/// <summary>
		/// Saves the <see cref="UltraNavigationBarLocation"/> collection in an XML format in the given file.
		/// </summary>
		/// <param name="fileName">The file to which the saved information is written.</param>
		/// <remarks>
		/// <para class="body">The XML representation of location collection can be reloaded later by using the <see cref="LoadFromXml"/> method.</para>
		/// <para class="body">Note that the UltraNavigationBar does not automatically load the saved locations from a file; therefore your application must provide the necessary code to accomplish this.</para>
		/// </remarks>
		public void SaveAsXml( string fileName )
		{
			FileStream stream = new FileStream( fileName, FileMode.Create, FileAccess.Write );

			try
			{
				this.SaveHelper( stream, false );
			}
			finally
			{
				stream.Close();
			}
		}

		/// <summary>
		/// Restores the <see cref="UltraNavigationBarLocation"/> collection from the specified stream containing an XML representation.
		/// </summary>
		/// <param name="fileName">The file from which the data is read.</param>
		/// <remarks>
		/// <para class="body">The XML representation of location collection is created by the <see cref="SaveAsXml"/> method.</para>
		/// <para class="body">Note that the UltraNavigationBar does not automatically load the saved locations from a file; therefore your application must provide the necessary code to accomplish this.</para>
		/// </remarks>
		public void LoadFromXml( string fileName )
		{
			FileStream stream = new FileStream( fileName, FileMode.Open, FileAccess.Read );

			try
			{
				this.LoadHelper( stream, false );
			}
			finally
			{
				stream.Close();
			}
		}

		/// <summary>
		/// Saves the <see cref="UltraNavigationBarLocation"/> collection in a binary format in the given file.
		/// </summary>
		/// <param name="fileName">The file to which the saved information is written</param>
		/// <remarks>
		/// <para class="body">The binary representation of location collection can be reloaded later by using the <see cref="LoadFromBinary"/> method.</para>
		/// <para class="body">Note that the UltraNavigationBar does not automatically load the saved locations from a file; therefore your application must provide the necessary code to accomplish this.</para>
		/// </remarks>
		public void SaveAsBinary( string fileName )
		{
			FileStream stream = new FileStream( fileName, FileMode.Create, FileAccess.Write );

			try
			{
				this.SaveHelper( stream, true );
			}
			finally
			{
				stream.Close();
			}
		}

		/// <summary>
		/// Restores the <see cref="UltraNavigationBarLocation"/> collection from the specified stream containing binary representation.
		/// </summary>
		/// <param name="fileName">The file from which the data is read.</param>
		/// <remarks>
		/// <para class="body">The binary representation of location collection is created by the <see cref="SaveAsBinary"/> method.</para>
		/// <para class="body">Note that the UltraNavigationBar does not automatically load the saved locations from a file; therefore your application must provide the necessary code to accomplish this.</para>
		/// </remarks>
		public void LoadFromBinary( string fileName )
		{
			FileStream stream = new FileStream( fileName, FileMode.Open, FileAccess.Read );

			try
			{
				this.LoadHelper( stream, true );
			}
			finally
			{
				stream.Close();
			}
		}

		#endregion // Public Methods

		#endregion // Save/Load
	}


}
