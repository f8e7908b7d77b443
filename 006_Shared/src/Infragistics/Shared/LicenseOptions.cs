using System;

namespace Infragistics.Shared
{
    /// <summary>
    /// Flags enumeration for product options that are not controlled by licensing explicitly, but
    /// can be enumerated without reference to a specific license state.
    /// </summary>
    [Flags]
    public enum LicenseOptions
    {
        /// <summary>
        /// No functionality enabled.
        /// </summary>
        None          = 0x00000000,
        /// <summary>
        /// Enables Office 2007 UI Elements (Ribbon, Office 2007 Themes, etc.).
        /// </summary>
        Office2007UI  = 0x00000001,
        /// <summary>
        /// All possible options enabled. (Default Value)
        /// </summary>
        All           = Int32.MaxValue
    }
}
