namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines when the error appearance is merged into the control's appearance.
    /// </summary>
    public enum MergeErrorAppearanceCriteria
    {
        Always,
        Never,
        NotInEditMode,
    }
}
