/*
 * Ties a named component to a fixed list of twelve product entries, built once by the static
 * constructor and returned by GetLicensedWithProducts. The constructor parses a hard-coded version
 * string and derives two two-digit numbers from its major and minor parts. It appends these
 * numbers to fixed two-digit prefixes to form each entry's code. Each product name gets four
 * entries: two paths, each with its own GUID, crossed with two code forms. Every entry also
 * carries the major and minor version bytes.
 */
namespace Infragistics.Shared
{
    using System;

	using Infragistics.Shared.Licensing;

    /// <summary>
    /// Marks the assembly as licensed and lists the products it is licensed with.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
    {
        /// <summary>
        /// The name goes straight to the base attribute; this class keeps no per-instance state of
        /// its own.
        /// </summary>
        internal UltraLicenseAttribute(string componentName)
            : base(componentName)
        {

        }

        /// <summary>
        /// Shared by all instances and assigned once, in the static constructor.
        /// </summary>
        private static readonly UltraProductInfoBase[] products;

        /// <summary>
        /// Runs once, before the type is first used, so the list exists before any instance can
        /// return it.
        /// </summary>
        static UltraLicenseAttribute()
        {
            // instantiate the products list based on the current version.
            System.Version version = new System.Version("10.2.20102.2117");
            // Major and minor are narrowed to byte; here they are 10 and 2, well within range.
            byte majorVersion = (byte)version.Major;
            byte minorVersion = (byte)version.Minor;

            // Worked example: 10 * 3 + 2 - 31 + 11 = 12.
            int majorVerNum = majorVersion * 3 + minorVersion - 31 + 11;
            // The "00" format pads to at least two digits, so 12 becomes "12".
            string majorVersionNumberShort = majorVerNum.ToString("00");
            // Three less than the short number: 12 - 3 = 9, which formats as "09".
            string majorVersionNumber = (majorVerNum - 3).ToString("00");

            // Within each product name, the first two entries use prefix plus majorVersionNumber
            // (for example "53" + "09" = "5309"). The last two use a different prefix plus
            // majorVersionNumberShort ("92" + "12" = "9212"). Each pair alternates a CLR2x and a
            // CLR3x path, and each path keeps the same GUID in both code forms.
            UltraProductInfoBase[] tmpProducts = new UltraProductInfoBase[]
            {
                new UltraProductInfo("NetAdvantage for .NET", 
                    @"Infragistics\NetAdvantage\Net\CLR2x", 
                    "53" + majorVersionNumber,
                    new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), 
                    true,
					ProductType.Normal,
					majorVersion,
					minorVersion), 

                new UltraProductInfo("NetAdvantage for .NET", 
                    @"Infragistics\NetAdvantage\Net\CLR3x", 
                    "53" + majorVersionNumber,
                    new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"),
					true,
					ProductType.Normal,
					majorVersion,
					minorVersion),
				
				new UltraProductInfo("NetAdvantage for .NET", 
				    @"Infragistics\NetAdvantage\Net\CLR2x", 
                    "92" + majorVersionNumberShort,
					new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), 
					true,
					ProductType.Normal,
					majorVersion,
					minorVersion), 

				new UltraProductInfo("NetAdvantage for .NET", 
                    @"Infragistics\NetAdvantage\Net\CLR3x", 
                    "92" + majorVersionNumberShort,
					new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"),
					true,
					ProductType.Normal,
					majorVersion,
					minorVersion),


                new UltraProductInfo("NetAdvantage Select", 
                    @"Infragistics\NetAdvantage\Net\Full\CLR2x", 
                    "54" + majorVersionNumber,
					new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), 
					true,
					ProductType.Normal,
					majorVersion,
					minorVersion), 

                new UltraProductInfo("NetAdvantage Select", 
                    @"Infragistics\NetAdvantage\Net\Full\CLR3x", 
                    "54" + majorVersionNumber,
					new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"),
					true,
					ProductType.Normal,
					majorVersion,
					minorVersion),

				
				new UltraProductInfo("NetAdvantage Select", 
                    @"Infragistics\NetAdvantage\Net\Full\CLR2x", 
                    "93" + majorVersionNumberShort,
					new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), 
					true,
					ProductType.Normal,
					majorVersion,
					minorVersion), 

				new UltraProductInfo("NetAdvantage Select", 
                    @"Infragistics\NetAdvantage\Net\Full\CLR3x", 
                    "93" + majorVersionNumberShort,
					new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"),
					true,
					ProductType.Normal,
					majorVersion,
					minorVersion),


                new UltraProductInfo("NetAdvantage Win Client", 
                    @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", 
                    "57" + majorVersionNumber,
					new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), 
					true,
					ProductType.Normal,
					majorVersion,
					minorVersion), 

                new UltraProductInfo("NetAdvantage Win Client", 
                    @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", 
                    "57" + majorVersionNumber,
					new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"),
					true,
					ProductType.Normal,
					majorVersion,
					minorVersion),

				
				new UltraProductInfo("NetAdvantage Win Client", 
                    @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", 
                    "95" + majorVersionNumberShort,
					new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), 
					true,
					ProductType.Normal,
					majorVersion,
					minorVersion), 

				new UltraProductInfo("NetAdvantage Win Client", 
                    @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", 
                    "95" + majorVersionNumberShort,
					new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"),
					true,
					ProductType.Normal,
					majorVersion,
					minorVersion)
            };

            // The readonly field is set only after the whole array has been built.
            products = tmpProducts;
        }

        public override UltraProductInfoBase[] GetLicensedWithProducts()
        {
			// Returns the shared array itself, so a caller writing into it changes what every
			// later call returns.
			return products;
        }
    }
}
