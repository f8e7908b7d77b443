namespace Infragistics.Shared {
    /// <summary>
    /// Caches ResourceManager instances used by SR class to resolve localizable strings.
    /// </summary>
    sealed class SR {
        private static SR loader;
        private System.Resources.ResourceManager[] resources;

        private SR() {
            string bundles = "Infragistics.Win.strings" + ";" +
                        "Infragistics.Win.UltraWinForm.strings";

            string[] names = bundles.Split(new char[] { ';' });
            int count = 0;

            foreach (string s in names)
                if (s != null && s.Length > 0)
                    count++;

            resources = new System.Resources.ResourceManager[count];
            System.Reflection.Assembly a = GetType().Assembly;

            int j = 0;
            foreach (string name in names) {
                if (name != null && name.Length > 0) {
                    resources[j++] = new System.Resources.ResourceManager(name, a);
                }
            }
        }

        private static SR GetLoader()
        {
            if (loader == null)
            {
                System.Type locker = typeof(SR);

                System.Threading.Monitor.Enter(locker);
                try
                {
                    if (loader == null)
                        loader = new SR();
                }
                finally
                {
                    System.Threading.Monitor.Exit(locker);
                }
            }

            return loader;
        }


        /// <summary>
        /// Retrieves a string resource given its key. Culture is automatically determined by the
        /// current thread.
        /// </summary>
        /// <param name="name">The ressource key name</param>
        /// <returns>A string resource, or an empty string if not found</returns>
        public static string GetString(string name) {
            return GetString((System.Globalization.CultureInfo)null, name);
        }

        /// <summary>
        /// Retrieves a string resource given its key, and formats it using its arguments.
        /// Culture is automatically determined by the
        /// current thread. If the formatting is unsuccessful, returns the string as is.
        /// </summary>
        /// <param name="name">The resource key name</param>
        /// <param name="args">The arguments are placed sequentially into the corresponding format identifiers in the string, if any</param>
        /// <returns>A string resource, or an empty string if no resource is found</returns>
        public static string GetString(string name, params object[] args) {
            return GetString((System.Globalization.CultureInfo)null, name, args);
        }

        /// <summary>
        /// Retrieves a string resource given its key.
        /// </summary>
        /// <param name="culture">The exact culture desired.</param>
        /// <param name="name">The ressource key name</param>
        /// <returns>A string resource, or an empty string if not found</returns>
        public static string GetString(System.Globalization.CultureInfo culture, string name) {
            return GetString(culture, name, (object[])null);
        }

        /// <summary>
        /// Retrieves a formatted string resource with placeholders filled in by the specified arguments.
        /// </summary>
        /// <param name="culture">The argument provides culture-specific formatting information, 
        /// or a null reference (Nothing in Visual Basic) to use the culture for the current thread.</param>
        /// <param name="name">The consumer-defined key of the localized resource.</param>
        /// <param name="args">Parameters to plug into the string</param>
        /// <seealso cref="System.String.Format(string,object[])"/>
        /// <seealso cref="System.String.Format(string,object)"/>
        /// <seealso cref="System.String.Format(string,object,object)"/>
        /// <seealso cref="System.String.Format(string,object,object,object)"/>
        public static string GetString(System.Globalization.CultureInfo culture, string name, params object[] args) {
            return Infragistics.Shared.SR.GetStringHelper(true, culture, name, args);
        }

        private static string GetStringHelper(bool allowCustomizedStrings, System.Globalization.CultureInfo culture, string name, params object[] args)
        {
            string result = null;
            if (allowCustomizedStrings)
                result = global::ResourceCustomizerLocator.Customizer.GetCustomizedString(name);

            if (result == null)
            {
                Infragistics.Shared.SR loader = GetLoader();

                if (loader == null)
                    return string.Empty;

                result = loader.GetString(name, culture);
                if (result == null)
                    result = string.Empty;
            }

            if (args != null && args.Length > 0 && result.Length > 2)
            {
                try { result = System.String.Format((System.IFormatProvider) null, result, args); }
                catch { }
            }

            return result;
        }

        private string GetString(string name, System.Globalization.CultureInfo culture) {
            foreach (System.Resources.ResourceManager rm in resources) {
                string value = rm.GetString(name, culture);
                if (value != null)
                    return value;
            }

            return null;
        }


        /// <summary>
        /// Retrieves an uncustomized string resource given its key. Culture is automatically determined by the
        /// current thread.
        /// </summary>
        /// <param name="name">The ressource key name</param>
        /// <returns>A string resource, or an empty string if not found</returns>
        public static string GetUncustomizedString(string name) 
        {
            return GetUncustomizedString((System.Globalization.CultureInfo)null, name);
        }

        /// <summary>
        /// Retrieves an uncustomized string resource given its key, and formats it using its arguments.
        /// Culture is automatically determined by the
        /// current thread. If the formatting is unsuccessful, returns the string as is.
        /// </summary>
        /// <param name="name">The resource key name</param>
        /// <param name="args">The arguments are placed sequentially into the corresponding format identifiers in the string, if any</param>
        /// <returns>A string resource, or an empty string if no resource is found</returns>
        public static string GetUncustomizedString(string name, params object[] args)
        {
            return GetUncustomizedString((System.Globalization.CultureInfo)null, name, args);
        }

        /// <summary>
        /// Retrieves an uncustomized string resource given its key.
        /// </summary>
        /// <param name="culture">The exact culture desired.</param>
        /// <param name="name">The ressource key name</param>
        /// <returns>A string resource, or an empty string if not found</returns>
        public static string GetUncustomizedString(System.Globalization.CultureInfo culture, string name) 
        {
            return GetUncustomizedString(culture, name, (object[])null);
        }

        /// <summary>
        /// Retrieves an uncustomized formatted string resource with placeholders filled in by the specified arguments.
        /// </summary>
        /// <param name="culture">The argument provides culture-specific formatting information, 
        /// or a null reference (Nothing in Visual Basic) to use the culture for the current thread.</param>
        /// <param name="name">The consumer-defined key of the localized resource.</param>
        /// <param name="args">Parameters to plug into the string</param>
        /// <seealso cref="System.String.Format(string,object[])"/>
        /// <seealso cref="System.String.Format(string,object)"/>
        /// <seealso cref="System.String.Format(string,object,object)"/>
        /// <seealso cref="System.String.Format(string,object,object,object)"/>
        public static string GetUncustomizedString(System.Globalization.CultureInfo culture, string name, params object[] args)
        {
            return Infragistics.Shared.SR.GetStringHelper(false, culture, name, args);
        }

        /// <summary>
        /// Retrieves an object resource given its key. Culture is automatically determined by the
        /// current thread.
        /// </summary>
        /// <param name="name">The ressource key name</param>
        /// <returns>An object resource, or null if not found</returns>
        public static object GetObject(string name) {
            return GetObject((System.Globalization.CultureInfo)null, name);
        }

        /// <summary>
        /// Retrieves an object resource given its key.
        /// </summary>
        /// <param name="culture">The exact culture desired.</param>
        /// <param name="name">The ressource key name</param>
        /// <returns>An object resource, or null if not found</returns>
        public static object GetObject(System.Globalization.CultureInfo culture, string name) {
            SR loader = GetLoader();
            if (loader == null)
                return null;

            return loader.GetObject(name, culture);
        }


        private object GetObject(string name, System.Globalization.CultureInfo culture) {

            foreach (System.Resources.ResourceManager rm in resources) {
                object value = rm.GetObject(name, culture);
                if (value != null)
                    return value;
            }

            return null;
        }
    }
}
