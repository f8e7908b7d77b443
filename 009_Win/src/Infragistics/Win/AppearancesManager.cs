using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{
	/// <summary>
	/// Manager class for a sets of appearances
	/// </summary>
	/// <remarks>
	/// <p class="body">An appearances manager maintains appearances for a control. This
	/// class is responsible for taking the appearances and resolving the merging of their
	/// properties. An appearances manager will only maintain the appearances that are needed.
	/// For instance a grid only need a maximum of three appearances, but perhaps only the cell
	/// and row header appearances are defined. In this case the manager will have two appearance instances
	/// take up memory, not three.</p>
	/// </remarks>
	[ Serializable ]
	public class AppearancesManager : SubObjectBase
		, ISerializable
		, IDeserializationCallback

	{
		private AppearanceHolder[]				appearanceHolders = null;
		private Enum[]							appearancePropIds = null;
		private AppearancesCollection			appearances = null;

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="appearancePropertyIds">Array of enumid values with one value for each appearance that will be managed</param>
		/// <remarks>
		/// <p class="body">The ids passed into the constructor are used as property ids for the appearances. The count of Ids
		/// determine the how many appearances the manager will maintain.</p>
		/// </remarks>
		public AppearancesManager( Enum[] appearancePropertyIds )
			: this(null, appearancePropertyIds)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="collection">AppearancesCollection that will hold appearances set for this instance</param>
		/// <param name="appearancePropertyIds">Array of enumid values with one value for each appearance that will be managed</param>
		/// <remarks>
		/// <p class="body">The ids passed into the constructor are used as property ids for the appearances. The count of Ids
		/// determine the how many appearances the manager will maintain. If an AppearancesCollection is provided when the
		/// instance is constructed then the Ids must be property Ids of members of the collection.</p>
		/// </remarks>
		public AppearancesManager( AppearancesCollection collection, Enum[] appearancePropertyIds )
		{
			if ( null == appearancePropertyIds )
				throw new ArgumentNullException("appearancePropertyIds");

			this.appearances = collection;
			this.appearancePropIds = appearancePropertyIds;

			this.appearanceHolders = new AppearanceHolder[appearancePropertyIds.Length];
		}

		#endregion //Constructors

		#region Serialization

		#region Serialization Constructor

		/// <summary>
		/// Constructor used during deserialization. 
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		protected AppearancesManager( SerializationInfo info, StreamingContext context )
		{
			// Initialize the appearances array to be zero length so that we
			// know we've never been serialized. This way when we receive this notification
			// we know that we only have to load the subobjects captured above
			// and initialize the other subobjects.
			//
			this.appearanceHolders = new AppearanceHolder[0];

			foreach ( SerializationEntry entry in info )
			{
				// AppearanceHolder objects are serialized with index numbers based on the appearancePropIds.
				//
				if ( entry.ObjectType == typeof( AppearanceHolder ) )
				{
					int i		= int.Parse(entry.Name);

					AppearanceHolder holder
						= (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null);

					if ( null != holder && i >=0 && i < this.appearanceHolders.Length )
						this.appearanceHolders[i] = holder;
				}
				// Count needed to know the length of the appearanceHolders array.
				// Note that the appearancePropIds are not serialized.
				//
				else if ( entry.Name == "Count" )
				{
					int count = (int)Utils.DeserializeProperty( entry, typeof( int ), 0 );

					this.appearanceHolders = new AppearanceHolder[count];
				}
			}
		}

		#endregion

		#region GetObjectData

		/// <summary>
		/// Method required by the ISerializable interface. Used during serialization to store the instance's 
		/// properties.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Serialize the length of the appearanceHolders array.
			Utils.SerializeProperty( info, "Count", this.appearanceHolders.Length );

			// Itterate through all appearance holders serialize each one that should be serialized.
			// We'll use the index as the GetValue name so we can keep the appearance holders associated
			// with the appropriate property id.
			for ( int i = 0; i < this.appearanceHolders.Length; i++ )
			{
				if ( this.ShouldSerializeAppearance(i) )
					Utils.SerializeProperty( info, i.ToString(), this.appearanceHolders[i] );
			}
		}

		#endregion GetObjectData
		
		#region OnDeserialization

		/// <summary>
		/// Method required by the IDeserializationCallback interface. Used after deserialization. 
		/// </summary>
		/// <param name="sender">Object raising the event (serialization information).</param>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			// Create the appearancePropIds array with the same length as the appearanceHolders array.
			// Since all we needed from the appearancePropIds array was it's length and we got that
			// from the appearanceHolders, no need to store it during serialization.
			//
			this.appearancePropIds = new Enum[this.appearanceHolders.Length];

			// We need to hook the PropChange event for the appearanceHolders.
			for ( int i = 0; i < this.appearanceHolders.Length; i++ )
			{
				if (this.appearanceHolders[i] != null )
					this.appearanceHolders[i].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}
		#endregion
		
		#endregion // Serialization

		#region Properties

		#region Appearances

		/// <summary>
		/// AppearancesCollection reference
		/// </summary>
		public AppearancesCollection Appearances
		{
			get{ return this.appearances; }
			set
			{
				if (value == this.appearances)
					return;

				this.appearances = value;

				for ( int i = 0; i < this.appearanceHolders.Length; i++ )
				{
                    if (this.appearanceHolders[i] != null)
                        this.appearanceHolders[i].Collection = value;
				}
			}
		}

		#endregion //Appearances

		#endregion //Properties

		#region Methods

		#region GetAppearance

		/// <summary>
		/// Get the appearance at the specified index
		/// </summary>
		/// <returns>The appearance at the specified index</returns>
		/// <remarks>
		/// <p class="body">If an appearance has not been set at the specified index GetAppearance will
		/// dynamically create one. Methods that are dependant on this manager and use Appearances should
		/// be able to expect non-null pointers to an appearance.</p>
		/// </remarks>
		/// <param name="index">Array index for the appearance (e.g. one of the AppearanceIndex constants)</param>
		public AppearanceBase GetAppearance( int index )
		{
			// static appearances have not been allocated
			if (this.appearanceHolders[index] == null)
			{
				this.appearanceHolders[index] = new AppearanceHolder();
				this.appearanceHolders[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.appearanceHolders[index].Collection = this.Appearances;
			}

			return this.appearanceHolders[index].Appearance;
		}
		#endregion //GetAppearance

		#region HasAppearance

		/// <summary>
		/// Returns true if the appearance has been allocated
		/// </summary>
		/// <param name="index">Array index for the appearance (e.g. one of the AppearanceIndex constants)</param>
		public bool HasAppearance( int index )
		{
			if (this.appearanceHolders != null)
				if (this.appearanceHolders[index] != null && this.appearanceHolders[index].HasAppearance)
					return true;

			return false;
		}

		#endregion //HasAppearance

		#region Initialize

		/// <summary>
		/// Initialize instance with an appearance collection, and a specified number of appearance properties.
		/// </summary>
		/// <param name="collection">AppearancesCollection to be considered for retrieving appearances</param>
		/// <param name="propertyIds">Array of enumid values, each holding an appearance id.</param>
		/// <remarks>
		/// <p class="body">Initialize any properties, the Appearances and the array of property Ids.</p>
		/// </remarks>
		public void Initialize( AppearancesCollection collection, Enum[] propertyIds )
		{
			if (propertyIds == null)
				throw new ArgumentNullException("propertyIds");

			this.appearancePropIds = propertyIds;
			
			if (propertyIds.Length != this.appearanceHolders.Length )
			{
				AppearanceHolder[] oldAppearanceHolders = this.appearanceHolders;

				// make room for a new appearnace
				this.appearanceHolders = new AppearanceHolder[propertyIds.Length];

				int count = Math.Min(propertyIds.Length, oldAppearanceHolders.Length);

				// copy old AppearanceHolders into new array
				for (int i = 0; i < count; i++ )
				{
					this.appearanceHolders[i] = oldAppearanceHolders[i];
				}

				// unhook any extra AppearanceHolders
				for (int i = count; i < oldAppearanceHolders.Length ; i++ )
				{
					if (oldAppearanceHolders[i] != null)
						oldAppearanceHolders[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				}

			}

			this.Appearances = collection;
		}
		#endregion Initialize	
    
		#region Reset

		/// <summary>
		/// Reset all appearances to the deafult states
		/// </summary>
		public void Reset()
		{
			for (int i = 0; i < this.appearanceHolders.Length ; i++ )
			{
				this.ResetAppearance( i );
			}
		}

		/// <summary>
		/// Reset an individual appearance to the default state
		/// </summary>
		/// <param name="index">Array index for the appearance (e.g. one of the AppearanceIndex constants)</param>
		public void ResetAppearance( int index )
		{
			if ( this.HasAppearance( index ) &&
				 null != this.appearanceHolders[index] )
			{

				this.appearanceHolders[index].Reset();
				this.NotifyPropChange( this.appearancePropIds[ index ] );
			}
		}

		#endregion // Reset


		#region MergeAppearance

		/// <summary>
		/// Merges the properties on the Appearance at the requested index into an AppearanceData <see cref="AppearanceData"/> structure
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b>It is useful to to preinitialize the <b>requestedPropFlags</b> value with the flags for all of the appearance properties that are of interest.
		/// You do this to bypass resolving any properties that are not initialized on the <b>Appearance</b> object. For example, if you are only interested in the font and forecolor,
		/// then the <b>RequestedPropFlags</b> value should have the FontName, FontSize, FontBold, FontItalic, FontUnderline and FontStrikeout and ForeColor flags initialized. This allows the merging
		/// code to operate as fast as possible.</p>
		/// </remarks>
		/// <param name="index">Requested appearance index.</param>
		/// <param name="appearanceData">Upon return, the structure contains the resolved appearance properties.</param>
		/// <param name="requestedPropFlags">Identifies the appearance properties to resolve</param>
		public void MergeAppearance( int index, ref AppearanceData appearanceData, ref AppearancePropFlags requestedPropFlags )
		{
			AppearanceBase appear = this.GetAppearanceIfAllocated( index );

			if ( null != appear )
				appear.MergeData( ref appearanceData, ref requestedPropFlags );
		}
		#endregion //MergeAppearance

		#region SetAppearance

		/// <summary>
		/// Set an appearance at a specified index
		/// </summary>
		/// <param name="index">Index to which the provided appearance will be set. See AppearanceIndex constants for standard Index values.</param>
		/// <param name="appearance">Appearance to add to the specified index</param>
		public void SetAppearance( int index, AppearanceBase appearance )
		{
			// this should be done in set appearance, but we would 
			// need to know that Resets can't call this method.
			if (  this.appearanceHolders[index] == null )
			{
				this.appearanceHolders[index] = new AppearanceHolder();
				this.appearanceHolders[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( ( null != appearance && false == this.appearanceHolders[ index ].HasAppearance ) ||
				 appearance != this.appearanceHolders[index].Appearance )
			{
				this.appearanceHolders[index].Collection = this.Appearances;
				this.appearanceHolders[index].Appearance = appearance;
				this.NotifyPropChange( this.appearancePropIds[ index ], null );
			}
			

		}

		#endregion //SetAppearance	

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any property is set.
		/// </summary>
		/// <returns>Returns true if any property is set.</returns>
		public bool ShouldSerialize()
		{
			for (int i = 0; i < this.appearanceHolders.Length; i++)
			{
				if (this.ShouldSerializeAppearance(i))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns true if the specified appearance property is set.
		/// </summary>
        /// <param name="index">Index to which the provided appearance will be set. See AppearanceIndex constants for standard Index values.</param>
		public bool ShouldSerializeAppearance(int index) 
		{ 
			if (this.HasAppearance(index) )
				return this.GetAppearance(index).ShouldSerialize(); 

			return false;
		}

		#endregion //ShouldSerialize
		
		#region Helpers

		private AppearanceBase GetAppearanceIfAllocated( int index )
		{
			if ( null != this.appearanceHolders )
			{
				AppearanceHolder holder = this.appearanceHolders[index];

				if ( null != holder && holder.HasAppearance )
					return holder.Appearance;
			}

			return null;
		}

		#endregion // Helpers

		#endregion


		#region OnDispose

		/// <summary>
		/// Called from Dispose to allow derived classes to cleanup
		/// </summary>
		protected override void OnDispose() 
		{
			// cleanup any object this class may own.  Then call base.OnDispose to allow
			// this object to be GC'd
			//
			if (this.appearanceHolders != null )
			{
				for (int i = 0; i < this.appearanceHolders.Length ; i++ )
				{
					if (this.appearanceHolders[i] != null )
					{
						// unhook from property change notificitaions
						this.appearanceHolders[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;

						// Reset the holder so that it clears its reference to itself.
						// The appearance was allocated by the holder itself and not an
						// AppearancesCollection so we need to call reset on the holder
						// so that it releases the resolved appearance window reference.
						this.appearanceHolders[i].Reset();

						this.appearanceHolders[i] = null;
					}
				}
			}


			base.OnDispose();
        }
		#endregion // OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property on a sub object has changed.
		/// </summary>
		/// <param name="propChange">Incoming change notification.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange) 
		{ 
			int appearanceIndex = -1;

			// find if its one of our appearances
			for (int i = 0; i < this.appearanceHolders.Length ; i++ )
			{
				if( this.HasAppearance(i) && this.GetAppearance(i).Equals(propChange.Source) )
				{
					appearanceIndex = i;
					break;
				}
			}

			if ( appearanceIndex >= 0 &&
				 this.appearancePropIds != null )
				this.NotifyPropChange( this.appearancePropIds[appearanceIndex], propChange );
			else
				this.NotifyPropChange(propChange);

		}
		#endregion // OnSubObjectPropChanged
	}
}
