namespace Infragistics.Shared
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// Used to specify license information for an IG component.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <b>UltraLicenseAttribute</b> is used to decorate a class to specify the license information for that class.  A licensed compoment should use this attribute along with <see cref="Infragistics.Win.UltraLicense.Validate"/> to verify that the component is being used in a licensed manner.  The format of the license information should be:</p>
	/// <blockquote>
	/// CodeBase;Version;SubVersion;ProductName
	/// </blockquote>
	/// <p class="body">CodeBase - Initial part of the build number for each new main release of the product.  This also specifies the registry location of the license keys within the 'Infragistics' section of the 'HKLM' and 'HKCU' keys.</p>
	/// <blockquote>
	/// WIN? - WinForms Component Collection<br/>
	/// NET? - .NET Component Collection<br/>
	/// C?? - .NET CF SP Component Collection (the CLR version in the installer directory will be specified using the format: Infragistics\NetAdvantage\Net\[Full and/or CF]\CLR2x or CLR3x)<br/>
	/// </blockquote>
	/// <p class="body">Version - Major version number.</p>
	/// <p class="body">Subversion - Minor version number times 10.</p>
	/// <p class="body">ProductName - Product name used on the splash screen and when reporting license errors.</p>
	/// <p class="body">Note that there should be a way of viewing this license information from the about box.</p>
	/// </remarks>
	[AttributeUsage( AttributeTargets.Class )]
	internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
	{
		private static readonly UltraProductInfoBase[] products;

		static UltraLicenseAttribute()
		{
            Version version = new Version("10.2.20102.2117");
            byte codeBaeMajor = (byte)version.Major;
            byte codeBaeMinor = (byte)version.Minor;
            int x = (codeBaeMajor * 3 + codeBaeMinor) - 31 + 11;
            string codeBase = x.ToString("00");
            int y = x - 3;
            string aux = y.ToString("00");

            products = new UltraProductInfoBase[] 
            {
                new UltraProductInfo("NetAdvantage for .NET", "Infragistics\\NetAdvantage\\Net\\CLR2x", "53" + aux, new System.Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, default(ProductType), codeBaeMajor, codeBaeMinor),
                new UltraProductInfo("NetAdvantage for .NET", "Infragistics\\NetAdvantage\\Net\\CLR3x", "53" + aux, new System.Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, default(ProductType), codeBaeMajor, codeBaeMinor),
                new UltraProductInfo("NetAdvantage for .NET", "Infragistics\\NetAdvantage\\Net\\CLR2x", "92" + codeBase, new System.Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, default(ProductType), codeBaeMajor, codeBaeMinor),
                new UltraProductInfo("NetAdvantage for .NET", "Infragistics\\NetAdvantage\\Net\\CLR3x", "92" + codeBase, new System.Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, default(ProductType), codeBaeMajor, codeBaeMinor),
                new UltraProductInfo("NetAdvantage Select", "Infragistics\\NetAdvantage\\Net\\Full\\CLR2x", "54" + aux, new System.Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, default(ProductType), codeBaeMajor, codeBaeMinor),
                new UltraProductInfo("NetAdvantage Select", "Infragistics\\NetAdvantage\\Net\\Full\\CLR3x", "54" + aux, new System.Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, default(ProductType), codeBaeMajor, codeBaeMinor),
                new UltraProductInfo("NetAdvantage Select", "Infragistics\\NetAdvantage\\Net\\Full\\CLR2x", "93" + codeBase, new System.Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, default(ProductType), codeBaeMajor, codeBaeMinor),
                new UltraProductInfo("NetAdvantage Select", "Infragistics\\NetAdvantage\\Net\\Full\\CLR3x", "93" + codeBase, new System.Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, default(ProductType), codeBaeMajor, codeBaeMinor),
                new UltraProductInfo("NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR2x", "57" + aux, new System.Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, default(ProductType), codeBaeMajor, codeBaeMinor),
                new UltraProductInfo("NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR3x", "57" + aux, new System.Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, default(ProductType), codeBaeMajor, codeBaeMinor),
                new UltraProductInfo("NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR2x", "95" + codeBase, new System.Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, default(ProductType), codeBaeMajor, codeBaeMinor),
                new UltraProductInfo("NetAdvantage Win Client", "Infragistics\\NetAdvantage\\Net\\Full\\WinForms\\CLR3x", "95" + codeBase, new System.Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, default(ProductType), codeBaeMajor, codeBaeMinor)
            };
		}		

		internal UltraLicenseAttribute( string componentName ) : base(componentName)
		{
		}

        public override UltraProductInfoBase[] GetLicensedWithProducts()
        {
            return products;
        }
	}
}
