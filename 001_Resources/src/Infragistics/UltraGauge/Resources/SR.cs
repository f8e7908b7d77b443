namespace Infragistics.UltraGauge.Resources
{
  using System.Drawing;
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// NLSable strings loader class.
	/// </summary>
	/// <remarks>
	/// <para class="body">This wrapper class simplifies the retrieval of culture specific strings 
	/// from assembly resource files.</para>
	/// </remarks>
	internal sealed class SR
	{
		private static SR loader = null;

		private ResourceManager resources;

		#region Constructor

		private SR()
		{
            string baseName = "Infragistics.Win.UltraWinGauge.Core.Strings";
			
			this.resources = new ResourceManager(baseName, this.GetType().Assembly);
		}

		/// <summary>
		/// Creates the static loader instance.
		/// </summary>
		private static SR GetLoader()
		{
			if (loader == null)
			{
				lock (typeof(SR))
				{
					if (loader == null)
						loader = new SR();
				}
			}

			return loader;
		}
		#endregion Constructor
		
		#region Methods

		/// <summary>
		/// Returns the resource string with the specified name.
		/// </summary>
		/// <param name="name">Name of the resource to retrieve</param>
		/// <returns>The resource string to be returned.</returns>
		public static string GetString(string name) 
		{
			return GetString(null, name);
		}

		/// <summary>
		/// Returns the resource string with the specified name.
		/// </summary>
		/// <param name="name">Name of the resource to retrieve</param>
		/// <param name="args">Arguments to apply to the resource string using string formatting.</param>
		/// <returns>The resource string to be returned.</returns>
		public static string GetString(string name, params object[] args) 
		{
			return GetString(null, name, args);
		}

		/// <summary>
		/// Returns the resource string with the specified name.
		/// </summary>
		/// <param name="culture">The <see cref="CultureInfo"/> object that represents the culture for which the resource is localized.</param>
		/// <param name="name">The name of the resource to retrieve</param>
		/// <returns>The resource object to be returned.</returns>
		public static string GetString(CultureInfo culture, string name) 
		{
			return GetString(culture, name, null);
		}

		/// <summary>
		/// Returns the resource string with the specified name.
		/// </summary>
		/// <param name="culture">The <see cref="CultureInfo"/> object that represents the culture for which the resource is localized.</param>
		/// <param name="name">The name of the resource to retrieve</param>
		/// <param name="args">Arguments to apply to the resource string using string formatting.</param>
		/// <returns>The resource string to be returned.</returns>
		public static string GetString(CultureInfo culture, string name, params object[] args) 
		{
			SR sr = GetLoader();
			if (sr == null) 
				return null;

			string value = sr.resources.GetString(name, culture);

            if (args != null && args.Length > 0) 
                value = string.Format(value, args);

            return value;
		}

		/// <summary>
		/// Returns the resource stream with the specified name.
		/// </summary>
		/// <param name="name">The name of the resource stream to retrieve</param>
        /// <returns>Returns the resource stream (Bitmap) to be returned</returns>
        public static Bitmap GetBitmap(string name)
        {
            SR sr = GetLoader();
            if (sr == null)
                return null;

            return (Bitmap)sr.resources.GetObject(name);
        }
		#endregion Methods
	}
}
