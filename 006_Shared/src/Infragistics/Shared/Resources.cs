using System.Resources;
using System.Runtime.InteropServices;

namespace Infragistics.Shared
{
	/// <summary>
	/// Helper class used for accessing a customized string from the ResourceCustomizer
	/// </summary>
	[  System.Runtime.InteropServices.ComVisible(false) ]
	public sealed class Resources
	{
		#region Private Constructor
		private Resources() {}
		#endregion Private Constructor

		#region Private Static Properties

		#region Customizer
		/// <summary>
		/// Gets the global instance of the customizer
		/// </summary>
		public static ResourceCustomizer Customizer 
		{ 
			get { return ResourceCustomizerLocator.Customizer; }
		}
		#endregion Customizer

		#endregion Private Static Properties
		
		
		#region Public Static Methods

		#region GetString
		/// <summary>
		/// Returns the string for the specified resource.
		/// </summary>
		/// <param name="name">Name of the string</param>
		/// <param name="args">Arguments to be replaced in the string, indicated by a pound symbol ('#').</param>
		public static string GetString(string name, params object[] args)
		{
			return SR.GetString(name, args);
		}

        /// <summary>
        /// Returns the string for the specified resource.
        /// </summary>
        /// <param name="name">Name of the string</param>
		public static string GetString(string name)
		{
			return SR.GetString(name);
		}

		#endregion GetString

		#region GetObject
		/// <summary>
		/// Returns the object value for the specified resource.
		/// </summary>
		/// <param name="name">Name of the resource.</param>
		public static object GetObject(string name)
		{
			return SR.GetObject(name);
		}
		#endregion GetObject

		#endregion Public Static Methods
	}
}
