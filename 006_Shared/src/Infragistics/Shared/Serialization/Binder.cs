using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel.Design;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Infragistics.Shared.Serialization
{	
	/// <summary>
	/// Binder used for expoter/designers and also used in serialization/deserialization. 
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class Binder : System.Runtime.Serialization.SerializationBinder
	{
		[System.ThreadStatic()]
		private static Hashtable assemblyTypes = null;

		[SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]		
		public override Type BindToType( string assemblyName, string typeName )
		{
			AssemblyItem ti = new AssemblyItem( assemblyName, typeName );

			Type type;
			if ( false == this.typeList.TryGetValue( ti, out type ) )
			{
				type = Binder.BindToTypeImpl( assemblyName, typeName );

				this.typeList.Add( ti, type );
			}

			return type;
		}

		#region Struct AssemblyItem

		private struct AssemblyItem
		{
			private string assemblyName;
			private string typeName;

			public AssemblyItem( string assemblyName, string typeName )
			{
				this.assemblyName = assemblyName;
				this.typeName = typeName;
			}

			public override bool Equals( object obj )
			{
				if ( obj is AssemblyItem )
				{
					AssemblyItem ti = (AssemblyItem)obj;
					return ti.typeName == this.typeName && ti.assemblyName == this.assemblyName;
				}
				else
					return base.Equals( obj );
			}

			public override int GetHashCode()
			{
				return this.typeName.GetHashCode( );
			}
		}

		#endregion // Struct AssemblyItem

		private Dictionary<AssemblyItem, Type> typeList = new Dictionary<AssemblyItem, Type>( );

		internal static Type BindToTypeImpl( string assemblyName, string typeName )
		{
			Type type = null;

			// Types from the shared assembly (or with no assembly name) are resolved against
			// the assembly currently loaded, whatever its version or name suffix.
			//
			if ( null == assemblyName || assemblyName.StartsWith( "Infragistics.Shared" ) )
			{
                try
                {
                    assemblyName = typeof(SubObjectBase).Assembly.FullName;
                }
                catch
                {
                    assemblyName = AssemblyRef.BinderAssemblyName;
                }
			}
			else
			{
				// Iterate over the appdomain's assemblies and find the type.
				//
				Type foundType = null;
				Assembly[ ] allAssemblies = AppDomain.CurrentDomain.GetAssemblies( );
				foreach ( Assembly assembly in allAssemblies )
				{
					foundType = Binder.FindType( assembly, assemblyName, typeName );
					if ( null != foundType )
						return foundType;
				}
			}

			string simpleName = assemblyName;
			if ( null != assemblyName && -1 != assemblyName.IndexOf( ',' ) 
				&& assemblyName.StartsWith( "Infragistics" ) )
				simpleName = assemblyName.Split( new char[] { ',' } )[ 0 ];

			// If the simple name is an Infragistics assembly of the current version then first
			// try to locate the type by the simple name.
			//
			if ( simpleName.StartsWith( "Infragistics" ) &&
				simpleName.EndsWith( AssemblyVersion.MajorMinor ) )
			{
				type = Type.GetType( string.Format("{0}, {1}", typeName, simpleName ) );
			}

			if ( null == type )
			{
				// Search the already loaded assemblies ourselves, since Type.GetType( ) would
				// load the assembly again instead of using an already loaded one.
				Type foundType = null;
				Assembly[ ] allAssemblies = AppDomain.CurrentDomain.GetAssemblies( );
				foreach ( Assembly assembly in allAssemblies )
				{
					// Pass in null for the assemblyName so the type is looked up in every
					// assembly regardless of the fully-qualified assembly name.
					//
					foundType = Binder.FindType( assembly, null, typeName );

					if ( null != foundType )
						return foundType;
				}
			}

			//
			// If the type hasn't been found in the already loaded assemblies, call Type.GetType( ) to
			// try to directly locate the type, which may cause the assembly to be loaded.
			//
			// First see if simple name work for the type.
			type = Type.GetType( string.Format("{0}, {1}", typeName, simpleName ) );

			if ( null == type )
			{
				// Otherwise call Type.GetType( ) to attempt to load the type with the fully
				// qualified assembly name.
				type = Type.GetType( string.Format("{0}, {1}", typeName, assemblyName ) );
			}

			return type;
		}

		private static Type FindType( Assembly assembly, string assemblyName, string typeName )
		{
			// The passed in assemblyName could look like "System.Windows.Forms, Version=1.0.5000.0, Culture=neutral".
			// assembly.GetName( ).ToString( ) generates the full name including the public key token
			// while assembly.GetName( ).Name just returns the simple name. So compare both
			// assembly.GetName( ).Name and assembly.GetName( ).ToString( ) to the assemblyName.
			//
			if ( null == assemblyName || assembly.GetName( ).ToString( ) == assemblyName
				|| assembly.GetName( ).Name == assemblyName )
			{
				#region Hastable
				// It's very costly to iterate through all of the assembly types in search of a
				// specific match.  Instead, cache each assembly type collection into a hashtable,
				// keyed by the assembly name, and return the type that was asked for.
				//
				string key = assembly.GetName( ).Name;
				if ( null != key && key.Length > 0 )
				{
					if ( null == assemblyTypes )
						assemblyTypes = new Hashtable( );

					Hashtable types = (Hashtable)assemblyTypes[ key ];

					if ( null == types )
					{
						Type[ ] allTypes;
						// Types of a reflection-only assembly are not enumerated.
						//
						if ( assembly.ReflectionOnly )
						{
							allTypes = new Type[ 0 ];
						}
						else
						{
							try
							{
								allTypes = assembly.GetTypes( );
							}
							catch ( ReflectionTypeLoadException exception )
							{
								allTypes = exception.Types;
							}
							catch { allTypes = new Type[ 0 ]; }
						}

						assemblyTypes[ key ] = types = new Hashtable( allTypes.Length );

						for ( int i = 0; i < allTypes.Length; i++)
						{
							// allTypes may contain a null item too. Just check
							// for null before adding to the hashtable.
							//
							if ( null != allTypes[ i ] )
								types.Add( allTypes[ i ].FullName, allTypes[ i ] ); 
						}
					}

					return (Type)types[ typeName ];
				}
				else
				{
					// If the assembly is reflection-only then we won't be able to get the types
					// in it.
					//
					if ( assembly.ReflectionOnly )
						return null;

					Type[ ] allTypes = null;

					try { allTypes = assembly.GetTypes( ); }
					catch ( ReflectionTypeLoadException exception )
					{
						allTypes = exception.Types;
					}
					catch { allTypes = null; }

					// Iterate through each type in this module and return the type that matches
					// the type name.
					//
					if ( null != allTypes )
					{
						for ( int i = 0; i < allTypes.Length; i++ )
						{
							// allTypes may contain a null entry. Check for null before comparing.
							//
							if ( null != allTypes[i] && allTypes[ i ].FullName == typeName )
								return allTypes[ i ];
						}
					}
				}
				#endregion //Hastable
			}

			// Function was unable to locate a type so return null;
			//
			return null;
		}
    
	}
}
