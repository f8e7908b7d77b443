using System;


namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{

	/// <summary>
	/// Event arguments for AfterButtonClicked
	/// </summary>
	public class CalculatorButtonEventArgs : System.EventArgs
	{
		private CalculatorButton button;
		
														  
														  
														  
														  
														  

        /// <summary>
        /// Returns the button that was press
        /// </summary>
        public CalculatorButton Button
        {
            get { return button; }
        }

        /// <summary>
        /// Intialize a new instance of 
        /// CalulatorButtonEventArgs class.
        /// </summary>
        /// <param name="button">button that was clicked</param>
        public CalculatorButtonEventArgs(CalculatorButton button)
        {
            this.button = button;
        }
	}	
}
