namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	///  Event arguments for DefaultCalculationFail
     /// </summary>
     /// 
	public class OnDefaultCalculationFailEventArgs : System.ComponentModel.CancelEventArgs
	{
        private string errMsg = "";
        private string[] values;	
        private string operation = "";

        /// <summary>
        /// Returns the default error message used in the UI
        /// </summary>
        public string ErrMsg
        {
            get { return errMsg; }
            set 
            {
                this.errMsg = value;
            }
        }

        /// <summary>
        /// Returns the values calculated 
        /// this will be either currentValue, previousValue, or
        /// currentValue, previousValue and Operation
        /// </summary>
        public string[] Values
        {
            get { return values; }
            set 
            {
                this.values = value;
            }
        }

        /// <summary>
        /// Returns the operator that was requested. 
        /// </summary>
        public string Operation
        {
            get { return operation; }
            set 
            {
                this.operation = value;
            }
        }        

        /// <summary>
        /// Initializes a new instance of the
        /// OnDefaultCalculationFailEventArgs class
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="values"></param>
		/// <param name="operation"></param>
        public OnDefaultCalculationFailEventArgs(string errMsg, string[] values, string operation)
        {
            this.errMsg = errMsg;
            this.values = values;
            this.operation = operation;
        }            
	}
}
