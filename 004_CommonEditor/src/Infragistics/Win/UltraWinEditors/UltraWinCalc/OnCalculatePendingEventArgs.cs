using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{

	/// <summary>
	///  Event arguments for BeforeCalculateImmediate
     /// </summary>
     /// 
    public class OnCalculateImmediateEventArgs : System.ComponentModel.CancelEventArgs
    {
        private string currentValue;
        private string operation;

        /// <summary>
        /// Returns the current value to be calculated
        /// </summary>
        public string CurrentValue
        {
            get { return this.currentValue; }
            set
            {
                this.currentValue = value;
            }
        }

        /// <summary>
        /// Returns the currentValue as decimal
        /// </summary>
        public decimal CurrentValueDecimal
        {
            get 
            {
                try
                {
                    return decimal.Parse(this.currentValue);
                }
                catch 
                {
                    throw new Exception(SR.GetString("LE_V2_Exception_11"));                    
                }
                
            }
            set { this.currentValue = value.ToString(); }
        }

        /// <summary>
        /// Returns the operation that was requested.
        /// </summary>
        public string Operation
        {
            get { return operation; }
            set { this.operation = value; }
        }

        /// <summary>
        /// Initializes a new instance of the
        /// OnCalculateImmediateEventArgs class
        /// </summary>
        /// <param name="currentValue"></param>
        /// <param name="operation"></param>
        public OnCalculateImmediateEventArgs(string currentValue, string operation)
        {
            this.currentValue = currentValue;
            this.operation = operation;
        }
    }

	/// <summary>
	///  Event arguments for BeforeCalculatePending
     /// </summary>
     /// 
	public class OnCalculatePendingEventArgs : OnCalculateImmediateEventArgs
	{
        private string previousValue;		

														  


        /// <summary>
        /// Returns the previous value to be calculated
        /// </summary>
		public string PreviousValue
		{
			get { return previousValue; }
            set 
            {
                this.previousValue = value;
            }
		}

        /// <summary>
        /// Returns the previous value to be calculated (as decimal)
        /// </summary>
        public decimal PreviousValueDecimal
        {
            get 
            {
                try
                {
                    return decimal.Parse(this.previousValue);
                }
                catch 
                {
                    throw new Exception(SR.GetString("LE_V2_Exception_11"));
                }
                
            }
            set { this.previousValue = value.ToString(); }
        }

        /// <summary>
        /// Initializes a new instance of the
        /// OnCalculatePendingEventArgs class
        /// </summary>
        /// <param name="currentValue"></param>
        /// <param name="operation"></param>
        /// <param name="previousValue"></param>
        public OnCalculatePendingEventArgs(string currentValue, string previousValue, string operation) : base(currentValue, operation)
        {
            this.previousValue = previousValue;            
        }        
	}
}
