using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// Defines the style of the calculator.
    /// </summary>
    public enum CalculatorStyle
    {
        /// <summary>
        /// Basic enables the calculator to be rendered with a non-real world paint treatment.
        /// </summary>
        Basic = 0
    }
}
