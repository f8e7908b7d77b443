/// <summary>
/// Gathers assembly names, the resource base name and product strings as compile-time constants, so
/// other code can use them without repeating the literals; the class holds no state and its
/// constructor does nothing.
/// </summary>
internal class AssemblyRef
{
    public const string BaseResourceName = "Infragistics.Win.UltraWinEditors.strings";
    private const string AssemblyPrefix = "Pelvalio";
    public const string WinDesign = "Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
    /// <summary>
    /// Design is an alias of WinDesign, so changing WinDesign changes both values.
    /// </summary>
    public const string Design = WinDesign;
    public const string SupportDialogs = "Pelvalio.Win.SupportDialogs.v10.2, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
    internal const string AssemblyName = "Pelvalio.Win.UltraWinEditors.v10.2";
    internal const string AssemblyProduct = "Pelvalio.Win.UltraWinEditors";
    internal const string AssemblyDescriptionBase = "Infragistics UltraWinEditors class library";
    internal const string Configuration = "Release";
    internal const string ProductTitleSuffix = "";

    public AssemblyRef()
    {
    }
}
