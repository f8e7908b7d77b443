using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.InteropServices;

namespace Infragistics.Shared
{
	#region ProductType
	///<summary>
	///	ProductType enumerator.
	///</summary>
	[ComVisible(false)]
	[EditorBrowsable( EditorBrowsableState.Never )]
	public enum ProductType
	{
		WinFormsComponent,
		WebFormsComponent,
		WpfComponent,
		NETAdvantage,
		// the same product kind under the names other assemblies' UltraLicenseAttribute tables use
		Assembly = NETAdvantage,
		Normal = NETAdvantage
	}
	#endregion //ProductType
	#region LicenseStatus
	///<summary>
	///	LicenseStatus enumerator.
	///</summary>
	[ComVisible(false)]
	[EditorBrowsable( EditorBrowsableState.Never )]
	public enum LicenseStatus
	{
		Unchecked,
		UnableToLocateLicenseAssembly,
		InsufficientSecurityPermissions,
		RegKeyNotFound,
		CDKeyInvalid,
		BetaExpired,
		BetaValid,
		TrialExpired,
		ActivationGracePeriodExpired,
		CDKeyValid,
		TrialValid,
		ActivationGracePeriodValid,
		Licensed
	}
	#endregion //LicenseStatus
	#region IUltraLicensedComponent
	///<summary>
	///	Interface that declares UltraLicense property.
	///</summary>
	[ComVisible( false )]
	[EditorBrowsable( EditorBrowsableState.Never )]
	public interface IUltraLicensedComponent
	{
		///<summary>
		///	Gets an object that contains information about the license for the component.
		///</summary>
		UltraLicense License { get; }
	}
	#endregion //IUltraLicensedComponent
}
