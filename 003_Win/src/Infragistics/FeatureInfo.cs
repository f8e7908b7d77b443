/*
 * Holds compile-time string constants naming product features and the release versions they are
 * grouped under. Regions split the features by version, and each version region opens with its own
 * version constant.
 */
using System.Diagnostics.CodeAnalysis;

namespace Infragistics
{
    internal static class FeatureInfo
    {
        /// <summary>
        /// Versions are stored as "major.minor" text, not numbers, so an ordinal string comparison
        /// would sort "10.1" before "9.2" because '1' precedes '9'.
        /// </summary>
        internal const string Version_9_2 = "9.2";

        // ColumnMovingIndicators
        internal const string FeatureName_ColumnMovingIndicators = "ColumnMovingIndicators";

        // ControlContainerEditor
        internal const string FeatureName_ControlContainerEditor = "ControlContainerEditor";

        // RowSelectorStateSpecificImages
        internal const string FeatureName_RowSelectorStateSpecificImages = "RowSelectorStateSpecificImages";

        // UltraTilePanel
        internal const string FeatureName_UltraTilePanel = "UltraTilePanel";

        // UltraTimeLineView
        internal const string FeatureName_UltraTimeLineView = "UltraTimeLineView";

        // CellActiveAppearance
        internal const string FeatureName_CellActiveAppearance = "CellActiveAppearance";

        #region All Features 10.1 - 10.1 VS# 10.1

        /// <summary>
        /// Features declared between here and the end of this region are grouped under version
        /// 10.1.
        /// </summary>
        internal const string Version_10_1 = "10.1";

        internal const string FeatureName_AutoSuggestFilterMode = "AutoSuggestFilterMode";

        #region GanttView

        internal const string FeatureName_UltraGanttView = "UltraGanttView";

        #endregion //GanttView

        #region UltraSplitter

        internal const string FeatureName_UltraSplitter = "UltraSplitter";

        #endregion //UltraSplitter

        #endregion All Features 10.1

        #region All Features 10.2 - 10.2 VS# 10.2

        /// <summary>
        /// Features declared between here and the end of this region are grouped under version
        /// 10.2.
        /// </summary>
        internal const string Version_10_2 = "10.2";

        internal const string FeatureName_UltraMessageBox = "UltraMessageBox";

        /// <summary>
        /// Unlike the feature names, this sub-feature value carries no owner prefix. It is only
        /// "TaskSettings", while its constant name ties it to the Gantt view.
        /// </summary>
        internal const string SubFeatureName_UltraGanttView_TaskSettings = "TaskSettings";

        #region Activity Indicator

        internal const string FeatureName_ActivityIndicator = "ActivityIndicator";

        #endregion //Activity Indicator

        #region GanttView

        /// <summary>
        /// The value repeats the owning feature name plus an underscore, so it stays distinct from
        /// the plain "UltraGanttView" name.
        /// </summary>
        internal const string FeatureName_UltraGanttView_TaskWorkingHourMode = "UltraGanttView_TaskWorkingHourMode";

        #endregion // GanttView

        #region Dialogs

        internal const string FeatureName_UltraFormManager = "UltraFormManager";
        internal const string FeatureName_RuntimeDialogRestyling = "RuntimeDialogRestyling";

        #endregion Dialogs

        internal const string FeatureName_TimeSpanEditor = "TimeSpanEditor";

        #endregion All Features 10.2
    }
}
