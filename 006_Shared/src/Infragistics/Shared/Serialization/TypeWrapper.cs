using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// This structure is used to wrap a Type object when serializing exporter and designer
	/// components.
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
	[Serializable()]
	public struct TypeWrapper : IObjectReference
	{
		#region Private Members

		private string assemblyQualifiedName;
		private string fullName;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="type">The Type that is to be wrapped.</param>
		public TypeWrapper( System.Type type )
		{
			if ( type == null )
				throw new ArgumentNullException( "type", "A valid type must be specified" );

			this.fullName = type.FullName;
			this.assemblyQualifiedName = type.AssemblyQualifiedName;

		}

		#endregion // Constructor

		#region IObjectReference Members

		[SecurityPermission( SecurityAction.LinkDemand, SerializationFormatter=true )]
		object IObjectReference.GetRealObject( StreamingContext context )
		{
            return this.GetResolvedType();
		}

		#endregion // IObjectReference Members

		#region Properties

		/// <summary>
		/// Returns the assembly qualified name of the Type that is wrapped.
		/// </summary>
		public string AssemblyQualifiedName
		{
			get
			{
				return this.assemblyQualifiedName;
			}
		}

		/// <summary>
		/// Returns the full name of the Type that is wrapped.
		/// </summary>
		public string FullName
		{
			get
			{
				return this.fullName;
			}
		}

		#endregion // Properties

        #region GetResolvedType

        /// <summary>
        /// Returns the resolved type of this wrapper
        /// </summary>
        internal Type GetResolvedType()
        {
            return Binder.BindToTypeImpl(this.assemblyQualifiedName, this.fullName);
        }

        #endregion // GetResolvedType

	}
}
