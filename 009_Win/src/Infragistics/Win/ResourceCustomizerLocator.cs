using System;

using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// 	<para>
	///     Provides the Singleton instance of this assembly's ResourceCustomizer class.  Usage details described therein.
	/// 	</para>
	///		<seealso cref="ResourceCustomizer"/>
	/// </summary>
	/// <remarks>
	///		<para class="body">
	/// 	This class uses the "Singleton" pattern - the application and its services should
	/// 	see at most one instance of this class.
	/// 	</para>
	/// </remarks>
	[ System.Runtime.InteropServices.ComVisible( false ) ]
	public sealed class Resources
	{
		private Resources()
		{
		}
		
		/// <summary>
		/// 	Returns an instance of this DLL's ResourceCustomizer class, through which localization of the DLL may be accomplished.
		/// </summary>
		/// <remarks>
		///		<para class="body">
		/// 	The ResourceCustomizer class provides methods for:
		/// 	<list type="bullet">
		///		<item>
		///     setting custom text for the resource strings
		///     </item>
		///	    <item>
		///     querying for the default values of the resource strings
		///     </item>
		///	    <item>
		///     enabling or disabling the current custom text settings
		///     </item>
		///		</list>
		///		</para>
		///		<seealso cref="ResourceCustomizer"/>
		/// </remarks>
		public static ResourceCustomizer Customizer
		{
			get { return ResourceCustomizerLocator.Customizer; }
		}

		public static string GetString(string name, params object[] args)
		{
			return SR.GetString( name, args );
		}
		/// <summary>
		/// Resolves and returns a string resource value with the specified key
		/// </summary>
		/// <param name="name"><B>String</B> value representing the name/key of the string resource.</param>
		/// <returns><B>String</B> resource value if successful.</returns>
		public static string GetString(string name)
		{
			return SR.GetString( name );
		}
	
		public static object GetObject( string name )
		{
			return SR.GetObject(name);
	}
	}
}

internal class ResourceCustomizerLocator
{
    static internal readonly Infragistics.Shared.ResourceCustomizer  Customizer = new Infragistics.Shared.ResourceCustomizer();
}
