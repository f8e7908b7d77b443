#pragma warning disable 1591

internal class AssemblyRef
{
	public const string BaseResourceName = "Infragistics.Win.UltraWinToolbars.strings";
	internal const string AssemblyPrefix = "Pelvalio";
	internal const string BinderAssemblyName = "Pelvalio.Win.UltraWinToolbars.v10.2";
	/// <summary>
	/// A full assembly display name with version, culture and key token, so it must match the
	/// referenced assembly exactly.
	/// </summary>
	public const string WinDesign = "Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	internal const string AssemblyName = "Pelvalio.Win.UltraWinToolbars.v10.2";
	internal const string AssemblyProduct = "Pelvalio.Win.UltraWinToolbars";
	internal const string AssemblyDescriptionBase = "Infragistics UltraToolbars Control class library";
	internal const string Configuration = "Release";
	internal const string ProductTitleSuffix = "";

	/// <summary>
	/// Instances carry no state, since every member is a constant.
	/// </summary>
	public AssemblyRef()
	{
	}
}
