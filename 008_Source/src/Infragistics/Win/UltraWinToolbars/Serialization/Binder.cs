#region Using directives

using System;
using System.Security.Permissions;

#endregion // Using

namespace Infragistics.Win.UltraWinToolbars.Serialization
{
	/// <summary>
	/// A custom binder class used to bind classes from different versions and determine the appropriate type
	/// information to allow the objects to instantiate during the deserialization process.
	/// </summary>
	public class Binder : Infragistics.Win.Serialization.Binder
    {
      	/// <summary>
		/// Called to determine the typing information to use when the object is deserialized.
		/// </summary>
		/// <param name="assemblyName">The original fully-qualified name of the assembly containing the serialized
		/// sub-class</param>
		/// <param name="typeName">The original name of the serialized sub-class.</param>
		/// <returns>A serialized class.</returns>
		/// <seealso cref="Infragistics.Win.Serialization.Binder.BindToType"/>
		[SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
		public override System.Type BindToType( string assemblyName, string typeName )
		{
			if ( assemblyName == null ||
				 assemblyName.StartsWith( "Infragistics.Win.UltraWinToolbars" ) == false )
				return base.BindToType( assemblyName, typeName );

			Type object_type = null;

			try
			{
				assemblyName = typeof( UltraToolbarsManager ).Assembly.FullName;
			}
			catch
			{
				assemblyName = "Pelvalio.Win.UltraWinToolbars.v10.2";
			}

			object_type = System.Type.GetType( string.Format( "{0}, {1}", typeName, assemblyName ) );

			if ( object_type == null )
				return base.BindToType( assemblyName, typeName );

			return object_type;
		}
	}
}
