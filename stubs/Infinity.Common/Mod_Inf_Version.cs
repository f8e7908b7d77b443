// Stand-in for Infinity.Common.Mod_Inf_Version (outside code, not on NuGet): only what IScanner calls.
using System;

namespace Infinity.Common
{
    public static class Mod_Inf_Version
    {
        /// <summary>
        /// The version for display, all four parts (major.minor.build.revision, missing parts as 0),
        /// from a product version such as Application.ProductVersion ("1.2" gives "Version 1.2.0.0").
        /// </summary>
        public static string GetInfinityFullVersion(string ProductVersion)
        {
            Version v = new Version(ProductVersion);
            return "Version " + v.Major + "." + v.Minor + "." + Math.Max(v.Build, 0) + "." + Math.Max(v.Revision, 0);
        }
    }
}
