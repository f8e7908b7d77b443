/*
 * Provides localized strings and objects for the grid from resource tables embedded in the
 * assembly that contains SR, through one shared instance created on first use. Every GetString
 * overload ends in GetStringHelper, which first asks the resource customizer for an override, then
 * searches the resource managers in order, then formats the result with any arguments.
 * GetUncustomizedString takes the same path but skips the customizer. GetObject searches the same
 * managers without customization or formatting.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace Infragistics.Shared
{
	internal sealed class SR
	{
		// Fields
		private static SR loader;
		private System.Resources.ResourceManager[] resources;

		// Methods
		private SR()
		{
            // This assumes that the expected resource exists in the same assembly as the calling class/type.
            // The value is a semi-colon delimited string identifying all the resource objects to load.
            //
            string assemblyManifestName = "Infragistics.Win.UltraWinGrid.strings";

            // Splitting on ';' lets the name list several resource tables. Here it yields a single
            // name, so resources holds one manager.
            string[] resourceNames = assemblyManifestName.Split(';');
			// Empty entries are counted out first so the array is sized exactly and has no null
			// slots for the lookups to hit.
			int adjustedCount = 0;
			foreach (string resourceName in resourceNames)
				if (resourceName != null && resourceName.Length > 0)
					adjustedCount++;

            resources = new ResourceManager[ adjustedCount ];

            // Resource tables are looked up in the assembly that defines SR, not in the caller's
            // assembly.
            Assembly asm = this.GetType().Assembly;

            int absoluteIndex = 0;
			foreach (string resourceName in resourceNames)
			{
				if (resourceName != null && resourceName.Length > 0)
					resources[absoluteIndex++] = new ResourceManager(resourceName, asm);
            }
		}

		private static SR GetLoader()
		{
			// The outer check avoids taking the lock once the loader exists. The inner check stops
			// two threads that both saw null from each building a loader.
			if (loader == null)
			{
				System.Type type = typeof(SR);
				System.Threading.Monitor.Enter(type);
				try
				{
					if (loader == null)
					{
						loader = new SR();
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(type);
				}
			}
			return loader;
		}

		public static string GetString( string name )
		{
			return GetString( null, name );
		}

		public static string GetString( string name, params object[] args )
		{
			return GetString( null, name, args );
		}

		public static string GetString( System.Globalization.CultureInfo culture, string name )
		{
			return GetString( culture, name, null );
		}

		public static string GetString( CultureInfo culture, string name, params object[] args )
		{
			return GetStringHelper( true, culture, name, args );
		}

		private static string GetStringHelper( bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args)
        {
            string str = null;

			// Only the customized path consults the customizer, and any override it returns
			// bypasses the resource tables entirely.
			if (allowCustomizedStrings)
				str = global::ResourceCustomizerLocator.Customizer.GetCustomizedString(name);

			if ( str == null )
			{
				SR sysSR = SR.GetLoader();
				if (sysSR == null)
				{
					return string.Empty;
				}
				str = sysSR.GetString(name, culture);
				// A name found in no table becomes an empty string, so callers of GetString never
				// receive null.
				if (str == null)
				{
					str = string.Empty;
				}
			}
			// Strings of two characters or fewer are returned unformatted, since they cannot hold
			// a placeholder such as {0}. A format failure is swallowed and the unformatted text is
			// returned.
			if ((args != null) && (args.Length > 0) && (str.Length > 2))
			{
				try
				{
					str = string.Format(null, str, args);
				}
				catch
				{
				}
			}
			return str;
		}

		private string GetString(string name, CultureInfo culture)
		{
			// The first manager that knows the name wins, so earlier tables in the list take
			// precedence over later ones.
			foreach( ResourceManager resourcemanager in resources )
			{
				string str = resourcemanager.GetString(name, culture);

				if (str != null)
					return str;
            }

			return null;
		}

		public static string GetUncustomizedString( string name )
		{
			return SR.GetUncustomizedString( null, name );
		}

		public static string GetUncustomizedString( string name, params object[] args)
		{
			return SR.GetUncustomizedString( null, name, args );
		}

        public static string GetUncustomizedString(CultureInfo culture, string name)
        {
            return SR.GetUncustomizedString( culture, name, null );
        }

        /// <summary>
        /// Retrieves an uncustomized string.
        /// </summary>
        /// <param name="culture">The desired localization culture or null for default</param>
        /// <param name="name">String resource ID</param>
        /// <param name="args">Strings for inserting into message</param>
        /// <returns>String retrieved from resources</returns>
        public static string GetUncustomizedString(CultureInfo culture, string name, params object[] args)
        {
            return SR.GetStringHelper( false, culture, name, args );
        }

        public static object GetObject(string name)
        {
            return SR.GetObject( null, name );
        }

        public static object GetObject(CultureInfo culture, string name)
		{
            SR sysSR = SR.GetLoader();
			if (sysSR == null)
			{
				return null;
			}
			// Returns null when no table has the name, unlike GetString, which returns an empty
			// string.
			return sysSR.GetObject(name, culture);
		}

		private object GetObject(string name, CultureInfo culture)
		{
			foreach( ResourceManager resourcemanager in resources )
			{
				object resource = resourcemanager.GetObject(name, culture);

				if (resource != null)
					return resource;
            }

			return null;
		}
	}

}
