#region Using directives

using System;
using Infragistics.Shared;
using System.Runtime.InteropServices;

#endregion // Using directives

#region ResourceCustomizerLocator
internal class ResourceCustomizerLocator
{
	internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
} 
#endregion

namespace Infragistics.Win.Misc
{
	#region Resources
	/// <summary>
	/// This class provides an easy mechansim for retrieving objects and strings from a resource.
	/// </summary>
	[ComVisible(false)]
	public sealed class Resources
	{
		private Resources()
		{
		}


		#region Customizer

		/// <summary>
		/// Returns the resource customizer singleton for this product.
		/// </summary>
		public static ResourceCustomizer Customizer
		{
			get { return global::ResourceCustomizerLocator.Customizer; }
		}
		#endregion 

		#region GetString

		/// <summary>
		/// Formats a resource string.
		/// </summary>
		/// <param name="name">Resource name.</param>
		/// <param name="args">String format arguments.</param>
		/// <returns>Formatted resource string.</returns>
		public static string GetString(string name, params object[] args)
		{
			return SR.GetString(name, args);
		}


		/// <summary>
		/// Gets the specified resource string.
		/// </summary>
		/// <param name="name">Resource name.</param>
		/// <returns>Resource string.</returns>
		public static string GetString(string name)
		{
			return SR.GetString(name);
		}
		#endregion

		#region GetObject

		/// <summary>
		/// Gets the specified resource object.
		/// </summary>
		/// <param name="name">Resource name.</param>
		/// <returns>Resource object.</returns>
		public static object GetObject(string name)
		{
			return SR.GetObject(name);
		}
		#endregion
	}
	#endregion
}
