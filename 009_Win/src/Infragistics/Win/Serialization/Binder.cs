using System;
using System.Reflection;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;

namespace Infragistics.Win.Serialization
{
	/// <summary>
	/// Binder attribute; used to resolve alternate type and assembly names.
	/// </summary>
	public class Binder : Infragistics.Shared.Serialization.Binder
	{
		/// <summary>
		/// Binds to the type.
		/// </summary>
		/// <param name="assemblyName">Name of the assembly.</param>
		/// <param name="typeName">Name of the type.</param>
		/// <returns>The resolved type.</returns>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override Type BindToType(string assemblyName, string typeName)
		{
			if ( assemblyName == null || ! assemblyName.StartsWith( "Infragistics.Win" ) )
				return base.BindToType(assemblyName, typeName);

			
			Type type = null;

			try
			{
				assemblyName = typeof(Appearance).Assembly.FullName;
			}
			catch ( Exception )
			{
				assemblyName = AssemblyRef.BinderAssemblyName;
			}
			type = Type.GetType( string.Format( "{0}, {1}", typeName, assemblyName ) );

			// the successs of the above code to get the type, in which case there is no need to do the standard binding mechanism
			if ( type == null )
				return base.BindToType( assemblyName, typeName );

			return type;
		}

		
	}
}
