/*
 * Builds a fixed table of product descriptors once per type, which this license attribute reports
 * as the products a component can be licensed with. The static constructor parses a hard-coded
 * version and derives two two-digit suffixes from its major and minor parts. It pairs those
 * suffixes with fixed prefixes, paths and GUIDs. GetLicensedWithProducts returns that shared array
 * to every instance, so instances differ only by the component name passed to the base.
 */
using System;

namespace Infragistics.Shared
{
    /// <summary>
    /// Licensing attribute for the {0} component. This class cannot be inherited
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
    {
        #region Member Variables
        /// <summary>
        /// Set once by the static constructor and shared by all instances, with no per-instance
        /// copy.
        /// </summary>
        private static readonly UltraProductInfoBase[] products;

        #endregion // Member Variables

        #region Constructor
        /// <summary>
        /// Runs before the type is first used, so products is filled before any constructor or
        /// GetLicensedWithProducts call reads it.
        /// </summary>
        static UltraLicenseAttribute()
        {
            // Major 10 and minor 2 both fit in a byte, so the casts below keep their values.
            Version assemblyVersion = new Version("10.2.20102.2117");
            byte major = (byte)assemblyVersion.Major;
            byte minor = (byte)assemblyVersion.Minor;

            // the product number is derived from the major and minor version
            int productNumber = major * 3 + minor - 31 + 11;
            // Worked example: 10 * 3 + 2 - 31 + 11 = 12, giving "12". The previous suffix is 12 -
            // 3 = 9, which the "00" format pads to "09".
            string currentSuffix = productNumber.ToString("00");
            string previousSuffix = (productNumber - 3).ToString("00");

            // This is the enum's zero value, and every entry below receives the same one.
            ProductType productType = default(ProductType);

            // Twelve entries in three groups of four, one group per product name. Each path and
            // GUID appears twice: once with a code built on the previous suffix and once with a
            // code built on the current suffix, so both code forms are listed.
            products = new UltraProductInfoBase[] 
            {
			    new UltraProductInfo( "NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR2x", "53" + previousSuffix, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, productType, major, minor ),
			    new UltraProductInfo( "NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR3x", "53" + previousSuffix, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, productType, major, minor ),
			    new UltraProductInfo( "NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR2x", "92" + currentSuffix, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, productType, major, minor ),
			    new UltraProductInfo( "NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR3x", "92" + currentSuffix, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, productType, major, minor ),

			    new UltraProductInfo( "NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR2x", "54" + previousSuffix, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, productType, major, minor ),
			    new UltraProductInfo( "NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR3x", "54" + previousSuffix, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, productType, major, minor ),
			    new UltraProductInfo( "NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR2x", "93" + currentSuffix, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, productType, major, minor ),
			    new UltraProductInfo( "NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR3x", "93" + currentSuffix, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, productType, major, minor ),

			    new UltraProductInfo( "NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", "57" + previousSuffix, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, productType, major, minor ),
			    new UltraProductInfo( "NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", "57" + previousSuffix, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, productType, major, minor ),
			    new UltraProductInfo( "NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", "95" + currentSuffix, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, productType, major, minor ),
			    new UltraProductInfo( "NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", "95" + currentSuffix, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, productType, major, minor ),
            };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraLicenseAttribute"/> class.
        /// </summary>
        /// <param name="componentName">The name of the component.</param>
        internal UltraLicenseAttribute(string componentName) : base(componentName) { }
        #endregion // Constructor

        #region Base Class Overrides
        /// <summary>
        /// Gets the licensed with products.
        /// </summary>
        /// <returns>array of UltraProductInfos</returns>
        public override UltraProductInfoBase[] GetLicensedWithProducts()
        {
            // Returns the shared array itself, so any element a caller replaces is seen by every
            // later call.
            return products;
        }
        #endregion // Base Class Overrides

    }

}
