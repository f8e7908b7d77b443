namespace Infragistics.Shared
{
	using System;
	using System.Globalization;
	using System.Reflection;
	using System.Resources;

	/// <summary>
	/// Enables resources to be retrieved from this assembly at runtime.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// A string is first requested from the resource customizer exposed by the static
	/// ResourceCustomizerLocator.Customizer property. If no customized string is provided,
	/// the embedded resource files named by AssemblyRef.BaseResourceName are searched in order.
	/// </p></remarks>
	internal sealed class SR
	{
		private static SR loader = null;
		private ResourceManager[] resources;

		private SR()
		{
			string[] names = AssemblyRef.BaseResourceName.Split(';');
			int nameCount = 0;
			foreach (string name in names)
			{
				if (name != null && name.Length > 0)
					++nameCount;
			}
			this.resources = new ResourceManager[nameCount];
			Assembly assembly = GetType().Assembly;
			int i = 0;
			foreach (string name in names)
			{
				if (name != null && name.Length > 0)
					this.resources[i++] = new ResourceManager(name, assembly);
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
						loader = new SR();
				}
				finally
				{
					System.Threading.Monitor.Exit(type);
				}
			}
			return loader;
		}

		/// <summary>Gets the localized string resource</summary>
		public static string GetString(string name)
		{
			return GetString(null, name);
		}

		/// <summary>Gets the localized string resource and formats it using String.Format with the specified arguments</summary>
		public static string GetString(string name, params object[] args)
		{
			return GetString(null, name, args);
		}

		/// <summary>Gets the localized string resource</summary>
		public static string GetString(CultureInfo culture, string name)
		{
			return GetString(culture, name, (object[])null);
		}

		/// <summary>Gets the localized string resource and formats it using String.Format with the specified arguments</summary>
		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			return GetStringHelper(true, culture, name, args);
		}

		private static string GetStringHelper(bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args)
		{
			// try the resource customizer first
			string s = allowCustomizedStrings ? ResourceCustomizerLocator.Customizer.GetCustomizedString(name) : null;

			if (s == null)
			{
				SR sys = GetLoader();

				if (sys == null)
					return String.Empty;

				s = sys.GetString(name, culture);

				if (s == null)
					s = String.Empty;
			}

			if (args != null && args.Length > 0 && s.Length > 2)
			{
				try
				{
					s = String.Format(null, s, args);
				}
				catch {}
			}
			return s;
		}

		private string GetString(string name, CultureInfo culture)
		{
			foreach (ResourceManager resource in this.resources)
			{
				string s = resource.GetString(name, culture);
				if (s != null)
					return s;
			}
			return null;
		}

		/// <summary>Gets the localized string resource</summary>
		public static string GetUncustomizedString(string name)
		{
			return GetUncustomizedString(null, name);
		}

		/// <summary>Gets the localized string resource and formats it using String.Format with the specified arguments</summary>
		public static string GetUncustomizedString(string name, params object[] args)
		{
			return GetUncustomizedString(null, name, args);
		}

		/// <summary>Gets the localized string resource</summary>
		public static string GetUncustomizedString(CultureInfo culture, string name)
		{
			return GetUncustomizedString(culture, name, (object[])null);
		}

		/// <summary>Gets the localized string resource and formats it using String.Format with the specified arguments</summary>
		public static string GetUncustomizedString(CultureInfo culture, string name, params object[] args)
		{
			return GetStringHelper(false, culture, name, args);
		}

		/// <summary>Returns an object from the embedded resources</summary>
		public static object GetObject(string name)
		{
			return GetObject(null, name);
		}

		/// <summary>Returns an object for the specified resource name and culture</summary>
		public static object GetObject(CultureInfo culture, string name)
		{
			SR sys = GetLoader();
			if (sys == null)
				return null;
			return sys.GetObject(name, culture);
		}

		private object GetObject(string name, CultureInfo culture)
		{
			foreach (ResourceManager resource in this.resources)
			{
				object x = resource.GetObject(name, culture);
				if (x != null)
					return x;
			}
			return null;
		}
	}

	/// <summary>
	/// A DescriptionAttribute whose description is a resource name looked up through <see cref="SR"/>.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
		private bool loaded;

		/// <summary>
		/// Constructs a new instance of the LocalizedDescriptionAttribute
		/// </summary>
		/// <param name="description">The resource name of the description.</param>
		public LocalizedDescriptionAttribute(string description) : base(description)
		{
		}

		/// <summary>
		/// Returns the localized description.
		/// </summary>
		public override string Description
		{
			get
			{
				if (!this.loaded)
				{
					this.loaded = true;
					this.DescriptionValue = SR.GetUncustomizedString(null, base.Description);
				}
				return base.Description;
			}
		}
	}
}
