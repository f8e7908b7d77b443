/*
 * Defines string constants in one static class, grouped into regions by release. Each region holds
 * a version string and the feature names tied to that release. Nothing here runs; the values are
 * plain text that is read wherever the constants are referenced.
 */
using System;

namespace Infragistics
{
	/// <summary>
	/// Contains information about feature introduction for licensiung purposes
	/// </summary>
	internal static class FeatureInfo
	{

		#region Version_9_2

			/// <summary>
			/// Version values are kept as text in major.minor form, not as numbers.
			/// </summary>
			internal const string Version_9_2								= "9.2";
			internal const string FeatureName_RowSelectorStateSpecificImages = "RowSelectorStateSpecificImages";
			internal const string FeatureName_ControlContainerEditor = "ControlContainerEditor";
			internal const string FeatureName_ColumnMovingIndicators = "ColumnMovingIndicators";
            internal const string FeatureName_UltraTimeLineView = "UltraTimeLineView";
            internal const string FeatureName_UltraTilePanel = "UltraTilePanel";
            internal const string FeatureName_CellActiveAppearance = "CellActiveAppearance";
        #endregion

		#region Version_10_1

			internal const string Version_10_1								= "10.1";
			internal const string FeatureName_UltraSplitter					= "UltraSplitter";
			internal const string FeatureName_UltraGanttView				= "UltraGanttView";
			internal const string FeatureName_ActivityIndicator				= "ActivityIndicator";
            internal const string FeatureName_UltraMessageBox = "UltraMessageBox";
			/// <summary>
			/// Its value "TaskSettings" carries no feature prefix, and only the constant name ties
			/// it to UltraGanttView.
			/// </summary>
			internal const string SubFeatureName_UltraGanttView_TaskSettings= "TaskSettings";
            internal const string FeatureName_AutoSuggestFilterMode = "AutoSuggestFilterMode";
        #endregion

        #region Version_10_2

            internal const string Version_10_2 = "10.2";
            /// <summary>
            /// Here the value itself keeps the "UltraGanttView_" prefix, unlike the other feature
            /// names.
            /// </summary>
            internal const string FeatureName_UltraGanttView_TaskWorkingHourMode = "UltraGanttView_TaskWorkingHourMode";
            internal const string FeatureName_UltraFormManager = "UltraFormManager";
            internal const string FeatureName_RuntimeDialogRestyling = "RuntimeDialogRestyling";

            // Show a TimeSpan Editor
            internal const string FeatureName_TimeSpanEditor = "TimeSpanEditor";
        #endregion
    }
}
