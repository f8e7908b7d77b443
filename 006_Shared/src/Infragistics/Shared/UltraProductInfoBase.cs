using System;
using System.Text;

namespace Infragistics.Shared
{
	/// <summary>
	/// Information about a product that licenses a component and, once a licence has been checked, the
	/// state of that licence (its status, key and licensee) as the About dialog shows it.
	/// </summary>
	public abstract class UltraProductInfoBase
	{
		#region Member Variables

		private string productName;
		private ProductType type;
		private LicenseStatus status = LicenseStatus.Unchecked;
		private string key;
		private string userName;
		private string companyName;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes the product information.
		/// </summary>
		/// <param name="productName">The name of the product.</param>
		/// <param name="type">The kind of product.</param>
		protected UltraProductInfoBase(string productName, ProductType type)
		{
			this.productName = productName;
			this.type = type;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the name of the product.
		/// </summary>
		public string ProductName
		{
			get { return this.productName; }
		}

		/// <summary>
		/// Returns the kind of product.
		/// </summary>
		public ProductType Type
		{
			get { return this.type; }
		}

		/// <summary>
		/// Returns the status of the licence checked for this product.
		/// </summary>
		public LicenseStatus Status
		{
			get { return this.status; }
		}

		/// <summary>
		/// Returns the expiration of the licence: product keys do not expire.
		/// </summary>
		public string Expiration
		{
			get
			{
				switch (this.status)
				{
					case LicenseStatus.CDKeyValid:
					case LicenseStatus.Licensed:
						return SR.GetString("LDR_UltraProdInfo_Expiration1");
					default:
						return string.Empty;
				}
			}
		}

		/// <summary>
		/// Returns the name of the licensee, or null if none is registered.
		/// </summary>
		public string UserName
		{
			get { return this.userName; }
		}

		/// <summary>
		/// Returns the company of the licensee, or null if none is registered.
		/// </summary>
		public string CompanyName
		{
			get { return this.companyName; }
		}

		/// <summary>
		/// The registry subkey, under Software, where the product registers its key and licensee.
		/// </summary>
		internal abstract string RegistryPath { get; }

		/// <summary>
		/// Returns whether the registration is also looked for under HKEY_CURRENT_USER.
		/// </summary>
		internal abstract bool CheckCurrentUser { get; }

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Returns whether the key is a product key of this product.
		/// </summary>
		internal abstract bool IsValidKey(string key);

		/// <summary>
		/// Returns a copy of this product information holding the state of a licence found valid for it.
		/// </summary>
		internal UltraProductInfoBase CreateLicensed(string key, LicenseStatus status, string userName, string companyName)
		{
			UltraProductInfoBase licensed = (UltraProductInfoBase)this.MemberwiseClone();
			licensed.key = key;
			licensed.status = status;
			licensed.userName = userName;
			licensed.companyName = companyName;
			return licensed;
		}

		/// <summary>
		/// Returns the text describing the status of the licence.
		/// </summary>
		public string GetStatusText()
		{
			switch (this.status)
			{
				case LicenseStatus.CDKeyValid:
				case LicenseStatus.Licensed:
					return SR.GetString("AboutDialogLicenseDescriptionLicensed");
				case LicenseStatus.TrialValid:
					return SR.GetString("AboutDialogLicenseDescriptionTrial");
				case LicenseStatus.TrialExpired:
					return SR.GetString("AboutDialogLicenseDescriptionTrialExpired");
				case LicenseStatus.BetaValid:
					return SR.GetString("AboutDialogLicenseDescriptionBeta");
				case LicenseStatus.BetaExpired:
					return SR.GetString("AboutDialogLicenseDescriptionBetaExpired");
				default:
					return SR.GetString("AboutDialogLicenseDescriptionUnknown");
			}
		}

		/// <summary>
		/// Returns the product key as shown in the About dialog: only its last group is shown so the
		/// key cannot be copied from the dialog.
		/// </summary>
		public string GetKeyText()
		{
			if (this.key == null)
				return string.Empty;

			string characters = GetKeyCharacters(this.key);
			int shown = Math.Min(4, characters.Length);
			return new string('X', characters.Length - shown) + characters.Substring(characters.Length - shown);
		}

		/// <summary>
		/// Returns the letters and digits of a key without its separators.
		/// </summary>
		internal static string GetKeyCharacters(string key)
		{
			StringBuilder sb = new StringBuilder(key.Length);
			foreach (char c in key)
			{
				if (char.IsLetterOrDigit(c))
					sb.Append(char.ToUpperInvariant(c));
			}
			return sb.ToString();
		}

		#endregion // Methods
	}
}
