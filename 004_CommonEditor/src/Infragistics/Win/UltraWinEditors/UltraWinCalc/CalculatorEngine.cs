#region Using directives

using System;
using System.Collections;
using Microsoft.VisualBasic;
using System.Globalization;
using System.ComponentModel;
using Infragistics.Shared;
using System.Runtime.CompilerServices;

#endregion Using directives

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
	/// A Calculator Engine Class that performs the calculations of a standard calculator.
	/// </summary>
	public class CalculatorEngine
	{
		private const string MemoryValueButtonKey = "0";

        private BeforeButtonClickedEventHandler BeforeButtonClickedEvent;
        private EventHandler AfterCalculationCompleteEvent;
        private BeforeCalculatePendingEventHandler BeforeCalculatePendingEvent;
        private EventHandler AfterCalculatePendingEvent;
        private BeforeCalculateImmediateEventHandler BeforeCalculateImmediateEvent;
        private EventHandler AfterCalculateImmediateEvent;
        private BeforeDefaultCalculationFailEventHandler DefaultCalculationFailEvent;
        private BeforeCalculateImmediateEventHandler BeforeActionButtonPressedEvent;
        private EventHandler AfterActionButtonPressedEvent;
        private CalculatorButtonEventHandler AfterButtonClickedEvent;

		private bool calculationPerformed = false;

		/// <summary>
		/// Creates a new CalculatorEngine.
		/// </summary>
		public CalculatorEngine()
		{
		}

		private ArrayList buttonArrayList = null;

		private string decimalSymbol = ".";
		private bool autoDetectDecimalSymbol = true;

		private string groupSymbol = ",";
		private bool autoDetectGroupSymbol = true;

		private int groupSize = 3;

		private CalculatorButton lastUsedPendingCalculationOperator = new CalculatorButton("", CalculatorButtonType.Operator);
		private CalculatorButton lastPendingValue = new CalculatorButton("", CalculatorButtonType.Numeric);

		private string errorText = String.Empty;
		
		private CalculatorButton memoryValue = new CalculatorButton(MemoryValueButtonKey, CalculatorButtonType.Numeric);

		private bool errorHasOccured = false;
		private bool digitGrouping = true;

        private CalculatorButton lastButtonPushed = null;
        #region AfterButtonClicked Event

        /// <summary>
        /// This event is fired after a button is clicked on the CalculatorEditor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public event CalculatorButtonEventHandler AfterButtonClicked
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.AfterButtonClickedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.AfterButtonClickedEvent -= value;
            }
        }        
        #endregion //AfterButtonClicked Event

        #region BeforeButtonClicked Event

        /// <summary>
        /// This event is fired before a button is clicked on the CalculatorEditor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public event BeforeButtonClickedEventHandler BeforeButtonClicked
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.BeforeButtonClickedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.BeforeButtonClickedEvent -= value;
            }
        }
        #endregion //BeforeButtonClicked Event

		#region AfterCalculationCompleteEvent

        /// <summary>
        /// This event is fired after a calculation is completed on the CalculatorEditor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public event EventHandler AfterCalculationComplete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.AfterCalculationCompleteEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.AfterCalculationCompleteEvent -= value;
            }
        }
		#endregion //AfterCalculationComplete

        #region BeforeCalculatePending

        /// <summary>
        /// This event is fired before a pending calculation is perfomed on the calculator.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public event BeforeCalculatePendingEventHandler BeforeCalculatePending
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.BeforeCalculatePendingEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.BeforeCalculatePendingEvent -= value;
            }
        }
        #endregion //BeforeCalculatePending

        #region AfterCalculatePending

        /// <summary>
        /// This event is fired after a pending calculation is perfomed on the calculator.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public event EventHandler AfterCalculatePending
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.AfterCalculatePendingEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.AfterCalculatePendingEvent -= value;
            }
        }
        #endregion //AfterCalculatePending

        #region BeforeCalculateImmediate

        /// <summary>
        /// This event is fired before an immediate calculation is perfomed on the calculator.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public event BeforeCalculateImmediateEventHandler BeforeCalculateImmediate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.BeforeCalculateImmediateEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.BeforeCalculateImmediateEvent -= value;
            }
        }
        #endregion //BeforeCalculateImmediate

        #region AfterCalculateImmediate

        /// <summary>
        /// This event is fired after an immediate calculation is perfomed on the calculator.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public event EventHandler AfterCalculateImmediate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.AfterCalculateImmediateEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.AfterCalculateImmediateEvent -= value;
            }
        }
        #endregion //AfterCalculateImmediate

        #region DefaultCalculationFail

        /// <summary>
        /// This event is fired when an internal calculation fails on the calculator.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public event BeforeDefaultCalculationFailEventHandler DefaultCalculationFail
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.DefaultCalculationFailEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.DefaultCalculationFailEvent -= value;
            }
        }
        #endregion //DefaultCalculationFail

        #region BeforeActionButtonPressed

        /// <summary>
        /// This event is fired before an action button is pressed on the CalculatorEditor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public event BeforeCalculateImmediateEventHandler BeforeActionButtonPressed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.BeforeActionButtonPressedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.BeforeActionButtonPressedEvent -= value;
            }
        }
        #endregion //BeforeActionButtonPressed

        #region AfterActionButtonPressed

        /// <summary>
        /// This event is fired after an action button is pressed on the CalculatorEditor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public event EventHandler AfterActionButtonPressed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.AfterActionButtonPressedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.AfterActionButtonPressedEvent -= value;
            }
        }
        #endregion //AfterActionButtonPressed

        #region ShouldSerialize / Reset

        /// <summary>
        /// Returns true if AutoDetectDecimalSymbol differs from its default value.
        /// </summary>
        public bool ShouldSerializeAutoDetectDecimalSymbol()
        {
            return !this.autoDetectDecimalSymbol;
        }

        /// <summary>
        /// Returns true if AutoDetectGroupSymbol differs from its default value.
        /// </summary>
        public bool ShouldSerializeAutoDetectGroupSymbol()
        {
            return !this.autoDetectGroupSymbol;
        }

        /// <summary>
        /// Returns true if DigitGrouping differs from its default value.
        /// </summary>
        public bool ShouldSerializeDigitGrouping()
        {
            return !this.digitGrouping;
        }

        /// <summary>
        /// Returns true if GroupSize differs from its default value.
        /// </summary>
        public bool ShouldSerializeGroupSize()
        {
            return !(this.groupSize == 3);
        }

        /// <summary>
        /// Returns true if DecimalSymbol differs from the decimal separator of the current culture.
        /// </summary>
        public bool ShouldSerializeDecimalSymbol()
        {
            if (!this.autoDetectDecimalSymbol)
            {
                NumberFormatInfo formatInfo = CultureInfo.CurrentCulture.GetFormat(typeof(NumberFormatInfo)) as NumberFormatInfo;
                return formatInfo != null && this.decimalSymbol != formatInfo.NumberDecimalSeparator;
            }

            return false;
        }

        /// <summary>
        /// Returns true if GroupSymbol differs from the group separator of the current culture.
        /// </summary>
        public bool ShouldSerializeGroupSymbol()
        {
            if (!this.autoDetectGroupSymbol)
            {
                NumberFormatInfo formatInfo = CultureInfo.CurrentCulture.GetFormat(typeof(NumberFormatInfo)) as NumberFormatInfo;
                return formatInfo != null && this.groupSymbol != formatInfo.NumberGroupSeparator;
            }

            return false;
        }

        /// <summary>
        /// Resets DigitGrouping to its default value.
        /// </summary>
        public void ResetDigitGrouping()
        {
            this.digitGrouping = true;
        }

        /// <summary>
        /// Resets AutoDetectDecimalSymbol to its default value.
        /// </summary>
        public void ResetAutoDetectDecimalSymbol()
        {
            this.autoDetectDecimalSymbol = true;
        }

        /// <summary>
        /// Resets AutoDetectGroupSymbol to its default value.
        /// </summary>
        public void ResetAutoDetectGroupSymbol()
        {
            this.autoDetectGroupSymbol = true;
        }

        /// <summary>
        /// Resets GroupSize to its default value.
        /// </summary>
        public void ResetGroupSize()
        {
            this.groupSize = 3;
        }

        /// <summary>
        /// Resets DecimalSymbol to the decimal separator of the current culture.
        /// </summary>
        public void ResetDecimalSymbol()
        {
            NumberFormatInfo formatInfo = CultureInfo.CurrentCulture.GetFormat(typeof(NumberFormatInfo)) as NumberFormatInfo;
            this.decimalSymbol = formatInfo == null ? "." : formatInfo.NumberDecimalSeparator;
        }

        /// <summary>
        /// Resets GroupSymbol to the group separator of the current culture.
        /// </summary>
        public void ResetGroupSymbol()
        {
            NumberFormatInfo formatInfo = CultureInfo.CurrentCulture.GetFormat(typeof(NumberFormatInfo)) as NumberFormatInfo;
            this.groupSymbol = formatInfo == null ? "." : formatInfo.NumberGroupSeparator;
        }

        #endregion //ShouldSerialize / Reset

        /// <summary>
        /// Gets or sets the Symbol that is between the groups on the calculator. Default is ','.
        /// </summary>
        public string GroupSymbol
        {
            get
            {
                if ( this.autoDetectGroupSymbol )
                    return System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator;
                else
                    return this.groupSymbol;
            }
            set
            {
                this.groupSymbol = value;
            }
        }

        /// <summary>
        /// Determines whether the GroupSymbol will automatically get set based on the Language of the Operating System.
        /// </summary>
        public bool AutoDetectGroupSymbol
        {
            get
            {
                return this.autoDetectGroupSymbol;
            }
            set
            {
                this.autoDetectGroupSymbol = value;
            }
        }

        /// <summary>
        /// Gets or sets the Symbol that is between the numbers and the decimal place on the calculator. Default is '.'.
        /// </summary>
        public string DecimalSymbol
        {
            get
            {
                if ( this.autoDetectDecimalSymbol )
                    return System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator;
                else
                    return this.decimalSymbol;
            }
            set
            {
                this.decimalSymbol = value;
            }
        }

        /// <summary>
        /// Determines whether the DecimalSymbol will automatically get set based on the Language of the Operating System.
        /// </summary>
        public bool AutoDetectDecimalSymbol
        {
            get
            {
                return this.autoDetectDecimalSymbol;
            }
            set
            {
                this.autoDetectDecimalSymbol = value;
            }
        }

        /// <summary>
        /// Gets or sets the amount of chars in between symbols on the calculator. Default is 3. 
        /// </summary>
        public int GroupSize
        { 
            get
            {
                return this.groupSize;
            }
            set
            {
                if ( value < 0 )
                {
                    throw new ArgumentException( SR.GetString( "LER_UltraWinCalculator_GroupSize_Exception" ));
                }

                this.groupSize = value;
            }
        }

        /// <summary>
        /// Gets the current Display String of the Calculator.
        /// </summary>
        public string DisplayString
        {
            get
            {
                if ( errorHasOccured )
                {
                    return this.errorText;
                }

				for (int i = 0; i < ButtonArrayList.Count; i++)
				{
					if ( ((CalculatorButton)ButtonArrayList[i]).Type == CalculatorButtonType.Numeric )
						return this.FormatDisplayString(((CalculatorButton)ButtonArrayList[i]).Key);
				}
                return "0" + this.DecimalSymbol;
            }
        }

        /// <summary>
        /// Gets or sets whether Digit Grouping is enabled or disabled for this instance of a Calculator.
        /// </summary>
        public bool DigitGrouping
        {
            get
            {
                return this.digitGrouping;
            }
            set
            {
                this.digitGrouping = value;
            }
        }

        /// <summary>
        /// Gets the current numeric value of the CalculatorEditor.
        /// </summary>
        public decimal DisplayValue
        {
            get
            {
                try 
                {
                    if ( this.CurrentValue != null && this.CurrentValue.Key.Length > 0 )
                        return decimal.Parse(this.CurrentValue.Key, this.FormatProvider );
                    else
                        return new decimal(0);
                }
                    
                    
                catch
                {
					string ctext	= this.CurrentValue != null ? this.CurrentValue.Key : string.Empty;
					string ptext	= this.PreviousValue != null ? this.PreviousValue.Key : string.Empty;
					string otext	= this.CurrentOperator != null ? this.CurrentOperator.Key : string.Empty;

					this.FireCalculationFailEvent(SR.GetString("LDR_UltraCalculator_Exception_UnableToConvertToDecimal"),
						new string[] { ctext, ptext }, otext);
                    return new decimal(0);
                }
            }
        }

        /// <summary>
        /// Performs The "CE" button on the calculator.
        /// </summary>
        public void ClearEntry()
        {
			if ( this.HasCurrentValue )
            {
                if ( errorHasOccured )
                {
					this.ClearAll();
                }

				this.CurrentValue.Key = "0";
			}

            //intialize to nonnegative
            this.dummySignValue = 1;
        }
        
        /// <summary>
        /// Performs the "BackSpace" button on the calculator.
        /// </summary>
        public void BackSpace()
        {
			if ( this.HasCurrentValue && this.CurrentValue.Key.Length > 0 )
            {
				if ( this.CurrentValue.Key.Length == 1 )
					this.CurrentValue.Key = "0";
				else
				{
					if ( this.CurrentValue.Key[this.CurrentValue.Key.Length - 1] == '.' )
						this.CurrentValue.Key = this.CurrentValue.Key.Substring(0,this.CurrentValue.Key.Length - 1);
					else
					{
						this.CurrentValue.Key = this.CurrentValue.Key.Substring(0,this.CurrentValue.Key.Length - 1);
						//if backspace goes to 0, initialize the sign to positive
						if (  this.CurrentValue.Key.Length == 1 && !char.IsNumber(this.CurrentValue.Key, 0) )
						{
							this.CurrentValue.Key = "0";
							this.dummySignValue = 1;
						}
					}
				}				
            }
        }

		/// <summary>
		/// Performs the "C" button on the calculator.
		/// </summary>
		public void ClearAll()
		{
			this.errorHasOccured = false;
			this.ButtonArrayList.Clear();
			this.ResetLastPendingOperators();
			this.dummySignValue = 1;
		}

		/// <summary>
        /// Performs the "M+" memory button on the calculator.
        /// </summary>
        public void MemoryAdd()
        {
			if ( !this.HasCurrentValue )
				return;

			bool isDecimal = true;

			//See which type of number the calculator is using (decimal or double)
			try
			{
				decimal.Parse( this.CurrentValue.Key, this.FormatProvider );
				decimal.Parse( this.MemoryValue.Key, this.FormatProvider );
			}
			catch
			{
				isDecimal = false;
			}

			try
			{
				//Add numeric memory value and display.
				if ( isDecimal )
				{
					decimal result = new decimal(0);
					if ( this.CurrentValue != null && this.CurrentValue.Key != "" )
					{
						result = decimal.Parse( this.CurrentValue.Key, this.FormatProvider );
					}

					this.MemoryAdd(result);
				}
				else
				{
					double d1 = double.Parse( this.CurrentValue.Key, this.FormatProvider );
					double d2 = this.MemoryValue.Key == null || this.MemoryValue.Key.Length == 0 ? 0 : double.Parse( this.MemoryValue.Key, this.FormatProvider );

					d2 += d1;

					this.MemoryValue.Key = d2.ToString(this.FormatProvider);
				}
			}
            catch
            {
				string ctext	= this.CurrentValue != null ? this.CurrentValue.Key : string.Empty;
				string ptext	= this.PreviousValue != null ? this.PreviousValue.Key : string.Empty;
				string otext	= this.CurrentOperator != null ? this.CurrentOperator.Key : string.Empty;

				this.FireCalculationFailEvent(SR.GetString("LDR_UltraCalculator_Exception_UnableToConvertToDecimal"),
					new string[] { ctext, ptext }, otext);
            }
        }
        
        /// <summary>
        /// Adds the specified number to the memory value and displays. Note: This is a decimal based operation.
        /// </summary>
        /// <param name="number"></param>
        public void MemoryAdd(decimal number)
        {
            try 
            {
                decimal memoryValue = new decimal(0);
				if ( this.MemoryValue.Key != "" )
					memoryValue = decimal.Parse(this.MemoryValue.Key, this.FormatProvider );

                memoryValue += number;

                this.MemoryValue.Key = memoryValue.ToString(this.FormatProvider);
            }
            catch
            {
				string ctext	= this.CurrentValue != null ? this.CurrentValue.Key : string.Empty;
				string ptext	= this.PreviousValue != null ? this.PreviousValue.Key : string.Empty;
				string otext	= this.CurrentOperator != null ? this.CurrentOperator.Key : string.Empty;

				this.FireCalculationFailEvent(SR.GetString("LDR_UltraCalculator_Exception_UnableToConvertToDecimal"),
					new string[] { ctext, ptext }, otext);
            }
        }
        
        /// <summary>
        /// Resets the memory value of the calculator to '0'.
        /// </summary>
        public void MemoryClear()
        {
            this.memoryValue.Key = MemoryValueButtonKey;
        }
        
        /// <summary>
        /// Gets or sets the current memory value of the calculator.
        /// </summary>
        public CalculatorButton MemoryValue
        {
            get
            {
                return this.memoryValue;
            }
            set
            {
                this.memoryValue = value;
            }
        }
        
        /// <summary>
        /// Stores the current value of the calculator display in the MemoryValue.
        /// </summary>
        public void MemoryStore()
        {
            if (this.HasCurrentValue)
            {
                this.memoryValue.Key = (string)CurrentValue.Key.Clone();
            }
        }
        
        /// <summary>
        /// Stores the specified decimal value in the MemoryValue.
        /// </summary>
        /// <param name="number"></param>
        public void MemoryStore(decimal number)
        {
            this.memoryValue.Key = number.ToString(this.FormatProvider);
        }
        
        /// <summary>
        /// Stores the specified string value in the MemoryValue.
        /// </summary>
        /// <param name="stringValue"></param>
        public void MemoryStore(string stringValue)
        {
            this.memoryValue.Key = stringValue;
        }
        
        /// <summary>
        /// Displays the current MemoryValue in the Display.
        /// </summary>
        public void MemoryRecall()
        {
            if (this.HasCurrentValue)
            {
                this.CurrentValue.Key = (string)this.memoryValue.Key.Clone();
            }
            else
            {
                this.CurrentValue = new CalculatorButton(this.memoryValue.Key, CalculatorButtonType.Numeric);
            }
        }

        /// <summary>
        /// Returns whether or not an erro has occurred.
        /// </summary>
        public bool HasErrorOccurred
        {
            get
            {
                return this.errorHasOccured;
            }
        }

		/// <summary>
		/// Gets a value indicating whether there is currently a value stored in the memory
		/// of the calculator.
		/// </summary>
		public bool HasMemoryValue
		{
			get
			{
				// The backing value may be null and thus need to use our own method to safely check.
				string memVal	= this.memoryValue != null ? this.memoryValue.Key : string.Empty;
				return (!(string.IsNullOrEmpty(memVal) || string.Equals(this.memoryValue.Key, MemoryValueButtonKey)));
			}
		}

        /// <summary>
        /// Pushes the specified CalculatorButton on the Calculator.
        /// </summary>
        /// <param name="calcButton"></param>
        public void PushButton(CalculatorButton calcButton)
        {
            //Fire the Before event. 
            OnBeforeButtonClickedEventArgs e = new OnBeforeButtonClickedEventArgs(calcButton);
            OnBeforeButtonClicked(this, e);
            //If the customer cancels the event then don't do anything.
            if (e.Cancel)
                return;

            try
            {
                //Store the button in case the users values change.
                CalculatorButton button = new CalculatorButton(e.Button.Key, e.Button.Type);

                //There was an error so ignore any other key clicks besides ActionButton (clear key)
                if (this.errorHasOccured && button.Type != CalculatorButtonType.ActionButton)
                {
                    return;
                }

                switch (button.Type)
                {
                    case (CalculatorButtonType.Numeric):
                        if (this.ShouldClearExistingText)
                        {
                            this.ResetLastPendingOperators();
                            this.ButtonArrayList.Clear();
                        }

                        //Only push numerics, except '.'
                        if (this.IsStringNumeric(button.Key) || button.Key == ".")
                        {
                            if (this.HasCurrentValue)
                            {
                                //remove leading 0s if inserting a numeric value
                                if (this.CurrentValue.Key.Length > 1)
                                {
                                    if (this.CurrentValue.Key[0].ToString() == "0" && Strings.InStr(this.CurrentValue.Key, ".", CompareMethod.Text) == 0)
                                        this.CurrentValue.Key = this.CurrentValue.Key.Substring(1);
                                }

                                if (button.Key == "." && this.CurrentValue.Key.IndexOf(".") > -1)
                                {
                                    return;
                                }

                                if (button.Key == "0" && this.CurrentValue.Key.IndexOf("0") == 0 && this.CurrentValue.Key.IndexOf(".") == -1 && this.CurrentValue.Key.IndexOf("0") > -1)
                                {
                                    return;
                                }

                                if (this.IsCurrentValueAtMax)
                                {
                                    Interaction.Beep();
                                }
                                else
                                {
                                    //Append the number to the current value.
                                    this.CurrentValue.Key += button.Key;
                                }
                            }
                            else
                            {
                                this.ButtonArrayList.Insert(0, button);
                            }
                        }
                        break;
                    case (CalculatorButtonType.ActionButton):
                        this.PerformActionButton(button);
                        break;
                    case (CalculatorButtonType.Operator):
                        this.dummySignValue = 1;

                        if (this.HasCurrentValue && this.ListHasOperator && this.HasPreviousValue)
                        {
                            this.PerformPendingCalculations();
                        }
                        else if (this.ListHasOperator)
                        {
                            //Just change the Operator
                            this.CurrentOperator = button;
                            return;
                        }

                        //Only add the orpator if a current value exists.
                        if (this.HasCurrentValue)
                        {
                            this.ButtonArrayList.Insert(0, button);
                        }
                        this.ResetLastPendingOperators();
                        break;
                    case (CalculatorButtonType.OperatorImmediateAction):
                        if (button != null)
                        {
                            if (button.Key == "")
                                button.Key = "0";

                            this.PerformImmediateCalculation(button.Key);
                        }

                        this.ResetLastPendingOperators();
                        break;
                    case (CalculatorButtonType.OperatorPerformImmediateThenPendingCalculations):
                        if (button != null)
                        {
                            if (button.Key == "")
                                button.Key = "0";

                            this.PerformImmediateCalculation(button.Key);
                            if (this.ListHasOperator)
                                this.PerformPendingCalculations();
                        }

                        this.ResetLastPendingOperators();
                        break;
                    case (CalculatorButtonType.OperatorPerformPendingCalculations):

                        this.dummySignValue = 1;

                        //When pressing '=' key the first time
                        if (this.ListHasOperator)
                        {
                            //Store the last value and the last used operator.
                            if (this.HasCurrentValue && this.IsStringNumeric(this.CurrentValue.Key) && this.ListHasOperator)
                            {
                                this.lastPendingValue = this.CurrentValue;
                                this.lastUsedPendingCalculationOperator = this.CurrentOperator;
                            }
                            this.PerformPendingCalculations();
                        }
                        else
                        {
                            //Special Case where pressing '=' key multiple times.
                            //Insert Last operator and value used back onto the stack 
                            //to resort to old functional calculator state. Then Perform Pending Calculations.
                            if (this.HasLastPendingOperators)
                            {
                                this.ButtonArrayList.Insert(0, this.lastUsedPendingCalculationOperator);
                                this.ButtonArrayList.Insert(0, this.lastPendingValue);
                                this.PerformPendingCalculations();
                            }
                        }

                        break;
                }

                if (this.calculationPerformed)
                {
                    this.OnAfterCalculationComplete(this, new EventArgs());
                }

                this.calculationPerformed = false;
            }
            finally
            {
                this.lastButtonPushed = calcButton;
                this.OnAfterButtonClicked(new CalculatorButtonEventArgs(calcButton));
            }


        }



        #region Private Members


        /// <summary>
        /// Determines whether or not a string is a Numeric string.
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        protected bool IsStringNumeric(string number)
        {
            for (int i = 0; i < number.Length; i++)
            {
                if (!char.IsNumber(number, i) && number[i] != '.' && number[i] != '-' && number[i] != '+' && number[i] != 'E')
                {
                    //We have a non-numeric digit.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Performs the necessary UI formattings on the match result string.
        /// </summary>
        /// <param name="displayText"></param>
        /// <returns></returns>
        protected virtual string FormatDisplayString(string displayText )
        {
            if ( IsStringNumeric(displayText) )
            {
                int decimalIndex = displayText.IndexOf(".");
                            
                if ( displayText == "" )
                {
                    displayText = "0" + this.DecimalSymbol;
                }
                else if ( decimalIndex == -1 )
				{
                    displayText = displayText + this.DecimalSymbol;
				}
                else if ( decimalIndex == 0 )
				{
					displayText = displayText.Insert(0,"0");
				}

                displayText = displayText.Replace( ".", this.DecimalSymbol );


                //Have to reset this because we replaced the string...
                decimalIndex = displayText.IndexOf(this.DecimalSymbol);

                //Add digit grouping based on the decimal index of the string.
                if ( this.GroupSize > 0 )
                {
                    if ( this.DigitGrouping && displayText.Length > this.GroupSize + (displayText.Length - decimalIndex ) )
                    {
                        for ( int j = displayText.Length - (displayText.Length - decimalIndex ) - this.GroupSize; j > 0; j -= this.GroupSize )
                        {
                            displayText = displayText.Insert(j,this.GroupSymbol);
                        }
                    }
                    //Get rid of group symbol if it's the first index of a number.
                    if ( displayText.Length > 2 )
                    {
                        if ( displayText[0] == '+' || displayText[0] == '-'  )
                        {
                            if ( displayText[1].ToString() == this.GroupSymbol )
                                displayText = displayText[0] + displayText.Substring(2);
                        }
                    }
                }

				try
				{
					string negativeSign = System.Globalization.NumberFormatInfo.CurrentInfo.NegativeSign;

					decimal.Parse(this.CurrentValue.Key, this.FormatProvider );

                    if (this.dummySignValue < 1 && Strings.InStr(displayText, negativeSign, CompareMethod.Text) == 0)
                    {
                        displayText = negativeSign + displayText;
                        this.CurrentValue.Key = negativeSign + this.CurrentValue.Key;
                    }
                }
				catch
				{
				}
            }

            return displayText;
        }

        /// <summary>
        /// Gets a CalculatorButton of the CurrentValue form the ButtonArrayList.
        /// If HasCurrentValue is false then return a CalculatorButton with key '0'.
        /// Note: Setting the CurenntValue will Replace the current value if HasCurrentValue is true,
        /// or it wil insert a new value without clearing any existing data.
        /// </summary>
        protected CalculatorButton CurrentValue
        {
            get
            {
                if (this.HasCurrentValue)
                {
                    return (CalculatorButton)this.ButtonArrayList[0];
                }
                else
                {
                    return new CalculatorButton("0", CalculatorButtonType.Numeric);
                }
            }
            set
            {
                if (this.HasCurrentValue)
                {
                    this.ButtonArrayList[0] = value;
                }
                else
                {
                    this.ButtonArrayList.Insert(0, value);
                }
            }
        }

        /// <summary>
        /// Gets the Current Calculation Operator from the ArrayList or
        /// Sets the Current Operator and replaces the existing one in the ArrayList if necessary.
        /// </summary>
        protected CalculatorButton CurrentOperator
        {
            get
            {
                if (this.ListHasOperator)
                {
                    return (CalculatorButton)this.ButtonArrayList[1];
                }

                return null;
            }
            set
            {
                if (this.ListHasOperator)
                {
                    for (int i = 0; i < this.ButtonArrayList.Count; i++)
                    {
                        if (((CalculatorButton)this.ButtonArrayList[i]).Type == CalculatorButtonType.Operator)
                        {
                            this.ButtonArrayList[i] = value;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the PreviousValue or Sets the Previous Value. 
        /// Note: if there is no preceeding Numeric then a CalculatorButton with key zero will be returned.
        /// </summary>
        protected CalculatorButton PreviousValue
        {
            get
            {
                if (this.HasPreviousValue)
                {
                    return (CalculatorButton)this.ButtonArrayList[2];
                }
                else
                {
                    return new CalculatorButton("0", CalculatorButtonType.Numeric);
                }
            }
            set
            {
                if (this.HasCurrentValue)
                {
                    this.ButtonArrayList[2] = value;
                }
                else
                {
                    this.ButtonArrayList.Insert(2, value);
                }
            }
        }

        /// <summary>
        /// Determines if there is a Current Value in the ButtonArrayList.
        /// </summary>
        protected bool HasCurrentValue
        {
            get
            {
                if (this.ButtonArrayList.Count > 0 && ((CalculatorButton)this.ButtonArrayList[0]).Type == CalculatorButtonType.Numeric)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Determines if there is a Previous Value in the Button ArrayList.
        /// </summary>
        protected bool HasPreviousValue
        {
            get
            {
                int count = 0;
                for (int i = 0; i < this.ButtonArrayList.Count; i++)
                {
                    if (((CalculatorButton)this.ButtonArrayList[i]).Type == CalculatorButtonType.Numeric)
                    {
                        count++;

                        if (count == 2)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Determines if there is an operator in the ArrayList.
        /// </summary>
        protected bool ListHasOperator
        {
            get
            {
                for (int i = 0; i < this.ButtonArrayList.Count; i++)
                {
                    if (((CalculatorButton)this.ButtonArrayList[i]).Type == CalculatorButtonType.Operator)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// This is the stack that holds the CalculatorButtons.
        /// </summary>
        protected ArrayList ButtonArrayList
        {
            get
            {
                if (this.buttonArrayList == null)
                {
                    this.buttonArrayList = new ArrayList(3);
                }

                return this.buttonArrayList;
            }
        }

        /// <summary>
        /// Fires the DefaultCalculationFail event internally.
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <param name="values"></param>
        /// <param name="operation"></param>
        protected void FireCalculationFailEvent(string errorMessage, string[] values, string operation)
        {
            this.errorHasOccured = true;
            OnDefaultCalculationFailEventArgs e = new OnDefaultCalculationFailEventArgs(errorMessage, values, operation);
            this.OnDefaultCalculationFail(this, e);
            if (!e.Cancel)
            {
                this.errorText = e.ErrMsg;
            }
            else
            {
                this.errorHasOccured = false;
            }
        }

        /// <summary>
        /// Performs an action button on the calculator.
        /// </summary>
        /// <param name="button"></param>
        private void PerformActionButton(CalculatorButton button)
        {
            OnCalculateImmediateEventArgs e = new OnCalculateImmediateEventArgs(this.CurrentValue.Key, button.Key);
            this.OnBeforeActionButtonPressed(this, e);
            
            if (!e.Cancel)
            {
                if (!this.errorHasOccured)
                {
                    this.CurrentValue.Key = e.CurrentValue;

                    if (button.Key == "M+")
                    {
                        this.MemoryAdd();
                    }
                    else if (button.Key == "MS")
                    {
                        this.MemoryStore();
                    }
                }

                if (button.Key == "MR")
                {
                    this.MemoryRecall();
                }
                else if (button.Key == "MC")
                {
                    this.MemoryClear();
                }
                else if (button.Key == "Backspace")
                {
                    this.BackSpace();
                }
                else if (button.Key == "C")
                {
                    this.ClearAll();
                }
                else if (button.Key == "CE")
                {
                    this.ClearEntry();
                }

                this.OnAfterActionButtonPressed(this, new EventArgs());
            }
            else
            {
                if (e.CurrentValue != this.CurrentValue.Key)
                {
                    this.CurrentValue.Key = e.CurrentValue;
                    this.OnAfterActionButtonPressed(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Performs the pending calculation math based on current and previous values.
        /// </summary>
        private void PerformPendingCalculations()
        {
            if ( this.ListHasOperator && this.HasCurrentValue && this.HasPreviousValue )
            {
                //Determine number type
                bool isDecimal = true;
                try
                {
                    decimal.Parse(this.CurrentValue.Key, this.FormatProvider );
                    decimal.Parse(this.PreviousValue.Key, this.FormatProvider );
                }
                catch
                {
                    isDecimal = false;
                }
                
                //Do a quick first effort at performing math.
                bool attemptFirstForm = false;

                if ( this.PreviousValue.Key == "" )
                {
                    this.PreviousValue.Key = "0";
                }
                if ( this.CurrentValue.Key == "" )
                {
                    this.CurrentValue.Key = "0";
                }
                    
                OnCalculatePendingEventArgs calculatePending = new OnCalculatePendingEventArgs(this.CurrentValue.Key, this.PreviousValue.Key, this.CurrentOperator.Key);
                //Fire BeforeCalculatePending Event to the customer.
                this.OnBeforeCalculatePending(this, calculatePending);
                attemptFirstForm = calculatePending.Cancel;
                if (!attemptFirstForm)
                {
                    try
                    {
                        if (this.IsStringNumeric(calculatePending.CurrentValue) && this.IsStringNumeric(calculatePending.PreviousValue))
                        {
                            //first attempt
                            try
                            {
                                object result = null;
                                object opTemp = null;
                                if (isDecimal)
                                {
                                    result = decimal.Parse(calculatePending.CurrentValue, this.FormatProvider);
                                    opTemp = decimal.Parse(calculatePending.PreviousValue, this.FormatProvider);
                                }
                                else
                                {
                                    //if ieee standard for using doubles, IEEE Standard 754-1985, revision changes
                                    result = double.Parse(calculatePending.CurrentValue, this.FormatProvider);
                                    opTemp = double.Parse(calculatePending.PreviousValue, this.FormatProvider);
                                }
                                switch (this.CurrentOperator.Key)
                                {
                                    case "/":
                                        if (isDecimal)
                                        {
                                            result = (decimal)opTemp / (decimal)result;
                                        }
                                        else
                                        {
                                            result = (double)opTemp / (double)result;
                                        }
                                        break;
                                    case "*":
                                        if (isDecimal)
                                        {
                                            result = (decimal)opTemp * (decimal)result;
                                        }
                                        else
                                        {
                                            result = (double)opTemp * (double)result;
                                        }
                                        break;
                                    case "-":
                                        if (isDecimal)
                                        {
                                            result = (decimal)opTemp - (decimal)result;
                                        }
                                        else
                                        {
                                            result = (double)opTemp - (double)result;
                                        }
                                        break;
                                    case "+":
                                        if (isDecimal)
                                        {
                                            result = (decimal)opTemp + (decimal)result;
                                        }
                                        else
                                        {
                                            result = (double)opTemp + (double)result;
                                        }
                                        break;
                                    default:
                                        break;
                                }

                                this.ButtonArrayList.Clear();

                                string strResult = isDecimal ? ((decimal)result).ToString(this.FormatProvider) : ((double)result).ToString(this.FormatProvider);

                                CalculatorButton button = new CalculatorButton(strResult, CalculatorButtonType.Numeric);
                                this.ButtonArrayList.Insert(0, button);
                                this.calculationPerformed = true;
                                this.OnAfterCalculatePending(this, new EventArgs());
                            }
                            catch (Exception e)
                            {
								string ctext	= this.CurrentValue != null ? this.CurrentValue.Key : string.Empty;
								string ptext	= this.PreviousValue != null ? this.PreviousValue.Key : string.Empty;
								string otext	= this.CurrentOperator != null ? this.CurrentOperator.Key : string.Empty;

								this.FireCalculationFailEvent(e.Message,	new string[] { ctext, ptext }, otext);
                            }
                        }
                    }
                    catch
                    {
						string ctext	= this.CurrentValue != null ? this.CurrentValue.Key : string.Empty;
						string ptext	= this.PreviousValue != null ? this.PreviousValue.Key : string.Empty;
						string otext	= this.CurrentOperator != null ? this.CurrentOperator.Key : string.Empty;

						this.FireCalculationFailEvent(SR.GetString("LDR_UltraCalculator_Exception_UnableToConvertToDecimal"),
							new string[] { ctext, ptext }, otext);
                    }
                }
                else
                {
                    if (calculatePending.CurrentValue != this.CurrentValue.Key)
                    {
                        //set the value supplied by the customer as the value to be displayed.
                        this.ButtonArrayList.Clear();
                        CalculatorButton button = new CalculatorButton(calculatePending.CurrentValue, CalculatorButtonType.Numeric);
                        this.ButtonArrayList.Insert(0, button);
                        this.calculationPerformed = true;
                        this.OnAfterCalculatePending(this, new EventArgs());
                    }
                }
            }
        }

        
        void ResetLastPendingOperators()
        {
            this.lastPendingValue.Key = "";
            this.lastUsedPendingCalculationOperator.Key = "";
        }

        /// <summary>
        /// Determines if Calculator has last pending opertator and last pending value.
        /// </summary>
        bool HasLastPendingOperators
        {
            get
            {
                if (this.lastPendingValue.Key != "" && this.lastUsedPendingCalculationOperator.Key != "")
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Performs an immediate caluclation based on the operation specified.
        /// </summary>
        /// <param name="operation"></param>
        private void PerformImmediateCalculation(string operation)
        {
			bool shouldModifySignValue = false;

            if (this.HasCurrentValue)
            {
                bool attemptFirstForm = false;
                //Fire BeforeCalculateImmediate Event to the customer.
                OnCalculateImmediateEventArgs calculateImmediate = new OnCalculateImmediateEventArgs(this.CurrentValue.Key, operation);
                this.OnBeforeCalculateImmediate(this, calculateImmediate);
                attemptFirstForm = calculateImmediate.Cancel;
                if (!attemptFirstForm)
                {
                    bool isDecimal = true;

                    string value = calculateImmediate.CurrentValue;
                    if (value != null && value.Trim() == this.DecimalSymbol)
                    {
                        value = "0";
                    }

                    decimal valueDecimal;
                    double valueDouble;
                    //if ieee standard for using doubles, IEEE Standard 754-1985, revision changes
                    try
                    {
                        valueDecimal = decimal.Parse(value, this.FormatProvider);

                        if (operation == "1/x")
                        {
                            valueDecimal = 1 / valueDecimal;
                        }
                    }
                    catch (Exception e)
                    {
                        //process Arithmetic Exceptions first, all others are thrown by the last set of code...
                        isDecimal = false;

                        if (e is System.DivideByZeroException)
                        {
                            valueDouble = double.Parse(this.CurrentValue.Key, this.FormatProvider);

                            if (valueDouble != 0)
                            {
                               isDecimal = false;
                            }
                        }
                    }

                    //first change
                    try
                    {
                        if (this.IsStringNumeric(calculateImmediate.CurrentValue))
                        {
                            object result = null;
                            if (isDecimal)
                            {
                                result = decimal.Parse(value, this.FormatProvider);
                            }
                            else
                            {
                                result = double.Parse(value, this.FormatProvider);
                            }

                            switch (operation)
                            {

                                //Custom Cases, Not directly Support by Windows Calculator
                                case "1/x":
                                    {
                                        //double forms computed above
                                        try
                                        {
                                            if (isDecimal)
                                            {
                                                result = 1 / (decimal)result;
                                            }
                                            else
                                            {
                                                result = 1 / (double)result;
                                            }
                                        }
                                        catch
                                        {
                                            //first was not succesful
                                            isDecimal = false;
                                            result = double.Parse(calculateImmediate.CurrentValue, this.FormatProvider);
                                            result = 1 / (double)result;
                                        }

                                        break;
                                    }
                                case "sqrt":
                                    {
                                        try
                                        {
                                            double val = double.Parse(calculateImmediate.CurrentValue, this.FormatProvider);

                                            val = Math.Sqrt(val);
                                                                                                
                                            if (isDecimal)
                                                result = (decimal)val;
                                            else
                                                result = val; //already double
                                        }
                                        catch (Exception e)
                                        {
											string ctext	= this.CurrentValue != null ? this.CurrentValue.Key : string.Empty;
											string ptext	= this.PreviousValue != null ? this.PreviousValue.Key : string.Empty;
											string otext	= this.CurrentOperator != null ? this.CurrentOperator.Key : string.Empty;

											this.FireCalculationFailEvent(e.Message,
												new string[] { ctext, ptext }, otext);
                                        }
                                        break;
                                    }
                                case "%":
                                    {
                                        //percentage of the previous value
                                        if (isDecimal)
                                        {
                                            try
                                            {
												decimal tempResult = Convert.ToDecimal(this.PreviousValue.Key,this.FormatProvider);
                                                decimal tempResult2 = (decimal)result * .01M;
                                                result = tempResult * tempResult2;
                                            }
                                            catch
                                            {
                                                //first was not succesful
                                                result = new decimal(0);
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                double tempResult = Convert.ToDouble(this.PreviousValue.Key, this.FormatProvider);
                                                double tempResult2 = (double)result * 0.01;
                                                result = tempResult * tempResult2;
                                            }
                                            catch
                                            {
                                                result = 0d;
                                            }
                                        }
                                        break;
                                    }
                                case "+/-":
                                    {
                                        this.dummySignValue *= -1;
                                        bool test = false;
                                        if (isDecimal)
                                        {
                                            test = (decimal)result == 0;
                                        }
                                        else
                                        {
                                            test = (double)result == 0;
                                        }

                                        if (test)
                                        {
                                            shouldModifySignValue = true;
                                        }

                                        if (isDecimal)
                                        {
                                            result = (decimal)result * -1;
                                        }
                                        else
                                        {
                                            result = (double)result * -1;
                                        }

                                        break;
                                    }

                            }

                            if (!shouldModifySignValue)
                            {
                                if (isDecimal)
                                {
                                    this.dummySignValue = (decimal)result == 0 ? 1 : this.dummySignValue;
                                    this.CurrentValue.Key = ((decimal)result).ToString(this.FormatProvider);
                                }
                                else
                                {
                                    this.dummySignValue = (double)result == 0 ? 1 : this.dummySignValue;
                                    this.CurrentValue.Key = ((double)result).ToString(this.FormatProvider);
                                }
                            }
							// When the sign of a zero value was toggled only the sign value changes. If the sign value
							// is positive, we need to remove any negative signs from the string.
							else if (this.dummySignValue > 0)
							{
								this.CurrentValue.Key = this.CurrentValue.Key.Replace("-", string.Empty);
							}

                            this.calculationPerformed = true;

                            this.OnAfterCalculateImmediate(this, new EventArgs());
                        }
                    }
                    catch (Exception e)
                    {
						string ctext	= this.CurrentValue != null ? this.CurrentValue.Key : string.Empty;
						string ptext	= this.PreviousValue != null ? this.PreviousValue.Key : string.Empty;
						string otext	= this.CurrentOperator != null ? this.CurrentOperator.Key : string.Empty;

						this.FireCalculationFailEvent(e.Message, new string[] { ctext, ptext }, otext);
                    }
                }
                else
                {
                    if (calculateImmediate.CurrentValue != this.CurrentValue.Key)
                    {
                        this.CurrentValue.Key = calculateImmediate.CurrentValue;
                        this.calculationPerformed = true;
                        this.OnAfterCalculateImmediate(this, new EventArgs());
                    }
                }
            }
        }

        #region Private Method Firers

        private void OnBeforeCalculatePending(object sender, OnCalculatePendingEventArgs e)
        {
            this.OnBeforeCalculatePending(e);
        }
        protected virtual void OnBeforeCalculatePending(OnCalculatePendingEventArgs e)
        {
            // Fire event using the one handler if defined
            if (this.BeforeCalculatePendingEvent != null)
                this.BeforeCalculatePendingEvent(this, e);
        }

        private void OnAfterCalculatePending(object sender, EventArgs e)
        {
            this.OnAfterCalculatePending(e);
        }
        protected virtual void OnAfterCalculatePending(EventArgs e)
        {
            // Fire event using the one handler if defined
            if (this.AfterCalculatePendingEvent != null)
                this.AfterCalculatePendingEvent(this, e);
        }

        private void OnBeforeCalculateImmediate(object sender, OnCalculateImmediateEventArgs e)
        {
            this.OnBeforeCalculateImmediate(e);
        }
        protected virtual void OnBeforeCalculateImmediate(OnCalculateImmediateEventArgs e)
        {
            // Fire event using the one handler if defined
            if (this.BeforeCalculateImmediateEvent != null)
                this.BeforeCalculateImmediateEvent(this, e);
        }

        private void OnAfterCalculateImmediate(object sender, EventArgs e)
        {
            this.OnAfterCalculateImmediate(e);
        }
        protected virtual void OnAfterCalculateImmediate(EventArgs e)
        {
            // Fire event using the one handler if defined
            if (this.AfterCalculateImmediateEvent != null)
                this.AfterCalculateImmediateEvent(this, e);
        }

        private void OnAfterCalculationComplete(object sender, EventArgs e)
        {
            this.OnAfterCalculationComplete(e);
        }
        protected virtual void OnAfterCalculationComplete(EventArgs e)
        {
            // Fire event using the one handler if defined
            if (this.AfterCalculationCompleteEvent != null)
                this.AfterCalculationCompleteEvent(this, e);
        }

        private void OnBeforeButtonClicked(object sender, OnBeforeButtonClickedEventArgs e)
        {
            this.OnBeforeButtonClicked(e);
        }
        protected virtual void OnBeforeButtonClicked(OnBeforeButtonClickedEventArgs e)
        {
            // Fire event using the one handler if defined
            if (this.BeforeButtonClickedEvent != null)
                this.BeforeButtonClickedEvent(this, e);
        }

        private void OnBeforeActionButtonPressed(object sender, OnCalculateImmediateEventArgs e)
        {
            this.OnBeforeActionButtonPressed(e);
        }
        protected virtual void OnBeforeActionButtonPressed(OnCalculateImmediateEventArgs e)
        {
            // Fire event using the one handler if defined
            if (this.BeforeActionButtonPressedEvent != null)
                this.BeforeActionButtonPressedEvent(this, e);
        }

        private void OnAfterActionButtonPressed(object sender, EventArgs e)
        {
            this.OnAfterActionButtonPressed(e);
        }
        protected virtual void OnAfterActionButtonPressed(EventArgs e)
        {
            // Fire event using the one handler if defined
            if (this.AfterActionButtonPressedEvent != null)
                this.AfterActionButtonPressedEvent(this, e);
        }
        
        private void OnDefaultCalculationFail(object sender, OnDefaultCalculationFailEventArgs e)
        {
            this.OnDefaultCalculationFail(e);
        }

        protected virtual void OnDefaultCalculationFail(OnDefaultCalculationFailEventArgs e)
        {
            // Fire event using the one handler if defined
            if (this.DefaultCalculationFailEvent != null)
                this.DefaultCalculationFailEvent(this, e);
        }
        
        protected virtual void OnAfterButtonClicked(CalculatorButtonEventArgs e)
        {
            // Fire event using the one handler if defined
            if (this.AfterButtonClickedEvent != null)
                this.AfterButtonClickedEvent(this, e);
        }
        #endregion //Private Method Firers

        #region Private Properties

        /// <summary>
        /// Returns true if the current value is at max length.
        /// </summary>
        internal bool IsCurrentValueAtMax
        {
            get
            {
                if (this.CurrentValue.Key.Length >= 32)
                {
                    return true;
                }

                return false;
            }
        }

        internal bool HandleParseError(string invalidText, out string errorMessage )
        {
			string ctext	= this.CurrentValue != null ? this.CurrentValue.Key : string.Empty;
			string ptext	= this.PreviousValue != null ? this.PreviousValue.Key : string.Empty;
			string otext	= this.CurrentOperator != null ? this.CurrentOperator.Key : string.Empty;

            this.FireCalculationFailEvent(SR.GetString("LDR_UltraCalculator_Exception_UnableToParse", invalidText),
                new string[] { ctext, ptext }, otext);
            errorMessage = this.errorText;
            return this.errorHasOccured;
        }

        #endregion //Private Properties
        
        #endregion // Private Members

        internal bool ShouldClearExistingText
        {
            get
            {
				if (this.lastButtonPushed == null)
					return false;

                switch (this.lastButtonPushed.Key)
                {
                    case "=":
                    case "MS":
                    case "MC":
                    case "MR":
                    case "M+":
                    case "sqrt":
                    case "%":
                    case "1/x":
                        return true; 
                    default:
                        return false;
                }
            }
        }

		// Keeps track of whether a negative sign has been clicked on the calculator.
		// If it's negative we need to keep the sign negative
		// until the user types another number.
		private int dummySignValue = 1;

        internal IFormatProvider FormatProvider
        {
            get
            {
                return System.Globalization.CultureInfo.InvariantCulture;
            }
        }
	}
}
