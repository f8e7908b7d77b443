/*
 * Builds a fixed table of product entries that the attributed class counts as licensed with, and
 * returns that table from GetLicensedWithProducts. The static constructor runs once per
 * application domain before the table is first used. It derives two two-digit codes from a
 * hard-coded version. Each of three product names gets two paths, and each path gets two key
 * codes, making twelve entries.
 */
using System;
using Infragistics.Shared;

namespace Infragistics.Shared
{
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
	{
		internal UltraLicenseAttribute(string componentName)
			: base(componentName) { }

		/// <summary>
		/// The table is shared by every instance of the attribute and is filled only by the static
		/// constructor.
		/// </summary>
		private readonly static UltraProductInfoBase[] products;

		static UltraLicenseAttribute()
		{
			// This local list shadows the static field of the same name, which is why the
			// assignment at the end qualifies the field with the class name.
			System.Collections.Generic.List<UltraProductInfoBase> products = new System.Collections.Generic.List<UltraProductInfoBase>();

			System.Version v = new System.Version("10.2.20102.2117");
			byte maj = (byte)v.Major;
			byte min = (byte)v.Minor;

			// With version 10.2, this is 10 * 3 + 2 - 31 + 11 = 12. That makes v_param "12", and
			// keycodeSuffix becomes 12 - 3 = 9, padded by "00" to "09". A result of 100 or more
			// would give three digits.
			int maj_min_param = maj * 3 + min - 31 + 11;
			string v_param = maj_min_param.ToString("00");
			string keycodeSuffix = (maj_min_param - 3).ToString("00");

			// Each path and GUID appears twice: first with a prefix followed by keycodeSuffix,
			// then further down with another prefix followed by v_param.
			products.Add(new UltraLicenseAttribute.UltraProductInfo("NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR2x", "53" + keycodeSuffix, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.Assembly, maj, min));
			products.Add(new UltraLicenseAttribute.UltraProductInfo("NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR3x", "53" + keycodeSuffix, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, ProductType.Assembly, maj, min));
			products.Add(new UltraLicenseAttribute.UltraProductInfo("NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR2x", "92" + v_param, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.Assembly, maj, min));
			products.Add(new UltraLicenseAttribute.UltraProductInfo("NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR3x", "92" + v_param, new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, ProductType.Assembly, maj, min));

			products.Add(new UltraLicenseAttribute.UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR2x", "54" + keycodeSuffix, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, ProductType.Assembly, maj, min));
			products.Add(new UltraLicenseAttribute.UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR3x", "54" + keycodeSuffix, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, ProductType.Assembly, maj, min));

			products.Add(new UltraLicenseAttribute.UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR2x", "93" + v_param, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, ProductType.Assembly, maj, min));
			products.Add(new UltraLicenseAttribute.UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR3x", "93" + v_param, new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, ProductType.Assembly, maj, min));
			products.Add(new UltraLicenseAttribute.UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", "57" + keycodeSuffix, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, ProductType.Assembly, maj, min));
			products.Add(new UltraLicenseAttribute.UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", "57" + keycodeSuffix, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, ProductType.Assembly, maj, min));

			products.Add(new UltraLicenseAttribute.UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", "95" + v_param, new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, ProductType.Assembly, maj, min));
			products.Add(new UltraLicenseAttribute.UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", "95" + v_param, new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, ProductType.Assembly, maj, min));

			// Readonly only stops the field from being reassigned. It does not stop the array's
			// elements from being replaced.
			UltraLicenseAttribute.products = products.ToArray();
		}

		/// <summary>
		/// This returns the shared array itself rather than a copy. A caller that replaces an
		/// element would change what every other caller sees.
		/// </summary>
		public override UltraProductInfoBase[] GetLicensedWithProducts()
		{
			return UltraLicenseAttribute.products;
		}            
	}
}
