/*
 * Static facade that forwards string and object lookups to SR and exposes the shared customizer
 * from ResourceCustomizerLocator. The private constructor prevents instances.
 */
using Infragistics.Shared;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinToolbars 
{
    [ComVisible(false)]
	public sealed class Resources 
	{
		#region Constructor
		private Resources()
		{
		}
		#endregion //Constructor

		#region Public Properties
        public static ResourceCustomizer Customizer
		{
			get
			{
				return ResourceCustomizerLocator.Customizer;
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// The args are passed to SR to fill placeholders in the named string.
		/// </summary>
		public static string GetString(string name, params object[] args)
		{
            return SR.GetString(name, args);
		}
		
		public static string GetString(string name)
		{
            return SR.GetString(name);
		}
		
		public static object GetObject(string name)
		{
            return SR.GetObject(name);
		}
		#endregion
	}
}
