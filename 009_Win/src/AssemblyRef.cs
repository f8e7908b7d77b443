#pragma warning disable 1591
/// <summary>
/// Contains constants with information about the assembly that cannot be obtained using reflection.
/// </summary>
internal class AssemblyRef
{
	/// <summary>
	/// Base bundle for ResourceManager
	/// </summary>
	public const string BaseResourceName = "Infragistics.Win.strings;Infragistics.Win.UltraWinForm.strings";

	/// <summary>
	/// Assembly prefix name
	/// </summary>
	internal const string AssemblyPrefix = "Pelvalio"; 

	/// <summary>
	/// Assembly name for binder to resolve
	/// </summary>
	internal const string BinderAssemblyName = "Pelvalio.Win.v10.2";

	/// <summary>
	/// Assembly name for the design win elements
	/// </summary>
	public const string Design = "Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

	/// <summary>
	/// Assembly name for support dialogs assemblies.
	/// </summary>
	public const string SupportDialogs = "Pelvalio.Win.SupportDialogs.v10.2, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

	/// <summary>
	/// Assembly name for the assembly
	/// </summary>
	internal const string AssemblyName = "Pelvalio.Win.v10.2";

	/// <summary>
	/// Assembly Product
	/// </summary>
	internal const string AssemblyProduct = "Pelvalio.Win";

	/// <summary>
	/// Assembly Description
	/// </summary>
	internal const string AssemblyDescriptionBase = "Infragistics Windows Forms class library";

	/// <summary>
	/// Assembly Configuration
	/// </summary>
	internal const string Configuration = "Release";

	/// <summary>
	/// Product Title
	/// </summary>
	internal const string ProductTitleSuffix = "";

	/// <summary>
	/// Assembly name for the design win elements
	/// </summary>
	public const string WinDesign = "Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
}
#pragma warning restore 1591
