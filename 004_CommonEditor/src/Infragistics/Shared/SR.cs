namespace Infragistics.Shared
{
    using System;
    using System.Globalization;
    using System.Resources;
    using System.Reflection;
    using System.Security.Permissions;
    using Infragistics.Win;


    /// <summary>
    /// This is a class that encapsulates access to the Licenser generated resource class.
    /// </summary>

    internal sealed class SR
    {
	    
        // Fields
        private static SR loader;
        private ResourceManager[] resources;

        // Methods
        private SR()
        {
            string resourceNames = "Infragistics.Win.UltraWinEditors.strings";

            // Split the string into multiple names.
            string[] sNames = resourceNames.Split(new char[] { ';' });

            // Get the count of the resources names.
            int nCount = 0;
            foreach (string sName in sNames)
            {
                if (sName != null && sName.Length > 0)
                    nCount++;
            }

            // Create the resources array to hold the resource managers.
            this.resources = new ResourceManager[nCount];

            // Create the resource managers.
            {
                // Using the assembly that defines this type.
                Assembly assembly = this.GetType().Assembly;

                // Create a resource maanger for each resource.
                int i = 0;

                foreach (string sName in sNames)
                {
                    if (sName != null && sName.Length > 0)
                        resources[i++] = new ResourceManager(sName, assembly);
                }
            }
        }

        private static SR GetLoader()
        {
            if (loader == null)
            {
                Type type = typeof(SR);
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

        public static string GetString(string name)
        {
            return SR.GetString(null, name);
        }

        public static string GetString(string name, params object[] args)
        {
            return SR.GetString(null, name, args);
        }

        public static string GetString(CultureInfo culture, string name)
        {
            return SR.GetString(culture, name, null);
        }

        public static string GetString(CultureInfo culture, string name, params object[] args)
        {
            return GetStringHelper(true, culture, name, args);
        }

        private static string GetStringHelper(bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args)
        {
            string text = null;

            if (allowCustomizedStrings)
                text = ResourceCustomizerLocator.Customizer.GetCustomizedString(name);
            else
                text = null;

            if (text == null)
            {
                SR resources = SR.GetLoader();
                if (resources == null)
                {
                    return string.Empty;
                }
                text = resources.GetString(name, culture);

                if (text == null)
                    text =  string.Empty;
            }
            if (((args != null) && (args.Length > 0)) && (text.Length > 2))
            {
                try
                {
                    text = string.Format(null, text, args);
                }
                catch { }
            }
            return text;
        }

        private string GetString(string name, CultureInfo culture)
        {
            foreach (ResourceManager manager in this.resources)
            {
                string result = manager.GetString(name, culture);
                if (result != null)
                    return result;
            }
            return null;
        }

        // Added support for getting the uncustomized version of the string. 
        //
        /// <summary>
        /// Gets the uncustomized string (exclude any customizations to the string)
        /// </summary>
        /// <param name="name">Resources id/name</param>
        public static string GetUncustomizedString(string name)
        {
            return SR.GetUncustomizedString(null, name);
        }

        /// <summary>
        /// Gets the uncustomized string (excludes any customizations to the string
        /// </summary>
        /// <param name="name">Resource id/name</param>
        /// <param name="args">Formatting arguments</param>
        public static string GetUncustomizedString(string name, params object[] args)
        {
            return SR.GetUncustomizedString(null, name, args);
        }

        /// <summary>
        /// Gets the uncustomized string (excludes any customizations
        /// </summary>
        /// <param name="culture">Culture</param>
        /// <param name="name">Resource name/id</param>
        public static string GetUncustomizedString(CultureInfo culture, string name)
        {
            return SR.GetUncustomizedString(culture, name, null);
        }

        /// <summary>
        /// Gets uncustomized string (excludes any customization)
        /// </summary>
        /// <param name="culture">Culture</param>
        /// <param name="name">Resource name/id</param>
        /// <param name="args">Formatting args</param>
        public static string GetUncustomizedString( CultureInfo culture, string name, params object[] args)
        {
            return GetStringHelper(false, culture, name, args);
        }

        public static object GetObject(string name)
        {
            return SR.GetObject(null, name);
        }

        public static object GetObject(CultureInfo culture, string name)
        {
            SR resources = SR.GetLoader();
            if (resources == null)
            {
                return null;
            }
            return resources.GetObject(name, culture);
        }

        private object GetObject(string name, CultureInfo culture)
        {
            for (int i = 0; i < this.resources.Length; i++)
            {
                object result = this.resources[i].GetObject(name, culture);
                if (result != null)
                    return result;
            }

            return null;
        }
    }
}
