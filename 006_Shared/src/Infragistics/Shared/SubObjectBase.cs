using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;

namespace Infragistics.Shared
{
	#region SubObjectBase

	/// <summary>
	/// Base class for sub objects that notify listeners of property changes and disposal and carry a Tag.
	/// </summary>
	public abstract class SubObjectBase : DisposableObject
	{
		#region Constants

		/// <summary>
		/// Name used when serializing the Tag.
		/// </summary>
		protected const string TagSerializationName = "Tag";

		#endregion // Constants

		#region Member Variables

		private SubObjectPropChangeEventHandler propChangedDelegate;
		private SubObjectDisposedEventHandler disposedDelegate;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		/// <summary>
		/// Holds the value of the Tag property.
		/// </summary>
		protected object tagValue;

		private string forceApplyResources;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Standard constructor.
		/// </summary>
		protected SubObjectBase()
		{
		}

		#endregion // Constructor

		#region Events

		/// <summary>
		/// Occurs when a property of the object has changed.
		/// </summary>
		[Browsable(false)]
		public event SubObjectPropChangeEventHandler SubObjectPropChanged
		{
			add
			{
				if ( this.propChangedDelegate == null )
				{
					this.propChangedDelegate = value;
					return;
				}

				this.propChangedDelegate += value;
			}
			remove
			{
				if ( this.propChangedDelegate != null )
					this.propChangedDelegate -= value;
			}
		}

		/// <summary>
		/// Occurs when the object is disposed.
		/// </summary>
		[Browsable(false)]
		public event SubObjectDisposedEventHandler SubObjectDisposed
		{
			add
			{
				if ( this.disposedDelegate == null )
				{
					this.disposedDelegate = value;
					return;
				}

				this.disposedDelegate += value;
			}
			remove
			{
				if ( this.disposedDelegate != null )
					this.disposedDelegate -= value;
			}
		}

		#endregion // Events

		#region Property Change Notification

		/// <summary>
		/// Returns a handler, created on first use, that calls <see cref="OnSubObjectPropChanged"/>.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChange">Information about the change.</param>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
		}

		/// <summary>
		/// Called when a property of this object has changed.
		/// </summary>
		/// <param name="propChange">Information about the change.</param>
		protected virtual void OnObjectPropChanged( PropChangeInfo propChange )
		{
		}

		/// <summary>
		/// Notifies listeners that a property has changed.
		/// </summary>
		/// <param name="propId">Identifies the property that changed.</param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void NotifyPropChange( Enum propId )
		{
			this.NotifyPropChange( new PropChangeInfo( this, propId, null ) );
		}

		/// <summary>
		/// Notifies listeners that a property has changed as a result of another change.
		/// </summary>
		/// <param name="propId">Identifies the property that changed.</param>
		/// <param name="trigger">The change that caused this one.</param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void NotifyPropChange( Enum propId, PropChangeInfo trigger )
		{
			this.NotifyPropChange( new PropChangeInfo( this, propId, trigger ) );
		}

		/// <summary>
		/// Notifies listeners of the specified change.
		/// </summary>
		/// <param name="trigger">The change to pass on.</param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void NotifyPropChange( PropChangeInfo trigger )
		{
			if ( this.propChangedDelegate != null )
			{
				this.VerifyNotDisposed();
				this.propChangedDelegate( trigger );
			}

			this.OnObjectPropChanged( trigger );
		}

		#endregion // Property Change Notification

		#region Tag

