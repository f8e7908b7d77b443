// The string resources of the Infragistics.Win.UltraWinToolbars assembly (its own copy of SR, as each part has),
// read from the embedded resources AssemblyRef.BaseResourceName names; written from its callers.

namespace Infragistics.Shared
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Reflection;
	using System.Resources;

	/// <summary>
	/// Gets the localized strings of this assembly. A string set through the resource customizer
	/// (<see cref="Infragistics.Win.UltraWinToolbars.Resources.Customizer"/>) wins over the embedded one.
	/// </summary>
	internal sealed class SR
	{
		private static SR loader = null;
		private ResourceManager[] resources;

		private SR()
		{
			string[] names = AssemblyRef.BaseResourceName.Split( ';' );
			int count = 0;

			foreach ( string name in names )
			{
				if ( name != null && name.Length > 0 )
					count++;
			}

			this.resources = new ResourceManager[count];

			Assembly assembly = this.GetType().Assembly;
			int index = 0;

			foreach ( string name in names )
			{
				if ( name != null && name.Length > 0 )
					this.resources[index++] = new ResourceManager( name, assembly );
			}
		}

		private static SR GetLoader()
		{
			if ( SR.loader == null )
			{
				lock ( typeof( SR ) )
				{
					if ( SR.loader == null )
						SR.loader = new SR();
				}
			}

			return SR.loader;
		}

		/// <summary>
		/// Returns the string resource with the specified name.
		/// </summary>
		public static string GetString( string name )
		{
			return SR.GetStringHelper( true, name, null );
		}

		/// <summary>
		/// Returns the string resource with the specified name, formatted with the specified arguments.
		/// </summary>
		public static string GetString( string name, params object[] args )
		{
			return SR.GetStringHelper( true, name, args );
		}

		/// <summary>
		/// Returns the string resource with the specified name, ignoring the resource customizer.
		/// </summary>
		public static string GetUncustomizedString( string name )
		{
			return SR.GetStringHelper( false, name, null );
		}

		private static string GetStringHelper( bool allowCustomizedStrings, string name, object[] args )
		{
			string s = allowCustomizedStrings ? ResourceCustomizerLocator.Customizer.GetCustomizedString( name ) : null;

			if ( s == null )
			{
				foreach ( ResourceManager resource in SR.GetLoader().resources )
				{
					s = resource.GetString( name, null );

					if ( s != null )
						break;
				}

				if ( s == null )
					s = string.Empty;
			}

			if ( args != null && args.Length > 0 && s.Length > 2 )
			{
				try
				{
					s = string.Format( CultureInfo.CurrentCulture, s, args );
				}
				catch ( FormatException )
				{
				}
			}

			return s;
		}

		/// <summary>
		/// Returns the resource object with the specified name.
		/// </summary>
		public static object GetObject( string name )
		{
			foreach ( ResourceManager resource in SR.GetLoader().resources )
			{
				object value = resource.GetObject( name, null );

				if ( value != null )
					return value;
			}

			return null;
		}
	}

	/// <summary>
	/// A category attribute whose category is the name of a string resource of this assembly.
	/// </summary>
	[AttributeUsage( AttributeTargets.All, AllowMultiple = false, Inherited = true )]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute( string category ) : base( category )
		{
		}

		protected override string GetLocalizedString( string value )
		{
			return SR.GetUncustomizedString( value );
		}
	}

	/// <summary>
	/// A description attribute whose description is the name of a string resource of this assembly.
	/// </summary>
	[AttributeUsage( AttributeTargets.All, AllowMultiple = false, Inherited = true )]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool loaded;

		public LocalizedDescriptionAttribute( string description ) : base( description )
		{
		}

		public override string Description
		{
			get
			{
				if ( !this.loaded )
				{
					this.loaded = true;
					this.DescriptionValue = SR.GetUncustomizedString( base.Description );
				}

				return base.Description;
			}
		}
	}
}
