namespace Infragistics.Win
{
	/// <summary>
	/// Interface implemented by objects that query support loading and saving of presets.
	/// </summary>
    public interface ISupportPresets
    {
		/// <summary>
		/// Indicates whether this object will support the creation of settings objects. 
		/// </summary>
		/// <param name="presetType">Type of object to look for. Appearance or Behavior.</param>
		/// <remarks>
		/// <para class="body">
		/// A preset can contain a type of <i>Appearance</i>, a type of <i>Behavior</i> or it can contain both. If the developer
		/// would like to exclude from the settings file properties other than those they want and that are provided 
		/// by the preset property then the developer should return a string array containing the properties of the 
		/// requested type
		/// </para>
		/// <para class="body">
		/// If you are supporting presets and do not need to return any properties then you will need to return an empty string array.
		/// Otherwise Appearance properties from the target will be cached as well as Behavior properties.
		/// </para>
		/// </remarks>
		/// <returns>Returns the array of properties that will appear in the Presets file for not only the ToolTipInfo but
		/// also the default ultraToolTipManager</returns>
		string[] GetPresetProperties(PresetType presetType);

		/// <summary>
		/// Get the preset target type name
		/// </summary>
		/// <returns>Returns the preset target type name.</returns>
		string GetPresetTargetTypeName();
    }
}
