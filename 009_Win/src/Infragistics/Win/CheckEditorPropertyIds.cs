namespace Infragistics.Win
{
	/// <summary>
	/// Enumeration of CheckEditorAppearanceProps
	/// </summary>
	public enum CheckEditorPropertyIds
	{ 
		/// <summary>
		/// Property id for Appearance proeprty.
		/// </summary>
		Appearance = 0,

		/// <summary>
		/// Property id for CheckedAppearance proeprty.
		/// </summary>
		CheckedAppearance = 1,

		/// <summary>
		/// Property id for HotTrackingAppearance proeprty.
		/// </summary>
		HotTrackingAppearance = 2,

		/// <summary>
		/// Property id for IndeterminateAppearance proeprty.
		/// </summary>
		IndeterminateAppearance = 3
	}
}
