using System;
using System.Drawing;

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// Arguments for the <see cref="UltraCalcManager.FormulaCalculationError"/> event.
    /// </summary>
    public abstract class FormulaErrorEventArgsBase : EventArgs
    {
        private object context;
        private string errorDisplayText;

		/// <summary>
		/// Initializes a new <see cref="FormulaErrorEventArgsBase"/>
		/// </summary>
		/// <param name="context"></param>
		/// <param name="errorDisplayText"></param>
        protected FormulaErrorEventArgsBase(object context, string errorDisplayText)
        {
            this.context = context;
            this.errorDisplayText = errorDisplayText;
        }

        /// <summary>
        /// The <see cref="UltraCalcManager"/>'s Context data.
        /// </summary>
        public object Context
        {
            get { return context; }
        }

        /// <summary>
        /// Returns or sets the message to be displayed within a grid cell when an error occurs.
        /// </summary>
        public string ErrorDisplayText
        {
            get { return errorDisplayText; }
            set { errorDisplayText = value; }
        }
    }

    /// <summary>
    /// Arguments for the <see cref="UltraCalcManager.FormulaCalculationError"/> event.
    /// </summary>
    public class FormulaCalculationErrorEventArgs : FormulaErrorEventArgsBase
    {
        private object errorValue;
        private UltraCalcErrorValue errorInfo;
        private Icon errorIcon;

		/// <summary>
		/// Initializes a new <see cref="FormulaCalculationErrorEventArgs"/>
		/// </summary>
		/// <param name="context"></param>
		/// <param name="errorDisplayText"></param>
		/// <param name="errorValue"></param>
		/// <param name="errorInfo"></param>
		/// <param name="errorIcon"></param>
        public FormulaCalculationErrorEventArgs(object context, string errorDisplayText, object errorValue, UltraCalcErrorValue errorInfo, Icon errorIcon) 
            : base (context, errorDisplayText)
        {
            this.errorValue = errorValue;
            this.errorInfo = errorInfo;
            this.errorIcon = errorIcon;
        }

        /// <summary>
        /// Description of the formula calculation error.
        /// </summary>
        public object ErrorValue
        {
            get { return errorValue; }
            set { errorValue = value; }
        }

        /// <summary>
        /// Contains more detailed information about the calculation error.
        /// </summary>
        public UltraCalcErrorValue ErrorInfo
        {
            get { return errorInfo; }
        }

        /// <summary>
        /// Returns or sets the icon to be displayed within a grid cell when an error occurs.
        /// </summary>
        public Icon ErrorDisplayIcon
        {
            get { return errorIcon; }
            set { errorIcon = value; }
        }
    }
}