		/// <summary>
		/// Gets or sets an object that holds user data for this object.
		/// </summary>
		[LocalizedDescription("LD_SubObjectBase_P_Tag")]
		[Editor(typeof(PrimitiveTypeUITypeEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(PrimitiveTypeConverter))]
		public virtual object Tag
		{
			get { return this.tagValue; }
			set
			{
				this.tagValue = value;
				this.NotifyPropChange( NotifyId.Tag );
			}
		}

		/// <summary>
		/// Returns true if the Tag holds a value that should be serialized.
		/// </summary>
		/// <returns>True if the Tag should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeTag()
		{
			if ( this.tagValue == null )
				return false;

			if ( this.tagValue is string )
				return ((string)this.tagValue).Length > 0;

			return Serialization.Utils.IsSafelySerializable( this.tagValue );
		}

		/// <summary>
		/// Determines if this object needs to be serialized: here, if its Tag does; derived objects add their own state.
		/// </summary>
		/// <returns>True if the object should be serialized.</returns>
		public virtual bool ShouldSerialize()
		{
			return this.ShouldSerializeTag();
		}

		/// <summary>
		/// Clears the Tag.
		/// </summary>
		protected void ResetTag()
		{
			this.tagValue = null;
			this.NotifyPropChange( NotifyId.Tag );
		}

		/// <summary>
		/// Sets the Tag without sending a change notification.
		/// </summary>
		/// <param name="tagValue">The new value of the Tag.</param>
		protected void InitializeTag( object tagValue )
		{
			this.tagValue = tagValue;
		}

		#endregion // Tag

		#region OnDispose

		/// <summary>
		/// Notifies listeners that the object is being disposed and releases the Tag.
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.disposedDelegate != null )
				this.disposedDelegate( this );

			this.tagValue = null;
		}

		#endregion // OnDispose

		#region Tag Serialization

		/// <summary>
		/// Serializes the Tag under the specified name if it should be serialized.
		/// </summary>
		/// <param name="info">The serialization info to write to.</param>
		/// <param name="name">The name to store the Tag under.</param>
		protected void SerializeTag( SerializationInfo info, string name )
		{
			if ( !this.ShouldSerializeTag() )
				return;

			Serialization.Utils.SerializeObjectProperty( info, name, this.Tag );
		}

		/// <summary>
		/// Serializes the Tag under the default name if it should be serialized.
		/// </summary>
		/// <param name="info">The serialization info to write to.</param>
		protected void SerializeTag( SerializationInfo info )
		{
			this.SerializeTag( info, TagSerializationName );
		}

		/// <summary>
		/// Restores the Tag from a serialization entry.
		/// </summary>
		/// <param name="entry">The entry that holds the Tag.</param>
		protected void DeserializeTag( SerializationEntry entry )
		{
			this.DeserializeTagHelper( entry.Value );
		}

		/// <summary>
		/// Restores the Tag stored under the specified name.
		/// </summary>
		/// <param name="info">The serialization info to read from.</param>
		/// <param name="name">The name the Tag was stored under.</param>
		protected void DeserializeTag( SerializationInfo info, string name )
		{
			object value = info.GetValue( name, typeof(object) );
			this.DeserializeTagHelper( value );
		}

		/// <summary>
		/// Restores the Tag stored under the default name.
		/// </summary>
		/// <param name="info">The serialization info to read from.</param>
		protected void DeserializeTag( SerializationInfo info )
		{
			this.DeserializeTag( info, TagSerializationName );
		}

		private void DeserializeTagHelper( object value )
		{
			this.tagValue = Serialization.Utils.DeserializeObjectHelper( value );
		}

		#endregion // Tag Serialization

		#region ForceApplyResources

		/// <summary>
		/// For internal use only. An object with properties of the Appearance type always has the form's resources
		/// applied to it (the images of its appearances are kept there).
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ForceApplyResources
		{
			get { return null == this.forceApplyResources && this.IsAppearanceObject ? string.Empty : this.forceApplyResources; }
			set { this.forceApplyResources = value; }
		}

		/// <summary>
		/// Indicates if there are custom properties that are of the Appearance type.
		/// </summary>
		protected virtual bool IsAppearanceObject
		{
			get { return false; }
		}

		#endregion // ForceApplyResources

		#region NotifyId

		/// <summary>
		/// Identifies the properties of <see cref="SubObjectBase"/> in change notifications.
		/// </summary>
		public enum NotifyId : int
		{
			/// <summary>
			/// The Tag property.
			/// </summary>
			Tag = 0x01000000,

			/// <summary>
			/// The Key property.
			/// </summary>
			Key = 0x02000000,

			/// <summary>
			/// A sub object held by the object changed.
			/// </summary>
			SubObject = 0x04000000,
		}

		#endregion // NotifyId
	}

	#endregion // SubObjectBase
}
