namespace Infragistics.Shared
{
    using System;
    using System.Reflection;
    using System.Resources;
    using System.Globalization;

    /// <summary>
    /// Simple resource helper class. Used to get a localized strings in the infragistics controls.
    /// </summary>
    internal sealed class SR
    {
        /// <summary>
        /// Hold the instance reference
        /// </summary>
        private static SR loader;
        
        private System.Resources.ResourceManager[] resources;

        /// <summary>
        /// Create an instance of the class
        /// </summary>
        private SR() 
            { 
            string strRes = @"Infragistics.Win.UltraWinStatusBar.strings";
            string[] allResources = strRes.Split(';');
            int resCount = 0;

            foreach(string s in allResources)
			{ 
				if(s != null && s.Length > 0)
					resCount++;
			}

			this.resources = new ResourceManager[resCount];

			Assembly a = this.GetType().Assembly;

			int index = 0;
			foreach(string s in allResources)
			{
                
				if(s != null && s.Length > 0)
					this.resources[index++] = new ResourceManager(s, a);
			}
            }

        /// <summary>
        /// Get an instance of the class
        /// </summary>
        private static SR GetLoader()
            {
            if(SR.loader==null)
                {
                Type srType = typeof(SR);
                System.Threading.Monitor.Enter(srType);
                try
                    {
                    if(SR.loader==null)
                        {
                        SR.loader = new SR();
                        }
                    }
                finally
                    {
                    System.Threading.Monitor.Exit(srType);
                    }
                }
            return SR.loader;
            }
        
        /// <summary>
        /// Get the localized string without formatting.
        /// </summary>
        public static string GetString(string name)
            {
            return SR.GetString((System.Globalization.CultureInfo) null, name);
            }
        
        /// <summary>
        /// Get the localized string and format it if args are not null.
        /// </summary>
        public static string GetString(string name, params object[] args)
            {
            return SR.GetString((System.Globalization.CultureInfo) null, name, args);
            }
        
        /// <summary>
        /// Get the localized string using specific culture
        /// </summary>
        public static string GetString(System.Globalization.CultureInfo culture, string name)
            {
            return SR.GetString(culture, name, (object[])null);
            }
        
        /// <summary>
        /// Get the localized string using specific culture and format it if args is not null
        /// </summary>
        public static string GetString(System.Globalization.CultureInfo culture, string name, params object[] args)
            {
            return GetStringHelper(true, culture, name, args);
            }
        
        /// <summary>
        /// Helper method
        /// </summary>
        private static string GetStringHelper(bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args)
            {
            string s = null;
            
            // We may want to get untranslated (no customized) strings.
            if (allowCustomizedStrings)
                s = ResourceCustomizerLocator.Customizer.GetCustomizedString(name);

            if (null == s)
                {
				SR loader = SR.GetLoader();
				if(loader == null)				
					return string.Empty;

                s = loader.GetString(name, culture);
                if (null == s)
                    s = string.Empty;
                }
                
            if (args != null && args.Length > 0 && s.Length > 2)
                {
                try
                    {
                    s = string.Format((System.IFormatProvider)null, s, args);
                    }
                catch
                    {
                    }
                }
                
            return s; 
            }

        /// <summary>
        /// Gets the string.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="culture">The culture.</param>
        private string GetString(string name, CultureInfo culture)
        {
			foreach(ResourceManager rm in this.resources)
			{
				string val = rm.GetString(name, culture);
				if(val != null)
					return val;
			}
			return null; 
		}

		/// <summary>
		/// Get the localized uncustomized string without formatting.
		/// </summary>
		public static string GetUncustomizedString( string name )
		{
			return SR.GetUncustomizedString( null, name );
		}

		/// <summary>
		/// Get the localized uncustomized string and format it if args are not null.
		/// </summary>
		public static string GetUncustomizedString( string name, params object[] args )
		{
			return SR.GetUncustomizedString( null, name, args );
		}

		/// <summary>
		/// Get the localized string using specific culture
		/// </summary>
		public static string GetUncustomizedString( CultureInfo culture, string name )
		{
			return SR.GetUncustomizedString(culture, name, (object[])null);
		}

		/// <summary>
		/// Get the localized uncustomized string using specific culture and format it if args is not null
		/// </summary>
		public static string GetUncustomizedString( CultureInfo culture, string name, params object[] args )
		{
			return GetStringHelper( false, culture, name, args );
		}

        /// <summary>
        /// Get the localized resource object
        /// </summary>
        public static object GetObject(string name)
            {
			return SR.GetObject(null, name);
            }

        /// <summary>
        /// Get the localized resource object with a specific culture
        /// </summary>
        public static object GetObject(CultureInfo culture, string name)
		{
			SR loader = SR.GetLoader();
			if(loader == null)
				return null;

			return loader.GetObject(name, culture);
		}

		private object GetObject(string name, CultureInfo culture)
		{
			foreach(ResourceManager rm in this.resources)
			{
				object val = rm.GetObject(name, culture);
				if(val != null)
					return val;
			}
			return null; 
        }
    }

	/// <summary>
	/// Custom LocalizedCategory attribute. Retrieves the localized property category name.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)] 
	internal sealed class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute
	{
		/// <summary>
		/// Creates a new LocalizedCategoryAttribute with hte specified category.
		/// </summary>
		public LocalizedCategoryAttribute(string category) : base(category) { }
		/// <summary>
		/// Overrides the GetLocalizedString to retrieve the localized string value of the specified string.
		/// </summary>
		protected override string GetLocalizedString(string value)
		{
			return SR.GetUncustomizedString(null, value);
				
		}
	}

	/// <summary>
	/// Custom LocalizedDescription attribute. Retrieves the localized property description.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)] 
	internal sealed class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
		/// <summary>
		/// Creates a new LocalizedDescriptionAttribute with the specified description.
		/// </summary>
		public LocalizedDescriptionAttribute(string description) : base(description) { }
		/// <summary>
		/// Retrieves the localized description
		/// </summary>
		public override string Description
		{			
			get
			{
				if(this.loaded==false)
				{
					this.loaded = true;
					this.DescriptionValue = SR.GetUncustomizedString(null, base.Description);
				}
				return base.Description;
			}
		}

		bool loaded =false;
	}

	/// <summary>
	/// Class helps to localize the string
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
	internal sealed class LocalizedUltraPropertyPageAttribute : Infragistics.Shared.UltraPropertyPageAttribute
	{
		/// <summary>
		/// Constructor creates a new LocalizedUltraPropertyPageAttribute with the specified string.
		/// </summary>
		public LocalizedUltraPropertyPageAttribute(string tabCaption, System.Type ultraPropControlType) : base(tabCaption, ultraPropControlType)
		{
		}

		/// <summary>
		/// Constructor creates a new LocalizedUltraPropertyPageAttribute with the specified string.
		/// </summary>
		public LocalizedUltraPropertyPageAttribute(string tabCaption, string ultraPropControlType) : base(tabCaption, ultraPropControlType)
		{
		}	        
        
		/// <summary>
		/// Retrieves the page tabcaption
		/// </summary>
		public override string TabCaption
		{
			get 
			{
				return SR.GetUncustomizedString(null, base.TabCaption);
			}
		}
    }
}
