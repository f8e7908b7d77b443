namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	///  Event arguments for BeforeButtonClicked
	 /// </summary>
     /// 
	public class OnBeforeButtonClickedEventArgs : System.ComponentModel.CancelEventArgs
	{
		private CalculatorButton button;
	
														  

        /// <summary>
        /// Returns the info for the button thats was clicked. 
        /// </summary>
		public CalculatorButton Button
		{
			get { return button; }
            set 
            {
                button = value;                
            }
		}

        /// <summary>
        /// Initializes a new instance of the
        /// OnBeforeButtonClickedEventArgs class
        /// </summary>
        public OnBeforeButtonClickedEventArgs(CalculatorButton button)            
        {
            this.button = button;
        }      
	
	}
}
