using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    #region CalculatorButtonType

    /// <summary>
    /// Defines the types of CalculatorButtons for the UltraCalculator
    /// </summary>
    public enum CalculatorButtonType
    {
        /// <summary>
        /// Numeric button is a button that will either a number or a decimal symbol to the display, if valid.
        /// </summary>
        Numeric = 0,
        /// <summary>
        /// ActionButton defines important actions whereby the user interacts and expects immediate results.
        /// </summary>
        ActionButton,
        /// <summary>
        ///  Defines the operator buttons that will queue the operation until the equal sign is pressed.
        /// </summary>
        Operator,
        /// <summary>
        /// OperatorImmediateAction defines the type of action where the effect of the action impacts previous and future operations.
        /// </summary>
        OperatorImmediateAction,
        /// <summary>
        /// OperatorPerformImmediateThenPendingCalculations defines the type of action where the effect of the action impacts previous and future operations.
        /// </summary>
        OperatorPerformImmediateThenPendingCalculations,
        /// <summary>
        /// OperatorPerformPendingCalculations defines the type of action where the effect of the action impacts previous and future operations.
        /// </summary>
        OperatorPerformPendingCalculations
    }

    #endregion
}
