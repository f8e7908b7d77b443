/*
 * Declares, as a class attribute, the fixed set of product suites whose licenses cover the
 * component, on top of the base attribute that takes the component name. A static constructor
 * builds the list once, deriving two-digit code suffixes from a version string literal.
 * GetLicensedWithProducts then hands back that same array on every call. For each suite and
 * registry path there is one entry with the current suffix and one with the older suffix, all
 * built through CreateProduct.
 */
namespace Infragistics.Shared
{
	using System;
	using Infragistics.Shared;

	/// <summary>
	/// Lists the product suites that license the gauge component.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
	{
		#region Private Members

		/// <summary>
		/// Shared by every instance of the attribute; the static constructor fills it once and
		/// nothing replaces it afterwards.
		/// </summary>
		private static readonly UltraProductInfoBase[] products;

		#endregion //Private Members

		#region Constructors

		static UltraLicenseAttribute()
		{
			// The version is parsed from this literal rather than read from the assembly, so the
			// codes below change only when this string changes.
			Version version = new Version("10.2.20102.2117");
			// The byte casts keep only the low 8 bits, so a component above 255 would wrap; here
			// the values are 10 and 2.
			byte major = (byte)version.Major;
			byte minor = (byte)version.Minor;

			// For 10.2 this is 10 * 2 + 2 - 19 + 9 = 12, so currentSuffix is "12"; the "00" format
			// pads single digits, so 5 would become "05".
			int currentCode = major * 2 + minor - 19 + 9;
			string currentSuffix = currentCode.ToString("00");
			// Three below the current code, so 12 - 3 = 9 gives "09". A current code under 3 would
			// go negative and format with a minus sign, for example "-01".
			string olderSuffix = (currentCode - 3).ToString("00");
			// default(ProductType) is the enum's zero value, and it is passed unchanged to every
			// product.
			ProductType productType = default(ProductType);

			const string enterprise = "NetAdvantage for .NET Enterprise";
			const string net = "NetAdvantage for .NET";
			const string select = "NetAdvantage Select";
			const string winClient = "NetAdvantage Win Client";

			// Entries that share a registry path and GUID differ only in their code: one uses
			// currentSuffix and the other olderSuffix. The array order is the order
			// GetLicensedWithProducts returns.
			products = new UltraProductInfoBase[]
			{
				CreateProduct(enterprise, "Infragistics\\NetAdvantage\\CLR2x", "91" + currentSuffix, "{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}", productType, major, minor),
				CreateProduct(enterprise, "Infragistics\\NetAdvantage\\CLR3x", "91" + currentSuffix, "{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}", productType, major, minor),
				CreateProduct(enterprise, "Infragistics\\NetAdvantage\\CLR4x", "91" + currentSuffix, "{FF3F5058-C056-4108-A51A-C46E7473A380}", productType, major, minor),
				CreateProduct(enterprise, "Infragistics\\NetAdvantage\\CLR2x", "52" + olderSuffix, "{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}", productType, major, minor),
				CreateProduct(enterprise, "Infragistics\\NetAdvantage\\CLR3x", "52" + olderSuffix, "{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}", productType, major, minor),
				CreateProduct(enterprise, "Infragistics\\NetAdvantage\\CLR4x", "52" + olderSuffix, "{FF3F5058-C056-4108-A51A-C46E7473A380}", productType, major, minor),
				CreateProduct(net, "Infragistics\\NetAdvantage\\Net\\CLR2x", "92" + currentSuffix, "{FCF31B8B-A325-4C88-9D25-889697B7902C}", productType, major, minor),
				CreateProduct(net, "Infragistics\\NetAdvantage\\Net\\CLR3x", "92" + currentSuffix, "{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}", productType, major, minor),
				CreateProduct(net, "Infragistics\\NetAdvantage\\Net\\CLR2x", "53" + olderSuffix, "{FCF31B8B-A325-4C88-9D25-889697B7902C}", productType, major, minor),
				CreateProduct(net, "Infragistics\\NetAdvantage\\Net\\CLR3x", "53" + olderSuffix, "{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}", productType, major, minor),
				CreateProduct(select, "Infragistics\\NetAdvantage\\Net\\Full\\CLR2x", "93" + currentSuffix, "{65FF9BF3-D092-44AE-8DF9-7538186926DD}", productType, major, minor),
				CreateProduct(select, "Infragistics\\NetAdvantage\\Net\\Full\\CLR3x", "93" + currentSuffix, "{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}", productType, major, minor),
				CreateProduct(select, "Infragistics\\NetAdvantage\\Net\\Full\\CLR2x", "54" + olderSuffix, "{65FF9BF3-D092-44AE-8DF9-7538186926DD}", productType, major, minor),
				CreateProduct(select, "Infragistics\\NetAdvantage\\Net\\Full\\CLR3x", "54" + olderSuffix, "{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}", productType, major, minor),
				CreateProduct(winClient, "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR2x", "95" + currentSuffix, "{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}", productType, major, minor),
				CreateProduct(winClient, "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR3x", "95" + currentSuffix, "{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}", productType, major, minor),
				CreateProduct(winClient, "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR2x", "57" + olderSuffix, "{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}", productType, major, minor),
				CreateProduct(winClient, "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR3x", "57" + olderSuffix, "{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}", productType, major, minor),
			};
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraLicenseAttribute"/> class.
		/// </summary>
		/// <param name="componentName">The name of the licensed component.</param>
		internal UltraLicenseAttribute(string componentName)
			: base(componentName)
		{
		}

		#endregion //Constructors

		#region Methods

		private static UltraProductInfoBase CreateProduct(string name, string registryPath, string code, string productId, ProductType productType, byte major, byte minor)
		{
			// new Guid(string) throws FormatException on a malformed id. Called from the static
			// constructor, that would surface as a TypeInitializationException when the class is
			// first used. The literal true is passed for every product.
			return new UltraProductInfo(name, registryPath, code, new Guid(productId), true, productType, major, minor);
		}

		/// <summary>
		/// Returns the products that license the component.
		/// </summary>
		public override UltraProductInfoBase[] GetLicensedWithProducts()
		{
			// Returns the shared array itself, not a copy, so a caller that writes into it changes
			// the list for every later call.
			return products;
		}

		#endregion //Methods
	}
}
