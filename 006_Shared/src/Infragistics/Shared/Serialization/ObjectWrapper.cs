using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Security.Permissions;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// A serializable struct that will serialize and deserialize an object whose <see cref="Value"/>
	/// is assigned within this struct.
	/// </summary>
	/// <remarks>
	/// <p class="body">ObjectWrapper can be wrapped in an object that needs to serialize and/or deserialize an object but
	/// <see cref="ISerializable"/> is not needed for this purpose. ObjectWrapper will return the object assigned to its
	/// <see cref="Value"/> property upon deserialization. If <see cref="Value"/> returns null during serialization or has not
	/// been assigned, an exception will be thrown. This was implemented as a struct to insure that if no other type information
	/// were serialized, that information would still be serialized as a member of the <see cref="ObjectWrapper"/> struct. By using
	/// ObjectWrapper to serialize and/or deserialize an object, one can save some storage size on all containers for serialization
	/// data.</p>
	/// </remarks>
	[Serializable]
	[ComVisible(false)]
	public struct ObjectWrapper : IObjectReference
	{
		#region Private Struct Members

		/// <summary>
		/// This member can be serialized for this struct. It can be assigned using the <see cref="ObjectWrapper( object )">constructor</see>.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object objectValue;

		#endregion Private Struct Members

		#region Constructor

		/// <summary>
		/// Constructs a new instance of ObjectWrapper that can serialize and deserialize and object
		/// by wrapping it within this declarative struct.
		/// </summary>
		/// <param name="value">The object to wrap.</param>
		public ObjectWrapper(object value)
		{
			if (!Utils.IsSafelySerializable(value))
				throw new System.NotSupportedException("Only simple types may be wrapped");

			this.objectValue = value;
		}

		#endregion Constructor

		#region IObjectReference Members

		[ SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		object IObjectReference.GetRealObject(StreamingContext context)
		{
			return this.objectValue;
		}

		#endregion IObjectReference Members

		#region Value

		/// <summary>
		/// This is the object that should be serialized and it will be returned during
		/// deserialization.
		/// </summary>
		/// <value>The wrapped object.</value>
		public object Value
		{
			get
			{
				return objectValue;
			}
		}

		#endregion Value

		/// <summary>
		/// Returns a string describing information about this instance.
		/// </summary>
		/// <returns>A formatted string describing information about this instance.</returns>
		public override string ToString()
		{
			if (this.Value != null)
			{
				return string.Format("ObjectWrapper: Value = {0}, Type = {1}", this.Value.ToString(), this.Value.GetType().ToString());
			}

			return base.ToString();
		}
	}
}
