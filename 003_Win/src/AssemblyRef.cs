// Root Namespace of Assembly
internal class AssemblyRef {
	// Base ResourceName of Main Control Assembly
	public const string BaseResourceName            = "Infragistics.Win.UltraWinStatusBar.strings";
	// Assembly Prefix
	private const string AssemblyPrefix	            = "Pelvalio";
	// Infragistics Control Return Assembly Name.
	public const string Design						= AssemblyPrefix + ".Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	internal const string AssemblyName	            = AssemblyPrefix + ".Win.UltraWinStatusBar.v10.2";
	internal const string AssemblyProduct             = AssemblyPrefix + ".Win.UltraWinStatusBar.v10.2";
	internal const string AssemblyDescriptionBase     = "Infragistics UltraStatusBar Control class library";
	internal const string Configuration               = "Release";
	internal const string ProductTitleSuffix          = "";
}
