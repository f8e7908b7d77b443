/*
 * Holds string constants for version numbers and the feature names indented beneath each one, so
 * every feature sits under the version constant it follows.
 */
namespace Infragistics
{
	internal static class FeatureInfo
	{
		/// <summary>
		/// Versions are plain text, so ordinal comparison isn't numeric: "10.1" sorts before "9.2".
		/// </summary>
		internal const string Version_9_2 = "9.2";

			internal const string FeatureName_ColumnMovingIndicators   = "ColumnMovingIndicators";
			internal const string FeatureName_ControlContainerEditor   = "ControlContainerEditor";
			internal const string FeatureName_RowSelectorStateSpecificImages  = "RowSelectorStateSpecificImages";
			internal const string FeatureName_UltraTilePanel = "UltraTilePanel";
			internal const string FeatureName_UltraTimeLineView = "UltraTimeLineView";
			internal const string FeatureName_CellActiveAppearance = "CellActiveAppearance";

		internal const string Version_10_1 = "10.1";

			internal const string FeatureName_AutoSuggestFilterMode = "AutoSuggestFilterMode";
			internal const string FeatureName_UltraGanttView = "UltraGanttView";
			internal const string FeatureName_UltraSplitter = "UltraSplitter";
			internal const string FeatureName_ActivityIndicator = "ActivityIndicator";
			internal const string FeatureName_UltraMessageBox = "UltraMessageBox";
			/// <summary>
			/// This sub-feature value holds only "TaskSettings"; the parent control appears in the
			/// constant's name but not in its value.
			/// </summary>
			internal const string SubFeatureName_UltraGanttView_TaskSettings = "TaskSettings";

		internal const string Version_10_2 = "10.2";
			/// <summary>
			/// Unlike the other feature values, this one carries its parent control name joined by
			/// an underscore.
			/// </summary>
			internal const string FeatureName_UltraGanttView_TaskWorkingHourMode = "UltraGanttView_TaskWorkingHourMode";
			internal const string FeatureName_UltraFormManager = "UltraFormManager";
			internal const string FeatureName_RuntimeDialogRestyling = "RuntimeDialogRestyling";
			internal const string FeatureName_TimeSpanEditor = "TimeSpanEditor";


	}
}
