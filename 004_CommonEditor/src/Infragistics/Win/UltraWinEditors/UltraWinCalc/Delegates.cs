using System.Security.Permissions;
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    #region Delegates

    /// <summary>
    /// Represents the method that will handle the <see cref="CalculatorButtonClicked"/> and <see cref="BeforeCalculatorButtonClicked"/> events.
    /// </summary>
    public delegate void CalculatorButtonEventHandler(object sender, CalculatorButtonEventArgs e);

    /// <summary>
    /// Represents the method that will handle the <see cref="BeforeCalculateImmediate"/> event.
    /// </summary>
    public delegate void BeforeCalculateImmediateEventHandler(object sender, OnCalculateImmediateEventArgs e);

    /// <summary>
    /// Represents the method that will handle the <see cref="BeforeCalculatePending"/> event.
    /// </summary>
    public delegate void BeforeCalculatePendingEventHandler(object sender, OnCalculatePendingEventArgs e);

    /// <summary>
    /// Represents the method that will handle the <see cref="BeforeDefaultCalculationFail"/> event.
    /// </summary>
    public delegate void BeforeDefaultCalculationFailEventHandler(object sender, OnDefaultCalculationFailEventArgs e);

    /// <summary>
    /// Represents the method that will handle the <see cref="BeforeCalculatorButtonClicked"/> event
    /// </summary>
    public delegate void BeforeButtonClickedEventHandler(object sender, OnBeforeButtonClickedEventArgs e);

    #endregion // Delegates
}
