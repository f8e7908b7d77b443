using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{

	/// <summary>
	/// Provides functionality for sharing appearances via a collection.
	/// </summary>
	[
	Serializable,
	EditorBrowsable( EditorBrowsableState.Advanced )
	]
	public class AppearanceHolder 
		: ISerializable, IDeserializationCallback
	{
		#region Member Variables

		private AppearancesCollection collection;
		private AppearanceBase appearance;
		private LinkedAppearance	linkedAppearance;
		private int internalId = 0;			

		private SubObjectPropChangeEventHandler propChangedDelegate;

		// Keep a delegate property change handler that we can hook into suboject's
		// change notifications and avoid creating multiple delegate instances.
		//
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public AppearanceHolder()
		{
		}

		#endregion // Constructor

		#region Event SubObjectPropChanged

		/// <summary>
		/// Occurs when a subobject's property changes.
		/// </summary>
		[ Browsable( false ) ]
		public event SubObjectPropChangeEventHandler SubObjectPropChanged
		{
			add
			{
				if ( null == this.propChangedDelegate )
					this.propChangedDelegate = value;
				else
					this.propChangedDelegate = (SubObjectPropChangeEventHandler)Delegate.Combine( this.propChangedDelegate, value );
			}
			remove
			{
				if ( null != this.propChangedDelegate )
					this.propChangedDelegate = (SubObjectPropChangeEventHandler)Delegate.Remove( this.propChangedDelegate, value );
			}
		}

		#endregion // Event SubObjectPropChanged

		// Keep a delegate instance for the SubObjectPropChanged handler that we can hook onto
		// suboject's change notifications rather than creating multiple instances of the 
		// SubObjectPropChangeEventHandler.
		//
		#region SubObjectPropChangeHandler

		/// <summary>
		/// Returns the SubObjectPropChangeEventHandler that gets fired when subobject's property changes. This member is also useful
		/// for the derived classes to be able to attach this delegate to the subobjects.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get 
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Called when subobject's property changes.
		/// </summary>
		/// <param name="propChange"></param>
		protected void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( null != this.propChangedDelegate )
				this.propChangedDelegate( propChange );
		}

		#endregion // SubObjectPropChangeHandler

		/// <summary>
		/// AppearancesCollection associated with the UltraChart.
		/// </summary>
		public AppearancesCollection Collection
		{
			get{ return this.collection; }
			set{ this.collection = value; }
		}

		#region RootAppearance

		// Add RootAppearance property similar to LinkedBorderColorHolder.RootBorderColorInfo 
		// so that users can check IsInherited flag and tell which appearance attribute is
		// being inherited from.
		//
		/// <summary>
		/// The root resolved appearance. Returns this.Appearance unless this.Appearance is LinkedAppearance
		/// instance in which case it returns the LinkedAppearance.RootAppearance property.
		/// </summary>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public AppearanceBase RootAppearance
		{
			get
			{
				return this.Appearance is LinkedAppearance ? ((LinkedAppearance)this.Appearance).RootAppearance : this.Appearance;
			}
		}

		#endregion // RootAppearance

		#region Appearance

		/// <summary>
		/// Appearance associated with the holder. If this is not set and the appearance id is 
		/// valid, then this property will return an instance of a LinkedAppearance. Otherwise it
		/// will return Appearance with all the properties are in an unresolved state.
		/// </summary>
		public AppearanceBase Appearance
		{
			get
			{
				// return the instance
				if (this.appearance != null)
				{
					// ensure the holder is set. This is needed because it might be lost after a
					// serialize/deserialize
					//
					if (this.appearance.Holder == null)
						this.appearance.Holder = this;

					return  this.appearance;
				}

				// Look up the int ID to see if it is a master appear
				if (this.internalId != 0 &&
					this.collection != null)
				{
					Appearance masterAppearance = this.collection.GetAppearanceFromInternalID( this.internalId );
					
					if (masterAppearance != null)
					{
						// create a link appearance
						this.appearance = new LinkedAppearance( this.internalId );
						((LinkedAppearance)this.appearance).Initialize( masterAppearance );
						this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						this.appearance.Holder = this;
					}
				}

				// If we have a linked appearance, clone it so we don't share the same master 
				// appearance. Clone is required because the root appearance of the linked 
				// appearance could be shared with another holder
				//
				if (this.appearance == null && this.linkedAppearance != null)
				{
					this.appearance = this.linkedAppearance.RootAppearance.Clone() as AppearanceBase;
					this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.appearance.Holder = this;
				}

				if (this.appearance == null )
				{
					this.appearance = new Appearance();
					this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.appearance.Holder = this;
				}

				return this.appearance;
			}
			set
			{
				this.Reset();

				if ( value is LinkedAppearance )
				{
					if ( value.InternalID == 0 )
						this.appearance = ((LinkedAppearance)value).RootAppearance.Clone() as AppearanceBase;
					else
					{
						this.internalId = value.InternalID;
						this.linkedAppearance = value as LinkedAppearance;
						return;
					}

					this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					if ( this.appearance.Holder == null )
						this.appearance.Holder = this;
				}
				else if (   value != null &&
							value.InternalID != 0 &&
							this.Collection != null &&
							this.Collection.Contains( value ) )
				{
					this.internalId = value.InternalID;
					return;
				}
				else
				{
					// Do not clone since we are treating it as absolute now
					//
					this.appearance = value;
					if (this.appearance != null)
					{
						this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						if (this.appearance.Holder == null)
							this.appearance.Holder = this;
					}
				}
			}
		}

		#endregion // Appearance
		
		#region HasAppearance

		/// <summary>
		/// Returns true if there is an appearance that was set.
		/// </summary>
		[ Browsable ( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasAppearance
		{
			get
			{
				if ( null != this.appearance )
					return true;

				return 0 != this.internalId;
			}
		}

		#endregion // HasAppearance

		#region Clone

		/// <summary>
		/// Create a copy of this instance.
		/// </summary>
		public AppearanceHolder Clone()
		{
			AppearanceHolder retVal = null;

			// Use a memberwise clone
			retVal = (AppearanceHolder)this.MemberwiseClone();

			// Make sure we don't re-use the prop change delegates
			retVal.subObjectPropChangeHandler = null;
			retVal.propChangedDelegate = null;

			// Clone the Appearance since its not part of the Appearances collection
			if ( this.appearance != null && ( this.Collection == null || !this.Collection.Contains( this.appearance ) ) )
			{
				retVal.Appearance = (AppearanceBase)((ICloneable)this.appearance).Clone();
				retVal.Appearance.Holder = retVal;
			}
			else
				retVal.appearance = null;

			return retVal;
		}

		#endregion // Clone

		#region ShouldSerialize

		/// <summary>
		/// Returns true if the instance should be serialized.
		/// </summary>
		public bool ShouldSerialize()
		{
			// ensure the instance has an setting
			//
			if ( false == this.HasAppearance )
				return false;

			// if an linked appearance is set, always save the instance id
			//
			if ( this.internalId != 0 )
				return true;

			return this.Appearance.ShouldSerialize();
		}

		#endregion Should Serialize

		#region Reset

		/// <summary>
		/// Resets the property to its initial settings. If an appearance id was assigned, 
		/// then this reference will be removed
		/// </summary>
		public void Reset()
		{
			// unhook the appearance event
			if ( this.appearance != null )
			{
				// reset the holder if this instance is the one that owns it
				if (this.appearance.Holder == this)
					this.appearance.Holder = null;

				this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearance = null;
			}

			this.linkedAppearance = null;
			this.internalId = 0;
		}

		#endregion // Reset

		#region Serialize/Deserialize

		#region Protected Constructor for Deserialization

		/// <summary>
		/// Constructor used during deserialization. 
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		protected AppearanceHolder( SerializationInfo info, StreamingContext context )
		{
			// Enumerate through our serialization info entries and de-serialize
			// their values
			//
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Id":
						this.internalId = (int)Utils.DeserializeProperty( entry, typeof(int), this.internalId);
						break;
					case "Appearance":
						this.appearance = (Appearance)Utils.DeserializeProperty( entry, typeof( Appearance ), this.appearance);
						break;
				}
			}
		}

		#endregion Protected Constructor for Deserialization

		#region GetObjectData

		/// <summary>
		/// Method required by the ISerializable interface and used during serialization, 
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// if an appearance has been set, look to see if the appearance is owned by
			// the appearancescollection
			//
			if ( null != this.appearance && 0 == this.internalId )
			{
				// if the appearance is owned by the collection, serialize the appearance id.
				// otherwise serialize the appearance
				//
				if ( 0 == this.appearance.InternalID ||
					 null == this.Collection ||
					 false == this.Collection.Contains( this.appearance ) )
				{
					if (this.appearance is LinkedAppearance)
						info.AddValue("Appearance", ((LinkedAppearance)this.appearance).RootAppearance );
					else
						info.AddValue("Appearance", this.appearance );
				}
				else
					info.AddValue("Id", this.appearance.InternalID );
			}
			else if (this.internalId != 0)
			{
				info.AddValue("Id", this.internalId );
			}
		}

		#endregion GetObjectData		

		#endregion // Serialize/Deserialize

		#region InitializeFrom

		/// <summary>
		/// Initializes the instance with the same values as another instance.
		/// </summary>
		/// <param name="source">Source instance</param>
		public void InitializeFrom( AppearanceHolder source )
		{
			this.Reset();
			if (source.appearance != null && 
				source.appearance is Appearance && 
				((Appearance)source.appearance).Collection == null )
			{
				if (this.appearance != null )
					this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;					

				this.appearance = source.appearance.Clone() as Appearance;
				this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			else
				this.internalId = source.internalId;
		}

		#endregion // InitializeFrom

		#region IDeserializationCallback Members

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			if ( null != this.appearance )
				this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#endregion
	}
}
