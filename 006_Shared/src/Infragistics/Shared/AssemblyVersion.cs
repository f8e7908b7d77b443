using System;
using System.Diagnostics.CodeAnalysis;


internal class AssemblyRef
{
	public const string BaseResourceName = "Infragistics.Shared.strings;Infragistics.Shared.UltraCalc.strings.CalcEngine";

	internal const string AssemblyPrefix = "Pelvalio";
	internal const string BinderAssemblyName = AssemblyPrefix + ".Shared.v10.2";

	public const string WinDesign = "Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

	internal const string AssemblyName = "Pelvalio.Shared.v10.2";
	internal const string AssemblyProduct = "Pelvalio.Shared";
	internal const string AssemblyDescriptionBase = "Infragistics shared class library";
	internal const string Configuration = "Release";
	internal const string ProductTitleSuffix = "";
}

namespace Infragistics.Shared
{
    /// <summary>
    /// Exposes version information for Pelvalio assemblies.
    /// </summary>
    [ SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification="This is not constructed in order to deter arbitrary construction in confusion with the Version property on the AssemblyInfo classes." )]
	public sealed class AssemblyVersion
	{
        /// <summary>
		/// MajorMinor version for current version of assemblies. For example "2.2"
		/// </summary>
		public const string MajorMinor = "10.2";

        /// <summary>
		/// Build version for current version of assemblies. For example "20051"
		/// </summary>
		public const string Build = "20102";

        /// <summary>
		/// Revision for current version of assemblies. For example "1001"
		/// </summary>
		public const string Revision = "2117";

        /// <summary>
		/// Full version (MajorMinor.Build.Revision) for current version of assemblies. For example "2.2.20051.1001"
		/// </summary>
		public const string Version = "10.2.20102.2117";

        /// <summary>
        /// Tool box bitmap folder for all assemblies
        /// </summary>
		public const string ToolBoxBitmapFolder = "ToolboxBitmaps.CLR2.";

        /// <summary>
        /// Infragistics company name
        /// </summary>
		public const string CompanyName = "Infragistics Inc.";

        /// <summary>
        /// End assembly copyright year
        /// </summary>
		public const string EndCopyrightYear = "2010";

        /// <summary>
        /// Contract version of the Pelvalio satellite assemblies
        /// </summary>
		public const string SatelliteContractVersion = "10.2.0.0";

        /// <summary>
        /// The current configuration of the assemblies, i.e. "Debug" or "Release"
        /// </summary>
        public const string Configuration = "Release";

		private AssemblyVersion() { }
	}
}
