using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// A class used to get resources for the UltraWinStatusBar namespace.
	/// </summary>
	public class Resources
	{
		private Resources()
		{
		}

        /// <summary>
        /// Gets the resource customizer instance for customizing resources.
        /// </summary>
        public static Infragistics.Shared.ResourceCustomizer Customizer
        {
            get { return ResourceCustomizerLocator.Customizer; }
        }

		/// <summary>
		/// Gets a string based on the specified parameters
		/// </summary>
		/// <param name="name">Name of the string to get</param>
		/// <param name="args">Object array of format arguments</param>
		/// <returns>String</returns>
		public static string GetString(string name, params object[] args) 
		{
			return SR.GetString(name, args);
		}
		/// <summary>
		/// Gets a string based on the specified parameters
		/// </summary>
		/// <param name="name">Name of the string to get</param>
		/// <returns>String</returns>
		public static string GetString(string name) 
		{	
			return SR.GetString(name);
		}
		/// <summary>
		/// Gets a resource object based on the specified parameters
		/// </summary>
		/// <param name="name">Name of the item to get</param>
		/// <returns>Object</returns>
		public static object GetObject(string name) 
		{
			return SR.GetObject(name);
		}
	}
}
