using System;
using System.Xml;

namespace Infragistics.Win.UltraWinGauge
{
    /// <summary>
    /// Provides the filter document used when saving and loading presets.
    /// </summary>
    public interface ISupportPresetSerialization
    {
        /// <summary>
        /// Gets the filter document that specifies which properties should be serialized.
        /// </summary>
        XmlDocument FilterDocument { get; }
    }

    /// <summary>
    /// An enumeration of property persistence modes.
    /// </summary>
    public enum PersistenceMode
    {
        /// <summary>
        /// Attribute representation.
        /// </summary>
        Attribute,

        /// <summary>
        /// InnerProperty representation.
        /// </summary>
        InnerProperty
    }

    // Specifies what type of settings to save/load.
    /// <summary>
    /// An enumeration of serializable types.
    /// </summary>
    [Flags]
    public enum PresetType
    {
        /// <summary>
        /// Appearance setting type.
        /// </summary>
        Appearance = 1,

        /// <summary>
        /// Behavior setting type.
        /// </summary>
        Behavior = 2,

        /// <summary>
        /// All setting types.
        /// </summary>
        All = -1
    }
}
