using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// The licence <see cref="UltraLicenseProvider"/> grants a component: the component's name, the product
	/// that licenses it and the product key.
	/// </summary>
	public class UltraLicense : License
	{
		#region Member Variables

		private string componentName;
		private UltraProductInfoBase productInfo;
		private string key;

		#endregion // Member Variables

		#region Constructor

		internal UltraLicense(string componentName, UltraProductInfoBase productInfo, string key)
		{
			this.componentName = componentName;
			this.productInfo = productInfo;
			this.key = key;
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

		/// <summary>
		/// Returns the product that licenses the component, with the state of the licence.
		/// </summary>
		public UltraProductInfoBase ProductInfo
		{
			get { return this.productInfo; }
		}

		/// <summary>
		/// Returns the product key.
		/// </summary>
		public override string LicenseKey
		{
			get { return this.key; }
		}

		/// <summary>
		/// Returns the product key in groups of five characters.
		/// </summary>
		public string LicenseKeyForDisplay
		{
			get
			{
				if (this.key == null)
					return string.Empty;

				string characters = UltraProductInfoBase.GetKeyCharacters(this.key);
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				for (int i = 0; i < characters.Length; i += 5)
				{
					if (sb.Length > 0)
						sb.Append('-');
					sb.Append(characters, i, Math.Min(5, characters.Length - i));
				}
				return sb.ToString();
			}
		}

		#endregion // Properties

		#region Dispose

		/// <summary>
		/// Releases the licence.
		/// </summary>
		public override void Dispose()
		{
			this.productInfo = null;
			this.key = null;
		}

		#endregion // Dispose
	}
}
