using System;
using System.ComponentModel;
using System.IO;
using Infragistics.Shared.Licensing;

namespace Infragistics.Shared
{
	/// <summary>
	/// Licence provider of the licensed components (<see cref="LicenseProviderAttribute"/>). It reads the
	/// component's <see cref="UltraLicenseBaseAttribute"/>, finds the product key (the key saved with the
	/// application at run time; the product's registration at design time) and grants an
	/// <see cref="UltraLicense"/> when the key belongs to one of the products that license the component.
	/// </summary>
	/// <remarks>
	/// <p class="body">When no key is found at all, a <see cref="FileNotFoundException"/> is thrown: the licence
	/// information of the application could not be found. A key that belongs to none of the products is refused
	/// with a <see cref="LicenseException"/>.</p>
	/// </remarks>
	public class UltraLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Returns the licence of the component, see <see cref="UltraLicenseProvider"/>.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			UltraLicenseBaseAttribute attribute = (UltraLicenseBaseAttribute)Attribute.GetCustomAttribute(type, typeof(UltraLicenseBaseAttribute), true);

			if (attribute == null)
			{
				if (allowExceptions)
					throw new LicenseException(type, instance, SR.GetString("LicenseExceptionIncomplete", type.FullName));
				return null;
			}

			UltraProductInfoBase[] products = attribute.GetLicensedWithProducts();
			bool designTime = context != null && context.UsageMode == LicenseUsageMode.Designtime;

			// the key saved with the application when it was built
			string key = context != null ? context.GetSavedLicenseKey(type, null) : null;
			LicenseStatus status = LicenseStatus.Licensed;
			LicenseRegistration registration = null;

			// at design time, the key the product's installation registered
			if (key == null && designTime && products != null)
			{
				foreach (UltraProductInfoBase product in products)
				{
					registration = LicenseRegistration.Read(product);
					if (registration != null)
					{
						key = registration.Key;
						status = LicenseStatus.CDKeyValid;
						break;
					}
				}
			}

			if (key == null)
				throw new FileNotFoundException(SR.GetString("LicenseExceptionInformationNotFound", attribute.ComponentName));

			if (products != null)
			{
				foreach (UltraProductInfoBase product in products)
				{
					if (!product.IsValidKey(key))
						continue;

					if (designTime)
						context.SetSavedLicenseKey(type, key);

					return new UltraLicense(attribute.ComponentName,
						product.CreateLicensed(key, status,
							registration != null ? registration.UserName : null,
							registration != null ? registration.CompanyName : null),
						key);
				}
			}

			if (allowExceptions)
				throw new LicenseException(type, instance, SR.GetString("LicenseExceptionInvalidCDKey", attribute.ComponentName));
			return null;
		}
	}
}

namespace Infragistics.Shared.Licensing
{
	using Microsoft.Win32;

	/// <summary>
	/// The registration a product's installation leaves in the registry: the product key and the licensee.
	/// </summary>
	internal class LicenseRegistration
	{
		private string key;
		private string userName;
		private string companyName;

		private LicenseRegistration(string key, string userName, string companyName)
		{
			this.key = key;
			this.userName = userName;
			this.companyName = companyName;
		}

		/// <summary>
		/// Returns the registered product key.
		/// </summary>
		internal string Key
		{
			get { return this.key; }
		}

		/// <summary>
		/// Returns the registered licensee, or null.
		/// </summary>
		internal string UserName
		{
			get { return this.userName; }
		}

		/// <summary>
		/// Returns the registered licensee's company, or null.
		/// </summary>
		internal string CompanyName
		{
			get { return this.companyName; }
		}

		/// <summary>
		/// Reads the product's registration under HKEY_LOCAL_MACHINE (and HKEY_CURRENT_USER when the product
		/// says so); returns null when there is none or it cannot be read.
		/// </summary>
		internal static LicenseRegistration Read(UltraProductInfoBase product)
		{
			LicenseRegistration registration = Read(Registry.LocalMachine, product.RegistryPath);

			if (registration == null && product.CheckCurrentUser)
				registration = Read(Registry.CurrentUser, product.RegistryPath);

			return registration;
		}

		private static LicenseRegistration Read(RegistryKey root, string path)
		{
			try
			{
				using (RegistryKey productKey = root.OpenSubKey(path))
				{
					if (productKey == null)
						return null;

					string key = productKey.GetValue("ProductKey") as string;
					if (key == null || key.Length == 0)
						return null;

					return new LicenseRegistration(key,
						productKey.GetValue("UserName") as string,
						productKey.GetValue("CompanyName") as string);
				}
			}
			catch (System.Security.SecurityException)
			{
				return null;
			}
			catch (UnauthorizedAccessException)
			{
				return null;
			}
		}
	}
}
