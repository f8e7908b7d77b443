namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// Used with a FormulaDialog - an object that can be used as a formula provider for a FormulaDialog.
    /// </summary>
    public interface IFormulaProvider
    {
        /// <summary>
        /// Returns or sets the formula text associated with the cell.
        /// </summary>
        string Formula { get; set; }

        /// <summary>
        /// Returns an IUltraCalcReference relating to the formula provider.
        /// </summary>
        IUltraCalcReference Reference { get; }

        /// <summary>
        /// Returns the participant that should be used in the calc manager
        /// </summary>
        IUltraCalcParticipant Participant { get; }

        /// <summary>
        /// Returns the calc manager.
        /// </summary>
        IUltraCalcManager CalcManager { get; }
    }

    /// <summary>
    /// Interface that provides additional context-sensitive information necessary for using a non-excel formula provider in a FormulaDialog
    /// </summary>
    public interface IFormulaProviderEx : IFormulaProvider
    {
        ///<summary>
        ///Returns the reference that should be used based on context information.
        ///</summary>
        /// <param name="context">this parameter can be used to pass additional context information specific to a given formula provider.</param>
        /// <returns>The reference to the desired object.</returns>
        IUltraCalcReference GetReferenceFromContext(object context);

        ///<summary>
        /// Returns the actual reference node that should be used when in the formuladialog
        ///</summary>
        ReferenceNode FormulaDialogReferenceNode { get; }
    }
}
