namespace Infragistics.Win.UltraWinGauge
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Resources;

    internal class AssemblyRef
    {
        internal const String AssemblyPrefix = "Pelvalio";

        private const String AssemblyVersionString = "Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        /// <summary> Name of this assembly </summary>
        internal const String AssemblyProductString = AssemblyPrefix
                                                      + ".Win.UltraWinGauge."
                                                      + "v10.2";
        /// <summary> Name of the design-time assembly for the gauge </summary>
		public const String GaugeDesignDll = AssemblyPrefix + ".Win.UltraGauge." + "v10.2.Design" + ", " + AssemblyVersionString;
        
        /// <summary> Name of the resource file for help strings for the main UltraGauge control</summary>
        public const String StringsResourceName = "Infragistics.Win.UltraWinGauge.Core.Strings";
       
#if DEBUG
        internal const String BuildConfig = "Debug";
#else
        internal const String BuildConfig = "Release";
#endif
        internal const String BuildSuffix = "";

    
        private AssemblyRef()
        {
        }
    }
    
}
