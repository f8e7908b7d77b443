using System;
using System.Resources;
using Infragistics.Shared;

/// <summary>
/// Holds the resource customizer used by the assembly.
/// </summary>
internal class ResourceCustomizerLocator {

    internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
}

namespace Infragistics.Win.UltraWinEditors {
    /// <summary>
    /// Provides an assembly-wide method for obtaining strongly-typed, culture-specific resources.
    /// </summary>
    /// <example>
    /// Loading a String Resource
    /// <code>
    /// Resources.GetString("ArgumentException_FormatSpecifier_InvalidType");
    /// Would load the string localized for the current UI culture with the name
    /// "ArgumentException_FormatSpecifier_InvalidType" from the String Resource
    /// Table. The next time you call this static method, you will get the string 
    /// localized for the current UI culture.
    ///
    /// Loading a String Resource with arguments/parameters
    /// Resources.GetString("ArgumentException_FormatSpecifier_InvalidType", arg1, arg2);
    /// </code>
    /// </example>
    public class Resources {

        /// <summary>
        /// Constructor
        /// </summary>
        private Resources() {}

        /// <summary>
        /// Access to the assembly's resources.
        /// </summary>
        /// <value>Read-Only</value>
        /// <example>
        /// The property looks like:
        /// <code>
        /// public static ResourceCustomizer Customizer {
        ///		get {
        ///			return ResourceCustomizerLocator.Customizer;
        ///		}
        ///	}
        /// </code>
        /// </example>
        public static ResourceCustomizer Customizer {
            get {
				return global::ResourceCustomizerLocator.Customizer;
            }
        }

        
        /// <summary>
        /// Returns text from the assembly's embedded resource, localized 
        /// for the current System.Threading.Thread.CurrentUICulture.
        /// </summary>
        /// <param name="name">Name of string resource to retrieve.</param>
        /// <param name="args">Values to replace in formatted string.</param>
        /// <returns>A copy of the string formatted using the current UI culture.</returns>
        public static string GetString(string name, params object[] args) {
            return SR.GetString( name, args );
        }

        /// <summary>
        /// Returns text from the current embedded Strings resource file, localized 
        /// for the current System.Threading.Thread.CurrentUICulture.
        /// </summary>
        /// <param name="name">Name of string resource to retrieve.</param>
        /// <returns>A copy of the requested string.</returns>
        public static string GetString( string name ) {
            return SR.GetString( name );
        }

		/// <summary>
		///	Returns the embedded resource image or other object.
		/// </summary>
		/// <param name="name">Name of object resource to retrieve</param>
		/// <returns>The requested resource object.</returns>
        public static object GetObject( string name ) {
            return SR.GetObject( name );
        }

    }
}
