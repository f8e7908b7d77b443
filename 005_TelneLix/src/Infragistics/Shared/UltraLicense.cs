/*
 * Builds, once per type load, a fixed table of product license descriptors and returns it through
 * GetLicensedWithProducts. The static constructor turns a hard-coded version string into two
 * two-digit suffixes and appends them to per-product key prefixes. Each of three product groups
 * gets four UltraProductInfo entries: two runtime variants, each with a long and a short key.
 * Instances only pass a component name to the base attribute and share the static table.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Infragistics.Win;


namespace Infragistics.Shared
{
	/// <summary>
	/// The UltraLicenseAttribute class...
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
	{
		#region Product Licenses

		// NetAdvantage for .NET
		private const string _CLR2_X_PRODUCT_NAME = "NetAdvantage for .NET";
		/// <summary>
		/// Long key prefix; the constructor appends the two-digit minorVerStr to it, giving "5309"
		/// for version 10.2.
		/// </summary>
		private const string _CLR2_X_PRODUCT_KEY = "53";
		/// <summary>
		/// Short key prefix; the constructor appends shortMinorVerStr to it, giving "9212" for
		/// version 10.2.
		/// </summary>
		private const string _CLR2_X_PRODUCT_KEY_SHORT = "92";
		/// <summary>
		/// Parsed with new Guid in the static constructor, so a malformed value here would fail
		/// type initialization and make the attribute unusable.
		/// </summary>
		private const string _CLR2_X_ASSEMBLY_KEY = "{FCF31B8B-A325-4C88-9D25-889697B7902C}";
		/// <summary>
		/// Registry path stored with each CLR2 entry of this group.
		/// </summary>
		private const string _CLR2_X_REGISTRY_KEY = "Infragistics\\NetAdvantage\\Net\\CLR2x";

		/// <summary>
		/// The CLR3 variant reuses the CLR2 name and key prefixes and differs only in its assembly
		/// GUID and registry path.
		/// </summary>
		private const string _CLR3_X_PRODUCT_NAME = "NetAdvantage for .NET";
		private const string _CLR3_X_PRODUCT_KEY = "53";
		private const string _CLR3_X_PRODUCT_KEY_SHORT = "92";
		private const string _CLR3_X_ASSEMBLY_KEY = "{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}";
		private const string _CLR3_X_REGISTRY_KEY = "Infragistics\\NetAdvantage\\Net\\CLR3x";

		// NetAdvantage Select
		private const string _CLR2_x_PRODUCT_NAME_FULL = "NetAdvantage Select";
		/// <summary>
		/// Long and short prefixes here follow the same suffix rules as the first group.
		/// </summary>
		private const string _CLR2_x_PRODUCT_KEY_FULL = "54";
		private const string _CLR2_x_PRODUCT_KEY_FULL_SHORT = "93";
		private const string _CLR2_x_ASSEMBLY_KEY_FULL = "{65FF9BF3-D092-44AE-8DF9-7538186926DD}";
		private const string _CLR2_x_REGISTRY_KEY_FULL = "Infragistics\\NetAdvantage\\Net\\Full\\CLR2x";

		private const string _CLR3_x_PRODUCT_NAME_FULL = "NetAdvantage Select";
		private const string _CLR3_x_PRODUCT_KEY_FULL = "54";
		private const string _CLR3_x_PRODUCT_KEY_FULL_SHORT = "93";
		private const string _CLR3_x_ASSEMBLY_KEY_FULL = "{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}";
		private const string _CLR3_x_REGISTRY_KEY_FULL = "Infragistics\\NetAdvantage\\Net\\Full\\CLR3x";

		// NetAdvantage Win Client
		private const string _CLR2_X_PRODUCT_NAME_WIN = "NetAdvantage Win Client";
		/// <summary>
		/// Win Client prefixes take the same suffixes, so for 10.2 they yield "5709" and "9512".
		/// </summary>
		private const string _CLR2_X_PRODUCT_KEY_WIN = "57";
		private const string _CLR2_X_PRODUCT_KEY_WIN_SHORT = "95";
		private const string _CLR2_X_ASSEMBLY_KEY_WIN = "{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}";
		private const string _CLR2_X_REGISTRY_KEY_WIN = "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR2x";

		private const string _CLR3_X_PRODUCT_NAME_WIN = "NetAdvantage Win Client";
		private const string _CLR3_X_PRODUCT_KEY_WIN = "57";
		private const string _CLR3_X_PRODUCT_KEY_WIN_SHORT = "95";
		private const string _CLR3_X_ASSEMBLY_KEY_WIN = "{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}";
		private const string _CLR3_X_REGISTRY_KEY_WIN = "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR3x";

		#endregion//Product Licenses

		/// <summary>
		/// Built once by the static constructor and shared by every instance; it holds twelve
		/// entries.
		/// </summary>
		private static readonly UltraProductInfoBase[] products;

		/// <summary>
		/// Runs before first use of the type, so the table is complete before any instance can
		/// return it.
		/// </summary>
		static UltraLicenseAttribute()
		{
			//  Only the last two numbers of the serial will ever change
			//
			Version assyVersion = new Version("10.2.20102.2117");
			// Major and minor are narrowed to bytes and passed unchanged to every entry.
			byte majorVersion = (byte)assyVersion.Major;
			byte minorVersion = (byte)assyVersion.Minor;
			// For 10.2 this gives 10 * 3 + 2 - 31 + 11 = 12.
			int keyVersion = majorVersion * 3 + minorVersion - 31 + 11;

			// The "00" format pads to two digits, so a value below 10 such as 9 becomes "09".
			string shortMinorVerStr = keyVersion.ToString("00");

			// The long keys use a value three lower: 12 - 3 = 9, formatted as "09".
			int longKeyVersion = keyVersion - 3;
			string minorVerStr = longKeyVersion.ToString("00");

			// Within each group the entries run CLR2 long, CLR3 long, CLR2 short, CLR3 short. Only
			// the key suffix distinguishes a group's long and short entries for the same runtime.
			products = new UltraProductInfoBase[]
			{
				// NetAdvantage for .NET
				new UltraProductInfo( 
						_CLR2_X_PRODUCT_NAME,
						_CLR2_X_REGISTRY_KEY,
						_CLR2_X_PRODUCT_KEY + minorVerStr,
						new Guid( _CLR2_X_ASSEMBLY_KEY ),
						true,
						ProductType.NETAdvantage,
						majorVersion,
						minorVersion),
				new UltraProductInfo( 
						_CLR3_X_PRODUCT_NAME,
						_CLR3_X_REGISTRY_KEY,
						_CLR3_X_PRODUCT_KEY + minorVerStr,
						new Guid( _CLR3_X_ASSEMBLY_KEY ),
						true,
						ProductType.NETAdvantage,
						majorVersion,
						minorVersion),
				new UltraProductInfo( 
						_CLR2_X_PRODUCT_NAME,
						_CLR2_X_REGISTRY_KEY,
						_CLR2_X_PRODUCT_KEY_SHORT + shortMinorVerStr,
						new Guid( _CLR2_X_ASSEMBLY_KEY ),
						true,
						ProductType.NETAdvantage,
						majorVersion,
						minorVersion),
				new UltraProductInfo( 
						_CLR3_X_PRODUCT_NAME,
						_CLR3_X_REGISTRY_KEY,
						_CLR3_X_PRODUCT_KEY_SHORT + shortMinorVerStr,
						new Guid( _CLR3_X_ASSEMBLY_KEY ),
						true,
						ProductType.NETAdvantage,
						majorVersion,
						minorVersion),

				// NetAdvantage Select
				new UltraProductInfo( 
						_CLR2_x_PRODUCT_NAME_FULL,
						_CLR2_x_REGISTRY_KEY_FULL,
						_CLR2_x_PRODUCT_KEY_FULL + minorVerStr,
						new Guid( _CLR2_x_ASSEMBLY_KEY_FULL ),
						true,
						ProductType.NETAdvantage,
						majorVersion,
						minorVersion),
				new UltraProductInfo( 
						_CLR3_x_PRODUCT_NAME_FULL,
						_CLR3_x_REGISTRY_KEY_FULL,
						_CLR3_x_PRODUCT_KEY_FULL + minorVerStr,
						new Guid( _CLR3_x_ASSEMBLY_KEY_FULL ),
						true,
						ProductType.NETAdvantage,
						majorVersion,
						minorVersion),
				new UltraProductInfo( 
						_CLR2_x_PRODUCT_NAME_FULL,
						_CLR2_x_REGISTRY_KEY_FULL,
						_CLR2_x_PRODUCT_KEY_FULL_SHORT + shortMinorVerStr,
						new Guid( _CLR2_x_ASSEMBLY_KEY_FULL ),
						true,
						ProductType.NETAdvantage,
						majorVersion,
						minorVersion),
				new UltraProductInfo( 
						_CLR3_x_PRODUCT_NAME_FULL,
						_CLR3_x_REGISTRY_KEY_FULL,
						_CLR3_x_PRODUCT_KEY_FULL_SHORT + shortMinorVerStr,
						new Guid( _CLR3_x_ASSEMBLY_KEY_FULL ),
						true,
						ProductType.NETAdvantage,
						majorVersion,
						minorVersion),

				// NetAdvantage Win Client
				new UltraProductInfo( 
						_CLR2_X_PRODUCT_NAME_WIN,
						_CLR2_X_REGISTRY_KEY_WIN,
						_CLR2_X_PRODUCT_KEY_WIN + minorVerStr,
						new Guid( _CLR2_X_ASSEMBLY_KEY_WIN ),
						true,
						ProductType.NETAdvantage,
						majorVersion,
						minorVersion),
				new UltraProductInfo( 
						_CLR3_X_PRODUCT_NAME_WIN,
						_CLR3_X_REGISTRY_KEY_WIN,
						_CLR3_X_PRODUCT_KEY_WIN + minorVerStr,
						new Guid( _CLR3_X_ASSEMBLY_KEY_WIN ),
						true,
						ProductType.NETAdvantage,
						majorVersion,
						minorVersion),
				new UltraProductInfo( 
						_CLR2_X_PRODUCT_NAME_WIN,
						_CLR2_X_REGISTRY_KEY_WIN,
						_CLR2_X_PRODUCT_KEY_WIN_SHORT + shortMinorVerStr,
						new Guid( _CLR2_X_ASSEMBLY_KEY_WIN ),
						true,
						ProductType.NETAdvantage,
						majorVersion,
						minorVersion),
				new UltraProductInfo( 
						_CLR3_X_PRODUCT_NAME_WIN,
						_CLR3_X_REGISTRY_KEY_WIN,
						_CLR3_X_PRODUCT_KEY_WIN_SHORT + shortMinorVerStr,
						new Guid( _CLR3_X_ASSEMBLY_KEY_WIN ),
						true,
						ProductType.NETAdvantage,
						majorVersion,
						minorVersion),
			};
		}

		/// <summary>
		/// Takes only the component name for the base class; all product data comes from the static
		/// table.
		/// </summary>
		internal UltraLicenseAttribute(string componentName)
			: base(componentName)
		{
		}

		public override UltraProductInfoBase[] GetLicensedWithProducts()
		{
			// Returns the shared static array itself rather than a copy, so every instance gives
			// out the same twelve entries.
			return products;
		}
	}
}
