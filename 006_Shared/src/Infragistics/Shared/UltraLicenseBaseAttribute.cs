using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base class of the UltraLicenseAttribute each licensed assembly declares on its components: it names
	/// the component and lists the products (see <see cref="UltraProductInfo"/>) that license it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public abstract class UltraLicenseBaseAttribute : Attribute
	{
		#region Member Variables

		private string componentName;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes the attribute for the named component.
		/// </summary>
		/// <param name="componentName">The name of the licensed component.</param>
		protected UltraLicenseBaseAttribute(string componentName)
		{
			this.componentName = componentName;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the name of the licensed component.
		/// </summary>
		public string ComponentName
		{
			get { return this.componentName; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Returns the products that license the component.
		/// </summary>
		public abstract UltraProductInfoBase[] GetLicensedWithProducts();

		#endregion // Methods

		#region UltraProductInfo Class

		/// <summary>
		/// A product that licenses a component: its name, where its product key is registered, the
		/// prefix its keys begin with, its id and version.
		/// </summary>
		public class UltraProductInfo : UltraProductInfoBase
		{
			#region Member Variables

			private string registryKey;
			private string keyPrefix;
			private Guid productId;
			private bool checkCurrentUser;
			private byte majorVersion;
			private byte minorVersion;

			#endregion // Member Variables

			#region Constructor

			/// <summary>
			/// Initializes a new <see cref="UltraProductInfo"/>.
			/// </summary>
			/// <param name="productName">The name of the product.</param>
			/// <param name="registryKey">The key, under HKEY_LOCAL_MACHINE\Software, where the product's installation registers its product key.</param>
			/// <param name="keyPrefix">The digits every product key of this product and version begins with.</param>
			/// <param name="productId">The id of the product; its registration is kept under a subkey of that name.</param>
			/// <param name="checkCurrentUser">True to look for the registration under HKEY_CURRENT_USER as well.</param>
			/// <param name="type">The kind of product.</param>
			/// <param name="majorVersion">The major version of the product.</param>
			/// <param name="minorVersion">The minor version of the product.</param>
			public UltraProductInfo(string productName, string registryKey, string keyPrefix, Guid productId, bool checkCurrentUser, ProductType type, byte majorVersion, byte minorVersion)
				: base(productName, type)
			{
				this.registryKey = registryKey;
				this.keyPrefix = keyPrefix;
				this.productId = productId;
				this.checkCurrentUser = checkCurrentUser;
				this.majorVersion = majorVersion;
				this.minorVersion = minorVersion;
			}

			#endregion // Constructor

			#region Base Class Overrides

			/// <summary>
			/// Returns whether the key is a product key of this product: its digits begin with the product's
			/// key prefix and go on with the key's own serial digits.
			/// </summary>
			internal override bool IsValidKey(string key)
			{
				string digits = UltraProductInfoBase.GetKeyCharacters(key);

				if (digits.Length <= this.keyPrefix.Length)
					return false;

				return digits.StartsWith(this.keyPrefix, StringComparison.Ordinal);
			}

			/// <summary>
			/// The registry subkey, under Software, where the product registers its key and licensee:
			/// the product's key, its version and its id.
			/// </summary>
			internal override string RegistryPath
			{
				get
				{
					return string.Format(System.Globalization.CultureInfo.InvariantCulture,
						"Software\\{0}\\{1}.{2}\\{3}", this.registryKey, this.majorVersion, this.minorVersion, this.productId.ToString("B"));
				}
			}

			/// <summary>
			/// Returns whether the registration is also looked for under HKEY_CURRENT_USER.
			/// </summary>
			internal override bool CheckCurrentUser
			{
				get { return this.checkCurrentUser; }
			}

			#endregion // Base Class Overrides
		}

		#endregion // UltraProductInfo Class
	}
}
